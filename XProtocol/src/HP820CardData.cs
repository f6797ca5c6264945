/*
 * Converts a card number string into a fixed-size card record of 7 or 14 bytes, with unused bytes
 * left at 0xFF. The constructor fixes the size; GetBinary refills and returns the same array on
 * every call, so a caller holding an earlier result sees it change.
 */
using System;
using System.Text;

namespace XProtocol
{
    public class HP820CardData
    {
        byte[] baCard = null;
        private int _StdCardLen = 7;
        public int StdCardLen
        {
            get { return _StdCardLen; }
            set { _StdCardLen = value; }
        }

        public HP820CardData(int cardLen)
        {
            _StdCardLen = cardLen;
            if (baCard == null)
                baCard = new byte[_StdCardLen];
            else
                Array.Resize<byte>(ref baCard, _StdCardLen);
        }

        public byte[] GetBinary(string inData)
        {
            int DataLen = 0;
            for (int i = 0; i < baCard.Length; i++)
            {
                baCard[i] = 255;
            }
            // Any other size returns the array filled with 0xFF only.
            switch(_StdCardLen)
            {
                case 7:
                    int iOdd = 0;
                    // In the 7-byte form the digits are packed as hex pairs; an odd count is
                    // padded with F, so "12345" becomes 12 34 5F FF FF FF FF.
                    if (inData.Length % 2 == 1)
                    {
                        
                        inData += "F";
                        iOdd = 1;
                    }
                    byte IDLen = (byte)(inData.Length / 2);
                    if (IDLen > 7)
                    {
                        iOdd = 0;
                        IDLen = 7;
                    }

                    for (int i = 0; i < IDLen; i++)
                    {
                        baCard[i] = Convert.ToByte(inData.Substring(i * 2, 2), 16);
                    }
                    break;
                case 14:
                    // The 14-byte form stores up to 14 ASCII characters.
                    if (inData.Length < 14)
                    {
                        DataLen = inData.Length;
                    }
                    else
                    {
                        DataLen = 14;
                    }
                    System.Text.Encoding.ASCII.GetBytes(inData, 0, DataLen, baCard, 0);
                    break;
            }
            return baCard;

        }
    }
}
