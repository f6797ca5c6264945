/*
 * Lets an operator pick emergency cards, clear emergency data on door controllers, and read, write
 * or reset per-language event message texts on the devices checked in ckboxDevice. For the device
 * handlers, each checked clDeviceCommunicationInfo item is matched to a door row from a
 * Door/DeployDevice query, then sent commands through lnkComm, the RAC-2400N DLL or the HAC990 API
 * client obj990A, and one or more result lines per device are appended to lsDeviceInfo. The
 * emergency card list lives in dicEmgList and is shown through showdgvEmgCardList after each add
 * or remove. The event message handlers branch on sCurrentPage, so the three message tabs share
 * the same buttons. The language combo boxes select the text encoding for each protocol.
 */
using System;
using System.Windows.Forms;
using System.Data;
using BusinessObjectAccess;
using System.Text;
using System.Collections.Generic;
using HAC990APIClient;
using ConnectionData;
using HAC990APIClient.systeminfo;

namespace SyviDex
{
    public partial class frmDeviceMifare : Form
    {
        #region Emergency設定
        /// <summary>
        /// For each checked device whose model is in the RAC-2400 or RAC-2400N list and has a
        /// matching door row, writes the two-byte buffer to device table 12 on two reader numbers.
        /// A device with no matching row gets no line in lsDeviceInfo.
        /// </summary>
        private void tsbEmgDelAll_Click(object sender, EventArgs e)
        {
            // Commits any cell still being edited before the handler runs.
            dgvEmgCard.EndEdit();

            string str2;
            // Unions the readers on the entry side and the exit side of each door, keeping only
            // deploy devices whose Dep_DeployDevice_Id is not empty. ProcessDefineMsg builds the
            // same query.
            str2 = "SELECT DeployDevice.DeployDevice_No, DeployDevice.DeployDeviceName,Door.DoorName,Door.DoorSerial,Door.Holiday_ID\r\n"
                + "FROM Door INNER JOIN DeployDevice ON Door.ReaderIn_ID = DeployDevice.DeployDevice_Id where len(DeployDevice.Dep_DeployDevice_Id)>0\r\n"
                + "union\r\n"
                + "SELECT DeployDevice.DeployDevice_No, DeployDevice.DeployDeviceName,Door.DoorName,Door.DoorSerial,Door.Holiday_ID\r\n"
                + "FROM Door INNER JOIN DeployDevice ON Door.ReaderOut_ID = DeployDevice.DeployDevice_Id where len(DeployDevice.Dep_DeployDevice_Id)>0"
                ;

            // Loaded once before the loop; each device then filters these rows in memory.
            DataSet ds = ConnectionData.AccessDB.Query(str2);

            lsDeviceInfo.Items.Clear();
            byte[] bSendData = new byte[256];
            byte[] bRet = new byte[1024];

            for (int i = 0; i < ckboxDevice.Items.Count; i++)
            {
                if (ckboxDevice.GetItemCheckState(i) == CheckState.Checked)
                {
                    // C# zero-fills new arrays, and this buffer is passed as allocated to both
                    // writes of the device.
                    byte[] bSendReaderData=new byte[2];
                    byte[] bReceiveReaderData = new byte[256];
                    int iRecevieLen = 0;
                    SDKLibrary.clDeviceCommunicationInfo cdevice = (SDKLibrary.clDeviceCommunicationInfo)ckboxDevice.Items[i];

                    // IndexOf does a substring search on the quoted list, so "RAC-2400-8" is found
                    // at index 13. An empty model string also passes, because IndexOf of an empty
                    // string returns 0.
                    string Controlsdevice = "'RAC-2400-4','RAC-2400-8','RAC-2400-16'";
                    if (Controlsdevice.IndexOf(cdevice.ControllerModel) >= 0)
                    {
                        // Matches Holiday_ID against the controller id and DoorSerial against the
                        // door id. When several rows match, only the first is used.
                        DataRow[] drs = ds.Tables[0].Select("Holiday_ID='" + cdevice.Controllerid + "' and DoorSerial='" + cdevice.SDoor_id + "'");
                        if (drs.Length > 0)
                        {
                            bool bSet = false;
                            // Writes to the reader number taken from DeployDevice_No. The text is
                            // converted with Convert.ToInt16, which throws if it is not numeric.
                            bool bRetx = doSend2400ReaderWrite(cdevice, Convert.ToInt16(drs[0]["DeployDevice_No"].ToString()), bSendReaderData, bSendReaderData.Length, bReceiveReaderData, ref iRecevieLen,12);
                            if (bRetx )
                            {
                                bSet = true;
                            }
                            // The second write goes to the same reader number plus 16. For
                            // example, DeployDevice_No 3 writes to readers 3 and 19.
                            bRetx = doSend2400ReaderWrite(cdevice, Convert.ToInt16(drs[0]["DeployDevice_No"].ToString())+16, bSendReaderData, bSendReaderData.Length, bReceiveReaderData, ref iRecevieLen,12);
                            if (bRetx )
                            {
                                bSet = true;
                            }
                            // The device is reported as successful if either of the two writes
                            // succeeded, and as failed only if both failed.
                            if (bSet)
                            {
                                string stext = CommLibrary.CommMsg.GetUniqueText("APP_HAMS_StringResource_String_STR_HDMS20_009");
                                lsDeviceInfo.Items.Add(ckboxDevice.Items[i].ToString() + "-->" + stext);
                            }
                            else
                            {
                                string stext = CommLibrary.CommMsg.GetUniqueText("APP_HAMS_StringResource_String_STR_HDMS20_008");
                                lsDeviceInfo.Items.Add(ckboxDevice.Items[i].ToString() + "-->" + stext);
                            }
                        }
                    }


                    // RAC-2400N controllers are written through SetSlaveDevice in the DLL rather
                    // than through lnkComm. The same two reader numbers and table 12 are used, and
                    // a return value of 0 counts as success.
                    Controlsdevice = "'RAC-2400N-4','RAC-2400N-8','RAC-2400N-16'";
                    if (Controlsdevice.IndexOf(cdevice.ControllerModel) >= 0)
                    {
                        Int32 ret = 0;
                        // Any exception in this block skips the device without adding a line to
                        // lsDeviceInfo.
                        try
                        {
                            // The agent code from clHamsInfo is passed unchanged to both
                            // SetSlaveDevice calls.
                            byte[] bcagentMode = CommLibrary.clHamsInfo.cAgentCode;
                            int iDeviceWrite = 0;

                            DataRow[] drs = ds.Tables[0].Select("Holiday_ID='" + cdevice.Controllerid + "' and DoorSerial='" + cdevice.SDoor_id + "'");
                            if (drs.Length > 0)
                            {
                                bool bSet = false;
                                iDeviceWrite = 12;
                                ret = SDKLibrary.CommunicateTools.CRAC2400N_DLL.SetSlaveDevice(cdevice.Address, Convert.ToInt32(cdevice.AddressExt), "", bcagentMode, Convert.ToInt16(drs[0]["DeployDevice_No"].ToString()), iDeviceWrite, bSendReaderData, bSendReaderData.Length, 8000);
                                if (ret == 0)
                                {
                                    bSet = true;
                                }
                                // As in the RAC-2400 path, the reader number plus 16 is written
                                // second.
                                ret = SDKLibrary.CommunicateTools.CRAC2400N_DLL.SetSlaveDevice(cdevice.Address, Convert.ToInt32(cdevice.AddressExt), "", bcagentMode, Convert.ToInt16(drs[0]["DeployDevice_No"].ToString())+16, iDeviceWrite, bSendReaderData, bSendReaderData.Length, 8000);
                                if (ret == 0)
                                {
                                    bSet = true;
                                }

                                if (bSet)
                                {
                                    string stext = CommLibrary.CommMsg.GetUniqueText("APP_HAMS_StringResource_String_STR_HDMS20_009");
                                    lsDeviceInfo.Items.Add(ckboxDevice.Items[i].ToString() + "-->" + stext);
                                }
                                else
                                {
                                    string stext = CommLibrary.CommMsg.GetUniqueText("APP_HAMS_StringResource_String_STR_HDMS20_008");
                                    lsDeviceInfo.Items.Add(ckboxDevice.Items[i].ToString() + "-->" + stext);
                                }
                            }

                        }
                        catch
                        {
                            
                        }
                    }
                }
            }
            
        }

