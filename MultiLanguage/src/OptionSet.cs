/*
 * Shows an options dialog for the multi-language layer and saves its choices through
 * HDLanguageResource. On load, OptionSet_Load fills two combo boxes from the installed cultures
 * and preselects the current and reference languages. OK or the Save toolbar button runs
 * btnOK_Click, which writes the active language, the auto-save flag and, when one is chosen, the
 * reference language, then refreshes database labels. The Exit toolbar button asks first and then
 * closes with Cancel. ChangeMDBResource rewrites one name column in each of six Access tables with
 * text from GetControlText, and MessageResource is a resource accessor whose ResourceManager the
 * constructor hands to the base form.
 */
using CommLibrary;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;

namespace MultiLanguage
{
    /// <summary>
    /// InitializeComponent builds the form's controls. Of its buttons and toolbar items, only
    /// tsBtnSave and tsBtnExit are both visible and wired to handlers, so the toolbar is the
    /// visible way to save or leave.
    /// </summary>
    public class OptionSet : HDLanguageForm
    {
        private GroupBox groupBox1;
        private Button btnCancel;
        private Button btnOK;
        private Button btnRelation;
        private ComboBox cbActiveLanguage;
        private Label label1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        /// <summary>
        /// chkAutoGenerate and tabControlOption are public, unlike the other controls, so code
        /// holding the form can reach them directly.
        /// </summary>
        public CheckBox chkAutoGenerate;
        private ComboBox cbRefLanguage;
        private Label label2;
        public TabControl tabControlOption;
        private ToolStrip MainToolStrip;
        private ToolStripButton tsBtnExit;
        private ToolStripButton tsBtnNew;
        private ToolStripButton tsBtenRework;
        private ToolStripButton tsBtnDelete;
        private ToolStripButton tsBtnSave;
        private ToolStripButton tsBtnCancel;
        private IContainer components = null;

        /// <summary>
        /// With removePage false, both tabs stay. With true, only the system tab is shown.
        /// </summary>
        public OptionSet(bool removePage)
        {
            InitializeComponent();
            // MainToolStrip must already exist when doChange is called, which is why this follows
            // InitializeComponent.
            clToolStripText.doChange(MainToolStrip,clHamsConfig.ShowToopStripText);
            // Index 1 is tabPage2, which holds chkAutoGenerate and cbRefLanguage. Their controls
            // still exist after removal. OptionSet_Load fills them and btnOK_Click saves their
            // values, so the stored settings are written back unchanged.
            if (removePage)
                tabControlOption.TabPages.RemoveAt(1);

            // This is set after InitializeComponent, so it takes effect once the controls exist.
            base.RMMessageResource = MessageResource.ResourceManager;
        }

        /// <summary>
        /// Writes the dialog's choices in a fixed order. The active language goes first, through
        /// SetCurrentLanguage and then the Language property. The auto-save flag follows, and the
        /// reference language and database refresh come last.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // The form is disabled for the duration of the save so it takes no further input. The
            // finally block re-enables it even if a call throws. In that case the exception
            // propagates past Close() and the dialog stays open.
            this.Enabled = false;
            try
            {
                // This stays "en" when no active language is selected or no installed culture's
                // DisplayName matches the selected text. The loop has no break, so if two cultures
                // share a display name, the last one wins.
                string LangName = "en";
                if (cbActiveLanguage.SelectedIndex != -1)
                {
                    // Every installed culture is checked, so the cost grows with the number of
                    // installed languages.
                    foreach (CultureInfo culture in HDLanguageResource.GetInstalledLanguage())
                    {
                        // The item is compared as a display-name string because OptionSet_Load
                        // adds culture.DisplayName here, not the CultureInfo itself.
                        if (cbActiveLanguage.Items[cbActiveLanguage.SelectedIndex].Equals(culture.DisplayName))
                        {
                            LangName= culture.Name;
                        }
                    }
                }
                // Example: picking the display name of the zh-TW culture makes LangName "zh-TW",
                // and both this call and the Language assignment below receive that same name.
                HDLanguageResource.SetCurrentLanguage(LangName);
                HDLanguageResource.Language = LangName;
                HDLanguageResource.SetAutoSave(chkAutoGenerate.Checked);
                // The reference language and the database label refresh only apply when a
                // reference language is selected. With SelectedIndex -1, both are skipped.
                if (cbRefLanguage.SelectedIndex != -1)
                {
                    // This cast relies on OptionSet_Load filling cbRefLanguage with CultureInfo
                    // objects. cbActiveLanguage holds only display-name strings.
                    HDLanguageResource.SetSysLanguage(((CultureInfo)cbRefLanguage.Items[cbRefLanguage.SelectedIndex]).Name);

                    // This is cleared before doUpdate, so the refresh never runs with it still
                    // set.
                    CommMsg.xmlhamslang = null;
                    // doUpdate runs only inside this branch, after SetSysLanguage, so it runs
                    // after the new reference language has been stored.
                    clChangeMDBResource.doUpdate();
                }
                // DialogResult becomes OK only if every call above returned without throwing.
                DialogResult = DialogResult.OK;
            }
            finally
            {
                this.Enabled = true;
            }
                Close();
        }

