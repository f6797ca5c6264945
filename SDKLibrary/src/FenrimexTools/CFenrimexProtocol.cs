/*
 * Builds the byte frames sent to a controller selected by node number, with one static encoder per
 * command, and computes the two check bytes at the end of each frame. Every frame has the same
 * layout: STX 0x7E, a length byte, the node, the command byte, an optional payload, then an XOR
 * byte and a SUM byte. The length byte is the total frame size minus two, so it counts from the
 * node byte through the SUM byte. GetXOR covers the node through the last payload byte, and GetSUM
 * covers the node through the XOR byte, so the XOR has to be written before the SUM is computed.
 */
using System;

namespace SDKLibrary.FenrimexTools
{
    public class CFenrimexProtocol
    {
        #region Define fenrimex command...

        /// <summary>
        /// Start marker and command codes. COMMAND_ACK is also written as the length byte of the
        /// six-byte acknowledgement frame, because its value 4 equals 6 - 2.
        /// </summary>
        private const byte COMMAND_STX = 0x7E;
        private const byte COMMAND_ACK = 0x04;
        private const byte COMMAND_SET_TIME = 0x23;
        private const byte COMMAND_GET_TIME = 0x24;
        private const byte COMMAND_SET_RELAY = 0x21;
        private const byte COMMAND_SET_EEPROM = 0x20;
        private const byte COMMAND_GET_EEPROM = 0x12;
        private const byte COMMAND_GET_POLLING = 0x25;
        private const byte COMMAND_DEL_POLLING = 0x37;
        private const byte COMMAND_DEL_ALL_POLLING = 0x2D;
        private const byte COMMAND_RESET = 0x81;
        private const byte COMMAND_SET_CARD = 0x83;
        private const byte COMMAND_DEL_CARD = 0x85;
        private const byte COMMAND_GET_CARD = 0x87;
        #endregion

        #region Fenrimex public sub-routines...

        public static byte[] sACK_Encode(int inNode)
        {
            byte[] outBuffer = new byte[6];

            outBuffer[0] = COMMAND_STX;
            outBuffer[1] = COMMAND_ACK;
            // The node is cast to a byte, so only its low 8 bits are sent; for example 257 goes
            // out as 1.
            outBuffer[2] = (byte)inNode;
            outBuffer[3] = COMMAND_ACK;
            // Worked example for node 1: the frame starts 7E 04 01 04, XOR = 0xFF ^ 0x01 ^ 0x04 =
            // 0xFA, and SUM = 0x01 + 0x04 + 0xFA = 0xFF, so the full frame is 7E 04 01 04 FA FF.
            outBuffer[4] = GetXOR(outBuffer, 2, 2);
            outBuffer[5] = GetSUM(outBuffer, 2, 3);

            return outBuffer;
        }

        public static byte[] sSetTime_Encode(int inNode, DateTime inTime)
        {
            byte[] outBuffer = new byte[13];

            outBuffer[0] = COMMAND_STX;
            outBuffer[1] = 0x0B;
            outBuffer[2] = (byte)inNode;
            outBuffer[3] = COMMAND_SET_TIME;
            // The time fields run from seconds up to year, one byte each, in that order.
            outBuffer[4] = (byte)inTime.Second;
            outBuffer[5] = (byte)inTime.Minute;
            outBuffer[6] = (byte)inTime.Hour;
            outBuffer[7] = (byte)inTime.DayOfWeek;
            // DayOfWeek counts Sunday as 0, so the device receives 1 for Sunday through 7 for
            // Saturday.
            outBuffer[7] += 1;
            outBuffer[8] = (byte)inTime.Day;
            outBuffer[9] = (byte)inTime.Month;
            // Only the year's offset from 2000 is sent, so 2024 becomes 24; only years from 2000
            // to 2255 fit in the byte.
            outBuffer[10] = (byte)(inTime.Year - 2000);
            // The XOR covers indexes 2 to 10 (node, command and the seven time bytes), and the SUM
            // covers indexes 2 to 11, which includes the XOR byte.
            outBuffer[11] = GetXOR(outBuffer, 2, 9);
            outBuffer[12] = GetSUM(outBuffer, 2, 10);

            return outBuffer;
        }

        public static byte[] sGetTime_Encode(int inNode)
        {
            byte[] outBuffer = new byte[6];

            outBuffer[0] = COMMAND_STX;
            outBuffer[1] = 0x04;
            outBuffer[2] = (byte)inNode;
            outBuffer[3] = COMMAND_GET_TIME;
            outBuffer[4] = GetXOR(outBuffer, 2, 2);
            outBuffer[5] = GetSUM(outBuffer, 2, 3);

            return outBuffer;
        }

