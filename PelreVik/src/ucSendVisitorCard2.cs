/*
 * Sets up a visitor-card screen. At load it fills labels and grid headers with translated text,
 * reads the default visiting hours and a device model name from the parameter table, fills the
 * employee list, and binds two grids of door and elevator entries whose checkbox marks an entry as
 * public. The model name sets tShow, which decides where the elevator grid reads from at load and
 * which table tsbSavePublic_Click writes to, so the load handler must run before any save. Saving
 * reads each checkbox back as "1" or "0" and sends one UPDATE per row through the shared Operation
 * instance, doors first and then elevators. Query text is built by joining strings, with text from
 * the search box and the grid having its single quotes doubled.
 */
using System;
using System.Collections.Generic;
using MultiLanguage;
using System.Windows.Forms;
using System.Data;
using BusinessObjectAccess;
using System.Collections;
using System.Drawing;
using CommLibrary;
using HAMSCommData;
using System.Drawing.Printing;
using Gma.QrCodeNet.Encoding;
using Gma.QrCodeNet.Encoding.Windows.Forms;
using ZenviRex;
using SydeLia;

namespace PelreVik
{
    public partial class ucSendVisitorCard2 : HDLanguageUserControl
    {
        #region 字段
        /// <summary>
        /// Shared query text, reused by several steps in turn, so each step sets it again before
        /// use.
        /// </summary>
        string strSql;
        int iRows;
        bool RetureBool;

        /// <summary>
        /// Holds the employee list result from load, which stays bound to dgvEmp. The elevator step
        /// of load declares its own local ds, so that query does not replace this one.
        /// </summary>
        DataSet ds;
        DataSet dsReport;
        System.Data.DataTable dt;
        DataRow drow;
        string ErrorMsg = "";


        string strCardId = "";
        string strCardUseNo = "";
        int status = 1;
        ArrayList ListSql;
        /// <summary>
        /// Default visiting window covers the whole day, from 00:00 to 23:59.
        /// </summary>
        string strVisitStartTime = "00:00";
        string strVisitEndTime = "23:59";

        MailData struMail;

        /// <summary>
        /// Operation instance created with the control and shared by refresh_PublicList and both
        /// save batches: ExecuteQuery returns a DataSet for the grids and ExecuteNoQuery takes the
        /// queued UPDATE list.
        /// </summary>
        BusinessObjectAccess.Operation op = new Operation();
        Font printFont;
        Font titleFont;
        Image pringIMG;
        #endregion
        /// <summary>
        /// Elevator mode from the device model name: 0 default, 1 HDE-200, 2 HDE-960/970, 3
        /// HAC-101. Both loading and saving depend on it.
        /// </summary>
        int tShow = 0;
        /// <summary>
        /// Elevator time module code, set from tShow during load.
        /// </summary>
        string strELVTimeModule  = "1";

