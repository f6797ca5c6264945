/*
 * Packs and unpacks the 29-byte record a device returns for a DESFire diversifier setting. Bytes
 * 0–2 hold key type, offset and length, bytes 3–5 a 3-byte application ID, byte 7 the file ID and
 * byte 11 the key number. Bytes 6, 8–10 and 12 are reserved zeros, and bytes 13–28 hold a 16-byte
 * key. doExplodeParam reads header fields out of bMifareData; doImplodeParam writes the fields and
 * key back into it.
 */
using System;
using CommLibrary;

namespace SDKLibrary
{
    /// <summary>
    /// Desfire Diversifier設定後Device回傳Class
    /// </summary>
    public class clDeviceDesfileParameter
    {
        private int _iKeyType;
        private int _iOffset;
        private int _iLength;
        private byte[] _iApplicationID;
        private int _iFileID;
        private int _iKeyNo;
        private byte[] _bDesfileData;
        private string _Desfilekey;

        public int IKeyType
        {
            get { return _iKeyType; }
            set { _iKeyType = value; }
        }

        public int IOffset
        {
            get { return _iOffset; }
            set { _iOffset = value; }
        }

        public int ILength
        {
            get { return _iLength; }
            set { _iLength = value; }
        }

        public byte[] IApplicationID
        {
            get { return _iApplicationID; }
            set { _iApplicationID = value; }
        }

        public int IFileID
        {
            get { return _iFileID; }
            set { _iFileID = value; }
        }

        public int IKeyNo
        {
            get { return _iKeyNo; }
            set { _iKeyNo = value; }
        }

        public byte[] bMifareData
        {
            get { return _bDesfileData; }
            set { _bDesfileData = value; }
        }

        public string Desfilekey
        {
            get { return _Desfilekey; }
            set { _Desfilekey = value; }
        }

        /// <summary>
        /// 拆解 MifareData內容
        /// </summary>
        public void doExplodeParam()
        {
            // Requires bMifareData of at least 12 bytes and an existing IApplicationID array of at
            // least 3 bytes, since the ID is copied into that array. Only bytes 0–5, 7 and 11 are
            // read.
            _iKeyType = _bDesfileData[0];
            _iOffset = _bDesfileData[1];
            _iLength = _bDesfileData[2];

            Array.Copy(_bDesfileData, 3, _iApplicationID, 0, 3);

            _iFileID = _bDesfileData[7];
            _iKeyNo = _bDesfileData[11];
        }
        /// <summary>
        /// MifareData
        /// </summary>
        public void doImplodeParam()
        {
            // Resize keeps existing bytes, creates a zeroed array when none is set, and cuts a
            // longer one to 29. Convert.ToByte throws OverflowException for any field outside
            // 0–255.
            Array.Resize(ref _bDesfileData, 29);
            _bDesfileData[0] = Convert.ToByte(_iKeyType);
            _bDesfileData[1] = Convert.ToByte(_iOffset);
            _bDesfileData[2] = Convert.ToByte(_iLength);

            byte[] _tempDESFire = new byte[3];
            Array.Copy(_iApplicationID, _tempDESFire, 3);            
            Array.Copy(_tempDESFire, 0, _bDesfileData, 3, 3);

            _bDesfileData[6] = 0x00; //填入1個0x00 Reserved
            _bDesfileData[7] = Convert.ToByte(_iFileID);

            _bDesfileData[8] = 0x00;
            _bDesfileData[9] = 0x00;
            _bDesfileData[10] = 0x00; //填入3個0x00 Reserved
            _bDesfileData[11] = Convert.ToByte(_iKeyNo);
            _bDesfileData[12] = 0x00; //填入1個0x00 Reserved
            try
            {
                byte[] bKey = CommMsg.HexStrToBytes(_Desfilekey);  //把Desfire Key轉為Hex，ex "AE,7A,2F"轉為 0xAE,0x7A,0x2F
                // If the key cannot be converted or yields fewer than 16 bytes, the catch swallows
                // the error. The header bytes are already written, and bytes 13–28 keep their
                // prior contents.
                Array.Copy(bKey, 0, _bDesfileData, 13, 16);  //DESFire Key複製入_bDesfileData的Byte13~Byte28
            }
            catch
            {
                //DESFire Key為空或格式不正確
            }
        }
    }
}
