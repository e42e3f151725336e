/*
 * Holds the program settings in a typed data set with one table, whose rows are the typed
 * SettingsRow. The table overrides the row factory so that NewRow builds SettingsRow objects. The
 * row's properties read and write columns by name and cast them. Only ServerName and CatalogName
 * have helpers to test for and set a database null.
 */
using System;
using System.Data;

namespace DebitTray
{
    /// <summary>
    /// A program beállítások (Settings.xml) típusos adatkészlete
    /// </summary>
    public class SettingsDataSet : DataSet
    {
        /// <summary>
        /// This is the only table. The Settings property always returns this instance.
        /// </summary>
        private SettingsDataTable tableSettings = new SettingsDataTable();

        public SettingsDataSet()
        {
            DataSetName = "SettingsDataSet";
            Tables.Add(tableSettings);
        }

        public SettingsDataTable Settings
        {
            get { return tableSettings; }
        }

        /// <summary>
        /// A beállítások táblája
        /// </summary>
        public class SettingsDataTable : DataTable
        {
            public SettingsDataTable() : base("Settings")
            {
                // The row properties below index columns by these exact strings, so renaming a
                // column means changing the matching property too.
                Columns.Add("IsAllUser", typeof(bool));
                Columns.Add("UserId", typeof(int));
                Columns.Add("ServerName", typeof(string));
                Columns.Add("CatalogName", typeof(string));
                Columns.Add("IsMutexMode", typeof(bool));
                Columns.Add("DebitProgramPath", typeof(string));
                Columns.Add("AdminProgramPath", typeof(string));
                Columns.Add("DbCreatorProgramPath", typeof(string));
                Columns.Add("MessageCenterProgramPath", typeof(string));
            }

            /// <summary>
            /// The cast succeeds only because NewRowFromBuilder returns a SettingsRow. The new row
            /// stays detached until AddSettingsRow is called.
            /// </summary>
            public SettingsRow NewSettingsRow()
            {
                return (SettingsRow)NewRow();
            }

            public void AddSettingsRow(SettingsRow row)
            {
                // DataRowCollection.Add throws if the row already belongs to a table.
                Rows.Add(row);
            }

            /// <summary>
            /// DataTable.NewRow calls this factory. Without the override NewRow would return a
            /// plain DataRow, and the cast in NewSettingsRow would fail.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new SettingsRow(builder);
            }

            /// <summary>
            /// DataTable uses this type when it builds arrays of rows, for example for Select
            /// results.
            /// </summary>
            protected override Type GetRowType()
            {
                return typeof(SettingsRow);
            }
        }

        /// <summary>
        /// A beállítások egy sora
        /// </summary>
        public class SettingsRow : DataRow
        {
            /// <summary>
            /// Internal, so rows are created only through the table's factory inside this assembly.
            /// </summary>
            internal SettingsRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// The getters cast the stored value directly. A column that holds DBNull, as every
            /// column of a new row does until it is set, makes the cast throw InvalidCastException.
            /// </summary>
            public bool IsAllUser { get { return (bool)this["IsAllUser"]; } set { this["IsAllUser"] = value; } }

            public int UserId { get { return (int)this["UserId"]; } set { this["UserId"] = value; } }

            /// <summary>
            /// Before reading the name, check IsServerNameNull, as Settings_Load does, to avoid the
            /// cast failing on DBNull.
            /// </summary>
            public string ServerName { get { return (string)this["ServerName"]; } set { this["ServerName"] = value; } }

            public string CatalogName { get { return (string)this["CatalogName"]; } set { this["CatalogName"] = value; } }

            public bool IsMutexMode { get { return (bool)this["IsMutexMode"]; } set { this["IsMutexMode"] = value; } }

            public string DebitProgramPath { get { return (string)this["DebitProgramPath"]; } set { this["DebitProgramPath"] = value; } }

            public string AdminProgramPath { get { return (string)this["AdminProgramPath"]; } set { this["AdminProgramPath"] = value; } }

            public string DbCreatorProgramPath { get { return (string)this["DbCreatorProgramPath"]; } set { this["DbCreatorProgramPath"] = value; } }

            public string MessageCenterProgramPath { get { return (string)this["MessageCenterProgramPath"]; } set { this["MessageCenterProgramPath"] = value; } }

            /// <summary>
            /// True when the column holds DBNull, including a new row whose name was never set.
            /// </summary>
            public bool IsServerNameNull() { return IsNull("ServerName"); }

            /// <summary>
            /// Stores DBNull, which is exactly what IsServerNameNull detects. OkBtn_Click uses it
            /// for a blank name.
            /// </summary>
            public void SetServerNameNull() { this["ServerName"] = DBNull.Value; }

            public bool IsCatalogNameNull() { return IsNull("CatalogName"); }

            public void SetCatalogNameNull() { this["CatalogName"] = DBNull.Value; }
        }
    }
}
