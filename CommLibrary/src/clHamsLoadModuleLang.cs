/*
 * Manages a shared dictionary of language strings per module; both doLoadLangByModule overloads
 * empty it first.
 */
using System.Collections.Generic;

namespace  CommLibrary    
{
    public static class clHamsLoadModuleLang
    {
        public static Dictionary<string, string> dicLang = new Dictionary<string, string>();
        public static void doLoadLangByModule(string _appName, string sModule)
        {
            // SelectSingleNode returns null when no node matches, so a missing application node
            // makes the chained call below throw NullReferenceException with dicLang already
            // cleared.
            dicLang.Clear();
            //檢索XML文檔中特定的節點.
            System.Xml.XmlNode xmlnode = CommMsg.xmlhamslang.SelectSingleNode(_appName).SelectSingleNode(sModule);
        }

        public static void doLoadLangByModule(string _appName, string className, string resType, string resID)
        {
            dicLang.Clear();
        }

        public static void doAppendLangByModule(string _appName, string sModule)
        {
        }

        public static void doAppendLangByModule(string _appName, string className, string resType, string resID)
        {
        }
    }
}
