namespace LanmeLor {
    /// <summary>
    ///   一個用於查詢當地語系化字串等的類別，等等。
    /// </summary>
    // 這個類別是自動以 StronglyTypedResourceBuilder
    // 類別透過像是 ResGen 或 Visual Studio 這類工具自動產生。
    // 若要加入或移除成員，請編輯您的 .ResX 檔，然後重新執行 ResGen
    // (以 /str 作為命令選項)，或重建您的 VS 專案。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ucComboAuthold {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ucComboAuthold() {
        }
        
        /// <summary>
        ///   傳回這個類別使用的快取的 ResourceManager 執行個體。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LanmeLor.ucComboAuthold", typeof(ucComboAuthold).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   覆寫目前執行緒的 CurrentUICulture 屬性，對
        ///   所有使用這個強諒型資源類別的資源查閱執行
        ///   覆寫。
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
        
        internal static bool ck_emp_cname_UserAddedColumn {
            get {
                object obj = ResourceManager.GetObject("ck_emp_cname.UserAddedColumn", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        internal static bool ck_emp_id_UserAddedColumn {
            get {
                object obj = ResourceManager.GetObject("ck_emp_id.UserAddedColumn", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        internal static bool ck_emp_no_UserAddedColumn {
            get {
                object obj = ResourceManager.GetObject("ck_emp_no.UserAddedColumn", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        internal static bool Column1_UserAddedColumn {
            get {
                object obj = ResourceManager.GetObject("Column1.UserAddedColumn", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        internal static bool Column2_UserAddedColumn {
            get {
                object obj = ResourceManager.GetObject("Column2.UserAddedColumn", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        internal static bool Column3_UserAddedColumn {
            get {
                object obj = ResourceManager.GetObject("Column3.UserAddedColumn", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        internal static bool Column4_UserAddedColumn {
            get {
                object obj = ResourceManager.GetObject("Column4.UserAddedColumn", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        internal static bool Column5_UserAddedColumn {
            get {
                object obj = ResourceManager.GetObject("Column5.UserAddedColumn", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        internal static bool Column6_UserAddedColumn {
            get {
                object obj = ResourceManager.GetObject("Column6.UserAddedColumn", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        internal static bool Column7_UserAddedColumn {
            get {
                object obj = ResourceManager.GetObject("Column7.UserAddedColumn", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        internal static System.Drawing.Point contextMenuStrip1_TrayLocation {
            get {
                object obj = ResourceManager.GetObject("contextMenuStrip1.TrayLocation", resourceCulture);
                return ((System.Drawing.Point)(obj));
            }
        }
        
        internal static bool DeployDevice_IdTZ_UserAddedColumn {
            get {
                object obj = ResourceManager.GetObject("DeployDevice_IdTZ.UserAddedColumn", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        internal static bool DoorCheck_UserAddedColumn {
            get {
                object obj = ResourceManager.GetObject("DoorCheck.UserAddedColumn", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        internal static bool DoorID_UserAddedColumn {
            get {
                object obj = ResourceManager.GetObject("DoorID.UserAddedColumn", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        internal static bool doorName_UserAddedColumn {
            get {
                object obj = ResourceManager.GetObject("doorName.UserAddedColumn", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        internal static bool DoorNameTZ_UserAddedColumn {
            get {
                object obj = ResourceManager.GetObject("DoorNameTZ.UserAddedColumn", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        internal static bool DoorSerial_UserAddedColumn {
            get {
                object obj = ResourceManager.GetObject("DoorSerial.UserAddedColumn", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        internal static bool DoorSerialTZ_UserAddedColumn {
            get {
                object obj = ResourceManager.GetObject("DoorSerialTZ.UserAddedColumn", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        internal static bool emp_id_UserAddedColumn {
            get {
                object obj = ResourceManager.GetObject("emp_id.UserAddedColumn", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        internal static bool emp_name_UserAddedColumn {
            get {
                object obj = ResourceManager.GetObject("emp_name.UserAddedColumn", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        internal static bool emp_pkeyname_UserAddedColumn {
            get {
                object obj = ResourceManager.GetObject("emp_pkeyname.UserAddedColumn", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        internal static bool empcheck_UserAddedColumn {
            get {
                object obj = ResourceManager.GetObject("empcheck.UserAddedColumn", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        internal static bool M_DeployDevice_Id_UserAddedColumn {
            get {
                object obj = ResourceManager.GetObject("M_DeployDevice_Id.UserAddedColumn", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        internal static bool M_doorname_UserAddedColumn {
            get {
                object obj = ResourceManager.GetObject("M_doorname.UserAddedColumn", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        internal static bool M_DoorSerial_UserAddedColumn {
            get {
                object obj = ResourceManager.GetObject("M_DoorSerial.UserAddedColumn", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        internal static bool M_Emp_CName_UserAddedColumn {
            get {
                object obj = ResourceManager.GetObject("M_Emp_CName.UserAddedColumn", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        internal static bool M_Emp_Id_UserAddedColumn {
            get {
                object obj = ResourceManager.GetObject("M_Emp_Id.UserAddedColumn", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        internal static bool M_PkeyAGUD_UserAddedColumn {
            get {
                object obj = ResourceManager.GetObject("M_PkeyAGUD.UserAddedColumn", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        internal static bool M_PKeyNameAGUD_UserAddedColumn {
            get {
                object obj = ResourceManager.GetObject("M_PKeyNameAGUD.UserAddedColumn", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        internal static bool M_TimeSecGP_Id_UserAddedColumn {
            get {
                object obj = ResourceManager.GetObject("M_TimeSecGP_Id.UserAddedColumn", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        internal static bool M_TimeSecGpName_UserAddedColumn {
            get {
                object obj = ResourceManager.GetObject("M_TimeSecGpName.UserAddedColumn", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        internal static bool pkdoor_UserAddedColumn {
            get {
                object obj = ResourceManager.GetObject("pkdoor.UserAddedColumn", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        internal static bool PKey_UserAddedColumn {
            get {
                object obj = ResourceManager.GetObject("PKey.UserAddedColumn", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        internal static bool PkeyAGUDTZ_UserAddedColumn {
            get {
                object obj = ResourceManager.GetObject("PkeyAGUDTZ.UserAddedColumn", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        internal static bool PKeyName_UserAddedColumn {
            get {
                object obj = ResourceManager.GetObject("PKeyName.UserAddedColumn", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        internal static bool PKeyNameAGUDTZ_UserAddedColumn {
            get {
                object obj = ResourceManager.GetObject("PKeyNameAGUDTZ.UserAddedColumn", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        internal static bool TimeSecGP_Id_UserAddedColumn {
            get {
                object obj = ResourceManager.GetObject("TimeSecGP_Id.UserAddedColumn", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        internal static bool TimeSecGP_IdTZ_UserAddedColumn {
            get {
                object obj = ResourceManager.GetObject("TimeSecGP_IdTZ.UserAddedColumn", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        internal static bool TimeSecGpName_UserAddedColumn {
            get {
                object obj = ResourceManager.GetObject("TimeSecGpName.UserAddedColumn", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        internal static bool TimeSecGpNameTZ_UserAddedColumn {
            get {
                object obj = ResourceManager.GetObject("TimeSecGpNameTZ.UserAddedColumn", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        internal static System.Drawing.Point toolStrip1_TrayLocation {
            get {
                object obj = ResourceManager.GetObject("toolStrip1.TrayLocation", resourceCulture);
                return ((System.Drawing.Point)(obj));
            }
        }
        
        internal static System.Drawing.Point toolStrip2_TrayLocation {
            get {
                object obj = ResourceManager.GetObject("toolStrip2.TrayLocation", resourceCulture);
                return ((System.Drawing.Point)(obj));
            }
        }
        
        internal static System.Drawing.Point toolStrip3_TrayLocation {
            get {
                object obj = ResourceManager.GetObject("toolStrip3.TrayLocation", resourceCulture);
                return ((System.Drawing.Point)(obj));
            }
        }
        
        internal static System.Drawing.Point toolStrip4_TrayLocation {
            get {
                object obj = ResourceManager.GetObject("toolStrip4.TrayLocation", resourceCulture);
                return ((System.Drawing.Point)(obj));
            }
        }
        
        internal static System.Drawing.Point toolStrip5_TrayLocation {
            get {
                object obj = ResourceManager.GetObject("toolStrip5.TrayLocation", resourceCulture);
                return ((System.Drawing.Point)(obj));
            }
        }
        
        internal static System.Drawing.Point toolStrip6_TrayLocation {
            get {
                object obj = ResourceManager.GetObject("toolStrip6.TrayLocation", resourceCulture);
                return ((System.Drawing.Point)(obj));
            }
        }
        
        internal static System.Drawing.Point toolStrip7_TrayLocation {
            get {
                object obj = ResourceManager.GetObject("toolStrip7.TrayLocation", resourceCulture);
                return ((System.Drawing.Point)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (圖示) 的 System.Drawing.Bitmap 類型當地語系化資源。
        /// </summary>
        internal static System.Drawing.Bitmap toolStripButton10_Image {
            get {
                object obj = ResourceManager.GetObject("toolStripButton10.Image", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (圖示) 的 System.Drawing.Bitmap 類型當地語系化資源。
        /// </summary>
        internal static System.Drawing.Bitmap toolStripButton11_Image {
            get {
                object obj = ResourceManager.GetObject("toolStripButton11.Image", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (圖示) 的 System.Drawing.Bitmap 類型當地語系化資源。
        /// </summary>
        internal static System.Drawing.Bitmap toolStripButton12_Image {
            get {
                object obj = ResourceManager.GetObject("toolStripButton12.Image", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (圖示) 的 System.Drawing.Bitmap 類型當地語系化資源。
        /// </summary>
        internal static System.Drawing.Bitmap toolStripButton13_Image {
            get {
                object obj = ResourceManager.GetObject("toolStripButton13.Image", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (圖示) 的 System.Drawing.Bitmap 類型當地語系化資源。
        /// </summary>
        internal static System.Drawing.Bitmap toolStripButton14_Image {
            get {
                object obj = ResourceManager.GetObject("toolStripButton14.Image", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (圖示) 的 System.Drawing.Bitmap 類型當地語系化資源。
        /// </summary>
        internal static System.Drawing.Bitmap toolStripButton15_Image {
            get {
                object obj = ResourceManager.GetObject("toolStripButton15.Image", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (圖示) 的 System.Drawing.Bitmap 類型當地語系化資源。
        /// </summary>
        internal static System.Drawing.Bitmap toolStripButton16_Image {
            get {
                object obj = ResourceManager.GetObject("toolStripButton16.Image", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (圖示) 的 System.Drawing.Bitmap 類型當地語系化資源。
        /// </summary>
        internal static System.Drawing.Bitmap toolStripButton3_Image {
            get {
                object obj = ResourceManager.GetObject("toolStripButton3.Image", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (圖示) 的 System.Drawing.Bitmap 類型當地語系化資源。
        /// </summary>
        internal static System.Drawing.Bitmap toolStripButton4_Image {
            get {
                object obj = ResourceManager.GetObject("toolStripButton4.Image", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (圖示) 的 System.Drawing.Bitmap 類型當地語系化資源。
        /// </summary>
        internal static System.Drawing.Bitmap toolStripButton5_Image {
            get {
                object obj = ResourceManager.GetObject("toolStripButton5.Image", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (圖示) 的 System.Drawing.Bitmap 類型當地語系化資源。
        /// </summary>
        internal static System.Drawing.Bitmap toolStripButton6_Image {
            get {
                object obj = ResourceManager.GetObject("toolStripButton6.Image", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (圖示) 的 System.Drawing.Bitmap 類型當地語系化資源。
        /// </summary>
        internal static System.Drawing.Bitmap toolStripButton7_Image {
            get {
                object obj = ResourceManager.GetObject("toolStripButton7.Image", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (圖示) 的 System.Drawing.Bitmap 類型當地語系化資源。
        /// </summary>
        internal static System.Drawing.Bitmap toolStripButton8_Image {
            get {
                object obj = ResourceManager.GetObject("toolStripButton8.Image", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (圖示) 的 System.Drawing.Bitmap 類型當地語系化資源。
        /// </summary>
        internal static System.Drawing.Bitmap tsb_Search_Image {
            get {
                object obj = ResourceManager.GetObject("tsb_Search.Image", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (圖示) 的 System.Drawing.Bitmap 類型當地語系化資源。
        /// </summary>
        internal static System.Drawing.Bitmap tsbtn_GroupAdd_Image {
            get {
                object obj = ResourceManager.GetObject("tsbtn_GroupAdd.Image", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (圖示) 的 System.Drawing.Bitmap 類型當地語系化資源。
        /// </summary>
        internal static System.Drawing.Bitmap tsbtn_GroupDel_Image {
            get {
                object obj = ResourceManager.GetObject("tsbtn_GroupDel.Image", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (圖示) 的 System.Drawing.Bitmap 類型當地語系化資源。
        /// </summary>
        internal static System.Drawing.Bitmap tsbtn_GroupMdy_Image {
            get {
                object obj = ResourceManager.GetObject("tsbtn_GroupMdy.Image", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static bool userpkey_UserAddedColumn {
            get {
                object obj = ResourceManager.GetObject("userpkey.UserAddedColumn", resourceCulture);
                return ((bool)(obj));
            }
        }
    }
}
