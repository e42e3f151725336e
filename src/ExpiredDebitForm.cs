using Cobra.Base;
using Cobra.Custom;
using Cobra.Util;
using System;
using System.IO;
using System.Windows.Forms;

namespace DebitTray
{
    /// <summary>
    /// Lejárt teendő határidők listájának form-ja
    /// </summary>
    public partial class ExpiredDebitForm : BrowserBase
    {
        SettingsDataSet settingsDataSet = new SettingsDataSet();
        SettingsDataSet.SettingsRow row = null;

        CheckDebitManagementTables checkTables = new CheckDebitManagementTables();

        /// <summary>
        /// Demo verzió-e a program
        /// </summary>
        private bool mIsDemo = true;

        /// <summary>
        /// ExpiredDebitForm konstruktor
        /// </summary>
        public ExpiredDebitForm(bool pIsDemo)
        {
            InitializeComponent();
            mIsDemo = pIsDemo;
        }

        /// <summary>
        /// Betölti az űrlaphoz tartozó adatokat.
        /// </summary>
        private void ExpiredDebitForm_Load(object sender, EventArgs e)
        {
            // The file list is filled through the designer-configured connection before
            // Settings.xml is read.
            this.debitManagementFileTableAdapter.Fill(this.mainFormDataSet.DebitManagementFile);

            //A local elérési útját használjuk, ezért nem a beállítás window-os verziója szerint kerül beöltésre
            string xmlPath = Path.GetDirectoryName(Application.ExecutablePath) + "\\" + "Settings.xml";
            if (File.Exists(xmlPath))
            {
                StreamReader sr = new StreamReader(xmlPath);
                string xml = sr.ReadToEnd();
                sr.Close();
                try
                {
                    PluginParam.ReadXml(settingsDataSet, xml);
                    if (settingsDataSet.Settings.Rows.Count > 0)
                    {
                        row = (SettingsDataSet.SettingsRow)settingsDataSet.Settings.Rows[0];
                    }
                }
                catch { }
            }
            // Without a settings row the form closes during Load, so CheckExpiredDebits is not
            // reached with a null row from here.
            if (row == null)
            {
                CMessageBox.Warning(this, "Adatbázis elérés nincs beállítva");
                this.Close();
                return;
            }
            Text += " [Adatbázis: " + row.CatalogName + "]";

            // Today is the default reference date that deadlines are compared against.
            DateEdit.Value = DateTime.Today;

            CheckExpiredDebits();
        }

        /// <summary>
        /// Megjelenik a képernyőn.
        /// </summary>
        private void ExpiredDebitForm_Shown(object sender, EventArgs e)
        {
            // Shown fires after Load, so the warning appears over the visible form; in demo mode
            // CheckExpiredDebits returns at once and the grid stays empty.
            if (mIsDemo)
            {
                CMessageBox.Warning(this, "Hiányzó licenc fájl vagy tálcaprogram opció." + Environment.NewLine + "Lejárt határidő ellenőrzése csak érvényes licenc esetén történik.");
            }
        }

        /// <summary>
        /// Az "Összes állomány" kapcsoló: bekapcsolva az állomány választó inaktív.
        /// </summary>
        private void AllCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            FileCombo.Enabled = !AllCheckBox.Checked;
        }

        /// <summary>
        /// Frissítés történt az űrlapon.
        /// </summary>
        private void Browser_RecRefreshCommand(object sender, EventArgs e)
        {
            CheckExpiredDebits();
        }

        /// <summary>
        /// Lekérdezi a lejárt határidőket és felülírja a böngészőt
        /// </summary>
        private void CheckExpiredDebits()
        {
            // Demo mode, or a settings row without server or catalog, leaves the grid as it was.
            if (mIsDemo || row.IsServerNameNull() || row.IsCatalogNameNull()) return;
            // IsExistDebitTables reads Settings.xml again and opens its own connection before the
            // query below.
            if (!checkTables.IsExistDebitTables()) return;

            System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection();
            ConnectionConfig connConf = new ConnectionConfig();

            connConf.ServerName = row.ServerName;
            connConf.CatalogName = row.CatalogName;

            conn = connConf.GetConnectionString();
            try
            {
                // 0 (every file) is passed while "Összes állomány" is checked or no file is selected.
                int fileId = 0;

                if (!AllCheckBox.Checked && FileCombo.SelectedValue != null)
                    fileId = (int)FileCombo.SelectedValue;

                DateTime referenceDate = DateTime.Today;
                if (!DateEdit.DataField.IsNull)
                    referenceDate = (DateTime)DateEdit.Value;

                conn.Open();

                // Points the adapter at the connection built from Settings.xml instead of its own
                // default.
                debitManagementTableAdapter.Connection = conn;
                // ClearBeforeFill is set in the designer, so a successful refresh replaces the
                // rows; any error here is shown as a warning by the catch below.
                debitManagementTableAdapter.Fill(this.mainFormDataSet.DebitManagement, fileId, referenceDate, row.UserId);
            }
            catch (Exception ex)
            {
                CMessageBox.Warning(this, "Lekérdezési hiba!", ex.Message);
            }
            finally
            {
                conn.Close();
            }
        }
    }
}
