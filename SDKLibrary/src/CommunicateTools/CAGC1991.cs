/*
 * Builds AGC1991 command frames as byte arrays. Each builder gets a frame from CreateBaseArray
 * that is sized to its payload and already holds the start byte, packet number, node, plain agent
 * code, command, length fields and end byte. The builder then writes its data at index 9, or at
 * index 11 for payloads over 255 bytes, and calls SetCRC16 and then SetAGC. SetAGC must run after
 * SetCRC16, because EncryptionAgentCode mixes the packet number and both CRC bytes into the 3-byte
 * agent code that replaces bytes 3 to 5. DecryptionAgentCode undoes that mixing, and the Uni
 * builders make the same frame without an agent code.
 */
using System;

namespace SDKLibrary.CommunicateTools
{
    /// <summary>
    /// 控制器連接方式AGC1991
    /// </summary>
    public class CAGC1991 : IAGC1991
    {

        /// <summary>
        /// First byte of every frame: CreateBaseArray and CreateUniBaseArray both put it at index
        /// 0, and COMMAND_ETX at the last index.
        /// </summary>
        private const byte COMMAND_STX = 0x19;

        private const byte COMMAND_READ = 0x00;
        private const byte COMMAND_WRITE = 0x01;
        private const byte COMMAND_RW = 0x02;


        private const byte COMMAND_POLLING_0X10 = 0x10;
        private const byte COMMAND_POLLING_0X1F = 0x1F;

        private const byte COMMAND_ETX = 0x03;

        private const byte COMMAND_REBOOT = 0x11;//重啟


        //0x14訊號下6A 00 00 02 00 01   0x14要求回傳全部實際資料
        private const byte COMMAND_DUMP = 0x14;

        /// <summary>
        /// Length of a frame with one data byte: 9 header bytes (indices 0 to 8), one data byte,
        /// two CRC bytes and the end byte. CreateBaseArray adds to this for longer payloads.
        /// </summary>
        public const int BASE_COMMAND_LENGTH = 13;

        /// <summary>
        /// Smallest agent code array that CreateBaseArray copies into the header; a null or shorter
        /// array leaves bytes 3 to 5 at zero.
        /// </summary>
        public const int DEFAULT_AGC_LENGTH = 3;



        private const byte UniCMD20 = 0x20;
        private const byte UniCMD21 = 0x21;
        private const byte UniCMD22 = 0x22;
        private const byte UniCMD23 = 0x23;
        private const byte UniCMD24 = 0x24;
        private const byte UniCMD25 = 0x25;

        #region IAGC1991 成員 read
        /// <summary>
        /// 編碼read指令
        /// </summary>
        /// <param name="node">通訊節點號</param>
        /// <param name="packNun">通訊封包流水號(0~255)</param>
        /// <param name="hexData">封包資料[0]為對應的rtable</param>
        /// <param name="sAGC">加密安全碼</param>
        /// <returns></returns>
        public byte[] ReadEncode(int node, int packNun, byte[] hexData, byte[] sAGC)
        {
            // Only the first byte of hexData is used, as the table number; a null or empty array
            // yields null instead of a frame.
            if (hexData == null || hexData.Length == 0)
                return null;

            return sReadEncode(node, packNun, (int)hexData[0], sAGC);
        }

        /// <summary>
        /// Same frame as ReadEncode, but the table number is passed directly, so there is no null
        /// check and sReadEncode keeps only its low byte.
        /// </summary>
        public byte[] ReadEncodeEx(int node, int packNun, int rTable, byte[] sAGC)
        {
            return sReadEncode(node, packNun, rTable, sAGC);
        }

        /// <summary>
        /// 編碼write指令
        /// </summary>
        /// <param name="node">通訊節點號</param>
        /// <param name="packNun">通訊封包流水號(0~255)</param>
        /// <param name="hexData">封包資料</param>
        /// <param name="sAGC">加密安全碼</param>
        /// <returns></returns>
        public byte[] WriteEncode(int node, int packNun, byte[] hexData, byte[] sAGC)
        {
            return sWriteEncode(node, packNun, hexData, sAGC);
        }

