/*
 * Appends one-line records of user operations to a per-day text file in a SystemLog folder beside
 * the executable, and reads a day's file back as a list of lines. Both methods build the same
 * path, so doGetSysLog expects sDate in the writer's yyyyMMdd form. File errors are swallowed
 * rather than reported.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections;

namespace VelviLin
{
    public static class clSysLog
    {
        public static void doSaveSysLog(string sLogType, 
                                        string susername, 
                                        string sopfunction, 
                                        string sopstatus, 
                                        string sopclassify)
        {
            // Creating the folder happens outside the try, so a failure here reaches the caller.
            string sLogPath = Application.StartupPath + "\\SystemLog";
            if (!Directory.Exists(sLogPath))
                Directory.CreateDirectory(sLogPath); 

            string sFile = sLogPath + "\\" +
                           System.DateTime.Now.ToString("yyyyMMdd") +
                           ".log";

            try
            {
                // Append creates the file when absent; FileShare.Read lets doGetSysLog read it
                // during a write.
                using (FileStream fs = new FileStream(sFile, FileMode.Append, FileAccess.Write, FileShare.Read))
                {
                    using (StreamWriter sw = new StreamWriter(fs))
                    {
                        string sDateTime = System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
                        // Each record is six bracketed, comma-separated fields, starting with the
                        // write time.
                        sw.WriteLine(string.Format("[{0}],[{1}],[{2}],[{3}],[{4}],[{5}]", 
                                                   sDateTime, 
                                                   sLogType, 
                                                   susername, 
                                                   sopfunction, 
                                                   sopstatus, 
                                                   sopclassify));
                    }
                }
            }
            catch (Exception) { }
        }

        public static ArrayList doGetSysLog(string sDate) 
        {
            ArrayList alLogList = new ArrayList();
            string sLogPath = Application.StartupPath + "\\SystemLog";
            // A missing file throws inside the try, so the caller receives an empty list.
            string sFile = sLogPath + "\\" + sDate + ".log";
            try
            {
                using (TextReader tr = File.OpenText(sFile))
                {
                    string sLine = tr.ReadLine();
                    // ReadLine returns null at end of file, which ends the loop.
                    while (sLine != null)
                    {
                        alLogList.Add(sLine);
                        sLine = tr.ReadLine();
                    }
                }
            }
            catch (Exception) { }

            return alLogList;
        }
    }
}
