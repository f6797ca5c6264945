/*
 * Edits the schedule tables for one module type. Time sections (TimeSec) sit in the left grid, and
 * the right panel shows week groups (TimeGroup) or holidays (Holiday), chosen from the top
 * toolbar. For every module name except "HDE-200" there is also a list of makeup days, stored in
 * Holiday under the module type with "_Makeup" appended. TimeEnable, WeekEnable, Enable and
 * EnableMakeupUNI switch each editor between a browse mode and an edit mode, and the toolbar
 * handlers set bIsModify and then call the matching button handler. Loaders query the database
 * into a DataTable and bind it to a grid, and saves check the cells, build SQL text, send it
 * through op and reload. Fields such as strSql, ds, iRows, intRows, strid and status are shared by
 * these handlers, so an add must run GetMaxId before its save reads strid.
 */
using CommLibrary;
using ConnectionData;
using MultiLanguage;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using BusinessObjectAccess;
using SDKLibrary;

namespace SyviDex
{
    public partial class frmTimeGroup24 : HDLanguageForm
    {
        /// <summary>
        /// Shared SQL text; each loader and save overwrites it before use, so its value only means
        /// something right after it is set.
        /// </summary>
        private string strSql;
        /// <summary>
        /// Result of the last non-query call. Handlers preset it to -1 and treat a negative value
        /// as failure, while single-row clears and deletes need a value above zero.
        /// </summary>
        private int iRows;
        /// <summary>
        /// Holiday rows bound to dgvHoliday; btnAdd_Click appends its placeholder row to this
        /// table, not to the grid.
        /// </summary>
        private DataTable dtHoliday;
        /// <summary>
        /// Makeup rows bound to dgvMakeupUNI; its row count enforces the limit of 20 when adding.
        /// </summary>
        private DataTable dtMakeUpUNI;
        /// <summary>
        /// Reused by every loader, so it holds only the latest query result.
        /// </summary>
        private DataSet ds;
        /// <summary>
        /// Ten-character id from GetMaxId; btnSave_Click inserts a new holiday under this value, so
        /// nothing may replace it between an add and its save.
        /// </summary>
        private string strid;
        /// <summary>
        /// Row index remembered when editing starts; cancel handlers reselect it, and after an add
        /// it equals the row count, so intRows - 1 is the appended row.
        /// </summary>
        private int intRows;
        /// <summary>
        /// Decides whether btnSave_Click inserts or updates, and whether btnCancel_Click removes
        /// the appended row; a save does not reset it.
        /// </summary>
        private int status;//status==0,新增，status==1,修改
        private bool RetureBool;
        /// <summary>
        /// Set by the caller before the form loads; Load builds the caption from it with "(24)"
        /// appended.
        /// </summary>
        public string sTitle = "";
        /// <summary>
        /// Passed together with bIsModify to the quit confirmation in tsbExit_Click.
        /// </summary>
        private string ErrorMsg = "";
        /// <summary>
        /// Module type that scopes every query and statement; makeup rows use it with "_Makeup"
        /// appended.
        /// </summary>
        private string strMyModuleType = "";
        /// <summary>
        /// Text after the first ';' of the constructor argument. It picks the TimeSec filter in
        /// getdgvTime, and unless it equals "HDE-200" it turns on the makeup editor in Load.
        /// </summary>
        private string mModuleName = "";
        /// <summary>
        /// The toolbar modify and new handlers set it, and their cancel handlers, the time and week
        /// saves and a successful holiday insert clear it. tsbExit_Click passes it to the quit
        /// check.
        /// </summary>
        private bool bIsModify = false;

        /// <summary>
        /// Database helper used for most queries and statements; the holiday and makeup loaders use
        /// AccessDB instead.
        /// </summary>
        Operation op = new Operation();
        /// <summary>
        /// When false, btnSave_Click skips its success message after a holiday update;
        /// tsbweekadvance_Click clears it and btnTimeAdvance_Click sets it again.
        /// </summary>
        private bool blMSG = true;
        /// <summary>
        /// Localized caption for message boxes, read once in Load.
        /// </summary>
        private string sHint = string.Empty;

        #region System.Windows.Forms.Form

        /// <summary>
        /// Splits the argument only when a ';' appears after the first character. "A;B" gives
        /// module type "A" and module name "B", while "A" or ";A" is kept whole as the module type
        /// and the name stays empty. Only the first two parts are read.
        /// </summary>
        public frmTimeGroup24(string sModuleType)
        {
            if (sModuleType.IndexOf(';') > 0)
            {
                string[] parts = sModuleType.Split(';');
                strMyModuleType = parts[0];
                mModuleName = parts[1];
            }
            else
            {
                strMyModuleType = sModuleType;
            }

            // The controls must exist before the Enable calls below set them.
            InitializeComponent();
            base.RMMessageResource = global::SyviDex.Properties.Resources.ResourceManager;

            // Only the three editor toolbars go through clToolStripText.doChange with the
            // configured setting; the main toolbar keeps its designer look.
            clToolStripText.doChange(this.toolStrip2, clHamsConfig.ShowToopStripText);
            clToolStripText.doChange(this.toolStrip3, clHamsConfig.ShowToopStripText);
            clToolStripText.doChange(this.toolStrip4, clHamsConfig.ShowToopStripText);

            // Starts all three editors in browse mode, with the grids read-only and save and
            // cancel disabled.
            Enable(true);
            TimeEnable(true);
            WeekEnable(true);
        }

        #endregion System.Windows.Forms.Form

        /// <summary>
        /// Loads the time, week and holiday grids, then sets the captions and sizes. For any module
        /// name other than "HDE-200" it also moves the date-length check boxes onto their toolbars
        /// and shows the makeup button. It then copies button captions and adds the weekday combo
        /// column before loading the makeup grid.
        /// </summary>
        private void frmTimeGroup_Load(object sender, EventArgs e)
        {
            sHint = CommMsg.GetUniqueText("APP_HAMS_StringResource_String_STR_HDMS20_023");  //提示
            getdgvTime();
            getdgvWeekday();
            getHolidaye();
            this.groupBox2.Text = "";
            this.groupBox3.Text = "";
            this.groupBox4.Text = "";
            this.Text = sTitle;
            // This second assignment replaces the first, so the caption is always sTitle followed
            // by "(24)".
            this.Text = sTitle + "(24)";

            ckFixHolday.Visible = true;
            ckFixHolday.Text = CommMsg.GetUniqueText("APP_HAMS_StringResource_String_STR_HDMS20_064");

            // Form width is the time panel plus the visible right panel plus 15; with the designer
            // width of 435 that gives 435 + 660 + 15 = 1110.
            gpbWeek.Width = 660;
            gpbHoliday.Width = 430;
            tsbMakeupUNI.Visible = false;
            this.Size = new System.Drawing.Size(groupBox1.Width + gpbWeek.Width + 15, this.Height);
            // This is an exact comparison, while getdgvTime matches the module name as a
            // substring.
            if (mModuleName != "HDE-200")
            {
                ckFixHolday.Visible = true;
                // Hosting the check box places it on toolStrip4 beside the holiday buttons,
                // instead of over the grid inside panel6.
                ToolStripControlHost tsh = new ToolStripControlHost(ckFixHolday);
                toolStrip4.Items.Add(tsh);

                ckFixHolday.Text = CommMsg.GetUniqueText("APP_HAMS_StringResource_String_STR_HDMS20_064");
                chkFixMakupDay.Text = CommMsg.GetUniqueText("APP_HAMS_StringResource_String_STR_HDMS20_081");
                toolStrip7.Items.Add(new ToolStripControlHost(chkFixMakupDay));

                tsbMakeupUNI.Visible = true;
                tsbMakeupUNI.Text = CommMsg.GetUniqueText("APP_HAMS_StringResource_String_STR_HDMS20_080");
                // The makeup toolbar reuses the captions already on the holiday and week buttons;
                // its delete button takes the caption of tsbtimezoneclear.
                tsbMakeupUNIAdd.Text = tsbholidaynew.Text;
                tsbMakeupUNICancel.Text = tsbholidaycancel.Text;
                tsbMakeupUNIDelete.Text = tsbtimezoneclear.Text;
                tsbMakeupUNIModify.Text = tsbholidaymodify.Text;
                tsbMakeupUNISave.Text = tsbholidaysave.Text;

                //Name="UNIHoliday_Id"
                dgvMakeupUNI.Columns["UNIHoliday_Id"].HeaderText = Holiday_Id.HeaderText;
                //Name="UNIHoliday_date"
                dgvMakeupUNI.Columns["UNIHoliday_Date"].HeaderText = CommMsg.GetUniqueText("APP_HAMS_StringResource_String_STR_HDMS20_075");

                grpMakeupUNI.Text = CommMsg.GetUniqueText("APP_HAMS_StringResource_String_STR_HDMS20_080");


                //補班日對應平常日
                var cmb = new DataGridViewComboBoxColumn
                {
                    Name = "ReplaceWeekday",
                    HeaderText = CommMsg.GetUniqueText("APP_HAMS_StringResource_String_STR_HDMS20_079"),
                    DataPropertyName = "Makeup_Date",
                    ValueMember = "Value",
                    DisplayMember = "Text",
                    DataSource = this.GetWeekdayList(),
                    Width = 150
                };

                // The column is added under the name "ReplaceWeekday", which
                // tsbMakeupUNISave_Click uses to read the chosen weekday of each row.
                dgvMakeupUNI.Columns.Add(cmb);

                // The makeup grid is loaded after the combo column exists, so each row's
                // Makeup_Date binds to it.
                this.getMakeupUNI();
            }
        }