        /// <summary>
        /// 編碼read/write指令
        /// </summary>
        /// <param name="node">通訊節點號</param>
        /// <param name="packNun">通訊封包流水號(0~255)</param>
        /// <param name="hexData">封包資料</param>
        /// <param name="sAGC">加密安全碼</param>
        /// <returns></returns>
        public byte[] ReadWriteEncode(int node, int packNun, byte[] hexData, byte[] sAGC)
        {
            return sReadWriteEncode(node, packNun, hexData, sAGC);
        }

        /// <summary>
        /// PollingEncode
        /// </summary>
        /// <param name="node">通訊節點號</param>
        /// <param name="packNun">通訊封包流水號(0~255)</param>
        /// <param name="dataIndex"></param>
        /// <param name="hexData"></param>
        /// <param name="sAGC">加密安全碼</param>
        /// <returns></returns>
        public byte[] PollingEncode(int node, int packNun, int dataIndex, byte[] hexData, byte[] sAGC)
        {
            // hexData does not take part here; dataIndex becomes the single data byte of a frame
            // with command COMMAND_POLLING_0X10.
            return sPollingEncode(node, packNun, dataIndex, sAGC);
        }

        public byte[] PollingEncodeEx(int node, int packNun, int lastIndex, byte[] sAGC)
        {
            return sPollingEncode(node, packNun, lastIndex, sAGC);
        }

        #endregion


        /// <summary>
        /// Builds a 13-byte read frame whose only data byte, at index 9, is rTable cast to byte, so
        /// 258 goes out as 2.
        /// </summary>
        public static byte[] sReadEncode(int node, int packNun, int rTable, byte[] sAGC)
        {
            byte[] bTempCommandArray = CreateBaseArray(node, packNun, COMMAND_READ, 1, sAGC);

            //DataLength為1byte, 1~255; rtable的table2~30採單byte IO
            bTempCommandArray[9] = (byte)rTable;

            // The CRC is taken before SetAGC, so it covers the header with the agent code as
            // CreateBaseArray placed it; SetAGC then reads the CRC bytes back out of the frame.
            SetCRC16(bTempCommandArray);
            SetAGC(bTempCommandArray, sAGC);

            return bTempCommandArray;
        }

        public static byte[] sWriteEncode(int node, int packNun, byte[] hexData, byte[] sAGC)
        {
            if (hexData == null || hexData.Length == 0)
                return null;

            // Payloads up to 255 bytes start at index 9, longer ones at 11 because indices 9 and
            // 10 then hold the 16-bit length. For example, 300 bytes gives a 314-byte frame with
            // data at 11 to 310, CRC at 311 and 312, and ETX at 313.
            byte[] bTempCommandArray = CreateBaseArray(node, packNun, COMMAND_WRITE, hexData.Length, sAGC);
            int iTemp = hexData.Length <= 255 ? 9 : 11;

            Array.Copy(hexData, 0, bTempCommandArray, iTemp, hexData.Length);

            SetCRC16(bTempCommandArray);
            SetAGC(bTempCommandArray, sAGC);

            return bTempCommandArray;
        }

        public static byte[] sReadWriteEncode(int node, int packNun, byte[] hexData, byte[] sAGC)
        {
            if (hexData == null || hexData.Length == 0)
                return null;

            byte[] bTempCommandArray = CreateBaseArray(node, packNun, COMMAND_RW, hexData.Length, sAGC);
            // Same layout as sWriteEncode; only the command byte differs.
            int iTemp = hexData.Length <= 255 ? 9 : 11;

            Array.Copy(hexData, 0, bTempCommandArray, iTemp, hexData.Length);

            SetCRC16(bTempCommandArray);
            SetAGC(bTempCommandArray, sAGC);

            return bTempCommandArray;
        }

