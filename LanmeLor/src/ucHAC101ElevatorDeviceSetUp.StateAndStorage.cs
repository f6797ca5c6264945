/*
 * Keeps an elevator controller's settings in the database and loads them back into the screen.
 * Save can insert a new controller with a child device and 96 ElevatorRelay floor rows, update its
 * connection, or write the floor grid and the hex-encoded parameter blocks. GetSelectMes reads the
 * same rows and blocks back for the tree node in selectNode. The byte-array fields carry the
 * blocks between the two methods, and obj's floor parameter list carries each floor's time group
 * and holiday flag in both directions.
 */
using System;
using System.Data;
using System.Windows.Forms;
using BusinessObjectAccess;
using ClassLibraryGroup.DeviceProfiles;
using CommLibrary;
using EvbeVex;

namespace LanmeLor
{
    /// <summary>
    /// HAC-101 電梯控制器設定: the controller tree, the controller's row in DeployDevice with the
    /// parameter blocks last read from it (EE columns), and its floors (one ElevatorRelay row per
    /// relay, in the floor grid).
    /// </summary>
    public partial class ucHAC101ElevatorDeviceSetUp : MultiLanguage.HDLanguageUserControl
    {
        /// <summary>Relays of a controller: two MCU-0016 boards of 48 floors.</summary>
        private const int FLOORCOUNT = 96;

        private string strDraromexDevice = "'HAC-101PE','HAC-101PM'";
        private string strModuleType = "7";
        /// <summary>
        /// Save rebuilds its listUniFlrParam before calling doSET_FLRPARAM2602, and GetSelectMes
        /// reads that list after doGET_FLRPARAM2603, so both methods share this one instance.
        /// </summary>
        private clUniDevice obj = new clUniDevice();
        private SDKLibrary.CommunicateTools.LinkDeviceCommand lnkComm = new SDKLibrary.CommunicateTools.LinkDeviceCommand();
        private SDKLibrary.clDeviceCommunicationInfo clDeviceInfo = new SDKLibrary.clDeviceCommunicationInfo();
        private DeployDevice DD = new DeployDevice();
        private Door dr = new Door();
        private Operation op = new Operation();
        private DeviceProfile myDeviceProfile = new DeviceProfile();
        private TreeNode selectNode = null;
        private TabPage currentPage = null;
        private AddToDatabaseELV _IAddToDatabase = new AddToDatabaseELV();
        /// <summary>
        /// Parameter blocks as bytes, where null stands for an empty EE column. Save writes all of
        /// them except _eeContinue, which AddToDatabaseELV.SetEE_Continue writes.
        /// </summary>
        private byte[] _eeData, _eeBell, _eeAnti, _eeShift, _eeContinue, _eeMessage;

        public ucHAC101ElevatorDeviceSetUp()
        {
            InitializeComponent();
            RMMessageResource = LanmeLor.Properties.Resources.ResourceManager;
            // The grid gets its 96 rows once, here. GetSelectMes fills them by RelayNo and never
            // adds rows, and Save sends one floor parameter per row.
            for (int i = 0; i < FLOORCOUNT; i++)
                dgvFloorControl.Rows.Add();
            doSetdgvFloorControlTimezone();
            WeekScheduleBinding();
            ClearControl();
            setGridViewHeader();
            GetDeployDeviceList();
            HaveNodeOrNot(true);
        }

