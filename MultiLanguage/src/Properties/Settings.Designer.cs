namespace MultiLanguage.Properties
{
    /// <summary>
    /// 使用者設定: 資源表格字型 (ResourceFont), 進階模式是否顯示結構樹 (ShowTree, "1"/"0").
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("新細明體, 9.75pt")]
        public global::System.Drawing.Font ResourceFont
        {
            get { return ((global::System.Drawing.Font)(this["ResourceFont"])); }
            set { this["ResourceFont"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public string ShowTree
        {
            get { return ((string)(this["ShowTree"])); }
            set { this["ShowTree"] = value; }
        }
    }
}
