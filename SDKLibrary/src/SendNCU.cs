/*
 * Implements a TCP client for a device that speaks a framed binary protocol: each message is a
 * 12-byte header (four fixed marker bytes, a little-endian 32-bit payload length, a packet number,
 * command, subcommand and status byte) followed by the payload. EncodeProtocolNCU builds request
 * frames and advances the packet counter. SendData writes a frame, and DoReceive accumulates
 * socket reads until Parse accepts a complete response, which fills the caller's buffer along with
 * the Stats, ResPacketNO and NCUErrorCode fields. The higher-level operations each connect, send
 * one or more commands (05xx requests with 05 04 acknowledgements and a 05 08 logout, or a 01 01
 * login, command and 01 02 logout round for NCU3195), and disconnect in a finally block. Results
 * and failures travel mostly through the shared ReturnCode, ErrorMessage and LastException rather
 * than through return values, and an instance keeps one socket plus per-exchange fields with no
 * locking.
 */
namespace SDKLibrary
{
    using System;
    using System.Collections.Generic;
    using System.Net.Sockets;
    using System.Threading;
    using CommLibrary;

    public class SendNCU : BaseSend
    {
        public const byte PROTOCOL_LEN = 12;
        public const int FBlock_Size = 0x10000;
        /// <summary>
        /// The four marker values fill bytes 0-3 of every request frame, and Parse rejects any
        /// response whose first four bytes differ from them in this order.
        /// </summary>
        public const byte COMMAND_STX_1 = 2;
        public const byte COMMAND_STX_2 = 0x19;
        public const byte COMMAND_STX_3 = 0x91;
        public const byte COMMAND_STX_4 = 7;
        /// <summary>
        /// Requests always carry 0 in the status byte at offset 11; in responses that same byte is
        /// the device status that Parse stores in Stats.
        /// </summary>
        private const byte COMMAND_STATUS = 0;
        /// <summary>
        /// Header size in bytes; the payload starts at this offset both in encoded requests and in
        /// parsed responses.
        /// </summary>
        public const int BASE_COMMAND_LENGTH = 12;
        /// <summary>
        /// Base receive window in seconds for SendData; it is lengthened for command 02/0A and for
        /// sends larger than 8000 bytes.
        /// </summary>
        private int _maxWaitSec = 10;
        private bool _isDecodeCheckOK = false;
        /// <summary>
        /// Milliseconds: the pause between NCU3195 attempts, and a quarter of it (25 ms) after a
        /// successful connect.
        /// </summary>
        private int MIN_SLEEP_TIME = 100;
        private Socket sock = null;
        private int _ReceiveDataLen = 0;
        private int _NCUErrorCode = 0;
        private int _Stats = 0;
        /// <summary>
        /// Packet number for the next request frame; EncodeProtocolNCU writes its low byte into
        /// offset 8 and then advances it.
        /// </summary>
        private int _packetNO = 0;
        /// <summary>
        /// Packet number taken from byte 8 of the most recently parsed response header; the 05 04
        /// acknowledgements in NCU3196 and NCU3196_0505 echo it back to the device.
        /// </summary>
        private byte _ResPacketNO = 0;
#pragma warning disable 1591
        /// <summary>
        /// Signature of the decode callback that NCU3196 raises: the 05xx subcommand, the received
        /// payload length, and the payload copy, which is null when the reply is two bytes or
        /// shorter.
        /// </summary>
        public delegate void callbackDecode(int PType, int reclen, byte[] cReceiveData);


        public event callbackDecode OnCallbackDecode;

        /// <summary>
        /// 解碼 NCU 輪詢資料時的卡號長度 (設備參數 EEalarmtime 第 3 byte, 預設 10)
        /// </summary>
        public int iParamCardLen = 10;

        /// <summary>
        /// NCU3196 sets this to false right before it raises OnCallbackDecode; only if a handler
        /// sets it true during that call does NCU3196 send the 05 04 acknowledgement for
        /// subcommands 1 and 2.
        /// </summary>
        public bool IsDecodeCheckOK
        {
            get { return this._isDecodeCheckOK; }
            set { this._isDecodeCheckOK = value; }
        }

        /// <summary>
        /// 接收到的資料長度
        /// </summary>
        public int ReceiveDataLen
        {
            get { return this._ReceiveDataLen; }
            set { this._ReceiveDataLen = value; }
        }

        /// <summary>
        /// 錯誤代碼
        /// </summary>
        public int NCUErrorCode
        {
            get { return this._NCUErrorCode; }
            set { this._NCUErrorCode = value; }
        }

        /// <summary>
        /// 取得接收到的狀態碼
        /// </summary>
        public int Stats
        {
            get { return this._Stats; }
            set { this._Stats = value; }
        }


        /// <summary>
        /// 請求封包編號
        /// </summary>
        public int PacketNO
        {
            get { return this._packetNO; }
            set { this._packetNO = value; }
        }


        public byte ResPacketNO
        {
            get { return this._ResPacketNO; }
            set { this._ResPacketNO = value; }
        }

        /// <summary>
        /// Builds a request frame of 12 + _send_len bytes using the current _packetNO, then
        /// advances the counter. Example: (0x05, 0x02, null, 0) with _packetNO 3 gives 02 19 91 07
        /// 00 00 00 00 03 05 02 00 and leaves _packetNO at 4. Command and subcommand keep only
        /// their low 8 bits.
        /// </summary>
        public byte[] EncodeProtocolNCU(int _cmd, int _subcmd, byte[] _senddata, int _send_len)
        {
            int iLen = _send_len;
            int iDataLen = BASE_COMMAND_LENGTH;
            byte[] baProtocol = new byte[iDataLen + _send_len];

            baProtocol[0] = COMMAND_STX_1;
            baProtocol[1] = COMMAND_STX_2;
            baProtocol[2] = COMMAND_STX_3;
            baProtocol[3] = COMMAND_STX_4;

            // The payload length is written little-endian into bytes 4-7; a 10-byte login payload
            // gives 0A 00 00 00. The value comes from _send_len, not from the array's own length.
            int iLengths = iLen;
            baProtocol[4] = (byte)(iLengths & 0x000000ff);
            baProtocol[5] = (byte)((iLengths >> 8) & 0x000000ff);
            baProtocol[6] = (byte)((iLengths >> 16) & 0x000000ff);
            baProtocol[7] = (byte)((iLengths >> 24) & 0x000000ff);  //LengthH

            // Only the low byte of _packetNO is sent; the modulo below keeps the counter between 0
            // and 254.
            baProtocol[8] = (byte)(_packetNO);  //封包編號

            baProtocol[9] = (byte)_cmd;
            baProtocol[10] = (byte)_subcmd;
            baProtocol[11] = COMMAND_STATUS;
            // Exactly _send_len bytes are copied from the start of _senddata, so the array must
            // hold at least that many.
            if (_senddata != null && iLen > 0)
            {
                Array.Copy(_senddata, 0, baProtocol, BASE_COMMAND_LENGTH, iLen);
            }

            // Wraps with modulo 0xFF: from 254 the counter goes to 255 % 255 = 0, so 255 is never
            // produced by this increment.
            _packetNO++;
            _packetNO %= 0xFF;
            return baProtocol;
        }


