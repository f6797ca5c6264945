namespace MultiLanguage.Properties
{
    /// <summary>
    /// 工具列圖示. Resources.resx 各項指向空白佔位圖 (Resources/blank.png).
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("MultiLanguage.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap _46
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_46"))); }
        }

        internal static global::System.Drawing.Bitmap _87
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_87"))); }
        }
    }
}
