/*
 * Backs an elevator controller setup screen in two ways: it keeps DeployDevice, Door and
 * auth-group rows in the database in step with a device, and it exchanges parameter frames with
 * the selected device over a channel from lnkComm. Each device handler returns at once when
 * selectNode is null, calls setDeviceComm, opens a channel from clDeviceInfo's addresses, sends
 * one or two unified commands, closes the channel and reports through CommMsg. The get handlers
 * fill the shared buffers _eeBell, _eeShift and _eeData from reply frames and bind parsed values
 * to controls. The set handlers call Save(false, false, true) first and then send bytes cut from
 * those same buffers, so each buffer must already hold a reply before its set handler runs.
 * WeekScheduleBinding fills the time-group combo boxes whose selected indexes the door-read
 * handler sets.
 */
namespace LanmeLor
{
    using BusinessObjectAccess;
    using CommLibrary;
    using ConnectionData;
    using MultiLanguage;
    using SDKLibrary;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Data.Common;
    using System.Resources;
    using System.Security.Cryptography;
    using System.Windows;
    using System.Windows.Forms;
    using EvbeVex;

    public partial class ucHAC101ElevatorDeviceSetUp : HDLanguageUserControl
    {
        #region Event Of All Function Button
        private void dgv_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only an editable grid reacts, and only on a data row (index -1 is the header)
            // outside column 0; the clicked cell is then put into edit mode on a single click.
            if ((!(sender as DataGridView).ReadOnly && (e.RowIndex >= 0)) && (e.ColumnIndex > 0))
            {
                (sender as DataGridView).CurrentCell = (sender as DataGridView).CurrentRow.Cells[e.ColumnIndex];
                (sender as DataGridView).BeginEdit(true);
            }
        }
        #endregion Event Of All Function Button

        #region  Operation Page Profile Table

        /// <summary>
        /// Operation For Profile table
        /// </summary>
        /// <param name="profileTN"></param>
        public void InserMasterReader(DeployDevice profileTN)
        {
            // The row is written with DeployDevice_No 1 and with this device's id in
            // Dep_DeployDevice_Id, the same pair that UpdateMasterReader and DeleteAllReader
            // search for.
            string str = profileTN.Devicetype_id;
            string str2 = profileTN.Deploydevicename;
            // The DeployDevice_Id column gets profileTN.Dep_deploydevice_id and the
            // Dep_DeployDevice_Id column gets profileTN.Deploydevice_id. Every text value passes
            // through EscapeSqlLiteral because it is pasted between single quotes. IsDelete and
            // IsElevator are set to '1' and IsHoliday to 'E'.
            string sql = "insert into DeployDevice(DeployDevice_Id,Dep_DeployDevice_Id,DeviceType_Id,DeployDeviceName,IsDelete,IsAccess,IsAttendance,IsParking,IsPatrol,IsElevator,IsHoliday,DeployDevice_No)values('" + EscapeSqlLiteral(profileTN.Dep_deploydevice_id) + "','" + EscapeSqlLiteral(profileTN.Deploydevice_id) + "','" + EscapeSqlLiteral(str) + "','" + EscapeSqlLiteral(str2) + "','1','0','0','0','0','1','E',1)";
            AccessDB.ExecuteSql(sql);
        }

