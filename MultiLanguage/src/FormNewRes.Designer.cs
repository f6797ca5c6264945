namespace MultiLanguage
{
    partial class FormNewRes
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
            this.lblAppName = new System.Windows.Forms.Label();
            this.cbAppName = new System.Windows.Forms.ComboBox();
            this.lblResID = new System.Windows.Forms.Label();
            this.txtResID = new System.Windows.Forms.TextBox();
            this.lblResValue = new System.Windows.Forms.Label();
            this.txtResValue = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblAppName
            // 
            this.lblAppName.AutoSize = true;
            this.lblAppName.Location = new System.Drawing.Point(12, 15);
            this.lblAppName.Name = "lblAppName";
            this.lblAppName.Text = "程式：";
            // 
            // cbAppName
            // 
            this.cbAppName.Location = new System.Drawing.Point(90, 12);
            this.cbAppName.Name = "cbAppName";
            this.cbAppName.Size = new System.Drawing.Size(270, 20);
            this.cbAppName.TabIndex = 0;
            // 
            // lblResID
            // 
            this.lblResID.AutoSize = true;
            this.lblResID.Location = new System.Drawing.Point(12, 43);
            this.lblResID.Name = "lblResID";
            this.lblResID.Text = "資源ID：";
            // 
            // txtResID
            // 
            this.txtResID.Location = new System.Drawing.Point(90, 40);
            this.txtResID.Name = "txtResID";
            this.txtResID.Size = new System.Drawing.Size(270, 22);
            this.txtResID.TabIndex = 1;
            // 
            // lblResValue
            // 
            this.lblResValue.AutoSize = true;
            this.lblResValue.Location = new System.Drawing.Point(12, 71);
            this.lblResValue.Name = "lblResValue";
            this.lblResValue.Text = "資源值：";
            // 
            // txtResValue
            // 
            this.txtResValue.Location = new System.Drawing.Point(90, 68);
            this.txtResValue.Multiline = true;
            this.txtResValue.Name = "txtResValue";
            this.txtResValue.Size = new System.Drawing.Size(270, 60);
            this.txtResValue.TabIndex = 2;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(204, 140);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "確定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(285, 140);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FormNewRes
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(372, 175);
            this.Controls.Add(this.lblAppName);
            this.Controls.Add(this.cbAppName);
            this.Controls.Add(this.lblResID);
            this.Controls.Add(this.txtResID);
            this.Controls.Add(this.lblResValue);
            this.Controls.Add(this.txtResValue);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormNewRes";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "新增資源";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblAppName;
        public System.Windows.Forms.ComboBox cbAppName;
        private System.Windows.Forms.Label lblResID;
        public System.Windows.Forms.TextBox txtResID;
        private System.Windows.Forms.Label lblResValue;
        public System.Windows.Forms.TextBox txtResValue;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