        /// <summary>
        /// blNew: adds the controller of myDeviceProfile (id txtDeployDeviceId) and its child
        /// device No 1 (InserMasterReader, the next id), which holds one floor row per relay;
        /// blEdit: writes myDeviceProfile's name, number and connection to its row;
        /// blSaveParam: writes the floor grid (names, in use, floor parameters) and the parameter
        /// blocks to the selected controller. False when the database refuses.
        /// </summary>
        private bool Save(bool blNew, bool blEdit, bool blSaveParam)
        {
            try
            {
                if (blNew)
                {
                    DeployDevice device = new DeployDevice();
                    device.Deploydevice_id = myDeviceProfile.Objid;
                    device.Devicetype_id = myDeviceProfile.Devicetype_id;
                    device.Deploydevicename = myDeviceProfile.Deploydevicename;
                    device.Deploydevice_no = myDeviceProfile.Deploydevice_no;
                    device.Deployconntype = myDeviceProfile.Deployconntype;
                    device.Deploydevice_ip = myDeviceProfile.Deploydevice_ip;
                    device.Ip_port = myDeviceProfile.Ip_port;
                    device.Baudrate = myDeviceProfile.Baudrate;
                    device.Isdelete = "1";
                    device.Iselevator = "1";
                    device.Sortno = Convert.ToInt32(getNextDeviceSortNo());
                    // A refused insert returns before the child device and the floor rows are
                    // added.
                    if (device.DoInsert() <= 0) return false;
                    // The child device takes the next id, so a controller id of 41 gives
                    // BuildId("42"). A non-numeric id throws here and ends in the catch below.
                    device.Dep_deploydevice_id = BuildId((Convert.ToInt32(device.Deploydevice_id) + 1).ToString());
                    InserMasterReader(device);
                    // This is the base relay number. Row i takes GetElevatorRelayNo(base + i), so
                    // a base of 200 gives the numbers built from 200 to 295. RelayNo and FloorName
                    // both run from 1 to 96, and IsUse starts at "0".
                    int iElevatorRelayNo = GetElevatorRelayNo();
                    for (int i = 0; i < FLOORCOUNT; i++)
                    {
                        op.ExecuteNoQuery("insert into ElevatorRelay(DeployDevice_Id,ElevatorRelayNo,RelayNo,FloorName,IsUse) values(?,?,?,?,?)",
                            Operation.NewParameter("@DeployDevice_Id", device.Dep_deploydevice_id), Operation.NewParameter("@ElevatorRelayNo", GetElevatorRelayNo(iElevatorRelayNo + i)),
                            Operation.NewParameter("@RelayNo", (i + 1).ToString()), Operation.NewParameter("@FloorName", (i + 1).ToString()), Operation.NewParameter("@IsUse", "0"));
                    }
                }
                if (blEdit)
                {
                    DeployDevice device = new DeployDevice();
                    device.Deploydevice_id = myDeviceProfile.Objid;
                    device.Devicetype_id = myDeviceProfile.Devicetype_id;
                    device.Deploydevicename = myDeviceProfile.Deploydevicename;
                    device.Deploydevice_no = myDeviceProfile.Deploydevice_no;
                    device.Deployconntype = myDeviceProfile.Deployconntype;
                    device.Deploydevice_ip = myDeviceProfile.Deploydevice_ip;
                    device.Ip_port = myDeviceProfile.Ip_port;
                    device.Baudrate = myDeviceProfile.Baudrate;
                    UpdateMasterReader(device);
                }
                if (blSaveParam)
                {
                    // The controller row, whose id comes from the text box, takes the blocks. The
                    // floor rows belong to the child device returned by GetEveDeployDeviceID.
                    string id = txtDeployDeviceId.Text, relayDevice = GetEveDeployDeviceID();
                    // 樓層參數: each floor's time group (its place in the combo list) and holiday
                    // control, in the layout SET_FLRPARAM sends.
                    obj.listUniFlrParam = new System.Collections.Generic.List<strUniFlrParam>();
                    DataGridViewComboBoxColumn timeColumn = dgvFloorControl.Columns["IsControled"] as DataGridViewComboBoxColumn;
                    foreach (DataGridViewRow row in dgvFloorControl.Rows)
                    {
                        strUniFlrParam flr = new strUniFlrParam();
                        flr.iFloor = Convert.ToString(row.Cells["iFloor"].Value);
                        // IndexOf gives -1 for an empty cell or a value not in the list, and Max
                        // turns that into group 0. For example, the third combo item gives "2".
                        flr.iUnrestrictedTime = Math.Max(0, timeColumn.Items.IndexOf(row.Cells["IsControled"].Value)).ToString();
                        flr.iHolidayNoUnrestrictedTime = Convert.ToString(row.Cells["IsHolidayControl"].Value) == "1" ? "1" : "0";
                        obj.listUniFlrParam.Add(flr);
                        // Every row adds a floor parameter, so the list keeps the grid's order and
                        // length. Only rows loaded from ElevatorRelay, which carry an id, are
                        // updated in the database.
                        if (row.Cells["id"].Value == null) continue;
                        op.ExecuteNoQuery("update ElevatorRelay set FloorName=?,IsUse=? where DeployDevice_Id=? and ElevatorRelayNo=?",
                            Operation.NewParameter("@FloorName", Convert.ToString(row.Cells["iFloorName"].Value)), Operation.NewParameter("@IsUse", Convert.ToString(row.Cells["IsUse"].Value) == "1" ? "1" : "0"),
                            Operation.NewParameter("@DeployDevice_Id", relayDevice), Operation.NewParameter("@ElevatorRelayNo", row.Cells["id"].Value.ToString()));
                    }
                    // This runs after the loop, once listUniFlrParam holds every grid row, and it
                    // replaces the block that was loaded.
                    _eeAnti = obj.doSET_FLRPARAM2602();
                    DeployDevice device = new DeployDevice();
                    device.Deploydevice_id = id;
                    // A missing controller row returns false after the floor rows above have
                    // already been updated.
                    if (device.DoSelectOne() <= 0) return false;
                    // A null block is stored as an empty string, which FromHex reads back as null.
                    device.Eeanti = ToHex(_eeAnti);
                    device.Eebell = ToHex(_eeBell);
                    device.Eeshift = ToHex(_eeShift);
                    device.Eedata = ToHex(_eeData);
                    device.Eemessage = ToHex(_eeMessage);
                    device.DoUpdate();
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any exception, from a conversion or from the database, is logged and reported as
                // false. Steps already done before it are not undone.
                clHamsDebug.doOutConsole(ex.Message, DebugTag.Error);
                return false;
            }
        }

        /// <summary>
        /// Loads the selected controller: its profile and connection, the parameter blocks of its
        /// last save, and its child device's floors (the node's ToolTipText) into the floor grid.
        /// </summary>
        private void GetSelectMes()
        {
            if (selectNode == null) return;
            // The node's Tag gives the controller id to bind. Its ToolTipText names the child
            // device whose floors are read below.
            myDeviceProfile = doBindDeviceProfile(selectNode.Tag.ToString());
            LoadConnectDataToUI(myDeviceProfile);
            // LoadConnectDataToUI is called before this check, so it also receives a null profile.
            if (myDeviceProfile == null) return;
            txtDeployDeviceName.Text = myDeviceProfile.Deploydevicename;
            txtDeployDevice_No.Text = myDeviceProfile.Deploydevice_no.ToString();
            txtDevice_Type.Text = myDeviceProfile.Devicetype_id;
            // The blocks come from DD's EE columns, and an empty column leaves its block null.
            _eeData = FromHex(DD.Eedata);
            _eeBell = FromHex(DD.Eebell);
            _eeAnti = FromHex(DD.Eeanti);
            _eeShift = FromHex(DD.Eeshift);
            _eeContinue = FromHex(DD.Eecontinue);
            // When no message block is stored, a fresh doSET_FLOOCTRL2600 block is used instead,
            // so the next Save writes a value for it.
            _eeMessage = FromHex(DD.Eemessage) ?? obj.doSET_FLOOCTRL2600();

            DataSet ds = op.ExecuteQuery("select ElevatorRelayNo,RelayNo,FloorName,IsUse from ElevatorRelay where DeployDevice_Id=?",
                Operation.NewParameter("@DeployDevice_Id", selectNode.ToolTipText));
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                int i;
                // RelayNo places the row: RelayNo 3 fills grid row 2. Non-numeric or out-of-range
                // numbers are skipped. Grid rows with no ElevatorRelay row keep their earlier
                // contents.
                if (!int.TryParse(row["RelayNo"].ToString(), out i) || i < 1 || i > dgvFloorControl.Rows.Count) continue;
                dgvFloorControl["id", i - 1].Value = row["ElevatorRelayNo"].ToString();
                dgvFloorControl["iFloor", i - 1].Value = i.ToString();
                dgvFloorControl["iFloorName", i - 1].Value = row["FloorName"].ToString();
                dgvFloorControl["IsUse", i - 1].Value = row["IsUse"].ToString() == "1" ? "1" : "0";
            }
            int rev = 0;
            // Time groups and holiday flags are restored only when the anti block exists and
            // decodes. Otherwise those cells stay as they were.
            if (_eeAnti != null && obj.doGET_FLRPARAM2603(_eeAnti, ref rev))
            {
                DataGridViewComboBoxColumn timeColumn = dgvFloorControl.Columns["IsControled"] as DataGridViewComboBoxColumn;
                for (int i = 0; i < obj.listUniFlrParam.Count && i < dgvFloorControl.Rows.Count; i++)
                {
                    int iTime = Convert.ToInt32(obj.listUniFlrParam[i].iUnrestrictedTime);
                    // A group past the end of the combo list leaves the cell unchanged.
                    if (iTime < timeColumn.Items.Count)
                        dgvFloorControl["IsControled", i].Value = timeColumn.Items[iTime];
                    // Anything but "0" ticks the holiday cell, while Save writes "1" only for a
                    // cell that holds "1".
                    dgvFloorControl["IsHolidayControl", i].Value = obj.listUniFlrParam[i].iHolidayNoUnrestrictedTime == "0" ? "0" : "1";
                }
            }
        }

        private static string ToHex(byte[] data)
        {
            // Null becomes an empty string, so the column is cleared rather than left with an old
            // block.
            return data == null ? string.Empty : CommMsg.Bytes2HexStr(data, false);
        }

        private static byte[] FromHex(string hex)
        {
            // Spaces are removed before decoding, so hex stored with separators reads the same as
            // hex stored without them.
            return string.IsNullOrEmpty(hex) ? null : CommMsg.HexStrToBytes(hex.Replace(" ", ""));
        }

        /// <summary>The controller row's EE columns, by DeployDevice_Id.</summary>
        private class AddToDatabaseELV : CAdd2DbDevice
        {
            protected override string DeviceTypeWhere
            {
                // Limits the base class's queries to device types that start with HAC-101.
                get { return " DeviceType_Id like 'HAC-101%' "; }
            }

            public void SetEE_Continue(string sDeployDevice_Id, byte[] inEE_C)
            {
                // Writes the block into Eecontinue of the row whose id is sDeployDevice_Id,
                // through the base class's SetEE with a setter for that column.
                SetEE(new DeviceProfile { Objid = sDeployDevice_Id }, inEE_C, (d, s) => d.Eecontinue = s);
            }
        }
    }
}
