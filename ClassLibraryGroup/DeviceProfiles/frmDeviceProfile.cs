/*
 * Edits a DeviceProfile in place. The constructor fills the device-type list from CustomDevice
 * rows, then copies the profile's fields into the controls. OK copies the controls back into the
 * same object and closes with DialogResult.OK. Cancel closes without writing anything.
 */
using System;
using System.Data;
using System.Windows.Forms;
using BusinessObjectAccess;
using MultiLanguage;

namespace ClassLibraryGroup.DeviceProfiles
{
    /// <summary>
    /// 設備資料編輯: edits one device's name, type, number and connection. The types offered are
    /// the CustomDevice rows that the profile's Sqlwhere selects. OK writes the fields back into
    /// the profile given to the constructor.
    /// </summary>
    public partial class frmDeviceProfile : HDLanguageForm
    {
        private DeviceProfile _DeviceProfile;

        public frmDeviceProfile(DeviceProfile inDeviceProfile)
        {
            InitializeComponent();
            _DeviceProfile = inDeviceProfile ?? new DeviceProfile();
            // Must run after _DeviceProfile is assigned, because the query filter comes from its
            // Sqlwhere.
            LoadDeviceTypes();
            txtDeployDeviceName.Text = _DeviceProfile.Deploydevicename;
            // A stored type that the query did not return is added, so SelectedItem can match it;
            // otherwise the next step would pick the first type and OK would overwrite the stored
            // one.
            if (_DeviceProfile.Devicetype_id.Length > 0 && !cboDeviceType.Items.Contains(_DeviceProfile.Devicetype_id))
                cboDeviceType.Items.Add(_DeviceProfile.Devicetype_id);
            cboDeviceType.SelectedItem = _DeviceProfile.Devicetype_id;
            if (cboDeviceType.SelectedIndex < 0 && cboDeviceType.Items.Count > 0) cboDeviceType.SelectedIndex = 0;
            // NumericUpDown.Value throws outside Minimum..Maximum, so the number is clamped to
            // 0..255 first, e.g. 300 shows as 255 and -4 as 0.
            nudDeployDevice_No.Value = Math.Max(nudDeployDevice_No.Minimum, Math.Min(nudDeployDevice_No.Maximum, _DeviceProfile.Deploydevice_no));
            // "1" means COM (index 1); any other value, including empty, shows TCP/IP.
            cboDeployConnType.SelectedIndex = _DeviceProfile.Deployconntype == "1" ? 1 : 0;
            txtDeployDevice_IP.Text = _DeviceProfile.Deploydevice_ip;
            // One field serves both connections; btnOK_Click writes it to Baudrate or Ip_port by
            // the chosen connection type.
            txtAddressExt.Text = _DeviceProfile.AddressExt;
        }

        private void LoadDeviceTypes()
        {
            CustomDevice cd = new CustomDevice();
            if (!string.IsNullOrEmpty(_DeviceProfile.Sqlwhere))
                cd.WhereList.Add(_DeviceProfile.Sqlwhere);
            cd.OrderByList.Add(" DraromexDevice ASC");
            DataSet ds = cd.DoSelect();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                string sType = dr["DraromexDevice"].ToString().Trim();
                // Blank names and names already listed are skipped, so each type appears once.
                if (sType.Length > 0 && !cboDeviceType.Items.Contains(sType))
                    cboDeviceType.Items.Add(sType);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            _DeviceProfile.Deploydevicename = txtDeployDeviceName.Text.Trim();
            // SelectedItem is null when nothing is chosen, e.g. an empty list; the box text is
            // then used instead.
            _DeviceProfile.Devicetype_id = Convert.ToString(cboDeviceType.SelectedItem ?? cboDeviceType.Text).Trim();
            _DeviceProfile.Deploydevice_no = Convert.ToInt32(nudDeployDevice_No.Value);
            _DeviceProfile.Deployconntype = cboDeployConnType.SelectedIndex == 1 ? "1" : "0";
            _DeviceProfile.Deploydevice_ip = txtDeployDevice_IP.Text.Trim();
            // Only the field of the chosen connection is overwritten; the other one keeps its old
            // value.
            if (_DeviceProfile.Deployconntype == "1")
                _DeviceProfile.Baudrate = txtAddressExt.Text.Trim();
            else
                _DeviceProfile.Ip_port = txtAddressExt.Text.Trim();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
