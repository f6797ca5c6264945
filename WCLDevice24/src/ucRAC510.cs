/*
 * Reads and writes the settings of one access-control device from a WinForms control, and stores
 * them in the database. Most button handlers follow the same pattern. setDeviceComm copies the
 * connection target into clDeviceInfo, lnkComm opens a channel, and one or more unified commands
 * are sent. The channel is then closed and a localized message shows OK or the return code. The
 * shared buffers _eeData, _eeShift and _eeBell hold the mcode, door-IO and UI-format blocks.
 * btnGetOtherParam_Click fills them from the device, btnSave_Click rebuilds them from the form and
 * stores them, and btnOtherParam_Click saves first and then writes them to the device.
 */
using System;
using System.Windows.Forms;
using System.Data.Odbc;
using CommLibrary;
using XProtocol;
using SDKLibrary.CommunicateTools;
using ClassLibraryGroup.DeviceProfiles;
using ClassLibraryGroup.TreeNodes;
using SDKLibrary;
using EvbeVex;
using ClassLibraryGroup.DraromexUC;

namespace WCLDevice24
{
    public partial class ucRAC510 : ucTemplate, IBaseUCG1
    {
        /// <summary>
        /// Reads the connection target from the profile: the IP, the node number and a port value.
        /// The port value is the IP port when Deployconntype is "0" and the baud rate otherwise. If
        /// the conversion throws, for example on empty or non-numeric text, the catch applies the
        /// same type test and falls back to 4660 for "0" or 19200 for any other type.
        /// </summary>
        private void TryGetParameters(out string outIP, out int outPort, out int outNode)
        {
            outIP = _DeviceProfile.DeviceProfile.Deploydevice_ip;
            try
            {
                if (_DeviceProfile.DeviceProfile.Deployconntype == "0")
                    outPort = Convert.ToInt32(_DeviceProfile.DeviceProfile.Ip_port);
                else
                    outPort = Convert.ToInt32(_DeviceProfile.DeviceProfile.Baudrate);
            }
            catch
            {
                if (_DeviceProfile.DeviceProfile.Deployconntype == "0")
                    outPort = 4660;
                else
                    outPort = 19200;
            }
            // The node number is taken without conversion and sits outside the try, so it has no
            // fallback value.
            outNode = _DeviceProfile.DeviceProfile.Deploydevice_no;
        }

