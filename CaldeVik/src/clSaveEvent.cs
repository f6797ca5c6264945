using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using BusinessObjectAccess;
using CommLibrary;
using PersistentAccess;

namespace CaldeVik
{
    /// <summary>
    /// Saves one polled event of the monitor as a PubEvent row of the yearly event database
    /// HAMS_yyyy.mdb of the event's year (made from the template HAMS_.mdb when missing). With
    /// bCCTV the row also goes through opcctv, the connection of the CCTV database.
    /// </summary>
    public class clSaveEvent
    {
        public bool bCCTV = false;
        public Operation opcctv = null;

        private const string InsertSql = "INSERT INTO PubEvent (eventType,eventDate,eventTime,eventName,eventCode,eventCard,personID,personName,deptID,deptName,deptCode," +
            "deviceID,deviceName,deviceType,doorName,deviceL1ID,deviceL1Name,readerNo,InOut,TransMark,eventShift,Card_Type,logpic) " +
            "VALUES (?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)";

        /// <summary>
        /// dsEmp: the card holder found by the monitor (emp_ID, Emp_CName, code, Name, parentCode),
        /// no rows for an unknown card. sDate "yyyy/MM/dd", sTime "HH:mm:ss". The original shift,
        /// the new event code, its name and type and the card group are the monitor's own and are
        /// not kept in PubEvent. Returns the rows written (1), 0 on a failure.
        /// </summary>
        public int doSave(DataSet dsEmp, string sEventLevel, string sTime, string sEventName, string sEventCode, string sCard, string sDoorName,
            string sDeviceID, string sDeviceName, string sDeviceType, string sDevice1ID, string sDevice1Name, string sDate, string sReaderID,
            string sShift, string sInOut, string sCardType, string sOrgShift, string sNewEventCode_Id, string sNewEventCode_Name,
            string sNewEventCode_Type, string sCardGroup, string sLogPic)
        {
            DataRow emp = (dsEmp != null && dsEmp.Tables.Count > 0 && dsEmp.Tables[0].Rows.Count > 0) ? dsEmp.Tables[0].Rows[0] : null;
            object[] values = {
                sEventLevel, sDate, sTime, sEventName, sEventCode, sCard,
                emp == null ? "" : emp["emp_ID"].ToString(), emp == null ? "" : emp["Emp_CName"].ToString(),
                emp == null ? "" : emp["code"].ToString(), emp == null ? "" : emp["Name"].ToString(), emp == null ? "" : emp["parentCode"].ToString(),
                sDeviceID, sDeviceName, sDeviceType, sDoorName, sDevice1ID, sDevice1Name, sReaderID, sInOut, "0", sShift, sCardType, sLogPic };

            int iRet = 0;
            try
            {
                string sYear = (sDate != null && sDate.Length >= 4) ? sDate.Substring(0, 4) : DateTime.Now.Year.ToString();
                string sFile = clHAMSConnection.HamsPath + "HAMS_" + sYear + ".mdb";
                if (!File.Exists(sFile))
                    File.Copy(clHAMSConnection.HamsPath + "HAMS_.mdb", sFile, false);
                using (DBAccessor db = new DBAccessor(string.Format(clHAMSConnection.HAMSYearString, sYear)))
                    iRet = db.ExecuteNonQuery(InsertSql, CommandType.Text, MakeParams(db, values));
                if (bCCTV && opcctv != null)
                    opcctv.ExecuteNoQuery(InsertSql, Array.ConvertAll(values, v => Operation.NewParameter("?", (v ?? "").ToString())));
            }
            catch (Exception ex)
            {
                clHamsDebug.doOutConsole("clSaveEvent.doSave:" + ex.Message, DebugTag.Monitor);
            }
            return iRet;
        }

        private static OleDbParameter[] MakeParams(DBAccessor db, object[] values)
        {
            OleDbParameter[] ps = new OleDbParameter[values.Length];
            for (int i = 0; i < values.Length; i++)
                ps[i] = db.MakeInParam("@p" + i, OleDbType.VarWChar, 255, (values[i] ?? "").ToString());
            return ps;
        }
    }
}
