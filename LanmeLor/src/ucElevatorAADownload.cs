/*
 * Lists top-level elevator controllers in a grid. For each ticked device it builds time-slot,
 * weekly-group, holiday and makeup-day byte tables from the database and sends them, with card
 * permissions, through HAC101Download or Rac2000ELDownload. Load or doDirectDL fills dsDevice,
 * whose IsDownload column picks the devices DoDownload visits. DoDownload runs on the UI thread
 * and polls each download's Progress with DoEvents, so the stop button only sets a flag that the
 * loops read. Per-card callbacks write results to AuthDevice, batching successes in the shared
 * alsql list that DoDownload flushes after each device.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using System.Threading;
using CommLibrary;
using SDKLibrary;
using TRAC2000ELDLL = SDKLibrary.THDACS;
using HAC101Info = LorsaTia.Rac2000Info;
using BusinessObjectAccess;
using EvbeVex;
using System.Runtime.InteropServices;
using MultiLanguage;
using LanmeLor.Properties;

namespace LanmeLor
{
    public class ucElevatorAADownload : HDLanguageUserControl
    {
        /// <summary>
        /// Statement runner shared by DoDownload's batch flushes, the per-card update callbacks and
        /// the card builders; getDeviceSlave creates its own instance instead.
        /// </summary>
        private Operation op = new Operation();
        /// <summary>
        /// Bytes per time-slot row: eight start/end pairs of four bytes. The same size is used for
        /// each column block of a HAC weekly record, so both layouts advance in steps of 32.
        /// </summary>
        private const int TIMESECLEN = 32;
        /// <summary>
        /// Bytes per weekly group in the RAC week table, one for each of TSG1..TSG6 and TSG0. The
        /// 1778-byte buffer is 254 groups of 7.
        /// </summary>
        private const int WEEKTIMELEN = 7;
        /// <summary>
        /// Bytes per RAC holiday entry: month, day and time-slot number. The entries follow the
        /// single year byte at the start of the holiday buffer.
        /// </summary>
        private const int HOLIDAYLEN = 3;
        /// <summary>
        /// Public busy flag. It is true from the moment DoDownload passes its checks until its
        /// finally block runs, including after an exception or a stop.
        /// </summary>
        public bool DownloadNow = false;
        /// <summary>
        /// Pending AuthDevice statements from the success callbacks. It is flushed when it holds
        /// more than 100 entries and again after each device, and cleared before each RAC device
        /// starts.
        /// </summary>
        private ArrayList alsql = new ArrayList();
        /// <summary>
        /// Ready-quoted, comma-separated DeviceType_Id list placed inside IN (...) by the device
        /// queries. DoDownload also searches it for "HAC-101" to decide whether the HAC weekly,
        /// holiday and makeup records are built for the whole run.
        /// </summary>
        private string strDeviceName = string.Empty;

        /// <summary>
        /// Delegate AppLog uses to re-invoke itself on the list box's thread.
        /// </summary>
        private delegate void AppLogCallback(string loginfo);
        public delegate void finishjob();
        /// <summary>
        /// Raised by doDirectDL after an auto-mode run, whether or not any device was listed,
        /// except on machines whose name contains the text tested there.
        /// </summary>
        public event finishjob finishjobok;
        /// <summary>
        /// Set by the stop button after confirmation and read by the device loop and both polling
        /// loops. DoDownload resets it at the start of each run, so a stop only affects the run in
        /// progress.
        /// </summary>
        private bool _stopDownload = false;
        /// <summary>
        /// Device list from the last Load or doDirectDL query. It is null until then, or when the
        /// query returns null. Its first table carries the IsDownload column that the grid's check
        /// box edits.
        /// </summary>
        private DataSet dsDevice = null;
        /// <summary>
        /// Set only by doDirectDL. In auto mode every listed device is marked and the download
        /// starts at once.
        /// </summary>
        private bool bDLAuto = false;
        /// <summary>
        /// Set only by doDirectDL. Through the radio buttons it chooses change download over full
        /// download.
        /// </summary>
        private bool bDLDiff = false;
        /// <summary>
        /// Designer container that owns bindingSourceElv and is released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 建構元
        /// </summary>
        public ucElevatorAADownload()
        {
            // The controls must exist before the resource and SDK setup, and Load later binds the
            // grid created here.
            InitializeComponent();
            RMMessageResource = Resources.ResourceManager;
            byte[] bExp = new byte[3];
            // The SDK is given a zeroed three-byte agent code before any device work. The other
            // constructor and doDirectDL make the same call.
            TRAC2000ELDLL.hacSetAgentCode(0, bExp, 3, 0, 0);
            // The default is a quoted SQL list, because the value is placed directly inside IN
            // (...).
            strDeviceName = "'HDE-100'";
        }

        /// <summary>
        /// 建構元
        /// </summary>
        public ucElevatorAADownload(string strDevice)
        {
            InitializeComponent();
            RMMessageResource = Resources.ResourceManager;
            byte[] bExp = new byte[3];
            TRAC2000ELDLL.hacSetAgentCode(0, bExp, 3, 0, 0);
            // strDevice is placed inside IN (...) as it stands, so it must already be quoted, for
            // example "'HAC-101PE','HDE-120'". A list containing "HAC-101" also switches
            // DoDownload to HAC record building.
            strDeviceName = strDevice;
        }

        /// <summary>
        /// Handles the control's Load event, which InitializeComponent wires. It queries the device
        /// list, binds it to the grid through bindingSourceElv and applies the HCOSCheck setting.
        /// Every row starts with IsDownload 0, so nothing is selected until the user ticks a box or
        /// picks download-all.
        /// </summary>
        private void ucElevatorAADownload_Load(object sender, EventArgs e)
        {
            // Only top-level devices are listed: those with no parent device, of the requested
            // types, and with IsDelete not '0'. strDeviceName is inserted as a ready-quoted IN
            // list.
            string strElevator = string.Format("SELECT a.DeployDevice_Id,a.DeviceType_Id,a.DeployDevice_No,a.DeployDeviceName,a.DeployDevice_Ip, a.DeployConnType,"
                                + "a.IP_Port,a.BaudRate,a.Param1,b.Door1SwipPass,b.Door2SwipPass,0 as IsDownload "
                                + "FROM DeployDevice a  left join DeployDeviceConfig b on a.DeployDevice_Id=b.DeployDevice_Id "
                                + "where (dep_deploydevice_id is null or dep_deploydevice_id='') and DeviceType_ID in ({0}) and IsDelete<>'0'",
                                strDeviceName);
            // A null result leaves dsDevice null. The binding source then keeps no table, and the
            // download button shows a message and stops.
            dsDevice = ConnectionData.AccessDB.Query(strElevator);


            if (dsDevice != null)
                bindingSourceElv.DataSource = dsDevice.Tables[0];
            // Mono binds the grid's columns when the grid takes its source, so the grid takes it
            // again now that the source has its table.
            dgvElvList.DataSource = null;
            dgvElvList.DataSource = bindingSourceElv;

            XmlINI Ini = new XmlINI();
            // The key is read through XmlINI with an empty default, so a missing key behaves like
            // any value other than "Y".
            string cHCOS = Ini.GetKey("HCOSCheck", "");
            // With HCOSCheck "Y" the access permission option is hidden and forced off.
            if (cHCOS == "Y")
            {
                chkAccessAuth.Visible = false;
                chkAccessAuth.Checked = false;
            }
        }

        /// <summary>
        /// Runs a download without user input. It sets the device list and modes from the
        /// arguments, re-queries the devices, and in auto mode marks every row and calls DoDownload
        /// synchronously. _bDLDiff picks change download and _DLStaus picks auto mode. With auto
        /// mode off, only the list and the radio buttons change.
        /// </summary>
        public void doDirectDL(string strDevice, bool _bDLDiff, bool _DLStaus)
        {
            byte[] bExp = new byte[3];
            TRAC2000ELDLL.hacSetAgentCode(0, bExp, 3, 0, 0);
            strDeviceName = strDevice;
            bDLAuto = _DLStaus;
            bDLDiff = _bDLDiff;
            // The radio buttons are set from the arguments so that DoDownload reads the chosen
            // mode from the controls.
            rdbDownLoadAll.Checked = bDLAuto;
            // rdbAllDownLoad is the full/change choice that DoDownload reads. The two buttons are
            // set together so that exactly one is checked.
            rdbAllDownLoad.Checked = !bDLDiff;
            rdbDiffDownLoad.Checked = bDLDiff; ;

            // Setting rdbDownLoadAll above can fire its CheckedChanged handler. That handler
            // writes IsDownload into whatever table the binding source still holds, before this
            // query replaces it. The auto branch below then marks the new rows itself.
            string strElevator = string.Format(" SELECT a.DeployDevice_Id,a.DeviceType_Id,a.DeployDevice_No,a.DeployDeviceName,a.DeployDevice_Ip, a.DeployConnType,"
                                + " a.IP_Port,a.BaudRate,a.Param1,b.Door1SwipPass,b.Door2SwipPass,0 as IsDownload "
                                + " FROM DeployDevice a  left join DeployDeviceConfig b on a.DeployDevice_Id=b.DeployDevice_Id "
                                + " where (dep_deploydevice_id is null or dep_deploydevice_id='') and DeviceType_ID in ({0}) and IsDelete<>'0'",
                                strDeviceName);
            // The result replaces the previous dsDevice, so DoDownload works on this query's rows.
            dsDevice = ConnectionData.AccessDB.Query(strElevator);
            if (dsDevice != null)
                bindingSourceElv.DataSource = dsDevice.Tables[0];
            // In auto mode every listed device is marked and the download starts without user
            // input. The finish event is raised afterwards whether or not any device existed.
            if (bDLAuto)
            {
                //自動下載模式的話，直接下載，不用等勾選與否
                if ((dsDevice != null) && (dsDevice.Tables[0].Rows.Count > 0))
                {
                    // Access permissions are forced on, which also meets DoDownload's rule that at
                    // least one data type is ticked. The other data check boxes keep their state.
                    chkAccessAuth.Checked = true;
                    foreach (DataRowView rv in bindingSourceElv)
                    {
                        rv["IsDownload"] = true;

                        // EndEdit after each row commits the change before the next row is edited
                        // and before DoDownload builds its filtered view.
                        bindingSourceElv.EndEdit();
                    }
                    // Runs to completion on this thread, so the finish event below is raised only
                    // after it returns.
                    DoDownload();
                }
                // The finish event is not raised when the machine name contains "KANGAROO".
                if (Environment.MachineName.Contains("KANGAROO") == false)
                {
                    if (finishjobok != null)
                        finishjobok();
                }
            }
        }

        /// <summary>
        /// Handles the download button. The null check covers a Load query that returned nothing,
        /// because DoDownload indexes dsDevice without checking.
        /// </summary>
        private void btnElDownLoad_Click(object sender, EventArgs e)
        {
            if (dsDevice == null)
            {
                MessageBox.Show(GetString("STR_ucElevatorAADownload_002"));
                return;
            }
            DoDownload();
        }

        /// <summary>
        /// 下載選取電梯的時段、時區、假日與權限
        /// </summary>
        public void DoDownload()
        {
            // A separate view is filtered so the grid's own view is not disturbed. dsDevice must
            // be non-null here; the button handler and doDirectDL check this before calling.
            DataView dvSelect = new DataView(dsDevice.Tables[0]);
            // Only rows whose IsDownload is 1 count as selected. The default value of 0 comes from
            // the load query.
            dvSelect.RowFilter = "IsDownload=1";
            if (dvSelect.Count == 0)
            {
                MessageBox.Show(GetString("STR_ucElevatorAADownload_001"));
                return;
            }
            // At least one data type must be ticked, otherwise nothing would be sent.
            if (!ckbHoliday.Checked && !ckbTimeZone.Checked && !ckbZone.Checked && !chkAccessAuth.Checked)
            {
                MessageBox.Show(GetString("STR_ucElevatorAADownload_003"));
                return;
            }

            // From here the controls are locked for the run, and the finally block below restores
            // them whatever happens. The log list is emptied so that it shows only this run.
            lbInfo.Items.Clear();
            _stopDownload = false;
            progressBarDownload.Value = 0;
            DownloadNow = true;
            btnElDownLoad.Enabled = false;
            buttonStopDown.Enabled = true;
            // Locking the option panel keeps the check boxes and radio buttons fixed while the run
            // reads them for each device.
            splitContainer3.Panel1.Enabled = false;
            dgvElvList.Enabled = false;
            try
            {
                // One '0'/'1' flag per data type, in the order time slots, weekly groups,
                // holidays, with the access flag added per device. With only time slots and access
                // ticked, the tag becomes "1001".
                string strDownloadTag = string.Empty;
                // Module type "1" selects the generic rows of timesec, TimeGroup and Holiday. The
                // HAC branch switches to "7" and reads its own rows.
                string strModuleType = "1";

                //時段
                byte[] bTimeSec = FillByte(new byte[4096], 0xFF);
                // The time-slot buffer is filled with 0xFF first, so unticked data, missing rows
                // and skipped slots all reach the device as 0xFF.
                if (ckbZone.Checked)
                {
                    strDownloadTag += "1";
                    // TimeSec_Id 0 is excluded and rows are sorted by id, but the buffer offset
                    // comes from the row's position, not its id. The third returned row lands at
                    // offset 64 whatever its id is.
                    DataSet dsTimeSec = ConnectionData.AccessDB.Query("select TimeSec_Id,TimeSecStart1,timeSecEnd1,TimeSecStart2,timeSecEnd2,TimeSecStart3,timeSecEnd3,TimeSecStart4,timeSecEnd4,TimeSecStart5,timeSecEnd5,TimeSecStart6,timeSecEnd6,TimeSecStart7,timeSecEnd7,TimeSecStart8,timeSecEnd8 from timesec where ModuleType='" + strModuleType + "' and TimeSec_Id<>0  order by timeSec_ID");
                    for (int idx = 0; idx < dsTimeSec.Tables[0].Rows.Count; idx++)
                    {
                        // Rows beyond index 127 would write past the 4096-byte buffer (128 * 32),
                        // so the loop stops there.
                        if (idx > 127)
                            break;
                        DataRow dr = dsTimeSec.Tables[0].Rows[idx];
                        for (int iSlot = 1; iSlot <= 8; iSlot++)
                        {
                            // A slot is skipped if either end is NULL or shorter than four
                            // characters. Its four bytes then keep 0xFF.
                            if (dr["TimeSecStart" + iSlot] == DBNull.Value || dr["timeSecEnd" + iSlot] == DBNull.Value)
                                continue;
                            // Parsing happens outside the per-device catch. A non-hex character in
                            // a time text therefore throws a FormatException out of DoDownload,
                            // after the finally block has restored the controls.
                            string strStart = dr["TimeSecStart" + iSlot].ToString().Trim();
                            string strEnd = dr["timeSecEnd" + iSlot].ToString().Trim();
                            if (strStart.Length < 4 || strEnd.Length < 4)
                                continue;
                            // Each time slot row takes TIMESECLEN (32) bytes: eight start/end
                            // pairs of 4 bytes each. For row 2, slot 3 the offset is 2*32 + 2*4 =
                            // 72. The 4096-byte buffer holds exactly 128 rows, which is why rows
                            // past index 127 are dropped.
                            int iPos = idx * TIMESECLEN + (iSlot - 1) * 4;
                            // "HHmm" text is parsed as hex, so each two-digit pair goes into one
                            // byte as packed BCD. For example, "0830" becomes 0x08 0x30, not 8 and
                            // 30. Bytes for empty or short slots stay 0xFF.
                            bTimeSec[iPos] = byte.Parse(strStart.Substring(0, 2), NumberStyles.HexNumber);
                            bTimeSec[iPos + 1] = byte.Parse(strStart.Substring(2, 2), NumberStyles.HexNumber);
                            bTimeSec[iPos + 2] = byte.Parse(strEnd.Substring(0, 2), NumberStyles.HexNumber);
                            bTimeSec[iPos + 3] = byte.Parse(strEnd.Substring(2, 2), NumberStyles.HexNumber);
                        }
                    }
                }
                else
                    strDownloadTag += "0";

                //時區
                byte[] bWeek = FillByte(new byte[1778], 0xFF);
                // Ticking the weekly-group option adds its flag. When it is unticked, the whole
                // 1778-byte table stays 0xFF but is still handed to RAC devices.
                if (ckbTimeZone.Checked)
                {
                    strDownloadTag += "1";
                    // Groups are placed by row position in TimeSecGP_id order, so a gap in the ids
                    // moves later groups down by one slot.
                    DataSet dsTimeGroup = ConnectionData.AccessDB.Query("select TimeSecGP_id,TSG1,TSG2,TSG3,TSG4,TSG5,TSG6,TSG0 from TimeGroup where ModuleType='" + strModuleType + "' order by TimeSecGP_id");
                    for (int idx = 0; idx < dsTimeGroup.Tables[0].Rows.Count; idx++)
                    {
                        // 254 groups of 7 bytes fill the 1778-byte buffer exactly, so the 255th
                        // row and later are dropped.
                        if (idx > 253)
                            break;
                        DataRow dr = dsTimeGroup.Tables[0].Rows[idx];
                        // Each weekly group takes WEEKTIMELEN (7) bytes. TSG1..TSG6 fill bytes
                        // 0..5 and TSG0 goes last at byte 6. Row 3 starts at offset 21.
                        bWeek[idx * WEEKTIMELEN] = dr["TSG1"].ToString() == string.Empty ? (byte)0xff : Convert.ToByte(dr["TSG1"]);
                        bWeek[idx * WEEKTIMELEN + 1] = dr["TSG2"].ToString() == string.Empty ? (byte)0xff : Convert.ToByte(dr["TSG2"]);
                        bWeek[idx * WEEKTIMELEN + 2] = dr["TSG3"].ToString() == string.Empty ? (byte)0xff : Convert.ToByte(dr["TSG3"]);
                        bWeek[idx * WEEKTIMELEN + 3] = dr["TSG4"].ToString() == string.Empty ? (byte)0xff : Convert.ToByte(dr["TSG4"]);
                        bWeek[idx * WEEKTIMELEN + 4] = dr["TSG5"].ToString() == string.Empty ? (byte)0xff : Convert.ToByte(dr["TSG5"]);
                        bWeek[idx * WEEKTIMELEN + 5] = dr["TSG6"].ToString() == string.Empty ? (byte)0xff : Convert.ToByte(dr["TSG6"]);
                        bWeek[idx * WEEKTIMELEN + 6] = dr["TSG0"].ToString() == string.Empty ? (byte)0xff : Convert.ToByte(dr["TSG0"]);
                    }
                }
                else
                    strDownloadTag += "0";

                //假日 (今年與明年)
                byte[] bHoliday = FillByte(new byte[601], 0xFF);
                // Byte 0 holds the year offset as BCD: an offset of 25 is written as 0x25, because
                // the decimal text is parsed as base 16. Holiday entries start at byte 1.
                bHoliday[0] = Convert.ToByte(Convert.ToInt16((DateTime.Now.Year - 2000).ToString(), 16));
                // If holidays are unticked, every entry stays 0xFF, but byte 0 still carries the
                // year written above.
                if (ckbHoliday.Checked)
                {
                    strDownloadTag += "1";
                    // Holiday_Date is compared as text between yyyy0101 and yyyy1231, so only
                    // eight-character dates of the current year match. Four-character dates are
                    // not read on this path.
                    DataSet dsHoliday = ConnectionData.AccessDB.Query(string.Format("select Holiday_Date,Holiday_TimeSec from Holiday where Holiday_Date>='{0}0101' and Holiday_Date<='{0}1231' and  ModuleType='" + strModuleType + "'  order by Holiday_Date", DateTime.Now.Year));
                    for (int idx = 0; idx < dsHoliday.Tables[0].Rows.Count; idx++)
                    {
                        // This year's holidays take entries 0..99. Entries 100..199 are reserved
                        // for next year, so the buffer is 1 + 200*3 = 601 bytes.
                        if (idx > 99)
                            break;
                        DataRow dr = dsHoliday.Tables[0].Rows[idx];
                        // A NULL date skips the row without using its slot, so later entries keep
                        // their positions.
                        if (dr["Holiday_date"] == DBNull.Value)
                            continue;
                        string strDate = dr["Holiday_date"].ToString().Trim();
                        // Dates not exactly eight characters long are skipped. Their entry keeps
                        // 0xFF, but the index still advances, leaving a gap.
                        if (strDate.Length != 8)
                            continue;
                        // Each holiday takes HOLIDAYLEN (3) bytes after the year byte: month
                        // (BCD), day (BCD) and the time-slot number. Index idx starts at 1 +
                        // idx*3. Month and day come from positions 4 and 6 of a yyyyMMdd string.
                        bHoliday[idx * HOLIDAYLEN + 1] = byte.Parse(strDate.Substring(4, 2), NumberStyles.HexNumber);
                        bHoliday[idx * HOLIDAYLEN + 2] = byte.Parse(strDate.Substring(6, 2), NumberStyles.HexNumber);
                        // Holiday_TimeSec must hold a number in 0..255. A NULL or a larger value
                        // makes Convert.ToByte throw out of DoDownload.
                        bHoliday[idx * HOLIDAYLEN + 3] = Convert.ToByte(dr["Holiday_TimeSec"]);
                    }
                    // The same query for next year. Its entries go into the second half of the
                    // buffer, so this year's count does not shift them.
                    DataSet dsHolidayNext = ConnectionData.AccessDB.Query(string.Format("select Holiday_Date,Holiday_TimeSec from Holiday where Holiday_Date>='{0}0101' and Holiday_Date<='{0}1231' and ModuleType='" + strModuleType + "' order by Holiday_Date", DateTime.Now.Year + 1));
                    for (int idx = 0; idx < dsHolidayNext.Tables[0].Rows.Count; idx++)
                    {
                        if (idx > 99)
                            break;
                        DataRow dr = dsHolidayNext.Tables[0].Rows[idx];
                        if (dr["Holiday_date"] == DBNull.Value)
                            continue;
                        string strDate = dr["Holiday_date"].ToString().Trim();
                        if (strDate.Length != 8)
                            continue;
                        // Next year's holidays are shifted by 100 entries. Entry 0 of next year
                        // starts at 1 + 100*3 = 301.
                        bHoliday[(idx + 100) * HOLIDAYLEN + 1] = byte.Parse(strDate.Substring(4, 2), NumberStyles.HexNumber);
                        bHoliday[(idx + 100) * HOLIDAYLEN + 2] = byte.Parse(strDate.Substring(6, 2), NumberStyles.HexNumber);
                        bHoliday[(idx + 100) * HOLIDAYLEN + 3] = Convert.ToByte(dr["Holiday_TimeSec"]);
                    }
                }
                else
                    strDownloadTag += "0";

                // The filter is cleared so that the device loop below sees every row. Rows that
                // are not selected are skipped by their IsDownload value.
                dsDevice.Tables[0].DefaultView.RowFilter = "";
                // lstHACWeek gets one 264-byte record per weekly group; the holiday and makeup
                // lists get one record each. All three stay empty when their option is unticked or
                // strDeviceName has no "HAC-101".
                List<byte[]> lstHACWeek = new List<byte[]>();
                List<byte[]> lstHACHoliday = new List<byte[]>();
                List<byte[]> lstHACMakeup = new List<byte[]>();
                // Device types in this quoted list go through the HAC101Download path. All others
                // use Rac2000ELDownload.
                string strHACDevice = "'HAC-101PE','HAC-101PM','HDE-120'";
                // The test is on the control's device list, not on each row. HAC records are
                // therefore built once per run and shared by every HAC device.
                if (strDeviceName.IndexOf("HAC-101") > -1)
                {
                    // For HAC-101 devices the tag is rebuilt: its first character is fixed at "0",
                    // then the zone and holiday flags are added, and the access flag is added per
                    // device. Module type 7 selects that device family's time data.
                    strDownloadTag = "0";
                    strModuleType = "7";
                    if (ckbZone.Checked)
                    {
                        strDownloadTag += "1";
                        // This query is not sorted and does not exclude TimeSec_Id 0. Slots are
                        // looked up by id through Select below, so row order does not matter.
                        DataSet dsTimeSec = ConnectionData.AccessDB.Query("select TimeSec_Id,TimeSecStart1,timeSecEnd1,TimeSecStart2,timeSecEnd2,TimeSecStart3,timeSecEnd3,TimeSecStart4,timeSecEnd4,TimeSecStart5,timeSecEnd5,TimeSecStart6,timeSecEnd6,TimeSecStart7,timeSecEnd7,TimeSecStart8,timeSecEnd8 from timesec where ModuleType='" + strModuleType + "'");
                        // TSG7 is read in addition to the seven generic columns, giving the eight
                        // 32-byte blocks of each record.
                        DataSet dsTimeGroup = ConnectionData.AccessDB.Query("select TSG1,TSG2,TSG3,TSG4,TSG5,TSG6,TSG0,TSG7 from TimeGroup where ModuleType='" + strModuleType + "' order by TimeSecGP_id");
                        for (int idx = 0; idx < dsTimeGroup.Tables[0].Rows.Count; idx++)
                        {
                            // At most 128 weekly records are built; the 129th group and later are
                            // dropped.
                            if (idx > 127)
                                break;
                            DataRow drGroup = dsTimeGroup.Tables[0].Rows[idx];
                            // Layout of one 264-byte weekly record: 6 header bytes, then 8 columns
                            // * TIMESECLEN (32), then 2 trailing bytes (6 + 256 + 2). Bytes 0..1
                            // hold the 1-based group number, low byte first. Bytes 2..5 are fixed
                            // values.
                            byte[] bWeekData = FillByte(new byte[264], 0xFF);
                            // Group number, low byte then high byte. For idx 299 the number 300 is
                            // written as 0x2C, 0x01.
                            bWeekData[0] = (byte)(idx + 1);
                            bWeekData[1] = (byte)((idx + 1) >> 8);
                            bWeekData[2] = 0x01;
                            bWeekData[3] = 0x01;
                            bWeekData[4] = 0x12;
                            bWeekData[5] = 0x31;
                            int iPos = 6;
                            // The column order here fixes the order of the eight 32-byte blocks in
                            // the record. TSG0 comes after TSG6 and TSG7 comes last.
                            string[] arrGroupCols = new string[] { "TSG1", "TSG2", "TSG3", "TSG4", "TSG5", "TSG6", "TSG0", "TSG7" };
                            foreach (string strCol in arrGroupCols)
                            {
                                // An empty group column or a time-slot id with no match leaves
                                // that 32-byte block at 0xFF. The position still advances, so
                                // later columns keep their fixed offsets.
                                if (drGroup[strCol].ToString() == string.Empty)
                                {
                                    iPos += TIMESECLEN;
                                    continue;
                                }
                                // DataTable.Select builds a filter expression from the column
                                // text. This relies on TimeSec_Id holding a plain number.
                                DataRow[] drSec = dsTimeSec.Tables[0].Select("TimeSec_Id=" + drGroup[strCol].ToString());
                                if (drSec.Length < 1)
                                {
                                    iPos += TIMESECLEN;
                                    continue;
                                }
                                for (int iSlot = 1; iSlot <= 8; iSlot++)
                                {
                                    string strStart = drSec[0]["TimeSecStart" + iSlot].ToString();
                                    string strEnd = drSec[0]["timeSecEnd" + iSlot].ToString();
                                    // A NULL slot column reads as empty text and leaves its four
                                    // bytes at 0xFF. Values here are neither trimmed nor
                                    // length-checked, so text shorter than four characters makes
                                    // Substring throw out of DoDownload.
                                    if (strStart.Equals(string.Empty) || strEnd.Equals(string.Empty))
                                        continue;
                                    // Slot offset within the record. Column block at iPos = 38,
                                    // slot 2 gives 38 + 4 = 42. The bytes are BCD, as in the
                                    // generic time-slot table.
                                    int iSlotPos = iPos + (iSlot - 1) * 4;
                                    bWeekData[iSlotPos] = byte.Parse(strStart.Substring(0, 2), NumberStyles.HexNumber);
                                    bWeekData[iSlotPos + 1] = byte.Parse(strStart.Substring(2, 2), NumberStyles.HexNumber);
                                    bWeekData[iSlotPos + 2] = byte.Parse(strEnd.Substring(0, 2), NumberStyles.HexNumber);
                                    bWeekData[iSlotPos + 3] = byte.Parse(strEnd.Substring(2, 2), NumberStyles.HexNumber);
                                }
                                iPos += TIMESECLEN;
                            }
                            // After all eight blocks iPos is 262, so these two bytes are the last
                            // two of the record.
                            bWeekData[iPos] = 1;
                            bWeekData[iPos + 1] = 1;
                            lstHACWeek.Add(bWeekData);
                        }
                    }
                    else
                        strDownloadTag += "0";

                    if (ckbHoliday.Checked)
                    {
                        strDownloadTag += "1";
                        // Recurring holidays are stored as MMdd. The union prefixes them with
                        // "9999" so that every row is eight characters and can be split into four
                        // BCD byte pairs.
                        DataSet dsHoliday = ConnectionData.AccessDB.Query(string.Format("select distinct Holiday_Date from Holiday where Holiday_Date>='{0}0101' and Holiday_Date<='{0}1231' and  (ModuleType='" + strModuleType + "') and len(Holiday_Date)=8 union select '9999'+Holiday_Date from Holiday where Holiday_Date>='0101' and Holiday_Date<='1231' and  ModuleType='" + strModuleType + "' and len(Holiday_Date)=4  order by Holiday_Date", DateTime.Now.Year));
                        // Layout of the holiday record: a 2-byte header (1, 0), then 4-byte
                        // entries (century, year, month, day as BCD), i.e. 2 + 100*4 = 402 bytes.
                        // A recurring date therefore begins 0x99 0x99.
                        byte[] bHolidayData = FillByte(new byte[402], 0xFF);
                        bHolidayData[0] = 1;
                        bHolidayData[1] = 0;
                        // Entry size of the holiday record. It is reused as the makeup entry size
                        // after being reset to 5 below.
                        int iLen = 4;
                        int iCount = 0;
                        for (int idx = 0; idx < dsHoliday.Tables[0].Rows.Count; idx++)
                        {
                            // iCount counts filled entries across both years, so this year and
                            // next year share the 100-entry limit. With 80 dates this year, only
                            // 20 of next year's fit.
                            if (iCount > 99)
                                break;
                            // There is no NULL or length check here. The query's
                            // len(Holiday_Date)=8 filter and the "9999" prefix keep every value
                            // eight characters long for the four Substring calls.
                            string strDate = dsHoliday.Tables[0].Rows[idx]["Holiday_Date"].ToString();
                            // Entry n starts at byte 2 + n*4. iCount carries on into next year's
                            // query below, so those dates follow on without a gap.
                            bHolidayData[iCount * iLen + 2] = byte.Parse(strDate.Substring(0, 2), NumberStyles.HexNumber);
                            bHolidayData[iCount * iLen + 3] = byte.Parse(strDate.Substring(2, 2), NumberStyles.HexNumber);
                            bHolidayData[iCount * iLen + 4] = byte.Parse(strDate.Substring(4, 2), NumberStyles.HexNumber);
                            bHolidayData[iCount * iLen + 5] = byte.Parse(strDate.Substring(6, 2), NumberStyles.HexNumber);
                            iCount++;
                        }
                        // Only dated (eight-character) holidays are taken for next year. The
                        // recurring "9999" rows were already added in the first query.
                        dsHoliday = ConnectionData.AccessDB.Query(string.Format("select distinct Holiday_Date from Holiday where Holiday_Date>='{0}0101' and Holiday_Date<='{0}1231' and  (ModuleType='" + strModuleType + "') and len(Holiday_Date)=8  order by Holiday_Date", DateTime.Now.Year + 1));
                        for (int idx = 0; idx < dsHoliday.Tables[0].Rows.Count; idx++)
                        {
                            if (iCount > 99)
                                break;
                            string strDate = dsHoliday.Tables[0].Rows[idx]["Holiday_Date"].ToString();
                            bHolidayData[iCount * iLen + 2] = byte.Parse(strDate.Substring(0, 2), NumberStyles.HexNumber);
                            bHolidayData[iCount * iLen + 3] = byte.Parse(strDate.Substring(2, 2), NumberStyles.HexNumber);
                            bHolidayData[iCount * iLen + 4] = byte.Parse(strDate.Substring(4, 2), NumberStyles.HexNumber);
                            bHolidayData[iCount * iLen + 5] = byte.Parse(strDate.Substring(6, 2), NumberStyles.HexNumber);
                            iCount++;
                        }
                        lstHACHoliday.Add(bHolidayData);

                        //補班日
                        DataSet dsMakeup = ConnectionData.AccessDB.Query(string.Format("select distinct Holiday_Date,Makeup_date from Holiday where Holiday_Date>='{0}0101' and Holiday_Date<='{1}1231' and  (ModuleType='{2}_Makeup' ) and len(Holiday_Date)=8 ", DateTime.Now.Year, DateTime.Now.Year, strModuleType)
                            + "union select '9999'+Holiday_Date,Makeup_date from Holiday where Holiday_Date>='0101' and Holiday_Date<='1231' and  (ModuleType='" + strModuleType + "_Makeup' ) and len(Holiday_Date)=4  order by Holiday_Date");
                        // Layout of the makeup-day record: a 4-byte header (1, 0, 20, 0), then
                        // 5-byte entries, i.e. 4 + 20*5 = 104 bytes. Byte 2 matches the 20 entries
                        // this buffer can hold.
                        byte[] bMakeupData = FillByte(new byte[104], 0xFF);
                        bMakeupData[0] = 1;
                        bMakeupData[1] = 0;
                        bMakeupData[2] = 20;
                        bMakeupData[3] = 0;
                        // The makeup record uses 5-byte entries, and its count restarts from zero.
                        iLen = 5;
                        iCount = 0;
                        for (int idx = 0; idx < dsMakeup.Tables[0].Rows.Count; idx++)
                        {
                            // 20 entries fill the 104-byte buffer; further rows are dropped.
                            if (iCount > 19)
                                break;
                            DataRow dr = dsMakeup.Tables[0].Rows[idx];
                            string strDate = dr["Holiday_Date"].ToString();
                            // Entry n starts at byte 4 + n*5. The four date bytes come from
                            // yyyyMMdd (or 9999MMdd), each as BCD.
                            bMakeupData[iCount * iLen + 4] = byte.Parse(strDate.Substring(0, 2), NumberStyles.HexNumber);
                            bMakeupData[iCount * iLen + 5] = byte.Parse(strDate.Substring(2, 2), NumberStyles.HexNumber);
                            bMakeupData[iCount * iLen + 6] = byte.Parse(strDate.Substring(4, 2), NumberStyles.HexNumber);
                            bMakeupData[iCount * iLen + 7] = byte.Parse(strDate.Substring(6, 2), NumberStyles.HexNumber);
                            // Makeup_date is parsed whole as hex into one byte. A value longer
                            // than two hex digits would overflow the byte and throw.
                            bMakeupData[iCount * iLen + 8] = byte.Parse(dr["Makeup_date"].ToString(), NumberStyles.HexNumber);
                            iCount++;
                        }
                        lstHACMakeup.Add(bMakeupData);
                    }
                    else
                        strDownloadTag += "0";
                }

                // Counts devices handled in this loop, including one whose download was stopped,
                // and feeds only the progress bar. Rows skipped as unselected or incomplete do not
                // advance it.
                int iDeviceIdx = 0;
                // The whole default view is visited. An exception for one row is caught below, so
                // one bad device does not end the run.
                foreach (DataRowView drv in dsDevice.Tables[0].DefaultView)
                {
                    try
                    {
                        // Only the text "0" is skipped, so any other stored value, such as True,
                        // counts as selected here.
                        if (drv.Row["IsDownload"].ToString() == "0")
                            continue;
                        // The stop flag is checked before each selected device, so a stop takes
                        // effect between devices as well as during one.
                        if (_stopDownload)
                            break;
                        // Rows lacking a device number, connection type or IP are logged and
                        // skipped without advancing iDeviceIdx.
                        if (drv.Row["DeployDevice_No"] == DBNull.Value || drv.Row["DeployDevice_No"].ToString() == string.Empty
                            || drv.Row["DeployConnType"] == DBNull.Value || drv.Row["DeployConnType"].ToString() == string.Empty
                            || drv.Row["DeployDevice_IP"] == DBNull.Value || drv.Row["DeployDevice_IP"].ToString() == string.Empty)
                        {
                            // The log line names the device with its IP, port and baud rate so
                            // that the incomplete entry can be found.
                            AppLog(string.Format("{0}({1}-{2}-{3}-{4})", GetString("STR_ucElevatorAADownload_005"), drv.Row["DeployDeviceName"],
                                drv.Row["DeployDevice_IP"], drv.Row["IP_Port"], drv.Row["BaudRate"]));
                            continue;
                        }

                        // IndexOf is a substring test against the quoted list. Any DeviceType_Id
                        // that appears inside that text counts as a match.
                        if (strHACDevice.IndexOf(drv.Row["DeviceType_Id"].ToString()) > -1)
                        {
                            HAC101Info hacInfo = new HAC101Info();
                            // AllDownload follows the full/change radio button. The same choice
                            // decides below whether GetUniDeviceCard rebuilds or compares the
                            // stored AuthDevice rows.
                            hacInfo.AllDownload = rdbAllDownLoad.Checked;
                            // A DeployDevice_No that is not a number throws here; the catch below
                            // logs the device and moves on.
                            hacInfo.DeviceID = Convert.ToInt32(drv.Row["DeployDevice_No"]);
                            hacInfo.DeviceName = drv.Row["DeployDeviceName"].ToString();
                            hacInfo.DeviceType = drv.Row["DeviceType_Id"].ToString();
                            hacInfo.DeploydevieID = drv.Row["DeployDevice_Id"].ToString();
                            hacInfo.IPCom = drv.Row["DeployDevice_IP"].ToString();
                            // Connection type "0" takes IP_Port; any other value takes BaudRate.
                            // This test is not trimmed, unlike the one in the RAC branch.
                            if (drv.Row["DeployConnType"].ToString().Equals("0"))
                                hacInfo.PortBandrate = Convert.ToInt32(drv.Row["IP_Port"]);
                            else
                                hacInfo.PortBandrate = Convert.ToInt32(drv.Row["BaudRate"]);
                            // The same record lists are handed to every HAC device in this run. A
                            // list is only set when its checkbox produced data.
                            if (lstHACWeek.Count != 0)
                                hacInfo.HACWeek = lstHACWeek;
                            if (lstHACHoliday.Count != 0)
                                hacInfo.HACHoliday = lstHACHoliday;
                            if (lstHACMakeup.Count != 0)
                                hacInfo.HACMakeupDay = lstHACMakeup;
                            // strDownloadTag gets its access flag here, inside the device loop.
                            // From the second device on, the last flag is replaced.
                            if (chkAccessAuth.Checked)
                            {
                                if (strDownloadTag.Length == 4)
                                    strDownloadTag = strDownloadTag.Substring(0, 3) + "1";
                                else
                                    strDownloadTag += "1";
                                // This also rewrites the AuthDevice rows for the device before
                                // anything is sent. In full mode it deletes them and re-inserts
                                // them.
                                hacInfo.DoorCard = GetUniDeviceCard(drv.Row["DeployDevice_Id"].ToString(), rdbAllDownLoad.Checked);
                            }
                            else if (strDownloadTag.Length == 4)
                                strDownloadTag = strDownloadTag.Substring(0, 3) + "0";
                            else
                                strDownloadTag += "0";
                            // Each device gets the tag as it stands after its own access flag was
                            // set. With ckbZone ticked, holidays unticked and access ticked, that
                            // is "0101".
                            hacInfo.DownloadTag = strDownloadTag;

                            // A new download object is made for each device. Its log, success and
                            // failure events are wired before the polling loop, so results reach
                            // AuthDevice through the update callbacks.
                            HAC101Download hacDownload = new HAC101Download(hacInfo);
                            hacDownload.onAppLog += new HAC101Download.AppLogCallback(AppLog);
                            hacDownload.updateOK += new HAC101Download.updatestatusOK(down_updateOK);
                            hacDownload.updateFail += new HAC101Download.updatestatusFail(down_updateFail);
                            // The polling loop runs on the UI thread. DoEvents lets the Stop
                            // button and the download's callbacks run, and the 50 ms sleep limits
                            // how often the loop spins.
                            while (hacDownload.Progress != 100)
                            {
                                Application.DoEvents();
                                if (_stopDownload)
                                {
                                    // The running download is told to stop and polling ends. The
                                    // device loop then sees the flag and leaves before the next
                                    // device.
                                    hacDownload.stop();
                                    break;
                                }
                                // Overall progress = finished devices plus this device's share.
                                // With 4 rows, device index 1 at 50%: 100*1/4 + 50/4 = 25 + 12 =
                                // 37. The count is the whole view, unselected rows included.
                                progressBarDownload.Value = 100 * iDeviceIdx / dsDevice.Tables[0].DefaultView.Count + hacDownload.Progress / dsDevice.Tables[0].DefaultView.Count;
                                Thread.Sleep(50);
                            }
                            // Card results are batched in alsql by the callbacks. The rest is
                            // flushed after each device, so nothing carries over to the next one.
                            if (alsql.Count > 0)
                            {
                                op.ExecuteNoQuery(alsql, true);
                                alsql.Clear();
                            }
                        }
                        else
                        {
                            // Non-HAC devices get the RAC buffers built above, plus their cards
                            // from the external auth class.
                            Rac2000Info racInfo = new Rac2000Info();
                            racInfo.AllDownload = rdbAllDownLoad.Checked;
                            racInfo.DeviceID = Convert.ToInt32(drv.Row["DeployDevice_No"]);
                            racInfo.DeviceName = drv.Row["DeployDeviceName"].ToString();
                            racInfo.DeviceType = drv.Row["DeviceType_Id"].ToString();
                            racInfo.DeploydevieID = drv.Row["DeployDevice_Id"].ToString();
                            // The connection type is trimmed here before the comparison with "0".
                            // IPCom takes the IP in both cases; only the port or baud field
                            // differs.
                            if (drv.Row["DeployConnType"].ToString().Trim() == "0")
                            {
                                racInfo.IPCom = drv.Row["DeployDevice_IP"].ToString();
                                racInfo.PortBandrate = Convert.ToInt32(drv.Row["IP_Port"]);
                            }
                            else
                            {
                                racInfo.IPCom = drv.Row["DeployDevice_IP"].ToString();
                                racInfo.PortBandrate = Convert.ToInt32(drv.Row["BaudRate"]);
                            }
                            // The same three buffers go to every RAC device in the run; they are
                            // built once, before the loop.
                            racInfo.TimeSec = bTimeSec;
                            racInfo.Week = bWeek;
                            racInfo.Holiday = bHoliday;
                            if (chkAccessAuth.Checked)
                            {
                                // The RAC tag is three data flags plus one access flag. From the
                                // second device on, the tag already has four characters, so only
                                // the last one is replaced and the tag stays four long.
                                if (strDownloadTag.Length == 4)
                                    strDownloadTag = strDownloadTag.Substring(0, 3) + "1";
                                else
                                    strDownloadTag += "1";
                                ClassLibraryGroup.AuthDownload.clGetELDeviceAuthInfo getAuthInfo = new ClassLibraryGroup.AuthDownload.clGetELDeviceAuthInfo();
                                // doGetDeviceAuth receives the device id and the full/change
                                // choice. Its NormalCard entries are copied into the elevator card
                                // array below.
                                NormalCard[] authCards = getAuthInfo.doGetDeviceAuth(drv.Row["DeployDevice_Id"].ToString(), rdbAllDownLoad.Checked);
                                // DoorCard is resized to the number of returned cards. Each entry
                                // is then filled field by field from the NormalCard result.
                                Array.Resize<NormalCardEL>(ref racInfo.DoorCard, authCards.Length);
                                for (int idx = 0; idx < authCards.Length; idx++)
                                {
                                    racInfo.DoorCard[idx].EmpNo = authCards[idx].EmpNo;
                                    racInfo.DoorCard[idx].EmpID = authCards[idx].EmpID;
                                    // DeviceID is set from the row's DeployDevice_Id rather than
                                    // copied from the returned card, so the update callbacks match
                                    // AuthDevice rows for this device.
                                    racInfo.DoorCard[idx].DeviceID = drv.Row["DeployDevice_Id"].ToString();
                                    racInfo.DoorCard[idx].CardID = authCards[idx].CardID;
                                    racInfo.DoorCard[idx].DeleteOnly = authCards[idx].DeleteOnly;
                                    racInfo.DoorCard[idx].ElvAuth = authCards[idx].ElvAuth;
                                    // The card's status value goes into the Holiday field of the
                                    // elevator card.
                                    racInfo.DoorCard[idx].Holiday = authCards[idx].status;
                                    racInfo.DoorCard[idx].timeIndex = authCards[idx].timeIndex;
                                    racInfo.DoorCard[idx].iCardType = 0;
                                }
                            }
                            else
                            {
                                if (strDownloadTag.Length == 4)
                                    strDownloadTag = strDownloadTag.Substring(0, 3) + "0";
                                else
                                    strDownloadTag += "0";
                            }
                            // As in the HAC branch, the tag is four characters long from the first
                            // device on. With time slots, weekly groups and access ticked but no
                            // holidays, it is "1101".
                            racInfo.DownloadTag = strDownloadTag;
                            // An empty DeviceType_Id falls back to "RAC2000P".
                            if (string.IsNullOrEmpty(racInfo.DeviceType))
                                racInfo.DeviceType = "RAC2000P";

                            Rac2000ELDownload racDownload = new Rac2000ELDownload(racInfo);
                            racDownload.onAppLog += new Rac2000ELDownload.AppLogCallback(AppLog);
                            racDownload.updateOK += new Rac2000ELDownload.updatestatusOK(down_updateOK);
                            racDownload.updateFail += new Rac2000ELDownload.updatestatusFail(down_updateFail);
                            // The batch is cleared before this device starts, so only this
                            // device's card results are written after it finishes.
                            alsql.Clear();
                            // Polling ends when Progress reaches exactly 100 or the stop flag is
                            // seen. A download that does not report 100 keeps this loop running
                            // until the user stops it.
                            while (racDownload.Progress != 100)
                            {
                                Application.DoEvents();
                                if (_stopDownload)
                                {
                                    racDownload.stop();
                                    break;
                                }
                                // Same progress formula as the HAC branch. Integer division drops
                                // fractions: with a view of 5 rows, device 0 at 30% shows 0 + 6 =
                                // 6.
                                progressBarDownload.Value = 100 * iDeviceIdx / dsDevice.Tables[0].DefaultView.Count + racDownload.Progress / dsDevice.Tables[0].DefaultView.Count;
                                Thread.Sleep(50);
                            }
                            if (alsql.Count > 0)
                            {
                                op.ExecuteNoQuery(alsql, true);
                                alsql.Clear();
                            }
                        }
                        // Only devices that get through without an exception advance here; the
                        // catch advances the index for the rest.
                        iDeviceIdx++;
                    }
                    catch (Exception ex)
                    {
                        // A failing device still advances the index, so progress for later devices
                        // stays in step. The error is logged and the loop goes on to the next
                        // device.
                        iDeviceIdx++;
                        // Exceptions from either branch, including bad numbers and failures while
                        // building cards, end up here with the device's name, IP, port and baud
                        // rate.
                        AppLog(string.Format("({0}-{1}-{2}-{3}){4}{5}", drv.Row["DeployDeviceName"], drv.Row["DeployDevice_IP"], drv.Row["IP_Port"],
                            drv.Row["BaudRate"], GetString("STR_ucElevatorAADownload_006"), ex.Message));
                    }
                }
            }
            finally
            {
                // The finally block puts the controls back even after an exception or a stop. The
                // grid stays disabled while "download all" is selected.
                DownloadNow = false;
                btnElDownLoad.Enabled = true;
                buttonStopDown.Enabled = false;
                splitContainer3.Panel1.Enabled = true;
                dgvElvList.Enabled = !rdbDownLoadAll.Checked;
                progressBarDownload.Value = 0;
            }
        }

        /// <summary>
        /// For example, O'Brien becomes O''Brien. The callbacks and the add, update and delete-mark
        /// statements in GetUniDeviceCard pass their values through this.
        /// </summary>
        private static string SqlText(string value)
        {
            // Doubles single quotes so the value can be placed inside a quoted SQL literal. Null
            // is passed through.
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// Failures are written at once, not batched. They set DLFlag 'X' and store the device's
        /// DLStatus text.
        /// </summary>
        private void down_updateFail(NormalCard nCard)
        {

            // The attempt time goes into LastSuccessTime and LastSuccessDate even on failure,
            // taken from the local clock as HH:mm:ss and yyyy-MM-dd.
            string strUpdate = "UPDATE AuthDevice SET LastSuccessTime='" + DateTime.Now.ToString("HH:mm:ss") + "',LastSuccessDate='" + DateTime.Now.ToString("yyyy-MM-dd")
                               + "'" + ",DLFlag='X', DLStatus='" + SqlText(nCard.DLStatus) + "' WHERE emp_id='" + SqlText(nCard.EmpID) + "' and Card_Id='" + SqlText(nCard.CardID)
                               + "' and DeployDevice_id='" + SqlText(nCard.DeviceID) + "'";
            // Runs at once, so a failure row is updated even while a batch of successes is still
            // pending in alsql.
            op.ExecuteNoQuery(strUpdate);
        }

        /// <summary>
        /// Success callback for NormalCard results. It queues the statement instead of running it,
        /// so the rows change only when alsql is flushed here or by DoDownload.
        /// </summary>
        private void down_updateOK(NormalCard nCard)
        {
            string strUpdate = "";
            // "DELOK" means the card was removed from the device, so its AuthDevice row is
            // deleted. Any other success updates the row to DLFlag 'OK'.
            if (nCard.DLStatus == "DELOK")
            {
                strUpdate = "DELETE FROM AuthDevice WHERE emp_id='" + SqlText(nCard.EmpID) + "' and Card_Id='" + SqlText(nCard.CardID) + "' and DeployDevice_id='" + SqlText(nCard.DeviceID) + "'";
            }
            else
            {
                strUpdate = "UPDATE AuthDevice SET LastSuccessTime='" + DateTime.Now.ToString("HH:mm:ss") + "',LastSuccessDate='" + DateTime.Now.ToString("yyyy-MM-dd")
                                  + "'" + ",DLFlag='OK', DLStatus='" + SqlText(nCard.DLStatus) + "' WHERE emp_id='" + SqlText(nCard.EmpID) + "' and Card_Id='" + SqlText(nCard.CardID) + "' and DeployDevice_id='"
                                  + SqlText(nCard.DeviceID) + "'";
            }

            alsql.Add(strUpdate);

            // The batch is flushed when it goes over 100, i.e. every 101 statements. The rest is
            // flushed by DoDownload when the device finishes.
            if (alsql.Count > 100) //批次更新
            {
                op.ExecuteNoQuery(alsql, true);
                alsql.Clear();
            }
        }

        /// <summary>
        /// Builds the same statement as the NormalCard failure overload, from the NormalCardEL
        /// fields.
        /// </summary>
        private void down_updateFail(NormalCardEL nCard)
        {

            string strUpdate = "UPDATE AuthDevice SET LastSuccessTime='" + DateTime.Now.ToString("HH:mm:ss") + "',LastSuccessDate='" + DateTime.Now.ToString("yyyy-MM-dd")
                               + "'" + ",DLFlag='X', DLStatus='" + SqlText(nCard.DLStatus) + "' WHERE emp_id='" + SqlText(nCard.EmpID) + "' and Card_Id='" + SqlText(nCard.CardID)
                               + "' and DeployDevice_id='" + SqlText(nCard.DeviceID) + "'";
            op.ExecuteNoQuery(strUpdate);
        }

        /// <summary>
        /// Same rules as the NormalCard overload; this one is the RAC download callback.
        /// </summary>
        private void down_updateOK(NormalCardEL nCard)
        {

            string strUpdate = "";
            if (nCard.DLStatus == "DELOK")
            {
                strUpdate = "DELETE FROM AuthDevice WHERE emp_id='" + SqlText(nCard.EmpID) + "' and Card_Id='" + SqlText(nCard.CardID) + "' and DeployDevice_id='" + SqlText(nCard.DeviceID) + "'";
            }
            else
            {
                strUpdate = "UPDATE AuthDevice SET LastSuccessTime='" + DateTime.Now.ToString("HH:mm:ss") + "',LastSuccessDate='" + DateTime.Now.ToString("yyyy-MM-dd")
                                  + "'" + ",DLFlag='OK', DLStatus='" + SqlText(nCard.DLStatus) + "' WHERE emp_id='" + SqlText(nCard.EmpID) + "' and Card_Id='" + SqlText(nCard.CardID) + "' and DeployDevice_id='"
                                  + SqlText(nCard.DeviceID) + "'";
            }

            alsql.Add(strUpdate);

            if (alsql.Count > 100) //批次更新
            {
                op.ExecuteNoQuery(alsql, true);
                alsql.Clear();
            }
        }

        /// <summary>
        /// Download callbacks may call this from any thread; it re-invokes itself on the list box's
        /// thread before touching the items.
        /// </summary>
        private void AppLog(string loginfo)
        {
            // Download callbacks may arrive on another thread, so the call is marshalled to the
            // list box's thread.
            if (lbInfo.InvokeRequired)
            {
                AppLogCallback d = new AppLogCallback(AppLog);
                // Invoke waits until the UI thread runs the call. During a run, DoDownload's
                // DoEvents loop keeps that thread handling messages.
                lbInfo.Invoke(d, new object[] { loginfo });
            }
            else
            {
                // New lines go in at the top. Trimming at index 1000 keeps the list at about a
                // thousand of the newest entries.
                if (lbInfo.Items.Count > 1000)
                    lbInfo.Items.RemoveAt(1000);
                // Each line is "HH:mm:ss,text", with the newest first.
                lbInfo.Items.Insert(0, string.Format("{0},{1}", DateTime.Now.ToString("HH:mm:ss"), loginfo));
            }
        }

        /// <summary>
        /// Fills the array in place and returns the same array so it can be used inline at
        /// allocation.
        /// </summary>
        private byte[] FillByte(byte[] dest, byte target)
        {
            for (int intIdx = 0; intIdx < dest.Length; intIdx++)
                dest[intIdx] = target;
            return dest;
        }

        /// <summary>
        /// Cancel in the confirmation dialog leaves the run going. OK takes effect only when the
        /// loops next read the flag.
        /// </summary>
        private void buttonStopDown_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(GetString("STR_ucElevatorAADownload_004"),
                               GetString("STR_ucRAC2000DownLoad_005"), MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                // This only sets a flag. The device loop checks it, stops the running download and
                // breaks out.
                _stopDownload = true;
            }
        }

        /// <summary>
        /// Select-all copies its state to the data check boxes. The INI setting is read again on
        /// every change.
        /// </summary>
        private void ckbAll_CheckedChanged(object sender, EventArgs e)
        {
            XmlINI Ini = new XmlINI();
            string cHCOS = Ini.GetKey("HCOSCheck", "");
            // With HCOSCheck set to "Y", select-all leaves the access permission box alone. Load
            // hides that box and unchecks it in this mode.
            if (cHCOS == "Y")
            {
                ckbHoliday.Checked = ckbAll.Checked;
                ckbTimeZone.Checked = ckbAll.Checked;
                ckbZone.Checked = ckbAll.Checked;
            }
            else
            {
                chkAccessAuth.Checked = ckbAll.Checked;
                ckbHoliday.Checked = ckbAll.Checked;
                ckbTimeZone.Checked = ckbAll.Checked;
                ckbZone.Checked = ckbAll.Checked;
            }

        }

        /// <summary>
        /// Ticking download-all marks every row and locks the grid. Switching back clears every
        /// mark, so earlier manual choices are lost.
        /// </summary>
        private void rdbDownLoadAll_CheckedChanged(object sender, EventArgs e)
        {
            dgvElvList.Enabled = !rdbDownLoadAll.Checked;
            foreach (DataRowView dr in bindingSourceElv)
            {
                // The values 1 and 0 match the check column's TrueValue "1" and FalseValue "0" and
                // the IsDownload=1 filter in DoDownload.
                dr["IsDownload"] = rdbDownLoadAll.Checked ? 1 : 0;
                bindingSourceElv.EndEdit();
            }
        }

        private void dgvElvList_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Commits a check box edit right away so that IsDownload in the bound row changes at
            // once, not when the cell loses focus.
            if (dgvElvList.CurrentCell is DataGridViewCheckBoxCell)
                dgvElvList.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        /// <summary>
        /// Only the child devices numbered 3..6 are read, in number order. They fill main, slave 1,
        /// 2 and 3 in that order. This method always returns an empty array. In full mode it first
        /// deletes the device's AuthDevice rows.
        /// </summary>
        private NormalCardEL[] GetDeviceCardV2(string DeployDevice_Id, bool All)
        {
            string strMainDeploydeviceId = string.Empty,
                strSlave1Deploydeviceid = string.Empty,
                strSlave2Deploydeviceid = string.Empty,
                strSlave3Deploydeviceid = string.Empty;
            int iMainRelayNum = 0, iSlave1RelayNum = 0, iSlave2RelayNum = 0, iSlave3RelayNum = 0;
            // Children are matched by parent id, DeployDevice_No 3..6 and IsDelete '1', and sorted
            // by number, so the lowest-numbered child becomes the main controller.
            DataSet dsdeivce = ConnectionData.AccessDB.Query(
                string.Format("SELECT DeployDevice_Id, DeviceType_Id FROM deployDevice  WHERE [Dep_DeployDevice_Id]=\"{0}\" AND deployDevice.[DeployDevice_No] In (3,4,5,6) And IsDelete='1' ORDER BY DeployDevice_No", DeployDevice_Id)
                );
            if (dsdeivce != null)
            {
                for (int idx = 0; idx < dsdeivce.Tables[0].Rows.Count; idx++)
                {
                    // The position in the sorted result picks the slot. A fifth or later row falls
                    // through the switch and is ignored.
                    switch (idx)
                    {
                        case 0: strMainDeploydeviceId = dsdeivce.Tables[0].Rows[idx]["DeployDevice_Id"].ToString();
                            if (dsdeivce.Tables[0].Rows[idx]["DeviceType_Id"].ToString().ToUpper().Equals("MCU0008"))
                                iMainRelayNum = 8;
                            else
                                iMainRelayNum = 16;
                            break;
                        case 1: strSlave1Deploydeviceid = dsdeivce.Tables[0].Rows[idx]["DeployDevice_Id"].ToString();
                            if (dsdeivce.Tables[0].Rows[idx]["DeviceType_Id"].ToString().ToUpper().Equals("MCU0008"))
                                iSlave1RelayNum = 8;
                            else
                                iSlave1RelayNum = 16;
                            break;
                        case 2: strSlave2Deploydeviceid = dsdeivce.Tables[0].Rows[idx]["DeployDevice_Id"].ToString();
                            if (dsdeivce.Tables[0].Rows[idx]["DeviceType_Id"].ToString().ToUpper().Equals("MCU0008"))
                                iSlave2RelayNum = 8;
                            else
                                iSlave2RelayNum = 16;
                            break;
                        case 3: strSlave3Deploydeviceid = dsdeivce.Tables[0].Rows[idx]["DeployDevice_Id"].ToString();
                            if (dsdeivce.Tables[0].Rows[idx]["DeviceType_Id"].ToString().ToUpper().Equals("MCU0008"))
                                iSlave3RelayNum = 8;
                            else
                                iSlave3RelayNum = 16;
                            break;
                    }
                }
            }
            string strSQL = string.Empty;
            if (All)
            {
                //所有授權讀取
                strSQL = string.Format("DELETE from AuthDevice where DeployDevice_Id='{0}'", DeployDevice_Id);
                op.ExecuteNoQuery(strSQL);
            }
            else
            {
                //異動授權讀取
                strSQL = string.Format("SELECT * From AuthDevice where DeployDevice_Id='{0}'", DeployDevice_Id);
                DataTable dtAuthDevice = op.ExecuteQuery(strSQL).Tables[0];
            }
            //讀取
            strSQL = string.Format(" select xx.*,1 as [Action] from (" +
               "    select x.Emp_ID,y.card_id,x.TimeGroup,x.Holiday_ID,x.RelayNo1 from " +
               " (    " +
               "     SELECT Emp_ID, TimeGroup, Holiday_ID, RelayNo+0 AS RelayNo1 FROM ElevatorAuth WHERE [DeployDevice_ID]='{0}' AND [IsAuth]=1 " +
               " union SELECT Emp_ID, TimeGroup, Holiday_ID, RelayNo+{1} AS RelayNo1 FROM ElevatorAuth WHERE [DeployDevice_ID]='{2}' AND [IsAuth]=1 " +
               " union SELECT Emp_ID, TimeGroup, Holiday_ID, RelayNo+{3} AS RelayNo1 FROM ElevatorAuth WHERE [DeployDevice_ID]='{4}' AND [IsAuth]=1 " +
               " union SELECT Emp_ID, TimeGroup, Holiday_ID, RelayNo+{5} AS RelayNo1 FROM ElevatorAuth WHERE [DeployDevice_ID]='{6}' AND [IsAuth]=1 " +
               " ) x " +
               " left join Card_emp  y on x.emp_ID=y.emp_ID where y.IsDelete = '1'   ) xx " +
               " order by  card_id,RelayNo1 "
               , strMainDeploydeviceId, iMainRelayNum, strSlave1Deploydeviceid, iMainRelayNum + iSlave1RelayNum, strSlave2Deploydeviceid,
               iMainRelayNum + iSlave1RelayNum + iSlave2RelayNum, strSlave3Deploydeviceid);
            // Rows are sorted by card and relay, with each controller's relays offset by those of
            // the controllers before it, as in GetDeviceCard.
            DataTable dtAuthDevice1 = op.ExecuteQueryDataTable(strSQL);

            NormalCardEL[] nCards = new NormalCardEL[0];
            return nCards;
        }

        /// <summary>
        /// Builds elevator cards for a device. Each child controller's relays are numbered after
        /// the previous ones. With main MCU0008 (8 relays) and a 16-relay slave 1, relay 3 on slave
        /// 1 becomes 11 and relay 3 on slave 2 becomes 27. A type other than MCU0008 counts as 16
        /// relays.
        /// </summary>
        private NormalCardEL[] GetDeviceCard(string DeployDevice_Id, bool All)
        {
            string strMainDeploydeviceId = string.Empty,
                strSlave1Deploydeviceid = string.Empty,
                strSlave2Deploydeviceid = string.Empty,
                strSlave3Deploydeviceid = string.Empty;
            int iMainRelayNum = 0, iSlave1RelayNum = 0, iSlave2RelayNum = 0, iSlave3RelayNum = 0;
            // Same child lookup as GetDeviceCardV2. A controller that is not found keeps an empty
            // id and a relay count of 0.
            DataSet dsdeivce = ConnectionData.AccessDB.Query(
                string.Format("SELECT DeployDevice_Id, DeviceType_Id FROM deployDevice  WHERE [Dep_DeployDevice_Id]=\"{0}\" AND deployDevice.[DeployDevice_No] In (3,4,5,6) And IsDelete='1' ORDER BY DeployDevice_No", DeployDevice_Id)
                );
            if (dsdeivce != null)
            {
                for (int idx = 0; idx < dsdeivce.Tables[0].Rows.Count; idx++)
                {
                    switch (idx)
                    {
                        case 0: strMainDeploydeviceId = dsdeivce.Tables[0].Rows[idx]["DeployDevice_Id"].ToString();
                            if (dsdeivce.Tables[0].Rows[idx]["DeviceType_Id"].ToString().ToUpper().Equals("MCU0008"))
                                iMainRelayNum = 8;
                            else
                                iMainRelayNum = 16;
                            break;
                        case 1: strSlave1Deploydeviceid = dsdeivce.Tables[0].Rows[idx]["DeployDevice_Id"].ToString();
                            if (dsdeivce.Tables[0].Rows[idx]["DeviceType_Id"].ToString().ToUpper().Equals("MCU0008"))
                                iSlave1RelayNum = 8;
                            else
                                iSlave1RelayNum = 16;
                            break;
                        case 2: strSlave2Deploydeviceid = dsdeivce.Tables[0].Rows[idx]["DeployDevice_Id"].ToString();
                            if (dsdeivce.Tables[0].Rows[idx]["DeviceType_Id"].ToString().ToUpper().Equals("MCU0008"))
                                iSlave2RelayNum = 8;
                            else
                                iSlave2RelayNum = 16;
                            break;
                        case 3: strSlave3Deploydeviceid = dsdeivce.Tables[0].Rows[idx]["DeployDevice_Id"].ToString();
                            if (dsdeivce.Tables[0].Rows[idx]["DeviceType_Id"].ToString().ToUpper().Equals("MCU0008"))
                                iSlave3RelayNum = 8;
                            else
                                iSlave3RelayNum = 16;
                            break;
                    }
                }
            }
            string strSQL = string.Empty;
            // Full mode reads every permission row, and Action 1 marks each row as an add.
            if (All)
            {


                //所有授權讀取
                strSQL = string.Format(" select xx.*,1 as [Action] from (" +
                   "    select x.Emp_ID,y.card_id,x.TimeGroup,x.Holiday_ID,x.RelayNo1 from " +
                   " (    " +
                   "     SELECT Emp_ID, TimeGroup, Holiday_ID, RelayNo+0 AS RelayNo1 FROM ElevatorAuth WHERE [DeployDevice_ID]=\"{0}\" AND [IsAuth]=1 " +
                   " union SELECT Emp_ID, TimeGroup, Holiday_ID, RelayNo+{1} AS RelayNo1 FROM ElevatorAuth WHERE [DeployDevice_ID]=\"{2}\" AND [IsAuth]=1 " +
                   " union SELECT Emp_ID, TimeGroup, Holiday_ID, RelayNo+{3} AS RelayNo1 FROM ElevatorAuth WHERE [DeployDevice_ID]=\"{4}\" AND [IsAuth]=1 " +
                   " union SELECT Emp_ID, TimeGroup, Holiday_ID, RelayNo+{5} AS RelayNo1 FROM ElevatorAuth WHERE [DeployDevice_ID]=\"{6}\" AND [IsAuth]=1 " +
                   " ) x " +
                   " left join Card_emp  y on x.emp_ID=y.emp_ID where y.IsDelete = '1'   ) xx " +
                   " order by  card_id,RelayNo1 "
                   , strMainDeploydeviceId, iMainRelayNum, strSlave1Deploydeviceid, iMainRelayNum + iSlave1RelayNum, strSlave2Deploydeviceid,
                   iMainRelayNum + iSlave1RelayNum + iSlave2RelayNum, strSlave3Deploydeviceid);

            }
            else
            {
                // 取得被控主機本機設備ID
                string strMyDevice = getDeviceSlave(DeployDevice_Id);
                // The change query covers the device itself plus its children. getDeviceSlave
                // returns a quoted, comma-separated list.
                strMyDevice = "'" + DeployDevice_Id + "'," + strMyDevice;

                // Change mode first reads uploaddata for the device and its children. strMyDevice
                // is the device's quoted id followed by the child list, e.g. "'A','B','C'" for
                // device A with children B and C.
                strSQL = "Select * from uploaddata where DeployDevice_ID IN (" + strMyDevice + ")";

                DataSet dsUploadData = ConnectionData.AccessDB.Query(strSQL);
                // With no uploaddata rows, strSQL is still the uploaddata SELECT, and that is what
                // gets run below.
                if (dsUploadData.Tables[0].Rows.Count > 0)
                {
                    // 先刪除不屬於該廠區的卡片
                    // 只撿查有被上傳到的卡片 (IsDownload = '1')

                    strSQL = String.Format(" select b.emp_id,a.cardid as card_id,0 as timeGroup,0 as Holiday_ID,0 as RelayNo1,0 as [action] from uploaddata a left join card_emp b on a.cardid=b.card_id " +
                        " where a.isdownload='1' and (b.IsDelete = '0' or ( b.Emp_id not in (select Emp_id from DoorPersonAuth where 1=1 ) " +
                        "  and b.Emp_id not in (  select Emp_id from ElevatorAuth where [DeployDevice_ID] IN({0}) ) " +
                        "  )) order by cardid", strMyDevice);

                    // 再取得選取的讀卡機的卡片
                    strSQL += String.Format(" union " +
                       " select xx.*,1 as [Action] from (" +
                       "    select x.Emp_ID,y.card_id,x.TimeGroup,x.Holiday_ID,x.RelayNo1 from " +
                       " (    " +
                       "     SELECT Emp_ID, TimeGroup, Holiday_ID, RelayNo+0 AS RelayNo1 FROM ElevatorAuth WHERE [DeployDevice_ID]=\"{0}\" AND [IsAuth]=1 " +
                       " union SELECT Emp_ID, TimeGroup, Holiday_ID, RelayNo+{1} AS RelayNo1 FROM ElevatorAuth WHERE [DeployDevice_ID]=\"{2}\" AND [IsAuth]=1 " +
                       " union SELECT Emp_ID, TimeGroup, Holiday_ID, RelayNo+{3} AS RelayNo1 FROM ElevatorAuth WHERE [DeployDevice_ID]=\"{4}\" AND [IsAuth]=1 " +
                       " union SELECT Emp_ID, TimeGroup, Holiday_ID, RelayNo+{5} AS RelayNo1 FROM ElevatorAuth WHERE [DeployDevice_ID]=\"{6}\" AND [IsAuth]=1 " +
                       " ) x " +
                       " left join Card_emp  y on x.emp_ID=y.emp_ID where y.IsDelete = '1'   ) xx " +
                       "  left join uploadData zz on xx.card_id=zz.cardid " +

                       // 看是否有上傳但尚未下載該卡片
                       " WHERE xx.CARD_ID IS NOT NULL AND xx.CARD_ID<>'' AND zz.IsDownLoad='1' " +

                       " order by  card_id,RelayNo1 "
                       , strMainDeploydeviceId, iMainRelayNum, strSlave1Deploydeviceid, iMainRelayNum + iSlave1RelayNum, strSlave2Deploydeviceid,
                       iMainRelayNum + iSlave1RelayNum + iSlave2RelayNum, strSlave3Deploydeviceid);
                }
            }

            // Whichever query strSQL holds is run here. Its rows must carry card_id, TimeGroup,
            // Holiday_ID, RelayNo1 and Action for the loop below.
            DataSet dsAuthInfo = ConnectionData.AccessDB.Query(strSQL);
            // Sized for one card per row. Merging rows of the same card leaves the tail unused
            // until the copy below trims it.
            NormalCardEL[] nCards = null;
            if (dsAuthInfo.Tables[0].Rows.Count > 0)
                nCards = new NormalCardEL[dsAuthInfo.Tables[0].Rows.Count];

            // Cards with Card_Type '0'. Sorting the default view by card_id is what lets Find
            // search it by card id below.
            DataSet dsCardAll = ConnectionData.AccessDB.Query("select card_id from card where Card_Type='0'");
            dsCardAll.Tables[0].DefaultView.Sort = "card_id";
            //load normal cards
            int idxCard = -1;
            string lastCardId = string.Empty;
            for (int idx = 0; idx < dsAuthInfo.Tables[0].Rows.Count; idx++)
            {
                DataRow dr = dsAuthInfo.Tables[0].Rows[idx];
                // Rows come ordered by card_id, so consecutive rows with the same card are merged
                // into one card. Each row only adds its relay bit.
                if (lastCardId != dr["card_id"].ToString())
                {
                    // idxCard moves to the next slot only when the card id changes, so a card with
                    // relays on three controllers still takes one slot.
                    idxCard++;
                    lastCardId = dr["card_id"].ToString();
                    nCards[idxCard].CardID = dr["card_id"].ToString();
                    // TimeGroup, Holiday_ID and Action come from the first row of each card; later
                    // rows of the same card only add relay bits.
                    nCards[idxCard].timeIndex = Convert.ToInt16(dr["TimeGroup"]);
                    nCards[idxCard].Holiday = Convert.ToByte(dr["Holiday_ID"]);
                    nCards[idxCard].ElvAuth = new byte[8];
                    nCards[idxCard].DeleteOnly = false;
                    if (Convert.ToInt16(dr["Action"]) == 0)       //Action = 0，則刪除
                        nCards[idxCard].DeleteOnly = true;
                    if (!nCards[idxCard].DeleteOnly)
                    {
                        // Cards listed with Card_Type '0' are sent as delete-only even when they
                        // hold permissions.
                        if (dsCardAll.Tables[0].DefaultView.Find(nCards[idxCard].CardID) != -1)
                        {
                            nCards[idxCard].DeleteOnly = true;
                        }
                    }
                }
                // RelayNo1 already includes the controller offset from the query, so this step
                // only maps it to a bit. Relay 64 sets byte 7 with mask 0x80.
                int iRelayNo = Convert.ToInt16(dr["RelayNo1"]);
                // Relays 1..64 map into the 8-byte ElvAuth. Relay 11 sets byte 1, bit 2 (mask
                // 0x04). Relays outside that range are ignored.
                if (iRelayNo > 0 && iRelayNo < 65)
                    nCards[idxCard].ElvAuth[(iRelayNo - 1) / 8] = Convert.ToByte(nCards[idxCard].ElvAuth[(iRelayNo - 1) / 8] | (1 << ((iRelayNo - 1) % 8)));
            } //for idx dsAuthInfo...
            NormalCardEL[] nTrimCards = null;
            // Returns null when no rows were found. Otherwise the array is trimmed to the number
            // of distinct cards.
            if (idxCard >= 0)
            {
                nTrimCards = new NormalCardEL[idxCard + 1];
                Array.Copy(nCards, nTrimCards, idxCard + 1);
            }
            return nTrimCards;
        }

        /// <summary>
        /// Returns the quoted ids of every row whose parent is sDeviceId, joined by commas:
        /// children A and B give "'A','B'". Unlike the child lookups in the card builders, no
        /// IsDelete filter is applied.
        /// </summary>
        private string getDeviceSlave(string sDeviceId)
        {
            string sResult = "";
            Operation op = new Operation();
            DataTable dt = op.ExecuteQuery("SELECT * FROM DeployDevice where Dep_DeployDevice_Id='" + sDeviceId + "'").Tables[0];
            foreach (DataRow dr in dt.Rows)
            {
                sResult = sResult + "'" + dr["DeployDevice_Id"].ToString() + "'" + ",";
            }
            // 去掉最後一個,號
            if (sResult.Length > 0)
            {
                // Drops the trailing comma. The result is empty when the device has no children.
                sResult = sResult.Substring(0, sResult.Length - 1);
            }
            return sResult;
        }

        /// <summary>
        /// 取得卡片異動資料
        /// </summary>
        /// <param name="DeployDevice_Id">設備編號</param>
        /// <param name="All">全部和異動</param>
        /// <returns></returns>
        private NormalCard[] GetUniDeviceCard(string DeployDevice_Id, bool All)
        {
            // 先撿查是否有主機
            string strMainDeploydeviceId = string.Empty;
            // Children are read in DeployDevice_No order. This first loop leaves
            // strMainDeploydeviceId at the last child, and the loop further down reassigns it per
            // position.
            DataSet dsLifter = ConnectionData.AccessDB.Query(string.Format("SELECT DeployDevice_Id, DeviceType_Id FROM deployDevice  WHERE [Dep_DeployDevice_Id]=\"{0}\" And IsDelete='1' ORDER BY DeployDevice_No", DeployDevice_Id));
            if (dsLifter != null)
            {
                for (int idx = 0; idx < dsLifter.Tables[0].Rows.Count; idx++)
                {
                    strMainDeploydeviceId = dsLifter.Tables[0].Rows[idx]["DeployDevice_Id"].ToString();
                }
            }
            //讀下載異動資料
            string strSQL = string.Empty;
            // Full mode clears the device's AuthDevice rows here. They are cleared again further
            // down, before the rows are re-inserted.
            if (All)
            {
                //所有授權讀取
                strSQL = string.Format("DELETE from AuthDevice where DeployDevice_Id='{0}'", DeployDevice_Id);
                op.ExecuteNoQuery(strSQL);
            }
            else
            {
                //異動授權讀取
                strSQL = string.Format("SELECT * From AuthDevice where DeployDevice_Id='{0}'", DeployDevice_Id);
                DataTable dtAuthDevice = op.ExecuteQuery(strSQL).Tables[0];
            }
            // 讀取主機權限
            strSQL = string.Format(" select xx.*,1 as [Action] from (" +
               "    select x.Emp_ID,y.card_id,x.TimeGroup,x.Holiday_ID,x.RelayNo1 from " +
               " (    " +
               "     SELECT Emp_ID, TimeGroup, Holiday_ID, RelayNo+0 AS RelayNo1 FROM ElevatorAuth WHERE [DeployDevice_ID]='{0}' AND [IsAuth]=1 " +
               " ) x " +
               " left join Card_emp  y on x.emp_ID=y.emp_ID where y.IsDelete = '1'   ) xx " +
               " order by  card_id,RelayNo1 "
               , strMainDeploydeviceId);
            DataSet dsAuthInfo = ConnectionData.AccessDB.Query(strSQL);
            //組合卡號時間區段

            strSQL = "SELECT AuthGroupDUMerge.Emp_Id, AuthGroupDUMerge.TimeSecEx, Emp.Emp_CName, '' AS ChkHoliday, '' AS Door_IsTimeZone, Card_Emp.Card_Id, Card.Card_Type, Card.Card_Status, '' AS DLStatus, 'OK' AS DLFlag, 'S'+Emp.Emp_BuildDate+'E'+Emp.Emp_LeaveDate as Validtime,Emp.Emp_No" +
"\r\nFROM (AuthGroupDUMerge INNER JOIN Emp ON AuthGroupDUMerge.Emp_Id = Emp.Emp_Id) INNER JOIN (Card_Emp INNER JOIN Card ON Card_Emp.Card_Id = Card.Card_Id) ON AuthGroupDUMerge.Emp_Id = Card_Emp.Emp_Id" +
"\r\nWHERE (((Card_Emp.IsDelete)='1') AND ((Card.Card_Status)='1') AND ((Emp.IsDelete)='1') AND ((AuthGroupDUMerge.DeployDevice_Id) In ('')))" +
"\r\nORDER BY AuthGroupDUMerge.Emp_Id";
            // The text has no placeholders, so Format returns it unchanged. The query supplies the
            // column set that the loop below fills and that is compared with AuthDevice: Emp_Id,
            // TimeSecEx, Emp_CName, ChkHoliday, Door_IsTimeZone, Card_Id, Card_Type, Card_Status,
            // DLStatus, DLFlag, Validtime and Emp_No.
            strSQL = string.Format(strSQL, "");

            // Debug output under the download log tag; it does not affect the result.
            clHamsDebug.doOutConsole("load dsDeviceAuths--" + strSQL, DebugTag.LogOP_DL);
            DataSet dsDeviceAuths = op.ExecuteQuery(strSQL);

            //讀取電梯的權限清單
            string strSlave1Deploydeviceid = string.Empty,
                strSlave2Deploydeviceid = string.Empty,
                strSlave3Deploydeviceid = string.Empty;
            int iMainRelayNum = 0, iSlave1RelayNum = 0, iSlave2RelayNum = 0, iSlave3RelayNum = 0;
            // Second pass over the children. This time each child's position picks its slot and
            // relay count, as in GetDeviceCard: MCU0008 counts 8 relays, any other type 16.
            if (dsLifter != null)
            {
                for (int idx = 0; idx < dsLifter.Tables[0].Rows.Count; idx++)
                {
                    switch (idx)
                    {
                        case 0: strMainDeploydeviceId = dsLifter.Tables[0].Rows[idx]["DeployDevice_Id"].ToString();
                            if (dsLifter.Tables[0].Rows[idx]["DeviceType_Id"].ToString().ToUpper().Equals("MCU0008"))
                                iMainRelayNum = 8;
                            else
                                iMainRelayNum = 16;
                            break;
                        case 1: strSlave1Deploydeviceid = dsLifter.Tables[0].Rows[idx]["DeployDevice_Id"].ToString();
                            if (dsLifter.Tables[0].Rows[idx]["DeviceType_Id"].ToString().ToUpper().Equals("MCU0008"))
                                iSlave1RelayNum = 8;
                            else
                                iSlave1RelayNum = 16;
                            break;
                        case 2: strSlave2Deploydeviceid = dsLifter.Tables[0].Rows[idx]["DeployDevice_Id"].ToString();
                            if (dsLifter.Tables[0].Rows[idx]["DeviceType_Id"].ToString().ToUpper().Equals("MCU0008"))
                                iSlave2RelayNum = 8;
                            else
                                iSlave2RelayNum = 16;
                            break;
                        case 3: strSlave3Deploydeviceid = dsLifter.Tables[0].Rows[idx]["DeployDevice_Id"].ToString();
                            if (dsLifter.Tables[0].Rows[idx]["DeviceType_Id"].ToString().ToUpper().Equals("MCU0008"))
                                iSlave3RelayNum = 8;
                            else
                                iSlave3RelayNum = 16;
                            break;
                    }
                }
            }

            strSQL = string.Format(" select xx.*,1 as [Action] from (" +
               "    select x.Emp_ID,y.card_id,x.TimeGroup,x.Holiday_ID,x.RelayNo1 from " +
               " (    " +
               "     SELECT Emp_ID, TimeGroup, Holiday_ID, RelayNo+0 AS RelayNo1 FROM ElevatorAuth WHERE [DeployDevice_ID]='{0}' AND [IsAuth]=1 " +
               " union SELECT Emp_ID, TimeGroup, Holiday_ID, RelayNo+{1} AS RelayNo1 FROM ElevatorAuth WHERE [DeployDevice_ID]='{2}' AND [IsAuth]=1 " +
               " union SELECT Emp_ID, TimeGroup, Holiday_ID, RelayNo+{3} AS RelayNo1 FROM ElevatorAuth WHERE [DeployDevice_ID]='{4}' AND [IsAuth]=1 " +
               " union SELECT Emp_ID, TimeGroup, Holiday_ID, RelayNo+{5} AS RelayNo1 FROM ElevatorAuth WHERE [DeployDevice_ID]='{6}' AND [IsAuth]=1 " +
               " ) x " +
               " left join Card_emp  y on x.emp_ID=y.emp_ID where y.IsDelete = '1'   ) xx " +
               " order by  card_id,RelayNo1 "
               , strMainDeploydeviceId, iMainRelayNum, strSlave1Deploydeviceid, iMainRelayNum + iSlave1RelayNum, strSlave2Deploydeviceid,
               iMainRelayNum + iSlave1RelayNum + iSlave2RelayNum, strSlave3Deploydeviceid);
            // One row per permission and relay, sorted by card and then relay, with relay numbers
            // already offset per controller.
            DataTable dtAuthDevice1 = op.ExecuteQueryDataTable(strSQL);
            //合併兩個列表
            strSQL = "select * from emp where isDelete='1'";
            // All active employees are loaded once and searched by Emp_Id for each permission row.
            DataTable dtEmpAll = op.ExecuteQueryDataTable(strSQL);
            for (int i = 0; i < dtAuthDevice1.Rows.Count; i++)
            {
                string strEmpid = "";
                // Despite the names, strEmpName holds Emp_ID, strEmpid holds Emp_No and strEmpNo
                // holds Emp_CName.
                string strEmpName = dtAuthDevice1.Rows[i]["Emp_ID"].ToString();
                string strEmpNo = "";
                string strValidtime = "";
                // If the employee is not found, Emp_No, name and ValidTime stay empty, but the row
                // is still built.
                DataRow[] drE = dtEmpAll.Select("Emp_Id='" + strEmpName + "'", "");
                if (drE.Length > 0)
                {
                    strEmpid = drE[0]["Emp_No"].ToString();
                    strEmpNo = drE[0]["Emp_CName"].ToString();
                    // ValidTime is "S" + build date + "E" + leave date. With two eight-digit dates
                    // it is 18 characters, the length the card builder checks further down.
                    strValidtime = "S" + drE[0]["Emp_BuildDate"].ToString() + "E" + drE[0]["Emp_LeaveDate"].ToString();
                }

                string strCardid = dtAuthDevice1.Rows[i]["card_id"].ToString();
                // One row per employee and card pair. Later rows for the same pair find the row
                // made earlier and add their relay bit to it.
                DataRow[] dr = dsDeviceAuths.Tables[0].Select("Emp_Id='" + strEmpName + "' and Card_Id='" + strCardid + "'");

                DataRow drx = null;
                bool bNewRow = false;
                if (dr.Length > 0)
                {
                    drx = dr[0];
                }
                else
                {
                    drx = dsDeviceAuths.Tables[0].NewRow();
                    bNewRow = true;
                }
                // Time group and holiday end up from the last row of each pair, because every row
                // overwrites them.
                int timeIndex = Convert.ToInt16(dtAuthDevice1.Rows[i]["TimeGroup"]);
                byte Holiday = Convert.ToByte(dtAuthDevice1.Rows[i]["Holiday_ID"]);
                // TimeSecEx is 40 hex characters, i.e. 20 bytes of relay bits. Any other length
                // starts again from all zeros.
                byte[] ElvAuth = new byte[20];
                if (drx["TimeSecEx"].ToString().Length == 40)
                {
                    // A stored 40-character TimeSecEx is decoded back into bytes, so this row's
                    // relay adds to the bits set by earlier rows of the same pair.
                    ElvAuth = CommMsg.HexStrToBytes(drx["TimeSecEx"].ToString());
                }
                int iRelayNo = Convert.ToInt16(dtAuthDevice1.Rows[i]["RelayNo1"]);
                // Relays 1..96 set bits in the first 12 bytes. Relay 20 sets byte 2, bit 3 (mask
                // 0x08).
                if (iRelayNo > 0 && iRelayNo < 97)
                    ElvAuth[(iRelayNo - 1) / 8] = Convert.ToByte(ElvAuth[(iRelayNo - 1) / 8] | (1 << ((iRelayNo - 1) % 8)));

                drx["Emp_Id"] = strEmpName;
                drx["Emp_No"] = strEmpid;
                drx["Card_Id"] = strCardid;
                drx["Emp_CName"] = strEmpNo;
                drx["ChkHoliday"] = Holiday;
                drx["Door_IsTimeZone"] = timeIndex;
                // Every built row gets Card_Type "1", Card_Status "1" and DLFlag "OK", and these
                // values are what the insert statements below write to AuthDevice.
                drx["Card_Type"] = "1";
                drx["Card_Status"] = "1";
                drx["DLFlag"] = "OK";
                drx["ValidTime"] = strValidtime;

                // Written back as hex. A 20-byte array gives the 40 characters that the length
                // check above expects for the next row of the same pair.
                drx["TimeSecEx"] = CommMsg.Bytes2HexStr(ElvAuth, false);
                if (bNewRow)
                {
                    // Only rows that the Select did not find are added, so each employee and card
                    // pair appears once.
                    dsDeviceAuths.Tables[0].Rows.Add(drx);
                }
            }
            clHamsDebug.doOutConsole("load dsDeviceAuths--" + dsDeviceAuths.Tables[0].Rows.Count.ToString(), DebugTag.LogOP_DL);


            DataTable dtAdd = new DataTable();
            DataTable dtDel = new DataTable();
            dtAdd = null;
            dtDel = null;
            strSQL = "select * from AuthDevice WHERE DeployDevice_Id='" + DeployDevice_Id + "'";
            DataSet dsDeviceAuthsOrigin = op.ExecuteQuery(strSQL);

            // Statements for this device, collected and run as one batch through
            // ExecuteNoQuery(list, true).
            ArrayList alExecuteString = new ArrayList();
            if (!All)
            {
                clHamsDebug.doOutConsole("比對異動作業:" + DeployDevice_Id, DebugTag.LogOP_DL);
                try
                {
                    DataSetFunction df = new DataSetFunction();
                    ArrayList ignoraL = new ArrayList();
                    ignoraL.Add("Door_IsTimeZone");
                    ignoraL.Add("ChkHoliday");
                    ignoraL.Add("Emp_Id");
                    ignoraL.Add("Emp_No");
                    ignoraL.Add("Emp_CName");
                    ignoraL.Add("TimeSecEx");
                    ignoraL.Add("Card_Id");
                    ignoraL.Add("Card_Type");
                    ignoraL.Add("Card_Status");
                    ignoraL.Add("DLFlag");
                    ignoraL.Add("ValidTime");
                    // dtAdd holds rows in the new list that differ from the stored AuthDevice
                    // rows. The columns listed here are excluded from the comparison.
                    dtAdd = df.CompareDataTables(dsDeviceAuths.Tables[0], dsDeviceAuthsOrigin.Tables[0], ignoraL);
                    clHamsDebug.doOutConsole("比對異動作業:" + DeployDevice_Id + ",新增:" + dtAdd.Rows.Count.ToString(), DebugTag.LogOP_DL);

                    ignoraL.Clear();
                    ignoraL.Add("Door_IsTimeZone");
                    ignoraL.Add("ChkHoliday");
                    ignoraL.Add("Emp_Id");
                    ignoraL.Add("Emp_No");
                    ignoraL.Add("Emp_CName");
                    ignoraL.Add("TimeSecEx");
                    ignoraL.Add("Card_Id");
                    ignoraL.Add("Card_Type");
                    ignoraL.Add("Card_Status");
                    // dtDel holds stored rows missing from the new list. DLFlag and ValidTime are
                    // compared here but were ignored for the add pass.
                    dtDel = df.CompareDataTables(dsDeviceAuthsOrigin.Tables[0], dsDeviceAuths.Tables[0], ignoraL);
                    clHamsDebug.doOutConsole("比對異動作業:" + DeployDevice_Id + ",刪除:" + dtDel.Rows.Count.ToString(), DebugTag.LogOP_DL);

                    // A card that shows up as both removed and added is kept only as an add, so a
                    // changed card is sent once, not deleted and re-added.
                    DataTable dtTemp = dtDel.Copy();
                    // dtDel is emptied but keeps its columns, so the surviving rows can be added
                    // back from the copy.
                    dtDel.Clear();
                    foreach (DataRow dr in dtTemp.Rows)
                    {
                        DataRow[] drtemp = dtAdd.Select("Emp_Id='" + dr["Emp_Id"].ToString() + "' and Card_Id='" + dr["Card_Id"].ToString() + "'");
                        if (drtemp.Length == 0)
                        {
                            // ItemArray adds a new row with the same values, because a row that
                            // already belongs to one table cannot be added to another.
                            dtDel.Rows.Add(dr.ItemArray);
                        }
                    }
                }
                catch (Exception excp)
                {
                    // A failure in the comparison is only logged. dtAdd and dtDel keep whatever
                    // they held when it was thrown, which may be null.
                    clHamsDebug.doOutConsole("比對異動作業異常,主機:" + DeployDevice_Id + "," + excp.Message, DebugTag.LogOP_DL);
                }

                // dtAdd.Rows is read here before the null check below.
                clHamsDebug.doOutConsole("處理新增異動,dtAdd-" + dtAdd.Rows.Count.ToString(), DebugTag.LogOP_DL);
                if (dtAdd != null)
                {
                    foreach (DataRow dr in dtAdd.Rows)
                    {
                        string strExecute = "";
                        string strExecute1 = "";
                        // An existing row is updated. Otherwise a new row is inserted with DLFlag
                        // 'M'.
                        DataRow[] sortdr = dsDeviceAuthsOrigin.Tables[0].Select("Emp_Id='" + dr["Emp_Id"].ToString() + "' and Card_Id='" + dr["Card_Id"].ToString()
                                            + "' and DeployDevice_Id='" + DeployDevice_Id + "'");
                        // A match means an AuthDevice row already exists for this employee, card
                        // and device.
                        if (sortdr.Length > 0)
                        {
                            strExecute = "UPDATE AuthDevice SET {0} WHERE {1}";
                            string strSET = "ChkHoliday='" + SqlText(dr["ChkHoliday"].ToString()) + "',";
                            strSET += "Emp_No='" + SqlText(dr["Emp_No"].ToString()) + "',";
                            strSET += "Emp_CName='" + SqlText(dr["Emp_CName"].ToString()) + "',";
                            strSET += "TimeSecEx='" + SqlText(dr["TimeSecEx"].ToString()) + "',";
                            strSET += "Door_IsTimeZone='" + SqlText(dr["Door_IsTimeZone"].ToString()) + "',";
                            strSET += "Card_Type='" + SqlText(dr["Card_Type"].ToString()) + "',";
                            strSET += "Card_Status='" + SqlText(dr["Card_Status"].ToString()) + "',";
                            strSET += "ValidTime='" + SqlText(dr["ValidTime"].ToString()) + "',";
                            // Updated rows get DLFlag 'A' and an empty DLStatus; newly inserted
                            // rows get 'M'.
                            strSET += "DLStatus='',DLFlag='A'";
                            // Copies the current values into the old* columns. It is queued before
                            // the main UPDATE so the copies hold the values before they are
                            // overwritten.
                            string strSET1 = "oldChkHoliday=ChkHoliday,";
                            strSET1 += "oldEmp_CName=Emp_CName,";
                            strSET1 += "oldTimeSecEx=TimeSecEx,";
                            strSET1 += "oldDoor_IsTimeZone=Door_IsTimeZone,";
                            strSET1 += "oldCard_Type=Card_Type,";
                            strSET1 += "oldCard_Status=Card_Status,oldValidTIme=ValidTIme,";
                            strSET1 += "DLStatus='',DLFlag='A'";
                            strExecute = string.Format(strExecute, strSET, "Emp_Id='" + SqlText(dr["Emp_Id"].ToString()) + "' and Card_Id='" + SqlText(dr["Card_Id"].ToString())
                                         + "' and DeployDevice_Id='" + SqlText(DeployDevice_Id) + "'");
                            strExecute1 = string.Format("UPDATE AuthDevice SET {0} WHERE {1}", strSET1, "Emp_Id='" + SqlText(dr["Emp_Id"].ToString()) + "' and Card_Id='" + SqlText(dr["Card_Id"].ToString())
                                         + "' and DeployDevice_Id='" + SqlText(DeployDevice_Id) + "'");
                        }
                        else
                        {
                            // The VALUES order follows the INSERT column list, so DLStatus is
                            // written empty and DLFlag 'M'.
                            strExecute = @"INSERT INTO AuthDevice (ChkHoliday,Emp_Id,Emp_CName,TimeSecEx,Door_IsTimeZone,Card_Id,Card_Type,Card_Status,DLStatus,DLFlag,DeployDevice_Id,ValidTime,Emp_No) VALUES ('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}','{10}','{11}','{12}')";
                            strExecute =
                                string.Format(strExecute, SqlText(dr["ChkHoliday"].ToString()), SqlText(dr["Emp_Id"].ToString()), SqlText(dr["Emp_CName"].ToString()),
                                                SqlText(dr["TimeSecEx"].ToString()), SqlText(dr["Door_IsTimeZone"].ToString()), SqlText(dr["Card_Id"].ToString()), SqlText(dr["Card_Type"].ToString()),
                                                SqlText(dr["Card_Status"].ToString()), "", "M", SqlText(DeployDevice_Id), SqlText(dr["ValidTime"].ToString()), SqlText(dr["Emp_No"].ToString())
                                                );
                        }
                        // Only the update path sets strExecute1, so the old* copy runs just before
                        // its UPDATE in the same batch.
                        if (strExecute1.Length > 0)
                        {
                            alExecuteString.Add(strExecute1);
                        }


                        alExecuteString.Add(strExecute);
                    }
                }


                clHamsDebug.doOutConsole("處理刪除異動,dtDel-" + dtDel.Rows.Count.ToString(), DebugTag.LogOP_DL);
                if (dtDel != null)
                {
                    foreach (DataRow dr in dtDel.Rows)
                    {
                        // Removed cards are only marked DLStatus 'D' here. The row itself is
                        // deleted when the device reports DELOK.
                        string strExecute = "UPDATE AuthDevice SET DLStatus='D' WHERE Emp_Id='{0}' and Card_Id='{1}' and DeployDevice_Id='{2}'";
                        strExecute =
                            string.Format(strExecute, SqlText(dr["Emp_Id"].ToString()), SqlText(dr["Card_Id"].ToString()), SqlText(DeployDevice_Id));
                        alExecuteString.Add(strExecute);
                    }
                }
                if (alExecuteString.Count > 0)
                {

                    // Adds, updates and delete marks for this device run together in one batch.
                    op.ExecuteNoQuery(alExecuteString, true);
                }
                clHamsDebug.doOutConsole("結束異動作業:" + DeployDevice_Id, DebugTag.LogOP_DL);
            }
            else
            {
                clHamsDebug.doOutConsole("全部下載作業:" + DeployDevice_Id, DebugTag.LogOP_DL);
                //全部下載的話要先刪除異動
                alExecuteString.Clear();
                // Full mode clears the device's AuthDevice rows and inserts every current row
                // again with DLFlag 'A'.
                string strExecute = "DELETE FROM AuthDevice WHERE DeployDevice_Id='" + SqlText(DeployDevice_Id) + "'";
                // Runs on its own before the inserts are queued, so the clear happens even if the
                // insert batch later fails.
                op.ExecuteNoQuery(strExecute);
                clHamsDebug.doOutConsole("全部下載作業:" + DeployDevice_Id + ",清除所有異動記錄完成", DebugTag.LogOP_DL);
                foreach (DataRow dr in dsDeviceAuths.Tables[0].Rows)
                {
                    // Every built row is inserted with an empty DLStatus and DLFlag 'A', including
                    // rows without a card id.
                    strExecute = @"INSERT INTO AuthDevice (ChkHoliday,Emp_Id,Emp_CName,TimeSecEx,Door_IsTimeZone,Card_Id,Card_Type,Card_Status,DLStatus,DLFlag,DeployDevice_Id,ValidTime,Emp_No) VALUES ('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}','{10}','{11}','{12}')";
                    strExecute =
                        string.Format(strExecute, SqlText(dr["ChkHoliday"].ToString()), SqlText(dr["Emp_Id"].ToString()), SqlText(dr["Emp_CName"].ToString()),
                                        SqlText(dr["TimeSecEx"].ToString()), SqlText(dr["Door_IsTimeZone"].ToString()), SqlText(dr["Card_Id"].ToString()), SqlText(dr["Card_Type"].ToString()),
                                        SqlText(dr["Card_Status"].ToString()), "", "A", SqlText(DeployDevice_Id), SqlText(dr["ValidTime"].ToString()), SqlText(dr["Emp_No"].ToString())
                                        );
                    alExecuteString.Add(strExecute);

                }
                if (alExecuteString.Count > 0)
                {

                    op.ExecuteNoQuery(alExecuteString, true);

                }
            }

            NormalCard[] nCards = null;
            // nCards stays null when no row was built; the final Array.Resize turns that into an
            // empty array.
            if (dsDeviceAuths.Tables[0].Rows.Count > 0)
                nCards = new NormalCard[dsDeviceAuths.Tables[0].Rows.Count];

            // Next free card slot. Skipped rows do not advance it, so at the end it equals the
            // number of cards filled.
            int idxCard = 0;
            //load normal cards
            if (All)
            {
                clHamsDebug.doOutConsole("全部下載作業:" + DeployDevice_Id + ",產生下載資料", DebugTag.LogOP_DL);
                // Full mode sends every built row that has a card id as an add.
                foreach (DataRow dr in dsDeviceAuths.Tables[0].Rows)
                {
                    // Rows without a card id are skipped. They still take an array slot, which the
                    // final resize trims.
                    if (dr["card_id"].ToString().Length == 0)
                        continue;
                    byte DLStaus = 0;
                    byte temp = 0;
                    if (dr["Card_Type"].ToString() == "0")
                    {
                        DLStaus = 1;
                    }
                    // Status bits: bit 0 is set for Card_Type "0", bit 2 for any non-empty
                    // ChkHoliday, and bit 3 always. A type "0" card with a holiday gives 1 + 4 + 8
                    // = 13.
                    temp = Convert.ToByte((Convert.ToInt16(dr["ChkHoliday"].ToString().Length > 0 ? "4" : "0")));
                    temp = Convert.ToByte(temp + 8);
                    DLStaus = Convert.ToByte(DLStaus + temp);
                    // TimeSecEx is decoded into the relay bytes sent to the device.
                    nCards[idxCard].ElvAuth = CommMsg.HexStrToBytes(dr["TimeSecEx"].ToString());
                    // Card ids are cut to their first 26 characters.
                    if (dr["card_id"].ToString().Length > 26)
                    {
                        nCards[idxCard].CardID = dr["Card_Id"].ToString().Substring(0, 26);
                    }
                    else
                    {
                        nCards[idxCard].CardID = dr["Card_Id"].ToString();
                    }
                    nCards[idxCard].CardName = dr["Emp_CName"].ToString();
                    nCards[idxCard].DeleteOnly = false;
                    // status combines the type, holiday and fixed bits described above; a type "1"
                    // card without a holiday gives 8.
                    nCards[idxCard].status = DLStaus;
                    nCards[idxCard].Password = "";
                    nCards[idxCard].timeIndex = Convert.ToInt16(dr["Door_IsTimeZone"].ToString());
                    // Every outgoing card starts with DLStatus "0"; the success callbacks later
                    // test DLStatus for "DELOK".
                    nCards[idxCard].DLStatus = "0";
                    nCards[idxCard].EmpID = dr["Emp_Id"].ToString();
                    nCards[idxCard].EmpNo = dr["Emp_No"].ToString();
                    // DeviceID lets the update callbacks match the AuthDevice row for this device.
                    nCards[idxCard].DeviceID = DeployDevice_Id;
                    //鍵値欄位需要
                    if (dr["ValidTime"].ToString().Length == 18)
                    {
                        // Take ValidTime as "S" + b1..b8 + "E" + l1..l8. This step takes l3..l8,
                        // the leave date without its first two digits, and appends "2359".
                        string strLeaveDate = dr["ValidTime"].ToString().Substring(dr["ValidTime"].ToString().IndexOf('E') + 3) + "2359";
                        // The start part drops "S" and the first two digits, turns "E" into "0000"
                        // and keeps ten characters: b3..b8 followed by "0000". Joined with the
                        // leave part, that gives 20 hex digits, i.e. ten bytes: b3..b8 0000, then
                        // l3..l8 2359.
                        nCards[idxCard].bUniValidTime = CommMsg.HexStrToBytes(dr["ValidTime"].ToString().Replace("S", "").Substring(2).Replace("E", "0000").Substring(0, 10) + strLeaveDate);
                    }

                    idxCard++;
                }
                if (nCards != null)
                {
                    clHamsDebug.doOutConsole("全部下載作業:" + DeployDevice_Id + ",產生下載資料完成,共" + nCards.Length.ToString() + "筆", DebugTag.LogOP_DL);
                }
                else
                {
                    clHamsDebug.doOutConsole("異動下載作業:" + DeployDevice_Id + ",下載筆數共 0 筆", DebugTag.LogOP_DL);
                }
            }
            else
            {
                clHamsDebug.doOutConsole("異動下載作業:" + DeployDevice_Id, DebugTag.LogOP_DL);
                // Sized for deletions plus additions plus one, or the full list if that is larger.
                // The resize at the end trims it to the number filled.
                nCards = new NormalCard[Math.Max(dsDeviceAuths.Tables[0].Rows.Count, dtDel.Rows.Count + dtAdd.Rows.Count + 1)];
                clHamsDebug.doOutConsole("異動刪除:" + DeployDevice_Id, DebugTag.LogOP_DL);
                // Deleted cards come first in the array, followed by the additions.
                foreach (DataRow dr in dtDel.Rows)
                {
                    byte DLStaus = 0;
                    byte temp = 0;
                    if (dr["Card_Type"].ToString() == "0")
                    {
                        DLStaus = 1;
                    }
                    try
                    {
                        // A missing or non-numeric UseFingerPinter column counts as 0. Otherwise
                        // its value goes to bit 1 of the status.
                        temp = Convert.ToByte(Convert.ToInt16(dr["UseFingerPinter"].ToString()) << 1);
                    }
                    catch
                    {
                        temp = 0;
                    }
                    DLStaus = Convert.ToByte(DLStaus + temp);
                    // On the delete path the ChkHoliday value itself is shifted to bit 2. On the
                    // add paths any non-empty value gives a fixed 4.
                    temp = Convert.ToByte(Convert.ToInt16(dr["ChkHoliday"].ToString().Length > 0 ? dr["ChkHoliday"].ToString() : "0") << 2);
                    // ChkHoliday text such as "1" becomes 4 here. A non-numeric value throws,
                    // because this line is outside the try above.
                    DLStaus = Convert.ToByte(DLStaus + temp);
                    string strCardid = "";
                    if (dr["card_id"].ToString().Length > 26)
                    {
                        strCardid = dr["Card_Id"].ToString().Substring(0, 26);
                    }
                    else
                    {
                        strCardid = dr["Card_Id"].ToString();
                    }
                    nCards[idxCard].CardID = strCardid;
                    nCards[idxCard].CardName = dr["Emp_CName"].ToString();
                    // Deleted cards are sent as delete-only with time index 0 and no relay bytes.
                    nCards[idxCard].DeleteOnly = true;
                    nCards[idxCard].status = DLStaus;
                    nCards[idxCard].timeIndex = Convert.ToInt16(0);
                    nCards[idxCard].Password = "";
                    nCards[idxCard].EmpID = dr["Emp_Id"].ToString();
                    nCards[idxCard].EmpNo = dr["Emp_No"].ToString();
                    nCards[idxCard].DeviceID = DeployDevice_Id;
                    nCards[idxCard].DLStatus = "0";
                    idxCard++;
                }
                clHamsDebug.doOutConsole("異動新增:" + DeployDevice_Id, DebugTag.LogOP_DL);
                // Additions follow the deletions. A row without a card id is skipped without
                // taking a slot.
                foreach (DataRow dr in dtAdd.Rows)
                {
                    byte DLStaus = 0;
                    byte temp = 0;
                    if (dr["card_id"].ToString().Length == 0)
                        continue;
                    if (dr["Card_Type"].ToString() == "0")
                    {
                        DLStaus = 1;
                    }
                    temp = Convert.ToByte((Convert.ToInt16(dr["ChkHoliday"].ToString().Length > 0 ? "4" : "0")));
                    temp = Convert.ToByte(temp + 8);
                    DLStaus = Convert.ToByte(DLStaus + temp);
                    nCards[idxCard].ElvAuth = CommMsg.HexStrToBytes(dr["TimeSecEx"].ToString());
                    if (dr["card_id"].ToString().Length > 26)
                    {
                        nCards[idxCard].CardID = dr["Card_Id"].ToString().Substring(0, 26);
                    }
                    else
                    {
                        nCards[idxCard].CardID = dr["Card_Id"].ToString();
                    }
                    nCards[idxCard].CardName = dr["Emp_CName"].ToString();
                    nCards[idxCard].DeleteOnly = false;
                    nCards[idxCard].status = DLStaus;
                    nCards[idxCard].EmpID = dr["Emp_Id"].ToString();
                    nCards[idxCard].EmpNo = dr["Emp_No"].ToString();
                    nCards[idxCard].DeviceID = DeployDevice_Id;
                    //鍵值欄位需要
                    if (dr["ValidTime"].ToString().Length == 18)
                    {
                        string strLeaveDate = dr["ValidTime"].ToString().Substring(dr["ValidTime"].ToString().IndexOf('E') + 3) + "2359";
                        nCards[idxCard].bUniValidTime = CommMsg.HexStrToBytes(dr["ValidTime"].ToString().Replace("S", "").Substring(2).Replace("E", "0000").Substring(0, 10) + strLeaveDate);
                    }
                    // The time index comes from Door_IsTimeZone, which holds the TimeGroup value
                    // built above.
                    nCards[idxCard].timeIndex = Convert.ToInt16(dr["Door_IsTimeZone"].ToString());
                    nCards[idxCard].DLStatus = "0";
                    idxCard++;
                }
                if (nCards != null)
                {
                    clHamsDebug.doOutConsole("異動下載作業:" + DeployDevice_Id + ",異動筆數共" + nCards.Length.ToString() + "筆", DebugTag.LogOP_DL);
                }
                else
                {
                    clHamsDebug.doOutConsole("異動下載作業:" + DeployDevice_Id + ",異動筆數共 0 筆", DebugTag.LogOP_DL);
                }
            }
            // Trims to the cards actually filled. If nCards is still null, Array.Resize creates an
            // empty array, so the method never returns null.
            Array.Resize<NormalCard>(ref nCards, idxCard);
            clHamsDebug.doOutConsole("結束 clGetDeviceAuthInfo doGetDeviceAuth-" + nCards.Length.ToString(), DebugTag.LogOP_DL);
            // The array has one entry per card filled. In change mode that is deletions then
            // additions; in full mode it is every built row with a card id.
            return nCards;
        }

        /// <summary>
        /// Releases the designer components container along with the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer components only on an explicit dispose, then lets the base
            // class finish.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout. It wires Load, both buttons, the select-all and download-all
        /// check changes and the grid's dirty-cell event. With AutoGenerateColumns off, the grid
        /// shows only the name and IsDownload columns, and the check column maps ticks to "1" and
        /// "0".
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpDownloadSelect = new System.Windows.Forms.GroupBox();
            this.rdbDownloadPart = new System.Windows.Forms.RadioButton();
            this.rdbDownLoadAll = new System.Windows.Forms.RadioButton();
            this.buttonStopDown = new System.Windows.Forms.Button();
            this.btnElDownLoad = new System.Windows.Forms.Button();
            this.dgvElvList = new System.Windows.Forms.DataGridView();
            this.DeployDeviceName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IsDownload = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.bindingSourceElv = new System.Windows.Forms.BindingSource(this.components);
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.splitContainer4 = new System.Windows.Forms.SplitContainer();
            this.gpbDownLoadType = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this.rdbAllDownLoad = new System.Windows.Forms.RadioButton();
            this.rdbDiffDownLoad = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkAccessAuth = new System.Windows.Forms.CheckBox();
            this.ckbHoliday = new System.Windows.Forms.CheckBox();
            this.ckbZone = new System.Windows.Forms.CheckBox();
            this.ckbTimeZone = new System.Windows.Forms.CheckBox();
            this.ckbAll = new System.Windows.Forms.CheckBox();
            this.splitContainer5 = new System.Windows.Forms.SplitContainer();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lbInfo = new System.Windows.Forms.ListBox();
            this.progressBarDownload = new System.Windows.Forms.ProgressBar();
            this.grpDownloadSelect.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvElvList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceElv)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).BeginInit();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer4)).BeginInit();
            this.splitContainer4.Panel1.SuspendLayout();
            this.splitContainer4.Panel2.SuspendLayout();
            this.splitContainer4.SuspendLayout();
            this.gpbDownLoadType.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer5)).BeginInit();
            this.splitContainer5.Panel1.SuspendLayout();
            this.splitContainer5.Panel2.SuspendLayout();
            this.splitContainer5.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpDownloadSelect
            // 
            this.grpDownloadSelect.Controls.Add(this.rdbDownloadPart);
            this.grpDownloadSelect.Controls.Add(this.rdbDownLoadAll);
            this.grpDownloadSelect.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpDownloadSelect.Location = new System.Drawing.Point(0, 0);
            this.grpDownloadSelect.Name = "grpDownloadSelect";
            this.grpDownloadSelect.Size = new System.Drawing.Size(233, 78);
            this.grpDownloadSelect.TabIndex = 0;
            this.grpDownloadSelect.TabStop = false;
            // 
            // rdbDownloadPart
            // 
            this.rdbDownloadPart.AutoSize = true;
            this.rdbDownloadPart.Checked = true;
            this.rdbDownloadPart.Location = new System.Drawing.Point(6, 45);
            this.rdbDownloadPart.Name = "rdbDownloadPart";
            this.rdbDownloadPart.Size = new System.Drawing.Size(97, 21);
            this.rdbDownloadPart.TabIndex = 2;
            this.rdbDownloadPart.TabStop = true;
            this.rdbDownloadPart.Text = "部份下載";
            this.rdbDownloadPart.UseVisualStyleBackColor = true;
            // 
            // rdbDownLoadAll
            // 
            this.rdbDownLoadAll.AutoSize = true;
            this.rdbDownLoadAll.Location = new System.Drawing.Point(6, 22);
            this.rdbDownLoadAll.Name = "rdbDownLoadAll";
            this.rdbDownLoadAll.Size = new System.Drawing.Size(97, 21);
            this.rdbDownLoadAll.TabIndex = 1;
            this.rdbDownLoadAll.Text = "全部下載";
            this.rdbDownLoadAll.UseVisualStyleBackColor = true;
            this.rdbDownLoadAll.CheckedChanged += new System.EventHandler(this.rdbDownLoadAll_CheckedChanged);
            // 
            // buttonStopDown
            // 
            this.buttonStopDown.Enabled = false;
            this.buttonStopDown.Location = new System.Drawing.Point(127, 81);
            this.buttonStopDown.Name = "buttonStopDown";
            this.buttonStopDown.Size = new System.Drawing.Size(100, 23);
            this.buttonStopDown.TabIndex = 4;
            this.buttonStopDown.Text = "停止";
            this.buttonStopDown.UseVisualStyleBackColor = true;
            this.buttonStopDown.Click += new System.EventHandler(this.buttonStopDown_Click);
            // 
            // btnElDownLoad
            // 
            this.btnElDownLoad.Location = new System.Drawing.Point(32, 81);
            this.btnElDownLoad.Name = "btnElDownLoad";
            this.btnElDownLoad.Size = new System.Drawing.Size(89, 23);
            this.btnElDownLoad.TabIndex = 3;
            this.btnElDownLoad.Text = "下载";
            this.btnElDownLoad.UseVisualStyleBackColor = true;
            this.btnElDownLoad.Click += new System.EventHandler(this.btnElDownLoad_Click);
            // 
            // dgvElvList
            // 
            this.dgvElvList.AllowUserToAddRows = false;
            this.dgvElvList.AllowUserToDeleteRows = false;
            this.dgvElvList.AutoGenerateColumns = false;
            this.dgvElvList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvElvList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DeployDeviceName,
            this.IsDownload});
            this.dgvElvList.DataSource = this.bindingSourceElv;
            this.dgvElvList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvElvList.Location = new System.Drawing.Point(0, 0);
            this.dgvElvList.Name = "dgvElvList";
            this.dgvElvList.RowHeadersWidth = 51;
            this.dgvElvList.RowTemplate.Height = 24;
            this.dgvElvList.Size = new System.Drawing.Size(233, 263);
            this.dgvElvList.TabIndex = 1;
            this.dgvElvList.CurrentCellDirtyStateChanged += new System.EventHandler(this.dgvElvList_CurrentCellDirtyStateChanged);
            // 
            // DeployDeviceName
            // 
            this.DeployDeviceName.DataPropertyName = "DeployDeviceName";
            this.DeployDeviceName.HeaderText = "電梯名稱";
            this.DeployDeviceName.MinimumWidth = 6;
            this.DeployDeviceName.Name = "DeployDeviceName";
            this.DeployDeviceName.ReadOnly = true;
            this.DeployDeviceName.Width = 125;
            // 
            // IsDownload
            // 
            this.IsDownload.DataPropertyName = "IsDownload";
            this.IsDownload.FalseValue = "0";
            this.IsDownload.HeaderText = "下載";
            this.IsDownload.IndeterminateValue = "0";
            this.IsDownload.MinimumWidth = 6;
            this.IsDownload.Name = "IsDownload";
            this.IsDownload.TrueValue = "1";
            this.IsDownload.Width = 80;
            // 
            // statusStrip1
            // 
            this.statusStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusStrip1.Location = new System.Drawing.Point(0, 375);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(787, 22);
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer3);
            this.splitContainer1.Size = new System.Drawing.Size(787, 375);
            this.splitContainer1.SplitterDistance = 233;
            this.splitContainer1.TabIndex = 4;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.buttonStopDown);
            this.splitContainer2.Panel1.Controls.Add(this.grpDownloadSelect);
            this.splitContainer2.Panel1.Controls.Add(this.btnElDownLoad);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.dgvElvList);
            this.splitContainer2.Size = new System.Drawing.Size(233, 375);
            this.splitContainer2.SplitterDistance = 108;
            this.splitContainer2.TabIndex = 0;
            // 
            // splitContainer3
            // 
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.splitContainer4);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.Controls.Add(this.splitContainer5);
            this.splitContainer3.Size = new System.Drawing.Size(550, 375);
            this.splitContainer3.SplitterDistance = 97;
            this.splitContainer3.TabIndex = 7;
            // 
            // splitContainer4
            // 
            this.splitContainer4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer4.Location = new System.Drawing.Point(0, 0);
            this.splitContainer4.Name = "splitContainer4";
            // 
            // splitContainer4.Panel1
            // 
            this.splitContainer4.Panel1.Controls.Add(this.gpbDownLoadType);
            // 
            // splitContainer4.Panel2
            // 
            this.splitContainer4.Panel2.Controls.Add(this.groupBox1);
            this.splitContainer4.Size = new System.Drawing.Size(550, 97);
            this.splitContainer4.SplitterDistance = 269;
            this.splitContainer4.TabIndex = 0;
            // 
            // gpbDownLoadType
            // 
            this.gpbDownLoadType.Controls.Add(this.button1);
            this.gpbDownLoadType.Controls.Add(this.rdbAllDownLoad);
            this.gpbDownLoadType.Controls.Add(this.rdbDiffDownLoad);
            this.gpbDownLoadType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gpbDownLoadType.Location = new System.Drawing.Point(0, 0);
            this.gpbDownLoadType.Name = "gpbDownLoadType";
            this.gpbDownLoadType.Size = new System.Drawing.Size(269, 97);
            this.gpbDownLoadType.TabIndex = 1;
            this.gpbDownLoadType.TabStop = false;
            this.gpbDownLoadType.Text = "下載類型";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(148, 57);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 4;
            this.button1.Text = "测试";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            // 
            // rdbAllDownLoad
            // 
            this.rdbAllDownLoad.AutoSize = true;
            this.rdbAllDownLoad.Location = new System.Drawing.Point(18, 45);
            this.rdbAllDownLoad.Name = "rdbAllDownLoad";
            this.rdbAllDownLoad.Size = new System.Drawing.Size(97, 21);
            this.rdbAllDownLoad.TabIndex = 3;
            this.rdbAllDownLoad.Text = "全部下載";
            this.rdbAllDownLoad.UseVisualStyleBackColor = true;
            // 
            // rdbDiffDownLoad
            // 
            this.rdbDiffDownLoad.AutoSize = true;
            this.rdbDiffDownLoad.Checked = true;
            this.rdbDiffDownLoad.Location = new System.Drawing.Point(18, 22);
            this.rdbDiffDownLoad.Name = "rdbDiffDownLoad";
            this.rdbDiffDownLoad.Size = new System.Drawing.Size(97, 21);
            this.rdbDiffDownLoad.TabIndex = 2;
            this.rdbDiffDownLoad.TabStop = true;
            this.rdbDiffDownLoad.Text = "異動下載";
            this.rdbDiffDownLoad.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkAccessAuth);
            this.groupBox1.Controls.Add(this.ckbHoliday);
            this.groupBox1.Controls.Add(this.ckbZone);
            this.groupBox1.Controls.Add(this.ckbTimeZone);
            this.groupBox1.Controls.Add(this.ckbAll);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(277, 97);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "下載資料";
            // 
            // chkAccessAuth
            // 
            this.chkAccessAuth.AutoSize = true;
            this.chkAccessAuth.Checked = true;
            this.chkAccessAuth.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAccessAuth.Location = new System.Drawing.Point(6, 46);
            this.chkAccessAuth.Name = "chkAccessAuth";
            this.chkAccessAuth.Size = new System.Drawing.Size(98, 21);
            this.chkAccessAuth.TabIndex = 4;
            this.chkAccessAuth.Text = "門禁權限";
            this.chkAccessAuth.UseVisualStyleBackColor = true;
            // 
            // ckbHoliday
            // 
            this.ckbHoliday.AutoSize = true;
            this.ckbHoliday.Location = new System.Drawing.Point(143, 61);
            this.ckbHoliday.Name = "ckbHoliday";
            this.ckbHoliday.Size = new System.Drawing.Size(64, 21);
            this.ckbHoliday.TabIndex = 3;
            this.ckbHoliday.Text = "假日";
            this.ckbHoliday.UseVisualStyleBackColor = true;
            // 
            // ckbZone
            // 
            this.ckbZone.AutoSize = true;
            this.ckbZone.Location = new System.Drawing.Point(143, 41);
            this.ckbZone.Name = "ckbZone";
            this.ckbZone.Size = new System.Drawing.Size(64, 21);
            this.ckbZone.TabIndex = 2;
            this.ckbZone.Text = "時區";
            this.ckbZone.UseVisualStyleBackColor = true;
            // 
            // ckbTimeZone
            // 
            this.ckbTimeZone.AutoSize = true;
            this.ckbTimeZone.Location = new System.Drawing.Point(143, 23);
            this.ckbTimeZone.Name = "ckbTimeZone";
            this.ckbTimeZone.Size = new System.Drawing.Size(64, 21);
            this.ckbTimeZone.TabIndex = 1;
            this.ckbTimeZone.Text = "時段";
            this.ckbTimeZone.UseVisualStyleBackColor = true;
            // 
            // ckbAll
            // 
            this.ckbAll.AutoSize = true;
            this.ckbAll.Location = new System.Drawing.Point(6, 23);
            this.ckbAll.Name = "ckbAll";
            this.ckbAll.Size = new System.Drawing.Size(64, 21);
            this.ckbAll.TabIndex = 0;
            this.ckbAll.Text = "全選";
            this.ckbAll.UseVisualStyleBackColor = true;
            this.ckbAll.CheckedChanged += new System.EventHandler(this.ckbAll_CheckedChanged);
            // 
            // splitContainer5
            // 
            this.splitContainer5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer5.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer5.Location = new System.Drawing.Point(0, 0);
            this.splitContainer5.Name = "splitContainer5";
            this.splitContainer5.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer5.Panel1
            // 
            this.splitContainer5.Panel1.Controls.Add(this.groupBox2);
            // 
            // splitContainer5.Panel2
            // 
            this.splitContainer5.Panel2.Controls.Add(this.progressBarDownload);
            this.splitContainer5.Size = new System.Drawing.Size(550, 274);
            this.splitContainer5.SplitterDistance = 237;
            this.splitContainer5.TabIndex = 4;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lbInfo);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(550, 237);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "信息";
            // 
            // lbInfo
            // 
            this.lbInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbInfo.FormattingEnabled = true;
            this.lbInfo.HorizontalScrollbar = true;
            this.lbInfo.ItemHeight = 16;
            this.lbInfo.Location = new System.Drawing.Point(3, 23);
            this.lbInfo.Name = "lbInfo";
            this.lbInfo.Size = new System.Drawing.Size(544, 211);
            this.lbInfo.TabIndex = 0;
            // 
            // progressBarDownload
            // 
            this.progressBarDownload.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBarDownload.Location = new System.Drawing.Point(0, 10);
            this.progressBarDownload.Name = "progressBarDownload";
            this.progressBarDownload.Size = new System.Drawing.Size(550, 23);
            this.progressBarDownload.TabIndex = 1;
            // 
            // ucElevatorAADownload
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.statusStrip1);
            this.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.Margin = new System.Windows.Forms.Padding(6);
            this.Name = "ucElevatorAADownload";
            this.Size = new System.Drawing.Size(787, 397);
            this.Load += new System.EventHandler(this.ucElevatorAADownload_Load);
            this.grpDownloadSelect.ResumeLayout(false);
            this.grpDownloadSelect.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvElvList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceElv)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).EndInit();
            this.splitContainer3.ResumeLayout(false);
            this.splitContainer4.Panel1.ResumeLayout(false);
            this.splitContainer4.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer4)).EndInit();
            this.splitContainer4.ResumeLayout(false);
            this.gpbDownLoadType.ResumeLayout(false);
            this.gpbDownLoadType.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.splitContainer5.Panel1.ResumeLayout(false);
            this.splitContainer5.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer5)).EndInit();
            this.splitContainer5.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private GroupBox grpDownloadSelect;
        private RadioButton rdbDownloadPart;
        /// <summary>
        /// The download-all choice; its handler marks every row and locks the grid.
        /// </summary>
        private RadioButton rdbDownLoadAll;
        /// <summary>
        /// Grid bound to bindingSourceElv; its check column writes IsDownload straight into the
        /// device rows.
        /// </summary>
        private DataGridView dgvElvList;
        private StatusStrip statusStrip1;
        private Button btnElDownLoad;
        private SplitContainer splitContainer1;
        private SplitContainer splitContainer2;
        private SplitContainer splitContainer3;
        private SplitContainer splitContainer4;
        private GroupBox gpbDownLoadType;
        private Button button1;
        /// <summary>
        /// The full-download choice, read by DoDownload for AllDownload and for the card builders;
        /// rdbDiffDownLoad is its change-download partner.
        /// </summary>
        private RadioButton rdbAllDownLoad;
        private RadioButton rdbDiffDownLoad;
        private GroupBox groupBox1;
        /// <summary>
        /// Access permission option. When it is ticked, each device's cards are built and the tag's
        /// access flag is 1.
        /// </summary>
        private CheckBox chkAccessAuth;
        private CheckBox ckbHoliday;
        /// <summary>
        /// Drives the time-slot table on the RAC path and the weekly records on the HAC path.
        /// </summary>
        private CheckBox ckbZone;
        /// <summary>
        /// Drives the RAC weekly-group table; the HAC path does not read it.
        /// </summary>
        private CheckBox ckbTimeZone;
        private CheckBox ckbAll;
        private SplitContainer splitContainer5;
        private GroupBox groupBox2;
        /// <summary>
        /// Log list filled by AppLog, newest line first.
        /// </summary>
        private ListBox lbInfo;
        /// <summary>
        /// Overall progress of the run, reset to 0 when DoDownload ends.
        /// </summary>
        private ProgressBar progressBarDownload;
        private Button buttonStopDown;
        /// <summary>
        /// Holds dsDevice's first table for the grid. doDirectDL and the download-all handler walk
        /// its rows to set IsDownload.
        /// </summary>
        private BindingSource bindingSourceElv;
        private DataGridViewTextBoxColumn DeployDeviceName;
        private DataGridViewCheckBoxColumn IsDownload;
    }
}
