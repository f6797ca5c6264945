using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows.Forms;
using CommLibrary;

namespace HAMS
{
    /// <summary>
    /// The main program's form: a menu whose items open the parts' screens, user controls docked
    /// in the panel and forms as dialogs. Texts come from the language file under the keys
    /// GetText("HAMS", "frmMain", "", key); where it has none, the key shows.
    /// </summary>
    public class frmMain : MultiLanguage.HDLanguageForm
    {
        /// <summary>
        /// One menu item: its menu, its key, what it asks for first (a prompt key, or null) and how
        /// it creates its screen from that answer.
        /// </summary>
        public class Screen
        {
            public string Menu, Key, Ask;
            public Func<string, Control> Create;
        }

        public static readonly List<Screen> Screens = new List<Screen>();

        static void Add(string menu, string key, Func<string, Control> create, string ask = null)
        {
            Screens.Add(new Screen { Menu = menu, Key = key, Create = create, Ask = ask });
        }

        /// <summary>The HAC-990 models, as ucHAC990DownLoad.strDeviceTypeAPI lists them: the doors the HAC-990 authority dialog offers.</summary>
        const string HAC990Models = "('HAC-990PE','HAC-990PM','HAC-990PMFA', 'HAC-990PEFA')";

        /// <summary>The model keys SyviDex's frmDirectDownload.doDownloadJob has a download for (another leaves it without one).</summary>
        static readonly string[] HamsModels = { "HAMS-10", "HAMS-19", "HAMS-20", "HAMS-24", "HDE-200", "HDE-960", "HDE-100", "HDE-UNI", "HAC-990" };

