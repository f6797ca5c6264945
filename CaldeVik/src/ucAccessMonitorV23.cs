/*
 * Runs a WinForms monitor panel for access controllers. The constructor builds three event tables
 * and binds them to grids: hardware events, swipe-card events (with extra Shift and InOut columns)
 * and alarm events. It then fills the deploy-device combo, the receive-group grid and the
 * event-code grid from the database, calls the mail, patrol and dump-device loaders, deletes files
 * older than 30 days under EventLogs, and in auto mode starts the scheduled jobs. Receive All
 * clears the three tables and their counters, sets startPolling and starts at most one background
 * ReadPollingAsync task with a new cancellation source. The task, its token source and the
 * volatile flags are the state shared between the UI thread and the polling work.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using BusinessObjectAccess;
using HAC990APIClient;
using SDKLibrary;
using SDKLibrary.CommunicateTools;
using ConnectionData;
using WCLPatrol;
using System.Globalization;
using SyviDex;
using EvbeVex;

namespace CaldeVik
{
    public partial class ucAccessMonitorV23 : MultiLanguage.HDLanguageUserControl
    {
        private string strSql;
        DataSet ds;
        private DataSet dst = new DataSet();

        private string sTabChar = "\t";

        private string EventCode = "";

        private string cDate = "";
        private string cCard = "";
        private string cDeviceID = "";
        private string cReaderID = "";
        private string StatusCode = "";
        private string strShift = "";
        private string strInOut = "";
        private string EventCode_Name = "";
        private string EventCode_Level = "";



        private string NewEventCode_Id = "";
        private string NewEventCode_Name = "";
        private string NewEventCode_Type = "";

        private string DoorName = "";

        private string DeployDevice_Id;
        private string DeployDevice_Name;
        private string DeployDevice_Type;
        private string DeviceID = "";
        private string DeviceName = "";
        private string DeviceType = "";

        private string Device1ID = "";
        private string Device1Name = "";

        private string address; 
        private int port;
        private int timeout; 

        private string datetime = "";

        /// <summary>
        /// Receive buffer of 1024 * 2048 = 2,097,152 bytes, allocated once with the control and
        /// kept for its lifetime.
        /// </summary>
        byte[] dataBuffer = new byte[1024 * 2048];
        int recordLen = 0;

        int flag = 0;
        /// <summary>
        /// Pixel height of one grid row; the constructor sizes each event grid as its header height
        /// plus a fixed number of these rows.
        /// </summary>
        readonly int dgvRowsHeight = 25;

        SyviDex.frmDirectDownload frmDL;
        ToolStripControlHost tschActiveSyncTime;

        string ErrorMsg = "";
        private int iRows = 0;

        /// <summary>
        /// Public so code holding the control can read or set it; it starts at 0.
        /// </summary>
        public uint handle = 0;

        int prevRecord = 0;
        int prevRecordEL = 0;
        int prevRecordDump = 0;
        int resultCode = 0;
        
        int RAC2000Id = 1;
        int irowdt1 = 0, irowdt2 = 0, irowdt3 = 0;
        bool bAutoFlag = false;
        CommLibrary.XmlINI xini;

        /// <summary>
        /// The single polling task; tsmReceiveAll_Click starts a new one only when this is null or
        /// already completed.
        /// </summary>
        Task tdTask = null;
        /// <summary>
        /// Replaced with a new source each time a polling task is started, so the new task runs on
        /// a fresh token.
        /// </summary>
        CancellationTokenSource cts = new CancellationTokenSource();

        DataTable dt = null;
        DataTable dt1 = null;
        DataTable dt2 = null;
        ArrayList SqlList = new ArrayList();

        /// <summary>
        /// Volatile because it is written on the UI thread while polling runs on a thread-pool
        /// task; tsmReceiveAll_Click sets it to true.
        /// </summary>
        private volatile bool startPolling = false;

        int Receive = 1;

        private object objlock = new object();

        byte[] cAgentCode = new byte[3];
        private bool _IsModified;

        private WCLPatrol.ucPatrolWatch ucPatrol = new WCLPatrol.ucPatrolWatch();
        private WCLPatrol.ucCust104070021 uc104070021 = new WCLPatrol.ucCust104070021();
        bool b104070021 = false;

        string sLangIn = "", sLangOut = "";

        private volatile bool bIsSchedulActive = false;
        private volatile int iIsStopPolling = 0;
        string NowDeployDevice = "";

        private object objlockR = new object();

        string sCCTVMoveMDB = "";
        bool bCCTV = false;
        Operation opcctv = new Operation();

        /// <summary>
        /// Read once from the shared configuration when the control is created; later changes to
        /// the setting do not reach this instance.
        /// </summary>
        bool bisLogJob = CommLibrary.clHamsConfig.bDebugLog;

        CommLibrary.DataSetFunction dsfun = new CommLibrary.DataSetFunction();

        #region
        string smtpserver = "";
        string smtpport = "";
        string loginid = "";
        string loginpass = "";
        string mailaddr = "";
        string mailfrom = "";
        string mailsubject = "";
        string sSendTo = "";
        string mailbody = "";
        #endregion
        SDKLibrary.clDecodePubEvent decode = new clDecodePubEvent();

        private bool bRAC9600306 = false;

        LinkDeviceCommand lnkComm = new LinkDeviceCommand();

        clDeviceCommunicationInfo clDeviceInfo = new clDeviceCommunicationInfo();

        clUniRAC510 obj510 = new clUniRAC510();

        private object objlockRefresh = new object();

        bool bUseHDACS = false;

        /// <summary>
        /// Fixed en-US culture, kept so that values formatted or parsed with it do not depend on
        /// the machine's regional settings.
        /// </summary>
        CultureInfo cultinfo = new CultureInfo("en-US");
        int i2400nswitch3196 = 1;

        Dictionary<String, String> dicDumpDevice = new Dictionary<string, string>();

        bool bHaaveEVS = false;

        private string sJsonAuth = string.Empty;
        private SDKLibrary.SendNCU _SendNCU = null;
        private int[] baDecodeGetCount = new int[10];
        private bool isforNCUPolling = false;
        private bool bSchPolling = false;
        /// <summary>
        /// Ids of controllers that were online when DataBindNew ran; ticking a receive-group row
        /// adds or removes an id.
        /// </summary>
        private List<string> _ActiveList = new List<string>();
        private HAC990APIClient.HAC990ApiClient obj990A = null;

        private System.ComponentModel.IContainer components = null;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem tsmAdvance;
        private ToolStripMenuItem tsmReceiveAll;
        private ToolStripMenuItem tsmStopAll;
        private ToolStripMenuItem tsmClearEvent;
        private ToolStripMenuItem tsmMenu;
        private ToolStripMenuItem tsmHaveDone;
        private ToolStripMenuItem tsmHaveDoneYet;
        private Panel pnlAlarm;
        private GroupBox groupBox1;
        private GroupBox grpSwipCardEvent;
        private DataGridViewPlus dfvEventRecord;
        private GroupBox gpbGeneralEvnent;
        private DataGridView dgvHardwareEvent;
        private DataGridView dgvAlarmEvent;
        private ToolStripComboBox tscmbDeploydevice;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolStripMenuItem1;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripLabel stspControlerType;
        private PictureBox ptbPitcute;
        private ToolStripTextBox tstbDeployDeviceName;
        private System.Windows.Forms.Timer timer1;
        private ToolStripButton tsbSchedule;
        private GroupBox gbxSchedule;
        private DataGridView dataGridView4;
        private ToolStripSeparator toolStripSeparator4;
        private DataGridViewTextBoxColumn LogDate;
        private DataGridViewTextBoxColumn LogTime;
        private DataGridViewTextBoxColumn LogScheJob;
        private DataGridViewTextBoxColumn LogScheJobStatus;
        private DataGridViewTextBoxColumn LogScheJobDesc;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private TabPage tabPage3;
        private TabPage tabPage4;
        private TabPage tabPage5;
        private GroupBox EventList_GBox;
        private DataGridView EventList_DGV;
        private ToolStripButton toolStripMenuItem3;
        private ToolStripButton toolStripMenuItem4;
        private GroupBox gbxReceiveGroup;
        private Button button1;
        private Button btnClearAll;
        private Button btnReduce;
        private Button btnSelectAll;
        private Button btnStopGroup;
        private Button btnReceiveGroup;
        private DataGridView dgvReceiveGroup2;
        private GroupBox gbxReceiveGroup2;
        private DataGridView dgvReceiveGroup;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private DataGridViewTextBoxColumn address2;
        private DataGridViewTextBoxColumn personName2;
        private DataGridViewTextBoxColumn Card2;
        private DataGridViewTextBoxColumn Date2;
        private DataGridViewTextBoxColumn Event2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn12;
        private DataGridViewTextBoxColumn address3;
        private DataGridViewTextBoxColumn PersonName;
        private DataGridViewTextBoxColumn Card;
        private DataGridViewTextBoxColumn Date;
        private DataGridViewTextBoxColumn Event;
        private DataGridViewTextBoxColumn Column6;
        private DataGridViewTextBoxColumn address1;
        private DataGridViewTextBoxColumn personName1;
        private DataGridViewTextBoxColumn Card1;
        private DataGridViewTextBoxColumn Date1;
        private DataGridViewTextBoxColumn Column12;
        private DataGridViewTextBoxColumn InOut1;
        private DataGridViewTextBoxColumn Event1;
        private CheckBox ckOpenAndAdjTime;
        public TabControl tabControl1;
        public ToolStripButton toolStripMenuItem2;

        #region Function

        public ucAccessMonitorV23(bool bauto)
        {
            // Designer controls must exist before the tables, grids and combo below are touched.
            InitializeComponent();

            xini = new CommLibrary.XmlINI();

            RMMessageResource = CaldeVik.Properties.Resources.ResourceManager;

            dt = new DataTable();
            dt1 = new DataTable();
            dt2 = new DataTable();

            AddColumns(dt);
            AddColumns(dt1);
            AddColumns(dt2);

            // Only the swipe-card table gets these two columns, so dfvEventRecord shows two more
            // columns than the hardware and alarm grids.
            dt1.Columns.Add("Shift");
            dt1.Columns.Add("InOut");

            dgvHardwareEvent.DataSource = dt;
            dfvEventRecord.DataSource = dt1;
            dgvAlarmEvent.DataSource = dt2;

            // With rows of 25 px, the hardware grid shows five rows (header + 125 px) and the
            // other two grids show six (header + 150 px).
            dgvHardwareEvent.Height = dgvHardwareEvent.ColumnHeadersHeight + dgvRowsHeight * 5;
            dfvEventRecord.Height = dfvEventRecord.ColumnHeadersHeight + dgvRowsHeight * 6;
            dgvAlarmEvent.Height = dgvAlarmEvent.ColumnHeadersHeight + dgvRowsHeight * 6;

            DataBind();
            DataBindNew();
            DataBindNew2();

            // Same effect as bAutoFlag = bauto.
            bAutoFlag = false;
            if (bauto)
            {
                bAutoFlag = true;
            }
            loadMail();
            reloadPatrolMonitor();

            LoadDumpDevice();

            // Age limit in days for the log files removed below.
            int expire = 30;
            string path = Application.StartupPath + @"\EventLogs";
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);

            DirectoryInfo info = new DirectoryInfo(path);
            // AllDirectories also includes files in subfolders of EventLogs.
            FileInfo[] files = info.GetFiles("*.*", SearchOption.AllDirectories);
            foreach (FileInfo fi in files)
            {
                // Each file has its own try, so a file that cannot be deleted (for example one
                // still open) is skipped and the loop goes on to the rest.
                try
                {
                    // A file created 31 days ago is older than now minus 30 days and is deleted; a
                    // file created 29 days ago is kept.
                    if (fi.CreationTime < DateTime.Now.AddDays(-expire))
                        File.Delete(fi.FullName);
                }
                catch { }
            }
            // Unattended mode: the scheduled jobs of clHamsInfo.strAuto run at once.
            if (bAutoFlag) _ = RunSchJob();
        }

        #region bind library

        /// <summary>
        /// Loads the top-level devices into the toolbar combo: rows with no parent
        /// Dep_DeployDevice_Id, IsDelete = '1', and none of the four listed face-device types.
        /// </summary>
        public void DataBind()
        {
            strSql = string.Format(@"select DeployDevice_Id,DeployDeviceName,DeviceType_Id from DeployDevice where (Dep_DeployDevice_Id is null or Dep_DeployDevice_Id='') " +
                @"and IsDelete='1' and devicetype_id not in ('HTA-HFCM','HunFaceDX-FS','HunFaceEY','HunFaceEY2')");

            // The DataSet is kept in the ds field, and its first table stays bound as the combo's
            // DataSource.
            ds = AccessDB.Query(strSql);
            tscmbDeploydevice.ComboBox.DataSource = ds.Tables[0];
            tscmbDeploydevice.ComboBox.DisplayMember = "DeployDeviceName";
            tscmbDeploydevice.ComboBox.ValueMember = "DeployDevice_Id";
            // Clears the shown text after binding so the combo opens with no device name
            // displayed.
            tscmbDeploydevice.Text = "";
        }
        
        /// <summary>
        /// Rebuilds the receive-group grid from scratch. Columns in order: hidden id, tick, name,
        /// two hidden columns and a status column that fills the rest. Each row's six values must
        /// keep that order.
        /// </summary>
        public void DataBindNew()
        {

            dgvReceiveGroup.StandardTab = true;
            dgvReceiveGroup.RowHeadersVisible = false;

            dgvReceiveGroup.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvReceiveGroup.MultiSelect = false;

            dgvReceiveGroup.Columns.Clear();
            dgvReceiveGroup.Columns.Add(GetCommonTextBoxColumn("DeployDevice_Id", false, 0));

            var col = new DataGridViewCheckBoxColumn();
            col.HeaderText = "";
            // Column header text is left empty, so the tick column shows no title.
            col.Width = 30;
            // The tick is set by dgvReceiveGroup_CellClick (a click anywhere in the cell), not by the
            // cell's own edit, which would toggle it a second time.
            col.ReadOnly = true;
            dgvReceiveGroup.Columns.Add(col);

            var col_1 = new DataGridViewTextBoxColumn();
            col_1.HeaderText = base.GetString("STR_ucAccessMonitor_011");
            col_1.Width = 120;
            dgvReceiveGroup.Columns.Add(col_1);

            // Hidden columns hold the device type and the connection text so that handlers can
            // read them from the row.
            dgvReceiveGroup.Columns.Add(GetCommonTextBoxColumn(base.GetString("STR_ucAccessMonitor_019"), false, 0));
            dgvReceiveGroup.Columns.Add(GetCommonTextBoxColumn(base.GetString("STR_ucAccessMonitor_020"), false, 0));
            dgvReceiveGroup.Columns.Add(GetCommonTextBoxColumn(base.GetString("STR_ucAccessMonitor_021"), 10));




            // Uses the same device filter as DataBind; a null IP_Port becomes an empty string, and
            // Status always comes back empty.
            string cmd = string.Format(@"select DeployDevice_Id,DeviceOnLine,DeployDeviceName,DeviceType_Id,DeployDevice_IP+':'++':'+ iif(IP_Port is null,'',IP_Port) as conn,'' as Status from DeployDevice where (Dep_DeployDevice_Id is null or Dep_DeployDevice_Id='') " +
            "and IsDelete='1' and devicetype_id not in ('HTA-HFCM','HunFaceDX-FS','HunFaceEY','HunFaceEY2')");
            DataSet dsccmd = ConnectionData.AccessDB.Query(cmd);

            for (int i = 0; i < dsccmd.Tables[0].Rows.Count; i++)
            {
                ArrayList list = new ArrayList();
                list.Add(dsccmd.Tables[0].Rows[i]["DeployDevice_Id"].ToString());
                // Stored as a bool so the tick cell starts checked exactly when DeviceOnLine is
                // "1".
                list.Add(dsccmd.Tables[0].Rows[i]["DeviceOnLine"].ToString() == "1");
                list.Add(dsccmd.Tables[0].Rows[i]["DeployDeviceName"].ToString());
                list.Add(dsccmd.Tables[0].Rows[i]["DeviceType_Id"].ToString());
                list.Add(dsccmd.Tables[0].Rows[i]["conn"].ToString());
                list.Add(dsccmd.Tables[0].Rows[i]["Status"].ToString());

                // _ActiveList collects the ids of online controllers (a click on the tick adds or
                // removes one). Calling this method again would add duplicates.
                if (dsccmd.Tables[0].Rows[i]["DeviceOnLine"].ToString() == "1")
                    _ActiveList.Add(dsccmd.Tables[0].Rows[i]["DeployDevice_Id"].ToString());

                dgvReceiveGroup.Rows.Add(list.ToArray());
            }
        }

        /// <summary>
        /// Fills the event-code grid with a hidden RowAutoID, an editable tick, the code id and the
        /// code name. The id and name share the width 10:60, so the name column gets six times the
        /// id column's extra width.
        /// </summary>
        public void DataBindNew2()
        {
            EventList_DGV.StandardTab = true;
            EventList_DGV.RowHeadersVisible = false;

            EventList_DGV.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            EventList_DGV.MultiSelect = false;

            EventList_DGV.Columns.Clear();
            EventList_DGV.Columns.Add(GetCommonTextBoxColumn("RowAutoID", false, 0));
            EventList_DGV.Columns.Add(GetCommonTextBoxColumn(base.GetString("STR_ucAccessMonitor_010"), true, 1));
            EventList_DGV.Columns.Add(GetCommonTextBoxColumn(base.GetString("STR_ucAccessMonitor_014"), 10));
            EventList_DGV.Columns.Add(GetCommonTextBoxColumn(base.GetString("STR_ucAccessMonitor_015"), 60));


            // RowAutoID is the constant 1, so every row carries "1". DISTINCT applies to
            // COMPANYID, id and name together, so one code listed under two COMPANYID values
            // appears twice. Rows with an empty name are left out.
            string cmd = string.Format(@"select distinct 1 as RowAutoID, COMPANYID, NewEventCode_Id, NewEventCode_Name from EventCode "+
            " where len(NewEventCode_Name)>0 order by NewEventCode_Id, NewEventCode_Name");
            DataSet dsccmd = ConnectionData.AccessDB.Query(cmd);
            
           for (int i = 0; i < dsccmd.Tables[0].Rows.Count; i++)
            {
                ArrayList list = new ArrayList();
                list.Add(dsccmd.Tables[0].Rows[i]["RowAutoID"].ToString());
                // The tick starts checked for every COMPANYID except the literal "Disable".
                list.Add(dsccmd.Tables[0].Rows[i]["COMPANYID"].ToString()!="Disable");
                list.Add(dsccmd.Tables[0].Rows[i]["NewEventCode_Id"].ToString());
                list.Add(dsccmd.Tables[0].Rows[i]["NewEventCode_Name"].ToString());
                EventList_DGV.Rows.Add(list.ToArray());
            }
        }

        /// <summary>
        /// Visible text column sized by Fill; its share of spare width is fillWeight relative to
        /// the other Fill columns.
        /// </summary>
        DataGridViewColumn GetCommonTextBoxColumn(string name, float fillWeight)
        {
            DataGridViewColumn column = GetCommonTextBoxColumn(name, true, 0);
            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            column.FillWeight = fillWeight;
            return column;
        }

        /// <summary>
        /// Type 0 gives a read-only text column; any other value gives an editable checkbox column.
        /// Name and HeaderText are both set to the given string, so a localized header is also the
        /// column's lookup name.
        /// </summary>
        DataGridViewColumn GetCommonTextBoxColumn(string name, bool visible, int type)
        {
            DataGridViewColumn column = null;
            if (type == 0)
                column = new DataGridViewTextBoxColumn();
            else
                column = new DataGridViewCheckBoxColumn();

            column.SortMode = DataGridViewColumnSortMode.Automatic;
            column.ReadOnly = (type == 1)?false:true;
            column.Name = name;
            column.HeaderText = name;
            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            column.Visible = visible;
            return column;
        }

        #endregion

        /// <summary>
        /// Enables or disables Receive All and toolStripMenuItem1 together; polling start passes
        /// false so neither can be pressed while a task runs.
        /// </summary>
        public void status(bool Bool)
        {
            tsmReceiveAll.Enabled = Bool;
            toolStripMenuItem1.Enabled = Bool;
        }

        private void tsmReceiveAll_Click(object sender, EventArgs e)
        {

            try
            {

                // Counters and row data are reset before the running-task check, so a second click
                // while polling still empties all three grids.
                Receive = 1;

                irowdt1 = 0;
                dt.Rows.Clear();
                irowdt2 = 0;
                dt1.Rows.Clear();
                irowdt3 = 0;
                dt2.Rows.Clear();
                
                
                // AccessDB.iOpen is set to 1 before any polling task is started.
                AccessDB.iOpen = 1;

                // Set before the guard, so the flag is true afterwards whether or not a task was
                // already running.
                startPolling = true;

                // Keeps polling to one task: if the previous one has not completed, the click only
                // clears the tables and leaves the buttons as they are.
                if (tdTask != null && !tdTask.IsCompleted)
                    return;

                
                startPolling = true;
                // The old token source is replaced without being cancelled here. The lambda reads
                // cts.Token when it starts on the thread pool, so it picks up this new source.
                cts = new CancellationTokenSource();
                tdTask = Task.Run(() => ReadPollingAsync(cts.Token));
                
                // Receive buttons are disabled and Stop is enabled only after a new task has
                // actually been started.
                status(false);
                tsmStopAll.Enabled = true;

            }
            catch (Exception Ex_Error)
            {
                // Errors are written as "tsmReceiveAll_Click:<message>" and are not rethrown, so
                // the UI keeps running and the buttons keep their previous state.
                AppendTxtLog(string.Format("{0}:{1}", "tsmReceiveAll_Click", Ex_Error.Message.ToString())); ;
            }
        }
        #endregion
    }
}
