/*
 * Starts the Windows Forms application by choosing the active language code, loading shared
 * language and configuration data, and opening a form. The language is stored on clHamsInfo before
 * its language and config loads run, and the language XML loaded by HDLanguageResource is then
 * handed to CommMsg.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace MultiLanguage
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            CommLibrary.clHamsInfo.pLanguage = GetCurrentLanguage();
            CommLibrary.clHamsInfo.doLoadpublang();
            CommLibrary.clHamsConfig.doLoadConfig();
            HDLanguageResource.doLoadLangXml();
            CommLibrary.CommMsg.xmlhamslang= HDLanguageResource._xmllang;
            // Two or more arguments open OptionSet; otherwise HDMS203302 gets the single argument,
            // or an empty string when there is none.
            if (args.Length > 1)
                Application.Run(new OptionSet(true));
            else
                Application.Run(new HDMS203302(args.Length == 0 ? string.Empty : args[0]));
        }
        #region 语言
        /// <summary>
        /// 获取当前PDA使用语言
        /// </summary>
        /// <returns>Xml中表述的语言</returns>
        private static string GetCurrentLanguage()
        {
            string value = string.Empty;

            // Reads ActiveLanguage from Language\LanguageSet.xml under the application folder; a
            // missing file falls through to the UI culture.
            string languageFile = string.Format(@"{0}\Language\LanguageSet.xml", AppDomain.CurrentDomain.BaseDirectory.ToString());
            if (File.Exists(languageFile))
            {
                XmlDocument doc = new XmlDocument();
                XmlElement node = null;

                doc.Load(languageFile);
                node = doc.SelectSingleNode("HUN-LANGUAGESET") as XmlElement;

                // A file without the HUN-LANGUAGESET root returns an empty string at once,
                // skipping both the culture fallback and the mapping below.
                if (node == null) return string.Empty;

                XmlElement userNode = doc.SelectSingleNode(string.Format("HUN-LANGUAGESET/ActiveLanguage")) as XmlElement;

                if (userNode != null)
                {
                    value = userNode.InnerText;
                }
            }
            // A missing file or an absent or empty ActiveLanguage element falls back to the UI
            // culture name, e.g. zh-TW.
            if (value == string.Empty)
                value = CultureInfo.CurrentUICulture.Name;
            // ToUpper makes matching case-insensitive: zh-TW becomes ZH-CHT and zh-CN becomes
            // ZH-CHS, while es-ES becomes EN because only bare ES and SV match.
            switch (value.ToUpper())
            {
                case "ZH-CHS":
                case "ZH-CN":
                    value = "ZH-CHS";
                    break;
                case "ZH-CHT":
                case "ZH-TW":
                case "ZH-SG":
                case "ZH-MO":
                case "ZH-HK":
                case "ZH-HANT":
                    value = "ZH-CHT";
                    break;
                case "ES":
                    value = "ES";
                    break;
                case "SV":
                    value = "SV";
                    break;
                default:
                    value = "EN";
                    break;
            }

            return value;
        }
    }
    #endregion
}
