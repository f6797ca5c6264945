namespace PelreVik
{
    partial class ucSendTempCard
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucSendTempCard));
            this.tbcTempCard = new System.Windows.Forms.TabControl();
            this.tpgSendTempCard = new System.Windows.Forms.TabPage();
            this.pnlEditTempCard = new System.Windows.Forms.Panel();
            this.gpbTempCard = new System.Windows.Forms.GroupBox();
            this.dgvTempCard = new System.Windows.Forms.DataGridView();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gpbEmp = new System.Windows.Forms.GroupBox();
            this.gpbVVCard = new System.Windows.Forms.GroupBox();
            this.dgvVVCard = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvEmpData = new System.Windows.Forms.DataGridView();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.tstName = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tslDep = new System.Windows.Forms.ToolStripLabel();
            this.tscDep = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbSearch = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbSetUp = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbCancelTempCard = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.tpgMagTempCard = new System.Windows.Forms.TabPage();
            this.toolStrip3 = new System.Windows.Forms.ToolStrip();
            this.tsbAdd = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbChange = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbDel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.tspSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tspCancel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.dgvTempCardManage = new System.Windows.Forms.DataGridView();
            this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tbcTempCard.SuspendLayout();
            this.tpgSendTempCard.SuspendLayout();
            this.pnlEditTempCard.SuspendLayout();
            this.gpbTempCard.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTempCard)).BeginInit();
            this.gpbEmp.SuspendLayout();
            this.gpbVVCard.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvVVCard)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEmpData)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.tpgMagTempCard.SuspendLayout();
            this.toolStrip3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTempCardManage)).BeginInit();
            this.SuspendLayout();
            // 
            // tbcTempCard
            // 
            this.tbcTempCard.Controls.Add(this.tpgSendTempCard);
            this.tbcTempCard.Controls.Add(this.tpgMagTempCard);
            this.tbcTempCard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbcTempCard.Location = new System.Drawing.Point(0, 0);
            this.tbcTempCard.Name = "tbcTempCard";
            this.tbcTempCard.SelectedIndex = 0;
            this.tbcTempCard.Size = new System.Drawing.Size(721, 561);
            this.tbcTempCard.TabIndex = 0;
            // 
            // tpgSendTempCard
            // 
            this.tpgSendTempCard.Controls.Add(this.pnlEditTempCard);
            this.tpgSendTempCard.Location = new System.Drawing.Point(4, 22);
            this.tpgSendTempCard.Name = "tpgSendTempCard";
            this.tpgSendTempCard.Padding = new System.Windows.Forms.Padding(3);
            this.tpgSendTempCard.Size = new System.Drawing.Size(713, 535);
            this.tpgSendTempCard.TabIndex = 0;
            this.tpgSendTempCard.Text = "臨時卡發卡";
            this.tpgSendTempCard.UseVisualStyleBackColor = true;
            // 
            // pnlEditTempCard
            // 
            this.pnlEditTempCard.Controls.Add(this.gpbTempCard);
            this.pnlEditTempCard.Controls.Add(this.gpbEmp);
            this.pnlEditTempCard.Controls.Add(this.toolStrip1);
            this.pnlEditTempCard.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlEditTempCard.Location = new System.Drawing.Point(3, 3);
            this.pnlEditTempCard.Name = "pnlEditTempCard";
            this.pnlEditTempCard.Size = new System.Drawing.Size(703, 529);
            this.pnlEditTempCard.TabIndex = 1;
            // 
            // gpbTempCard
            // 
            this.gpbTempCard.Controls.Add(this.dgvTempCard);
            this.gpbTempCard.Dock = System.Windows.Forms.DockStyle.Left;
            this.gpbTempCard.Location = new System.Drawing.Point(364, 25);
            this.gpbTempCard.Name = "gpbTempCard";
            this.gpbTempCard.Size = new System.Drawing.Size(333, 504);
            this.gpbTempCard.TabIndex = 5;
            this.gpbTempCard.TabStop = false;
            this.gpbTempCard.Text = "臨時卡";
            // 
            // dgvTempCard
            // 
            this.dgvTempCard.AllowUserToAddRows = false;
            this.dgvTempCard.AllowUserToDeleteRows = false;
            this.dgvTempCard.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTempCard.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column6,
            this.Column1,
            this.Column2});
            this.dgvTempCard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvTempCard.Location = new System.Drawing.Point(3, 19);
            this.dgvTempCard.Name = "dgvTempCard";
            this.dgvTempCard.ReadOnly = true;
            this.dgvTempCard.RowTemplate.Height = 24;
            this.dgvTempCard.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvTempCard.Size = new System.Drawing.Size(327, 482);
            this.dgvTempCard.TabIndex = 3;
            // 
            // Column6
            // 
            this.Column6.DataPropertyName = "Card_UseNo";
            this.Column6.HeaderText = "自編號";
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            this.Column6.Visible = false;
            // 
            // Column1
            // 
            this.Column1.DataPropertyName = "Card_Id";
            this.Column1.HeaderText = "卡號";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 110;
            // 
            // Column2
            // 
            this.Column2.DataPropertyName = "Status";
            this.Column2.HeaderText = "狀態";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Width = 70;
            // 
            // gpbEmp
            // 
            this.gpbEmp.Controls.Add(this.gpbVVCard);
            this.gpbEmp.Controls.Add(this.dgvEmpData);
            this.gpbEmp.Dock = System.Windows.Forms.DockStyle.Left;
            this.gpbEmp.Location = new System.Drawing.Point(0, 25);
            this.gpbEmp.Name = "gpbEmp";
            this.gpbEmp.Size = new System.Drawing.Size(364, 504);
            this.gpbEmp.TabIndex = 4;
            this.gpbEmp.TabStop = false;
            this.gpbEmp.Text = "人員資料";
            // 
            // gpbVVCard
            // 
            this.gpbVVCard.Controls.Add(this.dgvVVCard);
            this.gpbVVCard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gpbVVCard.Location = new System.Drawing.Point(3, 397);
            this.gpbVVCard.Name = "gpbVVCard";
            this.gpbVVCard.Size = new System.Drawing.Size(358, 104);
            this.gpbVVCard.TabIndex = 4;
            this.gpbVVCard.TabStop = false;
            // 
            // dgvVVCard
            // 
            this.dgvVVCard.AllowUserToAddRows = false;
            this.dgvVVCard.AllowUserToDeleteRows = false;
            this.dgvVVCard.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvVVCard.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn3});
            this.dgvVVCard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvVVCard.Location = new System.Drawing.Point(3, 19);
            this.dgvVVCard.Name = "dgvVVCard";
            this.dgvVVCard.ReadOnly = true;
            this.dgvVVCard.RowTemplate.Height = 24;
            this.dgvVVCard.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvVVCard.Size = new System.Drawing.Size(352, 82);
            this.dgvVVCard.TabIndex = 4;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.DataPropertyName = "Card_id";
            this.dataGridViewTextBoxColumn3.HeaderText = "卡號";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            // 
            // dgvEmpData
            // 
            this.dgvEmpData.AllowUserToAddRows = false;
            this.dgvEmpData.AllowUserToDeleteRows = false;
            this.dgvEmpData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvEmpData.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column3,
            this.Column4,
            this.Column5,
            this.Column9});
            this.dgvEmpData.Dock = System.Windows.Forms.DockStyle.Top;
            this.dgvEmpData.Location = new System.Drawing.Point(3, 19);
            this.dgvEmpData.Name = "dgvEmpData";
            this.dgvEmpData.ReadOnly = true;
            this.dgvEmpData.RowTemplate.Height = 24;
            this.dgvEmpData.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvEmpData.Size = new System.Drawing.Size(358, 378);
            this.dgvEmpData.TabIndex = 2;
            // 
            // Column3
            // 
            this.Column3.DataPropertyName = "Emp_CName";
            this.Column3.HeaderText = "姓名";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            // 
            // Column4
            // 
            this.Column4.DataPropertyName = "Name";
            this.Column4.HeaderText = "单位";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            // 
            // Column5
            // 
            this.Column5.DataPropertyName = "card_id";
            this.Column5.HeaderText = "卡号";
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            // 
            // Column9
            // 
            this.Column9.DataPropertyName = "emp_id";
            this.Column9.HeaderText = "编号";
            this.Column9.Name = "Column9";
            this.Column9.ReadOnly = true;
            this.Column9.Visible = false;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.tstName,
            this.toolStripSeparator1,
            this.tslDep,
            this.tscDep,
            this.toolStripSeparator3,
            this.tsbSearch,
            this.toolStripSeparator2,
            this.tsbSetUp,
            this.toolStripSeparator7,
            this.tsbCancelTempCard,
            this.toolStripSeparator8});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(703, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(36, 22);
            this.toolStripLabel1.Text = "姓名:";
            // 
            // tstName
            // 
            this.tstName.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tstName.MaxLength = 10;
            this.tstName.Name = "tstName";
            this.tstName.Size = new System.Drawing.Size(100, 25);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tslDep
            // 
            this.tslDep.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tslDep.Name = "tslDep";
            this.tslDep.Size = new System.Drawing.Size(36, 22);
            this.tslDep.Text = "單位:";
            // 
            // tscDep
            // 
            this.tscDep.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tscDep.MaxLength = 20;
            this.tscDep.Name = "tscDep";
            this.tscDep.Size = new System.Drawing.Size(121, 25);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbSearch
            // 
            this.tsbSearch.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tsbSearch.Image = global::PelreVik.Properties.Resources._64;
            this.tsbSearch.ImageTransparentColor = System.Drawing.Color.White;
            this.tsbSearch.Name = "tsbSearch";
            this.tsbSearch.Size = new System.Drawing.Size(53, 22);
            this.tsbSearch.Text = "搜尋";
            this.tsbSearch.Click += new System.EventHandler(this.tsbSearch_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbSetUp
            // 
            this.tsbSetUp.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tsbSetUp.Image = global::PelreVik.Properties.Resources.J01;
            this.tsbSetUp.ImageTransparentColor = System.Drawing.Color.White;
            this.tsbSetUp.Name = "tsbSetUp";
            this.tsbSetUp.Size = new System.Drawing.Size(53, 22);
            this.tsbSetUp.Text = "設定";
            this.tsbSetUp.Click += new System.EventHandler(this.tsbSetUp_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbCancelTempCard
            // 
            this.tsbCancelTempCard.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbCancelTempCard.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tsbCancelTempCard.Image = ((System.Drawing.Image)(resources.GetObject("tsbCancelTempCard.Image")));
            this.tsbCancelTempCard.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCancelTempCard.Name = "tsbCancelTempCard";
            this.tsbCancelTempCard.Size = new System.Drawing.Size(76, 22);
            this.tsbCancelTempCard.Text = "註銷臨時卡";
            this.tsbCancelTempCard.Click += new System.EventHandler(this.tsbCancelTempCard_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 25);
            // 
            // tpgMagTempCard
            // 
            this.tpgMagTempCard.Controls.Add(this.toolStrip3);
            this.tpgMagTempCard.Controls.Add(this.dgvTempCardManage);
            this.tpgMagTempCard.Location = new System.Drawing.Point(4, 22);
            this.tpgMagTempCard.Name = "tpgMagTempCard";
            this.tpgMagTempCard.Padding = new System.Windows.Forms.Padding(3);
            this.tpgMagTempCard.Size = new System.Drawing.Size(713, 535);
            this.tpgMagTempCard.TabIndex = 1;
            this.tpgMagTempCard.Text = "臨時卡管理";
            this.tpgMagTempCard.UseVisualStyleBackColor = true;
            // 
            // toolStrip3
            // 
            this.toolStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbAdd,
            this.toolStripSeparator11,
            this.tsbChange,
            this.toolStripSeparator12,
            this.tsbDel,
            this.toolStripSeparator13,
            this.tspSave,
            this.toolStripSeparator4,
            this.tspCancel,
            this.toolStripSeparator9});
            this.toolStrip3.Location = new System.Drawing.Point(3, 3);
            this.toolStrip3.Name = "toolStrip3";
            this.toolStrip3.Size = new System.Drawing.Size(707, 25);
            this.toolStrip3.TabIndex = 5;
            this.toolStrip3.Text = "toolStrip3";
            // 
            // tsbAdd
            // 
            this.tsbAdd.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tsbAdd.Image = global::PelreVik.Properties.Resources._55;
            this.tsbAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAdd.Name = "tsbAdd";
            this.tsbAdd.Size = new System.Drawing.Size(53, 22);
            this.tsbAdd.Text = "新增";
            this.tsbAdd.Click += new System.EventHandler(this.tsbAdd_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbChange
            // 
            this.tsbChange.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tsbChange.Image = global::PelreVik.Properties.Resources._56;
            this.tsbChange.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbChange.Name = "tsbChange";
            this.tsbChange.Size = new System.Drawing.Size(53, 22);
            this.tsbChange.Text = "修改";
            this.tsbChange.Click += new System.EventHandler(this.tsbChange_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbDel
            // 
            this.tsbDel.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tsbDel.Image = global::PelreVik.Properties.Resources._57;
            this.tsbDel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDel.Name = "tsbDel";
            this.tsbDel.Size = new System.Drawing.Size(53, 22);
            this.tsbDel.Text = "删除";
            this.tsbDel.Click += new System.EventHandler(this.tsbDel_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(6, 25);
            // 
            // tspSave
            // 
            this.tspSave.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tspSave.Image = global::PelreVik.Properties.Resources._46;
            this.tspSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tspSave.Name = "tspSave";
            this.tspSave.Size = new System.Drawing.Size(53, 22);
            this.tspSave.Text = "存檔";
            this.tspSave.Click += new System.EventHandler(this.tspSave_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // tspCancel
            // 
            this.tspCancel.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tspCancel.Image = global::PelreVik.Properties.Resources._58;
            this.tspCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tspCancel.Name = "tspCancel";
            this.tspCancel.Size = new System.Drawing.Size(53, 22);
            this.tspCancel.Text = "取消";
            this.tspCancel.Click += new System.EventHandler(this.tspCancel_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(6, 25);
            // 
            // dgvTempCardManage
            // 
            this.dgvTempCardManage.AllowUserToAddRows = false;
            this.dgvTempCardManage.AllowUserToDeleteRows = false;
            this.dgvTempCardManage.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTempCardManage.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column7,
            this.Column8,
            this.Column10});
            this.dgvTempCardManage.Location = new System.Drawing.Point(3, 30);
            this.dgvTempCardManage.Name = "dgvTempCardManage";
            this.dgvTempCardManage.RowTemplate.Height = 24;
            this.dgvTempCardManage.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvTempCardManage.Size = new System.Drawing.Size(263, 502);
            this.dgvTempCardManage.TabIndex = 6;
            this.dgvTempCardManage.VirtualMode = false;
            this.dgvTempCardManage.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgvTempCardManage_CellBeginEdit);
            this.dgvTempCardManage.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTempCardManage_CellEndEdit);
            this.dgvTempCardManage.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvTempCardManage_DataError);
            // 
            // Column7
            // 
            this.Column7.DataPropertyName = "card_id";
            this.Column7.HeaderText = "卡號";
            this.Column7.MaxInputLength = 20;
            this.Column7.Name = "Column7";
            this.Column7.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // Column8
            // 
            this.Column8.DataPropertyName = "Status";
            this.Column8.HeaderText = "狀態";
            this.Column8.MaxInputLength = 10;
            this.Column8.Name = "Column8";
            this.Column8.ReadOnly = true;
            this.Column8.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // Column10
            // 
            this.Column10.DataPropertyName = "Card_UseNo";
            this.Column10.HeaderText = "自编号";
            this.Column10.MaxInputLength = 10;
            this.Column10.Name = "Column10";
            this.Column10.Visible = false;
            // 
            // ucSendTempCard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tbcTempCard);
            this.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.Name = "ucSendTempCard";
            this.Size = new System.Drawing.Size(721, 561);
            this.tbcTempCard.ResumeLayout(false);
            this.tpgSendTempCard.ResumeLayout(false);
            this.pnlEditTempCard.ResumeLayout(false);
            this.pnlEditTempCard.PerformLayout();
            this.gpbTempCard.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvTempCard)).EndInit();
            this.gpbEmp.ResumeLayout(false);
            this.gpbVVCard.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvVVCard)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEmpData)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.tpgMagTempCard.ResumeLayout(false);
            this.tpgMagTempCard.PerformLayout();
            this.toolStrip3.ResumeLayout(false);
            this.toolStrip3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTempCardManage)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tbcTempCard;
        private System.Windows.Forms.TabPage tpgSendTempCard;
        private System.Windows.Forms.Panel pnlEditTempCard;
        private System.Windows.Forms.DataGridView dgvTempCard;
        private System.Windows.Forms.TabPage tpgMagTempCard;
        private System.Windows.Forms.GroupBox gpbTempCard;
        private System.Windows.Forms.GroupBox gpbEmp;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripTextBox tstName;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsbSearch;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tsbSetUp;
        private System.Windows.Forms.ToolStripLabel tslDep;
        private System.Windows.Forms.ToolStripComboBox tscDep;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.DataGridView dgvTempCardManage;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripButton tsbCancelTempCard;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStrip toolStrip3;
        private System.Windows.Forms.ToolStripButton tsbAdd;
        private System.Windows.Forms.ToolStripButton tsbChange;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripButton tsbDel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.GroupBox gpbVVCard;
        private System.Windows.Forms.DataGridView dgvVVCard;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridView dgvEmpData;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column9;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripButton tspSave;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton tspCancel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column7;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column8;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column10;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
    }
}
