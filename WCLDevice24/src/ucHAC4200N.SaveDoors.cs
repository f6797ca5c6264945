/*
 * Copies door settings from form controls into the obj510s entries and sends single commands to
 * the device. SaveDoorInfo turns each control's state into the device's encoding: numeric fields
 * on stUniDoorIO[0], and hex text in dicDoorPorperty keyed by four-digit codes.
 * toolStripButton4_Click runs SaveDoorInfo for each door index and then calls Save. button2_Click
 * and dgvEventSet_CellDoubleClick each call setDeviceComm, open a channel, put the handle and node
 * id on clDeviceInfo, and then send one command. The uni2107_16 checkbox enables or disables the
 * two controls that feed keys "0025" and "0026".
 */
namespace WCLDevice24 {
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml.XPath;
    using TorleRel;
    using EvbeVex;
    using CommLibrary;
    using ClassLibraryGroup.DraromexUC;
    using System.Collections.Concurrent;
    using ClassLibraryGroup.TreeNodes;

    public partial class ucHAC4200N : ucTemplate24 {

        #region ConfigWords

        /// <summary>
        /// Writes the door at iDoorindex. Times are stored in tenths, so 2.5 becomes 25. Some
        /// selections become 0xFF or 0xFFFF, and dictionary values are uppercase hex text.
        /// iDoorindex must be a valid index into obj510s.
        /// </summary>
        private void SaveDoorInfo(int iDoorindex) {
            string zero32 = "00000000000000000000000000000000";
            // Index 0 stores 0xFFFF. Any other index stores the time value times ten, truncated by
            // the int cast.
            obj510s[iDoorindex].stUniDoorIO[0].iDoorRelay = uni2104_02_0.SelectedIndex == 0 ? 0xFFFF : (int)(uni2104_02_1.Value * 10);
            // Index 1 stores 0xFFFF and index 0 stores 0. Any other index stores the time value
            // times ten.
            obj510s[iDoorindex].stUniDoorIO[0].iDoorAlarm = uni2104_03_0.SelectedIndex == 1 ? 0xFFFF : uni2104_03_0.SelectedIndex == 0 ? 0 : (int)(uni2104_03_1.Value * 10);
            // Index 2 stores 0xFF. Indexes 0 and 1 are stored as they are.
            obj510s[iDoorindex].stUniDoorIO[0].iDoorPush = uni2104_04.SelectedIndex == 2 ? 0xFF : uni2104_04.SelectedIndex;
            obj510s[iDoorindex].stUniDoorIO[0].iDoorCase = uni2104_05.SelectedIndex == 1 ? 255 : 1;
            // The index that stands for 0xFF depends on the device type: 4 when the type id
            // contains "HAC-2100", otherwise 2.
            if (DeviceProfile.DeviceProfile.Devicetype_id.Contains("HAC-2100")) {
                obj510s[iDoorindex].stUniDoorIO[0].iDoorSensor = uni2104_06.SelectedIndex == 4 ? 0xFF : uni2104_06.SelectedIndex;
            } else {
                obj510s[iDoorindex].stUniDoorIO[0].iDoorSensor = uni2104_06.SelectedIndex == 2 ? 0xFF : uni2104_06.SelectedIndex;
            }
            obj510s[iDoorindex].stUniDoorIO[0].iDoorDetectTime = (int)(uni2104_07.Value * 10);
            // The stored value is one above the list index, so the first entry is stored as 1.
            obj510s[iDoorindex].stUniDoorIO[0].iDoorDetectAlarm = uni2104_08.SelectedIndex + 1;
            obj510s[iDoorindex].stUniDoorIO[0].iDoorRelayMode = uni2104_09.SelectedIndex;
            // Each checkbox is stored as the two-character text "01" or "00".
            obj510s[iDoorindex].dicDoorPorperty["0003"] = (uni2107_03.Checked ? 1 : 0).ToString("X2");
            obj510s[iDoorindex].dicDoorPorperty["0004"] = (uni2107_04.Checked ? 1 : 0).ToString("X2");
            obj510s[iDoorindex].dicDoorPorperty["0005"] = (uni2107_05.Checked ? 1 : 0).ToString("X2");
            obj510s[iDoorindex].dicDoorPorperty["0008"] = (uni2107_08.SelectedIndex).ToString("X2");
            obj510s[iDoorindex].dicDoorPorperty["0014"] = (uni2107_14.Checked ? 1 : 0).ToString("X2");
            obj510s[iDoorindex].dicDoorPorperty["0015"] = (uni2107_15.Checked ? 1 : 0).ToString("X2");
            obj510s[iDoorindex].dicDoorPorperty["0016"] = (uni2107_16.Checked ? 1 : 0).ToString("X2");
            // The index is formatted as four hex digits with its two bytes swapped, giving low
            // byte first. For example, 300 is "012C", which is stored as "2C01".
            obj510s[iDoorindex].dicDoorPorperty["0002"] = uni2107_02.SelectedIndex.ToString("X4").Substring(2, 2) + uni2107_02.SelectedIndex.ToString("X4").Substring(0, 2);
            // Index 129 is stored as "FFFF" instead of its swapped form "8100".
            obj510s[iDoorindex].dicDoorPorperty["0006"] = uni2107_06.SelectedIndex == 129 ? "FFFF" : uni2107_06.SelectedIndex.ToString("X4").Substring(2, 2) + uni2107_06.SelectedIndex.ToString("X4").Substring(0, 2);
            obj510s[iDoorindex].dicDoorPorperty["0018"] = uni2107_18.SelectedIndex.ToString("X4").Substring(2, 2) + uni2107_18.SelectedIndex.ToString("X4").Substring(0, 2);
            obj510s[iDoorindex].dicDoorPorperty["0009"] = uni2107_09.SelectedIndex.ToString("X4").Substring(2, 2) + uni2107_09.SelectedIndex.ToString("X4").Substring(0, 2);
            obj510s[iDoorindex].dicDoorPorperty["0010"] = uni2107_10.SelectedIndex.ToString("X4").Substring(2, 2) + uni2107_10.SelectedIndex.ToString("X4").Substring(0, 2);
            // Text of hex digits that is not all decimal (a hex card number) is stored as "8E"
            // followed by the raw text, padded with zeros and cut to 32 characters; other text is
            // converted to bytes and then hex instead, as raw non-hex text would void the hex of
            // the whole block. Either way the value is always exactly 32 hex characters, so long
            // input is silently truncated.
            if (!IsNumber(uni2107_11.Text) && CommLibrary.CommMsg.isCheckHex(uni2107_11.Text)) {
                obj510s[iDoorindex].dicDoorPorperty["0011"] = ("8E" + uni2107_11.Text + zero32).Substring(0, 32);
            } else {
                obj510s[iDoorindex].dicDoorPorperty["0011"] = (CommLibrary.CommMsg.Bytes2HexStr(CommLibrary.CommMsg.StringToByteArray(uni2107_11.Text), false) + zero32).Substring(0, 32);
            }
            if (!IsNumber(uni2107_12.Text) && CommLibrary.CommMsg.isCheckHex(uni2107_12.Text)) {
                obj510s[iDoorindex].dicDoorPorperty["0012"] = ("8E" + uni2107_12.Text + zero32).Substring(0, 32);
            } else {
                obj510s[iDoorindex].dicDoorPorperty["0012"] = (CommLibrary.CommMsg.Bytes2HexStr(CommLibrary.CommMsg.StringToByteArray(uni2107_12.Text), false) + zero32).Substring(0, 32);
            }
            if (!IsNumber(uni2107_13.Text) && CommLibrary.CommMsg.isCheckHex(uni2107_13.Text)) {
                obj510s[iDoorindex].dicDoorPorperty["0013"] = ("8E" + uni2107_13.Text + zero32).Substring(0, 32);
            } else {
                obj510s[iDoorindex].dicDoorPorperty["0013"] = (CommLibrary.CommMsg.Bytes2HexStr(CommLibrary.CommMsg.StringToByteArray(uni2107_13.Text), false) + zero32).Substring(0, 32);
            }

            // X2 sets a minimum of two digits only, so 10 gives "0A" but 300 gives "12C".
            obj510s[iDoorindex].dicDoorPorperty["0019"] = System.Convert.ToInt16(uni2107_19.Value).ToString("X2");
            // The first checked radio button gives 0 and the second gives 1. If neither is
            // checked, the value is 2.
            obj510s[iDoorindex].dicDoorPorperty["0017"] = (uni2107_17_0.Checked ? 0 : (uni2107_17_1.Checked ? 1 : 2)).ToString("X2");
            // Same scheme over four buttons: if none of the first three is checked, the value is
            // 3.
            obj510s[iDoorindex].dicDoorPorperty["0020"] = (uni2107_20_0.Checked ? 0 : (uni2107_20_1.Checked ? 1 : uni2107_20_2.Checked ? 2 : 3)).ToString("X2");
            // Only index 0 gives "01". Every other index, including -1 when nothing is selected,
            // gives "02".
            obj510s[iDoorindex].dicDoorPorperty["0021"] = comboBox1.SelectedIndex == 0 ? "01" : "02";
            obj510s[iDoorindex].dicDoorPorperty["0022"] = comboBox2.SelectedIndex == 0 ? "01" : "02";
            obj510s[iDoorindex].dicDoorPorperty["0023"] = uni2107_23.Checked ? "01" : "00";
            obj510s[iDoorindex].dicDoorPorperty["0024"] = uni2107_24.Checked ? "01" : "00";

            // Index 0 maps to "0000" and index 1 to "FFFF". Higher indexes store the index minus
            // one as a byte-swapped four-digit value.
            switch (uni2107_25.SelectedIndex) {
            case 0:
                obj510s[iDoorindex].dicDoorPorperty["0025"] = "0000";
                break;
            case 1:
                obj510s[iDoorindex].dicDoorPorperty["0025"] = "FFFF";
                break;
            default:
                // Example: index 2 gives 1, which is "0001". Swapping the bytes gives "0100",
                // which parses to 256 and is written back as "0100".
                string cor = (uni2107_25.SelectedIndex - 1).ToString("X4");
                int value = System.Convert.ToInt32(cor.Substring(2, 2) + cor.Substring(0, 2), 16);
                obj510s[iDoorindex].dicDoorPorperty["0025"] = value.ToString("X4");
                break;
            }
            obj510s[iDoorindex].dicDoorPorperty["0026"] = Convert.ToInt16(uni2107_26.Value).ToString("X2");
        }

