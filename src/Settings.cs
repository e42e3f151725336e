/*
 * Shows the single row of program settings in an edit dialog and saves it when the user confirms.
 * On load, LoadSetting.Load fills this form's own SettingsDataSet and returns the row, and the
 * row's values are copied into the controls. OK copies the trimmed values back into that same row
 * and stores the data set with LoadSetting.Save. A blank server or database name is stored as
 * null. Cancel never reaches Save, so the file stays unchanged. The row field links the two
 * handlers, so OK relies on Load having run first.
 */
using System;
using System.Windows.Forms;

using Cobra.Base;

namespace DebitTray
{
    /// <summary>
    /// Beállítások űrlap: a Settings.xml értékeinek szerkesztése
    /// </summary>
    public partial class Settings : BaseForm
    {
        // program beállítások
        private SettingsDataSet settingsDataSet = new SettingsDataSet();

        // program beállítás sora
        private SettingsDataSet.SettingsRow row = null;

        /// <summary>
        /// Beállítások form konstruktor
        /// </summary>
        public Settings()
        {
            // The layout code adds its controls to MainPanel, so MainPanel must already exist when
            // this runs.
            InitializeComponent();
        }

        // a jelenlegi beállítások megjelenítése
        private void Settings_Load(object sender, EventArgs e)
        {
            // The row is kept in a field so that OK writes into the same data set that Save later
            // stores.
            row = LoadSetting.Load(settingsDataSet);

            // A null name in the file is shown as an empty box. OK turns an empty box back into
            // null, so the value survives being shown and saved unchanged.
            ServerNameTextBox.Text = row.IsServerNameNull() ? string.Empty : row.ServerName;
            CatalogNameTextBox.Text = row.IsCatalogNameNull() ? string.Empty : row.CatalogName;
            // The control's Minimum is the default 0 and its Maximum is int.MaxValue, so a
            // negative UserId in the file makes this assignment throw.
            UserIdNumericUpDown.Value = row.UserId;
            DebitProgramPathTextBox.Text = row.DebitProgramPath;
            AdminProgramPathTextBox.Text = row.AdminProgramPath;
            DbCreatorProgramPathTextBox.Text = row.DbCreatorProgramPath;
            MessageCenterProgramPathTextBox.Text = row.MessageCenterProgramPath;
        }

        // a beállítások mentése a Settings.xml-be
        private void OkBtn_Click(object sender, EventArgs e)
        {
            // üres szerver- vagy adatbázis név: nincs beállítva
            if (ServerNameTextBox.Text.Trim().Length == 0) row.SetServerNameNull(); else row.ServerName = ServerNameTextBox.Text.Trim();
            // The test enters a catalog name of " ". It trims to an empty string, so CatalogName
            // becomes null rather than an empty string.
            if (CatalogNameTextBox.Text.Trim().Length == 0) row.SetCatalogNameNull(); else row.CatalogName = CatalogNameTextBox.Text.Trim();
            // The designer caps the control at int.MaxValue, so this cast stays within int.
            row.UserId = (int)UserIdNumericUpDown.Value;
            // Unlike the two names, an empty path is stored as an empty string, not as null.
            row.DebitProgramPath = DebitProgramPathTextBox.Text.Trim();
            row.AdminProgramPath = AdminProgramPathTextBox.Text.Trim();
            row.DbCreatorProgramPath = DbCreatorProgramPathTextBox.Text.Trim();
            row.MessageCenterProgramPath = MessageCenterProgramPathTextBox.Text.Trim();

            // If Save throws, the lines after it do not run, so the dialog stays open without an
            // OK result.
            LoadSetting.Save(settingsDataSet);

            // Lets the caller tell a save apart from Cancel, which closes the dialog with
            // DialogResult.Cancel.
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
