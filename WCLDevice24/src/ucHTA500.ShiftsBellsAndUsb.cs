/*
 * Keeps the HTA-500 screen's bell and shift tables in obj510.dicHTABell and obj510.dicHTAShift,
 * shows them four pages of eight rows at a time, sends them to the terminal, and moves data
 * between the terminal and files in the USB folder. Editing works on row controls named by row
 * number, which Find looks up, and a page's rows are written back into the tables under the old
 * page index before another page is shown. The upload first flushes the visible pages, then sends
 * daylight saving, every bell and every shift over one opened channel, and stops at the first
 * refusal. The USB page writes granted cards or the stored parameter blocks to files. It also
 * reads swipe and user records back from files and stores them in the database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using BusinessObjectAccess;
using ClassLibraryGroup.AuthDownload;
using System.Windows.Forms;
using CommLibrary;
using EvbeVex;
using MultiLanguage;
using SDKLibrary;

namespace WCLDevice24
{
    /// <summary>
    /// The HTA-500 screen's stored blocks, its link parameters, progress reset, the bell and shift
    /// pages (eight rows each of 32 entries: cbBell{n}/mBell{n}/nBell{n}/pbell{n}/cbbell{n}{day},
    /// cbShift{n}/mShift{n}/txtShift{n}/pshift{n}), their upload, and the USB file page's choices.
    /// </summary>
    public partial class ucHTA500
    {
        /// <summary>
        /// Parameter blocks written back to back, in the order _eeData, _eeBell, _eeShift,
        /// _eeTimeCal, _eeDaySave, as the Device Parameter USB file; at these sizes the file is 128
        /// + 72 × 3 + 64 = 408 bytes.
        /// </summary>
        byte[] _eeBell = new byte[72];
        byte[] _eeShift = new byte[72];
        byte[] _eeData = new byte[128];
        byte[] _eeTimeCal = new byte[72];
        protected byte[] _eeDaySave = new byte[64];
        /// <summary>The display option's first check comes from loading the settings: no notice then.</summary>
        bool m_bIsFirstTime = true;

        /// <summary>Address, port (or baud rate) and node of the selected terminal.</summary>
        private void TryGetParameters(ref string outIP, ref int outPort, ref int outNode)
        {
            outIP = _DeviceProfile.DeviceProfile.Deploydevice_ip;
            try
            {
                // Connection type "0" takes the IP port and any other type takes the baud rate;
                // text that is not a number throws and lands in the catch.
                outPort = Convert.ToInt32(_DeviceProfile.DeviceProfile.Deployconntype == "0" ? _DeviceProfile.DeviceProfile.Ip_port : _DeviceProfile.DeviceProfile.Baudrate);
            }
            catch
            {
                // The fallback value follows the same connection-type test, so an unreadable IP
                // port becomes 4660 and an unreadable baud rate 19200.
                outPort = _DeviceProfile.DeviceProfile.Deployconntype == "0" ? 4660 : 19200;
            }
            outNode = _DeviceProfile.DeviceProfile.Deploydevice_no;
        }

        /// <summary>
        /// Runs after every shift/bell upload, whether it succeeded or failed, so the next upload
        /// starts from empty bars.
        /// </summary>
        private void resetProgress()
        {
            progressBar1.Value = progressBar1.Minimum;
            progressBar2.Value = progressBar2.Minimum;
            toolStripProgressBar1.Value = toolStripProgressBar1.Minimum;
        }

        /// <summary>
        /// Searches nested controls too; gives null when no control has the name, when more than
        /// one has it, or when the one found is not a T, so callers skip rows whose controls are
        /// absent.
        /// </summary>
        private T Find<T>(string inName) where T : Control
        {
            Control[] c = this.Controls.Find(inName, true);
            return c.Length == 1 ? c[0] as T : null;
        }

        #region 班次 / 響鈴 rows
        /// <summary>
        /// The row number is the rest of the sender's name, so a box named cbShift3 works on
        /// pshift3 and mShift3; unticking also blanks that row's name text.
        /// </summary>
        private void cbShift1_CheckedChanged(object sender, EventArgs e)
        {
            string n = ((CheckBox)sender).Name.Replace("cbShift", "");
            RowChecked((CheckBox)sender, Find<Panel>("pshift" + n), Find<MaskedTextBox>("mShift" + n));
            if (!((CheckBox)sender).Checked && Find<TextBox>("txtShift" + n) != null)
                Find<TextBox>("txtShift" + n).Text = "";
        }

        /// <summary>
        /// Same row lookup as the shift boxes; unticking a bell row also sets its length back to 0.
        /// </summary>
        private void cbBell1_CheckedChanged(object sender, EventArgs e)
        {
            string n = ((CheckBox)sender).Name.Replace("cbBell", "");
            RowChecked((CheckBox)sender, Find<Panel>("pbell" + n), Find<MaskedTextBox>("mBell" + n));
            if (!((CheckBox)sender).Checked && Find<NumericUpDown>("nBell" + n) != null)
                Find<NumericUpDown>("nBell" + n).Value = 0;
        }

        /// <summary>A ticked row is editable and gets a time ("0000" when none); an unticked one is blank.</summary>
        private static void RowChecked(CheckBox inBox, Panel ioRow, MaskedTextBox ioTime)
        {
            // If the row panel or the time box is missing, nothing is changed, not even the
            // panel's Enabled state.
            if (ioRow == null || ioTime == null) return;
            ioRow.Enabled = inBox.Checked;
            if (!inBox.Checked)
                ioTime.Text = "";
            else if (ioTime.Text.Replace(":", "").Trim().Length == 0)
                ioTime.Text = "0000";
        }

        /// <summary>
        /// Page buttons 1 to 4 select page indexes 0 to 3, which cover table keys 1-8, 9-16, 17-24
        /// and 25-32.
        /// </summary>
        private void btnShift_1_Click(object sender, EventArgs e) { ShiftPage(0); }
        private void btnShift_2_Click(object sender, EventArgs e) { ShiftPage(1); }
        private void btnShift_3_Click(object sender, EventArgs e) { ShiftPage(2); }
        private void btnShift_4_Click(object sender, EventArgs e) { ShiftPage(3); }
        private void btnBell_1_Click(object sender, EventArgs e) { BellPage(0); }
        private void btnBell_2_Click(object sender, EventArgs e) { BellPage(1); }
        private void btnBell_3_Click(object sender, EventArgs e) { BellPage(2); }
        private void btnBell_4_Click(object sender, EventArgs e) { BellPage(3); }

        /// <summary>The rows shown go back to the table under the page left, then the page is shown.</summary>
        private void ShiftPage(int inIdx)
        {
            // The save must use the old index before it changes; saving after the change would
            // file the visible rows under the new page's keys and overwrite them.
            doSaveShift(idxshift);
            idxshift = inIdx;
            doShowShift(idxshift);
        }

        private void BellPage(int inIdx)
        {
            doSaveBell(idxbell);
            idxbell = inIdx;
            doShowBell(idxbell);
        }

        /// <summary>Shift page idx holds entries idx*8+1 to idx*8+8; a blank time is kept as "FFFF" (unused).</summary>
        private void doSaveShift(int idx)
        {
            for (int j = 1; j <= 8; j++)
            {
                // Key is the table entry number: page index 1, row 3 gives 1 × 8 + 3 = 11.
                int key = idx * 8 + j;
                strUniShift s;
                // An entry not yet in the table starts from the default that TryGetValue gives,
                // with shift code "00".
                if (!obj510.dicHTAShift.TryGetValue(key, out s)) s.sShiftCode = "00";
                MaskedTextBox m = Find<MaskedTextBox>("mShift" + j);
                if (m != null)
                {
                    // The mask's colon is dropped, so "08:30" is kept as "0830"; a blank time
                    // becomes "FFFF", the value the show and upload code read as unused.
                    s.sActionTime = m.Text.Replace(":", "").Trim();
                    if (s.sActionTime.Length == 0) s.sActionTime = "FFFF";
                }
                TextBox t = Find<TextBox>("txtShift" + j);
                if (t != null) s.sDisplay = t.Text.Trim();
                obj510.dicHTAShift[key] = s;
            }
        }

        private void doShowShift(int idx)
        {
            for (int j = 1; j <= 8; j++)
            {
                int key = idx * 8 + j;
                strUniShift s;
                // A key missing from the table is shown as an unused row.
                if (!obj510.dicHTAShift.TryGetValue(key, out s)) s.sActionTime = "FFFF";
                // A row counts as used only when its time is neither empty nor "FFFF"; an unused
                // row gets a blank time, an unticked box and a disabled panel.
                bool bUsed = !string.IsNullOrEmpty(s.sActionTime) && s.sActionTime != "FFFF";
                CheckBox cb = Find<CheckBox>("cbShift" + j);
                MaskedTextBox m = Find<MaskedTextBox>("mShift" + j);
                TextBox t = Find<TextBox>("txtShift" + j);
                if (m != null) m.Text = bUsed ? s.sActionTime : "";
                if (t != null) t.Text = (s.sDisplay ?? "").Trim();
                // The box caption shows the entry number, such as 11 for the third row of the
                // second page.
                if (cb != null) { cb.Text = key.ToString(); cb.Checked = bUsed; }
                Panel p = Find<Panel>("pshift" + j);
                if (p != null) p.Enabled = bUsed;
            }
        }

        /// <summary>Bell page idx as the shift page; the length in nBell, the weekdays in cbbell{row}{1-7}.</summary>
        private void doSaveBell(int idx)
        {
            for (int j = 1; j <= 8; j++)
            {
                int key = idx * 8 + j;
                strUniBell b;
                // Unlike the shift save, a missing key is not marked "FFFF" here; the time is set
                // only when the row's time box exists.
                obj510.dicHTABell.TryGetValue(key, out b);
                MaskedTextBox m = Find<MaskedTextBox>("mBell" + j);
                if (m != null)
                {
                    b.sActionTime = m.Text.Replace(":", "").Trim();
                    if (b.sActionTime.Length == 0) b.sActionTime = "FFFF";
                }
                NumericUpDown n = Find<NumericUpDown>("nBell" + j);
                // The length box value is stored as whole-number text, so 75 becomes "75".
                if (n != null) b.sActionMS = Convert.ToInt32(n.Value).ToString();
                int[] w = new int[7];
                for (int d = 1; d <= 7; d++)
                {
                    // The weekday box name is row then day, so row 3's seventh day is cbbell37;
                    // each ticked day is stored as 1 and each unticked one as 0.
                    CheckBox c = Find<CheckBox>("cbbell" + j + d);
                    w[d - 1] = c != null && c.Checked ? 1 : 0;
                }
                b.iW1 = w[0]; b.iW2 = w[1]; b.iW3 = w[2]; b.iW4 = w[3]; b.iW5 = w[4]; b.iW6 = w[5]; b.iW7 = w[6];
                obj510.dicHTABell[key] = b;
            }
        }

        private void doShowBell(int idx)
        {
            for (int j = 1; j <= 8; j++)
            {
                int key = idx * 8 + j;
                strUniBell b;
                if (!obj510.dicHTABell.TryGetValue(key, out b)) b.sActionTime = "FFFF";
                bool bUsed = !string.IsNullOrEmpty(b.sActionTime) && b.sActionTime != "FFFF";
                MaskedTextBox m = Find<MaskedTextBox>("mBell" + j);
                if (m != null) m.Text = bUsed ? b.sActionTime : "";
                NumericUpDown n = Find<NumericUpDown>("nBell" + j);
                int ms;
                // A stored length that does not parse or falls outside the box's Minimum to
                // Maximum range is shown as 0 rather than throwing.
                if (n != null) n.Value = int.TryParse(b.sActionMS, out ms) && ms >= n.Minimum && ms <= n.Maximum ? ms : 0;
                int[] w = { b.iW1, b.iW2, b.iW3, b.iW4, b.iW5, b.iW6, b.iW7 };
                for (int d = 1; d <= 7; d++)
                {
                    CheckBox c = Find<CheckBox>("cbbell" + j + d);
                    // Weekdays are ticked only on a used row and only where the stored flag is
                    // exactly 1.
                    if (c != null) c.Checked = bUsed && w[d - 1] == 1;
                }
                CheckBox cb = Find<CheckBox>("cbBell" + j);
                if (cb != null) { cb.Text = key.ToString(); cb.Checked = bUsed; }
                Panel p = Find<Panel>("pbell" + j);
                if (p != null) p.Enabled = bUsed;
            }
        }
        #endregion

        #region 班次 / 響鈴 upload
        private void tsbSetShift_Click(object sender, EventArgs e)
        {
            base.Focus();
            if (_DeviceProfile == null)
                return;
            // Success shows the OK text; failure shows the generic failure text followed by an
            // empty detail.
            if (tsbSetShift_Click_1(sender, e))
                CommMsg.Myinformation(HDLanguageResource.GetControlText(Name, "uc68E004", "OK"));
            else
                CommMsg.Myinformation($"{CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E005")}, {""}");
            resetProgress();
        }

        /// <summary>
        /// Sends the tab's daylight saving (2503), every bell (2500: number, 00, time, length as hhmm
        /// or FFFF, seven weekday bytes) and every shift (2505: number, time, 16-byte name) of the
        /// tables; false at the first refusal.
        /// </summary>
        private bool tsbSetShift_Click_1(object sender, EventArgs e)
        {
            // The visible pages are written back first, so edits made since the last page change
            // are part of the upload.
            doSaveShift(idxshift);
            doSaveBell(idxbell);
            doBuildDaySave();
            byte[] rdata = new byte[256];
            int rLength = 0, funcode = -1;
            setDeviceComm();
            uint handle = 0;
            // If the channel does not open, nothing is sent and the call reports failure; once it
            // is open, the finally block closes it on every path.
            if (lnkComm.doOpenChannel(clDeviceInfo.Address, clDeviceInfo.AddressExt, ref handle) != 0)
                return false;
            clDeviceInfo.CommHandle = handle;
            // == binds tighter than &, so GB2312 is used only when bdlUsernameByOS is true and the
            // language is "ZH-CHS"; every other case uses Big5.
            Encoding enc = Encoding.GetEncoding(clHamsConfig.bdlUsernameByOS & clHamsInfo.pLanguage == "ZH-CHS" ? "gb2312" : "big5");
            try
            {
                // A refused daylight-saving send stops the upload before any bell or shift is
                // sent.
                if (!doSendDaySave())
                    return false;
                foreach (var item in obj510.dicHTABell)
                {
                    int ms;
                    // The length is written as two decimal fields, value / 60 then value % 60: 75
                    // gives "01" + "15" = "0115"; text that is not a number, or a negative value,
                    // gives "FFFF".
                    string sLen = !int.TryParse(item.Value.sActionMS, out ms) || ms < 0 ? "FFFF" : (ms / 60).ToString("00") + (ms % 60).ToString("00");
                    // The record is 13 bytes: key as one hex byte (11 → "0B"), a zero byte, the
                    // four-digit time, the two-byte length and one byte per weekday flag.
                    string hex = item.Key.ToString("X2") + "00" + (item.Value.sActionTime ?? "FFFF").PadLeft(4, '0') + sLen
                        + item.Value.iW1.ToString("X2") + item.Value.iW2.ToString("X2") + item.Value.iW3.ToString("X2") + item.Value.iW4.ToString("X2")
                        + item.Value.iW5.ToString("X2") + item.Value.iW6.ToString("X2") + item.Value.iW7.ToString("X2");
                    byte[] cmd = CommMsg.HexStrToBytes(hex);
                    // The non-short-circuit | checks both results, so the second byte of rdata is
                    // read even when the call itself returned an error; either one stops the
                    // upload.
                    if ((lnkComm.doUniCommnad(clDeviceInfo, UniCommandList.Cmd.CMD_SET_BELL_2500, cmd, cmd.Length, rdata, ref rLength, ref funcode) != 0) | (rdata[1] != 0))
                        return false;
                    // The bar is advanced only while it is below Maximum, so a long table cannot
                    // push Value past its range.
                    progressBar2.Value += (progressBar2.Value < progressBar2.Maximum) ? 1 : 0;
                }
                foreach (var item in obj510.dicHTAShift)
                {
                    byte[] name = new byte[16];
                    // The 16-byte name is filled with spaces (0x20), then the encoded name is
                    // copied over it; a name longer than 16 bytes is cut at byte 16.
                    for (int i = 0; i < name.Length; i++) name[i] = 0x20;
                    byte[] text = enc.GetBytes(item.Value.sDisplay ?? "");
                    Array.Copy(text, name, Math.Min(text.Length, name.Length));
                    // The shift record is 19 bytes: key byte, four-digit time, 16-byte name; the
                    // shift code is not part of it.
                    byte[] cmd = CommMsg.HexStrToBytes(item.Key.ToString("X2") + (item.Value.sActionTime ?? "FFFF").PadLeft(4, '0') + CommMsg.Bytes2HexStr(name, false));
                    if ((lnkComm.doUniCommnad(clDeviceInfo, UniCommandList.Cmd.ADDSHIFTTABLE, cmd, cmd.Length, rdata, ref rLength, ref funcode) != 0) | (rdata[1] != 0))
                        return false;
                    progressBar2.Value += (progressBar2.Value < progressBar2.Maximum) ? 1 : 0;
                }
            }
            catch
            {
                // Any exception, including an encoding or hex conversion error, reports failure;
                // the finally block still closes the channel.
                return false;
            }
            finally
            {
                lnkComm.doCloseChannel(handle);
            }
            return true;
        }
        #endregion

        #region USB 檔案
        /// <summary>Each choice's file box and button work only while it is chosen.</summary>
        private void rbUSB1_CheckedChanged(object sender, EventArgs e) { txtFile1.Enabled = btnUSB1.Enabled = rbUSB1.Checked; }
        /// <summary>
        /// The radio buttons and file boxes are paired as rbUSB3 → txtFile2, rbUSB4 → txtFile3 and
        /// rbUSB2 → txtFile4.
        /// </summary>
        private void rbUSB3_CheckedChanged(object sender, EventArgs e) { txtFile2.Enabled = btnUSB3.Enabled = rbUSB3.Checked; }
        private void rbUSB4_CheckedChanged(object sender, EventArgs e) { txtFile3.Enabled = btnUSB4.Enabled = rbUSB4.Checked; }
        private void rbUSB2_CheckedChanged(object sender, EventArgs e) { txtFile4.Enabled = btnUSB2.Enabled = rbUSB2.Checked; }

        /// <summary>
        /// Files written for the device may be new, so only the two files read from the device
        /// (txtFile3, txtFile4) must already exist.
        /// </summary>
        private void btnUSB1_Click(object sender, EventArgs e) { PickFile(txtFile1, false); }
        private void btnUSB3_Click(object sender, EventArgs e) { PickFile(txtFile2, false); }
        private void btnUSB4_Click(object sender, EventArgs e) { PickFile(txtFile3, true); }
        private void btnUSB2_Click(object sender, EventArgs e) { PickFile(txtFile4, true); }

        /// <summary>The file of a choice, in the USB folder: one to write (to the device) or one to read (from the device).</summary>
        private void PickFile(TextBox ioFile, bool inMustExist)
        {
            // USBFile("") creates the USB folder if needed and gives its path as the dialog's
            // starting folder.
            openFileDialog1.InitialDirectory = USBFile("");
            openFileDialog1.CheckFileExists = inMustExist;
            openFileDialog1.FileName = ioFile.Text;
            if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
                ioFile.Text = openFileDialog1.FileName;
        }

        /// <summary>
        /// 執行: the USB file transfers chosen (one in each group may be); a file holds records back
        /// to back as the Universal commands carry them. To the device: Access Authority, the cards
        /// granted to the terminal as 2201 records; Device Parameter, the blocks _eeData, _eeBell,
        /// _eeShift, _eeTimeCal, _eeDaySave. From the device: Card-Swiping Records, 2204 replies,
        /// saved to PubEvent as the monitor saves them; User Data, 2203 replies, each user stored
        /// as a fingerprint read.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            // Nothing happens without a selected terminal or without any choice ticked.
            if (_DeviceProfile == null || !(rbUSB1.Checked || rbUSB3.Checked || rbUSB4.Checked || rbUSB2.Checked))
                return;
            // The chosen transfers run in the order shown; the first exception skips the rest and
            // shows its message, while files already written stay as they are.
            try
            {
                if (rbUSB1.Checked)
                {
                    List<byte> file = new List<byte>();
                    // Each card granted to this terminal becomes one 2201 record, and the records
                    // are appended with no separator.
                    foreach (NormalCard card in new clGetDeviceAuthInfo { SDeviceType = _DeviceProfile.DeviceProfile.Devicetype_id }.doGetDeviceAuth(_DeviceProfile.DeviceProfile.Objid, true, 0, 0))
                        file.AddRange(obj510.doCMD_ADDCARD_2201(card, 4096));
                    File.WriteAllBytes(USBFile(txtFile1.Text), file.ToArray());
                }
                if (rbUSB3.Checked)
                {
                    List<byte> file = new List<byte>();
                    // The blocks are copied as they are held in memory, in the fixed order listed
                    // for the file.
                    foreach (byte[] block in new[] { _eeData, _eeBell, _eeShift, _eeTimeCal, _eeDaySave })
                        file.AddRange(block);
                    File.WriteAllBytes(USBFile(txtFile2.Text), file.ToArray());
                }
                if (rbUSB4.Checked)
                    ReadSwipes(File.ReadAllBytes(USBFile(txtFile3.Text)));
                if (rbUSB2.Checked)
                    ReadUsers(File.ReadAllBytes(USBFile(txtFile4.Text)));
                CommMsg.Myinformation(HDLanguageResource.GetControlText(Name, "uc68E004", "OK"));
            }
            catch (Exception ex)
            {
                CommMsg.Myinformation($"{CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E005")}, {ex.Message}");
            }
        }

        /// <summary>A file name of the USB page; one without a folder is in clHAMSConnection.HamsUSBPath.</summary>
        private static string USBFile(string inName)
        {
            // The folder is created on every call, so both the dialog and the file reads and
            // writes can rely on it existing.
            Directory.CreateDirectory(clHAMSConnection.HamsUSBPath);
            // A name picked in the dialog is a full path, which Path.Combine returns unchanged; a
            // bare name is placed in the USB folder.
            return Path.Combine(clHAMSConnection.HamsUSBPath, inName.Trim());
        }

        /// <summary>2204 replies: status, count, columns, then count × columns items (opcode, length, value).</summary>
        private void ReadSwipes(byte[] inData)
        {
            // Each reply needs at least its 3 header bytes; fewer remaining bytes end the loop.
            for (int at = 0; at + 3 <= inData.Length; )
            {
                int end = at + 3;
                // The item count is count × columns, so 2 × 3 = 6 items; each item is 2 header
                // bytes plus the length at end+1, so a length of 4 takes 6 bytes. Items stop when
                // fewer than 2 bytes remain.
                for (int i = 0; i < inData[at + 1] * inData[at + 2] && end + 2 <= inData.Length; i++)
                    end += 2 + inData[end + 1];
                // A reply cut short by the end of the file is passed on only up to the file's end.
                byte[] reply = new byte[Math.Min(end, inData.Length) - at];
                Array.Copy(inData, at, reply, 0, reply.Length);
                // The next reply starts where this one ended, at least 3 bytes further on, so the
                // loop always ends.
                at = end;
                clUniSwip[] swips = new clUniSwip[0];
                int err = 0;
                obj510.doREADTRANS2204(reply, ref swips, ref err);
                foreach (clUniSwip swip in swips)
                    if (swip != null)
                        SaveSwip(swip);
            }
        }

        /// <summary>One swipe to PubEvent of its year (CaldeVik.clSaveEvent), with the card's holder, from this terminal.</summary>
        private void SaveSwip(clUniSwip inSwip)
        {
            // A swipe with no card number is looked up and saved with an empty card.
            string card = inSwip.Cardno ?? "";
            // The card's holder comes from Card_Emp and emp rows whose IsDelete is '1', joined to
            // their department; a card with no such holder gives an empty set.
            DataSet dsEmp = op.ExecuteQuery("SELECT a.emp_ID, a.Emp_CName, b.code, b.Name, b.parentCode FROM emp AS a LEFT JOIN dept AS b ON a.dep_id = b.code " +
                "WHERE a.emp_id In (select emp_Id from Card_Emp where IsDelete='1' and card_id=?) AND a.IsDelete='1'", Operation.NewParameter("@card", card));
            ClassLibraryGroup.DeviceProfiles.DeviceProfile dev = _DeviceProfile.DeviceProfile;
            // Event type "01" saves the swipe's event code; any other type saves its card event
            // instead.
            string code = inSwip.Eventtype == "01" ? inSwip.Eventcode : inSwip.Cardevent;
            // Time and date are formatted as "HH:mm:ss" and "yyyy/MM/dd", and the terminal's name
            // and Objid fill the device fields.
            new CaldeVik.clSaveEvent().doSave(dsEmp, "", inSwip.Swipdate.ToString("HH:mm:ss"), "", code, card, dev.Deploydevicename,
                dev.Objid, dev.Deploydevicename, dev.Devicetype_id, dev.Objid, dev.Deploydevicename, inSwip.Swipdate.ToString("yyyy/MM/dd"), "1",
                inSwip.Shiftcode, inSwip.Inout, "", inSwip.Shiftcode, "", "", "", "", "");
        }

        /// <summary>2203 replies: status, count, then per user a 16-byte number, an item count and items (opcode, length low first, value).</summary>
        private void ReadUsers(byte[] inData)
        {
            for (int at = 0; at + 2 <= inData.Length; )
            {
                // Each reply's second byte is its user count; a count of 0 just moves past the 2
                // header bytes.
                int count = inData[at + 1];
                at += 2;
                for (int i = 0; i < count && at + 17 <= inData.Length; i++)
                {
                    int end = at + 17;
                    // The item count is the byte after the 16-byte number; each item is 3 header
                    // bytes plus a length of low + 256 × high, so 0x10, 0x02 gives 16 + 512 = 528
                    // bytes.
                    for (int j = 0; j < inData[at + 16] && end + 3 <= inData.Length; j++)
                        end += 3 + inData[end + 1] + 256 * inData[end + 2];
                    end = Math.Min(end, inData.Length);
                    byte[] user = new byte[2 + end - at];
                    // Each user is wrapped as a one-user reply, a status byte of 0 and a count of
                    // 1 ahead of its bytes, before it goes to doInsetFP500.
                    user[1] = 1;
                    Array.Copy(inData, at, user, 2, end - at);
                    doInsetFP500(user);
                    at = end;
                }
            }
        }
        #endregion
    }
}
