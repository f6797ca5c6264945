/*
 * Talks to an NCU over a two-port CNCU_Communicate link. DoCommand sends one packet and parses the
 * single reply from Talk, and the date/time overrides are fixed command pairs on top of it.
 * DoPolling opens the 3196 channel, sends a poll, and sleeps while the OnReceived3196 handler
 * validates and queues incoming packets. It then sends a stop command, closes the channel and
 * merges the queued card records into the caller's buffer. mIsReceiving and mReceiveLock are
 * shared between the polling thread and the handler.
 */
using System;
using System.Collections.Generic;
using System.Text;
using CommLibrary;
using System.Diagnostics;
using System.Threading;

namespace SDKLibrary.CommunicateTools
{
    /// <summary>
    /// 負責與 8051 NCU 溝通用之器材
    /// </summary>
    public class CDeviceNCU : ADraromexBase
    {
        #region [Class Member]

        #region [Private Events]

        /// <summary>
        /// The same object is published as _CommunicateTool, and its OnReceived3196 event feeds the
        /// handler below.
        /// </summary>
        private CNCU_Communicate mNCU_Communicate;
        #endregion



        #region [Private Variable]

        /// <summary>
        /// 用來接收 IP3196 通道回傳的資料
        /// </summary>
        private List<byte[]> mReceivedList = new List<byte[]>();

        /// <summary>
        /// 存取接收資料時使用的鎖定物件
        /// </summary>
        private object mReceiveLock = new object();

        private List<byte[]> ReceivedList
        {
            get
            {
                return mReceivedList;
            }

            set
            {
                mReceivedList = value;
            }
        }

        /// <summary>
        /// 是否在接收資料
        /// </summary>
        private volatile bool mIsReceiving;
        #endregion
        #endregion

        #region [Object Constructor]

        public CDeviceNCU(string inIP, int inPort1, int inPort2)
        {
            Initialize(inIP, inPort1, inPort2);
        }
        #endregion

        #region [Object Initiate Function]
        private void Initialize(string inIP, int inPort1, int inPort2)
        {
            mNCU_Communicate = new CNCU_Communicate(inIP, inPort1, inPort2);
            mNCU_Communicate.OnReceived3196 += new Received3196(mNCU_Communicate_OnReceived3196);
            this._CommunicateTool = mNCU_Communicate;
            // Random.Next excludes its upper bound, so the starting packet number is 1 to 253.
            this._PackNo = sRandom.Next(1, 254);
            this._LaseECode = 0;
            this.mIsReceiving = false;
        }

        private void Terminate()
        {
            this._CommunicateTool = null;
            this.mNCU_Communicate.Close3196();
            this.mNCU_Communicate = null;
        }


        #endregion

        #region [Public Function]

