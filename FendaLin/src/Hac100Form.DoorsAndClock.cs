/*
 * Loads door, relay, bell, shift and clock settings from a device, shows them on the form, and
 * writes them back. Each handler follows the same path: setDeviceComm, then lnkComm.doOpenChannel,
 * storing the handle in clDeviceInfo.CommHandle, then one or more doUniCommnad calls into a
 * 256-byte response buffer, then doCloseChannel. The door read handler copies its raw responses
 * into the fields _eeShift, _eeDaySave and _eeData, and the door write handler sends those buffers
 * back after trimming. The shift and door uploads call Save first and stop when _saveOk is false.
 */
using System;
using System.Text;
using System.Data;
using SDKLibrary;
using ClassLibraryGroup;
using CommLibrary;
using EvbeVex;
using BusinessObjectAccess;
using ClassLibraryGroup.Forms;
using MultiLanguage;
using System.Windows.Forms;
using Cmd = SDKLibrary.UniCommandList.Cmd;
using System.Runtime.InteropServices;

namespace FendaLin
{
    public partial class Hac100Form : frmTemplate
    {
        /// <summary>
        /// Returns true only when every bell command, every shift command and the final shift-code
        /// command succeed. Bells and shifts are saved into the form's state first, and if Save
        /// leaves _saveOk false the device is never contacted.
        /// </summary>
        private bool tsbSetShift_Click_1(object sender, EventArgs e)
        {
            bool bolResult = true;
            doSaveShift(idxshift);
            doSaveBell(idxbell);
            Save();
            if (!_saveOk) return false;

            MultiLanguage.HDLanguageResource.XmlHashtable = MultiLanguage.HDLanguageResource.ReadResource("Forms", "UI");
            // The same zeroed buffer receives every response, and byte 1 of it is read after each
            // command as the device's status byte.
            Byte[] _eeCommand = new byte[256];
            CommMsg.FillMemory(_eeCommand, _eeCommand.Length, 0);
            int iStatus = -1, iRead = 0, _eeLen = -1;

            setDeviceComm();
            Byte[] tmpCmd = new Byte[10];
            int uiResult = -1;
            uint uiChNo = 0;

            // The channel handle goes onto clDeviceInfo, and that object is passed to each
            // doUniCommnad call below.
            uiResult = lnkComm.doOpenChannel(clDeviceInfo.Address, clDeviceInfo.AddressExt, ref uiChNo);
            clDeviceInfo.CommHandle = uiChNo;

            //----------- Add Bell -----------//
            foreach(var item in HtaDevice.dicHTABell)
            {
                try
                {
                    // -1 in sActionMS becomes FFFF. Any other value is split into two decimal
                    // two-digit parts, the quotient and remainder by 60. For example, 125 gives
                    // "02" + "05" = "0205". The field stays four characters only for values up to
                    // 5999.
                    string _BellTime = item.Value.sActionMS;
                    string _BellTimeHexString = "0000";
                    if (Convert.ToInt32(_BellTime) == -1)
                        _BellTimeHexString = "FFFF";
                    else
                    {
                        _BellTimeHexString = ((Convert.ToInt32(_BellTime) / 60).ToString("00")) + ((Convert.ToInt32(_BellTime) % 60).ToString("00"));
                    }
                    // Bell payload: the key as two hex digits, a literal 00 byte, sActionTime
                    // inserted as given, the four-character time field, then iW1 through iW7 as
                    // one hex byte each. For key 3 the payload starts with "0300".
                    string _HexString = item.Key.ToString("X2") + "00" + item.Value.sActionTime + _BellTimeHexString + item.Value.iW1.ToString("X2")
                        + item.Value.iW2.ToString("X2") + item.Value.iW3.ToString("X2") + item.Value.iW4.ToString("X2")
                        + item.Value.iW5.ToString("X2") + item.Value.iW6.ToString("X2") + item.Value.iW7.ToString("X2");

                    tmpCmd = CommMsg.HexStrToBytes(_HexString);
                    iStatus = lnkComm.doUniCommnad(clDeviceInfo, Cmd.CMD_SET_BELL_2500, tmpCmd, tmpCmd.Length, _eeCommand, ref iRead, ref _eeLen);
                    // The first rejected bell closes the channel and returns false, so no later
                    // bell, shift or shift code is sent. The bitwise | evaluates both tests.
                    if (iStatus != 0 | _eeCommand[1] != 0)
                    {
                        lnkComm.doCloseChannel(uiChNo);
                        bolResult = false;
                        return bolResult;
                    }
                }
                catch {
                    // A conversion failure, such as a non-numeric sActionMS, ends the upload here
                    // with false.
                    bolResult = false;
                    return bolResult;
                }
            }
            //----------- Add Shift -----------//
            foreach (var item in HtaDevice.dicHTAShift)
            {
                try
                {
                    // Shift payload starts with the key as two hex digits followed by sActionTime.
                    string _HexString = item.Key.ToString("X2") + item.Value.sActionTime;

                    // Sixteen spaces are appended to sDisplay so that Substring(0, 16) always has
                    // enough characters, even for a short or empty display text.
                    string _HexDisplay = "                ";
                    // Keys 1 to 6 whose time is FFFF get a fixed English label padded to 16
                    // characters. These characters are single-byte in big5, so each label becomes
                    // 32 hex characters. A key of 0 or below in this branch matches no case and
                    // gets no text.
                    if (item.Value.sActionTime == "FFFF" && item.Key <= 6)
                    {
                        switch (item.Key)
                        {
                            case 1:
                                _HexString += CommMsg.Bytes2HexStr(Encoding.GetEncoding("big5").GetBytes("Duty On".PadRight(16, ' ')), false);
                                break;
                            case 2:
                                _HexString += CommMsg.Bytes2HexStr(Encoding.GetEncoding("big5").GetBytes("Duty Off".PadRight(16, ' ')), false);
                                break;
                            case 3:
                                _HexString += CommMsg.Bytes2HexStr(Encoding.GetEncoding("big5").GetBytes("Break Out".PadRight(16, ' ')), false);
                                break;
                            case 4:
                                _HexString += CommMsg.Bytes2HexStr(Encoding.GetEncoding("big5").GetBytes("Break In".PadRight(16, ' ')), false);
                                break;
                            case 5:
                                _HexString += CommMsg.Bytes2HexStr(Encoding.GetEncoding("big5").GetBytes("OT Start".PadRight(16, ' ')), false);
                                break;
                            case 6:
                                _HexString += CommMsg.Bytes2HexStr(Encoding.GetEncoding("big5").GetBytes("OT End".PadRight(16, ' ')), false);
                                break;
                        }
                    }
                    else
                    {
                        // gb2312 is used only when bdlUsernameByOS is set and the language is
                        // ZH-CHS. Every other case encodes the display text as big5.
                        if ((clHamsConfig.bdlUsernameByOS == true) & clHamsInfo.pLanguage == "ZH-CHS")
                        {
                            _HexString += CommMsg.Bytes2HexStr(Encoding.GetEncoding("gb2312").GetBytes((item.Value.sDisplay + _HexDisplay).Substring(0, 16)), false);
                        }
                        else
                        {
                            _HexString += CommMsg.Bytes2HexStr(Encoding.GetEncoding("big5").GetBytes((item.Value.sDisplay + _HexDisplay).Substring(0, 16)), false);
                        }
                    }
                    // With a four-character sActionTime, 38 hex characters hold the key, the time
                    // and exactly 16 bytes of text. Extra bytes from double-byte characters are
                    // cut off. The shift code is then padded to two digits, so "5" becomes "05",
                    // and the payload is 40 hex characters, or 20 bytes.
                    _HexString = _HexString.Substring(0, 38) + item.Value.sShiftCode.PadLeft(2, '0');
                    tmpCmd = CommMsg.HexStrToBytes(_HexString);
                    iStatus = lnkComm.doUniCommnad(clDeviceInfo, Cmd.CMD_SET_SHIFT_250A, tmpCmd, tmpCmd.Length, _eeCommand, ref iRead, ref _eeLen);
                    if (iStatus != 0 | _eeCommand[1] != 0)
                    {
                        lnkComm.doCloseChannel(uiChNo);
                        bolResult = false;
                        return bolResult;
                    }
                }
                catch {
                    bolResult = false;
                    return bolResult;
                }
            }
            // The shift-code command sends _eeAnti without its first and last byte. For example, a
            // 10-byte _eeAnti yields the 8 bytes at indices 1 to 8.
            Array.Resize<Byte>(ref tmpCmd, _eeAnti.Length - 2);
            Array.Copy(_eeAnti, 1, tmpCmd, 0, _eeAnti.Length - 2);
            //---------- CMD_SET_SHIFTCODE_2508 -----------//
            iStatus = lnkComm.doUniCommnad(clDeviceInfo, Cmd.CMD_SET_SHIFTCODE_2508, tmpCmd, tmpCmd.Length, _eeCommand, ref iRead, ref _eeLen);
            if (iStatus != 0 | _eeCommand[1] != 0)
            {
                lnkComm.doCloseChannel(uiChNo);
                bolResult = false;
                return bolResult;
            }

            lnkComm.doCloseChannel(uiChNo);

            return bolResult;
        }

