/*
 * Builds OLE DB connection strings for the Jet 4.0 provider pointing at .mdb files in the
 * application's base directory, plus plain file paths for the same databases. The password clause
 * is appended only when the password is non-empty. Setting DbPass rebuilds every connection
 * string, while the plain path fields keep their first values and carry no password. Strings with
 * {0} are templates for string.Format: HAMSFileString takes a whole file path, the others a suffix
 * placed before .mdb.
 */
using System;

namespace CommLibrary
{
    public static class clHAMSConnection
    {
        /// <summary>
        /// Static fields initialize in textual order, so HamsPath and dbPass must stay above the
        /// strings that read them; moved below, HamsPath would concatenate as empty and
        /// dbPass.Length would throw during type initialization.
        /// </summary>
        public static string HamsPath = AppDomain.CurrentDomain.BaseDirectory.ToString();
        private static string dbPass = "YOUR_DB_PASSWORD";       
        public static string HAMSexe = HamsPath + "\\HAMS.exe"; 
        public static string HAMSString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + HamsPath + "\\HAMS.mdb" + (dbPass.Length > 0 ? ";Jet OLEDB:Database Password=" + dbPass : "");
        public static string HAMSMainYearString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + HamsPath + "\\HAMS_.mdb" + (dbPass.Length > 0 ? ";Jet OLEDB:Database Password=" + dbPass : "");
        public static string HAMSYearString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + HamsPath + "\\HAMS_{0}.mdb" + (dbPass.Length > 0 ? ";Jet OLEDB:Database Password=" + dbPass : "");
        public static string HAMSEXPORTString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source= " + HamsPath + "\\HAMS_EXPORT.mdb" + (dbPass.Length > 0 ? ";Jet OLEDB:Database Password=" + dbPass : "");
        public static string HAMSFileString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source= {0}" + (dbPass.Length > 0 ? ";Jet OLEDB:Database Password=" + dbPass : "");
        public static string HAMSTempExportString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source= " + HamsPath + "\\HAMS_EXPORT{0}.mdb" + (dbPass.Length > 0 ? ";Jet OLEDB:Database Password=" + dbPass : "");
        public static string FileHamsMDB = HamsPath + "HAMS.mdb";
        public static string HamsUSBPath = HamsPath + "USB";
        public static string FileHamsExportMDB = HamsPath + "HAMS_EXPORT{0}.mdb";
        public static string FileHamsYearMDB = HamsPath + "HAMS_{0}.mdb";

        public static string DbPass
        {
            get
            {
                return dbPass;
            }
            set
            {
                // Assigning null makes the Length checks below throw; an empty string drops the
                // password clause from every rebuilt string.
                dbPass = value;

                HAMSString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source= " + HamsPath + "HAMS.mdb" + (dbPass.Length > 0 ? ";Jet OLEDB:Database Password=" + dbPass : "");
                HAMSMainYearString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source= " + HamsPath + "HAMS_.mdb" + (dbPass.Length > 0 ? ";Jet OLEDB:Database Password=" + dbPass : "");
                HAMSYearString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source= " + HamsPath + "HAMS_{0}.mdb" + (dbPass.Length > 0 ? ";Jet OLEDB:Database Password=" + dbPass : "");
                HAMSEXPORTString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source= " + HamsPath + "HAMS_EXPORT.mdb" + (dbPass.Length > 0 ? ";Jet OLEDB:Database Password=" + dbPass : "");
                HAMSFileString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source= {0}" + (dbPass.Length > 0 ? ";Jet OLEDB:Database Password=" + dbPass : "");
                HAMSTempExportString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source= " + HamsPath + "HAMS_EXPORT{0}.mdb" + (dbPass.Length > 0 ? ";Jet OLEDB:Database Password=" + dbPass : "");


                HAMSYearString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + HamsPath + "HAMS_{0}.mdb" + (dbPass.Length > 0 ? ";Jet OLEDB:Database Password=" + dbPass : "");
            }
        }
    }

  
}