        /// <summary>
        /// ChangeMDBResource applies this to the translated text only. RowAutoID values are
        /// inserted without it.
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Single quotes are doubled so the value can sit inside a '...' SQL literal; O'Neil
            // becomes O''Neil. A null value is returned as null.
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// For each of six Access tables, this reads RowAutoID and one name column and asks
        /// HDLanguageResource.GetControlText for the text under that table name and row id. It then
        /// builds one UPDATE per row. Any exception from a query or an update is caught, and the
        /// method returns without reporting it.
        /// </summary>
        private void ChangeMDBResource()
        {
            // One list is reused for all six tables. The Clear before each loop keeps statements
            // from an earlier table out of the next batch, so EventCode's batch holds only
            // EventCode updates.
            System.Collections.ArrayList paraList = new System.Collections.ArrayList();
            // ErrMsg is passed by reference to every ExecuteSqlTran call, so each call can
            // overwrite what an earlier one left there.
            string ErrMsg = "";
            try
            {
                // AppName is set before any GetControlText lookup in this method.
                HDLanguageResource.AppName = "Access";
                // Each table is read, then rewritten in its own ExecuteSqlTran call. A later table
                // failing does not undo an earlier one. ErrMsg is shared by all six calls.
                DataSet ds = ConnectionData.AccessDB.Query("select RowAutoID,statusName from AttendStatus");
                paraList.Clear();
                // An empty table gives an empty list, which is still passed to ExecuteSqlTran.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // The text comes from GetControlText, keyed by table name and RowAutoID, with
                    // the stored value passed along. RowAutoID goes into the SQL unquoted as a
                    // number.
                    string sql = string.Format("update AttendStatus set statusName='{0}' where RowAutoID={1}",
                          EscapeSql(HDLanguageResource.GetControlText("AttendStatus", dr["RowAutoID"].ToString(), dr["statusName"].ToString())), dr["RowAutoID"]);
                    paraList.Add(sql);
                }
                // This table's updates are sent as one batch.
                ConnectionData.AccessDB.ExecuteSqlTran(paraList, ref ErrMsg);

                ds = ConnectionData.AccessDB.Query("select RowAutoID,EventCode_Name from EventCode");
                paraList.Clear();
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // {0} appears twice, so EventCode_Name and NewEventCode_Name get the same
                    // translated text.
                    string sql = string.Format(string.Format("update EventCode set EventCode_Name='{0}',NewEventCode_Name='{0}' where RowAutoID={1}",
                          EscapeSql(HDLanguageResource.GetControlText("EventCode", dr["RowAutoID"].ToString(), dr["EventCode_Name"].ToString())), dr["RowAutoID"]));
                    paraList.Add(sql);
                }
                ConnectionData.AccessDB.ExecuteSqlTran(paraList, ref ErrMsg);

