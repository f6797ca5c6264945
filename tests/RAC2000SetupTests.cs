using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BusinessObjectAccess;
using CommLibrary;
using DeviceStandIn;
using GalviVio;
using SDKLibrary;
using SDKLibrary.CommunicateTools;
using Xunit;

namespace Tests
{
    /// <summary>
    /// GalviVio ucRAC2000 on a form, on a copy of the schema's HAMS.mdb (its CustomDevice rows give the RAC-2000 types);
    /// message boxes are answered OK by a timer on the UI thread.
    /// </summary>
    public class RAC2000SetupTests : TempDatabase
    {
        /// <summary>
        /// Titles of the message boxes the timer closed, in order. A test asserts this is empty to
        /// show that saving raised no dialog.
        /// </summary>
        private readonly List<string> boxes = new List<string>();
        /// <summary>
        /// A Windows Forms timer ticks only while the UI thread pumps messages. That happens inside
        /// a message box's modal loop or in Application.DoEvents, so a box opened by a handler is
        /// answered within about 50 ms.
        /// </summary>
        private readonly Timer okTimer = new Timer { Interval = 50 };

        public RAC2000SetupTests()
            : base("hams_", true, "HAMS_.mdb")
        {
            // Matches forms by the runtime type name "MessageBoxForm" and leaves every other form
            // open, including the host. Setting DialogResult ends the box's modal loop, and the
            // blocked caller gets OK.
            okTimer.Tick += (s, e) =>
            {
                // ToArray snapshots the matches first, so the loop does not enumerate
                // Application.OpenForms while the boxes are being closed.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(x => x.GetType().Name == "MessageBoxForm").ToArray())
                {
                    boxes.Add(box.Text);
                    box.DialogResult = DialogResult.OK;
                }
            };
            // The timer starts in the constructor, so it is already running when a test first
            // opens the control.
            okTimer.Start();
        }

        public override void Dispose()
        {
            // The timer is disposed before the base, so no further ticks run once the test's own
            // resources are released.
            okTimer.Dispose();
            base.Dispose();
        }

        /// <summary>
        /// Looks up a non-public instance method by name and invokes it with the control as sender
        /// and EventArgs.Empty. GetMethod returns null for an unknown name, so a misspelt handler
        /// makes Invoke throw a NullReferenceException.
        /// </summary>
        static void Click(object o, string handler)
        {
            o.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, new object[] { o, EventArgs.Empty });
        }

        /// <summary>
        /// Docks a new control into the host, shows the form and pumps pending messages once. This
        /// creates the control and handles its first messages before the test reads or sets any
        /// field.
        /// </summary>
        static ucRAC2000 Open(Form host)
        {
            ucRAC2000 uc = new ucRAC2000 { Dock = DockStyle.Fill };
            host.Controls.Add(uc);
            host.Show();
            Application.DoEvents();
            return uc;
        }

        /// <summary>Type RAC-2000P, Add, the fields of a TCP controller with door 1 (both readers) and door 2 (in reader only), Save.</summary>
        static string AddController(ucRAC2000 uc, string port)
        {
            // The type list is a ToolStripComboBox, so its inner ComboBox is used for
            // FindStringExact. If "RAC-2000P" is not listed, the index is -1 and the selection is
            // cleared.
            ComboBox types = Field<ToolStripComboBox>(uc, "tspCmbDeviceType_Id").ComboBox;
            types.SelectedIndex = types.FindStringExact("RAC-2000P");
            Click(uc, "stpBtnAdd_Click");
            Field<TextBox>(uc, "txtDeployDeviceName").Text = "Gate";
            Field<TextBox>(uc, "txtDeployDevice_No").Text = "1";
            Field<TextBox>(uc, "txtIPAddress").Text = "127.0.0.1";
            Field<TextBox>(uc, "txtIpPort").Text = port;
            Field<ComboBox>(uc, "cmbAnti").SelectedIndex = 0;
            // Eleven numeric fields all take "3". The card limit and master card are set
            // separately because later tests check them in the EEPROM.
            foreach (string t in new[] { "txtMaxWrongNo", "txtTakeEffectCodeStart", "txtTakeEffectCodeNo", "txtCompareEffectCodeStart",
                "txtCompareEffectCodeNo", "txtOverErrNo", "txtDoor1DetectTime", "txtDoor2DetectTime", "txtDoor1Time", "txtDoor2Time", "txtDuplicateCardSec" })
                Field<TextBox>(uc, t).Text = "3";
            Field<TextBox>(uc, "txtMaxNormalCardNo").Text = "1000";
            // A later test expects "1111" in DeployDeviceConfig. The download test expects it in
            // EEPROM bytes 8 to 12 as 0x31 0x31 0x31 0x31 0xFF.
            Field<TextBox>(uc, "txtMasterCard").Text = "1111";
            Field<CheckBox>(uc, "chkDoor1").Checked = true;
            Field<TextBox>(uc, "txtDoorName1").Text = "Front";
            Field<CheckBox>(uc, "chkAddDoor1").Checked = true;
            Field<CheckBox>(uc, "chekAddDoor2").Checked = true;
            Field<TextBox>(uc, "txtDoorName2").Text = "Back";
            // The id is taken from the form before Save and returned as the key for every later
            // query on the new controller.
            string id = Field<TextBox>(uc, "txtDeployDeviceId").Text;
            Click(uc, "tsbSave_Click");
            return id;
        }

