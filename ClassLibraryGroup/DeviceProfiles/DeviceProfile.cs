using System;

namespace ClassLibraryGroup.DeviceProfiles
{
    /// <summary>
    /// 設備資料: one controller as the device tree and the settings screens see it, taken from its
    /// DeployDevice row (Objid is DeployDevice_Id). The IAddToDatabase classes fill it from the
    /// table and write it back according to Action.
    /// </summary>
    public class DeviceProfile
    {
        public string Objid { get; set; } = string.Empty;
        public string Deploydevicename { get; set; } = string.Empty;
        public string Devicetype_id { get; set; } = string.Empty;
        public int Deploydevice_no { get; set; }
        /// <summary>"0" = TCP/IP, "1" = COM port.</summary>
        public string Deployconntype { get; set; } = "0";
        /// <summary>The IP address, or the COM port name when Deployconntype is "1".</summary>
        public string Deploydevice_ip { get; set; } = string.Empty;
        public string Ip_port { get; set; } = string.Empty;
        public string Baudrate { get; set; } = string.Empty;
        public string Loginuser { get; set; } = string.Empty;
        public string Loginpassword { get; set; } = string.Empty;
        /// <summary>What SaveControllerToDB does with this device.</summary>
        public TreeAction Action { get; set; } = TreeAction.NoAction;
        /// <summary>Filter of the device types frmDeviceProfile offers (on the CustomDevice table).</summary>
        public string Sqlwhere { get; set; } = string.Empty;

        /// <summary>Channel address: the IP address or the COM port.</summary>
        public string Address
        {
            get { return Deploydevice_ip; }
        }

        /// <summary>Channel extension: the IP port for TCP ("0"), else the baud rate.</summary>
        public string AddressExt
        {
            get { return Deployconntype == "0" ? Ip_port : Baudrate; }
        }
    }

    /// <summary>
    /// What is still to be done with a tree node's device in the database.
    /// </summary>
    public enum TreeAction
    {
        NoAction,
        Insert,
        Modify,
        Delete
    }
}
