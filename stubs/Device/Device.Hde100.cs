// Stand-in for the HDE-100 elevator controller's card table, as 026's Rac2000ELDownload reaches it
// through 015's CHDE100DLL (the HDE-960 card commands in GCU read/write frames): function 5 adds
// cards (a count, then per card 23 bytes: type, 12-byte card number, holiday, time group, 8 floor
// bytes), 6 deletes the card named in ASCII, 7 answers its 23 bytes (none when it is not held) and
// 8 clears them all.
using System.Collections.Generic;
using System.Linq;

namespace DeviceStandIn
{
    public partial class Device
    {
        const int HdeCardLength = 23;
        readonly List<byte[]> hdeCards = new List<byte[]>();

        /// <summary>GCU read/write functions 5, 6, 7 and 8 on the HDE-100 cards; false for any other.</summary>
        bool Hde100(int func, byte[] p, ref byte[] answer)
        {
            if (func == 5 && p.Length > 0 && p.Length == 1 + p[0] * HdeCardLength)
                for (int i = 0; i < p[0]; i++)
                {
                    byte[] card = p.Skip(1 + i * HdeCardLength).Take(HdeCardLength).ToArray();
                    hdeCards.RemoveAll(k => HdeSameCard(k, card.Skip(1).Take(12).ToArray()));
                    hdeCards.Add(card);
                }
            else if (func == 6 && p.Length > 0) hdeCards.RemoveAll(k => HdeSameCard(k, p));
            else if (func == 7 && p.Length > 0) answer = hdeCards.Where(k => HdeSameCard(k, p)).SelectMany(k => k).ToArray();
            else if (func == 8 && p.Length == 0) hdeCards.Clear();
            else return false;
            return true;
        }

        // A held card's number against a key, both without their trailing zero bytes.
        static bool HdeSameCard(byte[] card, byte[] key)
        {
            byte[] number = card.Skip(1).Take(12).Reverse().SkipWhile(b => b == 0).Reverse().ToArray();
            return number.Length > 0 && number.SequenceEqual(key.Reverse().SkipWhile(b => b == 0).Reverse());
        }
    }
}
