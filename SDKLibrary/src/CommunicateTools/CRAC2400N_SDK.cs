/*
 * Talks to a controller over a second TCP channel using 12-byte framed packets, and also unpacks
 * the event records it sends back. OpenChannel must succeed before any send. Each send goes
 * through Hun_WriteComm, which stores the reply in mReceiveBuf. Hun_ReadComm then copies that
 * reply out. hsNCUSet sends a command and checks the reply's status byte. hsReceiveRecord reads
 * the buffered reply and decodes its records into fixed 70-byte slots. hsReceiveACK then
 * acknowledges them by packet number. ReceiveCallBack and SDK_CheckBuffer pull one complete frame
 * out of mReceiveBuf and raise OnReceived3196 with it.
 */
using System;
using System.Text;

namespace SDKLibrary.CommunicateTools
{
    /// <summary>
    /// The base connection is built on port 3195. The commands in this class do not use it; they
    /// are sent over tmpNewCT, which OpenChannel opens.
    /// </summary>
    public class CRAC2400N_SDK : CEthernetCommunicate
    {
        /// <summary>
        /// Raised from ReceiveCallBack with a copy of one complete frame: marker, 12-byte header
        /// and payload.
        /// </summary>
        public event Received3196 OnReceived3196;

        /// <summary>
        /// Buffer size for one outgoing packet and the default read size. It is large enough for
        /// the 12-byte header plus the 65540-byte payload cap that hsNCUSet enforces.
        /// </summary>
        private int MaxSetLen = 65600;

