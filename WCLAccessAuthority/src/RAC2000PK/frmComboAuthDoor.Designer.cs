namespace WCLAccessAuthority.RAC2000PK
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
            this.dgvTimeGroup = new System.Windows.Forms.DataGridView();
            this.TimeSecGpName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TimeSecGP_Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.tsbOK = new System.Windows.Forms.ToolStripButton();
            this.tsbExit = new System.Windows.Forms.ToolStripButton();
            this.btn_exit = new System.Windows.Forms.Button();
            this.btn_ok = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.dgvDoorList = new System.Windows.Forms.DataGridView();
            this.DoorCheck = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.TimeNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Holiday_Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DoorSerial = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.doorName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DoorID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DoorStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Deploydevice_NO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTimeGroup)).BeginInit();
            this.panel1.SuspendLayout();
            this.toolStrip2.SuspendLayout();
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
            this.dgvTimeGroup.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvTimeGroup.Size = new System.Drawing.Size(217, 500);
            this.dgvTimeGroup.TabIndex = 3;
            this.dgvTimeGroup.SelectionChanged += new System.EventHandler(this.dgvTimeGroup_SelectionChanged);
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
            this.panel1.Controls.Add(this.toolStrip2);
            this.panel1.Controls.Add(this.btn_exit);
            this.panel1.Controls.Add(this.btn_ok);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(782, 28);
            this.panel1.TabIndex = 5;
            // 
            // toolStrip2
            // 
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbExit,
            this.tsbOK});
            this.toolStrip2.Location = new System.Drawing.Point(0, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(782, 25);
            this.toolStrip2.TabIndex = 2;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // tsbOK
            // 
            this.tsbOK.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbOK.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tsbOK.Image = global::WCLAccessAuthority.Properties.Resources._11;
            this.tsbOK.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbOK.Name = "tsbOK";
            this.tsbOK.Size = new System.Drawing.Size(37, 22);
            this.tsbOK.Text = "確定";
            this.tsbOK.Click += new System.EventHandler(this.btn_ok_Click);
            // 
            // tsbExit
            // 
            this.tsbExit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbExit.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tsbExit.Image = global::WCLAccessAuthority.Properties.Resources._87;
            this.tsbExit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbExit.Name = "tsbExit";
            this.tsbExit.Size = new System.Drawing.Size(37, 22);
            this.tsbExit.Text = "離開";
            this.tsbExit.Click += new System.EventHandler(this.btn_exit_Click);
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
            this.btn_exit.Visible = false;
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
            this.btn_ok.Visible = false;
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.dgvDoorList);
            this.panel2.Controls.Add(this.toolStrip1);
            this.panel2.Controls.Add(this.dgvTimeGroup);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 28);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(782, 500);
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
            this.Deploydevice_NO});
            this.dgvDoorList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDoorList.Location = new System.Drawing.Point(217, 25);
            this.dgvDoorList.Name = "dgvDoorList";
            this.dgvDoorList.ReadOnly = true;
            this.dgvDoorList.RowTemplate.Height = 24;
            this.dgvDoorList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDoorList.Size = new System.Drawing.Size(565, 475);
            this.dgvDoorList.TabIndex = 6;
            this.dgvDoorList.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDoorList_CellClick);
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
            this.DoorCheck.Visible = false;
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
            // doorName
            // 
            this.doorName.DataPropertyName = "DoorName";
            this.doorName.HeaderText = "閘道";
            this.doorName.Name = "doorName";
            this.doorName.ReadOnly = true;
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
            this.DoorStatus.HeaderText = "設定狀態";
            this.DoorStatus.Name = "DoorStatus";
            this.DoorStatus.ReadOnly = true;
            this.DoorStatus.Visible = false;
            this.DoorStatus.Width = 300;
            // 
            // Deploydevice_NO
            // 
            this.Deploydevice_NO.DataPropertyName = "Deploydevice_NO";
            this.Deploydevice_NO.HeaderText = "Deploydevice_NO";
            this.Deploydevice_NO.Name = "Deploydevice_NO";
            this.Deploydevice_NO.ReadOnly = true;
            this.Deploydevice_NO.Visible = false;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1,
            this.toolStripButton2,
            this.toolStripSeparator1});
            this.toolStrip1.Location = new System.Drawing.Point(217, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(565, 25);
            this.toolStrip1.TabIndex = 5;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.toolStripButton1.Image = global::WCLAccessAuthority.Properties.Resources._20;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(53, 22);
            this.toolStripButton1.Text = "設定";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.toolStripButton2.Image = global::WCLAccessAuthority.Properties.Resources._21;
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(79, 22);
            this.toolStripButton2.Text = "清除設定";
            this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // frmComboAuthDoor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(782, 528);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "frmComboAuthDoor";
            this.Text = "frmComboAuthDoor";
            this.Load += new System.EventHandler(this.frmComboAuthDoor_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvTimeGroup)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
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
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.DataGridViewCheckBoxColumn DoorCheck;
        private System.Windows.Forms.DataGridViewTextBoxColumn TimeNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn Holiday_Id;
        private System.Windows.Forms.DataGridViewTextBoxColumn DoorSerial;
        private System.Windows.Forms.DataGridViewTextBoxColumn doorName;
        private System.Windows.Forms.DataGridViewTextBoxColumn DoorID;
        private System.Windows.Forms.DataGridViewTextBoxColumn DoorStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn Deploydevice_NO;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripButton tsbOK;
        private System.Windows.Forms.ToolStripButton tsbExit;
    }
}
