namespace WCLDevice24
{
    partial class frmHAC4200ChangePassword
    {
        private System.Windows.Forms.Label lblLoginUser;
        private System.Windows.Forms.TextBox txtLoginUser;
        private System.Windows.Forms.Label lblNewPassword;
        private System.Windows.Forms.TextBox txtNewPassword;
        private System.Windows.Forms.Label lblConfirmPassword;
        private System.Windows.Forms.TextBox txtConfirmPassword;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        private void InitializeComponent()
        {
            this.lblLoginUser = new System.Windows.Forms.Label();
            this.txtLoginUser = new System.Windows.Forms.TextBox();
            this.lblNewPassword = new System.Windows.Forms.Label();
            this.txtNewPassword = new System.Windows.Forms.TextBox();
            this.lblConfirmPassword = new System.Windows.Forms.Label();
            this.txtConfirmPassword = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lblLoginUser.Name = "lblLoginUser";
            this.lblLoginUser.Text = "lblLoginUser";
            this.lblLoginUser.Location = new System.Drawing.Point(12, 15);
            this.lblLoginUser.AutoSize = true;
            this.txtLoginUser.Name = "txtLoginUser";
            this.txtLoginUser.Location = new System.Drawing.Point(140, 12);
            this.txtLoginUser.Size = new System.Drawing.Size(160, 21);
            this.lblNewPassword.Name = "lblNewPassword";
            this.lblNewPassword.Text = "lblNewPassword";
            this.lblNewPassword.Location = new System.Drawing.Point(12, 45);
            this.lblNewPassword.AutoSize = true;
            this.txtNewPassword.Name = "txtNewPassword";
            this.txtNewPassword.Location = new System.Drawing.Point(140, 42);
            this.txtNewPassword.Size = new System.Drawing.Size(160, 21);
            this.txtNewPassword.PasswordChar = '*';
            this.lblConfirmPassword.Name = "lblConfirmPassword";
            this.lblConfirmPassword.Text = "lblConfirmPassword";
            this.lblConfirmPassword.Location = new System.Drawing.Point(12, 75);
            this.lblConfirmPassword.AutoSize = true;
            this.txtConfirmPassword.Name = "txtConfirmPassword";
            this.txtConfirmPassword.Location = new System.Drawing.Point(140, 72);
            this.txtConfirmPassword.Size = new System.Drawing.Size(160, 21);
            this.txtConfirmPassword.PasswordChar = '*';
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "OK";
            this.btnOK.Location = new System.Drawing.Point(140, 105);
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Location = new System.Drawing.Point(225, 105);
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(316, 140);
            this.Controls.Add(this.lblLoginUser);
            this.Controls.Add(this.txtLoginUser);
            this.Controls.Add(this.lblNewPassword);
            this.Controls.Add(this.txtNewPassword);
            this.Controls.Add(this.lblConfirmPassword);
            this.Controls.Add(this.txtConfirmPassword);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Name = "frmHAC4200ChangePassword";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
