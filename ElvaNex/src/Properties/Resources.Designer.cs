namespace ElvaNex.Properties {
    /// <summary>
    ///   The images of ElvaNex (Properties/Resources.resx); each is the blank placeholder (Resources/blank.png).
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;

        internal Resources() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("ElvaNex.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap _64 {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("64"))); }
        }

        internal static System.Drawing.Bitmap _77 {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("77"))); }
        }

        internal static System.Drawing.Bitmap _78 {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("78"))); }
        }

        internal static System.Drawing.Bitmap _79 {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("79"))); }
        }

        internal static System.Drawing.Bitmap _87 {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("87"))); }
        }
    }
}