        static frmMain()
        {
            // RAC-2000 device set-up.
            Add("tsmDevice", "tsmRAC2000", k => new GalviVio.ucRAC2000());
            // Attendance and swipe reports.
            Add("tsmReport", "tsmAttendRptLate", k => new SydeLia.ucAttendRptbyLate());
            Add("tsmReport", "tsmAttendRptNotSwip", k => new SydeLia.ucAttendRptbyNoSwip());
            Add("tsmReport", "swipCardFirstLastToolStripMenuItem", k => new ZenviRex.ucSwipCardFirstLast());
            Add("tsmReport", "tsmUnknowReport", k => new ZenviRex.ucUnknowReport(Caption("tsmUnknowReport")));
            // Parking report.
            Add("tsmReport", "tsmRPTCarData", k => new IxleLix.ucRPTCarData());
            // Visitor and temporary cards, visitor parameters.
            Add("tsmCard", "tsmSendVisitorCard", k => new PelreVik.ucSendVisitorCard2());
            Add("tsmCard", "tsmSendTempCard", k => new PelreVik.ucSendTempCard());
            Add("tsmCard", "tsmVisitorParameter", k => new PelreVik.frmParameter());
            // Door authority of an authority group, per device family.
            Add("tsmAuthority", "tsmComboAuthDoorHAC990", k => new WCLAccessAuthority.HAC990.frmComboAuthDoor { Authpkey = k, strDoorFilter = HAC990Models }, "Aut_Pkey");
            Add("tsmAuthority", "tsmComboAuthDoorRAC960", k => new WCLAccessAuthority.RAC960.frmComboAuthDoor { Authpkey = k }, "Aut_Pkey");
            Add("tsmAuthority", "tsmComboAuthDoorRAC2000", k => new WCLAccessAuthority.RAC2000.frmComboAuthDoor { Authpkey = k }, "Aut_Pkey");
            Add("tsmAuthority", "tsmComboAuthDoorRAC2000PK", k => new WCLAccessAuthority.RAC2000PK.frmComboAuthDoor { Authpkey = k }, "Aut_Pkey");
            // The live access monitor (unattended when the program starts with an AUTO argument).
            Add("tsmMonitor", "tsmAccessMonitor", k => new CaldeVik.ucAccessMonitorV23(clHamsInfo.strAuto.Length > 0));
            // HAC-990 time groups and holidays, and the download to the HAC-990 terminals.
            Add("tsmAuthority", "tsmTimeGroupAPI", k => new WCLAPIDevice.xfrmTimeGroupAPI { sTitle = Caption("tsmTimeGroupAPI") });
            Add("tsmDownload", "tsmHAC990DownLoad", k => new WCLAPIDevice.ucHAC990DownLoad());
            // Authority downloads to the controllers (RAC-9xx/HAC, HTA-860, HDE-120, RAC-2000, HDP-100).
            Add("tsmDownload", "tsmRAC960DownLoad", k => new LorsaTia.ucRAC2000DownLoad("DR"));
            Add("tsmDownload", "tsmHTA860DownLoad", k => new LorsaTia.ucHTA860DownLoad("DR"));
            Add("tsmDownload", "tsmHDE120Download", k => new LorsaTia.ucHDE120Download());
            Add("tsmDownload", "tsmRAC2000DownLoad", k => new ElvaNex.ucRAC2000DownLoad("DR"));
            Add("tsmDownload", "tsmRAC2000PKDownLoad", k => new ElvaNex.frmDownLoad2000("PK"));
            // ucAccessMonitorV23.DownloadAuto: SyviDex's direct download of a model family's merged authority (HAMS-10/19/20/24, HDE-200/960/100/UNI, HAC-990), then the monitor.
            // A key it does not know is refused with the keys it knows, and no screen opens.
            Add("tsmDownload", "tsmDirectDownload", k => { if (Array.IndexOf(HamsModels, k) < 0) { CommMsg.Myinformation(Caption("HamsModel") + ": " + string.Join(", ", HamsModels)); return null; }
                CaldeVik.ucAccessMonitorV23 mon = new CaldeVik.ucAccessMonitorV23(false); mon.DownloadAuto(k, "", false); return mon; }, "HamsModel");
            // Elevator control: controllers and floors, authority groups, downloads.
            Add("tsmElevator", "tsmHAC101ElevatorDeviceSetUp", k => new LanmeLor.ucHAC101ElevatorDeviceSetUp());
            Add("tsmElevator", "tsmAddFloorNo", k => new LanmeLor.frmAddFloorNo("new", "", ""));
            Add("tsmElevator", "tsbElevatorGroup", k => new LanmeLor.frmElevatorGroupSetUp());
            Add("tsmElevator", "tsmComboAuthDoorElevator", k => new LanmeLor.frmComboAuthDoor { Authpkey = k }, "Aut_Pkey");
            Add("tsmElevator", "tsmElevatorDownloadHDE100", k => new LanmeLor.ucElevatorAADownload());
            Add("tsmElevator", "tsmElevatorDownloadHAC101", k => new LanmeLor.ucElevatorAADownload("'HAC-101PE','HAC-101PM','HDE-120'"));
            // Device set-up (the device tree and the selected device's settings).
            Add("tsmDevice", "tsmDevice19", k => new FendaLin.ucDevice19());
            // Device utility forms: Mifare/DESFire parameters, fingerprint readers, time groups, door authority.
            Add("tsmDevice", "tsmDeviceMifare", k => new SyviDex.frmDeviceMifare());
            Add("tsmDevice", "tsbAutoAddUser", k => new SyviDex.frmFPReaderSet());
            Add("tsmDevice", "tsmFPReaderUsers", k => new SyviDex.frmFPReaderUsers { SAuthKey = k }, "FPReader_Pkey");
            Add("tsmDevice", "tsmFPReaderParam", k => new SyviDex.FPReader.frmFPReaderParam(FPReaderProfile(k)), "DeployDevice_Id");
            Add("tsmAuthority", "tsmTimeGroup24", k => new SyviDex.frmTimeGroup24(k), "ModuleType");
            Add("tsmAuthority", "tsmDeviceAuthDoor", k => new SyviDex.DeviceAuth.frmDeviceAuthDoor { Authpkey = k }, "Aut_Pkey");
        }

        private readonly MenuStrip msMain = new MenuStrip();
        private readonly Panel pnlMain = new Panel();

