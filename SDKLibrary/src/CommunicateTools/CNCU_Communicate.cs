/*
 * Adds a second TCP connection, by default on port 3196 next to the base connection on 3195, to
 * the Ethernet communicator. Talk forwards to a base overload with NCU_CheckBuffer as the frame
 * check. Connect3196 opens the second socket and starts an asynchronous read loop. Each
 * ReceiveCallBack appends to mReceiveBuf, finds a frame with NCU_CheckBuffer, raises
 * OnReceived3196 with a copy, removes it with ShiftClear, and issues the next read. mIsConnected2
 * is shared by these methods and is cleared on socket errors or a closed stream.
 */
using System;
using System.Net.Sockets;
using System.Threading;

using CommLibrary;

namespace SDKLibrary.CommunicateTools
{
    /// <summary>
    /// HD-ACS 的 NCU 通訊模組，實作 TCP/IP
    /// </summary>
    #region CNCU_Communicate

    public class CNCU_Communicate : CEthernetCommunicate
    {
        #region NCU Variable

        /// <summary>
        /// The size is 64 KiB plus 16, which is 65552 bytes; it is used for both base buffers and
        /// the base maximum read size.
        /// </summary>
        private const int NCU_BUFFER_LENGTH = 1024 * 64 + 16;
        private bool mIsConnected2;
        private int mPort2;
        private TcpClient mTcpClient2;
        /// <summary>
        /// mReceiveLen counts the bytes held at the front of mReceiveBuf. Each new read appends
        /// after them, and removing a frame or an overflow block lowers the count.
        /// </summary>
        private int mReceiveLen = 0; // 記錄 receive data 長度
        private byte[] mReceiveBuf = new byte[1024 * 16];

        #endregion NCU Variable

        #region NCU Constant

        /// <summary>
        /// This 100 ms value sets the pauses in Connect3196, Close3196 and KeepReceive3196;
        /// Close3196 uses half of it before closing.
        /// </summary>
        private const int DEFAULT_RECEIVE_TIME = 100;

        /// <summary>(Constant) 預設的傳輸埠</summary>
        public const int DEFAULT_PORT_1 = 3195;

        /// <summary>(Constant) 預設的回應埠</summary>
        public const int DEFAULT_PORT_2 = 3196;

        #endregion NCU Constant

        #region NCU Property

        /// <summary>3196 port 是否已連線</summary>
        public bool IsConnected3196
        {
            get { return mIsConnected2; }
        }

        /// <summary>3196 port 的埠號</summary>
        public int Port3196
        {
            get { return mPort2; }
        }

        /// <summary>3196 port 的位置 (IP:Port)</summary>
        public string Position3196
        {
            get { return _IP + ":" + mPort2.ToString(); }
        }

        #endregion NCU Property

        #region NCU Constructor & Destructor 建構與解構

        public CNCU_Communicate(string inIP)
            : base(inIP, DEFAULT_PORT_1)
        {
            // Uses 3195 for the base connection and 3196 for the second one.
            InitializeNCU(DEFAULT_PORT_2);
        }

        public CNCU_Communicate(string inIP, int inPort1, int inPort2)
            : base(inIP, inPort1)
        {
            InitializeNCU(inPort2);
        }

        public CNCU_Communicate(string inIP, int inPort1, int inPort2, int inTimeOut)
            : base(inIP, inPort1, inTimeOut)
        {
            InitializeNCU(inPort2);
        }

        ~CNCU_Communicate()
        {
            // The finalizer closes only the second connection, through Terminate; the base
            // connection is left to the base class.
            Terminate();
        }

        #endregion NCU Constructor & Destructor 建構與解構

        #region NCU Function 函式

