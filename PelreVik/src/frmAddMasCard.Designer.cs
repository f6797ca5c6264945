namespace PelreVik
{
    partial class frmAddMasCard
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtCardID = new System.Windows.Forms.TextBox();
            this.comb_cardtype = new System.Windows.Forms.ComboBox();
            this.lbl_CardType = new System.Windows.Forms.Label();
            this.gpbCardProperty = new System.Windows.Forms.GroupBox();
            this.lblIssue_ShowData3 = new System.Windows.Forms.Label();
            this.lblIssue_ShowData2 = new System.Windows.Forms.Label();
            this.btnContinueTest = new System.Windows.Forms.Button();
            this.lblIssue_ShowData1 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.txtIssue_NextValue = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.txtIssue_StartValue = new System.Windows.Forms.TextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.txtIssue_PreValue = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.txtIssue_Gap = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ndCardCount = new System.Windows.Forms.NumericUpDown();
            this.ndCardLen = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.label3 = new System.Windows.Forms.Label();
            this.txtSingleCard = new System.Windows.Forms.TextBox();
            this.btnOK2 = new System.Windows.Forms.Button();
            this.btnCancel2 = new System.Windows.Forms.Button();
            this.gpbCardProperty.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ndCardCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ndCardLen)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(129, 145);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 32);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(25, 145);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 32);
            this.btnOk.TabIndex = 8;
            this.btnOk.Text = "確定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(22, 80);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(46, 17);
            this.label1.TabIndex = 5;
            this.label1.Text = "卡號:";
            // 
            // txtCardID
            // 
            this.txtCardID.Location = new System.Drawing.Point(22, 98);
            this.txtCardID.MaxLength = 16;
            this.txtCardID.Name = "txtCardID";
            this.txtCardID.Size = new System.Drawing.Size(176, 27);
            this.txtCardID.TabIndex = 10;
            this.txtCardID.TextChanged += new System.EventHandler(this.txtCardID_TextChanged);
            // 
            // comb_cardtype
            // 
            this.comb_cardtype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comb_cardtype.FormattingEnabled = true;
            this.comb_cardtype.Location = new System.Drawing.Point(6, 39);
            this.comb_cardtype.Name = "comb_cardtype";
            this.comb_cardtype.Size = new System.Drawing.Size(176, 24);
            this.comb_cardtype.TabIndex = 0;
            // 
            // lbl_CardType
            // 
            this.lbl_CardType.AutoSize = true;
            this.lbl_CardType.Location = new System.Drawing.Point(6, 21);
            this.lbl_CardType.Name = "lbl_CardType";
            this.lbl_CardType.Size = new System.Drawing.Size(76, 17);
            this.lbl_CardType.TabIndex = 15;
            this.lbl_CardType.Text = "卡片屬性";
            // 
            // gpbCardProperty
            // 
            this.gpbCardProperty.Controls.Add(this.lbl_CardType);
            this.gpbCardProperty.Controls.Add(this.comb_cardtype);
            this.gpbCardProperty.Location = new System.Drawing.Point(330, 308);
            this.gpbCardProperty.Name = "gpbCardProperty";
            this.gpbCardProperty.Size = new System.Drawing.Size(66, 59);
            this.gpbCardProperty.TabIndex = 7;
            this.gpbCardProperty.TabStop = false;
            this.gpbCardProperty.Text = "卡片屬性";
            this.gpbCardProperty.Visible = false;
            // 
            // lblIssue_ShowData3
            // 
            this.lblIssue_ShowData3.AutoSize = true;
            this.lblIssue_ShowData3.ForeColor = System.Drawing.Color.Blue;
            this.lblIssue_ShowData3.Location = new System.Drawing.Point(20, 358);
            this.lblIssue_ShowData3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblIssue_ShowData3.Name = "lblIssue_ShowData3";
            this.lblIssue_ShowData3.Size = new System.Drawing.Size(16, 17);
            this.lblIssue_ShowData3.TabIndex = 31;
            this.lblIssue_ShowData3.Text = "0";
            this.lblIssue_ShowData3.Visible = false;
            // 
            // lblIssue_ShowData2
            // 
            this.lblIssue_ShowData2.AutoSize = true;
            this.lblIssue_ShowData2.ForeColor = System.Drawing.Color.Blue;
            this.lblIssue_ShowData2.Location = new System.Drawing.Point(20, 333);
            this.lblIssue_ShowData2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblIssue_ShowData2.Name = "lblIssue_ShowData2";
            this.lblIssue_ShowData2.Size = new System.Drawing.Size(16, 17);
            this.lblIssue_ShowData2.TabIndex = 30;
            this.lblIssue_ShowData2.Text = "0";
            this.lblIssue_ShowData2.Visible = false;
            // 
            // btnContinueTest
            // 
            this.btnContinueTest.Location = new System.Drawing.Point(173, 245);
            this.btnContinueTest.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnContinueTest.Name = "btnContinueTest";
            this.btnContinueTest.Size = new System.Drawing.Size(152, 28);
            this.btnContinueTest.TabIndex = 29;
            this.btnContinueTest.Text = "測試";
            this.btnContinueTest.UseVisualStyleBackColor = true;
            this.btnContinueTest.Click += new System.EventHandler(this.btnContinueTest_Click);
            // 
            // lblIssue_ShowData1
            // 
            this.lblIssue_ShowData1.AutoSize = true;
            this.lblIssue_ShowData1.ForeColor = System.Drawing.Color.Blue;
            this.lblIssue_ShowData1.Location = new System.Drawing.Point(20, 308);
            this.lblIssue_ShowData1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblIssue_ShowData1.Name = "lblIssue_ShowData1";
            this.lblIssue_ShowData1.Size = new System.Drawing.Size(16, 17);
            this.lblIssue_ShowData1.TabIndex = 28;
            this.lblIssue_ShowData1.Text = "0";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(22, 288);
            this.label33.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(42, 17);
            this.label33.TabIndex = 27;
            this.label33.Text = "顯示";
            // 
            // txtIssue_NextValue
            // 
            this.txtIssue_NextValue.Location = new System.Drawing.Point(22, 246);
            this.txtIssue_NextValue.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.txtIssue_NextValue.Name = "txtIssue_NextValue";
            this.txtIssue_NextValue.Size = new System.Drawing.Size(132, 27);
            this.txtIssue_NextValue.TabIndex = 26;
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(22, 228);
            this.label32.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(59, 17);
            this.label32.TabIndex = 25;
            this.label32.Text = "後置值";
            // 
            // txtIssue_StartValue
            // 
            this.txtIssue_StartValue.Location = new System.Drawing.Point(22, 199);
            this.txtIssue_StartValue.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.txtIssue_StartValue.Name = "txtIssue_StartValue";
            this.txtIssue_StartValue.Size = new System.Drawing.Size(132, 27);
            this.txtIssue_StartValue.TabIndex = 24;
            this.txtIssue_StartValue.Text = "1";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(22, 181);
            this.label31.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(59, 17);
            this.label31.TabIndex = 23;
            this.label31.Text = "啟始值";
            // 
            // txtIssue_PreValue
            // 
            this.txtIssue_PreValue.Location = new System.Drawing.Point(22, 151);
            this.txtIssue_PreValue.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.txtIssue_PreValue.Name = "txtIssue_PreValue";
            this.txtIssue_PreValue.Size = new System.Drawing.Size(132, 27);
            this.txtIssue_PreValue.TabIndex = 22;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(22, 133);
            this.label30.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(59, 17);
            this.label30.TabIndex = 21;
            this.label30.Text = "前置值";
            // 
            // txtIssue_Gap
            // 
            this.txtIssue_Gap.Location = new System.Drawing.Point(22, 101);
            this.txtIssue_Gap.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.txtIssue_Gap.Name = "txtIssue_Gap";
            this.txtIssue_Gap.Size = new System.Drawing.Size(132, 27);
            this.txtIssue_Gap.TabIndex = 20;
            this.txtIssue_Gap.Text = "1";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Font = new System.Drawing.Font("新細明體", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label29.Location = new System.Drawing.Point(22, 81);
            this.label29.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(67, 15);
            this.label29.TabIndex = 19;
            this.label29.Text = "卡號間隔";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Font = new System.Drawing.Font("新細明體", 9.75F);
            this.label27.Location = new System.Drawing.Point(22, 30);
            this.label27.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(80, 17);
            this.label27.TabIndex = 16;
            this.label27.Text = "發卡張數:";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ndCardCount);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.btnOk);
            this.groupBox1.Controls.Add(this.btnCancel);
            this.groupBox1.Controls.Add(this.txtCardID);
            this.groupBox1.Controls.Add(this.label27);
            this.groupBox1.Location = new System.Drawing.Point(173, 21);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(223, 205);
            this.groupBox1.TabIndex = 32;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "批次產生卡號";
            this.groupBox1.Visible = false;
            // 
            // ndCardCount
            // 
            this.ndCardCount.Location = new System.Drawing.Point(25, 48);
            this.ndCardCount.Maximum = new decimal(new int[] { 99999, 0, 0, 0 });
            this.ndCardCount.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.ndCardCount.Name = "ndCardCount";
            this.ndCardCount.Size = new System.Drawing.Size(173, 27);
            this.ndCardCount.TabIndex = 33;
            this.ndCardCount.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // ndCardLen
            // 
            this.ndCardLen.Location = new System.Drawing.Point(25, 39);
            this.ndCardLen.Maximum = new decimal(new int[] { 14, 0, 0, 0 });
            this.ndCardLen.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.ndCardLen.Name = "ndCardLen";
            this.ndCardLen.Size = new System.Drawing.Size(129, 27);
            this.ndCardLen.TabIndex = 35;
            this.ndCardLen.Value = new decimal(new int[] { 10, 0, 0, 0 });
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("新細明體", 9F);
            this.label2.Location = new System.Drawing.Point(22, 21);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(71, 15);
            this.label2.TabIndex = 34;
            this.label2.Text = "卡號長度:";
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar1.Location = new System.Drawing.Point(-2, 228);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(411, 41);
            this.progressBar1.TabIndex = 36;
            this.progressBar1.Visible = false;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(420, 433);
            this.tabControl1.TabIndex = 37;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.progressBar1);
            this.tabPage1.Controls.Add(this.gpbCardProperty);
            this.tabPage1.Controls.Add(this.ndCardLen);
            this.tabPage1.Controls.Add(this.label29);
            this.tabPage1.Controls.Add(this.txtIssue_Gap);
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Controls.Add(this.label30);
            this.tabPage1.Controls.Add(this.lblIssue_ShowData3);
            this.tabPage1.Controls.Add(this.txtIssue_PreValue);
            this.tabPage1.Controls.Add(this.lblIssue_ShowData2);
            this.tabPage1.Controls.Add(this.label31);
            this.tabPage1.Controls.Add(this.btnContinueTest);
            this.tabPage1.Controls.Add(this.txtIssue_StartValue);
            this.tabPage1.Controls.Add(this.lblIssue_ShowData1);
            this.tabPage1.Controls.Add(this.label32);
            this.tabPage1.Controls.Add(this.label33);
            this.tabPage1.Controls.Add(this.txtIssue_NextValue);
            this.tabPage1.Location = new System.Drawing.Point(4, 26);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(412, 403);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "批次新增";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.btnOK2);
            this.tabPage2.Controls.Add(this.btnCancel2);
            this.tabPage2.Controls.Add(this.label3);
            this.tabPage2.Controls.Add(this.txtSingleCard);
            this.tabPage2.Location = new System.Drawing.Point(4, 26);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(412, 403);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "新增單筆";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(24, 12);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(46, 17);
            this.label3.TabIndex = 11;
            this.label3.Text = "卡號:";
            // 
            // txtSingleCard
            // 
            this.txtSingleCard.Location = new System.Drawing.Point(24, 30);
            this.txtSingleCard.MaxLength = 16;
            this.txtSingleCard.Name = "txtSingleCard";
            this.txtSingleCard.Size = new System.Drawing.Size(176, 27);
            this.txtSingleCard.TabIndex = 12;
            this.txtSingleCard.TextChanged += new System.EventHandler(this.txtSingleCard_TextChanged);
            // 
            // btnOK2
            // 
            this.btnOK2.Location = new System.Drawing.Point(21, 80);
            this.btnOK2.Name = "btnOK2";
            this.btnOK2.Size = new System.Drawing.Size(75, 32);
            this.btnOK2.TabIndex = 13;
            this.btnOK2.Text = "確定";
            this.btnOK2.UseVisualStyleBackColor = true;
            this.btnOK2.Click += new System.EventHandler(this.btnOK2_Click);
            // 
            // btnCancel2
            // 
            this.btnCancel2.Location = new System.Drawing.Point(125, 80);
            this.btnCancel2.Name = "btnCancel2";
            this.btnCancel2.Size = new System.Drawing.Size(75, 32);
            this.btnCancel2.TabIndex = 14;
            this.btnCancel2.Text = "取消";
            this.btnCancel2.UseVisualStyleBackColor = true;
            this.btnCancel2.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmAddMasCard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(420, 433);
            this.Controls.Add(this.tabControl1);
            this.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.Name = "frmAddMasCard";
            this.Text = "新增卡號";
            this.Load += new System.EventHandler(this.frmAddCard_Load);
            this.gpbCardProperty.ResumeLayout(false);
            this.gpbCardProperty.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ndCardCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ndCardLen)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.TextBox txtCardID;
        private System.Windows.Forms.ComboBox comb_cardtype;
        private System.Windows.Forms.Label lbl_CardType;
        private System.Windows.Forms.GroupBox gpbCardProperty;
        private System.Windows.Forms.Label lblIssue_ShowData3;
        private System.Windows.Forms.Label lblIssue_ShowData2;
        private System.Windows.Forms.Button btnContinueTest;
        private System.Windows.Forms.Label lblIssue_ShowData1;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.TextBox txtIssue_NextValue;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.TextBox txtIssue_StartValue;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.TextBox txtIssue_PreValue;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.TextBox txtIssue_Gap;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.NumericUpDown ndCardCount;
        private System.Windows.Forms.NumericUpDown ndCardLen;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Button btnOK2;
        private System.Windows.Forms.Button btnCancel2;
        private System.Windows.Forms.Label label3;
        public System.Windows.Forms.TextBox txtSingleCard;
    }
}