        /// <summary>
        /// Fills the in/out combos before anything selects from them, shows the profile text, and
        /// resets both bell and shift positions to the first entry before displaying them.
        /// </summary>
        private void frmHAC100_Load(object sender, EventArgs e)
        {
            this.InitializeUI();
            doloadcomb();
            toolStripLabel1.Text = this.DeviceProfile.Text;
            idxshift = 0;
            idxbell = 0;
            doShowBell(idxshift);
            doShowShift(idxbell);
        }

        private void frmHAC100_Shown(object sender, EventArgs e)
        {
            this.Visible = true;
        }

        /// <summary>
        /// Reads the door I/O, relay and property blocks in that order and maps each onto the
        /// controls. A non-zero result closes the channel, shows the error code and returns without
        /// the final OK message.
        /// </summary>
        private void tsbGetDoor_Click(object sender, EventArgs e)
        {
            if (_DeviceProfile == null)
                return;
            MultiLanguage.HDLanguageResource.XmlHashtable = MultiLanguage.HDLanguageResource.ReadResource("Forms", "UI");

            Byte[] _eeCommand = new byte[256];
            CommMsg.FillMemory(_eeCommand, _eeCommand.Length, 0);
            int _eeLen = 0, iStatus = -1;
            setDeviceComm();

            Byte[] _eeSend = new byte[10];
            int uiResult = -1;
            uint uiChNo = 0;
            uiResult = lnkComm.doOpenChannel(clDeviceInfo.Address, clDeviceInfo.AddressExt, ref uiChNo);
            clDeviceInfo.CommHandle = uiChNo;

            // Any exception in this block is caught and shown with its message, for example an
            // up-down value outside the control's range or a bad property string. The finally
            // block closes the channel.
            try
            {
                //---------- CMD_GET_DOORIO_2104 -----------//
                int iRet = lnkComm.doUniCommnad(clDeviceInfo, Cmd.CMD_GET_DOORIO_2104, _eeSend, 1, _eeCommand, ref _eeLen, ref iStatus);
                if (iRet == 0)
                {
                    // The whole response is kept in _eeShift. The door write handler later sends
                    // bytes 2 through length-2 of it back with CMD_SET_DOORIO_2103.
                    Array.Resize<Byte>(ref _eeShift, _eeLen);
                    Array.Copy(_eeCommand, 0, _eeShift, 0, _eeLen);

                    RacDevice.doGET_DOORIO2104(_eeCommand, ref iStatus);

                    groupDoorAction.Focus();

                    // 65535 selects the first mode. Any other value selects the timed mode, and
                    // the value is in tenths of a second, so 35 shows as 3.5.
                    DoorRelayModeCombo.SelectedIndex = RacDevice.stUniDoorIO[0].iDoorRelay == 65535 ? 0 : 1;
                    if (DoorRelayModeCombo.SelectedIndex == 1)
                        DoorRelayTimeUpDown.Value = Convert.ToDecimal(RacDevice.stUniDoorIO[0].iDoorRelay) / 10;

                    // 0 maps to index 0 and 65535 to index 1. Any other value selects index 2 and
                    // is shown in tenths, so 600 becomes 60.0.
                    DoorAlarmModeCombo.SelectedIndex = (RacDevice.stUniDoorIO[0].iDoorAlarm == 65535 ? 1 : (RacDevice.stUniDoorIO[0].iDoorAlarm == 0 ? 0 : 2));
                    if (DoorAlarmModeCombo.SelectedIndex == 2)
                        DoorAlarmTimeUpDown.Value = Convert.ToDecimal(RacDevice.stUniDoorIO[0].iDoorAlarm) / 10;

                    // Values 0 and 1 are used directly, and anything from 2 upward selects index
                    // 2.
                    DoorPushCombo.SelectedIndex = RacDevice.stUniDoorIO[0].iDoorPush < 2 ? RacDevice.stUniDoorIO[0].iDoorPush : 2;

                    DoorCaseCombo.SelectedIndex = RacDevice.stUniDoorIO[0].iDoorCase == 255 ? 1 : 0;

                    // Sensor values from 4 upward all select index 4.
                    DoorSensorModeCombo.SelectedIndex = RacDevice.stUniDoorIO[0].iDoorSensor < 4 ? RacDevice.stUniDoorIO[0].iDoorSensor : 4;

                    DoorDetectTimeUpDown.Value = Convert.ToDecimal(RacDevice.stUniDoorIO[0].iDoorDetectTime) / 10;

                    // The device value is one-based. A value of 0 gives -1, which clears the
                    // selection.
                    DoorDetectAlarmCombo.SelectedIndex = RacDevice.stUniDoorIO[0].iDoorDetectAlarm - 1;

                    DoorOutputModeCombo.SelectedIndex = RacDevice.stUniDoorIO[0].iDoorRelayMode;
                }
                else
                {
                    lnkComm.doCloseChannel(uiChNo);
                    CommMsg.Myinformation(string.Format("{0}, {1}", CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E003"), iRet.ToString()));
                    return;
                }

                //---------- CMD_GET_RELAY_2101 -----------//
                iRet = lnkComm.doUniCommnad(clDeviceInfo, Cmd.CMD_GET_RELAY_2101, _eeSend, 1, _eeCommand, ref _eeLen, ref iStatus);
                if (iRet == 0)
                {
                    // The relay response is kept whole in _eeDaySave and sent back unchanged by
                    // CMD_SET_RELAY_2100.
                    Array.Resize<Byte>(ref _eeDaySave, _eeLen);
                    Array.Copy(_eeCommand, 0, _eeDaySave, 0, _eeLen);

                    RacDevice.doGET_RELAY2101(_eeCommand, ref iStatus);

                    groupDoorAction.Focus();

                    DoorOutputTimeUpDown.Value = Convert.ToDecimal(RacDevice.stUniRelay[0].iDoorRelayTime) / 10;
                }
                else
                {
                    lnkComm.doCloseChannel(uiChNo);
                    CommMsg.Myinformation(string.Format("{0}, {1}", CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E003"), iRet.ToString()));
                    return;
                }

                //---------- CMD_GET_MCODE_2107 -----------//
                iRet = lnkComm.doUniCommnad(clDeviceInfo, Cmd.CMD_GET_MCODE_2107, _eeSend, 1, _eeCommand, ref _eeLen, ref iStatus);
                if (iRet == 0)
                {
                    // The full property response is kept in _eeData. Its first two bytes are
                    // skipped both here before parsing and when it is written back with
                    // CMD_SET_MCODE_2106.
                    Array.Resize<Byte>(ref _eeData, _eeLen);
                    Array.Copy(_eeCommand, 0, _eeData, 0, _eeLen);

                    Byte[] _eeDoorPro = new byte[_eeData.Length - 2];
                    Array.Copy(_eeData, 2, _eeDoorPro, 0, _eeData.Length - 2);

                    RacDevice.doGET_MCODE2107(_eeDoorPro, _eeDoorPro.Length, ref iStatus);

                    // Two-byte properties are hex strings with the low byte first, so the two
                    // halves are swapped before parsing. For example, "0300" becomes "0003", which
                    // selects index 3.
                    DoorTypeCombo.SelectedIndex = Convert.ToInt16(RacDevice.dicDoorPorperty["0002"].Substring(2, 2) + RacDevice.dicDoorPorperty["0002"].Substring(0, 2), 16);

                    // Any "FF" in property 0006 selects index 0x81. Otherwise it is read low byte
                    // first, as the other two-byte properties.
                    DoorLockModeCombo.SelectedIndex = RacDevice.dicDoorPorperty["0006"].IndexOf("FF") > -1 ? 0x81 :
                        Convert.ToInt16(RacDevice.dicDoorPorperty["0006"].Substring(2, 2) + RacDevice.dicDoorPorperty["0006"].Substring(0, 2), 16);

                    DoorLinkCombo.SelectedIndex = Convert.ToInt16(RacDevice.dicDoorPorperty["0018"].Substring(2, 2) + RacDevice.dicDoorPorperty["0018"].Substring(0, 2), 16);

                    DoorScheduleCombo.SelectedIndex = Convert.ToInt16(RacDevice.dicDoorPorperty["0009"].Substring(2, 2) + RacDevice.dicDoorPorperty["0009"].Substring(0, 2), 16);

                    DoorGroupCombo.SelectedIndex = Convert.ToInt16(RacDevice.dicDoorPorperty["0010"].Substring(2, 2) + RacDevice.dicDoorPorperty["0010"].Substring(0, 2), 16);

                    // A value containing non-digit characters loses its first two characters, and
                    // the next 14 are shown as text. That trimmed value is also written back into
                    // dicDoorPorperty. Otherwise the value is treated as hex bytes, decoded to a
                    // string, and stripped of NUL characters and spaces.
                    if(IsNumber(RacDevice.dicDoorPorperty["0011"].ToString() )== false)
                    {
                        RacDevice.dicDoorPorperty["0011"] = RacDevice.dicDoorPorperty["0011"].Remove(0, 2);
                        DoorCodeOneText.Text = RacDevice.dicDoorPorperty["0011"].Substring(0, 14);
                    }
                    else
                    {
                        DoorCodeOneText.Text = (CommMsg.ByteArrayToString(CommMsg.HexStrToBytes(RacDevice.dicDoorPorperty["0011"]))).Replace('\0',' ').Replace(" ","");
                    }

                    if (IsNumber(RacDevice.dicDoorPorperty["0012"].ToString()) == false)
                    {
                        RacDevice.dicDoorPorperty["0012"] = RacDevice.dicDoorPorperty["0012"].Remove(0, 2);
                        DoorCodeTwoText.Text = RacDevice.dicDoorPorperty["0012"].Substring(0, 14);
                    }
                    else
                    {
                        DoorCodeTwoText.Text = (CommMsg.ByteArrayToString(CommMsg.HexStrToBytes(RacDevice.dicDoorPorperty["0012"]))).Replace('\0', ' ').Replace(" ", "");
                    }

                    if (IsNumber(RacDevice.dicDoorPorperty["0013"].ToString()) == false)
                    {
                        RacDevice.dicDoorPorperty["0013"] = RacDevice.dicDoorPorperty["0013"].Remove(0, 2);
                        DoorCodeThreeText.Text = RacDevice.dicDoorPorperty["0013"].Substring(0, 14);
                    }
                    else
                    {
                    DoorCodeThreeText.Text = (CommMsg.ByteArrayToString(CommMsg.HexStrToBytes(RacDevice.dicDoorPorperty["0013"]))).Replace('\0', ' ').Replace(" ", "");
                    }

                    // Each check box is ticked only for the exact string "01". Any other content
                    // leaves it unticked.
                    DoorAutoCheck.Checked = RacDevice.dicDoorPorperty["0003"].Equals("01") ? true : false;

                    DoorForceCheck.Checked = RacDevice.dicDoorPorperty["0004"].Equals("01") ? true : false;

                    DoorEnableCheck.Checked = RacDevice.dicDoorPorperty["0005"].Equals("01") ? true : false; 

                    DoorLockCheck.Checked = RacDevice.dicDoorPorperty["0014"].Equals("01") ? true : false; 

                    DoorAlarmCheck.Checked = RacDevice.dicDoorPorperty["0015"].Equals("01") ? true : false; 

                    DoorSirenCheck.Checked = RacDevice.dicDoorPorperty["0016"].Equals("01") ? true : false; 

                    // Property 0019 is parsed as hex, so "1E" sets 30.
                    DoorValueUpDown.Value = Convert.ToInt32(RacDevice.dicDoorPorperty["0019"], 16);

                    // 0017 is parsed as a decimal number. A value other than 0, 1 or 2 leaves all
                    // three radio buttons as they were.
                    switch (Convert.ToInt16(RacDevice.dicDoorPorperty["0017"]))
                    {
                        case 0:
                            DoorInputRadioFirst.Checked = true;
                            break;
                        case 1:
                            DoorInputRadioSecond.Checked = true;
                            break;
                        case 2:
                            DoorInputRadioThird.Checked = true;
                            break;
                        default:
                            break;
                    }
                    switch (Convert.ToInt16(RacDevice.dicDoorPorperty["0020"]))
                    {
                        case 0:
                            DoorModeRadio0.Checked = true;
                            break;
                        case 1:
                            DoorModeRadio1.Checked = true;
                            break;
                        case 2:
                            DoorModeRadio2.Checked = true;
                            break;
                        case 3:
                            DoorModeRadio3.Checked = true;
                            break;
                        default:
                            break;
                    }
                    // 0 and 1 both select the first entry, and 2 selects the second. doloadInOut
                    // runs after this and replaces the selection whenever the database row can be
                    // read.
                    switch (Convert.ToInt16(RacDevice.dicDoorPorperty["0021"]))
                    {
                        case 0:
                        case 1:
                            comboBox1.SelectedIndex = 0;
                            break;
                        case 2:
                            comboBox1.SelectedIndex = 1;
                            break;
                        default:
                            comboBox1.SelectedIndex = 0;
                            break;
                    }
                    // A missing or non-numeric 0022 is ignored here and does not abort the rest of
                    // the read, leaving comboBox2 unchanged.
                    try
                    {
                        switch (Convert.ToInt16(RacDevice.dicDoorPorperty["0022"]))
                        {
                            case 0:
                            case 1:
                                comboBox2.SelectedIndex = 0;
                                break;
                            case 2:
                                comboBox2.SelectedIndex = 1;
                                break;
                            default:
                                comboBox2.SelectedIndex = 0;
                                break;
                        }
                    }
                    catch { }

                    try
                    {
                        // Only the value 1 ticks the tamper box. A missing or unparsable 0023
                        // leaves the box as it was.
                        if (Convert.ToInt16(RacDevice.dicDoorPorperty["0023"]) == 1)
                        {
                            DoorTamperCheck.Checked = true;
                        }
                        else
                        {
                            DoorTamperCheck.Checked = false;
                        }
                    } 
                    catch { }
                }
                else
                {
                    lnkComm.doCloseChannel(uiChNo);
                    CommMsg.Myinformation(string.Format("{0}, {1}", CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E003"), iRet.ToString()));
                    return;
                }

                doloadInOut();
            }
            catch (Exception ex)
            {
                CommMsg.Myinformation(CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E003") + ex.Message);
            }
            finally
            {
                lnkComm.doCloseChannel(uiChNo);
            }
            // Reached after the try block unless one of the commands returned an error code and
            // the handler returned early.
            CommMsg.Myinformation(HDLanguageResource.GetControlText(this.Name, "uc68E006", "OK"));
        }
        /// <summary>
        /// Reads this device's DeployDevice row and selects the stored R0INOUT and R1INOUT values
        /// in the two in/out combos. Apostrophes in the id are doubled before the id is placed in
        /// the SQL text.
        /// </summary>
        private void doloadInOut()
        {
            string _SQL = " select EEData,EEBell,EEAnti,EEShift,EEMessage,EEContinue,EEPinTime," +
                            "EEAlarmTime,Param1,R0INOUT,R1INOUT from DeployDevice  where DeployDevice_Id='" + (this._DeviceProfile.DeviceProfile.Objid + "").Replace("'", "''") + "' ";
            DataSet _RS = dbOperation.ExecuteQuery(_SQL);
            try
            {
                // Each combo holds only the two entries added by doloadcomb. No row, an empty or
                // non-numeric value, or a value above 1 therefore throws and falls back to the
                // defaults below.
                comboBox1.SelectedIndex = Convert.ToInt16(_RS.Tables[0].Rows[0]["R0INOUT"].ToString());
                comboBox2.SelectedIndex = Convert.ToInt16(_RS.Tables[0].Rows[0]["R1INOUT"].ToString());
            }
            catch
            {
                // The defaults select the first entry for comboBox1 and the second for comboBox2.
                comboBox1.SelectedIndex = 0;
                comboBox2.SelectedIndex = 1;
            }
        }

        /// <summary>
        /// Sends back the three buffers cached by the door read handler, in the order door I/O,
        /// relay, then properties. The first failure stops the sequence, so later blocks are not
        /// written. A step counts as failed when the result code or response byte 1 is non-zero.
        /// </summary>
        private void tsbSetDoor_Click(object sender, EventArgs e)
        {
            if (_DeviceProfile == null)
                return;
            MultiLanguage.HDLanguageResource.XmlHashtable = MultiLanguage.HDLanguageResource.ReadResource("Forms", "UI");

            Save();
            if (!_saveOk) return;

            Byte[] _eeCommand = new byte[256];
            CommMsg.FillMemory(_eeCommand, _eeCommand.Length, 0);
            int _eeLen = 0, iStatus = -1;

            setDeviceComm();

            //---------- CMD_SET_DOORIO_2103 -----------//
            Byte[] _eeSend = new byte[10];
            int uiResult = -1;
            uint uiChNo = 0;
            uiResult = lnkComm.doOpenChannel(clDeviceInfo.Address, clDeviceInfo.AddressExt, ref uiChNo);
            clDeviceInfo.CommHandle = uiChNo;
            // The door I/O block drops the first two bytes and the last byte of the cached
            // response. For example, a 20-byte _eeShift sends 17 bytes, indices 2 to 18.
            Array.Resize<Byte>(ref _eeSend, _eeShift.Length - 3);
            Array.Copy(_eeShift, 2, _eeSend, 0, _eeShift.Length - 3);
            int iRet = lnkComm.doUniCommnad(clDeviceInfo, Cmd.CMD_SET_DOORIO_2103, _eeSend, _eeSend.Length, _eeCommand, ref _eeLen, ref iStatus);
            if (iRet != 0 | _eeCommand[1] != 0)
            {
                lnkComm.doCloseChannel(uiChNo);
                CommMsg.Myinformation(string.Format("{0}, {1}", CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E005"), iRet.ToString()));
                return;
            }

            //---------- CMD_SET_RELAY_2100 -----------//
            Array.Resize<Byte>(ref _eeSend, _eeDaySave.Length);
            Array.Copy(_eeDaySave, 0, _eeSend, 0, _eeDaySave.Length);
            iRet = lnkComm.doUniCommnad(clDeviceInfo, Cmd.CMD_SET_RELAY_2100, _eeSend, _eeSend.Length, _eeCommand, ref _eeLen, ref iStatus);
            if (iRet != 0 | _eeCommand[1] != 0)
            {
                lnkComm.doCloseChannel(uiChNo);
                CommMsg.Myinformation(string.Format("{0}, {1}", CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E005"), iRet.ToString()));
                return;
            }

            //---------- CMD_SET_MCODE_2106 -----------//
            Array.Resize<Byte>(ref _eeSend, _eeData.Length - 2);
            Array.Copy(_eeData, 2, _eeSend, 0, _eeData.Length - 2);
            iRet = lnkComm.doUniCommnad(clDeviceInfo, Cmd.CMD_SET_MCODE_2106, _eeSend, _eeSend.Length, _eeCommand, ref _eeLen, ref iStatus);
            if (iRet != 0 | _eeCommand[1] != 0)
            {
                lnkComm.doCloseChannel(uiChNo);
                CommMsg.Myinformation(string.Format("{0}, {1}", CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E005"), iRet.ToString()));
                return;
            }

            lnkComm.doCloseChannel(uiChNo);
            CommMsg.Myinformation(MultiLanguage.HDLanguageResource.GetControlText(this.Name, "uc68E004", "OK"));
        }

        private void btnMyDateTime_Click(object sender, EventArgs e)
        {
            SetTime(dateTimePicker1.Value);
        }

        /// <summary>
        /// Sends the given time as a 7-byte payload built by doCMD_SET_DATETIME_2002. If the set
        /// succeeds, the clock is read back and shown, so the user sees the device's value rather
        /// than the requested one. The channel is closed on both paths.
        /// </summary>
        private void SetTime(DateTime inDateTime)
        {
            if (_DeviceProfile == null)
                return;
            MultiLanguage.HDLanguageResource.XmlHashtable = MultiLanguage.HDLanguageResource.ReadResource("Forms", "UI");

            Byte[] _eeCommand = new byte[256];
            CommMsg.FillMemory(_eeCommand, _eeCommand.Length, 0);

            setDeviceComm();

            int iStatus = 0, _eeLen = -1;
            Byte[] _eeData = new byte[10];
            int uiResult = -1;
            uint uiChNo = 0;

            uiResult = lnkComm.doOpenChannel(clDeviceInfo.Address, clDeviceInfo.AddressExt, ref uiChNo);
            clDeviceInfo.CommHandle = uiChNo;

            _eeData = RacDevice.doCMD_SET_DATETIME_2002(inDateTime);

            clDeviceInfo.Nodeid = clDeviceInfo.Nodeid;

            int uiCommand = lnkComm.doUniCommnad(clDeviceInfo, Cmd.CMD_SET_DATETIME_2002, _eeData, 7, _eeCommand, ref iStatus, ref _eeLen);

            string strMsg = "";
            DateTime ReadDateTimeValue = new DateTime();
            if (uiCommand == 0)
            {
                // The encoded time buffer is reused as the one-byte get request, so its first byte
                // is cleared.
                _eeData[0] = 0;

                uiCommand = lnkComm.doUniCommnad(clDeviceInfo, Cmd.CMD_GET_DATETIME_2003, _eeData, 1, _eeCommand, ref iStatus, ref _eeLen);
                RacDevice.doGET_DATETIME2003(_eeCommand, ref ReadDateTimeValue, ref _eeLen);
                // Month and day are zero-padded by prefixing "0" and keeping the last two
                // characters. For example, 7 gives "07" and 12 gives "012", which becomes "12".
                // The message reads yyyy/MM/dd HH:mm:ss.
                string _Result = "0" + ReadDateTimeValue.Month.ToString();
                _Result = _Result.Substring(_Result.Length - 2, 2);
                string _Result2 = "0" + ReadDateTimeValue.Day.ToString();
                _Result2 = _Result2.Substring(_Result2.Length - 2, 2);
                string _ResultMsg = ReadDateTimeValue.Year.ToString() + "/" + _Result + "/" + _Result2 +
                    ReadDateTimeValue.ToString(" HH:mm:ss");

                CommMsg.Myinformation(string.Format("{0}\n{1}", MultiLanguage.HDLanguageResource.GetControlText(this.Name, "uc68E002", "Set Time OK"), _ResultMsg));
            }
            else
                CommMsg.Myinformation(string.Format("{0}, {1}", MultiLanguage.HDLanguageResource.GetControlText(this.Name, "uc68E001", "Error Code of Set Time"), uiCommand.ToString()));

            lnkComm.doCloseChannel(uiChNo);
        }

        private void btnPcDateTime_Click(object sender, EventArgs e)
        {
            // Sends the time that clGetDateTime.doGet returns for the hour value
            // clGetDeviceAdjustHour.doGetHour gives for this device's Objid.
            DateTime _CurrentDateTime = clGetDateTime.doGet(clGetDeviceAdjustHour.doGetHour(_DeviceProfile.DeviceProfile.Objid));
            SetTime(_CurrentDateTime);
        }

        /// <summary>
        /// The pattern allows zero digits, so an empty string also counts as a number. Only ASCII 0
        /// to 9 match.
        /// </summary>
        public bool IsNumber(string strNum)
        {
            return System.Text.RegularExpressions.Regex.IsMatch(strNum, "^[0-9]*$");
        }

        /// <summary>
        /// Reads the device clock with one command and shows it in the same yyyy/MM/dd HH:mm:ss
        /// form as SetTime.
        /// </summary>
        private void btnDateTime_Click(object sender, EventArgs e)
        {
            if (_DeviceProfile == null)
                return;
            MultiLanguage.HDLanguageResource.XmlHashtable = MultiLanguage.HDLanguageResource.ReadResource("Forms", "UI");

            Byte[] _eeCommand = new byte[256];
            CommMsg.FillMemory(_eeCommand, _eeCommand.Length, 0);
            int iStatus = 0, _eeLen = 0;

            setDeviceComm();

            //---------- CMD_GET_DATETIME_2003 -----------//
            Byte[] _eeData = new byte[10];
            int uiResult = -1;
            uint uiChNo = 0;

            uiResult = lnkComm.doOpenChannel(clDeviceInfo.Address, clDeviceInfo.AddressExt, ref uiChNo);
            clDeviceInfo.CommHandle = uiChNo;

            int iRet = lnkComm.doUniCommnad(clDeviceInfo, Cmd.CMD_GET_DATETIME_2003, _eeData, 1, _eeCommand, ref iStatus, ref _eeLen);
            if (iRet == 0)
            {
                DateTime ReadDateTimeValue = new DateTime();

                RacDevice.doGET_DATETIME2003(_eeCommand, ref ReadDateTimeValue, ref _eeLen);
                string _Result = "0" + ReadDateTimeValue.Month.ToString();
                _Result = _Result.Substring(_Result.Length - 2, 2);
                string _Result2 = "0" + ReadDateTimeValue.Day.ToString();
                _Result2 = _Result2.Substring(_Result2.Length - 2, 2);
                string _ResultMsg = ReadDateTimeValue.Year.ToString() + "/" + _Result + "/" + _Result2 +
                    ReadDateTimeValue.ToString(" HH:mm:ss");
                CommMsg.Myinformation(string.Format("{0}\n{1}", MultiLanguage.HDLanguageResource.GetControlText(this.Name, "RAC007", "Get Time OK"), _ResultMsg));
            }
            else
            {
                CommMsg.Myinformation(string.Format("{0}, {1}", MultiLanguage.HDLanguageResource.GetControlText(this.Name, "RAC008", "Error Code of Get Time"), iRet.ToString()));
            }

            lnkComm.doCloseChannel(uiChNo);
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reloads the Forms/UI text table on every tab change, as the device handlers do
            // before showing messages.
            MultiLanguage.HDLanguageResource.XmlHashtable = MultiLanguage.HDLanguageResource.ReadResource("Forms", "UI");
        }

        /// <summary>
        /// Sends CMD_GET_TOTAL_2200 and passes the response to objUni.doGET_TOTAL2200. The two
        /// numbers it returns fill placeholders {0} and {1} of a localized template.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            Byte[] _eeCommand = new byte[256];
            CommMsg.FillMemory(_eeCommand, _eeCommand.Length, 0);
            int iStatus = 0, _eeLen = 0;

            setDeviceComm();

            //---------- CMD_GET_TOTAL_2200 -----------//
            Byte[] _eeData = new byte[10];
            int uiResult = -1;
            uint uiChNo = 0;

            uiResult = lnkComm.doOpenChannel(clDeviceInfo.Address, clDeviceInfo.AddressExt, ref uiChNo);
            clDeviceInfo.CommHandle = uiChNo;

            int iRet = lnkComm.doUniCommnad(clDeviceInfo, Cmd.CMD_GET_TOTAL_2200, _eeData, 1, _eeCommand, ref iStatus, ref _eeLen);
            if (iRet == 0)
            {
                int _VerNo = 0, _VerSN = 0;
                objUni.doGET_TOTAL2200(_eeCommand, ref _VerNo, ref _VerSN, ref _eeLen);
                string _CommandString = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_RACVersion2");
                CommMsg.Myinformation(string.Format(_CommandString, _VerNo.ToString(), _VerSN.ToString()));
            }
            else
            {
                CommMsg.Myinformation(string.Format("{0}, {1}", MultiLanguage.HDLanguageResource.GetControlText(this.Name, "RAC008", "Error Code of Get Time"), iRet.ToString()));
            }

            lnkComm.doCloseChannel(uiChNo);
        }
        /// <summary>
        /// Entries are added only to an empty combo, so repeated calls do not duplicate them. Index
        /// 0 and index 1 are the values stored in R0INOUT/R1INOUT and chosen by the door read
        /// handler.
        /// </summary>
        private void doloadcomb()
        {
            if (comboBox1.Items.Count == 0)
            {
                comboBox1.Items.Clear();
                comboBox1.Items.Add(MultiLanguage.HDLanguageResource.GetControlText(this.Name, "f96019", "INOUT"));
                comboBox1.Items.Add(MultiLanguage.HDLanguageResource.GetControlText(this.Name, "f96020", "INOUT"));
            }

            if (comboBox2.Items.Count == 0)
            {
                comboBox2.Items.Clear();
                comboBox2.Items.Add(MultiLanguage.HDLanguageResource.GetControlText(this.Name, "f96019", "INOUT"));
                comboBox2.Items.Add(MultiLanguage.HDLanguageResource.GetControlText(this.Name, "f96020", "INOUT"));
            }
        }

        #region Clean up any resources being used.
        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit Dispose call, and the base
            // class is always given the chance to release its own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