        /// <summary>
        /// Same header layout as EncodeProtocolNCU, but the packet number comes from the argument
        /// and _packetNO is left unchanged.
        /// </summary>
        private byte[] EncodeProtocol(int packetNO ,int _cmd, int _subcmd, byte[] _senddata, int _send_len)
        {
            int iLen = _send_len;
            int iDataLen = BASE_COMMAND_LENGTH;
            byte[] baProtocol = new byte[iDataLen];

            baProtocol[0] = COMMAND_STX_1;
            baProtocol[1] = COMMAND_STX_2;
            baProtocol[2] = COMMAND_STX_3;
            baProtocol[3] = COMMAND_STX_4;

            int iLengths = iLen;
            baProtocol[4] = (byte)(iLengths & 0x000000ff);
            baProtocol[5] = (byte)((iLengths >> 8) & 0x000000ff);
            baProtocol[6] = (byte)((iLengths >> 16) & 0x000000ff);
            baProtocol[7] = (byte)((iLengths >> 24) & 0x000000ff);  //LengthH

            baProtocol[8] = (byte)packetNO;  //封包編號

            baProtocol[9] = (byte)_cmd;
            baProtocol[10] = (byte)_subcmd;
            baProtocol[11] = COMMAND_STATUS;
            if (_senddata != null && iLen > 0)
            {
                Array.Copy(_senddata, 0, baProtocol, BASE_COMMAND_LENGTH, iLen);
            }

            return baProtocol;
        }


        #region Connect server

        /// <summary>
        /// 連線
        /// </summary>
        /// <returns></returns>
        public int Connect()
        {
            int iReturnCode = 0;
            try
            {
                // Address must be a literal IP address string and AddressExt is the TCP port; a
                // parse failure throws into the catch and is reported as -801.
                System.Net.IPEndPoint remoteAddress
                    = new System.Net.IPEndPoint(System.Net.IPAddress.Parse(this.Address), this.AddressExt);
                // Each call creates a new socket and replaces the field. The timeouts bound each
                // blocking Send to 5 s and each Receive to 6 s, after which a SocketException is
                // thrown.
                sock = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                sock.SendTimeout = 5000;
                sock.ReceiveTimeout = 6000;
                sock.Connect(remoteAddress);
                // Short 25 ms pause (MIN_SLEEP_TIME / 4) before the link is used.
                System.Threading.Thread.Sleep(MIN_SLEEP_TIME/4);
                // Success is reported through ReturnCode = 1 while the method itself returns 0;
                // NCU3196, NCU3196_0505 and NCU3195 detect failure by testing ReturnCode == -801.
                ReturnCode = 1;

            }
            catch (Exception e)
            {
                // Failure returns -1 and records -801, the exception text and the exception object
                // for the caller to inspect.
                iReturnCode = -1;
                Console.WriteLine("{0}@{1},{2} Error code: {3}.", this.Address, this.AddressExt, "NCU_OffLine", e.ToString());
                ReturnCode = -801;
                this.ErrorMessage = e.ToString();
                this.LastException = e;
            }
            return iReturnCode;
        }
        #endregion

        /// <summary>
        /// 斷開
        /// </summary>
        /// <returns></returns>
        public int DisConnect()
        {
            // Returns 0 in both outcomes; the result is in ReturnCode: 1 on success, or -902 on
            // any exception, including one from a socket that was never created.
            int iReturnCode = 0;
            try
            {
                sock.Shutdown(System.Net.Sockets.SocketShutdown.Both);
                sock.Close();
                ReturnCode = 1;
            }
            catch (Exception e)
            {
                Console.WriteLine("{0} Error code: {1}.", "NCU_DisConnect", e.ToString());
                ReturnCode = -902;
                this.ErrorMessage = e.ToString();
                this.LastException = e;

            }
            return iReturnCode;
        }

        public int SendDataOnly(byte[] baSendData, int iSendDataLen)
        {
            // Writes a frame and returns at once without reading a reply; it is used for the 05 04
            // acknowledgements and 05 08 logouts. The return is always 0. Send failures set
            // ReturnCode to -900 (socket) or -901 (other), and a disconnected socket makes the
            // call do nothing.
            int iReturnCode = 0;
            List<byte> tempList = new List<byte>();
            try
            {
                if (sock.Connected)
                {
                    WriteHex(baSendData);
                    int send = sock.Send(baSendData);
                    CommMsg.MyConsolewrite("Send Row Data:", BitConverter.ToString(baSendData));
                }
            }
            catch (SocketException e)
            {
                Console.WriteLine("{0} Error code: {1}.", e.Message ,e.ErrorCode);
                ReturnCode = -900;
                this.ErrorMessage = e.ToString();
                this.LastException = e;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                ReturnCode = -901;
                this.ErrorMessage = e.ToString();
                this.LastException = e;
            }
            finally
            {
            }
            return iReturnCode;
        }


