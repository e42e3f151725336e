namespace DebitTray.Properties
{
    /// <summary>
    /// Az alkalmazás beállításai (App.config)
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=.\\sqlexpress;Initial Catalog=Lorlalia;User ID=<db-user>;Password=<db-password>")]
        public string LorlaliaConnectionString
        {
            get { return ((string)(this["LorlaliaConnectionString"])); }
        }
    }
}