        /// <summary>
        /// Runs SaveDoorInfo for every index from 0 up to the item count of tsbSelectDoorNumber.
        /// Save is called only after all of them are updated, and then a confirmation message is
        /// shown.
        /// </summary>
        private void toolStripButton4_Click(object sender, EventArgs e) {
            for (int i = 0; i < tsbSelectDoorNumber.Items.Count; i++) {
                SaveDoorInfo(i);
            }
            this.Save();
            MessageBox.Show(CommLibrary.CommMsg.GetUniqueText("APP_LanmeLorV4_StringResource_String_STR_LanmeLor_015"));
        }
        #endregion

        #region commdouble

        #region common
        private void button2_Click(object sender, EventArgs e) {
            // Without a device profile nothing is sent.
            if (this._DeviceProfile == null)
                return;
            Int32 retlength = 0;
            Int32 retcode = -1;
            setDeviceComm();
            byte[] senddata = new byte[2];
            byte[] retdata = new byte[255];
            Int32 v = -1;
            uint newComm = 0;
            // The new channel handle goes onto clDeviceInfo so the command below uses this
            // channel.
            v = lnkComm.doOpenChannel(clDeviceInfo.Address, clDeviceInfo.AddressExt, ref newComm);
            clDeviceInfo.CommHandle = newComm;
            clDeviceInfo.Nodeid = _DeviceProfile.DeviceProfile.Deploydevice_no;
            // The three checkboxes are packed as bits 1, 2 and 4. With the first and third
            // checked, the byte is 5.
            senddata[0] = Convert.ToByte((ck_2008_01.Checked ? 1 : 0) + (ck_2008_02.Checked ? 2 : 0) + (ck_2008_04.Checked ? 4 : 0));
            // The second byte is always 0xFF.
            senddata[1] = 0xFF;
            retcode = lnkComm.doUniCommnad(clDeviceInfo, SDKLibrary.UniCommandList.Cmd.SC_ExportResponse, senddata, senddata.Length, retdata, ref retlength, ref retcode);
        }
        private void dateTimePicker1_ValueChanged(object sender, EventArgs e) {
            // The group box is shown only when year 9258 is picked, and nothing here hides it
            // again.
            if (dateTimePicker1.Value.Year == 9258) {
                groupBox4.Visible = true;
            }
        }
        #endregion

