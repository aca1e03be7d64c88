namespace ObviRo.Properties
{
    /// <summary>
    /// Typed access to Resources.resx: the tray icon.
    /// </summary>
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new System.Resources.ResourceManager("ObviRo.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static System.Drawing.Icon logomap
        {
            get { return (System.Drawing.Icon)ResourceManager.GetObject("logomap"); }
        }
    }
}