        public CRAC2400N_SDK(string inIP) : base(inIP, 3195)
        {        
        }
        /// <summary>
        /// Set only by OpenChannel and cleared by write or read failures. Hun_WriteComm refuses to
        /// send while it is false.
        /// </summary>
        bool mIsConnected2 = false;
        CEthernetCommunicate tmpNewCT = null;
        /// <summary>
        /// 连接通道
        /// </summary>
        public int OpenChannel(string inAddress, int inPort)
        {
            if (tmpNewCT != null)
            {
                tmpNewCT.Close();
            }
            tmpNewCT = new CEthernetCommunicate(inAddress, inPort);

            if (tmpNewCT.Connect())
            {
                mIsConnected2 = true;
                return 0;
            }
            else
            {
                mIsConnected2 = false;
                return -1;
            }
        }
        /// <summary>
        /// 关闭连接通道
        /// </summary>
        public int CloseChannel()
        {
            if (tmpNewCT != null)
            {
                tmpNewCT.Close();
                tmpNewCT = null;
            }
            return 0;
        }
        /// <summary>
        /// 显示设定："5001负责人模式"或"5000一般模式"（需先登录NCU）
        /// </summary>
        /// <param name="iMode">0=一般模式，1=负责人模式</param>
        /// <param name="cPassword">密码</param>
        /// <param name="iReturnCode">返回值</param>
        /// <param name="iTimeout"></param>
        /// <returns></returns>
        public int hsLoginNCU(int iMode, String cPassword, ref int iReturnCode, int iTimeout)
        {
            int iCode = DB.NO_ERROR;
            byte[] cReceiveData = new byte[280];
            int receiveLen = 0;
            // iMode 0 or below sends function 0x0101. A positive mode is added to 0x0500, so iMode
            // 1 gives 0x0501, which hsNCUSet writes as byte 9 = 0x05 and byte 10 = 0x01.
            int cmd = 0x0101;
            if (iMode > 0)
            {
                cmd = 0x0500 + iMode;
            }
            // Only the first 12 reply bytes, the header, are copied back; that is enough for
            // hsNCUSet to read the status in byte 11.
            receiveLen = 12;
            // The password goes out as ASCII bytes, and its character count is used as the payload
            // length.
            iCode = hsNCUSet(cmd, System.Text.Encoding.ASCII.GetBytes(cPassword), cPassword.Length, cReceiveData, ref receiveLen, ref iReturnCode, iTimeout);
            if (iCode != DB.NO_ERROR)
            {
                return iCode;
            }
            return DB.NO_ERROR;
        }
        /// <summary>
        /// 显示设定："5002负责人退出"或"5006一般退出"（需先登录NCU）
        /// </summary>
        /// <param name="iMode"></param>
        /// <param name="iReturnCode"></param>
        /// <param name="iTimeout"></param>
        public int hsLogoutNCU(int iMode, ref int iReturnCode, int iTimeout)
        {
            int iCode = DB.NO_ERROR;
            byte[] cReceiveData = new byte[280];
            byte[] cSendData = new byte[28];
            int receiveLen = 0;
            // 0x0102 is used for iMode 0 or below; every positive iMode maps to the single code
            // 0x0508.
            int cmd = 0x0102;
            if (iMode > 0)
            {
                cmd = 0x0508;
            }
            receiveLen = 12;
            // Zero-length payload: only the 12-byte header is sent, so the contents of cSendData
            // do not matter.
            iCode = hsNCUSet(cmd, cSendData, 0, cReceiveData, ref receiveLen, ref iReturnCode, iTimeout);
            if (iCode != DB.NO_ERROR)
            {
                return iCode;
            }
            // A 100 ms pause after a successful logout, before control returns to the caller.
            System.Threading.Thread.Sleep(100);
            uint status = 0;
            return DB.NO_ERROR;
        }
        /// <summary>
        /// 发送一组操作并收取响应
        /// </summary>
        /// <param name="iFunction"></param>
        /// <param name="cSendData"></param>
        /// <param name="iSendLen"></param>
        /// <param name="cReceiveData"></param>
        /// <param name="iReceiveLen"></param>
        /// <param name="iReturnCode"></param>
        /// <param name="iTimeout"></param>
        public int hsNCUSet(int iFunction, byte[] cSendData, int iSendLen, byte[] cReceiveData, ref int iReceiveLen, ref int iReturnCode, int iTimeout)
        {
            int iCode = DB.NO_ERROR;
            int iSetLen = 12;
            iSetLen = iSetLen + iSendLen;
            byte[] cSetData = new byte[MaxSetLen];
            uint dwBytesRead = 0;
            uint buffLen = 0;

            // The payload cap is checked before anything is written; larger payloads are rejected
            // with 1009.
            if (iSendLen > 65540)
            {
                return 1009;
            }

            int receiveLen = 0;
            receiveLen = iReceiveLen;
            // An iReceiveLen of 0 or less means "accept up to MaxSetLen bytes". cReceiveData must
            // then be at least that large.
            if (receiveLen < 1)
            {
                receiveLen = MaxSetLen;
            }

            // Frame marker. SDK_CheckBuffer searches for these same four bytes to find where a
            // frame starts.
            cSetData[0] = 0x02;
            cSetData[1] = 0x19;
            cSetData[2] = 0x91;
            cSetData[3] = 0x07;

            // Payload length in host byte order at bytes 4 to 7. SDK_CheckBuffer reads it back
            // little-endian.
            Array.Copy(BitConverter.GetBytes(iSendLen), 0, cSetData, 4, 4);

            cSetData[8] = 0;
            // Function code, high byte first, for example 0x0501 becomes 0x05 then 0x01. Byte 8
            // (packet number) and byte 11 (status) are zero on requests.
            cSetData[9] = (byte)(iFunction >> 8);
            cSetData[10] = (byte)(iFunction & 0xFF);
            cSetData[11] = 0;
            Array.Copy(cSendData, 0, cSetData, 12, iSendLen);
            iCode = Hun_WriteComm(cSetData, iSetLen);
            if (iCode != DB.NO_ERROR)
            {
                return iCode;
            }
            // Hun_WriteComm has already buffered the reply from Talk. This 200 ms pause only
            // delays the copy-out.
            System.Threading.Thread.Sleep(200);
            if (iTimeout < 10)
            {
                iTimeout = 10;
            }
            // Copies the reply that Hun_WriteComm stored, limited to receiveLen bytes, and clears
            // the stored length.
            iCode = Hun_ReadComm(cReceiveData, receiveLen, ref buffLen, 0, 0, iTimeout);
            if (iCode != DB.NO_ERROR)
            {
                return iCode;
            }
            iReceiveLen = (int)buffLen;
            if (buffLen < 12)
            {
                return 1103;
            }
            // Byte 11 is the reply status. 0 and any value above 4 count as success.
            if (cReceiveData[11] == 0)
            {
                return DB.NO_ERROR;
            }
            if (cReceiveData[11] == 1)
            {
                // Status 1 carries a device error code at bytes 12 and 13, low byte first. For
                // example 0x34 then 0x12 gives 0x1234 in iReturnCode, and the method returns 1001.
                iCode = cReceiveData[13];
                iCode <<= 8;
                iCode += cReceiveData[12];
                iReturnCode = iCode;
                return 1001;
            }
            if (cReceiveData[11] == 2)
            {
                return 1109;
            }
            if (cReceiveData[11] == 3)
            {
                return 1007;
            }
            if (cReceiveData[11] == 4)
            {
                return 1011;
            }
            return DB.NO_ERROR;
        }

