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
using WCLDevice24;
using Xunit;

namespace Tests
{
    /// <summary>
    /// WCLDevice24's device settings controls through their own handlers, on the database the build makes
    /// (copied to a temp folder) and against the TCP device stand-in on 127.0.0.1.
    /// </summary>
    public class DeviceControlTests : TempDatabase
    {
        private readonly DeviceStandIn.Device device = new DeviceStandIn.Device();
        private readonly int port;

        public DeviceControlTests()
            : base("dct_", true)
        {
            port = device.Start(0)[0];
            // as the host does before it shows a device's screen
            MultiLanguage.HDLanguageResource.XmlHashtable = MultiLanguage.HDLanguageResource.ReadResource("Forms", "UI") ?? new System.Collections.Hashtable();
        }

        public override void Dispose()
        {
            device.Dispose();
            base.Dispose();
        }

        /// <summary>
        /// The row and the profile carry the same id, type, IP and port, because the controls read
        /// some settings from the profile and others from the DeployDevice row.
        /// </summary>
        private TreeNodeDeviceProfile Controller(string type, int inPort)
        {
            op.ExecuteNoQuery("INSERT INTO DeployDevice (DeployDevice_Id, DeviceType_Id, DeployDeviceName, DeployDevice_No, DeployDevice_IP, DeployConnType, IP_Port, IsDelete) " +
                "VALUES ('0000000001', ?, 'C1', 1, '127.0.0.1', '0', ?, '1')",
                Operation.NewParameter("@t", type), Operation.NewParameter("@p", inPort.ToString()));
            return new TreeNodeDeviceProfile(new DeviceProfile
            {
                Objid = "0000000001", Devicetype_id = type, Deploydevice_no = 1, Deploydevice_ip = "127.0.0.1",
                Ip_port = inPort.ToString(), Deployconntype = "0", Deploydevicename = "C1"
            });
        }

        /// <summary>
        /// The profile and its data are set before the load handler runs, so the handler finds the
        /// device when it starts.
        /// </summary>
        private static ucHAC4200N Hac(TreeNodeDeviceProfile tn)
        {
            ucHAC4200N uc = new ucHAC4200N();
            uc.DeviceProfile = tn;
            uc.BytesDataInput(tn);
            Invoke(uc, "ucRac4600_Load");
            return uc;
        }

        /// <summary>Runs a handler of the control, closing each message box it opens; gives the boxes' texts.</summary>
        private static List<string> Invoke(object o, string handler)
        {
            // The handler may be private; GetMethod returns null for a wrong name, so a misspelt
            // handler fails here. Null is passed as sender and EventArgs.Empty as the arguments,
            // as the handlers take (object, EventArgs).
            return Press(() => o.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance)
                .Invoke(o, new object[] { null, EventArgs.Empty }));
        }

