/*
 * Downloads door-access data to HAC-990 family controllers and shows a log of the run. At
 * construction it caches card flag bytes and loads localized texts; the Load handler fills the
 * controller list and keeps the device table in dsDevice. doDownLoad, started from the toolbar
 * button or once by the timer after doDirectDL, builds week tables, holidays and make-up days from
 * the database and shares them with every device. For each device it then fetches the card list
 * and gives everything to an HAC990AuthDownload, polling its Progress. The AppLog, ucUpdateOK and
 * ucUpdateFail callbacks feed the log lists and the AuthDevice table, and the finally block
 * restores the UI and appends the log to a file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using ConnectionData;
using ClassLibraryGroup.AuthDownload;
using BusinessObjectAccess;
using CommLibrary;
using HAC990APIClient.makeupDays;
using HAC990APIClient.weektables;
using MultiLanguage;
using Newtonsoft.Json;
namespace WCLAPIDevice
{
    public partial class ucHAC990DownLoad : HDLanguageUserControl
    {
        private const int TIMESECLEN = 4;
        private const int WEEKTIMELEN = 7; //星期*7
        private const int HOLIDAYLEN = 3;//假日3個
        /// <summary>
        /// Lets AppLog call itself again through Control.Invoke when a log line arrives off the UI
        /// thread.
        /// </summary>
        private delegate void AppLogCallback(string loginfo);
        public delegate void UserControlEvent(object sender, EventArgs e);
        public delegate void finishjob();
        /// <summary>
        /// Maps Card_Id to a flag byte built in the constructor from the employee's time-zone,
        /// holiday and fingerprint columns.
        /// </summary>
        Hashtable _empHashtable = new Hashtable();
        /// <summary>
        /// Runs the AuthDevice updates issued by the download callbacks and the batched statements
        /// in alsql.
        /// </summary>
        BusinessObjectAccess.Operation op = new BusinessObjectAccess.Operation();
        /// <summary>
        /// An SQL IN list, pasted as is into the device query in the Load handler, so it must stay
        /// a bracketed, quoted, comma-separated list.
        /// </summary>
        public readonly string strDeviceTypeAPI = "('HAC-990PE','HAC-990PM','HAC-990PMFA', 'HAC-990PEFA')";
        string slogfile = "";
        /// <summary>
        /// Statements waiting to be run; after each device they go to op.ExecuteNoQuery in a single
        /// call with true, and the list is then cleared.
        /// </summary>
        ArrayList alsql = new ArrayList();
        /// <summary>
        /// True from the moment doDownLoad passes its checks until its finally block, so outside
        /// code can tell whether a run is in progress.
        /// </summary>
        public bool DownloadNow = false;
        CommLibrary.FileLog flog = new FileLog();

        /// <summary>
        /// Raised by the exit button, which is hidden by default; the constructor sets it to null,
        /// so only handlers added later are called.
        /// </summary>
        public event UserControlEvent UserControlCloseClick;
        /// <summary>
        /// Set by the stop button and read inside the device loop and the progress poll; doDownLoad
        /// clears it at the start of each run.
        /// </summary>
        private bool _stopDownload = false;
        /// <summary>
        /// Device rows loaded once in the Load handler; each run narrows them through
        /// DefaultView.RowFilter before looping over the view.
        /// </summary>
        System.Data.DataSet dsDevice = null;
        /// <summary>
        /// Localized texts filled once by loadMultiLang; Dictionary.Add would throw if that method
        /// ran a second time.
        /// </summary>
        Dictionary<string, string> dicLang = new Dictionary<string, string>();
        clGetDeviceAuthInfo cGetDeviceCard = new clGetDeviceAuthInfo();//抓取API設備人員卡號
                                                                       //自動下載用
        public bool bIsAutoDL = false;
        /// <summary>
        /// When not empty, doDownLoad filters devices by this DeployDevice_Id and ignores the
        /// controller chosen in the combo box.
        /// </summary>
        public string sDLDeviceID = "";
        /// <summary>
        /// Raised in doDownLoad's finally block, so it fires after every run, including one that
        /// stopped early or threw.
        /// </summary>
        public event finishjob finishjobok;
        /// <summary>
        /// Designer controls and texts come first, because loadMultiLang writes into controls that
        /// InitializeComponent creates.
        /// </summary>
        public ucHAC990DownLoad()
        {
            InitializeComponent();
            loadMultiLang();
            this.UserControlCloseClick = null;
            // Only card-employee pairs with IsDelete '1' are read.
            System.Data.DataSet dsOK = ConnectionData.AccessDB.Query("SELECT Card_Emp.Card_Id, Emp.Door_IsHoliday,Emp.Door_IsTimeZone,Emp.UseFingerPinter FROM Emp INNER JOIN Card_Emp ON Emp.Emp_Id = Card_Emp.Emp_Id where Card_Emp.IsDelete='1'");
            byte bx = 0;
            _empHashtable.Clear();
            try
            {
                foreach (DataRowView drv in dsOK.Tables[0].DefaultView)
                {
                    // The three flag columns and a trailing "0" are joined and read as binary; for
                    // example "1", "0" and "1" give "1010", which is 10. Convert.ToInt16 on
                    // UseFingerPinter turns "01" into "1", keeping the string at four bits.
                    bx = Convert.ToByte(Convert.ToInt16(drv["Door_IsTimeZone"].ToString() + drv["Door_IsHoliday"].ToString() + Convert.ToInt16(drv["UseFingerPinter"].ToString()).ToString() + "0", 2));
                    // Hashtable.Add throws on a repeated Card_Id or a bad flag value; the catch
                    // below ends the fill there, keeping only the rows already added.
                    _empHashtable.Add(drv["Card_Id"], bx);
                }
            }
            catch (Exception E)
            { }
            dsOK.Dispose();
        }

        /// <summary>
        /// Keys such as "dlokcount" and "STR_ucRAC2000DownLoad_002" are the ones doDownLoad later
        /// reads with TryGetValue; a missing key leaves the message empty.
        /// </summary>
        void loadMultiLang()
        {
            string strMsg = CommMsg.GetText("LanmeLorV4", "", "STRING", "STR_LanmeLor_033");
            dicLang.Add("dlokcount", strMsg);
            strMsg = CommMsg.GetText("LanmeLorV4", "", "STRING", "STR_LanmeLor_034");
            dicLang.Add("dlfailcount", strMsg);
            strMsg = CommMsg.GetText("LorsaTiaV4", "ucRAC2000DownLoad", "STRING", "STR_ucRAC2000DownLoad_002");
            dicLang.Add("STR_ucRAC2000DownLoad_002", strMsg);
            strMsg = CommMsg.GetText("LorsaTiaV4", "ucRAC2000DownLoad", "STRING", "STR_ucRAC2000DownLoad_003");
            dicLang.Add("STR_ucRAC2000DownLoad_003", strMsg);
            strMsg = CommMsg.GetText("LorsaTiaV4", "ucRAC2000DownLoad", "STRING", "STR_ucRAC2000DownLoad_007");
            dicLang.Add("STR_ucRAC2000DownLoad_007", strMsg);
            strMsg = CommMsg.GetTextSTRINGS("STR_Rac2000ELDownload_016");
            dicLang.Add("STR_Rac2000ELDownload_016", strMsg);
            strMsg = CommMsg.GetText("WCLPatrolV4", "", "STRING", "STR_WCLPatrol_002");
            dicLang.Add("STR_WCLPatrol_002", strMsg);
            // The remaining assignments replace the designer texts with localized ones; the
            // make-up checkbox takes its text from a different resource group.
            this.chkMakeup.Text = CommMsg.GetText("HAMS", "", "STRING", "STR_HDMS20_068");
            this.stspControlerType.Text = CommLibrary.CommMsg.GetUniqueText("APP_LorsaTiaV4_Class_ucRAC2000DownLoad_Text_Control_stspControlerType");
            this.tsbDownLoad.Text = CommLibrary.CommMsg.GetUniqueText("APP_LorsaTiaV4_Class_ucRAC2000DownLoad_Text_Control_tsbDownLoad");
            this.tsbStopDownload.Text = CommLibrary.CommMsg.GetUniqueText("APP_LorsaTiaV4_Class_ucRAC2000DownLoad_Text_Control_tsbStopDownload");
            this.tsbExit.Text = CommLibrary.CommMsg.GetUniqueText("APP_LorsaTiaV4_Class_ucRAC2000DownLoad_Text_Control_tsbExit");
            this.toolStripButton1.Text = CommLibrary.CommMsg.GetUniqueText("APP_LorsaTiaV4_Class_ucRAC2000DownLoad_Text_Control_toolStripButton1");
            this.toolStripButtonClear.Text = CommLibrary.CommMsg.GetUniqueText("APP_LorsaTiaV4_Class_ucRAC2000DownLoad_Text_Control_toolStripButtonClear");
            this.groupBox2.Text = CommLibrary.CommMsg.GetUniqueText("APP_LorsaTiaV4_Class_ucRAC2000DownLoad_Text_Control_groupBox2");
            this.gpbDownLoadType.Text = CommLibrary.CommMsg.GetUniqueText("APP_LorsaTiaV4_Class_ucRAC2000DownLoad_Text_Control_gpbDownLoadType");
            this.rdbAllDownLoad.Text = CommLibrary.CommMsg.GetUniqueText("APP_LorsaTiaV4_Class_ucRAC2000DownLoad_Text_Control_rdbAllDownLoad");
            this.rdbDiffDownLoad.Text = CommLibrary.CommMsg.GetUniqueText("APP_LorsaTiaV4_Class_ucRAC2000DownLoad_Text_Control_rdbDiffDownLoad");
            this.groupBox1.Text = CommLibrary.CommMsg.GetUniqueText("APP_LorsaTiaV4_Class_ucRAC2000DownLoad_Text_Control_groupBox1");
            this.ckbAll.Text = CommLibrary.CommMsg.GetUniqueText("APP_LorsaTiaV4_Class_ucRAC2000DownLoad_Text_Control_ckbAll");
            this.chkAccessAuth.Text = CommLibrary.CommMsg.GetUniqueText("APP_LorsaTiaV4_Class_ucRAC2000DownLoad_Text_Control_chkAccessAuth");
            this.ckbZone.Text = CommLibrary.CommMsg.GetUniqueText("APP_LorsaTiaV4_Class_ucRAC2000DownLoad_Text_Control_ckbZone");
        }

        /// <summary>
        /// Only forwards the click; the control does not close or dispose itself.
        /// </summary>
        private void tsbExit_Click(object sender, EventArgs e)
        {
            if (this.UserControlCloseClick != null)
                this.UserControlCloseClick(sender, e);
        }

        /// <summary>
        /// Index 0 of the combo box is always the localized first entry, which doDownLoad treats as
        /// all devices; real devices start at index 1.
        /// </summary>
        private void ucHAC990DownLoad_Load(object sender, EventArgs e)
        {
            tspSelectControler.Items.Clear();
            tspSelectControler.Items.Add(CommLibrary.CommMsg.GetText("LorsaTiaV4", "ucRAC2000DownLoad", "STRING", "STR_ucRAC2000DownLoad_001"));
            tspSelectControler.SelectedIndex = 0;
            // Only undeleted, top-level devices of the four API types are loaded; the left join
            // keeps devices that have no config row, whose Param1 and MBLParam are then null.
            dsDevice = ConnectionData.AccessDB.Query("SELECT a.DeployDevice_Id,a.DeviceType_Id,a.DeployDevice_No,a.DeployDeviceName,a.DeployDevice_Ip, a.DeployConnType,a.IP_Port,a.BaudRate,a.Eepintime,Param1,MBLParam FROM DeployDevice a  left join DeployDeviceConfig b on a.DeployDevice_Id=b.DeployDevice_Id "
                                        + " where ( DeviceType_ID in " + strDeviceTypeAPI + " ) and dep_deploydevice_id='' and IsDelete ='1'");
            foreach (DataRow dr in dsDevice.Tables[0].Rows)
                tspSelectControler.Items.Add(dr["DeployDeviceName"]);

            toolStrip1.Visible = true;

            // With HCOSCheck set to "Y", access rights are unticked and hidden together with
            // "select all", so a run can only send time tables or make-up days.
            XmlINI xIni = new CommLibrary.XmlINI();
            string sCOS = xIni.GetKey("HCOSCheck", "");
            if (sCOS == "Y")
            {
                chkAccessAuth.Checked = false;
                chkAccessAuth.Visible = false;
                ckbAll.Visible = false;
            }
        }

        /// <summary>
        /// Copies the "select all" state to the three data checkboxes, so unticking it clears all
        /// three.
        /// </summary>
        private void ckbAll_CheckedChanged(object sender, EventArgs e)
        {
            this.chkAccessAuth.Checked = this.ckbAll.Checked;
            this.ckbZone.Checked = this.ckbAll.Checked;
            chkMakeup.Checked = ckbAll.Checked;
        }

        /// <summary>
        /// Prepares a run without the user: it sets the download type, always ticks access rights,
        /// and for an automatic run enables the timer, whose first tick calls doDownLoad.
        /// </summary>
        public void doDirectDL(bool bIsDiff, bool bAutoDL)
        {
            bIsAutoDL = bAutoDL;
            if (bIsDiff)
            {
                rdbDiffDownLoad.Checked = true;
                rdbAllDownLoad.Checked = false;
            }
            else
            {
                rdbDiffDownLoad.Checked = false;
                rdbAllDownLoad.Checked = true;
            }
            chkAccessAuth.Checked = true;
            // With bAutoDL false only the controls are set, and a separate click is needed to
            // start.
            if (bIsAutoDL) timer1.Enabled = true;
        }

        /// <summary>
        /// The toolbar button and the timer both go through doDownLoad, so every check below
        /// applies to both.
        /// </summary>
        private void tsbDownLoad_Click(object sender, EventArgs e)
        {
            doDownLoad();
        }

        /// <summary>
        /// Runs on the UI thread and blocks it, except that the progress poll calls
        /// Application.DoEvents so the stop button can still be clicked.
        /// </summary>
        private void doDownLoad()
        {
            HDLanguageResource.XmlHashtable = HDLanguageResource.ReadResource("LorsaTia", "ucRAC2000DownLoad");
            string sFormName = System.IO.Path.GetFileNameWithoutExtension(System.Reflection.Assembly.GetAssembly(GetType()).CodeBase);
            string strMsg = "";
            // The combo box is a drop-down list, so after the Load handler sets index 0 this only
            // triggers if the selection is cleared in code.
            if (tspSelectControler.SelectedIndex == -1)
            {
                this.dicLang.TryGetValue("STR_ucRAC2000DownLoad_002", out strMsg);
                MessageBox.Show(strMsg);
                return;
            }
            // Fewer than two items means no device row was loaded besides the "all" entry.
            if (tspSelectControler.Items.Count < 2)
            {
                this.dicLang.TryGetValue("STR_ucRAC2000DownLoad_003", out strMsg);
                MessageBox.Show(strMsg);
                return;
            }
            // At least one of time tables, make-up days or access rights must be ticked.
            if (!ckbZone.Checked && !chkAccessAuth.Checked && !chkMakeup.Checked)
            {
                dicLang.TryGetValue("STR_ucRAC2000DownLoad_007", out strMsg);
                MessageBox.Show(strMsg);
                return;
            }
            // The steps below lock the UI for the run; every exit from here on, including the
            // returns inside the try, passes through the finally block, which restores it.
            _stopDownload = false;
            this.progressBarDownload.Value = 0;
            DownloadNow = true;
            this.tsbStopDownload.Enabled = true;
            this.splitContainer2.Panel1.Enabled = false;
            this.tspSelectControler.Enabled = false;
            this.tsbDownLoad.Enabled = false;
            this.tsbExit.Enabled = false;
            // Set to 2 for the run; the finally block sets it back to 0.
            ConnectionData.AccessDB.iOpen = 2;
            try
            {
                //組合下載類別
                string sDLType = string.Empty;
                // These three lists are built once and the same instances are given to every
                // device's HAC990Info.
                List<WeekTableRequest> lstWTR = new List<WeekTableRequest>();
                List<MakeupDay> lstMUDAY = new List<MakeupDay>();
                List<string> lstHoliday = new List<string>();

                // Only groups with at least one non-zero weekday or holiday ID are sent. Read
                // whether or not week tables are ticked: a card's weekId is its group's position
                // in this list (lstWeekGP), the number its week table has on the terminal.
                System.Data.DataSet dsTimeGroup = ConnectionData.AccessDB.Query("select TimeSecGP_Id,TimeSecGpName,TSG1,TSG2,TSG3,TSG4,TSG5,TSG6,TSG0,TSG7,Holiday_ID,Makeup_ID from TimeGroup " +
                                                                                  "  where ModuleType='" + clHamsInfo.sTimeModuleAPI + "' and TSG1+TSG2+TSG3+TSG4+TSG5+TSG6+TSG0+TSG7 >0 " +
                                                                                  "  order by TimeSecGP_id");
                // Holds group IDs in the same order as the week tables below, so index i maps to
                // WeekId i + 1.
                List<string> lstWeekGP = dsTimeGroup.Tables[0].Rows.Cast<DataRow>().Select(r => r["TimeSecGP_Id"].ToString()).ToList();
                // sDLType gets one character per data kind in order: time tables, make-up days,
                // then access rights per device; "1" means send.
                if (ckbZone.Checked)
                {
                    sDLType += "1";

                    // Each time section row has up to eight start/end pairs, read as
                    // TimeSecStart1..8 and TimeSecEnd1..8.
                    string sqlTimeSec = "select TimeSec_Id,TimeSecStart1,timeSecEnd1,TimeSecStart2,timeSecEnd2,TimeSecStart3,timeSecEnd3,TimeSecStart4,timeSecEnd4,TimeSecStart5,timeSecEnd5,TimeSecStart6,timeSecEnd6,TimeSecStart7,timeSecEnd7,TimeSecStart8, timeSecEnd8 from Timesec ";
                    for (int i = 0; i < dsTimeGroup.Tables[0].Rows.Count; i++)
                    {
                        WeekTableRequest wtr1 = new WeekTableRequest();
                        System.Data.DataSet dsTimeSec;
                        // WeekId counts from 1 in query order, matching the lstWeekGP index plus
                        // one given to each card.
                        wtr1.WeekId = (i + 1).ToString();
                        wtr1.Name = dsTimeGroup.Tables[0].Rows[i]["TimeSecGpName"].ToString();
                        // The download sends all holidays as table "1" and all make-up days as
                        // table "1": a group that has a table points at that one, else none ("").
                        wtr1.HolidayId = dsTimeGroup.Tables[0].Rows[i]["Holiday_ID"].ToString().Trim('0') == "" ? "" : "1";
                        wtr1.MakeupId = dsTimeGroup.Tables[0].Rows[i]["Makeup_ID"].ToString().Trim('0') == "" ? "" : "1";
                        wtr1.Schedules = new WeekSchedules();
                        wtr1.Schedules.Mon = new List<WeekTimeRange>();
                        // TSG1 to TSG6 fill Monday to Saturday, TSG0 fills Sunday and TSG7 fills
                        // the holiday schedule; Convert.ToByte throws for IDs above 255, which
                        // ends the run after the finally block.
                        dsTimeSec = ConnectionData.AccessDB.Query(sqlTimeSec + string.Format(" where ModuleType='{0}' " +
                                                                    "  and timeSec_ID={1}", clHamsInfo.sTimeModuleAPI, Convert.ToByte(dsTimeGroup.Tables[0].Rows[i]["TSG1"])));

                        #region 取時段表
                        if (dsTimeSec.Tables[0].Rows.Count > 0)
                        {
                            // A missing section row leaves the day's list empty rather than null.
                            for (int j = 1; j <= 8; j++)
                            {
                                string start1 = dsTimeSec.Tables[0].Rows[0]["TimeSecStart" + j.ToString()].ToString();
                                string endt = dsTimeSec.Tables[0].Rows[0]["TimeSecEnd" + j.ToString()].ToString();
                                // A slot missing its start or its end is skipped, so the list only
                                // holds complete ranges, in slot order.
                                if (start1 == "" || endt == "")
                                {
                                }
                                else
                                {
                                    WeekTimeRange wtr = new WeekTimeRange();
                                    // Times are stored as HHmm and sent as HH:mm; for example
                                    // "0830" becomes "08:30". Stored values shorter than four
                                    // characters make Substring throw.
                                    wtr.Start = start1.Substring(0, 2) + ":" + start1.Substring(2, 2);
                                    wtr.End = endt.Substring(0, 2) + ":" + endt.Substring(2, 2);
                                    wtr1.Schedules.Mon.Add(wtr);
                                }
                            }
                        }

                        // Tuesday repeats the Monday steps using TSG2.
                        wtr1.Schedules.Tue = new List<WeekTimeRange>();
                        dsTimeSec = ConnectionData.AccessDB.Query(sqlTimeSec + string.Format(" where ModuleType='{0}' " +
                                                                    "  and timeSec_ID={1}", clHamsInfo.sTimeModuleAPI, Convert.ToByte(dsTimeGroup.Tables[0].Rows[i]["TSG2"])));
                        if (dsTimeSec.Tables[0].Rows.Count > 0)
                        {
                            for (int j = 1; j <= 8; j++)
                            {
                                string start1 = dsTimeSec.Tables[0].Rows[0]["TimeSecStart" + j.ToString()].ToString();
                                string endt = dsTimeSec.Tables[0].Rows[0]["TimeSecEnd" + j.ToString()].ToString();
                                if (start1 == "" || endt == "")
                                {
                                }
                                else
                                {
                                    WeekTimeRange wtr = new WeekTimeRange();
                                    wtr.Start = start1.Substring(0, 2) + ":" + start1.Substring(2, 2);
                                    wtr.End = endt.Substring(0, 2) + ":" + endt.Substring(2, 2);
                                    wtr1.Schedules.Tue.Add(wtr);
                                }
                            }
                        }

                        wtr1.Schedules.Wed = new List<WeekTimeRange>();
                        dsTimeSec = ConnectionData.AccessDB.Query(sqlTimeSec + string.Format(" " +
                                                                                  "  where ModuleType='{0}' " +
                                                                    "  and timeSec_ID={1}", clHamsInfo.sTimeModuleAPI, Convert.ToByte(dsTimeGroup.Tables[0].Rows[i]["TSG3"])));
                        if (dsTimeSec.Tables[0].Rows.Count > 0)
                        {
                            for (int j = 1; j <= 8; j++)
                            {
                                string start1 = dsTimeSec.Tables[0].Rows[0]["TimeSecStart" + j.ToString()].ToString();
                                string endt = dsTimeSec.Tables[0].Rows[0]["TimeSecEnd" + j.ToString()].ToString();
                                if (start1 == "" || endt == "")
                                {
                                }
                                else
                                {
                                    WeekTimeRange wtr = new WeekTimeRange();
                                    wtr.Start = start1.Substring(0, 2) + ":" + start1.Substring(2, 2);
                                    wtr.End = endt.Substring(0, 2) + ":" + endt.Substring(2, 2);
                                    wtr1.Schedules.Wed.Add(wtr);
                                }
                            }
                        }
                        wtr1.Schedules.Thu = new List<WeekTimeRange>();
                        dsTimeSec = ConnectionData.AccessDB.Query(sqlTimeSec + string.Format(" where ModuleType='{0}' " +
                                                                    "  and timeSec_ID={1}", clHamsInfo.sTimeModuleAPI, Convert.ToByte(dsTimeGroup.Tables[0].Rows[i]["TSG4"])));
                        if (dsTimeSec.Tables[0].Rows.Count > 0)
                        {
                            for (int j = 1; j <= 8; j++)
                            {
                                string start1 = dsTimeSec.Tables[0].Rows[0]["TimeSecStart" + j.ToString()].ToString();
                                string endt = dsTimeSec.Tables[0].Rows[0]["TimeSecEnd" + j.ToString()].ToString();
                                if (start1 == "" || endt == "")
                                {
                                }
                                else
                                {
                                    WeekTimeRange wtr = new WeekTimeRange();
                                    wtr.Start = start1.Substring(0, 2) + ":" + start1.Substring(2, 2);
                                    wtr.End = endt.Substring(0, 2) + ":" + endt.Substring(2, 2);
                                    wtr1.Schedules.Thu.Add(wtr);
                                }
                            }
                        }
                        wtr1.Schedules.Fri = new List<WeekTimeRange>();
                        dsTimeSec = ConnectionData.AccessDB.Query(sqlTimeSec + string.Format(" where ModuleType='{0}' " +
                                                                    "  and timeSec_ID={1}", clHamsInfo.sTimeModuleAPI, Convert.ToByte(dsTimeGroup.Tables[0].Rows[i]["TSG5"])));
                        if (dsTimeSec.Tables[0].Rows.Count > 0)
                        {
                            for (int j = 1; j <= 8; j++)
                            {
                                string start1 = dsTimeSec.Tables[0].Rows[0]["TimeSecStart" + j.ToString()].ToString();
                                string endt = dsTimeSec.Tables[0].Rows[0]["TimeSecEnd" + j.ToString()].ToString();
                                if (start1 == "" || endt == "")
                                {
                                }
                                else
                                {
                                    WeekTimeRange wtr = new WeekTimeRange();
                                    wtr.Start = start1.Substring(0, 2) + ":" + start1.Substring(2, 2);
                                    wtr.End = endt.Substring(0, 2) + ":" + endt.Substring(2, 2);
                                    wtr1.Schedules.Fri.Add(wtr);
                                }
                            }
                        }
                        wtr1.Schedules.Sat = new List<WeekTimeRange>();
                        dsTimeSec = ConnectionData.AccessDB.Query(sqlTimeSec + string.Format(" where ModuleType='{0}' " +
                                                                    "  and timeSec_ID={1}", clHamsInfo.sTimeModuleAPI, Convert.ToByte(dsTimeGroup.Tables[0].Rows[i]["TSG6"])));
                        if (dsTimeSec.Tables[0].Rows.Count > 0)
                        {
                            for (int j = 1; j <= 8; j++)
                            {
                                string start1 = dsTimeSec.Tables[0].Rows[0]["TimeSecStart" + j.ToString()].ToString();
                                string endt = dsTimeSec.Tables[0].Rows[0]["TimeSecEnd" + j.ToString()].ToString();
                                if (start1 == "" || endt == "")
                                {
                                }
                                else
                                {
                                    WeekTimeRange wtr = new WeekTimeRange();
                                    wtr.Start = start1.Substring(0, 2) + ":" + start1.Substring(2, 2);
                                    wtr.End = endt.Substring(0, 2) + ":" + endt.Substring(2, 2);
                                    wtr1.Schedules.Sat.Add(wtr);
                                }
                            }
                        }
                        wtr1.Schedules.Sun = new List<WeekTimeRange>();
                        dsTimeSec = ConnectionData.AccessDB.Query(sqlTimeSec + string.Format(" where ModuleType='{0}' " +
                                                                    "  and timeSec_ID={1}", clHamsInfo.sTimeModuleAPI, Convert.ToByte(dsTimeGroup.Tables[0].Rows[i]["TSG0"])));
                        if (dsTimeSec.Tables[0].Rows.Count > 0)
                        {
                            for (int j = 1; j <= 8; j++)
                            {
                                string start1 = dsTimeSec.Tables[0].Rows[0]["TimeSecStart" + j.ToString()].ToString();
                                string endt = dsTimeSec.Tables[0].Rows[0]["TimeSecEnd" + j.ToString()].ToString();
                                if (start1 == "" || endt == "")
                                {
                                }
                                else
                                {
                                    WeekTimeRange wtr = new WeekTimeRange();
                                    wtr.Start = start1.Substring(0, 2) + ":" + start1.Substring(2, 2);
                                    wtr.End = endt.Substring(0, 2) + ":" + endt.Substring(2, 2);
                                    wtr1.Schedules.Sun.Add(wtr);
                                }
                            }
                        }
                        // The holiday schedule uses TSG7, the column that applies on holiday
                        // dates.
                        wtr1.Schedules.Hol = new List<WeekTimeRange>();
                        dsTimeSec = ConnectionData.AccessDB.Query(sqlTimeSec + string.Format(" where ModuleType='{0}' " +
                                                                    "  and timeSec_ID={1}", clHamsInfo.sTimeModuleAPI, Convert.ToByte(dsTimeGroup.Tables[0].Rows[i]["TSG7"])));
                        if (dsTimeSec.Tables[0].Rows.Count > 0)
                        {
                            for (int j = 1; j <= 8; j++)
                            {
                                string start1 = dsTimeSec.Tables[0].Rows[0]["TimeSecStart" + j.ToString()].ToString();
                                string endt = dsTimeSec.Tables[0].Rows[0]["TimeSecEnd" + j.ToString()].ToString();
                                if (start1 == "" || endt == "")
                                {
                                }
                                else
                                {
                                    WeekTimeRange wtr = new WeekTimeRange();
                                    wtr.Start = start1.Substring(0, 2) + ":" + start1.Substring(2, 2);
                                    wtr.End = endt.Substring(0, 2) + ":" + endt.Substring(2, 2);
                                    wtr1.Schedules.Hol.Add(wtr);
                                }
                            }
                        }
                        #endregion

                        // Groups are added even when every day list is empty.
                        lstWTR.Add(wtr1);
                    }


                }
                else
                    sDLType += "0";
                // Holiday dates are collected only in this branch, so with make-up days unticked
                // HolidayAPI stays an empty list.
                if (chkMakeup.Checked)
                {
                    sDLType += "1";
                    // Only dated holidays in the current calendar year are taken; yearly holidays
                    // are read alongside.
                    int iNowYr = System.DateTime.Now.Year;
                    // Four-character MMdd holidays repeat every year and come back with the year
                    // 9999 as a prefix, so "1225" becomes "99991225"; the union also removes
                    // repeats.
                    System.Data.DataSet ds = ConnectionData.AccessDB.Query(string.Format("select distinct Holiday_Date from Holiday where Holiday_Date>='{0}0101' and Holiday_Date<='{1}1231' and  (ModuleType='{2}' or ModuleType='' or ModuleType is null) and len(Holiday_Date)=8 ",iNowYr, iNowYr,CommLibrary.clHamsInfo.sTimeModuleAPI) +
                                                                           "union select '9999'+Holiday_Date from Holiday where Holiday_Date>='0101' and Holiday_Date<='1231' and  (ModuleType='" + clHamsInfo.sTimeModuleAPI + "' or ModuleType='' or ModuleType is null) and len(Holiday_Date)=4 " +
                                                                           " order by Holiday_Date");
                    DataSet dsMakeup;
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        var dr = ds.Tables[0].Rows[i];
                        if (dr["Holiday_date"] == DBNull.Value)
                        {
                            continue;
                        }
                        string sHolidayDate = dr["Holiday_date"].ToString().Trim();

                        try
                        {
                            // yyyyMMdd becomes yyyy-MM-dd; for example "99991225" becomes
                            // "9999-12-25". Values shorter than eight characters throw inside the
                            // try and are skipped.
                            sHolidayDate = sHolidayDate.Substring(0, 4) + "-" + sHolidayDate.Substring(4, 2) + "-" + sHolidayDate.Substring(6, 2);
                            lstHoliday.Add(sHolidayDate);
                        }
                        catch { }
                    }
                    // Combines make-up rows for the current year, yearly make-up rows with the
                    // 9999 prefix, and holiday rows that carry a make-up date, with the columns
                    // swapped so the make-up date is the date sent.
                    dsMakeup = ConnectionData.AccessDB.Query(string.Format("select distinct Holiday_Date,Makeup_Date from Holiday where Holiday_Date>='{0}0101' and Holiday_Date<='{1}1231' and  (ModuleType='{2}_Makeup' ) and len(Holiday_Date)=8 ", iNowYr, iNowYr,clHamsInfo.sTimeModuleAPI) +
                                                                           "union select '9999'+Holiday_Date,Makeup_Date from Holiday where Holiday_Date>='0101' and Holiday_Date<='1231' and  (ModuleType='" + clHamsInfo.sTimeModuleAPI + "_Makeup' ) and len(Holiday_Date)=4 " +
                                                                           // xfrmTimeGroupAPI keeps a make-up date on its holiday's row (yyyyMMdd each):
                                                                           // that date is worked as the holiday's weekday.
                                                                           string.Format("union select Makeup_Date,Holiday_Date from Holiday where Makeup_Date>='{0}0101' and Makeup_Date<='{0}1231' and ModuleType='{1}' and len(Makeup_Date)=8 ", iNowYr, clHamsInfo.sTimeModuleAPI) +
                                                                           " order by Holiday_Date");
                    // Each row becomes one MakeupDay holding a yyyy-MM-dd date and a three-letter
                    // weekday; rows whose date or weekday cannot be parsed are skipped by the
                    // catch.
                    for (int i = 0; i < dsMakeup.Tables[0].Rows.Count; i++)
                    {
                        var dr = dsMakeup.Tables[0].Rows[i];
                        if (dr["Holiday_date"] == DBNull.Value)
                        {
                            continue;
                        }
                        string sHolidayDate = dr["Holiday_date"].ToString().Trim();
                        string sMakeupDate = dr["Makeup_Date"].ToString().Trim();
                        try
                        {
                            sHolidayDate = sHolidayDate.Substring(0, 4) + "-" + sHolidayDate.Substring(4, 2) + "-" + sHolidayDate.Substring(6, 2);
                            MakeupDay myd = new MakeupDay();
                            myd.Date = sHolidayDate;
                            // Makeup_Date is a weekday number. 0 and 7 both map to "SUN"; 1 to 6
                            // give the first three letters of the DayOfWeek name in upper case,
                            // e.g. 3 becomes "WED". A non-number skips the row. From
                            // xfrmTimeGroupAPI's rows it is the holiday's date: its weekday.
                            if (sMakeupDate.Length == 8) sMakeupDate = ((int)DateTime.ParseExact(sMakeupDate, "yyyyMMdd", null).DayOfWeek).ToString();
                            // For example "7" gives "SUN", and a date "20240106", a Saturday,
                            // first becomes "6" and then "SAT".
                            if (Convert.ToInt16(sMakeupDate) == 7)
                                myd.Weekday = "SUN";
                            else
                                myd.Weekday = ((DayOfWeek)Convert.ToInt16(sMakeupDate)).ToString().ToUpper().Substring(0, 3);
                            lstMUDAY.Add(myd);
                        }
                        catch { }
                    }
                }
                else
                    sDLType += "0";


                // An empty RowFilter keeps every loaded device; a filter set by an earlier run
                // must be cleared this way.
                if (tspSelectControler.SelectedIndex == 0)
                    dsDevice.Tables[0].DefaultView.RowFilter = "";
                else
                {
                    #region 檢查參數安全性
                    string sCheckString = string.Empty;
                    // The device name is checked before it goes into the RowFilter text; on
                    // failure the return still runs the finally block.
                    bool bCheckParam = ClChkSQL.CheckParam(tspSelectControler.Text, ref sCheckString);
                    if (!bCheckParam)
                    {
                        MessageBox.Show(sCheckString);
                        return;
                    }
                    #endregion

                    dsDevice.Tables[0].DefaultView.RowFilter = string.Format("DeployDeviceName='{0}'", tspSelectControler.Text);
                }
                // This filter replaces the one set above, so an automatic run for one device
                // ignores the combo box.
                if (sDLDeviceID.Length > 0)
                {
                    #region 檢查參數安全性
                    string sCheckString = string.Empty;
                    bool bCheckParam = ClChkSQL.CheckParam(sDLDeviceID, ref sCheckString);
                    if (!bCheckParam)
                    {
                        MessageBox.Show(sCheckString);
                        return;
                    }
                    #endregion

                    dsDevice.Tables[0].DefaultView.RowFilter = string.Format("DeployDevice_Id='{0}'", sDLDeviceID);
                }
                // Counts finished devices; the progress bar uses it to place each device's share.
                int iTotlaloop = 0;
                foreach (DataRowView dr in dsDevice.Tables[0].DefaultView)
                {
                    // A stop seen here ends the run before the next device is built.
                    if (_stopDownload)
                    {
                        break;//按下停止下載
                    }
                    var hinfo = new HAC990Info();
                    // The type radio buttons apply the same way to every device.
                    hinfo.AllDownload = this.rdbAllDownLoad.Checked;
                    // DeployDevice_No must be numeric; otherwise Convert.ToInt32 throws outside
                    // any catch and ends the run.
                    hinfo.DeviceID = Convert.ToInt32(dr.Row["DeployDevice_No"]);
                    hinfo.DeviceName = dr.Row["DeployDeviceName"].ToString();
                    hinfo.DeviceType = dr.Row["DeviceType_Id"].ToString();
                    hinfo.DeploydevieID = dr.Row["DeployDevice_ID"].ToString();
                    hinfo.Loginuser = dr.Row["Param1"].ToString();
                    try
                    {
                        //取得所有 IP 位址
                        IPAddress[] ip = Dns.GetHostAddresses(dr.Row["DeployDevice_IP"].ToString());
                        // Each resolved address overwrites IPCom, so the last address returned is
                        // the one used; if resolution throws, IPCom and PortBandrate keep their
                        // defaults because the port line is in the same try.
                        foreach (IPAddress address in ip)
                        {
                            hinfo.IPCom = address.ToString();
                        }


                        hinfo.PortBandrate = Convert.ToInt32(dr.Row["IP_Port"]);
                    }

                    catch { }
                    // Every device receives the same list instances built above.
                    hinfo.WeekAPI = lstWTR;
                    hinfo.HolidayAPI = lstHoliday;
                    hinfo.MakupDayAPI = lstMUDAY;

                    // Each device starts from the two shared characters; only the third one
                    // depends on the access-rights checkbox.
                    string sDevDLType = sDLType;
                    if (chkAccessAuth.Checked)
                    {
                        // sDevDLType starts from the shared prefix for each device, so every
                        // device gets a three-character tag such as "101".
                        sDevDLType += "1";
                        #region 抓時區和假日
                        int iPinTimeMode = 0;
                        try
                        {
                            HAC990APIClient.doorinfo.DoorInfoData js = null;
                            // An empty Eepintime leaves js null; the next line then throws inside
                            // the catch, so iPinTimeMode stays 0.
                            if (dr.Row["Eepintime"].ToString().Length!=0)
                            js = Newtonsoft.Json.JsonConvert.DeserializeObject<HAC990APIClient.doorinfo.DoorInfoData>(dr.Row["Eepintime"].ToString());
                            // The card mode from the stored door settings decides the card-fetch
                            // mode below; the same value is passed for both mode arguments.
                            iPinTimeMode = js.DoorControl.CardMode.Value;
                        }
                        catch { }
                        #endregion
                        // Set before hinfo.DeviceType is replaced with "HAC-990" below, so the
                        // card fetch sees the device's own type ID.
                        cGetDeviceCard.SDeviceType = hinfo.DeviceType;
                        hinfo.DoorCard = cGetDeviceCard.doGetDeviceAuth(dr.Row["DeployDevice_iD"].ToString(), this.rdbAllDownLoad.Checked, iPinTimeMode, iPinTimeMode);
                        // The card's time group (a TimeSecGP_Id) goes to the terminal as the
                        // number of that group's week table; 0 when none is sent for it.
                        for (int iCard = 0; iCard < hinfo.DoorCard.Length; iCard++)
                            hinfo.DoorCard[iCard].timeIndex = lstWeekGP.IndexOf(hinfo.DoorCard[iCard].timeIndex.ToString()) + 1;
                    }
                    else
                        sDevDLType += "0";
                    // The tag is the three-character mask, for example "101" for time tables, no
                    // make-up days, and access rights.
                    hinfo.DownloadTag = sDevDLType;
                    // Overwritten after the card fetch, so the downloader gets the family name
                    // instead of the model ID read from the row.
                    hinfo.DeviceType = "HAC-990";
                    // A new downloader is made for each device, and its handlers are attached
                    // before the poll starts.
                    HAC990AuthDownload hauth = new HAC990AuthDownload(hinfo);

                    // These callbacks may run on another thread; AppLog marshals itself to the UI,
                    // while the update handlers write to the database directly.
                    hauth.onAppLog += AppLog;
                    hauth.updateOK += ucUpdateOK;
                    hauth.updateFail += ucUpdateFail;
                    // Polls every 50 ms until the downloader reports 100; DoEvents keeps the UI
                    // painting and lets the stop click run.
                    while (hauth.Progress != 100)
                    {
                        Application.DoEvents();
                        if (_stopDownload)
                        {
                            hauth.stop();
                            break;
                        }
                        // Each device fills an equal share of the bar; for example with 4 devices,
                        // 1 finished and the current one at 50, the value is 100*1/4 + 50/4 = 25 +
                        // 12 = 37 in integer division.
                        progressBarDownload.Value = 100 * iTotlaloop / dsDevice.Tables[0].DefaultView.Count + hauth.Progress / dsDevice.Tables[0].DefaultView.Count;
                        System.Threading.Thread.Sleep(50);
                    }
                    // Runs after each device, including one stopped early, so queued statements
                    // are not carried to the next device.
                    if (alsql.Count > 0)
                    {
                        this.op.ExecuteNoQuery(alsql, true);
                        alsql.Clear();
                    }
                    iTotlaloop++;

                }
            }
            finally
            {
                // Restores the UI and raises finishjobok whether the run finished, was stopped,
                // returned early or threw.
                this.tspSelectControler.Enabled = true;
                if (this.finishjobok != null)
                    this.finishjobok();
                this.tsbStopDownload.Enabled = false;
                DownloadNow = false;
                this.splitContainer2.Panel1.Enabled = true;
                this.tsbDownLoad.Enabled = true;
                this.tsbExit.Enabled = true;
                progressBarDownload.Value = 0;
                // Returns the flag set to 2 at the start of the run.
                ConnectionData.AccessDB.iOpen = 0;
                #region 還原
                // The folder sits under the application base directory and is created on first
                // use.
                if (!System.IO.Directory.Exists(System.AppDomain.CurrentDomain.BaseDirectory.ToString() + "\\Logs\\Downlogs\\"))
                    System.IO.Directory.CreateDirectory(System.AppDomain.CurrentDomain.BaseDirectory.ToString() + "\\Logs\\Downlogs\\");
                // The name has minute resolution, and the file is opened in append mode, so runs
                // finishing in the same minute write into one file.
                string sLogFile = System.AppDomain.CurrentDomain.BaseDirectory.ToString() + "\\Logs\\Downlogs\\\\DLLogAPI-" + System.DateTime.Now.ToString("yyyy-MM-dd HH mm") + ".txt";
                try
                {
                    // Shares the file for reading only while it is written.
                    FileStream fs = new FileStream(sLogFile, FileMode.Append, FileAccess.Write, FileShare.Read);
                    StreamWriter sw = new StreamWriter(fs);
                    try
                    {
                        // lbInfo holds the newest line first, so the file lists the run from last
                        // message to first; lines cleared by the clear button are not written.
                        foreach (object objloop in lbInfo.Items)
                            sw.WriteLine(objloop.ToString());
                    }
                    finally
                    {
                        sw.Close();
                        fs.Close();
                    }
                }
                catch (Exception E)
                {
                    // Any failure to create or write the log file is caught here, so it does not
                    // reach the caller.
                    string sErr = E.Message;
                }
                #endregion
            }
        }

        /// <summary>
        /// Inserts each message at the top of lbInfo and also copies it to lbErr when it contains
        /// one of the localized download-error texts.
        /// </summary>
        void AppLog(string loginfo)
        {
            // Calls from the downloader's thread are sent to the UI thread and handled there again
            // by the same method.
            if (lbInfo.InvokeRequired)
            {
                var d = new AppLogCallback(AppLog);
                lbInfo.Invoke(d, new object[] { loginfo });
            }
            else
            {
                // When the count is above 1000, the entry at index 1000 is removed before the
                // insert, so the list stays at 1001 entries at most and the oldest lines drop off
                // the bottom.
                if (lbInfo.Items.Count > 1000)
                    lbInfo.Items.RemoveAt(1000);
                lbInfo.Items.Insert(0, loginfo);
                // Each error text is looked up in the language resource, falling back to the
                // built-in MessageResource string.
                string sDLE1 = MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_004", MessageResource.ResourceManager.GetString("STR_Rac2000Download_004"));
                string sDLE3 = MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_006", MessageResource.ResourceManager.GetString("STR_Rac2000Download_006"));
                string sDLE5 = MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_008", MessageResource.ResourceManager.GetString("STR_Rac2000Download_008"));
                string sDLE7 = MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_010", MessageResource.ResourceManager.GetString("STR_Rac2000Download_010"));
                string sDLE9 = MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_012", MessageResource.ResourceManager.GetString("STR_Rac2000Download_012"));
                string sDLE11 = MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_013", MessageResource.ResourceManager.GetString("STR_Rac2000Download_013"));
                string sDLE12 = MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_016", MessageResource.ResourceManager.GetString("STR_Rac2000Download_016"));
                string sDLE18 = MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_019", MessageResource.ResourceManager.GetString("STR_Rac2000Download_019"));
                string sDLE20 = MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_021", MessageResource.ResourceManager.GetString("STR_Rac2000Download_021"));
                string sDLE23 = MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_024", MessageResource.ResourceManager.GetString("STR_Rac2000Download_024"));
                string sDLE24 = MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_025", MessageResource.ResourceManager.GetString("STR_Rac2000Download_025"));

                // IndexOf must be greater than 0, so an error text only counts when at least one
                // character comes before it in the message.
                if (loginfo.IndexOf(sDLE1) > 0 || loginfo.IndexOf(sDLE3) > 0 || loginfo.IndexOf(sDLE5) > 0
                   || loginfo.IndexOf(sDLE7) > 0 || loginfo.IndexOf(sDLE9) > 0 || loginfo.IndexOf(sDLE11) > 0
                   || loginfo.IndexOf(sDLE12) > 0 || loginfo.IndexOf(sDLE18) > 0 || loginfo.IndexOf(sDLE20) > 0
                   || loginfo.IndexOf(sDLE23) > 0 || loginfo.IndexOf(sDLE24) > 0)
                    lbErr.Items.Insert(0, loginfo);
            }
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal; a null value
        /// becomes an empty string.
        /// </summary>
        private static string SqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// A card reported as "DELOK" has its AuthDevice row removed; any other success stamps the
        /// current time and date and sets DLFlag to 'OK' with the reported status.
        /// </summary>
        void ucUpdateOK(SDKLibrary.NormalCard nCard)
        {
            string sSql = "";
            if (nCard.DLStatus == "DELOK")
            {
                sSql = "DELETE FROM AuthDevice WHERE emp_id='" + SqlText(nCard.EmpID) + "' and Card_Id='" + SqlText(nCard.CardID) + "' and DeployDevice_id='" + SqlText(nCard.DeviceID) + "'";
            }
            else
            {
                sSql = "UPDATE AuthDevice SET LastSuccessTime='" + System.DateTime.Now.ToString("HH:mm:ss") + "',LastSuccessDate='" + System.DateTime.Now.ToString("yyyy-MM-dd") + "',DLFlag='OK', DLStatus='" + SqlText(nCard.DLStatus) + "' WHERE emp_id='" + SqlText(nCard.EmpID) + "' and Card_Id='" + SqlText(nCard.CardID) + "' and DeployDevice_id='" + SqlText(nCard.DeviceID) + "'";
            }
            this.op.ExecuteNoQuery(sSql);
        }

        /// <summary>
        /// Marks the row with DLFlag 'X' and the reported status, writing the current time and date
        /// into the same LastSuccess columns as a success.
        /// </summary>
        void ucUpdateFail(SDKLibrary.NormalCard nCard)
        {
            string sSql = "UPDATE AuthDevice SET LastSuccessTime='" + System.DateTime.Now.ToString("HH:mm:ss") + "',LastSuccessDate='" + System.DateTime.Now.ToString("yyyy-MM-dd") + "',DLFlag='X', DLStatus='" + SqlText(nCard.DLStatus) + "' WHERE emp_id='" + SqlText(nCard.EmpID) + "' and Card_Id='" + SqlText(nCard.CardID) + "' and DeployDevice_id='" + SqlText(nCard.DeviceID) + "'";
            this.op.ExecuteNoQuery(sSql);
        }

        /// <summary>
        /// Writes target into every element of dest in place and returns that same array.
        /// </summary>
        private byte[] FillByte(byte[] dest, byte target)
        {
            for (int i = 0; i < dest.Length; i++)
                dest[i] = target;
            return dest;
        }

        /// <summary>
        /// Only sets the flag after the user confirms; the device loop sees it at its next 50 ms
        /// poll or before the next device.
        /// </summary>
        private void tsbStopDownload_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(CommLibrary.CommMsg.GetUniqueText("APP_LorsaTiaV4_StringResource_String_STR_ucRAC2000DownLoad_004"), CommLibrary.CommMsg.GetUniqueText("APP_LorsaTiaV4_StringResource_String_STR_ucRAC2000DownLoad_005"), MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                _stopDownload = true;
            }
        }


        /// <summary>
        /// Clears both log lists; the file written at the end of a run only contains what lbInfo
        /// still holds by then.
        /// </summary>
        private void toolStripButtonClear_Click(object sender, EventArgs e)
        {
            lbInfo.Items.Clear();
            lbErr.Items.Clear();
        }

        /// <summary>
        /// The timer is switched off before the download so a run started by doDirectDL happens
        /// once, 1000 ms after it was enabled.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            doDownLoad();
        }
    }
}
