/*
 * Talks to a device over a serial port. The constructors upper-case the port name and build a
 * SerialPort with the given baud rate (19200 by default) and fixed 1000 ms read and write
 * timeouts, and Connect opens it. RunTalking writes _WriteBuffer, then reads into _ReadBuffer
 * until the check function accepts the data, the overall timeout passes, or DEFAULT_BUFFER_LENGTH
 * bytes are held, and returns the accepted slice or null. Close keeps the SerialPort object so
 * Connect can reopen it, while the finalizer's Terminate drops it.
 */
#region Using Derective

using CommLibrary;
using System;
using System.IO.Ports;
using System.Threading;

#endregion

namespace SDKLibrary.CommunicateTools
{
    public class CSerialCommunicate : ACommunicateBase
    {
        #region Constance

        private const int DEFAULT_BAUDRATE = 19200;        
        protected const int MIN_SLEEP_TIME = 50;
        private const int MAX_WRITE_TIMEOUT = 1000; //    ms

        /// <summary>
        /// Bounds in milliseconds for the Timeout setter; this overall deadline is separate from
        /// the 1000 ms timeout of each port call.
        /// </summary>
        private const int MAX_TIMEOUT_TICK = 80000;
        private const int MIN_TIMEOUT_TICK = 2500;
        private const int DEFAULE_TIMEOUT_TICK = 5000;

        #endregion

        #region Fields

        private String _COM_No;
        private Int32 _BaudRate;

        protected SerialPort _SerialPort;

        #endregion

        #region Properties

        public override string Position
        {
            // Port name and baud rate, for example COM3:19200.
            get { return _COM_No + ":" + _BaudRate.ToString(); }
        }

        public override int Timeout
        {
            get { return _Timeout; }
            set { _Timeout = GetSafeValueEx(value, MIN_TIMEOUT_TICK, MAX_TIMEOUT_TICK); }
        }

        #endregion

        #region Constructor

        public CSerialCommunicate(String inCOM_No)
        {
            Initialize(inCOM_No, DEFAULT_BAUDRATE, DEFAULE_TIMEOUT_TICK);
        }

        public CSerialCommunicate(String inCOM_No, Int32 inBaudRate)
        {
            Initialize(inCOM_No, inBaudRate, DEFAULE_TIMEOUT_TICK);
        }

        public CSerialCommunicate(String inCOM_No, Int32 inBaudRate, int inTimeout)
        {
            Initialize(inCOM_No, inBaudRate, inTimeout);
        }

        ~CSerialCommunicate()
        {
            Terminate();
        }

        #endregion

        #region Basic Functions

        private void Initialize(String inCOM_No, Int32 inBaudRate, int inTimeout)
        {
            Initialize(inTimeout);
            // Upper-casing here and in Equals makes port-name matches case-insensitive.
            _COM_No = inCOM_No.ToUpper();
            _BaudRate = inBaudRate;
            _SerialPort = new SerialPort();
            _SerialPort.PortName = this._COM_No;
            _SerialPort.BaudRate = this._BaudRate;
            _SerialPort.WriteTimeout = MAX_WRITE_TIMEOUT;
            // Each Read call waits at most 1000 ms and throws when that expires; RunTalking
            // repeats reads until its own deadline.
            _SerialPort.ReadTimeout = MAX_WRITE_TIMEOUT;
        }

        private void Terminate()
        {
            Close();
            _SerialPort = null;
            _Talking = null;
        }

        #endregion

        #region Overrides

