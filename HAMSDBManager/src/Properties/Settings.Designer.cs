namespace HAMSDBManager.Properties
{
    /// <summary>
    /// 程式設定：本地資料庫 (ConnStr)、標準資料庫 (ConnStrStand)、Upgrade 複製來源 (CopyString)、
    /// 比對內容的資料表 (CompareTable)、產生程式碼最後一行的執行句 (ExecuteString)。
    /// frmDBLocation / frmSQLDBSetup 於執行中改寫；預設指向程式旁的 HAMS.mdb 與 HAMSStandard.mdb。
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=|DataDirectory|\\HAMS.mdb")]
        public string ConnStr
        {
            get
            {
                return ((string)(this["ConnStr"]));
            }
            set
            {
                this["ConnStr"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=|DataDirectory|\\HAMSStandard.mdb")]
        public string ConnStrStand
        {
            get
            {
                return ((string)(this["ConnStrStand"]));
            }
            set
            {
                this["ConnStrStand"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("[MS Access;DATABASE=|DataDirectory|\\HAMSStandard.mdb;]")]
        public string CopyString
        {
            get
            {
                return ((string)(this["CopyString"]));
            }
            set
            {
                this["CopyString"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("EventCode")]
        public string CompareTable
        {
            get
            {
                return ((string)(this["CompareTable"]));
            }
            set
            {
                this["CompareTable"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("int iResult = dbHelper.ExecuteNonQuery(dbHelper.Connstr, {0}, {1});")]
        public string ExecuteString
        {
            get
            {
                return ((string)(this["ExecuteString"]));
            }
            set
            {
                this["ExecuteString"] = value;
            }
        }
    }
}
