namespace FendaLin.Properties {
    // Strongly typed access to FendaLin.Properties.Resources (Resources.resx); its images are the blank placeholder (Resources/blank.png).
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("FendaLin.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static System.Drawing.Bitmap _76 {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("_76", resourceCulture); }
        }
        internal static System.Drawing.Bitmap btnGet {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btnGet", resourceCulture); }
        }
        internal static System.Drawing.Bitmap btnSet {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btnSet", resourceCulture); }
        }
        internal static System.Drawing.Bitmap IO {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("IO", resourceCulture); }
        }
    }
}
