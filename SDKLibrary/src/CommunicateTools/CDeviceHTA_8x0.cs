/*
 * Drives a device through the table read/write calls of ADeviceBaseTB, with each public method
 * naming a fixed table number. Table 1 is the clock, 4 to 6 hold card records, 11 and 12 the
 * memory pointer and data, 7 to 9 are payload-free commands, and 15 and 16 are requests that also
 * return data. The date-time overrides route through the table 1 methods, and two operations only
 * report UNSUPPORTED_FUNCTION. Overloads without a size pass inBuffer.Length, so they throw on a
 * null buffer instead of returning an error code.
 */
namespace SDKLibrary.CommunicateTools
{
    public class CDeviceHTA_8x0 : ADeviceBaseTB
    {
        public CDeviceHTA_8x0(ICommunicate inCommunicate, int inNodeid)
        {
            Initialize(inCommunicate, inNodeid);
        }

        /// <summary>
        /// Releases the base session through TerminateBase when the object is collected.
        /// </summary>
        ~CDeviceHTA_8x0()
        {
            Terminate();
        }

        private void Initialize(ICommunicate inCommunicate, int inNodeid)
        {
            InitializeBase(inCommunicate, inNodeid);
        }

        private void Terminate()
        {
            TerminateBase();
        }

        /// <summary>
        /// Base-class date-time reads are served by table 1, the same table DoWriteTime writes.
        /// </summary>
        public override bool DoGetDateTime(byte[] outBuffer, ref int outBufSize, ref int ioErrorCode)
        {
            return DoReadTime(outBuffer, ref outBufSize, ref ioErrorCode);
        }

        public bool DoReadTime(byte[] outBuffer, ref int outBufSize, ref int ioErrorCode)
        {
            return DoReadTable(1, outBuffer, ref outBufSize, ref ioErrorCode);
        }

        /// <summary>
        /// Reads table 11, the table DoSetMEMRY_Point writes; DoSetMEMRY_Data writes table 12
        /// instead.
        /// </summary>
        public bool DoGetMEMRY_Data(byte[] outBuffer, ref int outBufSize, ref int ioErrorCode)
        {
            return DoReadTable(11, outBuffer, ref outBufSize, ref ioErrorCode);
        }
        /// <summary>
        /// Fails with UNSUPPORTED_FUNCTION without talking to the device, leaving outBuffer and
        /// outBufSize untouched.
        /// </summary>
        public bool DoGetFlashPlace(byte[] outBuffer, ref int outBufSize, ref int ioErrorCode)
        {
            ioErrorCode = UNSUPPORTED_FUNCTION;
            return false;
        }

        public override bool DoSetDateTime(byte[] inBuffer, ref int ioErrorCode)
        {
            return DoWriteTime(inBuffer, ref ioErrorCode);
        }

        public bool DoWriteTime(byte[] inBuffer, ref int ioErrorCode)
        {
            return DoWriteTime(inBuffer, inBuffer.Length, ref ioErrorCode);
        }

        public bool DoWriteTime(byte[] inBuffer, int inBufSize, ref int ioErrorCode)
        {
            return DoWriteTable(1, inBuffer, inBufSize, ref ioErrorCode);
        }

        public bool DoAddCmpCard(byte[] inBuffer, ref int ioErrorCode)
        {
            return DoAddCmpCard(inBuffer, inBuffer.Length, ref ioErrorCode);
        }

        /// <summary>
        /// Card tables are 4 for DoAddCmpCard, 5 for DoAddCard and 6 for DoDelCard, each sending
        /// the caller's bytes unchanged.
        /// </summary>
        public bool DoAddCmpCard(byte[] inBuffer, int inBufSize, ref int ioErrorCode)
        {
            return DoWriteTable(4, inBuffer, inBufSize, ref ioErrorCode);
        }

        public bool DoAddCard(byte[] inBuffer, ref int ioErrorCode)
        {
            return DoAddCard(inBuffer, inBuffer.Length, ref ioErrorCode);
        }