        private void btnVersion_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Writes the door-IO, mcode and UI-format blocks to the device in that order and stops at
        /// the first failure. A write counts as successful only when the return code is 0 and the
        /// status byte outData[1] is 0.
        /// </summary>
        private void btnOtherParam_Click(object sender, System.EventArgs e)
        {
            if (_DeviceProfile == null)
                return;

            // Only stores the selected card mode in iCardMode; the writes below do not send it.
            iCardMode = this.CardMode_CBox.SelectedIndex;

            // Saving first is what puts the form's edits into the three buffers. Without it the
            // device would get the blocks as last read or saved.
            btnSave_Click(sender, e);

            byte[] outData = new byte[256];
            // outData starts as 256 zero bytes. After each write, its byte 1 is checked as the
            // device status.
            CommMsg.FillMemory(outData, outData.Length, 0);
            int Len = 0;
            int ErrorCode = -1;

            setDeviceComm();

            byte[] bw = new byte[10];
            int ret = -1;
            uint channel = 0;
            ret = lnkComm.doOpenChannel(
                clDeviceInfo.Address,
                clDeviceInfo.AddressExt,
                ref channel
                );
            // The returned channel handle is kept in clDeviceInfo.CommHandle, which doUniCommnad
            // uses to reach the device.
            clDeviceInfo.CommHandle = channel;

            // The door-IO payload drops the first two bytes and the last byte of _eeShift. For a
            // 20-byte buffer, bw becomes 17 bytes copied from indexes 2 to 18.
            Array.Resize(ref bw, _eeShift.Length - 3);
            Array.Copy(_eeShift, 2, bw, 0, _eeShift.Length - 3);
            int intCmdRet = lnkComm.doUniCommnad(
                 clDeviceInfo, UniCommandList.Cmd.CMD_WRITE_DOORIO, bw, bw.Length, outData, ref Len, ref ErrorCode);
            // The non-short-circuit | evaluates both tests. Either one being nonzero closes the
            // channel, shows the failure text with the return code, and skips the remaining
            // writes.
            if (intCmdRet != 0 | outData[1] != 0)
            {
                lnkComm.doCloseChannel(channel);
                CommMsg.Myinformation(String.Format("{0}, {1}", CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E005"), intCmdRet.ToString()));
                return;
            }

            // The mcode payload is trimmed the same way: bytes 2 through Length-2 of _eeData.
            Array.Resize(ref bw, _eeData.Length - 3);
            Array.Copy(_eeData, 2, bw, 0, _eeData.Length - 3);
            intCmdRet = lnkComm.doUniCommnad(
                 clDeviceInfo, UniCommandList.Cmd.CMD_WRITE_MCODE, bw, bw.Length, outData, ref Len, ref ErrorCode);
            if (intCmdRet != 0 | outData[1] != 0)
            {
                lnkComm.doCloseChannel(channel);
                CommMsg.Myinformation(String.Format("{0}, {1}", CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E005"), intCmdRet.ToString()));
                return;
            }

            // bw is resized to the length of _eeBell, so the UI format payload is exactly _eeBell.
            Array.Resize(ref bw, _eeBell.Length);
            Array.Copy(_eeBell, 0, bw, 0, _eeBell.Length);
            intCmdRet = lnkComm.doUniCommnad(
                 clDeviceInfo, UniCommandList.Cmd.CMD_WRITE_UIFORMAT, bw, bw.Length, outData, ref Len, ref ErrorCode);
            if (intCmdRet != 0 | outData[1] != 0)
            {
                lnkComm.doCloseChannel(channel);
                CommMsg.Myinformation(String.Format("{0}, {1}", CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E005"), intCmdRet.ToString()));
                return;
            }

            // Reached only after all three writes returned 0 with a zero status byte.
            lnkComm.doCloseChannel(channel);
            CommMsg.Myinformation(MultiLanguage.HDLanguageResource.GetControlText(this.Name, "uc68E004", "OK"));
        }

        /// <summary>
        /// Rebuilds the three blocks from the form and persists them without contacting the device.
        /// Mcode fields go into obj510.dicDoorPorperty as hex strings keyed by field number and are
        /// encoded into _eeData. The UI field goes through dicUI05 into _eeBell, and door-IO goes
        /// through stUniDoorIO into _eeShift. Each block is saved through _IAddToDatabase, and then
        /// the DeployDevice row gets its R0INOUT and R1INOUT values.
        /// </summary>
        public void btnSave_Click(object sender, System.EventArgs e)
        {
            // Idx is used only as the position argument when the door-IO struct has to be parsed
            // from _eeShift first.
            int Idx = 0;

            // Thirty-two '0' characters pad each card field so that every stored value is exactly
            // 32 hex characters, which is 16 bytes.
            const string STR_EMPTY = "00000000000000000000000000000000";

            string strOld = CommMsg.Bytes2HexStr(_eeData, false);

            //4
            (obj510.dicDoorPorperty)["0004"] = this.uni2107_0004.SelectedIndex.ToString("X2");

            //11
            if (!IsNumber(uni2107_0011.Text) && CommMsg.isCheckHex(uni2107_0011.Text))
            {
                // Text of hex digits that is not all decimal (a hex card number) is stored as "8E"
                // followed by the text itself, padded or cut to 32 characters. For example "AB"
                // becomes "8EAB" followed by 28 zeros. Other text (e.g. "12#4") takes the hex
                // bytes below, as raw non-hex text would void the hex of the whole block.
                (obj510.dicDoorPorperty)["0011"] = ("8E" + this.uni2107_0011.Text + STR_EMPTY).Substring(0, 32);
            }
            else
                (obj510.dicDoorPorperty)["0011"] = (CommMsg.Bytes2HexStr(CommMsg.StringToByteArray(uni2107_0011.Text), false) + STR_EMPTY).Substring(0, 32);

            //12
            if (!IsNumber(uni2107_0012.Text) && CommMsg.isCheckHex(uni2107_0012.Text))
            {
                (obj510.dicDoorPorperty)["0012"] = ("8E" + this.uni2107_0012.Text + STR_EMPTY).Substring(0, 32);
            }
            else
                (obj510.dicDoorPorperty)["0012"] = (CommMsg.Bytes2HexStr(CommMsg.StringToByteArray(uni2107_0012.Text), false) + STR_EMPTY).Substring(0, 32);

            //13
            if (!IsNumber(uni2107_0013.Text) && CommMsg.isCheckHex(uni2107_0013.Text))
            {
                (obj510.dicDoorPorperty)["0013"] = ("8E" + this.uni2107_0013.Text + STR_EMPTY).Substring(0, 32);
            }
            else
                (obj510.dicDoorPorperty)["0013"] = (CommMsg.Bytes2HexStr(CommMsg.StringToByteArray(uni2107_0013.Text), false) + STR_EMPTY).Substring(0, 32);

            //14
            (obj510.dicDoorPorperty)["0014"] = this.uni2107_0014.SelectedIndex.ToString("X2");

            //16
            (obj510.dicDoorPorperty)["0016"] = this.uni2107_0016.SelectedIndex.ToString("X2");

            //17
            (obj510.dicDoorPorperty)["0017"] = this.uni2107_0017.SelectedIndex.ToString("X2");

            //19
            (obj510.dicDoorPorperty)["0019"] = System.Convert.ToInt16(uni2107_0019.Value).ToString("X2");

            //20
            if (this.uni2107_0020_0.Checked)
                (obj510.dicDoorPorperty)["0020"] = "00";
            // The checks run in order, so a later checked box overwrites an earlier one. When no
            // box is checked, "0020" keeps whatever the dictionary already held.
            if (this.uni2107_0020_1.Checked)
                (obj510.dicDoorPorperty)["0020"] = "01";
            if (this.uni2107_0020_2.Checked)
                (obj510.dicDoorPorperty)["0020"] = "02";
            if (this.uni2107_0020_3.Checked)
                (obj510.dicDoorPorperty)["0020"] = "03";

            //21
            if (this.uni2107_0021_0.Checked)
                (obj510.dicDoorPorperty)["0021"] = "00";
            // The same rule applies to "0021". This radio choice also decides the R0INOUT/R1INOUT
            // update for the 510-family types at the end.
            if (this.uni2107_0021_1.Checked)
                (obj510.dicDoorPorperty)["0021"] = "01";

            //22
            (obj510.dicDoorPorperty)["0022"] = this.uni2107_0022.SelectedIndex.ToString("X2");

            // Encodes the dictionary into _eeData through the ref argument. It has to run after
            // every dicDoorPorperty entry above is set and before the buffer is saved.
            obj510.doSET_MCODE2106(ref _eeData);
            // strOld now holds the hex text of the newly encoded block.
            strOld = CommMsg.Bytes2HexStr(_eeData, false);
            _IAddToDatabase.SaveParameterToDB(_DeviceProfile, _eeData);

            (obj510.dicUI05)["0007"] = uni2007_0007.SelectedIndex.ToString();
            // The UI field is stored as a decimal string, not as "X2" hex. The read path converts
            // it back with ToInt16 and no base, which matches.
            obj510.doSET_UIFORMAT2006(ref _eeBell);
            _IAddToDatabase.SetEE_Bell(_DeviceProfile.DeviceProfile, _eeBell);

            // The struct is parsed from the current _eeShift only when it has not been filled yet.
            // Its other fields keep the last parsed values, and only element 0 is edited.
            if (obj510.stUniDoorIO == null)
                obj510.doGET_DOORIO2104(
                    _eeShift,
                    ref Idx
                    );
            // Times are scaled by ten. A box value of 3.5 stores 35, and the read path divides by
            // ten to show 3.5 again.
            obj510.stUniDoorIO[0].iDoorRelay = (int)(uni2104_0002.Value * 10);
            obj510.stUniDoorIO[0].iDoorAlarm = (int)(uni2104_0003.Value * 10);
            // Combo index 2 is stored as 255, while indexes 0 and 1 are stored as-is. On read, any
            // value of 2 or more, 255 included, selects index 2.
            obj510.stUniDoorIO[0].iDoorPush = (uni2104_0004.SelectedIndex == 2) ? 255 : uni2104_0004.SelectedIndex;
            obj510.stUniDoorIO[0].iDoorCase = (uni2104_0005.SelectedIndex == 2) ? 255 : uni2104_0005.SelectedIndex;
            obj510.stUniDoorIO[0].iDoorSensor = (uni2104_0006.SelectedIndex == 2) ? 255 : uni2104_0006.SelectedIndex;
            obj510.stUniDoorIO[0].iDoorDetectTime = (int)(uni2104_0007.Value * 10);
            // The detect-alarm value is one-based: index 0 stores 1, and reading subtracts one
            // again.
            obj510.stUniDoorIO[0].iDoorDetectAlarm = uni2104_0008.SelectedIndex + 1;
            // _eeShift is replaced by the array built from the struct, so its length follows the
            // encoder and not the previous reply.
            _eeShift = obj510.doSET_DOORIO2103();
            _IAddToDatabase.SetEE_Shift(_DeviceProfile.DeviceProfile, _eeShift);

            // With no selection, SelectedIndex is -1 and the stored value becomes 0; index 3
            // stores 3.
            this._eePingTime = (0 < UserPW_CBox.SelectedIndex) ? UserPW_CBox.SelectedIndex : 0;
            _IAddToDatabase.SetEE_PingTime(_DeviceProfile.DeviceProfile, _eePingTime);

            // Concatenating with "" turns a null Objid into "". Doubling single quotes keeps the
            // value a single SQL literal, so a'b becomes a''b.
            string strObjid = ("" + _DeviceProfile.DeviceProfile.Objid).Replace("'", "''");

            // IndexOf matches substrings, so any type id that contains one of these names
            // qualifies. A RAC-510 id matches both this block and the next.
            if (_DeviceProfile.DeviceProfile.Devicetype_id.IndexOf("RAC-920") >= 0 ||
                _DeviceProfile.DeviceProfile.Devicetype_id.IndexOf("RAC-510") >= 0 ||
                _DeviceProfile.DeviceProfile.Devicetype_id.IndexOf("RAC-520") >= 0 ||
                _DeviceProfile.DeviceProfile.Devicetype_id.IndexOf("RAC-530") >= 0 ||
                _DeviceProfile.DeviceProfile.Devicetype_id.IndexOf("RAC-930") >= 0)
            {
                // The R0INOUT and R1INOUT values come from the two combo indexes, written as
                // decimal text.
                string strTemp1 = " update  DeployDevice  set R0INOUT='" + System.Convert.ToString(comboBox5.SelectedIndex) + "', R1INOUT='" + System.Convert.ToString(comboBox6.SelectedIndex) + "'  "
                                + " where 1=1  and DeployDevice_Id='" + strObjid + "' ";
                op.ExecuteNoQuery(strTemp1);
            }

            // For these types the directions come from the "0021" radio. With box 0 checked,
            // R0INOUT=0 and R1INOUT=1; otherwise the values are swapped. For RAC-510 this runs
            // after the previous update and replaces the combo values.
            if (_DeviceProfile.DeviceProfile.Devicetype_id.IndexOf("RAC-510") >= 0
                || _DeviceProfile.DeviceProfile.Devicetype_id.IndexOf("HAC-510") >= 0
                || _DeviceProfile.DeviceProfile.Devicetype_id.IndexOf("HAC-512") >= 0)
            {
                if (uni2107_0021_0.Checked)
                    op.ExecuteNoQuery("update DeployDevice set R0INOUT='" + "0" + "', R1INOUT='" + "1" + "' "
                                    + "where 1=1  and DeployDevice_Id='" + strObjid + "' ");
                else
                    op.ExecuteNoQuery("update DeployDevice set R0INOUT='" + "1" + "', R1INOUT='" + "0" + "' "
                                    + "where 1=1  and DeployDevice_Id='" + strObjid + "' ");
            }

        }

        /// <summary>
        /// The * also matches zero digits, so an empty string counts as a number. Empty card text
        /// therefore takes the byte-conversion branch in btnSave_Click.
        /// </summary>
        public bool IsNumber(string strNum)
        {
            return System.Text.RegularExpressions.Regex.IsMatch(strNum, "^[0-9]*$");
        }


        /// <summary>
        /// Reads door-IO, UI format, mcode and device info in that order, filling the buffers and
        /// the form. At the first failed command it closes the channel and stops. The ping time is
        /// loaded from the database, not from the device.
        /// </summary>
        private void btnGetOtherParam_Click(object sender, System.EventArgs e)
        {
            if (_DeviceProfile == null)
                return;

            byte[] outData = new byte[256];
            CommMsg.FillMemory(outData, outData.Length, 0);
            int Len = 0;
            int ErrorCode = -1;

            setDeviceComm();

            byte[] bw = new byte[10];
            int ret = -1;
            uint channel = 0;
            ret = lnkComm.doOpenChannel(
                clDeviceInfo.Address,
                clDeviceInfo.AddressExt,
                ref channel
                );
            clDeviceInfo.CommHandle = channel;

            // Read commands send one byte of bw, which is still zero.
            int intCmdRet = lnkComm.doUniCommnad(
                 clDeviceInfo, UniCommandList.Cmd.CMD_READ_DOORIO, bw, 1, outData, ref Len, ref ErrorCode);

            if (intCmdRet == 0)
            {
                // _eeShift keeps the whole reply, leading bytes included. That is why the write
                // path strips two leading bytes and one trailing byte before sending.
                Array.Resize(ref _eeShift, Len);
                Array.Copy(outData, 0, _eeShift, 0, Len);
                obj510.doGET_DOORIO2104(outData, ref ErrorCode);

                this.uni2104_0002.Value = System.Convert.ToDecimal(obj510.stUniDoorIO[0].iDoorRelay) / 10;
                this.uni2104_0003.Value = System.Convert.ToDecimal(obj510.stUniDoorIO[0].iDoorAlarm) / 10;
                // Any value of 2 or more selects index 2, the inverse of the 255 mapping used when
                // saving.
                this.uni2104_0004.SelectedIndex = (obj510.stUniDoorIO[0].iDoorPush < 2) ? obj510.stUniDoorIO[0].iDoorPush : 2;
                this.uni2104_0005.SelectedIndex = (obj510.stUniDoorIO[0].iDoorCase < 2) ? obj510.stUniDoorIO[0].iDoorCase : 2;
                this.uni2104_0006.SelectedIndex = (obj510.stUniDoorIO[0].iDoorSensor < 2) ? obj510.stUniDoorIO[0].iDoorSensor : 2;
                this.uni2104_0007.Value = System.Convert.ToDecimal(obj510.stUniDoorIO[0].iDoorDetectTime) / 10;
                // A stored value of 0 gives -1, which leaves the combo with no selection.
                this.uni2104_0008.SelectedIndex = obj510.stUniDoorIO[0].iDoorDetectAlarm - 1;
            }
            else
            {
                lnkComm.doCloseChannel(channel);
                CommMsg.Myinformation(String.Format("{0}, {1}", CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E003"), intCmdRet.ToString()));
                return;
            }

            intCmdRet = lnkComm.doUniCommnad(
                 clDeviceInfo, UniCommandList.Cmd.CMD_READ_UIFORMAT, bw, 1, outData, ref Len, ref ErrorCode);

            if (intCmdRet == 0)
            {
                Array.Resize(ref _eeBell, Len);
                // The UI format reply is copied without its status and count bytes, as the other
                // 2007 readers take it.
                Array.Copy(outData, 2, _eeBell, 0, Len);
                obj510.doGET_UIFORMAT2007(_eeBell, ref ErrorCode);

                try
                {
                    // A missing key or an out-of-range index is swallowed, and the previous
                    // selection stays.
                    uni2007_0007.SelectedIndex = System.Convert.ToInt16(obj510.dicUI05["0007"]);
                }
                catch { }
            }
            else
            {
                lnkComm.doCloseChannel(channel);
                CommMsg.Myinformation(String.Format("{0}, {1}", CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E003"), intCmdRet.ToString()));
                return;
            }

            intCmdRet = lnkComm.doUniCommnad(
                 clDeviceInfo, UniCommandList.Cmd.CMD_READ_MCODE, bw, 1, outData, ref Len, ref ErrorCode);
            if (intCmdRet == 0)
            {
                Array.Resize(ref _eeData, Len);
                Array.Copy(outData, 0, _eeData, 0, Len);
                // The mcode parser gets the reply without its first two bytes, while _eeData keeps
                // the full reply for the write path to trim.
                byte[] out5 = new byte[_eeData.Length - 2];
                Array.Copy(_eeData, 2, out5, 0, _eeData.Length - 2);
                obj510.doGET_MCODE2107(out5, out5.Length, ref ErrorCode);

                // Combo fields are stored as two-digit hex, so they are parsed in base 16: "0A"
                // selects index 10.
                uni2107_0004.SelectedIndex = System.Convert.ToInt16(obj510.dicDoorPorperty["0004"], 16);
                // The hex is decoded to bytes and then to text. Zero bytes from the padding become
                // NUL characters, which are turned into spaces and then removed along with any
                // real spaces.
                uni2107_0011.Text = (CommMsg.ByteArrayToString(CommMsg.HexStrToBytes(obj510.dicDoorPorperty["0011"]))).Replace('\0', ' ').Replace(" ", "");
                uni2107_0012.Text = (CommMsg.ByteArrayToString(CommMsg.HexStrToBytes(obj510.dicDoorPorperty["0012"]))).Replace('\0', ' ').Replace(" ", "");
                uni2107_0013.Text = (CommMsg.ByteArrayToString(CommMsg.HexStrToBytes(obj510.dicDoorPorperty["0013"]))).Replace('\0', ' ').Replace(" ", "");
                uni2107_0014.SelectedIndex = System.Convert.ToInt16(obj510.dicDoorPorperty["0014"], 16);
                uni2107_0016.SelectedIndex = System.Convert.ToInt16(obj510.dicDoorPorperty["0016"], 16);
                uni2107_0017.SelectedIndex = System.Convert.ToInt16(obj510.dicDoorPorperty["0017"], 16);
                // "0019" is hex, so "1E" puts 30 into the numeric box.
                uni2107_0019.Value = System.Convert.ToInt32(obj510.dicDoorPorperty["0019"], 16);
                // "0020" and "0021" are parsed as decimal, which suits the "00" to "03" values
                // that btnSave_Click writes. A value outside the listed cases leaves the radios
                // unchanged.
                switch (System.Convert.ToInt16(obj510.dicDoorPorperty["0020"]))
                {
                    case 0:
                        this.uni2107_0020_0.Checked = true;
                        break;
                    case 1:
                        this.uni2107_0020_1.Checked = true;
                        break;
                    case 2:
                        this.uni2107_0020_2.Checked = true;
                        break;
                    case 3:
                        this.uni2107_0020_3.Checked = true;
                        break;
                }
                switch (System.Convert.ToInt16(obj510.dicDoorPorperty["0021"]))
                {
                    case 0:
                        this.uni2107_0021_0.Checked = true;
                        break;
                    case 1:
                        this.uni2107_0021_1.Checked = true;
                        break;
                }
                try
                {
                    uni2107_0022.SelectedIndex = System.Convert.ToInt16(obj510.dicDoorPorperty["0022"], 16);
                }
                catch { }
            }
            else
            {
                lnkComm.doCloseChannel(channel);
                CommMsg.Myinformation(String.Format("{0}, {1}", CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E003"), intCmdRet.ToString()));
                return;
            }

            intCmdRet = lnkComm.doUniCommnad(
                 clDeviceInfo, UniCommandList.Cmd.CMD_READ_INFOR, bw, 1, outData, ref Len, ref ErrorCode);
            if (intCmdRet == 0)
            {
                // Fills dicSYS01 from the info reply. Key "001E" supplies the card mode, and a bad
                // or missing value is ignored.
                obj510.doGET_INFO2001(outData, ref ErrorCode);
                try
                {
                    this.CardMode_CBox.SelectedIndex = System.Convert.ToInt16(obj510.dicSYS01["001E"]);
                }
                catch { }
            }
            else
            {
                lnkComm.doCloseChannel(channel);
                CommMsg.Myinformation(String.Format("{0}, {1}", CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E003"), intCmdRet.ToString()));
                return;
            }

            // The ping time comes only from the database, so reading from the device does not
            // change it.
            _eePingTime = _IAddToDatabase.GetEE_PingTime(_DeviceProfile.DeviceProfile);

            lnkComm.doCloseChannel(channel);
            CommMsg.Myinformation(MultiLanguage.HDLanguageResource.GetControlText(this.Name, "uc68E006", "Read OK"));
        }

        private void RWM_Read_Btn_Click(object sender, EventArgs e)
        {
        }

        private void RWM_Write_Btn_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Reads the Mifare block and passes it to uc86MifareReader1. On success outData is cut to
        /// Len and shifted left by one to drop its first byte. The last byte is left in place, so a
        /// 5-byte reply b0..b4 becomes b1,b2,b3,b4,b4.
        /// </summary>
        private void btnGetMifare_Click(object sender, System.EventArgs e)
        {
            if (_DeviceProfile == null)
                return;

            byte[] outData = new byte[256];
            CommMsg.FillMemory(outData, outData.Length, 0);
            int Len = 0;
            int ErrorCode = -1;

            setDeviceComm();

            byte[] bw = new byte[10];
            int ret = -1;
            uint channel = 0;
            ret = lnkComm.doOpenChannel(
                clDeviceInfo.Address,
                clDeviceInfo.AddressExt,
                ref channel
                );
            clDeviceInfo.CommHandle = channel;

            int intCmdRet = lnkComm.doUniCommnad(
                 clDeviceInfo, UniCommandList.Cmd.CMD_READ_MF, bw, 1, outData, ref Len, ref ErrorCode);
            if (intCmdRet != 0)
            {
                lnkComm.doCloseChannel(channel);
                CommMsg.Myinformation(String.Format("{0}, {1}",
                    MultiLanguage.HDLanguageResource.GetControlText(this.Name, "uc68E005", "Failure"), intCmdRet.ToString()));
            }
            else
            {
                Array.Resize(ref outData, Len);
                Array.Copy(outData, 1, outData, 0, Len - 1);
                uc86MifareReader1.DataInputUni(outData);
                lnkComm.doCloseChannel(channel);
                CommMsg.Myinformation(MultiLanguage.HDLanguageResource.GetControlText(this.Name, "uc68E004", "OK"));
            }
        }

        /// <summary>
        /// Sends the block built by uc86MifareReader1. The channel is closed before the result is
        /// checked, and the write counts as failed if either the return code or ErrorCode is
        /// nonzero.
        /// </summary>
        private void btnSetMifare_Click(object sender, System.EventArgs e)
        {
            if (_DeviceProfile == null)
                return;

            byte[] outData = new byte[256];
            CommMsg.FillMemory(outData, outData.Length, 0);
            int Len = 0;
            int ErrorCode = -1;

            setDeviceComm();

            byte[] bw = new byte[10];
            int ret = -1;
            uint channel = 0;
            ret = lnkComm.doOpenChannel(
                clDeviceInfo.Address,
                clDeviceInfo.AddressExt,
                ref channel
                );
            clDeviceInfo.CommHandle = channel;

            bw = uc86MifareReader1.DataOutputUni();

            int intCmdRet = lnkComm.doUniCommnad(
                 clDeviceInfo, UniCommandList.Cmd.CMD_WRITE_MF, bw, bw.Length, outData, ref Len, ref ErrorCode);

            // Closing here means both result paths run with the channel already released.
            lnkComm.doCloseChannel(channel);

            if (intCmdRet != 0 | ErrorCode != 0)
                CommMsg.Myinformation(String.Format("{0}, {1}",
                    MultiLanguage.HDLanguageResource.GetControlText(this.Name, "uc68E005", "Failure"), intCmdRet.ToString()));
            else
                CommMsg.Myinformation(MultiLanguage.HDLanguageResource.GetControlText(this.Name, "uc68E004", "OK"));
        }

        private void btnGetDateTime_Click(object sender, System.EventArgs e)
        {
            if (_DeviceProfile == null)
                return;

            byte[] outData = new byte[256];
            CommMsg.FillMemory(outData, outData.Length, 0);
            int Len = 0;
            int ErrorCode = -1;

            setDeviceComm();

            byte[] bw = new byte[10];
            int ret = -1;
            uint channel = 0;
            ret = lnkComm.doOpenChannel(
                clDeviceInfo.Address,
                clDeviceInfo.AddressExt,
                ref channel
                );
            clDeviceInfo.CommHandle = channel;

            int intCmdRet = lnkComm.doUniCommnad(
                 clDeviceInfo, UniCommandList.Cmd.CMD_READ_DATETIME, bw, 1, outData, ref Len, ref ErrorCode);

            if (intCmdRet == 0)
            {
                DateTime dtDateTime = new DateTime();
                obj510.doGET_DATETIME2003(outData, ref dtDateTime, ref ErrorCode);
                // Month and day are left-padded to two digits: month 3 gives "03" and month 12
                // gives "12". The year is not padded.
                string strMonth = "0" + dtDateTime.Month.ToString(); strMonth = strMonth.Substring(strMonth.Length - 2, 2);
                string strDay = "0" + dtDateTime.Day.ToString(); strDay = strDay.Substring(strDay.Length - 2, 2);
                string strTime = dtDateTime.Year.ToString() + "/" + strMonth + "/" + strDay + dtDateTime.ToString(" HH:mm:ss");
                CommMsg.Myinformation(String.Format("{0}\n{1}", MultiLanguage.HDLanguageResource.GetControlText(this.Name, "RAC007", "Get Time OK"), strTime));
            }
            else
            {
                CommMsg.Myinformation(String.Format("{0}, {1}", MultiLanguage.HDLanguageResource.GetControlText(this.Name, "RAC008", "Error Code of Get Time"), intCmdRet.ToString()));
            }
            lnkComm.doCloseChannel(channel);
        }

        /// <summary>
        /// Sends the two-byte payload 1,1 with CMD_SET_FDELETE and reports only the command's
        /// return code.
        /// </summary>
        private void btnInitAnti_Click(object sender, System.EventArgs e)
        {
            if (_DeviceProfile == null)
                return;

            byte[] outData = new byte[256];
            CommMsg.FillMemory(outData, outData.Length, 0);
            int Len = 0;
            int ErrorCode = -1;

            setDeviceComm();

            byte[] bw = new byte[10];
            int ret = -1;
            uint channel = 0;
            ret = lnkComm.doOpenChannel(
                clDeviceInfo.Address,
                clDeviceInfo.AddressExt,
                ref channel
                );
            clDeviceInfo.CommHandle = channel;

            bw[0] = 1;
            bw[1] = 1;

            int intCmdRet = lnkComm.doUniCommnad(
                 clDeviceInfo, UniCommandList.Cmd.CMD_SET_FDELETE, bw, 2, outData, ref Len, ref ErrorCode);

            lnkComm.doCloseChannel(channel);

            if (intCmdRet == 0)
                CommMsg.Myinformation(MultiLanguage.HDLanguageResource.GetControlText(this.Name, "uc68E004", "OK"));
            else
                CommMsg.Myinformation(String.Format("{0}, {1}",
                    MultiLanguage.HDLanguageResource.GetControlText(this.Name, "uc68E005", "Failure"), intCmdRet.ToString()));
        }

        /// <summary>
        /// Reads the device info first so that dicSYS01 holds the date shown in the message. It
        /// then reads the record info, from which doGET_TOTAL2200 takes the card and record counts.
        /// </summary>
        private void btnCardAmount_Click(object sender, System.EventArgs e)
        {
            if (_DeviceProfile == null)
                return;

            byte[] outData = new byte[256];
            CommMsg.FillMemory(outData, outData.Length, 0);
            int Len = 0;
            int ErrorCode = -1;

            setDeviceComm();

            byte[] bw = new byte[10];
            int ret = -1;
            uint channel = 0;
            ret = lnkComm.doOpenChannel(
                clDeviceInfo.Address,
                clDeviceInfo.AddressExt,
                ref channel
                );
            clDeviceInfo.CommHandle = channel;

            int intCmdRet = lnkComm.doUniCommnad(
                 clDeviceInfo, UniCommandList.Cmd.CMD_READ_INFOR, bw, 1, outData, ref Len, ref ErrorCode);
            if (intCmdRet == 0)
            {
                obj510.doGET_INFO2001(outData, ref ErrorCode);

                intCmdRet = lnkComm.doUniCommnad(
                    clDeviceInfo, UniCommandList.Cmd.CMD_READ_RECORDINFO, bw, 1, outData, ref Len, ref ErrorCode);
                int iCardAmount = 0;
                int iRecordAmount = 0;
                obj510.doGET_TOTAL2200(outData, ref iCardAmount, ref iRecordAmount, ref ErrorCode);
                CommMsg.Myinformation(String.Format(MultiLanguage.HDLanguageResource.GetControlText(this.Name, "RAC001", "Card Amount: {0} ,\nRecord Amount: {1}\nDate:{2}"), iCardAmount, iRecordAmount, obj510.dicSYS01["0020"]));
            }
            else
            {
                CommMsg.Myinformation(String.Format("{0}, {1}",
                    MultiLanguage.HDLanguageResource.GetControlText(this.Name, "uc68E003", "Failure"), intCmdRet.ToString()));
            }

            // Closes through clDeviceInfo.CommHandle, which holds the same value as channel.
            lnkComm.doCloseChannel(clDeviceInfo.CommHandle);
        }

        /// <summary>
        /// Has to run before doOpenChannel, because the open call takes Address and AddressExt from
        /// clDeviceInfo. The port or baud value is passed as text in AddressExt.
        /// </summary>
        private void setDeviceComm()
        {
            string DeviceIP = string.Empty;
            int DevicePort = -1;
            int DeviceNode = -1;

            TryGetParameters(out DeviceIP, out DevicePort, out DeviceNode);
            clDeviceInfo.Address = DeviceIP;
            clDeviceInfo.AddressExt = DevicePort.ToString();
            clDeviceInfo.Nodeid = DeviceNode;
        }

        /// <summary>
        /// Skips lnkComm and the channel, and passes the IP, port value and node straight to
        /// CRAC340DLL.WriteKeepOpenTime with 5000 as the last argument. decimal.ToInt32 truncates
        /// toward zero, so 7.9 sends 7.
        /// </summary>
        private void KeepOpenTime_Btn_Click(object sender, EventArgs e)
        {
            if (_DeviceProfile == null)
                return;

            string DeviceIP = string.Empty;
            int DevicePort = -1;
            int DeviceNode = -1;
            TryGetParameters(out DeviceIP, out DevicePort, out DeviceNode);

            int timeNUD = decimal.ToInt32(KeepOpenTime_NUD.Value);

            int ret = CRAC340DLL.WriteKeepOpenTime(DeviceIP,
                DevicePort,
                DeviceNode,
                timeNUD,
                5000);

            if (ret == 0)
               CommMsg.Myinformation(MultiLanguage.HDLanguageResource.GetControlText(this.Name, "uc68E004", "OK"));
            else
                CommMsg.Myinformation(String.Format("{0}, {1}", MultiLanguage.HDLanguageResource.GetControlText(this.Name, "uc68E005", "Failure"), ret.ToString()));
        }
    }
}
