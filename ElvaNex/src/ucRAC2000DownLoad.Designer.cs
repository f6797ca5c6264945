namespace ElvaNex
{
    partial class ucRAC2000DownLoad
    {
        #region 元件設計工具產生的程式碼

        private void InitializeComponent()
        {
            this.pnlDownLoadData = new System.Windows.Forms.Panel();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.gpbDownLoadType = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this.rdbAllDownLoad = new System.Windows.Forms.RadioButton();
            this.rdbDiffDownLoad = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkAccessAuth = new System.Windows.Forms.CheckBox();
            this.ckbHoliday = new System.Windows.Forms.CheckBox();
            this.ckbZone = new System.Windows.Forms.CheckBox();
            this.ckbTimeZone = new System.Windows.Forms.CheckBox();
            this.ckbAll = new System.Windows.Forms.CheckBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lbInfo = new System.Windows.Forms.ListBox();
            this.progressBarDownload = new System.Windows.Forms.ProgressBar();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.stspControlerType = new System.Windows.Forms.ToolStripLabel();
            this.tspSelectControler = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbDownLoad = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbExit = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.tsbStopDownload = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonClear = new System.Windows.Forms.ToolStripButton();
            this.timer1 = new System.Windows.Forms.Timer();
            this.pnlDownLoadData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).BeginInit();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            this.gpbDownLoadType.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlDownLoadData
            // 
            this.pnlDownLoadData.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlDownLoadData.Controls.Add(this.splitContainer2);
            this.pnlDownLoadData.Controls.Add(this.toolStrip1);
            this.pnlDownLoadData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDownLoadData.Location = new System.Drawing.Point(0, 0);
            this.pnlDownLoadData.Name = "pnlDownLoadData";
            this.pnlDownLoadData.Size = new System.Drawing.Size(800, 249);
            this.pnlDownLoadData.TabIndex = 2;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 25);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Panel1.Controls.Add(this.splitContainer3);
            this.splitContainer2.Panel2.Controls.Add(this.splitContainer1);
            this.splitContainer2.Size = new System.Drawing.Size(796, 220);
            this.splitContainer2.SplitterDistance = 265;
            this.splitContainer2.TabIndex = 6;
            // 
            // splitContainer3
            // 
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer3.Panel1.Controls.Add(this.gpbDownLoadType);
            this.splitContainer3.Panel2.Controls.Add(this.groupBox1);
            this.splitContainer3.Size = new System.Drawing.Size(265, 220);
            this.splitContainer3.SplitterDistance = 99;
            this.splitContainer3.TabIndex = 0;
            // 
            // gpbDownLoadType
            // 
            this.gpbDownLoadType.Controls.Add(this.button1);
            this.gpbDownLoadType.Controls.Add(this.rdbAllDownLoad);
            this.gpbDownLoadType.Controls.Add(this.rdbDiffDownLoad);
            this.gpbDownLoadType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gpbDownLoadType.Location = new System.Drawing.Point(0, 0);
            this.gpbDownLoadType.Name = "gpbDownLoadType";
            this.gpbDownLoadType.Size = new System.Drawing.Size(265, 99);
            this.gpbDownLoadType.TabIndex = 1;
            this.gpbDownLoadType.TabStop = false;
            this.gpbDownLoadType.Text = "下載類型";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(148, 57);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 4;
            this.button1.Text = "测试";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // rdbAllDownLoad
            // 
            this.rdbAllDownLoad.AutoSize = true;
            this.rdbAllDownLoad.Location = new System.Drawing.Point(18, 22);
            this.rdbAllDownLoad.Name = "rdbAllDownLoad";
            this.rdbAllDownLoad.Size = new System.Drawing.Size(77, 17);
            this.rdbAllDownLoad.TabIndex = 3;
            this.rdbAllDownLoad.Text = "全部下載";
            this.rdbAllDownLoad.UseVisualStyleBackColor = true;
            this.rdbAllDownLoad.CheckedChanged += new System.EventHandler(this.rdbAllDownLoad_CheckedChanged);
            // 
            // rdbDiffDownLoad
            // 
            this.rdbDiffDownLoad.AutoSize = true;
            this.rdbDiffDownLoad.Checked = true;
            this.rdbDiffDownLoad.Location = new System.Drawing.Point(18, 61);
            this.rdbDiffDownLoad.Name = "rdbDiffDownLoad";
            this.rdbDiffDownLoad.Size = new System.Drawing.Size(77, 17);
            this.rdbDiffDownLoad.TabIndex = 2;
            this.rdbDiffDownLoad.TabStop = true;
            this.rdbDiffDownLoad.Text = "異動下載";
            this.rdbDiffDownLoad.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkAccessAuth);
            this.groupBox1.Controls.Add(this.ckbHoliday);
            this.groupBox1.Controls.Add(this.ckbZone);
            this.groupBox1.Controls.Add(this.ckbTimeZone);
            this.groupBox1.Controls.Add(this.ckbAll);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(265, 117);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "下載資料";
            // 
            // chkAccessAuth
            // 
            this.chkAccessAuth.AutoSize = true;
            this.chkAccessAuth.Checked = true;
            this.chkAccessAuth.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAccessAuth.Location = new System.Drawing.Point(6, 46);
            this.chkAccessAuth.Name = "chkAccessAuth";
            this.chkAccessAuth.Size = new System.Drawing.Size(78, 17);
            this.chkAccessAuth.TabIndex = 4;
            this.chkAccessAuth.Text = "門禁權限";
            this.chkAccessAuth.UseVisualStyleBackColor = true;
            // 
            // ckbHoliday
            // 
            this.ckbHoliday.AutoSize = true;
            this.ckbHoliday.Location = new System.Drawing.Point(151, 61);
            this.ckbHoliday.Name = "ckbHoliday";
            this.ckbHoliday.Size = new System.Drawing.Size(52, 17);
            this.ckbHoliday.TabIndex = 3;
            this.ckbHoliday.Text = "假日";
            this.ckbHoliday.UseVisualStyleBackColor = true;
            // 
            // ckbZone
            // 
            this.ckbZone.AutoSize = true;
            this.ckbZone.Location = new System.Drawing.Point(151, 41);
            this.ckbZone.Name = "ckbZone";
            this.ckbZone.Size = new System.Drawing.Size(52, 17);
            this.ckbZone.TabIndex = 2;
            this.ckbZone.Text = "時區";
            this.ckbZone.UseVisualStyleBackColor = true;
            // 
            // ckbTimeZone
            // 
            this.ckbTimeZone.AutoSize = true;
            this.ckbTimeZone.Location = new System.Drawing.Point(151, 23);
            this.ckbTimeZone.Name = "ckbTimeZone";
            this.ckbTimeZone.Size = new System.Drawing.Size(52, 17);
            this.ckbTimeZone.TabIndex = 1;
            this.ckbTimeZone.Text = "時段";
            this.ckbTimeZone.UseVisualStyleBackColor = true;
            // 
            // ckbAll
            // 
            this.ckbAll.AutoSize = true;
            this.ckbAll.Location = new System.Drawing.Point(6, 23);
            this.ckbAll.Name = "ckbAll";
            this.ckbAll.Size = new System.Drawing.Size(52, 17);
            this.ckbAll.TabIndex = 0;
            this.ckbAll.Text = "全選";
            this.ckbAll.UseVisualStyleBackColor = true;
            this.ckbAll.CheckedChanged += new System.EventHandler(this.ckbAll_CheckedChanged);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.groupBox2);
            this.splitContainer1.Panel2.Controls.Add(this.progressBarDownload);
            this.splitContainer1.Size = new System.Drawing.Size(527, 220);
            this.splitContainer1.SplitterDistance = 183;
            this.splitContainer1.TabIndex = 4;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lbInfo);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(527, 183);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "信息";
            // 
            // lbInfo
            // 
            this.lbInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbInfo.FormattingEnabled = true;
            this.lbInfo.HorizontalScrollbar = true;
            this.lbInfo.Location = new System.Drawing.Point(3, 19);
            this.lbInfo.Name = "lbInfo";
            this.lbInfo.Size = new System.Drawing.Size(521, 161);
            this.lbInfo.TabIndex = 0;
            // 
            // progressBarDownload
            // 
            this.progressBarDownload.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBarDownload.Location = new System.Drawing.Point(0, 10);
            this.progressBarDownload.Name = "progressBarDownload";
            this.progressBarDownload.Size = new System.Drawing.Size(527, 23);
            this.progressBarDownload.TabIndex = 1;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.stspControlerType,
            this.tspSelectControler,
            this.toolStripSeparator1,
            this.toolStripSeparator2,
            this.tsbDownLoad,
            this.toolStripSeparator3,
            this.tsbExit,
            this.toolStripButton1,
            this.tsbStopDownload,
            this.toolStripButtonClear});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(796, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // stspControlerType
            // 
            this.stspControlerType.Name = "stspControlerType";
            this.stspControlerType.Size = new System.Drawing.Size(75, 22);
            this.stspControlerType.Text = "選擇控制器:";
            // 
            // tspSelectControler
            // 
            this.tspSelectControler.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tspSelectControler.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tspSelectControler.Items.AddRange(new object[] {
            "All",
            "RAC-2000-1",
            "RAC-2000-2",
            "RAC-2000-3"});
            this.tspSelectControler.Name = "tspSelectControler";
            this.tspSelectControler.Size = new System.Drawing.Size(121, 25);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbDownLoad
            // 
            this.tsbDownLoad.Image = global::ElvaNex.Properties.Resources._77;
            this.tsbDownLoad.ImageTransparentColor = System.Drawing.Color.White;
            this.tsbDownLoad.Name = "tsbDownLoad";
            this.tsbDownLoad.Size = new System.Drawing.Size(53, 22);
            this.tsbDownLoad.Text = "下載";
            this.tsbDownLoad.Click += new System.EventHandler(this.tsbDownLoad_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbExit
            // 
            this.tsbExit.Image = global::ElvaNex.Properties.Resources._87;
            this.tsbExit.ImageTransparentColor = System.Drawing.Color.White;
            this.tsbExit.Name = "tsbExit";
            this.tsbExit.Size = new System.Drawing.Size(53, 22);
            this.tsbExit.Text = "離開";
            this.tsbExit.Visible = false;
            this.tsbExit.Click += new System.EventHandler(this.tsbExit_Click);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Image = global::ElvaNex.Properties.Resources._64;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(79, 22);
            this.toolStripButton1.Text = "資料查詢";
            this.toolStripButton1.Visible = false;
            // 
            // tsbStopDownload
            // 
            this.tsbStopDownload.Enabled = false;
            this.tsbStopDownload.Image = global::ElvaNex.Properties.Resources._78;
            this.tsbStopDownload.ImageTransparentColor = System.Drawing.Color.White;
            this.tsbStopDownload.Name = "tsbStopDownload";
            this.tsbStopDownload.Size = new System.Drawing.Size(79, 22);
            this.tsbStopDownload.Text = "停止下载";
            this.tsbStopDownload.Click += new System.EventHandler(this.tsbStopDownload_Click);
            // 
            // toolStripButtonClear
            // 
            this.toolStripButtonClear.Image = global::ElvaNex.Properties.Resources._79;
            this.toolStripButtonClear.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripButtonClear.Name = "toolStripButtonClear";
            this.toolStripButtonClear.Size = new System.Drawing.Size(131, 22);
            this.toolStripButtonClear.Text = "清空下载日志显示";
            this.toolStripButtonClear.Click += new System.EventHandler(this.toolStripButtonClear_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // ucRAC2000DownLoad
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlDownLoadData);
            this.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.Name = "ucRAC2000DownLoad";
            this.Size = new System.Drawing.Size(800, 249);
            this.Load += new System.EventHandler(this.ucRAC2000DownLoad_Load);
            this.pnlDownLoadData.ResumeLayout(false);
            this.pnlDownLoadData.PerformLayout();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).EndInit();
            this.splitContainer3.ResumeLayout(false);
            this.gpbDownLoadType.ResumeLayout(false);
            this.gpbDownLoadType.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlDownLoadData;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox ckbHoliday;
        private System.Windows.Forms.CheckBox ckbZone;
        private System.Windows.Forms.CheckBox ckbTimeZone;
        private System.Windows.Forms.CheckBox ckbAll;
        private System.Windows.Forms.GroupBox gpbDownLoadType;
        private System.Windows.Forms.RadioButton rdbAllDownLoad;
        private System.Windows.Forms.RadioButton rdbDiffDownLoad;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripLabel stspControlerType;
        private System.Windows.Forms.ToolStripComboBox tspSelectControler;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tsbDownLoad;
        private System.Windows.Forms.ToolStripButton tsbExit;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ListBox lbInfo;
        private System.Windows.Forms.ProgressBar progressBarDownload;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ToolStripButton tsbStopDownload;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ToolStripButton toolStripButtonClear;
        public System.Windows.Forms.CheckBox chkAccessAuth;
        private System.Windows.Forms.Timer timer1;
    }
}
