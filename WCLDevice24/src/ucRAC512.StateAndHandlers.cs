using System;
using System.Windows.Forms;
using CommLibrary;
using SDKLibrary;
using SDKLibrary.CommunicateTools;
using ClassLibraryGroup.DeviceProfiles;
using ClassLibraryGroup.TreeNodes;

namespace WCLDevice24
{
    /// <summary>
    /// The RAC-512 screen's device objects and stored blocks, its start, and the handlers its
    /// designer wires that ucRAC512.cs does not hold.
    /// </summary>
    public partial class ucRAC512
    {
        EvbeVex.clUniRAC510 obj510 = new EvbeVex.clUniRAC510();
        LinkDeviceCommand lnkComm = new LinkDeviceCommand();
        clDeviceCommunicationInfo clDeviceInfo = new clDeviceCommunicationInfo();
        CAdd2Db_RAC510 _IAddToDatabase = new CAdd2Db_RAC510();
        BusinessObjectAccess.Operation op = new BusinessObjectAccess.Operation();
        byte[] _eeData = new byte[128];
        byte[] _eeBell = new byte[72];
        byte[] _eeShift = new byte[72];
        int _eePingTime = 0;
        int iCardMode = 0;
        bool bsaveparanomessage = false;

        public ucRAC512()
        {
            InitializeComponent();
            if (EnableLang)
                MultiLang(XmlHashtable);
        }

        /// <summary>
        /// Takes the selected reader and its stored blocks (door IO, MCODE, UI format, user
        /// password switch); the door IO and MCODE blocks are parsed for the next save.
        /// </summary>
        public override void BytesDataInput(TreeNodeDeviceProfile inTN_DP)
        {
            base.BytesDataInput(inTN_DP);
            if (_DeviceProfile == null)
                return;
            clUniReaderSetting.LoadBlocks(_IAddToDatabase, _DeviceProfile.DeviceProfile, obj510, ref _eeShift, ref _eeData, ref _eeBell, ref _eePingTime, UserPW_CBox);
        }

        /// <summary>主/副讀頭 進出: the choices and the stored R0INOUT/R1INOUT (reader 0 in, 1 out when unset).</summary>
        private void ucRAC512_Load(object sender, EventArgs e)
        {
            clUniReaderSetting.LoadInOut(this.Name, _DeviceProfile == null ? null : _DeviceProfile.DeviceProfile.Objid, comboBox5, comboBox6);
        }

        /// <summary>校時: the PC time with the device's hour offset.</summary>
        private void btnPcDateTime_Click(object sender, EventArgs e)
        {
            if (_DeviceProfile == null)
                return;
            SetTime(ClassLibraryGroup.clGetDateTime.doGet(ClassLibraryGroup.clGetDeviceAdjustHour.doGetHour(_DeviceProfile.DeviceProfile.Objid)));
        }

        private void btnMyDateTime_Click(object sender, EventArgs e)
        {
            SetTime(dateTimePicker1.Value);
        }

        /// <summary>連線測試: whether the reader's address answers.</summary>
        private void btnPing_Click(object sender, EventArgs e)
        {
            if (_DeviceProfile == null)
                return;
            setDeviceComm();
            clUniReaderSetting.Ping(this.Name, clDeviceInfo.Address);
        }

        /// <summary>記憶模式 設定: the card mode goes to the device with the other parameters.</summary>
        private void btnMemoryMode_Click(object sender, EventArgs e)
        {
            btnOtherParam_Click(sender, e);
        }

        /// <summary>任意卡模式 compares the card's digits: their count and position apply only then.</summary>
        private void CardJudgeMode_CBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            CompareLen_NUD.Enabled = CardJudgeMode_CBox.SelectedIndex > 0;
            CompareNum_NUD.Enabled = CardJudgeMode_CBox.SelectedIndex > 0;
        }

        private void groupBox10_Enter(object sender, EventArgs e)
        {
        }