        /// <summary>
        /// Decodes the last buffered reply into stRecord, 70 bytes per record, and sets iRecord to
        /// the count. stRecord must hold count × 70 bytes. Returns 1010 when no records were
        /// decoded, including replies of 16 bytes or less.
        /// </summary>
        public int hsReceiveRecord(int iType, byte[] stRecord, ref int iRecord, ref int iReturnCode, ref byte ackPackNo, int iTimeout)
        {
            int iCode = DB.NO_ERROR;
            byte[] cReceiveData = new byte[MaxSetLen];
            int receiveLen = 0;
            int index = 0;
            int recCount = 0;
            int offset = 0;
            int iNum;
            int iLen;
            RTC_STRUCT stTime = new RTC_STRUCT();
            uint utime = 0;
            stPollList tmpData = new stPollList();
            int pid = 0;
            int eventCode = 0;
            int cardLen = 0;
            int idLen = 0;
            byte[] outIdArry = new byte[20];
            bool isBCD = false;
            bool isFull = false;
            byte packid = 0;

            // receiveLen is 0 here, so up to MaxSetLen bytes are copied into the equally sized
            // local buffer.
            iCode = hsNCURead(cReceiveData, ref receiveLen, ref iReturnCode, iTimeout);
            if (iCode != DB.NO_ERROR)
            {
                return iCode;
            }

            packid = (byte)0;
            // The reply's packet number is returned so the caller can pass it to hsReceiveACK.
            packid = cReceiveData[8];//xcmd
            ackPackNo = packid;
            if (receiveLen > 16)
            {
                offset = 12;
                recCount = 1;
                // Type 3 replies hold a single record and no count field. Other types put a
                // one-byte count at offset 12 and then skip two bytes.
                if (iType != 3)
                {
                    recCount = cReceiveData[offset];
                    offset += 2;
                }
                // Every type except 2 has a flag byte: bit 0 marks card numbers packed as BCD and
                // bit 1 sets isFull.
                if (iType != 2)
                {//输出信息
                    if ((cReceiveData[offset] & 0x01) == 0x01)
                        isBCD = true;
                    if ((cReceiveData[offset] & 0x02) == 0x02)
                        isFull = true;
                    offset++;
                }
                index = 0;
                for (; index < recCount; ++index)
                {
                    tmpData = new stPollList();
                    Array.Clear(outIdArry, 0, outIdArry.Length);
                    pid = 0;
                    // The device number is two bytes, low byte first. Bytes 0x2A 0x00 give 42,
                    // written as "0042"; values over 9999 keep all their digits.
                    pid = cReceiveData[offset + 1];
                    if (pid > 0xf0)
                        pid = pid * 256;
                    else
                        pid = pid * 256;
                    pid += cReceiveData[offset];
                    tmpData.cDeviceID = System.Text.Encoding.ASCII.GetBytes(string.Format("{0:D4}", pid));
                    offset += 2;

                    // Four-byte packed timestamp; ret_time unpacks it.
                    utime = BitConverter.ToUInt32(cReceiveData, offset);
                    offset += 4;
                    ret_time(utime, ref stTime);
                    // ret_time gives BCD fields, so formatting with "X2" prints decimal digits.
                    // The result has the form "20YY/MM/DD hh:mm:ss", which is 19 characters and
                    // fits its 20-byte slot.
                    tmpData.cDateTime = System.Text.Encoding.ASCII.GetBytes("20" + stTime.Years.ToString("X2") + "/" + stTime.Months.ToString("X2") + "/" + stTime.Days.ToString("X2") + " " + stTime.Hours.ToString("X2") + ":" + stTime.Minutes.ToString("X2") + ":" + stTime.Seconds.ToString("X2"));

                    eventCode = 0;
                    eventCode = cReceiveData[offset];
                    tmpData.cStatusCode = System.Text.Encoding.ASCII.GetBytes(eventCode.ToString("X2"));
                    offset++;
                    // A zero status byte means the next four bytes are an event code, written as
                    // eight hex characters. Any other status means a card number follows, and the
                    // event slot stays zero.
                    if (eventCode == 0)
                    {
                        tmpData.cEventCode = System.Text.Encoding.ASCII.GetBytes(cReceiveData[offset].ToString("X2") + cReceiveData[offset + 1].ToString("X2") + cReceiveData[offset + 2].ToString("X2") + cReceiveData[offset + 3].ToString("X2"));
                        offset += 4;
                    }
                    else
                    {
                        cardLen = 14; //CID长度
                        string tmpStr = "";
                        // Each byte holds two digits, high nibble first. An 0xFF byte stops the
                        // number, and a low nibble of 0xF is not appended. For bytes 0x12 0x34
                        // 0xFF the result is "1234" after four digits, and offset moves by 4/2 =
                        // 2.
                        if (isBCD)
                        {
                            iNum = 0;
                            for (; iNum < cardLen; ++iNum)
                            {
                                if (cReceiveData[offset + iNum / 2] == 0xff)
                                    break;
                                if (iNum % 2 == 0)
                                {
                                    tmpStr = tmpStr.Substring(0, iNum) + string.Format("{0:X1}", cReceiveData[offset + iNum / 2] >> 4);
                                }
                                else
                                {
                                    if ((cReceiveData[offset + iNum / 2] & 0x0f) != 0x0f)
                                        tmpStr = tmpStr.Substring(0, iNum) + string.Format("{0:X1}", cReceiveData[offset + iNum / 2] & 0x0f);
                                }
                            }
                            Array.Copy(System.Text.Encoding.ASCII.GetBytes(tmpStr), 0, outIdArry, 0, tmpStr.Length);
                            offset += iNum / 2;
                        }
                        else
                        {
                            // Raw card bytes are copied until 0xFF or 14 bytes, and offset moves
                            // by the number copied.
                            iNum = 0;
                            for (; iNum < cardLen; ++iNum)
                            {
                                if ((cReceiveData[offset + iNum]) == 0xff)
                                    break;
                                outIdArry[iNum] = cReceiveData[offset + iNum];
                            }
                            offset += iNum;
                        }
                        tmpData.cCard = outIdArry;
                        offset++;//AuxCode存储 最大48
                    }
                    // 依 stPollList 排列（70 bytes：事件 10、时间 20、卡号 20、设备 10、状态 10）放入 stRecord 第 index 笔，未用处补 0
                    Array.Clear(stRecord, index * 70, 70);
                    if (tmpData.cEventCode != null) Array.Copy(tmpData.cEventCode, 0, stRecord, index * 70, tmpData.cEventCode.Length);
                    Array.Copy(tmpData.cDateTime, 0, stRecord, index * 70 + 10, tmpData.cDateTime.Length);
                    if (tmpData.cCard != null) Array.Copy(tmpData.cCard, 0, stRecord, index * 70 + 30, tmpData.cCard.Length);
                    Array.Copy(tmpData.cDeviceID, 0, stRecord, index * 70 + 50, tmpData.cDeviceID.Length);
                    Array.Copy(tmpData.cStatusCode, 0, stRecord, index * 70 + 60, tmpData.cStatusCode.Length);
                }
            }
            // The decoded record count is reported even when it is zero.
            iRecord = index;

            if (index == 0)
            {
                return 1010;
            }
            return DB.NO_ERROR;
        }

