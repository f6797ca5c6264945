/*
 * Manages RAC-2000 controllers: it lists them in a tree, shows the selected one's database rows on
 * the form, deletes a controller with its dependent rows, and writes the form's parameters into
 * the device's EEPROM. Selecting a tree node leads to LoadDevice, which fills the controls from
 * DeployDevice, DeployDeviceConfig and door rows. The download reads the 256-byte parameter area,
 * lets doParamToEE patch the on-screen fields into it, and writes it back, so bytes the form does
 * not show keep their device values. The shared fields selectNode and RAC2000Handle hold the
 * current node and the open channel between these steps.
 */
using System;
using System.Data;
using System.Windows.Forms;
using BusinessObjectAccess;
using SDKLibrary;
using SDKLibrary.CommunicateTools;
using TRAC2000DLL = SDKLibrary.THDACS;

namespace GalviVio
{
    public partial class ucRAC2000 : MultiLanguage.HDLanguageUserControl
    {
        private LinkDeviceCommand lnkComm = new LinkDeviceCommand();
        private clDeviceCommunicationInfo clDeviceInfo = new clDeviceCommunicationInfo();
        /// <summary>
        /// Holds the Wiegand dictionary that the download writes back to 0x1A00 when it is not
        /// empty.
        /// </summary>
        private clDecode2000Flash c4600 = new clDecode2000Flash();
        /// <summary>
        /// The node whose device is shown. GetDeployDeviceList rebuilds it from its Tag, and
        /// cancelling reloads from it.
        /// </summary>
        private TreeNode selectNode;
        private DataSet dstTimeGroup;
        private string sWiegandDecode = string.Empty;
        /// <summary>
        /// Channel handle that OpenChannel fills and every EE call uses. Zero means no channel is
        /// open, and CloseChannel resets it to zero.
        /// </summary>
        private UInt32 RAC2000Handle = 0;
        /// <summary>
        /// Passed as the timeout argument to every GetEEData and SetEEData call.
        /// </summary>
        private const int RAC2000TimeOut = 3000;
        private Operation op = new Operation();

        public ucRAC2000()
        {
            InitializeComponent();
        }

        private void ucRAC2000_Load(object sender, EventArgs e)
        {
            //設備型號: CustomDevice 中的 RAC-2000
            DataSet ds = op.ExecuteQuery("select CustomDevice_ID, DraromexDevice from CustomDevice where DraromexDevice like ? order by DraromexDevice",
                Operation.NewParameter("@DraromexDevice", "RAC-2000%"));
            tspCmbDeviceType_Id.ComboBox.BindingContext = this.BindingContext;
            tspCmbDeviceType_Id.ComboBox.DisplayMember = "DraromexDevice";
            tspCmbDeviceType_Id.ComboBox.ValueMember = "CustomDevice_ID";
            tspCmbDeviceType_Id.ComboBox.DataSource = ds.Tables[0];
            CloseControl();
            stbCancel.Enabled = false;
            tsbSave.Enabled = false;
            cbHIDReader.Enabled = false;
            // On first load the id box is empty and selectNode is null, so no node is preselected
            // here. Selecting node 0 below fires AfterSelect, which loads that device.
            GetDeployDeviceList();
            if (tvwRAC2000.Nodes.Count > 0)
                tvwRAC2000.SelectedNode = tvwRAC2000.Nodes[0];
        }

