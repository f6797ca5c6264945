/*
 * Runs the SDK's device calls against a DeviceStandIn.Device listening on the loopback address,
 * through the GCU channel calls, the universal commands and the NCU SDK. Each test builds a
 * Device, optionally seeded with an agent code or queued records, starts it and takes the first
 * port it returns. It then writes something and reads it back, comparing the two. The using block
 * ends the device after each test. The only state shared between tests is the fixed When
 * timestamp, and the last test gets a port with nothing behind it by starting and stopping a
 * listener.
 */
using System;
using System.Data;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using DeviceStandIn;
using EvbeVex;
using SDKLibrary;
using SDKLibrary.CommunicateTools;
using Xunit;

namespace Tests
{
    // The SDK's device calls against the TCP device stand-in (stubs/Device).
    public class DeviceStandInTests
    {
        /// <summary>
        /// When has no fractional seconds, so after a set and a read back, Assert.Equal can compare
        /// it exactly with the value the device returns.
        /// </summary>
        static readonly DateTime When = new DateTime(2026, 12, 13, 15, 30, 45);

        /// <summary>
        /// Builds the connection row for the universal command path: the loopback address, the port
        /// as text in AddressExt, and node 1.
        /// </summary>
        static clDeviceCommunicationInfo Row(int port)
        {
            clDeviceCommunicationInfo info = new clDeviceCommunicationInfo();
            info.Address = "127.0.0.1";
            info.AddressExt = port.ToString();
            info.Nodeid = 1;
            return info;
        }

        [Fact]
        public void GCU_channel_reads_the_agent_code_then_sets_and_reads_back_the_date_time_with_it()
        {
            // The three seeded bytes are what GetAgentCode must hand back unchanged; the same code
            // is then passed to every SetDateTime and GetDateTime call.
            using (Device device = new Device(new byte[] { 0x12, 0x34, 0x56 }))
            {
                // Start returns an array of ports, and only the first is used here and in every
                // other test.
                int port = device.Start(0)[0];
                byte[] code = new byte[3];
                int len = 0;
                // GetAgentCode connects by address and port without a channel handle; 0 is the
                // success result that all these SDK calls return.
                Assert.Equal(0, CRAC2400DLL.GetAgentCode("127.0.0.1", port, 1, code, ref len, 3000));
                Assert.Equal(new byte[] { 0x12, 0x34, 0x56 }, code);

                uint handle = 0;
                // OpenChannel fills handle, which the two date calls use; the handle is released
                // by CloseChannel at the end of the test.
                Assert.Equal(0, CRAC2400DLL.OpenChannel("127.0.0.1", port, ref handle));
                DateTime read = DateTime.MinValue;
                Assert.Equal(0, CRAC2400DLL.SetDateTime(1, When, handle, 3000, code));
                Assert.Equal(0, CRAC2400DLL.GetDateTime(1, ref read, handle, 3000, code));
                Assert.Equal(When, read);
                CRAC2400DLL.CloseChannel(handle);
            }
        }

        [Fact]
        public void Universal_card_added_is_counted_and_read_back_and_gone_after_delete()
        {
            using (Device device = new Device())
            {
                clDeviceCommunicationInfo info = Row(device.Start(0)[0]);
                LinkDeviceCommand link = new LinkDeviceCommand();
                NormalCard card = new NormalCard();
                card.CardID = "12345678";
                card.Password = "";
                card.CardName = "Tom";
                byte[] reply = new byte[256];
                int len = 0, err = 0;
                // The add payload is built from the card by the universal command class, then sent
                // as ADDCARD through LinkDeviceCommand.
                byte[] add = new clUniDeviceCommand().doCMD_ADDCARD_2201(card, 300);
                Assert.Equal(0, link.doUniCommnad(info, UniCommandList.Cmd.ADDCARD, add, add.Length, reply, ref len, ref err));

                clUniRAC510 rac = new clUniRAC510();
                // Fetches the raw totals with one call and parses them with clUniRAC510 into card
                // and swipe counts. cards starts at -1, so a parse that never sets it fails the
                // count asserts below.
                Func<int> total = () =>
                {
                    byte[] data = null;
                    int cards = -1, swips = -1, e = 0;
                    Assert.True(new clUniDeviceCommand().doGET_TOTAL2200(info, ref data, ref e));
                    Assert.True(rac.doGET_TOTAL2200(data, ref cards, ref swips, ref e));
                    return cards;
                };
                Assert.Equal(1, total());

                // The lookup key is 16 bytes: the card's bCardID7 copied to the front, with the
                // rest left as zero.
                byte[] key = new byte[16];
                Array.Copy(card.bCardID7, key, card.bCardID7.Length);
                Assert.Equal(0, link.doUniCommnad(info, UniCommandList.Cmd.CMD_GETONE_FP_INDEX, key, 16, reply, ref len, ref err));
                clUniCardAccess[] list = null;
                // Only the first len bytes of the reply are parsed, and Single() also checks that
                // exactly one record came back.
                Assert.True(rac.doREADCARD2203(reply.Take(len).ToArray(), ref list, ref err));
                Assert.Equal("12345678", list.Single().Cardno);

                // The delete payload comes from clUniRAC510, not from clUniDeviceCommand as the
                // add payload did.
                byte[] del = rac.doCMD_DELCARD_2202(card, 300);
                Assert.Equal(0, link.doUniCommnad(info, UniCommandList.Cmd.DELCARD, del, del.Length, reply, ref len, ref err));
                // Reusing the same total closure after the delete shows the device's card count
                // went from 1 back to 0.
                Assert.Equal(0, total());
            }
        }

