using System.Collections.Generic;
using System.Data;
using SDKLibrary;
using SDKLibrary.CommunicateTools;
using XProtocol;

namespace ClassLibraryGroup.AuthDownload.HDE200
{
    /// <summary>
    /// 權限下載 HDE-200 (elevator controller): the elevator cards (clGetELDeviceAuthInfo) as
    /// HDE-200 records through CHDE200_DLL. A record is the card type, the card number, the PIN
    /// and the pass count, then one floor group: its header byte carries the number of relay
    /// boards in the high nibble, then the time group, then per board its number and its 16
    /// floor bits (HPHDE200CardDataBinary's layout).
    /// </summary>
    public class ucHDE200AuthDownload : ucAuthDownloadBase
    {
        /// <summary>type, 12-byte card, 4-byte PIN, count, header, time group, 4 x (board, 2-byte floors)</summary>
        private const int CARD_LEN = 1 + 12 + 4 + 1 + 2 + 4 * 3;

        protected override string DeviceTypeWhere
        {
            get { return "DeviceType_Id IN ('" + string.Join("','", CHDE200_DLL.DEVICE_TYPE_LIST) + "')"; }
        }

        protected override NormalCard[] GetCards(DataRow drDevice, bool bAll)
        {
            return new clGetELDeviceAuthInfo().doGetDeviceAuth(drDevice["DeployDevice_Id"].ToString(), bAll);
        }

        protected override int OpenDevice(string sAddress, int iPort, ref uint ioHandle)
        {
            return CHDE200_DLL.OpenChannel(sAddress, iPort, ref ioHandle);
        }

        protected override void CloseDevice(uint inHandle)
        {
            CHDE200_DLL.CloseChannel(inHandle);
        }

        protected override int DeleteAllCards(uint inHandle, int iNode)
        {
            // The device has no erase-all command: it is initialised with mode 4, the mode LorsaTia's
            // clDown19All clears a controller with.
            return CHDE200_DLL.Init(iNode, 4, inHandle, TIMEOUT);
        }

        protected override int DeleteCard(uint inHandle, int iNode, NormalCard inCard)
        {
            return CHDE200_DLL.SingleDeleteCard(iNode, inCard.CardID, inHandle, TIMEOUT);
        }

        protected override int AddCard(uint inHandle, int iNode, NormalCard inCard)
        {
            List<string> boards = new List<string>();
            for (int i = 0; inCard.ElvAuth != null && i + 1 < inCard.ElvAuth.Length && boards.Count < 4; i += 2)
            {
                int iFloors = inCard.ElvAuth[i] | (inCard.ElvAuth[i + 1] << 8);
                if (iFloors != 0) boards.Add((i / 2 + 1).ToString() + "," + iFloors.ToString());
            }
            string sGroup = ((boards.Count << 4) | 1).ToString("X2") + "," + inCard.timeIndex.ToString() + (boards.Count > 0 ? "," + string.Join(",", boards) : "") + ",";
            string sLine = "1," + inCard.CardID + "," + (inCard.Password ?? "") + ",0,@" + sGroup;
            HPHDE200CardDataBinary bin = new HPHDE200CardDataBinary();
            bin.StdCardLen = CARD_LEN;
            byte[] data = bin.GetBinary(sLine);
            return CHDE200_DLL.MultiAddCard(iNode, data, data.Length, inHandle, TIMEOUT);
        }
    }
}
