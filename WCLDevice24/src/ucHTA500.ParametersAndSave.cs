/*
 * Moves device settings between the device, the form controls and the DeployDevice, UniShift and
 * UniBell tables, and sends or clears the mother-card fingerprint pair looked up in efz_fp. Each
 * device exchange first calls setDeviceComm to copy the link parameters into clDeviceInfo, opens a
 * channel through lnkComm, runs its commands in a fixed order and closes the channel; most
 * exchanges give up at the first failed command. Raw replies are kept in _eeShift, _eeBell,
 * _eeData, _eeTimeCal and _eeDaySave. obj510 decodes these buffers into dictionaries and
 * structures that fill the controls, and on save it re-encodes the controls back into the same
 * buffers. A timer can pass the current time to SetTime on each tick while it is switched on.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CommLibrary;
using MultiLanguage;
using SDKLibrary;
using SDKLibrary.CommunicateTools;
using EvbeVex;
using ClassLibraryGroup.DraromexUC;

namespace WCLDevice24
{
    public partial class ucHTA500 : ucHTA
    {
        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal, for example
        /// a'b becomes a''b. A null value stays null, and a null interpolates as empty text.
        /// </summary>
        private static string SqlText(string value)
        {
            return value?.Replace("'", "''");
        }


        /// <summary>
        /// Sends the two fingerprint templates stored for the mother card to the device. The card
        /// number is taken from uni2509_0001, so the TA parameters should be read or typed first.
        /// The link parameters are fetched fresh for this one call.
        /// </summary>
        private void MotherCardFP_Add_Btn_Click(object sender, EventArgs e)
        {
            if (_DeviceProfile == null)
                return;
            var optdevice = new ClassLibraryGroup.DraromexUC.CVN_DeviceEx();
            if (optdevice == null)
                return;
            string LinkInfo = string.Empty;
            int Node = -1, Timeout = -1;
            TryGetParameters(ref LinkInfo, ref Node, ref Timeout);

            // The mother card number in its box is the cardnum key into efz_fp. Only the first
            // matching row is used.
            string tsqlt = "select * from efz_fp where cardnum=?";
            DataSet ds2 = op.ExecuteQuery(tsqlt, new System.Data.OleDb.OleDbParameter("@cardnum", uni2509_0001.Text));

            // No row for the card number shows message 008 and nothing is sent to the device.
            if (ds2.Tables[0].Rows.Count <= 0)
            {
                ds2.Clear();
                MessageBox.Show(CommMsg.GetTextSTRINGS("008"));
                return;
            }

            // The row is read before ds2 is cleared, because clearing it drops these values.
            string fp11 = ds2.Tables[0].Rows[0]["FP11"].ToString();
            string fp21 = ds2.Tables[0].Rows[0]["FP21"].ToString();
            ds2.Clear();
            byte[] fpdata1 = null;
            // A hex string shorter than 772 characters counts as missing. Both templates must be
            // present, or the same 008 message is shown and the device is not contacted.
            if (!string.IsNullOrEmpty(fp11) && fp11.Length >= 772)
                fpdata1 = CommMsg.HexStrToBytes(fp11);
            byte[] fpdata2 = null;
            if (!string.IsNullOrEmpty(fp21) && fp21.Length >= 772)
                fpdata2 = CommMsg.HexStrToBytes(fp21);
            if (fpdata1 == null || fpdata2 == null)
            {
                MessageBox.Show(CommMsg.GetTextSTRINGS("008"));
            }
            else
            {
                // A return of 0 means success. Any other value is shown after the failure text, so
                // the user sees the device's error code.
                int ret_AddMC_Struck = CHTA_DLL.ModifiedMC_FP(LinkInfo, Node, Timeout, fpdata1, fpdata2, 5000, CHTA_DLL.IsAGC_Device(_DeviceProfile.DeviceProfile.Devicetype_id));
                if (ret_AddMC_Struck == 0)
                    CommMsg.Myinformation(HDLanguageResource.GetControlText(Name, "uc68E004", "OK"));
                else
                    CommMsg.Myinformation(
                        $"{HDLanguageResource.GetControlText(Name, "uc68E005", "Failure")}, {ret_AddMC_Struck}");
            }
        }

        /// <summary>
        /// Removes the mother-card fingerprint from the device at once, with no confirmation
        /// prompt. The result is shown the same way as in the add handler: OK on 0, otherwise the
        /// failure text and the code.
        /// </summary>
        private void MotherCardFP_Delete_Btn_Click(object sender, EventArgs e)
        {
            if (_DeviceProfile == null)
                return;
            string LinkInfo = string.Empty;
            int Node = -1, Timeout = -1;
            TryGetParameters(ref LinkInfo, ref Node, ref Timeout);
            int ret_DeleteMC_Struck = CHTA_DLL.DeleteMC_FP(LinkInfo, Node, Timeout, 5000, CHTA_DLL.IsAGC_Device(_DeviceProfile.DeviceProfile.Devicetype_id));
            if (ret_DeleteMC_Struck == 0)
                CommMsg.Myinformation(HDLanguageResource.GetControlText(Name, "uc68E004", "OK"));
            else
                CommMsg.Myinformation(
                    $"{HDLanguageResource.GetControlText(Name, "uc68E005", "Failure")}, {ret_DeleteMC_Struck}");
        }

        /// <summary>
        /// Refreshes clDeviceInfo from the current link parameters. Every channel opened in this
        /// class calls it first, so a change made to the parameters since the last exchange takes
        /// effect. The link text HID is mapped to the address HID:HTA-500, the node number becomes
        /// AddressExt as text, and the timeout value is stored in Nodeid.
        /// </summary>
        private void setDeviceComm()
        {
            string LinkInfo = string.Empty;
            int Node = -1, Timeout = -1;
            TryGetParameters(ref LinkInfo, ref Node, ref Timeout);

            clDeviceInfo.Address = LinkInfo == "HID" ? "HID:HTA-500" : LinkInfo;
            clDeviceInfo.AddressExt = Node.ToString();
            clDeviceInfo.Nodeid = Timeout;
        }

        private void button9_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Passes the local time to SetTime on each tick, but only while timer1 is enabled.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            SetTime(DateTime.Now);
        }

        /// <summary>
        /// Each click flips timer1, so the first click starts the periodic time push and the next
        /// one stops it.
        /// </summary>
        private void button9_Click_1(object sender, EventArgs e)
        {
            timer1.Enabled = !timer1.Enabled;
        }

        /// <summary>
        /// Reads the door, display, TA and time-calibration settings from the device into the
        /// controls and reports the result. Nothing happens when no device profile is loaded.
        /// </summary>
        private void tsbGetOtherParam_Click(object sender, EventArgs e)
        {
            base.Focus();
            if (_DeviceProfile == null)
                return;
            if (doGetOtherParam())
            {
                CommMsg.Myinformation(HDLanguageResource.GetControlText(Name, "uc68E006", "Read OK"));
            }
            else
            {
                CommMsg.Myinformation(
                    $"{CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E003")}, {""}");
            }
        }

        /// <summary>
        /// Runs four get commands on one channel in this order: door I/O, app type (0x2007), TA
        /// parameters (0x2509) and time calibration (0x2005). Each get sends a single zero byte
        /// from fundat. If any command fails, the channel is closed, the progress is reset and
        /// false is returned. Controls filled by the earlier successful steps keep their new
        /// values.
        /// </summary>
        private bool doGetOtherParam()
        {
            var re1 = true;
            var rdata = new byte[256];
            CommMsg.FillMemory(rdata, rdata.Length, 0);
            int rLength = 0;
            int funcode = -1;

            setDeviceComm();

            var fundat = new byte[10];
            int err1 = -1;
            uint handle = 0;
            err1 = lnkComm.doOpenChannel(clDeviceInfo.Address, clDeviceInfo.AddressExt, ref handle);
            // No channel was opened here, so there is nothing to close before returning.
            if (err1 != 0)
            {
                resetProgress();
                re1 = false;
                return re1;
            }

            clDeviceInfo.CommHandle = handle;

            var err2 = lnkComm.doUniCommnad(clDeviceInfo, UniCommandList.Cmd.C_GET_DOORIO, fundat, 1, rdata, ref rLength, ref funcode);
            if (err2 == 0)
            {
                // for hand-writing door shift
                Array.Resize(ref _eeShift, rLength);
                // _eeShift keeps the whole reply from offset 0. The set path later skips its first
                // two bytes and its last byte.
                Array.Copy(rdata, 0, _eeShift, 0, rLength);
                obj510.doGET_DOORIO2104(rdata, ref funcode);
                // The relay time is stored in tenths, so a device value of 35 shows as 3.5. The
                // save path multiplies it by 10 again.
                uni2103_0001.Value = Convert.ToDecimal(obj510.stUniDoorIO[0].iDoorRelay) / 10;
                // Values 0 and 1 select their own entries. Anything from 2 up, such as 0xFF,
                // selects entry 2, and on save entry 2 is written back as 0xFF.
                uni2103_0004.SelectedIndex = obj510.stUniDoorIO[0].iDoorPush < 2 ? obj510.stUniDoorIO[0].iDoorPush : 2;
                uni2103_0006.SelectedIndex = obj510.stUniDoorIO[0].iDoorSensor < 2 ? obj510.stUniDoorIO[0].iDoorSensor : 2;
            }
            //end for hand-writing door shift
            else
            {
                lnkComm.doCloseChannel(handle);
                resetProgress();
                re1 = false;
                return re1;
            }

            //0x2007
            err2 = lnkComm.doUniCommnad(clDeviceInfo, UniCommandList.Cmd.C_GET_APPTYPE, fundat, 1, rdata, ref rLength, ref funcode);
            if (err2 == 0)
            {
                Array.Resize(ref _eeBell, rLength);
                // The app-type reply is copied into _eeBell starting at offset 2 of rdata, so
                // _eeBell does not include the reply's first two bytes.
                Array.Copy(rdata, 2, _eeBell, 0, rLength);
                obj510.doGET_UIFORMAT2007(_eeBell, ref funcode);

                // A missing key or bad hex text stops filling the controls at that point. The read
                // still counts as a success, and the remaining controls keep their old state.
                try
                {
                    uni2007_0002_0.Checked = obj510.dicUI05["0002"] == "00";
                    uni2007_0002_1.Checked = obj510.dicUI05["0002"] == "01";
                    uni2007_0002_2.Checked = obj510.dicUI05["0002"] == "02";
                    uni2007_0003_0.Checked = obj510.dicUI05["0003"] == "00";
                    uni2007_0003_1.Checked = obj510.dicUI05["0003"] == "01";
                    uni2007_0003_2.Checked = obj510.dicUI05["0003"] == "02";
                    uni2007_0003_3.Checked = obj510.dicUI05["0003"] == "03";
                    uni2007_0003_4.Checked = obj510.dicUI05["0003"] == "04";
                    uni2007_0003_5.Checked = obj510.dicUI05["0003"] == "05";
                    // The value is hex text, for example 0A gives 10. Any value below 5 is shown
                    // as 10.
                    int mt = Convert.ToInt16(obj510.dicUI05["0006"], 16);
                    uni2007_0006.Value = mt < 5 ? 10 : mt;
                    uni2007_0004_0.Checked = obj510.dicUI05["0004"] == "00";
                    uni2007_0004_1.Checked = obj510.dicUI05["0004"] == "01";
                    uni2007_0007.Checked = obj510.dicUI05["0007"] == "01";
                    uni2007_0008.Checked = obj510.dicUI05["0008"] == "01";
                }
                catch
                {
                    // ignored
                }
            }
            else
            {
                lnkComm.doCloseChannel(handle);
                resetProgress();
                re1 = false;
                return re1;
            }

            // 0x2509
            err2 = lnkComm.doUniCommnad(clDeviceInfo, UniCommandList.Cmd.C_GET_TAPARAM, fundat, 1, rdata, ref rLength, ref funcode);
            if (err2 == 0)
            {
                // The raw reply is parsed first and then kept whole in _eeData. btnSave_Click_1
                // re-encodes it in place through doSET_TAPARAM2508.
                obj510.doGET_TAPARAM2509(rdata, rLength, ref funcode);
                Array.Resize(ref _eeData, rLength);
                Array.Copy(rdata, 0, _eeData, 0, rLength); // by assigned value for later saving
                // The 16-byte field is turned back into text. Null bytes become spaces, and then
                // every space is removed, including any inside the number.
                uni2509_0001.Text = CommMsg.ByteArrayToString(CommMsg.HexStrToBytes(obj510.dicTaParam["0001-16"])).Replace('\0', ' ').Replace(" ", "");
                uni2509_0002.SelectedIndex = Convert.ToInt16(obj510.dicTaParam["0011-1"]);
                uni2509_0003.SelectedIndex = Convert.ToInt16(obj510.dicTaParam["0012-1"]);
                uni2509_0004.SelectedIndex = Convert.ToInt16(obj510.dicTaParam["0013-1"]);
            }
            else
            {
                lnkComm.doCloseChannel(handle);
                resetProgress();
                re1 = false;
                return re1;
            }
            // 0x2005
            err2 = lnkComm.doUniCommnad(clDeviceInfo, UniCommandList.Cmd.C_GET_TIMECAL, fundat, 1, rdata, ref rLength, ref funcode);
            if (err2 == 0)
            {
                obj510.doGET_TIMECAL2005(rdata, ref funcode);
                Array.Resize(ref _eeTimeCal, rLength);
                Array.Copy(rdata, 0, _eeTimeCal, 0, rLength); // by assigned value for later saving
                uni2005_0001.Value = obj510.stUniTimeCal.iTimeHour;
                uni2005_0002.SelectedIndex = obj510.stUniTimeCal.iTimeAdjustSecond;
                // This is the only place where the successful path closes the channel. Every
                // failure branch closes it on its own.
                lnkComm.doCloseChannel(handle);
            }
            else
            {
                lnkComm.doCloseChannel(handle);
                resetProgress();
                re1 = false;
                return re1;
            }
            return re1;
        }

        /// <summary>
        /// Saves the settings to the database and then writes them to the device, reporting OK or
        /// failure. Nothing happens when no device profile is loaded.
        /// </summary>
        private void tsbSetOtherParam_Click(object sender, EventArgs e)
        {
            base.Focus();
            if (_DeviceProfile == null)
                return;
            if (tsbSetOtherParam_Click_1(sender, e))
            {
                CommMsg.Myinformation(HDLanguageResource.GetControlText(Name, "uc68E004", "OK"));
            }
            else
            {
                CommMsg.Myinformation(
                    $"{CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E005")}, {""}");
            }
        }

        /// <summary>
        /// Writes the door I/O, TA parameters (0x2508), app type (0x2006), time calibration
        /// (0x2004) and daylight saving (0x2503) in that order, all on one channel. The first
        /// command that fails closes the channel, resets the progress and returns false. The
        /// commands that were already sent stay applied on the device.
        /// </summary>
        private bool tsbSetOtherParam_Click_1(object sender, EventArgs e)
        {
            bool re1 = true;
            // Saves to the database first. This rebuilds _eeShift, _eeData, _eeBell, _eeTimeCal and _eeDaySave
            // from the controls, so the device receives exactly what was stored. Those buffers
            // need a prior read or load to have their expected length.
            btnSave_Click_1(sender, e);

            var rdata = new byte[256];
            CommMsg.FillMemory(rdata, rdata.Length, 0);
            int rLength = 0;
            int funcode = -1;

            setDeviceComm();

            var fundat = new byte[10];
            int err1 = -1;
            uint handle = 0;
            err1 = lnkComm.doOpenChannel(clDeviceInfo.Address, clDeviceInfo.AddressExt, ref handle);
            clDeviceInfo.CommHandle = handle;

            // The door I/O payload is _eeShift without its first two bytes and its last byte, so a
            // 10-byte buffer sends 7 bytes starting at index 2.
            Array.Resize(ref fundat, _eeShift.Length - 3);
            Array.Copy(_eeShift, 2, fundat, 0, _eeShift.Length - 3);
            var err2 = lnkComm.doUniCommnad(clDeviceInfo, UniCommandList.Cmd.C_SET_DOORIO, fundat, fundat.Length, rdata, ref rLength, ref funcode);
            // The second reply byte is the device's status. A nonzero status counts as a failure
            // even when the transport succeeded.
            if ((err2 != 0) | (rdata[1] != 0))
            {
                lnkComm.doCloseChannel(handle);
                resetProgress();
                re1 = false;
                return re1;
            }

            //0x2508
            Array.Resize(ref fundat, _eeData.Length - 2);
            Array.Copy(_eeData, 1, fundat, 0, _eeData.Length - 2);
            err2 = lnkComm.doUniCommnad(clDeviceInfo, UniCommandList.Cmd.C_SET_TAPARAM_Ontime, fundat, fundat.Length, rdata, ref rLength, ref funcode);
            if ((err2 != 0) | (rdata[1] != 0))
            {
                lnkComm.doCloseChannel(handle);
                resetProgress();
                re1 = false;
                return re1;
            }
            //0x2006

            fundat = new byte[_eeBell.Length];
            Array.Copy(_eeBell, 2, fundat, 0, _eeBell.Length - 2);
            // This second copy writes over the first one, so fundat ends up equal to _eeBell byte
            // for byte and the whole buffer is sent.
            Array.Copy(_eeBell, 0, fundat, 0, _eeBell.Length);
            err2 = lnkComm.doUniCommnad(clDeviceInfo, UniCommandList.Cmd.C_SET_APPTYPE, fundat, fundat.Length, rdata, ref rLength, ref funcode);
            if ((err2 != 0) | (rdata[1] != 0))
            {
                lnkComm.doCloseChannel(handle);
                resetProgress();
                re1 = false;
                return re1;
            }
            //0x2004
            fundat = new byte[_eeTimeCal.Length - 1];
            Array.Copy(_eeTimeCal, 1, fundat, 0, _eeTimeCal.Length - 1);
            err2 = lnkComm.doUniCommnad(clDeviceInfo, UniCommandList.Cmd.C_SET_TIMECAL, fundat, fundat.Length, rdata, ref rLength, ref funcode);
            if ((err2 != 0) | (rdata[1] != 0))
            {
                lnkComm.doCloseChannel(handle);
                resetProgress();
                re1 = false;
                return re1;
            }
            //0x2503
            if (!doSendDaySave())
            {
                lnkComm.doCloseChannel(handle);
                resetProgress();
                re1 = false;
                return re1;
            }
            lnkComm.doCloseChannel(handle);
            return re1;
        }

        /// <summary>
        /// Saves to the database only, without contacting the device, and then shows the save
        /// message.
        /// </summary>
        public override void btnSave_Click(object sender, EventArgs e)
        {
            btnSave_Click_1(sender, e);
            CommMsg.Myinformation(CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_schsetupMsg01"));
        }

        /// <summary>
        /// Rebuilds each device buffer from the controls through obj510 and stores it as hex in a
        /// DeployDevice column: EEData, Eebell, EeShift, EEAlarmTime and EEAnti. After that it
        /// rewrites the UniShift and UniBell rows of this device from obj510.dicHTAShift and
        /// dicHTABell. Every statement is keyed on the device profile's Objid.
        /// </summary>
        private void btnSave_Click_1(object sender, EventArgs e)
        {
            doSaveBell(idxbell);
            doSaveShift(idxshift);
            int funcode = 0;
            string Str0 = "00000000000000000000000000000000";
            string hex2 = CommMsg.Bytes2HexStr(_eeData, false);
            // The card number is hex-encoded, padded with zeros and cut to 32 hex digits, which is
            // 16 bytes. For example, AB becomes 4142 followed by 28 zeros.
            obj510.dicTaParam["0001-16"] = (CommMsg.Bytes2HexStr(CommMsg.StringToByteArray(uni2509_0001.Text), false) + Str0).Substring(0, 32);
            // Each selected index is written as two hex digits, for example 3 becomes 03.
            obj510.dicTaParam["0011-1"] = uni2509_0002.SelectedIndex.ToString("X2");
            obj510.dicTaParam["0012-1"] = uni2509_0003.SelectedIndex.ToString("X2");
            obj510.dicTaParam["0013-1"] = uni2509_0004.SelectedIndex.ToString("X2");
            obj510.doSET_TAPARAM2508(ref _eeData);
            hex2 = CommMsg.Bytes2HexStr(_eeData, false);
            op.ExecuteNoQuery(
                $"UPDATE DeployDevice SET EEData='{hex2}' WHERE DeployDevice_Id='{SqlText(_DeviceProfile.DeviceProfile.Objid)}'");

            //1.
            int flag = 0;
            // If several boxes are checked, the last checked one wins. If none is checked, the
            // value is 00.
            if (uni2007_0002_0.Checked)
                flag = 0x00;
            if (uni2007_0002_1.Checked)
                flag = 0x01;
            if (uni2007_0002_2.Checked)
                flag = 0x02;
            obj510.dicUI05["0002"] = flag.ToString("X2");
            flag = 0x00;
            if (uni2007_0003_0.Checked)
                flag = 0x00;
            if (uni2007_0003_1.Checked)
                flag = 0x01;
            if (uni2007_0003_2.Checked)
                flag = 0x02;
            if (uni2007_0003_3.Checked)
                flag = 0x03;
            if (uni2007_0003_4.Checked)
                flag = 0x04;
            if (uni2007_0003_5.Checked)
                flag = 0x05;
            obj510.dicUI05["0003"] = flag.ToString("X2");
            flag = 0x00;
            if (uni2007_0004_0.Checked)
                flag = 0x00;
            if (uni2007_0004_1.Checked)
                flag = 0x01;
            obj510.dicUI05["0004"] = flag.ToString("X2");
            // The value goes in as hex text, as the 2006 encoder reads it and the 2007 decoder
            // gives it back.
            obj510.dicUI05["0006"] = Convert.ToInt16(uni2007_0006.Value).ToString("X2");
            obj510.dicUI05["0007"] = uni2007_0007.Checked ? "01" : "00";
            obj510.dicUI05["0008"] = uni2007_0008.Checked ? "01" : "00";
            obj510.doSET_UIFORMAT2006(ref _eeBell);
            hex2 = CommMsg.Bytes2HexStr(_eeBell, false);
            op.ExecuteNoQuery(
                $"UPDATE DeployDevice SET Eebell='{hex2}' WHERE DeployDevice_Id='{SqlText(_DeviceProfile.DeviceProfile.Objid)}'");

            //2.
            if (obj510.stUniDoorIO == null)
                obj510.doGET_DOORIO2104(_eeShift, ref funcode);
            // This reverses the read scaling: 3.5 becomes 35. Entry 2 of the push and sensor lists
            // is written as 0xFF.
            obj510.stUniDoorIO[0].iDoorRelay = (int)(uni2103_0001.Value * 10);
            obj510.stUniDoorIO[0].iDoorPush = uni2103_0004.SelectedIndex == 2 ? 0xFF : uni2103_0004.SelectedIndex;
            obj510.stUniDoorIO[0].iDoorSensor = uni2103_0006.SelectedIndex == 2 ? 0xFF : uni2103_0006.SelectedIndex;
            _eeShift = obj510.doSET_DOORIO2103();
            hex2 = CommMsg.Bytes2HexStr(_eeShift, false);
            op.ExecuteNoQuery($"UPDATE DeployDevice SET EeShift='{hex2}' WHERE DeployDevice_Id='{SqlText(_DeviceProfile.DeviceProfile.Objid)}'");

            //3.
            doBuildDaySave();
            hex2 = CommMsg.Bytes2HexStr(_eeDaySave, false);
            op.ExecuteNoQuery(
                $"UPDATE DeployDevice SET EEAlarmTime='{hex2}' WHERE DeployDevice_Id='{SqlText(_DeviceProfile.DeviceProfile.Objid)}'");

            //Time calibration
            obj510.stUniTimeCal.iTimeHour = Convert.ToInt16(uni2005_0001.Value);
            obj510.stUniTimeCal.iTimeAdjustSecond = uni2005_0002.SelectedIndex;
            obj510.doSET_TIMECAL2004(ref _eeTimeCal);
            hex2 = CommMsg.Bytes2HexStr(_eeTimeCal, false);
            op.ExecuteNoQuery(
                $"UPDATE DeployDevice SET EEAnti='{hex2}' WHERE DeployDevice_Id='{SqlText(_DeviceProfile.DeviceProfile.Objid)}'");

            //UniShift
            string objid = SqlText(_DeviceProfile.DeviceProfile.Objid);
            // IsShiftExit holds a row count. Exactly 32 rows means the rows are updated in place
            // by Shift_No. Any other count, 0 for a new device included, deletes every row of the
            // device and inserts one row per dictionary entry.
            int IsShiftExit = (int)op.ExecuteScalar(
                $"SELECT COUNT(*) FROM UniShift WHERE DeployDevice_Id='{objid}'");
            if (IsShiftExit == 32)
            {
                var sqls = new System.Collections.ArrayList();
                foreach (var item in obj510.dicHTAShift)
                {
                    sqls.Add($"UPDATE UniShift set shift_time='{item.Value.sActionTime?.Replace("'", "''")}',shift_message='{item.Value.sDisplay?.Replace("'", "''")}' WHERE DeployDevice_Id='{objid}' and Shift_No={item.Key}");
                }

                // The whole list goes to ExecuteNoQuery in one call, with the flag set to true.
                op.ExecuteNoQuery(sqls, true);
            }
            else
            {
                string sql1 = $"DELETE FROM UniShift where DeployDevice_Id='{objid}'";
                op.ExecuteNoQuery(sql1);

                var sqlns = new System.Collections.ArrayList();
                foreach (var item in obj510.dicHTAShift)
                {
                    sqlns.Add(
                        $" insert into UniShift( DeployDevice_Id,Shift_No,shift_time,shift_message ) values ( '{objid}',{item.Key},'{item.Value.sActionTime?.Replace("'", "''")}','{item.Value.sDisplay?.Replace("'", "''")}' )");
                }

                op.ExecuteNoQuery(sqlns, true);
            }

            //Unibell
            IsShiftExit = (int)op.ExecuteScalar($"SELECT COUNT(*) FROM UniBell WHERE DeployDevice_Id='{objid}'");
            if (IsShiftExit == 32)
            {
                var sqls = new System.Collections.ArrayList();
                foreach (var item in obj510.dicHTABell)
                {
                    sqls.Add($"UPDATE UniBell set bell_time='{item.Value.sActionTime?.Replace("'", "''")}',bell_second='{item.Value.sActionMS?.Replace("'", "''")}',bell_w1='{item.Value.iW1}',bell_w2='{item.Value.iW2}',bell_w3='{item.Value.iW3}',bell_w4='{item.Value.iW4}',bell_w5='{item.Value.iW5}',bell_w6='{item.Value.iW6}',bell_w7='{item.Value.iW7}' WHERE DeployDevice_Id='{objid}' and Bell_No={item.Key}");
                }

                op.ExecuteNoQuery(sqls, true);
            }
            else
            {
                string sql1 = $"DELETE FROM UniBell where DeployDevice_Id='{objid}'";
                op.ExecuteNoQuery(sql1);

                var sqlns = new System.Collections.ArrayList();
                foreach (var item in obj510.dicHTABell)
                {
                    // bell_second is the length as the update above stores it: decimal text, -1
                    // for a bell with none.
                    string sqlui = $" insert into UniBell( DeployDevice_Id,Bell_No,bell_time,bell_second,bell_w1,bell_w2,bell_w3,bell_w4,bell_w5,bell_w6,bell_w7 ) values ( '{objid}',{item.Key},'{item.Value.sActionTime?.Replace("'", "''")}',{Convert.ToInt32(item.Value.sActionMS)},'{item.Value.iW1}','{item.Value.iW2}','{item.Value.iW3}','{item.Value.iW4}','{item.Value.iW5}','{item.Value.iW6}','{item.Value.iW7}' )";
                    sqlns.Add(sqlui);
                }

                op.ExecuteNoQuery(sqlns, true);
            }
        }

        /// <summary>Builds the daylight-saving block (2503) from the controls into _eeDaySave.</summary>
        private void doBuildDaySave()
        {
            // List index 0 gives mode 0. Any other choice gives the sub-list index plus 1, so
            // sub-index 0 gives 1 and sub-index 1 gives 2.
            int daySaveMode = 0;
            if (uni2504_0001.SelectedIndex != 0) //save all
                daySaveMode = uni2504_0001_1.SelectedIndex + 1;
            obj510.dicDaySave["0001-1"] = daySaveMode.ToString("X2");
            // Each date is stored as MMDDhhmm decimal text, for example 3 March at 02:00 becomes
            // 03020200.
            obj510.dicDaySave["0002-4"] = uni2504_0002_1.UI_Month.ToString("00") + uni2504_0002_1.UI_Day.ToString("00") + uni2504_0002_2.UI_Hour.ToString("00") + uni2504_0002_2.UI_Minute.ToString("00");
            obj510.dicDaySave["0006-4"] = uni2504_0006_1.UI_Month.ToString("00") + uni2504_0006_1.UI_Day.ToString("00") + uni2504_0006_2.UI_Hour.ToString("00") + uni2504_0006_2.UI_Minute.ToString("00");
            obj510.dicDaySave["000A-2"] = uni2504_000a.UI_Hour.ToString("00") + uni2504_000a.UI_Minute.ToString("00"); ;
            obj510.doSETDAYSAVE2503(ref _eeDaySave);
        }

        /// <summary>Sends _eeDaySave without its status byte (2503); true when the device takes it.</summary>
        private bool doSendDaySave()
        {
            // fundat is one byte shorter than _eeDaySave because the copy starts at index 1.
            byte[] rdata = new byte[256], fundat = new byte[_eeDaySave.Length - 1];
            int rLength = 0, funcode = -1;
            Array.Copy(_eeDaySave, 1, fundat, 0, fundat.Length);
            // Success needs both a zero transport result and a zero status byte in the reply.
            return lnkComm.doUniCommnad(clDeviceInfo, UniCommandList.Cmd.SETDAYSAVE, fundat, fundat.Length, rdata, ref rLength, ref funcode) == 0 && rdata[1] == 0;
        }

        /// <summary>
        /// Reads the daylight-saving, bell and shift tables from the device and reports the result.
        /// The progress is reset afterwards in every case.
        /// </summary>
        private void tsbGetShift_Click(object sender, EventArgs e)
        {
            base.Focus();
            if (_DeviceProfile == null)
                return;
            if (doGetShift())
            {
                CommMsg.Myinformation(HDLanguageResource.GetControlText(Name, "uc68E006", "Read OK"));
            }
            else
            {
                CommMsg.Myinformation(
                    $"{CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E003")}, {""}");
            }

            resetProgress();
        }

        /// <summary>
        /// Reads the daylight-saving block (0x2504) and then 32 siren entries and 32 shift entries,
        /// one command per entry. A failed daylight-saving read is skipped without failing the
        /// whole read. A failure in either loop ends that loop and makes the result false, but the
        /// shift loop still runs after a siren failure.
        /// </summary>
        private bool doGetShift()
        {
            var re1 = true;
            var rdata = new byte[256];
            CommMsg.FillMemory(rdata, rdata.Length, 0);
            int rLength = 0;
            int funcode = -1;

            setDeviceComm();

            var fundat = new byte[10];
            int err1 = -1;
            uint handle = 0;
            err1 = lnkComm.doOpenChannel(clDeviceInfo.Address, clDeviceInfo.AddressExt, ref handle);
            if (err1 != 0)
            {
                resetProgress();
                re1 = false;
                return re1;
            }

            clDeviceInfo.CommHandle = handle;
            //step 1
            toolStripProgressBar1.Maximum = 64;
            // The bar starts at 1 and rises by one per table entry, capped at Maximum. With 64
            // entries it reaches 64 after 63 steps.
            toolStripProgressBar1.Value = 1;
            //0x2504
            var err2 = lnkComm.doUniCommnad(clDeviceInfo, UniCommandList.Cmd.C_READ_DAYSAVE_TABLE, fundat, 1, rdata, ref rLength, ref funcode);
            if (err2 == 0)
            {
                // The reply is copied into the existing _eeDaySave without resizing it, so the
                // buffer must already be at least rLength bytes long.
                Array.Copy(rdata, 0, _eeDaySave, 0, rLength);
                obj510.doGETDAYSAVE2504(rdata, rLength, ref funcode);
                // Mode 0 selects main index 0. Mode 1 selects sub-index 0, and any other mode
                // selects sub-index 1. doBuildDaySave maps these choices back, so mode 2
                // round-trips as 2.
                uni2504_0001.SelectedIndex = Convert.ToInt16(obj510.dicDaySave["0001-1"]) == 0 ? 0 : 1;
                uni2504_0001_1.SelectedIndex = Convert.ToInt16(obj510.dicDaySave["0001-1"]) == 1 ? 0 : 1;
                // Each field is two decimal digits of the MMDDhhmm text: month, day, hour and
                // minute.
                uni2504_0002_1.UI_Month = Convert.ToInt16(obj510.dicDaySave["0002-4"].Substring(0, 2));
                uni2504_0002_1.UI_Day = Convert.ToInt16(obj510.dicDaySave["0002-4"].Substring(2, 2));
                uni2504_0002_2.UI_Hour = Convert.ToInt16(obj510.dicDaySave["0002-4"].Substring(4, 2));
                uni2504_0002_2.UI_Minute = Convert.ToInt16(obj510.dicDaySave["0002-4"].Substring(6, 2));
                uni2504_0006_1.UI_Month = Convert.ToInt16(obj510.dicDaySave["0006-4"].Substring(0, 2));
                uni2504_0006_1.UI_Day = Convert.ToInt16(obj510.dicDaySave["0006-4"].Substring(2, 2));
                uni2504_0006_2.UI_Hour = Convert.ToInt16(obj510.dicDaySave["0006-4"].Substring(4, 2));
                uni2504_0006_2.UI_Minute = Convert.ToInt16(obj510.dicDaySave["0006-4"].Substring(6, 2));

                uni2504_000a.UI_Hour = Convert.ToInt16(obj510.dicDaySave["0010-2"].Substring(0, 2));
                uni2504_000a.UI_Minute = Convert.ToInt16(obj510.dicDaySave["0010-2"].Substring(2, 2));
            }
            //for table value

            err2 = -1;
            for (int xi = 1; xi <= 32; xi++)
            {
                toolStripProgressBar1.Value += (toolStripProgressBar1.Value < toolStripProgressBar1.Maximum) ? 1 : 0;
                progressBar2.Value += (progressBar2.Value < progressBar2.Maximum) ? 1 : 0;
                //0x2502
                fundat = BitConverter.GetBytes(xi);
                err2 = lnkComm.doUniCommnad(clDeviceInfo, UniCommandList.Cmd.C_READ_SIREN_TABLE, fundat, 2, rdata, ref rLength, ref funcode);
                if (err2 == 0)
                {
                    obj510.doREADSIRENTABLE2502(rdata, rLength, xi, ref funcode);
                }
                else
                {
                    resetProgress();
                    re1 = false;
                    break;
                }
            }
            for (var i = 1; i <= 32; i++)
            {
                toolStripProgressBar1.Value += (toolStripProgressBar1.Value < toolStripProgressBar1.Maximum) ? 1 : 0;
                progressBar2.Value += (progressBar2.Value < progressBar2.Maximum) ? 1 : 0;
                //0x250C
                fundat = BitConverter.GetBytes(i);
                err2 = lnkComm.doUniCommnad(clDeviceInfo, UniCommandList.Cmd.C_READ_SHIFT_TABLE, fundat, 2, rdata, ref rLength, ref funcode);
                if (err2 == 0)
                {
                    obj510.doREADSHIFTTABLE2507(rdata, rLength, i, ref funcode);
                }
                else
                {
                    resetProgress();
                    re1 = false;
                    break;
                }
            }
            // The tables are shown even after a failed read, so entries that were read before the
            // failure still appear.
            lnkComm.doCloseChannel(handle);
            doShowShift(idxshift);
            doShowBell(idxbell);
            return re1;
        }
    }
}
