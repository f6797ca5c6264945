using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using BusinessObjectAccess;
using ClassLibraryGroup;
using ClassLibraryGroup.DeviceProfiles;
using ClassLibraryGroup.TreeNodes;
using CommLibrary;
using HAC990Api;
using HAC990APIClient;
using HAMS;
using WCLAPIDevice;
using Xunit;

namespace Tests
{
    /// <summary>
    /// WCLAccessAuthority's door authority dialog and WCLAPIDevice's HAC-990 download, opened as the main program opens
    /// them, on the empty database the build makes (copied to a temp folder) and, for WCLAPIDevice, the
    /// HAC-990 web API stand-in on 127.0.0.1:5500, the port the download forces.
    /// </summary>
    public class WCLTests : TempDatabase
    {
        /// <summary>
        /// JSON login for the API client and for the terminals. It matches the admin/admin account
        /// each Api5500.Start call opens, so a terminal saved with another password gets a refused
        /// login.
        /// </summary>
        const string Login = "{\"userID\":\"admin\",\"pwd\":\"admin\"}";

        public WCLTests()
            : base("wcl_", true)
        {
        }

        /// <summary>A call of the API client off the UI thread, whose synchronization context nothing pumps while it waits.</summary>
        static T Api<T>(Func<Task<T>> call)
        {
            // .Result blocks until the call ends and wraps any exception in an AggregateException,
            // so a failed API call fails the test at this point.
            return Task.Run(call).Result;
        }

        static Control Open(string key, string answer = null)
        {
            // Single throws unless exactly one menu screen has this key. The answer is handed to
            // Create, and the door-authority tests use it for the authority group key 0000000007.
            return frmMain.Screens.Single(s => s.Key == key).Create(answer);
        }

        static void Pump(Func<bool> done, int seconds)
        {
            // Polls done every 20 ms while pumping the message loop, so UI-thread work such as a
            // download's finish event can run. With 60 seconds that is at most about 3000 rounds.
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            // done is checked once more after the loop, so a condition met in the last round still
            // passes and only a real timeout fails with this message.
            Assert.True(done(), "timed out");
        }

        /// <summary>A HAC-990 terminal saved through its device tree (CAdd2Db_HAC990): the row, its door and reader.</summary>
        string AddTerminal(string name, string login)
        {
            CAdd2Db_HAC990 db = new CAdd2Db_HAC990();
            DeviceProfile dp = new DeviceProfile
            {
                Deploydevicename = name, Devicetype_id = "HAC-990PE", Deploydevice_no = 1, Deployconntype = "0",
                Deploydevice_ip = "127.0.0.1", Ip_port = "5500", Action = TreeAction.Insert
            };
            TreeView tv = new TreeView();
            // The new node is made the tree's selected node before the save is called with the
            // tree.
            tv.SelectedNode = AddToTreeNode.AddDeviceProfile2TreeNode(tv, dp);
            db.SaveControllerToDB(tv);
            db.SetUPWParam_Data(dp, login);
            // Objid is read only after the save and the login call. The tests use it as the
            // terminal's id in AuthGroupDoors, AuthGroupDUMerge and AuthDevice.
            return dp.Objid;
        }

        void TimeGroups()
        {
            // Time section 1 has two ranges, 08:00-12:00 and 13:00-17:00, and section 2 has one,
            // 00:00-23:59. The groups below refer to them by TimeSec_Id.
            op.ExecuteNoQuery("INSERT INTO TimeSec (TimeSec_Id,ModuleType,TimeSecStart1,timeSecEnd1,TimeSecStart2,timeSecEnd2) VALUES (1,'API','0800','1200','1300','1700')");
            op.ExecuteNoQuery("INSERT INTO TimeSec (TimeSec_Id,ModuleType,TimeSecStart1,timeSecEnd1) VALUES (2,'API','0000','2359')");
            // group ids as a user's own numbering may be: not 1..n
            op.ExecuteNoQuery("INSERT INTO TimeGroup (TimeSecGP_Id,TimeSecGpName,TSG1,TSG2,TSG3,TSG4,TSG5,TSG6,TSG0,TSG7,Holiday_ID,Makeup_Id,ModuleType) VALUES (11,'Office',1,1,1,1,1,0,0,2,'1','1','API')");
            // Office (11) gives section 1 to TSG1 through TSG5, 0 to TSG6 and TSG0, and section 2
            // to TSG7; Night (12) gives section 2 to every day. The full download test expects
            // Office's Monday to carry both ranges of section 1, its Saturday none, and its
            // holiday row 00:00-23:59.
            op.ExecuteNoQuery("INSERT INTO TimeGroup (TimeSecGP_Id,TimeSecGpName,TSG1,TSG2,TSG3,TSG4,TSG5,TSG6,TSG0,TSG7,Holiday_ID,Makeup_Id,ModuleType) VALUES (12,'Night',2,2,2,2,2,2,2,2,'1','1','API')");
        }

