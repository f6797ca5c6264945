// Stand-in for the access controllers (continued from Device.cs): what a controller holds before
// anything is set, and the tables that the device set-up screens (FendaLin's Hac100Form, WCLDevice24's
// ucHAC4200N, ucHTA500, ucRAC510, ucRAC512, ucHDE200) set and read back.
//   Universal 2001     its system information: entries of code, length, value, ended by code 0
//   2100/2103/2106     a door's relay, door IO and door properties, kept per door (the first byte
//   2101/2104/2107     of a set names the door, the byte sent with a read the door read; 0 is door 1)
//   2505               adds a shift as 250A does (number, time, 16-byte name)
//   GCU 9/10, 13/14    HDE-200 tables and parameters: offset (2), length (2), then the bytes to
//                      write; a read of offset and length answers those bytes
//   GCU 4              its version
// A fresh controller holds a 4 s door relay, no bells or shifts, a full-length door property and
// attendance block, and daylight saving off from 1 January.
using System;
using System.Collections.Generic;
using System.Linq;

namespace DeviceStandIn
{
    public partial class Device
    {
        // Door read -> the set it reads back, and whether its reply has a status byte and a count.
        static readonly Dictionary<int, int> DoorGets = new Dictionary<int, int> { { 0x2101, 0x2100 }, { 0x2104, 0x2103 }, { 0x2107, 0x2106 } };
        static readonly byte[] Info = {
            0x01, 1, 0x01,                  // device code
            0x02, 1, 0x13,                  // model
            0x03, 2, 0x01, 0x05,            // firmware version 1.5
            0x04, 3, 0x10, 0x27, 0x00,      // cards it holds: 10000
            0x05, 3, 0x50, 0xC3, 0x00,      // records it holds: 50000
            0x06, 1, 1, 0x07, 1, 1, 0x08, 1, 0, 0x0A, 1, 4, 0x0B, 1, 8,   // ports, doors, readers
            0x0C, 1, 0x07, 0x10, 1, 0x03, 0x15, 1, 16, 0x16, 1, 8, 0x17, 1, 16, 0x18, 1, 8,
            0x19, 1, 0, 0x1A, 1, 1, 0x1B, 1, 4, 0x1C, 1, 0, 0x1D, 1, 0, 0x1E, 1, 0,
            0x20, 3, 0x24, 0x01, 0x15,      // firmware date 2024/01/15 (BCD)
            0x00 };
        readonly byte[] tables = new byte[0x10000], parameters = new byte[0x10000];

        /// <summary>The reply to a Universal command that this part answers; null for the others.</summary>
        byte[] Held(int code, byte[] p)
        {
            int door = p.Length > 0 && p[0] != 0 ? p[0] : 1;
            if (code == 0x2001)
                return new byte[] { 0 }.Concat(Info).ToArray();
            if (code == 0x2505)
                return Universal(0x250A, p);
            if (DoorGets.ContainsValue(code))
            {
                values["U" + code.ToString("X4") + "/" + door] = p;
                return new byte[] { 0 };
            }
            if (!DoorGets.ContainsKey(code))
                return null;
            byte[] v;
            if (!values.TryGetValue("U" + DoorGets[code].ToString("X4") + "/" + door, out v))
                v = FreshDoor(DoorGets[code], door);
            return code == 0x2101 ? v : new byte[] { 0, 1 }.Concat(v).ToArray();
        }

        static byte[] FreshDoor(int set, int door)
        {
            if (set == 0x2100) return new byte[] { (byte)door, 0, 0, 40, 0 };   // relay 4 s
            if (set == 0x2103) return new byte[] { (byte)door, 40, 0, 0, 0, 0, 0xFF, 0, 0, 0, 1, 0, 0 };
            byte[] props = new byte[77];   // the 26 properties as 2106 writes them
            props[0] = (byte)door;
            return props;
        }

        /// <summary>What a fresh controller answers for a key nothing has set.</summary>
        static byte[] Fresh(string key, int length)
        {
            switch (key.Split('/')[0])
            {
                case "U2500": return new byte[] { 0xFF, 0xFF, 0xFF, 0xFF, 0, 0, 0, 0, 0, 0, 0 };   // an unused bell
                case "U250A": return Enumerable.Repeat((byte)0xFF, 18).Concat(new byte[] { 0 }).ToArray();   // an unused shift
                case "U2503": return new byte[] { 0, 0x01, 0x01, 0, 0, 0x01, 0x01, 0, 0, 0, 0, 0, 0, 0, 0, 0 };
                case "U2508": return new byte[126];
                case "T4": return new byte[] { 4, 1, 0x05, 0, 0x24, 0x01, 0x15, 0, 0, 0, 0, 0, 0, 0, 0, 0 };
            }
            return new byte[length];
        }

        /// <summary>HDE-200 table (9 writes, 10 reads) and parameter (13, 14) memory; false for other layouts.</summary>
        bool Memory(int func, byte[] p, ref byte[] answer)
        {
            byte[] mem = func == 9 || func == 10 ? tables : func == 13 || func == 14 ? parameters : null;
            if (mem == null || p.Length < 4)
                return false;
            int at = p[0] | p[1] << 8, len = p[2] | p[3] << 8;
            if ((func == 9 || func == 13) && p.Length == 4 + len)
                Array.Copy(p, 4, mem, at, Math.Min(len, mem.Length - at));
            else if ((func == 10 || func == 14) && p.Length == 4)
                answer = mem.Skip(at).Take(len).ToArray();
            else
                return false;
            return true;
        }
    }
}