        #region 設備樹
        /// <summary>
        /// 取RAC-2000控制器列表: 節點 Text = 設備名稱, Tag = DeployDevice_Id; selectNode 指向同一設備的新節點
        /// </summary>
        private void GetDeployDeviceList()
        {
            // Keeps the same device selected across a rebuild. The id text box wins when it has
            // text or when no node was selected; otherwise the old node's Tag is used.
            string sSelectId = txtDeployDeviceId.Text.Length > 0 || selectNode == null ? txtDeployDeviceId.Text : selectNode.Tag.ToString();
            tvwRAC2000.Nodes.Clear();
            // The old nodes are gone after Clear, so selectNode stays null unless a new node
            // carries the same id.
            selectNode = null;
            // Lists only rows whose IsDelete is '1' and that have no Dep_DeployDevice_Id. Rows
            // with that column set are readers under a controller, as ReaderInUse counts them, so
            // they are kept out of the tree.
            DataSet ds = op.ExecuteQuery("select DeployDevice_Id, DeployDeviceName from DeployDevice where DeviceType_Id like ? and IsDelete = '1' and (Dep_DeployDevice_Id = '' or Dep_DeployDevice_Id is null) order by SortNo",
                Operation.NewParameter("@DeviceType_Id", "RAC-2000%"));
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                TreeNode td = new TreeNode(dr["DeployDeviceName"].ToString());
                td.Tag = dr["DeployDevice_Id"].ToString();
                tvwRAC2000.Nodes.Add(td);
                if (td.Tag.ToString() == sSelectId)
                    selectNode = td;
            }
        }

