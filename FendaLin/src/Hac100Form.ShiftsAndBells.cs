/*
 * Edits the device's shift and bell tables four pages of eight rows at a time and talks to the
 * device over the lnkComm channel. The HtaDevice dictionaries hold the table data, keyed 1 to 32.
 * The page index fields idxshift and idxbell record which block of eight entries the row controls
 * show. Switching pages saves the visible rows into the dictionaries, then fills the rows from the
 * new block. The toolbar handlers each open a channel, send one or more commands, parse the reply
 * into device objects and close the channel before reporting to the user.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ClassLibraryGroup;
using ClassLibraryGroup.Forms;
using ClassLibraryGroup.TreeNodes;
using CommLibrary;
using HAC990APIClient;
using ClassLibraryGroup.DeviceProfiles;
using MultiLanguage;
using SDKLibrary;
using static SDKLibrary.UniCommandList;
using EvbeVex;
using Newtonsoft.Json;


namespace FendaLin
{
    public partial class Hac100Form : frmTemplate
    {
        #region "countrol behavior"

        #region 班次表初始化

        /// <summary>
        /// Enables or disables one shift row when its checkbox changes. The row is found by taking
        /// the digits after "cbShift" in the sender's name and looking up the matching controls.
        /// For example, sender "cbShift3" pairs with "mShift3", "txtShift3" and "pshift3".
        /// Unchecking clears the time and display text. doSaveShift then stores that empty time as
        /// "FFFF".
        /// </summary>
        private void cbShift1_CheckedChanged(object sender, EventArgs e)
        {
            Control[] mControls = this.Controls.Find("mShift" + ((CheckBox)sender).Name.Replace("cbShift", ""), true);
            Control[] txtControls = this.Controls.Find("txtShift" + ((CheckBox)sender).Name.Replace("cbShift", ""), true);
            Control[] pControls = this.Controls.Find("pshift" + ((CheckBox)sender).Name.Replace("cbShift", ""), true);
            // Only the masked time box is checked for a single match. The panel and text box are
            // assumed to exist alongside it.
            if (mControls.Length == 1)
            {
                if (((CheckBox)sender).Checked)
                {
                    ((Panel)pControls[0]).Enabled = true;
                    // A blank time is detected after removing the colon from the mask and trimming
                    // spaces. Checking a row with no time seeds it with "0000" so the row never
                    // appears enabled without a time.
                    if (((MaskedTextBox)mControls[0]).Text.Replace(":", "").Trim().Length == 0)
                        ((MaskedTextBox)mControls[0]).Text = "0000";
                }
                else
                {
                    ((Panel)pControls[0]).Enabled = false;
                    ((MaskedTextBox)mControls[0]).Text = "";
                    ((TextBox)txtControls[0]).Text = "";
                }
            }
        }
        #endregion

        #region 部門表初始化

        /// <summary>
        /// Works like the shift row handler, for bell rows. For example, "cbBell5" pairs with
        /// "mBell5", "nBell5" and "pbell5". Unchecking clears the time and resets the numeric value
        /// to 0.
        /// </summary>
        private void cbBell1_CheckedChanged(object sender, EventArgs e)
        {
            Control[] mControls = this.Controls.Find("mBell" + ((CheckBox)sender).Name.Replace("cbBell", ""), true);
            Control[] nControls = this.Controls.Find("nBell" + ((CheckBox)sender).Name.Replace("cbBell", ""), true);
            Control[] pControls = this.Controls.Find("pbell" + ((CheckBox)sender).Name.Replace("cbBell", ""), true);
            // As in the shift handler, only the time box lookup decides whether the row is
            // handled.
            if (mControls.Length == 1)
            {
                if (((CheckBox)sender).Checked)
                {
                    ((Panel)pControls[0]).Enabled = true;
                    if (((MaskedTextBox)mControls[0]).Text.Replace(":", "").Trim().Length == 0)
                        ((MaskedTextBox)mControls[0]).Text = "0000";
                }
                else
                {
                    ((Panel)pControls[0]).Enabled = false;
                    ((MaskedTextBox)mControls[0]).Text = "";
                    ((NumericUpDown)nControls[0]).Value = 0;
                }
            }
        }
        #endregion


        #region "班表切換"
        /// <summary>
        /// Every page button saves the rows on screen under the old index before changing it.
        /// Changing the index first would write the visible rows over the new page and lose the
        /// edits.
        /// </summary>
        private void btnShift_1_Click(object sender, EventArgs e)
        {
            doSaveShift(idxshift);
            idxshift = 0;
            doShowShift(idxshift);
        }

        private void btnShift_2_Click(object sender, EventArgs e)
        {
            doSaveShift(idxshift);
            idxshift = 1;
            doShowShift(idxshift);
        }

        private void btnShift_3_Click(object sender, EventArgs e)
        {
            doSaveShift(idxshift);
            idxshift = 2;
            doShowShift(idxshift);
        }

        private void btnShift_4_Click(object sender, EventArgs e)
        {
            doSaveShift(idxshift);
            idxshift = 3;
            doShowShift(idxshift);
        }
        #endregion
        #endregion

        #region "部門表切換"
        /// <summary>
        /// Bell page buttons follow the same save, switch, show order as the shift page buttons,
        /// using idxbell.
        /// </summary>
        private void btnBell_1_Click(object sender, EventArgs e)
        {
            doSaveBell(idxbell);
            idxbell = 0;
            doShowBell(idxbell);
        }

        private void btnBell_2_Click(object sender, EventArgs e)
        {
            doSaveBell(idxbell);
            idxbell = 1;
            doShowBell(idxbell);
        }

        private void btnBell_3_Click(object sender, EventArgs e)
        {
            doSaveBell(idxbell);
            idxbell = 2;
            doShowBell(idxbell);
        }

        private void btnBell_4_Click(object sender, EventArgs e)
        {
            doSaveBell(idxbell);
            idxbell = 3;
            doShowBell(idxbell);
        }
        #endregion
        #region "取得、設定班次、部門表方法"

        #region -- 單一班表資料儲存 --
        /// <summary>
        /// Copies the eight visible shift rows back into HtaDevice.dicHTAShift for page idx. Row j
        /// (1 to 8) maps to entry idx * 8 + j. The whole loop sits in a try with an empty catch. A
        /// missing key or failed cast therefore stops the copy silently: rows already handled stay
        /// updated and later rows keep their old values.
        /// </summary>
        private void doSaveShift(int idx)
        {
            try
            {

                int start = 0;
                // For example, idx 2 gives start 17, so rows 1 to 8 write entries 17 to 24. Pages
                // 0 to 3 together cover entries 1 to 32.
                start = idx * 8 + 1;
                int j = 1;
                for (int i = start; i < start + 8; i++)
                {
                    strUniShift sUniShift = new strUniShift();
                    // The existing dictionary entry is the starting point, so any fields this
                    // method does not touch keep their stored values.
                    sUniShift = HtaDevice.dicHTAShift[i];

                    Control[] cbControls = this.Controls.Find("cbShift" + j, true);
                    if (cbControls.Length == 1)
                    {
                    }

                    Control[] cbtControls = this.Controls.Find("mShift" + j, true);
                    if (cbControls.Length == 1)
                    {
                        // An empty or all-blank time is stored as "FFFF", which doShowShift turns
                        // back into a blank box. For example, "08:30" becomes "0830", while a box
                        // reading "  :  " strips to spaces and becomes "FFFF".
                        if (((MaskedTextBox)cbtControls[0]).Text.Length == 0)
                            sUniShift.sActionTime = "FFFF";
                        else
                        {
                            sUniShift.sActionTime = ((MaskedTextBox)cbtControls[0]).Text.Replace(":", "");
                            if (sUniShift.sActionTime.Trim().Length == 0)
                                sUniShift.sActionTime = "FFFF";
                        }
                    }
                    Control[] txtControls = this.Controls.Find("txtShift" + j, true);
                    if (txtControls.Length == 1)
                    {
                        sUniShift.sDisplay = ((TextBox)txtControls[0]).Text.Trim();
                    }
                    Control[] ndControls = this.Controls.Find("ndShift" + j, true);
                    if (ndControls.Length == 1)
                    {
                        // The code is stored in hexadecimal form here, matching how doShowShift
                        // parses it.
                        sUniShift.sShiftCode = Convert.ToInt32(((NumericUpDown)ndControls[0]).Value).ToString("X");
                    }
                    // The record is written back under the same key, so the dictionary ends up
                    // holding the edited copy.
                    HtaDevice.dicHTAShift[i] = sUniShift;
                    j = j + 1;
                }

            }
            catch
            {

            }
        }



        #endregion

        #region -- 單一 部門表 資料儲存 -- 
        /// <summary>
        /// Copies the eight visible bell rows into HtaDevice.dicHTABell for page idx, using the
        /// same idx * 8 + j key mapping as doSaveShift. Any exception silently ends the loop, and
        /// rows already processed stay saved.
        /// </summary>
        private void doSaveBell(int idx)
        {
            try
            {
                int start = 0;
                start = idx * 8 + 1;
                int j = 1;
                for (int i = start; i < start + 8; i++)
                {
                    strUniBell sBell = new strUniBell();
                    sBell = HtaDevice.dicHTABell[i];
                    Control[] cbControls = this.Controls.Find("cbBell" + j, true);
                    if (cbControls.Length == 1)
                    {
                    }
                    Control[] cbtControls = this.Controls.Find("mBell" + j, true);
                    if (cbtControls.Length == 1)
                    {
                        // The colon is dropped and a blank time becomes "FFFF", the same marker
                        // doShowBell treats as unset.
                        sBell.sActionTime = ((MaskedTextBox)cbtControls[0]).Text.Replace(":", "");
                        if (sBell.sActionTime.Trim() == "")
                            sBell.sActionTime = "FFFF";
                    }
                    Control[] ndControls = this.Controls.Find("nBell" + j, true);
                    if (ndControls.Length == 1)
                    {
                        // The numeric value is stored as a decimal string, such as 250 becoming
                        // "250". doShowBell parses it back with Convert.ToInt16.
                        sBell.sActionMS = Convert.ToInt32(((NumericUpDown)ndControls[0]).Value).ToString();
                    }

                    // The seven day boxes are named "cbbell", then the row number, then the day
                    // number 1 to 7. For example, row 3 uses "cbbell31" to "cbbell37". Each
                    // checked box stores 1 and each unchecked box stores 0 in iW1 to iW7.
                    Control[] cbControls1 = this.Controls.Find("cbbell" + j + "1", true);
                    if (cbControls1.Length == 1)
                    {
                        sBell.iW1 = ((CheckBox)cbControls1[0]).Checked ? 1 : 0;
                    }
                    Control[] cbControls2 = this.Controls.Find("cbbell" + j + "2", true);
                    if (cbControls2.Length == 1)
                    {
                        sBell.iW2 = ((CheckBox)cbControls2[0]).Checked ? 1 : 0;
                    }
                    Control[] cbControls3 = this.Controls.Find("cbbell" + j + "3", true);
                    if (cbControls3.Length == 1)
                    {
                        sBell.iW3 = ((CheckBox)cbControls3[0]).Checked ? 1 : 0;
                    }
                    Control[] cbControls4 = this.Controls.Find("cbbell" + j + "4", true);
                    if (cbControls4.Length == 1)
                    {
                        sBell.iW4 = ((CheckBox)cbControls4[0]).Checked ? 1 : 0;
                    }
                    Control[] cbControls5 = this.Controls.Find("cbbell" + j + "5", true);
                    if (cbControls5.Length == 1)
                    {
                        sBell.iW5 = ((CheckBox)cbControls5[0]).Checked ? 1 : 0;
                    }
                    Control[] cbControls6 = this.Controls.Find("cbbell" + j + "6", true);
                    if (cbControls6.Length == 1)
                    {
                        sBell.iW6 = ((CheckBox)cbControls6[0]).Checked ? 1 : 0;
                    }
                    Control[] cbControls7 = this.Controls.Find("cbbell" + j + "7", true);
                    if (cbControls7.Length == 1)
                    {
                        sBell.iW7 = ((CheckBox)cbControls7[0]).Checked ? 1 : 0;
                    }

                    HtaDevice.dicHTABell[i] = sBell;
                    j = j + 1;
                }

            }
            catch
            {

            }
        }
        #endregion

        #region -- 班表資料顯示 --
        /// <summary>
        /// Fills the eight shift rows from dicHTAShift entries idx * 8 + 1 to idx * 8 + 8. Each row
        /// checkbox caption shows the absolute entry number, so page 1, row 1 reads "9". Any
        /// exception outside the shift code parse ends the fill silently, leaving later rows as
        /// they were.
        /// </summary>
        private void doShowShift(int idx)
        {
            try
            {
                int start = 0;
                start = idx * 8 + 1;
                int j = 1;
                for (int i = start; i < start + 8; i++)
                {
                    // The checkbox is cleared first and set again after the time is loaded. If
                    // cbShift1_CheckedChanged handles these boxes, that clear also empties the
                    // row's time and text. This is why the time and display text are filled
                    // afterwards.
                    Control[] cbControls = this.Controls.Find("cbShift" + j, true);
                    if (cbControls.Length == 1)
                    {
                        ((CheckBox)cbControls[0]).Text = i.ToString();
                        ((CheckBox)cbControls[0]).Checked = false;
                    }
                    // The stored "FFFF" marker is shown as four spaces so the box looks empty.
                    Control[] cbtControls = this.Controls.Find("mShift" + j, true);
                    if (cbControls.Length == 1)
                    {
                        ((MaskedTextBox)cbtControls[0]).Text = HtaDevice.dicHTAShift[i].sActionTime == "FFFF" ? "    " : HtaDevice.dicHTAShift[i].sActionTime;
                        // A box that reads back as "  :" counts as having no time, which leaves
                        // the row unchecked. Any other text checks it.
                        if (((MaskedTextBox)cbtControls[0]).Text != "  :")
                        {
                            ((CheckBox)cbControls[0]).Checked = true;
                        }
                        else
                        {
                            ((CheckBox)cbControls[0]).Checked = false;
                        }
                    }
                    Control[] txtControls = this.Controls.Find("txtShift" + j, true);
                    if (txtControls.Length == 1)
                    {
                        ((TextBox)txtControls[0]).Text = HtaDevice.dicHTAShift[i].sDisplay.ToString().Trim();
                    }
                    Control[] ndControls = this.Controls.Find("ndShift" + j, true);
                    if (ndControls.Length == 1)
                    {
                        // The shift code is parsed as hexadecimal, matching doSaveShift. For
                        // example, "A" gives 10.
                        try
                        {
                            ((NumericUpDown)ndControls[0]).Value = Convert.ToInt16(HtaDevice.dicHTAShift[i].sShiftCode, 16);
                        }
                        catch
                        {
                            // If the code cannot be parsed or the NumericUpDown rejects the value,
                            // a default is derived from the row number. Rows 1 to 6 get j and rows
                            // 7 and 8 get j - 2, so row 7 gets 5 and row 8 gets 6.
                            if (j > 6)
                                ((NumericUpDown)ndControls[0]).Value = j - 2;
                            else
                                ((NumericUpDown)ndControls[0]).Value = j;
                        }
                    }
                    j = j + 1;
                }

            }
            catch
            {

            }
        }
        #endregion

        #region -- 部門表資料顯示 --
        /// <summary>
        /// Fills the eight bell rows from dicHTABell for page idx, using the same key mapping and
        /// "FFFF" blank marker as doShowShift. It then shows or clears each row's weekday boxes.
        /// Any exception silently ends the fill.
        /// </summary>
        private void doShowBell(int idx)
        {
            try
            {
                int start = 0;
                start = idx * 8 + 1;
                int j = 1;
                for (int i = start; i < start + 8; i++)
                {
                    Control[] cbControls = this.Controls.Find("cbBell" + j, true);
                    if (cbControls.Length == 1)
                    {
                        ((CheckBox)cbControls[0]).Text = i.ToString();
                        ((CheckBox)cbControls[0]).Checked = false;
                    }
                    Control[] mControls = this.Controls.Find("mBell" + j, true);
                    if (mControls.Length == 1)
                    {
                        ((MaskedTextBox)mControls[0]).Text = HtaDevice.dicHTABell[i].sActionTime == "FFFF" ? "    " : HtaDevice.dicHTABell[i].sActionTime;
                        if (((MaskedTextBox)mControls[0]).Text != "  :")
                        {
                            ((CheckBox)cbControls[0]).Checked = true;
                        }
                        else
                        {
                            ((CheckBox)cbControls[0]).Checked = false;
                        }
                    }

                    // A stored value of "-1" is shown as 0. Any other value goes through
                    // Convert.ToInt16, so a non-numeric or out-of-range string throws and ends the
                    // fill.
                    Control[] nControls = this.Controls.Find("nBell" + j, true);
                    if (nControls.Length == 1)
                    {
                        ((NumericUpDown)nControls[0]).Value = Convert.ToInt16(HtaDevice.dicHTABell[i].sActionMS == "-1" ? "0" : Convert.ToInt16(HtaDevice.dicHTABell[i].sActionMS).ToString());
                    }
                    // The day flags are shown only for rows with a time. Rows without a time show
                    // all seven days unchecked, whatever iW1 to iW7 hold.
                    if (((CheckBox)cbControls[0]).Checked)
                    {
                        doShowBellWeek(j, i);
                    }
                    else
                    {
                        doClearBellWeek(j, i);
                    }

                    j = j + 1;
                }

            }
            catch
            {

            }
        }
        #endregion

        #region 清除
        /// <summary>
        /// Unchecks the seven day boxes "cbbell" + row + 1 to 7 of one display row. Boxes that are
        /// not found are skipped.
        /// </summary>
        private void doClearBellWeek(int ishowidx, int ibellidx)
        {
            Control[] cbControls1 = this.Controls.Find("cbbell" + ishowidx + "1", true);
            if (cbControls1.Length == 1)
            {
                ((CheckBox)cbControls1[0]).Checked = false;
            }
            Control[] cbControls2 = this.Controls.Find("cbbell" + ishowidx + "2", true);
            if (cbControls2.Length == 1)
            {
                ((CheckBox)cbControls2[0]).Checked = false;
            }
            Control[] cbControls3 = this.Controls.Find("cbbell" + ishowidx + "3", true);
            if (cbControls3.Length == 1)
            {
                ((CheckBox)cbControls3[0]).Checked = false;
            }
            Control[] cbControls4 = this.Controls.Find("cbbell" + ishowidx + "4", true);
            if (cbControls4.Length == 1)
            {
                ((CheckBox)cbControls4[0]).Checked = false;
            }
            Control[] cbControls5 = this.Controls.Find("cbbell" + ishowidx + "5", true);
            if (cbControls5.Length == 1)
            {
                ((CheckBox)cbControls5[0]).Checked = false;
            }
            Control[] cbControls6 = this.Controls.Find("cbbell" + ishowidx + "6", true);
            if (cbControls6.Length == 1)
            {
                ((CheckBox)cbControls6[0]).Checked = false;
            }
            Control[] cbControls7 = this.Controls.Find("cbbell" + ishowidx + "7", true);
            if (cbControls7.Length == 1)
            {
                ((CheckBox)cbControls7[0]).Checked = false;
            }
        }
        /// <summary>
        /// Sets each of the seven day boxes of display row ishowidx from dicHTABell entry ibellidx.
        /// Only the value 1 checks a box, so 0 or any other value leaves it unchecked.
        /// </summary>
        private void doShowBellWeek(int ishowidx, int ibellidx)
        {
            Control[] cbControls1 = this.Controls.Find("cbbell" + ishowidx + "1", true);
            if (cbControls1.Length == 1)
            {
                ((CheckBox)cbControls1[0]).Checked = HtaDevice.dicHTABell[ibellidx].iW1 == 1;
            }
            Control[] cbControls2 = this.Controls.Find("cbbell" + ishowidx + "2", true);
            if (cbControls2.Length == 1)
            {
                ((CheckBox)cbControls2[0]).Checked = HtaDevice.dicHTABell[ibellidx].iW2 == 1;
            }
            Control[] cbControls3 = this.Controls.Find("cbbell" + ishowidx + "3", true);
            if (cbControls3.Length == 1)
            {
                ((CheckBox)cbControls3[0]).Checked = HtaDevice.dicHTABell[ibellidx].iW3 == 1;
            }
            Control[] cbControls4 = this.Controls.Find("cbbell" + ishowidx + "4", true);
            if (cbControls4.Length == 1)
            {
                ((CheckBox)cbControls4[0]).Checked = HtaDevice.dicHTABell[ibellidx].iW4 == 1;
            }
            Control[] cbControls5 = this.Controls.Find("cbbell" + ishowidx + "5", true);
            if (cbControls5.Length == 1)
            {
                ((CheckBox)cbControls5[0]).Checked = HtaDevice.dicHTABell[ibellidx].iW5 == 1;
            }
            Control[] cbControls6 = this.Controls.Find("cbbell" + ishowidx + "6", true);
            if (cbControls6.Length == 1)
            {
                ((CheckBox)cbControls6[0]).Checked = HtaDevice.dicHTABell[ibellidx].iW6 == 1;
            }
            Control[] cbControls7 = this.Controls.Find("cbbell" + ishowidx + "7", true);
            if (cbControls7.Length == 1)
            {
                ((CheckBox)cbControls7[0]).Checked = HtaDevice.dicHTABell[ibellidx].iW7 == 1;
            }
        }
        #endregion

        #endregion

        #region "讀取設備資訊"
        /// <summary>
        /// Reads the device's communication setting block and lists its fields in FunctionDataGrid.
        /// It also keeps the raw reply in _eeContinue and hands it to
        /// _IAddToDatabase.SetEE_Continue for the current device profile.
        /// </summary>
        private void tsbGetInfo_Click(object sender, EventArgs e)
        {
            if (_DeviceProfile == null) return;
            HDLanguageResource.XmlHashtable = HDLanguageResource.ReadResource("Forms", "UI");
            byte[] abyData = new byte[256];
            // The reply buffer is zeroed so any bytes beyond the received length read as 0.
            CommMsg.FillMemory(abyData, abyData.Length, 0);
            int iReceiveLen = 0;
            int iResult = -1;
            setDeviceComm();
            byte[] abyParamter = new byte[10];
            int nOpenResult = -1;
            uint nHandle = 0;
            // The handle from doOpenChannel is stored in clDeviceInfo, which doUniCommnad receives
            // with the command.
            nOpenResult = lnkComm.doOpenChannel(clDeviceInfo.Address, clDeviceInfo.AddressExt, ref nHandle);
            clDeviceInfo.CommHandle = nHandle;
            int iCmd = lnkComm.doUniCommnad(clDeviceInfo, Cmd.EM_PH2001_FUNCTION_COMMUNICATION_SETTING, abyParamter, 1, abyData, ref iReceiveLen, ref iResult);
            if (iCmd == 0)
            {
                // _eeContinue is resized to the exact reply length, so it holds only the received
                // bytes.
                Array.Resize(ref _eeContinue, iReceiveLen);
                Array.Copy(abyData, 0, _eeContinue, 0, iReceiveLen);
                objUni.doGET_INFO2001(abyData, ref iResult);
                // The parsed fields are sorted by key so the grid lists them in key order.
                Dictionary<string, string> d = objUni.dicSYS01.OrderBy(o => o.Key).ToDictionary(p => p.Key, p => p.Value);
                DataTable dt = GetFunCollectTable();
                foreach (KeyValuePair<string, string> pair in d)
                {
                    DataRow row = dt.NewRow();
                    // The first four characters of each key are read as hexadecimal. For example,
                    // a key starting "001A" gives ID 26. GetFunCollectTable types the column as
                    // string, so the value is stored as "26".
                    row["ID"] = System.Convert.ToInt16(pair.Key.Substring(0, 4), 16);
                    // The label is a localized text looked up under a fixed prefix plus the key
                    // without its first two characters.
                    row["FunText"] = CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_ucUni_FunC2001_" + pair.Key.Substring(2));
                    row["FunData"] = pair.Value;
                    dt.Rows.Add(row);
                }
                FunctionDataGrid.DataSource = dt;
                _IAddToDatabase.SetEE_Continue(_DeviceProfile.DeviceProfile, _eeContinue);
            }
            else
            {
                // On a failed command the channel is closed before returning, and the message
                // shows the error code from doUniCommnad.
                lnkComm.doCloseChannel(nHandle);
                CommMsg.Myinformation(string.Format("{0}, {1}", CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E003"), iCmd.ToString()));
                return;
            }
            lnkComm.doCloseChannel(nHandle);
            CommMsg.Myinformation(HDLanguageResource.GetControlText(Name, "uc68E006", "Read OK"));
        }
        /// <summary>
        /// Builds the empty three-column table that tsbGetInfo_Click fills with one row per parsed
        /// field. All three columns hold strings.
        /// </summary>
        private static DataTable GetFunCollectTable()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("ID", typeof(string));
            dt.Columns.Add("FunText", typeof(string));
            dt.Columns.Add("FunData", typeof(string));
            return dt;
        }
        #endregion

        #region "讀取時間表"
        /// <summary>
        /// Reads the shift, bell and attendance tables from the device with a wait cursor shown,
        /// then reports success or failure. On failure, doGetShift does not report which command
        /// failed, so the message carries an empty code.
        /// </summary>
        private void tsbGetTime_Click(object sender, EventArgs e)
        {
            // Focus is taken away from any editing control before the read replaces the values
            // shown.
            Focus();
            if (_DeviceProfile == null) return;
            HDLanguageResource.XmlHashtable = HDLanguageResource.ReadResource("Forms", "UI");
            this.Cursor = Cursors.WaitCursor;
            if (doGetShift())
            {
                CommMsg.Myinformation(HDLanguageResource.GetControlText(Name, "uc68E006", "Read OK"));
            }
            else
            {
                CommMsg.Myinformation(string.Format("{0}, {1}", CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E003"), ""));
            }
            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Reads 32 time-zone entries and 32 shift entries one command at a time, then the
        /// attendance parameters. It returns false on any failure. The 32 indexes match the four
        /// pages of eight rows used by the show and save methods. On success the current pages are
        /// redrawn from the dictionaries, which replaces any unsaved edits on screen.
        /// </summary>
        private bool doGetShift()
        {
            bool bRe = true;
            byte[] abyData = new byte[256];
            CommMsg.FillMemory(abyData, abyData.Length, 0);
            int iReceiveLen = 0;
            int iResult = -1;
            setDeviceComm();
            byte[] abyParamter = new byte[10];
            int iCmd;
            int nOpenResult = -1;
            uint nHandle = 0;
            nOpenResult = lnkComm.doOpenChannel(clDeviceInfo.Address, clDeviceInfo.AddressExt, ref nHandle);
            // If the channel does not open, no command is sent and no close is needed.
            if (nOpenResult != 0)
            {
                bRe = false;
                return bRe;
            }
            clDeviceInfo.CommHandle = nHandle;
            // A failed time-zone read sets the result to false and breaks out of this loop. The
            // shift loop and the parameter read still run afterwards.
            for (int index = 1; index <= 32; index++)
            {
                // Only the first two bytes of the four-byte index are sent. On a little-endian
                // machine, index 5 goes out as 05 00.
                abyParamter = BitConverter.GetBytes(index);
                iCmd = lnkComm.doUniCommnad(clDeviceInfo, Cmd.EM_PH2502_TIME_ZONE_SETTINGS, abyParamter, 2, abyData, ref iReceiveLen, ref iResult);
                if (iCmd == 0)
                {
                    HtaDevice.doREADSIRENTABLE2502(abyData, iReceiveLen, index, ref iResult);
                }
                else
                {
                    bRe = false;
                    break;
                }
            }
            for (int index = 1; index <= 32; index++)
            {
                abyParamter = BitConverter.GetBytes(index);
                iCmd = lnkComm.doUniCommnad(clDeviceInfo, Cmd.EM_PH250C_SHIFT_SETTINGS, abyParamter, 2, abyData, ref iReceiveLen, ref iResult);
                if (iCmd == 0)
                {
                    HtaDevice.doREADSHIFTTABLE2507(abyData, iReceiveLen, index, ref iResult);
                }
                else
                {
                    bRe = false;
                    break;
                }
            }
            // This command reuses the parameter bytes left from the last loop iteration, sending
            // one byte.
            iCmd = lnkComm.doUniCommnad(clDeviceInfo, Cmd.EM_PH2509_TIME_ATTENDANCE_PARAMETERS, abyParamter, 1, abyData, ref iReceiveLen, ref iResult);
            if (iCmd == 0)
            {
                HtaDevice.doGET_TAPARAM2509(abyData, iReceiveLen, ref iResult);
                // The raw attendance reply is kept in _eeAnti, trimmed to the received length.
                Array.Resize(ref _eeAnti, iReceiveLen);
                Array.Copy(abyData, 0, _eeAnti, 0, iReceiveLen);
                // The two combo boxes take their positions from dicTaParam entries "0011-1" and
                // "0012-1". A missing key or out-of-range index throws out of this method.
                AntiPassbackFirstCombo.SelectedIndex = Convert.ToInt16(HtaDevice.dicTaParam["0011-1"]);
                AntiPassbackSecondCombo.SelectedIndex = Convert.ToInt16(HtaDevice.dicTaParam["0012-1"]);
            }
            else
            {
                lnkComm.doCloseChannel(nHandle);
                bRe = false;
                return bRe;
            }
            // The tables are redrawn only after the channel is closed and all reads have been
            // attempted. This happens even when a loop failed, in which case the method still
            // returns false.
            lnkComm.doCloseChannel(nHandle);
            label10.Focus();
            doShowShift(idxshift);
            doShowBell(idxbell);
            return bRe;
        }
        #endregion

        #region "門控IO狀態"
        /// <summary>
        /// Reads the door sensor status and shows it as one localized message built from six status
        /// texts. Nothing is kept for later use. The channel is closed on both the success and
        /// failure paths.
        /// </summary>
        private void tsbGetDoorIOStatus_Click(object sender, EventArgs e)
        {
            if (_DeviceProfile == null) return;
            HDLanguageResource.XmlHashtable = HDLanguageResource.ReadResource("Forms", "UI");
            byte[] abyData = new byte[256];
            CommMsg.FillMemory(abyData, abyData.Length, 0);
            string strResult = string.Empty;
            int iReceiveLen = 0;
            int iResult = -1;
            setDeviceComm();
            byte[] abyParamter = new byte[10];
            int iOpenResult = -1;
            uint nHandle = 0;
            iOpenResult = lnkComm.doOpenChannel(clDeviceInfo.Address, clDeviceInfo.AddressExt, ref nHandle);
            clDeviceInfo.CommHandle = nHandle;
            // The reply is parsed by RacDevice.doGET_DOORSEN2105, and the texts below are taken
            // from its first door entry, stUniDoorStatus[0].
            int iCmd = lnkComm.doUniCommnad(clDeviceInfo, Cmd.EM_PH2105_DOOR_SENSOR_STATUS, abyParamter, 1, abyData, ref iReceiveLen, ref iResult);
            if (iCmd == 0)
            {
                RacDevice.doGET_DOORSEN2105(abyData, ref iResult);
                string strOpne = HDLanguageResource.GetControlText(Name, "RAC003", "Action");
                string strClose = HDLanguageResource.GetControlText(Name, "RAC004", "Inaction");
                string strActionOn = CommMsg.GetUniqueText("APP_Access_Class_AttendStatus_Text_Control_00");
                string strActionOff = CommMsg.GetUniqueText("APP_Access_Class_EventCode_Text_Control_262");
                string strOtherOn = CommMsg.GetUniqueText("APP_Access_Class_EventCode_Text_Control_265");
                string strOtherOff = HDLanguageResource.GetControlText(Name, "ucHAC100_2105", "1");
                string strOtherOffCase = HDLanguageResource.GetControlText(Name, "ucHAC100_2105_1", "1");
                string strOtherOffRelay = HDLanguageResource.GetControlText(Name, "ucHAC100_2105_2", "1");
                string strOtherOffAlarm = HDLanguageResource.GetControlText(Name, "ucHAC100_2105_3", "1");
                // Each entry fills one placeholder, {0} to {5}, of the format text, so the order
                // of this array matters. Five fields choose between two texts by whether they are
                // 0. The force field chooses among three: 0, 1, or any other value.
                string[] strVerbs = {
                                        RacDevice.stUniDoorStatus[0].iStatusPush == 0 ? strActionOn : strOpne,
                                        RacDevice.stUniDoorStatus[0].iStatusDoor == 0 ? strOtherOn : strActionOff,
                                        RacDevice.stUniDoorStatus[0].iStatusCase == 0 ? strActionOn : strOtherOff,
                                        RacDevice.stUniDoorStatus[0].iStatusRelay== 0 ? strOtherOffAlarm : strOtherOffRelay,
                                        RacDevice.stUniDoorStatus[0].iStatusAlarm== 0 ? strActionOn : strOtherOffCase,
                                        RacDevice.stUniDoorStatus[0].iStatusforce == 0 ? strActionOn : RacDevice.stUniDoorStatus[0].iStatusforce == 1 ? CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_UniDoorForce_1") : CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_UniDoorForce_2")
                                    };
                strResult += string.Format(CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_UniRAC002"), strVerbs);
            }
            else
            {
                // On failure the result is replaced by a localized failure text and the command's
                // error code.
                strResult = string.Format("{0}, {1}", HDLanguageResource.GetControlText(Name, "uc68E003", "Failure"), iCmd.ToString());
            }
            lnkComm.doCloseChannel(nHandle);
            CommMsg.Myinformation(strResult);
        }
        #endregion

        #region "設定時間表"
        /// <summary>
        /// Writes the schedule to the device through tsbSetShift_Click_1, whose boolean result
        /// selects the success or failure message. A wait cursor is shown while it runs.
        /// </summary>
        private void tsbSetTime_Click(object sender, EventArgs e)
        {
            this.Focus();
            if (_DeviceProfile == null) return;
            HDLanguageResource.XmlHashtable = HDLanguageResource.ReadResource("Forms", "UI");
            this.Cursor = Cursors.WaitCursor;
            // The same sender and event arguments are passed on, and the returned bool is the only
            // success signal used here.
            if (this.tsbSetShift_Click_1(sender, e))
            {
                CommMsg.Myinformation(HDLanguageResource.GetControlText(Name, "uc68E004", "OK"));
            }
            else
            {
                CommMsg.Myinformation(string.Format("{0}, {1}", CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E005"), ""));
            }
            this.Cursor = Cursors.Default;
        }
        #endregion
    }
}
