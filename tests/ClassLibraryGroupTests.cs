using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BusinessObjectAccess;
using ClassLibraryGroup;
using ClassLibraryGroup.AuthDownload;
using ClassLibraryGroup.AuthDownload.RAC340;
using ClassLibraryGroup.DeviceProfiles;
using ClassLibraryGroup.TreeNodes;
using CommLibrary;
using EvbeVex;
using SDKLibrary;
using Xunit;

namespace Tests
{
    /// <summary>
    /// ClassLibraryGroup's device tree and device rows on the empty database the build makes,
    /// copied to a temp folder that clHAMSConnection points at.
    /// </summary>
    public class ClassLibraryGroupTests : TempDatabase
    {
        public ClassLibraryGroupTests()
            : base("clg_", false)
        {
        }

        private static DeployDevice Row(string id, string type, string name, int sortNo, string parent = "")
        {
            DeployDevice dd = new DeployDevice
            {
                Deploydevice_id = id, Dep_deploydevice_id = parent, Devicetype_id = type, Deploydevicename = name,
                Deploydevice_no = 1, Deploydevice_ip = "127.0.0.1", Deployconntype = "0", Ip_port = "4660", Isdelete = "1", Sortno = sortNo
            };
            // DoInsert returns the rows written, so a failed insert stops the test here rather
            // than in a later assert.
            Assert.Equal(1, dd.DoInsert());
            return dd;
        }

        private static TreeNodeDeviceProfile Select(TreeView tv, DeviceProfile dp)
        {
            // Each save goes through a tree that holds only this node, set as the selected one.
            tv.Nodes.Clear();
            TreeNodeDeviceProfile tn = AddToTreeNode.AddDeviceProfile2TreeNode(tv, dp);
            tv.SelectedNode = tn;
            return tn;
        }

