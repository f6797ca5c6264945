/*
 * Edits time groups and holiday tables for the module named by
 * CommLibrary.clHamsInfo.sTimeModuleAPI, with one list grid, dgvList, shared by both tabs and
 * rebound with that tab's query on each switch. On the time-group tab, picking a group loads the
 * one TimeSec row its TSG1 points to into dsTimeSec. The eight shift buttons page through that
 * row's eight start and end pairs, and ShowTimeSec and SaveTimeSec move values between the row and
 * the pickers under the page held in iTimePage. On the holiday tab, a table's dates are filled
 * into dgvHoliday. Save collects SQL statements for the active tab and runs them in one
 * op.ExecuteNoQuery call, and TimeEnable switches the toolbars between browse and edit mode per
 * tab.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Collections.Generic;
using MultiLanguage;

namespace WCLAPIDevice
{
    /// <summary>
    /// Each SQL string built in this form filters on, or writes, ModuleType equal to
    /// sTimeModuleAPI, so rows of other modules in the same tables are neither listed nor changed.
    /// </summary>
    public class xfrmTimeGroupAPI : HDLanguageForm
    {
        /// <summary>
        /// Copied into the window caption at the end of Load, after MultiLanguage, so it replaces
        /// the designer caption; it must be set before the form loads to take effect.
        /// </summary>
        public string sTitle = "";

        BusinessObjectAccess.DeployDevice myDeivce = new BusinessObjectAccess.DeployDevice();
        /// <summary>
        /// Runs all of the form's database work: ExecuteQuery returns a DataSet whose first table
        /// is read, ExecuteNoQuery takes the statement list a save collects, and NewGen10 supplies
        /// new holiday IDs.
        /// </summary>
        BusinessObjectAccess.Operation op = new BusinessObjectAccess.Operation();

        /// <summary>
        /// Passed to the quit prompt. Set by modify, cleared by add.
        /// </summary>
        private bool bIsModify = false;
        /// <summary>
        /// Holds the single TimeSec row being edited, with text columns TimeSecStart1..8 and
        /// TimeSecEnd1..8 in "HHmm" form.
        /// </summary>
        System.Data.DataTable dsTimeSec = new System.Data.DataTable();
        /// <summary>
        /// ID of the TimeSec row in dsTimeSec, parsed from TSG1 in ShowTimeGroup and used in the
        /// where clause of the TimeSec update. It is 0 until a group loads and keeps its previous
        /// value when a load fails.
        /// </summary>
        int iTimeSec_ID = 0;
        /// <summary>
        /// The shift page (1 to 8) whose values the pickers currently show.
        /// </summary>
        int iTimePage = 1;
        private Panel pnlUcControl;
        private ToolStrip toolStrip1;
        private ToolStripButton tsbExit;
        private ToolStripSeparator toolStripSeparator1;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private Label lblMakeupInx;
        private Label lblHolidayInx;
        private Label lblWeek7;
        private Label lblWeek6;
        private Label lblWeek5;
        private Label lblWeek4;
        private Label lblWeek3;
        private Label lblWeek2;
        private TextBox txtTimeName;
        private TextBox txtTimeId;
        private Label lblWeek1;
        private Label lblWeekName;
        private Label lblWeekId;
        private GroupBox grpList;
        private DataGridView dgvList;
        private ToolStrip toolStrip2;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripButton tsbAddGroup;
        private ToolStripSeparator tsSplit1;
        private ToolStripButton tsbModifyGroup;
        private ToolStripSeparator tsSplit2;
        private ToolStripButton tsbDeleteGroup;
        private ToolStripSeparator tsSplit3;
        private ToolStripButton tsbSaveGroup;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripButton tsbCancelGroup;
        private ComboBox cbMakeup;
        private ComboBox cbHoliday;
        private DataGridView dgvHoliday;
        private Panel panel2;
        private Label lblHolidayId;
        private TextBox txtHolidayName;
        private Label lblHolidayName;
        private TextBox txtHolidayId;
        private ToolStrip toolStrip3;
        private ToolStripButton tsbClearHoliday;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton tsbBatchYear1;
        private ToolStripTextBox txtYear1;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The designer sets tabControl1.SelectedIndex to 0, so the TimeEnable call here takes the
        /// time-group branch and hides add, modify, delete and their separators from the start.
        /// </summary>
        public xfrmTimeGroupAPI()
        {
            InitializeComponent();
            RMMessageResource = WCLAPIDevice.Properties.Resources.ResourceManager;
            // Starts in edit mode so save and cancel are available on the time-group tab without
            // pressing modify.
            TimeEnable(true);
        }

        /// <summary>
        /// The combos are bound before getdgvTime, because getdgvTime selects the first group and
        /// ShowTimeGroup then sets the combos' SelectedValue, which needs their item lists in
        /// place.
        /// </summary>
        private void frmTimeGroup_Load(object sender, EventArgs e)
        {
            getHolidayCB(cbHoliday, CommLibrary.clHamsInfo.sTimeModuleAPI);
            getHolidayCB(cbMakeup, CommLibrary.clHamsInfo.sTimeModuleAPI);
            getdgvTime();

            MultiLanguage();
            this.Text = sTitle;
        }
        /// <summary>
        /// Replaces the designer captions with texts from CommLibrary.CommMsg. Several keys are
        /// shared, so the ID and name labels on both tabs and both date column headers get the same
        /// text.
        /// </summary>
        private void MultiLanguage()
        {
            tabPage1.Text = CommLibrary.CommMsg.GetUniqueText("APP_HAMS_Class_frmTimeGroup_Text_Control_gpbWeek");
            tabPage2.Text = CommLibrary.CommMsg.GetText("HAMS", "", "STRING", "STR_HDMS20_068");

            lblWeekId.Text = CommLibrary.CommMsg.GetUniqueText("APP_PelreVikV4_Class_frmVisitorCardAuth_Text_Control_PKeyDoor");
            lblWeekName.Text = CommLibrary.CommMsg.GetUniqueText("APP_PelreVikV4_Class_frmVisitorCardAuth_Text_Control_PKeyNameDoor");
            lblWeek1.Text = CommLibrary.CommMsg.GetUniqueText("APP_PelreVikV4_Class_frmVisitorCardAuth_Text_Control_lblWeek1");
            lblWeek2.Text = CommLibrary.CommMsg.GetUniqueText("APP_PelreVikV4_Class_frmVisitorCardAuth_Text_Control_lblWeek2");
            lblWeek3.Text = CommLibrary.CommMsg.GetUniqueText("APP_PelreVikV4_Class_frmVisitorCardAuth_Text_Control_lblWeek3");
            lblWeek4.Text = CommLibrary.CommMsg.GetUniqueText("APP_PelreVikV4_Class_frmVisitorCardAuth_Text_Control_lblWeek4");
            lblWeek5.Text = CommLibrary.CommMsg.GetUniqueText("APP_PelreVikV4_Class_frmVisitorCardAuth_Text_Control_lblWeek5");
            lblWeek6.Text = CommLibrary.CommMsg.GetUniqueText("APP_PelreVikV4_Class_frmVisitorCardAuth_Text_Control_lblWeek6");
            lblWeek7.Text = CommLibrary.CommMsg.GetUniqueText("APP_PelreVikV4_Class_frmVisitorCardAuth_Text_Control_lblWeek7");
            // The eighth row label uses a different key from the other seven row labels.
            lblWeek8.Text = CommLibrary.CommMsg.GetUniqueText("APP_PelreVikV4_Class_frmVisitorCardAuth_Text_Control_chkHolidayControl");

            lblHolidayId.Text = CommLibrary.CommMsg.GetUniqueText("APP_PelreVikV4_Class_frmVisitorCardAuth_Text_Control_PKeyDoor");
            lblHolidayName.Text = CommLibrary.CommMsg.GetUniqueText("APP_PelreVikV4_Class_frmVisitorCardAuth_Text_Control_PKeyNameDoor");
            // The batch-year box defaults to the current year.
            txtYear1.Text = DateTime.Now.Year.ToString();


            // Columns are looked up by Name, which the designer sets equal to their
            // DataPropertyName, so these headers stay valid when the grid is rebound.
            dgvList.Columns["GroupId"].HeaderText = CommLibrary.CommMsg.GetUniqueText("APP_PelreVikV4_Class_frmVisitorCardAuth_Text_Control_PKeyDoor");
            dgvList.Columns["GroupName"].HeaderText = CommLibrary.CommMsg.GetUniqueText("APP_PelreVikV4_Class_frmVisitorCardAuth_Text_Control_PKeyNameDoor");
            tsbCancelGroup.Text = CommLibrary.CommMsg.GetUniqueText("APP_PelreVikV4_Class_frmVisitorCardAuth_Text_Control_ tsbCancel");
            tsbSaveGroup.Text = CommLibrary.CommMsg.GetUniqueText("APP_PelreVikV4_Class_frmVisitorCardAuth_Text_Control_ tsbSetUp");

            tsbAddGroup.Text = CommLibrary.CommMsg.GetUniqueText("APP_LanmeLorV4_Class_frmElevatorTimeGroup_Text_Control_btnAdd");
            tsbModifyGroup.Text = CommLibrary.CommMsg.GetUniqueText("APP_LanmeLorV4_Class_frmElevatorTimeGroup_Text_Control_btnChange");
            tsbDeleteGroup.Text = CommLibrary.CommMsg.GetUniqueText("APP_LanmeLorV4_Class_frmElevatorTimeGroup_Text_Control_btnDel");
            tsbClearHoliday.Text = CommLibrary.CommMsg.GetUniqueText("APP_LanmeLorV4_Class_frmElevatorTimeGroup_Text_Control_btnWeekClear");
            tsbBatchYear1.Text = CommLibrary.CommMsg.GetText("HAMS", "", "STRING", "STR_HDMS20_069");

            dgvHoliday.Columns["Makeup_Date"].HeaderText = CommLibrary.CommMsg.GetUniqueText("APP_WCLPatrolV4_Class_ucRPTPatrolList_Text_Control_lblDate");
            dgvHoliday.Columns["Holiday_Date"].HeaderText = CommLibrary.CommMsg.GetUniqueText("APP_WCLPatrolV4_Class_ucRPTPatrolList_Text_Control_lblDate");
        }
        /// <summary>
        /// Binds a holiday-table combo for this module. Row "0" is added at the top so a group with
        /// no linked table still matches an item, because ShowTimeGroup assigns SelectedValue as a
        /// string.
        /// </summary>
        private void getHolidayCB(ComboBox objCB, string sCondition)
        {
            // DISTINCT over ID and name gives one item per holiday table even though the table
            // holds one row per date; a table whose rows carry differing names would be listed
            // once per name.
            string sSql = string.Format("select Distinct Holiday_id   ,Holiday_Name   " +
                "from Holiday " +
                "where ModuleType='{0}' " +
                "order by Holiday_id", sCondition);
            System.Data.DataSet ds0 = op.ExecuteQuery(sSql);
            // NewRow takes the query's schema, so the placeholder has the same two columns;
            // inserting it at index 0 makes it the first item.
            System.Data.DataRow drSpec = ds0.Tables[0].NewRow();
            drSpec["Holiday_id"] = "0";
            drSpec["Holiday_Name"] = CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_RAC081");
            ds0.Tables[0].Rows.InsertAt(drSpec, 0);

            objCB.ValueMember = "Holiday_id";
            objCB.DisplayMember = "Holiday_Name";
            // DataSource is assigned after ValueMember and DisplayMember, so the list is bound
            // with those members from its first fill.
            objCB.DataSource = ds0.Tables[0];
        }
        /// <summary>
        /// Fills dgvList with this module's time groups, aliased to GroupId and GroupName for the
        /// designer columns.
        /// </summary>
        public void getdgvTime()
        {
            string sSql;
            // TSG0 and TSG2 to TSG7 come along into hidden columns, but only TSG1 is read in this
            // form.
            sSql = "select  TimeSecGP_Id as GroupId, TimeSecGpName as GroupName,TSG1,TSG2,TSG3,TSG4,TSG5,TSG6,TSG7,TSG0, Holiday_Id, Makeup_Id "
                + "from TimeGroup where ModuleType='" + CommLibrary.clHamsInfo.sTimeModuleAPI + "' order by TimeSecGP_Id";

            System.Data.DataSet ds0 = op.ExecuteQuery(sSql);
            // Rebinding keeps the designer columns GroupId and GroupName, whose DataPropertyName
            // matches the aliases, and adds the other query columns after them, which the hiding
            // loop below depends on.
            dgvList.DataSource = ds0.Tables[0];
            dgvList.ClearSelection();

            // With no groups, ShowTimeGroup is not called and the editor keeps whatever it showed
            // before.
            if (dgvList.Rows.Count > 0)
            {
                // The designer columns GroupId and GroupName occupy indexes 0 and 1. The bound
                // extras (TSG*, Holiday_Id, Makeup_Id) are hidden but still read by ShowTimeGroup.
                for (int i = 2; i < dgvList.ColumnCount; i++)
                    dgvList.Columns[i].Visible = false;
                // ClearSelection above removes the grid's default selection, so the first row is
                // reselected explicitly and shown.
                dgvList.Rows[0].Selected = true;
                ShowTimeGroup();
            }
        }
        /// <summary>
        /// Loads the selected time group into the editor. Only the TimeSec row referenced by TSG1
        /// is fetched, and its ID is kept for the save.
        /// </summary>
        private void ShowTimeGroup()
        {
            // MultiSelect is off in the designer, so at most one row is selected and drc[0] is
            // that row.
            DataGridViewSelectedRowCollection drc = dgvList.SelectedRows;
            if (drc.Count > 0)
            {
                txtTimeId.Text = drc[0].Cells["GroupId"].Value.ToString();
                txtTimeName.Text = drc[0].Cells["GroupName"].Value.ToString();
                cbHoliday.SelectedValue = drc[0].Cells["Holiday_Id"].Value.ToString();
                cbMakeup.SelectedValue = drc[0].Cells["Makeup_Id"].Value.ToString();

                // Any failure here, such as a non-numeric TSG1 or a missing table, shows a message
                // asking to rerun the database upgrade. It then returns before the page redraws,
                // so the pickers keep their previous values.
                try
                {
                    // When no TimeSec row matches the ID and module, dsTimeSec becomes an empty
                    // table; the shift click below then returns at once and the pickers keep their
                    // previous values.
                    dsTimeSec = op.ExecuteQuery("Select * from TimeSec Where TimeSec_ID=" + drc[0].Cells["TSG1"].Value.ToString() + " and ModuleType='" + CommLibrary.clHamsInfo.sTimeModuleAPI + "'  ").Tables[0];
                    iTimeSec_ID = Convert.ToInt32(drc[0].Cells["TSG1"].Value.ToString());
                    // Must equal 1 before the click below so ShowTimeSec skips its write-back.
                    iTimePage = 1;
                } catch
                {
                    System.Windows.Forms.MessageBox.Show("請重新執行資料庫升級");
                    return;
                }

                // PerformClick runs the shared shift handler with btnShift_1 as sender, so page 1
                // is highlighted and drawn and the other buttons are reset.
                btnShift_1.PerformClick();
            }
        }
        /// <summary>
        /// Shared Click handler for all eight shift buttons. The page number comes from the button
        /// Name after "btnShift_", not from Tag (btnShift_1 has Tag "0"), so renaming a button
        /// breaks the parse.
        /// </summary>
        private void btnShift_1_Click(object sender, EventArgs e)
        {
            // dsTimeSec starts as an empty table and stays empty until a group loads, so clicks
            // before then do nothing.
            if (dsTimeSec.Rows.Count < 1) return;

            // The suffix left after removing the prefix is parsed, e.g. "btnShift_3" leaves "3"
            // and selects page 3.
            int iTimeInx = Convert.ToInt16(((Button)sender).Name.Replace("btnShift_", ""));

            // Highlights the chosen button, resets the others, and loads that page.
            for (int i = 1; i <= 8; i++)
            {
                // Find with searchAllChildren true reaches the buttons inside tabPage1; a name
                // with no control is skipped.
                Control[] objBtn = this.Controls.Find("btnShift_" + i.ToString(), true);
                if (objBtn.Length == 0) continue;

                if (i == iTimeInx)
                {
                    objBtn[0].BackColor = Color.FromArgb(192, 192, 255);
                    // ShowTimeSec is called only for the matching index, so it runs once per
                    // click, after the earlier buttons were recolored.
                    ShowTimeSec(iTimeInx);
                }
                else objBtn[0].BackColor = SystemColors.Control;
            }
        }
        /// <summary>
        /// Writes the picker values back into dsTimeSec under the page they show. The eight rows
        /// all show the one TimeSec row's shift of that page, so a row whose value was changed is
        /// the one kept; unchanged rows leave the stored value.
        /// </summary>
        private void SaveTimeSec()
        {
            // sStart and sEnd hold the stored values before any picker is applied, and every row
            // is compared with them. When several rows differ, the highest-numbered one is written
            // last and kept, e.g. rows 2 and 5 changed to 0900 and 1000 leave "1000".
            string sStart = dsTimeSec.Rows[0]["TimeSecStart" + iTimePage.ToString()].ToString();
            string sEnd = dsTimeSec.Rows[0]["TimeSecEnd" + iTimePage.ToString()].ToString();
            for (int i = 1; i <= 8; i++)
            {
                // Pickers are found by name, dtStart1 to dtStart8 and dtEnd1 to dtEnd8, through
                // the whole control tree.
                Control[] object1 = this.Controls.Find("dtStart" + i.ToString(), true);
                if (object1.Length != 0)
                {
                    // Stored as four-digit 24-hour text, e.g. 08:30 becomes "0830".
                    string sTime = ((DateTimePicker)object1[0]).Value.ToString("HHmm");
                    if (sTime != sStart) dsTimeSec.Rows[0]["TimeSecStart" + iTimePage.ToString()] = sTime;
                }

                Control[] object2 = this.Controls.Find("dtEnd" + i.ToString(), true);
                if (object2.Length != 0)
                {
                    string sTime = ((DateTimePicker)object2[0]).Value.ToString("HHmm");
                    if (sTime != sEnd) dsTimeSec.Rows[0]["TimeSecEnd" + iTimePage.ToString()] = sTime;
                }
            }
        }

        /// <summary>
        /// Shows shift page iTimeInx (1 to 8) from dsTimeSec. Before switching, the picker values
        /// are written back into dsTimeSec under the page being left, so a page's edits survive a
        /// page change and can reach the save.
        /// </summary>
        private void ShowTimeSec(int iTimeInx)
        {
            // Skipped when the page is unchanged. ShowTimeGroup relies on this by setting
            // iTimePage to 1 before clicking btnShift_1, so a freshly loaded row is not
            // overwritten with the previous group's picker values.
            if (iTimePage != iTimeInx) //SAVE
                SaveTimeSec();

            // Set before the pickers are filled, so the next SaveTimeSec writes them back under
            // this page.
            iTimePage = iTimeInx;

            // All eight picker rows get the same pair, e.g. TimeSecStart3 "0830" and TimeSecEnd3
            // "1730" show 08:30 to 17:30 in every row of page 3.
            for (int i = 1; i <= 8; i++)
            {
                Control[] object1 = this.Controls.Find("dtStart" + i.ToString(), true);
                if (object1.Length != 0)
                {
                    // A stored value must be at least four characters, e.g. "0830" becomes "08:30"
                    // and then "08:30:00". Anything shorter makes Substring throw, and nothing
                    // here catches it.
                    string sTime = dsTimeSec.Rows[0]["TimeSecStart" + iTimeInx.ToString()].ToString();
                    // A time-only string parses to today's date at that time; the HH:mm picker
                    // format shows only hours and minutes.
                    sTime = sTime.Substring(0, 2) + ":" + sTime.Substring(2, 2);
                    ((DateTimePicker)object1[0]).Value = Convert.ToDateTime(sTime + ":00");
                }

                Control[] object2 = this.Controls.Find("dtEnd" + i.ToString(), true);
                if (object2.Length != 0)
                {
                    string sTime = dsTimeSec.Rows[0]["TimeSecEnd" + iTimeInx.ToString()].ToString();
                    // The end value follows the same four-character rule as the start value.
                    sTime = sTime.Substring(0, 2) + ":" + sTime.Substring(2, 2);
                    ((DateTimePicker)object2[0]).Value = Convert.ToDateTime(sTime + ":00");
                }
            }
        }

        /// <summary>
        /// Lists holiday tables in the shared dgvList. The Holiday table has one row per date, so
        /// DISTINCT collapses them to one ID and name. The aliases GroupId and GroupName let the
        /// designer columns bind.
        /// </summary>
        public void getHoliday()
        {
            string sSql;
            // Same selection as getHolidayCB but without the placeholder row, aliased for the list
            // grid's designer columns.
            sSql = string.Format("select Distinct Holiday_id  as GroupId ,Holiday_Name as GroupName  " +
                "from Holiday " +
                "where ModuleType='{0}' " +
                "order by Holiday_id", CommLibrary.clHamsInfo.sTimeModuleAPI);

            System.Data.DataSet ds0 = op.ExecuteQuery(sSql);
            dgvList.DataSource = ds0.Tables[0];
            dgvList.ClearSelection();

            // As in getdgvTime, the first row is reselected and its dates loaded; an empty list
            // leaves the holiday editor as it was.
            if (dgvList.Rows.Count > 0)
            {
                for (int i = 2; i < dgvList.ColumnCount; i++)
                    dgvList.Columns[i].Visible = false;
                dgvList.Rows[0].Selected = true;
                ShowHolidayDetail();
            }

        }
        /// <summary>
        /// Blanks the holiday editor for a new table: no dates, only the grid's new row.
        /// </summary>
        private void ClearHoliday()
        {
            txtHolidayId.Text = string.Empty;
            txtHolidayName.Text = string.Empty;

            // Rows.Clear is allowed here because dgvHoliday is filled row by row rather than bound
            // to a data source.
            dgvHoliday.Rows.Clear();
        }
        /// <summary>
        /// Loads the dates of the selected holiday table, ordered by Holiday_Date. The rows are
        /// filled, not bound: Mono's grid adds rows of its own to a bound table when its new row is
        /// entered.
        /// </summary>
        private void ShowHolidayDetail()
        {
            DataGridViewSelectedRowCollection drc = dgvList.SelectedRows;
            if (drc.Count > 0)
            {
                txtHolidayId.Text = drc[0].Cells["GroupId"].Value.ToString();
                txtHolidayName.Text = drc[0].Cells["GroupName"].Value.ToString();

                // Holiday_id is compared as quoted text, taken from the text box filled just
                // above.
                string sSql = "select Holiday_Date, Makeup_Date  from Holiday where ModuleType='" + CommLibrary.clHamsInfo.sTimeModuleAPI + "'"
                            + " and Holiday_id='" + txtHolidayId.Text + "' order by Holiday_Date";
                System.Data.DataSet ds0 = op.ExecuteQuery(sSql);
                // The grid is emptied before the fill. ItemArray follows the query's column order,
                // Holiday_Date then Makeup_Date, which must match the order of the grid's two
                // designer columns.
                dgvHoliday.Rows.Clear();
                foreach (DataRow dr in ds0.Tables[0].Rows) dgvHoliday.Rows.Add(dr.ItemArray);
            }
        }
        /// <summary>
        /// true enters edit mode (save and cancel enabled; add, modify and delete disabled; new
        /// holiday rows can be typed), and false reverses it. On the time-group tab (index 0) add,
        /// modify and delete are hidden altogether and save and cancel stay enabled, since groups
        /// are only edited there.
        /// </summary>
        public void TimeEnable(bool Bool)
        {
            // The base state is set first; the switch then overrides it for the active tab.
            tsbAddGroup.Enabled = !Bool;
            tsbModifyGroup.Enabled = !Bool;
            tsbDeleteGroup.Enabled = !Bool;
            tsbSaveGroup.Enabled = Bool;
            tsbCancelGroup.Enabled = Bool;
            switch (tabControl1.SelectedIndex)
            {
                case 0:
                    // Applied after the base assignments, so on this tab TimeEnable(false) still
                    // leaves save and cancel enabled.
                    tsbSaveGroup.Enabled = tsbCancelGroup.Enabled = true;
                    tsbAddGroup.Visible = false;
                    tsbModifyGroup.Visible = false;
                    tsbDeleteGroup.Visible = false;
                    tsSplit1.Visible = false;
                    tsSplit2.Visible = false;
                    tsSplit3.Visible = false;
                    break;

                case 1:
                case 2:
                    // The new row's edit ends first: Mono's grid, left on its new row, keeps its
                    // new-row state and the next add opens no row (nor paints).
                    dgvHoliday.CancelEdit();
                    // Only Holiday_Date is toggled read-only; the designer leaves Makeup_Date
                    // editable in both modes, and existing rows stay in the grid either way.
                    dgvHoliday.AllowUserToAddRows = Bool;
                    Holiday_Date.ReadOnly = !Bool;
                    tsbAddGroup.Visible = true;
                    tsbModifyGroup.Visible = true;
                    tsbDeleteGroup.Visible = true;
                    tsSplit1.Visible = true;
                    tsSplit2.Visible = true;
                    tsSplit3.Visible = true;
                    break;
            }
        }
        private void tsbExit_Click(object sender, EventArgs e)
        {
            // bIsModify is handed to MyQuestionQuit, and the form closes only when that call
            // returns true.
            if (CommLibrary.CommMsg.MyQuestionQuit("", bIsModify))
            {
                this.Close();
            }
        }

        /// <summary>
        /// Recenters on the primary screen whenever the size changes. Odd differences are truncated
        /// by the integer halving, e.g. 1920 - 911 = 1009 gives x = 504.
        /// </summary>
        private void frmTimeGroup_Resize(object sender, EventArgs e)
        {
            // Uses the primary screen's full bounds, not its working area, whichever screen the
            // form is on.
            int intDisplayWidth = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width;
            int intDisplayHeight = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height;
            int intMaxWidth = intDisplayWidth - this.Width;
            int intMaxHeight = intDisplayHeight - this.Height;
            this.Location = new System.Drawing.Point(intMaxWidth / 2, intMaxHeight / 2);
        }

        /// <summary>
        /// Header clicks (RowIndex -1) are ignored. Picking a row leaves edit mode (the group tab
        /// keeps save and cancel) and reloads from the database, dropping unsaved edits.
        /// </summary>
        private void dgvList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;

            // Edit mode is left before the reload, so on the holiday tab the grid stops offering a
            // new row.
            TimeEnable(false);
            switch (tabControl1.SelectedIndex)
            {
                case 0:
                    ShowTimeGroup();
                    break;
                case 1:
                    ShowHolidayDetail();
                    break;
            }
        }
        /// <summary>
        /// dgvList is shared by both tabs, so each switch rebinds it with that tab's query. The
        /// holiday and make-up combos are refreshed too, since holiday tables may have changed on
        /// the other tab.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Every switch first leaves edit mode, so edits on the tab being left are not carried
            // over.
            TimeEnable(false);
            switch (tabControl1.SelectedIndex)
            {
                case 0:
                    getHolidayCB(cbHoliday, CommLibrary.clHamsInfo.sTimeModuleAPI);
                    getHolidayCB(cbMakeup, CommLibrary.clHamsInfo.sTimeModuleAPI);
                    getdgvTime();
                    break;
                case 1:
                    getHoliday();
                    break;
                case 2:
                    break;
            }
        }
        /// <summary>
        /// Cancel just reloads the current tab from the database.
        /// </summary>
        private void tsbCancelGroup_Click(object sender, EventArgs e)
        {
            tabControl1_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// Add is only visible on the holiday tab, since TimeEnable hides it on tab 0; case 0 only
        /// enters edit mode.
        /// </summary>
        private void tsbAddGroup_Click(object sender, EventArgs e)
        {
            bIsModify = false;
            TimeEnable(true);
            switch (tabControl1.SelectedIndex)
            {
                case 0:
                    break;
                case 1:
                    // The editor is cleared before the new ID is placed, so ClearHoliday does not
                    // blank it.
                    ClearHoliday();
                    // A new holiday table gets its ID here. It is written only when saved.
                    txtHolidayId.Text = op.NewGen10("Holiday_Id", "Holiday");
                    break;
            }
        }

        /// <summary>
        /// Saves the active tab. Every statement is collected first and executed together at the
        /// end, so a validation return runs none of them.
        /// </summary>
        private void tsbSaveGroup_Click(object sender, EventArgs e)
        {
            List<string> arrSql = new List<string>();
            string sSql = string.Empty;
            switch (tabControl1.SelectedIndex)
            {
                case 0:
                    // Single quotes in the name are doubled, e.g. a'b becomes a''b, so the literal
                    // stays intact. The group ID goes in unquoted as a number, and the placeholder
                    // combo item stores "0" for a group without a linked table.
                    sSql = "Update TimeGroup set TimeSecGpName='"
                        + txtTimeName.Text.Replace("'", "''") + "' ,"
                        + string.Format("Holiday_ID='{0}',Makeup_Id='{1}' ", cbHoliday.SelectedValue, cbMakeup.SelectedValue)
                        + "where TimeSecGP_Id=" + txtTimeId.Text
                        + " and ModuleType='" + CommLibrary.clHamsInfo.sTimeModuleAPI + "'";
                    arrSql.Add(sSql);

                    // Times come from dsTimeSec, with the shown page's picker values written
                    // into it first; the page is shown again, every row with the kept value.
                    SaveTimeSec();
                    ShowTimeSec(iTimePage);
                    // All eight pairs are written from dsTimeSec whether or not their page was
                    // visited, so an untouched page writes back what was loaded.
                    sSql = "update TimeSec set "
                          + string.Format("TimeSecStart1='{0}',timeSecEnd1='{1}',", dsTimeSec.Rows[0]["TimeSecStart1"], dsTimeSec.Rows[0]["TimeSecEnd1"])
                          + string.Format("TimeSecStart2='{0}',timeSecEnd2='{1}',", dsTimeSec.Rows[0]["TimeSecStart2"], dsTimeSec.Rows[0]["TimeSecEnd2"])
                          + string.Format("TimeSecStart3='{0}',timeSecEnd3='{1}',", dsTimeSec.Rows[0]["TimeSecStart3"], dsTimeSec.Rows[0]["TimeSecEnd3"])
                          + string.Format("TimeSecStart4='{0}',timeSecEnd4='{1}',", dsTimeSec.Rows[0]["TimeSecStart4"], dsTimeSec.Rows[0]["TimeSecEnd4"])
                          + string.Format("TimeSecStart5='{0}',timeSecEnd5='{1}',", dsTimeSec.Rows[0]["TimeSecStart5"], dsTimeSec.Rows[0]["TimeSecEnd5"])
                          + string.Format("TimeSecStart6='{0}',timeSecEnd6='{1}',", dsTimeSec.Rows[0]["TimeSecStart6"], dsTimeSec.Rows[0]["TimeSecEnd6"])
                          + string.Format("TimeSecStart7='{0}',timeSecEnd7='{1}',", dsTimeSec.Rows[0]["TimeSecStart7"], dsTimeSec.Rows[0]["TimeSecEnd7"])
                          + string.Format("TimeSecStart8='{0}',timeSecEnd8='{1}' ", dsTimeSec.Rows[0]["TimeSecStart8"], dsTimeSec.Rows[0]["TimeSecEnd8"])
                          + string.Format("where TimeSec_Id={0} and ModuleType='{1}'", iTimeSec_ID, CommLibrary.clHamsInfo.sTimeModuleAPI);
                    arrSql.Add(sSql);

                    break;
                case 1:
                    // Replaces the table's dates by deleting every row for this Holiday_id and
                    // inserting one row per grid line. The ID and name are repeated on each row.
                    sSql = "Delete from Holiday Where Holiday_id='" + txtHolidayId.Text + "' and ModuleType='"
                        + CommLibrary.clHamsInfo.sTimeModuleAPI + "' ";
                    arrSql.Add(sSql);

                    foreach (DataGridViewRow dr in dgvHoliday.Rows)
                    {
                        // Convert.ToString turns a null cell value into an empty string, so the
                        // check below needs no null test.
                        string Holiday_Date = Convert.ToString(dr.Cells["Holiday_Date"].Value);
                        string Makeup_Date = Convert.ToString(dr.Cells["Makeup_Date"].Value);
                        // Rows without a holiday date (the grid's new row too) are dropped rather
                        // than rejected.
                        if (Holiday_Date == string.Empty)
                            continue;


                        // Both dates must be yyyyMMdd, e.g. "20240105" is checked as "2024/01/05".
                        // An empty or short makeup date also fails here, so a makeup date is
                        // required whenever a holiday date is present.
                        try
                        {
                            // Only the first eight characters are read for the check; the column's
                            // MaxInputLength of 8 limits typed holiday dates to that length.
                            DateTime time1 = Convert.ToDateTime(Holiday_Date.Substring(0, 4) + "/"
                                + Holiday_Date.Substring(4, 2) + "/" + Holiday_Date.Substring(6, 2));
                        }
                        catch
                        {
                            MessageBox.Show(CommLibrary.CommMsg.GetText("HAMS", "", "STRING", "STR_HDMS20_018")
                                + ":" + Holiday_Date,
                                CommLibrary.CommMsg.GetText("HAMS", "", "STRING", "STR_HDMS20_023"));
                            // Returning here also skips TimeEnable(false), so the form stays in
                            // edit mode for correction.
                            return;
                        }

                        try
                        {
                            // The makeup date is checked the same way; its column has no length
                            // limit.
                            DateTime time1 = Convert.ToDateTime(Makeup_Date.Substring(0, 4) + "/"
                                + Makeup_Date.Substring(4, 2) + "/" + Makeup_Date.Substring(6, 2));
                        }
                        catch
                        {
                            MessageBox.Show(CommLibrary.CommMsg.GetText("HAMS", "", "STRING", "STR_HDMS20_018")
                                + ":" + Makeup_Date,
                                CommLibrary.CommMsg.GetText("HAMS", "", "STRING", "STR_HDMS20_023"));
                            // As with the holiday date, returning here keeps edit mode and runs
                            // none of the collected statements, including the delete.
                            return;
                        }

                        // Both dates are stored as typed, in yyyyMMdd form, not in the slashed
                        // form built for the check.
                        sSql = "insert into Holiday(Holiday_id,Holiday_Name,Holiday_Date,Makeup_Date,ModuleType) "
                            + "values('" + txtHolidayId.Text + "','" + txtHolidayName.Text.Replace("'", "''") + "',"
                            + "'" + Holiday_Date.Replace("'", "''") + "'"
                            + ",'" + Makeup_Date.Replace("'", "''") + "'"
                            + ",'" + CommLibrary.clHamsInfo.sTimeModuleAPI + "') ";
                        arrSql.Add(sSql);
                    }
                    break;
            }

            // Nothing runs when there are no statements.
            if (arrSql.Count > 0)
                op.ExecuteNoQuery(arrSql, true);
            // The list grids are not rebound here; a new holiday table shows in dgvList after
            // cancel or a tab switch reloads it.
            TimeEnable(false);
        }
        /// <summary>
        /// Modify only enters edit mode for the values already shown and tells the quit prompt,
        /// through bIsModify, that editing is under way.
        /// </summary>
        private void tsbModifyGroup_Click(object sender, EventArgs e)
        {
            bIsModify = true;
            TimeEnable(true);
        }
        private Button btnShift_8;
        private Button btnShift_7;
        private Button btnShift_6;
        private Button btnShift_5;
        private Button btnShift_4;
        private Button btnShift_3;
        private Button btnShift_2;
        private Button btnShift_1;
        /// <summary>
        /// The dtStartN and dtEndN pickers and the btnShift_N buttons are reached through
        /// Controls.Find, so their Name strings, not these fields, tie them to the code.
        /// </summary>
        private DateTimePicker dtEnd8;
        private Label label1;
        private DateTimePicker dtStart8;
        private DateTimePicker dtEnd7;
        private Label label15;
        private DateTimePicker dtStart7;
        private Label lblWeek8;
        private DateTimePicker dtEnd6;
        private Label label13;
        private DateTimePicker dtStart6;
        private DateTimePicker dtEnd5;
        private Label label11;
        private DateTimePicker dtStart5;
        private DateTimePicker dtEnd4;
        private Label label9;
        private DateTimePicker dtStart4;
        private DateTimePicker dtEnd3;
        private Label label7;
        private DateTimePicker dtStart3;
        private DateTimePicker dtEnd2;
        private Label label5;
        private DateTimePicker dtStart2;
        private DateTimePicker dtEnd1;
        private DateTimePicker dtStart1;
        private Label label4;
        /// <summary>
        /// GroupId and GroupName match the aliases of both list queries; Holiday_Date and
        /// Makeup_Date must stay in the Holiday query's column order for the row-by-row fill.
        /// </summary>
        private DataGridViewTextBoxColumn GroupId;
        private DataGridViewTextBoxColumn GroupName;
        private DataGridViewTextBoxColumn Holiday_Date;
        private DataGridViewTextBoxColumn Makeup_Date;

        /// <summary>
        /// Disposes the designer container when present, then lets the base form dispose its
        /// controls.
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
        /// grpList docks left at 350 pixels and tabControl1 fills the rest. dgvHoliday starts with
        /// AllowUserToAddRows off and Holiday_Date read-only, matching browse mode, and add, modify
        /// and delete start hidden and disabled. All eight shift buttons are wired to
        /// btnShift_1_Click, and the grid, tab, toolbar, Load and Resize handlers are attached
        /// here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(xfrmTimeGroupAPI));
            this.pnlUcControl = new System.Windows.Forms.Panel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.btnShift_8 = new System.Windows.Forms.Button();
            this.btnShift_7 = new System.Windows.Forms.Button();
            this.btnShift_6 = new System.Windows.Forms.Button();
            this.btnShift_5 = new System.Windows.Forms.Button();
            this.btnShift_4 = new System.Windows.Forms.Button();
            this.btnShift_3 = new System.Windows.Forms.Button();
            this.btnShift_2 = new System.Windows.Forms.Button();
            this.btnShift_1 = new System.Windows.Forms.Button();
            this.dtEnd8 = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.dtStart8 = new System.Windows.Forms.DateTimePicker();
            this.dtEnd7 = new System.Windows.Forms.DateTimePicker();
            this.label15 = new System.Windows.Forms.Label();
            this.dtStart7 = new System.Windows.Forms.DateTimePicker();
            this.lblWeek8 = new System.Windows.Forms.Label();
            this.dtEnd6 = new System.Windows.Forms.DateTimePicker();
            this.cbMakeup = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.cbHoliday = new System.Windows.Forms.ComboBox();
            this.dtStart6 = new System.Windows.Forms.DateTimePicker();
            this.lblMakeupInx = new System.Windows.Forms.Label();
            this.dtEnd5 = new System.Windows.Forms.DateTimePicker();
            this.lblHolidayInx = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.lblWeek7 = new System.Windows.Forms.Label();
            this.dtStart5 = new System.Windows.Forms.DateTimePicker();
            this.lblWeek6 = new System.Windows.Forms.Label();
            this.dtEnd4 = new System.Windows.Forms.DateTimePicker();
            this.lblWeek5 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.lblWeek4 = new System.Windows.Forms.Label();
            this.dtStart4 = new System.Windows.Forms.DateTimePicker();
            this.lblWeek3 = new System.Windows.Forms.Label();
            this.dtEnd3 = new System.Windows.Forms.DateTimePicker();
            this.lblWeek2 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.txtTimeName = new System.Windows.Forms.TextBox();
            this.dtStart3 = new System.Windows.Forms.DateTimePicker();
            this.txtTimeId = new System.Windows.Forms.TextBox();
            this.dtEnd2 = new System.Windows.Forms.DateTimePicker();
            this.lblWeek1 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblWeekName = new System.Windows.Forms.Label();
            this.dtStart2 = new System.Windows.Forms.DateTimePicker();
            this.lblWeekId = new System.Windows.Forms.Label();
            this.dtEnd1 = new System.Windows.Forms.DateTimePicker();
            this.dtStart1 = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.dgvHoliday = new System.Windows.Forms.DataGridView();
            this.Holiday_Date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Makeup_Date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblHolidayId = new System.Windows.Forms.Label();
            this.txtHolidayName = new System.Windows.Forms.TextBox();
            this.lblHolidayName = new System.Windows.Forms.Label();
            this.txtHolidayId = new System.Windows.Forms.TextBox();
            this.toolStrip3 = new System.Windows.Forms.ToolStrip();
            this.tsbClearHoliday = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbBatchYear1 = new System.Windows.Forms.ToolStripButton();
            this.txtYear1 = new System.Windows.Forms.ToolStripTextBox();
            this.grpList = new System.Windows.Forms.GroupBox();
            this.dgvList = new System.Windows.Forms.DataGridView();
            this.GroupId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GroupName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbAddGroup = new System.Windows.Forms.ToolStripButton();
            this.tsSplit1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbModifyGroup = new System.Windows.Forms.ToolStripButton();
            this.tsSplit2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbDeleteGroup = new System.Windows.Forms.ToolStripButton();
            this.tsSplit3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbSaveGroup = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbCancelGroup = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbExit = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.pnlUcControl.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvHoliday)).BeginInit();
            this.panel2.SuspendLayout();
            this.toolStrip3.SuspendLayout();
            this.grpList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).BeginInit();
            this.toolStrip2.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlUcControl
            // 
            this.pnlUcControl.Controls.Add(this.tabControl1);
            this.pnlUcControl.Controls.Add(this.grpList);
            this.pnlUcControl.Controls.Add(this.toolStrip1);
            this.pnlUcControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlUcControl.Location = new System.Drawing.Point(0, 0);
            this.pnlUcControl.Margin = new System.Windows.Forms.Padding(4);
            this.pnlUcControl.Name = "pnlUcControl";
            this.pnlUcControl.Size = new System.Drawing.Size(911, 638);
            this.pnlUcControl.TabIndex = 5;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(350, 27);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(561, 611);
            this.tabControl1.TabIndex = 17;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.btnShift_8);
            this.tabPage1.Controls.Add(this.btnShift_7);
            this.tabPage1.Controls.Add(this.btnShift_6);
            this.tabPage1.Controls.Add(this.btnShift_5);
            this.tabPage1.Controls.Add(this.btnShift_4);
            this.tabPage1.Controls.Add(this.btnShift_3);
            this.tabPage1.Controls.Add(this.btnShift_2);
            this.tabPage1.Controls.Add(this.btnShift_1);
            this.tabPage1.Controls.Add(this.dtEnd8);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.dtStart8);
            this.tabPage1.Controls.Add(this.dtEnd7);
            this.tabPage1.Controls.Add(this.label15);
            this.tabPage1.Controls.Add(this.dtStart7);
            this.tabPage1.Controls.Add(this.lblWeek8);
            this.tabPage1.Controls.Add(this.dtEnd6);
            this.tabPage1.Controls.Add(this.cbMakeup);
            this.tabPage1.Controls.Add(this.label13);
            this.tabPage1.Controls.Add(this.cbHoliday);
            this.tabPage1.Controls.Add(this.dtStart6);
            this.tabPage1.Controls.Add(this.lblMakeupInx);
            this.tabPage1.Controls.Add(this.dtEnd5);
            this.tabPage1.Controls.Add(this.lblHolidayInx);
            this.tabPage1.Controls.Add(this.label11);
            this.tabPage1.Controls.Add(this.lblWeek7);
            this.tabPage1.Controls.Add(this.dtStart5);
            this.tabPage1.Controls.Add(this.lblWeek6);
            this.tabPage1.Controls.Add(this.dtEnd4);
            this.tabPage1.Controls.Add(this.lblWeek5);
            this.tabPage1.Controls.Add(this.label9);
            this.tabPage1.Controls.Add(this.lblWeek4);
            this.tabPage1.Controls.Add(this.dtStart4);
            this.tabPage1.Controls.Add(this.lblWeek3);
            this.tabPage1.Controls.Add(this.dtEnd3);
            this.tabPage1.Controls.Add(this.lblWeek2);
            this.tabPage1.Controls.Add(this.label7);
            this.tabPage1.Controls.Add(this.txtTimeName);
            this.tabPage1.Controls.Add(this.dtStart3);
            this.tabPage1.Controls.Add(this.txtTimeId);
            this.tabPage1.Controls.Add(this.dtEnd2);
            this.tabPage1.Controls.Add(this.lblWeek1);
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Controls.Add(this.lblWeekName);
            this.tabPage1.Controls.Add(this.dtStart2);
            this.tabPage1.Controls.Add(this.lblWeekId);
            this.tabPage1.Controls.Add(this.dtEnd1);
            this.tabPage1.Controls.Add(this.dtStart1);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(553, 582);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "周期表設定";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // btnShift_8
            // 
            this.btnShift_8.BackColor = System.Drawing.Color.DarkGray;
            this.btnShift_8.Font = new System.Drawing.Font("Arial Narrow", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnShift_8.Location = new System.Drawing.Point(307, 505);
            this.btnShift_8.Margin = new System.Windows.Forms.Padding(0);
            this.btnShift_8.Name = "btnShift_8";
            this.btnShift_8.Size = new System.Drawing.Size(28, 25);
            this.btnShift_8.TabIndex = 98;
            this.btnShift_8.Tag = "8";
            this.btnShift_8.Text = "8";
            this.btnShift_8.UseVisualStyleBackColor = false;
            this.btnShift_8.Click += new System.EventHandler(this.btnShift_1_Click);
            // 
            // btnShift_7
            // 
            this.btnShift_7.BackColor = System.Drawing.Color.DarkGray;
            this.btnShift_7.Font = new System.Drawing.Font("Arial Narrow", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnShift_7.Location = new System.Drawing.Point(269, 505);
            this.btnShift_7.Margin = new System.Windows.Forms.Padding(0);
            this.btnShift_7.Name = "btnShift_7";
            this.btnShift_7.Size = new System.Drawing.Size(28, 25);
            this.btnShift_7.TabIndex = 97;
            this.btnShift_7.Tag = "7";
            this.btnShift_7.Text = "7";
            this.btnShift_7.UseVisualStyleBackColor = false;
            this.btnShift_7.Click += new System.EventHandler(this.btnShift_1_Click);
            // 
            // btnShift_6
            // 
            this.btnShift_6.BackColor = System.Drawing.Color.DarkGray;
            this.btnShift_6.Font = new System.Drawing.Font("Arial Narrow", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnShift_6.Location = new System.Drawing.Point(231, 505);
            this.btnShift_6.Margin = new System.Windows.Forms.Padding(0);
            this.btnShift_6.Name = "btnShift_6";
            this.btnShift_6.Size = new System.Drawing.Size(28, 25);
            this.btnShift_6.TabIndex = 96;
            this.btnShift_6.Tag = "6";
            this.btnShift_6.Text = "6";
            this.btnShift_6.UseVisualStyleBackColor = false;
            this.btnShift_6.Click += new System.EventHandler(this.btnShift_1_Click);
            // 
            // btnShift_5
            // 
            this.btnShift_5.BackColor = System.Drawing.Color.DarkGray;
            this.btnShift_5.Font = new System.Drawing.Font("Arial Narrow", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnShift_5.Location = new System.Drawing.Point(193, 505);
            this.btnShift_5.Margin = new System.Windows.Forms.Padding(0);
            this.btnShift_5.Name = "btnShift_5";
            this.btnShift_5.Size = new System.Drawing.Size(28, 25);
            this.btnShift_5.TabIndex = 95;
            this.btnShift_5.Tag = "5";
            this.btnShift_5.Text = "5";
            this.btnShift_5.UseVisualStyleBackColor = false;
            this.btnShift_5.Click += new System.EventHandler(this.btnShift_1_Click);
            // 
            // btnShift_4
            // 
            this.btnShift_4.BackColor = System.Drawing.Color.DarkGray;
            this.btnShift_4.Font = new System.Drawing.Font("Arial Narrow", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnShift_4.Location = new System.Drawing.Point(154, 505);
            this.btnShift_4.Margin = new System.Windows.Forms.Padding(0);
            this.btnShift_4.Name = "btnShift_4";
            this.btnShift_4.Size = new System.Drawing.Size(28, 25);
            this.btnShift_4.TabIndex = 94;
            this.btnShift_4.Tag = "4";
            this.btnShift_4.Text = "4";
            this.btnShift_4.UseVisualStyleBackColor = false;
            this.btnShift_4.Click += new System.EventHandler(this.btnShift_1_Click);
            // 
            // btnShift_3
            // 
            this.btnShift_3.BackColor = System.Drawing.Color.DarkGray;
            this.btnShift_3.Font = new System.Drawing.Font("Arial Narrow", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnShift_3.Location = new System.Drawing.Point(116, 505);
            this.btnShift_3.Margin = new System.Windows.Forms.Padding(0);
            this.btnShift_3.Name = "btnShift_3";
            this.btnShift_3.Size = new System.Drawing.Size(28, 25);
            this.btnShift_3.TabIndex = 93;
            this.btnShift_3.Tag = "3";
            this.btnShift_3.Text = "3";
            this.btnShift_3.UseVisualStyleBackColor = false;
            this.btnShift_3.Click += new System.EventHandler(this.btnShift_1_Click);
            // 
            // btnShift_2
            // 
            this.btnShift_2.BackColor = System.Drawing.Color.DarkGray;
            this.btnShift_2.Font = new System.Drawing.Font("Arial Narrow", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnShift_2.Location = new System.Drawing.Point(78, 505);
            this.btnShift_2.Margin = new System.Windows.Forms.Padding(0);
            this.btnShift_2.Name = "btnShift_2";
            this.btnShift_2.Size = new System.Drawing.Size(28, 25);
            this.btnShift_2.TabIndex = 92;
            this.btnShift_2.Tag = "2";
            this.btnShift_2.Text = "2";
            this.btnShift_2.UseVisualStyleBackColor = false;
            this.btnShift_2.Click += new System.EventHandler(this.btnShift_1_Click);
            // 
            // btnShift_1
            // 
            this.btnShift_1.BackColor = System.Drawing.Color.DarkGray;
            this.btnShift_1.Font = new System.Drawing.Font("Arial Narrow", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnShift_1.Location = new System.Drawing.Point(40, 505);
            this.btnShift_1.Margin = new System.Windows.Forms.Padding(0);
            this.btnShift_1.Name = "btnShift_1";
            this.btnShift_1.Size = new System.Drawing.Size(28, 25);
            this.btnShift_1.TabIndex = 91;
            this.btnShift_1.Tag = "0";
            this.btnShift_1.Text = "1";
            this.btnShift_1.UseVisualStyleBackColor = false;
            this.btnShift_1.Click += new System.EventHandler(this.btnShift_1_Click);
            // 
            // dtEnd8
            // 
            this.dtEnd8.CustomFormat = "HH:mm";
            this.dtEnd8.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtEnd8.ImeMode = System.Windows.Forms.ImeMode.Alpha;
            this.dtEnd8.Location = new System.Drawing.Point(229, 467);
            this.dtEnd8.Name = "dtEnd8";
            this.dtEnd8.ShowUpDown = true;
            this.dtEnd8.Size = new System.Drawing.Size(77, 25);
            this.dtEnd8.TabIndex = 63;
            this.dtEnd8.Value = new System.DateTime(2026, 1, 22, 23, 59, 0, 0);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(190, 471);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(30, 15);
            this.label1.TabIndex = 62;
            this.label1.Text = " ～ ";
            // 
            // dtStart8
            // 
            this.dtStart8.CustomFormat = "HH:mm";
            this.dtStart8.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtStart8.ImeMode = System.Windows.Forms.ImeMode.Alpha;
            this.dtStart8.Location = new System.Drawing.Point(110, 467);
            this.dtStart8.Name = "dtStart8";
            this.dtStart8.ShowUpDown = true;
            this.dtStart8.Size = new System.Drawing.Size(77, 25);
            this.dtStart8.TabIndex = 61;
            this.dtStart8.Value = new System.DateTime(2026, 1, 22, 0, 0, 0, 0);
            // 
            // dtEnd7
            // 
            this.dtEnd7.CustomFormat = "HH:mm";
            this.dtEnd7.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtEnd7.ImeMode = System.Windows.Forms.ImeMode.Alpha;
            this.dtEnd7.Location = new System.Drawing.Point(229, 426);
            this.dtEnd7.Name = "dtEnd7";
            this.dtEnd7.ShowUpDown = true;
            this.dtEnd7.Size = new System.Drawing.Size(77, 25);
            this.dtEnd7.TabIndex = 60;
            this.dtEnd7.Value = new System.DateTime(2026, 1, 22, 23, 59, 0, 0);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(190, 430);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(30, 15);
            this.label15.TabIndex = 59;
            this.label15.Text = " ～ ";
            // 
            // dtStart7
            // 
            this.dtStart7.CustomFormat = "HH:mm";
            this.dtStart7.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtStart7.ImeMode = System.Windows.Forms.ImeMode.Alpha;
            this.dtStart7.Location = new System.Drawing.Point(110, 426);
            this.dtStart7.Name = "dtStart7";
            this.dtStart7.ShowUpDown = true;
            this.dtStart7.Size = new System.Drawing.Size(77, 25);
            this.dtStart7.TabIndex = 58;
            this.dtStart7.Value = new System.DateTime(2026, 1, 22, 0, 0, 0, 0);
            // 
            // lblWeek8
            // 
            this.lblWeek8.AutoSize = true;
            this.lblWeek8.Location = new System.Drawing.Point(37, 474);
            this.lblWeek8.Name = "lblWeek8";
            this.lblWeek8.Size = new System.Drawing.Size(67, 15);
            this.lblWeek8.TabIndex = 37;
            this.lblWeek8.Text = "星期一：";
            this.lblWeek8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtEnd6
            // 
            this.dtEnd6.CustomFormat = "HH:mm";
            this.dtEnd6.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtEnd6.ImeMode = System.Windows.Forms.ImeMode.Alpha;
            this.dtEnd6.Location = new System.Drawing.Point(229, 384);
            this.dtEnd6.Name = "dtEnd6";
            this.dtEnd6.ShowUpDown = true;
            this.dtEnd6.Size = new System.Drawing.Size(77, 25);
            this.dtEnd6.TabIndex = 57;
            this.dtEnd6.Value = new System.DateTime(2026, 1, 22, 23, 59, 0, 0);
            // 
            // cbMakeup
            // 
            this.cbMakeup.FormattingEnabled = true;
            this.cbMakeup.Location = new System.Drawing.Point(110, 137);
            this.cbMakeup.Name = "cbMakeup";
            this.cbMakeup.Size = new System.Drawing.Size(174, 23);
            this.cbMakeup.TabIndex = 35;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(190, 388);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(30, 15);
            this.label13.TabIndex = 56;
            this.label13.Text = " ～ ";
            // 
            // cbHoliday
            // 
            this.cbHoliday.FormattingEnabled = true;
            this.cbHoliday.Location = new System.Drawing.Point(110, 100);
            this.cbHoliday.Name = "cbHoliday";
            this.cbHoliday.Size = new System.Drawing.Size(174, 23);
            this.cbHoliday.TabIndex = 34;
            // 
            // dtStart6
            // 
            this.dtStart6.CustomFormat = "HH:mm";
            this.dtStart6.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtStart6.ImeMode = System.Windows.Forms.ImeMode.Alpha;
            this.dtStart6.Location = new System.Drawing.Point(110, 384);
            this.dtStart6.Name = "dtStart6";
            this.dtStart6.ShowUpDown = true;
            this.dtStart6.Size = new System.Drawing.Size(77, 25);
            this.dtStart6.TabIndex = 55;
            this.dtStart6.Value = new System.DateTime(2026, 1, 22, 0, 0, 0, 0);
            // 
            // lblMakeupInx
            // 
            this.lblMakeupInx.AutoSize = true;
            this.lblMakeupInx.Location = new System.Drawing.Point(37, 140);
            this.lblMakeupInx.Name = "lblMakeupInx";
            this.lblMakeupInx.Size = new System.Drawing.Size(67, 15);
            this.lblMakeupInx.TabIndex = 33;
            this.lblMakeupInx.Text = "補班表：";
            this.lblMakeupInx.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtEnd5
            // 
            this.dtEnd5.CustomFormat = "HH:mm";
            this.dtEnd5.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtEnd5.ImeMode = System.Windows.Forms.ImeMode.Alpha;
            this.dtEnd5.Location = new System.Drawing.Point(229, 343);
            this.dtEnd5.Name = "dtEnd5";
            this.dtEnd5.ShowUpDown = true;
            this.dtEnd5.Size = new System.Drawing.Size(77, 25);
            this.dtEnd5.TabIndex = 54;
            this.dtEnd5.Value = new System.DateTime(2026, 1, 22, 23, 59, 0, 0);
            // 
            // lblHolidayInx
            // 
            this.lblHolidayInx.AutoSize = true;
            this.lblHolidayInx.Location = new System.Drawing.Point(37, 103);
            this.lblHolidayInx.Name = "lblHolidayInx";
            this.lblHolidayInx.Size = new System.Drawing.Size(67, 15);
            this.lblHolidayInx.TabIndex = 32;
            this.lblHolidayInx.Text = "假日表：";
            this.lblHolidayInx.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(190, 347);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(30, 15);
            this.label11.TabIndex = 53;
            this.label11.Text = " ～ ";
            // 
            // lblWeek7
            // 
            this.lblWeek7.AutoSize = true;
            this.lblWeek7.Location = new System.Drawing.Point(37, 433);
            this.lblWeek7.Name = "lblWeek7";
            this.lblWeek7.Size = new System.Drawing.Size(67, 15);
            this.lblWeek7.TabIndex = 29;
            this.lblWeek7.Text = "星期一：";
            this.lblWeek7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtStart5
            // 
            this.dtStart5.CustomFormat = "HH:mm";
            this.dtStart5.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtStart5.ImeMode = System.Windows.Forms.ImeMode.Alpha;
            this.dtStart5.Location = new System.Drawing.Point(110, 343);
            this.dtStart5.Name = "dtStart5";
            this.dtStart5.ShowUpDown = true;
            this.dtStart5.Size = new System.Drawing.Size(77, 25);
            this.dtStart5.TabIndex = 52;
            this.dtStart5.Value = new System.DateTime(2026, 1, 22, 0, 0, 0, 0);
            // 
            // lblWeek6
            // 
            this.lblWeek6.AutoSize = true;
            this.lblWeek6.Location = new System.Drawing.Point(37, 391);
            this.lblWeek6.Name = "lblWeek6";
            this.lblWeek6.Size = new System.Drawing.Size(67, 15);
            this.lblWeek6.TabIndex = 25;
            this.lblWeek6.Text = "星期一：";
            this.lblWeek6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtEnd4
            // 
            this.dtEnd4.CustomFormat = "HH:mm";
            this.dtEnd4.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtEnd4.ImeMode = System.Windows.Forms.ImeMode.Alpha;
            this.dtEnd4.Location = new System.Drawing.Point(229, 301);
            this.dtEnd4.Name = "dtEnd4";
            this.dtEnd4.ShowUpDown = true;
            this.dtEnd4.Size = new System.Drawing.Size(77, 25);
            this.dtEnd4.TabIndex = 51;
            this.dtEnd4.Value = new System.DateTime(2026, 1, 22, 23, 59, 0, 0);
            // 
            // lblWeek5
            // 
            this.lblWeek5.AutoSize = true;
            this.lblWeek5.Location = new System.Drawing.Point(37, 350);
            this.lblWeek5.Name = "lblWeek5";
            this.lblWeek5.Size = new System.Drawing.Size(67, 15);
            this.lblWeek5.TabIndex = 21;
            this.lblWeek5.Text = "星期一：";
            this.lblWeek5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(190, 305);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(30, 15);
            this.label9.TabIndex = 50;
            this.label9.Text = " ～ ";
            // 
            // lblWeek4
            // 
            this.lblWeek4.AutoSize = true;
            this.lblWeek4.Location = new System.Drawing.Point(37, 308);
            this.lblWeek4.Name = "lblWeek4";
            this.lblWeek4.Size = new System.Drawing.Size(67, 15);
            this.lblWeek4.TabIndex = 17;
            this.lblWeek4.Text = "星期一：";
            this.lblWeek4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtStart4
            // 
            this.dtStart4.CustomFormat = "HH:mm";
            this.dtStart4.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtStart4.ImeMode = System.Windows.Forms.ImeMode.Alpha;
            this.dtStart4.Location = new System.Drawing.Point(110, 301);
            this.dtStart4.Name = "dtStart4";
            this.dtStart4.ShowUpDown = true;
            this.dtStart4.Size = new System.Drawing.Size(77, 25);
            this.dtStart4.TabIndex = 49;
            this.dtStart4.Value = new System.DateTime(2026, 1, 22, 0, 0, 0, 0);
            // 
            // lblWeek3
            // 
            this.lblWeek3.AutoSize = true;
            this.lblWeek3.Location = new System.Drawing.Point(37, 268);
            this.lblWeek3.Name = "lblWeek3";
            this.lblWeek3.Size = new System.Drawing.Size(67, 15);
            this.lblWeek3.TabIndex = 13;
            this.lblWeek3.Text = "星期一：";
            this.lblWeek3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtEnd3
            // 
            this.dtEnd3.CustomFormat = "HH:mm";
            this.dtEnd3.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtEnd3.ImeMode = System.Windows.Forms.ImeMode.Alpha;
            this.dtEnd3.Location = new System.Drawing.Point(229, 261);
            this.dtEnd3.Name = "dtEnd3";
            this.dtEnd3.ShowUpDown = true;
            this.dtEnd3.Size = new System.Drawing.Size(77, 25);
            this.dtEnd3.TabIndex = 48;
            this.dtEnd3.Value = new System.DateTime(2026, 1, 22, 23, 59, 0, 0);
            // 
            // lblWeek2
            // 
            this.lblWeek2.AutoSize = true;
            this.lblWeek2.Location = new System.Drawing.Point(37, 227);
            this.lblWeek2.Name = "lblWeek2";
            this.lblWeek2.Size = new System.Drawing.Size(67, 15);
            this.lblWeek2.TabIndex = 9;
            this.lblWeek2.Text = "星期二：";
            this.lblWeek2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(190, 265);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(30, 15);
            this.label7.TabIndex = 47;
            this.label7.Text = " ～ ";
            // 
            // txtTimeName
            // 
            this.txtTimeName.Location = new System.Drawing.Point(110, 59);
            this.txtTimeName.MaxLength = 20;
            this.txtTimeName.Name = "txtTimeName";
            this.txtTimeName.Size = new System.Drawing.Size(178, 25);
            this.txtTimeName.TabIndex = 7;
            // 
            // dtStart3
            // 
            this.dtStart3.CustomFormat = "HH:mm";
            this.dtStart3.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtStart3.ImeMode = System.Windows.Forms.ImeMode.Alpha;
            this.dtStart3.Location = new System.Drawing.Point(110, 261);
            this.dtStart3.Name = "dtStart3";
            this.dtStart3.ShowUpDown = true;
            this.dtStart3.Size = new System.Drawing.Size(77, 25);
            this.dtStart3.TabIndex = 46;
            this.dtStart3.Value = new System.DateTime(2026, 1, 22, 0, 0, 0, 0);
            // 
            // txtTimeId
            // 
            this.txtTimeId.Enabled = false;
            this.txtTimeId.Location = new System.Drawing.Point(110, 21);
            this.txtTimeId.Name = "txtTimeId";
            this.txtTimeId.ReadOnly = true;
            this.txtTimeId.Size = new System.Drawing.Size(178, 25);
            this.txtTimeId.TabIndex = 6;
            // 
            // dtEnd2
            // 
            this.dtEnd2.CustomFormat = "HH:mm";
            this.dtEnd2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtEnd2.ImeMode = System.Windows.Forms.ImeMode.Alpha;
            this.dtEnd2.Location = new System.Drawing.Point(229, 220);
            this.dtEnd2.Name = "dtEnd2";
            this.dtEnd2.ShowUpDown = true;
            this.dtEnd2.Size = new System.Drawing.Size(77, 25);
            this.dtEnd2.TabIndex = 45;
            this.dtEnd2.Value = new System.DateTime(2026, 1, 22, 23, 59, 0, 0);
            // 
            // lblWeek1
            // 
            this.lblWeek1.AutoSize = true;
            this.lblWeek1.Location = new System.Drawing.Point(37, 183);
            this.lblWeek1.Name = "lblWeek1";
            this.lblWeek1.Size = new System.Drawing.Size(67, 15);
            this.lblWeek1.TabIndex = 3;
            this.lblWeek1.Text = "星期一：";
            this.lblWeek1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(190, 224);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(30, 15);
            this.label5.TabIndex = 44;
            this.label5.Text = " ～ ";
            // 
            // lblWeekName
            // 
            this.lblWeekName.AutoSize = true;
            this.lblWeekName.Location = new System.Drawing.Point(52, 69);
            this.lblWeekName.Name = "lblWeekName";
            this.lblWeekName.Size = new System.Drawing.Size(52, 15);
            this.lblWeekName.TabIndex = 1;
            this.lblWeekName.Text = "名稱：";
            this.lblWeekName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtStart2
            // 
            this.dtStart2.CustomFormat = "HH:mm";
            this.dtStart2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtStart2.ImeMode = System.Windows.Forms.ImeMode.Alpha;
            this.dtStart2.Location = new System.Drawing.Point(110, 220);
            this.dtStart2.Name = "dtStart2";
            this.dtStart2.ShowUpDown = true;
            this.dtStart2.Size = new System.Drawing.Size(77, 25);
            this.dtStart2.TabIndex = 43;
            this.dtStart2.Value = new System.DateTime(2026, 1, 22, 0, 0, 0, 0);
            // 
            // lblWeekId
            // 
            this.lblWeekId.AutoSize = true;
            this.lblWeekId.Location = new System.Drawing.Point(52, 31);
            this.lblWeekId.Name = "lblWeekId";
            this.lblWeekId.Size = new System.Drawing.Size(52, 15);
            this.lblWeekId.TabIndex = 0;
            this.lblWeekId.Text = "編號：";

            this.lblWeekId.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtEnd1
            // 
            this.dtEnd1.CustomFormat = "HH:mm";
            this.dtEnd1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtEnd1.ImeMode = System.Windows.Forms.ImeMode.Alpha;
            this.dtEnd1.Location = new System.Drawing.Point(229, 176);
            this.dtEnd1.Name = "dtEnd1";
            this.dtEnd1.ShowUpDown = true;
            this.dtEnd1.Size = new System.Drawing.Size(77, 25);
            this.dtEnd1.TabIndex = 42;
            this.dtEnd1.Value = new System.DateTime(2026, 1, 22, 23, 59, 0, 0);
            // 
            // dtStart1
            // 
            this.dtStart1.CustomFormat = "HH:mm";
            this.dtStart1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtStart1.ImeMode = System.Windows.Forms.ImeMode.Alpha;
            this.dtStart1.Location = new System.Drawing.Point(110, 176);
            this.dtStart1.Name = "dtStart1";
            this.dtStart1.ShowUpDown = true;
            this.dtStart1.Size = new System.Drawing.Size(77, 25);
            this.dtStart1.TabIndex = 40;
            this.dtStart1.Value = new System.DateTime(2026, 1, 22, 0, 0, 0, 0);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(190, 180);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(30, 15);
            this.label4.TabIndex = 41;
            this.label4.Text = " ～ ";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.dgvHoliday);
            this.tabPage2.Controls.Add(this.panel2);
            this.tabPage2.Controls.Add(this.toolStrip3);
            this.tabPage2.Location = new System.Drawing.Point(4, 25);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(553, 582);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "假日設定";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // dgvHoliday
            // 
            this.dgvHoliday.AllowUserToAddRows = false;
            this.dgvHoliday.AllowUserToDeleteRows = false;
            this.dgvHoliday.AllowUserToOrderColumns = true;
            this.dgvHoliday.AllowUserToResizeColumns = false;
            this.dgvHoliday.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvHoliday.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvHoliday.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Holiday_Date,
            this.Makeup_Date});
            this.dgvHoliday.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvHoliday.Location = new System.Drawing.Point(3, 131);
            this.dgvHoliday.Margin = new System.Windows.Forms.Padding(4);
            this.dgvHoliday.Name = "dgvHoliday";
            this.dgvHoliday.RowHeadersWidth = 51;
            this.dgvHoliday.RowTemplate.Height = 24;
            this.dgvHoliday.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvHoliday.Size = new System.Drawing.Size(547, 448);
            this.dgvHoliday.TabIndex = 25;
            // 
            // Holiday_Date
            // 
            this.Holiday_Date.DataPropertyName = "Holiday_Date";
            this.Holiday_Date.HeaderText = "假日日期";
            this.Holiday_Date.MaxInputLength = 8;
            this.Holiday_Date.MinimumWidth = 6;
            this.Holiday_Date.Name = "Holiday_Date";
            this.Holiday_Date.ReadOnly = true;
            this.Holiday_Date.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.Holiday_Date.Width = 150;
            // 
            // Makeup_Date
            // 
            this.Makeup_Date.DataPropertyName = "Makeup_Date";
            this.Makeup_Date.HeaderText = "補班日期";
            this.Makeup_Date.MinimumWidth = 6;
            this.Makeup_Date.Name = "Makeup_Date";
            this.Makeup_Date.Width = 125;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblHolidayId);
            this.panel2.Controls.Add(this.txtHolidayName);
            this.panel2.Controls.Add(this.lblHolidayName);
            this.panel2.Controls.Add(this.txtHolidayId);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(3, 32);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(547, 99);
            this.panel2.TabIndex = 24;
            // 
            // lblHolidayId
            // 
            this.lblHolidayId.AutoSize = true;
            this.lblHolidayId.Location = new System.Drawing.Point(52, 31);
            this.lblHolidayId.Name = "lblHolidayId";
            this.lblHolidayId.Size = new System.Drawing.Size(52, 15);
            this.lblHolidayId.TabIndex = 20;
            this.lblHolidayId.Text = "編號：";
            this.lblHolidayId.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtHolidayName
            // 
            this.txtHolidayName.Location = new System.Drawing.Point(109, 59);
            this.txtHolidayName.MaxLength = 20;
            this.txtHolidayName.Name = "txtHolidayName";
            this.txtHolidayName.Size = new System.Drawing.Size(178, 25);
            this.txtHolidayName.TabIndex = 23;
            // 
            // lblHolidayName
            // 
            this.lblHolidayName.AutoSize = true;
            this.lblHolidayName.Location = new System.Drawing.Point(51, 69);
            this.lblHolidayName.Name = "lblHolidayName";
            this.lblHolidayName.Size = new System.Drawing.Size(52, 15);
            this.lblHolidayName.TabIndex = 21;
            this.lblHolidayName.Text = "名稱：";
            this.lblHolidayName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtHolidayId
            // 
            this.txtHolidayId.Enabled = false;
            this.txtHolidayId.Location = new System.Drawing.Point(110, 21);
            this.txtHolidayId.Name = "txtHolidayId";
            this.txtHolidayId.ReadOnly = true;
            this.txtHolidayId.Size = new System.Drawing.Size(178, 25);
            this.txtHolidayId.TabIndex = 22;
            // 
            // toolStrip3
            // 
            this.toolStrip3.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbClearHoliday,
            this.toolStripSeparator2,
            this.tsbBatchYear1,
            this.txtYear1});
            this.toolStrip3.Location = new System.Drawing.Point(3, 3);
            this.toolStrip3.Name = "toolStrip3";
            this.toolStrip3.Size = new System.Drawing.Size(547, 29);
            this.toolStrip3.TabIndex = 19;
            this.toolStrip3.Text = "toolStrip3";
            // 
            // tsbClearHoliday
            // 
            this.tsbClearHoliday.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbClearHoliday.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tsbClearHoliday.Image = ((System.Drawing.Image)(resources.GetObject("tsbClearHoliday.Image")));
            this.tsbClearHoliday.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbClearHoliday.Name = "tsbClearHoliday";
            this.tsbClearHoliday.Size = new System.Drawing.Size(46, 26);
            this.tsbClearHoliday.Text = "清除";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 29);
            // 
            // tsbBatchYear1
            // 
            this.tsbBatchYear1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbBatchYear1.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tsbBatchYear1.Image = ((System.Drawing.Image)(resources.GetObject("tsbBatchYear1.Image")));
            this.tsbBatchYear1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbBatchYear1.Name = "tsbBatchYear1";
            this.tsbBatchYear1.Size = new System.Drawing.Size(114, 26);
            this.tsbBatchYear1.Text = "批次修改年份";
            // 
            // txtYear1
            // 
            this.txtYear1.Font = new System.Drawing.Font("Microsoft JhengHei UI", 10.2F);
            this.txtYear1.Name = "txtYear1";
            this.txtYear1.Size = new System.Drawing.Size(100, 29);
            // 
            // grpList
            // 
            this.grpList.Controls.Add(this.dgvList);
            this.grpList.Controls.Add(this.toolStrip2);
            this.grpList.Dock = System.Windows.Forms.DockStyle.Left;
            this.grpList.Location = new System.Drawing.Point(0, 27);
            this.grpList.Name = "grpList";
            this.grpList.Size = new System.Drawing.Size(350, 611);
            this.grpList.TabIndex = 18;
            this.grpList.TabStop = false;
            this.grpList.Text = "資料列表";
            // 
            // dgvList
            // 
            this.dgvList.AllowUserToAddRows = false;
            this.dgvList.AllowUserToDeleteRows = false;
            this.dgvList.AllowUserToOrderColumns = true;
            this.dgvList.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.GroupId,
            this.GroupName});
            this.dgvList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvList.Location = new System.Drawing.Point(3, 46);
            this.dgvList.MultiSelect = false;
            this.dgvList.Name = "dgvList";
            this.dgvList.ReadOnly = true;
            this.dgvList.RowHeadersWidth = 51;
            this.dgvList.RowTemplate.Height = 27;
            this.dgvList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvList.Size = new System.Drawing.Size(344, 562);
            this.dgvList.TabIndex = 15;
            this.dgvList.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvList_CellClick);
            // 
            // GroupId
            // 
            this.GroupId.DataPropertyName = "GroupId";
            this.GroupId.HeaderText = "GroupId";
            this.GroupId.MinimumWidth = 6;
            this.GroupId.Name = "GroupId";
            this.GroupId.ReadOnly = true;
            // 
            // GroupName
            // 
            this.GroupName.DataPropertyName = "GroupName";
            this.GroupName.HeaderText = "GroupName";
            this.GroupName.MinimumWidth = 6;
            this.GroupName.Name = "GroupName";
            this.GroupName.ReadOnly = true;
            // 
            // toolStrip2
            // 
            this.toolStrip2.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator6,
            this.tsbAddGroup,
            this.tsSplit1,
            this.tsbModifyGroup,
            this.tsSplit2,
            this.tsbDeleteGroup,
            this.tsSplit3,
            this.tsbSaveGroup,
            this.toolStripSeparator10,
            this.tsbCancelGroup});
            this.toolStrip2.Location = new System.Drawing.Point(3, 21);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(344, 25);
            this.toolStrip2.TabIndex = 14;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbAddGroup
            // 
            this.tsbAddGroup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbAddGroup.Enabled = false;
            this.tsbAddGroup.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tsbAddGroup.Image = ((System.Drawing.Image)(resources.GetObject("tsbAddGroup.Image")));
            this.tsbAddGroup.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAddGroup.Name = "tsbAddGroup";
            this.tsbAddGroup.Size = new System.Drawing.Size(46, 22);
            this.tsbAddGroup.Text = "新增";
            this.tsbAddGroup.Visible = false;
            this.tsbAddGroup.Click += new System.EventHandler(this.tsbAddGroup_Click);
            // 
            // tsSplit1
            // 
            this.tsSplit1.Name = "tsSplit1";
            this.tsSplit1.Size = new System.Drawing.Size(6, 25);
            this.tsSplit1.Visible = false;
            // 
            // tsbModifyGroup
            // 
            this.tsbModifyGroup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbModifyGroup.Enabled = false;
            this.tsbModifyGroup.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tsbModifyGroup.Image = ((System.Drawing.Image)(resources.GetObject("tsbModifyGroup.Image")));
            this.tsbModifyGroup.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbModifyGroup.Name = "tsbModifyGroup";
            this.tsbModifyGroup.Size = new System.Drawing.Size(46, 22);
            this.tsbModifyGroup.Text = "修改";
            this.tsbModifyGroup.Visible = false;
            this.tsbModifyGroup.Click += new System.EventHandler(this.tsbModifyGroup_Click);
            // 
            // tsSplit2
            // 
            this.tsSplit2.Name = "tsSplit2";
            this.tsSplit2.Size = new System.Drawing.Size(6, 25);
            this.tsSplit2.Visible = false;
            // 
            // tsbDeleteGroup
            // 
            this.tsbDeleteGroup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbDeleteGroup.Enabled = false;
            this.tsbDeleteGroup.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tsbDeleteGroup.Image = ((System.Drawing.Image)(resources.GetObject("tsbDeleteGroup.Image")));
            this.tsbDeleteGroup.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDeleteGroup.Name = "tsbDeleteGroup";
            this.tsbDeleteGroup.Size = new System.Drawing.Size(46, 22);
            this.tsbDeleteGroup.Text = "刪除";
            this.tsbDeleteGroup.Visible = false;
            // 
            // tsSplit3
            // 
            this.tsSplit3.Name = "tsSplit3";
            this.tsSplit3.Size = new System.Drawing.Size(6, 25);
            this.tsSplit3.Visible = false;
            // 
            // tsbSaveGroup
            // 
            this.tsbSaveGroup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbSaveGroup.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tsbSaveGroup.Image = ((System.Drawing.Image)(resources.GetObject("tsbSaveGroup.Image")));
            this.tsbSaveGroup.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSaveGroup.Name = "tsbSaveGroup";
            this.tsbSaveGroup.Size = new System.Drawing.Size(46, 22);
            this.tsbSaveGroup.Text = "存檔";
            this.tsbSaveGroup.Click += new System.EventHandler(this.tsbSaveGroup_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbCancelGroup
            // 
            this.tsbCancelGroup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbCancelGroup.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tsbCancelGroup.Image = ((System.Drawing.Image)(resources.GetObject("tsbCancelGroup.Image")));
            this.tsbCancelGroup.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCancelGroup.Name = "tsbCancelGroup";
            this.tsbCancelGroup.Size = new System.Drawing.Size(46, 22);
            this.tsbCancelGroup.Text = "取消";
            this.tsbCancelGroup.Click += new System.EventHandler(this.tsbCancelGroup_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbExit,
            this.toolStripSeparator1});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(911, 27);
            this.toolStrip1.TabIndex = 13;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsbExit
            // 
            this.tsbExit.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tsbExit.Image = global::WCLAPIDevice.Properties.Resources._87;

            this.tsbExit.ImageTransparentColor = System.Drawing.Color.White;

            this.tsbExit.Name = "tsbExit";
            this.tsbExit.Size = new System.Drawing.Size(66, 24);
            this.tsbExit.Text = "離開";
            this.tsbExit.Click += new System.EventHandler(this.tsbExit_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 27);
            // 
            // xfrmTimeGroupAPI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(911, 638);
            this.Controls.Add(this.pnlUcControl);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "xfrmTimeGroupAPI";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "時段組設定";

            this.Load += new System.EventHandler(this.frmTimeGroup_Load);
            this.Resize += new System.EventHandler(this.frmTimeGroup_Resize);
            this.pnlUcControl.ResumeLayout(false);
            this.pnlUcControl.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvHoliday)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.toolStrip3.ResumeLayout(false);
            this.toolStrip3.PerformLayout();
            this.grpList.ResumeLayout(false);
            this.grpList.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).EndInit();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
