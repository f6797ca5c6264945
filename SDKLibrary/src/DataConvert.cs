using System.IO;
using System.Windows.Forms;
using System;
public static class DataConvert
{
    /// <summary>
    /// Packs 0..99 into two BCD nibbles, e.g. 45 becomes 0x45 (69). Values 100..159 give a high
    /// nibble above 9. From 160 up, the result passes 255 and Convert.ToByte throws
    /// OverflowException.
    /// </summary>
    public static byte decToBcd(int value)
    {
        byte inByte = Convert.ToByte(value);
        return Convert.ToByte(((inByte / 10) * 0x10) + (inByte % 10));
    }

    /// <summary>
    /// Reverses decToBcd, e.g. 0x45 gives 45. Nibbles above 9 are not rejected: 0xFF gives 15*10+15
    /// = 165, which still fits a byte.
    /// </summary>
    public static Byte bcdToDec(byte val)
    {
        return Convert.ToByte((val / 16 * 10) + (val % 16));
    }

    //指令定義
    public enum DaysOfWeek
    {
        Monday = 0x00,
        Tuesday = 0x01,
        Wednesday = 0x02,
        Thursday = 0x03,
        Friday = 0x04,
        Saturday = 0x05,
        Sunday = 0x06,

    }

    public enum WriteTabName
    {
        /// <summary>
        /// GCU On Time
        /// </summary>
        Relay_Pulse = 7, //DeviceConst.GCU_Relay_Pulse
        /// <summary>
        /// GCU Light Enable
        /// </summary>
        DoorS_Time = 19,  //DeviceConst.GCU_DoorLimit_Time
        /// <summary>
        /// GCU Duress Default
        /// </summary>
        Duress = 25,  //DeviceConst.GCU_Duress_Default
        /// <summary>
        /// GCU Release Passwd
        /// </summary>
        Release = 26,  //DeviceConst.GCU_PassWord
        /// <summary>
        /// GCU Free Pulse
        /// </summary>
        Dr_Mode = 37,  //DeviceConst.GCU_DrMode
        /// <summary>
        /// GCU Off Line On Time
        /// </summary>
        Off_LineTime = 41,  //DeviceConst.GCU_Off_Line_Time
        /// <summary>
        /// GCU Start Status
        /// </summary>
        Status = 50,  //DeviceConst.GCU_Status
        /// <summary>
        /// GCU Dedup Time
        /// </summary>
        Card_Duples = 51,  //DeviceConst.GCU_CardDoubleTime
        /// <summary>
        /// GCU Card Mifare
        /// </summary>
        Set_Mifare = 54,  //DeviceConst.GCU_CardFormat
        /// <summary>
        /// GCU HSK240-RSSI
        /// </summary>
        HSK240_RSSI = 71, //DeviceConst.GcuHsk240RssiPiontTable
        /// <summary>
        /// GCU 防拆硬體設定
        /// </summary>
        PowerDelay = 62, //DeviceConst.GcuProun
        /// <summary>
        /// GCU 門鈴時間
        /// </summary>
        WarnTime = 64  //DeviceConst.GcuWarnTime
    }

    /// <summary>
    /// Expects at least 14 bytes: five single bytes, two little-endian Int32 counts, then one byte.
    /// A shorter array throws EndOfStreamException. Lines end with "\n", unlike the "&lt;br&gt;"
    /// used by the other decoders.
    /// </summary>
    public static string GetGcuVersionStruData(byte[] strudata)
    {
        System.IO.BinaryReader br = new System.IO.BinaryReader(new System.IO.MemoryStream(strudata));
        br.BaseStream.Seek(0, SeekOrigin.Begin);
        string strout = null;
        strout = strout + "Ver_Kind:" + br.ReadByte().ToString() + "\n";
        strout = strout + "Second_Ver:" + br.ReadByte().ToString() + "\n";
        strout = strout + "Bata_Ver:" + br.ReadByte().ToString() + "\n";
        strout = strout + "VerYear:" + br.ReadByte().ToString() + "\n";
        strout = strout + "VerMonth:" + br.ReadByte().ToString() + "\n";
        strout = strout + "LegalCount:" + br.ReadInt32().ToString() + "\n";
        strout = strout + "Eventcount:" + br.ReadInt32().ToString() + "\n";
        strout = strout + "DoorCount:" + br.ReadByte().ToString() + "\n";
        br = null;
        return strout;
    }