        private void InitializeNCU(int inPort2)
        {
            this.mPort2 = inPort2;
            // The base buffers are replaced here, after the base constructor has run, so they
            // always have the NCU size.
            mMaxReadSize = CNCU_Communicate.NCU_BUFFER_LENGTH;

            mIsConnected2 = false;
            this._WriteBuffer = new byte[NCU_BUFFER_LENGTH];
            this._ReadBuffer = new byte[NCU_BUFFER_LENGTH];

            Array.Clear(this._WriteBuffer, 0, NCU_BUFFER_LENGTH);
            Array.Clear(this._ReadBuffer, 0, NCU_BUFFER_LENGTH);
        }

        private void Terminate()
        {
            this.Close3196();
        }

        /// <summary>
        /// 主要的 TCP 溝通函式
        /// </summary>
        public byte[] Talk(byte[] buffer, int offset, int size)
        {
            return Talk(buffer, offset, size, ACommunicateBase.NCU_CheckBuffer);
        }

        /// <summary>
        /// 以 3196 port 測試連線，為保持連線狀態
        /// </summary>
        public bool Connect3196()
        {
            clHamsDebug.doOutConsole("Connect3196", DebugTag.Function);
            // The method returns true from the flag alone, without checking the socket, so a stale
            // flag skips reconnecting.
            if (mIsConnected2) return true;
            try
            {
                // A leftover client is closed and followed by a 100 ms pause before the new
                // connection is made.
                if (mTcpClient2 != null)
                {
                    this.mTcpClient2.Close();
                    this.mTcpClient2 = null;
                    Thread.Sleep(DEFAULT_RECEIVE_TIME);
                }
                this.mTcpClient2 = new TcpClient(System.Net.Sockets.AddressFamily.InterNetwork);
                this.mTcpClient2.Connect(_IP, mPort2);

                // The read loop is started right after a successful Connect, which blocks until it
                // connects or throws.
                mIsConnected2 = this.mTcpClient2.Connected;
                this.BeginReceive3196();
            }
            catch (SocketException sockex)
            {
                mIsConnected2 = false;
                clHamsDebug.doOutConsole("Connect3196(sockex).." + sockex.ToString(), DebugTag.Function);
            }
            catch (Exception ex)
            {
                mIsConnected2 = false;
                clHamsDebug.doOutConsole("Connect3196(ex).." + ex.ToString(), DebugTag.Function);
            }
            return mIsConnected2;
        }

        public void Close3196()
        {
            clHamsDebug.doOutConsole("Close3196", DebugTag.Function);
            try
            {
                // The flag is cleared before closing, so Send3196 refuses new writes from this
                // point.
                this.mIsConnected2 = false;
                if (this.mTcpClient2 != null)
                {
                    Thread.Sleep(DEFAULT_RECEIVE_TIME / 2);
                    this.mTcpClient2.Close();
                    this.mTcpClient2 = null;
                }
            }
            catch (Exception ex)
            {
                clHamsDebug.doOutConsole(ex.ToString(), DebugTag.Function);
            }
            // This pause runs on every call, even when there was nothing to close.
            Thread.Sleep(DEFAULT_RECEIVE_TIME);
        }

        /// <summary>
        /// 以 3196 port 傳送訊息至 NCU/Reader
        /// </summary>
        public bool Send3196(byte[] inCommand)
        {
            clHamsDebug.doOutConsole("Send3196", DebugTag.Function);
            // Commands shorter than 12 bytes are rejected with false before any connection check.
            if (inCommand == null || inCommand.Length < 12) return false;
            // Any failed check also clears the flag, so a dropped socket is noticed here even
            // without a read error.
            if (!mIsConnected2 || this.mTcpClient2 == null || !this.mTcpClient2.Connected) 
            { 
                mIsConnected2 = false; 
                return false; 
            }

            NetworkStream ns = this.mTcpClient2.GetStream();

            ns.WriteTimeout = MAX_WRITE_TIMEOUT;
            bool isSuccess = true;
            // A failed write marks the connection down and returns false; the exception is only
            // logged.
            try { ns.Write(inCommand, 0, inCommand.Length); }
            catch (Exception ex)
            {
                this.mIsConnected2 = false;
                isSuccess = false;
                clHamsDebug.doOutConsole(ex.ToString(), DebugTag.Function);
            }
            return isSuccess;
        }

