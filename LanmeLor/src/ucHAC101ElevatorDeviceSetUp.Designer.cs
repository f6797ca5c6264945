namespace LanmeLor
{
    partial class ucHAC101ElevatorDeviceSetUp
    {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region 元件設計工具產生的程式碼

        private void InitializeComponent()
        {
            this.tsMain = new System.Windows.Forms.ToolStrip();
            this.tsbNewDevice = new System.Windows.Forms.ToolStripButton();
            this.tsbEdit = new System.Windows.Forms.ToolStripButton();
            this.tsbDelete = new System.Windows.Forms.ToolStripButton();
            this.tsbSave = new System.Windows.Forms.ToolStripButton();
            this.stbCancel = new System.Windows.Forms.ToolStripButton();
            this.tsbSort = new System.Windows.Forms.ToolStripButton();
            this.tsbDataRead = new System.Windows.Forms.ToolStripButton();
            this.tsbDataDownLoad = new System.Windows.Forms.ToolStripButton();
            this.tsbGetTime = new System.Windows.Forms.ToolStripButton();
            this.tsbGetInfo = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.tvwOSL9603 = new System.Windows.Forms.TreeView();
            this.tbcDeviceValue = new System.Windows.Forms.TabControl();
            this.tpgDevice = new System.Windows.Forms.TabPage();
            this.tpgFloor = new System.Windows.Forms.TabPage();
            this.tpgSystem = new System.Windows.Forms.TabPage();
            this.tpgDoor = new System.Windows.Forms.TabPage();
            this.lblDeployDeviceId = new System.Windows.Forms.Label();
            this.txtDeployDeviceId = new System.Windows.Forms.TextBox();
            this.lblDeployDeviceName = new System.Windows.Forms.Label();
            this.txtDeployDeviceName = new System.Windows.Forms.TextBox();
            this.lblDeployDevice_No = new System.Windows.Forms.Label();
            this.txtDeployDevice_No = new System.Windows.Forms.TextBox();
            this.lblDevice_Type = new System.Windows.Forms.Label();
            this.txtDevice_Type = new System.Windows.Forms.TextBox();
            this.ucConnType1 = new ClassLibraryGroup.DraromexUC.ucConnType();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.btnMyDateTime = new System.Windows.Forms.Button();
            this.btnPcDateTime = new System.Windows.Forms.Button();
            this.btnDateTime = new System.Windows.Forms.Button();
            this.uni2001 = new System.Windows.Forms.DataGridView();
            this.tsFloor = new System.Windows.Forms.ToolStrip();
            this.tsbGetFloorTool = new System.Windows.Forms.ToolStripButton();
            this.tsbSetFloorTool = new System.Windows.Forms.ToolStripButton();
            this.tsbSetEleCTRLTool = new System.Windows.Forms.ToolStripButton();
            this.tsbSelAll = new System.Windows.Forms.ToolStripButton();
            this.tsbSelNone = new System.Windows.Forms.ToolStripButton();
            this.uni2601_03_0 = new System.Windows.Forms.RadioButton();
            this.uni2601_03_1 = new System.Windows.Forms.RadioButton();
            this.dgvFloorControl = new System.Windows.Forms.DataGridView();
            this.id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.iFloor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.iFloorName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IsUse = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.IsControled = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.IsHolidayControl = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.tsSystem = new System.Windows.Forms.ToolStrip();
            this.tsbGetSysParam = new System.Windows.Forms.ToolStripButton();
            this.tsbSetSysParam = new System.Windows.Forms.ToolStripButton();
            this.groupLanguage = new System.Windows.Forms.GroupBox();
            this.uni2007_02_0 = new System.Windows.Forms.RadioButton();
            this.uni2007_02_1 = new System.Windows.Forms.RadioButton();
            this.uni2007_02_2 = new System.Windows.Forms.RadioButton();
            this.grp2007_03 = new System.Windows.Forms.GroupBox();
            this.uni2007_03_0 = new System.Windows.Forms.RadioButton();
            this.uni2007_03_1 = new System.Windows.Forms.RadioButton();
            this.uni2007_03_2 = new System.Windows.Forms.RadioButton();
            this.uni2007_03_3 = new System.Windows.Forms.RadioButton();
            this.uni2007_03_4 = new System.Windows.Forms.RadioButton();
            this.uni2007_03_5 = new System.Windows.Forms.RadioButton();
            this.grp2007_04 = new System.Windows.Forms.GroupBox();
            this.uni2007_04_0 = new System.Windows.Forms.RadioButton();
            this.uni2007_04_1 = new System.Windows.Forms.RadioButton();
            this.uni2007_04_2 = new System.Windows.Forms.RadioButton();
            this.grp2007_07 = new System.Windows.Forms.GroupBox();
            this.uni2007_07_0 = new System.Windows.Forms.RadioButton();
            this.uni2007_07_1 = new System.Windows.Forms.RadioButton();
            this.grp2007_08 = new System.Windows.Forms.GroupBox();
            this.uni2007_08_0 = new System.Windows.Forms.RadioButton();
            this.uni2007_08_1 = new System.Windows.Forms.RadioButton();
            this.grp2007_09 = new System.Windows.Forms.GroupBox();
            this.uni2007_09_0 = new System.Windows.Forms.RadioButton();
            this.uni2007_09_1 = new System.Windows.Forms.RadioButton();
            this.uni2007_09_2 = new System.Windows.Forms.RadioButton();
            this.grp2007_0B = new System.Windows.Forms.GroupBox();
            this.uni2007_0B_0 = new System.Windows.Forms.RadioButton();
            this.uni2007_0B_1 = new System.Windows.Forms.RadioButton();
            this.uni2007_0B_2 = new System.Windows.Forms.RadioButton();
            this.uni2007_0B_3 = new System.Windows.Forms.RadioButton();
            this.lbl2007_06 = new System.Windows.Forms.Label();
            this.uni2007_06 = new System.Windows.Forms.NumericUpDown();
            this.tsDoor = new System.Windows.Forms.ToolStrip();
            this.tsbGetDoor = new System.Windows.Forms.ToolStripButton();
            this.tsbSetDoor = new System.Windows.Forms.ToolStripButton();
            this.tsbGetDoorIOStatus = new System.Windows.Forms.ToolStripButton();
            this.lbl2104_02_1 = new System.Windows.Forms.Label();
            this.uni2104_02_1 = new System.Windows.Forms.NumericUpDown();
            this.lbl2104_03_0 = new System.Windows.Forms.Label();
            this.uni2104_03_0 = new System.Windows.Forms.ComboBox();
            this.lbl2104_03_1 = new System.Windows.Forms.Label();
            this.uni2104_03_1 = new System.Windows.Forms.NumericUpDown();
            this.lbl2104_05 = new System.Windows.Forms.Label();
            this.uni2104_05 = new System.Windows.Forms.ComboBox();
            this.lbl2104_06 = new System.Windows.Forms.Label();
            this.uni2104_06 = new System.Windows.Forms.ComboBox();
            this.lbl2104_07 = new System.Windows.Forms.Label();
            this.uni2104_07 = new System.Windows.Forms.NumericUpDown();
            this.lbl2104_08 = new System.Windows.Forms.Label();
            this.uni2104_08 = new System.Windows.Forms.ComboBox();
            this.lbl2107_02 = new System.Windows.Forms.Label();
            this.uni2107_02 = new System.Windows.Forms.ComboBox();
            this.lbl2107_06 = new System.Windows.Forms.Label();
            this.uni2107_06 = new System.Windows.Forms.ComboBox();
            this.lbl2107_09 = new System.Windows.Forms.Label();
            this.uni2107_09 = new System.Windows.Forms.ComboBox();
            this.lbl2107_10 = new System.Windows.Forms.Label();
            this.uni2107_10 = new System.Windows.Forms.ComboBox();
            this.lbl2107_18 = new System.Windows.Forms.Label();
            this.uni2107_18 = new System.Windows.Forms.ComboBox();
            this.lbl2107_11 = new System.Windows.Forms.Label();
            this.uni2107_11 = new System.Windows.Forms.TextBox();
            this.lbl2107_12 = new System.Windows.Forms.Label();
            this.uni2107_12 = new System.Windows.Forms.TextBox();
            this.lbl2107_13 = new System.Windows.Forms.Label();
            this.uni2107_13 = new System.Windows.Forms.TextBox();
            this.lbl2107_19 = new System.Windows.Forms.Label();
            this.uni2107_19 = new System.Windows.Forms.NumericUpDown();
            this.uni2107_03 = new System.Windows.Forms.CheckBox();
            this.uni2107_04 = new System.Windows.Forms.CheckBox();
            this.uni2107_05 = new System.Windows.Forms.CheckBox();
            this.uni2107_14 = new System.Windows.Forms.CheckBox();
            this.uni2107_15 = new System.Windows.Forms.CheckBox();
            this.uni2107_16 = new System.Windows.Forms.CheckBox();
            this.grp2107_17 = new System.Windows.Forms.GroupBox();
            this.uni2107_17_0 = new System.Windows.Forms.RadioButton();
            this.uni2107_17_1 = new System.Windows.Forms.RadioButton();
            this.uni2107_17_2 = new System.Windows.Forms.RadioButton();
            this.grp2107_20 = new System.Windows.Forms.GroupBox();
            this.uni2107_20_0 = new System.Windows.Forms.RadioButton();
            this.uni2107_20_1 = new System.Windows.Forms.RadioButton();
            this.uni2107_20_2 = new System.Windows.Forms.RadioButton();
            this.uni2107_20_3 = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // tsMain
            this.tsMain.Name = "tsMain";
            this.tsbNewDevice.Name = "tsbNewDevice";
            this.tsbNewDevice.Text = "tsbNewDevice";
            this.tsbNewDevice.Click += new System.EventHandler(this.tsbNewDevice_Click);
            this.tsMain.Items.Add(this.tsbNewDevice);
            this.tsbEdit.Name = "tsbEdit";
            this.tsbEdit.Text = "tsbEdit";
            this.tsbEdit.Click += new System.EventHandler(this.tsbEdit_Click);
            this.tsMain.Items.Add(this.tsbEdit);
            this.tsbDelete.Name = "tsbDelete";
            this.tsbDelete.Text = "tsbDelete";
            this.tsbDelete.Click += new System.EventHandler(this.tspBtnDelete_Click);
            this.tsMain.Items.Add(this.tsbDelete);
            this.tsbSave.Name = "tsbSave";
            this.tsbSave.Text = "tsbSave";
            this.tsbSave.Click += new System.EventHandler(this.tsbSave_Click);
            this.tsMain.Items.Add(this.tsbSave);
            this.stbCancel.Name = "stbCancel";
            this.stbCancel.Text = "stbCancel";
            this.stbCancel.Click += new System.EventHandler(this.stbCancel_Click);
            this.tsMain.Items.Add(this.stbCancel);
            this.tsbSort.Name = "tsbSort";
            this.tsbSort.Text = "tsbSort";
            this.tsbSort.Click += new System.EventHandler(this.tsbSort_Click);
            this.tsMain.Items.Add(this.tsbSort);
            this.tsbDataRead.Name = "tsbDataRead";
            this.tsbDataRead.Text = "tsbDataRead";
            this.tsMain.Items.Add(this.tsbDataRead);
            this.tsbDataDownLoad.Name = "tsbDataDownLoad";
            this.tsbDataDownLoad.Text = "tsbDataDownLoad";
            this.tsMain.Items.Add(this.tsbDataDownLoad);
            this.tsbGetTime.Name = "tsbGetTime";
            this.tsbGetTime.Text = "tsbGetTime";
            this.tsbGetTime.Click += new System.EventHandler(this.tsbGetTime_Click);
            this.tsMain.Items.Add(this.tsbGetTime);
            this.tsbGetInfo.Name = "tsbGetInfo";
            this.tsbGetInfo.Text = "tsbGetInfo";
            this.tsbGetInfo.Click += new System.EventHandler(this.tsbGetInfo_Click);
            this.tsMain.Items.Add(this.tsbGetInfo);
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Text = "toolStripButton1";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            this.tsMain.Items.Add(this.toolStripButton1);
            // tvwOSL9603
            this.tvwOSL9603.Name = "tvwOSL9603";
            this.tvwOSL9603.Dock = System.Windows.Forms.DockStyle.Left;
            this.tvwOSL9603.Width = 200;
            this.tvwOSL9603.HideSelection = false;
            this.tvwOSL9603.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvwOSL9603_AfterSelect);
            // tbcDeviceValue
            this.tbcDeviceValue.Name = "tbcDeviceValue";
            this.tbcDeviceValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbcDeviceValue.TabIndexChanged += new System.EventHandler(this.tbcDeviceValue_TabIndexChanged);
            // tpgDevice
            this.tpgDevice.Name = "tpgDevice";
            this.tpgDevice.Text = "tpgDevice";
            this.tbcDeviceValue.Controls.Add(this.tpgDevice);
            // tpgFloor
            this.tpgFloor.Name = "tpgFloor";
            this.tpgFloor.Text = "tpgFloor";
            this.tbcDeviceValue.Controls.Add(this.tpgFloor);
            // tpgSystem
            this.tpgSystem.Name = "tpgSystem";
            this.tpgSystem.Text = "tpgSystem";
            this.tbcDeviceValue.Controls.Add(this.tpgSystem);
            // tpgDoor
            this.tpgDoor.Name = "tpgDoor";
            this.tpgDoor.Text = "tpgDoor";
            this.tbcDeviceValue.Controls.Add(this.tpgDoor);
            // lblDeployDeviceId
            this.lblDeployDeviceId.Name = "lblDeployDeviceId";
            this.lblDeployDeviceId.SetBounds(8, 11, 120, 20);
            this.lblDeployDeviceId.Text = "lblDeployDeviceId";
            this.tpgDevice.Controls.Add(this.lblDeployDeviceId);
            // txtDeployDeviceId
            this.txtDeployDeviceId.Name = "txtDeployDeviceId";
            this.txtDeployDeviceId.SetBounds(132, 8, 180, 24);
            this.txtDeployDeviceId.ReadOnly = true;
            this.tpgDevice.Controls.Add(this.txtDeployDeviceId);
            // lblDeployDeviceName
            this.lblDeployDeviceName.Name = "lblDeployDeviceName";
            this.lblDeployDeviceName.SetBounds(8, 41, 120, 20);
            this.lblDeployDeviceName.Text = "lblDeployDeviceName";
            this.tpgDevice.Controls.Add(this.lblDeployDeviceName);
            // txtDeployDeviceName
            this.txtDeployDeviceName.Name = "txtDeployDeviceName";
            this.txtDeployDeviceName.SetBounds(132, 38, 180, 24);
            this.txtDeployDeviceName.ReadOnly = true;
            this.tpgDevice.Controls.Add(this.txtDeployDeviceName);
            // lblDeployDevice_No
            this.lblDeployDevice_No.Name = "lblDeployDevice_No";
            this.lblDeployDevice_No.SetBounds(8, 71, 120, 20);
            this.lblDeployDevice_No.Text = "lblDeployDevice_No";
            this.tpgDevice.Controls.Add(this.lblDeployDevice_No);
            // txtDeployDevice_No
            this.txtDeployDevice_No.Name = "txtDeployDevice_No";
            this.txtDeployDevice_No.SetBounds(132, 68, 180, 24);
            this.txtDeployDevice_No.ReadOnly = true;
            this.tpgDevice.Controls.Add(this.txtDeployDevice_No);
            // lblDevice_Type
            this.lblDevice_Type.Name = "lblDevice_Type";
            this.lblDevice_Type.SetBounds(8, 101, 120, 20);
            this.lblDevice_Type.Text = "lblDevice_Type";
            this.tpgDevice.Controls.Add(this.lblDevice_Type);
            // txtDevice_Type
            this.txtDevice_Type.Name = "txtDevice_Type";
            this.txtDevice_Type.SetBounds(132, 98, 180, 24);
            this.txtDevice_Type.ReadOnly = true;
            this.tpgDevice.Controls.Add(this.txtDevice_Type);
            // ucConnType1
            this.ucConnType1.Name = "ucConnType1";
            this.ucConnType1.SetBounds(8, 128, 360, 96);
            this.tpgDevice.Controls.Add(this.ucConnType1);
            // dateTimePicker1
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.SetBounds(8, 232, 200, 24);
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker1.CustomFormat = "yyyy/MM/dd HH:mm:ss";
            this.tpgDevice.Controls.Add(this.dateTimePicker1);
            // btnMyDateTime
            this.btnMyDateTime.Name = "btnMyDateTime";
            this.btnMyDateTime.SetBounds(216, 232, 100, 26);
            this.btnMyDateTime.Text = "btnMyDateTime";
            this.btnMyDateTime.Click += new System.EventHandler(this.btnMyDateTime_Click);
            this.tpgDevice.Controls.Add(this.btnMyDateTime);
            // btnPcDateTime
            this.btnPcDateTime.Name = "btnPcDateTime";
            this.btnPcDateTime.SetBounds(324, 232, 100, 26);
            this.btnPcDateTime.Text = "btnPcDateTime";
            this.btnPcDateTime.Click += new System.EventHandler(this.btnPcDateTime_Click);
            this.tpgDevice.Controls.Add(this.btnPcDateTime);
            // btnDateTime
            this.btnDateTime.Name = "btnDateTime";
            this.btnDateTime.SetBounds(432, 232, 100, 26);
            this.btnDateTime.Text = "btnDateTime";
            this.btnDateTime.Click += new System.EventHandler(this.btnDateTime_Click);
            this.tpgDevice.Controls.Add(this.btnDateTime);
            // uni2001
            this.uni2001.Name = "uni2001";
            this.uni2001.SetBounds(8, 266, 560, 220);
            this.uni2001.ReadOnly = true;
            this.uni2001.AllowUserToAddRows = false;
            this.uni2001.RowHeadersVisible = false;
            this.tpgDevice.Controls.Add(this.uni2001);
            // tsFloor
            this.tsFloor.Name = "tsFloor";
            this.tpgFloor.Controls.Add(this.tsFloor);
            this.tsbGetFloorTool.Name = "tsbGetFloorTool";
            this.tsbGetFloorTool.Text = "tsbGetFloorTool";
            this.tsbGetFloorTool.Click += new System.EventHandler(this.tsbGetFloorTool_Click);
            this.tsFloor.Items.Add(this.tsbGetFloorTool);
            this.tsbSetFloorTool.Name = "tsbSetFloorTool";
            this.tsbSetFloorTool.Text = "tsbSetFloorTool";
            this.tsbSetFloorTool.Click += new System.EventHandler(this.tsbSetFloorTool_Click);
            this.tsFloor.Items.Add(this.tsbSetFloorTool);
            this.tsbSetEleCTRLTool.Name = "tsbSetEleCTRLTool";
            this.tsbSetEleCTRLTool.Text = "tsbSetEleCTRLTool";
            this.tsbSetEleCTRLTool.Click += new System.EventHandler(this.tsbSetEleCTRLTool_Click);
            this.tsFloor.Items.Add(this.tsbSetEleCTRLTool);
            this.tsbSelAll.Name = "tsbSelAll";
            this.tsbSelAll.Text = "tsbSelAll";
            this.tsbSelAll.Click += new System.EventHandler(this.tsbSelAll_Click);
            this.tsFloor.Items.Add(this.tsbSelAll);
            this.tsbSelNone.Name = "tsbSelNone";
            this.tsbSelNone.Text = "tsbSelNone";
            this.tsbSelNone.Click += new System.EventHandler(this.tsbSelNone_Click);
            this.tsFloor.Items.Add(this.tsbSelNone);
            // uni2601_03_0
            this.uni2601_03_0.Name = "uni2601_03_0";
            this.uni2601_03_0.SetBounds(8, 32, 120, 24);
            this.uni2601_03_0.Text = "uni2601_03_0";
            this.uni2601_03_0.Checked = true;
            this.uni2601_03_0.CheckedChanged += new System.EventHandler(this.uni2601_03_0_CheckedChanged);
            this.tpgFloor.Controls.Add(this.uni2601_03_0);
            // uni2601_03_1
            this.uni2601_03_1.Name = "uni2601_03_1";
            this.uni2601_03_1.SetBounds(136, 32, 120, 24);
            this.uni2601_03_1.Text = "uni2601_03_1";
            this.uni2601_03_1.CheckedChanged += new System.EventHandler(this.uni2601_03_0_CheckedChanged);
            this.tpgFloor.Controls.Add(this.uni2601_03_1);
            // dgvFloorControl
            this.dgvFloorControl.Name = "dgvFloorControl";
            this.dgvFloorControl.SetBounds(8, 60, 600, 420);
            this.dgvFloorControl.AllowUserToAddRows = false;
            this.dgvFloorControl.AllowUserToDeleteRows = false;
            this.dgvFloorControl.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.dgvFloorControl.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_CellClick);
            this.dgvFloorControl.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvFloorControl_CellContentClick);
            this.dgvFloorControl.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvFloorControl_DataError);
            this.tpgFloor.Controls.Add(this.dgvFloorControl);
            this.id.Name = "id";
            this.id.HeaderText = "id";
            this.dgvFloorControl.Columns.Add(this.id);
            this.iFloor.Name = "iFloor";
            this.iFloor.HeaderText = "iFloor";
            this.iFloor.ReadOnly = true;
            this.dgvFloorControl.Columns.Add(this.iFloor);
            this.iFloorName.Name = "iFloorName";
            this.iFloorName.HeaderText = "iFloorName";
            this.dgvFloorControl.Columns.Add(this.iFloorName);
            this.IsUse.Name = "IsUse";
            this.IsUse.HeaderText = "IsUse";
            this.IsUse.TrueValue = "1";
            this.IsUse.FalseValue = "0";
            this.dgvFloorControl.Columns.Add(this.IsUse);
            this.IsControled.Name = "IsControled";
            this.IsControled.HeaderText = "IsControled";
            this.dgvFloorControl.Columns.Add(this.IsControled);
            this.IsHolidayControl.Name = "IsHolidayControl";
            this.IsHolidayControl.HeaderText = "IsHolidayControl";
            this.IsHolidayControl.TrueValue = "1";
            this.IsHolidayControl.FalseValue = "0";
            this.dgvFloorControl.Columns.Add(this.IsHolidayControl);
            // tsSystem
            this.tsSystem.Name = "tsSystem";
            this.tpgSystem.Controls.Add(this.tsSystem);
            this.tsbGetSysParam.Name = "tsbGetSysParam";
            this.tsbGetSysParam.Text = "tsbGetSysParam";
            this.tsbGetSysParam.Click += new System.EventHandler(this.tsbGetSysParam_Click);
            this.tsSystem.Items.Add(this.tsbGetSysParam);
            this.tsbSetSysParam.Name = "tsbSetSysParam";
            this.tsbSetSysParam.Text = "tsbSetSysParam";
            this.tsbSetSysParam.Click += new System.EventHandler(this.tsbSetSysParam_Click);
            this.tsSystem.Items.Add(this.tsbSetSysParam);
            // groupLanguage
            this.groupLanguage.Name = "groupLanguage";
            this.groupLanguage.SetBounds(8, 32, 190, 96);
            this.groupLanguage.Text = "groupLanguage";
            this.tpgSystem.Controls.Add(this.groupLanguage);
            // uni2007_02_0
            this.uni2007_02_0.Name = "uni2007_02_0";
            this.uni2007_02_0.SetBounds(8, 18, 170, 22);
            this.uni2007_02_0.Text = "uni2007_02_0";
            this.groupLanguage.Controls.Add(this.uni2007_02_0);
            // uni2007_02_1
            this.uni2007_02_1.Name = "uni2007_02_1";
            this.uni2007_02_1.SetBounds(8, 42, 170, 22);
            this.uni2007_02_1.Text = "uni2007_02_1";
            this.groupLanguage.Controls.Add(this.uni2007_02_1);
            // uni2007_02_2
            this.uni2007_02_2.Name = "uni2007_02_2";
            this.uni2007_02_2.SetBounds(8, 66, 170, 22);
            this.uni2007_02_2.Text = "uni2007_02_2";
            this.groupLanguage.Controls.Add(this.uni2007_02_2);
            // grp2007_03
            this.grp2007_03.Name = "grp2007_03";
            this.grp2007_03.SetBounds(8, 134, 190, 168);
            this.grp2007_03.Text = "grp2007_03";
            this.tpgSystem.Controls.Add(this.grp2007_03);
            // uni2007_03_0
            this.uni2007_03_0.Name = "uni2007_03_0";
            this.uni2007_03_0.SetBounds(8, 18, 170, 22);
            this.uni2007_03_0.Text = "uni2007_03_0";
            this.grp2007_03.Controls.Add(this.uni2007_03_0);
            // uni2007_03_1
            this.uni2007_03_1.Name = "uni2007_03_1";
            this.uni2007_03_1.SetBounds(8, 42, 170, 22);
            this.uni2007_03_1.Text = "uni2007_03_1";
            this.grp2007_03.Controls.Add(this.uni2007_03_1);
            // uni2007_03_2
            this.uni2007_03_2.Name = "uni2007_03_2";
            this.uni2007_03_2.SetBounds(8, 66, 170, 22);
            this.uni2007_03_2.Text = "uni2007_03_2";
            this.grp2007_03.Controls.Add(this.uni2007_03_2);
            // uni2007_03_3
            this.uni2007_03_3.Name = "uni2007_03_3";
            this.uni2007_03_3.SetBounds(8, 90, 170, 22);
            this.uni2007_03_3.Text = "uni2007_03_3";
            this.grp2007_03.Controls.Add(this.uni2007_03_3);
            // uni2007_03_4
            this.uni2007_03_4.Name = "uni2007_03_4";
            this.uni2007_03_4.SetBounds(8, 114, 170, 22);
            this.uni2007_03_4.Text = "uni2007_03_4";
            this.grp2007_03.Controls.Add(this.uni2007_03_4);
            // uni2007_03_5
            this.uni2007_03_5.Name = "uni2007_03_5";
            this.uni2007_03_5.SetBounds(8, 138, 170, 22);
            this.uni2007_03_5.Text = "uni2007_03_5";
            this.grp2007_03.Controls.Add(this.uni2007_03_5);
            // grp2007_04
            this.grp2007_04.Name = "grp2007_04";
            this.grp2007_04.SetBounds(8, 308, 190, 96);
            this.grp2007_04.Text = "grp2007_04";
            this.tpgSystem.Controls.Add(this.grp2007_04);
            // uni2007_04_0
            this.uni2007_04_0.Name = "uni2007_04_0";
            this.uni2007_04_0.SetBounds(8, 18, 170, 22);
            this.uni2007_04_0.Text = "uni2007_04_0";
            this.grp2007_04.Controls.Add(this.uni2007_04_0);
            // uni2007_04_1
            this.uni2007_04_1.Name = "uni2007_04_1";
            this.uni2007_04_1.SetBounds(8, 42, 170, 22);
            this.uni2007_04_1.Text = "uni2007_04_1";
            this.grp2007_04.Controls.Add(this.uni2007_04_1);
            // uni2007_04_2
            this.uni2007_04_2.Name = "uni2007_04_2";
            this.uni2007_04_2.SetBounds(8, 66, 170, 22);
            this.uni2007_04_2.Text = "uni2007_04_2";
            this.grp2007_04.Controls.Add(this.uni2007_04_2);
            // grp2007_07
            this.grp2007_07.Name = "grp2007_07";
            this.grp2007_07.SetBounds(208, 32, 190, 72);
            this.grp2007_07.Text = "grp2007_07";
            this.tpgSystem.Controls.Add(this.grp2007_07);
            // uni2007_07_0
            this.uni2007_07_0.Name = "uni2007_07_0";
            this.uni2007_07_0.SetBounds(8, 18, 170, 22);
            this.uni2007_07_0.Text = "uni2007_07_0";
            this.grp2007_07.Controls.Add(this.uni2007_07_0);
            // uni2007_07_1
            this.uni2007_07_1.Name = "uni2007_07_1";
            this.uni2007_07_1.SetBounds(8, 42, 170, 22);
            this.uni2007_07_1.Text = "uni2007_07_1";
            this.grp2007_07.Controls.Add(this.uni2007_07_1);
            // grp2007_08
            this.grp2007_08.Name = "grp2007_08";
            this.grp2007_08.SetBounds(208, 110, 190, 72);
            this.grp2007_08.Text = "grp2007_08";
            this.tpgSystem.Controls.Add(this.grp2007_08);
            // uni2007_08_0
            this.uni2007_08_0.Name = "uni2007_08_0";
            this.uni2007_08_0.SetBounds(8, 18, 170, 22);
            this.uni2007_08_0.Text = "uni2007_08_0";
            this.grp2007_08.Controls.Add(this.uni2007_08_0);
            // uni2007_08_1
            this.uni2007_08_1.Name = "uni2007_08_1";
            this.uni2007_08_1.SetBounds(8, 42, 170, 22);
            this.uni2007_08_1.Text = "uni2007_08_1";
            this.grp2007_08.Controls.Add(this.uni2007_08_1);
            // grp2007_09
            this.grp2007_09.Name = "grp2007_09";
            this.grp2007_09.SetBounds(208, 188, 190, 96);
            this.grp2007_09.Text = "grp2007_09";
            this.tpgSystem.Controls.Add(this.grp2007_09);
            // uni2007_09_0
            this.uni2007_09_0.Name = "uni2007_09_0";
            this.uni2007_09_0.SetBounds(8, 18, 170, 22);
            this.uni2007_09_0.Text = "uni2007_09_0";
            this.grp2007_09.Controls.Add(this.uni2007_09_0);
            // uni2007_09_1
            this.uni2007_09_1.Name = "uni2007_09_1";
            this.uni2007_09_1.SetBounds(8, 42, 170, 22);
            this.uni2007_09_1.Text = "uni2007_09_1";
            this.grp2007_09.Controls.Add(this.uni2007_09_1);
            // uni2007_09_2
            this.uni2007_09_2.Name = "uni2007_09_2";
            this.uni2007_09_2.SetBounds(8, 66, 170, 22);
            this.uni2007_09_2.Text = "uni2007_09_2";
            this.grp2007_09.Controls.Add(this.uni2007_09_2);
            // grp2007_0B
            this.grp2007_0B.Name = "grp2007_0B";
            this.grp2007_0B.SetBounds(208, 290, 190, 120);
            this.grp2007_0B.Text = "grp2007_0B";
            this.tpgSystem.Controls.Add(this.grp2007_0B);
            // uni2007_0B_0
            this.uni2007_0B_0.Name = "uni2007_0B_0";
            this.uni2007_0B_0.SetBounds(8, 18, 170, 22);
            this.uni2007_0B_0.Text = "uni2007_0B_0";
            this.grp2007_0B.Controls.Add(this.uni2007_0B_0);
            // uni2007_0B_1
            this.uni2007_0B_1.Name = "uni2007_0B_1";
            this.uni2007_0B_1.SetBounds(8, 42, 170, 22);
            this.uni2007_0B_1.Text = "uni2007_0B_1";
            this.grp2007_0B.Controls.Add(this.uni2007_0B_1);
            // uni2007_0B_2
            this.uni2007_0B_2.Name = "uni2007_0B_2";
            this.uni2007_0B_2.SetBounds(8, 66, 170, 22);
            this.uni2007_0B_2.Text = "uni2007_0B_2";
            this.grp2007_0B.Controls.Add(this.uni2007_0B_2);
            // uni2007_0B_3
            this.uni2007_0B_3.Name = "uni2007_0B_3";
            this.uni2007_0B_3.SetBounds(8, 90, 170, 22);
            this.uni2007_0B_3.Text = "uni2007_0B_3";
            this.grp2007_0B.Controls.Add(this.uni2007_0B_3);
            // lbl2007_06
            this.lbl2007_06.Name = "lbl2007_06";
            this.lbl2007_06.SetBounds(208, 419, 100, 20);
            this.lbl2007_06.Text = "lbl2007_06";
            this.tpgSystem.Controls.Add(this.lbl2007_06);
            // uni2007_06
            this.uni2007_06.Name = "uni2007_06";
            this.uni2007_06.SetBounds(312, 416, 80, 24);
            this.uni2007_06.Maximum = 255;
            this.tpgSystem.Controls.Add(this.uni2007_06);
            // tsDoor
            this.tsDoor.Name = "tsDoor";
            this.tpgDoor.Controls.Add(this.tsDoor);
            this.tsbGetDoor.Name = "tsbGetDoor";
            this.tsbGetDoor.Text = "tsbGetDoor";
            this.tsbGetDoor.Click += new System.EventHandler(this.tsbGetDoor_Click);
            this.tsDoor.Items.Add(this.tsbGetDoor);
            this.tsbSetDoor.Name = "tsbSetDoor";
            this.tsbSetDoor.Text = "tsbSetDoor";
            this.tsbSetDoor.Click += new System.EventHandler(this.tsbSetDoor_Click);
            this.tsDoor.Items.Add(this.tsbSetDoor);
            this.tsbGetDoorIOStatus.Name = "tsbGetDoorIOStatus";
            this.tsbGetDoorIOStatus.Text = "tsbGetDoorIOStatus";
            this.tsbGetDoorIOStatus.Click += new System.EventHandler(this.tsbGetDoorIOStatus_Click);
            this.tsDoor.Items.Add(this.tsbGetDoorIOStatus);
            // lbl2104_02_1
            this.lbl2104_02_1.Name = "lbl2104_02_1";
            this.lbl2104_02_1.SetBounds(8, 35, 120, 20);
            this.lbl2104_02_1.Text = "lbl2104_02_1";
            this.tpgDoor.Controls.Add(this.lbl2104_02_1);
            // uni2104_02_1
            this.uni2104_02_1.Name = "uni2104_02_1";
            this.uni2104_02_1.SetBounds(132, 32, 180, 24);
            this.uni2104_02_1.DecimalPlaces = 1;
            this.uni2104_02_1.Maximum = 6553.5M;
            this.tpgDoor.Controls.Add(this.uni2104_02_1);
            // lbl2104_03_0
            this.lbl2104_03_0.Name = "lbl2104_03_0";
            this.lbl2104_03_0.SetBounds(8, 63, 120, 20);
            this.lbl2104_03_0.Text = "lbl2104_03_0";
            this.tpgDoor.Controls.Add(this.lbl2104_03_0);
            // uni2104_03_0
            this.uni2104_03_0.Name = "uni2104_03_0";
            this.uni2104_03_0.SetBounds(132, 60, 180, 24);
            this.uni2104_03_0.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uni2104_03_0.Items.AddRange(new object[] { "0", "1", "2" });
            this.uni2104_03_0.SelectedIndexChanged += new System.EventHandler(this.uni2104_03_0_SelectedIndexChanged);
            this.tpgDoor.Controls.Add(this.uni2104_03_0);
            // lbl2104_03_1
            this.lbl2104_03_1.Name = "lbl2104_03_1";
            this.lbl2104_03_1.SetBounds(8, 91, 120, 20);
            this.lbl2104_03_1.Text = "lbl2104_03_1";
            this.tpgDoor.Controls.Add(this.lbl2104_03_1);
            // uni2104_03_1
            this.uni2104_03_1.Name = "uni2104_03_1";
            this.uni2104_03_1.SetBounds(132, 88, 180, 24);
            this.uni2104_03_1.DecimalPlaces = 1;
            this.uni2104_03_1.Maximum = 6553.5M;
            this.tpgDoor.Controls.Add(this.uni2104_03_1);
            // lbl2104_05
            this.lbl2104_05.Name = "lbl2104_05";
            this.lbl2104_05.SetBounds(8, 119, 120, 20);
            this.lbl2104_05.Text = "lbl2104_05";
            this.tpgDoor.Controls.Add(this.lbl2104_05);
            // uni2104_05
            this.uni2104_05.Name = "uni2104_05";
            this.uni2104_05.SetBounds(132, 116, 180, 24);
            this.uni2104_05.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uni2104_05.Items.AddRange(new object[] { "0", "1" });
            this.tpgDoor.Controls.Add(this.uni2104_05);
            // lbl2104_06
            this.lbl2104_06.Name = "lbl2104_06";
            this.lbl2104_06.SetBounds(8, 147, 120, 20);
            this.lbl2104_06.Text = "lbl2104_06";
            this.tpgDoor.Controls.Add(this.lbl2104_06);
            // uni2104_06
            this.uni2104_06.Name = "uni2104_06";
            this.uni2104_06.SetBounds(132, 144, 180, 24);
            this.uni2104_06.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uni2104_06.Items.AddRange(new object[] { "0", "1", "2" });
            this.tpgDoor.Controls.Add(this.uni2104_06);
            // lbl2104_07
            this.lbl2104_07.Name = "lbl2104_07";
            this.lbl2104_07.SetBounds(8, 175, 120, 20);
            this.lbl2104_07.Text = "lbl2104_07";
            this.tpgDoor.Controls.Add(this.lbl2104_07);
            // uni2104_07
            this.uni2104_07.Name = "uni2104_07";
            this.uni2104_07.SetBounds(132, 172, 180, 24);
            this.uni2104_07.DecimalPlaces = 1;
            this.uni2104_07.Maximum = 6553.5M;
            this.tpgDoor.Controls.Add(this.uni2104_07);
            // lbl2104_08
            this.lbl2104_08.Name = "lbl2104_08";
            this.lbl2104_08.SetBounds(8, 203, 120, 20);
            this.lbl2104_08.Text = "lbl2104_08";
            this.tpgDoor.Controls.Add(this.lbl2104_08);
            // uni2104_08
            this.uni2104_08.Name = "uni2104_08";
            this.uni2104_08.SetBounds(132, 200, 180, 24);
            this.uni2104_08.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uni2104_08.Items.AddRange(new object[] { "0", "1" });
            this.tpgDoor.Controls.Add(this.uni2104_08);
            // lbl2107_02
            this.lbl2107_02.Name = "lbl2107_02";
            this.lbl2107_02.SetBounds(8, 231, 120, 20);
            this.lbl2107_02.Text = "lbl2107_02";
            this.tpgDoor.Controls.Add(this.lbl2107_02);
            // uni2107_02
            this.uni2107_02.Name = "uni2107_02";
            this.uni2107_02.SetBounds(132, 228, 180, 24);
            this.uni2107_02.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tpgDoor.Controls.Add(this.uni2107_02);
            // lbl2107_06
            this.lbl2107_06.Name = "lbl2107_06";
            this.lbl2107_06.SetBounds(8, 259, 120, 20);
            this.lbl2107_06.Text = "lbl2107_06";
            this.tpgDoor.Controls.Add(this.lbl2107_06);
            // uni2107_06
            this.uni2107_06.Name = "uni2107_06";
            this.uni2107_06.SetBounds(132, 256, 180, 24);
            this.uni2107_06.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tpgDoor.Controls.Add(this.uni2107_06);
            // lbl2107_09
            this.lbl2107_09.Name = "lbl2107_09";
            this.lbl2107_09.SetBounds(8, 287, 120, 20);
            this.lbl2107_09.Text = "lbl2107_09";
            this.tpgDoor.Controls.Add(this.lbl2107_09);
            // uni2107_09
            this.uni2107_09.Name = "uni2107_09";
            this.uni2107_09.SetBounds(132, 284, 180, 24);
            this.uni2107_09.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tpgDoor.Controls.Add(this.uni2107_09);
            // lbl2107_10
            this.lbl2107_10.Name = "lbl2107_10";
            this.lbl2107_10.SetBounds(8, 315, 120, 20);
            this.lbl2107_10.Text = "lbl2107_10";
            this.tpgDoor.Controls.Add(this.lbl2107_10);
            // uni2107_10
            this.uni2107_10.Name = "uni2107_10";
            this.uni2107_10.SetBounds(132, 312, 180, 24);
            this.uni2107_10.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tpgDoor.Controls.Add(this.uni2107_10);
            // lbl2107_18
            this.lbl2107_18.Name = "lbl2107_18";
            this.lbl2107_18.SetBounds(8, 343, 120, 20);
            this.lbl2107_18.Text = "lbl2107_18";
            this.tpgDoor.Controls.Add(this.lbl2107_18);
            // uni2107_18
            this.uni2107_18.Name = "uni2107_18";
            this.uni2107_18.SetBounds(132, 340, 180, 24);
            this.uni2107_18.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tpgDoor.Controls.Add(this.uni2107_18);
            // lbl2107_11
            this.lbl2107_11.Name = "lbl2107_11";
            this.lbl2107_11.SetBounds(8, 371, 120, 20);
            this.lbl2107_11.Text = "lbl2107_11";
            this.tpgDoor.Controls.Add(this.lbl2107_11);
            // uni2107_11
            this.uni2107_11.Name = "uni2107_11";
            this.uni2107_11.SetBounds(132, 368, 180, 24);
            this.tpgDoor.Controls.Add(this.uni2107_11);
            // lbl2107_12
            this.lbl2107_12.Name = "lbl2107_12";
            this.lbl2107_12.SetBounds(8, 399, 120, 20);
            this.lbl2107_12.Text = "lbl2107_12";
            this.tpgDoor.Controls.Add(this.lbl2107_12);
            // uni2107_12
            this.uni2107_12.Name = "uni2107_12";
            this.uni2107_12.SetBounds(132, 396, 180, 24);
            this.tpgDoor.Controls.Add(this.uni2107_12);
            // lbl2107_13
            this.lbl2107_13.Name = "lbl2107_13";
            this.lbl2107_13.SetBounds(8, 427, 120, 20);
            this.lbl2107_13.Text = "lbl2107_13";
            this.tpgDoor.Controls.Add(this.lbl2107_13);
            // uni2107_13
            this.uni2107_13.Name = "uni2107_13";
            this.uni2107_13.SetBounds(132, 424, 180, 24);
            this.tpgDoor.Controls.Add(this.uni2107_13);
            // lbl2107_19
            this.lbl2107_19.Name = "lbl2107_19";
            this.lbl2107_19.SetBounds(8, 455, 120, 20);
            this.lbl2107_19.Text = "lbl2107_19";
            this.tpgDoor.Controls.Add(this.lbl2107_19);
            // uni2107_19
            this.uni2107_19.Name = "uni2107_19";
            this.uni2107_19.SetBounds(132, 452, 180, 24);
            this.uni2107_19.Maximum = 255;
            this.tpgDoor.Controls.Add(this.uni2107_19);
            // uni2107_03
            this.uni2107_03.Name = "uni2107_03";
            this.uni2107_03.SetBounds(330, 32, 180, 22);
            this.uni2107_03.Text = "uni2107_03";
            this.tpgDoor.Controls.Add(this.uni2107_03);
            // uni2107_04
            this.uni2107_04.Name = "uni2107_04";
            this.uni2107_04.SetBounds(330, 58, 180, 22);
            this.uni2107_04.Text = "uni2107_04";
            this.tpgDoor.Controls.Add(this.uni2107_04);
            // uni2107_05
            this.uni2107_05.Name = "uni2107_05";
            this.uni2107_05.SetBounds(330, 84, 180, 22);
            this.uni2107_05.Text = "uni2107_05";
            this.tpgDoor.Controls.Add(this.uni2107_05);
            // uni2107_14
            this.uni2107_14.Name = "uni2107_14";
            this.uni2107_14.SetBounds(330, 110, 180, 22);
            this.uni2107_14.Text = "uni2107_14";
            this.tpgDoor.Controls.Add(this.uni2107_14);
            // uni2107_15
            this.uni2107_15.Name = "uni2107_15";
            this.uni2107_15.SetBounds(330, 136, 180, 22);
            this.uni2107_15.Text = "uni2107_15";
            this.tpgDoor.Controls.Add(this.uni2107_15);
            // uni2107_16
            this.uni2107_16.Name = "uni2107_16";
            this.uni2107_16.SetBounds(330, 162, 180, 22);
            this.uni2107_16.Text = "uni2107_16";
            this.tpgDoor.Controls.Add(this.uni2107_16);
            // grp2107_17
            this.grp2107_17.Name = "grp2107_17";
            this.grp2107_17.SetBounds(330, 188, 190, 96);
            this.grp2107_17.Text = "grp2107_17";
            this.tpgDoor.Controls.Add(this.grp2107_17);
            // uni2107_17_0
            this.uni2107_17_0.Name = "uni2107_17_0";
            this.uni2107_17_0.SetBounds(8, 18, 170, 22);
            this.uni2107_17_0.Text = "uni2107_17_0";
            this.grp2107_17.Controls.Add(this.uni2107_17_0);
            // uni2107_17_1
            this.uni2107_17_1.Name = "uni2107_17_1";
            this.uni2107_17_1.SetBounds(8, 42, 170, 22);
            this.uni2107_17_1.Text = "uni2107_17_1";
            this.grp2107_17.Controls.Add(this.uni2107_17_1);
            // uni2107_17_2
            this.uni2107_17_2.Name = "uni2107_17_2";
            this.uni2107_17_2.SetBounds(8, 66, 170, 22);
            this.uni2107_17_2.Text = "uni2107_17_2";
            this.grp2107_17.Controls.Add(this.uni2107_17_2);
            // grp2107_20
            this.grp2107_20.Name = "grp2107_20";
            this.grp2107_20.SetBounds(330, 290, 190, 120);
            this.grp2107_20.Text = "grp2107_20";
            this.tpgDoor.Controls.Add(this.grp2107_20);
            // uni2107_20_0
            this.uni2107_20_0.Name = "uni2107_20_0";
            this.uni2107_20_0.SetBounds(8, 18, 170, 22);
            this.uni2107_20_0.Text = "uni2107_20_0";
            this.grp2107_20.Controls.Add(this.uni2107_20_0);
            // uni2107_20_1
            this.uni2107_20_1.Name = "uni2107_20_1";
            this.uni2107_20_1.SetBounds(8, 42, 170, 22);
            this.uni2107_20_1.Text = "uni2107_20_1";
            this.grp2107_20.Controls.Add(this.uni2107_20_1);
            // uni2107_20_2
            this.uni2107_20_2.Name = "uni2107_20_2";
            this.uni2107_20_2.SetBounds(8, 66, 170, 22);
            this.uni2107_20_2.Text = "uni2107_20_2";
            this.grp2107_20.Controls.Add(this.uni2107_20_2);
            // uni2107_20_3
            this.uni2107_20_3.Name = "uni2107_20_3";
            this.uni2107_20_3.SetBounds(8, 90, 170, 22);
            this.uni2107_20_3.Text = "uni2107_20_3";
            this.grp2107_20.Controls.Add(this.uni2107_20_3);
            // ucHAC101ElevatorDeviceSetUp
            this.Name = "ucHAC101ElevatorDeviceSetUp";
            this.Size = new System.Drawing.Size(1000, 600);
            this.Controls.Add(this.tbcDeviceValue);
            this.Controls.Add(this.tvwOSL9603);
            this.Controls.Add(this.tsMain);
            this.Load += new System.EventHandler(this.ucHAC101ElevatorDeviceSetUp_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ToolStrip tsMain;
        private System.Windows.Forms.ToolStripButton tsbNewDevice;
        private System.Windows.Forms.ToolStripButton tsbEdit;
        private System.Windows.Forms.ToolStripButton tsbDelete;
        private System.Windows.Forms.ToolStripButton tsbSave;
        private System.Windows.Forms.ToolStripButton stbCancel;
        private System.Windows.Forms.ToolStripButton tsbSort;
        private System.Windows.Forms.ToolStripButton tsbDataRead;
        private System.Windows.Forms.ToolStripButton tsbDataDownLoad;
        private System.Windows.Forms.ToolStripButton tsbGetTime;
        private System.Windows.Forms.ToolStripButton tsbGetInfo;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.TreeView tvwOSL9603;
        private System.Windows.Forms.TabControl tbcDeviceValue;
        private System.Windows.Forms.TabPage tpgDevice;
        private System.Windows.Forms.TabPage tpgFloor;
        private System.Windows.Forms.TabPage tpgSystem;
        private System.Windows.Forms.TabPage tpgDoor;
        private System.Windows.Forms.Label lblDeployDeviceId;
        private System.Windows.Forms.TextBox txtDeployDeviceId;
        private System.Windows.Forms.Label lblDeployDeviceName;
        private System.Windows.Forms.TextBox txtDeployDeviceName;
        private System.Windows.Forms.Label lblDeployDevice_No;
        private System.Windows.Forms.TextBox txtDeployDevice_No;
        private System.Windows.Forms.Label lblDevice_Type;
        private System.Windows.Forms.TextBox txtDevice_Type;
        private ClassLibraryGroup.DraromexUC.ucConnType ucConnType1;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.Button btnMyDateTime;
        private System.Windows.Forms.Button btnPcDateTime;
        private System.Windows.Forms.Button btnDateTime;
        private System.Windows.Forms.DataGridView uni2001;
        private System.Windows.Forms.ToolStrip tsFloor;
        private System.Windows.Forms.ToolStripButton tsbGetFloorTool;
        private System.Windows.Forms.ToolStripButton tsbSetFloorTool;
        private System.Windows.Forms.ToolStripButton tsbSetEleCTRLTool;
        private System.Windows.Forms.ToolStripButton tsbSelAll;
        private System.Windows.Forms.ToolStripButton tsbSelNone;
        private System.Windows.Forms.RadioButton uni2601_03_0;
        private System.Windows.Forms.RadioButton uni2601_03_1;
        private System.Windows.Forms.DataGridView dgvFloorControl;
        private System.Windows.Forms.DataGridViewTextBoxColumn id;
        private System.Windows.Forms.DataGridViewTextBoxColumn iFloor;
        private System.Windows.Forms.DataGridViewTextBoxColumn iFloorName;
        private System.Windows.Forms.DataGridViewCheckBoxColumn IsUse;
        private System.Windows.Forms.DataGridViewComboBoxColumn IsControled;
        private System.Windows.Forms.DataGridViewCheckBoxColumn IsHolidayControl;
        private System.Windows.Forms.ToolStrip tsSystem;
        private System.Windows.Forms.ToolStripButton tsbGetSysParam;
        private System.Windows.Forms.ToolStripButton tsbSetSysParam;
        private System.Windows.Forms.GroupBox groupLanguage;
        private System.Windows.Forms.RadioButton uni2007_02_0;
        private System.Windows.Forms.RadioButton uni2007_02_1;
        private System.Windows.Forms.RadioButton uni2007_02_2;
        private System.Windows.Forms.GroupBox grp2007_03;
        private System.Windows.Forms.RadioButton uni2007_03_0;
        private System.Windows.Forms.RadioButton uni2007_03_1;
        private System.Windows.Forms.RadioButton uni2007_03_2;
        private System.Windows.Forms.RadioButton uni2007_03_3;
        private System.Windows.Forms.RadioButton uni2007_03_4;
        private System.Windows.Forms.RadioButton uni2007_03_5;
        private System.Windows.Forms.GroupBox grp2007_04;
        private System.Windows.Forms.RadioButton uni2007_04_0;
        private System.Windows.Forms.RadioButton uni2007_04_1;
        private System.Windows.Forms.RadioButton uni2007_04_2;
        private System.Windows.Forms.GroupBox grp2007_07;
        private System.Windows.Forms.RadioButton uni2007_07_0;
        private System.Windows.Forms.RadioButton uni2007_07_1;
        private System.Windows.Forms.GroupBox grp2007_08;
        private System.Windows.Forms.RadioButton uni2007_08_0;
        private System.Windows.Forms.RadioButton uni2007_08_1;
        private System.Windows.Forms.GroupBox grp2007_09;
        private System.Windows.Forms.RadioButton uni2007_09_0;
        private System.Windows.Forms.RadioButton uni2007_09_1;
        private System.Windows.Forms.RadioButton uni2007_09_2;
        private System.Windows.Forms.GroupBox grp2007_0B;
        private System.Windows.Forms.RadioButton uni2007_0B_0;
        private System.Windows.Forms.RadioButton uni2007_0B_1;
        private System.Windows.Forms.RadioButton uni2007_0B_2;
        private System.Windows.Forms.RadioButton uni2007_0B_3;
        private System.Windows.Forms.Label lbl2007_06;
        private System.Windows.Forms.NumericUpDown uni2007_06;
        private System.Windows.Forms.ToolStrip tsDoor;
        private System.Windows.Forms.ToolStripButton tsbGetDoor;
        private System.Windows.Forms.ToolStripButton tsbSetDoor;
        private System.Windows.Forms.ToolStripButton tsbGetDoorIOStatus;
        private System.Windows.Forms.Label lbl2104_02_1;
        private System.Windows.Forms.NumericUpDown uni2104_02_1;
        private System.Windows.Forms.Label lbl2104_03_0;
        private System.Windows.Forms.ComboBox uni2104_03_0;
        private System.Windows.Forms.Label lbl2104_03_1;
        private System.Windows.Forms.NumericUpDown uni2104_03_1;
        private System.Windows.Forms.Label lbl2104_05;
        private System.Windows.Forms.ComboBox uni2104_05;
        private System.Windows.Forms.Label lbl2104_06;
        private System.Windows.Forms.ComboBox uni2104_06;
        private System.Windows.Forms.Label lbl2104_07;
        private System.Windows.Forms.NumericUpDown uni2104_07;
        private System.Windows.Forms.Label lbl2104_08;
        private System.Windows.Forms.ComboBox uni2104_08;
        private System.Windows.Forms.Label lbl2107_02;
        private System.Windows.Forms.ComboBox uni2107_02;
        private System.Windows.Forms.Label lbl2107_06;
        private System.Windows.Forms.ComboBox uni2107_06;
        private System.Windows.Forms.Label lbl2107_09;
        private System.Windows.Forms.ComboBox uni2107_09;
        private System.Windows.Forms.Label lbl2107_10;
        private System.Windows.Forms.ComboBox uni2107_10;
        private System.Windows.Forms.Label lbl2107_18;
        private System.Windows.Forms.ComboBox uni2107_18;
        private System.Windows.Forms.Label lbl2107_11;
        private System.Windows.Forms.TextBox uni2107_11;
        private System.Windows.Forms.Label lbl2107_12;
        private System.Windows.Forms.TextBox uni2107_12;
        private System.Windows.Forms.Label lbl2107_13;
        private System.Windows.Forms.TextBox uni2107_13;
        private System.Windows.Forms.Label lbl2107_19;
        private System.Windows.Forms.NumericUpDown uni2107_19;
        private System.Windows.Forms.CheckBox uni2107_03;
        private System.Windows.Forms.CheckBox uni2107_04;
        private System.Windows.Forms.CheckBox uni2107_05;
        private System.Windows.Forms.CheckBox uni2107_14;
        private System.Windows.Forms.CheckBox uni2107_15;
        private System.Windows.Forms.CheckBox uni2107_16;
        private System.Windows.Forms.GroupBox grp2107_17;
        private System.Windows.Forms.RadioButton uni2107_17_0;
        private System.Windows.Forms.RadioButton uni2107_17_1;
        private System.Windows.Forms.RadioButton uni2107_17_2;
        private System.Windows.Forms.GroupBox grp2107_20;
        private System.Windows.Forms.RadioButton uni2107_20_0;
        private System.Windows.Forms.RadioButton uni2107_20_1;
        private System.Windows.Forms.RadioButton uni2107_20_2;
        private System.Windows.Forms.RadioButton uni2107_20_3;
    }
}