        /// <summary>
        /// lastIndex is written as one byte at index 9, so values above 255 wrap.
        /// </summary>
        public static byte[] sPollingEncode(int node, int packNun, int lastIndex, byte[] sAGC)
        {
            byte[] bTempCommandArray = CreateBaseArray(node, packNun, COMMAND_POLLING_0X10, 1, sAGC);

            bTempCommandArray[9] = (byte)lastIndex;

            SetCRC16(bTempCommandArray);
            SetAGC(bTempCommandArray, sAGC);

            return bTempCommandArray;
        }


        /// <summary>
        /// Same as sPollingEncode except for the command byte COMMAND_POLLING_0X1F.
        /// </summary>
        public static byte[] sPolling1F_Encode(int node, int packNun, int lastIndex, byte[] sAGC)
        {
            byte[] bTempCommandArray = CreateBaseArray(node, packNun, COMMAND_POLLING_0X1F, 1, sAGC);

            bTempCommandArray[9] = (byte)lastIndex;

            SetCRC16(bTempCommandArray);
            SetAGC(bTempCommandArray, sAGC);

            return bTempCommandArray;
        }




        public static byte[] sBeginDumpCardEncode(int node, int packNun, byte[] sAGC)
        {
            // Two data bytes make a 14-byte frame: data at 9 and 10, CRC at 11 and 12, ETX at 13.
            // sBeginDumpRecordEncode differs only in the second data byte.
            byte[] bTempCommandArray = CreateBaseArray(node, packNun, COMMAND_DUMP, 2, sAGC);

            bTempCommandArray[9] = 0x01; //控制器存取卡類型(有9個位元的卡號)
            bTempCommandArray[10] = 0x01;

            SetCRC16(bTempCommandArray);
            SetAGC(bTempCommandArray, sAGC);

            return bTempCommandArray;
        }

        public static byte[] sBeginDumpRecordEncode(int node, int packNun, byte[] sAGC)
        {
            byte[] bTempCommandArray = CreateBaseArray(node, packNun, COMMAND_DUMP, 2, sAGC);

            bTempCommandArray[9] = 0x01; //控制器存取卡類型(有9個位元的卡號)
            bTempCommandArray[10] = 0x02;

            SetCRC16(bTempCommandArray);
            SetAGC(bTempCommandArray, sAGC);

            return bTempCommandArray;
        }





        /// <summary>
        /// Single-byte dump frame with data 0x02, unlike the two-byte begin frames above.
        /// </summary>
        public static byte[] sKeepDumpEncode(int node, int packNun, byte[] sAGC)
        {
            byte[] bTempCommandArray = CreateBaseArray(node, packNun, COMMAND_DUMP, 1, sAGC);

            bTempCommandArray[9] = 0x02;

            SetCRC16(bTempCommandArray);
            SetAGC(bTempCommandArray, sAGC);

            return bTempCommandArray;
        }

        public static byte[] sRebootEncode(int node, int packNun, byte[] sAGC)
        {
            // The one declared data byte, at index 9, keeps the zero it was allocated with.
            byte[] bTempCommandArray = CreateBaseArray(node, packNun, COMMAND_REBOOT, 1, sAGC);

            SetCRC16(bTempCommandArray);
            SetAGC(bTempCommandArray, sAGC);

            return bTempCommandArray;

        }