        [Fact]
        public void Device_tree_lists_the_familys_controllers_from_DeployDevice_in_sort_order()
        {
            // The sort numbers are out of order, there is a child row under Gate A, and there is a
            // row of another device type, so only Gate A (sort 1) and then Gate B (sort 2) may
            // appear at the top.
            Row("0000000001", "HTA-860", "Gate B", 2);
            Row("0000000002", "HTA-860", "Gate A", 1);
            Row("0000000003", "HTA-860", "Gate A reader", 1, "0000000002");
            Row("0000000004", "HAC-4200N", "Lobby", 1);

            TreeView tv = new TreeView();
            new CAdd2Db_HTA().LoadControllerFromDB(tv);

            Assert.Equal(new[] { "Gate A", "Gate B" }, tv.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
            DeviceProfile dp = ((TreeNodeDeviceProfile)tv.Nodes[0]).DeviceProfile;
            Assert.Equal("0000000002", dp.Objid);
            Assert.Equal("127.0.0.1", dp.Address);
            Assert.Equal("4660", dp.AddressExt);
            Assert.Equal(TreeAction.NoAction, dp.Action);
        }

        [Fact]
        public void DeviceProfile_inserted_modified_and_deleted_through_the_tree_loads_back_as_saved()
        {
            CAdd2Db_HTA db = new CAdd2Db_HTA();
            TreeView tv = new TreeView();
            DeviceProfile dp = new DeviceProfile
            {
                Deploydevicename = "Front", Devicetype_id = "HTA-860", Deploydevice_no = 3,
                Deployconntype = "1", Deploydevice_ip = "COM1", Baudrate = "9600", Action = TreeAction.Insert
            };
            Select(tv, dp);
            db.SaveControllerToDB(tv);
            // The insert gives the row a ten-character id, the same width as the ids Row uses.
            Assert.Equal(10, dp.Objid.Length);

            TreeView loaded = new TreeView();
            db.LoadControllerFromDB(loaded);
            DeviceProfile back = ((TreeNodeDeviceProfile)loaded.Nodes.Cast<TreeNode>().Single()).DeviceProfile;
            // The saved Deploydevice_ip and Baudrate come back as Address and AddressExt.
            Assert.Equal(new object[] { dp.Objid, "Front", "HTA-860", 3, "1", "COM1", "9600" },
                new object[] { back.Objid, back.Deploydevicename, back.Devicetype_id, back.Deploydevice_no, back.Deployconntype, back.Address, back.AddressExt });

            // a modify keeps the EE blocks the settings screens stored
            new Operation().ExecuteNoQuery("UPDATE DeployDevice SET EEBell='0102' WHERE DeployDevice_Id='" + dp.Objid + "'");
            back.Deploydevicename = "Front door";
            back.Action = TreeAction.Modify;
            Select(loaded, back);
            db.SaveControllerToDB(loaded);
            // The stored text '0102' reads back as two bytes, 0x01 and 0x02.
            Assert.Equal(new byte[] { 1, 2 }, db.GetEE_Bell(back));
            db.LoadControllerFromDB(loaded);
            // The tree is not cleared before this load, so the check takes the last node.
            Assert.Equal("Front door", loaded.Nodes.Cast<TreeNode>().Last().Text);

            back.Action = TreeAction.Delete;
            Select(loaded, back);
            db.SaveControllerToDB(loaded);
            // Clearing first means an empty tree shows the deleted row is gone, not that stale
            // nodes were kept.
            loaded.Nodes.Clear();
            db.LoadControllerFromDB(loaded);
            Assert.Empty(loaded.Nodes);
        }

        [Fact]
        public void HAC4200N_parameters_and_reader_door_texts_load_back_as_saved()
        {
            Row("0000000001", "HAC-4200N", "Lobby", 1);
            DeviceProfile dp = new DeviceProfile { Objid = "0000000001" };
            TreeNodeDeviceProfile tn = new TreeNodeDeviceProfile(dp);

            AddToDatabase4200N save = new AddToDatabase4200N();
            save.StringList = new List<string> { "01:door one", "02:door two" };
            // The second save has a changed first text and a block one byte shorter, so the load
            // must return the second save whole, not a mix of the two.
            save.SaveParameterToDB(tn, new byte[] { 0xA5, 0x00, 0x7F });
            save.StringList = new List<string> { "01:door 1", "02:door two" };
            save.SaveParameterToDB(tn, new byte[] { 0xA5, 0x01 });

            AddToDatabase4200N load = new AddToDatabase4200N();
            byte[] data = new byte[512];
            // A 512-byte buffer goes in and comes back replaced by the two stored bytes.
            load.LoadParameterFromDB(tn, ref data);
            Assert.Equal(new byte[] { 0xA5, 0x01 }, data);
            // a text for each of the screen's four doors: the two saved, two not in use
            Assert.Equal(new[] { "01:door 1", "02:door two", "", "" }, load.StringList);
            // one reader row per door, in-readers 1 and 3
            Assert.Equal(2L, Convert.ToInt64(new Operation().ExecuteScalar("SELECT COUNT(*) FROM DeployDevice WHERE Dep_DeployDevice_Id='0000000001' AND DeployDevice_No IN (1,3)")));
        }

        [Fact]
        public void Device_time_is_the_pc_time_shifted_by_the_devices_stored_hours()
        {
            DeployDevice dd = Row("0000000001", "HAC-100", "Door", 1);
            new Operation().ExecuteNoQuery("UPDATE DeployDevice SET EETimeZone='-5' WHERE DeployDevice_Id='0000000001'");

            // An id with no row gives 0 hours.
            Assert.Equal(-5, clGetDeviceAdjustHour.doGetHour("0000000001"));
            Assert.Equal(0, clGetDeviceAdjustHour.doGetHour("0000000009"));
            TimeSpan shift = clGetDateTime.doGet(-5) - DateTime.Now;
            // The 0.01-hour margin (36 s) covers the time between this Now and the one inside
            // doGet.
            Assert.InRange(shift.TotalHours, -5.01, -4.99);
        }
    
        private static void Grant(string emp, string card, string device, string doorSerial, string timeSecEx)
        {
            Operation op = new Operation();
            // The employee is inserted only once, so the same employee can be granted more doors;
            // its PIN is 1234.
            if (Convert.ToInt32(op.ExecuteScalar("SELECT COUNT(*) FROM Emp WHERE Emp_Id='" + emp + "'")) == 0)
                op.ExecuteNoQuery("INSERT INTO Emp (Emp_Id,Emp_No,Emp_CName,IsDelete,Emp_Password,Door_IsHoliday,Door_IsTimeZone,Emp_BuildDate,Emp_LeaveDate) VALUES ('" + emp + "','N" + emp + "','P" + emp + "','1','1234','0','1','20240101','20301231')");
            op.ExecuteNoQuery("INSERT INTO Card (Card_Id,Card_Type,Card_Status,IsDelete) VALUES ('" + card + "','1','1','1')");
            op.ExecuteNoQuery("INSERT INTO Card_Emp (Card_Id,Emp_Id,IsDelete) VALUES ('" + card + "','" + emp + "','1')");
            op.ExecuteNoQuery("INSERT INTO AuthGroupDUMerge (DeployDevice_Id,DoorSerial,Emp_Id,TimeSecGP_Id,TimeSecEx) VALUES ('" + device + "','" + doorSerial + "','" + emp + "',1,'" + timeSecEx + "')");
        }

        [Fact]
        public void Device_authority_gives_the_granted_cards_in_full_and_then_only_the_changes()
        {
            // E1 and E2 are on doors 1 and 3 of device 1, and E3 is on another device. The first
            // field of TimeSecEx is the time index that the assertions expect.
            Grant("E1", "1001", "0000000001", "1", "2,-1,-1,-1,-1,-1,-1,-1");
            Grant("E2", "1002", "0000000001", "3", "0,-1,-1,-1,-1,-1,-1,-1");
            Grant("E3", "1003", "0000000002", "1", "0,-1,-1,-1,-1,-1,-1,-1");
            // a card that is no longer in use is not granted
            Grant("E4", "1004", "0000000001", "1", "0,-1,-1,-1,-1,-1,-1,-1");
            new Operation().ExecuteNoQuery("UPDATE Card SET Card_Status='0' WHERE Card_Id='1004'");

            clGetDeviceAuthInfo auth = new clGetDeviceAuthInfo { SDeviceType = "HAC-100" };
            // The full list holds only cards granted on this device and in use: 1003 belongs to
            // the other device, and 1004 has Card_Status 0.
            var full = auth.doGetDeviceAuth("0000000001", true, 1, 0);
            Assert.Equal(new[] { "1001", "1002" }, full.Select(c => c.CardID).OrderBy(c => c).ToArray());
            Assert.Equal(2, full.Single(c => c.CardID == "1001").timeIndex);
            Assert.Equal("1234", full.Single(c => c.CardID == "1001").Password);   // door 1 asks for the PIN
            Assert.Equal("", full.Single(c => c.CardID == "1002").Password);
            Assert.All(full, c => Assert.False(c.DeleteOnly));

            // nothing changed: nothing to send
            Assert.Empty(auth.doGetDeviceAuth("0000000001", false, 1, 0));

            // E2 loses the door, E3 gets it, E1's time slot changes
            Operation op = new Operation();
            op.ExecuteNoQuery("DELETE FROM AuthGroupDUMerge WHERE Emp_Id='E2'");
            op.ExecuteNoQuery("INSERT INTO AuthGroupDUMerge (DeployDevice_Id,DoorSerial,Emp_Id,TimeSecGP_Id,TimeSecEx) VALUES ('0000000001','1','E3',1,'0,-1,-1,-1,-1,-1,-1,-1')");
            op.ExecuteNoQuery("UPDATE AuthGroupDUMerge SET TimeSecEx='5,-1,-1,-1,-1,-1,-1,-1' WHERE Emp_Id='E1'");
            var diff = auth.doGetDeviceAuth("0000000001", false, 1, 0);
            // A card that lost its grant comes back as delete-only, while a new grant and a
            // changed time slot come back as full entries.
            Assert.Equal(new[] { "1002" }, diff.Where(c => c.DeleteOnly).Select(c => c.CardID).ToArray());
            Assert.Equal(new[] { "1001", "1003" }, diff.Where(c => !c.DeleteOnly).Select(c => c.CardID).OrderBy(c => c).ToArray());
            Assert.Equal(5, diff.Single(c => c.CardID == "1001").timeIndex);
        }

        [Fact]
        public void Elevator_authority_numbers_each_boards_relays_on_from_the_boards_before()
        {
            Row("0000000001", "HDE-200", "Lift", 1);
            Row("0000000002", "MCU0008", "Board 1", 1, "0000000001");
            Row("0000000003", "MCU0016", "Board 2", 2, "0000000001");
            Operation op = new Operation();
            op.ExecuteNoQuery("UPDATE DeployDevice SET DeployDevice_No=3 WHERE DeployDevice_Id='0000000002'");
            op.ExecuteNoQuery("UPDATE DeployDevice SET DeployDevice_No=4 WHERE DeployDevice_Id='0000000003'");
            // The door grant goes to no device here; this test only needs the employee and card
            // rows.
            Grant("E1", "2001", "-", "1", "");
            op.ExecuteNoQuery("INSERT INTO ElevatorAuth (EMP_ID,DeployDevice_Id,RelayNo,TimeGroup,IsAuth,Holiday_Id) VALUES ('E1','0000000002','2','3','1','0')");
            op.ExecuteNoQuery("INSERT INTO ElevatorAuth (EMP_ID,DeployDevice_Id,RelayNo,TimeGroup,IsAuth,Holiday_Id) VALUES ('E1','0000000003','1','3','1','0')");

            var cards = new clGetELDeviceAuthInfo().doGetDeviceAuth("0000000001", true);
            var card = Assert.Single(cards);
            Assert.Equal("2001", card.CardID);
            // TimeGroup '3' becomes the time index.
            Assert.Equal(3, card.timeIndex);
            // relay 2 of the 8-relay board, relay 1 of the next board = relay 9
            Assert.Equal(new byte[] { 0x02, 0x01, 0, 0, 0, 0, 0, 0 }, card.ElvAuth);
        }

        private static int CardsOnDevice(int port)
        {
            clDeviceCommunicationInfo info = new clDeviceCommunicationInfo { Address = "127.0.0.1", AddressExt = port.ToString(), Nodeid = 1 };
            byte[] data = null;
            // Starting at -1 makes an out value that was never set fail the count.
            int cards = -1, swips = -1, e = 0;
            Assert.True(new clUniDeviceCommand().doGET_TOTAL2200(info, ref data, ref e));
            Assert.True(new clUniRAC510().doGET_TOTAL2200(data, ref cards, ref swips, ref e));
            return cards;
        }

        [Fact]
        public void Download_sends_the_granted_cards_to_the_device_then_deletes_the_one_no_longer_granted()
        {
            using (DeviceStandIn.Device device = new DeviceStandIn.Device())
            {
                int port = device.Start(0)[0];
                Row("0000000001", "HAC-510PE", "Door", 1);
                Operation op = new Operation();
                op.ExecuteNoQuery("UPDATE DeployDevice SET IP_Port='" + port + "' WHERE DeployDevice_Id='0000000001'");
                Grant("E1", "1001", "0000000001", "1", "0,-1,-1,-1,-1,-1,-1,-1");
                Grant("E2", "1002", "0000000001", "1", "0,-1,-1,-1,-1,-1,-1,-1");

                uc340AuthDownload uc = new uc340AuthDownload();
                uc.doDirectDL(false, false);
                uc.DoDownload();
                Assert.Equal(2, CardsOnDevice(port));
                // Each card sent leaves an AuthDevice row flagged OK.
                Assert.Equal(2L, Convert.ToInt64(op.ExecuteScalar("SELECT COUNT(*) FROM AuthDevice WHERE DeployDevice_Id='0000000001' AND DLFlag='OK'")));

                op.ExecuteNoQuery("DELETE FROM AuthGroupDUMerge WHERE Emp_Id='E2'");
                uc.doDirectDL(true, false);
                uc.DoDownload();
                // After E2's grant is gone, the second download removes its card from the device
                // and its AuthDevice row, leaving only 1001.
                Assert.Equal(1, CardsOnDevice(port));
                Assert.Equal("1001", op.ExecuteScalar("SELECT Card_Id FROM AuthDevice WHERE DeployDevice_Id='0000000001'").ToString());
                Assert.Equal(1L, Convert.ToInt64(op.ExecuteScalar("SELECT COUNT(*) FROM AuthDevice")));
            }
        }

        [Fact]
        public void Working_box_closes_itself_after_its_time()
        {
            var sw = System.Diagnostics.Stopwatch.StartNew();
            using (var f = new ClassLibraryGroup.Forms.frmWorking("busy", 300))
                Assert.Equal(DialogResult.OK, f.ShowDialog());
            // The box must close on its own with OK; at least 250 ms allows for timer coarseness
            // against the 300 given, and 10 s allows for a slow machine.
            Assert.InRange(sw.ElapsedMilliseconds, 250, 10000);
        }
    }
}
