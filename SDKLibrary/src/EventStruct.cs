using System.Runtime.InteropServices;

namespace SDKLibrary
{
    // The 72-byte record slots that the polls write (CRAC960_DLL.PollingEx, CHDE200_DLL,
    // CHDE200N_DLL, CHDE960_DLL): ASCII fields at 0 (12 bytes), 12 (date-time "yyyy/MM/dd
    // HH:mm:ss", 20), 32 (card, 20), 52 (device/reader, 10) and 62 (status, 10).

    /// <summary>
    /// One polled record: record/event code, date-time, card, device, status (the HDE-200N
    /// records too, which the monitor reads as NEventStruct).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct EventStruct
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)] public byte[] EventCode;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)] public byte[] DateTime;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)] public byte[] Card;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)] public byte[] DeviceID;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)] public byte[] StatusCode;
    }

    /// <summary>One polled RAC-2000/2200 record: event code, date-time, card, device, reader.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SEventStruct
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)] public byte[] cEventCode;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)] public byte[] cDateTime;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)] public byte[] cCard;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)] public byte[] cDeviceID;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)] public byte[] cReaderID;
    }

    /// <summary>The NCU poll types (SendNCU.NCU3196(PType)): 1 the E2 events, 2 the I2 events.</summary>
    public enum DecodePollType
    {
        SendPollingE2 = 1,
        SendPollingI2 = 2
    }

    /// <summary>The NCU event layouts by poll type (1: 0x40, 512 events; 2: 0x28, 64 events).</summary>
    public enum AlarmPollingType
    {
        AlarmPolling_E2_512Events = 1,
        AlarmPolling_I2_64Events = 2
    }
}