        public virtual bool DoPolling(int inPollingType, byte[] inPassword
            , byte[] outBuffer, ref int outBufSize, ref int ioErrorCode, int inTimeout)
        {
            bool lbRetVal = false;
            //.2 檢查出入參數屬於正確範圍
            if (outBuffer == null 
                || outBuffer.Length == 0)
            {
                // A null or empty buffer fails before any connection is opened, so nothing is
                // sent.
                ioErrorCode = ADraromexBase.NULL_OUT_BUFFER;
                return lbRetVal;
            }
            lock (this.mReceiveLock)
            {
                this.mReceivedList.Clear();
            }
            this.mIsReceiving = this.mNCU_Communicate.Connect3196();
            if (this.mIsReceiving)
            {

                //.1 建立命令陣列
                byte[] lbtCmdArray = CNCU02199107.CreateBaseArray(this.NextPackNo, 5, inPollingType, inPassword);
                //.2 送出命令
                if (this.mNCU_Communicate.Send3196(lbtCmdArray))
                {
                    //.3 等待1000 ms 以便再次讀卡動作
                    inTimeout = inTimeout < 1000 ? 1000 : inTimeout;
                    // The handler collects packets during this sleep, which lasts at least 1000
                    // ms; e.g. a timeout of 300 becomes 1000, while 2500 stays 2500.
                    Thread.Sleep(inTimeout);
                    ioErrorCode = 0;
                }
                else
                {
                    ioErrorCode = FAULT_WRITE_FUNCTION_TALK;
                }
                //.1 建立停止感應命令陣列
                byte[] lbtCmdArray2 = CNCU02199107.CreateBaseArray(this.NextPackNo, 5, 8, null);
                //.2 送出停止感應命令
                this.mNCU_Communicate.Send3196(lbtCmdArray2);
            }
            else
            {
                ioErrorCode = FAULT_OPEN_CHANNEL;
            }
            // The stop command (command 5, subcommand 8) goes out even if the poll failed to send,
            // and its result is unchecked. The channel is closed even when it never opened.
            this.mNCU_Communicate.Close3196();


            this.mIsReceiving = false;
            // On send or connect failure, outBuffer and outBufSize are left untouched.
            if (ioErrorCode != 0)
            {
                return lbRetVal;
            }

            //.4 將返回的資料放到外部傳入的 byte[] 中
            lock (this.mReceiveLock)
            {
                int lnReceiveCount = this.mReceivedList.Count;
                do
                {
                    //.0 若是沒有任何的回傳資料
                    if (lnReceiveCount < 2)
                    {
                        // Fewer than two packets means there is no card record, since entry 0 is
                        // skipped.
                        ioErrorCode = FAULT_WITHOUT_POLLING_RECORD;
                        break;
                    }
                    //.2 取得"每一張卡交易所需要的長度值" (其長度會扣除 length)
                    int lnDraromexGettingData = (inPollingType == 1
                        || inPollingType == 3 
                        || inPollingType == 6)
                        ? 3 : 2;
                    // The output buffer reserves a header of this size. Bytes 0-1 later hold the
                    // total length and, for types 1, 3 and 6, byte 2 holds a byte copied from the
                    // records, so card data is appended from index 2 or 3.
                    int lnPollingDataLength = lnDraromexGettingData;
                    //.3 計算資料長度量
                    int lnDataLength = 0;
                    int lnPollingOffset = 1;
                    //.4 將回傳值分配
                    while (lnPollingOffset < lnReceiveCount)
                    {
                        int lnEachCardDataLength = 0;
                        int lnEachCardCode = 0;
                        int lnEachCardStartOffset = 0;
                        byte[] lbtCardData = this.mReceivedList[lnPollingOffset];
                        //.5 判斷是否為正確回傳值
                        if (!CheckTalkReadBuffer(lbtCardData, ref lnEachCardDataLength, ref lnEachCardStartOffset, ref lnEachCardCode))
                        {
                            lnPollingOffset++;
                            continue;
                        }
                        // A record needs more than 2 data bytes to hold its 2-byte length plus the
                        // byte read at offset 2 for types 1, 3 and 6.
                        if (lnEachCardDataLength <= 2)
                        {
                            lnPollingOffset++;
                            continue;
                        }
                        //.6 取得個別儲存值資料 並計算回傳值長度(扣除 length)
                        int lnDraromexDataLength = lbtCardData[lnEachCardStartOffset + 1];
                        // A record's own length is little-endian in its first two data bytes (e.g.
                        // 08 00 gives 8). These lengths are summed into the total written to
                        // outBuffer[0..1].
                        lnDraromexDataLength = (lnDraromexDataLength << 8) + lbtCardData[lnEachCardStartOffset];
                        lnDataLength += lnDraromexDataLength;
                        //.7 將其值轉移到 上層所指定的陣列上
                        //    並紀錄長度
                        int lnCopyLength = lnEachCardDataLength - lnDraromexGettingData;
                        // When no space is left, the copy is skipped, so a short buffer truncates
                        // data instead of throwing.
                        int lnRemainLength = outBuffer.Length - lnPollingDataLength;
                        if (lnCopyLength > lnRemainLength)
                        {
                            lnCopyLength = lnRemainLength;
                        }
                        if (lnCopyLength > 0)
                        {
                            // For example, a type 1 record with 10 data bytes copies 7 bytes from
                            // packet offset 15 into outBuffer[3..9], and the write position moves
                            // to 10.
                            Array.Copy(lbtCardData, lnEachCardStartOffset + lnDraromexGettingData
                                , outBuffer, lnPollingDataLength, lnCopyLength);
                            lnPollingDataLength += lnCopyLength;
                        }
                        //.8 在感應卡類型的回傳值時 同時將此次感應回傳值記錄起來
                        if ((inPollingType == 1
                            || inPollingType == 3
                            || inPollingType == 6)
                            && outBuffer.Length > 2)
                        {
                            // Each record overwrites this byte, so the last valid record's value
                            // is kept.
                            outBuffer[2] = lbtCardData[lnEachCardStartOffset + 2];
                        }
                        lnPollingOffset++;
                    }

                    // Stored packets are consumed here. Each poll also empties the list before
                    // receiving starts, so an early error return leaves nothing for the next poll.
                    this.mReceivedList.Clear();
                    //.7 取得總共成功通訊的資料量 將數值轉換為byte[] 後寫入回傳值上
                    //    回傳值長度根據讀卡紀錄來儲存
                    outBuffer[0] = (byte)(lnDataLength & 0xFF);
                    if (outBuffer.Length > 1)
                    {
                        outBuffer[1] = (byte)((lnDataLength & 0xFF00) >> 8);
                    }
                    // The size is the write position capped at the buffer length; e.g. a 1-byte
                    // buffer with a 3-byte header reports 1.
                    outBufSize = lnPollingDataLength <= outBuffer.Length ? lnPollingDataLength : outBuffer.Length;
                    // Success depends on the summed length fields, not on bytes copied. Zero
                    // length fields give FAULT_WITHOUT_POLLING_RECORD even after data was copied.
                    if (lnDataLength > 0)
                    {
                        lbRetVal = true;
                        ioErrorCode = 0;
                    }
                    else
                    {
                        ioErrorCode = FAULT_WITHOUT_POLLING_RECORD;
                    }
                } while (false);
            }
            return lbRetVal;
        }