        #region For RAC940

        /// <summary>
        /// Colors the first 16 rows of the time and week grids: the id column yellow and the next
        /// columns light blue. Each grid has its own try, so a grid with fewer than 16 rows stops
        /// at its first missing row without affecting the other grid.
        /// </summary>
        private void rac940ShowTime()
        {
            try
            {
                for (int i = 0; i < 16; i++)
                {
                    DataGridViewRow dgvRow = dgvTime.Rows[i];

                    dgvRow.Cells[0].Style.BackColor = Color.Yellow;
                    dgvRow.Cells[1].Style.BackColor = Color.LightSkyBlue;
                    dgvRow.Cells[2].Style.BackColor = Color.LightSkyBlue;
                }
            }
            catch
            {
            }
            try
            {
                // Cells 1 to 8 of the week grid cover the name, TSG1 to TSG6 and TSG0; TSG7 at
                // index 9 is not colored.
                for (int i = 0; i < 16; i++)
                {
                    DataGridViewRow dgvRow = dgvWeek.Rows[i];

                    dgvRow.Cells[0].Style.BackColor = Color.Yellow;
                    dgvRow.Cells[1].Style.BackColor = Color.LightSkyBlue;
                    dgvRow.Cells[2].Style.BackColor = Color.LightSkyBlue;
                    dgvRow.Cells[3].Style.BackColor = Color.LightSkyBlue;
                    dgvRow.Cells[4].Style.BackColor = Color.LightSkyBlue;
                    dgvRow.Cells[5].Style.BackColor = Color.LightSkyBlue;
                    dgvRow.Cells[6].Style.BackColor = Color.LightSkyBlue;
                    dgvRow.Cells[7].Style.BackColor = Color.LightSkyBlue;
                    dgvRow.Cells[8].Style.BackColor = Color.LightSkyBlue;
                }
            }
            catch
            {
            }
        }

        #endregion For RAC940

        #region getdgvTime

        /// <summary>
        /// Loads the TimeSec rows of the module type into dgvTime, then shows four-character start
        /// and end values as HH:MM.
        /// </summary>
        public void getdgvTime()
        {
            // A name containing "HDE-200" leaves out ids 0 and 255, and one containing "HDE-100"
            // also keeps only ids below 128. Any other name loads every id.
            if (mModuleName.IndexOf("HDE-200") >= 0)
            {
                strSql = string.Format("select TimeSec_Id, TimeSecStart1,timeSecEnd1,TimeSecStart2,timeSecEnd2,TimeSecStart3,timeSecEnd3,TimeSecStart4,timeSecEnd4,TimeSecStart5,timeSecEnd5,TimeSecStart6,timeSecEnd6,TimeSecStart7,timeSecEnd7,TimeSecStart8,timeSecEnd8 from TimeSec where ModuleType='{0}' and TimeSec_Id<>0 and TimeSec_Id<>255 order by TimeSec_Id",
                                                 strMyModuleType);
            }
            else if (mModuleName.IndexOf("HDE-100") >= 0)
            {
                strSql = string.Format("select TimeSec_Id, TimeSecStart1,timeSecEnd1,TimeSecStart2,timeSecEnd2,TimeSecStart3,timeSecEnd3,TimeSecStart4,timeSecEnd4,TimeSecStart5,timeSecEnd5,TimeSecStart6,timeSecEnd6,TimeSecStart7,timeSecEnd7,TimeSecStart8,timeSecEnd8 from TimeSec where ModuleType='{0}' and TimeSec_Id<>0 and TimeSec_Id<>255 and TimeSec_Id<128 order by TimeSec_Id",
                                                 strMyModuleType);
            }
            else
            {
                strSql = string.Format("select TimeSec_Id, TimeSecStart1,timeSecEnd1,TimeSecStart2,timeSecEnd2,TimeSecStart3,timeSecEnd3,TimeSecStart4,timeSecEnd4,TimeSecStart5,timeSecEnd5,TimeSecStart6,timeSecEnd6,TimeSecStart7,timeSecEnd7,TimeSecStart8,timeSecEnd8 from TimeSec where ModuleType='{0}' order by TimeSec_Id",
                                                 strMyModuleType);
            }

            ds = op.ExecuteQuery(strSql);

            // Binding the new table replaces the old one, which drops any unsaved edits.
            dgvTime.DataSource = ds.Tables[0];

            // A stored value like "0830" is shown as "08:30", and btnTimeSave_Click strips the
            // colon again before writing. Values of any other length, such as empty ones, stay as
            // they are.
            foreach (DataGridViewRow Row in dgvTime.Rows)
            {
                if (Row.Cells["Column11"].Value.ToString().Length == 4)
                {
                    string fKey = Row.Cells["Column11"].Value.ToString();
                    fKey = fKey.Substring(0, 2) + ":" + fKey.Substring(2, 2);
                    // Writing the cell raises dgvTime_CellValueChanged, which leaves the now
                    // five-character value alone.
                    Row.Cells["Column11"].Value = fKey;
                }

                if (Row.Cells["Column12"].Value.ToString().Length == 4)
                {
                    string fKey = Row.Cells["Column12"].Value.ToString();
                    fKey = fKey.Substring(0, 2) + ":" + fKey.Substring(2, 2);
                    Row.Cells["Column12"].Value = fKey;
                }
            }
        }

        #endregion getdgvTime

        #region getdgvWeekday

        /// <summary>
        /// Loads every TimeGroup row of the module type into dgvWeek. The designer binds TSG1 to
        /// TSG6, TSG0 and TSG7 by name, which puts them at cell indexes 2 to 9, the positions the
        /// save and clear handlers read.
        /// </summary>
        public void getdgvWeekday()
        {
            strSql = string.Format("select TimeSecGP_Id, TimeSecGpName,TSG1,TSG2,TSG3,TSG4,TSG5,TSG6,TSG0,TSG7 from TimeGroup where ModuleType='{0}'  order by TimeSecGP_Id",
                                   strMyModuleType);

            ds = op.ExecuteQuery(strSql);
            dgvWeek.DataSource = ds.Tables[0];
        }

        #endregion getdgvWeekday

        #region getHolidaye

        /// <summary>
        /// Loads the holidays of the module type whose Holiday_Date is 4 characters long when
        /// ckFixHolday is checked and 8 otherwise, so fixed MMDD dates and full YYYYMMDD dates are
        /// edited as separate lists.
        /// </summary>
        public void getHolidaye()
        {
            string fixHolday = " and len(Holiday_Date) = " + (this.ckFixHolday.Checked ? "4" : "8");
            strSql = string.Format("select Holiday_id,Holiday_Date, Holiday_TimeSec from Holiday where ModuleType='{0}' " + fixHolday + " order by Holiday_id", strMyModuleType);

            ds = AccessDB.Query(strSql);

            dgvHoliday.DataSource = ds.Tables[0];
            // Kept so btnAdd_Click can append its placeholder row to the bound table.
            dtHoliday = ds.Tables[0];
        }

        #endregion getHolidaye

        #region Enabe

        /// <summary>
        /// Switches the time-section editor, where true means browse mode and false means edit
        /// mode; the tsbweek buttons sit on the toolbar above dgvTime. In edit mode the grid
        /// becomes writable except column 0, and save, cancel and the advanced button are enabled
        /// while modify and clear are disabled.
        /// </summary>
        public void TimeEnable(bool Bool)
        {
            btnTimeChange.Visible = Bool;
            btnTimeClear.Visible = Bool;

            dgvTime.ReadOnly = Bool;
            // In browse mode the whole grid is read-only anyway, so this setting only matters in
            // edit mode.
            dgvTime.Columns[0].ReadOnly = !Bool;

            tsbweekmodify.Enabled = Bool;
            tsbweekclear.Enabled = Bool;
            tsbweeksave.Enabled = !Bool;
            tsbweekcancel.Enabled = !Bool;

            tsbweekadvance.Enabled = !Bool;
        }

        /// <summary>
        /// Same switch for the week-group editor; the tsbtimezone buttons sit on the toolbar above
        /// dgvWeek, and the id column stays read-only while editing.
        /// </summary>
        public void WeekEnable(bool Bool)
        {
            btnWeekChange.Visible = Bool;
            btnWeekClear.Visible = Bool;

            dgvWeek.ReadOnly = Bool;
            dgvWeek.Columns[0].ReadOnly = !Bool;

            tsbtimezonemodify.Enabled = Bool;
            tsbtimezoneclear.Enabled = Bool;
            tsbtimezonesave.Enabled = !Bool;
            tsbtimezonecancel.Enabled = !Bool;
        }