        /// <summary>
        /// 傳送指令
        /// </summary>
        /// <param name="baSendData"></param>
        /// <param name="iSendDataLen"></param>
        /// <param name="baRecvData"></param>
        /// <param name="iRecvDataLen"></param>
        /// <returns></returns>
        public int SendData(byte[] baSendData, int iSendDataLen, ref byte[] baRecvData, ref int iRecvDataLen)
        {
            int iReturnCode = 0;
            // Cleared so a device status from an earlier exchange is not read after this one;
            // Parse sets it again only when a reply's status byte is non-zero.
            CMD_STATUS = 0;
            List<byte> tempList = new List<byte>();
            try
            {
                if (sock.Connected)
                {
                    WriteHex(baSendData);
                    int send = sock.Send(baSendData);
                    // Pause after sending, before the receive loop; DoReceive waits another 50 ms
                    // before its first read.
                    Thread.Sleep(100);
                    CommMsg.MyConsolewrite("Send Row Data:", BitConverter.ToString(baSendData));

                    // Command 02 with subcommand 10 (0x0A) gets 10 extra seconds of receive
                    // window. iReturnCode serves only as this extension, and the method returns
                    // ReturnCode instead.
                    if (baSendData[9] == 0x02 && baSendData[10] == 10)
                    {
                        iReturnCode += 10;
                    }
                    else
                    {
                        iReturnCode = 0;
                    }
                    // With _maxWaitSec at 10, a send over 8000 bytes waits up to 15 s, command
                    // 02/0A up to 20 s, and anything else 10 s.
                    if (iSendDataLen > 8000)
                        DoReceive(sock, _maxWaitSec + 5, ref baRecvData, ref iRecvDataLen);
                    else
                        DoReceive(sock, this._maxWaitSec + iReturnCode, ref baRecvData, ref iRecvDataLen);
                    WriteHex(baRecvData, iRecvDataLen);
                    CommMsg.MyConsolewrite("(SP-SendData)Received Data Length:", iRecvDataLen.ToString());
                }
                else
                {
                    // When the socket is no longer connected, the frame is not sent. The link is
                    // rebuilt and logged in, and the caller sees -902. NCULogin itself goes
                    // through SendData.
                    DisConnect();
                    Connect();
                    NCULogin();
                    ReturnCode = -902;
                    this.ErrorMessage = "Connection Error " + ReturnCode.ToString();
                }

            }
            catch (SocketException e)
            {
                Console.WriteLine("{0} Error code: {1}.", e.Message, e.ErrorCode);
                ReturnCode = -900;
                this.ErrorMessage = e.ToString();
                this.LastException = e;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                ReturnCode = -901;
                this.ErrorMessage = e.ToString();
                this.LastException = e;
            }
            // The outcome is the shared ReturnCode: 1 when Parse accepted a reply, -900 or -901 on
            // exceptions (including a receive timeout), or the last Parse result, such as -1 or
            // -7, when the window ends without a complete frame.
            return  ReturnCode;
        }


        /// <summary>
        /// 回應 command
        /// </summary>
        /// <param name="sock"></param>
        /// <param name="iDualTime"></param>
        /// <param name="response"></param>
        /// <param name="responselength"></param>
        private void DoReceive(Socket sock, int iDualTime, ref byte[] response, ref int responselength)
        {
            // Collects every read into tempList. Once the total reaches a header's length, it
            // re-parses the whole accumulation from its first byte after each read. It stops when
            // Parse returns 1 or when iDualTime seconds have passed. Each Receive blocks up to the
            // 6 s socket timeout, so the loop can run past the deadline by that much, and a
            // timeout throws to SendData's catch.
            List<byte> tempList = new List<byte>();
            byte[] buffer = new byte[_maxDataLen];

            int messageDataLength = 0;
            DateTime T0 = default(DateTime);
            T0 = DateTime.Now.AddSeconds(iDualTime);
            Thread.Sleep(50);
            bool loopflag = false;
            int k = 0;
            while (T0 > DateTime.Now && !loopflag)
            {
                System.Threading.Thread.Sleep(100);
                {
                    int readN = sock.Receive(buffer);
                    if (readN > 0)
                    {
                        // Trimming to readN makes AddRange append only the bytes just read; the
                        // buffer is grown back to _maxDataLen below once the total reaches 12
                        // bytes.
                        Array.Resize(ref buffer, readN);
                        CommMsg.MyConsolewrite("Receive Row Data:", BitConverter.ToString(buffer));
                        tempList.AddRange(buffer);
                        if (tempList.Count >= BASE_COMMAND_LENGTH)
                        {
                            // Any result other than 1 (bad marker -1, oversize -2 or -4,
                            // incomplete -7) keeps the loop reading, and ReturnCode holds that
                            // result until a later parse succeeds.
                            ReturnCode = Parse(tempList, messageDataLength, ref response, ref responselength);
                            if (1 == ReturnCode)
                            {
                                WriteHex(tempList.ToArray());
                                loopflag = true;
                            }
                            else
                            {
                                loopflag = false;
                            }
                            Array.Resize(ref buffer, _maxDataLen);
                        }

                    }


                }
                k++;
                Console.WriteLine("Read Count:{0},length:{1},Data:", k, tempList.Count, BitConverter.ToString(tempList.ToArray()));
            }
        }

