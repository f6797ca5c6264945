/*
 * Picks and builds the data source from keys read through XmlINI. When the machine name contains a
 * fixed marker, it first tries a custom OLE DB connection string; otherwise it falls back to the
 * DataBaseType key.
 */
using System;


namespace TorleRel
{
    public static  class FactoryDataBase
    {
        public static IBusinessObjectII GetDatabase()
        {         
            string connstr = null;
            CommLibrary.XmlINI ini = new CommLibrary.XmlINI();

            if (Environment.MachineName.Contains("KANGAROO"))
            {
                string connstrAccess = ini.GetKey("ConnStrCust", "");
                // An empty ConnStrCust, or a path that does not exist, falls through to the
                // DataBaseType choice below.
                if (connstrAccess != "")
                {
                    // Takes the third '='-separated piece as the file path: "Provider=X;Data
                    // Source=C:\a.mdb" yields "C:\a.mdb".
                    string path = connstrAccess.Split('=')[2];
                    if (System.IO.File.Exists(path))
                    {
                        connstr = connstrAccess;
                        return new  DataSourceAccess(connstr);
                    }
                }
            }

            // The value is upper-cased, with ACCESS given to GetKey as its fallback, so "mssql"
            // also matches; any value other than MSSQL or ACCESS throws.
            string dbType = ini.GetKey("DataBaseType", "ACCESS");          
            dbType=dbType.ToUpper();
            if (dbType.Equals("MSSQL"))
            {
                connstr = ini.GetKey("ConnStrMSSQL", "");
                return new DataSourceMSSQL(connstr);
            }
            else if (dbType.Equals("ACCESS"))
            {
                connstr = ini.GetKey("ConnStrAccess", CommLibrary.clHAMSConnection.HAMSString);
                return new DataSourceAccess(connstr);
            }
            else
                throw new Exception("The DataBase is Error.");
        }
    }
}
