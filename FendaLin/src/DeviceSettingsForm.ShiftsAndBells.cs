/*
 * Loads a device's shift and bell schedules, attendance settings, system info and door info from
 * an HAC990 device over its HTTP API, and moves shift and bell rows between the form's editors and
 * the in-memory lists objShift and objBell. The editors show one page of eight slots, and a page
 * index idx maps to record ids idx*8+1 through idx*8+8. The doShow* methods copy records into the
 * controls, and the doSave* methods copy them back, so the current page should be saved before
 * idxshift or idxbell changes. Every device call goes through GetOrInitalHAC990 first and EndSet
 * afterwards: the first disables the tabs and builds the shared client, and the second re-enables
 * the tabs and drops the client after a failure. Results that are read back are stored as JSON in
 * the local database and shown in the form.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Linq;

using BusinessObjectAccess;
using ClassLibraryGroup.TreeNodes;

using ClassLibraryGroup.Forms;

using CommLibrary;


using WCLAPIDevice;
using Newtonsoft.Json;
using System.Collections.Generic;
using HAC990APIClient;
using System.Threading.Tasks;
using HAC990APIClient.attendance;
using HAC990APIClient.systeminfo;

using HAC990APIClient.shifts;
using HAC990APIClient.belltimes;

namespace FendaLin
{
	public partial class DeviceSettingsForm : frmTemplate
	{
        /// <summary>
        /// Writes the eight shift editors of page idx back into objShift, replacing the records
        /// with ids idx*8+1 to idx*8+8. A slot that is unchecked or has no start time ends up with
        /// no record, so it is removed from the list. Any exception is swallowed by the outer
        /// catch, which also stops the remaining slots.
        /// </summary>
        void doSaveShift(int idx)
        {
            try
            {
              int start = 0;

              // For example, idx 1 gives ids 9 to 16, and these ids are paired with editor
              // controls suffixed 1 to 8 through showIdx.
              start = idx * 8 + 1;
              int showIdx = 0;
              for (int i = start; i < start + 8; i++)
              {
                    showIdx++;
                    ShiftTime item = new ShiftTime();
                    item.ShiftId = i.ToString();
                    try
                    {
                        // The old record is removed before any check is made, so skipping a slot
                        // later through continue deletes that shift instead of leaving it
                        // unchanged.
                        ShiftTime olditem = objShift.FirstOrDefault(x => x.ShiftId == i.ToString());
                        if (olditem != null) objShift.Remove(olditem);
                    }
                    catch
                    {
                    }
                    Control[] cbShift = Controls.Find("cbShift" + showIdx.ToString(), true);
                    if (cbShift.Length == 1)
                    {
                        if (!((CheckBox)cbShift[0]).Checked) continue;
                    }

                    Control[] mcSt = Controls.Find("mShift" + showIdx.ToString(), true);
                    if (cbShift.Length == 1)
                    {
                      // "FFFF" is the value used for "no start time" here, and doShowShift turns
                      // it back into an empty mask.
                      if (((MaskedTextBox)mcSt[0]).Text.Length == 0) item.StartTime = "FFFF";
                      else
                      {
                          item.StartTime = ((MaskedTextBox)mcSt[0]).Text;
                          if (item.StartTime.Trim().Length == 0) item.StartTime = "FFFF";
                      }
                    }

                    Control[] drclass = Controls.Find("txtShift" + showIdx.ToString(), true);
                    if (drclass.Length == 1)
                    {
                      item.ShiftName = ((TextBox)drclass[0]).Text.Trim();
                    }
                    Control[] udClass = Controls.Find("ndShift" + showIdx.ToString(), true);
                    if (udClass.Length == 1)
                    {
                      item.ShiftCode = ((NumericUpDown)udClass[0]).Value.ToString();
                    }
                    // An empty string, "FFFF" and "  :" are all treated as no time, so the slot is
                    // left out and its id stays removed.
                    if (item.StartTime == "" || item.StartTime == "FFFF"  || item.StartTime == "  :")
                      continue;
                    objShift.Add(item);

                }
            }
            catch 
            {
            }

        }
        /// <summary>
        /// Writes the eight bell editors of page idx back into objBell, using the same id range and
        /// remove-then-re-add rule as doSaveShift. A bell is stored only if its slot is checked, it
        /// has an action time, its duration is not zero and at least one weekday is ticked.
        /// </summary>
        void doSaveBell(int idx)
        {
            try
            {
              int start = 0;

              start = idx * 8 + 1;
              int showIdx = 0;
              for (int i = start; i < start + 8; i++)
              {
                    showIdx++;
                    BellTime item = new BellTime();
                    item.BellTimeId = i.ToString();
                    try
                    {
                        BellTime olditem = objBell.FirstOrDefault(x => x.BellTimeId == i.ToString());
                        if (olditem != null) objBell.Remove(olditem);
                    }
                    catch
                    {
                    }
                    Control[] cbShift = Controls.Find("cbBell" + showIdx.ToString(), true);
                    if (cbShift.Length == 1)
                    {
                        if (!((CheckBox)cbShift[0]).Checked) continue;
                    }

                    Control[] mcSt = Controls.Find("mBell" + showIdx.ToString(), true);
                    if (mcSt.Length == 1)
                    {
                       item.ActionTime = ((MaskedTextBox)mcSt[0]).Text;
                       if (item.ActionTime.Trim() == "") item.ActionTime = "FFFF";
                    }

                    Control[] nDur = Controls.Find("nBell" + showIdx.ToString(), true);
                    if (nDur.Length == 1)
                    {
                       // The NumericUpDown holds minutes and is stored as zero-padded "HH:MM". For
                       // example, 90 gives "01:30" and 5 gives "00:05".
                       int iMin = Convert.ToInt32(((NumericUpDown)nDur[0]).Value);
                       item.Duration = (iMin / 60).ToString("D2") + ":" + (iMin % 60).ToString("D2");
                    }

                    // Weekday boxes are named cbbell + slot + day digit, where digit 1 is Monday
                    // and digit 7 is Sunday, so slot 3 Friday is "cbbell35". Each day is stored as
                    // 1 or 0.
                    Control[] cbMon = Controls.Find("cbbell" + showIdx.ToString() + "1", true);
                    if (cbMon.Length == 1)
                    {
                      item.Mon = ((CheckBox)cbMon[0]).Checked ? 1 : 0;
                    }
                    Control[] cbTue = Controls.Find("cbbell" + showIdx.ToString() + "2", true);
                    if (cbTue.Length == 1)
                    {
                      item.Tue = ((CheckBox)cbTue[0]).Checked ? 1 : 0;
                    }
                    Control[] cbWed = Controls.Find("cbbell" + showIdx.ToString() + "3", true);
                    if (cbWed.Length == 1)
                    {
                      item.Wed = ((CheckBox)cbWed[0]).Checked ? 1 : 0;
                    }
                    Control[] cbThu = Controls.Find("cbbell" + showIdx.ToString() + "4", true);
                    if (cbThu.Length == 1)
                    {
                      item.Thu = ((CheckBox)cbThu[0]).Checked ? 1 : 0;
                    }
                    Control[] cbFri = Controls.Find("cbbell" + showIdx.ToString() + "5", true);
                    if (cbFri.Length == 1)
                    {
                      item.Fri = ((CheckBox)cbFri[0]).Checked ? 1 : 0;
                    }
                    Control[] cbSat = Controls.Find("cbbell" + showIdx.ToString() + "6", true);
                    if (cbSat.Length == 1)
                    {
                      item.Sat = ((CheckBox)cbSat[0]).Checked ? 1 : 0;
                    }
                    Control[] cbSun = Controls.Find("cbbell" + showIdx.ToString() + "7", true);
                    if (cbSun.Length == 1)
                    {
                      item.Sun = ((CheckBox)cbSun[0]).Checked ? 1 : 0;
                    }

                    // A zero or missing duration, or a missing action time, drops the slot. The id
                    // was already removed above, so that bell is deleted.
                    if (item.Duration == "00:00" || item.Duration == "00:00" || item.Duration == "" || item.ActionTime == "FFFF" || item.ActionTime == "  :")
                      continue;
                    // A bell that rings on no weekday is also dropped.
                    if (item.Mon + item.Tue + item.Wed + item.Thu + item.Fri + item.Sat + item.Sun == 0)
                      continue;
                    objBell.Add(item);

                }
            }
            catch 
            {
            }

        }
        /// <summary>
        /// Fills the eight shift editors of page idx from objShift. Ids with no record show an
        /// empty time, an empty name and code 1, and the slot checkbox is ticked only when a start
        /// time exists.
        /// </summary>
        void doShowShift(int idx)
        {
            try
            {
              int start = 0;

              start = idx * 8 + 1;
              int showIdx = 1;
              for (int i = start; i < start + 8; i++)
              {
                    // The default record uses the same "FFFF" no-time value that doSaveShift
                    // writes, so empty slots show the same way after a save and reload.
                    ShiftTime item = objShift.FirstOrDefault(x => x.ShiftId == i.ToString());
                    if (item == null)
                    {
                      item = new ShiftTime();
                      item.StartTime = "FFFF";
                      item.ShiftName = "";
                      item.ShiftCode = "1";
                    }
                    // The checkbox caption shows the record id, for example 9 to 16 on page 1, and
                    // the checkbox is cleared before it is set again from the time below.
                    Control[] cbShift = Controls.Find("cbShift" + showIdx.ToString(), true);
                    if (cbShift.Length == 1)
                    {
                        ((CheckBox)cbShift[0]).Text = i.ToString();
                        ((CheckBox)cbShift[0]).Checked = false;
                    }

                    Control[] mcSt = Controls.Find("mShift" + showIdx.ToString(), true);
                    if (cbShift.Length == 1)
                    {
                      ((MaskedTextBox)mcSt[0]).Text = item.StartTime == "FFFF"? "  :" : item.StartTime;
                      // The checkbox follows whether a time is present, so doSaveShift will keep
                      // this slot on the next save only if it still has a time.
                      if (((MaskedTextBox)mcSt[0]).Text != "  :")
                      {
                        ((CheckBox)cbShift[0]).Checked = true;  
                      }
                      else
                      {
                        ((CheckBox)cbShift[0]).Checked = false;  
                      }
                    }

                    Control[] drclass = Controls.Find("txtShift" + showIdx.ToString(), true);
                    if (drclass.Length == 1)
                    {
                        ((TextBox)drclass[0]).Text = item.ShiftName.ToString().Trim(); 
                    }
                    // ShiftCode is parsed with Convert.ToInt16. A non-numeric code, or one outside
                    // the control's range, throws, and the outer catch then ends the loop for the
                    // remaining slots.
                    Control[] udClass = Controls.Find("ndShift" + showIdx.ToString(), true);
                    if (udClass.Length == 1)
                    {
                        ((NumericUpDown)udClass[0]).Value = Convert.ToInt16(item.ShiftCode); 
                    }
                    showIdx++;
                }
            }
            catch 
            {
            }

        }
        /// <summary>
        /// Fills the eight bell editors of page idx from objBell. It shows each bell's time, its
        /// duration in minutes and, for checked slots, its weekdays, and it clears the weekdays of
        /// unchecked slots.
        /// </summary>
        void doShowBell(int idx)
        {
            try
            {
              int start = 0;

              start = idx * 8 + 1;
              int showIdx = 1;
              for (int i = start; i < start + 8; i++)
              {
                     BellTime item = objBell.FirstOrDefault(x => x.BellTimeId == i.ToString());
                     if (item == null)
                     {
                        item = new BellTime();
                        // A missing bell gets no time and duration "0". The parse below then
                        // yields 0 minutes, either directly or through its catch.
                        item.ActionTime = "FFFF";
                        item.Duration = "0";
                     }
                    Control[] cbBell = Controls.Find("cbBell" + showIdx.ToString(), true);
                    if (cbBell.Length == 1)
                    {
                        ((CheckBox)cbBell[0]).Text = i.ToString();
                        ((CheckBox)cbBell[0]).Checked = false;
                    }

                    // The slot checkbox is set from the resulting mask text, so a bell with a time
                    // appears checked.
                    Control[] mcSt = Controls.Find("mBell" + showIdx.ToString(), true);
                    if (mcSt.Length == 1)
                    {
                      ((MaskedTextBox)mcSt[0]).Text = item.ActionTime == "FFFF"? ":" : item.ActionTime;
                      if (((MaskedTextBox)mcSt[0]).Text != "  :")
                      {
                        ((CheckBox)cbBell[0]).Checked = true;  
                      }
                      else
                      {
                        ((CheckBox)cbBell[0]).Checked = false;  
                      }
                    }

                    Control[] nDur= Controls.Find("nBell" + showIdx.ToString(), true);
                    if (nDur.Length == 1)
                    {
                        try
                        {
                           // Duration "HH:MM" is made into a time of day and turned back into
                           // minutes. For example, "01:30" becomes "01:30:00", which is 1*60+30 =
                           // 90.
                           DateTime dr = Convert.ToDateTime(item.Duration+":00"); 
                           ((NumericUpDown)nDur[0]).Value = dr.Hour * 60 + dr.Minute;
                        }
                        catch
                        {
                            ((NumericUpDown)nDur[0]).Value = 0;
                        }
                    }
                    // Weekday boxes are shown only for checked slots, so an empty slot never shows
                    // leftover days from the page shown before.
                    if (((CheckBox)cbBell[0]).Checked)
                    {
                      doShowBellWeek(item, showIdx);
                    }
                    else
                    {
                      doClearBellWeek(showIdx);
                    }
                    showIdx++;
                }
            }
            catch 
            {
            }
        }

        /// <summary>
        /// Clears the seven weekday checkboxes of the bell slot ishowidx, using digits 1 (Monday)
        /// to 7 (Sunday). Controls that are missing are skipped.
        /// </summary>
        void doClearBellWeek(int ishowidx)
        {
            Control[] cbMon = Controls.Find("cbbell" + ishowidx.ToString() + "1", true);
            if (cbMon.Length == 1)
            {
              ((CheckBox)cbMon[0]).Checked = false;
            }
            Control[] cbTue = Controls.Find("cbbell" + ishowidx.ToString() + "2", true);
            if (cbTue.Length == 1)
            {
              ((CheckBox)cbTue[0]).Checked = false;
            }
            Control[] cbWed = Controls.Find("cbbell" + ishowidx.ToString() + "3", true);
            if (cbWed.Length == 1)
            {
              ((CheckBox)cbWed[0]).Checked = false;
            }
            Control[] cbThu = Controls.Find("cbbell" + ishowidx.ToString() + "4", true);
            if (cbThu.Length == 1)
            {
              ((CheckBox)cbThu[0]).Checked = false;
            }
            Control[] cbFri = Controls.Find("cbbell" + ishowidx.ToString() + "5", true);
            if (cbFri.Length == 1)
            {
              ((CheckBox)cbFri[0]).Checked = false;
            }
            Control[] cbSat = Controls.Find("cbbell" + ishowidx.ToString() + "6", true);
            if (cbSat.Length == 1)
            {
              ((CheckBox)cbSat[0]).Checked = false;
            }
            Control[] cbSun = Controls.Find("cbbell" + ishowidx.ToString() + "7", true);
            if (cbSun.Length == 1)
            {
              ((CheckBox)cbSun[0]).Checked = false;
            }
        }

        /// <summary>
        /// Sets the seven weekday checkboxes of slot ishowidx from item. Only a stored value of
        /// exactly 1 ticks a box.
        /// </summary>
        void doShowBellWeek(BellTime item, int ishowidx)
        {
            Control[] cbMon = Controls.Find("cbbell" + ishowidx.ToString() + "1", true);
            if (cbMon.Length == 1)
            {
              ((CheckBox)cbMon[0]).Checked = (item.Mon == 1);
            }
            Control[] cbTue = Controls.Find("cbbell" + ishowidx.ToString() + "2", true);
            if (cbTue.Length == 1)
            {
              ((CheckBox)cbTue[0]).Checked = (item.Tue == 1);
            }
            Control[] cbWed = Controls.Find("cbbell" + ishowidx.ToString() + "3", true);
            if (cbWed.Length == 1)
            {
              ((CheckBox)cbWed[0]).Checked = (item.Wed == 1);
            }
            Control[] cbThu = Controls.Find("cbbell" + ishowidx.ToString() + "4", true);
            if (cbThu.Length == 1)
            {
              ((CheckBox)cbThu[0]).Checked = (item.Thu == 1);
            }
            Control[] cbFri = Controls.Find("cbbell" + ishowidx.ToString() + "5", true);
            if (cbFri.Length == 1)
            {
              ((CheckBox)cbFri[0]).Checked = (item.Fri == 1);
            }
            Control[] cbSat = Controls.Find("cbbell" + ishowidx.ToString() + "6", true);
            if (cbSat.Length == 1)
            {
              ((CheckBox)cbSat[0]).Checked = (item.Sat == 1);
            }
            Control[] cbSun = Controls.Find("cbbell" + ishowidx.ToString() + "7", true);
            if (cbSun.Length == 1)
            {
              ((CheckBox)cbSun[0]).Checked = (item.Sun == 1);
            }
        }
        /// <summary>
        /// Disables the tab control and shows a wait cursor for the coming request, and builds the
        /// shared HAC990 client if none exists yet. Every path that calls this must later call
        /// EndSet, or the tabs stay disabled.
        /// </summary>
        void GetOrInitalHAC990()
        {
            this.Cursor = Cursors.WaitCursor;
            tabControl1.Enabled = false;
            if (obj990A == null)
            {
                string ptPort = _DeviceProfile.DeviceProfile.Ip_port;
                // The configured port is ignored, and the client always connects on port 5500.
                if (ptPort != "5500")
                    ptPort = "5500";
                if (objAdmin == null) objAdmin = new sCmd_admin();
                // Credentials are taken from the login text boxes only when objAdmin has no user
                // ID or password yet. Later edits to those boxes are not used while objAdmin keeps
                // its values.
                if (string.IsNullOrEmpty(objAdmin.userID) || string.IsNullOrEmpty(objAdmin.pwd))
                {
                    objAdmin.userID = txtLoginID.Text;
                    objAdmin.pwd = txtLoginPW.Text;
                }
                obj990A = new HAC990ApiClient("http://" + _DeviceProfile.DeviceProfile.Address + ":" + ptPort, JsonConvert.SerializeObject(objAdmin));
            }

        }
        /// <summary>
        /// Restores the UI that GetOrInitalHAC990 disabled. After a failure it drops the client, so
        /// the next call builds a new one.
        /// </summary>
        private void EndSet(bool bSucess)
        {
            tabControl1.Enabled = true;
            this.Cursor = Cursors.Default;
            if (!bSucess)
                obj990A = null;
        }
        /// <summary>
        /// Sends every command name in lstCommand in one system-info request. For each command that
        /// has data in the response, it stores the section as JSON through _IAddToDatabase, keeps
        /// it in a field and refreshes the matching part of the form.
        /// </summary>
        private async Task GetDeviceInfo(List<string> lstCommand)
        {
            GetOrInitalHAC990();

            var systemRequest = new mdCommand
            {
                CommandType = lstCommand
            };

            // EndSet runs right after the reply, so the form is usable again before the results
            // are shown.
            var resp = await obj990A.GetSystemInfo(systemRequest);
            EndSet(resp.Success);
            if (!resp.Success)
            {
                CommLibrary.CommMsg.Myinformation(string.Format("{0}, {1}", CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E003"),
                    clHAC990Msg.GetHAC990ErrMsg(resp.Message)));
                return;
            }
            // Commands are handled in list order, and a name that has no case here is ignored.
            foreach (string sCmd in lstCommand)
            {
                switch (sCmd)
                {
                    case "funcCollect":
                        if (resp.Data.FuncCollect != null)
                        {
                            string sTemp = JsonConvert.SerializeObject(resp.Data.FuncCollect);
                            _IAddToDatabase.SetEE_Continue(_DeviceProfile.DeviceProfile, sTemp);
                            objFuncCollect = resp.Data.FuncCollect;
                            ShowFunccollect();
                        }
                        break;
                    case "getNtpServer":
                        if (resp.Data.GetNtpServer != null)
                        {
                            string sTemp = JsonConvert.SerializeObject(resp.Data.GetNtpServer);
                            btnSetNTP.Enabled = true;
                            // NTP sync is ticked when Action is "enabled" in any letter case.
                            chkNTPSync.Checked = resp.Data.GetNtpServer.Action.ToUpper() == "ENABLED";
                            txtNTPServer.Text = resp.Data.GetNtpServer.NtpServer;
                            txtTimeZone.Text = resp.Data.GetNtpServer.Timezone;
                            _IAddToDatabase.SetEE_Holiday(_DeviceProfile.DeviceProfile, sTemp);
                        }
                        break;
                    case "uiParm":
                        if (resp.Data.UiParm != null)
                        {
                            string sTemp = JsonConvert.SerializeObject(resp.Data.UiParm);
                            _IAddToDatabase.SetEE_Data(_DeviceProfile.DeviceProfile, sTemp);
                            objUIParam = resp.Data.UiParm;
                            ShowUIParam();
                        }
                        break;
                    case "parameter":
                        if (resp.Data.Parameter != null)
                        {
                            objParam = resp.Data.Parameter;
                            string sTemp = JsonConvert.SerializeObject(objParam);
                            _IAddToDatabase.SetEE_Anti(_DeviceProfile.DeviceProfile, sTemp);
                            ShowParameter();
                        }
                        break;
                    // sysInfo shows its own message with the card counts and the device time, and
                    // then returns, so any commands after it in the list are not processed and
                    // "Read OK" is not shown.
                    case "sysInfo":
                        if (resp.Data.SysInfo != null)
                        {
                            string smsg = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_RAC001");
                            CommLibrary.CommMsg.Myinformation(string.Format(smsg, 
                               resp.Data.SysInfo.TotalLegalCard, resp.Data.SysInfo.TotalRecordCard, resp.Data.SysInfo.DateTime));
                            dtDevcieTime.Value = resp.Data.SysInfo.DateTime;
                            return;
                        }
                        break;
                }
            }

            // This line is reached only after a successful reply that did not contain sysInfo
            // data.
            CommLibrary.CommMsg.Myinformation(MultiLanguage.HDLanguageResource.GetControlText(this.Name, "uc68E006", "Read OK"));
        }
        /// <summary>
        /// Reads door I/O information with the given commands, stores the whole response as JSON
        /// and shows it in the form. On failure it reports the error and drops the client.
        /// </summary>
        private async Task GetDoorInfo(List<string> lstCommand)
        {
            GetOrInitalHAC990();

            var systemRequest = new HAC990APIClient.doorinfo.DoorInfoCommand
            {
                CommandType = lstCommand
            };

            var resp = await obj990A.GetDoorInfo(systemRequest);
            EndSet(resp.Success);
            if (!resp.Success)
            {
                CommLibrary.CommMsg.Myinformation(string.Format("{0}, {1}", CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E003"),
                    clHAC990Msg.GetHAC990ErrMsg(resp.Message)));
                obj990A = null;
                return;
            }
             // The reply data is stored and shown with no null check.
             objDoorIO = resp.Data;  
             {
                string sTemp =   JsonConvert.SerializeObject(objDoorIO);
                _IAddToDatabase.SetEE_PingTime(_DeviceProfile.DeviceProfile, sTemp);
                ShowDoorInfo();
             }
            CommLibrary.CommMsg.Myinformation(MultiLanguage.HDLanguageResource.GetControlText(this.Name, "uc68E006", "Read OK"));
        }

        /// <summary>
        /// Reads the function-collection and NTP sections in one request. lstCmd is a shared list,
        /// so it is cleared first to keep earlier commands from being sent again.
        /// </summary>
        private  async void tsbGetInfo_Click(object sender, EventArgs e)
        {
          if (_DeviceProfile == null) return;
            lstCmd.Clear();
            lstCmd.Add("funcCollect");
            lstCmd.Add("getNtpServer");
            await GetDeviceInfo(lstCmd);
        }

        /// <summary>
        /// Builds an empty table with three string columns: ID, FunText and FunData.
        /// </summary>
        static DataTable GetFunCollectTable()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("ID", typeof(string));
            dt.Columns.Add("FunText", typeof(string));
            dt.Columns.Add("FunData", typeof(string));
            return dt;
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a SQL string literal. A null value
        /// gives an empty string.
        /// </summary>
        static string SqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// Reads attendance settings, all shifts and all bell times in sequence, and stops at the
        /// first request that fails. The tabs stay disabled until the bell-time request ends or a
        /// failure calls EndSet.
        /// </summary>
        private  async void tsbGetTime_Click(object sender, EventArgs e)
        {
          this.Focus();
          if (_DeviceProfile == null) return;
          GetOrInitalHAC990();
            
          // No EndSet runs after a successful attendance read, so the UI stays locked for the two
          // requests that follow.
          var resp = await obj990A.GetAttendanceSetting();;
          if (resp.Success)
          {
            objAttend = resp.Data;
            // The device values are used directly as combo box indexes. For example, a
            // CardRecordOverride of 2 selects the third item.
            cardRecordOverrideBox.SelectedIndex = objAttend.CardRecordOverride.Value;
            autoRecoverShiftBox.SelectedIndex = objAttend.AutoRecoverShift.Value;
            int iChk = objAttend.FaceMatching.Value;
            // Face matching is shown as index 0 only when the value is 0. Any other value selects
            // index 1.
            if (iChk == 0)
              cbFaceMatch.SelectedIndex = 0;
            else cbFaceMatch.SelectedIndex = 1;

            // Saves the attendance settings as JSON in the MBLParam column of this device's
            // DeployDevice row. Both values go through SqlText so any quotes they contain do not
            // end the literal.
            string sql = " update  DeployDevice  set  MBLParam='" + SqlText(JsonConvert.SerializeObject(objAttend)) + "'  where DeployDevice_Id='" + SqlText(_DeviceProfile.DeviceProfile.Objid) + "' ";
            dbOperation.ExecuteNoQuery(sql);

          }
          else
          {
            EndSet(resp.Success);
            CommLibrary.CommMsg.Myinformation(string.Format("{0}, {1}", CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E003"),
                clHAC990Msg.GetHAC990ErrMsg(resp.Message)));
            return;
          }

          // The shift list replaces objShift as a whole, and only the page idxshift is drawn into
          // the editors.
          var resp1 = await obj990A.GetShiftsAll();;
          if (resp1.Success)
          {
            objShift = resp1.Data.Shifts;
            doShowShift(idxshift);
          }
          else
          {
            EndSet(resp1.Success);
            CommLibrary.CommMsg.Myinformation(string.Format("{0}, {1}", CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E003"),
                clHAC990Msg.GetHAC990ErrMsg(resp1.Message)));
            return;
          }
          var resp2 = await obj990A.GetBellTimesAll();;
          // This is the only EndSet on the success path, and it restores the UI that stayed locked
          // since the attendance request.
          EndSet(resp2.Success);
          if (resp2.Success)
          {
            objBell = resp2.Data.BellTimes;
            
            doShowBell(idxbell);

          }
          else
          {
            CommLibrary.CommMsg.Myinformation(string.Format("{0}, {1}", CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E003"),
                clHAC990Msg.GetHAC990ErrMsg(resp2.Message)));
            return;
          }

          CommMsg.Myinformation(MultiLanguage.HDLanguageResource.GetControlText(this.Name, "uc68E006", "Read OK"));

        }

        /// <summary>
        /// Reloads the "Forms"/"UI" language table into XmlHashtable and then shows a message built
        /// from an empty string. No device request is made here.
        /// </summary>
        private void tsbGetDoorIOStatus_Click(object sender, EventArgs e)
        {
          if (_DeviceProfile == null) return;

          MultiLanguage.HDLanguageResource.XmlHashtable = MultiLanguage.HDLanguageResource.ReadResource("Forms", "UI");
          string sMsg = string.Empty;

          CommMsg.Myinformation(sMsg);
        }
    }
}