    /// <summary>
    /// Reads 12 single bytes; fewer throws EndOfStreamException.
    /// </summary>
    public static string GetGcuSystemStruData(byte[] strudata)
    {
        System.IO.BinaryReader br = new System.IO.BinaryReader(new System.IO.MemoryStream(strudata));
        br.BaseStream.Seek(0, SeekOrigin.Begin);
        string strout = null;
        // "0000" is appended as text, so a stored 3 shows as "30000"; the byte itself is never
        // multiplied.
        strout = strout + "LegalCount:" + br.ReadByte().ToString() + "0000<br>";
        strout = strout + "EventCount:" + br.ReadByte().ToString() + "0000<br>";
        strout = strout + "CardLength+CardCompress:" + br.ReadByte().ToString() + "<br>";
        strout = strout + "PasswordLen:" + br.ReadByte().ToString() + "<br>";
        strout = strout + "DisplayLen:" + br.ReadByte().ToString() + "<br>";
        strout = strout + "Effect_DateRange:" + br.ReadByte().ToString() + "<br>";
        strout = strout + "IsHoliday:" + br.ReadByte().ToString() + "<br>";
        strout = strout + "MasterCardUse:" + br.ReadByte().ToString() + "<br>";
        strout = strout + "DoorUseCount:" + br.ReadByte().ToString() + "<br>";
        strout = strout + "Sno:" + br.ReadByte().ToString() + "<br>";
        strout = strout + "Reserve1:" + br.ReadByte().ToString() + "<br>";
        strout = strout + "Reserve2:" + br.ReadByte().ToString() + "<br>";
        br = null;
        return strout;
    }
    /// <summary>
    /// Layout is a count byte, then per entry a little-endian Int16 node and a type byte, so 1 +
    /// 3*count bytes are needed. A count of 0 yields only the header line.
    /// </summary>
    public static string GetGcuChildDeviceStruData(byte[] strudata)
    {
        System.IO.BinaryReader br = new System.IO.BinaryReader(new System.IO.MemoryStream(strudata));
        br.BaseStream.Seek(0, SeekOrigin.Begin);
        string strout = null;
        int i, count = 0;
        count = br.ReadByte();
        strout = strout + "ChildDeviceCount:" + count.ToString() + "<br>";
        for (i = 0; i < count; i++)
        {
            strout = strout + "ChildDeviceNod:" + br.ReadInt16().ToString() + " --> ";
            strout = strout + "ChildDeviceType:" + br.ReadByte().ToString() + "<br>";
        }
        br = null;
        return strout;
    }
    /// <summary>
    /// Expects 19 bytes: three flags, a 10-byte release code, then six more bytes.
    /// </summary>
    public static string GetGcuOtherParamsStruData(byte[] strudata)
    {
        System.IO.BinaryReader br = new System.IO.BinaryReader(new System.IO.MemoryStream(strudata));
        br.BaseStream.Seek(0, SeekOrigin.Begin);
        string strout = null;
        int i;
        strout = strout + "刷卡紀錄是覆蓋:" + br.ReadByte().ToString() + "<br>";
        strout = strout + "沒有合法卡時是否開門:" + br.ReadByte().ToString() + "<br>";
        strout = strout + "當卡號+密碼,卡號是否可用按鍵輸入:" + br.ReadByte().ToString() + "<br>";
        strout = strout + "解除碼";
        // Each byte becomes the char of the same code (0..255), so zero padding stays in the text
        // as NUL characters.
        for (i = 0; i < 10; i++)
        {
            strout = strout + Convert.ToChar(br.ReadByte());
        }
        strout = strout + "<br>";
        strout = strout + "輸入錯誤次數:" + br.ReadByte().ToString() + "<br>";
        strout = strout + "解除模式:" + br.ReadByte().ToString() + "<br>";
        strout = strout + "非法卡發警報:" + br.ReadByte().ToString() + "<br>";
        strout = strout + "L型讀卡機雙向管制:" + br.ReadByte().ToString() + "<br>";
        strout = strout + "假日權限是否再比對平日權限:" + br.ReadByte().ToString() + "<br>";
        strout = strout + "Anti 重覆刷卡延遲:" + br.ReadByte().ToString() + "<br>";
        br = null;
        return strout;
    }


    /// <summary>
    /// byte 轉換成 ascii
    /// </summary>
    /// <param name="buffer"></param>
    /// <returns></returns>
    public static string ByteArrayToString(byte[] buffer)
    {
        // Stops at the first 0x00 but keeps that NUL in the result; an empty array returns "".
        string RetStr = "";
        for (int i = 0; i < buffer.Length; i++)
        {
            RetStr = RetStr + Convert.ToChar(buffer[i]);
            if (buffer[i] == 0x00)
                return RetStr;
        }
        return RetStr;
    }

