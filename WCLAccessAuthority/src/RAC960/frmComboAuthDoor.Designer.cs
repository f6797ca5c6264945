namespace WCLAccessAuthority.RAC960
{
    partial class frmComboAuthDoor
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvTimeGroup = new System.Windows.Forms.DataGridView();
            this.TimeSecGpName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TimeSecGP_Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btn_exit = new System.Windows.Forms.Button();
            this.btn_ok = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.dgvDoorList = new System.Windows.Forms.DataGridView();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.DoorCheck = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.TimeNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Holiday_Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DoorSerial = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.doorName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DoorID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DoorStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.devicetype_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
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
            this.dgvTimeGroup.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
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
            this.dgvTimeGroup.RowHeadersWidth = 51;
            this.dgvTimeGroup.RowTemplate.Height = 24;
            this.dgvTimeGroup.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvTimeGroup.Size = new System.Drawing.Size(289, 589);
            this.dgvTimeGroup.TabIndex = 3;
            this.dgvTimeGroup.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTimeGroup_CellDoubleClick);
            this.dgvTimeGroup.SelectionChanged += new System.EventHandler(this.dgvTimeGroup_SelectionChanged);
            // 
            // TimeSecGpName
            // 
            this.TimeSecGpName.DataPropertyName = "TimeSecGpName";
            this.TimeSecGpName.HeaderText = "時段組";
            this.TimeSecGpName.MinimumWidth = 6;
            this.TimeSecGpName.Name = "TimeSecGpName";
            this.TimeSecGpName.ReadOnly = true;
            this.TimeSecGpName.Width = 120;
            // 
            // TimeSecGP_Id
            // 
            this.TimeSecGP_Id.DataPropertyName = "TimeSecGP_Id";
            this.TimeSecGP_Id.HeaderText = "TimeSecGP_Id";
            this.TimeSecGP_Id.MinimumWidth = 6;
            this.TimeSecGP_Id.Name = "TimeSecGP_Id";
            this.TimeSecGP_Id.ReadOnly = true;
            this.TimeSecGP_Id.Visible = false;
            this.TimeSecGP_Id.Width = 125;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btn_exit);
            this.panel1.Controls.Add(this.btn_ok);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1043, 71);
            this.panel1.TabIndex = 5;
            // 
            // btn_exit
            // 
            this.btn_exit.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.btn_exit.Location = new System.Drawing.Point(136, 15);
            this.btn_exit.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btn_exit.Name = "btn_exit";
            this.btn_exit.Size = new System.Drawing.Size(100, 45);
            this.btn_exit.TabIndex = 1;
            this.btn_exit.Text = "取消離開";
            this.btn_exit.UseVisualStyleBackColor = true;
            this.btn_exit.Click += new System.EventHandler(this.btn_exit_Click);
            // 
            // btn_ok
            // 
            this.btn_ok.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.btn_ok.Location = new System.Drawing.Point(28, 15);
            this.btn_ok.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new System.Drawing.Size(100, 45);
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
            this.panel2.Location = new System.Drawing.Point(0, 71);
            this.panel2.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1043, 589);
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
            this.doorName,
            this.DoorID,
            this.DoorStatus,
            this.devicetype_id});
            this.dgvDoorList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDoorList.Location = new System.Drawing.Point(289, 27);
            this.dgvDoorList.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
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
            this.dgvDoorList.RowHeadersWidth = 51;
            this.dgvDoorList.RowTemplate.Height = 24;
            this.dgvDoorList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDoorList.Size = new System.Drawing.Size(754, 562);
            this.dgvDoorList.TabIndex = 6;
            this.dgvDoorList.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDoorList_CellClick);
            // 
            // toolStrip1
            // 
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1,
            this.toolStripButton2});
            this.toolStrip1.Location = new System.Drawing.Point(289, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(754, 27);
            this.toolStrip1.TabIndex = 5;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.toolStripButton1.Image = global::WCLAccessAuthority.Properties.Resources._20;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(66, 24);
            this.toolStripButton1.Text = "設定";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.toolStripButton2.Image = global::WCLAccessAuthority.Properties.Resources._21;
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(100, 24);
            this.toolStripButton2.Text = "清除設定";
            this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // DoorCheck
            // 
            this.DoorCheck.DataPropertyName = "DoorCheck";
            this.DoorCheck.FalseValue = "0";
            this.DoorCheck.HeaderText = "";
            this.DoorCheck.MinimumWidth = 6;
            this.DoorCheck.Name = "DoorCheck";
            this.DoorCheck.ReadOnly = true;
            this.DoorCheck.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.DoorCheck.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.DoorCheck.TrueValue = "1";
            this.DoorCheck.Visible = false;
            this.DoorCheck.Width = 30;
            // 
            // TimeNo
            // 
            this.TimeNo.DataPropertyName = "TimeNo";
            this.TimeNo.HeaderText = "TimeNo";
            this.TimeNo.MinimumWidth = 6;
            this.TimeNo.Name = "TimeNo";
            this.TimeNo.ReadOnly = true;
            this.TimeNo.Visible = false;
            this.TimeNo.Width = 125;
            // 
            // Holiday_Id
            // 
            this.Holiday_Id.DataPropertyName = "Holiday_Id";
            this.Holiday_Id.HeaderText = "Column1";
            this.Holiday_Id.MinimumWidth = 6;
            this.Holiday_Id.Name = "Holiday_Id";
            this.Holiday_Id.ReadOnly = true;
            this.Holiday_Id.Visible = false;
            this.Holiday_Id.Width = 125;
            // 
            // DoorSerial
            // 
            this.DoorSerial.DataPropertyName = "DoorSerial";
            this.DoorSerial.HeaderText = "DoorSerial";
            this.DoorSerial.MinimumWidth = 6;
            this.DoorSerial.Name = "DoorSerial";
            this.DoorSerial.ReadOnly = true;
            this.DoorSerial.Visible = false;
            this.DoorSerial.Width = 125;
            // 
            // doorName
            // 
            this.doorName.DataPropertyName = "DoorName";
            dataGridViewCellStyle5.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.doorName.DefaultCellStyle = dataGridViewCellStyle5;
            this.doorName.HeaderText = "門";
            this.doorName.MinimumWidth = 6;
            this.doorName.Name = "doorName";
            this.doorName.ReadOnly = true;
            this.doorName.Width = 125;
            // 
            // DoorID
            // 
            this.DoorID.DataPropertyName = "DoorID";
            this.DoorID.HeaderText = "DoorID";
            this.DoorID.MinimumWidth = 6;
            this.DoorID.Name = "DoorID";
            this.DoorID.ReadOnly = true;
            this.DoorID.Visible = false;
            this.DoorID.Width = 125;
            // 
            // DoorStatus
            // 
            this.DoorStatus.DataPropertyName = "DoorStatus";
            this.DoorStatus.HeaderText = "設定狀態";
            this.DoorStatus.MinimumWidth = 6;
            this.DoorStatus.Name = "DoorStatus";
            this.DoorStatus.ReadOnly = true;
            this.DoorStatus.Visible = false;
            this.DoorStatus.Width = 300;
            // 
            // devicetype_id
            // 
            this.devicetype_id.HeaderText = "devicetype_id2";
            this.devicetype_id.MinimumWidth = 6;
            this.devicetype_id.Name = "devicetype_id";
            this.devicetype_id.ReadOnly = true;
            this.devicetype_id.Visible = false;
            this.devicetype_id.Width = 125;
            // 
            // frmComboAuthDoor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1043, 660);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.Name = "frmComboAuthDoor";
            this.Text = "frmComboAuthDoor";
            this.Load += new System.EventHandler(this.frmComboAuthDoor_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvTimeGroup)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDoorList)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.DataGridView dgvTimeGroup;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btn_exit;
        private System.Windows.Forms.Button btn_ok;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.DataGridView dgvDoorList;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.DataGridViewTextBoxColumn TimeSecGpName;
        private System.Windows.Forms.DataGridViewTextBoxColumn TimeSecGP_Id;
        private System.Windows.Forms.DataGridViewCheckBoxColumn DoorCheck;
        private System.Windows.Forms.DataGridViewTextBoxColumn TimeNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn Holiday_Id;
        private System.Windows.Forms.DataGridViewTextBoxColumn DoorSerial;
        private System.Windows.Forms.DataGridViewTextBoxColumn doorName;
        private System.Windows.Forms.DataGridViewTextBoxColumn DoorID;
        private System.Windows.Forms.DataGridViewTextBoxColumn DoorStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn devicetype_id;
    }
}
