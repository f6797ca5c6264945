/*
 * Reads and writes this controller's settings for the user control: the device clock, system info,
 * a total/version record, and per-door IO and door-property settings; save stores the edited
 * parameters in the database. Each device action copies connection fields from
 * _DeviceProfile.DeviceProfile into the shared clDeviceInfo, connects or opens a channel, sends
 * one command, parses the reply, reports the outcome in a message box and disconnects. Reply
 * parsing goes through objUni for controller-wide data and through obj510s, one entry per door,
 * for door data. tsbGetDoor_Click fills obj510s for every door in the selector first, and only
 * then are doShow2104 and doShow2107 called to copy the selected door into the controls. The
 * fields clDeviceInfo, _eeShift, _eeData and _eeContinue are shared and are overwritten by each
 * read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using ClassLibraryGroup;
using CommLibrary;
using BelleBex;
using EvbeVex;
using BusinessObjectAccess;
using SDKLibrary;
using System.Text.RegularExpressions;

using MultiLanguage;
using ClassLibraryGroup.DraromexUC;

namespace WCLDevice24
{
    public partial class ucHAC4200N : ucTemplate24
    {
        private void cbWiegandEnable_CheckedChanged(object sender, EventArgs e)
        {
            
        }
   
        /// <summary>
        /// Selects the first reader entry before doloadcomb runs. The week schedule list is bound
        /// only while uni2107_06 has no items, so it is not bound again once filled. Door 1 is then
        /// preselected, so a later read shows door index 0.
        /// </summary>
        private void ucRac4600_Load(object sender, EventArgs e)
        {
            tsbCombReader.SelectedIndex = 0;
            doloadcomb();
            if (uni2107_06.Items.Count == 0)
                WeekScheduleBinding();

            tsbSelectDoorNumber.SelectedIndex = 0;
        }

        /// <summary>
        /// Shows the loading indicator, then lets BytesDataOutput fill _eedata from the controls.
        /// GetParam collects the parameter strings, which are sorted before SaveParameterToDB
        /// receives both the strings and the bytes. Save runs after the database write, and the
        /// loading indicator is cleared before the confirmation message appears.
        /// </summary>
        public override void btnSave_Click(object sender, EventArgs e)
        {
            this.StartucLoading(true);

            this.BytesDataOutput(ref _eedata);

            List<string> myarray = new List<string>();
            this.GetParam(myarray);
            myarray.Sort();
            _IAddToDatabase.StringList = myarray;
            _IAddToDatabase.SaveParameterToDB(_DeviceProfile, _eedata);

            string strMSG = CommMsg.GetTextSTRINGS("STR_WCLPatrol_001");
            this.Save();
            this.StartucLoading(false);
            CommMsg.Myinformation(strMSG);
        }

        /// <summary>
        /// Fills clDeviceInfo, including Controllerid, and opens the password dialog modally. When
        /// the dialog closes, updatelogindata reloads the credentials from the database so the text
        /// boxes match whatever the dialog stored.
        /// </summary>
        private void button1_Click_1(object sender, EventArgs e)
        {
            clDeviceInfo.Address = _DeviceProfile.DeviceProfile.Address;
            clDeviceInfo.AddressExt = _DeviceProfile.DeviceProfile.AddressExt;
            clDeviceInfo.Loginuser = _DeviceProfile.DeviceProfile.Loginuser;
            clDeviceInfo.Loginpassword = _DeviceProfile.DeviceProfile.Loginpassword;
            clDeviceInfo.Nodeid = _DeviceProfile.DeviceProfile.Deploydevice_no;
            // Login is turned off only when the device type id contains this substring. Every
            // other type connects with the user and password copied above.
            if (_DeviceProfile.DeviceProfile.Devicetype_id.Contains("HAC-2100"))
                clDeviceInfo.Needlogin = false;
            else
                clDeviceInfo.Needlogin = true;
            clDeviceInfo.Controllerid = _DeviceProfile.DeviceProfile.Objid;

            frmHAC4200ChangePassword frm = new frmHAC4200ChangePassword(clDeviceInfo);
            frm.ShowDialog();
            updatelogindata();
        }

        private void updatelogindata()
        {
            // Single quotes in the id are doubled before it is placed inside the quoted SQL
            // literal.
            string sql = "SELECT * FROM DeployDevice where deploydevice_id='" + (Convert.ToString(_DeviceProfile.DeviceProfile.Objid) ?? string.Empty).Replace("'", "''") + "'";
            Operation op = new Operation();
            DataTable dt = op.ExecuteQueryDataTable(sql);
            // The profile is updated only when exactly one row matches. With zero or several rows,
            // the text boxes still show the credentials already held in the profile. The EEAnti
            // and EEShift columns supply the login user and the password.
            if (dt.Rows.Count == 1)
            {
                _DeviceProfile.DeviceProfile.Loginuser = dt.Rows[0]["EEAnti"].ToString();
                _DeviceProfile.DeviceProfile.Loginpassword = dt.Rows[0]["EEShift"].ToString();
            }
            txtLoginUser.Text = _DeviceProfile.DeviceProfile.Loginuser;
            txtLoginPassword.Text = _DeviceProfile.DeviceProfile.Loginpassword;
        }

        /// <summary>
        /// Reads the system info block and fills the uni2001 grid, one row per entry of
        /// objUni.dicSYS01. The raw reply is also saved through SetEE_Continue.
        /// </summary>
        private void tsbGetInfo_Click(object sender, EventArgs e)
        {
            if (null == _DeviceProfile)
                return;

            // Loads the "Forms"/"UI" language table before any control text below is looked up.
            MultiLanguage.HDLanguageResource.XmlHashtable = MultiLanguage.HDLanguageResource.ReadResource("Forms", "UI");

            #region Connect
            clDeviceInfo.Address = _DeviceProfile.DeviceProfile.Address;
            clDeviceInfo.AddressExt = _DeviceProfile.DeviceProfile.AddressExt;
            clDeviceInfo.Loginuser = _DeviceProfile.DeviceProfile.Loginuser;
            clDeviceInfo.Loginpassword = _DeviceProfile.DeviceProfile.Loginpassword;
            clDeviceInfo.Nodeid = _DeviceProfile.DeviceProfile.Deploydevice_no;
            if (_DeviceProfile.DeviceProfile.Devicetype_id.Contains("HAC-2100"))
                clDeviceInfo.Needlogin = false;
            else
                clDeviceInfo.Needlogin = true;

            int err = -1;

            byte[] databuffer = new byte[256];
            // The connect result is overwritten on the next line, so success is decided only by
            // the info command's result together with err.
            bool btryResult = cUniDeviceCommand.doConnect(ref clDeviceInfo, ref err);
            btryResult = cUniDeviceCommand.doGET_INFO2001(clDeviceInfo, ref databuffer, ref err);
            #endregion

            if (btryResult == true && err == 0)
            {
                #region doResultProcess
                // Keeps a copy of the raw reply in _eeContinue, sized to databuffer. That size is
                // 256 unless the command call replaced the array.
                Array.Resize<byte>(ref _eeContinue, databuffer.Length);
                Array.Copy(databuffer, 0, _eeContinue, 0, databuffer.Length);
                objUni.doGET_INFO2001(databuffer, ref err);
                // Sorts the parsed entries by key so the grid rows come out in key order.
                var sortDicSYS01 = objUni.dicSYS01.OrderBy(o => o.Key).ToDictionary(p => p.Key, p => p.Value);
                DataTable dt = GetFunCollectTable();
                foreach (KeyValuePair<string, string> item in sortDicSYS01)
                {
                    DataRow drnew = dt.NewRow();
                    // The first four key characters are read as hex, so a key beginning "0A01"
                    // gives 2561. Because Convert.ToInt16 is used, prefixes above "7FFF" produce
                    // negative numbers.
                    drnew["ID"] = Convert.ToInt16(item.Key.Substring(0, 4), 16);
                    // The text resource name is built from the key starting at its third
                    // character.
                    drnew["FunText"] = CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_ucUni_FunC2001_" + item.Key.Substring(2));
                    drnew["FunData"] = item.Value;
                    dt.Rows.Add(drnew);
                }
                uni2001.DataSource = dt;
                _IAddToDatabase.SetEE_Continue(_DeviceProfile.DeviceProfile, _eeContinue);
                #endregion
            }
            else
            {
                // On failure, the error code is shown and the device is disconnected. The early
                // return skips saving to the database and the "Read OK" message.
                CommMsg.Myinformation(String.Format("{0}, {1}", CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E003"), err.ToString()));
                bool btryResult1 = cUniDeviceCommand.doDisConnect(clDeviceInfo, ref err);
                return;
            }
            bool btryResult2 = cUniDeviceCommand.doDisConnect(clDeviceInfo, ref err);

            CommMsg.Myinformation(HDLanguageResource.GetControlText(Name, "uc68E006", "Read OK"));
        }
        /// <summary>
        /// Builds an empty table with three string columns, so the Int16 ID assigned later is
        /// stored as its decimal text.
        /// </summary>
        private static DataTable GetFunCollectTable()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("ID", typeof(String));
            dt.Columns.Add("FunText", typeof(String));
            dt.Columns.Add("FunData", typeof(String));

            return dt;
        }

        private void btnMyDateTime_Click_1(object sender, EventArgs e)
        {
            SetDateTime(dateTimePicker1.Value);
        }

        private void btnDateTime_Click(object sender, EventArgs e)
        {
            GetDateTime();
        }

        private void btnPcDateTime_Click_1(object sender, EventArgs e)
        {
            // Takes the PC time from clGetDateTime.doGet, passing the hour value that
            // clGetDeviceAdjustHour returns for this device's Objid, and sends it as the new
            // device time.
            DateTime dtPCNow = clGetDateTime.doGet(clGetDeviceAdjustHour.doGetHour(_DeviceProfile.DeviceProfile.Objid));
            SetDateTime(dtPCNow);

        }

        /// <summary>
        /// Connects, sends the set-time command with inDateTime, reports the result and
        /// disconnects. The disconnect runs on both the success and the failure path.
        /// </summary>
        protected void SetDateTime(DateTime inDateTime)
        {
            if (null == _DeviceProfile)
                return;

            DateTime dtSet = inDateTime;
            clDeviceInfo.Address = _DeviceProfile.DeviceProfile.Address;
            clDeviceInfo.AddressExt = _DeviceProfile.DeviceProfile.AddressExt;
            clDeviceInfo.Loginuser = _DeviceProfile.DeviceProfile.Loginuser;
            clDeviceInfo.Loginpassword = _DeviceProfile.DeviceProfile.Loginpassword;
            clDeviceInfo.Nodeid = _DeviceProfile.DeviceProfile.Deploydevice_no;
            if (_DeviceProfile.DeviceProfile.Devicetype_id.Contains("HAC-2100"))
                clDeviceInfo.Needlogin = false;
            else
                clDeviceInfo.Needlogin = true;

            int err = 0;
            bool btryResult = cUniDeviceCommand.doConnect(ref clDeviceInfo, ref err);
            btryResult = cUniDeviceCommand.doSET_DATETIME2002(clDeviceInfo, dtSet, ref err);
            if (btryResult == true && err == 0)
            {
                // The escaped slashes in the format string print a literal "/" instead of the
                // culture's date separator, for example 2024/03/05 14:07:09.
                CommMsg.Myinformation(String.Format("{0}\n{1}", HDLanguageResource.GetControlText(Name, "uc68E002", "Set Time OK"), String.Format("{0:yyyy\\/MM\\/dd HH:mm:ss}", dtSet)));
            }
            else
            {
                CommMsg.Myinformation(String.Format("{0}, {1}", HDLanguageResource.GetControlText(Name, "uc68E001", "Error Code of Set Time"), err.ToString()));
            }
            btryResult = cUniDeviceCommand.doDisConnect(clDeviceInfo, ref err);
        }

        /// <summary>
        /// Reads the device clock. On success, the time is shown in a message and in lblTDateTime;
        /// on failure, the label keeps its previous text.
        /// </summary>
        protected void GetDateTime()
        {
            if (null == _DeviceProfile)
                return;

            clDeviceInfo.Address = _DeviceProfile.DeviceProfile.Address;
            clDeviceInfo.AddressExt = _DeviceProfile.DeviceProfile.AddressExt;
            clDeviceInfo.Loginuser = _DeviceProfile.DeviceProfile.Loginuser;
            clDeviceInfo.Loginpassword = _DeviceProfile.DeviceProfile.Loginpassword;
            clDeviceInfo.Nodeid = _DeviceProfile.DeviceProfile.Deploydevice_no;
            if (_DeviceProfile.DeviceProfile.Devicetype_id.Contains("HAC-2100"))
                clDeviceInfo.Needlogin = false;
            else
                clDeviceInfo.Needlogin = true;

            DateTime dtDevice = default(DateTime);
            int err = 0;
            bool btryResult = cUniDeviceCommand.doConnect(ref clDeviceInfo, ref err);
            btryResult = cUniDeviceCommand.doGET_DATETIME2003(clDeviceInfo, ref dtDevice, ref err);
            if (btryResult == true && err == 0)
            {
                // Month and day are zero-padded by prefixing "0" and keeping the last two
                // characters. Month 7 gives "07" → "07", and month 12 gives "012" → "12". The year
                // is not padded.
                string sMonth = "0" + dtDevice.Month.ToString();
                sMonth = sMonth.Substring(sMonth.Length - 2, 2);
                string sDay = "0" + dtDevice.Day.ToString();
                sDay = sDay.Substring(sDay.Length - 2, 2);
                string sDateTime = dtDevice.Year.ToString() + "/" + sMonth + "/" + sDay + dtDevice.ToString(" HH:mm:ss");
                CommMsg.Myinformation(String.Format("{0}\n{1}", HDLanguageResource.GetControlText(Name, "RAC007", "Get Time OK"), sDateTime));
                lblTDateTime.Text = sDateTime;
            }
            else
            {
                CommMsg.Myinformation(String.Format("{0}, {1}", HDLanguageResource.GetControlText(Name, "RAC008", "Error Code of Get Time"), err.ToString()));
            }
            btryResult = cUniDeviceCommand.doDisConnect(clDeviceInfo, ref err);
        }

        /// <summary>
        /// Reads the total record, then has objUni extract a type number and a version number.
        /// These fill the two placeholders of the localized format string.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            if (null == _DeviceProfile)
                return;

            clDeviceInfo.Address = _DeviceProfile.DeviceProfile.Address;
            clDeviceInfo.AddressExt = _DeviceProfile.DeviceProfile.AddressExt;
            clDeviceInfo.Loginuser = _DeviceProfile.DeviceProfile.Loginuser;
            clDeviceInfo.Loginpassword = _DeviceProfile.DeviceProfile.Loginpassword;
            clDeviceInfo.Nodeid = _DeviceProfile.DeviceProfile.Deploydevice_no;
            if (_DeviceProfile.DeviceProfile.Devicetype_id.Contains("HAC-2100"))
                clDeviceInfo.Needlogin = false;
            else
                clDeviceInfo.Needlogin = true;


            byte[] eedata = new byte[0];
            int err = 0;
            bool btryResult = cUniDeviceCommand.doConnect(ref clDeviceInfo, ref err);
            btryResult = cUniDeviceCommand.doGET_TOTAL2200(clDeviceInfo, ref eedata, ref err);
            
            if (btryResult == true && err == 0)
            {
                int RACtype = 0;
                int RACVersion = 0;
                objUni.doGET_TOTAL2200(eedata, ref RACtype, ref RACVersion, ref err);
                String sField = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_RACVersion2");
                CommMsg.Myinformation(String.Format(sField, RACtype.ToString(), RACVersion.ToString()));
            }
            else
            {
                // The failure message uses the same RAC008 text that the clock read uses, followed
                // by the error code.
                CommMsg.Myinformation(String.Format("{0}, {1}", HDLanguageResource.GetControlText(Name, "RAC008", "Error Code of Get Time"), err.ToString()));
            }
            bool btryResult2 = cUniDeviceCommand.doDisConnect(clDeviceInfo, ref err);
        }


        /// <summary>
        /// Points clDeviceInfo at the deployment IP, the port or baud rate, and the node number.
        /// Login fields and Needlogin are left as they were.
        /// </summary>
        private void setDeviceComm()
        {

            string _ip = string.Empty;
            int _port = -1;
            int _node = -1;

            this.TryGetParameters(out _ip, out _port, out _node);
      
            clDeviceInfo.Address = _ip;
            clDeviceInfo.AddressExt = _port.ToString();
            clDeviceInfo.Nodeid = _node;

        }

        /// <summary>
        /// Connection type "0" reads Ip_port as the port; any other type reads Baudrate instead. If
        /// the conversion throws, 4660 or 19200 is used. outIP and outNode are copied straight from
        /// the profile.
        /// </summary>
        private void TryGetParameters(out string outIP, out int outPort, out int outNode)
        {
            outIP = _DeviceProfile.DeviceProfile.Deploydevice_ip;
            try
            {
                if (_DeviceProfile.DeviceProfile.Deployconntype == "0")
                    outPort = Convert.ToInt32(_DeviceProfile.DeviceProfile.Ip_port);
                else
                    outPort = Convert.ToInt32(_DeviceProfile.DeviceProfile.Baudrate);
            }
            catch
            {
                if (_DeviceProfile.DeviceProfile.Deployconntype == "0")
                    outPort = 4660;
                else
                    outPort = 19200;
            }
                
            outNode = _DeviceProfile.DeviceProfile.Deploydevice_no;
        }

        /// <summary>
        /// Only the digits 0–9 pass, so hex text containing A–F returns false. An empty string
        /// matches and returns true.
        /// </summary>
        private bool IsNumber(string strNum)
        {
            //判斷是否為數字
            return Regex.IsMatch(strNum, @"^[0-9]*$");
        }


        /// <summary>
        /// Opens one channel and reads the IO record (2104) for every door, then the property
        /// record (2107) for every door, storing each parsed result in obj510s. Afterwards it shows
        /// the selected door and calls doloadInOut. The channel handle is closed in the finally
        /// block.
        /// </summary>
        private void tsbGetDoor_Click(object sender, EventArgs e)
        {
            if (null == _DeviceProfile)
                return;

            MultiLanguage.HDLanguageResource.XmlHashtable = MultiLanguage.HDLanguageResource.ReadResource("Forms", "UI");
            // The 256-byte reply buffer is zero-filled and then reused for every command in this
            // method.
            byte[] eeDevice = new byte[256];
            CommMsg.FillMemory(eeDevice, eeDevice.Length, 0x00);
            int iError = -1;
            int iByteCount = 0;

            #region Connect
            setDeviceComm();
            #region read 2104
            // Only door[0] is sent, because each command passes a length of 1.
            byte[] door = new byte[10];    //方框之門號

            int Err = -1;
            uint myhandle = 0;

            try
            {
                door[0] = Convert.ToByte(Convert.ToInt16(tsbSelectDoorNumber.Text));
            }
            catch { }
            Err = lnkComm.doOpenChannel(clDeviceInfo.Address, clDeviceInfo.AddressExt, ref myhandle);
            // doUniCommnad talks over this handle, so it must be stored in clDeviceInfo before any
            // command is sent.
            clDeviceInfo.CommHandle = myhandle;
            
            try
            {

                int FunID2104 = -1;
                clDeviceInfo.Nodeid = _DeviceProfile.DeviceProfile.Deploydevice_no;
                // Door numbers are 1-based on the wire and 0-based in obj510s. obj510s therefore
                // needs at least as many entries as the selector has items.
                for (int i = 1; i < tsbSelectDoorNumber.Items.Count + 1; i++)
                {

                    door[0] = Convert.ToByte(i);
                    FunID2104 = lnkComm.doUniCommnad(clDeviceInfo, UniCommandList.Cmd.GET_DOORIO2104, door, 1, eeDevice, ref iByteCount, ref iError);

                    if (FunID2104 == 0)
                    {
                        // _eeShift ends up holding the raw reply of the last door that answered
                        // successfully.
                        Array.Resize<byte>(ref _eeShift, iByteCount);
                        Array.Copy(eeDevice, 0, _eeShift, 0, iByteCount);

                        obj510s[i - 1].doGET_DOORIO2104(eeDevice, ref iError);

                    }
                   
                }
                // Success is judged from the FunID2104 of the last loop pass only.
                if (FunID2104 == 0 )
                {


                    groupDoorAction.Focus();
                    // The selector text is a 1-based door number, so "2" becomes index 1.
                    int curDoorNumber = Convert.ToInt16(tsbSelectDoorNumber.Text) - 1; //要滾動先前的設定值
                    doShow2104(curDoorNumber);
                }
                else
                {
                    lnkComm.doCloseChannel(myhandle);
                    CommMsg.Myinformation(String.Format("{0}, {1}", CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E003"), FunID2104.ToString()));
                    return;
                }

                int FunID2107 = -1;

                for (int i = 1; i < tsbSelectDoorNumber.Items.Count + 1; i++)
                {

                    door[0] = Convert.ToByte(i);
                    FunID2107 = lnkComm.doUniCommnad(clDeviceInfo, UniCommandList.Cmd.GET_MCODE2107, door, 1, eeDevice, ref iByteCount, ref iError);

                    if (FunID2107 == 0)
                    {
                        // _eeData is resized to the reply length, so it keeps the last successful
                        // door's raw 2107 reply.
                        Array.Resize<byte>(ref _eeData, iByteCount);
                        Array.Copy(eeDevice, 0, _eeData, 0, iByteCount);

                        // The first two reply bytes are skipped before parsing, so a 72-byte reply
                        // is parsed as 70 bytes. This needs iByteCount of at least 2.
                        byte[] ee = new byte[_eeData.Length - 2];
                        Array.Copy(_eeData, 2, ee, 0, _eeData.Length - 2);
                        obj510s[i - 1].doGET_MCODE2107(ee, ee.Length, ref iError);

                    }

                }
                // As with the IO read, only the last door's FunID2107 decides whether the selected
                // door is shown or the error is reported.
                if (FunID2107 == 0)
                {

                    int curDoorNumber = Convert.ToInt16(tsbSelectDoorNumber.Text) - 1; //要滾動先前的設定值
                    doShow2107(curDoorNumber);
                }
                else
                {
                    lnkComm.doCloseChannel(myhandle);
                    CommMsg.Myinformation(String.Format("{0}, {1}", CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E003"), FunID2107.ToString()));
                    return;
                }

                doloadInOut();

            }
            catch (Exception er)
            {
                CommMsg.Myinformation(CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E003") + er.Message);
            }
            #endregion


            #endregion
            finally
            {
                lnkComm.doCloseChannel(myhandle);
            }
            CommMsg.Myinformation(HDLanguageResource.GetControlText(Name, "uc68E006", "OK"));
        }

        #region 2104
        /// <summary>
        /// Copies one door's IO record into the controls. Stored times are in tenths, so 30
        /// displays as 3.0. The exit button value is capped at 2, and a case value of 0xFF selects
        /// index 1 (otherwise 0). The sensor value is capped at 4 for the login-less device type
        /// when its list has more than three items, and at 2 otherwise. The lock-sense alarm value
        /// is shifted down by one, so a stored 0 gives −1 and clears that selection.
        /// </summary>
        private void doShow2104(int icurrentDoor)
        {

            int iError = 0;
            // A door whose record was never read is filled by parsing a built-in default record,
            // so the lines below always have data to show.
            if (obj510s[icurrentDoor].stUniDoorIO == null)
            {
              
                _eeShift = CommLibrary.CommMsg.HexStrToBytes("0001032800000000FFFF0000010000");
                obj510s[icurrentDoor].doGET_DOORIO2104(_eeShift, ref iError);
            }

            //門資料(E42104_0)

            //繼電器動作
            uni2104_02_0.SelectedIndex = obj510s[icurrentDoor].stUniDoorIO[0].iDoorRelay == 0xFFFF ? 0 : 1;//開門方式
            // A relay value of 0xFFFF selects mode 0 and leaves the time box unchanged. Any other
            // value selects mode 1 and is shown divided by 10.
            if (uni2104_02_0.SelectedIndex == 1)
                uni2104_02_1.Value = Convert.ToDecimal(obj510s[icurrentDoor].stUniDoorIO[0].iDoorRelay) / 10;

            //門磁警報
            uni2104_03_0.SelectedIndex = obj510s[icurrentDoor].stUniDoorIO[0].iDoorAlarm == 0xFFFF ? 1 : (obj510s[icurrentDoor].stUniDoorIO[0].iDoorAlarm == 0x0000 ? 0 : 2); 
            // An alarm value of 0xFFFF maps to index 1 and 0 maps to index 0. Any other value maps
            // to index 2, with its time shown divided by 10, so 100 becomes 10.0.
            if (uni2104_03_0.SelectedIndex == 2)
                uni2104_03_1.Value = Convert.ToDecimal(obj510s[icurrentDoor].stUniDoorIO[0].iDoorAlarm) / 10;

            //出門按鈕
            uni2104_04.SelectedIndex = obj510s[icurrentDoor].stUniDoorIO[0].iDoorPush < 2 ? obj510s[icurrentDoor].stUniDoorIO[0].iDoorPush : 2;

            //箱體警報
            uni2104_05.SelectedIndex = obj510s[icurrentDoor].stUniDoorIO[0].iDoorCase == 0xFF ? 1 : 0;

            //請求輸出(E42104_1)
            if (DeviceProfile.DeviceProfile.Devicetype_id.Contains("HAC-2100") && uni2104_06.Items.Count > 3)  //panic open
                uni2104_06.SelectedIndex = obj510s[icurrentDoor].stUniDoorIO[0].iDoorSensor < 4 ? obj510s[icurrentDoor].stUniDoorIO[0].iDoorSensor : 4;
            else
                uni2104_06.SelectedIndex = obj510s[icurrentDoor].stUniDoorIO[0].iDoorSensor < 2 ? obj510s[icurrentDoor].stUniDoorIO[0].iDoorSensor : 2;
                    
            //遲滯控制動作時間
            uni2104_07.Value = Convert.ToDecimal(obj510s[icurrentDoor].stUniDoorIO[0].iDoorDetectTime) / 10;
            //門電鎖感測警報
            uni2104_08.SelectedIndex = Convert.ToInt32(obj510s[icurrentDoor].stUniDoorIO[0].iDoorDetectAlarm) -1;
            //物理性強制開門行為
            uni2104_09.SelectedIndex = obj510s[icurrentDoor].stUniDoorIO[0].iDoorRelayMode;

        }
        #endregion

        #region 2107
        /// <summary>
        /// Copies one door's property dictionary into the controls. Keys 0002 through 0021 are read
        /// without protection, so a missing key or a bad value throws back to the caller. Keys 0022
        /// through 0026 are read inside try blocks that keep or reset their control.
        /// </summary>
        private void doShow2107(int icurrentDoor)
        {

            int iError = 0;
            if (_eeData == null)
                _eeData = new byte[72];
            // A door with no properties gets a built-in default record. As with a device reply,
            // its first two bytes are skipped before parsing.
            if (obj510s[icurrentDoor].dicDoorPorperty == null || obj510s[icurrentDoor].dicDoorPorperty.Count == 0)
            {
                _eeData = CommLibrary.CommMsg.HexStrToBytes("001403000000010100000000000000000000000000000000000000000000000030303030000000000000000000000000313139300000000000000000000000000101000200000000010200");

                obj510s[icurrentDoor].dicDoorPorperty = new Dictionary<string, string>();
        
                byte[] ee = new byte[_eeData.Length - 2];
                Array.Copy(_eeData, 2, ee, 0, _eeData.Length - 2);

                if (obj510s[icurrentDoor].dicDoorPorperty.Count == 0)
                    obj510s[icurrentDoor].dicDoorPorperty = new Dictionary<string, string>();
                obj510s[icurrentDoor].doGET_MCODE2107(ee, ee.Length, ref iError);
            }
            //門屬性(E42107)
            uni2107_02.SelectedIndex = Convert.ToInt16(obj510s[icurrentDoor].dicDoorPorperty["0002"].Substring(2, 2) + obj510s[icurrentDoor].dicDoorPorperty["0002"].Substring(0, 2), 16);  //2020/5/8 for index out of range
            // Two-byte values are stored as little-endian hex, so the byte pairs are swapped
            // before parsing: "0100" becomes "0001", which is 1. Any value containing "FF" selects
            // index 129.
            uni2107_06.SelectedIndex = obj510s[icurrentDoor].dicDoorPorperty["0006"].IndexOf("FF") > -1 ? 129 : Convert.ToInt16(obj510s[icurrentDoor].dicDoorPorperty["0006"].Substring(2, 2) + obj510s[icurrentDoor].dicDoorPorperty["0006"].Substring(0, 2), 16);
            uni2107_18.SelectedIndex = Convert.ToInt16(obj510s[icurrentDoor].dicDoorPorperty["0018"].Substring(2, 2) + obj510s[icurrentDoor].dicDoorPorperty["0018"].Substring(0, 2), 16);
            //門卡控制
            uni2107_09.SelectedIndex = Convert.ToInt16(obj510s[icurrentDoor].dicDoorPorperty["0009"].Substring(2, 2) + obj510s[icurrentDoor].dicDoorPorperty["0009"].Substring(0, 2), 16);
            //門CODE控制
            uni2107_10.SelectedIndex = Convert.ToInt16(obj510s[icurrentDoor].dicDoorPorperty["0010"].Substring(2, 2) + obj510s[icurrentDoor].dicDoorPorperty["0010"].Substring(0, 2), 16);

            // A value with non-digit characters loses its first two characters, and the next 14
            // are shown. The shortened text also replaces the value stored in the dictionary.
            if (!IsNumber(obj510s[icurrentDoor].dicDoorPorperty["0011"].ToString()))
            {
                obj510s[icurrentDoor].dicDoorPorperty["0011"] = obj510s[icurrentDoor].dicDoorPorperty["0011"].Remove(0, 2);
                uni2107_11.Text = obj510s[icurrentDoor].dicDoorPorperty["0011"].Substring(0, 14);
            }
            else
            {
                // An all-digit value is treated as hex-encoded text, with NULs and spaces removed,
                // so "3132" is shown as "12".
                uni2107_11.Text = CommMsg.ByteArrayToString(CommMsg.HexStrToBytes(obj510s[icurrentDoor].dicDoorPorperty["0011"])).Replace('\0', ' ').Replace(" ", "");
            }
            if (!IsNumber(obj510s[icurrentDoor].dicDoorPorperty["0012"].ToString()))
            {
                obj510s[icurrentDoor].dicDoorPorperty["0012"] = obj510s[icurrentDoor].dicDoorPorperty["0012"].Remove(0, 2);
                uni2107_12.Text = obj510s[icurrentDoor].dicDoorPorperty["0012"].Substring(0, 14);
            }
            else
            {
                uni2107_12.Text = CommMsg.ByteArrayToString(CommMsg.HexStrToBytes(obj510s[icurrentDoor].dicDoorPorperty["0012"])).Replace('\0', ' ').Replace(" ", "");
            }
            if (!IsNumber(obj510s[icurrentDoor].dicDoorPorperty["0013"].ToString()))
            {
                obj510s[icurrentDoor].dicDoorPorperty["0013"] = obj510s[icurrentDoor].dicDoorPorperty["0013"].Remove(0, 2);
                uni2107_13.Text = obj510s[icurrentDoor].dicDoorPorperty["0013"].Substring(0, 14);
            }
            else
            {
                uni2107_13.Text = CommMsg.ByteArrayToString(CommMsg.HexStrToBytes(obj510s[icurrentDoor].dicDoorPorperty["0013"])).Replace('\0', ' ').Replace(" ", "");
            }


            // Only the exact string "01" checks the box; any other value unchecks it.
            uni2107_03.Checked = obj510s[icurrentDoor].dicDoorPorperty["0003"].Equals("01") ? true : false;

            uni2107_04.Checked = obj510s[icurrentDoor].dicDoorPorperty["0004"].Equals("01") ? true : false;
            uni2107_05.Checked = obj510s[icurrentDoor].dicDoorPorperty["0005"].Equals("01") ? true : false;
            // "00" selects index 0, and any other value selects index 1.
            uni2107_08.SelectedIndex = obj510s[icurrentDoor].dicDoorPorperty["0008"].Equals("00") ? 0 : 1;
            uni2107_14.Checked = obj510s[icurrentDoor].dicDoorPorperty["0014"].Equals("01") ? true : false;
            uni2107_15.Checked = obj510s[icurrentDoor].dicDoorPorperty["0015"].Equals("01") ? true : false;
            uni2107_16.Checked = obj510s[icurrentDoor].dicDoorPorperty["0016"].Equals("01") ? true : false;

            uni2107_18.SelectedIndex = Convert.ToInt16(obj510s[icurrentDoor].dicDoorPorperty["0018"].Substring(2, 2) + obj510s[icurrentDoor].dicDoorPorperty["0018"].Substring(0, 2), 16);
            // This value is parsed as hex, so "0A" sets 10.
            uni2107_19.Value = Convert.ToInt32(obj510s[icurrentDoor].dicDoorPorperty["0019"], 16);
            // Parsed as decimal text, so "02" selects the third option. A value outside 0–2 leaves
            // all three radio buttons as they were.
            switch (Convert.ToInt16(obj510s[icurrentDoor].dicDoorPorperty["0017"]))
            {
                case 0:
                    uni2107_17_0.Checked = true;
                    break;
                case 1:
                    uni2107_17_1.Checked = true;
                    break;
                case 2:
                    uni2107_17_2.Checked = true;
                    break;
            }
            switch (Convert.ToInt16(obj510s[icurrentDoor].dicDoorPorperty["0020"]))
            {
                case 0:
                    uni2107_20_0.Checked = true;
                    break;
                case 1:
                    uni2107_20_1.Checked = true;
                    break;
                case 2:
                    uni2107_20_2.Checked = true;
                    break;
                case 3:
                    uni2107_20_3.Checked = true;
                    break;
            }
            // Values 0 and 1 both select index 0, 2 selects index 1, and anything else falls back
            // to index 0.
            switch (Convert.ToInt16(obj510s[icurrentDoor].dicDoorPorperty["0021"]))
            {
                case 0:
                    comboBox1.SelectedIndex = 0;
                    break;
                case 1:
                    comboBox1.SelectedIndex = 0;
                    break;
                case 2:
                    comboBox1.SelectedIndex = 1;
                    break;
                default:
                    comboBox1.SelectedIndex = 0;
                    break;
            }
            // A missing key or non-numeric text leaves comboBox2 on its current selection.
            try
            {
                switch (Convert.ToInt16(obj510s[icurrentDoor].dicDoorPorperty["0022"]))
                {
                    case 0:
                        comboBox2.SelectedIndex = 0;
                        break;
                    case 1:
                        comboBox2.SelectedIndex = 0;
                        break;
                    case 2:
                        comboBox2.SelectedIndex = 1;
                        break;
                    default:
                        comboBox2.SelectedIndex = 0;
                        break;
                }
            }
            catch { }
            // Only a value of 1 checks the box. A read or parse failure leaves the box unchanged.
            try
            {
                if (Convert.ToInt16(obj510s[icurrentDoor].dicDoorPorperty["0023"]) == 1)
                {
                    uni2107_23.Checked = true;
                }
                else
                {
                    uni2107_23.Checked = false;
                }
            }
            catch { }
            try
            {
                if (Convert.ToInt16(obj510s[icurrentDoor].dicDoorPorperty["0024"]) == 1)
                {
                    uni2107_24.Checked = true;
                }
                else
                {
                    uni2107_24.Checked = false;
                }
            }
            catch { }
            try
            {//function code 0x0025 setting
                // The value is padded to four characters and then byte-swapped, so "01" becomes
                // "0100", which gives 1 and index 2. A value of 0 selects index 0, 0xFFFF selects
                // index 1, and any other value selects its value plus one.
                string sle = obj510s[icurrentDoor].dicDoorPorperty["0025"].ToString().PadRight(4, '0');
                int ivalue = Convert.ToInt32(sle.Substring(2, 2) + sle.Substring(0, 2), 16);
                switch (ivalue)
                {
                    case 0:
                        uni2107_25.SelectedIndex = 0;
                        break;
                    case 0xFFFF:
                        uni2107_25.SelectedIndex = 1;
                        break;
                    default:
                        uni2107_25.SelectedIndex = ivalue + 1;
                        break;
                }
            }
            catch
            {
                uni2107_25.SelectedIndex = 0;
            }
            try
            {//function code 0x0026 setting
                // Parsed as hex. A missing key, bad text, or a value outside the control's range
                // resets the control to 0.
                uni2107_26.Value = Convert.ToInt32(obj510s[icurrentDoor].dicDoorPorperty["0026"], 16);
            }
            catch
            {
                uni2107_26.Value = 0;
            }            
        }
        #endregion
    }
}
