/*
 * Pushes reader settings from one DataRow to an RAC-2400 family device, one parameter table at a
 * time. The caller sets Address, AddressEx, Nodeid, DeviceType and pDr, then calls WriteTable. A
 * DeviceType containing "RAC-2400-" opens a channel, wraps it in a LinkDevice2400 and writes each
 * table through it, closing the channel at the end. A DeviceType containing "RAC-2400N-" sends
 * each table through CRAC2400N_DLL.SetSlaveDevice with an 8000 timeout. "RAC-2400N-" does not
 * contain "RAC-2400-", so at most one path runs per table.
 */
using System;
using System.Text;
using System.Data;
using SDKLibrary;
using SDKLibrary.CommunicateTools;
using CommLibrary;


public class DeviceWriteKReader:IDeviceWrite
{

    /// <summary>
    /// Row read by WriteTable through fixed column names such as "Relay_Pulse", "Duress" and
    /// "RSSI_low"; when null, no table is written.
    /// </summary>
    private DataRow _pdr;
    private string _pAddress;
    private string _pServerPath;
    /// <summary>
    /// Matched by substring, not equality; it must be set before WriteTable, which calls IndexOf on
    /// it at once.
    /// </summary>
    private string mDeviceType;
    private string _address = null;
    private string _addressExt = null;
    private int _nodeid = 0;

    public DeviceWriteKReader()
    {
    }

    public DataRow pDr
    {
        get { return _pdr; }
        set { _pdr = value; }
    }