        /// <summary>
        /// Same reply parsing as the second half of hsNCUSet, without sending anything first. It
        /// reads whatever the last Hun_WriteComm buffered.
        /// </summary>
        private int hsNCURead(byte[] cReceiveData, ref int iReceiveLen, ref int iReturnCode, int iTimeout)
        {
            int iCode = DB.NO_ERROR;
            uint buffLen = 0;
            int receiveLen = 0;
            receiveLen = iReceiveLen;
            if (receiveLen < 1)
            {
                receiveLen = MaxSetLen;
            }
            if (iTimeout < 10)
            {
                iTimeout = 10;
            }
            iCode = Hun_ReadComm(cReceiveData, receiveLen, ref buffLen, 0, 0, iTimeout);
            if (iCode != DB.NO_ERROR)
            {
                return iCode;
            }
            iReceiveLen = (int)buffLen;
            if (buffLen < 12)
            {
                return 1103;
            }
            if (cReceiveData[11] == 0)
            {
                return DB.NO_ERROR;
            }
            if (cReceiveData[11] == 1)
            {
                iCode = cReceiveData[13];
                iCode <<= 8;
                iCode += cReceiveData[12];
                iReturnCode = iCode;
                return 1001;
            }
            if (cReceiveData[11] == 2)
            {
                return 1109;
            }
            if (cReceiveData[11] == 3)
            {
                return 1007;
            }
            if (cReceiveData[11] == 4)
            {
                return 1011;
            }
            return DB.NO_ERROR;
        }

