// Written in place of the lost generated file: the resource class of PelreVik.Properties.Resources
// (Resources.resx, embedded as PelreVik.Properties.Resources.resources). The toolbar images are
// the blank placeholder (Resources/blank.png).
namespace PelreVik.Properties {

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("PelreVik.Properties.Resources", typeof(Resources).Assembly);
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

        internal static System.Drawing.Bitmap J01 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("J01", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap _46 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("_46", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap _55 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("_55", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap _56 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("_56", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap _57 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("_57", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap _58 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("_58", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap _64 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("_64", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap _87 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("_87", resourceCulture)));
            }
        }
    }
}
