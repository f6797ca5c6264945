/*
 * Runs table reads and writes against an RCU device over the communication tool held by the base
 * class. Each call checks the caller's buffers and the tool, encodes a request with CRCU2442 from
 * _Nodeid, NextPackNo and a table code, then sends it with _CommunicateTool.Talk using
 * RCU_CheckBuffer. CheckTalkReadBuffer then validates the reply frame and finds where its data
 * starts before any data is copied out. Every failure returns false with a code in ioErrorCode,
 * and success sets it to 0. DoWriteTable is a checked front end to DoWriteTableEx, which sends the
 * table code as the first byte ahead of the caller's data.
 */
using System;

namespace SDKLibrary.CommunicateTools
{
	/// <summary>
	/// ADeviceBaseRCU = abstract( 設備基類 RCU )
	/// <para>說明:對設備的通訊協定試作</para>
	/// <para>備註:本module與實體設備的Protocol最密切</para>
	/// <para>histroy:2009/09/09定稿</para>
	/// </summary>
    public abstract class ADeviceBaseRCU : ADraromexBase
    {
        /// <summary>
        /// 從models讀資料
        /// </summary>
        /// <param name="inFunction">機房表格命令代碼</param>
        /// <param name="outBuffer">資料輸出Buf</param>
        /// <param name="outBufSize">資料輸出Buf長度</param>
        /// <param name="ioErrorCode">錯誤代碼</param>
        /// <returns>True or False</returns>
        public bool DoReadTable(int inFunction, byte[] outBuffer, ref int outBufSize, ref int ioErrorCode)
        {
            //### 01 確認context值
            if (outBuffer == null || outBuffer.Length == 0)
            {
                // An empty or null output buffer is rejected before any traffic, so a read that
                // has nowhere to put its answer never reaches the device.
                ioErrorCode = NULL_OUT_BUFFER;
                return false;
            }
            // CheckCommunicateTool fills ioErrorCode itself, so this branch only passes its result
            // on.
            if (!CheckCommunicateTool(_CommunicateTool, ref ioErrorCode))
            {
                return false;
            }

            //### 02 組合適合設備的命令通訊通訊陣列
            byte[] tLSCmdArray = CRCU2442.sReadEncode(_Nodeid, NextPackNo, inFunction);
            // A null or too-short encoder result counts as a failed encoding, and nothing is sent.
            if (!CheckCommandArray(tLSCmdArray, ref ioErrorCode))
            {
                return false;
            }

            //### 03 讀取資訊
            int tDataLength = 0; //回應的長度
            // Both values are filled only by CheckTalkReadBuffer and are used only after it
            // returns true.
            int tDataOffset = 0; //回應的起點偏移值

            //### 03.01 實際通訊
            byte[] tTalkReadBuffer = _CommunicateTool.Talk(tLSCmdArray, 0, tLSCmdArray.Length, new CheckFunction(ACommunicateBase.RCU_CheckBuffer));
            //### 03.02 檢查回傳檢查
            if (!CheckTalkReadBuffer(tTalkReadBuffer, ref tDataLength, ref tDataOffset, ref ioErrorCode))
            {
                // Framing, CRC, device status and length faults all stop here, and outBuffer is
                // left untouched.
                return false;
            }
            //### 03.03 把回傳的資料傳出去
            //- 防止輸出的buf不夠大
            int tSize = (tDataLength <= outBuffer.Length) ? tDataLength : outBuffer.Length;
            // The data is truncated to the caller's buffer without an error. For example, a reply
            // with 20 data bytes read into a 16-byte buffer copies 16 bytes and sets outBufSize to
            // 16.
            Array.Copy(tTalkReadBuffer, tDataOffset, outBuffer, 0, tSize); //拷貝可用資料
            //- OutPut值
            outBufSize = tSize;
            ioErrorCode = 0;
            return true;
        }


        /// <summary>
        /// 寫入資料指定狀況資訊
        /// </summary>
        /// <param name="inFunction">機房表格命令代碼</param>
        /// <param name="inBuffer">內容Buf</param>
        /// <param name="inBufSize">內容Buf長度</param>
        /// <param name="ioErrorCode">錯誤代碼</param>
        /// <returns>True or False</returns>
        public bool DoWriteTable(int inFunction, byte[] inBuffer, int inBufSize, ref int ioErrorCode)
        {
            // False serves both as the result for bad input and as inCheck, so DoWriteTableEx
            // skips its own buffer checks; with checks on, the null outBuffer passed below would
            // fail as NULL_OUT_BUFFER.
            const bool tCheck = false;  //不檢查 io_context 和 readBuffer

            // inBufSize must be between 1 and inBuffer.Length. Bytes past inBufSize are not sent.
            if (inBuffer == null || inBuffer.Length <= 0 || inBufSize <= 0 || inBuffer.Length < inBufSize)
            {
                ioErrorCode = NULL_IN_BUFFER;
                return tCheck;
            }

            int tOutBuffSize = 0;
            // A null output buffer means any reply data is dropped, and tOutBuffSize only receives
            // 0.
            return DoWriteTableEx(inFunction, inBuffer, inBufSize, null, ref tOutBuffSize, ref ioErrorCode, tCheck);
        }