        /// <summary>
        /// 格式化資料
        /// </summary>
        /// <param name="tempList" ></param>
        /// <param name="messageDataLength"></param>
        private int Parse(List<byte> tempList, int messageDataLength, ref byte[] baReceive, ref int responselength)
        {
            // Walks the accumulated bytes as a state machine in which singlecommand is the current
            // offset within the 12-byte header. It returns 1 for an accepted frame and a negative
            // code otherwise. A status-0 frame is accepted only when the buffer holds exactly the
            // header plus the declared payload, while a non-zero status is accepted from the
            // header alone.
            byte byteChar;
            byte singlecommand = 0x00;
            byte[] dataarray = tempList.ToArray();
            int dataarraylen = dataarray.Length;
            byte stats = 0;
            int databuffercount = 0;
            int datalength = 0;
            // Starts as the full byte count; in the status-0 check, subtracting the header size
            // gives the payload bytes actually present.
            int totalconut = dataarray.Length;

            CommMsg.MyConsolewrite("(SP-SendData)ParseNCU :",
                string.Format("{0}:{1}@{2}:DataArray:{3}",
                "ParseNCU", this.Address, this.AddressExt, BitConverter.ToString(dataarray)));


            #region state Machine


            for (int i = 0; i < dataarraylen; i++)
            {
                byteChar = dataarray[i];
                switch (singlecommand)
                {
                    case 0:
                        // Parsing always starts at index 0, so a first byte other than the first
                        // marker rejects the whole accumulated buffer.
                        if (byteChar != COMMAND_STX_1)
                        {
                            return -1;
                        }
                        singlecommand += 1;
                        break;
                    case 1:
                        if (byteChar == COMMAND_STX_2)
                        {
                            singlecommand += 1;
                        }
                        else
                        {
                            singlecommand = 0;
                            return -1;
                        }
                        break;

                    case 2:
                        if (byteChar == COMMAND_STX_3)
                        {
                            singlecommand += 1;
                        }
                        else
                        {
                            singlecommand = 0;
                            return -1;
                        }
                        break;
                    case 3:
                        if (byteChar == COMMAND_STX_4)
                        {
                            singlecommand += 1;
                        }
                        else
                        {
                            singlecommand = 0;
                            return -1;
                        }
                        break;
                    case 4:
                    // Bytes 4-6 hold length bytes and are combined once byte 7 arrives.
                    case 5:
                    case 6:
                        singlecommand += 1;
                        break;

                    case 7:
                        //data length
                        datalength = dataarray[i];
                        // Reassembles the little-endian length from bytes 7 down to 4. Bytes 4-7
                        // of 10 00 00 00 give ((0<<8|0)<<8|0)<<8|0x10 = 16.
                        datalength = (datalength << 8) + dataarray[i-1];
                        datalength = (datalength << 8) + dataarray[i-2];
                        datalength = (datalength << 8) + dataarray[i-3];

                        // Declared payloads above 0x700000 bytes (7,340,032) are refused with -2.
                        if (datalength > 0x700000)
                        {
                            stats = 2;
                            singlecommand = 0;
                            return -2;
                        }
                        singlecommand += 1;
                        break;
                    case 8:
                        // The response packet number is stored as soon as it is read, even if the
                        // frame is rejected later in the header.
                        _ResPacketNO = byteChar;
                        singlecommand += 1;
                        break;
                    case 9:
                        databuffercount = byteChar;
                        if (databuffercount < 1 && databuffercount > 4)
                        {
                            stats = 3;
                            singlecommand = 0;
                            return -3;
                        }
                        // Byte 9 (command) becomes the high byte and byte 10 (subcommand) the low
                        // byte, so a 05 05 reply gives 0x0505.
                        databuffercount <<= 8;
                        singlecommand += 1;
                        break;
                    case 10:
                        databuffercount |= byteChar;
                        // Only a 02 05 reply may declare more than 0x10004 bytes (65,540, one
                        // FBlock_Size block plus 4); any other command over that limit returns -4.
                        if (databuffercount != 0x205)
                        {
                            if (datalength > 0x10000+4)
                            {
                                stats = 2;
                                singlecommand = 0;
                                return -4;
                            }
                        }
                        singlecommand += 1;
                        break;
                    case 11:
                        // Byte 11 is the device status: 0 means data follows, and 1 to 4 are
                        // device-side errors that are mapped to NCUErrorCode.
                        _Stats = byteChar;
                        if (_Stats == 0x00)
                        {
                            _NCUErrorCode = 0;
                            // Example: 28 bytes received with a declared length of 16 give 28 - 12
                            // = 16, so the 16 payload bytes after the header are copied. With only
                            // 20 bytes received, the check fails and the frame is not accepted
                            // yet.
                            if (datalength == totalconut - BASE_COMMAND_LENGTH)
                            {
                                responselength=datalength;
                                // The caller's buffer is only grown, never shrunk, so
                                // responselength, not baReceive.Length, gives the payload size.
                                if (baReceive == null || baReceive.Length < datalength)
                                {
                                    Array.Resize(ref baReceive, datalength);
                                }
                                Array.ConstrainedCopy(dataarray, i + 1, baReceive, 0, datalength);
                                singlecommand = 0;
                                return 1;
                            }
                            else
                            {
                                // On a short status-0 frame the state resets. The result is -7
                                // when the header was the last byte received; otherwise the next
                                // byte is tested as a new first marker.
                                totalconut = totalconut - BASE_COMMAND_LENGTH;
                                singlecommand = 0;
                                break;
                            }
                        }
                        else if (_Stats == 0x01)
                        {
                            // For status 1, the error code is the two bytes after the header, read
                            // little-endian: 34 12 gives 0x1234.
                            _NCUErrorCode = dataarray[BASE_COMMAND_LENGTH] + (dataarray[13] << 8);
                        }
                        else if(_Stats == 0x02)
                        {
                            _NCUErrorCode = 0xfd ;   //remote 傳送異常，無法Receive data 長度溢出
                        }
                        else if (_Stats == 0x03)
                        {
                            _NCUErrorCode = 0xfe;    //remote 傳送異常，無法Receive data
                        }
                        else if (_Stats == 0x04)
                        {
                            _NCUErrorCode = 0xff;   //remote 傳送異常，無法Receive data PacketNO 相同
                        }

                        // Error statuses also return 1, but without copying any payload or setting
                        // responselength, so callers tell them apart from data replies through
                        // Stats, CMD_STATUS and DeviceErrorCode. Statuses above 4 keep the
                        // previous NCUErrorCode.
                        DeviceErrorCode = _NCUErrorCode;
                        CMD_STATUS = _Stats;
                        return 1;
                }
            }

            #endregion

            // Reached when the bytes end without an accepted frame, such as a header whose
            // declared payload has not fully arrived.
            return -7;
        }





