using System;
using ClassLibraryGroup.AuthDownload;
using SDKLibrary;
using SDKLibrary.CommunicateTools;
using XProtocol;

namespace ClassLibraryGroup.DraromexUC.NCUGCU
{
    /// <summary>
    /// 權限下載 GCU (RAC-2400, HAC-4200N/2100: the HAMS-24 family): the granted cards
    /// (clGetDeviceAuthInfo) through CGCU_DLL. The card record's fields and widths come from the
    /// controller's system parameters, read before its first card (HP2400CardDataBinary's
    /// layout); each card goes as a one-item MultiAddCard (item count, record).
    /// </summary>
    public class ucGCUAuthDownload : ucAuthDownloadBase
    {
        private HP2400CardDataBinary _CardBin = new HP2400CardDataBinary();

        protected override string DeviceTypeWhere
        {
            get { return "(DeviceType_Id LIKE 'RAC-2400-%' OR DeviceType_Id LIKE 'HAC-4200%' OR DeviceType_Id LIKE 'HAC-2100%')"; }
        }

        protected override int OpenDevice(string sAddress, int iPort, ref uint ioHandle)
        {
            // a new device: its system parameters are read at its first card
            _CardBin.SystemParam = null;
            return CGCU_DLL.OpenChannel(sAddress, iPort, ref ioHandle);
        }

        protected override void CloseDevice(uint inHandle)
        {
            CGCU_DLL.CloseChannel(inHandle);
        }

        protected override int DeleteAllCards(uint inHandle, int iNode)
        {
            return CGCU_DLL.AllDeleteCard(iNode, inHandle, TIMEOUT);
        }

        protected override int DeleteCard(uint inHandle, int iNode, NormalCard inCard)
        {
            return CGCU_DLL.SingleDeleteCard(iNode, inCard.CardID, inHandle, TIMEOUT);
        }

        protected override int AddCard(uint inHandle, int iNode, NormalCard inCard)
        {
            if (_CardBin.SystemParam == null || _CardBin.SystemParam.Length < 9)
            {
                byte[] param = new byte[16];
                int iLen = param.Length;
                int iRet = CGCU_DLL.GetSystemParameter(iNode, param, ref iLen, inHandle, TIMEOUT);
                if (iRet != 0) return iRet;
                _CardBin.SystemParam = param;
            }
            byte[] record = _CardBin.GetBinary(CardLine(inCard, _CardBin.SystemParam[8]));
            byte[] data = new byte[record.Length + 1];
            data[0] = 1;
            Array.Copy(record, 0, data, 1, record.Length);
            return CGCU_DLL.MultiAddCard(iNode, data, data.Length, inHandle, TIMEOUT);
        }

        /// <summary>
        /// The card as HP2400CardDataBinary's text line: status, card, PIN, message, start and end
        /// date (yyyyMMdd, empty = not limited), user byte (the time group), elevator (two
        /// fields), then one empty field per feature byte.
        /// </summary>
        private static string CardLine(NormalCard inCard, int iFeatures)
        {
            string sLine = inCard.status.ToString() + "," + inCard.CardID + "," + (inCard.Password ?? "") + ",," +
                ValidDate(inCard.dtStartDate) + "," + ValidDate(inCard.dtEndDate) + "," + inCard.timeIndex.ToString() + ",,";
            for (int i = 0; i < iFeatures; i++) sLine += ",";
            return sLine;
        }

        private static string ValidDate(DateTime dt)
        {
            // the record keeps years 2000-2127
            return dt.Year < 2000 || dt.Year > 2127 ? "" : dt.ToString("yyyyMMdd");
        }
    }
}
