using System.Windows.Forms;

namespace DebitTray
{
    /// <summary>
    /// Settings.xml file betöltéséhez és létrehozásához szükséges osztály
    /// </summary>
    public static class LoadSetting
    {
        /// <summary>
        /// Betölti a Settings.xml-ből az adatokat vagy létrehozza a fájlt, ha még nem létezik.
        /// </summary>
        /// <param name="settingsDataSet">Betöltés helye/forrása</param>
        /// <returns>SettingsRow objektum</returns>
        public static SettingsDataSet.SettingsRow Load(SettingsDataSet settingsDataSet)
        {
            // A default row is added first so a settings file can be written when none exists, and
            // it is returned if the file yields no rows.
            SettingsDataSet.SettingsRow row = settingsDataSet.Settings.NewSettingsRow();

            row.IsAllUser = true;
            row.UserId = 0;
            row.ServerName = ".\\sqlexpress";
            row.CatalogName = "Lorlalia";
            row.IsMutexMode = false;
            row.DebitProgramPath = string.Empty;
            row.AdminProgramPath = string.Empty;
            row.DbCreatorProgramPath = string.Empty;
            row.MessageCenterProgramPath = string.Empty;
            settingsDataSet.Settings.AddSettingsRow(row);
            object[] defaults = row.ItemArray;

            string xmlPath = System.IO.Path.GetDirectoryName(Application.ExecutablePath) + "\\" + "Settings.xml";

            // Any read or write error is ignored; the defaults are returned unless a row was read.
            try
            {
                //A local elérési útját használjuk, ezért nem a beállítás window-os verziója szerint kerül beöltésre
                if (System.IO.File.Exists(xmlPath))
                {
                    System.IO.StreamReader sr = new System.IO.StreamReader(xmlPath);
                    string xml = sr.ReadToEnd();
                    sr.Close();

                    // The default row is dropped before reading, so only rows from the file
                    // remain.
                    settingsDataSet.Settings.Clear();
                    Cobra.Util.PluginParam.ReadXml(settingsDataSet, xml);
                    if (settingsDataSet.Settings.Rows.Count > 0)
                    {
                        row = (SettingsDataSet.SettingsRow)settingsDataSet.Settings.Rows[0];
                    }
                }
                else
                {
                    // Writes the defaults with their schema, so the next start reads them from
                    // disk.
                    Save(settingsDataSet);
                }
            }
            catch { }

            // Clearing the table removed the default row: it goes back when no row was read.
            if (row.RowState == System.Data.DataRowState.Detached)
            {
                settingsDataSet.Settings.Clear();
                row = (SettingsDataSet.SettingsRow)settingsDataSet.Settings.Rows.Add(defaults);
            }

            return row;
        }

        /// <summary>
        /// Kiírja a beállításokat a sémájukkal együtt a Settings.xml-be (a Beállítások űrlap is ezt hívja).
        /// </summary>
        /// <param name="settingsDataSet">A kiírandó adatkészlet</param>
        public static void Save(SettingsDataSet settingsDataSet)
        {
            string xmlPath = System.IO.Path.GetDirectoryName(Application.ExecutablePath) + "\\" + "Settings.xml";
            System.IO.StringWriter stringWriter = new System.IO.StringWriter();
            settingsDataSet.WriteXml(stringWriter, System.Data.XmlWriteMode.WriteSchema);
            System.IO.File.WriteAllText(xmlPath, stringWriter.ToString());
        }
    }
}
