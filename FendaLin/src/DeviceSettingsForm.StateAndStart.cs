/*
 * Loads a terminal's stored settings into the form when it opens, without contacting the terminal.
 * The fields hold what the form and its Get/Set handlers share: the API client, the login, the
 * shift and bell lists with their display indexes, and the door, UI, parameter and function-list
 * objects. frmHAC990_Load reads each setting through a CAdd2Db_HAC990 getter as JSON from the
 * device's DeployDevice row. It turns the JSON back into objects with FromDb, then shows each one
 * that was present.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using BusinessObjectAccess;
using ClassLibraryGroup.Forms;
using HAC990APIClient;
using HAC990APIClient.attendance;
using HAC990APIClient.belltimes;
using HAC990APIClient.doorinfo;
using HAC990APIClient.shifts;
using HAC990APIClient.systeminfo;
using Newtonsoft.Json;
using WCLAPIDevice;

namespace FendaLin
{
    /// <summary>
    /// The state the other pieces share: the API client, the terminal's settings as last read or
    /// stored (each kept as JSON in the device's DeployDevice row), and the form's start.
    /// </summary>
    public partial class DeviceSettingsForm : frmTemplate
    {
        HAC990ApiClient obj990A = null;
        sCmd_admin objAdmin = null;
        CAdd2Db_HAC990 _IAddToDatabase = new CAdd2Db_HAC990();
        Operation dbOperation = new Operation();
        List<string> lstCmd = new List<string>();
        /// <summary>
        /// Start index passed to doShowShift and doShowBell; Load sets both back to 0.
        /// </summary>
        int idxshift = 0;
        int idxbell = 0;
        AttendanceSetting objAttend = new AttendanceSetting();
        List<ShiftTime> objShift = new List<ShiftTime>();
        List<BellTime> objBell = new List<BellTime>();
        /// <summary>
        /// Null until Load runs; Load swaps a missing value for an empty instance, except
        /// objFuncCollect, which stays null.
        /// </summary>
        DoorInfoData objDoorIO = null;
        UiParmInfo objUIParam = null;
        Parameter objParam = null;
        FuncCollectInfo objFuncCollect = null;

        public DeviceSettingsForm()
        {
            InitializeComponent();
            doloadcomb();

            if (this.EnableLang)
                MultiLang(_xmlHashtable);
        }

        /// <summary>
        /// Shows the selected terminal's stored settings and login; nothing is read from the
        /// terminal until a Get button is pressed.
        /// </summary>
        private void frmHAC990_Load(object sender, EventArgs e)
        {
            // With no device selected, nothing is shown and the fields keep their starting values,
            // so the three objects below remain null.
            if (_DeviceProfile == null) return;
            toolStripLabel1.Text = _DeviceProfile.Text;
            WeekScheduleBinding();
            LoadTimeZone();

            objAdmin = FromDb<sCmd_admin>(_IAddToDatabase.GetUPWParam_Data(_DeviceProfile.DeviceProfile));
            if (objAdmin != null)
            {
                txtLoginID.Text = objAdmin.userID;
                txtLoginPW.Text = objAdmin.pwd;
            }
            // The NTP settings come from the holiday column. The box is ticked only when Action
            // equals "ENABLED" ignoring case; a null Action becomes "" through the concatenation
            // and leaves it unticked.
            GetNtpServer ntp = FromDb<GetNtpServer>(_IAddToDatabase.GetEE_Holiday(_DeviceProfile.DeviceProfile));
            if (ntp != null)
            {
                chkNTPSync.Checked = (ntp.Action + "").ToUpper() == "ENABLED";
                txtNTPServer.Text = ntp.NtpServer;
                txtTimeZone.Text = ntp.Timezone;
            }
            // Columns used: EE_Continue holds the function list, EE_Data the UI parameters,
            // EE_Anti the Parameter, and EE_PingTime the door I/O.
            objFuncCollect = FromDb<FuncCollectInfo>(_IAddToDatabase.GetEE_Continue(_DeviceProfile.DeviceProfile));
            if (objFuncCollect != null) ShowFunccollect();
            objUIParam = FromDb<UiParmInfo>(_IAddToDatabase.GetEE_Data(_DeviceProfile.DeviceProfile));
            if (objUIParam != null) ShowUIParam();
            else objUIParam = new UiParmInfo();
            objParam = FromDb<Parameter>(_IAddToDatabase.GetEE_Anti(_DeviceProfile.DeviceProfile));
            if (objParam != null) ShowParameter();
            else objParam = new Parameter();
            objDoorIO = FromDb<DoorInfoData>(_IAddToDatabase.GetEE_PingTime(_DeviceProfile.DeviceProfile));
            if (objDoorIO != null) ShowDoorInfo();
            else objDoorIO = new DoorInfoData { Relay = new RelaySetting(), DoorIo = new DoorIoSetting(), DoorControl = new DoorControlSetting() };
            // Runs after objDoorIO is set, so it never sees null here.
            doloadInOut();

            // Attendance comes from MBLParam_Data, shifts from EE_Shift and bells from EE_Bell; ??
            // keeps each non-null, so the show calls get empty lists at worst.
            objAttend = FromDb<AttendanceSetting>(_IAddToDatabase.GetMBLParam_Data(_DeviceProfile.DeviceProfile)) ?? new AttendanceSetting();
            objShift = FromDb<List<ShiftTime>>(_IAddToDatabase.GetEE_Shift(_DeviceProfile.DeviceProfile)) ?? new List<ShiftTime>();
            objBell = FromDb<List<BellTime>>(_IAddToDatabase.GetEE_Bell(_DeviceProfile.DeviceProfile)) ?? new List<BellTime>();
            idxshift = 0;
            idxbell = 0;
            doShowShift(idxshift);
            doShowBell(idxbell);
        }

        /// <summary>The stored JSON as T; null when nothing (or nothing readable) is stored.</summary>
        static T FromDb<T>(string sJson) where T : class
        {
            // Both "" and "  " give null, as does malformed JSON through the catch, so one bad
            // column shows defaults instead of stopping the load.
            if (string.IsNullOrWhiteSpace(sJson)) return null;
            try { return JsonConvert.DeserializeObject<T>(sJson); }
            catch (JsonException) { return null; }
        }

        /// <summary>
        /// Lists the terminal's function list (objFuncCollect) in uni2001, one row per entry of
        /// FunctionCodeMap: its code, its name and the terminal's value.
        /// </summary>
        private void ShowFunccollect()
        {
            DataTable dt = GetFunCollectTable();
            foreach (KeyValuePair<string, string> kv in FunctionCodeMap.dic_Get_funccollect)
            {
                // The map value is used as a property name; when no property has that name, the
                // row shows an empty value.
                var prop = typeof(FuncCollectInfo).GetProperty(kv.Value);
                DataRow dr = dt.NewRow();
                dr["ID"] = kv.Key;
                dr["FunText"] = kv.Value;
                dr["FunData"] = prop == null ? "" : Convert.ToString(prop.GetValue(objFuncCollect, null));
                dt.Rows.Add(dr);
            }
            uni2001.DataSource = dt;
        }
    }
}
