using ClassLibraryGroup.Forms;
using System.ComponentModel;
using System.Windows.Forms;
using FendaLin.Properties;
namespace FendaLin
{
    public partial class DeviceSettingsForm : frmTemplate
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceSettingsForm));
            imageList1 = new System.Windows.Forms.ImageList(components);
            tabControl1 = new System.Windows.Forms.TabControl();
            tabFunctionSet = new System.Windows.Forms.TabPage();
            btnDateTime = new System.Windows.Forms.Button();
            btnPcDateTime = new System.Windows.Forms.Button();
            btnMyDateTime = new System.Windows.Forms.Button();
            dtDevcieTime = new System.Windows.Forms.DateTimePicker();
            lblTDateTime = new System.Windows.Forms.Label();
            txtTimeZone = new System.Windows.Forms.TextBox();
            lblTimeZone = new System.Windows.Forms.Label();
            txtNTPServer = new System.Windows.Forms.TextBox();
            label2 = new System.Windows.Forms.Label();
            cbNTPZone = new System.Windows.Forms.ComboBox();
            btnSetNTP = new System.Windows.Forms.Button();
            chkNTPSync = new System.Windows.Forms.CheckBox();
            btnSyncEventCode = new System.Windows.Forms.Button();
            txtEventCode = new System.Windows.Forms.TextBox();
            btnSaveIDPW = new System.Windows.Forms.Button();
            txtLoginPW = new System.Windows.Forms.TextBox();
            lblLoginPW = new System.Windows.Forms.Label();
            txtLoginID = new System.Windows.Forms.TextBox();
            lblLoginID = new System.Windows.Forms.Label();
            uni2001 = new System.Windows.Forms.DataGridView();
            Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            toolStrip2 = new System.Windows.Forms.ToolStrip();
            tsbGetInfo = new System.Windows.Forms.ToolStripButton();
            tsbGetSysInfo = new System.Windows.Forms.ToolStripButton();
            tabSystemParam = new System.Windows.Forms.TabPage();
            grpQREncrypt = new System.Windows.Forms.GroupBox();
            rbQREncrypt1 = new System.Windows.Forms.RadioButton();
            rbQREncrypt0 = new System.Windows.Forms.RadioButton();
            grpQRPreview = new System.Windows.Forms.GroupBox();
            rbQRPreview1 = new System.Windows.Forms.RadioButton();
            rbQRPreview0 = new System.Windows.Forms.RadioButton();
            grpQREnable = new System.Windows.Forms.GroupBox();
            lblQREnable = new System.Windows.Forms.Label();
            rbQREnable1 = new System.Windows.Forms.RadioButton();
            rbQREnable0 = new System.Windows.Forms.RadioButton();
            toolStrip3 = new System.Windows.Forms.ToolStrip();
            tsbGetSysParam = new System.Windows.Forms.ToolStripButton();
            tsbSetSysParam = new System.Windows.Forms.ToolStripButton();
            groupUIParam = new System.Windows.Forms.GroupBox();
            groupDate = new System.Windows.Forms.GroupBox();
            uni2007_03_5 = new System.Windows.Forms.RadioButton();
            uni2007_03_4 = new System.Windows.Forms.RadioButton();
            uni2007_03_3 = new System.Windows.Forms.RadioButton();
            uni2007_03_2 = new System.Windows.Forms.RadioButton();
            uni2007_03_1 = new System.Windows.Forms.RadioButton();
            uni2007_03_0 = new System.Windows.Forms.RadioButton();
            groupKeyboard = new System.Windows.Forms.GroupBox();
            uni2007_05_2 = new System.Windows.Forms.RadioButton();
            uni2007_05_1 = new System.Windows.Forms.RadioButton();
            uni2007_05_0 = new System.Windows.Forms.RadioButton();
            groupVolume = new System.Windows.Forms.GroupBox();
            uni2007_0B_3 = new System.Windows.Forms.RadioButton();
            uni2007_0B_2 = new System.Windows.Forms.RadioButton();
            uni2007_0B_1 = new System.Windows.Forms.RadioButton();
            uni2007_0B_0 = new System.Windows.Forms.RadioButton();
            groupCardDisplay = new System.Windows.Forms.GroupBox();
            uni2007_09_2 = new System.Windows.Forms.RadioButton();
            uni2007_09_1 = new System.Windows.Forms.RadioButton();
            uni2007_09_0 = new System.Windows.Forms.RadioButton();
            groupLCD = new System.Windows.Forms.GroupBox();
            uni2007_04_2 = new System.Windows.Forms.RadioButton();
            uni2007_04_1 = new System.Windows.Forms.RadioButton();
            uni2007_04_0 = new System.Windows.Forms.RadioButton();
            groupLockFunctionKey = new System.Windows.Forms.GroupBox();
            uni2007_08_1 = new System.Windows.Forms.RadioButton();
            uni2007_08_0 = new System.Windows.Forms.RadioButton();
            groupNumberLock = new System.Windows.Forms.GroupBox();
            uni2007_07_1 = new System.Windows.Forms.RadioButton();
            uni2007_07_0 = new System.Windows.Forms.RadioButton();
            groupLanguage = new System.Windows.Forms.GroupBox();
            uni2007_02_1 = new System.Windows.Forms.RadioButton();
            uni2007_02_0 = new System.Windows.Forms.RadioButton();
            groupDisplayTime = new System.Windows.Forms.GroupBox();
            uni2007_06_2 = new System.Windows.Forms.Label();
            uni2007_06 = new System.Windows.Forms.NumericUpDown();
            checkBox1 = new System.Windows.Forms.CheckBox();
            tabDoorParam = new System.Windows.Forms.TabPage();
            groupDoorControl = new System.Windows.Forms.GroupBox();
            uni2107_24 = new System.Windows.Forms.CheckBox();
            uni2107_23 = new System.Windows.Forms.CheckBox();
            uni2107_19 = new System.Windows.Forms.NumericUpDown();
            uni2107_13 = new System.Windows.Forms.TextBox();
            uni2107_12 = new System.Windows.Forms.TextBox();
            uni2107_11 = new System.Windows.Forms.TextBox();
            groupSlaveReader = new System.Windows.Forms.GroupBox();
            uni2107_20_3 = new System.Windows.Forms.RadioButton();
            uni2107_20_2 = new System.Windows.Forms.RadioButton();
            uni2107_20_1 = new System.Windows.Forms.RadioButton();
            uni2107_20_0 = new System.Windows.Forms.RadioButton();
            txt2107_19 = new System.Windows.Forms.Label();
            txt2107_13 = new System.Windows.Forms.Label();
            txt2107_12 = new System.Windows.Forms.Label();
            txt2107_11 = new System.Windows.Forms.Label();
            uni2107_10 = new System.Windows.Forms.ComboBox();
            txt2107_10 = new System.Windows.Forms.Label();
            uni2107_09 = new System.Windows.Forms.ComboBox();
            txt2107_09 = new System.Windows.Forms.Label();
            uni2107_18 = new System.Windows.Forms.ComboBox();
            txt2107_18 = new System.Windows.Forms.Label();
            uni2107_06 = new System.Windows.Forms.ComboBox();
            txt2107_06 = new System.Windows.Forms.Label();
            uni2107_02 = new System.Windows.Forms.ComboBox();
            txt2107_02 = new System.Windows.Forms.Label();
            uni2107_14 = new System.Windows.Forms.CheckBox();
            uni2107_05 = new System.Windows.Forms.CheckBox();
            uni2107_04 = new System.Windows.Forms.CheckBox();
            uni2107_03 = new System.Windows.Forms.CheckBox();
            groupCardMode = new System.Windows.Forms.GroupBox();
            uni2107_17_2 = new System.Windows.Forms.RadioButton();
            uni2107_17_1 = new System.Windows.Forms.RadioButton();
            uni2107_17_0 = new System.Windows.Forms.RadioButton();
            toolStrip4 = new System.Windows.Forms.ToolStrip();
            tsbGetDoor = new System.Windows.Forms.ToolStripButton();
            tsbSetDoor = new System.Windows.Forms.ToolStripButton();
            tsbGetDoorIOStatus = new System.Windows.Forms.ToolStripButton();
            groupDoorIOParam = new System.Windows.Forms.GroupBox();
            groupBox1 = new System.Windows.Forms.GroupBox();
            DoorDiscre_CBox = new System.Windows.Forms.ComboBox();
            groupCaseSenor = new System.Windows.Forms.Label();
            DoorDiscre_Lab = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            DoorOpenSensor_Lab = new System.Windows.Forms.Label();
            uni2104_10 = new System.Windows.Forms.ComboBox();
            uni2104_06 = new System.Windows.Forms.ComboBox();
            uni2104_05 = new System.Windows.Forms.ComboBox();
            DoorDetectTime_Lab = new System.Windows.Forms.Label();
            uni2104_08 = new System.Windows.Forms.ComboBox();
            uni2104_07 = new System.Windows.Forms.NumericUpDown();
            CaseAlarmMode_Lab = new System.Windows.Forms.Label();
            groupBox2 = new System.Windows.Forms.GroupBox();
            relay1InOutBox = new System.Windows.Forms.ComboBox();
            relay0InOutBox = new System.Windows.Forms.ComboBox();
            txt2107_22 = new System.Windows.Forms.Label();
            txt2107_21 = new System.Windows.Forms.Label();
            groupRelayAction = new System.Windows.Forms.GroupBox();
            uni2104_09_1 = new System.Windows.Forms.NumericUpDown();
            uni2104_09 = new System.Windows.Forms.ComboBox();
            txtRelayActionMode = new System.Windows.Forms.Label();
            txtRelayActionTime = new System.Windows.Forms.Label();
            groupAlarmAction = new System.Windows.Forms.GroupBox();
            txtAlarmActionTime = new System.Windows.Forms.Label();
            input3ValueUpDown = new System.Windows.Forms.NumericUpDown();
            input3ModeBox = new System.Windows.Forms.ComboBox();
            txtAlarmActionMode = new System.Windows.Forms.Label();
            groupDoorAction = new System.Windows.Forms.GroupBox();
            txtDoorActionTime = new System.Windows.Forms.Label();
            input2ValueUpDown = new System.Windows.Forms.NumericUpDown();
            input2ModeBox = new System.Windows.Forms.ComboBox();
            txtDoorActionMode = new System.Windows.Forms.Label();
            tabTimeParam = new System.Windows.Forms.TabPage();
            groupTimeAttendanceParameters = new System.Windows.Forms.GroupBox();
            cbFaceMatch = new System.Windows.Forms.ComboBox();
            lblFacMatching = new System.Windows.Forms.Label();
            autoRecoverShiftBox = new System.Windows.Forms.ComboBox();
            RecordIllegal_Lab = new System.Windows.Forms.Label();
            cardRecordOverrideBox = new System.Windows.Forms.ComboBox();
            RelieveCode_Lab = new System.Windows.Forms.Label();
            uni2504 = new System.Windows.Forms.GroupBox();
            lb_uni2504_000a = new System.Windows.Forms.Label();
            lb_uni2504_0006 = new System.Windows.Forms.Label();
            lb_uni2504_0002 = new System.Windows.Forms.Label();
            uni2504_0001 = new System.Windows.Forms.ComboBox();
            lb_uni2504_0001_1 = new System.Windows.Forms.Label();
            uni2504_0001_1 = new System.Windows.Forms.ComboBox();
            lb_uni2504_0001_2 = new System.Windows.Forms.Label();
            groupAlarmTime = new System.Windows.Forms.GroupBox();
            btnBell_4 = new System.Windows.Forms.Button();
            btnBell_3 = new System.Windows.Forms.Button();
            btnBell_2 = new System.Windows.Forms.Button();
            btnBell_1 = new System.Windows.Forms.Button();
            pbell8 = new System.Windows.Forms.Panel();
            cbbell87 = new System.Windows.Forms.CheckBox();
            cbbell86 = new System.Windows.Forms.CheckBox();
            cbbell85 = new System.Windows.Forms.CheckBox();
            cbbell84 = new System.Windows.Forms.CheckBox();
            cbbell83 = new System.Windows.Forms.CheckBox();
            cbbell82 = new System.Windows.Forms.CheckBox();
            cbbell81 = new System.Windows.Forms.CheckBox();
            nBell8 = new System.Windows.Forms.NumericUpDown();
            mBell8 = new System.Windows.Forms.MaskedTextBox();
            cbBell8 = new System.Windows.Forms.CheckBox();
            pbell7 = new System.Windows.Forms.Panel();
            cbbell77 = new System.Windows.Forms.CheckBox();
            cbbell76 = new System.Windows.Forms.CheckBox();
            cbbell75 = new System.Windows.Forms.CheckBox();
            cbbell74 = new System.Windows.Forms.CheckBox();
            cbbell73 = new System.Windows.Forms.CheckBox();
            cbbell72 = new System.Windows.Forms.CheckBox();
            cbbell71 = new System.Windows.Forms.CheckBox();
            nBell7 = new System.Windows.Forms.NumericUpDown();
            mBell7 = new System.Windows.Forms.MaskedTextBox();
            cbBell7 = new System.Windows.Forms.CheckBox();
            pbell6 = new System.Windows.Forms.Panel();
            cbbell67 = new System.Windows.Forms.CheckBox();
            cbbell66 = new System.Windows.Forms.CheckBox();
            cbbell65 = new System.Windows.Forms.CheckBox();
            cbbell64 = new System.Windows.Forms.CheckBox();
            cbbell63 = new System.Windows.Forms.CheckBox();
            cbbell62 = new System.Windows.Forms.CheckBox();
            cbbell61 = new System.Windows.Forms.CheckBox();
            nBell6 = new System.Windows.Forms.NumericUpDown();
            mBell6 = new System.Windows.Forms.MaskedTextBox();
            cbBell6 = new System.Windows.Forms.CheckBox();
            pbell5 = new System.Windows.Forms.Panel();
            cbbell57 = new System.Windows.Forms.CheckBox();
            cbbell56 = new System.Windows.Forms.CheckBox();
            cbbell55 = new System.Windows.Forms.CheckBox();
            cbbell54 = new System.Windows.Forms.CheckBox();
            cbbell53 = new System.Windows.Forms.CheckBox();
            cbbell52 = new System.Windows.Forms.CheckBox();
            cbbell51 = new System.Windows.Forms.CheckBox();
            nBell5 = new System.Windows.Forms.NumericUpDown();
            mBell5 = new System.Windows.Forms.MaskedTextBox();
            cbBell5 = new System.Windows.Forms.CheckBox();
            pbell4 = new System.Windows.Forms.Panel();
            cbbell47 = new System.Windows.Forms.CheckBox();
            cbbell46 = new System.Windows.Forms.CheckBox();
            cbbell45 = new System.Windows.Forms.CheckBox();
            cbbell44 = new System.Windows.Forms.CheckBox();
            cbbell43 = new System.Windows.Forms.CheckBox();
            cbbell42 = new System.Windows.Forms.CheckBox();
            cbbell41 = new System.Windows.Forms.CheckBox();
            nBell4 = new System.Windows.Forms.NumericUpDown();
            mBell4 = new System.Windows.Forms.MaskedTextBox();
            cbBell4 = new System.Windows.Forms.CheckBox();
            pbell3 = new System.Windows.Forms.Panel();
            cbbell37 = new System.Windows.Forms.CheckBox();
            cbbell36 = new System.Windows.Forms.CheckBox();
            cbbell35 = new System.Windows.Forms.CheckBox();
            cbbell34 = new System.Windows.Forms.CheckBox();
            cbbell33 = new System.Windows.Forms.CheckBox();
            cbbell32 = new System.Windows.Forms.CheckBox();
            cbbell31 = new System.Windows.Forms.CheckBox();
            nBell3 = new System.Windows.Forms.NumericUpDown();
            mBell3 = new System.Windows.Forms.MaskedTextBox();
            cbBell3 = new System.Windows.Forms.CheckBox();
            pbell2 = new System.Windows.Forms.Panel();
            cbbell27 = new System.Windows.Forms.CheckBox();
            cbbell26 = new System.Windows.Forms.CheckBox();
            cbbell25 = new System.Windows.Forms.CheckBox();
            cbbell24 = new System.Windows.Forms.CheckBox();
            cbbell23 = new System.Windows.Forms.CheckBox();
            cbbell22 = new System.Windows.Forms.CheckBox();
            cbbell21 = new System.Windows.Forms.CheckBox();
            nBell2 = new System.Windows.Forms.NumericUpDown();
            mBell2 = new System.Windows.Forms.MaskedTextBox();
            cbBell2 = new System.Windows.Forms.CheckBox();
            lbweek6 = new System.Windows.Forms.Label();
            lbweek5 = new System.Windows.Forms.Label();
            lbweek4 = new System.Windows.Forms.Label();
            lbweek3 = new System.Windows.Forms.Label();
            lbweek2 = new System.Windows.Forms.Label();
            lbweek1 = new System.Windows.Forms.Label();
            lbweek7 = new System.Windows.Forms.Label();
            pbell1 = new System.Windows.Forms.Panel();
            cbbell17 = new System.Windows.Forms.CheckBox();
            cbbell16 = new System.Windows.Forms.CheckBox();
            cbbell15 = new System.Windows.Forms.CheckBox();
            cbbell14 = new System.Windows.Forms.CheckBox();
            cbbell13 = new System.Windows.Forms.CheckBox();
            cbbell12 = new System.Windows.Forms.CheckBox();
            cbbell11 = new System.Windows.Forms.CheckBox();
            nBell1 = new System.Windows.Forms.NumericUpDown();
            mBell1 = new System.Windows.Forms.MaskedTextBox();
            label9 = new System.Windows.Forms.Label();
            label10 = new System.Windows.Forms.Label();
            cbBell1 = new System.Windows.Forms.CheckBox();
            groupDuty = new System.Windows.Forms.GroupBox();
            btnShift_4 = new System.Windows.Forms.Button();
            btnShift_3 = new System.Windows.Forms.Button();
            btnShift_2 = new System.Windows.Forms.Button();
            btnShift_1 = new System.Windows.Forms.Button();
            ndShift8 = new System.Windows.Forms.NumericUpDown();
            ndShift7 = new System.Windows.Forms.NumericUpDown();
            ndShift6 = new System.Windows.Forms.NumericUpDown();
            ndShift5 = new System.Windows.Forms.NumericUpDown();
            ndShift4 = new System.Windows.Forms.NumericUpDown();
            ndShift3 = new System.Windows.Forms.NumericUpDown();
            ndShift2 = new System.Windows.Forms.NumericUpDown();
            lblShiftCode = new System.Windows.Forms.Label();
            ndShift1 = new System.Windows.Forms.NumericUpDown();
            cbShift7 = new System.Windows.Forms.CheckBox();
            cbShift8 = new System.Windows.Forms.CheckBox();
            pshift8 = new System.Windows.Forms.Panel();
            txtShift8 = new System.Windows.Forms.TextBox();
            mShift8 = new System.Windows.Forms.MaskedTextBox();
            cbShift6 = new System.Windows.Forms.CheckBox();
            pshift7 = new System.Windows.Forms.Panel();
            txtShift7 = new System.Windows.Forms.TextBox();
            mShift7 = new System.Windows.Forms.MaskedTextBox();
            cbShift5 = new System.Windows.Forms.CheckBox();
            pshift6 = new System.Windows.Forms.Panel();
            mShift6 = new System.Windows.Forms.MaskedTextBox();
            txtShift6 = new System.Windows.Forms.TextBox();
            pshift5 = new System.Windows.Forms.Panel();
            mShift5 = new System.Windows.Forms.MaskedTextBox();
            txtShift5 = new System.Windows.Forms.TextBox();
            label12 = new System.Windows.Forms.Label();
            label11 = new System.Windows.Forms.Label();
            cbShift2 = new System.Windows.Forms.CheckBox();
            pshift4 = new System.Windows.Forms.Panel();
            mShift4 = new System.Windows.Forms.MaskedTextBox();
            txtShift4 = new System.Windows.Forms.TextBox();
            pshift3 = new System.Windows.Forms.Panel();
            mShift3 = new System.Windows.Forms.MaskedTextBox();
            txtShift3 = new System.Windows.Forms.TextBox();
            pshift2 = new System.Windows.Forms.Panel();
            mShift2 = new System.Windows.Forms.MaskedTextBox();
            txtShift2 = new System.Windows.Forms.TextBox();
            pshift1 = new System.Windows.Forms.Panel();
            mShift1 = new System.Windows.Forms.MaskedTextBox();
            txtShift1 = new System.Windows.Forms.TextBox();
            cbShift4 = new System.Windows.Forms.CheckBox();
            cbShift3 = new System.Windows.Forms.CheckBox();
            cbShift1 = new System.Windows.Forms.CheckBox();
            toolStrip6 = new System.Windows.Forms.ToolStrip();
            tsbGetAttendTime = new System.Windows.Forms.ToolStripButton();
            tsbSetAttendTime = new System.Windows.Forms.ToolStripButton();
            toolStrip1 = new System.Windows.Forms.ToolStrip();
            toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            tabControl1.SuspendLayout();
            tabFunctionSet.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(uni2001)).BeginInit();
            toolStrip2.SuspendLayout();
            tabSystemParam.SuspendLayout();
            grpQREncrypt.SuspendLayout();
            grpQRPreview.SuspendLayout();
            grpQREnable.SuspendLayout();
            toolStrip3.SuspendLayout();
            groupUIParam.SuspendLayout();
            groupDate.SuspendLayout();
            groupKeyboard.SuspendLayout();
            groupVolume.SuspendLayout();
            groupCardDisplay.SuspendLayout();
            groupLCD.SuspendLayout();
            groupLockFunctionKey.SuspendLayout();
            groupNumberLock.SuspendLayout();
            groupLanguage.SuspendLayout();
            groupDisplayTime.SuspendLayout();
            (uni2007_06).BeginInit();
            tabDoorParam.SuspendLayout();
            groupDoorControl.SuspendLayout();
            (uni2107_19).BeginInit();
            groupSlaveReader.SuspendLayout();
            groupCardMode.SuspendLayout();
            toolStrip4.SuspendLayout();
            groupDoorIOParam.SuspendLayout();
            groupBox1.SuspendLayout();
            (uni2104_07).BeginInit();
            groupBox2.SuspendLayout();
            groupRelayAction.SuspendLayout();
            (uni2104_09_1).BeginInit();
            groupAlarmAction.SuspendLayout();
            (input3ValueUpDown).BeginInit();
            groupDoorAction.SuspendLayout();
            (input2ValueUpDown).BeginInit();
            tabTimeParam.SuspendLayout();
            groupTimeAttendanceParameters.SuspendLayout();
            uni2504.SuspendLayout();
            groupAlarmTime.SuspendLayout();
            pbell8.SuspendLayout();
            (nBell8).BeginInit();
            pbell7.SuspendLayout();
            (nBell7).BeginInit();
            pbell6.SuspendLayout();
            (nBell6).BeginInit();
            pbell5.SuspendLayout();
            (nBell5).BeginInit();
            pbell4.SuspendLayout();
            (nBell4).BeginInit();
            pbell3.SuspendLayout();
            (nBell3).BeginInit();
            pbell2.SuspendLayout();
            (nBell2).BeginInit();
            pbell1.SuspendLayout();
            (nBell1).BeginInit();
            groupDuty.SuspendLayout();
            (ndShift8).BeginInit();
            (ndShift7).BeginInit();
            (ndShift6).BeginInit();
            (ndShift5).BeginInit();
            (ndShift4).BeginInit();
            (ndShift3).BeginInit();
            (ndShift2).BeginInit();
            (ndShift1).BeginInit();
            pshift8.SuspendLayout();
            pshift7.SuspendLayout();
            pshift6.SuspendLayout();
            pshift5.SuspendLayout();
            pshift4.SuspendLayout();
            pshift3.SuspendLayout();
            pshift2.SuspendLayout();
            pshift1.SuspendLayout();
            toolStrip6.SuspendLayout();
            toolStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // imageList1
            // 
            imageList1.ImageStream = (ImageListStreamer)(resources.GetObject("imageList1.ImageStream"));
            imageList1.TransparentColor = System.Drawing.Color.Transparent;
            imageList1.Images.SetKeyName(0, "Comp.ico");
            imageList1.Images.SetKeyName(1, "data.ico");
            imageList1.Images.SetKeyName(2, "data 1.ico");
            imageList1.Images.SetKeyName(3, "data 2.ico");
            imageList1.Images.SetKeyName(4, "data 3.ico");
            imageList1.Images.SetKeyName(5, "data 4.ico");
            imageList1.Images.SetKeyName(6, "schedule.ico");
            imageList1.Images.SetKeyName(7, "73.bmp");
            imageList1.Images.SetKeyName(8, "74.bmp");
            // 
            // tabControl1
            // 
            tabControl1.Controls.Add(tabFunctionSet);
            tabControl1.Controls.Add(tabSystemParam);
            tabControl1.Controls.Add(tabDoorParam);
            tabControl1.Controls.Add(tabTimeParam);
            tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            tabControl1.ImageList = imageList1;
            tabControl1.Location = new System.Drawing.Point(0, 25);
            tabControl1.Margin = new System.Windows.Forms.Padding(4);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new System.Drawing.Size(1138, 695);
            tabControl1.TabIndex = 0;
            tabControl1.SelectedIndexChanged += new System.EventHandler(tabControl1_SelectedIndexChanged);
            // 
            // tabFunctionSet
            // 
            tabFunctionSet.Controls.Add(btnDateTime);
            tabFunctionSet.Controls.Add(btnPcDateTime);
            tabFunctionSet.Controls.Add(btnMyDateTime);
            tabFunctionSet.Controls.Add(dtDevcieTime);
            tabFunctionSet.Controls.Add(lblTDateTime);
            tabFunctionSet.Controls.Add(txtTimeZone);
            tabFunctionSet.Controls.Add(lblTimeZone);
            tabFunctionSet.Controls.Add(txtNTPServer);
            tabFunctionSet.Controls.Add(label2);
            tabFunctionSet.Controls.Add(cbNTPZone);
            tabFunctionSet.Controls.Add(btnSetNTP);
            tabFunctionSet.Controls.Add(chkNTPSync);
            tabFunctionSet.Controls.Add(btnSyncEventCode);
            tabFunctionSet.Controls.Add(txtEventCode);
            tabFunctionSet.Controls.Add(btnSaveIDPW);
            tabFunctionSet.Controls.Add(txtLoginPW);
            tabFunctionSet.Controls.Add(lblLoginPW);
            tabFunctionSet.Controls.Add(txtLoginID);
            tabFunctionSet.Controls.Add(lblLoginID);
            tabFunctionSet.Controls.Add(uni2001);
            tabFunctionSet.Controls.Add(toolStrip2);
            tabFunctionSet.Font = new System.Drawing.Font("新細明體", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            tabFunctionSet.ImageIndex = 7;
            tabFunctionSet.Location = new System.Drawing.Point(4, 26);
            tabFunctionSet.Margin = new System.Windows.Forms.Padding(4);
            tabFunctionSet.Name = "tabFunctionSet";
            tabFunctionSet.Padding = new System.Windows.Forms.Padding(4);
            tabFunctionSet.Size = new System.Drawing.Size(1130, 665);
            tabFunctionSet.TabIndex = 0;
            tabFunctionSet.Text = "功能集";
            tabFunctionSet.UseVisualStyleBackColor = true;
            // 
            // btnDateTime
            // 
            btnDateTime.Font = new System.Drawing.Font("新細明體", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            btnDateTime.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnDateTime.Location = new System.Drawing.Point(464, 130);
            btnDateTime.Margin = new System.Windows.Forms.Padding(4);
            btnDateTime.Name = "btnDateTime";
            btnDateTime.Size = new System.Drawing.Size(166, 31);
            btnDateTime.TabIndex = 149;
            btnDateTime.Text = "讀取時間";
            btnDateTime.UseVisualStyleBackColor = true;
            btnDateTime.Click += new System.EventHandler(btnDateTime_Click);
            // 
            // btnPcDateTime
            // 
            btnPcDateTime.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnPcDateTime.ImageIndex = 6;
            btnPcDateTime.Location = new System.Drawing.Point(464, 169);
            btnPcDateTime.Margin = new System.Windows.Forms.Padding(4);
            btnPcDateTime.Name = "btnPcDateTime";
            btnPcDateTime.Size = new System.Drawing.Size(166, 31);
            btnPcDateTime.TabIndex = 146;
            btnPcDateTime.Text = "電腦校時";
            btnPcDateTime.UseVisualStyleBackColor = true;
            btnPcDateTime.Click += new System.EventHandler(btnPcDateTime_Click);
            // 
            // btnMyDateTime
            // 
            btnMyDateTime.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnMyDateTime.ImageIndex = 6;
            btnMyDateTime.Location = new System.Drawing.Point(464, 89);
            btnMyDateTime.Margin = new System.Windows.Forms.Padding(4);
            btnMyDateTime.Name = "btnMyDateTime";
            btnMyDateTime.Size = new System.Drawing.Size(166, 31);
            btnMyDateTime.TabIndex = 148;
            btnMyDateTime.Text = "自訂校時";
            btnMyDateTime.UseVisualStyleBackColor = true;
            btnMyDateTime.Click += new System.EventHandler(btnMyDateTime_Click);
            // 
            // dtDevcieTime
            // 
            dtDevcieTime.CustomFormat = "yyyy/MM/dd HH:mm:ss";
            dtDevcieTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            dtDevcieTime.Location = new System.Drawing.Point(464, 54);
            dtDevcieTime.Margin = new System.Windows.Forms.Padding(4);
            dtDevcieTime.Name = "dtDevcieTime";
            dtDevcieTime.Size = new System.Drawing.Size(164, 27);
            dtDevcieTime.TabIndex = 147;
            // 
            // lblTDateTime
            // 
            lblTDateTime.AutoSize = true;
            lblTDateTime.Location = new System.Drawing.Point(516, 61);
            lblTDateTime.Name = "lblTDateTime";
            lblTDateTime.Size = new System.Drawing.Size(24, 17);
            lblTDateTime.TabIndex = 145;
            lblTDateTime.Text = "    ";
            // 
            // txtTimeZone
            // 
            txtTimeZone.Location = new System.Drawing.Point(674, 226);
            txtTimeZone.Name = "txtTimeZone";
            txtTimeZone.Size = new System.Drawing.Size(161, 27);
            txtTimeZone.TabIndex = 144;
            txtTimeZone.Text = "timeZone visible false";
            txtTimeZone.Visible = false;
            // 
            // lblTimeZone
            // 
            lblTimeZone.AutoSize = true;
            lblTimeZone.Location = new System.Drawing.Point(671, 176);
            lblTimeZone.Name = "lblTimeZone";
            lblTimeZone.Size = new System.Drawing.Size(46, 17);
            lblTimeZone.TabIndex = 143;
            lblTimeZone.Text = "時區:";
            // 
            // txtNTPServer
            // 
            txtNTPServer.Location = new System.Drawing.Point(674, 98);
            txtNTPServer.Name = "txtNTPServer";
            txtNTPServer.Size = new System.Drawing.Size(161, 27);
            txtNTPServer.TabIndex = 142;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(671, 78);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(88, 17);
            label2.TabIndex = 141;
            label2.Text = "NTP Server:";
            // 
            // cbNTPZone
            // 
            cbNTPZone.FormattingEnabled = true;
            cbNTPZone.Location = new System.Drawing.Point(674, 196);
            cbNTPZone.Name = "cbNTPZone";
            cbNTPZone.Size = new System.Drawing.Size(161, 24);
            cbNTPZone.TabIndex = 140;
            cbNTPZone.Visible = false;
            // 
            // btnSetNTP
            // 
            btnSetNTP.Enabled = false;
            btnSetNTP.Location = new System.Drawing.Point(674, 131);
            btnSetNTP.Name = "btnSetNTP";
            btnSetNTP.Size = new System.Drawing.Size(161, 29);
            btnSetNTP.TabIndex = 139;
            btnSetNTP.Text = "設定";
            btnSetNTP.UseVisualStyleBackColor = true;
            btnSetNTP.Click += new System.EventHandler(btnSetNTP_Click);
            // 
            // chkNTPSync
            // 
            chkNTPSync.AutoSize = true;
            chkNTPSync.Location = new System.Drawing.Point(674, 54);
            chkNTPSync.Name = "chkNTPSync";
            chkNTPSync.Size = new System.Drawing.Size(98, 21);
            chkNTPSync.TabIndex = 138;
            chkNTPSync.Text = "自動校時";
            chkNTPSync.UseVisualStyleBackColor = true;
            // 
            // btnSyncEventCode
            // 
            btnSyncEventCode.Location = new System.Drawing.Point(929, 45);
            btnSyncEventCode.Name = "btnSyncEventCode";
            btnSyncEventCode.Size = new System.Drawing.Size(136, 78);
            btnSyncEventCode.TabIndex = 136;
            btnSyncEventCode.Text = "OnlyContoso\r\n同步事件碼\r\n";
            btnSyncEventCode.UseVisualStyleBackColor = true;
            btnSyncEventCode.Click += new System.EventHandler(btnSyncEventCode_ClickAsync);
            // 
            // txtEventCode
            // 
            txtEventCode.Location = new System.Drawing.Point(908, 73);
            txtEventCode.Multiline = true;
            txtEventCode.Name = "txtEventCode";
            txtEventCode.Size = new System.Drawing.Size(342, 344);
            txtEventCode.TabIndex = 137;
            // 
            // btnSaveIDPW
            // 
            btnSaveIDPW.Location = new System.Drawing.Point(473, 368);
            btnSaveIDPW.Name = "btnSaveIDPW";
            btnSaveIDPW.Size = new System.Drawing.Size(136, 35);
            btnSaveIDPW.TabIndex = 135;
            btnSaveIDPW.Text = "更改帳號密碼";
            btnSaveIDPW.UseVisualStyleBackColor = true;
            btnSaveIDPW.Click += new System.EventHandler(btnSaveIDPW_Click);
            // 
            // txtLoginPW
            // 
            txtLoginPW.Location = new System.Drawing.Point(473, 324);
            txtLoginPW.Name = "txtLoginPW";
            txtLoginPW.PasswordChar = '*';
            txtLoginPW.Size = new System.Drawing.Size(161, 27);
            txtLoginPW.TabIndex = 134;
            txtLoginPW.Text = "0000";
            // 
            // lblLoginPW
            // 
            lblLoginPW.AutoSize = true;
            lblLoginPW.Location = new System.Drawing.Point(470, 308);
            lblLoginPW.Name = "lblLoginPW";
            lblLoginPW.Size = new System.Drawing.Size(80, 17);
            lblLoginPW.TabIndex = 133;
            lblLoginPW.Text = "登入密碼:";
            // 
            // txtLoginID
            // 
            txtLoginID.Location = new System.Drawing.Point(473, 273);
            txtLoginID.Name = "txtLoginID";
            txtLoginID.Size = new System.Drawing.Size(161, 27);
            txtLoginID.TabIndex = 132;
            txtLoginID.Text = "admin";
            // 
            // lblLoginID
            // 
            lblLoginID.AutoSize = true;
            lblLoginID.Location = new System.Drawing.Point(470, 253);
            lblLoginID.Name = "lblLoginID";
            lblLoginID.Size = new System.Drawing.Size(80, 17);
            lblLoginID.TabIndex = 131;
            lblLoginID.Text = "登入帳號:";
            // 
            // uni2001
            // 
            uni2001.AllowUserToAddRows = false;
            uni2001.AllowUserToDeleteRows = false;
            uni2001.AllowUserToResizeRows = false;
            uni2001.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            uni2001.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            uni2001.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            uni2001.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            uni2001.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { Column1, Column2, Column3 });
            uni2001.Dock = System.Windows.Forms.DockStyle.Left;
            uni2001.Location = new System.Drawing.Point(4, 31);
            uni2001.Name = "uni2001";
            uni2001.ReadOnly = true;
            uni2001.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            uni2001.RowTemplate.Height = 24;
            uni2001.Size = new System.Drawing.Size(449, 630);
            uni2001.TabIndex = 109;
            // 
            // Column1
            // 
            Column1.DataPropertyName = "ID";
            Column1.HeaderText = "Column1";
            Column1.MinimumWidth = 6;
            Column1.Name = "Column1";
            Column1.ReadOnly = true;
            Column1.Width = 96;
            // 
            // Column2
            // 
            Column2.DataPropertyName = "FunText";
            Column2.HeaderText = "Column2";
            Column2.MinimumWidth = 6;
            Column2.Name = "Column2";
            Column2.ReadOnly = true;
            Column2.Width = 96;
            // 
            // Column3
            // 
            Column3.DataPropertyName = "FunData";
            Column3.HeaderText = "Column3";
            Column3.MinimumWidth = 6;
            Column3.Name = "Column3";
            Column3.ReadOnly = true;
            Column3.Width = 96;
            // 
            // toolStrip2
            // 
            toolStrip2.ImageScalingSize = new System.Drawing.Size(20, 20);
            toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { tsbGetInfo, tsbGetSysInfo });
            toolStrip2.Location = new System.Drawing.Point(4, 4);
            toolStrip2.Name = "toolStrip2";
            toolStrip2.Size = new System.Drawing.Size(1122, 27);
            toolStrip2.TabIndex = 108;
            toolStrip2.Text = "toolStrip2";
            // 
            // tsbGetInfo
            // 
            tsbGetInfo.Font = new System.Drawing.Font("新細明體", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            tsbGetInfo.Image = Resources.btnGet;
            tsbGetInfo.ImageTransparentColor = System.Drawing.Color.Magenta;
            tsbGetInfo.Name = "tsbGetInfo";
            tsbGetInfo.Size = new System.Drawing.Size(66, 24);
            tsbGetInfo.Text = "讀取";
            tsbGetInfo.Click += new System.EventHandler(tsbGetInfo_Click);
            // 
            // tsbGetSysInfo
            // 
            tsbGetSysInfo.Font = new System.Drawing.Font("新細明體", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            tsbGetSysInfo.Image = Resources._76;
            tsbGetSysInfo.ImageTransparentColor = System.Drawing.Color.Magenta;
            tsbGetSysInfo.Name = "tsbGetSysInfo";
            tsbGetSysInfo.Size = new System.Drawing.Size(100, 24);
            tsbGetSysInfo.Text = "其它資訊";
            tsbGetSysInfo.Click += new System.EventHandler(tsbGetSysInfo_Click);
            // 
            // tabSystemParam
            // 
            tabSystemParam.Controls.Add(grpQREncrypt);
            tabSystemParam.Controls.Add(grpQRPreview);
            tabSystemParam.Controls.Add(grpQREnable);
            tabSystemParam.Controls.Add(toolStrip3);
            tabSystemParam.Controls.Add(groupUIParam);
            tabSystemParam.Controls.Add(checkBox1);
            tabSystemParam.ImageIndex = 8;
            tabSystemParam.Location = new System.Drawing.Point(4, 26);
            tabSystemParam.Margin = new System.Windows.Forms.Padding(4);
            tabSystemParam.Name = "tabSystemParam";
            tabSystemParam.Padding = new System.Windows.Forms.Padding(4);
            tabSystemParam.Size = new System.Drawing.Size(1130, 665);
            tabSystemParam.TabIndex = 1;
            tabSystemParam.Text = "系統參";
            tabSystemParam.UseVisualStyleBackColor = true;
            // 
            // grpQREncrypt
            // 
            grpQREncrypt.Controls.Add(rbQREncrypt1);
            grpQREncrypt.Controls.Add(rbQREncrypt0);
            grpQREncrypt.Location = new System.Drawing.Point(795, 284);
            grpQREncrypt.Margin = new System.Windows.Forms.Padding(4);
            grpQREncrypt.Name = "grpQREncrypt";
            grpQREncrypt.Padding = new System.Windows.Forms.Padding(4);
            grpQREncrypt.Size = new System.Drawing.Size(239, 99);
            grpQREncrypt.TabIndex = 141;
            grpQREncrypt.TabStop = false;
            grpQREncrypt.Text = "QRCode 加密";
            // 
            // rbQREncrypt1
            // 
            rbQREncrypt1.AutoSize = true;
            rbQREncrypt1.Checked = true;
            rbQREncrypt1.Location = new System.Drawing.Point(23, 53);
            rbQREncrypt1.Margin = new System.Windows.Forms.Padding(4);
            rbQREncrypt1.Name = "rbQREncrypt1";
            rbQREncrypt1.Size = new System.Drawing.Size(63, 21);
            rbQREncrypt1.TabIndex = 1;
            rbQREncrypt1.TabStop = true;
            rbQREncrypt1.Text = "開啟";
            rbQREncrypt1.UseVisualStyleBackColor = true;
            // 
            // rbQREncrypt0
            // 
            rbQREncrypt0.AutoSize = true;
            rbQREncrypt0.Location = new System.Drawing.Point(23, 26);
            rbQREncrypt0.Margin = new System.Windows.Forms.Padding(4);
            rbQREncrypt0.Name = "rbQREncrypt0";
            rbQREncrypt0.Size = new System.Drawing.Size(63, 21);
            rbQREncrypt0.TabIndex = 0;
            rbQREncrypt0.Text = "關閉";
            rbQREncrypt0.UseVisualStyleBackColor = true;
            // 
            // grpQRPreview
            // 
            grpQRPreview.Controls.Add(rbQRPreview1);
            grpQRPreview.Controls.Add(rbQRPreview0);
            grpQRPreview.Location = new System.Drawing.Point(795, 177);
            grpQRPreview.Margin = new System.Windows.Forms.Padding(4);
            grpQRPreview.Name = "grpQRPreview";
            grpQRPreview.Padding = new System.Windows.Forms.Padding(4);
            grpQRPreview.Size = new System.Drawing.Size(239, 99);
            grpQRPreview.TabIndex = 140;
            grpQRPreview.TabStop = false;
            grpQRPreview.Text = "QRCode 預覽";
            // 
            // rbQRPreview1
            // 
            rbQRPreview1.AutoSize = true;
            rbQRPreview1.Checked = true;
            rbQRPreview1.Location = new System.Drawing.Point(23, 53);
            rbQRPreview1.Margin = new System.Windows.Forms.Padding(4);
            rbQRPreview1.Name = "rbQRPreview1";
            rbQRPreview1.Size = new System.Drawing.Size(63, 21);
            rbQRPreview1.TabIndex = 1;
            rbQRPreview1.TabStop = true;
            rbQRPreview1.Text = "開啟";
            rbQRPreview1.UseVisualStyleBackColor = true;
            // 
            // rbQRPreview0
            // 
            rbQRPreview0.AutoSize = true;
            rbQRPreview0.Location = new System.Drawing.Point(23, 26);
            rbQRPreview0.Margin = new System.Windows.Forms.Padding(4);
            rbQRPreview0.Name = "rbQRPreview0";
            rbQRPreview0.Size = new System.Drawing.Size(63, 21);
            rbQRPreview0.TabIndex = 0;
            rbQRPreview0.Text = "關閉";
            rbQRPreview0.UseVisualStyleBackColor = true;
            // 
            // grpQREnable
            // 
            grpQREnable.Controls.Add(lblQREnable);
            grpQREnable.Controls.Add(rbQREnable1);
            grpQREnable.Controls.Add(rbQREnable0);
            grpQREnable.Location = new System.Drawing.Point(795, 32);
            grpQREnable.Margin = new System.Windows.Forms.Padding(4);
            grpQREnable.Name = "grpQREnable";
            grpQREnable.Padding = new System.Windows.Forms.Padding(4);
            grpQREnable.Size = new System.Drawing.Size(239, 137);
            grpQREnable.TabIndex = 139;
            grpQREnable.TabStop = false;
            grpQREnable.Text = "QRCode 功能 ";
            // 
            // lblQREnable
            // 
            lblQREnable.AutoEllipsis = true;
            lblQREnable.ForeColor = System.Drawing.Color.Red;
            lblQREnable.Location = new System.Drawing.Point(3, 78);
            lblQREnable.Name = "lblQREnable";
            lblQREnable.Size = new System.Drawing.Size(229, 55);
            lblQREnable.TabIndex = 136;
            lblQREnable.Text = "x 又不會重開機了 ？ 此功能切換，裝置會重新啟動";
            lblQREnable.Visible = false;
            // 
            // rbQREnable1
            // 
            rbQREnable1.AutoSize = true;
            rbQREnable1.Checked = true;
            rbQREnable1.Location = new System.Drawing.Point(23, 53);
            rbQREnable1.Margin = new System.Windows.Forms.Padding(4);
            rbQREnable1.Name = "rbQREnable1";
            rbQREnable1.Size = new System.Drawing.Size(63, 21);
            rbQREnable1.TabIndex = 1;
            rbQREnable1.TabStop = true;
            rbQREnable1.Text = "開啟";
            rbQREnable1.UseVisualStyleBackColor = true;
            // 
            // rbQREnable0
            // 
            rbQREnable0.AutoSize = true;
            rbQREnable0.Location = new System.Drawing.Point(23, 26);
            rbQREnable0.Margin = new System.Windows.Forms.Padding(4);
            rbQREnable0.Name = "rbQREnable0";
            rbQREnable0.Size = new System.Drawing.Size(63, 21);
            rbQREnable0.TabIndex = 0;
            rbQREnable0.Text = "關閉";
            rbQREnable0.UseVisualStyleBackColor = true;
            // 
            // toolStrip3
            // 
            toolStrip3.ImageScalingSize = new System.Drawing.Size(20, 20);
            toolStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { tsbGetSysParam, tsbSetSysParam });
            toolStrip3.Location = new System.Drawing.Point(4, 4);
            toolStrip3.Name = "toolStrip3";
            toolStrip3.Size = new System.Drawing.Size(1122, 27);
            toolStrip3.TabIndex = 109;
            toolStrip3.Text = "toolStrip3";
            // 
            // tsbGetSysParam
            // 
            tsbGetSysParam.Font = new System.Drawing.Font("新細明體", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            tsbGetSysParam.Image = Resources.btnGet;
            tsbGetSysParam.ImageTransparentColor = System.Drawing.Color.Magenta;
            tsbGetSysParam.Name = "tsbGetSysParam";
            tsbGetSysParam.Size = new System.Drawing.Size(66, 24);
            tsbGetSysParam.Text = "讀取";
            tsbGetSysParam.Click += new System.EventHandler(tsbGetSysParam_Click);
            // 
            // tsbSetSysParam
            // 
            tsbSetSysParam.Font = new System.Drawing.Font("新細明體", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            tsbSetSysParam.Image = Resources.btnSet;
            tsbSetSysParam.ImageTransparentColor = System.Drawing.Color.Magenta;
            tsbSetSysParam.Name = "tsbSetSysParam";
            tsbSetSysParam.Size = new System.Drawing.Size(66, 24);
            tsbSetSysParam.Text = "設定";
            tsbSetSysParam.Click += new System.EventHandler(tsbSetSysParam_Click);
            // 
            // groupUIParam
            // 
            groupUIParam.Controls.Add(groupDate);
            groupUIParam.Controls.Add(groupKeyboard);
            groupUIParam.Controls.Add(groupVolume);
            groupUIParam.Controls.Add(groupCardDisplay);
            groupUIParam.Controls.Add(groupLCD);
            groupUIParam.Controls.Add(groupLockFunctionKey);
            groupUIParam.Controls.Add(groupNumberLock);
            groupUIParam.Controls.Add(groupLanguage);
            groupUIParam.Controls.Add(groupDisplayTime);
            groupUIParam.Location = new System.Drawing.Point(8, 32);
            groupUIParam.Name = "groupUIParam";
            groupUIParam.Size = new System.Drawing.Size(768, 453);
            groupUIParam.TabIndex = 12;
            groupUIParam.TabStop = false;
            groupUIParam.Text = "UI參數";
            // 
            // groupDate
            // 
            groupDate.Controls.Add(uni2007_03_5);
            groupDate.Controls.Add(uni2007_03_4);
            groupDate.Controls.Add(uni2007_03_3);
            groupDate.Controls.Add(uni2007_03_2);
            groupDate.Controls.Add(uni2007_03_1);
            groupDate.Controls.Add(uni2007_03_0);
            groupDate.Location = new System.Drawing.Point(467, 254);
            groupDate.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            groupDate.Name = "groupDate";
            groupDate.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            groupDate.Size = new System.Drawing.Size(250, 172);
            groupDate.TabIndex = 121;
            groupDate.TabStop = false;
            groupDate.Text = "x日期格式";
            groupDate.Visible = false;
            // 
            // uni2007_03_5
            // 
            uni2007_03_5.AutoSize = true;
            uni2007_03_5.Location = new System.Drawing.Point(25, 147);
            uni2007_03_5.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            uni2007_03_5.Name = "uni2007_03_5";
            uni2007_03_5.Size = new System.Drawing.Size(139, 21);
            uni2007_03_5.TabIndex = 5;
            uni2007_03_5.Text = "DD-MM-YYYY";
            uni2007_03_5.UseVisualStyleBackColor = true;
            // 
            // uni2007_03_4
            // 
            uni2007_03_4.AutoSize = true;
            uni2007_03_4.Location = new System.Drawing.Point(25, 122);
            uni2007_03_4.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            uni2007_03_4.Name = "uni2007_03_4";
            uni2007_03_4.Size = new System.Drawing.Size(139, 21);
            uni2007_03_4.TabIndex = 4;
            uni2007_03_4.Text = "MM-DD-YYYY";
            uni2007_03_4.UseVisualStyleBackColor = true;
            // 
            // uni2007_03_3
            // 
            uni2007_03_3.AutoSize = true;
            uni2007_03_3.Location = new System.Drawing.Point(25, 97);
            uni2007_03_3.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            uni2007_03_3.Name = "uni2007_03_3";
            uni2007_03_3.Size = new System.Drawing.Size(139, 21);
            uni2007_03_3.TabIndex = 3;
            uni2007_03_3.Text = "YYYY-MM-DD";
            uni2007_03_3.UseVisualStyleBackColor = true;
            // 
            // uni2007_03_2
            // 
            uni2007_03_2.AutoSize = true;
            uni2007_03_2.Location = new System.Drawing.Point(25, 72);
            uni2007_03_2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            uni2007_03_2.Name = "uni2007_03_2";
            uni2007_03_2.Size = new System.Drawing.Size(137, 21);
            uni2007_03_2.TabIndex = 2;
            uni2007_03_2.Text = "DD/MM/YYYY";
            uni2007_03_2.UseVisualStyleBackColor = true;
            // 
            // uni2007_03_1
            // 
            uni2007_03_1.AutoSize = true;
            uni2007_03_1.Location = new System.Drawing.Point(25, 47);
            uni2007_03_1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            uni2007_03_1.Name = "uni2007_03_1";
            uni2007_03_1.Size = new System.Drawing.Size(137, 21);
            uni2007_03_1.TabIndex = 1;
            uni2007_03_1.Text = "MM/DD/YYYY";
            uni2007_03_1.UseVisualStyleBackColor = true;
            // 
            // uni2007_03_0
            // 
            uni2007_03_0.AutoSize = true;
            uni2007_03_0.Checked = true;
            uni2007_03_0.Location = new System.Drawing.Point(25, 22);
            uni2007_03_0.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            uni2007_03_0.Name = "uni2007_03_0";
            uni2007_03_0.Size = new System.Drawing.Size(137, 21);
            uni2007_03_0.TabIndex = 0;
            uni2007_03_0.TabStop = true;
            uni2007_03_0.Text = "YYYY/MM/DD";
            uni2007_03_0.UseVisualStyleBackColor = true;
            // 
            // groupKeyboard
            // 
            groupKeyboard.Controls.Add(uni2007_05_2);
            groupKeyboard.Controls.Add(uni2007_05_1);
            groupKeyboard.Controls.Add(uni2007_05_0);
            groupKeyboard.Location = new System.Drawing.Point(237, 254);
            groupKeyboard.Margin = new System.Windows.Forms.Padding(4);
            groupKeyboard.Name = "groupKeyboard";
            groupKeyboard.Padding = new System.Windows.Forms.Padding(4);
            groupKeyboard.Size = new System.Drawing.Size(222, 138);
            groupKeyboard.TabIndex = 120;
            groupKeyboard.TabStop = false;
            groupKeyboard.Text = "按鍵背光模式";
            groupKeyboard.Visible = false;
            // 
            // uni2007_05_2
            // 
            uni2007_05_2.AutoSize = true;
            uni2007_05_2.Location = new System.Drawing.Point(27, 74);
            uni2007_05_2.Margin = new System.Windows.Forms.Padding(4);
            uni2007_05_2.Name = "uni2007_05_2";
            uni2007_05_2.Size = new System.Drawing.Size(63, 21);
            uni2007_05_2.TabIndex = 2;
            uni2007_05_2.Text = "關閉";
            uni2007_05_2.UseVisualStyleBackColor = true;
            // 
            // uni2007_05_1
            // 
            uni2007_05_1.AutoSize = true;
            uni2007_05_1.Location = new System.Drawing.Point(27, 47);
            uni2007_05_1.Margin = new System.Windows.Forms.Padding(4);
            uni2007_05_1.Name = "uni2007_05_1";
            uni2007_05_1.Size = new System.Drawing.Size(63, 21);
            uni2007_05_1.TabIndex = 1;
            uni2007_05_1.Text = "開啟";
            uni2007_05_1.UseVisualStyleBackColor = true;
            // 
            // uni2007_05_0
            // 
            uni2007_05_0.AutoSize = true;
            uni2007_05_0.Checked = true;
            uni2007_05_0.Location = new System.Drawing.Point(27, 20);
            uni2007_05_0.Margin = new System.Windows.Forms.Padding(4);
            uni2007_05_0.Name = "uni2007_05_0";
            uni2007_05_0.Size = new System.Drawing.Size(63, 21);
            uni2007_05_0.TabIndex = 0;
            uni2007_05_0.TabStop = true;
            uni2007_05_0.Text = "自動";
            uni2007_05_0.UseVisualStyleBackColor = true;
            // 
            // groupVolume
            // 
            groupVolume.Controls.Add(uni2007_0B_3);
            groupVolume.Controls.Add(uni2007_0B_2);
            groupVolume.Controls.Add(uni2007_0B_1);
            groupVolume.Controls.Add(uni2007_0B_0);
            groupVolume.Location = new System.Drawing.Point(7, 249);
            groupVolume.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            groupVolume.Name = "groupVolume";
            groupVolume.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            groupVolume.Size = new System.Drawing.Size(222, 143);
            groupVolume.TabIndex = 118;
            groupVolume.TabStop = false;
            groupVolume.Text = "音量調整";
            // 
            // uni2007_0B_3
            // 
            uni2007_0B_3.AutoSize = true;
            uni2007_0B_3.Location = new System.Drawing.Point(25, 101);
            uni2007_0B_3.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            uni2007_0B_3.Name = "uni2007_0B_3";
            uni2007_0B_3.Size = new System.Drawing.Size(63, 21);
            uni2007_0B_3.TabIndex = 3;
            uni2007_0B_3.Text = "大聲";
            uni2007_0B_3.UseVisualStyleBackColor = true;
            // 
            // uni2007_0B_2
            // 
            uni2007_0B_2.AutoSize = true;
            uni2007_0B_2.Location = new System.Drawing.Point(25, 76);
            uni2007_0B_2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            uni2007_0B_2.Name = "uni2007_0B_2";
            uni2007_0B_2.Size = new System.Drawing.Size(63, 21);
            uni2007_0B_2.TabIndex = 2;
            uni2007_0B_2.Text = "中聲";
            uni2007_0B_2.UseVisualStyleBackColor = true;
            // 
            // uni2007_0B_1
            // 
            uni2007_0B_1.AutoSize = true;
            uni2007_0B_1.Location = new System.Drawing.Point(25, 51);
            uni2007_0B_1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            uni2007_0B_1.Name = "uni2007_0B_1";
            uni2007_0B_1.Size = new System.Drawing.Size(63, 21);
            uni2007_0B_1.TabIndex = 1;
            uni2007_0B_1.Text = "小聲";
            uni2007_0B_1.UseVisualStyleBackColor = true;
            // 
            // uni2007_0B_0
            // 
            uni2007_0B_0.AutoSize = true;
            uni2007_0B_0.Checked = true;
            uni2007_0B_0.Location = new System.Drawing.Point(25, 26);
            uni2007_0B_0.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            uni2007_0B_0.Name = "uni2007_0B_0";
            uni2007_0B_0.Size = new System.Drawing.Size(63, 21);
            uni2007_0B_0.TabIndex = 0;
            uni2007_0B_0.TabStop = true;
            uni2007_0B_0.Text = "關閉";
            uni2007_0B_0.UseVisualStyleBackColor = true;
            // 
            // groupCardDisplay
            // 
            groupCardDisplay.Controls.Add(uni2007_09_2);
            groupCardDisplay.Controls.Add(uni2007_09_1);
            groupCardDisplay.Controls.Add(uni2007_09_0);
            groupCardDisplay.Location = new System.Drawing.Point(467, 145);
            groupCardDisplay.Margin = new System.Windows.Forms.Padding(4);
            groupCardDisplay.Name = "groupCardDisplay";
            groupCardDisplay.Padding = new System.Windows.Forms.Padding(4);
            groupCardDisplay.Size = new System.Drawing.Size(250, 100);
            groupCardDisplay.TabIndex = 117;
            groupCardDisplay.TabStop = false;
            groupCardDisplay.Text = "卡號顯示";
            // 
            // uni2007_09_2
            // 
            uni2007_09_2.AutoSize = true;
            uni2007_09_2.Location = new System.Drawing.Point(27, 74);
            uni2007_09_2.Margin = new System.Windows.Forms.Padding(4);
            uni2007_09_2.Name = "uni2007_09_2";
            uni2007_09_2.Size = new System.Drawing.Size(181, 21);
            uni2007_09_2.TabIndex = 2;
            uni2007_09_2.Text = "卡號後3碼顯示為*號";
            uni2007_09_2.UseVisualStyleBackColor = true;
            // 
            // uni2007_09_1
            // 
            uni2007_09_1.AutoSize = true;
            uni2007_09_1.Location = new System.Drawing.Point(27, 47);
            uni2007_09_1.Margin = new System.Windows.Forms.Padding(4);
            uni2007_09_1.Name = "uni2007_09_1";
            uni2007_09_1.Size = new System.Drawing.Size(97, 21);
            uni2007_09_1.TabIndex = 1;
            uni2007_09_1.Text = "顯示卡號";
            uni2007_09_1.UseVisualStyleBackColor = true;
            // 
            // uni2007_09_0
            // 
            uni2007_09_0.AutoSize = true;
            uni2007_09_0.Checked = true;
            uni2007_09_0.Location = new System.Drawing.Point(27, 20);
            uni2007_09_0.Margin = new System.Windows.Forms.Padding(4);
            uni2007_09_0.Name = "uni2007_09_0";
            uni2007_09_0.Size = new System.Drawing.Size(97, 21);
            uni2007_09_0.TabIndex = 0;
            uni2007_09_0.TabStop = true;
            uni2007_09_0.Text = "顯示星號";
            uni2007_09_0.UseVisualStyleBackColor = true;
            // 
            // groupLCD
            // 
            groupLCD.Controls.Add(uni2007_04_2);
            groupLCD.Controls.Add(uni2007_04_1);
            groupLCD.Controls.Add(uni2007_04_0);
            groupLCD.Location = new System.Drawing.Point(7, 140);
            groupLCD.Margin = new System.Windows.Forms.Padding(4);
            groupLCD.Name = "groupLCD";
            groupLCD.Padding = new System.Windows.Forms.Padding(4);
            groupLCD.Size = new System.Drawing.Size(222, 100);
            groupLCD.TabIndex = 115;
            groupLCD.TabStop = false;
            groupLCD.Text = "LCD背光模式";
            // 
            // uni2007_04_2
            // 
            uni2007_04_2.AutoSize = true;
            uni2007_04_2.Location = new System.Drawing.Point(27, 74);
            uni2007_04_2.Margin = new System.Windows.Forms.Padding(4);
            uni2007_04_2.Name = "uni2007_04_2";
            uni2007_04_2.Size = new System.Drawing.Size(63, 21);
            uni2007_04_2.TabIndex = 2;
            uni2007_04_2.Text = "關閉";
            uni2007_04_2.UseVisualStyleBackColor = true;
            // 
            // uni2007_04_1
            // 
            uni2007_04_1.AutoSize = true;
            uni2007_04_1.Location = new System.Drawing.Point(27, 47);
            uni2007_04_1.Margin = new System.Windows.Forms.Padding(4);
            uni2007_04_1.Name = "uni2007_04_1";
            uni2007_04_1.Size = new System.Drawing.Size(63, 21);
            uni2007_04_1.TabIndex = 1;
            uni2007_04_1.Text = "開啟";
            uni2007_04_1.UseVisualStyleBackColor = true;
            // 
            // uni2007_04_0
            // 
            uni2007_04_0.AutoSize = true;
            uni2007_04_0.Checked = true;
            uni2007_04_0.Location = new System.Drawing.Point(27, 20);
            uni2007_04_0.Margin = new System.Windows.Forms.Padding(4);
            uni2007_04_0.Name = "uni2007_04_0";
            uni2007_04_0.Size = new System.Drawing.Size(63, 21);
            uni2007_04_0.TabIndex = 0;
            uni2007_04_0.TabStop = true;
            uni2007_04_0.Text = "自動";
            uni2007_04_0.UseVisualStyleBackColor = true;
            // 
            // groupLockFunctionKey
            // 
            groupLockFunctionKey.Controls.Add(uni2007_08_1);
            groupLockFunctionKey.Controls.Add(uni2007_08_0);
            groupLockFunctionKey.Location = new System.Drawing.Point(467, 27);
            groupLockFunctionKey.Margin = new System.Windows.Forms.Padding(4);
            groupLockFunctionKey.Name = "groupLockFunctionKey";
            groupLockFunctionKey.Padding = new System.Windows.Forms.Padding(4);
            groupLockFunctionKey.Size = new System.Drawing.Size(250, 100);
            groupLockFunctionKey.TabIndex = 114;
            groupLockFunctionKey.TabStop = false;
            groupLockFunctionKey.Text = "鎖定功能按鍵";
            // 
            // uni2007_08_1
            // 
            uni2007_08_1.AutoSize = true;
            uni2007_08_1.Location = new System.Drawing.Point(23, 53);
            uni2007_08_1.Margin = new System.Windows.Forms.Padding(4);
            uni2007_08_1.Name = "uni2007_08_1";
            uni2007_08_1.Size = new System.Drawing.Size(63, 21);
            uni2007_08_1.TabIndex = 1;
            uni2007_08_1.Text = "開啟";
            uni2007_08_1.UseVisualStyleBackColor = true;
            // 
            // uni2007_08_0
            // 
            uni2007_08_0.AutoSize = true;
            uni2007_08_0.Checked = true;
            uni2007_08_0.Location = new System.Drawing.Point(23, 26);
            uni2007_08_0.Margin = new System.Windows.Forms.Padding(4);
            uni2007_08_0.Name = "uni2007_08_0";
            uni2007_08_0.Size = new System.Drawing.Size(63, 21);
            uni2007_08_0.TabIndex = 0;
            uni2007_08_0.TabStop = true;
            uni2007_08_0.Text = "關閉";
            uni2007_08_0.UseVisualStyleBackColor = true;
            // 
            // groupNumberLock
            // 
            groupNumberLock.Controls.Add(uni2007_07_1);
            groupNumberLock.Controls.Add(uni2007_07_0);
            groupNumberLock.Location = new System.Drawing.Point(237, 27);
            groupNumberLock.Margin = new System.Windows.Forms.Padding(4);
            groupNumberLock.Name = "groupNumberLock";
            groupNumberLock.Padding = new System.Windows.Forms.Padding(4);
            groupNumberLock.Size = new System.Drawing.Size(222, 100);
            groupNumberLock.TabIndex = 113;
            groupNumberLock.TabStop = false;
            groupNumberLock.Text = "鎖定數字按鍵";
            // 
            // uni2007_07_1
            // 
            uni2007_07_1.AutoSize = true;
            uni2007_07_1.Checked = true;
            uni2007_07_1.Location = new System.Drawing.Point(23, 53);
            uni2007_07_1.Margin = new System.Windows.Forms.Padding(4);
            uni2007_07_1.Name = "uni2007_07_1";
            uni2007_07_1.Size = new System.Drawing.Size(63, 21);
            uni2007_07_1.TabIndex = 1;
            uni2007_07_1.TabStop = true;
            uni2007_07_1.Text = "開啟";
            uni2007_07_1.UseVisualStyleBackColor = true;
            // 
            // uni2007_07_0
            // 
            uni2007_07_0.AutoSize = true;
            uni2007_07_0.Location = new System.Drawing.Point(23, 26);
            uni2007_07_0.Margin = new System.Windows.Forms.Padding(4);
            uni2007_07_0.Name = "uni2007_07_0";
            uni2007_07_0.Size = new System.Drawing.Size(63, 21);
            uni2007_07_0.TabIndex = 0;
            uni2007_07_0.Text = "關閉";
            uni2007_07_0.UseVisualStyleBackColor = true;
            // 
            // groupLanguage
            // 
            groupLanguage.Controls.Add(uni2007_02_1);
            groupLanguage.Controls.Add(uni2007_02_0);
            groupLanguage.Location = new System.Drawing.Point(7, 27);
            groupLanguage.Margin = new System.Windows.Forms.Padding(4);
            groupLanguage.Name = "groupLanguage";
            groupLanguage.Padding = new System.Windows.Forms.Padding(4);
            groupLanguage.Size = new System.Drawing.Size(222, 100);
            groupLanguage.TabIndex = 112;
            groupLanguage.TabStop = false;
            groupLanguage.Text = "語系";
            // 
            // uni2007_02_1
            // 
            uni2007_02_1.AutoSize = true;
            uni2007_02_1.Location = new System.Drawing.Point(23, 47);
            uni2007_02_1.Margin = new System.Windows.Forms.Padding(4);
            uni2007_02_1.Name = "uni2007_02_1";
            uni2007_02_1.Size = new System.Drawing.Size(46, 21);
            uni2007_02_1.TabIndex = 1;
            uni2007_02_1.Text = "繁";
            uni2007_02_1.UseVisualStyleBackColor = true;
            // 
            // uni2007_02_0
            // 
            uni2007_02_0.AutoSize = true;
            uni2007_02_0.Checked = true;
            uni2007_02_0.Location = new System.Drawing.Point(23, 20);
            uni2007_02_0.Margin = new System.Windows.Forms.Padding(4);
            uni2007_02_0.Name = "uni2007_02_0";
            uni2007_02_0.Size = new System.Drawing.Size(77, 21);
            uni2007_02_0.TabIndex = 0;
            uni2007_02_0.TabStop = true;
            uni2007_02_0.Text = "English";
            uni2007_02_0.UseVisualStyleBackColor = true;
            // 
            // groupDisplayTime
            // 
            groupDisplayTime.Controls.Add(uni2007_06_2);
            groupDisplayTime.Controls.Add(uni2007_06);
            groupDisplayTime.Location = new System.Drawing.Point(237, 140);
            groupDisplayTime.Margin = new System.Windows.Forms.Padding(4);
            groupDisplayTime.Name = "groupDisplayTime";
            groupDisplayTime.Padding = new System.Windows.Forms.Padding(4);
            groupDisplayTime.Size = new System.Drawing.Size(222, 100);
            groupDisplayTime.TabIndex = 110;
            groupDisplayTime.TabStop = false;
            groupDisplayTime.Text = "訊息顯示超時";
            // 
            // uni2007_06_2
            // 
            uni2007_06_2.AutoEllipsis = true;
            uni2007_06_2.Location = new System.Drawing.Point(14, 50);
            uni2007_06_2.Name = "uni2007_06_2";
            uni2007_06_2.Size = new System.Drawing.Size(201, 68);
            uni2007_06_2.TabIndex = 46;
            uni2007_06_2.Text = "(0~255，0表示10秒)";
            // 
            // uni2007_06
            // 
            uni2007_06.Font = new System.Drawing.Font("新細明體", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            uni2007_06.Location = new System.Drawing.Point(11, 22);
            uni2007_06.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            uni2007_06.Name = "uni2007_06";
            uni2007_06.Size = new System.Drawing.Size(122, 27);
            uni2007_06.TabIndex = 44;
            uni2007_06.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // checkBox1
            // 
            checkBox1.AutoSize = true;
            checkBox1.Location = new System.Drawing.Point(44, 662);
            checkBox1.Margin = new System.Windows.Forms.Padding(4);
            checkBox1.Name = "checkBox1";
            checkBox1.Size = new System.Drawing.Size(217, 21);
            checkBox1.TabIndex = 11;
            checkBox1.Text = "將所有參數設定為預設值";
            checkBox1.UseVisualStyleBackColor = true;
            checkBox1.Visible = false;
            // 
            // tabDoorParam
            // 
            tabDoorParam.Controls.Add(groupDoorControl);
            tabDoorParam.Controls.Add(toolStrip4);
            tabDoorParam.Controls.Add(groupDoorIOParam);
            tabDoorParam.ImageIndex = 8;
            tabDoorParam.Location = new System.Drawing.Point(4, 26);
            tabDoorParam.Margin = new System.Windows.Forms.Padding(4);
            tabDoorParam.Name = "tabDoorParam";
            tabDoorParam.Padding = new System.Windows.Forms.Padding(4);
            tabDoorParam.Size = new System.Drawing.Size(1130, 659);
            tabDoorParam.TabIndex = 6;
            tabDoorParam.Text = "門禁參數";
            tabDoorParam.UseVisualStyleBackColor = true;
            // 
            // groupDoorControl
            // 
            groupDoorControl.Controls.Add(uni2107_24);
            groupDoorControl.Controls.Add(uni2107_23);
            groupDoorControl.Controls.Add(uni2107_19);
            groupDoorControl.Controls.Add(uni2107_13);
            groupDoorControl.Controls.Add(uni2107_12);
            groupDoorControl.Controls.Add(uni2107_11);
            groupDoorControl.Controls.Add(groupSlaveReader);
            groupDoorControl.Controls.Add(txt2107_19);
            groupDoorControl.Controls.Add(txt2107_13);
            groupDoorControl.Controls.Add(txt2107_12);
            groupDoorControl.Controls.Add(txt2107_11);
            groupDoorControl.Controls.Add(uni2107_10);
            groupDoorControl.Controls.Add(txt2107_10);
            groupDoorControl.Controls.Add(uni2107_09);
            groupDoorControl.Controls.Add(txt2107_09);
            groupDoorControl.Controls.Add(uni2107_18);
            groupDoorControl.Controls.Add(txt2107_18);
            groupDoorControl.Controls.Add(uni2107_06);
            groupDoorControl.Controls.Add(txt2107_06);
            groupDoorControl.Controls.Add(uni2107_02);
            groupDoorControl.Controls.Add(txt2107_02);
            groupDoorControl.Controls.Add(uni2107_14);
            groupDoorControl.Controls.Add(uni2107_05);
            groupDoorControl.Controls.Add(uni2107_04);
            groupDoorControl.Controls.Add(uni2107_03);
            groupDoorControl.Controls.Add(groupCardMode);
            groupDoorControl.Location = new System.Drawing.Point(443, 34);
            groupDoorControl.Name = "groupDoorControl";
            groupDoorControl.Size = new System.Drawing.Size(559, 619);
            groupDoorControl.TabIndex = 110;
            groupDoorControl.TabStop = false;
            groupDoorControl.Text = "門控制設置";
            // 
            // uni2107_24
            // 
            uni2107_24.AutoSize = true;
            uni2107_24.Font = new System.Drawing.Font("新細明體", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            uni2107_24.Location = new System.Drawing.Point(17, 136);
            uni2107_24.Name = "uni2107_24";
            uni2107_24.Size = new System.Drawing.Size(166, 21);
            uni2107_24.TabIndex = 154;
            uni2107_24.Text = "無效卡觸發警報器";
            uni2107_24.UseVisualStyleBackColor = true;
            // 
            // uni2107_23
            // 
            uni2107_23.AutoSize = true;
            uni2107_23.Font = new System.Drawing.Font("新細明體", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            uni2107_23.Location = new System.Drawing.Point(17, 112);
            uni2107_23.Name = "uni2107_23";
            uni2107_23.Size = new System.Drawing.Size(132, 21);
            uni2107_23.TabIndex = 152;
            uni2107_23.Text = "開門按鈕聲響";
            uni2107_23.UseVisualStyleBackColor = true;
            // 
            // uni2107_19
            // 
            uni2107_19.Font = new System.Drawing.Font("新細明體", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            uni2107_19.Location = new System.Drawing.Point(18, 572);
            uni2107_19.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            uni2107_19.Name = "uni2107_19";
            uni2107_19.Size = new System.Drawing.Size(116, 27);
            uni2107_19.TabIndex = 151;
            uni2107_19.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // uni2107_13
            // 
            uni2107_13.Location = new System.Drawing.Point(18, 528);
            uni2107_13.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            uni2107_13.MaxLength = 16;
            uni2107_13.Name = "uni2107_13";
            uni2107_13.Size = new System.Drawing.Size(116, 27);
            uni2107_13.TabIndex = 149;
            // 
            // uni2107_12
            // 
            uni2107_12.Location = new System.Drawing.Point(18, 483);
            uni2107_12.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            uni2107_12.MaxLength = 16;
            uni2107_12.Name = "uni2107_12";
            uni2107_12.Size = new System.Drawing.Size(116, 27);
            uni2107_12.TabIndex = 148;
            // 
            // uni2107_11
            // 
            uni2107_11.Location = new System.Drawing.Point(18, 439);
            uni2107_11.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            uni2107_11.MaxLength = 16;
            uni2107_11.Name = "uni2107_11";
            uni2107_11.Size = new System.Drawing.Size(116, 27);
            uni2107_11.TabIndex = 147;
            // 
            // groupSlaveReader
            // 
            groupSlaveReader.Controls.Add(uni2107_20_3);
            groupSlaveReader.Controls.Add(uni2107_20_2);
            groupSlaveReader.Controls.Add(uni2107_20_1);
            groupSlaveReader.Controls.Add(uni2107_20_0);
            groupSlaveReader.Location = new System.Drawing.Point(261, 124);
            groupSlaveReader.Margin = new System.Windows.Forms.Padding(4);
            groupSlaveReader.Name = "groupSlaveReader";
            groupSlaveReader.Padding = new System.Windows.Forms.Padding(4);
            groupSlaveReader.Size = new System.Drawing.Size(250, 114);
            groupSlaveReader.TabIndex = 146;
            groupSlaveReader.TabStop = false;
            groupSlaveReader.Text = "副讀卡機";
            // 
            // uni2107_20_3
            // 
            uni2107_20_3.AutoSize = true;
            uni2107_20_3.Location = new System.Drawing.Point(11, 90);
            uni2107_20_3.Margin = new System.Windows.Forms.Padding(4);
            uni2107_20_3.Name = "uni2107_20_3";
            uni2107_20_3.Size = new System.Drawing.Size(204, 21);
            uni2107_20_3.TabIndex = 5;
            uni2107_20_3.Text = "副讀頭(Weigand 34,10碼)";
            uni2107_20_3.UseVisualStyleBackColor = true;
            // 
            // uni2107_20_2
            // 
            uni2107_20_2.AutoSize = true;
            uni2107_20_2.Location = new System.Drawing.Point(11, 67);
            uni2107_20_2.Margin = new System.Windows.Forms.Padding(4);
            uni2107_20_2.Name = "uni2107_20_2";
            uni2107_20_2.Size = new System.Drawing.Size(204, 21);
            uni2107_20_2.TabIndex = 4;
            uni2107_20_2.Text = "副讀頭(Weigand 26,10碼)";
            uni2107_20_2.UseVisualStyleBackColor = true;
            // 
            // uni2107_20_1
            // 
            uni2107_20_1.AutoSize = true;
            uni2107_20_1.Location = new System.Drawing.Point(11, 45);
            uni2107_20_1.Margin = new System.Windows.Forms.Padding(4);
            uni2107_20_1.Name = "uni2107_20_1";
            uni2107_20_1.Size = new System.Drawing.Size(196, 21);
            uni2107_20_1.TabIndex = 3;
            uni2107_20_1.Text = "副讀頭(Weigand 26,8碼)";
            uni2107_20_1.UseVisualStyleBackColor = true;
            // 
            // uni2107_20_0
            // 
            uni2107_20_0.AutoSize = true;
            uni2107_20_0.Location = new System.Drawing.Point(11, 23);
            uni2107_20_0.Margin = new System.Windows.Forms.Padding(4);
            uni2107_20_0.Name = "uni2107_20_0";
            uni2107_20_0.Size = new System.Drawing.Size(108, 21);
            uni2107_20_0.TabIndex = 2;
            uni2107_20_0.Text = "副讀頭(T2)";
            uni2107_20_0.UseVisualStyleBackColor = true;
            // 
            // txt2107_19
            // 
            txt2107_19.AutoSize = true;
            txt2107_19.Location = new System.Drawing.Point(18, 557);
            txt2107_19.Name = "txt2107_19";
            txt2107_19.Size = new System.Drawing.Size(144, 17);
            txt2107_19.TabIndex = 143;
            txt2107_19.Text = "重複刷卡檢查時間";
            // 
            // txt2107_13
            // 
            txt2107_13.AutoSize = true;
            txt2107_13.Location = new System.Drawing.Point(18, 511);
            txt2107_13.Name = "txt2107_13";
            txt2107_13.Size = new System.Drawing.Size(59, 17);
            txt2107_13.TabIndex = 141;
            txt2107_13.Text = "脅迫碼";
            // 
            // txt2107_12
            // 
            txt2107_12.AutoSize = true;
            txt2107_12.Location = new System.Drawing.Point(18, 466);
            txt2107_12.Name = "txt2107_12";
            txt2107_12.Size = new System.Drawing.Size(59, 17);
            txt2107_12.TabIndex = 139;
            txt2107_12.Text = "解除碼";
            // 
            // txt2107_11
            // 
            txt2107_11.AutoSize = true;
            txt2107_11.Location = new System.Drawing.Point(18, 422);
            txt2107_11.Name = "txt2107_11";
            txt2107_11.Size = new System.Drawing.Size(93, 17);
            txt2107_11.TabIndex = 137;
            txt2107_11.Text = "門禁管理碼";
            // 
            // uni2107_10
            // 
            uni2107_10.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            uni2107_10.Font = new System.Drawing.Font("新細明體", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            uni2107_10.FormattingEnabled = true;
            uni2107_10.Location = new System.Drawing.Point(18, 397);
            uni2107_10.Name = "uni2107_10";
            uni2107_10.Size = new System.Drawing.Size(170, 24);
            uni2107_10.TabIndex = 136;
            // 
            // txt2107_10
            // 
            txt2107_10.AutoSize = true;
            txt2107_10.Location = new System.Drawing.Point(18, 380);
            txt2107_10.Name = "txt2107_10";
            txt2107_10.Size = new System.Drawing.Size(161, 17);
            txt2107_10.TabIndex = 135;
            txt2107_10.Text = "副讀頭密碼檢查時段";
            // 
            // uni2107_09
            // 
            uni2107_09.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            uni2107_09.Font = new System.Drawing.Font("新細明體", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            uni2107_09.FormattingEnabled = true;
            uni2107_09.Location = new System.Drawing.Point(18, 355);
            uni2107_09.Name = "uni2107_09";
            uni2107_09.Size = new System.Drawing.Size(170, 24);
            uni2107_09.TabIndex = 134;
            // 
            // txt2107_09
            // 
            txt2107_09.AutoSize = true;
            txt2107_09.Location = new System.Drawing.Point(18, 338);
            txt2107_09.Name = "txt2107_09";
            txt2107_09.Size = new System.Drawing.Size(144, 17);
            txt2107_09.TabIndex = 133;
            txt2107_09.Text = "副讀頭不管制時段";
            // 
            // uni2107_18
            // 
            uni2107_18.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            uni2107_18.Font = new System.Drawing.Font("新細明體", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            uni2107_18.FormattingEnabled = true;
            uni2107_18.Location = new System.Drawing.Point(18, 313);
            uni2107_18.Name = "uni2107_18";
            uni2107_18.Size = new System.Drawing.Size(170, 24);
            uni2107_18.TabIndex = 132;
            // 
            // txt2107_18
            // 
            txt2107_18.AutoSize = true;
            txt2107_18.Location = new System.Drawing.Point(18, 296);
            txt2107_18.Name = "txt2107_18";
            txt2107_18.Size = new System.Drawing.Size(161, 17);
            txt2107_18.TabIndex = 131;
            txt2107_18.Text = "主讀頭密碼檢查時段";
            // 
            // uni2107_06
            // 
            uni2107_06.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            uni2107_06.Font = new System.Drawing.Font("新細明體", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            uni2107_06.FormattingEnabled = true;
            uni2107_06.Location = new System.Drawing.Point(18, 271);
            uni2107_06.Name = "uni2107_06";
            uni2107_06.Size = new System.Drawing.Size(170, 24);
            uni2107_06.TabIndex = 130;
            // 
            // txt2107_06
            // 
            txt2107_06.AutoSize = true;
            txt2107_06.Location = new System.Drawing.Point(18, 254);
            txt2107_06.Name = "txt2107_06";
            txt2107_06.Size = new System.Drawing.Size(144, 17);
            txt2107_06.TabIndex = 129;
            txt2107_06.Text = "按鍵鎖定功能時段";
            // 
            // uni2107_02
            // 
            uni2107_02.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            uni2107_02.Font = new System.Drawing.Font("新細明體", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            uni2107_02.FormattingEnabled = true;
            uni2107_02.Location = new System.Drawing.Point(18, 229);
            uni2107_02.Name = "uni2107_02";
            uni2107_02.Size = new System.Drawing.Size(170, 24);
            uni2107_02.TabIndex = 128;
            // 
            // txt2107_02
            // 
            txt2107_02.AutoSize = true;
            txt2107_02.Location = new System.Drawing.Point(18, 212);
            txt2107_02.Name = "txt2107_02";
            txt2107_02.Size = new System.Drawing.Size(110, 17);
            txt2107_02.TabIndex = 127;
            txt2107_02.Text = "持續開門時段";
            // 
            // uni2107_14
            // 
            uni2107_14.AutoSize = true;
            uni2107_14.Font = new System.Drawing.Font("新細明體", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            uni2107_14.Location = new System.Drawing.Point(17, 85);
            uni2107_14.Name = "uni2107_14";
            uni2107_14.Size = new System.Drawing.Size(149, 21);
            uni2107_14.TabIndex = 124;
            uni2107_14.Text = "脅迫時啟動警報";
            uni2107_14.UseVisualStyleBackColor = true;
            // 
            // uni2107_05
            // 
            uni2107_05.AutoSize = true;
            uni2107_05.Font = new System.Drawing.Font("新細明體", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            uni2107_05.Location = new System.Drawing.Point(17, 63);
            uni2107_05.Name = "uni2107_05";
            uni2107_05.Size = new System.Drawing.Size(166, 21);
            uni2107_05.TabIndex = 122;
            uni2107_05.Text = "假日關閉持續開門";
            uni2107_05.UseVisualStyleBackColor = true;
            // 
            // uni2107_04
            // 
            uni2107_04.AutoSize = true;
            uni2107_04.Font = new System.Drawing.Font("新細明體", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            uni2107_04.Location = new System.Drawing.Point(17, 40);
            uni2107_04.Name = "uni2107_04";
            uni2107_04.Size = new System.Drawing.Size(115, 21);
            uni2107_04.TabIndex = 121;
            uni2107_04.Text = "儲存非法卡";
            uni2107_04.UseVisualStyleBackColor = true;
            // 
            // uni2107_03
            // 
            uni2107_03.AutoSize = true;
            uni2107_03.Font = new System.Drawing.Font("新細明體", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            uni2107_03.Location = new System.Drawing.Point(17, 18);
            uni2107_03.Name = "uni2107_03";
            uni2107_03.Size = new System.Drawing.Size(166, 21);
            uni2107_03.TabIndex = 120;
            uni2107_03.Text = "持續開門首卡開門";
            uni2107_03.UseVisualStyleBackColor = true;
            // 
            // groupCardMode
            // 
            groupCardMode.Controls.Add(uni2107_17_2);
            groupCardMode.Controls.Add(uni2107_17_1);
            groupCardMode.Controls.Add(uni2107_17_0);
            groupCardMode.Location = new System.Drawing.Point(261, 18);
            groupCardMode.Margin = new System.Windows.Forms.Padding(4);
            groupCardMode.Name = "groupCardMode";
            groupCardMode.Padding = new System.Windows.Forms.Padding(4);
            groupCardMode.Size = new System.Drawing.Size(250, 95);
            groupCardMode.TabIndex = 114;
            groupCardMode.TabStop = false;
            groupCardMode.Text = "刷卡模式";
            // 
            // uni2107_17_2
            // 
            uni2107_17_2.AutoSize = true;
            uni2107_17_2.Location = new System.Drawing.Point(11, 69);
            uni2107_17_2.Margin = new System.Windows.Forms.Padding(4);
            uni2107_17_2.Name = "uni2107_17_2";
            uni2107_17_2.Size = new System.Drawing.Size(114, 21);
            uni2107_17_2.TabIndex = 4;
            uni2107_17_2.Text = "刷卡加密碼";
            uni2107_17_2.UseVisualStyleBackColor = true;
            // 
            // uni2107_17_1
            // 
            uni2107_17_1.AutoSize = true;
            uni2107_17_1.Location = new System.Drawing.Point(11, 46);
            uni2107_17_1.Margin = new System.Windows.Forms.Padding(4);
            uni2107_17_1.Name = "uni2107_17_1";
            uni2107_17_1.Size = new System.Drawing.Size(114, 21);
            uni2107_17_1.TabIndex = 3;
            uni2107_17_1.Text = "刷卡或按鍵";
            uni2107_17_1.UseVisualStyleBackColor = true;
            // 
            // uni2107_17_0
            // 
            uni2107_17_0.AutoSize = true;
            uni2107_17_0.Location = new System.Drawing.Point(11, 23);
            uni2107_17_0.Margin = new System.Windows.Forms.Padding(4);
            uni2107_17_0.Name = "uni2107_17_0";
            uni2107_17_0.Size = new System.Drawing.Size(80, 21);
            uni2107_17_0.TabIndex = 2;
            uni2107_17_0.Text = "僅刷卡";
            uni2107_17_0.UseVisualStyleBackColor = true;
            // 
            // toolStrip4
            // 
            toolStrip4.ImageScalingSize = new System.Drawing.Size(20, 20);
            toolStrip4.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { tsbGetDoor, tsbSetDoor, tsbGetDoorIOStatus });
            toolStrip4.Location = new System.Drawing.Point(4, 4);
            toolStrip4.Name = "toolStrip4";
            toolStrip4.Size = new System.Drawing.Size(1122, 27);
            toolStrip4.TabIndex = 109;
            toolStrip4.Text = "toolStrip4";
            // 
            // tsbGetDoor
            // 
            tsbGetDoor.Font = new System.Drawing.Font("新細明體", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            tsbGetDoor.Image = Resources.btnGet;
            tsbGetDoor.ImageTransparentColor = System.Drawing.Color.Magenta;
            tsbGetDoor.Name = "tsbGetDoor";
            tsbGetDoor.Size = new System.Drawing.Size(66, 24);
            tsbGetDoor.Text = "讀取";
            tsbGetDoor.Click += new System.EventHandler(tsbGetDoor_Click);
            // 
            // tsbSetDoor
            // 
            tsbSetDoor.Font = new System.Drawing.Font("新細明體", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            tsbSetDoor.Image = Resources.btnSet;
            tsbSetDoor.ImageTransparentColor = System.Drawing.Color.Magenta;
            tsbSetDoor.Name = "tsbSetDoor";
            tsbSetDoor.Size = new System.Drawing.Size(66, 24);
            tsbSetDoor.Text = "設定";
            tsbSetDoor.Click += new System.EventHandler(tsbSetDoor_Click);
            // 
            // tsbGetDoorIOStatus
            // 
            tsbGetDoorIOStatus.Font = new System.Drawing.Font("新細明體", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            tsbGetDoorIOStatus.Image = Resources.IO;
            tsbGetDoorIOStatus.ImageTransparentColor = System.Drawing.Color.Magenta;
            tsbGetDoorIOStatus.Name = "tsbGetDoorIOStatus";
            tsbGetDoorIOStatus.Size = new System.Drawing.Size(146, 24);
            tsbGetDoorIOStatus.Text = "x門I/O狀態讀取";
            tsbGetDoorIOStatus.Visible = false;
            tsbGetDoorIOStatus.Click += new System.EventHandler(tsbGetDoorIOStatus_Click);
            // 
            // groupDoorIOParam
            // 
            groupDoorIOParam.Controls.Add(groupBox1);
            groupDoorIOParam.Controls.Add(groupBox2);
            groupDoorIOParam.Controls.Add(groupRelayAction);
            groupDoorIOParam.Controls.Add(groupAlarmAction);
            groupDoorIOParam.Controls.Add(groupDoorAction);
            groupDoorIOParam.Location = new System.Drawing.Point(6, 34);
            groupDoorIOParam.Name = "groupDoorIOParam";
            groupDoorIOParam.Size = new System.Drawing.Size(431, 619);
            groupDoorIOParam.TabIndex = 102;
            groupDoorIOParam.TabStop = false;
            groupDoorIOParam.Text = "門I/O參數";
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(DoorDiscre_CBox);
            groupBox1.Controls.Add(groupCaseSenor);
            groupBox1.Controls.Add(DoorDiscre_Lab);
            groupBox1.Controls.Add(label1);
            groupBox1.Controls.Add(DoorOpenSensor_Lab);
            groupBox1.Controls.Add(uni2104_10);
            groupBox1.Controls.Add(uni2104_06);
            groupBox1.Controls.Add(uni2104_05);
            groupBox1.Controls.Add(DoorDetectTime_Lab);
            groupBox1.Controls.Add(uni2104_08);
            groupBox1.Controls.Add(uni2104_07);
            groupBox1.Controls.Add(CaseAlarmMode_Lab);
            groupBox1.Location = new System.Drawing.Point(14, 254);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(203, 341);
            groupBox1.TabIndex = 144;
            groupBox1.TabStop = false;
            groupBox1.Text = "偵測及警告設定";
            // 
            // DoorDiscre_CBox
            // 
            DoorDiscre_CBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            DoorDiscre_CBox.Font = new System.Drawing.Font("新細明體", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            DoorDiscre_CBox.FormattingEnabled = true;
            DoorDiscre_CBox.Items.AddRange(new object[] { "Enable", "Disable" });
            DoorDiscre_CBox.Location = new System.Drawing.Point(15, 274);
            DoorDiscre_CBox.Name = "DoorDiscre_CBox";
            DoorDiscre_CBox.Size = new System.Drawing.Size(168, 24);
            DoorDiscre_CBox.TabIndex = 9;
            // 
            // groupCaseSenor
            // 
            groupCaseSenor.AutoSize = true;
            groupCaseSenor.Location = new System.Drawing.Point(9, 25);
            groupCaseSenor.Name = "groupCaseSenor";
            groupCaseSenor.Size = new System.Drawing.Size(110, 17);
            groupCaseSenor.TabIndex = 134;
            groupCaseSenor.Text = "開啟外殼感應";
            // 
            // DoorDiscre_Lab
            // 
            DoorDiscre_Lab.AutoSize = true;
            DoorDiscre_Lab.Font = new System.Drawing.Font("新細明體", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            DoorDiscre_Lab.Location = new System.Drawing.Point(12, 257);
            DoorDiscre_Lab.Name = "DoorDiscre_Lab";
            DoorDiscre_Lab.Size = new System.Drawing.Size(110, 17);
            DoorDiscre_Lab.TabIndex = 8;
            DoorDiscre_Lab.Text = "門被外力破壞";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new System.Drawing.Font("新細明體", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            label1.Location = new System.Drawing.Point(12, 206);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(154, 17);
            label1.TabIndex = 142;
            label1.Text = "Case Sensor警告模式";
            // 
            // DoorOpenSensor_Lab
            // 
            DoorOpenSensor_Lab.AutoSize = true;
            DoorOpenSensor_Lab.Location = new System.Drawing.Point(12, 75);
            DoorOpenSensor_Lab.Name = "DoorOpenSensor_Lab";
            DoorOpenSensor_Lab.Size = new System.Drawing.Size(85, 17);
            DoorOpenSensor_Lab.TabIndex = 132;
            DoorOpenSensor_Lab.Text = "開門Sensor";
            // 
            // uni2104_10
            // 
            uni2104_10.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            uni2104_10.Font = new System.Drawing.Font("新細明體", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            uni2104_10.FormattingEnabled = true;
            uni2104_10.Items.AddRange(new object[] { "Reader Beep", "Alarm Relay", "Reader Beep and Alarm Relay" });
            uni2104_10.Location = new System.Drawing.Point(11, 223);
            uni2104_10.Name = "uni2104_10";
            uni2104_10.Size = new System.Drawing.Size(170, 24);
            uni2104_10.TabIndex = 143;
            // 
            // uni2104_06
            // 
            uni2104_06.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            uni2104_06.Font = new System.Drawing.Font("新細明體", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            uni2104_06.FormattingEnabled = true;
            uni2104_06.Items.AddRange(new object[] { "啟用", "不啟用" });
            uni2104_06.Location = new System.Drawing.Point(14, 91);
            uni2104_06.Name = "uni2104_06";
            uni2104_06.Size = new System.Drawing.Size(169, 24);
            uni2104_06.TabIndex = 52;
            // 
            // uni2104_05
            // 
            uni2104_05.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            uni2104_05.Font = new System.Drawing.Font("新細明體", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            uni2104_05.FormattingEnabled = true;
            uni2104_05.Items.AddRange(new object[] { "啟用", "不啟用" });
            uni2104_05.Location = new System.Drawing.Point(13, 46);
            uni2104_05.Name = "uni2104_05";
            uni2104_05.Size = new System.Drawing.Size(169, 24);
            uni2104_05.TabIndex = 52;
            // 
            // DoorDetectTime_Lab
            // 
            DoorDetectTime_Lab.AutoSize = true;
            DoorDetectTime_Lab.Font = new System.Drawing.Font("新細明體", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            DoorDetectTime_Lab.Location = new System.Drawing.Point(12, 124);
            DoorDetectTime_Lab.Name = "DoorDetectTime_Lab";
            DoorDetectTime_Lab.Size = new System.Drawing.Size(93, 17);
            DoorDetectTime_Lab.TabIndex = 135;
            DoorDetectTime_Lab.Text = "門偵測時間";
            // 
            // uni2104_08
            // 
            uni2104_08.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            uni2104_08.Font = new System.Drawing.Font("新細明體", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            uni2104_08.FormattingEnabled = true;
            uni2104_08.Items.AddRange(new object[] { "Reader Beep", "Alarm Relay", "Reader Beep and Alarm Relay" });
            uni2104_08.Location = new System.Drawing.Point(12, 183);
            uni2104_08.Name = "uni2104_08";
            uni2104_08.Size = new System.Drawing.Size(170, 24);
            uni2104_08.TabIndex = 137;
            // 
            // uni2104_07
            // 
            uni2104_07.DecimalPlaces = 1;
            uni2104_07.Font = new System.Drawing.Font("新細明體", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            uni2104_07.Location = new System.Drawing.Point(12, 139);
            uni2104_07.Maximum = new decimal(new int[] { 600, 0, 0, 0 });
            uni2104_07.Name = "uni2104_07";
            uni2104_07.Size = new System.Drawing.Size(170, 27);
            uni2104_07.TabIndex = 138;
            uni2104_07.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // CaseAlarmMode_Lab
            // 
            CaseAlarmMode_Lab.AutoSize = true;
            CaseAlarmMode_Lab.Font = new System.Drawing.Font("新細明體", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            CaseAlarmMode_Lab.Location = new System.Drawing.Point(12, 166);
            CaseAlarmMode_Lab.Name = "CaseAlarmMode_Lab";
            CaseAlarmMode_Lab.Size = new System.Drawing.Size(144, 17);
            CaseAlarmMode_Lab.TabIndex = 136;
            CaseAlarmMode_Lab.Text = "防門偵測警告模式";
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(relay1InOutBox);
            groupBox2.Controls.Add(relay0InOutBox);
            groupBox2.Controls.Add(txt2107_22);
            groupBox2.Controls.Add(txt2107_21);
            groupBox2.Font = new System.Drawing.Font("新細明體", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            groupBox2.Location = new System.Drawing.Point(223, 134);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(201, 179);
            groupBox2.TabIndex = 141;
            groupBox2.TabStop = false;
            groupBox2.Text = "讀卡機進出指定";
            // 
            // relay1InOutBox
            // 
            relay1InOutBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            relay1InOutBox.FormattingEnabled = true;
            relay1InOutBox.Location = new System.Drawing.Point(8, 118);
            relay1InOutBox.Name = "uni2107_22";
            relay1InOutBox.Size = new System.Drawing.Size(120, 24);
            relay1InOutBox.TabIndex = 3;
            // 
            // relay0InOutBox
            // 
            relay0InOutBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            relay0InOutBox.FormattingEnabled = true;
            relay0InOutBox.Location = new System.Drawing.Point(8, 58);
            relay0InOutBox.Name = "uni2107_21";
            relay0InOutBox.Size = new System.Drawing.Size(120, 24);
            relay0InOutBox.TabIndex = 2;
            // 
            // txt2107_22
            // 
            txt2107_22.AutoSize = true;
            txt2107_22.Location = new System.Drawing.Point(8, 92);
            txt2107_22.Name = "txt2107_22";
            txt2107_22.Size = new System.Drawing.Size(76, 17);
            txt2107_22.TabIndex = 1;
            txt2107_22.Text = "副讀卡機";
            // 
            // txt2107_21
            // 
            txt2107_21.AutoSize = true;
            txt2107_21.Location = new System.Drawing.Point(8, 32);
            txt2107_21.Name = "txt2107_21";
            txt2107_21.Size = new System.Drawing.Size(76, 17);
            txt2107_21.TabIndex = 0;
            txt2107_21.Text = "主讀卡機";
            // 
            // groupRelayAction
            // 
            groupRelayAction.Controls.Add(uni2104_09_1);
            groupRelayAction.Controls.Add(uni2104_09);
            groupRelayAction.Controls.Add(txtRelayActionMode);
            groupRelayAction.Controls.Add(txtRelayActionTime);
            groupRelayAction.Location = new System.Drawing.Point(221, 20);
            groupRelayAction.Margin = new System.Windows.Forms.Padding(4);
            groupRelayAction.Name = "groupRelayAction";
            groupRelayAction.Padding = new System.Windows.Forms.Padding(4);
            groupRelayAction.Size = new System.Drawing.Size(203, 110);
            groupRelayAction.TabIndex = 140;
            groupRelayAction.TabStop = false;
            groupRelayAction.Text = "繼電器動作";
            // 
            // uni2104_09_1
            // 
            uni2104_09_1.DecimalPlaces = 1;
            uni2104_09_1.Font = new System.Drawing.Font("新細明體", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            uni2104_09_1.Location = new System.Drawing.Point(14, 79);
            uni2104_09_1.Maximum = new decimal(new int[] { 600, 0, 0, 0 });
            uni2104_09_1.Minimum = new decimal(new int[] { 1, 0, 0, 65536 });
            uni2104_09_1.Name = "uni2104_09_1";
            uni2104_09_1.Size = new System.Drawing.Size(182, 27);
            uni2104_09_1.TabIndex = 52;
            uni2104_09_1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            uni2104_09_1.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // uni2104_09
            // 
            uni2104_09.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            uni2104_09.Font = new System.Drawing.Font("新細明體", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            uni2104_09.FormattingEnabled = true;
            uni2104_09.Items.AddRange(new object[] { "Pulse" });
            uni2104_09.Location = new System.Drawing.Point(12, 37);
            uni2104_09.Name = "uni2104_09";
            uni2104_09.Size = new System.Drawing.Size(184, 24);
            uni2104_09.TabIndex = 50;
            // 
            // txtRelayActionMode
            // 
            txtRelayActionMode.AutoSize = true;
            txtRelayActionMode.Location = new System.Drawing.Point(10, 21);
            txtRelayActionMode.Name = "txtRelayActionMode";
            txtRelayActionMode.Size = new System.Drawing.Size(127, 17);
            txtRelayActionMode.TabIndex = 49;
            txtRelayActionMode.Text = "繼電器動作模式";
            // 
            // txtRelayActionTime
            // 
            txtRelayActionTime.AutoSize = true;
            txtRelayActionTime.Location = new System.Drawing.Point(10, 64);
            txtRelayActionTime.Name = "txtRelayActionTime";
            txtRelayActionTime.Size = new System.Drawing.Size(127, 17);
            txtRelayActionTime.TabIndex = 48;
            txtRelayActionTime.Text = "繼電器動作時間";
            // 
            // groupAlarmAction
            // 
            groupAlarmAction.Controls.Add(txtAlarmActionTime);
            groupAlarmAction.Controls.Add(input3ValueUpDown);
            groupAlarmAction.Controls.Add(input3ModeBox);
            groupAlarmAction.Controls.Add(txtAlarmActionMode);
            groupAlarmAction.Location = new System.Drawing.Point(14, 134);
            groupAlarmAction.Margin = new System.Windows.Forms.Padding(4);
            groupAlarmAction.Name = "groupAlarmAction";
            groupAlarmAction.Padding = new System.Windows.Forms.Padding(4);
            groupAlarmAction.Size = new System.Drawing.Size(203, 110);
            groupAlarmAction.TabIndex = 118;
            groupAlarmAction.TabStop = false;
            groupAlarmAction.Text = "警報動作";
            // 
            // txtAlarmActionTime
            // 
            txtAlarmActionTime.AutoSize = true;
            txtAlarmActionTime.Location = new System.Drawing.Point(10, 58);
            txtAlarmActionTime.Name = "txtAlarmActionTime";
            txtAlarmActionTime.Size = new System.Drawing.Size(110, 17);
            txtAlarmActionTime.TabIndex = 52;
            txtAlarmActionTime.Text = "警報動作時間";
            // 
            // input3ValueUpDown
            // 
            input3ValueUpDown.DecimalPlaces = 1;
            input3ValueUpDown.Font = new System.Drawing.Font("新細明體", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            input3ValueUpDown.Location = new System.Drawing.Point(12, 74);
            input3ValueUpDown.Maximum = new decimal(new int[] { 600, 0, 0, 0 });
            input3ValueUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 65536 });
            input3ValueUpDown.Name = "uni2104_03_1";
            input3ValueUpDown.Size = new System.Drawing.Size(170, 27);
            input3ValueUpDown.TabIndex = 51;
            input3ValueUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            input3ValueUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // input3ModeBox
            // 
            input3ModeBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            input3ModeBox.Font = new System.Drawing.Font("新細明體", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            input3ModeBox.FormattingEnabled = true;
            input3ModeBox.Items.AddRange(new object[] { "Latch", "Toogle", "Pulse" });
            input3ModeBox.Location = new System.Drawing.Point(12, 38);
            input3ModeBox.Name = "uni2104_03_0";
            input3ModeBox.Size = new System.Drawing.Size(170, 24);
            input3ModeBox.TabIndex = 50;
            input3ModeBox.SelectedIndexChanged += new System.EventHandler(uni2104_03_0_SelectedIndexChanged);
            // 
            // txtAlarmActionMode
            // 
            txtAlarmActionMode.AutoSize = true;
            txtAlarmActionMode.Location = new System.Drawing.Point(10, 22);
            txtAlarmActionMode.Name = "txtAlarmActionMode";
            txtAlarmActionMode.Size = new System.Drawing.Size(110, 17);
            txtAlarmActionMode.TabIndex = 49;
            txtAlarmActionMode.Text = "警報動作模式";
            // 
            // groupDoorAction
            // 
            groupDoorAction.Controls.Add(txtDoorActionTime);
            groupDoorAction.Controls.Add(input2ValueUpDown);
            groupDoorAction.Controls.Add(input2ModeBox);
            groupDoorAction.Controls.Add(txtDoorActionMode);
            groupDoorAction.Location = new System.Drawing.Point(14, 19);
            groupDoorAction.Margin = new System.Windows.Forms.Padding(4);
            groupDoorAction.Name = "groupDoorAction";
            groupDoorAction.Padding = new System.Windows.Forms.Padding(4);
            groupDoorAction.Size = new System.Drawing.Size(203, 110);
            groupDoorAction.TabIndex = 114;
            groupDoorAction.TabStop = false;
            groupDoorAction.Text = "開門動作";
            // 
            // txtDoorActionTime
            // 
            txtDoorActionTime.AutoSize = true;
            txtDoorActionTime.Location = new System.Drawing.Point(10, 60);
            txtDoorActionTime.Name = "txtDoorActionTime";
            txtDoorActionTime.Size = new System.Drawing.Size(110, 17);
            txtDoorActionTime.TabIndex = 52;
            txtDoorActionTime.Text = "開門動作時間";
            // 
            // input2ValueUpDown
            // 
            input2ValueUpDown.DecimalPlaces = 1;
            input2ValueUpDown.Font = new System.Drawing.Font("新細明體", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            input2ValueUpDown.Location = new System.Drawing.Point(12, 76);
            input2ValueUpDown.Maximum = new decimal(new int[] { 600, 0, 0, 0 });
            input2ValueUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 65536 });
            input2ValueUpDown.Name = "uni2104_02_1";
            input2ValueUpDown.Size = new System.Drawing.Size(170, 27);
            input2ValueUpDown.TabIndex = 51;
            input2ValueUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            input2ValueUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // input2ModeBox
            // 
            input2ModeBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            input2ModeBox.Font = new System.Drawing.Font("新細明體", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            input2ModeBox.FormattingEnabled = true;
            input2ModeBox.Items.AddRange(new object[] { "Toogle", "Pulse" });
            input2ModeBox.Location = new System.Drawing.Point(12, 37);
            input2ModeBox.Name = "uni2104_02_0";
            input2ModeBox.Size = new System.Drawing.Size(170, 24);
            input2ModeBox.TabIndex = 50;
            input2ModeBox.SelectedIndexChanged += new System.EventHandler(uni2104_02_0_SelectedIndexChanged);
            // 
            // txtDoorActionMode
            // 
            txtDoorActionMode.AutoSize = true;
            txtDoorActionMode.Location = new System.Drawing.Point(10, 21);
            txtDoorActionMode.Name = "txtDoorActionMode";
            txtDoorActionMode.Size = new System.Drawing.Size(110, 17);
            txtDoorActionMode.TabIndex = 49;
            txtDoorActionMode.Text = "開門動作模式";
            // 
            // tabTimeParam
            // 
            tabTimeParam.Controls.Add(groupTimeAttendanceParameters);
            tabTimeParam.Controls.Add(uni2504);
            tabTimeParam.Controls.Add(groupAlarmTime);
            tabTimeParam.Controls.Add(groupDuty);
            tabTimeParam.Controls.Add(toolStrip6);
            tabTimeParam.ImageIndex = 2;
            tabTimeParam.Location = new System.Drawing.Point(4, 26);
            tabTimeParam.Name = "tabTimeParam";
            tabTimeParam.Padding = new System.Windows.Forms.Padding(3);
            tabTimeParam.Size = new System.Drawing.Size(1130, 659);
            tabTimeParam.TabIndex = 7;
            tabTimeParam.Text = "考勤參";
            tabTimeParam.UseVisualStyleBackColor = true;
            // 
            // groupTimeAttendanceParameters
            // 
            groupTimeAttendanceParameters.Controls.Add(cbFaceMatch);
            groupTimeAttendanceParameters.Controls.Add(lblFacMatching);
            groupTimeAttendanceParameters.Controls.Add(autoRecoverShiftBox);
            groupTimeAttendanceParameters.Controls.Add(RecordIllegal_Lab);
            groupTimeAttendanceParameters.Controls.Add(cardRecordOverrideBox);
            groupTimeAttendanceParameters.Controls.Add(RelieveCode_Lab);
            groupTimeAttendanceParameters.Location = new System.Drawing.Point(383, 32);
            groupTimeAttendanceParameters.Name = "groupTimeAttendanceParameters";
            groupTimeAttendanceParameters.Size = new System.Drawing.Size(205, 168);
            groupTimeAttendanceParameters.TabIndex = 103;
            groupTimeAttendanceParameters.TabStop = false;
            groupTimeAttendanceParameters.Text = "考勤參數";
            // 
            // cbFaceMatch
            // 
            cbFaceMatch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbFaceMatch.Font = new System.Drawing.Font("新細明體", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            cbFaceMatch.FormattingEnabled = true;
            cbFaceMatch.Items.AddRange(new object[] { "Disable", "Enable" });
            cbFaceMatch.Location = new System.Drawing.Point(9, 132);
            cbFaceMatch.Name = "cbFaceMatch";
            cbFaceMatch.Size = new System.Drawing.Size(193, 24);
            cbFaceMatch.TabIndex = 90;
            // 
            // lblFacMatching
            // 
            lblFacMatching.AutoSize = true;
            lblFacMatching.Font = new System.Drawing.Font("新細明體", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            lblFacMatching.Location = new System.Drawing.Point(9, 116);
            lblFacMatching.Name = "lblFacMatching";
            lblFacMatching.Size = new System.Drawing.Size(75, 17);
            lblFacMatching.TabIndex = 89;
            lblFacMatching.Text = "開啟1：1";
            // 
            // autoRecoverShiftBox
            // 
            autoRecoverShiftBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            autoRecoverShiftBox.Font = new System.Drawing.Font("新細明體", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            autoRecoverShiftBox.FormattingEnabled = true;
            autoRecoverShiftBox.Items.AddRange(new object[] { "Disable", "Enable" });
            autoRecoverShiftBox.Location = new System.Drawing.Point(6, 79);
            autoRecoverShiftBox.Name = "uni2509_0003";
            autoRecoverShiftBox.Size = new System.Drawing.Size(193, 24);
            autoRecoverShiftBox.TabIndex = 88;
            // 
            // RecordIllegal_Lab
            // 
            RecordIllegal_Lab.AutoSize = true;
            RecordIllegal_Lab.Font = new System.Drawing.Font("新細明體", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            RecordIllegal_Lab.Location = new System.Drawing.Point(6, 19);
            RecordIllegal_Lab.Name = "RecordIllegal_Lab";
            RecordIllegal_Lab.Size = new System.Drawing.Size(76, 17);
            RecordIllegal_Lab.TabIndex = 81;
            RecordIllegal_Lab.Text = "刷卡記錄";
            // 
            // cardRecordOverrideBox
            // 
            cardRecordOverrideBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cardRecordOverrideBox.Font = new System.Drawing.Font("新細明體", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            cardRecordOverrideBox.FormattingEnabled = true;
            cardRecordOverrideBox.Items.AddRange(new object[] { "不覆蓋", "覆蓋" });
            cardRecordOverrideBox.Location = new System.Drawing.Point(6, 36);
            cardRecordOverrideBox.Name = "uni2509_0002";
            cardRecordOverrideBox.Size = new System.Drawing.Size(193, 24);
            cardRecordOverrideBox.TabIndex = 82;
            // 
            // RelieveCode_Lab
            // 
            RelieveCode_Lab.AutoSize = true;
            RelieveCode_Lab.Font = new System.Drawing.Font("新細明體", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            RelieveCode_Lab.Location = new System.Drawing.Point(6, 63);
            RelieveCode_Lab.Name = "RelieveCode_Lab";
            RelieveCode_Lab.Size = new System.Drawing.Size(110, 17);
            RelieveCode_Lab.TabIndex = 48;
            RelieveCode_Lab.Text = "班別自動回覆";
            // 
            // uni2504
            // 
            uni2504.Controls.Add(lb_uni2504_000a);
            uni2504.Controls.Add(lb_uni2504_0006);
            uni2504.Controls.Add(lb_uni2504_0002);
            uni2504.Controls.Add(uni2504_0001);
            uni2504.Controls.Add(lb_uni2504_0001_1);
            uni2504.Controls.Add(uni2504_0001_1);
            uni2504.Controls.Add(lb_uni2504_0001_2);
            uni2504.Font = new System.Drawing.Font("新細明體", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            uni2504.Location = new System.Drawing.Point(386, 206);
            uni2504.Name = "uni2504";
            uni2504.Size = new System.Drawing.Size(205, 253);
            uni2504.TabIndex = 117;
            uni2504.TabStop = false;
            uni2504.Text = "x日光節約";
            uni2504.Visible = false;
            // 
            // lb_uni2504_000a
            // 
            lb_uni2504_000a.AutoSize = true;
            lb_uni2504_000a.Font = new System.Drawing.Font("新細明體", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            lb_uni2504_000a.Location = new System.Drawing.Point(6, 199);
            lb_uni2504_000a.Name = "lb_uni2504_000a";
            lb_uni2504_000a.Size = new System.Drawing.Size(76, 17);
            lb_uni2504_000a.TabIndex = 11;
            lb_uni2504_000a.Text = "調整時間";
            // 
            // lb_uni2504_0006
            // 
            lb_uni2504_0006.AutoSize = true;
            lb_uni2504_0006.Font = new System.Drawing.Font("新細明體", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            lb_uni2504_0006.Location = new System.Drawing.Point(6, 153);
            lb_uni2504_0006.Name = "lb_uni2504_0006";
            lb_uni2504_0006.Size = new System.Drawing.Size(76, 17);
            lb_uni2504_0006.TabIndex = 8;
            lb_uni2504_0006.Text = "終止時間";
            // 
            // lb_uni2504_0002
            // 
            lb_uni2504_0002.AutoSize = true;
            lb_uni2504_0002.Font = new System.Drawing.Font("新細明體", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            lb_uni2504_0002.Location = new System.Drawing.Point(6, 107);
            lb_uni2504_0002.Name = "lb_uni2504_0002";
            lb_uni2504_0002.Size = new System.Drawing.Size(76, 17);
            lb_uni2504_0002.TabIndex = 5;
            lb_uni2504_0002.Text = "起始時間";
            // 
            // uni2504_0001
            // 
            uni2504_0001.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            uni2504_0001.Font = new System.Drawing.Font("新細明體", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            uni2504_0001.FormattingEnabled = true;
            uni2504_0001.Location = new System.Drawing.Point(6, 35);
            uni2504_0001.Name = "uni2504_0001";
            uni2504_0001.Size = new System.Drawing.Size(193, 24);
            uni2504_0001.TabIndex = 4;
            // 
            // lb_uni2504_0001_1
            // 
            lb_uni2504_0001_1.AutoSize = true;
            lb_uni2504_0001_1.Font = new System.Drawing.Font("新細明體", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            lb_uni2504_0001_1.Location = new System.Drawing.Point(6, 19);
            lb_uni2504_0001_1.Name = "lb_uni2504_0001_1";
            lb_uni2504_0001_1.Size = new System.Drawing.Size(42, 17);
            lb_uni2504_0001_1.TabIndex = 3;
            lb_uni2504_0001_1.Text = "功能";
            // 
            // uni2504_0001_1
            // 
            uni2504_0001_1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            uni2504_0001_1.Font = new System.Drawing.Font("新細明體", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            uni2504_0001_1.FormattingEnabled = true;
            uni2504_0001_1.Location = new System.Drawing.Point(6, 79);
            uni2504_0001_1.Name = "uni2504_0001_1";
            uni2504_0001_1.Size = new System.Drawing.Size(193, 24);
            uni2504_0001_1.TabIndex = 2;
            // 
            // lb_uni2504_0001_2
            // 
            lb_uni2504_0001_2.AutoSize = true;
            lb_uni2504_0001_2.Font = new System.Drawing.Font("新細明體", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            lb_uni2504_0001_2.Location = new System.Drawing.Point(6, 63);
            lb_uni2504_0001_2.Name = "lb_uni2504_0001_2";
            lb_uni2504_0001_2.Size = new System.Drawing.Size(76, 17);
            lb_uni2504_0001_2.TabIndex = 1;
            lb_uni2504_0001_2.Text = "調整方式";
            // 
            // groupAlarmTime
            // 
            groupAlarmTime.Controls.Add(btnBell_4);
            groupAlarmTime.Controls.Add(btnBell_3);
            groupAlarmTime.Controls.Add(btnBell_2);
            groupAlarmTime.Controls.Add(btnBell_1);
            groupAlarmTime.Controls.Add(pbell8);
            groupAlarmTime.Controls.Add(cbBell8);
            groupAlarmTime.Controls.Add(pbell7);
            groupAlarmTime.Controls.Add(cbBell7);
            groupAlarmTime.Controls.Add(pbell6);
            groupAlarmTime.Controls.Add(cbBell6);
            groupAlarmTime.Controls.Add(pbell5);
            groupAlarmTime.Controls.Add(cbBell5);
            groupAlarmTime.Controls.Add(pbell4);
            groupAlarmTime.Controls.Add(cbBell4);
            groupAlarmTime.Controls.Add(pbell3);
            groupAlarmTime.Controls.Add(cbBell3);
            groupAlarmTime.Controls.Add(pbell2);
            groupAlarmTime.Controls.Add(cbBell2);
            groupAlarmTime.Controls.Add(lbweek6);
            groupAlarmTime.Controls.Add(lbweek5);
            groupAlarmTime.Controls.Add(lbweek4);
            groupAlarmTime.Controls.Add(lbweek3);
            groupAlarmTime.Controls.Add(lbweek2);
            groupAlarmTime.Controls.Add(lbweek1);
            groupAlarmTime.Controls.Add(lbweek7);
            groupAlarmTime.Controls.Add(pbell1);
            groupAlarmTime.Controls.Add(label9);
            groupAlarmTime.Controls.Add(label10);
            groupAlarmTime.Controls.Add(cbBell1);
            groupAlarmTime.Font = new System.Drawing.Font("新細明體", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            groupAlarmTime.Location = new System.Drawing.Point(4, 32);
            groupAlarmTime.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            groupAlarmTime.Name = "groupAlarmTime";
            groupAlarmTime.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            groupAlarmTime.Size = new System.Drawing.Size(372, 427);
            groupAlarmTime.TabIndex = 116;
            groupAlarmTime.TabStop = false;
            groupAlarmTime.Text = "響鈴時間表";
            // 
            // btnBell_4
            // 
            btnBell_4.Image = (System.Drawing.Image)resources.GetObject("btnBell_4.Image");
            btnBell_4.Location = new System.Drawing.Point(159, 377);
            btnBell_4.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            btnBell_4.Name = "btnBell_4";
            btnBell_4.Size = new System.Drawing.Size(28, 21);
            btnBell_4.TabIndex = 37;
            btnBell_4.Tag = "3";
            btnBell_4.Text = " ";
            btnBell_4.UseVisualStyleBackColor = true;
            btnBell_4.Click += new System.EventHandler(btnBell_4_Click);
            // 
            // btnBell_3
            // 
            btnBell_3.Image = (System.Drawing.Image)resources.GetObject("btnBell_3.Image");
            btnBell_3.Location = new System.Drawing.Point(121, 377);
            btnBell_3.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            btnBell_3.Name = "btnBell_3";
            btnBell_3.Size = new System.Drawing.Size(28, 21);
            btnBell_3.TabIndex = 36;
            btnBell_3.Tag = "2";
            btnBell_3.Text = " ";
            btnBell_3.UseVisualStyleBackColor = true;
            btnBell_3.Click += new System.EventHandler(btnBell_3_Click);
            // 
            // btnBell_2
            // 
            btnBell_2.Image = (System.Drawing.Image)resources.GetObject("btnBell_2.Image");
            btnBell_2.Location = new System.Drawing.Point(83, 377);
            btnBell_2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            btnBell_2.Name = "btnBell_2";
            btnBell_2.Size = new System.Drawing.Size(28, 21);
            btnBell_2.TabIndex = 35;
            btnBell_2.Tag = "1";
            btnBell_2.Text = " ";
            btnBell_2.UseVisualStyleBackColor = true;
            btnBell_2.Click += new System.EventHandler(btnBell_2_Click);
            // 
            // btnBell_1
            // 
            btnBell_1.Image = (System.Drawing.Image)resources.GetObject("btnBell_1.Image");
            btnBell_1.Location = new System.Drawing.Point(45, 377);
            btnBell_1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            btnBell_1.Name = "btnBell_1";
            btnBell_1.Size = new System.Drawing.Size(28, 21);
            btnBell_1.TabIndex = 34;
            btnBell_1.Tag = "0";
            btnBell_1.Text = " ";
            btnBell_1.UseVisualStyleBackColor = true;
            btnBell_1.Click += new System.EventHandler(btnBell_1_Click);
            // 
            // pbell8
            // 
            pbell8.Controls.Add(cbbell87);
            pbell8.Controls.Add(cbbell86);
            pbell8.Controls.Add(cbbell85);
            pbell8.Controls.Add(cbbell84);
            pbell8.Controls.Add(cbbell83);
            pbell8.Controls.Add(cbbell82);
            pbell8.Controls.Add(cbbell81);
            pbell8.Controls.Add(nBell8);
            pbell8.Controls.Add(mBell8);
            pbell8.Enabled = false;
            pbell8.Location = new System.Drawing.Point(44, 318);
            pbell8.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            pbell8.Name = "pbell8";
            pbell8.Size = new System.Drawing.Size(280, 33);
            pbell8.TabIndex = 27;
            // 
            // cbbell87
            // 
            cbbell87.AutoSize = true;
            cbbell87.Location = new System.Drawing.Point(257, 11);
            cbbell87.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            cbbell87.Name = "cbbell87";
            cbbell87.Size = new System.Drawing.Size(18, 17);
            cbbell87.TabIndex = 18;
            cbbell87.UseVisualStyleBackColor = true;
            // 
            // cbbell86
            // 
            cbbell86.AutoSize = true;
            cbbell86.Location = new System.Drawing.Point(233, 11);
            cbbell86.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            cbbell86.Name = "cbbell86";
            cbbell86.Size = new System.Drawing.Size(18, 17);
            cbbell86.TabIndex = 17;
            cbbell86.UseVisualStyleBackColor = true;
            // 
            // cbbell85
            // 
            cbbell85.AutoSize = true;
            cbbell85.Location = new System.Drawing.Point(209, 11);
            cbbell85.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            cbbell85.Name = "cbbell85";
            cbbell85.Size = new System.Drawing.Size(18, 17);
            cbbell85.TabIndex = 16;
            cbbell85.UseVisualStyleBackColor = true;
            // 
            // cbbell84
            // 
            cbbell84.AutoSize = true;
            cbbell84.Location = new System.Drawing.Point(185, 11);
            cbbell84.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            cbbell84.Name = "cbbell84";
            cbbell84.Size = new System.Drawing.Size(18, 17);
            cbbell84.TabIndex = 15;
            cbbell84.UseVisualStyleBackColor = true;
            // 
            // cbbell83
            // 
            cbbell83.AutoSize = true;
            cbbell83.Location = new System.Drawing.Point(161, 11);
            cbbell83.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            cbbell83.Name = "cbbell83";
            cbbell83.Size = new System.Drawing.Size(18, 17);
            cbbell83.TabIndex = 14;
            cbbell83.UseVisualStyleBackColor = true;
            // 
            // cbbell82
            // 
            cbbell82.AutoSize = true;
            cbbell82.Location = new System.Drawing.Point(137, 11);
            cbbell82.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            cbbell82.Name = "cbbell82";
            cbbell82.Size = new System.Drawing.Size(18, 17);
            cbbell82.TabIndex = 13;
            cbbell82.UseVisualStyleBackColor = true;
            // 
            // cbbell81
            // 
            cbbell81.AutoSize = true;
            cbbell81.Location = new System.Drawing.Point(113, 11);
            cbbell81.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            cbbell81.Name = "cbbell81";
            cbbell81.Size = new System.Drawing.Size(18, 17);
            cbbell81.TabIndex = 12;
            cbbell81.UseVisualStyleBackColor = true;
            // 
            // nBell8
            // 
            nBell8.Location = new System.Drawing.Point(61, 6);
            nBell8.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            nBell8.Name = "nBell8";
            nBell8.Size = new System.Drawing.Size(44, 27);
            nBell8.TabIndex = 11;
            // 
            // mBell8
            // 
            mBell8.Location = new System.Drawing.Point(4, 6);
            mBell8.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            mBell8.Mask = "90:00";
            mBell8.Name = "mBell8";
            mBell8.Size = new System.Drawing.Size(48, 27);
            mBell8.TabIndex = 10;
            mBell8.ValidatingType = typeof(System.DateTime);
            // 
            // cbBell8
            // 
            cbBell8.AutoSize = true;
            cbBell8.Location = new System.Drawing.Point(4, 326);
            cbBell8.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            cbBell8.Name = "cbBell8";
            cbBell8.Size = new System.Drawing.Size(38, 21);
            cbBell8.TabIndex = 26;
            cbBell8.Text = "8";
            cbBell8.UseVisualStyleBackColor = true;
            cbBell8.CheckedChanged += new System.EventHandler(cbBell1_CheckedChanged);
            // 
            // pbell7
            // 
            pbell7.Controls.Add(cbbell77);
            pbell7.Controls.Add(cbbell76);
            pbell7.Controls.Add(cbbell75);
            pbell7.Controls.Add(cbbell74);
            pbell7.Controls.Add(cbbell73);
            pbell7.Controls.Add(cbbell72);
            pbell7.Controls.Add(cbbell71);
            pbell7.Controls.Add(nBell7);
            pbell7.Controls.Add(mBell7);
            pbell7.Enabled = false;
            pbell7.Location = new System.Drawing.Point(44, 277);
            pbell7.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            pbell7.Name = "pbell7";
            pbell7.Size = new System.Drawing.Size(280, 33);
            pbell7.TabIndex = 27;
            // 
            // cbbell77
            // 
            cbbell77.AutoSize = true;
            cbbell77.Location = new System.Drawing.Point(257, 11);
            cbbell77.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            cbbell77.Name = "cbbell77";
            cbbell77.Size = new System.Drawing.Size(18, 17);
            cbbell77.TabIndex = 18;
            cbbell77.UseVisualStyleBackColor = true;
            // 
            // cbbell76
            // 
            cbbell76.AutoSize = true;
            cbbell76.Location = new System.Drawing.Point(233, 11);
            cbbell76.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            cbbell76.Name = "cbbell76";
            cbbell76.Size = new System.Drawing.Size(18, 17);
            cbbell76.TabIndex = 17;
            cbbell76.UseVisualStyleBackColor = true;
            // 
            // cbbell75
            // 
            cbbell75.AutoSize = true;
            cbbell75.Location = new System.Drawing.Point(209, 11);
            cbbell75.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            cbbell75.Name = "cbbell75";
            cbbell75.Size = new System.Drawing.Size(18, 17);
            cbbell75.TabIndex = 16;
            cbbell75.UseVisualStyleBackColor = true;
            // 
            // cbbell74
            // 
            cbbell74.AutoSize = true;
            cbbell74.Location = new System.Drawing.Point(185, 11);
            cbbell74.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            cbbell74.Name = "cbbell74";
            cbbell74.Size = new System.Drawing.Size(18, 17);
            cbbell74.TabIndex = 15;
            cbbell74.UseVisualStyleBackColor = true;
            // 
            // cbbell73
            // 
            cbbell73.AutoSize = true;
            cbbell73.Location = new System.Drawing.Point(161, 11);
            cbbell73.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            cbbell73.Name = "cbbell73";
            cbbell73.Size = new System.Drawing.Size(18, 17);
            cbbell73.TabIndex = 14;
            cbbell73.UseVisualStyleBackColor = true;
            // 
            // cbbell72
            // 
            cbbell72.AutoSize = true;
            cbbell72.Location = new System.Drawing.Point(137, 11);
            cbbell72.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            cbbell72.Name = "cbbell72";
            cbbell72.Size = new System.Drawing.Size(18, 17);
            cbbell72.TabIndex = 13;
            cbbell72.UseVisualStyleBackColor = true;
            // 
            // cbbell71
            // 
            cbbell71.AutoSize = true;
            cbbell71.Location = new System.Drawing.Point(113, 11);
            cbbell71.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            cbbell71.Name = "cbbell71";
            cbbell71.Size = new System.Drawing.Size(18, 17);
            cbbell71.TabIndex = 12;
            cbbell71.UseVisualStyleBackColor = true;
            // 
            // nBell7
            // 
            nBell7.Location = new System.Drawing.Point(61, 6);
            nBell7.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            nBell7.Name = "nBell7";
            nBell7.Size = new System.Drawing.Size(44, 27);
            nBell7.TabIndex = 11;
            // 
            // mBell7
            // 
            mBell7.Location = new System.Drawing.Point(4, 6);
            mBell7.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            mBell7.Mask = "90:00";
            mBell7.Name = "mBell7";
            mBell7.Size = new System.Drawing.Size(48, 27);
            mBell7.TabIndex = 10;
            mBell7.ValidatingType = typeof(System.DateTime);
            // 
            // cbBell7
            // 
            cbBell7.AutoSize = true;
            cbBell7.Location = new System.Drawing.Point(4, 285);
            cbBell7.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            cbBell7.Name = "cbBell7";
            cbBell7.Size = new System.Drawing.Size(38, 21);
            cbBell7.TabIndex = 26;
            cbBell7.Text = "7";
            cbBell7.UseVisualStyleBackColor = true;
            cbBell7.CheckedChanged += new System.EventHandler(cbBell1_CheckedChanged);
            // 
            // pbell6
            // 
            pbell6.Controls.Add(cbbell67);
            pbell6.Controls.Add(cbbell66);
            pbell6.Controls.Add(cbbell65);
            pbell6.Controls.Add(cbbell64);
            pbell6.Controls.Add(cbbell63);
            pbell6.Controls.Add(cbbell62);
            pbell6.Controls.Add(cbbell61);
            pbell6.Controls.Add(nBell6);
            pbell6.Controls.Add(mBell6);
            pbell6.Enabled = false;
            pbell6.Location = new System.Drawing.Point(44, 236);
            pbell6.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            pbell6.Name = "pbell6";
            pbell6.Size = new System.Drawing.Size(280, 33);
            pbell6.TabIndex = 27;
            // 
            // cbbell67
            // 
            cbbell67.AutoSize = true;
            cbbell67.Location = new System.Drawing.Point(257, 11);
            cbbell67.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            cbbell67.Name = "cbbell67";
            cbbell67.Size = new System.Drawing.Size(18, 17);
            cbbell67.TabIndex = 18;
            cbbell67.UseVisualStyleBackColor = true;
            // 
            // cbbell66
            // 
            cbbell66.AutoSize = true;
            cbbell66.Location = new System.Drawing.Point(233, 11);
            cbbell66.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            cbbell66.Name = "cbbell66";
            cbbell66.Size = new System.Drawing.Size(18, 17);
            cbbell66.TabIndex = 17;
            cbbell66.UseVisualStyleBackColor = true;
            // 
            // cbbell65
            // 
            cbbell65.AutoSize = true;
            cbbell65.Location = new System.Drawing.Point(209, 11);
            cbbell65.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            cbbell65.Name = "cbbell65";
            cbbell65.Size = new System.Drawing.Size(18, 17);
            cbbell65.TabIndex = 16;
            cbbell65.UseVisualStyleBackColor = true;
            // 
            // cbbell64
            // 
            cbbell64.AutoSize = true;
            cbbell64.Location = new System.Drawing.Point(185, 11);
            cbbell64.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            cbbell64.Name = "cbbell64";
            cbbell64.Size = new System.Drawing.Size(18, 17);
            cbbell64.TabIndex = 15;
            cbbell64.UseVisualStyleBackColor = true;
            // 
            // cbbell63
            // 
            cbbell63.AutoSize = true;
            cbbell63.Location = new System.Drawing.Point(161, 11);
            cbbell63.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            cbbell63.Name = "cbbell63";
            cbbell63.Size = new System.Drawing.Size(18, 17);
            cbbell63.TabIndex = 14;
            cbbell63.UseVisualStyleBackColor = true;
            // 
            // cbbell62
            // 
            cbbell62.AutoSize = true;
            cbbell62.Location = new System.Drawing.Point(137, 11);
            cbbell62.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            cbbell62.Name = "cbbell62";
            cbbell62.Size = new System.Drawing.Size(18, 17);
            cbbell62.TabIndex = 13;
            cbbell62.UseVisualStyleBackColor = true;
            // 
            // cbbell61
            // 
            cbbell61.AutoSize = true;
            cbbell61.Location = new System.Drawing.Point(113, 11);
            cbbell61.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            cbbell61.Name = "cbbell61";
            cbbell61.Size = new System.Drawing.Size(18, 17);
            cbbell61.TabIndex = 12;
            cbbell61.UseVisualStyleBackColor = true;
            // 
            // nBell6
            // 
            nBell6.Location = new System.Drawing.Point(61, 6);
            nBell6.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            nBell6.Name = "nBell6";
            nBell6.Size = new System.Drawing.Size(44, 27);
            nBell6.TabIndex = 11;
            // 
            // mBell6
            // 
            mBell6.Location = new System.Drawing.Point(4, 6);
            mBell6.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            mBell6.Mask = "90:00";
            mBell6.Name = "mBell6";
            mBell6.Size = new System.Drawing.Size(48, 27);
            mBell6.TabIndex = 10;
            mBell6.ValidatingType = typeof(System.DateTime);
            // 
            // cbBell6
            // 
            cbBell6.AutoSize = true;
            cbBell6.Location = new System.Drawing.Point(4, 244);
            cbBell6.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            cbBell6.Name = "cbBell6";
            cbBell6.Size = new System.Drawing.Size(38, 21);
            cbBell6.TabIndex = 26;
            cbBell6.Text = "6";
            cbBell6.UseVisualStyleBackColor = true;
            cbBell6.CheckedChanged += new System.EventHandler(cbBell1_CheckedChanged);
            // 
            // pbell5
            // 
            pbell5.Controls.Add(cbbell57);
            pbell5.Controls.Add(cbbell56);
            pbell5.Controls.Add(cbbell55);
            pbell5.Controls.Add(cbbell54);
            pbell5.Controls.Add(cbbell53);
            pbell5.Controls.Add(cbbell52);
            pbell5.Controls.Add(cbbell51);
            pbell5.Controls.Add(nBell5);
            pbell5.Controls.Add(mBell5);
            pbell5.Enabled = false;
            pbell5.Location = new System.Drawing.Point(44, 195);
            pbell5.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            pbell5.Name = "pbell5";
            pbell5.Size = new System.Drawing.Size(280, 33);
            pbell5.TabIndex = 33;
            // 
            // cbbell57
            // 
            cbbell57.AutoSize = true;
            cbbell57.Location = new System.Drawing.Point(257, 11);
            cbbell57.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            cbbell57.Name = "cbbell57";
            cbbell57.Size = new System.Drawing.Size(18, 17);
            cbbell57.TabIndex = 18;
            cbbell57.UseVisualStyleBackColor = true;
            // 
            // cbbell56
            // 
            cbbell56.AutoSize = true;
            cbbell56.Location = new System.Drawing.Point(233, 11);
            cbbell56.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            cbbell56.Name = "cbbell56";
            cbbell56.Size = new System.Drawing.Size(18, 17);
            cbbell56.TabIndex = 17;
            cbbell56.UseVisualStyleBackColor = true;
            // 
            // cbbell55
            // 
            cbbell55.AutoSize = true;
            cbbell55.Location = new System.Drawing.Point(209, 11);
            cbbell55.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            cbbell55.Name = "cbbell55";
            cbbell55.Size = new System.Drawing.Size(18, 17);
            cbbell55.TabIndex = 16;
            cbbell55.UseVisualStyleBackColor = true;
            // 
            // cbbell54
            // 
            cbbell54.AutoSize = true;
            cbbell54.Location = new System.Drawing.Point(185, 11);
            cbbell54.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            cbbell54.Name = "cbbell54";
            cbbell54.Size = new System.Drawing.Size(18, 17);
            cbbell54.TabIndex = 15;
            cbbell54.UseVisualStyleBackColor = true;
            // 
            // cbbell53
            // 
            cbbell53.AutoSize = true;
            cbbell53.Location = new System.Drawing.Point(161, 11);
            cbbell53.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            cbbell53.Name = "cbbell53";
            cbbell53.Size = new System.Drawing.Size(18, 17);
            cbbell53.TabIndex = 14;
            cbbell53.UseVisualStyleBackColor = true;
            // 
            // cbbell52
            // 
            cbbell52.AutoSize = true;
            cbbell52.Location = new System.Drawing.Point(137, 11);
            cbbell52.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            cbbell52.Name = "cbbell52";
            cbbell52.Size = new System.Drawing.Size(18, 17);
            cbbell52.TabIndex = 13;
            cbbell52.UseVisualStyleBackColor = true;
            // 
            // cbbell51
            // 
            cbbell51.AutoSize = true;
            cbbell51.Location = new System.Drawing.Point(113, 11);
            cbbell51.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            cbbell51.Name = "cbbell51";
            cbbell51.Size = new System.Drawing.Size(18, 17);
            cbbell51.TabIndex = 12;
            cbbell51.UseVisualStyleBackColor = true;
            // 
            // nBell5
            // 
            nBell5.Location = new System.Drawing.Point(61, 6);
            nBell5.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            nBell5.Name = "nBell5";
            nBell5.Size = new System.Drawing.Size(44, 27);
            nBell5.TabIndex = 11;
            // 
            // mBell5
            // 
            mBell5.Location = new System.Drawing.Point(4, 6);
            mBell5.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            mBell5.Mask = "90:00";
            mBell5.Name = "mBell5";
            mBell5.Size = new System.Drawing.Size(48, 27);
            mBell5.TabIndex = 10;
            mBell5.ValidatingType = typeof(System.DateTime);
            // 
            // cbBell5
            // 
            cbBell5.AutoSize = true;
            cbBell5.Location = new System.Drawing.Point(4, 203);
            cbBell5.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            cbBell5.Name = "cbBell5";
            cbBell5.Size = new System.Drawing.Size(38, 21);
            cbBell5.TabIndex = 32;
            cbBell5.Text = "5";
            cbBell5.UseVisualStyleBackColor = true;
            cbBell5.CheckedChanged += new System.EventHandler(cbBell1_CheckedChanged);
            // 
            // pbell4
            // 
            pbell4.Controls.Add(cbbell47);
            pbell4.Controls.Add(cbbell46);
            pbell4.Controls.Add(cbbell45);
            pbell4.Controls.Add(cbbell44);
            pbell4.Controls.Add(cbbell43);
            pbell4.Controls.Add(cbbell42);
            pbell4.Controls.Add(cbbell41);
            pbell4.Controls.Add(nBell4);
            pbell4.Controls.Add(mBell4);
            pbell4.Enabled = false;
            pbell4.Location = new System.Drawing.Point(44, 154);
            pbell4.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            pbell4.Name = "pbell4";
            pbell4.Size = new System.Drawing.Size(280, 33);
            pbell4.TabIndex = 25;
            // 
            // cbbell47
            // 
            cbbell47.AutoSize = true;
            cbbell47.Location = new System.Drawing.Point(257, 11);
            cbbell47.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            cbbell47.Name = "cbbell47";
            cbbell47.Size = new System.Drawing.Size(18, 17);
            cbbell47.TabIndex = 18;
            cbbell47.UseVisualStyleBackColor = true;
            // 
            // cbbell46
            // 
            cbbell46.AutoSize = true;
            cbbell46.Location = new System.Drawing.Point(233, 11);
            cbbell46.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            cbbell46.Name = "cbbell46";
            cbbell46.Size = new System.Drawing.Size(18, 17);
            cbbell46.TabIndex = 17;
            cbbell46.UseVisualStyleBackColor = true;
            // 
            // cbbell45
            // 
            cbbell45.AutoSize = true;
            cbbell45.Location = new System.Drawing.Point(209, 11);
            cbbell45.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            cbbell45.Name = "cbbell45";
            cbbell45.Size = new System.Drawing.Size(18, 17);
            cbbell45.TabIndex = 16;
            cbbell45.UseVisualStyleBackColor = true;
            // 
            // cbbell44
            // 
            cbbell44.AutoSize = true;
            cbbell44.Location = new System.Drawing.Point(185, 11);
            cbbell44.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            cbbell44.Name = "cbbell44";
            cbbell44.Size = new System.Drawing.Size(18, 17);
            cbbell44.TabIndex = 15;
            cbbell44.UseVisualStyleBackColor = true;
            // 
            // cbbell43
            // 
            cbbell43.AutoSize = true;
            cbbell43.Location = new System.Drawing.Point(161, 11);
            cbbell43.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            cbbell43.Name = "cbbell43";
            cbbell43.Size = new System.Drawing.Size(18, 17);
            cbbell43.TabIndex = 14;
            cbbell43.UseVisualStyleBackColor = true;
            // 
            // cbbell42
            // 
            cbbell42.AutoSize = true;
            cbbell42.Location = new System.Drawing.Point(137, 11);
            cbbell42.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            cbbell42.Name = "cbbell42";
            cbbell42.Size = new System.Drawing.Size(18, 17);
            cbbell42.TabIndex = 13;
            cbbell42.UseVisualStyleBackColor = true;
            // 
            // cbbell41
            // 
            cbbell41.AutoSize = true;
            cbbell41.Location = new System.Drawing.Point(113, 11);
            cbbell41.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            cbbell41.Name = "cbbell41";
            cbbell41.Size = new System.Drawing.Size(18, 17);
            cbbell41.TabIndex = 12;
            cbbell41.UseVisualStyleBackColor = true;
            // 
            // nBell4
            // 
            nBell4.Location = new System.Drawing.Point(61, 6);
            nBell4.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            nBell4.Name = "nBell4";
            nBell4.Size = new System.Drawing.Size(44, 27);
            nBell4.TabIndex = 11;
            // 
            // mBell4
            // 
            mBell4.Location = new System.Drawing.Point(4, 6);
            mBell4.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            mBell4.Mask = "90:00";
            mBell4.Name = "mBell4";
            mBell4.Size = new System.Drawing.Size(48, 27);
            mBell4.TabIndex = 10;
            mBell4.ValidatingType = typeof(System.DateTime);
            // 
            // cbBell4
            // 
            cbBell4.AutoSize = true;
            cbBell4.Location = new System.Drawing.Point(4, 162);
            cbBell4.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            cbBell4.Name = "cbBell4";
            cbBell4.Size = new System.Drawing.Size(38, 21);
            cbBell4.TabIndex = 24;
            cbBell4.Text = "4";
            cbBell4.UseVisualStyleBackColor = true;
            cbBell4.CheckedChanged += new System.EventHandler(cbBell1_CheckedChanged);
            // 
            // pbell3
            // 
            pbell3.Controls.Add(cbbell37);
            pbell3.Controls.Add(cbbell36);
            pbell3.Controls.Add(cbbell35);
            pbell3.Controls.Add(cbbell34);
            pbell3.Controls.Add(cbbell33);
            pbell3.Controls.Add(cbbell32);
            pbell3.Controls.Add(cbbell31);
            pbell3.Controls.Add(nBell3);
            pbell3.Controls.Add(mBell3);
            pbell3.Enabled = false;
            pbell3.Location = new System.Drawing.Point(44, 116);
            pbell3.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            pbell3.Name = "pbell3";
            pbell3.Size = new System.Drawing.Size(280, 33);
            pbell3.TabIndex = 23;
            // 
            // cbbell37
            // 
            cbbell37.AutoSize = true;
            cbbell37.Location = new System.Drawing.Point(257, 11);
            cbbell37.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            cbbell37.Name = "cbbell37";
            cbbell37.Size = new System.Drawing.Size(18, 17);
            cbbell37.TabIndex = 18;
            cbbell37.UseVisualStyleBackColor = true;
            // 
            // cbbell36
            // 
            cbbell36.AutoSize = true;
            cbbell36.Location = new System.Drawing.Point(233, 11);
            cbbell36.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            cbbell36.Name = "cbbell36";
            cbbell36.Size = new System.Drawing.Size(18, 17);
            cbbell36.TabIndex = 17;
            cbbell36.UseVisualStyleBackColor = true;
            // 
            // cbbell35
            // 
            cbbell35.AutoSize = true;
            cbbell35.Location = new System.Drawing.Point(209, 11);
            cbbell35.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            cbbell35.Name = "cbbell35";
            cbbell35.Size = new System.Drawing.Size(18, 17);
            cbbell35.TabIndex = 16;
            cbbell35.UseVisualStyleBackColor = true;
            // 
            // cbbell34
            // 
            cbbell34.AutoSize = true;
            cbbell34.Location = new System.Drawing.Point(185, 11);
            cbbell34.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            cbbell34.Name = "cbbell34";
            cbbell34.Size = new System.Drawing.Size(18, 17);
            cbbell34.TabIndex = 15;
            cbbell34.UseVisualStyleBackColor = true;
            // 
            // cbbell33
            // 
            cbbell33.AutoSize = true;
            cbbell33.Location = new System.Drawing.Point(161, 11);
            cbbell33.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            cbbell33.Name = "cbbell33";
            cbbell33.Size = new System.Drawing.Size(18, 17);
            cbbell33.TabIndex = 14;
            cbbell33.UseVisualStyleBackColor = true;
            // 
            // cbbell32
            // 
            cbbell32.AutoSize = true;
            cbbell32.Location = new System.Drawing.Point(137, 11);
            cbbell32.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            cbbell32.Name = "cbbell32";
            cbbell32.Size = new System.Drawing.Size(18, 17);
            cbbell32.TabIndex = 13;
            cbbell32.UseVisualStyleBackColor = true;
            // 
            // cbbell31
            // 
            cbbell31.AutoSize = true;
            cbbell31.Location = new System.Drawing.Point(113, 11);
            cbbell31.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            cbbell31.Name = "cbbell31";
            cbbell31.Size = new System.Drawing.Size(18, 17);
            cbbell31.TabIndex = 12;
            cbbell31.UseVisualStyleBackColor = true;
            // 
            // nBell3
            // 
            nBell3.Location = new System.Drawing.Point(61, 6);
            nBell3.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            nBell3.Name = "nBell3";
            nBell3.Size = new System.Drawing.Size(44, 27);
            nBell3.TabIndex = 11;
            // 
            // mBell3
            // 
            mBell3.Location = new System.Drawing.Point(4, 6);
            mBell3.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            mBell3.Mask = "90:00";
            mBell3.Name = "mBell3";
            mBell3.Size = new System.Drawing.Size(48, 27);
            mBell3.TabIndex = 10;
            mBell3.ValidatingType = typeof(System.DateTime);
            // 
            // cbBell3
            // 
            cbBell3.AutoSize = true;
            cbBell3.Location = new System.Drawing.Point(4, 124);
            cbBell3.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            cbBell3.Name = "cbBell3";
            cbBell3.Size = new System.Drawing.Size(38, 21);
            cbBell3.TabIndex = 22;
            cbBell3.Text = "3";
            cbBell3.UseVisualStyleBackColor = true;
            cbBell3.CheckedChanged += new System.EventHandler(cbBell1_CheckedChanged);
            // 
            // pbell2
            // 
            pbell2.Controls.Add(cbbell27);
            pbell2.Controls.Add(cbbell26);
            pbell2.Controls.Add(cbbell25);
            pbell2.Controls.Add(cbbell24);
            pbell2.Controls.Add(cbbell23);
            pbell2.Controls.Add(cbbell22);
            pbell2.Controls.Add(cbbell21);
            pbell2.Controls.Add(nBell2);
            pbell2.Controls.Add(mBell2);
            pbell2.Enabled = false;
            pbell2.Location = new System.Drawing.Point(44, 77);
            pbell2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            pbell2.Name = "pbell2";
            pbell2.Size = new System.Drawing.Size(280, 33);
            pbell2.TabIndex = 21;
            // 
            // cbbell27
            // 
            cbbell27.AutoSize = true;
            cbbell27.Location = new System.Drawing.Point(257, 9);
            cbbell27.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            cbbell27.Name = "cbbell27";
            cbbell27.Size = new System.Drawing.Size(18, 17);
            cbbell27.TabIndex = 18;
            cbbell27.UseVisualStyleBackColor = true;
            // 
            // cbbell26
            // 
            cbbell26.AutoSize = true;
            cbbell26.Location = new System.Drawing.Point(233, 9);
            cbbell26.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            cbbell26.Name = "cbbell26";
            cbbell26.Size = new System.Drawing.Size(18, 17);
            cbbell26.TabIndex = 17;
            cbbell26.UseVisualStyleBackColor = true;
            // 
            // cbbell25
            // 
            cbbell25.AutoSize = true;
            cbbell25.Location = new System.Drawing.Point(209, 9);
            cbbell25.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            cbbell25.Name = "cbbell25";
            cbbell25.Size = new System.Drawing.Size(18, 17);
            cbbell25.TabIndex = 16;
            cbbell25.UseVisualStyleBackColor = true;
            // 
            // cbbell24
            // 
            cbbell24.AutoSize = true;
            cbbell24.Location = new System.Drawing.Point(185, 9);
            cbbell24.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            cbbell24.Name = "cbbell24";
            cbbell24.Size = new System.Drawing.Size(18, 17);
            cbbell24.TabIndex = 15;
            cbbell24.UseVisualStyleBackColor = true;
            // 
            // cbbell23
            // 
            cbbell23.AutoSize = true;
            cbbell23.Location = new System.Drawing.Point(161, 9);
            cbbell23.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            cbbell23.Name = "cbbell23";
            cbbell23.Size = new System.Drawing.Size(18, 17);
            cbbell23.TabIndex = 14;
            cbbell23.UseVisualStyleBackColor = true;
            // 
            // cbbell22
            // 
            cbbell22.AutoSize = true;
            cbbell22.Location = new System.Drawing.Point(137, 9);
            cbbell22.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            cbbell22.Name = "cbbell22";
            cbbell22.Size = new System.Drawing.Size(18, 17);
            cbbell22.TabIndex = 13;
            cbbell22.UseVisualStyleBackColor = true;
            // 
            // cbbell21
            // 
            cbbell21.AutoSize = true;
            cbbell21.Location = new System.Drawing.Point(113, 9);
            cbbell21.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            cbbell21.Name = "cbbell21";
            cbbell21.Size = new System.Drawing.Size(18, 17);
            cbbell21.TabIndex = 12;
            cbbell21.UseVisualStyleBackColor = true;
            // 
            // nBell2
            // 
            nBell2.Location = new System.Drawing.Point(61, 6);
            nBell2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            nBell2.Name = "nBell2";
            nBell2.Size = new System.Drawing.Size(44, 27);
            nBell2.TabIndex = 11;
            // 
            // mBell2
            // 
            mBell2.Location = new System.Drawing.Point(4, 6);
            mBell2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            mBell2.Mask = "90:00";
            mBell2.Name = "mBell2";
            mBell2.Size = new System.Drawing.Size(48, 27);
            mBell2.TabIndex = 10;
            mBell2.ValidatingType = typeof(System.DateTime);
            // 
            // cbBell2
            // 
            cbBell2.AutoSize = true;
            cbBell2.Location = new System.Drawing.Point(4, 86);
            cbBell2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            cbBell2.Name = "cbBell2";
            cbBell2.Size = new System.Drawing.Size(38, 21);
            cbBell2.TabIndex = 20;
            cbBell2.Text = "2";
            cbBell2.UseVisualStyleBackColor = true;
            cbBell2.CheckedChanged += new System.EventHandler(cbBell1_CheckedChanged);
            // 
            // lbweek6
            // 
            lbweek6.AutoSize = true;
            lbweek6.Location = new System.Drawing.Point(274, 19);
            lbweek6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            lbweek6.Name = "lbweek6";
            lbweek6.Size = new System.Drawing.Size(25, 17);
            lbweek6.TabIndex = 19;
            lbweek6.Text = "六";
            // 
            // lbweek5
            // 
            lbweek5.AutoSize = true;
            lbweek5.Location = new System.Drawing.Point(250, 19);
            lbweek5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            lbweek5.Name = "lbweek5";
            lbweek5.Size = new System.Drawing.Size(25, 17);
            lbweek5.TabIndex = 18;
            lbweek5.Text = "五";
            // 
            // lbweek4
            // 
            lbweek4.AutoSize = true;
            lbweek4.Location = new System.Drawing.Point(227, 19);
            lbweek4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            lbweek4.Name = "lbweek4";
            lbweek4.Size = new System.Drawing.Size(25, 17);
            lbweek4.TabIndex = 17;
            lbweek4.Text = "四";
            // 
            // lbweek3
            // 
            lbweek3.AutoSize = true;
            lbweek3.Location = new System.Drawing.Point(200, 19);
            lbweek3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            lbweek3.Name = "lbweek3";
            lbweek3.Size = new System.Drawing.Size(25, 17);
            lbweek3.TabIndex = 16;
            lbweek3.Text = "三";
            // 
            // lbweek2
            // 
            lbweek2.AutoSize = true;
            lbweek2.Location = new System.Drawing.Point(178, 19);
            lbweek2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            lbweek2.Name = "lbweek2";
            lbweek2.Size = new System.Drawing.Size(25, 17);
            lbweek2.TabIndex = 15;
            lbweek2.Text = "二";
            // 
            // lbweek1
            // 
            lbweek1.AutoSize = true;
            lbweek1.Location = new System.Drawing.Point(151, 19);
            lbweek1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            lbweek1.Name = "lbweek1";
            lbweek1.Size = new System.Drawing.Size(25, 17);
            lbweek1.TabIndex = 14;
            lbweek1.Text = "一";
            // 
            // lbweek7
            // 
            lbweek7.AutoSize = true;
            lbweek7.Location = new System.Drawing.Point(298, 19);
            lbweek7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            lbweek7.Name = "lbweek7";
            lbweek7.Size = new System.Drawing.Size(25, 17);
            lbweek7.TabIndex = 13;
            lbweek7.Text = "日";
            // 
            // pbell1
            // 
            pbell1.Controls.Add(cbbell17);
            pbell1.Controls.Add(cbbell16);
            pbell1.Controls.Add(cbbell15);
            pbell1.Controls.Add(cbbell14);
            pbell1.Controls.Add(cbbell13);
            pbell1.Controls.Add(cbbell12);
            pbell1.Controls.Add(cbbell11);
            pbell1.Controls.Add(nBell1);
            pbell1.Controls.Add(mBell1);
            pbell1.Enabled = false;
            pbell1.Location = new System.Drawing.Point(44, 38);
            pbell1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            pbell1.Name = "pbell1";
            pbell1.Size = new System.Drawing.Size(280, 33);
            pbell1.TabIndex = 12;
            // 
            // cbbell17
            // 
            cbbell17.AutoSize = true;
            cbbell17.Location = new System.Drawing.Point(257, 12);
            cbbell17.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            cbbell17.Name = "cbbell17";
            cbbell17.Size = new System.Drawing.Size(18, 17);
            cbbell17.TabIndex = 18;
            cbbell17.UseVisualStyleBackColor = true;
            // 
            // cbbell16
            // 
            cbbell16.AutoSize = true;
            cbbell16.Location = new System.Drawing.Point(233, 12);
            cbbell16.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            cbbell16.Name = "cbbell16";
            cbbell16.Size = new System.Drawing.Size(18, 17);
            cbbell16.TabIndex = 17;
            cbbell16.UseVisualStyleBackColor = true;
            // 
            // cbbell15
            // 
            cbbell15.AutoSize = true;
            cbbell15.Location = new System.Drawing.Point(209, 12);
            cbbell15.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            cbbell15.Name = "cbbell15";
            cbbell15.Size = new System.Drawing.Size(18, 17);
            cbbell15.TabIndex = 16;
            cbbell15.UseVisualStyleBackColor = true;
            // 
            // cbbell14
            // 
            cbbell14.AutoSize = true;
            cbbell14.Location = new System.Drawing.Point(185, 12);
            cbbell14.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            cbbell14.Name = "cbbell14";
            cbbell14.Size = new System.Drawing.Size(18, 17);
            cbbell14.TabIndex = 15;
            cbbell14.UseVisualStyleBackColor = true;
            // 
            // cbbell13
            // 
            cbbell13.AutoSize = true;
            cbbell13.Location = new System.Drawing.Point(161, 12);
            cbbell13.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            cbbell13.Name = "cbbell13";
            cbbell13.Size = new System.Drawing.Size(18, 17);
            cbbell13.TabIndex = 14;
            cbbell13.UseVisualStyleBackColor = true;
            // 
            // cbbell12
            // 
            cbbell12.AutoSize = true;
            cbbell12.Location = new System.Drawing.Point(137, 12);
            cbbell12.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            cbbell12.Name = "cbbell12";
            cbbell12.Size = new System.Drawing.Size(18, 17);
            cbbell12.TabIndex = 13;
            cbbell12.UseVisualStyleBackColor = true;
            // 
            // cbbell11
            // 
            cbbell11.AutoSize = true;
            cbbell11.Location = new System.Drawing.Point(113, 12);
            cbbell11.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            cbbell11.Name = "cbbell11";
            cbbell11.Size = new System.Drawing.Size(18, 17);
            cbbell11.TabIndex = 12;
            cbbell11.UseVisualStyleBackColor = true;
            // 
            // nBell1
            // 
            nBell1.Location = new System.Drawing.Point(61, 6);
            nBell1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            nBell1.Name = "nBell1";
            nBell1.Size = new System.Drawing.Size(44, 27);
            nBell1.TabIndex = 11;
            // 
            // mBell1
            // 
            mBell1.Location = new System.Drawing.Point(4, 6);
            mBell1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            mBell1.Mask = "90:00";
            mBell1.Name = "mBell1";
            mBell1.Size = new System.Drawing.Size(48, 27);
            mBell1.TabIndex = 10;
            mBell1.ValidatingType = typeof(System.DateTime);
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Location = new System.Drawing.Point(101, 19);
            label9.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(42, 17);
            label9.TabIndex = 11;
            label9.Text = "秒數";
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Location = new System.Drawing.Point(41, 19);
            label10.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(42, 17);
            label10.TabIndex = 10;
            label10.Text = "時間";
            // 
            // cbBell1
            // 
            cbBell1.AutoSize = true;
            cbBell1.Location = new System.Drawing.Point(4, 46);
            cbBell1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            cbBell1.Name = "cbBell1";
            cbBell1.Size = new System.Drawing.Size(38, 21);
            cbBell1.TabIndex = 0;
            cbBell1.Text = "1";
            cbBell1.UseVisualStyleBackColor = true;
            cbBell1.CheckedChanged += new System.EventHandler(cbBell1_CheckedChanged);
            // 
            // groupDuty
            // 
            groupDuty.Controls.Add(btnShift_4);
            groupDuty.Controls.Add(btnShift_3);
            groupDuty.Controls.Add(btnShift_2);
            groupDuty.Controls.Add(btnShift_1);
            groupDuty.Controls.Add(ndShift8);
            groupDuty.Controls.Add(ndShift7);
            groupDuty.Controls.Add(ndShift6);
            groupDuty.Controls.Add(ndShift5);
            groupDuty.Controls.Add(ndShift4);
            groupDuty.Controls.Add(ndShift3);
            groupDuty.Controls.Add(ndShift2);
            groupDuty.Controls.Add(lblShiftCode);
            groupDuty.Controls.Add(ndShift1);
            groupDuty.Controls.Add(cbShift7);
            groupDuty.Controls.Add(cbShift8);
            groupDuty.Controls.Add(pshift8);
            groupDuty.Controls.Add(cbShift6);
            groupDuty.Controls.Add(pshift7);
            groupDuty.Controls.Add(cbShift5);
            groupDuty.Controls.Add(pshift6);
            groupDuty.Controls.Add(pshift5);
            groupDuty.Controls.Add(label12);
            groupDuty.Controls.Add(label11);
            groupDuty.Controls.Add(cbShift2);
            groupDuty.Controls.Add(pshift4);
            groupDuty.Controls.Add(pshift3);
            groupDuty.Controls.Add(pshift2);
            groupDuty.Controls.Add(pshift1);
            groupDuty.Controls.Add(cbShift4);
            groupDuty.Controls.Add(cbShift3);
            groupDuty.Controls.Add(cbShift1);
            groupDuty.Font = new System.Drawing.Font("新細明體", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            groupDuty.Location = new System.Drawing.Point(598, 32);
            groupDuty.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            groupDuty.Name = "groupDuty";
            groupDuty.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            groupDuty.Size = new System.Drawing.Size(375, 427);
            groupDuty.TabIndex = 115;
            groupDuty.TabStop = false;
            groupDuty.Text = "班別時間設定";
            // 
            // btnShift_4
            // 
            btnShift_4.Image = (System.Drawing.Image)resources.GetObject("btnShift_4.Image");
            btnShift_4.Location = new System.Drawing.Point(168, 377);
            btnShift_4.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            btnShift_4.Name = "btnShift_4";
            btnShift_4.Size = new System.Drawing.Size(28, 21);
            btnShift_4.TabIndex = 99;
            btnShift_4.Tag = "3";
            btnShift_4.Text = " ";
            btnShift_4.UseVisualStyleBackColor = true;
            btnShift_4.Click += new System.EventHandler(btnShift_4_Click);
            // 
            // btnShift_3
            // 
            btnShift_3.Image = (System.Drawing.Image)resources.GetObject("btnShift_3.Image");
            btnShift_3.Location = new System.Drawing.Point(130, 377);
            btnShift_3.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            btnShift_3.Name = "btnShift_3";
            btnShift_3.Size = new System.Drawing.Size(28, 21);
            btnShift_3.TabIndex = 98;
            btnShift_3.Tag = "2";
            btnShift_3.Text = " ";
            btnShift_3.UseVisualStyleBackColor = true;
            btnShift_3.Click += new System.EventHandler(btnShift_3_Click);
            // 
            // btnShift_2
            // 
            btnShift_2.Image = (System.Drawing.Image)resources.GetObject("btnShift_2.Image");
            btnShift_2.Location = new System.Drawing.Point(92, 377);
            btnShift_2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            btnShift_2.Name = "btnShift_2";
            btnShift_2.Size = new System.Drawing.Size(28, 21);
            btnShift_2.TabIndex = 97;
            btnShift_2.Tag = "1";
            btnShift_2.Text = " ";
            btnShift_2.UseVisualStyleBackColor = true;
            btnShift_2.Click += new System.EventHandler(btnShift_2_Click);
            // 
            // btnShift_1
            // 
            btnShift_1.Image = (System.Drawing.Image)resources.GetObject("btnShift_1.Image");
            btnShift_1.Location = new System.Drawing.Point(54, 377);
            btnShift_1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            btnShift_1.Name = "btnShift_1";
            btnShift_1.Size = new System.Drawing.Size(28, 21);
            btnShift_1.TabIndex = 96;
            btnShift_1.Tag = "0";
            btnShift_1.Text = " ";
            btnShift_1.UseVisualStyleBackColor = true;
            btnShift_1.Click += new System.EventHandler(btnShift_1_Click);
            // 
            // ndShift8
            // 
            ndShift8.Location = new System.Drawing.Point(271, 322);
            ndShift8.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            ndShift8.Maximum = new decimal(new int[] { 6, 0, 0, 0 });
            ndShift8.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            ndShift8.Name = "ndShift8";
            ndShift8.Size = new System.Drawing.Size(44, 27);
            ndShift8.TabIndex = 95;
            ndShift8.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // ndShift7
            // 
            ndShift7.Location = new System.Drawing.Point(271, 283);
            ndShift7.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            ndShift7.Maximum = new decimal(new int[] { 6, 0, 0, 0 });
            ndShift7.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            ndShift7.Name = "ndShift7";
            ndShift7.Size = new System.Drawing.Size(44, 27);
            ndShift7.TabIndex = 94;
            ndShift7.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // ndShift6
            // 
            ndShift6.Location = new System.Drawing.Point(271, 239);
            ndShift6.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            ndShift6.Maximum = new decimal(new int[] { 6, 0, 0, 0 });
            ndShift6.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            ndShift6.Name = "ndShift6";
            ndShift6.Size = new System.Drawing.Size(44, 27);
            ndShift6.TabIndex = 93;
            ndShift6.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // ndShift5
            // 
            ndShift5.Location = new System.Drawing.Point(271, 200);
            ndShift5.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            ndShift5.Maximum = new decimal(new int[] { 6, 0, 0, 0 });
            ndShift5.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            ndShift5.Name = "ndShift5";
            ndShift5.Size = new System.Drawing.Size(44, 27);
            ndShift5.TabIndex = 92;
            ndShift5.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // ndShift4
            // 
            ndShift4.Location = new System.Drawing.Point(272, 162);
            ndShift4.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            ndShift4.Maximum = new decimal(new int[] { 6, 0, 0, 0 });
            ndShift4.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            ndShift4.Name = "ndShift4";
            ndShift4.Size = new System.Drawing.Size(44, 27);
            ndShift4.TabIndex = 91;
            ndShift4.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // ndShift3
            // 
            ndShift3.Location = new System.Drawing.Point(272, 123);
            ndShift3.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            ndShift3.Maximum = new decimal(new int[] { 6, 0, 0, 0 });
            ndShift3.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            ndShift3.Name = "ndShift3";
            ndShift3.Size = new System.Drawing.Size(44, 27);
            ndShift3.TabIndex = 90;
            ndShift3.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // ndShift2
            // 
            ndShift2.Location = new System.Drawing.Point(272, 83);
            ndShift2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            ndShift2.Maximum = new decimal(new int[] { 6, 0, 0, 0 });
            ndShift2.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            ndShift2.Name = "ndShift2";
            ndShift2.Size = new System.Drawing.Size(44, 27);
            ndShift2.TabIndex = 89;
            ndShift2.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // lblShiftCode
            // 
            lblShiftCode.AutoSize = true;
            lblShiftCode.Location = new System.Drawing.Point(269, 19);
            lblShiftCode.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            lblShiftCode.Name = "lblShiftCode";
            lblShiftCode.Size = new System.Drawing.Size(76, 17);
            lblShiftCode.TabIndex = 88;
            lblShiftCode.Text = "班別代碼";
            // 
            // ndShift1
            // 
            ndShift1.Location = new System.Drawing.Point(272, 44);
            ndShift1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            ndShift1.Maximum = new decimal(new int[] { 6, 0, 0, 0 });
            ndShift1.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            ndShift1.Name = "ndShift1";
            ndShift1.Size = new System.Drawing.Size(44, 27);
            ndShift1.TabIndex = 87;
            ndShift1.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // cbShift7
            // 
            cbShift7.AutoSize = true;
            cbShift7.Location = new System.Drawing.Point(16, 285);
            cbShift7.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            cbShift7.Name = "cbShift7";
            cbShift7.Size = new System.Drawing.Size(38, 21);
            cbShift7.TabIndex = 73;
            cbShift7.Text = "7";
            cbShift7.UseVisualStyleBackColor = true;
            cbShift7.CheckedChanged += new System.EventHandler(cbShift1_CheckedChanged);
            // 
            // cbShift8
            // 
            cbShift8.AutoSize = true;
            cbShift8.Location = new System.Drawing.Point(16, 326);
            cbShift8.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            cbShift8.Name = "cbShift8";
            cbShift8.Size = new System.Drawing.Size(38, 21);
            cbShift8.TabIndex = 74;
            cbShift8.Text = "8";
            cbShift8.UseVisualStyleBackColor = true;
            cbShift8.CheckedChanged += new System.EventHandler(cbShift1_CheckedChanged);
            // 
            // pshift8
            // 
            pshift8.Controls.Add(txtShift8);
            pshift8.Controls.Add(mShift8);
            pshift8.Enabled = false;
            pshift8.Location = new System.Drawing.Point(52, 318);
            pshift8.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            pshift8.Name = "pshift8";
            pshift8.Size = new System.Drawing.Size(216, 35);
            pshift8.TabIndex = 77;
            // 
            // txtShift8
            // 
            txtShift8.Location = new System.Drawing.Point(64, 5);
            txtShift8.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            txtShift8.MaxLength = 16;
            txtShift8.Name = "txtShift8";
            txtShift8.Size = new System.Drawing.Size(150, 27);
            txtShift8.TabIndex = 43;
            // 
            // mShift8
            // 
            mShift8.Location = new System.Drawing.Point(5, 5);
            mShift8.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            mShift8.Mask = "90:00";
            mShift8.Name = "mShift8";
            mShift8.Size = new System.Drawing.Size(51, 27);
            mShift8.TabIndex = 13;
            mShift8.ValidatingType = typeof(System.DateTime);
            // 
            // cbShift6
            // 
            cbShift6.AutoSize = true;
            cbShift6.Location = new System.Drawing.Point(16, 244);
            cbShift6.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            cbShift6.Name = "cbShift6";
            cbShift6.Size = new System.Drawing.Size(38, 21);
            cbShift6.TabIndex = 75;
            cbShift6.Text = "6";
            cbShift6.UseVisualStyleBackColor = true;
            cbShift6.CheckedChanged += new System.EventHandler(cbShift1_CheckedChanged);
            // 
            // pshift7
            // 
            pshift7.Controls.Add(txtShift7);
            pshift7.Controls.Add(mShift7);
            pshift7.Enabled = false;
            pshift7.Location = new System.Drawing.Point(52, 277);
            pshift7.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            pshift7.Name = "pshift7";
            pshift7.Size = new System.Drawing.Size(216, 35);
            pshift7.TabIndex = 76;
            // 
            // txtShift7
            // 
            txtShift7.Location = new System.Drawing.Point(64, 5);
            txtShift7.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            txtShift7.MaxLength = 16;
            txtShift7.Name = "txtShift7";
            txtShift7.Size = new System.Drawing.Size(150, 27);
            txtShift7.TabIndex = 42;
            // 
            // mShift7
            // 
            mShift7.Location = new System.Drawing.Point(5, 5);
            mShift7.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            mShift7.Mask = "90:00";
            mShift7.Name = "mShift7";
            mShift7.Size = new System.Drawing.Size(51, 27);
            mShift7.TabIndex = 13;
            mShift7.ValidatingType = typeof(System.DateTime);
            // 
            // cbShift5
            // 
            cbShift5.AutoSize = true;
            cbShift5.Location = new System.Drawing.Point(16, 203);
            cbShift5.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            cbShift5.Name = "cbShift5";
            cbShift5.Size = new System.Drawing.Size(38, 21);
            cbShift5.TabIndex = 81;
            cbShift5.Text = "5";
            cbShift5.UseVisualStyleBackColor = true;
            cbShift5.CheckedChanged += new System.EventHandler(cbShift1_CheckedChanged);
            // 
            // pshift6
            // 
            pshift6.Controls.Add(mShift6);
            pshift6.Controls.Add(txtShift6);
            pshift6.Enabled = false;
            pshift6.Location = new System.Drawing.Point(52, 236);
            pshift6.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            pshift6.Name = "pshift6";
            pshift6.Size = new System.Drawing.Size(216, 35);
            pshift6.TabIndex = 78;
            // 
            // mShift6
            // 
            mShift6.Location = new System.Drawing.Point(5, 5);
            mShift6.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            mShift6.Mask = "90:00";
            mShift6.Name = "mShift6";
            mShift6.Size = new System.Drawing.Size(51, 27);
            mShift6.TabIndex = 13;
            mShift6.ValidatingType = typeof(System.DateTime);
            // 
            // txtShift6
            // 
            txtShift6.Location = new System.Drawing.Point(61, 5);
            txtShift6.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            txtShift6.MaxLength = 16;
            txtShift6.Name = "txtShift6";
            txtShift6.Size = new System.Drawing.Size(150, 27);
            txtShift6.TabIndex = 41;
            // 
            // pshift5
            // 
            pshift5.Controls.Add(mShift5);
            pshift5.Controls.Add(txtShift5);
            pshift5.Enabled = false;
            pshift5.Location = new System.Drawing.Point(52, 195);
            pshift5.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            pshift5.Name = "pshift5";
            pshift5.Size = new System.Drawing.Size(216, 35);
            pshift5.TabIndex = 82;
            // 
            // mShift5
            // 
            mShift5.Location = new System.Drawing.Point(5, 5);
            mShift5.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            mShift5.Mask = "90:00";
            mShift5.Name = "mShift5";
            mShift5.Size = new System.Drawing.Size(51, 27);
            mShift5.TabIndex = 13;
            mShift5.ValidatingType = typeof(System.DateTime);
            // 
            // txtShift5
            // 
            txtShift5.Location = new System.Drawing.Point(61, 5);
            txtShift5.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            txtShift5.MaxLength = 16;
            txtShift5.Name = "txtShift5";
            txtShift5.Size = new System.Drawing.Size(150, 27);
            txtShift5.TabIndex = 40;
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Location = new System.Drawing.Point(110, 19);
            label12.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(42, 17);
            label12.TabIndex = 80;
            label12.Text = "班別";
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Location = new System.Drawing.Point(56, 19);
            label11.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(42, 17);
            label11.TabIndex = 79;
            label11.Text = "時間";
            // 
            // cbShift2
            // 
            cbShift2.AutoSize = true;
            cbShift2.Location = new System.Drawing.Point(16, 86);
            cbShift2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            cbShift2.Name = "cbShift2";
            cbShift2.Size = new System.Drawing.Size(38, 21);
            cbShift2.TabIndex = 66;
            cbShift2.Text = "2";
            cbShift2.UseVisualStyleBackColor = true;
            cbShift2.CheckedChanged += new System.EventHandler(cbShift1_CheckedChanged);
            // 
            // pshift4
            // 
            pshift4.Controls.Add(mShift4);
            pshift4.Controls.Add(txtShift4);
            pshift4.Enabled = false;
            pshift4.Location = new System.Drawing.Point(52, 154);
            pshift4.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            pshift4.Name = "pshift4";
            pshift4.Size = new System.Drawing.Size(216, 35);
            pshift4.TabIndex = 72;
            // 
            // mShift4
            // 
            mShift4.Location = new System.Drawing.Point(5, 6);
            mShift4.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            mShift4.Mask = "90:00";
            mShift4.Name = "mShift4";
            mShift4.Size = new System.Drawing.Size(51, 27);
            mShift4.TabIndex = 13;
            mShift4.ValidatingType = typeof(System.DateTime);
            // 
            // txtShift4
            // 
            txtShift4.Location = new System.Drawing.Point(64, 6);
            txtShift4.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            txtShift4.MaxLength = 16;
            txtShift4.Name = "txtShift4";
            txtShift4.Size = new System.Drawing.Size(150, 27);
            txtShift4.TabIndex = 39;
            // 
            // pshift3
            // 
            pshift3.Controls.Add(mShift3);
            pshift3.Controls.Add(txtShift3);
            pshift3.Enabled = false;
            pshift3.Location = new System.Drawing.Point(52, 116);
            pshift3.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            pshift3.Name = "pshift3";
            pshift3.Size = new System.Drawing.Size(216, 35);
            pshift3.TabIndex = 71;
            // 
            // mShift3
            // 
            mShift3.Location = new System.Drawing.Point(5, 6);
            mShift3.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            mShift3.Mask = "90:00";
            mShift3.Name = "mShift3";
            mShift3.Size = new System.Drawing.Size(51, 27);
            mShift3.TabIndex = 13;
            mShift3.ValidatingType = typeof(System.DateTime);
            // 
            // txtShift3
            // 
            txtShift3.Location = new System.Drawing.Point(62, 6);
            txtShift3.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            txtShift3.MaxLength = 16;
            txtShift3.Name = "txtShift3";
            txtShift3.Size = new System.Drawing.Size(150, 27);
            txtShift3.TabIndex = 38;
            // 
            // pshift2
            // 
            pshift2.Controls.Add(mShift2);
            pshift2.Controls.Add(txtShift2);
            pshift2.Enabled = false;
            pshift2.Location = new System.Drawing.Point(52, 77);
            pshift2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            pshift2.Name = "pshift2";
            pshift2.Size = new System.Drawing.Size(216, 35);
            pshift2.TabIndex = 70;
            // 
            // mShift2
            // 
            mShift2.Location = new System.Drawing.Point(5, 6);
            mShift2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            mShift2.Mask = "90:00";
            mShift2.Name = "mShift2";
            mShift2.Size = new System.Drawing.Size(51, 27);
            mShift2.TabIndex = 13;
            mShift2.ValidatingType = typeof(System.DateTime);
            // 
            // txtShift2
            // 
            txtShift2.Location = new System.Drawing.Point(62, 6);
            txtShift2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            txtShift2.MaxLength = 16;
            txtShift2.Name = "txtShift2";
            txtShift2.Size = new System.Drawing.Size(150, 27);
            txtShift2.TabIndex = 37;
            // 
            // pshift1
            // 
            pshift1.Controls.Add(mShift1);
            pshift1.Controls.Add(txtShift1);
            pshift1.Enabled = false;
            pshift1.Location = new System.Drawing.Point(52, 38);
            pshift1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            pshift1.Name = "pshift1";
            pshift1.Size = new System.Drawing.Size(216, 35);
            pshift1.TabIndex = 69;
            // 
            // mShift1
            // 
            mShift1.Location = new System.Drawing.Point(5, 6);
            mShift1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            mShift1.Mask = "90:00";
            mShift1.Name = "mShift1";
            mShift1.Size = new System.Drawing.Size(51, 27);
            mShift1.TabIndex = 13;
            mShift1.ValidatingType = typeof(System.DateTime);
            // 
            // txtShift1
            // 
            txtShift1.Location = new System.Drawing.Point(62, 6);
            txtShift1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            txtShift1.MaxLength = 16;
            txtShift1.Name = "txtShift1";
            txtShift1.Size = new System.Drawing.Size(150, 27);
            txtShift1.TabIndex = 36;
            // 
            // cbShift4
            // 
            cbShift4.AutoSize = true;
            cbShift4.Location = new System.Drawing.Point(16, 162);
            cbShift4.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            cbShift4.Name = "cbShift4";
            cbShift4.Size = new System.Drawing.Size(38, 21);
            cbShift4.TabIndex = 68;
            cbShift4.Text = "4";
            cbShift4.UseVisualStyleBackColor = true;
            cbShift4.CheckedChanged += new System.EventHandler(cbShift1_CheckedChanged);
            // 
            // cbShift3
            // 
            cbShift3.AutoSize = true;
            cbShift3.Location = new System.Drawing.Point(16, 124);
            cbShift3.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            cbShift3.Name = "cbShift3";
            cbShift3.Size = new System.Drawing.Size(38, 21);
            cbShift3.TabIndex = 67;
            cbShift3.Text = "3";
            cbShift3.UseVisualStyleBackColor = true;
            cbShift3.CheckedChanged += new System.EventHandler(cbShift1_CheckedChanged);
            // 
            // cbShift1
            // 
            cbShift1.AutoSize = true;
            cbShift1.Location = new System.Drawing.Point(16, 46);
            cbShift1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            cbShift1.Name = "cbShift1";
            cbShift1.Size = new System.Drawing.Size(38, 21);
            cbShift1.TabIndex = 65;
            cbShift1.Text = "1";
            cbShift1.UseVisualStyleBackColor = true;
            cbShift1.CheckedChanged += new System.EventHandler(cbShift1_CheckedChanged);
            // 
            // toolStrip6
            // 
            toolStrip6.ImageScalingSize = new System.Drawing.Size(20, 20);
            toolStrip6.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { tsbGetAttendTime, tsbSetAttendTime });
            toolStrip6.Location = new System.Drawing.Point(3, 3);
            toolStrip6.Name = "toolStrip6";
            toolStrip6.Size = new System.Drawing.Size(1124, 27);
            toolStrip6.TabIndex = 111;
            toolStrip6.Text = "toolStrip6";
            // 
            // tsbGetAttendTime
            // 
            tsbGetAttendTime.Font = new System.Drawing.Font("新細明體", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            tsbGetAttendTime.Image = Resources.btnGet;
            tsbGetAttendTime.ImageTransparentColor = System.Drawing.Color.Magenta;
            tsbGetAttendTime.Name = "tsbGetAttendTime";
            tsbGetAttendTime.Size = new System.Drawing.Size(66, 24);
            tsbGetAttendTime.Text = "讀取";
            tsbGetAttendTime.Click += new System.EventHandler(tsbGetTime_Click);
            // 
            // tsbSetAttendTime
            // 
            tsbSetAttendTime.Font = new System.Drawing.Font("新細明體", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            tsbSetAttendTime.Image = Resources.btnSet;
            tsbSetAttendTime.ImageTransparentColor = System.Drawing.Color.Magenta;
            tsbSetAttendTime.Name = "tsbSetAttendTime";
            tsbSetAttendTime.Size = new System.Drawing.Size(66, 24);
            tsbSetAttendTime.Text = "設定";
            tsbSetAttendTime.Click += new System.EventHandler(tsbSetTime_Click);
            // 
            // toolStrip1
            // 
            toolStrip1.Font = new System.Drawing.Font("新細明體", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            toolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { toolStripLabel1 });
            toolStrip1.Location = new System.Drawing.Point(0, 0);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Size = new System.Drawing.Size(1138, 25);
            toolStrip1.TabIndex = 1;
            toolStrip1.Text = "toolStrip1";
            // 
            // toolStripLabel1
            // 
            toolStripLabel1.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            toolStripLabel1.ForeColor = System.Drawing.Color.Red;
            toolStripLabel1.Name = "toolStripLabel1";
            toolStripLabel1.Size = new System.Drawing.Size(142, 22);
            toolStripLabel1.Text = "toolStripLabel1";
            // 
            // DeviceSettingsForm
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            ClientSize = new System.Drawing.Size(1138, 720);
            Controls.Add(tabControl1);
            Controls.Add(toolStrip1);
            Margin = new System.Windows.Forms.Padding(6);
            Name = "frmHAC990";
            StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            Text = "frmHAC990";
            Load += new System.EventHandler(frmHAC990_Load);
            Shown += new System.EventHandler(frmHAC990_Shown);
            tabControl1.ResumeLayout(false);
            tabFunctionSet.ResumeLayout(false);
            tabFunctionSet.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(uni2001)).EndInit();
            toolStrip2.ResumeLayout(false);
            toolStrip2.PerformLayout();
            tabSystemParam.ResumeLayout(false);
            tabSystemParam.PerformLayout();
            grpQREncrypt.ResumeLayout(false);
            grpQREncrypt.PerformLayout();
            grpQRPreview.ResumeLayout(false);
            grpQRPreview.PerformLayout();
            grpQREnable.ResumeLayout(false);
            grpQREnable.PerformLayout();
            toolStrip3.ResumeLayout(false);
            toolStrip3.PerformLayout();
            groupUIParam.ResumeLayout(false);
            groupDate.ResumeLayout(false);
            groupDate.PerformLayout();
            groupKeyboard.ResumeLayout(false);
            groupKeyboard.PerformLayout();
            groupVolume.ResumeLayout(false);
            groupVolume.PerformLayout();
            groupCardDisplay.ResumeLayout(false);
            groupCardDisplay.PerformLayout();
            groupLCD.ResumeLayout(false);
            groupLCD.PerformLayout();
            groupLockFunctionKey.ResumeLayout(false);
            groupLockFunctionKey.PerformLayout();
            groupNumberLock.ResumeLayout(false);
            groupNumberLock.PerformLayout();
            groupLanguage.ResumeLayout(false);
            groupLanguage.PerformLayout();
            groupDisplayTime.ResumeLayout(false);
            (uni2007_06).EndInit();
            tabDoorParam.ResumeLayout(false);
            tabDoorParam.PerformLayout();
            groupDoorControl.ResumeLayout(false);
            groupDoorControl.PerformLayout();
            (uni2107_19).EndInit();
            groupSlaveReader.ResumeLayout(false);
            groupSlaveReader.PerformLayout();
            groupCardMode.ResumeLayout(false);
            groupCardMode.PerformLayout();
            toolStrip4.ResumeLayout(false);
            toolStrip4.PerformLayout();
            groupDoorIOParam.ResumeLayout(false);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            (uni2104_07).EndInit();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            groupRelayAction.ResumeLayout(false);
            groupRelayAction.PerformLayout();
            (uni2104_09_1).EndInit();
            groupAlarmAction.ResumeLayout(false);
            groupAlarmAction.PerformLayout();
            (input3ValueUpDown).EndInit();
            groupDoorAction.ResumeLayout(false);
            groupDoorAction.PerformLayout();
            (input2ValueUpDown).EndInit();
            tabTimeParam.ResumeLayout(false);
            tabTimeParam.PerformLayout();
            groupTimeAttendanceParameters.ResumeLayout(false);
            groupTimeAttendanceParameters.PerformLayout();
            uni2504.ResumeLayout(false);
            uni2504.PerformLayout();
            groupAlarmTime.ResumeLayout(false);
            groupAlarmTime.PerformLayout();
            pbell8.ResumeLayout(false);
            pbell8.PerformLayout();
            (nBell8).EndInit();
            pbell7.ResumeLayout(false);
            pbell7.PerformLayout();
            (nBell7).EndInit();
            pbell6.ResumeLayout(false);
            pbell6.PerformLayout();
            (nBell6).EndInit();
            pbell5.ResumeLayout(false);
            pbell5.PerformLayout();
            (nBell5).EndInit();
            pbell4.ResumeLayout(false);
            pbell4.PerformLayout();
            (nBell4).EndInit();
            pbell3.ResumeLayout(false);
            pbell3.PerformLayout();
            (nBell3).EndInit();
            pbell2.ResumeLayout(false);
            pbell2.PerformLayout();
            (nBell2).EndInit();
            pbell1.ResumeLayout(false);
            pbell1.PerformLayout();
            (nBell1).EndInit();
            groupDuty.ResumeLayout(false);
            groupDuty.PerformLayout();
            (ndShift8).EndInit();
            (ndShift7).EndInit();
            (ndShift6).EndInit();
            (ndShift5).EndInit();
            (ndShift4).EndInit();
            (ndShift3).EndInit();
            (ndShift2).EndInit();
            (ndShift1).EndInit();
            pshift8.ResumeLayout(false);
            pshift8.PerformLayout();
            pshift7.ResumeLayout(false);
            pshift7.PerformLayout();
            pshift6.ResumeLayout(false);
            pshift6.PerformLayout();
            pshift5.ResumeLayout(false);
            pshift5.PerformLayout();
            pshift4.ResumeLayout(false);
            pshift4.PerformLayout();
            pshift3.ResumeLayout(false);
            pshift3.PerformLayout();
            pshift2.ResumeLayout(false);
            pshift2.PerformLayout();
            pshift1.ResumeLayout(false);
            pshift1.PerformLayout();
            toolStrip6.ResumeLayout(false);
            toolStrip6.PerformLayout();
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabFunctionSet;
        private System.Windows.Forms.Button btnDateTime;
        private System.Windows.Forms.Button btnPcDateTime;
        private System.Windows.Forms.Button btnMyDateTime;
        private System.Windows.Forms.DateTimePicker dtDevcieTime;
        private System.Windows.Forms.Label lblTDateTime;
        private System.Windows.Forms.TextBox txtTimeZone;
        private System.Windows.Forms.Label lblTimeZone;
        private System.Windows.Forms.TextBox txtNTPServer;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbNTPZone;
        private System.Windows.Forms.Button btnSetNTP;
        private System.Windows.Forms.CheckBox chkNTPSync;
        private System.Windows.Forms.Button btnSyncEventCode;
        private System.Windows.Forms.TextBox txtEventCode;
        private System.Windows.Forms.Button btnSaveIDPW;
        private System.Windows.Forms.TextBox txtLoginPW;
        private System.Windows.Forms.Label lblLoginPW;
        private System.Windows.Forms.TextBox txtLoginID;
        private System.Windows.Forms.Label lblLoginID;
        private System.Windows.Forms.DataGridView uni2001;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripButton tsbGetInfo;
        private System.Windows.Forms.ToolStripButton tsbGetSysInfo;
        private System.Windows.Forms.TabPage tabSystemParam;
        private System.Windows.Forms.GroupBox grpQREncrypt;
        private System.Windows.Forms.RadioButton rbQREncrypt1;
        private System.Windows.Forms.RadioButton rbQREncrypt0;
        private System.Windows.Forms.GroupBox grpQRPreview;
        private System.Windows.Forms.RadioButton rbQRPreview1;
        private System.Windows.Forms.RadioButton rbQRPreview0;
        private System.Windows.Forms.GroupBox grpQREnable;
        private System.Windows.Forms.Label lblQREnable;
        private System.Windows.Forms.RadioButton rbQREnable1;
        private System.Windows.Forms.RadioButton rbQREnable0;
        private System.Windows.Forms.ToolStrip toolStrip3;
        private System.Windows.Forms.ToolStripButton tsbGetSysParam;
        private System.Windows.Forms.ToolStripButton tsbSetSysParam;
        private System.Windows.Forms.GroupBox groupUIParam;
        private System.Windows.Forms.GroupBox groupDate;
        private System.Windows.Forms.RadioButton uni2007_03_5;
        private System.Windows.Forms.RadioButton uni2007_03_4;
        private System.Windows.Forms.RadioButton uni2007_03_3;
        private System.Windows.Forms.RadioButton uni2007_03_2;
        private System.Windows.Forms.RadioButton uni2007_03_1;
        private System.Windows.Forms.RadioButton uni2007_03_0;
        private System.Windows.Forms.GroupBox groupKeyboard;
        private System.Windows.Forms.RadioButton uni2007_05_2;
        private System.Windows.Forms.RadioButton uni2007_05_1;
        private System.Windows.Forms.RadioButton uni2007_05_0;
        private System.Windows.Forms.GroupBox groupVolume;
        private System.Windows.Forms.RadioButton uni2007_0B_3;
        private System.Windows.Forms.RadioButton uni2007_0B_2;
        private System.Windows.Forms.RadioButton uni2007_0B_1;
        private System.Windows.Forms.RadioButton uni2007_0B_0;
        private System.Windows.Forms.GroupBox groupCardDisplay;
        private System.Windows.Forms.RadioButton uni2007_09_2;
        private System.Windows.Forms.RadioButton uni2007_09_1;
        private System.Windows.Forms.RadioButton uni2007_09_0;
        private System.Windows.Forms.GroupBox groupLCD;
        private System.Windows.Forms.RadioButton uni2007_04_2;
        private System.Windows.Forms.RadioButton uni2007_04_1;
        private System.Windows.Forms.RadioButton uni2007_04_0;
        private System.Windows.Forms.GroupBox groupLockFunctionKey;
        private System.Windows.Forms.RadioButton uni2007_08_1;
        private System.Windows.Forms.RadioButton uni2007_08_0;
        private System.Windows.Forms.GroupBox groupNumberLock;
        private System.Windows.Forms.RadioButton uni2007_07_1;
        private System.Windows.Forms.RadioButton uni2007_07_0;
        private System.Windows.Forms.GroupBox groupLanguage;
        private System.Windows.Forms.RadioButton uni2007_02_1;
        private System.Windows.Forms.RadioButton uni2007_02_0;
        private System.Windows.Forms.GroupBox groupDisplayTime;
        private System.Windows.Forms.Label uni2007_06_2;
        private System.Windows.Forms.NumericUpDown uni2007_06;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.TabPage tabDoorParam;
        private System.Windows.Forms.GroupBox groupDoorControl;
        private System.Windows.Forms.CheckBox uni2107_24;
        private System.Windows.Forms.CheckBox uni2107_23;
        private System.Windows.Forms.NumericUpDown uni2107_19;
        private System.Windows.Forms.TextBox uni2107_13;
        private System.Windows.Forms.TextBox uni2107_12;
        private System.Windows.Forms.TextBox uni2107_11;
        private System.Windows.Forms.GroupBox groupSlaveReader;
        private System.Windows.Forms.RadioButton uni2107_20_3;
        private System.Windows.Forms.RadioButton uni2107_20_2;
        private System.Windows.Forms.RadioButton uni2107_20_1;
        private System.Windows.Forms.RadioButton uni2107_20_0;
        private System.Windows.Forms.Label txt2107_19;
        private System.Windows.Forms.Label txt2107_13;
        private System.Windows.Forms.Label txt2107_12;
        private System.Windows.Forms.Label txt2107_11;
        private System.Windows.Forms.ComboBox uni2107_10;
        private System.Windows.Forms.Label txt2107_10;
        private System.Windows.Forms.ComboBox uni2107_09;
        private System.Windows.Forms.Label txt2107_09;
        private System.Windows.Forms.ComboBox uni2107_18;
        private System.Windows.Forms.Label txt2107_18;
        private System.Windows.Forms.ComboBox uni2107_06;
        private System.Windows.Forms.Label txt2107_06;
        private System.Windows.Forms.ComboBox uni2107_02;
        private System.Windows.Forms.Label txt2107_02;
        private System.Windows.Forms.CheckBox uni2107_14;
        private System.Windows.Forms.CheckBox uni2107_05;
        private System.Windows.Forms.CheckBox uni2107_04;
        private System.Windows.Forms.CheckBox uni2107_03;
        private System.Windows.Forms.GroupBox groupCardMode;
        private System.Windows.Forms.RadioButton uni2107_17_2;
        private System.Windows.Forms.RadioButton uni2107_17_1;
        private System.Windows.Forms.RadioButton uni2107_17_0;
        private System.Windows.Forms.ToolStrip toolStrip4;
        private System.Windows.Forms.ToolStripButton tsbGetDoor;
        private System.Windows.Forms.ToolStripButton tsbSetDoor;
        private System.Windows.Forms.ToolStripButton tsbGetDoorIOStatus;
        private System.Windows.Forms.GroupBox groupDoorIOParam;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox DoorDiscre_CBox;
        private System.Windows.Forms.Label groupCaseSenor;
        private System.Windows.Forms.Label DoorDiscre_Lab;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label DoorOpenSensor_Lab;
        private System.Windows.Forms.ComboBox uni2104_10;
        private System.Windows.Forms.ComboBox uni2104_06;
        private System.Windows.Forms.ComboBox uni2104_05;
        private System.Windows.Forms.Label DoorDetectTime_Lab;
        private System.Windows.Forms.ComboBox uni2104_08;
        private System.Windows.Forms.NumericUpDown uni2104_07;
        private System.Windows.Forms.Label CaseAlarmMode_Lab;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ComboBox relay1InOutBox;
        private System.Windows.Forms.ComboBox relay0InOutBox;
        private System.Windows.Forms.Label txt2107_22;
        private System.Windows.Forms.Label txt2107_21;
        private System.Windows.Forms.GroupBox groupRelayAction;
        private System.Windows.Forms.NumericUpDown uni2104_09_1;
        private System.Windows.Forms.ComboBox uni2104_09;
        private System.Windows.Forms.Label txtRelayActionMode;
        private System.Windows.Forms.Label txtRelayActionTime;
        private System.Windows.Forms.GroupBox groupAlarmAction;
        private System.Windows.Forms.Label txtAlarmActionTime;
        private System.Windows.Forms.NumericUpDown input3ValueUpDown;
        private System.Windows.Forms.ComboBox input3ModeBox;
        private System.Windows.Forms.Label txtAlarmActionMode;
        private System.Windows.Forms.GroupBox groupDoorAction;
        private System.Windows.Forms.Label txtDoorActionTime;
        private System.Windows.Forms.NumericUpDown input2ValueUpDown;
        private System.Windows.Forms.ComboBox input2ModeBox;
        private System.Windows.Forms.Label txtDoorActionMode;
        private System.Windows.Forms.TabPage tabTimeParam;
        private System.Windows.Forms.GroupBox groupTimeAttendanceParameters;
        private System.Windows.Forms.ComboBox cbFaceMatch;
        private System.Windows.Forms.Label lblFacMatching;
        private System.Windows.Forms.ComboBox autoRecoverShiftBox;
        private System.Windows.Forms.Label RecordIllegal_Lab;
        private System.Windows.Forms.ComboBox cardRecordOverrideBox;
        private System.Windows.Forms.Label RelieveCode_Lab;
        private System.Windows.Forms.GroupBox uni2504;
        private System.Windows.Forms.Label lb_uni2504_000a;
        private System.Windows.Forms.Label lb_uni2504_0006;
        private System.Windows.Forms.Label lb_uni2504_0002;
        private System.Windows.Forms.ComboBox uni2504_0001;
        private System.Windows.Forms.Label lb_uni2504_0001_1;
        private System.Windows.Forms.ComboBox uni2504_0001_1;
        private System.Windows.Forms.Label lb_uni2504_0001_2;
        private System.Windows.Forms.GroupBox groupAlarmTime;
        private System.Windows.Forms.Button btnBell_4;
        private System.Windows.Forms.Button btnBell_3;
        private System.Windows.Forms.Button btnBell_2;
        private System.Windows.Forms.Button btnBell_1;
        private System.Windows.Forms.Panel pbell8;
        private System.Windows.Forms.CheckBox cbbell87;
        private System.Windows.Forms.CheckBox cbbell86;
        private System.Windows.Forms.CheckBox cbbell85;
        private System.Windows.Forms.CheckBox cbbell84;
        private System.Windows.Forms.CheckBox cbbell83;
        private System.Windows.Forms.CheckBox cbbell82;
        private System.Windows.Forms.CheckBox cbbell81;
        private System.Windows.Forms.NumericUpDown nBell8;
        private System.Windows.Forms.MaskedTextBox mBell8;
        private System.Windows.Forms.CheckBox cbBell8;
        private System.Windows.Forms.Panel pbell7;
        private System.Windows.Forms.CheckBox cbbell77;
        private System.Windows.Forms.CheckBox cbbell76;
        private System.Windows.Forms.CheckBox cbbell75;
        private System.Windows.Forms.CheckBox cbbell74;
        private System.Windows.Forms.CheckBox cbbell73;
        private System.Windows.Forms.CheckBox cbbell72;
        private System.Windows.Forms.CheckBox cbbell71;
        private System.Windows.Forms.NumericUpDown nBell7;
        private System.Windows.Forms.MaskedTextBox mBell7;
        private System.Windows.Forms.CheckBox cbBell7;
        private System.Windows.Forms.Panel pbell6;
        private System.Windows.Forms.CheckBox cbbell67;
        private System.Windows.Forms.CheckBox cbbell66;
        private System.Windows.Forms.CheckBox cbbell65;
        private System.Windows.Forms.CheckBox cbbell64;
        private System.Windows.Forms.CheckBox cbbell63;
        private System.Windows.Forms.CheckBox cbbell62;
        private System.Windows.Forms.CheckBox cbbell61;
        private System.Windows.Forms.NumericUpDown nBell6;
        private System.Windows.Forms.MaskedTextBox mBell6;
        private System.Windows.Forms.CheckBox cbBell6;
        private System.Windows.Forms.Panel pbell5;
        private System.Windows.Forms.CheckBox cbbell57;
        private System.Windows.Forms.CheckBox cbbell56;
        private System.Windows.Forms.CheckBox cbbell55;
        private System.Windows.Forms.CheckBox cbbell54;
        private System.Windows.Forms.CheckBox cbbell53;
        private System.Windows.Forms.CheckBox cbbell52;
        private System.Windows.Forms.CheckBox cbbell51;
        private System.Windows.Forms.NumericUpDown nBell5;
        private System.Windows.Forms.MaskedTextBox mBell5;
        private System.Windows.Forms.CheckBox cbBell5;
        private System.Windows.Forms.Panel pbell4;
        private System.Windows.Forms.CheckBox cbbell47;
        private System.Windows.Forms.CheckBox cbbell46;
        private System.Windows.Forms.CheckBox cbbell45;
        private System.Windows.Forms.CheckBox cbbell44;
        private System.Windows.Forms.CheckBox cbbell43;
        private System.Windows.Forms.CheckBox cbbell42;
        private System.Windows.Forms.CheckBox cbbell41;
        private System.Windows.Forms.NumericUpDown nBell4;
        private System.Windows.Forms.MaskedTextBox mBell4;
        private System.Windows.Forms.CheckBox cbBell4;
        private System.Windows.Forms.Panel pbell3;
        private System.Windows.Forms.CheckBox cbbell37;
        private System.Windows.Forms.CheckBox cbbell36;
        private System.Windows.Forms.CheckBox cbbell35;
        private System.Windows.Forms.CheckBox cbbell34;
        private System.Windows.Forms.CheckBox cbbell33;
        private System.Windows.Forms.CheckBox cbbell32;
        private System.Windows.Forms.CheckBox cbbell31;
        private System.Windows.Forms.NumericUpDown nBell3;
        private System.Windows.Forms.MaskedTextBox mBell3;
        private System.Windows.Forms.CheckBox cbBell3;
        private System.Windows.Forms.Panel pbell2;
        private System.Windows.Forms.CheckBox cbbell27;
        private System.Windows.Forms.CheckBox cbbell26;
        private System.Windows.Forms.CheckBox cbbell25;
        private System.Windows.Forms.CheckBox cbbell24;
        private System.Windows.Forms.CheckBox cbbell23;
        private System.Windows.Forms.CheckBox cbbell22;
        private System.Windows.Forms.CheckBox cbbell21;
        private System.Windows.Forms.NumericUpDown nBell2;
        private System.Windows.Forms.MaskedTextBox mBell2;
        private System.Windows.Forms.CheckBox cbBell2;
        private System.Windows.Forms.Label lbweek6;
        private System.Windows.Forms.Label lbweek5;
        private System.Windows.Forms.Label lbweek4;
        private System.Windows.Forms.Label lbweek3;
        private System.Windows.Forms.Label lbweek2;
        private System.Windows.Forms.Label lbweek1;
        private System.Windows.Forms.Label lbweek7;
        private System.Windows.Forms.Panel pbell1;
        private System.Windows.Forms.CheckBox cbbell17;
        private System.Windows.Forms.CheckBox cbbell16;
        private System.Windows.Forms.CheckBox cbbell15;
        private System.Windows.Forms.CheckBox cbbell14;
        private System.Windows.Forms.CheckBox cbbell13;
        private System.Windows.Forms.CheckBox cbbell12;
        private System.Windows.Forms.CheckBox cbbell11;
        private System.Windows.Forms.NumericUpDown nBell1;
        private System.Windows.Forms.MaskedTextBox mBell1;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.CheckBox cbBell1;
        private System.Windows.Forms.GroupBox groupDuty;
        private System.Windows.Forms.Button btnShift_4;
        private System.Windows.Forms.Button btnShift_3;
        private System.Windows.Forms.Button btnShift_2;
        private System.Windows.Forms.Button btnShift_1;
        private System.Windows.Forms.NumericUpDown ndShift8;
        private System.Windows.Forms.NumericUpDown ndShift7;
        private System.Windows.Forms.NumericUpDown ndShift6;
        private System.Windows.Forms.NumericUpDown ndShift5;
        private System.Windows.Forms.NumericUpDown ndShift4;
        private System.Windows.Forms.NumericUpDown ndShift3;
        private System.Windows.Forms.NumericUpDown ndShift2;
        private System.Windows.Forms.Label lblShiftCode;
        private System.Windows.Forms.NumericUpDown ndShift1;
        private System.Windows.Forms.CheckBox cbShift7;
        private System.Windows.Forms.CheckBox cbShift8;
        private System.Windows.Forms.Panel pshift8;
        private System.Windows.Forms.TextBox txtShift8;
        private System.Windows.Forms.MaskedTextBox mShift8;
        private System.Windows.Forms.CheckBox cbShift6;
        private System.Windows.Forms.Panel pshift7;
        private System.Windows.Forms.TextBox txtShift7;
        private System.Windows.Forms.MaskedTextBox mShift7;
        private System.Windows.Forms.CheckBox cbShift5;
        private System.Windows.Forms.Panel pshift6;
        private System.Windows.Forms.MaskedTextBox mShift6;
        private System.Windows.Forms.TextBox txtShift6;
        private System.Windows.Forms.Panel pshift5;
        private System.Windows.Forms.MaskedTextBox mShift5;
        private System.Windows.Forms.TextBox txtShift5;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.CheckBox cbShift2;
        private System.Windows.Forms.Panel pshift4;
        private System.Windows.Forms.MaskedTextBox mShift4;
        private System.Windows.Forms.TextBox txtShift4;
        private System.Windows.Forms.Panel pshift3;
        private System.Windows.Forms.MaskedTextBox mShift3;
        private System.Windows.Forms.TextBox txtShift3;
        private System.Windows.Forms.Panel pshift2;
        private System.Windows.Forms.MaskedTextBox mShift2;
        private System.Windows.Forms.TextBox txtShift2;
        private System.Windows.Forms.Panel pshift1;
        private System.Windows.Forms.MaskedTextBox mShift1;
        private System.Windows.Forms.TextBox txtShift1;
        private System.Windows.Forms.CheckBox cbShift4;
        private System.Windows.Forms.CheckBox cbShift3;
        private System.Windows.Forms.CheckBox cbShift1;
        private System.Windows.Forms.ToolStrip toolStrip6;
        private System.Windows.Forms.ToolStripButton tsbGetAttendTime;
        private System.Windows.Forms.ToolStripButton tsbSetAttendTime;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
    }
}
