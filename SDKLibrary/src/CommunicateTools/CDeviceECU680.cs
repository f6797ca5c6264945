/*
 * Wraps one device node so that each getter reads a fixed table number through the base class's
 * DoReadTable and each setter writes one through DoWriteTable. The caller's error-code reference
 * is passed through unchanged. The constructor hands the communicator and node id to
 * InitializeBase, and the finalizer calls TerminateBase. Memory access uses two tables:
 * DoSetReadMemory writes an address and length to table 13, the same table DoReadMemoryData reads,
 * and DoSetMemoryData writes the address, length and data together to table 14.
 */
using System;

namespace SDKLibrary.CommunicateTools
{
    public class CDeviceECU680 : ADeviceBaseTB
    {
        #region == Constructor & Destructor ==

        public CDeviceECU680(ICommunicate inCommunicate, int inNodeid)
        {
            Initialize(inCommunicate, inNodeid);
        }

        ~CDeviceECU680()
        {
            Terminate();
        }

        #endregion

        #region == Inner Methods ==

        private void Initialize(ICommunicate inCommunicate, int inNodeid)
        {
            InitializeBase(inCommunicate, inNodeid);
        }

        private void Terminate()
        {
            TerminateBase();
        }

        #endregion

        #region == Override Methods ==

        /// <summary>
        /// Reads table 1, the same table DoSetDateTime writes; outBuffer, outBufSize and
        /// ioErrorCode all go straight to DoReadTable.
        /// </summary>
        public override bool DoGetDateTime(Byte[] outBuffer, ref int outBufSize, ref int ioErrorCode)
        {
            return DoReadTable(1, outBuffer, ref outBufSize, ref ioErrorCode);
        }
        
        public bool DoGetRelayStatus(Byte[] outBuffer, ref int outBufSize, ref int ioErrorCode)
        {
            return DoReadTable(4, outBuffer, ref outBufSize, ref ioErrorCode);
        }

        public bool DoGetVersion(Byte[] outBuffer, ref int outBufSize, ref int ioErrorCode)
        {
            return DoReadTable(5, outBuffer, ref outBufSize, ref ioErrorCode);
        }

        public bool DoReadMemoryData(Byte[] outBuffer, ref int outBufSize, ref int ioErrorCode)
        {
            return DoReadTable(13, outBuffer, ref outBufSize, ref ioErrorCode);
        }

        public bool DoGetParameter(Byte[] inBuffer, Byte[] outBuffer, ref int outBufSize, ref int ioErrorCode)
        {
            return DoReadTable(18, outBuffer, ref outBufSize, ref ioErrorCode);
        }
        
        public bool DoGetPowerStatus(Byte[] inBuffer, Byte[] outBuffer, ref int outBufSize, ref int ioErrorCode)
        {
            return DoReadTable(21, outBuffer, ref outBufSize, ref ioErrorCode);
        }
        public bool DoGetMifareParameter(Byte[] inBuffer, Byte[] outBuffer, ref int outBufSize, ref int ioErrorCode)
        {
            return DoReadTable(54, outBuffer, ref outBufSize, ref ioErrorCode);
        }

        /// <summary>
        /// The size-less overloads send the whole array by passing inBuffer.Length, so a null
        /// inBuffer throws NullReferenceException before any request is made; DoSingleAddCard and
        /// DoSingleDeleteCard follow the same pattern.
        /// </summary>
        public override bool DoSetDateTime(Byte[] inBuffer, ref int ioErrorCode) { return DoSetDateTime(inBuffer, inBuffer.Length, ref ioErrorCode); }
        public bool DoSetDateTime(Byte[] inBuffer, int inBufSize, ref int ioErrorCode)
        {
            return DoWriteTable(1, inBuffer, inBufSize, ref ioErrorCode);
        }

        public bool DoSetRelayStatus(int inRelay, int inMask, ref int ioErrorCode)
        {
            // Each argument is cast to a byte and keeps only its low 8 bits, so an inRelay of
            // 0x102 is sent as 0x02.
            Byte[] sendBuffer = new Byte[2];
            sendBuffer[0] = (Byte)inRelay;
            sendBuffer[1] = (Byte)inMask;
            return DoWriteTable(2, sendBuffer, sendBuffer.Length, ref ioErrorCode);
        }

