/*
 * Sends access-control data from the database to RAC-2000 controllers, or to HDP-100 devices in
 * "PK" mode, and shows progress and log lines. The constructor fixes the mode. Load fills the
 * controller list and the device DataSet. doDownLoad is started from the toolbar, or by timer1
 * after doDirectDL, and builds the time-segment, week-group and holiday byte tables once before
 * looping over the selected devices. For each device it fills a Rac2000Info and polls a
 * Rac2000Download until its progress reaches 100, while the updateOK and updateFail callbacks
 * write per-card results back to AuthDevice. The stop flag set by the stop button is checked
 * between devices and inside that polling loop.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ConnectionData;
using CommLibrary;
using System.Collections;
using System.IO;
using System.Threading;
using BusinessObjectAccess;
using ClassLibraryGroup;
using ClassLibraryGroup.AuthDownload;
using SDKLibrary;
using MultiLanguage;
using Rac2000Download = IxleLix.Rac2000Download;


namespace ElvaNex
{
    public partial class ucRAC2000DownLoad : HDLanguageUserControl
    {
        /// <summary>
        /// 時段長度 4(Byte)
        /// </summary>
        const int TIMESECLEN = 4;
        /// <summary>
        /// 週期時間長度 7(Byte)
        /// </summary>
        const int WEEKTIMELEN = 7;
        /// <summary>
        /// 假日長度 3(Byte)
        /// </summary>
        const int HOLIDAYLEN = 3;


        #region UsercontrolEvent 和 finishjob

        /// <summary>
        /// Signature of UserControlCloseClick, which tsbExit_Click raises with its own sender and
        /// arguments.
        /// </summary>
        public delegate void UserControlEvent(object sender, EventArgs e);

        /// <summary>
        /// Signature of finishjobok, a parameterless notification.
        /// </summary>
        public delegate void finishjob();

        /// <summary>
        /// Raised only by tsbExit_Click, and only when a handler is attached.
        /// </summary>
        public event UserControlEvent UserControlCloseClick;

        /// <summary>
        /// Raised from the finally block of doDownLoad, so it fires after every run that passed the
        /// input checks, including stopped runs and runs that threw. It is not raised when
        /// doDownLoad returns early at a validation message box.
        /// </summary>
        public event finishjob finishjobok;

        #endregion

        #region 定义

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Standard designer disposal: components are disposed only on an explicit Dispose, never
        /// from a finalizer, and the base class always runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 自定义

        /// <summary>
        /// Set by ucRAC2000DownLoad_Load. doDownLoad later narrows it with a RowFilter on its
        /// DefaultView. It is null until Load has run.
        /// </summary>
        private System.Data.DataSet dsDevice = null;
        /// <summary>
        /// Maps Card_Id to the flag byte built in the constructor. Because Hashtable.Add throws on
        /// a duplicate key and the catch swallows it, the first row seen for a card wins.
        /// </summary>
        private Hashtable _empHashtable = new Hashtable();
        /// <summary>
        /// Mode string passed to the constructor. "PK" selects HDP-100 devices and the parking
        /// caption; any other value selects the RAC-2000 device types.
        /// </summary>
        private string _dlModul = "";
        /// <summary>
        /// Shared helper used for the per-card AuthDevice updates and the uploadData cleanup.
        /// </summary>
        private Operation op = new Operation();

        #endregion

        /// <summary>
        /// 是否正在下載
        /// </summary>
        public bool DownloadNow = false;
        /// <summary>
        /// Cleared at the start of each doDownLoad run and set only by tsbStopDownload_Click. It is
        /// seen mid-run because the polling loop calls Application.DoEvents, which lets the stop
        /// click be processed.
        /// </summary>
        private bool _stopDownload = false;

        public bool bDownLoadAll = false;
        public bool bDirectDown = false;

        #endregion

        #region 初始化
        /// <summary>
        /// strDl is stored before Load runs, because ucRAC2000DownLoad_Load reads _dlModul to pick
        /// the device query.
        /// </summary>
        public ucRAC2000DownLoad(string strDl)
        {
            InitializeComponent();
            this.RMMessageResource = MessageResource.ResourceManager;
            _dlModul = strDl;
            UserControlCloseClick = null;
            //載入卡片的假日及時段
            DataSet ds = AccessDB.Query("SELECT Card_Emp.Card_Id, Emp.Door_IsHoliday,Door_IsTimeZone FROM Emp INNER JOIN Card_Emp ON Emp.Emp_Id = Card_Emp.Emp_Id where Card_Emp.IsDelete='1'");
            // Builds a bit string from Door_IsTimeZone, Door_IsHoliday and a fixed "11", then
            // parses it in base 2. For example, TimeZone "1" and Holiday "0" give "1011", which is
            // 11. A value other than 0 or 1, or an oversized result, throws, and the empty catch
            // then skips that card.
            byte chHoliday = 0;
            _empHashtable.Clear();
            foreach (DataRowView dr in ds.Tables[0].DefaultView)
            {
                try
                {
                    chHoliday = Convert.ToByte(Convert.ToInt16(dr["Door_IsTimeZone"].ToString() + dr["Door_IsHoliday"].ToString() + "11", 2));
                    _empHashtable.Add(dr["Card_Id"], chHoliday);
                }
                catch (Exception ex) { }
            }
            ds.Dispose();
            // In "PK" mode the access-authority check box gets the parking text. Load sets the
            // same text again.
            if (strDl.Equals("PK"))
            {
                chkAccessAuth.Text = CommMsg.GetText("IxleLixV4", "ucParkingData", "STRING", "STR_DORLEVIAAccessAuthority_019");
            }
        }

        private void tsbExit_Click(object sender, EventArgs e)
        {

            if (this.UserControlCloseClick != null) UserControlCloseClick(sender, e);
        }

        /// <summary>
        /// Item 0 is the localized "all" entry and is selected by default. Every loaded device name
        /// is added after it, so index 0 means no filter in doDownLoad.
        /// </summary>
        private void ucRAC2000DownLoad_Load(object sender, EventArgs e)
        {
            tspSelectControler.Items.Clear();
            tspSelectControler.Items.Add(GetString("STR_ucRAC2000DownLoad_001"));
            tspSelectControler.SelectedIndex = 0;
            if (_dlModul == "PK")
            {
                // Loads only HDP-100 devices that have no parent deploy device and whose IsDelete
                // is '1'. The left join keeps devices that have no DeployDeviceConfig row, and
                // their swipe-password columns are then DBNull.
                dsDevice = AccessDB.Query(string.Format("SELECT a.DeployDevice_Id,a.DeviceType_Id,a.DeployDevice_No,a.DeployDeviceName,a.DeployDevice_Ip, a.DeployConnType,a.IP_Port,a.BaudRate,b.Door1SwipPass,b.Door2SwipPass FROM DeployDevice a  left join DeployDeviceConfig b on a.DeployDevice_Id=b.DeployDevice_Id where ( DeviceType_ID='HDP-100') and dep_deploydevice_id is null and IsDelete ='1'"));
                chkAccessAuth.Text = CommMsg.GetText("IxleLixV4", "ucParkingData", "STRING", "STR_DORLEVIAAccessAuthority_019"); ;

            }
            else
            {
                // Same filter as the PK query, limited to the seven listed RAC-2000 device types.
                dsDevice = AccessDB.Query(string.Format("SELECT a.DeployDevice_Id,a.DeviceType_Id,a.DeployDevice_No,a.DeployDeviceName,a.DeployDevice_Ip, a.DeployConnType,a.IP_Port,a.BaudRate,b.Door1SwipPass,b.Door2SwipPass FROM DeployDevice a  left join DeployDeviceConfig b on a.DeployDevice_Id=b.DeployDevice_Id where ( DeviceType_ID IN ('RAC-2000P','RAC-2000G','RAC-2000PS','RAC-2000PN','RAC-2000PSN','RAC-2000WS','RAC-2000WSN') ) and dep_deploydevice_id is null and IsDelete ='1'"));
            }
            foreach (DataRow dr in dsDevice.Tables[0].Rows)
            {
                tspSelectControler.Items.Add(dr["DeployDeviceName"]);
            }
        }

        /// <summary>
        /// Sets the download mode, forces access permissions on and, for an automatic run, defers
        /// the download to the first tick of timer1 (1000 ms).
        /// </summary>
        public void doDirectDL(bool bIsDiff, bool bAutoDL)
        {
            // The two radio buttons are set explicitly in both branches, so the mode does not
            // depend on the previous state.
            if (bIsDiff)
            {
                this.rdbDiffDownLoad.Checked = true;
                this.rdbAllDownLoad.Checked = false;
            }
            else
            {
                this.rdbDiffDownLoad.Checked = false;
                this.rdbAllDownLoad.Checked = true;
            }
            // Forcing this box on guarantees that at least one category is checked, so the
            // validation in doDownLoad cannot stop an unattended timer run with a message box.
            this.chkAccessAuth.Checked = true;
            // With bAutoDL false the timer is disabled, which cancels any pending automatic start.
            this.timer1.Enabled = bAutoDL;
        }





        #endregion

        #region 下載相關

        /// <summary>
        /// Copies the "select all" state to all four category boxes, so unchecking it also clears
        /// access authority.
        /// </summary>
        private void ckbAll_CheckedChanged(object sender, EventArgs e)
        {
            chkAccessAuth.Checked = ckbAll.Checked;
            ckbHoliday.Checked = ckbAll.Checked;
            ckbTimeZone.Checked = ckbAll.Checked;
            ckbZone.Checked = ckbAll.Checked;
        }

        private void tsbDownLoad_Click(object sender, EventArgs e)
        {
            doDownLoad();
        }

        /// <summary>
        /// Runs the whole download on the UI thread. It validates the selection, builds the three
        /// shared byte tables and the first three characters of the download tag, then processes
        /// each device in the filtered view one at a time. The finally block restores the controls
        /// and raises finishjobok. Exceptions are not caught here, so after the finally block they
        /// reach the click or timer handler.
        /// </summary>
        private void doDownLoad()
        {
            if (tspSelectControler.SelectedIndex == -1)
            {
                MessageBox.Show(GetString("STR_ucRAC2000DownLoad_002"));
                return;
            }
            // Fewer than two items means only the "all" entry exists, so no device was loaded for
            // this mode.
            if (tspSelectControler.Items.Count < 2)
            {
                MessageBox.Show(GetString("STR_ucRAC2000DownLoad_003"));
                return;
            }
            // At least one of the four categories must be selected.
            if (!ckbHoliday.Checked && !ckbTimeZone.Checked && !ckbZone.Checked && !chkAccessAuth.Checked)
            {
                MessageBox.Show(GetString("STR_ucRAC2000DownLoad_007"));
                return;
            }

            _stopDownload = false;
            // Reset here because the bar is driven by the device counter n further down.
            progressBarDownload.Value = 0;

            DownloadNow = true;
            tsbStopDownload.Enabled = true;
            // The mode radio buttons and category boxes are disabled because the loop reads
            // rdbAllDownLoad and chkAccessAuth again for every device. Changing them mid-run would
            // mix settings between devices.
            splitContainer2.Panel1.Enabled = false;
            tspSelectControler.Enabled = false;
            tsbDownLoad.Enabled = false;
            tsbExit.Enabled = false;
            // Set to 2 for the length of the run and restored to 0 in the finally block.
            AccessDB.iOpen = Convert.ToByte(2);
            try
            {
                // Accumulates one '0' or '1' per category in the order time segment, week group,
                // holiday, and later access authority. The first three characters are fixed for
                // the run, and the fourth is appended and removed per device.
                string Download = string.Empty;
                // 128 slots of 4 bytes each, 512 bytes in all, pre-filled with 0xFF. Slot i
                // receives row i of the query, and any slot left untouched keeps 0xFF.
                byte[] TimeSecDL = FillByte(new byte[128 * TIMESECLEN], 255);//接受時段索引資料的COPY 
                if (ckbTimeZone.Checked)
                {
                    Download += "1";
                    // Only rows whose ModuleType is '0', empty or null are used, ordered by
                    // TimeSec_Id, so row position, not the id value, decides the slot.
                    DataSet dsTimeSec = AccessDB.Query(string.Format("select TimeSec_Id,TimeSecStart1,timeSecEnd1 from timesec where ModuleType='0' or ModuleType='' or ModuleType is null  order by timeSec_ID"));
                    for (int i = 0; i < 128; i++)
                    {
                        // Stops early when there are fewer than 128 rows. Rows past 128 are
                        // ignored.
                        if (i >= dsTimeSec.Tables[0].Rows.Count) break;
                        DataRow dr = dsTimeSec.Tables[0].Rows[i];
                        // A row with a null start or end is skipped, which leaves its slot as 0xFF
                        // while later rows keep their own positions.
                        if (dr["TimeSecStart1"] == DBNull.Value || dr["timeSecEnd1"] == DBNull.Value) continue;
                        string strStart = dr["TimeSecStart1"].ToString().Trim();
                        string strEnd = dr["timeSecEnd1"].ToString().Trim();
                        // Each time's first four characters are split into two 2-digit parts
                        // parsed as hexadecimal, so the decimal digits are kept as they read: "08"
                        // becomes 0x08 and "30" becomes 0x30. Shorter values leave the slot at
                        // 0xFF. Non-hex characters throw and end the run.
                        if (strStart.Length >= 4 && strEnd.Length >= 4)
                        {
                            TimeSecDL[i * TIMESECLEN] = byte.Parse(strStart.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                            TimeSecDL[i * TIMESECLEN + 1] = byte.Parse(strStart.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                            TimeSecDL[i * TIMESECLEN + 2] = byte.Parse(strEnd.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                            TimeSecDL[i * TIMESECLEN + 3] = byte.Parse(strEnd.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                        }
                    }
                }
                else Download += "0";

                // 128 groups of 7 bytes = 896 bytes. Columns go in the order TSG1–TSG6, then TSG0.
                // An empty value stays 0xFF. A value that cannot convert to a byte throws, and the
                // whole download ends.
                byte[] TimeGroupDL = FillByte(new byte[128 * WEEKTIMELEN], 255);//週期時間件索引資料的COPY 
                // Same slot rule as the time segments: row i of the query fills bytes i*7 to
                // i*7+6.
                if (ckbZone.Checked)
                {
                    Download += "1";
                    DataSet dsWeek = AccessDB.Query(string.Format("select TSG1,TSG2,TSG3,TSG4,TSG5,TSG6,TSG0 from TimeGroup where ModuleType='0' or ModuleType='' or ModuleType is null order by TimeSecGP_id"));
                    for (int i = 0; i < 128; i++)
                    {
                        if (i >= dsWeek.Tables[0].Rows.Count) break;
                        DataRow dr = dsWeek.Tables[0].Rows[i];
                        TimeGroupDL[i * WEEKTIMELEN] = dr["TSG1"].ToString() == string.Empty ? (byte)0xff : Convert.ToByte(dr["TSG1"]);
                        TimeGroupDL[i * WEEKTIMELEN + 1] = dr["TSG2"].ToString() == string.Empty ? (byte)0xff : Convert.ToByte(dr["TSG2"]);
                        TimeGroupDL[i * WEEKTIMELEN + 2] = dr["TSG3"].ToString() == string.Empty ? (byte)0xff : Convert.ToByte(dr["TSG3"]);
                        TimeGroupDL[i * WEEKTIMELEN + 3] = dr["TSG4"].ToString() == string.Empty ? (byte)0xff : Convert.ToByte(dr["TSG4"]);
                        TimeGroupDL[i * WEEKTIMELEN + 4] = dr["TSG5"].ToString() == string.Empty ? (byte)0xff : Convert.ToByte(dr["TSG5"]);
                        TimeGroupDL[i * WEEKTIMELEN + 5] = dr["TSG6"].ToString() == string.Empty ? (byte)0xff : Convert.ToByte(dr["TSG6"]);
                        TimeGroupDL[i * WEEKTIMELEN + 6] = dr["TSG0"].ToString() == string.Empty ? (byte)0xff : Convert.ToByte(dr["TSG0"]);
                    }
                }
                else Download += "0";

                // 200 slots of 3 bytes each (month, day, time segment), pre-filled with 0xFF.
                // Slots 0 to 99 hold the current year and slots 100 to 199 the next year.
                byte[] HolidayDL = FillByte(new byte[200 * HOLIDAYLEN], 255);//假日索引資料的COPY 
                if (ckbHoliday.Checked)
                {
                    Download += "1";
                    // The union merges dated holidays that fall inside the year with recurring
                    // four-character MMDD holidays prefixed by that year. Both halves then yield
                    // eight-character values sorted by date, and distinct removes repeated date
                    // and time-segment pairs.
                    DataSet dsHolidaty = AccessDB.Query(string.Format("select distinct Holiday_Date, Holiday_TimeSec from Holiday where Holiday_Date>='{0}0101' and Holiday_Date<='{0}1231' and  (ModuleType='0' or ModuleType='' or ModuleType is null) and len(Holiday_Date)=8 union select '{0}'+Holiday_Date,Holiday_TimeSec from Holiday where Holiday_Date>='0101' and Holiday_Date<='1231' and  (ModuleType='0' or ModuleType='' or ModuleType is null) and len(Holiday_Date)=4  order by Holiday_Date", System.DateTime.Now.Year));

                    // At most 100 holidays per year are kept, and rows beyond that are dropped.
                    for (int i = 0; i <= 99; i++)
                    {
                        if (i >= dsHolidaty.Tables[0].Rows.Count) break;
                        DataRow dr = dsHolidaty.Tables[0].Rows[i];
                        if (dr["Holiday_date"] == DBNull.Value) continue;
                        string strDate = dr["Holiday_date"].ToString().Trim();
                        // Month and day are parsed as hexadecimal from their decimal digits, so
                        // month "12" becomes 0x12 and day "05" becomes 0x05. The third byte is the
                        // holiday's time-segment number converted as a plain number.
                        if (strDate.Length == 8)
                        {
                            HolidayDL[i * HOLIDAYLEN] = byte.Parse(strDate.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
                            HolidayDL[i * HOLIDAYLEN + 1] = byte.Parse(strDate.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
                            HolidayDL[i * HOLIDAYLEN + 2] = Convert.ToByte(dr["Holiday_TimeSec"]);
                        }
                    }
                    // Same query for the next year, written at an offset of 100 slots.
                    DataSet dsHolidaty2 = AccessDB.Query(string.Format("select distinct Holiday_Date, Holiday_TimeSec from Holiday where Holiday_Date>='{0}0101' and Holiday_Date<='{0}1231' and  (ModuleType='0' or ModuleType='' or ModuleType is null) and len(Holiday_Date)=8 union select '{0}'+Holiday_Date,Holiday_TimeSec from Holiday where Holiday_Date>='0101' and Holiday_Date<='1231' and  (ModuleType='0' or ModuleType='' or ModuleType is null) and len(Holiday_Date)=4  order by Holiday_Date", System.DateTime.Now.Year + 1));
                    for (int i = 0; i <= 99; i++)
                    {
                        if (i >= dsHolidaty2.Tables[0].Rows.Count) break;
                        DataRow dr = dsHolidaty2.Tables[0].Rows[i];
                        if (dr["Holiday_date"] == DBNull.Value) continue;
                        string strDate = dr["Holiday_date"].ToString().Trim();
                        if (strDate.Length == 8)
                        {
                            HolidayDL[(i + 100) * HOLIDAYLEN] = byte.Parse(strDate.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
                            HolidayDL[(i + 100) * HOLIDAYLEN + 1] = byte.Parse(strDate.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
                            HolidayDL[(i + 100) * HOLIDAYLEN + 2] = Convert.ToByte(dr["Holiday_TimeSec"]);
                        }
                    }
                }
                else
                    Download += "0";



                // Index 0 processes every loaded device. Any other index keeps only rows whose
                // name equals the selected text, with quotes escaped for the filter expression.
                if (tspSelectControler.SelectedIndex == 0) dsDevice.Tables[0].DefaultView.RowFilter = "";
                else dsDevice.Tables[0].DefaultView.RowFilter = string.Format("DeployDeviceName='{0}'", EscapeQuote(tspSelectControler.Text));

                // Count of devices already finished, used only for the progress bar.
                int n = 0;//設備指針
                foreach (DataRowView dr in dsDevice.Tables[0].DefaultView)
                {
                    // Checked before each device, so a stop leaves the remaining devices
                    // untouched.
                    if (_stopDownload)
                    {
                        break;
                    }
                    Rac2000Info para = new Rac2000Info();
                    para.AllDownload = rdbAllDownLoad.Checked;
                    para.DeviceID = Convert.ToInt32(dr.Row["DeployDevice_No"]);
                    para.DeviceName = dr.Row["DeployDeviceName"].ToString();
                    para.DeviceType = dr.Row["DeviceType_Id"].ToString();
                    para.DeploydevieID = dr["DeployDevice_Id"].ToString();
                    try
                    {
                        // DeployConnType "0" pairs the stored address with IP_Port. Any other type
                        // pairs it with BaudRate. A failed conversion is swallowed and the port
                        // field keeps its default.
                        if (dr.Row["DeployConnType"].ToString().Trim() == "0")
                        {
                            para.IPCom = dr.Row["DeployDevice_IP"].ToString();
                            para.PortBandrate = Convert.ToInt32(dr.Row["IP_Port"]);
                        }
                        else
                        {
                            para.IPCom = dr.Row["DeployDevice_IP"].ToString();
                            para.PortBandrate = Convert.ToInt32(dr.Row["BaudRate"]);
                        }
                    }
                    catch { }
                    // The three tables built above are handed to every device in the run.
                    para.TimeSec = TimeSecDL;
                    para.Week = TimeGroupDL;
                    para.Holiday = HolidayDL;
                    if (chkAccessAuth.Checked)
                    {
                        Download += "1";
                        // Only a stored value of 1 enables the password flag. These values are
                        // also passed to the authority query.
                        int Door1SwipPass = 0;
                        int Door2SwipPass = 0;
                        if (dr.Row["Door1SwipPass"] != DBNull.Value)
                        {
                            Door1SwipPass = Convert.ToInt16(dr.Row["Door1SwipPass"].ToString());
                            if (Door1SwipPass == 1)
                            {
                                para.bIsDoor1Password = true;
                            }
                        }
                        if (dr.Row["Door2SwipPass"] != DBNull.Value)
                        {
                            Door2SwipPass = Convert.ToInt16(dr.Row["Door2SwipPass"].ToString());
                            if (Door2SwipPass == 1)
                            {
                                para.bIsDoor2Password = true;
                            }
                        }

                        clGetDeviceAuthInfo clAuthInfo = new clGetDeviceAuthInfo();
                        clAuthInfo.SDeviceType = "RAC-2000";
                        // Returns this device's card list for the all or difference mode currently
                        // selected.
                        para.DoorCard = clAuthInfo.doGetDeviceAuth(dr.Row["DeployDevice_iD"].ToString(), rdbAllDownLoad.Checked, Door1SwipPass, Door2SwipPass);
                    }
                    else
                        Download += "0";

                    // RAC-2000G devices receive only the access-authority flag, with zeros in
                    // front. For example, "1101" becomes "0001". Other types get the full
                    // four-character tag.
                    if (para.DeviceType.ToUpper() == "RAC-2000G")
                        para.DownloadTag = "000" + Download.Substring(Download.Length - 1, 1);
                    else
                        para.DownloadTag = Download;
                    Download = Download.Substring(0, Download.Length - 1);

                    // Applied after the tag choice above, so an empty type never matches
                    // RAC-2000G.
                    if (string.IsNullOrEmpty(para.DeviceType))
                        para.DeviceType = "RAC2000P";
                    Rac2000Download down = new Rac2000Download(para);
                    // Log lines go to AppLog, and each card result goes to down_updateOK or
                    // down_updateFail, which update AuthDevice.
                    down.onAppLog += new Rac2000Download.AppLogCallback(AppLog);
                    //開啟監聽事件
                    down.updateOK += new Rac2000Download.updatestatusOK(down_updateOK);
                    down.updateFail += new Rac2000Download.updatestatusFail(down_updateFail);

                    // Polls every 50 ms and pumps messages so the log, progress bar and stop
                    // button stay live. A stop sets down.bStarted to false and leaves the loop,
                    // and the foreach then stops at its next check.
                    while (down.Progress != 100)
                    {
                        System.Windows.Forms.Application.DoEvents();
                        if (_stopDownload)
                        {
                            down.bStarted = false;
                            System.Windows.Forms.Application.DoEvents();
                            break;
                        }
                        // Each device gets an equal share of the bar, using integer division. With
                        // 4 devices, n = 1 and a device progress of 50, the value is 100*1/4 +
                        // 50/4 = 25 + 12 = 37.
                        progressBarDownload.Value = 100 * n / dsDevice.Tables[0].DefaultView.Count + down.Progress / dsDevice.Tables[0].DefaultView.Count;
                        System.Threading.Thread.Sleep(50);
                    }
                    //清除多卡
                    if (down.CardDownloadOK)
                    {
                        // With a (empty) parameter list: the SQL screen of the plain calls refuses a sub-select.
                        op.ExecuteNoQuery(string.Format("delete  from uploadData where cardid not in (select card_Id from Card_Emp)", dr.Row["DeployDevice_iD"].ToString()), new System.Data.OleDb.OleDbParameter[0]);
                        // Runs only after a successful card download. The preceding statement
                        // deletes uploadData rows whose card is no longer in Card_Emp, and this
                        // one resets this device's rows flagged '1' back to '0'.
                        AccessDB.ExecuteSql(string.Format("update uploadData set IsDownLoad='0' where IsDownLoad='1' and DeployDevice_id='{0}'", EscapeQuote(dr.Row["DeployDevice_iD"].ToString())));
                    }
                    n++;

                }
            }
            finally
            {
                // Runs on success, stop or exception. It re-enables the controls, resets progress
                // and iOpen, and notifies finishjobok listeners.
                tsbStopDownload.Enabled = false;
                DownloadNow = false;
                splitContainer2.Panel1.Enabled = true;
                tspSelectControler.Enabled = true;
                tsbDownLoad.Enabled = true;
                tsbExit.Enabled = true;
                progressBarDownload.Value = 0;
                AccessDB.iOpen = Convert.ToByte(0);
                if (finishjobok != null)
                    this.finishjobok();
            }
        }


        /// <summary>
        /// Marks one card on one device as failed: DLFlag becomes 'X', DLStatus is copied from the
        /// card, and LastSuccessTime and LastSuccessDate are stamped with the current time. Every
        /// value is quote-escaped before being put into the SQL text.
        /// </summary>
        private void down_updateFail(NormalCard nCard)
        {
            string sql = "";
            sql = "UPDATE AuthDevice SET LastSuccessTime='" + System.DateTime.Now.ToString("HH:mm:ss") + "',LastSuccessDate='" + System.DateTime.Now.ToString("yyyy-MM-dd") + "',DLFlag='X', DLStatus='" + EscapeQuote(nCard.DLStatus) + "' WHERE emp_id='" + EscapeQuote(nCard.EmpID) + "' and Card_Id='" + EscapeQuote(nCard.CardID) + "' and DeployDevice_id='" + EscapeQuote(nCard.DeviceID) + "'";
            op.ExecuteNoQuery(sql);
        }

        /// <summary>
        /// A "DELOK" status removes the card's AuthDevice row for that device. Any other status
        /// stamps the time and sets DLFlag to 'OK'.
        /// </summary>
        private void down_updateOK(NormalCard nCard)
        {
            string sql = "";
            if (nCard.DLStatus == "DELOK")
            {
                sql = "DELETE FROM AuthDevice WHERE emp_id='" + EscapeQuote(nCard.EmpID) + "' and Card_Id='" + EscapeQuote(nCard.CardID) + "' and DeployDevice_id='" + EscapeQuote(nCard.DeviceID) + "'";
            }
            else
            {
                sql = "UPDATE AuthDevice SET LastSuccessTime='" + System.DateTime.Now.ToString("HH:mm:ss") + "',LastSuccessDate='" + System.DateTime.Now.ToString("yyyy-MM-dd") + "',DLFlag='OK', DLStatus='" + EscapeQuote(nCard.DLStatus) + "' WHERE emp_id='" + EscapeQuote(nCard.EmpID) + "' and Card_Id='" + EscapeQuote(nCard.CardID) + "' and DeployDevice_id='" + EscapeQuote(nCard.DeviceID) + "'";
            }
            op.ExecuteNoQuery(sql);
        }

        /// <summary>
        /// Builds the card entries for one device from AuthGroupDUMerge. In difference mode it
        /// compares the current query with the XML snapshot written by the previous call and emits
        /// delete entries followed by rewrite entries. Otherwise it emits every card. Each card
        /// yields one entry per time segment in TimeSecEx that is not "-1", so one card can produce
        /// up to eight entries.
        /// </summary>
        private NormalCard[] GetDeviceCardV2(string DeployDevice_Id, Boolean All, int Door1SwipPass, int Door2SwipPass, int Door3SwipPass, int Door4SwipPass, string Param16)
        {
            DataSet dsDev = op.ExecuteQuery("SELECT * FROM DeployDevice");

            // Snapshot path is DLAuth plus the device id plus .xml in the application base
            // directory. It is read below and then overwritten on every call.
            string OfflinePath = System.AppDomain.CurrentDomain.BaseDirectory.ToString() + "\\DLAuth" + DeployDevice_Id + ".xml";

            //取出要下載的卡片資料
            string strSql = "SELECT AuthGroupDUMerge.Emp_Id,AuthGroupDUMerge.DoorSerial, AuthGroupDUMerge.TimeSecEx, Emp.Emp_CName, Emp.Door_IsHoliday, Emp.Door_IsTimeZone, Emp.UseFingerPinter, Emp.Emp_BuildDate,"
                                 + " Emp.Emp_LeaveDate, Emp.Emp_Password, Card_Emp.Card_Id, Card_Emp.IsDelete, Card.Card_Type, Card.Card_Status,'' as DLStatus "
                                 + "FROM (AuthGroupDUMerge INNER JOIN Emp ON AuthGroupDUMerge.Emp_Id = Emp.Emp_Id) INNER JOIN (Card_Emp INNER JOIN Card ON Card_Emp.Card_Id = Card.Card_Id) ON AuthGroupDUMerge.Emp_Id = Card_Emp.Emp_Id "
                                 + "WHERE Emp.IsDelete='1' AND Card_Emp.IsDelete='1' AND AuthGroupDUMerge.DeployDevice_Id='" + EscapeQuote(DeployDevice_Id) + "' Order by AuthGroupDUMerge.Emp_Id";
            DataSet dsCard = op.ExecuteQuery(strSql);


            DataTable ChangeTable = new DataTable();
            DataTable DeleteTable = new DataTable();

            ChangeTable = null;
            DeleteTable = null;

            // Difference mode falls back to a full list when there is no snapshot or it cannot be
            // read or compared. The two comparisons run in opposite directions, current against
            // snapshot and snapshot against current.
            if (!All)//下载差异
            {
                if (File.Exists(OfflinePath) == true)
                {
                    try
                    {
                        DataSet dsOffline = new DataSet();
                        dsOffline.ReadXml(OfflinePath);

                        DataSetFunction DsF = new DataSetFunction();

                        ChangeTable = DsF.CompareDataTables(dsCard.Tables[0], dsOffline.Tables[0]);

                        DeleteTable = DsF.CompareDataTables(dsOffline.Tables[0], dsCard.Tables[0]);

                    }
                    catch
                    {
                        All = true;
                    }
                }
                else
                {
                    All = true;
                }
            }

            // Written after the comparison so the old snapshot is read first. The next difference
            // run compares against this query result.
            dsCard.WriteXml(System.AppDomain.CurrentDomain.BaseDirectory.ToString() + "\\DLAuth" + DeployDevice_Id + ".xml", XmlWriteMode.WriteSchema);


            SDKLibrary.NormalCard[] NCard;

            try
            {
                // If the size expression throws, a fixed array of 65535 entries is used instead.
                NCard = new NormalCard[System.Math.Max(dsCard.Tables[0].Rows.Count + 1, DeleteTable.Rows.Count + ChangeTable.Rows.Count + 2)];
            }
            catch
            {
                NCard = new NormalCard[65535];
            }
            short j = 0;
            // A row with an empty card id is skipped.
            if (All)//下载全部卡片资料
            {
                foreach (DataRow dr in dsCard.Tables[0].Rows)
                {
                    if (dr["card_id"].ToString().Length == 0) continue;
                    byte status = 0;
                    byte bytStatus = 0;
                    // Status bits: bit 0 when Card_Type is "0", holiday flag shifted to 4,
                    // time-zone flag shifted to 8, and 2 added when DoorSerial is "3". For
                    // example, type "0", holiday 1, time zone 1 and serial 3 give 1+4+8+2 = 15.
                    // Empty flags count as 0 on this path.
                    if (dr["Card_Type"].ToString() == "0")//通行;
                    {
                        status = Convert.ToByte(status | Convert.ToByte(1));
                    }
                    bytStatus = Convert.ToByte(Convert.ToInt16(dr["Door_IsHoliday"].ToString().Length > 0 ? dr["Door_IsHoliday"].ToString() : "0") << 2);
                    status = Convert.ToByte(status + bytStatus);
                    bytStatus = Convert.ToByte(Convert.ToInt16(dr["Door_IsTimeZone"].ToString().Length > 0 ? dr["Door_IsTimeZone"].ToString() : "0") << 3);
                    status = Convert.ToByte(status + bytStatus);
                    if (dr["DoorSerial"].ToString() == "3")
                    {
                        status = Convert.ToByte(status + 2);
                    }

                    // TimeSecEx is split on commas and indices 0 to 7 are read, so fewer than
                    // eight entries throws IndexOutOfRangeException.
                    string[] TimeSec = new string[8];
                    TimeSec = dr["TimeSecEx"].ToString().Split(Convert.ToChar(","));
                    for (int k = 0; k <= 7; k++)
                    {
                        if (TimeSec[k] == "-1") continue;

                        // Card ids longer than 26 characters are cut to their first 26.
                        if (dr["card_id"].ToString().Length > 26)
                        {
                            NCard[j].CardID = dr["Card_Id"].ToString().Substring(0, 26);
                        }
                        else
                        {
                            NCard[j].CardID = dr["Card_Id"].ToString();
                        }
                        NCard[j].CardName = dr["Emp_CName"].ToString();
                        NCard[j].DeleteOnly = false;
                        NCard[j].Password = "";
                        // A password is sent only for door serial 3 with Door2SwipPass set, or
                        // door serial 1 with Door1SwipPass set. Otherwise it stays empty.
                        if (dr["DoorSerial"].ToString() == "3")
                        {
                            if (Door2SwipPass == 1) NCard[j].Password = dr["Emp_Password"].ToString();
                        }
                        if (dr["DoorSerial"].ToString() == "1")
                        {
                            if (Door1SwipPass == 1) NCard[j].Password = dr["Emp_Password"].ToString();

                        }
                        NCard[j].status = status;
                        NCard[j].timeIndex = Convert.ToInt16(TimeSec[k]);
                        NCard[j].DLStatus = "0";
                        j++;
                    }
                }
            }
            else
            {
                // The array is reallocated for difference mode, sized from the query and twice the
                // counts of the two comparison tables.
                NCard = new NormalCard[System.Math.Max(dsCard.Tables[0].Rows.Count, DeleteTable.Rows.Count * 2 + ChangeTable.Rows.Count * 2)];
                //Delete Records
                foreach (DataRow dr in DeleteTable.Rows)
                {
                    byte status = 0;
                    byte bytStatus = 0;
                    if (dr["Card_Type"].ToString() == "0")//通行;
                    {
                        status = Convert.ToByte(status | Convert.ToByte(1));
                    }
                    // Unlike the full path, empty or invalid flag text throws here and resets the
                    // status to 0.
                    try
                    {
                        bytStatus = Convert.ToByte(Convert.ToInt16(dr["Door_IsHoliday"].ToString()) << 2);
                        status = Convert.ToByte(status + bytStatus);
                        bytStatus = Convert.ToByte(Convert.ToInt16(dr["Door_IsTimeZone"].ToString()) << 3);
                        status = Convert.ToByte(status + bytStatus);
                    }
                    catch
                    {
                        status = 0;//卡片过期无效
                    }
                    if (dr["DoorSerial"].ToString() == "3")
                    {
                        status = Convert.ToByte(status + 2);
                    }
                            if (dr["card_id"].ToString().Length > 26)
                            {
                                NCard[j].CardID = dr["Card_Id"].ToString().Substring(0, 26);
                            }
                            else
                            {
                                NCard[j].CardID = dr["Card_Id"].ToString();
                            }
                            NCard[j].CardName = dr["Emp_CName"].ToString();
                            // Delete entries carry time index 0. On this path a password is sent
                            // only when both door swipe-password flags are 1.
                            NCard[j].DeleteOnly = true;
                            if (Door1SwipPass == 1 && Door2SwipPass == 1)
                            {
                                NCard[j].Password = dr["Emp_Password"].ToString();
                            }
                            else
                            {
                                NCard[j].Password = "";
                            }
                            NCard[j].status = status;
                            NCard[j].timeIndex = Convert.ToInt16(0);
                            NCard[j].DLStatus = "0";

                            // Any current rows for the deleted card are added to ChangeTable, so a
                            // card that changed is first deleted and then written again.
                            DataRow[] InalDrs = dsCard.Tables[0].Select("Card_Id='" + EscapeQuote(dr["Card_Id"].ToString()) + "'");
                            DataRow[] RemoveDrs = ChangeTable.Select("Card_Id='" + EscapeQuote(dr["Card_Id"].ToString()) + "'  ");
                            foreach (DataRow dr2 in InalDrs)
                            {
                                ChangeTable.ImportRow(dr2);
                            }

                            j++;
                        }

                        // Sorting by Card_Id groups the entries of each card together.
                        ChangeTable.DefaultView.Sort = "Card_Id";
                        ChangeTable = ChangeTable.DefaultView.ToTable();
                        // Room for up to eight time-segment entries per change row after the
                        // delete entries. The array is cut to the real count before it is
                        // returned.
                        Array.Resize(ref NCard, j + ChangeTable.Rows.Count * 8);

                        foreach (DataRow dr in ChangeTable.Rows)
                        {
                            byte status = 0;
                            byte bytStatus = 0;
                            if (dr["Card_Type"].ToString() == "0")//通行;
                            {
                                status = Convert.ToByte(status | Convert.ToByte(1));
                            }
                            // The flags are converted without a fallback, so empty text throws out
                            // of the method.
                            bytStatus = Convert.ToByte(Convert.ToInt16(dr["Door_IsHoliday"].ToString()) << 2);
                            status = Convert.ToByte(status + bytStatus);
                            bytStatus = Convert.ToByte(Convert.ToInt16(dr["Door_IsTimeZone"].ToString()) << 3);
                            status = Convert.ToByte(status + bytStatus);
                            if (dr["DoorSerial"].ToString() == "3")
                            {
                                status = Convert.ToByte(status + 2);
                            }

                            string[] TimeSec = new string[8];
                            TimeSec = dr["TimeSecEx"].ToString().Split(Convert.ToChar(","));
                            for (int k = 0; k <= 7; k++)
                            {
                                if (TimeSec[k] == "-1") continue;

                                if (dr["card_id"].ToString().Length > 26)
                                {
                                    NCard[j].CardID = dr["Card_Id"].ToString().Substring(0, 26);
                                }
                                else
                                {
                                    NCard[j].CardID = dr["Card_Id"].ToString();
                                }
                                NCard[j].CardName = dr["Emp_CName"].ToString();
                                NCard[j].DeleteOnly = false;
                                if (Door1SwipPass == 1 && Door2SwipPass == 1)
                                {
                                    NCard[j].Password = dr["Emp_Password"].ToString();
                                }
                                else
                                {
                                    NCard[j].Password = "";
                                }
                                NCard[j].status = status;
                                NCard[j].timeIndex = Convert.ToInt16(TimeSec[k]);
                                NCard[j].DLStatus = "0";
                                j++;
                            }
                        }
                    }
                    Array.Resize(ref NCard, (j));
                    return NCard;

        }


        #endregion

        #region ============其它方法========

        /// <summary>
        /// 其它应用执行日志
        /// </summary>
        /// <param name="loginfo"></param>
        private delegate void AppLogCallback(string loginfo);
        /// <summary>
        /// Called from the download's log callback, possibly on another thread. In that case the
        /// call is re-posted to the list box's thread with Invoke.
        /// </summary>
        private void AppLog(string loginfo)
        {
            if (this.lbInfo.InvokeRequired)
            {
                AppLogCallback d = new AppLogCallback(AppLog);
                this.lbInfo.Invoke(d, new object[] { loginfo });
            }
            else
            {
                // Newest lines go on top. Once the list exceeds 1000 items, the one at index 1000
                // is dropped before each insert, so it levels off at 1001 lines.
                if (this.lbInfo.Items.Count > 1000) this.lbInfo.Items.RemoveAt(1000);
                this.lbInfo.Items.Insert(0, loginfo);
            }
        }


        /// <summary>
        /// 批次設定 byte
        /// </summary>
        private byte[] FillByte(byte[] dest, byte target)
        {
            // Fills the array in place and returns the same instance, so it can wrap the
            // allocation.
            for (int i = 0; i < dest.Length; i++) dest[i] = target;
            return dest;
        }

        /// <summary>
        /// 單引號轉義
        /// </summary>
        private static string EscapeQuote(string value)
        {
            // Doubles each single quote for SQL and filter literals, so a'b becomes a''b. Null is
            // returned unchanged.
            return value == null ? value : value.Replace("'", "''");
        }
        #endregion

        private void tsbStopDownload_Click(object sender, EventArgs e)
        {
            // The flag is set only when the user confirms. The loops in doDownLoad read it while
            // they pump messages.
            if (MessageBox.Show(GetString("STR_ucRAC2000DownLoad_004"), GetString("STR_ucRAC2000DownLoad_005"), MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                _stopDownload = true;
            }
        }


        private void DownLoadData()
        {
        }

        /// <summary>
        /// Builds a fixed one-entry configuration with six cards and passes it to a
        /// Rac2000Download. The button is hidden at design time.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            Rac2000Info para = new Rac2000Info();
            para.AllDownload = true;
            para.DeviceID = 1;
            para.DeviceName = "测试RAC2000";
            para.DeviceType = "RAC2000P";
            para.DownloadTag = "1111";
            para.IPCom = "COM1";
            para.PortBandrate = 19200;
            para.TimeSec = new byte[4];
            para.TimeSec[0] = 1;
            para.TimeSec[1] = 0;
            para.TimeSec[2] = 35;
            para.TimeSec[3] = 89;

            para.Week = new byte[7];
            para.Week[0] = 0;
            para.Week[1] = 0;
            para.Week[2] = 0;
            para.Week[3] = 0;
            para.Week[4] = 0;
            para.Week[5] = 0;
            para.Week[6] = 0;

            para.Holiday = new byte[3];
            para.Holiday[0] = 12;
            para.Holiday[1] = 18;
            para.Holiday[2] = 0;
            para.DoorCard = new NormalCard[6];
            para.DoorCard[0].CardID = "1111111111";
            para.DoorCard[0].Password = "";
            para.DoorCard[0].timeIndex = 0;
            para.DoorCard[0].status = 12;

            para.DoorCard[1].CardID = "111111";
            para.DoorCard[1].Password = "";
            para.DoorCard[1].timeIndex = 0;
            para.DoorCard[1].status = 14;

            para.DoorCard[2].CardID = "12";
            para.DoorCard[2].Password = "";
            para.DoorCard[2].timeIndex = 0;
            para.DoorCard[2].status = 4;

            para.DoorCard[3].CardID = "34";
            para.DoorCard[3].Password = "";
            para.DoorCard[3].timeIndex = 0;
            para.DoorCard[3].status = 6;

            para.DoorCard[4].CardID = "56";
            para.DoorCard[4].Password = "";
            para.DoorCard[4].timeIndex = 0;
            para.DoorCard[4].status = 8;

            para.DoorCard[5].CardID = "78";
            para.DoorCard[5].Password = "";
            para.DoorCard[5].timeIndex = 0;
            para.DoorCard[5].status = 10;

            Rac2000Download down = new Rac2000Download(para);
        }

        /// <summary>
        /// Clears only the displayed log lines.
        /// </summary>
        private void toolStripButtonClear_Click(object sender, EventArgs e)
        {
            lbInfo.Items.Clear();
        }

        private void rdbAllDownLoad_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // The timer is disabled before the download starts. doDownLoad pumps messages with
            // DoEvents, so a timer that was still enabled could raise Tick again and start a
            // second run inside the first.
            this.timer1.Enabled = false;
            this.doDownLoad();
        }

    }
}
