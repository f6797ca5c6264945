/*
 * Runs the authority downloads of the LorsaTia and ElvaNex controls end to end against a temporary
 * database and a loopback device. Helpers insert one device row with id 0000000001 plus employees
 * whose cards are granted on door 1 of that row. Each control is shown on a Form, and its private
 * fields and tool-strip buttons are reached by reflection. Results are checked by reading the
 * device back (THDACS EE/RAM data or universal card and week commands) or by reading the control's
 * log ListBox and the AuthDevice table. Failure cases point the row at a port that refuses
 * connections or at a listener that accepts and never answers.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using BusinessObjectAccess;
using CommLibrary;
using EvbeVex;
using SDKLibrary;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The authority downloads of LorsaTia and ElvaNex, run from their controls as the main program shows
    /// them, on a copy of the empty HAMS.mdb with employees, cards and grants for one device row
    /// at 127.0.0.1 (the RAC-2000 family through HDACS.dll's stand-in, HAC-100 over TCP).
    /// </summary>
    public class DownloadTests : TempDatabase
    {
        public DownloadTests()
            : base("hams_dl_", true)
        {
        }

        /// <summary>
        /// Inserts the single device row every test uses: id 0000000001, number 1, loopback, and
        /// the port as text in IP_Port. Param1 is left empty and parent is NULL or empty depending
        /// on the control. Calling it twice in one test would insert the same id twice.
        /// </summary>
        private void Device(string type, int port, string parent)
        {
            // LorsaTia lists top-level devices by an empty parent, ElvaNex by none (NULL).
            op.ExecuteNoQuery("INSERT INTO DeployDevice (DeployDevice_Id,Dep_DeployDevice_Id,DeviceType_Id,DeployDevice_No,DeployDeviceName,DeployDevice_IP,IsDelete,DeployConnType,IP_Port,Param1) VALUES ('0000000001'," + (parent == null ? "NULL" : "''") + ",?,1,'D1','127.0.0.1','1','0',?,'')",
                Operation.NewParameter("@c", type), Operation.NewParameter("@d", port.ToString()));
        }

        private void Grant(string emp, string card)
        {
            // Parameters are bound by position to the ? marks, so their order must follow the
            // column lists. Employee E1, for example, gets number NE1 and name PE1.
            op.ExecuteNoQuery("INSERT INTO Emp (Emp_Id,Emp_No,Emp_CName,IsDelete,Emp_Password,Door_IsHoliday,Door_IsTimeZone,UseFingerPinter,Emp_BuildDate,Emp_LeaveDate) VALUES (?,?,?,'1','','0','1','0','20240101','20301231')",
                Operation.NewParameter("@a", emp), Operation.NewParameter("@b", "N" + emp), Operation.NewParameter("@c", "P" + emp));
            op.ExecuteNoQuery("INSERT INTO Card (Card_Id,Card_Type,Card_Status,IsDelete) VALUES (?,'1','1','1')", Operation.NewParameter("@a", card));
            op.ExecuteNoQuery("INSERT INTO Card_Emp (Card_Id,Emp_Id,IsDelete) VALUES (?,?,'1')", Operation.NewParameter("@a", card), Operation.NewParameter("@b", emp));
            // Grants the employee on door 1 of device 0000000001 with time group 1; every download
            // in this file reads its card list from these rows.
            op.ExecuteNoQuery("INSERT INTO AuthGroupDUMerge (DeployDevice_Id,DoorSerial,Emp_Id,TimeSecGP_Id,TimeSecEx) VALUES ('0000000001','1',?,1,'0,-1,-1,-1,-1,-1,-1,-1')", Operation.NewParameter("@a", emp));
        }

        /// <summary>Shows the control on a form and presses one of its tool-strip buttons.</summary>
        private static void Press(Control uc, string button)
        {
            ((ToolStripItem)uc.GetType().GetField(button, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(uc)).PerformClick();
        }

        private static Form Host(Control uc)
        {
            // The caller disposes the returned form. DoEvents drains pending window messages
            // before the test reaches into the control.
            Form f = new Form();
            uc.Dock = DockStyle.Fill;
            f.Controls.Add(uc);
            f.Show();
            Application.DoEvents();
            return f;
        }

        /// <summary>The card table the RAC-2000 download wrote: count at EE 86, 16-byte records at RAM 3232.</summary>
        private static List<string> Rac2000Cards()
        {
            // The card count is two bytes, high byte first: the bytes 0x00 and 0x02 give 0*256+2 =
            // 2.
            byte[] count = new byte[10];
            int len = 0;
            Assert.Equal(0, THDACS.GetEEData(1, count, ref len, 86, 2, 0, 1000));
            int n = count[0] * 256 + count[1];
            List<string> cards = new List<string>();
            // With no cards, the RAM read is skipped, since it would ask for zero bytes.
            if (n == 0) return cards;
            byte[] ram = new byte[n * 16];
            Assert.Equal(0, THDACS.GetRAMData(1, ram, ref len, 3232, ram.Length, 0, 1000));
            for (int i = 0; i < n; i++)
                cards.Add(Encoding.ASCII.GetString(ram, i * 16, 14).Split(':')[0]);
            return cards;
        }

        [Fact]
        public void RAC2000_full_download_sends_every_granted_card_and_a_changes_download_only_the_changed()
        {
            using (DeviceStandIn.Device dev = new DeviceStandIn.Device())
            {
                Device("RAC-2000P", dev.Start(0)[0], null);
                Grant("E1", "11110001");
                Grant("E2", "11110002");
                ElvaNex.ucRAC2000DownLoad uc = new ElvaNex.ucRAC2000DownLoad("DR");
                using (Form f = Host(uc))
                {
                    // doDirectDL(false, false) sets up a full download, and the button press then
                    // runs it before the assert reads the device.
                    uc.doDirectDL(false, false);
                    Press(uc, "tsbDownLoad");
                    Assert.Equal(new[] { "11110001", "11110002" }, Rac2000Cards().OrderBy(c => c));

                    // Removes E2's grant and adds E3 with a new card, so the changes download has
                    // exactly one new grant to send.
                    op.ExecuteNoQuery("DELETE FROM AuthGroupDUMerge WHERE Emp_Id='E2'");
                    Grant("E3", "11110003");
                    uc.doDirectDL(true, false);
                    Press(uc, "tsbDownLoad");
                    // After the changes download, the card table read from the device holds only
                    // 11110003.
                    Assert.Equal(new[] { "11110003" }, Rac2000Cards());
                }
            }
        }

        [Fact]
        public void HDE120_full_download_of_every_table_puts_the_cards_and_the_week_times_into_the_controller()
        {
            using (DeviceStandIn.Device dev = new DeviceStandIn.Device())
            {
                int port = dev.Start(0)[0];
                Device("HDE-120WS", port, "");
                Grant("E1", "11110001");
                Grant("E2", "11110002");
                // time section 1 and week group 2 of the slots the database ships
                op.ExecuteNoQuery("UPDATE TimeSec SET TimeSecStart1='0800',timeSecEnd1='1200',TimeSecStart2='1330',timeSecEnd2='1730' WHERE TimeSec_Id=1 AND ModuleType='0'");
                op.ExecuteNoQuery("UPDATE TimeGroup SET TimeSecGpName='Office',TSG1=1,TSG2=1,TSG3=1,TSG4=1,TSG5=1,TSG6=1,TSG0=1,TSG7=1 WHERE TimeSecGP_Id=2 AND ModuleType='0'");
                LorsaTia.ucHDE120Download uc = new LorsaTia.ucHDE120Download();
                using (Form f = Host(uc))
                using (Timer t = new Timer { Interval = 200 })
                {
                    // closes the wait box that a full download shows after clearing the cards
                    t.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(o => o.GetType().Name == "frmWorking").ToList().ForEach(o => o.Close());
                    // The timer closes any form named frmWorking every 200 ms while the download
                    // runs.
                    t.Start();
                    ((CheckBox)uc.GetType().GetField("ckbAll", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(uc)).Checked = true;
                    ((RadioButton)uc.GetType().GetField("rdbAllDownLoad", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(uc)).Checked = true;
                    Press(uc, "tsbDownLoad");
                }
                clDeviceCommunicationInfo info = new clDeviceCommunicationInfo { Address = "127.0.0.1", AddressExt = port.ToString(), Nodeid = 1 };
                SDKLibrary.CommunicateTools.LinkDeviceCommand link = new SDKLibrary.CommunicateTools.LinkDeviceCommand();
                byte[] reply = new byte[2048];
                int len = 0, err = 0;
                // An all-zero 16-byte key brings back the whole card list, which must contain both
                // granted cards.
                Assert.Equal(0, link.doUniCommnad(info, UniCommandList.Cmd.CMD_GETONE_FP_INDEX, new byte[16], 16, reply, ref len, ref err));
                clUniCardAccess[] list = null;
                Assert.True(new clUniRAC510().doREADCARD2203(reply.Take(len).ToArray(), ref list, ref err));
                Assert.Equal(new[] { "11110001", "11110002" }, list.Select(c => c.Cardno).OrderBy(c => c));

                // group 2's record: number, 01-01 to 12-31, then per day eight slots of start and end in BCD
                Assert.Equal(0, link.doUniCommnad(info, UniCommandList.Cmd.READWEEK, new byte[] { 2, 0 }, 2, reply, ref len, ref err));
                // The first reply byte is dropped; the rest is the group's record.
                byte[] week = reply.Skip(1).Take(len - 1).ToArray();
                Assert.Equal(264, week.Length);
                // Reading the record: 2,0 is the group number, then 01-01 to 12-31. The first day
                // follows with 08:00-12:00 and 13:30-17:30, and 0xFF starts an unused slot.
                Assert.Equal(new byte[] { 2, 0, 0x01, 0x01, 0x12, 0x31, 0x08, 0x00, 0x12, 0x00, 0x13, 0x30, 0x17, 0x30, 0xFF }, week.Take(15));
                // 6 header bytes plus 7 day blocks of 32 bytes reach the eighth day's first slot,
                // which also holds 08:00 to 12:00 because TSG7 is 1.
                Assert.Equal(new byte[] { 0x08, 0x00, 0x12, 0x00 }, week.Skip(6 + 7 * 32).Take(4));
            }
        }

        [Fact]
        public void HDE120_download_with_holidays_ticked_and_no_holiday_record_goes_on_to_the_cards()
        {
            using (DeviceStandIn.Device dev = new DeviceStandIn.Device())
            {
                int port = dev.Start(0)[0];
                // LanmeLor's download as ucHDE120Download starts it: holidays and cards ticked, an empty holiday list
                LorsaTia.HDE120Info info = new LorsaTia.HDE120Info
                {
                    DeviceType = "HDE-120WS", DeviceName = "D1", IPCom = "127.0.0.1", PortBandrate = port, DeviceID = 1, DownloadTag = "0011",
                    HACHoliday = new List<byte[]>(), DeploydevieID = "0000000001",
                    DoorCard = new[] { new NormalCard { CardID = "11110001", CardName = "Amy", Password = "", EmpNo = "E1", status = 1, timeIndex = 1 } }
                };
                // The HAC101Download type is looked up by name in the LorsaTia assembly and built
                // with a non-public constructor from the info above; the download then runs on its
                // own.
                Type type = typeof(LorsaTia.ucHDE120Download).Assembly.GetType("LanmeLor.HAC101Download");
                using (Control download = (Control)Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { info }, null))
                {
                    // Both events get a handler that does nothing, built with expression trees to
                    // fit each event's delegate type and its single NormalCard parameter.
                    foreach (string name in new[] { "updateOK", "updateFail" })
                    {
                        EventInfo ev = type.GetEvent(name);
                        ev.AddEventHandler(download, System.Linq.Expressions.Expression.Lambda(ev.EventHandlerType, System.Linq.Expressions.Expression.Empty(),
                            System.Linq.Expressions.Expression.Parameter(typeof(NormalCard))).Compile());
                    }
                    Stopwatch sw = Stopwatch.StartNew();
                    // Polls the public Progress field until it reads 100 or 60 seconds pass. A
                    // timeout fails nothing here; the card read below does the checking.
                    while ((int)type.GetField("Progress").GetValue(download) != 100 && sw.ElapsedMilliseconds < 60000)
                        System.Threading.Thread.Sleep(50);
                }
                clDeviceCommunicationInfo device = new clDeviceCommunicationInfo { Address = "127.0.0.1", AddressExt = port.ToString(), Nodeid = 1 };
                byte[] reply = new byte[2048];
                int len = 0, err = 0;
                Assert.Equal(0, new SDKLibrary.CommunicateTools.LinkDeviceCommand().doUniCommnad(device, UniCommandList.Cmd.CMD_GETONE_FP_INDEX, new byte[16], 16, reply, ref len, ref err));
                clUniCardAccess[] list = null;
                Assert.True(new clUniRAC510().doREADCARD2203(reply.Take(len).ToArray(), ref list, ref err));
                // Only the one card in DoorCard reaches the controller, which shows the empty
                // holiday list did not stop the download.
                Assert.Equal(new[] { "11110001" }, list.Select(c => c.Cardno));
            }
        }

        [Fact]
        public void HTA860_full_download_of_every_table_to_a_HAC100_puts_the_cards_and_the_week_table_into_the_controller()
        {
            // Port 0 is stored and no Device is started; the results are read back through THDACS
            // further down.
            Device("HAC-100PE", 0, "");
            Grant("E1", "11110001");
            Grant("E2", "11110002");
            op.ExecuteNoQuery("UPDATE TimeSec SET TimeSecStart1='0800',timeSecEnd1='1200' WHERE TimeSec_Id=1 AND ModuleType='0'");
            // TSG1 to TSG5 are set to 1, TSG6 to 3 and TSG0 to 2, which read back as the week
            // bytes 1,1,1,1,1,3,2 from Monday to Sunday.
            op.ExecuteNoQuery("UPDATE TimeGroup SET TSG1=1,TSG2=1,TSG3=1,TSG4=1,TSG5=1,TSG6=3,TSG0=2,TSG7=1 WHERE TimeSecGP_Id=2 AND ModuleType='0'");
            LorsaTia.ucHTA860DownLoad uc = new LorsaTia.ucHTA860DownLoad("DR");
            using (Form f = Host(uc))
            {
                ((CheckBox)uc.GetType().GetField("ckbAll", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(uc)).Checked = true;
                ((RadioButton)uc.GetType().GetField("rdbAllDownLoad", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(uc)).Checked = true;
                Press(uc, "tsbDownLoad");
            }
            Assert.Equal(new[] { "11110001", "11110002" }, Rac2000Cards().OrderBy(c => c));
            // group 2's week table (HDACS.dll, 7 bytes a group from EE 256): its time sections Monday to Sunday
            byte[] week = new byte[7];
            int len = 0;
            // Group 2 is the second 7-byte record, so it starts at EE address 256 + 7 = 263.
            Assert.Equal(0, THDACS.GetEEData(1, week, ref len, 256 + 7, 7, 0, 1000));
            Assert.Equal(new byte[] { 1, 1, 1, 1, 1, 3, 2 }, week);
        }

        [Fact]
        public void HAC100_download_to_a_device_that_does_not_answer_ends_in_the_open_failure()
        {
            TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
            closed.Start();
            int port = ((IPEndPoint)closed.LocalEndpoint).Port;
            closed.Stop();
            Device("HAC-100PE", port, "");
            Grant("E1", "11110001");
            LorsaTia.ucRAC2000DownLoad uc = new LorsaTia.ucRAC2000DownLoad("DR");
            using (Form f = Host(uc))
            {
                // Points the control at the device row inserted above before the download is set
                // up.
                uc.sDLDeviceID = "0000000001";
                uc.doDirectDL(true, false);
                Press(uc, "tsbDownLoad");
                ListBox log = (ListBox)uc.GetType().GetField("lbInfo", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(uc);
                Application.DoEvents();
                // Three tries to open the channel, each logged with its error, then the open failure.
                string[] lines = log.Items.Cast<object>().Select(o => o.ToString()).ToArray();
                // A try line ends in a negative error and a try index from 0 to 2, and exactly
                // three of these lines must appear.
                Assert.Equal(3, lines.Count(l => System.Text.RegularExpressions.Regex.IsMatch(l, @":-\d+, :[0-2]$")));
                // The open failure line ends in ") " followed by spaces and a negative error.
                Assert.Contains(lines, l => System.Text.RegularExpressions.Regex.IsMatch(l, @"\) +:-\d+$"));
                // No AuthDevice row may be flagged OK after the failed download.
                Assert.Equal(0, Convert.ToInt32(op.ExecuteScalar("SELECT count(*) FROM AuthDevice WHERE DLFlag='OK'")));
            }
        }

        [Fact]
        public void HAC100_download_of_more_than_100_holidays_goes_on_to_the_device()
        {
            TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
            closed.Start();
            int port = ((IPEndPoint)closed.LocalEndpoint).Port;
            closed.Stop();
            Device("HAC-100PE", port, "");
            Grant("E1", "11110001");
            // 101 holidays of this year: the HAC holiday table holds 100
            for (int d = 0; d < 101; d++)
                op.ExecuteNoQuery("INSERT INTO Holiday (Holiday_id,Holiday_Name,Holiday_Date,ModuleType,Holiday_TimeSec) VALUES (?,'H',?,'0','0')",
                    Operation.NewParameter("@a", (d + 1).ToString()), Operation.NewParameter("@b", new DateTime(DateTime.Now.Year, 1, 1).AddDays(d).ToString("yyyyMMdd")));
            LorsaTia.ucRAC2000DownLoad uc = new LorsaTia.ucRAC2000DownLoad("DR");
            using (Form f = Host(uc))
            {
                uc.sDLDeviceID = "0000000001";
                uc.doDirectDL(true, false);
                ((CheckBox)uc.GetType().GetField("ckbHoliday", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(uc)).Checked = true;
                Press(uc, "tsbDownLoad");
                ListBox log = (ListBox)uc.GetType().GetField("lbInfo", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(uc);
                Application.DoEvents();
                // the tables are built and the device is tried: its open failure is logged
                string[] lines = log.Items.Cast<object>().Select(o => o.ToString()).ToArray();
                Assert.Contains(lines, l => System.Text.RegularExpressions.Regex.IsMatch(l, @"\) +:-\d+$"));
            }
        }

        [Fact]
        public void Stop_ends_a_running_download_of_a_device_that_keeps_silent()
        {
            TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
            silent.Start();
            List<TcpClient> held = new List<TcpClient>();
            // The listener accepts connections and never writes to them. Accept re-arms itself
            // after each one and keeps every client in held, so none is closed while the test
            // runs.
            silent.BeginAcceptTcpClient(Accept, Tuple.Create(silent, held));
            try
            {
                Device("HAC-100PE", ((IPEndPoint)silent.LocalEndpoint).Port, "");
                // Five employees with cards 11110000 to 11110004 give the download more than one
                // card to send.
                for (int i = 0; i < 5; i++) Grant("E" + i, "1111000" + i);
                LorsaTia.ucRAC2000DownLoad uc = new LorsaTia.ucRAC2000DownLoad("DR");
                bool finished = false;
                uc.finishjobok += () => finished = true;
                using (Form f = Host(uc))
                using (Timer t = new Timer { Interval = 1500 })
                using (Timer ok = new Timer { Interval = 200 })
                {
                    // Presses stop once the download runs; the other timer answers OK on its
                    // confirmation box.
                    Stopwatch sw = Stopwatch.StartNew();
                    bool pressed = false;
                    ok.Tick += (s, e) =>
                    {
                        // Any other visible form is taken to be the confirmation box, and setting
                        // its DialogResult answers it with OK.
                        Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(o => o != f && o.Visible);
                        if (box != null) box.DialogResult = DialogResult.OK;
                    };
                    // Fires once after 1.5 s: it stops itself first so that stop is pressed only
                    // once.
                    t.Tick += (s, e) =>
                    {
                        t.Stop();
                        pressed = true;
                        Press(uc, "tsbStopDownload");
                    };
                    uc.sDLDeviceID = "0000000001";
                    uc.doDirectDL(true, false);
                    t.Start();
                    ok.Start();
                    // The press returns only after the download has ended, so the timers must have
                    // fired while it ran.
                    Press(uc, "tsbDownLoad");
                    ok.Stop();
                    t.Stop();
                    Assert.True(pressed);
                    Assert.True(finished);
                    // The elapsed time shows that stop ended the download within 8 seconds, rather
                    // than the download waiting out the silent device.
                    Assert.True(sw.ElapsedMilliseconds < 8000, sw.ElapsedMilliseconds + " ms");
                    Assert.Equal(0, Convert.ToInt32(op.ExecuteScalar("SELECT count(*) FROM AuthDevice WHERE DLFlag='OK'")));
                }
            }
            finally
            {
                // The listener is stopped before the held clients are closed. Its pending accept
                // then fails inside Accept, which ends the accept loop.
                silent.Stop();
                lock (held) held.ForEach(c => c.Close());
            }
        }

        private static void Accept(IAsyncResult ar)
        {
            // The state carries the listener and the shared client list. The list is locked
            // because Accept runs on an I/O thread while the finally block closes the same
            // clients.
            var st = (Tuple<TcpListener, List<TcpClient>>)ar.AsyncState;
            try
            {
                TcpClient c = st.Item1.EndAcceptTcpClient(ar);
                lock (st.Item2) st.Item2.Add(c);
                // The exception after the listener stops is swallowed, which is how the accept
                // loop ends.
                st.Item1.BeginAcceptTcpClient(Accept, st);
            }
            catch (Exception) { }
        }
    }
}