        /// <summary>
        /// Sends command 25 through lnkComm.doOnceCommandReadWrite as a 7-byte header followed by
        /// the payload. It returns true only when the model is in the RAC-2400 list and the call
        /// returns 0. Exceptions are caught and give false, and the receive arguments are not
        /// written.
        /// </summary>
        private bool doSend2400ReaderWrite(SDKLibrary.clDeviceCommunicationInfo cdevice,
            int iReaderNo,
            byte[] bSendReaderData,
            int iSendLen,
            byte[] bReceiveReaderData,
            ref int iRecevieLen,
            int idevicewritetable)
        {
            int ideviceError = 0;
            string Controlsdevice = "'RAC-2400-4','RAC-2400-8','RAC-2400-16'";
            bool bRet = false;
            if (Controlsdevice.IndexOf(cdevice.ControllerModel) >= 0)
            {
                try
                {
                    int iCmdIndex = 25;// 讀卡機寫入(見附錄五)
                    byte[] bSendData = new byte[iSendLen + 7];
                    // Byte 0 is overwritten on the next line, so this line only matters through
                    // the conversion. A non-numeric door id, or one above 255, throws here and the
                    // method returns false.
                    bSendData[0] = Convert.ToByte(Convert.ToInt16(cdevice.SDoor_id));                    
                    // Convert.ToByte throws above 255. With the +16 offset used by the caller,
                    // reader 240 becomes 256 and that write returns false.
                    bSendData[0] = Convert.ToByte(iReaderNo);//Controller 設備代號
                    // Bytes 2 and 3 are not set and stay 0 from array creation.
                    bSendData[1] = 0; //廠商代碼
                    bSendData[4] = Convert.ToByte(idevicewritetable);// 寫入裝置代號
                    // The payload length must fit in one byte.
                    bSendData[5] = Convert.ToByte(iSendLen);
                    bSendData[6] = 0; // 平台[0:Windows, 1: Android, 2:iOS]

                    byte[] bRcvData = new byte[256];
                    int iRcvLen = 0;

                    // The payload starts at offset 7. With a two-byte payload the frame is 9
                    // bytes, and iSendLen becomes 9.
                    System.Array.Copy(bSendReaderData, 0, bSendData, 7, iSendLen);
                    iSendLen = iSendLen + 7;

                    int iret = lnkComm.doOnceCommandReadWrite(cdevice, iCmdIndex, bSendData, iSendLen, bRcvData, ref iRcvLen, ref ideviceError);
                    // Only a return value of 0 counts as success. A nonzero code is kept in the
                    // local receive length and is not reported.
                    if (iret != 0)
                    {
                        iRcvLen = iret;
                    }
                    else
                    {
                        bRet=true;
                    }

                }
                catch
                {
                }
            }
            return bRet;
        }

