using Cobra.Util;
using System;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;

namespace DebitTray
{
    /// <summary>
    /// A teendő kezelés táblájának létezése ellenőrzéséhez szükséges osztály.
    /// </summary>
    public class CheckDebitManagementTables
    {
        private SettingsDataSet settingsDataSet = new SettingsDataSet();
        private SettingsDataSet.SettingsRow row = null;

        /// <summary>
        /// Ellenőrzi, hogy a teendő kezelés táblája létezik-e.
        /// </summary>
        /// <returns>
        /// Ha létezik true-t egyébként false-t ad eredményül.
        /// </returns>
        public bool IsExistDebitTables()
        {
            bool result = false;

            // Reads Settings.xml next to the executable; without a readable first row the method
            // returns false before any connection is attempted.
            LoadSettings();
            if (row == null) return false;

            SqlConnection conn = new SqlConnection();

            try
            {
                // Replaces the row with the result of LoadSetting.Load, which fills in defaults
                // and writes Settings.xml when the file is absent.
                row = LoadSetting.Load(settingsDataSet);

                ConnectionConfig connConf = new ConnectionConfig();

                connConf.ServerName = row.ServerName;
                connConf.CatalogName = row.CatalogName;

                conn = connConf.GetConnectionString();
                conn.Open();

                using (SqlCommand comm = new SqlCommand())
                {
                    comm.Connection = conn;
                    comm.Parameters.Clear();
                    comm.CommandText = "SELECT Id FROM [dbo].[DebitManagement]";
                    // Any exception here, such as a missing DebitManagement table or a failed
                    // login, skips the next line, so the result stays false.
                    comm.ExecuteNonQuery();

                    result = true;
                }
            }
            catch { }
            finally
            {
                // Close is called even when Open never succeeded.
                conn.Close();
            }

            return result;
        }

        /// <summary>
        /// Betölti a settings beállításokat
        /// </summary>
        private void LoadSettings()
        {
            //A local elérési útját használjuk, ezért nem a beállítás window-os verziója szerint kerül beöltésre
            string xmlPath = Path.GetDirectoryName(Application.ExecutablePath) + "\\" + "Settings.xml";
            // A missing file or XML that fails to parse leaves row null.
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
        }
    }
}
