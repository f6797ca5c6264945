/*
 * Pushes attendance, shift, bell, door, administrator login, NTP and clock settings from this form
 * to a HAC990 device through obj990A, and records several of them in the DeployDevice table or
 * through _IAddToDatabase. Handlers that call obj990A directly first call GetOrInitalHAC990, then
 * report the outcome through EndSet and a localized message. The handlers share _DeviceProfile,
 * objAttend, objShift, objBell, objDoorIO, objAdmin and the lstCmd list that names which device
 * sections to read. Several handlers write local records before the device call and others only
 * after it succeeds, so a device failure can leave the database ahead of the device.
 */
using BusinessObjectAccess;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Timers;
using System.Windows.Forms;
using WCLAPIDevice;
using static WCLAPIDevice.CAdd2Db_HAC990;
using static HAC990APIClient.shifts.ShiftTime;
using static HAC990APIClient.attendance.AttendanceSetting;
using static HAC990APIClient.doorinfo.DoorInfoData;
using System.Collections.Concurrent;
using CommLibrary;
using HAC990APIClient;
using static HAC990APIClient.HAC990ApiClient;

using HAC990APIClient.eventcodes;
using Newtonsoft.Json;
using System.Net.NetworkInformation;

namespace FendaLin {
public partial class DeviceSettingsForm : ClassLibraryGroup.Forms.frmTemplate
{
    /// <summary>
    /// Local writes come first: MBLParam, the shift and bell records, and the EE_Bell and EE_Shift
    /// data. The device is then updated in three stages: attendance options, then shifts, then
    /// bells. Each stage stops the handler on failure, and nothing already saved locally is undone.
    /// </summary>
    private async void tsbSetTime_Click(object sender, EventArgs e)
    {
        this.Focus();
        if (_DeviceProfile == null) { return; }
        // Combo box indexes are stored as plain integers, so an empty selection is stored as -1.
        // The same indexes go into the device request below, so the database and the device get
        // identical values.
        objAttend.CardRecordOverride = cardRecordOverrideBox.SelectedIndex;
        objAttend.AutoRecoverShift = autoRecoverShiftBox.SelectedIndex;
        objAttend.FaceMatching = cbFaceMatch.SelectedIndex;
        string sSQL = " update  DeployDevice  set  MBLParam=?  where DeployDevice_Id=? ";
        System.Data.OleDb.OleDbParameter[] p = new System.Data.OleDb.OleDbParameter[] {
                 new System.Data.OleDb.OleDbParameter( ":0" , System.Data.OleDb.OleDbType.VarChar ) { Value = Newtonsoft.Json.JsonConvert.SerializeObject(objAttend) } ,
                 new System.Data.OleDb.OleDbParameter( ":1" , System.Data.OleDb.OleDbType.VarChar ) { Value = _DeviceProfile.DeviceProfile.Objid.ToString() }
        };
        dbOperation.ExecuteNoQuery(sSQL, p);
        // doSaveShift and doSaveBell run before objShift and objBell are serialized below.
        // Anything they write into those collections is therefore included in both the database
        // copy and the device upload.
        doSaveShift(idxshift);
        doSaveBell(idxbell);

        string sTemp = Newtonsoft.Json.JsonConvert.SerializeObject(objBell);
        _IAddToDatabase.SetEE_Bell(_DeviceProfile.DeviceProfile, sTemp);
        sTemp = Newtonsoft.Json.JsonConvert.SerializeObject(objShift);
        _IAddToDatabase.SetEE_Shift(_DeviceProfile.DeviceProfile, sTemp);

        GetOrInitalHAC990();

        var objRequest = new HAC990APIClient.attendance.AttendanceUpdateRequest
        {
            AutoRecoverShift = autoRecoverShiftBox.SelectedIndex,
            CardRecordOverride = cardRecordOverrideBox.SelectedIndex,
            FaceMatching = cbFaceMatch.SelectedIndex
        };
        ApiResponse<HAC990APIClient.attendance.AttendanceSetting> resp = await obj990A.UpdateAttendanceSetting(objRequest);

        if (!resp.Success)
        {
            EndSet(resp.Success);
            CommLibrary.CommMsg.Myinformation(string.Format("{0}, {1}", CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E005"), clHAC990Msg.GetHAC990ErrMsg(resp.Message)));
            return;
        }

        var objDelShift = new HAC990APIClient.shifts.ShiftDeleteRequest();
        objDelShift.ShiftIds = new List<string>();
        List<HAC990APIClient.shifts.ShiftRequest> objAddShift = new List<HAC990APIClient.shifts.ShiftRequest>();

        // Shift IDs "1" through "32" are always deleted, whatever objShift holds. The device ends
        // up with exactly the shifts re-added below, so a replace-all is done rather than a
        // per-slot update.
        for (int x = 1; x <= 32; x++) { objDelShift.ShiftIds.Add(x.ToString()); }

        foreach (HAC990APIClient.shifts.ShiftTime ss in objShift)
        {

            // A start time of "", "FFFF" or "  :" marks an unused slot. Such a shift is deleted
            // from the device by the batch above but not re-added.
            if ((ss.StartTime == "") || (ss.StartTime == "FFFF") || (ss.StartTime == "  :")) { continue; }

            HAC990APIClient.shifts.ShiftRequest newShift = new HAC990APIClient.shifts.ShiftRequest()
            {
                ShiftId = ss.ShiftId,
                StartTime = ss.StartTime,
                ShiftName = ss.ShiftName,
                ShiftCode = ss.ShiftCode
            };

            objAddShift.Add(newShift);


        }
        ApiResponse < HAC990APIClient.shifts.ShiftDeleteResponse > resp1 = await obj990A.DeleteShiftBatch(objDelShift);
        bool bFlag = resp1.Success;
        // Add is attempted only after a successful delete. If every slot was skipped, the device
        // is left with no shifts, and bFlag keeps the delete's result.
        if (bFlag && objAddShift.Count > 0)
        {
            ApiResponse<HAC990APIClient.shifts.ShiftBatchResponse> resp2Data = await obj990A.AddShiftBatch(objAddShift);
            bFlag = resp2Data.Success;
        }
        if (!bFlag)
        {
            EndSet(bFlag);
            CommLibrary.CommMsg.Myinformation(string.Format("{0}, {1}", CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E005"), clHAC990Msg.GetHAC990ErrMsg(resp1.Message)));
            return;
        }

        var objDelBell = new HAC990APIClient.belltimes.BellTimeDeleteRequest();
        objDelBell.BellTimeIds = new List<string>();
        List<HAC990APIClient.belltimes.BellTimeRequest> objAddBell = new List<HAC990APIClient.belltimes.BellTimeRequest>();

        // Bell time IDs 1 to 32 are cleared the same way, so only bells that pass the filters
        // below remain on the device.
        for (int x = 1; x <= 32; x++) { objDelBell.BellTimeIds.Add(x.ToString()); }

        foreach (HAC990APIClient.belltimes.BellTime bell in objBell)
        {
            // A bell is dropped when its duration is empty or "00:00", or its action time is
            // "FFFF" or "  :".
            if ((bell.Duration == "00:00") || (bell.Duration == "00:00") || (bell.Duration == "") || (bell.ActionTime == "FFFF") || (bell.ActionTime == "  :")) { continue; }
            // The weekday fields are summed, so a bell active on no day is also dropped. For
            // example, Mon=1 with the other days 0 gives 1, and the bell is kept.
            if (((bell.Mon + bell.Tue + bell.Wed + bell.Thu + bell.Fri + bell.Sat + bell.Sun) == 0)) { continue; }

            // If building a request throws, that bell is silently left out of objAddBell and the
            // loop goes on with the next one.
            try
            {
                var newBell = new HAC990APIClient.belltimes.BellTimeRequest()
                {
                    BellTimeId = bell.BellTimeId,
                    ActionTime = bell.ActionTime,
                    Duration = bell.Duration,
                    Mon = bell.Mon,
                    Tue = bell.Tue,
                    Wed = bell.Wed,
                    Thu = bell.Thu,
                    Fri = bell.Fri,
                    Sat = bell.Sat,
                    Sun = bell.Sun
                };

                objAddBell.Add(newBell);
            }
            catch { }
        }
        ApiResponse<HAC990APIClient.belltimes.BellTimeDeleteResponse> resp3 = await obj990A.DeleteBellTimeBatch(objDelBell);
        bFlag = resp3.Success;
        if (bFlag && objAddBell.Count > 0)
        {
            ApiResponse<HAC990APIClient.belltimes.BellTimeBatchResponse> resp4 = await obj990A.AddBellTimeBatch(objAddBell);
            bFlag = resp4.Success;
        }
        // EndSet gets the result of the last stage reached, which is the bell delete or the bell
        // add.
        EndSet(bFlag);
        if (!bFlag)
        {
            CommLibrary.CommMsg.Myinformation(string.Format("{0}, {1}", CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E005"), clHAC990Msg.GetHAC990ErrMsg(resp3.Message)));
        }
        else
        {
            CommLibrary.CommMsg.Myinformation(MultiLanguage.HDLanguageResource.GetControlText(this.Name, "uc68E004", "OK"));
        }
    }

    private void frmHAC990_Shown(object sender, EventArgs e)
    {
        Visible = true;
    }

    /// <summary>
    /// Asks GetDoorInfo for the relay, doorIo and doorControl sections, then restores the relay
    /// in/out selections from the database, independent of what the device returned.
    /// </summary>
    private async void tsbGetDoor_Click(object sender, EventArgs e)
    {
        if (_DeviceProfile == null) { return; }
        lstCmd.Clear();
        lstCmd.Add("relay");
        lstCmd.Add("doorIo");
        lstCmd.Add("doorControl");

        await GetDoorInfo(lstCmd);

        doloadInOut();
    }
    /// <summary>
    /// Expects _DeviceProfile to be set; tsbGetDoor_Click checks it before calling. Only the
    /// R0INOUT and R1INOUT columns of the selected row are used.
    /// </summary>
    private void doloadInOut()
    {
        var sSQL = " select EEData,EEBell,EEAnti,EEShift,EEMessage,EEContinue,EEPinTime,EEAlarmTime,Param1,R0INOUT,R1INOUT from DeployDevice  where DeployDevice_Id=? ";
        System.Data.OleDb.OleDbParameter[] p = new System.Data.OleDb.OleDbParameter[] {
                 new System.Data.OleDb.OleDbParameter( ":0" , System.Data.OleDb.OleDbType.VarChar ) { Value = _DeviceProfile.DeviceProfile.Objid.ToString() }
        };
        DataSet ds = dbOperation.ExecuteQuery(sSQL, p);
        try
        {
            // A missing row, a null or non-numeric value, or an index outside the combo box's
            // items throws. The catch then falls back to relay 0 = index 0 and relay 1 = index 1.
            relay0InOutBox.SelectedIndex = Convert.ToInt16(ds.Tables[0].Rows[0]["R0INOUT"].ToString());
            relay1InOutBox.SelectedIndex = Convert.ToInt16(ds.Tables[0].Rows[0]["R1INOUT"].ToString());
        }
        catch
        {
            relay0InOutBox.SelectedIndex = 0;
            relay1InOutBox.SelectedIndex = 1;
        }
    }

    private async void tsbSetDoor_Click(object sender, EventArgs e)
    {
        if (_DeviceProfile == null) { return; }
        // Save runs before the request is built, so objDoorIO's Relay, DoorIo and DoorControl are
        // read after it.
        Save();

        GetOrInitalHAC990();

        var systemRequest = new HAC990APIClient.doorinfo.DoorInfoUpdateRequest
        {
            Relay = objDoorIO.Relay,
            DoorIo = objDoorIO.DoorIo,
            DoorControl = objDoorIO.DoorControl
        };
        // Only door settings are sent. The result's payload is not used, only its Success flag and
        // Message.
        ApiResponse<HAC990APIClient.doorinfo.DoorInfoUpdateResult> resp = await obj990A.UpdateDoorInfo(systemRequest);

        EndSet(resp.Success);

        if (!resp.Success)
        {
            CommLibrary.CommMsg.Myinformation(string.Format("{0}, {1}", CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E005"), clHAC990Msg.GetHAC990ErrMsg(resp.Message)));
            return;
        }
        CommLibrary.CommMsg.Myinformation(MultiLanguage.HDLanguageResource.GetControlText(this.Name, "uc68E004", "OK"));

    }

    private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The Forms/UI language table is reloaded on every tab switch, replacing the shared
        // XmlHashtable.
        MultiLanguage.HDLanguageResource.XmlHashtable = MultiLanguage.HDLanguageResource.ReadResource("Forms", "UI");
    }

    /// <summary>
    /// Each relay combo is filled only when it is empty, so repeated calls never duplicate items.
    /// Each gets two entries, matching the indexes 0 and 1 used as defaults in doloadInOut.
    /// </summary>
    private void doloadcomb()
    {
        if (relay0InOutBox.Items.Count == 0)
        {
            relay0InOutBox.Items.Clear();
            relay0InOutBox.Items.Add(MultiLanguage.HDLanguageResource.GetControlText(this.Name, "f96019", "INOUT"));
            relay0InOutBox.Items.Add(MultiLanguage.HDLanguageResource.GetControlText(this.Name, "f96020", "INOUT"));
        }

        if (relay1InOutBox.Items.Count == 0)
        {
            relay1InOutBox.Items.Clear();
            relay1InOutBox.Items.Add(MultiLanguage.HDLanguageResource.GetControlText(this.Name, "f96019", "INOUT"));
            relay1InOutBox.Items.Add(MultiLanguage.HDLanguageResource.GetControlText(this.Name, "f96020", "INOUT"));
        }
    }

    /// <summary>
    /// The button toggles. When the fields are locked, it unlocks them; that needs the current
    /// password typed again unless both fields are empty. When they are unlocked, it saves: both
    /// fields must be non-empty, the password must be retyped, and the device must accept the new
    /// account before objAdmin and the database are updated and the fields are locked again.
    /// </summary>
    private async void btnSaveIDPW_Click(object sender, EventArgs e)
    {
        string sText = CommLibrary.CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_ucAPI_Message_01");
        string sText2 = CommLibrary.CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_ucAPI_Message_02");
        string sText3 = CommLibrary.CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_ucAPI_Message_03");
        string sText4 = CommLibrary.CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_ucAPI_Message_04");

        if (txtLoginID.Enabled == false)
        {
            //密碼是空白的不需要驗證
            if (txtLoginPW.Text == "" && txtLoginID.Text == "")
            {
                txtLoginID.Enabled = true;
                txtLoginPW.Enabled = true;
            }
            else
            {
                CommLibrary.clInputBoxDialog dialog = new CommLibrary.clInputBoxDialog(sText, sText2, true);

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    string result = dialog.InputText;
                    // The typed text is compared case-sensitively with the password box's current
                    // content, not with objAdmin.pwd.
                    if (result == txtLoginPW.Text)
                    {
                        txtLoginID.Enabled = true;
                        txtLoginPW.Enabled = true;
                    }
                    else
                    {
                        //彈出提示解鎖密碼輸入錯誤，解鎖失敗
                        MessageBox.Show(sText4);
                    }
                }
            }
        }
        else
        {
            // Trim is used only for this emptiness check, so whitespace-only input is refused,
            // while the untrimmed text is what gets sent and stored.
            if (txtLoginPW.Text.Trim() == "" || txtLoginID.Text.Trim() == "")
            {
                MessageBox.Show(CommLibrary.CommMsg.GetUniqueText("APP_PelreVikV4_StringResource_String_STR_PelreVik_060"), CommLibrary.CommMsg.GetUniqueText("APP_PelreVikV4_StringResource_String_STR_PelreVik_036"));
                return;
            }
            CommLibrary.clInputBoxDialog dialog = new CommLibrary.clInputBoxDialog(sText, sText3, true);

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                string result = dialog.InputText;
                if (result == txtLoginPW.Text)
                {
                    GetOrInitalHAC990();

                    var systemRequest = new HAC990APIClient.systeminfo.SystemInfoUpdate
                    {
                        UpdateUser = new HAC990APIClient.systeminfo.UpdateUserUpdate
                        {
                            Account = txtLoginID.Text,
                            Pwd = txtLoginPW.Text
                        }
                    };
                    ApiResponse<HAC990APIClient.systeminfo.DeviceInfoUpdateResponse> resp = await obj990A.UpdateSystemInfo(systemRequest);

                    EndSet(resp.Success);

                    if (!resp.Success)
                    {
                        CommLibrary.CommMsg.Myinformation(string.Format("{0}, {1}", CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E003"), clHAC990Msg.GetHAC990ErrMsg(resp.Message)));
                        return;
                    }
                    CommLibrary.CommMsg.Myinformation(MultiLanguage.HDLanguageResource.GetControlText(this.Name, "uc68E004", "OK"));
                    // objAdmin changes only after the device accepted the account, so a later
                    // cancel restores the last accepted login.
                    objAdmin.userID = txtLoginID.Text;
                    objAdmin.pwd = txtLoginPW.Text;
                    string sTemp = Newtonsoft.Json.JsonConvert.SerializeObject(objAdmin);
                    _IAddToDatabase.SetUPWParam_Data(_DeviceProfile.DeviceProfile, sTemp);
                }
                else { MessageBox.Show(sText4); return; }
            }
            else
            {
                // Cancelling the confirmation discards the edits by reloading objAdmin, then falls
                // through to lock the fields.
                txtLoginID.Text = objAdmin.userID;
                txtLoginPW.Text = objAdmin.pwd;
            }
            // Reached after a successful save or a cancel. A device failure or a wrong password
            // returns earlier and leaves the fields editable.
            txtLoginID.Enabled = false;
            txtLoginPW.Enabled = false;
        }
        return;
    }
    /// <summary>
    /// Fetches the device's English event codes and turns each key/value pair into one text line.
    /// For example, key "5" with value "Open" becomes "{API.5,5,0,Open,0 }". On failure
    /// sNewEventCode stays empty, so the text box is cleared.
    /// </summary>
    private async void btnSyncEventCode_ClickAsync(object sender, EventArgs e)
    {
        GetOrInitalHAC990();
        string sLang = "en";
        string sNewEventCode = string.Empty;

        ApiResponse<EventCodeData> resp = await obj990A.GetEventCode(sLang);
        if (resp.Success)
        {
            foreach (Dictionary<string, string> dict in resp.Data.EventCodes)
            {
                foreach (KeyValuePair<string, string> kv in dict)
                {
                    Console.WriteLine("Key=" + kv.Key + ", Value=" + kv.Value);

                    sNewEventCode = sNewEventCode + "{API." + kv.Key + "," + kv.Key + ",0," + kv.Value + ",0 }\r\n";
                }
            }
        }
        txtEventCode.Text = sNewEventCode;
        EndSet(resp.Success);

    }
    private void LoadTimeZone()
    {
        cbNTPZone.Items.Clear();

        // The zone list is bound as the data source, which is why Items is cleared first: a bound
        // combo cannot also hold manual items.
        List<TimeZoneInfo> sortedZones = TimeZoneInfo.GetSystemTimeZones().ToList();

        cbNTPZone.DisplayMember = "Display";
        cbNTPZone.ValueMember = "Id";
        cbNTPZone.DataSource = sortedZones;
    }

    /// <summary>
    /// The time zone sent is the text of txtTimeZone, not the cbNTPZone selection. The checkbox
    /// maps to the strings "enabled" or "disabled".
    /// </summary>
    private async void btnSetNTP_Click(object sender, EventArgs e)
    {
        GetOrInitalHAC990();
        var systemRequest = new HAC990APIClient.systeminfo.SystemInfoUpdate
        {
            GetNtpServer = new HAC990APIClient.systeminfo.GetNtpServer
            {
                Action = (chkNTPSync.Checked ? "enabled" : "disabled"),
                NtpServer = txtNTPServer.Text,
                Timezone = txtTimeZone.Text
            }
        };
        ApiResponse<HAC990APIClient.systeminfo.DeviceInfoUpdateResponse> resp = await obj990A.UpdateSystemInfo(systemRequest);

        EndSet(resp.Success);

        if (!resp.Success)
        {
            CommLibrary.CommMsg.Myinformation(string.Format("{0}, {1}", CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E003"), clHAC990Msg.GetHAC990ErrMsg(resp.Message)));
            return;
        }
        CommLibrary.CommMsg.Myinformation(MultiLanguage.HDLanguageResource.GetControlText(this.Name, "uc68E004", "OK"));

        // Only after the device accepts the settings is the NTP part serialized to JSON and stored
        // through SetEE_Holiday.
        string sTemp = Newtonsoft.Json.JsonConvert.SerializeObject(systemRequest.GetNtpServer);
        _IAddToDatabase.SetEE_Holiday(_DeviceProfile.DeviceProfile, sTemp);


    }
    /// <summary>
    /// The value field for input 2 is editable only in mode index 1; every other mode disables it.
    /// </summary>
    private void uni2104_02_0_SelectedIndexChanged(object sender, EventArgs e)
    { input2ValueUpDown.Enabled = (input2ModeBox.SelectedIndex == 1); }

    /// <summary>
    /// For input 3 the value field is enabled only at mode index 2.
    /// </summary>
    private void uni2104_03_0_SelectedIndexChanged(object sender, EventArgs e)
    { input3ValueUpDown.Enabled = (input3ModeBox.SelectedIndex == 2); }

    /// <summary>
    /// Reads only the sysInfo section through GetDeviceInfo.
    /// </summary>
    private async void btnDateTime_Click(object sender, EventArgs e)
    {
        lstCmd.Clear();
        lstCmd.Add("sysInfo");
        await GetDeviceInfo(lstCmd);
    }

    /// <summary>
    /// Sends the picker's date and time as the device clock. On success, sysInfo is read back so
    /// the form shows what the device now reports.
    /// </summary>
    private async void btnMyDateTime_Click(object sender, EventArgs e)
    {
        GetOrInitalHAC990();

        var systemRequest = new HAC990APIClient.systeminfo.SystemInfoUpdate
        {
            SysInfo = new HAC990APIClient.systeminfo.SysInfo
            {
                DateTime = (dtDevcieTime.Value)
            }
        };
        ApiResponse<HAC990APIClient.systeminfo.DeviceInfoUpdateResponse> resp = await obj990A.UpdateSystemInfo(systemRequest);

        EndSet(resp.Success);

        if (!resp.Success)
        {
            CommLibrary.CommMsg.Myinformation(string.Format("{0}, {1}", CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E003"), clHAC990Msg.GetHAC990ErrMsg(resp.Message)));
        }
        else
        {
            lstCmd.Clear();
            lstCmd.Add("sysInfo");
            await GetDeviceInfo(lstCmd);
        }


    }

    /// <summary>
    /// Uses the PC's local time at the moment the request is built. Any delay before the device
    /// applies it is not corrected. On success, sysInfo is re-read as in btnMyDateTime_Click.
    /// </summary>
    private async void btnPcDateTime_Click(object sender, EventArgs e)
    {
        GetOrInitalHAC990();

        var systemRequest = new HAC990APIClient.systeminfo.SystemInfoUpdate
        {
            SysInfo = new HAC990APIClient.systeminfo.SysInfo
            {
                DateTime = (DateTime.Now)
            }
        };
        ApiResponse<HAC990APIClient.systeminfo.DeviceInfoUpdateResponse> resp = await obj990A.UpdateSystemInfo(systemRequest);

        EndSet(resp.Success);

        if (!resp.Success)
        {
            CommLibrary.CommMsg.Myinformation(string.Format("{0}, {1}", CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E003"), clHAC990Msg.GetHAC990ErrMsg(resp.Message)));
        }
        else
        {
            lstCmd.Clear();
            lstCmd.Add("sysInfo");
            await GetDeviceInfo(lstCmd);
        }
    }

    /// <summary> 
    /// 清除任何使用中的資源。
    /// </summary>
    /// <param name="disposing">如果應該處置受控資源則為 true，否則為 false。</param>
    protected override void Dispose(bool disposing)
    {
        // components holds designer-created components and is null when none were created, hence
        // the check.
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
}
}