        int Count(string sql, string id)
        {
            // Converts the single scalar to int. With count(*) the scalar is a number even when no
            // rows match.
            return Convert.ToInt32(op.ExecuteScalar(sql, Operation.NewParameter("@id", id)));
        }

        [Fact]
        public void Adding_a_controller_writes_its_device_config_door_and_reader_rows_and_lists_it()
        {
            using (Form host = new Form())
            {
                ucRAC2000 uc = Open(host);
                string id = AddController(uc, "4660");
                // No message box was closed during Add and Save.
                Assert.Empty(boxes);
                DataRow dev = op.ExecuteQuery("select * from DeployDevice where DeployDevice_Id = ?", Operation.NewParameter("@id", id)).Tables[0].Rows[0];
                Assert.Equal("RAC-2000P", dev["DeviceType_Id"]);
                Assert.Equal("127.0.0.1", dev["DeployDevice_IP"]);
                Assert.Equal("4660", dev["IP_Port"]);
                Assert.Equal("1111", op.ExecuteScalar("select MasterCard from DeployDeviceConfig where DeployDevice_Id = ?", Operation.NewParameter("@id", id)));
                // The controller's readers are DeployDevice rows whose Dep_DeployDevice_Id is the
                // controller id, ordered by their number.
                DataTable readers = op.ExecuteQuery("select DeployDevice_No, IsDelete, Door_ID from DeployDevice where Dep_DeployDevice_Id = ? order by DeployDevice_No",
                    Operation.NewParameter("@id", id)).Tables[0];
                // Each entry is "DeployDevice_No:IsDelete". Readers 1 to 3 carry 1 and reader 4
                // carries 0.
                Assert.Equal(new[] { "1:1", "2:1", "3:1", "4:0" }, readers.Rows.Cast<DataRow>().Select(r => r[0] + ":" + r[1]).ToArray());
                // Door rows are linked to the controller through Holiday_ID, which holds the
                // controller id.
                DataTable doors = op.ExecuteQuery("select DoorID, DoorName, DoorSerial, ReaderIn_ID from door where Holiday_ID = ? order by DoorSerial",
                    Operation.NewParameter("@id", id)).Tables[0];
                // Door 2 ("Back") is stored with DoorSerial 3, not 2.
                Assert.Equal(new[] { "Front:1", "Back:3" }, doors.Rows.Cast<DataRow>().Select(r => r["DoorName"] + ":" + r["DoorSerial"]).ToArray());
                // Reader 1's Door_ID is the DoorID of "Front".
                Assert.Equal(doors.Rows[0]["DoorID"], readers.Rows[0]["Door_ID"]);
                TreeView tree = Field<TreeView>(uc, "tvwRAC2000");
                // Single throws unless the tree has exactly one top-level node, so this also
                // checks that the controller was listed once.
                Assert.Equal("Gate", tree.Nodes.Cast<TreeNode>().Single().Text);
            }
        }