        #region 控件
        /// <summary>
        /// Container the designer code uses for components that need disposing along with the
        /// control.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private TabControl tbcTempCard;
        private TabPage tpgSendVisitorCard;
        private TabPage tpgMagVisitorCard;
        private ToolStrip toolStrip2;
        private ToolStripButton tsbInsert;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton tsbEdit;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripButton tsbDelete;
        private ToolStripSeparator toolStripSeparator6;
        private DataGridView dgvTempCardManage;
        private ToolStrip toolStrip3;
        private ToolStripButton tspNew;
        private ToolStripButton tspEdit;
        private ToolStripButton tspDelete;
        private ToolStripButton tspSave;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripButton tspCancel;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripSeparator toolStripSeparator12;
        private DataGridViewTextBoxColumn Column9;
        private DataGridViewTextBoxColumn Column7;
        private DataGridViewTextBoxColumn Column8;
        private DataGridViewTextBoxColumn Column12;
        private TabPage tabPage1;
        private DataGridView dgvVisitReport;
        private DataGridViewTextBoxColumn colVisitName;
        private DataGridViewTextBoxColumn colEmpName;
        private DataGridViewTextBoxColumn colEmpDept;
        private DataGridViewTextBoxColumn colEmpCompany;
        private DataGridViewTextBoxColumn Column19;
        private DataGridViewTextBoxColumn colVisitCardNo;
        private DataGridViewTextBoxColumn colVisitDate;
        private DataGridViewTextBoxColumn colVisitTime;
        private DataGridViewTextBoxColumn colLeaveDate;
        private DataGridViewTextBoxColumn colLeaveTime;
        private TabPage tabPage2;
        private GroupBox grpElv;
        private GroupBox grpDoor;
        private ToolStrip toolStrip9;
        private ToolStripButton tsbSavePublic;
        private ToolStripSeparator toolStripSeparator21;
        /// <summary>
        /// Door list, bound by refresh_PublicList to AuthGroupDU rows of type HAMS. The save step
        /// reads its PKeyDoor, chkboxDoor and PKeyNameDoor cells, so renaming these columns breaks
        /// the save.
        /// </summary>
        private DataGridView dgvPubDoor;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel pnlVisitorBrowse;
        private ToolStrip toolStrip6;
        private ToolStripButton tsbQRCode;
        private ToolStripSeparator toolStripSeparator18;
        private ToolStripButton tsbPrintQR;
        private ToolStripSeparator toolStripSeparator19;
        private ToolStripButton tsbSendmail;
        private ToolStripSeparator toolStripSeparator20;
        private QrCodeImgControl qrCodeImgControl1;
        private GroupBox gpbVisitorCard;
        private DataGridView dgvVisitorCard;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn card_id;
        private DataGridViewTextBoxColumn Column10;
        private DataGridViewTextBoxColumn emp_id;
        private ToolStrip toolStrip8;
        private ToolStripButton toolStripButton5;
        private ToolStripSeparator toolStripSeparator16;
        private ToolStripButton tsbDeleteVisitorCard;
        private ToolStripSeparator toolStripSeparator17;
        private GroupBox groupBox1;
        private DataGridView dgvVisitorData;
        private ToolStrip toolStrip5;
        private ToolStripButton tsbCancelVisitorCard;
        private ToolStripSeparator toolStripSeparator15;
        private ToolStripButton tsbRefreshVisitorRecord;
        private ToolStripSeparator toolStripSeparator13;
        private ToolStripButton tsbVisitorAuth;
        private ToolStripSeparator toolStripSeparator22;
        private Panel pnlVisitorSet;
        private GroupBox gpbVisitor;
        private Label label8;
        private Button btnCancelVisitor;
        private Label label7;
        private Label label6;
        private Label label5;
        private Label label4;
        private TextBox txtVisitorEMail;
        private Label label3;
        private DateTimePicker dateTimePicker2;
        private Label label2;
        private DateTimePicker dateTimePicker1;
        private Label label1;
        private TextBox txtVisitorTel;
        private Label lblVisitorTel;
        private TextBox txtCompany;
        private Label lblVisitorCompany;
        private TextBox txtVisitorID;
        private Label lblVisitorID;
        private TextBox txtVisitorName;
        private Label lblVisitorName;
        private ToolStrip toolStrip4;
        private ToolStripButton tsbSetUp;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton tsbCancel;
        private ToolStripSeparator toolStripSeparator7;
        private Panel pnlEmp;
        private DataGridView dgvEmp;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column11;
        private ToolStrip toolStrip1;
        private ToolStripLabel tslName;
        private ToolStripTextBox stbName;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton tsbSearch;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton tsbQueryHistory;
        private Label lblQRInfo;
        private DataGridViewTextBoxColumn Visitor_CName;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn Column4;
        private DataGridViewTextBoxColumn Column5;
        private DataGridViewTextBoxColumn Column18;
        private DataGridViewTextBoxColumn VisitorCard;
        private DataGridViewTextBoxColumn Column13;
        private DataGridViewTextBoxColumn Column14;
        private DataGridViewTextBoxColumn Column17;
        private DataGridViewTextBoxColumn Column15;
        private DataGridViewTextBoxColumn Column16;
        private DataGridViewTextBoxColumn Visitor_Id;
        private DataGridViewTextBoxColumn VisitorCard_EmpID;
        private TabPage tabPage3;
        private ToolStrip toolStrip15;
        private ToolStripButton tsbPrint;
        private ToolStripButton tsbText;
        private ToolStripButton tsbExcel;
        private ToolStripSeparator toolStripSeparator32;
        private Panel panel1;
        private ToolStrip toolStrip13;
        private ToolStripLabel tslDate_0;
        private ToolStripTextBox tstDate;
        private ToolStripButton toolStripButton1;
        private ToolStripLabel toolStripLabel3;
        private ToolStripTextBox tstEndDate;
        private ToolStripButton toolStripButton3;
        private ToolStripSeparator toolStripSeparator24;
        private DateTimePicker dtEnd;
        private ToolStrip toolStrip11;
        private ToolStripLabel toolStripLabel2;
        private DateTimePicker dtStart;
        private ToolStrip toolStrip10;
        private ToolStripLabel tslDate;
        private ToolStrip toolStrip14;
        private ToolStripLabel lblSwipeName;
        private ToolStripTextBox txtSwipeName;
        private ToolStripSeparator toolStripSeparator31;
        private ToolStripLabel lblSwipePhone;
        private ToolStripTextBox txtSwipePhone;
        private ToolStripSeparator toolStripSeparator30;
        private ToolStripButton tsbQuerySwipe;
        private ToolStripSeparator toolStripSeparator25;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn15;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn16;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn17;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn18;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn19;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn20;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn21;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn22;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn23;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn24;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn27;
        public SaveFileDialog saveFile;
        private PrintDocument printDocument;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn28;
        private PrintDialog printDialog;
        private CommLibrary.DGVShowSN dgvSwipCard;
        private ToolStrip toolStrip17;
        private ToolStripLabel lblCitaName;
        private ToolStripTextBox txtCitaName;
        private ToolStripSeparator toolStripSeparator29;
        private ToolStripLabel lblCitaPhone;
        private ToolStripTextBox txtCitaPhone;
        private ToolStripSeparator toolStripSeparator33;
        private ToolStripSeparator toolStripSeparator34;
        private ToolStripLabel lblCitaCompany;
        private ToolStripTextBox txtCitaCompnay;
        private ToolStripButton tsbQueryCita;
        private ToolStripButton tsbPrintCita;
        private Panel panel2;
        private ToolStrip toolStrip7;
        private ToolStripLabel toolStripLabel4;
        private ToolStripTextBox toolStripTextBox2;
        private ToolStripButton toolStripButton6;
        private ToolStripLabel toolStripLabel7;
        private ToolStripTextBox toolStripTextBox5;
        private ToolStripButton toolStripButton7;
        private ToolStripSeparator toolStripSeparator14;
        private DateTimePicker dtEnd2;
        private ToolStrip toolStrip16;
        private ToolStripLabel toolStripLabel8;
        private DateTimePicker dtStart2;
        private ToolStrip toolStrip18;
        private ToolStripLabel toolStripLabel9;
        private ToolStripLabel lblSwipeCompany;
        private ToolStripTextBox txtSwipeCompany;
        private ToolStripSeparator toolStripSeparator23;
        private ToolStripButton tsbPrintSwipe;
        private ToolStripSeparator toolStripSeparator26;
        private ToolStripSeparator toolStripSeparator35;
        private ToolStripSeparator toolStripSeparator36;
        private DataGridViewTextBoxColumn PKeyDoor;
        private DataGridViewCheckBoxColumn chkboxDoor;
        private DataGridViewTextBoxColumn PKeyNameDoor;
        /// <summary>
        /// Elevator list whose source depends on tShow: AuthGroupDU rows for modes 1 and 2,
        /// ElevatorRelay rows for modes 0 and 3. In both cases the save step reads the PKeyElv1 and
        /// chkboxElv1 cells.
        /// </summary>
        private DataGridView dgvPubELV1;
        private DataGridViewTextBoxColumn PKeyElv1;
        private DataGridViewCheckBoxColumn chkboxElv1;
        private DataGridViewTextBoxColumn PKeyNameElv;
        #endregion