        public bool DoSingleAddCard(Byte[] inBuffer, ref int ioErrorCode) { return DoSingleAddCard(inBuffer, inBuffer.Length, ref ioErrorCode); }
        public bool DoSingleAddCard(Byte[] inBuffer, int inBufSize, ref int ioErrorCode)
        {
            return DoWriteTable(5, inBuffer, inBufSize, ref ioErrorCode);
        }

        public bool DoSingleDeleteCard(Byte[] inBuffer, ref int ioErrorCode) { return DoSingleDeleteCard(inBuffer, inBuffer.Length, ref ioErrorCode); }
        public bool DoSingleDeleteCard(Byte[] inBuffer, int inBufSize, ref int ioErrorCode)
        {
            return DoWriteTable(6, inBuffer, inBufSize, ref ioErrorCode);
        }

        public bool DoInit(int inMode, ref int ioErrorCode)
        {
            // inMode is cut to its low byte and sent as the single-byte body of table 9.
            Byte[] sendBuffer = new Byte[1];
            sendBuffer[0] = (Byte)inMode;
            return DoWriteTable(9, sendBuffer, sendBuffer.Length, ref ioErrorCode);
        }

        public bool DoSetReadMemory(int inAdderss, int inLength, ref int ioErrorCode)
        {
            // Addresses are limited to 0x0000–0x0FFF and lengths to 1–64 bytes; an out-of-range
            // value sets ioErrorCode and returns false without writing anything.
            if (inAdderss < 0 || inAdderss > 0x0FFF)
            {
                ioErrorCode = ERROR_READ_MEMORY_ADDRESS;
                return false;
            }
            if (inLength <= 0 || inLength > 64)
            {
                ioErrorCode = ERROR_READ_MEMORY_LENGTH;
                return false;
            }

            // The request is laid out as address low byte, address high byte, a zero byte, then
            // the length. Address 0x0123 with length 16 becomes {0x23, 0x01, 0x00, 0x10}. Because
            // of the range check, the high byte is at most 0x0F.
            Byte[] sendBuffer = new Byte[4];
            sendBuffer[2] = 0;
            sendBuffer[1] = (Byte)((inAdderss & 0xFF00) >> 8);
            sendBuffer[0] = (Byte)((inAdderss & 0x00FF) >> 0);
            sendBuffer[3] = (Byte)inLength;
            return DoWriteTable(13, sendBuffer, sendBuffer.Length, ref ioErrorCode);
        }

        public bool DoSetMemoryData(int inAdderss, Byte[] inBuffer, int inBufSize, ref int ioErrorCode)
        {
            // The buffer check runs first, so a null or too-short buffer reports NULL_IN_BUFFER
            // even when the address is also out of range. inBufSize may be smaller than the array,
            // and only its first inBufSize bytes are sent.
            if(inBuffer == null || inBuffer.Length <= 0 || inBufSize <= 0 || inBuffer.Length < inBufSize)
            {
                ioErrorCode = NULL_IN_BUFFER;
                return false;
            }
            if (inAdderss < 0 || inAdderss > 0x0FFF)
            {
                ioErrorCode = ERROR_WRITE_MEMORY_ADDRESS;
                return false;
            }
            if (inBufSize <= 0 || inBufSize > 64)
            {
                ioErrorCode = ERROR_WRITE_MEMORY_LENGTH;
                return false;
            }

            // Uses the same 4-byte header as DoSetReadMemory, followed by the data from offset 4.
            // Writing 3 bytes at 0x0200 gives the 7-byte frame {0x00, 0x02, 0x00, 0x03, d0, d1,
            // d2}, sent to table 14.
            Byte[] sendBuffer = new Byte[inBufSize + 4];
            sendBuffer[2] = 0;
            sendBuffer[1] = (Byte)((inAdderss & 0xFF00) >> 8);
            sendBuffer[0] = (Byte)((inAdderss & 0x00FF) >> 0);
            sendBuffer[3] = (Byte)inBufSize;
            Array.Copy(inBuffer, 0, sendBuffer, 4, inBufSize);
            return DoWriteTable(14, sendBuffer, sendBuffer.Length, ref ioErrorCode);
        }
        #endregion
    }
}
