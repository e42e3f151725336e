/*
 * Runs one database server process for the whole test class and prepares it once: the schema
 * script from sql/DebitManagement.sql, two debit files and five tasks whose deadlines are counted
 * from today. The tests then check how the program behaves against the "WithTables" and "Empty"
 * catalogs. Some tests drive the adapters directly. Others point the settings file at the server
 * through the Ui helpers of SettingsFileTest and exercise the main form's menu. The seeded
 * deadlines are what make the expected id lists in the adapter test come out.
 */
using System;
using System.Diagnostics;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DebitTray.MainFormDataSetTableAdapters;
using Xunit;

namespace DebitTray.Tests
{
    /// <summary>The SQL Server stand-in on a free port, with the catalog "WithTables" made from sql/ and filled, and an empty "Empty".</summary>
    public sealed class StandIn : IDisposable
    {
        /// <summary>
        /// Each fixture gets a unique temporary directory, which Dispose deletes.
        /// </summary>
        private readonly string data = Path.Combine(Path.GetTempPath(), "debittray-sql-" + Guid.NewGuid().ToString("N"));
        private readonly Process process;
        public readonly string Server;

        public StandIn()
        {
            // Walks up from the test assembly's location until it finds the folder that contains
            // sql/DebitManagement.sql. If no such folder exists, GetDirectoryName finally returns
            // null, and Path.Combine throws instead of the loop running forever.
            string root = typeof(StandIn).Assembly.Location;
            while (!File.Exists(Path.Combine(root, "sql/DebitManagement.sql"))) root = Path.GetDirectoryName(root);
            // RedirectStandardOutput requires UseShellExecute to be false.
            process = Process.Start(new ProcessStartInfo("python3", "\"" + root + "/stubs/sqlserver/sqlserver.py\" --port 0 --browser-port 0 --data \"" + data + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            // Blocks until the process writes its first line, then takes the last space-separated
            // word as the port. A line ending in 51234 gives "localhost,51234", which is SQL
            // Server's syntax for a host and TCP port.
            Server = "localhost," + process.StandardOutput.ReadLine().Split(' ').Last();

            Execute(File.ReadAllText(root + "/sql/DebitManagement.sql"));
            // The schema script has already run, so the tables exist for these inserts.
            Execute("INSERT INTO [dbo].[DebitManagementFile] (Id, Name) VALUES (@p0, @p1)", 1, "Pécs");
            Execute("INSERT INTO [dbo].[DebitManagementFile] (Id, Name) VALUES (@p0, @p1)", 2, "Debrecen");
            // Id, FileId, UserId, deadline from today
            foreach (int[] row in new[] { new[] { 1, 1, 1, -10 }, new[] { 2, 2, 2, -3 }, new[] { 3, 1, 2, -20 }, new[] { 4, 1, 1, 5 }, new[] { 5, 2, 1, 0 } })
            {
                // Each row holds Id, FileId, UserId and a deadline offset in days. For example,
                // {3, 1, 2, -20} gives task 3 in file 1 for user 2, due 20 days ago, with an
                // amount of 1250.5 × 3 = 3751.5. Task 4 is due in 5 days and task 5 is due at
                // today's midnight.
                Execute("INSERT INTO [dbo].[DebitManagement] (Id, FileId, UserId, PaymentDeadline, PartnerName, EventName, RemainAmount, Description) " +
                    "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7)", row[0], row[1], row[2], DateTime.Today.AddDays(row[3]), "Partner", "Teendő", 1250.5m * row[0], "Leírás");
            }
        }

        public SqlConnection Connect(string catalog)
        {
            return new ConnectionConfig { ServerName = Server, CatalogName = catalog }.GetConnectionString();
        }

        private void Execute(string sql, params object[] values)
        {
            using (SqlConnection connection = Connect("WithTables"))
            {
                SqlCommand command = new SqlCommand(sql, connection);
                for (int i = 0; i < values.Length; i++) command.Parameters.AddWithValue("@p" + i, values[i]);
                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Stops the process first, then removes its data directory recursively.
        /// </summary>
        public void Dispose()
        {
            process.Kill();
            Directory.Delete(data, true);
        }
    }

    /// <summary>
    /// With IClassFixture, xUnit creates a single StandIn before the first test of this class and
    /// disposes it after the last one.
    /// </summary>
    public class DatabaseTests : SettingsFileTest, IClassFixture<StandIn>
    {
        private readonly StandIn db;

        public DatabaseTests(StandIn db)
        {
            this.db = db;
        }

        /// <summary>
        /// Writes the server and catalog into the settings file, which the code under test reads.
        /// </summary>
        private void UseCatalog(string catalog)
        {
            Ui.WriteSettings(r => { r.ServerName = db.Server; r.CatalogName = catalog; });
        }

        [Fact]
        public void IsExistDebitTables_TellsWhetherTheCatalogHasTheTables()
        {
            UseCatalog("WithTables");
            // The same check is run on both catalogs; only the catalog name changes between the
            // two calls.
            Assert.True(new CheckDebitManagementTables().IsExistDebitTables());

            UseCatalog("Empty");
            Assert.False(new CheckDebitManagementTables().IsExistDebitTables());
        }

        [Fact]
        public void ExpiredAdapter_ListsDeadlinesBeforeTheDateByFileAndUserEarliestFirst()
        {
            // The connection is supplied here, so the adapter never reads the application's
            // connection string.
            DebitManagementTableAdapter adapter = new DebitManagementTableAdapter { Connection = db.Connect("WithTables") };
            MainFormDataSet.DebitManagementDataTable table = new MainFormDataSet().DebitManagement;
            // Fill clears the table first because ClearBeforeFill defaults to true, so each call
            // returns only the ids of that query.
            Func<int, DateTime, int, int[]> ids = (fileId, date, userId) =>
            {
                adapter.Fill(table, fileId, date, userId);
                return table.Rows.Cast<System.Data.DataRow>().Select(r => (int)r["Id"]).ToArray();
            };

            // Tasks 1, 2 and 3 are due before today. Task 5 is due exactly today and the
            // comparison is strict, so it is left out. Ordered by deadline (-20, -10, -3), this
            // gives 3, 1, 2.
            Assert.Equal(new[] { 3, 1, 2 }, ids(0, DateTime.Today, 0));
            // Only tasks 3 and 1 belong to file 1.
            Assert.Equal(new[] { 3, 1 }, ids(1, DateTime.Today, 0));
            // Only tasks 3 and 2 belong to user 2.
            Assert.Equal(new[] { 3, 2 }, ids(0, DateTime.Today, 2));
            // Task 5's midnight deadline now lies before the reference time, one hour later, and
            // as the latest deadline it comes last.
            Assert.Equal(new[] { 3, 1, 2, 5 }, ids(0, DateTime.Today.AddHours(1), 0));

            // For user 1, only task 1 is overdue, because task 4 is in the future and task 5 is
            // due today. Its amount is therefore 1250.5 × 1.
            ids(0, DateTime.Today, 1);
            Assert.Equal(DateTime.Today.AddDays(-10), table.Rows[0]["PaymentDeadline"]);
            Assert.Equal(1250.5m, table.Rows[0]["RemainAmount"]);
        }

        [Fact]
        public void Open_WarnsWithoutTablesElseShowsTheExpiredDeadlineWindow()
        {
            var designerConnection = Properties.Settings.Default.LorlaliaConnectionString;
            // Settings.Default is one shared instance, so this change affects the whole process.
            // It is restored in finally so that other tests get the original value back.
            Properties.Settings.Default["LorlaliaConnectionString"] = db.Connect("WithTables").ConnectionString;
            try
            {
                UseCatalog("Empty");
                MainForm form = Ui.Start();
                // With the empty catalog, opening shows only the missing-tables warning.
                Assert.Equal(new[] { Ui.NoTables }, Ui.Answering(() => Ui.Item(form, "Megnyitás").PerformClick()));

                UseCatalog("WithTables");
                var messages = Ui.Answering(() => Ui.Item(form, "Megnyitás").PerformClick());

                // the licence stand-in refuses, so the window warns and lists nothing
                Assert.StartsWith("Figyelmeztetés: Hiányzó licenc fájl vagy tálcaprogram opció.", Assert.Single(messages));
                // The window stays open after the warning, so it can be found among the open
                // forms.
                Form window = Application.OpenForms.Cast<Form>().Single(f => f is ExpiredDebitForm);
                Assert.Equal("Lejárt teendő határidők [Adatbázis: WithTables]", window.Text);
                Assert.Equal(DateTime.Today, Ui.Field<Cobra.Custom.DateEdit>(window, "DateEdit").Value);
                Assert.Equal(0, Ui.Field<MainFormDataSet>(window, "mainFormDataSet").DebitManagement.Rows.Count);

                // the file filter: every file while "Összes állomány" is checked, else the combo's, listed by name
                ComboBox files = Ui.Field<ComboBox>(window, "FileCombo");
                // The names are ordered by the file adapter's ORDER BY Name, which puts Debrecen
                // before Pécs.
                CheckBox all = Ui.Field<CheckBox>(window, "AllCheckBox");
                Assert.Equal(new[] { "Debrecen", "Pécs" }, files.Items.Cast<System.Data.DataRowView>().Select(r => (string)r["Name"]));
                Assert.False(files.Enabled);
                all.Checked = false;
                Assert.True(files.Enabled);
                all.Checked = true;
                Assert.False(files.Enabled);
            }
            finally
            {
                Properties.Settings.Default["LorlaliaConnectionString"] = designerConnection;
            }
        }

        [Fact]
        public void Settings_Ok_ChecksTheNewCatalogsTables()
        {
            UseCatalog("WithTables");
            MainForm form = Ui.Start();
            // Opens the settings dialog, enters the catalog, presses OK, and returns the messages
            // shown while that happens.
            Func<string, string[]> saveCatalog = catalog => Ui.Answering(() => Ui.Item(form, "Beállítások").PerformClick(), dialog =>
            {
                Ui.Field<TextBox>(dialog, "CatalogNameTextBox").Text = catalog;
                Ui.Field<Button>(dialog, "OkBtn").PerformClick();
            }).ToArray();

            // Saving the empty catalog triggers the missing-tables warning, and the tray icon then
            // reports no overdue task.
            Assert.Equal(new[] { Ui.NoTables }, saveCatalog("Empty"));
            Assert.Equal("Nincs lejárt kintlévőség teendő határidő", Ui.Field<NotifyIcon>(form, "trayIcon").Text);
            // Switching back to the catalog that has the tables produces no message.
            Assert.Empty(saveCatalog("WithTables"));
        }
    }
}
