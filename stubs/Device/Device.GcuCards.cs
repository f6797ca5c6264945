// Device stand-in (see Device.cs), the GCU card table of the controllers that SDKLibrary's GCU/AGC
// commands reach: kept as the commands send it and answered from what is kept, as the Universal
// card table is. Function 5 (RW or write) adds records (count, then the records, all of one
// length), 6 deletes the record of one card number, 8 deletes them all; the version read (RW
// function 4) gives the number of records in bytes 7-10 (low first), and the dump (command 14:
// 01 01 begins, 02 reads on) hands the records out as kept: 01, count (2 bytes, low first), records.
// A record's card number is its bytes after the status byte, as wide as the kept system parameter
// (function 2) byte 2 says (low 6 bits); with no width kept the whole record is its key.
using System.Collections.Generic;
using System.Linq;

namespace DeviceStandIn
{
    public partial class Device
    {
        /// <summary>Card records given at start (Main's --card), as if added by function 5.</summary>
        static readonly List<byte[]> StartCards = new List<byte[]>();
        const int DumpBatch = 16;

        readonly List<byte[]> gcuCards = new List<byte[]>(StartCards);
        int dumpAt;

        /// <summary>The answer of a GCU card command, or null for the other commands (a kept write also goes on to be kept as its function's value).</summary>
        byte[] GcuCards(byte cmd, byte[] data)
        {
            if (cmd == 0x14 && data.Length > 0)
            {
                if (data[0] == 1) { dumpAt = 0; return new byte[] { 1 }; }
                byte[][] batch = gcuCards.Skip(dumpAt).Take(DumpBatch).ToArray();
                dumpAt += batch.Length;
                return new byte[] { 1, (byte)batch.Length, (byte)(batch.Length >> 8) }.Concat(batch.SelectMany(r => r)).ToArray();
            }
            if ((cmd != 0x01 && cmd != 0x02) || data.Length == 0) return null;
            byte[] p = data.Skip(1).ToArray();
            switch (data[0])
            {
                case 4:   // version: the number of cards in bytes 7-10
                    if (p.Length > 0) return null;
                    byte[] version = Get("T4").ToArray();
                    System.Array.Copy(System.BitConverter.GetBytes(gcuCards.Count), 0, version, 7, 4);
                    return version;
                case 5:
                    int count = p.Length > 0 ? p[0] : 0;
                    for (int i = 0, size = count > 0 ? (p.Length - 1) / count : 0; i < count && size > 0; i++)
                    {
                        byte[] record = p.Skip(1 + i * size).Take(size).ToArray();
                        gcuCards.RemoveAll(k => CardKey(k).SequenceEqual(CardKey(record)));
                        gcuCards.Add(record);
                    }
                    return null;
                case 6:
                    gcuCards.RemoveAll(k => CardKey(k).SequenceEqual(p));
                    return null;
                case 8:
                    gcuCards.Clear();
                    return new byte[] { 0 };
            }
            return null;
        }

        IEnumerable<byte> CardKey(byte[] record)
        {
            byte[] param = Get("T2");
            int width = param.Length > 2 ? param[2] & 0x3F : 0;
            return width > 0 ? record.Skip(1).Take(width) : record;
        }
    }
}
