// Device stand-in (see Device.cs), the readers behind a HAC-4200N, reached through its transparent
// command (Universal 200F): channel, reply time (2), reader number (2, low first), read (1) or
// write (2), data length (2, low first), data. A write's data is an item code and its bytes, kept
// per reader at the item's place in its 30-byte option record (SDKLibrary.struSReaderR100:
// machine code, versions, 7 reserved, item 4 (2 bytes), item 22 (10), item 24, item 25, item 54
// (4), item 64, item 57). A read answers status, channel, reader number, read, the length of what
// follows (2), the item asked, then that reader's record (zeros where nothing was written).
using System;
using System.Collections.Generic;
using System.Linq;

namespace DeviceStandIn
{
    public partial class Device
    {
        // item code -> its place and width in the record
        static readonly Dictionary<int, int[]> ReaderItems = new Dictionary<int, int[]> {
            { 4, new[] { 10, 2 } }, { 22, new[] { 12, 10 } }, { 24, new[] { 22, 1 } }, { 25, new[] { 23, 1 } },
            { 54, new[] { 24, 4 } }, { 64, new[] { 28, 1 } }, { 57, new[] { 29, 1 } } };
        readonly Dictionary<int, byte[]> readers = new Dictionary<int, byte[]>();

        /// <summary>The answer of a reader-option read or write, or null for the other commands.</summary>
        byte[] ReaderOptions(int code, byte[] p)
        {
            if (code != 0x200F || p.Length < 9)
                return null;
            int reader = p[3] | p[4] << 8;
            byte[] record, data = p.Skip(9).Take((p[6] | p[7] << 8) - 1).ToArray();   // after the item code, p[8]
            if (!readers.TryGetValue(reader, out record))
                readers[reader] = record = new byte[30];
            int[] item;
            if (p[5] == 1)
                return new byte[] { 0, p[0], p[3], p[4], 1, (byte)(record.Length + 1), 0, p[8] }.Concat(record).ToArray();
            if (p[5] != 2 || !ReaderItems.TryGetValue(p[8], out item))
                return null;
            Array.Clear(record, item[0], item[1]);
            Array.Copy(data, 0, record, item[0], Math.Min(data.Length, item[1]));
            return new byte[] { 0 };
        }
    }
}
