/*
 * Defines a typed data set with two tables, one for debit tasks and one for debit files, and the
 * table adapters that fill them from SQL Server. Every adapter inherits one shared Fill routine
 * from TableAdapterBase. That routine binds the query to the adapter's connection, adds the
 * parameters, optionally clears the target table and then lets SqlDataAdapter load the rows. If
 * nobody assigns a connection first, the base class creates one on first use from the
 * application's connection string setting.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace DebitTray
{
    /// <summary>
    /// A főablak és a lejárt határidők ablakának típusos adatkészlete
    /// </summary>
    public class MainFormDataSet : DataSet
    {
        /// <summary>
        /// Both tables are created together with the data set and registered in the constructor, so
        /// the typed properties always return the same instances that sit in Tables.
        /// </summary>
        private DebitManagementDataTable tableDebitManagement = new DebitManagementDataTable();
        private DebitManagementFileDataTable tableDebitManagementFile = new DebitManagementFileDataTable();

        public MainFormDataSet()
        {
            DataSetName = "MainFormDataSet";
            // Adding a table to Tables ties it to this data set, and ADO.NET lets a DataTable
            // belong to only one DataSet at a time.
            Tables.Add(tableDebitManagement);
            Tables.Add(tableDebitManagementFile);
        }

        public DebitManagementDataTable DebitManagement
        {
            get { return tableDebitManagement; }
        }

        public DebitManagementFileDataTable DebitManagementFile
        {
            get { return tableDebitManagementFile; }
        }

        /// <summary>
        /// Kintlévőségi teendők táblája
        /// </summary>
        public class DebitManagementDataTable : DataTable
        {
            /// <summary>
            /// SqlDataAdapter matches result columns to these columns by name, so the names must
            /// equal the ones in the adapter's SELECT list.
            /// </summary>
            public DebitManagementDataTable() : base("DebitManagement")
            {
                Columns.Add("Id", typeof(int));
                Columns.Add("PaymentDeadline", typeof(DateTime));
                Columns.Add("PartnerName", typeof(string));
                Columns.Add("EventName", typeof(string));
                // Decimal keeps amounts such as 1250.5 exact.
                Columns.Add("RemainAmount", typeof(decimal));
                Columns.Add("Description", typeof(string));
            }
        }

        /// <summary>
        /// Kintlévőségi állományok táblája
        /// </summary>
        public class DebitManagementFileDataTable : DataTable
        {
            /// <summary>
            /// Id and Name match the SELECT of DebitManagementFileTableAdapter by name.
            /// </summary>
            public DebitManagementFileDataTable() : base("DebitManagementFile")
            {
                Columns.Add("Id", typeof(int));
                Columns.Add("Name", typeof(string));
            }
        }
    }
}

namespace DebitTray.MainFormDataSetTableAdapters
{
    /// <summary>
    /// A tábla illesztők közös része: kapcsolat (alapból a tervezőben beállított) és feltöltés
    /// </summary>
    public abstract class TableAdapterBase
    {
        /// <summary>
        /// Created lazily and shared by every Fill call on this adapter. The setter lets a caller
        /// supply a connection to another server or catalog.
        /// </summary>
        private SqlConnection _connection;

        /// <summary>
        /// Defaults to true, so each Fill replaces the rows. The tables define no primary key, so
        /// with false a second Fill would append a duplicate of every row.
        /// </summary>
        public bool ClearBeforeFill { get; set; } = true;

        internal SqlConnection Connection
        {
            get
            {
                // Assigning null makes the next read build a new connection from the setting
                // again.
                if (_connection == null)
                {
                    // The setting is read only at this moment, so a change to the setting made
                    // afterwards does not reach an adapter that already has its connection.
                    _connection = new SqlConnection(global::DebitTray.Properties.Settings.Default.LorlaliaConnectionString);
                }
                return _connection;
            }
            set { _connection = value; }
        }

        /// <summary>
        /// Returns the number of rows that SqlDataAdapter.Fill added. Fill opens a closed
        /// connection itself and closes it again afterwards, so callers do not need to open it.
        /// </summary>
        protected int Fill(DataTable dataTable, string commandText, params SqlParameter[] parameters)
        {
            SqlCommand command = new SqlCommand(commandText, Connection);
            // An empty params array adds nothing, which is how the file list query runs with no
            // parameters.
            command.Parameters.AddRange(parameters);
            if (ClearBeforeFill)
            {
                // The clear happens before the query runs, so a failing query still leaves the
                // table empty.
                dataTable.Clear();
            }
            return new SqlDataAdapter(command).Fill(dataTable);
        }
    }

    /// <summary>
    /// Lejárt teendők illesztője
    /// </summary>
    public class DebitManagementTableAdapter : TableAdapterBase
    {
        /// <summary>
        /// A viszonyítási dátum előtti határidejű teendők, az állomány (0: mind) és a felhasználó (0: mind) szerint, határidő sorrendben
        /// </summary>
        public int Fill(MainFormDataSet.DebitManagementDataTable dataTable, int fileId, DateTime referenceDate, int userId)
        {
            // A filter value of 0 makes the "@x = 0 OR" term true for every row, so 0 means all
            // files or all users. The comparison is strict, so a deadline equal to referenceDate
            // is left out. For example, with referenceDate set to today at midnight, a task due
            // today at midnight is not listed.
            return Fill(dataTable,
                "SELECT Id, PaymentDeadline, PartnerName, EventName, RemainAmount, Description FROM [dbo].[DebitManagement] " +
                "WHERE PaymentDeadline < @referenceDate AND (@fileId = 0 OR FileId = @fileId) AND (@userId = 0 OR UserId = @userId) " +
                "ORDER BY PaymentDeadline",
                new SqlParameter("@fileId", SqlDbType.Int) { Value = fileId },
                new SqlParameter("@referenceDate", SqlDbType.DateTime) { Value = referenceDate },
                new SqlParameter("@userId", SqlDbType.Int) { Value = userId });
        }
    }

    /// <summary>
    /// Kintlévőségi állományok illesztője
    /// </summary>
    public class DebitManagementFileTableAdapter : TableAdapterBase
    {
        /// <summary>
        /// Takes no filter and returns every file ordered by name.
        /// </summary>
        public int Fill(MainFormDataSet.DebitManagementFileDataTable dataTable)
        {
            return Fill(dataTable, "SELECT Id, Name FROM [dbo].[DebitManagementFile] ORDER BY Name");
        }
    }
}
