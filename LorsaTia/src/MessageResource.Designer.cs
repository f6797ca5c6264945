namespace LorsaTia {
    /// <summary>
    ///   一個強類型的資源類別，用於查詢當地語系化的字串等等。
    /// </summary>
    // 這個類別是自動發出的，已經利用 StronglyTypedResourceBuilder
    // (Visual Studio 商務 .NET 工具組) 的類別。
    // 若要加入或移除成員，請編輯 .ResX 檔，然後再執行 ResGen
    // (使用 /str 選項)，或是重建 VS 專案。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class MessageResource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal MessageResource() {
        }
        
        /// <summary>
        ///   傳回這個類別使用的快取的 ResourceManager 執行個體。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LorsaTia.MessageResource", typeof(MessageResource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   覆寫這個類別的目前執行緒的 CurrentUICulture 屬性，
        ///   對所有資源診斷的查閱使用此強類型的資源類別。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string STR_Rac2000Download_001 {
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
        
        internal static string STR_Rac2000Download_025 {
            get {
                return ResourceManager.GetString("STR_Rac2000Download_025", resourceCulture);
            }
        }
        
        internal static string STR_ucRAC2000DownLoad_001 {
            get {
                return ResourceManager.GetString("STR_ucRAC2000DownLoad_001", resourceCulture);
            }
        }
        
        internal static string STR_ucRAC2000DownLoad_002 {
            get {
                return ResourceManager.GetString("STR_ucRAC2000DownLoad_002", resourceCulture);
            }
        }
        
        internal static string STR_ucRAC2000DownLoad_003 {
            get {
                return ResourceManager.GetString("STR_ucRAC2000DownLoad_003", resourceCulture);
            }
        }
        
        internal static string STR_ucRAC2000DownLoad_004 {
            get {
                return ResourceManager.GetString("STR_ucRAC2000DownLoad_004", resourceCulture);
            }
        }
        
        internal static string STR_ucRAC2000DownLoad_005 {
            get {
                return ResourceManager.GetString("STR_ucRAC2000DownLoad_005", resourceCulture);
            }
        }
        
        internal static string STR_ucRAC2000DownLoad_006 {
            get {
                return ResourceManager.GetString("STR_ucRAC2000DownLoad_006", resourceCulture);
            }
        }
        
        internal static string STR_ucRAC2000DownLoad_007 {
            get {
                return ResourceManager.GetString("STR_ucRAC2000DownLoad_007", resourceCulture);
            }
        }
    }
}
