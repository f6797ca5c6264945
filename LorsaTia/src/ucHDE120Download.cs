/*
 * Sends access-control data from the local database to each deployed device of type "HDE-120WS"
 * and records the per-card result. The constructor loads language texts and builds a card flag
 * table, and Load fills the controller list from DeployDevice rows into dsDevice. doDownLoad runs
 * from the download button or, after doDirectDL, from one timer tick. It fills shared byte buffers
 * for time sections, weekly groups and holidays, then builds an HDE120Info for each device in the
 * filtered view and polls an HDE120Download until its Progress reaches 100. AppLog, ucUpdateOK and
 * ucUpdateFail are the downloader's callbacks, writing to the log lists and to AuthDevice;
 * _stopDownload, DownloadNow and sDLDeviceID steer a run from outside the loop.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using CommLibrary;
using MultiLanguage;
using ClassLibraryGroup.AuthDownload;
using HDE120Download = LanmeLor.HAC101Download;

namespace LorsaTia
{
    public partial class ucHDE120Download : HDLanguageUserControl
    {

        /// <summary>
        /// Bytes per time section in the timeSec buffer: start hour, start minute, end hour, end
        /// minute. With 128 sections the buffer is 512 bytes.
        /// </summary>
        const int TIMESECLEN = 4;
        /// <summary>
        /// Bytes per weekly group in the Week buffer, one for each of the seven TSG columns; 128
        /// groups make 896 bytes.
        /// </summary>
        const int WEEKTIMELEN = 7;
        /// <summary>
        /// Bytes per holiday entry: month, day and time section. Two years of 100 slots each make
        /// 600 bytes.
        /// </summary>
        const int HOLIDAYLEN = 3;
        /// <summary>
        /// Shared by the AuthDevice queries, the per-card callbacks, the batched restore updates
        /// and Process101110015.
        /// </summary>
        BusinessObjectAccess.Operation op = new BusinessObjectAccess.Operation();

        /// <summary>
        /// Raised only by tsbExit_Click. The constructor sets the event to null, so a handler must
        /// be attached after construction.
        /// </summary>
        public delegate void UserControlEvent(object sender, EventArgs e);
        public event UserControlEvent UserControlCloseClick;

        /// <summary>
        /// Raised from the finally block of doDownLoad, so it fires after a full run, a stop, an
        /// exception, or an early return inside the try. It does not fire when one of the three
        /// checks before the try rejects the request.
        /// </summary>
        public delegate void finishjob();
        public event finishjob finishjobok;

        /// <summary>
        /// Maps Card_Id to a byte packed from the employee's time-zone, holiday and fingerprint
        /// flags, as built in the constructor.
        /// </summary>
        Hashtable _empHashtable = new Hashtable();

        /// <summary>
        /// Produces the card list for each device. The loop sets its SDeviceType only for HDE-120WS
        /// devices, and no later step resets that value.
        /// </summary>
        clGetDeviceAuthInfo cGetDeviceCard = new clGetDeviceAuthInfo();

        /// <summary>
        /// Device type this control handles. The Load query filters on it, and doDownLoad uses it
        /// to choose the download tag and to build the HACWeek and HACHoliday records.
        /// </summary>
        string strUniDevice = "HDE-120WS";
        public ucHDE120Download()
        {
            // loadMultiLang must run before anything reads dicLang, because every message in
            // doDownLoad comes from that dictionary.
            InitializeComponent();
            loadMultiLang();
            this.RMMessageResource = LorsaTia.MessageResource.ResourceManager;
            UserControlCloseClick = null;

            // Reads every card whose Card_Emp link has IsDelete '1', together with the owning
            // employee's flags.
            DataSet ds = ConnectionData.AccessDB.Query("SELECT Card_Emp.Card_Id, Emp.Door_IsHoliday,Emp.Door_IsTimeZone,Emp.UseFingerPinter FROM Emp INNER JOIN Card_Emp ON Emp.Emp_Id = Card_Emp.Emp_Id where Card_Emp.IsDelete='1'");
            byte sTemp = 0;
            _empHashtable.Clear();
            try
            {
                foreach (DataRowView dr in ds.Tables[0].DefaultView)
                {
                    // The three flag strings and a trailing "0" are joined and parsed as base 2,
                    // then stored as one byte. For example, Door_IsTimeZone "1", Door_IsHoliday
                    // "0" and UseFingerPinter "1" give "1010", which is 10. A flag that is not 0
                    // or 1, or a duplicate Card_Id, throws. The empty catch then stops filling,
                    // and rows read before the failure stay in the table.
                    sTemp = Convert.ToByte(Convert.ToInt16(dr["Door_IsTimeZone"].ToString() + dr["Door_IsHoliday"].ToString() + Convert.ToInt16(dr["UseFingerPinter"].ToString()) + "0", 2));
                    _empHashtable.Add(dr["Card_Id"], sTemp);
                }
            }
            catch (Exception)
            {
            }
            ds.Dispose();

        }



        /// <summary>
        /// Starts an unattended run. It sets the download type and forces the access-rights part
        /// on, then enables timer1. With the designer's 1000 ms interval, timer1_Tick calls
        /// doDownLoad about a second later.
        /// </summary>
        public void doDirectDL(bool bIsDiff)
        {

            if (bIsDiff)
            {
                // Both radio buttons are set explicitly so the result does not depend on their
                // current state.
                rdbDiffDownLoad.Checked = true;
                rdbAllDownLoad.Checked = false;
            }
            else
            {
                rdbDiffDownLoad.Checked = false;
                rdbAllDownLoad.Checked = true;
            }

            // The card rights part is always included in a direct run, whatever the user had
            // chosen.
            chkAccessAuth.Checked = true;

            timer1.Enabled = true;

        }



        string slogfile = "";
        /// <summary>
        /// True only while doDownLoad is inside its main try, so callers can check whether a run is
        /// in progress. The finally block clears it.
        /// </summary>
        public bool DownloadNow = false;
        FileLog flog = new FileLog();

        /// <summary>
        /// Holds the language texts under fixed keys. loadMultiLang fills it with Add, so a second
        /// call would throw on the duplicate keys; only the constructor calls it.
        /// </summary>
        Dictionary<string, string> dicLang = new Dictionary<string, string>();
        void loadMultiLang()
        {
            // Each text is fetched once here, and doDownLoad later reads it with TryGetValue.
            string strLanmeLor033 = CommMsg.GetText("LanmeLorV4", "", "STRING", "STR_LanmeLor_033");
            dicLang.Add("dlokcount", strLanmeLor033);
            string strLanmeLor034 = CommMsg.GetText("LanmeLorV4", "", "STRING", "STR_LanmeLor_034");
            dicLang.Add("dlfailcount", strLanmeLor034);

            string strucRAC2000DownLoad001 = CommMsg.GetText("LorsaTiaV4", "ucRAC2000DownLoad", "STRING", "STR_ucRAC2000DownLoad_001");
            dicLang.Add("STR_ucRAC2000DownLoad_001", strucRAC2000DownLoad001);

            string strucRAC2000DownLoad002 = CommMsg.GetText("LorsaTiaV4", "ucRAC2000DownLoad", "STRING", "STR_ucRAC2000DownLoad_002");
            dicLang.Add("STR_ucRAC2000DownLoad_002", strucRAC2000DownLoad002);

            string strucRAC2000DownLoad003 = CommMsg.GetText("LorsaTiaV4", "ucRAC2000DownLoad", "STRING", "STR_ucRAC2000DownLoad_003");
            dicLang.Add("STR_ucRAC2000DownLoad_003", strucRAC2000DownLoad003);

            string strucRAC2000DownLoad007 = CommMsg.GetText("LorsaTiaV4", "ucRAC2000DownLoad", "STRING", "STR_ucRAC2000DownLoad_007");
            dicLang.Add("STR_ucRAC2000DownLoad_007", strucRAC2000DownLoad007);

            string str016 = CommMsg.GetTextSTRINGS("STR_Rac2000ELDownload_016");
            dicLang.Add("STR_Rac2000ELDownload_016", str016);

            string str002 = CommMsg.GetText("WCLPatrolV4", "", "STRING", "STR_WCLPatrol_002");
            dicLang.Add("STR_WCLPatrol_002", str002);

        }

        /// <summary>
        /// The null check is needed because the constructor clears the event and the host may never
        /// subscribe.
        /// </summary>
        private void tsbExit_Click(object sender, EventArgs e)
        {
            if (UserControlCloseClick != null)
                UserControlCloseClick(sender, e);
        }

        /// <summary>
        /// Set only by tsbStopDownload_Click after the user confirms, and reset at the start of
        /// each doDownLoad. It is checked before each device and on every pass of the polling loop.
        /// </summary>
        bool _stopDownload = false;

        /// <summary>
        /// Filled in Load. doDownLoad filters and iterates its DefaultView, so Load must have run
        /// before any download.
        /// </summary>
        DataSet dsDevice = null;


        /// <summary>
        /// Index 0 of the list is always the "all controllers" text, and each later index holds one
        /// device name. doDownLoad relies on this: index 0 means no filter, and fewer than two
        /// items means no device exists.
        /// </summary>
        private void ucHDE120Download_Load(object sender, EventArgs e)
        {
            tspSelectControler.Items.Clear();
            tspSelectControler.Items.Add(GetString("STR_ucRAC2000DownLoad_001"));

            tspSelectControler.SelectedIndex = 0;

            // Only the second format argument, strUniDevice, appears in the SQL. The query keeps
            // devices of that type that have no dep_deploydevice_id and whose IsDelete is '1'.
            dsDevice = ConnectionData.AccessDB.Query(string.Format("SELECT a.DeployDevice_Id,a.DeviceType_Id,a.DeployDevice_No,a.DeployDeviceName,a.DeployDevice_Ip, a.DeployConnType,a.IP_Port,a.BaudRate,a.Param1,b.Door1SwipPass,b.Door2SwipPass FROM DeployDevice a  left join DeployDeviceConfig b on a.DeployDevice_Id=b.DeployDevice_Id where ( DeviceType_ID = '{1}' ) and dep_deploydevice_id='' and IsDelete ='1'", "", this.strUniDevice));
            foreach (DataRow drDevice in dsDevice.Tables[0].Rows)
                tspSelectControler.Items.Add(drDevice["DeployDeviceName"]);

            toolStrip1.Visible = true;
        }

        /// <summary>
        /// Copies the "select all" state to all four parts. ckbTimeZone is disabled in the
        /// designer, so this handler is the only way it can become checked; setting Checked in code
        /// still works on a disabled box.
        /// </summary>
        private void ckbAll_CheckedChanged(object sender, EventArgs e)
        {
            chkAccessAuth.Checked = ckbAll.Checked;
            ckbHoliday.Checked = ckbAll.Checked;
            ckbTimeZone.Checked = ckbAll.Checked;
            ckbZone.Checked = ckbAll.Checked;
        }

        private void tsbDownLoad_Click(object sender, EventArgs e)
        {
            doDownLoad();
        }

        /// <summary>
        /// Runs one download pass over every selected device on the UI thread, and returns only
        /// when all devices are done or stopped. Its finally block restores the UI and writes the
        /// log, and it assumes Load has already filled dsDevice.
        /// </summary>
        void doDownLoad()
        {
            // Replaces the shared language resource table before any text is read in this run.
            HDLanguageResource.XmlHashtable = HDLanguageResource.ReadResource("LorsaTia", "ucRAC2000DownLoad");
            string ProgramFileName = Path.GetFileNameWithoutExtension(Assembly.GetAssembly(this.GetType()).CodeBase);

            string strMsg = "";
            // These three checks return before any state changes. The UI is not locked,
            // DownloadNow stays false and finishjobok is not raised.
            if (tspSelectControler.SelectedIndex == -1)
            {
                dicLang.TryGetValue("STR_ucRAC2000DownLoad_002", out strMsg);
                MessageBox.Show(strMsg);
                return;
            }
            else if (tspSelectControler.Items.Count < 2)
            {
                dicLang.TryGetValue("STR_ucRAC2000DownLoad_003", out strMsg);
                MessageBox.Show(strMsg);
                return;
            }
            else if (!ckbHoliday.Checked && !ckbTimeZone.Checked && !ckbZone.Checked && !chkAccessAuth.Checked)
            {
                dicLang.TryGetValue("STR_ucRAC2000DownLoad_007", out strMsg);
                MessageBox.Show(strMsg);
                return;
            }

            // The UI is locked for the whole run, and only the stop button is enabled. Everything
            // set here is undone in the finally block.
            _stopDownload = false;

            progressBarDownload.Value = 0;
            DownloadNow = true;

            tsbStopDownload.Enabled = true;

            splitContainer2.Panel1.Enabled = false;
            tspSelectControler.Enabled = false;
            tsbDownLoad.Enabled = false;
            tsbExit.Enabled = false;


            // When the Cust key read through XmlINI equals this fixed value, missing cards and
            // card links are created first. This happens before any authorization data is read for
            // the devices.
            XmlINI ner = new XmlINI();
            if (ner.GetKey("Cust", "") == "101110015")
            {
                Process101110015();
            }

            // Set for the duration of the run and set back to 0 in the finally block.
            ConnectionData.AccessDB.iOpen = 2;
            try
            {
                // Collects one character per data part, in this order: time sections, weekly
                // groups, holidays, access rights. For example, with time sections off and the
                // other three on, the result is "0111".
                string downtag = String.Empty;
                // Slot i comes from row i, not from TimeSec_Id, so a skipped row leaves its slot
                // at 255. Each four-digit time is split into two two-digit pieces, and each piece
                // is parsed as hex. For example, "0830" becomes 0x08, 0x30, so the decimal digits
                // are carried unchanged in each nibble.
                byte[] timeSec = FillByte(new byte[TIMESECLEN * 128], 255);
                if (ckbTimeZone.Checked)
                {
                    downtag += "1";
                    DataSet ds = ConnectionData.AccessDB.Query(string.Format(@"select TimeSec_Id,TimeSecStart1,timeSecEnd1 from timesec where ModuleType='0' or ModuleType='' or ModuleType is null  order by timeSec_ID"));

                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        // Rows after the 128th are ignored because the buffer has exactly 128
                        // slots.
                        if (i > 127)
                        {
                            break;
                        }
                        DataRow dr = ds.Tables[0].Rows[i];
                        if (dr["TimeSecStart1"] == DBNull.Value || dr["timeSecEnd1"] == DBNull.Value)
                            continue;
                        String timestart = dr["TimeSecStart1"].ToString().Trim();
                        String timeend = dr["timeSecEnd1"].ToString().Trim();
                        // Nulls and values shorter than four characters are skipped, because
                        // Substring(2, 2) needs at least four characters.
                        if (timestart.Length < 4 || timeend.Length < 4)
                            continue;
                        timeSec[i * TIMESECLEN + 0] = byte.Parse(timestart.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                        timeSec[i * TIMESECLEN + 1] = byte.Parse(timestart.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                        timeSec[i * TIMESECLEN + 2] = byte.Parse(timeend.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                        timeSec[i * TIMESECLEN + 3] = byte.Parse(timeend.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                    }
                }
                else
                    downtag += "0";
                // There are 128 weekly groups of 7 bytes. The columns are written TSG1 through
                // TSG6 and then TSG0, so TSG0 is always the seventh byte. An empty value stays 255;
                // any other must fit in a byte, or Convert.ToByte throws.
                byte[] Week = FillByte(new byte[WEEKTIMELEN * 128], (byte)255);
                if (ckbZone.Checked)
                {
                    downtag += "1";
                    DataSet ds = ConnectionData.AccessDB.Query(string.Format(@"select TSG1,TSG2,TSG3,TSG4,TSG5,TSG6,TSG0 from TimeGroup where ModuleType='0' or ModuleType='' or ModuleType is null order by TimeSecGP_id"));

                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        if (i > 127)
                        {
                            break;
                        }
                        DataRow dr = ds.Tables[0].Rows[i];
                        Week[i * WEEKTIMELEN + 0] = dr["TSG1"].ToString() == string.Empty ? (byte)0xff : Convert.ToByte(dr["TSG1"]);
                        Week[i * WEEKTIMELEN + 1] = dr["TSG2"].ToString() == string.Empty ? (byte)0xff : Convert.ToByte(dr["TSG2"]);
                        Week[i * WEEKTIMELEN + 2] = dr["TSG3"].ToString() == string.Empty ? (byte)0xff : Convert.ToByte(dr["TSG3"]);
                        Week[i * WEEKTIMELEN + 3] = dr["TSG4"].ToString() == string.Empty ? (byte)0xff : Convert.ToByte(dr["TSG4"]);
                        Week[i * WEEKTIMELEN + 4] = dr["TSG5"].ToString() == string.Empty ? (byte)0xff : Convert.ToByte(dr["TSG5"]);
                        Week[i * WEEKTIMELEN + 5] = dr["TSG6"].ToString() == string.Empty ? (byte)0xff : Convert.ToByte(dr["TSG6"]);
                        Week[i * WEEKTIMELEN + 6] = dr["TSG0"].ToString() == string.Empty ? (byte)0xff : Convert.ToByte(dr["TSG0"]);
                    }
                }
                else
                    downtag += "0";

                // Slots 0 to 99 hold the current year and slots 100 to 199 hold the next year.
                // Every unused byte stays 255.
                byte[] holiday = FillByte(new byte[HOLIDAYLEN * 200], (byte)255);

                if (ckbHoliday.Checked)
                {
                    downtag += "1";
                    // The union keeps eight-character dates that fall in the given year, and turns
                    // four-character recurring dates (month and day) into dates of that year by
                    // prefixing the year. The rows are sorted by date.
                    DataSet ds = ConnectionData.AccessDB.Query(string.Format(@"select distinct Holiday_Date, Holiday_TimeSec from Holiday where Holiday_Date>='{0}0101' and Holiday_Date<='{0}1231' and  (ModuleType='0' or ModuleType='' or ModuleType is null) and len(Holiday_Date)=8 union select '{0}'+Holiday_Date,Holiday_TimeSec from Holiday where Holiday_Date>='0101' and Holiday_Date<='1231' and  (ModuleType='0' or ModuleType='' or ModuleType is null) and len(Holiday_Date)=4  order by Holiday_Date", DateTime.Now.Year));
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        if (i > 99)
                        {
                            break;
                        }
                        DataRow dr = ds.Tables[0].Rows[i];
                        if (dr["Holiday_date"] == DBNull.Value)
                            continue;
                        String hDate = dr["Holiday_date"].ToString().Trim();
                        // Only month and day are stored. Positions 4 to 7, for example "12" and
                        // "25", become 0x12 and 0x25 by the same hex reading used for times. A
                        // skipped row leaves its slot at 255, because i still advances.
                        if (hDate.Length != 8) continue;
                        holiday[i * HOLIDAYLEN + 0] = byte.Parse(hDate.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
                        holiday[i * HOLIDAYLEN + 1] = byte.Parse(hDate.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
                        holiday[i * HOLIDAYLEN + 2] = Convert.ToByte(dr["Holiday_TimeSec"]);
                    }
                    // The same query run for the next year fills slots 100 and up. Each year is
                    // capped at 100 entries independently.
                    ds = ConnectionData.AccessDB.Query(string.Format(@"select distinct Holiday_Date, Holiday_TimeSec from Holiday where Holiday_Date>='{0}0101' and Holiday_Date<='{0}1231' and  (ModuleType='0' or ModuleType='' or ModuleType is null) and len(Holiday_Date)=8 union select '{0}'+Holiday_Date,Holiday_TimeSec from Holiday where Holiday_Date>='0101' and Holiday_Date<='1231' and  (ModuleType='0' or ModuleType='' or ModuleType is null) and len(Holiday_Date)=4  order by Holiday_Date", DateTime.Now.Year + 1));

                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        if (i > 99)
                        {
                            break;
                        }
                        DataRow dr = ds.Tables[0].Rows[i];
                        if (dr["Holiday_date"] == DBNull.Value)
                            continue;
                        String hDate = dr["Holiday_date"].ToString().Trim();
                        if (hDate.Length != 8) continue;
                        holiday[(i + 100) * HOLIDAYLEN + 0] = byte.Parse(hDate.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
                        holiday[(i + 100) * HOLIDAYLEN + 1] = byte.Parse(hDate.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
                        holiday[(i + 100) * HOLIDAYLEN + 2] = Convert.ToByte(dr["Holiday_TimeSec"]);
                    }
                }
                else
                    downtag += "0";


                // Index 0 clears the filter so every loaded device is used. Any other index
                // filters on the device name shown in the list.
                if (tspSelectControler.SelectedIndex == 0)
                    dsDevice.Tables[0].DefaultView.RowFilter = "";
                else
                {
                    string str = string.Empty;
                    // If CheckParam rejects the name, the run returns from inside the try, so the
                    // finally block still unlocks the UI and raises finishjobok.
                    bool bOk = CommLibrary.ClChkSQL.CheckParam(tspSelectControler.Text, ref str);
                    if (!bOk)
                    {
                        MessageBox.Show(str);
                        return;
                    }

                    dsDevice.Tables[0].DefaultView.RowFilter = string.Format("DeployDeviceName='{0}'", tspSelectControler.Text);
                }

                // A non-empty sDLDeviceID replaces the name filter completely and restricts the
                // run to that one DeployDevice_Id.
                if (sDLDeviceID.Length > 0)
                {
                    string str = string.Empty;
                    bool bOk = CommLibrary.ClChkSQL.CheckParam(sDLDeviceID, ref str);
                    if (!bOk)
                    {
                        MessageBox.Show(str);
                        return;
                    }

                    dsDevice.Tables[0].DefaultView.RowFilter = string.Format("DeployDevice_Id='{0}'", this.sDLDeviceID);
                }

                // Counts devices already processed. It drives the overall progress value and
                // increases whether or not the device's download succeeded.
                int index = 0;
                foreach (DataRowView drDevice in dsDevice.Tables[0].DefaultView)
                {
                    // A stop request skips all remaining devices. The device in progress is
                    // stopped inside the polling loop.
                    if (_stopDownload)
                    {
                        break;
                    }
                    HDE120Info info;

                    info = new HDE120Info();

                    info.AllDownload = rdbAllDownLoad.Checked;

                    // This conversion sits outside the try, so a null or non-numeric
                    // DeployDevice_No throws and ends the whole run through the finally block.
                    info.DeviceID = Convert.ToInt32(drDevice.Row["DeployDevice_No"]);
                    info.DeviceName = drDevice.Row["DeployDeviceName"].ToString();
                    info.DeviceType = drDevice.Row["DeviceType_Id"].ToString();
                    info.DeploydevieID = drDevice.Row["DeployDevice_ID"].ToString();

                    SDKLibrary.clDeviceCommunicationInfo cSDK = new SDKLibrary.clDeviceCommunicationInfo();
                    try
                    {

                        // Connection type "0" resolves the host name. The loop keeps the last
                        // resolved address, and IP_Port becomes the port. Any other type passes
                        // the DeployDevice_IP field unchanged and uses BaudRate. A failed lookup
                        // or conversion is swallowed, leaving those fields unset.
                        if (drDevice.Row["DeployConnType"].ToString().Trim() == "0")
                        {
                            System.Net.IPAddress[] arrIP = System.Net.Dns.GetHostAddresses(drDevice.Row["DeployDevice_IP"].ToString());
                            foreach (System.Net.IPAddress ip in arrIP)
                            {
                                info.IPCom = ip.ToString();
                            }
                            info.PortBandrate = Convert.ToInt32(drDevice.Row["IP_Port"]);
                        }
                        else
                        {
                            info.IPCom = drDevice.Row["DeployDevice_IP"].ToString();
                            info.PortBandrate = Convert.ToInt32(drDevice.Row["BaudRate"]);
                        }


                    }
                    catch
                    {
                    }

                    // Every device's info gets references to the same three arrays, built once
                    // before the loop.
                    info.TimeSec = timeSec;
                    info.Week = Week;
                    info.Holiday = holiday;

                    if (info.DeviceType.ToString().IndexOf(this.strUniDevice) > -1)
                        cGetDeviceCard.SDeviceType = this.strUniDevice;

                    // Cuts the tag back to its three shared characters. The fourth character is
                    // added per device, so without this cut the tag would grow by one character
                    // for each device.
                    downtag = downtag.Substring(0, 3);
                    if (chkAccessAuth.Checked)
                    {
                        downtag += "1";
                        // A missing Param1 is treated as all zeros. Only its first character is
                        // read: "0" passes 0, 0 to doGetDeviceAuth, and any other value passes 1,
                        // 1.
                        string strParam1 = "0000000000000000000000";
                        if (drDevice.Row["Param1"].ToString().Length != 0)
                            strParam1 = drDevice.Row["Param1"].ToString();

                        if (strParam1.Substring(0, 1) == "0")
                        {
                            info.DoorCard = cGetDeviceCard.doGetDeviceAuth(drDevice.Row["DeployDevice_iD"].ToString(), rdbAllDownLoad.Checked, 0, 0);
                        }
                        else
                        {
                            info.DoorCard = cGetDeviceCard.doGetDeviceAuth(drDevice.Row["DeployDevice_iD"].ToString(), rdbAllDownLoad.Checked, 1, 1);
                        }
                    }
                    else
                        downtag += "0";



                    // Chooses the parts each device type receives. For example, "1111" becomes
                    // "1110" for HDP-100, "0111" for HDE-120WS and "0001" for RAC-2000G. Other
                    // types get the tag unchanged.
                    if (info.DeviceType.ToUpper() == "HDP-100")
                        info.DownloadTag = downtag.Substring(0, 3) + "0";
                    else if (info.DeviceType.ToString().IndexOf(this.strUniDevice) > -1)
                        info.DownloadTag = "0" + downtag.Substring(1, 3);
                    else if (info.DeviceType.ToUpper() == "RAC-2000G")
                        info.DownloadTag = "000" + downtag.Substring(downtag.Length - 1, 1);
                    else
                        info.DownloadTag = downtag;
                    // The default type is set after the tag was chosen, so it only changes what
                    // the downloader receives.
                    if (string.IsNullOrEmpty(info.DeviceType)) info.DeviceType = "RAC2000P";

                    // For HDE-120WS with weekly groups on, one 264-byte record is built per
                    // TimeGroup row, up to 128 rows. Bytes 0–1 hold the group number i+1, low byte
                    // first, and bytes 2–5 hold the fixed values 0x01 0x01 0x12 0x31. Then come
                    // eight 32-byte blocks for TSG1–TSG6, TSG0 and TSG7, and the last two bytes
                    // are a trailer: 6 + 8 × 32 + 2 = 264.
                    if (info.DeviceType.ToString().IndexOf(this.strUniDevice) > -1 && info.DownloadTag[1] == '1')
                    {
                        DataSet dsTimeSec = ConnectionData.AccessDB.Query(string.Format(@"select TimeSec_Id,TimeSecStart1,timeSecEnd1,TimeSecStart2,timeSecEnd2,TimeSecStart3,timeSecEnd3,TimeSecStart4,timeSecEnd4,TimeSecStart5,timeSecEnd5,TimeSecStart6,timeSecEnd6,TimeSecStart7,timeSecEnd7,TimeSecStart8,timeSecEnd8 from timesec where ModuleType='0' or ModuleType='' or ModuleType is null"));
                        DataSet dsTimeGp = ConnectionData.AccessDB.Query(string.Format(@"select TSG1,TSG2,TSG3,TSG4,TSG5,TSG6,TSG0,TSG7 from TimeGroup where ModuleType='0' or ModuleType='' or ModuleType is null order by TimeSecGP_id"));

                        for (int i = 0; i < dsTimeGp.Tables[0].Rows.Count; i++)
                        {
                            if (i > 127)
                            {
                                break;
                            }
                            DataRow dr = dsTimeGp.Tables[0].Rows[i];

                            // A group row whose TSG column is empty, or whose section id is not
                            // found, leaves its 32-byte block at 255.
                            byte[] timeGpByte = FillByte(new byte[256 + 6 + 2], 255);

                            string strIndex = Convert.ToString(i + 1).PadLeft(4, '0');
                            timeGpByte[0] = (byte)(i + 1);
                            timeGpByte[1] = (byte)((i + 1) >> 8);
                            timeGpByte[2] = byte.Parse("01", System.Globalization.NumberStyles.HexNumber);
                            timeGpByte[3] = byte.Parse("01", System.Globalization.NumberStyles.HexNumber);
                            timeGpByte[4] = byte.Parse("12", System.Globalization.NumberStyles.HexNumber);
                            timeGpByte[5] = byte.Parse("31", System.Globalization.NumberStyles.HexNumber);
                            int indexT = 6;
                            String[] strGPs = { "TSG1", "TSG2", "TSG3", "TSG4", "TSG5", "TSG6", "TSG0", "TSG7" };

                            foreach (String strGP in strGPs)
                            {
                                if (dr[strGP].ToString() == string.Empty)
                                {
                                    indexT += 32;
                                    continue;
                                }

                                // Each block holds up to eight start/end pairs of the referenced
                                // time section, 4 bytes each, in the hex-digit form used for
                                // timeSec.
                                DataRow[] drs = dsTimeSec.Tables[0].Select("TimeSec_Id=" + dr[strGP]?.ToString());
                                if (drs.Length < 1)
                                {
                                    indexT += 32;
                                    continue;
                                }
                                // A pair is written only when both its start and its end are
                                // non-empty. A non-empty value shorter than four characters
                                // throws, which ends the run through the finally block.
                                if (!drs[0]["TimeSecStart1"].ToString().Equals(string.Empty) && !drs[0]["TimeSecEnd1"].ToString().Equals(string.Empty))
                                {
                                    timeGpByte[indexT] = byte.Parse(drs[0]["TimeSecStart1"].ToString().Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                                    timeGpByte[indexT + 1] = byte.Parse(drs[0]["TimeSecStart1"].ToString().Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                                    timeGpByte[indexT + 2] = byte.Parse(drs[0]["timeSecEnd1"].ToString().Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                                    timeGpByte[indexT + 3] = byte.Parse(drs[0]["timeSecEnd1"].ToString().Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                                }

                                if (!drs[0]["TimeSecStart2"].ToString().Equals(string.Empty) && !drs[0]["TimeSecEnd2"].ToString().Equals(string.Empty))
                                {
                                    timeGpByte[indexT + 4] = byte.Parse(drs[0]["TimeSecStart2"].ToString().Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                                    timeGpByte[indexT + 5] = byte.Parse(drs[0]["TimeSecStart2"].ToString().Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                                    timeGpByte[indexT + 6] = byte.Parse(drs[0]["timeSecEnd2"].ToString().Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                                    timeGpByte[indexT + 7] = byte.Parse(drs[0]["timeSecEnd2"].ToString().Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                                }

                                if (!drs[0]["TimeSecStart3"].ToString().Equals(string.Empty) && !drs[0]["TimeSecEnd3"].ToString().Equals(string.Empty))
                                {
                                    timeGpByte[indexT + 8] = byte.Parse(drs[0]["TimeSecStart3"].ToString().Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                                    timeGpByte[indexT + 9] = byte.Parse(drs[0]["TimeSecStart3"].ToString().Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                                    timeGpByte[indexT + 10] = byte.Parse(drs[0]["timeSecEnd3"].ToString().Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                                    timeGpByte[indexT + 11] = byte.Parse(drs[0]["timeSecEnd3"].ToString().Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                                }

                                if (!drs[0]["TimeSecStart4"].ToString().Equals(string.Empty) && !drs[0]["TimeSecEnd4"].ToString().Equals(string.Empty))
                                {
                                    timeGpByte[indexT + 12] = byte.Parse(drs[0]["TimeSecStart4"].ToString().Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                                    timeGpByte[indexT + 13] = byte.Parse(drs[0]["TimeSecStart4"].ToString().Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                                    timeGpByte[indexT + 14] = byte.Parse(drs[0]["timeSecEnd4"].ToString().Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                                    timeGpByte[indexT + 15] = byte.Parse(drs[0]["timeSecEnd4"].ToString().Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                                }

                                if (!drs[0]["TimeSecStart5"].ToString().Equals(string.Empty) && !drs[0]["TimeSecEnd5"].ToString().Equals(string.Empty))
                                {
                                    timeGpByte[indexT + 16] = byte.Parse(drs[0]["TimeSecStart5"].ToString().Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                                    timeGpByte[indexT + 17] = byte.Parse(drs[0]["TimeSecStart5"].ToString().Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                                    timeGpByte[indexT + 18] = byte.Parse(drs[0]["timeSecEnd5"].ToString().Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                                    timeGpByte[indexT + 19] = byte.Parse(drs[0]["timeSecEnd5"].ToString().Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                                }

                                if (!drs[0]["TimeSecStart6"].ToString().Equals(string.Empty) && !drs[0]["TimeSecEnd6"].ToString().Equals(string.Empty))
                                {
                                    timeGpByte[indexT + 20] = byte.Parse(drs[0]["TimeSecStart6"].ToString().Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                                    timeGpByte[indexT + 21] = byte.Parse(drs[0]["TimeSecStart6"].ToString().Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                                    timeGpByte[indexT + 22] = byte.Parse(drs[0]["timeSecEnd6"].ToString().Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                                    timeGpByte[indexT + 23] = byte.Parse(drs[0]["timeSecEnd6"].ToString().Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                                }

                                if (!drs[0]["TimeSecStart7"].ToString().Equals(string.Empty) && !drs[0]["TimeSecEnd7"].ToString().Equals(string.Empty))
                                {
                                    timeGpByte[indexT + 24] = byte.Parse(drs[0]["TimeSecStart7"].ToString().Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                                    timeGpByte[indexT + 25] = byte.Parse(drs[0]["TimeSecStart7"].ToString().Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                                    timeGpByte[indexT + 26] = byte.Parse(drs[0]["timeSecEnd7"].ToString().Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                                    timeGpByte[indexT + 27] = byte.Parse(drs[0]["timeSecEnd7"].ToString().Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                                }

                                if (!drs[0]["TimeSecStart8"].ToString().Equals(string.Empty) && !drs[0]["TimeSecEnd8"].ToString().Equals(string.Empty))
                                {
                                    timeGpByte[indexT + 28] = byte.Parse(drs[0]["TimeSecStart8"].ToString().Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                                    timeGpByte[indexT + 29] = byte.Parse(drs[0]["TimeSecStart8"].ToString().Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                                    timeGpByte[indexT + 30] = byte.Parse(drs[0]["timeSecEnd8"].ToString().Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                                    timeGpByte[indexT + 31] = byte.Parse(drs[0]["timeSecEnd8"].ToString().Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                                }

                                // Advances to the next TSG block, so block k always starts at byte
                                // 6 + 32k, whether or not it was filled.
                                indexT += 32;
                            }


                            // After the eight blocks indexT is 262, so these two bytes are the
                            // last two of the record.
                            timeGpByte[indexT] = 0x01;
                            timeGpByte[indexT + 1] = 0x00;

                            // The list is created on first use, and one record is added per group
                            // row in query order.
                            if (info.HACWeek == null)
                                info.HACWeek = new List<byte[]>();
                            info.HACWeek.Add(timeGpByte);
                        }
                    }

                    // For HDE-120WS with holidays on, a single 402-byte record is built: a
                    // two-byte header of 0x01 0x00, then up to 100 four-byte dates starting at
                    // byte 2. Each two-digit piece of the full eight-character date is read as
                    // hex. Recurring dates get the prefix '9999', so their first two bytes are
                    // 0x99 0x99.
                    if (info.DeviceType.ToString().IndexOf(this.strUniDevice) > -1 && info.DownloadTag[2] == '1')
                    {

                        DataSet dsHoliday = ConnectionData.AccessDB.Query(string.Format(@"select distinct Holiday_Date from Holiday where Holiday_Date>='{0}0101' and Holiday_Date<='{0}1231' and  (ModuleType='0' or ModuleType='' or ModuleType is null) and len(Holiday_Date)=8 union select '9999'+Holiday_Date from Holiday where Holiday_Date>='0101' and Holiday_Date<='1231' and  (ModuleType='0' or ModuleType='' or ModuleType is null) and len(Holiday_Date)=4  order by Holiday_Date", DateTime.Now.Year));

                        byte[] temByte = FillByte(new byte[201 * 2], (byte)255);
                        temByte[0] = 0x01;
                        temByte[1] = 0x00;

                        int iSize = 4;
                        int index1 = 0;
                        // index1 is shared by both queries, so next year's dates follow the
                        // current year's and the 100-entry cap applies to both together. The
                        // next-year query takes only eight-character dates. No length check is
                        // made, so a shorter value throws.
                        for (int i = 0; i < dsHoliday.Tables[0].Rows.Count && index1 < 100; i++)
                        {
                            DataRow dr = dsHoliday.Tables[0].Rows[i];
                            temByte[index1 * iSize + 2] = byte.Parse(dr["Holiday_Date"].ToString().Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                            temByte[index1 * iSize + 3] = byte.Parse(dr["Holiday_Date"].ToString().Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                            temByte[index1 * iSize + 4] = byte.Parse(dr["Holiday_Date"].ToString().Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
                            temByte[index1 * iSize + 5] = byte.Parse(dr["Holiday_Date"].ToString().Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
                            index1++;
                        }
                        dsHoliday = ConnectionData.AccessDB.Query(string.Format(@"select distinct Holiday_Date from Holiday where Holiday_Date>='{0}0101' and Holiday_Date<='{0}1231' and  (ModuleType='0' or ModuleType='' or ModuleType is null) and len(Holiday_Date)=8  order by Holiday_Date", DateTime.Now.Year + 1));
                        for (int i = 0; i < dsHoliday.Tables[0].Rows.Count && index1 < 100; i++)
                        {
                            DataRow dr = dsHoliday.Tables[0].Rows[i];
                            temByte[index1 * iSize + 2] = byte.Parse(dr["Holiday_Date"].ToString().Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                            temByte[index1 * iSize + 3] = byte.Parse(dr["Holiday_Date"].ToString().Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                            temByte[index1 * iSize + 4] = byte.Parse(dr["Holiday_Date"].ToString().Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
                            temByte[index1 * iSize + 5] = byte.Parse(dr["Holiday_Date"].ToString().Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
                            index1++;
                        }

                        if (info.HACHoliday == null)
                            info.HACHoliday = new List<byte[]>();
                        info.HACHoliday.Add(temByte);
                    }

                    // TIMEOUTforFP comes from the hidden numeric box: default 6000, range 6000 to
                    // 65535. The callbacks may arrive from another thread, which AppLog handles by
                    // marshalling to the UI thread.
                    HDE120Download download = new HDE120Download(info);
                    download.TIMEOUTforFP = (int)numTimeoutfotp.Value;
                    download.onAppLog += new HDE120Download.AppLogCallback(AppLog);
                    download.updateOK += new HDE120Download.updatestatusOK(ucUpdateOK);
                    download.updateFail += new HDE120Download.updatestatusFail(ucUpdateFail);

                    // The loop ends only when Progress reads 100, including after stop(). DoEvents
                    // keeps the stop button responsive, and stop() is called again on every pass
                    // while the flag is set.
                    while (download.Progress != 100)
                    {
                        Application.DoEvents();
                        if (_stopDownload)
                        {
                            download.stop();
                        }
                        // Completed devices count fully and the current one counts in proportion.
                        // With 4 devices, index 1 and Progress 50, the value is 100/4 + 50/4 = 25
                        // + 12 = 37, using integer division.
                        progressBarDownload.Value = (100 * index) / dsDevice.Tables[0].DefaultView.Count + (download.Progress / dsDevice.Tables[0].DefaultView.Count);
                        Thread.Sleep(50);
                    }

                    if (download.CardDownloadOK)
                    {
                        // After a successful card download, pending uploadData rows for this
                        // device are marked as downloaded.
                        ConnectionData.AccessDB.ExecuteSql(String.Format("update uploadData set IsDownLoad='0' where IsDownLoad='1' and DeployDevice_id='{0}'", SqlQuote(drDevice.Row["DeployDevice_iD"].ToString())));
                        //提示下载错误
                        try
                        {
                            // Counts the device's AuthDevice rows that ucUpdateOK did not mark OK,
                            // grouped by flag. Groups X and A are added to the summary; for
                            // example, three X rows append ", <text> :X:3".
                            DataSet dsDL = op.ExecuteQuery("SELECT DLFlag, Count(*) as dlcount FROM AuthDevice WHERE DeployDevice_Id='" + SqlQuote(drDevice.Row["DeployDevice_iD"].ToString()) + "' and DLFlag<>'OK' GROUP BY DLFlag");

                            string strDLFail = "";
                            if (dsDL.Tables[0].Rows.Count > 0)
                            {
                                foreach (DataRow dr1 in dsDL.Tables[0].Rows)
                                {
                                    if (dr1["DLFlag"].ToString() == "X")
                                    {
                                        strDLFail = strDLFail + ", " + CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_016") + " :X:" + dr1["dlcount"].ToString();
                                    }
                                    if (dr1["DLFlag"].ToString() == "A")
                                    {
                                        strDLFail = strDLFail + ", " + CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_017") + " :X:" + dr1["dlcount"].ToString();
                                    }

                                }

                                // Each row not marked OK has its current columns overwritten from
                                // the matching old* columns. All updates go through one
                                // ExecuteNoQuery call.
                                DataSet dsDL1 = op.ExecuteQuery("SELECT * FROM AuthDevice WHERE DeployDevice_Id='" + SqlQuote(drDevice.Row["DeployDevice_iD"].ToString()) + "' and DLFlag<>'OK'");
                                if (dsDL1.Tables[0].Rows.Count > 0)
                                {
                                    ArrayList alSQLs = new ArrayList();
                                    string strSql = "";
                                    foreach (DataRow dr1 in dsDL1.Tables[0].Rows)
                                    {
                                        string tmpFieldData = "ChkHoliday=oldChkHoliday,"
                                        + "ChkTime=oldChkTime,"
                                        + "Emp_CName=oldEmp_CName,"
                                        + "TimeSecEx=oldTimeSecEx,"
                                        + "Door_IsHoliday=oldDoor_IsHoliday,"
                                         + "Door_IsTimeZone=oldDoor_IsTimeZone,"
                                        + "UseFingerPinter=oldUseFingerPinter,"
                                        + "Emp_Password=oldEmp_Password,"
                                        + "Card_Type=oldCard_Type,"
                                        + "Card_Status=oldCard_Status,"
                                        + "FP11=oldFP11,"
                                        + "FP21=oldFP21,"
                                        + "FP31=oldFP31,"
                                        + "DoorSerial=oldDoorSerial";

                                        strSql = String.Format("UPDATE AuthDevice SET {0} WHERE {1}", tmpFieldData, "rowAutoID=" + dr1["rowAutoID"].ToString() + " and DeployDevice_Id='" + SqlQuote(drDevice.Row["DeployDevice_iD"].ToString()) + "'");
                                        alSQLs.Add(strSql);
                                    }
                                    if (alSQLs.Count > 0)
                                    {
                                        op.ExecuteNoQuery(alSQLs, true);
                                    }
                                }

                                dicLang.TryGetValue("STR_Rac2000ELDownload_016", out strMsg);
                                string strUploadInformation = "";

                                dicLang.TryGetValue("STR_WCLPatrol_002", out strMsg);

                                // The summary is shown only in runs without sDLDeviceID, using the
                                // STR_WCLPatrol_002 text and an empty caption. Any exception in
                                // this block is swallowed, and the next device continues.
                                if (sDLDeviceID.Length == 0)
                                    MessageBox.Show(strMsg + ":" + strDLFail, strUploadInformation);
                            }

                        }

                        catch (Exception)
                        {
                        }
                        //提示下载错误 ENd here
                    }
                    index++;
                }
            }
            finally
            {
                // Runs after every outcome inside the try: a full run, a stop, an early return or
                // an exception. It unlocks the UI, raises finishjobok and resets the shared flags.
                tspSelectControler.Enabled = true;
                if (finishjobok != null)
                    finishjobok();

                tsbStopDownload.Enabled = false;
                DownloadNow = false;

                splitContainer2.Panel1.Enabled = true;
                tsbDownLoad.Enabled = true;
                tsbExit.Enabled = true;

                progressBarDownload.Value = 0;
                ConnectionData.AccessDB.iOpen = 0;

                //write delegate log 

                if (!System.IO.Directory.Exists(System.AppDomain.CurrentDomain.BaseDirectory.ToString() + "\\Logs\\Downlogs\\"))
                    System.IO.Directory.CreateDirectory(System.AppDomain.CurrentDomain.BaseDirectory.ToString() + "\\Logs\\Downlogs\\");
                // The file name has minute resolution, so runs within the same minute append to
                // the same file under Logs\Downlogs in the application folder.
                string FileName =  "\\DLLog19-" + System.DateTime.Now.ToString("yyyy-MM-dd HH mm") + ".txt"; 
                FileName = System.AppDomain.CurrentDomain.BaseDirectory.ToString()+"\\Logs\\Downlogs\\" +  FileName;

                try
                {
                    // lbInfo holds the newest line first, so the file receives lines newest first.
                    // It holds at most the lines AppLog kept, less any cleared by
                    // toolStripButtonClear. A write failure is caught and ignored.
                    FileStream fs = new FileStream(FileName, FileMode.Append, FileAccess.Write, FileShare.Read);
                    StreamWriter w_log = new StreamWriter(fs);
                    try
                    {
                        foreach (String strInfor in lbInfo.Items)
                            w_log.WriteLine(strInfor);
                    }
                    finally
                    {
                        w_log.Close();
                        fs.Close();
                    }
                }
                catch (Exception ex)
                {
                    string strError = ex.Message;
                }

            }
        }

        delegate void AppLogCallback(string loginfo);

        /// <summary>
        /// Callback for the downloader's log lines. Calls from another thread are re-sent through
        /// Invoke, so the list changes happen on the UI thread.
        /// </summary>
        private void AppLog(string loginfo)
        {

            if (this.lbInfo.InvokeRequired)
            {
                AppLogCallback d = new AppLogCallback(AppLog);
                this.lbInfo.Invoke(d, new object[] { loginfo });
            }
            else
            {
                // New lines go to the top and the bottom item is removed once the count exceeds
                // 1000, so the list peaks at 1001 items. For example, at 1001 items one is removed
                // and one is inserted.
                if (lbInfo.Items.Count > 1000)
                    lbInfo.Items.RemoveAt(1000);
                lbInfo.Items.Insert(0, loginfo);

                // Each text is looked up with HDLanguageResource.GetString, passing the matching
                // MessageResource text as the second argument.
                string strDLOK = MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_004", MessageResource.ResourceManager.GetString("STR_Rac2000Download_004"));
                string strDLNotRun = MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_006", MessageResource.ResourceManager.GetString("STR_Rac2000Download_006"));
                string strDLDataOld = MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_008", MessageResource.ResourceManager.GetString("STR_Rac2000Download_008"));
                string strDLCheckFail = MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_010", MessageResource.ResourceManager.GetString("STR_Rac2000Download_010"));
                string strDLDataFail = MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_012", MessageResource.ResourceManager.GetString("STR_Rac2000Download_012"));
                string strDLCommandOutofBuffer = MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_013", MessageResource.ResourceManager.GetString("STR_Rac2000Download_013"));
                string strDLCardUseOver = MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_016", MessageResource.ResourceManager.GetString("STR_Rac2000Download_016"));
                string strDLPINDiff = MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_019", MessageResource.ResourceManager.GetString("STR_Rac2000Download_019"));
                string strDLReturnChkSum = MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_021", MessageResource.ResourceManager.GetString("STR_Rac2000Download_021"));
                string strDLTimeout = MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_024", MessageResource.ResourceManager.GetString("STR_Rac2000Download_024"));
                string strDLCommandInvalid = MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_025", MessageResource.ResourceManager.GetString("STR_Rac2000Download_025"));

                // A line is copied to lbErr when one of these texts appears after its first
                // character; IndexOf must be greater than 0, so a line that starts with the text
                // is not copied. lbErr has no size cap.
                if (loginfo.IndexOf(strDLOK) > 0
                || loginfo.IndexOf(strDLNotRun) > 0
                || loginfo.IndexOf(strDLDataOld) > 0
                || loginfo.IndexOf(strDLCheckFail) > 0
                || loginfo.IndexOf(strDLDataFail) > 0
                || loginfo.IndexOf(strDLCommandOutofBuffer) > 0
                || loginfo.IndexOf(strDLCardUseOver) > 0
                || loginfo.IndexOf(strDLPINDiff) > 0
                || loginfo.IndexOf(strDLReturnChkSum) > 0
                || loginfo.IndexOf(strDLTimeout) > 0
                || loginfo.IndexOf(strDLCommandInvalid) > 0)
                    lbErr.Items.Insert(0, loginfo);
            }
        }

        /// <summary>
        /// Per-card success callback. A "DELOK" status removes the AuthDevice row; any other status
        /// marks it OK with the current time and date. The row is matched on employee, card and
        /// device.
        /// </summary>
        private void ucUpdateOK(SDKLibrary.NormalCard nCard)
        {
            string strSql = "";
            if (nCard.DLStatus == "DELOK")
            {
                strSql = "DELETE FROM AuthDevice WHERE emp_id='" + SqlQuote(nCard.EmpID) + "' and Card_Id='" + SqlQuote(nCard.CardID) + "' and DeployDevice_id='" + SqlQuote(nCard.DeviceID) + "'";
            }
            else
            {
                strSql = "UPDATE AuthDevice SET LastSuccessTime='" + DateTime.Now.ToString("HH:mm:ss") + "',LastSuccessDate='" + DateTime.Now.ToString("yyyy-MM-dd") + "',DLFlag='OK', DLStatus='" + SqlQuote(nCard.DLStatus) + "' WHERE emp_id='" + SqlQuote(nCard.EmpID) + "' and Card_Id='" + SqlQuote(nCard.CardID) + "' and DeployDevice_id='" + SqlQuote(nCard.DeviceID) + "'";
            }
            op.ExecuteNoQuery(strSql);
        }


        /// <summary>
        /// Per-card failure callback. It sets DLFlag to 'X', which the summary in doDownLoad
        /// counts. It also writes LastSuccessTime and LastSuccessDate with the current time and
        /// date.
        /// </summary>
        private void ucUpdateFail(SDKLibrary.NormalCard nCard)
        {

            string strSql = "UPDATE AuthDevice SET LastSuccessTime='" + DateTime.Now.ToString("HH:mm:ss") + "',LastSuccessDate='" + DateTime.Now.ToString("yyyy-MM-dd") + "',DLFlag='X', DLStatus='" + SqlQuote(nCard.DLStatus) + "' WHERE emp_id='" + SqlQuote(nCard.EmpID) + "' and Card_Id='" + SqlQuote(nCard.CardID) + "' and DeployDevice_id='" + SqlQuote(nCard.DeviceID) + "'";
            op.ExecuteNoQuery(strSql);
        }

        /// <summary>
        /// Doubles each single quote before a value is placed inside quotes in SQL text; for
        /// example, a'b becomes a''b. A null input returns null, which string concatenation treats
        /// as empty.
        /// </summary>
        string SqlQuote(object value)
        {
            if (value == null)
                return null;
            return value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Fills the array in place and returns the same array, so a new buffer can be created and
        /// filled in one expression.
        /// </summary>
        byte[] FillByte(byte[] dest, byte target)
        {
            for (int i = 0; i < dest.Length; i++)
                dest[i] = target;
            return dest;
        }

        /// <summary>
        /// Only sets the flag after the user confirms. The running device is stopped in the polling
        /// loop, and the remaining devices are skipped at the top of the device loop.
        /// </summary>
        private void tsbStopDownload_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(GetString("STR_ucRAC2000Download_004"), GetString("STR_ucRAC2000Download_005"), MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                _stopDownload = true;
            }
        }

        /// <summary>
        /// Clearing lbInfo during a run also removes those lines from the log file written at the
        /// end of the run.
        /// </summary>
        private void toolStripButtonClear_Click(object sender, EventArgs e)
        {
            lbInfo.Items.Clear();
            lbErr.Items.Clear();
        }

        /// <summary>
        /// For each non-deleted employee not yet linked through Card_Emp to a card whose id equals
        /// the Emp_No, a Card row with that id is created or reactivated. A Card_Emp link to the
        /// employee is then inserted, or an existing one is updated. All statements go to the
        /// database in one ExecuteNoQuery call.
        /// </summary>
        private void Process101110015()
        {
            string strSql = "Select Distinct Emp.Emp_No,Emp.Emp_ID  from emp  where EMP_ID not in (Select EMP_ID  from Card_EMP Where Card_ID=EMP_No)  and IsDelete ='1'  ";
            string strEmp_No = string.Empty;
            string strEmpID = string.Empty;
            ArrayList alSQLs = new ArrayList();
            alSQLs.Clear();
            String Card_Type = "1";
            String Card_Status = "1";
            String IsDelete = "1";
            String CardUseNo = "0";

            DataSet ds = op.ExecuteQuery(strSql);
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                strEmp_No = dr["EMP_No"].ToString();
                strEmpID = dr["EMP_Id"].ToString();

                DataSet ds1 = op.ExecuteQuery("Select * from Card where Card_ID='" + SqlQuote(strEmp_No) + "' ");
                if (ds1.Tables[0].Rows.Count > 0)
                    strSql = "Update card Set isDelete='1' where Card_id='" + SqlQuote(strEmp_No) + "' ";
                else
                    strSql = "insert into card(Card_id,Card_Type,Card_Status,IsDelete,Card_UseNo)values('" + SqlQuote(strEmp_No) + "','" + Card_Type + "','" + Card_Status + "','" + IsDelete + "'," + CardUseNo + ")";
                alSQLs.Add(strSql);

                DataSet ds2 = op.ExecuteQuery("Select * from Card_Emp where Card_ID='" + SqlQuote(strEmp_No) + "' ");
                if (ds2.Tables[0].Rows.Count > 0)
                    strSql = "Update Card_Emp Set IsDelete='1' ,Emp_ID='" + SqlQuote(strEmpID) + "' Where Card_ID='" + SqlQuote(strEmp_No) + "' ";
                else
                    strSql = "insert into Card_Emp(Card_Id,Emp_Id,IsDelete)values('" + SqlQuote(strEmp_No) + "','" + SqlQuote(strEmpID) + "','1')";
                alSQLs.Add(strSql);
            }
            if (alSQLs.Count > 0)
            {
                op.ExecuteNoQuery(alSQLs, true);
            }
        }

        private void progressBarDownload_Click(object sender, EventArgs e)
        {

        }

        public bool bIsAutoDL = false;

        /// <summary>
        /// When non-empty, doDownLoad restricts the run to this DeployDevice_Id and skips the
        /// summary message box.
        /// </summary>
        public string sDLDeviceID = "";
        /// <summary>
        /// The timer is turned off before the call, so the download runs once. Otherwise further
        /// ticks could start doDownLoad again during its DoEvents loop.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            doDownLoad();
        }
    }
}