        /// <summary>
        /// 寫入資料指定狀況資訊
        /// </summary>
        /// <param name="inFunction">機房表格命令代碼</param>
        /// <param name="inBuffer">內容Buf</param>
        /// <param name="inBufSize">內容Buf長度</param>
        /// <param name="outBuffer">資料輸出Buf</param>
        /// <param name="outBufSize">資料輸出Buf長度</param>
        /// <param name="ioErrorCode">錯誤代碼</param>
        /// <param name="inCheck">是否檢查緩衝區</param>
        /// <returns>True or False</returns>
        public bool DoWriteTableEx(int inFunction, byte[] inBuffer, int inBufSize, byte[] outBuffer, ref int outBufSize, ref int ioErrorCode, bool inCheck)
        {
            //### 01 確認context值
            if (inCheck && (inBuffer == null || inBuffer.Length <= 0 || inBufSize <= 0 || inBuffer.Length < inBufSize))
            {
                // These checks apply only when inCheck is true. Unchecked callers may pass a null
                // inBuffer and size 0, which sends a packet holding only the table code.
                ioErrorCode = NULL_IN_BUFFER;
                return false;
            }
            if (inCheck && (outBuffer == null || outBuffer.Length <= 0))
            {
                ioErrorCode = NULL_OUT_BUFFER;
                return false;
            }
            // The tool is always checked, whatever inCheck says.
            if (!CheckCommunicateTool(_CommunicateTool, ref ioErrorCode))
            {
                return false;
            }


            //### 02 組合適合設備的命令通訊通訊陣列
            //- 組合封包(指令加資訊)
            byte[] tSrcPack = new byte[inBufSize + 1];
            // The cast keeps only the low byte of inFunction. For example, table 11 with three
            // data bytes builds the four-byte packet {11, d0, d1, d2}.
            tSrcPack[0] = (byte)inFunction;
            // This guard lets unchecked callers send the table code alone.
            if (inBuffer != null && 0 < inBufSize)
            {
                Array.Copy(inBuffer, 0, tSrcPack, 1, inBufSize);
            }
            // The write request uses the same node id and packet-number source as reads.
            byte[] tLSCmdArray = CRCU2442.sWriteEncode(_Nodeid, NextPackNo, tSrcPack);
            if (!CheckCommandArray(tLSCmdArray, ref ioErrorCode))
            {
                return false;
            }


            //### 03 讀取資訊
            int tDataLength = 0; //回應的長度
            int tDataOffset = 0; //回應的起點偏移值
            //### 03.01 實際通訊
            byte[] tTalkReadBuffer = _CommunicateTool.Talk(tLSCmdArray, 0, tLSCmdArray.Length, new CheckFunction(ACommunicateBase.RCU_CheckBuffer));
            //### 03.02 檢查回傳檢查
            if (!CheckTalkReadBuffer(tTalkReadBuffer, ref tDataLength, ref tDataOffset, ref ioErrorCode))
            {
                return false;
            }
            //### 03.03 把回傳的資料傳出去(又可能沒有回傳值)
            if (tDataLength > 0 && outBuffer != null && outBuffer.Length > 0)
            {
                // Data is copied only when the reply carries some and the caller supplied a
                // buffer, truncated to that buffer's length.
                int tSize = (tDataLength <= outBuffer.Length) ? tDataLength : outBuffer.Length;
                Array.Copy(tTalkReadBuffer, tDataOffset, outBuffer, 0, tSize); //拷貝可用資料
                outBufSize = tSize; //OutPut值
            }
            else
            {
                // outBufSize is reset here so a reply without data never leaves a stale size
                // behind.
                outBufSize = 0; //OutPut值
            }
            ioErrorCode = 0;
            return true;
        }



        /*--------------------------------------------------------------------------------------
         * 特殊的function
        ----------------------------------------------------------------------------------------*/

        #region Read封包與Write封包的一般性檢查

        /// <summary>
        /// 檢查產生的Read封包是不是足夠長
        /// </summary>
        /// <param name="inCmdArray"></param>
        /// <param name="ioErrorCode"></param>
        /// <returns>True or False</returns>
        protected static bool CheckCommandArray(byte[] inCmdArray, ref int ioErrorCode)
        {
            //檢查 Command Array
            //upack無資料為11.有資料為12
            if (inCmdArray == null || inCmdArray.Length < 11)
            {
                // Requests shorter than 11 bytes fail with NULL_COMMAND_BUFFER.
                ioErrorCode = NULL_COMMAND_BUFFER;
                return false;
            }
            ioErrorCode = 0;
            return true;
        }


