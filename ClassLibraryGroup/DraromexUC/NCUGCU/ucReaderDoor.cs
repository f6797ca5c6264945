using System;
using System.Data;
using BusinessObjectAccess;
using SDKLibrary;
using SDKLibrary.CommunicateTools;

namespace ClassLibraryGroup.DraromexUC.NCUGCU
{
    /// <summary>
    /// 讀卡機門: one door of an NCU/GCU controller: its name, the reader parameter of its master
    /// and slave reader (the first entry of each list is "none") and the time action of each.
    /// The master reader is Readerindex on the controller, the slave Readerindex + 1.
    /// </summary>
    public partial class ucReaderDoor : ucTemplate
    {
        private int _Readerindex = 1;

        public ucReaderDoor()
        {
            InitializeComponent();
        }

        public int Readerindex
        {
            get { return _Readerindex; }
            set { _Readerindex = value; }
        }

        /// <summary>
        /// Sends the time action of each reader the door uses to the controller, as
        /// "reader,ReaderAllPass,ReaderPin,ReaderMDCard,ReaderKeyLock,ReaderAnti,DoorAllPass,DoorHolidayOff"
        /// (LinkDevice4600.SetTimeAction); false when a write failed.
        /// </summary>
        public bool Set2Download()
        {
            if (_DeviceProfile == null) return false;
            bool bOK = true;
            if (cbMaterP.SelectedIndex > 0)
                bOK = SetTimeAction(_Readerindex, cbTimeAction.SelectedValue);
            if (bOK && cbMaterP.SelectedIndex > 0 && cbSlaveP.SelectedIndex > 0)
                bOK = SetTimeAction(_Readerindex + 1, cbTimeAction2.SelectedValue);
            return bOK;
        }

        private bool SetTimeAction(int iReader, object oPKey)
        {
            DataTable dt = new Operation().ExecuteQuery("SELECT ReaderAllPass, ReaderPin, ReaderMDCard, ReaderKeyLock, ReaderAnti, DoorAllPass, DoorHolidayOff FROM TimeAction WHERE PKey=?",
                Operation.NewParameter("@PKey", Convert.ToString(oPKey))).Tables[0];
            if (dt.Rows.Count == 0) return true;
            string sData = iReader.ToString();
            foreach (object o in dt.Rows[0].ItemArray)
                sData += "," + (Convert.ToString(o) == "" ? "0" : Convert.ToString(o));

            // SetTimeAction writes on the channel the caller opened, as DeviceWriteTimeAction does.
            LinkDevice4600 link = new LinkDevice4600(_DeviceProfile.DeviceProfile.Address, _DeviceProfile.DeviceProfile.AddressExt, _DeviceProfile.DeviceProfile.Deploydevice_no);
            uint nHandle = 0;
            if (CRAC2400DLL.OpenChannel(link.Address, Convert.ToInt32(link.AddressExt), ref nHandle) != 0) return false;
            try
            {
                link.MyCommunicate = CRAC2400DLL.GetCommunicateTool_ByHandle(nHandle);
                link.MyDeviceAGC = new CDeviceAGC(link.MyCommunicate, link.Nodeid);
                return link.SetTimeAction(sData);
            }
            finally
            {
                CRAC2400DLL.CloseChannel(nHandle);
            }
        }
    }
}