    /// <summary>
    /// 將位元組陣列轉換成16進位表示形式
    /// </summary>
    /// <param name="bData"></param>
    /// <returns></returns>
    public static string Bytes2HexStr(byte[] bData)
    {
        // Two uppercase hex digits and a space per byte, trailing space included, e.g. {0x0A,
        // 0xFF} gives "0A FF ".
        string sTemp = string.Empty;
        for (int i = 0; i < bData.Length; i++)
            sTemp = sTemp + bData[i].ToString("X2") + " ";
        return sTemp;
    }

    public static string GenID()
    {
        // 18 digits down to ten-thousandths of a second. Calls closer together than the clock
        // resolution return the same string.
        return DateTime.Now.ToString("yyyyMMddHHmmssffff");
    }

    public static T NumToEnum<T>(int number)
    {
        // Enum.ToObject does not check that the number is a defined member, so undefined values
        // pass through unchanged.
        return (T)Enum.ToObject(typeof(T), number);
    }

    public static T StringToEnum<T>(string name)
    {
        // Enum.Parse is case-sensitive, also accepts numeric strings, and throws ArgumentException
        // for unknown names.
        return (T)Enum.Parse(typeof(T), name);
    }

    /// <summary>
    /// Shifts then masks, e.g. (3, 4, 0xF0) gives 0x30. Bits shifted outside the mask are dropped.
    /// </summary>
    public static int intToBitint(int inInt, int inLsh, int inMask)
    {
        return (inInt << inLsh) & inMask;
    }

    /// <summary>
    /// 填滿陣列為資料
    /// </summary>
    /// <param name="myArray"></param>
    /// <param name="mySize"></param>
    /// <param name="myUnit"></param>
    public static void FillMemory(byte[] myArray, int mySize, byte myUnit)
    {
        int i;
        // mySize must not exceed the array length or IndexOutOfRangeException is thrown after the
        // earlier bytes are already filled. Zero or negative writes nothing.
        for (i = 0; i < mySize; i++)
        {
            myArray[i] = myUnit;
        }
    }

    public static void FillMemory(byte[] myArray, int inx, int mySize, byte myUnit)
    {
        int i;
        // Writes myArray[inx] through myArray[inx + mySize - 1]; both ends must lie inside the
        // array.
        for (i = 0; i < mySize; i++)
        {
            myArray[inx + i] = myUnit;
        }
    }