        public static byte[] sSetRelay_Encode(int inNode, int inCode, byte[] inBuffer)
        {
            byte[] outBuffer = null;

            // A null or empty buffer gives the minimal 7-byte frame: STX, length, node, command,
            // code, XOR, SUM. Each payload byte adds one byte to the frame.
            if (inBuffer != null && inBuffer.Length > 0)
                outBuffer = new byte[inBuffer.Length + 7];
            else
                outBuffer = new byte[7];

            outBuffer[0] = COMMAND_STX;
            // The length is taken from the allocated size. For example, a 2-byte payload gives a
            // 9-byte frame with length byte 7.
            outBuffer[1] = (byte)(outBuffer.Length - 2);
            outBuffer[2] = (byte)inNode;
            outBuffer[3] = COMMAND_SET_RELAY;
            outBuffer[4] = (byte)inCode;
            if (inBuffer != null && inBuffer.Length > 0)
                Array.Copy(inBuffer, 0, outBuffer, 5, inBuffer.Length);

            // For that 9-byte frame, the XOR covers indexes 2 to 6 (count 5) and the SUM covers
            // indexes 2 to 7 (count 6), which includes the XOR just written.
            outBuffer[outBuffer.Length - 2] = GetXOR(outBuffer, 2, outBuffer.Length - 2 - 2);
            outBuffer[outBuffer.Length - 1] = GetSUM(outBuffer, 2, outBuffer.Length - 1 - 2);

            return outBuffer;
        }

        public static byte[] sSetCard_Encode(int inNode, int inAddr, int inSite, int inCard,
                                             int inPIN, int inMode, int inZone)
        {
            byte[] outBuffer = new byte[16];

            outBuffer[0] = COMMAND_STX;
            outBuffer[1] = 0x0E;
            outBuffer[2] = (byte)inNode;
            outBuffer[3] = COMMAND_SET_CARD;
            // Each 16-bit field is sent high byte first, and only its low 16 bits are kept; for
            // example, address 0x1234 becomes 12 34.
            outBuffer[4] = (byte)((inAddr & 0xFF00) >> 8);
            outBuffer[5] = (byte)(inAddr & 0x00FF);
            outBuffer[6] = (byte)((inSite & 0xFF00) >> 8);
            outBuffer[7] = (byte)(inSite & 0x00FF);
            outBuffer[8] = (byte)((inCard & 0xFF00) >> 8);
            outBuffer[9] = (byte)(inCard & 0x00FF);
            outBuffer[10] = (byte)((inPIN & 0xFF00) >> 8);
            outBuffer[11] = (byte)(inPIN & 0x00FF);
            // Mode and zone take one byte each, so only their low 8 bits are sent.
            outBuffer[12] = (byte)inMode;
            outBuffer[13] = (byte)inZone;
            outBuffer[14] = GetXOR(outBuffer, 2, 12);
            outBuffer[15] = GetSUM(outBuffer, 2, 13);

            return outBuffer;
        }

        public static byte[] sGetCards_Encode(int inNode, int inAddr, int inNums)
        {
            byte[] outBuffer = new byte[9];

            outBuffer[0] = COMMAND_STX;
            outBuffer[1] = 0x07;
            outBuffer[2] = (byte)inNode;
            outBuffer[3] = COMMAND_GET_CARD;
            outBuffer[4] = (byte)((inAddr & 0xFF00) >> 8);
            outBuffer[5] = (byte)(inAddr & 0x00FF);
            // The start address is sent big-endian in two bytes, and inNums follows as a single
            // byte.
            outBuffer[6] = (byte)inNums;
            outBuffer[7] = GetXOR(outBuffer, 2, 5);
            outBuffer[8] = GetSUM(outBuffer, 2, 6);

            return outBuffer;
        }

        public static byte[] sDeleteAllCards_Encode(int inNode)
        {
            byte[] outBuffer = new byte[6];

            outBuffer[0] = COMMAND_STX;
            outBuffer[1] = 0x04;
            outBuffer[2] = (byte)inNode;
            // Uses the card-delete code with no payload, so the frame carries only the node and
            // the command.
            outBuffer[3] = COMMAND_DEL_CARD;
            outBuffer[4] = GetXOR(outBuffer, 2, 2);
            outBuffer[5] = GetSUM(outBuffer, 2, 3);

            return outBuffer;
        }

        public static byte[] sSetEEPROM_Encode(int inNode, int inAddr, byte[] inBuffer)
        {
            // inBuffer must not be null, because its length sizes the frame. A frame with n data
            // bytes is n + 9 bytes long.
            byte[] outBuffer = new byte[inBuffer.Length + 9];

            outBuffer[0] = COMMAND_STX;
            // n + 7 is the total minus two, the same rule as the other frames; it only fits the
            // byte for n up to 248.
            outBuffer[1] = (byte)(inBuffer.Length + 7);
            outBuffer[2] = (byte)inNode;
            outBuffer[3] = COMMAND_SET_EEPROM;
            outBuffer[4] = (byte)((inAddr & 0xFF00) >> 8);
            outBuffer[5] = (byte)(inAddr & 0x00FF);
            // The data byte count is written at index 6, and the data itself starts at index 7.
            outBuffer[6] = (byte)inBuffer.Length;

            Array.Copy(inBuffer, 0, outBuffer, 7, inBuffer.Length);

            outBuffer[outBuffer.Length - 2] = GetXOR(outBuffer, 2, outBuffer.Length - 2 - 2);
            outBuffer[outBuffer.Length - 1] = GetSUM(outBuffer, 2, outBuffer.Length - 1 - 2);

            return outBuffer;
        }