        void Employee(string id, string name, string card)
        {
            // Emp_No is E followed by the id, which the terminal later reports as the user's
            // PersonId. Values are joined into the SQL text, so ids and names must not contain
            // quotes.
            op.ExecuteNoQuery("INSERT INTO Emp (Emp_Id,Emp_No,Emp_CName,IsDelete,Door_IsHoliday,Door_IsTimeZone,UseFingerPinter) VALUES ('" + id + "','E" + id + "','" + name + "','1','0','0','0')");
            // The card is linked to the employee here and gets its own Card row below; Card_Id is
            // what the terminal reports as the user's CardId.
            op.ExecuteNoQuery("INSERT INTO Card_Emp (Card_Id,Emp_Id,IsDelete) VALUES ('" + card + "','" + id + "','1')");
            op.ExecuteNoQuery("INSERT INTO Card (card_id,Card_Type,Card_Status,IsDelete) VALUES ('" + card + "','0','1','1')");
        }

        /// <summary>The merged right of an employee at the terminal's door (what SyviDex's UpdateEMPAuth makes of AuthGroupDoors).</summary>
        void Grant(string device, string emp, int group)
        {
            // TimeSecEx holds eight comma-separated values: the group id first and -1 in the other
            // seven. The door-authority tests read -1 in TimeSecEx1 as no time group; for group 11
            // the text is 11,-1,-1,-1,-1,-1,-1,-1.
            op.ExecuteNoQuery("INSERT INTO AuthGroupDUMerge (deploydevice_id,doorserial,emp_id,timesecgp_id,TimeSecEx) VALUES ('" + device + "','1','" + emp + "'," + group + ",'" + group + ",-1,-1,-1,-1,-1,-1,-1')");
        }

        /// <summary>Runs a download from the menu's control: all terminals, every part, full or changes only; returns its log.</summary>
        static string[] Download(bool full)
        {
            using (Form host = new Form())
            {
                ucHAC990DownLoad uc = (ucHAC990DownLoad)Open("tsmHAC990DownLoad");
                bool finished = false;
                // The finish handler is hooked before the click, so a download that ends quickly
                // is not missed.
                uc.finishjobok += () => finished = true;
                host.Controls.Add(uc);
                // The control is put on a shown form and the queue is pumped, so it is created and
                // loaded before its checkboxes are set.
                host.Show();
                Application.DoEvents();
                Field<CheckBox>(uc, "ckbAll").Checked = true;
                // rdbAllDownLoad asks for a full download and rdbDiffDownLoad for changes only.
                Field<RadioButton>(uc, full ? "rdbAllDownLoad" : "rdbDiffDownLoad").Checked = true;
                Field<ToolStripButton>(uc, "tsbDownLoad").PerformClick();
                Pump(() => finished, 60);
                // Each log entry is turned into text so the tests can search it for terminal names
                // and messages.
                return Field<ListBox>(uc, "lbInfo").Items.Cast<object>().Select(o => o.ToString()).ToArray();
            }
        }