        [Fact]
        public void Universal_date_time_set_is_read_back()
        {
            using (Device device = new Device())
            {
                clDeviceCommunicationInfo info = Row(device.Start(0)[0]);
                clUniDeviceCommand uni = new clUniDeviceCommand();
                int err = 0;
                DateTime read = DateTime.MinValue;
                // Both universal date calls return a bool for success and report any device error
                // through err.
                Assert.True(uni.doSET_DATETIME2002(info, When, ref err));
                Assert.True(uni.doGET_DATETIME2003(info, ref read, ref err));
                Assert.Equal(When, read);
            }
        }

        [Fact]
        public void GCU_poll_hands_over_the_queued_swipe_once_then_reports_no_record()
        {
            // status 0001, time 2021-03-15 10:30:45 in 4 bytes, interval 0 (Wiegand), code 0012ABCD
            byte[] swipe = { 0x01, 0x00, 0xAD, 0xA7, 0xDE, 0x54, 0x00, 0x00, 0x12, 0xAB, 0xCD };
            // null seeds no agent code; the one queued record is handed out by the first poll.
            using (Device device = new Device(null, new[] { swipe }))
            {
                int port = device.Start(0)[0];
                uint handle = 0;
                Assert.Equal(0, CRAC2400DLL.OpenChannel("127.0.0.1", port, ref handle));
                // Room for four 72-byte rows. The asserts below read fields inside the first row:
                // the code at bytes 0 to 7, the time at 12 to 30, and one character at 52.
                byte[] rows = new byte[72 * 4];
                int count = 0;
                Assert.Equal(0, CRAC2400DLL.PollingEx(1, 0, rows, ref count, handle, 3000, 0, 1));
                Assert.Equal(1, count);
                Assert.Equal("0012ABCD", Encoding.ASCII.GetString(rows, 0, 8));
                Assert.Equal("2021/03/15 10:30:45", Encoding.ASCII.GetString(rows, 12, 19));
                Assert.Equal("1", Encoding.ASCII.GetString(rows, 52, 1));
                // The queue now holds nothing, so the same poll returns
                // FAULT_WITHOUT_POLLING_RECORD instead of handing the record out a second time.
                Assert.Equal(ADraromexBase.FAULT_WITHOUT_POLLING_RECORD, CRAC2400DLL.PollingEx(1, 0, rows, ref count, handle, 3000, 0, 1));
                CRAC2400DLL.CloseChannel(handle);
            }
        }

        [Fact]
        public void GCU_poll_with_packed_card_digits_gives_the_digits_and_the_code_after_the_card_field()
        {
            // status 0001, time 2021-03-15 10:30:45, interval 1, 10-byte card field 12 34 56 and 0xFF
            // filler, code 07
            byte[] swipe = { 0x01, 0x00, 0xAD, 0xA7, 0xDE, 0x54, 0x01, 0x12, 0x34, 0x56, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0x07 };
            using (Device device = new Device(null, new[] { swipe }))
            {
                int port = device.Start(0)[0];
                uint handle = 0;
                Assert.Equal(0, CRAC2400DLL.OpenChannel("127.0.0.1", port, ref handle));
                byte[] rows = new byte[72 * 4];
                int count = 0;
                // This poll passes 1 where the previous test passed 0. The code then lands in the
                // 12 bytes at offset 0, and the card digits in the 20 bytes at offset 32.
                Assert.Equal(0, CRAC2400DLL.PollingEx(1, 0, rows, ref count, handle, 3000, 1, 1));
                CRAC2400DLL.CloseChannel(handle);
                Assert.Equal(1, count);
                // The fields are zero-padded, hence the TrimEnd('\0'). The 0xFF filler bytes
                // produce no digits, so 12 34 56 reads as "123456".
                Assert.Equal("7", Encoding.ASCII.GetString(rows, 0, 12).TrimEnd('\0'));
                Assert.Equal("123456", Encoding.ASCII.GetString(rows, 32, 20).TrimEnd('\0'));
            }
        }

