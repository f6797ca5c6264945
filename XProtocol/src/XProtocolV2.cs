/*
 * Declares the card-binary contract, with system parameters, a standard card length and
 * conversions of one or many input strings into byte arrays. It also names fixed index positions
 * in an array and an interface for encoders that write into a two-dimensional byte array.
 */
using System.Collections.Generic;

namespace XProtocol
{
    interface ICardDataBin
    {
        byte[] SystemParam
        {
            get;
            set;
        }

        int StdCardLen
        {
            get;
            set;
        }
        byte[] GetBinary(List<string> inDataList);
        byte[] GetBinary(string inData);
        byte[] GetBinaryFP(string inData);
        byte[] GetBinaryFP(List<string> inDataList);
        byte[] GetDelCardBinary(List<string> inDataList);
    }
    enum wtArrayIndex
    {
        NodiLSB = 0,
        NodiMSB = 1,
        TimeOutLSB = 2,
        TimeOutMSB = 3,
        WTable = 4,
        LengethLSB = 5,
        LengethMSB = 6,
        DataStart = 7,
    }
    interface IClassLReaderWT
    {
        void MakeValue(byte[,] ba, string sCtrl);
    }
}
