/*
 * Converts Mifare read settings between separate fields and a packed byte array. doExplodeParam
 * reads key type, start digit and length, compact flag and block from the first four bytes. The
 * implode methods write those fields back and add a 6-byte key decoded from the hex string at
 * offsets 4–9. The two implode methods contain identical code.
 */
using System;

namespace SDKLibrary
{
    using CommLibrary;

    public class clDeviceMifareParameter
    {
        int _iKeyType;
        int _iStartDigit;
        int _iDigitLength; 
        int _iBlock;
        int _iCompact;
        byte[] _bMifareData;


        string _Mifarekey;

        public int IKeyType
        {
            get { return _iKeyType; }
            set { _iKeyType = value; }
        }
        public int IStartDigit
        {
            get { return _iStartDigit; }
            set { _iStartDigit = value; }
        }
        public int IDigitLength
        {
            get { return _iDigitLength; }
            set { _iDigitLength = value; }
        }
        public int IBlock
        {
            get { return _iBlock; }
            set { _iBlock = value; }
        }
        public int ICompact
        {
            get { return _iCompact; }
            set { _iCompact = value; }
        }
        public byte[] bMifareData
        {
            get { return _bMifareData; }
            set { _bMifareData = value; }
        }
        public string Mifarekey
        {
            get { return _Mifarekey; }
            set { _Mifarekey = value; }
        }

        /// <summary>
        /// _bMifareData must already hold at least four bytes. Byte 1 packs the start digit in its
        /// high nibble and the length in its low nibble, so 0x35 gives start 3 and length 5. The
        /// key bytes are not read back into Mifarekey.
        /// </summary>
        public void doExplodeParam()
        {
            //explode information from _bMifareData
            _iBlock = _bMifareData[3];
            _iKeyType = _bMifareData[0];
            _iStartDigit = _bMifareData[1] / 16;
            _iDigitLength = _bMifareData[1] % 16;
            _iCompact = _bMifareData[2];
        }

        public void doImplodeParam()
        {
            //implode information 
            Array.Resize<byte>(ref _bMifareData, 10);
            // After the resize the array is always 10 bytes, created if it was null, with earlier
            // bytes kept. Convert.ToByte throws for any field outside 0–255.
            _bMifareData[0] = Convert.ToByte(_iKeyType);
            // Start and length each need to fit in 0–15 to stay in their own nibbles. For example,
            // start 3 and length 5 give 53 (0x35), while start 16 exceeds a byte and throws.
            _bMifareData[1] = Convert.ToByte(_iStartDigit * 16 + _iDigitLength);
            _bMifareData[2] = Convert.ToByte(_iCompact);
            _bMifareData[3] = Convert.ToByte(_iBlock);
            try
            {
                // Only the first 6 decoded bytes are copied. Any exception from decoding or
                // copying is swallowed, leaving bytes 4–9 as they were after the resize.
                byte[] tmpByte = CommMsg.HexStrToBytes(_Mifarekey);
                Array.Copy(tmpByte, 0, _bMifareData, 4, 6);
            }
            catch
            { }
        }

        /// <summary>
        /// Produces the same 10-byte layout as doImplodeParam, step for step.
        /// </summary>
        public void doImplodeParam852()
        {
            //implode information 
            Array.Resize<byte>(ref _bMifareData, 10);
            _bMifareData[0] = Convert.ToByte(_iKeyType);
            _bMifareData[1] = Convert.ToByte(_iStartDigit * 16 + _iDigitLength);
            _bMifareData[2] = Convert.ToByte(_iCompact);
            _bMifareData[3] = Convert.ToByte(_iBlock);
            try
            {
                byte[] tmpByte = CommMsg.HexStrToBytes(_Mifarekey);
                Array.Copy(tmpByte, 0, _bMifareData, 4, 6);
            }
            catch
            { }
        }
    }
}