        /// <summary>
        /// Computes the next holiday id as the largest numeric Holiday_Id plus one, across the
        /// whole Holiday table including other module types and makeup rows. It then pads the
        /// result with zeros to ten characters, so a maximum of 41 gives "42" and then
        /// "0000000042". On an empty table the aggregate has no value, so strid becomes
        /// "0000000001".
        /// </summary>
        public void GetMaxId()
        {
            strSql = "select max(CLNG(Holiday_Id))+1 from Holiday ";

            ds = op.ExecuteQuery(strSql);
            strid = ds.Tables[0].Rows[0][0].ToString();
            int n = strid.Length;

            if (ds.Tables[0].Rows.Count == 0 || strid == "")
            {
                strid = "0000000001";
            }
            else
            {
                // The length is taken before padding, so an id already ten or more characters long
                // is left unchanged.
                for (int i = 0; i < 10 - n; i++)
                {
                    strid = "0" + strid;
                }
            }
        }

        #endregion Enabe

        /// <summary>
        /// Enters edit mode for the time grid, remembers the current row for cancel and opens the
        /// editor on its start-time cell.
        /// </summary>
        private void btnTimeChange_Click(object sender, EventArgs e)
        {
            TimeEnable(false);
            intRows = dgvTime.CurrentRow.Index;
            DataGridViewRow dgvRow = dgvTime.CurrentRow;

            dgvTime.CurrentCell = dgvTime.CurrentRow.Cells[1];
            dgvTime.BeginEdit(true);
        }

        /// <summary>
        /// Reloading drops every unsaved edit in the grid, and then the remembered row is selected
        /// again.
        /// </summary>
        private void btnTimeCancel_Click(object sender, EventArgs e)
        {
            TimeEnable(true);
            getdgvTime();
            dgvTime.CurrentCell = dgvTime.Rows[intRows].Cells[0];
        }

        /// <summary>
        /// Checks and writes the start and end times of every row in dgvTime, not only the current
        /// one, as one batch. Any invalid row stops the whole save and leaves edit mode on.
        /// </summary>
        private void btnTimeSave_Click(object sender, EventArgs e)
        {
            // Commits the cell being edited so its value is read below.
            dgvTime.EndEdit();
            int index = dgvTime.CurrentRow.Index;

            if (dgvTime.Rows.Count > 0 && dgvTime.SelectedRows.Count > 0)
            {
                ArrayList SendCommand = new ArrayList();
                for (int i = 0; i < dgvTime.Rows.Count; i++)
                {
                    string txt1 = dgvTime.Rows[i].Cells["Column11"].Value.ToString().Trim();
                    string txt2 = dgvTime.Rows[i].Cells["Column12"].Value.ToString().Trim();

                    // Turns a displayed "08:30" back into "0830" before parsing.
                    if (txt1.Length == 5)
                        txt1 = txt1.Substring(0, 2) + txt1.Substring(3, 2);

                    if (txt2.Length == 5)
                        txt2 = txt2.Substring(0, 2) + txt2.Substring(3, 2);

                    // Rows with both times empty are skipped and keep their stored values.
                    if (txt1 != "" || txt2 != "")
                    {
                        int t1 = -1;
                        int t2 = -1;
                        try
                        {
                            t1 = int.Parse(txt1);
                            t2 = int.Parse(txt2);
                            // Both values must be at least four characters and below 2360: "0900"
                            // and "1730" pass, "2400" fails, and "930" fails on length.
                            if (t1 >= 2360 || t2 >= 2360 || txt1.Length < 4 || txt2.Length < 4)
                            {
                                MessageBox.Show(CommMsg.GetUniqueText("APP_HAMS_StringResource_String_STR_HDMS20_001"), sHint); //错误的格式
                                // Focus goes to the start cell when the start value is short or at
                                // least 2400, and to the end cell otherwise.
                                if (txt1.Length < 4 || t1 >= 2400)
                                {
                                    dgvTime.CurrentCell = dgvTime.CurrentRow.Cells[1];
                                    dgvTime.BeginEdit(true);
                                }
                                else
                                {
                                    dgvTime.CurrentCell = dgvTime.CurrentRow.Cells[2];
                                    dgvTime.BeginEdit(true);
                                }
                                return;
                            }
                            else
                            {
                                // The start may not be later than the end, so "1800" to "0900" is
                                // rejected while equal values pass.
                                if (t1 > t2)
                                {
                                    MessageBox.Show(CommMsg.GetUniqueText("APP_HAMS_StringResource_String_STR_HDMS20_020"), sHint); //起始时间应大于终止时间
                                    dgvTime.CurrentCell = dgvTime.CurrentRow.Cells[1];
                                    dgvTime.BeginEdit(true);
                                    return;
                                }
                            }
                        }
                        catch
                        {
                            MessageBox.Show(CommMsg.GetUniqueText("APP_HAMS_StringResource_String_STR_HDMS20_001"), sHint); //错误的格式
                            // t1 is still -1 when the start value failed to parse, so focus goes
                            // to the start cell; otherwise the end value failed. A row with only
                            // one time filled in ends up here because int.Parse rejects the empty
                            // string.
                            if (t1 == -1)
                            {
                                dgvTime.CurrentCell = dgvTime.CurrentRow.Cells[1];
                                dgvTime.BeginEdit(true);
                            }
                            else
                            {
                                dgvTime.CurrentCell = dgvTime.CurrentRow.Cells[2];
                                dgvTime.BeginEdit(true);
                            }
                            return;
                        }
                        // ModuleType is set to the value it is matched on, so only the two times
                        // change.
                        strSql = string.Format("update TimeSec set TimeSecStart1='{0}',timeSecEnd1='{1}',ModuleType='{3}' where TimeSec_Id={2} and ModuleType='{3}'",
                            txt1,
                            txt2,
                            dgvTime.Rows[i].Cells["Column77"].Value.ToString(),
                            strMyModuleType);
                        SendCommand.Add(strSql);
                    }
                }
                iRows = -1;
                // All updates are sent together, and a result of zero or more counts as success.
                iRows = op.ExecuteNoQuery(SendCommand, true);
                if (iRows >= 0)
                {
                    MessageBox.Show(CommMsg.GetUniqueText("APP_HAMS_StringResource_String_STR_HDMS20_007"), sHint);
                    // The reload shows the saved values as HH:MM, and the row that was current is
                    // selected again.
                    getdgvTime();
                    dgvTime.CurrentCell = dgvTime.Rows[index].Cells[0];
                    bIsModify = false;
                    TimeEnable(true);
                }
                else
                {
                    MessageBox.Show(CommMsg.GetUniqueText("APP_HAMS_StringResource_String_STR_HDMS20_006"), sHint);
                    return;
                }
            }
        }

