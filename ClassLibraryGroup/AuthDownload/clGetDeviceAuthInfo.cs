using System;
using System.Collections.Generic;
using System.Data;
using BusinessObjectAccess;
using SDKLibrary;

namespace ClassLibraryGroup.AuthDownload
{
    /// <summary>
    /// 取得設備授權: the cards one access controller is to hold, as NormalCard records for the
    /// download controls. A card is granted when its employee has an AuthGroupDUMerge row for the
    /// device (one per door: DoorSerial "1" is door 1, "3" door 2) and the employee, the card link
    /// and the card are in use. Full: every granted card. Changes only: the cards added or changed
    /// since the last download (AuthDevice), and delete-only records of those no longer granted.
    /// </summary>
    public class clGetDeviceAuthInfo
    {
        private Operation op = new Operation();
        private string _SDeviceType = string.Empty;

        /// <summary>The device model; the RAC-2000 family takes one record per time slot.</summary>
        public string SDeviceType
        {
            get { return _SDeviceType; }
            set { _SDeviceType = value ?? string.Empty; }
        }

        /// <param name="Door1SwipPass">1: door 1 asks for card and PIN, so its cards carry the PIN.</param>
        /// <param name="Door2SwipPass">1: the same for door 2.</param>
        public NormalCard[] doGetDeviceAuth(string DeployDevice_Id, bool All, int Door1SwipPass, int Door2SwipPass)
        {
            DataTable dtGrant = op.ExecuteQuery(
                "SELECT AuthGroupDUMerge.Emp_Id, AuthGroupDUMerge.DoorSerial, AuthGroupDUMerge.TimeSecEx, AuthGroupDUMerge.TimeSecGP_Id, " +
                "Emp.Emp_No, Emp.Emp_CName, Emp.Emp_Email, Emp.Emp_Password, Emp.Door_IsHoliday, Emp.Door_IsTimeZone, Emp.Emp_BuildDate, Emp.Emp_LeaveDate, " +
                "Card_Emp.Card_Id, Card.Card_Type, Card.Card_Status " +
                "FROM (AuthGroupDUMerge INNER JOIN Emp ON AuthGroupDUMerge.Emp_Id = Emp.Emp_Id) INNER JOIN (Card_Emp INNER JOIN Card ON Card_Emp.Card_Id = Card.Card_Id) ON AuthGroupDUMerge.Emp_Id = Card_Emp.Emp_Id " +
                "WHERE Emp.IsDelete='1' AND Card_Emp.IsDelete='1' AND Card.Card_Status='1' AND AuthGroupDUMerge.DeployDevice_Id=? " +
                "ORDER BY AuthGroupDUMerge.Emp_Id, Card_Emp.Card_Id, AuthGroupDUMerge.DoorSerial",
                Operation.NewParameter("@DeployDevice_Id", DeployDevice_Id ?? string.Empty)).Tables[0];

            // One AuthDevice row per employee and card; its TimeSecEx lists every door's slots,
            // "1:0,-1,...;3:2,-1,...", so a change at any door changes the row.
            DataTable dtNow = AuthDeviceList.NewTable();
            Dictionary<string, List<DataRow>> dicDoors = new Dictionary<string, List<DataRow>>();
            foreach (DataRow drG in dtGrant.Rows)
            {
                if (drG["Card_Id"].ToString().Length == 0) continue;
                string sKey = AuthDeviceList.Key(drG);
                List<DataRow> doors;
                if (!dicDoors.TryGetValue(sKey, out doors))
                {
                    doors = new List<DataRow>();
                    dicDoors.Add(sKey, doors);
                    DataRow dr = dtNow.NewRow();
                    dr["Emp_Id"] = drG["Emp_Id"].ToString();
                    dr["Card_Id"] = drG["Card_Id"].ToString();
                    dr["Emp_No"] = drG["Emp_No"].ToString();
                    dr["Emp_CName"] = drG["Emp_CName"].ToString();
                    dr["Card_Type"] = drG["Card_Type"].ToString();
                    dr["Card_Status"] = drG["Card_Status"].ToString();
                    dr["ChkHoliday"] = drG["Door_IsHoliday"].ToString();
                    dr["Door_IsTimeZone"] = drG["Door_IsTimeZone"].ToString();
                    dr["TimeSecEx"] = string.Empty;
                    dr["ValidTime"] = "S" + drG["Emp_BuildDate"].ToString() + "E" + drG["Emp_LeaveDate"].ToString();
                    dtNow.Rows.Add(dr);
                }
                doors.Add(drG);
            }
            foreach (DataRow dr in dtNow.Rows)
            {
                List<string> slots = new List<string>();
                foreach (DataRow drG in dicDoors[AuthDeviceList.Key(dr)])
                    slots.Add(drG["DoorSerial"].ToString() + ":" + drG["TimeSecEx"].ToString());
                dr["TimeSecEx"] = string.Join(";", slots);
            }

            AuthDeviceList authDevice = new AuthDeviceList(DeployDevice_Id);
            List<NormalCard> cards = new List<NormalCard>();
            if (All)
            {
                authDevice.ReplaceAll(dtNow);
                foreach (DataRow dr in dtNow.Rows)
                    foreach (DataRow drG in dicDoors[AuthDeviceList.Key(dr)])
                        AddCards(cards, drG, DeployDevice_Id, Door1SwipPass, Door2SwipPass);
            }
            else
            {
                List<DataRow> lstAdd = new List<DataRow>();
                List<DataRow> lstDel = new List<DataRow>();
                authDevice.Merge(dtNow, lstAdd, lstDel);
                foreach (DataRow dr in lstDel)
                    cards.Add(DeleteCard(dr, DeployDevice_Id));
                foreach (DataRow dr in lstAdd)
                    foreach (DataRow drG in dicDoors[AuthDeviceList.Key(dr)])
                        AddCards(cards, drG, DeployDevice_Id, Door1SwipPass, Door2SwipPass);
            }
            return cards.ToArray();
        }