        [Fact]
        public void GCU_event_poll_with_the_EM_card_type_writes_the_packed_card_digits_as_text()
        {
            // reader 0001, time 2021-03-15 10:30:45, card type 01, 14 packed digits, code 07
            byte[] swipe = { 0x01, 0x00, 0xAD, 0xA7, 0xDE, 0x54, 0x01, 0x12, 0x34, 0x56, 0x78, 0x90, 0x12, 0x34, 0x07 };
            using (Device device = new Device(null, new[] { swipe }))
            {
                int port = device.Start(0)[0];
                uint handle = 0;
                // This test uses the CGCU_DLL entry points instead of CRAC2400DLL, with the same
                // open, poll and close order.
                Assert.Equal(0, CGCU_DLL.OpenChannel("127.0.0.1", port, ref handle));
                byte[] rows = new byte[72 * 4];
                int count = 0;
                Assert.Equal(0, CGCU_DLL.PollingEx(1, 0, rows, ref count, handle, 3000, (int)CARD_TYPE.CT_EM, 1));
                CGCU_DLL.CloseChannel(handle);
                Assert.Equal(1, count);
                // The seven packed bytes 12 34 56 78 90 12 34 give two digits each:
                // "12345678901234".
                Assert.Equal("12345678901234", Encoding.ASCII.GetString(rows, 32, 20).TrimEnd('\0'));
                Assert.Equal("7", Encoding.ASCII.GetString(rows, 0, 12).TrimEnd('\0'));
            }
        }

        [Fact]
        public void Time_actions_written_to_a_RAC_2400_report_success()
        {
            // Builds a one-row table with the columns the time action reads: device number 2 and
            // 0/1 flags for the reader and door options.
            DataTable t = new DataTable();
            foreach (string c in new[] { "DeployDevice_No", "ReaderAllPass", "ReaderPin", "ReaderMDCard", "ReaderKeyLock", "ReaderAnti", "DoorAllPass", "DoorHolidayOff" })
                t.Columns.Add(c);
            t.Rows.Add("2", "1", "0", "1", "0", "1", "1", "0");
            using (Device device = new Device())
            {
                DeviceWriteTimeAction write = new DeviceWriteTimeAction();
                write.Address = "127.0.0.1";
                write.AddressEx = device.Start(0)[0].ToString();
                write.Nodeid = 1;
                write.DeviceType = "RAC-2400-A";
                write.pDr = t.Rows[0];
                // WriteTable reports 0 once the row has been written to the device at the given
                // address and port.
                Assert.Equal(0, write.WriteTable());
            }
        }

        [Fact]
        public void NCU_3196_command_by_address_is_sent_on_the_channel_its_login_opened()
        {
            using (Device device = new Device())
            {
                int port = device.Start(0)[0];
                int len = 0;
                // The first call sends the bytes 1,2,3 and asks for no reply. The second call,
                // with no payload, gets those same bytes back, which shows both calls reached the
                // same device.
                Assert.Equal(0, CNCU_DLL3196.Command("127.0.0.1", port, "", 7, 7, new byte[] { 1, 2, 3 }, 3, null, ref len, 3000));
                byte[] reply = new byte[8];
                Assert.Equal(0, CNCU_DLL.Command("127.0.0.1", port, "", 7, 7, null, 0, reply, ref len, 3000));
                Assert.Equal(new byte[] { 1, 2, 3 }, reply.Take(len).ToArray());
            }
        }

        [Fact]
        public void NCU_SDK_command_hands_the_reply_to_the_caller()
        {
            using (Device device = new Device())
            {
                CRAC2400N_SDK sdk = new CRAC2400N_SDK("127.0.0.1");
                Assert.Equal(0, sdk.OpenChannel("127.0.0.1", device.Start(0)[0]));
                byte[] reply = new byte[64];
                int len = 0, code = 0;
                // The first 0x0A01 call leaves its three bytes with the device, and the empty
                // second call receives them.
                Assert.Equal(0, sdk.hsNCUSet(0x0A01, new byte[] { 1, 2, 3 }, 3, reply, ref len, ref code, 1000));
                // len is reset so that the second call's reply length is not mixed up with the
                // first one's.
                len = 0;
                Assert.Equal(0, sdk.hsNCUSet(0x0A01, new byte[0], 0, reply, ref len, ref code, 1000));
                // The returned data starts 12 bytes into the caller's reply buffer.
                Assert.Equal(new byte[] { 1, 2, 3 }, reply.Skip(12).Take(3).ToArray());
                sdk.CloseChannel();
            }
        }