        /// <summary>
        /// Sends one command and copies the data of its reply into outBuffer. ioErrorCode is set by
        /// the first failing check: missing tool, short command array, or a reply rejected by
        /// CheckTalkReadBuffer.
        /// </summary>
        public bool DoCommand(int inCMD
                            , int inSubCMD
                            , byte[] inBuffer
                            , int inBufSize
                            , byte[] outBuffer
                            , ref int outBufSize
                            , ref int ioErrorCode)
        {
            if (!CheckCommunicateTool(this.mNCU_Communicate, ref ioErrorCode))
                return false;
            byte[] lbSetWithData = null;
            if (inBuffer != null && inBuffer.Length > 0 && inBufSize > 0)
            {
                // Only the first inBufSize bytes are sent, capped at the array length; e.g.
                // inBufSize 10 with a 4-byte array sends 4. With no data the payload is null.
                int lnByteCount = inBufSize <= inBuffer.Length ? inBufSize : inBuffer.Length;
                lbSetWithData = new byte[lnByteCount];
                Array.Copy(inBuffer, lbSetWithData, lnByteCount);
            }
            byte[] lbtCmdArray = CNCU02199107.CreateBaseArray(this.NextPackNo, inCMD, inSubCMD, lbSetWithData);
            if (!CheckCommandArray(lbtCmdArray, ref ioErrorCode))
                return false;
            int lnDataLen = 0;
            int lnDataOffset = 0;
            Console.WriteLine("Send:" + BitConverter.ToString(lbtCmdArray));
            byte[] lbtReadData = this.mNCU_Communicate.Talk(lbtCmdArray, 0, lbtCmdArray.Length);
            Console.WriteLine("Receive:" + BitConverter.ToString(lbtReadData));
            if (!CheckTalkReadBuffer(lbtReadData, ref lnDataLen, ref lnDataOffset, ref ioErrorCode))
            {
                return false;
            }

            if (lnDataLen > 0 && outBuffer != null && outBuffer.Length > 0)
            {
                // Reply data from offset 12 is truncated to the output buffer, and outBufSize
                // reports the bytes actually copied.
                int lnCopyLen = lnDataLen <= outBuffer.Length ? lnDataLen : outBuffer.Length;
                Array.Copy(lbtReadData, lnDataOffset, outBuffer, 0, lnCopyLen);
                outBufSize = lnCopyLen;
            }
            else
            {
                outBufSize = 0;
            }
            ioErrorCode = 0;			//所有動作正確執行
            return true;
        }


