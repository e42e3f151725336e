namespace DebitTray.Properties
{
    /// <summary>
    /// A program erőforrásai (Resources.resx)
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("DebitTray.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Icon ContractTray_Ok
        {
            get { return ((global::System.Drawing.Icon)(ResourceManager.GetObject("ContractTray_Ok"))); }
        }

        internal static global::System.Drawing.Icon ContractTray_Expired
        {
            get { return ((global::System.Drawing.Icon)(ResourceManager.GetObject("ContractTray_Expired"))); }
        }
    }
}
