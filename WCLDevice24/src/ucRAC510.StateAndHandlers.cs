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
    /// The RAC-510 screen's device objects and stored blocks, its start, and the handlers its
    /// designer wires that ucRAC510.cs does not hold.
    /// </summary>
    public partial class ucRAC510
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

        public ucRAC510()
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
        private void ucRAC510_Load(object sender, EventArgs e)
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

        /// <summary>Sets the device clock (2002) and shows the clock read back (2003).</summary>
        private void SetTime(DateTime inDateTime)
        {
            if (_DeviceProfile == null)
                return;
            byte[] outData = new byte[256];
            int Len = 0;
            int ErrorCode = -1;
            setDeviceComm();
            uint channel = 0;
            lnkComm.doOpenChannel(clDeviceInfo.Address, clDeviceInfo.AddressExt, ref channel);
            clDeviceInfo.CommHandle = channel;
            byte[] bw = obj510.doCMD_SET_DATETIME_2002(inDateTime);
            int intCmdRet = lnkComm.doUniCommnad(clDeviceInfo, UniCommandList.Cmd.CMD_SET_DATETIME_2002, bw, bw.Length, outData, ref Len, ref ErrorCode);
            if (intCmdRet == 0)
            {
                bw = new byte[1];
                intCmdRet = lnkComm.doUniCommnad(clDeviceInfo, UniCommandList.Cmd.CMD_GET_DATETIME_2003, bw, 1, outData, ref Len, ref ErrorCode);
            }
            lnkComm.doCloseChannel(channel);
            if (intCmdRet == 0)
            {
                DateTime dtDateTime = new DateTime();
                obj510.doGET_DATETIME2003(outData, ref dtDateTime, ref ErrorCode);
                CommMsg.Myinformation(String.Format("{0}\n{1}", MultiLanguage.HDLanguageResource.GetControlText(this.Name, "uc68E002", "Set Time OK"),
                    String.Format("{0:yyyy\\/MM\\/dd HH:mm:ss}", dtDateTime)));
            }
            else
                CommMsg.Myinformation(String.Format("{0}, {1}", MultiLanguage.HDLanguageResource.GetControlText(this.Name, "uc68E001", "Error Code of Set Time"), intCmdRet.ToString()));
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
    }
}
