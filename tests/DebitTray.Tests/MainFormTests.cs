/*
 * Tests the tray program's main form without a database. Each test gets a fresh temporary
 * directory, and the Program helper writes small shell scripts into it that append their own path
 * to started.log when run. The settings file is prepared and read through the Ui helpers from
 * SettingsFileTest. The tests cover the default settings, LoadSetting, menu items enabled by
 * whether their paths exist, starting the programs, the warning when a start fails, the settings
 * dialog with OK and Cancel, opening without a server, the about and licence views, and exit.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace DebitTray.Tests
{
    public class MainFormTests : SettingsFileTest
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so every test has its own directory. Dispose
        /// deletes it.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "debittray-" + Guid.NewGuid().ToString("N"));

        public MainFormTests()
        {
            Directory.CreateDirectory(dir);
        }

        /// <summary>
        /// Base cleanup runs first, then the directory is deleted.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            Directory.Delete(dir, true);
        }

        // a small program that notes its own path in started.log when it runs
        private string Program(string name)
        {
            // The scripts use /bin/sh and chmod, so these tests need a Unix-like system.
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, "#!/bin/sh\necho \"$0\" >> " + dir + "/started.log\n");
            // Waits until the script is executable before any test tries to start it.
            System.Diagnostics.Process.Start("chmod", "+x " + path).WaitForExit();
            return path;
        }

        [Fact]
        public void Start_WritesDefaultSettingsHidesWindowAndShowsOkIcon()
        {
            // Without a settings file, Start has to create one from the defaults.
            File.Delete(Ui.SettingsPath);
            MainForm form = Ui.Start();

            SettingsDataSet.SettingsRow row = Ui.ReadSettings();
            // These defaults are the Data Source and Initial Catalog values of the default
            // connection string setting.
            Assert.Equal(".\\sqlexpress", row.ServerName);
            Assert.Equal("Lorlalia", row.CatalogName);
            Assert.Equal(0, row.UserId);
            Assert.False(form.Visible);
            NotifyIcon icon = Ui.Field<NotifyIcon>(form, "trayIcon");
            Assert.True(icon.Visible);
            Assert.Equal("Nincs lejárt kintlévőség teendő határidő", icon.Text);
            // the licence stand-in refuses: demo mode
            Assert.True(Ui.Field<bool>(form, "isDemo"));
        }

        [Fact]
        public void LoadSetting_ReadsTheFilesRowElseTheDefaults()
        {
            // The file keeps a null server name, which Load must report as null rather than
            // replace with a default.
            Ui.WriteSettings(r => { r.SetServerNameNull(); r.CatalogName = "Other"; r.UserId = 7; r.AdminProgramPath = "/x"; });

            SettingsDataSet.SettingsRow row = LoadSetting.Load(new SettingsDataSet());

            Assert.True(row.IsServerNameNull());
            Assert.Equal("Other", row.CatalogName);
            Assert.Equal(7, row.UserId);
            Assert.Equal("/x", row.AdminProgramPath);

            // a file without a settings row gives the defaults
            File.WriteAllText(Ui.SettingsPath, "<SettingsDataSet />");
            // A file that has no row falls back to the same defaults as a missing file.
            Assert.Equal("Lorlalia", LoadSetting.Load(new SettingsDataSet()).CatalogName);
        }

        [Fact]
        public void Menu_IsEnabledOnlyForExistingProgramPaths()
        {
            string existing = Program("debit");
            // An existing file enables its menu item. A missing file or an empty path disables it.
            Ui.WriteSettings(r => { r.DebitProgramPath = existing; r.AdminProgramPath = dir + "/missing"; r.DbCreatorProgramPath = ""; r.MessageCenterProgramPath = existing; });
            MainForm form = Ui.Start();

            Assert.True(Ui.Item(form, "Kintlévőség kezelő program indítása").Enabled);
            Assert.False(Ui.Item(form, "Felhasználó kezelő").Enabled);
            Assert.False(Ui.Item(form, "Adatbázis kezelő").Enabled);
            Assert.True(Ui.Item(form, "Üzenetközpont").Enabled);
        }

        [Fact]
        public void ProgramItems_StartTheirPrograms()
        {
            string[] programs = { Program("debit"), Program("admin"), Program("dbcreator"), Program("messages") };
            Ui.WriteSettings(r => { r.DebitProgramPath = programs[0]; r.AdminProgramPath = programs[1]; r.DbCreatorProgramPath = programs[2]; r.MessageCenterProgramPath = programs[3]; });
            MainForm form = Ui.Start();

            foreach (string text in new[] { "Kintlévőség kezelő program indítása", "Felhasználó kezelő", "Adatbázis kezelő", "Üzenetközpont" })
            {
                Ui.Item(form, text).PerformClick();
            }

            string log = dir + "/started.log";
            // The scripts run asynchronously, so this polls for up to 50 × 100 ms = 5 s until all
            // four have logged. The lists are compared sorted because the order in which the
            // scripts finish is not fixed.
            for (int i = 0; i < 50 && (!File.Exists(log) || File.ReadAllLines(log).Length < 4); i++) Thread.Sleep(100);
            Assert.Equal(programs.OrderBy(p => p), File.ReadAllLines(log).OrderBy(p => p));
        }

        [Fact]
        public void ProgramStart_FailureIsAWarning()
        {
            // An empty file without execute permission cannot be started as a program.
            string notRunnable = Path.Combine(dir, "plain.txt");
            File.WriteAllText(notRunnable, "");
            Ui.WriteSettings(r => r.DebitProgramPath = notRunnable);
            MainForm form = Ui.Start();

            var messages = Ui.Answering(() => Ui.Item(form, "Kintlévőség kezelő program indítása").PerformClick());

            Assert.StartsWith("Programindítási hiba!: ", Assert.Single(messages));
        }

        [Fact]
        public void Settings_ShowsTheValuesAndOkSavesTheEdits()
        {
            string program = Program("admin");
            File.Delete(Ui.SettingsPath);
            MainForm form = Ui.Start();
            // These are filled in inside the dialog callback and checked after the dialog closes.
            string shownServer = null, shownCatalog = null;

            var messages = Ui.Answering(() => Ui.Item(form, "Beállítások").PerformClick(), dialog =>
            {
                shownServer = Ui.Field<TextBox>(dialog, "ServerNameTextBox").Text;
                shownCatalog = Ui.Field<TextBox>(dialog, "CatalogNameTextBox").Text;
                Ui.Field<TextBox>(dialog, "ServerNameTextBox").Text = "";
                // A single space counts as blank once trimmed, so the catalog is saved as null.
                Ui.Field<TextBox>(dialog, "CatalogNameTextBox").Text = " ";
                Ui.Field<NumericUpDown>(dialog, "UserIdNumericUpDown").Value = 5;
                Ui.Field<TextBox>(dialog, "AdminProgramPathTextBox").Text = program;
                Ui.Field<Button>(dialog, "OkBtn").PerformClick();
            });

            Assert.Equal(".\\sqlexpress", shownServer);
            Assert.Equal("Lorlalia", shownCatalog);
            SettingsDataSet.SettingsRow row = Ui.ReadSettings();
            Assert.True(row.IsServerNameNull());
            Assert.True(row.IsCatalogNameNull());
            Assert.Equal(5, row.UserId);
            Assert.Equal(program, row.AdminProgramPath);
            // reloaded: no database reachable, and the new path enables its menu item
            Assert.Equal(new[] { Ui.NoTables }, messages);
            Assert.True(Ui.Item(form, "Felhasználó kezelő").Enabled);
        }

        [Fact]
        public void Settings_CancelWritesNothing()
        {
            // Deleting the file first makes Start write the defaults, and that written text is the
            // baseline for the comparison.
            File.Delete(Ui.SettingsPath);
            MainForm form = Ui.Start();
            string before = File.ReadAllText(Ui.SettingsPath);

            var messages = Ui.Answering(() => Ui.Item(form, "Beállítások").PerformClick(), dialog =>
            {
                // Cancel discards this edit, because only OK saves.
                Ui.Field<TextBox>(dialog, "ServerNameTextBox").Text = "";
                Ui.Field<Button>(dialog, "CancelBtn").PerformClick();
            });

            Assert.Empty(messages);
            Assert.Equal(before, File.ReadAllText(Ui.SettingsPath));
        }

        [Fact]
        public void Open_WithoutServerAndCatalogName_Warns()
        {
            Ui.WriteSettings(r => { r.SetServerNameNull(); r.SetCatalogNameNull(); });
            MainForm form = Ui.Start();

            var messages = Ui.Answering(() => Ui.Item(form, "Megnyitás").PerformClick());

            // Both names are null, so opening stops at this warning before anything else.
            Assert.Equal(new[] { "Figyelmeztetés: Szerver- és/vagy adatbázis név nincs beállítva!" }, messages);
        }

        [Fact]
        public void About_ShowsTheProgramsNameAndVersion()
        {
            MainForm form = Ui.Start();
            string title = null, info = null;

            Ui.Answering(() => Ui.Item(form, "Névjegy").PerformClick(), dialog =>
            {
                title = dialog.Text;
                // The search is recursive because the label sits inside the panel, not directly on
                // the dialog.
                info = dialog.Controls.Find("InfoLabel", true)[0].Text;
                dialog.Close();
            });

            Assert.Equal("Névjegy", title);
            Assert.Contains("DebitTray", info);
            Assert.Contains(typeof(MainForm).Assembly.GetName().Version.ToString(), info);
        }

        [Fact]
        public void Licence_ShowsThatNoValidLicenceWasFound()
        {
            MainForm form = Ui.Start();

            Ui.Item(form, "Licence ellenőrzés").PerformClick();

            // The licence view is not modal, so it is found among the open forms.
            Form view = Application.OpenForms.Cast<Form>().Single(f => f is LorlaLiaLicence.Licence.LicenceViewForm);
            Assert.Contains("Nem található érvényes licenc", view.Controls[0].Text);
            Assert.Contains(Path.GetDirectoryName(Application.ExecutablePath), view.Controls[0].Text);
        }

        [Fact]
        public void Exit_ClosesTheProgram()
        {
            MainForm form = Ui.Start();

            Ui.Item(form, "Kilépés").PerformClick();

            // Choosing Kilépés disposes the main form.
            Assert.True(form.IsDisposed);
        }
    }
}
