namespace LanmeLor
{
    partial class frmComboAuthDoor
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvTimeGroup = new System.Windows.Forms.DataGridView();
            this.TimeSecGpName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TimeSecGP_Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.cbReader = new System.Windows.Forms.ComboBox();
            this.cbTimeGroup = new System.Windows.Forms.ComboBox();
            this.lbTimeGroup = new System.Windows.Forms.Label();
            this.btn_exit = new System.Windows.Forms.Button();
            this.btn_ok = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.dgvDoorList = new System.Windows.Forms.DataGridView();
            this.DoorCheck = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.TimeNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Holiday_Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DoorSerial = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IOName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.doorName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DoorID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DoorStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DeployDevice_Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DeployDevice_No = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.URID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IOID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTimeGroup)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDoorList)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvTimeGroup
            // 
            this.dgvTimeGroup.AllowUserToAddRows = false;
            this.dgvTimeGroup.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvTimeGroup.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvTimeGroup.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTimeGroup.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.TimeSecGpName,
            this.TimeSecGP_Id});
            this.dgvTimeGroup.Dock = System.Windows.Forms.DockStyle.Left;
            this.dgvTimeGroup.Location = new System.Drawing.Point(0, 0);
            this.dgvTimeGroup.Name = "dgvTimeGroup";
            this.dgvTimeGroup.ReadOnly = true;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvTimeGroup.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvTimeGroup.RowTemplate.Height = 24;
            this.dgvTimeGroup.Size = new System.Drawing.Size(217, 471);
            this.dgvTimeGroup.TabIndex = 3;
            this.dgvTimeGroup.Visible = false;
            // 
            // TimeSecGpName
            // 
            this.TimeSecGpName.DataPropertyName = "TimeSecGpName";
            this.TimeSecGpName.HeaderText = "時段組";
            this.TimeSecGpName.Name = "TimeSecGpName";
            this.TimeSecGpName.ReadOnly = true;
            this.TimeSecGpName.Width = 120;
            // 
            // TimeSecGP_Id
            // 
            this.TimeSecGP_Id.DataPropertyName = "TimeSecGP_Id";
            this.TimeSecGP_Id.HeaderText = "TimeSecGP_Id";
            this.TimeSecGP_Id.Name = "TimeSecGP_Id";
            this.TimeSecGP_Id.ReadOnly = true;
            this.TimeSecGP_Id.Visible = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.cbReader);
            this.panel1.Controls.Add(this.cbTimeGroup);
            this.panel1.Controls.Add(this.lbTimeGroup);
            this.panel1.Controls.Add(this.btn_exit);
            this.panel1.Controls.Add(this.btn_ok);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(565, 57);
            this.panel1.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label1.Location = new System.Drawing.Point(379, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(33, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "電梯";
            // 
            // cbReader
            // 
            this.cbReader.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbReader.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.cbReader.FormattingEnabled = true;
            this.cbReader.Location = new System.Drawing.Point(381, 34);
            this.cbReader.Name = "cbReader";
            this.cbReader.Size = new System.Drawing.Size(155, 21);
            this.cbReader.TabIndex = 4;
            this.cbReader.SelectedIndexChanged += new System.EventHandler(this.cbReader_SelectedIndexChanged);
            this.cbReader.SelectedValueChanged += new System.EventHandler(this.cbReader_SelectedValueChanged);
            // 
            // cbTimeGroup
            // 
            this.cbTimeGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTimeGroup.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.cbTimeGroup.FormattingEnabled = true;
            this.cbTimeGroup.Location = new System.Drawing.Point(217, 34);
            this.cbTimeGroup.Name = "cbTimeGroup";
            this.cbTimeGroup.Size = new System.Drawing.Size(147, 21);
            this.cbTimeGroup.TabIndex = 3;
            // 
            // lbTimeGroup
            // 
            this.lbTimeGroup.AutoSize = true;
            this.lbTimeGroup.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.lbTimeGroup.Location = new System.Drawing.Point(215, 19);
            this.lbTimeGroup.Name = "lbTimeGroup";
            this.lbTimeGroup.Size = new System.Drawing.Size(46, 13);
            this.lbTimeGroup.TabIndex = 2;
            this.lbTimeGroup.Text = "時段組";
            // 
            // btn_exit
            // 
            this.btn_exit.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.btn_exit.Location = new System.Drawing.Point(102, 12);
            this.btn_exit.Name = "btn_exit";
            this.btn_exit.Size = new System.Drawing.Size(75, 36);
            this.btn_exit.TabIndex = 1;
            this.btn_exit.Text = "取消離開";
            this.btn_exit.UseVisualStyleBackColor = true;
            this.btn_exit.Click += new System.EventHandler(this.btn_exit_Click);
            // 
            // btn_ok
            // 
            this.btn_ok.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.btn_ok.Location = new System.Drawing.Point(21, 12);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new System.Drawing.Size(75, 36);
            this.btn_ok.TabIndex = 0;
            this.btn_ok.Text = "確定";
            this.btn_ok.UseVisualStyleBackColor = true;
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.dgvDoorList);
            this.panel2.Controls.Add(this.toolStrip1);
            this.panel2.Controls.Add(this.dgvTimeGroup);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 57);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(565, 471);
            this.panel2.TabIndex = 6;
            // 
            // dgvDoorList
            // 
            this.dgvDoorList.AllowUserToAddRows = false;
            this.dgvDoorList.AllowUserToDeleteRows = false;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDoorList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvDoorList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDoorList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DoorCheck,
            this.TimeNo,
            this.Holiday_Id,
            this.DoorSerial,
            this.IOName,
            this.doorName,
            this.DoorID,
            this.DoorStatus,
            this.DeployDevice_Id,
            this.DeployDevice_No,
            this.URID,
            this.IOID});
            this.dgvDoorList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDoorList.Location = new System.Drawing.Point(217, 25);
            this.dgvDoorList.Name = "dgvDoorList";
            this.dgvDoorList.ReadOnly = true;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDoorList.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvDoorList.RowHeadersVisible = false;
            this.dgvDoorList.RowTemplate.Height = 24;
            this.dgvDoorList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDoorList.Size = new System.Drawing.Size(348, 446);
            this.dgvDoorList.TabIndex = 6;
            this.dgvDoorList.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDoorList_CellClick_1);
            // 
            // DoorCheck
            // 
            this.DoorCheck.DataPropertyName = "DoorCheck";
            this.DoorCheck.FalseValue = "0";
            this.DoorCheck.HeaderText = "";
            this.DoorCheck.Name = "DoorCheck";
            this.DoorCheck.ReadOnly = true;
            this.DoorCheck.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.DoorCheck.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.DoorCheck.TrueValue = "1";
            this.DoorCheck.Width = 30;
            // 
            // TimeNo
            // 
            this.TimeNo.DataPropertyName = "TimeNo";
            this.TimeNo.HeaderText = "TimeNo";
            this.TimeNo.Name = "TimeNo";
            this.TimeNo.ReadOnly = true;
            this.TimeNo.Visible = false;
            // 
            // Holiday_Id
            // 
            this.Holiday_Id.DataPropertyName = "Holiday_Id";
            this.Holiday_Id.HeaderText = "Column1";
            this.Holiday_Id.Name = "Holiday_Id";
            this.Holiday_Id.ReadOnly = true;
            this.Holiday_Id.Visible = false;
            // 
            // DoorSerial
            // 
            this.DoorSerial.DataPropertyName = "DoorSerial";
            this.DoorSerial.HeaderText = "DoorSerial";
            this.DoorSerial.Name = "DoorSerial";
            this.DoorSerial.ReadOnly = true;
            this.DoorSerial.Visible = false;
            // 
            // IOName
            // 
            this.IOName.DataPropertyName = "IOName";
            dataGridViewCellStyle5.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.IOName.DefaultCellStyle = dataGridViewCellStyle5;
            this.IOName.HeaderText = "樓層";
            this.IOName.Name = "IOName";
            this.IOName.ReadOnly = true;
            this.IOName.Width = 150;
            // 
            // doorName
            // 
            this.doorName.DataPropertyName = "DoorName";
            this.doorName.HeaderText = "門";
            this.doorName.Name = "doorName";
            this.doorName.ReadOnly = true;
            this.doorName.Visible = false;
            // 
            // DoorID
            // 
            this.DoorID.DataPropertyName = "DoorID";
            this.DoorID.HeaderText = "DoorID";
            this.DoorID.Name = "DoorID";
            this.DoorID.ReadOnly = true;
            this.DoorID.Visible = false;
            // 
            // DoorStatus
            // 
            this.DoorStatus.DataPropertyName = "DoorStatus";
            dataGridViewCellStyle6.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.DoorStatus.DefaultCellStyle = dataGridViewCellStyle6;
            this.DoorStatus.HeaderText = "設定狀態";
            this.DoorStatus.Name = "DoorStatus";
            this.DoorStatus.ReadOnly = true;
            // 
            // DeployDevice_Id
            // 
            this.DeployDevice_Id.DataPropertyName = "DeployDevice_Id";
            this.DeployDevice_Id.HeaderText = "DeployDevice_Id";
            this.DeployDevice_Id.Name = "DeployDevice_Id";
            this.DeployDevice_Id.ReadOnly = true;
            this.DeployDevice_Id.Visible = false;
            // 
            // DeployDevice_No
            // 
            this.DeployDevice_No.DataPropertyName = "DeployDevice_No";
            this.DeployDevice_No.HeaderText = "DeployDevice_No";
            this.DeployDevice_No.Name = "DeployDevice_No";
            this.DeployDevice_No.ReadOnly = true;
            this.DeployDevice_No.Visible = false;
            // 
            // URID
            // 
            this.URID.DataPropertyName = "URID";
            this.URID.HeaderText = "URID";
            this.URID.Name = "URID";
            this.URID.ReadOnly = true;
            this.URID.Visible = false;
            // 
            // IOID
            // 
            this.IOID.DataPropertyName = "IOID";
            this.IOID.HeaderText = "IOID";
            this.IOID.Name = "IOID";
            this.IOID.ReadOnly = true;
            this.IOID.Visible = false;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1,
            this.toolStripButton2});
            this.toolStrip1.Location = new System.Drawing.Point(217, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(348, 25);
            this.toolStrip1.TabIndex = 5;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.toolStripButton1.Image = global::LanmeLor.Properties.Resources._20;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(53, 22);
            this.toolStripButton1.Text = "全設";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.toolStripButton2.Image = global::LanmeLor.Properties.Resources._21;
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(66, 22);
            this.toolStripButton2.Text = "全不設";
            this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // frmComboAuthDoor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(565, 528);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "frmComboAuthDoor";
            this.Text = "frmComboAuthDoor";
            this.Load += new System.EventHandler(this.frmComboAuthDoor_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvTimeGroup)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDoorList)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
