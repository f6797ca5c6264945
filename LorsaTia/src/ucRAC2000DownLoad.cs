/*
 * Pushes access-control data from the local database to door controllers, one device at a time,
 * from a WinForms user control. Load fills the controller list from DeployDevice. doDownLoad is
 * started by the download button or by the one-shot timer that doDirectDL arms. It checks the
 * choices and builds the shared time-section, weekly and holiday byte tables. Then, for each
 * filtered device, it fills a Rac2000Info with connection data, card rights and HAC buffers, and
 * polls a HAC101 or Rac2000 downloader until that downloader reports 100. The downloaders report
 * back through AppLog, which fills the two log lists, and through ucUpdateOK and ucUpdateFail,
 * which write each card's result to AuthDevice. _stopDownload links the stop button to the polling
 * loops, and the finally block of doDownLoad restores the controls, raises finishjobok, resets
 * AccessDB.iOpen and appends lbInfo to a log file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using CommLibrary;
using ConnectionData;
using SDKLibrary;
using System.Net;
using MultiLanguage;
using Rac2000Download = IxleLix.Rac2000Download;
using HAC101AuthDownload = LanmeLor.HAC101Download;

namespace LorsaTia
{
    /// <summary>
    /// Public fields DownloadNow, bIsAutoDL and sDLDeviceID let a host read or steer a run. The
    /// host subscribes to UserControlCloseClick and finishjobok to learn when the user leaves or
    /// when a run ends.
    /// </summary>
    public class ucRAC2000DownLoad : MultiLanguage.HDLanguageUserControl
    {
        /// <summary>
        /// Raised by tsbExit_Click with the button's own sender and event arguments.
        /// </summary>
        public event UserControlEvent UserControlCloseClick;
        /// <summary>
        /// Raised from the finally block of doDownLoad, so it fires for every run that reaches the
        /// try block, including the early returns after a rejected name or device ID.
        /// </summary>
        public event finishjob finishjobok;

        /// <summary>
        /// Maps each Card_Id value, as the row returned it, to its flags byte. It is built once, in
        /// the constructor.
        /// </summary>
        private Hashtable _empHashtable = new Hashtable();
        /// <summary>
        /// Runs the AuthDevice, Card and restore statements. The device list and the time and
        /// holiday tables are read through AccessDB instead.
        /// </summary>
        private BusinessObjectAccess.Operation op = new BusinessObjectAccess.Operation();
        /// <summary>
        /// Bytes per time section, and also the minimum string length of a start or end value: two
        /// digit pairs for the start, then two for the end.
        /// </summary>
        private const int TIMESECLEN = 4;
        public delegate void UserControlEvent(object sender, EventArgs e);
        public delegate void finishjob();
        /// <summary>
        /// One byte per day column, TSG1 to TSG6 and then TSG0. 128 groups × 7 = 896, the size of
        /// the RAC week table.
        /// </summary>
        private const int WEEKTIMELEN = 7;
        /// <summary>
        /// Month, day and time-section byte for each holiday. 200 entries × 3 = 600, the size of
        /// the RAC holiday table.
        /// </summary>
        private const int HOLIDAYLEN = 3;
        private string _dlModul = "";
        private string slogfile = "";
        /// <summary>
        /// Shared list of pending SQL statements. The RAC branch fills it with restore statements,
        /// and the HAC branch executes and clears whatever it holds.
        /// </summary>
        private ArrayList alsql = new ArrayList();
        /// <summary>
        /// Public flag a host can read. It is set to true just before the run's try block and back
        /// to false in its finally block.
        /// </summary>
        public bool DownloadNow = false;

        CommLibrary.FileLog flog = new FileLog();
        /// <summary>
        /// Read between devices and inside both polling loops. It is cleared at the start of each
        /// run, so a stop from an earlier run does not carry over.
        /// </summary>
        private bool _stopDownload = false;
        /// <summary>
        /// Filled by Load. doDownLoad changes its DefaultView.RowFilter on each run, so the last
        /// run's filter stays in place until the next run sets it again.
        /// </summary>
        private DataSet dsDevice = null;
        private Dictionary<string, string> dicLang = new Dictionary<string, string>();
        /// <summary>
        /// A single instance serves every device. Its SDeviceType is reassigned before each
        /// doGetDeviceAuth call, so it reflects the device last handled.
        /// </summary>
        ClassLibraryGroup.AuthDownload.clGetDeviceAuthInfo cGetDeviceCard = new ClassLibraryGroup.AuthDownload.clGetDeviceAuthInfo();
        public bool bIsAutoDL = false;
        /// <summary>
        /// When non-empty, restricts a run to the device with this DeployDevice_Id and suppresses
        /// the failure summary box.
        /// </summary>
        public string  sDLDeviceID = "";
        /// <summary>
        /// Builds the language cache and the card flag table once per instance. The string argument
        /// is kept in _dlModul.
        /// </summary>
        public ucRAC2000DownLoad(string strDl)
        {
            InitializeComponent();
            loadMultiLang();
            base.RMMessageResource = MessageResource.ResourceManager;     //多語言切換設定需求的最基本條件
            _dlModul = strDl;
            UserControlCloseClick = null;
            //取出卡號有作用的權限群組代號
            DataSet temp = ConnectionData.AccessDB.Query("SELECT Card_Emp.Card_Id, Emp.Door_IsHoliday,Emp.Door_IsTimeZone,Emp.UseFingerPinter " +
                                                            "FROM Emp INNER JOIN " +
                                                            "Card_Emp ON Emp.Emp_Id = Card_Emp.Emp_Id where Card_Emp.IsDelete='1'");
            byte doorIsTimeZone = 0;

            _empHashtable.Clear();
            try
            {
                // Only card links with IsDelete='1' are read, so the table holds one byte per card
                // from that set.
                foreach (DataRowView dataRow in temp.Tables[0].DefaultView)
                {
                    // Builds a four-digit binary string in this order: time-zone flag, holiday
                    // flag, finger flag, then a fixed 0. It is parsed in base 2. Example: "1",
                    // "0", "1" gives "1010", which is 10. The finger value goes through Int16
                    // first, so "01" becomes "1" and the string stays four digits long.
                    doorIsTimeZone = Convert.ToByte(Convert.ToInt16(dataRow["Door_IsTimeZone"].ToString() + dataRow["Door_IsHoliday"].ToString() + Convert.ToInt16(dataRow["UseFingerPinter"].ToString()).ToString() + "0", 2));
                    // If a Card_Id repeats, Hashtable.Add throws. The empty catch then stops
                    // filling, so every card after the repeat is missing from the table.
                    _empHashtable.Add(dataRow["Card_Id"], doorIsTimeZone);
                }
            }
            catch (Exception)
            {

            }

            // The query result is released once the flags are copied. This also happens when the
            // loop stopped early, because the empty catch swallows the error.
            temp.Dispose();
        }

        /// <summary>
        /// Dictionary.Add throws on a key that is already present, so this must run only once per
        /// instance, which the constructor ensures.
        /// </summary>
        private void loadMultiLang()
        {
            // The texts come from the string tables of several modules. Later code reads them back
            // with TryGetValue under these fixed keys.
            string sText = CommMsg.GetText("LanmeLorV4", "", "STRING", "STR_LanmeLor_033");
            dicLang.Add("dlokcount", sText);
            sText = CommMsg.GetText("LanmeLorV4", "", "STRING", "STR_LanmeLor_034");
            dicLang.Add("dlfailcount", sText);

            sText = CommMsg.GetText("LorsaTiaV4", "ucRAC2000DownLoad", "STRING", "STR_ucRAC2000DownLoad_002");
            dicLang.Add("STR_ucRAC2000DownLoad_002", sText);
            sText = CommMsg.GetText("LorsaTiaV4", "ucRAC2000DownLoad", "STRING", "STR_ucRAC2000DownLoad_003");
            dicLang.Add("STR_ucRAC2000DownLoad_003", sText);
            sText = CommMsg.GetText("LorsaTiaV4", "ucRAC2000DownLoad", "STRING", "STR_ucRAC2000DownLoad_007");
            dicLang.Add("STR_ucRAC2000DownLoad_007", sText);
            sText = CommMsg.GetTextSTRINGS("STR_Rac2000ELDownload_016");
            dicLang.Add("STR_Rac2000ELDownload_016", sText);
            sText = CommMsg.GetText("WCLPatrolV4", "", "STRING", "STR_WCLPatrol_002");
            dicLang.Add("STR_WCLPatrol_002", sText);
            
        }

        /// <summary>
        /// tsbExit starts hidden and is disabled during a run, so this fires only when a host has
        /// made it visible and no download is active.
        /// </summary>
        private void tsbExit_Click(object sender, EventArgs e)
        {
            if (UserControlCloseClick != null)
                UserControlCloseClick(sender, e);
        }

        /// <summary>
        /// Item 0 is the "all controllers" entry, followed by one entry per matching, undeleted
        /// top-level device in query order.
        /// </summary>
        private void ucRAC2000DownLoad_Load(object sender, EventArgs e)
        {
            // Clearing drops the designer's placeholder entries before the real list is built.
            tspSelectControler.Items.Clear();
            tspSelectControler.Items.Add(GetString("STR_ucRAC2000DownLoad_001"));
            tspSelectControler.SelectedIndex = 0;
            // Devices are matched by type-prefix patterns. dep_deploydevice_id='' keeps only
            // devices with no parent. The left join keeps devices that have no DeployDeviceConfig
            // row, and their swipe-pass columns come back null.
            dsDevice = ConnectionData.AccessDB.Query(string.Format("SELECT a.DeployDevice_Id,a.DeviceType_Id,a.DeployDevice_No,a.DeployDeviceName,a.DeployDevice_Ip, a.DeployConnType,a.IP_Port,a.BaudRate,a.Param1,b.Door1SwipPass,b.Door2SwipPass FROM DeployDevice a  left join DeployDeviceConfig b on a.DeployDevice_Id=b.DeployDevice_Id where ( DeviceType_ID LIKE 'RAC-960%' or DeviceType_ID LIKE 'RAC-940%' or DeviceType_ID like 'RAC-970%' or DeviceType_ID like 'RAC-971%'   or DeviceType_ID like 'RAC-852%FV'  or DeviceType_ID like 'RAC-820%F%' or DeviceType_ID like 'RAC-810%F%'  or DeviceType_ID like 'HAC-100P%' or DeviceType_ID like 'HAC-710P%' or DeviceType_ID='RAC-850PMFA' or DeviceType_ID like 'HAC-A12P%'  or DeviceType_ID like 'HAC-971%'  or DeviceType_ID like 'HAC-300%'  ) and dep_deploydevice_id='' and IsDelete ='1'"));

            // Names follow the "all" entry in row order, so combo index n (n ≥ 1) is row n−1.
            // doDownLoad filters by name rather than by index, so devices that share a name are
            // all sent when that name is picked.
            foreach (DataRow dr in dsDevice.Tables[0].Rows)
                tspSelectControler.Items.Add(dr["DeployDeviceName"]);

            //if chk ="Y" op not operate if chk ="N" op operate
            toolStrip1.Visible = true;
            // GetKey returns the given default of "" when the key is absent. Only the exact value
            // "Y" hides the access-rights controls.
            XmlINI ini = new XmlINI();
            string HCOSChk = ini.GetKey("HCOSCheck", "");
            // With HCOSCheck set to Y, access rights are unchecked and hidden, so only the table
            // downloads can be chosen.
            if (HCOSChk == "Y")
            {
                chkAccessAuth.Checked = false;
                chkAccessAuth.Visible = false;
                ckbAll.Visible = false;
            }
        }

        /// <summary>
        /// Copies "all" to the four choices. Unchecking it clears them all.
        /// </summary>
        private void ckbAll_CheckedChanged(object sender, EventArgs e)
        {
            // Each assignment raises the target box's CheckedChanged event. Only ckbAll has a
            // handler, so no chain of events follows.
            chkAccessAuth.Checked = ckbAll.Checked;
            ckbHoliday.Checked = ckbAll.Checked;
            ckbTimeZone.Checked = ckbAll.Checked;
            ckbZone.Checked = ckbAll.Checked;

        }

        /// <summary>
        /// Sets the mode and always selects access rights. Only the automatic case starts the
        /// timer; otherwise the caller must start the download.
        /// </summary>
        public void doDirectDL(bool bIsDiff,bool bAutoDL)
        {
            // Only this method reads bIsAutoDL. doDownLoad itself behaves the same for manual and
            // automatic runs.
            bIsAutoDL = bAutoDL;
            if (bIsDiff)
            {
                // Both radio buttons are set explicitly. rdbAllDownLoad.Checked later becomes
                // Rac2000Info.AllDownload and the full-or-difference argument of doGetDeviceAuth.
                rdbDiffDownLoad.Checked = true;
                rdbAllDownLoad.Checked = false;
            }
            else
            {
                rdbDiffDownLoad.Checked = false;
                rdbAllDownLoad.Checked = true;
            }
            // Access rights are checked even when HCOSCheck=Y hid this box in Load, so an
            // automatic run still sends card rights.
            chkAccessAuth.Checked = true;

            // timer1 has a 1000 ms interval. Its Tick handler disables the timer and calls
            // doDownLoad.
            if (bIsAutoDL)
                timer1.Enabled = true;
        }

        private void tsbDownLoad_Click(object sender, EventArgs e)
        {
            // The whole download runs on the UI thread. The polling loops inside keep the form
            // responsive through Application.DoEvents.
            doDownLoad();
        }

        /// <summary>
        /// The order matters: the tables are built once, then each device gets its own flags and
        /// HAC buffers, and then it is downloaded and written back.
        /// </summary>
        private void doDownLoad() {
            // Reloads the resource table that GetString uses, before each run.
            MultiLanguage.HDLanguageResource.XmlHashtable = MultiLanguage.HDLanguageResource.ReadResource("LorsaTia", "ucRAC2000DownLoad");
            string name = System.IO.Path.GetFileNameWithoutExtension(System.Reflection.Assembly.GetAssembly(this.GetType()).CodeBase);
            string strLog = "";

            // Load selects index 0, so −1 arises only if the selection was cleared. These checks
            // return before anything is disabled, so they need no cleanup.
            if (tspSelectControler.SelectedIndex == -1)
            {
                dicLang.TryGetValue("STR_ucRAC2000DownLoad_002", out strLog);

                MessageBox.Show(strLog);
                return;
            }

            // Fewer than two items means only the "all" entry is there and no controller matched.
            if (tspSelectControler.Items.Count < 2)
            {
                dicLang.TryGetValue("STR_ucRAC2000DownLoad_003", out strLog);

                MessageBox.Show(strLog);
                return;
            }

            // At least one of the four choices must be set.
            if (!(ckbHoliday.Checked | ckbTimeZone.Checked | ckbZone.Checked | chkAccessAuth.Checked))
            {
                dicLang.TryGetValue("STR_ucRAC2000DownLoad_007", out strLog);

                MessageBox.Show(strLog);
                return;
            }

                // From here the controls are locked for the run. _stopDownload is cleared first so
                // that a stop from an earlier run does not end this one at once.
                _stopDownload = false;


                progressBarDownload.Value = 0;

                DownloadNow = true;
                tsbStopDownload.Enabled = true;
                
                // Panel1 holds the download-type and data choices, so they cannot change during
                // the run. The stop button enabled above is how the user interrupts.
                splitContainer2.Panel1.Enabled = false;
                tspSelectControler.Enabled = false;
                tsbDownLoad.Enabled = false;
                tsbExit.Enabled = false;

            // The Cust check and Process101110015 run before the try block, so an exception there
            // leaves DownloadNow set and the controls disabled.
            CommLibrary.XmlINI XmlINIDLTLBManyTime = new CommLibrary.XmlINI();
                // This extra card step runs before the download, only when the Cust key has that
                // exact value.
                if (XmlINIDLTLBManyTime.GetKey("Cust", "") == "101110015")
                    Process101110015();

                ConnectionData.AccessDB.iOpen = 2;
                try
                {
                    //設定下載標誌
                    //1：下載時間組 0：不下載時間組
                    //1：下載區時段 0：不下載區時段
                    //1：下載假日 0：不下載假日
                    //1：下載權限資料 0：不下載權限資料    
                    string strConfigFlag = string.Empty;
                    // 512 bytes is 128 time sections of 4 bytes each. Every byte starts at 0xff,
                    // so a section with no row, or a skipped row, stays 0xff.
                    byte[] bDataTimeSecTable = FillByte(new byte[512], 0xff);
                    // 4096 bytes is 128 time groups × 8 sections × 4 bytes. Slots that are not
                    // filled stay 0xff.
                    byte[] bDataTimeSec2Table = FillByte(new byte[4096], 0xff);



                    //下載時間組表
                    if (ckbTimeZone.Checked)
                    {
                        // Each of the three table branches appends exactly one character. After
                        // the holiday branch, strConfigFlag is three characters long: time-zone,
                        // zone, holiday. Example: only zone checked gives "010".
                        strConfigFlag = strConfigFlag + "1";

                        // This first query needs only the first start/end pair of each row. It
                        // fills the flat 128-section table.
                        DataSet dsRacTimeSec = AccessDB.Query(string.Format("select TimeSec_Id,TimeSecStart1,timeSecEnd1 from timesec where ModuleType='0' or ModuleType='' or ModuleType is null  order by timeSec_ID"));
                        for (int i = 0; i < dsRacTimeSec.Tables[0].Rows.Count; i++)
                        {
                            // The table has room for 128 entries, so rows past index 127 are
                            // dropped. The row index, not TimeSec_Id, decides the slot.
                            if (i > 127)
                                break;

                            DataRow dr = dsRacTimeSec.Tables[0].Rows[i];

                            // A row with a null start or end is skipped, but its slot index is
                            // still used, so its 4 bytes stay 0xff.
                            if (dr["TimeSecStart1"] == System.DBNull.Value || dr["timeSecEnd1"] == System.DBNull.Value)
                                continue;

                            // Values are trimmed, so padded database strings still pass the length
                            // check.
                            string strTimeSecStart = dr["TimeSecStart1"].ToString().Trim();
                            string strTimeSecEnd = dr["timeSecEnd1"].ToString().Trim();

                            // Values shorter than 4 characters are skipped and their slot stays
                            // 0xff. Example: "830" is skipped rather than read as 08:30.
                            if (strTimeSecStart.Length < TIMESECLEN || strTimeSecEnd.Length < TIMESECLEN)
                                continue;

                            // Times are split digit-for-digit and parsed as hex, so the digits are
                            // stored as written. Example: "0830" becomes 0x08 then 0x30. A value
                            // longer than 4 characters is cut to its first 4.
                            bDataTimeSecTable[i * TIMESECLEN] = byte.Parse(strTimeSecStart.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                            // byte.Parse with HexNumber throws on a pair that is not hex. A value
                            // written with a colon, such as "08:30", fails on ":3", and the
                            // exception leaves doDownLoad through the finally block.
                            bDataTimeSecTable[i * TIMESECLEN + 1] = byte.Parse(strTimeSecStart.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                            bDataTimeSecTable[i * TIMESECLEN + 2] = byte.Parse(strTimeSecEnd.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                            bDataTimeSecTable[i * TIMESECLEN + 3] = byte.Parse(strTimeSecEnd.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                        }

                        //下載時間組
                        dsRacTimeSec = AccessDB.Query(string.Format("select * from timesec where ModuleType='0' or ModuleType='' or ModuleType is null  order by timeSec_ID"));
                        // The second query reads the same rows again with all columns. Row i is
                        // time group i and the same 128-row cap applies, so both tables use the
                        // same slot numbering.
                        for (int i = 0; i < dsRacTimeSec.Tables[0].Rows.Count; i++)
                        {
                            if (i > 127)
                                break;

                            DataRow dr = dsRacTimeSec.Tables[0].Rows[i];
                            //對每個時間組進行檢查
                            for (int j = 1; j <= 8; j++)
                            {
                                // Each of the 8 start/end pairs is checked on its own, so a group
                                // can have gaps. A gap's 4 bytes stay 0xff.
                                if (dr["TimeSecStart" + j.ToString()] == System.DBNull.Value || dr["timeSecEnd" + j.ToString()] == System.DBNull.Value)
                                    continue;

                                // Section j reads TimeSecStart{j} and timeSecEnd{j}, with the same
                                // trim, length and hex rules as the first table.
                                string strTimeSecStart = dr["TimeSecStart" + j.ToString()].ToString().Trim();
                                string strTimeSecEnd = dr["timeSecEnd" + j.ToString()].ToString().Trim();

                                if (strTimeSecStart.Length < TIMESECLEN || strTimeSecEnd.Length < TIMESECLEN)
                                    continue;

                                // The offset is group × 32 + section × 4. Example: group i=2,
                                // section j=3 gives 64 + 8 = 72, so bytes 72 to 75 are written.
                                bDataTimeSec2Table[i * 4 * 8 + 4 * (j - 1)] = byte.Parse(strTimeSecStart.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                                bDataTimeSec2Table[i * 4 * 8 + 4 * (j - 1) + 1] = byte.Parse(strTimeSecStart.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                                bDataTimeSec2Table[i * 4 * 8 + 4 * (j - 1) + 2] = byte.Parse(strTimeSecEnd.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                                bDataTimeSec2Table[i * 4 * 8 + 4 * (j - 1) + 3] = byte.Parse(strTimeSecEnd.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                            }
                        }
                    }
                    else
                        strConfigFlag = strConfigFlag + "0";

                    //區時段表
                    byte[] bDataWeekTable = FillByte(new byte[896], 0xff);
                    // 896 bytes hold 128 time groups of 7 day bytes. The array is built and sent
                    // even when the zone box is unchecked, in which case every byte stays 0xff.
                    if (ckbZone.Checked)
                    {
                        strConfigFlag = strConfigFlag + "1";
                        // Columns come back in the order TSG1 to TSG6, then TSG0, so byte 6 of
                        // each group is TSG0. The row position under ORDER BY TimeSecGP_id decides
                        // the slot, not the ID value itself.
                        DataSet dsWeekTime = AccessDB.Query(string.Format("select TSG1,TSG2,TSG3,TSG4,TSG5,TSG6,TSG0 from TimeGroup where ModuleType='0' or ModuleType='' or ModuleType is null order by TimeSecGP_id"));
                        for (int i = 0; i < dsWeekTime.Tables[0].Rows.Count; i++)
                        {
                            if (i > 127)
                                break;

                            DataRow dr = dsWeekTime.Tables[0].Rows[i];

                            // An empty TSG value leaves its byte at 0xff. Convert.ToByte throws on
                            // an out-of-range TSG value. The outer
                            // try has only a finally, so the exception leaves doDownLoad after the
                            // UI has been reset.
                            bDataWeekTable[i * WEEKTIMELEN] = dr["TSG1"].ToString() == string.Empty ? (byte)0xff : Convert.ToByte(dr["TSG1"]);
                            // Example: the third group row (i=2) writes bytes 14 to 20, so a TSG2
                            // of 5 puts 5 at byte 15.
                            bDataWeekTable[i * WEEKTIMELEN + 1] = dr["TSG2"].ToString() == string.Empty ? (byte)0xff : Convert.ToByte(dr["TSG2"]);
                            bDataWeekTable[i * WEEKTIMELEN + 2] = dr["TSG3"].ToString() == string.Empty ? (byte)0xff : Convert.ToByte(dr["TSG3"]);
                            bDataWeekTable[i * WEEKTIMELEN + 3] = dr["TSG4"].ToString() == string.Empty ? (byte)0xff : Convert.ToByte(dr["TSG4"]);
                            bDataWeekTable[i * WEEKTIMELEN + 4] = dr["TSG5"].ToString() == string.Empty ? (byte)0xff : Convert.ToByte(dr["TSG5"]);
                            bDataWeekTable[i * WEEKTIMELEN + 5] = dr["TSG6"].ToString() == string.Empty ? (byte)0xff : Convert.ToByte(dr["TSG6"]);
                            bDataWeekTable[i * WEEKTIMELEN + 6] = dr["TSG0"].ToString() == string.Empty ? (byte)0xff : Convert.ToByte(dr["TSG0"]);

                        }
                    }
                    else
                        strConfigFlag = strConfigFlag + "0";

                    //假日表
                    byte[] bHolidayTable = FillByte(new byte[600], 0xff);
                    // 600 bytes hold 200 holidays of 3 bytes each. Slots 0 to 99 are the current
                    // year, starting at byte 0. Slots 100 to 199 are next year, starting at byte
                    // 300.
                    if (ckbHoliday.Checked)
                    {
                        strConfigFlag = strConfigFlag + "1";

                        //用數字格式表示
                        DataSet dsHoliday = AccessDB.Query(string.Format("select distinct Holiday_Date, Holiday_TimeSec " +
                            "from Holiday " +
                            "where Holiday_Date>='{0}0101' and Holiday_Date<='{0}1231' and  (ModuleType='0' or ModuleType='' or ModuleType is null) and len(Holiday_Date)=8 " +
                            "union " +
                            "select '{0}'+Holiday_Date,Holiday_TimeSec " +
                            "from Holiday " +
                            "where Holiday_Date>='0101' and Holiday_Date<='1231' and  (ModuleType='0' or ModuleType='' or ModuleType is null) and len(Holiday_Date)=4  " +
                            "order by Holiday_Date", DateTime.Now.Year));

                        // The query merges this year's dated holidays with yearly MMDD holidays
                        // prefixed by the same year. The union drops exact duplicates, and the
                        // result is sorted by the combined date. i serves as both the row index
                        // and the slot number.
                        int i = 0;
                        while (i < dsHoliday.Tables[0].Rows.Count)
                        {
                            // Only 100 entries fit in the current-year half, so rows from the
                            // 101st on are dropped.
                            if (i > 99)
                                break;
                            DataRow dr = dsHoliday.Tables[0].Rows[i];
                            //用數字格式表示假日日期
                            if (dr["Holiday_date"] == System.DBNull.Value)
                            {
                                i++;
                                continue;
                            }
                            string strHolidat_Date = dr["Holiday_date"].ToString().Trim();

                            // Rows whose date is not 8 characters are skipped. The index still
                            // advances, so their slot stays 0xff.
                            if (strHolidat_Date.Length != 8)
                            {
                                i++;
                                continue;
                            }
                            

                            // Month and day are taken from positions 4 and 6 and parsed as hex,
                            // digit-for-digit. Example: "20240315" becomes 0x03, 0x15, then the
                            // Holiday_TimeSec byte.
                            bHolidayTable[i * HOLIDAYLEN] = byte.Parse(strHolidat_Date.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
                            bHolidayTable[i * HOLIDAYLEN + 1] = byte.Parse(strHolidat_Date.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
                            // Holiday_TimeSec is stored as a plain number, not digit-for-digit
                            // hex. Convert.ToByte throws on a null or on a value above 255.
                            bHolidayTable[i * HOLIDAYLEN + 2] = Convert.ToByte(dr["Holiday_TimeSec"]);
                            i++;
                        }

                        //用數字格式表示明年的假日
                        DataSet dsHoliday1 = AccessDB.Query(string.Format("select distinct Holiday_Date, Holiday_TimeSec " +
                            "from Holiday " +
                            "where Holiday_Date>='{0}0101' and Holiday_Date<='{0}1231' and  (ModuleType='0' or ModuleType='' or ModuleType is null) and len(Holiday_Date)=8 " +
                            "union " +
                            "select '{0}'+Holiday_Date,Holiday_TimeSec " +
                            "from Holiday " +
                            "where Holiday_Date>='0101' and Holiday_Date<='1231' and  (ModuleType='0' or ModuleType='' or ModuleType is null) and len(Holiday_Date)=4  " +
                            "order by Holiday_Date", DateTime.Now.Year+1));

                        // Next year uses the same query shape with the year plus one, so yearly
                        // MMDD holidays appear in both halves of the table.
                        int j = 0;
                        while (j < dsHoliday1.Tables[0].Rows.Count)
                        {
                            if (j > 99)
                                break;
                            DataRow dr = dsHoliday1.Tables[0].Rows[j];
                            //用數字格式表示假日日期
                            if (dr["Holiday_date"] == System.DBNull.Value)
                            {
                                j++;
                                continue;
                            }
                            string strHolidat_Date = dr["Holiday_date"].ToString().Trim();

                            if (strHolidat_Date.Length != 8)
                            {
                                j++;
                                continue;
                            }


                            // The same layout is used, shifted by 100 entries. Next year's first
                            // holiday lands at byte 300.
                            bHolidayTable[(j + 100) * HOLIDAYLEN] = byte.Parse(strHolidat_Date.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
                            bHolidayTable[(j + 100) * HOLIDAYLEN + 1] = byte.Parse(strHolidat_Date.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
                            bHolidayTable[(j + 100) * HOLIDAYLEN + 2] = Convert.ToByte(dr["Holiday_TimeSec"]);
                            j++;
                        }
                    }
                    else
                        strConfigFlag = strConfigFlag + "0";

                    // Index 0 is the "all" entry added at load time, so it clears the filter and
                    // every listed controller is sent.
                    if (tspSelectControler.SelectedIndex == 0)
                        dsDevice.Tables[0].DefaultView.RowFilter = "";
                    else
                    {
                        string strMsg = string.Empty;
                        // The name is checked before it goes into the RowFilter quotes. A rejected
                        // name ends the run through the finally block.
                        bool bChkOk = ClChkSQL.CheckParam(tspSelectControler.Text, ref strMsg);
                        if (!bChkOk)
                        {
                            MessageBox.Show(strMsg);
                            return;
                        }
                        // DeployDeviceName is matched exactly, and the DataView then yields only
                        // those rows to the device loop.
                        dsDevice.Tables[0].DefaultView.RowFilter = string.Format("DeployDeviceName='{0}'", tspSelectControler.Text);
                    }                        

                    //有傳來時，只下指定的設備
                    if (sDLDeviceID.Length>0)
                    {
                        // This filter replaces any name filter set above, so a passed device ID
                        // wins over the combo selection, including the "all" entry.
                        string strMsg = string.Empty;
                        bool bChkOk = ClChkSQL.CheckParam(sDLDeviceID, ref strMsg);
                        if (!bChkOk)
                        {
                            MessageBox.Show(strMsg);
                            return;
                        }
                        // An ID that is not in dsDevice matches no rows, so the device loop does
                        // nothing and only the finally block runs.
                        dsDevice.Tables[0].DefaultView.RowFilter = string.Format("DeployDevice_Id='{0}'", sDLDeviceID);
                    }

                    // Counts finished devices for the progress bar. It starts at zero on every
                    // run.
                    int iDeviceCount = 0;
                    foreach (DataRowView dv in dsDevice.Tables[0].DefaultView)
                    {
                        // Stop is checked only between devices and inside the wait loops below. A
                        // device already started is finished or stopped by its own downloader.
                        if (_stopDownload)
                            break;

                        Rac2000Info rac2000Info;

                        rac2000Info = new Rac2000Info();

                        // AllDownload passes the full-or-difference radio choice on to the
                        // downloader.
                        rac2000Info.AllDownload = rdbAllDownLoad.Checked;
                        // DeployDevice_No becomes the numeric device address. This conversion sits
                        // outside the connection try, so a null or non-numeric value ends the run
                        // through the finally block.
                        rac2000Info.DeviceID = Convert.ToInt32(dv.Row["DeployDevice_No"]);
                        rac2000Info.DeviceName = dv.Row["DeployDeviceName"].ToString();
                        rac2000Info.DeviceType = dv.Row["DeviceType_Id"].ToString();
                        rac2000Info.DeploydevieID = dv.Row["DeployDevice_ID"].ToString();

                        clDeviceCommunicationInfo _clDeviceCommunicationInfo = new clDeviceCommunicationInfo();
                        // Resolution and conversion failures are swallowed, leaving IPCom or
                        // PortBandrate unset by this block, and the download still goes ahead.
                        try
                        {
                            // Connection type "0" means network. The host is resolved by DNS and
                            // the last address returned is used. Any other type takes the IP
                            // column as the serial port name and uses BaudRate.
                            if (dv.Row["DeployConnType"].ToString().Trim() == "0")
                            {
                                // For a literal IP address, GetHostAddresses returns that address
                                // without a name lookup.
                                IPAddress[] IPs = Dns.GetHostAddresses(dv.Row["DeployDevice_IP"].ToString());

                                foreach (IPAddress ip in IPs)
                                    rac2000Info.IPCom = ip.ToString();

                                rac2000Info.PortBandrate = Convert.ToInt32(dv.Row["IP_Port"]);
                            }
                            else
                            {
                                rac2000Info.IPCom = dv.Row["DeployDevice_IP"].ToString();
                                rac2000Info.PortBandrate = Convert.ToInt32(dv.Row["BaudRate"]);
                            }
                        }
                        catch
                        {

                        }

                        // Every device gets the same table arrays. They are built once per run,
                        // before the device loop.
                        rac2000Info.TimeSec = bDataTimeSecTable;
                        rac2000Info.TimeSec2 = bDataTimeSec2Table;
                        rac2000Info.Week = bDataWeekTable;
                        rac2000Info.Holiday = bHolidayTable;

                        // These assignments are overwritten by the full device type whenever
                        // access rights are selected.
                        if (rac2000Info.DeviceType.ToString().IndexOf("HAC-100") > -1)
                            cGetDeviceCard.SDeviceType = "HAC-100";

                        // The checks run in order and a later match overwrites an earlier one, so
                        // the last marker found in the type wins.
                        if (rac2000Info.DeviceType.ToString().IndexOf("HAC-710") > -1)
                            cGetDeviceCard.SDeviceType = "HAC-710";
                        if (rac2000Info.DeviceType.ToString().IndexOf("HAC-A12") > -1)
                            cGetDeviceCard.SDeviceType = "HAC-A12";

                        if (rac2000Info.DeviceType.ToString().IndexOf("HAC-971") > -1)
                            cGetDeviceCard.SDeviceType = "HAC-971";

                        if (rac2000Info.DeviceType.ToString().IndexOf("HAC-300") > -1)
                            cGetDeviceCard.SDeviceType = "HAC-300";

                        // On the first device the string is already three characters long. On
                        // later devices it still ends with the previous device's access flag,
                        // which this cut removes. Example: "1011" becomes "101".
                        strConfigFlag = strConfigFlag.Substring(0, 3);
                        if (chkAccessAuth.Checked)
                        {
                            // The access flag is added once per device after strConfigFlag is cut
                            // back to its three table flags, so it stays four characters. Its first
                            // three characters stay time-zone, zone, holiday.
                            strConfigFlag = strConfigFlag + "1";
                            // Param1 defaults to 22 zeros when empty. Only its first character is
                            // read here, and it picks 0 or 1 for both arguments.
                            string dpcnfg = "0000000000000000000000";
                            // Substring(0, 1) below needs at least one character, which both the
                            // default and any non-empty Param1 provide.
                            if(dv.Row["Param1"].ToString().Length!=0)
                                dpcnfg= dv.Row["Param1"].ToString();

                            cGetDeviceCard.SDeviceType = rac2000Info.DeviceType;
                            if (dpcnfg.Substring(0, 1) == "0")
                            {
                                // The second argument passes the full-or-difference choice. The
                                // returned card data is stored in DoorCard for the downloader.
                                rac2000Info.DoorCard = cGetDeviceCard.doGetDeviceAuth(dv.Row["DeployDevice_iD"].ToString(),
                                rdbAllDownLoad.Checked, 0,
                                0);
                            }
                            else
                            {
                                rac2000Info.DoorCard = cGetDeviceCard.doGetDeviceAuth(dv.Row["DeployDevice_iD"].ToString(),
                                rdbAllDownLoad.Checked, 1,
                                1);
                            }
                           
                        }
                        else
                            strConfigFlag = strConfigFlag + "0";

                        // HDP-100 keeps the first three flags and never sends access rights.
                        if (rac2000Info.DeviceType.ToUpper() == "HDP-100")
                            rac2000Info.DownloadTag = strConfigFlag.Substring(0, 3) + "0";
                        else
                            if (rac2000Info.DeviceType.ToString().IndexOf("HAC-100") > -1 |
                                rac2000Info.DeviceType.ToString().IndexOf("HAC-710") > -1|
                                rac2000Info.DeviceType.ToString().IndexOf("HAC-A12") > -1 |
                                rac2000Info.DeviceType.ToString().IndexOf("HAC-971") > -1 |
                                rac2000Info.DeviceType.ToString().IndexOf("HAC-300") > -1)

                            rac2000Info.DownloadTag = "0" + strConfigFlag.Substring(1, 3);
                        else if (rac2000Info.DeviceType.ToUpper()== "RAC-2000G")
                            rac2000Info.DownloadTag ="000"+ strConfigFlag.Substring(strConfigFlag.Length - 1, 1);
                        else
                            rac2000Info.DownloadTag = strConfigFlag;

                        // This default is set after DownloadTag is chosen, so an empty type went
                        // through the final branch above.
                        if (string.IsNullOrEmpty(rac2000Info.DeviceType))
                            rac2000Info.DeviceType = "RAC2000P";

                        // The HAC weekly table is built only when the zone flag (position 1) is
                        // set. This is separate from the RAC week table above.
                        if ( ((rac2000Info.DeviceType.ToString().IndexOf("HAC-100") > -1)
                            | (rac2000Info.DeviceType.ToString().IndexOf("HAC-710") > -1)
                            | (rac2000Info.DeviceType.ToString().IndexOf("HAC-A12") > -1)
                            | (rac2000Info.DeviceType.ToString().IndexOf("HAC-971") > -1)
                            | (rac2000Info.DeviceType.ToString().IndexOf("HAC-300") > -1)
                            ) & rac2000Info.DownloadTag[1] == '1')
                        {
                            //下載時間組表
                            DataSet ds = AccessDB.Query(string.Format("select TimeSec_Id,TimeSecStart1,timeSecEnd1,TimeSecStart2,timeSecEnd2,TimeSecStart3,timeSecEnd3,TimeSecStart4,timeSecEnd4,TimeSecStart5,timeSecEnd5,TimeSecStart6,timeSecEnd6,TimeSecStart7,timeSecEnd7,TimeSecStart8,timeSecEnd8 from timesec where ModuleType='0' or ModuleType='' or ModuleType is null"));
                            // TSG7 is read in addition to the columns the RAC table uses, so each
                            // group has 8 day slots here.
                            DataSet dsWeek = AccessDB.Query(string.Format("select TSG1,TSG2,TSG3,TSG4,TSG5,TSG6,TSG0,TSG7 from TimeGroup where ModuleType='0' or ModuleType='' or ModuleType is null order by TimeSecGP_id"));
                            // For HAC types, DownloadTag is "0" followed by the zone, holiday and
                            // access flags, which is why index 1 is the zone flag here. Example:
                            // all four boxes checked give "1111", sent as "0111". The timesec rows
                            // in ds are looked up by ID, so their order does not matter.
                            for (int i = 0; i < dsWeek.Tables[0].Rows.Count; i++)
                            {
                                if (i > 127)
                                    break;

                                DataRow dr = dsWeek.Tables[0].Rows[i];

                                // 264 bytes: a 6-byte header, then 8 day slots of 32 bytes (8
                                // sections × 4), then a 2-byte terminator.
                                byte[] bDataTimeSec3 = FillByte(new byte[256 + 6 + 2], 0xff);
                                //Hex 轉換
                                string strTimeSecGP = Convert.ToString(i + 1).PadLeft(4, '0');

                                //加入假日表號
                                bDataTimeSec3[0] = (byte)(i + 1);
                                // The group number goes out low byte first. Example: group 300
                                // gives 0x2C, 0x01.
                                bDataTimeSec3[1] = (byte)((i + 1) >> 8);
                                // The next four bytes are written in the same digit-for-digit form
                                // as the times: 01 01 12 31.
                                bDataTimeSec3[2] = byte.Parse("01", System.Globalization.NumberStyles.HexNumber);
                                bDataTimeSec3[3] = byte.Parse("01", System.Globalization.NumberStyles.HexNumber);
                                bDataTimeSec3[4] = byte.Parse("12", System.Globalization.NumberStyles.HexNumber);
                                bDataTimeSec3[5] = byte.Parse("31", System.Globalization.NumberStyles.HexNumber);


                                // Offset of the current day slot, starting just past the 6-byte
                                // header. Each of the 8 TSG columns advances it by 32, whether the
                                // slot was filled or skipped.
                                int checkdatatablenumber = 6;
                                // Day slots follow this array order. Example: TSG0 is the seventh
                                // slot, bytes 198 to 229, and TSG7 is the eighth, bytes 230 to
                                // 261.
                                string[] str = { "TSG1", "TSG2", "TSG3", "TSG4", "TSG5", "TSG6", "TSG0", "TSG7" };
                                foreach (string strTSG in str)
                                {
                                    // An empty TSG column skips its 32 bytes, which stay 0xff.
                                    if (dr[strTSG].ToString() == string.Empty)
                                    {
                                        //查詢不到時間組中的null數據時add
                                        checkdatatablenumber += 32;
                                        continue;
                                    }

                                    // The section ID is placed directly into the filter
                                    // expression, so it has to be a number for Select to parse it.
                                    DataRow[] dt = ds.Tables[0].Select("TimeSec_Id=" + dr[strTSG]?.ToString());
                                    // When no timesec row has that ID, the whole 32-byte slot
                                    // stays 0xff.
                                    if (dt.Length < 1)
                                    {
                                        checkdatatablenumber += 32;
                                        continue;
                                    }

                                    //0 0 0 1  0 0 0 1  表號1 , 是否使區別 1 1 1 1  1 1 1 1  區時段

                                    if (!dt[0]["TimeSecStart1"].ToString().Equals(string.Empty) && !dt[0]["TimeSecEnd1"].ToString().Equals(string.Empty))
                                    {
                                        // Each section's start/end is written at slot base +
                                        // section × 4, the same digit-for-digit hex form as the
                                        // RAC tables.
                                        bDataTimeSec3[checkdatatablenumber] = byte.Parse(dt[0]["TimeSecStart1"].ToString().Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                                        // No length check is made before Substring here, so a
                                        // value shorter than 4 characters throws and ends the run
                                        // through the finally block. A longer value is cut to its
                                        // first 4.
                                        bDataTimeSec3[checkdatatablenumber + 1] = byte.Parse(dt[0]["TimeSecStart1"].ToString().Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                                        bDataTimeSec3[checkdatatablenumber + 2] = byte.Parse(dt[0]["timeSecEnd1"].ToString().Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                                        bDataTimeSec3[checkdatatablenumber + 3] = byte.Parse(dt[0]["timeSecEnd1"].ToString().Substring(2, 2), System.Globalization.NumberStyles.HexNumber);

                                    }
                                        


                                    if (!dt[0]["TimeSecStart2"].ToString().Equals(string.Empty) && !dt[0]["TimeSecEnd2"].ToString().Equals(string.Empty))
                                    {
                                        // Section 2 sits 4 bytes into the slot. Example: in the
                                        // second day slot, which starts at byte 38, it fills bytes
                                        // 42 to 45.
                                        bDataTimeSec3[checkdatatablenumber + 4] = byte.Parse(dt[0]["TimeSecStart2"].ToString().Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                                        bDataTimeSec3[checkdatatablenumber + 5] = byte.Parse(dt[0]["TimeSecStart2"].ToString().Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                                        bDataTimeSec3[checkdatatablenumber + 6] = byte.Parse(dt[0]["timeSecEnd2"].ToString().Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                                        bDataTimeSec3[checkdatatablenumber + 7] = byte.Parse(dt[0]["timeSecEnd2"].ToString().Substring(2, 2), System.Globalization.NumberStyles.HexNumber);

                                    }

                                    if (!dt[0]["TimeSecStart3"].ToString().Equals(string.Empty) && !dt[0]["TimeSecEnd3"].ToString().Equals(string.Empty))
                                    {
                                        // Section 3 fills slot bytes +8 to +11. The pattern
                                        // continues in steps of 4 up to section 8.
                                        bDataTimeSec3[checkdatatablenumber + 8] = byte.Parse(dt[0]["TimeSecStart3"].ToString().Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                                        bDataTimeSec3[checkdatatablenumber + 9] = byte.Parse(dt[0]["TimeSecStart3"].ToString().Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                                        bDataTimeSec3[checkdatatablenumber + 10] = byte.Parse(dt[0]["timeSecEnd3"].ToString().Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                                        bDataTimeSec3[checkdatatablenumber + 11] = byte.Parse(dt[0]["timeSecEnd3"].ToString().Substring(2, 2), System.Globalization.NumberStyles.HexNumber);

                                    }
                                    if (!dt[0]["TimeSecStart4"].ToString().Equals(string.Empty) && !dt[0]["TimeSecEnd4"].ToString().Equals(string.Empty))
                                    {
                                        bDataTimeSec3[checkdatatablenumber + 12] = byte.Parse(dt[0]["TimeSecStart4"].ToString().Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                                        bDataTimeSec3[checkdatatablenumber + 13] = byte.Parse(dt[0]["TimeSecStart4"].ToString().Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                                        bDataTimeSec3[checkdatatablenumber + 14] = byte.Parse(dt[0]["timeSecEnd4"].ToString().Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                                        bDataTimeSec3[checkdatatablenumber + 15] = byte.Parse(dt[0]["timeSecEnd4"].ToString().Substring(2, 2), System.Globalization.NumberStyles.HexNumber);

                                    }

                                    if (!dt[0]["TimeSecStart5"].ToString().Equals(string.Empty) && !dt[0]["TimeSecEnd5"].ToString().Equals(string.Empty))
                                    {

                                        bDataTimeSec3[checkdatatablenumber + 16] = byte.Parse(dt[0]["TimeSecStart5"].ToString().Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                                        bDataTimeSec3[checkdatatablenumber + 17] = byte.Parse(dt[0]["TimeSecStart5"].ToString().Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                                        bDataTimeSec3[checkdatatablenumber + 18] = byte.Parse(dt[0]["timeSecEnd5"].ToString().Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                                        bDataTimeSec3[checkdatatablenumber + 19] = byte.Parse(dt[0]["timeSecEnd5"].ToString().Substring(2, 2), System.Globalization.NumberStyles.HexNumber);

                                    }

                                    if (!dt[0]["TimeSecStart6"].ToString().Equals(string.Empty) && !dt[0]["TimeSecEnd6"].ToString().Equals(string.Empty))
                                    {
                                        bDataTimeSec3[checkdatatablenumber + 20] = byte.Parse(dt[0]["TimeSecStart6"].ToString().Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                                        bDataTimeSec3[checkdatatablenumber + 21] = byte.Parse(dt[0]["TimeSecStart6"].ToString().Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                                        bDataTimeSec3[checkdatatablenumber + 22] = byte.Parse(dt[0]["timeSecEnd6"].ToString().Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                                        bDataTimeSec3[checkdatatablenumber + 23] = byte.Parse(dt[0]["timeSecEnd6"].ToString().Substring(2, 2), System.Globalization.NumberStyles.HexNumber);

                                    }

                                    if (!dt[0]["TimeSecStart7"].ToString().Equals(string.Empty) && !dt[0]["TimeSecEnd7"].ToString().Equals(string.Empty))
                                    {
                                        bDataTimeSec3[checkdatatablenumber + 24] = byte.Parse(dt[0]["TimeSecStart7"].ToString().Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                                        bDataTimeSec3[checkdatatablenumber + 25] = byte.Parse(dt[0]["TimeSecStart7"].ToString().Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                                        bDataTimeSec3[checkdatatablenumber + 26] = byte.Parse(dt[0]["timeSecEnd7"].ToString().Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                                        bDataTimeSec3[checkdatatablenumber + 27] = byte.Parse(dt[0]["timeSecEnd7"].ToString().Substring(2, 2), System.Globalization.NumberStyles.HexNumber);

                                    }

                                    if (!dt[0]["TimeSecStart8"].ToString().Equals(string.Empty) && !dt[0]["TimeSecEnd8"].ToString().Equals(string.Empty))
                                    {
                                        // Section 8 fills the last 4 bytes of the slot, +28 to
                                        // +31. In the first day slot these are bytes 34 to 37.
                                        bDataTimeSec3[checkdatatablenumber + 28] = byte.Parse(dt[0]["TimeSecStart8"].ToString().Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                                        bDataTimeSec3[checkdatatablenumber + 29] = byte.Parse(dt[0]["TimeSecStart8"].ToString().Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                                        bDataTimeSec3[checkdatatablenumber + 30] = byte.Parse(dt[0]["timeSecEnd8"].ToString().Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                                        bDataTimeSec3[checkdatatablenumber + 31] = byte.Parse(dt[0]["timeSecEnd8"].ToString().Substring(2, 2), System.Globalization.NumberStyles.HexNumber);

                                    }

                                    // Moves to the next day slot. After all 8 slots the offset is
                                    // 6 + 256 = 262.
                                    checkdatatablenumber += 32;
                                }

                                

                                //終止符號
                                bDataTimeSec3[checkdatatablenumber] = (byte)1;
                                // Once all 8 slots have been passed, the terminator lands at bytes
                                // 262 and 263, the last two bytes of the buffer.
                                bDataTimeSec3[checkdatatablenumber + 1] = (byte)1;
                                
                                
                                // One buffer is added per time group, up to 128, in TimeSecGP_id
                                // order.
                                if (rac2000Info.HACWeek == null)
                                    rac2000Info.HACWeek = new List<byte[]>();
                                // Buffers are added in row order, so list index k holds group k+1,
                                // which matches the group number written in its header.
                                rac2000Info.HACWeek.Add(bDataTimeSec3);

                            }
                        }

                        // The HAC holiday table is sent only when the holiday flag (position 2) is
                        // set.
                        if (((rac2000Info.DeviceType.ToString().IndexOf("HAC-100") > -1)
                            | (rac2000Info.DeviceType.ToString().IndexOf("HAC-710") > -1)
                            | (rac2000Info.DeviceType.ToString().IndexOf("HAC-A12") > -1)
                            | (rac2000Info.DeviceType.ToString().IndexOf("HAC-971") > -1)
                            | (rac2000Info.DeviceType.ToString().IndexOf("HAC-300") > -1)
                            ) & rac2000Info.DownloadTag[2] == '1')
                        {
                            // Yearly MMDD holidays get 9999 in front instead of the year, so they
                            // are stored as 0x99, 0x99.
                            DataSet dsHoliday = AccessDB.Query(string.Format("select distinct Holiday_Date " +
                            "from Holiday " +
                            "where Holiday_Date>='{0}0101' and Holiday_Date<='{0}1231' and  (ModuleType='0' or ModuleType='' or ModuleType is null) and len(Holiday_Date)=8 " +
                            "union " +
                            "select '9999'+Holiday_Date " +
                            "from Holiday " +
                            "where Holiday_Date>='0101' and Holiday_Date<='1231' and  (ModuleType='0' or ModuleType='' or ModuleType is null) and len(Holiday_Date)=4  " +
                            "order by Holiday_Date", DateTime.Now.Year));

                            // 402 bytes: a 2-byte header (1, 0), then room for 100 dates of 4
                            // bytes each.
                            byte[] bDataTimeSec3 = FillByte(new byte[100*4+2], 0xff);
                            // The header bytes 1 and 0 are fixed. Dates start at byte 2, four
                            // bytes each.
                            bDataTimeSec3[0] = 1;
                            bDataTimeSec3[1] = 0;
                            int tmpLEN = 4;

                            // j counts filled slots across both queries and caps the total at 100.
                            // Unlike the RAC holiday table, rows are packed with no gaps.
                            int j = 0;
                            for (int i = 0; i < dsHoliday.Tables[0].Rows.Count && j < 100; i++)
                            {
                                DataRow dr = dsHoliday.Tables[0].Rows[i];
                                //開始基 將假日表日期轉成16進位表示
                                bDataTimeSec3[(j * tmpLEN) + 2] = byte.Parse(dr["Holiday_Date"].ToString().Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                                // Each date is split into four digit pairs and stored as written.
                                // Example: "20240315" becomes 0x20, 0x24, 0x03, 0x15.
                                bDataTimeSec3[(j * tmpLEN) + 3] = byte.Parse(dr["Holiday_Date"].ToString().Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                                bDataTimeSec3[(j * tmpLEN) + 4] = byte.Parse(dr["Holiday_Date"].ToString().Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
                                bDataTimeSec3[(j * tmpLEN) + 5] = byte.Parse(dr["Holiday_Date"].ToString().Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
                                j++;
                            }

                            // j keeps counting from the first query, so next year's dates follow
                            // straight after. Only dated rows are read here, so yearly holidays
                            // appear only once.
                            dsHoliday = AccessDB.Query(string.Format("select distinct Holiday_Date " +
                            "from Holiday " +
                            "where Holiday_Date>='{0}0101' and Holiday_Date<='{0}1231' and  (ModuleType='0' or ModuleType='' or ModuleType is null) and len(Holiday_Date)=8 " +
                            " order by Holiday_Date", DateTime.Now.Year+1));

                            // This loop keeps the j < 100 cap, so next year gets only the slots
                            // the current year left free. Example: 95 current-year dates leave
                            // room for 5 more.
                            for (int i = 0; i < dsHoliday.Tables[0].Rows.Count && j < 100; i++)
                            {
                                DataRow dr = dsHoliday.Tables[0].Rows[i];
                                //開始基 將假日表日期轉成16進位表示
                                bDataTimeSec3[(j * tmpLEN) + 2] = byte.Parse(dr["Holiday_Date"].ToString().Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                                bDataTimeSec3[(j * tmpLEN) + 3] = byte.Parse(dr["Holiday_Date"].ToString().Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                                bDataTimeSec3[(j * tmpLEN) + 4] = byte.Parse(dr["Holiday_Date"].ToString().Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
                                bDataTimeSec3[(j * tmpLEN) + 5] = byte.Parse(dr["Holiday_Date"].ToString().Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
                                j++;
                            }
                             
                            // One holiday buffer is added per device. The list is created on first
                            // use.
                            if (rac2000Info.HACHoliday == null)
                                rac2000Info.HACHoliday = new List<byte[]>();

                            rac2000Info.HACHoliday.Add(bDataTimeSec3);
                        }




                        // Make-up days are sent only to HAC-100, HAC-971 and HAC-300, and only
                        // when the holiday flag is set.
                        if ((((rac2000Info.DeviceType.ToString().IndexOf("HAC-100") > -1))
                             | ((rac2000Info.DeviceType.ToString().IndexOf("HAC-971") > -1))
                              | ((rac2000Info.DeviceType.ToString().IndexOf("HAC-300") > -1)))
                            & rac2000Info.DownloadTag[2] == '1')
                        {
                            // Make-up rows are stored under ModuleType '0_Makeup', apart from
                            // normal holidays. Yearly rows get the 9999 prefix, as in the HAC
                            // holiday table.
                            DataSet dsHoliday = AccessDB.Query(string.Format("select distinct Holiday_Date,Makeup_date " +
                            "from Holiday " +
                            "where Holiday_Date>='{0}0101' and Holiday_Date<='{0}1231' and  (ModuleType='0_Makeup' ) and len(Holiday_Date)=8 " +
                            "union " +
                            "select '9999'+Holiday_Date,Makeup_date " +
                            "from Holiday " +
                            "where Holiday_Date>='0101' and Holiday_Date<='1231' and  (ModuleType='0_Makeup' ) and len(Holiday_Date)=4  " +
                            "order by Holiday_Date", DateTime.Now.Year));

                            // 104 bytes: a 4-byte header (1, 0, 20, 0), then 20 entries of 5 bytes
                            // each.
                            byte[] bDataTimeSec3 = FillByte(new byte[20 * 5 + 4], 0xff);
                            bDataTimeSec3[0] = 1;
                            bDataTimeSec3[1] = 0;
                            bDataTimeSec3[2] = 20;
                            bDataTimeSec3[3] = 0;
                            int tmpLEN = 5; //多一笔新的Makeup數据

                            int j = 0;
                            // This loop has no row cap, but the buffer has room for 20 entries, so
                            // a 21st row writes past its end. The resulting
                            // IndexOutOfRangeException ends the run through the finally block.
                            for (int i = 0; i < dsHoliday.Tables[0].Rows.Count; i++)
                            {
                                DataRow dr = dsHoliday.Tables[0].Rows[i];
                                //開始基 將假日表日期轉成16進位表示
                                bDataTimeSec3[(j * tmpLEN) + 4] = byte.Parse(dr["Holiday_Date"].ToString().Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                                // Entry k starts at byte 4 + 5k. Example: entry 2 uses bytes 14 to
                                // 18, the last of which is the make-up byte.
                                bDataTimeSec3[(j * tmpLEN) + 5] = byte.Parse(dr["Holiday_Date"].ToString().Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                                bDataTimeSec3[(j * tmpLEN) + 6] = byte.Parse(dr["Holiday_Date"].ToString().Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
                                bDataTimeSec3[(j * tmpLEN) + 7] = byte.Parse(dr["Holiday_Date"].ToString().Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
                                // Makeup_date is parsed whole as hex into one byte, so it must be
                                // at most two hex digits.
                                bDataTimeSec3[(j * tmpLEN) + 8] = byte.Parse(dr["Makeup_date"].ToString(), System.Globalization.NumberStyles.HexNumber);
                                j++;
                            }

                            if (rac2000Info.HACMakeupDay == null)
                                rac2000Info.HACMakeupDay = new List<byte[]>();
                            rac2000Info.HACMakeupDay.Add(bDataTimeSec3);
                        }




                        // "HAC-10" matches every type containing it, such as HAC-100 variants. All
                        // other types use Rac2000Download.
                        if (rac2000Info.DeviceType.IndexOf("HAC-10") >= 0)
                        {
                            // The downloader receives the finished Rac2000Info. This loop only
                            // polls its Progress and relays a stop, while per-card results come
                            // back through the three handlers.
                            HAC101AuthDownload cRac2000Download = new HAC101AuthDownload(rac2000Info);
                            cRac2000Download.onAppLog += AppLog;
                            // ucUpdateOK and ucUpdateFail write each card's outcome to AuthDevice
                            // as the downloader reports it.
                            cRac2000Download.updateOK += new HAC101AuthDownload.updatestatusOK(ucUpdateOK);
                            cRac2000Download.updateFail += new HAC101AuthDownload.updatestatusFail(ucUpdateFail);
                            // The loop runs until the downloader reports 100. DoEvents keeps the
                            // stop button and the log responsive in the meantime.
                            while (cRac2000Download.Progress != 100)
                            {
                                Application.DoEvents();

                                if (_stopDownload)
                                {
                                    // On stop, this branch leaves the loop at once, without
                                    // waiting for Progress to reach 100.
                                    cRac2000Download.stop();
                                    break;
                                }
                                // Overall progress is the finished devices' share plus this
                                // device's share. Example: 3 devices, the second one at 50% gives
                                // 100×1/3 + 50/3 = 33 + 16 = 49 with integer division.
                                progressBarDownload.Value = (100 * iDeviceCount / dsDevice.Tables[0].DefaultView.Count) + cRac2000Download.Progress / dsDevice.Tables[0].DefaultView.Count;
                                // Sleeping 50 ms between polls keeps the loop from spinning, and
                                // pending UI messages are handled once per poll through DoEvents.
                                Thread.Sleep(50);
                            }

                            // Pending statements left in alsql are run here, after a HAC device
                            // finishes.
                            if (alsql.Count > 0)
                            {
                                // The whole list goes to ExecuteNoQuery in one call with true as
                                // the second argument. It is cleared afterwards, so these
                                // statements run only once from here.
                                op.ExecuteNoQuery(alsql, true);
                                alsql.Clear();
                            }

                        }
                        else
                        {
                            // RAC-2000G devices reach this branch with DownloadTag "000" plus the
                            // access flag. Example: "1011" becomes "0001".
                            Rac2000Download cRac2000Download = new Rac2000Download(rac2000Info);
                            // The value comes from a hidden spinner that defaults to 6000, with a
                            // range of 6000 to 65535.
                            cRac2000Download.TIMEOUTforFP = Convert.ToInt32(numTimeoutfotp.Value);
                            cRac2000Download.onAppLog += AppLog;
                            cRac2000Download.updateOK += new Rac2000Download.updatestatusOK(ucUpdateOK);
                            cRac2000Download.updateFail += new Rac2000Download.updatestatusFail(ucUpdateFail);
                            // Because this loop ends only at 100, the result handling below runs
                            // for this device even after a stop.
                            while (cRac2000Download.Progress != 100)
                            {
                                Application.DoEvents();

                                if (_stopDownload)
                                {
                                    // stop() is called on every pass while stopping. The loop
                                    // still waits for Progress to reach 100.
                                    cRac2000Download.stop();
                                }

                                // Example: with 4 devices and the third one at 80%, the bar shows
                                // 100×2/4 + 80/4 = 50 + 20 = 70.
                                progressBarDownload.Value = (100 * iDeviceCount / dsDevice.Tables[0].DefaultView.Count) + cRac2000Download.Progress / dsDevice.Tables[0].DefaultView.Count;
                                
                                Thread.Sleep(50);

                            }


                            // On success, this device's uploadData rows marked '1' are set to '0'
                            // before the failure summary is built.
                            if (cRac2000Download.CardDownloadOK)
                            {
                                //更新已下載的SmartAuth
                                ConnectionData.AccessDB.ExecuteSql(string.Format("update uploadData set IsDownLoad='0' where IsDownLoad='1' and DeployDevice_id='{0}'", SqlText(dv.Row["DeployDevice_iD"])));


                                //顯示下載成功訊息
                                //如果有下載失敗的，那麼就顯示數量，並將下載失敗的數據返回上次的狀態
                                try
                                {
                                    // Counts this device's rows that did not end as OK, grouped by
                                    // flag. Only X and A are added to the message.
                                    DataSet ds = op.ExecuteQuery("SELECT DLFlag, Count(*) as dlcount FROM AuthDevice WHERE DeployDevice_Id='" + SqlText(dv.Row["DeployDevice_iD"]) + "' and DLFlag<>'OK' GROUP BY DLFlag");
                                    // msg collects parts of the form ", text :X:count". A device
                                    // whose failed rows carry only other flags gets an empty msg,
                                    // but the restore still runs and the box is still shown.
                                    string msg = "";
                                    if (ds.Tables[0].Rows.Count > 0)
                                    {
                                        foreach (DataRow dr in ds.Tables[0].Rows)
                                        {
                                            // X rows are the ones ucUpdateFail marked for this
                                            // device.
                                            if (dr["DLFlag"].ToString() == "X")
                                            {
                                                msg = msg + ", " + CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_016") + " :X:" + dr["dlcount"].ToString();
                                            }
                                            if (dr["DLFlag"].ToString() == "A")
                                            {
                                                msg = msg + ", " + CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_017") + " :X:" + dr["dlcount"].ToString();
                                            }
                                        }

                                        //下載失敗需恢復成異動資料
                                        DataSet dsF = op.ExecuteQuery("SELECT * FROM AuthDevice WHERE DeployDevice_Id='" + SqlText(dv.Row["DeployDevice_iD"]) + "' and DLFlag<>'OK'");
                                        // Every row of this device not marked OK is rolled back to
                                        // its stored old* values, whatever its flag.
                                        if (dsF.Tables[0].Rows.Count > 0)
                                        {
                                            // alsql is cleared first, so it holds only this
                                            // device's restore statements.
                                            alsql.Clear();
                                            string sql = "";
                                            foreach (DataRow dr in dsF.Tables[0].Rows)
                                            {
                                                // Each pair copies a saved old* column back into its
                                                // live column. The same column list is built for
                                                // every row.
                                                string flds = "ChkHoliday=oldChkHoliday,";
                                                flds += "ChkTime=oldChkTime,";
                                                flds += "Emp_CName=oldEmp_CName,";
                                                flds += "TimeSecEx=oldTimeSecEx,";
                                                flds += "Door_IsHoliday=oldDoor_IsHoliday,";
                                                flds += "Door_IsTimeZone=oldDoor_IsTimeZone,";
                                                flds += "UseFingerPinter=oldUseFingerPinter,";
                                                flds += "Emp_Password=oldEmp_Password,";
                                                flds += "Card_Type=oldCard_Type,";
                                                flds += "Card_Status=oldCard_Status,";
                                                flds += "FP11=oldFP11,";
                                                flds += "FP21=oldFP21,";
                                                flds += "FA1=oldFA1,";
                                                flds += "FA2=oldFA2,";
                                                flds += "FA3=oldFA3,";
                                                flds += "FA4=oldFA4,";
                                                flds += "FP31=oldFP31,";
                                                flds += "DoorSerial=oldDoorSerial";
                                                // rowAutoID is inserted unquoted, so it must be
                                                // numeric. The device ID limits the update to this
                                                // device.
                                                sql = string.Format("UPDATE AuthDevice SET {0} WHERE {1}", flds, "rowAutoID=" + dr["rowAutoID"].ToString() + " and DeployDevice_Id='" + SqlText(dv.Row["DeployDevice_iD"]) + "'");
                                                alsql.Add(sql);
                                            }
                                            if (alsql.Count > 0)
                                            {
                                                // alsql is not cleared after this batch. The
                                                // statements stay there until a later restore clears
                                                // the list, or until the HAC branch executes and
                                                // clears whatever it holds.
                                                op.ExecuteNoQuery(alsql, true);
                                            }
                                        }

                                        dicLang.TryGetValue("STR_Rac2000ELDownload_016", out strLog);

                                        string title = "";
                                        // strLog ends up holding STR_WCLPatrol_002, so the box
                                        // shows that text, a colon, then msg, which begins with ",
                                        // ".
                                        dicLang.TryGetValue("STR_WCLPatrol_002", out strLog);
                                        // The summary box is shown only for manual runs. A run for
                                        // one passed-in device ID shows nothing and does not
                                        // block.
                                        if (sDLDeviceID.Length==0)
                                            MessageBox.Show(strLog + ":" + msg, title);
                                    }
                                }
                                catch (Exception ex)
                                {
                                }
                            }
                            else
                            {
                                try
                                {

                                    string filename = AppDomain.CurrentDomain.BaseDirectory.ToString() + "\\DLAuth" + dv.Row["DeployDevice_iD"].ToString() + ".xml";
                                }
                                catch
                                {

                                }
                            }


                            // Only the non-HAC branch counts finished devices, and the progress
                            // formula uses this count.
                            iDeviceCount++;


                        }


                    }



                }
                finally
                {
                    // The finally block also runs for the early returns after a failed name or ID
                    // check. Because of that, the controls and DownloadNow are always reset.
                    tspSelectControler.Enabled = true;
                //若外部有注册finishjobok事件，则调用
                    if (finishjobok != null)
                        finishjobok();
                    tsbStopDownload.Enabled = false;
                    DownloadNow = false;
                    splitContainer2.Panel1.Enabled = true;
                    tsbDownLoad.Enabled = true;
                    tsbExit.Enabled = true;
                    // Resetting the bar here means a finished run shows an empty bar rather than
                    // 100.
                    progressBarDownload.Value = 0;

                // iOpen is set to 2 for the length of the run and back to 0 here.
                ConnectionData.AccessDB.iOpen = 0;

                // The log folder is created under the application base directory when it is
                // missing.
                if (!Directory.Exists(AppDomain.CurrentDomain.BaseDirectory.ToString() + "\\Logs\\Downlogs\\"))
                    Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory.ToString() + "\\Logs\\Downlogs\\");
                // The file name has minute precision and the file is opened with Append, so runs
                // in the same minute share one file.
                string dlLogfile = AppDomain.CurrentDomain.BaseDirectory.ToString() + "\\Logs\\Downlogs\\"+ "\\DLLog19-" + (System.DateTime.Now.ToString("yyyy-MM-dd HH mm") + ".txt");
                    try
                    {
                        // FileShare.Read lets others read the file while it is being written. The
                        // outer catch swallows any open or write error, so a failed log never
                        // reaches the caller.
                        FileStream fLog = new FileStream(dlLogfile, FileMode.Append, FileAccess.Write, FileShare.Read);
                        StreamWriter sw = new StreamWriter(fLog);
                        try
                        {
                            // lbInfo keeps the newest entry at the top, so the file is written
                            // newest first.
                            foreach (object slog in lbInfo.Items)
                            {
                                sw.WriteLine(slog.ToString());
                            }
                        }
                        finally
                        {
                            // Closing the writer flushes its buffer before the underlying stream
                            // is closed.
                            sw.Close();
                            fLog.Close();
                        }
                    }
                    catch (Exception e)
                    {
                        string ss = e.Message;
                    }
                }
        }



        /// <summary>
        /// 将内容加入日志中
        /// </summary>
        /// <param name="loginfo">日志内容</param>
        private delegate void AppLogCallback(string loginfo);
        /// <summary>
        /// Downloaders may raise this from another thread. Invoke moves the call onto the UI thread
        /// before the list is touched.
        /// </summary>
        private void AppLog(string loginfo)
        {
            // Invoke waits until the UI thread runs the call. While doDownLoad is polling, such
            // calls are handled inside Application.DoEvents.
            if (this.lbInfo.InvokeRequired)
            {
                AppLogCallback d = new AppLogCallback(AppLog);
                this.lbInfo.Invoke(d, new object[] { loginfo });
            }
            else
            {
                // Above 1000 items one old entry is removed before the insert, so the list holds
                // at most 1001 entries.
                if (this.lbInfo.Items.Count > 1000)  //這個數量超過LanmeLorV4. _5002的LogMaxCount,故改寫成1000
                    this.lbInfo.Items.RemoveAt(1000);
                this.lbInfo.Items.Insert(0, loginfo);

                // Eleven keyword texts are fetched on every log call from the language resource,
                // with the matching MessageResource value passed in.
                string str1 = HDLanguageResource.GetString("STR_Rac2000Download_004", MessageResource.ResourceManager.GetString("STR_Rac2000Download_004"));
                string str2 = HDLanguageResource.GetString("STR_Rac2000Download_006", MessageResource.ResourceManager.GetString("STR_Rac2000Download_006"));
                string str3 = HDLanguageResource.GetString("STR_Rac2000Download_008", MessageResource.ResourceManager.GetString("STR_Rac2000Download_008"));
                string str4 = HDLanguageResource.GetString("STR_Rac2000Download_010", MessageResource.ResourceManager.GetString("STR_Rac2000Download_010"));
                string str5 = HDLanguageResource.GetString("STR_Rac2000Download_012", MessageResource.ResourceManager.GetString("STR_Rac2000Download_012"));
                string str6 = HDLanguageResource.GetString("STR_Rac2000Download_013", MessageResource.ResourceManager.GetString("STR_Rac2000Download_013"));
                string str7 = HDLanguageResource.GetString("STR_Rac2000Download_016", MessageResource.ResourceManager.GetString("STR_Rac2000Download_016"));
                string str8 = HDLanguageResource.GetString("STR_Rac2000Download_019", MessageResource.ResourceManager.GetString("STR_Rac2000Download_019"));
                string str9 = HDLanguageResource.GetString("STR_Rac2000Download_021", MessageResource.ResourceManager.GetString("STR_Rac2000Download_021"));
                string str10 = HDLanguageResource.GetString("STR_Rac2000Download_024", MessageResource.ResourceManager.GetString("STR_Rac2000Download_024"));
                string str11 = HDLanguageResource.GetString("STR_Rac2000Download_025", MessageResource.ResourceManager.GetString("STR_Rac2000Download_025"));

                // IndexOf > 0 means a keyword at the very start of the text is not copied to the
                // error list.
                if ((loginfo.IndexOf(str1) > 0) || (loginfo.IndexOf(str2) > 0) || (loginfo.IndexOf(str3) > 0)
                    || (loginfo.IndexOf(str4) > 0) || (loginfo.IndexOf(str5) > 0) || (loginfo.IndexOf(str6) > 0)
                    || (loginfo.IndexOf(str7) > 0) || (loginfo.IndexOf(str8) > 0) || (loginfo.IndexOf(str9) > 0)
                    || (loginfo.IndexOf(str10) > 0) || (loginfo.IndexOf(str11) > 0))
                    this.lbErr.Items.Insert(0, loginfo);
            }
        }

        /// <summary>
        /// Called for each card the device accepted. A DELOK status removes the AuthDevice row
        /// instead of marking it OK.
        /// </summary>
        private void ucUpdateOK(SDKLibrary.NormalCard nCard)
        {
            string strSql = "";
            // Time and date use the fixed formats HH:mm:ss and yyyy-MM-dd, and every card value is
            // quote-escaped with SqlText. The row is matched on employee, card and device
            // together.
            strSql = "UPDATE AuthDevice SET LastSuccessTime='" + DateTime.Now.ToString("HH:mm:ss") + "',LastSuccessDate='" + DateTime.Now.ToString("yyyy-MM-dd") + "',DLFlag='OK', DLStatus='" + SqlText(nCard.DLStatus) + "' WHERE emp_id='" + SqlText(nCard.EmpID) + "' and Card_Id='" + SqlText(nCard.CardID) + "' and DeployDevice_id='" + SqlText(nCard.DeviceID) + "'";
            if (nCard.DLStatus == "DELOK")
            {
                strSql = "DELETE FROM AuthDevice WHERE emp_id='" + SqlText(nCard.EmpID) + "' and Card_Id='" + SqlText(nCard.CardID) + "' and DeployDevice_id='" + SqlText(nCard.DeviceID) + "'";
            }
            // Runs once per card, as each result arrives, not in a batch.
            op.ExecuteNoQuery(strSql);
        }

        /// <summary>
        /// A failed card is marked X with the current time. This is what the summary above counts
        /// as X.
        /// </summary>
        private void ucUpdateFail(SDKLibrary.NormalCard nCard)
        {
            // Uses the same key columns as ucUpdateOK, so on each run a card's row ends with
            // either OK or X, whichever result came last.
            string strSql = "UPDATE AuthDevice SET LastSuccessTime='" + DateTime.Now.ToString("HH:mm:ss") + "',LastSuccessDate='" + DateTime.Now.ToString("yyyy-MM-dd") + "',DLFlag='X', DLStatus='" + SqlText(nCard.DLStatus) + "' WHERE emp_id='" + SqlText(nCard.EmpID) + "' and Card_Id='" + SqlText(nCard.CardID) + "' and DeployDevice_id='" + SqlText(nCard.DeviceID) + "'";
            op.ExecuteNoQuery(strSql);
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal. A null value
        /// becomes an empty string.
        /// </summary>
        private string SqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// Returns the same array it was given, filled with target, so the call can be used inline.
        /// </summary>
        private byte[] FillByte(byte[] dest, byte target)
        {
            for (int i = 0; i < dest.Length; i++)
                dest[i] = target;

            return dest;
        }
        /// <summary>
        /// Stopping only sets the flag after OK is confirmed. The loops in doDownLoad act on it at
        /// their next check.
        /// </summary>
        private void tsbStopDownload_Click(object sender, EventArgs e)
        {
            // doDownLoad pumps events with DoEvents, so this handler and its dialog run inside the
            // polling loop during a download.
            if (System.Windows.Forms.MessageBox.Show(GetString("STR_ucRAC2000DownLoad_004"), GetString("STR_ucRAC2000DownLoad_005"), System.Windows.Forms.MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK)
            {
                _stopDownload = true;
            }
        }

        private void toolStripButtonClear_Click(object sender, EventArgs e)
        {
            // Clearing lbInfo before a run ends also empties what the finally block writes to the
            // log file.
            lbInfo.Items.Clear();
            lbErr.Items.Clear();
        }
 
        /// <summary>
        /// For every employee without a Card_Emp link whose card number equals Emp_No, the card is
        /// created or revived and the link is added or revived. All statements run together at the
        /// end.
        /// </summary>
        private void Process101110015()
        {

            // Finds undeleted employees that have no Card_Emp row whose card equals their own
            // Emp_No. The column comparison happens inside the subquery.
            string chksql = "Select Distinct Emp.Emp_No,Emp.Emp_ID " +
                    " from emp " +
                    " where EMP_ID not in (Select EMP_ID " +
                                            " from Card_EMP " +
                                            "Where Card_ID=EMP_No) " +
                    " and IsDelete ='1'  ";
            string Emp_No = string.Empty;
            string Emp_ID = string.Empty;
            ArrayList tmpAL = new ArrayList();
            tmpAL.Clear();
            // Defaults for a newly inserted card: type '1', status '1', IsDelete '1', and
            // Card_UseNo 0, which is written unquoted.
            string Card_Type = "1";
            string Card_Status = "1";
            string IsDelete = "1";
            string Card_UseNo = "0";
            DataSet dt = op.ExecuteQuery(chksql);
            foreach (DataRow dr in dt.Tables[0].Rows)
            {
                Emp_No = dr["EMP_No"].ToString();
                Emp_ID = dr["EMP_Id"].ToString();
                // Checks whether a card with this number already exists, whether or not it is
                // marked deleted.
                DataSet ds0 = op.ExecuteQuery("Select * from Card where Card_ID='" + SqlText(Emp_No) + "' ");
                // An existing card is only set back to IsDelete='1'. Its type and status are left
                // as they are.
                if (ds0.Tables[0].Rows.Count > 0)
                    chksql = "Update card Set isDelete='1' where Card_id='" + SqlText(Emp_No) + "' ";
                else
                    chksql = "insert into card(Card_id,Card_Type,Card_Status,IsDelete,Card_UseNo)values('" + SqlText(Emp_No) + "','" + Card_Type + "','" + Card_Status + "','" + IsDelete + "'," + Card_UseNo + ")";

                tmpAL.Add(chksql);

                DataSet ds1 = op.ExecuteQuery("Select * from Card_Emp where Card_ID='" + SqlText(Emp_No) + "' ");
                // An existing link for that card is revived and pointed at this employee, moving
                // it away from any employee it was linked to before.
                if (ds1.Tables[0].Rows.Count > 0)
                    chksql = "Update Card_Emp Set IsDelete='1' ,Emp_ID='" + SqlText(Emp_ID) + "' Where Card_ID='" + SqlText(Emp_No) + "' ";
                else
                    chksql = "insert into Card_Emp(Card_Id,Emp_Id,IsDelete)values('" + SqlText(Emp_No) + "','" + SqlText(Emp_ID) + "','1')";
                tmpAL.Add(chksql);
            }

            if (tmpAL.Count > 0)
            {
                // Statements are queued in pairs per employee, card first and then link, and sent
                // in one ExecuteNoQuery call. Nothing runs when no employee matched.
                op.ExecuteNoQuery(tmpAL, true);
            }
         
        }

        private void progressBarDownload_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The timer is a one-shot: it switches itself off before starting the download, so an
        /// automatic run starts once about a second after doDirectDL.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            doDownLoad();
        }

        /// <summary>
        /// Disposes the designer container, which owns timer1, and then lets the base control
        /// dispose its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Container created in InitializeComponent; timer1 is added to it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlDownLoadData;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripLabel stspControlerType;
        /// <summary>
        /// The DropDownList style means Text is always one of the listed names, which doDownLoad
        /// uses in its RowFilter.
        /// </summary>
        private System.Windows.Forms.ToolStripComboBox tspSelectControler;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tsbDownLoad;
        private System.Windows.Forms.ToolStripButton tsbExit;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton tsbStopDownload;
        private System.Windows.Forms.ToolStripButton toolStripButtonClear;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkAccessAuth;
        private System.Windows.Forms.CheckBox ckbHoliday;
        private System.Windows.Forms.CheckBox ckbZone;
        private System.Windows.Forms.CheckBox ckbTimeZone;
        private System.Windows.Forms.CheckBox ckbAll;
        private System.Windows.Forms.GroupBox gpbDownLoadType;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.RadioButton rdbAllDownLoad;
        private System.Windows.Forms.RadioButton rdbDiffDownLoad;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.NumericUpDown numTimeoutfotp;
        private System.Windows.Forms.ProgressBar progressBarDownload;
        private System.Windows.Forms.GroupBox groupBox2;
        /// <summary>
        /// lbInfo holds every log line, newest first. lbErr, docked below it, holds only the lines
        /// that match AppLog's keywords.
        /// </summary>
        private System.Windows.Forms.ListBox lbInfo;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.ListBox lbErr;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        /// <summary>
        /// progressBar1 sits above progressBarDownload in Panel2 and is not changed by this
        /// control's code.
        /// </summary>
        private System.Windows.Forms.ProgressBar progressBar1;
        /// <summary>
        /// The interval is 1000 ms, and only doDirectDL enables this timer.
        /// </summary>
        private System.Windows.Forms.Timer timer1;

        /// <summary>
        /// Besides layout, this sets run-time defaults: access rights checked, difference download
        /// selected, the stop button disabled, and tsbExit, toolStripButton1, toolStripButton2,
        /// button1 and the timeout spinner hidden. The four combo entries added here are
        /// placeholders that Load replaces.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlDownLoadData = new System.Windows.Forms.Panel();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.numTimeoutfotp = new System.Windows.Forms.NumericUpDown();
            this.chkAccessAuth = new System.Windows.Forms.CheckBox();
            this.ckbHoliday = new System.Windows.Forms.CheckBox();
            this.ckbZone = new System.Windows.Forms.CheckBox();
            this.ckbTimeZone = new System.Windows.Forms.CheckBox();
            this.ckbAll = new System.Windows.Forms.CheckBox();
            this.gpbDownLoadType = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this.rdbAllDownLoad = new System.Windows.Forms.RadioButton();
            this.rdbDiffDownLoad = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.lbErr = new System.Windows.Forms.ListBox();
            this.lbInfo = new System.Windows.Forms.ListBox();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.progressBarDownload = new System.Windows.Forms.ProgressBar();
            this.panel1 = new System.Windows.Forms.Panel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.stspControlerType = new System.Windows.Forms.ToolStripLabel();
            this.tspSelectControler = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbDownLoad = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbExit = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.tsbStopDownload = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonClear = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.pnlDownLoadData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTimeoutfotp)).BeginInit();
            this.gpbDownLoadType.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlDownLoadData
            // 
            this.pnlDownLoadData.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlDownLoadData.Controls.Add(this.splitContainer2);
            this.pnlDownLoadData.Controls.Add(this.panel1);
            this.pnlDownLoadData.Controls.Add(this.toolStrip1);
            this.pnlDownLoadData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDownLoadData.Location = new System.Drawing.Point(0, 0);
            this.pnlDownLoadData.Name = "pnlDownLoadData";
            this.pnlDownLoadData.Size = new System.Drawing.Size(872, 472);
            this.pnlDownLoadData.TabIndex = 2;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 41);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.groupBox1);
            this.splitContainer2.Panel1.Controls.Add(this.gpbDownLoadType);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.groupBox2);
            this.splitContainer2.Panel2.Controls.Add(this.progressBar1);
            this.splitContainer2.Panel2.Controls.Add(this.progressBarDownload);
            this.splitContainer2.Size = new System.Drawing.Size(868, 427);
            this.splitContainer2.SplitterDistance = 311;
            this.splitContainer2.TabIndex = 8;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.numTimeoutfotp);
            this.groupBox1.Controls.Add(this.chkAccessAuth);
            this.groupBox1.Controls.Add(this.ckbHoliday);
            this.groupBox1.Controls.Add(this.ckbZone);
            this.groupBox1.Controls.Add(this.ckbTimeZone);
            this.groupBox1.Controls.Add(this.ckbAll);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 101);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(311, 326);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "下載資料";
            // 
            // numTimeoutfotp
            // 
            this.numTimeoutfotp.Location = new System.Drawing.Point(16, 112);
            this.numTimeoutfotp.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numTimeoutfotp.Minimum = new decimal(new int[] {
            6000,
            0,
            0,
            0});
            this.numTimeoutfotp.Name = "numTimeoutfotp";
            this.numTimeoutfotp.Size = new System.Drawing.Size(64, 27);
            this.numTimeoutfotp.TabIndex = 5;
            this.numTimeoutfotp.Value = new decimal(new int[] {
            6000,
            0,
            0,
            0});
            this.numTimeoutfotp.Visible = false;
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
            this.ckbHoliday.Location = new System.Drawing.Point(152, 79);
            this.ckbHoliday.Name = "ckbHoliday";
            this.ckbHoliday.Size = new System.Drawing.Size(64, 21);
            this.ckbHoliday.TabIndex = 3;
            this.ckbHoliday.Text = "假日";
            this.ckbHoliday.UseVisualStyleBackColor = true;
            // 
            // ckbZone
            // 
            this.ckbZone.AutoSize = true;
            this.ckbZone.Location = new System.Drawing.Point(152, 51);
            this.ckbZone.Name = "ckbZone";
            this.ckbZone.Size = new System.Drawing.Size(81, 21);
            this.ckbZone.TabIndex = 2;
            this.ckbZone.Text = "時段表";
            this.ckbZone.UseVisualStyleBackColor = true;
            // 
            // ckbTimeZone
            // 
            this.ckbTimeZone.AutoSize = true;
            this.ckbTimeZone.Location = new System.Drawing.Point(151, 23);
            this.ckbTimeZone.Name = "ckbTimeZone";
            this.ckbTimeZone.Size = new System.Drawing.Size(81, 21);
            this.ckbTimeZone.TabIndex = 1;
            this.ckbTimeZone.Text = "時間表";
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
            // gpbDownLoadType
            // 
            this.gpbDownLoadType.Controls.Add(this.button1);
            this.gpbDownLoadType.Controls.Add(this.rdbAllDownLoad);
            this.gpbDownLoadType.Controls.Add(this.rdbDiffDownLoad);
            this.gpbDownLoadType.Dock = System.Windows.Forms.DockStyle.Top;
            this.gpbDownLoadType.Location = new System.Drawing.Point(0, 0);
            this.gpbDownLoadType.Name = "gpbDownLoadType";
            this.gpbDownLoadType.Size = new System.Drawing.Size(311, 101);
            this.gpbDownLoadType.TabIndex = 4;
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
            this.rdbAllDownLoad.Location = new System.Drawing.Point(18, 22);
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
            this.rdbDiffDownLoad.Location = new System.Drawing.Point(18, 61);
            this.rdbDiffDownLoad.Name = "rdbDiffDownLoad";
            this.rdbDiffDownLoad.Size = new System.Drawing.Size(97, 21);
            this.rdbDiffDownLoad.TabIndex = 2;
            this.rdbDiffDownLoad.TabStop = true;
            this.rdbDiffDownLoad.Text = "異動下載";
            this.rdbDiffDownLoad.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.splitter1);
            this.groupBox2.Controls.Add(this.lbErr);
            this.groupBox2.Controls.Add(this.lbInfo);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(553, 397);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "信息";
            // 
            // splitter1
            // 
            this.splitter1.Cursor = System.Windows.Forms.Cursors.HSplit;
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter1.Location = new System.Drawing.Point(3, 305);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(547, 5);
            this.splitter1.TabIndex = 5;
            this.splitter1.TabStop = false;
            // 
            // lbErr
            // 
            this.lbErr.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lbErr.FormattingEnabled = true;
            this.lbErr.HorizontalScrollbar = true;
            this.lbErr.ItemHeight = 16;
            this.lbErr.Location = new System.Drawing.Point(3, 310);
            this.lbErr.Name = "lbErr";
            this.lbErr.Size = new System.Drawing.Size(547, 84);
            this.lbErr.TabIndex = 6;
            // 
            // lbInfo
            // 
            this.lbInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbInfo.FormattingEnabled = true;
            this.lbInfo.HorizontalScrollbar = true;
            this.lbInfo.ItemHeight = 16;
            this.lbInfo.Location = new System.Drawing.Point(3, 23);
            this.lbInfo.Name = "lbInfo";
            this.lbInfo.ScrollAlwaysVisible = true;
            this.lbInfo.Size = new System.Drawing.Size(547, 371);
            this.lbInfo.TabIndex = 0;
            // 
            // progressBar1
            // 
            this.progressBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBar1.Location = new System.Drawing.Point(0, 397);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(553, 10);
            this.progressBar1.TabIndex = 3;
            // 
            // progressBarDownload
            // 
            this.progressBarDownload.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBarDownload.Location = new System.Drawing.Point(0, 407);
            this.progressBarDownload.Name = "progressBarDownload";
            this.progressBarDownload.Size = new System.Drawing.Size(553, 20);
            this.progressBarDownload.TabIndex = 2;
            this.progressBarDownload.Click += new System.EventHandler(this.progressBarDownload_Click);
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 31);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(868, 10);
            this.panel1.TabIndex = 7;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.stspControlerType,
            this.tspSelectControler,
            this.toolStripSeparator1,
            this.toolStripSeparator2,
            this.tsbDownLoad,
            this.toolStripSeparator3,
            this.tsbExit,
            this.toolStripButton1,
            this.tsbStopDownload,
            this.toolStripButtonClear,
            this.toolStripButton2});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(868, 31);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // stspControlerType
            // 
            this.stspControlerType.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.stspControlerType.Name = "stspControlerType";
            this.stspControlerType.Size = new System.Drawing.Size(97, 28);
            this.stspControlerType.Text = "選擇控制器:";
            // 
            // tspSelectControler
            // 
            this.tspSelectControler.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tspSelectControler.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tspSelectControler.Items.AddRange(new object[] {
            "All",
            "RAC-2000-1",
            "RAC-2000-2",
            "RAC-2000-3"});
            this.tspSelectControler.Name = "tspSelectControler";
            this.tspSelectControler.Size = new System.Drawing.Size(121, 31);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 31);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 31);
            // 
            // tsbDownLoad
            // 
            this.tsbDownLoad.Image = global::LorsaTia.Properties.Resources._77;
            this.tsbDownLoad.ImageTransparentColor = System.Drawing.Color.White;
            this.tsbDownLoad.Name = "tsbDownLoad";
            this.tsbDownLoad.Size = new System.Drawing.Size(66, 28);
            this.tsbDownLoad.Text = "下載";
            this.tsbDownLoad.Click += new System.EventHandler(this.tsbDownLoad_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 31);
            // 
            // tsbExit
            // 
            this.tsbExit.Image = global::LorsaTia.Properties.Resources._87;
            this.tsbExit.ImageTransparentColor = System.Drawing.Color.White;
            this.tsbExit.Name = "tsbExit";
            this.tsbExit.Size = new System.Drawing.Size(66, 24);
            this.tsbExit.Text = "離開";
            this.tsbExit.Visible = false;
            this.tsbExit.Click += new System.EventHandler(this.tsbExit_Click);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Image = global::LorsaTia.Properties.Resources._64;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(100, 24);
            this.toolStripButton1.Text = "資料查詢";
            this.toolStripButton1.Visible = false;
            // 
            // tsbStopDownload
            // 
            this.tsbStopDownload.Enabled = false;
            this.tsbStopDownload.Image = global::LorsaTia.Properties.Resources._78;
            this.tsbStopDownload.ImageTransparentColor = System.Drawing.Color.White;
            this.tsbStopDownload.Name = "tsbStopDownload";
            this.tsbStopDownload.Size = new System.Drawing.Size(100, 28);
            this.tsbStopDownload.Text = "停止下载";
            this.tsbStopDownload.Click += new System.EventHandler(this.tsbStopDownload_Click);
            // 
            // toolStripButtonClear
            // 
            this.toolStripButtonClear.Image = global::LorsaTia.Properties.Resources._79;
            this.toolStripButtonClear.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripButtonClear.Name = "toolStripButtonClear";
            this.toolStripButtonClear.Size = new System.Drawing.Size(168, 28);
            this.toolStripButtonClear.Text = "清空下载日志显示";
            this.toolStripButtonClear.Click += new System.EventHandler(this.toolStripButtonClear_Click);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.Image = global::LorsaTia.Properties.Resources._46;
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(100, 24);
            this.toolStripButton2.Text = "日誌存檔";
            this.toolStripButton2.Visible = false;
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // ucRAC2000DownLoad
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlDownLoadData);
            this.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.Name = "ucRAC2000DownLoad";
            this.Size = new System.Drawing.Size(872, 472);
            this.Load += new System.EventHandler(this.ucRAC2000DownLoad_Load);
            this.pnlDownLoadData.ResumeLayout(false);
            this.pnlDownLoadData.PerformLayout();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTimeoutfotp)).EndInit();
            this.gpbDownLoadType.ResumeLayout(false);
            this.gpbDownLoadType.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
