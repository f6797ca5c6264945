/*
 * Handles the parameter buttons of the device panel: each device action copies the address,
 * extension and node number from _DeviceProfile into LD24, calls PingDevice, and sends commands
 * only when the ping succeeds. The Wiegand editor keeps three things in step: the grid dgvWiegand,
 * the check boxes in panel2 and the dictionary cUniDeviceCommand.DicWiegand, with the DeployDevice
 * table holding the stored text. Reader-door controls found anywhere in the control tree are
 * walked recursively to collect or download their settings. doSetOtherParam turns one
 * colon-separated door string of the form built by GetAllParam into fixed byte positions, using
 * ReaderParameter and TimeAction rows. Long actions show a loading text through
 * StartucLoading(true) and clear it with StartucLoading(false).
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ClassLibraryGroup;
using CommLibrary;
using BusinessObjectAccess;
using System.Data;
using System.Text;
using ClassLibraryGroup.DraromexUC;
using SDKLibrary;
using System.IO.Ports;
using System.Linq;
using ClassLibraryGroup.DraromexUC.NCUGCU;


namespace WCLDevice24
{
    public partial class ucHAC4200N : ClassLibraryGroup.DraromexUC.ucTemplate24
    {
        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, for example
        /// O'Neil becomes O''Neil. A null input gives null, which the concatenation then renders as
        /// an empty literal.
        /// </summary>
        private static string QuoteSqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Reloads the stored Wiegand text for the current device and rebuilds the grid from it.
        /// The grid changes only when exactly one DeployDevice row matches the device id.
        /// </summary>
        private void doReloadWiegnad()
        {
            int iIT = -1;
            // CurrentRow is null when the grid has no current row, and the exception that follows
            // is swallowed so the reload still runs.
            try
            {
                iIT = dgvWiegand.CurrentRow.Index;
            }
            catch
            {
            }

            string strobjid = _DeviceProfile.DeviceProfile.Objid;

            DataTable _table = op.ExecuteQueryDataTable("SELECT * FROM DeployDevice WHERE deploydevice_id='" + QuoteSqlValue(strobjid) + "'");

            if (_table.Rows.Count == 1)
            {
                string strDecode = _table.Rows[0]["WiegandDecode"].ToString();
                string strHIDReader = _table.Rows[0]["HIDReader"].ToString();
                // Only WiegandDecode drives the refresh; the grid is rebuilt from it through
                // doRefreshWiegand.
                doRefreshWiegand(strDecode);
            }

            return;
        }

        /// <summary>
        /// Hands the stored text to cUniDeviceCommand and then binds the grid to its DicWiegand
        /// pairs.
        /// </summary>
        private void doRefreshWiegand(string sw72)
        {
            cUniDeviceCommand.doImplodeWiegand(sw72);

            // The grid is bound to a new list copied from DicWiegand, so later changes to the
            // dictionary appear only after the next refresh.
            List<KeyValuePair<string, string>> lstDic = new List<KeyValuePair<string, string>>();
            lstDic.AddRange(cUniDeviceCommand.DicWiegand);
            dgvWiegand.DataSource = lstDic;

            // Rows[0] throws when the list is empty. The exception is swallowed and the grid is
            // left with no current cell.
            try
            {
                dgvWiegand.CurrentCell = dgvWiegand.Rows[0].Cells[0];
            }
            catch
            {
            }
            return;
        }

        private void BytesDataOutput(ref byte[] ba)
        {
            return;
        }
        /// <summary>
        /// The ping runs before the loading text is shown, so a device that cannot be reached only
        /// gets the s006 message.
        /// </summary>
        public override void btnOutput_Click(object sender, EventArgs e)
        {
            if (_DeviceProfile == null)
            {
                return;
            }
            LD24.Address = _DeviceProfile.DeviceProfile.Address;
            LD24.AddressExt = _DeviceProfile.DeviceProfile.AddressExt;
            LD24.Nodeid = _DeviceProfile.DeviceProfile.Deploydevice_no;
            if (LD24.PingDevice() == false)
            {
                CommMsg.Myinformation(s006);
                return;
            }
            StartucLoading(true);
            allSet2Download(this.Controls);

            StartucLoading(false);
            return;
        }
        /// <summary>
        /// Walks the control tree depth-first and asks every ucReaderDoor it finds to Set2Download.
        /// It recurses into every control, matched doors included, so doors nested at any depth are
        /// reached.
        /// </summary>
        private void allSet2Download(Control.ControlCollection ctrls)
        {
            foreach (Control T in ctrls)
            {
                if (T is UserControl)
                {
                    if (T is ClassLibraryGroup.DraromexUC.NCUGCU.ucReaderDoor)
                    {
                        (T as ClassLibraryGroup.DraromexUC.NCUGCU.ucReaderDoor).Set2Download();
                    }
                }
                allSet2Download(T.Controls);
            }
        }
        public void btnInput_Click(object sender, System.EventArgs e)
        {
            CommLibrary.CommMsg.Myinformation("btnInput_Click");
            return;
        }
        private void numericUpDown1_ValueChanged(object sender, EventArgs e)
        {
        }
        private void GetParam(List<string> slist)
        {
            GetAllucReaderDoor(this.Controls, ref slist);
        }
        /// <summary>
        /// Collects DataOutput from every ucReaderDoor4200 in control-tree order. The order of the
        /// list follows the order of the controls, not Readerindex.
        /// </summary>
        private void GetAllucReaderDoor(Control.ControlCollection ctrls, ref List<string> slist)
        {
            foreach (Control T in ctrls)
            {
                if (T is UserControl)
                {
                    if (T is ClassLibraryGroup.DraromexUC.NCUGCU.ucReaderDoor4200)
                    {
                        slist.Add((T as ClassLibraryGroup.DraromexUC.NCUGCU.ucReaderDoor4200).DataOutput());
                    }
                }
                GetAllucReaderDoor(T.Controls, ref slist);
            }
        }
        /// <summary>
        /// Builds one or two strings per ucReaderDoor4200. When a master is chosen the form is
        /// index:MasterReader:param:name:time:time2, followed by a SlaveReader line if a slave is
        /// also chosen. When no master is chosen the line is index:isEmpty:::. For example,
        /// Readerindex 5 with master value P1, name Lobby and time values T1 and T2 gives
        /// 05:MasterReader:P1:Lobby:T1:T2.
        /// </summary>
        private void GetAllParam(Control.ControlCollection ctrls, ref List<string> slist)
        {
            foreach (Control T in ctrls)
            {
                if (T is UserControl)
                {
                    if (T is ClassLibraryGroup.DraromexUC.NCUGCU.ucReaderDoor4200)
                    {
                        // Index 0 of each combo means nothing chosen, so a slave is considered
                        // only when a master is set.
                        if ((T as ClassLibraryGroup.DraromexUC.NCUGCU.ucReaderDoor4200).cbMaterP.SelectedIndex != 0)
                        {
                            // A null SelectedValue becomes an empty field, because ?. yields null
                            // and string concatenation treats null as empty. For doSetOtherParam
                            // to read the time key at field 4, the door name must hold no colon.
                            slist.Add((T as ClassLibraryGroup.DraromexUC.NCUGCU.ucReaderDoor4200).Readerindex.ToString("D2") + ":MasterReader:" + (T as ClassLibraryGroup.DraromexUC.NCUGCU.ucReaderDoor4200).cbMaterP.SelectedValue?.ToString() + ":" + (T as ClassLibraryGroup.DraromexUC.NCUGCU.ucReaderDoor4200).txtDoorName.Text + ":" + (T as ClassLibraryGroup.DraromexUC.NCUGCU.ucReaderDoor4200).cbTimeAction.SelectedValue?.ToString() + ":" + (T as ClassLibraryGroup.DraromexUC.NCUGCU.ucReaderDoor4200).cbTimeAction2.SelectedValue?.ToString());
                            if ((T as ClassLibraryGroup.DraromexUC.NCUGCU.ucReaderDoor4200).cbSlaveP.SelectedIndex != 0)
                                slist.Add((T as ClassLibraryGroup.DraromexUC.NCUGCU.ucReaderDoor4200).Readerindex.ToString("D2") + ":SlaveReader:" + (T as ClassLibraryGroup.DraromexUC.NCUGCU.ucReaderDoor4200).cbSlaveP.SelectedValue?.ToString() + ":" + (T as ClassLibraryGroup.DraromexUC.NCUGCU.ucReaderDoor4200).txtDoorName.Text + ":" + (T as ClassLibraryGroup.DraromexUC.NCUGCU.ucReaderDoor4200).cbTimeAction.SelectedValue?.ToString() + ":" + (T as ClassLibraryGroup.DraromexUC.NCUGCU.ucReaderDoor4200).cbTimeAction2.SelectedValue?.ToString());
                        }
                        else if ((T as ClassLibraryGroup.DraromexUC.NCUGCU.ucReaderDoor4200).cbMaterP.SelectedIndex == 0)
                        {
                            slist.Add((T as ClassLibraryGroup.DraromexUC.NCUGCU.ucReaderDoor4200).Readerindex.ToString("D2") + ":isEmpty:::");
                        }
                    }
                }
                GetAllParam(T.Controls, ref slist);
            }
        }

        /// <summary>
        /// At most 16 texts are used. Texts beyond the sixteenth are ignored, and with fewer texts
        /// the higher doors receive no input.
        /// </summary>
        public override void ShowucReaderDoor(ClassLibraryGroup.TreeNodes.TreeNodeDeviceProfile inDeviceProfile)
        {
            // StringList holds the texts of reader rows 1, 3, 5, ... in order: text i is door i + 1's.
            for (int i = 0; i < 16 && i < _IAddToDatabase.StringList.Count; i++)
                Door(i + 1).DataInput(_IAddToDatabase.StringList[i], inDeviceProfile);
            return;
        }
        /// <summary>
        /// Showing the loading text passes string 009 to appshowmsg only when a handler is set.
        /// Hiding it calls appshowmsg with an empty string.
        /// </summary>
        private void StartucLoading(bool bShow)
        {
            if (bShow)
            {
                if (this.appshowmsg != null)
                {
                    appshowmsg(CommLibrary.CommMsg.GetTextSTRINGS("009"));
                }
            }
            else
            {
                appshowmsg("");
            }
            
            return;
        }
        /// <summary>
        /// Sends the PC-side time to the device as a 14-digit yyyyMMddHHmmss text. A clock of
        /// 14:05:09, for example, ends the text in 140509.
        /// </summary>
        private void btnPcDateTime_Click(object sender, EventArgs e)
        {
            if (_DeviceProfile == null)
            {
                return;
            }

            LD24.Address = _DeviceProfile.DeviceProfile.Address;
            LD24.AddressExt = _DeviceProfile.DeviceProfile.AddressExt;
            LD24.Nodeid = _DeviceProfile.DeviceProfile.Deploydevice_no;
            StartucLoading(true);
            // DoEvents lets the loading text paint before the ping blocks the UI thread.
            Application.DoEvents();

            if (LD24.PingDevice() == false)
            {
                StartucLoading(false);
                CommLibrary.CommMsg.Myinformation(s006);
                return;
            }
            
            string dyear = null;
            try
            {
                // The time comes from clGetDateTime for the hour offset that clGetDeviceAdjustHour
                // returns for this device's Objid. Any exception from reading or sending the time
                // is swallowed, and the loading text is cleared afterwards.
                DateTime dtNow = clGetDateTime.doGet(clGetDeviceAdjustHour.doGetHour(_DeviceProfile.DeviceProfile.Objid));
                LD24.DoSetDateTime(dtNow.ToString("yyyyMMddHHmmss"), ref dyear);
            }
            catch
            {
            }
            StartucLoading(false);
        }
        /// <summary>
        /// Pings the device with the profile address, shows s006 when the ping fails, and clears
        /// the loading text on every path.
        /// </summary>
        private void btnMyDateTime_Click(object sender, EventArgs e)
        {
            if (_DeviceProfile == null)
            {
                return;
            }
            try
            {
                LD24.Address = _DeviceProfile.DeviceProfile.Address;
                LD24.AddressExt = _DeviceProfile.DeviceProfile.AddressExt;
                LD24.Nodeid = _DeviceProfile.DeviceProfile.Deploydevice_no;
                StartucLoading(true);
                Application.DoEvents();

                if (LD24.PingDevice() == false)
                {
                    StartucLoading(false);
                    CommMsg.Myinformation(s006);
                    return;
                }
            }
            catch (Exception)
            {

            }
            StartucLoading(false);
        }

        /// <summary>
        /// Asks the device for its connected readers and fills the door controls from the answer.
        /// Names are written only into doors whose name is empty, and then the form is saved and
        /// the found numbers are shown.
        /// </summary>
        private void btnAutoDect_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (_DeviceProfile == null)
                    return;

                // Connection type 0 takes the IP port as AddressExt; any other type takes the baud
                // rate. Both cases take Deploydevice_ip as the address.
                if (_DeviceProfile.DeviceProfile.Deployconntype == "0")
                {
                    LD24.Address = _DeviceProfile.DeviceProfile.Deploydevice_ip;
                    LD24.AddressExt = _DeviceProfile.DeviceProfile.Ip_port;
                    LD24.Nodeid = _DeviceProfile.DeviceProfile.Deploydevice_no;
                }
                else
                {
                    LD24.Address = _DeviceProfile.DeviceProfile.Deploydevice_ip;
                    LD24.AddressExt = _DeviceProfile.DeviceProfile.Baudrate;
                    LD24.Nodeid = _DeviceProfile.DeviceProfile.Deploydevice_no;

                }
                StartucLoading(true);
                if (LD24.PingDevice() == false)
                {
                    StartucLoading(false);
                    CommMsg.Myinformation(s006);
                    return;
                }
                byte PolID = 0;
                byte[] pData = new byte[1024];
                int psize = 0;
                List<String> SlaveArray = new List<String>();
                // SlaveArray comes back as text entries. Entries of the form a@name@number are
                // used: part 1 is the reader name and part 2 its number.
                LD24.GetConnectDevice(0x00, 0x1D, ref PolID, ref pData, ref psize, ref SlaveArray);

                string sp = null;
                if (SlaveArray.Count > 0)
                {
                    String[] re;
                    int istart = 0;
                    for (int findindex = 0; findindex < SlaveArray.Count; findindex++)
                    {
                        if (SlaveArray[findindex].Trim() == "")
                            continue;
                        // Entries that do not split into exactly three parts are skipped. For
                        // example, x@Door A@17 adds 17 to the list, selects ucReaderDoor2, and
                        // sets that door's slave combo to index 1.
                        re = SlaveArray[findindex].Split('@');
                        if (re.Length == 3)
                        {
                            sp = sp + (Convert.ToInt16(re[2])).ToString() + ",";
                            istart = Convert.ToInt16(re[2]);
                            // Numbers of 16 and above fold back into the same door. For example, 17 gives
                            // 1, which selects ucReaderDoor2. Numbers below 16 set the master
                            // reader, and 16 and above set the slave.
                            if (istart >= 16)
                                istart -= 16;

                            Control[] cs;
                            // Controls.Find searches all child controls, so the door is found at
                            // any nesting depth. Names outside the existing doors give an empty
                            // array and are skipped.
                            cs = this.Controls.Find("ucReaderDoor" + Convert.ToString(1 + istart), true);
                            if (cs.Length > 0)
                            {
                                if ((cs[0] as ucReaderDoor).txtDoorName.Text == "")
                                    (cs[0] as ucReaderDoor).txtDoorName.Text = re[1];
                                if (Convert.ToInt16(re[2]) < 16)
                                {
                                    (cs[0] as ucReaderDoor).cbMaterP.SelectedIndex = 1;
                                }
                                else
                                    (cs[0] as ucReaderDoor).cbSlaveP.SelectedIndex = 1;
                            }
                        }
                    }
                    // Removes the trailing comma, so 1,17, becomes 1,17 for the ID message shown
                    // after the save.
                    sp = sp.Remove(sp.Length - 1, 1);
					btnSave_Click(sender, e);
					CommMsg.Myinformation("ID:" + sp);
                }
                StartucLoading(false);
                
            }
            catch
            {
            }
        }
        /// <summary>
        /// Pings the device and then calls GetVersion through LD24. Any exception is swallowed
        /// without a message.
        /// </summary>
        private void btnVersion_Click(object sender, EventArgs e)
        {
            try
            {
                if (_DeviceProfile == null)
                    return;

                LD24.Address = _DeviceProfile.DeviceProfile.Address;
                LD24.AddressExt = _DeviceProfile.DeviceProfile.AddressExt;
                LD24.Nodeid = _DeviceProfile.DeviceProfile.Deploydevice_no;
                if (LD24.PingDevice() == false)
                {
                    CommMsg.Myinformation(s006);
                    return;
                }
                byte[] pData = new byte[1024];
                int psize = 0;
                LD24.GetVersion(ref psize);

            }
            catch
            {
            }
        }

        public override void btnSetOtherParam_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Fills the parameter bytes for one door string and returns the reader index from field 0,
        /// so 05 returns 5. An empty door returns -1 and leaves inEEData as it was.
        /// </summary>
        private int doSetOtherParam(string sinData, ref byte[] inEEData, ref byte[] bHSK240RSSI)
        {
            int deployno = -1;
            BusinessObjectAccess.Operation _operation = new BusinessObjectAccess.Operation();
            // Input marked isEmpty means an empty door, as written by GetAllParam, and
            // returns -1 with nothing filled. Otherwise field 0 is the reader index, field 2 the
            // reader-parameter key, and field 4 the time-action key.
            if (sinData.IndexOf(":isEmpty:") < 0)
            {
                String[] re = sinData.Split(':');
                int itmp = Convert.ToInt16(re[0]);
                deployno = itmp;
                string pkey = re[2];
                string tkey = re[4];

                string sql = "SELECT * FROM ReaderParameter WHERE pkey='" + QuoteSqlValue(pkey) + "'";
                DataTable tb1 = _operation.ExecuteQueryDataTable(sql);

                // The bytes at positions 0 to 34 change only when exactly one ReaderParameter row
                // matches the key; otherwise they keep their previous contents.
                if (tb1.Rows.Count == 1)
                {
                    string rr = tb1.Rows[0]["ReleaseCode"].ToString();
                    byte[] btmp = System.Text.Encoding.ASCII.GetBytes(rr);
                    // FillMemoryEx is called with 14 and zero so that 14 bytes can be copied.
                    // Bytes 0 to 13 hold ReleaseCode as ASCII.
                    CommLibrary.CommMsg.FillMemoryEx(ref btmp, 14, (byte)0);
                    Array.Copy(btmp, 0, inEEData, 0, 14);

                    // Byte 14 is DoorS_Time and byte 15 is Dr_Mode plus one, so a stored 0 is sent
                    // as 1. Convert.ToByte throws for values above 255.
                    inEEData[14] = Convert.ToByte(Convert.ToInt16(tb1.Rows[0]["DoorS_Time"].ToString()));
                    inEEData[15] = Convert.ToByte(Convert.ToInt16(tb1.Rows[0]["Dr_Mode"].ToString()) + 1);

                    rr = tb1.Rows[0]["Duress"].ToString();
                    btmp = System.Text.Encoding.ASCII.GetBytes(rr);
                    CommLibrary.CommMsg.FillMemoryEx(ref btmp, 14, (byte)0);
                    // Bytes 16 to 29 hold Duress as ASCII, prepared the same way as ReleaseCode.
                    Array.Copy(btmp, 0, inEEData, 16, 14);

                    // Relay_Pulse is multiplied by ten and written low byte first. For example,
                    // 2.5 becomes 25, which is 0019 in hex, so byte 30 gets 0x19 and byte 31 gets
                    // 0x00.
                    byte[] itmphex = CommMsg.HexStrToBytes(((int)(Convert.ToDecimal(tb1.Rows[0]["Relay_Pulse"].ToString()) * 10)).ToString("X4"));

                    Array.Copy(itmphex, 1, inEEData, 30, 1);
                    Array.Copy(itmphex, 0, inEEData, 31, 1);

                    itmphex = CommMsg.HexStrToBytes((((int)(Convert.ToDecimal(tb1.Rows[0]["Relay_PulseA"].ToString())*10))).ToString("X4"));
                    Array.Copy(itmphex, 1, inEEData, 32, 1);
                    Array.Copy(itmphex, 0, inEEData, 33, 1);

                    // A stored 32768 times ten is 327680, and X4 formats that as 50000, which is
                    // no longer a two-byte value. The pair is therefore overwritten with 0x8000,
                    // low byte first.
                    if (tb1.Rows[0]["Relay_PulseA"].ToString() == (0x8000).ToString())
                    {
                        inEEData[32] = (byte)(0x00);
                        inEEData[33] = (byte)(0x80);
                    }
                    // Byte 34 is Reader. Bytes 35 and 36 come from the TimeAction row and change
                    // only when exactly one row matches.
                    inEEData[34] = Convert.ToByte(Convert.ToInt16(tb1.Rows[0]["Reader"].ToString()));
                }
                sql = "SELECT * FROM TimeAction WHERE pkey='" + QuoteSqlValue(tkey) + "'";
                DataTable tb2 = _operation.ExecuteQueryDataTable(sql);

                if (tb2.Rows.Count == 1)
                {
                    inEEData[35] = Convert.ToByte(Convert.ToInt16(tb2.Rows[0]["DoorAllPass"].ToString()));
                    inEEData[36] = Convert.ToByte(Convert.ToInt16(tb2.Rows[0]["ReaderAnti"].ToString()));
                }
            }
            return deployno;
        
        }
        public override void btnGetOtherParam_Click(object sender, EventArgs e) 
        {
        }

        /// <summary>
        /// Pings the device, then opens frmGcuAuthDownload modally for this device's Objid, titled
        /// with the clicked button's text. The sender must be a Button, because the title is read
        /// through an as cast.
        /// </summary>
        private void button1_Click(object sender, System.EventArgs e)
        {
            if (_DeviceProfile == null)
                return;
            LD24.Address = _DeviceProfile.DeviceProfile.Address;
            LD24.AddressExt = _DeviceProfile.DeviceProfile.AddressExt;
            LD24.Nodeid = _DeviceProfile.DeviceProfile.Deploydevice_no;
            if (LD24.PingDevice() == false)
            {
                CommMsg.Myinformation(s006);
                return;
            }
            List<string> lstTmp = new List<string>();
            lstTmp.Add(_DeviceProfile.DeviceProfile.Objid);
            frmGcuAuthDownload _frmGcuAuthDownload = new frmGcuAuthDownload(lstTmp);
            _frmGcuAuthDownload.Text = (sender as Button).Text;
            _frmGcuAuthDownload.ShowDialog();

            return;

        }

        /// <summary>
        /// Reads time sections, time groups and the holidays of this year and next year from the
        /// database, turns each row into a comma-separated text, and sends each list that is not
        /// empty.
        /// </summary>
        private void btnTimeHoliday_Click(object sender, System.EventArgs e)
        {
            if (_DeviceProfile == null)
                return;
            LD24.Address = _DeviceProfile.DeviceProfile.Address;
            LD24.AddressExt = _DeviceProfile.DeviceProfile.AddressExt;
            LD24.Nodeid = _DeviceProfile.DeviceProfile.Deploydevice_no;
            if (LD24.PingDevice() == false)
            {
                CommMsg.Myinformation(s006);
                return;
            }
            StartucLoading(true);

            List<string> lstsec = new List<string>();
            List<string> lstgroup = new List<string>();
            List<string> lstholiday = new List<string>();
            string sstr = null;
            string sSQL = null;

            sSQL = string.Format(_AccessCmd.sTimeSec, "4");
            DataSet ds = _IDBSource.ExecuteQuery(sSQL);
            if (ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // Each time-section text has 17 fields: the section id followed by start and
                    // end for periods 1 to 8.
                    sstr = dr["TimeSec_Id"].ToString() + ",";
                    sstr = sstr + dr["TimeSecStart1"].ToString() + ",";
                    sstr = sstr + dr["timeSecEnd1"].ToString() + ",";
                    sstr = sstr + dr["TimeSecStart2"].ToString() + ",";
                    sstr = sstr + dr["timeSecEnd2"].ToString() + ",";
                    sstr = sstr + dr["TimeSecStart3"].ToString() + ",";
                    sstr = sstr + dr["timeSecEnd3"].ToString() + ",";
                    sstr = sstr + dr["TimeSecStart4"].ToString() + ",";
                    sstr = sstr + dr["timeSecEnd4"].ToString() + ",";
                    sstr = sstr + dr["TimeSecStart5"].ToString() + ",";
                    sstr = sstr + dr["timeSecEnd5"].ToString() + ",";
                    sstr = sstr + dr["TimeSecStart6"].ToString() + ",";
                    sstr = sstr + dr["timeSecEnd6"].ToString() + ",";
                    // Start 7 and end 7 are separate fields, like the other pairs.
                    sstr = sstr + dr["TimeSecStart7"].ToString() + ",";
                    sstr = sstr + dr["timeSecEnd7"].ToString() + ",";
                    sstr = sstr + dr["TimeSecStart8"].ToString() + ",";
                    sstr = sstr + dr["timeSecEnd8"].ToString();
                    lstsec.Add(sstr);
                }
            }
            ds.Clear();

            sSQL = string.Format(_AccessCmd.sTimeGroup, "4");
            ds = _IDBSource.ExecuteQuery(sSQL);
            int i = 0;
            if (ds.Tables[0].Rows.Count > 0)
            {
                i = 0;
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // The group number is the row's position counted from 0, not a stored id. TSG1
                    // to TSG6 follow, and TSG0 comes last.
                    sstr = Convert.ToString(i) + ",";
                    sstr = sstr + dr["TSG1"].ToString() + ",";
                    sstr = sstr + dr["TSG2"].ToString() + ",";
                    sstr = sstr + dr["TSG3"].ToString() + ",";
                    sstr = sstr + dr["TSG4"].ToString() + ",";
                    sstr = sstr + dr["TSG5"].ToString() + ",";
                    sstr = sstr + dr["TSG6"].ToString() + ",";
                    sstr = sstr + dr["TSG0"].ToString();
                    lstgroup.Add(sstr);
                    i++;
                }
            }
            ds.Clear();
            sSQL = string.Format(_AccessCmd.sHoliday, "4", DateTime.Now.Year.ToString());
            ds = _IDBSource.ExecuteQuery(sSQL);
            i = 0;
            if (ds.Tables[0].Rows.Count > 0)
            {
                i = 0;
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // Holiday texts start with 0 for this year and 1 for next year, then a counter
                    // that restarts at 0 for each year. Characters 4 to 5 and 6 to 7 of
                    // Holiday_Date follow, so its text must hold at least eight characters.
                    sstr = "0,";
                    sstr = sstr + i.ToString() + ",";
                    sstr = sstr + dr["Holiday_Date"].ToString().Substring(4, 2) + ",";
                    sstr = sstr + dr["Holiday_Date"].ToString().Substring(6, 2) + ",";
                    sstr = sstr + dr["Holiday_TimeSec"].ToString();
                    lstholiday.Add(sstr);
                    i++;
                }
            }
            ds.Clear();

            i = DateTime.Now.Year + 1;
            sSQL = string.Format(_AccessCmd.sHoliday, "4", i.ToString());
            ds = _IDBSource.ExecuteQuery(sSQL);
            i = 0;
            if (ds.Tables[0].Rows.Count > 0)
            {
                i = 0;
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    sstr = "1,";
                    sstr = sstr + i.ToString() + ",";
                    sstr = sstr + dr["Holiday_Date"].ToString().Substring(4, 2) + ",";
                    sstr = sstr + dr["Holiday_Date"].ToString().Substring(6, 2) + ",";
                    sstr = sstr + dr["Holiday_TimeSec"].ToString();
                    lstholiday.Add(sstr);
                    i++;
                }
            }

            LD24.Address = _DeviceProfile.DeviceProfile.Address;
            LD24.AddressExt = _DeviceProfile.DeviceProfile.AddressExt;
            LD24.Nodeid = _DeviceProfile.DeviceProfile.Deploydevice_no;
            // An empty list sends nothing, so each table is written only when the database has
            // rows for it.
            if (lstsec.Count > 0)
            {
                LD24.SetTimeSec(lstsec);
            }

            if (lstgroup.Count > 0)
            {
                LD24.SetTimeGroup(lstgroup);
            }

            if (lstholiday.Count > 0)
            {
                LD24.SetHoliday(lstholiday);
            }

            StartucLoading(false);
        }

        /// <summary>
        /// Reads the agent code from the device and stores it through SetAgentCodeToFile. When the
        /// code already held in clHamsInfo has any nonzero byte, the user must first confirm with
        /// Yes.
        /// </summary>
        private void btnAGCode_Click(object sender, EventArgs e)
        {
            if (_DeviceProfile == null)
                return;
            Byte[] bcode = new byte[280];
            bcode = clHamsInfo.cAgentCode;
            bool bdata = false;
            for (int i = 0; i < bcode.Length; i++)
                if (bcode[i] != 0X00)
                    bdata = true;

            if (bdata)
            {
                if (DialogResult.No == MessageBox.Show(CommLibrary.CommMsg.GetText("GalviVioV4", "ucRAC2000", "STRING", "STR_WCLDevice_029"),
                                                    MultiLanguage.HDLanguageResource.GetControlText(this.Name, "frmDS_STR_003", "Confirm"),
                                                    MessageBoxButtons.YesNo))
                    return;
            }

            LD24.Address = _DeviceProfile.DeviceProfile.Address;
            LD24.AddressExt = _DeviceProfile.DeviceProfile.AddressExt;
            LD24.Nodeid = _DeviceProfile.DeviceProfile.Deploydevice_no;
            StartucLoading(true);

            bcode = new byte[3];
            int rsp = 0;
            CommMsg.FillMemory(bcode, bcode.Length, 0x00);
            // AddressExt and Deploydevice_no are converted to Int16, so they must be numeric and
            // no greater than 32767. A nonzero return shows s006 and stores nothing.
            int ret = SDKLibrary.CommunicateTools.CRAC2400DLL.GetAgentCode(_DeviceProfile.DeviceProfile.Address, Convert.ToInt16(_DeviceProfile.DeviceProfile.AddressExt), Convert.ToInt16(_DeviceProfile.DeviceProfile.Deploydevice_no), bcode, ref rsp, 3000);
            if (ret != 0)
                CommMsg.Myinformation(s006);
            else
            {
                SDKLibrary.CommunicateTools.ADraromexBase.SetAgentCodeToFile(bcode);
            }
            StartucLoading(false);
        }
        /// <summary>
        /// pollid[0] counts the entries, and each entry takes two bytes, low byte first, starting
        /// at index 1. With a count of 2 and Readerindex 5, bytes 5 and 6 get 5 and 0 and the count
        /// becomes 3. A chosen slave then adds 6 at bytes 7 and 8, and the count becomes 4.
        /// </summary>
        private void GetPollidData(ucReaderDoor4200 inucReaderDoor, byte[] pollid)
        {
            int itmp = 0;

            int ipidlenth = 0;
            if (inucReaderDoor.cbMaterP.SelectedIndex > 0)
            {
                itmp = inucReaderDoor.Readerindex;
                ipidlenth = pollid[0];
                pollid[ipidlenth * 2 + 1] = (byte)(itmp & 0xFF);
                pollid[ipidlenth * 2 + 2] = (byte)(itmp >> 8);
                pollid[0]++;
                if (inucReaderDoor.cbSlaveP.SelectedIndex > 0)
                {
                    itmp = itmp + 1;
                    ipidlenth = pollid[0];
                    pollid[ipidlenth * 2 + 1] = (byte)(itmp & 0xFF);
                    pollid[ipidlenth * 2 + 2] = (byte)(itmp >> 8);
                    pollid[0]++;
                }
            }
        }
        /// <summary>
        /// Sends DoSetAntiActivate(0). The success message follows the call, the failure message
        /// follows an exception, and a failed ping shows only s006.
        /// </summary>
        private void btnAntiOff_Click(object sender, System.EventArgs e)
        {
            if (_DeviceProfile == null)
                return;
            try
            {
               
                LD24.Address = _DeviceProfile.DeviceProfile.Address;
                LD24.AddressExt = _DeviceProfile.DeviceProfile.AddressExt;
                LD24.Nodeid = _DeviceProfile.DeviceProfile.Deploydevice_no;
                if (LD24.PingDevice() == false)
                {
                    CommMsg.Myinformation(s006);
                    return;
                }
               
                LD24.DoSetAntiActivate(0);
                MessageBox.Show(CommMsg.GetUniqueText("APP_LanmeLorV4_StringResource_String_STR_LanmeLor_015"));
            }
            catch (Exception)
            {
                MessageBox.Show(CommMsg.GetUniqueText("APP_LanmeLorV4_StringResource_String_STR_LanmeLor_023"));
            }
        }

        private void btnAntiOn_Click(object sender, System.EventArgs e)
        {
            if (_DeviceProfile == null)
                return;
            try
            {
                LD24.Address = _DeviceProfile.DeviceProfile.Address;
                LD24.AddressExt = _DeviceProfile.DeviceProfile.AddressExt;
                LD24.Nodeid = _DeviceProfile.DeviceProfile.Deploydevice_no;
                if (LD24.PingDevice() == false)
                {
                    CommMsg.Myinformation(s006);
                    return;
                }
                LD24.DoSetAntiActivate(1);
                MessageBox.Show(CommMsg.GetUniqueText("APP_LanmeLorV4_StringResource_String_STR_LanmeLor_015"));
            }
            catch (Exception)
            {
                MessageBox.Show(CommMsg.GetUniqueText("APP_LanmeLorV4_StringResource_String_STR_LanmeLor_023"));
            }
        }
        /// <summary>
        /// Sends 0 and then 1, in that order, which ends with the same state that btnAntiOn_Click
        /// sets.
        /// </summary>
        private void btnResetAnti_Click(object sender, System.EventArgs e)
        {
            if (_DeviceProfile == null)
                return;
            try
            {
                LD24.Address = _DeviceProfile.DeviceProfile.Address;
                LD24.AddressExt = _DeviceProfile.DeviceProfile.AddressExt;
                LD24.Nodeid = _DeviceProfile.DeviceProfile.Deploydevice_no;
                if (LD24.PingDevice() == false)
                {
                    CommMsg.Myinformation(s006);
                    return;
                }
                LD24.DoSetAntiActivate(0);
                LD24.DoSetAntiActivate(1);
                MessageBox.Show(CommMsg.GetUniqueText("APP_LanmeLorV4_StringResource_String_STR_LanmeLor_015"));
            }
            catch (Exception)
            {
                MessageBox.Show(CommMsg.GetUniqueText("APP_LanmeLorV4_StringResource_String_STR_LanmeLor_023"));
            }
        }
        private void btnExit_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Adds listSize check boxes to panel2, named cb_0 upward. The save and click handlers read
        /// each box's number from that name as its bit position.
        /// </summary>
        private void showweigand72(int listSize, List<string> list)
        {
            int top = 30;
            int i = 0;
            CheckBox[] chk = new CheckBox[listSize];

            for (i = 0; i < listSize; i++)
            {
                // The first 36 boxes sit in a row at y 30; from box 36 on, they sit at y 66. Each
                // box is placed 20 pixels apart, so box 40 lands at x 82.
                if (i == 36)
                {
                    top = top + 36;
                }
                chk[i] = new CheckBox();

                chk[i].CheckedChanged += new EventHandler(ucRac4600_CheckedChanged);
                chk[i].AutoSize = true;
                chk[i].CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
                chk[i].Top = top;
                chk[i].Location = new System.Drawing.Point((i >= 36 ? i - 36 : i) * 20 + 2, top);
                // The list must hold at least listSize items.
                chk[i].Text = list[i].ToString();
                chk[i].Visible = true;
                chk[i].Name = "cb_" + i.ToString();
                panel2.Controls.Add(chk[i]);

            }

        }

        private void ucRac4600_CheckedChanged(object sender, EventArgs e)
        { }

        /// <summary>
        /// Packs the panel2 check boxes into ten bytes, stores them as hex text under the selected
        /// Wiegand key, and writes the whole dictionary back to DeployDevice.
        /// </summary>
        private void btnSaveWiegand_Click(object sender, EventArgs e)
        {
            string[] binSrt = new string[72];

            // export from panel2;
            for (int c = 0; c < panel2.Controls.Count; c++)
            {
                if (panel2.Controls[c].GetType() == typeof(System.Windows.Forms.CheckBox))
                {
                    System.Windows.Forms.CheckBox ctmp = (System.Windows.Forms.CheckBox)(panel2.Controls[c]);
                    // The number after cb_ must lie between 0 and 71. Each position from cb_0 to
                    // cb_71 must have a box, because a null slot adds nothing to the joined text
                    // and shifts every later bit.
                    if (ctmp.Name.IndexOf("cb_") < 0)
                        continue;

                    if (ctmp.Checked)
                    {
                        binSrt[Convert.ToInt16(ctmp.Name.Replace("cb_", ""))] = "1";
                    }
                    else
                    {
                        binSrt[Convert.ToInt16(ctmp.Name.Replace("cb_", ""))] = "0";
                    }
                }
            }

            byte[] bb = new byte[10];
            // The first byte is six zero bits, then the special bit, then the enable bit. This
            // gives the 0x02 and 0x01 masks that dgvWiegand_CellContentClick reads back, and with
            // the 72 box bits makes 80 bits, or ten bytes.
            string s1 = "000000" + (cbWiegandSpeical.Checked ? "1" : "0") + (cbWiegandEnable.Checked ? "1" : "0");
            CommLibrary.clBitOperator.doBinStringToByte(s1 + string.Join("", binSrt), ref bb);
            // The key is the label text without its Wiegand prefix, so Wiegand 26 gives 26. Spaces
            // in the hex text become commas, the form the click handler strips again.
            cUniDeviceCommand.DicWiegand[lblwiegandbit.Text.Replace("Wiegand ", "")] = CommLibrary.clExchangeByteString.Bytes2HexStr(bb,true).Trim().Replace(" ", ",");

            ////////////////////////////////////////////////////////////// update wiegand to DB
            string strobjid = _DeviceProfile.DeviceProfile.Objid;
            BusinessObjectAccess.Operation _Operation = new BusinessObjectAccess.Operation();
            _Operation.ExecuteNoQuery("UPDATE DeployDevice SET WiegandDecode='" + QuoteSqlValue(cUniDeviceCommand.doExportWiegandDicString()) + "' WHERE deploydevice_id='" + QuoteSqlValue(strobjid) + "'");
            // The grid is rebuilt from the stored text, so it shows what was written to the
            // database.
            doReloadWiegnad();

            // bflagset silences one save message: when it is set, the message is skipped and the
            // flag is cleared.
            if (!bflagset)
            {
                CommMsg.Myinformation(CommMsg.GetTextSTRINGS("STR_WCLPatrol_001"));
            }
            else
            bflagset = false;
            return;
        }
        /// <summary>
        /// Loads the clicked row back into the editor. The first byte of the hex value sets the two
        /// flag boxes, and the remaining bits set the boxes in name order.
        /// </summary>
        private void dgvWiegand_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewRow dr = dgvWiegand.Rows[e.RowIndex];

                string s1 = dr.Cells["WiegandValue"].Value.ToString();
                byte[] bb = CommLibrary.clExchangeByteString.HexStrToBytes(s1.Replace(",", ""));
                // Substring(8) drops the flag byte, so character n of s2 is the bit for cb_n.
                string s2 = CommLibrary.clExchangeByteString.Bytes2BinStr(bb).Substring(8);

                ///反應勾稽參數
                for (int c = 0; c < panel2.Controls.Count; c++)
                {
                    if (panel2.Controls[c].GetType() == typeof(System.Windows.Forms.CheckBox))
                    {
                        System.Windows.Forms.CheckBox ctmp = (System.Windows.Forms.CheckBox)(panel2.Controls[c]);
                        if (ctmp.Name.IndexOf("cb_") < 0)
                            continue;

                        if (s2.Substring(Convert.ToInt16(ctmp.Name.Replace("cb_", "")), 1) == "1")
                        {
                            ctmp.Checked = true;
                        }
                        else
                        {
                            ctmp.Checked = false;
                        }
                    }
                }

                lblwiegandbit.Text = "Wiegand " + dr.Cells["WiegandKey"].Value.ToString();
                // For example, a first byte of 0x03 checks both the enable box and the special
                // box.
                cbWiegandEnable.Checked = ((bb[0] & 0x01) == 0x01);
                cbWiegandSpeical.Checked = ((bb[0] & 0x02) == 0x02);
            }
            catch
            {
            }

        }

        /// <summary>
        /// Moves the current cell to column 0 of a newly selected row. Setting CurrentCell raises
        /// this event again, and the iCurrentRow check makes that second call return at once. A
        /// null CurrentCell throws, and the exception is swallowed.
        /// </summary>
        private void dgvWiegand_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                if (iCurrentRow == dgvWiegand.CurrentCell.RowIndex)
                    return;

                iCurrentRow = dgvWiegand.CurrentCell.RowIndex;

                dgvWiegand.CurrentCell = dgvWiegand.Rows[iCurrentRow].Cells[0];

            }
            catch
            {
            }
        }

    }
}
