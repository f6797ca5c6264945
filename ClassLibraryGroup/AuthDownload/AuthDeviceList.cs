using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using BusinessObjectAccess;

namespace ClassLibraryGroup.AuthDownload
{
    /// <summary>
    /// The AuthDevice rows of one device: the cards last handed to it (one row per employee and
    /// card). A full download replaces them all (DLFlag 'A'); a changes-only download compares the
    /// device's current cards with them: new cards are inserted ('M'), changed cards updated ('A'),
    /// cards no longer granted flagged 'D'. The download controls then set 'OK', 'X', or delete
    /// the row when the device confirms a delete (DELOK).
    /// </summary>
    internal class AuthDeviceList
    {
        /// <summary>The columns that are compared and stored; Emp_Id and Card_Id are the key.</summary>
        internal static readonly string[] Fields = { "Emp_Id", "Card_Id", "Emp_No", "Emp_CName", "Card_Type", "Card_Status", "ChkHoliday", "Door_IsTimeZone", "TimeSecEx", "ValidTime" };

        private readonly Operation op = new Operation();
        private readonly string _DeployDevice_Id;

        internal AuthDeviceList(string sDeployDevice_Id)
        {
            _DeployDevice_Id = sDeployDevice_Id ?? string.Empty;
        }

        /// <summary>An empty table with the compared columns, to be filled with the current cards.</summary>
        internal static DataTable NewTable()
        {
            DataTable dt = new DataTable("AuthDevice");
            foreach (string f in Fields) dt.Columns.Add(f, typeof(string));
            return dt;
        }

        internal static string Key(DataRow dr)
        {
            return dr["Emp_Id"].ToString() + "\u0001" + dr["Card_Id"].ToString();
        }

        /// <summary>Full download: the stored rows become exactly the current ones.</summary>
        internal void ReplaceAll(DataTable dtNow)
        {
            op.ExecuteNoQuery("DELETE FROM AuthDevice WHERE DeployDevice_Id=?", Operation.NewParameter("@DeployDevice_Id", _DeployDevice_Id));
            foreach (DataRow dr in dtNow.Rows)
                Insert(dr, "A");
        }

        /// <summary>
        /// Changes-only download: stores the differences and returns the rows to add (new or
        /// changed) and the stored rows to delete.
        /// </summary>
        internal void Merge(DataTable dtNow, List<DataRow> lstAdd, List<DataRow> lstDel)
        {
            DataTable dtOld = op.ExecuteQuery("SELECT * FROM AuthDevice WHERE DeployDevice_Id=?", Operation.NewParameter("@DeployDevice_Id", _DeployDevice_Id)).Tables[0];
            Dictionary<string, DataRow> dicOld = new Dictionary<string, DataRow>();
            foreach (DataRow dr in dtOld.Rows)
                dicOld[Key(dr)] = dr;
            HashSet<string> setNow = new HashSet<string>();

            foreach (DataRow dr in dtNow.Rows)
            {
                string sKey = Key(dr);
                setNow.Add(sKey);
                DataRow drOld;
                if (!dicOld.TryGetValue(sKey, out drOld))
                {
                    Insert(dr, "M");
                    lstAdd.Add(dr);
                }
                else if (IsChanged(dr, drOld))
                {
                    Update(dr);
                    lstAdd.Add(dr);
                }
            }

            foreach (KeyValuePair<string, DataRow> kv in dicOld)
            {
                if (setNow.Contains(kv.Key)) continue;
                op.ExecuteNoQuery("UPDATE AuthDevice SET DLFlag='D' WHERE DeployDevice_Id=? AND Emp_Id=? AND Card_Id=?",
                    Operation.NewParameter("@DeployDevice_Id", _DeployDevice_Id),
                    Operation.NewParameter("@Emp_Id", kv.Value["Emp_Id"].ToString()),
                    Operation.NewParameter("@Card_Id", kv.Value["Card_Id"].ToString()));
                lstDel.Add(kv.Value);
            }
        }

        private static bool IsChanged(DataRow drNow, DataRow drOld)
        {
            foreach (string f in Fields)
            {
                if (!drOld.Table.Columns.Contains(f)) continue;
                if (drNow[f].ToString() != drOld[f].ToString()) return true;
            }
            return false;
        }

        private void Insert(DataRow dr, string sDLFlag)
        {
            List<OleDbParameter> ps = new List<OleDbParameter>();
            foreach (string f in Fields) ps.Add(Operation.NewParameter("@" + f, dr[f].ToString()));
            ps.Add(Operation.NewParameter("@DLFlag", sDLFlag));
            ps.Add(Operation.NewParameter("@DeployDevice_Id", _DeployDevice_Id));
            op.ExecuteNoQuery("INSERT INTO AuthDevice (" + string.Join(",", Fields) + ",DLStatus,DLFlag,DeployDevice_Id) VALUES (" +
                string.Join(",", Array.ConvertAll(Fields, f => "?")) + ",'',?,?)", ps.ToArray());
        }

        private void Update(DataRow dr)
        {
            List<OleDbParameter> ps = new List<OleDbParameter>();
            List<string> sets = new List<string>();
            foreach (string f in Fields)
            {
                if (f == "Emp_Id" || f == "Card_Id") continue;
                sets.Add(f + "=?");
                ps.Add(Operation.NewParameter("@" + f, dr[f].ToString()));
            }
            ps.Add(Operation.NewParameter("@DeployDevice_Id", _DeployDevice_Id));
            ps.Add(Operation.NewParameter("@Emp_Id", dr["Emp_Id"].ToString()));
            ps.Add(Operation.NewParameter("@Card_Id", dr["Card_Id"].ToString()));
            op.ExecuteNoQuery("UPDATE AuthDevice SET " + string.Join(",", sets) + ",DLStatus='',DLFlag='A' WHERE DeployDevice_Id=? AND Emp_Id=? AND Card_Id=?", ps.ToArray());
        }

        /// <summary>
        /// Unicode validity bytes from "S" + start date + "E" + end date (yyyyMMdd each): the
        /// start as yyMMdd0000 and the end as yyMMdd2359, BCD. Null when the dates are not there.
        /// </summary>
        internal static byte[] UniValidTime(string sValidTime)
        {
            if (sValidTime.Length != 18) return null;
            string strLeaveDate = sValidTime.Substring(sValidTime.IndexOf('E') + 3) + "2359";
            return CommLibrary.CommMsg.HexStrToBytes(sValidTime.Replace("S", "").Substring(2).Replace("E", "0000").Substring(0, 10) + strLeaveDate);
        }

        /// <summary>A yyyyMMdd date, or the given default when it is empty or not a date.</summary>
        internal static DateTime ParseDate(string sDate, DateTime dtDefault)
        {
            DateTime dt;
            if (DateTime.TryParseExact(sDate, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dt))
                return dt;
            return dtDefault;
        }

        /// <summary>Card ids are cut to 26 characters, the longest the devices take.</summary>
        internal static string CardId(string sCardId)
        {
            return sCardId.Length > 26 ? sCardId.Substring(0, 26) : sCardId;
        }
    }
}