        /// <summary>
        /// 檢查回傳封包中應該可以傳出的資料長度與偏移值
        /// </summary>
        /// <param name="inReadBuffer">讀取緩衝</param>
        /// <param name="outDataLength">可以輸出的長度</param>
        /// <param name="outDataOffset">偏移值</param>
        /// <param name="ioErrorCode">錯誤代碼</param>
        /// <returns></returns>
        protected static bool CheckTalkReadBuffer(byte[] inReadBuffer, ref int outDataLength, ref int outDataOffset, ref int ioErrorCode)
        {
            //檢查 Read Buffer
            //### 01
            if (inReadBuffer == null || inReadBuffer.Length == 0)
            {
                // A null or empty reply usually means Talk got no acceptable frame back.
                ioErrorCode = NULL_READ_BUFFER;
                return false;
            }
            //### 02
            if (inReadBuffer.Length < 13) //uPack 回應至少 12
            {
                // Replies under 13 bytes are refused before any index below is read, so fixed
                // offsets up to 10 and the tail bytes stay in range.
                ioErrorCode = ERROR_READ_BUFFER_LENGTH;
                return false;
            }
            //### 03
            if (inReadBuffer[0] != 0x42 || inReadBuffer[inReadBuffer.Length - 3] != 0x03)
            {
                // The frame must start with 0x42 and hold 0x03 three bytes from the end, which
                // leaves exactly two bytes for the CRC.
                ioErrorCode = ERROR_READ_BUFFER_END_CHAR;
                return false;
            }
            //### 04
            int tvalueA = inReadBuffer[inReadBuffer.Length - 1];
            // The stored CRC is low byte first. For example, tail bytes 0x34, 0x12 give 0x1234,
            // which is compared with CRC16 computed over every byte before those two.
            tvalueA = (tvalueA << 8) + inReadBuffer[inReadBuffer.Length - 2];
            int tvalueB = CRC16.GenCRC16(inReadBuffer, inReadBuffer.Length - 2); //CRC16檢查除去CRC字串以外的字串
            if (tvalueA != tvalueB)
            {
                ioErrorCode = ERROR_READ_BUFFER_CRC16;
                return false;
            }
            //### 05
            int tErrorCode = inReadBuffer[6] & 0x7F;
            // The low seven bits of byte 6 are the device status, and the top bit is masked off.
            // Any nonzero status is mapped to a library error code.
            if (0 != tErrorCode)
            {
                switch (tErrorCode)
                {
                    case 1: ioErrorCode = ERROR_READ_BUFFER_CODE_01; break;
                    case 2: ioErrorCode = ERROR_WRITE_BUFFER_CRC16; break;
                    case 3: ioErrorCode = ERROR_WRITE_BUFFER_COMMAND; break;
                    case 5: ioErrorCode = ERROR_READ_BUFFER_BUSY; break;
                    // Status 4 and every unlisted nonzero status share ERROR_READ_BUFFER_CODE_04.
                    default: ioErrorCode = ERROR_READ_BUFFER_CODE_04; break;
                }
                return false;
            }
            //### 06 資料長度
            // - 長度正數
            int tvalue = inReadBuffer[7];
            // - 長度的反數
            int tLengN = 0;
            int tLength = 0;
            int tDataOffset = 0;
            // A nonzero byte 8 is a one-byte length with data from offset 9. Zero in byte 8
            // selects a 16-bit length in bytes 9 (low) and 10 (high), with data from offset 11.
            if (inReadBuffer[8] != 0)
            {
                tLength = inReadBuffer[8];
                tLengN = (tLength ^ 0xFF) & 0xFF;
                tDataOffset = 9;
            }
            else
            {
                int tLength_LSB = inReadBuffer[9];
                int tLength_HSB = (inReadBuffer[10]);
                tLength = (tLength_HSB << 8) | tLength_LSB;
                tLengN = ((tLength_LSB ^ tLength_HSB) ^ 0xFF) & 0xFF;
                tDataOffset = 11;
            }
            // Byte 7 must be the inverse of the length byte, or of the XOR of both length bytes.
            // Length 5 needs 0xFA, and length 0x0102 needs (0x02 ^ 0x01) ^ 0xFF = 0xFC.
            if (tvalue != tLengN)
            {
                ioErrorCode = ERROR_READ_BUFFER_LENGTH_BCC;
                return false;
            }
            // - 資料不可超出結尾字元(ETX + CRC16)之前的範圍
            if (tLength > inReadBuffer.Length - 3 - tDataOffset)
            {
                // The data must end before ETX. For example, a 13-byte reply with offset 9 allows
                // at most 13 - 3 - 9 = 1 data byte.
                ioErrorCode = ERROR_READ_BUFFER_LENGTH;
                return false;
            }
            // Outputs are written only on success, so callers keep their initial values after any
            // failure.
            outDataLength = tLength;
            outDataOffset = tDataOffset;
            ioErrorCode = 0;
            return true;

        }

        /// <summary>
        /// 檢查回傳封包中應該可以傳出的資料長度與偏移值
        /// </summary>
        /// <param name="inReadBuffer">讀取緩衝</param>
        /// <param name="ioErrorCode">錯誤代碼</param>
        public static bool CheckTalkReadBuffer(byte[] inReadBuffer, ref int ioErrorCode)
        {
            int tOutDataLength = 0;
            int tOutDataOffset = 0;
            // This public overload validates the frame only and discards the length and offset.
            return CheckTalkReadBuffer(inReadBuffer, ref tOutDataLength, ref tOutDataOffset, ref ioErrorCode);
        }
        #endregion





    }
}
