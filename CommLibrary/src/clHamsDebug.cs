/*
 * Gates diagnostic output by category. Each public pDebug field holds the DebugTag that switches
 * its category on; doOutConsole prints a message only when the field for the message's tag equals
 * that tag, and can copy it into an hourly log file through AppendTxtLog, whose writes a lock
 * serializes. doCheck turns configuration text into a DebugTag, and the generic helpers list an
 * enum's values or names.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CommLibrary
{
    public static class clHamsDebug
    {
        // 檢查 DebugTag 值是否正確.
        public static DebugTag doCheck(string sTag)
        {
            DebugTag db = DebugTag.None;
            try
            {
                // Enum.Parse is case-sensitive and accepts numeric text too; text matching no tag,
                // empty or null input falls back to None through the empty catch.
                db = (DebugTag)Enum.Parse(typeof(DebugTag), sTag);
            }
            catch (Exception)
            {
            }
            return db;
        }

        /// <summary>
        /// Shared by every AppendTxtLog call so that writes from several threads in this process
        /// don't interleave.
        /// </summary>
        private static Object objlock = new Object();
        //Comm
        public static DebugTag pDebugComm = DebugTag.None;
        //Monitor
        public static DebugTag pDebugMonitor = DebugTag.None;
        //Device
        public static DebugTag pDebugDevice = DebugTag.None;
        //Basic
        public static DebugTag pDebugBasic = DebugTag.None;
        //Comm 指令交握
        public static DebugTag pDebugCommTalk = DebugTag.None;
        //Polling
        public static DebugTag pDebugPolling = DebugTag.None;
        //Attend
        public static DebugTag pDebugAttend = DebugTag.None;
        //Access DB
        public static DebugTag pDebugAccessDB = DebugTag.None;
        //Auto Upload
        public static DebugTag pDebugAuth = DebugTag.None;


        // The SDK's communication messages.
        public static void doOutConsole(string sConsole)
        {
            // Messages without a tag count as Comm, so they print only when pDebugComm holds Comm.
            doOutConsole(sConsole, DebugTag.Comm);
        }

        public static void doOutConsole(string sConsole, DebugTag mydtag)
        {
            bool bout = false;

            switch (mydtag)
            {
                case DebugTag.Attend: if (pDebugAttend == mydtag) bout = true; break;
                case DebugTag.Basic: if (pDebugBasic == mydtag) bout = true; break;
                case DebugTag.Comm: if (pDebugComm == mydtag) bout = true; break;
                case DebugTag.CommTalk: if (pDebugCommTalk == mydtag) bout = true; break;
                case DebugTag.Device: if (pDebugDevice == mydtag) bout = true; break;
                // A Monitor message also prints when pDebugPolling holds Monitor; any tag without
                // a case here, such as None, never prints.
                case DebugTag.Monitor: if (pDebugMonitor == mydtag || pDebugPolling == mydtag) bout = true; break;
                case DebugTag.Polling: if (pDebugPolling == mydtag) bout = true; break;
                case DebugTag.Auth: if (pDebugAuth == mydtag) bout = true; break;
                case DebugTag.AccessDB: if (pDebugAccessDB == mydtag) bout = true; break;
            }

            if (bout)
            {
                Console.WriteLine(sConsole);
                if (clHamsConfig.bDebugWriteLog)
                {
                    AppendTxtLog(sConsole);
                }
            }
            else
            {
                // Messages that weren't printed still go to the log for Comm and CommTalk when
                // clHamsConfig.bWriteConsleLog is set; AppendTxtLog adds its own date as well, so
                // such lines carry two timestamps.
                if (clHamsConfig.bWriteConsleLog && (mydtag == DebugTag.Comm || mydtag == DebugTag.CommTalk))
                {
                    AppendTxtLog(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")+sConsole);
                }
            }
        }
    
        public static void doActive(string sActive)
        {

        }

        public static IEnumerable<T> GetValues<T>()
        {
            // T must be an enum type, otherwise Enum.GetValues throws ArgumentException.
            return Enum.GetValues(typeof(T)).Cast<T>();
        }

        public static List<string> GetNames<T>()
        {
            List<string> lstRetPt = new List<string>();

            // Enum.GetNames returns the names ordered by their underlying values.
            foreach (string str in Enum.GetNames(typeof(T)))
            {
                lstRetPt.Add(str);
            }

            return lstRetPt;
        }

        private static void AppendTxtLog(string Logs)
        {
            lock (objlock)
            {
                string sPath = System.Windows.Forms.Application.StartupPath + "\\DebugLogs";
                if (!System.IO.Directory.Exists(@sPath))
                    System.IO.Directory.CreateDirectory(@sPath);
                // Each clock hour gets its own file under StartupPath\DebugLogs; FileMode.Append
                // creates it if missing, and FileShare.Read lets others read it while it is open.
                string sFile = sPath + "\\" + DateTime.Now.ToString("yyyyMMddHH") + ".log";
                System.IO.FileStream fs = new System.IO.FileStream(sFile, System.IO.FileMode.Append, System.IO.FileAccess.Write, System.IO.FileShare.Read);
                System.IO.StreamWriter sw = new System.IO.StreamWriter(fs);
                try
                {
                    string sMonth,sDay;
                    // Prefixing 0 and keeping the last two characters pads to two digits: month 7
                    // gives "07" and stays "07", month 12 gives "012" and becomes "12".
                    sMonth="0"+DateTime.Now.Month.ToString();
                    sMonth=sMonth.Substring(sMonth.Length-2,2);
                    sDay =  "0"+DateTime.Now.Day.ToString();
                    sDay=sDay.Substring(sDay.Length-2,2);
                    string strDateTime= DateTime.Now.Year.ToString() + "/" + sMonth  + "/" + sDay + DateTime.Now.ToString(" HH:mm:ss");
                    // Each line is the padded date and time, a comma, then the message.
                    sw.WriteLine(string.Format("{0},{1}",strDateTime,Logs));
                }finally
                {
                    sw.Close();
                    fs.Close();
                }
            }
        }

      
    }
}
