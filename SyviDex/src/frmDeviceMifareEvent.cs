/*
 * Handles events on the device form. Changing tabs reloads a checkable list of devices, filtered
 * by the tab page's name. The select-all box and the per-item check handlers use the shared flag
 * sSelectByWho to keep the list's selection consistent. Any tab not named in doLoadDevice becomes
 * the parameter page: only one device can be checked there, and saved parameters are listed,
 * loaded into the edit boxes on click and deleted on right-click. The emergency-card handlers talk
 * to RAC-2400 and RAC-2400N controllers: tsbEmgRead_Click reads one controller's emergency card
 * slots into dicEmgList, and tsbEmgDL_Click sends every card in dgvEmgCardList to the in and out
 * readers of each checked controller. Both find the reader number by matching controller id and
 * door serial against a door query, address the out reader as that number plus 16, and log each
 * exchange to lsDeviceInfo.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SDKLibrary;

namespace SyviDex
{
    /// <summary>
    /// Summary description for frmDeviceMifare.
    /// </summary>
    public partial class frmDeviceMifare : System.Windows.Forms.Form
    {
        #region Handler
        private void GetOrInitalHAC990(string sIP, string sPort, string sJsonUPW)
        {
            this.Cursor = Cursors.WaitCursor;
            if (obj990A == null)
            {
                if (sPort != "5500") sPort = "5500";

                obj990A = new HAC990APIClient.HAC990ApiClient("http://" + sIP + ":" + sPort, sJsonUPW);
            }
        }
        private void ucProcessbarGetFingerPrint2_onJobCallBack(string label)
        {
        }

        /// <summary>
        /// 全選與否個方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ckSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            // Checking select-all clears sSelectByWho and checks every device. Unchecking normally
            // unchecks every device too. When sSelectByWho is "C", the untick came from
            // ckboxDevice_SelectedValueChanged after the user cleared a single item, so the
            // handler returns and leaves the remaining items checked.
            if (ckSelectAll.Checked)
            {
                sSelectByWho = "";
            }
            else
            {
                if (sSelectByWho == "C")
                {
                    return;
                }
            }
            // Each SetItemChecked call raises ckboxDevice_ItemCheck for that item; with an empty
            // device list the loop does nothing.
            for (int i = 0; i < ckboxDevice.Items.Count; i++)
            {
                if (ckSelectAll.Checked)
                {
                    ckboxDevice.SetItemChecked(i, true);
                }
                else
                {
                    ckboxDevice.SetItemChecked(i, false);
                }
            }
        }
        /// <summary>
        /// Reloads the device list for the newly selected tab of tbMifareParam. The index is passed
        /// so doLoadDevice can look up that page's Name.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            doLoadDevice(tbMifareParam.SelectedIndex);
        }
        /// <summary>
        /// Load 設備DEVICE
        /// </summary>
        /// <param name="iSelect"></param>
        private void doLoadDevice(int iSelect)
        {
            // Resets the toolbar button and the device list, then chooses filters by tab page
            // name. s is a comma-separated list of quoted model names, and st is a second list in
            // the same format; both are passed to clDeviceList.doLoad with flag x. sCurrentPage
            // starts as "Special", so a page matching no case keeps that value with empty s and st
            // and is treated as the parameter page below.
            tsbGetFPex.Enabled = true;
            ckboxDevice.Items.Clear();
            clDeviceList VDeviceList = new clDeviceList();
            string s = "";
            string st = "";
            sCurrentPage = "Special";

            bool x = false;
            // Matching uses each page's designer Name, so renaming a page in the designer sends it
            // down the "Special" path.
            switch (tbMifareParam.TabPages[iSelect].Name)
            {
                // The Mifare, MKey and emergency-card pages fill both lists and set x to true. The
                // tPageDesfile page and the event-message pages leave st empty and x false.
                case "tPageMifare":
                    tsbGetFPex.Text = CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_frmDeviceMifare_014");
                    sCurrentPage = "Mifare";
                    s = "'RAC-340PM','RAC-510PM','RAC-520PM','RAC-820PM','RAC-852PMF','RAC-852PMFV','RAC-920PM','RAC-940PM','RAC-960PM','RAC-960PMF','RAC-970PM','RAC-971PM','RAC-970PMF','RAC-971PMF','HTA-860PMF','HTA-860PM','HTA-856PM','HTA-852PMF','HTA-850PM','HTA-870PM','HTA-870PMF','HTA-500PMF-N','HTA-502PMF-N','HTA-502PMF-V','RAC-960PME','RAC-820PMF','RAC-530PM','RAC-550PM','RAC-A20PM','HTA-502PMF-NB','RAC-810PMF','HTA-502PMF-Y','RAC-810PMF','RAC-A10PM','HAC-100PM','HAC-710PM','HAC-710PMF','RAC-820PMFV','RAC-971PM','RAC-971PMF','RAC-850PMFA','HAC-A12PM-BE'";
                    // Each appended chunk starts with a comma so the result stays one
                    // comma-separated list; any model added later must use the same single-quote
                    // format.
                    s += ",'HAC-101PM'";
                    s += ",'HDE-120','HDE-100','HDE-972PM-R','HDE-972PM-R-BS'";
                    s += ",'HAC-510PM','HAC-512PM'";
                    s += ",'HAC-971PM','HAC-971PMF','HAC-971PMFA','HAC-971PEFA','HAC-C2PM'";
                    s += ",'HAC-971QM' ";
                    s += ",'HAC-300QM' ";
                    s += ",'HAC-990PM','HAC-990PMFA' ";
                    // st is built in the same quoted-list format and handed to doLoad as its last
                    // argument.
                    st = "'RAC-2000WS','RAC-2000WSN','RAC-4600','RAC-4600N','RAC-2400-4','RAC-2400-8','RAC-2400-16','RAC-2400N-4','RAC-2400N-8','RAC-2400N-16','HAC-4200N','RAC-930PM','HDP-100'";
                    st += ",'HAC-2100','HAC-2100N'";
                    x = true;
                    break;
                case "tPageDesfile":
                    tsbGetFPex.Text = CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_frmDeviceMifare_014");
                    sCurrentPage = "Desfile";
                    // Only s is set for this page, so st stays empty and x stays false.
                    s = "'RAC-960PMD','RAC-970PMD','RAC-940PMD','RAC-970PMDF'";
                    break;
                case "tPageMKey":
                    tsbGetFPex.Text = CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_frmDeviceMifare_014");
                    sCurrentPage = "MKey";
                    s = "'RAC-960PE','RAC-960PM','RAC-960PMF','RAC-970PE','RAC-970PM','RAC-971PE','RAC-971PM','RAC-970PMF','RAC-971PMF','HTA-860PMF','HTA-860PM','HTA-856PM','HTA-852PMF','HTA-850PM','HTA-870PM','HTA-870PMF','RAC-960PME','RAC-820PMF','RAC-530PM','RAC-550PM','RAC-A20PM','HTA-502PMF-NB','RAC-810PMF','RAC-810PMF','HAC-100PM','RAC-820PMFV','RAC-850PMFA'";
                    s += ",'HAC-101PM','HAC-100PM','HAC-100PE'";
                    s += ",'HDE-120','HDE-100','HAC-101PE','HAC-101PM','HDE-100','HDE-972PM-R','HDE-972PM-R-BS'";
                    s += ",'HAC-510PM','HAC-512PM','HAC-A12PE-BE','HAC-A12PM-BE','HTA-870PEF','HTA-870PE','HTA-870PMF','HTA-870PM','HAC-971PM','HAC-971PMF','HAC-971PMFA','HAC-971PEFA'";
                    s += ",'HAC-971QM' ";
                    s += ",'HAC-300QM' ";
                    s += ",'HAC-990PE','HAC-990PM','HAC-990PMFA','HAC-990PEFA' ";
                    st = "'RAC-2000WS','RAC-2000WSN','RAC-4600','RAC-4600N','RAC-2400-4','RAC-2400-8','RAC-2400-16','RAC-2400N-4','RAC-2400N-8','RAC-2400N-16','HAC-4200N','HDP-100'";
                    st += ",'HAC-2100','HAC-2100N'";
                    x = true;
                    break;
                // The emergency-card page sets sCurrentPage to "MKey", like the MKey page. It
                // limits st to the RAC-2400 and RAC-2400N variants that tsbEmgRead_Click and
                // tsbEmgDL_Click handle.
                case "tPageEmgCard":
                    tsbGetFPex.Text = CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_frmDeviceMifare_014");
                    sCurrentPage = "MKey";
                    s = "'RAC-112'";
                    st = "'RAC-2400-4','RAC-2400-8','RAC-2400-16','RAC-2400N-4','RAC-2400N-8','RAC-2400N-16'";
                    x = true;
                    // Selects every card-to-employee link where the link, employee and card rows
                    // all have IsDelete '1', with a sel column preset to '0', and binds the result
                    // to dgvEmgCard.
                    string s1 = "SELECT '0' as sel, Card_Emp.Card_Id as empcard, Card_Emp.IsDelete, Emp.IsDelete, Emp.Emp_no, Emp.Emp_CName as empname, Card.IsDelete, Emp.Emp_Id\r\nFROM (Card_Emp INNER JOIN Emp ON Card_Emp.Emp_Id = Emp.Emp_Id) INNER JOIN Card ON Card_Emp.Card_Id = Card.Card_Id\r\nWHERE (((Card_Emp.IsDelete)='1') AND ((Emp.IsDelete)='1') AND ((Card.IsDelete)='1'))";
                    BusinessObjectAccess.Operation exOper = new BusinessObjectAccess.Operation();
                    System.Data.DataTable dtCard = exOper.ExecuteQuery(s1).Tables[0];
                    dgvEmgCard.DataSource = dtCard;
                    break;
                case "tabEventMsg1":
                    // Event-message pages disable tsbGetFPex and store the page name in
                    // sCurrentPage; x is false and st stays empty.
                    tsbGetFPex.Enabled = false;
                    // Every piece but the last ends with a comma, so the concatenated pieces form
                    // one list.
                    s = "'RAC-960PE','RAC-960PM','RAC-960PEF','RAC-960PMF',";
                    s += "'RAC-970PE','RAC-970PM','RAC-970PEF','RAC-970PMF',";
                    s += "'RAC-971PE','RAC-971PM','RAC-971PEF','RAC-971PMF',";
                    s += "'HTA-860PE','HTA-860PM','HTA-860PEF','HTA-860PMF',";
                    s += "'HTA-870PE','HTA-870PM','HTA-870PEF','HTA-870PMF',";
                    s += "'HTA-871PE','HTA-871PM','HTA-871PEF','HTA-871PMF'";
                    x = false;
                    sCurrentPage = "tabEventMsg1";
                    break;
                case "tabEventMsg2":
                    s = "'HAC-300QM','HAC-971PM','HAC-971PE','HAC-971PMFA','HAC-971PEFA','HAC-971PMF','HAC-971PEF','HAC-971QM'";
                    tsbGetFPex.Enabled = false;
                    x = false;
                    sCurrentPage = "tabEventMsg2";
                    break;
                case "tabEventMsg3":
                    s = "'HAC-990PE','HAC-990PM','HAC-990PMFA','HAC-990PEFA'";
                    tsbGetFPex.Enabled = false;
                    x = false;
                    sCurrentPage = "tabEventMsg3";
                    break;
            }
            // Each returned entry is added unchecked, so a tab change never carries a selection
            // over from the previous page.
            SDKLibrary.clDeviceCommunicationInfo[] dev = VDeviceList.doLoad(s, "DeployDeviceName", x, st);
            for (int i = 0; i < dev.Length; i++)
            {
                ckboxDevice.Items.Add(dev[i], false);
            }

            // On the parameter page, select-all is unchecked and disabled because
            // ckboxDevice_ItemCheck allows only one checked device there, and the saved parameter
            // list is loaded. Other pages re-enable select-all and reset it to unchecked.
            if (sCurrentPage == "Special")
            {
                ckSelectAll.Checked = false;
                ckSelectAll.Enabled = false;
                doLoadMifareParamData();
            }
            else
            {
                ckSelectAll.Enabled = true;
                ckSelectAll.Checked = false;
            }
        }
        /// <summary>
        /// Stops at the first unchecked device and returns false. An indeterminate item counts as
        /// checked, and an empty list returns true.
        /// </summary>
        private bool isCheckAllDevice()
        {
            bool bFlag = true;
            for (int i = 0; i < ckboxDevice.Items.Count; i++)
            {
                if (ckboxDevice.GetItemCheckState(i) == CheckState.Unchecked)    //有一個Unchecked
                {
                    bFlag = false;
                    break;
                }
            }
            return bFlag;
        }
        /// <summary>
        /// read data
        /// </summary>
        private void doLoadMifareParamData()
        {
            // Reads the parameter table through clMifareParamFile and binds its default view to
            // lbMifareParam. ParamDisplay is shown, and ParamName is kept as the value that
            // lbMifareParam_Click and lbMifareParam_MouseDown use to find the row again.
            clMifareParamFile clmpf = new clMifareParamFile();
            System.Data.DataTable dt = clmpf.doReadMifareParam("", "");
            lbMifareParam.DataSource = dt.DefaultView;
            lbMifareParam.DisplayMember = "ParamDisplay";
            lbMifareParam.ValueMember = "ParamName";
        }
        private void combRW_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Index 0 labels tsbGetFPex with the fds010 text; any other index, including -1, uses
            // the frmDeviceMifare_014 text that doLoadDevice sets. label15 is cleared on every
            // change.
            if (combRW.SelectedIndex == 0)
                tsbGetFPex.Text = CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_fds010");
            else
                tsbGetFPex.Text = CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_frmDeviceMifare_014");

            label15.Text = "";
        }
        private void combRW_MouseDown(object sender, MouseEventArgs e)
        {
        }
        /// <summary>
        /// special check one
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ckboxDevice_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // On the parameter page, checking one device unchecks all the others, so at most one
            // device is checked there. The nested SetItemChecked calls raise this handler again
            // with NewValue Unchecked, which skips the loop, so recursion stops after one level.
            // The clicked item's new state is applied by the control after this handler returns,
            // which is why the loop leaves e.Index alone.
            if (sCurrentPage == "Special")
            {
                if (e.NewValue == CheckState.Checked)
                {
                    for (int i = 0; i < ckboxDevice.Items.Count; i++)
                        if (e.Index != i)
                            ckboxDevice.SetItemChecked(i, false);
                }
            }
        }
        /// <summary>
        /// param right mouse exec
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lbMifareParam_MouseDown(object sender, MouseEventArgs e)
        {
            // A right-click deletes the selected parameter after confirmation. The table is
            // re-read from clMifareParamFile instead of taken from the bound view, the first row
            // with a matching ParamName is removed, and the whole table is written back before the
            // list is rebound.
            if (e.Button == MouseButtons.Right)
            {
                clMifareParamFile clmpf = new clMifareParamFile();
                // Returns without deleting when nothing is selected or the selected item is not a
                // bound DataRowView.
                if (!(lbMifareParam.SelectedItem is DataRowView)) return;
                string sDelName = (lbMifareParam.SelectedItem as DataRowView)["ParamName"].ToString();
                if (CommLibrary.CommMsg.MyQuestion("Delete [" + sDelName.ToString() + "] ?"))  //確定是否刪除
                {
                    System.Data.DataTable dt = clmpf.doReadMifareParam("", "");
                    // Single quotes are doubled because the name sits inside a quoted
                    // DataTable.Select filter; for example, A'B becomes 'A''B'.
                    System.Data.DataRow[] dr = dt.Select("ParamName='" + sDelName.ToString().Replace("'", "''") + "'");
                    if (dr.Length != 0) dt.Rows.Remove(dr[0]);
                    clmpf.doWriteMifareParam(dt);
                    doLoadMifareParamData();    //再unload船目前的grid
                }
                MessageBox.Show("OK");
            }
        }
        /// <summary>
        /// param exec
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lbMifareParam_Click(object sender, EventArgs e)
        {
            try
            {
                // With no selection the cast gives null and indexing it throws; the empty catch
                // absorbs that, so the click then does nothing.
                string sSelect = (lbMifareParam.SelectedItem as DataRowView)["ParamName"].ToString();
                clMifareParamFile clmpf = new clMifareParamFile();
                // The table is re-read so the edit boxes show the values currently stored, not the
                // ones bound when the list was loaded.
                System.Data.DataTable dt = clmpf.doReadMifareParam("", "");
                System.Data.DataRow[] dr = dt.Select("ParamName='" + sSelect.ToString().Replace("'", "''") + "'");
                // Fields are filled only when exactly one row matches, so a missing or duplicated
                // name leaves the boxes unchanged. Setting combRW.Text to an item's text can
                // change its selection and so raise combRW_SelectedIndexChanged, which relabels
                // tsbGetFPex and clears label15.
                if (dr.Length == 1)
                {
                    combRW.Text = dr[0]["RWCommand"].ToString();
                    txtSpecial1.Text = dr[0]["ParamName"].ToString();
                    txtSpecial2.Text = dr[0]["ParamIndex"].ToString();
                    txtSpecial3.Text = dr[0]["ParamData"].ToString();
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// 密碼控制 show
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox3_CheckedChanged(object sender, EventArgs e)
        {
            // Checked shows txt12 in plain text; unchecked masks it with the system password
            // character.
            if (checkBox3.Checked)
            {
                txt12.UseSystemPasswordChar = false;
            }
            else
            {
                txt12.UseSystemPasswordChar = true;
            }
        }
        /// <summary>
        /// 密碼控制 show
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // Same show/mask toggle as checkBox3_CheckedChanged, applied to txtMif03.
            if (checkBox1.Checked)
            {
                txtMif03.UseSystemPasswordChar = false;
            }
            else
            {
                txtMif03.UseSystemPasswordChar = true;
            }
        }
        private void ckboxDevice_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                // With no selected item, SelectedIndex is -1, GetItemCheckState throws, and the
                // empty catch ignores it.
                if (ckboxDevice.GetItemCheckState(ckboxDevice.SelectedIndex) == CheckState.Unchecked)
                {
                    // "C" is set before select-all is cleared so that ckSelectAll_CheckedChanged
                    // returns early instead of unchecking every other device. The flag stays "C"
                    // until select-all is checked again.
                    sSelectByWho = "C";
                    ckSelectAll.Checked = false;
                }
            }
            catch
            { }
        }

        private void tsbEmgDL_Click(object sender, EventArgs e)
        {
            // Commits any pending cell edit in dgvEmgCard so that the sel values read at the end
            // are current. The query unions the in-reader and out-reader joins, listing each door
            // with its reader's DeployDevice_No, only for devices whose Dep_DeployDevice_Id has
            // length above zero.
            dgvEmgCard.EndEdit();
            string s = "SELECT DeployDevice.DeployDevice_No, DeployDevice.DeployDeviceName,Door.DoorName,Door.DoorSerial,Door.Holiday_ID\r\nFROM Door INNER JOIN DeployDevice ON Door.ReaderIn_ID = DeployDevice.DeployDevice_Id where len(DeployDevice.Dep_DeployDevice_Id)>0\r\nunion\r\nSELECT DeployDevice.DeployDevice_No, DeployDevice.DeployDeviceName,Door.DoorName,Door.DoorSerial,Door.Holiday_ID\r\nFROM Door INNER JOIN DeployDevice ON Door.ReaderOut_ID = DeployDevice.DeployDevice_Id where len(DeployDevice.Dep_DeployDevice_Id)>0";
            System.Data.DataSet dsDoor = ConnectionData.AccessDB.Query(s);
            lsDeviceInfo.Items.Clear();
            // Holds the return code of the last out-reader call in the RAC-2400N branch, where 0
            // means success.
            int intDoEMGs = 0;
            for (int i = 0; i < ckboxDevice.Items.Count; i++)
            {
                if (ckboxDevice.GetItemCheckState(i) == CheckState.Checked)
                {
                    // The first exchange with each reader sends this two-byte zero payload with
                    // command 12; the per-card loop later replaces both SendOne and ReceiveOne.
                    byte[] SendOne = new byte[2];
                    byte[] ReceiveOne = new byte[256];
                    int intReceiveLen = 0;
                    SDKLibrary.clDeviceCommunicationInfo oneData = (SDKLibrary.clDeviceCommunicationInfo)ckboxDevice.Items[i];
                    string sModelSU = "'RAC-2400-4','RAC-2400-8','RAC-2400-16'";
                    // The model test is a substring search in the quoted list. No RAC-2400 name
                    // here occurs inside the RAC-2400N list below, so a listed model takes only
                    // one of the two branches.
                    if (sModelSU.IndexOf(oneData.ControllerModel) >= 0)
                    {
                        //1.find the deploydevice_id by controllerid and doorserial
                        System.Data.DataRow[] dr = dsDoor.Tables[0].Select("Holiday_ID='" + oneData.Controllerid + "' and DoorSerial='" + oneData.SDoor_id + "'");
                        // dr[0] supplies DeployDevice_No, the in reader's number. The same door's
                        // out reader is addressed as that number plus 16; for example, reader 3
                        // has its out reader at 19.
                        if (dr.Length > 0)
                        {
                            bool bDoEMGIn = false;
                            bool bDoEMGOut = false;
                            // Command 12 goes to the in reader and then the out reader. A reader
                            // that refuses it is skipped for every card below.
                            bool isThereEmerginCardData = doSend2400ReaderWrite(oneData, System.Convert.ToInt16(dr[0]["DeployDevice_No"].ToString()), SendOne, SendOne.Length, ReceiveOne, ref intReceiveLen, 12);
                            if (isThereEmerginCardData)
                            {
                                bDoEMGIn = true;
                            }
                            isThereEmerginCardData = doSend2400ReaderWrite(oneData, System.Convert.ToInt16(dr[0]["DeployDevice_No"].ToString()) + 16, SendOne, SendOne.Length, ReceiveOne, ref intReceiveLen, 12); //讀卡機out
                            if (isThereEmerginCardData)
                            {
                                bDoEMGOut = true;
                            }

                            // For each card row, the second cell holds the card number. The
                            // payload is two zero bytes, a length byte, then the bCardID7 bytes of
                            // a NormalCard built from that number, so a 4-byte card gives 7 bytes:
                            // 0, 0, 4 and the four card bytes.
                            for (int j = 0; j < dgvEmgCardList.Rows.Count; j++)
                            {
                                SDKLibrary.NormalCard NOnecard = new SDKLibrary.NormalCard();
                                NOnecard.CardID = dgvEmgCardList.Rows[j].Cells[1].Value.ToString(); //Card ID
                                SendOne = new byte[NOnecard.bCardID7.Length + 3];
                                SendOne[2] = System.Convert.ToByte(NOnecard.bCardID7.Length);
                                Array.Copy(NOnecard.bCardID7, 0, SendOne, 3, NOnecard.bCardID7.Length);
                                ReceiveOne = new byte[256];
                                intReceiveLen = 0;
                                // In this branch, a card is OK only when at least one reader
                                // accepted command 12 and every such reader also accepts command
                                // 0x03 for this card. One failing reader marks the card as a
                                // fault.
                                bool bOK = true;
                                if (bDoEMGIn)
                                {
                                    isThereEmerginCardData = doSend2400ReaderWrite(oneData, System.Convert.ToInt16(dr[0]["DeployDevice_No"].ToString()), SendOne, SendOne.Length, ReceiveOne, ref intReceiveLen, 0x03);
                                    if (!isThereEmerginCardData)
                                    {
                                        bOK = false;
                                    }
                                }
                                if (bDoEMGOut)
                                {
                                    isThereEmerginCardData = doSend2400ReaderWrite(oneData, System.Convert.ToInt16(dr[0]["DeployDevice_No"].ToString()) + 16, SendOne, SendOne.Length, ReceiveOne, ref intReceiveLen, 0x03);
                                    if (!isThereEmerginCardData)
                                    {
                                        bOK = false;
                                    }
                                }

                                // Each log line is the device text, an arrow, the OK or fault
                                // text, and the card number in brackets.
                                string sOk = CommLibrary.CommMsg.GetUniqueText("APP_HTMS_StringResource_String_STR_HDMS20_002");
                                string sFault = CommLibrary.CommMsg.GetUniqueText("APP_HTMS_StringResource_String_STR_HDMS20_005");
                                if (bDoEMGOut == false && bDoEMGIn == false)
                                {
                                    bOK = false;
                                }
                                if (bOK)
                                {
                                    lsDeviceInfo.Items.Add(ckboxDevice.Items[i].ToString() + "-->" + sOk + "[" + NOnecard.CardID + "]");
                                }
                                else
                                {
                                    lsDeviceInfo.Items.Add(ckboxDevice.Items[i].ToString() + "-->" + sFault + "[" + NOnecard.CardID + "]");
                                }
                            }
                        }
                    }
                    // RAC-2400N controllers are driven through CRAC2400N_DLL.SetSlaveDevice with
                    // the device address, address extension and agent code, instead of
                    // doSend2400ReaderWrite. A return value of 0 counts as success, and every call
                    // passes 8000 as its last argument.
                    sModelSU = "'RAC-2400N-4','RAC-2400N-8','RAC-2400N-16'";
                    if (sModelSU.IndexOf(oneData.ControllerModel) >= 0)
                    {
                        int iRet = 0;
                        // Any exception in this branch, such as a failed number conversion or a
                        // DLL call error, is swallowed by the empty catch. Lines already logged
                        // for this device remain, and the loop moves to the next checked device.
                        try
                        {
                            byte[] agentCode = CommLibrary.clHamsInfo.cAgentCode;

                            //1.find the deploydevice_id by controllerid and doorserial
                            System.Data.DataRow[] dr = dsDoor.Tables[0].Select("Holiday_ID='" + oneData.Controllerid + "' and DoorSerial='" + oneData.SDoor_id + "'");
                            if (dr.Length > 0)
                            {
                                // As in the RAC-2400 branch, command 12 is sent to the in reader
                                // (result in iRet) and the out reader (result in intDoEMGs) with
                                // the same two-byte zero payload.
                                byte iEMGCT = 0;
                                iEMGCT = 12;
                                bool bDoEMGIn = false;
                                bool bDoEMGOut = false;

                                iRet = SDKLibrary.CommunicateTools.CRAC2400N_DLL.SetSlaveDevice(oneData.Address, oneData.AddressExt, "", agentCode, System.Convert.ToInt16(dr[0]["DeployDevice_No"].ToString()), iEMGCT, SendOne, SendOne.Length, 8000);
                                if (iRet == 0)
                                {
                                    bDoEMGIn = true;
                                }
                                intDoEMGs = SDKLibrary.CommunicateTools.CRAC2400N_DLL.SetSlaveDevice(oneData.Address, oneData.AddressExt, "", agentCode, System.Convert.ToInt16(dr[0]["DeployDevice_No"].ToString()) + 16, iEMGCT, SendOne, SendOne.Length, 8000);
                                if (intDoEMGs == 0)
                                {
                                    bDoEMGOut = true;
                                }

                                for (int j = 0; j < dgvEmgCardList.Rows.Count; j++)
                                {
                                    SDKLibrary.NormalCard NOnecard = new SDKLibrary.NormalCard();
                                    NOnecard.CardID = dgvEmgCardList.Rows[j].Cells[1].Value.ToString(); //Card ID
                                    SendOne = new byte[NOnecard.bCardID7.Length + 3];
                                    SendOne[2] = System.Convert.ToByte(NOnecard.bCardID7.Length);
                                    Array.Copy(NOnecard.bCardID7, 0, SendOne, 3, NOnecard.bCardID7.Length);
                                    ReceiveOne = new byte[256];
                                    intReceiveLen = 0;
                                    // The per-card command is 3, with the same length-prefixed
                                    // payload as the RAC-2400 branch.
                                    iEMGCT = 3;
                                    // Unlike the RAC-2400 branch, bOK starts false and becomes
                                    // true when either reader accepts the card, so one failing
                                    // reader does not mark the card as a fault.
                                    bool bOK = false;
                                    if (bDoEMGIn)
                                    {
                                        iRet = SDKLibrary.CommunicateTools.CRAC2400N_DLL.SetSlaveDevice(oneData.Address, oneData.AddressExt, "", agentCode, System.Convert.ToInt16(dr[0]["DeployDevice_No"].ToString()), iEMGCT, SendOne, SendOne.Length,8000);
                                        if (iRet == 0)
                                        {
                                            bOK = true;
                                        }
                                    }
                                    if (bDoEMGOut)
                                    {
                                        intDoEMGs = SDKLibrary.CommunicateTools.CRAC2400N_DLL.SetSlaveDevice(oneData.Address, oneData.AddressExt, "", agentCode, System.Convert.ToInt16(dr[0]["DeployDevice_No"].ToString()) + 16, iEMGCT, SendOne, SendOne.Length, 8000);
                                        if (intDoEMGs == 0)
                                        {
                                            bOK = true;
                                        }
                                    }

                                    string sOk = CommLibrary.CommMsg.GetUniqueText("APP_HTMS_StringResource_String_STR_HDMS20_002");
                                    string sFault = CommLibrary.CommMsg.GetUniqueText("APP_HTMS_StringResource_String_STR_HDMS20_005");
                                    if (bOK)
                                    {
                                        lsDeviceInfo.Items.Add(ckboxDevice.Items[i].ToString() + "-->" + sOk + "[" + NOnecard.CardID + "]");
                                    }
                                    else
                                    {
                                        lsDeviceInfo.Items.Add(ckboxDevice.Items[i].ToString() + "-->" + sFault + "[" + NOnecard.CardID + "]");
                                    }
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            //加入device message
            foreach (DataGridViewRow dr in dgvEmgCard.Rows)
            {
                // After all devices are done, the third cell of each dgvEmgCard row whose first
                // cell is "1" is inserted at the top of the log. Inserting each at index 0 puts
                // later rows above earlier ones.
                if (dr.Cells[0].Value.ToString() == "1")
                {
                    lsDeviceInfo.Items.Insert(0, dr.Cells[2].Value.ToString());
                }
            }

        }

        private void tsbEmgRead_Click(object sender, EventArgs e)
        {
            // Counts the checked devices and remembers the index of the last checked one. Reading
            // goes ahead only when exactly one device is checked.
            int num = 0;
            int iDoorNo = 0;
            for (int i = 0; i < ckboxDevice.Items.Count; i++)
            {
                if (ckboxDevice.GetItemCheckState(i) == CheckState.Checked)
                {
                    iDoorNo = i;
                    num = num + 1;
                }
            }
            if (num == 1)
            {
                string s = "SELECT DeployDevice.DeployDevice_No, DeployDevice.DeployDeviceName,Door.DoorName,Door.DoorSerial,Door.Holiday_ID\r\nFROM Door INNER JOIN DeployDevice ON Door.ReaderIn_ID = DeployDevice.DeployDevice_Id where len(DeployDevice.Dep_DeployDevice_Id)>0\r\nunion\r\nSELECT DeployDevice.DeployDevice_No, DeployDevice.DeployDeviceName,Door.DoorName,Door.DoorSerial,Door.Holiday_ID\r\nFROM Door INNER JOIN DeployDevice ON Door.ReaderOut_ID = DeployDevice.DeployDevice_Id where len(DeployDevice.Dep_DeployDevice_Id)>0";
                // Same door-to-reader query as tsbEmgDL_Click; the controller id and door serial
                // pick the row that gives the reader number.
                System.Data.DataSet dsDoor = ConnectionData.AccessDB.Query(s);
                // A row matches when Card_Id like '%%', Card_Emp.IsDelete = '1', Emp.IsDelete =
                // '1', Emp_CName like '%%' and Card.IsDelete = '1'. The placeholders are replaced
                // by '%%' below, so no card or name text narrows the rows.
                s = "SELECT '0' AS sel, Card_Emp.Card_Id AS empcard, Card_Emp.IsDelete, Emp.IsDelete, Emp.Emp_no, Emp.Emp_CName AS empname, Card.IsDelete, Emp.Emp_Id\r\nFROM (Card_Emp INNER JOIN Emp ON Card_Emp.Emp_Id = Emp.Emp_Id) INNER JOIN Card ON Card_Emp.Card_Id = Card.Card_Id\r\nWHERE ((Card_Emp.Card_Id like 'cardid') AND (Card_Emp.IsDelete='1') AND (Emp.IsDelete='1') AND ((Emp.Emp_CName) like 'empcname') AND ((Card.IsDelete)='1'))";
                s = s.Replace("cardid", "%%");
                s = s.Replace("empcname", "%%");
                BusinessObjectAccess.Operation oper = new BusinessObjectAccess.Operation();
                // dtCard links card numbers to employee names and is used below to label each card
                // read from the reader.
                System.Data.DataTable dtCard = oper.ExecuteQuery(s).Tables[0];
                lsDeviceInfo.Items.Clear();
                SDKLibrary.clDeviceCommunicationInfo oneData = (SDKLibrary.clDeviceCommunicationInfo)ckboxDevice.Items[iDoorNo];
                // SendOne starts as 256 zero bytes and is cut to two bytes, 0 and the slot index,
                // on the first slot. ReceiveOne is shared by every exchange, so each reply
                // overwrites the previous one.
                byte[] SendOne = new byte[256];
                byte[] ReceiveOne = new byte[256];
                int intReceiveLen = 0;

                // Clears the grid and dicEmgList so the result shows only this controller's
                // emergency cards.
                dgvEmgCardList.Rows.Clear();
                dicEmgList.Clear();
                string sModelSU = "'RAC-2400-4','RAC-2400-8','RAC-2400-16'";
                if (sModelSU.IndexOf(oneData.ControllerModel) >= 0)
                {
                    //1.find the deploydevice_id by controllerid and DeployDevice_Type and wiegandindex
                    System.Data.DataRow[] dr = dsDoor.Tables[0].Select("Holiday_ID='" + oneData.Controllerid + "' and DoorSerial='" + oneData.SDoor_id + "'");
                    if (dr.Length > 0)
                    {
                        //find reader in emergency list
                        doSend2400ReaderRead(oneData, System.Convert.ToInt16(dr[0]["DeployDevice_No"].ToString()), SendOne, SendOne.Length, ReceiveOne, ref intReceiveLen, 0x07);
                        // If the in reader returns no data for command 0x07, the out reader
                        // (number plus 16) is asked. bInside then makes every later exchange add
                        // 16 to the reader number.
                        bool bInside = false;
                        //若感應讀卡機是顯示在外部的
                        if (intReceiveLen <= 0)
                        {
                            doSend2400ReaderRead(oneData, System.Convert.ToInt16(dr[0]["DeployDevice_No"].ToString()) + 16, SendOne, SendOne.Length, ReceiveOne, ref intReceiveLen, 0x07);
                            if (intReceiveLen > 0)
                            {
                                bInside = true;
                            }
                        }
                        if (intReceiveLen > 0)
                        {
                            // The first reply byte is the slot count. It is copied into iCnts
                            // before the loop, so later replies overwriting ReceiveOne do not
                            // change the number of iterations, which is at most 255.
                            int iCnts = ReceiveOne[0];
                            string st2 = CommLibrary.CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_ucComboAuth_002");  //數量
                            lsDeviceInfo.Items.Add(ckboxDevice.Items[iDoorNo].ToString() + "-->" + st2 + iCnts);
                            for (int j = 0; j < iCnts; j++)
                            {
                                // Each slot is selected by writing command 0x20 with payload {0,
                                // j} and then read with command 0x06; slot 5, for example, is
                                // selected with {0, 5}. Array.Resize keeps the first two bytes, so
                                // after the first pass SendOne stays two bytes long.
                                SendOne[1] = System.Convert.ToByte(j);
                                Array.Resize(ref SendOne, 2);
                                doSend2400ReaderWrite(oneData, System.Convert.ToInt16(dr[0]["DeployDevice_No"].ToString()) + (bInside ? 16 : 0), SendOne, SendOne.Length, ReceiveOne, ref intReceiveLen, 0x20);
                                doSend2400ReaderRead(oneData, System.Convert.ToInt16(dr[0]["DeployDevice_No"].ToString()) + (bInside ? 16 : 0), SendOne, SendOne.Length, ReceiveOne, ref intReceiveLen, 0x06);
                                if (intReceiveLen > 0)
                                {
                                    // In the reply, the first byte is the card length and the card
                                    // bytes follow it. A length of 0 is an empty slot and logs
                                    // nothing. ReceiveOne is 256 bytes, so any length up to 255
                                    // fits in the copy.
                                    if (ReceiveOne[0] > 0)
                                    {
                                        string sCard = "";
                                        try
                                        {
                                            byte[] bCARD = new byte[ReceiveOne[0]];
                                            Array.Copy(ReceiveOne, 1, bCARD, 0, ReceiveOne[0]);
                                            // A first card byte above 128, that is 129 to 255,
                                            // selects hex text with its first two characters
                                            // dropped; 128 or below is decoded as ASCII. Any
                                            // exception leaves sCard empty, so the slot is not
                                            // logged.
                                            if (bCARD[0] > 128)
                                            {
                                                sCard = CommLibrary.CommMsg.Bytes2HexStr(bCARD, false);
                                                sCard = sCard.Substring(2);
                                            }
                                            else
                                                sCard = System.Text.Encoding.ASCII.GetString(bCARD);
                                        }
                                        catch { }
                                        if (sCard.Length > 0)
                                        {
                                            string sTemp = CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_fds010");
                                            lsDeviceInfo.Items.Add(ckboxDevice.Items[iDoorNo].ToString() + "-->" + sTemp + "[" + j.ToString() + "]" + sCard);
                                            // The card is looked up in dtCard with quotes doubled
                                            // for the Select filter. A known card maps to the
                                            // employee name, and an unknown card maps to its own
                                            // number.
                                            System.Data.DataRow[] drCard = dtCard.Select("empcard='" + sCard.Replace("'", "''") + "'");
                                            if (drCard.Length != 0)
                                            {
                                                // A card already in dicEmgList is set again
                                                // rather than added a second time.
                                                dicEmgList[drCard[0]["empcard"].ToString()] = drCard[0]["empname"].ToString();
                                            }
                                            else
                                            {
                                                dicEmgList[sCard] = sCard;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // A slot that returns no reply is logged as no data with its
                                    // index.
                                    string sTemp = CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E003"); //find no data
                                    lsDeviceInfo.Items.Add(ckboxDevice.Items[iDoorNo].ToString() + "-->" + sTemp + "[" + j.ToString() + "]");
                                }
                                // Lets the form repaint and respond between slot exchanges,
                                // because the whole read runs on the UI thread.
                                Application.DoEvents();
                            }
                        }
                    }
                }
                // The RAC-2400N path walks the slots the same way through GetSlaveDevice and
                // SetSlaveDevice. The whole branch sits inside a try whose empty catch ends the
                // read at the first exception.
                sModelSU = "'RAC-2400N-4','RAC-2400N-8','RAC-2400N-16'";
                if (sModelSU.IndexOf(oneData.ControllerModel) >= 0)
                {
                    int iRet = 0;

                    try
                    {
                        byte[] agentCode = CommLibrary.clHamsInfo.cAgentCode;

                        //1.find the deploydevice_id by controllerid and DeployDevice_Type and wiegandindex
                        System.Data.DataRow[] dr = dsDoor.Tables[0].Select("Holiday_ID='" + oneData.Controllerid + "' and DoorSerial='" + oneData.SDoor_id + "'");
                        if (dr.Length > 0)
                        {
                            // Command 7 is requested from the in reader. A negative return
                            // switches to the out reader and sets bInside whether or not that
                            // second call succeeds; intReceiveLen, not the return code, then
                            // decides whether any slots are read.
                            byte iEMGCT = 7;
                            //find reader in emergency list
                            iRet = SDKLibrary.CommunicateTools.CRAC2400N_DLL.GetSlaveDevice(oneData.Address, oneData.AddressExt, "", agentCode, System.Convert.ToInt16(dr[0]["DeployDevice_No"].ToString()), iEMGCT, ReceiveOne, ref intReceiveLen, 8000);
                            bool bInside = false;

                            //若感應讀卡機是顯示在外部的
                            if (iRet < 0)
                            {
                                iRet = SDKLibrary.CommunicateTools.CRAC2400N_DLL.GetSlaveDevice(oneData.Address, oneData.AddressExt, "", agentCode, System.Convert.ToInt16(dr[0]["DeployDevice_No"].ToString()) + 16, iEMGCT, ReceiveOne, ref intReceiveLen, 8000);
                                bInside = true;
                            }

                            if (intReceiveLen > 0)
                            {
                                //2.取得該讀卡機緊急卡卡號
                                for (int j = ReceiveOne[0], i = 0; i < j; i++)
                                {
                                    // The loop header reads the slot count from ReceiveOne[0] once
                                    // into j, so replies inside the loop do not change it. The
                                    // return code of the 0x20 selection is not checked; only
                                    // intReceiveLen after the 0x06 read decides whether the slot
                                    // is logged.
                                    SendOne[1] = System.Convert.ToByte(i);
                                    Array.Resize(ref SendOne, 2);
                                    iEMGCT = 0x20;
                                    iRet = SDKLibrary.CommunicateTools.CRAC2400N_DLL.SetSlaveDevice(oneData.Address, oneData.AddressExt, "", agentCode, System.Convert.ToInt16(dr[0]["DeployDevice_No"].ToString()) + (bInside ? 16 : 0), iEMGCT, SendOne, SendOne.Length, 8000);

                                    iEMGCT = 0x06;
                                    iRet = SDKLibrary.CommunicateTools.CRAC2400N_DLL.GetSlaveDevice(oneData.Address, oneData.AddressExt, "", agentCode, System.Convert.ToInt16(dr[0]["DeployDevice_No"].ToString()) + (bInside ? 16 : 0), iEMGCT, ReceiveOne, ref intReceiveLen, 8000);
                                    if (intReceiveLen > 0)
                                    {
                                        if (ReceiveOne[0] > 0)
                                        {
                                            string sCard = "";
                                            try
                                            {
                                                byte[] bCARD = new byte[ReceiveOne[0]];
                                                Array.Copy(ReceiveOne, 1, bCARD, 0, ReceiveOne[0]);
                                                if (bCARD[0] > 128)
                                                {
                                                    sCard = CommLibrary.CommMsg.Bytes2HexStr(bCARD, false);
                                                    sCard = sCard.Substring(2);
                                                }
                                                else
                                                    sCard = System.Text.Encoding.ASCII.GetString(bCARD);
                                            }
                                            catch { }
                                            if (sCard.Length > 0)
                                            {
                                                // The card is matched the same way as in the
                                                // RAC-2400 branch, with a known card mapped to the
                                                // employee name and an unknown card mapped to
                                                // itself.
                                                System.Data.DataRow[] drCard = dtCard.Select("empcard='" + sCard.Replace("'", "''") + "'");
                                                string sTemp = CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_fds010");
                                                lsDeviceInfo.Items.Add(ckboxDevice.Items[iDoorNo].ToString() + "-->" + sTemp + "[" + i.ToString() + "]" + sCard);
                                                if (drCard.Length != 0)
                                                {
                                                    // A card already in dicEmgList is set again
                                                    // rather than added a second time.
                                                    dicEmgList[drCard[0]["empcard"].ToString()] = drCard[0]["empname"].ToString();
                                                }
                                                else
                                                {
                                                    dicEmgList[sCard] = sCard;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        string sTemp = CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E003"); //find no data
                                        lsDeviceInfo.Items.Add(ckboxDevice.Items[iDoorNo].ToString() + "-->" + sTemp + "[" + i.ToString() + "]");
                                    }
                                    Application.DoEvents();
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }
                // showdgvEmgCardList is called after either model branch, even when no reader
                // answered, and is followed by a completion message.
                showdgvEmgCardList();
                MessageBox.Show(CommLibrary.CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_007"));
            }
            else
            {
                // Shown when no device or more than one device is checked; nothing is cleared or
                // read in that case.
                MessageBox.Show("一次只能讀取1台主機!");
            }
            // The count label uses dgvEmgCardList's row count, so after a refused read it still
            // shows the count from the previous read.
            toolStripLabel1.Text = CommLibrary.CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_ucComboAuth_002") + dgvEmgCardList.Rows.Count.ToString();
        }
        #endregion
    }
}
