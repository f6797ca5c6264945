namespace ZenviRex
{
    partial class ucUnknowReport
    {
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

        #region Windows Form 設計工具產生的程式碼

        /// <summary>
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.tst_Title = new System.Windows.Forms.ToolStripTextBox();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.tsbTitle = new System.Windows.Forms.ToolStripLabel();
            this.tsbPrView = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbPrint = new System.Windows.Forms.ToolStripButton();
            this.tsbSelectCol = new System.Windows.Forms.ToolStripButton();
            this.tsbReCheck = new System.Windows.Forms.ToolStripButton();
            this.tsbSave = new System.Windows.Forms.ToolStripButton();
            this.saveFile = new System.Windows.Forms.SaveFileDialog();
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
            this.btnSearch = new System.Windows.Forms.Button();
            this.txtEndDate = new System.Windows.Forms.TextBox();
            this.txtStartDate = new System.Windows.Forms.TextBox();
            this.lblMonth = new System.Windows.Forms.Label();
            this.pnl_Data = new System.Windows.Forms.Panel();
            this.dgvReport = new CommLibrary.DGVShowSN();
            this.toolStrip1.SuspendLayout();
            this.pnlCondition.SuspendLayout();
            this.gpbExport.SuspendLayout();
            this.gpbCondition.SuspendLayout();
            this.pnl_Data.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvReport)).BeginInit();
            this.SuspendLayout();
            // 
            // tst_Title
            // 
            this.tst_Title.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tst_Title.Name = "tst_Title";
            this.tst_Title.Size = new System.Drawing.Size(250, 27);
            this.tst_Title.Text = "不可辨識報表";
            // 
            // progressBar1
            // 
            this.progressBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.progressBar1.Location = new System.Drawing.Point(0, 27);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(978, 20);
            this.progressBar1.TabIndex = 16;
            // 
            // tsbTitle
            // 
            this.tsbTitle.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tsbTitle.Name = "tsbTitle";
            this.tsbTitle.Size = new System.Drawing.Size(80, 24);
            this.tsbTitle.Text = "報表抬頭:";
            // 
            // tsbPrView
            // 
            this.tsbPrView.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tsbPrView.Image = global::ZenviRex.Properties.Resources._64;
            this.tsbPrView.ImageTransparentColor = System.Drawing.Color.White;
            this.tsbPrView.Name = "tsbPrView";
            this.tsbPrView.Size = new System.Drawing.Size(66, 24);
            this.tsbPrView.Text = "預覽";
            this.tsbPrView.Visible = false;
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 27);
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
            this.tst_Title,
            this.tsbReCheck,
            this.tsbSave});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(978, 27);
            this.toolStrip1.TabIndex = 15;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsbPrint
            // 
            this.tsbPrint.Enabled = false;
            this.tsbPrint.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tsbPrint.Image = global::ZenviRex.Properties.Resources._80;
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
            this.tsbSelectCol.Image = global::ZenviRex.Properties.Resources._26attrpt;
            this.tsbSelectCol.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSelectCol.Name = "tsbSelectCol";
            this.tsbSelectCol.Size = new System.Drawing.Size(29, 24);
            this.tsbSelectCol.Text = "toolStripButton1";
            this.tsbSelectCol.Click += new System.EventHandler(this.tsbSelectCol_Click);
            // 
            // tsbReCheck
            // 
            this.tsbReCheck.Enabled = false;
            this.tsbReCheck.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tsbReCheck.Image = global::ZenviRex.Properties.Resources._58;
            this.tsbReCheck.ImageTransparentColor = System.Drawing.Color.White;
            this.tsbReCheck.Name = "tsbReCheck";
            this.tsbReCheck.Size = new System.Drawing.Size(100, 24);
            this.tsbReCheck.Text = "重新比對";
            this.tsbReCheck.Click += new System.EventHandler(this.tsbReCheck_Click);
            // 
            // tsbSave
            // 
            this.tsbSave.Enabled = false;
            this.tsbSave.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tsbSave.Image = global::ZenviRex.Properties.Resources._46;
            this.tsbSave.ImageTransparentColor = System.Drawing.Color.White;
            this.tsbSave.Name = "tsbSave";
            this.tsbSave.Size = new System.Drawing.Size(66, 24);
            this.tsbSave.Text = "存檔";
            this.tsbSave.Click += new System.EventHandler(this.tsbSave_Click);
            // 
            // saveFile
            // 
            this.saveFile.Filter = "Text Document(*.txt)|*.txt|*.xls|*.xls";
            this.saveFile.Title = "导出人员资料";
            // 
            // pnlCondition
            // 
            this.pnlCondition.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlCondition.Controls.Add(this.gpbExport);
            this.pnlCondition.Controls.Add(this.gpbCondition);
            this.pnlCondition.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCondition.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.pnlCondition.Location = new System.Drawing.Point(0, 47);
            this.pnlCondition.Name = "pnlCondition";
            this.pnlCondition.Size = new System.Drawing.Size(978, 137);
            this.pnlCondition.TabIndex = 19;
            // 
            // gpbExport
            // 
            this.gpbExport.Controls.Add(this.button1);
            this.gpbExport.Controls.Add(this.btnExport);
            this.gpbExport.Controls.Add(this.lblPath);
            this.gpbExport.Controls.Add(this.txtSaveFile);
            this.gpbExport.Controls.Add(this.ckbTxt);
            this.gpbExport.Controls.Add(this.ckbExcel);
            this.gpbExport.Location = new System.Drawing.Point(484, 4);
            this.gpbExport.Name = "gpbExport";
            this.gpbExport.Size = new System.Drawing.Size(561, 127);
            this.gpbExport.TabIndex = 1;
            this.gpbExport.TabStop = false;
            this.gpbExport.Text = "匯出方式";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(333, 74);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(34, 25);
            this.button1.TabIndex = 33;
            this.button1.Text = "...";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // btnExport
            // 
            this.btnExport.Location = new System.Drawing.Point(375, 74);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(104, 25);
            this.btnExport.TabIndex = 32;
            this.btnExport.Text = "匯出";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // lblPath
            // 
            this.lblPath.AutoSize = true;
            this.lblPath.Location = new System.Drawing.Point(7, 59);
            this.lblPath.Name = "lblPath";
            this.lblPath.Size = new System.Drawing.Size(80, 17);
            this.lblPath.TabIndex = 31;
            this.lblPath.Text = "存檔路徑:";
            // 
            // txtSaveFile
            // 
            this.txtSaveFile.Location = new System.Drawing.Point(2, 76);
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
            this.ckbTxt.Location = new System.Drawing.Point(10, 24);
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
            this.ckbExcel.Location = new System.Drawing.Point(142, 24);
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
            this.gpbCondition.Controls.Add(this.btnSearch);
            this.gpbCondition.Controls.Add(this.txtEndDate);
            this.gpbCondition.Controls.Add(this.txtStartDate);
            this.gpbCondition.Controls.Add(this.lblMonth);
            this.gpbCondition.Location = new System.Drawing.Point(3, 3);
            this.gpbCondition.Name = "gpbCondition";
            this.gpbCondition.Size = new System.Drawing.Size(475, 127);
            this.gpbCondition.TabIndex = 0;
            this.gpbCondition.TabStop = false;
            this.gpbCondition.Text = "條件";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(166, 51);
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
            this.dtEnd.Location = new System.Drawing.Point(185, 46);
            this.dtEnd.Name = "dtEnd";
            this.dtEnd.Size = new System.Drawing.Size(137, 27);
            this.dtEnd.TabIndex = 30;
            this.dtEnd.ValueChanged += new System.EventHandler(this.dtEnd_ValueChanged);
            // 
            // dtStart
            // 
            this.dtStart.CustomFormat = "yyyy/MM/dd";
            this.dtStart.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.dtStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtStart.Location = new System.Drawing.Point(17, 46);
            this.dtStart.Name = "dtStart";
            this.dtStart.Size = new System.Drawing.Size(144, 27);
            this.dtStart.TabIndex = 29;
            this.dtStart.Value = new System.DateTime(2009, 5, 4, 0, 0, 0, 0);
            this.dtStart.ValueChanged += new System.EventHandler(this.dtStart_ValueChanged);
            // 
            // btnSearch
            // 
            this.btnSearch.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.btnSearch.Location = new System.Drawing.Point(363, 38);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(87, 27);
            this.btnSearch.TabIndex = 27;
            this.btnSearch.Text = "搜尋";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // txtEndDate
            // 
            this.txtEndDate.Location = new System.Drawing.Point(199, 95);
            this.txtEndDate.Name = "txtEndDate";
            this.txtEndDate.Size = new System.Drawing.Size(123, 27);
            this.txtEndDate.TabIndex = 25;
            this.txtEndDate.Text = "2009/01/01";
            this.txtEndDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtEndDate.Visible = false;
            // 
            // txtStartDate
            // 
            this.txtStartDate.Location = new System.Drawing.Point(21, 95);
            this.txtStartDate.Name = "txtStartDate";
            this.txtStartDate.Size = new System.Drawing.Size(123, 27);
            this.txtStartDate.TabIndex = 24;
            this.txtStartDate.Text = "2009/01/01";
            this.txtStartDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtStartDate.Visible = false;
            // 
            // lblMonth
            // 
            this.lblMonth.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.lblMonth.Location = new System.Drawing.Point(17, 28);
            this.lblMonth.Name = "lblMonth";
            this.lblMonth.Size = new System.Drawing.Size(145, 14);
            this.lblMonth.TabIndex = 23;
            this.lblMonth.Text = "日期區間:";
            this.lblMonth.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnl_Data
            // 
            this.pnl_Data.Controls.Add(this.dgvReport);
            this.pnl_Data.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_Data.Location = new System.Drawing.Point(0, 184);
            this.pnl_Data.Name = "pnl_Data";
            this.pnl_Data.Size = new System.Drawing.Size(978, 242);
            this.pnl_Data.TabIndex = 20;
            // 
            // dgvReport
            // 
            this.dgvReport.AllowUserToAddRows = false;
            this.dgvReport.AllowUserToDeleteRows = false;
            this.dgvReport.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            this.dgvReport.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvReport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvReport.Location = new System.Drawing.Point(0, 0);
            this.dgvReport.Name = "dgvReport";
            this.dgvReport.ReadOnly = true;
            this.dgvReport.RowHeadersWidth = 51;
            this.dgvReport.RowTemplate.Height = 24;
            this.dgvReport.Size = new System.Drawing.Size(978, 242);
            this.dgvReport.TabIndex = 2;
            this.dgvReport.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvReport_CellContentClick);
            this.dgvReport.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvReport_CellFormatting);
            // 
            // ucUnknowReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnl_Data);
            this.Controls.Add(this.pnlCondition);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.toolStrip1);
            this.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.Margin = new System.Windows.Forms.Padding(6);
            this.Name = "ucUnknowReport";
            this.Size = new System.Drawing.Size(978, 426);
            this.Load += new System.EventHandler(this.ucUnknowReport_Load);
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
    }
}
