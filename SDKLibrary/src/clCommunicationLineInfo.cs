using System.Windows.Forms;

using CommLibrary;

namespace SDKLibrary
{
    /// <summary>
    /// Communication Line Device Info Class
    /// </summary>
    public class clCommunicationLineInfo
    {

        private string _Address;
        private string _AddressExt;
        private string _lineNo;
        private string _LineName;
        /// <summary>
        /// 0 is the value before any channel is opened; the address-based calls also start their
        /// handles at 0.
        /// </summary>
        private uint _CommHandle;
        /// <summary>
        /// The array is handed out and replaced as it is, so changing it from outside also changes
        /// this line's device list.
        /// </summary>
        private clDeviceCommunicationInfo[] _DeviceInfo;

		/// <summary> 連線設備IP位置或是Port Name </summary>
        public string Address
        {
            get { return _Address; }
            set { _Address = value; }
        }
		/// <summary> 連線設備擴充資訊 </summary>
		public string AddressExt
		{
			get { return _AddressExt; }
			set { _AddressExt = value; }
		}
		/// <summary> 設備連接該Short Channel的編號 </summary>
		public string LineNo
        {
            get { return _lineNo; }
            set { _lineNo = value; }
        }
		/// <summary> 設備連接該Short Channel的名稱 </summary>
		public string LineName
        {
            get { return _LineName; }
            set { _LineName = value; }
        }
		/// <summary> 該Line使用的Handle </summary>
        public uint CommHandle
        {
            get { return _CommHandle; }
            set { _CommHandle = value; }
        }
		/// <summary> 該Line中支援的設備咨訊 </summary>
        public clDeviceCommunicationInfo[] DeviceInfo
        {
            get { return _DeviceInfo; }
            set { _DeviceInfo = value; }
        }

		//######################################################
		//## Constructor
		//######################################################

		/// <summary> 建構函式 </summary>
		public clCommunicationLineInfo()
        {
        }
    }
}
