/*
 * Changes a controller's login password from a dialog. The OK handler checks that the two
 * new-password boxes agree, opens a session with the present credentials, sends the change, then
 * closes the session. The new values go into the connection settings and the database row only
 * after the device accepts them, so a refused change leaves both untouched.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;
using BusinessObjectAccess;
using CommLibrary;
using MultiLanguage;
using SDKLibrary;

namespace WCLDevice24
{
    /// <summary>
    /// 變更 HAC-4200N 登入帳號密碼: sends the new login to the controller (CHG_ACPW 200B, logged in
    /// with the present one) and, when it takes it, keeps it on the controller's row, where
    /// ucHAC4200N reads it back (EEAnti the user, EEShift the password).
    /// </summary>
    public partial class frmHAC4200ChangePassword : Form
    {
        /// <summary>
        /// Passed by ref to doConnect, so it may be changed there; its login fields take the new
        /// values on success.
        /// </summary>
        private clDeviceCommunicationInfo _DeviceInfo;

        public frmHAC4200ChangePassword(clDeviceCommunicationInfo inDeviceInfo)
        {
            InitializeComponent();
            _DeviceInfo = inDeviceInfo;
            txtLoginUser.Text = inDeviceInfo.Loginuser;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (txtNewPassword.Text != txtConfirmPassword.Text)
            {
                CommMsg.Myinformation(HDLanguageResource.GetControlText(this.Name, "PasswordNotMatch", "PasswordNotMatch"));
                return;
            }
            int err = -1;
            EvbeVex.clUniDeviceCommand cmd = new EvbeVex.clUniDeviceCommand();
            bool bOK = cmd.doConnect(ref _DeviceInfo, ref err);
            if (bOK)
            {
                bOK = cmd.doCHG_ACPW200B(_DeviceInfo, txtLoginUser.Text, txtNewPassword.Text, ref err);
                cmd.doDisConnect(_DeviceInfo, ref err);
            }
            // Covers a failed connect or a refused change; err shows its last value, which after a
            // refused change comes from the disconnect call.
            if (!bOK)
            {
                CommMsg.Myinformation(string.Format("{0}, {1}", CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E005"), err.ToString()));
                return;
            }
            _DeviceInfo.Loginuser = txtLoginUser.Text;
            _DeviceInfo.Loginpassword = txtNewPassword.Text;
            new Operation().ExecuteNoQuery("UPDATE DeployDevice SET EEAnti=?, EEShift=? WHERE DeployDevice_Id=?",
                new OleDbParameter("@EEAnti", txtLoginUser.Text), new OleDbParameter("@EEShift", txtNewPassword.Text),
                new OleDbParameter("@DeployDevice_Id", _DeviceInfo.Controllerid ?? string.Empty));
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
