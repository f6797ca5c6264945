/*
 * Tests the SDK's frame encoders, reply checkers, record decoder and TCP exchanges against small
 * in-process listeners on loopback. ServeOnce accepts one connection, reads one request, writes a
 * reply built from it and hands the request back, so a test can check the bytes the library sent.
 * GcuReply builds a well-formed reply that echoes the request's pack, node and command bytes with
 * a correct CRC16, leaving the test to choose only the status and data. The HDE200 test uses its
 * own listener that reads whole frames, because a 1024-byte write arrives as more than one frame.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using SDKLibrary;
using SDKLibrary.CommunicateTools;
using Xunit;

namespace Tests
{
    public class SDKTests
    {
        // A one-shot device on 127.0.0.1: takes one frame, answers with reply(frame), hands the frame back.
        private static Task<byte[]> ServeOnce(out int port, Func<byte[], byte[]> reply)
        {
            // Port 0 lets the system pick a free port. The port is read back after Start and
            // handed out before any client connects.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            port = ((IPEndPoint)listener.LocalEndpoint).Port;
            return Task.Run(() =>
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    NetworkStream stream = client.GetStream();
                    byte[] buffer = new byte[4096];
                    // The request is whatever one Read returns, trimmed to the count it reports.
                    byte[] frame = buffer.Take(stream.Read(buffer, 0, buffer.Length)).ToArray();
                    byte[] answer = reply(frame);
                    stream.Write(answer, 0, answer.Length);
                    // Waits 200 ms after writing before stopping and closing, so the client has
                    // time to read the answer.
                    System.Threading.Thread.Sleep(200);
                    listener.Stop();
                    return frame;
                }
            });
        }

        // GCU/Universal reply: 91 pack node agc[3] cmd status ~len len data crcL crcH 03 (plain agent code).
        private static byte[] GcuReply(byte[] request, byte status, params byte[] data)
        {
            // Echoes request bytes 1, 2 and 6 and writes the data length after its complement. For
            // seven data bytes that is 0xF8, 0x07.
            List<byte> r = new List<byte> { 0x91, request[1], request[2], 0, 0, 0, request[6], status, (byte)~data.Length, (byte)data.Length };
            r.AddRange(data);
            // The CRC covers every byte so far. It is appended low byte first, followed by the
            // 0x03 end byte.
            int crc = CRC16.GenCRC16(r.ToArray(), r.Count);
            r.AddRange(new byte[] { (byte)(crc & 0xFF), (byte)(crc >> 8), 0x03 });
            return r.ToArray();
        }

        [Fact]
        public void CRC16_gives_the_check_value_and_the_read_frame_carries_it_low_byte_first()
        {
            // 0x4B37 is this CRC16's result over the standard check string "123456789".
            Assert.Equal(0x4B37, CRC16.GenCRC16(System.Text.Encoding.ASCII.GetBytes("123456789"), 9));
            byte[] frame = CAGC1991.sReadEncode(1, 5, 12, ADraromexBase.EMPTY_SAGC);
            // With node 1 and pack 5, the frame reads 0x19, pack 5, node 1, three zero agent
            // bytes, command 0x00, 0xFE 0x01 (one data byte), data 0x0C (12), CRC 0x3F 0x44 and
            // end byte 0x03.
            Assert.Equal(new byte[] { 0x19, 0x05, 0x01, 0, 0, 0, 0x00, 0xFE, 0x01, 0x0C, 0x3F, 0x44, 0x03 }, frame);
        }

        [Fact]
        public void GCU_GetDateTime_sends_a_read_write_of_table_22_and_decodes_the_BCD_reply()
        {
            int port;
            // The reply data is BCD 26-12-13, then 0x07, then 15:30:45. The 0x07 byte does not
            // appear in the decoded time.
            Task<byte[]> device = ServeOnce(out port, req => GcuReply(req, 0, 0x26, 0x12, 0x13, 0x07, 0x15, 0x30, 0x45));
            DateTime time = DateTime.MinValue;
            int ret = CRAC2400DLL.GetDateTime("127.0.0.1", port, 3, ref time, 3000, (byte[])null);
            byte[] frame = device.Result;
            Assert.Equal(0, ret);
            Assert.Equal(new DateTime(2026, 12, 13, 15, 30, 45), time);
            // Node 3 goes to byte 2 and command 0x02 to byte 6, with one data byte, 22. Byte 1 is
            // taken from the sent frame because the library picks the pack number.
            Assert.Equal(new byte[] { 0x19, frame[1], 0x03, 0, 0, 0, 0x02, 0xFE, 0x01, 22 }, frame.Take(10).ToArray());
            // The request's CRC covers all but its last three bytes (the two CRC bytes and the end
            // byte).
            int crc = CRC16.GenCRC16(frame, frame.Length - 3);
            Assert.Equal(new byte[] { (byte)(crc & 0xFF), (byte)(crc >> 8), 0x03 }, frame.Skip(10).ToArray());
        }

        [Fact]
        public void Universal_command_puts_the_main_code_in_byte_6_and_the_sub_code_first_and_returns_the_reply_data()
        {
            int port;
            Task<byte[]> device = ServeOnce(out port, req => GcuReply(req, 0, 0x00, 0x5A, 0x01));
            clDeviceCommunicationInfo info = new clDeviceCommunicationInfo();
            info.Address = "127.0.0.1";
            info.AddressExt = port.ToString();
            info.Nodeid = 2;
            byte[] data = new byte[16];
            int len = 0, error = 0;
            // Node 2 with argument byte 0x01. The three reply data bytes are copied into data, and
            // their count goes to len.
            int ret = new LinkDeviceCommand().doUniCommnad(info, UniCommandList.Cmd.CMD_GET_TOTAL_2200, new byte[] { 0x01 }, 1, data, ref len, ref error);
            byte[] frame = device.Result;
            Assert.Equal(0, ret);
            Assert.Equal(3, len);
            Assert.Equal(new byte[] { 0x00, 0x5A, 0x01 }, data.Take(3).ToArray());
            // 0xFD 0x02 is the complement and length of the two data bytes: sub code 0x00 followed
            // by the argument 0x01.
            Assert.Equal(new byte[] { 0x19, frame[1], 0x02, 0, 0, 0, 0x22, 0xFD, 0x02, 0x00, 0x01 }, frame.Take(11).ToArray());
        }

        [Fact]
        public void NCU_command_frame_has_the_02_19_91_07_head_and_the_reply_data_follows_the_12_byte_head()
        {
            int port;
            // The answer copies request byte 8 and ends with three data bytes after the
            // twelve-byte head.
            Task<byte[]> device = ServeOnce(out port, req => new byte[] { 0x02, 0x19, 0x91, 0x07, 3, 0, 0, 0, req[8], 3, 8, 0, 0x21, 0x05, 0x09 });
            CDeviceNCU ncu = new CDeviceNCU("127.0.0.1", port, port);
            byte[] data = new byte[8];
            int size = 0, error = 0;
            Assert.True(ncu.DoGetDateTime(data, ref size, ref error));
            byte[] frame = device.Result;
            // The date-time request is exactly twelve bytes and carries no data after the head.
            Assert.Equal(new byte[] { 0x02, 0x19, 0x91, 0x07, 0, 0, 0, 0, frame[8], 3, 8, 0 }, frame);
            Assert.Equal(3, size);
            Assert.Equal(new byte[] { 0x21, 0x05, 0x09 }, data.Take(3).ToArray());
        }

        [Fact]
        public void A_read_write_that_the_device_refuses_with_an_error_status_fails()
        {
            int port;
            // Status 3 with no data.
            Task<byte[]> device = ServeOnce(out port, req => GcuReply(req, 3, 0));
            clDeviceCommunicationInfo info = new clDeviceCommunicationInfo();
            info.Address = "127.0.0.1";
            info.AddressExt = port.ToString();
            info.Nodeid = 1;
            byte[] data = new byte[16];
            int len = 0, error = 0;
            int ret = new LinkDeviceCommand().doOnceCommandReadWrite(info, 0x13, new byte[] { 0x01, 0x36 }, 2, data, ref len, ref error);
            device.Wait();
            // The device's error status makes the call return -2 and report
            // ERROR_WRITE_BUFFER_COMMAND.
            Assert.Equal(-2, ret);
            Assert.Equal(ADraromexBase.ERROR_WRITE_BUFFER_COMMAND, error);
        }

        [Fact]
        public void HDE200_table_write_fails_when_the_device_refuses_an_earlier_chunk_and_takes_the_last()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            // Reads whole frames (a 512-byte chunk has the two-byte length): refuses the first with
            // status 3 and takes the next; stops when the channel closes.
            Task device = Task.Run(() =>
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    NetworkStream stream = client.GetStream();
                    // Fills buf from index from to its end, looping over partial reads. It returns
                    // false if Read returns 0, which happens when the client has closed.
                    Func<byte[], int, bool> read = (buf, from) =>
                    {
                        for (int n; from < buf.Length; from += n)
                            if ((n = stream.Read(buf, from, buf.Length - from)) <= 0) return false;
                        return true;
                    };
                    // Answers at most two frames: the first with status 3, the next with status 0.
                    foreach (byte status in new byte[] { 3, 0 })
                    {
                        byte[] frame = new byte[11];
                        if (!read(frame, 0)) break;
                        // Bytes 9 and 10 give the data length, low byte first; 3 more bytes follow
                        // it. A 512-byte chunk has 0x00 0x02, so the frame is 11 + 512 + 3 = 526
                        // bytes.
                        Array.Resize(ref frame, 11 + (frame[9] | frame[10] << 8) + 3);
                        if (!read(frame, 11)) break;
                        byte[] answer = GcuReply(frame, status, 0);
                        stream.Write(answer, 0, answer.Length);
                    }
                }
                listener.Stop();
            });
            uint handle = 0;
            Assert.Equal(0, CHDE200_DLL.OpenChannel("127.0.0.1", port, ref handle));
            int error = 0;
            // A 1024-byte table from address 0 arrives as more than one chunk. The write reports
            // false even though the device accepted the last chunk.
            bool written = new GcuMakeSetTableData(handle, 1).SetTableHde200(0, 1024, new byte[1024], ref error);
            CHDE200_DLL.CloseChannel(handle);
            device.Wait();
            Assert.False(written);
        }

        [Fact]
        public void RCU_read_frame_and_reply_check()
        {
            // Node 2 and pack 7 are placed as pack in byte 1 and node in byte 2, like the GCU
            // frame. The 0x03 end byte comes before the CRC here.
            byte[] frame = CRCU2442.sReadEncode(2, 7, 0x10);
            Assert.Equal(new byte[] { 0x24, 7, 2, 0, 0x00, 0xFE, 0x01, 0x10, 0x03 }, frame.Take(9).ToArray());
            // The CRC covers everything before the last two bytes, including the end byte.
            int crc = CRC16.GenCRC16(frame, frame.Length - 2);
            Assert.Equal(new byte[] { (byte)(crc & 0xFF), (byte)(crc >> 8) }, frame.Skip(9).ToArray());

            // Reply: 42 pack node 0 cmd status ~len len data 03 crcL crcH
            List<byte> reply = new List<byte> { 0x42, 7, 2, 0, 0x00, 0x00, 0x00, 0xFD, 0x02, 0x10, 0x20, 0x03 };
            // The reply's CRC also covers its 0x03 end byte and is appended after it, low byte
            // first.
            int rcrc = CRC16.GenCRC16(reply.ToArray(), reply.Count);
            reply.AddRange(new byte[] { (byte)(rcrc & 0xFF), (byte)(rcrc >> 8) });
            // Starts at -1 so the check below shows the checker wrote 0.
            int error = -1;
            Assert.True(ADeviceBaseRCU.CheckTalkReadBuffer(reply.ToArray(), ref error));
            Assert.Equal(0, error);
        }

        [Fact]
        public void GCU_reply_check_refuses_a_short_reply_a_bad_CRC_and_a_device_error_status()
        {
            byte[] request = CAGC1991.sReadEncode(1, 9, 22, null);
            int error = 0;
            // A five-byte reply fails with the length error before any CRC is computed.
            Assert.False(ADeviceBase.CheckTalkReadBuffer(new byte[] { 0x91, 9, 1, 0, 0 }, ref error));
            Assert.Equal(ADraromexBase.ERROR_READ_BUFFER_LENGTH, error);

            byte[] corrupt = GcuReply(request, 0, 1, 2, 3);
            // Byte 10 is the first data byte, so flipping it breaks the CRC while the header stays
            // valid.
            corrupt[10] ^= 0xFF;
            Assert.False(ADeviceBase.CheckTalkReadBuffer(corrupt, ref error));
            Assert.Equal(ADraromexBase.ERROR_READ_BUFFER_CRC16, error);

            // A reply with a valid CRC but status 3 fails with the command error, the same code
            // doOnceCommandReadWrite reports.
            Assert.False(ADeviceBase.CheckTalkReadBuffer(GcuReply(request, 3, 0), ref error));
            Assert.Equal(ADraromexBase.ERROR_WRITE_BUFFER_COMMAND, error);
        }

        [Fact]
        public void DecodePubEvent_reads_a_RAC340_record_with_BCD_time_and_hex_card()
        {
            // count, then: len-1, card length 4 in the high nibble, seq 3 / code B, BCD 26-12-13 15:30:45,
            // hex card of 8 digits, card bytes
            byte[] data = { 1, 13, 0x40, 0x3B, 0x26, 0x12, 0x13, 0x15, 0x30, 0x45, 0x88, 0x12, 0x34, 0x56, 0x78 };
            // Reader number 5 is passed along with the model name "RAC-340".
            List<clPubEvent> events = new clDecodePubEvent().doDecode(data, data.Length, 5, "RAC-340");
            Assert.Single(events);
            // The code nibble B comes out as two hex digits, "0B", while the sequence nibble 3
            // becomes "3".
            Assert.Equal("0B", events[0].EventCode);
            Assert.Equal("3", events[0].Seq);
            Assert.Equal(new DateTime(2026, 12, 13, 15, 30, 45), events[0].EventDate);
            // The four card bytes 0x12 0x34 0x56 0x78 read as the eight hex digits "12345678".
            Assert.Equal("12345678", events[0].EventCard);
            Assert.Equal("5", events[0].ReaderNo);
        }
    }
}
