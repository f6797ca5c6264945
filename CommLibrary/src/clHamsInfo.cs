/*
 * Holds process-wide session state, mainly the language code and the language DataSets loaded from
 * files under the Language folder of the base directory, in a subfolder named by pLanguage. Both
 * loaders do nothing when the file is missing, keeping whatever DataSet was there, and swallow
 * read errors.
 */
using System;
using System.Data;
using System.IO;


namespace CommLibrary
{
    public class clHamsInfo
    {        
        public static string psobjectId = string.Empty;
        public static string pLanguage = string.Empty;
        public static DataSet dsPublicLang = null;
        public static DataSet dsLocalLang = null;
        public static string strAdmin = "";
        public static string strOPRole = "";
        public static bool bIsMulti = false;
        public static string strAuto = "";
        // TimeGroup.ModuleType of the HAC-990 web API terminals' time groups.
        public static string sTimeModuleAPI = "API";
        public static byte[] cAgentCode = new byte[3];
        
        
   
        public static void doLoadpublang()
        {
            // pLanguage must be set before this call, since it picks the folder the file is read
            // from.
            string strCurrPath_Global = string.Format(@"{0}\Language\{1}\HDPublicLang.xml", AppDomain.CurrentDomain.BaseDirectory.ToString(), pLanguage);
            if (File.Exists(strCurrPath_Global))
            {
                try
                {
                    dsPublicLang = new DataSet();
                    DataTable dtTblGlobal = new DataTable("publang");
                    dtTblGlobal.Columns.Add("lang", typeof(string));
                    dtTblGlobal.Columns.Add("pLangKey", typeof(string));
                    // The table is defined before reading because IgnoreSchema keeps only data
                    // that fits the existing schema: elements named publang with lang and pLangKey
                    // columns; anything else in the file is discarded.
                    dsPublicLang.Tables.Add(dtTblGlobal);
                    dsPublicLang.ReadXml(strCurrPath_Global, XmlReadMode.IgnoreSchema);
                }
                catch
                { }
            }
        }

        public static void doLoadunitlang(string sunitkey)
        {
            string strCurrPath = string.Format(@"{0}\Language\{1}\HDLanguage.hdres", AppDomain.CurrentDomain.BaseDirectory.ToString(), pLanguage);
            if (File.Exists(strCurrPath))
            {
                // Create new DataSet and read into XmlFile 
                try
                {
                    dsLocalLang = new DataSet();
                    // InferSchema builds tables and columns from the XML itself. The new DataSet
                    // is assigned before reading, so a failed read leaves it empty or partly
                    // filled rather than restoring the previous one.
                    dsLocalLang.ReadXml(strCurrPath, XmlReadMode.InferSchema);
                }
                catch
                { }
            }
        }             

    }
}
