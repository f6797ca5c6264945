/*
 * Encrypts and decrypts hex-encoded data with Triple DES in ECB mode with no padding, and wraps
 * text into a timestamped frame. Both cipher methods follow the same path: parse hex with
 * StringToByteArray, configure a fresh provider, run a single TransformFinalBlock, clear the
 * provider in a finally block, then return the bytes as hex text. Encryption pads the message with
 * zero bytes up to a multiple of 8. Decryption hands back every decrypted byte, so that zero
 * padding comes back with the plaintext. makebluetoothdata puts HUN before and after the data and
 * inserts four time digits at fixed positions.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace CommLibrary
{
    public class TriDes
    {
        public string EncryptString(string HexMessage, string HexPassphrase)
        {
            // The key must be exactly 48 hex digits (24 bytes). Any other length returns an empty
            // string instead of throwing, but a null key throws NullReferenceException here.
            if (HexPassphrase.Length != 48 ) return "";

            Byte[] resultArray;

            UTF8Encoding UTF8 = new UTF8Encoding();
            // Step 3. Setup the encoder 
            //     从秘钥字符串中生成byte数组

           
            byte[] Key = StringToByteArray(HexPassphrase);
 

           

            TripleDESCryptoServiceProvider TDESAlgorithm = new TripleDESCryptoServiceProvider();

            // The Key setter throws CryptographicException for key lengths Triple DES rejects and
            // for keys it treats as weak.
            TDESAlgorithm.Key = Key;
            TDESAlgorithm.Mode = CipherMode.ECB;
            // With PaddingMode.None the transform accepts only whole 8-byte blocks, which is why
            // the zero padding below is needed.
            TDESAlgorithm.Padding = PaddingMode.None;

            // 待加密数据 byte 数组形式
            byte[] DataToEncrypt = StringToByteArray(HexMessage);
            //需要加密的数据，采用ERC加密，加密算法分组每组的长度必须是8的倍数，仅当长度不够8的倍数时，补齐0，
            int numberToEncrypt = DataToEncrypt.Length % 8;
            // Example: 10 hex digits give 5 bytes, so the remainder is 5 and the array grows to 8
            // with three zero bytes. A length that is already a multiple of 8, including empty
            // input, is left unchanged.
            if (numberToEncrypt != 0)
            {
                Array.Resize(ref DataToEncrypt, DataToEncrypt.Length + (8 - numberToEncrypt));
            }

            // 声明的临时加密器对象：

            try
            {
                ICryptoTransform cTransform = TDESAlgorithm.CreateEncryptor();
                //这个函数返回加密后的byte数组
                resultArray = cTransform.TransformFinalBlock(DataToEncrypt, 0, DataToEncrypt.Length);

            }
            finally
            {
                // Clear runs even when CreateEncryptor or the transform throws, so the provider
                // and its key are released on every path.
                TDESAlgorithm.Clear();
                
            }

            string result = CommMsg.Bytes2HexStr(resultArray, false);

            return result;

        }



        /// <summary>
        /// There is no key-length check here, so a 32-digit (16-byte) key is also accepted by the
        /// provider. The ciphertext must be a whole number of 8-byte blocks or TransformFinalBlock
        /// throws, and callers must strip any zero padding themselves.
        /// </summary>
        public string DecryptString(string HexMessage, string HexPassphrase)
        {
            Byte[] DataToDecrypt;
            UTF8Encoding UTF8 = new UTF8Encoding();

            MD5CryptoServiceProvider MD5 = new MD5CryptoServiceProvider();

            byte[] Key = StringToByteArray(HexPassphrase);

            TripleDESCryptoServiceProvider TDESAlgorithm = new TripleDESCryptoServiceProvider();

            TDESAlgorithm.Key = Key;
            TDESAlgorithm.Mode = CipherMode.ECB;
            TDESAlgorithm.Padding = PaddingMode.None;

            byte[] DataToEncrypt = StringToByteArray(HexMessage);
           

            // 声明的临时解密器对象：
     
            try
            {
                ICryptoTransform cTransform = TDESAlgorithm.CreateDecryptor();
                //这个函数返回解密后的byte数组
                DataToDecrypt = cTransform.TransformFinalBlock(DataToEncrypt, 0, DataToEncrypt.Length);

            }
            finally
            {
                TDESAlgorithm.Clear();
                MD5.Clear();
            }

            string result = CommMsg.Bytes2HexStr(DataToDecrypt, false);

            return result;
        }

        /// <summary>
        /// 将16进制字符串转成 byte数组
        /// </summary>
        /// <param name="hex"></param>
        /// <returns></returns>
        private static byte[] StringToByteArray(string hex)
        {
            // Each pair of characters is parsed in base 16, for example "0A1f" gives {0x0A, 0x1F}.
            // An odd length makes the last Substring throw ArgumentOutOfRangeException, and a
            // non-hex character throws FormatException.
            int NumberChars = hex.Length;
            byte[] bytes = new byte[NumberChars / 2];
            for (int i = 0; i < NumberChars; i += 2)
                bytes[i / 2] = Convert.ToByte(hex.Substring(i, 2), 16);
            return bytes;
        }


        /// <summary>
        /// 对数据进行蓝牙模式的封装，格式hun,数据,hun,将生成的数据字数定为固定字数
        /// </summary>
        /// <param name="sindata"></param>
        /// <returns></returns>
        public String makebluetoothdata(String sindata)
        {
            String stemp;

            // The "ffff" format gives the four digits of ten-thousandths of a second, such as
            // "0427".
            String msdate = DateTime.Now.ToString("ffff");


            // Digits are inserted from the highest position down so that each insert leaves the
            // lower positions unshifted. Example: 24 data characters give a 30-character frame,
            // and digits 3, 2, 1 and 0 go in at 27, 19, 11 and 3, giving 34 characters. Empty data
            // gives "HUNHUN", which only passes the last check and becomes "HUN0HUN".
            stemp = "HUN" + sindata + "HUN";   // HUN加密数据HUN三组

            //进行插码 插入毫秒时间
            if (stemp.Length >= 27)
            {
                stemp = stemp.Insert(27, msdate.Substring(3, 1));
            }

            if (stemp.Length >= 19)
            {
                stemp = stemp.Insert(19, msdate.Substring(2, 1));
            }

            if (stemp.Length >= 11)
            {
                stemp = stemp.Insert(11, msdate.Substring(1, 1));
            }


            if (stemp.Length >= 3)
            {
                stemp = stemp.Insert(3, msdate.Substring(0, 1));
            }
            


            return stemp;
        }

        /// <summary>
        /// 读卡的时候制作数据长度
        /// </summary>
        /// <param name="bincardno"></param>
        /// <param name="sinencrykey"></param>
        /// <returns></returns>
        public String makemcarddata(byte[] bincardno, string sinencrykey)
        {
            String sOrgData = "";

            byte[] abindata = new byte[24];

            bool bsuccess = false;

            return sOrgData;
        }



       

    }
}
