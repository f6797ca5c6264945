namespace HAMSDBManager
{
    partial class frmDBMain
    {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 設計工具產生的程式碼

        /// <summary>
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDBMain));
            this.tbMain = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.lbMess = new System.Windows.Forms.ListBox();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.tsbVerify = new System.Windows.Forms.ToolStripButton();
            this.tsbUpgrade = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton5 = new System.Windows.Forms.ToolStripButton();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this.dgvData = new System.Windows.Forms.DataGridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtWhere = new System.Windows.Forms.TextBox();
            this.txtSelect = new System.Windows.Forms.TextBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbTableList = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton6 = new System.Windows.Forms.ToolStripButton();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.rbOther02 = new System.Windows.Forms.RadioButton();
            this.rbOther01 = new System.Windows.Forms.RadioButton();
            this.toolStrip3 = new System.Windows.Forms.ToolStrip();
            this.tstxtFile = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.button1 = new System.Windows.Forms.Button();
            this.txtSQLInsertTarget = new System.Windows.Forms.TextBox();
            this.lsbInsertField = new System.Windows.Forms.ListBox();
            this.label12 = new System.Windows.Forms.Label();
            this.button4 = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.txtRegionInsert = new System.Windows.Forms.TextBox();
            this.txtSQLInsertSrc = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.button10 = new System.Windows.Forms.Button();
            this.txtSQLSelectClass = new System.Windows.Forms.TextBox();
            this.button2 = new System.Windows.Forms.Button();
            this.txtSQLSelectTarget = new System.Windows.Forms.TextBox();
            this.button8 = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.txtRegionSelect = new System.Windows.Forms.TextBox();
            this.txtSQLSelectFieldSrc = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.lsbSelectCond = new System.Windows.Forms.ListBox();
            this.label4 = new System.Windows.Forms.Label();
            this.lsbSelectDisplay = new System.Windows.Forms.ListBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtSQLSelectSrc = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.button3 = new System.Windows.Forms.Button();
            this.txtSQLUpdateTarget = new System.Windows.Forms.TextBox();
            this.lsbUpdateField = new System.Windows.Forms.ListBox();
            this.label7 = new System.Windows.Forms.Label();
            this.lsbUpdateCond = new System.Windows.Forms.ListBox();
            this.label8 = new System.Windows.Forms.Label();
            this.button7 = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.txtRegionUpdate = new System.Windows.Forms.TextBox();
            this.txtSQLUpdateSrc = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tabPage8 = new System.Windows.Forms.TabPage();
            this.button6 = new System.Windows.Forms.Button();
            this.txtSQLDeleteTarget = new System.Windows.Forms.TextBox();
            this.checkBox7 = new System.Windows.Forms.CheckBox();
            this.checkBox8 = new System.Windows.Forms.CheckBox();
            this.label13 = new System.Windows.Forms.Label();
            this.lsbDeleteCond = new System.Windows.Forms.ListBox();
            this.button5 = new System.Windows.Forms.Button();
            this.label14 = new System.Windows.Forms.Label();
            this.txtRegionDelete = new System.Windows.Forms.TextBox();
            this.txtSQLDeleteSrc = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.tabPage9 = new System.Windows.Forms.TabPage();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.txtInsertOut = new System.Windows.Forms.TextBox();
            this.txtSQLUpdate = new System.Windows.Forms.TextBox();
            this.txtSQL = new System.Windows.Forms.TextBox();
            this.toolStrip4 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton9 = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.tsPreFix = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.tsSufFix = new System.Windows.Forms.ToolStripTextBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lbTables = new System.Windows.Forms.ListBox();
            this.tabPage10 = new System.Windows.Forms.TabPage();
            this.button9 = new System.Windows.Forms.Button();
            this.label16 = new System.Windows.Forms.Label();
            this.button11 = new System.Windows.Forms.Button();
            this.label17 = new System.Windows.Forms.Label();
            this.button12 = new System.Windows.Forms.Button();
            this.button13 = new System.Windows.Forms.Button();
            this.txtCopy = new System.Windows.Forms.TextBox();
            this.txtSource = new System.Windows.Forms.TextBox();
            this.tabPage11 = new System.Windows.Forms.TabPage();
            this.panel4 = new System.Windows.Forms.Panel();
            this.dataGridView2 = new System.Windows.Forms.DataGridView();
            this.panel5 = new System.Windows.Forms.Panel();
            this.label18 = new System.Windows.Forms.Label();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.panel6 = new System.Windows.Forms.Panel();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.panel7 = new System.Windows.Forms.Panel();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.panel8 = new System.Windows.Forms.Panel();
            this.button14 = new System.Windows.Forms.Button();
            this.label21 = new System.Windows.Forms.Label();
            this.txtLangSource = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.button16 = new System.Windows.Forms.Button();
            this.button15 = new System.Windows.Forms.Button();
            this.button17 = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tslbldbfile = new System.Windows.Forms.ToolStripStatusLabel();
            this.ofile = new System.Windows.Forms.OpenFileDialog();
            this.openFileDialog2 = new System.Windows.Forms.OpenFileDialog();
            this.openFileDialog3 = new System.Windows.Forms.OpenFileDialog();
            this.ofExcel = new System.Windows.Forms.OpenFileDialog();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.tabPage12 = new System.Windows.Forms.TabPage();
            this.button18 = new System.Windows.Forms.Button();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.listBox2 = new System.Windows.Forms.ListBox();
            this.label22 = new System.Windows.Forms.Label();
            this.button19 = new System.Windows.Forms.Button();
            this.txtCreateRegion = new System.Windows.Forms.TextBox();
            this.txtCreate = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.tbMain.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvData)).BeginInit();
            this.panel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.toolStrip3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.tabPage7.SuspendLayout();
            this.tabPage8.SuspendLayout();
            this.tabPage9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.toolStrip4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.tabPage10.SuspendLayout();
            this.tabPage11.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).BeginInit();
            this.panel5.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel8.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.tabPage12.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbMain
            // 
            this.tbMain.Controls.Add(this.tabPage1);
            this.tbMain.Controls.Add(this.tabPage2);
            this.tbMain.Controls.Add(this.tabPage3);
            this.tbMain.Controls.Add(this.tabPage4);
            this.tbMain.Controls.Add(this.tabPage10);
            this.tbMain.Controls.Add(this.tabPage11);
            this.tbMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbMain.Location = new System.Drawing.Point(0, 0);
            this.tbMain.Name = "tbMain";
            this.tbMain.SelectedIndex = 0;
            this.tbMain.Size = new System.Drawing.Size(1195, 685);
            this.tbMain.TabIndex = 0;
            this.tbMain.SelectedIndexChanged += new System.EventHandler(this.tbMain_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.lbMess);
            this.tabPage1.Controls.Add(this.toolStrip2);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(1187, 659);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Upgrade";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // lbMess
            // 
            this.lbMess.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbMess.FormattingEnabled = true;
            this.lbMess.HorizontalScrollbar = true;
            this.lbMess.ItemHeight = 12;
            this.lbMess.Location = new System.Drawing.Point(3, 28);
            this.lbMess.Name = "lbMess";
            this.lbMess.ScrollAlwaysVisible = true;
            this.lbMess.Size = new System.Drawing.Size(1181, 628);
            this.lbMess.TabIndex = 13;
            // 
            // toolStrip2
            // 
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbVerify,
            this.tsbUpgrade,
            this.toolStripButton5});
            this.toolStrip2.Location = new System.Drawing.Point(3, 3);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(1181, 25);
            this.toolStrip2.TabIndex = 0;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // tsbVerify
            // 
            this.tsbVerify.Image = global::HAMSDBManager.Properties.Resources._06;
            this.tsbVerify.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbVerify.Name = "tsbVerify";
            this.tsbVerify.Size = new System.Drawing.Size(59, 22);
            this.tsbVerify.Text = "Verify";
            this.tsbVerify.Click += new System.EventHandler(this.tsbVerify_Click);
            // 
            // tsbUpgrade
            // 
            this.tsbUpgrade.Enabled = false;
            this.tsbUpgrade.Image = global::HAMSDBManager.Properties.Resources._74;
            this.tsbUpgrade.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbUpgrade.Name = "tsbUpgrade";
            this.tsbUpgrade.Size = new System.Drawing.Size(78, 22);
            this.tsbUpgrade.Text = "Upgrade";
            this.tsbUpgrade.Click += new System.EventHandler(this.tsbUpgrade_Click);
            // 
            // toolStripButton5
            // 
            this.toolStripButton5.Image = global::HAMSDBManager.Properties.Resources._11;
            this.toolStripButton5.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton5.Name = "toolStripButton5";
            this.toolStripButton5.Size = new System.Drawing.Size(77, 22);
            this.toolStripButton5.Text = "SelectDB";
            this.toolStripButton5.Click += new System.EventHandler(this.toolStripButton5_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.panel2);
            this.tabPage2.Controls.Add(this.panel1);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(1187, 659);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Query";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.dgvData);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(3, 105);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1181, 551);
            this.panel2.TabIndex = 1;
            // 
            // dgvData
            // 
            this.dgvData.AllowUserToAddRows = false;
            this.dgvData.AllowUserToDeleteRows = false;
            this.dgvData.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvData.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvData.Location = new System.Drawing.Point(0, 0);
            this.dgvData.Name = "dgvData";
            this.dgvData.ReadOnly = true;
            this.dgvData.RowTemplate.Height = 24;
            this.dgvData.Size = new System.Drawing.Size(1181, 551);
            this.dgvData.TabIndex = 0;
            this.dgvData.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvData_CellContentClick);
            this.dgvData.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dgvData_MouseClick);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.txtWhere);
            this.panel1.Controls.Add(this.txtSelect);
            this.panel1.Controls.Add(this.toolStrip1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1181, 102);
            this.panel1.TabIndex = 0;
            // 
            // txtWhere
            // 
            this.txtWhere.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtWhere.Location = new System.Drawing.Point(0, 59);
            this.txtWhere.Multiline = true;
            this.txtWhere.Name = "txtWhere";
            this.txtWhere.Size = new System.Drawing.Size(1181, 43);
            this.txtWhere.TabIndex = 1;
            this.txtWhere.Text = "where condition";
            this.txtWhere.DoubleClick += new System.EventHandler(this.txtWhere_DoubleClick);
            // 
            // txtSelect
            // 
            this.txtSelect.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtSelect.Location = new System.Drawing.Point(0, 25);
            this.txtSelect.Multiline = true;
            this.txtSelect.Name = "txtSelect";
            this.txtSelect.Size = new System.Drawing.Size(1181, 34);
            this.txtSelect.TabIndex = 3;
            this.txtSelect.Text = "select * from table";
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbTableList,
            this.toolStripButton1,
            this.toolStripSeparator1,
            this.toolStripButton3,
            this.toolStripButton4,
            this.toolStripSeparator2,
            this.toolStripButton6});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1181, 25);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsbTableList
            // 
            this.tsbTableList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tsbTableList.Name = "tsbTableList";
            this.tsbTableList.Size = new System.Drawing.Size(151, 25);
            this.tsbTableList.SelectedIndexChanged += new System.EventHandler(this.tsbTableList_SelectedIndexChanged);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Image = global::HAMSDBManager.Properties.Resources._11;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(73, 22);
            this.toolStripButton1.Text = "Retrieve";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton3.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton3.Image")));
            this.toolStripButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Size = new System.Drawing.Size(43, 22);
            this.toolStripButton3.Text = "+And";
            this.toolStripButton3.Click += new System.EventHandler(this.toolStripButton3_Click);
            // 
            // toolStripButton4
            // 
            this.toolStripButton4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton4.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton4.Image")));
            this.toolStripButton4.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton4.Name = "toolStripButton4";
            this.toolStripButton4.Size = new System.Drawing.Size(34, 22);
            this.toolStripButton4.Text = "+Or";
            this.toolStripButton4.Click += new System.EventHandler(this.toolStripButton4_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButton6
            // 
            this.toolStripButton6.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton6.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton6.Image")));
            this.toolStripButton6.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton6.Name = "toolStripButton6";
            this.toolStripButton6.Size = new System.Drawing.Size(74, 22);
            this.toolStripButton6.Text = "Change DB";
            this.toolStripButton6.Click += new System.EventHandler(this.toolStripButton6_Click);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.rbOther02);
            this.tabPage3.Controls.Add(this.rbOther01);
            this.tabPage3.Controls.Add(this.toolStrip3);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(1187, 659);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Other";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // rbOther02
            // 
            this.rbOther02.AutoSize = true;
            this.rbOther02.Checked = true;
            this.rbOther02.Location = new System.Drawing.Point(3, 53);
            this.rbOther02.Name = "rbOther02";
            this.rbOther02.Size = new System.Drawing.Size(112, 16);
            this.rbOther02.TabIndex = 5;
            this.rbOther02.TabStop = true;
            this.rbOther02.Text = "Clear database data";
            this.rbOther02.UseVisualStyleBackColor = true;
            // 
            // rbOther01
            // 
            this.rbOther01.AutoSize = true;
            this.rbOther01.Checked = true;
            this.rbOther01.Location = new System.Drawing.Point(3, 31);
            this.rbOther01.Name = "rbOther01";
            this.rbOther01.Size = new System.Drawing.Size(177, 16);
            this.rbOther01.TabIndex = 4;
            this.rbOther01.TabStop = true;
            this.rbOther01.Text = "RAC-340 Dump File(2016.5.26)";
            this.rbOther01.UseVisualStyleBackColor = true;
            // 
            // toolStrip3
            // 
            this.toolStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tstxtFile,
            this.toolStripButton2});
            this.toolStrip3.Location = new System.Drawing.Point(3, 3);
            this.toolStrip3.Name = "toolStrip3";
            this.toolStrip3.Size = new System.Drawing.Size(1181, 25);
            this.toolStrip3.TabIndex = 3;
            this.toolStrip3.Text = "toolStrip3";
            // 
            // tstxtFile
            // 
            this.tstxtFile.Name = "tstxtFile";
            this.tstxtFile.Size = new System.Drawing.Size(250, 25);
            this.tstxtFile.TextBox.MinimumSize = new System.Drawing.Size(250, 0);
            this.tstxtFile.DoubleClick += new System.EventHandler(this.toolStripTextBox1_DoubleClick);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.Image = global::HAMSDBManager.Properties.Resources._61;
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(71, 22);
            this.toolStripButton2.Text = "Execute";
            this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.tabControl1);
            this.tabPage4.Controls.Add(this.toolStrip4);
            this.tabPage4.Controls.Add(this.panel3);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(1187, 659);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "產生 HAMS SQL";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Controls.Add(this.tabPage6);
            this.tabControl1.Controls.Add(this.tabPage7);
            this.tabControl1.Controls.Add(this.tabPage8);
            this.tabControl1.Controls.Add(this.tabPage9);
            this.tabControl1.Controls.Add(this.tabPage12);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(203, 28);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(981, 628);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.button1);
            this.tabPage5.Controls.Add(this.txtSQLInsertTarget);
            this.tabPage5.Controls.Add(this.lsbInsertField);
            this.tabPage5.Controls.Add(this.label12);
            this.tabPage5.Controls.Add(this.button4);
            this.tabPage5.Controls.Add(this.label9);
            this.tabPage5.Controls.Add(this.txtRegionInsert);
            this.tabPage5.Controls.Add(this.txtSQLInsertSrc);
            this.tabPage5.Controls.Add(this.label1);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage5.Size = new System.Drawing.Size(973, 602);
            this.tabPage5.TabIndex = 0;
            this.tabPage5.Text = "Insert";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(6, 336);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 25;
            this.button1.Text = "轉成C#";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // txtSQLInsertTarget
            // 
            this.txtSQLInsertTarget.BackColor = System.Drawing.Color.White;
            this.txtSQLInsertTarget.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtSQLInsertTarget.Location = new System.Drawing.Point(6, 364);
            this.txtSQLInsertTarget.Multiline = true;
            this.txtSQLInsertTarget.Name = "txtSQLInsertTarget";
            this.txtSQLInsertTarget.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtSQLInsertTarget.Size = new System.Drawing.Size(756, 206);
            this.txtSQLInsertTarget.TabIndex = 24;
            // 
            // lsbInsertField
            // 
            this.lsbInsertField.FormattingEnabled = true;
            this.lsbInsertField.HorizontalScrollbar = true;
            this.lsbInsertField.ItemHeight = 12;
            this.lsbInsertField.Location = new System.Drawing.Point(510, 69);
            this.lsbInsertField.Name = "lsbInsertField";
            this.lsbInsertField.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.lsbInsertField.Size = new System.Drawing.Size(252, 256);
            this.lsbInsertField.TabIndex = 23;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(508, 41);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(57, 12);
            this.label12.TabIndex = 22;
            this.label12.Text = "Insert Field";
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(337, 36);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(75, 23);
            this.button4.TabIndex = 21;
            this.button4.Text = "Refresh";
            this.button4.UseVisualStyleBackColor = true;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 39);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(63, 12);
            this.label9.TabIndex = 20;
            this.label9.Text = "region code:";
            // 
            // txtRegionInsert
            // 
            this.txtRegionInsert.Location = new System.Drawing.Point(75, 36);
            this.txtRegionInsert.Name = "txtRegionInsert";
            this.txtRegionInsert.Size = new System.Drawing.Size(256, 22);
            this.txtRegionInsert.TabIndex = 19;
            // 
            // txtSQLInsertSrc
            // 
            this.txtSQLInsertSrc.BackColor = System.Drawing.Color.White;
            this.txtSQLInsertSrc.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtSQLInsertSrc.Location = new System.Drawing.Point(6, 69);
            this.txtSQLInsertSrc.Multiline = true;
            this.txtSQLInsertSrc.Name = "txtSQLInsertSrc";
            this.txtSQLInsertSrc.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtSQLInsertSrc.Size = new System.Drawing.Size(491, 256);
            this.txtSQLInsertSrc.TabIndex = 18;
            this.txtSQLInsertSrc.TextChanged += new System.EventHandler(this.txtSQLInsertSrc_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(329, 12);
            this.label1.TabIndex = 17;
            this.label1.Text = "SQL Insert Script(利用SQL Manager 產生的標準語法來生成物件)";
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.button10);
            this.tabPage6.Controls.Add(this.txtSQLSelectClass);
            this.tabPage6.Controls.Add(this.button2);
            this.tabPage6.Controls.Add(this.txtSQLSelectTarget);
            this.tabPage6.Controls.Add(this.button8);
            this.tabPage6.Controls.Add(this.label10);
            this.tabPage6.Controls.Add(this.txtRegionSelect);
            this.tabPage6.Controls.Add(this.txtSQLSelectFieldSrc);
            this.tabPage6.Controls.Add(this.label5);
            this.tabPage6.Controls.Add(this.lsbSelectCond);
            this.tabPage6.Controls.Add(this.label4);
            this.tabPage6.Controls.Add(this.lsbSelectDisplay);
            this.tabPage6.Controls.Add(this.label3);
            this.tabPage6.Controls.Add(this.txtSQLSelectSrc);
            this.tabPage6.Controls.Add(this.label2);
            this.tabPage6.Location = new System.Drawing.Point(4, 22);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage6.Size = new System.Drawing.Size(973, 602);
            this.tabPage6.TabIndex = 1;
            this.tabPage6.Text = "Select";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // button10
            // 
            this.button10.Location = new System.Drawing.Point(91, 404);
            this.button10.Name = "button10";
            this.button10.Size = new System.Drawing.Size(115, 23);
            this.button10.TabIndex = 42;
            this.button10.Text = "轉成C# Class";
            this.button10.UseVisualStyleBackColor = true;
            this.button10.Click += new System.EventHandler(this.button10_Click);
            // 
            // txtSQLSelectClass
            // 
            this.txtSQLSelectClass.BackColor = System.Drawing.Color.White;
            this.txtSQLSelectClass.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtSQLSelectClass.Location = new System.Drawing.Point(633, 433);
            this.txtSQLSelectClass.Multiline = true;
            this.txtSQLSelectClass.Name = "txtSQLSelectClass";
            this.txtSQLSelectClass.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtSQLSelectClass.Size = new System.Drawing.Size(302, 144);
            this.txtSQLSelectClass.TabIndex = 41;
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(10, 404);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 40;
            this.button2.Text = "轉成C#";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // txtSQLSelectTarget
            // 
            this.txtSQLSelectTarget.BackColor = System.Drawing.Color.White;
            this.txtSQLSelectTarget.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtSQLSelectTarget.Location = new System.Drawing.Point(10, 433);
            this.txtSQLSelectTarget.Multiline = true;
            this.txtSQLSelectTarget.Name = "txtSQLSelectTarget";
            this.txtSQLSelectTarget.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtSQLSelectTarget.Size = new System.Drawing.Size(617, 144);
            this.txtSQLSelectTarget.TabIndex = 39;
            // 
            // button8
            // 
            this.button8.Location = new System.Drawing.Point(480, 12);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(75, 23);
            this.button8.TabIndex = 38;
            this.button8.Text = "Refresh";
            this.button8.UseVisualStyleBackColor = true;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(111, 21);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(63, 12);
            this.label10.TabIndex = 37;
            this.label10.Text = "region code:";
            // 
            // txtRegionSelect
            // 
            this.txtRegionSelect.Location = new System.Drawing.Point(180, 14);
            this.txtRegionSelect.Name = "txtRegionSelect";
            this.txtRegionSelect.Size = new System.Drawing.Size(294, 22);
            this.txtRegionSelect.TabIndex = 36;
            // 
            // txtSQLSelectFieldSrc
            // 
            this.txtSQLSelectFieldSrc.BackColor = System.Drawing.Color.White;
            this.txtSQLSelectFieldSrc.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtSQLSelectFieldSrc.Location = new System.Drawing.Point(10, 256);
            this.txtSQLSelectFieldSrc.Multiline = true;
            this.txtSQLSelectFieldSrc.Name = "txtSQLSelectFieldSrc";
            this.txtSQLSelectFieldSrc.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtSQLSelectFieldSrc.Size = new System.Drawing.Size(752, 137);
            this.txtSQLSelectFieldSrc.TabIndex = 35;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(8, 241);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(129, 12);
            this.label5.TabIndex = 34;
            this.label5.Text = "SQL Insert Script(宣告用)";
            // 
            // lsbSelectCond
            // 
            this.lsbSelectCond.FormattingEnabled = true;
            this.lsbSelectCond.HorizontalScrollbar = true;
            this.lsbSelectCond.ItemHeight = 12;
            this.lsbSelectCond.Location = new System.Drawing.Point(768, 39);
            this.lsbSelectCond.Name = "lsbSelectCond";
            this.lsbSelectCond.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.lsbSelectCond.Size = new System.Drawing.Size(167, 352);
            this.lsbSelectCond.TabIndex = 33;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(766, 20);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(78, 12);
            this.label4.TabIndex = 32;
            this.label4.Text = "Condition Field";
            // 
            // lsbSelectDisplay
            // 
            this.lsbSelectDisplay.FormattingEnabled = true;
            this.lsbSelectDisplay.HorizontalScrollbar = true;
            this.lsbSelectDisplay.ItemHeight = 12;
            this.lsbSelectDisplay.Location = new System.Drawing.Point(561, 39);
            this.lsbSelectDisplay.Name = "lsbSelectDisplay";
            this.lsbSelectDisplay.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.lsbSelectDisplay.Size = new System.Drawing.Size(201, 196);
            this.lsbSelectDisplay.TabIndex = 31;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(559, 20);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(66, 12);
            this.label3.TabIndex = 30;
            this.label3.Text = "Display Field";
            // 
            // txtSQLSelectSrc
            // 
            this.txtSQLSelectSrc.BackColor = System.Drawing.Color.White;
            this.txtSQLSelectSrc.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtSQLSelectSrc.Location = new System.Drawing.Point(10, 39);
            this.txtSQLSelectSrc.Multiline = true;
            this.txtSQLSelectSrc.Name = "txtSQLSelectSrc";
            this.txtSQLSelectSrc.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtSQLSelectSrc.Size = new System.Drawing.Size(545, 191);
            this.txtSQLSelectSrc.TabIndex = 29;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(86, 12);
            this.label2.TabIndex = 28;
            this.label2.Text = "SQL Select Script";
            // 
            // tabPage7
            // 
            this.tabPage7.Controls.Add(this.button3);
            this.tabPage7.Controls.Add(this.txtSQLUpdateTarget);
            this.tabPage7.Controls.Add(this.lsbUpdateField);
            this.tabPage7.Controls.Add(this.label7);
            this.tabPage7.Controls.Add(this.lsbUpdateCond);
            this.tabPage7.Controls.Add(this.label8);
            this.tabPage7.Controls.Add(this.button7);
            this.tabPage7.Controls.Add(this.label11);
            this.tabPage7.Controls.Add(this.txtRegionUpdate);
            this.tabPage7.Controls.Add(this.txtSQLUpdateSrc);
            this.tabPage7.Controls.Add(this.label6);
            this.tabPage7.Location = new System.Drawing.Point(4, 22);
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage7.Size = new System.Drawing.Size(973, 602);
            this.tabPage7.TabIndex = 2;
            this.tabPage7.Text = "Update";
            this.tabPage7.UseVisualStyleBackColor = true;
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(8, 344);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(75, 23);
            this.button3.TabIndex = 37;
            this.button3.Text = "轉成C#";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // txtSQLUpdateTarget
            // 
            this.txtSQLUpdateTarget.BackColor = System.Drawing.Color.White;
            this.txtSQLUpdateTarget.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtSQLUpdateTarget.Location = new System.Drawing.Point(8, 373);
            this.txtSQLUpdateTarget.Multiline = true;
            this.txtSQLUpdateTarget.Name = "txtSQLUpdateTarget";
            this.txtSQLUpdateTarget.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtSQLUpdateTarget.Size = new System.Drawing.Size(776, 213);
            this.txtSQLUpdateTarget.TabIndex = 36;
            // 
            // lsbUpdateField
            // 
            this.lsbUpdateField.FormattingEnabled = true;
            this.lsbUpdateField.HorizontalScrollbar = true;
            this.lsbUpdateField.ItemHeight = 12;
            this.lsbUpdateField.Location = new System.Drawing.Point(492, 32);
            this.lsbUpdateField.Name = "lsbUpdateField";
            this.lsbUpdateField.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.lsbUpdateField.Size = new System.Drawing.Size(154, 304);
            this.lsbUpdateField.TabIndex = 35;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(650, 18);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(78, 12);
            this.label7.TabIndex = 34;
            this.label7.Text = "Condition Field";
            // 
            // lsbUpdateCond
            // 
            this.lsbUpdateCond.FormattingEnabled = true;
            this.lsbUpdateCond.HorizontalScrollbar = true;
            this.lsbUpdateCond.ItemHeight = 12;
            this.lsbUpdateCond.Location = new System.Drawing.Point(652, 33);
            this.lsbUpdateCond.Name = "lsbUpdateCond";
            this.lsbUpdateCond.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.lsbUpdateCond.Size = new System.Drawing.Size(132, 304);
            this.lsbUpdateCond.TabIndex = 33;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(490, 17);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(64, 12);
            this.label8.TabIndex = 32;
            this.label8.Text = "Update Field";
            // 
            // button7
            // 
            this.button7.Location = new System.Drawing.Point(427, 6);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(57, 23);
            this.button7.TabIndex = 31;
            this.button7.Text = "Refresh";
            this.button7.UseVisualStyleBackColor = true;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(104, 14);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(63, 12);
            this.label11.TabIndex = 30;
            this.label11.Text = "region code:";
            // 
            // txtRegionUpdate
            // 
            this.txtRegionUpdate.Location = new System.Drawing.Point(173, 7);
            this.txtRegionUpdate.Name = "txtRegionUpdate";
            this.txtRegionUpdate.Size = new System.Drawing.Size(248, 22);
            this.txtRegionUpdate.TabIndex = 29;
            // 
            // txtSQLUpdateSrc
            // 
            this.txtSQLUpdateSrc.BackColor = System.Drawing.Color.White;
            this.txtSQLUpdateSrc.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtSQLUpdateSrc.Location = new System.Drawing.Point(6, 33);
            this.txtSQLUpdateSrc.Multiline = true;
            this.txtSQLUpdateSrc.Name = "txtSQLUpdateSrc";
            this.txtSQLUpdateSrc.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtSQLUpdateSrc.Size = new System.Drawing.Size(478, 305);
            this.txtSQLUpdateSrc.TabIndex = 28;
            this.txtSQLUpdateSrc.TextChanged += new System.EventHandler(this.txtSQLUpdateSrc_TextChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 14);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(92, 12);
            this.label6.TabIndex = 27;
            this.label6.Text = "SQL Update Script";
            // 
            // tabPage8
            // 
            this.tabPage8.Controls.Add(this.button6);
            this.tabPage8.Controls.Add(this.txtSQLDeleteTarget);
            this.tabPage8.Controls.Add(this.checkBox7);
            this.tabPage8.Controls.Add(this.checkBox8);
            this.tabPage8.Controls.Add(this.label13);
            this.tabPage8.Controls.Add(this.lsbDeleteCond);
            this.tabPage8.Controls.Add(this.button5);
            this.tabPage8.Controls.Add(this.label14);
            this.tabPage8.Controls.Add(this.txtRegionDelete);
            this.tabPage8.Controls.Add(this.txtSQLDeleteSrc);
            this.tabPage8.Controls.Add(this.label15);
            this.tabPage8.Location = new System.Drawing.Point(4, 22);
            this.tabPage8.Name = "tabPage8";
            this.tabPage8.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage8.Size = new System.Drawing.Size(973, 602);
            this.tabPage8.TabIndex = 3;
            this.tabPage8.Text = "Delete";
            this.tabPage8.UseVisualStyleBackColor = true;
            // 
            // button6
            // 
            this.button6.Location = new System.Drawing.Point(16, 328);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(75, 23);
            this.button6.TabIndex = 36;
            this.button6.Text = "轉成C#";
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // txtSQLDeleteTarget
            // 
            this.txtSQLDeleteTarget.BackColor = System.Drawing.Color.White;
            this.txtSQLDeleteTarget.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtSQLDeleteTarget.Location = new System.Drawing.Point(16, 357);
            this.txtSQLDeleteTarget.Multiline = true;
            this.txtSQLDeleteTarget.Name = "txtSQLDeleteTarget";
            this.txtSQLDeleteTarget.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtSQLDeleteTarget.Size = new System.Drawing.Size(849, 205);
            this.txtSQLDeleteTarget.TabIndex = 35;
            // 
            // checkBox7
            // 
            this.checkBox7.AutoSize = true;
            this.checkBox7.Location = new System.Drawing.Point(692, 306);
            this.checkBox7.Name = "checkBox7";
            this.checkBox7.Size = new System.Drawing.Size(60, 16);
            this.checkBox7.TabIndex = 34;
            this.checkBox7.Text = "全不選";
            this.checkBox7.UseVisualStyleBackColor = true;
            this.checkBox7.CheckedChanged += new System.EventHandler(this.checkBox7_CheckedChanged_1);
            // 
            // checkBox8
            // 
            this.checkBox8.AutoSize = true;
            this.checkBox8.Location = new System.Drawing.Point(638, 306);
            this.checkBox8.Name = "checkBox8";
            this.checkBox8.Size = new System.Drawing.Size(48, 16);
            this.checkBox8.TabIndex = 33;
            this.checkBox8.Text = "全選";
            this.checkBox8.UseVisualStyleBackColor = true;
            this.checkBox8.CheckedChanged += new System.EventHandler(this.checkBox8_CheckedChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(634, 16);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(52, 12);
            this.label13.TabIndex = 32;
            this.label13.Text = "Condition";
            // 
            // lsbDeleteCond
            // 
            this.lsbDeleteCond.FormattingEnabled = true;
            this.lsbDeleteCond.HorizontalScrollbar = true;
            this.lsbDeleteCond.ItemHeight = 12;
            this.lsbDeleteCond.Location = new System.Drawing.Point(636, 31);
            this.lsbDeleteCond.Name = "lsbDeleteCond";
            this.lsbDeleteCond.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.lsbDeleteCond.Size = new System.Drawing.Size(291, 268);
            this.lsbDeleteCond.TabIndex = 31;
            // 
            // button5
            // 
            this.button5.Location = new System.Drawing.Point(555, 5);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(75, 23);
            this.button5.TabIndex = 30;
            this.button5.Text = "Refresh";
            this.button5.UseVisualStyleBackColor = true;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(119, 10);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(63, 12);
            this.label14.TabIndex = 29;
            this.label14.Text = "region code:";
            // 
            // txtRegionDelete
            // 
            this.txtRegionDelete.Location = new System.Drawing.Point(188, 3);
            this.txtRegionDelete.Name = "txtRegionDelete";
            this.txtRegionDelete.Size = new System.Drawing.Size(339, 22);
            this.txtRegionDelete.TabIndex = 28;
            // 
            // txtSQLDeleteSrc
            // 
            this.txtSQLDeleteSrc.BackColor = System.Drawing.Color.White;
            this.txtSQLDeleteSrc.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtSQLDeleteSrc.Location = new System.Drawing.Point(16, 31);
            this.txtSQLDeleteSrc.Multiline = true;
            this.txtSQLDeleteSrc.Name = "txtSQLDeleteSrc";
            this.txtSQLDeleteSrc.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtSQLDeleteSrc.Size = new System.Drawing.Size(614, 291);
            this.txtSQLDeleteSrc.TabIndex = 27;
            this.txtSQLDeleteSrc.TextChanged += new System.EventHandler(this.txtSQLDeleteSrc_TextChanged_1);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(14, 10);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(88, 12);
            this.label15.TabIndex = 26;
            this.label15.Text = "SQL Delete Script";
            // 
            // tabPage9
            // 
            this.tabPage9.Controls.Add(this.dataGridView1);
            this.tabPage9.Controls.Add(this.txtInsertOut);
            this.tabPage9.Controls.Add(this.txtSQLUpdate);
            this.tabPage9.Controls.Add(this.txtSQL);
            this.tabPage9.Location = new System.Drawing.Point(4, 22);
            this.tabPage9.Name = "tabPage9";
            this.tabPage9.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage9.Size = new System.Drawing.Size(973, 602);
            this.tabPage9.TabIndex = 4;
            this.tabPage9.Text = "Script";
            this.tabPage9.UseVisualStyleBackColor = true;
            // 
            // dataGridView1
            // 
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(493, 31);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 24;
            this.dataGridView1.Size = new System.Drawing.Size(474, 514);
            this.dataGridView1.TabIndex = 14;
            // 
            // txtInsertOut
            // 
            this.txtInsertOut.BackColor = System.Drawing.Color.White;
            this.txtInsertOut.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtInsertOut.Location = new System.Drawing.Point(6, 410);
            this.txtInsertOut.Multiline = true;
            this.txtInsertOut.Name = "txtInsertOut";
            this.txtInsertOut.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtInsertOut.Size = new System.Drawing.Size(481, 135);
            this.txtInsertOut.TabIndex = 11;
            // 
            // txtSQLUpdate
            // 
            this.txtSQLUpdate.BackColor = System.Drawing.Color.White;
            this.txtSQLUpdate.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtSQLUpdate.Location = new System.Drawing.Point(6, 194);
            this.txtSQLUpdate.Multiline = true;
            this.txtSQLUpdate.Name = "txtSQLUpdate";
            this.txtSQLUpdate.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtSQLUpdate.Size = new System.Drawing.Size(481, 210);
            this.txtSQLUpdate.TabIndex = 10;
            // 
            // txtSQL
            // 
            this.txtSQL.BackColor = System.Drawing.Color.White;
            this.txtSQL.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtSQL.Location = new System.Drawing.Point(6, 31);
            this.txtSQL.Multiline = true;
            this.txtSQL.Name = "txtSQL";
            this.txtSQL.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtSQL.Size = new System.Drawing.Size(481, 157);
            this.txtSQL.TabIndex = 5;
            // 
            // toolStrip4
            // 
            this.toolStrip4.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton9,
            this.toolStripLabel1,
            this.tsPreFix,
            this.toolStripLabel2,
            this.tsSufFix});
            this.toolStrip4.Location = new System.Drawing.Point(203, 3);
            this.toolStrip4.Name = "toolStrip4";
            this.toolStrip4.Size = new System.Drawing.Size(981, 25);
            this.toolStrip4.TabIndex = 2;
            this.toolStrip4.Text = "toolStrip4";
            // 
            // toolStripButton9
            // 
            this.toolStripButton9.Image = global::HAMSDBManager.Properties.Resources._17;
            this.toolStripButton9.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton9.Name = "toolStripButton9";
            this.toolStripButton9.Size = new System.Drawing.Size(92, 22);
            this.toolStripButton9.Text = "Select MDB";
            this.toolStripButton9.Click += new System.EventHandler(this.toolStripButton9_Click);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(34, 22);
            this.toolStripLabel1.Text = "前綴:";
            // 
            // tsPreFix
            // 
            this.tsPreFix.Name = "tsPreFix";
            this.tsPreFix.Size = new System.Drawing.Size(100, 25);
            this.tsPreFix.Text = "str";
            this.tsPreFix.TextChanged += new System.EventHandler(this.tsPreFix_TextChanged);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(34, 22);
            this.toolStripLabel2.Text = "後綴:";
            // 
            // tsSufFix
            // 
            this.tsSufFix.Name = "tsSufFix";
            this.tsSufFix.Size = new System.Drawing.Size(100, 25);
            this.tsSufFix.TextChanged += new System.EventHandler(this.tsPreFix_TextChanged);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.lbTables);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel3.Location = new System.Drawing.Point(3, 3);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(200, 653);
            this.panel3.TabIndex = 1;
            // 
            // lbTables
            // 
            this.lbTables.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbTables.FormattingEnabled = true;
            this.lbTables.ItemHeight = 12;
            this.lbTables.Location = new System.Drawing.Point(0, 0);
            this.lbTables.Name = "lbTables";
            this.lbTables.Size = new System.Drawing.Size(200, 653);
            this.lbTables.Sorted = true;
            this.lbTables.TabIndex = 9;
            this.lbTables.SelectedIndexChanged += new System.EventHandler(this.lbTables_SelectedIndexChanged);
            // 
            // tabPage10
            // 
            this.tabPage10.Controls.Add(this.button9);
            this.tabPage10.Controls.Add(this.label16);
            this.tabPage10.Controls.Add(this.button11);
            this.tabPage10.Controls.Add(this.label17);
            this.tabPage10.Controls.Add(this.button12);
            this.tabPage10.Controls.Add(this.button13);
            this.tabPage10.Controls.Add(this.txtCopy);
            this.tabPage10.Controls.Add(this.txtSource);
            this.tabPage10.Location = new System.Drawing.Point(4, 22);
            this.tabPage10.Name = "tabPage10";
            this.tabPage10.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage10.Size = new System.Drawing.Size(1187, 659);
            this.tabPage10.TabIndex = 4;
            this.tabPage10.Text = "HAMS 畫面多語元件";
            this.tabPage10.UseVisualStyleBackColor = true;
            // 
            // button9
            // 
            this.button9.Location = new System.Drawing.Point(522, 52);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(75, 23);
            this.button9.TabIndex = 15;
            this.button9.Text = "存檔";
            this.button9.UseVisualStyleBackColor = true;
            this.button9.Click += new System.EventHandler(this.button9_Click);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(451, 57);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(65, 12);
            this.label16.TabIndex = 14;
            this.label16.Text = "轉換後檔案";
            // 
            // button11
            // 
            this.button11.Location = new System.Drawing.Point(82, 52);
            this.button11.Name = "button11";
            this.button11.Size = new System.Drawing.Size(75, 23);
            this.button11.TabIndex = 13;
            this.button11.Text = "存檔";
            this.button11.UseVisualStyleBackColor = true;
            this.button11.Click += new System.EventHandler(this.button11_Click);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(20, 57);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(53, 12);
            this.label17.TabIndex = 12;
            this.label17.Text = "原始檔案";
            // 
            // button12
            // 
            this.button12.Location = new System.Drawing.Point(22, 23);
            this.button12.Name = "button12";
            this.button12.Size = new System.Drawing.Size(75, 23);
            this.button12.TabIndex = 11;
            this.button12.Text = "載入檔案";
            this.button12.UseVisualStyleBackColor = true;
            this.button12.Click += new System.EventHandler(this.button12_Click);
            // 
            // button13
            // 
            this.button13.Location = new System.Drawing.Point(138, 22);
            this.button13.Name = "button13";
            this.button13.Size = new System.Drawing.Size(75, 23);
            this.button13.TabIndex = 10;
            this.button13.Text = "轉換";
            this.button13.UseVisualStyleBackColor = true;
            this.button13.Click += new System.EventHandler(this.button13_Click);
            // 
            // txtCopy
            // 
            this.txtCopy.Location = new System.Drawing.Point(446, 78);
            this.txtCopy.Multiline = true;
            this.txtCopy.Name = "txtCopy";
            this.txtCopy.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtCopy.Size = new System.Drawing.Size(407, 417);
            this.txtCopy.TabIndex = 9;
            this.txtCopy.WordWrap = false;
            // 
            // txtSource
            // 
            this.txtSource.Location = new System.Drawing.Point(22, 78);
            this.txtSource.Multiline = true;
            this.txtSource.Name = "txtSource";
            this.txtSource.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtSource.Size = new System.Drawing.Size(393, 417);
            this.txtSource.TabIndex = 8;
            this.txtSource.WordWrap = false;
            // 
            // tabPage11
            // 
            this.tabPage11.Controls.Add(this.panel4);
            this.tabPage11.Controls.Add(this.panel6);
            this.tabPage11.Controls.Add(this.panel7);
            this.tabPage11.Controls.Add(this.panel8);
            this.tabPage11.Location = new System.Drawing.Point(4, 22);
            this.tabPage11.Name = "tabPage11";
            this.tabPage11.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage11.Size = new System.Drawing.Size(1187, 659);
            this.tabPage11.TabIndex = 5;
            this.tabPage11.Text = "多語查詢";
            this.tabPage11.UseVisualStyleBackColor = true;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.dataGridView2);
            this.panel4.Controls.Add(this.panel5);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(471, 86);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(713, 570);
            this.panel4.TabIndex = 21;
            // 
            // dataGridView2
            // 
            this.dataGridView2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView2.Location = new System.Drawing.Point(0, 68);
            this.dataGridView2.Name = "dataGridView2";
            this.dataGridView2.RowTemplate.Height = 24;
            this.dataGridView2.Size = new System.Drawing.Size(713, 502);
            this.dataGridView2.TabIndex = 8;
            this.dataGridView2.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView2_CellDoubleClick);
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.label18);
            this.panel5.Controls.Add(this.textBox2);
            this.panel5.Controls.Add(this.label19);
            this.panel5.Controls.Add(this.txtSearch);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Location = new System.Drawing.Point(0, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(713, 68);
            this.panel5.TabIndex = 9;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(6, 15);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(66, 12);
            this.label18.TabIndex = 14;
            this.label18.Text = "HAMS_KEY";
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(78, 12);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(478, 22);
            this.textBox2.TabIndex = 13;
            this.textBox2.Text = "APP_HDLanguageSetV4_Class_HDMS203302_Text_Control_Translate";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(6, 43);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(49, 12);
            this.label19.TabIndex = 12;
            this.label19.Text = "ZH_CHT";
            // 
            // txtSearch
            // 
            this.txtSearch.Location = new System.Drawing.Point(78, 40);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(478, 22);
            this.txtSearch.TabIndex = 11;
            this.txtSearch.Text = "F:\\tordetra\\HAMS\\Standard\\Develop_vs2010\\HAMS_V2.3";
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.listBox1);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel6.Location = new System.Drawing.Point(203, 86);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(268, 570);
            this.panel6.TabIndex = 18;
            // 
            // listBox1
            // 
            this.listBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBox1.FormattingEnabled = true;
            this.listBox1.ItemHeight = 12;
            this.listBox1.Location = new System.Drawing.Point(0, 0);
            this.listBox1.Name = "listBox1";
            this.listBox1.ScrollAlwaysVisible = true;
            this.listBox1.Size = new System.Drawing.Size(268, 570);
            this.listBox1.TabIndex = 9;
            this.listBox1.Click += new System.EventHandler(this.listBox1_Click);
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.textBox1);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel7.Location = new System.Drawing.Point(3, 86);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(200, 570);
            this.panel7.TabIndex = 20;
            // 
            // textBox1
            // 
            this.textBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox1.Location = new System.Drawing.Point(0, 0);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(200, 570);
            this.textBox1.TabIndex = 10;
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.button14);
            this.panel8.Controls.Add(this.label21);
            this.panel8.Controls.Add(this.txtLangSource);
            this.panel8.Controls.Add(this.label20);
            this.panel8.Controls.Add(this.button16);
            this.panel8.Controls.Add(this.button15);
            this.panel8.Controls.Add(this.button17);
            this.panel8.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel8.Location = new System.Drawing.Point(3, 3);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(1181, 83);
            this.panel8.TabIndex = 19;
            // 
            // button14
            // 
            this.button14.Location = new System.Drawing.Point(830, 28);
            this.button14.Name = "button14";
            this.button14.Size = new System.Drawing.Size(75, 23);
            this.button14.TabIndex = 14;
            this.button14.Text = "Gen Code";
            this.button14.UseVisualStyleBackColor = true;
            this.button14.Click += new System.EventHandler(this.button14_Click);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(19, 15);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(49, 12);
            this.label21.TabIndex = 4;
            this.label21.Text = "Design.cs";
            // 
            // txtLangSource
            // 
            this.txtLangSource.Location = new System.Drawing.Point(21, 30);
            this.txtLangSource.Name = "txtLangSource";
            this.txtLangSource.Size = new System.Drawing.Size(515, 22);
            this.txtLangSource.TabIndex = 3;
            this.txtLangSource.Text = "F:\\tordetra\\HAMS\\Standard\\Develop_vs2010\\HAMS_V2.3";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(19, 55);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(523, 12);
            this.label20.TabIndex = 13;
            this.label20.Text = "F:\\tordetra\\HAMS\\Standard\\多語工具\\LanguageProject\\LanguageConsole\\bin\\Debug\\NewLanguage\\NewTable.xls";
            // 
            // button16
            // 
            this.button16.Location = new System.Drawing.Point(586, 30);
            this.button16.Name = "button16";
            this.button16.Size = new System.Drawing.Size(75, 23);
            this.button16.TabIndex = 5;
            this.button16.Text = "Load";
            this.button16.UseVisualStyleBackColor = true;
            this.button16.Click += new System.EventHandler(this.button16_Click);
            // 
            // button15
            // 
            this.button15.Location = new System.Drawing.Point(748, 30);
            this.button15.Name = "button15";
            this.button15.Size = new System.Drawing.Size(75, 23);
            this.button15.TabIndex = 12;
            this.button15.Text = "savetoFile";
            this.button15.UseVisualStyleBackColor = true;
            this.button15.Click += new System.EventHandler(this.button15_Click);
            // 
            // button17
            // 
            this.button17.Location = new System.Drawing.Point(667, 30);
            this.button17.Name = "button17";
            this.button17.Size = new System.Drawing.Size(75, 23);
            this.button17.TabIndex = 7;
            this.button17.Text = "Excel多語";
            this.button17.UseVisualStyleBackColor = true;
            this.button17.Click += new System.EventHandler(this.button17_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.tslbldbfile});
            this.statusStrip1.Location = new System.Drawing.Point(0, 663);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1195, 22);
            this.statusStrip1.TabIndex = 1;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(93, 17);
            this.toolStripStatusLabel1.Text = "Connect String:";
            // 
            // tslbldbfile
            // 
            this.tslbldbfile.Name = "tslbldbfile";
            this.tslbldbfile.Size = new System.Drawing.Size(128, 17);
            this.tslbldbfile.Text = "toolStripStatusLabel1";
            // 
            // ofile
            // 
            this.ofile.Filter = "Design|*.Designer.cs";
            // 
            // openFileDialog2
            // 
            this.openFileDialog2.FileName = "F:\\tordetra\\HAMS\\Standard\\Develop_vs2010\\HAMS_V2.3";
            // 
            // openFileDialog3
            // 
            this.openFileDialog3.FileName = "openFileDialog1";
            // 
            // ofExcel
            // 
            this.ofExcel.FileName = "openFileDialog3";
            // 
            // tabPage12
            // 
            this.tabPage12.Controls.Add(this.button18);
            this.tabPage12.Controls.Add(this.textBox3);
            this.tabPage12.Controls.Add(this.listBox2);
            this.tabPage12.Controls.Add(this.label22);
            this.tabPage12.Controls.Add(this.button19);
            this.tabPage12.Controls.Add(this.txtCreateRegion);
            this.tabPage12.Controls.Add(this.txtCreate);
            this.tabPage12.Controls.Add(this.label23);
            this.tabPage12.Location = new System.Drawing.Point(4, 22);
            this.tabPage12.Name = "tabPage12";
            this.tabPage12.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage12.Size = new System.Drawing.Size(973, 602);
            this.tabPage12.TabIndex = 5;
            this.tabPage12.Text = "Create";
            this.tabPage12.UseVisualStyleBackColor = true;
            // 
            // button18
            // 
            this.button18.Location = new System.Drawing.Point(8, 330);
            this.button18.Name = "button18";
            this.button18.Size = new System.Drawing.Size(75, 23);
            this.button18.TabIndex = 33;
            this.button18.Text = "轉成C#";
            this.button18.UseVisualStyleBackColor = true;
            this.button18.Click += new System.EventHandler(this.button18_Click);
            // 
            // textBox3
            // 
            this.textBox3.BackColor = System.Drawing.Color.White;
            this.textBox3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBox3.Location = new System.Drawing.Point(8, 358);
            this.textBox3.Multiline = true;
            this.textBox3.Name = "textBox3";
            this.textBox3.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBox3.Size = new System.Drawing.Size(756, 206);
            this.textBox3.TabIndex = 32;
            // 
            // listBox2
            // 
            this.listBox2.FormattingEnabled = true;
            this.listBox2.HorizontalScrollbar = true;
            this.listBox2.ItemHeight = 12;
            this.listBox2.Location = new System.Drawing.Point(512, 63);
            this.listBox2.Name = "listBox2";
            this.listBox2.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.listBox2.Size = new System.Drawing.Size(252, 256);
            this.listBox2.TabIndex = 31;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(510, 35);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(57, 12);
            this.label22.TabIndex = 30;
            this.label22.Text = "Insert Field";
            // 
            // button19
            // 
            this.button19.Location = new System.Drawing.Point(339, 30);
            this.button19.Name = "button19";
            this.button19.Size = new System.Drawing.Size(75, 23);
            this.button19.TabIndex = 29;
            this.button19.Text = "Refresh";
            this.button19.UseVisualStyleBackColor = true;
            // 
            // txtCreateRegion
            // 
            this.txtCreateRegion.Location = new System.Drawing.Point(77, 30);
            this.txtCreateRegion.Name = "txtCreateRegion";
            this.txtCreateRegion.Size = new System.Drawing.Size(256, 22);
            this.txtCreateRegion.TabIndex = 28;
            // 
            // txtCreate
            // 
            this.txtCreate.BackColor = System.Drawing.Color.White;
            this.txtCreate.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtCreate.Location = new System.Drawing.Point(8, 63);
            this.txtCreate.Multiline = true;
            this.txtCreate.Name = "txtCreate";
            this.txtCreate.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtCreate.Size = new System.Drawing.Size(491, 256);
            this.txtCreate.TabIndex = 27;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(6, 12);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(329, 12);
            this.label23.TabIndex = 26;
            this.label23.Text = "SQL Insert Script(利用SQL Manager 產生的標準語法來生成物件)";
            // 
            // frmDBMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1195, 685);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.tbMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmDBMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "HAMS DBManager";
            this.Load += new System.EventHandler(this.frmDBMain_Load);
            this.tbMain.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvData)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.toolStrip3.ResumeLayout(false);
            this.toolStrip3.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            this.tabPage6.ResumeLayout(false);
            this.tabPage6.PerformLayout();
            this.tabPage7.ResumeLayout(false);
            this.tabPage7.PerformLayout();
            this.tabPage8.ResumeLayout(false);
            this.tabPage8.PerformLayout();
            this.tabPage9.ResumeLayout(false);
            this.tabPage9.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.toolStrip4.ResumeLayout(false);
            this.toolStrip4.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.tabPage10.ResumeLayout(false);
            this.tabPage10.PerformLayout();
            this.tabPage11.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).EndInit();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.panel8.ResumeLayout(false);
            this.panel8.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.tabPage12.ResumeLayout(false);
            this.tabPage12.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TabControl tbMain;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.DataGridView dgvData;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox txtWhere;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripComboBox tsbTableList;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripButton tsbVerify;
        private System.Windows.Forms.ToolStripButton tsbUpgrade;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.ToolStrip toolStrip3;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private BusinessObjectAccess.Operation op = new BusinessObjectAccess.Operation();
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.ToolStripTextBox tstxtFile;
        private System.Windows.Forms.RadioButton rbOther01;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel tslbldbfile;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.RadioButton rbOther02;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripButton3;
        private System.Windows.Forms.ToolStripButton toolStripButton4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ListBox lbMess;
        private System.Windows.Forms.ToolStripButton toolStripButton5;
        private System.Data.DataSet tempDS = new System.Data.DataSet();
        private System.Windows.Forms.ToolStripButton toolStripButton6;
        private System.Windows.Forms.TextBox txtSelect;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TextBox txtSQLInsertTarget;
        private System.Windows.Forms.ListBox lsbInsertField;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtRegionInsert;
        private System.Windows.Forms.TextBox txtSQLInsertSrc;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabPage tabPage6;
        private System.Windows.Forms.Button button10;
        private System.Windows.Forms.TextBox txtSQLSelectClass;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.TextBox txtSQLSelectTarget;
        private System.Windows.Forms.Button button8;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtRegionSelect;
        private System.Windows.Forms.TextBox txtSQLSelectFieldSrc;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ListBox lsbSelectCond;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ListBox lsbSelectDisplay;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtSQLSelectSrc;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TabPage tabPage7;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.TextBox txtSQLUpdateTarget;
        private System.Windows.Forms.ListBox lsbUpdateField;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ListBox lsbUpdateCond;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtRegionUpdate;
        private System.Windows.Forms.TextBox txtSQLUpdateSrc;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TabPage tabPage8;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.TextBox txtSQLDeleteTarget;
        private System.Windows.Forms.CheckBox checkBox7;
        private System.Windows.Forms.CheckBox checkBox8;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ListBox lsbDeleteCond;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtRegionDelete;
        private System.Windows.Forms.TextBox txtSQLDeleteSrc;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.ListBox lbTables;
        private System.Windows.Forms.TabPage tabPage9;
        private System.Windows.Forms.TextBox txtInsertOut;
        private System.Windows.Forms.TextBox txtSQLUpdate;
        private System.Windows.Forms.TextBox txtSQL;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.ToolStrip toolStrip4;
        private System.Windows.Forms.ToolStripButton toolStripButton9;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripTextBox tsPreFix;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripTextBox tsSufFix;
        private System.Windows.Forms.TabPage tabPage10;
        private System.Windows.Forms.Button button9;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Button button11;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Button button12;
        private System.Windows.Forms.Button button13;
        private System.Windows.Forms.TextBox txtCopy;
        private System.Windows.Forms.TextBox txtSource;
        private System.Windows.Forms.OpenFileDialog ofile;
        private System.Windows.Forms.TabPage tabPage11;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.DataGridView dataGridView2;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtSearch;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Button button14;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox txtLangSource;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Button button16;
        private System.Windows.Forms.Button button15;
        private System.Windows.Forms.Button button17;
        private System.Windows.Forms.OpenFileDialog openFileDialog2;
        private System.Windows.Forms.OpenFileDialog openFileDialog3;
        private System.Windows.Forms.OpenFileDialog ofExcel;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.TabPage tabPage12;
        private System.Windows.Forms.Button button18;
        private System.Windows.Forms.TextBox textBox3;
        private System.Windows.Forms.ListBox listBox2;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Button button19;
        private System.Windows.Forms.TextBox txtCreateRegion;
        private System.Windows.Forms.TextBox txtCreate;
        private System.Windows.Forms.Label label23;
    }
}
