/*
 * Drives the RAC-340 family for the shared download form. The channel opens and closes through
 * CRAC340DLL, while the card steps go through uc340DownloadProgressBySDK, whose true or false
 * becomes 0 or -1 for the base's status checks. OpenDevice keeps the address and port. Info copies
 * them, with the handle and node, into each command's device info, so the card steps rely on
 * OpenDevice having run first.
 */
using SDKLibrary;
using SDKLibrary.CommunicateTools;

namespace ClassLibraryGroup.AuthDownload.RAC340
{
    /// <summary>
    /// 權限下載 RAC-340 family (HAMS-10: RAC-340/510/520/820/920/930, HAC-510/512, ...): the
    /// cards through uc340DownloadProgressBySDK's Universal commands on the open channel.
    /// </summary>
    public class uc340AuthDownload : ucAuthDownloadBase
    {
        private uc340DownloadProgressBySDK sdk = new uc340DownloadProgressBySDK();
        private string _Address = string.Empty;
        private string _AddressExt = string.Empty;

        protected override string DeviceTypeWhere
        {
            // The list is inserted as it is, with no quotes added, unlike the HDE-960 filter.
            get { return "DeviceType_Id IN (" + CRAC340DLL.DEVICE_TYPE_LIST + ")"; }
        }

        /// <summary>重新載入: lists the family's controllers again.</summary>
        public void ReloadAuthGroupDU()
        {
            // LoadDevices queries again and rebinds the grid, so every row comes back checked.
            LoadDevices();
        }

        private clDeviceCommunicationInfo Info(uint inHandle, int iNode)
        {
            clDeviceCommunicationInfo info = new clDeviceCommunicationInfo();
            info.Address = _Address;
            info.AddressExt = _AddressExt;
            info.CommHandle = inHandle;
            info.Nodeid = iNode;
            return info;
        }

        protected override int OpenDevice(string sAddress, int iPort, ref uint ioHandle)
        {
            _Address = sAddress;
            _AddressExt = iPort.ToString();
            return CRAC340DLL.OpenChannel(sAddress, iPort, ref ioHandle);
        }

        protected override void CloseDevice(uint inHandle)
        {
            CRAC340DLL.CloseChannel(inHandle);
        }

        protected override int DeleteAllCards(uint inHandle, int iNode)
        {
            // A failed erase gives -1, which stops a full download of this device before any card
            // is sent.
            return sdk.doDelAllCard510(Info(inHandle, iNode)) ? 0 : -1;
        }

        protected override int DeleteCard(uint inHandle, int iNode, NormalCard inCard)
        {
            return sdk.doDelOneCard510(Info(inHandle, iNode), inCard) ? 0 : -1;
        }

        protected override int AddCard(uint inHandle, int iNode, NormalCard inCard)
        {
            return sdk.doAddOneCardUni(Info(inHandle, iNode), inCard) ? 0 : -1;
        }
    }
}
