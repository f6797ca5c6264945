// Device stand-in (see Device.cs), the week tables of the Universal controllers (HDE-120, HAC):
// each SET_SCHEDULE (2205) record is kept by its group number (its first two bytes, low first), as
// the downloads send one record per group; READWEEK (2207) naming a group (two bytes, low first)
// answers status and that group's record as sent. Without a group named, or for a group not kept,
// the reads go on as for every other set: the last record sent.
using System.Collections.Generic;
using System.Linq;

namespace DeviceStandIn
{
    public partial class Device
    {
        readonly Dictionary<int, byte[]> weekTables = new Dictionary<int, byte[]>();

        /// <summary>The answer of a week-table read of a kept group, or null for the other commands (a week-table set also goes on to be kept as the last one).</summary>
        byte[] WeekTables(int code, byte[] p)
        {
            if (code == 0x2205 && p.Length >= 2)
                weekTables[p[0] | p[1] << 8] = p;
            byte[] record;
            if (code == 0x2207 && p.Length >= 2 && weekTables.TryGetValue(p[0] | p[1] << 8, out record))
                return new byte[] { 0 }.Concat(record).ToArray();
            return null;
        }
    }
}