    public int WriteTable()
    {
        // Built for every device type, though its DeviceWriteTable is only called on the
        // "RAC-2400-" path.
        LinkDevice2400 cLinkDevice = new LinkDevice2400();
        cLinkDevice.Address = _address;
        cLinkDevice.AddressExt = _addressExt;
        cLinkDevice.Nodeid = _nodeid;

        // Remains 0 unless OpenChannel fills it, and is still passed to
        // GetCommunicateTool_ByHandle and CloseChannel.
        uint iHandle = 0;
        if (mDeviceType.IndexOf("RAC-2400-") >= 0)
        {
            // AddressEx is parsed as an integer here, so a non-numeric value throws
            // FormatException before anything is written.
            CRAC2400DLL.OpenChannel(_address, Convert.ToInt32(_addressExt), ref iHandle);
        }
        
        ICommunicate cSocket = CRAC2400DLL.GetCommunicateTool_ByHandle(iHandle);
        IDeviceAGC cDeviceAGC = new CDeviceAGC(cSocket, _nodeid, null);
        cLinkDevice.MyCommunicate = cSocket;
        cLinkDevice.MyDeviceAGC = cDeviceAGC;
        
        // Never reassigned, so WriteTable returns -1 on every path that completes.
        int i = -1;
        // Overwritten by each DeviceWriteTable call and not read afterwards.
        int returnvalue = 0;
        int value = 0;
        
        if (_pdr != null)
        {
            // One table object and one WTable_Data buffer are reused for every parameter below, so
            // bytes past Data_Len may hold leftovers from the previous write; Data_Len must be set
            // for every table.
            TDeviceRWTable DeviceTable = new TDeviceRWTable();
            DeviceTable.Device_ID = Convert.ToInt16(_pdr["DeployDevice_No"].ToString());
            DeviceTable.Device_Time_Out = 3000;


            //抑制时间
            DeviceTable.WTable = (int)RACK2400_STable.IDS_DATA_RELAYPULSE;
            // Byte 0 selects which relay pulse entry this is (0 here, 2 for Relay_PulseA below),
            // followed by the scaled value little-endian. Example: Relay_Pulse 5 gives 500 =
            // 0x01F4, sent as 0xF4 then 0x01.
            DeviceTable.Data_Len = 3;
            DeviceTable.WTable_Data[0] = 0;
            value = Convert.ToInt32(_pdr["Relay_Pulse"].ToString());
            value *= 100;
            DeviceTable.WTable_Data[1] = (byte)(value & Convert.ToInt32("0xFF", 16));   //低位
            // The cast keeps only bits 8 to 15, so a scaled value above 65535 loses its upper
            // bits.
            DeviceTable.WTable_Data[2] = (byte)(value >> 8);  //高位
            // Passed only to the "RAC-2400N-" path.
            byte[] HamsCode = clHamsInfo.cAgentCode;

            if (mDeviceType.IndexOf("RAC-2400-") >= 0)
            {
                cLinkDevice.DeviceWriteTable(DeviceTable, ref returnvalue);
            }
            else if (mDeviceType.IndexOf("RAC-2400N-") >= 0)
            {
                CRAC2400N_DLL.SetSlaveDevice(_address, _addressExt, "", HamsCode, DeviceTable.Device_ID, DeviceTable.WTable, DeviceTable.WTable_Data, DeviceTable.Data_Len, 8000);
            }
            
            //开门时间
            DeviceTable.WTable = (int)RACK2400_STable.IDS_DATA_RELAYPULSE;
            DeviceTable.Data_Len = 3;
            DeviceTable.WTable_Data[0] = 2;
            value = Convert.ToInt32(_pdr["Relay_PulseA"].ToString());
            value *= 100;
            DeviceTable.WTable_Data[1] = (byte)(value & Convert.ToInt32("0xFF", 16));   //低位
            DeviceTable.WTable_Data[2] = (byte)(value >> 8);  //高位
            
            if (mDeviceType.IndexOf("RAC-2400-") >= 0)
            {
                cLinkDevice.DeviceWriteTable(DeviceTable, ref returnvalue);
            }
            else if (mDeviceType.IndexOf("RAC-2400N-") >= 0)
            {
                CRAC2400N_DLL.SetSlaveDevice(_address, _addressExt, "", HamsCode, DeviceTable.Device_ID, DeviceTable.WTable, DeviceTable.WTable_Data, DeviceTable.Data_Len, 8000);
            }
            
            //开门超时
            DeviceTable.WTable =(int) RACK2400_STable.IDS_DATA_DOORTIMEOUT;
            // No selector byte here, so the value starts at byte 0 and Data_Len is 2. Example:
            // DoorS_Time 3 gives 300, sent as 0x2C, 0x01.
            DeviceTable.Data_Len = 2;
            value = Convert.ToInt32(_pdr["DoorS_Time"].ToString());
            value *= 100;
            DeviceTable.WTable_Data[0] = (byte)(value & Convert.ToInt32("0xFF", 16));   //低位
            DeviceTable.WTable_Data[1] = (byte)(value >> 8);  //高位
            
            if (mDeviceType.IndexOf("RAC-2400-") >= 0)
            {
                cLinkDevice.DeviceWriteTable(DeviceTable, ref returnvalue);
            }
            else if (mDeviceType.IndexOf("RAC-2400N-") >= 0)
            {
                CRAC2400N_DLL.SetSlaveDevice(_address, _addressExt, "", HamsCode, DeviceTable.Device_ID, DeviceTable.WTable, DeviceTable.WTable_Data, DeviceTable.Data_Len, 8000);
            }
            
            //胁迫字符串
            DeviceTable.WTable = (int)RACK2400_STable.IDS_DATA_DURESS;
            // Length-prefixed ASCII: byte 0 holds the length and the characters follow from byte
            // 1. Example: "1234" gives 4,'1','2','3','4' with Data_Len 5. A length over 255 makes
            // Convert.ToByte throw, and non-ASCII characters are encoded as '?'.
            DeviceTable.WTable_Data[0] = Convert.ToByte(_pdr["Duress"].ToString().Length);
            Encoding.ASCII.GetBytes(_pdr["Duress"].ToString(), 0, _pdr["Duress"].ToString().Length, DeviceTable.WTable_Data, 1);
            DeviceTable.Data_Len = (byte)(DeviceTable.WTable_Data[0] + 1);
            
            if (mDeviceType.IndexOf("RAC-2400-") >= 0)
            {
                cLinkDevice.DeviceWriteTable(DeviceTable, ref returnvalue);
            }
            else if (mDeviceType.IndexOf("RAC-2400N-") >= 0)
            {
                CRAC2400N_DLL.SetSlaveDevice(_address, _addressExt, "", HamsCode, DeviceTable.Device_ID, DeviceTable.WTable, DeviceTable.WTable_Data, DeviceTable.Data_Len, 8000);
            }
            
            
            //解除胁迫字符串
            DeviceTable.WTable = (int)RACK2400_STable.IDS_DATA_RELEASECODE;
            DeviceTable.WTable_Data[0] = Convert.ToByte(_pdr["ReleaseCode"].ToString().Length);
            Encoding.ASCII.GetBytes(_pdr["ReleaseCode"].ToString(), 0, _pdr["ReleaseCode"].ToString().Length, DeviceTable.WTable_Data, 1);
            DeviceTable.Data_Len = (byte)(DeviceTable.WTable_Data[0] + 1);
           
            if (mDeviceType.IndexOf("RAC-2400-") >= 0)
            {
                cLinkDevice.DeviceWriteTable(DeviceTable, ref returnvalue);
            }
            else if (mDeviceType.IndexOf("RAC-2400N-") >= 0)
            {
                CRAC2400N_DLL.SetSlaveDevice(_address, _addressExt, "", HamsCode, DeviceTable.Device_ID, DeviceTable.WTable, DeviceTable.WTable_Data, DeviceTable.Data_Len, 8000);
            }


            //紧急模式
            DeviceTable.WTable = (int)RACK2400_STable.IDS_DATA_RREADPRIORITY;
            value = 0;
            //DR  0x01,
            //紧急  0x02,
            //显示卡  0x04,
            //语言  0x30
            string strEmer = _pdr["Emergency_mode"].ToString() == "0" ? "1" : "0";     //1 紧急（正常）   0 紧急（优先）
            DeviceTable.WTable_Data[0] = 0;

            // Each term's last argument matches one mask from the list above (0x01, 0x02, 0x04,
            // 0x30), and the four terms are added into one byte.
            value = DataConvert.intToBitint(Convert.ToInt16(_pdr["Dr_Mode"].ToString()), 0, 1)
                + DataConvert.intToBitint(Convert.ToInt16(strEmer), 1, 2)
                + DataConvert.intToBitint(Convert.ToInt16(_pdr["Display_card"].ToString()), 2, 4)
                + DataConvert.intToBitint(Convert.ToInt16(_pdr["Language"].ToString()), 4, 48);

            DeviceTable.WTable_Data[0] = (byte)value;
            DeviceTable.Data_Len = 1;
           

            if (mDeviceType.IndexOf("RAC-2400-") >= 0)
            {
                cLinkDevice.DeviceWriteTable(DeviceTable, ref returnvalue);
            }
            else if (mDeviceType.IndexOf("RAC-2400N-") >= 0)
            {
                CRAC2400N_DLL.SetSlaveDevice(_address, _addressExt, "", HamsCode, DeviceTable.Device_ID, DeviceTable.WTable, DeviceTable.WTable_Data, DeviceTable.Data_Len, 8000);
            }



            //通讯断线
            DeviceTable.WTable = (int)RACK2400_STable.IDS_DATA_ALARMMODE;
            // Sent as-is; a value outside 0 to 255 or a non-numeric one throws OverflowException
            // or FormatException.
            DeviceTable.WTable_Data[0] = Convert.ToByte(_pdr["CommLost"].ToString());
            DeviceTable.Data_Len = 1;
            if (mDeviceType.IndexOf("RAC-2400-") >= 0)
            {
                cLinkDevice.DeviceWriteTable(DeviceTable, ref returnvalue);
            }
            else if (mDeviceType.IndexOf("RAC-2400N-") >= 0)
            {
                CRAC2400N_DLL.SetSlaveDevice(_address, _addressExt, "", HamsCode, DeviceTable.Device_ID, DeviceTable.WTable, DeviceTable.WTable_Data, DeviceTable.Data_Len, 8000);
            }



            //灯光
            DeviceTable.WTable = (int)RACK2400_STable.IDS_DATA_ILLUMINATION;
            value = 0;
            //NUM_LIGHT  0x01
            //KEY_LIGHT  0x02
            //RED_LIGHT  0x04
            //ON_OFF_LIGHT 0x08
            //RED_LIGHT2 0x10
            //KEY_SOUND  0x20
            //NIGHT_LIGHT 0x80

            value = DataConvert.intToBitint(Convert.ToInt16(_pdr["LCDLight"].ToString()), 0, 1)  //NUM_LIGHT
                   + DataConvert.intToBitint(Convert.ToInt16(_pdr["KeyLight"].ToString()), 1, 2)  //KEY_LIGHT
                   + DataConvert.intToBitint(Convert.ToInt16(_pdr["DigitalKey"].ToString()), 2, 4)
                   + DataConvert.intToBitint(Convert.ToInt16(_pdr["FunctionKey"].ToString()), 3, 8)
                   + DataConvert.intToBitint(Convert.ToInt16(_pdr["Reader"].ToString()), 4, 16)
                   + DataConvert.intToBitint(Convert.ToInt16(_pdr["KeySound"].ToString()), 5, 32) //KEY_SOUND
                   + DataConvert.intToBitint(Convert.ToInt16(_pdr["CaseSensor"].ToString()), 7, 128);  //NIGHT_LIGHT


            // Only the first byte is built from the row; the second is fixed at 0xFF.
            DeviceTable.WTable_Data[0] = (byte)value;
            DeviceTable.WTable_Data[1] = 0xFF;
            DeviceTable.Data_Len = 2;



            if (mDeviceType.IndexOf("RAC-2400-") >= 0)
            {
                cLinkDevice.DeviceWriteTable(DeviceTable, ref returnvalue);
            }
            else if (mDeviceType.IndexOf("RAC-2400N-") >= 0)
            {
                CRAC2400N_DLL.SetSlaveDevice(_address, _addressExt, "", HamsCode, DeviceTable.Device_ID, DeviceTable.WTable, DeviceTable.WTable_Data, DeviceTable.Data_Len, 8000);
            }



            //续卡
            DeviceTable.WTable = (int)RACK2400_STable.IDS_DATA_CARDDUPLEX;
            value = Convert.ToInt16(_pdr["CardDuplex"].ToString());
            // The Int16 is cast without checking, so only its low 8 bits are sent.
            DeviceTable.WTable_Data[0] = (byte)value;
            DeviceTable.Data_Len = 1;
            if (mDeviceType.IndexOf("RAC-2400-") >= 0)
            {
                cLinkDevice.DeviceWriteTable(DeviceTable, ref returnvalue);
            }
            else if (mDeviceType.IndexOf("RAC-2400N-") >= 0)
            {
                CRAC2400N_DLL.SetSlaveDevice(_address, _addressExt, "", HamsCode, DeviceTable.Device_ID, DeviceTable.WTable, DeviceTable.WTable_Data, DeviceTable.Data_Len, 8000);
            }



            //RSSI低限  1-255
            DeviceTable.WTable = (int)RACK2400_STable.IDS_DATA_RSSILOW;
            DeviceTable.Data_Len = 2;
            try
            {
                // Adding 256 turns a negative setting into its unsigned byte, e.g. -70 becomes
                // 186. A zero or positive value gives 256 or more and Convert.ToByte throws. If
                // either column fails, the catch below replaces both bytes.
                DeviceTable.WTable_Data[0] = Convert.ToByte(256 + Convert.ToInt16(_pdr["RSSI_low"].ToString()));
                DeviceTable.WTable_Data[1] = Convert.ToByte(256 + Convert.ToInt16(_pdr["RSSI_high"].ToString()));
            }
            catch
            {
                // Fallback pair written when either RSSI column is missing, non-numeric or out of
                // range.
                DeviceTable.WTable_Data[0] = Convert.ToByte(128);
                DeviceTable.WTable_Data[1] = Convert.ToByte(255);
            }
            if (mDeviceType.IndexOf("RAC-2400-") >= 0)
            {
                cLinkDevice.DeviceWriteTable(DeviceTable, ref returnvalue);
            }
            else if (mDeviceType.IndexOf("RAC-2400N-") >= 0)
            {
                CRAC2400N_DLL.SetSlaveDevice(_address, _addressExt, "", HamsCode, DeviceTable.Device_ID, DeviceTable.WTable, DeviceTable.WTable_Data, DeviceTable.Data_Len, 8000);
            }


            //POWER时间
            DeviceTable.WTable = (int)RACK2400_STable.IDS_DATA_DELAYPOWER;
            DeviceTable.Data_Len = 2;
            try
            {
                // Split little-endian with %256 and /256. Example: 600 gives 88 and 2. A negative
                // value makes Convert.ToByte throw and falls to the catch.
                DeviceTable.WTable_Data[0] = Convert.ToByte(Convert.ToInt16(_pdr["PowerDelay"].ToString())%256);
                DeviceTable.WTable_Data[1] = Convert.ToByte(Convert.ToInt16(_pdr["PowerDelay"].ToString())/256);
            }
            catch
            {
                // The fallback bytes 88, 2 rebuild to 2*256+88 = 600.
                DeviceTable.WTable_Data[0] = Convert.ToByte(88);
                DeviceTable.WTable_Data[1] = Convert.ToByte(2);
            }
            if (mDeviceType.IndexOf("RAC-2400-") >= 0)
            {
                cLinkDevice.DeviceWriteTable(DeviceTable, ref returnvalue);
            }
            else if (mDeviceType.IndexOf("RAC-2400N-") >= 0)
            {
                CRAC2400N_DLL.SetSlaveDevice(_address, _addressExt, "", HamsCode, DeviceTable.Device_ID, DeviceTable.WTable, DeviceTable.WTable_Data, DeviceTable.Data_Len, 8000);
            }



            //警戒时间
            DeviceTable.WTable = (int)RACK2400_STable.IDS_DATA_WARNINGTIME;
            DeviceTable.Data_Len = 2;
            try
            {
                DeviceTable.WTable_Data[0] = Convert.ToByte(Convert.ToInt16(_pdr["WarnTime"].ToString())%256);
                DeviceTable.WTable_Data[1] = Convert.ToByte(Convert.ToInt16(_pdr["WarnTime"].ToString())/256);
            }
            catch
            {
                // The fallback bytes 3, 1 rebuild to 1*256+3 = 259.
                DeviceTable.WTable_Data[0] = 3;
                DeviceTable.WTable_Data[1] = 1;
            }
            if (mDeviceType.IndexOf("RAC-2400-") >= 0)
            {
                cLinkDevice.DeviceWriteTable(DeviceTable, ref returnvalue);
            }
            else if (mDeviceType.IndexOf("RAC-2400N-") >= 0)
            {
                CRAC2400N_DLL.SetSlaveDevice(_address, _addressExt, "", HamsCode, DeviceTable.Device_ID, DeviceTable.WTable, DeviceTable.WTable_Data, DeviceTable.Data_Len, 8000);
            }
            
        }

        // Closed only after all tables are written, so one channel serves the whole sequence. An
        // exception thrown outside the try blocks leaves the method before this runs.
        if (mDeviceType.IndexOf("RAC-2400-") >= 0)
        {
            CRAC2400DLL.CloseChannel(iHandle);
        }
        return i;
    }
    /// <summary>
    /// Neither this property nor pServerPath is read by WriteTable.
    /// </summary>
    public string pAddress
    {
        get
        {
            return _pAddress;
        }
        set
        {
            _pAddress = value;
        }
    }

    public string pServerPath
    {
        get
        {
            return _pServerPath;
        }
        set
        {
            _pServerPath = value;
        }
    }
    /// <summary>
    /// Write-only; WriteTable passes it to LinkDevice2400, OpenChannel and SetSlaveDevice.
    /// </summary>
    public string Address
    {
        set
        {
            _address = value;
        }
    }
    /// <summary>
    /// Stored in _addressExt, which OpenChannel needs as an integer on the "RAC-2400-" path and
    /// SetSlaveDevice takes as a string.
    /// </summary>
    public string AddressEx
    {
        set
        {
            _addressExt = value;
        }
    }
    /// <summary>
    /// Used both as the LinkDevice2400 node and for the CDeviceAGC created in WriteTable.
    /// </summary>
    public int Nodeid
    {
        set
        {
            _nodeid = value;
        }
    }
    public string DeviceType
    {
        get { return mDeviceType; }
        set { mDeviceType = value; }
    }

}
