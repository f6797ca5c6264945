/*
 * Shared base state and helpers for a socket client that sends framed byte packets to a device. It
 * holds the socket, receive buffer, outgoing queue, packet counters, lock object and wait handles
 * that derived senders use, plus properties that report address, error and status results. The
 * device address, extension and node number combine into one identifier that names the per-day hex
 * log file, and each logged line is prefixed with the same address fields.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Threading;
using System.Net.Sockets;
using System.IO;

namespace SDKLibrary
{
    public class BaseSend : IDisposable
    {
        public const byte PROTOCOL_LEN = 13;
        public const byte head = 0x91;
        protected const int _maxDataLen = 2048;

        /// <summary>
        /// Receive buffer; it is not allocated here, so a derived class must assign it before any
        /// read into it.
        /// </summary>
        public byte[] _baReceive;
        public Socket _ClientSocket;
        public System.Timers.Timer _timerCheck_ClientSocket = null;
        public object _lockobj = new Object();
        public byte _send_packno = 0;
        public List<byte> tempList = new List<byte>();
        public bool _isClientOnline = false;
        public int NextPackNo = 0;
        public byte[] inPassword = null;

        public Queue<byte[]> _quSendData = new Queue<byte[]>();
        /// <summary>
        /// Each event starts unsignaled (false), so a thread waiting on it blocks until another
        /// thread calls Set; Reset must be called before the event can block again.
        /// </summary>
        public ManualResetEvent connectDone = new ManualResetEvent(false);
        public ManualResetEvent sendDone = new ManualResetEvent(false);
        public ManualResetEvent receiveDone = new ManualResetEvent(false);
        public ManualResetEvent CacheDone = new ManualResetEvent(false);
        public String response = String.Empty;


        public int BUFFSIZE2M = 2048;

        public Byte _send_package_num = 0x01;
        private Exception _lastException;
        private int _socketErroCode = 0;



        private String _address = "";
        /// <summary>
        /// Default extension; when formatted as an int it prints in decimal, so 0x1234 appears as
        /// 4660 in the device identifier and log lines.
        /// </summary>
        private int _addressExt = 0x1234;
        private int _nodenumber = 0;
        private bool _isWriteHex = false;
        private int _ReturnCode = 0;
        private String _ErrorMessage = "";
        private int _deviceErrorCode = 0;
        private int _CMD_STATUS = 0;

        public int SocketErroCode
        {
            get { return _socketErroCode; }
            set { _socketErroCode = value; }
        }

        public String Address
        {
            get { return _address; }
            set { _address = value; }
        }
        public int AddressExt
        {
            get { return _addressExt; }
            set { _addressExt = value; }
        }
        public int Nodenumber
        {
            get { return _nodenumber; }
            set { _nodenumber = value; }
        }
        public bool IsWriteHex
        {
            get { return _isWriteHex; }
            set { _isWriteHex = value; }
        }

        public int ReturnCode
        {
            get { return _ReturnCode; }
            set { _ReturnCode = value; }
        }

        public Exception LastException
        {
            get { return _lastException; }
            set { _lastException = value; }
        }

        public String ErrorMessage
        {
            get { return _ErrorMessage; }
            set { _ErrorMessage = value; }
        }

        public int DeviceErrorCode
        {
            get { return _deviceErrorCode; }
            set { _deviceErrorCode = value; }
        }

        public int  CMD_STATUS
        {
            get { return _CMD_STATUS; }
            set { _CMD_STATUS = value; }
        }


        #region IDisposable 成员

        private bool disposed = false;
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Sets the flag on every call, but neither branch releases anything in this class; derived
        /// classes override this to free the socket, timer or events.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                }
            }
            this.disposed = true;
        }

        /// <summary>
        /// Runs only if Dispose() was never called, because Dispose() calls GC.SuppressFinalize.
        /// </summary>
        ~BaseSend()
        {
            Dispose(false);
        }
        #endregion

        protected String _deviceURI()
        {
            String uri = _address.Replace(":", "_");
            return uri + "@" + _addressExt + "@" + _nodenumber;
        }

        /// <summary>
        /// Appends one line per call only when IsWriteHex is set; the path is relative to the
        /// working directory, and FileMode.Append creates the file but not the Log folder, so a
        /// missing folder throws DirectoryNotFoundException.
        /// </summary>
        protected void WriteHex(byte[] baData)
        {
            if (IsWriteHex)
            {
                // Dots are replaced as well, so the example identifier becomes
                // "192_168_1_5_5005@4660@0" in a file name that changes daily.
                String filepath = ".\\Log\\" + DateTime.Now.ToString("yyyyMMdd") + "_BaseSendData" + _deviceURI().Replace(".", "_") + ".txt";

                String strData = "{0}@{1}@{2}@{3}-->{4}";
                strData = String.Format(strData, new Object[]{
                                                                Address,
                                                                _addressExt,
                                                                Nodenumber,
                                                                DateTime.Now.ToString("HH:mm:ss:fff"),
                                                                BitConverter.ToString(baData)
                                                               });
                using (FileStream fs = new FileStream(filepath, FileMode.Append, FileAccess.Write))
                {
                    using (StreamWriter sw = new StreamWriter(fs))
                    {
                        sw.WriteLine(strData);
                    }
                }
            }
        }
        /// <summary>
        /// Logs only the first length bytes; a length beyond the array makes BitConverter.ToString
        /// throw ArgumentOutOfRangeException. For example, {0x91, 0x00, 0x0D, 0x05} with length 3
        /// logs "91-00-0D".
        /// </summary>
        protected void WriteHex(byte[] baData, int length)
        {
            if (IsWriteHex)
            {
                String filepath = ".\\Log\\" + DateTime.Now.ToString("yyyyMMdd") + "_BaseSendData" + _deviceURI().Replace(".", "_") + ".txt";


                String strData = "{0}@{1}@{2}@{3}-->{4}";
                strData = String.Format(strData, new Object[]{
                                                                Address,
                                                                _addressExt,
                                                                Nodenumber,
                                                                DateTime.Now.ToString("HH:mm:ss:fff"),
                                                                BitConverter.ToString(baData,0,length)
                                                               });
                using (FileStream fs = new FileStream(filepath, FileMode.Append, FileAccess.Write))
                {
                    using (StreamWriter sw = new StreamWriter(fs))
                    {
                        sw.WriteLine(strData);
                    }
                }
            }
        }
    }
}