        [Fact]
        public void Deleting_a_controller_removes_its_rows_and_the_authority_rows_of_its_doors()
        {
            using (Form host = new Form())
            {
                ucRAC2000 uc = Open(host);
                string id = AddController(uc, "4660");
                // The DoorID of serial 1 is needed to seed authority rows that refer to the door
                // rather than the controller.
                string doorId = op.ExecuteScalar("select DoorID from door where Holiday_ID = ? and DoorSerial = '1'", Operation.NewParameter("@id", id)).ToString();
                // One row each in DoorPersonAuth, DoorDDAuth and AuthGroupDoors gives the delete
                // dependent rows to remove. AuthGroupDoors refers to the controller id and door
                // serial.
                op.ExecuteNoQuery("insert into DoorPersonAuth (doorid) values (?)", Operation.NewParameter("@d", doorId));
                op.ExecuteNoQuery("insert into DoorDDAuth (DoorId) values (?)", Operation.NewParameter("@d", doorId));
                op.ExecuteNoQuery("insert into AuthGroupDoors (DeployDevice_Id, DoorSerial) values (?, '1')", Operation.NewParameter("@id", id));
                TreeView tree = Field<TreeView>(uc, "tvwRAC2000");
                // The delete handler works on the selected tree node, so the controller's node is
                // selected first.
                tree.SelectedNode = tree.Nodes[0];
                Click(uc, "tspBtnDelete_Click");
                // Each assertion sums two counts, so any leftover row in either table fails it.
                // The "? in (...)" condition matches both the controller row and its reader rows.
                Assert.Equal(0, Count("select count(*) from DeployDevice where ? in (DeployDevice_Id, Dep_DeployDevice_Id)", id) + Count("select count(*) from door where Holiday_ID = ?", id));
                Assert.Equal(0, Count("select count(*) from DeployDeviceConfig where DeployDevice_Id = ?", id) + Count("select count(*) from AuthGroupDoors where DeployDevice_Id = ?", id));
                Assert.Equal(0, Count("select count(*) from DoorPersonAuth where doorid = ?", doorId) + Count("select count(*) from DoorDDAuth where DoorId = ?", doorId));
                Assert.Empty(tree.Nodes);
            }
        }

        [Fact]
        public void Reading_the_device_fills_the_tabs_from_its_EEPROM_and_saves_them()
        {
            using (Device device = new Device())
            using (Form host = new Form())
            {
                // Start(0) returns an array of ports, and the first is used for both the EEPROM
                // writes and the controller's saved port.
                int port = device.Start(0)[0];
                byte[] ee = new byte[256];
                // The test values 5, 6, 7, 9, 15, 4 and 8 are all different, so each field's
                // expected text identifies the byte it came from.
                ee[4] = 5; ee[5] = 6;
                // The master card "12345" is written as ASCII from offset 8. Bytes 13 to 21 are
                // 0xFF, so the read yields five digits only.
                System.Text.Encoding.ASCII.GetBytes("12345").CopyTo(ee, 8);
                for (int i = 13; i < 22; i++) ee[i] = 0xFF;
                ee[52] = 7; ee[53] = 9;
                // High byte first: 0x01 × 256 + 0x2C = 300.
                ee[88] = 0x01; ee[89] = 0x2C;               // 300 cards
                ee[93] = 0x10; ee[94] = 1; ee[95] = 0x21;    // door 2 illegal card, release code, sensor alarm 2/1
                ee[96] = 15; ee[98] = 3; ee[99] = 4; ee[102] = 0x12; ee[103] = 0x10; ee[104] = 2; ee[105] = 8; ee[108] = 1;
                ee[145] = (byte)'4';                         // 9600 baud
                // A 480-byte table made of 48 rows of 10 bytes. Each row starts with 26 plus its
                // row index and is zero after that, so row 1 starts with 27 = 0x1B, as the grid
                // check expects.
                byte[] wiegand = Enumerable.Range(0, 480).Select(i => (byte)(i % 10 == 0 ? 26 + i / 10 : 0)).ToArray();
                clDeviceCommunicationInfo info = new clDeviceCommunicationInfo { Address = "127.0.0.1", AddressExt = port.ToString(), Nodeid = 1 };
                LinkDeviceCommand link = new LinkDeviceCommand();
                // Both images must be accepted (return 0) before the control reads them: 256 bytes
                // at address 0 and the Wiegand table at 0x1A00.
                Assert.Equal(0, link.SetRAC2000EEMemory(info, 0, ee, 256));
                Assert.Equal(0, new LinkDeviceCommand().SetRAC2000EEMemory(info, 0x1A00, wiegand, 480));

                ucRAC2000 uc = Open(host);
                string id = AddController(uc, port.ToString());
                Field<TabControl>(uc, "tbcDeviceValue").SelectedIndex = 3;
                Field<RadioButton>(uc, "rdbComPort").Checked = true;   // the COM choice (2400 by default); the read takes the saved row
                Click(uc, "tsbDataRead_Click");

                Assert.Equal("12345", Field<TextBox>(uc, "txtMasterCard").Text);
                Assert.Equal("300", Field<TextBox>(uc, "txtMaxNormalCardNo").Text);
                Assert.Equal(new[] { "5", "6", "7", "9", "15", "4", "8" }, new[] { "txtTakeEffectCodeStart", "txtTakeEffectCodeNo", "txtDoor1Time", "txtDoor2Time",
                    "txtDoor1DetectTime", "txtMaxWrongNo", "txtDuplicateCardSec" }.Select(t => Field<TextBox>(uc, t).Text).ToArray());
                Assert.Equal(new[] { 1, 2, 2, 1, 2 }, new[] { "cmbDoor1StartCaseSensor", "cmbDoor2StartCaseSensor", "cmbStartDoor1SensorAlarm",
                    "cmbStartOpenDoor2Alarm", "cmbAnti" }.Select(c => Field<ComboBox>(uc, c).SelectedIndex).ToArray());
                Assert.Equal(new[] { false, true, true, true, true, false, true }, new[] { "chkIlleagleCard1", "chkIlleagleCard2", "chbRelaseCode1",
                    "chbOverFlowAlarm", "chbDataOverWrite", "ckContinueFirstCard1", "ckContinueFirstCard2" }.Select(c => Field<CheckBox>(uc, c).Checked).ToArray());
                Assert.True(Field<CheckBox>(uc, "chbTwoDoorLock").Checked);
                DataGridView dgv = Field<DataGridView>(uc, "dgvWiegand");
                Assert.Equal(48, dgv.Rows.Count);
                Assert.StartsWith("1B,00", dgv.Rows[1].Cells[1].Value.ToString());
                // The read also saves to the database: "12345" replaces the "1111" entered in
                // AddController.
                Assert.Equal("12345", op.ExecuteScalar("select MasterCard from DeployDeviceConfig where DeployDevice_Id = ?", Operation.NewParameter("@id", id)));
                Assert.Equal("9600", Field<ComboBox>(uc, "cmbBaudRate").Text);
                Assert.Equal("9600", op.ExecuteScalar("select BaudRate from DeployDevice where DeployDevice_Id = ?", Operation.NewParameter("@id", id)));
            }
        }

