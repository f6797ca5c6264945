/*
 * Talks to a device over a TCP connection. The constructors store the host, the port (4660 by
 * default) and the timeout, and Connect opens a fresh TcpClient. RunTalking sends the bytes
 * already held in _WriteBuffer, then keeps reading into _ReadBuffer until the supplied check
 * function reports a complete reply, the timeout passes, or mMaxReadSize bytes are held. It
 * returns the matching slice of the buffer, or null on any failure. Connect must succeed before
 * RunTalking, which uses _TcpClient directly, and Close and the finalizer tear the client down.
 */
#region Using Derective

using CommLibrary;
using System;
using System.Net.Sockets;
using System.Threading;

#endregion

namespace SDKLibrary.CommunicateTools
{
    public class CEthernetCommunicate : ACommunicateBase
    {
        #region Constance

        /// <summary>
        /// Port used by the one-argument constructor.
        /// </summary>
        private const int DEFAULT_PORT = 4660;
        protected const int MIN_SLEEP_TIME = 100;
        protected const int MAX_WRITE_TIMEOUT = 15000;

        /// <summary>
        /// Bounds in milliseconds handed to GetSafeValueEx by the Timeout setter; the constructors
        /// pass their timeout to the base Initialize instead of the setter.
        /// </summary>
        private const int MAX_TIMEOUT_TICK = 60000;
        private const int MIN_TIMEOUT_TICK = 5000;
        private const int DEFAULE_TIMEOUT_TICK = 15000;

        #endregion

        #region Field

        protected string _IP;
        private int _Port;
        protected TcpClient _TcpClient;

        /// <summary>
        /// Upper limit on bytes collected per exchange; the read loop stops once _ReadSize reaches
        /// it.
        /// </summary>
        protected int mMaxReadSize = 1024 * 16;

        #endregion
        #region Properties

        public override string Position
        {
            // Host and port joined by a colon, so the same host on two ports gives two different
            // positions.
            get { return _IP + ":" + _Port.ToString(); }
        }

        public override int Timeout
        {
            get { return _Timeout; }
            set { _Timeout = GetSafeValueEx(value, MIN_TIMEOUT_TICK, MAX_TIMEOUT_TICK); }
        }

        #endregion

        #region Constructor

        public CEthernetCommunicate(string inIP)
        {
            Initialize(inIP, DEFAULT_PORT, DEFAULE_TIMEOUT_TICK);
        }

        public CEthernetCommunicate(string inIP, int inPort)
        {
            Initialize(inIP, inPort, DEFAULE_TIMEOUT_TICK);
        }

        public CEthernetCommunicate(string inIP, int inPort, int inTimeOut)
        {
            Initialize(inIP, inPort, inTimeOut);
        }

        /// <summary>
        /// Runs on the finalizer thread, so Close and its sleeps of at least 100 ms happen there
        /// when the object is collected without being closed.
        /// </summary>
        ~CEthernetCommunicate()
        {
            Terminate();
        }

        #endregion

        #region Basic Functions

        private void Initialize(string inIP, int inPort, int inTimeout)
        {
            // The base initializer receives the timeout before the host and port are stored.
            Initialize(inTimeout);
            _IP = inIP;
            _Port = inPort;
        }

        private void Terminate()
        {
            Close();
            _Talking = null;
        }

        #endregion

        #region Overrides

        public override bool Equals(string inTarget)
        {
            // Compares against the host only, ignoring the port, and the string comparison is
            // culture-sensitive.
            return (_IP.CompareTo(inTarget) == 0);
        }

        public override bool Connect()
        {
            // Returns early on the cached flag without probing the socket, so a dropped link is
            // only noticed when RunTalking finds the client disconnected.
            if (_IsConnected)
                return true;
            try
            {
                // Any leftover client is closed first so each attempt starts on a new IPv4
                // TcpClient.
                if (_TcpClient != null)
                {
                    Close();
                }
                _TcpClient = new TcpClient(AddressFamily.InterNetwork);
                _TcpClient.Connect(_IP, _Port);
                _IsConnected = _TcpClient.Connected;
            }
            catch (Exception e)
            {
                // Connection errors are logged and reported as false rather than thrown.
                _IsConnected = false;
                clHamsDebug.doOutConsole("CEthernetCommunicate Connect--" + e.ToString(), DebugTag.ALWAYS);
            }
            return _IsConnected;
        }

        public override void Close()
        {
            try
            {
                // Cleared before the teardown so the flag is false even if a close call below
                // throws.
                _IsConnected = false;
                if (_TcpClient != null)
                {
                    Thread.Sleep(25);
                    // The stream is only fetched while connected, since GetStream throws on a
                    // client that is not connected.
                    if (_TcpClient.Connected) _TcpClient.GetStream().Close();
                    _TcpClient.Client.Close();
                    _TcpClient.Close();
                    _TcpClient = null;
                    System.GC.Collect();
                }
            }
            catch (Exception e)
            {
                clHamsDebug.doOutConsole("CEhternetCommunicate Close()" + e.ToString(), DebugTag.ALWAYS);
            }
            // Runs on every path, so each Close costs at least 100 ms.
            Thread.Sleep(MIN_SLEEP_TIME);
        }