        public override bool Equals(String inTarget)
        {
            // Only the port name is compared, not the baud rate, and a null target throws.
            return (_COM_No.CompareTo(inTarget.ToUpper()) == 0);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override bool Connect()
        {
            // The cached flag is trusted, so an already-open port is not reopened.
            if (_IsConnected)
                return true;

            // A 50 ms pause precedes every open attempt.
            Thread.Sleep(MIN_SLEEP_TIME);
            try
            {
                _SerialPort.Open();
                _IsConnected = _SerialPort.IsOpen;
            }
            catch (Exception e)
            {
                _IsConnected = false;
                clHamsDebug.doOutConsole("CSerialCommunicate Connect()" + e.ToString(), DebugTag.ALWAYS);
            }
            return _IsConnected;
        }

        public override void Close()
        {
            try
            {
                _IsConnected = false;
                // The port object is kept, so a later Connect can reopen the same port.
                this._SerialPort.Close();
            }
            catch (Exception e)
            {
                clHamsDebug.doOutConsole("CSerialCommunicate Close()" + e.ToString(), DebugTag.ALWAYS);
            }
            Thread.Sleep(MIN_SLEEP_TIME);
        }

        protected override byte[] RunTalking(CheckFunction inCheckFun)
        {
            clHamsDebug.doOutConsole("In CSerialCommunicate.RunTalking() , Now is : " + System.DateTime.Now.ToString("HH:mm:ss.fffffffzz"), DebugTag.MSG);
            Byte[] outData = null;
            if (inCheckFun == null)
                return outData; 

            // When the port has been closed, the flag is synced and null is returned without
            // writing.
            if (!_SerialPort.IsOpen)
            {
                _IsConnected = _SerialPort.IsOpen;
                return outData;
            }
            else
            {
                // The default 5000 ms becomes 50,000,000 ticks.
                Int64 timeOut = ((Int64)_Timeout) * 10000; // 100 ns
                Int64 startTicks = System.DateTime.Now.Ticks;

                //Output to SerialPort                
                try
                {                  
                    // A failed write is only logged, and the reply is still awaited until the
                    // deadline.
                    _SerialPort.Write(this._WriteBuffer, 0, _WriteSize);
                }
                catch (Exception e)
                {
                    clHamsDebug.doOutConsole("CSerialCommunicate RunTalking()" + e.ToString(), DebugTag.ALWAYS);
                }

                // Clear the trash
                Array.Clear(_ReadBuffer, 0, DEFAULT_BUFFER_LENGTH);
                // The count is reset together with the buffer so the check function starts from an
                // empty reply.
                _ReadSize = 0;

                Thread.Sleep(MIN_SLEEP_TIME);

                // Input From SerialPort
                Int32 readStart = -1;
                Int32 readEnd = -1;
                bool readResult = false;
                _IsCMDSuccess = false;
                // With no incoming data each Read throws after 1000 ms, so an idle port gives
                // about one attempt per second until the deadline.
                do
                {
                    try
                    {                       
                        Byte[] tmpReadBuffer = new Byte[DEFAULT_BUFFER_LENGTH];
                        Int32 tmpReadSize = _SerialPort.Read(tmpReadBuffer, 0, DEFAULT_BUFFER_LENGTH);

                        try
                        {
                            // Copies only the bytes received so the hex dump shows just this
                            // chunk; errors here are swallowed so logging cannot stop the read.
                            Byte[] tmp2ReadBuffer = new byte[tmpReadSize];
                            Array.Copy(tmpReadBuffer, tmp2ReadBuffer, tmpReadSize);

                            clHamsDebug.doOutConsole("_serialPort.RunTalking() , tmpReadSize is : " + tmpReadSize.ToString() + " Receive:" + BitConverter.ToString(tmp2ReadBuffer).Replace("-", " "), DebugTag.MSG);
                        }
                        catch
                        { 
                        }

                        if (tmpReadSize > 0)
                        {
                            // Trims the chunk to the space left below DEFAULT_BUFFER_LENGTH, after
                            // which the loop ends because the buffer is full.
                            Int32 tmpLength = (tmpReadSize <= DEFAULT_BUFFER_LENGTH - _ReadSize) ? tmpReadSize : DEFAULT_BUFFER_LENGTH - _ReadSize;

                            Array.Copy(tmpReadBuffer, 0, _ReadBuffer, _ReadSize, tmpLength); // copy what fits into the buffer
                            _ReadSize += tmpLength;

                            readResult = inCheckFun(this._ReadBuffer, _ReadSize, ref readStart, ref readEnd);
                            // _IsCMDSuccess ends true only if some pass received data and no later
                            // pass threw.
                            _IsCMDSuccess = true;
                        }
                    }
                    catch (Exception e)
                    {
                        clHamsDebug.doOutConsole("CSerialCommunicate RunTalking2()" + e.ToString(), DebugTag.ALWAYS);
                        _IsCMDSuccess = false;
                    }                    
                } while (((System.DateTime.Now.Ticks - startTicks) < timeOut) && (readResult == false) && (_ReadSize < DEFAULT_BUFFER_LENGTH));

                if (readResult)
                {
                    // The slice is inclusive: start 0 and end 5 return 6 bytes, while bounds that
                    // are unset or reversed give null.
                    if (readStart >= 0 && readEnd >= 0 && readStart < readEnd)
                    {
                        Int32 length = readEnd - readStart + 1;
                        outData = new Byte[length];
                        Array.Copy(_ReadBuffer, readStart, outData, 0, length);
                    }
                }

                // Unlike the Ethernet version, nothing is logged when no reply was accepted.
                if (outData != null)                
                    clHamsDebug.doOutConsole("CSerialCommunicate.RunTalking() , Receive:" + BitConverter.ToString(outData).Replace("-", " "), DebugTag.MSG);

                clHamsDebug.doOutConsole("Out CSerialCommunicate.RunTalking() , Now is : " + System.DateTime.Now.ToString("HH:mm:ss.fffffffzz"), DebugTag.MSG);
                return outData;
            }
        }

        #endregion
    }
}