    public enum DeviceType
    {
        /// <summary>
        /// mcu
        /// </summary>
        MCU = 64,
        /// <summary>
        /// MCU Pix    1根單頭讀卡機，主節點和單頭讀卡機共存的情況
        /// </summary>
        MCU0800 = 65,
        /// <summary>
        /// MCU Pix     單根讀卡機，MCU只用來控制8聯繼電器輸出(即:主節點不當單頭讀卡機用)
        /// </summary>
        MCU0008 = 66,
        /// <summary>
        /// MCU Pix    2根單頭讀卡機，主節點和單頭讀卡機共存的情況
        /// </summary>
        MCU1600 = 67,
        /// <summary>
        /// MCU Pix     單根讀卡機，MCU只用來控制8聯繼電器輸出(即:主節點不當單頭讀卡機用)
        /// </summary>
        MCU0016 = 68,
        Wiegand = 96, //韋根介面
        DIU = 97, //DIU產品
        BCU = 98, //BCU晶片鐵盒
        T2 = 99, //B型讀卡機
        DIU3 = 100, //DIU2參考型態  
        PXR68MSL = 101, //PXR68MS 高度修改為1.4公分
        PXR50MS = 3, //PXR50MS
        PXR32 = 5,//PXR32 Help PXR42
        PXR30 = 6,  //PXR30 Help PXR32
        PXR34M = 7,//PXR34M Help PXR335B  
        TCUASK = 8,// TCUASK
        PXR8262M3S = 9,  // PXR8262M3S
        PXR66MS = 10, //PXR66MS
        PXR94MSK = 11,  //PXR94MSK
        PXR92MS = 12,  // PXR92MS
        PXR92MSK = 13, //PXR92MSK
        PXR82MSK = 14,  //PXR82MSK
        PXR62MSK = 15,  //PXR62MSK
        PXR92ES = 16, //PXR92ES
        PXR92ESK = 17, //PXR92ESK
        PXR82ESK = 18, //PXR82ESK
        PXR62ESK = 19, //PXR62ESK
        PXR62ES = 20, //PXR62ES
        PXR52ES = 21, //PXR52ES
        PXR54ESK = 22, //PXR54ESK
        PXR52ESK = 23, //PXR52ESK
        PXR52MS = 24, //PXR52MS
        PXR62MS = 25,  //PXR62MS
        PXR82ES = 26, //PXR82ES
        PXR82MS = 27, //PXR82MS
        PXR80MSF = 28, //PXR80MSF   
        PXR94ESK = 29, //PXR94ESK
        PXR54MSK = 30, //PXR54MSK
        PXR52MSK = 31, //PXR52MSK
        ACU200 = 32, //ACU-200
        ACU200W = 33, //ACU-200W
        PXR52ESL = 36, //PXR52ESL
        PXR52ESKL = 37, //PXR52ESKL
        PXR52MSL = 38, //PXR52MSL
        PXR52MSLK = 39, //PXR52MSLK
        PXR62ESL = 40, //PXR62ESL
        PXR62MSL = 41, //PXR62MSL
        PXR66ESL = 42, //PXR66ESL
        PXR66MSL = 43, //PXR66MSL
        RCUESKL = 44, //RCUESKL
        RCUMSKL = 45, //RCUMSKL
        TCUESKL = 46, //TCUESKL
        TCUMSKL = 47, //TCUMSKL
        PXR34ESKL = 48, //PXR34ESKL
        PXR34MSKL = 49, //PXR34MSKL
        ACU100 = 50, //ACU-100
        PXR82ESL = 51, //PXR82ESL
        PXR82MSL = 52, //PXR82MSL
        ECU3000 = 53, //ECU3000
        PXR92MSL = 54, //PXR92MSL
        PXR92MSKL = 55, //PXR92MSKL
        PXR82MSKL = 56, //PXR82MSKL
        PXR92ESL = 58, //PXR92ESL
        PXR92ESKL = 59, //PXR92ESKL
        PXR82ESKL = 60, //PXR82ESKL
        PXR82MDSKL = 62, //PXR82MDSKL
        PXR94MSKL = 80, //PXR94MSKL
        PXR94ESKL = 81, //PXR94ESKL
        PXR96EFSKL = 84, //PXR96EFSKL
        PXR96MFSKL = 85, //PXR96MFSKL
        PXR96FSKL = 86, //PXR96FSKL
        PXR82MFSL = 87, //PXR82MFSL
        PXR82EFSL = 88, //PXR82EFSL
        PXR93MSL = 89, //PXR93MSL
        PXR93MSKL = 90, //PXR93MSKL
        PXR93ESL = 91, //PXR93ESL
        PXR93ESKL = 92, //PXR93ESKL
        PXR92MWSBE = 103, //PXR92MWSBE
        PXR93MSKG = 104, //PXR93MSKG
        PXRRNMWSK = 105,  //PXRRNMWSK 
        PXR14MWSKD = 106, //PXR14MWSKD 
        PXRQ1MxS = 107, //PXRQ1MxS  
        PXRK1MWSK = 108, //PXRK1MWSK
        PXRQ1ExS = 109, //PXRQ1ExS
        PXR92MWSKBE = 110, //PXR92MWSKBE
        PXRRMEWSK = 111, //PXRRMEWSK  
        PXR82MFSL_A6 = 166, //PXR82MFSL_A6          
        PXR66MSL_R = 167, //PXR66MSL-R
        PXR942MSL_R = 168,  //PXR942MSL-R
        PXR942MSL_RC = 169,  //PXR942MSL-RC
        PXR97MSKL = 170, //PXR97MSKL
        PXR82MFVS = 173, //PXR82MFVS
        HSK240 = 192, //HSK-240
        NCU = 224, //NCU
        PXR81MFS = 219, //PXR81MFS
        PXR81EFS = 220, //PXR81EFS
        PXR12MSK = 221, //PXR12MSK
        PXR12ESK = 222, //PXR12ESK
        PXR10MSK = 223, //PXR10MSK
        PXR10ESK = 224, //PXR10ESK
        PXR13MS = 225, //PXR13MS
        PXR13MSK = 226, //PXR13MSK
        PXR13ES = 227, //PXR13ES
        PXR13ESK = 228, //PXR13ESK
        PXRA1MWSWR = 233, //PXRA1MWSWR
        PXRA1EWSWR = 234, //PXRA1EWSWR
        PXRA2MWSWR = 235, //PXRA2MWSWR
        PXRA2EWSWR = 236, //PXRA2EWSWR
        PXR10MWSK = 237, //PXR10MWSK
        PXR14MWSK = 238, //PXR14MWSK
        PXR14MS = 239,  //PXR14MS
    }

    public enum NcuFunction
    {
        SetDateTime = 0x00,
        GetDateTIme = 0x01,
        GetConnectDevice = 0x02,
        GetALLDevice = 0x03,
        GetVersion = 0x04,
        SetOtherParam = 0x05,
        GetOtherParam = 0x06,
    }
}
