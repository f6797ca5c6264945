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
    /// <summary>011's HAC990ApiClient against the HAC-990 web API stand-in (stubs/HAC990Api) on 127.0.0.1.</summary>
    public class HAC990ApiTests : IDisposable
    {
        const string Login = "{\"userID\":\"admin\",\"pwd\":\"1234\"}";
        // the terminal's own event log and event-code table, which the stand-in reads at start
        const string Data = @"{""eventcodes"":{""en"":[{""0101"":""Access granted""},{""0102"":""Invalid card""}]},""events"":[
            {""event_time"":""2026-03-01 08:00:00"",""door_id"":0,""reader_id"":""01"",""card_id"":""00012345"",""event_code"":""0101"",""logPic"":""AAAA""},
            {""event_time"":""2026-03-01 09:00:00"",""door_id"":0,""reader_id"":""02"",""card_id"":""00012346"",""event_code"":""0102"",""logPic"":""BBBB""},
            {""event_time"":""2026-03-02 08:00:00"",""door_id"":0,""reader_id"":""01"",""card_id"":""00099999"",""event_code"":""0101""}]}";

        readonly int port;
        readonly string dataFile = Path.GetTempFileName();
        ApiServer server;
        readonly HAC990ApiClient client;

        public HAC990ApiTests()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            File.WriteAllText(dataFile, Data);
            server = new ApiServer(port, "admin", "1234", dataFile);
            server.Start();
            client = new HAC990ApiClient("http://127.0.0.1:" + port, Login);
        }

        public void Dispose()
        {
            client.Dispose();
            server.Dispose();
            File.Delete(dataFile);
        }

        [Fact]
        public async Task Attendance_setting_put_then_get_keeps_the_untouched_fields()
        {
            var put = await client.UpdateAttendanceSetting(new AttendanceUpdateRequest { CardRecordOverride = 1 });
            Assert.True(put.Success, put.Message);
            var got = await client.GetAttendanceSetting();
            Assert.Equal(1, got.Data.CardRecordOverride);
            Assert.Equal(0, got.Data.FaceMatching);
        }

        [Fact]
        public async Task Bell_times_batch_add_update_get_and_delete_report_each_item()
        {
            var add = await client.AddBellTimeBatch(new List<BellTimeRequest> {
                new BellTimeRequest { BellTimeId = "1", ActionTime = "08:00", Duration = "3", Mon = 1 },
                new BellTimeRequest { ActionTime = "09:00" } });
            Assert.Equal(new int?[] { 2, 1, 1 }, new[] { add.Data.Total, add.Data.Success, add.Data.Failed });
            Assert.Equal("failed", add.Data.BellTimes[1].Status);
            Assert.True((await client.UpdateBellTime("1", new BellTimeRequest { Duration = "5" })).Success);
            BellTime bell = (await client.GetBellTimesOnly("1")).Data.BellTimes[0];
            Assert.Equal(new[] { "08:00", "5" }, new[] { bell.ActionTime, bell.Duration });
            var del = await client.DeleteBellTimeBatch(new BellTimeDeleteRequest { BellTimeIds = new List<string> { "1", "2" } });
            Assert.True(del.Success);
            Assert.Equal(new[] { "success", "failed" }, new[] { del.Data.BellTimes[0].Status, del.Data.BellTimes[1].Status });
            Assert.Empty((await client.GetBellTimesAll()).Data.BellTimes);
        }

        [Fact]
        public async Task Shifts_batch_add_update_get_and_delete()
        {
            await client.AddShiftBatch(new List<ShiftRequest> { new ShiftRequest { ShiftId = "1", ShiftCode = "01", StartTime = "08:00" } });
            await client.UpdateShift("1", new ShiftRequest { ShiftName = "Day" });
            ShiftTime shift = (await client.GetShiftsOnly("1")).Data.Shifts[0];
            Assert.Equal(new[] { "01", "Day" }, new[] { shift.ShiftCode, shift.ShiftName });
            await client.DeleteShiftBatch(new ShiftDeleteRequest { ShiftIds = new List<string> { "1" } });
            Assert.Empty((await client.GetShiftsAll()).Data.Shifts);
        }

        [Fact]
        public async Task Week_tables_batch_add_update_get_and_delete_of_ids_not_kept()
        {
            var week = new WeekTableRequest { WeekId = "3", Name = "Office", HolidayId = "1", MakeupId = "1",
                Schedules = new WeekSchedules { Mon = new List<WeekTimeRange> { new WeekTimeRange { Start = "08:00", End = "17:00" } } } };
            Assert.Equal("3", (await client.AddWeekTableBatch(new List<WeekTableRequest> { week })).Data.WeekTables[0].Data.WeekId);
            await client.UpdateWeekTable("3", new WeekTableRequest { Name = "Shop" });
            WeekTable got = (await client.GetWeekTableOnly("3")).Data.WeekTables[0];
            Assert.Equal("Shop", got.Name);
            Assert.Equal("17:00", got.Schedules.Mon[0].End);
            // 017 clears ids 1..255 before a download: ids not kept fail one by one, the call succeeds
            var del = await client.DeleteWeekTableBatch(new WeekTableDeleteRequest { WeekIds = new List<string> { "1", "2", "3" } });
            Assert.True(del.Success);
            Assert.Equal(new int?[] { 1, 2 }, new[] { del.Data.Success, del.Data.Failed });
            Assert.False((await client.GetWeekTableOnly("3")).Success);
        }

        [Fact]
        public async Task Holidays_batch_add_update_get_and_delete()
        {
            await client.AddHolidayBatch(new List<HolidayTableRequest> { new HolidayTableRequest { HolidayId = "1", HolidayGroup = "H", Holidays = new List<string> { "2026-01-01" } } });
            await client.UpdateHoliday("1", new HolidayTableRequest { Holidays = new List<string> { "2026-01-01", "2026-02-17" } });
            Assert.Equal(2, (await client.GetHolidayOnly("1")).Data.Holidays[0].Holidays.Count);
            await client.DeleteHolidayBatch(new HolidayDeleteRequest { HolidayIds = new List<string> { "1" } });
            Assert.Empty((await client.GetHolidaysAll()).Data.Holidays);
        }

        [Fact]
        public async Task Makeup_days_batch_add_update_get_and_delete()
        {
            await client.AddMakeupDayBatch(new List<MakeupDayRequest> { new MakeupDayRequest { MakeupId = "1", MakeupName = "M",
                MakeupDays = new List<MakeupDay> { new MakeupDay { Date = "2026-02-07", Weekday = "MON" } } } });
            await client.UpdateMakeupDay("1", new MakeupDayRequest { MakeupName = "Makeup" });
            MakeupDayTable got = (await client.GetMakeupDaysOnly("1")).Data.MakeupDays[0];
            Assert.Equal(new[] { "Makeup", "2026-02-07" }, new[] { got.MakeupName, got.MakeupDays[0].Date });
            await client.DeleteMakeupDayBatch(new MakeupDayDeleteRequest { MakeupIds = new List<string> { "1" } });
            Assert.Empty((await client.GetMakeupDaysAll()).Data.MakeupDays);
        }

        [Fact]
        public async Task Users_batch_add_echoes_card_ids_then_page_update_and_batch_delete()
        {
            var add = await client.AddUserBatch(new List<mdUserRequest> {
                new mdUserRequest { CardId = "00012345", PersonId = "P1", Username = "Lin", WeekId = "1" },
                new mdUserRequest { CardId = "00012346", PersonId = "P2", Username = "Wu", ValidTill = new DateTime(2030, 12, 31) },
                new mdUserRequest { PersonId = "P3" } });
            Assert.Equal(new[] { "00012345", "00012346" }, new[] { add.Data.Users[0].Data.CardId, add.Data.Users[1].Data.CardId });
            Assert.Equal("P3", add.Data.Users[2].Data.PersonId);
            Assert.Equal(1, add.Data.Failed);
            Assert.True((await client.UpdateUser(new mdUserRequest { Username = "Lin2" }, "00012345")).Success);
            Assert.Equal("Lin2", (await client.GetUserOnly("00012345")).Data.Users[0].Username);
            var page = await client.GetUserPage(new mdSearchUserRequest { PersonId = "P2", Page = 1, PageSize = 10 });
            mdUser found = Assert.Single(page.Data.Users);
            Assert.Equal(new DateTime(2030, 12, 31), found.ValidTill);
            var del = await client.DeleteUserBatch(new MdBatchDeleteRequest { CardIds = new List<string> { "00012345", "00012346" } });
            Assert.Equal(2, del.Data.Success);
            Assert.Equal(0, (await client.GetUserALL()).Data.Total);
        }

        [Fact]
        public async Task Characteristic_gives_face_data_as_the_photo_and_a_card_without_any_as_a_failure()
        {
            // not JPEG base64: AddUserBatch sends it as faceChara
            await client.AddUserBatch(new List<mdUserRequest> {
                new mdUserRequest { CardId = "1", FacePic = "AQIDBA==" }, new mdUserRequest { CardId = "2" } });
            var face = await client.Getcharacteristic("1", new CharacteristicRequest { Characteristic = new List<string> { "facePic", "faceChara" } });
            Assert.True(face.Success, face.Message);
            Assert.Equal("AQIDBA==", face.Data.FacePic);
            var none = await client.Getcharacteristic("2", new CharacteristicRequest { Characteristic = new List<string> { "facePic", "faceChara" } });
            Assert.False(none.Success);
            Assert.Equal("404", none.ErrorCode);
        }

        [Fact]
        public async Task Door_info_put_then_get_returns_only_the_sections_asked_and_kept()
        {
            var put = await client.UpdateDoorInfo(new DoorInfoUpdateRequest { DoorControl = new DoorControlSetting { DoorId = 0, MasterCard = "0012" } });
            Assert.True(put.Data.DoorControl.Success);
            Assert.Null(put.Data.Relay);
            var got = await client.GetDoorInfo(new DoorInfoCommand { CommandType = new List<string> { "doorControl", "relay" } });
            Assert.Equal("0012", got.Data.DoorControl.MasterCard);
            Assert.Null(got.Data.Relay);
        }

        [Fact]
        public async Task Event_codes_of_a_language()
        {
            var got = await client.GetEventCode("en");
            Assert.Equal("Invalid card", got.Data.EventCodes[1]["0102"]);
        }

        [Fact]
        public async Task Event_search_filters_by_time_and_card_prefix_pages_and_sends_photos_only_when_asked()
        {
            await client.AddUserBatch(new List<mdUserRequest> { new mdUserRequest { CardId = "00012346", Username = "Wu" } });
            var q = new EventQueryRequest { StartTime = new DateTime(2026, 3, 1), EndTime = new DateTime(2026, 3, 1, 23, 59, 59),
                CardNo = "000123", Language = "en", Page = 2, PageSize = 1 };
            var got = await client.GetEvents(q);
            Assert.Equal(new int?[] { 2, 2 }, new[] { got.Data.TotalCount, got.Data.TotalPages });
            EventRecord ev = Assert.Single(got.Data.Events);
            Assert.Equal(new DateTime(2026, 3, 1, 9, 0, 0), ev.EventTime);
            Assert.Equal(new[] { "00012346", "Wu", "Invalid card" }, new[] { ev.CardId, ev.Username, ev.EventConvert });
            Assert.Null(ev.LogPic);
            q.IncludePic = true;
            Assert.Equal("BBBB", (await client.GetEvents(q)).Data.Events[0].LogPic);
        }

        [Fact]
        public async Task System_info_put_then_get_and_card_init_clears_the_users()
        {
            await client.AddUserBatch(new List<mdUserRequest> { new mdUserRequest { CardId = "1" } });
            var put = await client.UpdateSystemInfo(new SystemInfoUpdate {
                SysInfo = new SysInfo { DateTime = new DateTime(2025, 6, 1, 12, 0, 0) },
                UiParm = new UiParmInfo { Volumn = 3 },
                TextParm = new TextParmInfo { Lang = 1, Text = new List<Dictionary<string, string>> { new Dictionary<string, string> { { "T1", "Welcome" } } } } });
            Assert.True(put.Data.UiParm.Success && put.Data.TextParm.Success);
            var cmd = new mdCommand { CommandType = new List<string> { "sysInfo", "uiParm", "textParm1", "funcCollect" } };
            DeviceInfo info = (await client.GetSystemInfo(cmd)).Data;
            Assert.InRange(info.SysInfo.DateTime, new DateTime(2025, 6, 1, 12, 0, 0), new DateTime(2025, 6, 1, 12, 1, 0));
            Assert.Equal(new int?[] { 1, 3, 1 }, new[] { info.SysInfo.TotalLegalCard, info.UiParm.Volumn, info.FuncCollect.TotalCards });
            Assert.Equal("Welcome", info.TextParm1.Text[0]["T1"]);
            await client.UpdateSystemInfo(new SystemInfoUpdate { SystemInit = new SystemInitUpdate { Card = 1, Logger = 0, Parm = 0 } });
            info = (await client.GetSystemInfo(cmd)).Data;
            Assert.Equal(new int?[] { 0, 3, 3 }, new[] { info.SysInfo.TotalLegalCard, info.UiParm.Volumn, info.SysInfo.TotalRecordCard });
        }

        [Fact]
        public async Task A_token_the_terminal_no_longer_knows_gets_401_and_one_relogin()
        {
            Assert.True((await client.GetAttendanceSetting()).Success);
            // the terminal restarts and forgets its tokens
            server.Dispose();
            server = new ApiServer(port, "admin", "1234");
            server.Start();
            var again = await client.GetAttendanceSetting();
            Assert.True(again.Success, again.Message);
        }

        [Fact]
        public async Task A_refused_login_fails_the_call_without_a_token()
        {
            using (var wrong = new HAC990ApiClient("http://127.0.0.1:" + port, "{\"userID\":\"admin\",\"pwd\":\"x\"}"))
            {
                var got = await wrong.GetShiftsAll();
                Assert.False(got.Success);
                Assert.Equal("UNKNOWN_ERROR", got.ErrorCode);
                Assert.Null(got.Data);
            }
        }
    }
}
