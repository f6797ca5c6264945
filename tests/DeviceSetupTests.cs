/*
 * UI tests that drive the device set-up forms by finding controls by name, setting their values
 * and clicking their buttons or toolbar items, then checking the screens, database rows or device
 * state that result. Each test inserts its own DeployDevice rows with AddDevice, which also
 * returns the matching DeviceProfile the forms are given. Jobs that end in modal boxes go through
 * RunJob, which answers every modal form with OK on a UI timer and pumps messages until the boxes
 * are gone; profile dialogs are filled in the same way by WithProfile. HAC-990 tests run against a
 * local API server started in With990, HAC-100 tests against a DeviceStandIn.Device on the port it
 * reports, and values are mostly checked by setting them, clearing the screen and reading them
 * back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BusinessObjectAccess;
using ClassLibraryGroup.DeviceProfiles;
using ClassLibraryGroup.TreeNodes;
using CommLibrary;
using FendaLin;
using HAC990Api;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The device set-up program (FendaLin): frmDS's device tree on a copy of the empty HAMS.mdb, and
    /// DeviceSettingsForm's jobs against the HAC-990 web API stand-in, which FendaLin always reaches
    /// on port 5500 of the device row's address.
    /// </summary>
    public class DeviceSetupTests : TempDatabase
    {
        /// <summary>
        /// xUnit builds a new instance of the class for every fact, so this constructor and the
        /// TempDatabase set-up in the base call run once per test.
        /// </summary>
        public DeviceSetupTests()
            : base("hams_", false)
        {
            // the texts the device forms read, as frmDS leaves them when it opens
            MultiLanguage.HDLanguageResource.XmlHashtable = MultiLanguage.HDLanguageResource.ReadResource("Forms", "UI");
        }

        static DeviceProfile AddDevice(string id, string type, string port, string param1)
        {
            new DeployDevice
            {
                Deploydevice_id = id, Dep_deploydevice_id = "", Devicetype_id = type, Deploydevice_no = 1,
                Deploydevicename = type + " " + id, Deploydevice_ip = "127.0.0.1", Deployconntype = "0",
                Ip_port = port, Param1 = param1, R0inout = "0", R1inout = "1", Isdelete = "1"
            }.DoInsert();
            return new DeviceProfile { Objid = id, Devicetype_id = type, Deploydevice_ip = "127.0.0.1", Ip_port = port, Deploydevicename = type + " " + id };
        }

        /// <summary>
        /// Searches every level below parent by control name. Single throws when the name matches
        /// no control or more than one, and the cast throws when the control has another type, so a
        /// renamed or duplicated control fails the test at once.
        /// </summary>
        static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Toolbar buttons are ToolStripItems, not Controls, so Controls.Find cannot reach them.
        /// This collects the top-level Items of every ToolStrip below parent and picks the single
        /// one with the name; items inside drop-downs are not searched.
        /// </summary>
        static ToolStripItem Item(Control parent, string name)
        {
            return Descendants(parent).OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).Single(i => i.Name == name);
        }

        /// <summary>
        /// Lazy depth-first walk in which each child is yielded before its own children. The parent
        /// itself is not included.
        /// </summary>
        static IEnumerable<Control> Descendants(Control c)
        {
            foreach (Control child in c.Controls)
            {
                yield return child;
                foreach (Control d in Descendants(child)) yield return d;
            }
        }

        /// <summary>
        /// Runs act and pumps messages until the form has shown the message box(es) that end the
        /// job (answered with OK); returns their texts.
        /// </summary>
        static List<string> RunJob(Action act)
        {
            List<string> texts = new List<string>();
            // A WinForms timer ticks on the UI thread only while messages are pumped. That happens
            // in the loop below, and also inside the message loop of any modal box that act shows
            // from its click handler.
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // ToList takes a snapshot first, because closing a form changes
                    // Application.OpenForms while the loop is running.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
                    {
                        // The recorded text joins the Text of every control in the box with
                        // spaces, so it holds both the message and the button captions.
                        texts.Add(string.Join(" ", Descendants(f).Select(c => c.Text)));
                        // Setting DialogResult on a form shown modally closes it and returns that
                        // result to the code that showed it.
                        f.DialogResult = DialogResult.OK;
                    }
                };
                timer.Start();
                act();
                DateTime end = DateTime.Now.AddSeconds(60);
                // Pumps until at least one box has been seen and no modal form is open. The job
                // gets up to 60 seconds to show its first box, but an open modal form keeps the
                // loop going with no time limit. Example: a box that appears after 3 s ends the
                // loop on the first pass after the tick that closed it.
                while ((texts.Count == 0 && DateTime.Now < end) || Application.OpenForms.Cast<Form>().Any(f => f.Modal))
                {
                    // DoEvents lets the job's callbacks and the timer's ticks run on this thread,
                    // and the short sleep keeps the loop from spinning.
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(10);
                }
            }
            // An empty list means no box appeared within 60 seconds, and the test fails here
            // rather than at the caller's later asserts.
            Assert.NotEmpty(texts);
            return texts;
        }

        /// <summary>Runs job on a shown DeviceSettingsForm of a HAC-990 row (login JSON in Param1) with the API stand-in up.</summary>
        static void With990(string param1, Action<DeviceSettingsForm> job)
        {
            DeviceProfile dp = AddDevice("0000000001", "HAC-990", "5500", param1);
            // The usings dispose the form first and the server second, so the form never outlives
            // the API it talks to.
            using (ApiServer server = Api5500.Start("admin", "1234"))
            using (DeviceSettingsForm frm = new DeviceSettingsForm { DeviceProfile = new TreeNodeDeviceProfile(dp) })
            {
                // The form is shown before job runs so that its controls have handles and are
                // visible, as they are when the form is hosted.
                frm.Show();
                job(frm);
            }
        }

        [Fact]
        public void Selecting_a_device_in_frmDS_shows_the_settings_form_of_its_type()
        {
            AddDevice("0000000001", "HAC-990", "5500", "");
            AddDevice("0000000002", "HAC-100", "4660", "");
            using (frmDS frm = new frmDS())
            {
                frm.Show();
                TreeView tv = Find<TreeView>(frm, "tvDevice");
                Panel pnl = Find<Panel>(frm, "pnlDevice");
                // Expects one node per row, named by DeployDeviceName, with the HAC-990 row first.
                Assert.Equal(new[] { "HAC-990 0000000001", "HAC-100 0000000002" }, tv.Nodes.Cast<TreeNode>().Select(n => n.Text));

                tv.SelectedNode = tv.Nodes[1];
                // Selecting a node fills the panel with a single form chosen by device type. The
                // hosted form's DeviceProfile is the tree node object itself.
                Hac100Form hac100 = Assert.IsType<Hac100Form>(pnl.Controls.Cast<Control>().Single());
                Assert.Same(tv.Nodes[1], hac100.DeviceProfile);

                tv.SelectedNode = tv.Nodes[0];
                DeviceSettingsForm hac990 = Assert.IsType<DeviceSettingsForm>(pnl.Controls.Cast<Control>().Single());
                Assert.True(hac990.Visible);
                // Switching to another node disposes the previous device form instead of only
                // hiding it.
                Assert.True(hac100.IsDisposed);
            }
        }

        /// <summary>
        /// Runs act; the device profile dialog it opens gets the name and the type (null: kept)
        /// and OK, any other box OK.
        /// </summary>
        static void WithProfile(Action act, string name, string type)
        {
            // act must show its dialogs modally before it returns. The ticks run inside their
            // message loops, and the timer stops when act returns.
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
                    {
                        // Modal forms other than the profile dialog are answered with OK and not
                        // otherwise touched.
                        if (!(f is frmDeviceProfile)) { f.DialogResult = DialogResult.OK; continue; }
                        Find<TextBox>(f, "txtDeployDeviceName").Text = name;
                        // When type is null the combo keeps whatever the dialog selected, which
                        // the edit below relies on to keep the device's type.
                        if (type != null) Find<ComboBox>(f, "cboDeviceType").SelectedItem = type;
                        Find<TextBox>(f, "txtDeployDevice_IP").Text = "127.0.0.1";
                        // Clicking OK runs the dialog's own OK handler, as it would for a user,
                        // instead of just closing the form.
                        Find<Button>(f, "btnOK").PerformClick();
                    }
                };
                timer.Start();
                act();
            }
        }

        /// <summary>
        /// Runs the query and returns the first column of each row of the first table as strings,
        /// in row order; a query with no rows gives an empty array.
        /// </summary>
        static string[] Names(string sql)
        {
            return new Operation().ExecuteQuery(sql).Tables[0].Rows.Cast<System.Data.DataRow>().Select(r => r[0].ToString()).ToArray();
        }

        [Fact]
        public void frmDS_adds_renames_and_deletes_devices_with_their_door_and_reader_rows()
        {
            using (frmDS frm = new frmDS())
            {
                frm.Show();
                TreeView tv = Find<TreeView>(frm, "tvDevice");
                // Each add opens the profile dialog, and the type is chosen by its combo item.
                WithProfile(() => Item(frm, "tsbAdd").PerformClick(), "Gate", "HAC-990PE");
                WithProfile(() => Item(frm, "tsbAdd").PerformClick(), "Lift", "HAC-2100");
                Assert.Equal(new[] { "Gate", "Lift" }, tv.Nodes.Cast<TreeNode>().Select(n => n.Text));

                // a HAC-2100 with no reader rows yet opens its screen
                tv.SelectedNode = tv.Nodes[1];
                // A HAC-2100 node hosts a ucHAC4200N in the panel.
                Assert.IsType<WCLDevice24.ucHAC4200N>(Find<Panel>(frm, "pnlDevice").Controls.Cast<Control>().Single());

                tv.SelectedNode = tv.Nodes[0];
                // The id is taken from the node's DeviceProfile because the add produced it and
                // the test never chose it.
                string id = ((TreeNodeDeviceProfile)tv.Nodes[0]).DeviceProfile.Objid;
                WithProfile(() => Item(frm, "tsbEdit").PerformClick(), "Gate 2", null);
                // Expects two DeployDevice rows, the device itself and one row naming it in
                // Dep_DeployDevice_Id, and the rename reaches both.
                Assert.Equal(new[] { "Gate 2", "Gate 2" }, Names("select DeployDeviceName from DeployDevice where DeployDevice_Id='" + id + "' or Dep_DeployDevice_Id='" + id + "'"));
                // The Door row is found by Holiday_ID equal to the device id, and its DoorName
                // follows the rename as well.
                Assert.Equal(new[] { "Gate 2" }, Names("select DoorName from Door where Holiday_ID='" + id + "'"));

                // The node is found by its new text rather than by index.
                tv.SelectedNode = tv.Nodes.Cast<TreeNode>().First(n => n.Text == "Gate 2");
                WithProfile(() => Item(frm, "tsbDelete").PerformClick(), null, null);
                // After the delete the device's own row is gone and only the other device is left
                // in the tree.
                Assert.Empty(Names("select DeployDeviceName from DeployDevice where DeployDevice_Id='" + id + "'"));
                Assert.Equal(new[] { "Lift" }, tv.Nodes.Cast<TreeNode>().Select(n => n.Text));
            }
        }

        [Fact]
        public void DeviceSettingsForm_sets_and_reads_the_clock_and_a_shift_table_through_the_API()
        {
            With990("{\"userID\":\"admin\",\"pwd\":\"1234\"}", frm =>
            {
                // the clock: a custom time is set, then read back from the terminal
                SetClock(frm);
                DateTimePicker dt = Find<DateTimePicker>(frm, "dtDevcieTime");
                // The picker is set to now first, so the value checked below must come from the
                // terminal. Example: after a set to 2030-05-06 07:08:09, a read 5 s later gives a
                // difference of 5, which lies inside 0 to 60.
                dt.Value = DateTime.Now;
                RunJob(() => Find<Button>(frm, "btnDateTime").PerformClick());
                Assert.InRange((dt.Value - new DateTime(2030, 5, 6, 7, 8, 9)).TotalSeconds, 0, 60);

                // a shift table: row 1 is set on the terminal, the screen cleared, and the table read back
                Find<ComboBox>(frm, "uni2509_0002").SelectedIndex = 1;
                Find<ComboBox>(frm, "uni2509_0003").SelectedIndex = 0;
                Find<ComboBox>(frm, "cbFaceMatch").SelectedIndex = 0;
                Find<CheckBox>(frm, "cbShift1").Checked = true;
                Find<MaskedTextBox>(frm, "mShift1").Text = "08:30";
                Find<TextBox>(frm, "txtShift1").Text = "Day";
                Find<NumericUpDown>(frm, "ndShift1").Value = 2;
                RunJob(() => Item(frm, "tsbSetAttendTime").PerformClick());
                // Row 1 is cleared on screen, so the asserts below pass only if the get fills it
                // in from the terminal.
                Find<MaskedTextBox>(frm, "mShift1").Text = "";
                Find<TextBox>(frm, "txtShift1").Text = "";
                Find<CheckBox>(frm, "cbShift1").Checked = false;

                RunJob(() => Item(frm, "tsbGetAttendTime").PerformClick());
                Assert.Equal("08:30", Find<MaskedTextBox>(frm, "mShift1").Text);
                Assert.Equal("Day", Find<TextBox>(frm, "txtShift1").Text);
                Assert.Equal(2, Find<NumericUpDown>(frm, "ndShift1").Value);
                Assert.True(Find<CheckBox>(frm, "cbShift1").Checked);
                Assert.Equal(1, Find<ComboBox>(frm, "uni2509_0002").SelectedIndex);
            });
        }

        /// <summary>Sets the terminal's clock to 2030-05-06 07:08:09 from the form; returns the message shown.</summary>
        static List<string> SetClock(DeviceSettingsForm frm)
        {
            Find<DateTimePicker>(frm, "dtDevcieTime").Value = new DateTime(2030, 5, 6, 7, 8, 9);
            // btnMyDateTime sends the picker's value, while btnDateTime, used above, reads the
            // terminal clock back into the picker.
            return RunJob(() => Find<Button>(frm, "btnMyDateTime").PerformClick());
        }

        static DateTime TerminalClock()
        {
            var client = new HAC990APIClient.HAC990ApiClient("http://127.0.0.1:5500", "{\"userID\":\"admin\",\"pwd\":\"1234\"}");
            // Task.Run runs the call on a pool thread, so blocking on Result here does not wait on
            // the UI thread's context.
            var resp = System.Threading.Tasks.Task.Run(() => client.GetSystemInfo(new HAC990APIClient.systeminfo.mdCommand { CommandType = new List<string> { "sysInfo" } })).Result;
            Assert.True(resp.Success);
            return resp.Data.SysInfo.DateTime;
        }

        [Fact]
        public void A_refused_login_leaves_the_terminal_clock_and_frees_the_form()
        {
            With990("{\"userID\":\"admin\",\"pwd\":\"wrong\"}", frm =>
            {
                // The refused login still ends the job with a box, since RunJob asserts that at
                // least one appears.
                SetClock(frm);
                // The tab control is enabled once the failed job ends, so the form is not left
                // locked.
                Assert.True(Find<TabControl>(frm, "tabControl1").Enabled);
                // The terminal clock stays within a minute of the real time either way, and was
                // not moved to 2030.
                Assert.InRange((TerminalClock() - DateTime.Now).TotalSeconds, -60, 60);
            });
        }

        [Fact]
        public void With_no_stored_login_the_login_boxes_are_used()
        {
            // With Param1 empty the form takes the login from the two boxes, and the clock moving
            // to 2030 shows that the login worked.
            With990("", frm =>
            {
                Find<TextBox>(frm, "txtLoginID").Text = "admin";
                Find<TextBox>(frm, "txtLoginPW").Text = "1234";
                SetClock(frm);
                Assert.InRange((TerminalClock() - new DateTime(2030, 5, 6, 7, 8, 9)).TotalSeconds, 0, 60);
            });
        }

        [Fact]
        public void DeviceSettingsForm_shows_and_saves_a_stored_door_on_relay_1_with_its_relay_mode_and_number_apart()
        {
            // No API server is started here, and the test checks only what the save leaves in the
            // stored JSON.
            DeviceProfile dp = AddDevice("0000000001", "HAC-990", "5500", "");
            WCLAPIDevice.CAdd2Db_HAC990 db = new WCLAPIDevice.CAdd2Db_HAC990();
            db.SetEE_PingTime(dp, "{\"relay\":{\"relayNo\":1,\"actionTime\":\"50\"},\"doorIo\":{\"openActionMode\":\"30\",\"relayActionMode\":\"0\"},\"doorControl\":{}}");
            using (DeviceSettingsForm frm = new DeviceSettingsForm { DeviceProfile = new TreeNodeDeviceProfile(dp) })
            {
                frm.Show();
                // Calls the save handler directly, with no sender, instead of clicking a control.
                frm.btnSave_Click(null, EventArgs.Empty);
            }
            // Reads the stored JSON back after the save. relayNo 1 and relayActionMode "0" must
            // both keep the values they had before it.
            Newtonsoft.Json.Linq.JObject door = Newtonsoft.Json.Linq.JObject.Parse(db.GetEE_PingTime(dp));
            Assert.Equal(1, (int)door["relay"]["relayNo"]);
            Assert.Equal("0", (string)door["doorIo"]["relayActionMode"]);
        }

        [Fact]
        public void Hac100Form_sets_and_reads_the_door_IO_through_the_device()
        {
            using (DeviceStandIn.Device device = new DeviceStandIn.Device())
            {
                DeviceProfile dp = AddDevice("0000000002", "HAC-100", device.Start(0)[0].ToString(), "");
                using (Hac100Form frm = new Hac100Form { DeviceProfile = new TreeNodeDeviceProfile(dp) })
                {
                    frm.Show();
                    // what a fresh controller holds, read first: its OK box alone, no error before it
                    Assert.Single(RunJob(() => Item(frm, "tsbGetDoor").PerformClick()));
                    // The values set here are the ones asserted after the get below.
                    Find<ComboBox>(frm, "DoorLockModeCombo").SelectedIndex = 1;
                    Find<ComboBox>(frm, "DoorRelayModeCombo").SelectedIndex = 1;
                    Find<NumericUpDown>(frm, "DoorRelayTimeUpDown").Value = 3.5m;
                    Find<ComboBox>(frm, "DoorSensorModeCombo").SelectedIndex = 1;
                    Find<NumericUpDown>(frm, "DoorOutputTimeUpDown").Value = 2;
                    Find<CheckBox>(frm, "DoorAutoCheck").Checked = true;
                    RunJob(() => Item(frm, "tsbSetDoor").PerformClick());

                    // Five of the six fields are changed on screen before the get, so those
                    // asserts hold only if the values come back from the device.
                    Find<ComboBox>(frm, "DoorLockModeCombo").SelectedIndex = 0;
                    Find<ComboBox>(frm, "DoorRelayModeCombo").SelectedIndex = 0;
                    Find<ComboBox>(frm, "DoorSensorModeCombo").SelectedIndex = 0;
                    Find<NumericUpDown>(frm, "DoorOutputTimeUpDown").Value = 1;
                    Find<CheckBox>(frm, "DoorAutoCheck").Checked = false;
                    RunJob(() => Item(frm, "tsbGetDoor").PerformClick());
                    // Example: lock mode index 1 is set, changed on screen to 0, then read back
                    // from the device as 1.
                    Assert.Equal(1, Find<ComboBox>(frm, "DoorLockModeCombo").SelectedIndex);
                    Assert.Equal(1, Find<ComboBox>(frm, "DoorRelayModeCombo").SelectedIndex);
                    Assert.Equal(3.5m, Find<NumericUpDown>(frm, "DoorRelayTimeUpDown").Value);
                    Assert.Equal(1, Find<ComboBox>(frm, "DoorSensorModeCombo").SelectedIndex);
                    Assert.Equal(2, Find<NumericUpDown>(frm, "DoorOutputTimeUpDown").Value);
                    Assert.True(Find<CheckBox>(frm, "DoorAutoCheck").Checked);
                }
            }
        }

        [Fact]
        public void Hac100Form_bell_duration_set_on_the_device_is_read_back_on_a_fresh_screen()
        {
            using (DeviceStandIn.Device device = new DeviceStandIn.Device())
            {
                DeviceProfile dp = AddDevice("0000000002", "HAC-100", device.Start(0)[0].ToString(), "");
                using (Hac100Form frm = new Hac100Form { DeviceProfile = new TreeNodeDeviceProfile(dp) })
                {
                    frm.Show();
                    Find<NumericUpDown>(frm, "BellDurationUpDown").Value = 30;
                    RunJob(() => Item(frm, "tsbSetSysParam").PerformClick());
                }
                // A new form starts with its own default values, so a 30 here can only have come
                // from the device.
                using (Hac100Form frm = new Hac100Form { DeviceProfile = new TreeNodeDeviceProfile(dp) })
                {
                    frm.Show();
                    RunJob(() => Item(frm, "tsbGetSysParam").PerformClick());
                    Assert.Equal(30, Find<NumericUpDown>(frm, "BellDurationUpDown").Value);
                }
            }
        }

        [Fact]
        public void Hac100Form_bell_length_set_on_the_device_is_stored_as_set()
        {
            using (DeviceStandIn.Device device = new DeviceStandIn.Device())
            {
                DeviceProfile dp = AddDevice("0000000002", "HAC-100", device.Start(0)[0].ToString(), "");
                using (Hac100Form frm = new Hac100Form { DeviceProfile = new TreeNodeDeviceProfile(dp) })
                {
                    frm.Show();
                    // The times are read from the device first, filling the screen before bell 1
                    // is changed and sent.
                    RunJob(() => Item(frm, "tsbGetTime").PerformClick());
                    Find<NumericUpDown>(frm, "nBell1").Value = 30;
                    // the first set adds the device's bell rows, the second changes them
                    RunJob(() => Item(frm, "tsbSetTime").PerformClick());
                    // Bell 1 of this device must be stored with a bell_second of 30.
                    Assert.Equal("30", new Operation().ExecuteScalar("select bell_second from UniBell where DeployDevice_Id='0000000002' and Bell_No='1'").ToString());
                    // The second set must update the rows the first set added, leaving bell_second
                    // at 30.
                    RunJob(() => Item(frm, "tsbSetTime").PerformClick());
                    Assert.Equal("30", new Operation().ExecuteScalar("select bell_second from UniBell where DeployDevice_Id='0000000002' and Bell_No='1'").ToString());
                }
            }
        }

        [Fact]
        public void Hac100Form_sets_and_reads_the_clock_through_the_device()
        {
            using (DeviceStandIn.Device device = new DeviceStandIn.Device())
            {
                DeviceProfile dp = AddDevice("0000000002", "HAC-100", device.Start(0)[0].ToString(), "");
                using (Hac100Form frm = new Hac100Form { DeviceProfile = new TreeNodeDeviceProfile(dp) })
                {
                    frm.Show();
                    // A fixed time is set so the read below can compare it exactly.
                    Find<DateTimePicker>(frm, "dateTimePicker1").Value = new DateTime(2030, 5, 6, 7, 8, 9);
                    RunJob(() => Find<Button>(frm, "btnMyDateTime").PerformClick());
                }
                // the device's clock, read as Hac100Form reads it (2003)
                SDKLibrary.clDeviceCommunicationInfo info = new SDKLibrary.clDeviceCommunicationInfo { Address = "127.0.0.1", AddressExt = dp.Ip_port, Nodeid = 1 };
                byte[] reply = new byte[256];
                int len = 0, status = 0;
                // Sends the command with a one-byte buffer. The reply is written into the 256-byte
                // buffer with its length in len, and the test requires a return of 0.
                Assert.Equal(0, new SDKLibrary.CommunicateTools.LinkDeviceCommand().doUniCommnad(info, SDKLibrary.UniCommandList.Cmd.CMD_GET_DATETIME_2003, new byte[1], 1, reply, ref len, ref status));
                DateTime clock = DateTime.MinValue;
                // Decodes the reply into a DateTime. The exact equality below requires the clock
                // read back to match the set time to the second.
                Assert.True(new EvbeVex.clUniRAC510().doGET_DATETIME2003(reply, ref clock, ref len));
                Assert.Equal(new DateTime(2030, 5, 6, 7, 8, 9), clock);
            }
        }
    }
}
