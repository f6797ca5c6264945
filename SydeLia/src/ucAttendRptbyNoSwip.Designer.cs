namespace SydeLia
{
    partial class ucAttendRptbyNoSwip
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbPrView = new System.Windows.Forms.ToolStripButton();
            this.tsbPrint = new System.Windows.Forms.ToolStripButton();
            this.tsbSelectCol = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbTitle = new System.Windows.Forms.ToolStripLabel();
            this.tst_Title = new System.Windows.Forms.ToolStripTextBox();
            this.pnlCondition = new System.Windows.Forms.Panel();
            this.gpbExport = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this.btnExport = new System.Windows.Forms.Button();
            this.lblPath = new System.Windows.Forms.Label();
            this.txtSaveFile = new System.Windows.Forms.TextBox();
            this.ckbTxt = new System.Windows.Forms.CheckBox();
            this.ckbExcel = new System.Windows.Forms.CheckBox();
            this.gpbCondition = new System.Windows.Forms.GroupBox();
            this.ckbStatus2 = new System.Windows.Forms.CheckBox();
            this.ckbStatus1 = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.dtEnd = new System.Windows.Forms.DateTimePicker();
            this.dtStart = new System.Windows.Forms.DateTimePicker();
            this.lblDep = new System.Windows.Forms.Label();
            this.btnSearch = new System.Windows.Forms.Button();
            this.txtEndDate = new System.Windows.Forms.TextBox();
            this.txtStartDate = new System.Windows.Forms.TextBox();
            this.lblMonth = new System.Windows.Forms.Label();
            this.txtWork2 = new System.Windows.Forms.TextBox();
            this.txtWork1 = new System.Windows.Forms.TextBox();
            this.lblEmpNo = new System.Windows.Forms.Label();
            this.txtDep = new System.Windows.Forms.TextBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.saveFile = new System.Windows.Forms.SaveFileDialog();
            this.pnl_Data = new System.Windows.Forms.Panel();
            this.dgvReport = new CommLibrary.DGVShowSN();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolStrip1.SuspendLayout();
            this.pnlCondition.SuspendLayout();
            this.gpbExport.SuspendLayout();
            this.gpbCondition.SuspendLayout();
            this.pnl_Data.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvReport)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbPrView,
            this.tsbPrint,
            this.tsbSelectCol,
            this.toolStripSeparator2,
            this.tsbTitle,
            this.tst_Title});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(897, 27);
            this.toolStrip1.TabIndex = 3;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsbPrView
            // 
            this.tsbPrView.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tsbPrView.Image = global::SydeLia.Properties.Resources._64;
            this.tsbPrView.ImageTransparentColor = System.Drawing.Color.White;
            this.tsbPrView.Name = "tsbPrView";
            this.tsbPrView.Size = new System.Drawing.Size(66, 24);
            this.tsbPrView.Text = "預覽";
            this.tsbPrView.Visible = false;
            // 
            // tsbPrint
            // 
            this.tsbPrint.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tsbPrint.Image = global::SydeLia.Properties.Resources._80;
            this.tsbPrint.ImageTransparentColor = System.Drawing.Color.White;
            this.tsbPrint.Name = "tsbPrint";
            this.tsbPrint.Size = new System.Drawing.Size(66, 24);
            this.tsbPrint.Text = "列印";
            this.tsbPrint.Click += new System.EventHandler(this.tsbPrint_Click);
            // 
            // tsbSelectCol
            // 
            this.tsbSelectCol.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSelectCol.Enabled = false;
            this.tsbSelectCol.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tsbSelectCol.Image = global::SydeLia.Properties.Resources._26attrpt;
            this.tsbSelectCol.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSelectCol.Name = "tsbSelectCol";
            this.tsbSelectCol.Size = new System.Drawing.Size(29, 24);
            this.tsbSelectCol.Text = "toolStripButton1";
            this.tsbSelectCol.Click += new System.EventHandler(this.tsbSelectCol_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 27);
            // 
            // tsbTitle
            // 
            this.tsbTitle.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tsbTitle.Name = "tsbTitle";
            this.tsbTitle.Size = new System.Drawing.Size(80, 24);
            this.tsbTitle.Text = "報表抬頭:";
            // 
            // tst_Title
            // 
            this.tst_Title.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tst_Title.Name = "tst_Title";
            this.tst_Title.Size = new System.Drawing.Size(250, 27);
            this.tst_Title.Text = "未刷卡報表";
            // 
            // pnlCondition
            // 
            this.pnlCondition.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlCondition.Controls.Add(this.gpbExport);
            this.pnlCondition.Controls.Add(this.gpbCondition);
            this.pnlCondition.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCondition.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.pnlCondition.Location = new System.Drawing.Point(0, 45);
            this.pnlCondition.Name = "pnlCondition";
            this.pnlCondition.Size = new System.Drawing.Size(897, 171);
            this.pnlCondition.TabIndex = 12;
            // 
            // gpbExport
            // 
            this.gpbExport.Controls.Add(this.button1);
            this.gpbExport.Controls.Add(this.btnExport);
            this.gpbExport.Controls.Add(this.lblPath);
            this.gpbExport.Controls.Add(this.txtSaveFile);
            this.gpbExport.Controls.Add(this.ckbTxt);
            this.gpbExport.Controls.Add(this.ckbExcel);
            this.gpbExport.Location = new System.Drawing.Point(432, 3);
            this.gpbExport.Name = "gpbExport";
            this.gpbExport.Size = new System.Drawing.Size(463, 160);
            this.gpbExport.TabIndex = 1;
            this.gpbExport.TabStop = false;
            this.gpbExport.Text = "匯出方式";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(338, 68);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(29, 23);
            this.button1.TabIndex = 33;
            this.button1.Text = "...";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // btnExport
            // 
            this.btnExport.Location = new System.Drawing.Point(373, 68);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(89, 23);
            this.btnExport.TabIndex = 32;
            this.btnExport.Text = "匯出";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // lblPath
            // 
            this.lblPath.AutoSize = true;
            this.lblPath.Location = new System.Drawing.Point(6, 54);
            this.lblPath.Name = "lblPath";
            this.lblPath.Size = new System.Drawing.Size(80, 17);
            this.lblPath.TabIndex = 31;
            this.lblPath.Text = "存檔路徑:";
            // 
            // txtSaveFile
            // 
            this.txtSaveFile.Location = new System.Drawing.Point(9, 70);
            this.txtSaveFile.Name = "txtSaveFile";
            this.txtSaveFile.Size = new System.Drawing.Size(323, 27);
            this.txtSaveFile.TabIndex = 30;
            this.txtSaveFile.Text = "C:\\EXPORT.TXT";
            // 
            // ckbTxt
            // 
            this.ckbTxt.AutoSize = true;
            this.ckbTxt.Checked = true;
            this.ckbTxt.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbTxt.Location = new System.Drawing.Point(9, 22);
            this.ckbTxt.Name = "ckbTxt";
            this.ckbTxt.Size = new System.Drawing.Size(115, 21);
            this.ckbTxt.TabIndex = 29;
            this.ckbTxt.Text = "文字檔格式";
            this.ckbTxt.UseVisualStyleBackColor = true;
            this.ckbTxt.CheckedChanged += new System.EventHandler(this.ckbTxt_CheckedChanged);
            // 
            // ckbExcel
            // 
            this.ckbExcel.AutoSize = true;
            this.ckbExcel.Location = new System.Drawing.Point(122, 22);
            this.ckbExcel.Name = "ckbExcel";
            this.ckbExcel.Size = new System.Drawing.Size(100, 21);
            this.ckbExcel.TabIndex = 28;
            this.ckbExcel.Text = "Excel格式";
            this.ckbExcel.UseVisualStyleBackColor = true;
            this.ckbExcel.CheckedChanged += new System.EventHandler(this.ckbExcel_CheckedChanged);
            // 
            // gpbCondition
            // 
            this.gpbCondition.Controls.Add(this.ckbStatus2);
            this.gpbCondition.Controls.Add(this.ckbStatus1);
            this.gpbCondition.Controls.Add(this.label2);
            this.gpbCondition.Controls.Add(this.dtEnd);
            this.gpbCondition.Controls.Add(this.dtStart);
            this.gpbCondition.Controls.Add(this.lblDep);
            this.gpbCondition.Controls.Add(this.btnSearch);
            this.gpbCondition.Controls.Add(this.txtEndDate);
            this.gpbCondition.Controls.Add(this.txtStartDate);
            this.gpbCondition.Controls.Add(this.lblMonth);
            this.gpbCondition.Controls.Add(this.txtWork2);
            this.gpbCondition.Controls.Add(this.txtWork1);
            this.gpbCondition.Controls.Add(this.lblEmpNo);
            this.gpbCondition.Controls.Add(this.txtDep);
            this.gpbCondition.Controls.Add(this.txtName);
            this.gpbCondition.Controls.Add(this.lblName);
            this.gpbCondition.Location = new System.Drawing.Point(3, 3);
            this.gpbCondition.Name = "gpbCondition";
            this.gpbCondition.Size = new System.Drawing.Size(423, 160);
            this.gpbCondition.TabIndex = 0;
            this.gpbCondition.TabStop = false;
            this.gpbCondition.Text = "條件";
            this.gpbCondition.Enter += new System.EventHandler(this.gpbCondition_Enter);
            // 
            // ckbStatus2
            // 
            this.ckbStatus2.AutoSize = true;
            this.ckbStatus2.Checked = true;
            this.ckbStatus2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbStatus2.Location = new System.Drawing.Point(280, 93);
            this.ckbStatus2.Name = "ckbStatus2";
            this.ckbStatus2.Size = new System.Drawing.Size(98, 21);
            this.ckbStatus2.TabIndex = 33;
            this.ckbStatus2.Text = "下班未刷";
            this.ckbStatus2.UseVisualStyleBackColor = true;
            // 
            // ckbStatus1
            // 
            this.ckbStatus1.AutoSize = true;
            this.ckbStatus1.Checked = true;
            this.ckbStatus1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbStatus1.Location = new System.Drawing.Point(280, 70);
            this.ckbStatus1.Name = "ckbStatus1";
            this.ckbStatus1.Size = new System.Drawing.Size(98, 21);
            this.ckbStatus1.TabIndex = 32;
            this.ckbStatus1.Text = "上班未刷";
            this.ckbStatus1.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(146, 130);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(13, 17);
            this.label2.TabIndex = 31;
            this.label2.Text = "-";
            // 
            // dtEnd
            // 
            this.dtEnd.CustomFormat = "yyyy/MM/dd";
            this.dtEnd.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.dtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtEnd.Location = new System.Drawing.Point(158, 125);
            this.dtEnd.Name = "dtEnd";
            this.dtEnd.Size = new System.Drawing.Size(105, 27);
            this.dtEnd.TabIndex = 30;
            this.dtEnd.ValueChanged += new System.EventHandler(this.dtEnd_ValueChanged);
            // 
            // dtStart
            // 
            this.dtStart.CustomFormat = "yyyy/MM/dd";
            this.dtStart.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.dtStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtStart.Location = new System.Drawing.Point(32, 125);
            this.dtStart.Name = "dtStart";
            this.dtStart.Size = new System.Drawing.Size(108, 27);
            this.dtStart.TabIndex = 29;
            this.dtStart.Value = new System.DateTime(2009, 5, 4, 0, 0, 0, 0);
            this.dtStart.ValueChanged += new System.EventHandler(this.dtStart_ValueChanged);
            // 
            // lblDep
            // 
            this.lblDep.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.lblDep.Location = new System.Drawing.Point(155, 13);
            this.lblDep.Name = "lblDep";
            this.lblDep.Size = new System.Drawing.Size(110, 13);
            this.lblDep.TabIndex = 28;
            this.lblDep.Text = "部門:";
            this.lblDep.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnSearch
            // 
            this.btnSearch.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.btnSearch.Location = new System.Drawing.Point(280, 29);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 25);
            this.btnSearch.TabIndex = 27;
            this.btnSearch.Text = "搜尋";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // txtEndDate
            // 
            this.txtEndDate.Location = new System.Drawing.Point(280, 97);
            this.txtEndDate.Name = "txtEndDate";
            this.txtEndDate.Size = new System.Drawing.Size(106, 27);
            this.txtEndDate.TabIndex = 25;
            this.txtEndDate.Text = "2009/01/01";
            this.txtEndDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtEndDate.Visible = false;
            // 
            // txtStartDate
            // 
            this.txtStartDate.Location = new System.Drawing.Point(280, 68);
            this.txtStartDate.Name = "txtStartDate";
            this.txtStartDate.Size = new System.Drawing.Size(106, 27);
            this.txtStartDate.TabIndex = 24;
            this.txtStartDate.Text = "2009/01/01";
            this.txtStartDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtStartDate.Visible = false;
            // 
            // lblMonth
            // 
            this.lblMonth.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.lblMonth.Location = new System.Drawing.Point(32, 109);
            this.lblMonth.Name = "lblMonth";
            this.lblMonth.Size = new System.Drawing.Size(124, 13);
            this.lblMonth.TabIndex = 23;
            this.lblMonth.Text = "日期區間:";
            this.lblMonth.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtWork2
            // 
            this.txtWork2.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.txtWork2.Location = new System.Drawing.Point(155, 77);
            this.txtWork2.Name = "txtWork2";
            this.txtWork2.Size = new System.Drawing.Size(110, 27);
            this.txtWork2.TabIndex = 22;
            this.txtWork2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtWork1
            // 
            this.txtWork1.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.txtWork1.Location = new System.Drawing.Point(32, 77);
            this.txtWork1.Name = "txtWork1";
            this.txtWork1.Size = new System.Drawing.Size(109, 27);
            this.txtWork1.TabIndex = 21;
            this.txtWork1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblEmpNo
            // 
            this.lblEmpNo.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.lblEmpNo.Location = new System.Drawing.Point(32, 61);
            this.lblEmpNo.Name = "lblEmpNo";
            this.lblEmpNo.Size = new System.Drawing.Size(109, 13);
            this.lblEmpNo.TabIndex = 20;
            this.lblEmpNo.Text = "員工編號:";
            this.lblEmpNo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtDep
            // 
            this.txtDep.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.txtDep.Location = new System.Drawing.Point(155, 29);
            this.txtDep.Name = "txtDep";
            this.txtDep.Size = new System.Drawing.Size(110, 27);
            this.txtDep.TabIndex = 19;
            this.txtDep.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtName
            // 
            this.txtName.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.txtName.Location = new System.Drawing.Point(32, 29);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(110, 27);
            this.txtName.TabIndex = 18;
            this.txtName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblName
            // 
            this.lblName.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.lblName.Location = new System.Drawing.Point(32, 13);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(110, 13);
            this.lblName.TabIndex = 17;
            this.lblName.Text = "姓名:";
            this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // progressBar1
            // 
            this.progressBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.progressBar1.Location = new System.Drawing.Point(0, 27);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(897, 18);
            this.progressBar1.TabIndex = 11;
            // 
            // saveFile
            // 
            this.saveFile.Filter = "Text Document(*.txt)|*.txt|*.xls|*.xls";
            this.saveFile.Title = "导出人员资料";
            // 
            // pnl_Data
            // 
            this.pnl_Data.Controls.Add(this.dgvReport);
            this.pnl_Data.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_Data.Location = new System.Drawing.Point(0, 216);
            this.pnl_Data.Name = "pnl_Data";
            this.pnl_Data.Size = new System.Drawing.Size(897, 385);
            this.pnl_Data.TabIndex = 13;
            // 
            // dgvReport
            // 
            this.dgvReport.AllowUserToAddRows = false;
            this.dgvReport.AllowUserToDeleteRows = false;
            this.dgvReport.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvReport.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column4,
            this.Column3,
            this.Column5,
            this.Column6,
            this.Column7,
            this.Column8});
            this.dgvReport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvReport.Location = new System.Drawing.Point(0, 0);
            this.dgvReport.Name = "dgvReport";
            this.dgvReport.ReadOnly = true;
            this.dgvReport.RowHeadersWidth = 51;
            this.dgvReport.RowTemplate.Height = 24;
            this.dgvReport.Size = new System.Drawing.Size(897, 385);
            this.dgvReport.TabIndex = 0;
            // 
            // Column1
            // 
            this.Column1.DataPropertyName = "AttendDate";
            dataGridViewCellStyle1.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.Column1.DefaultCellStyle = dataGridViewCellStyle1;
            this.Column1.HeaderText = "日期";
            this.Column1.MinimumWidth = 6;
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 125;
            // 
            // Column2
            // 
            this.Column2.DataPropertyName = "Emp_No";
            this.Column2.HeaderText = "員工編號";
            this.Column2.MinimumWidth = 6;
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Width = 125;
            // 
            // Column4
            // 
            this.Column4.DataPropertyName = "DepName";
            this.Column4.HeaderText = "部門";
            this.Column4.MinimumWidth = 6;
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.Width = 125;
            // 
            // Column3
            // 
            this.Column3.DataPropertyName = "Emp_CName";
            this.Column3.HeaderText = "姓名";
            this.Column3.MinimumWidth = 6;
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.Width = 125;
            // 
            // Column5
            // 
            this.Column5.DataPropertyName = "status1";
            this.Column5.HeaderText = "上班(1)";
            this.Column5.MinimumWidth = 6;
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            this.Column5.Width = 125;
            // 
            // Column6
            // 
            this.Column6.DataPropertyName = "status2";
            this.Column6.HeaderText = "下班(1)";
            this.Column6.MinimumWidth = 6;
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            this.Column6.Width = 125;
            // 
            // Column7
            // 
            this.Column7.DataPropertyName = "Status_amExt2";
            this.Column7.HeaderText = "上班(2)";
            this.Column7.MinimumWidth = 6;
            this.Column7.Name = "Column7";
            this.Column7.ReadOnly = true;
            this.Column7.Width = 125;
            // 
            // Column8
            // 
            this.Column8.DataPropertyName = "Status_allExt2";
            this.Column8.HeaderText = "下班(2)";
            this.Column8.MinimumWidth = 6;
            this.Column8.Name = "Column8";
            this.Column8.ReadOnly = true;
            this.Column8.Width = 125;
            // 
            // ucAttendRptbyNoSwip
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.pnl_Data);
            this.Controls.Add(this.pnlCondition);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.toolStrip1);
            this.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.Name = "ucAttendRptbyNoSwip";
            this.Size = new System.Drawing.Size(897, 601);
            this.Load += new System.EventHandler(this.ucAttendRptbyNoSwip_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.pnlCondition.ResumeLayout(false);
            this.gpbExport.ResumeLayout(false);
            this.gpbExport.PerformLayout();
            this.gpbCondition.ResumeLayout(false);
            this.gpbCondition.PerformLayout();
            this.pnl_Data.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvReport)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbPrView;
        private System.Windows.Forms.ToolStripButton tsbPrint;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripLabel tsbTitle;
        private System.Windows.Forms.ToolStripTextBox tst_Title;
        private System.Windows.Forms.Panel pnlCondition;
        private System.Windows.Forms.GroupBox gpbExport;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.Label lblPath;
        private System.Windows.Forms.TextBox txtSaveFile;
        private System.Windows.Forms.CheckBox ckbTxt;
        private System.Windows.Forms.CheckBox ckbExcel;
        private System.Windows.Forms.GroupBox gpbCondition;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker dtEnd;
        private System.Windows.Forms.DateTimePicker dtStart;
        private System.Windows.Forms.Label lblDep;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.TextBox txtEndDate;
        private System.Windows.Forms.TextBox txtStartDate;
        private System.Windows.Forms.Label lblMonth;
        private System.Windows.Forms.TextBox txtWork2;
        private System.Windows.Forms.TextBox txtWork1;
        private System.Windows.Forms.Label lblEmpNo;
        private System.Windows.Forms.TextBox txtDep;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.CheckBox ckbStatus2;
        private System.Windows.Forms.CheckBox ckbStatus1;
        public System.Windows.Forms.SaveFileDialog saveFile;
        private System.Windows.Forms.Panel pnl_Data;
        private CommLibrary.DGVShowSN dgvReport;
        private System.Windows.Forms.ToolStripButton tsbSelectCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column7;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column8;
    }
}
