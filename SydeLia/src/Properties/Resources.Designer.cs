namespace SydeLia.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    ///   The toolbar images are the blank placeholder (Resources/blank.png).
    /// </summary>
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("SydeLia.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static System.Drawing.Bitmap _26attrpt {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("26attrpt", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap _64 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("64", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap _80 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("80", resourceCulture)));
            }
        }
    }
}
