namespace SydeLia
{
	partial class ucAttendRptbyLate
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

		#region 元件設計工具產生的程式碼

		/// <summary> 
		/// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
		/// 這個方法的內容。
		/// </summary>
		private void InitializeComponent()
		{
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbPrView = new System.Windows.Forms.ToolStripButton();
            this.tsbPrint = new System.Windows.Forms.ToolStripButton();
            this.tsbSelectCol = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbTitle = new System.Windows.Forms.ToolStripLabel();
            this.tst_Title = new System.Windows.Forms.ToolStripTextBox();
            this.saveFile = new System.Windows.Forms.SaveFileDialog();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.pnlCondition = new System.Windows.Forms.Panel();
            this.gpbExport = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this.btnExport = new System.Windows.Forms.Button();
            this.lblPath = new System.Windows.Forms.Label();
            this.txtSaveFile = new System.Windows.Forms.TextBox();
            this.ckbTxt = new System.Windows.Forms.CheckBox();
            this.ckbExcel = new System.Windows.Forms.CheckBox();
            this.gpbCondition = new System.Windows.Forms.GroupBox();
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
            this.pnldata = new System.Windows.Forms.Panel();
            this.dgvReport = new CommLibrary.DGVShowSN();
            ((System.ComponentModel.ISupportInitialize)(this.dgvReport)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.pnlCondition.SuspendLayout();
            this.gpbExport.SuspendLayout();
            this.gpbCondition.SuspendLayout();
            this.pnldata.SuspendLayout();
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
            this.toolStrip1.Size = new System.Drawing.Size(900, 27);
            this.toolStrip1.TabIndex = 2;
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
            this.tsbPrView.Click += new System.EventHandler(this.tsbPrView_Click);
            // 
            // tsbPrint
            // 
            this.tsbPrint.Enabled = false;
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
            this.tst_Title.Text = "員工遲到統計表";
            // 
            // saveFile
            // 
            this.saveFile.Filter = "Text Document(*.txt)|*.txt|*.xls|*.xls";
            this.saveFile.Title = "导出人员资料";
            // 
            // progressBar1
            // 
            this.progressBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.progressBar1.Location = new System.Drawing.Point(0, 27);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(900, 18);
            this.progressBar1.TabIndex = 8;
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
            this.pnlCondition.Size = new System.Drawing.Size(900, 174);
            this.pnlCondition.TabIndex = 9;
            // 
            // gpbExport
            // 
            this.gpbExport.Controls.Add(this.button1);
            this.gpbExport.Controls.Add(this.btnExport);
            this.gpbExport.Controls.Add(this.lblPath);
            this.gpbExport.Controls.Add(this.txtSaveFile);
            this.gpbExport.Controls.Add(this.ckbTxt);
            this.gpbExport.Controls.Add(this.ckbExcel);
            this.gpbExport.Location = new System.Drawing.Point(415, 3);
            this.gpbExport.Name = "gpbExport";
            this.gpbExport.Size = new System.Drawing.Size(468, 163);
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
            this.gpbCondition.Size = new System.Drawing.Size(406, 163);
            this.gpbCondition.TabIndex = 0;
            this.gpbCondition.TabStop = false;
            this.gpbCondition.Text = "條件";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(145, 129);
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
            this.dtEnd.Location = new System.Drawing.Point(158, 124);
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
            this.dtStart.Location = new System.Drawing.Point(32, 124);
            this.dtStart.Name = "dtStart";
            this.dtStart.Size = new System.Drawing.Size(107, 27);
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
            this.lblMonth.Location = new System.Drawing.Point(32, 108);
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
            this.txtWork1.Size = new System.Drawing.Size(110, 27);
            this.txtWork1.TabIndex = 21;
            this.txtWork1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblEmpNo
            // 
            this.lblEmpNo.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.lblEmpNo.Location = new System.Drawing.Point(32, 61);
            this.lblEmpNo.Name = "lblEmpNo";
            this.lblEmpNo.Size = new System.Drawing.Size(110, 13);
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
            // pnldata
            // 
            this.pnldata.Controls.Add(this.dgvReport);
            this.pnldata.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnldata.Location = new System.Drawing.Point(0, 219);
            this.pnldata.Name = "pnldata";
            this.pnldata.Size = new System.Drawing.Size(900, 182);
            this.pnldata.TabIndex = 10;
            // 
            // dgvReport
            // 
            this.dgvReport.AllowUserToAddRows = false;
            this.dgvReport.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.dgvReport.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvReport.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvReport.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvReport.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvReport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvReport.Location = new System.Drawing.Point(0, 0);
            this.dgvReport.Name = "dgvReport";
            this.dgvReport.ReadOnly = true;
            this.dgvReport.RowHeadersWidth = 51;
            this.dgvReport.RowTemplate.Height = 24;
            this.dgvReport.Size = new System.Drawing.Size(900, 182);
            this.dgvReport.TabIndex = 0;
            this.dgvReport.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvReport_CellContentClick);
            // 
            // ucAttendRptbyLate
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.pnldata);
            this.Controls.Add(this.pnlCondition);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "ucAttendRptbyLate";
            this.Size = new System.Drawing.Size(900, 401);
            this.Load += new System.EventHandler(this.ucAttendRptbyLate_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvReport)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.pnlCondition.ResumeLayout(false);
            this.gpbExport.ResumeLayout(false);
            this.gpbExport.PerformLayout();
            this.gpbCondition.ResumeLayout(false);
            this.gpbCondition.PerformLayout();
            this.pnldata.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

        private System.Data.DataTable dtSortColumns;

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbPrView;
        private System.Windows.Forms.ToolStripButton tsbPrint;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripLabel tsbTitle;
        private System.Windows.Forms.ToolStripTextBox tst_Title;
        public System.Windows.Forms.SaveFileDialog saveFile;
        private System.Windows.Forms.ProgressBar progressBar1;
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
        private System.Windows.Forms.Panel pnldata;
        private CommLibrary.DGVShowSN dgvReport;
        private System.Windows.Forms.ToolStripButton tsbSelectCol;
	}
}
