/*
 * Moves device settings between in-memory parameter objects and the controls of this form, then
 * writes them back. ShowUIParam, ShowParameter and ShowDoorInfo copy objUIParam, objParam and
 * objDoorIO into radio buttons, combo boxes and up-downs. Along the way they rescale values kept
 * in tenths and map sentinel codes such as 65535 or 255 to list entries. Save reverses each
 * mapping, serializes each object to JSON and passes it to an _IAddToDatabase method or a
 * DeployDevice SQL update. The toolbar handlers read sections from the device through
 * GetDeviceInfo using command names in lstCmd, or push the UI and QR parameters through obj990A
 * after Save. The shift and bell buttons share idxshift and idxbell, and WeekScheduleBinding must
 * fill the schedule combo boxes before ShowDoorInfo sets their SelectedIndex, because assigning an
 * index past the item count throws.
 */
#pragma warning disable CS8618
#pragma warning disable CS8321
namespace FendaLin
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Security.Cryptography;
    using System.Windows.Forms;
    using MultiLanguage;
    using CommLibrary;
    using ClassLibraryGroup.Forms;
    using EvbeVex;
    using WCLAPIDevice;
    using HAC990APIClient;
    using HAC990APIClient.systeminfo;
    using Newtonsoft.Json;

    public partial class DeviceSettingsForm : frmTemplate
    {
        #region Method

        /// <summary>
        /// 將UI參數顯示到畫面
        /// </summary>
        private void ShowUIParam()
        {

            // A null objUIParam takes the defaults branch below. A code outside a switch's listed
            // cases checks nothing in that group, so the group keeps whatever radio button was
            // already checked.
            if (objUIParam != null)
            {
                //語言設定
                switch (objUIParam.Lang)
                {
                    // Only 0 and 1 are handled. Save reads the group back as 1 only when
                    // uni2007_02_1 is checked, and as 0 otherwise.
                    case 0:
                        uni2007_02_0.Checked = true;//繁體中文
                        break;
                    case 1:
                        uni2007_02_1.Checked = true;//"简体中文";
                        break;
                }


                //設定時間格式
                switch (objUIParam.DateFormat)
                {
                    case 0:
                        uni2007_03_0.Checked = true;//YYYY/MM/DD
                        break;
                    case 1:
                        uni2007_03_1.Checked = true;//DD/MM/YYYY
                        break;
                    case 2:
                        uni2007_03_2.Checked = true;//MM/DD/YYYY
                        break;
                    case 3:
                        uni2007_03_3.Checked = true;//YYYY-MM-DD
                        break;
                    case 4:
                        uni2007_03_4.Checked = true;//DD-MM-YYYY
                        break;
                    case 5:
                        uni2007_03_5.Checked = true;//MM-DD-YYYY
                        break;
                }
                //背光模式
                switch (objUIParam.BacklightModePanel)
                {
                    case 0:
                        uni2007_04_0.Checked = true;//OFF
                        break;
                    case 1:
                        uni2007_04_1.Checked = true;//60s
                        break;
                    case 2:
                        uni2007_04_2.Checked = true;//常開
                        break;
                }
                //鍵盤燈背光模式
                switch (objUIParam.BacklightModeBtn)
                {
                    case 0:
                        uni2007_05_0.Checked = true;//OFF
                        break;
                    case 1:
                        uni2007_05_1.Checked = true;//60s
                        break;
                    case 2:
                        uni2007_05_2.Checked = true;//常開
                        break;
                }
                //結果消息停留
                uni2007_06.Value = (decimal)objUIParam.MsgShowtime;
                //是否啟用鍵盤無效鍵按鍵自動鎖定
                switch (objUIParam.NoKeyLock)
                {
                    case 0:
                        uni2007_07_0.Checked = true;//啟用
                        break;
                    case 1:
                        uni2007_07_1.Checked = true;//關閉
                        break;
                }
                //是否啟用功能鍵鎖定
                switch (objUIParam.FuncKeyLock)
                {
                    case 0:
                        uni2007_08_0.Checked = true;//啟用
                        break;
                    case 1:
                        uni2007_08_1.Checked = true;//關閉
                        break;
                }
                //待機時顯示卡號設定
                switch (objUIParam.ShowCardNo)
                {
                    case 0:
                        uni2007_09_0.Checked = true;//顯示
                        break;
                    case 1:
                        uni2007_09_1.Checked = true;//遮碼
                        break;
                    case 2:
                        uni2007_09_2.Checked = true;//黑底
                        break;
                }
                //音量設定
                switch (objUIParam.Volumn)
                {
                    case 0:
                        uni2007_0B_0.Checked = true; //靜音
                        break;
                    case 1:
                        uni2007_0B_1.Checked = true;//小
                        break;
                    case 2:
                        uni2007_0B_2.Checked = true;//中
                        break;
                    case 3:
                        uni2007_0B_3.Checked = true;//大
                        break;
                }
            }
            else
            {
                //預設
                uni2007_02_0.Checked = true; //語言
                // These defaults cover every group except volume, which keeps its current radio
                // button when objUIParam is null.
                uni2007_03_0.Checked = true; //時間格式
                uni2007_04_1.Checked = true; //60s
                uni2007_05_1.Checked = true; //60s
                uni2007_06.Value = 0;        //結果消息停留
                uni2007_07_1.Checked = true; //是否啟用鍵盤無效鍵按鍵自動鎖定  否
                uni2007_08_1.Checked = true; //是否啟用功能鍵鎖定 否
                uni2007_09_0.Checked = true; //待機時顯示卡號設定 
            }
        }

        /// <summary>
        /// 將QR Code參數顯示到畫面
        /// </summary>
        private void ShowParameter()
        {
            //QR Code_刷卡功能
            switch (objParam.QrCodeEnable)
            {
                // The QR fields are strings. Any value other than "0" or "1", including null (a
                // null string switch goes to default), shows as enabled, matching Save's fallback
                // of "1".
                case "0":
                    rbQREnable0.Checked = true;//關閉
                    break;
                case "1":
                    rbQREnable1.Checked = true;//開啟
                    break;
                default:
                    rbQREnable1.Checked = true;//開啟
                    break;
            }

            //QR Code_即時預覽
            switch (objParam.QrCodeShow)
            {
                case "0":
                    rbQRPreview0.Checked = true;//關閉
                    break;
                case "1":
                    rbQRPreview1.Checked = true;//開啟
                    break;
                default:
                    rbQRPreview1.Checked = true;//開啟
                    break;
            }

            //QR Code_QR Code加密
            switch (objParam.QrCodeEncrypt)
            {
                case "0":
                    rbQREncrypt0.Checked = true;//關閉
                    break;
                case "1":
                    rbQREncrypt1.Checked = true;//開啟
                    break;
                default:
                    rbQREncrypt1.Checked = true;//開啟
                    break;
            }
        }

        /// <summary>
        /// 將門禁IO、中繼及門控參數顯示到畫面
        /// </summary>
        private void ShowDoorInfo()
        {
            //開閘動作方式
            int iv_OpenActionMode = Convert.ToInt32(objDoorIO.DoorIo.OpenActionMode);
            // 65535 selects the first mode. Any other value is stored in tenths and shown divided
            // by 10 with integer division, e.g. "50" shows 5 and "55" also shows 5. Save
            // multiplies by 10 again, so 5 goes back as 50.
            switch (iv_OpenActionMode)
            {
                case 65535:
                    input2ModeBox.SelectedIndex = 0;
                    break;
                default:
                    input2ModeBox.SelectedIndex = 1;
                    input2ValueUpDown.Value = Convert.ToInt32(objDoorIO.DoorIo.OpenActionMode) / 10;
                    break;
            }

            //警報觸發方式
            switch (Convert.ToInt32(objDoorIO.DoorIo.AlarmActionMode))
            {
                // Unlike the open action mode, the alarm value is shown unscaled, and Save writes
                // the up-down value back as it stands. Assigning a number outside the up-down's
                // Minimum/Maximum throws ArgumentOutOfRangeException.
                case 0:
                    input3ModeBox.SelectedIndex = 0;
                    break;
                case 65535:
                    input3ModeBox.SelectedIndex = 1;
                    break;
                default:
                    input3ModeBox.SelectedIndex = 2;
                    input3ValueUpDown.Value = Convert.ToInt32(objDoorIO.DoorIo.AlarmActionMode);
                    break;
            }

            //強拆開關感應
            int iv_StrongCut = Convert.ToInt32(objDoorIO.DoorIo.TamperSensor);
            switch (iv_StrongCut)
            {
                // Only 255 selects index 1. Save writes 255 or 0, so any other stored value comes
                // back as 0.
                case 255:
                    uni2104_05.SelectedIndex = 1;
                    break;
                default:
                    uni2104_05.SelectedIndex = 0;
                    break;
            }

            //門磁型式
            int iv_DoorType = Convert.ToInt32(objDoorIO.DoorIo.DoorSensorType);
            switch (iv_DoorType)
            {
                // Any nonzero sensor type shows as index 1. Save writes the index itself, so it is
                // stored back as "1".
                case 0:
                    uni2104_06.SelectedIndex = 0;
                    break;
                default:
                    uni2104_06.SelectedIndex = 1;
                    break;
            }

            //由外部開關發出警報
            int iv_OutDiscre = Convert.ToInt32(objDoorIO.DoorIo.ExternalOpenAlarm);
            switch (iv_OutDiscre)
            {
                // Same rule as the door type: zero is index 0 and any other value is index 1,
                // which is written back as "1".
                case 0:
                    DoorDiscre_CBox.SelectedIndex = 0;
                    break;
                default:
                    DoorDiscre_CBox.SelectedIndex = 1;
                    break;
            }

            //門無法關閉時間
            uni2104_07.Value = Convert.ToInt32(objDoorIO.DoorIo.DoorNotCloseTime) / 10;

            //門無法關閉警報
            switch (Convert.ToInt16(objDoorIO.DoorIo.DoorNotCloseAlarm))
            {
                // The codes run 1–3 and map to indices 0–2; Save adds 1 to reverse this. An
                // unknown code shows as index 0 and is therefore saved as 1.
                case 1:
                    uni2104_08.SelectedIndex = 0;
                    break;
                case 2:
                    uni2104_08.SelectedIndex = 1;
                    break;
                case 3:
                    uni2104_08.SelectedIndex = 2;
                    break;
                default:
                    uni2104_08.SelectedIndex = 0;
                    break;
            }

            //繼電器動作方式
            switch (Convert.ToInt16(objDoorIO.DoorIo.RelayActionMode))
            {
                // Codes 0 and 1 map straight to the index. Any other code shows as 0 and is saved
                // as "0".
                case 0:
                    uni2104_09.SelectedIndex = 0;
                    break;
                case 1:
                    uni2104_09.SelectedIndex = 1;
                    break;
                default:
                    uni2104_09.SelectedIndex = 0;
                    break;
            }

            //強拆警報觸發方式
            switch (Convert.ToInt16(objDoorIO.DoorIo.TamperAlarmMode))
            {
                // Same 1–3 to index 0–2 mapping as the door-not-closed alarm, and unknown codes
                // fall to index 0.
                case 1:
                    uni2104_10.SelectedIndex = 0;
                    break;
                case 2:
                    uni2104_10.SelectedIndex = 1;
                    break;
                case 3:
                    uni2104_10.SelectedIndex = 2;
                    break;
                default:
                    uni2104_10.SelectedIndex = 0;
                    break;
            }

            //中繼1
            // The relay number has no box on this screen: Save sends it back as read, apart from the
            // relay action mode in uni2104_09.

            //動作時間
            uni2104_09_1.Value = Convert.ToDecimal(objDoorIO.Relay.ActionTime) / 10;


            // The stored id is used directly as a list position. Position 0 is "None" and position
            // n is the n-th TimeGroup row that WeekScheduleBinding loaded, so an id past the item
            // count throws.
            uni2107_02.SelectedIndex = Convert.ToInt16(objDoorIO.DoorControl.AlwaysOpenWeekId);

            // 65535 selects the last item, which is the lock-key entry WeekScheduleBinding appends
            // after the schedules. 0 selects "None", and any other id is used as the position.
            switch (Convert.ToInt32(objDoorIO.DoorControl.ButtonOpenWeekId))
            {
                case 65535:
                    uni2107_06.SelectedIndex = uni2107_06.Items.Count - 1;
                    break;
                case 0:
                    uni2107_06.SelectedIndex = 0;
                    break;
                default:
                    uni2107_06.SelectedIndex = Convert.ToInt32(objDoorIO.DoorControl.ButtonOpenWeekId);
                    break;
            }

            // Same direct id-to-position rule as the always-open schedule box.
            uni2107_18.SelectedIndex = Convert.ToInt32(objDoorIO.DoorControl.MainReaderPwdCheckWeekId);

            uni2107_09.SelectedIndex = Convert.ToInt32(objDoorIO.DoorControl.SubReaderControlWeekId);

            uni2107_10.SelectedIndex = Convert.ToInt32(objDoorIO.DoorControl.SubReaderPwdCheckWeekId);

            // The card and the two passwords are copied as plain text, and Save reads them back
            // unchanged.
            uni2107_11.Text = objDoorIO.DoorControl.MasterCard;

            uni2107_12.Text = objDoorIO.DoorControl.ReleasePwd;

            uni2107_13.Text = objDoorIO.DoorControl.DuressPwd;

            // Each flag is checked only for the value 1. Any other value unchecks the box and is
            // saved back as 0.
            uni2107_03.Checked = objDoorIO.DoorControl.AlwaysOpenFirst == 1;

            uni2107_04.Checked = objDoorIO.DoorControl.SaveMethod == 1;

            uni2107_05.Checked = objDoorIO.DoorControl.AlwaysOpenHoliday == 1;

            uni2107_14.Checked = objDoorIO.DoorControl.DuressAlarm == 1;

            uni2107_19.Value = Convert.ToDecimal(objDoorIO.DoorControl.RepeatCardCheckTime);

            // CardMode 0–2 checks one radio button; any other value checks none. In that case
            // Save's if-chain leaves the loaded CardMode untouched.
            switch (objDoorIO.DoorControl.CardMode)
            {
                case 0:
                    uni2107_17_0.Checked = true;
                    break;
                case 1:
                    uni2107_17_1.Checked = true;
                    break;
                case 2:
                    uni2107_17_2.Checked = true;
                    break;
            }

            // SubReaderMode is nullable. A null value, or a mode outside 0–3, shows as mode 0.
            switch (objDoorIO.DoorControl.SubReaderMode ?? 0)//?? represents missing or null (not exist)
            {
                case 0:
                    uni2107_20_0.Checked = true;
                    break;
                case 1:
                    uni2107_20_1.Checked = true;
                    break;
                case 2:
                    uni2107_20_2.Checked = true;
                    break;
                case 3:
                    uni2107_20_3.Checked = true;
                    break;
                default:
                    uni2107_20_0.Checked = true;
                    break;
            }

            // Codes 0 and 1 both show as index 0 and 2 shows as index 1. Save writes 1 or 2, so a
            // stored 0 returns as 1.
            switch (objDoorIO.DoorControl.MainReaderDirection)
            {
                case 0:
                case 1:
                    relay0InOutBox.SelectedIndex = 0;
                    break;
                case 2:
                    relay0InOutBox.SelectedIndex = 1;
                    break;
                default:
                    relay0InOutBox.SelectedIndex = 0;
                    break;
            }
            // Unlike the main reader, an unknown sub-reader direction falls to index 1, which Save
            // writes as 2.
            switch (objDoorIO.DoorControl.SubReaderDirection)
            {
                case 0:
                case 1:
                    relay1InOutBox.SelectedIndex = 0;
                    break;
                case 2:
                    relay1InOutBox.SelectedIndex = 1;
                    break;
                default:
                    relay1InOutBox.SelectedIndex = 1;
                    break;
            }
            uni2107_23.Checked = objDoorIO.DoorControl.ButtonHint == 1;

            uni2107_24.Checked = objDoorIO.DoorControl.InvalidCardAlarm == 1;
        }

        /// <summary>
        /// Reads the controls back into the parameter objects and persists each section in a fixed
        /// order, all inside one try. An exception stops the remaining writes and is shown as a
        /// message, while sections already written stay written. Both btnSave_Click and
        /// tsbSetSysParam_Click call this method.
        /// </summary>
        public void Save()
        {
            try
            {
                string st_CmdParam = string.Empty;
                // objFuncCollect is serialized as held in memory; no control on this form feeds it
                // here.
                st_CmdParam = JsonConvert.SerializeObject(objFuncCollect);
                _IAddToDatabase.SetEE_Continue(_DeviceProfile.DeviceProfile, st_CmdParam);

                // A new object is built from the NTP checkbox and text boxes on every save, and it
                // goes to SetEE_Holiday.
                GetNtpServer objGetNtpServer = new GetNtpServer
                {
                    Action = this.chkNTPSync.Checked ? "ENABLED" : "DISABLED", // 啟用或禁用 NTP 服務器
                    NtpServer = this.txtNTPServer.Text, // NTP 服務器地址
                    Timezone = this.txtTimeZone.Text // 時區
                };
                st_CmdParam = JsonConvert.SerializeObject(objGetNtpServer);
                _IAddToDatabase.SetEE_Holiday(_DeviceProfile.DeviceProfile, st_CmdParam);

                objUIParam.Lang = uni2007_02_0.Checked ? 0 : uni2007_02_1.Checked ? 1 : 0;

                // Radio buttons are tested in order 1 to 5 and the first checked one wins. If none
                // of them is checked, the format is 0.
                objUIParam.DateFormat = uni2007_03_1.Checked ? 1 :
                                        uni2007_03_2.Checked ? 2 :
                                        uni2007_03_3.Checked ? 3 :
                                        uni2007_03_4.Checked ? 4 :
                                        uni2007_03_5.Checked ? 5 : 0;

                objUIParam.BacklightModePanel = uni2007_04_0.Checked ? 0 : uni2007_04_1.Checked ? 1 : uni2007_04_2.Checked ? 2 : 0;

                objUIParam.BacklightModeBtn = uni2007_05_0.Checked ? 0 : uni2007_05_1.Checked ? 1 : uni2007_05_2.Checked ? 2 : 0;

                // Convert.ToInt32 on a decimal rounds to the nearest even integer, e.g. 2.5 gives
                // 2 and 3.5 gives 4.
                objUIParam.MsgShowtime = Convert.ToInt32(uni2007_06.Value);
                // Both lock flags store 0 only when the enable button is checked, and 1 in every
                // other case.
                objUIParam.NoKeyLock = uni2007_07_0.Checked ? 0 : 1;
                objUIParam.FuncKeyLock = uni2007_08_0.Checked ? 0 : 1;

                objUIParam.ShowCardNo = uni2007_09_0.Checked ? 0 : uni2007_09_1.Checked ? 1 : uni2007_09_2.Checked ? 2 : 0;

                objUIParam.Volumn = uni2007_0B_0.Checked ? 0 : uni2007_0B_1.Checked ? 1 : uni2007_0B_2.Checked ? 2 : uni2007_0B_3.Checked ? 3 : 0;

                st_CmdParam = JsonConvert.SerializeObject(objUIParam);
                _IAddToDatabase.SetEE_Data(_DeviceProfile.DeviceProfile, st_CmdParam);

                // For each QR flag, "0" is written only when the off button is checked; otherwise
                // "1" is written.
                objParam.QrCodeEnable = rbQREnable0.Checked ? "0" : rbQREnable1.Checked ? "1" : "1";
                objParam.QrCodeEncrypt = rbQREncrypt0.Checked ? "0" : rbQREncrypt1.Checked ? "1" : "1";
                objParam.QrCodeShow = rbQRPreview0.Checked ? "0" : rbQRPreview1.Checked ? "1" : "1";
                st_CmdParam = JsonConvert.SerializeObject(objParam);
                _IAddToDatabase.SetEE_Anti(_DeviceProfile.DeviceProfile, st_CmdParam);

                // The bell page on screen is first written into objBell under idxbell, so edits to
                // the current page are part of the JSON. The shift block below does the same with
                // objShift.
                doSaveBell(idxbell);
                st_CmdParam = JsonConvert.SerializeObject(objBell);
                _IAddToDatabase.SetEE_Bell(_DeviceProfile.DeviceProfile, st_CmdParam);

                doSaveShift(idxshift);
                st_CmdParam = JsonConvert.SerializeObject(objShift);
                _IAddToDatabase.SetEE_Shift(_DeviceProfile.DeviceProfile, st_CmdParam);

                // SelectedIndex is -1 when a box has no selection, and that value is stored as is.
                objAttend.CardRecordOverride = cardRecordOverrideBox.SelectedIndex;
                objAttend.AutoRecoverShift = autoRecoverShiftBox.SelectedIndex;
                objAttend.FaceMatching = cbFaceMatch.SelectedIndex;

                // Single quotes in the JSON and in the id are doubled so they stay inside the SQL
                // string literals.
                string st_SQL = " update  DeployDevice  set  MBLParam='" + JsonConvert.SerializeObject(objAttend)?.Replace("'", "''") + "'" + "  where DeployDevice_Id='" + _DeviceProfile.DeviceProfile.Objid?.Replace("'", "''") + "' ";
                dbOperation.ExecuteNoQuery(st_SQL);

                // Index 0 writes the 65535 sentinel and index 1 writes the value times 10, e.g. 5
                // gives "50". With no selection the loaded value is left in place.
                switch (input2ModeBox.SelectedIndex)
                {
                    case 0:
                        objDoorIO.DoorIo.OpenActionMode = "65535";
                        break;
                    case 1:
                        objDoorIO.DoorIo.OpenActionMode = (input2ValueUpDown.Value * 10).ToString();
                        break;
                }
                // Reverses ShowDoorInfo's alarm mapping: 0, 65535, or the raw up-down value.
                switch (input3ModeBox.SelectedIndex)
                {
                    case 0:
                        objDoorIO.DoorIo.AlarmActionMode = "0";
                        break;
                    case 1:
                        objDoorIO.DoorIo.AlarmActionMode = "65535";
                        break;
                    case 2:
                        objDoorIO.DoorIo.AlarmActionMode = input3ValueUpDown.Value.ToString();
                        break;
                }
                // Only the two codes 255 and 0 are ever written.
                if (uni2104_05.SelectedIndex == 1)
                    objDoorIO.DoorIo.TamperSensor = "255";
                else
                    objDoorIO.DoorIo.TamperSensor = "0";
                // The selected indices are stored as strings, so a stored value of 0 or 1 equals
                // the index.
                objDoorIO.DoorIo.DoorSensorType = uni2104_06.SelectedIndex.ToString();
                objDoorIO.DoorIo.ExternalOpenAlarm = DoorDiscre_CBox.SelectedIndex.ToString();
                // The time is kept in tenths, so a value of 3 on screen is stored as 30.
                objDoorIO.DoorIo.DoorNotCloseTime = (uni2104_07.Value * 10).ToString();
                // Adding 1 undoes the minus-one mapping in ShowDoorInfo, e.g. index 2 is stored as
                // "3".
                objDoorIO.DoorIo.DoorNotCloseAlarm = (uni2104_08.SelectedIndex + 1).ToString();
                objDoorIO.DoorIo.RelayActionMode = uni2104_09.SelectedIndex.ToString();
                objDoorIO.DoorIo.TamperAlarmMode = (uni2104_10.SelectedIndex + 1).ToString();

                // The relay time is kept in tenths, e.g. a stored "35" is shown as 3.5 and written
                // back as 3.5 × 10.
                objDoorIO.Relay.ActionTime = (uni2104_09_1.Value * 10).ToString();
                // The list position is saved as the schedule id, with 0 meaning "None".
                objDoorIO.DoorControl.AlwaysOpenWeekId = uni2107_02.SelectedIndex.ToString();
                // The appended lock-key entry is stored as 65535, and every other position is
                // stored as the id.
                if (uni2107_06.SelectedIndex == uni2107_06.Items.Count - 1) objDoorIO.DoorControl.ButtonOpenWeekId = "65535"; else objDoorIO.DoorControl.ButtonOpenWeekId = uni2107_06.SelectedIndex.ToString();
                objDoorIO.DoorControl.MainReaderPwdCheckWeekId = uni2107_18.SelectedIndex.ToString();
                objDoorIO.DoorControl.SubReaderControlWeekId = uni2107_09.SelectedIndex.ToString();
                objDoorIO.DoorControl.SubReaderPwdCheckWeekId = uni2107_10.SelectedIndex.ToString();
                objDoorIO.DoorControl.MasterCard = uni2107_11.Text;
                objDoorIO.DoorControl.ReleasePwd = uni2107_12.Text;
                objDoorIO.DoorControl.DuressPwd = uni2107_13.Text;

                objDoorIO.DoorControl.AlwaysOpenFirst = uni2107_03.Checked ? 1 : 0;
                objDoorIO.DoorControl.SaveMethod = uni2107_04.Checked ? 1 : 0;
                objDoorIO.DoorControl.AlwaysOpenHoliday = uni2107_05.Checked ? 1 : 0;
                objDoorIO.DoorControl.DuressAlarm = uni2107_14.Checked ? 1 : 0;

                objDoorIO.DoorControl.RepeatCardCheckTime = (int)uni2107_19.Value;

                // Only a checked radio button writes a value, so if none is checked the loaded
                // CardMode is kept. SubReaderMode below follows the same rule.
                if (uni2107_17_0.Checked) objDoorIO.DoorControl.CardMode = 0;
                if (uni2107_17_1.Checked) objDoorIO.DoorControl.CardMode = 1;
                if (uni2107_17_2.Checked) objDoorIO.DoorControl.CardMode = 2;

                if (uni2107_20_0.Checked) objDoorIO.DoorControl.SubReaderMode = 0;
                if (uni2107_20_1.Checked) objDoorIO.DoorControl.SubReaderMode = 1;
                if (uni2107_20_2.Checked) objDoorIO.DoorControl.SubReaderMode = 2;
                if (uni2107_20_3.Checked) objDoorIO.DoorControl.SubReaderMode = 3;

                // Directions are saved as codes 1 or 2, never 0.
                if (relay0InOutBox.SelectedIndex == 1) objDoorIO.DoorControl.MainReaderDirection = 2; else objDoorIO.DoorControl.MainReaderDirection = 1;
                if (relay1InOutBox.SelectedIndex == 1) objDoorIO.DoorControl.SubReaderDirection = 2; else objDoorIO.DoorControl.SubReaderDirection = 1;

                objDoorIO.DoorControl.ButtonHint = uni2107_23.Checked ? 1 : 0;
                objDoorIO.DoorControl.InvalidCardAlarm = uni2107_24.Checked ? 1 : 0;

                // All door IO, relay and door-control fields go out together as one JSON document.
                _IAddToDatabase.SetEE_PingTime(_DeviceProfile.DeviceProfile, JsonConvert.SerializeObject(objDoorIO));
                // The second update stores the raw box indices (0 or 1) in R0INOUT and R1INOUT,
                // not the 1/2 direction codes saved above.
                if (_DeviceProfile.DeviceProfile.Objid.Length > 0)
                {
                    st_SQL = " update  DeployDevice  set R0INOUT='" + Convert.ToString(relay0InOutBox.SelectedIndex) + "', R1INOUT='" + Convert.ToString(relay1InOutBox.SelectedIndex) + "'" + " where DeployDevice_Id='" + _DeviceProfile.DeviceProfile.Objid.Replace("'", "''") + "' ";

                    dbOperation.ExecuteNoQuery(st_SQL);
                }
            }
            catch (Exception ex)
            {
                // Any failure in the steps above ends here, so later sections are not saved.
                CommMsg.Myinformation(ex.Message);
            }
        }



        public void btnSave_Click(object sender, System.EventArgs e)
        {
            // Runs the full save; the device itself is not contacted.
            Save();
        }

        //顯所有System Info
        private async void tsbGetSysInfo_Click(object sender, System.EventArgs e)
        {
            // lstCmd is shared with the other get handlers, so it is cleared first so that only
            // this command is sent.
            lstCmd.Clear();
            lstCmd.Add("sysInfo");
            await GetDeviceInfo(lstCmd);


        }

        /// <summary>
        /// 設定UI上的參數到設備裡
        /// </summary>
        private async void tsbSetSysParam_Click(object sender, EventArgs e)
        {
            // Nothing is sent without a loaded device profile.
            if (_DeviceProfile == null) return;
            // Save() runs first so that objUIParam and objParam hold what is on screen before they
            // go into the update request. Save() shows its own exceptions and returns, so the device
            // update is still attempted if a database write fails.
            Save();

            // Runs before obj990A is used for the update request.
            GetOrInitalHAC990();



            // Only the UI and QR parameter sections go to the device. Door, bell and shift data
            // are only saved through Save.
            SystemInfoUpdate objUpdate = new()
            {
                UiParm = objUIParam,
                Parameter = objParam
            };

            // EndSet receives the success flag, and then either the translated device error or an
            // OK message is shown.
            HAC990ApiClient.ApiResponse<DeviceInfoUpdateResponse> objResp = await obj990A.UpdateSystemInfo(objUpdate);
            EndSet(objResp.Success);
            if (!objResp.Success) CommMsg.Myinformation(string.Format("{0}, {1}", CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E003"), clHAC990Msg.GetHAC990ErrMsg(objResp.Message)));
            else CommMsg.Myinformation(HDLanguageResource.GetControlText(this.Name, "uc68E004", "OK"));
        }

        /// <summary>
        /// 從設備裡取得Sys的參數
        /// </summary>
        private async void tsbGetSysParam_Click(object sender, System.EventArgs e)
        {
            // Requests the two sections that tsbSetSysParam_Click sends, so the screen can be
            // refreshed from the device.
            if (_DeviceProfile == null) return;
            lstCmd.Clear();
            lstCmd.Add("uiParm");
            lstCmd.Add("parameter");

            await GetDeviceInfo(lstCmd);
        }

        #region Shift
        /// <summary>
        /// Fills the five schedule combo boxes from the same list. Position 0 is "None" and
        /// position n is the n-th TimeGroup row for the current module type, ordered by id.
        /// ShowDoorInfo and Save treat that position as the schedule id.
        /// </summary>
        private void WeekScheduleBinding()
        {
            uni2107_02.Items.Clear();
            uni2107_06.Items.Clear();
            uni2107_09.Items.Clear();
            uni2107_10.Items.Clear();
            uni2107_18.Items.Clear();

            // Quotes in the module type are doubled so it stays inside the SQL literal.
            string st_SQL = "select TimeSecGP_Id,TimeSecGpName from TimeGroup where ModuleType='" + clHamsInfo.sTimeModuleAPI?.Replace("'", "''") + "'" + " order by TimeSecGP_Id,rowautoid";
            BusinessObjectAccess.Operation op = new();
            DataTable tb = op.ExecuteQueryDataTable(st_SQL);

            // One slot more than the row count leaves room for "None" at position 0.
            object[] items = new object[tb.Rows.Count + 1];
            items.SetValue("None", 0);

            for (int i = 0; i < tb.Rows.Count; i++)
            {
                // Each entry reads as the id with the name in brackets when the name is not empty,
                // e.g. id 3 named Night gives "3[Night]" and an unnamed id 4 gives "4".
                items.SetValue(tb.Rows[i]["TimeSecGP_Id"]?.ToString() + (tb.Rows[i]["TimeSecGpName"].ToString().Length > 0 ? "[" + tb.Rows[i]["TimeSecGpName"].ToString() + "]" : ""), i + 1);
            }

            uni2107_02.Items.AddRange(items);
            uni2107_06.Items.AddRange(items);
            // The lock-key entry is added only to this box and always sits last; that position is
            // what maps to 65535.
            uni2107_06.Items.Add(HDLanguageResource.GetControlText(Name, "ucHAC100_2007_08_1", "鎖定按鍵"));

            uni2107_09.Items.AddRange(items);
            uni2107_10.Items.AddRange(items);
            uni2107_18.Items.AddRange(items);
        }

        /// <summary>
        /// The suffix of the sender's name selects its controls, e.g. cbShift2 finds mShift2,
        /// txtShift2 and pshift2, searching nested controls too. The handler acts only when exactly
        /// one time box matches.
        /// </summary>
        private void cbShift1_CheckedChanged(object sender, System.EventArgs e)
        {
            Control[] mShift = Controls.Find("mShift" + ((CheckBox)sender).Name.Replace("cbShift", ""), true);
            Control[] txtShift = Controls.Find("txtShift" + ((CheckBox)sender).Name.Replace("cbShift", ""), true);
            Control[] pshift = Controls.Find("pshift" + ((CheckBox)sender).Name.Replace("cbShift", ""), true);

            if (mShift.Length == 1)
            {
                if (((CheckBox)sender).Checked)
                {
                    pshift[0].Enabled = true;

                    // With the ':' mask literal removed, an empty box is blank, so checking the
                    // shift starts it at 0000.
                    if (((MaskedTextBox)mShift[0]).Text.Replace(":", "").Trim().Length == 0) ((MaskedTextBox)mShift[0]).Text = "0000";
                }
                else
                {
                    // Unchecking disables the panel and clears both the time and the text.
                    pshift[0].Enabled = false;
                    ((MaskedTextBox)mShift[0]).Text = "";
                    ((TextBox)txtShift[0]).Text = "";
                }
            }
        }

        #endregion

        #region Bell
        /// <summary>
        /// Works like the shift handler, e.g. cbBell3 finds mBell3, nBell3 and pbell3. Unchecking
        /// resets the number box to 0.
        /// </summary>
        private void cbBell1_CheckedChanged(object sender, EventArgs e)
        {
            Control[] mBell = Controls.Find("mBell" + ((CheckBox)sender).Name.Replace("cbBell", ""), true);
            Control[] nBell = Controls.Find("nBell" + ((CheckBox)sender).Name.Replace("cbBell", ""), true);
            Control[] pbell = Controls.Find("pbell" + ((CheckBox)sender).Name.Replace("cbBell", ""), true);

            if (mBell.Length == 1)
            {
                if (((CheckBox)sender).Checked)
                {
                    pbell[0].Enabled = true;

                    // An empty time box becomes 0000 once the bell is enabled.
                    if (((MaskedTextBox)mBell[0]).Text.Replace(":", "").Trim().Length == 0) ((MaskedTextBox)mBell[0]).Text = "0000";
                }
                else
                {
                    pbell[0].Enabled = false;
                    ((MaskedTextBox)mBell[0]).Text = "";
                    ((NumericUpDown)nBell[0]).Value = 0;
                }
            }
        }

        /// <summary>
        /// The page on screen is saved under the old index before idxshift changes. Changing the
        /// index first would store this page in the newly chosen slot.
        /// </summary>
        private void btnShift_1_Click(object sender, EventArgs e)
        {
            doSaveShift(idxshift);    //Save Current Value
            idxshift = 0;
            doShowShift(idxshift);
        }

        /// <summary>
        /// Same save, switch and show order as the first shift button, for shift slot 1.
        /// </summary>
        private void btnShift_2_Click(object sender, EventArgs e)
        {
            doSaveShift(idxshift);    //Save Current Value
            idxshift = 1;
            doShowShift(idxshift);
        }

        /// <summary>
        /// Same order, for shift slot 2.
        /// </summary>
        private void btnShift_3_Click(object sender, EventArgs e)
        {
            doSaveShift(idxshift);    //Save Current Value
            idxshift = 2;
            doShowShift(idxshift);
        }

        /// <summary>
        /// Same order, for shift slot 3.
        /// </summary>
        private void btnShift_4_Click(object sender, EventArgs e)
        {
            doSaveShift(idxshift);    //Save Current Value
            idxshift = 3;
            doShowShift(idxshift);
        }

        /// <summary>
        /// The bell buttons follow the same save-then-switch order with idxbell and objBell.
        /// </summary>
        private void btnBell_1_Click(object sender, EventArgs e)
        {
            doSaveBell(idxbell);    //Save Current Value
            idxbell = 0;
            doShowBell(idxbell);
        }

        /// <summary>
        /// Same order, for bell slot 1.
        /// </summary>
        private void btnBell_2_Click(object sender, EventArgs e)
        {
            doSaveBell(idxbell);    //Save Current Value
            idxbell = 1;
            doShowBell(idxbell);
        }

        /// <summary>
        /// Same order, for bell slot 2.
        /// </summary>
        private void btnBell_3_Click(object sender, EventArgs e)
        {
            doSaveBell(idxbell);    //Save Current Value
            idxbell = 2;
            doShowBell(idxbell);
        }

        /// <summary>
        /// Same order, for bell slot 3.
        /// </summary>
        private void btnBell_4_Click(object sender, EventArgs e)
        {
            doSaveBell(idxbell);    //Save Current Value
            idxbell = 3;
            doShowBell(idxbell);
        }

        #endregion

        #endregion
    }
}