        private void tvwRAC2000_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Any selection, including one set in code, reloads the device from the database.
            if (e.Node == null) return;
            selectNode = e.Node;
            LoadDevice(e.Node.Tag.ToString());
        }

        /// <summary>
        /// 把設備、參數、門的資料顯示到畫面
        /// </summary>
        private void LoadDevice(string sDeployDeviceId)
        {
            DataTable dt = op.ExecuteQuery("select * from DeployDevice where DeployDevice_Id = ?", Operation.NewParameter("@DeployDevice_Id", sDeployDeviceId)).Tables[0];
            // An id with no DeployDevice row leaves every control as it was.
            if (dt.Rows.Count == 0) return;
            DataRow dr = dt.Rows[0];
            txtDeployDeviceId.Text = sDeployDeviceId;
            txtDeployDeviceName.Text = dr["DeployDeviceName"].ToString();
            txtDeployDevice_No.Text = dr["DeployDevice_No"].ToString();
            txtDeviceType.Text = dr["DeviceType_Id"].ToString();
            // FindStringExact returns -1 when the stored type is not in the list, which clears the
            // combo's selection.
            tspCmbDeviceType_Id.ComboBox.SelectedIndex = tspCmbDeviceType_Id.ComboBox.FindStringExact(txtDeviceType.Text);
            chkHoliday.Checked = dr["HolidayControl"].ToString() == "1";
            // A DeployConnType of "1" means a COM port, and DeployDevice_IP then holds the port
            // name. Any other value is treated as TCP, and the unused fields are cleared.
            if (dr["DeployConnType"].ToString() == "1")
            {
                rdbComPort.Checked = true;
                txtIPAddress.Clear(); txtIpPort.Clear();
                cbmCOM.SelectedIndex = cbmCOM.FindStringExact(dr["DeployDevice_IP"].ToString());
                cmbBaudRate.SelectedIndex = cmbBaudRate.FindStringExact(dr["BaudRate"].ToString());
            }
            else
            {
                rdbTCP.Checked = true;
                cbmCOM.SelectedIndex = -1; cmbBaudRate.SelectedIndex = -1;
                txtIPAddress.Text = dr["DeployDevice_IP"].ToString();
                txtIpPort.Text = dr["IP_Port"].ToString();
            }

            dt = op.ExecuteQuery("select * from DeployDeviceConfig where DeployDevice_Id = ?", Operation.NewParameter("@DeployDevice_Id", sDeployDeviceId)).Tables[0];
            // Without a config row, the parameter controls keep whatever values they already show.
            if (dt.Rows.Count > 0)
            {
                dr = dt.Rows[0];
                chbTwoDoorLock.Checked = dr["TwoDoorLock"].ToString() == "1";
                chbRelaseCode1.Checked = dr["RelaseCode1"].ToString() == "1";
                chbDataOverWrite.Checked = dr["DataOverWrite"].ToString() == "1";
                chbSDuressCode.Checked = dr["SDuressCode"].ToString() == "1";
                chbOverFlowAlarm.Checked = dr["OverFlowAlarm"].ToString() == "1";
                txtMasterCard.Text = dr["MasterCard"].ToString();
                txtDuressCard.Text = dr["DuressCard"].ToString();
                txtDuressCode.Text = dr["DuressCode"].ToString();
                txtMaxWrongNo.Text = dr["MaxWrongNo"].ToString();
                txtMaxNormalCardNo.Text = dr["MaxNormalCardNo"].ToString();
                txtTakeEffectCodeStart.Text = dr["TakeEffectCodeStart"].ToString();
                txtTakeEffectCodeNo.Text = dr["TakeEffectCodeNo"].ToString();
                txtCompareEffectCodeStart.Text = dr["CompareEffectCodeStart"].ToString();
                txtCompareEffectCodeNo.Text = dr["CompareEffectCodeNo"].ToString();
                txtOverErrNo.Text = dr["OverErrNo"].ToString();
                chkDoor1RelayAlarm.Checked = dr["Door1RelayAlarm"].ToString() == "1";
                chkDoor1Relay.Checked = dr["Door1Relay"].ToString() == "1";
                chkDoor1SwipPass.Checked = dr["Door1SwipPass"].ToString() == "1";
                SetIndex(cmbDoor1StartCaseSensor, dr["Door1StartCaseSensor"].ToString());
                txtDoor1DetectTime.Text = dr["Door1DetectTime"].ToString();
                chkDoor2RelayAlarm.Checked = dr["Door2RelayAlarm"].ToString() == "1";
                chkDoor2Relay.Checked = dr["Door2Relay"].ToString() == "1";
                chkDoor2SwipPass.Checked = dr["Door2SwipPass"].ToString() == "1";
                SetIndex(cmbDoor2StartCaseSensor, dr["Door2StartCaseSensor"].ToString());
                txtDoor2DetectTime.Text = dr["Door2DetectTime"].ToString();
                txtParam12.Text = dr["Param12"].ToString();
                txtDoor1Time.Text = dr["Param19"].ToString();
                txtDoor2Time.Text = dr["Param20"].ToString();
                SetIndex(cmbAnti, dr["AntiMode"].ToString());
                SetIndex(cmbStartDoor1SensorAlarm, dr["Param17"].ToString());
                SetIndex(cmbStartOpenDoor2Alarm, dr["Param18"].ToString());
                chkIlleagleCard1.Checked = dr["Param15"].ToString() == "1";
                chkIlleagleCard2.Checked = dr["Param16"].ToString() == "1";
                txtDuplicateCardSec.Text = dr["DuplicateCardSec"].ToString();
                cbHIDReader.Checked = dr["HIDReader"].ToString() == "1";
                int iContinue;
                // A non-numeric value parses to 0 and clears both boxes. Door 1 is bit 0x01 and
                // door 2 is bit 0x10, so 17 (0x11) checks both and 16 checks only door 2.
                int.TryParse(dr["ContinueFirstCard"].ToString(), out iContinue);
                ckContinueFirstCard1.Checked = (iContinue & 0x01) == 0x01;
                ckContinueFirstCard2.Checked = (iContinue & 0x10) == 0x10;
            }

            //門1 (DoorSerial 1,讀卡機 1/2), 門2 (DoorSerial 3,讀卡機 3/4)
            dt = op.ExecuteQuery("select DoorID, DoorName, DoorSerial from door where Holiday_ID = ?", Operation.NewParameter("@Holiday_ID", sDeployDeviceId)).Tables[0];
            DataRow[] door1 = dt.Select("DoorSerial = '1'");
            DataRow[] door2 = dt.Select("DoorSerial = '3'");
            ShowDoor(door1, chkDoor1, lbeDoorID1, txtDoorName1);
            ShowDoor(door2, chekAddDoor2, lbeDoorID2, txtDoorName2);
            // These two boxes follow whether reader 2 and reader 4 exist as child rows of this
            // controller, not the door rows.
            chkAddDoor1.Checked = ReaderInUse(sDeployDeviceId, 2);
            chkDoor2.Checked = ReaderInUse(sDeployDeviceId, 4);
        }

        private void ShowDoor(DataRow[] door, CheckBox chk, Label lbeDoorID, TextBox txtDoorName)
        {
            // Only the first matching row is shown. With no match, the box is unchecked and the
            // name and id are blanked.
            if (door.Length > 0)
            {
                chk.Checked = true;
                lbeDoorID.Text = door[0]["DoorID"].ToString();
                txtDoorName.Text = door[0]["DoorName"].ToString();
            }
            else
            {
                lbeDoorID.Text = "";
                txtDoorName.Text = "";
                chk.Checked = false;
            }
        }

        private bool ReaderInUse(string sDeployDeviceId, int iReaderNo)
        {
            // The reader number is an int, so it is joined into the SQL text. The parent id is
            // passed as a parameter.
            object o = op.ExecuteScalar("select count(*) from DeployDevice where Dep_DeployDevice_Id = ? and DeployDevice_No = " + iReaderNo + " and IsDelete = '1'",
                Operation.NewParameter("@Dep_DeployDevice_Id", sDeployDeviceId));
            return Convert.ToInt32(o) > 0;
        }

        private static void SetIndex(ComboBox cmb, string sIndex)
        {
            int i;
            // Falls back to -1 (no selection) for text that is not a number or is out of range.
            // For example, "5" on a four-item list gives -1, and "2" gives index 2.
            cmb.SelectedIndex = int.TryParse(sIndex, out i) && i >= 0 && i < cmb.Items.Count ? i : -1;
        }

        /// <summary>
        /// 下拉列表中有此文字時回傳 1,否則回傳 0
        /// </summary>
        private int SelectComBoBoxIndex(ComboBox cmb, string sText)
        {
            // Compares each item's display text exactly, so a partial or differently cased match
            // returns 0.
            for (int j = 0; j < cmb.Items.Count; j++)
            {
                if (cmb.GetItemText(cmb.Items[j]) == sText)
                {
                    return 1;
                }
            }
            return 0;
        }
        #endregion

        #region 新增 / 取消 / 刪除
        private void stpBtnAdd_Click(object sender, EventArgs e)
        {
            // Clearing selectNode means a later Cancel has no node to reload, and the form stays
            // empty.
            ClearControl();
            selectNode = null;
            txtDeployDeviceId.Text = GetDeployDevice_Id();
            // A new device takes the first type when none is selected, so txtDeviceType is never
            // blank while the list has entries.
            if (tspCmbDeviceType_Id.ComboBox.SelectedIndex < 0 && tspCmbDeviceType_Id.ComboBox.Items.Count > 0)
                tspCmbDeviceType_Id.ComboBox.SelectedIndex = 0;
            txtDeviceType.Text = tspCmbDeviceType_Id.Text;
            // Actions that need a saved device, and the tree itself, stay disabled until Save or
            // Cancel, so the selection cannot change in the middle of an edit.
            btnSetTime.Enabled = false;
            tsbDataDownLoad.Enabled = false;
            tsbDataRead.Enabled = false;
            stpBtnAdd.Enabled = false;
            toolStripButton1.Enabled = false;
            tspBtnDelete.Enabled = false;
            tvwRAC2000.Enabled = false;
            stbCancel.Enabled = true;
            tsbSave.Enabled = true;
            cbHIDReader.Enabled = true;
            OpenControl();
            // Refreshes the connection fields for the radio button currently checked.
            DeployConnTyp_CheckedChanged(sender, e);
            tbcDeviceValue.SelectedIndex = 0;
        }

        private void stbCancel_Click(object sender, EventArgs e)
        {
            CloseControl();
            cbHIDReader.Enabled = false;
            stbCancel.Enabled = false;
            tsbSave.Enabled = false;
            tvwRAC2000.Enabled = true;
            stpBtnAdd.Enabled = true;
            toolStripButton1.Enabled = true;
            tspBtnDelete.Enabled = true;
            btnSetTime.Enabled = true;
            tsbDataDownLoad.Enabled = true;
            tsbDataRead.Enabled = true;
            // Clears the edits first, then reloads the node's stored values, so unsaved changes
            // are discarded.
            ClearControl();
            if (selectNode != null)
            {
                tvwRAC2000.SelectedNode = selectNode;
                LoadDevice(selectNode.Tag.ToString());
            }
        }

        /// <summary>
        /// 刪除控制器: 門的權限、權限群組的門、門、讀卡機與控制器、參數
        /// </summary>
        private void tspBtnDelete_Click(object sender, EventArgs e)
        {
            if (tvwRAC2000.SelectedNode == null) return;
            if (MessageBox.Show(GetString("STR_WCLDevice_029"), GetString("STR_WCLDevice_017"), MessageBoxButtons.OKCancel) != DialogResult.OK)
                return;
            string sId = tvwRAC2000.SelectedNode.Tag.ToString();
            // Each call creates a new parameter. An OleDbParameter cannot belong to two commands'
            // collections, so one instance cannot be reused across these statements.
            Func<System.Data.OleDb.OleDbParameter> p = () => Operation.NewParameter("@DeployDevice_Id", sId);
            DataTable doors = op.ExecuteQuery("select DoorID from door where Holiday_ID = ?", p()).Tables[0];
            // Authority rows are removed per door before the door rows themselves. After the door
            // rows are deleted, their DoorIDs could no longer be found.
            foreach (DataRow dr in doors.Rows)
            {
                foreach (string sTable in new[] { "DoorDDAuth", "DoorDepAuth", "DoorDPAuth", "DoorPersonAuth" })
                    op.ExecuteNoQuery("delete from " + sTable + " where DoorId = ?", Operation.NewParameter("@DoorId", dr["DoorID"].ToString()));
            }
            op.ExecuteNoQuery("delete from AuthGroupDoors where DeployDevice_Id = ?", p());
            op.ExecuteNoQuery("delete from AuthGroupDUMerge where DeployDevice_Id = ?", p());
            // Upload rows are kept but flagged with Action '0' and IsDownLoad '1', not deleted.
            op.ExecuteNoQuery("update UploadData set [Action] = '0', IsDownLoad = '1' where DeployDevice_Id = ?", p());
            op.ExecuteNoQuery("delete from door where Holiday_ID = ?", p());
            op.ExecuteNoQuery("delete from DeployDeviceConfig where DeployDevice_Id = ?", p());
            // Removes the controller and its reader rows, whose Dep_DeployDevice_Id is this id, in
            // one statement. Only this statement's row count decides whether the error message
            // shows.
            int iRst = op.ExecuteNoQuery("delete from DeployDevice where DeployDevice_Id = ? or Dep_DeployDevice_Id = ?", p(), Operation.NewParameter("@Dep_DeployDevice_Id", sId));
            if (iRst <= 0)
            {
                MessageBox.Show(GetString("STR_WCLDevice_006"), GetString("STR_WCLDevice_017"));
            }
            selectNode = null;
            ClearControl();
            // selectNode and the id box were cleared, so the rebuilt tree preselects nothing, and
            // the first node is chosen instead.
            GetDeployDeviceList();
            if (tvwRAC2000.Nodes.Count > 0)
                tvwRAC2000.SelectedNode = tvwRAC2000.Nodes[0];
        }

        #endregion

        #region 下載參數 (RAC-2000 DLL)
        /// <summary>
        /// 關閉 RAC-2000 DLL 的通道
        /// </summary>
        private void CloseChannel(UInt32 hComm)
        {
            // A zero handle is never passed to the DLL. The shared handle is reset only when it is
            // the one being closed.
            if (hComm != 0)
                TRAC2000DLL.CloseChannel(hComm);
            if (hComm == RAC2000Handle)
                RAC2000Handle = 0;
        }

        /// <summary>
        /// 參數下載: 畫面的參數寫入 EEPROM 參數區 (位址 0, 256 bytes, 與讀取同一配置),
        /// 讀到的 Wiegand 表寫回 0x1A00。先讀出參數區, 只改畫面上的欄位。
        /// </summary>
        private void tsbDataDownloadV239()
        {
            btnSetTime.Enabled = false; tsbDataDownLoad.Enabled = false; tsbDataRead.Enabled = false;
            // Starts as failure, so an exception in setDeviceComm or OpenChannel is reported as an
            // error.
            int rtn = -1;
            try
            {
                setDeviceComm();
                int iPort;
                // AddressExt holds the TCP port. Text that is not a number gives port 0.
                int.TryParse(clDeviceInfo.AddressExt, out iPort);
                rtn = TRAC2000DLL.OpenChannel(clDeviceInfo.Address, iPort, ref RAC2000Handle);
                if (rtn == 0)
                {
                    byte[] bEE = new byte[256];
                    int iLen = 0;
                    // Reads first so that doParamToEE changes only its own offsets. Every other
                    // byte of the 256 goes back unchanged.
                    rtn = TRAC2000DLL.GetEEData(clDeviceInfo.Nodeid, bEE, ref iLen, 0, 256, RAC2000Handle, RAC2000TimeOut);
                    if (rtn == 0)
                    {
                        doParamToEE(bEE);
                        rtn = TRAC2000DLL.SetEEData(clDeviceInfo.Nodeid, bEE, 0, 256, RAC2000Handle, RAC2000TimeOut);
                    }
                    // The Wiegand table is written only after the parameter write succeeds, and
                    // only when the dictionary has entries.
                    if (rtn == 0 && c4600.DicWiegand.Count > 0)
                    {
                        byte[] bWiegand = c4600.doImplodeWiegand(c4600.doExportWiegandDicString());
                        rtn = TRAC2000DLL.SetEEData(clDeviceInfo.Nodeid, bWiegand, 0x1A00, bWiegand.Length, RAC2000Handle, RAC2000TimeOut);
                    }
                }
            }
            catch
            {
                // Any exception, including int.Parse in doParamToEE on a non-numeric card count,
                // becomes error -1, and nothing more is written after it.
                rtn = -1;
            }
            // Reached on both success and failure because the catch swallows everything, so the
            // channel is always released before the buttons are re-enabled.
            CloseChannel(RAC2000Handle);
            if (rtn != 0)
            {
                ErrList(txtDeployDeviceId.Text + "," + txtDeployDeviceName.Text + " download error!error code :" + rtn.ToString());
                MessageBox.Show(GetString("STR_WCLDevice_007"), GetString("STR_WCLDevice_017"));
            }
            else
            {
                MessageBox.Show(GetString("STR_DORLEVIADevice_012"), GetString("STR_DORLEVIADevice_017"));
            }
            btnSetTime.Enabled = true; tsbDataDownLoad.Enabled = true; tsbDataRead.Enabled = true;
        }

        /// <summary>
        /// 畫面的參數放進參數區, 位址與 tsbDataRead_Click 讀取的相同
        /// </summary>
        private void doParamToEE(byte[] bEE)
        {
            // Numeric text boxes go through ToByte, so empty or non-numeric text writes 0.
            bEE[4] = ToByte(txtTakeEffectCodeStart.Text);
            bEE[5] = ToByte(txtTakeEffectCodeNo.Text);
            bEE[6] = ToByte(txtCompareEffectCodeStart.Text);
            bEE[7] = ToByte(txtCompareEffectCodeNo.Text);
            PutText(bEE, 8, txtMasterCard.Text);
            PutText(bEE, 22, txtDuressCard.Text);
            bEE[36] = (byte)(chbSDuressCode.Checked ? 1 : 0);
            PutText(bEE, 38, txtDuressCode.Text);
            bEE[52] = ToByte(txtDoor1Time.Text);
            bEE[53] = ToByte(txtDoor2Time.Text);
            PutText(bEE, 54, txtParam12.Text);
            // Stored big-endian in two bytes. For example, 1000 (0x03E8) gives bEE[88] = 0x03 and
            // bEE[89] = 0xE8.
            int iMax = int.Parse(txtMaxNormalCardNo.Text);
            bEE[88] = (byte)(iMax >> 8);
            bEE[89] = (byte)iMax;
            // Uses the same layout as ContinueFirstCard: door 1 in bit 0x01 and door 2 in bit
            // 0x10.
            bEE[93] = (byte)((chkIlleagleCard1.Checked ? 0x01 : 0) | (chkIlleagleCard2.Checked ? 0x10 : 0));
            bEE[94] = (byte)(chbRelaseCode1.Checked ? 1 : 0);
            bEE[95] = Nibbles(cmbStartDoor1SensorAlarm.SelectedIndex, cmbStartOpenDoor2Alarm.SelectedIndex);
            bEE[96] = ToByte(txtDoor1DetectTime.Text);
            bEE[97] = ToByte(txtDoor2DetectTime.Text);
            // Only bits 0 and 1 are replaced. For example, a device byte 0xF0 with both boxes
            // checked becomes 0xF3.
            bEE[98] = (byte)((bEE[98] & ~0x03) | (chbOverFlowAlarm.Checked ? 0x01 : 0) | (chbDataOverWrite.Checked ? 0x02 : 0));
            bEE[99] = ToByte(txtMaxWrongNo.Text);
            bEE[100] = ToByte(txtOverErrNo.Text);
            bEE[102] = Nibbles(cmbDoor1StartCaseSensor.SelectedIndex, cmbDoor2StartCaseSensor.SelectedIndex);
            bEE[103] = (byte)((ckContinueFirstCard1.Checked ? 0x01 : 0) | (ckContinueFirstCard2.Checked ? 0x10 : 0));
            // No selection (-1) is written as 0.
            bEE[104] = (byte)Math.Max(0, cmbAnti.SelectedIndex);
            bEE[105] = ToByte(txtDuplicateCardSec.Text);
            bEE[108] = (byte)(chbTwoDoorLock.Checked ? 1 : 0);
        }

        private static byte ToByte(string s)
        {
            int i;
            return (byte)(int.TryParse(s, out i) ? i : 0);
        }

        //讀取時的對照: 門1 在低 4 位元, 門2 在高 4 位元; 選項 0,1,2,3 = 0,2,1,3
        private static byte Nibbles(int iDoor1, int iDoor2)
        {
            // For example, door 1 index 1 and door 2 index 2 map to 2 and 1, giving 2 | 1 << 4 =
            // 0x12. A missing selection (-1) counts as 0.
            int[] code = { 0, 2, 1, 3 };
            return (byte)(code[Math.Max(0, iDoor1) & 3] | code[Math.Max(0, iDoor2) & 3] << 4);
        }

        //14 bytes 欄位: RAC-2000G 為 16 進位字串以 F 補滿, 其他型號為字元以 0xFF 補滿
        private void PutText(byte[] bEE, int iAt, string sText)
        {
            if (txtDeviceType.Text == "RAC-2000G")
            {
                // Pads with 'F' to 28 hex digits and cuts anything longer, giving exactly 14
                // bytes. For example, "1234" becomes 12 34 FF ... FF.
                string sHex = (sText + new string('F', 28)).Substring(0, 28);
                Array.Copy(CommLibrary.CommMsg.HexStrToBytes(sHex), 0, bEE, iAt, 14);
            }
            else
            {
                // Each character is cast to a byte. Text beyond 14 characters is dropped, and
                // shorter text is filled with 0xFF.
                for (int i = 0; i < 14; i++)
                    bEE[iAt + i] = i < sText.Length ? (byte)sText[i] : (byte)0xFF;
            }
        }
        #endregion
    }
}