        /// <summary>
        /// Frame layout: [0] start, [1] packet number, [2] node, [3..5] agent code, [6] command,
        /// [7] length check, [8] length or 0, then data, two CRC bytes and the end byte. packNun
        /// and node keep only their low byte, so packet number 256 goes out as 0.
        /// </summary>
        public static byte[] CreateBaseArray(int node, int packNun, byte commandNun, int dataLength, byte[] sAGC)
        {
            int iTemp = BASE_COMMAND_LENGTH;

            // A length of 0 or 1 gives 13 bytes, and 2 to 255 adds length minus 1 (5 gives 17).
            // Above 255 the length is clamped at 65535 and length plus 1 is added: one less byte
            // in the base for data, two more for the length at 9 and 10 (300 gives 314).
            if (dataLength > 1)
            {
                if (dataLength <= 255)
                {
                    iTemp += dataLength - 1;
                }
                else
                {
                    if (dataLength > 65535)
                        dataLength = 65535;

                    iTemp += dataLength + 1;
                }
            }
            else
            {
                // Lengths below 1 are written into the length fields as one byte.
                dataLength = 1;
            }

            byte[] bRtnData = new byte[iTemp];

            bRtnData[0] = COMMAND_STX;
            bRtnData[1] = (byte)packNun;
            bRtnData[2] = (byte)node;
            // The code goes in reversed, sAGC[2] at index 3 and sAGC[0] at index 5, the same
            // high-byte-first order in which EncryptionAgentCode returns its result.
            if (sAGC != null && sAGC.Length >= DEFAULT_AGC_LENGTH)
            {
                bRtnData[3] = sAGC[2];
                bRtnData[4] = sAGC[1];
                bRtnData[5] = sAGC[0];
            }
            bRtnData[6] = commandNun;

            // The check byte is the inverted length, so 5 gives 0xFA. For lengths of 256 or more
            // the two length bytes are XORed first: 300 (0x012C) gives 0x2C^0x01 = 0x2D, inverted
            // to 0xD2.
            int tSum = dataLength;
            if (tSum >= 256)
                tSum = (tSum & 0xFF) ^ ((tSum & 0xFF00) >> 8);

            tSum = (~tSum) & 0xFF;
            bRtnData[7] = (byte)tSum;

            // Byte 8 is 0 for long payloads, and indices 9 and 10 then hold the length, low byte
            // first.
            bRtnData[8] = (byte)(dataLength <= 255 ? dataLength : 0);
            if (dataLength >= 256)
            {
                bRtnData[9] = (byte)(dataLength & 0xFF);
                bRtnData[10] = (byte)((dataLength & 0xFF00) >> 8);
            }

            bRtnData[iTemp - 1] = COMMAND_ETX;

            return bRtnData;
        }

        /// <summary>
        /// The CRC covers every byte before the CRC slot, header and data, and is stored low byte
        /// at Length-3 and high byte at Length-2, just before the end byte.
        /// </summary>
        private static void SetCRC16(byte[] ioArray)
        {
            int crc = CRC16.GenCRC16(ioArray, ioArray.Length - 3);
            ioArray[ioArray.Length - 2] = (byte)((crc & 0xFF00) >> 8);
            ioArray[ioArray.Length - 3] = (byte)(crc & 0x00FF);
        }

        /// <summary>
        /// Takes the packet number and both CRC bytes from the finished frame, so it must follow
        /// SetCRC16. It overwrites bytes 3 to 5, which the CRC covered in their unencrypted form.
        /// </summary>
        private static void SetAGC(byte[] ioArray, byte[] sAGC)
        {
            byte[] secretAGC = EncryptionAgentCode(sAGC
                , ioArray[1], ioArray[ioArray.Length - 3], ioArray[ioArray.Length - 2]);
            Array.Copy(secretAGC, 0, ioArray, 3, secretAGC.Length);
        }