        protected void BeginReceive3196()
        {
            clHamsDebug.doOutConsole("BeginReceive3196", DebugTag.Function);
            try
            {
                NetworkStream ns = this.mTcpClient2.GetStream();
                // The read appends after the bytes already held and asks for DEFAULT_BUFFER_LENGTH
                // minus them. If that range goes past mReceiveBuf's 16384 bytes, BeginRead throws,
                // and the catch marks the connection down.
                if (ns.CanRead)
                    ns.BeginRead(mReceiveBuf, mReceiveLen, (DEFAULT_BUFFER_LENGTH - mReceiveLen), new AsyncCallback(ReceiveCallBack), ns);
            }
            catch (Exception ex)
            {
                mIsConnected2 = false;
                clHamsDebug.doOutConsole(ex.ToString(), DebugTag.Function);
            }
        }

        /// <summary>
        /// 3196 Port 連線方式，以 Callback 方式實作
        /// </summary>
        protected void ReceiveCallBack(IAsyncResult ar)
        {
            clHamsDebug.doOutConsole("ReceiveCallBack", DebugTag.Function);
            try
            {
                NetworkStream ns = (NetworkStream)ar.AsyncState;
                // A read of 0 bytes means the remote side closed the stream; the loop then ends
                // without starting another read.
                int read = ns.EndRead(ar);
                if (read > 0)
                {
                    this.mReceiveLen += read;
                    clHamsDebug.doOutConsole("mReceiveLen = " + this.mReceiveLen.ToString(), DebugTag.Function);
                }
                else
                {
                    mIsConnected2 = false;
                    return;
                }
            }
            catch (Exception ex)
            {
                clHamsDebug.doOutConsole(ex.ToString(), DebugTag.Function);
            }

            int tmpStartInt = -1;
            int tmpEndInt = -1;
            Boolean isSuccess = false;
            if (this.mReceiveLen > 0)
                isSuccess = ACommunicateBase.NCU_CheckBuffer(mReceiveBuf, this.mReceiveLen, ref tmpStartInt, ref tmpEndInt);
            // Here tmpEndInt is exclusive, so a start of 4 and an end of 20 give a 16-byte frame.
            if (isSuccess && tmpStartInt >= 0 && tmpEndInt > 0 && tmpStartInt < tmpEndInt)
            {
                int tmpLength = tmpEndInt - tmpStartInt;
                byte[] tmpBuffer = new byte[tmpLength];
                Array.Copy(mReceiveBuf, tmpStartInt, tmpBuffer, 0, tmpLength);
                if (OnReceived3196 != null) 
                { 
                    OnReceived3196(this, tmpBuffer); 
                }

                // Bytes before tmpStartInt stay at the front of the buffer, and the bytes after
                // the frame move down to tmpStartInt.
                mReceiveLen -= ShiftClear(mReceiveBuf, tmpStartInt, tmpEndInt - tmpStartInt);
            }
            else if (this.mReceiveLen > (1024 * 8))
            {
                // With no frame found and more than 8 KiB held, the oldest 4 KiB are dropped, so
                // 9000 bytes become 4904.
                mReceiveLen -= ShiftClear(mReceiveBuf, 0, (1024 * 4));
            }
            mReceiveLen = (mReceiveLen < 0) ? 0 : mReceiveLen;

            // The next read is issued even when EndRead threw. The loop ends only on a 0-byte read
            // or when BeginReceive3196 itself fails.
            this.BeginReceive3196();
        }

