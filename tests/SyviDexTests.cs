/*
 * Exercises SyviDex's WinForms device, time-group and authority forms end to end, each test on its
 * own temp copy of the database that TempDatabase sets up and exposes through op. A test seeds
 * rows with Insert and Controller, shows a form, fills its private controls through Field, runs
 * private event handlers with Click, then checks the form's state or the rows the handlers wrote.
 * Tests that talk to a controller start a DeviceStandIn.Device and point the controller row or
 * clDeviceCommunicationInfo at its port. A timer answers MessageBoxForm dialogs, and Dispose puts
 * back every static the forms or tests change.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BusinessObjectAccess;
using CommLibrary;
using SDKLibrary;
using SyviDex;
using SyviDex.DeviceAuth;
using Xunit;

namespace Tests
{
    /// <summary>
    /// SyviDex's device utility forms on a copy of the empty database, against the device stand-in;
    /// message boxes are answered OK as they come.
    /// </summary>
    public class SyviDexTests : TempDatabase
    {
        // the statics besides clHAMSConnection's the forms change, read before the base makes the temp database
        private readonly Dictionary<FieldInfo, object> saved = typeof(clHamsConfig).GetFields(BindingFlags.Public | BindingFlags.Static)
            .Concat(typeof(ConnectionData.AccessDB).GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => !f.IsLiteral && !f.IsInitOnly))
            .Concat(new[] { typeof(CommMsg).GetField("xmlhamslang") })
            .ToDictionary(f => f, f => f.GetValue(null));
        /// <summary>
        /// A System.Windows.Forms.Timer ticks only while a message loop runs on its thread, such as
        /// the modal loop of a dialog opened by a handler, so a 50 ms interval answers a box soon
        /// after it appears.
        /// </summary>
        private readonly Timer okTimer = new Timer { Interval = 50 };

        /// <summary>
        /// The base copies HAMS.mdb and HAMS_.mdb into a fresh syvi_ folder, points
        /// clHAMSConnection at it and builds op, so every test starts from the same empty data.
        /// </summary>
        public SyviDexTests()
            : base("syvi_", true, "HAMS_.mdb")
        {
            // Boxes are matched by the type name MessageBoxForm, and setting DialogResult on a
            // modal form ends its dialog as if OK had been pressed.
            okTimer.Tick += (s, e) =>
            {
                // ToArray takes a snapshot first, because a closing form leaves
                // Application.OpenForms and changing that collection while it is enumerated would
                // throw.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(x => x.GetType().Name == "MessageBoxForm").ToArray())
                    box.DialogResult = DialogResult.OK;
            };
            okTimer.Start();
        }

        /// <summary>
        /// The timer goes first so that no tick runs while the statics are put back and the base
        /// deletes the folder.
        /// </summary>
        public override void Dispose()
        {
            okTimer.Dispose();
            // Restores clHamsConfig, the writable ConnectionData.AccessDB statics and
            // CommMsg.xmlhamslang, which tests set (TimeModuleType, strUser, xmlhamslang) and
            // which would otherwise carry into the next test.
            foreach (var kv in saved) kv.Key.SetValue(null, kv.Value);
            base.Dispose();
        }

        /// <summary>
        /// Runs a non-public handler as its event would, with the form as sender and
        /// EventArgs.Empty; a misspelt name makes GetMethod return null and the call throw, and any
        /// exception from the handler arrives wrapped in TargetInvocationException.
        /// </summary>
        static void Click(object o, string handler)
        {
            o.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, new object[] { o, EventArgs.Empty });
        }

        void Insert(string table, params object[] columnsAndValues)
        {
            string[] cols = columnsAndValues.Where((x, i) => i % 2 == 0).Select(x => x.ToString()).ToArray();
            object[] vals = columnsAndValues.Where((x, i) => i % 2 == 1).ToArray();
            Assert.Equal(1, op.ExecuteNoQuery("INSERT INTO " + table + " (" + string.Join(",", cols) + ") VALUES (" + string.Join(",", cols.Select(c => "?")) + ")",
                vals.Select((v, i) => Operation.NewParameter("@" + cols[i], v.ToString())).ToArray()));
        }

        void Controller(string id, string type, int port)
        {
            Insert("DeployDevice", "DeployDevice_Id", id, "DeployDeviceName", "C" + id, "DeviceType_Id", type, "DeployDevice_No", 1,
                "DeployDevice_IP", "127.0.0.1", "IP_Port", port, "DeployConnType", "0", "IsDelete", "1", "SortNo", 1, "Door_Id", id);
        }

        [Fact]
        public void Mifare_parameters_set_on_a_controller_read_back_through_the_special_page()
        {
            // Start(0) returns the listening ports; the controller row and every read in this test
            // go to the first one.
            using (DeviceStandIn.Device device = new DeviceStandIn.Device())
            using (frmDeviceMifare f = new frmDeviceMifare())
            {
                // With a single controller in the table, the checked list holds one item, and
                // checking it makes it the target of the toolbar action.
                Controller("0000000001", "RAC-960PM", device.Start(0)[0]);
                f.Show();
                CheckedListBox devices = Field<CheckedListBox>(f, "ckboxDevice");
                Assert.Equal(1, devices.Items.Count);
                devices.SetItemChecked(0, true);
                Field<RadioButton>(f, "rbMif00_01").Checked = true;
                Field<NumericUpDown>(f, "numMif01_47").Value = 2;
                Field<NumericUpDown>(f, "numMif01_03").Value = 8;
                Field<NumericUpDown>(f, "numMif02").Value = 5;
                Field<CheckBox>(f, "checkBox2").Checked = true;
                Field<TextBox>(f, "txtMif03").Text = "A0A1A2A3A4A5";
                // This first run of the toolbar handler writes the general page's values to the
                // checked controller.
                Click(f, "tsbGetFP_ClickAsync");

                // the special page reads parameter 0x36 back
                TabControl tabs = Field<TabControl>(f, "tbMifareParam");
                // Selecting a tab reloads the device list, as the event-message test shows, so the
                // controller is checked again after the switch.
                tabs.SelectedTab = Field<TabPage>(f, "tPageSpecial");
                devices.SetItemChecked(0, true);
                // Index 0 of the read/write box, together with the parameter number "54" (decimal
                // for 0x36), makes the toolbar handler read that parameter back.
                Field<ComboBox>(f, "combRW").SelectedIndex = 0;
                Field<TextBox>(f, "txtSpecial1").Text = "mifare";
                Field<TextBox>(f, "txtSpecial2").Text = "54";
                ListBox info = Field<ListBox>(f, "lsDeviceInfo");
                // Cleared so the assertion can only match a line written by this read.
                info.Items.Clear();
                Click(f, "tsbGetFP_ClickAsync");
                // The expected record ends with 5 and the six bytes of the key typed into
                // txtMif03, so it shows that the values set on the general page reached the
                // controller.
                string expected = CommMsg.Bytes2HexStr(new byte[] { 1, 0x28, 1, 5, 0xA0, 0xA1, 0xA2, 0xA3, 0xA4, 0xA5 }, 0, 10, true);
                Assert.Contains(info.Items.Cast<object>(), x => x.ToString().EndsWith("-->[" + expected + "]"));
            }
        }

        [Fact]
        public void Event_message_tabs_list_the_controllers_of_their_models()
        {
            // Both controllers share port 4660, and no device runs on it; only the list filtering
            // is checked, so nothing is sent.
            Controller("0000000001", "RAC-960PM", 4660);
            Controller("0000000002", "HAC-971PM", 4660);
            using (frmDeviceMifare f = new frmDeviceMifare())
            {
                f.Show();
                TabControl tabs = Field<TabControl>(f, "tbMifareParam");
                CheckedListBox devices = Field<CheckedListBox>(f, "ckboxDevice");
                tabs.SelectedTab = Field<TabPage>(f, "tabEventMsg1");
                // Each event-message tab keeps only the controllers of its own model: tabEventMsg1
                // lists the RAC-960PM and tabEventMsg2 the HAC-971PM.
                Assert.Equal(new[] { "0000000001" }, devices.Items.Cast<clDeviceCommunicationInfo>().Select(d => d.Controllerid));
                tabs.SelectedTab = Field<TabPage>(f, "tabEventMsg2");
                Assert.Equal(new[] { "0000000002" }, devices.Items.Cast<clDeviceCommunicationInfo>().Select(d => d.Controllerid));
            }
        }

        [Fact]
        public void Time_group_form_saves_time_sections_and_week_groups_and_loads_them_back()
        {
            for (int i = 1; i <= 2; i++)
            {
                // Two time sections and two time groups of module type "4" with empty times give
                // the form's grids rows to edit and reload.
                Insert("timesec", "TimeSec_Id", i, "ModuleType", "4", "TimeSecStart1", "", "timeSecEnd1", "");
                Insert("TimeGroup", "TimeSecGP_Id", i, "ModuleType", "4", "TSG1", 0);
            }
            // the make-up day column lists the weekday names of the shipped language file, loaded as HAMS.exe loads it
            clHamsInfo.pLanguage = CommMsg.Language();
            MultiLanguage.HDLanguageResource.doLoadLangXml();
            CommMsg.xmlhamslang = MultiLanguage.HDLanguageResource._xmllang;
            using (SyviDex.frmTimeGroup24 f = new SyviDex.frmTimeGroup24("4"))
            {
                f.Show();
                DataGridViewComboBoxColumn weekday = (DataGridViewComboBoxColumn)Field<DataGridView>(f, "dgvMakeupUNI").Columns["ReplaceWeekday"];
                // The make-up column's DataSource is a List<WeekdayItem> whose items 0 and 6 must
                // read Monday and Sunday from the loaded language file.
                Assert.Equal(new[] { "Monday", "Sunday" }, new[] { 0, 6 }.Select(i => ((List<WeekdayItem>)weekday.DataSource)[i].Text));
                DataGridView time = Field<DataGridView>(f, "dgvTime");
                // Row 1 is made both the current and the selected row, as a click on it would,
                // before its start and end cells are filled.
                time.CurrentCell = time.Rows[1].Cells[0];
                time.Rows[1].Selected = true;
                time.Rows[1].Cells["Column11"].Value = "08:30";
                time.Rows[1].Cells["Column12"].Value = "17:45";
                Click(f, "btnTimeSave_Click");

                DataGridView week = Field<DataGridView>(f, "dgvWeek");
                week.CurrentCell = week.Rows[0].Cells[0];
                week.Rows[0].Selected = true;
                week.Rows[0].Cells[1].Value = "Office";
                week.Rows[0].Cells[2].Value = "2";
                // The week grid's row 0 gets a name and group "2" and is saved by its own button,
                // separately from the time sections.
                Click(f, "btnWeekSave_Click");
            }
            // A second instance reads everything back from the database, so the checks see stored
            // values and not the first form's grid.
            using (SyviDex.frmTimeGroup24 f = new SyviDex.frmTimeGroup24("4"))
            {
                f.Show();
                DataGridViewRow t = Field<DataGridView>(f, "dgvTime").Rows[1];
                Assert.Equal(new[] { "08:30", "17:45" }, new[] { t.Cells["Column11"].Value.ToString(), t.Cells["Column12"].Value.ToString() });
                DataGridViewRow w = Field<DataGridView>(f, "dgvWeek").Rows[0];
                Assert.Equal(new[] { "Office", "2" }, new[] { w.Cells[1].Value.ToString(), w.Cells[2].Value.ToString() });
            }
            // The database keeps the time without its colon: "08:30" entered is stored as "0830"
            // and shown as "08:30" again on load.
            Assert.Equal("0830", op.ExecuteQuery("SELECT TimeSecStart1 FROM timesec WHERE TimeSec_Id='2' AND ModuleType='4'").Tables[0].Rows[0][0].ToString());
        }

        [Fact]
        public void Door_authority_form_writes_the_selected_time_group_of_a_door_to_AuthGroupDoors()
        {
            // The door form works on time module "4"; Dispose restores this static afterwards.
            clHamsConfig.TimeModuleType = "4";
            Controller("0000000001", "RAC-960PM", 4660);
            Insert("door", "door_id", "0000000001", "DoorName", "Front", "DoorID", "D1", "DoorSerial", "1", "Holiday_ID", "0000000001");
            // the form lists the time groups without a module type
            op.ExecuteNoQuery("INSERT INTO TimeGroup (TimeSecGP_Id, TimeSecGpName) VALUES (3, 'Office')");
            // Authpkey is the authority group that the saved rows carry as Aut_Pkey.
            using (SyviDex.DeviceAuth.frmDeviceAuthDoor f = new SyviDex.DeviceAuth.frmDeviceAuthDoor { Authpkey = "0000000007" })
            {
                f.Show();
                DataGridView groups = Field<DataGridView>(f, "dgvTimeGroup");
                DataGridView doors = Field<DataGridView>(f, "dgvDoorList");
                Assert.Equal(1, doors.Rows.Count);
                groups.ClearSelection();
                groups.Rows.Cast<DataGridViewRow>().First(r => r.Cells["TimeSecGP_Id"].Value.ToString() == "3").Selected = true;
                doors.Rows[0].Selected = true;
                // toolStripButton1 gives the selected time group to the selected door, and btn_ok
                // then writes the result to AuthGroupDoors.
                Click(f, "toolStripButton1_Click");
                Click(f, "btn_ok_Click");
            }
            DataRow row = op.ExecuteQuery("SELECT * FROM AuthGroupDoors WHERE Aut_Pkey='0000000007'").Tables[0].Rows.Cast<DataRow>().Single();
            // Group 3 fills TimeSecGP_Id and the first extra slot, and the next slot holds -1, the
            // same layout as the rows seeded by the other tests.
            Assert.Equal(new[] { "0000000001", "1", "3", "3", "-1" },
                new[] { row["DeployDevice_Id"], row["DoorSerial"], row["TimeSecGP_Id"], row["TimeSecEx1"], row["TimeSecEx2"] }.Select(x => x.ToString()).ToArray());
        }

        [Fact]
        public void Door_authority_form_keeps_rows_only_for_the_checked_doors()
        {
            clHamsConfig.TimeModuleType = "4";
            Controller("0000000001", "RAC-960PM", 4660);
            Controller("0000000002", "RAC-960PM", 4660);
            Insert("door", "door_id", "0000000001", "DoorName", "Front", "DoorID", "D1", "DoorSerial", "1", "Holiday_ID", "0000000001");
            // Both doors use serial 1, so they are told apart only by their controller ids.
            Insert("door", "door_id", "0000000002", "DoorName", "Back", "DoorID", "D2", "DoorSerial", "1", "Holiday_ID", "0000000002");
            op.ExecuteNoQuery("INSERT INTO TimeGroup (TimeSecGP_Id, TimeSecGpName, ModuleType) VALUES (3, 'Office', '4')");
            // the back door was granted before; this time it is cleared
            Insert("AuthGroupDoors", "pkey", "0000000001", "Aut_Pkey", "0000000007", "DeployDevice_Id", "0000000002", "DoorSerial", "1",
                "TimeSecGP_Id", 3, "TimeSecEx1", 3, "TimeSecEx2", -1, "TimeSecEx3", -1, "TimeSecEx4", -1, "TimeSecEx5", -1, "TimeSecEx6", -1, "TimeSecEx7", -1, "TimeSecEx8", -1);
            using (SyviDex.DeviceAuth.frmDeviceAuthDoor f = new SyviDex.DeviceAuth.frmDeviceAuthDoor { Authpkey = "0000000007" })
            {
                f.Show();
                DataGridView groups = Field<DataGridView>(f, "dgvTimeGroup");
                DataGridView doors = Field<DataGridView>(f, "dgvDoorList");
                Assert.Equal(2, doors.Rows.Count);
                doors.ClearSelection();
                doors.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["DoorName"].Value.ToString() == "Back").Selected = true;
                // toolStripButton2 clears the back door's existing grant before the front door
                // gets group 3.
                Click(f, "toolStripButton2_Click");
                groups.ClearSelection();
                groups.Rows.Cast<DataGridViewRow>().First(r => r.Cells["TimeSecGP_Id"].Value.ToString() == "3").Selected = true;
                doors.ClearSelection();
                doors.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["DoorName"].Value.ToString() == "Front").Selected = true;
                Click(f, "toolStripButton1_Click");
                Click(f, "btn_ok_Click");
            }
            // After the save only the front door's controller is left for group 0000000007; the
            // back door's earlier row has been removed.
            Assert.Equal(new[] { "0000000001 3" }, op.ExecuteQuery("SELECT DeployDevice_Id, TimeSecGP_Id FROM AuthGroupDoors WHERE Aut_Pkey='0000000007'").Tables[0].Rows
                .Cast<DataRow>().Select(r => r[0] + " " + r[1]));
        }

        [Fact]
        public void Time_group_form_keeps_the_stored_makeup_days_when_a_row_holds_an_invalid_date()
        {
            // Two make-up days of module "4_Makeup", both valid yyyyMMdd dates.
            Insert("Holiday", "Holiday_id", "0000000001", "Holiday_Date", "20300105", "Makeup_Date", "1", "Holiday_TimeSec", "0", "ModuleType", "4_Makeup");
            Insert("Holiday", "Holiday_id", "0000000002", "Holiday_Date", "20300112", "Makeup_Date", "2", "Holiday_TimeSec", "0", "ModuleType", "4_Makeup");
            clHamsInfo.pLanguage = CommMsg.Language();
            MultiLanguage.HDLanguageResource.doLoadLangXml();
            CommMsg.xmlhamslang = MultiLanguage.HDLanguageResource._xmllang;
            using (SyviDex.frmTimeGroup24 f = new SyviDex.frmTimeGroup24("4"))
            {
                f.Show();
                DataGridView makeup = Field<DataGridView>(f, "dgvMakeupUNI");
                Assert.Equal(2, makeup.Rows.Count);
                // the second day mistyped: the save refuses it
                makeup.Rows[1].Cells["UNIHoliday_Date"].Value = "20301312";
                Click(f, "tsbMakeupUNISave_Click");
            }
            // The refused save leaves both stored dates unchanged, the first as well as the
            // mistyped second.
            Assert.Equal(new[] { "20300105", "20300112" }, op.ExecuteQuery("SELECT Holiday_Date FROM Holiday WHERE ModuleType='4_Makeup' ORDER BY Holiday_id").Tables[0].Rows
                .Cast<DataRow>().Select(r => r[0].ToString()));
        }

        [Fact]
        public void Fingerprint_reader_users_form_confirmed_before_a_department_is_chosen_closes_with_no_link()
        {
            // strUser is set for the reader forms; Dispose puts back its earlier value through the
            // saved statics.
            ConnectionData.AccessDB.strUser = "1=1";
            Insert("FPReader", "FPReader_Pkey", "0000000009", "FPReader_Name", "R9");
            using (frmFPReaderUsers f = new frmFPReaderUsers { SAuthKey = "0000000009" })
            {
                f.Show();
                // Confirming with no department chosen still closes the form with OK.
                Click(f, "button1_Click");
                Assert.Equal(DialogResult.OK, f.DialogResult);
            }
            // With no card holder chosen, the confirm writes no link at all.
            Assert.Empty(op.ExecuteQuery("SELECT * FROM Card_FPReader").Tables[0].Rows);
        }

        [Fact]
        public void Fingerprint_reader_users_form_links_a_card_holder_and_the_sync_unlinks_a_withdrawn_card()
        {
            ConnectionData.AccessDB.strUser = "1=1";
            Insert("dept", "code", "D1", "parentCode", "0000000001", "name", "Sales", "IsDelete", "1");
            Insert("emp", "Emp_Id", "0000000001", "dep_id", "D1", "Emp_No", "E1", "Emp_CName", "Amy", "IsDelete", "1");
            Insert("Card_Emp", "Card_Id", "12345678", "Emp_Id", "0000000001", "IsDelete", "1");
            Insert("FPReader", "FPReader_Pkey", "0000000009", "FPReader_Name", "R9");
            using (frmFPReaderUsers f = new frmFPReaderUsers { SAuthKey = "0000000009" })
            {
                f.Show();
                TreeView tree = Field<TreeView>(f, "TreeViewDept");
                // Checking the root department and running the tree's click handler fills
                // dgvEmpCheck with that department's one card holder.
                tree.Nodes[0].Checked = true;
                Click(f, "TreeViewDept_Click");
                DataGridView grid = Field<DataGridView>(f, "dgvEmpCheck");
                Assert.Equal(1, grid.Rows.Count);
                grid.Rows[0].Selected = true;
                // toolStripButton1 adds the selected holder to the reader, and button1 confirms
                // and saves.
                Click(f, "toolStripButton1_Click");
                Click(f, "button1_Click");
            }
            // The link row joins reader 0000000009 and card 12345678 to the card's holder.
            Assert.Equal("0000000001", op.ExecuteQuery("SELECT emp_id FROM Card_FPReader WHERE FPReader_Pkey='0000000009' AND Card_Id='12345678'").Tables[0].Rows[0][0].ToString());

            // Withdrawing the card by setting IsDelete to '0' must make the next full sync drop
            // its reader link.
            op.ExecuteNoQuery("UPDATE Card_Emp SET IsDelete='0'");
            new WCLAccessAuthority.clDoFPReaderAuth().doSyncAll();
            Assert.Empty(op.ExecuteQuery("SELECT * FROM Card_FPReader").Tables[0].Rows);
        }

        [Fact]
        public void Auto_add_users_links_a_holder_to_each_unknown_card_of_a_controller_once()
        {
            using (DeviceStandIn.Device device = new DeviceStandIn.Device())
            {
                int port = device.Start(0)[0];
                Controller("0000000001", "RAC-960PM", port);
                Insert("dept", "code", "D1", "parentCode", "", "name", "Sales", "IsDelete", "1");
                // the controller holds two cards (GCU function 5: count, 16-byte records of status and number)
                byte[] cards = new byte[] { 2 }.Concat(new[] { "00012345", "00067890" }.SelectMany(c => new byte[] { 1 }.Concat(System.Text.Encoding.ASCII.GetBytes(c)).Concat(new byte[7]))).ToArray();
                int err = 0;
                // Function 5 is written straight to the controller, so it holds both cards before
                // any form runs.
                new SDKLibrary.CommunicateTools.LinkDeviceCommand().doOnceCommandWrite(new clDeviceCommunicationInfo { Address = "127.0.0.1", AddressExt = port.ToString(), Nodeid = 1, ControllerTimeout = 1000 }, 5, cards, cards.Length, ref err);
                // The form runs twice; the second run finds the cards already known and must add
                // nothing.
                for (int run = 0; run < 2; run++)
                    using (frmFPReaderSet f = new frmFPReaderSet())
                    {
                        f.Show();
                        Click(f, "tsbGetFP_Click");
                    }
            }
            // Each card ends up live and linked through Card_Emp to a holder row in Emp.
            Assert.Equal(new[] { "00012345", "00067890" }, op.ExecuteQuery("SELECT Card.Card_Id FROM (Card INNER JOIN Card_Emp ON Card.Card_Id = Card_Emp.Card_Id) INNER JOIN Emp ON Card_Emp.Emp_Id = Emp.Emp_Id " +
                "WHERE Card.IsDelete='1' AND Card_Emp.IsDelete='1' ORDER BY Card.Card_Id").Tables[0].Rows.Cast<DataRow>().Select(r => r[0].ToString()));
            // Exactly two holders, one per card, shows that the second run created no duplicates.
            Assert.Equal(2, op.ExecuteQuery("SELECT * FROM Emp").Tables[0].Rows.Count);
        }
    
        /// <summary>ucDownloadCombine as its host hands it a controller (its DeviceCommunication).</summary>
        class CombineOn : ucDownloadCombine
        {
            /// <summary>
            /// Sets DeviceCommunication to the controller the job downloads to, as the host would.
            /// </summary>
            public CombineOn(clDeviceCommunicationInfo device) { DeviceCommunication = device; }
        }

        [Fact]
        public void Combined_download_sends_a_card_set_to_a_controller_and_reports_each_card()
        {
            using (DeviceStandIn.Device device = new DeviceStandIn.Device())
            {
                clDeviceCommunicationInfo controller = new clDeviceCommunicationInfo
                {
                    Address = "127.0.0.1", AddressExt = device.Start(0)[0].ToString(), Nodeid = 1,
                    ControllerModel = "RAC-960PM", Controllername = "Lobby", Controllerid = "0000000001", ControllerTimeout = 1000
                };
                // Two cards with different time indexes and passwords, the first with an empty
                // password.
                NormalCard[] cards = { new NormalCard { CardID = "00012345", CardName = "Amy", Password = "", EmpNo = "E1", status = 1, timeIndex = 2 },
                    new NormalCard { CardID = "00067890", CardName = "Bob", Password = "12", EmpNo = "E2", status = 1, timeIndex = 3 } };
                List<string> done = new List<string>();
                // A 64-byte zeroed system parameter block and bStarted set let StartJob run the
                // download without a host, and Downloadall sends the whole card set.
                using (CombineOn uc = new CombineOn(controller) { CardData = cards, Downloadall = true, systemParam = new byte[64], bStarted = true })
                {
                    // Both events record "CardID DLStatus", so the check sees successes and
                    // failures in the order they were reported.
                    uc.updateOK += c => done.Add(c.CardID + " " + c.DLStatus);
                    uc.updateFail += c => done.Add(c.CardID + " " + c.DLStatus);
                    // Join waits up to 60 s and returns false on timeout, so a stalled download
                    // fails the test instead of hanging it.
                    Assert.True(uc.StartJob().Join(60000));
                }
                Assert.Equal(new[] { "00012345 OK", "00067890 OK" }, done);

                // the controller holds the batch it was sent (write 05): the count, then each card's record
                byte[] batch = new byte[600];
                int len = 0, err = 0;
                Assert.Equal(0, new SDKLibrary.CommunicateTools.LinkDeviceCommand().doOnceCommandRead(controller, 5, ref batch, ref len, ref err));
                string text = System.Text.Encoding.ASCII.GetString(batch, 0, len);
                Assert.Equal(2, batch[0]);
                // Index 0 is the count byte, so each card number must come after it, the first
                // card before the second; on failure the message shows the batch as hex.
                Assert.True(text.IndexOf("00012345") > 0 && text.IndexOf("00067890") > text.IndexOf("00012345"), BitConverter.ToString(batch, 0, len));
            }
        }

        [Fact]
        public void Direct_download_from_the_main_menu_rebuilds_a_flagged_groups_merged_authority_and_sends_its_cards()
        {
            using (DeviceStandIn.Device device = new DeviceStandIn.Device())
            {
                clDeviceCommunicationInfo controller = new clDeviceCommunicationInfo { Address = "127.0.0.1", AddressExt = device.Start(0)[0].ToString(), Nodeid = 1, ControllerTimeout = 1000 };
                // The controller row points at the running device's port, so the menu's download
                // reaches it.
                Controller("0000000001", "RAC-2400-4", int.Parse(controller.AddressExt));
                // the controller's system parameters (GCU function 2): its card records hold a 15-character card number
                byte[] param = new byte[16];
                // Byte 2 holds the card-number length used by the controller's card records.
                param[2] = 15;
                int err = 0;
                Assert.Equal(0, new SDKLibrary.CommunicateTools.LinkDeviceCommand().doOnceCommandWrite(controller, 2, param, param.Length, ref err));
                // ChkAuthByEmp "1" flags the group for the merged authority to be rebuilt.
                Insert("AuthGroupDU", "pkey", "0000000007", "pkeyname", "Staff", "ChkAuthByEmp", "1");
                Insert("AuthGroupDoors", "pkey", "0000000001", "Aut_Pkey", "0000000007", "DeployDevice_Id", "0000000001", "DoorSerial", "1",
                    "TimeSecGP_Id", 3, "TimeSecEx1", 3, "TimeSecEx2", -1, "TimeSecEx3", -1, "TimeSecEx4", -1, "TimeSecEx5", -1, "TimeSecEx6", -1, "TimeSecEx7", -1, "TimeSecEx8", -1);
                Insert("AuthGroupUsers", "pkey", "0000000001", "aut_pkey", "0000000007", "emp_id", "0000000001");
                Insert("emp", "Emp_Id", "0000000001", "Emp_No", "E1", "Emp_CName", "Amy", "IsDelete", "1");
                Insert("card", "Card_Id", "00012345", "Card_Type", "1", "Card_Status", "1", "IsDelete", "1");
                Insert("Card_Emp", "Card_Id", "00012345", "Emp_Id", "0000000001", "IsDelete", "1");

                // the main menu's entry asks the model key and runs the monitor's DownloadAuto: the GCU download starts by itself and its end closes its form
                using (Control monitor = HAMS.frmMain.Screens.Single(x => x.Key == "tsmDirectDownload").Create("HAMS-24")) { }

                // The rebuild merges the group's door and holder into one row for the door's
                // controller.
                DataRow row = op.ExecuteQuery("SELECT * FROM AuthGroupDUMerge").Tables[0].Rows.Cast<DataRow>().Single();
                // TimeSecEx joins the eight slots of the door row with commas: 3 followed by seven
                // times -1 gives "3,-1,-1,-1,-1,-1,-1,-1".
                Assert.Equal(new[] { "0000000001", "1", "0000000001", "0000000007", "3", "3,-1,-1,-1,-1,-1,-1,-1" },
                    new[] { row["DeployDevice_Id"], row["DoorSerial"], row["Emp_Id"], row["PkeyAGUD"], row["TimeSecGP_Id"], row["TimeSecEx"] }.Select(x => x.ToString()).ToArray());
                // The flag is cleared once the group's merged authority has been rebuilt.
                Assert.Equal("0", op.ExecuteQuery("SELECT ChkAuthByEmp FROM AuthGroupDU").Tables[0].Rows[0][0].ToString());
                // the controller holds the merged card: read back as its card list
                List<string> held = new List<string>();
                // Reads back the card list now held by the controller at the device's port; 0 is
                // success.
                Assert.Equal(0, SDKLibrary.CommunicateTools.CHTA_DLL.DumpCardOnly("127.0.0.1", int.Parse(controller.AddressExt), 1, false, held, 16, "RAC-960"));
                Assert.Equal(new[] { "00012345" }, held);
            }
        }
    }
}