        public bool DoAddCard(byte[] inBuffer, int inBufSize, ref int ioErrorCode)
        {
            return DoWriteTable(5, inBuffer, inBufSize, ref ioErrorCode);
        }

        public bool DoDelCard(byte[] inBuffer, ref int ioErrorCode)
        {
            return DoDelCard(inBuffer, inBuffer.Length, ref ioErrorCode);
        }

        public bool DoDelCard(byte[] inBuffer, int inBufSize, ref int ioErrorCode)
        {
            return DoWriteTable(6, inBuffer, inBufSize, ref ioErrorCode);
        }

        /// <summary>
        /// Tables 7, 8 and 9 are written with no payload and no output buffer; the local outBufSize
        /// only fills the ref parameter and is then dropped.
        /// </summary>
        public bool DoDelAllCard(ref int ioErrorCode)
        {
            int outBufSize = 0;
            return DoWriteTableEx(7, null, 0, null, ref outBufSize, ref ioErrorCode, false);
        }

        public bool DoDelAllData(ref int ioErrorCode)
        {
            int outBufSize = 0;
            return DoWriteTableEx(8, null, 0, null, ref outBufSize, ref ioErrorCode, false);
        }

        public bool DoReStartSet(ref int ioErrorCode)
        {
            int outBufSize = 0;
            return DoWriteTableEx(9, null, 0, null, ref outBufSize, ref ioErrorCode, false);
        }


        public bool DoSetMEMRY_Point(byte[] inBuffer, ref int ioErrorCode)
        {
            return DoSetMEMRY_Point(inBuffer, inBuffer.Length, ref ioErrorCode);
        }

        public bool DoSetMEMRY_Point(byte[] inBuffer, int inBufSize, ref int ioErrorCode)
        {
            return DoWriteTable(11, inBuffer, inBufSize, ref ioErrorCode);
        }

        public bool DoSetMEMRY_Data(byte[] inBuffer, ref int ioErrorCode)
        {
            return DoSetMEMRY_Data(inBuffer, inBuffer.Length, ref ioErrorCode);
        }

        public bool DoSetMEMRY_Data(byte[] inBuffer, int inBufSize, ref int ioErrorCode)
        {
            return DoWriteTable(12, inBuffer, inBufSize, ref ioErrorCode);
        }


        public bool DoWT_READ_LEGAL(byte[] inBuffer, byte[] outBuffer, ref int outBufSize, ref int ioErrorCode)
        {
            return DoWT_READ_LEGAL(inBuffer, inBuffer.Length, outBuffer, ref outBufSize, ref ioErrorCode);
        }

        /// <summary>
        /// Tables 15 and 16 pass the caller's outBuffer and outBufSize with the flag set to true,
        /// where the payload-free commands pass null and false.
        /// </summary>
        public bool DoWT_READ_LEGAL(byte[] inBuffer, int inBufSize, byte[] outBuffer, ref int outBufSize, ref int ioErrorCode)
        {
            return DoWriteTableEx(15, inBuffer, inBufSize, outBuffer, ref outBufSize, ref ioErrorCode, true);
        }

        public bool DoWT_READ_BRUSH(byte[] inBuffer, byte[] outBuffer, ref int outBufSize, ref int ioErrorCode)
        {
            return DoWT_READ_BRUSH(inBuffer, inBuffer.Length, outBuffer, ref outBufSize, ref ioErrorCode);
        }

        public bool DoWT_READ_BRUSH(byte[] inBuffer, int inBufSize, byte[] outBuffer, ref int outBufSize, ref int ioErrorCode)
        {
            return DoWriteTableEx(16, inBuffer, inBufSize, outBuffer, ref outBufSize, ref ioErrorCode, true);
        }

        /// <summary>
        /// Like DoGetFlashPlace, reports UNSUPPORTED_FUNCTION and sends nothing.
        /// </summary>
        public bool DoWT_ERASE_ALL_FLASH(ref int ioErrorCode)
        {
            ioErrorCode = UNSUPPORTED_FUNCTION;
            return false;
        }
    }
}
