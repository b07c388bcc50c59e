// Stands in for the REST API server the SDK providers call: sign-in, the
// belnolio/* REST API and the services/* "Entity:Field" API. An HttpListener on 127.0.0.1 that keeps
// what it is sent in memory and answers from it; reference lists come from seed.json or are posted.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace RestApiStub
{
    /// <summary>A user the stand-in's sign-in accepts (settings.json "Users").</summary>
    public class ApiUser
    {
        public string UserId { get; set; } = Guid.NewGuid().ToString();
        public string UserName { get; set; }
        public string Password { get; set; }
        public string CompanyId { get; set; }
    }

    /// <summary>An error answer: status code and the text sent back.</summary>
    public class HttpError : Exception
    {
        public int Status { get; }
        public HttpError(int status, string message) : base(message) { Status = status; }
    }

    /// <summary>
    /// The REST API stand-in. Collections are stored under their URL path (for example
    /// "belnolio/units", "services/Country/Countries", "belnolio/sales-orders/10001/lines").
    /// </summary>
    public partial class RestApiServer : IDisposable
    {
        const StringComparison Oic = StringComparison.OrdinalIgnoreCase;
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        readonly HttpListener listener = new HttpListener();
        readonly object gate = new object();
        readonly Dictionary<string, List<JToken>> store = new Dictionary<string, List<JToken>>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, ApiUser> tokens = new Dictionary<string, ApiUser>();
        readonly Dictionary<JToken, ApiUser> locks = new Dictionary<JToken, ApiUser>();
        int sequence = 10000;
        int requestCount;

        public int Port { get; }
        public string BaseUrl => "http://127.0.0.1:" + Port + "/";
        public List<ApiUser> Users { get; } = new List<ApiUser>();
        /// <summary>Requests received so far, sign-in included.</summary>
        public int RequestCount => requestCount;

        /// <summary>Loads settings.json and seed.json (default: beside the assembly) when present.</summary>
        public RestApiServer(int port, string seedFile = null, string settingsFile = null)
        {
            Port = port;
            var dir = Path.GetDirectoryName(typeof(RestApiServer).Assembly.Location);
            settingsFile = settingsFile ?? Path.Combine(dir, "settings.json");
            if (File.Exists(settingsFile))
                Users.AddRange(JObject.Parse(File.ReadAllText(settingsFile))["Users"].ToObject<List<ApiUser>>());
            seedFile = seedFile ?? Path.Combine(dir, "seed.json");
            if (File.Exists(seedFile))
                foreach (var list in JObject.Parse(File.ReadAllText(seedFile)).Properties())
                    foreach (var record in list.Value) Seed(list.Name, record);
            listener.Prefixes.Add(BaseUrl);
        }

        /// <summary>Adds a record as it is to the collection stored under that URL path.</summary>
        public void Seed(string collection, object record)
        {
            lock (gate) Coll(collection.Trim('/')).Add(record as JToken ?? JToken.FromObject(record));
        }

        /// <summary>A copy of the records stored under that URL path.</summary>
        public List<JToken> Records(string collection)
        {
            lock (gate) return Coll(collection.Trim('/')).Select(r => r.DeepClone()).ToList();
        }

        public RestApiServer Start()
        {
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    try { var context = listener.GetContext(); ThreadPool.QueueUserWorkItem(_ => Serve(context)); }
                    catch (Exception) { if (!listener.IsListening) return; }
                }
            }) { IsBackground = true }.Start();
            return this;
        }

        public void Stop()
        {
            if (listener.IsListening) listener.Stop();
        }

        public void Dispose()
        {
            Stop();
            listener.Close();
        }

        void Serve(HttpListenerContext context)
        {
            Interlocked.Increment(ref requestCount);
            int status = 200;
            object answer;
            try
            {
                var request = context.Request;
                var text = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
                JToken body;
                try { body = string.IsNullOrWhiteSpace(text) ? null : JToken.Parse(text); }
                catch (JsonException e) { throw new HttpError(400, "Invalid JSON: " + e.Message); }
                var segments = request.Url.AbsolutePath.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries).Select(Uri.UnescapeDataString).ToArray();
                lock (gate) answer = Handle(request.HttpMethod, segments, ParseQuery(request.Url.Query), body, request.Headers["Authorization"], ref status);
            }
            catch (HttpError e) { status = e.Status; answer = e.Message; }
            catch (Exception e) { status = 500; answer = e.ToString(); }
            try
            {
                var response = context.Response;
                response.StatusCode = status;
                if (answer != null)
                {
                    var json = answer as JToken;
                    var bytes = Encoding.UTF8.GetBytes(json != null ? json.ToString(Formatting.None) : answer.ToString());
                    response.ContentType = json != null ? "application/json; charset=utf-8" : "text/plain; charset=utf-8";
                    response.ContentLength64 = bytes.Length;
                    response.OutputStream.Write(bytes, 0, bytes.Length);
                }
                response.Close();
            }
            catch (Exception) { }
        }

        static NameValueCollection ParseQuery(string query)
        {
            var result = new NameValueCollection(StringComparer.OrdinalIgnoreCase);
            foreach (var part in query.TrimStart('?').Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var pair = part.Split(new[] { '=' }, 2);
                result[Unescape(pair[0])] = pair.Length > 1 ? Unescape(pair[1]) : "";
            }
            return result;
        }

        static string Unescape(string value) => Uri.UnescapeDataString(value.Replace('+', ' '));

        object Handle(string method, string[] s, NameValueCollection q, JToken body, string authorization, ref int status)
        {
            if (s.Length == 2 && Is(s[0], "belnolio") && Is(s[1], "authenticate") && method == "POST")
                return SignIn(body as JObject ?? throw new HttpError(400, "Sign-in request expected"));
            if (authorization == null || !authorization.StartsWith("Bearer ", Oic)
                || !tokens.TryGetValue(authorization.Substring(7).Trim(), out var user))
                throw new HttpError(401, "Missing or invalid bearer token");
            if (method == "POST") status = 201;
            if (s.Length > 1 && Is(s[0], "services")) return Services(method, s, q, Unwrap(body), ref status);
            if (s.Length > 1 && Is(s[0], "belnolio")) return Belnolio(method, s, q, body, user, ref status);
            throw NotFound(s);
        }

        JObject SignIn(JObject request)
        {
            string name = Str(request.GetValue("userName", Oic)), password = Str(request.GetValue("password", Oic)), company = Str(request.GetValue("companyId", Oic));
            var user = Users.FirstOrDefault(u => Is(u.UserName, name) && u.Password == password && (string.IsNullOrEmpty(u.CompanyId) || u.CompanyId == company))
                ?? throw new HttpError(401, "Wrong user name, password or company");
            var token = Guid.NewGuid().ToString("N");
            tokens[token] = user;
            return new JObject
            {
                ["UserId"] = user.UserId, ["UserName"] = user.UserName, ["CompanyId"] = company ?? user.CompanyId, ["Token"] = token,
                ["TenantKey"] = request.GetValue("tenantKey", Oic), ["ClientId"] = request.GetValue("ClientId", Oic)
            };
        }

        // ---- shared helpers ----

        List<JToken> Coll(string key)
        {
            if (!store.TryGetValue(key, out var list)) store[key] = list = new List<JToken>();
            return list;
        }

        string Next() => (++sequence).ToString(Inv);

        static string Key(string[] s, int count) => string.Join("/", s.Take(count));

        static HttpError NotFound(string[] s) => new HttpError(404, "Not found: " + string.Join("/", s));

        static bool Is(string a, string b) => string.Equals(a, b, Oic);

        static string Str(JToken t) => t == null || t.Type == JTokenType.Null ? null
            : t.Type == JTokenType.Date ? ((DateTime)t).ToString("yyyy-MM-ddTHH:mm:ss", Inv)
            : t is JValue v && v.Value is IFormattable f ? f.ToString(null, Inv) : t.ToString();

        static bool Empty(JToken t) => string.IsNullOrEmpty(Str(t)) || Str(t) == Guid.Empty.ToString();

        static DateTime? ToDate(JToken t) => t != null && t.Type == JTokenType.Date ? (DateTime)t
            : DateTime.TryParse(Str(t), Inv, DateTimeStyles.None, out var d) ? d : (DateTime?)null;

        static void Set(JObject record, string name, JToken value)
        {
            var property = record.Property(name, Oic);
            if (property != null) property.Value = value; else record[name] = value;
        }

        /// <summary>Copies the sent properties onto the stored record; an empty id never overwrites.</summary>
        static void Merge(JObject record, JObject changes, string keepId = null)
        {
            foreach (var p in changes.Properties())
                if (!(Empty(p.Value) && IsIdName(p.Name)) && !Is(p.Name, keepId)) Set(record, p.Name, p.Value.DeepClone());
        }

        /// <summary>"Id", "ID" or a name ending in Id that is not a foreign key ("FK_..."); "Entity:" prefixes ignored.</summary>
        static bool IsIdName(string name)
        {
            name = name.Substring(name.LastIndexOf(':') + 1);
            return Is(name, "id") || (name.EndsWith("Id") || name.EndsWith("ID")) && !name.StartsWith("FK", Oic);
        }

        static bool Matches(JToken record, string idName, string id) => record is JObject o && (idName != null
            ? Is(Str(o.GetValue(idName, Oic)), id)
            : o.Properties().Any(p => IsIdName(p.Name) && Is(Str(p.Value), id)));

        JObject Find(string key, string id, string idName = null) =>
            (JObject)Coll(key).FirstOrDefault(r => Matches(r, idName, id));

        void Remove(string key, JObject record)
        {
            Coll(key).Remove(record);
            locks.Remove(record);
        }

        static JArray Clone(IEnumerable<JToken> records) => new JArray(records.Select(r => r.DeepClone()));

        /// <summary>The wrapped body of the services API ({"data":{...}}, {"CommunicationType":{...}}, ...) unwrapped.</summary>
        static JToken Unwrap(JToken body) =>
            body is JObject o && o.Count == 1 && o.Properties().First() is JProperty p && !p.Name.Contains(":") && p.Value is JObject inner ? inner : body;

        /// <summary>Applies the "filter" query (JSON array of Field, Value, Operator) to the records.</summary>
        static IEnumerable<JToken> Filter(IEnumerable<JToken> records, string filter)
        {
            if (string.IsNullOrEmpty(filter)) return records;
            JArray conditions;
            try { conditions = JArray.Parse(filter); }
            catch (JsonException e) { throw new HttpError(400, "Invalid filter: " + e.Message); }
            foreach (var c in conditions)
            {
                string field = Str(c["Field"]), value = Str(c["Value"]) ?? "", op = Str(c["Operator"]);
                records = records.Where(r => r is JObject o && Compare(o.GetValue(field, Oic), value, op)).ToList();
            }
            return records;
        }

        static bool Compare(JToken token, string value, string op)
        {
            var text = Str(token);
            int order = text == null ? -1
                : decimal.TryParse(text, NumberStyles.Float, Inv, out var a) && decimal.TryParse(value, NumberStyles.Float, Inv, out var b) ? a.CompareTo(b)
                : ToDate(token) is DateTime x && DateTime.TryParse(value, Inv, DateTimeStyles.None, out var y) ? x.CompareTo(y)
                : string.Compare(text, value, Oic);
            switch (op)
            {
                case "Equals": return text != null && order == 0;
                case "NotEquals": return text == null || order != 0;
                case "StartsWith": return text != null && text.StartsWith(value, Oic);
                case "EndsWith": return text != null && text.EndsWith(value, Oic);
                case "Contains": return text != null && text.IndexOf(value, Oic) >= 0;
                case "GreaterThan": return text != null && order > 0;
                case "GreaterThanOrEquals": return text != null && order >= 0;
                case "LessThan": return text != null && order < 0;
                case "LessThanOrEquals": return text != null && order <= 0;
                default: throw new HttpError(400, "Unknown filter operator: " + op);
            }
        }
    }
}