        /// <summary>
        /// Sends a header-only packet with function 0x0504, carrying the packet number taken from
        /// hsReceiveRecord's ackPackNo. Like any write through Hun_WriteComm, it replaces the
        /// buffered reply with the acknowledgement's reply.
        /// </summary>
        public int hsReceiveACK(byte cPacketNo)
        {
            int iCode = DB.NO_ERROR;
            uint dwBytesWrite = 0;
            int setLen = 0xC;
            int datalen = 0;
            byte[] cSetData = new byte[28];

            cSetData[0] = 0x02;
            cSetData[1] = 0x19;
            cSetData[2] = 0x91;
            cSetData[3] = 0x07;
            Array.Copy(BitConverter.GetBytes(datalen), 0, cSetData, 4, 4);
            cSetData[8] = cPacketNo;
            cSetData[9] = 0x05;
            cSetData[10] = 0x04;
            cSetData[11] = 0x00;
            iCode = Hun_WriteComm(cSetData, setLen);
            if (iCode != DB.NO_ERROR)
            {
                return iCode;
            }
            return DB.NO_ERROR; 
        }

        static object sThisLock = new object();

        /// <summary>
        /// Holds the reply from the most recent Talk call. mReceiveLen is its valid length, and
        /// Hun_ReadComm resets it to 0 after copying.
        /// </summary>
        byte[] mReceiveBuf = new byte[16384];
        int mReceiveLen = 0;
        private int Hun_WriteComm(byte[] cBuff, int iLen)
        {
            CommLibrary.clHamsDebug.doOutConsole("Send3196");
            // Anything shorter than a 12-byte header is rejected with 1001.
            if (cBuff == null || cBuff.Length < 12)
                return 1001;

            // Returns 1002 without touching the socket when the channel was never opened, was
            // closed, or has dropped. The flag is cleared so later calls also fail fast.
            if (!mIsConnected2 || tmpNewCT == null || !tmpNewCT.IsConnected)
            {
                mIsConnected2 = false;
                return 1002;
            }
            bool bRet = true;
            try
            {
                // Talk sends iLen bytes and returns the reply. ACommunicateBase.NCU_CheckBuffer is
                // passed in to judge the incoming bytes.
                byte[] reply = tmpNewCT.Talk(cBuff, 0, iLen, new CheckFunction(ACommunicateBase.NCU_CheckBuffer));
                mReceiveLen = reply == null ? 0 : reply.Length;
                if (reply != null) Array.Copy(reply, mReceiveBuf, mReceiveLen);
            }
            catch(Exception ex)
            {
                // The method still returns DB.NO_ERROR after an exception. The failure shows only
                // as the cleared flag, so the next write returns 1002.
                mIsConnected2 = false;
                bRet = false;
                CommLibrary.clHamsDebug.doOutConsole(ex.ToString());
            }
            return DB.NO_ERROR;
        }

        private int Hun_ReadComm(byte[] cReceiveBuff, int iLen, ref uint dwBytesRead, int iType, int iStatus, int iTimeout)
        {
            CommLibrary.clHamsDebug.doOutConsole("BeginReceive3196");
            int iCode = DB.NO_ERROR;

            try
            {
                // The copy is capped at the caller's limit. With nothing buffered, zero bytes are
                // reported, and callers then return 1103.
                dwBytesRead = (uint)Math.Min(mReceiveLen, iLen);
                Array.Copy(mReceiveBuf, cReceiveBuff, dwBytesRead);
                // Clearing the length means a second read without a new write gets nothing.
                mReceiveLen = 0;
            }
            catch (Exception ex)
            {
                mIsConnected2 = false;
                CommLibrary.clHamsDebug.doOutConsole(ex.ToString());
            }

            return iCode;
        }

