namespace WCLDevice24
{
    partial class ucHDE_Reader
    {
        /// <summary> 
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置受控資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 元件設計工具產生的程式碼

        /// <summary> 
        /// 此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.SlaveReader_CBox = new System.Windows.Forms.ComboBox();
            this.SlaveReader_Lab = new System.Windows.Forms.Label();
            this.NodeID_Lab = new System.Windows.Forms.Label();
            this.ReaderID_TBox = new System.Windows.Forms.TextBox();
            this.Name_TBox = new System.Windows.Forms.TextBox();
            this.Name_Lab = new System.Windows.Forms.Label();
            this.KeyOpen_NUD = new System.Windows.Forms.NumericUpDown();
            this.KeyOpen_Lab = new System.Windows.Forms.Label();
            this.Floor_GBox = new System.Windows.Forms.GroupBox();
            this.MCU_ChkListBox = new System.Windows.Forms.CheckedListBox();
            this.UnvisibleUnableFloor_ChkBox = new System.Windows.Forms.CheckBox();
            this.FloorEdit_Btn = new System.Windows.Forms.Button();
            this.Floor_DGV = new System.Windows.Forms.DataGridView();
            this.FloorEdit_GBox = new System.Windows.Forms.GroupBox();
            this.FloorRowIndex_NUD = new System.Windows.Forms.NumericUpDown();
            this.FloorHoliday_Lab = new System.Windows.Forms.Label();
            this.FloorTimeGroup_CBox = new System.Windows.Forms.ComboBox();
            this.FloorEditSave_Btn = new System.Windows.Forms.Button();
            this.FloorHoliday_CBox = new System.Windows.Forms.ComboBox();
            this.FloorName_TBox = new System.Windows.Forms.TextBox();
            this.FloorTimeGroup_Lab = new System.Windows.Forms.Label();
            this.FloorName_Lab = new System.Windows.Forms.Label();
            this.FloorEnable_ChkBox = new System.Windows.Forms.CheckBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.CardReapte_Lab = new System.Windows.Forms.Label();
            this.NumKey_CBox = new System.Windows.Forms.ComboBox();
            this.CardReapte_NUD = new System.Windows.Forms.NumericUpDown();
            this.ucMifare1 = new ClassLibraryGroup.DraromexUC.ucMifare();
            this.NumKey_Lab = new System.Windows.Forms.Label();
            this.Set_Btn = new System.Windows.Forms.Button();
            this.FunKey_Lab = new System.Windows.Forms.Label();
            this.Read_Btn = new System.Windows.Forms.Button();
            this.Sound_CBox = new System.Windows.Forms.ComboBox();
            this.KeyBacklight_Lab = new System.Windows.Forms.Label();
            this.FunKey_CBox = new System.Windows.Forms.ComboBox();
            this.Reader_CBox = new System.Windows.Forms.ComboBox();
            this.Sound_Lab = new System.Windows.Forms.Label();
            this.KeyBacklight_CBox = new System.Windows.Forms.ComboBox();
            this.CaseSensor_Lab = new System.Windows.Forms.Label();
            this.Reader_Lab = new System.Windows.Forms.Label();
            this.CaseSensor_CBox = new System.Windows.Forms.ComboBox();
            this.LCD_Backligth_Lab = new System.Windows.Forms.Label();
            this.Display_Lab = new System.Windows.Forms.Label();
            this.Display_CBox = new System.Windows.Forms.ComboBox();
            this.LCD_Backligth_CBox = new System.Windows.Forms.ComboBox();
            this.toolStripButtonSavePage = new System.Windows.Forms.ToolStripButton();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.KeyOpen_NUD)).BeginInit();
            this.Floor_GBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Floor_DGV)).BeginInit();
            this.FloorEdit_GBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FloorRowIndex_NUD)).BeginInit();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CardReapte_NUD)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(666, 560);
            this.tabControl1.TabIndex = 76;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.SlaveReader_CBox);
            this.tabPage1.Controls.Add(this.SlaveReader_Lab);
            this.tabPage1.Controls.Add(this.NodeID_Lab);
            this.tabPage1.Controls.Add(this.ReaderID_TBox);
            this.tabPage1.Controls.Add(this.Name_TBox);
            this.tabPage1.Controls.Add(this.Name_Lab);
            this.tabPage1.Controls.Add(this.KeyOpen_NUD);
            this.tabPage1.Controls.Add(this.KeyOpen_Lab);
            this.tabPage1.Controls.Add(this.Floor_GBox);
            this.tabPage1.Location = new System.Drawing.Point(4, 23);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(658, 533);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "電梯參數";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // SlaveReader_CBox
            // 
            this.SlaveReader_CBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SlaveReader_CBox.FormattingEnabled = true;
            this.SlaveReader_CBox.Location = new System.Drawing.Point(9, 73);
            this.SlaveReader_CBox.Name = "SlaveReader_CBox";
            this.SlaveReader_CBox.Size = new System.Drawing.Size(121, 21);
            this.SlaveReader_CBox.TabIndex = 124;
            this.SlaveReader_CBox.SelectedIndexChanged += new System.EventHandler(this.SlaveReader_CBox_SelectedIndexChanged);
            // 
            // SlaveReader_Lab
            // 
            this.SlaveReader_Lab.AutoSize = true;
            this.SlaveReader_Lab.Location = new System.Drawing.Point(6, 56);
            this.SlaveReader_Lab.Name = "SlaveReader_Lab";
            this.SlaveReader_Lab.Size = new System.Drawing.Size(46, 13);
            this.SlaveReader_Lab.TabIndex = 123;
            this.SlaveReader_Lab.Text = "副讀頭";
            // 
            // NodeID_Lab
            // 
            this.NodeID_Lab.AutoSize = true;
            this.NodeID_Lab.Location = new System.Drawing.Point(261, 56);
            this.NodeID_Lab.Name = "NodeID_Lab";
            this.NodeID_Lab.Size = new System.Drawing.Size(49, 13);
            this.NodeID_Lab.TabIndex = 121;
            this.NodeID_Lab.Text = "Node ID";
            // 
            // ReaderID_TBox
            // 
            this.ReaderID_TBox.Enabled = false;
            this.ReaderID_TBox.Location = new System.Drawing.Point(264, 73);
            this.ReaderID_TBox.Name = "ReaderID_TBox";
            this.ReaderID_TBox.Size = new System.Drawing.Size(120, 23);
            this.ReaderID_TBox.TabIndex = 122;
            this.ReaderID_TBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Name_TBox
            // 
            this.Name_TBox.Location = new System.Drawing.Point(9, 29);
            this.Name_TBox.Name = "Name_TBox";
            this.Name_TBox.Size = new System.Drawing.Size(120, 23);
            this.Name_TBox.TabIndex = 120;
            this.Name_TBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Name_Lab
            // 
            this.Name_Lab.AutoSize = true;
            this.Name_Lab.Location = new System.Drawing.Point(6, 12);
            this.Name_Lab.Name = "Name_Lab";
            this.Name_Lab.Size = new System.Drawing.Size(33, 13);
            this.Name_Lab.TabIndex = 119;
            this.Name_Lab.Text = "名稱";
            // 
            // KeyOpen_NUD
            // 
            this.KeyOpen_NUD.Location = new System.Drawing.Point(264, 29);
            this.KeyOpen_NUD.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.KeyOpen_NUD.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.KeyOpen_NUD.Name = "KeyOpen_NUD";
            this.KeyOpen_NUD.Size = new System.Drawing.Size(120, 23);
            this.KeyOpen_NUD.TabIndex = 106;
            this.KeyOpen_NUD.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.KeyOpen_NUD.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // KeyOpen_Lab
            // 
            this.KeyOpen_Lab.AutoSize = true;
            this.KeyOpen_Lab.Location = new System.Drawing.Point(261, 12);
            this.KeyOpen_Lab.Name = "KeyOpen_Lab";
            this.KeyOpen_Lab.Size = new System.Drawing.Size(85, 13);
            this.KeyOpen_Lab.TabIndex = 82;
            this.KeyOpen_Lab.Text = "按鈕開啟時間";
            // 
            // Floor_GBox
            // 
            this.Floor_GBox.Controls.Add(this.MCU_ChkListBox);
            this.Floor_GBox.Controls.Add(this.UnvisibleUnableFloor_ChkBox);
            this.Floor_GBox.Controls.Add(this.FloorEdit_Btn);
            this.Floor_GBox.Controls.Add(this.Floor_DGV);
            this.Floor_GBox.Controls.Add(this.FloorEdit_GBox);
            this.Floor_GBox.Location = new System.Drawing.Point(9, 102);
            this.Floor_GBox.Name = "Floor_GBox";
            this.Floor_GBox.Size = new System.Drawing.Size(643, 426);
            this.Floor_GBox.TabIndex = 1;
            this.Floor_GBox.TabStop = false;
            this.Floor_GBox.Text = "樓層";
            // 
            // MCU_ChkListBox
            // 
            this.MCU_ChkListBox.CheckOnClick = true;
            this.MCU_ChkListBox.FormattingEnabled = true;
            this.MCU_ChkListBox.Location = new System.Drawing.Point(409, 19);
            this.MCU_ChkListBox.Name = "MCU_ChkListBox";
            this.MCU_ChkListBox.Size = new System.Drawing.Size(228, 166);
            this.MCU_ChkListBox.TabIndex = 123;
            this.MCU_ChkListBox.SelectedIndexChanged += new System.EventHandler(this.MCU_ChkListBox_SelectedIndexChanged);
            // 
            // UnvisibleUnableFloor_ChkBox
            // 
            this.UnvisibleUnableFloor_ChkBox.AutoSize = true;
            this.UnvisibleUnableFloor_ChkBox.Location = new System.Drawing.Point(495, 195);
            this.UnvisibleUnableFloor_ChkBox.Name = "UnvisibleUnableFloor_ChkBox";
            this.UnvisibleUnableFloor_ChkBox.Size = new System.Drawing.Size(117, 17);
            this.UnvisibleUnableFloor_ChkBox.TabIndex = 8;
            this.UnvisibleUnableFloor_ChkBox.Text = "隱藏未啟用樓層";
            this.UnvisibleUnableFloor_ChkBox.UseVisualStyleBackColor = true;
            this.UnvisibleUnableFloor_ChkBox.Visible = false;
            this.UnvisibleUnableFloor_ChkBox.CheckedChanged += new System.EventHandler(this.UnvisibleUnableFloor_ChkBox_CheckedChanged);
            // 
            // FloorEdit_Btn
            // 
            this.FloorEdit_Btn.Location = new System.Drawing.Point(409, 189);
            this.FloorEdit_Btn.Name = "FloorEdit_Btn";
            this.FloorEdit_Btn.Size = new System.Drawing.Size(75, 23);
            this.FloorEdit_Btn.TabIndex = 124;
            this.FloorEdit_Btn.Text = "修改";
            this.FloorEdit_Btn.UseVisualStyleBackColor = true;
            this.FloorEdit_Btn.Click += new System.EventHandler(this.FloorEdit_Btn_Click);
            // 
            // Floor_DGV
            // 
            this.Floor_DGV.AllowUserToAddRows = false;
            this.Floor_DGV.AllowUserToDeleteRows = false;
            this.Floor_DGV.AllowUserToResizeRows = false;
            this.Floor_DGV.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.Floor_DGV.Location = new System.Drawing.Point(3, 19);
            this.Floor_DGV.MultiSelect = false;
            this.Floor_DGV.Name = "Floor_DGV";
            this.Floor_DGV.ReadOnly = true;
            this.Floor_DGV.RowTemplate.Height = 24;
            this.Floor_DGV.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.Floor_DGV.Size = new System.Drawing.Size(400, 401);
            this.Floor_DGV.TabIndex = 0;
            this.Floor_DGV.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.Floor_DGV_CellBeginEdit);
            this.Floor_DGV.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.Floor_DGV_CellContentClick);
            // 
            // FloorEdit_GBox
            // 
            this.FloorEdit_GBox.Controls.Add(this.FloorRowIndex_NUD);
            this.FloorEdit_GBox.Controls.Add(this.FloorHoliday_Lab);
            this.FloorEdit_GBox.Controls.Add(this.FloorTimeGroup_CBox);
            this.FloorEdit_GBox.Controls.Add(this.FloorEditSave_Btn);
            this.FloorEdit_GBox.Controls.Add(this.FloorHoliday_CBox);
            this.FloorEdit_GBox.Controls.Add(this.FloorName_TBox);
            this.FloorEdit_GBox.Controls.Add(this.FloorTimeGroup_Lab);
            this.FloorEdit_GBox.Controls.Add(this.FloorName_Lab);
            this.FloorEdit_GBox.Controls.Add(this.FloorEnable_ChkBox);
            this.FloorEdit_GBox.Enabled = false;
            this.FloorEdit_GBox.Location = new System.Drawing.Point(409, 218);
            this.FloorEdit_GBox.Name = "FloorEdit_GBox";
            this.FloorEdit_GBox.Size = new System.Drawing.Size(228, 202);
            this.FloorEdit_GBox.TabIndex = 123;
            this.FloorEdit_GBox.TabStop = false;
            this.FloorEdit_GBox.Text = "樓層編輯";
            // 
            // FloorRowIndex_NUD
            // 
            this.FloorRowIndex_NUD.Enabled = false;
            this.FloorRowIndex_NUD.Location = new System.Drawing.Point(128, 22);
            this.FloorRowIndex_NUD.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.FloorRowIndex_NUD.Name = "FloorRowIndex_NUD";
            this.FloorRowIndex_NUD.Size = new System.Drawing.Size(75, 23);
            this.FloorRowIndex_NUD.TabIndex = 126;
            this.FloorRowIndex_NUD.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.FloorRowIndex_NUD.Visible = false;
            // 
            // FloorHoliday_Lab
            // 
            this.FloorHoliday_Lab.AutoSize = true;
            this.FloorHoliday_Lab.Location = new System.Drawing.Point(13, 87);
            this.FloorHoliday_Lab.Name = "FloorHoliday_Lab";
            this.FloorHoliday_Lab.Size = new System.Drawing.Size(59, 13);
            this.FloorHoliday_Lab.TabIndex = 3;
            this.FloorHoliday_Lab.Text = "假日管制";
            // 
            // FloorTimeGroup_CBox
            // 
            this.FloorTimeGroup_CBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.FloorTimeGroup_CBox.FormattingEnabled = true;
            this.FloorTimeGroup_CBox.Location = new System.Drawing.Point(16, 146);
            this.FloorTimeGroup_CBox.Name = "FloorTimeGroup_CBox";
            this.FloorTimeGroup_CBox.Size = new System.Drawing.Size(187, 21);
            this.FloorTimeGroup_CBox.TabIndex = 6;
            // 
            // FloorEditSave_Btn
            // 
            this.FloorEditSave_Btn.Location = new System.Drawing.Point(128, 173);
            this.FloorEditSave_Btn.Name = "FloorEditSave_Btn";
            this.FloorEditSave_Btn.Size = new System.Drawing.Size(75, 23);
            this.FloorEditSave_Btn.TabIndex = 125;
            this.FloorEditSave_Btn.Text = "確定";
            this.FloorEditSave_Btn.UseVisualStyleBackColor = true;
            this.FloorEditSave_Btn.Click += new System.EventHandler(this.FloorEditSave_Btn_Click);
            // 
            // FloorHoliday_CBox
            // 
            this.FloorHoliday_CBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.FloorHoliday_CBox.FormattingEnabled = true;
            this.FloorHoliday_CBox.Location = new System.Drawing.Point(16, 104);
            this.FloorHoliday_CBox.Name = "FloorHoliday_CBox";
            this.FloorHoliday_CBox.Size = new System.Drawing.Size(187, 21);
            this.FloorHoliday_CBox.TabIndex = 4;
            // 
            // FloorName_TBox
            // 
            this.FloorName_TBox.Location = new System.Drawing.Point(16, 60);
            this.FloorName_TBox.Name = "FloorName_TBox";
            this.FloorName_TBox.Size = new System.Drawing.Size(187, 23);
            this.FloorName_TBox.TabIndex = 2;
            // 
            // FloorTimeGroup_Lab
            // 
            this.FloorTimeGroup_Lab.AutoSize = true;
            this.FloorTimeGroup_Lab.Location = new System.Drawing.Point(13, 129);
            this.FloorTimeGroup_Lab.Name = "FloorTimeGroup_Lab";
            this.FloorTimeGroup_Lab.Size = new System.Drawing.Size(59, 13);
            this.FloorTimeGroup_Lab.TabIndex = 5;
            this.FloorTimeGroup_Lab.Text = "時段索引";
            // 
            // FloorName_Lab
            // 
            this.FloorName_Lab.AutoSize = true;
            this.FloorName_Lab.Location = new System.Drawing.Point(13, 43);
            this.FloorName_Lab.Name = "FloorName_Lab";
            this.FloorName_Lab.Size = new System.Drawing.Size(59, 13);
            this.FloorName_Lab.TabIndex = 1;
            this.FloorName_Lab.Text = "樓層名稱";
            // 
            // FloorEnable_ChkBox
            // 
            this.FloorEnable_ChkBox.AutoSize = true;
            this.FloorEnable_ChkBox.Location = new System.Drawing.Point(16, 22);
            this.FloorEnable_ChkBox.Name = "FloorEnable_ChkBox";
            this.FloorEnable_ChkBox.Size = new System.Drawing.Size(78, 17);
            this.FloorEnable_ChkBox.TabIndex = 0;
            this.FloorEnable_ChkBox.Text = "啟用樓層";
            this.FloorEnable_ChkBox.UseVisualStyleBackColor = true;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.CardReapte_Lab);
            this.tabPage3.Controls.Add(this.NumKey_CBox);
            this.tabPage3.Controls.Add(this.CardReapte_NUD);
            this.tabPage3.Controls.Add(this.ucMifare1);
            this.tabPage3.Controls.Add(this.NumKey_Lab);
            this.tabPage3.Controls.Add(this.Set_Btn);
            this.tabPage3.Controls.Add(this.FunKey_Lab);
            this.tabPage3.Controls.Add(this.Read_Btn);
            this.tabPage3.Controls.Add(this.Sound_CBox);
            this.tabPage3.Controls.Add(this.KeyBacklight_Lab);
            this.tabPage3.Controls.Add(this.FunKey_CBox);
            this.tabPage3.Controls.Add(this.Reader_CBox);
            this.tabPage3.Controls.Add(this.Sound_Lab);
            this.tabPage3.Controls.Add(this.KeyBacklight_CBox);
            this.tabPage3.Controls.Add(this.CaseSensor_Lab);
            this.tabPage3.Controls.Add(this.Reader_Lab);
            this.tabPage3.Controls.Add(this.CaseSensor_CBox);
            this.tabPage3.Controls.Add(this.LCD_Backligth_Lab);
            this.tabPage3.Controls.Add(this.Display_Lab);
            this.tabPage3.Controls.Add(this.Display_CBox);
            this.tabPage3.Controls.Add(this.LCD_Backligth_CBox);
            this.tabPage3.Location = new System.Drawing.Point(4, 23);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(658, 533);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "讀卡機參數";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // CardReapte_Lab
            // 
            this.CardReapte_Lab.AutoSize = true;
            this.CardReapte_Lab.Location = new System.Drawing.Point(3, 12);
            this.CardReapte_Lab.Name = "CardReapte_Lab";
            this.CardReapte_Lab.Size = new System.Drawing.Size(85, 13);
            this.CardReapte_Lab.TabIndex = 99;
            this.CardReapte_Lab.Text = "刷卡重複時間";
            // 
            // NumKey_CBox
            // 
            this.NumKey_CBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.NumKey_CBox.FormattingEnabled = true;
            this.NumKey_CBox.Items.AddRange(new object[] {
            "Disable",
            "Enable"});
            this.NumKey_CBox.Location = new System.Drawing.Point(8, 164);
            this.NumKey_CBox.Name = "NumKey_CBox";
            this.NumKey_CBox.Size = new System.Drawing.Size(121, 21);
            this.NumKey_CBox.TabIndex = 98;
            // 
            // CardReapte_NUD
            // 
            this.CardReapte_NUD.Location = new System.Drawing.Point(6, 30);
            this.CardReapte_NUD.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.CardReapte_NUD.Name = "CardReapte_NUD";
            this.CardReapte_NUD.Size = new System.Drawing.Size(120, 23);
            this.CardReapte_NUD.TabIndex = 100;
            this.CardReapte_NUD.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ucMifare1
            // 
            this.ucMifare1.EnableLang = false;
            this.ucMifare1.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ucMifare1.Inx = 22;
            this.ucMifare1.Location = new System.Drawing.Point(282, 12);
            this.ucMifare1.Margin = new System.Windows.Forms.Padding(8, 6, 8, 6);
            this.ucMifare1.Name = "ucMifare1";
            this.ucMifare1.Size = new System.Drawing.Size(222, 359);
            this.ucMifare1.TabIndex = 121;
            this.ucMifare1.XmlHashtable = null;
            // 
            // NumKey_Lab
            // 
            this.NumKey_Lab.AutoSize = true;
            this.NumKey_Lab.Location = new System.Drawing.Point(5, 146);
            this.NumKey_Lab.Name = "NumKey_Lab";
            this.NumKey_Lab.Size = new System.Drawing.Size(59, 13);
            this.NumKey_Lab.TabIndex = 101;
            this.NumKey_Lab.Text = "數字按鍵";
            // 
            // Set_Btn
            // 
            this.Set_Btn.Location = new System.Drawing.Point(282, 378);
            this.Set_Btn.Name = "Set_Btn";
            this.Set_Btn.Size = new System.Drawing.Size(109, 23);
            this.Set_Btn.TabIndex = 105;
            this.Set_Btn.Text = "設定";
            this.Set_Btn.UseVisualStyleBackColor = true;
            this.Set_Btn.Click += new System.EventHandler(this.Set_Btn_Click);
            // 
            // FunKey_Lab
            // 
            this.FunKey_Lab.AutoSize = true;
            this.FunKey_Lab.Location = new System.Drawing.Point(5, 188);
            this.FunKey_Lab.Name = "FunKey_Lab";
            this.FunKey_Lab.Size = new System.Drawing.Size(59, 13);
            this.FunKey_Lab.TabIndex = 118;
            this.FunKey_Lab.Text = "功能按鍵";
            // 
            // Read_Btn
            // 
            this.Read_Btn.Location = new System.Drawing.Point(282, 407);
            this.Read_Btn.Name = "Read_Btn";
            this.Read_Btn.Size = new System.Drawing.Size(109, 23);
            this.Read_Btn.TabIndex = 104;
            this.Read_Btn.Text = "讀取";
            this.Read_Btn.UseVisualStyleBackColor = true;
            this.Read_Btn.Visible = false;
            this.Read_Btn.Click += new System.EventHandler(this.Read_Btn_Click);
            // 
            // Sound_CBox
            // 
            this.Sound_CBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Sound_CBox.FormattingEnabled = true;
            this.Sound_CBox.Items.AddRange(new object[] {
            "Disable",
            "Enable"});
            this.Sound_CBox.Location = new System.Drawing.Point(8, 292);
            this.Sound_CBox.Name = "Sound_CBox";
            this.Sound_CBox.Size = new System.Drawing.Size(121, 21);
            this.Sound_CBox.TabIndex = 102;
            // 
            // KeyBacklight_Lab
            // 
            this.KeyBacklight_Lab.AutoSize = true;
            this.KeyBacklight_Lab.Location = new System.Drawing.Point(5, 102);
            this.KeyBacklight_Lab.Name = "KeyBacklight_Lab";
            this.KeyBacklight_Lab.Size = new System.Drawing.Size(59, 13);
            this.KeyBacklight_Lab.TabIndex = 110;
            this.KeyBacklight_Lab.Text = "按鍵背光";
            // 
            // FunKey_CBox
            // 
            this.FunKey_CBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.FunKey_CBox.FormattingEnabled = true;
            this.FunKey_CBox.Items.AddRange(new object[] {
            "Disable",
            "Enable"});
            this.FunKey_CBox.Location = new System.Drawing.Point(8, 206);
            this.FunKey_CBox.Name = "FunKey_CBox";
            this.FunKey_CBox.Size = new System.Drawing.Size(121, 21);
            this.FunKey_CBox.TabIndex = 117;
            // 
            // Reader_CBox
            // 
            this.Reader_CBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Reader_CBox.FormattingEnabled = true;
            this.Reader_CBox.Items.AddRange(new object[] {
            "Disable",
            "Enable"});
            this.Reader_CBox.Location = new System.Drawing.Point(8, 248);
            this.Reader_CBox.Name = "Reader_CBox";
            this.Reader_CBox.Size = new System.Drawing.Size(121, 21);
            this.Reader_CBox.TabIndex = 111;
            // 
            // Sound_Lab
            // 
            this.Sound_Lab.AutoSize = true;
            this.Sound_Lab.Location = new System.Drawing.Point(5, 274);
            this.Sound_Lab.Name = "Sound_Lab";
            this.Sound_Lab.Size = new System.Drawing.Size(59, 13);
            this.Sound_Lab.TabIndex = 103;
            this.Sound_Lab.Text = "按鍵聲音";
            // 
            // KeyBacklight_CBox
            // 
            this.KeyBacklight_CBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.KeyBacklight_CBox.FormattingEnabled = true;
            this.KeyBacklight_CBox.Items.AddRange(new object[] {
            "OFF",
            "ON"});
            this.KeyBacklight_CBox.Location = new System.Drawing.Point(8, 120);
            this.KeyBacklight_CBox.Name = "KeyBacklight_CBox";
            this.KeyBacklight_CBox.Size = new System.Drawing.Size(121, 21);
            this.KeyBacklight_CBox.TabIndex = 109;
            // 
            // CaseSensor_Lab
            // 
            this.CaseSensor_Lab.AutoSize = true;
            this.CaseSensor_Lab.Location = new System.Drawing.Point(5, 362);
            this.CaseSensor_Lab.Name = "CaseSensor_Lab";
            this.CaseSensor_Lab.Size = new System.Drawing.Size(66, 13);
            this.CaseSensor_Lab.TabIndex = 116;
            this.CaseSensor_Lab.Text = "Case Sensor";
            this.CaseSensor_Lab.Visible = false;
            // 
            // Reader_Lab
            // 
            this.Reader_Lab.AutoSize = true;
            this.Reader_Lab.Location = new System.Drawing.Point(5, 230);
            this.Reader_Lab.Name = "Reader_Lab";
            this.Reader_Lab.Size = new System.Drawing.Size(40, 13);
            this.Reader_Lab.TabIndex = 112;
            this.Reader_Lab.Text = "Reader";
            // 
            // CaseSensor_CBox
            // 
            this.CaseSensor_CBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CaseSensor_CBox.FormattingEnabled = true;
            this.CaseSensor_CBox.Items.AddRange(new object[] {
            "Disable",
            "Enable"});
            this.CaseSensor_CBox.Location = new System.Drawing.Point(8, 380);
            this.CaseSensor_CBox.Name = "CaseSensor_CBox";
            this.CaseSensor_CBox.Size = new System.Drawing.Size(121, 21);
            this.CaseSensor_CBox.TabIndex = 115;
            this.CaseSensor_CBox.Visible = false;
            // 
            // LCD_Backligth_Lab
            // 
            this.LCD_Backligth_Lab.AutoSize = true;
            this.LCD_Backligth_Lab.Location = new System.Drawing.Point(5, 58);
            this.LCD_Backligth_Lab.Name = "LCD_Backligth_Lab";
            this.LCD_Backligth_Lab.Size = new System.Drawing.Size(57, 13);
            this.LCD_Backligth_Lab.TabIndex = 108;
            this.LCD_Backligth_Lab.Text = "LCD背光";
            // 
            // Display_Lab
            // 
            this.Display_Lab.AutoSize = true;
            this.Display_Lab.Location = new System.Drawing.Point(5, 318);
            this.Display_Lab.Name = "Display_Lab";
            this.Display_Lab.Size = new System.Drawing.Size(85, 13);
            this.Display_Lab.TabIndex = 114;
            this.Display_Lab.Text = "顯示閒置畫面";
            this.Display_Lab.Visible = false;
            // 
            // Display_CBox
            // 
            this.Display_CBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Display_CBox.FormattingEnabled = true;
            this.Display_CBox.Items.AddRange(new object[] {
            "Disable",
            "Enable"});
            this.Display_CBox.Location = new System.Drawing.Point(8, 336);
            this.Display_CBox.Name = "Display_CBox";
            this.Display_CBox.Size = new System.Drawing.Size(121, 21);
            this.Display_CBox.TabIndex = 113;
            this.Display_CBox.Visible = false;
            // 
            // LCD_Backligth_CBox
            // 
            this.LCD_Backligth_CBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.LCD_Backligth_CBox.FormattingEnabled = true;
            this.LCD_Backligth_CBox.Items.AddRange(new object[] {
            "OFF",
            "ON"});
            this.LCD_Backligth_CBox.Location = new System.Drawing.Point(8, 76);
            this.LCD_Backligth_CBox.Name = "LCD_Backligth_CBox";
            this.LCD_Backligth_CBox.Size = new System.Drawing.Size(121, 21);
            this.LCD_Backligth_CBox.TabIndex = 107;
            // 
            // toolStripButtonSavePage
            // 
            this.toolStripButtonSavePage.Image = global::WCLDevice24.Properties.Resources._46;
            this.toolStripButtonSavePage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSavePage.Name = "toolStripButtonSavePage";
            this.toolStripButtonSavePage.Size = new System.Drawing.Size(47, 22);
            this.toolStripButtonSavePage.Text = "Save";
            this.toolStripButtonSavePage.ToolTipText = "Save this parameter";
            // 
            // ucHDE_Reader
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.tabControl1);
            this.Name = "ucHDE_Reader";
            this.Size = new System.Drawing.Size(666, 560);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.KeyOpen_NUD)).EndInit();
            this.Floor_GBox.ResumeLayout(false);
            this.Floor_GBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Floor_DGV)).EndInit();
            this.FloorEdit_GBox.ResumeLayout(false);
            this.FloorEdit_GBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FloorRowIndex_NUD)).EndInit();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CardReapte_NUD)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Label KeyOpen_Lab;
        private System.Windows.Forms.Label Sound_Lab;
        private System.Windows.Forms.ComboBox Sound_CBox;
        private System.Windows.Forms.Label NumKey_Lab;
        private System.Windows.Forms.NumericUpDown CardReapte_NUD;
        private System.Windows.Forms.Label CardReapte_Lab;
        private System.Windows.Forms.ComboBox NumKey_CBox;
        private System.Windows.Forms.DataGridView Floor_DGV;
        private System.Windows.Forms.GroupBox Floor_GBox;
        private System.Windows.Forms.Button Set_Btn;
        private System.Windows.Forms.Button Read_Btn;
        private System.Windows.Forms.NumericUpDown KeyOpen_NUD;
        private System.Windows.Forms.Label LCD_Backligth_Lab;
        private System.Windows.Forms.ComboBox LCD_Backligth_CBox;
        private System.Windows.Forms.Label KeyBacklight_Lab;
        private System.Windows.Forms.ComboBox KeyBacklight_CBox;
        private System.Windows.Forms.Label Display_Lab;
        private System.Windows.Forms.ComboBox Display_CBox;
        private System.Windows.Forms.Label Reader_Lab;
        private System.Windows.Forms.ComboBox Reader_CBox;
        private System.Windows.Forms.Label CaseSensor_Lab;
        private System.Windows.Forms.ComboBox CaseSensor_CBox;
        private System.Windows.Forms.ToolStripButton toolStripButtonSavePage;
        private System.Windows.Forms.Label FunKey_Lab;
        private System.Windows.Forms.ComboBox FunKey_CBox;
        private System.Windows.Forms.TextBox Name_TBox;
        private System.Windows.Forms.Label Name_Lab;
        private ClassLibraryGroup.DraromexUC.ucMifare ucMifare1;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Label NodeID_Lab;
        private System.Windows.Forms.TextBox ReaderID_TBox;
        private System.Windows.Forms.GroupBox FloorEdit_GBox;
        private System.Windows.Forms.ComboBox FloorHoliday_CBox;
        private System.Windows.Forms.Label FloorHoliday_Lab;
        private System.Windows.Forms.TextBox FloorName_TBox;
        private System.Windows.Forms.Label FloorName_Lab;
        private System.Windows.Forms.CheckBox FloorEnable_ChkBox;
        private System.Windows.Forms.ComboBox FloorTimeGroup_CBox;
        private System.Windows.Forms.Label FloorTimeGroup_Lab;
        private System.Windows.Forms.Button FloorEditSave_Btn;
        private System.Windows.Forms.Button FloorEdit_Btn;
        private System.Windows.Forms.CheckBox UnvisibleUnableFloor_ChkBox;
        private System.Windows.Forms.NumericUpDown FloorRowIndex_NUD;
        private System.Windows.Forms.CheckedListBox MCU_ChkListBox;
        private System.Windows.Forms.ComboBox SlaveReader_CBox;
        private System.Windows.Forms.Label SlaveReader_Lab;
    }
}
