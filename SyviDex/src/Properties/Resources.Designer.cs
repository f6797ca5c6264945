namespace SyviDex.Properties {
    // Strongly typed access to SyviDex.Properties.Resources (Resources.resx); its images are the blank placeholder (Resources/blank.png).
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("SyviDex.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static System.Drawing.Bitmap _03 {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("_03", resourceCulture); }
        }
        internal static System.Drawing.Bitmap _11 {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("_11", resourceCulture); }
        }
        internal static System.Drawing.Bitmap _20 {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("_20", resourceCulture); }
        }
        internal static System.Drawing.Bitmap _21 {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("_21", resourceCulture); }
        }
        internal static System.Drawing.Bitmap _75 {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("_75", resourceCulture); }
        }
        internal static System.Drawing.Bitmap _76 {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("_76", resourceCulture); }
        }
        internal static System.Drawing.Bitmap _87 {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("_87", resourceCulture); }
        }
    }
}
