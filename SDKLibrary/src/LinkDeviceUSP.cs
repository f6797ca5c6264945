/*
 * Drives a device reached through CRAC2400DLL channels. Most public operations follow one
 * sequence: open a channel from Address and AddressExt, look up the ICommunicate for the returned
 * handle, build a new CDeviceAGC for Nodeid, run one or more device commands, then close the
 * channel. The communicator and CDeviceAGC go into the MyCommunicate and MyDeviceAGC fields and
 * are replaced on each such call, so calls on one instance share them. DeviceWriteTable, SetTable
 * and SetTimeAction(string) open no channel and use whatever MyDeviceAGC holds at that moment. The
 * schedule writers turn comma-separated strings into 0xFF-filled byte images and pass them to
 * SetTable, which sends them in 512-byte chunks.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using CommLibrary;
using SDKLibrary.CommunicateTools;

namespace SDKLibrary
{
    public class LinkDeviceUSP
    {
        /// <summary>
        /// Timeout in milliseconds copied onto the communicator by some methods. GetVersion and
        /// PingDevice set it to 3000, and GetConnectDevice and DoSetPollingId set it to 35000
        /// before applying it.
        /// </summary>
        int _Timeout = 3000;
        private ICommunicate _MyCommunicate;
        private IDeviceAGC _MyDeviceAGC;

        public ICommunicate MyCommunicate
        {
            get { return _MyCommunicate; }
            set { _MyCommunicate = value; }
        }

        public IDeviceAGC MyDeviceAGC
        {
            get { return _MyDeviceAGC; }
            set { _MyDeviceAGC = value; }
        }

        /// <summary>
        /// Channel address passed to CRAC2400DLL.OpenChannel. PingDevice upper-cases it and
        /// searches it for "COM", so it must be non-null there.
        /// </summary>
        string _address = null;

        public string Address
        {
            get { return _address; }
            set { _address = value; }
        }

        /// <summary>
        /// Second OpenChannel argument, converted with Convert.ToInt32 on every channel open. A
        /// null value converts to 0, and non-numeric text throws FormatException.
        /// </summary>
        string _addressExt = null;

        public string AddressExt
        {
            get { return _addressExt; }
            set { _addressExt = value; }
        }

        /// <summary>
        /// Node id given to each CDeviceAGC this class creates.
        /// </summary>
        int _nodeid = 0;

        public int Nodeid
        {
            get { return _nodeid; }
            set { _nodeid = value; }
        }

        public LinkDeviceUSP()
        {
        }
        public LinkDeviceUSP(string inAddress, string inAddressExt, int inNodeid)
        {
        }

        /// <summary>
        /// Uses the current _MyDeviceAGC and opens no channel, so a caller must create it first, as
        /// DoSetMifareCardData does. The packet is Device_ID (2 bytes, low first), Device_Time_Out
        /// (2 bytes), the table byte, Data_Len (2 bytes), then Data_Len data bytes. The buffer is
        /// trimmed to 7 + Data_Len, so Data_Len 10 sends 17 bytes. The device result is both
        /// returned and stored in ErrorCode.
        /// </summary>
        public int DeviceWriteTable(TDeviceRWTable DeviceWTable, ref int ErrorCode)
        {
            
            int result = 0;

            byte[] sBuff = new byte[256];	// Contain necessary data to send to the Device
            byte[] bytRead = new byte[256];		// Receive buffer

            sBuff[0] = (byte)(DeviceWTable.Device_ID & 0xFF);
            sBuff[1] = (byte)(DeviceWTable.Device_ID >> 8);

            sBuff[2] = (byte)(DeviceWTable.Device_Time_Out & 0xFF);
            sBuff[3] = (byte)(DeviceWTable.Device_Time_Out >> 8);

            sBuff[4] = DeviceWTable.WTable;

            sBuff[5] = (byte)(DeviceWTable.Data_Len & 0xFF);
            sBuff[6] = (byte)(DeviceWTable.Data_Len >> 8);

            // The buffer holds 256 bytes, so a Data_Len above 249 does not fit, and
            // ConstrainedCopy throws ArgumentException.
            Array.ConstrainedCopy(DeviceWTable.WTable_Data, 0, sBuff, 7, DeviceWTable.Data_Len);
            Array.Resize(ref sBuff, 7 + DeviceWTable.Data_Len);

            _MyDeviceAGC.DoSetSlaveDevice(sBuff, ref result);
            ErrorCode = result;

            return result;
        }

        /// <summary>
        /// Opens a channel and asks the device for its version. On success it shows the version
        /// through CommMsg.Myinformation, built by RAC4600Version from the reply. Returns -1004
        /// when no communicator exists for the handle. Otherwise it returns the error code from
        /// DoGetVersion.
        /// </summary>
        public int GetVersion(ref int ErrorCode)
        {
            this._Timeout = 3000;
            uint h = 0;
            CRAC2400DLL.OpenChannel(_address, Convert.ToInt32(_addressExt), ref h);
            this._MyCommunicate = CRAC2400DLL.GetCommunicateTool_ByHandle(h);
            if (_MyCommunicate == null)
            {
                CRAC2400DLL.CloseChannel(h);
                return -1004;
            }

            _MyDeviceAGC = new CDeviceAGC(_MyCommunicate,_nodeid);

            _MyCommunicate.Timeout = this._Timeout;
            int ecode = 0, dataLen = 0;
            byte[] rec = new byte[1024];
            if (_MyDeviceAGC.DoGetVersion(rec, ref dataLen, ref ecode))
            {
                CommMsg.Myinformation(new RAC4600Version(rec).toString());
            }
            CRAC2400DLL.CloseChannel(h);
            return ecode;

        }

        /// <summary>
        /// Checks reachability by sending a version request and returning whether it succeeded. An
        /// address containing "COM" in any letter case returns true without contacting the device.
        /// </summary>
        public bool PingDevice()
        {
            bool result = false;
            if (_address.ToUpper().IndexOf("COM") >= 0)
            {
                return true;
            }

            this._Timeout = 3000;
            uint _handle = 0;
            CRAC2400DLL.OpenChannel(_address, Convert.ToInt32(_addressExt), ref _handle);
            this._MyCommunicate = CRAC2400DLL.GetCommunicateTool_ByHandle(_handle);
            if (_MyCommunicate == null)
            {
                return result;
            }

            _MyDeviceAGC = new CDeviceAGC(_MyCommunicate, _nodeid);

            _MyCommunicate.Timeout = this._Timeout;
            int ecode = 0, dataLen = 0;
            byte[] rec = new byte[1024];
            result = _MyDeviceAGC.DoGetVersion(rec, ref dataLen, ref ecode);
            CRAC2400DLL.CloseChannel(_handle);
            return result;
        }

        /// <summary>
        /// Searches for live devices with a 35-second timeout. The search is always sent with the
        /// fixed range 0 to 29. Each found device is added to stringList and registered for
        /// polling. Returns the number of devices found, or 0 if the search fails.
        /// </summary>
        public int GetConnectDevice(byte SearchRangeStart, byte SearchRangeEnd, ref byte DeviceCount, ref byte[] RecData, ref int ErrorCode, ref List<string> stringList)
        {
            this._Timeout = 35000;
            uint _handle = 0;
            CRAC2400DLL.OpenChannel(_address, Convert.ToInt32(_addressExt), ref _handle);
            this._MyCommunicate = CRAC2400DLL.GetCommunicateTool_ByHandle(_handle);

            _MyDeviceAGC = new CDeviceAGC(_MyCommunicate, _nodeid);

            _MyCommunicate.Timeout = this._Timeout;


            int length = 0, ecode = 0, DeviceNum = 0;
            if (_MyDeviceAGC.DoGetLiveDeviece(0, 29, RecData, ref length, ref ecode))
            {
                this._Timeout = 3000;
                string sTemp = null;
                // Reply layout: byte 0 is the count, then three bytes per device (two id bytes,
                // then a type byte). With count 2 and a first record of 5, 1, t, the string is "@"
                // + type name + "@0105" (the second byte first, each as two decimal digits). The
                // polling array keeps the count and the two id bytes per device.
                DeviceCount = RecData[0];	// the first byte is the device quantity
                DeviceNum = DeviceCount;
                byte[] temp = new byte[DeviceCount * 2 + 1];
                temp[0] = RecData[0];
                for (int i = 0; i < DeviceCount; i++)
                {
                    DataConvert.DeviceType deviceType = (DataConvert.DeviceType)(RecData[i * 3 + 3]);
                    sTemp = "";
                    stringList.Add(sTemp + "@" + deviceType.ToString() + "@" + RecData[i * 3 + 2].ToString("D2") + RecData[i * 3 + 1].ToString("D2"));
                    temp[i * 2 + 1] = RecData[i * 3 + 1];
                    temp[i * 2 + 2] = RecData[i * 3 + 2];

                }
                // Shortens the timeout and pauses for 500 ms before the polling-id write that
                // follows the long search.
                _MyCommunicate.Timeout = 1000;
                System.Threading.Thread.Sleep(500);
                SetPollingId(temp, ref ErrorCode);

            }
            CRAC2400DLL.CloseChannel(_handle);
            _MyCommunicate.Timeout = 1000;
            return DeviceNum;
        }

        /// <summary>
        /// Sends the first count * 2 + 1 bytes of the array, where byte 0 is the count. A count of
        /// 3 sends 7 bytes. Uses the current _MyDeviceAGC and copies the device error code into
        /// ErrorCode.
        /// </summary>
        int SetPollingId(byte[] PollingDevicdId, ref int ErrorCode)
        {


            int ecode = 0;

            byte[] temp = new byte[PollingDevicdId[0] * 2 + 1];
            Array.ConstrainedCopy(PollingDevicdId, 0, temp, 0, PollingDevicdId[0] * 2 + 1);
            _MyDeviceAGC.DoSetPollingID(temp, ref ecode);
            ErrorCode = ecode;
            return ecode;
        }

        /// <summary>
        /// Opens its own channel with a 35-second timeout and sends the polling-id list in the same
        /// count-prefixed format as SetPollingId. Returns 0 on success, otherwise the device error
        /// code. The array must hold at least count * 2 + 1 bytes, or the copy throws.
        /// </summary>
        public int DoSetPollingId(byte[] PollingDevicdId)
        {
            this._Timeout = 35000;
            uint _handle = 0;
            CRAC2400DLL.OpenChannel(_address, Convert.ToInt32(_addressExt), ref _handle);
            this._MyCommunicate = CRAC2400DLL.GetCommunicateTool_ByHandle(_handle);

            _MyDeviceAGC = new CDeviceAGC(_MyCommunicate, _nodeid);

            _MyCommunicate.Timeout = this._Timeout;


            int ecode = 0;
            byte[] temp = new byte[PollingDevicdId[0] * 2 + 1];
            Array.ConstrainedCopy(PollingDevicdId, 0, temp, 0, PollingDevicdId[0] * 2 + 1);
            if (_MyDeviceAGC.DoSetPollingID(temp, ref ecode)) ecode = 0;
            CRAC2400DLL.CloseChannel(_handle);
            return ecode;
        }

        /// <summary>
        /// Writes WriteLen bytes of AData at MemPos using read/write command 9. The header holds
        /// the position and then the length, each as two bytes with the low byte first. The method
        /// returns ErrorCode, not the ecode filled by the same call.
        /// </summary>
        public int SetOtherParam(int MemPos, int WriteLen, byte[] AData, ref int ErrorCode)
        {

            uint _handle = 0;
            CRAC2400DLL.OpenChannel(_address, Convert.ToInt32(_addressExt), ref _handle);
            this._MyCommunicate = CRAC2400DLL.GetCommunicateTool_ByHandle(_handle);

            _MyDeviceAGC = new CDeviceAGC(_MyCommunicate, _nodeid);


            byte[] sBuff = new byte[WriteLen + 4];

            sBuff[0] = (byte)(MemPos & 0xFF);
            sBuff[1] = (byte)(MemPos >> 8);

            sBuff[2] = (byte)(WriteLen & 0xFF);
            sBuff[3] = (byte)(WriteLen >> 8);
            int ecode = 0;
            byte[] bytRead = new byte[16];
            Array.ConstrainedCopy(AData, 0, sBuff, 4, WriteLen);
            _MyDeviceAGC.DoReadWrite(9, sBuff, bytRead, ref ecode, ref ErrorCode);

            CRAC2400DLL.CloseChannel(_handle);
            return ErrorCode;
        }

        /// <summary>
        /// Reads ReadLen bytes from MemPos into RecData with the same 4-byte header layout as
        /// SetOtherParam. Only the low 16 bits of position and length are sent. Returns the ecode
        /// from DoGetTable.
        /// </summary>
        public int GetTable(int MemPos, int ReadLen, ref byte[] RecData, ref int ErrorCode)
        {

            uint _handle = 0;
            CRAC2400DLL.OpenChannel(_address, Convert.ToInt32(_addressExt), ref _handle);
            this._MyCommunicate = CRAC2400DLL.GetCommunicateTool_ByHandle(_handle);

            _MyDeviceAGC = new CDeviceAGC(_MyCommunicate, _nodeid);

            int ecode = 0;
            byte[] sBuff = new byte[4];

            sBuff[0] = (byte)(MemPos & 0xFF);
            sBuff[1] = (byte)(MemPos >> 8);

            sBuff[2] = (byte)(ReadLen & 0xFF);
            sBuff[3] = (byte)(ReadLen >> 8);
            _MyDeviceAGC.DoGetTable(sBuff, RecData, ref ecode, ref ErrorCode);
            CRAC2400DLL.CloseChannel(_handle);
            return ecode;
        }

        /// <summary>
        /// Reads a long table in 512-byte requests: header bytes 0 and 2 encode length 0x0200 =
        /// 512, low byte first. Count is ReadLen / 512 + 1, so ReadLen 1300 gives 3 reads (1536
        /// bytes). An exact multiple such as 1024 also gives 3 reads. Only the first ReadLen bytes
        /// go to RecData.
        /// </summary>
        public int GetTableOver512(int MemPos, int ReadLen, ref byte[] RecData, ref int ErrorCode)
        {

            uint _handle = 0;
            CRAC2400DLL.OpenChannel(_address, Convert.ToInt32(_addressExt), ref _handle);
            this._MyCommunicate = CRAC2400DLL.GetCommunicateTool_ByHandle(_handle);

            _MyDeviceAGC = new CDeviceAGC(_MyCommunicate, _nodeid);

            int ecode = 0;
            int Count = ReadLen / 512;
            Count++;

            byte[] temp = new byte[Count * 512];

            byte[] bSub = new byte[512];
            int pos = 0;
            byte[] sBuff = new byte[4];
            for (int i = 0; i < Count; i++)
            {
                int iStart = pos + MemPos;
                sBuff[0] = (byte)(iStart & 0xFF);
                sBuff[1] = (byte)(iStart >> 8);
                sBuff[2] = (byte)0;
                sBuff[3] = (byte)(2);
                // Each chunk's codes overwrite the previous chunk's, so after the loop ecode and
                // ErrorCode hold the last chunk's result.
                _MyDeviceAGC.DoGetTable(sBuff, bSub, ref ecode, ref ErrorCode);
                Array.ConstrainedCopy(bSub, 0, temp, pos, 512);
                pos += 512;
            }

            if (RecData.Length >= ReadLen)
            {
                Array.ConstrainedCopy(temp, 0, RecData, 0, ReadLen);
            }
            else
            {
                // When RecData is shorter than ReadLen, nothing is copied and -999 is returned in
                // place of the device code.
                ecode = -999;
            }
            CRAC2400DLL.CloseChannel(_handle);
            return ecode;
        }

        public int GetOtherParam(int MemPos, int ReadLen, ref byte[] RecData, ref int ErrorCode)
        {

            uint _handle = 0;
            CRAC2400DLL.OpenChannel(_address, Convert.ToInt32(_addressExt), ref _handle);
            this._MyCommunicate = CRAC2400DLL.GetCommunicateTool_ByHandle(_handle);

            _MyDeviceAGC = new CDeviceAGC(_MyCommunicate, _nodeid);

            int ecode = 0;
            byte[] sBuff = new byte[4];

            sBuff[0] = (byte)(MemPos & 0xFF);
            sBuff[1] = (byte)(MemPos >> 8);

            sBuff[2] = (byte)(ReadLen & 0xFF);
            sBuff[3] = (byte)(ReadLen >> 8);
            _MyDeviceAGC.DoReadWrite(10, sBuff, RecData, ref ecode, ref ErrorCode);
            CRAC2400DLL.CloseChannel(_handle);
            return ecode;

        }

        /// <summary>
        /// Writes in 512-byte chunks, then one shorter chunk for the rest. WriteLen 1300 writes 512
        /// at MemPos, 512 at MemPos + 512, and 276 at MemPos + 1024. True is returned only if every
        /// chunk was written, and a failed chunk does not stop later ones. WriteLen 0 writes nothing and
        /// returns false.
        /// </summary>
        public bool SetTable(int MemPos, int WriteLen, byte[] AData, ref int ErrorCode)
        {
            bool result = false;

            // Holds the 4-byte header plus one full 512-byte chunk. It is shrunk only for the
            // final partial chunk.
            byte[] sBuff = new byte[516];	// Contain necessary data to send to the Device
            byte[] bytRead = new byte[256];		// Receive buffer

            int Count = WriteLen / 512;
            int pos = MemPos;
            for (int i = 0; i < Count; i++)
            {
                sBuff[0] = (byte)(pos & 0xFF);
                sBuff[1] = (byte)(pos >> 8);

                // Length bytes 0 and 2 encode 512 (0x0200, low byte first) for each full chunk.
                sBuff[2] = (byte)(0);
                sBuff[3] = (byte)(2);

                Array.ConstrainedCopy(AData, i * 512, sBuff, 4, 512);

                // Uses the current _MyDeviceAGC and opens no channel. Callers such as SetTimeSec
                // create it just before.
                result = _MyDeviceAGC.DoSetTable(sBuff, ref ErrorCode) && (i == 0 || result);
                pos += 512;
            }

            int sub = WriteLen - Count * 512;
            if (sub > 0)
            {
                Array.Resize(ref sBuff, 4 + sub);
                sBuff[0] = (byte)(pos & 0xFF);
                sBuff[1] = (byte)(pos >> 8);

                sBuff[2] = (byte)(sub & 0xFF);
                sBuff[3] = (byte)(sub >> 8);

                Array.ConstrainedCopy(AData, Count * 512, sBuff, 4, sub);

                result = _MyDeviceAGC.DoSetTable(sBuff, ref ErrorCode) && (Count == 0 || result);
            }

            return result;
        }

        /// <summary>
        /// Takes "index,v1,...,v7" and makes seven 1-byte SetTable writes. v1..v5 go at 33491 +
        /// index and then 30 bytes apart, and v6 and v7 go at 33731 + index and 30 bytes apart. For
        /// index 2 the addresses are 33493, 33523, 33553, 33583, 33613, 33733 and 33763. Fewer than
        /// eight fields throws IndexOutOfRangeException.
        /// </summary>
        public bool SetTimeAction(string inData)
        {
            int WriteLen = 1;
            int MemPos = 33491;
            byte[] AData = new byte[WriteLen];
            string[] strArr;
            int ecode = 0;
            bool result = false;

            strArr = inData.Split(new Char[] { ',' });
            int index = Convert.ToInt16(strArr[0]);

            MemPos = MemPos + index;
            AData[0] = Convert.ToByte(strArr[1]);
            result = SetTable(MemPos, WriteLen, AData, ref ecode);
            // On the first failed write the remaining values are skipped. DoSetAntiActivate(1)
            // still runs before returning false.
            if (!result)
            {
                _MyDeviceAGC.DoSetAntiActivate(1, ref ecode);
                return result;
            }
            MemPos = MemPos + 30;
            AData[0] = Convert.ToByte(strArr[2]);
            result = SetTable(MemPos, WriteLen, AData, ref ecode);
            if (!result)
            {
                _MyDeviceAGC.DoSetAntiActivate(1, ref ecode);
                return result;
            }
            MemPos = MemPos + 30;
            AData[0] = Convert.ToByte(strArr[3]);
            result = SetTable(MemPos, WriteLen, AData, ref ecode);
            if (!result)
            {
                _MyDeviceAGC.DoSetAntiActivate(1, ref ecode);
                return result;
            }
            MemPos = MemPos + 30;
            AData[0] = Convert.ToByte(strArr[4]);
            result = SetTable(MemPos, WriteLen, AData, ref ecode);
            if (!result)
            {
                _MyDeviceAGC.DoSetAntiActivate(1, ref ecode);
                return result;
            }
            MemPos = MemPos + 30;
            AData[0] = Convert.ToByte(strArr[5]);
            result = SetTable(MemPos, WriteLen, AData, ref ecode);
            if (!result)
            {
                _MyDeviceAGC.DoSetAntiActivate(1, ref ecode);
                return result;
            }

            MemPos = 33731 + index;

            AData[0] = Convert.ToByte(strArr[6]);
            result = SetTable(MemPos, WriteLen, AData, ref ecode);
            if (!result)
            {
                _MyDeviceAGC.DoSetAntiActivate(1, ref ecode);
                return result;
            }
            MemPos = MemPos + 30;
            AData[0] = Convert.ToByte(strArr[7]);
            result = SetTable(MemPos, WriteLen, AData, ref ecode);  
             // Runs after the last write whether or not it succeeded. The returned value is that
             // write's result.
             _MyDeviceAGC.DoSetAntiActivate(1, ref ecode);
            return result;
        }


        public bool SetTimeAction(List<string> inList)
        {
            return false;
        }

        /// <summary>
        /// Builds an 8192-byte image (32 * 8 * 32), fills it with 0xFF, and writes it at 0x60F3 as
        /// 16 full chunks. Each entry "n,HHMM,HHMM,..." starts at byte n * 32. Each non-empty field
        /// yields two bytes: its first two characters and its next two, each passed through
        /// CommMsg.DEC2BCD. Unlisted slots stay 0xFF.
        /// </summary>
        public bool SetTimeSec(List<string> inList)
        {
            int TableLen = 32 * 8 * 32;
            int MemPos = 0x60F3;
            bool result = false;

            byte[] buff = new byte[TableLen];
            CommMsg.FillMemory(buff, buff.Length, (byte)0xFF);
            string[] strArr;
            int Temp = 0;
            int index = 0;
            int ecode = 0;
            int i;
            foreach (string inData in inList)
            {
                strArr = inData.Split(new Char[] { ',' });
                // For "3,0830,1745", the 0830 field fills bytes 96 and 97 from 08 and 30, and the
                // 1745 field fills bytes 98 and 99 from 17 and 45. Empty fields are skipped
                // without advancing, so later values move forward. More than 16 filled fields run
                // into the next slot.
                index = Convert.ToByte(strArr[0]) * 32;
                for (i = 1; i < strArr.Length; i++)
                {
                    if (string.IsNullOrEmpty(strArr[i])) continue;
                    Temp = CommMsg.DEC2BCD(Convert.ToInt16(strArr[i].Substring(0, 2)));
                    buff[index] = Convert.ToByte(Temp);
                    Temp = CommMsg.DEC2BCD(Convert.ToInt16(strArr[i].Substring(2, 2)));
                    index++;
                    buff[index] = Convert.ToByte(Temp);
                    index++;
                }
            }

            uint _handle = 0;
            CRAC2400DLL.OpenChannel(_address, Convert.ToInt32(_addressExt), ref _handle);
            this._MyCommunicate = CRAC2400DLL.GetCommunicateTool_ByHandle(_handle);

            _MyDeviceAGC = new CDeviceAGC(_MyCommunicate, _nodeid);
            result = SetTable(MemPos, TableLen, buff, ref ecode);
            CRAC2400DLL.CloseChannel(_handle);
            return result;
        }

        /// <summary>
        /// Builds a 1778-byte image (7 * 254) filled with 0xFF and writes it at 0x5A01. Each entry
        /// "n,b1,...,b7" puts its byte values at n * 7 onward. The write goes out as three 512-byte
        /// chunks plus one chunk of 242.
        /// </summary>
        public bool SetTimeGroup(List<string> inList)
        {

            int TableLen = 7 * 254;
            int MemPos = 0x5A01;
            bool result = false;

            byte[] buff = new byte[TableLen];
            CommMsg.FillMemory(buff, buff.Length, (byte)0xFF);
            string[] strArr;
            int Temp = 0;
            int index = 0;
            int ecode = 0;
            int i;
            foreach (string inData in inList)
            {
                strArr = inData.Split(new Char[] { ',' });
                // n must be below 254, or the writes pass the end of the buffer and throw. Fields
                // after the seventh spill into the next group's bytes.
                index = Convert.ToByte(strArr[0]) * 7;
                for (i = 1; i < strArr.Length; i++)
                {
                    buff[index] = Convert.ToByte(strArr[i]);
                    index++;
                }
            }

            uint _handle = 0;
            CRAC2400DLL.OpenChannel(_address, Convert.ToInt32(_addressExt), ref _handle);
            this._MyCommunicate = CRAC2400DLL.GetCommunicateTool_ByHandle(_handle);
            _MyDeviceAGC = new CDeviceAGC(_MyCommunicate, _nodeid);

            result = SetTable(MemPos, TableLen, buff, ref ecode);
            CRAC2400DLL.CloseChannel(_handle);
            return result;
        }

        /// <summary>
        /// Writes two tables over one channel with an 8-second timeout. The first is a 600-byte
        /// holiday image at 3841. The second is a 3841-byte block at 0, which ends just before the
        /// first.
        /// </summary>
        public bool SetHoliday(List<string> inList)
        {

            int TableLen = 3 * 200;
            int MemPos = 3841;
            bool result = false;

            byte[] buff = new byte[TableLen];
            CommMsg.FillMemory(buff, buff.Length, (byte)0xFF);
            string[] strArr;
            int index = 0;
            int ecode = 0;
            foreach (string inData in inList)
            {
                strArr = inData.Split(new Char[] { ',' });
                // Entry "a,b,x,y,t" lands at a * 300 + b * 3. "1,4,12,25,3" fills byte 304 with
                // DEC2BCD(12), byte 305 with DEC2BCD(25) and byte 306 with 3. Positions must stay
                // below 600, so a is 0 or 1 and b at most 99.
                index = Convert.ToByte(strArr[0]) * 300 + Convert.ToByte(strArr[1]) * 3;
                buff[index] = Convert.ToByte(CommMsg.DEC2BCD(Convert.ToInt16(strArr[2])));
                index++;
                buff[index] = Convert.ToByte(CommMsg.DEC2BCD(Convert.ToInt16(strArr[3])));
                index++;
                buff[index] = Convert.ToByte(strArr[4]);
            }
            uint _handle = 0;
            CRAC2400DLL.OpenChannel(_address, Convert.ToInt32(_addressExt), ref _handle);
            this._MyCommunicate = CRAC2400DLL.GetCommunicateTool_ByHandle(_handle);

            _MyDeviceAGC = new CDeviceAGC(_MyCommunicate, _nodeid);
            _MyCommunicate.Timeout = 8000;
            // This result is overwritten by the second write, so the method returns only the
            // result of the second table write.
            result = SetTable(MemPos, TableLen, buff, ref ecode);
            TableLen = 3841;
            MemPos = 0;
            // The second block is all zeros except two parts. Byte 0 is DEC2BCD of the current
            // year minus 2000. Bytes 1 to 60 alternate, with 0 at odd indices and 1 at even ones.
            Array.Resize(ref buff, TableLen);
            Array.Clear(buff, 0, TableLen);
            buff[0] = (byte)CommMsg.DEC2BCD(System.DateTime.Now.Year - 2000);
            for (index = 1; index < 61; index++)
            {
                buff[index] = (byte)((index % 2 == 0) ? 1 : 0);
            }
            result = SetTable(MemPos, TableLen, buff, ref ecode);
            CRAC2400DLL.CloseChannel(_handle);
            return result;
        }

        /// <summary>
        /// Overload for callers that do not need the read-back time. The string passed as sNow is
        /// discarded.
        /// </summary>
        public void DoSetDateTime(string sDateTime)
        {
            string sNow = string.Empty;
            DoSetDateTime(sDateTime, ref sNow);
        }

        /// <summary>
        /// Sends a 7-byte clock: year minus 2000, month, day, day of week, hour, minute and second,
        /// each through CommMsg.DEC2BCD. A null or empty sDateTime uses the local current time.
        /// Otherwise the first 14 characters are parsed as yyyyMMddHHmmss with the current culture,
        /// and shorter text throws. sNow is changed only when both the set and the read-back
        /// succeed.
        /// </summary>
        public void DoSetDateTime(string sDateTime, ref string sNow)
        {

            uint _handle = 0;
            CRAC2400DLL.OpenChannel(_address, Convert.ToInt32(_addressExt), ref _handle);
            this._MyCommunicate = CRAC2400DLL.GetCommunicateTool_ByHandle(_handle);

            _MyDeviceAGC = new CDeviceAGC(_MyCommunicate, _nodeid);

            int ecode = 0, DayOfWeek;
            int RecCount = 0;
            byte[] TableData = new byte[7];
            byte[] recData = new byte[1024];
            if (string.IsNullOrEmpty(sDateTime))
            {
                DayOfWeek = (int)System.DateTime.Now.DayOfWeek;

                // DayOfWeek numbers Sunday as 0, so it is mapped to 7. The sent range is Monday 1
                // through Sunday 7.
                if (DayOfWeek == 0)
                {
                    DayOfWeek = 7;
                }
                TableData[0] = (byte)(CommMsg.DEC2BCD(System.DateTime.Now.Year - 2000));
                TableData[1] = (byte)(CommMsg.DEC2BCD(System.DateTime.Now.Month));
                TableData[2] = (byte)(CommMsg.DEC2BCD(System.DateTime.Now.Day));
                TableData[3] = (byte)(CommMsg.DEC2BCD(DayOfWeek));
                TableData[4] = (byte)(CommMsg.DEC2BCD(System.DateTime.Now.Hour));
                TableData[5] = (byte)(CommMsg.DEC2BCD(System.DateTime.Now.Minute));
                TableData[6] = (byte)(CommMsg.DEC2BCD(System.DateTime.Now.Second));
            }
            else
            {
                DateTime goDateTime = System.DateTime.ParseExact(sDateTime.Substring(0, 14), "yyyyMMddHHmmss", System.Threading.Thread.CurrentThread.CurrentCulture);

                DayOfWeek = (int)goDateTime.DayOfWeek;

                if (DayOfWeek == 0)
                {
                    DayOfWeek = 7;
                }
                TableData[0] = (byte)(CommMsg.DEC2BCD(goDateTime.Year - 2000));
                TableData[1] = (byte)(CommMsg.DEC2BCD(goDateTime.Month));
                TableData[2] = (byte)(CommMsg.DEC2BCD(goDateTime.Day));
                TableData[3] = (byte)(CommMsg.DEC2BCD(DayOfWeek));
                TableData[4] = (byte)(CommMsg.DEC2BCD(goDateTime.Hour));
                TableData[5] = (byte)(CommMsg.DEC2BCD(goDateTime.Minute));
                TableData[6] = (byte)(CommMsg.DEC2BCD(goDateTime.Second));
            }

            string Now;
            if (_MyDeviceAGC.DoSetDateTime(TableData, ref ecode))
            {
                // Waits 500 ms after setting the clock before reading it back.
                System.Threading.Thread.Sleep(500);
                if (_MyDeviceAGC.DoGetDateTime(recData, ref RecCount, ref ecode))
                {
                    recData[0] = (byte)(CommMsg.BCD2DEC(recData[0]));
                    recData[1] = (byte)(CommMsg.BCD2DEC(recData[1]));
                    recData[2] = (byte)(CommMsg.BCD2DEC(recData[2]));
                    recData[3] = (byte)(CommMsg.BCD2DEC(recData[3]));
                    recData[4] = (byte)(CommMsg.BCD2DEC(recData[4]));
                    recData[5] = (byte)(CommMsg.BCD2DEC(recData[5]));
                    recData[6] = (byte)(CommMsg.BCD2DEC(recData[6]));


                    // The read-back bytes are converted with CommMsg.BCD2DEC and formatted as
                    // yyyy/MM/dd HH:mm:ss with the year 2000 + byte 0. Byte 3, the day of week, is
                    // left out.
                    ecode = recData[0] + 2000;
                    Now = ecode.ToString("d4") + "/" + recData[1].ToString("D2") + "/" + recData[2].ToString("D2") + " " + recData[4].ToString("D2") + ":" + recData[5].ToString("D2") + ":" + recData[6].ToString("D2");
                    sNow = Now;
                }
            }

            CRAC2400DLL.CloseChannel(_handle);
        }

        /// <summary>
        /// Progress counters are static, so every instance shares them. MultiAddCard sets the
        /// maximum to the number of full bursts and adds one per burst sent, including the final
        /// partial burst.
        /// </summary>
        static int _ProgessMax = 0;
        static int _ProgessValue = 0;

        /// <summary>
        /// 构建批量增卡数据包。
        /// </summary>
        public void MultiAddCard(Byte[] inCardItems, Int32 inItemLen, Boolean inDoInit, ref int sNow)
        {

            // Sends fixed-size card records in bursts of up to 512 data bytes, each prefixed with
            // a record count. With inItemLen 10 a burst holds 51 records (510 bytes). A 1200-byte
            // input becomes two full bursts and one of 180 bytes (18 records). Runs DoInit(1)
            // first when inDoInit is set. An inItemLen of 0 or above 512 makes a divisor zero and
            // throws DivideByZeroException.
            uint _handle = 0;
            CRAC2400DLL.OpenChannel(_address, Convert.ToInt32(_addressExt), ref _handle); ;
            this._MyCommunicate = CRAC2400DLL.GetCommunicateTool_ByHandle(_handle);
            
            _MyDeviceAGC = new CDeviceAGC(_MyCommunicate, _nodeid);

            if (inDoInit) _MyDeviceAGC.DoInit(1, ref sNow);

            int onceLen = inItemLen;
            int itemMax = 512 / onceLen;
            int len = itemMax * onceLen;
            int itemNum = inCardItems.Length / len;

            byte[] cardBurst = new byte[len + 1];

            _ProgessMax = itemNum;
            int loopIndex = 0;
            for (loopIndex = 0; loopIndex < itemNum; loopIndex++)
            {
                Buffer.BlockCopy(inCardItems, loopIndex * len, cardBurst, 1, len);
                cardBurst[0] = (Byte)itemMax;
                _MyDeviceAGC.DoMultiAddCard(cardBurst, ref sNow);
                _ProgessValue += 1;
                // Pauses 10 ms between full bursts. No pause is made before the final partial
                // burst.
                System.Threading.Thread.Sleep(10);
            }

            // A remainder that is not a whole number of records still gets sent, with the count
            // byte rounded down.
            Int32 remainder = inCardItems.Length % len;
            if (remainder > 0)
            {
                Array.Resize<Byte>(ref cardBurst, remainder + 1);
                cardBurst[0] = (Byte)(remainder / inItemLen);
                Buffer.BlockCopy(inCardItems, inCardItems.Length - remainder, cardBurst, 1, remainder);
                _MyDeviceAGC.DoMultiAddCard(cardBurst, ref sNow);
                _ProgessValue += 1;
            }
            CRAC2400DLL.CloseChannel(_handle);
        }

        /// <summary>
        /// Deletes cards one at a time. Bit 0x80 of SystemParam selects the encoding, and the low
        /// six bits give the record length (0 to 63). The channel is closed in the finally block
        /// even when conversion of a card number throws. The device error code for each card is not
        /// checked.
        /// </summary>
        public void DeleteCard(List<string> inCardNum, int SystemParam)
        {

            uint _handle = 0;
            CRAC2400DLL.OpenChannel(_address, Convert.ToInt32(_addressExt), ref _handle); ;
            try
            {
            this._MyCommunicate = CRAC2400DLL.GetCommunicateTool_ByHandle(_handle);

            _MyDeviceAGC = new CDeviceAGC(_MyCommunicate, _nodeid);
            int ecode = 0;
            

            int m_CardType =( SystemParam & 0x80);
            int m_dataLen = (SystemParam & 0x3F);
            byte[] pat=new byte [m_dataLen];
            byte[] dataArray = new byte[m_dataLen];

            string Temp = null;
            int len;
            int i;
            foreach (string s in inCardNum)
            {
                // The buffer is cleared for each card, so shorter numbers are padded with zeros.
                Array.Clear(dataArray, 0, m_dataLen);
                if (m_CardType == 0)
                {
                    // With type bit clear, the number is copied as ASCII. A number longer than the
                    // record length throws ArgumentException.
                    Encoding.ASCII.GetBytes(s, 0, s.Length, dataArray, 0);
                    Array.ConstrainedCopy(dataArray, 0, pat, 0, m_dataLen);
                }
                else
                {
                    // Otherwise an odd-length number gets a trailing "0", and each pair of digits
                    // becomes one byte parsed as decimal. "12345" becomes "123450" and then bytes
                    // 12, 34, 50. Pairs beyond the record length are dropped, and a pair above 255
                    // throws OverflowException.
                    if (s.Length % 2 == 1)
                    {
                        Temp = s + "0";
                    }
                    else
                    {
                        Temp = s;
                    }

                    len = (byte)(Temp.Length / 2);
                    if (len > m_dataLen)
                    {
                        len = m_dataLen;
                    }

                    for (i = 0; i < len; i++)
                    {
                        dataArray[i] = Convert.ToByte(Temp.Substring(i * 2, 2), 10);
                    }
                    Array.ConstrainedCopy(dataArray, 0, pat, 0, m_dataLen);
                }

               _MyDeviceAGC.DoSingleDeleteCard(pat, ref ecode);

            }
            }
            finally
            {
                CRAC2400DLL.CloseChannel(_handle);
            }
        }

        /// <summary>
        /// Writes the first 10 bytes of inData to table 54 of the reader with id inReaderID, using
        /// a 3000 timeout, through DeviceWriteTable. DeviceWriteTable uses the CDeviceAGC created
        /// here. inData shorter than 10 bytes throws in the copy.
        /// </summary>
        public int DoSetMifareCardData(byte[] inData,int inReaderID)
        {

            uint _handle = 0;
            CRAC2400DLL.OpenChannel(_address, Convert.ToInt32(_addressExt), ref _handle); ;
            this._MyCommunicate = CRAC2400DLL.GetCommunicateTool_ByHandle(_handle);

            _MyDeviceAGC = new CDeviceAGC(_MyCommunicate, _nodeid);

            TDeviceRWTable DeviceWTable= new TDeviceRWTable();
            DeviceWTable.Device_ID = Convert.ToInt16(inReaderID);
            DeviceWTable.Device_Time_Out = 3000;
            DeviceWTable.WTable = 54;
            DeviceWTable.Data_Len = 10;
            Array.ConstrainedCopy(inData, 0, DeviceWTable.WTable_Data, 0, 10);

            int ecode = 0;
            int result = DeviceWriteTable(DeviceWTable, ref ecode);

            CRAC2400DLL.CloseChannel(_handle);

            if (result > 0) return ecode;
            else return result;
        }

        /// <summary>
        /// Sends DoSetAntiActivate with the given mode over its own channel. Returns 0 on success,
        /// otherwise the device error code.
        /// </summary>
        public int DoSetAntiActivate(int inMode)
        {

            uint _handle = 0;
            int ecode = 0;
            CRAC2400DLL.OpenChannel(_address, Convert.ToInt32(_addressExt), ref _handle); ;
            this._MyCommunicate = CRAC2400DLL.GetCommunicateTool_ByHandle(_handle);

            _MyDeviceAGC = new CDeviceAGC(_MyCommunicate, _nodeid);
            Boolean result = _MyDeviceAGC.DoSetAntiActivate(inMode, ref ecode);
           
            CRAC2400DLL.CloseChannel(_handle);
            if (result) return 0;
            else return ecode;
        }

      
    }
}
