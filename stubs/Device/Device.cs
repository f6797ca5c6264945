// Stand-in for the access controllers, readers and NCUs that SDKLibrary (and EvbeVex's Universal
// commands) reach over TCP (default ports 4660, 3195, 3196). It listens on loopback, reads the
// command frames the SDK writes and answers each with a reply of the shape the SDK's decoders
// check. It keeps what set commands send and answers get commands with it (until then what a
// fresh controller holds, Device.Params.cs, else zeros) in the layout each reader takes, bells and
// shifts per entry, door tables per door,
// keeps the cards that Universal 2201/2202 add and delete for 2200/2203, keeps a RAC-2000 EEPROM
// (GCU function 12 writes address low, high, length, data; 11 sets address and length, and the
// read of 11 answers those bytes; once function 1, its date-time, has been set, the read of 1
// answers it with the function byte first), and hands out the event
// records queued at start to polls (GCU 10/1F, Universal 2204, NCU 05); the HDE-100 cards: see
// Device.Hde100.cs; the HAC-4200N readers' options (Universal 200F): Device.Readers.cs. Nothing else.
//
//   GCU/AGC   19 PK NODE A2 A1 A0 CMD ~LEN LEN [lo hi] DATA CRCL CRCH 03
//             -> 91 PK NODE A2 A1 A0 CMD STATUS ~LEN LEN [lo hi] DATA CRCL CRCH 03
//             (CMD 20-26: Universal, DATA = sub-command, parameters)
//   RCU       24 PK NODE 00 CMD ~LEN LEN [lo hi] DATA 03 CRCL CRCH
//             -> 42 PK NODE 00 CMD 00 STATUS ~LEN LEN DATA 03 CRCL CRCH
//   NCU       02 19 91 07 LEN(4, low first) PK CMD SUB STATUS DATA -> same head, reply data
//
//   mono Device.exe [--agent HEX6] [--event HEX]... [--card HEX]... [port...]      (ports: 4660 3195 3196)
// --agent is the controller's agent code as the SDK holds it (3 bytes, default 000000); each
// --event is one event record, in the layout the polled device type uses; each --card one record
// of the GCU card table (Device.GcuCards.cs), as GCU function 5 adds it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace DeviceStandIn
{
    public partial class Device : IDisposable
    {
        // Universal get -> the set whose values it reads back.
        static readonly Dictionary<int, int> UniGets = new Dictionary<int, int> {
            { 0x2001, 0x2001 }, { 0x2003, 0x2002 }, { 0x2005, 0x2004 }, { 0x2007, 0x2006 }, { 0x2101, 0x2100 },
            { 0x2104, 0x2103 }, { 0x2105, 0x2105 }, { 0x2107, 0x2106 }, { 0x210A, 0x2109 }, { 0x210D, 0x210C },
            { 0x210F, 0x210E }, { 0x2207, 0x2205 }, { 0x220A, 0x2208 }, { 0x220B, 0x220B }, { 0x2301, 0x2300 },
            { 0x2303, 0x2302 }, { 0x2401, 0x2400 }, { 0x2404, 0x2402 }, { 0x2504, 0x2503 },
            { 0x2509, 0x2508 }, { 0x2601, 0x2600 }, { 0x2603, 0x2602 } };
        // Gets whose readers take the set's bytes with no status byte ahead, and those that read
        // status, a count of blocks (here the one block held), then the block.
        static readonly int[] Bare = { 0x2101, 0x2601 }, Counted = { 0x2007, 0x2104, 0x2107 };
        // Bell (2500) and shift (250A) sets lead with the entry's number in 2 and 1 bytes; their
        // reads (2502; 2507, 250C) name it in 2 bytes and get status + that entry's bytes.
        static readonly Dictionary<int, int> KeyLength = new Dictionary<int, int> { { 0x2500, 2 }, { 0x250A, 1 } };
        static readonly Dictionary<int, int> EntryGets = new Dictionary<int, int> { { 0x2502, 0x2500 }, { 0x2507, 0x250A }, { 0x250C, 0x250A } };
        // GCU read table or function -> the one that sets it (system parameters 1/2, date-time 21/22,
        // RAC-340 13/12).
        static readonly Dictionary<int, int> TableGets = new Dictionary<int, int> { { 1, 2 }, { 22, 21 }, { 12, 13 } };
        const int ZeroLength = 16;

        readonly byte[] agent;
        readonly Dictionary<string, byte[]> values = new Dictionary<string, byte[]>();
        readonly byte[] ee = new byte[0x10000];   // RAC-2000 EEPROM: GCU function 11 points and reads, 12 writes
        int eeAt, eeLen = 256;
        readonly List<byte[]> cards = new List<byte[]>();   // 16-byte card number, item count, items
        readonly Queue<byte[]> events = new Queue<byte[]>();
        readonly List<TcpListener> listeners = new List<TcpListener>();
        readonly List<TcpClient> clients = new List<TcpClient>();

        public Device(byte[] agentCode = null, IEnumerable<byte[]> eventRecords = null)
        {
            agent = agentCode ?? new byte[3];
            foreach (byte[] e in eventRecords ?? new byte[0][]) events.Enqueue(e);
        }

        /// <summary>Listens on 127.0.0.1 at each port (0 = a free one) and returns the ports taken.</summary>
        public int[] Start(params int[] ports)
        {
            foreach (int p in ports)
            {
                TcpListener l = new TcpListener(IPAddress.Loopback, p);
                l.Start();
                listeners.Add(l);
                new Thread(() => Accept(l)) { IsBackground = true }.Start();
            }
            return listeners.Select(l => ((IPEndPoint)l.LocalEndpoint).Port).ToArray();
        }

        public void Dispose()
        {
            lock (clients)
            {
                foreach (TcpListener l in listeners) l.Stop();
                foreach (TcpClient c in clients) c.Close();
            }
        }

        public static void Main(string[] args)
        {
            byte[] agentCode = null;
            List<byte[]> records = new List<byte[]>();
            List<int> ports = new List<int>();
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--agent") agentCode = Hex(args[++i]);
                else if (args[i] == "--event") records.Add(Hex(args[++i]));
                else if (args[i] == "--card") StartCards.Add(Hex(args[++i]));
                else ports.Add(int.Parse(args[i]));
            }
            if (ports.Count == 0) ports.AddRange(new[] { 4660, 3195, 3196 });
            Device d = new Device(agentCode, records);
            Console.WriteLine("device stand-in on 127.0.0.1:" + string.Join(",", d.Start(ports.ToArray())));
            Thread.Sleep(Timeout.Infinite);
        }

        static byte[] Hex(string s)
        {
            s = s.Replace(" ", "").Replace("-", "");
            return Enumerable.Range(0, s.Length / 2).Select(i => Convert.ToByte(s.Substring(i * 2, 2), 16)).ToArray();
        }

        void Accept(TcpListener l)
        {
            try
            {
                while (true)
                {
                    TcpClient c = l.AcceptTcpClient();
                    lock (clients) clients.Add(c);
                    new Thread(() => Serve(c)) { IsBackground = true }.Start();
                }
            }
            catch (Exception) { }   // listener stopped
        }

        void Serve(TcpClient c)
        {
            try
            {
                using (c)
                {
                    NetworkStream s = c.GetStream();
                    byte[] first = new byte[1];
                    while (s.Read(first, 0, 1) == 1)
                    {
                        byte[] reply;
                        lock (values)
                        {
                            if (first[0] == 0x19) reply = Gcu(ReadFrame(s, first[0], 9, 8, 3));
                            else if (first[0] == 0x24) reply = Rcu(ReadFrame(s, first[0], 7, 6, 3));
                            else if (first[0] == 0x02) reply = Ncu(s);
                            else continue;   // not a frame start: skip the byte
                        }
                        s.Write(reply, 0, reply.Length);
                    }
                }
            }
            catch (Exception) { }   // peer gone or stand-in stopped
        }

        static byte[] ReadN(NetworkStream s, byte[] buf, int from, int count)
        {
            while (count > 0)
            {
                int n = s.Read(buf, from, count);
                if (n <= 0) throw new System.IO.EndOfStreamException();
                from += n; count -= n;
            }
            return buf;
        }

        // Head of headLen bytes whose byte lenAt is the data length (0: two length bytes follow, low first).
        static byte[] ReadFrame(NetworkStream s, byte stx, int headLen, int lenAt, int tail)
        {
            byte[] f = new byte[headLen + 2];
            f[0] = stx;
            ReadN(s, f, 1, headLen - 1);
            int len = f[lenAt], at = headLen;
            if (len == 0) { ReadN(s, f, headLen, 2); len = f[headLen] | f[headLen + 1] << 8; at += 2; }
            Array.Resize(ref f, at + len + tail);
            return ReadN(s, f, at, len + tail);
        }

        static byte[] Data(byte[] f, int lenAt)
        {
            int len = f[lenAt], at = lenAt + 1;
            if (len == 0) { len = f[at] | f[at + 1] << 8; at += 2; }
            return f.Skip(at).Take(len).ToArray();
        }

        byte[] Get(string key, int length = ZeroLength)
        {
            byte[] v;
            return values.TryGetValue(key, out v) ? v : Fresh(key, length);
        }

        byte[] Gcu(byte[] f)
        {
            byte cmd = f[6];
            byte[] data = Data(f, 8);
            byte[] answer = { 0 };
            byte[] cardAnswer = Hde100(cmd, data) ?? GcuCards(cmd, data);   // the card table: Device.Hde100.cs, Device.GcuCards.cs
            if (cardAnswer != null)
                answer = cardAnswer;
            else if (cmd >= 0x20 && cmd <= 0x26 && data.Length > 0)
                answer = Universal(cmd << 8 | data[0], data.Skip(1).ToArray());
            else if (cmd == 0x00 && data.Length > 0 && data[0] == 11)
                answer = ee.Skip(eeAt).Take(eeLen).ToArray();
            else if (cmd == 0x00 && data.Length > 0 && data[0] == 1 && values.ContainsKey("T1"))   // RAC-2000 date-time (set by 1): the function byte first, as its readers strip it
                answer = new byte[] { 1 }.Concat(Get("T1", 7)).ToArray();
            else if (cmd == 0x00 && data.Length > 0)
                answer = Get("T" + (TableGets.ContainsKey(data[0]) ? TableGets[data[0]] : data[0]));
            else if ((cmd == 0x01 || cmd == 0x02) && data.Length > 0)
            {
                int func = data[0];
                byte[] payload = data.Skip(1).ToArray();
                if (func == 0x42) answer = agent.ToArray();
                else if (Memory(func, payload, ref answer)) { }   // HDE-200 tables and parameters (Device.Params.cs)
                else if (func == 11 && payload.Length == 3) { eeAt = payload[0] | payload[1] << 8; eeLen = payload[2] == 0 ? 256 : payload[2]; }
                else if (func == 12 && payload.Length > 3) Array.Copy(payload, 3, ee, payload[0] | payload[1] << 8, payload.Length - 3);
                else if (payload.Length > 0) values["T" + func] = payload;
                else answer = Get("T" + (TableGets.ContainsKey(func) ? TableGets[func] : func));
            }
            else if (cmd == 0x10 || cmd == 0x1F)
                answer = events.Count > 0 ? new byte[] { 1 }.Concat(events.Dequeue()).ToArray() : new byte[] { 0 };
            return GcuReply(f, 0, answer);
        }

        byte[] Universal(int code, byte[] p)
        {
            byte[] ok = { 0 };
            byte[] keptAnswer = WeekTables(code, p) ?? ReaderOptions(code, p);   // week tables by group: Device.Weeks.cs; readers' options: Device.Readers.cs
            if (keptAnswer != null)
                return keptAnswer;
            switch (code)
            {
                case 0x2200:   // totals: status, cards (4, low first), records (4, low first)
                    return ok.Concat(BitConverter.GetBytes(cards.Count)).Concat(BitConverter.GetBytes(events.Count)).ToArray();
                case 0x2201:   // count, then per card: 16-byte number, item count, items (tag, length 2, value)
                    for (int i = 0, at = 1; i < (p.Length > 0 ? p[0] : 0) && at + 17 <= p.Length; i++)
                    {
                        int end = at + 17;
                        for (int j = 0; j < p[at + 16] && end + 3 <= p.Length; j++) end += 3 + (p[end + 1] | p[end + 2] << 8);
                        byte[] card = p.Skip(at).Take(Math.Min(end, p.Length) - at).ToArray();
                        cards.RemoveAll(k => SameCard(k, card));
                        cards.Add(card);
                        at = end;
                    }
                    return ok;
                case 0x2202:   // count, then per card: 16-byte number and one byte
                    for (int i = 0, at = 1; i < (p.Length > 0 ? p[0] : 0) && at + 16 <= p.Length; i++, at += 17)
                    {
                        byte[] card = p.Skip(at).Take(16).ToArray();
                        cards.RemoveAll(k => SameCard(k, card));
                    }
                    return ok;
                case 0x2203:   // the asked card, or every card when none is named: status, count, cards
                    List<byte[]> found = p.Any(b => b != 0) ? cards.Where(k => SameCard(k, p)).ToList() : cards;
                    return ok.Concat(new[] { (byte)found.Count }).Concat(found.SelectMany(k => k)).ToArray();
                case 0x2204:   // queued records: status, count, records
                    byte[][] recs = events.ToArray();
                    events.Clear();
                    return ok.Concat(new[] { (byte)recs.Length }).Concat(recs.SelectMany(r => r)).ToArray();
            }
            byte[] held = Held(code, p);   // system information, door tables (Device.Params.cs)
            if (held != null)
                return held;
            if (UniGets.ContainsKey(code))
            {
                byte[] v = Get("U" + UniGets[code].ToString("X4"));
                return Bare.Contains(code) ? v : ok.Concat(Counted.Contains(code) ? new byte[] { 1 } : new byte[0]).Concat(v).ToArray();
            }
            if (EntryGets.ContainsKey(code))
                return ok.Concat(Get("U" + EntryGets[code].ToString("X4") + "/" + (p.Length > 0 ? p[0] : 0))).ToArray();
            if (KeyLength.ContainsKey(code) && p.Length > KeyLength[code])
                values["U" + code.ToString("X4") + "/" + p[0]] = p.Skip(KeyLength[code]).ToArray();
            else
                values["U" + code.ToString("X4")] = p;
            return ok;
        }

        // Card numbers as sent: 16 bytes, zero-padded; a shorter key matches its leading bytes.
        static bool SameCard(byte[] card, byte[] key)
        {
            int n = key.Take(16).Reverse().SkipWhile(b => b == 0).Count();
            return n > 0 && card.Take(16).Reverse().SkipWhile(b => b == 0).Count() == n && card.Take(n).SequenceEqual(key.Take(n));
        }

        byte[] GcuReply(byte[] f, byte status, byte[] data)
        {
            List<byte> r = new List<byte> { 0x91, f[1], f[2], agent[2], agent[1], agent[0], f[6], status };
            if (data.Length <= 255) r.AddRange(new[] { (byte)~data.Length, (byte)data.Length });
            else r.AddRange(new[] { (byte)~((data.Length & 0xFF) ^ (data.Length >> 8)), (byte)0, (byte)data.Length, (byte)(data.Length >> 8) });
            r.AddRange(data);
            int crc = Crc16(r, r.Count);
            r.AddRange(new[] { (byte)crc, (byte)(crc >> 8), (byte)0x03 });
            byte[] reply = r.ToArray();
            Array.Copy(Encrypt(agent, reply[1], reply[reply.Length - 3], reply[reply.Length - 2]), 0, reply, 3, 3);
            return reply;
        }

        byte[] Rcu(byte[] f)
        {
            byte cmd = f[4];
            byte[] data = Data(f, 6);
            byte[] answer = { 0 };
            if ((cmd == 0x00 || cmd == 0x12) && data.Length > 0)
                answer = Get("R" + cmd + "/" + data[0]);
            else if ((cmd == 0x01 || cmd == 0x03 || cmd == 0x13) && data.Length > 1)
                values["R" + (cmd == 0x13 ? 0x12 : 0) + "/" + data[0]] = data.Skip(1).ToArray();
            List<byte> r = new List<byte> { 0x42, f[1], f[2], 0, cmd, 0, 0, (byte)~answer.Length, (byte)answer.Length };
            r.AddRange(answer);
            r.Add(0x03);
            int crc = Crc16(r, r.Count);
            r.AddRange(new[] { (byte)crc, (byte)(crc >> 8) });
            return r.ToArray();
        }

        byte[] Ncu(NetworkStream s)
        {
            byte[] head = new byte[12];
            head[0] = 0x02;
            ReadN(s, head, 1, 11);
            int len = BitConverter.ToInt32(head, 4);
            byte[] data = ReadN(s, new byte[len], 0, len);
            int cmd = head[9], sub = head[10];
            byte[] answer = new byte[0];
            if (cmd == 3 && sub == 8) answer = Get("N3/7", 7);
            else if (cmd == 5 && sub != 4 && sub != 8) answer = events.Count > 0 ? events.Dequeue() : answer;
            else if (len > 0) values["N" + cmd + "/" + sub] = data;
            else if (values.ContainsKey("N" + cmd + "/" + sub)) answer = values["N" + cmd + "/" + sub];
            byte[] reply = new byte[12 + answer.Length];
            Array.Copy(head, reply, 12);
            Array.Copy(BitConverter.GetBytes(answer.Length), 0, reply, 4, 4);
            reply[11] = 0;
            Array.Copy(answer, 0, reply, 12, answer.Length);
            return reply;
        }

        // CRC-16, reflected polynomial 0xA001, start 0xFFFF (sent low byte first).
        static int Crc16(IList<byte> b, int count)
        {
            int crc = 0xFFFF;
            for (int i = 0; i < count; i++)
            {
                crc ^= b[i];
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1;
            }
            return crc;
        }

        // The agent code as it travels in bytes 3-5, mixed with the packet number and the CRC; an
        // all-zero code stays zero.
        static byte[] Encrypt(byte[] code, byte pack, byte crcL, byte crcH)
        {
            if (code.All(b => b == 0)) return new byte[3];
            int k1 = crcL << 16 | pack << 8 | crcH;
            int k2 = (pack << 16 | crcH << 8 | crcL) ^ 0xFFFFFF;
            int k3 = crcH << 16 | crcL << 8 | pack;
            int v = code[2] << 16 | code[1] << 8 | code[0];
            v = Ror4(v ^ k1);
            v = Ror4(v ^ k2);
            v ^= k3;
            return new[] { (byte)(v >> 16), (byte)(v >> 8), (byte)v };
        }

        static int Ror4(int v) { return (v & 0xFFFFF0) >> 4 | (v & 0x0F) << 20; }
    }
}
