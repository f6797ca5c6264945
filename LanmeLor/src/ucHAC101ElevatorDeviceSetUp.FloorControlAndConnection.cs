/*
 * Toolbar and grid handlers for an elevator device setup control: they send an elevator-info
 * message to the device or read its serial number and status, and they maintain the floor-control
 * grid and the connection settings. Each device handler calls setDeviceComm to copy the address,
 * extension and node number from the connection control into clDeviceInfo. Only then does it open
 * a channel, store its handle on clDeviceInfo, send one command and close the channel.
 * doBindDeviceProfile reads a stored device row into a DeviceProfile, which LoadConnectDataToUI
 * copies into the connection control, so setDeviceComm later reads back those same values.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.Drawing.Design;
using ClassLibraryGroup;
using EvbeVex;
using static SDKLibrary.UniCommandList;
using MultiLanguage;
using BusinessObjectAccess;
using ClassLibraryGroup.DeviceProfiles;
using CommLibrary;

namespace LanmeLor
{
    public partial class ucHAC101ElevatorDeviceSetUp : MultiLanguage.HDLanguageUserControl
    {
        /// <summary>
        /// Sends _eeMessage with eSET_ELEVINFO after saving the current settings, and shows one of
        /// three messages: success, channel could not be opened, or command failed.
        /// </summary>
        private void tsbSetEleCTRLTool_Click(object sender, EventArgs e)
        {
            Save(false, false, true);

            byte[] m_MsgBuf = new byte[256];
            CommMsg.FillMemory(m_MsgBuf, m_MsgBuf.Length, 0);
            int m_MegSize = 0;
            int iRet = -1;
            // This runs before the try block, so an exception from reading the connection control
            // or the device number is not caught by this handler's catch.
            setDeviceComm();
            byte[] param = new byte[10];
            int iPR004 = -1;
            UInt32 CommHandle = 0;
            try
            {
                this.Cursor = Cursors.WaitCursor;
                iPR004 = lnkComm.doOpenChannel(clDeviceInfo.Address, clDeviceInfo.AddressExt, ref CommHandle);
                if (iPR004 == 0)
                {
                    // doUniCommnad receives the whole device info object rather than the handle,
                    // so the handle must be stored on it first.
                    clDeviceInfo.CommHandle = CommHandle;
                    int iResult = lnkComm.doUniCommnad(clDeviceInfo, SDKLibrary.UniCommandList.Cmd.eSET_ELEVINFO, _eeMessage, _eeMessage.Length, m_MsgBuf, ref m_MegSize, ref iRet);
                    // Both conditions are evaluated because of the non-short-circuit `|`. A
                    // non-zero transport result or a non-zero second reply byte counts as failure,
                    // and the throw sends control to the catch, which shows the failure text.
                    if (iResult != 0 | m_MsgBuf[1] != 0) throw new Exception();

                    CommMsg.Myinformation(CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E004"));
                }
                else
                {
                    CommMsg.Myinformation(CommMsg.GetUniqueText("APP_GalviVioV4_StringResource_String_STR_WCLDevice_010"));
                }
            }
            catch
            {
                CommMsg.Myinformation(CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E005"));
            }
            finally
            {
                this.Cursor = Cursors.Default;
                // The finally block closes the channel on every path, including when opening it
                // failed.
                lnkComm.doCloseChannel(CommHandle);
            }
        }


        /// <summary>
        /// Rows are toggled by index. If the grid holds fewer than 96 rows, the rows before the
        /// missing index are changed and the exception ends the loop.
        /// </summary>
        private void uni2601_03_0_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The same handler serves both radio buttons. Checking uni2601_03_0 shows the
                // upper floor rows (48 to 95, floors 49 to 96); the other button hides them. Any
                // error is swallowed by the empty catch.
                if ((sender as RadioButton).Equals(uni2601_03_0))
                {
                    for (int i = 48; i < 96; i++)
                    {
                        dgvFloorControl.Rows[i].Visible = true;
                    }
                }
                else
                {
                    for (int i = 48; i < 96; i++)
                    {
                        dgvFloorControl.Rows[i].Visible = false;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Turns each key/value pair into rows of the uni2001 grid, using a localized label chosen
        /// by key. Keys not listed add nothing. Most keys give one row of label and value, "0003"
        /// prefixes the value with "V", and "0010" gives two rows.
        /// </summary>
        private void GetFunctionColumnName(Dictionary<string, string> dicSYS01)
        {
            foreach (KeyValuePair<string, string> keyPair in dicSYS01)
            {
                ArrayList col = new ArrayList();

                switch (keyPair.Key)
                {
                    case "0002":
                        col.Add(CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_ucHAC100_2001_01"));
                        break;
                    case "0003":
                        col.Add(CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_ucHAC100_2001_02"));
                        // "0003" adds its own row and skips the shared add below.
                        col.Add("V" + keyPair.Value);
                        uni2001.Rows.Add(col.ToArray());
                        continue;
                    case "0004":
                        col.Add(CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_ucHAC100_2001_03"));
                        break;
                    case "0005":
                        col.Add(CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_ucHAC100_2001_04"));
                        break;
                    case "0006":
                        col.Add(CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_ucHAC100_2001_05"));
                        break;
                    case "0007":
                        col.Add(CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_ucHAC100_2001_06"));
                        break;
                    case "0008":
                        col.Add(CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_ucHAC100_2001_07"));
                        break;
                    case "000A":
                        col.Add(CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_ucHAC100_2001_08"));
                        break;
                    case "000B":
                        col.Add(CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_ucHAC100_2001_09"));
                        break;
                    case "0010":
                        col.Add("Anti");
                        // Bit 0 and bit 1 of the value each choose one of two texts. For value
                        // "2": 2 & 1 = 0, so this row gets the second text, and 2 & 2 = 2, so the
                        // next row gets the first text. A non-numeric value makes Convert.ToInt32
                        // throw out of this method.
                        col.Add((Convert.ToInt32(keyPair.Value) & 0x01) == 1 ? CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_ucHAC100_2509_03_0") : CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_ucHAC100_2509_03_1"));
                        uni2001.Rows.Add(col.ToArray());

                        col.Clear();
                        col.Add(CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_ucHAC100_2001_11"));
                        col.Add((Convert.ToInt32(keyPair.Value) & 0x02) == 2 ? CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_ucHAC100_2509_03_0") : CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_ucHAC100_2509_03_1"));
                        // Only the second "0010" row also carries the raw value.
                        col.Add(keyPair.Value);
                        uni2001.Rows.Add(col.ToArray());
                        continue;
                    case "0015":
                        col.Add(CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_ucHAC100_2001_12"));
                        break;
                    case "0016":
                        col.Add(CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_ucHAC100_2001_13"));
                        break;
                    case "001B":
                        col.Add(CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_ucHAC100_2001_16"));
                        break;
                    case "0020":
                        col.Add(CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_ucHAC100_2001_17"));
                        break;
                    default:
                        continue;
                }
                // Shared tail for every key that reached a break: the raw value goes in the second
                // column.
                col.Add(keyPair.Value);
                uni2001.Rows.Add(col.ToArray());
            }
        }


        /// <summary>
        /// Reads the eGET_TOTAL reply, decodes it into a serial number and a status with
        /// doGET_TOTAL2200, and shows both. On a non-zero result it shows the result code instead.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            byte[] m_MsgBuf = new byte[256];
            CommMsg.FillMemory(m_MsgBuf, m_MsgBuf.Length, 0);
            int m_MegSize = 0;
            int iRet = -1;
            setDeviceComm();
            byte[] param = new byte[10];
            int iPR004 = -1;
            UInt32 CommHandle = 0;
            iPR004 = lnkComm.doOpenChannel(clDeviceInfo.Address, clDeviceInfo.AddressExt, ref CommHandle);
            clDeviceInfo.CommHandle = CommHandle;

            // Only the first byte of param is sent (length 1), and it is zero.
            int iResult = lnkComm.doUniCommnad(clDeviceInfo, SDKLibrary.UniCommandList.Cmd.eGET_TOTAL, param, 1, m_MsgBuf, ref m_MegSize, ref iRet);

            if (iResult == 0)
            {
                int iSerialNumber = 0;
                int iStatus = 0;
                obj.doGET_TOTAL2200(m_MsgBuf, ref iSerialNumber, ref iStatus, ref iRet);
                string strText = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_RACVersion2");
                CommMsg.Myinformation(string.Format(strText, iSerialNumber.ToString(), iStatus.ToString()));
            }
            else
            {
                CommMsg.Myinformation(string.Format("{0}, {1}", MultiLanguage.HDLanguageResource.GetControlText(this.Name, "RAC008", "Error Code of Get Time"), iResult.ToString()));
            }
            lnkComm.doCloseChannel(CommHandle);
        }

        /// <summary>
        /// The connection control is disabled, so the user cannot edit the address shown, while
        /// setDeviceComm still reads it.
        /// </summary>
        private void ucHAC101ElevatorDeviceSetUp_Load(object sender, EventArgs e)
        {
            ucConnType1.Enabled = false;
        }

        /// <summary>
        /// Fills the IsControled combo column with names from TimeGroup rows of ModuleType '7',
        /// ordered by id. When at least one row exists, "None" is placed first. With no rows the
        /// list stays empty and has no "None" entry.
        /// </summary>
        private void doSetdgvFloorControlTimezone()
        {
            string SQL = @"select TimeSecGP_Id,TimeSecGpName,TSG1,TSG2,TSG3,TSG4,TSG5,TSG6,TSG0,TSG7 from TimeGroup where ModuleType='7' order by TimeSecGP_Id";
            DataTable dt = op.ExecuteQueryDataTable(SQL);
            (dgvFloorControl.Columns["IsControled"] as DataGridViewComboBoxColumn).Items.Clear();
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.NewRow();
                dr["TimeSecGpName"] = "None";
                // The "None" row is inserted into the in-memory table only, not into the database.
                dt.Rows.InsertAt(dr, 0);
            }
            foreach (DataRow dr in dt.Rows)
            {
                (dgvFloorControl.Columns["IsControled"] as DataGridViewComboBoxColumn).Items.Add(dr["TimeSecGpName"].ToString());
            }
        }

        /// <summary>
        /// Only ConstraintException is handled: the row and cell are marked with error text and the
        /// exception is suppressed. Other data errors leave the event arguments unchanged.
        /// </summary>
        private void dgvFloorControl_DataError(object sender, DataGridViewDataErrorEventArgs anError)
        {
            if (anError.Exception is ConstraintException)
            {
                DataGridView view = (DataGridView)sender;

                view.Rows[anError.RowIndex].ErrorText = "an error";
                view.Rows[anError.RowIndex].Cells[anError.ColumnIndex].ErrorText = "an error";

                anError.ThrowException = false;
            }
        }

        /// <summary>
        /// When more than one cell is selected, "1" goes only into selected cells of the
        /// IsHolidayControl and IsUse columns. With zero or one selected cell, IsUse becomes "1" on
        /// every row, hidden rows included.
        /// </summary>
        private void tsbSelAll_Click(object sender, EventArgs e)
        {
            if (dgvFloorControl.SelectedCells.Count > 1)
            {
                foreach (DataGridViewCell cell in dgvFloorControl.SelectedCells)
                {
                    string sColName = dgvFloorControl.Columns[cell.ColumnIndex].Name;
                    if (sColName == "IsHolidayControl" || sColName == "IsUse")
                        cell.Value = "1";
                }
            }
            else
            {
                foreach (DataGridViewRow dr in dgvFloorControl.Rows)
                {
                    dr.Cells["IsUse"].Value = "1";
                }
            }
        }

        /// <summary>
        /// Mirror of tsbSelAll_Click that writes "0" instead of "1" under the same selection rule.
        /// </summary>
        private void tsbSelNone_Click(object sender, EventArgs e)
        {
            if (dgvFloorControl.SelectedCells.Count > 1)
            {
                foreach (DataGridViewCell cell in dgvFloorControl.SelectedCells)
                {
                    string sColName = dgvFloorControl.Columns[cell.ColumnIndex].Name;
                    if (sColName == "IsHolidayControl" || sColName == "IsUse")
                        cell.Value = "0";
                }
            }
            else
            {
                foreach (DataGridViewRow dr in dgvFloorControl.Rows)
                {
                    dr.Cells["IsUse"].Value = "0";
                }
            }
        }

        /// <summary>
        /// A null profile leaves the control unchanged. Conn type "1" selects COM mode and "0"
        /// selects IP mode, and any other value changes nothing.
        /// </summary>
        private void LoadConnectDataToUI(DeviceProfile inDeviceProfile)
        {
            if (inDeviceProfile != null)
            {
                if (inDeviceProfile.Deployconntype == "1") //COM
                {
                    ucConnType1.rdbCom.Checked = true;
                    // IndexOf matches the stored text against the combo items. A value not in the
                    // list gives -1, which clears the selection.
                    ucConnType1.comboBox1.SelectedIndex = ucConnType1.comboBox1.Items.IndexOf(inDeviceProfile.Deploydevice_ip);
                    ucConnType1.comboBox2.SelectedIndex = ucConnType1.comboBox2.Items.IndexOf(inDeviceProfile.Baudrate);
                }
                if (inDeviceProfile.Deployconntype == "0") //IP
                {
                    ucConnType1.rdbIP.Checked = true;
                    ucConnType1.textBox1.Text = inDeviceProfile.Deploydevice_ip;
                    ucConnType1.textBox2.Text = inDeviceProfile.Ip_port;
                }
            }
        }

        /// <summary>
        /// In IP mode the address and port come from the text boxes, otherwise the COM port and
        /// baud rate come from the combo boxes. An empty combo selection makes
        /// SelectedItem.ToString throw. A device number that is not numeric or lies outside -32768
        /// to 32767 makes Convert.ToInt16 throw.
        /// </summary>
        private void setDeviceComm()
        {
            if (ucConnType1.rdbIP.Checked)
            {
                clDeviceInfo.Address = ucConnType1.textBox1.Text;
                clDeviceInfo.AddressExt = ucConnType1.textBox2.Text;
            }
            else
            {
                clDeviceInfo.Address = ucConnType1.comboBox1.SelectedItem.ToString();
                clDeviceInfo.AddressExt = ucConnType1.comboBox2.SelectedItem.ToString();
            }
            clDeviceInfo.Nodeid = Convert.ToInt16(txtDeployDevice_No.Text);
        }

        /// <summary>
        /// Looks up one stored device by id and copies its fields into a new DeviceProfile marked
        /// Modify. It returns null when no row is found, which LoadConnectDataToUI accepts.
        /// </summary>
        private DeviceProfile doBindDeviceProfile(string sDeploydevice_id)
        {
            DD.Deploydevice_id = sDeploydevice_id;
            // Only the id set above is used as the key for the select.
            DD.WhereList.Clear();
            if (DD.DoSelectOne() > 0)
            {
                DeviceProfile dp = new DeviceProfile();
                if (DD.Deployconntype == "1")
                {
                    dp.Deployconntype = "1";
                    dp.Deploydevice_ip = DD.Deploydevice_ip;
                    // The baud rate is trimmed so it can match a combo item exactly in
                    // LoadConnectDataToUI.
                    dp.Baudrate = DD.Baudrate.Trim();
                }
                if (DD.Deployconntype == "0")
                {
                    dp.Deployconntype = "0";
                    dp.Deploydevice_ip = DD.Deploydevice_ip;
                    dp.Ip_port = DD.Ip_port;
                }
                dp.Deploydevicename = DD.Deploydevicename;
                dp.Deploydevice_no = DD.Deploydevice_no;
                dp.Devicetype_id = DD.Devicetype_id;
                dp.Objid = DD.Deploydevice_id;
                dp.Action = TreeAction.Modify;
                return dp;
            }
            else
            {
                return null;
            }
        }

        private void toolStripButton3_Click(object sender, EventArgs e)
        {

        }

        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置受控資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base class is disposed whether or not disposing is true.
            base.Dispose(disposing);
        }
    }
}