        private void groupBox11_Enter(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Copies the profile's address, port or baud rate and node into clDeviceInfo before each
        /// doOpenChannel.
        /// </summary>
        private void setDeviceComm()
        {
            string DeviceIP = string.Empty;
            int DevicePort = -1;
            int DeviceNode = -1;
            TryGetParameters(ref DeviceIP, ref DevicePort, ref DeviceNode);
            clDeviceInfo.Address = DeviceIP;
            clDeviceInfo.AddressExt = DevicePort.ToString();
            clDeviceInfo.Nodeid = DeviceNode;
        }

        /// <summary>The door relay time applies only when the relay is driven for a time (index 1).</summary>
        private void uni2104_02_0_SelectedIndexChanged(object sender, EventArgs e)
        {
            uni2104_0002.Enabled = uni2104_02_0.SelectedIndex.Equals(1);
        }

        /// <summary>The door alarm time applies only to the timed alarm (index 2).</summary>
        private void uni2104_03_0_SelectedIndexChanged(object sender, EventArgs e)
        {
            uni2104_03_1.Enabled = uni2104_03_0.SelectedIndex.Equals(2);
        }

        private void toolStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
        }

        /// <summary>卡片/記錄數量: the totals the device reports (2001, then 2200).</summary>
        private void btnCardAmount_Click(object sender, EventArgs e)
        {
            if (_DeviceProfile == null)
                return;
            byte[] outData = new byte[256];
            int Len = 0;
            int ErrorCode = -1;
            setDeviceComm();
            byte[] bw = new byte[10];
            uint channel = 0;
            lnkComm.doOpenChannel(clDeviceInfo.Address, clDeviceInfo.AddressExt, ref channel);
            clDeviceInfo.CommHandle = channel;
            int intCmdRet = lnkComm.doUniCommnad(clDeviceInfo, UniCommandList.Cmd.CMD_READ_INFOR, bw, 1, outData, ref Len, ref ErrorCode);
            if (intCmdRet == 0)
            {
                obj510.doGET_INFO2001(outData, ref ErrorCode);
                intCmdRet = lnkComm.doUniCommnad(clDeviceInfo, UniCommandList.Cmd.CMD_READ_RECORDINFO, bw, 1, outData, ref Len, ref ErrorCode);
                int iCardAmount = 0;
                int iRecordAmount = 0;
                obj510.doGET_TOTAL2200(outData, ref iCardAmount, ref iRecordAmount, ref ErrorCode);
                string sDate;
                obj510.dicSYS01.TryGetValue("0020", out sDate);
                CommMsg.Myinformation(String.Format(MultiLanguage.HDLanguageResource.GetControlText(this.Name, "RAC001", "Card Amount: {0} ,\nRecord Amount: {1}\nDate:{2}"), iCardAmount, iRecordAmount, sDate));
            }
            else
                CommMsg.Myinformation(String.Format("{0}, {1}", MultiLanguage.HDLanguageResource.GetControlText(this.Name, "uc68E003", "Failure"), intCmdRet.ToString()));
            lnkComm.doCloseChannel(channel);
        }

        /// <summary>開門時間: written to the reader directly (CRAC340DLL), as the RAC-510 does.</summary>
        private void KeepOpenTime_Btn_Click(object sender, EventArgs e)
        {
            if (_DeviceProfile == null)
                return;
            string DeviceIP = string.Empty;
            int DevicePort = -1;
            int DeviceNode = -1;
            TryGetParameters(ref DeviceIP, ref DevicePort, ref DeviceNode);
            int ret = CRAC340DLL.WriteKeepOpenTime(DeviceIP, DevicePort, DeviceNode, decimal.ToInt32(KeepOpenTime_NUD.Value), 5000);
            if (ret == 0)
                CommMsg.Myinformation(MultiLanguage.HDLanguageResource.GetControlText(this.Name, "uc68E004", "OK"));
            else
                CommMsg.Myinformation(String.Format("{0}, {1}", MultiLanguage.HDLanguageResource.GetControlText(this.Name, "uc68E005", "Failure"), ret.ToString()));
        }
    }
}