        [Fact]
        public void Reading_with_no_controller_chosen_leaves_read_download_and_set_time_usable()
        {
            using (Form host = new Form())
            {
                ucRAC2000 uc = Open(host);
                Click(uc, "tsbDataRead_Click");
                Assert.Equal(new[] { true, true, true }, new[] { Field<ToolStripButton>(uc, "tsbDataRead").Enabled,
                    Field<ToolStripButton>(uc, "tsbDataDownLoad").Enabled, Field<Button>(uc, "btnSetTime").Enabled });
            }
        }
        [Fact]
        public void Download_writes_the_parameters_into_the_controller_EEPROM_through_the_RAC2000_DLL()
        {
            using (Form host = new Form())
            {
                ucRAC2000 uc = Open(host);
                AddController(uc, "4660");
                // Two-door lock is checked before the download, and byte 108 is expected to read
                // back as 1.
                Field<CheckBox>(uc, "chbTwoDoorLock").Checked = true;
                Click(uc, "tsbDataDownLoad_Click");
                uint h = 0;
                Assert.Equal(0, THDACS.OpenChannel("127.0.0.1", 4660, ref h));
                byte[] ee = new byte[256];
                int len = 0;
                // Reads 256 bytes from address 0 of node 1, with a 3000 timeout.
                Assert.Equal(0, THDACS.GetEEData(1, ee, ref len, 0, 256, h, 3000));
                THDACS.CloseChannel(h);
                Assert.Equal(new byte[] { 0x31, 0x31, 0x31, 0x31, 0xFF }, ee.Skip(8).Take(5).ToArray());
                // 1000 cards, high byte first: 0x03 × 256 + 0xE8 = 1000.
                Assert.Equal(new byte[] { 0x03, 0xE8 }, ee.Skip(88).Take(2).ToArray());
                Assert.Equal(1, ee[108]);
            }
        }

        [Fact]
        public void Set_time_writes_the_PC_time_shifted_by_the_controller_hours_and_shows_the_time_read_back()
        {
            using (Device device = new Device())
            using (Form host = new Form())
            {
                int port = device.Start(0)[0];
                ucRAC2000 uc = Open(host);
                string id = AddController(uc, port.ToString());
                // The controller's hour offset is changed in the database after Save, and the
                // set-time handler takes it from there.
                op.ExecuteNoQuery("update DeployDevice set EETimeZone = '-2' where DeployDevice_Id = ?", Operation.NewParameter("@id", id));
                Click(uc, "btnPcDateTime_Click");
                DateTime shown = DateTime.ParseExact(Field<Label>(uc, "lebTime").Text, "yyyy/MM/dd HH:mm:ss", null);
                // The shown time should lie 0 to 60 seconds behind the PC time minus two hours,
                // with 1 second of slack the other way. For example, at 12:00:30 a label of
                // 10:00:20 gives 10 seconds and passes.
                Assert.InRange((DateTime.Now.AddHours(-2) - shown).TotalSeconds, -1, 60);
            }
        }
    }
}
