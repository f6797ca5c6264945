/*
 * Drives HDE-960/970 controllers for the shared download form. Each of the base's steps (open,
 * close, erase all, delete one, add one) is a single CHDE960_DLL call on the channel handle that
 * OpenDevice returned. Adding a card first writes it as one comma-separated line, which
 * HP960CardDataBinary turns into bytes.
 */
using SDKLibrary;
using SDKLibrary.CommunicateTools;
using XProtocol;

namespace ClassLibraryGroup.AuthDownload.HDE960
{
    /// <summary>
    /// 權限下載 HDE-960/970: cards as HP960 records (card, time index, card-type/holiday/time-zone
    /// flags, name) through CHDE960_DLL.
    /// </summary>
    public class ucHDE960AuthDownload : ucAuthDownloadBase
    {
        protected override string DeviceTypeWhere
        {
            // With a list of "A" and "B" this yields DeviceType_Id IN ('A','B'), which LoadDevices
            // puts into its WHERE.
            get { return "DeviceType_Id IN ('" + string.Join("','", CHDE960_DLL.DEVICE_TYPE_LIST) + "')"; }
        }

        protected override int OpenDevice(string sAddress, int iPort, ref uint ioHandle)
        {
            return CHDE960_DLL.OpenChannel(sAddress, iPort, ref ioHandle);
        }

        protected override void CloseDevice(uint inHandle)
        {
            CHDE960_DLL.CloseChannel(inHandle);
        }

        protected override int DeleteAllCards(uint inHandle, int iNode)
        {
            return CHDE960_DLL.AllDeleteCard(iNode, inHandle, TIMEOUT);
        }

        protected override int DeleteCard(uint inHandle, int iNode, NormalCard inCard)
        {
            return CHDE960_DLL.SingleDeleteCard(iNode, inCard.CardID, inHandle, TIMEOUT);
        }

        protected override int AddCard(uint inHandle, int iNode, NormalCard inCard)
        {
            // status bit 0: card type "0", bit 2: holiday, bit 3: time zone (clGetDeviceAuthInfo)
            string sLine = string.Join(",", new string[] {
                inCard.CardID, inCard.timeIndex.ToString(),
                (inCard.status & 0x01) != 0 ? "1" : "0", (inCard.status & 0x04) != 0 ? "1" : "0", (inCard.status & 0x08) != 0 ? "1" : "0",
                (inCard.CardName ?? string.Empty).Replace(",", " ") });
            // Status 0x0D with time index 2 gives "id,2,1,1,1,name". Bit 1 (door 2) is not sent,
            // and commas in the name became spaces so the six fields stay apart.
            byte[] data = new HP960CardDataBinary().GetBinary(sLine);
            return CHDE960_DLL.MultiAddCard(iNode, data, data.Length, inHandle, TIMEOUT);
        }
    }
}