        /// <summary>
        /// InitializeComponent must run first because it creates every control the load handler
        /// touches. The project's resource manager is then assigned to RMMessageResource.
        /// </summary>
        public ucSendVisitorCard2()
        {
            InitializeComponent();
            RMMessageResource = Properties.Resources.ResourceManager;
        }

        /// <summary>
        /// Runs once when the control loads. In order, it sets the translated texts, removes the
        /// card-management tab, reads the visiting hours, sets the swipe date range, fills the card
        /// and employee lists, and binds the public door and elevator grids after choosing tShow.
        /// </summary>
        private void ucSendVisitorCard_Load(object sender, EventArgs e)
        {
            #region 字体设置
            // Each text comes from a CommLibrary.CommMsg lookup by key. GetTextSTRINGS and
            // GetUniqueText take different key forms, and a key is sometimes reused for an
            // unrelated control, such as one print label serving as both a column header and a
            // search label.
            tsbSetUp.Text = CommLibrary.CommMsg.GetTextSTRINGS("STR_ucUnknowReport_002");
            label1.Text = CommLibrary.CommMsg.GetTextSTRINGS("STR_ucSendVisitorCard_lable1");
            label2.Text = CommLibrary.CommMsg.GetTextSTRINGS("STR_ucSendVisitorCard_lable2");
            label3.Text = CommLibrary.CommMsg.GetTextSTRINGS("STR_ucSendVisitorCard_lable3");
            tsbRefreshVisitorRecord.Text = CommLibrary.CommMsg.GetTextSTRINGS("STR_ucSendVisitorCard_button1");
            tsbQRCode.Text = CommLibrary.CommMsg.GetTextSTRINGS("STR_ucSendVisitorCard_button2");
            tsbPrintQR.Text = CommLibrary.CommMsg.GetUniqueText("APP_ZenviRexV4_Class_ucVisitorCardReport_Text_Control_tsbPrint");
            tsbSendmail.Text = CommLibrary.CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_frmApp_006");
            tabPage1.Text = CommLibrary.CommMsg.GetTextSTRINGS("STR_ucSendVisitorCard_tabpage1");
            tabPage3.Text = CommLibrary.CommMsg.GetTextSTRINGS("STR_ucSendVisitorCard_tabpage3");

            tsbQueryCita.Text = CommLibrary.CommMsg.GetUniqueText("APP_PelreVikV4_Class_ucSendCard_Text_Control_tsbSearch");
            tsbPrintCita.Text = CommLibrary.CommMsg.GetUniqueText("APP_ZenviRexV4_Class_ucHistoryReport_Text_Control_tsbPrint");
            lblCitaName.Text = CommLibrary.CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_ucSendVisitorCard_Print2");
            lblCitaCompany.Text = CommLibrary.CommMsg.GetUniqueText("APP_ezACS_Class_frmService_Text_Control_lbl_company");
            lblCitaPhone.Text = CommLibrary.CommMsg.GetUniqueText("APP_ZenviRexV4_Class_ucDepReport_Text_Control_Column6");
            tsbCancelVisitorCard.Text = CommLibrary.CommMsg.GetUniqueText("APP_PelreVikV4_Class_ucSendVisitorCard_Text_Control_btnCancelVisitor");
            // The looked-up text is a print label, so its colons are removed before it is used as
            // a column header.
            dgvVisitorData.Columns["Column13"].HeaderText = CommLibrary.CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_ucSendVisitorCard_Print4").Replace(":", "");
            dgvVisitorData.Columns["Column14"].HeaderText = CommLibrary.CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_ucSendVisitorCard_lable1");
            dgvVisitorData.Columns["Column17"].HeaderText = CommLibrary.CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_ucSendVisitorCard_lable3");
            dgvVisitorData.Columns["Column18"].HeaderText = CommLibrary.CommMsg.GetUniqueText("APP_PelreVikV4_Class_ucSendVisitorCard_Text_Control_lblVisitorTel");
            // Column19 is looked up by name rather than by index because the index-based copy
            // below covers only columns 0 to 8.
            dgvVisitReport.Columns["Column19"].HeaderText = CommLibrary.CommMsg.GetUniqueText("APP_PelreVikV4_Class_ucSendVisitorCard_Text_Control_lblVisitorTel");

            // The report grid takes its first eight headers from the visitor grid, so those
            // headers must be set above before these lines run. Column 8 gets its own text.
            dgvVisitReport.Columns[0].HeaderText = dgvVisitorData.Columns[0].HeaderText;
            dgvVisitReport.Columns[1].HeaderText = dgvVisitorData.Columns[1].HeaderText;
            dgvVisitReport.Columns[2].HeaderText = dgvVisitorData.Columns[2].HeaderText;
            dgvVisitReport.Columns[3].HeaderText = dgvVisitorData.Columns[3].HeaderText;
            dgvVisitReport.Columns[4].HeaderText = dgvVisitorData.Columns[4].HeaderText;
            dgvVisitReport.Columns[5].HeaderText = dgvVisitorData.Columns[5].HeaderText;
            dgvVisitReport.Columns[6].HeaderText = dgvVisitorData.Columns[6].HeaderText;
            dgvVisitReport.Columns[7].HeaderText = dgvVisitorData.Columns[7].HeaderText;
            dgvVisitReport.Columns[8].HeaderText = CommLibrary.CommMsg.GetTextSTRINGS("STR_ucSendVisitorCard_lable2");


            // Copies the text the designer gave toolStripLabel9, so both date labels read the
            // same.
            tslDate.Text = toolStripLabel9.Text;
            lblSwipeName.Text = CommLibrary.CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_ucSendVisitorCard_Print2");
            lblSwipeCompany.Text = CommLibrary.CommMsg.GetUniqueText("APP_ezACS_Class_frmService_Text_Control_lbl_company");
            lblSwipePhone.Text = CommLibrary.CommMsg.GetUniqueText("APP_ZenviRexV4_Class_ucDepReport_Text_Control_Column6");
            // These two lines copy texts set a few lines above, so they must stay after the
            // tsbQueryCita and tsbPrintCita assignments.
            tsbPrintSwipe.Text = tsbPrintCita.Text;
            tsbQuerySwipe.Text = tsbQueryCita.Text;
            #endregion

            // The card-management tab is taken off at load, so it is never shown even though its
            // controls are still built.
            tbcTempCard.TabPages.Remove(tpgMagVisitorCard);
            //加载访客时间
            strSql = "select paramid,ParamCode,paramName,ParamValue from parameter where paramGroup='27'";

            // The query itself sits outside the try block below, so only reading the rows and
            // parsing the times is guarded by that empty catch.
            DataSet dsVisitTime = ConnectionData.AccessDB.Query(strSql);
            try
            {
                // The visiting hours rely on row order: the first row of parameter group 27 must
                // be id 28 (start) and the second id 29 (end). Both keep today's date and take
                // only the time, so a stored "08:30" becomes today 08:30:00 and the end gets :59
                // seconds. A missing row or a bad time is swallowed and the pickers keep their
                // earlier values.
                if (dsVisitTime.Tables[0].Rows[0]["ParamId"].ToString() == "28")
                {
                    dateTimePicker1.Value = Convert.ToDateTime(dateTimePicker1.Value.ToString("yyyy-MM-dd") + " " + dsVisitTime.Tables[0].Rows[0]["ParamValue"].ToString() + ":00");
                }
                if (dsVisitTime.Tables[0].Rows[1]["ParamId"].ToString() == "29")
                {
                    // Same pattern as the start time, but with ":59" appended, so a stored "18:00"
                    // becomes today at 18:00:59 and the end minute is covered to its last second.
                    dateTimePicker2.Value = Convert.ToDateTime(dateTimePicker2.Value.ToString("yyyy-MM-dd") + " " + dsVisitTime.Tables[0].Rows[1]["ParamValue"].ToString() + ":59");
                }
            }
            catch { }
            // With automatic generation off, binding a table shows only the designer's columns,
            // which the header code above has already named.
            dgvVisitReport.AutoGenerateColumns = false;
            // These button texts are borrowed from keys of another screen's add and delete
            // buttons.
            toolStripButton5.Text = CommLibrary.CommMsg.GetUniqueText("APP_SyviDexV4_Class_frmTimeGroup24_Text_Control_btnAdd");
            tsbDeleteVisitorCard.Text = CommLibrary.CommMsg.GetUniqueText("APP_SyviDexV4_Class_frmTimeGroup24_Text_Control_btnDel");

            // The swipe query opens on the past seven days up to now.
            dtStart.Value = DateTime.Now.AddDays(-7);
            dtEnd.Value = DateTime.Now;
            #region 加载有关卡片
            CardBind();
            #endregion

            #region 初始化显示与状态
            UseStatus(true);

            //打开人员列表
            strSql = string.Format("select a.Emp_CName,a.name,a.emp_id from  (select dept.name,Emp_CName,emp_id,code from emp left join dept on emp.dep_ID=dept.code where emp.IsDelete='1') a   where a.name <>'EVSdraromex' and  a.Emp_CName like '%{0}%' and " + ConnectionData.AccessDB.strUser, stbName.Text.Replace("'", "''"));
            ds = ConnectionData.AccessDB.Query(strSql);
            // The grid shows the first table of the result. If Query returns no table, this line
            // throws, because it is outside any try.
            dgvEmp.DataSource = ds.Tables[0];
            #endregion

            #region 公共权限
            //语言        
            dgvPubDoor.Columns["PKeyNameDoor"].HeaderText =
             CommLibrary.CommMsg.GetUniqueText("APP_PelreVikV4_Class_frmVisitorCardAuth_Text_Control_PKeyNameDoor");
            // The elevator grid reuses the door grid's header key, so both name columns carry the
            // same caption.
            dgvPubELV1.Columns["PKeyNameElv"].HeaderText =
             CommLibrary.CommMsg.GetUniqueText("APP_PelreVikV4_Class_frmVisitorCardAuth_Text_Control_PKeyNameDoor");
            tsbSavePublic.Text = CommLibrary.CommMsg.GetUniqueText("APP_PelreVikV4_Class_frmVisitorCardAuth_Text_Control_tsbSetUp");
            grpDoor.Text =          CommLibrary.CommMsg.GetTextSTRINGS("STR_ucSendVisitorCard_003"); 
            grpElv.Text = CommLibrary.CommMsg.GetTextSTRINGS("STR_ucSendVisitorCard_004");
            tabPage2.Text = CommLibrary.CommMsg.GetTextSTRINGS("STR_ucSendVisitorCard_005");
            // "HAMS" is the prefix matched against Param1, so this fills the door grid with HAMS
            // entries from AuthGroupDU.
            refresh_PublicList(dgvPubDoor, "HAMS");
            // Resetting to 0 first means a failed or unmatched lookup below always leaves the
            // default mode.
            tShow = 0;
            // Parameter 16 holds a device model name that selects the elevator mode: "HDE-200"
            // gives 1, "HDE-960" or "HDE-970" gives 2, "HAC-101" gives 3, and anything else, a
            // missing row or a query error gives 0. The checks run in this order, so a name
            // holding more than one of these tags takes the first match.
            try
            {
                // Only the first row is read. If no row exists, Rows[0] throws and the catch below
                // keeps mode 0.
                string strParamSql = " select ParamValue from parameter where paramId=16 ";
                DataSet dsParam = ConnectionData.AccessDB.Query(strParamSql);
                string strName = dsParam.Tables[0].Rows[0]["ParamValue"].ToString();

                if (strName.IndexOf("HDE-200") > -1)
                {
                    tShow = 1;
                }
                else if (strName.IndexOf("HDE-960") > -1 || strName.IndexOf("HDE-970") > -1)
                {
                    tShow = 2;
                }
                else if (strName.IndexOf("HAC-101") > -1)
                {
                    tShow = 3;
                }

            }
            catch
            {
                tShow = 0;
            }
            // Each mode also sets strELVTimeModule: modes 1 and 2 give "4", mode 0 gives "1" and
            // mode 3 gives "7". Modes 1 and 2 list HDE entries from AuthGroupDU, while modes 0 and
            // 3 list the in-use relays of ElevatorRelay directly.
            switch (tShow)
            {
                case 1:
                case 2:
                    {
                        strELVTimeModule = "4";
                        // Modes 1 and 2 reuse the same AuthGroupDU reader as the door grid, with
                        // the "HDE" prefix, so their key column holds a Pkey rather than a
                        // relay-device pair.
                        refresh_PublicList(dgvPubELV1, "HDE");
                        break;
                    }

                case 0:
                case 3:
                    {
                        // Only 0 and 3 reach this case, so exactly one of these assignments
                        // applies.
                        if (tShow == 0) strELVTimeModule = "1";
                        if (tShow == 3) strELVTimeModule = "7";
                        // Each row shows the parent device name, then "- -", then the floor name.
                        // Its key is ElevatorRelayNo-DeployDevice_Id, which the save step splits
                        // on '-'. An empty or null ParaPublic reads as '0', so unset floors appear
                        // unchecked.
                        strSql = "select c.chkbox,d.DeployDeviceName+'- -'+c.FloorName as PKeyName, c.ElevatorRelayNo+'-'+c.DeployDevice_Id as pkey from " +
                            " (select a.ElevatorRelayNo,a.DeployDevice_Id,a.RelayNo,a.FloorName,b.Dep_DeployDevice_Id,b.DeviceType_Id," +
                            " IIf(IsNull( a.ParaPublic ) or len( a.ParaPublic )=0,'0', a.ParaPublic ) as chkbox " +
                            " from ElevatorRelay a left join DeployDevice b on a.DeployDevice_Id = b.DeployDevice_Id where a.IsUse =1)as c" +
                            " left join DeployDevice d on c.Dep_DeployDevice_Id = d.DeployDevice_Id";
                        // Sorting by device type, then device name, then relay number keeps each
                        // device's floors together in the list.
                        strSql += " Order by c.DeviceType_Id,DeployDeviceName,ElevatorRelayNo";
                        // Unlike the HDE branch, this query is not in a try block, so a database
                        // error here escapes the load handler.
                        DataSet ds = op.ExecuteQuery(strSql);
                        dgvPubELV1.AutoGenerateColumns = false;
                        // Binding to DefaultView lets checkbox edits go into the underlying
                        // DataTable, and the save step reads them back from the grid cells.
                        dgvPubELV1.DataSource = ds.Tables[0].DefaultView;
                        break;
                    }
            }
            #endregion

        }

