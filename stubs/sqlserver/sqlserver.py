#!/usr/bin/env python3
"""Stand-in for Microsoft SQL Server, for DebitTray's database jobs where no SQL Server can be had.

It speaks the part of TDS 7.4 that Mono's System.Data.SqlClient uses (prelogin without encryption,
login with any user and password, SQL batches, sp_executesql calls with typed parameters, result
sets, row counts and errors) and hands the SQL on to SQLite: each catalog is one SQLite file in the
data folder, attached as dbo. It also answers the SQL Server Browser request for the instance
SQLEXPRESS on UDP, so that the server name .\\sqlexpress reaches it.

    python3 sqlserver.py [--port 1433] [--browser-port 1434] [--data DIR]
"""
import argparse
import datetime
import decimal
import os
import socket
import socketserver
import sqlite3
import struct
import sys
import threading

COLLATION = bytes.fromhex("0904d00034")
EPOCH = datetime.datetime(1900, 1, 1)

sqlite3.register_converter("datetime", lambda b: parse_datetime(b.decode()))
sqlite3.register_converter("decimal", lambda b: decimal.Decimal(b.decode()))
sqlite3.register_converter("bit", lambda b: bool(int(b)))


def parse_datetime(text):
    try:
        return datetime.datetime.fromisoformat(text)
    except ValueError:
        return text


def datetime_text(value):
    """ISO text as stored, the date alone at midnight, so that text comparison follows time."""
    if value.time() == datetime.time(0):
        return value.strftime("%Y-%m-%d")
    return value.isoformat(" ")


def b_varchar(text):
    return bytes([len(text)]) + text.encode("utf-16-le")


def us_varchar(text):
    return struct.pack("<H", len(text)) + text.encode("utf-16-le")


def envchange(kind, new, old):
    body = bytes([kind]) + new + old
    return b"\xe3" + struct.pack("<H", len(body)) + body


def done(token, status, count=0):
    return bytes([token]) + struct.pack("<HHQ", status, 0, count)


def error(number, message):
    body = struct.pack("<iBB", number, 1, 16) + us_varchar(message) + b_varchar("sqlserver") + b_varchar("") + struct.pack("<i", 1)
    return b"\xaa" + struct.pack("<H", len(body)) + body


class Reader:
    def __init__(self, data, pos=0):
        self.data, self.pos = data, pos

    def take(self, n):
        self.pos += n
        return self.data[self.pos - n:self.pos]

    def unpack(self, fmt):
        return struct.unpack(fmt, self.take(struct.calcsize(fmt)))[0]

    def parameter(self):
        """Name, value of one RPC parameter."""
        name = self.take(self.unpack("B") * 2).decode("utf-16-le")
        self.take(1)  # status
        kind = self.unpack("B")
        if kind == 0xE7:  # nvarchar
            size = self.unpack("<H")
            self.take(5)
            if size == 0xFFFF:  # nvarchar(max), in chunks
                if self.unpack("<Q") == 0xFFFFFFFFFFFFFFFF:
                    return name, None
                chunks = []
                while True:
                    n = self.unpack("<I")
                    if n == 0:
                        return name, b"".join(chunks).decode("utf-16-le")
                    chunks.append(self.take(n))
            n = self.unpack("<H")
            return name, None if n == 0xFFFF else self.take(n).decode("utf-16-le")
        self.take(1)  # maximum length
        if kind in (0x6A, 0x6C):  # decimal, numeric
            scale = self.take(2)[1]
            n = self.unpack("B")
            if n == 0:
                return name, None
            sign = self.unpack("B")
            value = decimal.Decimal(int.from_bytes(self.take(n - 1), "little")).scaleb(-scale)
            return name, str(value if sign else -value)
        n = self.unpack("B")
        if n == 0:
            return name, None
        raw = self.take(n)
        if kind == 0x26:  # int
            return name, int.from_bytes(raw, "little", signed=True)
        if kind == 0x68:  # bit
            return name, raw[0]
        if kind == 0x6D:  # float
            return name, struct.unpack("<f" if n == 4 else "<d", raw)[0]
        if kind == 0x6F:  # datetime, smalldatetime
            if n == 4:
                days, minutes = struct.unpack("<HH", raw)
                return name, datetime_text(EPOCH + datetime.timedelta(days=days, minutes=minutes))
            days, ticks = struct.unpack("<iI", raw)
            return name, datetime_text(EPOCH + datetime.timedelta(days=days, milliseconds=round(ticks * 10 / 3)))
        raise ValueError("parameter type 0x%02X is not served" % kind)


