namespace WCLDevice24
{
    partial class ucHAC4200N
    {
        /// <summary>Plain layout of the controls the code uses, and the handlers it has for them.</summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabDoor14 = new System.Windows.Forms.TabPage();
            this.tabDoor58 = new System.Windows.Forms.TabPage();
            this.tabDoor912 = new System.Windows.Forms.TabPage();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabDoor1316 = new System.Windows.Forms.TabPage();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.ucReaderDoor4 = new ClassLibraryGroup.DraromexUC.NCUGCU.ucReaderDoor4200();
            this.ucReaderDoor3 = new ClassLibraryGroup.DraromexUC.NCUGCU.ucReaderDoor4200();
            this.ucReaderDoor2 = new ClassLibraryGroup.DraromexUC.NCUGCU.ucReaderDoor4200();
            this.ucReaderDoor1 = new ClassLibraryGroup.DraromexUC.NCUGCU.ucReaderDoor4200();
            this.ucReaderDoor8 = new ClassLibraryGroup.DraromexUC.NCUGCU.ucReaderDoor4200();
            this.ucReaderDoor7 = new ClassLibraryGroup.DraromexUC.NCUGCU.ucReaderDoor4200();
            this.ucReaderDoor6 = new ClassLibraryGroup.DraromexUC.NCUGCU.ucReaderDoor4200();
            this.ucReaderDoor5 = new ClassLibraryGroup.DraromexUC.NCUGCU.ucReaderDoor4200();
            this.ucReaderDoor11 = new ClassLibraryGroup.DraromexUC.NCUGCU.ucReaderDoor4200();
            this.ucReaderDoor10 = new ClassLibraryGroup.DraromexUC.NCUGCU.ucReaderDoor4200();
            this.ucReaderDoor9 = new ClassLibraryGroup.DraromexUC.NCUGCU.ucReaderDoor4200();
            this.ucReaderDoor12 = new ClassLibraryGroup.DraromexUC.NCUGCU.ucReaderDoor4200();
            this.ucReaderDoor16 = new ClassLibraryGroup.DraromexUC.NCUGCU.ucReaderDoor4200();
            this.ucReaderDoor15 = new ClassLibraryGroup.DraromexUC.NCUGCU.ucReaderDoor4200();
            this.ucReaderDoor14 = new ClassLibraryGroup.DraromexUC.NCUGCU.ucReaderDoor4200();
            this.ucReaderDoor13 = new ClassLibraryGroup.DraromexUC.NCUGCU.ucReaderDoor4200();
            this.panel3 = new System.Windows.Forms.Panel();
            this.dgvWiegand = new System.Windows.Forms.DataGridView();
            this.panel2 = new System.Windows.Forms.Panel();
            this.cbWiegandSpeical = new System.Windows.Forms.CheckBox();
            this.cbWiegandEnable = new System.Windows.Forms.CheckBox();
            this.lblwiegandbit = new System.Windows.Forms.Label();
            this.btnSaveWiegand = new System.Windows.Forms.Button();
            this.WiegandKey = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.WiegandValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.tsbGetInfo = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.btnDateTime = new System.Windows.Forms.Button();
            this.btnPcDateTime = new System.Windows.Forms.Button();
            this.btnMyDateTime = new System.Windows.Forms.Button();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.uni2001 = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblTDateTime = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.txtLoginPassword = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtLoginUser = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.btnGcuAuthDownload = new System.Windows.Forms.Button();
            this.btnTimeHoliday = new System.Windows.Forms.Button();
            this.btnVersion = new System.Windows.Forms.Button();
            this.btnAGCode = new System.Windows.Forms.Button();
            this.btnAntiOn = new System.Windows.Forms.Button();
            this.btnAntiOff = new System.Windows.Forms.Button();
            this.btnResetAnti = new System.Windows.Forms.Button();
            this.btnAutoDect = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.toolStrip4 = new System.Windows.Forms.ToolStrip();
            this.tsbGetDoor = new System.Windows.Forms.ToolStripButton();
            this.tsbSetDoor = new System.Windows.Forms.ToolStripButton();
            this.tsbGetDoorIOStatus = new System.Windows.Forms.ToolStripButton();
            this.groupDoorIOParam = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.groupRelayAction = new System.Windows.Forms.GroupBox();
            this.uni2104_09_1 = new System.Windows.Forms.NumericUpDown();
            this.uni2104_09 = new System.Windows.Forms.ComboBox();
            this.txtRelayActionMode = new System.Windows.Forms.Label();
            this.txtRelayActionTime = new System.Windows.Forms.Label();
            this.DoorDetectTime_Lab = new System.Windows.Forms.Label();
            this.uni2104_07 = new System.Windows.Forms.NumericUpDown();
            this.DoorAlarmMode_Lab = new System.Windows.Forms.Label();
            this.uni2104_08 = new System.Windows.Forms.ComboBox();
            this.uni2104_05 = new System.Windows.Forms.ComboBox();
            this.groupCaseSenor = new System.Windows.Forms.Label();
            this.uni2104_04 = new System.Windows.Forms.ComboBox();
            this.groupOpenButton = new System.Windows.Forms.Label();
            this.uni2104_06 = new System.Windows.Forms.ComboBox();
            this.DoorOpenSensor_Lab = new System.Windows.Forms.Label();
            this.groupAlarmAction = new System.Windows.Forms.GroupBox();
            this.uni2104_03_0 = new System.Windows.Forms.ComboBox();
            this.txtAlarmActionMode = new System.Windows.Forms.Label();
            this.txtAlarmActionTime = new System.Windows.Forms.Label();
            this.uni2104_03_1 = new System.Windows.Forms.NumericUpDown();
            this.groupDoorAction = new System.Windows.Forms.GroupBox();
            this.uni2104_02_0 = new System.Windows.Forms.ComboBox();
            this.txtDoorActionMode = new System.Windows.Forms.Label();
            this.txtDoorActionTime = new System.Windows.Forms.Label();
            this.uni2104_02_1 = new System.Windows.Forms.NumericUpDown();
            this.groupDoorControl = new System.Windows.Forms.GroupBox();
            this.uni2107_23 = new System.Windows.Forms.CheckBox();
            this.uni2107_19 = new System.Windows.Forms.NumericUpDown();
            this.uni2107_13 = new System.Windows.Forms.TextBox();
            this.uni2107_12 = new System.Windows.Forms.TextBox();
            this.uni2107_11 = new System.Windows.Forms.TextBox();
            this.groupSlaveReader = new System.Windows.Forms.GroupBox();
            this.uni2107_20_3 = new System.Windows.Forms.RadioButton();
            this.uni2107_20_2 = new System.Windows.Forms.RadioButton();
            this.uni2107_20_1 = new System.Windows.Forms.RadioButton();
            this.uni2107_20_0 = new System.Windows.Forms.RadioButton();
            this.txt2107_19 = new System.Windows.Forms.Label();
            this.txt2107_13 = new System.Windows.Forms.Label();
            this.txt2107_12 = new System.Windows.Forms.Label();
            this.txt2107_11 = new System.Windows.Forms.Label();
            this.uni2107_10 = new System.Windows.Forms.ComboBox();
            this.txt2107_10 = new System.Windows.Forms.Label();
            this.uni2107_09 = new System.Windows.Forms.ComboBox();
            this.txt2107_09 = new System.Windows.Forms.Label();
            this.uni2107_18 = new System.Windows.Forms.ComboBox();
            this.txt2107_18 = new System.Windows.Forms.Label();
            this.uni2107_06 = new System.Windows.Forms.ComboBox();
            this.txt2107_06 = new System.Windows.Forms.Label();
            this.uni2107_02 = new System.Windows.Forms.ComboBox();
            this.txt2107_02 = new System.Windows.Forms.Label();
            this.uni2107_16 = new System.Windows.Forms.CheckBox();
            this.uni2107_15 = new System.Windows.Forms.CheckBox();
            this.uni2107_14 = new System.Windows.Forms.CheckBox();
            this.uni2107_05 = new System.Windows.Forms.CheckBox();
            this.uni2107_04 = new System.Windows.Forms.CheckBox();
            this.uni2107_03 = new System.Windows.Forms.CheckBox();
            this.groupCardMode = new System.Windows.Forms.GroupBox();
            this.uni2107_17_2 = new System.Windows.Forms.RadioButton();
            this.uni2107_17_1 = new System.Windows.Forms.RadioButton();
            this.uni2107_17_0 = new System.Windows.Forms.RadioButton();
            this.tsbSelectDoorNumber = new System.Windows.Forms.ToolStripComboBox();
            this.txt2107_17 = new System.Windows.Forms.GroupBox();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.uni2107_7 = new System.Windows.Forms.CheckBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.toolStrip3 = new System.Windows.Forms.ToolStrip();
            this.tsbReaderGet = new System.Windows.Forms.ToolStripButton();
            this.tsbReaderSetAll = new System.Windows.Forms.ToolStripButton();
            this.tsbCombReader = new System.Windows.Forms.ToolStripComboBox();
            this.ucReaderW4_014 = new System.Windows.Forms.CheckBox();
            this.ucReaderW4_013 = new System.Windows.Forms.CheckBox();
            this.ucReaderW4_012 = new System.Windows.Forms.CheckBox();
            this.ucReaderW4_011 = new System.Windows.Forms.CheckBox();
            this.ucReaderW4_010 = new System.Windows.Forms.CheckBox();
            this.ucReaderW4_017 = new System.Windows.Forms.CheckBox();
            this.ucReaderW4_015 = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.ucReaderW24 = new System.Windows.Forms.NumericUpDown();
            this.lblReaderW24 = new System.Windows.Forms.Label();
            this.lblReaderW22 = new System.Windows.Forms.Label();
            this.ucReaderW22 = new System.Windows.Forms.TextBox();
            this.toolStrip5 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton6 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton7 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton8 = new System.Windows.Forms.ToolStripButton();
            this.dgvEventSet = new System.Windows.Forms.DataGridView();
            this.toolStripButton10 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton9 = new System.Windows.Forms.ToolStripButton();
            this.ucReaderW25 = new System.Windows.Forms.NumericUpDown();
            this.lblReaderW25 = new System.Windows.Forms.Label();
            this.tsbReaderSetOne = new System.Windows.Forms.ToolStripButton();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.tsbDoorSelect = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbDataSelect = new System.Windows.Forms.ToolStripComboBox();
            this.EventSetName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.uni2107_08 = new System.Windows.Forms.ComboBox();
            this.txt2107_08 = new System.Windows.Forms.Label();
            this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
            this.button2 = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.ck_2008_04 = new System.Windows.Forms.CheckBox();
            this.ck_2008_02 = new System.Windows.Forms.CheckBox();
            this.ck_2008_01 = new System.Windows.Forms.CheckBox();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.uni2107_24 = new System.Windows.Forms.CheckBox();
            this.txt2107_26 = new System.Windows.Forms.Label();
            this.uni2107_26 = new System.Windows.Forms.NumericUpDown();
            this.uni2107_25 = new System.Windows.Forms.ComboBox();
            this.txt2107_25 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvWiegand)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uni2001)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uni2104_09_1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uni2104_07)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uni2104_03_1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uni2104_02_1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uni2107_19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucReaderW24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEventSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucReaderW25)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uni2107_26)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Name = "panel1";
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Controls.Add(this.tabControl1);
            // 
            // tabPage1
            // 
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Text = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            this.tabPage1.AutoScroll = true;
            this.tabPage1.Controls.Add(this.toolStrip2);
            this.tabPage1.Controls.Add(this.btnDateTime);
            this.tabPage1.Controls.Add(this.btnPcDateTime);
            this.tabPage1.Controls.Add(this.btnMyDateTime);
            this.tabPage1.Controls.Add(this.dateTimePicker1);
            this.tabPage1.Controls.Add(this.uni2001);
            this.tabPage1.Controls.Add(this.lblTDateTime);
            this.tabPage1.Controls.Add(this.btnSave);
            this.tabPage1.Controls.Add(this.txtLoginPassword);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.txtLoginUser);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.button1);
            this.tabPage1.Controls.Add(this.listBox1);
            this.tabPage1.Controls.Add(this.groupBox4);
            // 
            // tabDoor14
            // 
            this.tabDoor14.Name = "tabDoor14";
            this.tabDoor14.Text = "tabDoor14";
            this.tabDoor14.UseVisualStyleBackColor = true;
            this.tabDoor14.AutoScroll = true;
            this.tabDoor14.Controls.Add(this.ucReaderDoor4);
            this.tabDoor14.Controls.Add(this.ucReaderDoor3);
            this.tabDoor14.Controls.Add(this.ucReaderDoor2);
            this.tabDoor14.Controls.Add(this.ucReaderDoor1);
            // 
            // tabDoor58
            // 
            this.tabDoor58.Name = "tabDoor58";
            this.tabDoor58.Text = "tabDoor58";
            this.tabDoor58.UseVisualStyleBackColor = true;
            this.tabDoor58.AutoScroll = true;
            this.tabDoor58.Controls.Add(this.ucReaderDoor8);
            this.tabDoor58.Controls.Add(this.ucReaderDoor7);
            this.tabDoor58.Controls.Add(this.ucReaderDoor6);
            this.tabDoor58.Controls.Add(this.ucReaderDoor5);
            // 
            // tabDoor912
            // 
            this.tabDoor912.Name = "tabDoor912";
            this.tabDoor912.Text = "tabDoor912";
            this.tabDoor912.UseVisualStyleBackColor = true;
            this.tabDoor912.AutoScroll = true;
            this.tabDoor912.Controls.Add(this.ucReaderDoor11);
            this.tabDoor912.Controls.Add(this.ucReaderDoor10);
            this.tabDoor912.Controls.Add(this.ucReaderDoor9);
            this.tabDoor912.Controls.Add(this.ucReaderDoor12);
            // 
            // tabControl1
            // 
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            // Mono sizes the tab strip by the first page's text (empty while its language text is missing) or the image list
            this.tabControl1.ImageList = this.imageList1;
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabDoor14);
            this.tabControl1.Controls.Add(this.tabDoor58);
            this.tabControl1.Controls.Add(this.tabDoor912);
            this.tabControl1.Controls.Add(this.tabDoor1316);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage5);
            // 
            // tabDoor1316
            // 
            this.tabDoor1316.Name = "tabDoor1316";
            this.tabDoor1316.Text = "tabDoor1316";
            this.tabDoor1316.UseVisualStyleBackColor = true;
            this.tabDoor1316.AutoScroll = true;
            this.tabDoor1316.Controls.Add(this.ucReaderDoor16);
            this.tabDoor1316.Controls.Add(this.ucReaderDoor15);
            this.tabDoor1316.Controls.Add(this.ucReaderDoor14);
            this.tabDoor1316.Controls.Add(this.ucReaderDoor13);
            // 
            // imageList1
            // 
            // 
            // tabPage2
            // 
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Text = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            this.tabPage2.AutoScroll = true;
            this.tabPage2.Controls.Add(this.panel3);
            this.tabPage2.Controls.Add(this.panel2);
            this.tabPage2.Controls.Add(this.toolStrip5);
            // 
            // ucReaderDoor4
            // 
            this.ucReaderDoor4.Name = "ucReaderDoor4";
            this.ucReaderDoor4.Location = new System.Drawing.Point(8, 1018);
            this.ucReaderDoor4.Size = new System.Drawing.Size(420, 200);
            // 
            // ucReaderDoor3
            // 
            this.ucReaderDoor3.Name = "ucReaderDoor3";
            this.ucReaderDoor3.Location = new System.Drawing.Point(8, 688);
            this.ucReaderDoor3.Size = new System.Drawing.Size(420, 200);
            // 
            // ucReaderDoor2
            // 
            this.ucReaderDoor2.Name = "ucReaderDoor2";
            this.ucReaderDoor2.Location = new System.Drawing.Point(8, 358);
            this.ucReaderDoor2.Size = new System.Drawing.Size(420, 200);
            // 
            // ucReaderDoor1
            // 
            this.ucReaderDoor1.Name = "ucReaderDoor1";
            this.ucReaderDoor1.Location = new System.Drawing.Point(8, 28);
            this.ucReaderDoor1.Size = new System.Drawing.Size(420, 200);
            // 
            // ucReaderDoor8
            // 
            this.ucReaderDoor8.Name = "ucReaderDoor8";
            this.ucReaderDoor8.Location = new System.Drawing.Point(8, 1018);
            this.ucReaderDoor8.Size = new System.Drawing.Size(420, 200);
            // 
            // ucReaderDoor7
            // 
            this.ucReaderDoor7.Name = "ucReaderDoor7";
            this.ucReaderDoor7.Location = new System.Drawing.Point(8, 688);
            this.ucReaderDoor7.Size = new System.Drawing.Size(420, 200);
            // 
            // ucReaderDoor6
            // 
            this.ucReaderDoor6.Name = "ucReaderDoor6";
            this.ucReaderDoor6.Location = new System.Drawing.Point(8, 358);
            this.ucReaderDoor6.Size = new System.Drawing.Size(420, 200);
            // 
            // ucReaderDoor5
            // 
            this.ucReaderDoor5.Name = "ucReaderDoor5";
            this.ucReaderDoor5.Location = new System.Drawing.Point(8, 28);
            this.ucReaderDoor5.Size = new System.Drawing.Size(420, 200);
            // 
            // ucReaderDoor11
            // 
            this.ucReaderDoor11.Name = "ucReaderDoor11";
            this.ucReaderDoor11.Location = new System.Drawing.Point(8, 688);
            this.ucReaderDoor11.Size = new System.Drawing.Size(420, 200);
            // 
            // ucReaderDoor10
            // 
            this.ucReaderDoor10.Name = "ucReaderDoor10";
            this.ucReaderDoor10.Location = new System.Drawing.Point(8, 358);
            this.ucReaderDoor10.Size = new System.Drawing.Size(420, 200);
            // 
            // ucReaderDoor9
            // 
            this.ucReaderDoor9.Name = "ucReaderDoor9";
            this.ucReaderDoor9.Location = new System.Drawing.Point(8, 28);
            this.ucReaderDoor9.Size = new System.Drawing.Size(420, 200);
            // 
            // ucReaderDoor12
            // 
            this.ucReaderDoor12.Name = "ucReaderDoor12";
            this.ucReaderDoor12.Location = new System.Drawing.Point(8, 1018);
            this.ucReaderDoor12.Size = new System.Drawing.Size(420, 200);
            // 
            // ucReaderDoor16
            // 
            this.ucReaderDoor16.Name = "ucReaderDoor16";
            this.ucReaderDoor16.Location = new System.Drawing.Point(8, 1018);
            this.ucReaderDoor16.Size = new System.Drawing.Size(420, 200);
            // 
            // ucReaderDoor15
            // 
            this.ucReaderDoor15.Name = "ucReaderDoor15";
            this.ucReaderDoor15.Location = new System.Drawing.Point(8, 688);
            this.ucReaderDoor15.Size = new System.Drawing.Size(420, 200);
            // 
            // ucReaderDoor14
            // 
            this.ucReaderDoor14.Name = "ucReaderDoor14";
            this.ucReaderDoor14.Location = new System.Drawing.Point(8, 358);
            this.ucReaderDoor14.Size = new System.Drawing.Size(420, 200);
            // 
            // ucReaderDoor13
            // 
            this.ucReaderDoor13.Name = "ucReaderDoor13";
            this.ucReaderDoor13.Location = new System.Drawing.Point(8, 28);
            this.ucReaderDoor13.Size = new System.Drawing.Size(420, 200);
            // 
            // panel3
            // 
            this.panel3.Name = "panel3";
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Controls.Add(this.dgvWiegand);
            // 
            // dgvWiegand
            // 
            this.dgvWiegand.Name = "dgvWiegand";
            this.dgvWiegand.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvWiegand.Columns.Add(this.WiegandKey);
            this.dgvWiegand.Columns.Add(this.WiegandValue);
            this.dgvWiegand.AllowUserToAddRows = false;
            this.dgvWiegand.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvWiegand_CellContentClick);
            this.dgvWiegand.SelectionChanged += new System.EventHandler(this.dgvWiegand_SelectionChanged);
            // 
            // panel2
            // 
            this.panel2.Name = "panel2";
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Controls.Add(this.cbWiegandSpeical);
            this.panel2.Controls.Add(this.cbWiegandEnable);
            this.panel2.Controls.Add(this.lblwiegandbit);
            this.panel2.Controls.Add(this.btnSaveWiegand);
            this.panel2.Height = 150;
            // 
            // cbWiegandSpeical
            // 
            this.cbWiegandSpeical.Name = "cbWiegandSpeical";
            this.cbWiegandSpeical.Text = "cbWiegandSpeical";
            this.cbWiegandSpeical.AutoSize = true;
            this.cbWiegandSpeical.Location = new System.Drawing.Point(8, 28);
            // 
            // cbWiegandEnable
            // 
            this.cbWiegandEnable.Name = "cbWiegandEnable";
            this.cbWiegandEnable.Text = "cbWiegandEnable";
            this.cbWiegandEnable.AutoSize = true;
            this.cbWiegandEnable.Location = new System.Drawing.Point(198, 28);
            this.cbWiegandEnable.CheckedChanged += new System.EventHandler(this.cbWiegandEnable_CheckedChanged);
            // 
            // lblwiegandbit
            // 
            this.lblwiegandbit.Name = "lblwiegandbit";
            this.lblwiegandbit.Text = "lblwiegandbit";
            this.lblwiegandbit.AutoSize = true;
            this.lblwiegandbit.Location = new System.Drawing.Point(388, 28);
            // 
            // btnSaveWiegand
            // 
            this.btnSaveWiegand.Name = "btnSaveWiegand";
            this.btnSaveWiegand.Text = "btnSaveWiegand";
            this.btnSaveWiegand.Location = new System.Drawing.Point(8, 56);
            this.btnSaveWiegand.Click += new System.EventHandler(this.btnSaveWiegand_Click);
            // 
            // WiegandKey
            // 
            this.WiegandKey.Name = "WiegandKey";
            this.WiegandKey.HeaderText = "WiegandKey";
            this.WiegandKey.DataPropertyName = "Key";
            // 
            // WiegandValue
            // 
            this.WiegandValue.Name = "WiegandValue";
            this.WiegandValue.HeaderText = "WiegandValue";
            this.WiegandValue.DataPropertyName = "Value";
            // 
            // toolStrip2
            // 
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Items.Add(this.tsbGetInfo);
            this.toolStrip2.Items.Add(this.toolStripButton1);
            // 
            // tsbGetInfo
            // 
            this.tsbGetInfo.Name = "tsbGetInfo";
            this.tsbGetInfo.Text = "tsbGetInfo";
            this.tsbGetInfo.Click += new System.EventHandler(this.tsbGetInfo_Click);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Text = "toolStripButton1";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // btnDateTime
            // 
            this.btnDateTime.Name = "btnDateTime";
            this.btnDateTime.Text = "btnDateTime";
            this.btnDateTime.Location = new System.Drawing.Point(8, 28);
            this.btnDateTime.Click += new System.EventHandler(this.btnDateTime_Click);
            // 
            // btnPcDateTime
            // 
            this.btnPcDateTime.Name = "btnPcDateTime";
            this.btnPcDateTime.Text = "btnPcDateTime";
            this.btnPcDateTime.Location = new System.Drawing.Point(308, 28);
            this.btnPcDateTime.Click += new System.EventHandler(this.btnPcDateTime_Click_1);
            // 
            // btnMyDateTime
            // 
            this.btnMyDateTime.Name = "btnMyDateTime";
            this.btnMyDateTime.Text = "btnMyDateTime";
            this.btnMyDateTime.Location = new System.Drawing.Point(8, 56);
            this.btnMyDateTime.Click += new System.EventHandler(this.btnMyDateTime_Click_1);
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Location = new System.Drawing.Point(308, 56);
            this.dateTimePicker1.ValueChanged += new System.EventHandler(this.dateTimePicker1_ValueChanged);
            // 
            // uni2001
            // 
            this.uni2001.Name = "uni2001";
            this.uni2001.Location = new System.Drawing.Point(8, 240);
            this.uni2001.Size = new System.Drawing.Size(560, 220);
            this.uni2001.Columns.Add(this.Column1);
            this.uni2001.Columns.Add(this.Column2);
            this.uni2001.Columns.Add(this.Column3);
            this.uni2001.AllowUserToAddRows = false;
            // 
            // Column1
            // 
            this.Column1.Name = "Column1";
            this.Column1.HeaderText = "Column1";
            this.Column1.DataPropertyName = "ID";
            // 
            // Column2
            // 
            this.Column2.Name = "Column2";
            this.Column2.HeaderText = "Column2";
            this.Column2.DataPropertyName = "FunText";
            // 
            // Column3
            // 
            this.Column3.Name = "Column3";
            this.Column3.HeaderText = "Column3";
            this.Column3.DataPropertyName = "FunData";
            // 
            // lblTDateTime
            // 
            this.lblTDateTime.Name = "lblTDateTime";
            this.lblTDateTime.Text = "lblTDateTime";
            this.lblTDateTime.AutoSize = true;
            this.lblTDateTime.Location = new System.Drawing.Point(8, 84);
            // 
            // btnSave
            // 
            this.btnSave.Name = "btnSave";
            this.btnSave.Text = "btnSave";
            this.btnSave.Location = new System.Drawing.Point(308, 84);
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // txtLoginPassword
            // 
            this.txtLoginPassword.Name = "txtLoginPassword";
            this.txtLoginPassword.Location = new System.Drawing.Point(8, 112);
            // 
            // label2
            // 
            this.label2.Name = "label2";
            this.label2.Text = "label2";
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(308, 112);
            // 
            // txtLoginUser
            // 
            this.txtLoginUser.Name = "txtLoginUser";
            this.txtLoginUser.Location = new System.Drawing.Point(8, 140);
            // 
            // label1
            // 
            this.label1.Name = "label1";
            this.label1.Text = "label1";
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(308, 140);
            // 
            // button1
            // 
            this.button1.Name = "button1";
            this.button1.Text = "button1";
            this.button1.Location = new System.Drawing.Point(8, 168);
            this.button1.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // the controller's buttons: GCU authority download, time tables and holidays, version,
            // agent code, anti-passback off/on/reset, reader detection, exit
            // 
            System.Windows.Forms.Button[] ctlButtons = { this.btnGcuAuthDownload, this.btnTimeHoliday, this.btnVersion, this.btnAGCode,
                this.btnAntiOn, this.btnAntiOff, this.btnResetAnti, this.btnAutoDect, this.btnExit };
            System.EventHandler[] ctlHandlers = { this.button1_Click, this.btnTimeHoliday_Click, this.btnVersion_Click, this.btnAGCode_Click,
                this.btnAntiOn_Click, this.btnAntiOff_Click, this.btnResetAnti_Click, this.btnAutoDect_Click, this.btnExit_Click };
            string[] ctlNames = { "btnGcuAuthDownload", "btnTimeHoliday", "btnVersion", "btnAGCode", "btnAntiOn", "btnAntiOff", "btnResetAnti", "btnAutoDect", "btnExit" };
            for (int i = 0; i < ctlButtons.Length; i++)
            {
                ctlButtons[i].Name = ctlNames[i];
                ctlButtons[i].Text = ctlNames[i];
                ctlButtons[i].Location = new System.Drawing.Point(600 + 150 * (i / 5), 28 + 28 * (i % 5));
                ctlButtons[i].Size = new System.Drawing.Size(140, 23);
                ctlButtons[i].Click += ctlHandlers[i];
                this.tabPage1.Controls.Add(ctlButtons[i]);
            }
            // 
            // tabPage4
            // 
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Text = "tabPage4";
            this.tabPage4.UseVisualStyleBackColor = true;
            this.tabPage4.AutoScroll = true;
            this.tabPage4.Controls.Add(this.dataGridView1);
            this.tabPage4.Controls.Add(this.toolStrip1);
            this.tabPage4.Controls.Add(this.dgvEventSet);
            this.tabPage4.Click += new System.EventHandler(this.tabPage4_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Location = new System.Drawing.Point(8, 28);
            this.dataGridView1.Size = new System.Drawing.Size(600, 220);
            this.dataGridView1.Columns.Add(this.Column6);
            this.dataGridView1.Columns.Add(this.Column4);
            this.dataGridView1.Columns.Add(this.Column5);
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            // 
            // tabPage3
            // 
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Text = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            this.tabPage3.AutoScroll = true;
            this.tabPage3.Controls.Add(this.toolStrip4);
            this.tabPage3.Controls.Add(this.groupDoorIOParam);
            this.tabPage3.Controls.Add(this.groupBox2);
            this.tabPage3.Controls.Add(this.groupDoorControl);
            // 
            // toolStrip4
            // 
            this.toolStrip4.Name = "toolStrip4";
            this.toolStrip4.Items.Add(this.tsbGetDoor);
            this.toolStrip4.Items.Add(this.tsbSetDoor);
            this.toolStrip4.Items.Add(this.tsbGetDoorIOStatus);
            this.toolStrip4.Items.Add(this.tsbSelectDoorNumber);
            this.toolStrip4.Items.Add(this.toolStripButton4);
            // 
            // tsbGetDoor
            // 
            this.tsbGetDoor.Name = "tsbGetDoor";
            this.tsbGetDoor.Text = "tsbGetDoor";
            this.tsbGetDoor.Click += new System.EventHandler(this.tsbGetDoor_Click);
            // 
            // tsbSetDoor
            // 
            this.tsbSetDoor.Name = "tsbSetDoor";
            this.tsbSetDoor.Text = "tsbSetDoor";
            this.tsbSetDoor.Click += new System.EventHandler(this.tsbSetDoor_Click);
            // 
            // tsbGetDoorIOStatus
            // 
            this.tsbGetDoorIOStatus.Name = "tsbGetDoorIOStatus";
            this.tsbGetDoorIOStatus.Text = "tsbGetDoorIOStatus";
            // 
            // groupDoorIOParam
            // 
            this.groupDoorIOParam.Name = "groupDoorIOParam";
            this.groupDoorIOParam.Text = "groupDoorIOParam";
            this.groupDoorIOParam.Location = new System.Drawing.Point(8, 28);
            this.groupDoorIOParam.Size = new System.Drawing.Size(600, 260);
            this.groupDoorIOParam.Controls.Add(this.groupRelayAction);
            this.groupDoorIOParam.Controls.Add(this.DoorDetectTime_Lab);
            this.groupDoorIOParam.Controls.Add(this.uni2104_07);
            this.groupDoorIOParam.Controls.Add(this.DoorAlarmMode_Lab);
            this.groupDoorIOParam.Controls.Add(this.uni2104_08);
            this.groupDoorIOParam.Controls.Add(this.uni2104_05);
            this.groupDoorIOParam.Controls.Add(this.groupCaseSenor);
            this.groupDoorIOParam.Controls.Add(this.uni2104_04);
            this.groupDoorIOParam.Controls.Add(this.groupOpenButton);
            this.groupDoorIOParam.Controls.Add(this.uni2104_06);
            this.groupDoorIOParam.Controls.Add(this.DoorOpenSensor_Lab);
            this.groupDoorIOParam.Controls.Add(this.groupAlarmAction);
            this.groupDoorIOParam.Controls.Add(this.groupDoorAction);
            // 
            // groupBox2
            // 
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Text = "groupBox2";
            this.groupBox2.Location = new System.Drawing.Point(8, 298);
            this.groupBox2.Size = new System.Drawing.Size(300, 90);
            this.groupBox2.Controls.Add(this.comboBox2);
            this.groupBox2.Controls.Add(this.comboBox1);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label4);
            // 
            // comboBox2
            // 
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Location = new System.Drawing.Point(8, 28);
            // 
            // comboBox1
            // 
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Location = new System.Drawing.Point(148, 28);
            // 
            // label3
            // 
            this.label3.Name = "label3";
            this.label3.Text = "label3";
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 56);
            // 
            // label4
            // 
            this.label4.Name = "label4";
            this.label4.Text = "label4";
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(148, 56);
            // 
            // groupRelayAction
            // 
            this.groupRelayAction.Name = "groupRelayAction";
            this.groupRelayAction.Text = "groupRelayAction";
            this.groupRelayAction.Location = new System.Drawing.Point(8, 28);
            this.groupRelayAction.Size = new System.Drawing.Size(280, 80);
            this.groupRelayAction.Controls.Add(this.uni2104_09_1);
            this.groupRelayAction.Controls.Add(this.uni2104_09);
            this.groupRelayAction.Controls.Add(this.txtRelayActionMode);
            this.groupRelayAction.Controls.Add(this.txtRelayActionTime);
            // 
            // uni2104_09_1
            // 
            this.uni2104_09_1.Name = "uni2104_09_1";
            this.uni2104_09_1.Location = new System.Drawing.Point(8, 28);
            this.uni2104_09_1.DecimalPlaces = 1;
            this.uni2104_09_1.Maximum = 6553.5M;
            // 
            // uni2104_09
            // 
            this.uni2104_09.Name = "uni2104_09";
            this.uni2104_09.Location = new System.Drawing.Point(138, 28);
            // 
            // txtRelayActionMode
            // 
            this.txtRelayActionMode.Name = "txtRelayActionMode";
            this.txtRelayActionMode.Text = "txtRelayActionMode";
            this.txtRelayActionMode.AutoSize = true;
            this.txtRelayActionMode.Location = new System.Drawing.Point(8, 56);
            // 
            // txtRelayActionTime
            // 
            this.txtRelayActionTime.Name = "txtRelayActionTime";
            this.txtRelayActionTime.Text = "txtRelayActionTime";
            this.txtRelayActionTime.AutoSize = true;
            this.txtRelayActionTime.Location = new System.Drawing.Point(138, 56);
            // 
            // DoorDetectTime_Lab
            // 
            this.DoorDetectTime_Lab.Name = "DoorDetectTime_Lab";
            this.DoorDetectTime_Lab.Text = "DoorDetectTime_Lab";
            this.DoorDetectTime_Lab.AutoSize = true;
            this.DoorDetectTime_Lab.Location = new System.Drawing.Point(298, 28);
            // 
            // uni2104_07
            // 
            this.uni2104_07.Name = "uni2104_07";
            this.uni2104_07.Location = new System.Drawing.Point(8, 56);
            this.uni2104_07.DecimalPlaces = 1;
            this.uni2104_07.Maximum = 6553.5M;
            // 
            // DoorAlarmMode_Lab
            // 
            this.DoorAlarmMode_Lab.Name = "DoorAlarmMode_Lab";
            this.DoorAlarmMode_Lab.Text = "DoorAlarmMode_Lab";
            this.DoorAlarmMode_Lab.AutoSize = true;
            this.DoorAlarmMode_Lab.Location = new System.Drawing.Point(298, 56);
            // 
            // uni2104_08
            // 
            this.uni2104_08.Name = "uni2104_08";
            this.uni2104_08.Location = new System.Drawing.Point(8, 84);
            // 
            // uni2104_05
            // 
            this.uni2104_05.Name = "uni2104_05";
            this.uni2104_05.Location = new System.Drawing.Point(298, 84);
            // 
            // groupCaseSenor
            // 
            this.groupCaseSenor.Name = "groupCaseSenor";
            this.groupCaseSenor.Text = "groupCaseSenor";
            this.groupCaseSenor.AutoSize = true;
            this.groupCaseSenor.Location = new System.Drawing.Point(8, 112);
            // 
            // uni2104_04
            // 
            this.uni2104_04.Name = "uni2104_04";
            this.uni2104_04.Location = new System.Drawing.Point(298, 112);
            // 
            // groupOpenButton
            // 
            this.groupOpenButton.Name = "groupOpenButton";
            this.groupOpenButton.Text = "groupOpenButton";
            this.groupOpenButton.AutoSize = true;
            this.groupOpenButton.Location = new System.Drawing.Point(8, 140);
            // 
            // uni2104_06
            // 
            this.uni2104_06.Name = "uni2104_06";
            this.uni2104_06.Location = new System.Drawing.Point(298, 140);
            // 
            // DoorOpenSensor_Lab
            // 
            this.DoorOpenSensor_Lab.Name = "DoorOpenSensor_Lab";
            this.DoorOpenSensor_Lab.Text = "DoorOpenSensor_Lab";
            this.DoorOpenSensor_Lab.AutoSize = true;
            this.DoorOpenSensor_Lab.Location = new System.Drawing.Point(8, 168);
            // 
            // groupAlarmAction
            // 
            this.groupAlarmAction.Name = "groupAlarmAction";
            this.groupAlarmAction.Text = "groupAlarmAction";
            this.groupAlarmAction.Location = new System.Drawing.Point(298, 168);
            this.groupAlarmAction.Size = new System.Drawing.Size(280, 80);
            this.groupAlarmAction.Controls.Add(this.uni2104_03_0);
            this.groupAlarmAction.Controls.Add(this.txtAlarmActionMode);
            this.groupAlarmAction.Controls.Add(this.txtAlarmActionTime);
            this.groupAlarmAction.Controls.Add(this.uni2104_03_1);
            // 
            // uni2104_03_0
            // 
            this.uni2104_03_0.Name = "uni2104_03_0";
            this.uni2104_03_0.Location = new System.Drawing.Point(8, 28);
            this.uni2104_03_0.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uni2104_03_0.Items.AddRange(new object[] { "0", "1", "2" });
            this.uni2104_03_0.SelectedIndexChanged += new System.EventHandler(this.uni2104_03_0_SelectedIndexChanged);
            // 
            // txtAlarmActionMode
            // 
            this.txtAlarmActionMode.Name = "txtAlarmActionMode";
            this.txtAlarmActionMode.Text = "txtAlarmActionMode";
            this.txtAlarmActionMode.AutoSize = true;
            this.txtAlarmActionMode.Location = new System.Drawing.Point(138, 28);
            // 
            // txtAlarmActionTime
            // 
            this.txtAlarmActionTime.Name = "txtAlarmActionTime";
            this.txtAlarmActionTime.Text = "txtAlarmActionTime";
            this.txtAlarmActionTime.AutoSize = true;
            this.txtAlarmActionTime.Location = new System.Drawing.Point(8, 56);
            // 
            // uni2104_03_1
            // 
            this.uni2104_03_1.Name = "uni2104_03_1";
            this.uni2104_03_1.Location = new System.Drawing.Point(138, 56);
            this.uni2104_03_1.DecimalPlaces = 1;
            this.uni2104_03_1.Maximum = 6553.5M;
            // 
            // groupDoorAction
            // 
            this.groupDoorAction.Name = "groupDoorAction";
            this.groupDoorAction.Text = "groupDoorAction";
            this.groupDoorAction.Location = new System.Drawing.Point(8, 196);
            this.groupDoorAction.Size = new System.Drawing.Size(280, 80);
            this.groupDoorAction.Controls.Add(this.uni2104_02_0);
            this.groupDoorAction.Controls.Add(this.txtDoorActionMode);
            this.groupDoorAction.Controls.Add(this.txtDoorActionTime);
            this.groupDoorAction.Controls.Add(this.uni2104_02_1);
            // 
            // uni2104_02_0
            // 
            this.uni2104_02_0.Name = "uni2104_02_0";
            this.uni2104_02_0.Location = new System.Drawing.Point(8, 28);
            this.uni2104_02_0.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uni2104_02_0.Items.AddRange(new object[] { "0", "1" });
            this.uni2104_02_0.SelectedIndexChanged += new System.EventHandler(this.uni2104_02_0_SelectedIndexChanged);
            // 
            // txtDoorActionMode
            // 
            this.txtDoorActionMode.Name = "txtDoorActionMode";
            this.txtDoorActionMode.Text = "txtDoorActionMode";
            this.txtDoorActionMode.AutoSize = true;
            this.txtDoorActionMode.Location = new System.Drawing.Point(138, 28);
            // 
            // txtDoorActionTime
            // 
            this.txtDoorActionTime.Name = "txtDoorActionTime";
            this.txtDoorActionTime.Text = "txtDoorActionTime";
            this.txtDoorActionTime.AutoSize = true;
            this.txtDoorActionTime.Location = new System.Drawing.Point(8, 56);
            // 
            // uni2104_02_1
            // 
            this.uni2104_02_1.Name = "uni2104_02_1";
            this.uni2104_02_1.Location = new System.Drawing.Point(138, 56);
            this.uni2104_02_1.DecimalPlaces = 1;
            this.uni2104_02_1.Maximum = 6553.5M;
            // 
            // groupDoorControl
            // 
            this.groupDoorControl.Name = "groupDoorControl";
            this.groupDoorControl.Text = "groupDoorControl";
            this.groupDoorControl.Location = new System.Drawing.Point(620, 28);
            this.groupDoorControl.Size = new System.Drawing.Size(600, 560);
            this.groupDoorControl.Controls.Add(this.uni2107_23);
            this.groupDoorControl.Controls.Add(this.uni2107_19);
            this.groupDoorControl.Controls.Add(this.uni2107_13);
            this.groupDoorControl.Controls.Add(this.uni2107_12);
            this.groupDoorControl.Controls.Add(this.uni2107_11);
            this.groupDoorControl.Controls.Add(this.groupSlaveReader);
            this.groupDoorControl.Controls.Add(this.txt2107_19);
            this.groupDoorControl.Controls.Add(this.txt2107_13);
            this.groupDoorControl.Controls.Add(this.txt2107_12);
            this.groupDoorControl.Controls.Add(this.txt2107_11);
            this.groupDoorControl.Controls.Add(this.uni2107_10);
            this.groupDoorControl.Controls.Add(this.txt2107_10);
            this.groupDoorControl.Controls.Add(this.uni2107_09);
            this.groupDoorControl.Controls.Add(this.txt2107_09);
            this.groupDoorControl.Controls.Add(this.uni2107_18);
            this.groupDoorControl.Controls.Add(this.txt2107_18);
            this.groupDoorControl.Controls.Add(this.uni2107_06);
            this.groupDoorControl.Controls.Add(this.txt2107_06);
            this.groupDoorControl.Controls.Add(this.uni2107_02);
            this.groupDoorControl.Controls.Add(this.txt2107_02);
            this.groupDoorControl.Controls.Add(this.uni2107_16);
            this.groupDoorControl.Controls.Add(this.uni2107_15);
            this.groupDoorControl.Controls.Add(this.uni2107_14);
            this.groupDoorControl.Controls.Add(this.uni2107_05);
            this.groupDoorControl.Controls.Add(this.uni2107_04);
            this.groupDoorControl.Controls.Add(this.uni2107_03);
            this.groupDoorControl.Controls.Add(this.groupCardMode);
            this.groupDoorControl.Controls.Add(this.txt2107_17);
            this.groupDoorControl.Controls.Add(this.uni2107_7);
            this.groupDoorControl.Controls.Add(this.uni2107_08);
            this.groupDoorControl.Controls.Add(this.txt2107_08);
            this.groupDoorControl.Controls.Add(this.uni2107_24);
            this.groupDoorControl.Controls.Add(this.txt2107_26);
            this.groupDoorControl.Controls.Add(this.uni2107_26);
            this.groupDoorControl.Controls.Add(this.uni2107_25);
            this.groupDoorControl.Controls.Add(this.txt2107_25);
            // 
            // uni2107_23
            // 
            this.uni2107_23.Name = "uni2107_23";
            this.uni2107_23.Text = "uni2107_23";
            this.uni2107_23.AutoSize = true;
            this.uni2107_23.Location = new System.Drawing.Point(8, 28);
            // 
            // uni2107_19
            // 
            this.uni2107_19.Name = "uni2107_19";
            this.uni2107_19.Location = new System.Drawing.Point(298, 28);
            this.uni2107_19.Maximum = 255;
            // 
            // uni2107_13
            // 
            this.uni2107_13.Name = "uni2107_13";
            this.uni2107_13.Location = new System.Drawing.Point(8, 56);
            // 
            // uni2107_12
            // 
            this.uni2107_12.Name = "uni2107_12";
            this.uni2107_12.Location = new System.Drawing.Point(298, 56);
            // 
            // uni2107_11
            // 
            this.uni2107_11.Name = "uni2107_11";
            this.uni2107_11.Location = new System.Drawing.Point(8, 84);
            // 
            // groupSlaveReader
            // 
            this.groupSlaveReader.Name = "groupSlaveReader";
            this.groupSlaveReader.Text = "groupSlaveReader";
            this.groupSlaveReader.Location = new System.Drawing.Point(298, 84);
            this.groupSlaveReader.Size = new System.Drawing.Size(280, 80);
            this.groupSlaveReader.Controls.Add(this.uni2107_20_3);
            this.groupSlaveReader.Controls.Add(this.uni2107_20_2);
            this.groupSlaveReader.Controls.Add(this.uni2107_20_1);
            this.groupSlaveReader.Controls.Add(this.uni2107_20_0);
            // 
            // uni2107_20_3
            // 
            this.uni2107_20_3.Name = "uni2107_20_3";
            this.uni2107_20_3.Text = "uni2107_20_3";
            this.uni2107_20_3.AutoSize = true;
            this.uni2107_20_3.Location = new System.Drawing.Point(8, 28);
            // 
            // uni2107_20_2
            // 
            this.uni2107_20_2.Name = "uni2107_20_2";
            this.uni2107_20_2.Text = "uni2107_20_2";
            this.uni2107_20_2.AutoSize = true;
            this.uni2107_20_2.Location = new System.Drawing.Point(138, 28);
            // 
            // uni2107_20_1
            // 
            this.uni2107_20_1.Name = "uni2107_20_1";
            this.uni2107_20_1.Text = "uni2107_20_1";
            this.uni2107_20_1.AutoSize = true;
            this.uni2107_20_1.Location = new System.Drawing.Point(8, 56);
            // 
            // uni2107_20_0
            // 
            this.uni2107_20_0.Name = "uni2107_20_0";
            this.uni2107_20_0.Text = "uni2107_20_0";
            this.uni2107_20_0.AutoSize = true;
            this.uni2107_20_0.Location = new System.Drawing.Point(138, 56);
            // 
            // txt2107_19
            // 
            this.txt2107_19.Name = "txt2107_19";
            this.txt2107_19.Text = "txt2107_19";
            this.txt2107_19.AutoSize = true;
            this.txt2107_19.Location = new System.Drawing.Point(8, 112);
            // 
            // txt2107_13
            // 
            this.txt2107_13.Name = "txt2107_13";
            this.txt2107_13.Text = "txt2107_13";
            this.txt2107_13.AutoSize = true;
            this.txt2107_13.Location = new System.Drawing.Point(298, 112);
            // 
            // txt2107_12
            // 
            this.txt2107_12.Name = "txt2107_12";
            this.txt2107_12.Text = "txt2107_12";
            this.txt2107_12.AutoSize = true;
            this.txt2107_12.Location = new System.Drawing.Point(8, 140);
            // 
            // txt2107_11
            // 
            this.txt2107_11.Name = "txt2107_11";
            this.txt2107_11.Text = "txt2107_11";
            this.txt2107_11.AutoSize = true;
            this.txt2107_11.Location = new System.Drawing.Point(298, 140);
            // 
            // uni2107_10
            // 
            this.uni2107_10.Name = "uni2107_10";
            this.uni2107_10.Location = new System.Drawing.Point(8, 168);
            // 
            // txt2107_10
            // 
            this.txt2107_10.Name = "txt2107_10";
            this.txt2107_10.Text = "txt2107_10";
            this.txt2107_10.AutoSize = true;
            this.txt2107_10.Location = new System.Drawing.Point(298, 168);
            // 
            // uni2107_09
            // 
            this.uni2107_09.Name = "uni2107_09";
            this.uni2107_09.Location = new System.Drawing.Point(8, 196);
            // 
            // txt2107_09
            // 
            this.txt2107_09.Name = "txt2107_09";
            this.txt2107_09.Text = "txt2107_09";
            this.txt2107_09.AutoSize = true;
            this.txt2107_09.Location = new System.Drawing.Point(298, 196);
            // 
            // uni2107_18
            // 
            this.uni2107_18.Name = "uni2107_18";
            this.uni2107_18.Location = new System.Drawing.Point(8, 224);
            // 
            // txt2107_18
            // 
            this.txt2107_18.Name = "txt2107_18";
            this.txt2107_18.Text = "txt2107_18";
            this.txt2107_18.AutoSize = true;
            this.txt2107_18.Location = new System.Drawing.Point(298, 224);
            // 
            // uni2107_06
            // 
            this.uni2107_06.Name = "uni2107_06";
            this.uni2107_06.Location = new System.Drawing.Point(8, 252);
            // 
            // txt2107_06
            // 
            this.txt2107_06.Name = "txt2107_06";
            this.txt2107_06.Text = "txt2107_06";
            this.txt2107_06.AutoSize = true;
            this.txt2107_06.Location = new System.Drawing.Point(298, 252);
            // 
            // uni2107_02
            // 
            this.uni2107_02.Name = "uni2107_02";
            this.uni2107_02.Location = new System.Drawing.Point(8, 280);
            // 
            // txt2107_02
            // 
            this.txt2107_02.Name = "txt2107_02";
            this.txt2107_02.Text = "txt2107_02";
            this.txt2107_02.AutoSize = true;
            this.txt2107_02.Location = new System.Drawing.Point(298, 280);
            // 
            // uni2107_16
            // 
            this.uni2107_16.Name = "uni2107_16";
            this.uni2107_16.Text = "uni2107_16";
            this.uni2107_16.AutoSize = true;
            this.uni2107_16.Location = new System.Drawing.Point(8, 308);
            this.uni2107_16.CheckedChanged += new System.EventHandler(this.uni2107_16_CheckedChanged);
            // 
            // uni2107_15
            // 
            this.uni2107_15.Name = "uni2107_15";
            this.uni2107_15.Text = "uni2107_15";
            this.uni2107_15.AutoSize = true;
            this.uni2107_15.Location = new System.Drawing.Point(298, 308);
            // 
            // uni2107_14
            // 
            this.uni2107_14.Name = "uni2107_14";
            this.uni2107_14.Text = "uni2107_14";
            this.uni2107_14.AutoSize = true;
            this.uni2107_14.Location = new System.Drawing.Point(8, 336);
            // 
            // uni2107_05
            // 
            this.uni2107_05.Name = "uni2107_05";
            this.uni2107_05.Text = "uni2107_05";
            this.uni2107_05.AutoSize = true;
            this.uni2107_05.Location = new System.Drawing.Point(298, 336);
            // 
            // uni2107_04
            // 
            this.uni2107_04.Name = "uni2107_04";
            this.uni2107_04.Text = "uni2107_04";
            this.uni2107_04.AutoSize = true;
            this.uni2107_04.Location = new System.Drawing.Point(8, 364);
            // 
            // uni2107_03
            // 
            this.uni2107_03.Name = "uni2107_03";
            this.uni2107_03.Text = "uni2107_03";
            this.uni2107_03.AutoSize = true;
            this.uni2107_03.Location = new System.Drawing.Point(298, 364);
            // 
            // groupCardMode
            // 
            this.groupCardMode.Name = "groupCardMode";
            this.groupCardMode.Text = "groupCardMode";
            this.groupCardMode.Location = new System.Drawing.Point(8, 392);
            this.groupCardMode.Size = new System.Drawing.Size(280, 80);
            this.groupCardMode.Controls.Add(this.uni2107_17_2);
            this.groupCardMode.Controls.Add(this.uni2107_17_1);
            this.groupCardMode.Controls.Add(this.uni2107_17_0);
            // 
            // uni2107_17_2
            // 
            this.uni2107_17_2.Name = "uni2107_17_2";
            this.uni2107_17_2.Text = "uni2107_17_2";
            this.uni2107_17_2.AutoSize = true;
            this.uni2107_17_2.Location = new System.Drawing.Point(8, 28);
            // 
            // uni2107_17_1
            // 
            this.uni2107_17_1.Name = "uni2107_17_1";
            this.uni2107_17_1.Text = "uni2107_17_1";
            this.uni2107_17_1.AutoSize = true;
            this.uni2107_17_1.Location = new System.Drawing.Point(138, 28);
            // 
            // uni2107_17_0
            // 
            this.uni2107_17_0.Name = "uni2107_17_0";
            this.uni2107_17_0.Text = "uni2107_17_0";
            this.uni2107_17_0.AutoSize = true;
            this.uni2107_17_0.Location = new System.Drawing.Point(8, 56);
            // 
            // tsbSelectDoorNumber
            // 
            this.tsbSelectDoorNumber.Name = "tsbSelectDoorNumber";
            this.tsbSelectDoorNumber.Items.AddRange(new object[] { "1", "2", "3", "4" });
            this.tsbSelectDoorNumber.SelectedIndexChanged += new System.EventHandler(this.tsbSelectDoorNumber_SelectedIndexChanged);
            // 
            // txt2107_17
            // 
            this.txt2107_17.Name = "txt2107_17";
            this.txt2107_17.Text = "txt2107_17";
            this.txt2107_17.Location = new System.Drawing.Point(298, 392);
            this.txt2107_17.Size = new System.Drawing.Size(280, 80);
            this.txt2107_17.Controls.Add(this.radioButton1);
            this.txt2107_17.Controls.Add(this.radioButton2);
            this.txt2107_17.Controls.Add(this.radioButton3);
            // 
            // radioButton1
            // 
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Text = "radioButton1";
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new System.Drawing.Point(8, 28);
            // 
            // radioButton2
            // 
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Text = "radioButton2";
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(138, 28);
            // 
            // radioButton3
            // 
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Text = "radioButton3";
            this.radioButton3.AutoSize = true;
            this.radioButton3.Location = new System.Drawing.Point(8, 56);
            // 
            // uni2107_7
            // 
            this.uni2107_7.Name = "uni2107_7";
            this.uni2107_7.Text = "uni2107_7";
            this.uni2107_7.AutoSize = true;
            this.uni2107_7.Location = new System.Drawing.Point(8, 420);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Items.Add(this.toolStripButton2);
            this.toolStrip1.Items.Add(this.toolStripButton3);
            this.toolStrip1.Items.Add(this.toolStripButton10);
            this.toolStrip1.Items.Add(this.toolStripButton9);
            this.toolStrip1.Items.Add(this.toolStripSeparator1);
            this.toolStrip1.Items.Add(this.toolStripSeparator2);
            this.toolStrip1.Items.Add(this.toolStripLabel1);
            this.toolStrip1.Items.Add(this.toolStripLabel2);
            this.toolStrip1.Items.Add(this.tsbDoorSelect);
            this.toolStrip1.Items.Add(this.toolStripSeparator3);
            this.toolStrip1.Items.Add(this.tsbDataSelect);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Text = "toolStripButton2";
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Text = "toolStripButton3";
            // 
            // tabPage5
            // 
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Text = "tabPage5";
            this.tabPage5.UseVisualStyleBackColor = true;
            this.tabPage5.AutoScroll = true;
            this.tabPage5.Controls.Add(this.toolStrip3);
            this.tabPage5.Controls.Add(this.groupBox3);
            // 
            // toolStrip3
            // 
            this.toolStrip3.Name = "toolStrip3";
            this.toolStrip3.Items.Add(this.tsbReaderGet);
            this.toolStrip3.Items.Add(this.tsbReaderSetAll);
            this.toolStrip3.Items.Add(this.tsbCombReader);
            this.toolStrip3.Items.Add(this.tsbReaderSetOne);
            // 
            // tsbReaderGet
            // 
            this.tsbReaderGet.Name = "tsbReaderGet";
            this.tsbReaderGet.Text = "tsbReaderGet";
            this.tsbReaderGet.Click += new System.EventHandler(this.tsbReaderGet_Click);
            // 
            // tsbReaderSetAll
            // 
            this.tsbReaderSetAll.Name = "tsbReaderSetAll";
            this.tsbReaderSetAll.Text = "tsbReaderSetAll";
            this.tsbReaderSetAll.Click += new System.EventHandler(this.tsbReaderSetAll_Click);
            // 
            // tsbCombReader
            // 
            this.tsbCombReader.Name = "tsbCombReader";
            this.tsbCombReader.Items.AddRange(new object[] { "1", "2", "3", "4", "5", "6", "7", "8" });
            // 
            // ucReaderW4_014
            // 
            this.ucReaderW4_014.Name = "ucReaderW4_014";
            this.ucReaderW4_014.Text = "ucReaderW4_014";
            this.ucReaderW4_014.AutoSize = true;
            this.ucReaderW4_014.Location = new System.Drawing.Point(8, 28);
            // 
            // ucReaderW4_013
            // 
            this.ucReaderW4_013.Name = "ucReaderW4_013";
            this.ucReaderW4_013.Text = "ucReaderW4_013";
            this.ucReaderW4_013.AutoSize = true;
            this.ucReaderW4_013.Location = new System.Drawing.Point(298, 28);
            // 
            // ucReaderW4_012
            // 
            this.ucReaderW4_012.Name = "ucReaderW4_012";
            this.ucReaderW4_012.Text = "ucReaderW4_012";
            this.ucReaderW4_012.AutoSize = true;
            this.ucReaderW4_012.Location = new System.Drawing.Point(8, 56);
            // 
            // ucReaderW4_011
            // 
            this.ucReaderW4_011.Name = "ucReaderW4_011";
            this.ucReaderW4_011.Text = "ucReaderW4_011";
            this.ucReaderW4_011.AutoSize = true;
            this.ucReaderW4_011.Location = new System.Drawing.Point(298, 56);
            // 
            // ucReaderW4_010
            // 
            this.ucReaderW4_010.Name = "ucReaderW4_010";
            this.ucReaderW4_010.Text = "ucReaderW4_010";
            this.ucReaderW4_010.AutoSize = true;
            this.ucReaderW4_010.Location = new System.Drawing.Point(8, 84);
            // 
            // ucReaderW4_017
            // 
            this.ucReaderW4_017.Name = "ucReaderW4_017";
            this.ucReaderW4_017.Text = "ucReaderW4_017";
            this.ucReaderW4_017.AutoSize = true;
            this.ucReaderW4_017.Location = new System.Drawing.Point(298, 84);
            // 
            // ucReaderW4_015
            // 
            this.ucReaderW4_015.Name = "ucReaderW4_015";
            this.ucReaderW4_015.Text = "ucReaderW4_015";
            this.ucReaderW4_015.AutoSize = true;
            this.ucReaderW4_015.Location = new System.Drawing.Point(8, 112);
            // 
            // groupBox3
            // 
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Text = "groupBox3";
            this.groupBox3.Location = new System.Drawing.Point(8, 28);
            this.groupBox3.Size = new System.Drawing.Size(600, 300);
            this.groupBox3.Controls.Add(this.ucReaderW4_014);
            this.groupBox3.Controls.Add(this.ucReaderW4_013);
            this.groupBox3.Controls.Add(this.ucReaderW4_012);
            this.groupBox3.Controls.Add(this.ucReaderW4_011);
            this.groupBox3.Controls.Add(this.ucReaderW4_010);
            this.groupBox3.Controls.Add(this.ucReaderW4_017);
            this.groupBox3.Controls.Add(this.ucReaderW4_015);
            this.groupBox3.Controls.Add(this.ucReaderW24);
            this.groupBox3.Controls.Add(this.lblReaderW24);
            this.groupBox3.Controls.Add(this.lblReaderW22);
            this.groupBox3.Controls.Add(this.ucReaderW22);
            this.groupBox3.Controls.Add(this.ucReaderW25);
            this.groupBox3.Controls.Add(this.lblReaderW25);
            // 
            // ucReaderW24
            // 
            this.ucReaderW24.Name = "ucReaderW24";
            this.ucReaderW24.Location = new System.Drawing.Point(298, 112);
            this.ucReaderW24.Maximum = 255;
            // 
            // lblReaderW24
            // 
            this.lblReaderW24.Name = "lblReaderW24";
            this.lblReaderW24.Text = "lblReaderW24";
            this.lblReaderW24.AutoSize = true;
            this.lblReaderW24.Location = new System.Drawing.Point(8, 140);
            // 
            // lblReaderW22
            // 
            this.lblReaderW22.Name = "lblReaderW22";
            this.lblReaderW22.Text = "lblReaderW22";
            this.lblReaderW22.AutoSize = true;
            this.lblReaderW22.Location = new System.Drawing.Point(298, 140);
            // 
            // ucReaderW22
            // 
            this.ucReaderW22.Name = "ucReaderW22";
            this.ucReaderW22.Location = new System.Drawing.Point(8, 168);
            // 
            // toolStrip5
            // 
            this.toolStrip5.Name = "toolStrip5";
            this.toolStrip5.Items.Add(this.toolStripButton6);
            this.toolStrip5.Items.Add(this.toolStripButton7);
            this.toolStrip5.Items.Add(this.toolStripButton8);
            // 
            // toolStripButton6
            // 
            this.toolStripButton6.Name = "toolStripButton6";
            this.toolStripButton6.Text = "toolStripButton6";
            this.toolStripButton6.Click += new System.EventHandler(this.toolStripButton6_Click);
            // 
            // toolStripButton7
            // 
            this.toolStripButton7.Name = "toolStripButton7";
            this.toolStripButton7.Text = "toolStripButton7";
            this.toolStripButton7.Click += new System.EventHandler(this.toolStripButton7_Click);
            // 
            // toolStripButton8
            // 
            this.toolStripButton8.Name = "toolStripButton8";
            this.toolStripButton8.Text = "toolStripButton8";
            // 
            // dgvEventSet
            // 
            this.dgvEventSet.Name = "dgvEventSet";
            this.dgvEventSet.Location = new System.Drawing.Point(8, 258);
            this.dgvEventSet.Size = new System.Drawing.Size(600, 220);
            this.dgvEventSet.Columns.Add(this.EventSetName);
            this.dgvEventSet.Columns.Add(this.Column7);
            this.dgvEventSet.Columns.Add(this.Column8);
            this.dgvEventSet.AllowUserToAddRows = false;
            this.dgvEventSet.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvEventSet_CellDoubleClick);
            // 
            // toolStripButton10
            // 
            this.toolStripButton10.Name = "toolStripButton10";
            this.toolStripButton10.Text = "toolStripButton10";
            // 
            // toolStripButton9
            // 
            this.toolStripButton9.Name = "toolStripButton9";
            this.toolStripButton9.Text = "toolStripButton9";
            // 
            // ucReaderW25
            // 
            this.ucReaderW25.Name = "ucReaderW25";
            this.ucReaderW25.Location = new System.Drawing.Point(298, 168);
            this.ucReaderW25.Maximum = 255;
            // 
            // lblReaderW25
            // 
            this.lblReaderW25.Name = "lblReaderW25";
            this.lblReaderW25.Text = "lblReaderW25";
            this.lblReaderW25.AutoSize = true;
            this.lblReaderW25.Location = new System.Drawing.Point(8, 196);
            // 
            // tsbReaderSetOne
            // 
            this.tsbReaderSetOne.Name = "tsbReaderSetOne";
            this.tsbReaderSetOne.Text = "tsbReaderSetOne";
            this.tsbReaderSetOne.Click += new System.EventHandler(this.tsbReaderSetOne_Click);
            // 
            // listBox1
            // 
            this.listBox1.Name = "listBox1";
            this.listBox1.Location = new System.Drawing.Point(580, 240);
            this.listBox1.Size = new System.Drawing.Size(300, 220);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Text = "toolStripLabel1";
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Text = "toolStripLabel2";
            // 
            // tsbDoorSelect
            // 
            this.tsbDoorSelect.Name = "tsbDoorSelect";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // tsbDataSelect
            // 
            this.tsbDataSelect.Name = "tsbDataSelect";
            this.tsbDataSelect.Visible = false;
            // 
            // EventSetName
            // 
            this.EventSetName.Name = "EventSetName";
            this.EventSetName.HeaderText = "EventSetName";
            // 
            // Column7
            // 
            this.Column7.Name = "Column7";
            this.Column7.HeaderText = "Column7";
            // 
            // Column8
            // 
            this.Column8.Name = "Column8";
            this.Column8.HeaderText = "Column8";
            // 
            // uni2107_08
            // 
            this.uni2107_08.Name = "uni2107_08";
            this.uni2107_08.Location = new System.Drawing.Point(298, 420);
            // 
            // txt2107_08
            // 
            this.txt2107_08.Name = "txt2107_08";
            this.txt2107_08.Text = "txt2107_08";
            this.txt2107_08.AutoSize = true;
            this.txt2107_08.Location = new System.Drawing.Point(8, 448);
            // 
            // toolStripButton4
            // 
            this.toolStripButton4.Name = "toolStripButton4";
            this.toolStripButton4.Text = "toolStripButton4";
            this.toolStripButton4.Click += new System.EventHandler(this.toolStripButton4_Click);
            // 
            // button2
            // 
            this.button2.Name = "button2";
            this.button2.Text = "button2";
            this.button2.Location = new System.Drawing.Point(8, 28);
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Text = "groupBox4";
            this.groupBox4.Location = new System.Drawing.Point(8, 470);
            this.groupBox4.Size = new System.Drawing.Size(300, 90);
            this.groupBox4.Controls.Add(this.button2);
            this.groupBox4.Controls.Add(this.ck_2008_04);
            this.groupBox4.Controls.Add(this.ck_2008_02);
            this.groupBox4.Controls.Add(this.ck_2008_01);
            this.groupBox4.Visible = false;
            // 
            // ck_2008_04
            // 
            this.ck_2008_04.Name = "ck_2008_04";
            this.ck_2008_04.Text = "ck_2008_04";
            this.ck_2008_04.AutoSize = true;
            this.ck_2008_04.Location = new System.Drawing.Point(148, 28);
            // 
            // ck_2008_02
            // 
            this.ck_2008_02.Name = "ck_2008_02";
            this.ck_2008_02.Text = "ck_2008_02";
            this.ck_2008_02.AutoSize = true;
            this.ck_2008_02.Location = new System.Drawing.Point(8, 56);
            // 
            // ck_2008_01
            // 
            this.ck_2008_01.Name = "ck_2008_01";
            this.ck_2008_01.Text = "ck_2008_01";
            this.ck_2008_01.AutoSize = true;
            this.ck_2008_01.Location = new System.Drawing.Point(148, 56);
            // 
            // Column6
            // 
            this.Column6.Name = "Column6";
            this.Column6.HeaderText = "Column6";
            // 
            // Column4
            // 
            this.Column4.Name = "Column4";
            this.Column4.HeaderText = "Column4";
            // 
            // Column5
            // 
            this.Column5.Name = "Column5";
            this.Column5.HeaderText = "Column5";
            // 
            // uni2107_24
            // 
            this.uni2107_24.Name = "uni2107_24";
            this.uni2107_24.Text = "uni2107_24";
            this.uni2107_24.AutoSize = true;
            this.uni2107_24.Location = new System.Drawing.Point(298, 448);
            // 
            // txt2107_26
            // 
            this.txt2107_26.Name = "txt2107_26";
            this.txt2107_26.Text = "txt2107_26";
            this.txt2107_26.AutoSize = true;
            this.txt2107_26.Location = new System.Drawing.Point(8, 476);
            // 
            // uni2107_26
            // 
            this.uni2107_26.Name = "uni2107_26";
            this.uni2107_26.Location = new System.Drawing.Point(298, 476);
            this.uni2107_26.Maximum = 255;
            // 
            // uni2107_25
            // 
            this.uni2107_25.Name = "uni2107_25";
            this.uni2107_25.Location = new System.Drawing.Point(8, 504);
            // 
            // txt2107_25
            // 
            this.txt2107_25.Name = "txt2107_25";
            this.txt2107_25.Text = "txt2107_25";
            this.txt2107_25.AutoSize = true;
            this.txt2107_25.Location = new System.Drawing.Point(298, 504);
            // 
            // ucHAC4200N
            // 
            this.Controls.Add(this.panel1);
            this.Name = "ucHAC4200N";
            this.Size = new System.Drawing.Size(900, 620);
            this.Load += new System.EventHandler(this.ucRac4600_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvWiegand)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uni2001)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uni2104_09_1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uni2104_07)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uni2104_03_1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uni2104_02_1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uni2107_19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucReaderW24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEventSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucReaderW25)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uni2107_26)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnGcuAuthDownload;
        private System.Windows.Forms.Button btnTimeHoliday;
        private System.Windows.Forms.Button btnVersion;
        private System.Windows.Forms.Button btnAGCode;
        private System.Windows.Forms.Button btnAntiOn;
        private System.Windows.Forms.Button btnAntiOff;
        private System.Windows.Forms.Button btnResetAnti;
        private System.Windows.Forms.Button btnAutoDect;
        private System.Windows.Forms.Button btnExit;
    }
}
