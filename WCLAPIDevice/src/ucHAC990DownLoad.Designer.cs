namespace WCLAPIDevice
{
    partial class ucHAC990DownLoad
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

        #region 元件設計工具產生的程式碼

        /// <summary> 
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlDownLoadData = new System.Windows.Forms.Panel();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkMakeup = new System.Windows.Forms.CheckBox();
            this.numTimeoutfotp = new System.Windows.Forms.NumericUpDown();
            this.chkAccessAuth = new System.Windows.Forms.CheckBox();
            this.ckbZone = new System.Windows.Forms.CheckBox();
            this.ckbAll = new System.Windows.Forms.CheckBox();
            this.gpbDownLoadType = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this.rdbAllDownLoad = new System.Windows.Forms.RadioButton();
            this.rdbDiffDownLoad = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.lbErr = new System.Windows.Forms.ListBox();
            this.lbInfo = new System.Windows.Forms.ListBox();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.progressBarDownload = new System.Windows.Forms.ProgressBar();
            this.panel1 = new System.Windows.Forms.Panel();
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
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.pnlDownLoadData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTimeoutfotp)).BeginInit();
            this.gpbDownLoadType.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlDownLoadData
            // 
            this.pnlDownLoadData.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlDownLoadData.Controls.Add(this.splitContainer2);
            this.pnlDownLoadData.Controls.Add(this.panel1);
            this.pnlDownLoadData.Controls.Add(this.toolStrip1);
            this.pnlDownLoadData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDownLoadData.Location = new System.Drawing.Point(0, 0);
            this.pnlDownLoadData.Name = "pnlDownLoadData";
            this.pnlDownLoadData.Size = new System.Drawing.Size(872, 472);
            this.pnlDownLoadData.TabIndex = 2;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 41);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.groupBox1);
            this.splitContainer2.Panel1.Controls.Add(this.gpbDownLoadType);
            this.splitContainer2.Panel2.Controls.Add(this.groupBox2);
            this.splitContainer2.Panel2.Controls.Add(this.progressBar1);
            this.splitContainer2.Panel2.Controls.Add(this.progressBarDownload);
            this.splitContainer2.Size = new System.Drawing.Size(868, 427);
            this.splitContainer2.SplitterDistance = 311;
            this.splitContainer2.TabIndex = 8;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkMakeup);
            this.groupBox1.Controls.Add(this.numTimeoutfotp);
            this.groupBox1.Controls.Add(this.chkAccessAuth);
            this.groupBox1.Controls.Add(this.ckbZone);
            this.groupBox1.Controls.Add(this.ckbAll);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 101);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(311, 326);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "下載資料";
            // 
            // chkMakeup
            // 
            this.chkMakeup.AutoSize = true;
            this.chkMakeup.Location = new System.Drawing.Point(148, 50);
            this.chkMakeup.Name = "chkMakeup";
            this.chkMakeup.Size = new System.Drawing.Size(81, 21);
            this.chkMakeup.TabIndex = 6;
            this.chkMakeup.Text = "補班表";
            this.chkMakeup.UseVisualStyleBackColor = true;
            // 
            // numTimeoutfotp
            // 
            this.numTimeoutfotp.Location = new System.Drawing.Point(16, 112);
            this.numTimeoutfotp.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numTimeoutfotp.Minimum = new decimal(new int[] {
            6000,
            0,
            0,
            0});
            this.numTimeoutfotp.Name = "numTimeoutfotp";
            this.numTimeoutfotp.Size = new System.Drawing.Size(64, 27);
            this.numTimeoutfotp.TabIndex = 5;
            this.numTimeoutfotp.Value = new decimal(new int[] {
            6000,
            0,
            0,
            0});
            this.numTimeoutfotp.Visible = false;
            // 
            // chkAccessAuth
            // 
            this.chkAccessAuth.AutoSize = true;
            this.chkAccessAuth.Checked = true;
            this.chkAccessAuth.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAccessAuth.Location = new System.Drawing.Point(6, 46);
            this.chkAccessAuth.Name = "chkAccessAuth";
            this.chkAccessAuth.Size = new System.Drawing.Size(98, 21);
            this.chkAccessAuth.TabIndex = 4;
            this.chkAccessAuth.Text = "門禁權限";
            this.chkAccessAuth.UseVisualStyleBackColor = true;
            // 
            // ckbZone
            // 
            this.ckbZone.AutoSize = true;
            this.ckbZone.Location = new System.Drawing.Point(148, 23);
            this.ckbZone.Name = "ckbZone";
            this.ckbZone.Size = new System.Drawing.Size(81, 21);
            this.ckbZone.TabIndex = 2;
            this.ckbZone.Text = "時段表";
            this.ckbZone.UseVisualStyleBackColor = true;
            // 
            // ckbAll
            // 
            this.ckbAll.AutoSize = true;
            this.ckbAll.Location = new System.Drawing.Point(6, 23);
            this.ckbAll.Name = "ckbAll";
            this.ckbAll.Size = new System.Drawing.Size(64, 21);
            this.ckbAll.TabIndex = 0;
            this.ckbAll.Text = "全選";
            this.ckbAll.UseVisualStyleBackColor = true;
            this.ckbAll.CheckedChanged += new System.EventHandler(this.ckbAll_CheckedChanged);
            // 
            // gpbDownLoadType
            // 
            this.gpbDownLoadType.Controls.Add(this.button1);
            this.gpbDownLoadType.Controls.Add(this.rdbAllDownLoad);
            this.gpbDownLoadType.Controls.Add(this.rdbDiffDownLoad);
            this.gpbDownLoadType.Dock = System.Windows.Forms.DockStyle.Top;
            this.gpbDownLoadType.Location = new System.Drawing.Point(0, 0);
            this.gpbDownLoadType.Name = "gpbDownLoadType";
            this.gpbDownLoadType.Size = new System.Drawing.Size(311, 101);
            this.gpbDownLoadType.TabIndex = 4;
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
            // 
            // rdbAllDownLoad
            // 
            this.rdbAllDownLoad.AutoSize = true;
            this.rdbAllDownLoad.Location = new System.Drawing.Point(18, 22);
            this.rdbAllDownLoad.Name = "rdbAllDownLoad";
            this.rdbAllDownLoad.Size = new System.Drawing.Size(97, 21);
            this.rdbAllDownLoad.TabIndex = 3;
            this.rdbAllDownLoad.Text = "全部下載";
            this.rdbAllDownLoad.UseVisualStyleBackColor = true;
            // 
            // rdbDiffDownLoad
            // 
            this.rdbDiffDownLoad.AutoSize = true;
            this.rdbDiffDownLoad.Checked = true;
            this.rdbDiffDownLoad.Location = new System.Drawing.Point(18, 61);
            this.rdbDiffDownLoad.Name = "rdbDiffDownLoad";
            this.rdbDiffDownLoad.Size = new System.Drawing.Size(97, 21);
            this.rdbDiffDownLoad.TabIndex = 2;
            this.rdbDiffDownLoad.TabStop = true;
            this.rdbDiffDownLoad.Text = "異動下載";
            this.rdbDiffDownLoad.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.splitter1);
            this.groupBox2.Controls.Add(this.lbErr);
            this.groupBox2.Controls.Add(this.lbInfo);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(553, 397);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "信息";
            // 
            // splitter1
            // 
            this.splitter1.Cursor = System.Windows.Forms.Cursors.HSplit;
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter1.Location = new System.Drawing.Point(3, 305);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(547, 5);
            this.splitter1.TabIndex = 5;
            this.splitter1.TabStop = false;
            // 
            // lbErr
            // 
            this.lbErr.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lbErr.FormattingEnabled = true;
            this.lbErr.HorizontalScrollbar = true;
            this.lbErr.ItemHeight = 16;
            this.lbErr.Location = new System.Drawing.Point(3, 310);
            this.lbErr.Name = "lbErr";
            this.lbErr.Size = new System.Drawing.Size(547, 84);
            this.lbErr.TabIndex = 6;
            // 
            // lbInfo
            // 
            this.lbInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbInfo.FormattingEnabled = true;
            this.lbInfo.HorizontalScrollbar = true;
            this.lbInfo.ItemHeight = 16;
            this.lbInfo.Location = new System.Drawing.Point(3, 23);
            this.lbInfo.Name = "lbInfo";
            this.lbInfo.ScrollAlwaysVisible = true;
            this.lbInfo.Size = new System.Drawing.Size(547, 371);
            this.lbInfo.TabIndex = 0;
            // 
            // progressBar1
            // 
            this.progressBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBar1.Location = new System.Drawing.Point(0, 397);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(553, 10);
            this.progressBar1.TabIndex = 3;
            // 
            // progressBarDownload
            // 
            this.progressBarDownload.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBarDownload.Location = new System.Drawing.Point(0, 407);
            this.progressBarDownload.Name = "progressBarDownload";
            this.progressBarDownload.Size = new System.Drawing.Size(553, 20);
            this.progressBarDownload.TabIndex = 2;
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 31);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(868, 10);
            this.panel1.TabIndex = 7;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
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
            this.toolStripButtonClear,
            this.toolStripButton2});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(868, 31);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // stspControlerType
            // 
            this.stspControlerType.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.stspControlerType.Name = "stspControlerType";
            this.stspControlerType.Size = new System.Drawing.Size(97, 28);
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
            this.tspSelectControler.Size = new System.Drawing.Size(121, 31);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 31);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 31);
            // 
            // tsbDownLoad
            // 
            this.tsbDownLoad.Image = global::WCLAPIDevice.Properties.Resources._77;
            this.tsbDownLoad.ImageTransparentColor = System.Drawing.Color.White;
            this.tsbDownLoad.Name = "tsbDownLoad";
            this.tsbDownLoad.Size = new System.Drawing.Size(66, 28);
            this.tsbDownLoad.Text = "下載";
            this.tsbDownLoad.Click += new System.EventHandler(this.tsbDownLoad_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 31);
            // 
            // tsbExit
            // 
            this.tsbExit.Image = global::WCLAPIDevice.Properties.Resources._87;
            this.tsbExit.ImageTransparentColor = System.Drawing.Color.White;
            this.tsbExit.Name = "tsbExit";
            this.tsbExit.Size = new System.Drawing.Size(66, 28);
            this.tsbExit.Text = "離開";
            this.tsbExit.Visible = false;
            this.tsbExit.Click += new System.EventHandler(this.tsbExit_Click);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Image = global::WCLAPIDevice.Properties.Resources._64;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(100, 28);
            this.toolStripButton1.Text = "資料查詢";
            this.toolStripButton1.Visible = false;
            // 
            // tsbStopDownload
            // 
            this.tsbStopDownload.Enabled = false;
            this.tsbStopDownload.Image = global::WCLAPIDevice.Properties.Resources._78;
            this.tsbStopDownload.ImageTransparentColor = System.Drawing.Color.White;
            this.tsbStopDownload.Name = "tsbStopDownload";
            this.tsbStopDownload.Size = new System.Drawing.Size(100, 28);
            this.tsbStopDownload.Text = "停止下载";
            this.tsbStopDownload.Click += new System.EventHandler(this.tsbStopDownload_Click);
            // 
            // toolStripButtonClear
            // 
            this.toolStripButtonClear.Image = global::WCLAPIDevice.Properties.Resources._79;
            this.toolStripButtonClear.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripButtonClear.Name = "toolStripButtonClear";
            this.toolStripButtonClear.Size = new System.Drawing.Size(168, 28);
            this.toolStripButtonClear.Text = "清空下载日志显示";
            this.toolStripButtonClear.Click += new System.EventHandler(this.toolStripButtonClear_Click);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.Image = global::WCLAPIDevice.Properties.Resources._46;
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(100, 24);
            this.toolStripButton2.Text = "日誌存檔";
            this.toolStripButton2.Visible = false;
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // ucHAC990DownLoad
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlDownLoadData);
            this.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "ucHAC990DownLoad";
            this.Size = new System.Drawing.Size(872, 472);
            this.Load += new System.EventHandler(this.ucHAC990DownLoad_Load);
            this.pnlDownLoadData.ResumeLayout(false);
            this.pnlDownLoadData.PerformLayout();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTimeoutfotp)).EndInit();
            this.gpbDownLoadType.ResumeLayout(false);
            this.gpbDownLoadType.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
        private System.Windows.Forms.Panel pnlDownLoadData;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripLabel stspControlerType;
        private System.Windows.Forms.ToolStripComboBox tspSelectControler;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tsbDownLoad;
        private System.Windows.Forms.ToolStripButton tsbExit;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton tsbStopDownload;
        private System.Windows.Forms.ToolStripButton toolStripButtonClear;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkAccessAuth;
        private System.Windows.Forms.CheckBox ckbZone;
        private System.Windows.Forms.CheckBox ckbAll;
        private System.Windows.Forms.GroupBox gpbDownLoadType;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.RadioButton rdbAllDownLoad;
        private System.Windows.Forms.RadioButton rdbDiffDownLoad;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.NumericUpDown numTimeoutfotp;
        private System.Windows.Forms.ProgressBar progressBarDownload;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ListBox lbInfo;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.ListBox lbErr;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.CheckBox chkMakeup;
    }
}
