using System;

namespace SDKLibrary.RAC900Tools
{
    /// <summary>
    /// Builds and strips the RAC900 serial frame: 7E 7E 01, then the body, then a trailing 7E. The
    /// body is node, command and data.
    /// </summary>
    public class CRAC900Protocol
    {
        private const byte COMMAND_STX = 0x7E;          //Read Command HeaderStart
        private const byte COMMAND_STX2 = 0x01;         //Read Command HeaderAdd

        private const Int32 _HEAD_LEN = 3;           //Head Len
        private const Int32 _TAIL_LEN = 1;           //Tail Len

        private const Int32 _ARRAY_SIZE = 512;       //陣列大小
        private const Int32 _MAX_NODE = 0xFF;        //總NodeAddress
        private const Int32 _ERR_PARAMETER = -101;   //傳入的參數錯誤
        private const Int32 _ERR_FRAME = -102;       //資料Frame有誤

        /// <summary>
        /// 翻譯SEND資料
        /// </summary>
        /// <param name="_nNodeId"></param>
        /// <param name="_nCommand"></param>
        /// <param name="_pcReadBuffer"></param>
        /// <param name="_nSendLen"></param>
        /// <param name="acSend"></param>
        /// <returns></returns>
        public static int TSM_SendEncode(int _nNodeId, int _nCommand, byte[] _pcReadBuffer, int _nSendLen, ref byte[] acSend)
        {
            // A fresh 512-byte buffer replaces the caller's array. The framed result is 3 + 2 +
            // len + 1 bytes, so len must stay at or below 506.
            acSend = new byte[_ARRAY_SIZE];

            int nlen = 0;

            // Node IDs must be in 1 to 255; 0 is rejected.
            if (_nNodeId <= 0 || _nNodeId > _MAX_NODE)
            {
                return _ERR_PARAMETER;
            }

            //清空SEND 暫存器
            for (int i = 0; i < _ARRAY_SIZE; i++)
            {
                acSend[i] = 0;
            }

            //傳送設定
            acSend[0] = Convert.ToByte(_nNodeId);
            // Convert.ToByte throws for a command outside 0 to 255.
            acSend[1] = Convert.ToByte(_nCommand);
            System.Array.Copy(_pcReadBuffer, 0, acSend, 2, _nSendLen);

            //封包資料
            nlen = TSMPackageData(ref acSend, (2 + _nSendLen));

            return nlen;
        }

        /// <summary>
        /// 封包資料
        /// </summary>
        /// <param name="_pcData"></param>
        /// <param name="_nBodyLen"></param>
        /// <returns></returns>
        public static int TSMPackageData(ref byte[] _pcData, int _nBodyLen)
        {
            // Frames in place. The body is copied out, and the header-wrapped frame is written
            // back over the start of the same array. The array must be at least body + 4 bytes
            // long.
            int nLen = 0;

            if (_nBodyLen <= 0)
            {
                return _ERR_PARAMETER;
            }

            //封包完整資料 (標頭+內容+標尾)
            nLen = _HEAD_LEN + _nBodyLen + _TAIL_LEN;
            byte[] _pAddSend = new byte[nLen];

            //清空暫存陣列
            for (int i = 0; i < nLen; i++)
            {
                _pAddSend[i] = 0;
            }

            //設定標頭
            _pAddSend[0] = COMMAND_STX;
            _pAddSend[1] = COMMAND_STX;
            _pAddSend[2] = COMMAND_STX2;
            //內容資料
            Array.Copy(_pcData, 0, _pAddSend, 3, _nBodyLen);
            //設定標尾
            _pAddSend[(3 + _nBodyLen + 1) - 1] = COMMAND_STX;

            Array.Copy(_pAddSend, 0, _pcData, 0, nLen);

            return nLen;
        }

        /// <summary>
        /// 解開資料
        /// </summary>
        /// <param name="_pcData"></param>
        /// <param name="_nFullLen"></param>
        /// <returns></returns>
        public static int TSMUnpackageData(ref byte[] _pcData, int _nFullLen)
        { 
            // The full length counts the header and trailer, so the body is fullLen - 4. A frame
            // of 4 bytes or fewer is rejected before any byte is read.
            int nlen = 0;

            //回傳資料
            nlen = _nFullLen - _HEAD_LEN - _TAIL_LEN;

            if (nlen <= 0)
            {
                return _ERR_PARAMETER;
            }

            byte[] _pRtn = new byte[nlen];

            // Checks all three header bytes and the trailer. Body bytes are not checked, so a 7E
            // inside the body is accepted as data.
            if (_pcData[0] != COMMAND_STX)
            { 
                return _ERR_FRAME;
            }
            if (_pcData[1] != COMMAND_STX)
            { 
                return _ERR_FRAME;
            }
            if (_pcData[2] != COMMAND_STX2)
            { 
                return _ERR_FRAME;
            }
            if (_pcData[_nFullLen - 1] != COMMAND_STX)
            { 
                return _ERR_FRAME;
            }

            //只取有回傳資料部分
            Array.Copy(_pcData, _HEAD_LEN, _pRtn, 0, nlen);

            //清除輸入的資料
            for (int i = 0; i < _pcData.Length; i++)
            {
                _pcData[i] = 0;
            }

            Array.Copy(_pRtn, _pcData, nlen);

            return nlen;
        }

        /// <summary>
        /// XOR
        /// </summary>
        /// <param name="inBuffer"></param>
        /// <param name="inOffset"></param>
        /// <param name="inCount"></param>
        /// <returns></returns>
        public static byte GetXOR(byte[] inBuffer, int inOffset, int inCount)
        {
            // Starts at 0xFF, not 0. The XOR of bytes 01 02 is 0xFC, and invalid arguments also
            // return 0xFF.
            byte XOR = 0xFF;    // Default XOR Value

            // Safe checking by Param
            if (
                (inBuffer == null) ||           // Buffer is null
                (inOffset < 0) ||               // offset is minus
                (inBuffer.Length <= inOffset)   // offset + 1 is more than buffer length
            )
                return XOR;

            int tempLen = inBuffer.Length;

            // The count is cut short at the buffer end rather than failing. A negative count
            // returns the start value.
            for (int i = 0; i < inCount; i++)
            {
                int tempOffset = inOffset + i;
                
                // Check Addition not overflow buffer size
                if (tempOffset < tempLen)
                    XOR ^= inBuffer[tempOffset];
                else
                    break;  // Addition overflow buffer size by break.
            }
            return XOR;
        }

        /// <summary>
        /// SUM
        /// </summary>
        /// <param name="inBuffer"></param>
        /// <param name="inOffset"></param>
        /// <param name="inCount"></param>
        /// <returns></returns>
        public static byte GetSUM(byte[] inBuffer, int inOffset, int inCount)
        {
            // Addition wraps at 256, for example 0xF0 + 0x20 = 0x10. Invalid arguments return 0.
            byte SUM = 0x00;    // Default SUM Value
            // Safe checking by Param
            if (
                (inBuffer == null) ||           // Buffer is null
                (inOffset < 0) ||               // offset is minus
                (inBuffer.Length <= inOffset)   // offset + 1 is more than buffer length
            )
                return SUM;

            int tempLen = inBuffer.Length;

            for (int i = 0; i < inCount; i++)
            {
                int tempOffset = inOffset + i;
                
                // Check Addition not overflow buffer size
                if (tempOffset < tempLen)
                    SUM += inBuffer[tempOffset];
                else
                    break;  // Addition overflow buffer size by break.
            }
            return SUM;
        }

    }
}
