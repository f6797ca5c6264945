/*
 * Presents one device model's operations as thin wrappers that each pick a fixed function number
 * and pass control to the inherited DoReadTable, DoWriteTable or DoWriteTableEx. Read wrappers
 * fill a caller buffer with the reply. Write wrappers send the caller's bytes and report only
 * success. DoReadSeep both sends bytes and returns the reply. The constructor binds the instance
 * to a communicate object and node id through InitializeBase, and the finalizer releases it
 * through TerminateBase.
 */
using CommLibrary;

namespace SDKLibrary.CommunicateTools
{
    public class CDeviceRAC340 : ADeviceBaseTB
    {
        public CDeviceRAC340(ICommunicate inCommunicate, int inNodeid)
        {
            Initialize(inCommunicate, inNodeid);
        }
        /// <summary>
        /// Runs only when the garbage collector finalizes the object, so there is no set time at
        /// which TerminateBase is called.
        /// </summary>
        ~CDeviceRAC340()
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
        /// Satisfies the base contract by reading table function 12 through DoReadTime.
        /// </summary>
        public override bool DoGetDateTime(byte[] outBuffer, ref int outBufSize, ref int ioErrorCode)
        {
            return DoReadTime(outBuffer, ref outBufSize, ref ioErrorCode);
        }
        public bool DoHistBadge(byte[] outBuffer, ref int outBufSize, ref int ioErrorCode)
        {
            // Fails every time without touching outBuffer or outBufSize, so callers must check
            // ioErrorCode.
            ioErrorCode = UNSUPPORTED_FUNCTION;
            return false;
        }
        public bool DoMeM_Stat(byte[] outBuffer, ref int outBufSize, ref int ioErrorCode)
        {
            return DoReadTable(3, outBuffer, ref outBufSize, ref ioErrorCode);
        }
        public bool DoIO_Status(byte[] outBuffer, ref int outBufSize, ref int ioErrorCode)
        {//IO状态登录
            return DoReadTable(2, outBuffer, ref outBufSize, ref ioErrorCode);
        }
        public bool DoDumpParam(byte[] outBuffer, ref int outBufSize, ref int ioErrorCode)
        {
            return DoReadTable(7, outBuffer, ref outBufSize, ref ioErrorCode);
        }
        public bool DoReadTime(byte[] outBuffer, ref int outBufSize, ref int ioErrorCode)
        {
            return DoReadTable(12, outBuffer, ref outBufSize, ref ioErrorCode);
        }

        /// <summary>
        /// Satisfies the base contract by writing table function 13 through DoWriteTime.
        /// </summary>
        public override bool DoSetDateTime(byte[] inBuffer, ref int ioErrorCode)
        {
            return DoWriteTime(inBuffer, ref ioErrorCode);
        }

        public bool DoSensorActive(byte[] inBuffer, ref int ioErrorCode)
        {
            // Sends the whole array. Reading inBuffer.Length means a null buffer throws here,
            // before DoWriteTable can report NULL_IN_BUFFER; the other size-less overloads behave
            // the same way.
            return DoSensorActive(inBuffer, inBuffer.Length, ref ioErrorCode);
        }
        public bool DoSensorActive(byte[] inBuffer, int inBufSize, ref int ioErrorCode)
        {
            return DoWriteTable(6, inBuffer, inBufSize, ref ioErrorCode);
        }
        public bool DoWriteTime(byte[] inBuffer, ref int ioErrorCode)
        {
            return DoWriteTime(inBuffer, inBuffer.Length, ref ioErrorCode);
        }
        public bool DoWriteTime(byte[] inBuffer, int inBufSize, ref int ioErrorCode)
        {
            return DoWriteTable(13, inBuffer, inBufSize, ref ioErrorCode);
        }

        public bool DoDrMode(byte[] inBuffer, ref int ioErrorCode)
        {
            return DoDrMode(inBuffer, inBuffer.Length, ref ioErrorCode);
        }
        public bool DoDrMode(byte[] inBuffer, int inBufSize, ref int ioErrorCode)
        {
            return DoWriteTable(37, inBuffer, inBufSize, ref ioErrorCode);
        }
        public bool DoWriteSeep(byte[] inBuffer, ref int ioErrorCode)
        {
            return DoWriteSeep(inBuffer, inBuffer.Length, ref ioErrorCode);
        }
        public bool DoWriteSeep(byte[] inBuffer, int inBufSize, ref int ioErrorCode)
        {
            return DoWriteTable(40, inBuffer, inBufSize, ref ioErrorCode);
        }
        public bool DoReadSeep(byte[] inBuffer, byte[] outBuffer, ref int outBufSize, ref int ioErrorCode)
        {
            return DoReadSeep(inBuffer, inBuffer.Length, outBuffer, ref outBufSize, ref ioErrorCode);
        }
        public bool DoReadSeep(byte[] inBuffer, int inBufSize, byte[] outBuffer, ref int outBufSize, ref int ioErrorCode)
        {
            // Uses the Ex path with inCheck true, so both buffers are validated there and the
            // reply is returned to the caller instead of being discarded.
            return DoWriteTableEx(41, inBuffer, inBufSize, outBuffer, ref outBufSize, ref ioErrorCode, true);
        }
        public bool DoAddOneCard(byte[] inBuffer, ref int ioErrorCode)
        {
            return DoAddOneCard(inBuffer, inBuffer.Length, ref ioErrorCode);
        }
        public bool DoAddOneCard(byte[] inBuffer, int inBufSize, ref int ioErrorCode)
        {
            // Because this goes through DoWriteTable with function 42, a nonzero second reply byte
            // makes it return false.
            return DoWriteTable(42, inBuffer, inBufSize, ref ioErrorCode);
        }
        public bool DoDelOneCard(byte[] inBuffer, ref int ioErrorCode)
        {
            return DoDelOneCard(inBuffer, inBuffer.Length, ref ioErrorCode);
        }
        public bool DoDelOneCard(byte[] inBuffer, int inBufSize, ref int ioErrorCode)
        {
            return DoWriteTable(43, inBuffer, inBufSize, ref ioErrorCode);
        }
        public bool DoDelAllCard(ref int ioErrorCode)
        {
            // A one-byte zero payload is sent because DoWriteTable rejects a size of 0.
            byte[] tmpData = new byte[1];
            tmpData[0] = 0x00;
            return DoWriteTable(46, tmpData, tmpData.Length, ref ioErrorCode);
        }
        public bool DoInitAntiMark(ref int ioErrorCode)
        {
            // Uses the same one-zero-byte payload as DoDelAllCard, but with function 47.
            byte[] tmpData = new byte[1];
            tmpData[0] = 0x00;
            return DoWriteTable(47, tmpData, tmpData.Length, ref ioErrorCode);
        }
        public bool DoStatus(byte[] inBuffer, ref int ioErrorCode)
        {
            return DoStatus(inBuffer, inBuffer.Length, ref ioErrorCode);
        }
        public bool DoStatus(byte[] inBuffer, int inBufSize, ref int ioErrorCode)
        {
            // The caller's bytes are sent unchanged as the payload of function 50.
            return DoWriteTable(50, inBuffer, inBufSize, ref ioErrorCode);
        }
    }
}