        protected override byte[] RunTalking(CheckFunction inCheckFun)
        {
            byte[] outData = null;
            if (inCheckFun == null)
                return outData;
            // A lost link is recorded in _IsConnected so the next Connect builds a new client.
            if (!_TcpClient.Connected)
            {
                _IsConnected = _TcpClient.Connected;
                return outData;
            }
            else
            {
                NetworkStream ns = _TcpClient.GetStream();
                ns.WriteTimeout = MAX_WRITE_TIMEOUT;
                ns.ReadTimeout = _Timeout;
                // Converts milliseconds to 100 ns ticks: the default 15000 ms gives 150,000,000
                // ticks, the overall deadline for the read loop.
                long outTime = (long)_Timeout * 10000;
                long startTime = DateTime.Now.Ticks;

                string ss = DateTime.Now.ToString("HH:mm:ss:ffff");
                string ss_1 = ss;
                string ss_2 = ss;
                string ss_3 = ss;

                bool isSent = true;
                _IsCMDSuccess = false;
                try
                {
                    NetworkStream stream = _TcpClient.GetStream();

                    stream.Write(_WriteBuffer, 0, this._WriteSize);
                    _IsCMDSuccess = true;
                }
                catch (Exception ex)
                {
                    _IsCMDSuccess = false;
                    isSent = false;
                    clHamsDebug.doOutConsole("CEthernetCommunicate RunTalking()" + ex.ToString(), DebugTag.ALWAYS);
                }

                // Nothing is read when the write failed, and _IsCMDSuccess stays false.
                if (isSent == false)
                    return outData;

                Thread.Sleep(MIN_SLEEP_TIME);
                // The buffer and count are reset so bytes from an earlier exchange cannot reach
                // the check function.
                Array.Clear(_ReadBuffer, 0, mMaxReadSize);
                _ReadSize = 0;
                int readStart = -1;
                int readEnd = -1;
                bool readResult = false;             

                #region do
                // The deadline is tested only after each read, and a single read may block for up
                // to _Timeout, so an exchange can run past outTime.
                do
                {
                    try
                    {
                        Byte[] bytes = new Byte[DEFAULT_BUFFER_LENGTH];

                        NetworkStream stream = _TcpClient.GetStream();
                        stream.ReadTimeout = _Timeout;

                        ss_1 = DateTime.Now.ToString("HH:mm:ss:ffff");
                        int tmpReadSize = stream.Read(bytes, 0, DEFAULT_BUFFER_LENGTH);
                        ss_2 = DateTime.Now.ToString("HH:mm:ss:ffff");

                        if (tmpReadSize > 0)
                        {
                            // Trims the chunk to the free space: with mMaxReadSize 16384,
                            // _ReadSize 16000 and 1024 bytes read, only 384 are copied, and the
                            // loop then stops because the buffer is full.
                            int tmpLength = tmpReadSize <= (mMaxReadSize - _ReadSize) ? tmpReadSize : mMaxReadSize - _ReadSize;

                            Array.Copy(bytes, 0, _ReadBuffer, _ReadSize, tmpLength); // 若buffer裝得下就全裝入，否則只轉可以裝的下部分
                            _ReadSize += tmpLength;

                            // The check function sees the whole buffer so far and, once it returns
                            // true, readStart and readEnd give the reply's bounds.
                            readResult = inCheckFun(this._ReadBuffer, _ReadSize, ref readStart, ref readEnd);
                            clHamsDebug.doOutConsole("_TcpClient.inCheckFun()..." + readResult.ToString() + "_ReadSize < mMaxReadSize(" + _ReadSize.ToString() + "<" + mMaxReadSize.ToString() + ")", DebugTag.MSG);
                        }
                        _IsCMDSuccess = true;
                        clHamsDebug.doOutConsole("_TcpClient.inCheckFun()...Sleep " + MIN_SLEEP_TIME.ToString(), DebugTag.MSG);
                        Thread.Sleep(MIN_SLEEP_TIME);
                    }
                    catch (Exception ex)
                    {
                        // Read errors, including read timeouts, are logged, and the loop retries
                        // after a one-second pause while time remains.
                        _IsCMDSuccess = false;
                        clHamsDebug.doOutConsole("_TcpClient.ex_2()..." + ex.ToString(), DebugTag.MSG);
                        Thread.Sleep(1000);
                    }
                    finally
                    {
                    }
                } while ((DateTime.Now.Ticks - startTime) < outTime && readResult == false && _ReadSize < mMaxReadSize);
                #endregion do

                ss_3 = DateTime.Now.ToString("HH:mm:ss:ffff");

                if (readResult)
                {
                    // readEnd is inclusive, so start 2 and end 9 copy 8 bytes; bounds that are
                    // unset or reversed give null even when the check passed.
                    if (readStart >= 0 && readEnd > 0 && readStart < readEnd)
                    {
                        int length = readEnd - readStart + 1;
                        outData = new Byte[length];
                        Array.Copy(_ReadBuffer, readStart, outData, 0, length);
                    }
                }
          
                if (outData != null)
                    clHamsDebug.doOutConsole("CEthernetCommunicate.RunTalking() , Receive:" + BitConverter.ToString(outData).Replace("-", " "), DebugTag.MSG);
                else
                    clHamsDebug.doOutConsole("CEthernetCommunicate.RunTalking() , Receive:none", DebugTag.MSG);

                clHamsDebug.doOutConsole("Out CEthernetCommunicate.RunTalking() , Now is : " + System.DateTime.Now.ToString("HH:mm:ss.fffffffzz"), DebugTag.MSG);
                return outData;
            }
        }

        #endregion
    }
}