        #region Nodeid
        public override bool DoSetDateTime(byte[] inBuffer, ref int ioErrorCode)
        {
            int inBuffersize = 0;
            // Command 3, subcommand 7, sends the whole buffer; no reply data is kept, so the size
            // variable is a local throwaway.
            return DoCommand(3, 7, inBuffer, inBuffer.Length, null, ref inBuffersize, ref ioErrorCode);
        }

        public override bool DoGetDateTime(byte[] outBuffer, ref int outBufSize, ref int ioErrorCode)
        {
            return DoCommand(3, 8, null, 0, outBuffer, ref outBufSize, ref ioErrorCode);
        }


        /// <summary>
        /// 檢查傳給 CDeviceNCU.DoCommand 的命令陣列
        /// </summary>
        protected static bool CheckCommandArray(byte[] inCmdArray, ref int ioErrorCode)
        {
            if (inCmdArray == null || inCmdArray.Length < 12)
            {
                ioErrorCode = ADraromexBase.NULL_COMMAND_BUFFER;
                return false;
            }
            ioErrorCode = 0;
            return true;
        }

        /// <summary>
        /// 檢查讀卡器傳回來的 Raw Data 是否正確
        /// </summary>
        protected static bool CheckTalkReadBuffer(byte[] inReadBuffer)
        {
            int lnDataLength = 0;
            int lnDataOffset = 0;
            int lnErrorCode = 0;
            // Pass/fail form; the decoded length, offset and error code are discarded.
            return CheckTalkReadBuffer(inReadBuffer, ref lnDataLength, ref lnDataOffset, ref lnErrorCode);
        }

        /// <summary>
        /// 檢查讀卡器傳回來的 Raw Data 並將之轉換為一般所需要的結果
        /// </summary>
        protected static bool CheckTalkReadBuffer(byte[] inReadBuffer
                                                , ref int outDataLength
                                                , ref int outDataOffset
                                                , ref int ioErrorCode)
        {
            // A packet has four fixed header bytes, a 4-byte little-endian data length at bytes
            // 4-7, a device status byte at 11, and data from offset 12. Each failure sets its own
            // ioErrorCode and breaks out to return false.
            do
            {
                //.1 檢查封包內容
                if (inReadBuffer == null || inReadBuffer.Length <= 0)
                {
                    ioErrorCode = ADraromexBase.NULL_READ_BUFFER;
                    break;
                }
                if (inReadBuffer.Length < 12)
                {
                    ioErrorCode = ADraromexBase.ERROR_READ_BUFFER_LENGTH;
                    break;
                }
                if (inReadBuffer[0] != CNCU02199107.DRAROMEX_HEAD
                    || inReadBuffer[1] != CNCU02199107.MODULE_ID
                    || inReadBuffer[2] != CNCU02199107.MODULE_CODE
                    || inReadBuffer[3] != CNCU02199107.CHANNEL_ADDR)
                {
                    ioErrorCode = ADraromexBase.ERROR_READ_BUFFER_END_CHAR;
                    break;
                }
                // Any nonzero status ends validation: 1, 2 and 3 map to their own codes, and every
                // other value maps to ERROR_READ_BUFFER_CODE_04.
                int lnErrorCode = inReadBuffer[11];
                if (lnErrorCode != 0)
                {
                    switch (lnErrorCode)
                    {
                        case 1:
                            ioErrorCode = ADraromexBase.ERROR_READ_BUFFER_CODE_01;
                            break;
                        case 2:
                            ioErrorCode = ADraromexBase.ERROR_READ_BUFFER_CODE_02;
                            break;
                        case 3:
                            ioErrorCode = ADraromexBase.ERROR_WRITE_BUFFER_COMMAND;
                            break;
                        default:
                            ioErrorCode = ADraromexBase.ERROR_READ_BUFFER_CODE_04;
                            break;
                    }
                    break;
                }
                //.2 取得資料長度
                int lnDataLength = inReadBuffer[7];
                lnDataLength = (lnDataLength << 8) + inReadBuffer[6];
                lnDataLength = (lnDataLength << 8) + inReadBuffer[5];
                lnDataLength = (lnDataLength << 8) + inReadBuffer[4];
                // A length larger than the packet holds is clamped, e.g. a declared 5 in a 15-byte
                // packet becomes 3. If byte 7 is 0x80 or more, the shifted value is negative,
                // passes this test, and is reported as 0 below.
                lnDataLength = ((lnDataLength + 12) <= inReadBuffer.Length) ? lnDataLength : (inReadBuffer.Length - 12);
                outDataLength = (lnDataLength <= 0) ? 0 : lnDataLength;
                outDataOffset = 12;
                ioErrorCode = 0;
                return true;
            } while (false);
            return false;
        }
        #endregion
        #endregion


