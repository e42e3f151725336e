using System.Data.SqlClient;

namespace DebitTray
{
    /// <summary>
    /// Adatbázis kapcsolat paraméterek osztály
    /// </summary>
    public class ConnectionConfig
    {
        /// <summary>
        /// Szervernév SQL Server szerver neve
        /// </summary>
        private string _serverName;
        /// <summary>
        /// Katalógus név SQL Server változattól függően ez lehet egy menedzselhető objektum vagy egyszerű fájl
        /// </summary>
        private string _catalogName;

        /// <summary>
        /// Szervernév SQL Server szerver neve
        /// </summary>
        public string ServerName
        {
            get { return _serverName; }
            set { _serverName = value; }
        }

        /// <summary>
        /// Katalógus név SQL Server változattól függően ez lehet egy menedzselhető objektum vagy egyszerű fájl
        /// </summary>
        public string CatalogName
        {
            get { return _catalogName; }
            set { _catalogName = value; }
        }

        /// <summary>
        /// Visszaadja a kapcsolódáshoz szükséges connection string-et.
        /// </summary>
        /// <returns></returns>
        public SqlConnection GetConnectionString()
        {
            // Builds a new, unopened connection on every call; the caller opens and closes it.
            SqlConnectionStringBuilder sqlhelper = new SqlConnectionStringBuilder();
            SqlConnection conn = new SqlConnection();

            // Uses SQL Server authentication with fixed credentials rather than the Windows login
            // of the current user.
            sqlhelper.Clear();
            sqlhelper.DataSource = ServerName;
            sqlhelper.InitialCatalog = CatalogName;
            // The timeout is in seconds, so 300 waits up to five minutes for the server to answer.
            sqlhelper.ConnectTimeout = 300;
            sqlhelper.UserID = "<db-user>";
            sqlhelper.Password = "<db-password>";

            conn.ConnectionString = sqlhelper.ConnectionString;

            return conn;
        }
    }
}