        [Fact]
        public void NCU_SDK_receive_record_puts_each_record_in_its_slot_and_counts_them()
        {
            using (Device device = new Device())
            {
                CRAC2400N_SDK sdk = new CRAC2400N_SDK("127.0.0.1");
                Assert.Equal(0, sdk.OpenChannel("127.0.0.1", device.Start(0)[0]));
                // Packs When into 32 bits: seconds in bits 0 to 5, minutes from bit 6, hours from
                // 12, day from 17, month from 22, and the year offset 26 from bit 26. For example,
                // 45 | 30<<6 gives 1965 in the low 12 bits.
                byte[] time = BitConverter.GetBytes(45u | 30u << 6 | 15u << 12 | 13u << 17 | 12u << 22 | 26u << 26);
                // three records, not BCD: device 1 card 12345678, device 2 event 01020304, device 3 card 1234
                byte[] body = new byte[] { 3, 0, 0, 1, 0 }.Concat(time).Concat(new byte[] { 1 }).Concat(Encoding.ASCII.GetBytes("12345678")).Concat(new byte[] { 0xFF })
                    .Concat(new byte[] { 2, 0 }).Concat(time).Concat(new byte[] { 0, 1, 2, 3, 4 })
                    .Concat(new byte[] { 3, 0 }).Concat(time).Concat(new byte[] { 1 }).Concat(Encoding.ASCII.GetBytes("1234")).Concat(new byte[] { 0xFF }).ToArray();
                byte[] reply = new byte[64];
                int len = 0, code = 0, count = 0;
                // the stand-in keeps the frame and answers it to the next 0504, the ACK
                Assert.Equal(0, sdk.hsNCUSet(0x0504, body, body.Length, reply, ref len, ref code, 1000));
                Assert.Equal(0, sdk.hsReceiveACK(1));
                // Three slots of 70 bytes, one for each record the frame carries.
                byte[] rec = new byte[3 * 70];
                byte pack = 0;
                Assert.Equal(0, sdk.hsReceiveRecord(1, rec, ref count, ref code, ref pack, 1000));
                Assert.Equal(3, count);
                // Reads n bytes at offset at inside a slot, with the zero padding trimmed. The
                // slot layout is: event 0 to 9, time 10 to 29, card 30 to 49, device 50 to 59,
                // type 60 to 69.
                Func<int, int, int, string> field = (slot, at, n) => Encoding.ASCII.GetString(rec, slot * 70 + at, n).TrimEnd('\0');
                Assert.Equal(new[] { "", "2026/12/13 15:30:45", "12345678", "0001", "01" }, new[] { field(0, 0, 10), field(0, 10, 20), field(0, 30, 20), field(0, 50, 10), field(0, 60, 10) });
                // The type-0 record's event bytes 1,2,3,4 come out as the hex text "01020304" with
                // the card field empty, while the type-1 records fill the card field instead.
                Assert.Equal(new[] { "01020304", "2026/12/13 15:30:45", "", "0002", "00" }, new[] { field(1, 0, 10), field(1, 10, 20), field(1, 30, 20), field(1, 50, 10), field(1, 60, 10) });
                Assert.Equal(new[] { "", "2026/12/13 15:30:45", "1234", "0003", "01" }, new[] { field(2, 0, 10), field(2, 10, 20), field(2, 30, 20), field(2, 50, 10), field(2, 60, 10) });
                sdk.CloseChannel();
            }
        }

        [Fact]
        public void NCU_0505_returns_the_reply_data()
        {
            // The one queued byte array is what the 0505 call must return as its reply data.
            using (Device device = new Device(null, new[] { new byte[] { 0x11, 0x22, 0x33 } }))
            {
                SendNCU ncu = new SendNCU();
                ncu.Address = "127.0.0.1";
                // Here AddressExt takes the port as an int, not as the text used by
                // clDeviceCommunicationInfo.
                ncu.AddressExt = device.Start(0)[0];
                Assert.Equal(new byte[] { 0x11, 0x22, 0x33 }, ncu.NCU3196_0505());
            }
        }

        [Fact]
        public void A_refused_connection_gives_the_open_channel_fault()
        {
            // Starting and stopping a listener yields a loopback port that nothing listens on, so
            // the connect is refused.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            DateTime read = DateTime.MinValue;
            // GetDateTime is given the address and port directly, so the open fault comes from its
            // own failed connect.
            Assert.Equal(ADraromexBase.FAULT_OPEN_CHANNEL, CGCU_DLL.GetDateTime("127.0.0.1", port, 1, ref read, 3000));
        }
    }
}
