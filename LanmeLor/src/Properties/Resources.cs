/*
 * Exposes images and text stored in the assembly's embedded resources as typed static properties,
 * so callers read a property instead of passing a key string. Every bitmap and string property
 * goes through the one lazily created ResourceManager and passes the shared resourceCulture field,
 * so one assignment to Culture changes which localized variant all later reads return. Bitmap
 * properties fetch with GetObject and cast the result to Bitmap, and string properties fetch with
 * GetString. The lookup runs on each property read, not when the class loads, so a missing or
 * renamed entry only shows up when its property is first touched.
 */
namespace LanmeLor.Properties {
    /// <summary>
    ///   一個強類型的資源類別，用於查詢當地語系化的
    ///   字串等等。
    /// </summary>
    // 這個類別是自動產生的，是利用诸如 ResGen 或 Visual Studio 的
    // 工具，透過 StronglyTypedResourceBuilder
    // 類別所建立。
    // 若要加入或移除成員，請編輯您的 .ResX 檔，然後重新執行 ResGen
    // (利用 /str 选项)，或重建您的 VS 專案。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        /// <summary>
        /// Manager shared by every lookup. It stays null until the ResourceManager getter first
        /// runs, and after that it is reused for the life of the process, since only that getter
        /// ever assigns it.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Culture handed to every GetObject and GetString call. It stays null unless Culture is
        /// set, and a null culture makes ResourceManager resolve against the calling thread's
        /// CurrentUICulture, so by default each thread gets text in its own UI language.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// Every member is static, so lookups never need an instance. The attribute only silences
        /// the analyzer rule about code that is never called.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   傳回這個類別所使用的快取的 ResourceManager 執行個體。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // Builds the manager on first use only. There is no lock, so two threads arriving
                // together may each construct one, and the later assignment wins. Both read the
                // same assembly, so either instance answers lookups the same way.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must match the name of the neutral .resources stream embedded
                    // in this assembly, which is also where satellite assemblies are probed from.
                    // If it goes out of step, construction still succeeds, and
                    // MissingManifestResourceException appears only at the first GetObject or
                    // GetString call.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LanmeLor.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   以這個強型別資源類別，覆寫目前執行緒的 CurrentUICulture
        ///   屬性。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            // Returns exactly what was stored; null means no override is in force and each
            // thread's UI culture decides.
            get {
                return resourceCulture;
            }
            // The field is static, so the new value applies to every thread and every later
            // property read; setting null returns lookups to each thread's CurrentUICulture.
            // Strings and bitmaps already fetched keep the language they were read in.
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        /// Pattern for every bitmap property: GetObject returns null when the key is in no culture
        /// on the fallback chain, and casting null to Bitmap yields null without error, so callers
        /// get a null image. An entry of another type under this key throws InvalidCastException at
        /// the cast instead.
        /// </summary>
        internal static System.Drawing.Bitmap _01 {
            get {
                // Worked example: with Culture null and a UI culture of zh-TW, the manager looks
                // for "_01" in a zh-TW satellite, then a zh one, then the neutral resources in
                // this assembly, and returns the first match.
                object obj = ResourceManager.GetObject("_01", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Read under its own key "_011", separate from the "_01" entry above. A one-character slip
        /// in either literal yields null at run time, not a compile error.
        /// </summary>
        internal static System.Drawing.Bitmap _011 {
            get {
                object obj = ResourceManager.GetObject("_011", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _07 {
            get {
                object obj = ResourceManager.GetObject("_07", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _08 {
            get {
                object obj = ResourceManager.GetObject("_08", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _11 {
            get {
                object obj = ResourceManager.GetObject("_11", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _14 {
            get {
                object obj = ResourceManager.GetObject("_14", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _17 {
            get {
                object obj = ResourceManager.GetObject("_17", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// The "_20" entry here and the "_20下載" entry below are separate keys; each getter reads
        /// only its own literal.
        /// </summary>
        internal static System.Drawing.Bitmap _20 {
            get {
                object obj = ResourceManager.GetObject("_20", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Identifier and key both contain non-ASCII characters. ResourceManager.IgnoreCase is
        /// false by default, so the name in the .resx must match this literal exactly.
        /// </summary>
        internal static System.Drawing.Bitmap _20下載 {
            get {
                object obj = ResourceManager.GetObject("_20下載", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _21 {
            get {
                object obj = ResourceManager.GetObject("_21", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Property name and key differ here: _24 asks for "24" without the underscore. The
        /// property needs the leading underscore because a C# identifier cannot begin with a digit;
        /// the key does not. Renaming the property leaves the lookup unchanged, because the literal
        /// alone decides which image comes back.
        /// </summary>
        internal static System.Drawing.Bitmap _24 {
            get {
                object obj = ResourceManager.GetObject("24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _29 {
            get {
                object obj = ResourceManager.GetObject("_29", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Unlike _29 just above, whose key keeps the underscore, this getter asks for "291". If
        /// the .resx held only "_291", this would return null, and the cast would pass that null
        /// on.
        /// </summary>
        internal static System.Drawing.Bitmap _291 {
            get {
                object obj = ResourceManager.GetObject("291", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Key "_41" keeps its underscore, while _46 next asks for bare "46". The property's
        /// underscore is therefore no guide to the key's form.
        /// </summary>
        internal static System.Drawing.Bitmap _41 {
            get {
                object obj = ResourceManager.GetObject("_41", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _46 {
            get {
                object obj = ResourceManager.GetObject("46", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _52 {
            get {
                object obj = ResourceManager.GetObject("52", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _53 {
            get {
                object obj = ResourceManager.GetObject("53", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// From 52 to 58, only this key keeps its leading underscore ("_54"), and its neighbours
        /// use bare digits. Copying a neighbour's getter to add an image therefore needs the key
        /// form checked against the .resx.
        /// </summary>
        internal static System.Drawing.Bitmap _54 {
            get {
                object obj = ResourceManager.GetObject("_54", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _55 {
            get {
                object obj = ResourceManager.GetObject("55", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _56 {
            get {
                object obj = ResourceManager.GetObject("56", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _57 {
            get {
                object obj = ResourceManager.GetObject("57", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _58 {
            get {
                object obj = ResourceManager.GetObject("58", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// "_63" keeps the underscore while _64 below reads "64"; the two forms alternate even
        /// between adjacent numbers.
        /// </summary>
        internal static System.Drawing.Bitmap _63 {
            get {
                object obj = ResourceManager.GetObject("_63", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _64 {
            get {
                object obj = ResourceManager.GetObject("64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// From 71 through 84, every key is the bare number, so each property name is its key with
        /// one leading underscore added.
        /// </summary>
        internal static System.Drawing.Bitmap _71 {
            get {
                object obj = ResourceManager.GetObject("71", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _74 {
            get {
                object obj = ResourceManager.GetObject("74", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _76 {
            get {
                object obj = ResourceManager.GetObject("76", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _77 {
            get {
                object obj = ResourceManager.GetObject("77", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _80 {
            get {
                object obj = ResourceManager.GetObject("80", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _81 {
            get {
                object obj = ResourceManager.GetObject("81", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _82 {
            get {
                object obj = ResourceManager.GetObject("82", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _83 {
            get {
                object obj = ResourceManager.GetObject("83", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _84 {
            get {
                object obj = ResourceManager.GetObject("84", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// _85 and _86 go back to underscore keys, and _87 right after drops it again, so each of
        /// the three must match its .resx name on its own.
        /// </summary>
        internal static System.Drawing.Bitmap _85 {
            get {
                object obj = ResourceManager.GetObject("_85", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _86 {
            get {
                object obj = ResourceManager.GetObject("_86", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _87 {
            get {
                object obj = ResourceManager.GetObject("87", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// For named entries such as this one, the property name and the key are the same string,
        /// so the underscore question above does not arise.
        /// </summary>
        internal static System.Drawing.Bitmap btnGet {
            get {
                object obj = ResourceManager.GetObject("btnGet", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Read separately from btnGet with the same culture. If only one of the pair has a
        /// culture-specific variant, the two images can come from different levels of the fallback
        /// chain.
        /// </summary>
        internal static System.Drawing.Bitmap btnSet {
            get {
                object obj = ResourceManager.GetObject("btnSet", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Each read makes a fresh GetObject call, so code that reads down repeatedly, for example
        /// on every event, repeats the lookup unless it keeps the Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap down {
            get {
                object obj = ResourceManager.GetObject("down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Returns the entry stored under "IO", or null when it is absent. Because matching is
        /// exact-case, an entry named "Io" would not be found.
        /// </summary>
        internal static System.Drawing.Bitmap IO {
            get {
                object obj = ResourceManager.GetObject("IO", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// The name starts with a letter, so property and key are identical. The cast throws if
        /// this entry is stored as anything other than a Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap J01 {
            get {
                object obj = ResourceManager.GetObject("J01", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// The three string families, STR_Rac2000Download_, STR_ucElevatorAADownload_ and
        /// STR_LanmeLor_, tie code to text only through the three-digit number. Inserting or
        /// renumbering an entry in the .resx points existing callers at different text without any
        /// compile error.
        /// </summary>
        internal static string STR_Rac2000Download_001 {
            // Pattern for every STR_ property: GetString returns null for a key found in no
            // culture on the fallback chain. It throws InvalidOperationException if the entry
            // under that key is not a string, so text replaced by an image fails here rather than
            // at display.
            get {
                return ResourceManager.GetString("STR_Rac2000Download_001", resourceCulture);
            }
        }
        
        internal static string STR_Rac2000Download_002 {
            get {
                return ResourceManager.GetString("STR_Rac2000Download_002", resourceCulture);
            }
        }
        
        internal static string STR_Rac2000Download_003 {
            get {
                return ResourceManager.GetString("STR_Rac2000Download_003", resourceCulture);
            }
        }
        
        internal static string STR_Rac2000Download_004 {
            get {
                return ResourceManager.GetString("STR_Rac2000Download_004", resourceCulture);
            }
        }
        
        internal static string STR_Rac2000Download_005 {
            get {
                return ResourceManager.GetString("STR_Rac2000Download_005", resourceCulture);
            }
        }
        
        internal static string STR_Rac2000Download_006 {
            get {
                return ResourceManager.GetString("STR_Rac2000Download_006", resourceCulture);
            }
        }
        
        internal static string STR_Rac2000Download_007 {
            get {
                return ResourceManager.GetString("STR_Rac2000Download_007", resourceCulture);
            }
        }
        
        internal static string STR_Rac2000Download_008 {
            get {
                return ResourceManager.GetString("STR_Rac2000Download_008", resourceCulture);
            }
        }
        
        internal static string STR_Rac2000Download_009 {
            get {
                return ResourceManager.GetString("STR_Rac2000Download_009", resourceCulture);
            }
        }
        
        internal static string STR_Rac2000Download_010 {
            get {
                return ResourceManager.GetString("STR_Rac2000Download_010", resourceCulture);
            }
        }
        
        internal static string STR_Rac2000Download_011 {
            get {
                return ResourceManager.GetString("STR_Rac2000Download_011", resourceCulture);
            }
        }
        
        internal static string STR_Rac2000Download_012 {
            get {
                return ResourceManager.GetString("STR_Rac2000Download_012", resourceCulture);
            }
        }
        
        internal static string STR_Rac2000Download_013 {
            get {
                return ResourceManager.GetString("STR_Rac2000Download_013", resourceCulture);
            }
        }
        
        internal static string STR_Rac2000Download_014 {
            get {
                return ResourceManager.GetString("STR_Rac2000Download_014", resourceCulture);
            }
        }
        
        internal static string STR_Rac2000Download_015 {
            get {
                return ResourceManager.GetString("STR_Rac2000Download_015", resourceCulture);
            }
        }
        
        internal static string STR_Rac2000Download_016 {
            get {
                return ResourceManager.GetString("STR_Rac2000Download_016", resourceCulture);
            }
        }
        
        internal static string STR_Rac2000Download_017 {
            get {
                return ResourceManager.GetString("STR_Rac2000Download_017", resourceCulture);
            }
        }
        
        internal static string STR_Rac2000Download_018 {
            get {
                return ResourceManager.GetString("STR_Rac2000Download_018", resourceCulture);
            }
        }
        
        internal static string STR_Rac2000Download_019 {
            get {
                return ResourceManager.GetString("STR_Rac2000Download_019", resourceCulture);
            }
        }
        
        internal static string STR_Rac2000Download_020 {
            get {
                return ResourceManager.GetString("STR_Rac2000Download_020", resourceCulture);
            }
        }
        
        internal static string STR_Rac2000Download_021 {
            get {
                return ResourceManager.GetString("STR_Rac2000Download_021", resourceCulture);
            }
        }
        
        internal static string STR_Rac2000Download_022 {
            get {
                return ResourceManager.GetString("STR_Rac2000Download_022", resourceCulture);
            }
        }
        
        internal static string STR_Rac2000Download_023 {
            get {
                return ResourceManager.GetString("STR_Rac2000Download_023", resourceCulture);
            }
        }
        
        internal static string STR_Rac2000Download_024 {
            get {
                return ResourceManager.GetString("STR_Rac2000Download_024", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Rac2000Download family ends at 025. A 026 entry added to the .resx has no getter
        /// until one is added here, and until then it is reachable only by calling GetString with
        /// the literal key.
        /// </summary>
        internal static string STR_Rac2000Download_025 {
            get {
                return ResourceManager.GetString("STR_Rac2000Download_025", resourceCulture);
            }
        }
        
        /// <summary>
        /// The ucElevatorAADownload family has six entries, 001 to 006. While Culture stays null,
        /// the same property can return different languages on threads with different UI cultures.
        /// </summary>
        internal static string STR_ucElevatorAADownload_001 {
            get {
                return ResourceManager.GetString("STR_ucElevatorAADownload_001", resourceCulture);
            }
        }
        
        internal static string STR_ucElevatorAADownload_002 {
            get {
                return ResourceManager.GetString("STR_ucElevatorAADownload_002", resourceCulture);
            }
        }
        
        internal static string STR_ucElevatorAADownload_003 {
            get {
                return ResourceManager.GetString("STR_ucElevatorAADownload_003", resourceCulture);
            }
        }
        
        internal static string STR_ucElevatorAADownload_004 {
            get {
                return ResourceManager.GetString("STR_ucElevatorAADownload_004", resourceCulture);
            }
        }
        
        internal static string STR_ucElevatorAADownload_005 {
            get {
                return ResourceManager.GetString("STR_ucElevatorAADownload_005", resourceCulture);
            }
        }
        
        internal static string STR_ucElevatorAADownload_006 {
            get {
                return ResourceManager.GetString("STR_ucElevatorAADownload_006", resourceCulture);
            }
        }
        
        /// <summary>
        /// This family runs from 001 to 062 with no gaps. The number is zero-padded to three
        /// digits, so entry 7 is "STR_LanmeLor_007"; a key written without the padding would not
        /// be found and would return null.
        /// </summary>
        internal static string STR_LanmeLor_001 {
            // Worked example: with Culture set to en-US, a read asks for "STR_LanmeLor_001" in
            // en-US, then en, then the neutral resources. If only the neutral .resx has the entry,
            // that neutral text is returned, not null.
            get {
                return ResourceManager.GetString("STR_LanmeLor_001", resourceCulture);
            }
        }

        internal static string STR_LanmeLor_002 {
            get {
                return ResourceManager.GetString("STR_LanmeLor_002", resourceCulture);
            }
        }

        internal static string STR_LanmeLor_003 {
            get {
                return ResourceManager.GetString("STR_LanmeLor_003", resourceCulture);
            }
        }

        internal static string STR_LanmeLor_004 {
            get {
                return ResourceManager.GetString("STR_LanmeLor_004", resourceCulture);
            }
        }
        
        internal static string STR_LanmeLor_005 {
            get {
                return ResourceManager.GetString("STR_LanmeLor_005", resourceCulture);
            }
        }
        
        internal static string STR_LanmeLor_006 {
            get {
                return ResourceManager.GetString("STR_LanmeLor_006", resourceCulture);
            }
        }

        internal static string STR_LanmeLor_007 {
            get {
                return ResourceManager.GetString("STR_LanmeLor_007", resourceCulture);
            }
        }

        internal static string STR_LanmeLor_008 {
            get {
                return ResourceManager.GetString("STR_LanmeLor_008", resourceCulture);
            }
        }

        internal static string STR_LanmeLor_009 {
            get {
                return ResourceManager.GetString("STR_LanmeLor_009", resourceCulture);
            }
        }

        /// <summary>
        /// The key literal and the property name are kept identical, so a key found in the .resx
        /// can be matched to its getter by name alone.
        /// </summary>
        internal static string STR_LanmeLor_010 {
            get {
                return ResourceManager.GetString("STR_LanmeLor_010", resourceCulture);
            }
        }

        internal static string STR_LanmeLor_011 {
            get {
                return ResourceManager.GetString("STR_LanmeLor_011", resourceCulture);
            }
        }

        internal static string STR_LanmeLor_012 {
            get {
                return ResourceManager.GetString("STR_LanmeLor_012", resourceCulture);
            }
        }

        internal static string STR_LanmeLor_013 {
            get {
                return ResourceManager.GetString("STR_LanmeLor_013", resourceCulture);
            }
        }

        internal static string STR_LanmeLor_014 {
            get {
                return ResourceManager.GetString("STR_LanmeLor_014", resourceCulture);
            }
        }

        internal static string STR_LanmeLor_015 {
            get {
                return ResourceManager.GetString("STR_LanmeLor_015", resourceCulture);
            }
        }
        
        internal static string STR_LanmeLor_016 {
            get {
                return ResourceManager.GetString("STR_LanmeLor_016", resourceCulture);
            }
        }

        internal static string STR_LanmeLor_017 {
            get {
                return ResourceManager.GetString("STR_LanmeLor_017", resourceCulture);
            }
        }

        internal static string STR_LanmeLor_018 {
            get {
                return ResourceManager.GetString("STR_LanmeLor_018", resourceCulture);
            }
        }

        internal static string STR_LanmeLor_019 {
            get {
                return ResourceManager.GetString("STR_LanmeLor_019", resourceCulture);
            }
        }
        
        internal static string STR_LanmeLor_020 {
            get {
                return ResourceManager.GetString("STR_LanmeLor_020", resourceCulture);
            }
        }
        
        internal static string STR_LanmeLor_021 {
            get {
                return ResourceManager.GetString("STR_LanmeLor_021", resourceCulture);
            }
        }

        internal static string STR_LanmeLor_022 {
            get {
                return ResourceManager.GetString("STR_LanmeLor_022", resourceCulture);
            }
        }

        internal static string STR_LanmeLor_023 {
            get {
                return ResourceManager.GetString("STR_LanmeLor_023", resourceCulture);
            }
        }

        internal static string STR_LanmeLor_024 {
            get {
                return ResourceManager.GetString("STR_LanmeLor_024", resourceCulture);
            }
        }

        internal static string STR_LanmeLor_025 {
            get {
                return ResourceManager.GetString("STR_LanmeLor_025", resourceCulture);
            }
        }

        internal static string STR_LanmeLor_026 {
            get {
                return ResourceManager.GetString("STR_LanmeLor_026", resourceCulture);
            }
        }

        internal static string STR_LanmeLor_027 {
            get {
                return ResourceManager.GetString("STR_LanmeLor_027", resourceCulture);
            }
        }

        internal static string STR_LanmeLor_028 {
            get {
                return ResourceManager.GetString("STR_LanmeLor_028", resourceCulture);
            }
        }        
        
        /// <summary>
        /// Strings in this family are read one at a time, so if Culture changes between two reads,
        /// adjacent messages can come back in different languages.
        /// </summary>
        internal static string STR_LanmeLor_029 {
            get {
                return ResourceManager.GetString("STR_LanmeLor_029", resourceCulture);
            }
        }

        internal static string STR_LanmeLor_030 {
            get {
                return ResourceManager.GetString("STR_LanmeLor_030", resourceCulture);
            }
        }

        internal static string STR_LanmeLor_031 {
            get {
                return ResourceManager.GetString("STR_LanmeLor_031", resourceCulture);
            }
        }

        internal static string STR_LanmeLor_032 {
            get {
                return ResourceManager.GetString("STR_LanmeLor_032", resourceCulture);
            }
        }        

        internal static string STR_LanmeLor_033 {
            get {
                return ResourceManager.GetString("STR_LanmeLor_033", resourceCulture);
            }
        }        

        internal static string STR_LanmeLor_034 {
            get {
                return ResourceManager.GetString("STR_LanmeLor_034", resourceCulture);
            }
        }        

        internal static string STR_LanmeLor_035 {
            get {
                return ResourceManager.GetString("STR_LanmeLor_035", resourceCulture);
            }
        }        

        internal static string STR_LanmeLor_036 {
            get {
                return ResourceManager.GetString("STR_LanmeLor_036", resourceCulture);
            }
        }        

        internal static string STR_LanmeLor_037 {
            get {
                return ResourceManager.GetString("STR_LanmeLor_037", resourceCulture);
            }
        }        

        internal static string STR_LanmeLor_038 {
            get {
                return ResourceManager.GetString("STR_LanmeLor_038", resourceCulture);
            }
        }        

        internal static string STR_LanmeLor_039 {
            get {
                return ResourceManager.GetString("STR_LanmeLor_039", resourceCulture);
            }
        }        

        /// <summary>
        /// Entries are independent lookups. A missing translation of one number falls back to
        /// neutral text while its neighbours stay localized, so a screen can mix languages when a
        /// satellite resource set is incomplete.
        /// </summary>
        internal static string STR_LanmeLor_040 {
            get {
                return ResourceManager.GetString("STR_LanmeLor_040", resourceCulture);
            }
        }        

        internal static string STR_LanmeLor_041 {
            get {
                return ResourceManager.GetString("STR_LanmeLor_041", resourceCulture);
            }
        }

        internal static string STR_LanmeLor_042 {
            get {
                return ResourceManager.GetString("STR_LanmeLor_042", resourceCulture);
            }
        }

        internal static string STR_LanmeLor_043 {
            get {
                return ResourceManager.GetString("STR_LanmeLor_043", resourceCulture);
            }
        }

        internal static string STR_LanmeLor_044 {
            get {
                return ResourceManager.GetString("STR_LanmeLor_044", resourceCulture);
            }
        }
        
        internal static string STR_LanmeLor_045 {
            get {
                return ResourceManager.GetString("STR_LanmeLor_045", resourceCulture);
            }
        }
        
        internal static string STR_LanmeLor_046 {
            get {
                return ResourceManager.GetString("STR_LanmeLor_046", resourceCulture);
            }
        }

        internal static string STR_LanmeLor_047 {
            get {
                return ResourceManager.GetString("STR_LanmeLor_047", resourceCulture);
            }
        }

        internal static string STR_LanmeLor_048 {
            get {
                return ResourceManager.GetString("STR_LanmeLor_048", resourceCulture);
            }
        }

        internal static string STR_LanmeLor_049 {
            get {
                return ResourceManager.GetString("STR_LanmeLor_049", resourceCulture);
            }
        }

        /// <summary>
        /// As with every getter here, the result is not cached in this class: each read goes back
        /// to ResourceManager with the current resourceCulture.
        /// </summary>
        internal static string STR_LanmeLor_050 {
            get {
                return ResourceManager.GetString("STR_LanmeLor_050", resourceCulture);
            }
        }

        internal static string STR_LanmeLor_051 {
            get {
                return ResourceManager.GetString("STR_LanmeLor_051", resourceCulture);
            }
        }

        internal static string STR_LanmeLor_052 {
            get {
                return ResourceManager.GetString("STR_LanmeLor_052", resourceCulture);
            }
        }

        internal static string STR_LanmeLor_053 {
            get {
                return ResourceManager.GetString("STR_LanmeLor_053", resourceCulture);
            }
        }

        internal static string STR_LanmeLor_054 {
            get {
                return ResourceManager.GetString("STR_LanmeLor_054", resourceCulture);
            }
        }

        internal static string STR_LanmeLor_055 {
            get {
                return ResourceManager.GetString("STR_LanmeLor_055", resourceCulture);
            }
        }

        internal static string STR_LanmeLor_056 {
            get {
                return ResourceManager.GetString("STR_LanmeLor_056", resourceCulture);
            }
        }

        internal static string STR_LanmeLor_057 {
            get {
                return ResourceManager.GetString("STR_LanmeLor_057", resourceCulture);
            }
        }

        internal static string STR_LanmeLor_058 {
            get {
                return ResourceManager.GetString("STR_LanmeLor_058", resourceCulture);
            }
        }

        internal static string STR_LanmeLor_059 {
            get {
                return ResourceManager.GetString("STR_LanmeLor_059", resourceCulture);
            }
        }

        internal static string STR_LanmeLor_060 {
            get {
                return ResourceManager.GetString("STR_LanmeLor_060", resourceCulture);
            }
        }

        internal static string STR_LanmeLor_061 {
            get {
                return ResourceManager.GetString("STR_LanmeLor_061", resourceCulture);
            }
        }

        /// <summary>
        /// 062 is the last of this family. A higher-numbered key in the .resx has no getter here
        /// and can only be read by calling ResourceManager.GetString with the literal key.
        /// </summary>
        internal static string STR_LanmeLor_062 {
            get {
                return ResourceManager.GetString("STR_LanmeLor_062", resourceCulture);
            }
        }        
        
        /// <summary>
        /// Looked up independently of down. The two images of a pair can come from different
        /// cultures when only one has a localized variant.
        /// </summary>
        internal static System.Drawing.Bitmap up {
            get {
                object obj = ResourceManager.GetObject("up", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// The key is the identifier itself. C# accepts these letters as an identifier start, so no
        /// prefix is added, unlike the digit-named images.
        /// </summary>
        internal static System.Drawing.Bitmap 新增 {
            get {
                object obj = ResourceManager.GetObject("新增", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Read under the exact key "進階"; a .resx entry whose name differs by even one character
        /// returns null here.
        /// </summary>
        internal static System.Drawing.Bitmap 進階 {
            get {
                object obj = ResourceManager.GetObject("進階", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Like every bitmap getter in this class, it returns null rather than throwing when "離開"
        /// is absent from every culture on the fallback chain. It throws only if the stored entry
        /// is not a Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap 離開 {
            get {
                object obj = ResourceManager.GetObject("離開", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
