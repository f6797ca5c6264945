/*
 * Wraps the device's REST API in a single client that returns an ApiResponse<T> envelope instead
 * of throwing. Each public call builds an endpoint path and passes it, with an optional JSON body,
 * to GetAsync, PostAsync, PutAsync or DeleteAsync, which all funnel into SendAndParseAsync.
 * SendAsync first logs in lazily through EnsureAuthenticatedAsync, which posts the constructor's
 * login JSON and stores the bearer token in the shared HttpClient's default headers. On a 401 it
 * clears the token under the semaphore, logs in again and resends once. Getcharacteristic and the
 * user calls also move face image fields between FacePic and FaceChara, using ImageHelper's JPEG
 * check.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using HAC990APIClient.attendance;
using HAC990APIClient.belltimes;
using HAC990APIClient.characteristic;
using HAC990APIClient.doorinfo;
using HAC990APIClient.eventcodes;
using HAC990APIClient.events;
using HAC990APIClient.holidays;
using HAC990APIClient.makeupDays;
using HAC990APIClient.shifts;
using HAC990APIClient.systeminfo;
using HAC990APIClient.Users;
using HAC990APIClient.weektables;

namespace HAC990APIClient
{
    /// <summary>
    /// One instance holds one HttpClient and one login token that every call shares, and Dispose
    /// releases both the client and the semaphore.
    /// </summary>
    public class HAC990ApiClient : IDisposable
    {
        // =========================
        // デリシリアライズ用
        // =========================
        public class ApiResponse<T>
        {
            /// <summary>
            /// The server sets this, but the client also forces it to false for its own failures
            /// and for the characteristic check, so test it before reading Data.
            /// </summary>
            [JsonProperty("success")]
            public bool Success { get; set; }

            [JsonProperty("message")]
            public string Message { get; set; }

            /// <summary>
            /// Besides the server's codes, this can hold EMPTY_RESPONSE, TIMEOUT, DESERIALIZE_ERROR
            /// or UNKNOWN_ERROR from SendAndParseAsync, or "404" from Getcharacteristic.
            /// </summary>
            [JsonProperty("errorCode")]
            public string ErrorCode { get; set; }

            /// <summary>
            /// Stays default(T) whenever the client builds the failure envelope itself.
            /// </summary>
            [JsonProperty("data")]
            public T Data { get; set; }
        }

        /// <summary>
        /// Created once in the constructor and reused for every request, and its default
        /// Authorization header carries the current token on all of them.
        /// </summary>
        private readonly HttpClient _httpClient;
        /// <summary>
        /// Raw JSON posted unchanged to the login endpoint on every login and re-login, and the
        /// client never parses it.
        /// </summary>
        private readonly string _loginRequestJson;

        /// <summary>
        /// Null or empty means not logged in, EnsureAuthenticatedAsync logs in only in that state,
        /// and a 401 resets it to null.
        /// </summary>
        private string _bearerToken;

        // 出勤時刻
        public async Task<ApiResponse<AttendanceSetting>> GetAttendanceSetting()
        {
            string uri = "/api/attendances";
            var response = await GetAsync<AttendanceSetting>(uri);

            return response;
        }

        // 出入設定の更新
        public async Task<ApiResponse<AttendanceSetting>> UpdateAttendanceSetting(AttendanceUpdateRequest request)
        {
            string uri = "/api/attendances";

            // The request is serialized as the PUT body, and the reply's data field is read into
            // AttendanceSetting.
            var response = await PutAsync<AttendanceSetting>(uri, request);

            return response;
        }

        // ベル設定
        // ベル時刻情報(一覧)取得
        public async Task<ApiResponse<BellTimeResponse>> GetBellTimesAll()
        {
            // 呼出
            string uri = "/api/belltimes";
            var response = await GetAsync<BellTimeResponse>(uri);

            return response;
        }

        // ベル時刻情報を取得
        public async Task<ApiResponse<BellTimeResponse>> GetBellTimesOnly(string bellTimeId)
        {
            // 呼出
            string uri = $"/api/belltimes/{bellTimeId}";

            // Returns the same BellTimeResponse type as the list call; only the path differs.
            var response = await GetAsync<BellTimeResponse>(uri);

            return response;
        }

        // ベル設定(一括登録)
        public async Task<ApiResponse<BellTimeBatchResponse>> AddBellTimeBatch(List<BellTimeRequest> request)
        {
            // 呼出
            string uri = "/api/belltimes/batch";
            // The whole list goes out in one POST, and the per-item outcomes come back in
            // BellTimeBatchResponse.
            var response = await PostAsync<BellTimeBatchResponse>(uri, request);

            return response;
        }

        // ベル情報の更新
        public async Task<ApiResponse<object>> UpdateBellTime(string bellTimeId, BellTimeRequest request)
        {
            // 呼出
            string uri = $"/api/belltimes/{bellTimeId}";

            // Typed as object, so Data is whatever Json.NET builds from the reply's data field,
            // such as a JObject for a JSON object.
            var response = await PutAsync<object>(uri, request);

            return response;
        }

        // ベル設定(一括削除)
        public async Task<ApiResponse<BellTimeDeleteResponse>> DeleteBellTimeBatch(BellTimeDeleteRequest request)
        {
            // 呼出
            string uri = "/api/belltimes/batch";

            // Uses the DeleteAsync overload that takes a body, because the ids to delete travel in
            // the JSON body, not in the path.
            var response = await DeleteAsync<BellTimeDeleteResponse>(uri, request);

            return response;
        }

        // 特徴点情報を取得
        public async Task<ApiResponse<CharacteristicData>> Getcharacteristic(string cardId, CharacteristicRequest request)
        {
            // 呼出
            string uri = $"/api/characteristic/{cardId}";
            // This read is sent as a POST because the request object has to go in the body.
            var response = await PostAsync<CharacteristicData>(uri, request);

            // Only a successful reply is post-processed. If ImageHelper accepts FaceChara as
            // base64 JPEG, it is copied into FacePic and FaceChara keeps its value.
            if (response.Success)
            {
                // JPG の場合
                if (new ImageHelper().IsJpegBase64(response.Data.FaceChara))
                    response.Data.FacePic = response.Data.FaceChara;

                // 特徴点も JPG どちらも無い場合はエラー扱い
                if (string.IsNullOrWhiteSpace(response.Data.FaceChara) && string.IsNullOrWhiteSpace(response.Data.FacePic))
                {
                    // If both fields are blank, for example FaceChara "" and FacePic null, a
                    // server success becomes a client failure with a fixed message and ErrorCode
                    // "404".
                    response.Success = false;
                    response.Message = "此卡號無特徵點";
                    response.ErrorCode = "404";
                }
            }

            return response;
        }

        // 外出認証の設定情報を取得
        public async Task<ApiResponse<DoorInfoData>> GetDoorInfo(DoorInfoCommand request)
        {
            // 呼出
            string uri = $"/api/doorinfo";
            // Like the characteristic call, this settings read is sent as a POST with the command
            // object as its body.
            var response = await PostAsync<DoorInfoData>(uri, request);

            return response;
        }

        // 外出認証の設定情報を更新
        public async Task<ApiResponse<DoorInfoUpdateResult>> UpdateDoorInfo(DoorInfoUpdateRequest request)
        {
            // 呼出
            string uri = $"/api/doorinfo";
            var response = await PutAsync<DoorInfoUpdateResult>(uri, request);

            return response;
        }

        // イベント定義情報を取得
        public async Task<ApiResponse<EventCodeData>> GetEventCode(string language)
        {
            // 呼出
            string uri = $"/api/eventcodes?language={language}";

            // language is appended to the query string exactly as passed, and the client adds no
            // encoding.
            var response = await GetAsync<EventCodeData>(uri);

            return response;
        }

        // イベント検索
        public async Task<ApiResponse<EventPageResult>> GetEvents(EventQueryRequest request)
        {
            // 呼出
            string uri = $"/api/searchevents";
            // The search filters are posted as JSON, and the reply is read into EventPageResult.
            var response = await PostAsync<EventPageResult>(uri, request);

            return response;
        }

        /// <summary>
        /// With a count of 1 this acts as a mutex for token changes. Both login and the 401 reset
        /// take it, so only one of them runs at a time.
        /// </summary>
        private readonly SemaphoreSlim _authLock = new SemaphoreSlim(1, 1);

        /// <summary>
        /// Both arguments must be non-blank. Otherwise it throws ArgumentException, whose message
        /// is just the parameter name.
        /// </summary>
        public HAC990ApiClient(string baseUrl, string loginRequestJson)
        {
            if (string.IsNullOrWhiteSpace(baseUrl))
                throw new ArgumentException(nameof(baseUrl));
            if (string.IsNullOrWhiteSpace(loginRequestJson))
                throw new ArgumentException(nameof(loginRequestJson));

            // The connection limit set next is a static, process-wide setting, so it also affects
            // other HTTP clients in this process.
            _loginRequestJson = loginRequestJson;

            // パフォーマンスのためのサーバーマネージャー
            ServicePointManager.DefaultConnectionLimit = 20;

            // The handler decompresses gzip and deflate replies, so SendAndParseAsync can read
            // every body as plain text.
            var handler = new HttpClientHandler
            {
                AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate
            };

            // Every endpoint starts with '/', which replaces any path in baseUrl, so only its
            // scheme, host and port matter. A request that takes more than 30 seconds is cancelled
            // and is reported as TIMEOUT.
            _httpClient = new HttpClient(handler)
            {
                BaseAddress = new Uri(baseUrl),
                Timeout = TimeSpan.FromSeconds(30)
            };

            _httpClient.DefaultRequestHeaders.Add("Accept-Encoding", "gzip, deflate");
        }

        /// <summary>
        /// Returns false for a non-2xx reply or a missing token. Network errors and JSON errors
        /// propagate to EnsureAuthenticatedAsync.
        /// </summary>
        private async Task<bool> LoginAsync()
        {
            var content = new StringContent(_loginRequestJson, Encoding.UTF8, "application/json");
            // Calls the HttpClient directly rather than SendAsync, so a 401 here is just a failed
            // login and starts no retry.
            using (var response = await _httpClient.PostAsync("/api/Login/Authenticate", content))
            {
                if (!response.IsSuccessStatusCode)
                    return false;

                string json = await response.Content.ReadAsStringAsync();
                // The login reply uses the same envelope, and the null-conditional chain turns a
                // null body or missing data into a null token.
                var result = JsonConvert.DeserializeObject<ApiResponse<LoginResponse>>(json);
                var token = result?.Data?.Token;

                if (string.IsNullOrEmpty(token))
                    return false;

                _bearerToken = token;
                // Setting the default header makes every later request from this client carry the
                // token, with no per-call code.
                _httpClient.DefaultRequestHeaders.Authorization =
                    new AuthenticationHeaderValue("Bearer", _bearerToken);

                return true;
            }
        }

        /// <summary>
        /// Throws UnauthorizedAccessException when login fails, and SendAndParseAsync turns that
        /// into UNKNOWN_ERROR with the exception's message.
        /// </summary>
        private async Task EnsureAuthenticatedAsync()
        {
            // 認証済みなら何もしない
            if (!string.IsNullOrEmpty(_bearerToken))
                return;

            // The check above, made without the lock, keeps the common already-logged-in case free
            // of semaphore waits.
            await _authLock.WaitAsync();

            try
            {
                // A caller that waited here while another caller logged in now finds the token set
                // and returns without logging in again.
                if (!string.IsNullOrEmpty(_bearerToken))
                    return;

                bool success = await LoginAsync();
                if (!success)
                    throw new UnauthorizedAccessException();
            }
            finally
            {
                // Released in finally so that a login that throws cannot leave the semaphore held
                // and block every later call.
                _authLock.Release();
            }
        }

        // リクエスト実行
        private async Task<HttpResponseMessage> SendAsync(Func<Task<HttpResponseMessage>> send)
        {
            // 認証確認取得(SemaphoreSlim)
            await EnsureAuthenticatedAsync();

            // リクエスト実行
            var response = await send();

            // 401にリトライ
            if (response.StatusCode == HttpStatusCode.Unauthorized)
            {
                // The 401 reply is disposed here, because only the retried response goes back to
                // SendAndParseAsync, which disposes it.
                response.Dispose(); // inner response解放

                // 認証確認取得(SemaphoreSlim)
                await _authLock.WaitAsync();

                // Clearing the token under the lock keeps it from interleaving with a login, and
                // the next EnsureAuthenticatedAsync then sees no token and logs in.
                try
                {
                    _bearerToken = null;
                    _httpClient.DefaultRequestHeaders.Authorization = null;
                }
                finally
                {
                    _authLock.Release();
                }

                // There is only one retry: the second response is returned whatever its status, so
                // a repeated 401 reaches the parser like any other body.
                await EnsureAuthenticatedAsync();

                // リクエスト実行
                response = await send();
            }

            return response;
        }
        // 結果処理
        // ここで統一的な返し方に変換する
        private async Task<ApiResponse<T>> SendAndParseAsync<T>(Func<Task<HttpResponseMessage>> send)
        {
            // Apart from the 401 retry, the HTTP status is not checked, so a 4xx or 5xx body is
            // parsed as ApiResponse<T> too. Every exception becomes a failure envelope.
            try
            {
                // The using block disposes the response, including a retried one, after its body
                // has been read.
                using (var response = await SendAsync(send))
                {
                    string body = await response.Content.ReadAsStringAsync();

                    var result =
                        JsonConvert.DeserializeObject<ApiResponse<T>>(body);

                    // Json.NET returns null for an empty body or a literal null, and that becomes
                    // EMPTY_RESPONSE.
                    if (result == null)
                    {
                        return new ApiResponse<T>
                        {
                            Success = false,
                            Message = "Empty response",
                            ErrorCode = "EMPTY_RESPONSE",
                            Data = default
                        };
                    }

                    return result;
                }
            }
            catch (TaskCanceledException)
            {
                // HttpClient reports its 30-second timeout as TaskCanceledException, so that is
                // mapped to TIMEOUT here.
                return new ApiResponse<T>
                {
                    Success = false,
                    Message = "Request timeout",
                    ErrorCode = "TIMEOUT",
                    Data = default
                };
            }
            catch (JsonException ex)
            {
                // Malformed JSON, or a data field whose shape does not fit T, ends up here.
                return new ApiResponse<T>
                {
                    Success = false,
                    Message = ex.Message ?? "",
                    ErrorCode = "DESERIALIZE_ERROR",
                    Data = default
                };
            }
            catch (Exception ex)
            {
                // Catches network failures and the UnauthorizedAccessException from a failed login
                // alike.
                return new ApiResponse<T>
                {
                    Success = false,
                    Message = ex.Message,
                    ErrorCode = "UNKNOWN_ERROR",
                    Data = default
                };
            }
        }

        // GET
        public Task<ApiResponse<T>> GetAsync<T>(string endpoint)
        {
            // SendAsync may invoke this lambda twice, and the second call issues a new GET after
            // re-login.
            return SendAndParseAsync<T>(() => _httpClient.GetAsync(endpoint));
        }

        // POST
        public Task<ApiResponse<T>> PostAsync<T>(string endpoint, object data)
        {
            return SendWithBodyAsync<T>(endpoint, HttpMethod.Post, data);
        }

        // PUT
        public Task<ApiResponse<T>> PutAsync<T>(string endpoint, object data)
        {
            return SendWithBodyAsync<T>(endpoint, HttpMethod.Put, data);
        }

        // DELETE
        public Task<ApiResponse<T>> DeleteAsync<T>(string endpoint)
        {
            return SendAndParseAsync<T>(() => _httpClient.DeleteAsync(endpoint));
        }

        // DELETE with Body 
        public Task<ApiResponse<T>> DeleteAsync<T>(string endpoint, object body)
        {
            // HttpClient.DeleteAsync cannot carry content, so a DELETE with a JSON body is built
            // as an HttpRequestMessage.
            return SendAndParseAsync<T>(() =>
            {
                // Serializing inside the lambda means a retry serializes the object again, in
                // whatever state it has then.
                string json = JsonConvert.SerializeObject(body);

                var request = new HttpRequestMessage(HttpMethod.Delete, endpoint)
                {
                    Content = new StringContent(json, Encoding.UTF8, "application/json")
                };

                return _httpClient.SendAsync(request);
            });
        }
        // Body付きリクエスト
        private Task<ApiResponse<T>> SendWithBodyAsync<T>(string endpoint, HttpMethod method, object data)
        {
            // The message is built inside the lambda because an HttpRequestMessage cannot be sent
            // twice, so the 401 retry calls the lambda again to get a fresh one.
            return SendAndParseAsync<T>(() =>
            {
                string json = JsonConvert.SerializeObject(data);

                var request = new HttpRequestMessage(method, endpoint)
                {
                    Content = new StringContent(json, Encoding.UTF8, "application/json")
                };

                return _httpClient.SendAsync(request);
            });
        }
        public void Dispose()
        {
            // Disposing the HttpClient also disposes the handler it was built with, and after this
            // the instance cannot send.
            _httpClient?.Dispose();
            _authLock?.Dispose();
        }

        // ログインチェック
        private class LoginResponse
        {
            /// <summary>
            /// Only the token is read from the data object of the login reply.
            /// </summary>
            [JsonProperty("token")]
            public string Token { get; set; }
        }

        // 休日設定
        // 休日情報(一覧)取得
        public async Task<ApiResponse<HolidayTableAll>> GetHolidaysAll()
        {
            // 呼出
            string uri = "/api/holidays";
            var response = await GetAsync<HolidayTableAll>(uri);

            return response;
        }

        // 休日情報を取得
        public async Task<ApiResponse<HolidayTableAll>> GetHolidayOnly(string holidayId)
        {
            // 呼出
            string uri = $"/api/holidays/{holidayId}";
            // A single lookup comes back in the same HolidayTableAll wrapper as the list call.
            var response = await GetAsync<HolidayTableAll>(uri);

            return response;
        }

        // 休日設定(一括登録)
        public async Task<ApiResponse<HolidayBatchResponse>> AddHolidayBatch(List<HolidayTableRequest> request)
        {
            // 呼出
            string uri = "/api/holidays/batch";
            // All holidays go out in one POST, and the per-item results come back in
            // HolidayBatchResponse.
            var response = await PostAsync<HolidayBatchResponse>(uri, request);

            return response;
        }

        // 休日情報の更新
        public async Task<ApiResponse<object>> UpdateHoliday(string holidayId, HolidayTableRequest request)
        {
            // 呼出
            string uri = $"/api/holidays/{holidayId}";

            var response = await PutAsync<object>(uri, request);

            return response;
        }

        // 休日設定(一括削除)
        public async Task<ApiResponse<HolidayDeleteResponse>> DeleteHolidayBatch(HolidayDeleteRequest request)
        {
            // 呼出
            string uri = "/api/holidays/batch";

            // The ids to delete travel in the DELETE body, built by the DeleteAsync overload that
            // takes a body.
            var response = await DeleteAsync<HolidayDeleteResponse>(uri, request);

            return response;
        }

        // 休日出勤設定
        // 休日出勤(一覧)情報取得
        public async Task<ApiResponse<MakeupDayTableAll>> GetMakeupDaysAll()
        {
            // 呼出
            string uri = "/api/makeupdays";
            var response = await GetAsync<MakeupDayTableAll>(uri);

            return response;
        }

        // 休日出勤情報を取得
        public async Task<ApiResponse<MakeupDayTableAll>> GetMakeupDaysOnly(string makeupId)
        {
            // 呼出
            string uri = $"/api/makeupdays/{makeupId}";
            // A single lookup is read into the same MakeupDayTableAll wrapper as the list call.
            var response = await GetAsync<MakeupDayTableAll>(uri);

            return response;
        }

        // 休日出勤設定(一括登録)
        public async Task<ApiResponse<MakeupDayBatchResponse>> AddMakeupDayBatch(List<MakeupDayRequest> request)
        {
            // 呼出
            string uri = "/api/makeupdays/batch";
            var response = await PostAsync<MakeupDayBatchResponse>(uri, request);

            return response;
        }

        // 休日出勤情報の更新
        public async Task<ApiResponse<object>> UpdateMakeupDay(string makeupId, MakeupDayRequest request)
        {
            // 呼出
            string uri = $"/api/makeupdays/{makeupId}";
            var response = await PutAsync<object>(uri, request);

            return response;
        }

        // 休日出勤設定(一括削除)
        public async Task<ApiResponse<MakeupDayDeleteResponse>> DeleteMakeupDayBatch(MakeupDayDeleteRequest request)
        {
            // 呼出
            string uri = "/api/makeupdays/batch";

            var response = await DeleteAsync<MakeupDayDeleteResponse>(uri, request);

            return response;
        }

        // シフト設定
        // シフト情報一覧(一覧)取得
        public async Task<ApiResponse<ShiftResponse>> GetShiftsAll()
        {
            // 呼出
            string uri = "/api/shifts";
            var response = await GetAsync<ShiftResponse>(uri);

            return response;
        }

        // シフト情報を取得
        public async Task<ApiResponse<ShiftResponse>> GetShiftsOnly(string shiftId)
        {
            // 呼出
            string uri = $"/api/shifts/{shiftId}";
            // A single lookup is read into the same ShiftResponse type as the list call.
            var response = await GetAsync<ShiftResponse>(uri);

            return response;
        }

        // シフト設定(一括登録)
        public async Task<ApiResponse<ShiftBatchResponse>> AddShiftBatch(List<ShiftRequest> request)
        {
            // 呼出
            string uri = "/api/shifts/batch";
            var response = await PostAsync<ShiftBatchResponse>(uri, request);

            return response;
        }

        // シフト情報の更新
        public async Task<ApiResponse<object>> UpdateShift(string shiftId, ShiftRequest request)
        {
            // 呼出
            string uri = $"/api/shifts/{shiftId}";
            var response = await PutAsync<object>(uri, request);

            return response;
        }

        // シフト設定(一括削除)
        public async Task<ApiResponse<ShiftDeleteResponse>> DeleteShiftBatch(ShiftDeleteRequest request)
        {
            // 呼出
            string uri = "/api/shifts/batch";

            var response = await DeleteAsync<ShiftDeleteResponse>(uri, request);

            return response;
        }

        // 端末システム情報
        public async Task<ApiResponse<DeviceInfo>> GetSystemInfo(mdCommand request)
        {
            //呼出
            string uri = $"/api/systeminfo";
            // Device info is read with a POST that carries the command object as its body.
            var response = await PostAsync<DeviceInfo>(uri, request);

            return response;
        }

        public async Task<ApiResponse<DeviceInfoUpdateResponse>> UpdateSystemInfo(SystemInfoUpdate request)
        {
            //呼出
            string uri = $"/api/systeminfo";
            var response = await PutAsync<DeviceInfoUpdateResponse>(uri, request);

            return response;
        }

        // User
        // すべてのユーザーを取得する
        public async Task<ApiResponse<mdUsersAll>> GetUserALL()
        {
            //呼出
            string uri = "/api/users";

            var response = await GetAsync<mdUsersAll>(uri);

            return response;
        }

        // 特定のユーザーを取得する
        public async Task<ApiResponse<mdUserOnly>> GetUserOnly(string cardId)
        {
            //呼出
            string uri = $"/api/users/{cardId}";

            // cardId becomes the last path segment.
            var response = await GetAsync<mdUserOnly>(uri);

            return response;
        }

        // ユーザーをページングして取得する
        public async Task<ApiResponse<mdSearchUserResponse>> GetUserPage(mdSearchUserRequest request)
        {
            //呼出
            string uri = "/api/users/page";
            // The paging and filter values travel in the posted body.
            var response = await PostAsync<mdSearchUserResponse>(uri, request);

            return response;
        }

        // ユーザー情報を複数一括で登録する
        public async Task<ApiResponse<mdBatchUserResponse>> AddUserBatch(List<mdUserRequest> request)
        {
            ImageHelper imageHelper = new ImageHelper();
            // The list returned by ChangeFaceChara, not the caller's original list, is what gets
            // posted.
            List<mdUserRequest> requestChange = imageHelper.ChangeFaceChara(request);

            //呼出
            string uri = "/api/users/batch";
            var response = await PostAsync<mdBatchUserResponse>(uri, requestChange);

            return response;
        }

        // 1件ユーザー情報を更新する
        public async Task<ApiResponse<object>> UpdateUser(mdUserRequest request, string cardId)
        {
            // Only a non-empty FacePic is examined. If ImageHelper does not accept it as base64
            // JPEG, it is moved to FaceChara and FacePic becomes "". This changes the caller's
            // request object.
            if (!string.IsNullOrEmpty(request.FacePic))
            {
                ImageHelper imageHelper = new ImageHelper();
                bool checkJPG = imageHelper.IsJpegBase64(request.FacePic);
                if (!checkJPG)
                {
                    request.FaceChara = request.FacePic;
                    request.FacePic = "";
                }
            }

            //呼出
            string uri = $"/api/users/{cardId}";
            var response = await PutAsync<object>(uri, request);

            return response;
        }

        // カードIDを指名してユーザーを一括して削除
        public async Task<ApiResponse<MdBatchDeleteResponse>> DeleteUserBatch(MdBatchDeleteRequest cardIds)
        {
            //呼出
            string uri = "/api/users/batch";
            // The card ids to remove travel in the DELETE body.
            var result = await DeleteAsync<MdBatchDeleteResponse>(uri, cardIds);
            return result;
        }

        // 週間時間割
        // 週間時間割(一覧)情報取得
        public async Task<ApiResponse<WeekTableAll>> GetWeekTableALL()
        {
            // 呼出
            string uri = $"/api/weektables";

            var response = await GetAsync<WeekTableAll>(uri);

            return response;
        }

        // 週間時間割情報を取得
        public async Task<ApiResponse<WeekTableAll>> GetWeekTableOnly(string weekId)
        {
            // 呼出
            string uri = $"/api/weektables/{weekId}";
            // A single lookup is read into the same WeekTableAll wrapper as the list call.
            var response = await GetAsync<WeekTableAll>(uri);

            return response;
        }

        // 週間時間割設定(一括登録)
        public async Task<ApiResponse<WeekTableBatchResponse>> AddWeekTableBatch(List<WeekTableRequest> request)
        {
            // 呼出
            string uri = "/api/weektables/batch";
            var response = await PostAsync<WeekTableBatchResponse>(uri, request);

            return response;
        }

        // 週間時間割情報の更新
        public async Task<ApiResponse<object>> UpdateWeekTable(string weekId, WeekTableRequest request)
        {
            // 呼出
            string uri = $"/api/weektables/{weekId}";
            // The request is sent as the PUT body and the reply's data is left untyped as object.
            var response = await PutAsync<object>(uri, request);

            return response;
        }

        // 週間時間割設定(一括削除)
        public async Task<ApiResponse<WeekTableDeleteResponse>> DeleteWeekTableBatch(WeekTableDeleteRequest request)
        {
            // 呼出
            string uri = "/api/weektables/batch";

            var response = await DeleteAsync<WeekTableDeleteResponse>(uri, request);

            return response;
        }
    }
}
