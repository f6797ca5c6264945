/*
 * Reads an elevator controller and everything under it from the database into memory. Load reads
 * the controller's DeployDevice row first. The rows under that controller become readers, the rows
 * under each reader become MCUs, and each MCU gets the HDE200_MCU0016 floor rows that match the
 * controller id, the MCU number and the reader number. GetPollingID_List then walks the loaded
 * readers to list the node numbers to poll. The reader, MCU and floor classes only hold values
 * that Load fills in, except for the slave-reader switch, which is parsed on demand from
 * EE_Message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using BusinessObjectAccess;
using CommLibrary;

namespace WCLDevice24
{
    /// <summary>
    /// 讀卡機名稱變更通知 (ucHDE_Reader.NameChange)
    /// </summary>
    public delegate void ElevatorNameChange(CELV_Reader inELV_Reader);

    /// <summary>
    /// HDE-200 電梯控制器: its DeployDevice row, its parameter block (EEData) and the readers under it
    /// (DeployDevice rows whose Dep_DeployDevice_Id is the controller), each reader with its MCUs
    /// (rows under the reader) and each MCU with its floors (HDE200_MCU0016).
    /// </summary>
    public class CELV_Controller
    {
        public string ObjectID { get; set; }
        public string DeployDeviceName { get; set; }
        public string DeviceType_ID { get; set; }
        public int DeployDevice_NO { get; set; }
        public string DeployConnType { get; set; }
        public string Address { get; set; }
        public string AddressExt { get; set; }
        public byte[] EE_Data { get; set; }
        /// <summary>
        /// Load fills this in DeployDevice_No order, and GetPollingID_List keeps that order. An
        /// empty list gives no polling ids.
        /// </summary>
        public List<CELV_Reader> ReaderList = new List<CELV_Reader>();

        /// <summary>
        /// 輪詢的讀卡機號: each reader's node, and node + 16 for its slave reader.
        /// </summary>
        public List<int> GetPollingID_List()
        {
            List<int> ids = new List<int>();
            foreach (CELV_Reader rder in ReaderList)
            {
                ids.Add(rder.DeployDevice_NO);
                // Each slave id comes right after its master. For example, readers 1 and 2, where
                // only reader 1 uses a slave, give 1, 17, 2. A reader with an empty EE_Message
                // counts as using a slave, so it always adds its node + 16.
                if (rder.UseSlaveReader) ids.Add(rder.DeployDevice_NO + 16);
            }
            return ids;
        }

        /// <summary>
        /// 由資料庫載入控制器, 讀卡機, MCU 與樓層 (null when the row is missing).
        /// </summary>
        public static CELV_Controller Load(string inDeployDevice_Id)
        {
            Operation op = new Operation();
            // FirstRow gives null when there is no DataSet, no table or no row, so a missing
            // controller returns before any query for its readers runs.
            DataRow row = FirstRow(op.ExecuteQuery("select * from DeployDevice where DeployDevice_Id=?", Param(inDeployDevice_Id)));
            if (row == null) return null;
            CELV_Controller ctl = new CELV_Controller();
            ctl.ObjectID = inDeployDevice_Id;
            ctl.DeployDeviceName = row["DeployDeviceName"].ToString();
            ctl.DeviceType_ID = row["DeviceType_Id"].ToString();
            ctl.DeployDevice_NO = ToInt(row["DeployDevice_No"], 0);
            ctl.DeployConnType = row["DeployConnType"].ToString();
            ctl.Address = row["DeployDevice_IP"].ToString();
            // Connection type "1" puts the baud rate into AddressExt. Every other type puts the IP
            // port there.
            ctl.AddressExt = ctl.DeployConnType == "1" ? row["BaudRate"].ToString() : row["IP_Port"].ToString();
            string ee = row["EEData"].ToString();
            // EEData is stored as a hex string. When it is empty, EE_Data stays null rather than
            // becoming an empty array.
            ctl.EE_Data = string.IsNullOrEmpty(ee) ? null : CommMsg.HexStrToBytes(ee);

            // The same query, filtered on Dep_DeployDevice_Id, serves two levels: readers under
            // the controller and MCUs under a reader. Ordering by DeployDevice_No keeps both lists
            // in node order.
            string children = "select * from DeployDevice where Dep_DeployDevice_Id=? order by DeployDevice_No";
            foreach (DataRow r in op.ExecuteQuery(children, Param(ctl.ObjectID)).Tables[0].Rows)
            {
                CELV_Reader rder = new CELV_Reader();
                rder.ObjectID = r["DeployDevice_Id"].ToString();
                rder.DepDeployDevice_ID = ctl.ObjectID;
                rder.DeployDeviceName = r["DeployDeviceName"].ToString();
                rder.DeployDevice_NO = ToInt(r["DeployDevice_No"], 0);
                rder.EE_Message = r["EEMessage"].ToString();
                foreach (DataRow m in op.ExecuteQuery(children, Param(rder.ObjectID)).Tables[0].Rows)
                {
                    CELV_MCU mcu = new CELV_MCU();
                    mcu.ObjectID = m["DeployDevice_Id"].ToString();
                    mcu.DeployDeviceName = m["DeployDeviceName"].ToString();
                    mcu.DeployDevice_NO = ToInt(m["DeployDevice_No"], 0);
                    mcu.IsExisted = m["IsDelete"].ToString() == "1";
                    // Floors are found by the controller id plus the MCU's and the reader's
                    // numbers, not by the MCU row's own id. Two MCUs with the same number under
                    // different readers therefore get separate floors. The rows come back in IOID
                    // order.
                    DataSet fs = op.ExecuteQuery("select * from HDE200_MCU0016 where DeployDevice_Id=? and DeployDevice_No=? and Reader_No=? order by IOID",
                        Param(ctl.ObjectID), Param(mcu.DeployDevice_NO.ToString()), Param(rder.DeployDevice_NO.ToString()));
                    foreach (DataRow f in fs.Tables[0].Rows)
                    {
                        CELV_Floor floor = new CELV_Floor();
                        floor.DepDeployDevice_ID = ctl.ObjectID;
                        // NodeID is the MCU's number, not the reader's.
                        floor.NodeID = mcu.DeployDevice_NO;
                        floor.IO_ID = ToInt(f["IOID"], 0);
                        floor.IO_Name = f["IOName"].ToString();
                        floor.IsUse = f["IsUse"].ToString() == "1";
                        floor.URID = f["URID"].ToString();
                        // A ReaderAllPass value that is not an integer is stored as 0.
                        floor.AllPassValue = ToInt(f["ReaderAllPass"], 0);
                        mcu.FloorList.Add(floor);
                    }
                    rder.MCU_List.Add(mcu);
                }
                ctl.ReaderList.Add(rder);
            }
            return ctl;
        }

        /// <summary>
        /// OleDb binds "?" placeholders by position, not by name, so the Param calls must follow
        /// the order of the "?" marks in the SQL. A null value is sent as an empty string.
        /// </summary>
        private static OleDbParameter Param(string inValue)
        {
            return new OleDbParameter("?", inValue ?? string.Empty);
        }

        private static DataRow FirstRow(DataSet inDS)
        {
            return (inDS == null || inDS.Tables.Count == 0 || inDS.Tables[0].Rows.Count == 0) ? null : inDS.Tables[0].Rows[0];
        }

        /// <summary>
        /// Convert.ToString turns DBNull and null into "", which fails TryParse. So DBNull gives
        /// inDefault, "12" gives 12, and "12.0" gives inDefault.
        /// </summary>
        private static int ToInt(object inValue, int inDefault)
        {
            int i;
            return int.TryParse(Convert.ToString(inValue), out i) ? i : inDefault;
        }
    }

    /// <summary>
    /// 電梯讀卡機: EE_Message holds its eleven comma-separated settings (ucHDE_Reader), the first
    /// being the slave reader switch.
    /// </summary>
    public class CELV_Reader
    {
        public string ObjectID { get; set; }
        public string DepDeployDevice_ID { get; set; }
        public string DeployDeviceName { get; set; }
        public int DeployDevice_NO { get; set; }
        public string EE_Message { get; set; }
        /// <summary>開門時間 (秒), 10 by default as the controller's open time table.</summary>
        public int KeepOpenTime = 10;
        public List<CELV_MCU> MCU_List = new List<CELV_MCU>();

        public int MCU_Amount
        {
            get { return MCU_List.Count; }
        }

        /// <summary>副讀卡機 (node + 16): the first EE_Message field, on (1) when unset.</summary>
        public bool UseSlaveReader
        {
            get
            {
                if (string.IsNullOrEmpty(EE_Message)) return true;
                // Only the first comma-separated field is read. "0,5" turns the slave off, while
                // "1,5", ",5" and " ,5" all leave it on.
                string s = EE_Message.Split(',')[0];
                return string.IsNullOrEmpty(s) || s.Trim() != "0";
            }
        }
    }

    /// <summary>
    /// 樓層控制板 (MCU) under a reader, with its sixteen IO floors.
    /// </summary>
    public class CELV_MCU
    {
        public string ObjectID { get; set; }
        public string DeployDeviceName { get; set; }
        public int DeployDevice_NO { get; set; }
        public bool IsExisted { get; set; }
        public List<CELV_Floor> FloorList = new List<CELV_Floor>();

        public override string ToString()
        {
            // An MCU with no name shows as its number, for example "MCU 3".
            return string.IsNullOrEmpty(DeployDeviceName) ? "MCU " + DeployDevice_NO : DeployDeviceName;
        }
    }

    /// <summary>
    /// 樓層 (one IO of an MCU). AllPassValue: bits 6-7 holiday mode, bits 0-5 time group.
    /// </summary>
    public class CELV_Floor
    {
        public string DepDeployDevice_ID { get; set; }
        public int NodeID { get; set; }
        public int IO_ID { get; set; }
        public string IO_Name { get; set; }
        public bool IsUse { get; set; }
        public string URID { get; set; }
        public int AllPassValue { get; set; }

        /// <summary>不管制時段 as stored (HDE200_MCU0016.ReaderAllPass).</summary>
        public string AllPassTime
        {
            // This is the packed number as text, not split into holiday mode and time group. For
            // example, 65 gives "65".
            get { return AllPassValue.ToString(); }
        }
    }
}
