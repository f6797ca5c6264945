/*
 * Tests the LanmeLor elevator screens and downloads against a temporary database and a
 * DeviceStandIn device listening on a local port. Helpers insert controllers, relay boards and
 * floors straight into the tables. Call reaches private event handlers by reflection, so a test
 * can press buttons, and AnswerMessageBoxes closes the modal boxes those handlers raise. The
 * download tests write people, cards and ElevatorAuth rows and run the unattended download. They
 * then read each card back from the device through the same communication libraries the program
 * uses and compare its floor bytes.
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
using EvbeVex;
using LanmeLor;
using SDKLibrary;
using SDKLibrary.CommunicateTools;
using Xunit;

namespace Tests
{
    /// <summary>
    /// LanmeLor elevator control on the empty database the build makes (copied to a temp folder) and
    /// the device stand-in.
    /// </summary>
    public class ElevatorTests : TempDatabase
    {
        public ElevatorTests()
            : base("elv_", true)
        {
        }

        /// <summary>
        /// Invokes an instance method of any visibility by name and returns its result. GetMethod
        /// yields null for an unknown name, so a NullReferenceException follows, and it throws
        /// AmbiguousMatchException for an overloaded name. An exception thrown inside the method
        /// arrives wrapped in TargetInvocationException.
        /// </summary>
        private static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);
        }

        /// <summary>Runs act, closing each message box it opens.</summary>
        private static void AnswerMessageBoxes(Action act)
        {
            // A Windows Forms timer ticks through this thread's message loop, which a modal dialog
            // keeps pumping. The tick therefore runs while act is blocked inside the dialog.
            // Disposing the timer after act returns stops it.
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // The forms are copied to a list first because closing one removes it from
                    // Application.OpenForms during the enumeration. Each tick closes every modal
                    // form, so a handler that raises several boxes in turn has each one closed
                    // within about 100 ms.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                        f.Close();
                };
                timer.Start();
                act();
            }
        }

        /// <summary>
        /// Inserts one DeployDevice row at 127.0.0.1. Pass the controller's id as parent for a
        /// relay board and "" for a controller. The assertion fails the test unless exactly one row
        /// was inserted, for example when the id is a duplicate.
        /// </summary>
        private void Device(string id, string type, string name, int no, string parent, string port = "4660")
        {
            Assert.Equal(1, new DeployDevice
            {
                Deploydevice_id = id, Dep_deploydevice_id = parent, Devicetype_id = type, Deploydevicename = name, Deploydevice_no = no,
                Deploydevice_ip = "127.0.0.1", Deployconntype = "0", Ip_port = port, Isdelete = "1", Iselevator = "1", Sortno = 1
            }.DoInsert());
        }

        /// <summary>
        /// Adds an in-use floor for the given relay on a board. ElevatorRelayNo is the relay padded
        /// to ten digits, so relay 3 is stored as "0000000003"; the group form writes this padded
        /// value into AuthGroupDetail.
        /// </summary>
        private void Floor(string device, int relay, string name)
        {
            op.ExecuteNoQuery("insert into ElevatorRelay(DeployDevice_Id,ElevatorRelayNo,RelayNo,FloorName,IsUse) values(?,?,?,?,'1')",
                Operation.NewParameter("@d", device), Operation.NewParameter("@e", relay.ToString("D10")), Operation.NewParameter("@r", relay.ToString()), Operation.NewParameter("@f", name));
        }

        [Fact]
        public void An_elevator_group_grants_the_chosen_floors()
        {
            // One HDE-100 controller with one MCU0016 board under it, and three floors on relays 1
            // to 3 of that board.
            Device("0000000001", "HDE-100", "Lift A", 1, "");
            Device("0000000002", "MCU0016", "Lift A board", 3, "0000000001");
            Floor("0000000002", 1, "1F");
            Floor("0000000002", 2, "2F");
            Floor("0000000002", 3, "3F");
            op.ExecuteNoQuery("insert into AuthGroup(AuthGroupId,GroupName) values('5','Staff')");

            using (frmElevatorGroupSetUp f = new frmElevatorGroupSetUp())
            {
                f.Show();
                DataGridView floors = Field<DataGridView>(f, "dataGridView1");
                Assert.Equal(new[] { "1F", "2F", "3F" }, floors.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["dataGridViewTextBoxColumn2"].Value.ToString()).ToArray());
                // Ticking rows 0 and 2 picks 1F and 3F, which are relays 1 and 3.
                floors.Rows[0].Cells["SelELVFloor"].Value = "1";
                floors.Rows[2].Cells["SelELVFloor"].Value = "1";
                AnswerMessageBoxes(() => Call(f, "btnSetUp_Click", f, EventArgs.Empty));

                // Each granted floor becomes an AuthGroupDetail row holding the controller id and
                // the floor's padded relay number, so 1F and 3F give 0000000001 and 0000000003.
                DataTable granted = op.ExecuteQueryDataTable("select DeployDevice_Id,SuyDeployDevice from AuthGroupDetail where AuthGroupId='5' order by SuyDeployDevice");
                Assert.Equal(new[] { "0000000001/0000000001", "0000000001/0000000003" },
                    granted.Rows.Cast<DataRow>().Select(r => r[0] + "/" + r[1]).ToArray());
                // The form reads the group back with its two floors ticked.
                Assert.Equal(new[] { "1", "0", "1" }, floors.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["SelELVFloor"].Value.ToString()).ToArray());
            }
        }

        [Fact]
        public void An_elevator_group_opens_with_its_floors_ticked_when_only_HAC101s_are_set_up()
        {
            // Here the controller and its board are both HAC-101PE rows, and no HDE-100 exists.
            Device("0000000001", "HAC-101PE", "Lift E", 1, "");
            Device("0000000002", "HAC-101PE", "Lift E", 1, "0000000001");
            for (int relay = 1; relay <= 3; relay++)
                Floor("0000000002", relay, relay + "F");
            op.ExecuteNoQuery("insert into AuthGroup(AuthGroupId,GroupName) values('5','Staff')");
            // The detail row grants padded relay 2, so 2F alone must show ticked when the form
            // reads the group.
            op.ExecuteNoQuery("insert into AuthGroupDetail(AuthGroupDetailId,AuthGroupId,DeployDevice_Id,SuyDeployDevice) values(1,5,'0000000001','0000000002')");

            using (frmElevatorGroupSetUp f = new frmElevatorGroupSetUp())
            {
                f.Show();
                // The elevator combo holds its blank "all" entry alone (it lists HDE-100s).
                Assert.Equal(1, Field<ToolStripComboBox>(f, "tsbCBElv").Items.Count);
                Assert.Equal(new[] { "1F:0", "2F:1", "3F:0" }, Field<DataGridView>(f, "dataGridView1").Rows.Cast<DataGridViewRow>()
                    .Select(r => r.Cells["dataGridViewTextBoxColumn2"].Value + ":" + r.Cells["SelELVFloor"].Value).ToArray());
            }
        }

        [Fact]
        public void A_full_download_sends_each_cards_floors()
        {
            using (DeviceStandIn.Device device = new DeviceStandIn.Device())
            {
                // Start returns the ports the device listens on. The first one becomes the
                // controller's IP port, so both the download and the later reads reach this
                // device.
                int port = device.Start(0)[0];
                Device("0000000001", "HAC-101PE", "Lift B", 1, "", port.ToString());
                Device("0000000002", "MCU0016", "Lift B board 1", 1, "0000000001");
                Device("0000000003", "MCU0016", "Lift B board 2", 2, "0000000001");
                DownloadTwoPeople("'HAC-101PE'");

                // Each board covers 16 relays, or 2 bytes, one bit per relay from bit 0. Ann's
                // floors 1 and 3 set bits 0 and 2 of byte 0, giving 0x05. Her relay 18 is bit 17,
                // which is bit 1 of byte 2, giving 0x02. Bob's relay 16 is bit 15, which is bit 7
                // of byte 1, giving 0x80. Only the first three bytes are compared.
                Assert.Equal(new byte[] { 0x05, 0x00, 0x02 }, Floors(port, "1001").Take(3).ToArray());
                Assert.Equal(new byte[] { 0x00, 0x80, 0x00 }, Floors(port, "1002").Take(3).ToArray());
            }
        }

        /// <summary>
        /// Ann (card 1001) and Bob (card 1002) with their floors on the boards 0000000002 and
        /// 0000000003, then the unattended full download to the controllers of the given types.
        /// </summary>
        private void DownloadTwoPeople(string types)
        {
            // Each entry is an employee id (also used as the employee number), a name and a card
            // id. Each person gets an emp row, a card row and a Card_Emp link.
            foreach (string[] p in new[] { new[] { "E1", "Ann", "1001" }, new[] { "E2", "Bob", "1002" } })
            {
                op.ExecuteNoQuery("insert into emp(Emp_Id,Emp_No,Emp_CName,IsDelete) values(?,?,?,'1')", Operation.NewParameter("@e", p[0]), Operation.NewParameter("@n", p[0]), Operation.NewParameter("@c", p[1]));
                op.ExecuteNoQuery("insert into card(Card_Id,Card_Type,Card_Status,IsDelete) values(?,'1','1','1')", Operation.NewParameter("@c", p[2]));
                op.ExecuteNoQuery("insert into Card_Emp(Card_Id,Emp_Id,IsDelete) values(?,?,'1')", Operation.NewParameter("@c", p[2]), Operation.NewParameter("@e", p[0]));
            }
            // Ann: floors 1 and 3 of the first board, floor 2 of the second (relay 18);
            // Bob: floor 16 of the first board.
            foreach (string[] a in new[] { new[] { "E1", "0000000002", "1" }, new[] { "E1", "0000000002", "3" }, new[] { "E1", "0000000003", "2" }, new[] { "E2", "0000000002", "16" } })
                op.ExecuteNoQuery("insert into ElevatorAuth(EMP_ID,DeployDevice_Id,RelayNo,TimeGroup,IsAuth,Holiday_Id) values(?,?,?,'1','1','0')",
                    Operation.NewParameter("@e", a[0]), Operation.NewParameter("@d", a[1]), Operation.NewParameter("@r", a[2]));

            bool finished = false;
            using (ucElevatorAADownload uc = new ucElevatorAADownload())
            {
                // The flag can only become true if the control raises finishjobok while doDirectDL
                // runs, so a download that never raises it fails the assertion below.
                uc.finishjobok += () => finished = true;
                // The types arrive already quoted, as in "'HAC-101PE'".
                uc.doDirectDL(types, false, true);
            }
            Assert.True(finished);
        }

        [Fact]
        public void The_HDE100_download_sends_each_cards_floors()
        {
            using (DeviceStandIn.Device device = new DeviceStandIn.Device())
            {
                int port = device.Start(0)[0];
                Device("0000000001", "HDE-100", "Lift H", 1, "", port.ToString());
                Device("0000000002", "MCU0016", "MCU0016-3", 3, "0000000001");
                // These boards carry numbers 3 and 4 and are named after them.
                Device("0000000003", "MCU0016", "MCU0016-4", 4, "0000000001");
                DownloadTwoPeople("'HDE-100'");

                // The expected floors are the same as in the HAC-101 test. They fill the first
                // bytes, and the remainder of the eight bytes stays zero.
                Assert.Equal(new byte[] { 0x05, 0x00, 0x02, 0, 0, 0, 0, 0 }, HdeFloors(port, "1001"));
                Assert.Equal(new byte[] { 0x00, 0x80, 0, 0, 0, 0, 0, 0 }, HdeFloors(port, "1002"));
            }
        }

        /// <summary>The 8 floor bytes of a card as the HDE-100 stand-in holds it, asked through the HDE-960 single query.</summary>
        private static byte[] HdeFloors(int port, string cardId)
        {
            byte[] reply = new byte[64];
            int len = 0;
            // SingleQueryCard must return 0. It is called for node 1 with a 3000 timeout, and it
            // fills reply and sets len.
            Assert.Equal(0, CHDE960_DLL.SingleQueryCard("127.0.0.1", port, 1, cardId, reply, ref len, 3000));
            Assert.Equal(23, len);
            // The floors are the last 8 bytes of the 23-byte reply: offset 15 plus 8 is 23.
            return reply.Skip(15).Take(8).ToArray();
        }

        /// <summary>The floor bits of a card as the stand-in holds it (its item 13, the card control options).</summary>
        private static byte[] Floors(int port, string cardId)
        {
            // Addresses the device on the local port as node 1. AddressExt carries the port as
            // text.
            clDeviceCommunicationInfo info = new clDeviceCommunicationInfo { Address = "127.0.0.1", AddressExt = port.ToString(), Nodeid = 1 };
            LinkDeviceCommand lnk = new LinkDeviceCommand();
            uint handle = 0;
            // Opening must return 0. The handle it fills in is stored in info.CommHandle, where
            // doUniCommnad picks it up.
            Assert.Equal(0, lnk.doOpenChannel(info.Address, info.AddressExt, ref handle));
            info.CommHandle = handle;
            byte[] key = new byte[16];
            NormalCard card = new NormalCard { CardID = cardId };
            // The READCARD key is the 16-byte card number that NormalCard builds from the card id.
            Array.Copy(card.bUniCardId, key, 16);
            byte[] reply = new byte[1024];
            int len = 0, err = 0;
            try
            {
                Assert.Equal(0, lnk.doUniCommnad(info, UniCommandList.Cmd.READCARD, key, 16, reply, ref len, ref err));
            }
            finally
            {
                // Closing in finally releases the channel even when the read assertion fails.
                lnk.doCloseChannel(handle);
            }
            // status, count, then the card: 16-byte number, item count, items (tag, length 2, value)
            Assert.Equal(1, reply[1]);
            // The card starts at offset 2. Its number fills 16 bytes, its item count sits at
            // offset 18, and the first item starts at offset 19.
            int at = 2 + 17;
            for (int i = 0; i < reply[2 + 16]; i++)
            {
                // The length is little-endian. Bytes 0x03 0x00 give n = 3, so an item at 19 has
                // its value at 22 to 24, and the next tag is at 25.
                int n = reply[at + 1] | reply[at + 2] << 8;
                if (reply[at] == 13) return reply.Skip(at + 3).Take(n).ToArray();
                at += 3 + n;
            }
            // Reached only when none of the card's items has tag 13.
            throw new Xunit.Sdk.XunitException("card " + cardId + " has no floors");
        }

        [Fact]
        public void The_set_up_control_saves_a_controller_and_its_floors_and_loads_them_back()
        {
            using (ucHAC101ElevatorDeviceSetUp uc = new ucHAC101ElevatorDeviceSetUp())
            {
                // CreateControl creates the handle, and with it raises the user control's Load
                // event, without showing the control.
                uc.CreateControl();
                // The first controller, from the new-device dialog while the tree is still empty.
                using (Timer timer = new Timer { Interval = 100 })
                {
                    // tsbNewDevice_Click blocks while the device dialog is open. The timer
                    // therefore fills the visible dialog's fields and clicks OK from inside that
                    // wait.
                    timer.Tick += (s, e) =>
                    {
                        foreach (ClassLibraryGroup.DeviceProfiles.frmDeviceProfile f in Application.OpenForms.OfType<ClassLibraryGroup.DeviceProfiles.frmDeviceProfile>().Where(f => f.Visible).ToList())
                        {
                            Field<TextBox>(f, "txtDeployDeviceName").Text = "Lift C";
                            Field<NumericUpDown>(f, "nudDeployDevice_No").Value = 2;
                            Field<TextBox>(f, "txtDeployDevice_IP").Text = "127.0.0.1";
                            Field<TextBox>(f, "txtAddressExt").Text = "4660";
                            Field<Button>(f, "btnOK").PerformClick();
                        }
                    };
                    timer.Start();
                    Call(uc, "tsbNewDevice_Click", uc, EventArgs.Empty);
                }
                // In an empty table the first controller gets the id 0000000001.
                Assert.Equal("0000000001", Field<TextBox>(uc, "txtDeployDeviceId").Text);
                TreeView tree = Field<TreeView>(uc, "tvwOSL9603");
                Assert.Equal(new[] { "Lift C" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
                tree.SelectedNode = tree.Nodes[0];

                DataGridView grid = Field<DataGridView>(uc, "dgvFloorControl");
                // One row per relay, 96 rows in all.
                Assert.Equal(96, grid.Rows.Count);
                // Row index i is relay i + 1, so rows 0 and 4 are relays 1 and 5. Only Gym gets
                // holiday control.
                grid["iFloorName", 0].Value = "Lobby";
                grid["IsUse", 0].Value = "1";
                grid["iFloorName", 4].Value = "Gym";
                grid["IsUse", 4].Value = "1";
                grid["IsHolidayControl", 4].Value = "1";
                AnswerMessageBoxes(() => Call(uc, "tsbSave_Click", uc, EventArgs.Empty));
            }
            // The save puts the floors on the board it created under the controller, id
            // 0000000002. Ordering by name descending puts Lobby before Gym.
            Assert.Equal(new[] { "1:Lobby", "5:Gym" }, op.ExecuteQueryDataTable("select RelayNo,FloorName from ElevatorRelay where DeployDevice_Id='0000000002' and IsUse='1' order by FloorName desc")
                .Rows.Cast<DataRow>().Select(r => r[0] + ":" + r[1]).ToArray());

            // A fresh control reads everything back from the database.
            using (ucHAC101ElevatorDeviceSetUp uc = new ucHAC101ElevatorDeviceSetUp())
            {
                uc.CreateControl();
                TreeView tree = Field<TreeView>(uc, "tvwOSL9603");
                tree.SelectedNode = tree.Nodes[0];
                Assert.Equal("Lift C", Field<TextBox>(uc, "txtDeployDeviceName").Text);
                // The saved port appears in textBox2 of the connection-type control.
                Assert.Equal("4660", Field<ClassLibraryGroup.DraromexUC.ucConnType>(uc, "ucConnType1").textBox2.Text);
                DataGridView grid = Field<DataGridView>(uc, "dgvFloorControl");
                Assert.Equal(new object[] { "Lobby", "1", "0" }, new[] { grid["iFloorName", 0].Value, grid["IsUse", 0].Value, grid["IsHolidayControl", 0].Value });
                Assert.Equal(new object[] { "Gym", "1", "1" }, new[] { grid["iFloorName", 4].Value, grid["IsUse", 4].Value, grid["IsHolidayControl", 4].Value });
                // An unsaved row shows its relay number as its name (relay 2 for row 1) and is not
                // in use.
                Assert.Equal(new object[] { "2", "0" }, new[] { grid["iFloorName", 1].Value, grid["IsUse", 1].Value });
            }
        }

        [Fact]
        public void The_set_up_control_ignores_the_PC_time_button_while_no_controller_is_set_up()
        {
            using (ucHAC101ElevatorDeviceSetUp uc = new ucHAC101ElevatorDeviceSetUp())
            {
                uc.CreateControl();
                Assert.Empty(Field<TreeView>(uc, "tvwOSL9603").Nodes);
                // With an empty tree the handler must return without throwing; an exception would
                // surface from Call and fail the test.
                Call(uc, "btnPcDateTime_Click", uc, EventArgs.Empty);
            }
        }

        [Fact]
        public void The_set_up_control_sets_the_time_then_gets_it_back()
        {
            using (DeviceStandIn.Device device = new DeviceStandIn.Device())
            {
                int port = device.Start(0)[0];
                // The controller points at the device's port, so the set and the get below reach
                // it.
                Device("0000000001", "HAC-101PE", "Lift D", 1, "", port.ToString());
                using (ucHAC101ElevatorDeviceSetUp uc = new ucHAC101ElevatorDeviceSetUp())
                {
                    uc.CreateControl();
                    TreeView tree = Field<TreeView>(uc, "tvwOSL9603");
                    tree.SelectedNode = tree.Nodes[0];
                    DateTime when = new DateTime(2026, 3, 5, 8, 15, 30);
                    Field<DateTimePicker>(uc, "dateTimePicker1").Value = when;
                    // Sends the picker's time to the controller shown in the tree, closing any
                    // boxes the handler raises.
                    AnswerMessageBoxes(() => Call(uc, "btnMyDateTime_Click", uc, EventArgs.Empty));

                    // The control's own get: GET_DATETIME on the controller it shows.
                    clDeviceCommunicationInfo info = Field<clDeviceCommunicationInfo>(uc, "clDeviceInfo");
                    // The check reuses the control's own communication info, channel object and
                    // decoder, so it reads the controller the control addresses.
                    LinkDeviceCommand lnk = Field<LinkDeviceCommand>(uc, "lnkComm");
                    uint handle = 0;
                    Assert.Equal(0, lnk.doOpenChannel(info.Address, info.AddressExt, ref handle));
                    info.CommHandle = handle;
                    byte[] reply = new byte[256];
                    int len = 0, err = 0;
                    DateTime got = DateTime.MinValue;
                    // GET_DATETIME is sent with a one-byte zero payload.
                    Assert.Equal(0, lnk.doUniCommnad(info, UniCommandList.Cmd.GET_DATETIME, new byte[1], 1, reply, ref len, ref err));
                    lnk.doCloseChannel(handle);
                    // doGET_DATETIME2003 decodes the reply into got and must report success. The
                    // time must then match to the second.
                    Assert.True(Field<clUniDevice>(uc, "obj").doGET_DATETIME2003(reply, ref got, ref err));
                    Assert.Equal(when, got);
                }
            }
        }
    }
}
