/*
 * Saves and loads tables of Mifare parameter rows as XML files under
 * CommLibrary.clHAMSConnection.HamsPath. Both write overloads read the target file only to reuse
 * its schema, falling back to doCreate's empty six-column table. They then clear all rows, copy
 * the caller's rows and write the result back, so the file holds exactly the rows passed in.
 * doReadMifareParam loads a file with six string columns and can narrow it to the rows of one
 * ParamName.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace SyviDex
{
    public class clMifareParamFile
    {
        /// <summary>
        /// Replaces the whole content of the fixed MifareParam.xml. dtParam must contain ParamName,
        /// RWCommand, ParamIndex, ParamData and LastExecute, or the column lookups throw.
        /// </summary>
        public void doWriteMifareParam(DataTable dtParam)
        {
            string sXmlFile = CommLibrary.clHAMSConnection.HamsPath + "MifareParam.xml";
            DataTable dt = doReadMifareParam(sXmlFile, "");

            if (dt.Columns.Count == 0) dt = doCreate();
            dt.Clear();
            foreach (DataRow dr in dtParam.Rows)
            {
                DataRow drTmp = dt.Rows.Add();
                drTmp["ParamName"] = dr["ParamName"].ToString();
                drTmp["RWCommand"] = dr["RWCommand"].ToString();
                drTmp["ParamIndex"] = dr["ParamIndex"].ToString();
                drTmp["ParamData"] = dr["ParamData"].ToString();
                drTmp["LastExecute"] = dr["LastExecute"].ToString();
                // ParamDisplay joins the four values with commas: name "Key", command "R", index
                // "3" and data "FF" give "Key,R,3,FF".
                drTmp["ParamDisplay"] = dr["ParamName"].ToString() + "," + dr["RWCommand"].ToString() + "," + dr["ParamIndex"].ToString() + "," + dr["ParamData"].ToString();
            }
            dt.WriteXml(sXmlFile);
        }

        public void doWriteMifareParam(DataTable dtParam, string sSpecialFile)
        {
            // An empty sSpecialFile gives a new file named Param plus the current time as
            // yyyyMMddHHmmss, so calls made in different seconds write separate files.
            string sXmlFile = sSpecialFile.Length > 0 ? sSpecialFile : CommLibrary.clHAMSConnection.HamsPath + "Param" + System.DateTime.Now.ToString("yyyyMMddHHmmss") + ".xml";
            DataTable dt = doReadMifareParam(sXmlFile, "");

            if (dt.Columns.Count == 0) dt = doCreate();
            dt.Clear();
            foreach (DataRow dr in dtParam.Rows)
            {
                DataRow drTmp = dt.Rows.Add();
                drTmp["ParamName"] = dr["ParamName"].ToString();
                drTmp["RWCommand"] = dr["RWCommand"].ToString();
                drTmp["ParamIndex"] = dr["ParamIndex"].ToString();
                drTmp["ParamData"] = dr["ParamData"].ToString();
                drTmp["LastExecute"] = dr["LastExecute"].ToString();
                drTmp["ParamDisplay"] = dr["ParamName"].ToString() + "," + dr["RWCommand"].ToString() + "," + dr["ParamIndex"].ToString() + "," + dr["ParamData"].ToString();
            }
            dt.WriteXml(sXmlFile);
        }

        public DataTable doReadMifareParam(string sXmlFile, string spkey)
        {
            // An empty path reads the same default file that the one-argument writer uses.
            if (sXmlFile.Length == 0) sXmlFile = CommLibrary.clHAMSConnection.HamsPath + "MifareParam.xml";
            DataTable dtTmp;
            CommLibrary.cReadXML hrd = new CommLibrary.cReadXML();
            List<string> sListColumns = new List<string>();
            sListColumns.Add("ParamName,string");
            sListColumns.Add("RWCommand,string");
            sListColumns.Add("ParamIndex,string");
            sListColumns.Add("ParamData,string");
            sListColumns.Add("LastExecute,string");
            sListColumns.Add("ParamDisplay,string");
            DataTable dt = hrd.ReadXML(sXmlFile, sListColumns);

            // A read that yields no columns is replaced by the empty schema, so callers always get
            // the six columns.
            if (dt.Columns.Count == 0) dt = doCreate();
            if (spkey.Length > 0)
            {
                // With a key, a copy of the schema receives every row whose ParamName equals
                // spkey, each value converted to a string. If nothing matches, an empty table is
                // returned.
                dtTmp = dt.Clone();
                DataRow[] dr = dt.Select("ParamName='" + spkey + "'");
                if (dr.Length > 0)
                {
                    for (int i = 0; i < dr.Length; i++)
                    {
                        DataRow drTmp = dtTmp.Rows.Add();

                        for (int j = 0; j < dt.Columns.Count; j++)
                        {
                            drTmp[j] = dr[i][j].ToString();
                        }
                    }
                }
            }
            else
            {
                // Without a key, the loaded table itself is returned, not a copy.
                dtTmp = dt;
            }
            return dtTmp;
        }

        public DataTable doCreate()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("ParamName");
            dt.Columns.Add("RWCommand");
            dt.Columns.Add("ParamIndex");
            dt.Columns.Add("ParamData");
            dt.Columns.Add("LastExecute");
            dt.Columns.Add("ParamDisplay");
            // WriteXml needs a table name, and this name is also the element each row is written
            // under.
            dt.TableName = "XmlData";
            return dt;
        }
    }
}
