/*
 * Fills a 16-byte field of a buffer with the MD5 digest of a tab-separated control line. MakeValue
 * reads the length and a decimal offset, joins every column, encodes the result as UTF-8 and
 * hashes it with the byte overload of myhashFunction. The 16-byte result is copied in at the
 * offset.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace XProtocol
{
    /// <summary>
    /// Hashes with MD5 and always writes 16 bytes at the parsed offset.
    /// </summary>
    class ClassHS
    {
        int _iAddress;
        public void MakeValue(byte[] ba, string sCtrl)
        {
            string[] s = sCtrl.Split('\t');

            byte bLength, bStart, bStartB, bEndB;
            string tem = "";

            bLength = Convert.ToByte(s[0]);
            bStart = Convert.ToByte(s[1]);
            byte[] myHash = new byte[bLength];
            // The joined columns are hashed as bytes.
            foreach (string ss in s)
            {
                // The columns join with no separator, and the length and offset columns are
                // included. For example, "16", "4" and "x" become "164x".
                tem = tem + ss;
            }

            myHash = myhashFunction(System.Text.Encoding.UTF8.GetBytes(tem));

            // The copy length is fixed at 16, so bLength does not limit it. ba must hold bStart +
            // 16 bytes or ConstrainedCopy throws.
            Array.ConstrainedCopy(myHash, 0, ba, bStart, 16);
        }

        private byte[] myhashFunction(string sFile)
        {
            string sfile = sFile;
            System.Security.Cryptography.HashAlgorithm alghash =
                    System.Security.Cryptography.HashAlgorithm.Create("MD5");
            System.IO.FileStream fstr = new System.IO.FileStream(sfile, System.IO.FileMode.Open,
                    System.IO.FileAccess.Read);
            byte[] outHash = alghash.ComputeHash(fstr);
            fstr.Close();

            return outHash;
        }

        /// <summary>
        /// Returns 16 bytes; on error they are zeros.
        /// </summary>
        private byte[] myhashFunction(byte[] bData)
        {
            byte[] outHash = new byte[16];
            byte[] temDate;
            try
            {
                using (MemoryStream stream = new MemoryStream(bData))
                {
                    HashAlgorithm alghash = System.Security.Cryptography.HashAlgorithm.Create("MD5");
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
