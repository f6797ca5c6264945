namespace SyviDex
{
    partial class frmTimeGroup24
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTimeGroup24));
            this.pnlUcControl = new System.Windows.Forms.Panel();
            this.grpMakeupUNI = new System.Windows.Forms.GroupBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.chkFixMakupDay = new System.Windows.Forms.CheckBox();
            this.dgvMakeupUNI = new System.Windows.Forms.DataGridView();
            this.UNIHoliday_Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UNIHoliday_Date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolStrip7 = new System.Windows.Forms.ToolStrip();
            this.tsbMakeupUNIAdd = new System.Windows.Forms.ToolStripButton();
            this.tsbMakeupUNIModify = new System.Windows.Forms.ToolStripButton();
            this.tsbMakeupUNIDelete = new System.Windows.Forms.ToolStripButton();
            this.tsbMakeupUNISave = new System.Windows.Forms.ToolStripButton();
            this.tsbMakeupUNICancel = new System.Windows.Forms.ToolStripButton();
            this.gpbHoliday = new System.Windows.Forms.GroupBox();
            this.panel6 = new System.Windows.Forms.Panel();
            this.ckFixHolday = new System.Windows.Forms.CheckBox();
            this.dgvHoliday = new System.Windows.Forms.DataGridView();
            this.Holiday_Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolStrip4 = new System.Windows.Forms.ToolStrip();
            this.tsbholidaynew = new System.Windows.Forms.ToolStripButton();
            this.tsbholidaymodify = new System.Windows.Forms.ToolStripButton();
            this.tsbholidaydel = new System.Windows.Forms.ToolStripButton();
            this.tsbholidaysave = new System.Windows.Forms.ToolStripButton();
            this.tsbholidaycancel = new System.Windows.Forms.ToolStripButton();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnChange = new System.Windows.Forms.Button();
            this.btnDel = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.gpbWeek = new System.Windows.Forms.GroupBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.dgvWeek = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TSG1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TSG2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TSG3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TSG4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TSG5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TSG6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TSG0 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TSG7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.tsbtimezonemodify = new System.Windows.Forms.ToolStripButton();
            this.tsbtimezoneclear = new System.Windows.Forms.ToolStripButton();
            this.tsbtimezonesave = new System.Windows.Forms.ToolStripButton();
            this.tsbtimezonecancel = new System.Windows.Forms.ToolStripButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnWeekCancel = new System.Windows.Forms.Button();
            this.btnWeekSave = new System.Windows.Forms.Button();
            this.btnWeekClear = new System.Windows.Forms.Button();
            this.btnWeekChange = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.dgvTime = new System.Windows.Forms.DataGridView();
            this.Column77 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column21 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column22 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column31 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column32 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column41 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column42 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column51 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column52 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column61 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column62 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column71 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column72 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column81 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column82 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolStrip3 = new System.Windows.Forms.ToolStrip();
            this.tsbweekmodify = new System.Windows.Forms.ToolStripButton();
            this.tsbweekclear = new System.Windows.Forms.ToolStripButton();
            this.tsbweekcancel = new System.Windows.Forms.ToolStripButton();
            this.tsbweeksave = new System.Windows.Forms.ToolStripButton();
            this.tsbweekadvance = new System.Windows.Forms.ToolStripButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnTimeSave = new System.Windows.Forms.Button();
            this.btnTimeAdvance = new System.Windows.Forms.Button();
            this.btnTimeClear = new System.Windows.Forms.Button();
            this.btnTimeCancel = new System.Windows.Forms.Button();
            this.btnTimeChange = new System.Windows.Forms.Button();
            this.panel7 = new System.Windows.Forms.Panel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbExit = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbBtnWeek = new System.Windows.Forms.ToolStripButton();
            this.tsbBtnHoliday = new System.Windows.Forms.ToolStripButton();
            this.tsbMakeupUNI = new System.Windows.Forms.ToolStripButton();
            this.cms_dgvTime = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmTimeAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmTimeDel = new System.Windows.Forms.ToolStripMenuItem();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.pnlUcControl.SuspendLayout();
            this.grpMakeupUNI.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMakeupUNI)).BeginInit();
            this.toolStrip7.SuspendLayout();
            this.gpbHoliday.SuspendLayout();
            this.panel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvHoliday)).BeginInit();
            this.toolStrip4.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.gpbWeek.SuspendLayout();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvWeek)).BeginInit();
            this.toolStrip2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTime)).BeginInit();
            this.toolStrip3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.cms_dgvTime.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlUcControl
            // 
            this.pnlUcControl.Controls.Add(this.grpMakeupUNI);
            this.pnlUcControl.Controls.Add(this.gpbHoliday);
            this.pnlUcControl.Controls.Add(this.gpbWeek);
            this.pnlUcControl.Controls.Add(this.groupBox1);
            this.pnlUcControl.Controls.Add(this.panel7);
            this.pnlUcControl.Controls.Add(this.toolStrip1);
            this.pnlUcControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlUcControl.Location = new System.Drawing.Point(0, 0);
            this.pnlUcControl.Margin = new System.Windows.Forms.Padding(4);
            this.pnlUcControl.Name = "pnlUcControl";
            this.pnlUcControl.Size = new System.Drawing.Size(1535, 831);
            this.pnlUcControl.TabIndex = 5;
            // 
            // grpMakeupUNI
            // 
            this.grpMakeupUNI.BackColor = System.Drawing.Color.White;
            this.grpMakeupUNI.Controls.Add(this.panel2);
            this.grpMakeupUNI.Dock = System.Windows.Forms.DockStyle.Left;
            this.grpMakeupUNI.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.grpMakeupUNI.Location = new System.Drawing.Point(1169, 39);
            this.grpMakeupUNI.Margin = new System.Windows.Forms.Padding(4);
            this.grpMakeupUNI.Name = "grpMakeupUNI";
            this.grpMakeupUNI.Padding = new System.Windows.Forms.Padding(4);
            this.grpMakeupUNI.Size = new System.Drawing.Size(498, 792);
            this.grpMakeupUNI.TabIndex = 18;
            this.grpMakeupUNI.TabStop = false;
            this.grpMakeupUNI.Visible = false;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.chkFixMakupDay);
            this.panel2.Controls.Add(this.dgvMakeupUNI);
            this.panel2.Controls.Add(this.toolStrip7);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(4, 24);
            this.panel2.Margin = new System.Windows.Forms.Padding(4);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(490, 764);
            this.panel2.TabIndex = 17;
            // 
            // chkFixMakupDay
            // 
            this.chkFixMakupDay.AutoSize = true;
            this.chkFixMakupDay.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.chkFixMakupDay.Location = new System.Drawing.Point(196, 372);
            this.chkFixMakupDay.Name = "chkFixMakupDay";
            this.chkFixMakupDay.Size = new System.Drawing.Size(98, 21);
            this.chkFixMakupDay.TabIndex = 19;
            this.chkFixMakupDay.Text = "固定假日";
            this.chkFixMakupDay.UseVisualStyleBackColor = true;
            this.chkFixMakupDay.Visible = false;
            this.chkFixMakupDay.Click += new System.EventHandler(this.chkFixMakupDay_Click);
            // 
            // dgvMakeupUNI
            // 
            this.dgvMakeupUNI.AllowUserToAddRows = false;
            this.dgvMakeupUNI.AllowUserToDeleteRows = false;
            this.dgvMakeupUNI.AllowUserToResizeColumns = false;
            this.dgvMakeupUNI.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvMakeupUNI.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMakeupUNI.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.UNIHoliday_Id,
            this.UNIHoliday_Date});
            this.dgvMakeupUNI.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvMakeupUNI.Location = new System.Drawing.Point(0, 25);
            this.dgvMakeupUNI.Margin = new System.Windows.Forms.Padding(4);
            this.dgvMakeupUNI.Name = "dgvMakeupUNI";
            this.dgvMakeupUNI.RowHeadersWidth = 51;
            this.dgvMakeupUNI.RowTemplate.Height = 24;
            this.dgvMakeupUNI.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvMakeupUNI.Size = new System.Drawing.Size(490, 739);
            this.dgvMakeupUNI.TabIndex = 14;
            // 
            // UNIHoliday_Id
            // 
            this.UNIHoliday_Id.DataPropertyName = "Holiday_Id";
            this.UNIHoliday_Id.HeaderText = "编号";
            this.UNIHoliday_Id.MaxInputLength = 10;
            this.UNIHoliday_Id.MinimumWidth = 6;
            this.UNIHoliday_Id.Name = "UNIHoliday_Id";
            this.UNIHoliday_Id.ReadOnly = true;
            this.UNIHoliday_Id.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.UNIHoliday_Id.Width = 90;
            // 
            // UNIHoliday_Date
            // 
            this.UNIHoliday_Date.DataPropertyName = "Holiday_Date";
            this.UNIHoliday_Date.HeaderText = "補班日";
            this.UNIHoliday_Date.MinimumWidth = 6;
            this.UNIHoliday_Date.Name = "UNIHoliday_Date";
            this.UNIHoliday_Date.Width = 120;
            // 
            // toolStrip7
            // 
            this.toolStrip7.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip7.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbMakeupUNIAdd,
            this.tsbMakeupUNIModify,
            this.tsbMakeupUNIDelete,
            this.tsbMakeupUNISave,
            this.tsbMakeupUNICancel});
            this.toolStrip7.Location = new System.Drawing.Point(0, 0);
            this.toolStrip7.Name = "toolStrip7";
            this.toolStrip7.Size = new System.Drawing.Size(490, 25);
            this.toolStrip7.TabIndex = 13;
            this.toolStrip7.Text = "toolStrip7";
            // 
            // tsbMakeupUNIAdd
            // 
            this.tsbMakeupUNIAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbMakeupUNIAdd.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tsbMakeupUNIAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbMakeupUNIAdd.Name = "tsbMakeupUNIAdd";
            this.tsbMakeupUNIAdd.Size = new System.Drawing.Size(46, 22);
            this.tsbMakeupUNIAdd.Text = "新增";
            this.tsbMakeupUNIAdd.Click += new System.EventHandler(this.tsbMakeupUNIAdd_Click);
            // 
            // tsbMakeupUNIModify
            // 
            this.tsbMakeupUNIModify.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbMakeupUNIModify.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tsbMakeupUNIModify.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbMakeupUNIModify.Name = "tsbMakeupUNIModify";
            this.tsbMakeupUNIModify.Size = new System.Drawing.Size(46, 22);
            this.tsbMakeupUNIModify.Text = "修改";
            this.tsbMakeupUNIModify.Click += new System.EventHandler(this.tsbMakeupUNIModify_Click);
            // 
            // tsbMakeupUNIDelete
            // 
            this.tsbMakeupUNIDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbMakeupUNIDelete.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tsbMakeupUNIDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbMakeupUNIDelete.Name = "tsbMakeupUNIDelete";
            this.tsbMakeupUNIDelete.Size = new System.Drawing.Size(46, 22);
            this.tsbMakeupUNIDelete.Text = "刪除";
            this.tsbMakeupUNIDelete.Click += new System.EventHandler(this.tsbMakeupUNIDelete_Click);
            // 
            // tsbMakeupUNISave
            // 
            this.tsbMakeupUNISave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbMakeupUNISave.Enabled = false;
            this.tsbMakeupUNISave.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tsbMakeupUNISave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbMakeupUNISave.Name = "tsbMakeupUNISave";
            this.tsbMakeupUNISave.Size = new System.Drawing.Size(46, 22);
            this.tsbMakeupUNISave.Text = "存檔";
            this.tsbMakeupUNISave.Click += new System.EventHandler(this.tsbMakeupUNISave_Click);
            // 
            // tsbMakeupUNICancel
            // 
            this.tsbMakeupUNICancel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbMakeupUNICancel.Enabled = false;
            this.tsbMakeupUNICancel.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tsbMakeupUNICancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbMakeupUNICancel.Name = "tsbMakeupUNICancel";
            this.tsbMakeupUNICancel.Size = new System.Drawing.Size(46, 22);
            this.tsbMakeupUNICancel.Text = "取消";
            this.tsbMakeupUNICancel.Click += new System.EventHandler(this.tsbMakeupUNICancel_Click);
            // 
            // gpbHoliday
            // 
            this.gpbHoliday.BackColor = System.Drawing.Color.White;
            this.gpbHoliday.Controls.Add(this.panel6);
            this.gpbHoliday.Controls.Add(this.toolStrip4);
            this.gpbHoliday.Controls.Add(this.groupBox4);
            this.gpbHoliday.Dock = System.Windows.Forms.DockStyle.Left;
            this.gpbHoliday.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.gpbHoliday.Location = new System.Drawing.Point(740, 39);
            this.gpbHoliday.Margin = new System.Windows.Forms.Padding(4);
            this.gpbHoliday.Name = "gpbHoliday";
            this.gpbHoliday.Padding = new System.Windows.Forms.Padding(4);
            this.gpbHoliday.Size = new System.Drawing.Size(429, 792);
            this.gpbHoliday.TabIndex = 12;
            this.gpbHoliday.TabStop = false;
            this.gpbHoliday.Text = "假日設定";
            this.gpbHoliday.Visible = false;
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.ckFixHolday);
            this.panel6.Controls.Add(this.dgvHoliday);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel6.Location = new System.Drawing.Point(4, 49);
            this.panel6.Margin = new System.Windows.Forms.Padding(4);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(421, 661);
            this.panel6.TabIndex = 17;
            this.panel6.Visible = false;
            // 
            // ckFixHolday
            // 
            this.ckFixHolday.AutoSize = true;
            this.ckFixHolday.Location = new System.Drawing.Point(159, 315);
            this.ckFixHolday.Margin = new System.Windows.Forms.Padding(4);
            this.ckFixHolday.Name = "ckFixHolday";
            this.ckFixHolday.Size = new System.Drawing.Size(102, 21);
            this.ckFixHolday.TabIndex = 16;
            this.ckFixHolday.Text = "checkBox9";
            this.ckFixHolday.UseVisualStyleBackColor = true;
            this.ckFixHolday.Visible = false;
            this.ckFixHolday.CheckedChanged += new System.EventHandler(this.ckFixHoldiy_CheckedChanged);
            // 
            // dgvHoliday
            // 
            this.dgvHoliday.AllowUserToAddRows = false;
            this.dgvHoliday.AllowUserToResizeColumns = false;
            this.dgvHoliday.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvHoliday.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvHoliday.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Holiday_Id,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn3});
            this.dgvHoliday.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvHoliday.Location = new System.Drawing.Point(0, 0);
            this.dgvHoliday.Margin = new System.Windows.Forms.Padding(4);
            this.dgvHoliday.Name = "dgvHoliday";
            this.dgvHoliday.RowHeadersWidth = 51;
            this.dgvHoliday.RowTemplate.Height = 24;
            this.dgvHoliday.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvHoliday.Size = new System.Drawing.Size(421, 661);
            this.dgvHoliday.TabIndex = 8;
            this.dgvHoliday.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvHoliday_CellClick);
            this.dgvHoliday.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvHoliday_DataError);
            // 
            // Holiday_Id
            // 
            this.Holiday_Id.DataPropertyName = "Holiday_Id";
            this.Holiday_Id.HeaderText = "编号";
            this.Holiday_Id.MaxInputLength = 10;
            this.Holiday_Id.MinimumWidth = 6;
            this.Holiday_Id.Name = "Holiday_Id";
            this.Holiday_Id.ReadOnly = true;
            this.Holiday_Id.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.Holiday_Id.Width = 90;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.DataPropertyName = "Holiday_Date";
            this.dataGridViewTextBoxColumn2.HeaderText = "假日日期";
            this.dataGridViewTextBoxColumn2.MaxInputLength = 8;
            this.dataGridViewTextBoxColumn2.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.dataGridViewTextBoxColumn2.Width = 85;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.DataPropertyName = "Holiday_TimeSec";
            this.dataGridViewTextBoxColumn3.HeaderText = "時段";
            this.dataGridViewTextBoxColumn3.MaxInputLength = 3;
            this.dataGridViewTextBoxColumn3.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.dataGridViewTextBoxColumn3.Width = 85;
            // 
            // toolStrip4
            // 
            this.toolStrip4.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.toolStrip4.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip4.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbholidaynew,
            this.tsbholidaymodify,
            this.tsbholidaydel,
            this.tsbholidaysave,
            this.tsbholidaycancel});
            this.toolStrip4.Location = new System.Drawing.Point(4, 24);
            this.toolStrip4.Name = "toolStrip4";
            this.toolStrip4.Size = new System.Drawing.Size(421, 25);
            this.toolStrip4.TabIndex = 18;
            this.toolStrip4.Text = "toolStrip4";
            // 
            // tsbholidaynew
            // 
            this.tsbholidaynew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbholidaynew.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tsbholidaynew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbholidaynew.Name = "tsbholidaynew";
            this.tsbholidaynew.Size = new System.Drawing.Size(46, 22);
            this.tsbholidaynew.Text = "新增";
            this.tsbholidaynew.Click += new System.EventHandler(this.tsbholidaynew_Click);
            // 
            // tsbholidaymodify
            // 
            this.tsbholidaymodify.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbholidaymodify.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tsbholidaymodify.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbholidaymodify.Name = "tsbholidaymodify";
            this.tsbholidaymodify.Size = new System.Drawing.Size(46, 22);
            this.tsbholidaymodify.Text = "修改";
            this.tsbholidaymodify.Click += new System.EventHandler(this.tsbholidaymodify_Click);
            // 
            // tsbholidaydel
            // 
            this.tsbholidaydel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbholidaydel.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tsbholidaydel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbholidaydel.Name = "tsbholidaydel";
            this.tsbholidaydel.Size = new System.Drawing.Size(46, 22);
            this.tsbholidaydel.Text = "刪除";
            this.tsbholidaydel.Click += new System.EventHandler(this.tsbholidaydel_Click);
            // 
            // tsbholidaysave
            // 
            this.tsbholidaysave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbholidaysave.Enabled = false;
            this.tsbholidaysave.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tsbholidaysave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbholidaysave.Name = "tsbholidaysave";
            this.tsbholidaysave.Size = new System.Drawing.Size(46, 22);
            this.tsbholidaysave.Text = "存檔";
            this.tsbholidaysave.Click += new System.EventHandler(this.tsbholidaysave_Click);
            // 
            // tsbholidaycancel
            // 
            this.tsbholidaycancel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbholidaycancel.Enabled = false;
            this.tsbholidaycancel.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tsbholidaycancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbholidaycancel.Name = "tsbholidaycancel";
            this.tsbholidaycancel.Size = new System.Drawing.Size(46, 22);
            this.tsbholidaycancel.Text = "取消";
            this.tsbholidaycancel.Click += new System.EventHandler(this.tsbholidaycancel_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.btnCancel);
            this.groupBox4.Controls.Add(this.btnSave);
            this.groupBox4.Controls.Add(this.btnChange);
            this.groupBox4.Controls.Add(this.btnDel);
            this.groupBox4.Controls.Add(this.btnAdd);
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox4.Location = new System.Drawing.Point(4, 710);
            this.groupBox4.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox4.Size = new System.Drawing.Size(421, 78);
            this.groupBox4.TabIndex = 12;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "假日设置";
            this.groupBox4.Visible = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(151, 19);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(104, 41);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(8, 25);
            this.btnSave.Margin = new System.Windows.Forms.Padding(4);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(95, 41);
            this.btnSave.TabIndex = 11;
            this.btnSave.Text = "存档";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnChange
            // 
            this.btnChange.Location = new System.Drawing.Point(196, 26);
            this.btnChange.Margin = new System.Windows.Forms.Padding(4);
            this.btnChange.Name = "btnChange";
            this.btnChange.Size = new System.Drawing.Size(92, 41);
            this.btnChange.TabIndex = 9;
            this.btnChange.Text = "修改";
            this.btnChange.UseVisualStyleBackColor = true;
            this.btnChange.Click += new System.EventHandler(this.btnChange_Click);
            // 
            // btnDel
            // 
            this.btnDel.Location = new System.Drawing.Point(296, 26);
            this.btnDel.Margin = new System.Windows.Forms.Padding(4);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(103, 41);
            this.btnDel.TabIndex = 10;
            this.btnDel.Text = "删除";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(63, 26);
            this.btnAdd.Margin = new System.Windows.Forms.Padding(4);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(117, 41);
            this.btnAdd.TabIndex = 8;
            this.btnAdd.Text = "新增";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // gpbWeek
            // 
            this.gpbWeek.BackColor = System.Drawing.Color.White;
            this.gpbWeek.Controls.Add(this.panel5);
            this.gpbWeek.Controls.Add(this.toolStrip2);
            this.gpbWeek.Controls.Add(this.groupBox3);
            this.gpbWeek.Dock = System.Windows.Forms.DockStyle.Left;
            this.gpbWeek.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.gpbWeek.Location = new System.Drawing.Point(435, 39);
            this.gpbWeek.Margin = new System.Windows.Forms.Padding(4);
            this.gpbWeek.Name = "gpbWeek";
            this.gpbWeek.Padding = new System.Windows.Forms.Padding(4);
            this.gpbWeek.Size = new System.Drawing.Size(305, 792);
            this.gpbWeek.TabIndex = 10;
            this.gpbWeek.TabStop = false;
            this.gpbWeek.Text = "周期表設定";
            // 
            // panel5
            // 
            this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel5.Controls.Add(this.dgvWeek);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.Location = new System.Drawing.Point(4, 49);
            this.panel5.Margin = new System.Windows.Forms.Padding(4);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(297, 661);
            this.panel5.TabIndex = 12;
            // 
            // dgvWeek
            // 
            this.dgvWeek.AllowUserToAddRows = false;
            this.dgvWeek.AllowUserToOrderColumns = true;
            this.dgvWeek.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvWeek.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvWeek.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn4,
            this.Column1,
            this.TSG1,
            this.TSG2,
            this.TSG3,
            this.TSG4,
            this.TSG5,
            this.TSG6,
            this.TSG0,
            this.TSG7});
            this.dgvWeek.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvWeek.Location = new System.Drawing.Point(0, 0);
            this.dgvWeek.Margin = new System.Windows.Forms.Padding(4);
            this.dgvWeek.Name = "dgvWeek";
            this.dgvWeek.RowHeadersWidth = 51;
            this.dgvWeek.RowTemplate.Height = 24;
            this.dgvWeek.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvWeek.Size = new System.Drawing.Size(293, 657);
            this.dgvWeek.TabIndex = 5;
            this.dgvWeek.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvWeek_CellClick);
            this.dgvWeek.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvWeek_DataError);
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.DataPropertyName = "TimeSecGP_Id";
            this.dataGridViewTextBoxColumn4.HeaderText = "序號";
            this.dataGridViewTextBoxColumn4.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            this.dataGridViewTextBoxColumn4.Width = 40;
            // 
            // Column1
            // 
            this.Column1.DataPropertyName = "TimeSecGpName";
            this.Column1.HeaderText = "周期名稱";
            this.Column1.MaxInputLength = 20;
            this.Column1.MinimumWidth = 6;
            this.Column1.Name = "Column1";
            this.Column1.Width = 125;
            // 
            // TSG1
            // 
            this.TSG1.DataPropertyName = "TSG1";
            this.TSG1.HeaderText = "一";
            this.TSG1.MaxInputLength = 3;
            this.TSG1.MinimumWidth = 6;
            this.TSG1.Name = "TSG1";
            this.TSG1.Width = 40;
            // 
            // TSG2
            // 
            this.TSG2.DataPropertyName = "TSG2";
            this.TSG2.HeaderText = "二";
            this.TSG2.MaxInputLength = 3;
            this.TSG2.MinimumWidth = 6;
            this.TSG2.Name = "TSG2";
            this.TSG2.Width = 40;
            // 
            // TSG3
            // 
            this.TSG3.DataPropertyName = "TSG3";
            this.TSG3.HeaderText = "三";
            this.TSG3.MaxInputLength = 3;
            this.TSG3.MinimumWidth = 6;
            this.TSG3.Name = "TSG3";
            this.TSG3.Width = 40;
            // 
            // TSG4
            // 
            this.TSG4.DataPropertyName = "TSG4";
            this.TSG4.HeaderText = "四";
            this.TSG4.MaxInputLength = 3;
            this.TSG4.MinimumWidth = 6;
            this.TSG4.Name = "TSG4";
            this.TSG4.Width = 40;
            // 
            // TSG5
            // 
            this.TSG5.DataPropertyName = "TSG5";
            this.TSG5.HeaderText = "五";
            this.TSG5.MaxInputLength = 3;
            this.TSG5.MinimumWidth = 6;
            this.TSG5.Name = "TSG5";
            this.TSG5.Width = 40;
            // 
            // TSG6
            // 
            this.TSG6.DataPropertyName = "TSG6";
            this.TSG6.HeaderText = "六";
            this.TSG6.MaxInputLength = 3;
            this.TSG6.MinimumWidth = 6;
            this.TSG6.Name = "TSG6";
            this.TSG6.Width = 40;
            // 
            // TSG0
            // 
            this.TSG0.DataPropertyName = "TSG0";
            this.TSG0.HeaderText = "日";
            this.TSG0.MaxInputLength = 3;
            this.TSG0.MinimumWidth = 6;
            this.TSG0.Name = "TSG0";
            this.TSG0.Width = 40;
            // 
            // TSG7
            // 
            this.TSG7.DataPropertyName = "TSG7";
            this.TSG7.HeaderText = "通用";
            this.TSG7.MinimumWidth = 6;
            this.TSG7.Name = "TSG7";
            this.TSG7.Width = 125;
            // 
            // toolStrip2
            // 
            this.toolStrip2.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtimezonemodify,
            this.tsbtimezoneclear,
            this.tsbtimezonesave,
            this.tsbtimezonecancel});
            this.toolStrip2.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStrip2.Location = new System.Drawing.Point(4, 24);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(297, 25);
            this.toolStrip2.TabIndex = 15;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // tsbtimezonemodify
            // 
            this.tsbtimezonemodify.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbtimezonemodify.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tsbtimezonemodify.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtimezonemodify.Name = "tsbtimezonemodify";
            this.tsbtimezonemodify.Size = new System.Drawing.Size(46, 22);
            this.tsbtimezonemodify.Text = "修改";
            this.tsbtimezonemodify.Click += new System.EventHandler(this.tsbtimezonemodify_Click);
            // 
            // tsbtimezoneclear
            // 
            this.tsbtimezoneclear.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbtimezoneclear.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tsbtimezoneclear.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtimezoneclear.Name = "tsbtimezoneclear";
            this.tsbtimezoneclear.Size = new System.Drawing.Size(46, 22);
            this.tsbtimezoneclear.Text = "清除";
            this.tsbtimezoneclear.Click += new System.EventHandler(this.tsbtimezoneclear_Click);
            // 
            // tsbtimezonesave
            // 
            this.tsbtimezonesave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbtimezonesave.Enabled = false;
            this.tsbtimezonesave.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tsbtimezonesave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtimezonesave.Name = "tsbtimezonesave";
            this.tsbtimezonesave.Size = new System.Drawing.Size(46, 22);
            this.tsbtimezonesave.Text = "存檔";
            this.tsbtimezonesave.Click += new System.EventHandler(this.tsbtimezonesave_Click);
            // 
            // tsbtimezonecancel
            // 
            this.tsbtimezonecancel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbtimezonecancel.Enabled = false;
            this.tsbtimezonecancel.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tsbtimezonecancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtimezonecancel.Name = "tsbtimezonecancel";
            this.tsbtimezonecancel.Size = new System.Drawing.Size(46, 22);
            this.tsbtimezonecancel.Text = "取消";
            this.tsbtimezonecancel.Click += new System.EventHandler(this.tsbtimezonecancel_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnWeekCancel);
            this.groupBox3.Controls.Add(this.btnWeekSave);
            this.groupBox3.Controls.Add(this.btnWeekClear);
            this.groupBox3.Controls.Add(this.btnWeekChange);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox3.Location = new System.Drawing.Point(4, 710);
            this.groupBox3.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox3.Size = new System.Drawing.Size(297, 78);
            this.groupBox3.TabIndex = 13;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "周期设置";
            this.groupBox3.Visible = false;
            // 
            // btnWeekCancel
            // 
            this.btnWeekCancel.Location = new System.Drawing.Point(33, 22);
            this.btnWeekCancel.Margin = new System.Windows.Forms.Padding(4);
            this.btnWeekCancel.Name = "btnWeekCancel";
            this.btnWeekCancel.Size = new System.Drawing.Size(93, 41);
            this.btnWeekCancel.TabIndex = 12;
            this.btnWeekCancel.Text = "取消";
            this.btnWeekCancel.UseVisualStyleBackColor = true;
            this.btnWeekCancel.Click += new System.EventHandler(this.btnWeekCancel_Click);
            // 
            // btnWeekSave
            // 
            this.btnWeekSave.Location = new System.Drawing.Point(169, 22);
            this.btnWeekSave.Margin = new System.Windows.Forms.Padding(4);
            this.btnWeekSave.Name = "btnWeekSave";
            this.btnWeekSave.Size = new System.Drawing.Size(97, 41);
            this.btnWeekSave.TabIndex = 11;
            this.btnWeekSave.Text = "存档";
            this.btnWeekSave.UseVisualStyleBackColor = true;
            this.btnWeekSave.Click += new System.EventHandler(this.btnWeekSave_Click);
            // 
            // btnWeekClear
            // 
            this.btnWeekClear.Location = new System.Drawing.Point(428, 25);
            this.btnWeekClear.Margin = new System.Windows.Forms.Padding(4);
            this.btnWeekClear.Name = "btnWeekClear";
            this.btnWeekClear.Size = new System.Drawing.Size(99, 41);
            this.btnWeekClear.TabIndex = 6;
            this.btnWeekClear.Text = "清除";
            this.btnWeekClear.UseVisualStyleBackColor = true;
            this.btnWeekClear.Click += new System.EventHandler(this.btnWeekClear_Click);
            // 
            // btnWeekChange
            // 
            this.btnWeekChange.Location = new System.Drawing.Point(323, 26);
            this.btnWeekChange.Margin = new System.Windows.Forms.Padding(4);
            this.btnWeekChange.Name = "btnWeekChange";
            this.btnWeekChange.Size = new System.Drawing.Size(97, 41);
            this.btnWeekChange.TabIndex = 5;
            this.btnWeekChange.Text = "修改";
            this.btnWeekChange.UseVisualStyleBackColor = true;
            this.btnWeekChange.Click += new System.EventHandler(this.btnWeekChange_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.White;
            this.groupBox1.Controls.Add(this.panel4);
            this.groupBox1.Controls.Add(this.toolStrip3);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBox1.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.groupBox1.Location = new System.Drawing.Point(0, 39);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox1.Size = new System.Drawing.Size(435, 792);
            this.groupBox1.TabIndex = 9;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "一般時段設定";
            // 
            // panel4
            // 
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel4.Controls.Add(this.dgvTime);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(4, 49);
            this.panel4.Margin = new System.Windows.Forms.Padding(4);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(427, 663);
            this.panel4.TabIndex = 12;
            // 
            // dgvTime
            // 
            this.dgvTime.AllowUserToAddRows = false;
            this.dgvTime.AllowUserToOrderColumns = true;
            this.dgvTime.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvTime.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTime.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column77,
            this.Column11,
            this.Column12,
            this.Column21,
            this.Column22,
            this.Column31,
            this.Column32,
            this.Column41,
            this.Column42,
            this.Column51,
            this.Column52,
            this.Column61,
            this.Column62,
            this.Column71,
            this.Column72,
            this.Column81,
            this.Column82});
            this.dgvTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvTime.Location = new System.Drawing.Point(0, 0);
            this.dgvTime.Margin = new System.Windows.Forms.Padding(4);
            this.dgvTime.Name = "dgvTime";
            this.dgvTime.RowHeadersWidth = 51;
            this.dgvTime.RowTemplate.Height = 24;
            this.dgvTime.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvTime.Size = new System.Drawing.Size(423, 659);
            this.dgvTime.TabIndex = 2;
            this.dgvTime.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTime_CellValueChanged);
            // 
            // Column77
            // 
            this.Column77.DataPropertyName = "TimeSec_Id";
            this.Column77.HeaderText = "序號";
            this.Column77.MinimumWidth = 6;
            this.Column77.Name = "Column77";
            this.Column77.ReadOnly = true;
            this.Column77.Width = 40;
            // 
            // Column11
            // 
            this.Column11.DataPropertyName = "TimeSecStart1";
            this.Column11.HeaderText = "開始時間";
            this.Column11.MaxInputLength = 4;
            this.Column11.MinimumWidth = 6;
            this.Column11.Name = "Column11";
            this.Column11.Width = 90;
            // 
            // Column12
            // 
            this.Column12.DataPropertyName = "timeSecEnd1";
            this.Column12.HeaderText = "結束時間";
            this.Column12.MaxInputLength = 4;
            this.Column12.MinimumWidth = 6;
            this.Column12.Name = "Column12";
            this.Column12.Width = 90;
            // 
            // Column21
            // 
            this.Column21.DataPropertyName = "TimeSecStart2";
            this.Column21.HeaderText = "Column21";
            this.Column21.MinimumWidth = 6;
            this.Column21.Name = "Column21";
            this.Column21.Visible = false;
            this.Column21.Width = 125;
            // 
            // Column22
            // 
            this.Column22.DataPropertyName = "timeSecEnd2";
            this.Column22.HeaderText = "Column22";
            this.Column22.MinimumWidth = 6;
            this.Column22.Name = "Column22";
            this.Column22.Visible = false;
            this.Column22.Width = 125;
            // 
            // Column31
            // 
            this.Column31.DataPropertyName = "TimeSecStart3";
            this.Column31.HeaderText = "Column31";
            this.Column31.MinimumWidth = 6;
            this.Column31.Name = "Column31";
            this.Column31.Visible = false;
            this.Column31.Width = 125;
            // 
            // Column32
            // 
            this.Column32.DataPropertyName = "timeSecEnd3";
            this.Column32.HeaderText = "Column32";
            this.Column32.MinimumWidth = 6;
            this.Column32.Name = "Column32";
            this.Column32.Visible = false;
            this.Column32.Width = 125;
            // 
            // Column41
            // 
            this.Column41.DataPropertyName = "TimeSecStart4";
            this.Column41.HeaderText = "Column41";
            this.Column41.MinimumWidth = 6;
            this.Column41.Name = "Column41";
            this.Column41.Visible = false;
            this.Column41.Width = 125;
            // 
            // Column42
            // 
            this.Column42.DataPropertyName = "timeSecEnd4";
            this.Column42.HeaderText = "Column42";
            this.Column42.MinimumWidth = 6;
            this.Column42.Name = "Column42";
            this.Column42.Visible = false;
            this.Column42.Width = 125;
            // 
            // Column51
            // 
            this.Column51.DataPropertyName = "TimeSecStart5";
            this.Column51.HeaderText = "Column51";
            this.Column51.MinimumWidth = 6;
            this.Column51.Name = "Column51";
            this.Column51.Visible = false;
            this.Column51.Width = 125;
            // 
            // Column52
            // 
            this.Column52.DataPropertyName = "timeSecEnd5";
            this.Column52.HeaderText = "Column52";
            this.Column52.MinimumWidth = 6;
            this.Column52.Name = "Column52";
            this.Column52.Visible = false;
            this.Column52.Width = 125;
            // 
            // Column61
            // 
            this.Column61.DataPropertyName = "TimeSecStart6";
            this.Column61.HeaderText = "Column61";
            this.Column61.MinimumWidth = 6;
            this.Column61.Name = "Column61";
            this.Column61.Visible = false;
            this.Column61.Width = 125;
            // 
            // Column62
            // 
            this.Column62.DataPropertyName = "timeSecEnd6";
            this.Column62.HeaderText = "Column62";
            this.Column62.MinimumWidth = 6;
            this.Column62.Name = "Column62";
            this.Column62.Visible = false;
            this.Column62.Width = 125;
            // 
            // Column71
            // 
            this.Column71.DataPropertyName = "TimeSecStart7";
            this.Column71.HeaderText = "Column71";
            this.Column71.MinimumWidth = 6;
            this.Column71.Name = "Column71";
            this.Column71.Visible = false;
            this.Column71.Width = 125;
            // 
            // Column72
            // 
            this.Column72.DataPropertyName = "timeSecEnd7";
            this.Column72.HeaderText = "Column72";
            this.Column72.MinimumWidth = 6;
            this.Column72.Name = "Column72";
            this.Column72.Visible = false;
            this.Column72.Width = 125;
            // 
            // Column81
            // 
            this.Column81.DataPropertyName = "TimeSecStart8";
            this.Column81.HeaderText = "Column81";
            this.Column81.MinimumWidth = 6;
            this.Column81.Name = "Column81";
            this.Column81.Visible = false;
            this.Column81.Width = 125;
            // 
            // Column82
            // 
            this.Column82.DataPropertyName = "timeSecEnd8";
            this.Column82.HeaderText = "Column82";
            this.Column82.MinimumWidth = 6;
            this.Column82.Name = "Column82";
            this.Column82.Visible = false;
            this.Column82.Width = 125;
            // 
            // toolStrip3
            // 
            this.toolStrip3.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbweekmodify,
            this.tsbweekclear,
            this.tsbweekcancel,
            this.tsbweeksave,
            this.tsbweekadvance});
            this.toolStrip3.Location = new System.Drawing.Point(4, 24);
            this.toolStrip3.Name = "toolStrip3";
            this.toolStrip3.Size = new System.Drawing.Size(427, 25);
            this.toolStrip3.TabIndex = 13;
            this.toolStrip3.Text = "toolStrip3";
            // 
            // tsbweekmodify
            // 
            this.tsbweekmodify.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbweekmodify.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tsbweekmodify.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbweekmodify.Name = "tsbweekmodify";
            this.tsbweekmodify.Size = new System.Drawing.Size(46, 22);
            this.tsbweekmodify.Text = "修改";
            this.tsbweekmodify.Click += new System.EventHandler(this.tsbweekmodify_Click);
            // 
            // tsbweekclear
            // 
            this.tsbweekclear.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbweekclear.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tsbweekclear.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbweekclear.Name = "tsbweekclear";
            this.tsbweekclear.Size = new System.Drawing.Size(46, 22);
            this.tsbweekclear.Text = "清除";
            this.tsbweekclear.Click += new System.EventHandler(this.tsbweekclear_Click);
            // 
            // tsbweekcancel
            // 
            this.tsbweekcancel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbweekcancel.Enabled = false;
            this.tsbweekcancel.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tsbweekcancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbweekcancel.Name = "tsbweekcancel";
            this.tsbweekcancel.Size = new System.Drawing.Size(46, 22);
            this.tsbweekcancel.Text = "取消";
            this.tsbweekcancel.Click += new System.EventHandler(this.tsbweekcancel_Click);
            // 
            // tsbweeksave
            // 
            this.tsbweeksave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbweeksave.Enabled = false;
            this.tsbweeksave.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tsbweeksave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbweeksave.Name = "tsbweeksave";
            this.tsbweeksave.Size = new System.Drawing.Size(46, 22);
            this.tsbweeksave.Text = "存檔";
            this.tsbweeksave.Click += new System.EventHandler(this.tsbweeksave_Click);
            // 
            // tsbweekadvance
            // 
            this.tsbweekadvance.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbweekadvance.Enabled = false;
            this.tsbweekadvance.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tsbweekadvance.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbweekadvance.Name = "tsbweekadvance";
            this.tsbweekadvance.Size = new System.Drawing.Size(46, 22);
            this.tsbweekadvance.Text = "進階";
            this.tsbweekadvance.Click += new System.EventHandler(this.tsbweekadvance_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnTimeSave);
            this.groupBox2.Controls.Add(this.btnTimeAdvance);
            this.groupBox2.Controls.Add(this.btnTimeClear);
            this.groupBox2.Controls.Add(this.btnTimeCancel);
            this.groupBox2.Controls.Add(this.btnTimeChange);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox2.Location = new System.Drawing.Point(4, 712);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox2.Size = new System.Drawing.Size(427, 76);
            this.groupBox2.TabIndex = 8;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "时段设置";
            this.groupBox2.Visible = false;
            // 
            // btnTimeSave
            // 
            this.btnTimeSave.Location = new System.Drawing.Point(117, 18);
            this.btnTimeSave.Margin = new System.Windows.Forms.Padding(4);
            this.btnTimeSave.Name = "btnTimeSave";
            this.btnTimeSave.Size = new System.Drawing.Size(105, 41);
            this.btnTimeSave.TabIndex = 11;
            this.btnTimeSave.Text = "存档";
            this.btnTimeSave.UseVisualStyleBackColor = true;
            this.btnTimeSave.Click += new System.EventHandler(this.btnTimeSave_Click);
            // 
            // btnTimeAdvance
            // 
            this.btnTimeAdvance.Location = new System.Drawing.Point(53, 21);
            this.btnTimeAdvance.Margin = new System.Windows.Forms.Padding(4);
            this.btnTimeAdvance.Name = "btnTimeAdvance";
            this.btnTimeAdvance.Size = new System.Drawing.Size(97, 41);
            this.btnTimeAdvance.TabIndex = 13;
            this.btnTimeAdvance.Text = "進階";
            this.btnTimeAdvance.UseVisualStyleBackColor = true;
            this.btnTimeAdvance.Click += new System.EventHandler(this.btnTimeAdvance_Click);
            // 
            // btnTimeClear
            // 
            this.btnTimeClear.Location = new System.Drawing.Point(285, 25);
            this.btnTimeClear.Margin = new System.Windows.Forms.Padding(4);
            this.btnTimeClear.Name = "btnTimeClear";
            this.btnTimeClear.Size = new System.Drawing.Size(101, 41);
            this.btnTimeClear.TabIndex = 3;
            this.btnTimeClear.Text = "清除";
            this.btnTimeClear.UseVisualStyleBackColor = true;
            this.btnTimeClear.Click += new System.EventHandler(this.btnTimeClear_Click);
            // 
            // btnTimeCancel
            // 
            this.btnTimeCancel.Location = new System.Drawing.Point(8, 21);
            this.btnTimeCancel.Margin = new System.Windows.Forms.Padding(4);
            this.btnTimeCancel.Name = "btnTimeCancel";
            this.btnTimeCancel.Size = new System.Drawing.Size(97, 41);
            this.btnTimeCancel.TabIndex = 12;
            this.btnTimeCancel.Text = "取消";
            this.btnTimeCancel.UseVisualStyleBackColor = true;
            this.btnTimeCancel.Click += new System.EventHandler(this.btnTimeCancel_Click);
            // 
            // btnTimeChange
            // 
            this.btnTimeChange.Location = new System.Drawing.Point(179, 25);
            this.btnTimeChange.Margin = new System.Windows.Forms.Padding(4);
            this.btnTimeChange.Name = "btnTimeChange";
            this.btnTimeChange.Size = new System.Drawing.Size(99, 41);
            this.btnTimeChange.TabIndex = 2;
            this.btnTimeChange.Text = "修改";
            this.btnTimeChange.UseVisualStyleBackColor = true;
            this.btnTimeChange.Click += new System.EventHandler(this.btnTimeChange_Click);
            // 
            // panel7
            // 
            this.panel7.BackColor = System.Drawing.Color.White;
            this.panel7.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel7.Location = new System.Drawing.Point(0, 27);
            this.panel7.Margin = new System.Windows.Forms.Padding(4);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(1535, 12);
            this.panel7.TabIndex = 14;
            // 
            // toolStrip1
            // 
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbExit,
            this.toolStripSeparator1,
            this.tsbBtnWeek,
            this.tsbBtnHoliday,
            this.tsbMakeupUNI});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1535, 27);
            this.toolStrip1.TabIndex = 13;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsbExit
            // 
            this.tsbExit.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tsbExit.Image = global::SyviDex.Properties.Resources._87;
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
            // tsbBtnWeek
            // 
            this.tsbBtnWeek.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.tsbBtnWeek.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbBtnWeek.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tsbBtnWeek.Image = ((System.Drawing.Image)(resources.GetObject("tsbBtnWeek.Image")));
            this.tsbBtnWeek.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbBtnWeek.Name = "tsbBtnWeek";
            this.tsbBtnWeek.Size = new System.Drawing.Size(97, 24);
            this.tsbBtnWeek.Text = "周期表設定";
            this.tsbBtnWeek.Click += new System.EventHandler(this.tsbBtnWeek_Click);
            // 
            // tsbBtnHoliday
            // 
            this.tsbBtnHoliday.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbBtnHoliday.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tsbBtnHoliday.Image = ((System.Drawing.Image)(resources.GetObject("tsbBtnHoliday.Image")));
            this.tsbBtnHoliday.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbBtnHoliday.Name = "tsbBtnHoliday";
            this.tsbBtnHoliday.Size = new System.Drawing.Size(80, 24);
            this.tsbBtnHoliday.Text = "假日設定";
            this.tsbBtnHoliday.Click += new System.EventHandler(this.tsbBtnHoliday_Click);
            // 
            // tsbMakeupUNI
            // 
            this.tsbMakeupUNI.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbMakeupUNI.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tsbMakeupUNI.Image = ((System.Drawing.Image)(resources.GetObject("tsbMakeupUNI.Image")));
            this.tsbMakeupUNI.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbMakeupUNI.Name = "tsbMakeupUNI";
            this.tsbMakeupUNI.Size = new System.Drawing.Size(182, 24);
            this.tsbMakeupUNI.Text = "補班表（統一協議用）";
            this.tsbMakeupUNI.Click += new System.EventHandler(this.tsbMakeupUNI_Click);
            // 
            // cms_dgvTime
            // 
            this.cms_dgvTime.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.cms_dgvTime.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmTimeAdd,
            this.tsmTimeDel});
            this.cms_dgvTime.Name = "contextMenuStrip1";
            this.cms_dgvTime.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.cms_dgvTime.Size = new System.Drawing.Size(115, 56);
            this.cms_dgvTime.TabStop = true;
            this.cms_dgvTime.UseWaitCursor = true;
            // 
            // tsmTimeAdd
            // 
            this.tsmTimeAdd.Name = "tsmTimeAdd";
            this.tsmTimeAdd.Size = new System.Drawing.Size(114, 26);
            this.tsmTimeAdd.Text = "修改";
            // 
            // tsmTimeDel
            // 
            this.tsmTimeDel.Name = "tsmTimeDel";
            this.tsmTimeDel.Size = new System.Drawing.Size(114, 26);
            this.tsmTimeDel.Text = "清除";
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // frmTimeGroup24
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1535, 831);
            this.Controls.Add(this.pnlUcControl);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "frmTimeGroup24";
            this.Text = "時段組設定";
            this.Load += new System.EventHandler(this.frmTimeGroup_Load);
            this.pnlUcControl.ResumeLayout(false);
            this.pnlUcControl.PerformLayout();
            this.grpMakeupUNI.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMakeupUNI)).EndInit();
            this.toolStrip7.ResumeLayout(false);
            this.toolStrip7.PerformLayout();
            this.gpbHoliday.ResumeLayout(false);
            this.gpbHoliday.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvHoliday)).EndInit();
            this.toolStrip4.ResumeLayout(false);
            this.toolStrip4.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.gpbWeek.ResumeLayout(false);
            this.gpbWeek.PerformLayout();
            this.panel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvWeek)).EndInit();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvTime)).EndInit();
            this.toolStrip3.ResumeLayout(false);
            this.toolStrip3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.cms_dgvTime.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlUcControl;
        private System.Windows.Forms.GroupBox gpbWeek;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ContextMenuStrip cms_dgvTime;
        private System.Windows.Forms.ToolStripMenuItem tsmTimeAdd;
        private System.Windows.Forms.ToolStripMenuItem tsmTimeDel;
        private System.Windows.Forms.GroupBox gpbHoliday;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button btnChange;
        private System.Windows.Forms.Button btnDel;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.BindingSource bindingSource1;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.DataGridView dgvHoliday;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.DataGridView dgvWeek;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbExit;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnTimeSave;
        private System.Windows.Forms.Button btnTimeCancel;
        private System.Windows.Forms.Button btnTimeClear;
        private System.Windows.Forms.Button btnTimeChange;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btnWeekSave;
        private System.Windows.Forms.Button btnWeekCancel;
        private System.Windows.Forms.Button btnWeekClear;
        private System.Windows.Forms.Button btnWeekChange;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.DataGridView dgvTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn Holiday_Id;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.ToolStripButton tsbBtnWeek;
        private System.Windows.Forms.ToolStripButton tsbBtnHoliday;
        private System.Windows.Forms.Button btnTimeAdvance;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column77;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column11;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column12;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column21;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column22;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column31;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column32;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column41;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column42;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column51;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column52;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column61;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column62;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column71;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column72;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column81;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column82;
        private System.Windows.Forms.ToolStrip toolStrip3;
        private System.Windows.Forms.ToolStripButton tsbweekmodify;
        private System.Windows.Forms.ToolStripButton tsbweekclear;
        private System.Windows.Forms.ToolStripButton tsbweeksave;
        private System.Windows.Forms.ToolStripButton tsbweekcancel;
        private System.Windows.Forms.ToolStripButton tsbweekadvance;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripButton tsbtimezonemodify;
        private System.Windows.Forms.ToolStripButton tsbtimezoneclear;
        private System.Windows.Forms.ToolStripButton tsbtimezonesave;
        private System.Windows.Forms.ToolStripButton tsbtimezonecancel;
        private System.Windows.Forms.ToolStrip toolStrip4;
        private System.Windows.Forms.ToolStripButton tsbholidaynew;
        private System.Windows.Forms.ToolStripButton tsbholidaymodify;
        private System.Windows.Forms.ToolStripButton tsbholidaysave;
        private System.Windows.Forms.ToolStripButton tsbholidaydel;
        private System.Windows.Forms.ToolStripButton tsbholidaycancel;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.CheckBox ckFixHolday;
        private System.Windows.Forms.GroupBox grpMakeupUNI;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.DataGridView dgvMakeupUNI;
        private System.Windows.Forms.DataGridViewTextBoxColumn UNIHoliday_Id;
        private System.Windows.Forms.DataGridViewTextBoxColumn UNIHoliday_Date;
        private System.Windows.Forms.ToolStrip toolStrip7;
        private System.Windows.Forms.ToolStripButton tsbMakeupUNIAdd;
        private System.Windows.Forms.ToolStripButton tsbMakeupUNIModify;
        private System.Windows.Forms.ToolStripButton tsbMakeupUNIDelete;
        private System.Windows.Forms.ToolStripButton tsbMakeupUNISave;
        private System.Windows.Forms.ToolStripButton tsbMakeupUNICancel;
        private System.Windows.Forms.ToolStripButton tsbMakeupUNI;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn TSG1;
        private System.Windows.Forms.DataGridViewTextBoxColumn TSG2;
        private System.Windows.Forms.DataGridViewTextBoxColumn TSG3;
        private System.Windows.Forms.DataGridViewTextBoxColumn TSG4;
        private System.Windows.Forms.DataGridViewTextBoxColumn TSG5;
        private System.Windows.Forms.DataGridViewTextBoxColumn TSG6;
        private System.Windows.Forms.DataGridViewTextBoxColumn TSG0;
        private System.Windows.Forms.DataGridViewTextBoxColumn TSG7;
        private System.Windows.Forms.CheckBox chkFixMakupDay;
    }
}
