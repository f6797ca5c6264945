/*
 * Builds the control's five-tab layout and attaches each control's event handlers.
 */
namespace WCLDevice24
{
    public partial class ucHTA500 {

        /// <summary>
        /// Layout stays suspended until every child is configured, then resumes once.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucHTA500));
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.progressBar2 = new System.Windows.Forms.ProgressBar();
            this.button9 = new System.Windows.Forms.Button();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.btnSetOtherParam_1 = new System.Windows.Forms.Button();
            this.btnGetOtherParam_1 = new System.Windows.Forms.Button();
            this.lblTDateTime = new System.Windows.Forms.Label();
            this.lbCtrlName = new System.Windows.Forms.Label();
            this.btnPcDateTime = new System.Windows.Forms.Button();
            this.btnMyDateTime = new System.Windows.Forms.Button();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.btnVersion = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.rbFpGetall = new System.Windows.Forms.RadioButton();
            this.txtCardNum = new System.Windows.Forms.TextBox();
            this.btnFPGet = new System.Windows.Forms.Button();
            this.rbFpGetOne = new System.Windows.Forms.RadioButton();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.pnlData = new System.Windows.Forms.Panel();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.uni2509_0004 = new System.Windows.Forms.ComboBox();
            this.uni2509_0003 = new System.Windows.Forms.ComboBox();
            this.RecordIllegal_Lab = new System.Windows.Forms.Label();
            this.uni2509_0002 = new System.Windows.Forms.ComboBox();
            this.MotherCard_Lab = new System.Windows.Forms.Label();
            this.uni2509_0001 = new System.Windows.Forms.TextBox();
            this.RelieveCode_Lab = new System.Windows.Forms.Label();
            this.CoerceCode_Lab = new System.Windows.Forms.Label();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.uni2103_0001 = new System.Windows.Forms.NumericUpDown();
            this.DoorRelayTime_Lab = new System.Windows.Forms.Label();
            this.DoorOpneBtn_Lab = new System.Windows.Forms.Label();
            this.uni2103_0004 = new System.Windows.Forms.ComboBox();
            this.uni2103_0006 = new System.Windows.Forms.ComboBox();
            this.DoorOpenSensor_Lab = new System.Windows.Forms.Label();
            this.gb2007 = new System.Windows.Forms.GroupBox();
            this.gb2005 = new System.Windows.Forms.GroupBox();
            this.uni2005_0001 = new System.Windows.Forms.NumericUpDown();
            this.uni2005_0002 = new System.Windows.Forms.ComboBox();
            this.uni2005_1 = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.uni2007_0008 = new System.Windows.Forms.CheckBox();
            this.uni2007_0007 = new System.Windows.Forms.CheckBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.uni2007_0006 = new System.Windows.Forms.NumericUpDown();
            this.uni2007_0004_1 = new System.Windows.Forms.RadioButton();
            this.uni2007_0004_0 = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.gb0003 = new System.Windows.Forms.GroupBox();
            this.uni2007_0003_5 = new System.Windows.Forms.RadioButton();
            this.uni2007_0003_4 = new System.Windows.Forms.RadioButton();
            this.uni2007_0003_3 = new System.Windows.Forms.RadioButton();
            this.uni2007_0003_2 = new System.Windows.Forms.RadioButton();
            this.uni2007_0003_1 = new System.Windows.Forms.RadioButton();
            this.uni2007_0003_0 = new System.Windows.Forms.RadioButton();
            this.gb0002 = new System.Windows.Forms.GroupBox();
            this.uni2007_0002_2 = new System.Windows.Forms.RadioButton();
            this.uni2007_0002_1 = new System.Windows.Forms.RadioButton();
            this.uni2007_0002_0 = new System.Windows.Forms.RadioButton();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbSetOtherParam = new System.Windows.Forms.ToolStripButton();
            this.tsbGetOtherParam = new System.Windows.Forms.ToolStripButton();
            this.btnSetOtherParam_2 = new System.Windows.Forms.Button();
            this.btnGetOtherParam_2 = new System.Windows.Forms.Button();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.pbell8 = new System.Windows.Forms.Panel();
            this.cbbell87 = new System.Windows.Forms.CheckBox();
            this.cbbell86 = new System.Windows.Forms.CheckBox();
            this.cbbell85 = new System.Windows.Forms.CheckBox();
            this.cbbell84 = new System.Windows.Forms.CheckBox();
            this.cbbell83 = new System.Windows.Forms.CheckBox();
            this.cbbell82 = new System.Windows.Forms.CheckBox();
            this.cbbell81 = new System.Windows.Forms.CheckBox();
            this.nBell8 = new System.Windows.Forms.NumericUpDown();
            this.mBell8 = new System.Windows.Forms.MaskedTextBox();
            this.cbBell8 = new System.Windows.Forms.CheckBox();
            this.pbell7 = new System.Windows.Forms.Panel();
            this.cbbell77 = new System.Windows.Forms.CheckBox();
            this.cbbell76 = new System.Windows.Forms.CheckBox();
            this.cbbell75 = new System.Windows.Forms.CheckBox();
            this.cbbell74 = new System.Windows.Forms.CheckBox();
            this.cbbell73 = new System.Windows.Forms.CheckBox();
            this.cbbell72 = new System.Windows.Forms.CheckBox();
            this.cbbell71 = new System.Windows.Forms.CheckBox();
            this.nBell7 = new System.Windows.Forms.NumericUpDown();
            this.mBell7 = new System.Windows.Forms.MaskedTextBox();
            this.cbBell7 = new System.Windows.Forms.CheckBox();
            this.pbell6 = new System.Windows.Forms.Panel();
            this.cbbell67 = new System.Windows.Forms.CheckBox();
            this.cbbell66 = new System.Windows.Forms.CheckBox();
            this.cbbell65 = new System.Windows.Forms.CheckBox();
            this.cbbell64 = new System.Windows.Forms.CheckBox();
            this.cbbell63 = new System.Windows.Forms.CheckBox();
            this.cbbell62 = new System.Windows.Forms.CheckBox();
            this.cbbell61 = new System.Windows.Forms.CheckBox();
            this.nBell6 = new System.Windows.Forms.NumericUpDown();
            this.mBell6 = new System.Windows.Forms.MaskedTextBox();
            this.cbBell6 = new System.Windows.Forms.CheckBox();
            this.pbell5 = new System.Windows.Forms.Panel();
            this.cbbell57 = new System.Windows.Forms.CheckBox();
            this.cbbell56 = new System.Windows.Forms.CheckBox();
            this.cbbell55 = new System.Windows.Forms.CheckBox();
            this.cbbell54 = new System.Windows.Forms.CheckBox();
            this.cbbell53 = new System.Windows.Forms.CheckBox();
            this.cbbell52 = new System.Windows.Forms.CheckBox();
            this.cbbell51 = new System.Windows.Forms.CheckBox();
            this.nBell5 = new System.Windows.Forms.NumericUpDown();
            this.mBell5 = new System.Windows.Forms.MaskedTextBox();
            this.cbBell5 = new System.Windows.Forms.CheckBox();
            this.btnBell_4 = new System.Windows.Forms.Button();
            this.btnBell_3 = new System.Windows.Forms.Button();
            this.btnBell_2 = new System.Windows.Forms.Button();
            this.btnBell_1 = new System.Windows.Forms.Button();
            this.pbell4 = new System.Windows.Forms.Panel();
            this.cbbell47 = new System.Windows.Forms.CheckBox();
            this.cbbell46 = new System.Windows.Forms.CheckBox();
            this.cbbell45 = new System.Windows.Forms.CheckBox();
            this.cbbell44 = new System.Windows.Forms.CheckBox();
            this.cbbell43 = new System.Windows.Forms.CheckBox();
            this.cbbell42 = new System.Windows.Forms.CheckBox();
            this.cbbell41 = new System.Windows.Forms.CheckBox();
            this.nBell4 = new System.Windows.Forms.NumericUpDown();
            this.mBell4 = new System.Windows.Forms.MaskedTextBox();
            this.cbBell4 = new System.Windows.Forms.CheckBox();
            this.pbell3 = new System.Windows.Forms.Panel();
            this.cbbell37 = new System.Windows.Forms.CheckBox();
            this.cbbell36 = new System.Windows.Forms.CheckBox();
            this.cbbell35 = new System.Windows.Forms.CheckBox();
            this.cbbell34 = new System.Windows.Forms.CheckBox();
            this.cbbell33 = new System.Windows.Forms.CheckBox();
            this.cbbell32 = new System.Windows.Forms.CheckBox();
            this.cbbell31 = new System.Windows.Forms.CheckBox();
            this.nBell3 = new System.Windows.Forms.NumericUpDown();
            this.mBell3 = new System.Windows.Forms.MaskedTextBox();
            this.cbBell3 = new System.Windows.Forms.CheckBox();
            this.pbell2 = new System.Windows.Forms.Panel();
            this.cbbell27 = new System.Windows.Forms.CheckBox();
            this.cbbell26 = new System.Windows.Forms.CheckBox();
            this.cbbell25 = new System.Windows.Forms.CheckBox();
            this.cbbell24 = new System.Windows.Forms.CheckBox();
            this.cbbell23 = new System.Windows.Forms.CheckBox();
            this.cbbell22 = new System.Windows.Forms.CheckBox();
            this.cbbell21 = new System.Windows.Forms.CheckBox();
            this.nBell2 = new System.Windows.Forms.NumericUpDown();
            this.mBell2 = new System.Windows.Forms.MaskedTextBox();
            this.cbBell2 = new System.Windows.Forms.CheckBox();
            this.lbweek6 = new System.Windows.Forms.Label();
            this.lbweek5 = new System.Windows.Forms.Label();
            this.lbweek4 = new System.Windows.Forms.Label();
            this.lbweek3 = new System.Windows.Forms.Label();
            this.lbweek2 = new System.Windows.Forms.Label();
            this.lbweek1 = new System.Windows.Forms.Label();
            this.lbweek7 = new System.Windows.Forms.Label();
            this.pbell1 = new System.Windows.Forms.Panel();
            this.cbbell17 = new System.Windows.Forms.CheckBox();
            this.cbbell16 = new System.Windows.Forms.CheckBox();
            this.cbbell15 = new System.Windows.Forms.CheckBox();
            this.cbbell14 = new System.Windows.Forms.CheckBox();
            this.cbbell13 = new System.Windows.Forms.CheckBox();
            this.cbbell12 = new System.Windows.Forms.CheckBox();
            this.cbbell11 = new System.Windows.Forms.CheckBox();
            this.nBell1 = new System.Windows.Forms.NumericUpDown();
            this.mBell1 = new System.Windows.Forms.MaskedTextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.cbBell1 = new System.Windows.Forms.CheckBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.btnShift_4 = new System.Windows.Forms.Button();
            this.btnShift_3 = new System.Windows.Forms.Button();
            this.btnShift_2 = new System.Windows.Forms.Button();
            this.btnShift_1 = new System.Windows.Forms.Button();
            this.cbShift7 = new System.Windows.Forms.CheckBox();
            this.cbShift8 = new System.Windows.Forms.CheckBox();
            this.pshift8 = new System.Windows.Forms.Panel();
            this.txtShift8 = new System.Windows.Forms.TextBox();
            this.mShift8 = new System.Windows.Forms.MaskedTextBox();
            this.cbShift6 = new System.Windows.Forms.CheckBox();
            this.pshift7 = new System.Windows.Forms.Panel();
            this.txtShift7 = new System.Windows.Forms.TextBox();
            this.mShift7 = new System.Windows.Forms.MaskedTextBox();
            this.cbShift5 = new System.Windows.Forms.CheckBox();
            this.pshift6 = new System.Windows.Forms.Panel();
            this.mShift6 = new System.Windows.Forms.MaskedTextBox();
            this.txtShift6 = new System.Windows.Forms.TextBox();
            this.pshift5 = new System.Windows.Forms.Panel();
            this.mShift5 = new System.Windows.Forms.MaskedTextBox();
            this.txtShift5 = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.cbShift2 = new System.Windows.Forms.CheckBox();
            this.pshift4 = new System.Windows.Forms.Panel();
            this.mShift4 = new System.Windows.Forms.MaskedTextBox();
            this.txtShift4 = new System.Windows.Forms.TextBox();
            this.pshift3 = new System.Windows.Forms.Panel();
            this.mShift3 = new System.Windows.Forms.MaskedTextBox();
            this.txtShift3 = new System.Windows.Forms.TextBox();
            this.pshift2 = new System.Windows.Forms.Panel();
            this.mShift2 = new System.Windows.Forms.MaskedTextBox();
            this.txtShift2 = new System.Windows.Forms.TextBox();
            this.pshift1 = new System.Windows.Forms.Panel();
            this.mShift1 = new System.Windows.Forms.MaskedTextBox();
            this.txtShift1 = new System.Windows.Forms.TextBox();
            this.cbShift4 = new System.Windows.Forms.CheckBox();
            this.cbShift3 = new System.Windows.Forms.CheckBox();
            this.cbShift1 = new System.Windows.Forms.CheckBox();
            this.uni2504 = new System.Windows.Forms.GroupBox();
            this.uni2504_000a = new ClassLibraryGroup.DraromexUC.HTA860.ucTimeOfDay();
            this.label16 = new System.Windows.Forms.Label();
            this.uni2504_0006_2 = new ClassLibraryGroup.DraromexUC.HTA860.ucTimeOfDay();
            this.uni2504_0006_1 = new ClassLibraryGroup.DraromexUC.HTA860.ucDateOfYear();
            this.lb_uni2504_0006 = new System.Windows.Forms.Label();
            this.uni2504_0002_2 = new ClassLibraryGroup.DraromexUC.HTA860.ucTimeOfDay();
            this.uni2504_0002_1 = new ClassLibraryGroup.DraromexUC.HTA860.ucDateOfYear();
            this.lb_uni2504_0002 = new System.Windows.Forms.Label();
            this.uni2504_0001 = new System.Windows.Forms.ComboBox();
            this.lb_uni2504_0001_1 = new System.Windows.Forms.Label();
            this.uni2504_0001_1 = new System.Windows.Forms.ComboBox();
            this.lb_uni2504_0001_2 = new System.Windows.Forms.Label();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.tsbGetShift = new System.Windows.Forms.ToolStripButton();
            this.tsbSetShift = new System.Windows.Forms.ToolStripButton();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.btnSetOtherParam_3 = new System.Windows.Forms.Button();
            this.btnGetOtherParam_3 = new System.Windows.Forms.Button();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.btnSetMifare = new System.Windows.Forms.Button();
            this.uc86MifareBack1 = new ClassLibraryGroup.DraromexUC.HTA860.uc86MifareBack();
            this.uc86MifareReader1 = new ClassLibraryGroup.DraromexUC.HTA860.uc86MifareReader();
            this.tabPage8 = new System.Windows.Forms.TabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbUSB4 = new System.Windows.Forms.RadioButton();
            this.txtFile3 = new System.Windows.Forms.TextBox();
            this.btnUSB2 = new System.Windows.Forms.Button();
            this.btnUSB4 = new System.Windows.Forms.Button();
            this.txtFile4 = new System.Windows.Forms.TextBox();
            this.rbUSB2 = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rbUSB1 = new System.Windows.Forms.RadioButton();
            this.txtFile1 = new System.Windows.Forms.TextBox();
            this.btnUSB1 = new System.Windows.Forms.Button();
            this.btnUSB3 = new System.Windows.Forms.Button();
            this.rbUSB3 = new System.Windows.Forms.RadioButton();
            this.txtFile2 = new System.Windows.Forms.TextBox();
            this.toolStrip3 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.tabControl1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.pnlData.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.groupBox9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uni2103_0001)).BeginInit();
            this.gb2007.SuspendLayout();
            this.gb2005.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uni2005_0001)).BeginInit();
            this.groupBox5.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uni2007_0006)).BeginInit();
            this.gb0003.SuspendLayout();
            this.gb0002.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.pbell8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nBell8)).BeginInit();
            this.pbell7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nBell7)).BeginInit();
            this.pbell6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nBell6)).BeginInit();
            this.pbell5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nBell5)).BeginInit();
            this.pbell4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nBell4)).BeginInit();
            this.pbell3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nBell3)).BeginInit();
            this.pbell2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nBell2)).BeginInit();
            this.pbell1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nBell1)).BeginInit();
            this.groupBox6.SuspendLayout();
            this.pshift8.SuspendLayout();
            this.pshift7.SuspendLayout();
            this.pshift6.SuspendLayout();
            this.pshift5.SuspendLayout();
            this.pshift4.SuspendLayout();
            this.pshift3.SuspendLayout();
            this.pshift2.SuspendLayout();
            this.pshift1.SuspendLayout();
            this.uni2504.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.tabPage7.SuspendLayout();
            this.tabPage8.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.toolStrip3.SuspendLayout();
            this.SuspendLayout();

            //
            // timer1
            //
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);

            //
            // openFileDialog1
            //
            this.openFileDialog1.FileName = "openFileDialog1";

            //
            // tabControl1
            //
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage7);
            this.tabControl1.Controls.Add(this.tabPage8);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(815, 488);
            this.tabControl1.TabIndex = 1;

            //
            // tabPage2
            //
            this.tabPage2.Controls.Add(this.progressBar2);
            this.tabPage2.Controls.Add(this.button9);
            this.tabPage2.Controls.Add(this.listBox1);
            this.tabPage2.Controls.Add(this.btnSetOtherParam_1);
            this.tabPage2.Controls.Add(this.btnGetOtherParam_1);
            this.tabPage2.Controls.Add(this.lblTDateTime);
            this.tabPage2.Controls.Add(this.lbCtrlName);
            this.tabPage2.Controls.Add(this.btnPcDateTime);
            this.tabPage2.Controls.Add(this.btnMyDateTime);
            this.tabPage2.Controls.Add(this.dateTimePicker1);
            this.tabPage2.Controls.Add(this.btnVersion);
            this.tabPage2.Controls.Add(this.groupBox3);
            this.tabPage2.Location = new System.Drawing.Point(4, 26);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(807, 458);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "一般參數1";
            this.tabPage2.UseVisualStyleBackColor = true;

            //
            // progressBar2
            //
            this.progressBar2.Location = new System.Drawing.Point(360, 165);
            this.progressBar2.Name = "progressBar2";
            this.progressBar2.Size = new System.Drawing.Size(340, 23);
            this.progressBar2.TabIndex = 75;

            //
            // button9
            //
            this.button9.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button9.ImageIndex = 6;
            this.button9.Location = new System.Drawing.Point(210, 197);
            this.button9.Margin = new System.Windows.Forms.Padding(4);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(166, 31);
            this.button9.TabIndex = 73;
            this.button9.Text = "電腦校時";
            this.button9.UseVisualStyleBackColor = true;
            this.button9.Visible = false;
            this.button9.Click += new System.EventHandler(this.button9_Click_1);

            //
            // listBox1
            //
            this.listBox1.FormattingEnabled = true;
            this.listBox1.ItemHeight = 16;
            this.listBox1.Location = new System.Drawing.Point(9, 197);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(189, 84);
            this.listBox1.TabIndex = 72;
            this.listBox1.Visible = false;

            //
            // btnSetOtherParam_1
            //
            this.btnSetOtherParam_1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSetOtherParam_1.Location = new System.Drawing.Point(534, 129);
            this.btnSetOtherParam_1.Margin = new System.Windows.Forms.Padding(4);
            this.btnSetOtherParam_1.Name = "btnSetOtherParam_1";
            this.btnSetOtherParam_1.Size = new System.Drawing.Size(166, 31);
            this.btnSetOtherParam_1.TabIndex = 69;
            this.btnSetOtherParam_1.Text = "設定一般參數";
            this.btnSetOtherParam_1.UseVisualStyleBackColor = true;
            this.btnSetOtherParam_1.Click += new System.EventHandler(this.btnOtherParam_Click);

            //
            // btnGetOtherParam_1
            //
            this.btnGetOtherParam_1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnGetOtherParam_1.Location = new System.Drawing.Point(360, 129);
            this.btnGetOtherParam_1.Margin = new System.Windows.Forms.Padding(4);
            this.btnGetOtherParam_1.Name = "btnGetOtherParam_1";
            this.btnGetOtherParam_1.Size = new System.Drawing.Size(166, 31);
            this.btnGetOtherParam_1.TabIndex = 70;
            this.btnGetOtherParam_1.Text = "讀取一般參數";
            this.btnGetOtherParam_1.UseVisualStyleBackColor = true;
            this.btnGetOtherParam_1.Click += new System.EventHandler(this.btnGetOtherParam_Click);

            //
            // lblTDateTime
            //
            this.lblTDateTime.AutoSize = true;
            this.lblTDateTime.Location = new System.Drawing.Point(258, 252);
            this.lblTDateTime.Name = "lblTDateTime";
            this.lblTDateTime.Size = new System.Drawing.Size(16, 17);
            this.lblTDateTime.TabIndex = 68;
            this.lblTDateTime.Text = "_";

            //
            // lbCtrlName
            //
            this.lbCtrlName.AutoSize = true;
            this.lbCtrlName.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbCtrlName.ForeColor = System.Drawing.Color.Blue;
            this.lbCtrlName.Location = new System.Drawing.Point(13, 10);
            this.lbCtrlName.Name = "lbCtrlName";
            this.lbCtrlName.Size = new System.Drawing.Size(17, 17);
            this.lbCtrlName.TabIndex = 71;
            this.lbCtrlName.Text = "_";

            //
            // btnPcDateTime
            //
            this.btnPcDateTime.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPcDateTime.ImageIndex = 6;
            this.btnPcDateTime.Location = new System.Drawing.Point(534, 90);
            this.btnPcDateTime.Margin = new System.Windows.Forms.Padding(4);
            this.btnPcDateTime.Name = "btnPcDateTime";
            this.btnPcDateTime.Size = new System.Drawing.Size(166, 31);
            this.btnPcDateTime.TabIndex = 64;
            this.btnPcDateTime.Text = "電腦校時";
            this.btnPcDateTime.UseVisualStyleBackColor = true;
            this.btnPcDateTime.Click += new System.EventHandler(this.btnPcDateTime_Click);

            //
            // btnMyDateTime
            //
            this.btnMyDateTime.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnMyDateTime.ImageIndex = 6;
            this.btnMyDateTime.Location = new System.Drawing.Point(534, 51);
            this.btnMyDateTime.Margin = new System.Windows.Forms.Padding(4);
            this.btnMyDateTime.Name = "btnMyDateTime";
            this.btnMyDateTime.Size = new System.Drawing.Size(166, 31);
            this.btnMyDateTime.TabIndex = 67;
            this.btnMyDateTime.Text = "自訂校時";
            this.btnMyDateTime.UseVisualStyleBackColor = true;
            this.btnMyDateTime.Click += new System.EventHandler(this.btnMyDateTime_Click);

            //
            // dateTimePicker1
            //
            this.dateTimePicker1.CustomFormat = "yyyy/MM/dd HH:mm:ss";
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker1.Location = new System.Drawing.Point(360, 57);
            this.dateTimePicker1.Margin = new System.Windows.Forms.Padding(4);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(164, 27);
            this.dateTimePicker1.TabIndex = 65;

            //
            // btnVersion
            //
            this.btnVersion.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnVersion.Location = new System.Drawing.Point(360, 90);
            this.btnVersion.Margin = new System.Windows.Forms.Padding(4);
            this.btnVersion.Name = "btnVersion";
            this.btnVersion.Size = new System.Drawing.Size(166, 31);
            this.btnVersion.TabIndex = 66;
            this.btnVersion.Text = "版本";
            this.btnVersion.UseVisualStyleBackColor = true;
            this.btnVersion.Click += new System.EventHandler(this.btnVersion_Click);

            //
            // groupBox3
            //
            this.groupBox3.Controls.Add(this.progressBar1);
            this.groupBox3.Controls.Add(this.rbFpGetall);
            this.groupBox3.Controls.Add(this.txtCardNum);
            this.groupBox3.Controls.Add(this.btnFPGet);
            this.groupBox3.Controls.Add(this.rbFpGetOne);
            this.groupBox3.Location = new System.Drawing.Point(3, 40);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(350, 151);
            this.groupBox3.TabIndex = 44;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "接收指紋";

            //
            // progressBar1
            //
            this.progressBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBar1.Location = new System.Drawing.Point(3, 125);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(344, 23);
            this.progressBar1.TabIndex = 45;

            //
            // rbFpGetall
            //
            this.rbFpGetall.AutoSize = true;
            this.rbFpGetall.Location = new System.Drawing.Point(6, 57);
            this.rbFpGetall.Name = "rbFpGetall";
            this.rbFpGetall.Size = new System.Drawing.Size(63, 21);
            this.rbFpGetall.TabIndex = 44;
            this.rbFpGetall.Text = "全部";
            this.rbFpGetall.UseVisualStyleBackColor = true;

            //
            // txtCardNum
            //
            this.txtCardNum.Location = new System.Drawing.Point(194, 22);
            this.txtCardNum.Name = "txtCardNum";
            this.txtCardNum.Size = new System.Drawing.Size(150, 27);
            this.txtCardNum.TabIndex = 40;

            //
            // btnFPGet
            //
            this.btnFPGet.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnFPGet.ImageIndex = 8;
            this.btnFPGet.Location = new System.Drawing.Point(194, 51);
            this.btnFPGet.Name = "btnFPGet";
            this.btnFPGet.Size = new System.Drawing.Size(150, 28);
            this.btnFPGet.TabIndex = 34;
            this.btnFPGet.Text = "接收指紋";
            this.btnFPGet.UseVisualStyleBackColor = true;
            this.btnFPGet.Click += new System.EventHandler(this.btnFPGet_Click);

            //
            // rbFpGetOne
            //
            this.rbFpGetOne.AutoSize = true;
            this.rbFpGetOne.Checked = true;
            this.rbFpGetOne.Location = new System.Drawing.Point(6, 23);
            this.rbFpGetOne.Name = "rbFpGetOne";
            this.rbFpGetOne.Size = new System.Drawing.Size(97, 21);
            this.rbFpGetOne.TabIndex = 43;
            this.rbFpGetOne.TabStop = true;
            this.rbFpGetOne.Text = "單筆卡號";
            this.rbFpGetOne.UseVisualStyleBackColor = true;

            //
            // tabPage3
            //
            this.tabPage3.AutoScroll = true;
            this.tabPage3.Controls.Add(this.pnlData);
            this.tabPage3.Controls.Add(this.toolStrip1);
            this.tabPage3.Controls.Add(this.btnSetOtherParam_2);
            this.tabPage3.Controls.Add(this.btnGetOtherParam_2);
            this.tabPage3.Location = new System.Drawing.Point(4, 26);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(807, 458);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "一般參數2";
            this.tabPage3.UseVisualStyleBackColor = true;

            //
            // pnlData
            //
            this.pnlData.Controls.Add(this.groupBox10);
            this.pnlData.Controls.Add(this.groupBox9);
            this.pnlData.Controls.Add(this.gb2007);
            this.pnlData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlData.Location = new System.Drawing.Point(0, 27);
            this.pnlData.Name = "pnlData";
            this.pnlData.Size = new System.Drawing.Size(807, 431);
            this.pnlData.TabIndex = 106;

            //
            // groupBox10
            //
            this.groupBox10.Controls.Add(this.uni2509_0004);
            this.groupBox10.Controls.Add(this.uni2509_0003);
            this.groupBox10.Controls.Add(this.RecordIllegal_Lab);
            this.groupBox10.Controls.Add(this.uni2509_0002);
            this.groupBox10.Controls.Add(this.MotherCard_Lab);
            this.groupBox10.Controls.Add(this.uni2509_0001);
            this.groupBox10.Controls.Add(this.RelieveCode_Lab);
            this.groupBox10.Controls.Add(this.CoerceCode_Lab);
            this.groupBox10.Location = new System.Drawing.Point(13, 5);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(262, 175);
            this.groupBox10.TabIndex = 102;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "考勤參數";

            //
            // uni2509_0004
            //
            this.uni2509_0004.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uni2509_0004.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.uni2509_0004.FormattingEnabled = true;
            this.uni2509_0004.Items.AddRange(new object[] { "Disable", "Enable" });
            this.uni2509_0004.Location = new System.Drawing.Point(17, 175);
            this.uni2509_0004.Name = "uni2509_0004";
            this.uni2509_0004.Size = new System.Drawing.Size(220, 24);
            this.uni2509_0004.TabIndex = 89;
            this.uni2509_0004.Visible = false;

            //
            // uni2509_0003
            //
            this.uni2509_0003.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uni2509_0003.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.uni2509_0003.FormattingEnabled = true;
            this.uni2509_0003.Items.AddRange(new object[] { "Disable", "Enable" });
            this.uni2509_0003.Location = new System.Drawing.Point(17, 130);
            this.uni2509_0003.Name = "uni2509_0003";
            this.uni2509_0003.Size = new System.Drawing.Size(220, 24);
            this.uni2509_0003.TabIndex = 88;

            //
            // RecordIllegal_Lab
            //
            this.RecordIllegal_Lab.AutoSize = true;
            this.RecordIllegal_Lab.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.RecordIllegal_Lab.Location = new System.Drawing.Point(17, 70);
            this.RecordIllegal_Lab.Name = "RecordIllegal_Lab";
            this.RecordIllegal_Lab.Size = new System.Drawing.Size(76, 17);
            this.RecordIllegal_Lab.TabIndex = 81;
            this.RecordIllegal_Lab.Text = "刷卡記錄";

            //
            // uni2509_0002
            //
            this.uni2509_0002.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uni2509_0002.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.uni2509_0002.FormattingEnabled = true;
            this.uni2509_0002.Items.AddRange(new object[] { "不覆蓋", "覆蓋" });
            this.uni2509_0002.Location = new System.Drawing.Point(17, 87);
            this.uni2509_0002.Name = "uni2509_0002";
            this.uni2509_0002.Size = new System.Drawing.Size(220, 24);
            this.uni2509_0002.TabIndex = 82;

            //
            // MotherCard_Lab
            //
            this.MotherCard_Lab.AutoSize = true;
            this.MotherCard_Lab.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.MotherCard_Lab.Location = new System.Drawing.Point(17, 19);
            this.MotherCard_Lab.Name = "MotherCard_Lab";
            this.MotherCard_Lab.Size = new System.Drawing.Size(76, 17);
            this.MotherCard_Lab.TabIndex = 20;
            this.MotherCard_Lab.Text = "母卡號碼";

            //
            // uni2509_0001
            //
            this.uni2509_0001.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.uni2509_0001.Location = new System.Drawing.Point(17, 36);
            this.uni2509_0001.MaxLength = 16;
            this.uni2509_0001.Name = "uni2509_0001";
            this.uni2509_0001.Size = new System.Drawing.Size(220, 27);
            this.uni2509_0001.TabIndex = 46;

            //
            // RelieveCode_Lab
            //
            this.RelieveCode_Lab.AutoSize = true;
            this.RelieveCode_Lab.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.RelieveCode_Lab.Location = new System.Drawing.Point(20, 114);
            this.RelieveCode_Lab.Name = "RelieveCode_Lab";
            this.RelieveCode_Lab.Size = new System.Drawing.Size(110, 17);
            this.RelieveCode_Lab.TabIndex = 48;
            this.RelieveCode_Lab.Text = "班別自動回覆";

            //
            // CoerceCode_Lab
            //
            this.CoerceCode_Lab.AutoSize = true;
            this.CoerceCode_Lab.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.CoerceCode_Lab.Location = new System.Drawing.Point(20, 159);
            this.CoerceCode_Lab.Name = "CoerceCode_Lab";
            this.CoerceCode_Lab.Size = new System.Drawing.Size(76, 17);
            this.CoerceCode_Lab.TabIndex = 22;
            this.CoerceCode_Lab.Text = "比對模式";
            this.CoerceCode_Lab.Visible = false;

            //
            // groupBox9
            //
            this.groupBox9.Controls.Add(this.uni2103_0001);
            this.groupBox9.Controls.Add(this.DoorRelayTime_Lab);
            this.groupBox9.Controls.Add(this.DoorOpneBtn_Lab);
            this.groupBox9.Controls.Add(this.uni2103_0004);
            this.groupBox9.Controls.Add(this.uni2103_0006);
            this.groupBox9.Controls.Add(this.DoorOpenSensor_Lab);
            this.groupBox9.Location = new System.Drawing.Point(13, 196);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(262, 211);
            this.groupBox9.TabIndex = 101;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "門I/O參數";

            //
            // uni2103_0001
            //
            this.uni2103_0001.DecimalPlaces = 1;
            this.uni2103_0001.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.uni2103_0001.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.uni2103_0001.Location = new System.Drawing.Point(10, 36);
            this.uni2103_0001.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.uni2103_0001.Name = "uni2103_0001";
            this.uni2103_0001.Size = new System.Drawing.Size(220, 27);
            this.uni2103_0001.TabIndex = 41;
            this.uni2103_0001.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.uni2103_0001.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});

            //
            // DoorRelayTime_Lab
            //
            this.DoorRelayTime_Lab.AutoSize = true;
            this.DoorRelayTime_Lab.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.DoorRelayTime_Lab.Location = new System.Drawing.Point(10, 19);
            this.DoorRelayTime_Lab.Name = "DoorRelayTime_Lab";
            this.DoorRelayTime_Lab.Size = new System.Drawing.Size(110, 17);
            this.DoorRelayTime_Lab.TabIndex = 12;
            this.DoorRelayTime_Lab.Text = "開門動作時間";

            //
            // DoorOpneBtn_Lab
            //
            this.DoorOpneBtn_Lab.AutoSize = true;
            this.DoorOpneBtn_Lab.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.DoorOpneBtn_Lab.Location = new System.Drawing.Point(10, 70);
            this.DoorOpneBtn_Lab.Name = "DoorOpneBtn_Lab";
            this.DoorOpneBtn_Lab.Size = new System.Drawing.Size(80, 17);
            this.DoorOpneBtn_Lab.TabIndex = 0;
            this.DoorOpneBtn_Lab.Text = " 開門按鈕";

            //
            // uni2103_0004
            //
            this.uni2103_0004.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uni2103_0004.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.uni2103_0004.FormattingEnabled = true;
            this.uni2103_0004.Items.AddRange(new object[] { "N.O.", "N.C.", "Disable" });
            this.uni2103_0004.Location = new System.Drawing.Point(10, 87);
            this.uni2103_0004.Name = "uni2103_0004";
            this.uni2103_0004.Size = new System.Drawing.Size(220, 24);
            this.uni2103_0004.TabIndex = 1;

            //
            // uni2103_0006
            //
            this.uni2103_0006.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uni2103_0006.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.uni2103_0006.FormattingEnabled = true;
            this.uni2103_0006.Items.AddRange(new object[] { "N.O.", "N.C.", "Disable" });
            this.uni2103_0006.Location = new System.Drawing.Point(10, 130);
            this.uni2103_0006.Name = "uni2103_0006";
            this.uni2103_0006.Size = new System.Drawing.Size(220, 24);
            this.uni2103_0006.TabIndex = 3;

            //
            // DoorOpenSensor_Lab
            //
            this.DoorOpenSensor_Lab.AutoSize = true;
            this.DoorOpenSensor_Lab.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.DoorOpenSensor_Lab.Location = new System.Drawing.Point(10, 114);
            this.DoorOpenSensor_Lab.Name = "DoorOpenSensor_Lab";
            this.DoorOpenSensor_Lab.Size = new System.Drawing.Size(85, 17);
            this.DoorOpenSensor_Lab.TabIndex = 2;
            this.DoorOpenSensor_Lab.Text = "開門Sensor";

            //
            // gb2007
            //
            this.gb2007.Controls.Add(this.gb2005);
            this.gb2007.Controls.Add(this.groupBox5);
            this.gb2007.Controls.Add(this.groupBox4);
            this.gb2007.Controls.Add(this.gb0003);
            this.gb2007.Controls.Add(this.gb0002);
            this.gb2007.Location = new System.Drawing.Point(281, 5);
            this.gb2007.Name = "gb2007";
            this.gb2007.Size = new System.Drawing.Size(502, 402);
            this.gb2007.TabIndex = 100;
            this.gb2007.TabStop = false;
            this.gb2007.Text = "UI 參數";

            //
            // gb2005
            //
            this.gb2005.Controls.Add(this.uni2005_0001);
            this.gb2005.Controls.Add(this.uni2005_0002);
            this.gb2005.Controls.Add(this.uni2005_1);
            this.gb2005.Location = new System.Drawing.Point(249, 280);
            this.gb2005.Name = "gb2005";
            this.gb2005.Size = new System.Drawing.Size(246, 114);
            this.gb2005.TabIndex = 34;
            this.gb2005.TabStop = false;
            this.gb2005.Text = "時間微調";

            //
            // uni2005_0001
            //
            this.uni2005_0001.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.uni2005_0001.Location = new System.Drawing.Point(16, 41);
            this.uni2005_0001.Maximum = new decimal(new int[] {
            127,
            0,
            0,
            0});
            this.uni2005_0001.Name = "uni2005_0001";
            this.uni2005_0001.Size = new System.Drawing.Size(122, 27);
            this.uni2005_0001.TabIndex = 44;
            this.uni2005_0001.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;

            //
            // uni2005_0002
            //
            this.uni2005_0002.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uni2005_0002.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.uni2005_0002.FormattingEnabled = true;
            this.uni2005_0002.Items.AddRange(new object[] { "N.O.", "N.C.", "Disable" });
            this.uni2005_0002.Location = new System.Drawing.Point(12, 72);
            this.uni2005_0002.Name = "uni2005_0002";
            this.uni2005_0002.Size = new System.Drawing.Size(220, 24);
            this.uni2005_0002.TabIndex = 2;

            //
            // uni2005_1
            //
            this.uni2005_1.AutoSize = true;
            this.uni2005_1.Location = new System.Drawing.Point(13, 25);
            this.uni2005_1.Name = "uni2005_1";
            this.uni2005_1.Size = new System.Drawing.Size(76, 17);
            this.uni2005_1.TabIndex = 0;
            this.uni2005_1.Text = "每幾小時";

            //
            // groupBox5
            //
            this.groupBox5.Controls.Add(this.uni2007_0008);
            this.groupBox5.Controls.Add(this.uni2007_0007);
            this.groupBox5.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.groupBox5.Location = new System.Drawing.Point(249, 19);
            this.groupBox5.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox5.Size = new System.Drawing.Size(246, 100);
            this.groupBox5.TabIndex = 33;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "按鍵狀態設定";

            //
            // uni2007_0008
            //
            this.uni2007_0008.AutoSize = true;
            this.uni2007_0008.Checked = true;
            this.uni2007_0008.CheckState = System.Windows.Forms.CheckState.Checked;
            this.uni2007_0008.Location = new System.Drawing.Point(8, 48);
            this.uni2007_0008.Margin = new System.Windows.Forms.Padding(4);
            this.uni2007_0008.Name = "uni2007_0008";
            this.uni2007_0008.Size = new System.Drawing.Size(98, 21);
            this.uni2007_0008.TabIndex = 6;
            this.uni2007_0008.Tag = "";
            this.uni2007_0008.Text = "功能按鍵";
            this.uni2007_0008.UseVisualStyleBackColor = true;

            //
            // uni2007_0007
            //
            this.uni2007_0007.AutoSize = true;
            this.uni2007_0007.Checked = true;
            this.uni2007_0007.CheckState = System.Windows.Forms.CheckState.Checked;
            this.uni2007_0007.Location = new System.Drawing.Point(8, 24);
            this.uni2007_0007.Margin = new System.Windows.Forms.Padding(4);
            this.uni2007_0007.Name = "uni2007_0007";
            this.uni2007_0007.Size = new System.Drawing.Size(98, 21);
            this.uni2007_0007.TabIndex = 0;
            this.uni2007_0007.Tag = "";
            this.uni2007_0007.Text = "數字按鍵";
            this.uni2007_0007.UseVisualStyleBackColor = true;

            //
            // groupBox4
            //
            this.groupBox4.Controls.Add(this.label7);
            this.groupBox4.Controls.Add(this.uni2007_0006);
            this.groupBox4.Controls.Add(this.uni2007_0004_1);
            this.groupBox4.Controls.Add(this.uni2007_0004_0);
            this.groupBox4.Controls.Add(this.label1);
            this.groupBox4.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.groupBox4.Location = new System.Drawing.Point(249, 128);
            this.groupBox4.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBox4.Size = new System.Drawing.Size(246, 146);
            this.groupBox4.TabIndex = 32;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "LCD狀態設定";

            //
            // label7
            //
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label7.Location = new System.Drawing.Point(10, 20);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(110, 17);
            this.label7.TabIndex = 44;
            this.label7.Text = "訊息顯示時間";

            //
            // uni2007_0006
            //
            this.uni2007_0006.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.uni2007_0006.Location = new System.Drawing.Point(12, 40);
            this.uni2007_0006.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.uni2007_0006.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.uni2007_0006.Name = "uni2007_0006";
            this.uni2007_0006.Size = new System.Drawing.Size(126, 27);
            this.uni2007_0006.TabIndex = 43;
            this.uni2007_0006.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.uni2007_0006.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});

            //
            // uni2007_0004_1
            //
            this.uni2007_0004_1.AutoSize = true;
            this.uni2007_0004_1.Checked = true;
            this.uni2007_0004_1.Location = new System.Drawing.Point(29, 111);
            this.uni2007_0004_1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.uni2007_0004_1.Name = "uni2007_0004_1";
            this.uni2007_0004_1.Size = new System.Drawing.Size(63, 21);
            this.uni2007_0004_1.TabIndex = 5;
            this.uni2007_0004_1.TabStop = true;
            this.uni2007_0004_1.Text = "開啟";
            this.uni2007_0004_1.UseVisualStyleBackColor = true;

            //
            // uni2007_0004_0
            //
            this.uni2007_0004_0.AutoSize = true;
            this.uni2007_0004_0.Location = new System.Drawing.Point(29, 87);
            this.uni2007_0004_0.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.uni2007_0004_0.Name = "uni2007_0004_0";
            this.uni2007_0004_0.Size = new System.Drawing.Size(61, 21);
            this.uni2007_0004_0.TabIndex = 4;
            this.uni2007_0004_0.TabStop = true;
            this.uni2007_0004_0.Text = "Auto";
            this.uni2007_0004_0.UseVisualStyleBackColor = true;

            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 70);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(113, 17);
            this.label1.TabIndex = 1;
            this.label1.Text = "LCD背光模式 ";

            //
            // gb0003
            //
            this.gb0003.Controls.Add(this.uni2007_0003_5);
            this.gb0003.Controls.Add(this.uni2007_0003_4);
            this.gb0003.Controls.Add(this.uni2007_0003_3);
            this.gb0003.Controls.Add(this.uni2007_0003_2);
            this.gb0003.Controls.Add(this.uni2007_0003_1);
            this.gb0003.Controls.Add(this.uni2007_0003_0);
            this.gb0003.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.gb0003.Location = new System.Drawing.Point(15, 128);
            this.gb0003.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gb0003.Name = "gb0003";
            this.gb0003.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gb0003.Size = new System.Drawing.Size(226, 266);
            this.gb0003.TabIndex = 31;
            this.gb0003.TabStop = false;
            this.gb0003.Text = "LCD 日期顯示格式";

            //
            // uni2007_0003_5
            //
            this.uni2007_0003_5.AutoSize = true;
            this.uni2007_0003_5.Location = new System.Drawing.Point(5, 151);
            this.uni2007_0003_5.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.uni2007_0003_5.Name = "uni2007_0003_5";
            this.uni2007_0003_5.Size = new System.Drawing.Size(115, 21);
            this.uni2007_0003_5.TabIndex = 5;
            this.uni2007_0003_5.Text = "DD-MM-YY";
            this.uni2007_0003_5.UseVisualStyleBackColor = true;

            //
            // uni2007_0003_4
            //
            this.uni2007_0003_4.AutoSize = true;
            this.uni2007_0003_4.Location = new System.Drawing.Point(5, 126);
            this.uni2007_0003_4.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.uni2007_0003_4.Name = "uni2007_0003_4";
            this.uni2007_0003_4.Size = new System.Drawing.Size(115, 21);
            this.uni2007_0003_4.TabIndex = 4;
            this.uni2007_0003_4.Text = "MM-DD-YY";
            this.uni2007_0003_4.UseVisualStyleBackColor = true;

            //
            // uni2007_0003_3
            //
            this.uni2007_0003_3.AutoSize = true;
            this.uni2007_0003_3.Location = new System.Drawing.Point(5, 101);
            this.uni2007_0003_3.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.uni2007_0003_3.Name = "uni2007_0003_3";
            this.uni2007_0003_3.Size = new System.Drawing.Size(139, 21);
            this.uni2007_0003_3.TabIndex = 3;
            this.uni2007_0003_3.Text = "YYYY-MM-DD";
            this.uni2007_0003_3.UseVisualStyleBackColor = true;

            //
            // uni2007_0003_2
            //
            this.uni2007_0003_2.AutoSize = true;
            this.uni2007_0003_2.Location = new System.Drawing.Point(5, 76);
            this.uni2007_0003_2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.uni2007_0003_2.Name = "uni2007_0003_2";
            this.uni2007_0003_2.Size = new System.Drawing.Size(137, 21);
            this.uni2007_0003_2.TabIndex = 2;
            this.uni2007_0003_2.Text = "DD/MM/YYYY";
            this.uni2007_0003_2.UseVisualStyleBackColor = true;

            //
            // uni2007_0003_1
            //
            this.uni2007_0003_1.AutoSize = true;
            this.uni2007_0003_1.Location = new System.Drawing.Point(5, 51);
            this.uni2007_0003_1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.uni2007_0003_1.Name = "uni2007_0003_1";
            this.uni2007_0003_1.Size = new System.Drawing.Size(137, 21);
            this.uni2007_0003_1.TabIndex = 1;
            this.uni2007_0003_1.Text = "MM/DD/YYYY";
            this.uni2007_0003_1.UseVisualStyleBackColor = true;

            //
            // uni2007_0003_0
            //
            this.uni2007_0003_0.AutoSize = true;
            this.uni2007_0003_0.Checked = true;
            this.uni2007_0003_0.Location = new System.Drawing.Point(5, 26);
            this.uni2007_0003_0.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.uni2007_0003_0.Name = "uni2007_0003_0";
            this.uni2007_0003_0.Size = new System.Drawing.Size(137, 21);
            this.uni2007_0003_0.TabIndex = 0;
            this.uni2007_0003_0.TabStop = true;
            this.uni2007_0003_0.Text = "YYYY/MM/DD";
            this.uni2007_0003_0.UseVisualStyleBackColor = true;

            //
            // gb0002
            //
            this.gb0002.Controls.Add(this.uni2007_0002_2);
            this.gb0002.Controls.Add(this.uni2007_0002_1);
            this.gb0002.Controls.Add(this.uni2007_0002_0);
            this.gb0002.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.gb0002.Location = new System.Drawing.Point(12, 19);
            this.gb0002.Margin = new System.Windows.Forms.Padding(4);
            this.gb0002.Name = "gb0002";
            this.gb0002.Padding = new System.Windows.Forms.Padding(4);
            this.gb0002.Size = new System.Drawing.Size(229, 100);
            this.gb0002.TabIndex = 30;
            this.gb0002.TabStop = false;
            this.gb0002.Text = "語系選擇";

            //
            // uni2007_0002_2
            //
            this.uni2007_0002_2.AutoSize = true;
            this.uni2007_0002_2.Location = new System.Drawing.Point(8, 76);
            this.uni2007_0002_2.Margin = new System.Windows.Forms.Padding(4);
            this.uni2007_0002_2.Name = "uni2007_0002_2";
            this.uni2007_0002_2.Size = new System.Drawing.Size(102, 21);
            this.uni2007_0002_2.TabIndex = 2;
            this.uni2007_0002_2.Text = "中文(簡）";
            this.uni2007_0002_2.UseVisualStyleBackColor = true;

            //
            // uni2007_0002_1
            //
            this.uni2007_0002_1.AutoSize = true;
            this.uni2007_0002_1.Location = new System.Drawing.Point(8, 50);
            this.uni2007_0002_1.Margin = new System.Windows.Forms.Padding(4);
            this.uni2007_0002_1.Name = "uni2007_0002_1";
            this.uni2007_0002_1.Size = new System.Drawing.Size(102, 21);
            this.uni2007_0002_1.TabIndex = 1;
            this.uni2007_0002_1.Text = "中文(繁）";
            this.uni2007_0002_1.UseVisualStyleBackColor = true;

            //
            // uni2007_0002_0
            //
            this.uni2007_0002_0.AutoSize = true;
            this.uni2007_0002_0.Checked = true;
            this.uni2007_0002_0.Location = new System.Drawing.Point(8, 24);
            this.uni2007_0002_0.Margin = new System.Windows.Forms.Padding(4);
            this.uni2007_0002_0.Name = "uni2007_0002_0";
            this.uni2007_0002_0.Size = new System.Drawing.Size(63, 21);
            this.uni2007_0002_0.TabIndex = 0;
            this.uni2007_0002_0.TabStop = true;
            this.uni2007_0002_0.Text = "英文";
            this.uni2007_0002_0.UseVisualStyleBackColor = true;

            //
            // toolStrip1
            //
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbSetOtherParam,
            this.tsbGetOtherParam});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(807, 27);
            this.toolStrip1.TabIndex = 107;
            this.toolStrip1.Text = "toolStrip1";

            //
            // tsbSetOtherParam
            //
            this.tsbSetOtherParam.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tsbSetOtherParam.Image = global::WCLDevice24.Properties.Resources.btnGet;
            this.tsbSetOtherParam.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSetOtherParam.Name = "tsbSetOtherParam";
            this.tsbSetOtherParam.Size = new System.Drawing.Size(65, 24);
            this.tsbSetOtherParam.Text = "Read";
            this.tsbSetOtherParam.Click += new System.EventHandler(this.tsbGetOtherParam_Click);

            //
            // tsbGetOtherParam
            //
            this.tsbGetOtherParam.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tsbGetOtherParam.Image = global::WCLDevice24.Properties.Resources.btnSet;
            this.tsbGetOtherParam.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbGetOtherParam.Name = "tsbGetOtherParam";
            this.tsbGetOtherParam.Size = new System.Drawing.Size(52, 24);
            this.tsbGetOtherParam.Text = "Set";
            this.tsbGetOtherParam.Click += new System.EventHandler(this.tsbSetOtherParam_Click);

            //
            // btnSetOtherParam_2
            //
            this.btnSetOtherParam_2.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.btnSetOtherParam_2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSetOtherParam_2.Location = new System.Drawing.Point(543, 354);
            this.btnSetOtherParam_2.Margin = new System.Windows.Forms.Padding(4);
            this.btnSetOtherParam_2.Name = "btnSetOtherParam_2";
            this.btnSetOtherParam_2.Size = new System.Drawing.Size(166, 31);
            this.btnSetOtherParam_2.TabIndex = 71;
            this.btnSetOtherParam_2.Text = "設定一般參數";
            this.btnSetOtherParam_2.UseVisualStyleBackColor = true;
            this.btnSetOtherParam_2.Click += new System.EventHandler(this.btnOtherParam_Click);

            //
            // btnGetOtherParam_2
            //
            this.btnGetOtherParam_2.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.btnGetOtherParam_2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnGetOtherParam_2.Location = new System.Drawing.Point(369, 354);
            this.btnGetOtherParam_2.Margin = new System.Windows.Forms.Padding(4);
            this.btnGetOtherParam_2.Name = "btnGetOtherParam_2";
            this.btnGetOtherParam_2.Size = new System.Drawing.Size(166, 31);
            this.btnGetOtherParam_2.TabIndex = 72;
            this.btnGetOtherParam_2.Text = "讀取一般參數";
            this.btnGetOtherParam_2.UseVisualStyleBackColor = true;
            this.btnGetOtherParam_2.Click += new System.EventHandler(this.btnGetOtherParam_Click);

            //
            // tabPage4
            //
            this.tabPage4.AutoScroll = true;
            this.tabPage4.Controls.Add(this.panel2);
            this.tabPage4.Controls.Add(this.toolStrip2);
            this.tabPage4.Controls.Add(this.btnSetOtherParam_3);
            this.tabPage4.Controls.Add(this.btnGetOtherParam_3);
            this.tabPage4.Location = new System.Drawing.Point(4, 26);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(807, 458);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "一般參數3";
            this.tabPage4.UseVisualStyleBackColor = true;

            //
            // panel2
            //
            this.panel2.Controls.Add(this.groupBox11);
            this.panel2.Controls.Add(this.groupBox6);
            this.panel2.Controls.Add(this.uni2504);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 27);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(807, 431);
            this.panel2.TabIndex = 75;

            //
            // groupBox11
            //
            this.groupBox11.Controls.Add(this.pbell8);
            this.groupBox11.Controls.Add(this.cbBell8);
            this.groupBox11.Controls.Add(this.pbell7);
            this.groupBox11.Controls.Add(this.cbBell7);
            this.groupBox11.Controls.Add(this.pbell6);
            this.groupBox11.Controls.Add(this.cbBell6);
            this.groupBox11.Controls.Add(this.pbell5);
            this.groupBox11.Controls.Add(this.cbBell5);
            this.groupBox11.Controls.Add(this.btnBell_4);
            this.groupBox11.Controls.Add(this.btnBell_3);
            this.groupBox11.Controls.Add(this.btnBell_2);
            this.groupBox11.Controls.Add(this.btnBell_1);
            this.groupBox11.Controls.Add(this.pbell4);
            this.groupBox11.Controls.Add(this.cbBell4);
            this.groupBox11.Controls.Add(this.pbell3);
            this.groupBox11.Controls.Add(this.cbBell3);
            this.groupBox11.Controls.Add(this.pbell2);
            this.groupBox11.Controls.Add(this.cbBell2);
            this.groupBox11.Controls.Add(this.lbweek6);
            this.groupBox11.Controls.Add(this.lbweek5);
            this.groupBox11.Controls.Add(this.lbweek4);
            this.groupBox11.Controls.Add(this.lbweek3);
            this.groupBox11.Controls.Add(this.lbweek2);
            this.groupBox11.Controls.Add(this.lbweek1);
            this.groupBox11.Controls.Add(this.lbweek7);
            this.groupBox11.Controls.Add(this.pbell1);
            this.groupBox11.Controls.Add(this.label28);
            this.groupBox11.Controls.Add(this.label29);
            this.groupBox11.Controls.Add(this.cbBell1);
            this.groupBox11.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.groupBox11.Location = new System.Drawing.Point(294, 7);
            this.groupBox11.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBox11.Size = new System.Drawing.Size(346, 421);
            this.groupBox11.TabIndex = 75;
            this.groupBox11.TabStop = false;
            this.groupBox11.Text = "響鈴時間表";

            //
            // pbell8
            //
            this.pbell8.Controls.Add(this.cbbell87);
            this.pbell8.Controls.Add(this.cbbell86);
            this.pbell8.Controls.Add(this.cbbell85);
            this.pbell8.Controls.Add(this.cbbell84);
            this.pbell8.Controls.Add(this.cbbell83);
            this.pbell8.Controls.Add(this.cbbell82);
            this.pbell8.Controls.Add(this.cbbell81);
            this.pbell8.Controls.Add(this.nBell8);
            this.pbell8.Controls.Add(this.mBell8);
            this.pbell8.Enabled = false;
            this.pbell8.Location = new System.Drawing.Point(44, 318);
            this.pbell8.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pbell8.Name = "pbell8";
            this.pbell8.Size = new System.Drawing.Size(280, 33);
            this.pbell8.TabIndex = 27;

            //
            // cbbell87
            //
            this.cbbell87.AutoSize = true;
            this.cbbell87.Location = new System.Drawing.Point(257, 11);
            this.cbbell87.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbbell87.Name = "cbbell87";
            this.cbbell87.Size = new System.Drawing.Size(18, 17);
            this.cbbell87.TabIndex = 18;
            this.cbbell87.UseVisualStyleBackColor = true;

            //
            // cbbell86
            //
            this.cbbell86.AutoSize = true;
            this.cbbell86.Location = new System.Drawing.Point(233, 11);
            this.cbbell86.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbbell86.Name = "cbbell86";
            this.cbbell86.Size = new System.Drawing.Size(18, 17);
            this.cbbell86.TabIndex = 17;
            this.cbbell86.UseVisualStyleBackColor = true;

            //
            // cbbell85
            //
            this.cbbell85.AutoSize = true;
            this.cbbell85.Location = new System.Drawing.Point(209, 11);
            this.cbbell85.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbbell85.Name = "cbbell85";
            this.cbbell85.Size = new System.Drawing.Size(18, 17);
            this.cbbell85.TabIndex = 16;
            this.cbbell85.UseVisualStyleBackColor = true;

            //
            // cbbell84
            //
            this.cbbell84.AutoSize = true;
            this.cbbell84.Location = new System.Drawing.Point(185, 11);
            this.cbbell84.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbbell84.Name = "cbbell84";
            this.cbbell84.Size = new System.Drawing.Size(18, 17);
            this.cbbell84.TabIndex = 15;
            this.cbbell84.UseVisualStyleBackColor = true;

            //
            // cbbell83
            //
            this.cbbell83.AutoSize = true;
            this.cbbell83.Location = new System.Drawing.Point(161, 11);
            this.cbbell83.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbbell83.Name = "cbbell83";
            this.cbbell83.Size = new System.Drawing.Size(18, 17);
            this.cbbell83.TabIndex = 14;
            this.cbbell83.UseVisualStyleBackColor = true;

            //
            // cbbell82
            //
            this.cbbell82.AutoSize = true;
            this.cbbell82.Location = new System.Drawing.Point(137, 11);
            this.cbbell82.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbbell82.Name = "cbbell82";
            this.cbbell82.Size = new System.Drawing.Size(18, 17);
            this.cbbell82.TabIndex = 13;
            this.cbbell82.UseVisualStyleBackColor = true;

            //
            // cbbell81
            //
            this.cbbell81.AutoSize = true;
            this.cbbell81.Location = new System.Drawing.Point(113, 11);
            this.cbbell81.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbbell81.Name = "cbbell81";
            this.cbbell81.Size = new System.Drawing.Size(18, 17);
            this.cbbell81.TabIndex = 12;
            this.cbbell81.UseVisualStyleBackColor = true;

            //
            // nBell8
            //
            this.nBell8.Location = new System.Drawing.Point(61, 6);
            this.nBell8.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.nBell8.Name = "nBell8";
            this.nBell8.Size = new System.Drawing.Size(44, 27);
            this.nBell8.TabIndex = 11;

            //
            // mBell8
            //
            this.mBell8.Location = new System.Drawing.Point(4, 6);
            this.mBell8.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.mBell8.Mask = "90:00";
            this.mBell8.Name = "mBell8";
            this.mBell8.Size = new System.Drawing.Size(48, 27);
            this.mBell8.TabIndex = 10;
            this.mBell8.ValidatingType = typeof(System.DateTime);

            //
            // cbBell8
            //
            this.cbBell8.AutoSize = true;
            this.cbBell8.Location = new System.Drawing.Point(4, 326);
            this.cbBell8.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbBell8.Name = "cbBell8";
            this.cbBell8.Size = new System.Drawing.Size(38, 21);
            this.cbBell8.TabIndex = 26;
            this.cbBell8.Text = "8";
            this.cbBell8.UseVisualStyleBackColor = true;
            this.cbBell8.CheckedChanged += new System.EventHandler(this.cbBell1_CheckedChanged);

            //
            // pbell7
            //
            this.pbell7.Controls.Add(this.cbbell77);
            this.pbell7.Controls.Add(this.cbbell76);
            this.pbell7.Controls.Add(this.cbbell75);
            this.pbell7.Controls.Add(this.cbbell74);
            this.pbell7.Controls.Add(this.cbbell73);
            this.pbell7.Controls.Add(this.cbbell72);
            this.pbell7.Controls.Add(this.cbbell71);
            this.pbell7.Controls.Add(this.nBell7);
            this.pbell7.Controls.Add(this.mBell7);
            this.pbell7.Enabled = false;
            this.pbell7.Location = new System.Drawing.Point(44, 277);
            this.pbell7.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pbell7.Name = "pbell7";
            this.pbell7.Size = new System.Drawing.Size(280, 33);
            this.pbell7.TabIndex = 27;

            //
            // cbbell77
            //
            this.cbbell77.AutoSize = true;
            this.cbbell77.Location = new System.Drawing.Point(257, 11);
            this.cbbell77.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbbell77.Name = "cbbell77";
            this.cbbell77.Size = new System.Drawing.Size(18, 17);
            this.cbbell77.TabIndex = 18;
            this.cbbell77.UseVisualStyleBackColor = true;

            //
            // cbbell76
            //
            this.cbbell76.AutoSize = true;
            this.cbbell76.Location = new System.Drawing.Point(233, 11);
            this.cbbell76.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbbell76.Name = "cbbell76";
            this.cbbell76.Size = new System.Drawing.Size(18, 17);
            this.cbbell76.TabIndex = 17;
            this.cbbell76.UseVisualStyleBackColor = true;

            //
            // cbbell75
            //
            this.cbbell75.AutoSize = true;
            this.cbbell75.Location = new System.Drawing.Point(209, 11);
            this.cbbell75.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbbell75.Name = "cbbell75";
            this.cbbell75.Size = new System.Drawing.Size(18, 17);
            this.cbbell75.TabIndex = 16;
            this.cbbell75.UseVisualStyleBackColor = true;

            //
            // cbbell74
            //
            this.cbbell74.AutoSize = true;
            this.cbbell74.Location = new System.Drawing.Point(185, 11);
            this.cbbell74.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbbell74.Name = "cbbell74";
            this.cbbell74.Size = new System.Drawing.Size(18, 17);
            this.cbbell74.TabIndex = 15;
            this.cbbell74.UseVisualStyleBackColor = true;

            //
            // cbbell73
            //
            this.cbbell73.AutoSize = true;
            this.cbbell73.Location = new System.Drawing.Point(161, 11);
            this.cbbell73.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbbell73.Name = "cbbell73";
            this.cbbell73.Size = new System.Drawing.Size(18, 17);
            this.cbbell73.TabIndex = 14;
            this.cbbell73.UseVisualStyleBackColor = true;

            //
            // cbbell72
            //
            this.cbbell72.AutoSize = true;
            this.cbbell72.Location = new System.Drawing.Point(137, 11);
            this.cbbell72.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbbell72.Name = "cbbell72";
            this.cbbell72.Size = new System.Drawing.Size(18, 17);
            this.cbbell72.TabIndex = 13;
            this.cbbell72.UseVisualStyleBackColor = true;

            //
            // cbbell71
            //
            this.cbbell71.AutoSize = true;
            this.cbbell71.Location = new System.Drawing.Point(113, 11);
            this.cbbell71.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbbell71.Name = "cbbell71";
            this.cbbell71.Size = new System.Drawing.Size(18, 17);
            this.cbbell71.TabIndex = 12;
            this.cbbell71.UseVisualStyleBackColor = true;

            //
            // nBell7
            //
            this.nBell7.Location = new System.Drawing.Point(61, 6);
            this.nBell7.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.nBell7.Name = "nBell7";
            this.nBell7.Size = new System.Drawing.Size(44, 27);
            this.nBell7.TabIndex = 11;

            //
            // mBell7
            //
            this.mBell7.Location = new System.Drawing.Point(4, 6);
            this.mBell7.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.mBell7.Mask = "90:00";
            this.mBell7.Name = "mBell7";
            this.mBell7.Size = new System.Drawing.Size(48, 27);
            this.mBell7.TabIndex = 10;
            this.mBell7.ValidatingType = typeof(System.DateTime);

            //
            // cbBell7
            //
            this.cbBell7.AutoSize = true;
            this.cbBell7.Location = new System.Drawing.Point(4, 285);
            this.cbBell7.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbBell7.Name = "cbBell7";
            this.cbBell7.Size = new System.Drawing.Size(38, 21);
            this.cbBell7.TabIndex = 26;
            this.cbBell7.Text = "7";
            this.cbBell7.UseVisualStyleBackColor = true;
            this.cbBell7.CheckedChanged += new System.EventHandler(this.cbBell1_CheckedChanged);

            //
            // pbell6
            //
            this.pbell6.Controls.Add(this.cbbell67);
            this.pbell6.Controls.Add(this.cbbell66);
            this.pbell6.Controls.Add(this.cbbell65);
            this.pbell6.Controls.Add(this.cbbell64);
            this.pbell6.Controls.Add(this.cbbell63);
            this.pbell6.Controls.Add(this.cbbell62);
            this.pbell6.Controls.Add(this.cbbell61);
            this.pbell6.Controls.Add(this.nBell6);
            this.pbell6.Controls.Add(this.mBell6);
            this.pbell6.Enabled = false;
            this.pbell6.Location = new System.Drawing.Point(44, 236);
            this.pbell6.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pbell6.Name = "pbell6";
            this.pbell6.Size = new System.Drawing.Size(280, 33);
            this.pbell6.TabIndex = 27;

            //
            // cbbell67
            //
            this.cbbell67.AutoSize = true;
            this.cbbell67.Location = new System.Drawing.Point(257, 11);
            this.cbbell67.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbbell67.Name = "cbbell67";
            this.cbbell67.Size = new System.Drawing.Size(18, 17);
            this.cbbell67.TabIndex = 18;
            this.cbbell67.UseVisualStyleBackColor = true;

            //
            // cbbell66
            //
            this.cbbell66.AutoSize = true;
            this.cbbell66.Location = new System.Drawing.Point(233, 11);
            this.cbbell66.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbbell66.Name = "cbbell66";
            this.cbbell66.Size = new System.Drawing.Size(18, 17);
            this.cbbell66.TabIndex = 17;
            this.cbbell66.UseVisualStyleBackColor = true;

            //
            // cbbell65
            //
            this.cbbell65.AutoSize = true;
            this.cbbell65.Location = new System.Drawing.Point(209, 11);
            this.cbbell65.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbbell65.Name = "cbbell65";
            this.cbbell65.Size = new System.Drawing.Size(18, 17);
            this.cbbell65.TabIndex = 16;
            this.cbbell65.UseVisualStyleBackColor = true;

            //
            // cbbell64
            //
            this.cbbell64.AutoSize = true;
            this.cbbell64.Location = new System.Drawing.Point(185, 11);
            this.cbbell64.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbbell64.Name = "cbbell64";
            this.cbbell64.Size = new System.Drawing.Size(18, 17);
            this.cbbell64.TabIndex = 15;
            this.cbbell64.UseVisualStyleBackColor = true;

            //
            // cbbell63
            //
            this.cbbell63.AutoSize = true;
            this.cbbell63.Location = new System.Drawing.Point(161, 11);
            this.cbbell63.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbbell63.Name = "cbbell63";
            this.cbbell63.Size = new System.Drawing.Size(18, 17);
            this.cbbell63.TabIndex = 14;
            this.cbbell63.UseVisualStyleBackColor = true;

            //
            // cbbell62
            //
            this.cbbell62.AutoSize = true;
            this.cbbell62.Location = new System.Drawing.Point(137, 11);
            this.cbbell62.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbbell62.Name = "cbbell62";
            this.cbbell62.Size = new System.Drawing.Size(18, 17);
            this.cbbell62.TabIndex = 13;
            this.cbbell62.UseVisualStyleBackColor = true;

            //
            // cbbell61
            //
            this.cbbell61.AutoSize = true;
            this.cbbell61.Location = new System.Drawing.Point(113, 11);
            this.cbbell61.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbbell61.Name = "cbbell61";
            this.cbbell61.Size = new System.Drawing.Size(18, 17);
            this.cbbell61.TabIndex = 12;
            this.cbbell61.UseVisualStyleBackColor = true;

            //
            // nBell6
            //
            this.nBell6.Location = new System.Drawing.Point(61, 6);
            this.nBell6.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.nBell6.Name = "nBell6";
            this.nBell6.Size = new System.Drawing.Size(44, 27);
            this.nBell6.TabIndex = 11;

            //
            // mBell6
            //
            this.mBell6.Location = new System.Drawing.Point(4, 6);
            this.mBell6.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.mBell6.Mask = "90:00";
            this.mBell6.Name = "mBell6";
            this.mBell6.Size = new System.Drawing.Size(48, 27);
            this.mBell6.TabIndex = 10;
            this.mBell6.ValidatingType = typeof(System.DateTime);

            //
            // cbBell6
            //
            this.cbBell6.AutoSize = true;
            this.cbBell6.Location = new System.Drawing.Point(4, 244);
            this.cbBell6.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbBell6.Name = "cbBell6";
            this.cbBell6.Size = new System.Drawing.Size(38, 21);
            this.cbBell6.TabIndex = 26;
            this.cbBell6.Text = "6";
            this.cbBell6.UseVisualStyleBackColor = true;
            this.cbBell6.CheckedChanged += new System.EventHandler(this.cbBell1_CheckedChanged);

            //
            // pbell5
            //
            this.pbell5.Controls.Add(this.cbbell57);
            this.pbell5.Controls.Add(this.cbbell56);
            this.pbell5.Controls.Add(this.cbbell55);
            this.pbell5.Controls.Add(this.cbbell54);
            this.pbell5.Controls.Add(this.cbbell53);
            this.pbell5.Controls.Add(this.cbbell52);
            this.pbell5.Controls.Add(this.cbbell51);
            this.pbell5.Controls.Add(this.nBell5);
            this.pbell5.Controls.Add(this.mBell5);
            this.pbell5.Enabled = false;
            this.pbell5.Location = new System.Drawing.Point(44, 195);
            this.pbell5.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pbell5.Name = "pbell5";
            this.pbell5.Size = new System.Drawing.Size(280, 33);
            this.pbell5.TabIndex = 33;

            //
            // cbbell57
            //
            this.cbbell57.AutoSize = true;
            this.cbbell57.Location = new System.Drawing.Point(257, 11);
            this.cbbell57.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbbell57.Name = "cbbell57";
            this.cbbell57.Size = new System.Drawing.Size(18, 17);
            this.cbbell57.TabIndex = 18;
            this.cbbell57.UseVisualStyleBackColor = true;

            //
            // cbbell56
            //
            this.cbbell56.AutoSize = true;
            this.cbbell56.Location = new System.Drawing.Point(233, 11);
            this.cbbell56.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbbell56.Name = "cbbell56";
            this.cbbell56.Size = new System.Drawing.Size(18, 17);
            this.cbbell56.TabIndex = 17;
            this.cbbell56.UseVisualStyleBackColor = true;

            //
            // cbbell55
            //
            this.cbbell55.AutoSize = true;
            this.cbbell55.Location = new System.Drawing.Point(209, 11);
            this.cbbell55.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbbell55.Name = "cbbell55";
            this.cbbell55.Size = new System.Drawing.Size(18, 17);
            this.cbbell55.TabIndex = 16;
            this.cbbell55.UseVisualStyleBackColor = true;

            //
            // cbbell54
            //
            this.cbbell54.AutoSize = true;
            this.cbbell54.Location = new System.Drawing.Point(185, 11);
            this.cbbell54.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbbell54.Name = "cbbell54";
            this.cbbell54.Size = new System.Drawing.Size(18, 17);
            this.cbbell54.TabIndex = 15;
            this.cbbell54.UseVisualStyleBackColor = true;

            //
            // cbbell53
            //
            this.cbbell53.AutoSize = true;
            this.cbbell53.Location = new System.Drawing.Point(161, 11);
            this.cbbell53.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbbell53.Name = "cbbell53";
            this.cbbell53.Size = new System.Drawing.Size(18, 17);
            this.cbbell53.TabIndex = 14;
            this.cbbell53.UseVisualStyleBackColor = true;

            //
            // cbbell52
            //
            this.cbbell52.AutoSize = true;
            this.cbbell52.Location = new System.Drawing.Point(137, 11);
            this.cbbell52.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbbell52.Name = "cbbell52";
            this.cbbell52.Size = new System.Drawing.Size(18, 17);
            this.cbbell52.TabIndex = 13;
            this.cbbell52.UseVisualStyleBackColor = true;

            //
            // cbbell51
            //
            this.cbbell51.AutoSize = true;
            this.cbbell51.Location = new System.Drawing.Point(113, 11);
            this.cbbell51.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbbell51.Name = "cbbell51";
            this.cbbell51.Size = new System.Drawing.Size(18, 17);
            this.cbbell51.TabIndex = 12;
            this.cbbell51.UseVisualStyleBackColor = true;

            //
            // nBell5
            //
            this.nBell5.Location = new System.Drawing.Point(61, 6);
            this.nBell5.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.nBell5.Name = "nBell5";
            this.nBell5.Size = new System.Drawing.Size(44, 27);
            this.nBell5.TabIndex = 11;

            //
            // mBell5
            //
            this.mBell5.Location = new System.Drawing.Point(4, 6);
            this.mBell5.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.mBell5.Mask = "90:00";
            this.mBell5.Name = "mBell5";
            this.mBell5.Size = new System.Drawing.Size(48, 27);
            this.mBell5.TabIndex = 10;
            this.mBell5.ValidatingType = typeof(System.DateTime);

            //
            // cbBell5
            //
            this.cbBell5.AutoSize = true;
            this.cbBell5.Location = new System.Drawing.Point(4, 203);
            this.cbBell5.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbBell5.Name = "cbBell5";
            this.cbBell5.Size = new System.Drawing.Size(38, 21);
            this.cbBell5.TabIndex = 32;
            this.cbBell5.Text = "5";
            this.cbBell5.UseVisualStyleBackColor = true;
            this.cbBell5.CheckedChanged += new System.EventHandler(this.cbBell1_CheckedChanged);

            //
            // btnBell_4
            //
            this.btnBell_4.Image = ((System.Drawing.Image)(resources.GetObject("btnBell_4.Image")));
            this.btnBell_4.Location = new System.Drawing.Point(158, 377);
            this.btnBell_4.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnBell_4.Name = "btnBell_4";
            this.btnBell_4.Size = new System.Drawing.Size(28, 21);
            this.btnBell_4.TabIndex = 31;
            this.btnBell_4.Tag = "3";
            this.btnBell_4.Text = " ";
            this.btnBell_4.UseVisualStyleBackColor = true;
            this.btnBell_4.Click += new System.EventHandler(this.btnBell_4_Click);

            //
            // btnBell_3
            //
            this.btnBell_3.Image = ((System.Drawing.Image)(resources.GetObject("btnBell_3.Image")));
            this.btnBell_3.Location = new System.Drawing.Point(120, 377);
            this.btnBell_3.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnBell_3.Name = "btnBell_3";
            this.btnBell_3.Size = new System.Drawing.Size(28, 21);
            this.btnBell_3.TabIndex = 30;
            this.btnBell_3.Tag = "2";
            this.btnBell_3.Text = " ";
            this.btnBell_3.UseVisualStyleBackColor = true;
            this.btnBell_3.Click += new System.EventHandler(this.btnBell_3_Click);

            //
            // btnBell_2
            //
            this.btnBell_2.Image = ((System.Drawing.Image)(resources.GetObject("btnBell_2.Image")));
            this.btnBell_2.Location = new System.Drawing.Point(82, 377);
            this.btnBell_2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnBell_2.Name = "btnBell_2";
            this.btnBell_2.Size = new System.Drawing.Size(28, 21);
            this.btnBell_2.TabIndex = 29;
            this.btnBell_2.Tag = "1";
            this.btnBell_2.Text = " ";
            this.btnBell_2.UseVisualStyleBackColor = true;
            this.btnBell_2.Click += new System.EventHandler(this.btnBell_2_Click);

            //
            // btnBell_1
            //
            this.btnBell_1.Image = ((System.Drawing.Image)(resources.GetObject("btnBell_1.Image")));
            this.btnBell_1.Location = new System.Drawing.Point(44, 377);
            this.btnBell_1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnBell_1.Name = "btnBell_1";
            this.btnBell_1.Size = new System.Drawing.Size(28, 21);
            this.btnBell_1.TabIndex = 27;
            this.btnBell_1.Tag = "0";
            this.btnBell_1.Text = " ";
            this.btnBell_1.UseVisualStyleBackColor = true;
            this.btnBell_1.Click += new System.EventHandler(this.btnBell_1_Click);

            //
            // pbell4
            //
            this.pbell4.Controls.Add(this.cbbell47);
            this.pbell4.Controls.Add(this.cbbell46);
            this.pbell4.Controls.Add(this.cbbell45);
            this.pbell4.Controls.Add(this.cbbell44);
            this.pbell4.Controls.Add(this.cbbell43);
            this.pbell4.Controls.Add(this.cbbell42);
            this.pbell4.Controls.Add(this.cbbell41);
            this.pbell4.Controls.Add(this.nBell4);
            this.pbell4.Controls.Add(this.mBell4);
            this.pbell4.Enabled = false;
            this.pbell4.Location = new System.Drawing.Point(44, 154);
            this.pbell4.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pbell4.Name = "pbell4";
            this.pbell4.Size = new System.Drawing.Size(280, 33);
            this.pbell4.TabIndex = 25;

            //
            // cbbell47
            //
            this.cbbell47.AutoSize = true;
            this.cbbell47.Location = new System.Drawing.Point(257, 11);
            this.cbbell47.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbbell47.Name = "cbbell47";
            this.cbbell47.Size = new System.Drawing.Size(18, 17);
            this.cbbell47.TabIndex = 18;
            this.cbbell47.UseVisualStyleBackColor = true;

            //
            // cbbell46
            //
            this.cbbell46.AutoSize = true;
            this.cbbell46.Location = new System.Drawing.Point(233, 11);
            this.cbbell46.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbbell46.Name = "cbbell46";
            this.cbbell46.Size = new System.Drawing.Size(18, 17);
            this.cbbell46.TabIndex = 17;
            this.cbbell46.UseVisualStyleBackColor = true;

            //
            // cbbell45
            //
            this.cbbell45.AutoSize = true;
            this.cbbell45.Location = new System.Drawing.Point(209, 11);
            this.cbbell45.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbbell45.Name = "cbbell45";
            this.cbbell45.Size = new System.Drawing.Size(18, 17);
            this.cbbell45.TabIndex = 16;
            this.cbbell45.UseVisualStyleBackColor = true;

            //
            // cbbell44
            //
            this.cbbell44.AutoSize = true;
            this.cbbell44.Location = new System.Drawing.Point(185, 11);
            this.cbbell44.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbbell44.Name = "cbbell44";
            this.cbbell44.Size = new System.Drawing.Size(18, 17);
            this.cbbell44.TabIndex = 15;
            this.cbbell44.UseVisualStyleBackColor = true;

            //
            // cbbell43
            //
            this.cbbell43.AutoSize = true;
            this.cbbell43.Location = new System.Drawing.Point(161, 11);
            this.cbbell43.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbbell43.Name = "cbbell43";
            this.cbbell43.Size = new System.Drawing.Size(18, 17);
            this.cbbell43.TabIndex = 14;
            this.cbbell43.UseVisualStyleBackColor = true;

            //
            // cbbell42
            //
            this.cbbell42.AutoSize = true;
            this.cbbell42.Location = new System.Drawing.Point(137, 11);
            this.cbbell42.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbbell42.Name = "cbbell42";
            this.cbbell42.Size = new System.Drawing.Size(18, 17);
            this.cbbell42.TabIndex = 13;
            this.cbbell42.UseVisualStyleBackColor = true;

            //
            // cbbell41
            //
            this.cbbell41.AutoSize = true;
            this.cbbell41.Location = new System.Drawing.Point(113, 11);
            this.cbbell41.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbbell41.Name = "cbbell41";
            this.cbbell41.Size = new System.Drawing.Size(18, 17);
            this.cbbell41.TabIndex = 12;
            this.cbbell41.UseVisualStyleBackColor = true;

            //
            // nBell4
            //
            this.nBell4.Location = new System.Drawing.Point(61, 6);
            this.nBell4.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.nBell4.Name = "nBell4";
            this.nBell4.Size = new System.Drawing.Size(44, 27);
            this.nBell4.TabIndex = 11;

            //
            // mBell4
            //
            this.mBell4.Location = new System.Drawing.Point(4, 6);
            this.mBell4.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.mBell4.Mask = "90:00";
            this.mBell4.Name = "mBell4";
            this.mBell4.Size = new System.Drawing.Size(48, 27);
            this.mBell4.TabIndex = 10;
            this.mBell4.ValidatingType = typeof(System.DateTime);

            //
            // cbBell4
            //
            this.cbBell4.AutoSize = true;
            this.cbBell4.Location = new System.Drawing.Point(4, 162);
            this.cbBell4.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbBell4.Name = "cbBell4";
            this.cbBell4.Size = new System.Drawing.Size(38, 21);
            this.cbBell4.TabIndex = 24;
            this.cbBell4.Text = "4";
            this.cbBell4.UseVisualStyleBackColor = true;
            this.cbBell4.CheckedChanged += new System.EventHandler(this.cbBell1_CheckedChanged);

            //
            // pbell3
            //
            this.pbell3.Controls.Add(this.cbbell37);
            this.pbell3.Controls.Add(this.cbbell36);
            this.pbell3.Controls.Add(this.cbbell35);
            this.pbell3.Controls.Add(this.cbbell34);
            this.pbell3.Controls.Add(this.cbbell33);
            this.pbell3.Controls.Add(this.cbbell32);
            this.pbell3.Controls.Add(this.cbbell31);
            this.pbell3.Controls.Add(this.nBell3);
            this.pbell3.Controls.Add(this.mBell3);
            this.pbell3.Enabled = false;
            this.pbell3.Location = new System.Drawing.Point(44, 116);
            this.pbell3.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pbell3.Name = "pbell3";
            this.pbell3.Size = new System.Drawing.Size(280, 33);
            this.pbell3.TabIndex = 23;

            //
            // cbbell37
            //
            this.cbbell37.AutoSize = true;
            this.cbbell37.Location = new System.Drawing.Point(257, 11);
            this.cbbell37.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbbell37.Name = "cbbell37";
            this.cbbell37.Size = new System.Drawing.Size(18, 17);
            this.cbbell37.TabIndex = 18;
            this.cbbell37.UseVisualStyleBackColor = true;

            //
            // cbbell36
            //
            this.cbbell36.AutoSize = true;
            this.cbbell36.Location = new System.Drawing.Point(233, 11);
            this.cbbell36.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbbell36.Name = "cbbell36";
            this.cbbell36.Size = new System.Drawing.Size(18, 17);
            this.cbbell36.TabIndex = 17;
            this.cbbell36.UseVisualStyleBackColor = true;

            //
            // cbbell35
            //
            this.cbbell35.AutoSize = true;
            this.cbbell35.Location = new System.Drawing.Point(209, 11);
            this.cbbell35.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbbell35.Name = "cbbell35";
            this.cbbell35.Size = new System.Drawing.Size(18, 17);
            this.cbbell35.TabIndex = 16;
            this.cbbell35.UseVisualStyleBackColor = true;

            //
            // cbbell34
            //
            this.cbbell34.AutoSize = true;
            this.cbbell34.Location = new System.Drawing.Point(185, 11);
            this.cbbell34.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbbell34.Name = "cbbell34";
            this.cbbell34.Size = new System.Drawing.Size(18, 17);
            this.cbbell34.TabIndex = 15;
            this.cbbell34.UseVisualStyleBackColor = true;

            //
            // cbbell33
            //
            this.cbbell33.AutoSize = true;
            this.cbbell33.Location = new System.Drawing.Point(161, 11);
            this.cbbell33.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbbell33.Name = "cbbell33";
            this.cbbell33.Size = new System.Drawing.Size(18, 17);
            this.cbbell33.TabIndex = 14;
            this.cbbell33.UseVisualStyleBackColor = true;

            //
            // cbbell32
            //
            this.cbbell32.AutoSize = true;
            this.cbbell32.Location = new System.Drawing.Point(137, 11);
            this.cbbell32.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbbell32.Name = "cbbell32";
            this.cbbell32.Size = new System.Drawing.Size(18, 17);
            this.cbbell32.TabIndex = 13;
            this.cbbell32.UseVisualStyleBackColor = true;

            //
            // cbbell31
            //
            this.cbbell31.AutoSize = true;
            this.cbbell31.Location = new System.Drawing.Point(113, 11);
            this.cbbell31.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbbell31.Name = "cbbell31";
            this.cbbell31.Size = new System.Drawing.Size(18, 17);
            this.cbbell31.TabIndex = 12;
            this.cbbell31.UseVisualStyleBackColor = true;

            //
            // nBell3
            //
            this.nBell3.Location = new System.Drawing.Point(61, 6);
            this.nBell3.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.nBell3.Name = "nBell3";
            this.nBell3.Size = new System.Drawing.Size(44, 27);
            this.nBell3.TabIndex = 11;

            //
            // mBell3
            //
            this.mBell3.Location = new System.Drawing.Point(4, 6);
            this.mBell3.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.mBell3.Mask = "90:00";
            this.mBell3.Name = "mBell3";
            this.mBell3.Size = new System.Drawing.Size(48, 27);
            this.mBell3.TabIndex = 10;
            this.mBell3.ValidatingType = typeof(System.DateTime);

            //
            // cbBell3
            //
            this.cbBell3.AutoSize = true;
            this.cbBell3.Location = new System.Drawing.Point(4, 124);
            this.cbBell3.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbBell3.Name = "cbBell3";
            this.cbBell3.Size = new System.Drawing.Size(38, 21);
            this.cbBell3.TabIndex = 22;
            this.cbBell3.Text = "3";
            this.cbBell3.UseVisualStyleBackColor = true;
            this.cbBell3.CheckedChanged += new System.EventHandler(this.cbBell1_CheckedChanged);

            //
            // pbell2
            //
            this.pbell2.Controls.Add(this.cbbell27);
            this.pbell2.Controls.Add(this.cbbell26);
            this.pbell2.Controls.Add(this.cbbell25);
            this.pbell2.Controls.Add(this.cbbell24);
            this.pbell2.Controls.Add(this.cbbell23);
            this.pbell2.Controls.Add(this.cbbell22);
            this.pbell2.Controls.Add(this.cbbell21);
            this.pbell2.Controls.Add(this.nBell2);
            this.pbell2.Controls.Add(this.mBell2);
            this.pbell2.Enabled = false;
            this.pbell2.Location = new System.Drawing.Point(44, 77);
            this.pbell2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pbell2.Name = "pbell2";
            this.pbell2.Size = new System.Drawing.Size(280, 33);
            this.pbell2.TabIndex = 21;

            //
            // cbbell27
            //
            this.cbbell27.AutoSize = true;
            this.cbbell27.Location = new System.Drawing.Point(257, 9);
            this.cbbell27.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbbell27.Name = "cbbell27";
            this.cbbell27.Size = new System.Drawing.Size(18, 17);
            this.cbbell27.TabIndex = 18;
            this.cbbell27.UseVisualStyleBackColor = true;

            //
            // cbbell26
            //
            this.cbbell26.AutoSize = true;
            this.cbbell26.Location = new System.Drawing.Point(233, 9);
            this.cbbell26.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbbell26.Name = "cbbell26";
            this.cbbell26.Size = new System.Drawing.Size(18, 17);
            this.cbbell26.TabIndex = 17;
            this.cbbell26.UseVisualStyleBackColor = true;

            //
            // cbbell25
            //
            this.cbbell25.AutoSize = true;
            this.cbbell25.Location = new System.Drawing.Point(209, 9);
            this.cbbell25.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbbell25.Name = "cbbell25";
            this.cbbell25.Size = new System.Drawing.Size(18, 17);
            this.cbbell25.TabIndex = 16;
            this.cbbell25.UseVisualStyleBackColor = true;

            //
            // cbbell24
            //
            this.cbbell24.AutoSize = true;
            this.cbbell24.Location = new System.Drawing.Point(185, 9);
            this.cbbell24.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbbell24.Name = "cbbell24";
            this.cbbell24.Size = new System.Drawing.Size(18, 17);
            this.cbbell24.TabIndex = 15;
            this.cbbell24.UseVisualStyleBackColor = true;

            //
            // cbbell23
            //
            this.cbbell23.AutoSize = true;
            this.cbbell23.Location = new System.Drawing.Point(161, 9);
            this.cbbell23.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbbell23.Name = "cbbell23";
            this.cbbell23.Size = new System.Drawing.Size(18, 17);
            this.cbbell23.TabIndex = 14;
            this.cbbell23.UseVisualStyleBackColor = true;

            //
            // cbbell22
            //
            this.cbbell22.AutoSize = true;
            this.cbbell22.Location = new System.Drawing.Point(137, 9);
            this.cbbell22.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbbell22.Name = "cbbell22";
            this.cbbell22.Size = new System.Drawing.Size(18, 17);
            this.cbbell22.TabIndex = 13;
            this.cbbell22.UseVisualStyleBackColor = true;

            //
            // cbbell21
            //
            this.cbbell21.AutoSize = true;
            this.cbbell21.Location = new System.Drawing.Point(113, 9);
            this.cbbell21.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbbell21.Name = "cbbell21";
            this.cbbell21.Size = new System.Drawing.Size(18, 17);
            this.cbbell21.TabIndex = 12;
            this.cbbell21.UseVisualStyleBackColor = true;

            //
            // nBell2
            //
            this.nBell2.Location = new System.Drawing.Point(61, 6);
            this.nBell2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.nBell2.Name = "nBell2";
            this.nBell2.Size = new System.Drawing.Size(44, 27);
            this.nBell2.TabIndex = 11;

            //
            // mBell2
            //
            this.mBell2.Location = new System.Drawing.Point(4, 6);
            this.mBell2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.mBell2.Mask = "90:00";
            this.mBell2.Name = "mBell2";
            this.mBell2.Size = new System.Drawing.Size(48, 27);
            this.mBell2.TabIndex = 10;
            this.mBell2.ValidatingType = typeof(System.DateTime);

            //
            // cbBell2
            //
            this.cbBell2.AutoSize = true;
            this.cbBell2.Location = new System.Drawing.Point(4, 86);
            this.cbBell2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbBell2.Name = "cbBell2";
            this.cbBell2.Size = new System.Drawing.Size(38, 21);
            this.cbBell2.TabIndex = 20;
            this.cbBell2.Text = "2";
            this.cbBell2.UseVisualStyleBackColor = true;
            this.cbBell2.CheckedChanged += new System.EventHandler(this.cbBell1_CheckedChanged);

            //
            // lbweek6
            //
            this.lbweek6.AutoSize = true;
            this.lbweek6.Location = new System.Drawing.Point(274, 19);
            this.lbweek6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbweek6.Name = "lbweek6";
            this.lbweek6.Size = new System.Drawing.Size(25, 17);
            this.lbweek6.TabIndex = 19;
            this.lbweek6.Text = "六";

            //
            // lbweek5
            //
            this.lbweek5.AutoSize = true;
            this.lbweek5.Location = new System.Drawing.Point(250, 19);
            this.lbweek5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbweek5.Name = "lbweek5";
            this.lbweek5.Size = new System.Drawing.Size(25, 17);
            this.lbweek5.TabIndex = 18;
            this.lbweek5.Text = "五";

            //
            // lbweek4
            //
            this.lbweek4.AutoSize = true;
            this.lbweek4.Location = new System.Drawing.Point(227, 19);
            this.lbweek4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbweek4.Name = "lbweek4";
            this.lbweek4.Size = new System.Drawing.Size(25, 17);
            this.lbweek4.TabIndex = 17;
            this.lbweek4.Text = "四";

            //
            // lbweek3
            //
            this.lbweek3.AutoSize = true;
            this.lbweek3.Location = new System.Drawing.Point(200, 19);
            this.lbweek3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbweek3.Name = "lbweek3";
            this.lbweek3.Size = new System.Drawing.Size(25, 17);
            this.lbweek3.TabIndex = 16;
            this.lbweek3.Text = "三";

            //
            // lbweek2
            //
            this.lbweek2.AutoSize = true;
            this.lbweek2.Location = new System.Drawing.Point(178, 19);
            this.lbweek2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbweek2.Name = "lbweek2";
            this.lbweek2.Size = new System.Drawing.Size(25, 17);
            this.lbweek2.TabIndex = 15;
            this.lbweek2.Text = "二";

            //
            // lbweek1
            //
            this.lbweek1.AutoSize = true;
            this.lbweek1.Location = new System.Drawing.Point(151, 19);
            this.lbweek1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbweek1.Name = "lbweek1";
            this.lbweek1.Size = new System.Drawing.Size(25, 17);
            this.lbweek1.TabIndex = 14;
            this.lbweek1.Text = "一";

            //
            // lbweek7
            //
            this.lbweek7.AutoSize = true;
            this.lbweek7.Location = new System.Drawing.Point(298, 19);
            this.lbweek7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbweek7.Name = "lbweek7";
            this.lbweek7.Size = new System.Drawing.Size(25, 17);
            this.lbweek7.TabIndex = 13;
            this.lbweek7.Text = "日";

            //
            // pbell1
            //
            this.pbell1.Controls.Add(this.cbbell17);
            this.pbell1.Controls.Add(this.cbbell16);
            this.pbell1.Controls.Add(this.cbbell15);
            this.pbell1.Controls.Add(this.cbbell14);
            this.pbell1.Controls.Add(this.cbbell13);
            this.pbell1.Controls.Add(this.cbbell12);
            this.pbell1.Controls.Add(this.cbbell11);
            this.pbell1.Controls.Add(this.nBell1);
            this.pbell1.Controls.Add(this.mBell1);
            this.pbell1.Enabled = false;
            this.pbell1.Location = new System.Drawing.Point(44, 38);
            this.pbell1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pbell1.Name = "pbell1";
            this.pbell1.Size = new System.Drawing.Size(280, 33);
            this.pbell1.TabIndex = 12;

            //
            // cbbell17
            //
            this.cbbell17.AutoSize = true;
            this.cbbell17.Location = new System.Drawing.Point(257, 12);
            this.cbbell17.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbbell17.Name = "cbbell17";
            this.cbbell17.Size = new System.Drawing.Size(18, 17);
            this.cbbell17.TabIndex = 18;
            this.cbbell17.UseVisualStyleBackColor = true;

            //
            // cbbell16
            //
            this.cbbell16.AutoSize = true;
            this.cbbell16.Location = new System.Drawing.Point(233, 12);
            this.cbbell16.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbbell16.Name = "cbbell16";
            this.cbbell16.Size = new System.Drawing.Size(18, 17);
            this.cbbell16.TabIndex = 17;
            this.cbbell16.UseVisualStyleBackColor = true;

            //
            // cbbell15
            //
            this.cbbell15.AutoSize = true;
            this.cbbell15.Location = new System.Drawing.Point(209, 12);
            this.cbbell15.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbbell15.Name = "cbbell15";
            this.cbbell15.Size = new System.Drawing.Size(18, 17);
            this.cbbell15.TabIndex = 16;
            this.cbbell15.UseVisualStyleBackColor = true;

            //
            // cbbell14
            //
            this.cbbell14.AutoSize = true;
            this.cbbell14.Location = new System.Drawing.Point(185, 12);
            this.cbbell14.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbbell14.Name = "cbbell14";
            this.cbbell14.Size = new System.Drawing.Size(18, 17);
            this.cbbell14.TabIndex = 15;
            this.cbbell14.UseVisualStyleBackColor = true;

            //
            // cbbell13
            //
            this.cbbell13.AutoSize = true;
            this.cbbell13.Location = new System.Drawing.Point(161, 12);
            this.cbbell13.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbbell13.Name = "cbbell13";
            this.cbbell13.Size = new System.Drawing.Size(18, 17);
            this.cbbell13.TabIndex = 14;
            this.cbbell13.UseVisualStyleBackColor = true;

            //
            // cbbell12
            //
            this.cbbell12.AutoSize = true;
            this.cbbell12.Location = new System.Drawing.Point(137, 12);
            this.cbbell12.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbbell12.Name = "cbbell12";
            this.cbbell12.Size = new System.Drawing.Size(18, 17);
            this.cbbell12.TabIndex = 13;
            this.cbbell12.UseVisualStyleBackColor = true;

            //
            // cbbell11
            //
            this.cbbell11.AutoSize = true;
            this.cbbell11.Location = new System.Drawing.Point(113, 12);
            this.cbbell11.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbbell11.Name = "cbbell11";
            this.cbbell11.Size = new System.Drawing.Size(18, 17);
            this.cbbell11.TabIndex = 12;
            this.cbbell11.UseVisualStyleBackColor = true;

            //
            // nBell1
            //
            this.nBell1.Location = new System.Drawing.Point(61, 6);
            this.nBell1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.nBell1.Name = "nBell1";
            this.nBell1.Size = new System.Drawing.Size(44, 27);
            this.nBell1.TabIndex = 11;

            //
            // mBell1
            //
            this.mBell1.Location = new System.Drawing.Point(4, 6);
            this.mBell1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.mBell1.Mask = "90:00";
            this.mBell1.Name = "mBell1";
            this.mBell1.Size = new System.Drawing.Size(48, 27);
            this.mBell1.TabIndex = 10;
            this.mBell1.ValidatingType = typeof(System.DateTime);

            //
            // label28
            //
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(101, 19);
            this.label28.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(42, 17);
            this.label28.TabIndex = 11;
            this.label28.Text = "秒數";

            //
            // label29
            //
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(41, 19);
            this.label29.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(42, 17);
            this.label29.TabIndex = 10;
            this.label29.Text = "時間";

            //
            // cbBell1
            //
            this.cbBell1.AutoSize = true;
            this.cbBell1.Location = new System.Drawing.Point(4, 46);
            this.cbBell1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbBell1.Name = "cbBell1";
            this.cbBell1.Size = new System.Drawing.Size(38, 21);
            this.cbBell1.TabIndex = 0;
            this.cbBell1.Text = "1";
            this.cbBell1.UseVisualStyleBackColor = true;
            this.cbBell1.CheckedChanged += new System.EventHandler(this.cbBell1_CheckedChanged);

            //
            // groupBox6
            //
            this.groupBox6.Controls.Add(this.btnShift_4);
            this.groupBox6.Controls.Add(this.btnShift_3);
            this.groupBox6.Controls.Add(this.btnShift_2);
            this.groupBox6.Controls.Add(this.btnShift_1);
            this.groupBox6.Controls.Add(this.cbShift7);
            this.groupBox6.Controls.Add(this.cbShift8);
            this.groupBox6.Controls.Add(this.pshift8);
            this.groupBox6.Controls.Add(this.cbShift6);
            this.groupBox6.Controls.Add(this.pshift7);
            this.groupBox6.Controls.Add(this.cbShift5);
            this.groupBox6.Controls.Add(this.pshift6);
            this.groupBox6.Controls.Add(this.pshift5);
            this.groupBox6.Controls.Add(this.label12);
            this.groupBox6.Controls.Add(this.label11);
            this.groupBox6.Controls.Add(this.cbShift2);
            this.groupBox6.Controls.Add(this.pshift4);
            this.groupBox6.Controls.Add(this.pshift3);
            this.groupBox6.Controls.Add(this.pshift2);
            this.groupBox6.Controls.Add(this.pshift1);
            this.groupBox6.Controls.Add(this.cbShift4);
            this.groupBox6.Controls.Add(this.cbShift3);
            this.groupBox6.Controls.Add(this.cbShift1);
            this.groupBox6.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.groupBox6.Location = new System.Drawing.Point(8, 7);
            this.groupBox6.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBox6.Size = new System.Drawing.Size(278, 421);
            this.groupBox6.TabIndex = 73;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "班別時間設定";

            //
            // btnShift_4
            //
            this.btnShift_4.Image = ((System.Drawing.Image)(resources.GetObject("btnShift_4.Image")));
            this.btnShift_4.Location = new System.Drawing.Point(166, 377);
            this.btnShift_4.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnShift_4.Name = "btnShift_4";
            this.btnShift_4.Size = new System.Drawing.Size(28, 21);
            this.btnShift_4.TabIndex = 86;
            this.btnShift_4.Tag = "3";
            this.btnShift_4.Text = " ";
            this.btnShift_4.UseVisualStyleBackColor = true;
            this.btnShift_4.Click += new System.EventHandler(this.btnShift_4_Click);

            //
            // btnShift_3
            //
            this.btnShift_3.Image = ((System.Drawing.Image)(resources.GetObject("btnShift_3.Image")));
            this.btnShift_3.Location = new System.Drawing.Point(128, 377);
            this.btnShift_3.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnShift_3.Name = "btnShift_3";
            this.btnShift_3.Size = new System.Drawing.Size(28, 21);
            this.btnShift_3.TabIndex = 85;
            this.btnShift_3.Tag = "2";
            this.btnShift_3.Text = " ";
            this.btnShift_3.UseVisualStyleBackColor = true;
            this.btnShift_3.Click += new System.EventHandler(this.btnShift_3_Click);

            //
            // btnShift_2
            //
            this.btnShift_2.Image = ((System.Drawing.Image)(resources.GetObject("btnShift_2.Image")));
            this.btnShift_2.Location = new System.Drawing.Point(90, 377);
            this.btnShift_2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnShift_2.Name = "btnShift_2";
            this.btnShift_2.Size = new System.Drawing.Size(28, 21);
            this.btnShift_2.TabIndex = 84;
            this.btnShift_2.Tag = "1";
            this.btnShift_2.Text = " ";
            this.btnShift_2.UseVisualStyleBackColor = true;
            this.btnShift_2.Click += new System.EventHandler(this.btnShift_2_Click);

            //
            // btnShift_1
            //
            this.btnShift_1.Image = ((System.Drawing.Image)(resources.GetObject("btnShift_1.Image")));
            this.btnShift_1.Location = new System.Drawing.Point(52, 377);
            this.btnShift_1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnShift_1.Name = "btnShift_1";
            this.btnShift_1.Size = new System.Drawing.Size(28, 21);
            this.btnShift_1.TabIndex = 83;
            this.btnShift_1.Tag = "0";
            this.btnShift_1.Text = " ";
            this.btnShift_1.UseVisualStyleBackColor = true;
            this.btnShift_1.Click += new System.EventHandler(this.btnShift_1_Click);

            //
            // cbShift7
            //
            this.cbShift7.AutoSize = true;
            this.cbShift7.Location = new System.Drawing.Point(16, 285);
            this.cbShift7.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbShift7.Name = "cbShift7";
            this.cbShift7.Size = new System.Drawing.Size(38, 21);
            this.cbShift7.TabIndex = 73;
            this.cbShift7.Text = "7";
            this.cbShift7.UseVisualStyleBackColor = true;
            this.cbShift7.CheckedChanged += new System.EventHandler(this.cbShift1_CheckedChanged);

            //
            // cbShift8
            //
            this.cbShift8.AutoSize = true;
            this.cbShift8.Location = new System.Drawing.Point(16, 326);
            this.cbShift8.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbShift8.Name = "cbShift8";
            this.cbShift8.Size = new System.Drawing.Size(38, 21);
            this.cbShift8.TabIndex = 74;
            this.cbShift8.Text = "8";
            this.cbShift8.UseVisualStyleBackColor = true;
            this.cbShift8.CheckedChanged += new System.EventHandler(this.cbShift1_CheckedChanged);

            //
            // pshift8
            //
            this.pshift8.Controls.Add(this.txtShift8);
            this.pshift8.Controls.Add(this.mShift8);
            this.pshift8.Enabled = false;
            this.pshift8.Location = new System.Drawing.Point(52, 318);
            this.pshift8.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pshift8.Name = "pshift8";
            this.pshift8.Size = new System.Drawing.Size(216, 35);
            this.pshift8.TabIndex = 77;

            //
            // txtShift8
            //
            this.txtShift8.Location = new System.Drawing.Point(64, 5);
            this.txtShift8.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.txtShift8.MaxLength = 16;
            this.txtShift8.Name = "txtShift8";
            this.txtShift8.Size = new System.Drawing.Size(150, 27);
            this.txtShift8.TabIndex = 43;

            //
            // mShift8
            //
            this.mShift8.Location = new System.Drawing.Point(5, 5);
            this.mShift8.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.mShift8.Mask = "90:00";
            this.mShift8.Name = "mShift8";
            this.mShift8.Size = new System.Drawing.Size(51, 27);
            this.mShift8.TabIndex = 13;
            this.mShift8.ValidatingType = typeof(System.DateTime);

            //
            // cbShift6
            //
            this.cbShift6.AutoSize = true;
            this.cbShift6.Location = new System.Drawing.Point(16, 244);
            this.cbShift6.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbShift6.Name = "cbShift6";
            this.cbShift6.Size = new System.Drawing.Size(38, 21);
            this.cbShift6.TabIndex = 75;
            this.cbShift6.Text = "6";
            this.cbShift6.UseVisualStyleBackColor = true;
            this.cbShift6.CheckedChanged += new System.EventHandler(this.cbShift1_CheckedChanged);

            //
            // pshift7
            //
            this.pshift7.Controls.Add(this.txtShift7);
            this.pshift7.Controls.Add(this.mShift7);
            this.pshift7.Enabled = false;
            this.pshift7.Location = new System.Drawing.Point(52, 277);
            this.pshift7.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pshift7.Name = "pshift7";
            this.pshift7.Size = new System.Drawing.Size(216, 35);
            this.pshift7.TabIndex = 76;

            //
            // txtShift7
            //
            this.txtShift7.Location = new System.Drawing.Point(64, 5);
            this.txtShift7.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.txtShift7.MaxLength = 16;
            this.txtShift7.Name = "txtShift7";
            this.txtShift7.Size = new System.Drawing.Size(150, 27);
            this.txtShift7.TabIndex = 42;

            //
            // mShift7
            //
            this.mShift7.Location = new System.Drawing.Point(5, 5);
            this.mShift7.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.mShift7.Mask = "90:00";
            this.mShift7.Name = "mShift7";
            this.mShift7.Size = new System.Drawing.Size(51, 27);
            this.mShift7.TabIndex = 13;
            this.mShift7.ValidatingType = typeof(System.DateTime);

            //
            // cbShift5
            //
            this.cbShift5.AutoSize = true;
            this.cbShift5.Location = new System.Drawing.Point(16, 203);
            this.cbShift5.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbShift5.Name = "cbShift5";
            this.cbShift5.Size = new System.Drawing.Size(38, 21);
            this.cbShift5.TabIndex = 81;
            this.cbShift5.Text = "5";
            this.cbShift5.UseVisualStyleBackColor = true;
            this.cbShift5.CheckedChanged += new System.EventHandler(this.cbShift1_CheckedChanged);

            //
            // pshift6
            //
            this.pshift6.Controls.Add(this.mShift6);
            this.pshift6.Controls.Add(this.txtShift6);
            this.pshift6.Enabled = false;
            this.pshift6.Location = new System.Drawing.Point(52, 236);
            this.pshift6.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pshift6.Name = "pshift6";
            this.pshift6.Size = new System.Drawing.Size(216, 35);
            this.pshift6.TabIndex = 78;

            //
            // mShift6
            //
            this.mShift6.Location = new System.Drawing.Point(5, 5);
            this.mShift6.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.mShift6.Mask = "90:00";
            this.mShift6.Name = "mShift6";
            this.mShift6.Size = new System.Drawing.Size(51, 27);
            this.mShift6.TabIndex = 13;
            this.mShift6.ValidatingType = typeof(System.DateTime);

            //
            // txtShift6
            //
            this.txtShift6.Location = new System.Drawing.Point(61, 5);
            this.txtShift6.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.txtShift6.MaxLength = 16;
            this.txtShift6.Name = "txtShift6";
            this.txtShift6.Size = new System.Drawing.Size(150, 27);
            this.txtShift6.TabIndex = 41;
            this.txtShift6.Text = "OT_END";

            //
            // pshift5
            //
            this.pshift5.Controls.Add(this.mShift5);
            this.pshift5.Controls.Add(this.txtShift5);
            this.pshift5.Enabled = false;
            this.pshift5.Location = new System.Drawing.Point(52, 195);
            this.pshift5.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pshift5.Name = "pshift5";
            this.pshift5.Size = new System.Drawing.Size(216, 35);
            this.pshift5.TabIndex = 82;

            //
            // mShift5
            //
            this.mShift5.Location = new System.Drawing.Point(5, 5);
            this.mShift5.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.mShift5.Mask = "90:00";
            this.mShift5.Name = "mShift5";
            this.mShift5.Size = new System.Drawing.Size(51, 27);
            this.mShift5.TabIndex = 13;
            this.mShift5.ValidatingType = typeof(System.DateTime);

            //
            // txtShift5
            //
            this.txtShift5.Location = new System.Drawing.Point(61, 5);
            this.txtShift5.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.txtShift5.MaxLength = 16;
            this.txtShift5.Name = "txtShift5";
            this.txtShift5.Size = new System.Drawing.Size(150, 27);
            this.txtShift5.TabIndex = 40;
            this.txtShift5.Text = "OT_START";

            //
            // label12
            //
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(110, 19);
            this.label12.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(42, 17);
            this.label12.TabIndex = 80;
            this.label12.Text = "班別";

            //
            // label11
            //
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(56, 19);
            this.label11.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(42, 17);
            this.label11.TabIndex = 79;
            this.label11.Text = "時間";

            //
            // cbShift2
            //
            this.cbShift2.AutoSize = true;
            this.cbShift2.Location = new System.Drawing.Point(16, 86);
            this.cbShift2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbShift2.Name = "cbShift2";
            this.cbShift2.Size = new System.Drawing.Size(38, 21);
            this.cbShift2.TabIndex = 66;
            this.cbShift2.Text = "2";
            this.cbShift2.UseVisualStyleBackColor = true;
            this.cbShift2.CheckedChanged += new System.EventHandler(this.cbShift1_CheckedChanged);

            //
            // pshift4
            //
            this.pshift4.Controls.Add(this.mShift4);
            this.pshift4.Controls.Add(this.txtShift4);
            this.pshift4.Enabled = false;
            this.pshift4.Location = new System.Drawing.Point(52, 154);
            this.pshift4.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pshift4.Name = "pshift4";
            this.pshift4.Size = new System.Drawing.Size(216, 35);
            this.pshift4.TabIndex = 72;

            //
            // mShift4
            //
            this.mShift4.Location = new System.Drawing.Point(5, 6);
            this.mShift4.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.mShift4.Mask = "90:00";
            this.mShift4.Name = "mShift4";
            this.mShift4.Size = new System.Drawing.Size(51, 27);
            this.mShift4.TabIndex = 13;
            this.mShift4.ValidatingType = typeof(System.DateTime);

            //
            // txtShift4
            //
            this.txtShift4.Location = new System.Drawing.Point(64, 6);
            this.txtShift4.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.txtShift4.MaxLength = 16;
            this.txtShift4.Name = "txtShift4";
            this.txtShift4.Size = new System.Drawing.Size(150, 27);
            this.txtShift4.TabIndex = 39;
            this.txtShift4.Text = "BREAK IN";

            //
            // pshift3
            //
            this.pshift3.Controls.Add(this.mShift3);
            this.pshift3.Controls.Add(this.txtShift3);
            this.pshift3.Enabled = false;
            this.pshift3.Location = new System.Drawing.Point(52, 116);
            this.pshift3.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pshift3.Name = "pshift3";
            this.pshift3.Size = new System.Drawing.Size(216, 35);
            this.pshift3.TabIndex = 71;

            //
            // mShift3
            //
            this.mShift3.Location = new System.Drawing.Point(5, 6);
            this.mShift3.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.mShift3.Mask = "90:00";
            this.mShift3.Name = "mShift3";
            this.mShift3.Size = new System.Drawing.Size(51, 27);
            this.mShift3.TabIndex = 13;
            this.mShift3.ValidatingType = typeof(System.DateTime);

            //
            // txtShift3
            //
            this.txtShift3.Location = new System.Drawing.Point(62, 6);
            this.txtShift3.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.txtShift3.MaxLength = 16;
            this.txtShift3.Name = "txtShift3";
            this.txtShift3.Size = new System.Drawing.Size(150, 27);
            this.txtShift3.TabIndex = 38;
            this.txtShift3.Text = "BREAK OUT";

            //
            // pshift2
            //
            this.pshift2.Controls.Add(this.mShift2);
            this.pshift2.Controls.Add(this.txtShift2);
            this.pshift2.Enabled = false;
            this.pshift2.Location = new System.Drawing.Point(52, 77);
            this.pshift2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pshift2.Name = "pshift2";
            this.pshift2.Size = new System.Drawing.Size(216, 35);
            this.pshift2.TabIndex = 70;

            //
            // mShift2
            //
            this.mShift2.Location = new System.Drawing.Point(5, 6);
            this.mShift2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.mShift2.Mask = "90:00";
            this.mShift2.Name = "mShift2";
            this.mShift2.Size = new System.Drawing.Size(51, 27);
            this.mShift2.TabIndex = 13;
            this.mShift2.ValidatingType = typeof(System.DateTime);

            //
            // txtShift2
            //
            this.txtShift2.Location = new System.Drawing.Point(62, 6);
            this.txtShift2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.txtShift2.MaxLength = 16;
            this.txtShift2.Name = "txtShift2";
            this.txtShift2.Size = new System.Drawing.Size(150, 27);
            this.txtShift2.TabIndex = 37;
            this.txtShift2.Text = "DUTY OFF";

            //
            // pshift1
            //
            this.pshift1.Controls.Add(this.mShift1);
            this.pshift1.Controls.Add(this.txtShift1);
            this.pshift1.Enabled = false;
            this.pshift1.Location = new System.Drawing.Point(52, 38);
            this.pshift1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pshift1.Name = "pshift1";
            this.pshift1.Size = new System.Drawing.Size(216, 35);
            this.pshift1.TabIndex = 69;

            //
            // mShift1
            //
            this.mShift1.Location = new System.Drawing.Point(5, 6);
            this.mShift1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.mShift1.Mask = "90:00";
            this.mShift1.Name = "mShift1";
            this.mShift1.Size = new System.Drawing.Size(51, 27);
            this.mShift1.TabIndex = 13;
            this.mShift1.ValidatingType = typeof(System.DateTime);

            //
            // txtShift1
            //
            this.txtShift1.Location = new System.Drawing.Point(62, 6);
            this.txtShift1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.txtShift1.MaxLength = 16;
            this.txtShift1.Name = "txtShift1";
            this.txtShift1.Size = new System.Drawing.Size(150, 27);
            this.txtShift1.TabIndex = 36;
            this.txtShift1.Text = "DUTY ON";

            //
            // cbShift4
            //
            this.cbShift4.AutoSize = true;
            this.cbShift4.Location = new System.Drawing.Point(16, 162);
            this.cbShift4.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbShift4.Name = "cbShift4";
            this.cbShift4.Size = new System.Drawing.Size(38, 21);
            this.cbShift4.TabIndex = 68;
            this.cbShift4.Text = "4";
            this.cbShift4.UseVisualStyleBackColor = true;
            this.cbShift4.CheckedChanged += new System.EventHandler(this.cbShift1_CheckedChanged);

            //
            // cbShift3
            //
            this.cbShift3.AutoSize = true;
            this.cbShift3.Location = new System.Drawing.Point(16, 124);
            this.cbShift3.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbShift3.Name = "cbShift3";
            this.cbShift3.Size = new System.Drawing.Size(38, 21);
            this.cbShift3.TabIndex = 67;
            this.cbShift3.Text = "3";
            this.cbShift3.UseVisualStyleBackColor = true;
            this.cbShift3.CheckedChanged += new System.EventHandler(this.cbShift1_CheckedChanged);

            //
            // cbShift1
            //
            this.cbShift1.AutoSize = true;
            this.cbShift1.Location = new System.Drawing.Point(16, 46);
            this.cbShift1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbShift1.Name = "cbShift1";
            this.cbShift1.Size = new System.Drawing.Size(38, 21);
            this.cbShift1.TabIndex = 65;
            this.cbShift1.Text = "1";
            this.cbShift1.UseVisualStyleBackColor = true;
            this.cbShift1.CheckedChanged += new System.EventHandler(this.cbShift1_CheckedChanged);

            //
            // uni2504
            //
            this.uni2504.Controls.Add(this.uni2504_000a);
            this.uni2504.Controls.Add(this.label16);
            this.uni2504.Controls.Add(this.uni2504_0006_2);
            this.uni2504.Controls.Add(this.uni2504_0006_1);
            this.uni2504.Controls.Add(this.lb_uni2504_0006);
            this.uni2504.Controls.Add(this.uni2504_0002_2);
            this.uni2504.Controls.Add(this.uni2504_0002_1);
            this.uni2504.Controls.Add(this.lb_uni2504_0002);
            this.uni2504.Controls.Add(this.uni2504_0001);
            this.uni2504.Controls.Add(this.lb_uni2504_0001_1);
            this.uni2504.Controls.Add(this.uni2504_0001_1);
            this.uni2504.Controls.Add(this.lb_uni2504_0001_2);
            this.uni2504.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.uni2504.Location = new System.Drawing.Point(647, 13);
            this.uni2504.Name = "uni2504";
            this.uni2504.Size = new System.Drawing.Size(181, 415);
            this.uni2504.TabIndex = 74;
            this.uni2504.TabStop = false;
            this.uni2504.Text = "日光節約";

            //
            // uni2504_000a
            //
            this.uni2504_000a.CustomFormat = "HH:mm";
            this.uni2504_000a.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.uni2504_000a.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.uni2504_000a.Location = new System.Drawing.Point(6, 217);
            this.uni2504_000a.Name = "uni2504_000a";
            this.uni2504_000a.ShowUpDown = true;
            this.uni2504_000a.Size = new System.Drawing.Size(78, 27);
            this.uni2504_000a.TabIndex = 12;
            this.uni2504_000a.UI_Hour = 0;
            this.uni2504_000a.UI_Minute = 0;
            this.uni2504_000a.UI_TimeSpan = System.TimeSpan.Parse("00:00:00");
            this.uni2504_000a.Value = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);

            //
            // label16
            //
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label16.Location = new System.Drawing.Point(6, 199);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(76, 17);
            this.label16.TabIndex = 11;
            this.label16.Text = "調整時間";

            //
            // uni2504_0006_2
            //
            this.uni2504_0006_2.CustomFormat = "HH:mm";
            this.uni2504_0006_2.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.uni2504_0006_2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.uni2504_0006_2.Location = new System.Drawing.Point(90, 171);
            this.uni2504_0006_2.Name = "uni2504_0006_2";
            this.uni2504_0006_2.ShowUpDown = true;
            this.uni2504_0006_2.Size = new System.Drawing.Size(78, 27);
            this.uni2504_0006_2.TabIndex = 10;
            this.uni2504_0006_2.UI_Hour = 0;
            this.uni2504_0006_2.UI_Minute = 0;
            this.uni2504_0006_2.UI_TimeSpan = System.TimeSpan.Parse("00:00:00");
            this.uni2504_0006_2.Value = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);

            //
            // uni2504_0006_1
            //
            this.uni2504_0006_1.CustomFormat = "MM/dd";
            this.uni2504_0006_1.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.uni2504_0006_1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.uni2504_0006_1.Location = new System.Drawing.Point(6, 171);
            this.uni2504_0006_1.Name = "uni2504_0006_1";
            this.uni2504_0006_1.ShowUpDown = true;
            this.uni2504_0006_1.Size = new System.Drawing.Size(78, 27);
            this.uni2504_0006_1.TabIndex = 9;
            this.uni2504_0006_1.UI_Day = 1;
            this.uni2504_0006_1.UI_Month = 1;
            this.uni2504_0006_1.Value = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);

            //
            // lb_uni2504_0006
            //
            this.lb_uni2504_0006.AutoSize = true;
            this.lb_uni2504_0006.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.lb_uni2504_0006.Location = new System.Drawing.Point(6, 153);
            this.lb_uni2504_0006.Name = "lb_uni2504_0006";
            this.lb_uni2504_0006.Size = new System.Drawing.Size(76, 17);
            this.lb_uni2504_0006.TabIndex = 8;
            this.lb_uni2504_0006.Text = "終止時間";

            //
            // uni2504_0002_2
            //
            this.uni2504_0002_2.CustomFormat = "HH:mm";
            this.uni2504_0002_2.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.uni2504_0002_2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.uni2504_0002_2.Location = new System.Drawing.Point(90, 125);
            this.uni2504_0002_2.Name = "uni2504_0002_2";
            this.uni2504_0002_2.ShowUpDown = true;
            this.uni2504_0002_2.Size = new System.Drawing.Size(78, 27);
            this.uni2504_0002_2.TabIndex = 7;
            this.uni2504_0002_2.UI_Hour = 0;
            this.uni2504_0002_2.UI_Minute = 0;
            this.uni2504_0002_2.UI_TimeSpan = System.TimeSpan.Parse("00:00:00");
            this.uni2504_0002_2.Value = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);

            //
            // uni2504_0002_1
            //
            this.uni2504_0002_1.CustomFormat = "MM/dd";
            this.uni2504_0002_1.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.uni2504_0002_1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.uni2504_0002_1.Location = new System.Drawing.Point(6, 125);
            this.uni2504_0002_1.Name = "uni2504_0002_1";
            this.uni2504_0002_1.ShowUpDown = true;
            this.uni2504_0002_1.Size = new System.Drawing.Size(78, 27);
            this.uni2504_0002_1.TabIndex = 6;
            this.uni2504_0002_1.UI_Day = 1;
            this.uni2504_0002_1.UI_Month = 1;
            this.uni2504_0002_1.Value = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);

            //
            // lb_uni2504_0002
            //
            this.lb_uni2504_0002.AutoSize = true;
            this.lb_uni2504_0002.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.lb_uni2504_0002.Location = new System.Drawing.Point(6, 107);
            this.lb_uni2504_0002.Name = "lb_uni2504_0002";
            this.lb_uni2504_0002.Size = new System.Drawing.Size(76, 17);
            this.lb_uni2504_0002.TabIndex = 5;
            this.lb_uni2504_0002.Text = "起始時間";

            //
            // uni2504_0001
            //
            this.uni2504_0001.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uni2504_0001.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.uni2504_0001.FormattingEnabled = true;
            this.uni2504_0001.Location = new System.Drawing.Point(6, 35);
            this.uni2504_0001.Name = "uni2504_0001";
            this.uni2504_0001.Size = new System.Drawing.Size(162, 24);
            this.uni2504_0001.TabIndex = 4;

            //
            // lb_uni2504_0001_1
            //
            this.lb_uni2504_0001_1.AutoSize = true;
            this.lb_uni2504_0001_1.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.lb_uni2504_0001_1.Location = new System.Drawing.Point(6, 19);
            this.lb_uni2504_0001_1.Name = "lb_uni2504_0001_1";
            this.lb_uni2504_0001_1.Size = new System.Drawing.Size(42, 17);
            this.lb_uni2504_0001_1.TabIndex = 3;
            this.lb_uni2504_0001_1.Text = "功能";

            //
            // uni2504_0001_1
            //
            this.uni2504_0001_1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uni2504_0001_1.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.uni2504_0001_1.FormattingEnabled = true;
            this.uni2504_0001_1.Location = new System.Drawing.Point(6, 79);
            this.uni2504_0001_1.Name = "uni2504_0001_1";
            this.uni2504_0001_1.Size = new System.Drawing.Size(162, 24);
            this.uni2504_0001_1.TabIndex = 2;

            //
            // lb_uni2504_0001_2
            //
            this.lb_uni2504_0001_2.AutoSize = true;
            this.lb_uni2504_0001_2.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.lb_uni2504_0001_2.Location = new System.Drawing.Point(6, 63);
            this.lb_uni2504_0001_2.Name = "lb_uni2504_0001_2";
            this.lb_uni2504_0001_2.Size = new System.Drawing.Size(76, 17);
            this.lb_uni2504_0001_2.TabIndex = 1;
            this.lb_uni2504_0001_2.Text = "調整方式";

            //
            // toolStrip2
            //
            this.toolStrip2.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbGetShift,
            this.tsbSetShift,
            this.toolStripProgressBar1});
            this.toolStrip2.Location = new System.Drawing.Point(0, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(807, 27);
            this.toolStrip2.TabIndex = 108;
            this.toolStrip2.Text = "toolStrip2";

            //
            // tsbGetShift
            //
            this.tsbGetShift.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tsbGetShift.Image = global::WCLDevice24.Properties.Resources.btnGet;
            this.tsbGetShift.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbGetShift.Name = "tsbGetShift";
            this.tsbGetShift.Size = new System.Drawing.Size(65, 24);
            this.tsbGetShift.Text = "Read";
            this.tsbGetShift.Click += new System.EventHandler(this.tsbGetShift_Click);

            //
            // tsbSetShift
            //
            this.tsbSetShift.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tsbSetShift.Image = global::WCLDevice24.Properties.Resources.btnSet;
            this.tsbSetShift.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSetShift.Name = "tsbSetShift";
            this.tsbSetShift.Size = new System.Drawing.Size(52, 24);
            this.tsbSetShift.Text = "Set";
            this.tsbSetShift.Click += new System.EventHandler(this.tsbSetShift_Click);

            //
            // toolStripProgressBar1
            //
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Size = new System.Drawing.Size(500, 24);

            //
            // btnSetOtherParam_3
            //
            this.btnSetOtherParam_3.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.btnSetOtherParam_3.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSetOtherParam_3.Location = new System.Drawing.Point(541, 336);
            this.btnSetOtherParam_3.Margin = new System.Windows.Forms.Padding(4);
            this.btnSetOtherParam_3.Name = "btnSetOtherParam_3";
            this.btnSetOtherParam_3.Size = new System.Drawing.Size(166, 31);
            this.btnSetOtherParam_3.TabIndex = 71;
            this.btnSetOtherParam_3.Text = "設定一般參數";
            this.btnSetOtherParam_3.UseVisualStyleBackColor = true;
            this.btnSetOtherParam_3.Click += new System.EventHandler(this.btnOtherParam_Click);

            //
            // btnGetOtherParam_3
            //
            this.btnGetOtherParam_3.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.btnGetOtherParam_3.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnGetOtherParam_3.Location = new System.Drawing.Point(367, 336);
            this.btnGetOtherParam_3.Margin = new System.Windows.Forms.Padding(4);
            this.btnGetOtherParam_3.Name = "btnGetOtherParam_3";
            this.btnGetOtherParam_3.Size = new System.Drawing.Size(166, 31);
            this.btnGetOtherParam_3.TabIndex = 72;
            this.btnGetOtherParam_3.Text = "讀取一般參數";
            this.btnGetOtherParam_3.UseVisualStyleBackColor = true;
            this.btnGetOtherParam_3.Click += new System.EventHandler(this.btnGetOtherParam_Click);

            //
            // tabPage7
            //
            this.tabPage7.Controls.Add(this.btnSetMifare);
            this.tabPage7.Controls.Add(this.uc86MifareBack1);
            this.tabPage7.Controls.Add(this.uc86MifareReader1);
            this.tabPage7.Location = new System.Drawing.Point(4, 26);
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.Size = new System.Drawing.Size(807, 458);
            this.tabPage7.TabIndex = 6;
            this.tabPage7.Text = "Mifare參數";
            this.tabPage7.UseVisualStyleBackColor = true;

            //
            // btnSetMifare
            //
            this.btnSetMifare.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSetMifare.Location = new System.Drawing.Point(5, 366);
            this.btnSetMifare.Margin = new System.Windows.Forms.Padding(4);
            this.btnSetMifare.Name = "btnSetMifare";
            this.btnSetMifare.Size = new System.Drawing.Size(166, 31);
            this.btnSetMifare.TabIndex = 70;
            this.btnSetMifare.Text = "設定";
            this.btnSetMifare.UseVisualStyleBackColor = true;
            this.btnSetMifare.Click += new System.EventHandler(this.btnSetMifare_Click);

            //
            // uc86MifareBack1
            //
            this.uc86MifareBack1.EnableLang = false;
            this.uc86MifareBack1.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uc86MifareBack1.Inx = 11;
            this.uc86MifareBack1.Location = new System.Drawing.Point(273, 6);
            this.uc86MifareBack1.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.uc86MifareBack1.Name = "uc86MifareBack1";
            this.uc86MifareBack1.Size = new System.Drawing.Size(350, 240);
            this.uc86MifareBack1.TabIndex = 1;
            this.uc86MifareBack1.XmlHashtable = null;

            //
            // uc86MifareReader1
            //
            this.uc86MifareReader1.EnableLang = false;
            this.uc86MifareReader1.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uc86MifareReader1.Inx = 1;
            this.uc86MifareReader1.IsUni = false;
            this.uc86MifareReader1.Location = new System.Drawing.Point(5, 6);
            this.uc86MifareReader1.Margin = new System.Windows.Forms.Padding(8, 6, 8, 6);
            this.uc86MifareReader1.Name = "uc86MifareReader1";
            this.uc86MifareReader1.Size = new System.Drawing.Size(240, 350);
            this.uc86MifareReader1.TabIndex = 0;
            this.uc86MifareReader1.XmlHashtable = null;

            //
            // tabPage8
            //
            this.tabPage8.Controls.Add(this.panel1);
            this.tabPage8.Location = new System.Drawing.Point(4, 26);
            this.tabPage8.Name = "tabPage8";
            this.tabPage8.Size = new System.Drawing.Size(807, 458);
            this.tabPage8.TabIndex = 7;
            this.tabPage8.Text = "USB File Transfer";
            this.tabPage8.UseVisualStyleBackColor = true;

            //
            // panel1
            //
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.toolStrip3);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(807, 458);
            this.panel1.TabIndex = 0;

            //
            // groupBox1
            //
            this.groupBox1.Controls.Add(this.rbUSB4);
            this.groupBox1.Controls.Add(this.txtFile3);
            this.groupBox1.Controls.Add(this.btnUSB2);
            this.groupBox1.Controls.Add(this.btnUSB4);
            this.groupBox1.Controls.Add(this.txtFile4);
            this.groupBox1.Controls.Add(this.rbUSB2);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 169);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(807, 158);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "From Device";

            //
            // rbUSB4
            //
            this.rbUSB4.AutoSize = true;
            this.rbUSB4.Location = new System.Drawing.Point(23, 39);
            this.rbUSB4.Name = "rbUSB4";
            this.rbUSB4.Size = new System.Drawing.Size(174, 21);
            this.rbUSB4.TabIndex = 3;
            this.rbUSB4.TabStop = true;
            this.rbUSB4.Text = "Card-Swiping Records";
            this.rbUSB4.UseVisualStyleBackColor = true;
            this.rbUSB4.CheckedChanged += new System.EventHandler(this.rbUSB4_CheckedChanged);

            //
            // txtFile3
            //
            this.txtFile3.Location = new System.Drawing.Point(220, 39);
            this.txtFile3.Name = "txtFile3";
            this.txtFile3.Size = new System.Drawing.Size(452, 27);
            this.txtFile3.TabIndex = 7;

            //
            // btnUSB2
            //
            this.btnUSB2.Location = new System.Drawing.Point(688, 80);
            this.btnUSB2.Name = "btnUSB2";
            this.btnUSB2.Size = new System.Drawing.Size(75, 23);
            this.btnUSB2.TabIndex = 9;
            this.btnUSB2.Text = "File";
            this.btnUSB2.UseVisualStyleBackColor = true;
            this.btnUSB2.Click += new System.EventHandler(this.btnUSB2_Click);

            //
            // btnUSB4
            //
            this.btnUSB4.Location = new System.Drawing.Point(688, 39);
            this.btnUSB4.Name = "btnUSB4";
            this.btnUSB4.Size = new System.Drawing.Size(75, 23);
            this.btnUSB4.TabIndex = 11;
            this.btnUSB4.Text = "File";
            this.btnUSB4.UseVisualStyleBackColor = true;
            this.btnUSB4.Click += new System.EventHandler(this.btnUSB4_Click);

            //
            // txtFile4
            //
            this.txtFile4.Location = new System.Drawing.Point(220, 80);
            this.txtFile4.Name = "txtFile4";
            this.txtFile4.Size = new System.Drawing.Size(452, 27);
            this.txtFile4.TabIndex = 5;

            //
            // rbUSB2
            //
            this.rbUSB2.AutoSize = true;
            this.rbUSB2.Location = new System.Drawing.Point(23, 80);
            this.rbUSB2.Name = "rbUSB2";
            this.rbUSB2.Size = new System.Drawing.Size(93, 21);
            this.rbUSB2.TabIndex = 1;
            this.rbUSB2.TabStop = true;
            this.rbUSB2.Text = "User Data";
            this.rbUSB2.UseVisualStyleBackColor = true;
            this.rbUSB2.CheckedChanged += new System.EventHandler(this.rbUSB2_CheckedChanged);

            //
            // groupBox2
            //
            this.groupBox2.Controls.Add(this.rbUSB1);
            this.groupBox2.Controls.Add(this.txtFile1);
            this.groupBox2.Controls.Add(this.btnUSB1);
            this.groupBox2.Controls.Add(this.btnUSB3);
            this.groupBox2.Controls.Add(this.rbUSB3);
            this.groupBox2.Controls.Add(this.txtFile2);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.Location = new System.Drawing.Point(0, 27);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(807, 142);
            this.groupBox2.TabIndex = 13;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "To Device";

            //
            // rbUSB1
            //
            this.rbUSB1.AutoSize = true;
            this.rbUSB1.Location = new System.Drawing.Point(19, 29);
            this.rbUSB1.Name = "rbUSB1";
            this.rbUSB1.Size = new System.Drawing.Size(139, 21);
            this.rbUSB1.TabIndex = 0;
            this.rbUSB1.TabStop = true;
            this.rbUSB1.Text = "Access Authority";
            this.rbUSB1.UseVisualStyleBackColor = true;
            this.rbUSB1.CheckedChanged += new System.EventHandler(this.rbUSB1_CheckedChanged);

            //
            // txtFile1
            //
            this.txtFile1.Location = new System.Drawing.Point(216, 29);
            this.txtFile1.Name = "txtFile1";
            this.txtFile1.Size = new System.Drawing.Size(452, 27);
            this.txtFile1.TabIndex = 4;

            //
            // btnUSB1
            //
            this.btnUSB1.Location = new System.Drawing.Point(688, 29);
            this.btnUSB1.Name = "btnUSB1";
            this.btnUSB1.Size = new System.Drawing.Size(75, 23);
            this.btnUSB1.TabIndex = 8;
            this.btnUSB1.Text = "File Path";
            this.btnUSB1.UseVisualStyleBackColor = true;
            this.btnUSB1.Click += new System.EventHandler(this.btnUSB1_Click);

            //
            // btnUSB3
            //
            this.btnUSB3.Location = new System.Drawing.Point(688, 69);
            this.btnUSB3.Name = "btnUSB3";
            this.btnUSB3.Size = new System.Drawing.Size(75, 23);
            this.btnUSB3.TabIndex = 10;
            this.btnUSB3.Text = "File Path";
            this.btnUSB3.UseVisualStyleBackColor = true;
            this.btnUSB3.Click += new System.EventHandler(this.btnUSB3_Click);

            //
            // rbUSB3
            //
            this.rbUSB3.AutoSize = true;
            this.rbUSB3.Location = new System.Drawing.Point(19, 69);
            this.rbUSB3.Name = "rbUSB3";
            this.rbUSB3.Size = new System.Drawing.Size(141, 21);
            this.rbUSB3.TabIndex = 2;
            this.rbUSB3.TabStop = true;
            this.rbUSB3.Text = "Device Parameter";
            this.rbUSB3.UseVisualStyleBackColor = true;
            this.rbUSB3.CheckedChanged += new System.EventHandler(this.rbUSB3_CheckedChanged);

            //
            // txtFile2
            //
            this.txtFile2.Location = new System.Drawing.Point(216, 69);
            this.txtFile2.Name = "txtFile2";
            this.txtFile2.Size = new System.Drawing.Size(452, 27);
            this.txtFile2.TabIndex = 6;

            //
            // toolStrip3
            //
            this.toolStrip3.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1});
            this.toolStrip3.Location = new System.Drawing.Point(0, 0);
            this.toolStrip3.Name = "toolStrip3";
            this.toolStrip3.Size = new System.Drawing.Size(807, 27);
            this.toolStrip3.TabIndex = 108;
            this.toolStrip3.Text = "toolStrip3";

            //
            // toolStripButton1
            //
            this.toolStripButton1.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.toolStripButton1.Image = global::WCLDevice24.Properties.Resources.confirm;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(83, 24);
            this.toolStripButton1.Text = "Execute";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);

            //
            // ucHTA500
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.tabControl1);
            this.Name = "ucHTA500";
            this.Size = new System.Drawing.Size(815, 488);
            this.tabControl1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.pnlData.ResumeLayout(false);
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uni2103_0001)).EndInit();
            this.gb2007.ResumeLayout(false);
            this.gb2005.ResumeLayout(false);
            this.gb2005.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uni2005_0001)).EndInit();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uni2007_0006)).EndInit();
            this.gb0003.ResumeLayout(false);
            this.gb0003.PerformLayout();
            this.gb0002.ResumeLayout(false);
            this.gb0002.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.groupBox11.ResumeLayout(false);
            this.groupBox11.PerformLayout();
            this.pbell8.ResumeLayout(false);
            this.pbell8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nBell8)).EndInit();
            this.pbell7.ResumeLayout(false);
            this.pbell7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nBell7)).EndInit();
            this.pbell6.ResumeLayout(false);
            this.pbell6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nBell6)).EndInit();
            this.pbell5.ResumeLayout(false);
            this.pbell5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nBell5)).EndInit();
            this.pbell4.ResumeLayout(false);
            this.pbell4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nBell4)).EndInit();
            this.pbell3.ResumeLayout(false);
            this.pbell3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nBell3)).EndInit();
            this.pbell2.ResumeLayout(false);
            this.pbell2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nBell2)).EndInit();
            this.pbell1.ResumeLayout(false);
            this.pbell1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nBell1)).EndInit();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.pshift8.ResumeLayout(false);
            this.pshift8.PerformLayout();
            this.pshift7.ResumeLayout(false);
            this.pshift7.PerformLayout();
            this.pshift6.ResumeLayout(false);
            this.pshift6.PerformLayout();
            this.pshift5.ResumeLayout(false);
            this.pshift5.PerformLayout();
            this.pshift4.ResumeLayout(false);
            this.pshift4.PerformLayout();
            this.pshift3.ResumeLayout(false);
            this.pshift3.PerformLayout();
            this.pshift2.ResumeLayout(false);
            this.pshift2.PerformLayout();
            this.pshift1.ResumeLayout(false);
            this.pshift1.PerformLayout();
            this.uni2504.ResumeLayout(false);
            this.uni2504.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.tabPage7.ResumeLayout(false);
            this.tabPage8.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.toolStrip3.ResumeLayout(false);
            this.toolStrip3.PerformLayout();
            this.ResumeLayout(false);
        }

    }
}
