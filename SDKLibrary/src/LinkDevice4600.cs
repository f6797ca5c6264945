/*
 * Sends configuration and control commands to a device and reads back its data. Most public
 * methods follow one cycle: open a channel with CRAC2400DLL.OpenChannel using Address and
 * AddressExt, fetch the ICommunicate tool for the handle, wrap it in a new CDeviceAGC with Nodeid,
 * run one or more commands, and close the handle. Both of those objects are stored in shared
 * fields on every call. SetTable, DeviceWriteTable and SetTimeAction open no channel and use
 * whatever _MyDeviceAGC holds, so they only work inside or after a method that has opened one.
 * Multi-byte positions and lengths go out low byte first, and clock values go through
 * CommMsg.DEC2BCD before being sent.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SDKLibrary.CommunicateTools;
using CommLibrary;

namespace SDKLibrary
{
    //4600产品通讯组件类
    public class LinkDevice4600
    {
        /// <summary>
        /// Holds the tool fetched for the most recently opened handle and stays set after
        /// CloseChannel. Each method that opens a channel replaces it.
        /// </summary>
        private ICommunicate _MyCommunicate = null;
        public ICommunicate MyCommunicate
        {
            get { return _MyCommunicate; }
            set { _MyCommunicate = value; }
        }

        /// <summary>
        /// Replaced on every channel open. SetTable, DeviceWriteTable and SetTimeAction read it as
        /// it stands, so it must already wrap an open channel when they run.
        /// </summary>
        private IDeviceAGC _MyDeviceAGC = null;
        public IDeviceAGC MyDeviceAGC
        {
            get { return _MyDeviceAGC; }
            set { _MyDeviceAGC = value; }
        }

        /// <summary>
        /// Set to 3000 or 35000 before being copied into _MyCommunicate.Timeout. Only GetVersion,
        /// PingDevice, GetConnectDevice and DoSetPollingId apply it; the other methods leave the
        /// tool's timeout as it is.
        /// </summary>
        private int _Timeout = 3000;
        /// <summary>
        /// Passed to OpenChannel. PingDevice treats any address containing "COM", in any letter
        /// case, as reachable without contacting the device.
        /// </summary>
        private string _address = null;
        /// <summary>
        /// Parsed with Convert.ToInt32 on every channel open, so it must be numeric text. A null
        /// value converts to 0.
        /// </summary>
        private string _addressExt = null;
        /// <summary>
        /// Passed to every CDeviceAGC that this class creates.
        /// </summary>
        private int _nodeid = 0;

        public string Address
        {
            get { return _address; }
            set { _address = value; }
        }
        //IP通讯端口
        public string AddressExt
        {
            get { return _addressExt; }
            set { _addressExt = value; }
        }
        public int Nodeid
        {
            get { return _nodeid; }
            set { _nodeid = value; }
        }


        public LinkDevice4600()
        {

        }


        /// <summary>
        /// Stores the channel address, its numeric extension and the node id. No channel is opened
        /// until a method needs one.
        /// </summary>
        public LinkDevice4600(string inAddress,string inAddressExt,int inNodeid)
        {
            _address = inAddress;
            _addressExt = inAddressExt;
            _nodeid = inNodeid;
        }       

        //写表数据
        public int DeviceWriteTable(TDeviceRWTable DeviceWTable,ref int ErrorCode)
        {
            // Packs the table into a frame of 7 header bytes followed by the data: bytes 0-1 hold
            // Device_ID and bytes 2-3 hold Device_Time_Out, both low byte first; byte 4 holds the
            // table type and bytes 5-6 hold Data_Len. For example, Data_Len 10 gives a 17-byte
            // frame. The frame goes to DoSetSlaveDevice on the current _MyDeviceAGC, and the error
            // code from that call is both returned and written to ErrorCode.
            int nRtn = 0;

            byte[] WTableData = new byte[256];
            byte[] RecData = new byte[256];  
            WTableData[0] = (byte)(DeviceWTable.Device_ID & 0xFF);
            WTableData[1] = (byte)(DeviceWTable.Device_ID >> 8);
            //数据发送超时时间
            WTableData[2] = (byte)(DeviceWTable.Device_Time_Out & 0xFF);
            WTableData[3] = (byte)(DeviceWTable.Device_Time_Out >>  8);
            //表类型
            WTableData[4] = DeviceWTable.WTable;
            WTableData[5] = (byte)(DeviceWTable.Data_Len & 0xFF);
            WTableData[6] = (byte)(DeviceWTable.Data_Len >> 8);
            // The data starts at offset 7 of a 256-byte buffer, so Data_Len above 249 makes
            // ConstrainedCopy throw.
            Array.ConstrainedCopy(DeviceWTable.WTable_Data, 0, WTableData, 7, DeviceWTable.Data_Len);
            // Trims the frame to exactly header plus data, so the length the device sees matches
            // the Data_Len field.
            Array.Resize(ref WTableData, 7 + DeviceWTable.Data_Len);            
            _MyDeviceAGC.DoSetSlaveDevice(WTableData, ref nRtn);
            ErrorCode = nRtn;
            return nRtn;
        }
        
        /// <summary>
        /// 获取 4600主机 的版本状态信息
        /// </summary>
        /// <returns></returns>
        public int GetVersion(ref int ErrorCode)
        {
             // Opens its own channel with a 3000 ms timeout. It returns -1004 when no tool exists
             // for the handle. Otherwise it returns the code produced by DoGetVersion, whether or
             // not the version could be shown.
             _Timeout = 3000;
             uint nHandle = 0;
             CRAC2400DLL.OpenChannel(_address, Convert.ToInt32(_addressExt), ref nHandle);
             _MyCommunicate = CRAC2400DLL.GetCommunicateTool_ByHandle(nHandle);
             if (_MyCommunicate == null)
             {
                 CRAC2400DLL.CloseChannel(nHandle);
                 return -1004;
             }
             _MyDeviceAGC = new CDeviceAGC(_MyCommunicate, _nodeid);
             _MyCommunicate.Timeout = _Timeout;

             int ret = 0;
             int recBufferLen = 0;
             byte[] RecData = new byte[1024];
             // On success with data, the reply is parsed by RAC4600Version and shown. If the reply
             // is empty, a resource message is shown instead. Nothing is shown when DoGetVersion
             // fails.
             if (_MyDeviceAGC.DoGetVersion(RecData, ref recBufferLen, ref ret))
             {
                 if (recBufferLen > 0)
                 {
                     RAC4600Version rac4600Version = new RAC4600Version(RecData);
                     CommMsg.Myinformation(rac4600Version.toString());
                 }
                 else
                 {
                     CommMsg.Myinformation(CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_ScheduleFunction_004"));
                 }
             }

             CRAC2400DLL.CloseChannel(nHandle);
             return ret;
        }
        /// <summary>
        /// 检测设备是否在线
        /// </summary>
        /// <returns></returns>

        public bool PingDevice()
        {
            // Returns true for serial addresses without sending anything. For any other address,
            // the result is whether a version request succeeds within 3000 ms on a freshly opened
            // channel.
            bool Result = false;
            if (_address.ToUpper().IndexOf("COM") >= 0)
            {
                return true;
            }
            _Timeout = 3000;
            uint nHandle = 0;
            CRAC2400DLL.OpenChannel(_address, Convert.ToInt32(_addressExt), ref nHandle);
            _MyCommunicate = CRAC2400DLL.GetCommunicateTool_ByHandle(nHandle);
            if (_MyCommunicate == null)
            {
                return Result;
            }

            _MyDeviceAGC = new CDeviceAGC(_MyCommunicate, _nodeid);
            _MyCommunicate.Timeout = _Timeout;

            int ret = 0;
            int recBufferLen = 0;
            byte[] RecData = new byte[1024];
            Result = _MyDeviceAGC.DoGetVersion(RecData, ref recBufferLen, ref ret);
            CRAC2400DLL.CloseChannel(nHandle);
            return Result;

        }

        /// <summary>
        /// 获得设备信息
        /// </summary>
        /// <returns></returns>
        public int GetConnectDevice(byte SearchRangeStart, byte SearchRangeEnd, ref byte DeviceCount, ref byte[] RecData, ref int ErrorCode, ref List<string> stringList)
        {
            // Searches for devices with a 35000 ms timeout. The search always covers ids 0-29,
            // whatever values SearchRangeStart and SearchRangeEnd hold. The method returns the
            // device count, or 0 when the search fails. Each device found also adds an entry to
            // stringList, and the found devices are written back as the polling list.
            _Timeout = 35000;
            uint nHandle = 0;
            CRAC2400DLL.OpenChannel(_address, Convert.ToInt32(_addressExt), ref nHandle);
            _MyCommunicate = CRAC2400DLL.GetCommunicateTool_ByHandle(nHandle);
            
            _MyDeviceAGC = new CDeviceAGC(_MyCommunicate, _nodeid);
            _MyCommunicate.Timeout = _Timeout;

            int ret = 0;
            int recBufferLen = 0;
            int rtn = 0;
            //默认搜索范围为0-29
            if (_MyDeviceAGC.DoGetLiveDeviece(0, 29, RecData, ref recBufferLen, ref ret))
            {
                _Timeout = 3000;
                string sNoName = null;
                // Byte 0 of the reply is the device count. Each device then takes 3 bytes: two id
                // bytes followed by a type byte. For example, a count of 2 means bytes 1-3
                // describe the first device and bytes 4-6 the second.
                DeviceCount = RecData[0];
                rtn = DeviceCount;
                //在线设备
                byte[] PollingDevicdId = new byte[DeviceCount * 2 + 1];
                PollingDevicdId[0] = RecData[0];
                for (int i = 0; i < DeviceCount; i++)
                {
                    DataConvert.DeviceType deviceType = (DataConvert.DeviceType)(RecData[(i * 3) + 3]);
                    sNoName = "";
                    // The entry is "@", the type name, "@", then the second id byte and the first
                    // id byte, each written as at least two decimal digits. Id bytes 5 and 1
                    // therefore give "@<type>@0105".
                    stringList.Add(sNoName + "@" + deviceType.ToString() + "@" + RecData[(i * 3) + 2].ToString("D2") + RecData[(i * 3) + 1].ToString("D2"));
                    PollingDevicdId[(i * 2) + 1] = RecData[(i * 3) + 1];
                    PollingDevicdId[(i * 2) + 2] = RecData[(i * 3) + 2];
                }
                // Shortens the timeout and pauses before sending the polling list on the same
                // channel. The search timeout is not reused for this write.
                _MyCommunicate.Timeout = 1000;
                System.Threading.Thread.Sleep(500);
                SetPollingId(PollingDevicdId, ref ErrorCode);
            }
            CRAC2400DLL.CloseChannel(nHandle);
            // Sets the timeout on the tool even when the search failed, after the handle has been
            // closed.
            _MyCommunicate.Timeout = 1000;
            return rtn;
        }

        /// <summary>
        /// Sends the first count*2+1 bytes of the polling list through the current _MyDeviceAGC and
        /// reports DoSetPollingID's code both as the return value and in ErrorCode. For example, a
        /// count of 3 sends 7 bytes, and any bytes beyond that are dropped.
        /// </summary>
        private int SetPollingId(byte[] PollingDevicdId, ref int ErrorCode)
        {
            int nRtn = 0;
            byte[] CopyData = new byte[(int)PollingDevicdId[0] * 2 + 1];
            Array.ConstrainedCopy(PollingDevicdId, 0, CopyData, 0, PollingDevicdId[0] * 2 + 1);
            _MyDeviceAGC.DoSetPollingID(CopyData, ref nRtn);
            ErrorCode = nRtn;
            return nRtn;
        }
        //启动控制器 进行轮询读取
        public int DoSetPollingId(byte[] PollingDevicdId)
        {
            // Opens its own channel with a 35000 ms timeout and sends the trimmed polling list. It
            // returns 0 when DoSetPollingID succeeds; otherwise it returns the error code that
            // call produced.
            _Timeout = 35000;
            uint nHandle = 0;
            CRAC2400DLL.OpenChannel(_address, Convert.ToInt32(_addressExt), ref nHandle);
            _MyCommunicate = CRAC2400DLL.GetCommunicateTool_ByHandle(nHandle);
            
            _MyDeviceAGC = new CDeviceAGC(_MyCommunicate, _nodeid);
            _MyCommunicate.Timeout = _Timeout;

            byte[] CopyData = new byte[(int)PollingDevicdId[0] * 2 + 1];
            Array.ConstrainedCopy(PollingDevicdId, 0, CopyData, 0, PollingDevicdId[0] * 2 + 1);

            int ErrCode = 0;
            if (_MyDeviceAGC.DoSetPollingID(CopyData, ref ErrCode))
                ErrCode = 0;
            CRAC2400DLL.CloseChannel(nHandle);
            return ErrCode;
        }

        /// <summary>
        /// Writes raw parameter memory with command 0x09. The frame holds the position and length
        /// as two 16-bit values, low byte first, followed by WriteLen bytes of AData. The tool's
        /// existing timeout applies, and the return value is the ErrorCode set by DoReadWrite.
        /// </summary>
        public int SetOtherParam(int MemPos, int WriteLen, byte[] AData, ref int ErrorCode)
        {
            uint nHandle = 0;
            CRAC2400DLL.OpenChannel(_address, Convert.ToInt32(_addressExt), ref nHandle);
            _MyCommunicate = CRAC2400DLL.GetCommunicateTool_ByHandle(nHandle);
            _MyDeviceAGC = new CDeviceAGC(_MyCommunicate, _nodeid);

            // Only the low 16 bits of MemPos and WriteLen reach the device, and AData must hold at
            // least WriteLen bytes for the copy.
            byte[] WriteData = new byte[WriteLen + 4];
            WriteData[0] = (byte)(MemPos & 0xFF);
            WriteData[1] = (byte)(MemPos >> 8);
            WriteData[2] = (byte)(WriteLen & 0xFF);
            WriteData[3] = (byte)(WriteLen >> 8);
            int recBufferLen = 0;
            byte[] RecData = new byte[16];
            Array.ConstrainedCopy(AData, 0, WriteData, 4, WriteLen);
            _MyDeviceAGC.DoReadWrite(0x09, WriteData, RecData, ref recBufferLen, ref ErrorCode);
            CRAC2400DLL.CloseChannel(nHandle);
            return ErrorCode;

        }
        /// <summary>
        /// 读取表数据
        /// </summary>
        /// <param name="MemPos"></param>
        /// <param name="ReadLen"></param>
        /// <param name="RecData"></param>
        /// <param name="ErrorCode"></param>
        /// <returns></returns>
        public int GetTable(int MemPos, int ReadLen, ref byte[] RecData, ref int ErrorCode)
        {
            // Sends a 4-byte request with the position and length, low byte first. The reply goes
            // into RecData, which must be large enough for what the device returns. The method
            // returns the received length, not the error code.
            uint nHandle = 0;
            CRAC2400DLL.OpenChannel(_address, Convert.ToInt32(_addressExt), ref nHandle);
            _MyCommunicate = CRAC2400DLL.GetCommunicateTool_ByHandle(nHandle);

            _MyDeviceAGC = new CDeviceAGC(_MyCommunicate, _nodeid);
            int recBufferLen = 0;

            byte[] WriteData = new byte[4];
            WriteData[0] = (byte)(MemPos & 0xFF);
            WriteData[1] = (byte)(MemPos >> 8);
            WriteData[2] = (byte)(ReadLen & 0xFF);
            WriteData[3] = (byte)(ReadLen >> 8);
            _MyDeviceAGC.DoGetTable(WriteData, RecData, ref recBufferLen, ref ErrorCode);
            CRAC2400DLL.CloseChannel(nHandle);
            return recBufferLen;

        }



        /// <summary>
        /// Reads in fixed 512-byte blocks from consecutive positions starting at MemPos, then
        /// copies the first ReadLen bytes into RecData. If RecData is shorter than ReadLen, it
        /// returns -999 and copies nothing. Otherwise it returns the length reported for the last
        /// block.
        /// </summary>
        public int GetTableOver512(int MemPos, int ReadLen, ref byte[] RecData, ref int ErrorCode)
        {
            uint nHandle = 0;
            CRAC2400DLL.OpenChannel(_address, Convert.ToInt32(_addressExt), ref nHandle);
            _MyCommunicate = CRAC2400DLL.GetCommunicateTool_ByHandle(nHandle);

            _MyDeviceAGC = new CDeviceAGC(_MyCommunicate, _nodeid);
            int recBufferLen = 0;

            // Always reads one block more than the whole-block count. ReadLen 600 reads 2 blocks
            // (1024 bytes), and ReadLen 1024 reads 3 blocks (1536 bytes).
            int n = ReadLen / 512;
            n++;
            byte[] RecDataBuff = new byte[n * 512];

            byte[] tempBuff = new byte[512];
            int nMemlen = 0;
            byte[] WriteData = new byte[4];

            for (int i = 0; i < n; i++)
            {
                int nActMemBytePos = nMemlen + MemPos;
                WriteData[0] = (byte)(nActMemBytePos & 0xFF);
                WriteData[1] = (byte)(nActMemBytePos >> 8);
                // Bytes 0x00 and 0x02 encode a length of 512, low byte first.
                WriteData[2] = 0;
                WriteData[3] = 2;
                _MyDeviceAGC.DoGetTable(WriteData, tempBuff, ref recBufferLen, ref ErrorCode);
                // Copies a full 512 bytes per block whatever length the device reported. A short
                // reply therefore leaves earlier contents of tempBuff in that slot.
                Array.ConstrainedCopy(tempBuff, 0, RecDataBuff, nMemlen, 512);
                nMemlen += 512;

            }

            if (RecData.Length >= ReadLen)
            {
                Array.ConstrainedCopy(RecDataBuff, 0, RecData, 0, ReadLen);
            }
            else
            {
                recBufferLen = -999;
            }
            CRAC2400DLL.CloseChannel(nHandle);
            return recBufferLen;

        }

        /// <summary>
        /// 读取4600系统参数
        /// </summary>
        /// <param name="MemPos"></param>
        /// <param name="ReadLen"></param>
        /// <param name="RecData"></param>
        /// <param name="ErrorCode"></param>
        /// <returns></returns>
        public int GetOtherParam(int MemPos, int ReadLen, ref byte[] RecData, ref int ErrorCode)
        {
            // Reads parameter memory with command 0x0A, using the same 4-byte position and length
            // request as GetTable. The method returns the received length, and ErrorCode carries
            // the device code.
            uint nHandle = 0;
            CRAC2400DLL.OpenChannel(_address, Convert.ToInt32(_addressExt), ref nHandle);
            _MyCommunicate = CRAC2400DLL.GetCommunicateTool_ByHandle(nHandle);
            _MyDeviceAGC = new CDeviceAGC(_MyCommunicate, _nodeid);

            int recBufferLen = 0;

            byte[] WriteData = new byte[4];
            WriteData[0] = (byte)(MemPos & 0xFF);
            WriteData[1] = (byte)(MemPos >> 8);
            WriteData[2] = (byte)(ReadLen & 0xFF);
            WriteData[3] = (byte)(ReadLen >> 8);
            _MyDeviceAGC.DoReadWrite(0x0A, WriteData, RecData, ref recBufferLen, ref ErrorCode);

            CRAC2400DLL.CloseChannel(nHandle);
            return recBufferLen;

        }


        /// <summary>
        /// 设置4600表
        /// </summary>
        /// <param name="MemPos">表内存位置</param>
        /// <param name="WriteLen">表长度</param>
        /// <param name="AData">表数据数组</param>
        /// <param name="ErrorCode">错误码</param>
        /// <returns></returns>
        public bool SetTable(int MemPos, int WriteLen, byte[] AData, ref int ErrorCode)
        {
            // No channel is opened here, so the caller must first set _MyDeviceAGC on an open
            // channel. The result is true only if every chunk was written, and a failed chunk does
            // not stop the loop. WriteLen 0 sends nothing and returns false.
            bool rtn = false;
            // A frame is a 4-byte header followed by up to 512 bytes of data.
            byte[] WriteData = new byte[516];
            byte[] RecData = new byte[256];


            // Splits the write into full 512-byte chunks plus a remainder. For example, WriteLen
            // 1778 gives 3 chunks at MemPos, MemPos+512 and MemPos+1024, then 242 bytes at
            // MemPos+1536.
            int n = WriteLen / 512;

            int nMemByte = MemPos;  
            for (int i = 0; i < n; i++)
            {

                WriteData[0] = (byte)(nMemByte & 0xFF);
                WriteData[1] = (byte)(nMemByte >> 8);
                WriteData[2] = 0;
                WriteData[3] = 2;

                Array.ConstrainedCopy(AData, i * 512, WriteData, 4, 512);
                // The i == 0 term lets the first chunk set rtn on its own. Every later chunk ANDs
                // its result with all earlier ones.
                rtn = _MyDeviceAGC.DoSetTable(WriteData, ref ErrorCode) && (i == 0 || rtn);
                nMemByte += 512;
            }

            int left = WriteLen - n * 512;
            if (left > 0)
            {
                // Shrinks the frame so the last chunk is exactly 4+left bytes, with left in the
                // length field. For 242, the length bytes are 0xF2 and 0x00.
                Array.Resize(ref WriteData, 4 + left);
                WriteData[0] = (byte)(nMemByte & 0xFF);
                WriteData[1] = (byte)(nMemByte >> 8);
                WriteData[2] = (byte)(left & 0xFF);
                WriteData[3] = (byte)(left >> 8);

                Array.ConstrainedCopy(AData, n * 512, WriteData, 4, left);
                rtn = _MyDeviceAGC.DoSetTable(WriteData, ref ErrorCode) && (n == 0 || rtn);

            }

            return rtn;
        }

        /// <summary>
        /// 设置定时动作
        /// </summary>
        /// <param name="inData"></param>
        /// <returns></returns>
        public bool SetTimeAction(string inData)
        {
            // Parses the comma-separated text "index,v1,...,v7" and writes each value as one byte.
            // v1 to v5 go to 33491+index and then every 30 bytes after it; v6 and v7 go to
            // 33731+index and 33761+index. For index 2, the addresses are 33493, 33523, 33553,
            // 33583, 33613, 33733 and 33763. Each write runs only if the previous one succeeded.
            // No channel is opened here.
            int nLen = 1;
            int MemPos = 33491;
            byte[] WriteData = new byte[nLen];
            string[] ts= inData.Split(',');
            int index = 0;
            bool bRtn = false;
            int nRtn = 0;
            index = Convert.ToInt16(ts[0]);
            MemPos = MemPos + index;
            WriteData[0] = Convert.ToByte(ts[1]);
            bRtn= SetTable(MemPos, nLen, WriteData, ref nRtn);
            if (bRtn)
            {
                MemPos = MemPos + 30;
                WriteData[0] = Convert.ToByte(ts[2]);
                bRtn = SetTable(MemPos, nLen, WriteData, ref nRtn);
            }
            if (bRtn)
            {
                MemPos = MemPos + 30;
                WriteData[0] = Convert.ToByte(ts[3]);
                bRtn = SetTable(MemPos, nLen, WriteData, ref nRtn);
            }
            if (bRtn)
            {
                MemPos = MemPos + 30;
                WriteData[0] = Convert.ToByte(ts[4]);
                bRtn = SetTable(MemPos, nLen, WriteData, ref nRtn);
            }
            if (bRtn)
            {
                MemPos = MemPos + 30;
                WriteData[0] = Convert.ToByte(ts[5]);
                bRtn = SetTable(MemPos, nLen, WriteData, ref nRtn);
            }
            if (bRtn)
            {
                //设置声音输出类型
                MemPos = 33731 + index;
                WriteData[0] = Convert.ToByte(ts[6]);
                bRtn = SetTable(MemPos, nLen, WriteData, ref nRtn);
            }
            if (bRtn)
            {
                MemPos = MemPos + 30;
                WriteData[0] = Convert.ToByte(ts[7]);
                bRtn = SetTable(MemPos, nLen, WriteData, ref nRtn);
            }
            // Runs with mode 1 even when a write failed; only the table writes decide the return
            // value.
            _MyDeviceAGC.DoSetAntiActivate(1, ref nRtn);
            return bRtn;
        }

        public bool SetTimeAction(List<string> inList)
        {
            return false;
        }
        public bool SetTimeSec(List<string> inList)
        {
            // Builds an 8192-byte image filled with 0xFF and writes it at position 24819 as 16
            // full chunks.
            int nLen = 4096 * 2;
            int MemPos = 24819;
            bool rtn = false;
            byte[] WriteData = new byte[nLen];

            CommMsg.FillMemory(WriteData, WriteData.Length, 0xFF);

            string[] ts;
            int Min = 0;
            int ErrorCode = 0;
            int index = 0;

            foreach (string record in inList)
            {
                ts = record.Split(',');
                // Each record is "row,HHMM,HHMM,...", and each row owns 32 bytes. Row 3 therefore
                // starts at byte 96, and rows 0-255 exactly fill the image.
                index = Convert.ToByte(ts[0]) * 32;
                for (int j = 1; j < ts.Length; j++)
                {
                    // Empty fields are skipped without advancing index, so later times move up
                    // into the freed slot.
                    if (string.IsNullOrEmpty(ts[j]))
                    {
                        continue;                     
                    }
                    // The first two and the next two characters of each field are converted with
                    // CommMsg.DEC2BCD into two consecutive bytes. A row fits 16 times; a 17th runs
                    // into the next row's area.
                    Min = CommMsg.DEC2BCD(Convert .ToInt16(ts[j].Substring(0,2))); 
                    WriteData[index] = Convert.ToByte(Min);
                    Min = CommMsg.DEC2BCD(Convert.ToInt16(ts[j].Substring(2, 2)));
                    index++;
                    WriteData[index] = Convert.ToByte(Min);
                    index++;
                }
            }
            uint nHandle = 0;
            CRAC2400DLL.OpenChannel(_address, Convert.ToInt32(_addressExt), ref nHandle);
            _MyCommunicate = CRAC2400DLL.GetCommunicateTool_ByHandle(nHandle);
            _MyDeviceAGC = new CDeviceAGC(_MyCommunicate, _nodeid);

            rtn= SetTable(MemPos, nLen, WriteData, ref ErrorCode);
            CRAC2400DLL.CloseChannel(nHandle);
            return rtn;
        }

        public bool SetTimeGroup(List<string> inList)
        {
            // Builds a 1778-byte image filled with 0xFF and writes it at position 23041 as 3 full
            // chunks plus 242 bytes.
            int nLen = 1778;
            int MemPos = 23041;
            byte[] WriteData = new byte[nLen];
            bool rtn = false;

            CommMsg.FillMemory(WriteData, WriteData.Length, 0xFF);
            string[] ts;
            int ErrorCode = 0;
            int index = 0;

            foreach (string record in inList)
            {
                ts = record.Split(',');
                // Each record is "row,b1,b2,..." with 7 bytes per row, so rows 0-253 fit exactly
                // (254 × 7 = 1778). Row 254 or above, or more than 7 values in a row, runs into
                // the next row's area or past the end of the image.
                index = Convert.ToByte(ts[0]) * 7;
                for (int j = 1; j < ts.Length; j++)
                {
                   WriteData[index] = Convert.ToByte(ts[j]);
                    index++;
                }
            }
            uint nHandle = 0;
            CRAC2400DLL.OpenChannel(_address, Convert.ToInt32(_addressExt), ref nHandle);
            _MyCommunicate = CRAC2400DLL.GetCommunicateTool_ByHandle(nHandle);
            _MyDeviceAGC = new CDeviceAGC(_MyCommunicate, _nodeid);

            rtn= SetTable(MemPos, nLen, WriteData, ref ErrorCode);
            CRAC2400DLL.CloseChannel(nHandle);
            return rtn;
        }

        public bool SetHoliday(List<string> inList)
        {
            // Builds a 600-byte image filled with 0xFF, where each record "a,b,x,y,flag" fills 3
            // bytes at a*300+b*3. Values a 0-1 and b 0-99 stay inside the image.
            int nLen = 10 * 20 * 3;
            int MemPos = 3841;
            bool rtn = false;
            byte[] WriteData = new byte[nLen];
            CommMsg.FillMemory(WriteData, WriteData.Length, 0xFF);

            string[] ts;
            int ErrorCode = 0;
            int index = 0;

            foreach (string record in inList)
            {
                ts = record.Split(',');
                // Record "1,4,..." lands at byte 312. x and y are stored through CommMsg.DEC2BCD,
                // and flag is stored as a raw byte.
                index = Convert.ToByte(ts[0]) * 300 + Convert.ToByte(ts[1]) * 3;
                WriteData[index] = Convert.ToByte(CommMsg.DEC2BCD(Convert.ToInt16(ts[2])));
                index++;
                WriteData[index] = Convert.ToByte(CommMsg.DEC2BCD(Convert.ToInt16(ts[3])));
                index++;
                WriteData[index] = Convert.ToByte(ts[4]);
            }
            uint nHandle = 0;
            CRAC2400DLL.OpenChannel(_address, Convert.ToInt32(_addressExt), ref nHandle);
            _MyCommunicate = CRAC2400DLL.GetCommunicateTool_ByHandle(nHandle);
            _MyDeviceAGC = new CDeviceAGC(_MyCommunicate, _nodeid);
            // Uses a longer timeout because two table writes share this channel.
            _MyCommunicate.Timeout = 8000;

            // This result is overwritten by the second write, so the method's return value
            // reflects only the table written at position 0.
            rtn = SetTable(MemPos, nLen, WriteData, ref ErrorCode);

            //第九项 假期状态表
            nLen = 3841;
            // The second table covers positions 0-3840, ending just before the 600-byte area that
            // starts at 3841. It goes out as 7 full chunks plus 257 bytes.
            MemPos = 0;
            Array.Resize(ref WriteData, nLen);
            Array.Clear(WriteData, 0, nLen);

            // Byte 0 is the current year minus 2000, converted with CommMsg.DEC2BCD. The bytes
            // after 60 stay zero.
            WriteData[0] = (byte)CommMsg.DEC2BCD(DateTime.Now.Year - 2000);
            
             
            // Bytes 1-60 alternate: odd positions get 0 and even positions get 1, so bytes 1, 2,
            // 3, 4 hold 0, 1, 0, 1.
            for (index = 1; index < 61; index++)
            {
                WriteData[index] = (byte)((index % 2 != 0) ? 0 : 1);
            }

            rtn = SetTable(MemPos, nLen, WriteData, ref ErrorCode);  


            CRAC2400DLL.CloseChannel(nHandle);
            return rtn;
        }
        /// <summary>
        /// Same as the two-argument overload, but the time read back from the device is discarded.
        /// </summary>
        public void DoSetDateTime(String sDateTime)
        {
            String sNow = string.Empty;
            DoSetDateTime(sDateTime, ref sNow);
        }
        /// <summary>
        /// Sets the device clock from a 7-byte frame: year minus 2000, month, day, weekday, hour,
        /// minute and second, each converted with CommMsg.DEC2BCD. Empty text uses the local clock;
        /// otherwise the first 14 characters must match yyyyMMddHHmmss. After a successful set and
        /// a 500 ms pause, the clock is read back into sNow. sNow is left unchanged if either the
        /// set or the read fails.
        /// </summary>
        public void DoSetDateTime(String sDateTime,ref String sNow)
        {
            uint nHandle = 0;
            CRAC2400DLL.OpenChannel(_address, Convert.ToInt32(_addressExt), ref nHandle);
            _MyCommunicate = CRAC2400DLL.GetCommunicateTool_ByHandle(nHandle);
            _MyDeviceAGC = new CDeviceAGC(_MyCommunicate,_nodeid);

            int nWeek;
            int nRtn = 0;
            int ErrorCode = 0;
            byte[] DataTime = new byte[7];
            byte[] RecData = new byte[1024]; 
            System.DateTime iDateTime;

            if(string.IsNullOrEmpty(sDateTime))
            {
                nWeek = (int)System.DateTime.Now.DayOfWeek;
                // DayOfWeek counts Sunday as 0, but the device frame uses 1-7 with Sunday as 7.
                if(nWeek==0)
                {
                    nWeek = 7;
                }
                DataTime[0] = (byte)(CommMsg.DEC2BCD(System.DateTime.Now.Year - 2000));
                DataTime[1] = (byte)(CommMsg.DEC2BCD(System.DateTime.Now.Month));
                DataTime[2] = (byte)(CommMsg.DEC2BCD(System.DateTime.Now.Day));
                DataTime[3] = (byte)(CommMsg.DEC2BCD(nWeek));
                DataTime[4] = (byte)(CommMsg.DEC2BCD(System.DateTime.Now.Hour));
                DataTime[5] = (byte)(CommMsg.DEC2BCD(System.DateTime.Now.Minute));
                DataTime[6] = (byte)(CommMsg.DEC2BCD(System.DateTime.Now.Second));
            }
            else
            {
                // Text shorter than 14 characters, or text that doesn't match the pattern, throws
                // before any command is sent.
                iDateTime = DateTime.ParseExact(sDateTime.Substring(0, 14), "yyyyMMddHHmmss", System.Threading.Thread.CurrentThread.CurrentCulture);
                nWeek = (int)iDateTime.DayOfWeek;
                if (nWeek == 0)
                {
                    nWeek = 7;
                }
                DataTime[0] = (byte)(CommMsg.DEC2BCD(iDateTime.Year - 2000));
                DataTime[1] = (byte)(CommMsg.DEC2BCD(iDateTime.Month));
                DataTime[2] = (byte)(CommMsg.DEC2BCD(iDateTime.Day));
                DataTime[3] = (byte)(CommMsg.DEC2BCD(nWeek));
                DataTime[4] = (byte)(CommMsg.DEC2BCD(iDateTime.Hour));
                DataTime[5] = (byte)(CommMsg.DEC2BCD(iDateTime.Minute));
                DataTime[6] = (byte)(CommMsg.DEC2BCD(iDateTime.Second));
                
            }

              
            string sYear;
            if (_MyDeviceAGC.DoSetDateTime(DataTime, ref nRtn))
            {
                System.Threading.Thread.Sleep(500);
                if (_MyDeviceAGC.DoGetDateTime(RecData, ref ErrorCode, ref nRtn))
                {
                    // The returned bytes are converted back with CommMsg.BCD2DEC in the same order
                    // as the set frame.
                    RecData[0] = (byte)CommMsg.BCD2DEC((int)RecData[0]);
                    RecData[1] = (byte)CommMsg.BCD2DEC((int)RecData[1]);
                    RecData[2] = (byte)CommMsg.BCD2DEC((int)RecData[2]);
                    RecData[3] = (byte)CommMsg.BCD2DEC((int)RecData[3]);
                    RecData[4] = (byte)CommMsg.BCD2DEC((int)RecData[4]);
                    RecData[5] = (byte)CommMsg.BCD2DEC((int)RecData[5]);
                    RecData[6] = (byte)CommMsg.BCD2DEC((int)RecData[6]);


                    nRtn= RecData[0] + 2000;
                    sYear = nRtn.ToString("d4");
                    // Builds "yyyy/MM/dd HH:mm:ss" and leaves out byte 3, the weekday.
                    sNow = sYear +
                        "/" + RecData[1].ToString("D2") +
                        "/" + RecData[2].ToString("D2") +
                        " " + RecData[4].ToString("D2") +
                        ":" + RecData[5].ToString("D2") +
                        ":" + RecData[6].ToString("D2");
                }
            }


            CRAC2400DLL.CloseChannel(nHandle);
        }



         /// <summary>
         /// Static, so the values are shared by every instance. MultiAddCard sets the maximum to
         /// the number of full batches and only ever increments the value.
         /// </summary>
         private static int _ProgessMax = 0;
         private static int _ProgessValue = 0;

        /// <summary>
        /// Sends fixed-size card records in batches that fit in 512 bytes. Each frame is one count
        /// byte followed by that many records. inItemLen must be 1-512; 0 or anything larger than
        /// 512 causes a division by zero. With inDoInit set, DoInit(1) runs before any records are
        /// sent. sNow receives the code from the last device call.
        /// </summary>
        public void MultiAddCard(byte[] inCardItems, int inItemLen, bool inDoInit, ref int sNow)
        {
            uint nHandle = 0;
            CRAC2400DLL.OpenChannel(_address, Convert.ToInt32(_addressExt), ref nHandle);
            _MyCommunicate = CRAC2400DLL.GetCommunicateTool_ByHandle(nHandle);
            _MyDeviceAGC = new CDeviceAGC(_MyCommunicate, _nodeid);
            if(inDoInit) _MyDeviceAGC.DoInit(1, ref sNow);           

            int ItemNum = inItemLen;
            // For example, 20-byte records give 25 records per frame (500 bytes). A 1240-byte
            // input then gives 2 full frames and a final frame of 240 bytes holding 12 records.
            int MaxItems = 512 / ItemNum;

            int MaxBuff = MaxItems * ItemNum;
            int Count = inCardItems.Length / MaxBuff;
            byte[] PostData = new byte[MaxBuff + 1];
            //开始写入数据
            _ProgessMax = Count;
            for (int i = 0; i < Count; i++)
            {
                Array.ConstrainedCopy(inCardItems, i * MaxBuff, PostData, 1, MaxBuff);
                PostData[0] = (byte)(MaxItems);
                _MyDeviceAGC.DoMultiAddCard(PostData, ref sNow);

                _ProgessValue ++;
                System.Threading.Thread.Sleep(10);//大批量修改卡时通讯速度要快一些
            }

            int size = inCardItems.Length % MaxBuff;
            if (size > 0)
            {
                Array.Resize(ref PostData, size + 1);
                // The count is the remainder divided by the record size, rounded down, so trailing
                // bytes of a partial record are sent but not counted.
                PostData[0] = (byte)(size / inItemLen);
                Array.ConstrainedCopy(inCardItems, inCardItems.Length - size, PostData, 1, size);
                _MyDeviceAGC.DoMultiAddCard(PostData, ref sNow);
                
                 _ProgessValue++;
            }
            CRAC2400DLL.CloseChannel(nHandle);
        }

        //删除卡
        public void DeleteCard(List<string> inCardNum, int SystemParam)
        {
            // Deletes cards one command at a time on a single channel. The finally block closes
            // the handle even if encoding or a device call throws.
            uint nHandle = 0;
            CRAC2400DLL.OpenChannel(_address, Convert.ToInt32(_addressExt), ref nHandle);
            try
            {
            _MyCommunicate = CRAC2400DLL.GetCommunicateTool_ByHandle(nHandle);
            _MyDeviceAGC = new CDeviceAGC(_MyCommunicate, _nodeid);

            int len = 0;
            // Bit 0x80 chooses between text and paired-digit encoding. The low 6 bits give the
            // card field length, which ranges from 0 to 63.
            int sType = SystemParam & 0x80;
            int CardLen = SystemParam & 0x3F;
            byte[] PostData = new byte[CardLen];
            byte[] tempBuff = new byte[CardLen];
            string nCardNum = null;
            foreach (var zdbs in inCardNum)
            {
                Array.Clear(tempBuff, 0, CardLen);
                if (sType == 0)
                {
                    // In text mode, each card string is copied as ASCII into a zeroed field. A
                    // string longer than the field length makes GetBytes throw.
                    Encoding.ASCII.GetBytes(zdbs, 0, zdbs.Length, tempBuff, 0);
                    Array.ConstrainedCopy(tempBuff, 0, PostData, 0, CardLen);
                }
                else
                {
                    nCardNum = zdbs;
                    // Odd-length numbers get a trailing "0", and each pair of decimal digits
                    // becomes one byte. For example, "12345" becomes "123450", which gives bytes
                    // 12, 34 and 50. Pairs beyond the field length are dropped, and any non-digit
                    // character throws.
                    if (zdbs.Length % 2 == 1)
                    {
                        nCardNum = zdbs + "0";
                    }
                    len = (byte)(nCardNum.Length / 2);
                    if (len > CardLen) len = CardLen;
                    for (int i = 0; i < len; i++)
                    {
                        tempBuff[i] = Convert.ToByte(nCardNum.Substring(i * 2, 2), 10);
                    }
                    Array.ConstrainedCopy(tempBuff, 0, PostData, 0, CardLen);
                }
                _MyDeviceAGC.DoSingleDeleteCard(PostData, ref len);
            }
            }
            finally
            {
                CRAC2400DLL.CloseChannel(nHandle);
            }
        }
        /// <summary>
        /// 设置Mifare卡数据信息
        /// </summary>
        /// <param name="inData">数据</param>
        /// <param name="inReaderID">读头ID</param>
        /// <returns></returns>
        public int DoSetMifareCardData(byte[] inData,int inReaderID)
        {
            // Writes 10 bytes from inData into table 0x36 of reader inReaderID through
            // DeviceWriteTable, with 3000 in the frame's timeout field. inData must hold at least
            // 10 bytes. DeviceWriteTable returns the same code it writes to ErrorCode, so either
            // branch of the final check returns that code.
            uint nHandle = 0;
            CRAC2400DLL.OpenChannel(_address, Convert.ToInt32(_addressExt), ref nHandle);
            _MyCommunicate = CRAC2400DLL.GetCommunicateTool_ByHandle(nHandle);
            _MyDeviceAGC = new CDeviceAGC(_MyCommunicate, _nodeid);
            //设置读头Mifare卡内容块
            TDeviceRWTable DeviceWTable = new TDeviceRWTable();
            DeviceWTable.Device_ID = Convert.ToInt16(inReaderID);
            DeviceWTable.Device_Time_Out = 3000;//超时时间
            DeviceWTable.WTable = (byte)(0x36);
            DeviceWTable.Data_Len = 10;
            Array.ConstrainedCopy(inData, 0, DeviceWTable.WTable_Data, 0, 10);
            int ErrorCode = 0;
            int ret = DeviceWriteTable(DeviceWTable, ref ErrorCode);
            CRAC2400DLL.CloseChannel(nHandle);
            if (ret > 0) return ErrorCode;
            return ret;

        }
        /// <summary>
        /// Returns 0 when DoSetAntiActivate succeeds; otherwise it returns the code that call set.
        /// </summary>
        public int DoSetAntiActivate(int inMode)
        {
            uint nHandle = 0;
            int nRtn = 0;
            CRAC2400DLL.OpenChannel(_address, Convert.ToInt32(_addressExt), ref nHandle);
            _MyCommunicate = CRAC2400DLL.GetCommunicateTool_ByHandle(nHandle);
            _MyDeviceAGC = new CDeviceAGC(_MyCommunicate, _nodeid);
            bool DWTable= _MyDeviceAGC.DoSetAntiActivate(inMode, ref nRtn);
            CRAC2400DLL.CloseChannel(nHandle);
            if (DWTable) return 0;
            return nRtn;
        }

        //设置读头灵敏度
        public int DoSetRSSIData(byte[] inData, int inReaderID)
        {
            //设置读头Mifare卡RSSI值
            uint nHandle = 0;
            // Opens its own channel and writes 2 bytes from inData into table 0x47 of the given
            // reader through DeviceWriteTable. It returns the code that DeviceWriteTable produces,
            // and inData must hold at least 2 bytes.
            CRAC2400DLL.OpenChannel(_address, Convert.ToInt32(_addressExt), ref nHandle);
            _MyCommunicate = CRAC2400DLL.GetCommunicateTool_ByHandle(nHandle);
            _MyDeviceAGC = new CDeviceAGC(_MyCommunicate, _nodeid);

            TDeviceRWTable DeviceWTable = new TDeviceRWTable();
            DeviceWTable.Device_ID = Convert.ToInt16(inReaderID);
            DeviceWTable.Device_Time_Out = 3000;
            DeviceWTable.WTable = (byte)(0x47); //0x47外读头RSSI值
            DeviceWTable.Data_Len = 2;
            Array.ConstrainedCopy(inData, 0, DeviceWTable.WTable_Data, 0, 2);
            int ErrorCode = 0;
            int ret = DeviceWriteTable(DeviceWTable, ref ErrorCode);
            CRAC2400DLL.CloseChannel(nHandle);
            if (ret > 0) return ErrorCode;
            return ret;

        }
    }
}
