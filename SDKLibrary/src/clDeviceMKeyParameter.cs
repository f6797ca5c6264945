/*
 * Turns two key strings into 24-byte arrays for bmCardkeyData and bVerifykeyData. Each string must
 * be set before its doImplode method runs, since that method calls ToUpper on it. The byte
 * properties stay null until the matching method runs.
 */
using System;
using System.Text;

namespace SDKLibrary
{
    public class clDeviceMKeyParameter
    {
        private string _mCardkey;
        private string _Verifykey;

        private byte[] _bmCardkeyData;
        private byte[] _bVerifykeyData;

        public string mCardkey
        {
            get { return _mCardkey; }
            set { _mCardkey = value; }
        }

        public string Verifykey
        {
            get { return _Verifykey; }
            set { _Verifykey = value; }
        }

        public byte[] bmCardkeyData
        {
            get { return _bmCardkeyData; }
            set { _bmCardkeyData = value; }
        }

        public byte[] bVerifykeyData
        {
            get { return _bVerifykeyData; }
            set { _bVerifykeyData = value; }
        }

        /// <summary>
        /// Only its length, 24, is used: each doImplodemCardKey call replaces it with a new array.
        /// </summary>
        byte[] bdefaultMCardKey = new byte[]{ 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 
    0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 
    0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

        byte[] bdefaultVerifyKey = new byte[]{ 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 
    0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 
    0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

        string strDefault = "DEFAULT";

        public clDeviceMKeyParameter()
        { 
            
        }

        public void doImplodemCardKey()
        {
            // A new array on each call means arrays handed out earlier are not changed later, and
            // bytes from a longer earlier key do not linger.
            bdefaultMCardKey = new byte[bdefaultMCardKey.Length];
            // The comparison ignores letter case, so "default" also counts. Otherwise the string's
            // ASCII bytes are copied, up to 24: a 30-character key keeps its first 24, and a
            // 3-character key fills bytes 0 to 2 while the rest stay 0.
            if (_mCardkey.ToUpper() != strDefault)
            {
                byte[] bKey = Encoding.ASCII.GetBytes(_mCardkey);
                Array.Copy(bKey, 0, bdefaultMCardKey, 0, bKey.Length > 24 ? 24 : bKey.Length);

            }

            _bmCardkeyData = bdefaultMCardKey;
        }

        public void doImplodeVerifykey()
        {
            // Same steps as doImplodemCardKey, applied to the verify key.
            bdefaultVerifyKey = new byte[bdefaultVerifyKey.Length];
            if (_Verifykey.ToUpper() != strDefault)
            {
                byte[] bKey = Encoding.ASCII.GetBytes(_Verifykey);
                Array.Copy(bKey, 0, bdefaultVerifyKey, 0, bKey.Length > 24 ? 24 : bKey.Length);
            }

            _bVerifykeyData = bdefaultVerifyKey;
        }



    }
}
