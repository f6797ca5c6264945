using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using BusinessObjectAccess;
using CommLibrary;
using SDKLibrary;
using MultiLanguage;

namespace WCLDevice24
{
    /// <summary>
    /// The combo lists, the stored in/out of the readers, the event lists and the door IO write of
    /// the HAC-4200N screen.
    /// </summary>
    public partial class ucHAC4200N
    {
        /// <summary>主/副讀頭 進出 choices; filled once.</summary>
        private void doloadcomb()
        {
            clUniReaderSetting.LoadInOut(this.Name, null, comboBox1, comboBox2);
        }

        /// <summary>The readers' in/out as stored (R0INOUT, R1INOUT); reader 0 in, reader 1 out when unset.</summary>
        private void doloadInOut()
        {
            clUniReaderSetting.LoadInOut(this.Name, _DeviceProfile.DeviceProfile.Objid, comboBox1, comboBox2);
        }

        /// <summary>The Universal controllers' event codes (EventCode of product UNI) for the event-disarming list.</summary>
        private void eventdata()
        {
            dataGridView1.Rows.Clear();
            DataTable dt = op.ExecuteQueryDataTable("select EventCode_Id, EventCode_Name from EventCode where Product_Id='UNI' order by EventCode_Id");
            foreach (DataRow dr in dt.Rows)
            {
                int i = dataGridView1.Rows.Add();
                dataGridView1.Rows[i].Cells["Column6"].Value = dr["EventCode_Id"].ToString();
                dataGridView1.Rows[i].Cells["Column4"].Value = dr["EventCode_Name"].ToString();
                dataGridView1.Rows[i].Cells["Column5"].Value = "";
            }
        }

        /// <summary>
        /// The event sets the device can be asked about (SC_EventQuery takes 4 bytes: the event
        /// code, door and data; 0 = all): one per event code of the list.
        /// </summary>
        private void doRefreshdgvEventSet()
        {
            dgvEventSet.Rows.Clear();
            foreach (DataGridViewRow dr in dataGridView1.Rows)
            {
                string sCode = Convert.ToString(dr.Cells["Column6"].Value);
                if (sCode.Length != 4 || !CommMsg.isCheckHex(sCode)) continue;
                int i = dgvEventSet.Rows.Add();
                dgvEventSet.Rows[i].Cells["EventSetName"].Value = dr.Cells["Column4"].Value;
                dgvEventSet.Rows[i].Cells["Column7"].Value = sCode + "0000";
                dgvEventSet.Rows[i].Cells["Column8"].Value = tsbDoorSelect.Items.Count > 0 ? tsbDoorSelect.Items[0] : "";
            }
        }

        /// <summary>
        /// 星期表: entry 0 "None", entries 1-128 the time groups (index n = time group n, as the
        /// door's weekly table indexes are sent); the key-lock list ends with the lock item at 129,
        /// the anti-passback list holds "0000" and "FFFF" before the groups.
        /// </summary>
        private void WeekScheduleBinding()
        {
            DataTable dt = op.ExecuteQueryDataTable("select TimeSecGP_Id,TimeSecGpName from TimeGroup where ModuleType='0' order by TimeSecGP_Id");
            object[] items = new object[129];
            items[0] = "None";
            for (int i = 1; i <= 128; i++) items[i] = i.ToString();
            foreach (DataRow dr in dt.Rows)
            {
                int id;
                if (int.TryParse(dr["TimeSecGP_Id"].ToString(), out id) && id >= 1 && id <= 128 && dr["TimeSecGpName"].ToString().Length > 0)
                    items[id] = id.ToString() + "[" + dr["TimeSecGpName"].ToString() + "]";
            }
            foreach (ComboBox cb in new ComboBox[] { uni2107_02, uni2107_06, uni2107_09, uni2107_10, uni2107_18, uni2107_25 })
                cb.Items.Clear();
            uni2107_02.Items.AddRange(items);
            uni2107_06.Items.AddRange(items);
            uni2107_06.Items.Add(HDLanguageResource.GetControlText(this.Name, "ucHAC100_2007_08_1", "鎖定按鍵"));
            uni2107_09.Items.AddRange(items);
            uni2107_10.Items.AddRange(items);
            uni2107_18.Items.AddRange(items);
            uni2107_25.Items.Add("0000");
            uni2107_25.Items.Add("FFFF");
            for (int i = 1; i < items.Length; i++) uni2107_25.Items.Add(items[i]);
        }

        /// <summary>
        /// 寫入門口輸出入參數 (2103) and 進階門控 (2106) of every door shown so far, the door on screen
        /// taken from the controls first; the reverse of tsbGetDoor_Click.
        /// </summary>
        private void tsbSetDoor_Click(object sender, EventArgs e)
        {
            if (null == _DeviceProfile)
                return;

            HDLanguageResource.XmlHashtable = HDLanguageResource.ReadResource("Forms", "UI");
            SaveDoorInfo(icurrentdoorindex);

            byte[] eeDevice = new byte[256];
            int iError = -1;
            int iByteCount = 0;
            setDeviceComm();
            uint myhandle = 0;
            lnkComm.doOpenChannel(clDeviceInfo.Address, clDeviceInfo.AddressExt, ref myhandle);
            clDeviceInfo.CommHandle = myhandle;
            clDeviceInfo.Nodeid = _DeviceProfile.DeviceProfile.Deploydevice_no;
            try
            {
                for (int i = 0; i < tsbSelectDoorNumber.Items.Count && i < obj510s.Length; i++)
                {
                    if (obj510s[i].stUniDoorIO == null || obj510s[i].stUniDoorIO.Length == 0)
                        continue;
                    // the request is the read reply without its status and count bytes
                    obj510s[i].stUniDoorIO[0].iDoorNo = i + 1;
                    _eeShift = obj510s[i].doSET_DOORIO2103();
                    byte[] send = new byte[_eeShift.Length - 2];
                    Array.Copy(_eeShift, 2, send, 0, send.Length);
                    int FunID2103 = lnkComm.doUniCommnad(clDeviceInfo, UniCommandList.Cmd.CMD_SET_DOORIO_2103, send, send.Length, eeDevice, ref iByteCount, ref iError);
                    if (FunID2103 != 0)
                    {
                        CommMsg.Myinformation(String.Format("{0}, {1}", CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E005"), FunID2103.ToString()));
                        return;
                    }

                    if (obj510s[i].dicDoorPorperty.Count == 0)
                        continue;
                    obj510s[i].dicDoorPorperty["0001"] = (i + 1).ToString("X2");
                    obj510s[i].doSET_MCODE2106(ref _eeData);
                    send = new byte[_eeData.Length - 2];
                    Array.Copy(_eeData, 2, send, 0, send.Length);
                    int FunID2106 = lnkComm.doUniCommnad(clDeviceInfo, UniCommandList.Cmd.CMD_SET_MCODE_2106, send, send.Length, eeDevice, ref iByteCount, ref iError);
                    if (FunID2106 != 0)
                    {
                        CommMsg.Myinformation(String.Format("{0}, {1}", CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E005"), FunID2106.ToString()));
                        return;
                    }
                }
            }
            catch (Exception er)
            {
                CommMsg.Myinformation(CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E005") + er.Message);
                return;
            }
            finally
            {
                lnkComm.doCloseChannel(myhandle);
            }
            // the readers' in/out, which the door read shows from the database
            clUniReaderSetting.SaveInOut(_DeviceProfile.DeviceProfile.Objid, comboBox1, comboBox2);
            CommMsg.Myinformation(HDLanguageResource.GetControlText(Name, "uc68E004", "OK"));
        }
    }
}
