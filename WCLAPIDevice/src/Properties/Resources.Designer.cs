namespace WCLAPIDevice.Properties {
    // Strongly typed access to WCLAPIDevice.Properties.Resources (Resources.resx); its images are the blank placeholder (Resources/blank.png).
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("WCLAPIDevice.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static System.Drawing.Bitmap _46 {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("_46", resourceCulture); }
        }
        internal static System.Drawing.Bitmap _64 {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("_64", resourceCulture); }
        }
        internal static System.Drawing.Bitmap _77 {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("_77", resourceCulture); }
        }
        internal static System.Drawing.Bitmap _78 {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("_78", resourceCulture); }
        }
        internal static System.Drawing.Bitmap _79 {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("_79", resourceCulture); }
        }
        internal static System.Drawing.Bitmap _87 {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("_87", resourceCulture); }
        }
    }
}