        /// <summary>
        /// Status bits: 0 for card type "0", 1 for door 2, 2 from the employee's holiday flag and 3
        /// from the time-zone flag.
        /// </summary>
        private static byte CardStatus(string sCard_Type, string sDoorSerial, string sHoliday, string sTimeZone)
        {
            int iStatus = sCard_Type == "0" ? 1 : 0;
            if (sDoorSerial == "3") iStatus += 2;
            iStatus += Flag(sHoliday) << 2;
            iStatus += Flag(sTimeZone) << 3;
            return (byte)iStatus;
        }

        private static int Flag(string s)
        {
            int i;
            return int.TryParse(s, out i) && i != 0 ? 1 : 0;
        }

        /// <summary>
        /// The time-slot indexes of one door row: TimeSecEx holds eight comma-separated slots, -1
        /// unused (some models keep a single group id there); with none, the row's time group.
        /// </summary>
        private static List<int> TimeIndexes(DataRow drG)
        {
            List<int> lst = new List<int>();
            foreach (string s in drG["TimeSecEx"].ToString().Split(','))
            {
                int i;
                if (int.TryParse(s.Trim(), out i) && i != -1) lst.Add(i);
            }
            int iGroup;
            if (lst.Count == 0 && int.TryParse(drG["TimeSecGP_Id"].ToString(), out iGroup)) lst.Add(iGroup);
            return lst;
        }

        private void AddCards(List<NormalCard> cards, DataRow drG, string sDeployDevice_Id, int Door1SwipPass, int Door2SwipPass)
        {
            string sDoorSerial = drG["DoorSerial"].ToString();
            bool bPassword = (sDoorSerial == "1" && Door1SwipPass == 1) || (sDoorSerial == "3" && Door2SwipPass == 1);
            List<int> lstTime = TimeIndexes(drG);
            // The RAC-2000 family keeps one record per time slot; the others one per card.
            if (!_SDeviceType.StartsWith("RAC-2000") && lstTime.Count > 1)
                lstTime.RemoveRange(1, lstTime.Count - 1);
            string sValidTime = "S" + drG["Emp_BuildDate"].ToString() + "E" + drG["Emp_LeaveDate"].ToString();
            foreach (int iTime in lstTime)
            {
                NormalCard nc = new NormalCard();
                nc.CardID = AuthDeviceList.CardId(drG["Card_Id"].ToString());
                nc.Password = bPassword ? drG["Emp_Password"].ToString() : "";
                nc.CardName = drG["Emp_CName"].ToString();
                nc.DeleteOnly = false;
                nc.status = CardStatus(drG["Card_Type"].ToString(), sDoorSerial, drG["Door_IsHoliday"].ToString(), drG["Door_IsTimeZone"].ToString());
                nc.timeIndex = iTime;
                nc.DLStatus = "0";
                nc.EmpID = drG["Emp_Id"].ToString();
                nc.EmpNo = drG["Emp_No"].ToString();
                nc.DeviceID = sDeployDevice_Id;
                nc.sEMail = drG["Emp_Email"].ToString();
                nc.sCard_Type = drG["Card_Type"].ToString();
                nc.dtStartDate = AuthDeviceList.ParseDate(drG["Emp_BuildDate"].ToString(), DateTime.MinValue);
                nc.dtEndDate = AuthDeviceList.ParseDate(drG["Emp_LeaveDate"].ToString(), DateTime.MaxValue.Date);
                nc.bUniValidTime = AuthDeviceList.UniValidTime(sValidTime);
                cards.Add(nc);
            }
        }

        private static NormalCard DeleteCard(DataRow dr, string sDeployDevice_Id)
        {
            NormalCard nc = new NormalCard();
            nc.CardID = AuthDeviceList.CardId(dr["Card_Id"].ToString());
            nc.Password = "";
            nc.CardName = dr["Emp_CName"].ToString();
            nc.DeleteOnly = true;
            nc.status = CardStatus(dr["Card_Type"].ToString(), "", dr["ChkHoliday"].ToString(), dr["Door_IsTimeZone"].ToString());
            nc.timeIndex = 0;
            nc.DLStatus = "0";
            nc.EmpID = dr["Emp_Id"].ToString();
            nc.EmpNo = dr["Emp_No"].ToString();
            nc.DeviceID = sDeployDevice_Id;
            nc.sCard_Type = dr["Card_Type"].ToString();
            return nc;
        }
    }
}
