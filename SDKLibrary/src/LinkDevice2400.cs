/*
 * Drives a networked or serial device through channels opened by CRAC2400DLL: almost every public
 * method opens a channel from the address fields, builds a fresh CDeviceAGC over that channel's
 * communication tool, sends one or more requests and closes the channel again. DeviceWriteTable,
 * SetTable and SetPollingId open nothing themselves and use whatever _MyDeviceAGC the calling
 * method has just set up, so they belong inside such an open/close pair. Request frames put
 * multi-byte numbers low byte first, and dates and times travel as BCD. Table writers first build
 * a full memory image from comma-separated strings and then send it in chunks of at most 512
 * bytes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using SDKLibrary.CommunicateTools;
using CommLibrary;
using System.Threading;
namespace SDKLibrary
{
    /// <summary>
    /// One instance addresses one device by its address, its extension and its node id. The
    /// communication objects are rebuilt on every call.
    /// </summary>
    public class LinkDevice2400
    {
        
        /// <summary>
        /// Both of these are overwritten by each method that opens a channel, and they keep
        /// pointing at the last channel after it is closed.
        /// </summary>
        private ICommunicate _MyCommunicate;
        private IDeviceAGC _MyDeviceAGC;

        /// <summary>
        /// Only some methods set this before copying it into the channel timeout; the others leave
        /// the tool's own timeout in place.
        /// </summary>
        private int _Timeout = 3000;
        /// <summary>
        /// These are static, so MultiAddCard calls on any instance share them. The maximum is the
        /// number of full packets, and the value grows by one per packet sent, the final partial
        /// packet included.
        /// </summary>
        private static int _ProgessMax = 0;
        private static int _ProgessValue = 0;
        /// <summary>
        /// 获取或设置通信对象
        /// </summary>
        public ICommunicate MyCommunicate
        {
            get { return _MyCommunicate; }
            set { _MyCommunicate = value; }
        }
        /// <summary>
        /// 获取或设置访问通信对象
        /// </summary>
        public IDeviceAGC MyDeviceAGC
        {
            get { return _MyDeviceAGC; }
            set { _MyDeviceAGC = value; }
        }

        /// <summary>
        /// Every channel open passes the extension through Convert.ToInt32, so it must hold a
        /// decimal number; null converts to 0. PingDevice treats any address containing "COM" in
        /// any case as a serial link.
        /// </summary>
        private string _address = null;
        private string _addressExt = null;
        private int _nodeid = 0;
        public String Address
        {
            get { return _address; }
            set { _address = value; }
        }
        public String AddressExt
        {
            get { return _addressExt; }
            set { _addressExt = value; }
        }
        public int Nodeid
        {
            get { return _nodeid; }
            set { _nodeid = value; }
        }

        public LinkDevice2400()
        {
        }

        public LinkDevice2400(String inAddress,String inAddressExt, int inNodeid)
        {
        }
        #region //语系
        //日期_功能_版本_说明

        //20130711_写入设备数据表
        public int DeviceWriteTable(TDeviceRWTable DeviceWTable,ref int ErrorCode)
        {
            // Returns the error code it also stores in ErrorCode; the success flag from
            // DoSetSlaveDevice is not used.
            int ErrCode = 0;
            byte[] theSendData = new byte[256];
            byte[] theGetData = new byte[256];

            // The header is 7 bytes: Device_ID low and high, timeout low and high, the table
            // number, then Data_Len low and high. For example, Device_ID 0x0102 is sent as 02 01.
            theSendData[0] = (byte)(DeviceWTable.Device_ID & 0x00ff);
            theSendData[1] = (byte)(DeviceWTable.Device_ID >> 8);
            theSendData[2] = (byte)(DeviceWTable.Device_Time_Out & 0x00ff);
            theSendData[3] = (byte)(DeviceWTable.Device_Time_Out >> 8);
            theSendData[4] = DeviceWTable.WTable;
            theSendData[5] = (byte)(DeviceWTable.Data_Len & 0x00ff);
            theSendData[6] = (byte)(DeviceWTable.Data_Len >> 8);
            // This throws if Data_Len is larger than WTable_Data or than the 249 bytes left after
            // the header. The resize then trims the frame to 7 + Data_Len bytes, so Data_Len 10
            // gives a 17-byte frame.
            Array.ConstrainedCopy(DeviceWTable.WTable_Data, 0, theSendData, 7, DeviceWTable.Data_Len);
            Array.Resize(ref theSendData, 7 + DeviceWTable.Data_Len);
            _MyDeviceAGC.DoSetSlaveDevice(theSendData,ref ErrCode);
            ErrorCode = ErrCode;
            return ErrCode;
        }

        //获取版本信息
        public int GetVersion(ref int	ErrorCode)
        {
            // Opens its own channel. If no communication tool exists for the handle it closes the
            // handle and returns -1004 without contacting the device.
            _Timeout = 3000;
            uint theHandle = 0;
            CRAC2400DLL.OpenChannel(_address, Convert.ToInt32(_addressExt), ref theHandle);
            _MyCommunicate = CRAC2400DLL.GetCommunicateTool_ByHandle(theHandle);
            if (_MyCommunicate == null)
            {
                CRAC2400DLL.CloseChannel(theHandle);
                return -1004;
            }
            _MyDeviceAGC = new CDeviceAGC(_MyCommunicate,_nodeid , null);
            
            _MyCommunicate.Timeout = _Timeout;
            int ErrCode = 0;
            int retLen = 0;
            byte[] theGetData = new byte[1024];
            // Only a successful read is decoded by GcuVersion and passed to CommMsg.Myinformation.
            // The code from DoGetVersion is returned either way.
            if (_MyDeviceAGC.DoGetVersion(theGetData, ref retLen, ref ErrCode) == true)
            {
                CommMsg.Myinformation(new GcuVersion(theGetData).toString());
            }
            CRAC2400DLL.CloseChannel(theHandle);
            return ErrCode;          
        }

        //20131014_Ping设备_V2
        public bool PingDevice()
        {
            bool _returnMsg = false;
            // A serial address counts as reachable at once, without any traffic.
            if (_address.ToUpper().IndexOf("COM") >= 0)
            {
                return true;
            }
            else
            {
                _Timeout = 3000;
                uint theHandle = 0;
                CRAC2400DLL.OpenChannel(_address, Convert.ToInt32(_addressExt), ref theHandle);
                _MyCommunicate = CRAC2400DLL.GetCommunicateTool_ByHandle(theHandle);
                if (_MyCommunicate == null)
                {
                    return _returnMsg;
                }
                _MyDeviceAGC = new CDeviceAGC(_MyCommunicate, _nodeid, null);
                _MyCommunicate.Timeout = _Timeout;
                int ErrCode = 0;
                int retLen = 0;
                byte[] theGetData = new byte[1024];
                // The ping result is whether a version read succeeds; the returned bytes are
                // discarded.
                _returnMsg = _MyDeviceAGC.DoGetVersion(theGetData, ref retLen, ref ErrCode);                
                CRAC2400DLL.CloseChannel(theHandle);
            }
            return _returnMsg;
        }

        //获取连接设备，包括逻辑地址和序列号
        public int GetConnectDevice(byte SearchRangeStart, byte SearchRangeEnd, ref byte DeviceCount, ref byte[] RecData, ref int ErrorCode, ref List<string> stringList)
        {
            // The device search gets a 35-second timeout, much longer than the 3 seconds used for
            // single requests.
            _Timeout = 35000;
            uint theHandle = 0;
            CRAC2400DLL.OpenChannel(_address, Convert.ToInt32(_addressExt), ref theHandle);
            _MyCommunicate = CRAC2400DLL.GetCommunicateTool_ByHandle(theHandle);
            _MyDeviceAGC = new CDeviceAGC(_MyCommunicate, _nodeid, null);
            _MyCommunicate.Timeout = _Timeout;
            int _ErrorCode = 0;
            int retLen = 0;
            int rCount = 0;
            // The search covers node range 0 to 29. The reply in RecData is a count byte followed
            // by 3 bytes per device: address low, address high, then the device type.
            if (_MyDeviceAGC.DoGetLiveDeviece(0, 29, RecData, ref _ErrorCode, ref retLen) == true)
            {
                _Timeout = 3000;

                string classString = null;

                DeviceCount = RecData[0];
                rCount = DeviceCount;

                // Compacts the reply to the count plus 2 address bytes per device, dropping the
                // type byte, which is the layout SetPollingId expects. Two devices give 5 bytes.
                byte[] TempRecData = new byte[DeviceCount * 2 + 1];
                TempRecData[0] = RecData[0];

                for (int i = 0; i < DeviceCount; i++)
                {
                    DataConvert.DeviceType deviceType = (DataConvert.DeviceType)RecData[i * 3 + 3];
                    classString = "";
                    // Each entry reads "@" + type name + "@" + high byte + low byte, each shown as
                    // at least two decimal digits. Address bytes 05 12 give "@…@1205". Entries are
                    // appended to the caller's list, which is not cleared first.
                    stringList.Add(classString + "@" + deviceType.ToString() + "@" + RecData[i*3+2].ToString("D2") + RecData[i*3+1].ToString("D2"));
                    TempRecData[i * 2 + 1] = RecData[i * 3 + 1];
                    TempRecData[i * 2 + 2] = RecData[i * 3 + 2];
                }
                _MyCommunicate.Timeout = 1000;
                // Before the polling list is written back on the still-open channel, the timeout
                // drops to 1 second and the code pauses for half a second.
                Thread.Sleep(500);
                SetPollingId(TempRecData, ref ErrorCode);
            }
            CRAC2400DLL.CloseChannel(theHandle);
            _MyCommunicate.Timeout = 1000;
            // Returns the number of devices found, or 0 when the search fails. ErrorCode changes
            // only if the polling list was sent.
            return rCount;
        }

        //设置轮询ID
        private int SetPollingId(byte[] PollingDevicdId,ref int ErrorCode)
        {
            // Expects byte 0 to hold the count and then 2 bytes per id. Exactly count*2+1 bytes
            // are copied, and a shorter array throws. It uses the current _MyDeviceAGC, so it only
            // works while GetConnectDevice holds the channel open.
            int _ErrorCode = 0;
            byte[] theSendData = new byte[PollingDevicdId[0] * 2 + 1];
            Array.ConstrainedCopy(PollingDevicdId, 0, theSendData, 0, PollingDevicdId[0] * 2 + 1);
            _MyDeviceAGC.DoSetPollingID(theSendData, ref _ErrorCode);
            ErrorCode = _ErrorCode;
            return _ErrorCode;
        }

        public int DoSetPollingId(byte[] PollingDevicdId)
        {
            // This is the standalone form of SetPollingId: it opens its own channel with the long
            // search timeout and takes the same count-prefixed layout.
            _Timeout = 35000;
            uint theHandle = 0;
            CRAC2400DLL.OpenChannel(_address, Convert.ToInt32(_addressExt), ref theHandle);
            _MyCommunicate = CRAC2400DLL.GetCommunicateTool_ByHandle(theHandle);
            _MyDeviceAGC = new CDeviceAGC(_MyCommunicate, _nodeid, null);
            _MyCommunicate.Timeout = _Timeout;
            byte[] theSendData = new byte[PollingDevicdId[0] * 2 + 1];
            Array.ConstrainedCopy(PollingDevicdId, 0, theSendData, 0, PollingDevicdId[0] * 2 + 1);
            int ErrCode = 0;
            // Success forces the result to 0; on failure whatever DoSetPollingID wrote is
            // returned.
            if (_MyDeviceAGC.DoSetPollingID(theSendData, ref ErrCode) == true)
                ErrCode = 0;
          
            CRAC2400DLL.CloseChannel(theHandle);
            return ErrCode;
        }

        //设置其他参数
        public int SetOtherParam(int MemPos, int WriteLen, byte[] AData, ref int ErrorCode)
        {
            // The channel timeout is not set here, so it keeps the value of the new communication
            // tool.
            uint theHandle = 0;
            CRAC2400DLL.OpenChannel(_address, Convert.ToInt32(_addressExt), ref theHandle);
            _MyCommunicate = CRAC2400DLL.GetCommunicateTool_ByHandle(theHandle);
            _MyDeviceAGC = new CDeviceAGC(_MyCommunicate, _nodeid, null);
            // The frame is position low/high, length low/high, then the data. MemPos 0x0120 with 3
            // bytes gives 20 01 03 00 followed by the 3 bytes. AData must hold at least WriteLen
            // bytes.
            byte[] theSendData = new byte[WriteLen + 4];
            theSendData[0] = (byte)(MemPos & 0x00ff);
            theSendData[1] = (byte)(MemPos >> 8);
            theSendData[2] = (byte)(WriteLen & 0x00ff);
            theSendData[3] = (byte)(WriteLen >> 8);
            Array.ConstrainedCopy(AData, 0, theSendData, 4, WriteLen);
            _MyDeviceAGC.DoSetParameter(theSendData, ref ErrorCode);
            CRAC2400DLL.CloseChannel(theHandle);
            return ErrorCode;
        }
        
        //20131209_批量增加卡片_V3_修改
        public void MultiAddCard(byte[] inCardItems, int inItemLen, bool inDoInit, ref int sNow)
        {
            uint theHandle = 0;
            CRAC2400DLL.OpenChannel(_address, Convert.ToInt32(_addressExt), ref theHandle);
            _MyCommunicate = CRAC2400DLL.GetCommunicateTool_ByHandle(theHandle);
            _MyDeviceAGC = new CDeviceAGC(_MyCommunicate, _nodeid, null);
            // The optional DoInit call runs before any card packet is sent.
            if (inDoInit)
                _MyDeviceAGC.DoInit(1, ref sNow);
            int ItemLen = inItemLen;
            // Each packet holds as many whole items as fit in 512 bytes. For ItemLen 20 that is 25
            // items, or 500 bytes, per packet. ItemLen 0 throws DivideByZeroException, and ItemLen
            // above 512 makes the packet length 0, so the next division throws.
            int subpackageCount = 512 / ItemLen;
            int oneSubpackageLen = subpackageCount * ItemLen;
            int subpackageTime = inCardItems.Length / oneSubpackageLen;
            byte[] subpackageArray = new byte[oneSubpackageLen + 1];


            //开始设置进度信息
            _ProgessMax = subpackageTime;
            for (int j = 0; j < subpackageTime; j++)
            {
                Array.ConstrainedCopy(inCardItems, j * oneSubpackageLen, subpackageArray, 1, oneSubpackageLen);
                // Byte 0 of every packet is the item count and the items follow from byte 1.
                subpackageArray[0] = (byte)(subpackageCount);
                _MyDeviceAGC.DoMultiAddCard(subpackageArray, ref sNow);
                _ProgessValue++;
                // The code waits 10 ms between full packets; nothing is waited after the last one.
                Thread.Sleep(10);
            }

            //发送最后一包数据
            int firstLen = inCardItems.Length % oneSubpackageLen;
            if (firstLen > 0)
            {
                Array.Resize(ref subpackageArray, firstLen + 1);
                subpackageArray[0] = (byte)(firstLen / inItemLen);
                Array.ConstrainedCopy(inCardItems, inCardItems.Length - firstLen, subpackageArray, 1, firstLen);
                _MyDeviceAGC.DoMultiAddCard(subpackageArray, ref sNow);
                _ProgessValue++;
            }
            CRAC2400DLL.CloseChannel(theHandle);
        }

        //20131209_删除卡片_V3_修改
        public void DeleteCard(List<string> inCardNum ,int SystemParam)
        {
            uint theHandle = 0;
            CRAC2400DLL.OpenChannel(_address, Convert.ToInt32(_addressExt), ref theHandle);
            // The try/finally closes the channel even when converting a card number throws.
            try
            {
            _MyCommunicate = CRAC2400DLL.GetCommunicateTool_ByHandle(theHandle);
            _MyDeviceAGC = new CDeviceAGC(_MyCommunicate, _nodeid, null);
            int _ErrorCode = 0;
            // Bit 0x80 of SystemParam selects digit-pair encoding, and the low 6 bits give the
            // card length in bytes. For example, 0x88 means digit pairs and 8 bytes.
            int ISN16 = SystemParam & 0x80;
            int CardLen = SystemParam & 0x3F;
            byte[] theAuthorise = new byte[CardLen];
            byte[] sourceCardTemp = new byte[CardLen];
            string tempString = null;
            foreach (string sourceCard in inCardNum)
            {
                // Clearing the buffer pads shorter card numbers with zero bytes.
                Array.Clear(sourceCardTemp,0, CardLen);
                if (ISN16 == 0)
                {
                    // In text mode each character becomes one ASCII byte. A card string longer
                    // than CardLen throws because the buffer has no room.
                    System.Text.Encoding.ASCII.GetBytes(sourceCard, 0, sourceCard.Length, sourceCardTemp, 0);
                    Array.ConstrainedCopy(sourceCardTemp, 0, theAuthorise, 0, CardLen);
                }
                else
                {
                    tempString = sourceCard;
                    // An odd-length number gets a trailing '0' before it is split into pairs.
                    if (sourceCard.Length % 2 == 1)
                    {
                        tempString = sourceCard + "0";
                    }
                    // Pairs beyond CardLen are dropped.
                    int tempLen = (byte)(tempString.Length / 2);
                    if (tempLen > CardLen)
                    {
                        tempLen = CardLen ;
                    }
                    for (int j = 0; j < tempLen; j++)
                    {
                        // Each pair is parsed as a decimal number, not as BCD. "123" becomes
                        // "1230" and then bytes 12 and 30. A non-digit pair throws
                        // FormatException.
                        sourceCardTemp[j] = Convert.ToByte(tempString.Substring(j * 2, 2), 10);
                    }
                    Array.ConstrainedCopy(sourceCardTemp, 0, theAuthorise, 0, CardLen);
                }
                // Each card is deleted in its own request. The error code is overwritten each time
                // and not returned.
                _MyDeviceAGC.DoSingleDeleteCard(theAuthorise, ref _ErrorCode);
            }
            }
            finally
            {
                CRAC2400DLL.CloseChannel(theHandle);
            }
        }

        //20131203_修改
        public int DoSetMifareCardData(byte[] inData, int inReaderID)
        {
            uint theHandle = 0;
            CRAC2400DLL.OpenChannel(_address, Convert.ToInt32(_addressExt), ref theHandle);
            _MyCommunicate = CRAC2400DLL.GetCommunicateTool_ByHandle(theHandle);
            _MyDeviceAGC = new CDeviceAGC(_MyCommunicate, _nodeid, null);

            // Writes 10 bytes from inData into table 0x36 of the reader given by inReaderID. A
            // reader id above 32767 makes Convert.ToInt16 throw, and inData needs at least 10
            // bytes.
            TDeviceRWTable DeviceWTable = new TDeviceRWTable();
            DeviceWTable.Device_ID = Convert.ToInt16(inReaderID);
            DeviceWTable.Device_Time_Out = 3000;
            DeviceWTable.WTable = 0x36;
            DeviceWTable.Data_Len = 10;
            Array.ConstrainedCopy(inData, 0, DeviceWTable.WTable_Data, 0, 10);
            int ErrorCode = 0;
            // DeviceWriteTable runs on the channel opened just above.
            int retValue = DeviceWriteTable(DeviceWTable, ref ErrorCode);            
            CRAC2400DLL.CloseChannel(theHandle);
            if (retValue > 0) return ErrorCode;
            else return retValue;
        }
        //设置防被盗活化属性
        public int DoSetAntiActivate(int inMode)
        {
            uint theHandle = 0;
            int _ErrorCode = 0;
            CRAC2400DLL.OpenChannel(_address, Convert.ToInt32(_addressExt), ref theHandle);
            _MyCommunicate = CRAC2400DLL.GetCommunicateTool_ByHandle(theHandle);
            _MyDeviceAGC = new CDeviceAGC(_MyCommunicate, _nodeid, null);

            bool RetBool = _MyDeviceAGC.DoSetAntiActivate(inMode, ref _ErrorCode);
            CRAC2400DLL.CloseChannel(theHandle);
            // Returns 0 on success, otherwise the device error code.
            if (RetBool == true) return 0;
            else return _ErrorCode;
        }
        #endregion

        //设备系统参数获取
        /// <summary>
        /// 获取设备系统参数
        /// </summary>
        /// <param name="RecData">返回设备的系统参数</param>
        /// <param name="ErrorCode">通讯返回码</param>
        /// <returns>返回值大于0表示获取成功</returns>
        public int GetSystemParam(ref byte[] RecData, ref int ErrorCode)
        {
            // Returns 1 or -1. The caller's ErrorCode is handed through as the second ref
            // argument, and the first one is discarded.
            uint theHandle = 0;
            CRAC2400DLL.OpenChannel(_address, Convert.ToInt32(_addressExt), ref theHandle);
            _MyCommunicate = CRAC2400DLL.GetCommunicateTool_ByHandle(theHandle);
            _MyDeviceAGC = new CDeviceAGC(_MyCommunicate, _nodeid, null);
            int _ErrorCode = 0;            
            bool bTemp = _MyDeviceAGC.DoGetSystemParameter(RecData, ref _ErrorCode, ref ErrorCode);
            CRAC2400DLL.CloseChannel(theHandle);
            return bTemp == true ? 1 : -1;        
        }        

        //获取数据区块
        //MemPos:数据地址编号
        /// <summary>
        /// 获取表格
        /// </summary>
        /// <param name="MemPos">表格编号</param>
        /// <param name="ReadLen">读取长度</param>
        /// <param name="RecData">返回数据</param>
        /// <param name="ErrorCode">通讯返回码</param>
        /// <returns>返回读取长度，大于0则成功</returns>
        public int GetTable(int MemPos, int ReadLen, ref byte[] RecData, ref int ErrorCode)
        {
            uint theHandle = 0;
            CRAC2400DLL.OpenChannel(_address, Convert.ToInt32(_addressExt), ref theHandle);
            _MyCommunicate = CRAC2400DLL.GetCommunicateTool_ByHandle(theHandle);
            _MyDeviceAGC = new CDeviceAGC(_MyCommunicate, _nodeid, null);
            int _ErrorCode = 0;

            // The read request is position low/high, then length low/high. The reply fills
            // RecData, so the caller must size it.
            byte[] theSendData = new byte[4];            
            theSendData[0]=(byte)(MemPos & 0x00ff);
            theSendData[1]=(byte)(MemPos >> 8);
            theSendData[2] = (byte)(ReadLen & 0x00ff);
            theSendData[3] = (byte)(ReadLen >> 8); 

            _MyDeviceAGC.DoGetTable(theSendData, RecData, ref _ErrorCode, ref ErrorCode);
            CRAC2400DLL.CloseChannel(theHandle);
            // The returned value is the first ref code from DoGetTable, not the one placed in
            // ErrorCode.
            return _ErrorCode;       
        }

        //超过512的全读取
        public int GetTableOver512(int MemPos, int ReadLen, ref byte[] RecData, ref int ErrorCode)
        {
            uint theHandle = 0;
            CRAC2400DLL.OpenChannel(_address, Convert.ToInt32(_addressExt), ref theHandle);
            _MyCommunicate = CRAC2400DLL.GetCommunicateTool_ByHandle(theHandle);
            _MyDeviceAGC = new CDeviceAGC(_MyCommunicate, _nodeid, null);
            int _ErrorCode = 0;

            // The read is split into 512-byte requests at increasing positions, always one more
            // than ReadLen/512. ReadLen 1000 reads 2 blocks, or 1024 bytes, and ReadLen 1024 reads
            // 3.
            int packetCount = ReadLen / 512;
            packetCount++;
            byte[] TempData = new byte[packetCount * 512];
            byte[] theSendData = new byte[512];
            int x = 0;
            byte[] ackData = new byte[4];
            for (int i = 0; i < packetCount; i++)
            {
                int k =x+ MemPos;
                ackData[0] = (byte)(k & 0x00ff);
                ackData[1] = (byte)(k >> 8);
                ackData[2] = 0;
                // The length bytes 00 02 ask for 0x0200, that is 512 bytes.
                ackData[3] = 0x2;

                // Every block comes back in the same buffer before being copied out. ErrorCode
                // keeps the value from the last block.
                _MyDeviceAGC.DoGetTable(ackData, theSendData, ref _ErrorCode, ref ErrorCode);
                Array.ConstrainedCopy(theSendData, 0, TempData, x, 512);
                x = x + 512;
            }

            // Only the first ReadLen bytes reach the caller. If RecData is too short, nothing is
            // copied and -999 is returned.
            if (RecData.Length >= ReadLen)
            {
                Array.ConstrainedCopy(TempData, 0, RecData, 0, ReadLen);
            }
            else
            {
                _ErrorCode = -999;
            }

            CRAC2400DLL.CloseChannel(theHandle);

            return _ErrorCode;
        }

        //获取系统参数
        public int GetOtherParam(int MemPos, int ReadLen, ref byte[] RecData, ref int ErrorCode)
        {
            uint theHandle = 0;
            CRAC2400DLL.OpenChannel(_address, Convert.ToInt32(_addressExt), ref theHandle);
            _MyCommunicate = CRAC2400DLL.GetCommunicateTool_ByHandle(theHandle);
            _MyDeviceAGC = new CDeviceAGC(_MyCommunicate, _nodeid, null);
            int _ErrorCode = 0;
            // Uses the same 4-byte position/length request as GetTable, but through the parameter
            // read command.
            byte[] theSendData = new byte[4];
            theSendData[0] = (byte)(MemPos & 0x00ff);
            theSendData[1] = (byte)(MemPos >> 8);
            theSendData[2] = (byte)(ReadLen & 0x00ff);
            theSendData[3] = (byte)(ReadLen >> 8);
            _MyDeviceAGC.DoGetParameter(theSendData, RecData, ref _ErrorCode, ref ErrorCode);
            CRAC2400DLL.CloseChannel(theHandle);
            return _ErrorCode;
        }

        /// <summary>
        /// 设置表格
        /// </summary>
        /// <param name="MemPos">表格编号</param>
        /// <param name="WriteLen">修改长度</param>
        /// <param name="AData">发送数据</param>
        /// <param name="ErrorCode">发送结果</param>
        /// <returns>返回true表示成功，false表示失败</returns>
        public bool SetTable(int MemPos, int WriteLen, byte[] AData, ref int ErrorCode)
        {
            // Uses the current _MyDeviceAGC without opening a channel. SetTimeSec, SetTimeGroup
            // and SetHoliday call it inside their own open/close pair.
            bool bTemp = false;

            byte[] theSendData = new byte[4 + 512];
            byte[] theGetData = new byte[256];

            // Full 512-byte chunks go to consecutive positions. MemPos 0x0F01 with 600 bytes sends
            // 512 bytes at 0x0F01 and then 88 bytes at 0x1101.
            int mult = WriteLen / 512;
            int x = MemPos;

            for (int i = 0; i < mult; i++)
            {
                theSendData[0] = (byte)(x & 0x00ff);
                theSendData[1] = (byte)(x >> 8);
                theSendData[2] = 0;
                // A full chunk's length field is 00 02, that is 512.
                theSendData[3] = 2;

                Array.ConstrainedCopy(AData, i * 512, theSendData, 4, 512);
     
                bTemp = _MyDeviceAGC.DoSetTable(theSendData, ref ErrorCode);
                if (bTemp == false) return bTemp;
                x = x + 512;
            }

            int theleft=WriteLen -mult * 512;

            if (theleft > 0)
            {
                // The last chunk's frame is shrunk to the header plus the leftover bytes, and its
                // real length goes into the header.
                Array.Resize(ref theSendData, 4 + theleft);

                theSendData[0] = (byte)(x & 0x00ff);
                theSendData[1] = (byte)(x >> 8);
                theSendData[2] = (byte)(theleft & 0x00ff);
                theSendData[3] = (byte)(theleft >> 8);

                Array.ConstrainedCopy(AData, mult * 512, theSendData, 4, theleft);
                
                bTemp = _MyDeviceAGC.DoSetTable(theSendData, ref ErrorCode);
            }
            // A failed chunk ends the write with false; WriteLen 0 sends nothing and returns
            // false.
            return bTemp;
        }

        // 20130913_设置定时动作_修改
        public bool SetTimeAction(string inData)
        {
            // Expects at least eight comma-separated numbers. Field 0 is an offset. Fields 1–5 are
            // single bytes written 30 apart from 0x82D3+offset, and fields 6–7 are written 30
            // apart from 0x83C3+offset. Offset 2 gives 0x82D5, 0x82F3, 0x8311, 0x832F, 0x834D,
            // then 0x83C5, 0x83E3.
            int BuffLen = 1;
            int MemPos = 0x82D3;
            byte[] DataBuff = new byte[BuffLen];
            string[] s = inData.Split(',');
            int pStart = Convert.ToInt16(s[0]);
            MemPos = MemPos + pStart;
            DataBuff[0] = Convert.ToByte(s[1]);
            int ErrorCode = 0;
            // Each write runs only if the previous one succeeded. A missing field throws once the
            // code reaches it.
            bool RetBool = SetTable(MemPos, BuffLen, DataBuff, ref ErrorCode);
            if (RetBool == true)
            {
                MemPos = MemPos + 30;
                DataBuff[0] = Convert.ToByte(s[2]);
                RetBool = SetTable(MemPos, BuffLen, DataBuff, ref ErrorCode);
                if (RetBool == true)
                {
                    MemPos = MemPos + 30;
                    DataBuff[0] = Convert.ToByte(s[3]);
                    RetBool = SetTable(MemPos, BuffLen, DataBuff, ref ErrorCode);
                    if (RetBool == true)
                    {
                        MemPos = MemPos + 30;
                        DataBuff[0] = Convert.ToByte(s[4]); 
                        RetBool = SetTable(MemPos, BuffLen, DataBuff, ref ErrorCode);
                        if (RetBool == true)
                        {
                            MemPos = MemPos + 30;
                            DataBuff[0] = Convert.ToByte(s[5]);
                            RetBool = SetTable(MemPos, BuffLen, DataBuff, ref ErrorCode);
                            if (RetBool == true)
                            {
                                MemPos = 0x83C3 + pStart;
                                DataBuff[0] = Convert.ToByte(s[6]);
                                RetBool = SetTable(MemPos, BuffLen, DataBuff, ref ErrorCode);
                                if (RetBool == true)
                                {
                                    MemPos = MemPos + 30;
                                    DataBuff[0] = Convert.ToByte(s[7]);
                                    RetBool = SetTable(MemPos, BuffLen, DataBuff, ref ErrorCode);
                                }
                            }
                        }
                    }
                }
            }
            // This runs whether the writes succeeded or not. Its error code is not returned, and
            // the result reflects only the table writes.
            _MyDeviceAGC.DoSetAntiActivate(1, ref ErrorCode);
            return RetBool;
        }

        //20130616_设置时间控制动作表_V2_修改
        public bool SetTimeAction(List<string> inList)
        {
            // Always returns false without contacting the device.
            return false;
        }

        //20130616_设置时间控制路由表_V2
        public bool SetTimeSec(List<string> inList)
        {
            // Builds an 8192-byte image at 0x60F3, filled with 0xFF so unset slots stay 0xFF.
            int BuffLen = 8*1024;
            int MemPos = 0x60F3;
            bool RetBool=false;
            byte[] DataBuff = new byte[BuffLen];
            CommMsg.FillMemory(DataBuff, DataBuff.Length, 255);
            string[] s;

            int TempDate = 0;
            int BuffPos = 0;
            foreach(string x in inList)
            {
                s = x.Split(',');
                // Field 0 picks a 32-byte slot, and every later non-empty field is "HHMM" stored
                // as two BCD bytes. "3,0830,,1730" writes 08 30 17 30 from offset 96. Empty fields
                // are skipped without leaving a gap.
                BuffPos = Convert.ToByte(s[0]) * 32;
                for (int j = 1; j < s.Length; j++)
                {
                    if (String.IsNullOrEmpty(s[j]))
                    { }
                    else
                    {
                        TempDate = CommMsg.DEC2BCD(Convert.ToInt16(s[j].Substring(0, 2)));
                        DataBuff[BuffPos] = Convert.ToByte(TempDate);
                        TempDate = CommMsg.DEC2BCD(Convert.ToInt16(s[j].Substring(2, 2)));
                        BuffPos++;
                        DataBuff[BuffPos] = Convert.ToByte(TempDate);
                        BuffPos++;
                    }
                }
            }
                
            uint theHandle = 0;
            CRAC2400DLL.OpenChannel(_address, Convert.ToInt32(_addressExt), ref theHandle);
            _MyCommunicate = CRAC2400DLL.GetCommunicateTool_ByHandle(theHandle);
            _MyDeviceAGC = new CDeviceAGC(_MyCommunicate, _nodeid, null);
            int ErrCode=0;
            // The 8192 bytes go out as 16 chunks of 512.
            RetBool = SetTable(MemPos, BuffLen, DataBuff, ref ErrCode);
            CRAC2400DLL.CloseChannel(theHandle);            return RetBool;
        }

        //20130616_设置时间控制组码表_V2
        public bool SetTimeGroup(List<string> inList)
        {
            // Builds a 1778-byte image at 0x5A01, filled with 0xFF, in 7-byte slots, which makes
            // 254 slots numbered 0–253.
            int BuffLen = 1778;
            int MemPos = 0x5A01;
            bool RetBool = false;
            byte[] DataBuff = new byte[BuffLen];
            CommMsg.FillMemory(DataBuff, DataBuff.Length, 255);
            string[] s;
            int BuffPos = 0;
        
            foreach(string x in inList)
            {
                s = x.Split(',');
                // Field 0 selects the slot and every later field is one decimal byte. "2,1,5"
                // writes 01 05 from offset 14. Slot 254 or above runs past the buffer and throws.
                BuffPos = Convert.ToByte(s[0]) * 7;
                for (int j = 1; j < s.Length; j++)
                {
                    DataBuff[BuffPos] = Convert.ToByte(s[j]);
                    BuffPos++;
                }
            }


            uint theHandle = 0;
            CRAC2400DLL.OpenChannel(_address, Convert.ToInt32(_addressExt), ref theHandle);
            _MyCommunicate = CRAC2400DLL.GetCommunicateTool_ByHandle(theHandle);
            _MyDeviceAGC = new CDeviceAGC(_MyCommunicate, _nodeid, null);

            int ErrorCode = 0;
            RetBool = SetTable(MemPos, BuffLen, DataBuff, ref ErrorCode);
            CRAC2400DLL.CloseChannel(theHandle);
            return RetBool;        
        }

        //20130616_设置时间控制时段表_V2
        public bool SetHoliday(List<string> inList)
        {
            // The first image is 600 bytes at 0x0F01: two groups of 300 bytes chosen by field 0,
            // each holding 100 records of 3 bytes chosen by field 1.
            int InternalLen = 600;           
            int MemPos = 0x0F01;
            bool RetBool =false;
            byte[] DataBuff = new byte[InternalLen];
            CommMsg.FillMemory(DataBuff, DataBuff.Length, 255);
            string[] s;
            int BuffPos = 0;

            foreach(string x in inList)
            {
                s = x.Split(',');
                // The first two record bytes are BCD and the third is raw. "1,2,12,25,3" writes 12
                // 25 03 from offset 306.
                BuffPos = Convert.ToByte(s[0]) * 300 + Convert.ToByte(s[1]) * 3;
                DataBuff[BuffPos] = Convert.ToByte( CommMsg.DEC2BCD(Convert.ToInt16(s[2])));
                BuffPos++;
                DataBuff[BuffPos] = Convert.ToByte(CommMsg.DEC2BCD(Convert.ToInt16(s[3])));
                BuffPos++;
                DataBuff[BuffPos] = Convert.ToByte(s[4]);
            }

            uint theHandle = 0;
            CRAC2400DLL.OpenChannel(_address, Convert.ToInt32(_addressExt), ref theHandle);
            _MyCommunicate = CRAC2400DLL.GetCommunicateTool_ByHandle(theHandle);
            _MyDeviceAGC = new CDeviceAGC(_MyCommunicate, _nodeid, null);
            // The longer 8-second timeout covers the two multi-chunk writes on this channel.
            _MyCommunicate.Timeout = 8000;

            int ErrorCode = 0;
            RetBool = SetTable(MemPos, InternalLen, DataBuff, ref ErrorCode);


            // The second write sends 3841 bytes to position 0. Byte 0 holds the current year minus
            // 2000 in BCD, so 2024 becomes 0x24. Bytes 1–60 alternate 0 and 1, with odd positions
            // 0, and the rest are zero.
            InternalLen = 3841;
            MemPos = 0;
            Array.Resize(ref DataBuff, InternalLen);
            Array.Clear(DataBuff, 0, InternalLen);
            DataBuff[0] = (byte)CommMsg.DEC2BCD(System.DateTime.Now.Year-2000);
            for (int i = 1; i < 61; i++)
            {
                DataBuff[i] = (byte)((i % 2 == 0) ? 1 : 0);
            }

            // This replaces the first write's result, so the return value reflects only the second
            // write.
            RetBool = SetTable(MemPos, InternalLen, DataBuff, ref ErrorCode);
            CRAC2400DLL.CloseChannel(theHandle);
            return RetBool;
        }
     
        //20130618_DoSetDateTime_修改
        public void DoSetDateTime(string sDateTime)
        {
            // Sets the clock but discards the read-back time string.
            string sNow = string.Empty;
            DoSetDateTime(sDateTime, ref sNow);
        }

        //20130708_DoSetDateTime_C#_修改
        public void DoSetDateTime(string sDateTime,ref string sNow)
        {
            uint theHandle = 0;
            CRAC2400DLL.OpenChannel(_address, Convert.ToInt32(_addressExt), ref theHandle);
            _MyCommunicate = CRAC2400DLL.GetCommunicateTool_ByHandle(theHandle);
            _MyDeviceAGC = new CDeviceAGC(_MyCommunicate, _nodeid, null);
            int intValue;
            int ErrorCode = 0;
            int retLen = 0;
            // The seven bytes are year−2000, month, day, weekday, hour, minute and second, each as
            // BCD. For Friday 2024-03-15 14:05:09 that is 24 03 15 05 14 05 09.
            byte[] SendData = new byte[7];
            byte[] theGetData = new byte[1024];
            if (String.IsNullOrEmpty(sDateTime))
            {
                intValue = (int)System.DateTime.Now.DayOfWeek;
                // .NET numbers Sunday 0, so it becomes 7, giving Monday 1 through Sunday 7.
                if (intValue == 0)
                {
                    intValue = 7;
                }
                SendData[0] = (byte)CommMsg.DEC2BCD(System.DateTime.Now.Year - 2000);
                SendData[1] = (byte)CommMsg.DEC2BCD(System.DateTime.Now.Month);
                SendData[2] = (byte)CommMsg.DEC2BCD(System.DateTime.Now.Day);
                SendData[3] = (byte)CommMsg.DEC2BCD(intValue);
                SendData[4] = (byte)CommMsg.DEC2BCD(System.DateTime.Now.Hour);
                SendData[5] = (byte)CommMsg.DEC2BCD(System.DateTime.Now.Minute);
                SendData[6] =(byte)CommMsg.DEC2BCD(System.DateTime.Now.Second);
            }
            else
            {
                // Only the first 14 characters are parsed, exactly as yyyyMMddHHmmss. A shorter or
                // non-matching string throws.
                DateTime theDateTime = System.DateTime.ParseExact(sDateTime.Substring(0, 14), "yyyyMMddHHmmss", System.Threading.Thread.CurrentThread.CurrentCulture);
                intValue = (int)theDateTime.DayOfWeek;
                if (intValue == 0)
                {
                    intValue = 7;
                }
                SendData[0]=(byte)CommMsg.DEC2BCD(theDateTime.Year - 2000);
                SendData[1]=(byte)CommMsg.DEC2BCD(theDateTime.Month);
                SendData[2] = (byte)CommMsg.DEC2BCD(theDateTime.Day);
                SendData[3] = (byte)CommMsg.DEC2BCD(intValue);
                SendData[4] = (byte)CommMsg.DEC2BCD(theDateTime.Hour);
                SendData[5] = (byte)CommMsg.DEC2BCD(theDateTime.Minute);
                SendData[6] = (byte)CommMsg.DEC2BCD(theDateTime.Second);
            }

            string StringTime;
            if (_MyDeviceAGC.DoSetDateTime(SendData, ref ErrorCode))
            {
                // The clock is read back only after a successful set, and each BCD byte is
                // converted to decimal in place.
                if (_MyDeviceAGC.DoGetDateTime(theGetData, ref retLen, ref ErrorCode))
                {

                     theGetData[0]=(byte) CommMsg.BCD2DEC(theGetData[0]);
                    theGetData[1]=(byte) CommMsg.BCD2DEC(theGetData[1]);
                     theGetData[2]=(byte) CommMsg.BCD2DEC(theGetData[2]);
                     theGetData[3] = (byte)CommMsg.BCD2DEC(theGetData[3]);
                     theGetData[4] = (byte)CommMsg.BCD2DEC(theGetData[4]);
                     theGetData[5] = (byte)CommMsg.BCD2DEC(theGetData[5]);
                     theGetData[6] = (byte)CommMsg.BCD2DEC(theGetData[6]);
                    intValue = theGetData[0] + 2000;
                    // Produces "yyyy MM dd HH:mm:ss" without the weekday, e.g. "2024 03 15
                    // 14:05:09". sNow stays unchanged if either request fails.
                    StringTime = intValue.ToString("d4") + " " + theGetData[1].ToString("D2") + " " + theGetData[2].ToString("D2") + " " + theGetData[4].ToString("D2") + ":" + theGetData[5].ToString("D2") + ":" + theGetData[6].ToString("D2");
                    sNow = StringTime;
                }
                else
                { }
            }
            CRAC2400DLL.CloseChannel(theHandle);
        }
    }
}
