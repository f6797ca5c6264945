/*
 * Runs ucAccessMonitorV23 on a temporary database seeded with one employee, her card, a door and
 * two HMS event codes. DeviceStandIn devices replay prepared records, and an HAC-990 API server
 * serves events from a JSON file. Poll is the common path: it starts Receive All, waits until the
 * yearly HAMS_<year>.mdb holds enough PubEvent rows, then stops polling and waits for the polling
 * task. The tests then compare the saved rows with the monitor's grids. Other tests cover disabled
 * event codes, the receive-group tick, alarm mail to an SMTP sink and unattended scheduled
 * exports.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BusinessObjectAccess;
using CaldeVik;
using CommLibrary;
using ConnectionData;
using Xunit;

namespace Tests
{
    /// <summary>
    /// CaldeVik's live access monitor (ucAccessMonitorV23) on a copy of the empty databases, polling the
    /// device stand-in and the HAC-990 API stand-in.
    /// </summary>
    public class MonitorTests : TempDatabase
    {
        // read before the base makes the temp database
        private readonly string exportFile = clHamsConfig.ScheduleExportFile;

        public MonitorTests()
            : base("mon_", true, "HAMS_.mdb")
        {
            // the card holder, her door and the two event codes of the GCU swipes
            op.ExecuteNoQuery("INSERT INTO dept (code,name,parentCode,IsDelete) VALUES ('D01','Sales','D00','1')");
            op.ExecuteNoQuery("INSERT INTO emp (Emp_Id,Emp_No,Emp_CName,dep_id,Emp_Photo,IsDelete) VALUES ('E01','001','Alice','D01','','1')");
            op.ExecuteNoQuery("INSERT INTO card (card_id,Card_Type,Card_Status,IsDelete) VALUES ('12ABCDEF','1','1','1')");
            op.ExecuteNoQuery("INSERT INTO Card_Emp (Card_Id,Emp_Id,IsDelete) VALUES ('12ABCDEF','E01','1')");
            op.ExecuteNoQuery("INSERT INTO door (door_id,DoorName,DoorID) VALUES ('DR1','Front door','DR1')");
            EventCode("HMS", "0001", "0001", "Normal", "0");
            EventCode("HMS", "0002", "0002", "Refused", "0");
        }

        /// <summary>
        /// clHamsInfo.strAuto and ScheduleExportFile are static. They are reset here so that values
        /// set by the unattended tests do not carry over to later tests in the same process.
        /// </summary>
        public override void Dispose()
        {
            clHamsInfo.strAuto = "";
            clHamsConfig.ScheduleExportFile = exportFile;
            base.Dispose();
        }

        /// <summary>
        /// Inserts an event code whose new code and name repeat the given ones. Codes inserted with
        /// COMPANYID 'AD' are saved and shown in these tests, and the event-list test expects
        /// 'Disable' in that column once a code is unticked.
        /// </summary>
        private void EventCode(string product, string code, string newCode, string name, string type)
        {
            op.ExecuteNoQuery("INSERT INTO EventCode (Product_Id,EventCode_Id,EventCode_Name,EventCode_Level,NewEventCode_Id,NewEventCode_Name,NewEventCode_Type,COMPANYID) " +
                "VALUES ('" + product + "','" + code + "','" + name + "','1','" + newCode + "','" + name + "','" + type + "','AD')");
        }

        /// <summary>An online controller at 127.0.0.1 and its reader 1 at the front door.</summary>
        private void Controller(string type, int port, string param1 = "")
        {
            // C01 is the online controller (DeviceOnLine '1') at the given port. R01 is its reader
            // 1 at door DR1, linked to it by Dep_DeployDevice_Id.
            op.ExecuteNoQuery("INSERT INTO DeployDevice (DeployDevice_Id,DeployDeviceName,DeviceType_Id,DeployDevice_No,DeployDevice_IP,IP_Port,DeployConnType,IsDelete,DeviceOnLine,R0INOUT,R1INOUT,Param1,Dep_DeployDevice_Id) " +
                "VALUES ('C01','Gate','" + type + "',1,'127.0.0.1','" + port + "','0','1','1','0','1','" + param1 + "','')");
            op.ExecuteNoQuery("INSERT INTO DeployDevice (DeployDevice_Id,DeployDeviceName,DeviceType_Id,DeployDevice_No,Door_ID,IsDelete,Dep_DeployDevice_Id) " +
                "VALUES ('R01','Reader 1','" + type + "',1,'DR1','1','C01')");
        }

        /// <summary>A GCU card swipe record (RAC-940/960 poll 1F layout): length, flags (4-byte card, reader 1), event, time, shift, hex card.</summary>
        private static byte[] Swipe(byte evt, DateTime t)
        {
            int y = t.Year - 2000;
            // Packs the time across bytes 3 to 6: seconds in bits 0-5, then minute, hour, day,
            // month and year-2000 continuing bit after bit. For 10:30:45, byte 3 is 45 | (30 & 3)
            // << 6 = 173, and byte 4 is (30 >> 2) | (10 & 0xF) << 4 = 167. The year must be below
            // 2064 to fit in byte 6. The last four bytes are card 12ABCDEF.
            return new byte[] { 12, 0x40, evt,
                (byte)(t.Second | (t.Minute & 3) << 6), (byte)((t.Minute >> 2) | (t.Hour & 0xF) << 4),
                (byte)((t.Hour >> 4) | t.Day << 1 | (t.Month & 3) << 6), (byte)((t.Month >> 2) | y << 2),
                0x01, 0x88, 0x12, 0xAB, 0xCD, 0xEF };
        }

        private static void Click(ucAccessMonitorV23 mon, string item)
        {
            Field<ToolStripMenuItem>(mon, item).PerformClick();
        }

        private static void WaitFor(Func<bool> done, int seconds = 20)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            // a shown monitor's grids change on this (UI) thread: its messages are handled meanwhile
            while (!done() && DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(100); }
            // Re-checks after the loop, so a timeout fails the test.
            Assert.True(done());
        }

        private static DataTable Events(int year)
        {
            // An absent yearly file reads as no rows, so WaitFor keeps waiting until the monitor's
            // first save creates it.
            if (!File.Exists(clHAMSConnection.HamsPath + "HAMS_" + year + ".mdb")) return new DataTable();
            return new Operation { ConnStr = string.Format(clHAMSConnection.HAMSYearString, year) }.ExecuteQuery("SELECT * FROM PubEvent").Tables[0];
        }

        /// <summary>Receive All, until the yearly PubEvent holds n rows (and some seconds more), then Stop All.</summary>
        private static void Poll(ucAccessMonitorV23 mon, int year, int n, int moreSeconds = 0)
        {
            Click(mon, "tsmReceiveAll");
            // The task field is read after the click that starts the polling.
            System.Threading.Tasks.Task polling = Field<System.Threading.Tasks.Task>(mon, "tdTask");
            try
            {
                WaitFor(() => Events(year).Rows.Count >= n);
                DateTime more = DateTime.Now.AddSeconds(moreSeconds);
                // The extra wait lets further polling passes run. Its timeout is one second longer
                // than the wait, so it cannot expire first, and with moreSeconds 0 it ends at
                // once.
                WaitFor(() => DateTime.Now >= more, moreSeconds + 1);
            }
            finally
            {
                // Stopping in finally ends and awaits the polling task even when the wait for rows
                // failed.
                Click(mon, "tsmStopAll");
                WaitFor(() => polling.IsCompleted);
            }
        }

        [Fact]
        public void Polled_swipe_from_the_device_is_decoded_shown_and_saved_to_the_yearly_PubEvent()
        {
            DateTime at = new DateTime(DateTime.Now.Year - 1, 3, 15, 10, 30, 45);
            // The second argument lists the records the device hands to the poll. Here it holds
            // one swipe with event 0x01, code 0001 (Normal).
            using (DeviceStandIn.Device device = new DeviceStandIn.Device(null, new[] { Swipe(0x01, at) }))
            {
                Controller("RAC-960PE", device.Start(0)[0]);
                using (ucAccessMonitorV23 mon = new ucAccessMonitorV23(false))
                {
                    Poll(mon, at.Year, 1);
                    DataRow saved = Events(at.Year).Rows[0];
                    // The saved row is the swipe joined with the seeded emp, dept, door and
                    // controller rows.
                    Assert.Equal(new[] { at.ToString("yyyy/MM/dd"), "10:30:45", "12ABCDEF", "E01", "Alice", "Sales", "Front door", "Gate", "0001", "0" },
                        new[] { "eventDate", "eventTime", "eventCard", "personID", "personName", "deptName", "doorName", "deviceL1Name", "readerNo", "InOut" }.Select(c => saved[c].ToString()));
                    DataTable shown = (DataTable)Field<DataGridViewPlus>(mon, "dfvEventRecord").DataSource;
                    Assert.Equal(1, shown.Rows.Count);
                    Assert.Equal(new[] { "Front door", "Alice", "12ABCDEF", "Normal" }, new[] { "address", "personName", "Card", "Event" }.Select(c => shown.Rows[0][c].ToString()));
                }
            }
        }

        [Fact]
        public void Event_code_disabled_in_the_event_list_is_neither_shown_nor_saved()
        {
            DateTime at = new DateTime(DateTime.Now.Year - 1, 3, 15, 10, 30, 45);
            using (DeviceStandIn.Device device = new DeviceStandIn.Device(null, new[] { Swipe(0x02, at), Swipe(0x01, at.AddMinutes(1)) }))
            {
                Controller("RAC-960PE", device.Start(0)[0]);
                using (ucAccessMonitorV23 mon = new ucAccessMonitorV23(false))
                {
                    // untick "0002" in the event list, as the user does: a click on its check box (the grid's content click)
                    DataGridView list = Field<DataGridView>(mon, "EventList_DGV");
                    // Column 2 holds the event code and column 1 its check box.
                    DataGridViewRow row = list.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[2].Value.ToString() == "0002");
                    list.CurrentCell = row.Cells[1];
                    // OnCellContentClick is protected, so it is invoked by reflection, as the grid
                    // itself does after a click in the check box.
                    typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(list, new object[] { new DataGridViewCellEventArgs(1, row.Index) });
                    // The untick is written to EventCode.COMPANYID at once.
                    Assert.Equal("Disable", op.ExecuteScalar("SELECT COMPANYID FROM EventCode WHERE NewEventCode_Id='0002'").ToString());

                    Poll(mon, at.Year, 1);
                    // Poll stops after the first saved row. The half second gives the refused
                    // record time to appear if it were saved, before only code 01 is expected.
                    Thread.Sleep(500);
                    Assert.Equal(new[] { "01" }, Events(at.Year).Rows.Cast<DataRow>().Select(r => r["eventCode"].ToString()));
                    DataTable shown = (DataTable)Field<DataGridViewPlus>(mon, "dfvEventRecord").DataSource;
                    Assert.Equal(new[] { "Normal" }, shown.Rows.Cast<DataRow>().Select(r => r["Event"].ToString()));
                }
            }
        }

        [Fact]
        public void Event_code_disabled_is_not_saved_from_a_Universal_controller_either()
        {
            DateTime at = new DateTime(DateTime.Now.Year - 1, 3, 15, 10, 30, 45);
            // a Universal 2204 record: BCD date-time, event type 00, card event 00nn0000, ASCII card; the column count (4) leads the first
            Func<byte, DateTime, byte[]> swipe = (evt, t) => new byte[] { 0x01, 7 }.Concat(CommMsg.HexStrToBytes(t.ToString("yyyyMMddHHmmss")))
                .Concat(new byte[] { 0x02, 1, 0, 0x07, 4, 0, evt, 0, 0, 0x08, 8 }).Concat(System.Text.Encoding.ASCII.GetBytes("12ABCDEF")).ToArray();
            EventCode("UNI", "00010000", "0001", "Normal", "0");
            EventCode("UNI", "00020000", "0002", "Refused", "0");
            // The refused code is disabled directly in the table, with no click in the event list.
            op.ExecuteNoQuery("UPDATE EventCode SET COMPANYID='Disable' WHERE Product_Id='UNI' AND EventCode_Id='00020000'");
            // Only the first record starts with the column count 4.
            using (DeviceStandIn.Device device = new DeviceStandIn.Device(null, new[] { new byte[] { 4 }.Concat(swipe(2, at)).ToArray(), swipe(1, at.AddMinutes(1)) }))
            {
                Controller("RAC-510PE", device.Start(0)[0]);
                using (ucAccessMonitorV23 mon = new ucAccessMonitorV23(false))
                    Poll(mon, at.Year, 1);
                // Only the enabled code 00010000 is saved.
                Assert.Equal(new[] { "00010000" }, Events(at.Year).Rows.Cast<DataRow>().Select(r => r["eventCode"].ToString()));
            }
        }

        [Fact]
        public void Ticking_a_controller_in_the_receive_group_polls_it_and_keeps_the_tick_unticking_stops_it()
        {
            DateTime at = new DateTime(DateTime.Now.Year - 1, 3, 15, 10, 30, 45);
            using (DeviceStandIn.Device device = new DeviceStandIn.Device(null, new[] { Swipe(0x01, at) }))
            {
                // a controller the device set-up added: no DeviceOnLine
                Controller("RAC-960PE", device.Start(0)[0]);
                // Clears the online mark that Controller set.
                op.ExecuteNoQuery("UPDATE DeployDevice SET DeviceOnLine=NULL");
                using (ucAccessMonitorV23 mon = new ucAccessMonitorV23(false))
                {
                    // a click on the controller's tick, as the user does
                    DataGridView grid = Field<DataGridView>(mon, "dgvReceiveGroup");
                    // Simulates a click on the tick in column 1 of the controller's row 0,
                    // invoking the protected OnCellClick.
                    Action click = () => typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(grid, new object[] { new DataGridViewCellEventArgs(1, 0) });
                    click();
                    Poll(mon, at.Year, 1);
                    // Ticking and polling mark the controller online in the table.
                    Assert.Equal("1", op.ExecuteScalar("SELECT DeviceOnLine FROM DeployDevice WHERE DeployDevice_Id='C01'").ToString());
                    using (ucAccessMonitorV23 again = new ucAccessMonitorV23(false))
                        Assert.Equal(true, Field<DataGridView>(again, "dgvReceiveGroup").Rows[0].Cells[1].Value);

                    click();
                    // Unticking clears the cell, sets DeviceOnLine to "0" and empties _ActiveList.
                    Assert.Equal(false, grid.Rows[0].Cells[1].Value);
                    Assert.Equal("0", op.ExecuteScalar("SELECT DeviceOnLine FROM DeployDevice WHERE DeployDevice_Id='C01'").ToString());
                    Assert.Empty(Field<List<string>>(mon, "_ActiveList"));
                }
            }
        }

        [Fact]
        public void Alarm_event_marked_for_mail_sends_mail_to_the_users_with_an_address()
        {
            DateTime at = new DateTime(DateTime.Now.Year - 1, 3, 15, 10, 30, 45);
            // Event code 0014 has type '2' and IsMail '1', so its swipe must both raise an alarm
            // and send mail.
            op.ExecuteNoQuery("INSERT INTO EventCode (Product_Id,EventCode_Id,EventCode_Name,EventCode_Level,NewEventCode_Id,NewEventCode_Name,NewEventCode_Type,COMPANYID,IsMail) " +
                "VALUES ('HMS','0014','Illegal card','1','0014','Illegal card','2','AD','1')");
            op.ExecuteNoQuery("INSERT INTO Users (MailAddr) VALUES ('guard@example.com')");
            // the monitor reads the SMTP port with Convert.ToInt16: the sink takes a free port below 32768
            SmtpSink.SmtpSink sink = null;
            // Tries ports upward from 2525 until Start succeeds. A SocketException means the port
            // is taken, so that sink is disposed and the next port is tried.
            for (int port = 2525; sink == null; port++)
            {
                sink = new SmtpSink.SmtpSink(port);
                try { sink.Start(); }
                catch (System.Net.Sockets.SocketException) { sink.Dispose(); sink = null; }
            }
            using (sink)
            using (DeviceStandIn.Device device = new DeviceStandIn.Device(null, new[] { Swipe(0x14, at) }))
            {
                // The SMTP settings go in as Parameter rows of group 17, with the sink's port as
                // SmtpPort.
                foreach (var p in new Dictionary<string, string> { { "SmtpServer", "127.0.0.1" }, { "SmtpPort", sink.Port.ToString() }, { "LoginID", "monitor" },
                    { "LoginPass", "pw" }, { "MailAddr", "monitor@example.com" }, { "MailFrom", "monitor@example.com" }, { "Subject", "Alarm" } })
                    op.ExecuteNoQuery("INSERT INTO Parameter (paramGroup,ParamCode,ParamValue) VALUES ('17','" + p.Key + "','" + p.Value + "')");
                // The swipe's event byte 0x14 matches code 0014, as 0x01 matched 0001.
                Controller("RAC-960PE", device.Start(0)[0]);
                using (ucAccessMonitorV23 mon = new ucAccessMonitorV23(false))
                {
                    Poll(mon, at.Year, 1);
                    WaitFor(() => sink.Messages.Count > 0);
                    // The mail goes to the Users address only, not to the MailAddr setting.
                    Assert.Equal(new[] { "guard@example.com" }, sink.Messages[0].To);
                    Assert.Contains("Subject: Alarm", sink.Messages[0].Data);
                    DataTable alarms = (DataTable)Field<DataGridView>(mon, "dgvAlarmEvent").DataSource;
                    Assert.Equal("Illegal card", alarms.Rows[0]["Event"].ToString());
                }
            }
        }

        [Fact]
        public void Unattended_mode_runs_the_scheduled_export_of_its_AUTO_argument()
        {
            string today = DateTime.Now.ToString("yyyy/MM/dd");
            string err = "";
            // ExecuteSql_Monitor writes into the current year's event database, the one the export
            // reads.
            AccessDB.ExecuteSql_Monitor("INSERT INTO PubEvent (eventType,eventDate,eventTime,eventCode,eventCard,personID,deviceL1ID,readerNo,InOut) VALUES ('1','" + today + "','08:01:02','0001','12ABCDEF','E01','C01','1','0')", ref err, DateTime.Now.Year.ToString());
            op.ExecuteNoQuery("INSERT INTO ScheduleAuto (ScheduleAuto_Id,AutoStartTime,ActionType,W1,W2,W3,W4,W5,W6,W7) VALUES ('S01','00:00','1','1','1','1','1','1','1','1')");
            // S01 (ActionType 1) and S03 (ActionType 3) both start at 00:00 on all seven days.
            op.ExecuteNoQuery("INSERT INTO ScheduleAuto (ScheduleAuto_Id,AutoStartTime,ActionType,W1,W2,W3,W4,W5,W6,W7) VALUES ('S03','00:00','3','1','1','1','1','1','1','1')");
            clHamsConfig.ScheduleExportFile = dir + "EXPORT.TXT";
            clHamsInfo.strAuto = "AUTO1";

            // The true argument builds the monitor in unattended mode, which reads strAuto.
            using (ucAccessMonitorV23 mon = new ucAccessMonitorV23(true))
                WaitFor(() => File.Exists(dir + "EXPORT.TXT"));

            // The export line holds date, time, card, person id, an empty field, controller id,
            // reader, event code and in/out.
            Assert.Equal(today + ",08:01:02,12ABCDEF,E01,,C01,1,0001,0", File.ReadAllText(dir + "EXPORT.TXT").Trim());
            // S01's result ends with the count of exported rows, which is 1 here.
            Assert.EndsWith("-->Export 1", op.ExecuteScalar("SELECT LastRunResult FROM ScheduleAuto WHERE ScheduleAuto_Id='S01'").ToString());
            // AUTO1 runs the export jobs only: the backup job stays unrun
            Assert.Equal("", op.ExecuteScalar("SELECT LastRunResult FROM ScheduleAuto WHERE ScheduleAuto_Id='S03'").ToString());
        }

        [Fact]
        public void Unattended_mode_skips_a_scheduled_job_that_is_not_set_for_today()
        {
            string today = DateTime.Now.ToString("yyyy/MM/dd");
            string err = "";
            AccessDB.ExecuteSql_Monitor("INSERT INTO PubEvent (eventType,eventDate,eventTime,eventCode,eventCard,personID,deviceL1ID,readerNo,InOut) VALUES ('1','" + today + "','08:01:02','0001','12ABCDEF','E01','C01','1','0')", ref err, DateTime.Now.Year.ToString());
            // W1 (Monday) to W7 (Sunday): S02, which comes first, is set for every day but today
            int w = ((int)DateTime.Now.DayOfWeek + 6) % 7 + 1;
            // Builds the seven day values, with '0' for today only, e.g.
            // "'1','1','0','1','1','1','1'" on a Wednesday.
            string days = string.Join(",", Enumerable.Range(1, 7).Select(d => d == w ? "'0'" : "'1'"));
            op.ExecuteNoQuery("INSERT INTO ScheduleAuto (ScheduleAuto_Id,AutoStartTime,ActionType,W1,W2,W3,W4,W5,W6,W7) VALUES ('S02','00:00','1'," + days + ")");
            op.ExecuteNoQuery("INSERT INTO ScheduleAuto (ScheduleAuto_Id,AutoStartTime,ActionType,W1,W2,W3,W4,W5,W6,W7) VALUES ('S01','00:01','1','1','1','1','1','1','1','1')");
            clHamsConfig.ScheduleExportFile = dir + "EXPORT.TXT";
            clHamsInfo.strAuto = "AUTO1";

            using (ucAccessMonitorV23 mon = new ucAccessMonitorV23(true))
                WaitFor(() => op.ExecuteScalar("SELECT LastRunResult FROM ScheduleAuto WHERE ScheduleAuto_Id='S01'").ToString().Length > 0);

            Assert.EndsWith("-->Export 1", op.ExecuteScalar("SELECT LastRunResult FROM ScheduleAuto WHERE ScheduleAuto_Id='S01'").ToString());
            Assert.Equal("", op.ExecuteScalar("SELECT LastRunResult FROM ScheduleAuto WHERE ScheduleAuto_Id='S02'").ToString());
        }

        [Fact]
        public void HAC990_events_from_the_API_are_saved_once_each_with_their_photo()
        {
            string photo;
            using (Bitmap bmp = new Bitmap(4, 4))
            using (MemoryStream ms = new MemoryStream())
            {
                bmp.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                // A 4x4 PNG encoded in base64 serves as the event photo.
                photo = Convert.ToBase64String(ms.ToArray());
            }
            DateTime at = DateTime.Now.AddHours(-1);
            // Two events a minute apart for the same card and code; only the first carries a
            // photo.
            string data = "{\"events\":[{\"event_time\":\"" + at.ToString("yyyy-MM-dd HH:mm:ss") + "\",\"door_id\":0,\"reader_id\":\"01\",\"card_id\":\"12ABCDEF\",\"event_code\":\"0101\",\"logPic\":\"" + photo + "\"}," +
                "{\"event_time\":\"" + at.AddMinutes(1).ToString("yyyy-MM-dd HH:mm:ss") + "\",\"door_id\":0,\"reader_id\":\"01\",\"card_id\":\"12ABCDEF\",\"event_code\":\"0101\"}]}";
            File.WriteAllText(dir + "hac990.json", data);
            EventCode("UNI", "0101", "0001", "Normal", "0");
            // Param1 holds the API login as JSON, and Api5500.Start is given the same login and
            // the JSON file to serve.
            Controller("HAC-990PE", 5500, "{\"userID\":\"admin\",\"pwd\":\"admin\"}");
            HAC990Api.ApiServer server = Api5500.Start("admin", "admin", dir + "hac990.json");
            using (server)
            {
                // shown, as in the program: the polling thread changes the grids through the UI thread
                using (Form f = new Form())
                using (ucAccessMonitorV23 mon = new ucAccessMonitorV23(false))
                {
                    f.Controls.Add(mon);
                    f.Show();
                    // further passes ask for the events after the last one saved: none is saved twice
                    Poll(mon, at.Year, 2, 3);
                    // Both events appear in the event grid exactly once.
                    Assert.Equal(2, ((DataTable)Field<DataGridViewPlus>(mon, "dfvEventRecord").DataSource).Rows.Count);
                }
            }
            // The count is read again after the monitor and server are disposed, so a late
            // duplicate would show here.
            Assert.Equal(2, Events(at.Year).Rows.Count);
            DataRow saved = Events(at.Year).Rows[0];
            Assert.Equal(new[] { "12ABCDEF", "Alice", "Front door", at.ToString("HH:mm:ss") }, new[] { "eventCard", "personName", "doorName", "eventTime" }.Select(c => saved[c].ToString()));
            string pic = saved["logpic"].ToString();
            // The photo is saved under a name made of the controller id, the event time and the
            // card.
            Assert.StartsWith("C01_" + at.ToString("yyyyMMdd_HHmmss") + "_12ABCDEF", pic);
            // The file lies under RecImage/HAC990/<event date> in the current directory.
            Assert.True(File.Exists(Path.Combine(Directory.GetCurrentDirectory(), "RecImage", "HAC990", at.ToString("yyyyMMdd"), pic)));
        }
    }
}
