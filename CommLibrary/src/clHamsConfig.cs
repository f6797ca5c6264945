/*
 * Holds application-wide settings as public static fields, each starting at its declared value
 * until doLoadConfig replaces it with what XmlINI.GetKey returns for a named key, given a fallback
 * string as second argument. Yes/no settings become true only when the stored text is exactly "Y",
 * numeric ones go through Convert.ToInt32 and the Excel format through Enum.Parse. doSaveConfig
 * writes one key and then reloads everything, so readers of these fields see the new value right
 * after saving. Several flags here, such as bWriteConsleLog and bDebugWriteLog, steer logging in
 * clHamsDebug.
 */
using System;

namespace CommLibrary
{
    public static class clHamsConfig
    {
        /// <summary>
        /// The underlying values 0, 1 and 2 are fixed; Enum.Parse in doLoadConfig also accepts
        /// these numbers as text, e.g. "2" gives TAB.
        /// </summary>
        public enum EnumExcelDataFormat
        {
            EXCEL=0,
            XML=1,
            TAB=2
        }

        #region 系統環境變數
     
        //打卡鐘時間
        public static string TimeModuleType = string.Empty;
        //備份db路徑
        public static string ScheduleBacupPath = string.Empty;
        //非法刷卡時,自動上傳,0:不自動上傳,1:自動上傳
        public static string ScheduleUnKnow = string.Empty;
        //自行定義 sql
        public static string ScheduleSelfSQL = string.Empty;
        //是否開啟 Schedule 自行定義 
        public static string ScheduleSelfDefine = string.Empty;
        //換日掃瞄時間(只有ACE25才用的---晚上打卡)
        public static string ScheduleShiftDay = string.Empty;
        //最後 1 次手動匯出日期
        public static string ScheduleLastExportDate = string.Empty;
        //Debug Log
        public static bool bDebugLog = false;
        //Debug Console
        public static bool bDebugConsole = false;
    
        
        //HAMS 版號
        public static string HAMSVersion = string.Empty;
        //設備 [19]__該入還出
        public static string HAMSDevice19 = string.Empty;
        /// <summary>
        /// Replaced from keys of the same names; a non-numeric stored value makes Convert.ToInt32
        /// throw inside doLoadConfig.
        /// </summary>
        public static int HAMSComTimeout = 800;
        public static int HAMSTcpTimeout = 5000;
        public static int HAMSThreadJoinTimeout = 3000;

        //考勤檔 【匯出文字檔格式】
        public static string ScheduleExportFormat = "TEXT";
        public static string chActiveSyncTime = string.Empty;
        //匯出檔案名稱
        public static string ScheduleExportFile = "C:\\EXPORT.TXT";
        //匯出檔  class 0
        public static string ScheduleExportClass0 = "0";
        public static string ScheduleExportClass1 = "1";
        public static string ScheduleExportClass2 = "2";
        public static string ScheduleExportClass3 = "3";
        public static string ScheduleExportClass4 = "4";
        public static string ScheduleExportClass5 = "5";
        public static string ScheduleExportClass6 = "6";
        public static string ScheduleExportClassA = "A";
        public static string ScheduleExportClassB = "B";
        public static string ScheduleExportClassC = "C";
        public static string ScheduleExportClassD = "D";
        public static string ScheduleExportByDate = "N";
        public static string ScheduleExportByDateFmt = "yyyyMMdd";
        public static string ScheduleExportFileExt = ".TXT";
        public static string ScheduleExportFolder = "";
        //上傳時間只取第 1筆 or 最後筆
        public static string FisrtLastbyCard = "N";
        //Excel.Export  考情--SingleFile,CombineData
        public static string ExportCombineData = "N";
        //Excel.Export  是否匯出至法務END
        public static string ScheduleExportLegal = "Y";


        //show ToolStrip Text
        public static bool ShowToopStripText = true;

        //資料庫類型
        public static string DataBaseType = string.Empty;


        //開啟自動同步終端機時間
        public static bool bAutoSetHTA860TimeAtDownload = true;
        //電腦有指紋機
        public static bool bHaveFPReader = false;

        /// <summary>
        /// Starts as XML, which is also the fallback passed when the key is read in doLoadConfig.
        /// </summary>
        public static EnumExcelDataFormat ExcelDataFormat = EnumExcelDataFormat.XML;
        //匯出純文字TXT時,是否使用Unicode編碼

        public static Boolean bExportTXTAscii = false;

        /// <summary>
        /// Most b-prefixed flags are loaded from the key name without the b, while bVisitor reads
        /// VisitorSystem; bDebugWriteLog, bdlUsernameByOS, bHaveFPReader and bShowMode are never
        /// set by doLoadConfig.
        /// </summary>
        public static Boolean bSmtpNeedAuthorization = false;

        /// <summary>
        /// Decides whether clHamsDebug.doOutConsole also appends messages it prints to the hourly
        /// log file.
        /// </summary>
        public static Boolean bDebugWriteLog = false;

        public static Boolean bCheckSpecialChar = true;

        public static Boolean bCheckHexCard = true;

        public static Boolean bdlUsernameByOS = true;

        /// <summary>
        /// When set, Comm and CommTalk messages that doOutConsole does not print are still written
        /// to the log file with a timestamp.
        /// </summary>
        public static Boolean bWriteConsleLog = false;

        public static Boolean bVisitor = true;

        public static int bShowMode = 1;//1.打卡鐘,2.考勤系統


        #endregion