        /// <summary>
        /// 3196  0501  取得硬碟健康度
        /// </summary>
        /// <returns></returns>
        public byte[] NCU3196_0501()
        {
            // Runs the 05 01 exchange on a separate SendNCU instance connected to the same address
            // and port. It sends the request and then, if the reply was accepted, is not 1 byte
            // long and has status 0, sends a 05 04 acknowledgement whose reply becomes the result,
            // followed by a 05 08 logout. Frame encoding, parse status and packet numbering happen
            // on the helper, while received lengths are written into this instance's
            // ReceiveDataLen.
            Stats = -1;
            byte[] baResult = null;
            int iNodenumber = 1;
            SendNCU sendNCU = new SendNCU();
            sendNCU.AddressExt = Convert.ToInt32(this.AddressExt);
            sendNCU.Address = Address;
            sendNCU.Nodenumber = iNodenumber;
            int iSendResult = sendNCU.Connect();
            byte[] recieveDataBuffer = new byte[1024];
            try
            {
                CommMsg.MyConsolewrite("0501", "連線中");
                if (ReturnCode == -901)
                {
                    CommMsg.MyConsolewrite("0501", "連線發生異常" + ReturnCode.ToString());
                    return null;
                }

                #region 0501
                // The helper is a new instance whose counter starts at 0, so 05 01, 05 04 and 05
                // 08 go out as packets 0, 1 and 2.
                byte[] command0501 = sendNCU.EncodeProtocolNCU(0x05, 0x01, null, 0);
                sendNCU.SendData(command0501, command0501.Length, ref recieveDataBuffer, ref _ReceiveDataLen);
                CommMsg.MyConsolewrite("0501", "資料送出");
                // This ReturnCode is the helper's; 1 means Parse accepted a reply.
                if (sendNCU.ReturnCode == 1)
                {
                    if (_ReceiveDataLen == 1)
                    {
                        CommMsg.MyConsolewrite("0501", "長度1，無資料");
                    }
                    else
                    {
                        if (sendNCU.Stats == 0x00)
                        {

                            #region 0504
                            System.Threading.Thread.Sleep(100);


                            Array.Clear(command0501, 0, command0501.Length);
                            command0501 = sendNCU.EncodeProtocolNCU(0x05, 0x04, null, 0);
                            _packetNO = _ResPacketNO;
                            sendNCU.SendData(command0501, command0501.Length, ref recieveDataBuffer, ref _ReceiveDataLen);
                            CommMsg.MyConsolewrite("0501", "AP回傳ACK");
                            // The result is the reply to the 05 04 acknowledgement, not to 05 01.
                            // The buffer starts at 1024 bytes and Parse grows it if a reply is
                            // larger.
                            baResult = new Byte[_ReceiveDataLen];
                            Array.ConstrainedCopy(recieveDataBuffer, 0, baResult, 0, _ReceiveDataLen);
                            CommMsg.MyConsolewrite("0501", "取得資料長度" + _ReceiveDataLen.ToString());
                            #endregion

                            System.Threading.Thread.Sleep(100);
                            baResult = new Byte[_ReceiveDataLen];
                            Array.ConstrainedCopy(recieveDataBuffer, 0, baResult, 0, _ReceiveDataLen);				


                            #region 0508
                                Array.Clear(command0501, 0, command0501.Length);
                                command0501 = sendNCU.EncodeProtocolNCU(0x05, 0x08, null, 0);
                                sendNCU.SendData(command0501, command0501.Length, ref recieveDataBuffer, ref _ReceiveDataLen);
                                CommMsg.MyConsolewrite("0501", "0508登出");
                            #endregion
                            return baResult;

                        }
                    }
                }
                else
                {
                    CommMsg.MyConsolewrite("0502", "狀態碼錯誤：" + sendNCU.ReturnCode.ToString());
                    _ReceiveDataLen = -1;
                }
                #endregion
            }
            catch (System.Exception ex)
            {
                LastException = ex;
                ErrorMessage = Address + "0501Exception:" + ex.ToString();
                CommMsg.MyConsolewrite("0501Exception", ex.ToString());
            }
            finally
            {
                // The helper connection is closed on every path, including early returns and
                // caught exceptions.
                sendNCU.DisConnect();
                CommMsg.MyConsolewrite("0501", "斷線中");
            }
            // Reached on the failure paths and after a caught exception; the success path returns
            // inside the try.
            return baResult;
        }


        /// <summary>
        /// 3196  0502  取得資料清單
        /// </summary>
        /// <returns></returns>
        public byte[] NCU3196_0502()
        {
            // Same request, acknowledge and logout sequence as NCU3196_0501, with a 05 02 request
            // on a separate helper instance. Without a connect-failure check, a failed connect
            // shows up as a SendData result other than 1.
            byte[] baResult = null;
            int iNodenumber = 1;
            SendNCU sendNCU = new SendNCU();
            sendNCU.AddressExt = Convert.ToInt32(this.AddressExt);
            sendNCU.Address = Address;
            sendNCU.Nodenumber = iNodenumber;
            int iSendResult = sendNCU.Connect();
            byte[] recieveDataBuffer = new byte[1024];
            try
            {
                CommMsg.MyConsolewrite("0502", "連線中");
                #region 0502
                byte[] command0504 = sendNCU.EncodeProtocolNCU(0x05, 0x02, null, 0);
                sendNCU.SendData(command0504, command0504.Length, ref recieveDataBuffer, ref _ReceiveDataLen);
                CommMsg.MyConsolewrite("0502", "資料送出");
                if (sendNCU.ReturnCode == 1)
                {
                    if (_ReceiveDataLen == 1)
                    {
                        CommMsg.MyConsolewrite("0502", "長度1，無資料");


                    }
                    else
                    {

                        if (sendNCU.Stats == 0x00)
                        {
                            #region 0504
                            System.Threading.Thread.Sleep(100);
                            Array.Clear(command0504, 0, command0504.Length);
                            command0504 = sendNCU.EncodeProtocolNCU(0x05, 0x04, null, 0);
                            sendNCU.SendData(command0504, command0504.Length, ref recieveDataBuffer, ref _ReceiveDataLen);
                            CommMsg.MyConsolewrite("0502", "AP回傳ACK");
                            baResult = new Byte[_ReceiveDataLen];
                            Array.ConstrainedCopy(recieveDataBuffer, 0, baResult, 0, _ReceiveDataLen);
                            CommMsg.MyConsolewrite("0502", "取得資料長度" + _ReceiveDataLen.ToString());
                            #endregion
                            System.Threading.Thread.Sleep(100);
                            baResult = new Byte[_ReceiveDataLen];
                            Array.ConstrainedCopy(recieveDataBuffer, 0, baResult, 0, _ReceiveDataLen);



                            #region 0508
                            Array.Clear(command0504, 0, command0504.Length);
                            command0504 = sendNCU.EncodeProtocolNCU(0x05, 0x08, null, 0);
                            sendNCU.SendData(command0504, command0504.Length, ref recieveDataBuffer, ref _ReceiveDataLen);
                            CommMsg.MyConsolewrite("0502", "0508登出");
                            #endregion
                            return baResult;

                        }
                    }
                }
                else
                {
                    CommMsg.MyConsolewrite("0502", "狀態碼錯誤：" + sendNCU.ReturnCode.ToString());
                    _ReceiveDataLen = -1;
                }
                #endregion
            }
            catch (System.Exception ex)
            {
                LastException = ex;
                ErrorMessage = Address + "0502Exception:" + ex.ToString();
                CommMsg.MyConsolewrite("0502Exception", ex.ToString());
            }
            finally
            {
                sendNCU.DisConnect();
                CommMsg.MyConsolewrite("0502", "斷線中");
            }
            return baResult;
        }