        private void dgvEventSet_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
            // A negative row index comes from a header click, so it is ignored.
            if (e.RowIndex < 0) return;
            Int32 retlength = 0;
            Int32 retcode = -1;
            setDeviceComm();
            byte[] info = new byte[1024];
            byte[] retdata = new byte[255];
            Int32 ret = -1;
            uint newComm = 0;
            ret = lnkComm.doOpenChannel(clDeviceInfo.Address, clDeviceInfo.AddressExt, ref newComm);
            clDeviceInfo.CommHandle = newComm;
            clDeviceInfo.Nodeid = _DeviceProfile.DeviceProfile.Deploydevice_no;
            String str = dgvEventSet.Rows[e.RowIndex].Cells["Column7"].Value.ToString();
            // The Column7 cell text is parsed as hex bytes, and only the first four are sent. The
            // text must therefore hold at least four bytes.
            info = CommLibrary.CommMsg.HexStrToBytes(str);
            ret = lnkComm.doUniCommnad(clDeviceInfo, SDKLibrary.UniCommandList.Cmd.SC_EventQuery, info, 4, retdata, ref retlength, ref retcode);
            // The 255-byte buffer is trimmed to the returned length so that only the reply bytes
            // are shown as hex.
            Array.Resize(ref retdata, retlength);
            MessageBox.Show(CommLibrary.CommMsg.Bytes2HexStr(retdata));
        }

        private void uni2107_16_CheckedChanged(object sender, EventArgs e) {
            // Both controls follow the checkbox. Unchecking it resets uni2107_25 to index 0, which
            // SaveDoorInfo writes as "0000".
            uni2107_25.Enabled = uni2107_16.Checked;
            uni2107_26.Enabled = uni2107_16.Checked;
            if (!uni2107_16.Checked) {
                uni2107_25.SelectedIndex = 0;
            }
        }
        #endregion

        /// <summary>
        /// Disposes the designer components only on an explicit dispose, then lets the base class
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
