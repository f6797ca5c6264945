using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using HAC990Api;
using HAC990APIClient;
using HAC990APIClient.attendance;
using HAC990APIClient.belltimes;
using HAC990APIClient.characteristic;
using HAC990APIClient.doorinfo;
using HAC990APIClient.events;
using HAC990APIClient.holidays;
using HAC990APIClient.makeupDays;
using HAC990APIClient.shifts;
using HAC990APIClient.systeminfo;
using HAC990APIClient.Users;
using HAC990APIClient.weektables;
using Xunit;

namespace Tests
{
    /// <summary>HAC990APIClient's HAC990ApiClient against the HAC-990 web API stand-in (stubs/HAC990Api) on 127.0.0.1.</summary>
    public class HAC990ApiTests : IDisposable
    {
        /// <summary>
        /// The login body has to match the user ID and password the server is started with, or
        /// every call fails as in the last test.
        /// </summary>
        const string Login = "{\"userID\":\"admin\",\"pwd\":\"1234\"}";
        // the terminal's own event log and event-code table, which the stand-in reads at start
        const string Data = @"{""eventcodes"":{""en"":[{""0101"":""Access granted""},{""0102"":""Invalid card""}]},""events"":[
            {""event_time"":""2026-03-01 08:00:00"",""door_id"":0,""reader_id"":""01"",""card_id"":""00012345"",""event_code"":""0101"",""logPic"":""AAAA""},
            {""event_time"":""2026-03-01 09:00:00"",""door_id"":0,""reader_id"":""02"",""card_id"":""00012346"",""event_code"":""0102"",""logPic"":""BBBB""},
            {""event_time"":""2026-03-02 08:00:00"",""door_id"":0,""reader_id"":""01"",""card_id"":""00099999"",""event_code"":""0101""}]}";

        readonly int port;
        /// <summary>
        /// A temp file path is made at construction, and Dispose deletes it.
        /// </summary>
        readonly string dataFile = Path.GetTempFileName();
        ApiServer server;
        readonly HAC990ApiClient client;

        public HAC990ApiTests()
        {
            // Binding to port 0 lets the system pick a free port. The probe is stopped at once so
            // ApiServer can bind the same number.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            File.WriteAllText(dataFile, Data);
            // This server loads events and event codes from dataFile when it starts.
            server = new ApiServer(port, "admin", "1234", dataFile);
            server.Start();
            // The client gets only the base address and the login body. Its token comes from
            // logging in on the first call.
            client = new HAC990ApiClient("http://127.0.0.1:" + port, Login);
        }

        public void Dispose()
        {
            // The client goes first, so no request is in flight when the server stops.
            client.Dispose();
            server.Dispose();
            File.Delete(dataFile);
        }

        [Fact]
        public async Task Attendance_setting_put_then_get()
        {
            var put = await client.UpdateAttendanceSetting(new AttendanceUpdateRequest { CardRecordOverride = 1 });
            Assert.True(put.Success, put.Message);
            // The value written by the PUT has to come back from the GET on the same server.
            Assert.Equal(1, (await client.GetAttendanceSetting()).Data.CardRecordOverride);
        }

        [Fact]
        public async Task Bell_times_and_shifts_batch_add_get_and_delete()
        {
            // BellTimeId, ActionTime and Duration are strings, and Mon is 1 for Monday.
            var add = await client.AddBellTimeBatch(new List<BellTimeRequest> { new BellTimeRequest { BellTimeId = "1", ActionTime = "08:00", Duration = "3", Mon = 1 } });
            // Data.Success counts the items that succeeded, here the one bell time sent.
            Assert.Equal(1, add.Data.Success);
            Assert.Equal("08:00", (await client.GetBellTimesAll()).Data.BellTimes[0].ActionTime);
            Assert.True((await client.DeleteBellTimeBatch(new BellTimeDeleteRequest { BellTimeIds = new List<string> { "1" } })).Success);
            // After the batch delete, the list comes back empty, not null.
            Assert.Empty((await client.GetBellTimesAll()).Data.BellTimes);
            await client.AddShiftBatch(new List<ShiftRequest> { new ShiftRequest { ShiftId = "1", ShiftCode = "01", StartTime = "08:00" } });
            Assert.Equal("01", (await client.GetShiftsAll()).Data.Shifts[0].ShiftCode);
            await client.DeleteShiftBatch(new ShiftDeleteRequest { ShiftIds = new List<string> { "1" } });
            Assert.Empty((await client.GetShiftsAll()).Data.Shifts);
        }

        [Fact]
        public async Task Week_tables_holidays_and_makeup_days_batch_add_and_delete()
        {
            var week = new WeekTableRequest { WeekId = "3", Name = "Office", HolidayId = "1", MakeupId = "1",
                Schedules = new WeekSchedules { Mon = new List<WeekTimeRange> { new WeekTimeRange { Start = "08:00", End = "17:00" } } } };
            // A batch add echoes each table back under WeekTables[i].Data.
            Assert.Equal("3", (await client.AddWeekTableBatch(new List<WeekTableRequest> { week })).Data.WeekTables[0].Data.WeekId);
            Assert.Equal(1, (await client.AddHolidayBatch(new List<HolidayTableRequest> { new HolidayTableRequest { HolidayId = "1", HolidayGroup = "H", Holidays = new List<string> { "2026-01-01" } } })).Data.Success);
            Assert.Equal(1, (await client.AddMakeupDayBatch(new List<MakeupDayRequest> { new MakeupDayRequest { MakeupId = "1", MakeupName = "M",
                MakeupDays = new List<MakeupDay> { new MakeupDay { Date = "2026-02-07", Weekday = "MON" } } } })).Data.Success);
            Assert.Equal(1, (await client.DeleteWeekTableBatch(new WeekTableDeleteRequest { WeekIds = new List<string> { "3" } })).Data.Success);
            Assert.Equal(1, (await client.DeleteHolidayBatch(new HolidayDeleteRequest { HolidayIds = new List<string> { "1" } })).Data.Success);
            Assert.Equal(1, (await client.DeleteMakeupDayBatch(new MakeupDayDeleteRequest { MakeupIds = new List<string> { "1" } })).Data.Success);
        }

        [Fact]
        public async Task Users_batch_add_update_and_batch_delete()
        {
            // The reply echoes each user under Users[i].Data, keyed by CardId.
            var add = await client.AddUserBatch(new List<mdUserRequest> { new mdUserRequest { CardId = "00012345", PersonId = "P1", Username = "Lin", WeekId = "1" } });
            Assert.Equal("00012345", add.Data.Users[0].Data.CardId);
            // UpdateUser names the user by the card ID passed as the second argument. The
            // request's own CardId stays unset.
            Assert.True((await client.UpdateUser(new mdUserRequest { Username = "Lin2" }, "00012345")).Success);
            var del = await client.DeleteUserBatch(new MdBatchDeleteRequest { CardIds = new List<string> { "00012345" } });
            Assert.Equal(1, del.Data.Success);
        }

        [Fact]
        public async Task Characteristic_gives_a_face_picture_only_for_jpeg_data()
        {
            // "AAAA" is not JPEG: AddUserBatch sends it as feature data; "/9j/2w==" is a JPEG start
            await client.AddUserBatch(new List<mdUserRequest> { new mdUserRequest { CardId = "1", FacePic = "AAAA" }, new mdUserRequest { CardId = "2", FaceChara = "/9j/2w==" } });
            var face = new CharacteristicRequest { Characteristic = new List<string> { "facePic", "faceChara" } };
            // The characteristic list names the fields to return, and the card ID picks the user.
            var feature = await client.Getcharacteristic("1", face);
            Assert.Equal("AAAA", feature.Data.FaceChara);
            // Non-JPEG data is returned only as the feature, and the picture field stays null.
            Assert.Null(feature.Data.FacePic);
            // The JPEG data sent as FaceChara comes back as FacePic.
            Assert.Equal("/9j/2w==", (await client.Getcharacteristic("2", face)).Data.FacePic);
        }

        [Fact]
        public async Task Door_info_put_then_get()
        {
            // Each door setting returns its own Success flag under Data.
            var put = await client.UpdateDoorInfo(new DoorInfoUpdateRequest { DoorControl = new DoorControlSetting { DoorId = 0, MasterCard = "0012" } });
            Assert.True(put.Data.DoorControl.Success);
            // CommandType lists which sections the GET returns.
            var got = await client.GetDoorInfo(new DoorInfoCommand { CommandType = new List<string> { "doorControl" } });
            Assert.Equal("0012", got.Data.DoorControl.MasterCard);
        }

        [Fact]
        public async Task Event_codes_and_events_of_a_day()
        {
            // EventCodes is a list of one-entry dictionaries in file order, so index 1 holds code
            // 0102.
            Assert.Equal("Invalid card", (await client.GetEventCode("en")).Data.EventCodes[1]["0102"]);
            var got = await client.GetEvents(new EventQueryRequest { StartTime = new DateTime(2026, 3, 1), EndTime = new DateTime(2026, 3, 1, 23, 59, 59),
                Language = "en", Page = 1, PageSize = 10 });
            // The 2026-03-02 event falls outside the day's range, so only the first two cards come
            // back, in file order.
            Assert.Equal(new[] { "00012345", "00012346" }, got.Data.Events.ConvertAll(e => e.CardId));
        }

        [Fact]
        public async Task System_info_put_then_get()
        {
            // UiParm's Volumn is the only field set, and it is the one read back.
            var put = await client.UpdateSystemInfo(new SystemInfoUpdate { UiParm = new UiParmInfo { Volumn = 3 } });
            Assert.True(put.Data.UiParm.Success);
            var info = (await client.GetSystemInfo(new mdCommand { CommandType = new List<string> { "uiParm" } })).Data;
            Assert.Equal(3, info.UiParm.Volumn);
        }

        [Fact]
        public async Task A_token_the_terminal_no_longer_knows_gets_401_and_one_relogin()
        {
            Assert.True((await client.GetAttendanceSetting()).Success);
            // the terminal restarts and forgets its tokens
            server.Dispose();
            // The new server is built without the data file, on the same port. Tokens from the
            // first server are unknown to it.
            server = new ApiServer(port, "admin", "1234");
            server.Start();
            var again = await client.GetAttendanceSetting();
            // This checks that the client logs in again after the 401 and retries the call, which
            // then succeeds.
            Assert.True(again.Success, again.Message);
        }

        [Fact]
        public async Task A_refused_login_fails_the_call_without_a_token()
        {
            // A wrong password with a second client shows that failed logins are not cached across
            // clients.
            using (var wrong = new HAC990ApiClient("http://127.0.0.1:" + port, "{\"userID\":\"admin\",\"pwd\":\"x\"}"))
            {
                var got = await wrong.GetShiftsAll();
                Assert.False(got.Success);
                // A refused login gives UNKNOWN_ERROR with null Data, not an exception.
                Assert.Equal("UNKNOWN_ERROR", got.ErrorCode);
                Assert.Null(got.Data);
            }
        }
    }
}