        [Fact]
        public void HAC990_door_authority_OK_writes_the_chosen_time_group_for_the_chosen_doors_and_clear_removes_it()
        {
            TimeGroups();
            // Both terminals use the same login, and the dialog's door list shows one row for
            // each, as asserted below.
            string front = AddTerminal("Front", Login);
            string back = AddTerminal("Back", Login);

            // stored returns the AuthGroupDoors row of group 0000000007 at a terminal, or null.
            // Indexing a null row throws, so each assertion also requires that OK wrote a row for
            // that terminal, the untouched one too.
            Func<string, DataRow> stored = device => op.ExecuteQuery("SELECT * FROM AuthGroupDoors WHERE Aut_Pkey='0000000007' AND DeployDevice_Id='" + device + "'").Tables[0].Rows.Cast<DataRow>().SingleOrDefault();
            // The first pass sets Night on the front door; the second, in a new dialog, clears it,
            // so it starts from what the first pass saved.
            foreach (bool clear in new[] { false, true })
            {
                using (Form f = (Form)Open("tsmComboAuthDoorHAC990", "0000000007"))
                {
                    f.Show();
                    Application.DoEvents();
                    DataGridView groups = Field<DataGridView>(f, "dgvTimeGroup"), doors = Field<DataGridView>(f, "dgvDoorList");
                    Assert.Equal(2, doors.Rows.Count);
                    // Making a cell of the Night row current chooses group 12 as the time group
                    // the buttons apply.
                    groups.CurrentCell = groups.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["TimeSecGpName"].Value.ToString() == "Night").Cells["TimeSecGpName"];
                    doors.ClearSelection();
                    // The door grid's Holiday_Id cell holds the terminal id, so this makes the
                    // front terminal's door the only selected row.
                    doors.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["Holiday_Id"].Value.ToString() == front).Selected = true;
                    // toolStripButton1 applies the chosen group to the selected doors and
                    // toolStripButton2 clears it. Only the front door is selected, so the back
                    // door must keep -1.
                    Field<ToolStripButton>(f, clear ? "toolStripButton2" : "toolStripButton1").PerformClick();
                    Field<Button>(f, "btn_ok").PerformClick();
                    Assert.Equal(DialogResult.OK, f.DialogResult);
                }
                // Example: pass one stores 12 for the front door and pass two stores -1; the back
                // door stays -1 in both.
                Assert.Equal(clear ? "-1" : "12", stored(front)["TimeSecEx1"].ToString());
                Assert.Equal("-1", stored(back)["TimeSecEx1"].ToString());
            }
        }

        [Fact]
        public void HAC990_door_authority_door_unticked_in_the_list_loses_its_time_group_on_OK()
        {
            TimeGroups();
            string front = AddTerminal("Front", Login);
            // Pass one gives the front door Night through the button. Pass two presses no button
            // and only unticks the door, checking that OK then stores -1.
            foreach (bool untick in new[] { false, true })
            {
                using (Form f = (Form)Open("tsmComboAuthDoorHAC990", "0000000007"))
                {
                    f.Show();
                    Application.DoEvents();
                    DataGridView groups = Field<DataGridView>(f, "dgvTimeGroup"), doors = Field<DataGridView>(f, "dgvDoorList");
                    groups.CurrentCell = groups.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["TimeSecGpName"].Value.ToString() == "Night").Cells["TimeSecGpName"];
                    DataGridViewRow door = doors.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["Holiday_Id"].Value.ToString() == front);
                    if (untick)
                    {
                        // the stored right shows ticked; a click on its tick clears it
                        Assert.Equal("1", door.Cells["DoorCheck"].Value.ToString());
                        // CellClick has no public trigger, so the protected OnCellClick is called
                        // through reflection with the tick cell's column and row. This raises the
                        // same event a mouse click does.
                        typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.Instance | BindingFlags.NonPublic)
                            .Invoke(doors, new object[] { new DataGridViewCellEventArgs(door.Cells["DoorCheck"].ColumnIndex, door.Index) });
                        Assert.Equal("0", door.Cells["DoorCheck"].Value.ToString());
                    }
                    else
                    {
                        doors.ClearSelection();
                        door.Selected = true;
                        Field<ToolStripButton>(f, "toolStripButton1").PerformClick();
                    }
                    Field<Button>(f, "btn_ok").PerformClick();
                }
                // Pass one expects 12 in TimeSecEx1 and pass two expects -1.
                Assert.Equal(untick ? "-1" : "12", op.ExecuteScalar("SELECT TimeSecEx1 FROM AuthGroupDoors WHERE Aut_Pkey='0000000007' AND DeployDevice_Id='" + front + "'").ToString());
            }
        }

        [Fact]
        public void HAC990_authority_group_given_one_of_two_doors_grants_its_cards_on_that_door_only()
        {
            TimeGroups();
            string front = AddTerminal("Front", Login);
            string back = AddTerminal("Back", Login);
            Employee("0000000001", "Amy", "00012345");
            // Authority group 0000000007, named Staff, is created with Amy as its one member, so
            // the right given to the front door reaches her card.
            op.ExecuteNoQuery("INSERT INTO AuthGroupDU (pkey,pkeyname,ChkAuthByEmp) VALUES ('0000000007','Staff','1')");
            op.ExecuteNoQuery("INSERT INTO AuthGroupUsers (pkey,aut_pkey,emp_id) VALUES ('0000000001','0000000007','0000000001')");
            using (Form f = (Form)Open("tsmComboAuthDoorHAC990", "0000000007"))
            {
                f.Show();
                Application.DoEvents();
                DataGridView groups = Field<DataGridView>(f, "dgvTimeGroup"), doors = Field<DataGridView>(f, "dgvDoorList");
                groups.CurrentCell = groups.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["TimeSecGpName"].Value.ToString() == "Night").Cells["TimeSecGpName"];
                doors.ClearSelection();
                doors.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["Holiday_Id"].Value.ToString() == front).Selected = true;
                Field<ToolStripButton>(f, "toolStripButton1").PerformClick();
                Field<Button>(f, "btn_ok").PerformClick();
            }
            // The server starts only after the dialog has saved, so it sees only the download's
            // calls.
            using (ApiServer api = Api5500.Start("admin", "admin"))
            using (SyviDex.frmDirectDownload dl = new SyviDex.frmDirectDownload("HAC-990", true, true))
            {
                // doDownloadJob is called before ShowDialog, which then blocks until the form
                // closes.
                dl.doDownloadJob();
                dl.ShowDialog();   // the download starts by itself and its end closes the form
            }
            // AuthDevice must end with exactly one row: Amy's card at the front terminal, flagged
            // OK. Any row for the back terminal would fail the equality.
            Assert.Equal(new[] { front + " 00012345 OK" }, op.ExecuteQuery("SELECT DeployDevice_id, Card_Id, DLFlag FROM AuthDevice").Tables[0].Rows.Cast<DataRow>()
                .Select(r => r[0] + " " + r[1] + " " + r[2]));
        }

        [Fact]
        public void API_time_group_edited_in_its_form_saves_the_shift_times_and_holiday_table()
        {
            TimeGroups();
            // Holiday table 0000000005 is added so the form's holiday combo has a value to pick.
            op.ExecuteNoQuery("INSERT INTO Holiday (Holiday_id,Holiday_Name,Holiday_Date,ModuleType) VALUES ('0000000005','Days','20300101','API')");
            using (Form f = (Form)Open("tsmTimeGroupAPI"))
            {
                f.Show();
                Application.DoEvents();
                // The form opens on the first time group, Office, showing section 1 starting at
                // 08:00.
                Assert.Equal("Office", Field<TextBox>(f, "txtTimeName").Text);
                Assert.Equal("08:00", Field<DateTimePicker>(f, "dtStart1").Value.ToString("HH:mm"));
                // shift 1 becomes 07:30-11:30 in the first row; a page change keeps it
                Field<DateTimePicker>(f, "dtStart1").Value = DateTime.Today.AddHours(7.5);
                // After btnShift_2 the first picker shows 13:00, the start of section 1's second
                // range.
                Field<DateTimePicker>(f, "dtEnd1").Value = DateTime.Today.AddHours(11.5);
                Field<Button>(f, "btnShift_2").PerformClick();
                Assert.Equal("13:00", Field<DateTimePicker>(f, "dtStart1").Value.ToString("HH:mm"));
                // shift 2 starts at 14:00 (third row), saved from the page shown
                Field<DateTimePicker>(f, "dtStart3").Value = DateTime.Today.AddHours(14);
                // The holiday table chosen here is saved by the same click as the times, onto
                // group 11.
                Field<ComboBox>(f, "cbHoliday").SelectedValue = "0000000005";
                Field<ToolStripButton>(f, "tsbSaveGroup").PerformClick();
                // both shown again after page changes
                Field<Button>(f, "btnShift_1").PerformClick();
                // After the save, page 1's dtStart5 shows the edited 07:30 and page 2's first
                // picker shows the edited 14:00.
                Assert.Equal("07:30", Field<DateTimePicker>(f, "dtStart5").Value.ToString("HH:mm"));
                Field<Button>(f, "btnShift_2").PerformClick();
                Assert.Equal("14:00", Field<DateTimePicker>(f, "dtStart1").Value.ToString("HH:mm"));
            }
            DataRow sec = op.ExecuteQuery("SELECT * FROM TimeSec WHERE TimeSec_Id=1 AND ModuleType='API'").Tables[0].Rows[0];
            // Section 1 now reads 0730-1130 and 1400-1700. The 17:00 end was never edited and is
            // kept.
            Assert.Equal(new[] { "0730", "1130", "1400", "1700" }, new[] { "TimeSecStart1", "timeSecEnd1", "TimeSecStart2", "timeSecEnd2" }.Select(c => sec[c].ToString()));
            Assert.Equal("0000000005", op.ExecuteScalar("SELECT Holiday_ID FROM TimeGroup WHERE TimeSecGP_Id=11 AND ModuleType='API'").ToString());
        }

        [Fact]
        public void API_make_up_date_entered_in_the_time_group_form_reaches_the_terminals_make_up_days()
        {
            // The year comes from the clock, so the dates fall in the current year.
            int year = DateTime.Now.Year;
            TimeGroups();
            op.ExecuteNoQuery("INSERT INTO Holiday (Holiday_id,Holiday_Name,Holiday_Date,ModuleType) VALUES ('0000000005','Days','" + year + "0213','API')");
            AddTerminal("T1", Login);
            using (Form f = (Form)Open("tsmTimeGroupAPI"))
            {
                f.Show();
                Application.DoEvents();
                // Tab 1 is the holiday tab, and the queue is pumped so its grid is filled before
                // Modify is clicked.
                Field<TabControl>(f, "tabControl1").SelectedIndex = 1;
                Application.DoEvents();
                Field<ToolStripButton>(f, "tsbModifyGroup").PerformClick();
                DataGridView days = Field<DataGridView>(f, "dgvHoliday");
                Assert.Equal(year + "0213", days.Rows[0].Cells["Holiday_Date"].Value.ToString());
                // The make-up date is typed as yyyyMMdd text into the first row, beside its
                // holiday date.
                days.Rows[0].Cells["Makeup_Date"].Value = year + "0207";
                Field<ToolStripButton>(f, "tsbSaveGroup").PerformClick();
            }
            using (ApiServer api = Api5500.Start("admin", "admin"))
            using (HAC990ApiClient client = new HAC990ApiClient("http://127.0.0.1:5500", Login))
            {
                // Only changes are downloaded; the terminal's make-up day and holiday are then
                // read back.
                Download(full: false);
                // the make-up date is worked as the holiday's weekday
                string weekday = new DateTime(year, 2, 13).DayOfWeek.ToString().ToUpper().Substring(0, 3);
                // Example: if the 13th of February is a Friday, the expected entry is the year
                // with -02-07 and FRI. DayOfWeek names are English, so the first three letters in
                // upper case give that form.
                Assert.Equal(new[] { year + "-02-07 " + weekday }, Api(() => client.GetMakeupDaysAll()).Data.MakeupDays.Single().MakeupDays.Select(d => d.Date + " " + d.Weekday));
                // The holiday itself is still sent as its own date, formatted yyyy-MM-dd.
                Assert.Equal(new[] { year + "-02-13" }, Api(() => client.GetHolidaysAll()).Data.Holidays.Single().Holidays);
            }
        }

        /// <summary>Types a row in the grid's new row as a user would: each cell edited and left, then Enter onto the next new row.</summary>
        static void TypeRow(DataGridView g, params string[] values)
        {
            // The row index is kept because editing the new row makes the grid add another new
            // row, which moves NewRowIndex.
            int row = g.NewRowIndex;
            for (int c = 0; c < values.Length; c++)
            {
                g.CurrentCell = g.Rows[row].Cells[c];
                // BeginEdit(false) opens the editor without selecting its text. A cell that cannot
                // be edited returns false and fails here.
                Assert.True(g.BeginEdit(false));
                g.EditingControl.Text = values[c];
                // EndEdit commits the typed text to the cell before moving on.
                g.EndEdit();
            }
            // Moving to the grid's current new row leaves the typed row, as Enter would. Values
            // fill columns from 0, so there must be no more values than columns.
            g.CurrentCell = g.Rows[g.NewRowIndex].Cells[0];
        }

        [Fact]
        public void API_time_group_tab_keeps_save_after_a_row_click_a_save_and_a_holiday_tab_visit()
        {
            TimeGroups();
            using (Form f = (Form)Open("tsmTimeGroupAPI"))
            {
                f.Show();
                Application.DoEvents();
                // Row 0 of dgvList is group 11 and row 1 is group 12, as the final ordered query
                // shows.
                DataGridView list = Field<DataGridView>(f, "dgvList");
                // Row 1 is renamed Late first, then row 0 Day; each rename is followed by a save
                // and a visit to the holiday tab and back.
                foreach (var edit in new[] { Tuple.Create(1, "Late"), Tuple.Create(0, "Day") })
                {
                    list.Rows[edit.Item1].Selected = true;
                    // The private CellClick handler is called through reflection with the row's
                    // index, as a click on the row's first cell would call it.
                    f.GetType().GetMethod("dgvList_CellClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, new object[] { list, new DataGridViewCellEventArgs(0, edit.Item1) });
                    Field<TextBox>(f, "txtTimeName").Text = edit.Item2;
                    Field<ToolStripButton>(f, "tsbSaveGroup").PerformClick();
                    Field<TabControl>(f, "tabControl1").SelectedIndex = 1;
                    Field<TabControl>(f, "tabControl1").SelectedIndex = 0;
                }
                // This is checked after the second round, so the save and the two tab switches
                // must leave the group tab's cancel button usable.
                Assert.True(Field<ToolStripButton>(f, "tsbCancelGroup").Enabled);
            }
            // Ordered by id, 11 then 12: both renames were saved to the groups they were made on.
            Assert.Equal(new[] { "Day", "Late" }, op.ExecuteQuery("SELECT TimeSecGpName FROM TimeGroup WHERE ModuleType='API' ORDER BY TimeSecGP_Id").Tables[0].Rows.Cast<DataRow>().Select(r => r[0].ToString()));
        }

        [Fact]
        public void API_time_group_make_up_combo_lists_the_holiday_tables_and_saves_the_chosen_one()
        {
            TimeGroups();
            // A second holiday table, 0000000006, gives the make-up combo an entry to choose.
            op.ExecuteNoQuery("INSERT INTO Holiday (Holiday_id,Holiday_Name,Holiday_Date,Makeup_Date,ModuleType) VALUES ('0000000006','Spring','20260216','20260221','API')");
            using (Form f = (Form)Open("tsmTimeGroupAPI"))
            {
                f.Show();
                Application.DoEvents();
                Field<ComboBox>(f, "cbMakeup").SelectedValue = "0000000006";
                Field<ToolStripButton>(f, "tsbSaveGroup").PerformClick();
            }
            // The choice is saved on group 11, the group the form opens on.
            Assert.Equal("0000000006", op.ExecuteScalar("SELECT Makeup_Id FROM TimeGroup WHERE TimeSecGP_Id=11 AND ModuleType='API'").ToString());
        }

        [Fact]
        public void API_holiday_table_added_and_modified_saves_the_typed_dates_and_refuses_a_bad_one()
        {
            // Collects the text of every message box the timer closes, in order.
            List<string> boxes = new List<string>();
            using (Form f = (Form)Open("tsmTimeGroupAPI"))
            using (System.Windows.Forms.Timer ok = new System.Windows.Forms.Timer { Interval = 50 })
            {
                // The WinForms timer ticks on the UI thread, even while a message box runs its own
                // modal loop, so it can read and close a box that a save opens.
                ok.Tick += (s, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(x => x.GetType().Name == "MessageBoxForm").ToArray())
                    {
                        // The box's text sits in a private field read by reflection. Setting
                        // DialogResult closes the modal box and returns OK to the code that opened
                        // it.
                        boxes.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                        box.DialogResult = DialogResult.OK;
                    }
                };
                ok.Start();
                f.Show();
                Application.DoEvents();
                // Tab 1 holds the holiday tables.
                Field<TabControl>(f, "tabControl1").SelectedIndex = 1;
                DataGridView days = Field<DataGridView>(f, "dgvHoliday");
                // Add starts a new table; its name and first row are typed before the save.
                Field<ToolStripButton>(f, "tsbAddGroup").PerformClick();
                Field<TextBox>(f, "txtHolidayName").Text = "New Year";
                // Dates are typed as yyyyMMdd: holiday 2026-01-01, make-up 2026-01-03.
                TypeRow(days, "20260101", "20260103");
                Field<ToolStripButton>(f, "tsbSaveGroup").PerformClick();
                Field<ToolStripButton>(f, "tsbModifyGroup").PerformClick();
                // A second row with a bad holiday date is typed into the modified table; the save
                // must be refused with one message.
                TypeRow(days, "2026x", "20260110");
                Field<ToolStripButton>(f, "tsbSaveGroup").PerformClick();
                // Exactly one box was shown: the STR_HDMS20_018 text from CommMsg, followed by a
                // colon and the bad value.
                Assert.Equal(new[] { CommMsg.GetText("HAMS", "", "STRING", "STR_HDMS20_018") + ":2026x" }, boxes);
                // The bad cell in the second row is corrected in the grid and saved again.
                days.Rows[1].Cells["Holiday_Date"].Value = "20260102";
                Field<ToolStripButton>(f, "tsbSaveGroup").PerformClick();
            }
            // Both rows belong to the one table, New Year, ordered by holiday date; the bad value
            // left no row.
            Assert.Equal(new[] { "New Year 20260101 20260103", "New Year 20260102 20260110" }, op.ExecuteQuery("SELECT Holiday_Name, Holiday_Date, Makeup_Date FROM Holiday WHERE ModuleType='API' ORDER BY Holiday_Date")
                .Tables[0].Rows.Cast<DataRow>().Select(r => r[0] + " " + r[1] + " " + r[2]));
        }

        [Fact]
        public void HAC990_full_then_changes_only_download_sends_the_users_week_tables_and_holidays()
        {
            int year = DateTime.Now.Year;
            TimeGroups();
            op.ExecuteNoQuery("INSERT INTO Holiday (Holiday_id,Holiday_Name,Holiday_Date,ModuleType) VALUES ('1','Days','" + year + "0101','API')");
            // Holiday table 1 has a dated holiday and one written without a year, which the
            // terminal reports as 9999-12-25.
            op.ExecuteNoQuery("INSERT INTO Holiday (Holiday_id,Holiday_Name,Holiday_Date,ModuleType) VALUES ('1','Days','1225','API')");
            // A make-up row with ModuleType API_Makeup; the terminal reports its date with weekday
            // SAT.
            op.ExecuteNoQuery("INSERT INTO Holiday (Holiday_id,Holiday_Name,Holiday_Date,Makeup_Date,ModuleType) VALUES ('2','Makeup','" + year + "0208','6','API_Makeup')");
            string device = AddTerminal("T1", Login);
            Employee("0000000001", "Amy", "00012345");
            Employee("0000000002", "Bob", "00012346");
            // Amy gets Office (11) and Bob gets Night (12) on the one terminal.
            Grant(device, "0000000001", 11);
            Grant(device, "0000000002", 12);

            using (ApiServer api = Api5500.Start("admin", "admin"))
            using (HAC990ApiClient client = new HAC990ApiClient("http://127.0.0.1:5500", Login))
            {
                Download(full: true);
                var week = Api(() => client.GetWeekTableALL()).Data.WeekTables;
                // Groups 11 and 12 arrive as week tables 1 and 2, carrying their names.
                Assert.Equal(new[] { "1:Office", "2:Night" }, week.Select(w => w.WeekId + ":" + w.Name));
                Assert.Equal(new[] { "08:00-12:00", "13:00-17:00" }, week[0].Schedules.Mon.Select(r => r.Start + "-" + r.End));
                Assert.Empty(week[0].Schedules.Sat);
                Assert.Equal(new[] { "00:00-23:59" }, week[0].Schedules.Hol.Select(r => r.Start + "-" + r.End));
                // The holiday without a year is sent with year 9999.
                Assert.Equal(new[] { year + "-01-01", "9999-12-25" }, Api(() => client.GetHolidaysAll()).Data.Holidays.Single().Holidays);
                Assert.Equal(new[] { year + "-02-08 SAT" }, Api(() => client.GetMakeupDaysAll()).Data.MakeupDays.Single().MakeupDays.Select(d => d.Date + " " + d.Weekday));
                var users = Api(() => client.GetUserALL()).Data.Users;
                // each user points at the week table of its group (11 Office, 12 Night) as the terminal numbers it
                Assert.Equal(new[] { "00012345 Amy week 1 E0000000001", "00012346 Bob week 2 E0000000002" },
                    users.OrderBy(u => u.CardId).Select(u => u.CardId + " " + u.Username + " week " + u.WeekId + " " + u.PersonId));
                // After the full download, Amy's AuthDevice row is flagged OK.
                Assert.Equal("OK", op.ExecuteScalar("SELECT DLFlag FROM AuthDevice WHERE Card_Id='00012345'").ToString());

                // changes only: Bob's right is gone, Carol's is new, Amy's is unchanged (not sent)
                op.ExecuteNoQuery("DELETE FROM AuthGroupDUMerge WHERE emp_id='0000000002'");
                Employee("0000000003", "Carol", "00012347");
                Grant(device, "0000000003", 11);
                // Amy's name is changed on the terminal itself. If it is still changed after the
                // next download, her unchanged right was not sent again.
                Api(() => client.UpdateUser(new HAC990APIClient.Users.mdUserRequest { Username = "Amy on the device" }, "00012345"));
                Download(full: false);
                users = Api(() => client.GetUserALL()).Data.Users;
                // Bob's card is gone from the terminal and Carol's has been added.
                Assert.Equal(new[] { "00012345 Amy on the device", "00012347 Carol" }, users.OrderBy(u => u.CardId).Select(u => u.CardId + " " + u.Username));
                // Bob's AuthDevice row is removed as well.
                Assert.Equal(0L, Convert.ToInt64(op.ExecuteScalar("SELECT COUNT(*) FROM AuthDevice WHERE Card_Id='00012346'")));
            }
        }

        [Fact]
        public void HAC990_week_tables_name_the_holiday_and_make_up_tables_the_download_sends()
        {
            TimeGroups();
            // Office has the holiday and make-up tables its form saved, Night none
            op.ExecuteNoQuery("UPDATE TimeGroup SET Holiday_ID='0000000005',Makeup_Id='0000000006' WHERE TimeSecGP_Id=11");
            // Night's holiday id '0' and empty make-up id give a week table that names neither.
            op.ExecuteNoQuery("UPDATE TimeGroup SET Holiday_ID='0',Makeup_Id='' WHERE TimeSecGP_Id=12");
            op.ExecuteNoQuery("INSERT INTO Holiday (Holiday_id,Holiday_Name,Holiday_Date,ModuleType) VALUES ('0000000005','Days','" + DateTime.Now.Year + "0101','API')");
            AddTerminal("T1", Login);
            using (ApiServer api = Api5500.Start("admin", "admin"))
            using (HAC990ApiClient client = new HAC990ApiClient("http://127.0.0.1:5500", Login))
            {
                Download(full: true);
                // The ids the terminal gives its one holiday table and one make-up table are read
                // back and expected in Office's week table.
                string holidays = Api(() => client.GetHolidaysAll()).Data.Holidays.Single().HolidayId;
                string makeup = Api(() => client.GetMakeupDaysAll()).Data.MakeupDays.Single().MakeupId;
                // Example: if the terminal names them h and m, Office reads 1:h:m and Night reads
                // 2:: with both ids empty.
                Assert.Equal(new[] { "1:" + holidays + ":" + makeup, "2::" },
                    Api(() => client.GetWeekTableALL()).Data.WeekTables.Select(w => w.WeekId + ":" + w.HolidayId + ":" + w.MakeupId));
            }
        }

        [Fact]
        public void HAC990_direct_download_as_025_starts_it_sends_only_the_named_terminals_changes()
        {
            TimeGroups();
            string t1 = AddTerminal("T1", Login);
            AddTerminal("T2", Login);
            Employee("0000000001", "Amy", "00012345");
            Grant(t1, "0000000001", 11);
            using (ApiServer api = Api5500.Start("admin", "admin"))
            using (HAC990ApiClient client = new HAC990ApiClient("http://127.0.0.1:5500", Login))
            using (Form host = new Form())
            {
                // Created directly, not through the menu, and started through doDirectDL before it
                // has a parent. sDLDeviceID names the one terminal to send.
                ucHAC990DownLoad uc = new ucHAC990DownLoad();
                bool finished = false;
                uc.finishjobok += () => finished = true;
                uc.sDLDeviceID = t1;
                uc.doDirectDL(true, true);
                // The parent form is shown after the start, and pumping then lets the download run
                // to its finish event.
                uc.Parent = host;
                host.Show();
                Pump(() => finished, 60);
                string[] log = Field<ListBox>(uc, "lbInfo").Items.Cast<object>().Select(o => o.ToString()).ToArray();
                // Both terminals share the server address, so the log, not the server, shows which
                // terminal was sent to.
                Assert.Contains(log, l => l.Contains("T1"));
                Assert.DoesNotContain(log, l => l.Contains("T2"));
                // Amy's right reached the terminal, but this download sent no week table.
                Assert.Equal(new[] { "00012345" }, Api(() => client.GetUserALL()).Data.Users.Select(u => u.CardId));
                Assert.Empty(Api(() => client.GetWeekTableALL()).Data.WeekTables);
            }
        }

        [Fact]
        public void HAC990_download_refused_login_is_logged_with_the_api_message_and_sends_nothing()
        {
            TimeGroups();
            // T1 saves a wrong password, so the server refuses its login.
            AddTerminal("T1", "{\"userID\":\"admin\",\"pwd\":\"wrong\"}");
            using (ApiServer api = Api5500.Start("admin", "admin"))
            using (HAC990ApiClient client = new HAC990ApiClient("http://127.0.0.1:5500", Login))
            {
                string[] log = Download(full: false);
                // The expected text is what clHAC990Msg makes of UnauthorizedAccessException's
                // default message.
                string refused = clHAC990Msg.GetHAC990ErrMsg(new UnauthorizedAccessException().Message);
                // The log line names T1 and ends with a colon and that text.
                Assert.Contains(log, l => l.Contains("T1") && l.EndsWith(":" + refused));
                // The test's own client logs in with the right password, so the empty list shows
                // the refused download wrote nothing.
                Assert.Empty(Api(() => client.GetWeekTableALL()).Data.WeekTables);
            }
        }
    }
}
