/*
 * Builds and sends access-control data for one controller or for all of them, from the device list
 * loaded when the control loads. doDownLoad reads time sections, weekly groups and holidays from
 * the database and packs them into fixed-size byte arrays filled with 0xFF. It then filters
 * dsDevice and, for each device, fills a Rac2000Info and runs a Rac2000Download, polling its
 * Progress while pumping the message loop. The downloader's callbacks write success or failure
 * flags into AuthDevice, and the info log is appended to a file at the end. The stop button only
 * sets _stopDownload, which the device loop and the polling loop read; doDirectDL starts the same
 * path one timer tick later.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using Microsoft.Win32;
using System.IO;
using System.IO.Ports;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using System.Text;
using CommLibrary;
using ClassLibraryGroup;
using ClassLibraryGroup.AuthDownload;
using MultiLanguage;
using ConnectionData;
using SDKLibrary;
using System.Reflection;
using BusinessObjectAccess;
using Rac2000Download = IxleLix.Rac2000Download;
namespace LorsaTia
{
    public partial class ucHTA860DownLoad : HDLanguageUserControl
    {
        /// <summary>
        /// Bytes per time-section record: start hour, start minute, end hour, end minute. With 128
        /// records the table is 512 bytes.
        /// </summary>
        private const int TIMESECLEN = 4;
        /// <summary>
        /// Bytes per weekly group, one time-section number per weekday. With 128 groups the table
        /// is 896 bytes.
        /// </summary>
        private const int WEEKTIMELEN = 7;
        /// <summary>
        /// Bytes per holiday slot: month, day and time-section number. The table has 200 slots:
        /// 0–99 for the current year and 100–199 for the next year.
        /// </summary>
        private const int HOLIDAYLEN = 3;

        /// <summary>
        /// Holds one entry per Card_Id, whose value is the permission bit byte built in the
        /// constructor.
        /// </summary>
        private Hashtable _empHashtable = new Hashtable();
        /// <summary>
        /// Stays null until the Load handler queries the devices. doDownLoad then sets a RowFilter
        /// on its DefaultView, so the control must be loaded before a download starts.
        /// </summary>
        private DataSet dsDevice = null;
        private Operation op = new Operation();

        /// <summary>
        /// Keeps the string passed to the constructor.
        /// </summary>
        private string _dlModul = "";
        private string slogfile = "";
        /// <summary>
        /// True only while doDownLoad runs; the finally block resets it.
        /// </summary>
        public bool DownloadNow = false;
        private FileLog flog = new FileLog();
        /// <summary>
        /// Set by the stop button after the user confirms. It is read before each device and on
        /// every pass of the progress loop, and doDownLoad clears it at the start of each run.
        /// </summary>
        private bool _stopDownload = false;
        /// <summary>
        /// Localized texts keyed by name. Dictionary.Add throws on a duplicate key, so
        /// loadMultiLang may run only once per instance.
        /// </summary>
        Dictionary<string, string> dicLang = new Dictionary<string, string>();

        /// <summary>
        /// A single helper shared by all devices; its SDeviceType is overwritten for each device
        /// before doGetDeviceAuth is called.
        /// </summary>
        clGetDeviceAuthInfo cGetDeviceCard = new clGetDeviceAuthInfo();

        #region -- 測試直接下載專用 --
        /// <summary>
        /// 是否直接下载
        /// </summary>
        public bool bIsAutoDL = false;
        /// <summary>
        /// 直接下载的设备ID
        /// </summary>
        public string sDLDeviceID="";

        #endregion

        /// <summary>
        /// The base-class resource manager is assigned after the controls and language texts are
        /// set up; the download module string is kept as given.
        /// </summary>
        public ucHTA860DownLoad(string strDl)
        {

            InitializeComponent();
            loadMultiLang();
            RMMessageResource = MessageResource.ResourceManager;

            _dlModul = strDl;

            // The control starts with no close subscriber, so tsbExit_Click does nothing until a
            // caller attaches one.
            UserControlCloseClick = null;

            // Reads every card link whose Card_Emp.IsDelete is '1', together with the employee's
            // door flags and fingerprint flag.
            DataSet ds = ConnectionData.AccessDB.Query("SELECT Card_Emp.Card_Id, Emp.Door_IsHoliday,Emp.Door_IsTimeZone,Emp.UseFingerPinter FROM Emp INNER JOIN Card_Emp ON Emp.Emp_Id = Card_Emp.Emp_Id where Card_Emp.IsDelete='1'");

            byte bAuthtype = 0;
            // The table is cleared before filling, so only the rows read here are held.
            _empHashtable.Clear();
            try
            {
                foreach (DataRowView drv in ds.Tables[0].DefaultView)
                {
                    // The three flags plus a trailing "0" form a binary string. For example,
                    // Door_IsTimeZone "1", Door_IsHoliday "0" and UseFingerPinter 1 give "1010",
                    // which parses in base 2 to 10. The first two flags are used as raw text, so
                    // any value other than 0 or 1 makes the parse throw.
                    bAuthtype = Convert.ToByte(Convert.ToInt16(drv["Door_IsTimeZone"].ToString() + drv["Door_IsHoliday"].ToString() + Convert.ToInt16(drv["UseFingerPinter"].ToString()).ToString() + "0", 2));//為了指紋需求，bit狀態與flag不同才會出現異動
                    // Hashtable.Add throws on a repeated Card_Id. Because the catch sits outside
                    // the loop, the first bad flag or duplicate stops the fill and the remaining
                    // rows are skipped.
                    _empHashtable.Add(drv["Card_Id"], bAuthtype);
                }
            }
            catch (Exception exx)
            {
            }

            // The DataSet is only needed to build the table, so it is released here.
            ds.Dispose();
        }

        /// <summary>
        /// Looks up five texts through CommMsg and stores them under fixed keys. doDownLoad reads
        /// them with TryGetValue, which leaves the output empty if a key is missing.
        /// </summary>
        private void loadMultiLang()
        {
            string s;
            s = CommMsg.GetText("LanmeLorV4", "", "STRING", "STR_LanmeLor_033");
            this.dicLang.Add("dlokcount", s);

            s = CommMsg.GetText("LanmeLorV4", "", "STRING", "STR_LanmeLor_034");
            this.dicLang.Add("dlfailcount", s);

            //STR_ucRAC2000DownLoad_002:'請選擇控制器欲下載資料'
            s = CommMsg.GetText("LorsaTiaV4", "ucRAC2000DownLoad", "STRING", "STR_ucRAC2000DownLoad_002");
            this.dicLang.Add("STR_ucRAC2000DownLoad_002", s);

            //STR_ucRAC2000DownLoad_003:'請選擇控制器'
            s = CommMsg.GetText("LorsaTiaV4", "ucRAC2000DownLoad", "STRING", "STR_ucRAC2000DownLoad_003");
            this.dicLang.Add("STR_ucRAC2000DownLoad_003", s);


            //STR_ucRAC2000DownLoad_007:'沒有選擇下載資料項目!'
            s = CommMsg.GetText("LorsaTiaV4", "ucRAC2000DownLoad", "STRING", "STR_ucRAC2000DownLoad_007");
            this.dicLang.Add("STR_ucRAC2000DownLoad_007", s);

            //STR_Rac2000ELDownload_016
            s = CommMsg.GetTextSTRINGS("STR_Rac2000ELDownload_016");
            dicLang.Add("STR_Rac2000ELDownload_016", s);

            //STR_WCLPatrol_002
            s = CommMsg.GetText("WCLPatrolV4", "", "STRING", "STR_WCLPatrol_002");
            dicLang.Add("STR_WCLPatrol_002", s);
        }

        /// <summary>
        /// Raised by the exit button so the host can close or hide this control.
        /// </summary>
        public event UserControlEvent UserControlCloseClick;
        public delegate void UserControlEvent(object sender, EventArgs e);

        /// <summary>
        /// Raised from doDownLoad's finally block, after every run, including runs that end early
        /// or fail.
        /// </summary>
        public event finishjob finishjobok;
        public delegate void finishjob();
        private void tsbExit_Click(object sender, EventArgs e)
        {
            // The event is raised only when a handler is attached, which avoids a null delegate
            // call.
            if (UserControlCloseClick != null)
                UserControlCloseClick(sender, e);
        }

        /// <summary>
        /// Rebuilds the controller list. Index 0 is the localized "all" entry, and each device name
        /// follows it in query order.
        /// </summary>
        private void ucRAC2000DownLoad_Load(object sender, EventArgs e)
        {
            tspSelectControler.Items.Clear();
            tspSelectControler.Items.Add(GetString("STR_ucRAC2000DownLoad_001"));
            tspSelectControler.SelectedIndex = 0;

            //load device 
            dsDevice = AccessDB.Query(String.Format("SELECT a.DeployDevice_Id,a.DeviceType_Id,a.DeployDevice_No,a.DeployDeviceName,a.DeployDevice_Ip, a.DeployConnType,a.IP_Port,a.BaudRate,a.Param1,b.Door1SwipPass,b.Door2SwipPass FROM DeployDevice a  left join DeployDeviceConfig b on a.DeployDevice_Id=b.DeployDevice_Id where ( DeviceType_ID LIKE 'RAC-960%' or DeviceType_ID LIKE 'RAC-940%' or DeviceType_ID like 'RAC-970%' or DeviceType_ID like 'RAC-971%' or DeviceType_ID like 'RAC-852%FV'  or DeviceType_ID like 'RAC-820%F%' or DeviceType_ID like 'RAC-810%F%' or DeviceType_ID like 'HAC-100P%' or DeviceType_ID like 'HAC-710P%' or DeviceType_ID like 'HAC-A12P%') and dep_deploydevice_id='' and IsDelete ='1'"));
            // Devices are matched later by name, not by index, so two devices with the same name
            // are both selected when either is chosen.
            foreach (DataRow dr in dsDevice.Tables[0].Rows)
                tspSelectControler.Items.Add(dr["DeployDeviceName"]);

            toolStrip1.Visible = true;

        }
        private void ckbAll_CheckedChanged(object sender, EventArgs e)
        {
            // Checking or clearing "all" sets all four item boxes to the same state; changing a
            // single box does not update "all".
            chkAccessAuth.Checked = ckbAll.Checked;
            ckbHoliday.Checked = ckbAll.Checked;
            ckbTimeZone.Checked = ckbAll.Checked;
            ckbZone.Checked = ckbAll.Checked;
        }
        /// <summary>
        /// 是否直接下载
        /// </summary>
        /// <param name="bIsDiff">是否异动下载</param>

        public void doDirectDL(Boolean bIsDiff)
        {
            // Sets exactly one of the two download modes, so rdbAllDownLoad.Checked, which is read
            // later, matches the requested mode.
            if (bIsDiff)
            {
                //异动下载
                rdbDiffDownLoad.Checked = true;
                rdbAllDownLoad.Checked = false;
            }
            else
            {
                //全下载
                rdbDiffDownLoad.Checked = false;
                rdbAllDownLoad.Checked = true;
            }
            
            // Access permissions are always included in a direct download; the other three item
            // boxes keep whatever state they already had.
            chkAccessAuth.Checked = true;

            // The 1000 ms timer fires once: timer1_Tick disables it and calls doDownLoad, so the
            // download starts from the message loop and not inside this call.
            timer1.Enabled = true;
        }
        /// <summary>
        /// 下载到控制器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbDownLoad_Click(object sender, EventArgs e)
        {
            // The toolbar button and the timer share the same download path.
            doDownLoad();
        }

        /// <summary>
        /// The run has four stages: validate the choices, lock the UI, build the shared tables, and
        /// then download to each filtered device. The finally block always unlocks the UI and saves
        /// the log, even after an early return inside the try or an exception.
        /// </summary>
        private void doDownLoad()
        {
            //1.Init
            HDLanguageResource.XmlHashtable = HDLanguageResource.ReadResource("LorsaTia", "ucRAC2000DownLoad");
            // Takes the assembly file name without its extension from CodeBase.
            String strModulName = System.IO.Path.GetFileNameWithoutExtension(Assembly.GetAssembly(GetType()).CodeBase);

            //2.Check if can Download
            string s = "";
            // A selection is required. After Load the index is 0, so this case arises only if the
            // list was never filled.
            if (tspSelectControler.SelectedIndex == -1)
            {
                dicLang.TryGetValue("STR_ucRAC2000DownLoad_002", out s);
                MessageBox.Show(s); //Pls input the controler which download to
                return;
            }
            // A count below 2 means the list holds only the "all" entry, so there are no devices
            // to download to.
            if (tspSelectControler.Items.Count < 2)
            {
                dicLang.TryGetValue("STR_ucRAC2000DownLoad_003", out s);
                MessageBox.Show(s); //Pls add some controler in controler maintain
                return;
            }
            // At least one of the four items must be chosen; otherwise nothing would be sent.
            if (!(ckbHoliday.Checked || ckbTimeZone.Checked || ckbZone.Checked || chkAccessAuth.Checked))
            {
                dicLang.TryGetValue("STR_ucRAC2000DownLoad_007", out s);
                MessageBox.Show(s); //沒有選擇下載資料項目!
                return;
            }

            // These UI changes are undone in the finally block. Disabling Panel1 freezes the item
            // and mode choices that the loop reads for each device.
            _stopDownload = false;
            progressBarDownload.Value = 0;
            DownloadNow = true;
            tsbStopDownload.Enabled = true;
            splitContainer2.Panel1.Enabled = false;
            tspSelectControler.Enabled = false;
            tsbDownLoad.Enabled = false;
            tsbExit.Enabled = false;


            #region--讀ini文件--
            //加载ini檔文件
            XmlINI oFile = new XmlINI();
            // For one specific Cust value from the ini file, card records are created before
            // anything is read, so the permission lookup for each device sees them.
            String str = oFile.GetKey("Cust", ""); //讀取Ini文件中的參數
            if (str == "101110015")
            {
                Process101110015();
            }
            #endregion

            // Set to 2 for the whole run and reset to 0 in the finally block.
            ConnectionData.AccessDB.iOpen = 2;
            //2.Onclick the button.
            try
            {
                // One character per item, in the order time sections, week groups, holidays,
                // access permissions. '1' means the item is selected; for example, only holidays
                // and permissions give "0011".
                string sDownloadTag = string.Empty;

                //時段表 TimeSec1

                byte[] TimeSec = FillByte(new byte[TIMESECLEN * 128], (byte)0xFF);

                // Unchecked items still send a full table of 0xFF, and the tag marks the item as
                // not chosen.
                if (ckbTimeZone.Checked)
                {
                    sDownloadTag += "1";
                    // Reads the first window of each time section, for rows of module type 0,
                    // empty or null, ordered by id.
                    DataSet dsTimeSec = AccessDB.Query(String.Format("select TimeSec_Id,TimeSecStart1,timeSecEnd1 from timesec where ModuleType='0' or ModuleType='' or ModuleType is null  order by timeSec_ID"));
                    for (int i = 0; i < dsTimeSec.Tables[0].Rows.Count; i++)
                    {
                        // Only the first 128 rows fit the 512-byte table; later rows are dropped.
                        if (i > 127)
                        {
                            break;
                        }
                        DataRow dr = dsTimeSec.Tables[0].Rows[i];
                        //資料填充方式
                        if (dr["TimeSecStart1"] != System.DBNull.Value && dr["timeSecEnd1"] != System.DBNull.Value)
                        {
                            string startTime = dr["TimeSecStart1"].ToString().Trim();
                            string endTime = dr["timeSecEnd1"].ToString().Trim();
                            // The time digits are parsed as hex, so the decimal digits are kept as
                            // they read. For example, row 2 with "0830" to "1730" fills bytes 8–11
                            // with 0x08 0x30 0x17 0x30. Rows with null or shorter times keep 0xFF.
                            if (startTime.Length >= 4 && endTime.Length >= 4)
                            {
                                TimeSec[i * TIMESECLEN + 0] = Byte.Parse(startTime.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                                TimeSec[i * TIMESECLEN + 1] = Byte.Parse(startTime.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                                TimeSec[i * TIMESECLEN + 2] = Byte.Parse(endTime.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                                TimeSec[i * TIMESECLEN + 3] = Byte.Parse(endTime.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                            }
                        }
                    }
                }
                else
                    sDownloadTag += "0";

                //Week TSG1
                byte[] Week = FillByte(new byte[WEEKTIMELEN * 128], (byte)0xFF);

                // Each group takes 7 bytes in the order TSG1 to TSG6, then TSG0 last.
                if (ckbZone.Checked)
                {
                    sDownloadTag += "1";
                    DataSet dsTimeGroup = AccessDB.Query(String.Format("select TSG1,TSG2,TSG3,TSG4,TSG5,TSG6,TSG0 from TimeGroup where ModuleType='0' or ModuleType='' or ModuleType is null order by TimeSecGP_id"));
                    for (int i = 0; i < dsTimeGroup.Tables[0].Rows.Count; i++)
                    {
                        // As with time sections, only the first 128 groups are packed.
                        if (i > 127)
                        {
                            break;
                        }
                        DataRow dr = dsTimeGroup.Tables[0].Rows[i];
                        // An empty column stays 0xFF. Convert.ToByte throws for a value above 255,
                        // and with no catch in this method the exception leaves doDownLoad after
                        // the finally block runs.
                        Week[i * WEEKTIMELEN + 0] = dr["TSG1"].ToString() == string.Empty ? (byte)0xff : System.Convert.ToByte(dr["TSG1"]);
                        Week[i * WEEKTIMELEN + 1] = dr["TSG2"].ToString() == string.Empty ? (byte)0xff : System.Convert.ToByte(dr["TSG2"]);
                        Week[i * WEEKTIMELEN + 2] = dr["TSG3"].ToString() == string.Empty ? (byte)0xff : System.Convert.ToByte(dr["TSG3"]);
                        Week[i * WEEKTIMELEN + 3] = dr["TSG4"].ToString() == string.Empty ? (byte)0xff : System.Convert.ToByte(dr["TSG4"]);
                        Week[i * WEEKTIMELEN + 4] = dr["TSG5"].ToString() == string.Empty ? (byte)0xff : System.Convert.ToByte(dr["TSG5"]);
                        Week[i * WEEKTIMELEN + 5] = dr["TSG6"].ToString() == string.Empty ? (byte)0xff : System.Convert.ToByte(dr["TSG6"]);
                        Week[i * WEEKTIMELEN + 6] = dr["TSG0"].ToString() == string.Empty ? (byte)0xff : System.Convert.ToByte(dr["TSG0"]);
                    }
                }
                else
                    sDownloadTag += "0";

                //holiday

                byte[] Holiday = FillByte(new byte[HOLIDAYLEN * 200], (byte)0xFF);

                // Each year's query unions full eight-digit dates in that year with four-digit
                // month-day rows that have the year placed in front, so recurring holidays appear
                // every year. The union also removes duplicate rows.
                if (ckbHoliday.Checked)
                {
                    sDownloadTag += "1";
                    DataSet dsHoliday = AccessDB.Query(String.Format(@"select distinct Holiday_Date, Holiday_TimeSec from Holiday where Holiday_Date>='{0}0101' and Holiday_Date<='{0}1231' and  (ModuleType='0' or ModuleType='' or ModuleType is null) and len(Holiday_Date)=8 union select '{0}'+Holiday_Date,Holiday_TimeSec from Holiday where Holiday_Date>='0101' and Holiday_Date<='1231' and  (ModuleType='0' or ModuleType='' or ModuleType is null) and len(Holiday_Date)=4  order by Holiday_Date", DateTime.Now.Year));
                    for (int i = 0; i < dsHoliday.Tables[0].Rows.Count; i++)
                    {
                        // Each year fills at most 100 slots, so the next year can start at slot
                        // 100.
                        if (i > 99)
                        {
                            break;
                        }
                        DataRow dr = dsHoliday.Tables[0].Rows[i];
                        // The slot index follows the row index, so a skipped row leaves its slot
                        // as 0xFF.
                        if (dr["Holiday_date"] == System.DBNull.Value)
                        {
                            continue;
                        }
                        string sDate = dr["Holiday_date"].ToString().Trim();
                        // Only the month and day are sent, parsed from their digits as hex: month
                        // 10, day 05 become 0x10, 0x05. The third byte is the time-section number.
                        if (sDate.Length == 8)
                        {
                            Holiday[i * HOLIDAYLEN] = Byte.Parse(sDate.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
                            Holiday[i * HOLIDAYLEN + 1] = Byte.Parse(sDate.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
                            Holiday[i * HOLIDAYLEN + 2] = System.Convert.ToByte(dr["Holiday_TimeSec"]);
                        }
                    }
                    // Same query for the next year; its rows go into slots 100–199.
                    dsHoliday = AccessDB.Query(String.Format(@"select distinct Holiday_Date, Holiday_TimeSec from Holiday where Holiday_Date>='{0}0101' and Holiday_Date<='{0}1231' and  (ModuleType='0' or ModuleType='' or ModuleType is null) and len(Holiday_Date)=8 union select '{0}'+Holiday_Date,Holiday_TimeSec from Holiday where Holiday_Date>='0101' and Holiday_Date<='1231' and  (ModuleType='0' or ModuleType='' or ModuleType is null) and len(Holiday_Date)=4  order by Holiday_Date", DateTime.Now.Year + 1));
                    for (int i = 0; i < dsHoliday.Tables[0].Rows.Count; i++)
                    {
                        if (i > 99)
                        {
                            break;
                        }
                        DataRow dr = dsHoliday.Tables[0].Rows[i];
                        if (dr["Holiday_date"] == System.DBNull.Value)
                        {
                            continue;
                        }
                        string sDate = dr["Holiday_date"].ToString().Trim();
                        if (sDate.Length == 8)
                        {
                            // The offset (i + 100) * 3 starts at byte 300, just past the current
                            // year's 100 slots.
                            Holiday[(i + 100) * HOLIDAYLEN] = Byte.Parse(sDate.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
                            Holiday[(i + 100) * HOLIDAYLEN + 1] = Byte.Parse(sDate.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
                            Holiday[(i + 100) * HOLIDAYLEN + 2] = System.Convert.ToByte(dr["Holiday_TimeSec"]);
                        }
                    }
                }
                else
                    sDownloadTag += "0";

                //cardInfo
                if (tspSelectControler.SelectedIndex == 0)
                    dsDevice.Tables[0].DefaultView.RowFilter = "";
                else
                {
                    string s2 = string.Empty;
                    // The chosen name is checked before it is put into the RowFilter expression.
                    // On rejection the method returns, and the finally block still restores the
                    // UI.
                    bool bIsGo = ClChkSQL.CheckParam(tspSelectControler.Text, ref s2);
                    if (!bIsGo)
                    {
                        MessageBox.Show(s2);
                        return; //發現SQL INJECTION
                    }

                    // Choosing index 0 clears the filter so that every loaded device is processed.
                    dsDevice.Tables[0].DefaultView.RowFilter = string.Format("DeployDeviceName='{0}'", tspSelectControler.Text);
                }

                #region -- 寫死下載到指定控制器 --
                //權限下載

                if (sDLDeviceID.Length > 0)
                {
                    string s2 = string.Empty;
                    // A set device id replaces the name filter, so a direct download reaches only
                    // that one device whatever the list shows.
                    bool bIsGo = ClChkSQL.CheckParam(sDLDeviceID, ref s2);
                    if (!bIsGo)
                    {
                        MessageBox.Show(s2);
                        return; //發現SQL INJECTION
                    }

                    // Filtering on DeployDevice_Id selects at most one loaded device row.
                    dsDevice.Tables[0].DefaultView.RowFilter = string.Format("DeployDevice_Id='{0}'", sDLDeviceID);
                }
                #endregion
                // Counts finished devices; the overall progress bar uses it.
                int cids = 0;
                foreach (DataRowView drv in dsDevice.Tables[0].DefaultView)
                {
                    // A stop request takes effect between devices; the device already running is
                    // stopped in the polling loop.
                    if (_stopDownload)
                    {
                        break;
                    }

                    Rac2000Info rac2000Info = new Rac2000Info();
                    // Full or changed-only mode comes from the radio buttons, which doDirectDL may
                    // have set.
                    rac2000Info.AllDownload = rdbAllDownLoad.Checked;
                    rac2000Info.DeviceID = Convert.ToInt32(drv.Row["DeployDevice_No"]);
                    rac2000Info.DeviceName = drv.Row["DeployDeviceName"].ToString();
                    rac2000Info.DeviceType = drv.Row["DeviceType_Id"].ToString();
                    rac2000Info.DeploydevieID = drv.Row["DeployDevice_ID"].ToString();
                    clDeviceCommunicationInfo dcs = new clDeviceCommunicationInfo();
                    try
                    {
                        // Connection type "0" resolves the address through DNS and keeps the last
                        // address returned. Any other type passes the address column as it is,
                        // with the baud rate. An exception here is swallowed and leaves those
                        // fields at their defaults.
                        if (drv.Row["DeployConnType"].ToString().Trim() == "0")
                        {
                            IPAddress[] addr = Dns.GetHostAddresses(drv.Row["DeployDevice_IP"].ToString());

                            foreach (IPAddress ip in addr)
                            {
                                rac2000Info.IPCom = ip.ToString();
                            }
                            rac2000Info.PortBandrate = Convert.ToInt32(drv.Row["IP_Port"]);
                        }
                        else
                        {
                            rac2000Info.IPCom = drv.Row["DeployDevice_IP"].ToString();
                            rac2000Info.PortBandrate = Convert.ToInt32(drv.Row["BaudRate"]);//by test val
                        }
                    }
                    catch
                    {
                    }
                    // Every device gets references to the same three arrays built above.
                    rac2000Info.TimeSec= TimeSec;
                    rac2000Info.Week = Week;
                    rac2000Info.Holiday = Holiday;

                    //提取卡片數據設定
                    if (rac2000Info.DeviceType.ToString().IndexOf("HAC-100") > -1) cGetDeviceCard.SDeviceType = "HAC-100";
                    if (rac2000Info.DeviceType.ToString().IndexOf("HAC-710") > -1) cGetDeviceCard.SDeviceType = "HAC-710";
                    if (rac2000Info.DeviceType.ToString().IndexOf("HAC-A12") > -1) cGetDeviceCard.SDeviceType = "HAC-A12";
                    // Each of the three table branches appended one character, so the tag here is
                    // always at least three characters long.
                    sDownloadTag = sDownloadTag.Substring(0, 3);
                    if (chkAccessAuth.Checked)
                    {
                        // The first three tag characters are shared by all devices: time table,
                        // week schedule, holiday. The access-permission flag is appended here,
                        // inside the device loop, after the tag is cut back to those three.
                        sDownloadTag += "1";
                        string s4 = "0000000000000000000000";
                        // An empty Param1 falls back to zeros, so its first character is '0' and
                        // the first doGetDeviceAuth variant is used.
                        if (drv.Row["Param1"].ToString().Length != 0)
                            s4 = drv.Row["Param1"].ToString();
                        cGetDeviceCard.SDeviceType = rac2000Info.DeviceType;
                        // Only the first character of Param1 chooses between passing 0, 0 and 1, 1
                        // to doGetDeviceAuth.
                        if (s4.Substring(0, 1) == "0")
                        {
                            rac2000Info.DoorCard = cGetDeviceCard.doGetDeviceAuth(drv.Row["DeployDevice_iD"].ToString(), rdbAllDownLoad.Checked,
                                0, 0);
                        }
                        else
                        {
                            rac2000Info.DoorCard = cGetDeviceCard.doGetDeviceAuth(drv.Row["DeployDevice_iD"].ToString(), rdbAllDownLoad.Checked, 1, 1);

                        }
                    }
                    else
                        sDownloadTag += "0";
                    // Each device type gets its own tag. With tag "1011", the first case gives
                    // "1010" (access flag cleared), the three-family case gives "0011"
                    // (time-section flag cleared), the next case gives "0001" (only the access
                    // flag kept), and any other type keeps "1011".
                    if (rac2000Info.DeviceType.ToUpper() == "HDP-100")
                        rac2000Info.DownloadTag = sDownloadTag.Substring(0, 3) + "0";
                    else if (rac2000Info.DeviceType.ToString().IndexOf("HAC-100") > -1 | rac2000Info.DeviceType.ToString().IndexOf("HAC-710") > -1 | rac2000Info.DeviceType.ToString().IndexOf("HAC-A12") > -1)
                        rac2000Info.DownloadTag = "0" + sDownloadTag.Substring(1, 3);
                    else if (rac2000Info.DeviceType.ToUpper() == "RAC-2000G")
                        rac2000Info.DownloadTag = "000" + sDownloadTag.Substring(sDownloadTag.Length - 1, 1);
                    else
                        rac2000Info.DownloadTag = sDownloadTag;
                    // The default type is applied after the tag is chosen, so a device with an
                    // empty type gets the tag unchanged from the last branch.
                    if (String.IsNullOrEmpty(rac2000Info.DeviceType))
                        rac2000Info.DeviceType = "RAC2000P";
                    //HAC掛鎖下載資料設定，如果沒有對下載時段表的操作則不需要下載到341號指令，預設否
                    if ((rac2000Info.DeviceType.ToString().IndexOf("HAC-100") > -1 | rac2000Info.DeviceType.ToString().IndexOf("HAC-710") > -1 | rac2000Info.DeviceType.ToString().IndexOf("HAC-A12") > -1) && rac2000Info.DownloadTag[1] == '1')
                    {
                        // Unlike the shared table, this query reads all eight windows of each time
                        // section, with no ordering; lookups are by id.
                        DataSet dsTimeSec2 = AccessDB.Query(String.Format("select TimeSec_Id,TimeSecStart1,timeSecEnd1,TimeSecStart2,timeSecEnd2,TimeSecStart3,timeSecEnd3,TimeSecStart4,timeSecEnd4,TimeSecStart5,timeSecEnd5,TimeSecStart6,timeSecEnd6,TimeSecStart7,timeSecEnd7,TimeSecStart8,timeSecEnd8 from timesec where ModuleType='0' or ModuleType='' or ModuleType is null"));
                        DataSet dsTimeGroup2 = AccessDB.Query(String.Format("select TSG1,TSG2,TSG3,TSG4,TSG5,TSG6,TSG0,TSG7 from TimeGroup where ModuleType='0' or ModuleType='' or ModuleType is null order by TimeSecGP_id"));
                        // One 264-byte buffer is built per group, up to 128 groups: a 6-byte
                        // header, eight day blocks of 32 bytes, and a 2-byte end mark.
                        for (int i = 0; i < dsTimeGroup2.Tables[0].Rows.Count; i++)
                        {
                            if (i > 127)
                            {
                                break;
                            }
                            DataRow drTimeGroup = dsTimeGroup2.Tables[0].Rows[i];
                            //傳輸字冊填充數值為FF
                            byte[] HACWeek = FillByte(new byte[32 * 8 + 6 + 2], (byte)0xFF);
                            //設置時段碼，每個連續數字增加1 2016/11/15                            
                            string SQLSecCode = Convert.ToString(i + 1).PadLeft(4, '0');
                            // The group number i + 1 is stored low byte first; for example, i = 4
                            // gives 0x05 0x00.
                            HACWeek[0] = (byte)(i + 1);
                            HACWeek[1] = (byte)((i + 1) >> 8);
                            //填充時段開始代碼0101
                            HACWeek[2] = Byte.Parse((01).ToString(), System.Globalization.NumberStyles.HexNumber);
                            // Bytes 2–5 receive the date range. The small numbers are parsed as
                            // hex text, so 1, 12 and 31 become 0x01, 0x12 and 0x31, and the header
                            // reads 01 01 12 31.
                            HACWeek[3] = Byte.Parse((01).ToString(), System.Globalization.NumberStyles.HexNumber);
                            //填充時段結束代碼1231
                            HACWeek[4] = Byte.Parse((12).ToString(), System.Globalization.NumberStyles.HexNumber);
                            HACWeek[5] = Byte.Parse((31).ToString(), System.Globalization.NumberStyles.HexNumber);
                            /*
                                FF FF,FF FF,FF FF,FF FF,FF FF,FF FF,FF FF,FF FF
                                前2Bytes為時段編號 Time_id
                                Bytes3、4為時段起始日期碼，一般情況下為0101;
                                Bytes5、6為時段結束日期碼，一般情況下為1231;
                                Bytes7、8為時段1起始時間碼，低八位;
                                Bytes9、10為時段1結束時間碼，結束碼不為FFFF即啟動時段1;
                                Bytes11、12為時段2起始時間碼，低八位;
                                Bytes13、14為時段2結束時間碼，結束碼不為FFFF即啟動時段2;
                                Bytes15、16為時段3起始時間碼，低八位;
                                Bytes17、18為時段3結束時間碼，結束碼不為FFFF即啟動時段3;
                                Bytes19、20為時段4起始時間碼，低八位;
                                Bytes21、22為時段4結束時間碼，結束碼不為FFFF即啟動時段4;
                                Bytes23、24為時段5起始時間碼，低八位;
                                Bytes25、26為時段5結束時間碼，結束碼不為FFFF即啟動時段5;
                                Bytes27、28為時段6起始時間碼，低八位;
                                Bytes29、30為時段6結束時間碼，結束碼不為FFFF即啟動時段6;
                                Bytes31、32為時段7起始時間碼，低八位;
                                Bytes33、34為時段7結束時間碼，結束碼不為FFFF即啟動時段7;
                                Bytes35、36為時段8起始時間碼，低八位;
                                Bytes37、38為時段8結束時間碼，結束碼不為FFFF即啟動時段8;
                                Bytes39、40為控制器默認值;
                             */
                            int indexx = 6;
                            //按照時段表中的各個TSG，找到對應的時段，轉換填充至總byte
                            string[] sVariable = { "TSG1", "TSG2", "TSG3", "TSG4", "TSG5", "TSG6", "TSG0",
                        "TSG7" };
                            // The day blocks follow this order, with TSG0 seventh and TSG7 last.
                            // An empty or unknown section id skips 32 bytes and leaves them 0xFF.
                            foreach (string s3 in sVariable)
                            {
                                //填充時間段
                                if (drTimeGroup[s3].ToString() == string.Empty)
                                {
                                    indexx += 32;
                                }
                                else
                                {
                                    // Looks up the section by id in the rows already read, so no
                                    // query is made per day.
                                    DataRow[] result = dsTimeSec2.Tables[0].Select("TimeSec_Id=" + drTimeGroup[s3]?.ToString());
                                    if (result.Length < 1)
                                    {
                                        indexx += 32;
                                        continue;
                                    }
                                    // Window k writes its four bytes at indexx + 4(k − 1). For
                                    // example, window 1 from "0900" to "1200" in the first day
                                    // block fills bytes 6–9 with 09 00 12 00. A non-empty time
                                    // shorter than four characters makes Substring throw.
                                    if (!result[0]["TimeSecStart1"].ToString().Equals(string.Empty) &&
                                        !result[0]["TimeSecEnd1"].ToString().Equals(string.Empty))
                                    {
                                        HACWeek[indexx] = Byte.Parse(result[0]["TimeSecStart1"].ToString().Substring(0, 2), System.Globalization.NumberStyles.HexNumber);//HH
                                        HACWeek[indexx + 1] = Byte.Parse(result[0]["TimeSecStart1"].ToString().Substring(2, 2), System.Globalization.NumberStyles.HexNumber);//MM
                                        HACWeek[indexx + 2] = Byte.Parse(result[0]["timeSecEnd1"].ToString().Substring(0, 2), System.Globalization.NumberStyles.HexNumber);//HH
                                        HACWeek[indexx + 3] = Byte.Parse(result[0]["timeSecEnd1"].ToString().Substring(2, 2), System.Globalization.NumberStyles.HexNumber);//MM
                                    }
                                    // Windows 2 to 8 repeat this pattern at offsets 4, 8 and so on
                                    // up to 28 within the 32-byte day block; a window with an
                                    // empty start or end keeps 0xFF.
                                    if (!result[0]["TimeSecStart2"].ToString().Equals(string.Empty) &&
                                        !result[0]["TimeSecEnd2"].ToString().Equals(string.Empty))
                                    {
                                        HACWeek[indexx + 4] = Byte.Parse(result[0]["TimeSecStart2"].ToString().Substring(0, 2), System.Globalization.NumberStyles.HexNumber);//HH
                                        HACWeek[indexx + 5] = Byte.Parse(result[0]["TimeSecStart2"].ToString().Substring(2, 2), System.Globalization.NumberStyles.HexNumber);//MM
                                        HACWeek[indexx + 6] = Byte.Parse(result[0]["timeSecEnd2"].ToString().Substring(0, 2), System.Globalization.NumberStyles.HexNumber);//HH
                                        HACWeek[indexx + 7] = Byte.Parse(result[0]["timeSecEnd2"].ToString().Substring(2, 2), System.Globalization.NumberStyles.HexNumber);//MM
                                    }
                                    if (!result[0]["TimeSecStart3"].ToString().Equals(string.Empty) &&
                                        !result[0]["TimeSecEnd3"].ToString().Equals(string.Empty))
                                    {
                                        HACWeek[indexx + 8] = Byte.Parse(result[0]["TimeSecStart3"].ToString().Substring(0, 2), System.Globalization.NumberStyles.HexNumber);//HH
                                        HACWeek[indexx + 9] = Byte.Parse(result[0]["TimeSecStart3"].ToString().Substring(2, 2), System.Globalization.NumberStyles.HexNumber);//MM
                                        HACWeek[indexx + 10] = Byte.Parse(result[0]["timeSecEnd3"].ToString().Substring(0, 2), System.Globalization.NumberStyles.HexNumber);//HH
                                        HACWeek[indexx + 11] = Byte.Parse(result[0]["timeSecEnd3"].ToString().Substring(2, 2), System.Globalization.NumberStyles.HexNumber);//MM
                                    }
                                    if (!result[0]["TimeSecStart4"].ToString().Equals(string.Empty) &&
                                        !result[0]["TimeSecEnd4"].ToString().Equals(string.Empty))
                                    {
                                        HACWeek[indexx + 12] = Byte.Parse(result[0]["TimeSecStart4"].ToString().Substring(0, 2), System.Globalization.NumberStyles.HexNumber);//HH
                                        HACWeek[indexx + 13] = Byte.Parse(result[0]["TimeSecStart4"].ToString().Substring(2, 2), System.Globalization.NumberStyles.HexNumber);//MM
                                        HACWeek[indexx + 14] = Byte.Parse(result[0]["timeSecEnd4"].ToString().Substring(0, 2), System.Globalization.NumberStyles.HexNumber);//HH
                                        HACWeek[indexx + 15] = Byte.Parse(result[0]["timeSecEnd4"].ToString().Substring(2, 2), System.Globalization.NumberStyles.HexNumber);//MM
                                    }
                                    if (!result[0]["TimeSecStart5"].ToString().Equals(string.Empty) &&
                                        !result[0]["TimeSecEnd5"].ToString().Equals(string.Empty))
                                    {
                                        HACWeek[indexx + 16] = Byte.Parse(result[0]["TimeSecStart5"].ToString().Substring(0, 2), System.Globalization.NumberStyles.HexNumber);//HH
                                        HACWeek[indexx + 17] = Byte.Parse(result[0]["TimeSecStart5"].ToString().Substring(2, 2), System.Globalization.NumberStyles.HexNumber);//MM
                                        HACWeek[indexx + 18] = Byte.Parse(result[0]["timeSecEnd5"].ToString().Substring(0, 2), System.Globalization.NumberStyles.HexNumber);//HH
                                        HACWeek[indexx + 19] = Byte.Parse(result[0]["timeSecEnd5"].ToString().Substring(2, 2), System.Globalization.NumberStyles.HexNumber);//MM
                                    }
                                    if (!result[0]["TimeSecStart6"].ToString().Equals(string.Empty) &&
                                        !result[0]["TimeSecEnd6"].ToString().Equals(string.Empty))
                                    {
                                        HACWeek[indexx + 20] = Byte.Parse(result[0]["TimeSecStart6"].ToString().Substring(0, 2), System.Globalization.NumberStyles.HexNumber);//HH
                                        HACWeek[indexx + 21] = Byte.Parse(result[0]["TimeSecStart6"].ToString().Substring(2, 2), System.Globalization.NumberStyles.HexNumber);//MM
                                        HACWeek[indexx + 22] = Byte.Parse(result[0]["timeSecEnd6"].ToString().Substring(0, 2), System.Globalization.NumberStyles.HexNumber);//HH
                                        HACWeek[indexx + 23] = Byte.Parse(result[0]["timeSecEnd6"].ToString().Substring(2, 2), System.Globalization.NumberStyles.HexNumber);//MM
                                    }
                                    if (!result[0]["TimeSecStart7"].ToString().Equals(string.Empty) &&
                                        !result[0]["TimeSecEnd7"].ToString().Equals(string.Empty))
                                    {
                                        HACWeek[indexx + 24] = Byte.Parse(result[0]["TimeSecStart7"].ToString().Substring(0, 2), System.Globalization.NumberStyles.HexNumber);//HH
                                        HACWeek[indexx + 25] = Byte.Parse(result[0]["TimeSecStart7"].ToString().Substring(2, 2), System.Globalization.NumberStyles.HexNumber);//MM
                                        HACWeek[indexx + 26] = Byte.Parse(result[0]["timeSecEnd7"].ToString().Substring(0, 2), System.Globalization.NumberStyles.HexNumber);//HH
                                        HACWeek[indexx + 27] = Byte.Parse(result[0]["timeSecEnd7"].ToString().Substring(2, 2), System.Globalization.NumberStyles.HexNumber);//MM
                                    }
                                    if (!result[0]["TimeSecStart8"].ToString().Equals(string.Empty) &&
                                        !result[0]["TimeSecEnd8"].ToString().Equals(string.Empty))
                                    {
                                        HACWeek[indexx + 28] = Byte.Parse(result[0]["TimeSecStart8"].ToString().Substring(0, 2), System.Globalization.NumberStyles.HexNumber);//HH
                                        HACWeek[indexx + 29] = Byte.Parse(result[0]["TimeSecStart8"].ToString().Substring(2, 2), System.Globalization.NumberStyles.HexNumber);//MM
                                        HACWeek[indexx + 30] = Byte.Parse(result[0]["timeSecEnd8"].ToString().Substring(0, 2), System.Globalization.NumberStyles.HexNumber);//HH
                                        HACWeek[indexx + 31] = Byte.Parse(result[0]["timeSecEnd8"].ToString().Substring(2, 2), System.Globalization.NumberStyles.HexNumber);//MM
                                    }

                                    // Moves to the next day block only after this day's 32 bytes
                                    // are filled.
                                    indexx = indexx + 32;
                                }
                            }
                            // After the eight blocks, indexx is 6 + 8 × 32 = 262, so 0x01 0x00
                            // lands in the buffer's last two bytes.
                            HACWeek[indexx] = 0x01; //结束位默认FFFF
                            HACWeek[indexx + 1] = 0x00;

                            // The list is created on first use and gets one buffer per group, in
                            // group order.
                            if (rac2000Info.HACWeek == null) rac2000Info.HACWeek = new List<byte[]>();
                            rac2000Info.HACWeek.Add(HACWeek);
                        }
                    }

                    // The holiday buffer for these families is built only when the holiday
                    // character of this device's tag is '1'.
                    if ((rac2000Info.DeviceType.ToString().IndexOf("HAC-100") > -1 | rac2000Info.DeviceType.ToString().IndexOf("HAC-710") > -1 | rac2000Info.DeviceType.ToString().IndexOf("HAC-A12") > -1) && rac2000Info.DownloadTag[2] == '1')
                    {
                        // Recurring month-day rows are given the year "9999" instead of the
                        // current year, so the device can tell them apart from fixed dates.
                        DataSet dsHoliday2 = AccessDB.Query(String.Format(@"select distinct Holiday_Date from Holiday where Holiday_Date>='{0}0101' and Holiday_Date<='{0}1231' and  (ModuleType='0' or ModuleType='' or ModuleType is null) and len(Holiday_Date)=8 union select '9999'+Holiday_Date from Holiday where Holiday_Date>='0101' and Holiday_Date<='1231' and  (ModuleType='0' or ModuleType='' or ModuleType is null) and len(Holiday_Date)=4  order by Holiday_Date", DateTime.Now.Year));
                        // 402 bytes: a 2-byte header followed by room for 100 dates of 4 bytes
                        // each.
                        byte[] HACHoliday2 = FillByte(new byte[400 + 2], (byte)0xFF);
                        HACHoliday2[0] = 0x01; //结束位默认FFFF
                        HACHoliday2[1] = 0x00;
                        //设置填充值为4byte长
                        int iHolidayLen = 4;
                        int iHolidayCount = 0;

                        // Each date fills 4 bytes at offset count × 4 + 2: two year bytes, month
                        // and day, all parsed from digits as hex. A recurring entry therefore
                        // starts 0x99 0x99. Both years together share the limit of 100.
                        for (int i = 0; i < dsHoliday2.Tables[0].Rows.Count && iHolidayCount < 100; i++)
                        {
                            DataRow dr = dsHoliday2.Tables[0].Rows[i];
                            HACHoliday2[iHolidayCount * iHolidayLen + 2] = Byte.Parse(dr["Holiday_Date"].ToString().Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                            HACHoliday2[iHolidayCount * iHolidayLen + 3] = Byte.Parse(dr["Holiday_Date"].ToString().Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                            HACHoliday2[iHolidayCount * iHolidayLen + 4] = Byte.Parse(dr["Holiday_Date"].ToString().Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
                            HACHoliday2[iHolidayCount * iHolidayLen + 5] = Byte.Parse(dr["Holiday_Date"].ToString().Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
                            iHolidayCount = iHolidayCount + 1;
                        }
                        // The next year adds only its fixed eight-digit dates into the space the
                        // current year left.
                        dsHoliday2 = AccessDB.Query(String.Format(@"select distinct Holiday_Date from Holiday where Holiday_Date>='{0}0101' and Holiday_Date<='{0}1231' and  (ModuleType='0' or ModuleType='' or ModuleType is null) and len(Holiday_Date)=8  order by Holiday_Date", DateTime.Now.Year + 1));
                        for (int i = 0; i < dsHoliday2.Tables[0].Rows.Count && iHolidayCount < 100; i++)
                        {
                            DataRow dr = dsHoliday2.Tables[0].Rows[i];
                            HACHoliday2[iHolidayCount * iHolidayLen + 2] = Byte.Parse(dr["Holiday_Date"].ToString().Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                            HACHoliday2[iHolidayCount * iHolidayLen + 3] = Byte.Parse(dr["Holiday_Date"].ToString().Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                            HACHoliday2[iHolidayCount * iHolidayLen + 4] = Byte.Parse(dr["Holiday_Date"].ToString().Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
                            HACHoliday2[iHolidayCount * iHolidayLen + 5] = Byte.Parse(dr["Holiday_Date"].ToString().Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
                            iHolidayCount = iHolidayCount + 1;
                        }

                        if (rac2000Info.HACHoliday == null) rac2000Info.HACHoliday = new List<byte[]>();
                        rac2000Info.HACHoliday.Add(HACHoliday2);
                    }
                    // Creates one downloader per device and wires its log, success and failure
                    // callbacks to this control.
                    Rac2000Download dld = new Rac2000Download(rac2000Info);
                    // The numeric box is hidden and limited to 6000–65535, so the default of 6000
                    // is sent unless code changes it.
                    dld.TIMEOUTforFP = (int)numTimeoutfotp.Value;
                    dld.onAppLog += new Rac2000Download.AppLogCallback(AppLog);
                    dld.updateOK += new Rac2000Download.updatestatusOK(ucUpdateOK);
                    dld.updateFail += new Rac2000Download.updatestatusFail(ucUpdateFail);
                    // The loop ends only when Progress reaches 100. DoEvents lets the stop button
                    // and the log updates run, and after a stop request dld.stop() is called on
                    // every pass.
                    while (dld.Progress != 100)
                    {
                        Application.DoEvents();

                        if (_stopDownload)
                        {
                            dld.stop();
                        }
                        // Combines finished devices with the current device's share. For example,
                        // with 4 devices, cids = 1 and Progress 50, the bar shows 100/4 + 50/4 =
                        // 25 + 12 = 37 after integer division.
                        progressBarDownload.Value = (100 * cids) / dsDevice.Tables[0].DefaultView.Count + dld.Progress / dsDevice.Tables[0].DefaultView.Count;
                        Thread.Sleep(50);
                    }

                    if (dld.CardDownloadOK)
                    {
                        // After a successful card download, this device's pending upload rows are
                        // marked as sent.
                        AccessDB.ExecuteSql(String.Format("update uploadData set IsDownLoad='0' where IsDownLoad='1' and DeployDevice_id='{0}'", SqlValue(drv.Row["DeployDevice_iD"])));

                        #region--檢查該設備是否存在違規記錄--
                        try
                        {
                            // Counts this device's AuthDevice rows that are still not OK, grouped
                            // by flag; only flags X and A are added to the summary text.
                            DataSet dsFix = op.ExecuteQuery("SELECT DLFlag, Count(*) as dlcount FROM AuthDevice WHERE DeployDevice_Id='" + SqlValue(drv.Row["DeployDevice_iD"]) + "' and DLFlag<>'OK' GROUP BY DLFlag");
                            String sOutput = "";
                            if (dsFix.Tables[0].Rows.Count > 0)
                            {
                                foreach (DataRow dr in dsFix.Tables[0].Rows)
                                {
                                    if (dr["DLFlag"].ToString() == "X")
                                    {
                                        sOutput = sOutput + ", " + CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_016") + " :X:" + dr["dlcount"].ToString();
                                    }
                                    if (dr["DLFlag"].ToString() == "A")
                                    {
                                        sOutput = sOutput + ", " + CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_017") + " :X:" + dr["dlcount"].ToString();
                                    }
                                }
                                // Each non-OK row has its current columns reset from the matching
                                // old* columns by rowAutoID. All these updates are run together in
                                // one ExecuteNoQuery batch.
                                DataSet dsDetail = op.ExecuteQuery("SELECT * FROM AuthDevice WHERE DeployDevice_Id='" + SqlValue(drv.Row["DeployDevice_iD"]) + "' and DLFlag<>'OK'");
                                if (dsDetail.Tables[0].Rows.Count > 0)
                                {
                                    ArrayList al = new ArrayList();
                                    String sSql = "";
                                    foreach (DataRow dr in dsDetail.Tables[0].Rows)
                                    {
                                        String sWhere = "ChkHoliday=oldChkHoliday,";
                                        sWhere += "ChkTime=oldChkTime,";
                                        sWhere += "Emp_CName=oldEmp_CName,";
                                        sWhere += "TimeSecEx=oldTimeSecEx,";
                                        sWhere += "Door_IsHoliday=oldDoor_IsHoliday,";
                                        sWhere += "Door_IsTimeZone=oldDoor_IsTimeZone,";
                                        sWhere += "UseFingerPinter=oldUseFingerPinter,";
                                        sWhere += "Emp_Password=oldEmp_Password,";
                                        sWhere += "Card_Type=oldCard_Type,";
                                        sWhere += "Card_Status=oldCard_Status,";
                                        sWhere += "FP11=oldFP11,";
                                        sWhere += "FP21=oldFP21,";
                                        sWhere += "FP31=oldFP31,";
                                        sWhere += "DoorSerial=oldDoorSerial";                                

                                        sSql = string.Format("UPDATE AuthDevice SET {0} WHERE {1}",
                                            sWhere,
                                            "rowAutoID=" + dr["rowAutoID"].ToString() + " and DeployDevice_Id='" + SqlValue(drv.Row["DeployDevice_iD"]) + "'");
                                        al.Add(sSql);
                                    }
                                    if (al.Count > 0)
                                    {
                                        op.ExecuteNoQuery(al, true);
                                    }
                                }
                                dicLang.TryGetValue("STR_Rac2000ELDownload_016", out s);
                                String sTitle = "";
                                dicLang.TryGetValue("STR_WCLPatrol_002", out s);
                                // The summary dialog appears only in interactive runs; a direct
                                // download to a set device id does not stop on it.
                                if (sDLDeviceID.Length == 0)
                                    MessageBox.Show(s + ":" + sOutput, sTitle);
                            }
                        }
                        catch (Exception ex)
                        {
                        }
                        #endregion--檢查該設備是否存在違規記錄--
                    }
                    else
                    {
                        try
                        {
                            string sFile = System.AppDomain.CurrentDomain.BaseDirectory.ToString() + "\\DLAuth" + drv.Row["DeployDevice_iD"].ToString() + ".xml";
                        }
                        catch
                        {
                        }
                    }
                    // Counted for failed devices as well, so the progress share keeps moving
                    // forward.
                    cids++;
                }
            }
            finally
            {
                // Restores every control that was disabled before the run, whether the run ended
                // normally, returned early or threw.
                tspSelectControler.Enabled = true;
                if (finishjobok != null) { finishjobok(); }
                tsbStopDownload.Enabled = false;
                DownloadNow = false;
                splitContainer2.Panel1.Enabled = true;
                tsbDownLoad.Enabled = true;
                tsbExit.Enabled = true;
                progressBarDownload.Value = 0;
                ConnectionData.AccessDB.iOpen = 0;
                // Creates the log folder under the application directory if it is missing.
                if (!Directory.Exists(AppDomain.CurrentDomain.BaseDirectory.ToString() + "\\Logs\\Downlogs\\"))
                    Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory.ToString() + "\\Logs\\Downlogs\\");
                // The file name includes the time to the minute, and FileMode.Append adds to an
                // existing file, so runs in the same minute share one file.
                String strFile = AppDomain.CurrentDomain.BaseDirectory.ToString() + "\\Logs\\Downlogs\\\\DLLog19-" + DateTime.Now.ToString("yyyy-MM-dd HH mm") + ".txt";


                try
                {
                    FileStream fs = new FileStream(strFile, FileMode.Append, FileAccess.Write, FileShare.Read);
                    StreamWriter sw = new StreamWriter(fs);
                    try
                    {

                        // AppLog inserts at the top, so the file is written newest line first.
                        foreach (object o in lbInfo.Items)
                            sw.WriteLine(o.ToString());

                    }
                    finally
                    {
                        sw.Close();
                        fs.Close();
                    }
                }
                catch (Exception ex)
                {
                    String sErr = ex.Message;
                }


            }
        }

        private delegate void AppLogCallback(String loginfo);
        /// <summary>
        /// Log lines may come from another thread; in that case the call is marshalled to the UI
        /// thread through Invoke and handled there.
        /// </summary>
        private void AppLog(String loginfo)
        {
            if (this.lbInfo.InvokeRequired)
            {
                AppLogCallback d = new AppLogCallback(AppLog);
                lbInfo.Invoke(d, new object[] { loginfo });
            }
            else
            {
                // Once the list holds more than 1000 lines, the item at index 1000 is removed
                // before the new line is inserted, so the list settles at 1001 lines.
                if (lbInfo.Items.Count > 1000)
                    lbInfo.Items.RemoveAt(1000);
                lbInfo.Items.Insert(0, loginfo);
                // Loads eleven localized marker texts. Any line that contains one of them at a
                // position after the start is also copied to the error list.
                String s1 = HDLanguageResource.GetString("STR_Rac2000Download_004", MessageResource.ResourceManager.GetString("STR_Rac2000Download_004"));
                String s2 = HDLanguageResource.GetString("STR_Rac2000Download_006", MessageResource.ResourceManager.GetString("STR_Rac2000Download_006"));
                String s3 =
                    HDLanguageResource.GetString("STR_Rac2000Download_008",
                                                 MessageResource.ResourceManager.GetString("STR_Rac2000Download_008"));
                String s4 = HDLanguageResource.GetString("STR_Rac2000Download_010", MessageResource.ResourceManager.GetString("STR_Rac2000Download_010"));
                String s5 =
                    HDLanguageResource.GetString("STR_Rac2000Download_012",
                                                 MessageResource.ResourceManager.GetString("STR_Rac2000Download_012"));
                String s6 = HDLanguageResource.GetString("STR_Rac2000Download_013", MessageResource.ResourceManager.GetString("STR_Rac2000Download_013"));
                String s7 = HDLanguageResource.GetString("STR_Rac2000Download_016", MessageResource.ResourceManager.GetString("STR_Rac2000Download_016"));
                String s8 = HDLanguageResource.GetString("STR_Rac2000Download_019", MessageResource.ResourceManager.GetString("STR_Rac2000Download_019"));
                String s9 = HDLanguageResource.GetString("STR_Rac2000Download_021", MessageResource.ResourceManager.GetString("STR_Rac2000Download_021"));
                String s10 = HDLanguageResource.GetString("STR_Rac2000Download_024", MessageResource.ResourceManager.GetString("STR_Rac2000Download_024"));
                String s11 = HDLanguageResource.GetString("STR_Rac2000Download_025", MessageResource.ResourceManager.GetString("STR_Rac2000Download_025"));
                //			message#取消刷卡號錯誤記錄#限制卡錯誤記錄#非週期卡錯誤記錄#時間限制錯誤記錄#週期卡錯誤數#非週期卡錯誤數#時間限制錯誤數#限制卡錯誤數#短記錄數及782指令錯誤數#EFAN出核數#EFAND中有效資料數#EFANF刪除數#EFANG滿期#EFANL合格數#EFANY未合格數#202指令錯誤發送失敗總數
                if (loginfo.IndexOf(s1) > 0 || loginfo.IndexOf(s2) > 0 || loginfo.IndexOf(s3) > 0 || loginfo.IndexOf(s4) > 0 || loginfo.IndexOf(s5) > 0 || loginfo.IndexOf(s6) > 0 || loginfo.IndexOf(s7) > 0 || loginfo.IndexOf(s8) > 0 || loginfo.IndexOf(s9) > 0 || loginfo.IndexOf(s10) > 0 || loginfo.IndexOf(s11) > 0)
                    lbErr.Items.Insert(0, loginfo);
            }
        }
        /// <summary>
        /// Called by the downloader for each card that was sent. DELOK removes the permission row;
        /// any other status stamps the success time and date, sets DLFlag to OK and stores the
        /// status.
        /// </summary>
        private void ucUpdateOK(NormalCard nCard)
        {
            string s2 = "";
            if (nCard.DLStatus == "DELOK")
            {
                s2 = @"DELETE FROM AuthDevice WHERE emp_id='" + SqlValue(nCard.EmpID) + "' and Card_Id='" + SqlValue(nCard.CardID) +
                               "' and DeployDevice_id='" + SqlValue(nCard.DeviceID) + "'";
            }
            else //添加狀態碼
            {
                s2 = @"UPDATE AuthDevice SET LastSuccessTime='" + DateTime.Now.ToString("HH:mm:ss") +
                               "',LastSuccessDate='" + DateTime.Now.ToString("yyyy-MM-dd") + "',DLFlag='OK', DLStatus='" + SqlValue(nCard.DLStatus) + "' WHERE emp_id='" + SqlValue(nCard.EmpID) + "' and Card_Id='" + SqlValue(nCard.CardID) +
                               "' and DeployDevice_id='" + SqlValue(nCard.DeviceID) + "'";
            }
            op.ExecuteNoQuery(s2);
        }
        /// <summary>
        /// Marks the card's row with DLFlag 'X' and the returned status. The check after a
        /// successful device download counts these rows and resets them from their old* columns.
        /// </summary>
        private void ucUpdateFail(NormalCard nCard)
        {
            string s1 = "UPDATE AuthDevice SET LastSuccessTime='" + DateTime.Now.ToString("HH:mm:ss") +
                           "',LastSuccessDate='" + DateTime.Now.ToString("yyyy-MM-dd") + "',DLFlag='X', DLStatus='" + SqlValue(nCard.DLStatus) + "' WHERE emp_id='" + SqlValue(nCard.EmpID) + "' and Card_Id='" + SqlValue(nCard.CardID) +
                           "' and DeployDevice_id='" + SqlValue(nCard.DeviceID) + "'";
            op.ExecuteNoQuery(s1);
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal; for example, a'b
        /// becomes a''b. Convert.ToString turns null into an empty string.
        /// </summary>
        private static string SqlValue(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }


        /// <summary>
        /// Fills the given array in place and returns that same array, so a new buffer can be
        /// filled where it is declared.
        /// </summary>
        private byte[] FillByte(byte[] dest, byte target)
        {
            for (int i = 0; i < dest.Length; i++)
                dest[i] = target;
            return dest;
        }




        /// <summary>
        /// Only sets the flag after the user confirms; the device loop and the polling loop then
        /// act on it.
        /// </summary>
        private void tsbStopDownload_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(GetString("STR_ucRAC2000DownLoad_004"), GetString("STR_ucRAC2000DownLoad_005"), MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                _stopDownload = true;
            }
        }

        /// <summary>
        /// Clears both the info list and the error list. Lines already written to the log file are
        /// kept.
        /// </summary>
        private void toolStripButtonClear_Click(object sender, EventArgs e)
        {
            lbInfo.Items.Clear();
            lbErr.Items.Clear();
        }

        #region --Process下載

        /// <summary>
        /// Makes sure that each undeleted employee with no card whose id equals their employee
        /// number gets one. An existing card row is reactivated, or a new one is inserted with type
        /// 1, status 1 and use count 0. The Card_Emp link is then reactivated and pointed at the
        /// employee, or inserted.
        /// </summary>
        private void Process101110015()
        {
            string sql101110015 = "Select Distinct Emp.Emp_No,Emp.Emp_ID  from emp  where EMP_ID not in (Select EMP_ID  from Card_EMP Where Card_ID=EMP_No)  and IsDelete ='1'  ";
            string emp_no = string.Empty;
            string emp_id = string.Empty;
            ArrayList drList = new ArrayList();
            drList.Clear();
            string cardtype = "1";
            string cardstatus = "1";
            string isdeleted = "1";
            string cardusenumber = "0";
            // Reads the list once; the per-employee statements are collected and run as one batch
            // at the end.
            DataSet ds = op.ExecuteQuery(sql101110015);
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                emp_no = SqlValue(dr["EMP_No"]);
                emp_id = SqlValue(dr["EMP_Id"]);

                // Checks the card table first, so the same card id is updated rather than inserted
                // a second time.
                DataSet ds2 = op.ExecuteQuery("Select * from Card where Card_ID='" + emp_no + "' ");
                if (ds2.Tables[0].Rows.Count > 0)
                    sql101110015 = "Update card Set isDelete='1' where Card_id='" + emp_no + "' ";
                else
                    sql101110015 = "insert into card(Card_id,Card_Type,Card_Status,IsDelete,Card_UseNo)values('" + emp_no + "','" + cardtype + "','" + cardstatus + "','" + isdeleted + "'," + cardusenumber + ")";
                drList.Add(sql101110015);

                // The same check on Card_Emp decides between an update that also resets Emp_ID and
                // a new link row.
                DataSet ds3 = op.ExecuteQuery("Select * from Card_Emp where Card_ID='" + emp_no + "' ");
                if (ds3.Tables[0].Rows.Count > 0)
                    sql101110015 = "Update Card_Emp Set IsDelete='1' ,Emp_ID='" + emp_id + "' Where Card_ID='" + emp_no + "' ";
                else
                    sql101110015 = "insert into Card_Emp(Card_Id,Emp_Id,IsDelete)values('" + emp_no + "','" + emp_id + "','1')";
                drList.Add(sql101110015);
            }
            // The batch runs only when at least one statement was collected.
            if (drList.Count > 0)
            {
                op.ExecuteNoQuery(drList, true);
            }
        }




        #endregion

        private void progressBarDownload_Click(object sender, EventArgs e)
        {

        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Disabled before the call, so the timer starts at most one download per doDirectDL
            // call.
            timer1.Enabled = false;
            doDownLoad();
        }

    }
}