def column(values):
    """TYPE_INFO and the value encoder of a result column, from its first value that is not NULL."""
    sample = next((v for v in values if v is not None), "")
    if isinstance(sample, bool):
        return b"\x68\x01", lambda v: b"\x01" + bytes([v])
    if isinstance(sample, int):
        if all(v is None or -2**31 <= v < 2**31 for v in values):
            return b"\x26\x04", lambda v: b"\x04" + struct.pack("<i", v)
        return b"\x26\x08", lambda v: b"\x08" + struct.pack("<q", v)
    if isinstance(sample, float):
        return b"\x6d\x08", lambda v: b"\x08" + struct.pack("<d", v)
    if isinstance(sample, decimal.Decimal):
        scale = max(-v.as_tuple().exponent for v in values if v is not None)
        scale = max(0, min(scale, 38))
        return bytes([0x6A, 17, 38, scale]), lambda v: b"\x11" + bytes([v >= 0]) + int(abs(v).scaleb(scale)).to_bytes(16, "little")
    if isinstance(sample, datetime.datetime):
        def encode(v):
            days, rest = divmod(v - EPOCH, datetime.timedelta(days=1))
            ticks = round(rest / datetime.timedelta(seconds=1) * 300)
            if ticks >= 300 * 86400:
                days, ticks = days + 1, 0
            return b"\x08" + struct.pack("<iI", days, ticks)
        return b"\x6f\x08", encode
    def text(v):
        data = str(v).encode("utf-16-le")
        return struct.pack("<H", len(data)) + data
    return b"\xe7\x40\x1f" + COLLATION, text


def result_set(cursor, rows):
    names = [d[0] for d in cursor.description]
    columns = [column([row[i] for row in rows]) for i in range(len(names))]
    out = bytearray(b"\x81" + struct.pack("<H", len(names)))
    for name, (type_info, _) in zip(names, columns):
        out += struct.pack("<IH", 0, 0x09) + type_info + b_varchar(name)
    for row in rows:
        out += b"\xd1"
        for value, (type_info, encode) in zip(row, columns):
            if value is None:
                out += b"\xff\xff" if type_info[0] == 0xE7 else b"\x00"
            else:
                out += encode(value)
    return bytes(out)


def statements(sql):
    """The batch's statements, one at a time, as SQLite reads them."""
    current = ""
    for part in sql.split(";"):
        current += part + ";"
        if sqlite3.complete_statement(current):
            if current.strip(" \t\r\n;"):
                yield current
            current = ""
    if current.strip(" \t\r\n;"):
        yield current