        /// <summary>Presses a button (runs the action), closing each message box it opens; gives the boxes' texts.</summary>
        private static List<string> Press(Action press)
        {
            List<string> texts = new List<string>();
            // A WinForms timer ticks on this thread, so it only fires while a message loop runs,
            // which is inside a modal box's ShowDialog; each tick closes the boxes open at that
            // moment.
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // ToList takes a snapshot because closing a form changes Application.OpenForms
                    // while it is being walked.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        FieldInfo fi = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        // The program's own message box keeps its text in a private msgbox_text
                        // field; any other modal form contributes its caption.
                        texts.Add(fi != null ? (string)fi.GetValue(f) : f.Text);
                        f.Close();
                    }
                };
                timer.Start();
                // The timer is disposed when press returns, so boxes opened later are not closed
                // by it.
                press();
            }
            return texts;
        }

        [Fact]
        public void HAC4200N_sets_the_chosen_time_and_reads_it_back()
        {
            ucHAC4200N uc = Hac(Controller("HAC-4200N", port));
            // The picker's value is sent by the first handler, and the second reads the device
            // time into lblTDateTime as yyyy/MM/dd HH:mm:ss.
            Field<DateTimePicker>(uc, "dateTimePicker1").Value = new DateTime(2024, 3, 5, 6, 7, 8);
            Invoke(uc, "btnMyDateTime_Click_1");
            Invoke(uc, "btnDateTime_Click");
            Assert.Equal("2024/03/05 06:07:08", Field<Label>(uc, "lblTDateTime").Text);
        }

        [Fact]
        public void HAC4200N_output_to_a_controller_that_refuses_the_connection_says_so()
        {
            // A port that had a listener a moment ago but has none now, so a connection to it is
            // refused.
            System.Net.Sockets.TcpListener l = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            l.Start();
            int closed = ((System.Net.IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            ucHAC4200N uc = Hac(Controller("HAC-4200N", closed));
            List<string> shown = Invoke(uc, "btnOutput_Click");
            // A single box, holding the text of message 006.
            Assert.Equal(new[] { CommMsg.GetTextSTRINGS("006") }, shown);
        }

        [Fact]
        public void RAC510_reports_a_refused_connection_when_reading_the_time()
        {
            System.Net.Sockets.TcpListener l = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            l.Start();
            int closed = ((System.Net.IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            ucRAC510 uc = new ucRAC510();
            // The RAC-510 screen is fed the profile only, without setting DeviceProfile or running
            // its load handler.
            uc.BytesDataInput(Controller("RAC-510", closed));
            List<string> shown = Invoke(uc, "btnGetDateTime_Click");
            Assert.Single(shown);
            // The box shows a nonzero error code after the prefix, which a refused connection must
            // give.
            Assert.StartsWith("Error Code of Get Time, ", shown[0]);
            Assert.NotEqual("Error Code of Get Time, 0", shown[0]);
        }

        [Fact]
        public void HAC4200N_writes_each_doors_IO_and_reads_it_back()
        {
            TreeNodeDeviceProfile tn = Controller("HAC-4200N", port);
            // its four doors' master readers
            for (int i = 1; i <= 7; i += 2)
                op.ExecuteNoQuery("INSERT INTO DeployDevice (DeployDevice_Id, Dep_DeployDevice_Id, DeployDevice_No, EEMessage) VALUES (?, '0000000001', ?, '')",
                    Operation.NewParameter("@id", "000000010" + i), Operation.NewParameter("@no", i.ToString()));
            ucHAC4200N uc = Hac(tn);
            // These values belong to the first door; switching tsbSelectDoorNumber to index 1 then
            // shows the second door, whose values are set next.
            Field<ComboBox>(uc, "uni2104_02_0").SelectedIndex = 1;
            Field<NumericUpDown>(uc, "uni2104_02_1").Value = 3.5m;
            Field<ComboBox>(uc, "uni2107_06").SelectedIndex = 5;
            Field<CheckBox>(uc, "uni2107_15").Checked = false;
            Field<ToolStripComboBox>(uc, "tsbSelectDoorNumber").SelectedIndex = 1;
            Field<ComboBox>(uc, "uni2107_06").SelectedIndex = 7;
            Field<CheckBox>(uc, "uni2107_15").Checked = true;
            Field<ComboBox>(uc, "comboBox1").SelectedIndex = 1;
            // One set sends the IO of every door; comboBox1 is set only once, so it is not kept
            // per door.
            Invoke(uc, "tsbSetDoor_Click");

            ucHAC4200N back = Hac(tn);
            // The fresh control reads from the device; it shows the first door until the door
            // selector is switched at 404.
            Invoke(back, "tsbGetDoor_Click");
            Assert.Equal(1, Field<ComboBox>(back, "uni2104_02_0").SelectedIndex);
            Assert.Equal(3.5m, Field<NumericUpDown>(back, "uni2104_02_1").Value);
            Assert.Equal(5, Field<ComboBox>(back, "uni2107_06").SelectedIndex);
            Assert.False(Field<CheckBox>(back, "uni2107_15").Checked);
            Assert.Equal(1, Field<ComboBox>(back, "comboBox1").SelectedIndex);
            Field<ToolStripComboBox>(back, "tsbSelectDoorNumber").SelectedIndex = 1;
            Assert.Equal(7, Field<ComboBox>(back, "uni2107_06").SelectedIndex);
            Assert.True(Field<CheckBox>(back, "uni2107_15").Checked);
        }

        [Fact]
        public void HAC4200N_Wiegand_row_sent_to_the_device_comes_back_from_it()
        {
            TreeNodeDeviceProfile tn = Controller("HAC-4200N", port);
            // Bit26 with every byte zero is the starting Wiegand decode of the device row.
            string zeros = "{Bit26:00,00,00,00,00,00,00,00,00,00}";
            op.ExecuteNoQuery("UPDATE DeployDevice SET WiegandDecode=?", Operation.NewParameter("@w", zeros));
            ucHAC4200N uc = Hac(tn);
            DataGridView dgv = Field<DataGridView>(uc, "dgvWiegand");
            // A click on column 0 of row 0 is raised the way the grid raises it, with the grid as
            // sender.
            uc.GetType().GetMethod("dgvWiegand_CellContentClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(uc, new object[] { dgv, new DataGridViewCellEventArgs(0, 0) });
            Field<CheckBox>(uc, "cbWiegandEnable").Checked = true;
            ((CheckBox)Field<Panel>(uc, "panel2").Controls["cb_0"]).Checked = true;
            ((CheckBox)Field<Panel>(uc, "panel2").Controls["cb_71"]).Checked = true;
            Invoke(uc, "toolStripButton7_Click");
            string sent = "01,80,00,00,00,00,00,00,00,01";
            Assert.Equal("{Bit26:" + sent + "}", op.ExecuteScalar("SELECT WiegandDecode FROM DeployDevice").ToString());

            // The database is set back to zeros, so the row that appears after the read at 428 can
            // only have come from the device.
            op.ExecuteNoQuery("UPDATE DeployDevice SET WiegandDecode=?", Operation.NewParameter("@w", zeros));
            ucHAC4200N back = Hac(tn);
            Invoke(back, "toolStripButton6_Click");
            Assert.Equal(sent, Field<DataGridView>(back, "dgvWiegand").Rows[0].Cells["WiegandValue"].Value);
        }

        [Fact]
        public void HAC4200N_reader_options_set_on_all_readers_come_back_from_one()
        {
            TreeNodeDeviceProfile tn = Controller("HAC-4200N", port);
            ucHAC4200N uc = Hac(tn);
            // These values are written to every reader by the set-all handler at 442.
            Field<CheckBox>(uc, "ucReaderW4_012").Checked = true;
            Field<CheckBox>(uc, "ucReaderW4_017").Checked = true;
            Field<NumericUpDown>(uc, "ucReaderW24").Value = 7;
            Field<NumericUpDown>(uc, "ucReaderW25").Value = 9;
            Field<TextBox>(uc, "ucReaderW22").Text = "1234567890";
            Invoke(uc, "tsbReaderSetAll_Click");

            ucHAC4200N back = Hac(tn);
            // Index 7 is the last reader; finding the values there shows the set-all reached it.
            Field<ToolStripComboBox>(back, "tsbCombReader").SelectedIndex = 7;
            Assert.Equal(new[] { "Read OK" }, Invoke(back, "tsbReaderGet_Click"));
            Assert.True(Field<CheckBox>(back, "ucReaderW4_012").Checked);
            Assert.True(Field<CheckBox>(back, "ucReaderW4_017").Checked);
            // A box that was never checked stays unchecked, so the read did not just set every
            // box.
            Assert.False(Field<CheckBox>(back, "ucReaderW4_010").Checked);
            Assert.Equal(7, Field<NumericUpDown>(back, "ucReaderW24").Value);
            Assert.Equal(9, Field<NumericUpDown>(back, "ucReaderW25").Value);
            Assert.Equal("1234567890", Field<TextBox>(back, "ucReaderW22").Text);
        }

        [Fact]
        public void HAC4200N_door_names_saved_come_back_each_on_its_own_door()
        {
            TreeNodeDeviceProfile tn = Controller("HAC-4200N", port);
            ucHAC4200N uc = Hac(tn);
            uc.appshowmsg += s => { }; // as the host (frmDS) joins it
            // Doors 1, 3 and 6 get names; the others are left empty.
            Field<ClassLibraryGroup.DraromexUC.NCUGCU.ucReaderDoor4200>(uc, "ucReaderDoor1").txtDoorName.Text = "Front";
            Field<ClassLibraryGroup.DraromexUC.NCUGCU.ucReaderDoor4200>(uc, "ucReaderDoor3").txtDoorName.Text = "Store";
            Field<ClassLibraryGroup.DraromexUC.NCUGCU.ucReaderDoor4200>(uc, "ucReaderDoor6").txtDoorName.Text = "Lab";
            Invoke(uc, "btnSave_Click");

            ucHAC4200N back = Hac(tn);
            // ShowucReaderDoor fills each door box from the saved names, so doors 2, 4, 5, 7 and 8
            // come back empty.
            back.ShowucReaderDoor(tn);
            string[] names = Enumerable.Range(1, 8).Select(i => Field<ClassLibraryGroup.DraromexUC.NCUGCU.ucReaderDoor4200>(back, "ucReaderDoor" + i).txtDoorName.Text).ToArray();
            Assert.Equal(new[] { "Front", "", "Store", "", "", "Lab", "", "" }, names);
        }

        [Fact]
        public void HAC4200N_anti_passback_reset_turns_it_off_then_on()
        {
            ucHAC4200N uc = Hac(Controller("HAC-4200N", port));
            var values = (Dictionary<string, byte[]>)typeof(DeviceStandIn.Device).GetField("values", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(device);
            // Button.PerformClick raises Click only when the button can be selected, so the
            // control is placed on a shown form first.
            using (Form f = new Form { Size = new System.Drawing.Size(1000, 700) })
            {
                f.Controls.Add(uc);
                f.Show();
                Press(() => Field<Button>(uc, "btnAntiOff").PerformClick());
                // Anti-passback off leaves 0 in the device's T23 value.
                Assert.Equal(new byte[] { 0 }, values["T23"]);
                Press(() => Field<Button>(uc, "btnResetAnti").PerformClick());
                // The reset leaves it at 1, so it ended switched on after turning off.
                Assert.Equal(new byte[] { 1 }, values["T23"]);
            }
        }

        [Fact]
        public void HTA500_bells_and_shifts_saved_to_the_database_show_again_on_the_next_load()
        {
            TreeNodeDeviceProfile tn = Controller("HTA-500", port);
            // the door IO block as read from the terminal before
            op.ExecuteNoQuery("UPDATE DeployDevice SET EEShift='0001032800000000FFFF0000010000'");
            ucHTA500 uc = new ucHTA500();
            uc.BytesDataInput(tn);
            // The same handler runs on the read-back control at 512 before its shift fields are
            // checked.
            Invoke(uc, "btnShift_2_Click");
            Field<CheckBox>(uc, "cbShift3").Checked = true;
            Field<MaskedTextBox>(uc, "mShift3").Text = "0830";
            Field<TextBox>(uc, "txtShift3").Text = "Morning";
            Field<CheckBox>(uc, "cbBell1").Checked = true;
            // The mask turns 1200 into 12:00, as read back at 508.
            Field<MaskedTextBox>(uc, "mBell1").Text = "1200";
            Field<NumericUpDown>(uc, "nBell1").Value = 5;
            Field<CheckBox>(uc, "cbbell13").Checked = true;
            Invoke(uc, "btnSave_Click");

            ucHTA500 back = new ucHTA500();
            back.BytesDataInput(tn);
            Assert.Equal("12:00", Field<MaskedTextBox>(back, "mBell1").Text);
            Assert.Equal(5, Field<NumericUpDown>(back, "nBell1").Value);
            Assert.True(Field<CheckBox>(back, "cbbell13").Checked);
            // Only bell box 13 was checked, so 14 must stay unchecked.
            Assert.False(Field<CheckBox>(back, "cbbell14").Checked);
            Invoke(back, "btnShift_2_Click");
            // Its caption after the load reads 11.
            Assert.Equal("11", Field<CheckBox>(back, "cbShift3").Text);
            Assert.Equal("08:30", Field<MaskedTextBox>(back, "mShift3").Text);
            Assert.Equal("Morning", Field<TextBox>(back, "txtShift3").Text);
        }

        [Fact]
        public void HTA500_bell_and_shift_tab_sets_daylight_saving_and_its_read_shows_it()
        {
            TreeNodeDeviceProfile tn = Controller("HTA-500", port);
            ucHTA500 uc = new ucHTA500();
            uc.BytesDataInput(tn);
            Field<ComboBox>(uc, "uni2504_0001").SelectedIndex = 1;
            // Only month and day, and hour and minute, are compared below; the year 2000 and the
            // unused parts do not matter.
            Field<DateTimePicker>(uc, "uni2504_0002_1").Value = new DateTime(2000, 3, 29);
            Field<DateTimePicker>(uc, "uni2504_0002_2").Value = new DateTime(2000, 1, 1, 2, 0, 0);
            Field<DateTimePicker>(uc, "uni2504_0006_1").Value = new DateTime(2000, 10, 25);
            Field<DateTimePicker>(uc, "uni2504_0006_2").Value = new DateTime(2000, 1, 1, 3, 0, 0);
            Invoke(uc, "tsbSetShift_Click");

            ucHTA500 back = new ucHTA500();
            back.BytesDataInput(tn);
            Invoke(back, "tsbGetShift_Click");
            Assert.Equal(1, Field<ComboBox>(back, "uni2504_0001").SelectedIndex);
            // Even positions are the date pickers, shown as MM/dd; odd positions are the time
            // pickers, shown as HH:mm.
            Assert.Equal("03/29 02:00 10/25 03:00", string.Join(" ", new[] { "uni2504_0002_1", "uni2504_0002_2", "uni2504_0006_1", "uni2504_0006_2" }
                .Select((n, i) => Field<DateTimePicker>(back, n).Value.ToString(i % 2 == 0 ? "MM/dd" : "HH:mm"))));
        }

        /// <summary>The HTA-500's USB page: the choice, its file (in the USB folder), then Execute.</summary>
        private void UsbExecute(TreeNodeDeviceProfile tn, string choice, string fileBox, string file)
        {
            // The USB folder is set inside the test folder, so the file names given are read or
            // written there.
            clHAMSConnection.HamsUSBPath = dir + "USB";
            ucHTA500 uc = new ucHTA500();
            uc.BytesDataInput(tn);
            Field<RadioButton>(uc, choice).Checked = true;
            Field<TextBox>(uc, fileBox).Text = file;
            // toolStripButton1 is the Execute button, and its boxes are closed by Press.
            Press(() => Field<ToolStripButton>(uc, "toolStripButton1").PerformClick());
        }

        [Fact]
        public void HTA500_USB_access_authority_file_holds_the_granted_cards_as_2201_records()
        {
            TreeNodeDeviceProfile tn = Controller("HTA-500", port);
            foreach (string n in new[] { "1", "2" })
            {
                op.ExecuteNoQuery("INSERT INTO Emp (Emp_Id, Emp_No, Emp_CName, IsDelete) VALUES (?, ?, ?, '1')",
                    Operation.NewParameter("@e", "E" + n), Operation.NewParameter("@no", n), Operation.NewParameter("@name", "P" + n));
                op.ExecuteNoQuery("INSERT INTO Card (Card_Id, Card_Type, Card_Status, IsDelete) VALUES (?, '1', '1', '1')", Operation.NewParameter("@c", "100" + n));
                op.ExecuteNoQuery("INSERT INTO Card_Emp (Card_Id, Emp_Id, IsDelete) VALUES (?, ?, '1')", Operation.NewParameter("@c", "100" + n), Operation.NewParameter("@e", "E" + n));
                op.ExecuteNoQuery("INSERT INTO AuthGroupDUMerge (DeployDevice_Id, DoorSerial, Emp_Id, TimeSecGP_Id, TimeSecEx) VALUES ('0000000001', '1', ?, 1, '0,-1,-1,-1,-1,-1,-1,-1')",
                    Operation.NewParameter("@e", "E" + n));
            }
            UsbExecute(tn, "rbUSB1", "txtFile1", "auth.dat");

            // each record: 1, the 16-byte card, item count, items (code, length low first, value), a reserved byte
            byte[] file = File.ReadAllBytes(dir + "USB/auth.dat");
            List<string> cards = new List<string>();
            // Each pass reads one record: the start byte, the card, the item count, then each
            // item's code, two length bytes low first and its value, then a reserved byte.
            for (int at = 0; at < file.Length; )
            {
                Assert.Equal(1, file[at]);
                cards.Add(System.Text.Encoding.ASCII.GetString(file, at + 1, 16).TrimEnd('\0'));
                int end = at + 18;
                // An item with a length of 4 moves end on by 3 plus 4, that is 7 bytes.
                for (int i = 0; i < file[at + 17]; i++) end += 3 + (file[end + 1] | file[end + 2] << 8);
                // The reserved byte after the last item is skipped to reach the next record.
                at = end + 1;
            }
            // Both granted cards are written, in the order of their employees.
            Assert.Equal(new[] { "1001", "1002" }, cards);
        }

        /// <summary>A 2204 reply of one swipe: status, count, columns, then date-time (BCD), event type 00, card.</summary>
        private static byte[] Swipe2204(string card, DateTime t)
        {
            // For 2031-03-01 08:00:00 the fourteen digits yyyyMMddHHmmss become seven bytes 20 31
            // 03 01 08 00 00; the card is padded with NUL bytes to 16.
            return new byte[] { 0, 1, 3, 0x01, 7 }.Concat(CommMsg.HexStrToBytes(t.ToString("yyyyMMddHHmmss"))).Concat(new byte[] { 0x02, 1, 0, 0x08, 16 })
                .Concat(System.Text.Encoding.ASCII.GetBytes(card.PadRight(16, '\0'))).ToArray();
        }

        [Fact]
        public void HTA500_USB_swipe_file_of_two_2204_records_adds_two_PubEvent_rows_of_their_year()
        {
            TreeNodeDeviceProfile tn = Controller("HTA-500", port);
            // The yearly template is placed in the test folder so the import has a file to make
            // HAMS_2031.mdb from.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "HAMS_.mdb"), dir + "HAMS_.mdb");
            // The folder must exist before the swipe file is written into it.
            Directory.CreateDirectory(dir + "USB");
            File.WriteAllBytes(dir + "USB/swipes.dat", Swipe2204("1001", new DateTime(2031, 3, 1, 8, 0, 0)).Concat(Swipe2204("1002", new DateTime(2031, 3, 1, 8, 5, 0))).ToArray());
            UsbExecute(tn, "rbUSB4", "txtFile3", "swipes.dat");

            // Both swipes are dated 2031, so their rows are looked for in the 2031 database.
            System.Data.DataTable rows = new Operation { ConnStr = string.Format(clHAMSConnection.HAMSYearString, "2031") }
                .ExecuteQuery("SELECT eventCard, eventDate, eventTime FROM PubEvent ORDER BY eventTime").Tables[0];
            Assert.Equal(new[] { "1001 2031/03/01 08:00:00", "1002 2031/03/01 08:05:00" },
                rows.Rows.Cast<System.Data.DataRow>().Select(r => r["eventCard"] + " " + r["eventDate"] + " " + r["eventTime"]).ToArray());
        }

        [Fact]
        public void HDE200_parameters_saved_to_the_controller_row_load_back_with_it()
        {
            Controller("HDE-200", port);
            ucHDE200 uc = new ucHDE200();
            // The HDE-200 screen takes a controller loaded by its id from the row Controller
            // inserted.
            uc.BytesDataInput(CELV_Controller.Load("0000000001"));
            Field<ComboBox>(uc, "OverWrite_CBox").SelectedIndex = 2;
            Field<ComboBox>(uc, "NotCardOpen_CBox").SelectedIndex = 1;
            // SaveUI_Setting stores the two choices in the controller's data, so the next Load
            // brings them back.
            uc.SaveUI_Setting();

            ucHDE200 back = new ucHDE200();
            back.BytesDataInput(CELV_Controller.Load("0000000001"));
            Assert.Equal(2, Field<ComboBox>(back, "OverWrite_CBox").SelectedIndex);
            Assert.Equal(1, Field<ComboBox>(back, "NotCardOpen_CBox").SelectedIndex);
        }

        /// <summary>
        /// A screen of a fresh controller reads it, is changed by change and sets it; a second
        /// screen of the controller, changed by reset, reads it back.
        /// </summary>
        private T SetAndReadBack<T>(string type, Action<T> change, Action<T> reset = null) where T : ClassLibraryGroup.DraromexUC.ucTemplate, new()
        {
            TreeNodeDeviceProfile tn = Controller(type, port);
            // The first read fills every field with the device's values, so the set sends those
            // with only the changed fields differing.
            T uc = new T();
            uc.BytesDataInput(tn);
            Invoke(uc, "btnGetOtherParam_Click");
            change(uc);
            Invoke(uc, "btnOtherParam_Click");
            T back = new T();
            back.BytesDataInput(tn);
            // reset changes the second control's fields first, so the asserted values must come
            // from its read and not from what it loaded.
            if (reset != null)
                reset(back);
            Invoke(back, "btnGetOtherParam_Click");
            return back;
        }

        [Fact]
        public void HTA500_sets_its_parameters_and_daylight_saving_on_a_fresh_terminal_and_reads_them_back()
        {
            // the second screen shows what the set stored, so it is put back before its read
            ucHTA500 back = SetAndReadBack<ucHTA500>("HTA-500", uc =>
            {
                // 3.5 tests that a fractional value survives the round trip.
                Field<NumericUpDown>(uc, "uni2103_0001").Value = 3.5m;
                Field<NumericUpDown>(uc, "uni2007_0006").Value = 30;
                Field<ComboBox>(uc, "uni2509_0002").SelectedIndex = 1;
                Field<NumericUpDown>(uc, "uni2005_0001").Value = 5;
                // daylight saving on from 30 March 02:00 to 26 October
                Field<ComboBox>(uc, "uni2504_0001").SelectedIndex = 1;
                Field<DateTimePicker>(uc, "uni2504_0002_1").Value = new DateTime(2000, 3, 30);
                Field<DateTimePicker>(uc, "uni2504_0002_2").Value = new DateTime(2000, 1, 1, 2, 0, 0);
                Field<DateTimePicker>(uc, "uni2504_0006_1").Value = new DateTime(2000, 10, 26);
            }, uc =>
            {
                Field<NumericUpDown>(uc, "uni2103_0001").Value = 1;
                Field<NumericUpDown>(uc, "uni2007_0006").Value = 10;
                Field<ComboBox>(uc, "uni2509_0002").SelectedIndex = 0;
                Field<NumericUpDown>(uc, "uni2005_0001").Value = 0;
                Field<ComboBox>(uc, "uni2504_0001").SelectedIndex = 0;
                // The chained assignment sets all three pickers to 1 January 2000.
                Field<DateTimePicker>(uc, "uni2504_0002_1").Value = Field<DateTimePicker>(uc, "uni2504_0002_2").Value = Field<DateTimePicker>(uc, "uni2504_0006_1").Value = new DateTime(2000, 1, 1);
            });
            Assert.Equal(3.5m, Field<NumericUpDown>(back, "uni2103_0001").Value);
            Assert.Equal(30, Field<NumericUpDown>(back, "uni2007_0006").Value);
            Assert.Equal(1, Field<ComboBox>(back, "uni2509_0002").SelectedIndex);
            Assert.Equal(5, Field<NumericUpDown>(back, "uni2005_0001").Value);
            Assert.Equal(1, Field<ComboBox>(back, "uni2504_0001").SelectedIndex);
            Assert.Equal(new DateTime(2000, 3, 30), Field<DateTimePicker>(back, "uni2504_0002_1").Value);
            // Only the hour is checked for the start time.
            Assert.Equal(2, Field<DateTimePicker>(back, "uni2504_0002_2").Value.Hour);
            Assert.Equal(new DateTime(2000, 10, 26), Field<DateTimePicker>(back, "uni2504_0006_1").Value);
        }

        [Fact]
        public void HTA500_mother_card_fingerprint_add_sends_the_templates_of_the_card_in_its_box()
        {
            TreeNodeDeviceProfile tn = Controller("HTA-500", port);
            // Each template is 386 bytes written as hex, 772 characters.
            string fp1 = string.Concat(Enumerable.Repeat("11", 386)), fp2 = string.Concat(Enumerable.Repeat("22", 386));
            op.ExecuteNoQuery("INSERT INTO EFZ_FP (cardnum, FP11, FP21) VALUES ('1000000001', ?, ?)", Operation.NewParameter("@f1", fp1), Operation.NewParameter("@f2", fp2));
            ucHTA500 uc = new ucHTA500();
            uc.BytesDataInput(tn);
            Field<TextBox>(uc, "uni2509_0001").Text = "1000000001";
            // The add reads the templates stored for the card typed in the box and sends them,
            // then shows OK.
            Assert.Equal(new[] { "OK" }, Invoke(uc, "MotherCardFP_Add_Btn_Click"));
            var values = (Dictionary<string, byte[]>)typeof(DeviceStandIn.Device).GetField("values", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(device);
            // T35 holds a leading byte 2, then fp1's bytes, then fp2's.
            Assert.Equal(new byte[] { 2 }.Concat(CommMsg.HexStrToBytes(fp1 + fp2)), values["T35"]);
        }

        [Fact]
        public void RAC510_sets_the_door_and_display_parameters_and_reads_them_back()
        {
            ucRAC510 back = SetAndReadBack<ucRAC510>("RAC-510", uc =>
            {
                // Door and display values; uni2107_0019 is set to 12 here and in the next test.
                Field<NumericUpDown>(uc, "uni2104_0002").Value = 6;
                Field<ComboBox>(uc, "uni2104_0005").SelectedIndex = 2;
                Field<ComboBox>(uc, "uni2007_0007").SelectedIndex = 1;
                Field<NumericUpDown>(uc, "uni2107_0019").Value = 12;
            });
            Assert.Equal(6, Field<NumericUpDown>(back, "uni2104_0002").Value);
            Assert.Equal(2, Field<ComboBox>(back, "uni2104_0005").SelectedIndex);
            Assert.Equal(1, Field<ComboBox>(back, "uni2007_0007").SelectedIndex);
            Assert.Equal(12, Field<NumericUpDown>(back, "uni2107_0019").Value);
        }

        [Fact]
        public void RAC510_door_codes_that_are_not_all_digits_are_set_and_read_back_with_the_rest()
        {
            ucRAC510 back = SetAndReadBack<ucRAC510>("RAC-510", uc =>
            {
                // A code with # in it must be set and read back unchanged, as must the all-digit
                // code beside it.
                Field<TextBox>(uc, "uni2107_0011").Text = "1234#";
                Field<TextBox>(uc, "uni2107_0013").Text = "9999";
                Field<NumericUpDown>(uc, "uni2107_0019").Value = 12;
            });
            Assert.Equal("1234#", Field<TextBox>(back, "uni2107_0011").Text);
            Assert.Equal("9999", Field<TextBox>(back, "uni2107_0013").Text);
            Assert.Equal(12, Field<NumericUpDown>(back, "uni2107_0019").Value);
        }

        [Fact]
        public void RAC512_sets_the_door_parameters_and_reads_them_back()
        {
            // The RAC-512 screen is used with device type HAC-512.
            ucRAC512 back = SetAndReadBack<ucRAC512>("HAC-512", uc =>
            {
                Field<ComboBox>(uc, "uni2104_0005").SelectedIndex = 2;
                Field<ComboBox>(uc, "uni2107_0010").SelectedIndex = 1;
                Field<ComboBox>(uc, "uni2107_0018").SelectedIndex = 0;
            });
            Assert.Equal(2, Field<ComboBox>(back, "uni2104_0005").SelectedIndex);
            Assert.Equal(1, Field<ComboBox>(back, "uni2107_0010").SelectedIndex);
            Assert.Equal(0, Field<ComboBox>(back, "uni2107_0018").SelectedIndex);
        }

        [Fact]
        public void RAC512_read_that_loses_the_controller_after_the_door_IO_shows_only_the_error()
        {
            // a link that carries the first command to the stand-in and its reply back, then drops
            System.Net.Sockets.TcpListener l = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            l.Start();
            new System.Threading.Thread(() =>
            {
                byte[] b = new byte[4096];
                using (System.Net.Sockets.TcpClient c = l.AcceptTcpClient())
                using (System.Net.Sockets.TcpClient d = new System.Net.Sockets.TcpClient("127.0.0.1", port))
                {
                    d.GetStream().Write(b, 0, c.GetStream().Read(b, 0, b.Length));
                    c.GetStream().Write(b, 0, d.GetStream().Read(b, 0, b.Length));
                }
                l.Stop();
            }) { IsBackground = true }.Start();
            ucRAC512 uc = new ucRAC512();
            uc.BytesDataInput(Controller("HAC-512", ((System.Net.IPEndPoint)l.LocalEndpoint).Port));
            // The read after the door IO meets a closed link, and only one box may be shown.
            List<string> shown = Invoke(uc, "btnGetOtherParam_Click");
            Assert.Single(shown);
            Assert.NotEqual("Read OK", shown[0]);
        }

        [Fact]
        public void RAC512_Mifare_read_that_the_controller_leaves_unanswered_fails_and_lets_the_link_go()
        {
            // a controller that takes the command and never answers; it notes when the link is closed
            System.Net.Sockets.TcpListener l = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            l.Start();
            bool closed = false;
            System.Threading.Thread silent = new System.Threading.Thread(() =>
            {
                byte[] b = new byte[4096];
                using (System.Net.Sockets.TcpClient c = l.AcceptTcpClient())
                {
                    // Read returns 0 when the control closes the link; an IOException counts as
                    // closed too.
                    try { while (c.GetStream().Read(b, 0, b.Length) > 0) { } }
                    catch (IOException) { }
                    closed = true;
                }
                l.Stop();
            }) { IsBackground = true };
            silent.Start();
            ucRAC512 uc = new ucRAC512();
            uc.BytesDataInput(Controller("HAC-512", ((System.Net.IPEndPoint)l.LocalEndpoint).Port));
            List<string> shown = Invoke(uc, "btnGetMifare_Click");
            // Exactly one box, starting with Failure.
            Assert.StartsWith("Failure, ", Assert.Single(shown));
            // The silent controller must see the link closed within five seconds, so the control
            // did not keep it open after failing.
            Assert.True(silent.Join(5000) && closed);
        }

        [Fact]
        public void HDE200_sets_its_parameters_and_reader_open_time_and_reads_them_back()
        {
            Controller("HDE-200", port);
            // A reader row under the controller, which becomes ReaderList[0] after Load.
            op.ExecuteNoQuery("INSERT INTO DeployDevice (DeployDevice_Id, Dep_DeployDevice_Id, DeployDevice_No, DeployDeviceName) VALUES ('0000000002', '0000000001', 2, 'R2')");
            CELV_Controller controller = CELV_Controller.Load("0000000001");
            // The reader open time is set on the controller object before the control sends it.
            controller.ReaderList[0].KeepOpenTime = 25;
            ucHDE200 uc = new ucHDE200();
            uc.BytesDataInput(controller);
            Field<ComboBox>(uc, "OverWrite_CBox").SelectedIndex = 2;
            Field<ComboBox>(uc, "NotCardOpen_CBox").SelectedIndex = 1;
            Invoke(uc, "btnOtherParam_Click");

            CELV_Controller again = CELV_Controller.Load("0000000001");
            // EE_Data is cleared so the values shown after the read can only come from the device.
            again.EE_Data = null;
            ucHDE200 back = new ucHDE200();
            back.BytesDataInput(again);
            Assert.Equal(new[] { "Read OK" }, Invoke(back, "btnGetOtherParam_Click"));
            Assert.Equal(2, Field<ComboBox>(back, "OverWrite_CBox").SelectedIndex);
            Assert.Equal(1, Field<ComboBox>(back, "NotCardOpen_CBox").SelectedIndex);
            // The read also fills the reader's open time back into the controller object it was
            // given.
            Assert.Equal(25, again.ReaderList[0].KeepOpenTime);
        }

        [Fact]
        public void Device_setup_shows_each_control_for_its_device_type_holding_the_device()
        {
            TreeNodeDeviceProfile tn = Controller("HAC-4200N", port);
            // its four doors' master readers
            for (int i = 1; i <= 7; i += 2)
                op.ExecuteNoQuery("INSERT INTO DeployDevice (DeployDevice_Id, Dep_DeployDevice_Id, DeployDevice_No, EEMessage) VALUES (?, '0000000001', ?, '')",
                    Operation.NewParameter("@id", "000000010" + i), Operation.NewParameter("@no", i.ToString()));
            // CreateDeviceScreen picks the control by the profile's device type and gives it the
            // profile itself.
            Control screen = FendaLin.frmDS.CreateDeviceScreen(tn);
            Assert.IsType<ucHAC4200N>(screen);
            Assert.Same(tn, ((ClassLibraryGroup.DraromexUC.ucTemplate)screen).DeviceProfile);
            foreach (var t in new[] { Tuple.Create("HTA-500", typeof(ucHTA500)), Tuple.Create("RAC-510", typeof(ucRAC510)), Tuple.Create("HAC-512", typeof(ucRAC512)), Tuple.Create("HDE-200", typeof(ucHDE200)) })
            {
                // The type is changed in the row and in the profile alike, since the screen is
                // chosen from the profile and loads from the row.
                op.ExecuteNoQuery("UPDATE DeployDevice SET DeviceType_Id=? WHERE DeployDevice_Id='0000000001'", Operation.NewParameter("@t", t.Item1));
                tn.DeviceProfile.Devicetype_id = t.Item1;
                Assert.IsType(t.Item2, FendaLin.frmDS.CreateDeviceScreen(tn));
            }
        }
    }
}