        //一条公共权限列表
        private void refresh_PublicList(DataGridView dgvList, string sType)
        {
            try
            {
                // Param1 is matched by prefix, so "HAMS" lists door groups and "HDE" lists
                // elevator groups. An empty or null ParaPublic is shown as '0', which keeps the
                // checkbox column down to two values. Any failure leaves the grid unchanged.
                string strSql = "SELECT IIf(IsNull( ParaPublic ) or len( ParaPublic )=0,'0', ParaPublic ) as chkbox,Pkey,PkeyName from "
                    + " AuthGroupDU WHERE Param1 like '{0}%' ORDER BY Param1, PkeyName";
                // sType is inserted into the LIKE pattern with no quote doubling, so callers pass
                // only fixed literals here.
                strSql = string.Format(strSql, sType);
                DataSet ds = op.ExecuteQuery(strSql);
                dgvList.AutoGenerateColumns = false;
                // Turning off automatic columns before binding keeps the designer's three columns
                // and maps them by their data property names (chkbox, Pkey, PkeyName) to the
                // query's aliases.
                dgvList.DataSource = ds.Tables[0].DefaultView;

            }
            catch
            {
            }
        }

        /// <summary>
        /// Saves the "public" flags: every checked door or floor is open to every visitor card.
        /// </summary>
        private void tsbSavePublic_Click(object sender, EventArgs e)
        {
            //保存大门

            dgvPubDoor.EndEdit();
            // i only mirrors gridRow.Index so the cells can be read through dgvPubDoor.Rows[i]; it
            // is reset before the elevator loop reuses it.
            int i = -1;
            ArrayList myarr = new ArrayList();
            foreach (DataGridViewRow gridRow in dgvPubDoor.Rows)
            {
                i =            gridRow.Index;
                // The cast requires the named column to be a checkbox column. Any other cell type
                // throws an InvalidCastException and stops the save before any door statement
                // runs.
                DataGridViewCheckBoxCell dc = (DataGridViewCheckBoxCell)dgvPubDoor.Rows[i].Cells["chkBoxDoor"];
                // sPkey becomes the WHERE key. sName is read but does not enter the UPDATE text.
                string sPkey = dgvPubDoor.Rows[i].Cells["PKeyDoor"].Value.ToString();
                string sName = dgvPubDoor.Rows[i].Cells["PKeyNameDoor"].Value.ToString();
                string flag = "0";
                // A checkbox bound to the '0'/'1' text column reads back as "1" only when ticked.
                // Any other value, including "0", is stored as not public. A null cell Value would
                // throw here.
                if (dc.Value.ToString() == "1")
                {
                    flag = "1";
                }
                else
                {
                    flag = "0";
                }
                // One UPDATE per grid row is queued and all of them run together in a single call,
                // so every row is rewritten whether or not it changed.
                myarr.Add("UPDATE AuthGroupDU SET ParaPublic='" + flag + "' WHERE Pkey='" + sPkey.Replace("'", "''") + "'");
            }
            // The door batch is sent before the elevator grid is read, so door flags are already
            // written even if the elevator part later throws, for example on a key with no '-'.
            op.ExecuteNoQuery(myarr, true);

            //保存电梯 一层
            dgvPubELV1.EndEdit();
            i = -1;
            // A fresh list is needed because the door statements are already sent. Reusing the old
            // list would send them a second time with the elevator batch.
            myarr = new ArrayList();
            // tShow picks which table holds the elevator rows, and it must match what the load
            // step bound: modes 0 and 3 show ElevatorRelay rows keyed by relay and device, while
            // modes 1 and 2 show AuthGroupDU rows of type HDE keyed by Pkey. Changing one side
            // without the other writes flags to the wrong table.
            switch (tShow)
            {
                // tShow only ever holds 0 to 3, as set by the load handler, so one of the two
                // branches always runs and there is no default case.
                case 0:
                case 3:
                    {
                        foreach (DataGridViewRow gridRow in dgvPubELV1.Rows)
                        {
                            i = gridRow.Index;
                            DataGridViewCheckBoxCell dc = (DataGridViewCheckBoxCell)dgvPubELV1.Rows[i].Cells["chkBoxElv1"];
                            // Example: if the load query built the key "05-12", it splits into
                            // s[0] "05" and s[1] "12", so the UPDATE targets ElevatorRelayNo '05'
                            // on DeployDevice_Id '12'.
                            string sPkey = dgvPubELV1.Rows[i].Cells["PKeyElv1"].Value.ToString();
                            string flag = "0";
                            // Same read as the door grid: a ticked box bound to the "0"/"1" text
                            // column gives "1", and any other value saves as "0".
                            if (dc.Value.ToString() == "1")
                            {
                                flag = "1";
                            }
                            else
                            {
                                flag = "0";
                            }
                            // The elevator key is built in the load query as
                            // ElevatorRelayNo+'-'+DeployDevice_Id, so s[0] is the relay number and
                            // s[1] the device id. A relay number that itself contains '-' would
                            // shift the parts, and a key with no '-' leaves s[1] out of range.
                            string[] s = sPkey.Split('-');

                            //更新数据库
                            myarr.Add("UPDATE ElevatorRelay SET ParaPublic='" + flag + "' WHERE ElevatorRelayNo='" + s[0].Replace("'", "''") + "' and DeployDevice_Id='" + s[1].Replace("'", "''") + "'");
                        }
                        // Every listed floor is rewritten, including ones whose box did not
                        // change, since the grid keeps no record of what was edited.
                        op.ExecuteNoQuery(myarr, true);
                        break;
                    }
                // Modes 1 and 2 list AuthGroupDU rows, so this branch repeats the door save's
                // UPDATE against the same table, keyed by the grid's Pkey.
                case 1:
                case 2:
                    {
                        foreach (DataGridViewRow gridRow in dgvPubELV1.Rows)
                        {
                            i = gridRow.Index;
                            DataGridViewCheckBoxCell dc = (DataGridViewCheckBoxCell)dgvPubELV1.Rows[i].Cells["chkBoxElv1"];
                            string sPkey = dgvPubELV1.Rows[i].Cells["PKeyElv1"].Value.ToString();
                            string flag = "0";
                            if (dc.Value.ToString() == "1")
                            {
                                flag = "1";
                            }
                            else
                            {
                                flag = "0";
                            }
                            myarr.Add("UPDATE AuthGroupDU SET ParaPublic='" + flag + "' WHERE Pkey='" + sPkey.Replace("'", "''") + "'");
                        }
                        // Sent as one batch, like the door list. Door and elevator entries share
                        // AuthGroupDU in this mode but are still written in two separate calls.
                        op.ExecuteNoQuery(myarr, true);
                        break;
                    }
            }
        }


    }
}
