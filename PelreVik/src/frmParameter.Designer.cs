namespace PelreVik
{
    partial class frmParameter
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

        #region Windows Form Designer generated code

        /// <summary>
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.tspParameter = new System.Windows.Forms.ToolStrip();
            this.tsbExit = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbDelete = new System.Windows.Forms.ToolStripButton();
            this.pnlParameterDesc = new System.Windows.Forms.Panel();
            this.grpShowMode = new System.Windows.Forms.GroupBox();
            this.rbShow4 = new System.Windows.Forms.RadioButton();
            this.rbShow3 = new System.Windows.Forms.RadioButton();
            this.rbShow2 = new System.Windows.Forms.RadioButton();
            this.rbShow1 = new System.Windows.Forms.RadioButton();
            this.gBoxParam = new System.Windows.Forms.GroupBox();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.dgvParam = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clparamID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label6 = new System.Windows.Forms.Label();
            this.cmbParam = new System.Windows.Forms.ComboBox();
            this.tspParameter.SuspendLayout();
            this.pnlParameterDesc.SuspendLayout();
            this.grpShowMode.SuspendLayout();
            this.gBoxParam.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvParam)).BeginInit();
            this.SuspendLayout();
            // 
            // tspParameter
            // 
            this.tspParameter.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tspParameter.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.tspParameter.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbExit,
            this.toolStripSeparator3,
            this.tsbSave,
            this.toolStripSeparator1,
            this.tsbDelete});
            this.tspParameter.Location = new System.Drawing.Point(0, 0);
            this.tspParameter.Name = "tspParameter";
            this.tspParameter.Size = new System.Drawing.Size(516, 44);
            this.tspParameter.TabIndex = 1;
            this.tspParameter.Text = "toolStrip1";
            // 
            // tsbExit
            // 
            this.tsbExit.Image = global::PelreVik.Properties.Resources._87;
            this.tsbExit.ImageTransparentColor = System.Drawing.Color.White;
            this.tsbExit.Name = "tsbExit";
            this.tsbExit.Size = new System.Drawing.Size(46, 41);
            this.tsbExit.Text = "離開";
            this.tsbExit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbExit.Click += new System.EventHandler(this.tsbExit_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 44);
            // 
            // tsbSave
            // 
            this.tsbSave.Image = global::PelreVik.Properties.Resources._46;
            this.tsbSave.ImageTransparentColor = System.Drawing.Color.White;
            this.tsbSave.Name = "tsbSave";
            this.tsbSave.Size = new System.Drawing.Size(46, 41);
            this.tsbSave.Text = "存檔";
            this.tsbSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbSave.Click += new System.EventHandler(this.tsbSave_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 44);
            // 
            // tsbDelete
            // 
            this.tsbDelete.Image = global::PelreVik.Properties.Resources._57;
            this.tsbDelete.ImageTransparentColor = System.Drawing.Color.White;
            this.tsbDelete.Name = "tsbDelete";
            this.tsbDelete.Size = new System.Drawing.Size(46, 41);
            this.tsbDelete.Text = "刪除";
            this.tsbDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbDelete.Visible = false;
            this.tsbDelete.Click += new System.EventHandler(this.tsbDelete_Click);
            // 
            // pnlParameterDesc
            // 
            this.pnlParameterDesc.Controls.Add(this.grpShowMode);
            this.pnlParameterDesc.Controls.Add(this.gBoxParam);
            this.pnlParameterDesc.Controls.Add(this.dgvParam);
            this.pnlParameterDesc.Controls.Add(this.label6);
            this.pnlParameterDesc.Controls.Add(this.cmbParam);
            this.pnlParameterDesc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlParameterDesc.Location = new System.Drawing.Point(0, 44);
            this.pnlParameterDesc.Name = "pnlParameterDesc";
            this.pnlParameterDesc.Size = new System.Drawing.Size(516, 320);
            this.pnlParameterDesc.TabIndex = 3;
            // 
            // grpShowMode
            // 
            this.grpShowMode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpShowMode.Controls.Add(this.rbShow4);
            this.grpShowMode.Controls.Add(this.rbShow3);
            this.grpShowMode.Controls.Add(this.rbShow2);
            this.grpShowMode.Controls.Add(this.rbShow1);
            this.grpShowMode.Location = new System.Drawing.Point(10, 45);
            this.grpShowMode.Name = "grpShowMode";
            this.grpShowMode.Size = new System.Drawing.Size(494, 262);
            this.grpShowMode.TabIndex = 14;
            this.grpShowMode.TabStop = false;
            this.grpShowMode.Visible = false;
            // 
            // rbShow4
            // 
            this.rbShow4.AutoSize = true;
            this.rbShow4.Location = new System.Drawing.Point(43, 151);
            this.rbShow4.Name = "rbShow4";
            this.rbShow4.Size = new System.Drawing.Size(63, 21);
            this.rbShow4.TabIndex = 3;
            this.rbShow4.Text = "卡號";
            this.rbShow4.UseVisualStyleBackColor = true;
            // 
            // rbShow3
            // 
            this.rbShow3.AutoSize = true;
            this.rbShow3.Location = new System.Drawing.Point(42, 112);
            this.rbShow3.Name = "rbShow3";
            this.rbShow3.Size = new System.Drawing.Size(97, 21);
            this.rbShow3.TabIndex = 2;
            this.rbShow3.Text = "員工編號";
            this.rbShow3.UseVisualStyleBackColor = true;
            // 
            // rbShow2
            // 
            this.rbShow2.AutoSize = true;
            this.rbShow2.Location = new System.Drawing.Point(42, 72);
            this.rbShow2.Name = "rbShow2";
            this.rbShow2.Size = new System.Drawing.Size(195, 21);
            this.rbShow2.TabIndex = 1;
            this.rbShow2.Text = "姓名(僅顯示一字, 用O)";
            this.rbShow2.UseVisualStyleBackColor = true;
            // 
            // rbShow1
            // 
            this.rbShow1.AutoSize = true;
            this.rbShow1.Checked = true;
            this.rbShow1.Location = new System.Drawing.Point(42, 32);
            this.rbShow1.Name = "rbShow1";
            this.rbShow1.Size = new System.Drawing.Size(63, 21);
            this.rbShow1.TabIndex = 0;
            this.rbShow1.TabStop = true;
            this.rbShow1.Text = "姓名";
            this.rbShow1.UseVisualStyleBackColor = true;
            // 
            // gBoxParam
            // 
            this.gBoxParam.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gBoxParam.Controls.Add(this.radioButton3);
            this.gBoxParam.Controls.Add(this.radioButton2);
            this.gBoxParam.Controls.Add(this.radioButton1);
            this.gBoxParam.Location = new System.Drawing.Point(10, 45);
            this.gBoxParam.Name = "gBoxParam";
            this.gBoxParam.Size = new System.Drawing.Size(494, 262);
            this.gBoxParam.TabIndex = 13;
            this.gBoxParam.TabStop = false;
            // 
            // radioButton3
            // 
            this.radioButton3.AutoSize = true;
            this.radioButton3.Location = new System.Drawing.Point(42, 112);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(92, 21);
            this.radioButton3.TabIndex = 2;
            this.radioButton3.TabStop = true;
            this.radioButton3.Text = "HDE-960";
            this.radioButton3.UseVisualStyleBackColor = true;
            this.radioButton3.Visible = false;
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(42, 72);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(92, 21);
            this.radioButton2.TabIndex = 1;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "HDE-200";
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new System.Drawing.Point(42, 32);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(92, 21);
            this.radioButton1.TabIndex = 0;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "HDE-100";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // dgvParam
            // 
            this.dgvParam.AllowUserToAddRows = false;
            this.dgvParam.AllowUserToDeleteRows = false;
            this.dgvParam.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvParam.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvParam.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.clparamID});
            this.dgvParam.Location = new System.Drawing.Point(12, 45);
            this.dgvParam.Name = "dgvParam";
            this.dgvParam.RowHeadersWidth = 51;
            this.dgvParam.RowTemplate.Height = 24;
            this.dgvParam.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvParam.Size = new System.Drawing.Size(483, 262);
            this.dgvParam.TabIndex = 3;
            this.dgvParam.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgvParam_CellBeginEdit);
            // 
            // Column1
            // 
            this.Column1.DataPropertyName = "ParamCode";
            this.Column1.HeaderText = "參數代碼";
            this.Column1.MinimumWidth = 6;
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 125;
            // 
            // Column2
            // 
            this.Column2.DataPropertyName = "ParamName";
            this.Column2.HeaderText = "參數說明";
            this.Column2.MinimumWidth = 6;
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Width = 130;
            // 
            // Column3
            // 
            this.Column3.DataPropertyName = "ParamValue";
            this.Column3.HeaderText = "參數值";
            this.Column3.MinimumWidth = 6;
            this.Column3.Name = "Column3";
            this.Column3.Width = 150;
            // 
            // clparamID
            // 
            this.clparamID.DataPropertyName = "paramID";
            this.clparamID.HeaderText = "Column4";
            this.clparamID.MinimumWidth = 6;
            this.clparamID.Name = "clparamID";
            this.clparamID.Visible = false;
            this.clparamID.Width = 125;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(7, 18);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(42, 17);
            this.label6.TabIndex = 12;
            this.label6.Text = "類別";
            // 
            // cmbParam
            // 
            this.cmbParam.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbParam.FormattingEnabled = true;
            this.cmbParam.Location = new System.Drawing.Point(52, 15);
            this.cmbParam.Name = "cmbParam";
            this.cmbParam.Size = new System.Drawing.Size(389, 24);
            this.cmbParam.TabIndex = 2;
            this.cmbParam.SelectedIndexChanged += new System.EventHandler(this.cmbParam_SelectedIndexChanged);
            // 
            // frmParameter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(516, 364);
            this.Controls.Add(this.pnlParameterDesc);
            this.Controls.Add(this.tspParameter);
            this.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.Name = "frmParameter";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "參數調整";
            this.Load += new System.EventHandler(this.frmParameter_Load);
            this.tspParameter.ResumeLayout(false);
            this.tspParameter.PerformLayout();
            this.pnlParameterDesc.ResumeLayout(false);
            this.pnlParameterDesc.PerformLayout();
            this.grpShowMode.ResumeLayout(false);
            this.grpShowMode.PerformLayout();
            this.gBoxParam.ResumeLayout(false);
            this.gBoxParam.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvParam)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip tspParameter;
        private System.Windows.Forms.Panel pnlParameterDesc;



        private System.Windows.Forms.ToolStripButton tsbSave;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsbExit;
        private System.Windows.Forms.ToolStripButton tsbDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.DataGridView dgvParam;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cmbParam;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn clparamID;
        private System.Windows.Forms.GroupBox gBoxParam;
        private System.Windows.Forms.RadioButton radioButton3;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.GroupBox grpShowMode;
        private System.Windows.Forms.RadioButton rbShow4;
        private System.Windows.Forms.RadioButton rbShow3;
        private System.Windows.Forms.RadioButton rbShow2;
        private System.Windows.Forms.RadioButton rbShow1;

    }
}
