/*
 * Reads an XML file into a DataTable named "XmlData" whose columns are first declared from
 * "name,type" strings; each call is independent.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.IO;

namespace CommLibrary
{
    public class cReadXML
    {
        public DataTable ReadXML(string file, List<string> tableschema)
        {
            DataTable dt_XmlData = new DataTable("XmlData");
            try
            {
                using (Stream stream = new FileStream(file, FileMode.Open, FileAccess.Read))
                {
                    // Only the types "string" and "int" create columns; other types are skipped.
                    // An entry without a comma throws, and the catch returns the table built so
                    // far with no rows; a missing or unreadable file gives the same result.
                    foreach (string sf in tableschema)
                    {
                        string[] f = sf.Split(',');
                        if (f[1] == "string")
                        {
                            dt_XmlData.Columns.Add(f[0], typeof(string));
                        }
                        if (f[1] == "int")
                        {
                            dt_XmlData.Columns.Add(f[0], typeof(int));
                        }
                    }
                    dt_XmlData.ReadXml(stream);
                    return dt_XmlData;
                }
            }
            catch (Exception)
            {
                return dt_XmlData;
            }
        }
    }
}