        /// <summary>
        /// 3196  05xx  取得資料
        /// </summary>
        /// <returns></returns>
        public byte[] NCU3196(int PType)
        {
            // Runs one 05xx exchange on this instance. It connects, sends 05/PType and passes the
            // payload to OnCallbackDecode. For subcommands 1 and 2 it acknowledges with 05 04 when
            // the handler approved the decode, then sends the 05 08 logout and disconnects. The
            // starting values of -1 keep results from an earlier call from passing the checks
            // below.
            _ReceiveDataLen = -1;
            ReturnCode = -1;
            Stats = -1;
            byte newresPacketno = 0;
 
            byte[] baResult = null;
            // 10 KB initial receive buffer; Parse grows it when a reply declares more.
            byte[] recieveDataBuffer = new byte[1024 * 10];
            try
            {
                CommMsg.MyConsolewrite("05" + PType.ToString("D2"), "連線中");
                Connect();
                // Connect reports failure only through ReturnCode, so this tests -801. The finally
                // block still runs DisConnect after this early return.
                if (ReturnCode == -801)
                {
                    CommMsg.MyConsolewrite("05" + PType.ToString("D2"), "連線發生異常" + ReturnCode.ToString());
                    return null;
                }
                #region 0502
                // PType becomes the subcommand byte; for example, 1 sends command 05 01.
                byte[] command0504 = EncodeProtocolNCU(0x05, PType, null, 0);
                SendData(command0504, command0504.Length, ref recieveDataBuffer, ref _ReceiveDataLen);
                CommMsg.MyConsolewrite("05" + PType.ToString("D2"), "資料送出");

                if (ReturnCode == 1)
                {
                    // Replies of two bytes or fewer count as no data. ReturnCode is set to -1000
                    // before the callback is raised with a null array.
                    if (_ReceiveDataLen <= 2)
                    {
                        CommMsg.MyConsolewrite("05" + PType.ToString("D2"), _ReceiveDataLen.ToString() + "長度，無資料");
                        ReturnCode = -1000;
                        if (OnCallbackDecode != null)
                        {
                            _isDecodeCheckOK = false;
                            OnCallbackDecode.Invoke(PType, _ReceiveDataLen, baResult);
                        }
                    }
                    else
                    {

                        // A non-zero status leaves baResult null and skips both the callback and
                        // the acknowledgement.
                        if (Stats == 0x00)
                        {
                            baResult = new Byte[_ReceiveDataLen];
                            Array.ConstrainedCopy(recieveDataBuffer, 0, baResult, 0, _ReceiveDataLen);
                            CommMsg.MyConsolewrite("05" + PType.ToString("D2"), "取得資料長度" + _ReceiveDataLen.ToString());
                            if (OnCallbackDecode != null)
                            {
                                _isDecodeCheckOK = false;
                                OnCallbackDecode(PType, _ReceiveDataLen, baResult);
                            }
   
                            if (PType == 1 || PType == 2)
                            {
                                if (_isDecodeCheckOK)
                                {
                                    // The acknowledgement echoes the response's packet number,
                                    // overwriting the number EncodeProtocolNCU wrote into byte 8.
                                    newresPacketno = ResPacketNO;

                                    //======ACK
                                    Array.Clear(command0504, 0, command0504.Length);
                                    command0504 = EncodeProtocolNCU(0x05, 0x04, null, 0);
                                   
                                    command0504[8] = newresPacketno;
                                    // The counter is set after encoding, so numbering continues
                                    // from the device's number. With response number 7, the logout
                                    // below goes out as 8 and the counter ends at 9.
                                    _packetNO = newresPacketno;

                                    SendDataOnly(command0504, command0504.Length);
                                    CommMsg.MyConsolewrite("05" + PType.ToString("D2"), "AP回傳ACK");
                                }
                            }
                        }
                    }
                }
                else
                {
                    CommMsg.MyConsolewrite("05" + PType.ToString("D2"), "狀態碼錯誤：" + ReturnCode.ToString());
                    _ReceiveDataLen = -1;
                }


                //==========================logout

                Array.Clear(command0504, 0, command0504.Length);
                // Extra increment before the logout. When no acknowledgement was sent, a request
                // sent as n is followed by a logout sent as n+2.
                _packetNO++;
                command0504 = EncodeProtocolNCU(0x05, 0x08, null, 0);
                SendDataOnly(command0504, command0504.Length);
                CommMsg.MyConsolewrite("05" + PType.ToString("D2"), "0508登出");
                #endregion
            }
            catch (System.Exception ex)
            {
                LastException = ex;
                ErrorMessage = Address + "Exception05" + PType.ToString("D2") + ex.ToString();
                CommMsg.MyConsolewrite("Exception05" + PType.ToString("D2"), ex.ToString());
            }
            finally
            {
                DisConnect();
                CommMsg.MyConsolewrite("05" + PType.ToString("D2"), "斷線中");
                // DisConnect has just set ReturnCode to 1 or -902; a copied payload of the full
                // received length then forces it to 1.
                if (baResult != null)
                    if (_ReceiveDataLen > 0 && baResult.Length == _ReceiveDataLen)
                        ReturnCode = 1;
            }
            return baResult;
        }

