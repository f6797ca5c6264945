/*
 * Shows and edits a fingerprint reader's settings: compare mode, voice language and node ID, plus
 * Mifare card options that the shown code packs into bytes but never sends. The constructor stores
 * the device profile and hides controls by device type, and Load translates the captions and fills
 * the controls from the FPReader row whose key is the profile's Deployconntype. tsRead_Click and
 * tsSet_Click each look up the reader's address in that row, open a channel through lnkComm,
 * exchange command bytes, and close the channel after every outcome. tsSet_Click then writes the
 * chosen values back to the database and runs the authority check.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ClassLibraryGroup.DeviceProfiles;
using SDKLibrary.CommunicateTools;
using SDKLibrary;
using CommLibrary;
using BusinessObjectAccess;


namespace SyviDex.FPReader
{
    public partial class frmFPReaderParam : MultiLanguage.HDLanguageForm
    {
        /// <summary>
        /// InitializeComponent must run first because the device-type checks below hide controls it
        /// creates.
        /// </summary>
        public frmFPReaderParam(DeviceProfile aDeviceProfile)
        {
            InitializeComponent();
            myDeviceProfile = aDeviceProfile;
            // For this one type id the compare-mode group, the Read button and both version labels
            // are hidden. tsSet_Click also skips the compare-mode command for the same id, so a
            // mode is never sent for it.
            if (myDeviceProfile.Devicetype_id == "PXR-82MFVS")
            {
                gb0001.Visible = false;
                tsRead.Visible = false;
                lblShowVersion.Visible = false;
                lblVer.Visible = false;
            }
            else if (strPXR96.IndexOf(myDeviceProfile.Devicetype_id) > -1)
            {
                // strPXR96 is one comma-joined string and IndexOf does a substring search, so a
                // type id matches when its text appears anywhere in that list. Matching types keep
                // compare modes 2 to 4 but lose the first option.
                rb0001_1.Visible = false;
            }
        }

        /// <summary>
        /// op runs every SQL statement on this form, both the string-built ones and the
        /// parameterized one.
        /// </summary>
        BusinessObjectAccess.Operation op = new BusinessObjectAccess.Operation();
        SDKLibrary.CommunicateTools.LinkDeviceCommand lnkComm = new SDKLibrary.CommunicateTools.LinkDeviceCommand();
        /// <summary>
        /// Shared by both button handlers. Each click overwrites Address, AddressExt, Nodeid and
        /// CommHandle before use, so no value carries over between clicks.
        /// </summary>
        SDKLibrary.clDeviceCommunicationInfo clDeviceInfo = new SDKLibrary.clDeviceCommunicationInfo();
        /// <summary>
        /// The constructor replaces this with the caller's profile. Its Deployconntype is the
        /// FPReader_Pkey used in every query here.
        /// </summary>
        DeviceProfile myDeviceProfile = new DeviceProfile();

        /// <summary>
        /// Searched with IndexOf in the constructor, so entries only need to appear as text inside
        /// this string.
        /// </summary>
        private string strPXR96 = "PXR-96MFSK,PXR-96EFSK,PXR-96MFSKL,PXR-96EFSKL";

        #region FPReader設定參數

        /// <summary>
        /// Sets all visible text from the language tables first, then fills the controls from the
        /// database. The device is never contacted until Read or Set is clicked.
        /// </summary>
        private void frmFPReaderParam_Load(object sender, EventArgs e)
        {
            //開啟多國語言翻譯 
            clToolStripText.doChange(this.toolStrip1, clHamsConfig.ShowToopStripText);
            this.Text = CommMsg.GetUniqueText("APP_Access_Class_UserPgm_Text_Control_502"); //指紋機參數
            this.tsRead.Text = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_fds010"); //讀取
            this.tsSet.Text = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_fds011"); //設定
            this.groupBox5.Text = CommMsg.GetUniqueText("APP_HTMS_Class_frmMain_Text_Control_tsmAttendDevice"); //對應主機門號


            gb0004.Text = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_0016H0"); //Mifare設定值

            rb0004_1.Text = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_0016H1"); //讀卡片的序號
            rb0004_2.Text = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_0016H2"); //讀卡片時使用KEYA的方式
            rb0004_3.Text = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_0016H3"); //讀卡片時使用KEYB的方式
            lb0004_4.Text = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_0016H4"); //卡號起始位數
            lb0004_5.Text = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_0016H5"); //取碼位數
            lb0004_6.Text = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_0016H6"); //讀卡片Block
            lb0004_7.Text = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_0016H7"); //KEYA/KEYB密碼
            ck0004_8.Text = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_0016H8"); //顯示密碼
            ck0004_9.Text = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_0016H9"); //卡號壓縮

            gb0001.Text = CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_frmFPReaderParam_gb0001");
            rb0001_1.Text = CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_frmFPReaderParam_gb0001_1");
            rb0001_2.Text = CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_frmFPReaderParam_gb0001_2");
            rb0001_3.Text = CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_frmFPReaderParam_gb0001_3");
            rb0001_4.Text = CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_frmFPReaderParam_gb0001_4");

            gb0002.Text = CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_frmFPReaderParam_gb0002");
            rb0002_1.Text = CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_frmFPReaderParam_gb0002_1");
            rb0002_2.Text = CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_frmFPReaderParam_gb0002_2");

            gb0003.Text = CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_frmFPReaderParam_gb0003");
            rb0003_1.Text = CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_frmFPReaderParam_rb0003_1");
            rb0003_2.Text = CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_frmFPReaderParam_rb0003_2");
            lb0003_4.Text = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_0016H7");  //KEYA/KEYB密碼
            lb0003_3.Text = CommMsg.GetUniqueText("APP_PelreVikV4_StringResource_String_STR_PelreVik_066");
            ck0003_5.Text = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_0016H8"); //顯示密碼
            lblVer.Text = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_f96011");//FPReader 版本
            // These three captions come from GetTextSTRINGS with short keys, while the rest use
            // GetUniqueText.
            gbPlaysound.Text = CommMsg.GetTextSTRINGS("STR_FP_Language");//語系播放
            rbPlaysound0.Text = CommMsg.GetTextSTRINGS("STR_FP_Language_cht"); //中文
            rbPlaysound1.Text = CommMsg.GetTextSTRINGS("STR_FP_Language_eng"); //英文

            // Values come only from the stored row. Nothing is taken from the device at load time.
            doLoadParamfromDB(myDeviceProfile.Deployconntype);

        }
        #endregion

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, for example
        /// a'b becomes a''b. A null value becomes an empty string.
        /// </summary>
        private static string doEscapeSql(string sValue)
        {
            return sValue == null ? "" : sValue.Replace("'", "''");
        }

        /// <summary>
        /// Reads the live settings from the device into the controls. Rows[0] assumes the FPReader
        /// row exists; with no match the indexer throws before any channel is opened.
        /// </summary>
        private void tsRead_Click(object sender, EventArgs e)
        {
            this.Focus();
            string strSql = "SELECT * FROM FPReader WHERE FPReader_Pkey='" + doEscapeSql(myDeviceProfile.Deployconntype) + "'";
            DataTable dtblTmp = op.ExecuteQueryDataTable(strSql);


            clDeviceInfo.Address = dtblTmp.Rows[0]["FPReader_IP"].ToString();
            clDeviceInfo.AddressExt = dtblTmp.Rows[0]["FPReader_IPPort"].ToString();
            // FPReader_No is parsed as text, so a non-numeric or NULL value throws here.
            clDeviceInfo.Nodeid = Convert.ToInt16(dtblTmp.Rows[0]["FPReader_No"].ToString());

            byte[] bySend = new byte[10];
            byte[] byRecd = new byte[255];
            uint lnk = 0;
            int iActX = 3000;
            int len = 0;
            int iRet = 0;

            int err = 0;
            // An address of exactly "HID" gets a suffix before the channel opens. Any other
            // address is passed as stored, along with the port from AddressExt.
            err = lnkComm.doOpenChannel(clDeviceInfo.Address + (clDeviceInfo.Address == "HID" ? ":HTA-500" : ""), clDeviceInfo.AddressExt, ref lnk);

            if (err == 0)
            {
                // Stores the handle so the commands below run on this open channel.
                clDeviceInfo.CommHandle = lnk;

                // Command 100 is sent with zero payload bytes. The reply lands in byRecd, which
                // holds up to 255 bytes, and every field below is read from fixed offsets in it.
                err = lnkComm.doCommandReadWrite(clDeviceInfo, 100, bySend, 0, byRecd, ref len, ref iRet);
                if (err == 0)
                {
                    //讀取成功、上設定值
                    if (myDeviceProfile.Devicetype_id == "PXR-82MFSL" ||
                        myDeviceProfile.Devicetype_id == "PXR-96MFSKL" ||
                        myDeviceProfile.Devicetype_id == "PXR-96EFSKL")
                    {
                        //ID
                        numNodeNo.Value = Convert.ToInt16(byRecd[57]);
                        //指紋模式
                        switch (byRecd[54])
                        {
                            // For the three listed type ids the reply has the ID at byte 57, the
                            // mode at byte 54 and the language at byte 58. Mode values 0 to 3 pick
                            // the four options in order; any other value leaves the current
                            // selection.
                            case 0: rb0001_1.Checked = true; break;
                            case 1: rb0001_2.Checked = true; break;
                            case 2: rb0001_3.Checked = true; break;
                            case 3: rb0001_4.Checked = true; break;
                        }

                        //語系播放
                        if (byRecd[58] == 1)
                        {
                            // Only a byte value of 1 selects the first language button; any other
                            // value selects the second.
                            rbPlaysound0.Checked = true;
                        }
                        else
                        {
                            rbPlaysound1.Checked = true;
                        }

                    }
                    else
                    {

                        // Other types use bytes 33, 32 and 34. A byte is at most 255, which
                        // matches numNodeNo's Maximum, so the assignment stays in range.
                        numNodeNo.Value = Convert.ToInt16(byRecd[33]);
                        // Uses the same 0 to 3 mode mapping as the other layout, read from byte
                        // 32.
                        switch (byRecd[32])
                        {
                            case 0: rb0001_1.Checked = true; break;
                            case 1: rb0001_2.Checked = true; break;
                            case 2: rb0001_3.Checked = true; break;
                            case 3: rb0001_4.Checked = true; break;
                        }

                        // Here the test is inverted: 0 selects the second button and any nonzero
                        // value selects the first. The two layouts agree only when the byte is 0
                        // or 1.
                        if (byRecd[34] == 0)
                        {
                            rbPlaysound1.Checked = true;
                        }
                        else
                        {
                            rbPlaysound0.Checked = true;
                        }
                    }
                    //取得版本
                    clDecodeDeviceVersionInfo versionInfo = new clDecodeDeviceVersionInfo();
                    // The version must be decoded now, because the next command overwrites byRecd.
                    versionInfo.doDecode("PXR-FP", "R100", byRecd);
                    // One payload byte, 115, goes out with command 0x003a. The reply replaces the
                    // buffer contents.
                    bySend[0] = Convert.ToByte(115); //indicate to get version infomation
                    err = lnkComm.doCommandReadWrite(clDeviceInfo, 0x003a, bySend, 1, byRecd, ref len, ref iRet);


                    // The main version is shown unpadded and the second part with two digits, so
                    // main 1 and second 5 display as 1.05. The beta part is dropped when it equals
                    // "00".
                    string strShow = versionInfo.Devicemodel + " " +
                                     Convert.ToInt16(versionInfo.Version_main).ToString("0") + "." + Convert.ToInt16(versionInfo.Version_second).ToString("00") + " " +
                                     (versionInfo.Version_beta == "00" ? "" : " " + versionInfo.Version_beta) + " " + versionInfo.Version_date;
                    // Added only when the version command succeeded. Bytes 0 and 1 form a
                    // little-endian number, so 0x34 and 0x12 give 0x34 + 0x12 × 256 = 4660 and
                    // append "(4660)". A sum above 32767 makes Convert.ToInt16 throw.
                    if (err == 0)
                        strShow = strShow + "(" + Convert.ToInt16(byRecd[0] + byRecd[1] * 256).ToString() + ")";

                    lblShowVersion.Text = strShow;

                    //讀取成功
                    MessageBox.Show(CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E006"));

                }
                else
                {
                    //讀取 fpreader內容失敗
                    MessageBox.Show(CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E003"));
                }
            }
            else
            {
                //開啟通訊失敗
                MessageBox.Show(CommMsg.GetUniqueText("APP_CaldeVikV4_StringResource_String_STR_ucAccessMonitor_017"));
            }
            // Runs after success, read failure and open failure alike. The read failure and open
            // failure branches only show a message.
            err = lnkComm.doCloseChannel(lnk);
        }

        /// <summary>
        /// Sends the compare mode, language and ID as three one-byte commands, then saves to the
        /// database. Any failed command throws into the catch, but commands already sent stay
        /// applied on the device. DataOutput1 runs outside the try, so an exception it raises
        /// escapes the handler.
        /// </summary>
        private void tsSet_Click(object sender, EventArgs e)
        {
            this.Focus();
            //組合要傳的資料
            DataOutput1();

            // Like tsRead_Click, this needs the FPReader row to exist, or Rows[0] throws.
            string strSql = "SELECT * FROM FPReader WHERE FPReader_Pkey='" + doEscapeSql(myDeviceProfile.Deployconntype) + "'";
            DataTable dtblTmp = op.ExecuteQueryDataTable(strSql);

            clDeviceInfo.Address = dtblTmp.Rows[0]["FPReader_IP"].ToString();
            clDeviceInfo.AddressExt = dtblTmp.Rows[0]["FPReader_IPPort"].ToString();
            clDeviceInfo.Nodeid = Convert.ToInt16(dtblTmp.Rows[0]["FPReader_No"].ToString());

            byte[] bySend = new byte[10];
            byte[] byRecd = new byte[255];
            uint lnk = 0;
            int iActX = 0;
            int len = 0;

            int err = 0;
            err = lnkComm.doOpenChannel(clDeviceInfo.Address + (clDeviceInfo.Address == "HID" ? ":HTA-500" : ""), clDeviceInfo.AddressExt, ref lnk);

            if (err == 0)
            {
                clDeviceInfo.CommHandle = lnk;
                try
                {
                    // Skipped for the type whose compare-mode group is hidden by the constructor.
                    if (myDeviceProfile.Devicetype_id != "PXR-82MFVS")
                    {
                        // Mode codes 0 to 3 match the offsets decoded in tsRead_Click and the
                        // CMD73 text that doLoadParamfromDB reads.
                        if (rb0001_1.Checked) bySend[0] = 0x00;
                        if (rb0001_2.Checked) bySend[0] = 0x01;
                        if (rb0001_3.Checked) bySend[0] = 0x02;
                        if (rb0001_4.Checked) bySend[0] = 0x03;
                        err = lnkComm.doCommandReadWrite(clDeviceInfo, 0x0049, bySend, 1, byRecd, ref iActX, ref len);
                        // The empty exception only jumps to the catch, which shows the failure
                        // message.
                        if (err != 0) throw new Exception();
                    }

                    // The first language button sends 1 and the second sends 0. This is the same
                    // mapping doSaveParamtoDB stores in CMD100.
                    bySend[0] = rbPlaysound0.Checked ? (byte)1 : (byte)0;
                    err = lnkComm.doCommandReadWrite(clDeviceInfo, 0x004e, bySend, 1, byRecd, ref iActX, ref len);
                    if (err != 0) throw new Exception();

                    //ID
                    bySend[0] = Convert.ToByte(numNodeNo.Value);
                    // numNodeNo ranges from 0 to 255, so Convert.ToByte cannot overflow. If the
                    // read-write form of command 0x005a fails, the write-only form is tried before
                    // giving up.
                    err = lnkComm.doCommandReadWrite(clDeviceInfo, 0x005a, bySend, 1, byRecd, ref iActX, ref len);
                    if (err != 0)
                    {
                        err = lnkComm.doCommandWrite(clDeviceInfo, 0x005a, bySend, 1, byRecd, ref iActX, ref len);
                        if (err != 0)
                        {
                            throw new Exception();
                        }
                        else//save to db
                        {
                            // The database is updated only after the device accepts the ID.
                            // Exceptions from the save or from doCheckAuth also land in the catch
                            // and show the failure message.
                            doSaveParamtoDB(myDeviceProfile.Deployconntype);
                            doCheckAuth();
                        }
                    }
                    else//save to db
                    {
                        doSaveParamtoDB(myDeviceProfile.Deployconntype);
                        doCheckAuth();
                    }
                    //設定成功
                    MessageBox.Show(CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E004"));
                }
                catch
                {
                    //設定失敗
                    MessageBox.Show(CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E005"));
                }
            }
            else
                MessageBox.Show(CommMsg.GetUniqueText("APP_CaldeVikV4_StringResource_String_STR_ucAccessMonitor_017"));
            // The channel is closed whether the open succeeded or not.
            err = lnkComm.doCloseChannel(lnk);
        }
        /// <summary>
        /// Packs the Mifare group into 10 bytes: byte 0 is the read method, byte 1 holds the start
        /// digit and digit count as two nibbles, byte 2 is the compression flag, byte 3 is the
        /// block (0 to 63), and bytes 4 to 9 are the 12-hex-digit key. A failed IsValid only turns
        /// the group caption orange-red, and packing continues anyway.
        /// </summary>
        private byte[] DataOutput1()
        {
            byte[] bySend;
            try
            {
                IsValid();
                // Restores the normal caption color when validation passes.
                gb0004.ForeColor = SystemColors.ControlText;
            }
            catch (Exception)
            {
                gb0004.ForeColor = Color.OrangeRed;
            }

            bySend = new byte[10];

            //=====Data 1=============
            if (rb0004_1.Checked) bySend[0] = 0x00;
            else if (rb0004_2.Checked) bySend[0] = 0x01;
            else if (rb0004_3.Checked) bySend[0] = 0x02;

            //=====Data 2=============
            // Both inputs are capped at 15, so each fits a nibble. Start 1 and count 8 give (1 <<
            // 4) + 8 = 0x18.
            bySend[1] = (byte)(((byte)numericUpDown1.Value << 4) + (byte)numericUpDown2.Value);

            //=====Data 3=============
            if (ck0004_9.Checked) bySend[2] = 0x01;
            else bySend[2] = 0x00;

            //=====Data 4=============
            bySend[3] = (byte)numericUpDown3.Value;

            //=====Data 5--10=============
            if (String.IsNullOrEmpty(textBox1.Text))
            {
                // Six 0xff bytes, the same result the twelve-f default from IsValid produces.
                bySend[4] = 0xff;
                bySend[5] = 0xff;
                bySend[6] = 0xff;
                bySend[7] = 0xff;
                bySend[8] = 0xff;
                bySend[9] = 0xff;
            }
            else
            {
                // Each pair of characters is parsed as base 16, so 0123456789ab gives 0x01, 0x23,
                // 0x45, 0x67, 0x89 and 0xAB. A key shorter than 12 characters makes Substring
                // throw, and non-hex characters make Convert.ToByte throw.
                bySend[4] = Convert.ToByte(textBox1.Text.Substring(0, 2), 16);
                bySend[5] = Convert.ToByte(textBox1.Text.Substring(2, 2), 16);
                bySend[6] = Convert.ToByte(textBox1.Text.Substring(4, 2), 16);
                bySend[7] = Convert.ToByte(textBox1.Text.Substring(6, 2), 16);
                bySend[8] = Convert.ToByte(textBox1.Text.Substring(8, 2), 16);
                bySend[9] = Convert.ToByte(textBox1.Text.Substring(10, 2), 16);
            }

            return bySend;
        }

        /// <summary>
        /// Runs before packing. It replaces an empty key with twelve f's, then rejects any other
        /// length.
        /// </summary>
        private void IsValid()
        {
            //Mifare設定值 的密碼：都沒填 = ffffffffffff
            if (string.IsNullOrEmpty(textBox1.Text)) textBox1.Text = "ffffffffffff";

            // The message joins the key label text, a localized phrase and the required length 12.
            if (!(textBox1.Text.Length == 12)) throw new Exception(lb0004_7.Text + "\n" + CommMsg.GetTextSTRINGS("014") + "12");
        }

        /// <summary>
        /// 抓取DB設定值
        /// </summary>
        private void doLoadParamfromDB(string sfpkey)
        {
            //FPReader
            string strSql = "SELECT * FROM FPReader WHERE FPReader_Pkey='" + doEscapeSql(sfpkey) + "'";
            // Controls change only when exactly one row matches. With no row or duplicate rows,
            // the designer defaults stay.
            DataTable dtblTmp = op.ExecuteQueryDataTable(strSql);

            if (dtblTmp.Rows.Count == 1)
            {
                string Cmd73 = dtblTmp.Rows[0]["CMD73"].ToString();
                switch (Cmd73)
                {
                    // CMD73 is compared as text. Empty, NULL or any value outside "0" to "3"
                    // selects the third mode option.
                    case "0": rb0001_1.Checked = true; break;
                    case "1": rb0001_2.Checked = true; break;
                    case "2": rb0001_3.Checked = true; break;
                    case "3": rb0001_4.Checked = true; break;
                    default: rb0001_3.Checked = true; break;
                }
                string Cmd100 = dtblTmp.Rows[0]["CMD100"].ToString();
                switch (Cmd100)
                {
                    // Only "0" selects the second language button; anything else, including NULL,
                    // selects the first. This matches the 1/0 values doSaveParamtoDB writes.
                    case "0": rbPlaysound1.Checked = true; break;
                    case "1": rbPlaysound0.Checked = true; break;
                    default: rbPlaysound0.Checked = true; break;
                }
                try
                {
                    // A non-numeric CMD90, or one outside numNodeNo's range of 0 to 255, throws.
                    // The empty catch swallows it and keeps the previous value.
                    numNodeNo.Value = Convert.ToInt16(dtblTmp.Rows[0]["CMD90"].ToString());
                }
                catch { }
            }
        }
        /// <summary>
        /// Rewrites the row with a formatted UPDATE. Placeholders {1} to {5} put back the current
        /// values of five other columns, {6} is the mode, {7} and {9} are the node number, and {8}
        /// is the language.
        /// </summary>
        private void doSaveParamtoDB(string sfpkey)
        {
            //    FPReader
            string strSql = " update FPReader set CMD54='{1}',CMD55='{2}',CMD57='{3}',CMD58='{4}',"
                           + "CMD64='{5}',CMD73='{6}',CMD90='{7}',CMD100='{8}',DeployDevice_No={9} where FPReader_Pkey='{0}' ";
            object[] bb = new object[10];
            // The key sits inside quotes in the SQL, so it is escaped here. DeployDevice_No ({9})
            // is written unquoted as a number.
            bb[0] = doEscapeSql(sfpkey);
            string[] keepCols = { "CMD54", "CMD55", "CMD57", "CMD58", "CMD64" };
            // This read passes the key as a parameter instead of building it into the SQL text.
            DataTable dtblOld = op.ExecuteQuery("SELECT * FROM FPReader WHERE FPReader_Pkey=?", Operation.NewParameter("@FPReader_Pkey", sfpkey)).Tables[0];
            // With no matching row, slots 1 to 5 stay null and string.Format renders them as empty
            // text. The UPDATE then matches no row anyway.
            if (dtblOld.Rows.Count > 0)
            {
                for (int i = 0; i < keepCols.Length; i++)
                    bb[i + 1] = doEscapeSql(dtblOld.Rows[0][keepCols[i]].ToString());
            }
            // The ints 0 to 3 format as "0" to "3", the strings doLoadParamfromDB switches on.
            if (rb0001_1.Checked) bb[6] = 0x00;
            if (rb0001_2.Checked) bb[6] = 0x01;
            if (rb0001_3.Checked) bb[6] = 0x02;
            if (rb0001_4.Checked) bb[6] = 0x03;
            bb[7] = numNodeNo.Value;
            bb[9] = numNodeNo.Value;
            bb[8] = rbPlaysound0.Checked ? 1 : 0;

            strSql = string.Format(strSql, bb);
            op.ExecuteNoQuery(strSql);
        }

        /// <summary>
        /// Both properties are set because UseSystemPasswordChar overrides PasswordChar while it is
        /// true. The '\0' character removes the mask once it is off.
        /// </summary>
        private void ck0003_5_CheckedChanged(object sender, EventArgs e)
        {
            if (ck0003_5.Checked)
            {
                textBox2.UseSystemPasswordChar = false;
                textBox2.PasswordChar = '\0';
            }
            else
            {
                textBox2.UseSystemPasswordChar = true;
                textBox2.PasswordChar = '*';
            }
        }

        /// <summary>
        /// Same unmasking rule as ck0003_5_CheckedChanged, applied to the Mifare key box.
        /// </summary>
        private void ck0004_8_CheckedChanged(object sender, EventArgs e)
        {
            if (ck0004_8.Checked)
            {
                textBox1.UseSystemPasswordChar = false;
                textBox1.PasswordChar = '\0';
            }
            else
            {
                textBox1.UseSystemPasswordChar = true;
                textBox1.PasswordChar = '*';
            }
        }

        /// <summary>
        /// Runs after a successful save. It syncs fingerprint authority, fetches the maximum table,
        /// and shows a warning only when the over-maximum list has rows. A null result at either
        /// step skips the message.
        /// </summary>
        private void doCheckAuth()
        {
            WCLAccessAuthority.clDoFPReaderAuth myDoFPReaderAuth = new WCLAccessAuthority.clDoFPReaderAuth();
            myDoFPReaderAuth.doSyncAll();
            DataTable dt = myDoFPReaderAuth.doGetFPReaderMax("");//取指紋機最大建議指紋筆數，nFPMaxcnt 值。
            if (dt != null)
            {
                DataTable dtAll = myDoFPReaderAuth.doListFPReaderOverMax(dt); //ListAll，取得超過指紋筆數卡號DataTable。 
                if (dtAll != null)
                {
                    if (myDoFPReaderAuth.doListFPReaderOverMax(dt).Rows.Count > 0) //超過指紋筆數卡號
                    {
                        //=================== 秀 ======================
                        CommLibrary.CommMsg.Myinformation(CommLibrary.CommMsg.GetTextSTRINGS("STR_FP_msg_overdel"));
                    }
                }

            }
        }

    }
}
