/*
 * Builds an elevator controller's card list. One query per relay board gathers the authorised
 * employee-card rows. Each card's relays, shifted by the relay count of the boards before, are set
 * as bits in an 8-byte mask. The mask is kept as hex text in TimeSecEx so that AuthDeviceList can
 * compare it with the last download. A full run replaces the stored rows and sends every card; a
 * changes-only run sends delete records for dropped cards and add records for new or changed ones.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BusinessObjectAccess;
using CommLibrary;
using SDKLibrary;

namespace ClassLibraryGroup.AuthDownload
{
    /// <summary>
    /// 取得電梯授權: the cards one elevator controller is to hold. The floors are the relays of
    /// its relay boards (child devices 3 to 6 in number order; an MCU0008 board has 8 relays,
    /// others 16, numbered on from the boards before), granted per employee in ElevatorAuth.
    /// One record per card: ElvAuth has a bit per relay (relay 1 is bit 0 of byte 0), timeIndex the
    /// time group, status the holiday group. Full and changes-only as clGetDeviceAuthInfo, against
    /// the AuthDevice rows of the controller.
    /// </summary>
    public class clGetELDeviceAuthInfo
    {
        private Operation op = new Operation();

        public NormalCard[] doGetDeviceAuth(string DeployDevice_Id, bool All)
        {
            // Ordering by DeployDevice_No makes the board order, and so the relay offsets, follow
            // the board numbers.
            DataTable dtBoard = op.ExecuteQuery(
                "SELECT DeployDevice_Id, DeviceType_Id FROM DeployDevice WHERE Dep_DeployDevice_Id=? AND DeployDevice_No IN (3,4,5,6) AND IsDelete='1' ORDER BY DeployDevice_No",
                Operation.NewParameter("@Dep_DeployDevice_Id", DeployDevice_Id ?? string.Empty)).Tables[0];

            DataTable dtNow = AuthDeviceList.NewTable();
            Dictionary<string, byte[]> dicRelay = new Dictionary<string, byte[]>();
            Dictionary<string, DataRow> dicRow = new Dictionary<string, DataRow>();
            // Relay count of the boards already read; each board's own relay numbers are added to
            // it.
            int iOffset = 0;
            foreach (DataRow drBoard in dtBoard.Rows)
            {
                DataTable dtAuth = op.ExecuteQuery(
                    "SELECT ElevatorAuth.Emp_ID, ElevatorAuth.TimeGroup, ElevatorAuth.Holiday_ID, ElevatorAuth.RelayNo, Card_Emp.Card_Id, Card.Card_Type, Card.Card_Status, " +
                    "Emp.Emp_No, Emp.Emp_CName, Emp.Emp_BuildDate, Emp.Emp_LeaveDate " +
                    "FROM ((ElevatorAuth INNER JOIN Card_Emp ON ElevatorAuth.Emp_ID = Card_Emp.Emp_Id) INNER JOIN Card ON Card_Emp.Card_Id = Card.Card_Id) INNER JOIN Emp ON ElevatorAuth.Emp_ID = Emp.Emp_Id " +
                    "WHERE ElevatorAuth.DeployDevice_ID=? AND ElevatorAuth.IsAuth=1 AND Card_Emp.IsDelete='1' AND Card.Card_Status='1' AND Emp.IsDelete='1' " +
                    "ORDER BY Card_Emp.Card_Id, ElevatorAuth.RelayNo",
                    Operation.NewParameter("@DeployDevice_ID", drBoard["DeployDevice_Id"].ToString())).Tables[0];
                foreach (DataRow drA in dtAuth.Rows)
                {
                    if (drA["Card_Id"].ToString().Length == 0) continue;
                    string sKey = drA["Emp_ID"].ToString() + "\u0001" + drA["Card_Id"].ToString();
                    DataRow dr;
                    if (!dicRow.TryGetValue(sKey, out dr))
                    {
                        dr = dtNow.NewRow();
                        dr["Emp_Id"] = drA["Emp_ID"].ToString();
                        dr["Card_Id"] = drA["Card_Id"].ToString();
                        dr["Emp_No"] = drA["Emp_No"].ToString();
                        dr["Emp_CName"] = drA["Emp_CName"].ToString();
                        dr["Card_Type"] = drA["Card_Type"].ToString();
                        dr["Card_Status"] = drA["Card_Status"].ToString();
                        // The first row of a card sets its holiday group and time group, kept in
                        // the ChkHoliday and Door_IsTimeZone columns; later rows of that card only
                        // add relays.
                        dr["ChkHoliday"] = drA["Holiday_ID"].ToString();
                        dr["Door_IsTimeZone"] = drA["TimeGroup"].ToString();
                        dr["ValidTime"] = "S" + drA["Emp_BuildDate"].ToString() + "E" + drA["Emp_LeaveDate"].ToString();
                        dtNow.Rows.Add(dr);
                        dicRow.Add(sKey, dr);
                        dicRelay.Add(sKey, new byte[8]);
                    }
                    // Example: an MCU0008 board, then another board. Relay 3 of the second board
                    // is 8+3 = 11, so byte (11-1)/8 = 1 gets bit (11-1)%8 = 2, which is 0x04.
                    int iRelayNo = Convert.ToInt32(drA["RelayNo"]) + iOffset;
                    // Relays 1..64 fit the 8 bytes; others are left out.
                    if (iRelayNo > 0 && iRelayNo < 65)
                        dicRelay[sKey][(iRelayNo - 1) / 8] |= (byte)(1 << ((iRelayNo - 1) % 8));
                }
                iOffset += drBoard["DeviceType_Id"].ToString().ToUpper().Equals("MCU0008") ? 8 : 16;
            }
            // MakeCard turns this text back into the mask only when it is 16 characters long.
            foreach (KeyValuePair<string, DataRow> kv in dicRow)
                kv.Value["TimeSecEx"] = CommMsg.Bytes2HexStr(dicRelay[kv.Key], false);

            AuthDeviceList authDevice = new AuthDeviceList(DeployDevice_Id);
            List<NormalCard> cards = new List<NormalCard>();
            if (All)
            {
                authDevice.ReplaceAll(dtNow);
                foreach (DataRow dr in dtNow.Rows)
                    cards.Add(MakeCard(dr, DeployDevice_Id, false));
            }
            else
            {
                List<DataRow> lstAdd = new List<DataRow>();
                List<DataRow> lstDel = new List<DataRow>();
                // Merge compares dtNow with the stored rows, putting new or changed rows in lstAdd
                // and rows no longer granted in lstDel.
                authDevice.Merge(dtNow, lstAdd, lstDel);
                foreach (DataRow dr in lstDel)
                    cards.Add(MakeCard(dr, DeployDevice_Id, true));
                foreach (DataRow dr in lstAdd)
                    cards.Add(MakeCard(dr, DeployDevice_Id, false));
            }
            return cards.ToArray();
        }

        private static NormalCard MakeCard(DataRow dr, string sDeployDevice_Id, bool bDelete)
        {
            NormalCard nc = new NormalCard();
            nc.CardID = AuthDeviceList.CardId(dr["Card_Id"].ToString());
            nc.Password = "";
            nc.CardName = dr["Emp_CName"].ToString();
            // A card of type "0" is taken off the floors even while it holds floors.
            nc.DeleteOnly = bDelete || dr["Card_Type"].ToString() == "0";
            int i;
            // The holiday group goes in status and the time group in timeIndex. Text that is not a
            // number becomes 0, and delete records get time index 0.
            nc.status = (byte)(int.TryParse(dr["ChkHoliday"].ToString(), out i) ? i : 0);
            nc.timeIndex = bDelete ? 0 : (int.TryParse(dr["Door_IsTimeZone"].ToString(), out i) ? i : 0);
            string sHex = dr["TimeSecEx"].ToString();
            // Delete records, and any text not 16 characters long, send an empty mask. A non-null
            // ElvAuth makes the RAC-340 SDK send the card in elevator form.
            nc.ElvAuth = bDelete || sHex.Length != 16 ? new byte[8] : CommMsg.HexStrToBytes(sHex);
            nc.DLStatus = "0";
            nc.EmpID = dr["Emp_Id"].ToString();
            nc.EmpNo = dr["Emp_No"].ToString();
            nc.DeviceID = sDeployDevice_Id;
            nc.bUniValidTime = AuthDeviceList.UniValidTime(dr["ValidTime"].ToString());
            return nc;
        }
    }
}