        /// <summary>
        /// 將傳入的(17H(0X11))安全碼(3byte(0xFFFFFF))傳出加密後的值  
        /// 計算流程：安全碼與CRC16*2與ComPackNo做XOR，再右旋轉4bit，再與 _ComPackNo，反相的input_ComPackNo，再與CRC16*1 做XOR
        /// </summary>
        /// <param name="inSAGC">網路型控制器安全碼(3byte(0xFFFFFF))</param>
        /// <param name="inPackNo">通迅IDE Pakcetnumber(IDE控制器之ackNo)</param>
        /// <param name="inCRC16_0">Write控制器CRC16的LSB   0x33   1</param>
        /// <param name="inCRC16_1">Write控制器CRC16的MSB   0x99   2</param>
        /// <returns>加密後的安全碼(3byte(0xAAAAAA))</returns>
        public static byte[] EncryptionAgentCode(byte[] inSAGC, byte inPackNo
            , byte inCRC16_0, byte inCRC16_1)
        {
            // This cleared array is returned when inSAGC is null, shorter than 3 bytes, or its
            // three bytes are all zero.
            byte[] Rtn = new byte[3];
            Array.Clear(Rtn, 0, 3);

            if (inSAGC == null || inSAGC.Length < 3 || (inSAGC[0] == 0 && inSAGC[1] == 0 && inSAGC[2] == 0))
            {
                return Rtn;
            }

            // Three 24-bit keys come from the same three bytes in different orders. For packet
            // 0x01, CRC low 0x34 and CRC high 0x12, key 1 is 0x340112, key 2 is 0x011234 inverted
            // to 0xFEEDCB, and key 3 is 0x123401.
            int nCRC16_1 = GetInt32From3Bytes(inCRC16_0, inPackNo, inCRC16_1);//從IDE的3byte安全碼產生器
            int nCRC16_2 = GetInt32From3Bytes(inPackNo, inCRC16_1, inCRC16_0);//從控制器的3byte安全碼產生器 反向
            nCRC16_2 ^= 0xFFFFFF;//反相
            int nCRC16_3 = GetInt32From3Bytes(inCRC16_1, inCRC16_0, inPackNo);//從控制器的3byte安全碼產生器 順向

            // inSAGC[0] is the low byte of the 24-bit value, while Rtn below is filled high byte
            // first.
            int nAGC = GetInt32From3Bytes(inSAGC[2], inSAGC[1], inSAGC[0]);//使用者的設定值。

            // Steps: XOR key 1, rotate right, XOR key 2, rotate right, XOR key 3. Each step can be
            // undone, which DecryptionAgentCode relies on.
            nAGC ^= nCRC16_1;

            nAGC = RightRotate4BitInInt24(nAGC);
            nAGC ^= nCRC16_2;

            nAGC = RightRotate4BitInInt24(nAGC);
            nAGC ^= nCRC16_3;

            Rtn[2] = (byte)(nAGC & 0xFF);
            Rtn[1] = (byte)((nAGC & 0xFF00) >> 8);
            Rtn[0] = (byte)((nAGC & 0xFF0000) >> 16);

            return Rtn;
        }

        /// <summary>
        /// Runs the steps of EncryptionAgentCode backwards. It reads the input high byte first,
        /// XORs key 3, rotates left, XORs key 2, rotates left, XORs key 1, and returns the result
        /// low byte first. Given the output of EncryptionAgentCode with the same packet number and
        /// CRC bytes, it gives back the original code array.
        /// </summary>
        public static byte[] DecryptionAgentCode(byte[] inAGC, byte inPackNo
            , byte inCRC16_0, byte inCRC16_1)
        {
            byte[] Rtn = new byte[3];
            Array.Clear(Rtn, 0, 3);

            if (inAGC == null || inAGC.Length < 3 || (inAGC[0] == 0 && inAGC[1] == 0 && inAGC[2] == 0))
            {
                return Rtn;
            }

            int nCRC16_1 = GetInt32From3Bytes(inCRC16_1, inCRC16_0, inPackNo);//從控制器3byte加密碼產生器 順向
            int nCRC16_2 = GetInt32From3Bytes(inPackNo, inCRC16_1, inCRC16_0);//從IDE的3byte加密碼產生器 反向
            nCRC16_2 ^= 0xFFFFFF;//反相
            int nCRC16_3 = GetInt32From3Bytes(inCRC16_0, inPackNo, inCRC16_1);//從控制器1byte加密碼產生器 順向

            int nAGC = GetInt32From3Bytes(inAGC[0], inAGC[1], inAGC[2]);

            nAGC ^= nCRC16_1;

            nAGC = LeftRotate4BitInInt24(nAGC);
            nAGC ^= nCRC16_2;

            nAGC = LeftRotate4BitInInt24(nAGC);
            nAGC ^= nCRC16_3;

            Rtn[0] = (byte)(nAGC & 0xFF);
            Rtn[1] = (byte)((nAGC & 0xFF00) >> 8);
            Rtn[2] = (byte)((nAGC & 0xFF0000) >> 16);

            return Rtn;
        }

