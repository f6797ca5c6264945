/*
 * Fills a settings form's controls from raw device buffers, or with fixed defaults when a buffer
 * is absent. InitializeUI binds the week schedule, then handles six optional byte-array fields in
 * a fixed order: function list, bell, door output time, door I/O, door properties and
 * anti-passback. Each buffer goes to a parser on objUni, RacDevice or HtaDevice. The parser fills
 * a dictionary or struct array, which the method then reads by string key or by index 0. All of
 * these steps share one try block whose catch is empty, so the first exception silently skips
 * every later step and leaves those controls unchanged.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Linq;

using ClassLibraryGroup.Forms;
using CommLibrary;
using EvbeVex;

namespace FendaLin {
    public partial class Hac100Form : frmTemplate {

        /// <summary>
        /// Each of the _eeContinue, _eeBell, _eeDaySave, _eeShift, _eeData and _eeAnti fields
        /// chooses its own branch: parse when set, defaults when null. iLen is passed by ref to
        /// every parser, but its value is never read here.
        /// </summary>
        private void InitializeUI() {
            int iLen = 0;

            // This call sits outside the try, so an exception here reaches the caller and none of
            // the controls below are filled.
            WeekScheduleBinding();

            try {
                if(this._eeContinue != null) {
                    // The parser fills objUni.dicSYS01, and the loop below reads that dictionary.
                    this.objUni.doGET_INFO2001(this._eeContinue, ref iLen);

                    // The copy is built from the entries sorted by key, so rows are added from a
                    // key-ordered sequence.
                    Dictionary<string, string> dt = this.objUni.dicSYS01.OrderBy(o => o.Key).ToDictionary(o => o.Key, p => p.Value);

                    DataTable dtResult = GetFunCollectTable();

                    foreach(var item in dt) {
                        DataRow dr = dtResult.NewRow();
                        // The first four key characters are parsed as hex into a short. For
                        // example, "0A1F" gives 2591, and "FFFF" gives -1 because base-16
                        // conversion takes the two's-complement form. Keys shorter than four
                        // characters throw.
                        dr["ID"] = Convert.ToInt16(item.Key.Substring(0, 4), 16);
                        // The resource name ends with the key minus its first two characters. For
                        // example, key "ABCDEF" looks up the suffix "CDEF".
                        dr["FunText"] = CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_ucUni_FunC2001_" + item.Key.Substring(2));
                        dr["FunData"] = item.Value;

                        dtResult.Rows.Add(dr);
                    }

                    this.FunctionDataGrid.DataSource = dtResult;
                } else {
                    //先显示表格
                    this.FunctionDataGrid.DataSource = GetFunCollectTable();
                }

                if(this._eeBell != null) {
                    // The parser fills RacDevice.dicUI05, and the radio groups below read it.
                    this.RacDevice.doGET_UIFORMAT2007(this._eeBell, ref iLen);

                    // These codes are parsed as decimal, unlike "0006", which is hex. A value that
                    // matches no case leaves that radio group as it was.
                    switch(Convert.ToInt16(this.RacDevice.dicUI05["0002"])) {
                    case 0:
                        this.BellTypeRadio0.Checked = true;
                        break;
                    case 1:
                        this.BellTypeRadio1.Checked = true;
                        break;
                    case 2:
                        this.BellTypeRadio2.Checked = true;
                        break;
                    }

                    switch(Convert.ToInt16(this.RacDevice.dicUI05["0003"])) {
                    case 0:
                        this.BellSoundRadio0.Checked = true;
                        break;
                    case 1:
                        this.BellSoundRadio1.Checked = true;
                        break;
                    case 2:
                        this.BellSoundRadio2.Checked = true;
                        break;
                    case 3:
                        this.BellSoundRadio3.Checked = true;
                        break;
                    case 4:
                        this.BellSoundRadio4.Checked = true;
                        break;
                    case 5:
                        this.BellSoundRadio5.Checked = true;
                        break;
                    }


                    switch(Convert.ToInt16(this.RacDevice.dicUI05["0004"])) {
                    case 0:
                        this.BellVolumeRadio0.Checked = true;
                        break;
                    case 1:
                        this.BellVolumeRadio1.Checked = true;
                        break;
                    case 2:
                        this.BellVolumeRadio2.Checked = true;
                        break;
                    }

                    // "0006" is parsed as hex, so "1E" sets 30. A value outside the control's
                    // Minimum/Maximum throws and ends the load.
                    this.BellDurationUpDown.Value = Convert.ToInt16(this.RacDevice.dicUI05["0006"], 16);

                    switch(Convert.ToInt16(this.RacDevice.dicUI05["0007"])) {
                    case 0:
                        this.BellAutoRadio0.Checked = true;
                        break;
                    case 1:
                        this.BellAutoRadio1.Checked = true;
                        break;
                    }

                    switch(Convert.ToInt16(this.RacDevice.dicUI05["0008"])) {
                    case 0:
                        this.BellTestRadio0.Checked = true;
                        break;
                    case 1:
                        this.BellTestRadio1.Checked = true;
                        break;
                    }

                    switch(Convert.ToInt16(this.RacDevice.dicUI05["0009"])) {
                    case 0:
                        this.BellRingRadio0.Checked = true;
                        break;
                    case 1:
                        this.BellRingRadio1.Checked = true;
                        break;
                    case 2:
                        this.BellRingRadio2.Checked = true;
                        break;
                    }


                    switch(Convert.ToInt16(this.RacDevice.dicUI05["0011"])) {
                    case 0:
                        this.BellCycleRadio0.Checked = true;
                        break;
                    case 1:
                        this.BellCycleRadio1.Checked = true;
                        break;
                    case 2:
                        this.BellCycleRadio2.Checked = true;
                        break;
                    case 3:
                        this.BellCycleRadio3.Checked = true;
                        break;
                    }
                } else {
                    // Defaults when there is no bell buffer. The cycle radios are not set on this
                    // path.
                    this.BellTypeRadio0.Checked = true;
                    this.BellSoundRadio0.Checked = true;
                    this.BellVolumeRadio1.Checked = true;
                    this.BellDurationUpDown.Value = 0;
                    this.BellAutoRadio1.Checked = true;
                    this.BellTestRadio1.Checked = true;
                    this.BellRingRadio0.Checked = true;
                }


                if(this._eeDaySave != null) {
                    // The relay parser runs only while stUniRelay is still null, so values parsed
                    // earlier are reused.
                    if(this.RacDevice.stUniRelay == null)
                        this.RacDevice.doGET_RELAY2101(this._eeDaySave, ref iLen);

                    // The device stores tenths. Converting to decimal before dividing keeps the
                    // fraction, so 45 shows as 4.5.
                    this.DoorOutputTimeUpDown.Value = Convert.ToDecimal(this.RacDevice.stUniRelay[0].iDoorRelayTime) / 10;


                } else
                    this.DoorOutputTimeUpDown.Value = 400 / 100;


                if(this._eeShift != null) {
                    // Like the relay data, the door I/O parser runs only if stUniDoorIO has not
                    // been filled yet.
                    if(this.RacDevice.stUniDoorIO == null)
                        this.RacDevice.doGET_DOORIO2104(this._eeShift, ref iLen);

                    // 65535 selects mode 0 and any other value selects mode 1. Time is shown only
                    // in mode 1 with a positive value, in tenths, otherwise 1. For example, 30
                    // gives mode 1 and time 3.0, and 65535 gives mode 0 and time 1.
                    this.DoorRelayModeCombo.SelectedIndex = this.RacDevice.stUniDoorIO[0].iDoorRelay == 65535 ? 0 : 1;
                    this.DoorRelayTimeUpDown.Value = this.DoorRelayModeCombo.SelectedIndex == 1 && this.RacDevice.stUniDoorIO[0].iDoorRelay > 0 ? Convert.ToDecimal(this.RacDevice.stUniDoorIO[0].iDoorRelay) / 10 : 1;

                    // 65535 maps to index 1, 0 maps to index 0, and any other value maps to index
                    // 2 with its time in tenths. For example, 50 gives index 2 and 5.0, and 0
                    // gives index 0 and time 1.
                    this.DoorAlarmModeCombo.SelectedIndex = this.RacDevice.stUniDoorIO[0].iDoorAlarm == 65535 ? 1 : this.RacDevice.stUniDoorIO[0].iDoorAlarm == 0 ? 0 : 2;
                    this.DoorAlarmTimeUpDown.Value = this.DoorAlarmModeCombo.SelectedIndex == 2 && this.RacDevice.stUniDoorIO[0].iDoorAlarm > 0 ? Convert.ToDecimal(this.RacDevice.stUniDoorIO[0].iDoorAlarm) / 10 : 1;

                    // 255 selects index 2. Any other value is used directly as the index, so it
                    // must lie within the combo's item count.
                    this.DoorPushCombo.SelectedIndex = this.RacDevice.stUniDoorIO[0].iDoorPush == 255 ? 2 : this.RacDevice.stUniDoorIO[0].iDoorPush;   //合法开门端口

                    this.DoorCaseCombo.SelectedIndex = this.RacDevice.stUniDoorIO[0].iDoorCase == 255 ? 1 : 0;                                      //防拆端口

                    // 255 selects index 4; otherwise the raw port value is the index.
                    this.DoorSensorModeCombo.SelectedIndex = this.RacDevice.stUniDoorIO[0].iDoorSensor == 255 ? 4 : this.RacDevice.stUniDoorIO[0].iDoorSensor;//门磁端口

                    this.DoorDetectTimeUpDown.Value = Convert.ToDecimal(this.RacDevice.stUniDoorIO[0].iDoorDetectTime) / 10;     //门磁检测时间

                    // The stored value is one-based, so 1 selects index 0. A value of 0 gives -1,
                    // which clears the selection.
                    this.DoorDetectAlarmCombo.SelectedIndex = this.RacDevice.stUniDoorIO[0].iDoorDetectAlarm - 1;                //门磁报警

                    this.DoorOutputModeCombo.SelectedIndex = this.RacDevice.stUniDoorIO[0].iDoorRelayMode;                          //设置门锁继电器模式
                } else {
                    this.DoorRelayModeCombo.SelectedIndex = 1;
                    // Integer division gives 4 here and 1 below.
                    this.DoorRelayTimeUpDown.Value = 400 / 100;

                    this.DoorAlarmModeCombo.SelectedIndex = 0;
                    this.DoorAlarmTimeUpDown.Value = 100 / 100;

                    this.DoorPushCombo.SelectedIndex = 0;

                    this.DoorCaseCombo.SelectedIndex = 1;

                    this.DoorSensorModeCombo.SelectedIndex = 2;

                    this.DoorDetectTimeUpDown.Value = 0;

                    this.DoorDetectAlarmCombo.SelectedIndex = 0;                //门磁报警

                    this.DoorOutputModeCombo.SelectedIndex = 0;
                }


                if(this._eeData != null) {
                    // The first two bytes are dropped before parsing. A buffer shorter than two
                    // bytes makes a negative length and throws, which ends the load.
                    byte[] stMCODE2107 = new byte[this._eeData.Length - 2];
                    Array.Copy(this._eeData, 2, stMCODE2107, 0, this._eeData.Length - 2);

                    // The parser fills dicDoorPorperty. Its two-byte fields are stored low byte
                    // first, and the code below swaps them before parsing hex, so "0100" becomes
                    // "0001", which is 1. If "0006" contains "FF", index 129 is selected instead.
                    this.RacDevice.doGET_MCODE2107(stMCODE2107, stMCODE2107.Length, ref iLen);

                    // Each checkbox is ticked only when its decimal value is exactly 1; 0 or any
                    // other number unticks it.
                    this.DoorAutoCheck.Checked = (Convert.ToInt16(this.RacDevice.dicDoorPorperty["0003"]).Equals(1));
                    this.DoorForceCheck.Checked = (Convert.ToInt16(this.RacDevice.dicDoorPorperty["0004"]).Equals(1));
                    this.DoorEnableCheck.Checked = (Convert.ToInt16(this.RacDevice.dicDoorPorperty["0005"]).Equals(1));
                    this.DoorLockCheck.Checked = (Convert.ToInt16(this.RacDevice.dicDoorPorperty["0014"]).Equals(1));
                    this.DoorAlarmCheck.Checked = (Convert.ToInt16(this.RacDevice.dicDoorPorperty["0015"]).Equals(1));
                    this.DoorSirenCheck.Checked = (Convert.ToInt16(this.RacDevice.dicDoorPorperty["0016"]).Equals(1));
                    // Key "0023" is read inside its own try, so a missing key or bad value leaves
                    // the tamper box as is and loading continues.
                    try {
                        this.DoorTamperCheck.Checked = (Convert.ToInt16(this.RacDevice.dicDoorPorperty["0023"]).Equals(1));
                    } catch {
                    }
                    //0002 韦根数据格式
                    this.DoorTypeCombo.SelectedIndex = Convert.ToInt16((this.RacDevice.dicDoorPorperty["0002"].Substring(2, 2)) + this.RacDevice.dicDoorPorperty["0002"].Substring(0, 2), 16);

                    //0006 消防联动输出
                    //正常显示数据
                    if(this.RacDevice.dicDoorPorperty["0006"].IndexOf("FF") <= -1)
                        this.DoorLockModeCombo.SelectedIndex = Convert.ToInt16(this.RacDevice.dicDoorPorperty["0006"].Substring(2, 2) + this.RacDevice.dicDoorPorperty["0006"].Substring(0, 2), 16);
                    else    //负数显示
                        this.DoorLockModeCombo.SelectedIndex = 129;
                    //0018 消防联动输出后免开门时间	
                    this.DoorLinkCombo.SelectedIndex = Convert.ToInt16((this.RacDevice.dicDoorPorperty["0018"].Substring(2, 2)) + this.RacDevice.dicDoorPorperty["0018"].Substring(0, 2), 16);

                    //0009 进入状态灯控制
                    this.DoorScheduleCombo.SelectedIndex = Convert.ToInt16((this.RacDevice.dicDoorPorperty["0009"].Substring(2, 2)) + this.RacDevice.dicDoorPorperty["0009"].Substring(0, 2), 16);

                    //0010 退出状态灯控制
                    this.DoorGroupCombo.SelectedIndex = Convert.ToInt16((this.RacDevice.dicDoorPorperty["0010"].Substring(2, 2)) + this.RacDevice.dicDoorPorperty["0010"].Substring(0, 2), 16);

                    //0011 0012 0013 卡号识别模式设置
                    if(!IsNumber(this.RacDevice.dicDoorPorperty["0011"].ToString())) {
                        // Non-numeric values lose their first two characters, and the dictionary
                        // entry itself is overwritten. The first 14 remaining characters are then
                        // shown, so the stored string needs at least 16 characters.
                        this.RacDevice.dicDoorPorperty["0011"] = this.RacDevice.dicDoorPorperty["0011"].Remove(0, 2);
                        this.DoorCodeOneText.Text = this.RacDevice.dicDoorPorperty["0011"].Substring(0, 14);
                    } else {
                        // Numeric values are hex bytes decoded to text. Each '\0' is turned into a
                        // space, and then all spaces are removed.
                        this.DoorCodeOneText.Text = CommMsg.ByteArrayToString(CommMsg.HexStrToBytes(this.RacDevice.dicDoorPorperty["0011"])).Replace('\0', ' ').Replace(" ", "");
                    }
                    if(!IsNumber(this.RacDevice.dicDoorPorperty["0012"].ToString())) {
                        // This applies the same trimming or decoding rule to "0012", including the
                        // overwrite of the dictionary entry.
                        this.RacDevice.dicDoorPorperty["0012"] = this.RacDevice.dicDoorPorperty["0012"].Remove(0, 2);
                        this.DoorCodeTwoText.Text = this.RacDevice.dicDoorPorperty["0012"].Substring(0, 14);
                    } else {
                        this.DoorCodeTwoText.Text = CommMsg.ByteArrayToString(CommMsg.HexStrToBytes(this.RacDevice.dicDoorPorperty["0012"])).Replace('\0', ' ').Replace(" ", "");
                    }
                    if(!IsNumber(this.RacDevice.dicDoorPorperty["0013"].ToString())) {
                        // This applies the same rule to "0013".
                        this.RacDevice.dicDoorPorperty["0013"] = this.RacDevice.dicDoorPorperty["0013"].Remove(0, 2);
                        this.DoorCodeThreeText.Text = this.RacDevice.dicDoorPorperty["0013"].Substring(0, 14);
                    } else {
                        this.DoorCodeThreeText.Text = CommMsg.ByteArrayToString(CommMsg.HexStrToBytes(this.RacDevice.dicDoorPorperty["0013"])).Replace('\0', ' ').Replace(" ", "");
                    }
                    //0019 普通卡有效次数
                    this.DoorValueUpDown.Value = Convert.ToInt32(this.RacDevice.dicDoorPorperty["0019"], 16);
                    //0017 挟持免按钮开门
                    this.DoorInputRadioFirst.Checked = Convert.ToInt16(this.RacDevice.dicDoorPorperty["0017"]).Equals(0);
                    // Each radio is checked only when "0017" equals its number, so a value outside
                    // 0–2 leaves all three unchecked.
                    this.DoorInputRadioSecond.Checked = Convert.ToInt16(this.RacDevice.dicDoorPorperty["0017"]).Equals(1);
                    this.DoorInputRadioThird.Checked = Convert.ToInt16(this.RacDevice.dicDoorPorperty["0017"]).Equals(2);
                    //0020 防跟随（AB门联动）
                    this.DoorModeRadio0.Checked = Convert.ToInt16(this.RacDevice.dicDoorPorperty["0020"]).Equals(0);
                    // "0020" is handled the same way for values 0–3; any other value unchecks all
                    // four radios.
                    this.DoorModeRadio1.Checked = Convert.ToInt16(this.RacDevice.dicDoorPorperty["0020"]).Equals(1);
                    this.DoorModeRadio2.Checked = Convert.ToInt16(this.RacDevice.dicDoorPorperty["0020"]).Equals(2);
                    this.DoorModeRadio3.Checked = Convert.ToInt16(this.RacDevice.dicDoorPorperty["0020"]).Equals(3);
                    //0021、0022 分机开门设置
                    this.comboBox1.SelectedIndex = Convert.ToInt16(this.RacDevice.dicDoorPorperty["0021"]) < 2 ? 0 : 1;
                    // For both "0021" and "0022", values below 2 select index 0, and 2 or more
                    // select index 1.
                    this.comboBox2.SelectedIndex = Convert.ToInt16(this.RacDevice.dicDoorPorperty["0022"]) < 2 ? 0 : 1;
                } else {
                    // Defaults when there is no door property buffer. The auto and tamper boxes
                    // are not set on this path.
                    this.DoorTypeCombo.SelectedIndex = 0;
                    this.DoorLockModeCombo.SelectedIndex = 0;
                    this.DoorLinkCombo.SelectedIndex = 0;
                    this.DoorScheduleCombo.SelectedIndex = 0;
                    this.DoorGroupCombo.SelectedIndex = 0;
                    // The three code boxes get fixed default strings instead of decoded values.
                    this.DoorCodeOneText.Text = "30191000";
                    this.DoorCodeTwoText.Text = "0000";
                    this.DoorCodeThreeText.Text = "1190";
                    this.DoorInputRadioThird.Checked = true;
                    this.DoorModeRadio0.Checked = true;
                    this.DoorValueUpDown.Value = 0;
                    this.DoorForceCheck.Checked = true;
                    this.DoorEnableCheck.Checked = true;
                    this.DoorLockCheck.Checked = true;
                    this.DoorAlarmCheck.Checked = true;
                    this.comboBox1.SelectedIndex = 0;
                    // The second combo defaults to index 1, while the first defaults to 0.
                    this.comboBox2.SelectedIndex = 1;
                }

                if(this._eeAnti != null) {
                    // The parser fills HtaDevice.dicTaParam, whose keys carry a "-1" suffix.
                    this.HtaDevice.doGET_TAPARAM2509(this._eeAnti, this._eeAnti.Length, ref iLen);

                    // The decimal value is used directly as the index. A value outside the combo's
                    // items throws and ends the load.
                    this.AntiPassbackFirstCombo.SelectedIndex = Convert.ToInt16(this.HtaDevice.dicTaParam["0011-1"]);
                    this.AntiPassbackSecondCombo.SelectedIndex = Convert.ToInt16(this.HtaDevice.dicTaParam["0012-1"]);
                } else {
                    this.AntiPassbackFirstCombo.SelectedIndex = 0;
                    // The defaults give the two anti-passback combos different indexes, 0 and 1.
                    this.AntiPassbackSecondCombo.SelectedIndex = 1;
                }
            } catch { }
        }
    }
}