        #region [NCU IP 3168 傳回函式]

        /// <summary>
        /// 發現遠端接收到資料時所觸發的函式
        /// </summary>
        /// <param name="inSender"></param>
        /// <param name="inData"></param>
        void mNCU_Communicate_OnReceived3196(object inSender, byte[] inData)
        {
            if (!this.mIsReceiving || inSender == null)
                return;
            // Invalid packets are never queued, so DoPolling parses only validated packets.
            if (!CheckTalkReadBuffer(inData))
                return;
            int lnReceiveCount = 0;
            lock (this.mReceiveLock)
            {
                mReceivedList.Add(inData);
                lnReceiveCount = this.mReceivedList.Count;
            }
            // This is reset before onAckbycch is raised, so an approval from an earlier packet
            // cannot carry over; a subscriber sets IsACKOKcch to true to request the reply below.
            this._isACKOKcch = false;
            // The first queued packet raises no event; every later packet is offered to
            // subscribers.
            if (lnReceiveCount < 2)
            {
                return;
            }
            // 當傳入的資料與目前比數大於二數時
            if (onAckbycch != null)
            {
                onAckbycch(this);
            }
            if (this._isACKOKcch)
            {
                // Byte 8 of the received packet becomes the packet number of the reply (command 5,
                // subcommand 4, one zero data byte). It is also exposed through PackNocch.
                int PackNocch = inData[8];
                _PackNocch = PackNocch;
                byte[] lbEach = { 0x00 };
                byte[] lbtCmdArray = CNCU02199107.CreateBaseArray(PackNocch
                    , 5, 4, lbEach);
                this.mNCU_Communicate.Send3196(lbtCmdArray);
            }
        }

        public int PackNocch { get { return _PackNocch; } set { _PackNocch = value; } }
        private int _PackNocch = 0;

        public bool IsACKOKcch { get { return _isACKOKcch; } set { _isACKOKcch = value; } }
        private bool _isACKOKcch = false;

        /// <summary>
        /// Raised from the receive handler with this device as sender, on whatever thread delivers
        /// OnReceived3196.
        /// </summary>
        public delegate void dgAckbycch(CDeviceNCU sender);
        public event dgAckbycch onAckbycch;

        #endregion

        #region [Debug function]

        /// <summary>
        /// 除錯用轉換字串函式
        /// </summary>
        /// <param name="ba"></param>
        /// <returns></returns>
        private string ByteArrayToString(byte[] ba)
        {
            // Each byte becomes two lowercase hex digits and a space; e.g. {0x1A, 0x02} gives "1a
            // 02 " with a trailing space.
            StringBuilder hex = new StringBuilder(ba.Length * 2);
            foreach (byte b in ba)
            {
                hex.AppendFormat("{0:x2}", b);
                hex.Append(" ");//每個字元間加上空格 可讀性較高
            }
            return hex.ToString();
        }
        #endregion
    }
}
