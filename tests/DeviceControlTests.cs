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
    /// 024's device settings controls through their own handlers, on the database the build makes
    /// (copied to a temp folder) and against the TCP device stand-in on 127.0.0.1.
    /// </summary>
    public class DeviceControlTests : IDisposable
    {
        private readonly Dictionary<FieldInfo, object> saved;
        private readonly string dir;
        private readonly Operation op;
        private readonly DeviceStandIn.Device device = new DeviceStandIn.Device();
        private readonly int port;

        public DeviceControlTests()
        {
            saved = typeof(clHAMSConnection).GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static)
                .ToDictionary(f => f, f => f.GetValue(null));
            dir = Path.Combine(Path.GetTempPath(), "dct_" + Guid.NewGuid().ToString("N")) + "/";
            Directory.CreateDirectory(dir);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "HAMS.mdb"), dir + "HAMS.mdb");
            clHAMSConnection.HamsPath = dir;
            clHAMSConnection.DbPass = "";
            op = new Operation();
            port = device.Start(0)[0];
            // as the host does before it shows a device's screen
            MultiLanguage.HDLanguageResource.XmlHashtable = MultiLanguage.HDLanguageResource.ReadResource("Forms", "UI") ?? new System.Collections.Hashtable();
        }

        public void Dispose()
        {
            device.Dispose();
            foreach (var kv in saved) kv.Key.SetValue(null, kv.Value);
            Directory.Delete(dir, true);
        }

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

        private static ucHAC4200N Hac(TreeNodeDeviceProfile tn)
        {
            ucHAC4200N uc = new ucHAC4200N();
            uc.DeviceProfile = tn;
            uc.BytesDataInput(tn);
            Invoke(uc, "ucRac4600_Load");
            return uc;
        }

        private static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>Runs a handler of the control, closing each message box it opens; gives the boxes' texts.</summary>
        private static List<string> Invoke(object o, string handler)
        {
            List<string> texts = new List<string>();
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        FieldInfo fi = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        texts.Add(fi != null ? (string)fi.GetValue(f) : f.Text);
                        f.Close();
                    }
                };
                timer.Start();
                o.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance)
                    .Invoke(o, new object[] { null, EventArgs.Empty });
            }
            return texts;
        }

        [Fact]
        public void HAC4200N_sets_the_chosen_time_and_reads_it_back()
        {
            ucHAC4200N uc = Hac(Controller("HAC-4200N", port));
            Field<DateTimePicker>(uc, "dateTimePicker1").Value = new DateTime(2024, 3, 5, 6, 7, 8);
            Invoke(uc, "btnMyDateTime_Click_1");
            Invoke(uc, "btnDateTime_Click");
            Assert.Equal("2024/03/05 06:07:08", Field<Label>(uc, "lblTDateTime").Text);
        }

        [Fact]
        public void RAC510_reports_a_refused_connection_when_reading_the_time()
        {
            System.Net.Sockets.TcpListener l = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            l.Start();
            int closed = ((System.Net.IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            ucRAC510 uc = new ucRAC510();
            uc.BytesDataInput(Controller("RAC-510", closed));
            List<string> shown = Invoke(uc, "btnGetDateTime_Click");
            Assert.Single(shown);
            Assert.StartsWith("Error Code of Get Time, ", shown[0]);
            Assert.NotEqual("Error Code of Get Time, 0", shown[0]);
        }
    }
}
