/*
 * Applies localized captions to the ucHTA500 control and handles its device buttons: setting and
 * reading the clock, reading firmware and fingerprint totals, pushing and pulling parameter pages,
 * copying fingerprint records into the database, and sending Mifare reader settings. Each device
 * exchange does the same steps in order: return early when _DeviceProfile is null, call
 * setDeviceComm, open a channel with lnkComm.doOpenChannel, store the handle in
 * clDeviceInfo.CommHandle so doUniCommnad uses that channel, send commands, then close the
 * channel. Device replies land in zeroed byte buffers and are parsed by obj510 methods, whose
 * results feed message boxes or SQL statements run through op. Fingerprint data goes to EFZ_FP,
 * and InsertCardEMP then makes sure Card, EMP and Card_Emp rows exist for the same card number.
 */
using System;
using System.IO;
using System.Data;
using System.Windows.Forms;
using System.Collections;
using System.Text;
using MultiLanguage;
using ClassLibraryGroup.DraromexUC;

namespace WCLDevice24
{
    public partial class ucHTA500 : ucHTA
    {
        /// <summary>
        /// Ignores xmlLang and takes every caption from CommLibrary.CommMsg lookups or from
        /// HDLanguageResource.GetControlText, which gets this control's Name, a key and the
        /// control's current text. It can run again on a language switch, which is why each combo
        /// box is cleared before it is refilled.
        /// </summary>
        public override void MultiLang(Hashtable xmlLang)
        {
            RecordIllegal_Lab.Text = CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_NG0031");
            MotherCard_Lab.Text = CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_0030H1");
            RelieveCode_Lab.Text = CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_HTA012");
            DoorRelayTime_Lab.Text = CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_NG0003");
            uni2007_0002_2.Text = CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_0029H3");
            CoerceCode_Lab.Text = CommLibrary.CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_frmFPReaderParam_gb0001");
            DoorOpneBtn_Lab.Text = CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_RAC030");
            DoorOpenSensor_Lab.Text = CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_RAC034");
            gb0002.Text = CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_0029H0");
            uni2007_0002_2.Text = CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_0029H3");
            uni2007_0002_1.Text = CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_0029H2");
            uni2007_0002_0.Text = CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_0029H1");
            gb0003.Text = CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_0020H0");
            groupBox5.Text = CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_0023H0");
            uni2007_0008.Text = CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_0023H6_2");
            uni2007_0007.Text = CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_0023H1_2");
            groupBox4.Text = CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_0022H0");
            label1.Text = CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_0022H1");
            uni2007_0004_1.Text = CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_0023H4");
            groupBox6.Text = CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_09A0H0");
            label12.Text = CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_09A0H4");
            label11.Text = CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_08E0H1");
            label29.Text = CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_08E0H1");
            label28.Text = CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_08E0H2");
            uni2504.Text = CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_HTA031");
            lb_uni2504_0001_1.Text = CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_HTA031");
            lb_uni2504_0001_2.Text = CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_HTA028");
            lb_uni2504_0002.Text = CommLibrary.CommMsg.GetUniqueText("APP_SydeLiaV4_Class_ucBasicPapers_Text_Control_Column9");
            lb_uni2504_0006.Text = CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_HTA014");
            label16.Text = CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_HTA034");

            
                // The three tab pages share the HTA045 text and String.Format puts "1", "2" or "3"
                // into its {0}, so the localized text needs that placeholder for the number to
                // show; a {1} or higher in it would make String.Format throw.
                tabPage2.Text = String.Format(HDLanguageResource.GetControlText(this.Name, "HTA045", tabPage2.Text), "1");
                tabPage3.Text = String.Format(HDLanguageResource.GetControlText(this.Name, "HTA045", tabPage3.Text), "2");
                tabPage4.Text = String.Format(HDLanguageResource.GetControlText(this.Name, "HTA045", tabPage4.Text), "3");
                tabPage7.Text = HDLanguageResource.GetControlText(this.Name, "HTA047", tabPage7.Text);
                groupBox3.Text = HDLanguageResource.GetControlText(this.Name, "HTA042", groupBox3.Text);
                btnFPGet.Text = HDLanguageResource.GetControlText(this.Name, "HTA042", btnFPGet.Text);
                rbFpGetOne.Text = HDLanguageResource.GetControlText(this.Name, "HTA043", rbFpGetOne.Text);
                rbFpGetall.Text = HDLanguageResource.GetControlText(this.Name, "HTA044", rbFpGetall.Text);
                btnMyDateTime.Text = HDLanguageResource.GetControlText(this.Name, "f96010", btnMyDateTime.Text);
                btnVersion.Text = HDLanguageResource.GetControlText(this.Name, "f96011", btnVersion.Text);
                btnPcDateTime.Text = HDLanguageResource.GetControlText(this.Name, "f96009", btnPcDateTime.Text);
                btnSetOtherParam_1.Text = HDLanguageResource.GetControlText(this.Name, "fds008", btnSetOtherParam_1.Text);
                btnGetOtherParam_1.Text = HDLanguageResource.GetControlText(this.Name, "fds007", btnGetOtherParam_1.Text);
                btnSetOtherParam_2.Text = HDLanguageResource.GetControlText(this.Name, "fds008", btnSetOtherParam_2.Text);
                btnGetOtherParam_2.Text = HDLanguageResource.GetControlText(this.Name, "fds007", btnGetOtherParam_2.Text);
                btnSetOtherParam_3.Text = HDLanguageResource.GetControlText(this.Name, "fds008", btnSetOtherParam_3.Text);
                btnGetOtherParam_3.Text = HDLanguageResource.GetControlText(this.Name, "fds007", btnGetOtherParam_3.Text);
                btnSetMifare.Text = HDLanguageResource.GetControlText(this.Name, "fds011", btnSetMifare.Text);


            groupBox11.Text = CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_08E0H0");
            // This assignment runs after the earlier one in this method, so the HTA027 text is the
            // one uni2504 keeps.
            uni2504.Text = CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_HTA027");
            // The Add order fixes each entry's index, so item 0 is the 0023H5 text and item 1 the
            // 0023H4 text; reordering these calls changes what each index stands for.
            uni2504_0001.Items.Clear();
            uni2504_0001.Items.Add(CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_0023H5"));
            uni2504_0001.Items.Add(CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_0023H4"));

            uni2504_0001_1.Items.Clear();
            uni2504_0001_1.Items.Add(CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_HTA029"));
            uni2504_0001_1.Items.Add(CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_HTA030"));


            uni2509_0002.Items.Clear();
            uni2509_0002.Items.Add(CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_NG0032"));
            uni2509_0002.Items.Add(CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_NG0033"));

            uni2509_0003.Items.Clear();
            uni2509_0003.Items.Add(CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_0028H1"));
            uni2509_0003.Items.Add(CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_0028H2"));

            // Unlike the two-entry boxes above, this box gets three entries, the third reusing the
            // 0028H1 text also used in uni2509_0003.
            uni2103_0004.Items.Clear();
            uni2103_0004.Items.Add(CommLibrary.CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_ucUni_010"));
            uni2103_0004.Items.Add(CommLibrary.CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_ucUni_011"));
            uni2103_0004.Items.Add(CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_0028H1"));

            // This group of captions comes from GetTextSTRINGS with short STR_ucUni keys rather
            // than from GetUniqueText.
            gb2005.Text = CommLibrary.CommMsg.GetTextSTRINGS("STR_ucUni_005");
            uni2005_1.Text = CommLibrary.CommMsg.GetTextSTRINGS("STR_ucUni_006");
            uni2005_0002.Items.Clear();
            uni2005_0002.Items.Add(CommLibrary.CommMsg.GetTextSTRINGS("STR_ucUni_007"));
            uni2005_0002.Items.Add(CommLibrary.CommMsg.GetTextSTRINGS("STR_ucUni_008"));

            groupBox10.Text = CommLibrary.CommMsg.GetTextSTRINGS("STR_ucUni_001");
            groupBox9.Text = CommLibrary.CommMsg.GetTextSTRINGS("STR_ucUni_002");
            gb2007.Text = CommLibrary.CommMsg.GetTextSTRINGS("STR_ucUni_003");
            label7.Text = CommLibrary.CommMsg.GetTextSTRINGS("STR_ucUni_009");

            tsbGetShift.Text = CommLibrary.CommMsg.GetUniqueText("APP_IxleLixV4_Class_ucParkingDeviceSetup_Text_Control_tsbDataRead");
            tsbSetShift.Text = CommLibrary.CommMsg.GetUniqueText("APP_IxleLixV4_Class_ucParkingDeviceSetup_Text_Control_tsbDataDownLoad");
            // These two copy the captions just given to tsbGetShift and tsbSetShift, so they have
            // to stay after those two assignments or they would copy the old text.
            tsbSetOtherParam.Text = tsbGetShift.Text;
            tsbGetOtherParam.Text = tsbSetShift.Text;

            // lbweek1 to lbweek6 take uctlColumn2 to uctlColumn7 and lbweek7 takes uctlColumn1, so
            // the label numbers are one step off from the key numbers.
            lbweek1.Text = CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uctlColumn2");
            lbweek2.Text = CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uctlColumn3");
            lbweek3.Text = CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uctlColumn4");
            lbweek4.Text = CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uctlColumn5");
            lbweek5.Text = CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uctlColumn6");
            lbweek6.Text = CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uctlColumn7");
            lbweek7.Text = CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uctlColumn1");
            toolStripButton1.Text = CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_Execute");

            // Some controls share a key: rbUSB1 and rbUSB2 both use 003, btnUSB1 and btnUSB3 use
            // 008, btnUSB4 and btnUSB2 use 009.
            tabPage8.Text = CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_ucHTA500_001");
            groupBox2.Text = CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_ucHTA500_002");
            rbUSB1.Text = CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_ucHTA500_003");
            rbUSB3.Text = CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_ucHTA500_004");
            groupBox1.Text = CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_ucHTA500_005");
            rbUSB4.Text = CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_ucHTA500_006");
            rbUSB2.Text = CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_ucHTA500_003");
            btnUSB1.Text = CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_ucHTA500_008");
            btnUSB3.Text = CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_ucHTA500_008");
            btnUSB4.Text = CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_ucHTA500_009");
            btnUSB2.Text = CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_ucHTA500_009");
        }


        #region Time, firmware version and other parameters
        /// <summary>
        /// Takes the time from clGetDateTime.doGet, passing the hour adjustment that
        /// clGetDeviceAdjustHour returns for this device's Objid, and writes it with SetTime.
        /// </summary>
        private void btnPcDateTime_Click(object sender, EventArgs e)
        {
            DateTime now = ClassLibraryGroup.clGetDateTime.doGet( ClassLibraryGroup.clGetDeviceAdjustHour.doGetHour(_DeviceProfile.DeviceProfile.Objid));

            SetTime(now);
        }

        /// <summary>
        /// Sends the picker's value unchanged, with no per-device hour adjustment.
        /// </summary>
        private void btnMyDateTime_Click(object sender, EventArgs e)
        {
            SetTime(this.dateTimePicker1.Value);
        }

        /// <summary>
        /// Writes inDateTime to the device and, if that succeeds, reads the clock back so the
        /// message shows what the device now holds rather than what was sent.
        /// </summary>
        private void SetTime(DateTime inDateTime)
        {
            if (_DeviceProfile == null) return;

            // Receive buffer for the reply, zeroed before use.
            Byte[] Data = new Byte[256];
            CommLibrary.CommMsg.FillMemory(Data, Data.Length, (Byte)0);
            int iReturnLen = 0;
            int Return = -1;

            setDeviceComm();
            Byte[] SndData = new Byte[10];
            int ret = -1;
            UInt32 CommHandle = 0;
            ret = lnkComm.doOpenChannel(clDeviceInfo.Address, clDeviceInfo.AddressExt, ref CommHandle);
            clDeviceInfo.CommHandle = CommHandle;
            // The SndData array made above is replaced by the bytes obj510 builds from the date;
            // seven of them are sent with CMD_SET_DATETIME.
            SndData = obj510.doCMD_SET_DATETIME_2002(inDateTime);

            ret = lnkComm.doUniCommnad(clDeviceInfo, SDKLibrary.UniCommandList.Cmd.CMD_SET_DATETIME, SndData, 7, Data, ref iReturnLen, ref Return);

            string ms="";
            DateTime dtM = new DateTime();
            if (ret == 0)
            {
                // The read-back request sends one byte, set to zero here.
                SndData[0] = 0;
                ret = lnkComm.doUniCommnad(clDeviceInfo, SDKLibrary.UniCommandList.Cmd.CMD_GET_DATETIME, SndData, 1, Data, ref iReturnLen, ref Return);


                obj510.doGET_DATETIME2003(Data, ref dtM, ref Return);
                // Pads month and day to two digits by prefixing "0" and keeping the last two
                // characters: month 3 gives "03", month 11 gives "011" and then "11".
                string mo = "0" + dtM.Month.ToString();
                mo = mo.Substring(mo.Length - 2, 2);
                string dd = "0" + dtM.Day.ToString();
                dd = dd.Substring(dd.Length - 2, 2);
                ms = dtM.Year.ToString() + "/" + mo + "/" + dd + dtM.ToString(" HH:mm:ss");
                CommLibrary.CommMsg.Myinformation(String.Format("{0}\n{1}", HDLanguageResource.GetControlText(this.Name, "uc68E002", "Set Time OK"), ms));

            }
            else
                CommLibrary.CommMsg.Myinformation(String.Format("{0}, {1}", HDLanguageResource.GetControlText(this.Name, "uc68E001", "Error Code of Set Time"), ret.ToString()));
            // Reached on both the success and the error path, so the channel is closed either way.
            lnkComm.doCloseChannel(CommHandle);
        }

        /// <summary>
        /// Reads device info, then the totals, and builds one message from both; each step needs
        /// the one before it to have succeeded.
        /// </summary>
        private void btnVersion_Click(object sender, EventArgs e)
        {
            if (_DeviceProfile == null) return;

            Byte[] Data = new Byte[256];
            CommLibrary.CommMsg.FillMemory(Data, Data.Length, (Byte)0);
            int iReturnLen = 0;
            int Return = -1;

            setDeviceComm();

            Byte[] SndData = new Byte[10];
            int ret = -1;
            UInt32 CommHandle = 0;
            ret = lnkComm.doOpenChannel(clDeviceInfo.Address, clDeviceInfo.AddressExt, ref CommHandle);
            clDeviceInfo.CommHandle = CommHandle;

            // If the channel did not open, the method returns before any command and shows an
            // empty code after the message.
            if (ret != 0)
            {
                CommLibrary.CommMsg.Myinformation(String.Format("{0}, {1}", CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E003"), ""));
                return;
            }

            ret = lnkComm.doUniCommnad(clDeviceInfo, SDKLibrary.UniCommandList.Cmd.CMD_GET_INFO, SndData, 1, Data, ref iReturnLen, ref Return);
            String Ver = "";

            if (ret == 0)
            {
                // doGET_INFO2001 fills obj510.dicSYS01, and the version shown is its "0003" entry.
                obj510.doGET_INFO2001(Data, ref Return);
                Ver = String.Format("{0}: {1}", HDLanguageResource.GetControlText(this.Name, "f96011", "Version"), obj510.dicSYS01["0003"]);


            }
            else
            {
                // Every failure path after the channel is open closes it before returning.
                CommLibrary.CommMsg.Myinformation(String.Format("{0}, {1}", CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E003"), Return.ToString()));
                lnkComm.doCloseChannel(CommHandle);
                return;
            }
            SndData[1] = (Byte)0;
            // Reuses the same Data buffer; the info reply has already been parsed into dicSYS01,
            // so overwriting it here is harmless.
            ret = lnkComm.doUniCommnad(clDeviceInfo, SDKLibrary.UniCommandList.Cmd.CMD_GET_TOTAL, SndData, 1, Data, ref iReturnLen, ref Return);
            int PwrTotalFp = 0;
            int PwrMaxTotalFp = 0;
            if (ret == 0)
            {
                obj510.doGET_TOTAL2200(Data, ref PwrTotalFp, ref PwrMaxTotalFp, ref Return);
                // The RAC001 text is formatted with the current count, the maximum count and
                // dicSYS01["0020"], which is still there from the info parse above.
                Ver += "\r\n" + string.Format(CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_RAC001"), PwrTotalFp, PwrMaxTotalFp, obj510.dicSYS01["0020"]);


            }
            else
            {
                CommLibrary.CommMsg.Myinformation(String.Format("{0}, {1}", CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E003"), ""));
                lnkComm.doCloseChannel(CommHandle);
                return;
            }
            lnkComm.doCloseChannel(CommHandle);

            // The message is shown only after the channel is closed.
            CommLibrary.CommMsg.Myinformation(Ver);
        }


        /// <summary>
        /// Writes parameters in a fixed order: btnSave_Click_1 first, then
        /// tsbSetOtherParam_Click_1, then tsbSetShift_Click_1. A false from the second stops before
        /// the shift step is run.
        /// </summary>
        private void btnOtherParam_Click(object sender, EventArgs e)
        {
            if (_DeviceProfile == null) return;
            // The progress bar runs from 1 to 64 here; resetProgress is called on every exit after
            // this point.
            progressBar2.Maximum = (64 );
            progressBar2.Value = 1;

            btnSave_Click_1(sender, e);

            if (tsbSetOtherParam_Click_1(sender, e))
            {

            }
            else
            {

                CommLibrary.CommMsg.Myinformation(String.Format("{0}, {1}", CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E005"), ""));
                resetProgress();
                return;
            }

            if (tsbSetShift_Click_1(sender, e))
            {
                // Success is reported only when both boolean steps return true.
                CommLibrary.CommMsg.Myinformation(HDLanguageResource.GetControlText(this.Name, "uc68E004", "Read OK"));

                resetProgress();

                return;
            }


            CommLibrary.CommMsg.Myinformation(String.Format("{0}, {1}", CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E005"), ""));
            resetProgress();

        }

        /// <summary>
        /// Read counterpart of btnOtherParam_Click: doGetOtherParam, then doGetShift, with the same
        /// 64-step progress bar and the uc68E003 failure message for either step.
        /// </summary>
        private void btnGetOtherParam_Click(object sender, EventArgs e)
        {
            
            
                progressBar2.Maximum = (64 );
                progressBar2.Value = 1;
                if (doGetOtherParam())
                {

                }
                else
                {

                    CommLibrary.CommMsg.Myinformation(String.Format("{0}, {1}", CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E003"), ""));
                    resetProgress();
                    return;
                }
                if (doGetShift())
                {
                    CommLibrary.CommMsg.Myinformation(HDLanguageResource.GetControlText(this.Name, "uc68E006", "Read OK"));

                    resetProgress();

                    return;

                }

                CommLibrary.CommMsg.Myinformation(String.Format("{0}, {1}", CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E003"), ""));
                resetProgress();


        }
        #endregion

        /// <summary>
        /// Reads fingerprints from the device for one card or for all cards, depending on the radio
        /// buttons. If the card box holds "IMPORT3000" in any letter case, files from a chosen
        /// folder are loaded into the database first.
        /// </summary>
        private void btnFPGet_Click(object sender, EventArgs e)
        {

            if (txtCardNum.Text.ToUpper() =="IMPORT3000")
            {
                if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                {
                    // Files are taken two at a time in the order GetFiles returns them: the first
                    // of a pair becomes FP51 and the second FP52. The loop condition i + 1 <
                    // Length skips a trailing unpaired file.
                    string[] allF = Directory.GetFiles(folderBrowserDialog1.SelectedPath);
                    ArrayList arSql = new ArrayList();

                    for(int i = 0; i + 1 < allF.Length; i+=2)
                    {
                        arSql.Clear();
                        // Numbers come from the loop index: for i = 0 the card id is "0000050000"
                        // and the employee id "1000000000"; for i = 2 they are "0000050002" and
                        // "1000000002". The employee name is that same number without padding.
                        string cardid = (i + 50000).ToString("0000000000");
                        string empno = (i + 1000000000).ToString("0000000000");
                        string str= "INSERT INTO Card (Card_Id, Card_Type, Card_Status, IsDelete,Need_MainCard) VALUES ('"+ cardid + "','1','1','1','')";
                        arSql.Add(str);
                        str = "INSERT INTO emp(emp_id,dep_id,Emp_CName,IsDelete,Door_IsHoliday,Door_IsTimeZone,Emp_No) values('" + empno + "','0000000001','"+(i + 1000000000).ToString()+ "','1','1','1','"+ empno + "')";
                        arSql.Add(str);
                        str = "INSERT INTO Card_Emp (Card_Id, Emp_Id, IsDelete) VALUES ('"+ cardid + "','"+ empno + "', '1')";
                        arSql.Add(str);
                        string filepath = allF[i];
                        byte[] t32 = File.ReadAllBytes(filepath);
                        string finger3 = CommLibrary.CommMsg.Bytes2HexStr(t32, false);

                        filepath = allF[i+1];
                        byte[] t17 = File.ReadAllBytes(filepath);
                        string finger17 = CommLibrary.CommMsg.Bytes2HexStr(t17, false);
                        str = "INSERT INTO EFZ_FP (cardnum, fig, FP51, FP52) VALUES('"+ cardid + "',1,'"+ finger3 + "','"+ finger17 + "')";
                        arSql.Add(str);
                        // Each pair's four statements (Card, emp, Card_Emp, EFZ_FP) go to
                        // op.ExecuteNoQuery in one call, and arSql is cleared at the top of each
                        // pass.
                        op.ExecuteNoQuery(arSql,true);
                    }
                }


            }



            // After an import, or when the folder dialog is cancelled, execution still reaches
            // this check. If neither radio button is checked, nothing is read from the device.
            if (rbFpGetOne.Checked) GetOneFp();
            else if (rbFpGetall.Checked) GetAllFp();

        }

        /// <summary>
        /// Asks the device for the fingerprint record of the card number in txtCardNum and stores
        /// it through doInsetFP500. An empty card box returns without a message.
        /// </summary>
        public void GetOneFp()
        {
            if (_DeviceProfile == null) return;

            string strCardNum = txtCardNum.Text;
            if (string.IsNullOrEmpty(strCardNum))
                return;
            int iDataSize = 1024;
            Byte[] Data = new Byte[iDataSize];
            Byte[] verData = new Byte[1280];
            CommLibrary.CommMsg.FillMemory(verData, verData.Length, (Byte)0);
            int iReturnLen = 0;
            int Return = -1;

            setDeviceComm();

            Byte[] SndData = new Byte[10];
            int ret = -1;
            UInt32 CommHandle = 0;
            ret = lnkComm.doOpenChannel(clDeviceInfo.Address, clDeviceInfo.AddressExt, ref CommHandle);

            if (ret != 0)
            {
                CommLibrary.CommMsg.Myinformation(String.Format("{0}, {1}", CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E003"), ""));
                return;
            }
            clDeviceInfo.CommHandle = CommHandle;

            SDKLibrary.NormalCard tmpEmpIDInfo = new SDKLibrary.NormalCard();
            tmpEmpIDInfo.CardID = this.txtCardNum.Text;
            // The card id's bytes are copied to the start of a 16-byte buffer; the resize keeps
            // the first ten zero bytes and adds zeros, so the unused tail stays zero. bCardID7
            // must be at most 16 bytes or Array.Copy throws.
            Array.Resize(ref SndData, 16);
            Array.Copy(tmpEmpIDInfo.bCardID7, 0, SndData, 0, tmpEmpIDInfo.bCardID7.Length);
            Array.Resize(ref SndData, 16);

            ret = lnkComm.doUniCommnad(clDeviceInfo, SDKLibrary.UniCommandList.Cmd.CMD_GETONE_FP_INDEX, SndData, 16, verData, ref iReturnLen, ref Return);

            if (ret == 0)
            {

                // The "Unexisted" message appears whenever doInsetFP500 returns false, which
                // covers both a reply without exactly one record and a failed database write.
                if (doInsetFP500(verData))
                {
                    CommLibrary.CommMsg.Myinformation(HDLanguageResource.GetControlText(this.Name, "uc68E006", "Read OK"));

                }
                else
                {
                    CommLibrary.CommMsg.Myinformation(HDLanguageResource.GetControlText(this.Name, "HTA059","Unexisted"));
                    
                }
            }
            else
            {
                CommLibrary.CommMsg.Myinformation(string.Format("{0}, {1}", HDLanguageResource.GetControlText(this.Name, "uc68E003", "Failure"), ret.ToString()));
            }


            // Reached after success or failure of the command; only the early return on a failed
            // open skips it.
            ret = lnkComm.doCloseChannel(CommHandle);


        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil. A null input stays null, which String.Format and concatenation both
        /// turn into empty text.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Parses one device reply into card records and saves the fingerprint of a single card. It
        /// returns false when the reply holds zero or several records (nothing is written then) or
        /// when the EFZ_FP lookup or write throws.
        /// </summary>
        private bool doInsetFP500(Byte[] verData)
        {
            bool bResult = true;
            int RcdCnt = 0;
            string cardno = "";
            EvbeVex.clUniCardAccess[] Records = new EvbeVex.clUniCardAccess[0];

            obj510.doREADCARD2203(verData, ref Records, ref RcdCnt);

            if (Records.Length == 1)
            {
                try
                {
                    cardno = Records[0].Cardno;
                    // The existing row count for this card decides between an insert and an
                    // update, so each card keeps one EFZ_FP row written by this method.
                    string strSQL=  String.Format(" SELECT COUNT(cardnum) AS Amount FROM EFZ_FP where 1=1 and cardnum='{0}' ", EscapeSqlLiteral(cardno));
                    DataSet dsAddOne = op.ExecuteQuery(strSQL);

                    // The count is read as text from the first column of the first row, so only
                    // the exact string "0" leads to an insert.
                    string strAmount = dsAddOne.Tables[0].Rows[0].ItemArray[0].ToString();

                    string strTmpSQL=String.Empty;
                    if (strAmount == "0")
                        strTmpSQL = " insert into EFZ_FP (FP51, FP52, cardnum, fig) values('{0}', '{1}', '{2}', 1) ";
                    else
                        strTmpSQL = " update EFZ_FP set FP51='{0}', FP52='{1}', fig=1 where 1=1 and cardnum='{2}' ";

                    strTmpSQL = String.Format(strTmpSQL, EscapeSqlLiteral(Records[0].Fp51), EscapeSqlLiteral(Records[0].Fp52), EscapeSqlLiteral(Records[0].Cardno));

                    op.ExecuteNoQuery(strTmpSQL);
                }
                catch
                {
                    bResult = false;
                }

                // Runs outside the try, so it is called even when the EFZ_FP write failed, and any
                // exception it throws goes to the caller.
                InsertCardEMP(cardno);
            }
            else
            {
                bResult = false;
            }

            return bResult;
        }

        /// <summary>
        /// Makes sure the card has Card, EMP and Card_Emp rows. It creates a new employee whose
        /// number and name are the card id, unless a Card_EMP row for the card already has IsDelete
        /// "1".
        /// </summary>
        private void InsertCardEMP(string sCardID)
        {
            string sSqlCardID = EscapeSqlLiteral(sCardID);
            string strTmpSQL = " insert into Card (Card_ID, Card_Type, Card_Status) values('" + sSqlCardID + "', '1', 1) ";
            // Any error from this insert is ignored, so the method goes on to the Card_EMP check
            // either way.
            try
            {
                op.ExecuteNoQuery(strTmpSQL);
            }
            catch { }

            strTmpSQL = "Select * from Card_EMP where Card_ID='" + sSqlCardID + "'";
            DataSet myTmpDS = op.ExecuteQuery(strTmpSQL);

            bool IsCardRFIDExistInCardEMP = false;

            if (myTmpDS.Tables[0].Rows.Count != 0)
            {
                IsCardRFIDExistInCardEMP = true;
                // When the card is already linked and flagged IsDelete "1", nothing more is
                // written.
                if (myTmpDS.Tables[0].Rows[0]["IsDelete"].ToString() == "1")
                    return;
            }

            strTmpSQL = "Select Top 1 * from Dept";
            myTmpDS = op.ExecuteQuery(strTmpSQL);

            string sDeptID = string.Empty;

            if (myTmpDS.Tables[0].Rows.Count == 0)
            {
            }
            else
            {
                // The employee goes into the "code" of the first Dept row returned; with no rows
                // the department id stays empty.
                sDeptID = myTmpDS.Tables[0].Rows[0]["code"].ToString();
            }


            // getEmpID is called outside any try, so a parse error there leaves this method and
            // passes up through doInsetFP500.
            string sEmpID = getEmpID();

            try
            {
                strTmpSQL = " insert into EMP (Emp_ID, Dep_ID,Emp_No,Emp_CName,UseFingerPinter,IsDelete) values('" + EscapeSqlLiteral(sEmpID) + "','" + EscapeSqlLiteral(sDeptID) + "','" + sSqlCardID + "','" + sSqlCardID + "','1', '1') ";
                op.ExecuteNoQuery(strTmpSQL);
            }
            catch { }


            try
            {
                // An existing but not-flagged link is updated to point at the new employee, and
                // the card is set to status and IsDelete "1"; otherwise a new Card_Emp row is
                // added. Errors from either path are ignored.
                if (IsCardRFIDExistInCardEMP)
                {
                    strTmpSQL = "Update Card SET Card_Status='1',IsDelete='1' WHERE Card_Id='" + sSqlCardID + "'";
                    op.ExecuteNoQuery(strTmpSQL);
                    strTmpSQL = " Update Card_Emp set  IsDelete ='1',EMP_Id='" + EscapeSqlLiteral(sEmpID) + "' where Card_ID='" + sSqlCardID + "'";
                }
                else
                {
                    strTmpSQL = " insert into Card_Emp (Card_ID, EMP_Id, IsDelete ) values('" + sSqlCardID + "', '" + EscapeSqlLiteral(sEmpID) + "','1') ";

                }
                op.ExecuteNoQuery(strTmpSQL);

            }
            catch { }
        }

        /// <summary>
        /// Returns the highest emp_id plus one, left-padded with zeros to ten digits, e.g.
        /// "0000000041" gives 42 and then "0000000042". A null DataSet, no rows or an empty value
        /// all give "0000000001"; a value int.Parse cannot read throws to the caller.
        /// </summary>
        private string getEmpID()
        {
            string strempid = "select max(emp_id) from emp";
            DataSet pDs = op.ExecuteQuery(strempid);
            string ret = string.Empty;
            if (pDs != null)
            {
                if (pDs.Tables[0].Rows.Count > 0)
                {
                    ret = pDs.Tables[0].Rows[0][0].ToString();
                    if (!String.IsNullOrEmpty(ret))
                    {
                        ret =( int.Parse(ret) + 1).ToString();
                        int slen = ret.Length;
                        // The loop count is fixed from the length before padding, so ids of ten or
                        // more digits get no zeros.
                        for (int i = 0; i < 10 - slen; i++)
                        {
                            ret = "0" + ret;
                        }
                    }
                    else
                    {
                        ret = "0000000001";
                    }
                }
                else
                {
                    ret = "0000000001";
                }
            }
            else
            {
                ret = "0000000001";
            }

            return ret;
        }

        /// <summary>
        /// Reads the stored fingerprint count, then fetches each record by index from 1 up to that
        /// count and saves it through doInsetFP500.
        /// </summary>
        public void GetAllFp()
        {
            if (_DeviceProfile == null) return;

            int iDataSize = 1024;
            Byte[] Data = new Byte[iDataSize];
            Byte[] verData = new Byte[1280];
            CommLibrary.CommMsg.FillMemory(verData, verData.Length, (Byte)0);
            int iReturnLen = 0;
            int Return = -1;

            setDeviceComm();

            Byte[] SndData = new Byte[10];
            int ret = -1;
            UInt32 CommHandle = 0;
            ret = lnkComm.doOpenChannel(clDeviceInfo.Address, clDeviceInfo.AddressExt, ref CommHandle);

            if (ret != 0)
            {
                CommLibrary.CommMsg.Myinformation(String.Format("{0}, {1}", CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E003"), ""));
                return;
            }
            clDeviceInfo.CommHandle = CommHandle;


            SndData[1] = (Byte)0;
            ret = lnkComm.doUniCommnad(clDeviceInfo, SDKLibrary.UniCommandList.Cmd.CMD_GET_TOTAL, SndData, 1, verData, ref iReturnLen, ref Return);
            int PwrTotalFp = 0;
            int PwrMaxTotalFp = 0;
            // If the totals command fails, PwrTotalFp stays 0, the loop is skipped and the "Read
            // OK" message is still shown at the end.
            if (ret == 0)
            {
                obj510.doGET_TOTAL2200(verData, ref PwrTotalFp, ref PwrMaxTotalFp, ref Return);

            }

            if (PwrTotalFp > 0)
            {
                progressBar1.Minimum = (0);
                progressBar1.Value = (0);
                progressBar1.Maximum = (PwrTotalFp);

                for (int pwrIndex = 1; pwrIndex <= PwrTotalFp; pwrIndex++)
                {
                    try
                    {
                        // The index is sent as the four bytes from BitConverter in the machine's
                        // byte order; on little-endian hardware index 3 is sent as 3, 0, 0, 0.
                        SndData = BitConverter.GetBytes(pwrIndex);
                        ret = lnkComm.doUniCommnad(clDeviceInfo, SDKLibrary.UniCommandList.Cmd.CMD_GETONE_FP_INDEX, SndData, 4, verData, ref iReturnLen, ref Return);

                        if (ret == 0)
                        {

                            // The boolean result is not checked, so a record that fails to save
                            // does not stop the loop.
                            doInsetFP500(verData);
                        }

                    }
                    catch
                    {
                        // An exception for any index ends the whole loop; the channel is still
                        // closed and the success message shown.
                        break;
                    }
                    progressBar1.Value += 1;
                }
            }
            ret = lnkComm.doCloseChannel(CommHandle);
            CommLibrary.CommMsg.Myinformation(HDLanguageResource.GetControlText(this.Name, "uc68E006", "Read OK"));

        }

        /// <summary>
        /// Sends Mifare reader settings straight through CHTA_DLL.SetMifareReader, using the IP,
        /// port and address from TryGetParameters instead of the lnkComm channel.
        /// </summary>
        private void btnSetMifare_Click(object sender, EventArgs e)
        {
            if (_DeviceProfile == null) return;

            string IP = string.Empty;
            int Port = -1;
            int Address = -1;
            TryGetParameters(ref IP, ref Port, ref Address);

            Byte[] SndData = new Byte[21];

            // Both controls write into the same 21-byte buffer in this order, so bytes written by
            // both end up with the second control's values; byte 0 is then forced to zero after
            // both.
            uc86MifareReader1.DataOutput(ref SndData);
            uc86MifareBack1.DataOutput(ref SndData);
            SndData[0] = 0;
            // All 21 bytes are sent with a timeout argument of 5000, and the last argument tells
            // the call whether the device type counts as AGC.
            int ret = SDKLibrary.CommunicateTools.CHTA_DLL.SetMifareReader(IP, Port, Address, SndData, SndData.Length, 5000,SDKLibrary.CommunicateTools.CHTA_DLL.IsAGC_Device(_DeviceProfile.DeviceProfile.Devicetype_id));
            if (ret != 0)
            {
                CommLibrary.CommMsg.Myinformation(String.Format("{0}, {1}", HDLanguageResource.GetControlText(this.Name, "uc68E005", "Failure"), ret.ToString()));
            }
            else
                CommLibrary.CommMsg.Myinformation(HDLanguageResource.GetControlText(this.Name, "uc68E004", "OK"));
        }

        /// <summary>
        /// Reacts only when the sender is a CheckBox. The first time it is checked, the message is
        /// skipped and m_bIsFirstTime is cleared; later checks show the HTA035 message.
        /// </summary>
        private void uc86LCDParam1_OnDisplayChange(object sender, EventArgs e)
        {
            CheckBox obj = sender as CheckBox;
            if (obj != null)
            {
                if (obj.Checked)
                {
                    if (!m_bIsFirstTime)
                        CommLibrary.CommMsg.Myinformation(HDLanguageResource.GetControlText(this.Name, "HTA035", "OK"));
                    else
                        m_bIsFirstTime = false;
                }
                else
                {
                    // Unchecking also clears the flag, so the next check after that shows the
                    // message.
                    m_bIsFirstTime = false;
                }
            }
        }
    }
}
