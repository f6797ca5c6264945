/*
 * Sends and exchanges frames over a serial port fixed at 9600 baud, reusing the base class's port,
 * lock and write buffer. Talk hands the exchange to the base class with a frame-check callback.
 * Send copies the caller's bytes into the shared write buffer under the lock and writes them. It
 * then holds the lock a further 50 ms, so back-to-back senders are spaced apart.
 */
using System;
using System.IO.Ports;
using System.Threading;
using SDKLibrary.CommunicateTools;
using System.Xml.Serialization;
using CommLibrary;

namespace SDKLibrary.FenrimexTools
{
    public class CFenrimexSerial : CSerialCommunicate
    {
        private const int DEFAULT_BAUDRATE = 9600;
        /// <summary>
        /// 讀寫程式碼前6個Bytes，最少要送6個bytes
        /// </summary>
        public const int FENRIMEX_MIN_WRITE_LENGTH = 6; 

        public CFenrimexSerial(string inCOM_No)
            : base(inCOM_No, DEFAULT_BAUDRATE)
        {
            
        }
        /// <summary>
        /// 使用的檢查函數
        /// </summary>
        public byte[] Talk(byte[] buffer, int offset, int size)
        {
            // The base exchange is given the FENRIMEX_CheckBuffer routine to judge the received
            // data.
            return base.Talk(buffer, offset, size, ACommunicateBase.FENRIMEX_CheckBuffer);
        }

        /// <summary>
        /// 由於讀9600的時候會發生Xon/Xoff錯誤，要先將資料複製到新的Byte Array去處理，再寫入COM Port
        /// </summary>
        #region public void Send(byte[] inBuffer, int inOffset, int inSize)
        public void Send(byte[] inBuffer, int inOffset, int inSize)
        {
            clHamsDebug.doOutConsole("In CSerialCommunicate.Send() , Now is : " + DateTime.Now.ToString("HH:mm:ss.fffffffzz"), default(DebugTag));
            if (!(this._SerialPort.IsOpen))
            {
                // With the port closed nothing is written; only the connected flag is brought in
                // line with the port state.
                this._IsConnected = this._SerialPort.IsOpen;
                
            }
            else
            {
                lock (_ThisLock)
                {
                    Array.Copy(inBuffer, inOffset, _WriteBuffer, 0, inSize);
                    this._WriteSize = inSize;
                    this._SerialPort.Write(_WriteBuffer, 0, this._WriteSize);
                    Thread.Sleep(50);
                }
                clHamsDebug.doOutConsole("Out CSerialCommunicate.Send() , Now is : " + DateTime.Now.ToString("HH:mm:ss.fffffffzz"), default(DebugTag));
                
            }
        }
        #endregion

    }
}