        protected void ReceiveCallBack(IAsyncResult ar)
        {
            CommLibrary.clHamsDebug.doOutConsole("ReceiveCallBack");

            System.Net.Sockets.NetworkStream ns;
            int lenRead;
            try
            {                
                // The async state must be the NetworkStream itself. EndRead's byte count is added
                // to mReceiveLen, and the buffer is then scanned up to that length.
                ns = (System.Net.Sockets.NetworkStream)ar.AsyncState;
                lenRead = ns.EndRead(ar); // 这里有可能会引起异常：当前接收被取消。
                if (lenRead > 0)
                {
                    mReceiveLen += lenRead;
                    CommLibrary.clHamsDebug.doOutConsole("mReceiveLen = " + mReceiveLen.ToString());
                }
            }
            catch (Exception ex)
            {
                CommLibrary.clHamsDebug.doOutConsole(ex.ToString());
            }
          
            int startIndex = -1;
            int endIndex = -1;
            // A scan runs only when bytes are buffered. At most one frame is raised per callback,
            // and mReceiveLen is not reduced after the frame is passed on.
            bool isReceive3196 = mReceiveLen > 0 ? SDK_CheckBuffer(mReceiveBuf, mReceiveLen, ref startIndex, ref endIndex) : false;
            if (isReceive3196 && startIndex >= 0 && endIndex > 0 && startIndex < endIndex)
            {
                int size = endIndex - startIndex;
                byte[] outBuffer = new byte[size];
                Array.Copy(mReceiveBuf, startIndex, outBuffer, 0, size);
                if (OnReceived3196 != null)
                    OnReceived3196(this, outBuffer);
            }
            mReceiveLen = mReceiveLen < 0 ? 0 : mReceiveLen;
        }

        /// <summary>
        /// Finds the first frame marker and reports the frame's start and end indices when the
        /// whole frame is present. Only that first marker is considered, so an incomplete first
        /// frame returns false even if later bytes hold a complete one.
        /// </summary>
        bool SDK_CheckBuffer(byte[] inBuffer, int inLength, ref int outStartIndex, ref int outEndIndex)
        {
            bool bRet = false;
            if (inBuffer == null || inBuffer.Length <= 0 || inLength < 12)
                return bRet;
            // find the start index
            int mLength = inBuffer.Length < inLength ? inBuffer.Length : inLength;
            int startIndex = -1;
            for (int i = 0; i <= mLength - 4; ++i)
            {
                if (inBuffer[i] == 0x02 && inBuffer[i + 1] == 0x19
                        && inBuffer[i + 2] == 0x91 && inBuffer[i + 3] == 0x07)
                {
                    startIndex = i;
                    break;
                }
            }
            if (startIndex < 0)
                return bRet;
            // At least a full 12-byte header must follow the marker before the length field is
            // read.
            if (mLength - startIndex < 12)
                return bRet;

            // Bytes 4 to 7 form a little-endian payload length, and 12 is added for the header.
            // For a marker at index 3 with length bytes 05 00 00 00, the frame ends at 3 + 17 =
            // 20, so mLength must be at least 20.
            int len = inBuffer[startIndex + 7];
            len = (len << 8) + inBuffer[startIndex + 6];
            len = (len << 8) + inBuffer[startIndex + 5];
            len = (len << 8) + inBuffer[startIndex + 4];
            len += 12;
            if (startIndex + len > mLength)
                return bRet;

            outStartIndex = startIndex;
            outEndIndex = startIndex + len;
            bRet = true;
            return bRet;
        }