        /// <summary>
        /// Update Of DeployDevice
        /// </summary>
        /// <param name="profileTN"></param>
        public void UpdateMasterReader(DeployDevice profileTN)
        {
            //Get The Current DeployDevice Record
            DD.Deploydevice_id = profileTN.Deploydevice_id;
            DD.DoSelectOne();

            //Update The Master DeployDevice Record
            DeployDevice pofolder = new DeployDevice();
            // A fresh DeployDevice keyed by the given id receives the connection and naming fields
            // from profileTN, so DoUpdate writes those values onto the stored row.
            pofolder.Deploydevice_id = profileTN.Deploydevice_id;
            profileTN.Deploydevice_id = pofolder.Deploydevice_id;
            pofolder.Deploydevice_ip = profileTN.Deploydevice_ip;
            pofolder.Deploydevice_no = Convert.ToInt32(profileTN.Deploydevice_no);
            pofolder.Deploydevicename = profileTN.Deploydevicename;
            pofolder.Devicetype_id = profileTN.Devicetype_id;
            pofolder.Ip_port = profileTN.Ip_port;
            pofolder.Baudrate = profileTN.Baudrate;
            pofolder.Deployconntype = profileTN.Deployconntype;
            pofolder.Isdelete = "1";  //Isdelete = 1 indicate Register already
            pofolder.DoUpdate();

            //Get The Child DeployDevice Record
            pofolder.WhereList.Clear();
            // Finds the linked row with DeployDevice_No 1 whose Dep_DeployDevice_Id is this
            // device, which is the row shape InserMasterReader creates.
            pofolder.WhereList.Add("Dep_DeployDevice_Id='" + EscapeSqlLiteral(profileTN.Deploydevice_id) + "'");
            pofolder.WhereList.Add("Deploydevice_no=" + Convert.ToString(1));
            DataSet tm = pofolder.DoSelect();

            //Update The Child DeployDevice Record
            if (tm.Tables[0].Rows.Count > 0)
            {
                // The where conditions are cleared before loading by id, so DoSelectOne is not
                // narrowed by the search filter. When several rows match, only the first one is
                // used.
                pofolder.WhereList.Clear();
                pofolder.Deploydevice_id = tm.Tables[0].Rows[0]["DeployDevice_Id"].ToString();
                pofolder.DoSelectOne();
                pofolder.Deploydevicename = profileTN.Deploydevicename;
                pofolder.Devicetype_id = profileTN.Devicetype_id; 
                // The door rename below only runs when DoUpdate reports at least one affected row.
                int i_rtn=pofolder.DoUpdate();

                //Update The Child Door Record When Child DeployDevice Update Ok
                if (i_rtn > 0)
                {
                    // The door id comes from the linked row just loaded, and the door takes the
                    // device's new name.
                    dr.Door_id = pofolder.Door_id;
                    dr.DoSelectOne();
                    dr.Doorname = profileTN.Deploydevicename;
                    dr.DoUpdate();
                }
            }
        }

        /// <summary>
        /// Delete of Register
        /// </summary>
        /// <param name="profileTN"></param>
        public void DeleteAllReader(DeployDevice profileTN)
        {
            string depdeploydeviceid = profileTN.Deploydevice_id;

            //Delete Parent DeployDevice
            DD.WhereList.Clear();
            // First removes the linked row numbered 1 and its door. The door is deleted only when
            // the row loads by id, but the row itself is deleted whenever the search found it.
            DD.WhereList.Add(" Dep_DeployDevice_Id='" + EscapeSqlLiteral(depdeploydeviceid) + "'");
            DD.WhereList.Add(" DeployDevice_No=" + Convert.ToString(1));
            DataSet ds = DD.DoSelect();
            if (ds.Tables[0].Rows.Count > 0)
            {
                DD.WhereList.Clear();
                DD.Deploydevice_id = ds.Tables[0].Rows[0]["DeployDevice_Id"].ToString();
                // The door id is read from the loaded row, so it must be captured before
                // DD.DoDelete removes that row.
                if (DD.DoSelectOne() > 0)
                {
                    //Delete Door When Parent DeployDevice Delete Ok
                    dr.Door_id = DD.Door_id;
                    dr.DoDelete();
                }
                DD.DoDelete();
            }


            //Delete Child DeployDevice
            DD.WhereList.Clear();
            DD.WhereList.Add(" Dep_DeployDevice_Id='" + EscapeSqlLiteral(depdeploydeviceid) + "'");
            // Next removes the linked row numbered 2. No door is deleted for this row.
            DD.WhereList.Add(" DeployDevice_No=" + Convert.ToString(2));
            // ds is cleared and then replaced by the new DoSelect result, so the count check below
            // only sees rows numbered 2.
            ds.Clear();
            ds = DD.DoSelect();
            if (ds.Tables[0].Rows.Count > 0)
            {
                DD.WhereList.Clear();
                DD.Deploydevice_id = ds.Tables[0].Rows[0]["DeployDevice_Id"].ToString();
                if (DD.DoSelectOne() > 0)
                {
                    DD.DoDelete();
                }
            }

            //Delete The DeployDevice Itself And Its AuthGroup Door Records
            DD.Deploydevice_id = profileTN.Deploydevice_id;
            // Finally deletes the device's own row by resetting the id. The raw SQL after it
            // removes every AuthGroupDoors and AuthGroupDUMerge row that references this device.
            DD.DoDelete();

            Operation o = new Operation();
            string sql = " delete from  AuthGroupDoors where 1=1  and deploydevice_id='" + EscapeSqlLiteral(profileTN.Deploydevice_id) + "'";
            o.ExecuteNoQuery(sql);

            sql = " delete from  AuthGroupDUMerge where 1=1  and deploydevice_id='" + EscapeSqlLiteral(profileTN.Deploydevice_id) + "'";
            o.ExecuteNoQuery(sql);
        }

