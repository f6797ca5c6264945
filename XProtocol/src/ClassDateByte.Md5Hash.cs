/*
 * Fills a field with bytes of an MD5 digest of the current time. The RFC 1123 text of DateTime.Now
 * is ASCII-encoded, zero-padded into a 64-byte block and hashed, and the first column-0 bytes of
 * the 16-byte digest go to the hex offset in column 1 or to the running address. The running
 * address is set to that offset but is not moved past the field.
 */
using System;
using System.IO;
using System.Text;

namespace XProtocol
{
    class ClassDateByte
    {
        int _iAddress;
        public void MakeValue(byte[] ba, string sCtrl, ref int iAddress)
        {
            _iAddress = iAddress;
            this.MakeValue(ba, sCtrl);
            iAddress = _iAddress;
        }
        public void MakeValue(byte[] ba, string sCtrl)
        {
            string[] s = sCtrl.Split('\t');

            byte bLength, bStart, bStartB, bEndB;
            string tem = "";

            bLength = Convert.ToByte(s[0]);
            bStart = 0;
            try
            {
                bStart = Convert.ToByte(s[1], 16);
                _iAddress = bStart;
            }
            catch
            {
                bStart = Convert.ToByte(_iAddress);
            }
            byte[] myDate = StringToByteArray(DateTime.Now.GetDateTimeFormats('r')[0]);
            string snewdate = "";
            // The hash covers all 64 bytes, padding included, not the date text alone.
            byte[] sdate=new byte[64];
            // Copies the date bytes into the start of the zero-padded 64-byte block.
            Array.Copy(myDate, 0, sdate, 0, myDate.Length);
            snewdate = myDate.Length.ToString("X2") + snewdate;
            int x = 0;
            foreach (byte ss in myDate)
            {
                snewdate = snewdate + Convert.ToString(ss, 16);
                x++;
            }

            // Column 0 must be at most 16, the digest length, or ConstrainedCopy throws.
            Array.ConstrainedCopy(myhashFunction(sdate), 0, ba, bStart, bLength);
        }

        private byte[] StringToByteArray(string inString)
        {
            return Encoding.ASCII.GetBytes(inString);
        }

        /// <summary>
        /// Any exception while hashing yields 16 zero bytes, and the result is a new 16-byte array
        /// on every call.
        /// </summary>
        private byte[] myhashFunction(byte[] bData)
        {
            byte[] outHash = new byte[16];
            byte[] temDate;
            try
            {
                using (MemoryStream stream = new MemoryStream(bData))
                {
                    System.Security.Cryptography.HashAlgorithm alghash =
                        System.Security.Cryptography.HashAlgorithm.Create("MD5");
                    temDate = alghash.ComputeHash(stream);
                }
            }
            catch (Exception ex)
            {
                temDate = new byte[16];
            }
            for (int i = 0; i < 16; i++)
            {
                if (i < temDate.Length)
                {
                    outHash[i] = temDate[i];
                }
            }

            return outHash;
        }
    }
}