        public static void doLoadConfig()
        {
            #region 讀取設定檔
            // A fresh XmlINI is created on every load, and each GetKey call passes a key name and
            // a fallback string.
            XmlINI Ini = new XmlINI();

            TimeModuleType = Ini.GetKey("Time_ModuleType", "");
            ScheduleBacupPath = Ini.GetKey("ScheduleBacupPath", @"C:\"); ;
            ScheduleUnKnow = Ini.GetKey("ScheduleUnKnow", "N");
            ScheduleSelfSQL = Ini.GetKey("ScheduleSelfSQL", "");
            ScheduleSelfDefine = Ini.GetKey("ScheduleSelfDefine", "N");
            ScheduleShiftDay = Ini.GetKey("ScheduleShiftDay", "0");


            ScheduleLastExportDate = Ini.GetKey("ScheduleLastExportDate", "");
            // Only an exact, case-sensitive "Y" turns a flag on; "y", "1" or "Yes" all read as
            // false.
            bDebugLog = Ini.GetKey("DebugLog", "N") == "Y" ? true : false;
            bDebugConsole = Ini.GetKey("DebugConsole", "N") == "Y" ? true : false;

            HAMSVersion = Ini.GetKey("HAMSVersion", "230");
            HAMSDevice19 = Ini.GetKey("HAMSDevice19", "220");
            // Convert.ToInt32 throws FormatException on text like "abc", and nothing here catches
            // it, so the load stops and every later field keeps its previous value.
            HAMSComTimeout = Convert.ToInt32(Ini.GetKey("HAMSComTimeout", "800"));
            HAMSTcpTimeout = Convert.ToInt32(Ini.GetKey("HAMSTcpTimeout", "5000"));
            HAMSThreadJoinTimeout = Convert.ToInt32(Ini.GetKey("HAMSThreadJoinTimeout", "3000"));


            //匯出
            ScheduleExportFormat = Ini.GetKey("ScheduleExportFormat", "TEXT");
            ScheduleExportFile = Ini.GetKey("ScheduleExportFile", @"C:\EXPORT.TXT");
            ScheduleExportClass0 = Ini.GetKey("ScheduleExportClass0", "0");
            ScheduleExportClass1 = Ini.GetKey("ScheduleExportClass1", "1");
            ScheduleExportClass2 = Ini.GetKey("ScheduleExportClass2", "2");
            ScheduleExportClass3 = Ini.GetKey("ScheduleExportClass3", "3");
            ScheduleExportClass4 = Ini.GetKey("ScheduleExportClass4", "4");
            ScheduleExportClass5 = Ini.GetKey("ScheduleExportClass5", "5");
            ScheduleExportClass6 = Ini.GetKey("ScheduleExportClass6", "6");
            ScheduleExportClassA = Ini.GetKey("ScheduleExportClassA", "A");
            ScheduleExportClassB = Ini.GetKey("ScheduleExportClassB", "B");
            ScheduleExportClassC = Ini.GetKey("ScheduleExportClassC", "C");
            ScheduleExportClassD = Ini.GetKey("ScheduleExportClassD", "D");
            ScheduleExportByDate = Ini.GetKey("ScheduleExportByDate", "N");

            ScheduleExportByDateFmt = Ini.GetKey("ScheduleExportByDateFmt", "yyyyMMdd");
            ScheduleExportFileExt = Ini.GetKey("ScheduleExportFileExt", ".TXT");
            ScheduleExportFolder = Ini.GetKey("ScheduleExportFolder", "");
            FisrtLastbyCard = Ini.GetKey("FisrtLastbyCard", "N");
            ExportCombineData = Ini.GetKey("ExportCombineData", "N");
            ScheduleExportLegal = Ini.GetKey("ScheduleExportLegal", "Y");


            // chActiveSyncTime stays as text rather than becoming a bool, unlike the neighbouring
            // Y/N settings.
            chActiveSyncTime = Ini.GetKey("chActiveSyncTime", "Y");


            string str = Ini.GetKey("ShowToopStripText", "Y");
            if (str == "Y")
                ShowToopStripText = true;
            else
                ShowToopStripText = false;

            DataBaseType = Ini.GetKey("DataBaseType", "");


            bAutoSetHTA860TimeAtDownload = Ini.GetKey("AutoSetHTA860TimeAtDownload", "Y") == "Y";

            // Enum.Parse is case-sensitive here, so "xml" throws ArgumentException, which also
            // aborts the rest of the load.
            ExcelDataFormat = (EnumExcelDataFormat)Enum.Parse(typeof(EnumExcelDataFormat), Ini.GetKey("ExcelDataFormat", "XML"));

            bExportTXTAscii = (Ini.GetKey("ExportTXTAscii", "N")) == "Y";

            bSmtpNeedAuthorization = (Ini.GetKey("SmtpNeedAuthorization", "N")) == "Y";

            bCheckSpecialChar = (Ini.GetKey("CheckSpecialChar", "Y")) == "Y";

            bCheckHexCard = (Ini.GetKey("CheckHexCard", "Y")) == "Y";

            bWriteConsleLog = (Ini.GetKey("WriteConsleLog", "N")) == "Y";

            bVisitor = (Ini.GetKey("VisitorSystem", "Y")) == "Y";


            #endregion
        }

        public static void doSaveConfig(string configkey, string configvalue)
        {
            XmlINI Ini = new XmlINI();
            Ini.SaveKey(configkey, configvalue);

            // Reloading after SaveKey returns means a bad stored value for any key can make this
            // call throw after the write.
            doLoadConfig();
        }


    }
}