        /// <summary>
        /// Sends command 26 with a fixed 5-byte frame of reader number, 0, two zero bytes and the
        /// table number. The frame length is 5 whatever iSendLen holds. On success the reply is
        /// copied into the caller's buffer and its length returned through iRecevieLen; on failure
        /// or exception both are left unchanged.
        /// </summary>
        private void doSend2400ReaderRead(SDKLibrary.clDeviceCommunicationInfo cdevice,
            int iReaderNo,
            byte[] bSendReaderData,
            int iSendLen,
            byte[] bReceiveReaderData,
            ref int iRecevieLen,
            int idevicewritetable)

        {
            int ideviceError = 0;

            string Controlsdevice = "'RAC-2400-4','RAC-2400-8','RAC-2400-16'";
            if (Controlsdevice.IndexOf(cdevice.ControllerModel) >= 0)
            {
                try
                {

                    int iCmdIndex = 26; // 讀卡機讀取(見附錄五)
                    byte[] bSendData = new byte[5];
                    // As in the write method, byte 0 is replaced on the next line, but the
                    // conversion still throws for a door id that is not numeric or does not fit in
                    // a byte.
                    bSendData[0] = Convert.ToByte(Convert.ToInt16(cdevice.SDoor_id));                    
                    bSendData[0] = Convert.ToByte(iReaderNo);
                    bSendData[1] = 0;
                    bSendData[4] = Convert.ToByte(idevicewritetable);
                    byte[] bRcvData = new byte[256];
                    int iRcvLen = 0;

                    iSendLen = 5;
                    int iret = lnkComm.doOnceCommandReadWrite(cdevice, iCmdIndex, bSendData, iSendLen, bRcvData, ref iRcvLen, ref ideviceError);
                    if (iret == 0)
                    {
                        // Trims the reply buffer to the received length. bReceiveReaderData must
                        // hold at least that many bytes, or Array.Copy throws and the exception is
                        // swallowed.
                        System.Array.Resize(ref bRcvData, iRcvLen);
                        System.Array.Copy(bRcvData, bReceiveReaderData, iRcvLen);
                        iRecevieLen = iRcvLen;
                    }

                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Searches active card-employee links by card id or employee name and binds the result to
        /// dgvEmgCard. It then moves the current cell to the first row that contains the search
        /// text.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            string sMsg = string.Empty;
            // If the parameter check rejects the text, its message is shown and no query runs.
            bool bChkSql = CommLibrary.ClChkSQL.CheckParam(txtEmgSearch.Text, ref sMsg);       //2020/9/1 add for SQLInjection
            if (!bChkSql)
            {
                MessageBox.Show(sMsg);
                return;
            }

            // The placeholder 111111 marks where the search text goes. Rows are kept only when the
            // link, the employee and the card all have IsDelete = '1'.
            string strSql = "SELECT '0' AS sel, Card_Emp.Card_Id AS empcard, Card_Emp.IsDelete, Emp.Emp_no, Emp.Emp_CName AS empname, Card.IsDelete, Emp.Emp_Id\r\n"
                            + "FROM (Card_Emp INNER JOIN Emp ON Card_Emp.Emp_Id = Emp.Emp_Id) INNER JOIN Card ON Card_Emp.Card_Id = Card.Card_Id\r\n"
                            + "WHERE ((((Card_Emp.Card_Id) LIKE '%111111%') OR ((Emp.Emp_CName) LIKE '%111111%')) AND ((Card_Emp.IsDelete)='1') AND ((Emp.IsDelete)='1')  AND ((Card.IsDelete)='1'));\r\n"
                            ;
            if (this.txtEmgSearch.Text.Length > 0)
            {
                // Single quotes are doubled to fit the SQL literal, so O'Neil becomes O''Neil in
                // both LIKE patterns.
                strSql = strSql.Replace("111111", this.txtEmgSearch.Text.Replace("'", "''"));
            }
            else
            {
                // Removes the whole LIKE clause so that every active row is listed. The removed
                // text must match the template exactly, so the two must be changed together.
                strSql = strSql.Replace("(((Card_Emp.Card_Id) LIKE '%111111%') OR ((Emp.Emp_CName) LIKE '%111111%')) AND", "");
            }

            Operation _Operation = new Operation();
            DataTable dt = _Operation.ExecuteQuery(strSql).Tables[0];
            dgvEmgCard.DataSource = dt;

            // With an empty search box IndexOf returns 0 for every row, so the first row becomes
            // current. The single | evaluates both sides, and a null cell value throws on
            // ToString.
            for (int i = 0; i < dgvEmgCard.Rows.Count; i++)
            {
                if ((dgvEmgCard.Rows[i].Cells[1].Value.ToString().IndexOf(this.txtEmgSearch.Text) >= 0) | (dgvEmgCard.Rows[i].Cells[2].Value.ToString().IndexOf(this.txtEmgSearch.Text) >= 0))
                {
                    dgvEmgCard.CurrentCell = dgvEmgCard.Rows[i].Cells[1];
                    return;
                }
            }
        }

        /// <summary>
        /// Adds each selected search row to dicEmgList, keyed by cell 2 with cell 1 as the value.
        /// Keys already in the list are skipped silently.
        /// </summary>
        private void tsbEmgAddList_Click(object sender, EventArgs e)
        {
            dgvEmgCard.EndEdit();
            foreach (DataGridViewRow dgr in dgvEmgCard.SelectedRows)
            {
                string sval = "";

                if (!dicEmgList.TryGetValue(dgr.Cells[2].Value.ToString(), out sval))
                {
                    // The list holds at most 32 entries. Reaching the limit shows a message and
                    // stops adding the remaining selected rows.
                    if (dicEmgList.Count < 32)
                    {
                        dicEmgList[dgr.Cells[2].Value.ToString()] = dgr.Cells[1].Value.ToString();
                    }
                    else
                    {
                        // Replaces 15000 in the resource text with the 32-entry limit used here.
                        MessageBox.Show(CommLibrary.CommMsg.GetUniqueText("APP_GalviVioV4_StringResource_String_STR_WCLDevice_023").Replace("15000", "32"));
                        break;
                    }
                }
            }
            // Rebuilds the list grid, shows the new count in the label, then reruns the search,
            // which rebinds dgvEmgCard and moves its current cell.
            showdgvEmgCardList();
            toolStripLabel1.Text = CommLibrary.CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_ucComboAuth_002") +
                dgvEmgCardList.Rows.Count.ToString();

            button2_Click(sender, e);
        }

        private void tsbEmgDelList_Click(object sender, EventArgs e)
        {
            // Removes the current row when nothing is selected, otherwise every selected row. The
            // key is read from column 1 because showdgvEmgCardList puts the dictionary key there.
            // Removing a key that is not present does nothing.
            if (dgvEmgCardList.Rows.Count == 0) { return; }
            if (dgvEmgCardList.SelectedRows.Count == 0)
            {
                dicEmgList.Remove(dgvEmgCardList.CurrentRow.Cells[1].Value.ToString());
            }
            else
            {
                foreach (DataGridViewRow dgr in dgvEmgCardList.SelectedRows)
                {
                    dicEmgList.Remove(dgr.Cells[1].Value.ToString());
                }
            }

            showdgvEmgCardList();
            toolStripLabel1.Text = CommLibrary.CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_ucComboAuth_002") +
                dgvEmgCardList.Rows.Count.ToString();
        }

        /// <summary>
        /// Clears and refills the grid from dicEmgList in the dictionary's enumeration order, with
        /// the value in column 0 and the key in column 1.
        /// </summary>
        private void showdgvEmgCardList()
        {
            dgvEmgCardList.Rows.Clear();
            foreach (var item in dicEmgList)
            {
                dgvEmgCardList.Rows.Add(new string[] { item.Value, item.Key });
            }
        }

        private void dgvEmgCard_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
        }
        #endregion
        #region EventMsg
        /// <summary>
        /// Fills the current tab's message boxes with the default texts for the selected language.
        /// The default string is split on '|', and segment n goes to box n.
        /// </summary>
        private void btnReset1_Click(object sender, EventArgs e)
        {
            int iInx = 1;
            string[] sMsg = new string[0];
            switch (sCurrentPage)
            {
                // Tab 1 boxes are named without padding (txtMsg1). Boxes that are not found are
                // skipped, and extra segments are ignored.
                case "tabEventMsg1":
                    sMsg = strDefMsg[cbLang1.SelectedIndex].Split('|');
                    foreach (string s in sMsg)
                    {
                        Control[] tbxs = this.Controls.Find("txtMsg" + iInx.ToString(), true);
                        if (tbxs != null && tbxs.Length > 0)
                        {
                            tbxs[0].Text = s;
                        }
                        iInx++;
                    }
                    break;
                case "tabEventMsg2":
                    // Falls back to the first language when none is selected, so the default array
                    // is not indexed with -1.
                    if (cbLang2.SelectedIndex < 0) cbLang2.SelectedIndex = 0;
                    sMsg = strUniDefMsg[cbLang2.SelectedIndex].Split('|');
                    foreach (string s in sMsg)
                    {
                        // Tabs 2 and 3 pad the index to two digits, so index 3 finds txtMsgUNI03.
                        Control[] tbxs = this.Controls.Find("txtMsgUNI" + iInx.ToString("D2"), true);
                        if (tbxs != null && tbxs.Length > 0)
                        {
                            tbxs[0].Text = s;
                        }
                        iInx++;
                    }
                    break;
                case "tabEventMsg3":
                    if (cbLang3.SelectedIndex < 0) cbLang3.SelectedIndex = 0;
                    sMsg = strAPIDefMsg[cbLang3.SelectedIndex].Split('|');
                    foreach (string s in sMsg)
                    {
                        Control[] tbxs = this.Controls.Find("txtMsgAPI" + iInx.ToString("D2"), true);
                        if (tbxs != null && tbxs.Length > 0)
                        {
                            tbxs[0].Text = s;
                        }
                        iInx++;
                    }
                    break;
            }
        }

        /// <summary>
        /// Counts checked devices and stops as soon as a second one is found, showing a warning. A
        /// read runs only with exactly one checked device; with three checked, counting stops at 2
        /// and only the warning appears.
        /// </summary>
        private void btnRead1_Click(object sender, EventArgs e)
        {
            int iCount = 0;
            for (int i = 0; i < ckboxDevice.Items.Count; i++)
            {
                if (ckboxDevice.GetItemCheckState(i) == CheckState.Checked) iCount++;
                if (iCount > 1)
                {
                    MessageBox.Show(CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_frmDeviceMifare_020"));
                    break;
                }
            }
            if (iCount == 1)
            {
                switch (sCurrentPage)
                {
                    case "tabEventMsg1":
                        ProcessDefineMsg("R", cbLang1.SelectedIndex);
                        break;
                    case "tabEventMsg2":
                        ProcessDefineMsg("UNI-R", cbLang2.SelectedIndex);
                        break;
                    case "tabEventMsg3":
                        ProcessDefineMsg("API-R", cbLang3.SelectedIndex);
                        break;
                }
            }
            if (iCount == 0)
            {
                MessageBox.Show(CommLibrary.CommMsg.GetUniqueText("APP_CaldeVikV4_StringResource_String_STR_ucAccessMonitor_012"));
            }
        }

        /// <summary>
        /// Unlike reading, writing has no device-count check and goes to every checked device. The
        /// mode string is chosen by tab.
        /// </summary>
        private void btnSet1_Click(object sender, EventArgs e)
        {
            switch (sCurrentPage)
            {
                case "tabEventMsg1":
                    ProcessDefineMsg("W", cbLang1.SelectedIndex);
                    break;
                case "tabEventMsg2":
                    ProcessDefineMsg("UNI-W", cbLang2.SelectedIndex);
                    break;
                case "tabEventMsg3":
                    ProcessDefineMsg("API-W", cbLang3.SelectedIndex);
                    break;
            }
        }

        /// <summary>
        /// 事件訊息定義作業
        /// </summary>
        /// <param name="sRW"></param>
        /// <param name="iLanguage"></param>
        private async void ProcessDefineMsg(string sRW, int iLanguage)
        {
            // Exit is disabled for the whole run and enabled again in finally. Because the method
            // is async void, the calling click handler returns at the first await in the API
            // modes. The rest of the loop then resumes on the UI thread.
            tsBtnExit.Enabled = false;
            bool bJobOK = true;
            int iRunDeviceCount = 0;

            try
            {
                // The maximum is set again below to the number of listed devices. The bar advances
                // once per listed device, checked or not.
                progressBar1.Value = 0;
                progressBar1.Minimum = 0;
                progressBar1.Maximum = 100;

                byte[] bSendData = new byte[256];
                byte[] bRcvData = new byte[1024];

                int iMifareLen = 16;
                int ideviceError = 0;
                int ideviceError2 = 0;
                int iCmdIndex = 0;
                int iSendLen = 0;
                int iRcvLen = 0;
                lsDeviceInfo.Items.Clear();
                string sqlReaderNo;
                sqlReaderNo = "SELECT DeployDevice.DeployDevice_No, DeployDevice.DeployDeviceName,Door.DoorName,Door.DoorSerial,Door.Holiday_ID\r\n"
               + "FROM Door INNER JOIN DeployDevice ON Door.ReaderIn_ID = DeployDevice.DeployDevice_Id where len(DeployDevice.Dep_DeployDevice_Id)>0\r\n"
               + "union\r\n"
               + "SELECT DeployDevice.DeployDevice_No, DeployDevice.DeployDeviceName,Door.DoorName,Door.DoorSerial,Door.Holiday_ID\r\n"
               + "FROM Door INNER JOIN DeployDevice ON Door.ReaderOut_ID = DeployDevice.DeployDevice_Id where len(DeployDevice.Dep_DeployDevice_Id)>0"
               ;

                DataSet dsReaderNo = ConnectionData.AccessDB.Query(sqlReaderNo);


                progressBar1.Maximum = ckboxDevice.Items.Count;

                for (int i = 0; i < ckboxDevice.Items.Count; i++)
                {
                    int iRet = -1;
                    bool binterDeviceJob = true;
                    progressBar1.Value++;
                    // Lets the form repaint and handle input between devices while the protocol
                    // calls block the UI thread.
                    System.Windows.Forms.Application.DoEvents();
                    if (ckboxDevice.GetItemCheckState(i) == CheckState.Checked)
                    {
                        iRunDeviceCount++;
                        SDKLibrary.clDeviceCommunicationInfo cdevice = (SDKLibrary.clDeviceCommunicationInfo)ckboxDevice.Items[i];

                        switch (sRW)
                        {
                            case "R":
                                // Command 50 reads five messages over one open channel, one
                                // request each: mode 0, the language, then the message index.
                                iCmdIndex = 50;
                                lnkComm.doOpenChannel(ref cdevice);
                                string sTemp = string.Empty;
                                for (byte iInx = 1; iInx <= 5; iInx++)
                                {
                                    bSendData[0] = 0;
                                    bSendData[1] = (byte)iLanguage;
                                    bSendData[2] = iInx;
                                    try
                                    {
                                        iRet = lnkComm.doCommandReadWrite(cdevice, iCmdIndex, bSendData, 3, bRcvData, ref iRcvLen, ref ideviceError);
                                        if (iRet == 0)
                                        {
                                            Control[] tbxs = this.Controls.Find("txtMsg" + iInx.ToString(), true);
                                            if (tbxs != null && tbxs.Length > 0)
                                            {
                                                byte[] bTmp = new byte[1024];
                                                // Skips reply byte 0 and copies the rest. With an
                                                // empty reply the length is -1 and the copy throws,
                                                // which is caught and marks the device as failed.
                                                System.Array.Copy(bRcvData, 1, bTmp, 0, iRcvLen - 1);
                                                // Language 0 decodes with the system default
                                                // encoding, 1 with Big5 and 2 with GB2312. NULs are
                                                // removed and the text trimmed; any other index
                                                // leaves the box unchanged.
                                                switch (iLanguage)
                                                {
                                                    case 0:
                                                        tbxs[0].Text = System.Text.Encoding.Default.GetString(bTmp).Replace("\0", "").Trim();
                                                        break;
                                                    case 1:
                                                        tbxs[0].Text = System.Text.Encoding.GetEncoding("BIG5").GetString(bTmp).Replace("\0", "").Trim();
                                                        break;
                                                    case 2:
                                                        tbxs[0].Text = System.Text.Encoding.GetEncoding("gb2312").GetString(bTmp).Replace("\0", "").Trim();
                                                        break;
                                                }
                                                sTemp = sTemp + tbxs[0].Text + "|";
                                            }
                                        }
                                    }
                                    catch
                                    {
                                        binterDeviceJob = false;
                                        bJobOK = false;
                                    }
                                }
                                // The channel is closed after all five reads, because read
                                // failures are caught inside the loop.
                                lnkComm.doCloseChannel(ref cdevice);
                                label15.Visible = true;
                                break;
                            // Builds one frame for all five messages. The header is mode 1, the
                            // language and the count 5, and each message follows as its index, the
                            // length 16 and 16 text bytes.
                            case "W":
                                iCmdIndex = 50;
                                bSendData[0] = 1;
                                bSendData[1] = (byte)iLanguage;
                                bSendData[2] = 5;
                                int iPos = 2;
                                for (byte b = 1; b <= 5; b++)
                                {
                                    // Each 18-byte block starts at iPos + 1. Message 1 has its
                                    // index at byte 3, its length at byte 4 and its text at bytes
                                    // 5 to 20, and iPos grows from 2 to 92 over the five blocks.
                                    bSendData[iPos + 1] = b;
                                    bSendData[iPos + 2] = 16;

                                    string sMsg = string.Empty;

                                    Control[] tbxs = this.Controls.Find("txtMsg" + b.ToString(), true);
                                    if (tbxs != null && tbxs.Length > 0)
                                    {
                                        sMsg = tbxs[0].Text;
                                        // Padding to 20 characters yields at least 16 bytes to
                                        // copy, and longer text is cut at 16 bytes, where a
                                        // double-byte character can be split. Every txtMsg1 to
                                        // txtMsg5 box must exist; otherwise the empty text encodes
                                        // to no bytes, the copy throws and the outer catch ends
                                        // the whole run.
                                        sMsg = sMsg.PadRight(20, ' ');
                                    }
                                    byte[] bMsg = new byte[16];
                                    switch (iLanguage)
                                    {
                                        case 0:
                                            bMsg = System.Text.Encoding.Default.GetBytes(sMsg);
                                            break;
                                        case 1:
                                            bMsg = System.Text.Encoding.GetEncoding("BIG5").GetBytes(sMsg);
                                            break;
                                        case 2:
                                            bMsg = System.Text.Encoding.GetEncoding("gb2312").GetBytes(sMsg);
                                            break;
                                    }
                                    System.Array.Copy(bMsg, 0, bSendData, iPos + 3, 16);
                                    iPos = iPos + 18;
                                }

                                try
                                {
                                    // The length iPos + 1 = 93 equals the 3 header bytes plus 5 ×
                                    // 18 message bytes.
                                    iRet = lnkComm.doOnceCommandReadWrite(cdevice, iCmdIndex, bSendData, iPos + 1, ref bRcvData, ref iRcvLen, ref ideviceError);
                                }
                                catch
                                {
                                    binterDeviceJob = false;
                                    bJobOK = false;
                                }

                                label15.Visible = true;
                                break;
                            case "UNI-R":
                                // Command 8213 reads 13 messages. The language is sent as index +
                                // 1, so the first combo entry is sent as 1.
                                iCmdIndex = 8213;
                                iRet = lnkComm.doOpenChannel(ref cdevice);
                                for (byte iInx = 1; iInx <= 13; iInx++)
                                {
                                    bSendData[0] = (byte)(iLanguage + 1);
                                    bSendData[1] = iInx;
                                    iSendLen = 2;
                                    try
                                    {
                                        iRet = lnkComm.doUniCommnad(cdevice, (SDKLibrary.UniCommandList.Cmd)iCmdIndex, bSendData, iSendLen, bRcvData, ref iRcvLen, ref ideviceError);
                                        if (iRet == 0)
                                        {
                                            // A message is used only when reply byte 0 is 0. Byte
                                            // 1 gives the text length, and the text starts at byte
                                            // 2.
                                            if (bRcvData[0] == 0)
                                            {
                                                int iLen = bRcvData[1];
                                                byte[] bMsg = new byte[iLen];
                                                System.Array.Copy(bRcvData, 2, bMsg, 0, iLen);
                                                Control[] tbxs = this.Controls.Find("txtMsgUNI" + iInx.ToString("D2"), true);
                                                if (tbxs != null && tbxs.Length > 0)
                                                {
                                                    switch (iLanguage)
                                                    {
                                                        case 0:
                                                            tbxs[0].Text = System.Text.Encoding.Default.GetString(bMsg).Replace("\0", "").Trim();
                                                            break;
                                                        case 1:
                                                            tbxs[0].Text = System.Text.Encoding.GetEncoding("BIG5").GetString(bMsg).Replace("\0", "").Trim();
                                                            break;
                                                        case 2:
                                                            tbxs[0].Text = System.Text.Encoding.GetEncoding("gb2312").GetString(bMsg).Replace("\0", "").Trim();
                                                            break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    catch
                                    {
                                        binterDeviceJob = false;
                                        bJobOK = false;
                                    }
                                }
                                lnkComm.doCloseChannel(ref cdevice);
                                break;
                            // Builds one frame of 13 messages: language + 1, the count 13, then
                            // 18-byte blocks of index, length 16 and text. No try wraps this case,
                            // so an exception here goes to the outer catch and ends the whole run.
                            case "UNI-W":
                                iCmdIndex = 8212;
                                iRet = lnkComm.doOpenChannel(ref cdevice);
                                bSendData[0] = (byte)(iLanguage + 1);
                                bSendData[1] = 13;
                                // The first block starts at byte 2. After 13 blocks iPos2 is 1 +
                                // 234 = 235, so iPos2 + 1 = 236 bytes are sent, which fits the
                                // 256-byte buffer.
                                int iPos2 = 1;
                                for (byte b = 1; b <= 13; b++)
                                {
                                    bSendData[iPos2 + 1] = b;
                                    bSendData[iPos2 + 2] = 16;

                                    string sMsg = string.Empty;

                                    Control[] tbxs = this.Controls.Find("txtMsgUNI" + b.ToString("D2"), true);
                                    if (tbxs != null && tbxs.Length > 0)
                                    {
                                        sMsg = tbxs[0].Text;
                                        sMsg = sMsg.PadRight(20, ' ');
                                    }
                                    // The language must be 0 to 2. Otherwise this empty array
                                    // stays in place and the 16-byte copy throws.
                                    byte[] bMsg = new byte[0];
                                    switch (iLanguage)
                                    {
                                        case 0:
                                            bMsg = System.Text.Encoding.Default.GetBytes(sMsg);
                                            break;
                                        case 1:
                                            bMsg = System.Text.Encoding.GetEncoding("BIG5").GetBytes(sMsg);
                                            break;
                                        case 2:
                                            bMsg = System.Text.Encoding.GetEncoding("gb2312").GetBytes(sMsg);
                                            break;
                                    }
                                    System.Array.Copy(bMsg, 0, bSendData, iPos2 + 3, 16);
                                    iPos2 = iPos2 + 18;
                                }
                                iRet = lnkComm.doUniCommnad(cdevice, (SDKLibrary.UniCommandList.Cmd)iCmdIndex, bSendData, iPos2 + 1, bRcvData, ref iRcvLen, ref ideviceError);
                                lnkComm.doCloseChannel(ref cdevice);
                                break;

                            // Reads text parameters through the HAC990 client, requesting
                            // textParm1 or textParm2 for language index 0 or 1. No reply bytes are
                            // kept, so iRcvLen stays 0.
                            case "API-R":
                                iRcvLen = 0;
                                try
                                {
                                    GetOrInitalHAC990(cdevice.Address, cdevice.AddressExt, cdevice.Loginuser);

	                                var resp = await obj990A.GetSystemInfo(new HAC990APIClient.systeminfo.mdCommand() { CommandType = new List<string> { "textParm" + (iLanguage + 1).ToString() } });
	                                this.Cursor = Cursors.Default;

									// The device result follows the response Success flag. If an
									// exception occurs, iRet keeps whatever value it had reached.
									binterDeviceJob = resp.Success;

									if (resp.Success)
                                    {
                                        iRet = 0;

                                        switch (iLanguage)
                                        {
                                            case 0:
                                                foreach (var dict in resp.Data.TextParm1.Text)
                                                {
                                                    foreach (var kvp in dict)
                                                    {
                                                        // Response keys are message numbers, padded to two
                                                        // digits to find the box, so key 3 fills
                                                        // txtMsgAPI03. Only language indexes 0 and 1 are
                                                        // handled.
                                                        Control[] tbxs = this.Controls.Find("txtMsgAPI" + kvp.Key.PadLeft(2, '0'), true);
                                                        if (tbxs != null && tbxs.Length > 0)
                                                        {
                                                            tbxs[0].Text = kvp.Value.Trim();
                                                        }
                                                    }
                                                }
                                                break;
                                            case 1:
                                                foreach (var dict in resp.Data.TextParm2.Text)
                                                {
                                                    foreach (var kvp in dict)
                                                    {
                                                        Control[] tbxs = this.Controls.Find("txtMsgAPI" + kvp.Key.PadLeft(2, '0'), true);
                                                        if (tbxs != null && tbxs.Length > 0)
                                                        {
                                                            tbxs[0].Text = kvp.Value.Trim();
                                                        }
                                                    }
                                                }

                                                break;
                                        
                                        }
                                    }
									else
										iRet = -1;
								}
                                catch
                                {

                                }

                                break;

                            // Collects txtMsgAPI01 to txtMsgAPI13 as single-entry dictionaries
                            // keyed by the unpadded number, "1" to "13". Missing boxes are left
                            // out.
                            case "API-W":
                                iRcvLen = 0;
                                // This call is outside the inner try, so its exceptions reach the
                                // outer catch and end the whole run.
                                GetOrInitalHAC990(cdevice.Address, cdevice.AddressExt, cdevice.Loginuser);

                                try
                                {
                                    List<Dictionary<string, string>> lstText = new List<Dictionary<string, string>>();

                                    for (byte b = 1; b <= 13; b++)
                                    {
                                        Control[] tbxs = this.Controls.Find("txtMsgAPI" + b.ToString("D2"), true);

                                        if (tbxs != null && tbxs.Length > 0)
                                        {
                                            lstText.Add(new Dictionary<string, string> { { b.ToString(), tbxs[0].Text } });

                                        }
                                    }

                                    TextParmInfo textParm = new TextParmInfo();

                                    // The API expects the language as index + 1, as in the UNI
                                    // modes.
                                    textParm.Lang = iLanguage + 1;
                                    textParm.Text = lstText;

                                    SystemInfoUpdate objUpdate = new SystemInfoUpdate { TextParm = textParm };

                                    var resp = await obj990A.UpdateSystemInfo(objUpdate);
                                   this.Cursor = Cursors.Default;

									binterDeviceJob = resp.Success;

									if (resp.Success)
                                        iRet = 0;
                                    else
                                        iRet = -1;
                                }
                                catch
                                {
                                    binterDeviceJob = false;
                                    bJobOK = false;
                                }
                                break;
                        }

                        // A device succeeds only when iRet is 0 and ideviceError is 0. It then
                        // logs the reply bytes as hex up to iRcvLen; the API modes log empty
                        // brackets because iRcvLen is 0.
                        if (iRet == 0 & ideviceError == 0)
                        {
                            lsDeviceInfo.Items.Add(ckboxDevice.Items[i].ToString() + "-->[" + CommLibrary.CommMsg.Bytes2HexStr(bRcvData, 0, iRcvLen, true) + "]");
                        }
                        else
                        {
                            bJobOK = false;
                            binterDeviceJob = false;
                        }
                        
                        // A second line per device shows the success or failure text. Any failed
                        // device also clears bJobOK.
                        if (binterDeviceJob)
                        {
                            lsDeviceInfo.Items.Add(ckboxDevice.Items[i].ToString() + "[" + CommLibrary.CommMsg.GetTextSTRINGS("007") + "]");
                        }
                        else
                        {
                            lsDeviceInfo.Items.Add(ckboxDevice.Items[i].ToString() + "[" + CommLibrary.CommMsg.GetTextSTRINGS("008") + "]");
                        }
                    }
                }
                ckboxDevice.Refresh();
                //查詢完成
            }
            catch
            {
                bJobOK = false;
            }
            finally
            {
                tsBtnExit.Enabled = true;
            }
            tsBtnExit.Enabled = true;
            // The final message reports success only when every checked device succeeded. When
            // nothing was checked it shows the no-device message, and any failure or caught
            // exception shows the failure text.
            if (bJobOK)
            {
                if (iRunDeviceCount > 0)
                    MessageBox.Show(CommLibrary.CommMsg.GetTextSTRINGS("007"));
                else
                    MessageBox.Show(CommLibrary.CommMsg.GetUniqueText("APP_CaldeVikV4_StringResource_String_STR_ucAccessMonitor_012"));
            }
            else
            {
                MessageBox.Show(CommLibrary.CommMsg.GetTextSTRINGS("008"));
            }
            progressBar1.Value = 0;
        }
        #endregion

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Standard designer cleanup: the components container is disposed only when called
            // with disposing set to true, and the base class always runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