        /// <summary>
        /// The first argument is the high byte, so (0x12, 0x34, 0x56) gives 0x123456; results
        /// always fit in 24 bits.
        /// </summary>
        private static int GetInt32From3Bytes(byte inByte2, byte inByte1, byte inByte0)
        {
            int tByte2 = (int)inByte2;
            int tByte1 = (int)inByte1;
            int tByte0 = (int)inByte0;

            return (tByte2 << 16) | (tByte1 << 8) | tByte0;
        }

        /// <summary>
        /// Moves the low 4 bits to the top of a 24-bit value, so 0x123456 becomes 0x612345; bits
        /// above 24 are dropped.
        /// </summary>
        private static int RightRotate4BitInInt24(int inValue)
        {
            return ((inValue & 0xFFFFF0) >> 4)
                    | ((inValue & 0x0F) << 20);
        }

        /// <summary>
        /// Inverse of RightRotate4BitInInt24: 0x612345 becomes 0x123456.
        /// </summary>
        private static int LeftRotate4BitInInt24(int inValue)
        {
            return ((inValue & 0x0FFFFF) << 4) | ((inValue & 0xF00000) >> 20);

        }

        /// <summary>
        /// 編碼UNI指令
        /// </summary>
        /// <param name="node">通訊節點號</param>
        /// <param name="bMainCommnad">主指令碼</param>
        /// <param name="packNun">通訊封包流水號(0~255)</param>
        /// <param name="hexData">封包資料</param>
        /// <returns></returns>
        public static byte[] sUniEncode(int node, byte bMainCommnad, int packNun, byte[] hexData)
        {
            if (hexData == null || hexData.Length == 0)
                return null;

            // Same frame as sWriteEncode with any command byte, but without an agent code: bytes 3
            // to 5 stay zero, the CRC covers them as zero, and SetAGC is not called. Null or empty
            // hexData yields null.
            byte[] bTempCommandArray = CreateUniBaseArray(node, packNun, bMainCommnad, hexData.Length);
            int iTemp = hexData.Length <= 255 ? 9 : 11;

            Array.Copy(hexData, 0, bTempCommandArray, iTemp, hexData.Length);

            SetCRC16(bTempCommandArray);

            return bTempCommandArray;
        }
        /// <summary>
        /// Same sizing, length check and length fields as CreateBaseArray, but with no agent code
        /// parameter.
        /// </summary>
        public static byte[] CreateUniBaseArray(int node, int packNun, byte commandNun, int dataLength)
        {
            int iTemp = BASE_COMMAND_LENGTH;

            if (dataLength > 1)
            {
                if (dataLength <= 255)
                {
                    iTemp += dataLength - 1;
                }
                else
                {
                    if (dataLength > 65535)
                        dataLength = 65535;

                    iTemp += dataLength + 1;
                }
            }
            else
            {
                dataLength = 1;
            }

            byte[] bRtnData = new byte[iTemp];

            bRtnData[0] = COMMAND_STX;
            bRtnData[1] = (byte)packNun;
            bRtnData[2] = (byte)node;

            bRtnData[6] = commandNun;

            int tSum = dataLength;
            if (tSum >= 256)
                tSum = (tSum & 0xFF) ^ ((tSum & 0xFF00) >> 8);

            tSum = (~tSum) & 0xFF;
            bRtnData[7] = (byte)tSum;

            bRtnData[8] = (byte)(dataLength <= 255 ? dataLength : 0);
            if (dataLength >= 256)
            {
                bRtnData[9] = (byte)(dataLength & 0xFF);
                bRtnData[10] = (byte)((dataLength & 0xFF00) >> 8);
            }

            bRtnData[iTemp - 1] = COMMAND_ETX;
            return bRtnData;
        }
    }
}
