/*
 * Builds request packets made of a 12-byte header followed by the data bytes. The header holds
 * four fixed lead bytes, the data length little-endian, the packet number, the command, the
 * sub-command and a zero status byte. The public constants expose the lead bytes under several
 * names.
 */
using System;

namespace SDKLibrary.CommunicateTools
{
    public class CNCU02199107
    {
        public const Byte COMMAND_STX_1 = 0x02;
        public const Byte COMMAND_STX_2 = 0x19;
        public const Byte COMMAND_STX_3 = 0x91;
        public const Byte COMMAND_STX_4 = 0x07;
        /// <summary>
        /// The status byte is written as 0 in every request built here.
        /// </summary>
        private const Byte COMMAND_STATUS = 0;
        /// <summary>回應封包的表頭名稱 (02 19 91 07)</summary>
        public const Byte DRAROMEX_HEAD = COMMAND_STX_1;
        public const Byte MODULE_ID = COMMAND_STX_2;
        public const Byte MODULE_CODE = COMMAND_STX_3;
        public const Byte CHANNEL_ADDR = COMMAND_STX_4;

        /// <summary>
        /// 基本命令長度
        /// </summary>
        public const int BASE_COMMAND_LENGTH = 12;

        /// <summary>
        /// COMMAND
        /// </summary>
        /// <param name="inPacketNO">傳送包碼。</param>
        /// <param name="inCMD">命令類型CMD。</param>
        /// <param name="inSubCMD">命令類型CMD_SUB。</param>
        /// <param name="inData">資料。</param>
        public static byte[] CreateBaseArray(int inPacketNO, int inCMD, int inSubCMD, byte[] inData)
        {
            int iDataLength = 0;
            int iAllBytes = BASE_COMMAND_LENGTH;
            if (inData != null && inData.Length > 0)
            {
                // Data beyond 65536 bytes is cut off; null or empty data gives a bare 12-byte
                // header with length 0.
                iDataLength = inData.Length >= 65536 ? 65536 : inData.Length;
                iAllBytes += iDataLength;
            }

            byte[] bBuffer = new byte[iAllBytes];
            bBuffer[0] = COMMAND_STX_1;
            bBuffer[1] = COMMAND_STX_2;
            bBuffer[2] = COMMAND_STX_3;
            bBuffer[3] = COMMAND_STX_4;

            int iOneLen = iDataLength;
            // The length is stored low byte first: 300 data bytes give 2C 01 00 00 and a 312-byte
            // packet.
            bBuffer[4] = (byte)(iOneLen & 0x000000ff);
            bBuffer[5] = (byte)((iOneLen & 0x0000ff00) >> 8);
            bBuffer[6] = (byte)((iOneLen & 0x00ff0000) >> 16);
            bBuffer[7] = (byte)((iOneLen & 0xff000000) >> 24);

            // Only the low byte of each value is kept, so packet number 256 is sent as 0.
            bBuffer[8] = (byte)inPacketNO;
            bBuffer[9] = (byte)inCMD;
            bBuffer[10] = (byte)inSubCMD;
            bBuffer[11] = COMMAND_STATUS;
            
            if (inData != null && iDataLength > 0)
            {
                Array.Copy(inData, 0, bBuffer, BASE_COMMAND_LENGTH, iDataLength);
            }
            
            return bBuffer;
        }
    }
}
