namespace IxleLix.Properties
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.Reflection;
    using System.Resources;
    using System.Runtime.CompilerServices;

    [DebuggerNonUserCode, GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static Bitmap _07
        {
            get
            {
                object obj2 = ResourceManager.GetObject("07", resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap _11
        {
            get
            {
                object obj2 = ResourceManager.GetObject("11", resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap _14
        {
            get
            {
                object obj2 = ResourceManager.GetObject("14", resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap _24
        {
            get
            {
                object obj2 = ResourceManager.GetObject("24", resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap _46
        {
            get
            {
                object obj2 = ResourceManager.GetObject("46", resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap _52
        {
            get
            {
                object obj2 = ResourceManager.GetObject("52", resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap _53
        {
            get
            {
                object obj2 = ResourceManager.GetObject("53", resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap _55
        {
            get
            {
                object obj2 = ResourceManager.GetObject("55", resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap _56
        {
            get
            {
                object obj2 = ResourceManager.GetObject("56", resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap _57
        {
            get
            {
                object obj2 = ResourceManager.GetObject("57", resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap _58
        {
            get
            {
                object obj2 = ResourceManager.GetObject("58", resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap _63
        {
            get
            {
                object obj2 = ResourceManager.GetObject("63", resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap _64
        {
            get
            {
                object obj2 = ResourceManager.GetObject("64", resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap _75
        {
            get
            {
                object obj2 = ResourceManager.GetObject("75", resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap _76
        {
            get
            {
                object obj2 = ResourceManager.GetObject("76", resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap _77
        {
            get
            {
                object obj2 = ResourceManager.GetObject("77", resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap _82
        {
            get
            {
                object obj2 = ResourceManager.GetObject("82", resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap _83
        {
            get
            {
                object obj2 = ResourceManager.GetObject("83", resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap _84
        {
            get
            {
                object obj2 = ResourceManager.GetObject("84", resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap _85
        {
            get
            {
                object obj2 = ResourceManager.GetObject("85", resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap _86
        {
            get
            {
                object obj2 = ResourceManager.GetObject("86", resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap _87
        {
            get
            {
                object obj2 = ResourceManager.GetObject("87", resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap down
        {
            get
            {
                object obj2 = ResourceManager.GetObject("down", resourceCulture);
                return (Bitmap) obj2;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    System.Resources.ResourceManager manager = new System.Resources.ResourceManager("IxleLix.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = manager;
                }
                return resourceMan;
            }
        }

        internal static Bitmap up
        {
            get
            {
                object obj2 = ResourceManager.GetObject("up", resourceCulture);
                return (Bitmap) obj2;
            }
        }
    }
}