                ds = ConnectionData.AccessDB.Query("select RowAutoID,ParamName from Parameter");
                paraList.Clear();
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // This follows the AttendStatus pattern, with "Parameter" as the key and
                    // ParamName as the stored value.
                    string sql = string.Format("update Parameter set ParamName='{0}' where RowAutoID={1}",
                          EscapeSql(HDLanguageResource.GetControlText("Parameter", dr["RowAutoID"].ToString(), dr["ParamName"].ToString())), dr["RowAutoID"]);
                    paraList.Add(sql);
                }
                ConnectionData.AccessDB.ExecuteSqlTran(paraList, ref ErrMsg);

                ds = ConnectionData.AccessDB.Query("select RowAutoID,PName from UserPgm");
                paraList.Clear();
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    string sql = string.Format(string.Format("update UserPgm set PName='{0}' where RowAutoID={1}",
                          EscapeSql(HDLanguageResource.GetControlText("UserPgm", dr["RowAutoID"].ToString(), dr["PName"].ToString())), dr["RowAutoID"]));
                    paraList.Add(sql);
                }
                ConnectionData.AccessDB.ExecuteSqlTran(paraList, ref ErrMsg);

                ds = ConnectionData.AccessDB.Query("select RowAutoID,ClassifyName from ScheduleClassify");
                paraList.Clear();
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    string sql = string.Format(string.Format("update ScheduleClassify set ClassifyName='{0}' where RowAutoID={1}",
                          EscapeSql(HDLanguageResource.GetControlText("ScheduleClassify", dr["RowAutoID"].ToString(), dr["ClassifyName"].ToString())), dr["RowAutoID"]));
                    paraList.Add(sql);
                }
                ConnectionData.AccessDB.ExecuteSqlTran(paraList, ref ErrMsg);

                ds = ConnectionData.AccessDB.Query("select RowAutoID,ExportFieldName from ScheduleExportField");
                paraList.Clear();
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // This is the last table. Its batch is the final ExecuteSqlTran call before
                    // the catch.
                    string sql = string.Format("update ScheduleExportField set ExportFieldName='{0}' where RowAutoID={1}",
                          EscapeSql(HDLanguageResource.GetControlText("ScheduleExportField", dr["RowAutoID"].ToString(), dr["ExportFieldName"].ToString())), dr["RowAutoID"]);
                    paraList.Add(sql);
                }
                ConnectionData.AccessDB.ExecuteSqlTran(paraList, ref ErrMsg);
            }
            catch (Exception)
            { }
        }


        /// <summary>
        /// This registers the file type through FileTypeRegister with the values filled in below,
        /// then confirms with a message box. Both the description and the message text come from
        /// GetString, each given a key and a literal.
        /// </summary>
        private void btnRelation_Click(object sender, EventArgs e)
        {
            FileTypeRegInfo info = new FileTypeRegInfo();
            // This registers .hdres against the running executable's path. btnRelation is created
            // with Visible = false.
            info.ExtendName = ".hdres";
            info.ExePath = Application.ExecutablePath;
            info.Description = GetString("msgTypeDes", "漢軍多語言資源文件");
            FileTypeRegister.RegisterFileType(info);
            // The confirmation is shown whenever RegisterFileType returns without throwing.
            MessageBox.Show(GetString("msgRelationOK", "關聯成功！"));
        }

        /// <summary>
        /// This runs on the form's Load event. It repopulates both lists and the checkbox from
        /// HDLanguageResource each time the form loads, before the user sees them.
        /// </summary>
        private void OptionSet_Load(object sender, EventArgs e)
        {
            // Both lists are rebuilt from the same installed set in the same order, so index i
            // refers to the same culture in each.
            cbActiveLanguage.Items.Clear();
            cbRefLanguage.Items.Clear();
            // AppLang and SysLang are read once, before the loop, and compared to every culture's
            // Name.
            String AppLang = HDLanguageResource.GetCurrentLanguage();
            String SysLang = HDLanguageResource.GetSysLanguage();
            foreach (CultureInfo culture in HDLanguageResource.GetInstalledLanguage())
            {
                cbActiveLanguage.Items.Add(culture.DisplayName);
                cbRefLanguage.Items.Add(culture);
                // ToUpper on both sides makes the match case-insensitive, e.g. "zh-TW" matches
                // "ZH-tw". Count - 1 is the index of the item just added. If neither language
                // matches, the combo stays at -1.
                if (culture.Name.ToUpper().Equals(AppLang.ToUpper()))
                    cbActiveLanguage.SelectedIndex = cbActiveLanguage.Items.Count - 1;
                if (culture.Name.ToUpper().Equals(SysLang.ToUpper()))
                    cbRefLanguage.SelectedIndex = cbRefLanguage.Items.Count - 1;
            }
            chkAutoGenerate.Checked = HDLanguageResource.GetAutoSave();
        }

        /// <summary>
        /// Closes without writing any setting.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // btnCancel also carries DialogResult.Cancel from the designer. Setting it here keeps
            // direct calls, such as from tsBtnExit_Click, returning Cancel.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void tabControlOption_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void tsBtnExit_Click(object sender, EventArgs e)
        {
            // Leaving takes the cancel path only after the question is confirmed. Nothing is
            // saved.
            if (CommMsg.MyQuestionQuit("", true))
            {
                btnCancel_Click(sender, e);
            }
        }

        private void tsBtnSave_Click(object sender, EventArgs e)
        {
            // Save runs the same path as OK, including DialogResult.OK and Close().
            btnOK_Click(sender, e);
        }

        /// <summary>
        /// Disposes components only when called with disposing true and a container exists, then
        /// always defers to the base form.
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
        /// Builds and lays out the controls. Layout is suspended on each container first and
        /// resumed at the end, so the property changes apply in one pass. The system page holds
        /// cbActiveLanguage inside groupBox1, and the advanced page holds chkAutoGenerate and
        /// cbRefLanguage. Handlers are wired here for Load, the visible toolbar buttons and the
        /// hidden buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.cbActiveLanguage = new ComboBox();
            this.label1 = new Label();
            this.btnRelation = new Button();
            this.btnCancel = new Button();
            this.btnOK = new Button();
            this.tabControlOption = new TabControl();
            this.tabPage1 = new TabPage();
            this.tabPage2 = new TabPage();
            this.cbRefLanguage = new ComboBox();
            this.label2 = new Label();
            this.chkAutoGenerate = new CheckBox();
            this.MainToolStrip = new ToolStrip();
            this.tsBtnNew = new ToolStripButton();
            this.tsBtenRework = new ToolStripButton();
            this.tsBtnDelete = new ToolStripButton();
            this.tsBtnSave = new ToolStripButton();
            this.tsBtnCancel = new ToolStripButton();
            this.tsBtnExit = new ToolStripButton();
            this.groupBox1.SuspendLayout();
            this.tabControlOption.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.MainToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cbActiveLanguage);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.btnRelation);
            this.groupBox1.Dock = DockStyle.Fill;
            this.groupBox1.Location = new Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(349, 225);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // cbActiveLanguage
            // 
            this.cbActiveLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbActiveLanguage.Font = new Font("新細明體", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(136)));
            this.cbActiveLanguage.FormattingEnabled = true;
            this.cbActiveLanguage.Location = new Point(18, 67);
            this.cbActiveLanguage.Name = "cbActiveLanguage";
            this.cbActiveLanguage.Size = new Size(218, 20);
            this.cbActiveLanguage.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("新細明體", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(136)));
            this.label1.Location = new Point(16, 38);
            this.label1.Name = "label1";
            this.label1.Size = new Size(89, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "系統資源語言：";
            this.label1.TextAlign = ContentAlignment.MiddleRight;
            // 
            // btnRelation
            // 
            this.btnRelation.Font = new Font("新細明體", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(136)));
            this.btnRelation.Location = new Point(18, 112);
            this.btnRelation.Name = "btnRelation";
            this.btnRelation.Size = new Size(148, 23);
            this.btnRelation.TabIndex = 1;
            this.btnRelation.Text = "關聯.hdres文件類型";
            this.btnRelation.UseVisualStyleBackColor = true;
            this.btnRelation.Visible = false;
            this.btnRelation.Click += new EventHandler(this.btnRelation_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(274, 221);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Visible = false;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(193, 221);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "確定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Visible = false;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // tabControlOption
            // 
            this.tabControlOption.Controls.Add(this.tabPage1);
            this.tabControlOption.Controls.Add(this.tabPage2);
            this.tabControlOption.Dock = DockStyle.Fill;
            this.tabControlOption.Location = new Point(0, 0);
            this.tabControlOption.Name = "tabControlOption";
            this.tabControlOption.SelectedIndex = 0;
            this.tabControlOption.Size = new Size(363, 257);
            this.tabControlOption.TabIndex = 3;
            this.tabControlOption.SelectedIndexChanged += new EventHandler(this.tabControlOption_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Location = new Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new Padding(3);
            this.tabPage1.Size = new Size(355, 231);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "系統";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.cbRefLanguage);
            this.tabPage2.Controls.Add(this.label2);
            this.tabPage2.Controls.Add(this.chkAutoGenerate);
            this.tabPage2.Location = new Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new Padding(3);
            this.tabPage2.Size = new Size(355, 231);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "高級";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // cbRefLanguage
            // 
            this.cbRefLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbRefLanguage.FormattingEnabled = true;
            this.cbRefLanguage.Location = new Point(129, 59);
            this.cbRefLanguage.Name = "cbRefLanguage";
            this.cbRefLanguage.Size = new Size(194, 20);
            this.cbRefLanguage.TabIndex = 7;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(20, 68);
            this.label2.Name = "label2";
            this.label2.Size = new Size(89, 12);
            this.label2.TabIndex = 6;
            this.label2.Text = "系統參照語言：";
            // 
            // chkAutoGenerate
            // 
            this.chkAutoGenerate.AutoSize = true;
            this.chkAutoGenerate.Location = new Point(22, 28);
            this.chkAutoGenerate.Name = "chkAutoGenerate";
            this.chkAutoGenerate.Size = new Size(168, 16);
            this.chkAutoGenerate.TabIndex = 5;
            this.chkAutoGenerate.Text = "程序執行時自動產生語言檔";
            this.chkAutoGenerate.UseVisualStyleBackColor = true;
            // 
            // MainToolStrip
            // 
            this.MainToolStrip.Font = new Font("新細明體", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(136)));
            this.MainToolStrip.Items.AddRange(new ToolStripItem[] {
            this.tsBtnExit,
            this.tsBtnNew,
            this.tsBtenRework,
            this.tsBtnDelete,
            this.tsBtnSave,
            this.tsBtnCancel});
            this.MainToolStrip.Location = new Point(0, 0);
            this.MainToolStrip.Name = "MainToolStrip";
            this.MainToolStrip.Size = new Size(363, 36);
            this.MainToolStrip.TabIndex = 8;
            this.MainToolStrip.Text = "toolStrip1";
            // 
            // tsBtnNew
            // 
            this.tsBtnNew.Enabled = false;
            this.tsBtnNew.Font = new Font("新細明體", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(136)));
            this.tsBtnNew.ImageTransparentColor = Color.White;
            this.tsBtnNew.Name = "tsBtnNew";
            this.tsBtnNew.Size = new Size(37, 33);
            this.tsBtnNew.Text = "新增";
            this.tsBtnNew.TextImageRelation = TextImageRelation.ImageAboveText;
            this.tsBtnNew.Visible = false;
            // 
            // tsBtenRework
            // 
            this.tsBtenRework.Enabled = false;
            this.tsBtenRework.Font = new Font("新細明體", 9.75F);
            this.tsBtenRework.ImageTransparentColor = Color.White;
            this.tsBtenRework.Name = "tsBtenRework";
            this.tsBtenRework.Size = new Size(37, 33);
            this.tsBtenRework.Text = "修改";
            this.tsBtenRework.TextImageRelation = TextImageRelation.ImageAboveText;
            this.tsBtenRework.Visible = false;
            // 
            // tsBtnDelete
            // 
            this.tsBtnDelete.Enabled = false;
            this.tsBtnDelete.Font = new Font("新細明體", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(136)));
            this.tsBtnDelete.ImageTransparentColor = Color.White;
            this.tsBtnDelete.Name = "tsBtnDelete";
            this.tsBtnDelete.Size = new Size(37, 33);
            this.tsBtnDelete.Text = "刪除";
            this.tsBtnDelete.TextImageRelation = TextImageRelation.ImageAboveText;
            this.tsBtnDelete.Visible = false;
            // 
            // tsBtnSave
            // 
            this.tsBtnSave.Font = new Font("新細明體", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(136)));
            this.tsBtnSave.Image = MultiLanguage.Properties.Resources._46;
            this.tsBtnSave.ImageTransparentColor = Color.White;
            this.tsBtnSave.Name = "tsBtnSave";
            this.tsBtnSave.Size = new Size(37, 33);
            this.tsBtnSave.Text = "存檔";
            this.tsBtnSave.TextImageRelation = TextImageRelation.ImageAboveText;
            this.tsBtnSave.Click += new EventHandler(this.tsBtnSave_Click);
            // 
            // tsBtnCancel
            // 
            this.tsBtnCancel.Enabled = false;
            this.tsBtnCancel.ImageTransparentColor = Color.White;
            this.tsBtnCancel.Name = "tsBtnCancel";
            this.tsBtnCancel.Size = new Size(37, 33);
            this.tsBtnCancel.Text = "取消";
            this.tsBtnCancel.TextImageRelation = TextImageRelation.ImageAboveText;
            this.tsBtnCancel.Visible = false;
            // 
            // tsBtnExit
            // 
            this.tsBtnExit.Image = MultiLanguage.Properties.Resources._87;
            this.tsBtnExit.ImageTransparentColor = Color.Magenta;
            this.tsBtnExit.Name = "tsBtnExit";
            this.tsBtnExit.Size = new Size(37, 33);
            this.tsBtnExit.Text = "離開";
            this.tsBtnExit.TextDirection = ToolStripTextDirection.Horizontal;
            this.tsBtnExit.TextImageRelation = TextImageRelation.ImageAboveText;
            this.tsBtnExit.Click += new EventHandler(this.tsBtnExit_Click);
            // 
            // OptionSet
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(363, 257);
            this.Controls.Add(this.MainToolStrip);
            this.Controls.Add(this.tabControlOption);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionSet";
            this.Text = "選項參數設置";
            this.Load += new EventHandler(this.OptionSet_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabControlOption.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.MainToolStrip.ResumeLayout(false);
            this.MainToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
    
    /// <summary>
    /// Gives strongly typed access to the MultiLanguage.MessageResource resources in this assembly.
    /// Every property below goes through the one shared ResourceManager.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class MessageResource
    {

        /// <summary>
        /// This stays null until ResourceManager is first read.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        /// <summary>
        /// This stays null unless Culture is set. Every string property passes it to GetString.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal MessageResource()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // The ResourceManager is created on first access and reused afterwards.
                if (ReferenceEquals(resourceMan, null))
                {
                    // The base name has to match the embedded resource name, or lookups fail.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("MultiLanguage.MessageResource", typeof(MessageResource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// The field is static, so setting this changes the culture for every string property
        /// below, for all callers.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                // A null culture makes ResourceManager.GetString use the current UI culture.
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        /// <summary>
        /// Each property returns the resource string whose key matches its name, looked up with
        /// resourceCulture. GetString returns null for a key that is not in the resources.
        /// </summary>
        internal static string STR_COMM_001
        {
            get
            {
                return ResourceManager.GetString("STR_COMM_001", resourceCulture);
            }
        }

        internal static string STR_FormNewRes_001
        {
            get
            {
                return ResourceManager.GetString("STR_FormNewRes_001", resourceCulture);
            }
        }

        internal static string STR_FormNewRes_002
        {
            get
            {
                return ResourceManager.GetString("STR_FormNewRes_002", resourceCulture);
            }
        }

        internal static string STR_FromRefrence_001
        {
            get
            {
                return ResourceManager.GetString("STR_FromRefrence_001", resourceCulture);
            }
        }

        internal static string STR_FromRefrence_002
        {
            get
            {
                return ResourceManager.GetString("STR_FromRefrence_002", resourceCulture);
            }
        }

        internal static string STR_FromRefrence_003
        {
            get
            {
                return ResourceManager.GetString("STR_FromRefrence_003", resourceCulture);
            }
        }

        internal static string STR_FromRefrence_004
        {
            get
            {
                return ResourceManager.GetString("STR_FromRefrence_004", resourceCulture);
            }
        }

        internal static string STR_HDMS203302_001
        {
            get
            {
                return ResourceManager.GetString("STR_HDMS203302_001", resourceCulture);
            }
        }

        internal static string STR_HDMS203302_002
        {
            get
            {
                return ResourceManager.GetString("STR_HDMS203302_002", resourceCulture);
            }
        }

        internal static string STR_HDMS203302_003
        {
            get
            {
                return ResourceManager.GetString("STR_HDMS203302_003", resourceCulture);
            }
        }

        internal static string STR_HDMS203302_004
        {
            get
            {
                return ResourceManager.GetString("STR_HDMS203302_004", resourceCulture);
            }
        }

        internal static string STR_HDMS203302_005
        {
            get
            {
                return ResourceManager.GetString("STR_HDMS203302_005", resourceCulture);
            }
        }

        internal static string STR_HDMS203302_006
        {
            get
            {
                return ResourceManager.GetString("STR_HDMS203302_006", resourceCulture);
            }
        }

        internal static string STR_HDMS203302_007
        {
            get
            {
                return ResourceManager.GetString("STR_HDMS203302_007", resourceCulture);
            }
        }
    }
}