        public frmMain()
        {
            // The department filters of the screens (AccessDB.strUser, strUserId) for the account.
            ConnectionData.AccessDB.GetUserDeptRight();
            Name = "frmMain";
            Text = Caption("frmMain");
            ClientSize = new Size(1024, 700);
            pnlMain.Dock = DockStyle.Fill;
            Controls.Add(pnlMain);
            Controls.Add(msMain);
            MainMenuStrip = msMain;
            foreach (Screen s in Screens)
            {
                ToolStripMenuItem menu = null;
                foreach (ToolStripMenuItem m in msMain.Items)
                    if (m.Name == s.Menu) menu = m;
                if (menu == null)
                {
                    menu = new ToolStripMenuItem(Caption(s.Menu)) { Name = s.Menu };
                    msMain.Items.Add(menu);
                }
                Screen screen = s;
                menu.DropDownItems.Add(new ToolStripMenuItem(Caption(s.Key), null, (o, e) => Open(screen)) { Name = s.Key });
            }
            // Unattended mode (clHamsInfo.strAuto): the monitor opens at once and runs its scheduled jobs.
            if (clHamsInfo.strAuto.Length > 0)
                Open(Screens.Find(x => x.Key == "tsmAccessMonitor"));
        }

        /// <summary>
        /// The device of a DeployDevice id as frmFPReaderParam takes it: its row's fields, and in
        /// Deployconntype the key of its fingerprint reader (FPReader), which that form looks up.
        /// </summary>
        static ClassLibraryGroup.DeviceProfiles.DeviceProfile FPReaderProfile(string sDeployDeviceId)
        {
            BusinessObjectAccess.Operation op = new BusinessObjectAccess.Operation();
            ClassLibraryGroup.DeviceProfiles.DeviceProfile dp = new ClassLibraryGroup.DeviceProfiles.DeviceProfile { Objid = sDeployDeviceId };
            System.Data.DataTable dt = op.ExecuteQuery("SELECT DeployDeviceName, DeviceType_Id, DeployDevice_No FROM DeployDevice WHERE DeployDevice_Id=?", BusinessObjectAccess.Operation.NewParameter("@DeployDevice_Id", sDeployDeviceId)).Tables[0];
            if (dt.Rows.Count > 0)
            {
                dp.Deploydevicename = dt.Rows[0]["DeployDeviceName"].ToString();
                dp.Devicetype_id = dt.Rows[0]["DeviceType_Id"].ToString();
                int.TryParse(dt.Rows[0]["DeployDevice_No"].ToString(), out int no);
                dp.Deploydevice_no = no;
            }
            dt = op.ExecuteQuery("SELECT FPReader_Pkey FROM FPReader WHERE DeployDevice_Id=?", BusinessObjectAccess.Operation.NewParameter("@DeployDevice_Id", sDeployDeviceId)).Tables[0];
            dp.Deployconntype = dt.Rows.Count > 0 ? dt.Rows[0]["FPReader_Pkey"].ToString() : "";
            return dp;
        }

        static string Caption(string key)
        {
            string text = CommMsg.GetText("HAMS", "frmMain", "", key);
            return text == string.Empty ? key : text;
        }

        void Open(Screen s)
        {
            string answer = null;
            if (s.Ask != null)
            {
                using (clInputBoxDialog dlg = new clInputBoxDialog(Caption(s.Key), Caption(s.Ask)))
                {
                    if (dlg.ShowDialog(this) != DialogResult.OK) return;
                    answer = dlg.InputText;
                }
            }
            Control screen = s.Create(answer);
            if (screen == null) return;
            if (screen is Form)
            {
                using (Form f = (Form)screen)
                    f.ShowDialog(this);
                return;
            }
            foreach (Control old in pnlMain.Controls)
                old.Dispose();
            pnlMain.Controls.Clear();
            screen.Dock = DockStyle.Fill;
            pnlMain.Controls.Add(screen);
            // A screen closes on its own close event where it has one.
            foreach (string closeEvent in new[] { "UserControlCloseClick", "finishjobok" })
            {
                EventInfo ev = screen.GetType().GetEvent(closeEvent);
                if (ev == null) continue;
                Action close = () => { pnlMain.Controls.Remove(screen); screen.Dispose(); };
                ParameterExpression[] args = Array.ConvertAll(ev.EventHandlerType.GetMethod("Invoke").GetParameters(), p => Expression.Parameter(p.ParameterType));
                ev.AddEventHandler(screen, Expression.Lambda(ev.EventHandlerType, Expression.Invoke(Expression.Constant(close)), args).Compile());
            }
        }
    }
}
