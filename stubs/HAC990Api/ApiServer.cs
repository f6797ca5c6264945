// Stand-in for the HAC-990 terminal's JSON web API (HTTP, port 5500), the host that
// HAC990APIClient's HAC990ApiClient talks to. It serves only the endpoints that client calls,
// with the request and reply shapes of its classes, every reply wrapped as
// {success, message, errorCode, data}. It checks the login (POST /api/Login/Authenticate with
// {"userID","pwd"}) and the bearer token of every other call, keeps in memory what is posted or
// put, answers gets and searches from what it keeps and deletes what it is asked to. The event log
// and the event-code table, which a terminal fills itself, are read from a JSON file given at start.
//
//   mono HAC990Api.exe [port=5500] [account=admin] [password=admin] [data.json]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace HAC990Api
{
    /// <summary>
    /// Runs each request on a thread-pool thread, but routes it under one lock, so the kept tables,
    /// login tokens, event log and settings sections change one call at a time and live only as
    /// long as the process. A body that does not parse, or that has the wrong shape for its
    /// endpoint, fails the cast inside Route and comes back as a 400 in the usual wrapper. A time
    /// put to sysInfo is not set on any clock: it is kept as an offset from the host's clock and
    /// added when sysInfo is read.
    /// </summary>
    public class ApiServer : IDisposable
    {
        static readonly string[] TimeFormats = { "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-dd HH:mm:ss" };
        static readonly string[] UserFields = { "id", "personId", "username", "email", "authenticationType", "cardId", "cardType", "weekId", "holidayId", "makeupId", "createdSince", "validTill" };
        static readonly string[] Biometrics = { "facePic", "faceChara", "finger", "palmarVein" };

        /// <summary>One kept table: its items in order, the id key of an item, the list key of replies and the id-list key of deletes.</summary>
        class Table
        {
            public string IdKey, ListKey, IdsKey;
            public List<JObject> Items = new List<JObject>();
            public JObject Find(string id) => Items.FirstOrDefault(o => (string)o[IdKey] == id);
        }

        readonly HttpListener listener = new HttpListener();
        readonly object gate = new object();
        readonly HashSet<string> tokens = new HashSet<string>();
        readonly Dictionary<string, Table> tables = new Dictionary<string, Table>();
        string account, password;
        JObject attendance, systemSections = new JObject(), doorSections = new JObject();
        TimeSpan clockOffset;
        int nextUserId = 1;
        readonly List<JObject> events = new List<JObject>();
        readonly JObject eventCodes = new JObject();

        public ApiServer(int port, string account, string password, string dataFile = null)
        {
            this.account = account;
            this.password = password;
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            AddTable("belltimes", "bellTimeId", "bellTimes", "bellTimeIds");
            AddTable("shifts", "shiftId", "shifts", "shiftIds");
            AddTable("weektables", "weekId", "weekTables", "weekIds");
            AddTable("holidays", "holidayId", "holidays", "holidayIds");
            AddTable("makeupdays", "makeupId", "makeupDays", "makeupIds");
            AddTable("users", "cardId", "users", "cardIds");
            ResetAttendance();
            if (dataFile != null)
            {
                JObject data = (JObject)Parse(File.ReadAllText(dataFile));
                int id = 1;
                foreach (JObject ev in (data["events"] as JArray) ?? new JArray())
                {
                    ev["id"] = id;
                    ev["index_pointer"] = id++;
                    events.Add(ev);
                }
                if (data["eventcodes"] is JObject codes) eventCodes = codes;
            }
        }

        void AddTable(string name, string idKey, string listKey, string idsKey)
        {
            tables[name] = new Table { IdKey = idKey, ListKey = listKey, IdsKey = idsKey };
        }

        void ResetAttendance()
        {
            attendance = new JObject { ["cardRecordOverride"] = 0, ["autoRecoverShift"] = 0, ["faceMatching"] = 0 };
        }

        public void Start()
        {
            listener.Start();
            new Thread(Loop) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            listener.Close();
        }

        void Loop()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); }
                catch { return; }
                ThreadPool.QueueUserWorkItem(_ => Serve(ctx));
            }
        }

        static JToken Parse(string json)
        {
            return JsonConvert.DeserializeObject<JToken>(json, new JsonSerializerSettings { DateParseHandling = DateParseHandling.None });
        }

        /// <summary>The reply of one call: HTTP status and the wrapper's fields.</summary>
        class Reply
        {
            public int Status = 200;
            public bool Success = true;
            public string Message = "", ErrorCode;
            public JToken Data;
        }

        static Reply Ok(JToken data) => new Reply { Data = data };
        static Reply Fail(int status, string errorCode, string message) => new Reply { Status = status, Success = false, ErrorCode = errorCode, Message = message };

        void Serve(HttpListenerContext ctx)
        {
            Reply reply;
            try
            {
                string body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
                JToken req = string.IsNullOrWhiteSpace(body) ? null : Parse(body);
                lock (gate)
                    reply = Route(ctx.Request, req);
            }
            catch (Exception ex)
            {
                // a body that is not JSON or not of the shape the endpoint takes
                reply = Fail(400, "BAD_REQUEST", ex.Message);
            }
            byte[] bytes = Encoding.UTF8.GetBytes(new JObject
            {
                ["success"] = reply.Success,
                ["message"] = reply.Message,
                ["errorCode"] = reply.ErrorCode,
                ["data"] = reply.Data
            }.ToString(Formatting.None));
            try
            {
                ctx.Response.StatusCode = reply.Status;
                ctx.Response.ContentType = "application/json; charset=utf-8";
                ctx.Response.ContentLength64 = bytes.Length;
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            }
            catch (HttpListenerException) { }
        }

        Reply Route(HttpListenerRequest http, JToken req)
        {
            string method = http.HttpMethod.ToUpperInvariant();
            string[] seg = http.Url.AbsolutePath.Trim('/').Split('/').Select(Uri.UnescapeDataString).ToArray();
            if (seg.Length < 2 || !seg[0].Equals("api", StringComparison.OrdinalIgnoreCase))
                return Fail(404, "NOT_FOUND", "No such endpoint");
            string name = seg[1].ToLowerInvariant();
            string arg = seg.Length > 2 ? seg[2] : null;

            if (name == "login" && arg != null && arg.Equals("Authenticate", StringComparison.OrdinalIgnoreCase) && method == "POST")
                return Login(req as JObject);

            string auth = http.Headers["Authorization"] ?? "";
            if (!auth.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase) || !tokens.Contains(auth.Substring(7).Trim()))
                return Fail(401, "UNAUTHORIZED", "Unauthorized");

            Table table;
            if (tables.TryGetValue(name, out table))
            {
                if (name == "users" && arg == "page" && method == "POST") return UserPage((JObject)req);
                if (arg == null && method == "GET") return List(table, table.Items);
                if (arg == "batch" && method == "POST") return AddBatch(table, (JArray)req);
                if (arg == "batch" && method == "DELETE") return DeleteBatch(table, (JObject)req);
                if (arg != null && method == "GET")
                {
                    JObject one = table.Find(arg);
                    return one == null ? Fail(404, "NOT_FOUND", table.IdKey + " " + arg + " not found") : List(table, new List<JObject> { one });
                }
                if (arg != null && method == "PUT") return Update(table, arg, (JObject)req);
            }
            switch (name + " " + method)
            {
                case "attendances GET": return Ok(attendance.DeepClone());
                case "attendances PUT":
                    Merge(attendance, (JObject)req);
                    return Ok(attendance.DeepClone());
                case "characteristic POST": return arg == null ? Fail(404, "NOT_FOUND", "No such endpoint") : Characteristic(arg, (JObject)req);
                case "doorinfo POST": return Ok(Sections(doorSections, (JObject)req));
                case "doorinfo PUT": return Ok(PutSections(doorSections, (JObject)req));
                case "eventcodes GET": return Ok(new JObject { ["eventcodes"] = eventCodes[http.QueryString["language"] ?? ""] ?? new JArray() });
                case "searchevents POST": return SearchEvents((JObject)req ?? new JObject());
                case "systeminfo POST": return Ok(SystemInfo((JObject)req));
                case "systeminfo PUT": return Ok(UpdateSystemInfo((JObject)req));
            }
            return Fail(404, "NOT_FOUND", "No such endpoint");
        }

        Reply Login(JObject req)
        {
            if (req == null || (string)req["userID"] != account || (string)req["pwd"] != password)
                return Fail(401, "LOGIN_FAILED", "Wrong account or password");
            string token = Guid.NewGuid().ToString("N");
            tokens.Add(token);
            return Ok(new JObject { ["token"] = token });
        }

        static void Merge(JObject into, JObject from)
        {
            foreach (JProperty p in from.Properties())
                into[p.Name] = p.Value.DeepClone();
        }

        JObject Shown(Table table, JObject item)
        {
            if (table.ListKey != "users") return (JObject)item.DeepClone();
            JObject user = new JObject();
            foreach (string f in UserFields)
                if (item[f] != null) user[f] = item[f].DeepClone();
            return user;
        }

        Reply List(Table table, List<JObject> items)
        {
            JObject data = new JObject { [table.ListKey] = new JArray(items.Select(o => Shown(table, o))) };
            if (table.ListKey == "users" && items == table.Items) data.AddFirst(new JProperty("total", items.Count));
            return Ok(data);
        }

        /// <summary>Batch add or modify: an item whose id is kept is updated, otherwise added.</summary>
        Reply AddBatch(Table table, JArray req)
        {
            bool users = table.ListKey == "users";
            JArray results = new JArray();
            int ok = 0;
            for (int i = 0; i < req.Count; i++)
            {
                JObject item = (JObject)req[i];
                string id = (string)item[table.IdKey];
                JObject echo = users ? new JObject { ["personId"] = item["personId"], ["cardId"] = item["cardId"] } : new JObject { [table.IdKey] = id };
                JObject result = new JObject { ["item"] = i, ["status"] = "success", ["errorCode"] = null, ["errorMessage"] = null, ["data"] = echo };
                if (string.IsNullOrEmpty(id))
                {
                    result["status"] = "failed";
                    result["errorCode"] = "MISSING_ID";
                    result["errorMessage"] = table.IdKey + " is required";
                }
                else
                {
                    JObject kept = table.Find(id);
                    if (kept == null)
                    {
                        kept = new JObject();
                        if (users) kept["id"] = nextUserId++;
                        table.Items.Add(kept);
                    }
                    Merge(kept, item);
                    ok++;
                }
                results.Add(result);
            }
            return Ok(new JObject { ["total"] = req.Count, ["success"] = ok, ["failed"] = req.Count - ok, [table.ListKey] = results });
        }

        Reply DeleteBatch(Table table, JObject req)
        {
            List<string> ids = ((JArray)req[table.IdsKey] ?? new JArray()).Select(t => (string)t).ToList();
            JArray results = new JArray();
            int ok = 0;
            for (int i = 0; i < ids.Count; i++)
            {
                JObject kept = table.Find(ids[i]);
                if (kept != null)
                {
                    table.Items.Remove(kept);
                    ok++;
                }
                results.Add(new JObject
                {
                    [table.ListKey == "users" ? "Item" : "item"] = i,
                    ["status"] = kept != null ? "success" : "failed",
                    ["errorCode"] = kept != null ? null : "NOT_FOUND",
                    ["errorMessage"] = kept != null ? null : table.IdKey + " " + ids[i] + " not found",
                    ["data"] = new JObject { [table.IdKey] = ids[i] }
                });
            }
            return Ok(new JObject { ["total"] = ids.Count, ["success"] = ok, ["failed"] = ids.Count - ok, [table.ListKey] = results });
        }

        Reply Update(Table table, string id, JObject req)
        {
            JObject kept = table.Find(id);
            if (kept == null) return Fail(404, "NOT_FOUND", table.IdKey + " " + id + " not found");
            Merge(kept, req);
            kept[table.IdKey] = id;
            return Ok(null);
        }

        static int Int(JToken t, int dflt) => t == null || t.Type == JTokenType.Null ? dflt : (int)t;

        static DateTime? Time(JToken t)
        {
            string s = (string)t;
            if (string.IsNullOrWhiteSpace(s)) return null;
            return DateTime.ParseExact(s, TimeFormats, CultureInfo.InvariantCulture, DateTimeStyles.None);
        }

        Reply UserPage(JObject req)
        {
            Table table = tables["users"];
            var found = table.Items.Where(u => new[] { "username", "personId", "cardId" }
                .All(f => req[f] == null || (string)req[f] == (string)u[f])).ToList();
            return Ok(Page(req, found.Select(u => Shown(table, u)).ToList(), "users", 200));
        }

        static JObject Page(JObject req, List<JObject> found, string listKey, int defaultSize)
        {
            int size = Math.Max(1, Int(req["pageSize"], defaultSize));
            int page = Math.Max(1, Int(req["page"], 1));
            return new JObject
            {
                ["page"] = page,
                ["pageSize"] = size,
                ["totalPages"] = (found.Count + size - 1) / size,
                ["totalCount"] = found.Count,
                [listKey] = new JArray(found.Skip((page - 1) * size).Take(size))
            };
        }

        Reply Characteristic(string cardId, JObject req)
        {
            JObject user = tables["users"].Find(cardId);
            if (user == null) return Fail(404, "NOT_FOUND", "cardId " + cardId + " not found");
            IEnumerable<string> wanted = ((JArray)req?["characteristic"])?.Select(t => (string)t) ?? Biometrics;
            JObject data = new JObject();
            foreach (string f in wanted.Where(Biometrics.Contains))
                if (!string.IsNullOrEmpty((string)user[f])) data[f] = user[f];
            return Ok(data);
        }

        /// <summary>Events in time order matching every filter given: after the start time (the caller asks from its last event's time) up to the end time, card number prefix, name, one of the comma-separated codes.</summary>
        Reply SearchEvents(JObject req)
        {
            DateTime? from = Time(req["startTime"]), to = Time(req["endTime"]);
            string card = (string)req["cardNo"], name = (string)req["name"], lang = (string)req["language"] ?? "";
            string[] codes = ((string)req["eventCode"])?.Split(',').Select(c => c.Trim()).ToArray();
            bool pic = (bool?)req["includePic"] ?? false;
            Table users = tables["users"];
            var found = new List<JObject>();
            foreach (JObject kept in events.OrderBy(e => Time(e["event_time"])).ThenBy(e => (int)e["id"]))
            {
                JObject ev = (JObject)kept.DeepClone();
                DateTime at = Time(ev["event_time"]).Value;
                string evCard = (string)ev["card_id"] ?? "";
                if (ev["username"] == null) ev["username"] = users.Find(evCard)?["username"];
                if (from != null && at <= from || to != null && at > to) continue;
                if (card != null && !evCard.StartsWith(card)) continue;
                if (name != null && (string)ev["username"] != name) continue;
                if (codes != null && !codes.Contains((string)ev["event_code"])) continue;
                if (ev["event_convert"] == null)
                    ev["event_convert"] = ((eventCodes[lang] as JArray) ?? new JArray()).Select(d => d[(string)ev["event_code"] ?? ""]).FirstOrDefault(v => v != null);
                if (!pic) ev.Remove("logPic");
                found.Add(ev);
            }
            return Ok(Page(req, found, "events", 200));
        }

        /// <summary>The sections asked for that are kept; sysInfo and funcCollect are counted from what is kept.</summary>
        JObject SystemInfo(JObject req)
        {
            JObject data = new JObject();
            foreach (string cmd in ((JArray)req?["commandType"] ?? new JArray()).Select(t => (string)t))
            {
                if (cmd == "sysInfo")
                    data[cmd] = new JObject
                    {
                        ["dateTime"] = (DateTime.Now + clockOffset).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture),
                        ["totalLegalCard"] = tables["users"].Items.Count,
                        ["totalRecordCard"] = events.Count
                    };
                else if (cmd == "funcCollect")
                    data[cmd] = new JObject { ["totalCards"] = tables["users"].Items.Count, ["totalCardRecord"] = events.Count };
                else if (systemSections[cmd] != null)
                    data[cmd] = systemSections[cmd].DeepClone();
            }
            return data;
        }

        JObject UpdateSystemInfo(JObject req)
        {
            JObject result = new JObject();
            foreach (JProperty p in req.Properties())
            {
                JObject value = p.Value as JObject;
                if (value == null) continue;
                switch (p.Name)
                {
                    case "sysInfo":
                        DateTime? at = Time(value["dateTime"]);
                        if (at != null && at.Value.Year > 1) clockOffset = at.Value - DateTime.Now;
                        break;
                    case "textParm":
                        // kept per language as textParm1, textParm2: text entries merge by key
                        string key = "textParm" + Int(value["lang"], 1);
                        JObject kept = (JObject)systemSections[key] ?? new JObject { ["lang"] = Int(value["lang"], 1), ["text"] = new JArray() };
                        JArray text = (JArray)kept["text"];
                        foreach (JObject entry in (value["text"] as JArray ?? new JArray()))
                            foreach (JProperty kv in entry.Properties())
                            {
                                JObject old = text.OfType<JObject>().FirstOrDefault(d => d[kv.Name] != null);
                                if (old != null) old[kv.Name] = kv.Value.DeepClone();
                                else text.Add(new JObject { [kv.Name] = kv.Value.DeepClone() });
                            }
                        systemSections[key] = kept;
                        break;
                    case "systemInit":
                        if (Int(value["card"], 0) == 1) tables["users"].Items.Clear();
                        if (Int(value["logger"], 0) == 1) events.Clear();
                        if (Int(value["parm"], 0) == 1)
                        {
                            systemSections = new JObject();
                            doorSections = new JObject();
                            ResetAttendance();
                        }
                        break;
                    case "updateUser":
                        if (!string.IsNullOrEmpty((string)value["account"])) account = (string)value["account"];
                        if (!string.IsNullOrEmpty((string)value["pwd"])) password = (string)value["pwd"];
                        break;
                    case "network":
                    case "getNtpServer":
                    case "parameter":
                    case "qrKey":
                    case "uiParm":
                        if (systemSections[p.Name] == null) systemSections[p.Name] = new JObject();
                        Merge((JObject)systemSections[p.Name], value);
                        break;
                    default:
                        continue;
                }
                result[p.Name] = new JObject { ["success"] = true };
            }
            return result;
        }

        static JObject Sections(JObject kept, JObject req)
        {
            JObject data = new JObject();
            foreach (string cmd in ((JArray)req?["commandType"] ?? new JArray()).Select(t => (string)t))
                if (kept[cmd] != null) data[cmd] = kept[cmd].DeepClone();
            return data;
        }

        static JObject PutSections(JObject kept, JObject req)
        {
            JObject result = new JObject();
            foreach (JProperty p in req.Properties())
            {
                if (!(p.Value is JObject value) || !new[] { "relay", "doorIo", "doorControl", "mifare" }.Contains(p.Name)) continue;
                if (kept[p.Name] == null) kept[p.Name] = new JObject();
                Merge((JObject)kept[p.Name], value);
                result[p.Name] = new JObject { ["success"] = true };
            }
            return result;
        }

        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 5500;
            using (ApiServer server = new ApiServer(port, args.Length > 1 ? args[1] : "admin", args.Length > 2 ? args[2] : "admin", args.Length > 3 ? args[3] : null))
            {
                server.Start();
                Console.WriteLine("HAC-990 API stand-in on http://127.0.0.1:" + port + "/ (Ctrl+C stops it)");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