        public static byte[] sGetEEPROM_Encode(int inNode, int inAddr, int inBytes)
        {
            byte[] outBuffer = new byte[9];

            outBuffer[0] = COMMAND_STX;
            outBuffer[1] = 0x07;
            outBuffer[2] = (byte)inNode;
            outBuffer[3] = COMMAND_GET_EEPROM;
            outBuffer[4] = (byte)((inAddr & 0xFF00) >> 8);
            outBuffer[5] = (byte)(inAddr & 0x00FF);
            // Same nine-byte layout as sGetCards_Encode: a big-endian address followed by a
            // one-byte count, differing only in the command code.
            outBuffer[6] = (byte)inBytes;
            outBuffer[7] = GetXOR(outBuffer, 2, 5);
            outBuffer[8] = GetSUM(outBuffer, 2, 6);

            return outBuffer;
        }

        /// <summary>
        /// Same six-byte, no-payload layout as the ACK frame. The polling encoders below share it
        /// too, and only the command byte differs.
        /// </summary>
        public static byte[] sReset_Encode(int inNode)
        {
            byte[] outBuffer = new byte[6];

            outBuffer[0] = COMMAND_STX;
            outBuffer[1] = 0x04;
            outBuffer[2] = (byte)inNode;
            outBuffer[3] = COMMAND_RESET;
            outBuffer[4] = GetXOR(outBuffer, 2, 2);
            outBuffer[5] = GetSUM(outBuffer, 2, 3);

            return outBuffer;
        }

        public static byte[] sGetPolling_Encode(int inNode)
        {
            byte[] outBuffer = new byte[6];

            outBuffer[0] = COMMAND_STX;
            outBuffer[1] = 0x04;
            outBuffer[2] = (byte)inNode;
            outBuffer[3] = COMMAND_GET_POLLING;
            outBuffer[4] = GetXOR(outBuffer, 2, 2);
            outBuffer[5] = GetSUM(outBuffer, 2, 3);

            return outBuffer;
        }

        public static byte[] sDeletePolling_Encode(int inNode)
        {
            byte[] outBuffer = new byte[6];

            outBuffer[0] = COMMAND_STX;
            outBuffer[1] = 0x04;
            outBuffer[2] = (byte)inNode;
            outBuffer[3] = COMMAND_DEL_POLLING;
            outBuffer[4] = GetXOR(outBuffer, 2, 2);
            outBuffer[5] = GetSUM(outBuffer, 2, 3);

            return outBuffer;
        }

        public static byte[] sDeleteAllPollings_Encode(int inNode)
        {
            byte[] outBuffer = new byte[6];

            outBuffer[0] = COMMAND_STX;
            outBuffer[1] = 0x04;
            outBuffer[2] = (byte)inNode;
            outBuffer[3] = COMMAND_DEL_ALL_POLLING;
            outBuffer[4] = GetXOR(outBuffer, 2, 2);
            outBuffer[5] = GetSUM(outBuffer, 2, 3);

            return outBuffer;
        }

        #endregion

        #region Fenrimex public math functions...

        /// <summary>
        /// Returns the XOR of inCount bytes starting at inOffset. The XOR is seeded with 0xFF, so
        /// the result is the plain XOR inverted. A null buffer, a negative offset, an offset past
        /// the end, or a count of zero or less returns 0xFF. A count that runs past the end stops
        /// at the last byte instead of throwing.
        /// </summary>
        public static byte GetXOR(byte[] inBuffer, int inOffset, int inCount)
        {
            byte xorValue = 0xFF;

            if (inBuffer == null || inOffset < 0 || inBuffer.Length <= inOffset)
                return xorValue;

            int buffLength = inBuffer.Length;

            for (int i = 0; i < inCount; i++)
            {
                int innerOffset = inOffset + i;
                if (innerOffset < buffLength)
                    xorValue ^= inBuffer[innerOffset];
                else
                    break;
            }

            return xorValue;
        }

        /// <summary>
        /// Adds inCount bytes from inOffset into a single byte, which wraps modulo 256 in the
        /// default unchecked context (for example, 0xFA + 0x10 = 0x0A). A null buffer, a negative
        /// offset or an offset past the end returns 0, and a count that runs past the end stops at
        /// the last byte.
        /// </summary>
        public static byte GetSUM(byte[] inBuffer, int inOffset, int inCount)
        {
            byte sumValue = 0x00;

            if (inBuffer == null || inOffset < 0 || inBuffer.Length <= inOffset)
                return sumValue;

            int buffLength = inBuffer.Length;

            for (int i = 0; i < inCount; i++)
            {
                int innerOffset = inOffset + i;
                if (innerOffset < buffLength)
                    sumValue += inBuffer[innerOffset];
                else
                    break;
            }

            return sumValue;
        }

        #endregion
    }
}
