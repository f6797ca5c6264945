namespace ClassLibraryGroup.DeviceProfiles
{
    partial class frmDeviceProfile
    {
        private System.Windows.Forms.TableLayoutPanel tlpFields;
        private System.Windows.Forms.Label lblDeployDeviceName;
        private System.Windows.Forms.TextBox txtDeployDeviceName;
        private System.Windows.Forms.Label lblDeviceType;
        private System.Windows.Forms.ComboBox cboDeviceType;
        private System.Windows.Forms.Label lblDeployDevice_No;
        private System.Windows.Forms.NumericUpDown nudDeployDevice_No;
        private System.Windows.Forms.Label lblDeployConnType;
        private System.Windows.Forms.ComboBox cboDeployConnType;
        private System.Windows.Forms.Label lblDeployDevice_IP;
        private System.Windows.Forms.TextBox txtDeployDevice_IP;
        private System.Windows.Forms.Label lblAddressExt;
        private System.Windows.Forms.TextBox txtAddressExt;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        private void InitializeComponent()
        {
            this.tlpFields = new System.Windows.Forms.TableLayoutPanel();
            this.lblDeployDeviceName = new System.Windows.Forms.Label();
            this.txtDeployDeviceName = new System.Windows.Forms.TextBox();
            this.lblDeviceType = new System.Windows.Forms.Label();
            this.cboDeviceType = new System.Windows.Forms.ComboBox();
            this.lblDeployDevice_No = new System.Windows.Forms.Label();
            this.nudDeployDevice_No = new System.Windows.Forms.NumericUpDown();
            this.lblDeployConnType = new System.Windows.Forms.Label();
            this.cboDeployConnType = new System.Windows.Forms.ComboBox();
            this.lblDeployDevice_IP = new System.Windows.Forms.Label();
            this.txtDeployDevice_IP = new System.Windows.Forms.TextBox();
            this.lblAddressExt = new System.Windows.Forms.Label();
            this.txtAddressExt = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // tlpFields
            this.tlpFields.ColumnCount = 2;
            this.tlpFields.RowCount = 7;
            this.tlpFields.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpFields.Controls.Add(this.lblDeployDeviceName, 0, 0);
            this.tlpFields.Controls.Add(this.txtDeployDeviceName, 1, 0);
            this.tlpFields.Controls.Add(this.lblDeviceType, 0, 1);
            this.tlpFields.Controls.Add(this.cboDeviceType, 1, 1);
            this.tlpFields.Controls.Add(this.lblDeployDevice_No, 0, 2);
            this.tlpFields.Controls.Add(this.nudDeployDevice_No, 1, 2);
            this.tlpFields.Controls.Add(this.lblDeployConnType, 0, 3);
            this.tlpFields.Controls.Add(this.cboDeployConnType, 1, 3);
            this.tlpFields.Controls.Add(this.lblDeployDevice_IP, 0, 4);
            this.tlpFields.Controls.Add(this.txtDeployDevice_IP, 1, 4);
            this.tlpFields.Controls.Add(this.lblAddressExt, 0, 5);
            this.tlpFields.Controls.Add(this.txtAddressExt, 1, 5);
            this.tlpFields.Controls.Add(this.btnOK, 0, 6);
            this.tlpFields.Controls.Add(this.btnCancel, 1, 6);
            // labels: their texts are the column names until the language file names them
            this.lblDeployDeviceName.Name = "lblDeployDeviceName";
            this.lblDeployDeviceName.Text = "DeployDeviceName";
            this.lblDeployDeviceName.AutoSize = true;
            this.lblDeviceType.Name = "lblDeviceType";
            this.lblDeviceType.Text = "DeviceType_Id";
            this.lblDeviceType.AutoSize = true;
            this.lblDeployDevice_No.Name = "lblDeployDevice_No";
            this.lblDeployDevice_No.Text = "DeployDevice_No";
            this.lblDeployDevice_No.AutoSize = true;
            this.lblDeployConnType.Name = "lblDeployConnType";
            this.lblDeployConnType.Text = "DeployConnType";
            this.lblDeployConnType.AutoSize = true;
            this.lblDeployDevice_IP.Name = "lblDeployDevice_IP";
            this.lblDeployDevice_IP.Text = "DeployDevice_IP";
            this.lblDeployDevice_IP.AutoSize = true;
            this.lblAddressExt.Name = "lblAddressExt";
            this.lblAddressExt.Text = "IP_Port / BaudRate";
            this.lblAddressExt.AutoSize = true;
            // inputs
            this.txtDeployDeviceName.Name = "txtDeployDeviceName";
            this.txtDeployDeviceName.Width = 200;
            this.cboDeviceType.Name = "cboDeviceType";
            this.cboDeviceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDeviceType.Width = 200;
            this.nudDeployDevice_No.Name = "nudDeployDevice_No";
            this.nudDeployDevice_No.Minimum = 0;
            this.nudDeployDevice_No.Maximum = 255;
            this.cboDeployConnType.Name = "cboDeployConnType";
            this.cboDeployConnType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDeployConnType.Items.AddRange(new object[] { "TCP/IP", "COM" });
            this.txtDeployDevice_IP.Name = "txtDeployDevice_IP";
            this.txtDeployDevice_IP.Width = 200;
            this.txtAddressExt.Name = "txtAddressExt";
            this.txtAddressExt.Width = 200;
            // buttons
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // frmDeviceProfile
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(360, 230);
            this.Controls.Add(this.tlpFields);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDeviceProfile";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "frmDeviceProfile";
            this.ResumeLayout(false);
        }
    }
}