        /// <summary>
        /// Bit layout from the lowest bit: seconds 6 bits, minutes 6, hours 5, day 5, month 4 and
        /// year 6. Each field is re-coded as packed BCD, so 37 minutes becomes 3 × 16 + 7 = 0x37.
        /// The largest fields, such as a year of 63 giving 0x63, still fit in a byte.
        /// </summary>
        private int ret_time(uint utime, ref RTC_STRUCT str)
        {
            byte seconds = (byte)((byte)utime & 0x3f);
            utime >>= 6;
            str.Seconds = Convert.ToByte((seconds / 10) * 16 + (seconds % 10));

            byte minutes = (byte)((byte)utime & 0x3f);
            utime >>= 6;
            str.Minutes = Convert.ToByte((minutes / 10) * 16 + (minutes % 10));

            byte hours = (byte)((byte)utime & 0x1f);
            utime >>= 5;
            str.Hours = Convert.ToByte((hours / 10) * 16 + (hours % 10));

            byte dayOfMonth = (byte)((byte)utime & 0x1f);
            utime >>= 5;
            str.Days = Convert.ToByte((dayOfMonth / 10) * 16 + (dayOfMonth % 10));

            byte month = (byte)((byte)utime & 0x0f);
            utime >>= 4;
            str.Months = Convert.ToByte((month / 10) * 16 + (month % 10));

            byte year = (byte)((byte)utime & 0x3f);
            str.Years = Convert.ToByte((year / 10) * 16 + (year % 10));
            return 0;
        }

        /// <summary>
        /// String helpers with the same results as the C functions they are named after. StrTok
        /// keeps its position in static fields, so all callers share one tokenizing state.
        /// </summary>
        internal static class StringFunctions
        {
            private static string activeString;
            private static int activePosition;

            /// <summary>
            /// Rebuilds the string with the character at charIndex replaced, keeping the length. An
            /// index of 0 or the last index drops the empty side.
            /// </summary>
            public static string ChangeCharacter(string sourceString, int charIndex, char newChar)
            {
                return (charIndex > 0 ? sourceString.Substring(0, charIndex) : "")
                    + newChar.ToString()
                    + (charIndex < sourceString.Length - 1 ? sourceString.Substring(charIndex + 1) : "");
            }

            public static bool IsXDigit(char character)
            {
                if (char.IsDigit(character))
                    return true;
                if ("ABCDEFabcdef".IndexOf(character) > -1)
                    return true;
                return false;
            }

            /// <summary>
            /// Returns the tail starting at the first match, or null when the character is absent.
            /// </summary>
            public static string StrChr(string stringToSearch, char charToFind)
            {
                int index = stringToSearch.IndexOf(charToFind);
                if (index > -1)
                    return stringToSearch.Substring(index);
                return null;
            }

            /// <summary>
            /// Same as StrChr but starts from the last occurrence.
            /// </summary>
            public static string StrRChr(string stringToSearch, char charToFind)
            {
                int index = stringToSearch.LastIndexOf(charToFind);
                if (index > -1)
                    return stringToSearch.Substring(index);
                return null;
            }

            /// <summary>
            /// Returns the tail starting at the first occurrence of the substring, or null when
            /// there is none.
            /// </summary>
            public static string StrStr(string stringToSearch, string stringToFind)
            {
                int index = stringToSearch.IndexOf(stringToFind);
                if (index > -1)
                    return stringToSearch.Substring(index);
                return null;
            }

            /// <summary>
            /// A non-null argument starts a new string, and null continues the previous one. With
            /// "a,,b" and ",", the first call returns "a", a null call then returns "b", and the
            /// next returns null.
            /// </summary>
            public static string StrTok(string stringToTokenize, string delimiters)
            {
                if (stringToTokenize != null)
                {
                    activeString = stringToTokenize;
                    activePosition = -1;
                }
                if (activeString == null)
                    return null;
                if (activePosition == activeString.Length)
                    return null;

                // Steps past the delimiter that ended the previous token, then skips any further
                // delimiters. Reaching the end returns null.
                activePosition++;
                while (activePosition < activeString.Length && delimiters.IndexOf(activeString[activePosition]) > -1)
                {
                    activePosition++;
                }
                if (activePosition == activeString.Length)
                    return null;

                int startingPosition = activePosition;
                // The token runs up to the next delimiter or the end of the string, and
                // activePosition is left on that delimiter for the next call.
                do
                {
                    activePosition++;
                } while (activePosition < activeString.Length && delimiters.IndexOf(activeString[activePosition]) == -1);

                return activeString.Substring(startingPosition, activePosition - startingPosition);
            }
        }
    }
}
