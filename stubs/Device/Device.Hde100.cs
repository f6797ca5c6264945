// Device stand-in (see Device.cs), the HDE-100 elevator controller's cards as LanmeLor's
// Rac2000ELDownload sends them through SDKLibrary's CHDE100DLL (the HDE-960 card commands in GCU
// read/write frames): function 5 adds cards of 23 bytes (type, 12-byte card number, holiday, time
// group, 8 floor bytes), 6 deletes the card named in ASCII, 7 answers its 23 bytes (none when it
// is not held); they are kept in the GCU card table (Device.GcuCards.cs) by their number, which
// also clears them all (8).
using System.Linq;

namespace DeviceStandIn
{
    public partial class Device
    {
        const int HdeCardLength = 23;

        /// <summary>The answer of an HDE-100 card command, or null for the other commands.</summary>
        byte[] Hde100(byte cmd, byte[] data)
        {
            if ((cmd != 0x01 && cmd != 0x02) || data.Length < 2) return null;
            byte[] p = data.Skip(1).ToArray();
            if (data[0] == 5 && p.Length == 1 + p[0] * HdeCardLength)
            {
                for (int i = 0; i < p[0]; i++)
                {
                    byte[] card = p.Skip(1 + i * HdeCardLength).Take(HdeCardLength).ToArray();
                    gcuCards.RemoveAll(k => HdeSameCard(k, card.Skip(1).Take(12).ToArray()));
                    gcuCards.Add(card);
                }
                return new byte[] { 0 };
            }
            if (data[0] == 6 && gcuCards.Any(k => HdeSameCard(k, p)))
            {
                gcuCards.RemoveAll(k => HdeSameCard(k, p));
                return new byte[] { 0 };
            }
            if (data[0] == 7)
                return gcuCards.Where(k => HdeSameCard(k, p)).SelectMany(k => k).ToArray();
            return null;
        }

        // A held HDE-100 card's number against a key, both without their trailing zero bytes.
        static bool HdeSameCard(byte[] card, byte[] key)
        {
            if (card.Length != HdeCardLength) return false;
            byte[] number = card.Skip(1).Take(12).Reverse().SkipWhile(b => b == 0).Reverse().ToArray();
            return number.Length > 0 && number.SequenceEqual(key.Reverse().SkipWhile(b => b == 0).Reverse());
        }
    }
}
