/*
 * Static fields hold settings for the whole process: where dumps go, inclusive date windows for
 * BIN and HAMS exports, the HAMS merge switch and target, and the web device type that
 * Dump85.DecodeSwip reads.
 */
using System;

namespace DumpTool
{
    public static class clSystemInfo
    {
        static public string sDumpApp = "";
        static public string sOutputFile = "";
        static public string sOutputPath = "";

        /// <summary>
        /// The MinValue and MaxValue defaults leave both windows open, so every record passes until
        /// a bound is set.
        /// </summary>
        static public DateTime dtBINExportFilterStart = DateTime.MinValue;
        static public DateTime dtBINExportFilterEnd = DateTime.MaxValue;
        static public DateTime dtHAMSExportFilterStart = DateTime.MinValue;
        static public DateTime dtHAMSExportFilterEnd = DateTime.MaxValue;
        static public bool bMergeHAMS = false;
        static public string sDeviceID = "";
        static public string sHAMSFolder = "";

        static public string sGarbetixWebDeviceType = "";
    }
}