        /// <summary>
        /// 3195  0101  Login
        /// </summary>
        /// <returns></returns>
        public int NCULogin()
        {
            // Logs in with command 01 01 and ten zero bytes of payload on an already connected
            // socket, returning the ReturnCode that SendData left (1 for an accepted reply). The
            // -801 check only catches a failed Connect if nothing has changed ReturnCode since.
            int iReturnCode = 0;
            byte[] baResult = new byte[1024];
            CommMsg.MyConsolewrite("NCU3195", "01-01  連線中");
            if (ReturnCode == -801)
            {
                CommMsg.MyConsolewrite("NCU3195", "01-01連線發生異常" + ReturnCode.ToString());
                return ReturnCode;
            }

            #region 0101
            int iCommand1 = 0x01;
            int iCommand2 = 0x01;
            // A new byte array is zero-filled, so the login payload is ten zero bytes.
            byte[] basendata = new byte[10];

            byte[] command0101;

            command0101 = EncodeProtocolNCU(iCommand1, iCommand2, basendata, 10);
            SendData(command0101, command0101.Length, ref baResult, ref _ReceiveDataLen);
            CommMsg.MyConsolewrite("NCU3195", "01-01 login 資料送出");
            iReturnCode = ReturnCode;
            #endregion
            return iReturnCode;
        }

        /// <summary>
        /// 3195 0102 Logout
        /// </summary>
        /// <returns></returns>
        public int NCULogout()
        {
            // Sends 01 02 with no payload and returns the resulting ReturnCode; any reply payload
            // lands in a local buffer that is then dropped.
            byte[] baResult = new byte[1024];
            #region 0102
            int retStatus = 0;

            CommMsg.MyConsolewrite("NCU3195", "01-02  連線中");
            if (ReturnCode == -801)
            {
                CommMsg.MyConsolewrite("NCU3195", "01-02連線發生異常" + ReturnCode.ToString());
                return ReturnCode;
            }

            int iCommand1 = 0x01;
            int iCommand2 = 0x02;

            byte[] command0101;

            command0101 = EncodeProtocolNCU(iCommand1, iCommand2, null, 0);
            SendData(command0101, command0101.Length, ref baResult, ref _ReceiveDataLen);
            CommMsg.MyConsolewrite("NCU3195", "01-01 login 資料送出");
            retStatus = ReturnCode;
            #endregion
            return retStatus;
        }

        /// <summary>
        /// 3195  執行指令
        /// </summary>
        /// <returns></returns>
        public int NCU3195(byte[] baSendData, int iSendDataLen, ref byte[] baRecvData, ref int iRecvDataLen)
        {
            // Makes up to three attempts. Each attempt connects, logs in with 01 01 and sends the
            // caller's frame unchanged. Once that reply is accepted, it logs out with 01 02 and
            // stops. The frame must therefore already be encoded, for example by
            // EncodeProtocolNCU.
            int inloop = 3;
            try
            {

                for (int i = 0; i < inloop; i++)
                {
                    CommMsg.MyConsolewrite("NCU3195", "01-01  連線中");
                    // A failed connect skips the login and waits MIN_SLEEP_TIME before the next
                    // attempt.
                    Connect();
                    if (ReturnCode == -801)
                    {
                        CommMsg.MyConsolewrite("NCU3195", "01-01連線發生異常" + ReturnCode.ToString());
                    }
                    else
                    {
                        if (NCULogin() == 1)
                        {
                            CommMsg.MyConsolewrite("NCU3195-NCULogin", BitConverter.ToString(baSendData));
                            CommMsg.MyConsolewrite("NCU3195-Command", "命令送出");
                            // Cleared so the 1 left by a successful login cannot be taken for a
                            // successful command reply.
                            ReturnCode = 0;
                            this.SendData(baSendData, iSendDataLen, ref baRecvData, ref iRecvDataLen);
                            if (ReturnCode == 1)
                            {
                                // After this call, ReturnCode holds the logout exchange's result.
                                NCULogout();
                                CommMsg.MyConsolewrite("NCU3195-NCULogout", "0102登出");
                                break;
                            }


                        }
                        else
                        {
                            CommMsg.MyConsolewrite("NCU3195-NCULogin","狀態碼錯誤：" + ReturnCode.ToString());
                            _ReceiveDataLen = -1;
                        }
                        CommMsg.MyConsolewrite("NCU3195", "Retry：" + i.ToString());
                    }
                    System.Threading.Thread.Sleep(MIN_SLEEP_TIME);
                }
            }
            catch (System.Exception ex)
            {
                LastException = ex;
                ErrorMessage = Address + "NCU3195" + ex.ToString();
                CommMsg.MyConsolewrite("NCU3195", ex.ToString());
            }
            finally
            {
                DisConnect();
                CommMsg.MyConsolewrite("NCU3195", "斷線中");
            }
            // ReturnCode is read after the finally block, so the value returned is the one
            // DisConnect sets: 1 when the socket closed, -902 otherwise.
            return ReturnCode;
        }