        /// <summary>
        /// 以 3196 port 讀取一次資料
        /// </summary>
        protected void KeepReceive3196()
        {
            // Does one blocking read into a local buffer after a 100 ms pause. Unlike the
            // callback, it keeps nothing between calls.
            NetworkStream ns = this.mTcpClient2.GetStream();

            int offset = 0;
            byte[] tmpBuffer = new byte[DEFAULT_BUFFER_LENGTH];
            if (!mTcpClient2.Connected)
            {
                mIsConnected2 = mTcpClient2.Connected;
            }
            Thread.Sleep(DEFAULT_RECEIVE_TIME);

            int read;

            try
            {
                read = ns.Read(tmpBuffer, offset, DEFAULT_BUFFER_LENGTH - offset);
                offset += read;
            }
            catch (Exception ex)
            {
                mIsConnected2 = false;
                clHamsDebug.doOutConsole(ex.ToString(), DebugTag.Function);
            }

            //--- 接收完畢之後，檢查所有的 data
            int tmpStartInt = -1;
            int tmpEndInt = -1;
            Boolean isSuccess = false;
            if (offset > 0)
                isSuccess = ACommunicateBase.NCU_CheckBuffer(tmpBuffer, offset, ref tmpStartInt, ref tmpEndInt);
            if (isSuccess && tmpStartInt >= 0 && tmpEndInt > 0 && tmpStartInt < tmpEndInt)
            {
                // This method treats tmpEndInt as inclusive, so a start of 0 and an end of 9 give
                // 10 bytes.
                int tmpLength = tmpEndInt - tmpStartInt + 1;
                byte[] tmpBuffer2 = new byte[tmpLength];
                Array.Copy(tmpBuffer, tmpStartInt, tmpBuffer2, 0, tmpLength);
                if (OnReceived3196 != null) { OnReceived3196(this, tmpBuffer2); }
                offset -= ShiftClear(tmpBuffer, tmpStartInt, tmpEndInt - tmpStartInt + 1);
            }
            else if (offset > (1024 * 8))
            {
                offset -= ShiftClear(tmpBuffer, 0, (1024 * 4));
            }
            offset = (offset < 0) ? 0 : offset;
        }


        /// <summary>
        /// The event is raised from ReceiveCallBack on the thread that completes the asynchronous
        /// read, not on the thread that called Connect3196.
        /// </summary>
        public event Received3196 OnReceived3196;

        /// <summary>
        /// Removes inLength bytes at inOffset by copying the following bytes down and zero-filling
        /// the tail, and returns the count removed. For a 16-byte buffer with offset 2 and length
        /// 5, bytes 7–15 move to 2–10, bytes 11–15 become 0, and 5 is returned.
        /// </summary>
        private static int ShiftClear(byte[] ioBuffer, int inOffset, int inLength)
        {
            if (ioBuffer == null || ioBuffer.Length <= 0 || inOffset < 0 || ioBuffer.Length <= inOffset || inLength <= 0) return 0;
            int tmpBufferSize = ioBuffer.Length;
            // The length is clipped to the buffer end, so offset 14 with length 5 in a 16-byte
            // buffer removes 2. Invalid arguments return 0 above.
            int tmpLength = (inLength <= (tmpBufferSize - inOffset)) ? inLength : (tmpBufferSize - inOffset);
            byte[] tmpBuffer = new byte[tmpBufferSize];
            Array.Clear(tmpBuffer, 0, tmpBufferSize);
            if (inOffset > 0) 
            { 
                Array.Copy(ioBuffer, tmpBuffer, inOffset); 
            }

            int tmpCount = (tmpBufferSize - (inOffset + tmpLength));
            if (tmpCount > 0)
                Array.Copy(ioBuffer, (inOffset + tmpLength), tmpBuffer, inOffset, tmpCount);
            Array.Copy(tmpBuffer, ioBuffer, tmpBufferSize);
            return tmpLength;
        }

        #endregion NCU Function 函式
    }
    #endregion CNCU_Communicate
}
