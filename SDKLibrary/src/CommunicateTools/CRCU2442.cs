/*
 * Builds the byte frames for the RCU command set: each static encoder packs its argument into a
 * payload, and CreateBaseArray wraps it with a start byte, packet number, node, command code,
 * length fields, end byte and a CRC16. Nothing is sent here. Payloads of up to 255 bytes use a
 * one-byte length and longer ones a two-byte little-endian length, and anything beyond 65535 bytes
 * is cut off.
 */
using System;

namespace SDKLibrary.CommunicateTools
{

    public class CRCU2442
    {
        public CRCU2442()
        {
        }

        /// <summary>
        /// Reader Base Format
        /// </summary>
        private const byte COMMAND_STX = 0x24;      //S.T.X       符號為 $ 

        private const byte COMMAND_READ = 0x00;              //RMC:001
        private const byte COMMAND_WRITE = 0x01;             //RMC:002
        private const byte COMMAND_WRITE_EX = 0x03;          //RMC:003
        private const byte COMMAND_MULTI_READ = 0x04;              //RMC:004
        private const byte COMMAND_MULTI_WRITE = 0x05;             //RMC:
        private const byte COMMAND_INFO_READ = 0x12;          //RMC:005
        private const byte COMMAND_INFO_WRITE = 0x13;          //RMC:006
        private const byte COMMAND_SYSTEM_STATUS_REQUEST = 0x10;          //RMC:007
        private const byte COMMAND_SYSTEM_STATUS_RESET = 0x11;          //RMC:008

        private const byte COMMAND_ETX = 0x03;      //E.T.X       符號為表 

        /// <summary>
        /// Reader Base 固定長度
        /// </summary>
        public const int BASE_COMMAND_LENGTH = 11;  //PCU/FP Command Base Length

        /// <summary>
        /// Table numbers above 255 keep only their low byte when cast.
        /// </summary>
        public static byte[] sReadEncode(int node, int packNun, int rTable)
        {
            byte[] hexData = new byte[1];
            hexData[0] = (byte)rTable;
            return CreateBaseArray(node, packNun, COMMAND_READ, hexData);   //RMC:相容舊版的,不受影響
        }

        public static byte[] sWriteEncode(int node, int packNun, byte[] hexData)
        {
            return CreateBaseArray(node, packNun, COMMAND_WRITE, hexData);
        }

        public static byte[] sWriteEncodeEx(int node, int packNun, byte[] hexData)
        {
            return CreateBaseArray(node, packNun, COMMAND_WRITE_EX, hexData);
        }

        /// <summary>
        /// The payload is the table count followed by one byte per table in the given order. The
        /// loop runs backward but writes position i + 1, so {3, 7} becomes 02 03 07. A null or
        /// empty list gives the same frame as a single zero-byte payload.
        /// </summary>
        public static byte[] sMultiReadEncode(int node, int packNun, int[] rTables)
        {
            byte[] hexData = null;
            if (rTables != null && rTables.Length > 0)
            {
                hexData = new byte[rTables.Length + 1];
                hexData[0] = (byte)rTables.Length;
                for (int i = rTables.Length - 1; 0 <= i; i--)
                    hexData[i + 1] = (byte)rTables[i];
            }
            return CreateBaseArray(node, packNun, COMMAND_MULTI_READ, hexData);
        }

        public static byte[] sMultiWriteEncode(int node, int packNun, byte[] hexData)
        {
            return CreateBaseArray(node, packNun, COMMAND_MULTI_WRITE, hexData);
        }

        public static byte[] sInfoRead(int node, int packNun, int rTableIdx)
        {
            byte[] hexData = new byte[1];
            hexData[0] = (byte)rTableIdx;
            return CreateBaseArray(node, packNun, COMMAND_INFO_READ, hexData);
        }

        public static byte[] sInfoWrite(int node, int packNun, byte[] hexData)
        {
            return CreateBaseArray(node, packNun, COMMAND_INFO_WRITE, hexData);
        }

        /// <summary>
        /// Status request and reset both carry one zero byte, the same data CreateBaseArray
        /// produces for a null payload.
        /// </summary>
        public static byte[] sStatusRequest(int node, int packNun)
        {
            byte[] hexData = new byte[1];
            hexData[0] = 0;
            return CreateBaseArray(node, packNun, COMMAND_SYSTEM_STATUS_REQUEST, hexData);
        }

        public static byte[] sStatusReset(int node, int packNun)
        {
            byte[] hexData = new byte[1];
            hexData[0] = 0;
            return CreateBaseArray(node, packNun, COMMAND_SYSTEM_STATUS_RESET, hexData);
        }

        /// <summary>
        /// Layout: STX, pack number, node, 0, command, inverted length check, short length,
        /// optional 2-byte length, data, ETX, CRC low, CRC high. Only the low byte of node and
        /// packNun is kept.
        /// </summary>
        public static byte[] CreateBaseArray(int node, int packNun, byte commandNun, byte[] hexData)
        {
            int dataLength = 0;
            int cmdLength = BASE_COMMAND_LENGTH;
            if (hexData != null && hexData.Length > 0)
            {
                // Frame size is 10 + n for n up to 255 (11 for one byte) and 12 + n for longer
                // payloads, to fit the two extra length bytes. A null or empty payload counts as
                // length 1 with a zero data byte, giving 11 bytes.
                dataLength = (hexData.Length >= 65535) ? 65535 : hexData.Length;
                cmdLength += (dataLength <= 255) ? dataLength - 1 : dataLength + 1;
            }
            else
                dataLength = 1;
            byte[] dataArray = new byte[cmdLength];

            dataArray[0] = COMMAND_STX;                         //STX '$'
            dataArray[1] = (byte)packNun;                       //Number
            dataArray[2] = (byte)node;                          //Node
            dataArray[3] = 0;                                   //NULL
            dataArray[4] = commandNun;                          //Command
            // For long payloads the low and high length bytes are XORed first, since & binds
            // tighter than ^. Byte 5 is then the bitwise complement: length 1 gives 0xFE, and
            // length 300 (0x012C) gives 0x2C ^ 0x01 = 0x2D, inverted to 0xD2.
            int datalength = (dataLength >= 256) ? dataLength & 0x00FF ^ (dataLength & 0xFF00) >> 8 : dataLength;
            datalength = (datalength ^ 0xFF) & 0xFF;
            dataArray[5] = (byte)datalength;                    //Data Length Change
            int corpIndex = 7;
            // Byte 6 is 0 for long payloads, marking that bytes 7 and 8 carry the length, which
            // moves the data start from 7 to 9.
            dataArray[6] = (byte)((dataLength <= 255) ? dataLength : 0);  //set length 0x00 to byte 6
            if (dataLength >= 256)
            {
                dataArray[7] = (byte)(dataLength & 0xFF);      //set LByte to byte 7
                dataArray[8] = (byte)((dataLength & 0xFF00) >> 8);  //set HByte to byte 8
                corpIndex = 9;
            }
            if (hexData != null && hexData.Length > 0)
                Array.ConstrainedCopy(hexData, 0, dataArray, corpIndex, dataLength);  //Raw Data
            dataArray[cmdLength - 3] = COMMAND_ETX;  //ETX

            // The CRC covers everything from STX through ETX and is stored low byte first.
            int crc16 = CRC16.GenCRC16(dataArray, cmdLength - 2); //CRC
            dataArray[cmdLength - 2] = (byte)(crc16 & 0xFF);
            dataArray[cmdLength - 1] = (byte)((crc16 & 0xFF00) >> 8);
            return dataArray;
        }
    }
}
