/*
 * Loads an item-list XML file into seven string columns through cReadXML. When a key is given, it
 * keeps only the rows whose itemno equals that key.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace CommLibrary
{
    public static class cXmlDataTable
    {
        public static DataTable getAttSelectFieldData(string sXmlFile, string spkey)
        {
            DataTable newdt;
            cReadXML readxml = new cReadXML();
            List<string> tableschema = new List<string>();
            tableschema.Add("itemno,string");
            tableschema.Add("sortno,string");
            tableschema.Add("itemname,string");
            tableschema.Add("itemcheck,string");
            tableschema.Add("itemfield,string");
            tableschema.Add("itemdefault,string");
            tableschema.Add("colname,string");
            DataTable chattable = readxml.ReadXML(sXmlFile, tableschema);
            // Single quotes in spkey are doubled so the filter literal keeps its quotes balanced.
            // Matching rows are copied value by value into a clone, which has the schema but no
            // rows. An empty spkey returns the whole table, and a null one throws.
            if (spkey.Length > 0)
            {
                newdt = chattable.Clone();
                DataRow[] drg = chattable.Select("itemno='" + spkey.Replace("'", "''") + "'");
                if (drg.Length > 0)
                {
                    for (int i = 0; i < drg.Length; i++)
                    {
                        DataRow dr = newdt.Rows.Add();
                        for (int j = 0; j < chattable.Columns.Count; j++)
                        {
                            dr[j] = drg[i][j].ToString();
                        }
                    }
                }
            }
            else
            {
                newdt = chattable;
            }
            return newdt;
        }
    }
}
