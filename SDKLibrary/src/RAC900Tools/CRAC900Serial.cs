using System;

using SDKLibrary.CommunicateTools;

namespace SDKLibrary.RAC900Tools
{
    /// <summary> 說明 : 與RAC-900/996C/2400的通訊工具, 負責通訊工具的連線, 中斷連線以及資料傳輸工作 </summary>
    public class CRAC900Serial : CSerialCommunicate
    {
        /// <summary> 預設RS232傳輸速率 </summary>
        private const int DEFAULT_BAUDRATE = 9600;

        /// <summary> 最小長度 </summary>
        public const int RAC900_MIN_WRITE_LENGTH = 5;

        /// <summary>
        /// 建構子 , 以連線使用的COM Port 來初始化
        /// </summary>
        /// <param name="inCOM_No"> COM Port.(EX : COM3) </param>
        public CRAC900Serial(string inCOM_No)
            : base(inCOM_No, DEFAULT_BAUDRATE)
        {
        }

        /// <summary> 
        /// Talk , 專門負責檢查是否為正確回覆 , 透過RAC900_CheckBuffer來處理 
        /// </summary>
        /// <param name="buffer"> 傳送資料緩衝區 </param>
        /// <param name="offset"> 傳送資料偏移量 </param>
        /// <param name="size"> 傳送資料大小 </param>
        /// <returns> 回傳接收的資料 </returns>
        public byte[] Talk(byte[] buffer, int offset, int size)
        {
            // Every reply is passed through RAC900_CheckBuffer, so only frames that check accepts
            // reach the caller.
            return base.Talk(buffer, offset, size, RAC900_CheckBuffer);
        }

        /// <summary>
        /// 傳送資料到RS232通訊工具上
        /// </summary>
        /// <param name="inBuffer"> 傳送資料緩衝區 </param>
        /// <param name="inOffset"> 偏移量 </param>
        /// <param name="inSize"> 傳送資料大小 </param>
        public void Send(byte[] inBuffer, int inOffset, int inSize)
        {
            CommLibrary.clHamsDebug.doOutConsole("In CSerialCommunicate.Send() , Now is : " + DateTime.Now.ToString("HH:mm:ss.fffffffzz"));

            // A closed port is not an error here: the call only refreshes _IsConnected to false
            // and returns without sending anything.
            if (this._SerialPort.IsOpen == false)
            {
                this._IsConnected = this._SerialPort.IsOpen;
                return;
            }
            else
            {
                // _WriteBuffer is shared, so the copy, the write and the 50 ms pause run under one
                // lock and two senders can never mix their bytes.
                lock (this._ThisLock)
                {
                    // inSize must fit in _WriteBuffer; Array.Copy throws if offset plus size runs
                    // past either array.
                    Array.Copy(inBuffer, inOffset, this._WriteBuffer, 0, inSize);
                    this._WriteSize = inSize;
                    this._SerialPort.Write(this._WriteBuffer, 0, this._WriteSize);
                    // The 50 ms pause holds the lock after each write, so back-to-back sends reach
                    // the device at least 50 ms apart.
                    System.Threading.Thread.Sleep(50);
                }
                CommLibrary.clHamsDebug.doOutConsole("Out CSerialCommunicate.Send() , Now is : " + DateTime.Now.ToString("HH:mm:ss.fffffffzz"));
            }
        }
    }
}