class Session(socketserver.BaseRequestHandler):
    packet_size = 4096

    def receive(self):
        kind, data = None, b""
        while True:
            header = self.exact(8)
            if header is None:
                return None, None
            kind, status, length = header[0], header[1], struct.unpack(">H", header[2:4])[0]
            data += self.exact(length - 8)
            if status & 1:
                return kind, data

    def exact(self, n):
        data = b""
        while len(data) < n:
            chunk = self.request.recv(n - len(data))
            if not chunk:
                return None
            data += chunk
        return data

    def send(self, data):
        size = self.packet_size - 8
        for i in range(0, max(len(data), 1), size):
            last = i + size >= len(data)
            chunk = data[i:i + size]
            self.request.sendall(struct.pack(">BBHHBB", 4, 1 if last else 0, len(chunk) + 8, 0, 1, 0) + chunk)

    def handle(self):
        while True:
            kind, data = self.receive()
            if kind is None:
                return
            if kind == 0x12:
                self.send(self.prelogin())
            elif kind == 0x10:
                self.send(self.login(data))
            elif kind == 0x01:
                headers = struct.unpack("<I", data[:4])[0]
                self.send(self.execute(data[headers:].decode("utf-16-le"), {}, False))
            elif kind == 0x03:
                self.send(self.rpc(data))
            elif kind == 0x06:
                self.send(done(0xFD, 0x20))
            else:
                self.send(error(50000, "Request type 0x%02X is not served" % kind) + done(0xFD, 0x02))

    def prelogin(self):
        options = [(0, bytes.fromhex("0f0007d00000")), (1, b"\x02"), (2, b"\x00"), (3, b""), (4, b"\x00")]
        offset, head, body = len(options) * 5 + 1, b"", b""
        for token, value in options:
            head += struct.pack(">BHH", token, offset + len(body), len(value))
            body += value
        return head + b"\xff" + body

    def login(self, data):
        self.packet_size = struct.unpack("<I", data[8:12])[0] or 4096
        offset, length = struct.unpack("<HH", data[68:72])
        catalog = data[offset:offset + length * 2].decode("utf-16-le") or "master"
        self.db = sqlite3.connect(":memory:", detect_types=sqlite3.PARSE_DECLTYPES, isolation_level=None)
        path = os.path.join(self.server.data, os.path.basename(catalog) + ".db")
        self.db.execute("ATTACH DATABASE ? AS dbo", (path,))
        ack = b"\x01" + bytes.fromhex("74000004") + b_varchar("SQL Server stand-in") + bytes([15, 0, 7, 208])
        return (envchange(1, b_varchar(catalog), b_varchar("master"))
                + envchange(7, bytes([len(COLLATION)]) + COLLATION, b"\x00")
                + b"\xad" + struct.pack("<H", len(ack)) + ack
                + envchange(4, b_varchar(str(self.packet_size)), b_varchar("4096"))
                + done(0xFD, 0))

    def rpc(self, data):
        reader = Reader(data, struct.unpack("<I", data[:4])[0])
        if reader.unpack("<H") != 0xFFFF or reader.unpack("<H") != 10:
            return error(2812, "Only sp_executesql is served.") + done(0xFE, 0x02)
        reader.take(2)  # option flags
        sql = reader.parameter()[1]
        reader.parameter()  # declarations
        parameters = {}
        while reader.pos < len(data):
            name, value = reader.parameter()
            parameters[name.lstrip("@")] = value
        return self.execute(sql, parameters, True)

    def execute(self, sql, parameters, in_proc):
        out = b""
        for text in statements(sql):
            try:
                cursor = self.db.execute(text, parameters)
                if cursor.description:
                    rows = cursor.fetchall()
                    out += result_set(cursor, rows) + done(0xFF if in_proc else 0xFD, 0x01, len(rows))
                else:
                    counted = cursor.rowcount >= 0 and text.lstrip().split(None, 1)[0].upper() in ("INSERT", "UPDATE", "DELETE")
                    out += done(0xFF if in_proc else 0xFD, 0x01 | (0x10 if counted else 0), max(cursor.rowcount, 0))
            except sqlite3.Error as e:
                message = str(e)
                if message.startswith("no such table: "):
                    out += error(208, "Invalid object name '%s'." % message[15:])
                else:
                    out += error(50000, message)
                return out + done(0xFE if in_proc else 0xFD, 0x02)
        if in_proc:
            return out + b"\x79" + struct.pack("<i", 0) + done(0xFE, 0)
        return out + done(0xFD, 0)


def browser(port, tcp_port):
    """SQL Server Browser: tells the TCP port of the instance SQLEXPRESS."""
    udp = socket.socket(socket.AF_INET, socket.SOCK_DGRAM)
    try:
        udp.bind(("127.0.0.1", port))
    except OSError as e:
        print("browser port %d: %s" % (port, e), file=sys.stderr)
        return
    answer = "ServerName;%s;InstanceName;SQLEXPRESS;IsClustered;No;Version;15.0.2000.5;tcp;%d;;" % (socket.gethostname(), tcp_port)
    while True:
        request, address = udp.recvfrom(1024)
        if request[:1] in (b"\x02", b"\x03") or (request[:1] == b"\x04" and request[1:].rstrip(b"\x00").upper() == b"SQLEXPRESS"):
            udp.sendto(b"\x05" + struct.pack("<H", len(answer)) + answer.encode("ascii"), address)


def main():
    parser = argparse.ArgumentParser(description="SQL Server stand-in over SQLite")
    parser.add_argument("--port", type=int, default=1433, help="TCP port (0: a free one)")
    parser.add_argument("--browser-port", type=int, default=1434, help="UDP port of the browser answer (0: none)")
    parser.add_argument("--data", default=os.path.join(os.path.dirname(os.path.abspath(__file__)), "data"), help="folder of the catalogs' SQLite files")
    args = parser.parse_args()
    os.makedirs(args.data, exist_ok=True)
    socketserver.ThreadingTCPServer.allow_reuse_address = True
    server = socketserver.ThreadingTCPServer(("127.0.0.1", args.port), Session)
    server.daemon_threads = True
    server.data = args.data
    port = server.server_address[1]
    if args.browser_port:
        threading.Thread(target=browser, args=(args.browser_port, port), daemon=True).start()
    print("listening on port %d" % port, flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