        private static string EscapeSqlLiteral(object value)
        {
            // Doubles each single quote so the text can sit inside a '...' SQL literal; for
            // example O'Neil becomes O''Neil. A null value stays null, and string concatenation
            // then inserts it as empty text.
            return value == null ? null : value.ToString().Replace("'", "''");
        }
        #endregion  Operation For Profile Table
        #region ControlSetup
        private void tsbGetSysParam_Click(object sender, EventArgs e)
        {
            if (selectNode == null) return;

            //Variable Define
            byte[] frame = new byte[256];
            // The reply buffer is zeroed. The one byte sent from data is 0, because a new byte
            // array starts zeroed.
            CommMsg.FillMemory(frame, frame.Length, 0);
            int frameLen = 0;
            int iRC = -1;
            string strResult = string.Empty;

            //Connection Channel For USB-COM
            this.setDeviceComm();
            byte[] data = new byte[10];
            int rtn = -1;
            uint devHandle = 0;
            rtn = lnkComm.doOpenChannel(this.clDeviceInfo.Address, this.clDeviceInfo.AddressExt, ref devHandle);
            this.clDeviceInfo.CommHandle = devHandle;

            //GET_SYSPARM
            rtn = lnkComm.doUniCommnad(this.clDeviceInfo, UniCommandList.Cmd.GET_2007, data, 1, frame, ref frameLen, ref iRC);
            if (rtn == 0)
            {
                // _eeBell is resized to frameLen and filled from frame starting at index 2. For
                // example, frameLen 40 copies frame[2..41]. This requires frameLen to be at most
                // 254 for the 256-byte frame.
                Array.Resize(ref _eeBell, frameLen);
                Array.Copy(frame, 2, _eeBell, 0, frameLen);
                // Byte 0 of the stored copy is set to 0 before parsing. tsbSetSysParam later sends
                // this same buffer back unchanged.
                _eeBell[0] = 0;
                obj.doGET_UIFORMAT2007(_eeBell, ref iRC);

                #region control value binding
                // Each key of dicUI05 is parsed as a decimal number to pick a radio button. A
                // value with no case leaves the group as it was. A missing key, a bad format or an
                // out-of-range numeric value throws, and the empty catch then skips all remaining
                // bindings.
                try
                {
                    switch (Convert.ToInt16(obj.dicUI05["0002"]))
                    {
                        case 0: uni2007_02_0.Checked = true; break;
                        case 1: uni2007_02_1.Checked = true; break;
                        case 2: uni2007_02_2.Checked = true; break;
                    }

                    switch (Convert.ToInt16(obj.dicUI05["0003"]))
                    {
                        case 0: uni2007_03_0.Checked = true; break;
                        case 1: uni2007_03_1.Checked = true; break;
                        case 2: uni2007_03_2.Checked = true; break;
                        case 3: uni2007_03_3.Checked = true; break;
                        case 4: uni2007_03_4.Checked = true; break;
                        case 5: uni2007_03_5.Checked = true; break;
                    }
                    switch (Convert.ToInt16(obj.dicUI05["0004"]))
                    {
                        case 0: uni2007_04_0.Checked = true; break;
                        case 1: uni2007_04_1.Checked = true; break;
                        case 2: uni2007_04_2.Checked = true; break;
                    }
                    this.groupLanguage.Focus();
                    // Key "0006" is read as hex, so "1E" sets the numeric control to 30.
                    this.uni2007_06.Value = Convert.ToInt32(obj.dicUI05["0006"], 16);
                    switch (Convert.ToInt16(obj.dicUI05["0007"]))
                    {
                        case 0: uni2007_07_0.Checked = true; break;
                        case 1: uni2007_07_1.Checked = true; break;
                    }

                    switch (Convert.ToInt16(obj.dicUI05["0008"]))
                    {
                        case 0: uni2007_08_0.Checked = true; break;
                        case 1: uni2007_08_1.Checked = true; break;
                    }
                    switch (Convert.ToInt16(obj.dicUI05["0009"]))
                    {
                        case 0: uni2007_09_0.Checked = true; break;
                        case 1: uni2007_09_1.Checked = true; break;
                        case 2: uni2007_09_2.Checked = true; break;
                    }
                    // Key "0011" drives the controls named uni2007_0B_*.
                    switch (Convert.ToInt16(obj.dicUI05["0011"]))
                    {
                        case 0: uni2007_0B_0.Checked = true; break;
                        case 1: uni2007_0B_1.Checked = true; break;
                        case 2: uni2007_0B_2.Checked = true; break;
                        case 3: uni2007_0B_3.Checked = true; break;
                    }
                }
                catch
                {
                }
                #endregion
            }
            else
            {
                // On a failed read the channel is closed and the error text is shown with rtn, so
                // the buffer and controls keep their earlier values.
                lnkComm.doCloseChannel(devHandle);
                CommMsg.Myinformation(string.Format("{0}, {1}", CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E003"), rtn.ToString()));
                return;
            }
            // This point is reached even when binding stopped early inside the empty catch, so the
            // success message does not prove that every control was set.
            lnkComm.doCloseChannel(devHandle);
            CommMsg.Myinformation(CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E006"));
        }

        private void tsbSetSysParam_Click(object sender, EventArgs e)
        {
            if (selectNode == null) return;
            // Save runs before the frame is built. The bytes sent are whatever _eeBell holds
            // afterwards.
            this.Save(false, false,true);

            //Variable Define
            byte[] frame = new byte[256];
            CommMsg.FillMemory(frame, frame.Length, 0);
            int frameLen = 0;
            int iRC = -1;
            string strResult = string.Empty;

            //Connection Channel For USB-COM
            this.setDeviceComm();
            byte[] data = new byte[128];
            int rtn = -1;
            uint devHandle = 0;
            rtn = lnkComm.doOpenChannel(this.clDeviceInfo.Address, this.clDeviceInfo.AddressExt, ref devHandle);
            this.clDeviceInfo.CommHandle = devHandle;

            //SET_SYSPARM
            Array.Resize(ref data, _eeBell.Length);
            Array.Copy(_eeBell, 0, data, 0, _eeBell.Length);
            rtn = lnkComm.doUniCommnad(clDeviceInfo, UniCommandList.Cmd.SET_2007, data, data.Length, frame, ref frameLen, ref iRC);
            // The write counts as failed if the call returns non-zero or if byte 1 of the reply
            // frame is non-zero. Both operands are plain reads, so the non-short-circuit | gives
            // the same result as ||.
            if (rtn != 0 | frame[1] != 0)
            {
                lnkComm.doCloseChannel(devHandle);
                CommMsg.Myinformation(string.Format("{0}, {1}", CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E005"), rtn.ToString()));
                return;
            }
            lnkComm.doCloseChannel(devHandle);
            CommMsg.Myinformation(CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E004"));
        }

        private void tsbSysInitialize_Click(object sender, EventArgs e)
        {

        }

        private void cbBell1_CheckedChanged(object sender, EventArgs e)
        {
        }
        private void btnBell_4_Click(object sender, EventArgs e)
        {

        }

        private void btnBell_3_Click(object sender, EventArgs e)
        {

        }

        private void btnBell_2_Click(object sender, EventArgs e)
        {

        }

        private void btnBell_1_Click(object sender, EventArgs e)
        {

        }

        private void btnShift_4_Click(object sender, EventArgs e)
        {

        }

        private void btnShift_3_Click(object sender, EventArgs e)
        {

        }

        private void btnShift_2_Click(object sender, EventArgs e)
        {

        }

        private void btnShift_1_Click(object sender, EventArgs e)
        {

        }

        private void cbShift1_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void tsbSetTime_Click(object sender, EventArgs e)
        {

        }

        #endregion

        #region Attend
        private void tsbGetDoor_Click(object sender, EventArgs e)
        {
            if (selectNode == null) return;

            //Variable Define
            byte[] frame = new byte[256];
            CommMsg.FillMemory(frame, frame.Length, 0);
            int frameLen = 0;
            int iRC = -1;
            string strResult = string.Empty;

            //Connection Channel For USB-COM
            this.setDeviceComm();
            byte[] data = new byte[10];
            int rtn = -1;
            uint devHandle = 0;
            rtn = lnkComm.doOpenChannel(this.clDeviceInfo.Address, this.clDeviceInfo.AddressExt, ref devHandle);
            this.clDeviceInfo.CommHandle = devHandle;
            try
            {
                //Step 1,Get The 2104 Data(Door Relay,AlarmTime And Door Type)
                 rtn = lnkComm.doUniCommnad(clDeviceInfo, UniCommandList.Cmd.GET_2104, data, 1, frame, ref frameLen, ref iRC);
                if (rtn == 0)
                {
                    // Unlike the 2007 read, the whole frame from index 0 is kept in _eeShift.
                    // tsbSetDoor later strips its first two bytes and last byte.
                    Array.Resize(ref _eeShift, frameLen);
                    Array.Copy(frame, 0, _eeShift, 0, frameLen);
                    obj.doGET_DOORIO2104(frame, ref iRC);
                    // Device times are in tenths, so a raw 35 shows as 3.5.
                    uni2104_02_1.Value = Convert.ToDecimal(obj.stUniDoorIO[0].iDoorRelay) / 10;
                    // An alarm value of 65535 selects index 1 and 0 selects index 0. Any other
                    // value selects index 2 and is shown in tenths in uni2104_03_1, which
                    // uni2104_03_0_SelectedIndexChanged enables only for index 2.
                    uni2104_03_0.SelectedIndex = obj.stUniDoorIO[0].iDoorAlarm == 65535 ? 1 : obj.stUniDoorIO[0].iDoorAlarm == 0 ? 0 : 2;
                    if (uni2104_03_0.SelectedIndex == 2) { uni2104_03_1.Value = Convert.ToDecimal(obj.stUniDoorIO[0].iDoorAlarm) / 10; }
                    uni2104_05.SelectedIndex = obj.stUniDoorIO[0].iDoorCase == 255 ? 1 : 0;
                    // Sensor values 0 and 1 map to the same index, and anything from 2 upward is
                    // clamped to index 2.
                    uni2104_06.SelectedIndex = obj.stUniDoorIO[0].iDoorSensor < 2 ? obj.stUniDoorIO[0].iDoorSensor : 2;
                    uni2104_07.Value = Convert.ToDecimal(obj.stUniDoorIO[0].iDoorDetectTime) / 10;
                    // The device value is one-based here, so 1 selects index 0. A 0 gives -1,
                    // which leaves the combo box with no selection.
                    uni2104_08.SelectedIndex = obj.stUniDoorIO[0].iDoorDetectAlarm - 1;
                }
                else
                {
                    lnkComm.doCloseChannel(devHandle);
                    CommMsg.Myinformation(string.Format("{0}, {1}", CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E003"), rtn.ToString()));
                    return;
                }

                //Step 2,Get The 2107 Data(All Timesetting Group)
                rtn = lnkComm.doUniCommnad(clDeviceInfo, UniCommandList.Cmd.GET_DOOR2107, data, 1, frame, ref frameLen, ref iRC);
                if (rtn == 0)
                {
                    Array.Resize(ref _eeData, frameLen);
                    Array.Copy(frame, 0, _eeData, 0, frameLen);
                    // _eeData keeps the full frame, and parsing starts at index 2. tsbSetDoor
                    // sends the same slice back, so frameLen must be at least 2.
                    byte[] temp = new byte[_eeData.Length - 2];
                    Array.Copy(_eeData, 2, temp, 0, _eeData.Length - 2);
                    obj.doGET_MCODE2107(temp, temp.Length, ref iRC);
                    // The four hex characters are read as a little-endian 16-bit number by
                    // swapping the byte pairs, so "0500" becomes "0005", which is 5. That number
                    // is used directly as a combo index, where index 0 is "None" and index n is
                    // the nth time group in WeekScheduleBinding's order.
                    uni2107_02.SelectedIndex = Convert.ToInt16(obj.dicDoorPorperty["0002"].Substring(2, 2) + obj.dicDoorPorperty["0002"].Substring(0, 2), 16);
                    // Any "FF" in the value selects index 129 of uni2107_06. WeekScheduleBinding
                    // ends that list with one extra localized item after the time groups.
                    uni2107_06.SelectedIndex = obj.dicDoorPorperty["0006"].IndexOf("FF") > -1 ? 129 : Convert.ToInt16(obj.dicDoorPorperty["0006"].Substring(2, 2) + obj.dicDoorPorperty["0006"].Substring(0, 2), 16);
                    uni2107_18.SelectedIndex = Convert.ToInt16(obj.dicDoorPorperty["0018"].Substring(2, 2) + obj.dicDoorPorperty["0018"].Substring(0, 2), 16);
                    uni2107_09.SelectedIndex = Convert.ToInt16(obj.dicDoorPorperty["0009"].Substring(2, 2) + obj.dicDoorPorperty["0009"].Substring(0, 2), 16);
                    uni2107_10.SelectedIndex = Convert.ToInt16(obj.dicDoorPorperty["0010"].Substring(2, 2) + obj.dicDoorPorperty["0010"].Substring(0, 2), 16);
                    
                    // A value that IsNumber rejects loses its first two characters, which are also
                    // written back into the dictionary, and then shows exactly 14 characters. A
                    // shorter remainder makes Substring throw, and the outer catch handles it.
                    if (!IsNumber(obj.dicDoorPorperty["0011"].ToString()))
                    {
                        obj.dicDoorPorperty["0011"] = obj.dicDoorPorperty["0011"].Remove(0, 2);
                        uni2107_11.Text = obj.dicDoorPorperty["0011"].Substring(0, 14);
                    }
                    else
                    {
                        // A numeric value is hex-decoded to bytes and turned into text. NULs
                        // become spaces and then every space is removed, including spaces inside
                        // the text.
                        uni2107_11.Text = CommMsg.ByteArrayToString(CommMsg.HexStrToBytes(obj.dicDoorPorperty["0011"])).Replace('\0', ' ').Replace(" ", "");
                    }

                    if (!IsNumber(obj.dicDoorPorperty["0012"].ToString()))
                    {
                        obj.dicDoorPorperty["0012"] = obj.dicDoorPorperty["0012"].Remove(0, 2);
                        uni2107_12.Text = obj.dicDoorPorperty["0012"].Substring(0, 14);
                    }
                    else
                    {
                        uni2107_12.Text = CommMsg.ByteArrayToString(CommMsg.HexStrToBytes(obj.dicDoorPorperty["0012"])).Replace('\0', ' ').Replace(" ", "");
                    }

                    if (!IsNumber(obj.dicDoorPorperty["0013"].ToString()))
                    {
                        obj.dicDoorPorperty["0013"] = obj.dicDoorPorperty["0013"].Remove(0, 2);
                        uni2107_13.Text = obj.dicDoorPorperty["0013"].Substring(0, 14);
                    }
                    else
                    {
                        uni2107_13.Text = CommMsg.ByteArrayToString(CommMsg.HexStrToBytes(obj.dicDoorPorperty["0013"])).Replace('\0', ' ').Replace(" ", "");
                    }


                    // Only the exact string "01" checks the box, and any other value clears it.
                    uni2107_03.Checked = obj.dicDoorPorperty["0003"].Equals("01") ? true : false;
                    uni2107_04.Checked = obj.dicDoorPorperty["0004"].Equals("01") ? true : false;
                    uni2107_05.Checked = obj.dicDoorPorperty["0005"].Equals("01") ? true : false;
                    uni2107_14.Checked = obj.dicDoorPorperty["0014"].Equals("01") ? true : false;
                    uni2107_15.Checked = obj.dicDoorPorperty["0015"].Equals("01") ? true : false;
                    uni2107_16.Checked = obj.dicDoorPorperty["0016"].Equals("01") ? true : false;
                    // Key "0019" is hex while "0017" and "0020" below are read as decimal.
                    uni2107_19.Value = Convert.ToInt32(obj.dicDoorPorperty["0019"], 16);
                    switch (Convert.ToInt16(obj.dicDoorPorperty["0017"]))
                    {
                        case 0: uni2107_17_0.Checked = true; break;
                        case 1: uni2107_17_1.Checked = true; break;
                        case 2: uni2107_17_2.Checked = true; break;
                    }
                    switch (Convert.ToInt16(obj.dicDoorPorperty["0020"]))
                    {
                        case 0: uni2107_20_0.Checked = true; break;
                        case 1: uni2107_20_1.Checked = true; break;
                        case 2: uni2107_20_2.Checked = true; break;
                        case 3: uni2107_20_3.Checked = true; break;
                    }
                }
                else
                {
                    lnkComm.doCloseChannel(devHandle);
                    CommMsg.Myinformation(string.Format("{0}, {1}", CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E003"),rtn.ToString()));
                    return;
                }
            }
            catch (Exception ex)
            {
                // An exception raised while parsing or binding ends up here. The finally block
                // still closes the channel, and execution then goes on to the success message
                // below.
                CommMsg.Myinformation(CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E003") + ex.Message);
            }
            finally
            {
                lnkComm.doCloseChannel(devHandle);
            }
            // An early return from inside the try skips this line, but the path through the catch
            // reaches it.
            CommMsg.Myinformation(CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E006"));
           
        }


        private void tsbSetDoor_Click(object sender, EventArgs e)
        {
            if (selectNode == null) return;
            uint devHandle = 0;
            try
            {
                this.Save(false, false, true);

                //Variable Define
                byte[] frame = new byte[256];
                CommMsg.FillMemory(frame, frame.Length, 0);
                int frameLen = 0;
                int iRC = -1;

                //Connection Channel For USB-COM
                this.setDeviceComm();
                byte[] data;
                int rtn = -1;
                rtn = lnkComm.doOpenChannel(this.clDeviceInfo.Address, this.clDeviceInfo.AddressExt, ref devHandle);
                this.clDeviceInfo.CommHandle = devHandle;

                //Step 1,Set The 2104 Data(Door Relay And AlarmTime)
                data = new byte[_eeShift.Length - 3];
                Array.Copy(_eeShift, 2, data, 0, _eeShift.Length - 3);
                rtn = lnkComm.doUniCommnad(clDeviceInfo, UniCommandList.Cmd.SET_2104, data, data.Length, frame, ref frameLen, ref iRC);
                // The 2107 write is attempted only after the 2104 write succeeded, so a failure
                // here can leave the first group written and the second not.
                if (rtn != 0 | frame[1] != 0)
                {
                    lnkComm.doCloseChannel(devHandle);
                    CommMsg.Myinformation(string.Format("{0}, {1}", CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E005"), rtn.ToString()));
                    return;
                }
                //Step 2,Set The 2107 Data(All Timesetting Group)
                data = new byte[_eeData.Length - 2];
                Array.Copy(_eeData, 2, data, 0, _eeData.Length - 2);
                rtn = lnkComm.doUniCommnad(clDeviceInfo, UniCommandList.Cmd.SET_DOOR2107, data, data.Length, frame, ref frameLen, ref iRC);
                if (rtn != 0 | frame[1] != 0)
                {
                    lnkComm.doCloseChannel(devHandle);
                    CommMsg.Myinformation(string.Format("{0}, {1}", CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E005"), rtn.ToString()));
                    return;
                }
                lnkComm.doCloseChannel(devHandle);
                CommMsg.Myinformation(CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E004"));
            }
            catch (Exception ex)
            {
                // Any exception, including one from Save or from a missing buffer, only closes the
                // channel and shows no message.
                lnkComm.doCloseChannel(devHandle);
            }
        }

        private void tsbGetDoorIOStatus_Click(object sender, EventArgs e)
        {
            if (selectNode == null) return;

            //Variable Define
            byte[] frame = new byte[256];
            CommMsg.FillMemory(frame, frame.Length, 0);
            string strResult = string.Empty;
            int frameLen = 0;
            int iRC = -1;

            //Connection Channel For USB-COM
            this.setDeviceComm();
            byte[] data = new byte[10];
            int rtn = -1;
            uint devHandle = 0;
            rtn = lnkComm.doOpenChannel(this.clDeviceInfo.Address, this.clDeviceInfo.AddressExt, ref devHandle);
            this.clDeviceInfo.CommHandle = devHandle;

            //Step 1,Get The 2105 Status
            rtn = lnkComm.doUniCommnad(clDeviceInfo, UniCommandList.Cmd.GET_DOORSEN2105, data, 1, frame, ref frameLen, ref iRC);
            if (rtn == 0)
            {
                // Unlike the other handlers, this one builds a single result string and shows it
                // once, whether the read worked or not.
                obj.doGET_DOORSEN2105(frame, ref iRC);
                string strOnline = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_RAC003");
                string strOffline = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_RAC004");
                string strSecure = CommMsg.GetUniqueText("APP_Access_Class_AttendStatus_Text_Control_00");
                string strNormal = CommMsg.GetUniqueText("APP_Access_Class_EventCode_Text_Control_262");
                string strOpen = CommMsg.GetUniqueText("APP_Access_Class_EventCode_Text_Control_265");
                string RAC = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_ucHAC100_2105");
                string RAC1 = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_ucHAC100_2105_1");
                string RAC2 = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_ucHAC100_2105_2");
                string RAC3 = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_ucHAC100_2105_3");
                // Each status field maps 0 to its first text and any other value to its second.
                // The force field has three outcomes: 0, 1, or anything else.
                string _stausdoor = obj.stUniDoorStatus[0].iStatusPush == 0 ? strSecure : strOnline;
                string _stausCase = obj.stUniDoorStatus[0].iStatusDoor == 0 ? strOpen : strNormal;
                string _stausBox = obj.stUniDoorStatus[0].iStatusCase == 0 ? strSecure : RAC;
                string _stausRelay = obj.stUniDoorStatus[0].iStatusRelay == 0 ? RAC3 : RAC2;
                string _stausAlarm = obj.stUniDoorStatus[0].iStatusAlarm == 0 ? strSecure : RAC1;
                string _forceOpen = obj.stUniDoorStatus[0].iStatusforce == 0 ? strSecure : obj.stUniDoorStatus[0].iStatusforce == 1 ? CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_UniDoorForce_1") : CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_UniDoorForce_2");
                // The localized template must take six placeholders, filled in this order.
                strResult += string.Format(CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_UniRAC002"), _stausdoor, _stausCase, _stausBox, _stausRelay, _stausAlarm,_forceOpen);
            }
            else
            {
                // On failure the error text and rtn replace the result. The channel is still
                // closed below before the message is shown.
                strResult = string.Format("{0}, {1}", CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E003"),rtn.ToString());
            }
            lnkComm.doCloseChannel(devHandle);
            CommMsg.Myinformation(strResult);
        }

        private void uni2104_03_0_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The custom alarm time can be edited only for index 2, the same index that tsbGetDoor
            // uses when the device reports a value other than 0 or 65535.
            uni2104_03_1.Enabled = uni2104_03_0.SelectedIndex.Equals(2);
        }

        private void WeekScheduleBinding()
        {
            // The lists are cleared first so that repeated calls do not stack duplicate entries.
            uni2107_02.Items.Clear();
            uni2107_06.Items.Clear();
            uni2107_09.Items.Clear();
            uni2107_10.Items.Clear();
            uni2107_18.Items.Clear();

            //Binding From DataBase
            string strSql = "select TimeSecGP_Id,TimeSecGpName from TimeGroup where ModuleType='" + EscapeSqlLiteral(this.strModuleType) + "' order by TimeSecGP_Id";
            Operation operationLib = new Operation();

            DataTable dtbBind = operationLib.ExecuteQueryDataTable(strSql);

            // The array is one slot longer than the row count so that index 0 holds "None" and row
            // i lands at index i+1. This keeps combo indexes aligned with the numbers decoded in
            // tsbGetDoor.
            object[] listSource = new object[dtbBind.Rows.Count + 1];
            listSource.SetValue("None", 0);
            for (int iLoop = 0; iLoop < dtbBind.Rows.Count; iLoop++)
            {
                // Each entry is the group id, followed by the name in brackets when the name is
                // not empty. For example, id 3 named Night shows as "3[Night]", and an unnamed id
                // 3 shows as "3".
                listSource.SetValue(dtbBind.Rows[iLoop]["TimeSecGP_Id"] == null ? null : (dtbBind.Rows[iLoop]["TimeSecGP_Id"].ToString()
                    + (dtbBind.Rows[iLoop]["TimeSecGpName"].ToString().Length > 0 ? "[" + dtbBind.Rows[iLoop]["TimeSecGpName"].ToString() + "]" : "")), iLoop + 1);
            }
            uni2107_02.Items.AddRange(listSource);
            uni2107_06.Items.AddRange(listSource);
            // Only uni2107_06 gets this extra localized item, placed after all time groups.
            uni2107_06.Items.Add(CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_ucHAC100_2007_08_1"));
            uni2107_09.Items.AddRange(listSource);
            uni2107_10.Items.AddRange(listSource);
            uni2107_18.Items.AddRange(listSource);
        }
        #endregion
    }
}