        /// <summary>
        /// 3196  0505  取得D2D
        /// </summary>
        /// <returns></returns>
        public byte[] NCU3196_0505(int PType = 5)
        {
            // Like NCU3196 for subcommand PType (default 5, which sends 05 05), but it raises no
            // callback. For subcommands 1 and 2 it sends the 05 04 acknowledgement
            // unconditionally, with a one-byte zero payload and the response's packet number in
            // byte 8. It neither sets _packetNO from the response nor adds the extra increment
            // before the logout.
            Stats = -1;
            byte newresPacketno = 0;
 
            byte[] baResult = null;

            byte[] recieveDataBuffer = new byte[1024 * 10];
            try
            {
                CommMsg.MyConsolewrite("05" + PType.ToString("D2"), "連線中");
                Connect();
                if (ReturnCode == -801)
                {
                    CommMsg.MyConsolewrite("05" + PType.ToString("D2"), "連線發生異常" + ReturnCode.ToString());
                    return null;
                }
                #region 0502
                byte[] command0504 = EncodeProtocolNCU(0x05, PType, null, 0);
                SendData(command0504, command0504.Length, ref recieveDataBuffer, ref _ReceiveDataLen);
                CommMsg.MyConsolewrite("05" + PType.ToString("D2"), "資料送出");

                //====parse begin
                if (ReturnCode == 1)
                {
                    if (_ReceiveDataLen <= 2)
                    {
                        CommMsg.MyConsolewrite("05" + PType.ToString("D2"), _ReceiveDataLen.ToString() + "長度，無資料");
                        // This -1000 is replaced when DisConnect runs in the finally block.
                        ReturnCode = -1000;
                    }
                    else
                    {

                        if (Stats == 0x00)
                        {
                            baResult = new Byte[_ReceiveDataLen];
                            Array.ConstrainedCopy(recieveDataBuffer, 0, baResult, 0, _ReceiveDataLen);
                            CommMsg.MyConsolewrite("05" + PType.ToString("D2"), "取得資料長度" + _ReceiveDataLen.ToString());
                            if (PType == 1 || PType == 2)
                            {
                                newresPacketno = ResPacketNO;
                                Array.Clear(command0504, 0, command0504.Length);
                                byte command0x05 = 0x05;
                                byte command0x04 = 0x04;
                                byte[] cData = new byte[1];
                                command0504 = EncodeProtocolNCU(command0x05, command0x04, cData, 1);
                                command0504[8] = newresPacketno;

                                SendDataOnly(command0504, command0504.Length);
                                CommMsg.MyConsolewrite("05" + PType.ToString("D2"), "AP回傳ACK");
                            }
                        }
                    }
                }
                else
                {
                    CommMsg.MyConsolewrite("05" + PType.ToString("D2"), "狀態碼錯誤：" + ReturnCode.ToString());
                    _ReceiveDataLen = -1;
                }
                //====parse finished

                //==========================logout

                Array.Clear(command0504, 0, command0504.Length);
                command0504 = EncodeProtocolNCU(0x05, 0x08, null, 0);
                SendDataOnly(command0504, command0504.Length);
                CommMsg.MyConsolewrite("05" + PType.ToString("D2"), "0508登出");
                #endregion
            }
            catch (System.Exception ex)
            {
                LastException = ex;
                ErrorMessage = Address + "Exception05" + PType.ToString("D2") + ex.ToString();
                CommMsg.MyConsolewrite("Exception05" + PType.ToString("D2"), ex.ToString());
            }
            finally
            {
                DisConnect();
                CommMsg.MyConsolewrite("05" + PType.ToString("D2"), "斷線中");
                // As in NCU3196, DisConnect sets ReturnCode first, and a payload of the full
                // received length then forces it to 1.
                if (baResult != null)
                    if (_ReceiveDataLen > 0 && baResult.Length == _ReceiveDataLen)
                        ReturnCode = 1;
            }
            return baResult;
        }



        /// <summary>
        /// 傳送指令
        /// </summary>
        /// <param name="baSendData"></param>
        /// <param name="iSendDataLen"></param>
        /// <param name="baRecvData"></param>
        /// <param name="iRecvDataLen"></param>
        /// <returns></returns>
        public int SendDataNoParse(byte[] baSendData, int iSendDataLen, ref byte[] baRecvData, ref int iRecvDataLen)
        {
            // Sends a frame and returns, header included, the first single read of at least 12
            // bytes, without checking markers, length or status, within a fixed 8 s window. The
            // return is always 0. ReturnCode becomes 1 once such a read arrives, -900 or -901 on
            // exceptions, and -902 after the reconnect-and-login path taken when the socket is
            // disconnected.
            int iReturnCode = 0;
            List<byte> tempList = new List<byte>();
            try
            {
                if (sock.Connected)
                {
                    WriteHex(baSendData);
                    int send = sock.Send(baSendData);
                    CommMsg.MyConsolewrite("Send Row Data:", BitConverter.ToString(baSendData));
                    DoReceiveNoParse(sock, 8, ref baRecvData, ref iRecvDataLen);
                    WriteHex(baRecvData, iRecvDataLen);
                    CommMsg.MyConsolewrite("(SP-SendData)Received Data Length:", iRecvDataLen.ToString());
                }
                else
                {
                    DisConnect();
                    Connect();
                    NCULogin();
                    ReturnCode = -902;
                    this.ErrorMessage = "Connection Error " + ReturnCode.ToString();
                }
            }
            catch (SocketException e)
            {
                Console.WriteLine("{0} Error code: {1}.", e.Message, e.ErrorCode);
                ReturnCode = -900;
                this.ErrorMessage = e.ToString();
                this.LastException = e;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                ReturnCode = -901;
                this.ErrorMessage = e.ToString();
                this.LastException = e;
            }
            finally
            {
            }
            return iReturnCode;
        }

        /// <summary>
        /// 回應 command no parse 
        /// </summary>
        /// <param name="sock"></param>
        /// <param name="iDualTime"></param>
        /// <param name="response"></param>
        /// <param name="responselength"></param>
        private void DoReceiveNoParse(Socket sock, int iDualTime, ref byte[] response, ref int responselength)
        {
            // Reads in 100 ms steps until one Receive returns 12 bytes or more. Shorter reads are
            // dropped rather than joined, and the loop ends without a result if the 8 s deadline
            // passes first.
            byte[] buffer = new byte[_maxDataLen];

            DateTime T0 = default(DateTime);
            T0 = DateTime.Now.AddSeconds(iDualTime);
            Thread.Sleep(50);
            bool loopflag = false;
            int k = 0;
            while (T0 > DateTime.Now && !loopflag)
            {
                System.Threading.Thread.Sleep(100);
                {
                    int readN = sock.Receive(buffer);
                    if (readN > 0)
                    {
                        Array.Resize(ref buffer, readN);
                        CommMsg.MyConsolewrite("Receive Row Data:", BitConverter.ToString(buffer));
                        if (readN >= BASE_COMMAND_LENGTH)
                        {
                            // response is resized to match this read, so its Length equals
                            // responselength.
                            Array.Resize(ref response, readN);
                            Array.ConstrainedCopy(buffer, 0, response, 0, readN);
                            responselength = readN;
                            ReturnCode = 1;
                            if (1 == ReturnCode)
                            {
                                WriteHex(response);
                                loopflag = true;
                            }
                            else
                            {
                                loopflag = false;
                            }
                            Array.Resize(ref buffer, _maxDataLen);
                        }

                    }


                }
                k++;
                Console.WriteLine("Read Count:{0},length:{1},Data:", k, response.Length, BitConverter.ToString(response));
            }
        }
    }
}
