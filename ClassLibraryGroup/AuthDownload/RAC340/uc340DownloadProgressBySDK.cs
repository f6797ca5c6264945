using System.Windows.Forms;
using EvbeVex;
using SDKLibrary;
using SDKLibrary.CommunicateTools;

namespace ClassLibraryGroup.AuthDownload.RAC340
{
    /// <summary>
    /// 以SDK下載: the card and schedule steps of a Universal-protocol download (HAC-101 and the
    /// 510 family), each one command on the device's open channel (deviceinfo.CommHandle). The
    /// payloads are EvbeVex's: 2201 add card, 2202 delete card, 2008 initialise.
    /// </summary>
    public class uc340DownloadProgressBySDK : UserControl
    {
        /// <summary>Work buffer of one command's payload; the encoders trim it to what they write.</summary>
        private const int MAX_FRAME = 4096;
        private LinkDeviceCommand lnkComm = new LinkDeviceCommand();

        private bool doCommand(clDeviceCommunicationInfo deviceinfo, UniCommandList.Cmd cmd, byte[] inData)
        {
            byte[] outData = new byte[256];
            int iOutLen = 0;
            int iError = 0;
            return lnkComm.doUniCommnad(deviceinfo, cmd, inData, inData.Length, outData, ref iOutLen, ref iError) == 0;
        }

        /// <summary>Erases every card of the device: initialise (2008) with the legal-card bit.</summary>
        public bool doDelAllCard510(clDeviceCommunicationInfo deviceinfo)
        {
            return doCommand(deviceinfo, UniCommandList.Cmd.DO_INITIAL, new byte[] { 0x01, 0xFF });
        }

        public bool doDelOneCard510(clDeviceCommunicationInfo deviceinfo, NormalCard inCard)
        {
            return doCommand(deviceinfo, UniCommandList.Cmd.DELCARD, new clUniRAC510().doCMD_DELCARD_2202(inCard, MAX_FRAME));
        }

        /// <summary>Adds or replaces one card; a card with floors (ElvAuth) goes as an elevator card.</summary>
        public bool doAddOneCardUni(clDeviceCommunicationInfo deviceinfo, NormalCard inCard)
        {
            clUniDeviceCommand cmd = new clUniDeviceCommand();
            byte[] data = inCard.ElvAuth != null ? cmd.doCMD_ADDCARD_2201_EVL(inCard, MAX_FRAME) : cmd.doCMD_ADDCARD_2201(inCard, MAX_FRAME);
            return doCommand(deviceinfo, UniCommandList.Cmd.ADDCARD, data);
        }

        /// <summary>
        /// Adds or replaces a batch of cards: in one 2201 command, or card by card where they
        /// carry floors (elevator cards, whose 2201 form holds one card).
        /// </summary>
        public bool doAddOneCardUni(clDeviceCommunicationInfo deviceinfo, NormalCard[] inCards)
        {
            if (System.Array.Exists(inCards, c => c.ElvAuth != null))
                return System.Array.TrueForAll(inCards, c => doAddOneCardUni(deviceinfo, c));
            return doCommand(deviceinfo, UniCommandList.Cmd.ADDCARD, new clUniDeviceCommand().doCMD_ADDCARD_2201(inCards, MAX_FRAME));
        }

        /// <summary>
        /// Sends one schedule record (week, holiday or make-up day table) of iLength bytes over the
        /// given channel; 0 when the device took it, else the error code.
        /// </summary>
        public int doAddSchedule(clDeviceCommunicationInfo deviceinfo, UniCommandList.Cmd cmd, byte[] inData, int iLength, ICommunicate inCommunicate)
        {
            byte[] outData = new byte[256];
            int iOutLen = 0;
            int iError = -1;
            CDeviceAGC device = new CDeviceAGC(inCommunicate, deviceinfo.Nodeid);
            if (device.DoUniCMD((int)cmd / 256, (int)cmd % 256, inData, iLength, outData, ref iOutLen, ref iError))
                return 0;
            return iError == 0 ? -1 : iError;
        }
    }
}