        /// <summary>
        /// After confirmation, blanks the start and end time of the current row; nothing happens
        /// when that row has no start time.
        /// </summary>
        private void btnTimeClear_Click(object sender, EventArgs e)
        {
            int index = dgvTime.CurrentRow.Index;
            DataGridViewRow dgvRow = dgvTime.CurrentRow;
            if (dgvTime.Rows.Count > 0 && dgvTime.SelectedRows.Count > 0 && dgvRow.Cells[1].Value.ToString().Trim() != "")
            {
                if (MessageBox.Show(CommMsg.GetUniqueText("APP_HAMS_StringResource_String_STR_HDMS20_011"), CommMsg.GetUniqueText("APP_HAMS_StringResource_String_STR_HDMS20_004"),
                    System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    strSql = string.Format("update TimeSec set TimeSecStart1='',timeSecEnd1='' where TimeSec_Id={0} and ModuleType='{1}'", dgvRow.Cells[0].Value.ToString(), strMyModuleType);
                    iRows = -1;
                    iRows = op.ExecuteNoQuery(strSql);
                    // Success needs at least one updated row.
                    if (iRows > 0)
                    {
                        MessageBox.Show(CommMsg.GetUniqueText("APP_HAMS_StringResource_String_STR_HDMS20_009"), sHint);
                        getdgvTime();
                        dgvTime.CurrentCell = dgvTime.Rows[index].Cells[0];
                    }
                    else
                    {
                        MessageBox.Show(CommMsg.GetUniqueText("APP_HAMS_StringResource_String_STR_HDMS20_008"), sHint);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Enters edit mode for the week grid and opens the editor on the current row's name cell.
        /// </summary>
        private void btnWeekChange_Click(object sender, EventArgs e)
        {
            WeekEnable(false);
            intRows = dgvWeek.CurrentRow.Index;
            dgvWeek.CurrentCell = dgvWeek.CurrentRow.Cells[1];
            dgvWeek.BeginEdit(true);
        }

        /// <summary>
        /// Writes every week row that has a name as one batch; rows with an empty name are skipped.
        /// </summary>
        private void btnWeekSave_Click(object sender, EventArgs e)
        {
            dgvWeek.EndEdit();
            int index = dgvWeek.CurrentRow.Index;

            if (dgvWeek.Rows.Count > 0 && dgvWeek.SelectedRows.Count > 0)
            {
                ArrayList SendCommand = new ArrayList();
                for (int i = 0; i < dgvWeek.Rows.Count; i++)
                {
                    DataGridViewRow dgvRow = dgvWeek.Rows[i];
                    if (dgvRow.Cells[1].Value.ToString() != "")
                    {
                        // An empty day cell is saved as 0.
                        int iTSG1 = dgvRow.Cells[2].Value.ToString() == "" ? 0 : int.Parse(dgvRow.Cells[2].Value.ToString());
                        int iTSG2 = dgvRow.Cells[3].Value.ToString() == "" ? 0 : int.Parse(dgvRow.Cells[3].Value.ToString());
                        int iTSG3 = dgvRow.Cells[4].Value.ToString() == "" ? 0 : int.Parse(dgvRow.Cells[4].Value.ToString());
                        int iTSG4 = dgvRow.Cells[5].Value.ToString() == "" ? 0 : int.Parse(dgvRow.Cells[5].Value.ToString());
                        int iTSG5 = dgvRow.Cells[6].Value.ToString() == "" ? 0 : int.Parse(dgvRow.Cells[6].Value.ToString());
                        int iTSG6 = dgvRow.Cells[7].Value.ToString() == "" ? 0 : int.Parse(dgvRow.Cells[7].Value.ToString());
                        int iTSG0 = dgvRow.Cells[8].Value.ToString() == "" ? 0 : int.Parse(dgvRow.Cells[8].Value.ToString());
                        int iTSG7 = dgvRow.Cells[9].Value.ToString() == "" ? 0 : int.Parse(dgvRow.Cells[9].Value.ToString());
                        // A value above 127 in any day column rejects the whole save; for example
                        // 128 fails and 0 to 127 pass.
                        if ((iTSG1 > 127) || (iTSG2 > 127) || (iTSG3 > 127) || (iTSG4 > 127) || (iTSG5 > 127) || (iTSG6 > 127) || (iTSG0 > 127) || (iTSG7 > 127))
                        {
                            MessageBox.Show(CommMsg.GetUniqueText("APP_HAMS_StringResource_String_STR_HDMS20_003"), sHint);
                            return;
                        }

                        // Only the name is free text, so only it goes through SqlText; the day
                        // values are already integers.
                        strSql = string.Format("update TimeGroup set TimeSecGpName='{1}',TSG1='{2}',TSG2='{3}',TSG3='{4}',TSG4='{5}',TSG5='{6}',TSG6='{7}',TSG0='{8}',TSG7='{9}'  where TimeSecGP_Id={0} and ModuleType='{10}'",
                            dgvRow.Cells[0].Value.ToString(),
                            SqlText(dgvRow.Cells[1].Value.ToString()),
                            iTSG1,
                            iTSG2,
                            iTSG3,
                            iTSG4,
                            iTSG5,
                            iTSG6,
                            iTSG0,
                            iTSG7,
                            strMyModuleType);

                        SendCommand.Add(strSql);
                    }
                }

                iRows = -1;
                // A thrown database error is reported and handled like a failed result, so edit
                // mode stays on.
                try
                {
                    iRows = op.ExecuteNoQuery(SendCommand, true);
                }
                catch (Exception exp)
                {
                    iRows = -1;
                    MessageBox.Show(exp.Message);
                }

                if (iRows >= 0)
                {
                    MessageBox.Show(CommMsg.GetUniqueText("APP_HAMS_StringResource_String_STR_HDMS20_007"), sHint);
                    getdgvWeekday();
                    dgvWeek.CurrentCell = dgvWeek.Rows[index].Cells[0];
                    bIsModify = false;
                    WeekEnable(true);
                }
                else
                {
                    MessageBox.Show(CommMsg.GetUniqueText("APP_HAMS_StringResource_String_STR_HDMS20_006"), sHint);
                    return;
                }
            }
        }

        /// <summary>
        /// Leaves edit mode, reloads to drop unsaved edits and selects the remembered row again.
        /// </summary>
        private void btnWeekCancel_Click(object sender, EventArgs e)
        {
            WeekEnable(true);
            getdgvWeekday();
            dgvWeek.CurrentCell = dgvWeek.Rows[intRows].Cells[0];
        }

        /// <summary>
        /// After confirmation, resets the current week row: the name becomes null and TSG1 to TSG6
        /// and TSG0 become '0', while TSG7 is not part of the statement. It only runs when the
        /// row's TSG1 cell is not empty.
        /// </summary>
        private void btnWeekClear_Click(object sender, EventArgs e)
        {
            int index = dgvWeek.CurrentRow.Index;
            DataGridViewRow dgvRow = dgvWeek.CurrentRow;
            if (dgvWeek.Rows.Count > 0 && dgvWeek.SelectedRows.Count > 0 && dgvRow.Cells[2].Value.ToString().Trim() != "")
            {
                if (MessageBox.Show(CommMsg.GetUniqueText("APP_HAMS_StringResource_String_STR_HDMS20_011"), CommMsg.GetUniqueText("APP_HAMS_StringResource_String_STR_HDMS20_004"),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    strSql = string.Format("update TimeGroup set TimeSecGpName=null,TSG1='0',TSG2='0',TSG3='0',TSG4='0',TSG5='0',TSG6='0',TSG0='0'  where TimeSecGP_Id={0} and ModuleType='{1}'", dgvRow.Cells[0].Value.ToString(), strMyModuleType);
                    iRows = -1;
                    try
                    {
                        iRows = op.ExecuteNoQuery(strSql);
                    }
                    catch (Exception exp)
                    {
                        iRows = -1;
                        MessageBox.Show(exp.Message);
                    }
                    if (iRows > 0)
                    {
                        MessageBox.Show(CommMsg.GetUniqueText("APP_HAMS_StringResource_String_STR_HDMS20_009"), sHint);
                        getdgvWeekday();
                        dgvWeek.CurrentCell = dgvWeek.Rows[index].Cells[0];
                    }
                    else
                    {
                        MessageBox.Show(CommMsg.GetUniqueText("APP_HAMS_StringResource_String_STR_HDMS20_008"), sHint);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Starts adding a holiday by computing the next id, appending a row that holds only that
        /// id to dtHoliday and opening its date cell. The database only gets the row when
        /// btnSave_Click inserts it under strid.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            Enable(false);
            status = 0;
            DataRow dr = dtHoliday.NewRow();
            this.GetMaxId();
            dr["Holiday_Id"] = strid;
            dtHoliday.Rows.Add(dr);
            // Marks the placeholder as unchanged in the table; it reaches the database only
            // through the SQL insert, never through the DataTable.
            dtHoliday.AcceptChanges();

            // The new row is the last one, at index intRows - 1, and btnCancel_Click uses the same
            // value to remove it.
            intRows = dgvHoliday.Rows.Count;
            dgvHoliday.CurrentCell = dgvHoliday.Rows[intRows - 1].Cells[1];
            dgvHoliday.BeginEdit(true);
        }

        /// <summary>
        /// Puts the holiday grid into edit mode on the current row; if that row cannot be focused,
        /// browse mode comes back.
        /// </summary>
        private void btnChange_Click(object sender, EventArgs e)
        {
            if (dgvHoliday.Rows.Count > 0 && dgvHoliday.SelectedRows.Count > 0)
            {
                Enable(false);
                status = 1;
                try
                {
                    dgvHoliday.CurrentCell = dgvHoliday.CurrentRow.Cells[1];
                    dgvHoliday.BeginEdit(true);
                }
                catch
                {
                    Enable(true);
                }
            }
        }

        /// <summary>
        /// After confirmation, deletes the current holiday and reloads. The row above is then
        /// selected, or the default selection stays when the first row was deleted.
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
            if (dgvHoliday.Rows.Count > 0 && dgvHoliday.SelectedRows.Count > 0)
            {
                int index = dgvHoliday.CurrentRow.Index;
                DataGridViewRow dgvRow = dgvHoliday.CurrentRow;

                if (MessageBox.Show(CommMsg.GetUniqueText("APP_HAMS_StringResource_String_STR_HDMS20_012"), CommMsg.GetUniqueText("APP_HAMS_StringResource_String_STR_HDMS20_004"),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    strSql = string.Format("delete from Holiday where Holiday_id='{0}' and ModuleType='{1}'", dgvRow.Cells[0].Value.ToString(), strMyModuleType);
                    iRows = -1;
                    iRows = op.ExecuteNoQuery(strSql);
                    if (iRows > 0)
                    {
                        MessageBox.Show(CommMsg.GetUniqueText("APP_HAMS_StringResource_String_STR_HDMS20_016"), sHint);
                        getHolidaye();
                        if (index == 0)
                            return;
                        else
                            dgvHoliday.CurrentCell = dgvHoliday.Rows[index - 1].Cells[0];
                    }
                    else
                    {
                        MessageBox.Show(CommMsg.GetUniqueText("APP_HAMS_StringResource_String_STR_HDMS20_015"), sHint);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only for a non-empty string made entirely of ASCII digits 0 to 9.
        /// Characters outside ASCII are encoded as '?', so full-width digits fail too; "0101"
        /// passes and "01 01" fails.
        /// </summary>
        public bool IsNumeric(string str)
        {
            if (str == null || str.Length == 0)    //验证这个参数是否为空
                return false;                           //是，就返回False
            ASCIIEncoding ascii = new ASCIIEncoding();//new ASCIIEncoding 的实例
            byte[] bytestr = ascii.GetBytes(str);         //把string类型的参数保存到数组里

            foreach (byte c in bytestr)                   //遍历这个数组里的内容
            {
                if (c < 48 || c > 57)                          //判断是否为数字
                {
                    return false;                              //不是，就返回False
                }
            }
            return true;                                        //是，就返回True
        }

        /// <summary>
        /// Checks the current holiday row, then inserts it when status is 0 or rewrites every
        /// holiday row when status is 1. Each failed check shows a message, focuses the cell at
        /// fault and returns with edit mode still on.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            string sResult1 = CommMsg.GetUniqueText("APP_HAMS_StringResource_String_STR_HDMS20_065");
            string sResult2 = CommMsg.GetUniqueText("APP_HAMS_StringResource_String_STR_HDMS20_019");
            string sResult3 = CommMsg.GetUniqueText("APP_HAMS_StringResource_String_STR_HDMS20_014");

            dgvHoliday.EndEdit();
            // Without a current row the save does nothing.
            int index1 = -1;
            try
            {
                index1 = dgvHoliday.CurrentRow.Index;
            }
            catch
            {
            }

            if (index1 < 0) return;
            DataGridViewRow dgvRow = dgvHoliday.CurrentRow;
            if (dgvHoliday.Rows.Count > 0 || dgvHoliday.SelectedRows.Count > 0)
            {
                dgvHoliday.CurrentCell = dgvHoliday.CurrentRow.Cells[0];
                dgvHoliday.BeginEdit(true);

                if (dgvRow.Cells[1].Value.ToString().Trim() == "")
                {
                    MessageBox.Show(sResult2, sHint);  //假日数据不能为空

                    dgvHoliday.CurrentCell = dgvHoliday.CurrentRow.Cells[1];
                    dgvHoliday.BeginEdit(true);
                    return;
                }

                // The time section must be present and made only of digits.
                if (dgvRow.Cells[2].Value.ToString().Trim() == "" || !IsNumeric(dgvRow.Cells[2].Value.ToString()))
                {
                    MessageBox.Show(sResult2, sHint);  //假日数据不能为空
                    dgvHoliday.CurrentCell = dgvHoliday.CurrentRow.Cells[2];
                    dgvHoliday.BeginEdit(true);
                    return;
                }

                string sDateTime = dgvRow.Cells[1].Value.ToString();

                // The date must be all digits, 4 characters long when ckFixHolday is checked and 8
                // otherwise; in fixed mode the message shows "MMDD" in place of "YYYYMMDD".
                if (!IsNumeric(sDateTime))
                {
                    MessageBox.Show(this.ckFixHolday.Checked ? sResult3.Replace("YYYYMMDD", "MMDD") : sResult3, sHint);  //时间数据不能为空
                    dgvHoliday.CurrentCell = dgvHoliday.CurrentRow.Cells[1];
                    dgvHoliday.BeginEdit(true);
                    return;
                }

                // Both branches below show the same message, so any length mismatch stops the
                // save.
                if (sDateTime.Length != (this.ckFixHolday.Checked ? 4 : 8))  //时间数据不能为空
                {
                    try
                    {
                        long tdt = long.Parse(sDateTime);
                    }
                    catch
                    {
                        MessageBox.Show(this.ckFixHolday.Checked ? sResult3.Replace("YYYYMMDD", "MMDD") : sResult3, sHint);  //时间数据不能为空
                        dgvHoliday.CurrentCell = dgvHoliday.CurrentRow.Cells[1];
                        dgvHoliday.BeginEdit(true);
                        return;
                    }

                    MessageBox.Show(this.ckFixHolday.Checked ? sResult3.Replace("YYYYMMDD", "MMDD") : sResult3, sHint);  //时间数据不能为空
                    dgvHoliday.CurrentCell = dgvHoliday.CurrentRow.Cells[1];
                    dgvHoliday.BeginEdit(true);
                    return;
                }

                // Month and day are read at positions 0 and 2 of an MMDD value, or 4 and 6 of a
                // YYYYMMDD value; the year is not checked.
                int iMonth = int.Parse(sDateTime.Substring(this.ckFixHolday.Checked ? 0 : 4, 2).ToString());
                int iDay = int.Parse(sDateTime.Substring(this.ckFixHolday.Checked ? 2 : 6, 2).ToString());
                // The month must be 1 to 12 and the day at least 1.
                if (iMonth < 1 || iMonth > 12 || iDay < 1)
                {
                    MessageBox.Show(CommMsg.GetUniqueText("APP_HAMS_StringResource_String_STR_HDMS20_018"), sHint);   //日期数据格式错误
                    dgvHoliday.CurrentCell = dgvHoliday.CurrentRow.Cells[1];
                    dgvHoliday.BeginEdit(true);
                    return;
                }
                if (iMonth > 12 || iDay > 31)
                {
                    MessageBox.Show(CommMsg.GetUniqueText("APP_HAMS_StringResource_String_STR_HDMS20_018"), sHint);   //日期数据格式错误
                    dgvHoliday.CurrentCell = dgvHoliday.CurrentRow.Cells[1];
                    dgvHoliday.BeginEdit(true);
                    return;
                }
                // February allows up to 29 days whatever the year.
                if (iMonth == 2)
                {
                    if (iDay > 29)
                    {
                        MessageBox.Show(CommMsg.GetUniqueText("APP_HAMS_StringResource_String_STR_HDMS20_018"), sHint);   //日期数据格式错误
                        dgvHoliday.CurrentCell = dgvHoliday.CurrentRow.Cells[1];
                        dgvHoliday.BeginEdit(true);
                        return;
                    }
                }
                if (iMonth == 1)
                {
                    if (iDay > 31)
                    {
                        MessageBox.Show(CommMsg.GetUniqueText("APP_HAMS_StringResource_String_STR_HDMS20_018"), sHint);   //日期数据格式错误
                        dgvHoliday.CurrentCell = dgvHoliday.CurrentRow.Cells[1];
                        dgvHoliday.BeginEdit(true);
                        return;
                    }
                }
                if (iMonth == 3)
                {
                    if (iDay > 31)
                    {
                        MessageBox.Show(CommMsg.GetUniqueText("APP_HAMS_StringResource_String_STR_HDMS20_018"), sHint);   //日期数据格式错误
                        dgvHoliday.CurrentCell = dgvHoliday.CurrentRow.Cells[1];
                        dgvHoliday.BeginEdit(true);
                        return;
                    }
                }
                if (iMonth == 5)
                {
                    if (iDay > 31)
                    {
                        MessageBox.Show(CommMsg.GetUniqueText("APP_HAMS_StringResource_String_STR_HDMS20_018"), sHint);   //日期数据格式错误
                        dgvHoliday.CurrentCell = dgvHoliday.CurrentRow.Cells[1];
                        dgvHoliday.BeginEdit(true);
                        return;
                    }
                }
                if (iMonth == 7)
                {
                    if (iDay > 31)
                    {
                        MessageBox.Show(CommMsg.GetUniqueText("APP_HAMS_StringResource_String_STR_HDMS20_018"), sHint);   //日期数据格式错误
                        dgvHoliday.CurrentCell = dgvHoliday.CurrentRow.Cells[1];
                        dgvHoliday.BeginEdit(true);
                        return;
                    }
                }
                if (iMonth == 8)
                {
                    if (iDay > 31)
                    {
                        MessageBox.Show(CommMsg.GetUniqueText("APP_HAMS_StringResource_String_STR_HDMS20_018"), sHint);   //日期数据格式错误
                        dgvHoliday.CurrentCell = dgvHoliday.CurrentRow.Cells[1];
                        dgvHoliday.BeginEdit(true);
                        return;
                    }
                }
                if (iMonth == 10)
                {
                    if (iDay > 31)
                    {
                        MessageBox.Show(CommMsg.GetUniqueText("APP_HAMS_StringResource_String_STR_HDMS20_018"), sHint);   //日期数据格式错误
                        dgvHoliday.CurrentCell = dgvHoliday.CurrentRow.Cells[1];
                        dgvHoliday.BeginEdit(true);
                        return;
                    }
                }
                if (iMonth == 12)
                {
                    if (iDay > 31)
                    {
                        MessageBox.Show(CommMsg.GetUniqueText("APP_HAMS_StringResource_String_STR_HDMS20_018"), sHint);   //日期数据格式错误
                        dgvHoliday.CurrentCell = dgvHoliday.CurrentRow.Cells[1];
                        dgvHoliday.BeginEdit(true);
                        return;
                    }
                }
                // April, June, September and November allow up to 30 days, so "0431" is rejected
                // and "0430" passes.
                if (iMonth == 4)
                {
                    if (iDay > 30)
                    {
                        MessageBox.Show(CommMsg.GetUniqueText("APP_HAMS_StringResource_String_STR_HDMS20_018"), sHint);   //日期数据格式错误
                        dgvHoliday.CurrentCell = dgvHoliday.CurrentRow.Cells[1];
                        dgvHoliday.BeginEdit(true);
                        return;
                    }
                }
                if (iMonth == 6)
                {
                    if (iDay > 30)
                    {
                        MessageBox.Show(CommMsg.GetUniqueText("APP_HAMS_StringResource_String_STR_HDMS20_018"), sHint);   //日期数据格式错误
                        dgvHoliday.CurrentCell = dgvHoliday.CurrentRow.Cells[1];
                        dgvHoliday.BeginEdit(true);
                        return;
                    }
                }
                if (iMonth == 9)
                {
                    if (iDay > 30)
                    {
                        MessageBox.Show(CommMsg.GetUniqueText("APP_HAMS_StringResource_String_STR_HDMS20_018"), sHint);   //日期数据格式错误
                        dgvHoliday.CurrentCell = dgvHoliday.CurrentRow.Cells[1];
                        dgvHoliday.BeginEdit(true);
                        return;
                    }
                }
                if (iMonth == 11)
                {
                    if (iDay > 30)
                    {
                        MessageBox.Show(CommMsg.GetUniqueText("APP_HAMS_StringResource_String_STR_HDMS20_018"), sHint);   //日期数据格式错误
                        dgvHoliday.CurrentCell = dgvHoliday.CurrentRow.Cells[1];
                        dgvHoliday.BeginEdit(true);
                        return;
                    }
                }
                // The time section must parse and be at most 127, so "128" is rejected.
                try
                {
                    sDateTime = dgvRow.Cells[2].Value.ToString();
                    int iTime = int.Parse(sDateTime);
                    if (iTime > 127 || !IsNumber(sDateTime) || !IsNumeric(sDateTime))
                    {
                        MessageBox.Show(CommMsg.GetUniqueText("APP_HAMS_StringResource_String_STR_HDMS20_003"), sHint);  //格式错误
                        dgvHoliday.CurrentCell = dgvHoliday.CurrentRow.Cells[2];
                        dgvHoliday.BeginEdit(true);
                        return;
                    }
                }
                catch
                {
                    MessageBox.Show(CommMsg.GetUniqueText("APP_HAMS_StringResource_String_STR_HDMS20_003"), sHint);  //格式错误
                    dgvHoliday.CurrentCell = dgvHoliday.CurrentRow.Cells[2];
                    dgvHoliday.BeginEdit(true);
                    return;
                }
            }
            else
            {
                return;
            }

            dgvHoliday.CurrentCell = dgvHoliday.CurrentRow.Cells[0];
            dgvHoliday.BeginEdit(true);

            // When adding, a date already stored for the module type blocks the insert. If the
            // count query throws, the count stays 0 and the insert goes ahead.
            if (status == 0)
            {
                int intNumberOfRecords = 0;
                strSql = "select count(*) from Holiday where Holiday_Date='" + dgvRow.Cells[1].Value.ToString() + "' and ModuleType='" + strMyModuleType + "' ";
                try
                {
                    intNumberOfRecords = Convert.ToInt32(AccessDB.GetSingle(strSql));
                }
                catch { }

                if (intNumberOfRecords > 0)
                {
                    MessageBox.Show(sResult1, sHint);
                    return;
                }

                // The row is inserted under strid, the id computed when the row was added.
                strSql = string.Format("insert into Holiday(Holiday_id,Holiday_Date,Holiday_TimeSec,ModuleType) values('{0}','{1}','{2}','{3}')",
                    strid,
                    dgvRow.Cells[1].Value.ToString(),
                    dgvRow.Cells[2].Value.ToString(),
                    strMyModuleType);
                iRows = -1;
                iRows = op.ExecuteNoQuery(strSql);
                // On success the pending-change flag is cleared, browse mode returns and the
                // reloaded grid selects the saved row.
                if (iRows > 0)
                {
                    MessageBox.Show(CommMsg.GetUniqueText("APP_HAMS_StringResource_String_STR_HDMS20_002"), sHint);
                    bIsModify = false;
                    Enable(true);
                    getHolidaye();

                    dgvHoliday.CurrentCell = dgvHoliday.Rows[index1].Cells[0];
                }
                else
                {
                    MessageBox.Show(CommMsg.GetUniqueText("APP_HAMS_StringResource_String_STR_HDMS20_005"), sHint);
                    return;
                }
            }
            else
            {
                // When modifying, clDuplicateByLinq checks the grid's date column, and its result
                // decides whether the rewrite runs.
                CommLibrary.clDuplicateByLinq dupl = new CommLibrary.clDuplicateByLinq();
                bool field1IsUnique = dupl.doCheckDatagridViewCell(dgvHoliday, "dataGridViewTextBoxColumn2");

                if (field1IsUnique == true)
                {
                    ArrayList SendCommand = new ArrayList();
                    int iRows;
                    // Every row in the grid is updated, not just the edited one, with the date and
                    // time passed through SqlText.
                    for (int i = 0; i < dgvHoliday.Rows.Count; i++)
                    {
                        DataGridViewRow dgvRow2 = dgvHoliday.Rows[i];
                        strSql = string.Format("update Holiday set Holiday_Date='{1}',Holiday_TimeSec='{2}' where Holiday_id='{0}' and ModuleType='{3}'",
                            dgvRow2.Cells[0].Value.ToString(),
                            SqlText(dgvRow2.Cells[1].Value.ToString()),
                            SqlText(dgvRow2.Cells[2].Value.ToString()),
                            strMyModuleType);
                        SendCommand.Add(strSql);
                    }
                    iRows = -1;
                    iRows = op.ExecuteNoQuery(SendCommand, true);
                    if (iRows >= 0)
                    {
                        // The success message is skipped when blMSG is false.
                        if (blMSG) MessageBox.Show(CommMsg.GetUniqueText("APP_HAMS_StringResource_String_STR_HDMS20_007"), sHint);
                        Enable(true);
                        getHolidaye();
                        dgvHoliday.CurrentCell = dgvHoliday.Rows[index1].Cells[0];
                    }
                    else
                    {
                        MessageBox.Show(CommMsg.GetUniqueText("APP_HAMS_StringResource_String_STR_HDMS20_006"), sHint);
                        return;
                    }
                }
                else
                {
                    // A duplicate date leaves edit mode on so the row can be corrected.
                    MessageBox.Show(sResult1, sHint);
                }
            }
        }

        /// <summary>
        /// Switches the holiday editor. True is browse mode: the date and time columns are
        /// read-only and new, modify and delete are enabled. False makes those columns writable and
        /// enables save and cancel. The id column keeps its read-only setting from the designer.
        /// </summary>
        public void Enable(bool Bool)
        {
            btnAdd.Visible = Bool;
            btnChange.Visible = Bool;
            btnDel.Visible = Bool;

            dgvHoliday.Columns[1].ReadOnly = Bool;
            dgvHoliday.Columns[2].ReadOnly = Bool;

            tsbholidaynew.Enabled = Bool;
            tsbholidaymodify.Enabled = Bool;
            tsbholidaydel.Enabled = Bool;
            tsbholidaycancel.Enabled = !Bool;
            tsbholidaysave.Enabled = !Bool;
        }

        /// <summary>
        /// Returns to browse mode, and after an add also removes the appended row, ignoring any
        /// error. The reload restores the stored list either way.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Enable(true);
            if (status == 0)
            {
                try
                {
                    DataGridViewRow dr = dgvHoliday.Rows[intRows - 1];
                    dgvHoliday.Rows.Remove(dr);
                    dgvHoliday.CurrentCell = dgvHoliday.Rows[intRows - 1].Cells[1];
                }
                catch
                {
                }
            }
            getHolidaye();
        }

        #region IsNumber

        /// <param name="strNum">Number String</param>
        /// <returns> True or False</returns>
        public bool IsNumber(String strNum)
        {
            // Matches zero or more ASCII digits, so unlike IsNumeric it returns true for an empty
            // string; btnSave_Click calls both.
            Regex regex = new Regex("^[0-9]*$");
            return regex.IsMatch(strNum);
        }

        #endregion IsNumber

        /// <summary>
        /// Doubles each single quote so the text can sit inside a quoted SQL literal, turning
        /// "it's" into "it''s"; null stays null.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Handling DataError stops the grid's default error dialog. Only the time-section column
        /// gets a message, but the edit is cancelled for every column so the cell goes back to its
        /// previous value.
        /// </summary>
        private void dgvHoliday_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (dgvHoliday.Columns[e.ColumnIndex].Name == "dataGridViewTextBoxColumn3")
            {
                MessageBox.Show(CommMsg.GetUniqueText("APP_HAMS_StringResource_String_STR_HDMS20_003"), sHint);  //格式错误
            }
            dgvHoliday.CancelEdit();
        }

        /// <summary>
        /// Handling DataError stops the grid's default error dialog, and cancelling the edit
        /// returns the cell to its previous value.
        /// </summary>
        private void dgvTime_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (dgvTime.Columns[e.ColumnIndex].Name == "Column7" || dgvTime.Columns[e.ColumnIndex].Name == "Column8")
            {
                MessageBox.Show(CommMsg.GetUniqueText("APP_HAMS_StringResource_String_STR_HDMS20_001"), sHint);   //错误的格式
            }
            dgvTime.CancelEdit();
        }

        /// <summary>
        /// Same pattern for the eight day columns of the week grid.
        /// </summary>
        private void dgvWeek_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (dgvWeek.Columns[e.ColumnIndex].Name == "TSG1" || dgvWeek.Columns[e.ColumnIndex].Name == "TSG2" || dgvWeek.Columns[e.ColumnIndex].Name == "TSG3" || dgvWeek.Columns[e.ColumnIndex].Name == "TSG4" || dgvWeek.Columns[e.ColumnIndex].Name == "TSG5" || dgvWeek.Columns[e.ColumnIndex].Name == "TSG6" || dgvWeek.Columns[e.ColumnIndex].Name == "TSG0" || dgvWeek.Columns[e.ColumnIndex].Name == "TSG7")
            {
                MessageBox.Show(CommMsg.GetUniqueText("APP_HAMS_StringResource_String_STR_HDMS20_003"), sHint); //格式错误
            }
            dgvWeek.CancelEdit();
        }

        /// <summary>
        /// While the time grid is writable, a click on any column after the id column opens that
        /// cell for editing at once.
        /// </summary>
        private void dgvTime_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvTime.ReadOnly == false && e.ColumnIndex > 0)
            {
                dgvTime.CurrentCell = dgvTime.CurrentRow.Cells[e.ColumnIndex];
                dgvTime.BeginEdit(true);
            }
        }

        /// <summary>
        /// While the week grid is writable, a click on any column after the id column opens that
        /// cell for editing at once.
        /// </summary>
        private void dgvWeek_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvWeek.ReadOnly == false && e.ColumnIndex > 0)
            {
                dgvWeek.CurrentCell = dgvWeek.CurrentRow.Cells[e.ColumnIndex];
                dgvWeek.BeginEdit(true);
            }
        }

        private void dgvHoliday_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvHoliday.ReadOnly == false && e.ColumnIndex > 2)
            {
                dgvHoliday.CurrentCell = dgvHoliday.CurrentRow.Cells[e.ColumnIndex];
                dgvHoliday.BeginEdit(true);
            }
        }

        /// <summary>
        /// The close confirmation depends on bIsModify.
        /// </summary>
        private void tsbExit_Click(object sender, EventArgs e)
        {
            if (CommMsg.MyQuestionQuit(ErrorMsg, bIsModify) == true)
            {
                this.Close();
            }
        }

        #region tsb
        /// <summary>
        /// Shows the week-group panel, hides the holiday panel and highlights this button, then
        /// sizes the form to the time panel plus the week panel plus 15.
        /// </summary>
        private void tsbBtnWeek_Click(object sender, EventArgs e)
        {
            tsbBtnWeek.BackColor = Color.FromArgb(0xC0, 0xC0, 0xFF);
            tsbBtnHoliday.BackColor = SystemColors.Control;
            panel6.Visible = false;
            panel5.Visible = true;
            gpbWeek.Visible = true;
            gpbHoliday.Visible = false;

            this.Size = new System.Drawing.Size(groupBox1.Width + gpbWeek.Width + 15, this.Height);
        }

        /// <summary>
        /// Shows the holiday panel, hides the week and makeup panels and moves the highlight to
        /// this button; after Load the width is the time panel plus 430 plus 15.
        /// </summary>
        private void tsbBtnHoliday_Click(object sender, EventArgs e)
        {

            tsbBtnWeek.BackColor = SystemColors.Control;
            tsbBtnHoliday.BackColor = Color.FromArgb(0xC0, 0xC0, 0xFF);
            panel5.Visible = false;
            panel6.Visible = true;
            gpbWeek.Visible = false;
            gpbHoliday.Visible = true;
            grpMakeupUNI.Visible = false;

            this.Size = new System.Drawing.Size(groupBox1.Width + gpbHoliday.Width + 15, this.Height);
        }

        /// <summary>
        /// Returns the time grid to browse mode and opens frmTimeGroupAdv24 as a modal dialog with
        /// dgvTime and "4". After the dialog closes it reloads the grid to show the stored values
        /// and sets blMSG back to true.
        /// </summary>
        private void btnTimeAdvance_Click(object sender, EventArgs e)
        {
            TimeEnable(true);
            frmTimeGroupAdv24 frmTimeGroupAdv24 = new frmTimeGroupAdv24(dgvTime, "4");
            frmTimeGroupAdv24.ShowDialog();

            getdgvTime();
            blMSG = true;
        }

        /// <summary>
        /// Reformats a four-character start or end value to HH:MM as soon as it is entered, so
        /// "0830" shows as "08:30". The write raises this event again, and the five-character value
        /// is then left alone, which ends the repeat. Any exception, such as from a null cell
        /// value, is ignored.
        /// </summary>
        private void dgvTime_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (dgvTime.Rows[e.RowIndex].Cells["Column11"].Value.ToString().Length == 4)
                {
                    string fKey = dgvTime.Rows[e.RowIndex].Cells["Column11"].Value.ToString();
                    fKey = fKey.Substring(0, 2) + ":" + fKey.Substring(2, 2);

                    dgvTime.Rows[e.RowIndex].Cells["Column11"].Value = fKey;
                }

                if (dgvTime.Rows[e.RowIndex].Cells["Column12"].Value.ToString().Length == 4)
                {
                    string fKey = dgvTime.Rows[e.RowIndex].Cells["Column12"].Value.ToString();
                    fKey = fKey.Substring(0, 2) + ":" + fKey.Substring(2, 2);
                    dgvTime.Rows[e.RowIndex].Cells["Column12"].Value = fKey;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The toolbar handlers below set or clear the pending-change flag and then call the
        /// matching button handler, which holds all the logic.
        /// </summary>
        private void tsbweekmodify_Click(object sender, EventArgs e)
        {
            bIsModify = true;
            btnTimeChange_Click(sender, e);
        }

        private void tsbweekclear_Click(object sender, EventArgs e)
        {
            btnTimeClear_Click(sender, e);
        }

        private void tsbweeksave_Click(object sender, EventArgs e)
        {
            btnTimeSave_Click(sender, e);
        }

        private void tsbweekcancel_Click(object sender, EventArgs e)
        {
            bIsModify = false;
            btnTimeCancel_Click(sender, e);
        }

        /// <summary>
        /// Saves the pending time edits first and then opens the advanced dialog. The save may stop
        /// early on a bad value, but the dialog opens either way.
        /// </summary>
        private void tsbweekadvance_Click(object sender, EventArgs e)
        {
            blMSG = false;
            btnTimeSave_Click(sender, e);

            btnTimeAdvance_Click(sender, e);
        }

        private void tsbtimezonemodify_Click(object sender, EventArgs e)
        {
            bIsModify = true;
            btnWeekChange_Click(sender, e);
        }

        private void tsbtimezoneclear_Click(object sender, EventArgs e)
        {
            btnWeekClear_Click(sender, e);
        }

        private void tsbtimezonesave_Click(object sender, EventArgs e)
        {
            btnWeekSave_Click(sender, e);
        }

        private void tsbtimezonecancel_Click(object sender, EventArgs e)
        {
            bIsModify = false;
            btnWeekCancel_Click(sender, e);
        }

        private void tsbholidaynew_Click(object sender, EventArgs e)
        {
            bIsModify = true;
            btnAdd_Click(sender, e);
        }

        private void tsbholidaymodify_Click(object sender, EventArgs e)
        {
            bIsModify = true;
            btnChange_Click(sender, e);
        }

        private void tsbholidaysave_Click(object sender, EventArgs e)
        {
            btnSave_Click(sender, e);
        }

        private void tsbholidaydel_Click(object sender, EventArgs e)
        {
            btnDel_Click(sender, e);
        }

        private void tsbholidaycancel_Click(object sender, EventArgs e)
        {
            bIsModify = false;
            btnCancel_Click(sender, e);
        }
        #endregion

        private void timer1_Tick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Switching between fixed and full dates reloads the holiday grid with the other length
        /// filter, dropping unsaved edits.
        /// </summary>
        private void ckFixHoldiy_CheckedChanged(object sender, EventArgs e)
        {
            this.getHolidaye();
        }

        /// <summary>
        /// Builds the seven choices for the makeup combo column, pairing the values "1" to "7" with
        /// the first seven ';'-separated parts of a localized resource string. That string must
        /// have at least seven parts.
        /// </summary>
        private List<WeekdayItem> GetWeekdayList()
        {
            string[] res_u = CommMsg.GetUniqueText("APP_WCLPatrolV4_Class_ucPatrolSchedule_Text_Control_cmbWeek").Split(';');

            return new List<WeekdayItem>
            {
                new WeekdayItem{ Value = "1", Text = res_u[0] },
                new WeekdayItem{ Value = "2", Text = res_u[1] },
                new WeekdayItem{ Value = "3", Text = res_u[2] },
                new WeekdayItem{ Value = "4", Text = res_u[3] },
                new WeekdayItem{ Value = "5", Text = res_u[4] },
                new WeekdayItem{ Value = "6", Text = res_u[5] },
                new WeekdayItem{ Value = "7", Text = res_u[6] }
            };
        }

        #region UNI 補班表（統一協議用）
        /// <summary>
        /// Loads the makeup rows, stored in Holiday under the module type with "_Makeup" appended,
        /// keeping 4-character dates when chkFixMakupDay is checked and 8-character dates
        /// otherwise.
        /// </summary>
        public void getMakeupUNI()
        {
            string fixMakeupDay = "  len(Holiday_Date) = " + (this.chkFixMakupDay.Checked ? "4" : "8");

            strSql = "select Holiday_id,Holiday_Date,Makeup_Date"
                + " from Holiday where ModuleType='" + strMyModuleType + "_Makeup' "
                 + " and " + fixMakeupDay + " order by Holiday_id";

            dtMakeUpUNI = AccessDB.Query(strSql).Tables[0];
            dgvMakeupUNI.DataSource = dtMakeUpUNI;
        }

        /// <summary>
        /// Switches the makeup editor. True is browse mode: the date column is read-only and add,
        /// modify and delete are enabled. False enables save and cancel and makes the date column
        /// writable.
        /// </summary>
        public void EnableMakeupUNI(bool Bool)
        {

            btnAdd.Enabled = Bool;
            btnChange.Visible = Bool;
            btnDel.Visible = Bool;

            dgvMakeupUNI.Columns[1].ReadOnly = Bool;

            tsbMakeupUNIAdd.Enabled = Bool;
            tsbMakeupUNIModify.Enabled = Bool;
            tsbMakeupUNICancel.Enabled = !Bool;
            tsbMakeupUNIDelete.Enabled = Bool;
            tsbMakeupUNISave.Enabled = !Bool;
        }

        /// <summary>
        /// Shows only the makeup panel on the right, clears both button highlights and sizes the
        /// form to the time panel plus 450 plus 15.
        /// </summary>
        private void tsbMakeupUNI_Click(object sender, EventArgs e)
        {
            tsbBtnWeek.BackColor = SystemColors.Control;
            tsbBtnHoliday.BackColor = SystemColors.Control;
            gpbWeek.Visible = false;
            gpbHoliday.Visible = false;
            grpMakeupUNI.Visible = true;

            grpMakeupUNI.Width = 450;

            this.Size = new System.Drawing.Size(groupBox1.Width + grpMakeupUNI.Width + 15, this.Height);
        }

        /// <summary>
        /// Adds a makeup row only while fewer than 20 are listed; at 20 it shows a message. The new
        /// row gets the next id from GetMaxId and weekday "1", so the combo cell starts with a
        /// valid value.
        /// </summary>
        private void tsbMakeupUNIAdd_Click(object sender, EventArgs e)
        {
            if (!(dtMakeUpUNI.Rows.Count < 20))
            {
                MessageBox.Show(CommMsg.GetUniqueText("APP_HAMS_StringResource_String_STR_HDMS20_068"), sHint);
            }
            else
            {
                bIsModify = true;
                this.EnableMakeupUNI(false);
                status = 0;
                DataRow dr = dtMakeUpUNI.NewRow();
                this.GetMaxId();
                dr["Holiday_Id"] = strid;
                dr["Makeup_Date"] = "1";
                dtMakeUpUNI.Rows.Add(dr);
                // The row exists only in the table until tsbMakeupUNISave_Click rewrites the list.
                dtMakeUpUNI.AcceptChanges();

                intRows = dgvMakeupUNI.Rows.Count;
                dgvMakeupUNI.CurrentCell = dgvMakeupUNI.Rows[intRows - 1].Cells[1];
                dgvMakeupUNI.BeginEdit(true);
            }
        }

        /// <summary>
        /// Opens the current makeup row's date cell for editing; if that fails, browse mode comes
        /// back.
        /// </summary>
        private void tsbMakeupUNIModify_Click(object sender, EventArgs e)
        {
            if (dgvMakeupUNI.Rows.Count > 0 && dgvMakeupUNI.SelectedRows.Count > 0)
            {
                bIsModify = true;
                this.EnableMakeupUNI(false);
                status = 1;
                try
                {
                    dgvMakeupUNI.CurrentCell = dgvMakeupUNI.CurrentRow.Cells["UNIHoliday_Date"];
                    dgvMakeupUNI.BeginEdit(true);
                }
                catch (Exception)
                {
                    this.EnableMakeupUNI(true);
                }
            }
        }

        /// <summary>
        /// After confirmation, deletes the current makeup row at once; a failing delete is ignored
        /// and the grid reloads either way.
        /// </summary>
        private void tsbMakeupUNIDelete_Click(object sender, EventArgs e)
        {
            if (dgvMakeupUNI.Rows.Count > 0 && dgvMakeupUNI.SelectedRows.Count > 0)
            {
                // Commits a pending cell edit before the row is read.
                dgvMakeupUNI.EndEdit();
                int index = dgvMakeupUNI.CurrentRow.Index;
                DataGridViewRow dgvRow = dgvMakeupUNI.CurrentRow;

                if (MessageBox.Show(CommMsg.GetUniqueText("APP_HAMS_StringResource_String_STR_HDMS20_012"), CommMsg.GetUniqueText("APP_HAMS_StringResource_String_STR_HDMS20_004"),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    try
                    {
                        string sqlDelete = "Delete from Holiday where Holiday_id='" + dgvMakeupUNI.Rows[index].Cells["UNIHoliday_Id"].Value.ToString() +
                                           "' and ModuleType='" + strMyModuleType + "_Makeup' ";

                        op.ExecuteNoQuery(sqlDelete);
                    }
                    catch
                    {
                    }

                    this.getMakeupUNI();
                }
            }
        }

        /// <summary>
        /// Saves the makeup list by replacing it. The first command deletes every stored makeup row
        /// of the current date length, then one insert is added for each grid row that has a date,
        /// and the batch is sent together. A bad date stops the save before anything is sent.
        /// </summary>
        private void tsbMakeupUNISave_Click(object sender, EventArgs e)
        {
            string sResult1 = CommMsg.GetUniqueText("APP_HAMS_StringResource_String_STR_HDMS20_007");
            string sResult2 = CommMsg.GetUniqueText("APP_HAMS_StringResource_String_STR_HDMS20_006");

            int iRows = 0;
            dgvMakeupUNI.EndEdit();

            ArrayList SendCommand = new ArrayList();
            // Only rows of the shown length are replaced, so the fixed and full-date lists stay
            // separate.
            if (this.chkFixMakupDay.Checked)
                SendCommand.Add("Delete from Holiday where ModuleType='" + strMyModuleType + "_Makeup' and Len( Holiday_Date)=4 ");
            else
                SendCommand.Add("Delete from Holiday where ModuleType='" + strMyModuleType + "_Makeup' and Len( Holiday_Date)=8 ");

            for (int i = 0; i < dgvMakeupUNI.Rows.Count; i++)
            {
                try
                {
                    string sHolidayId = dgvMakeupUNI.Rows[i].Cells["UNIHoliday_Id"].Value.ToString();
                    string sHolidayDate = dgvMakeupUNI.Rows[i].Cells["UNIHoliday_Date"].Value.ToString();

                    // Rows with an empty date are skipped, so the delete above removes them from
                    // the table.
                    if (sHolidayDate == string.Empty)
                        continue;

                    // The parse only checks the date, and a bad length or an impossible day throws
                    // into the catch. A fixed value is parsed with a constant year in front, so
                    // "0230" fails, and a full value shorter than 8 characters fails in Substring.
                    DateTime aDate = DateTime.Now;
                    if (this.chkFixMakupDay.Checked)
                        aDate = Convert.ToDateTime("2025/" + sHolidayDate.Substring(0, 2) + "/" + sHolidayDate.Substring(2, 2));
                    else
                        aDate = Convert.ToDateTime(sHolidayDate.Substring(0, 4) + "/" + sHolidayDate.Substring(4, 2) + "/" + sHolidayDate.Substring(6, 2));

                    var cmb = (DataGridViewComboBoxCell)dgvMakeupUNI["ReplaceWeekday", i];

                    // Holiday_TimeSec is written as '0', and Makeup_Date takes the weekday chosen
                    // in the row's combo cell.
                    string strSql = string.Format("insert into Holiday(Holiday_id,Holiday_Date,Makeup_Date,Holiday_TimeSec,ModuleType) values('{0}','{1}','{2}','0','{3}_Makeup')",
                        SqlText(sHolidayId),
                        SqlText(sHolidayDate),
                        cmb.Value,
                        strMyModuleType);

                    SendCommand.Add(strSql);
                }
                catch
                {
                    // The failing date cell is focused, and in fixed mode the message shows "MMDD"
                    // in place of "YYYYMMDD".
                    dgvMakeupUNI.CurrentCell = dgvMakeupUNI.Rows[i].Cells["UNIHoliday_Date"];
                    string sResult3 = CommMsg.GetUniqueText("APP_HAMS_StringResource_String_STR_HDMS20_014");
                    if (this.chkFixMakupDay.Checked)
                        sResult3 = sResult3.Replace("YYYYMMDD", "MMDD");
                    MessageBox.Show(sResult3, sHint);
                    return;
                }
            }

            iRows = -1;
            iRows = op.ExecuteNoQuery(SendCommand, true);
            // On success the editor returns to browse mode and reloads; on failure edit mode stays
            // on.
            if (iRows >= 0)
            {
                MessageBox.Show(sResult1, sHint);
                this.EnableMakeupUNI(true);
                this.getMakeupUNI();
            }
            else
            {
                MessageBox.Show(sResult2, sHint);
            }
        }

        /// <summary>
        /// Leaves edit mode and reloads, dropping unsaved makeup rows.
        /// </summary>
        private void tsbMakeupUNICancel_Click(object sender, EventArgs e)
        {
            this.EnableMakeupUNI(true);
            this.getMakeupUNI();
        }

        /// <summary>
        /// Switching between fixed and full dates leaves edit mode and reloads the list with the
        /// other length filter, dropping unsaved rows.
        /// </summary>
        private void chkFixMakupDay_Click(object sender, EventArgs e)
        {
            this.EnableMakeupUNI(true);
            this.getMakeupUNI();
        }

        #endregion UNI 補班表（統一協議用）
    }
}
