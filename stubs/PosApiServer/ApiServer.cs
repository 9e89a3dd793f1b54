// Stand-in for the retail back-office REST API, for tests and local runs: an HttpListener server over
// in-memory data seeded from seed.json. Replies use the envelope OperateResult reads:
// {"successed":bool,"code":string,"message":string,"data":...}. Paths are /api/<path>, and the update file
// /fs/pos/Erp/Update.xml (XML).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PosApiServer
{
    /// <summary>One request as the handlers see it.</summary>
    public sealed class ApiRequest
    {
        public string Method;
        public string Path;
        public Dictionary<string, string> Query = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public Dictionary<string, string> RouteValues = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public JToken Body;
        public string Token;

        public string Q(string name) => Query.TryGetValue(name, out var v) && v.Length > 0 ? v : null;
        public long? QLong(string name) => long.TryParse(Q(name), out var v) ? v : (long?)null;
        public bool QBool(string name) => bool.TryParse(Q(name), out var v) && v;
    }

    /// <summary>One reply: the envelope fields and the HTTP status.</summary>
    public sealed class ApiReply
    {
        public int Status = 200;
        public bool Successed;
        public string Code;
        public string Message;
        public JToken Data;
        /// <summary>A body sent as it is (XML) in place of the envelope.</summary>
        public string Xml;

        public static ApiReply Ok(JToken data, string message = null) =>
            new ApiReply { Successed = true, Code = "Success", Message = message, Data = data };
        public static ApiReply Fail(string message, string code = "Fail", int status = 200) =>
            new ApiReply { Successed = false, Code = code, Message = message, Status = status };
    }

    /// <summary>
    /// The server. new ApiServer("http://127.0.0.1:5080/") loads seed.json from beside the assembly;
    /// Start() serves on background threads; Stop()/Dispose() ends it. All data access goes through one lock.
    /// </summary>
    public partial class ApiServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly object gate = new object();
        private readonly List<Route> routes = new List<Route>();
        private readonly Dictionary<string, long> tokens = new Dictionary<string, long>();
        private Thread loop;
        private JObject db;

        private sealed class Route
        {
            public string Method;
            public string[] Segments;
            public Func<ApiRequest, ApiReply> Handler;
        }

        public string Prefix { get; }

        /// <summary>The seed.json copied beside this assembly (its original folder when test runners shadow-copy it).</summary>
        public static string DefaultSeedPath
        {
            get
            {
                var assembly = typeof(ApiServer).Assembly;
                var folders = new[] { Path.GetDirectoryName(new Uri(assembly.CodeBase).LocalPath), Path.GetDirectoryName(assembly.Location), AppDomain.CurrentDomain.BaseDirectory };
                return folders.Select(f => Path.Combine(f ?? ".", "seed.json")).FirstOrDefault(File.Exists) ?? Path.Combine(folders[0] ?? ".", "seed.json");
            }
        }

        public ApiServer(string prefix, string seedPath = null)
        {
            Prefix = prefix.EndsWith("/") ? prefix : prefix + "/";
            listener.Prefixes.Add(Prefix);
            LoadSeed(seedPath ?? DefaultSeedPath);
            RegisterSessionRoutes();
            RegisterSellingRoutes();
            RegisterPayRoutes();
            RegisterOrderRoutes();
            RegisterMemberRoutes();
            RegisterStockRoutes();
            RegisterShiftRoutes();
        }

        // Each area's endpoints come in their own file, with the jobs that call them.
        partial void RegisterPayRoutes();
        partial void RegisterOrderRoutes();
        partial void RegisterMemberRoutes();
        partial void RegisterStockRoutes();
        partial void RegisterShiftRoutes();

        /// <summary>A prefix on 127.0.0.1 at a port free right now.</summary>
        public static string FreeLocalPrefix()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return "http://127.0.0.1:" + port + "/";
        }

        /// <summary>Replaces all data (and forgets issued tokens) with the seed file at path.</summary>
        public void LoadSeed(string path) => LoadSeedJson(File.ReadAllText(path, Encoding.UTF8));

        /// <summary>Replaces all data (and forgets issued tokens) with the given seed JSON.</summary>
        public void LoadSeedJson(string json)
        {
            var data = (JObject)ParseJson(json);
            lock (gate)
            {
                db = data;
                tokens.Clear();
            }
        }

        /// <summary>A deep copy of the current data, for tests to inspect.</summary>
        public JObject Snapshot()
        {
            lock (gate) return (JObject)db.DeepClone();
        }

        public void Start()
        {
            if (listener.IsListening) return;
            listener.Start();
            loop = new Thread(Listen) { IsBackground = true, Name = "PosApiServer" };
            loop.Start();
        }

        public void Stop()
        {
            if (!listener.IsListening) return;
            listener.Stop();
            loop?.Join(2000);
        }

        public void Dispose()
        {
            Stop();
            listener.Close();
        }

        private void Listen()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); }
                catch (Exception) { break; } // listener stopped
                ThreadPool.QueueUserWorkItem(_ => Serve(ctx));
            }
        }

        /// <summary>Adds a route; template segments written {name} match any one segment.</summary>
        private void Map(string method, string template, Func<ApiRequest, ApiReply> handler) =>
            routes.Add(new Route { Method = method, Segments = template.Trim('/').Split('/'), Handler = handler });

        private void Serve(HttpListenerContext ctx)
        {
            ApiReply reply;
            try
            {
                reply = Dispatch(ctx.Request);
            }
            catch (Exception ex)
            {
                reply = ApiReply.Fail("Server error: " + ex.Message, "Error", 500);
            }
            try
            {
                var envelope = new JObject
                {
                    ["successed"] = reply.Successed,
                    ["code"] = reply.Code,
                    ["message"] = reply.Message,
                    ["data"] = reply.Data ?? JValue.CreateNull(),
                };
                byte[] bytes = Encoding.UTF8.GetBytes(reply.Xml ?? envelope.ToString(Formatting.None));
                ctx.Response.StatusCode = reply.Status;
                ctx.Response.ContentType = reply.Xml != null ? "text/xml; charset=utf-8" : "application/json; charset=utf-8";
                ctx.Response.ContentLength64 = bytes.Length;
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            }
            catch (Exception)
            {
                // client went away
            }
        }

        private ApiReply Dispatch(HttpListenerRequest http)
        {
            string path = Uri.UnescapeDataString(http.Url.AbsolutePath).Trim('/');
            if (http.HttpMethod == "GET" && path.Equals("fs/pos/Erp/Update.xml", StringComparison.OrdinalIgnoreCase))
                lock (gate) return UpdateFile();
            if (!path.StartsWith("api/", StringComparison.OrdinalIgnoreCase))
                return ApiReply.Fail("No such endpoint: " + http.HttpMethod + " /" + path, "NotFound", 404);
            path = path.Substring(4);

            var request = new ApiRequest { Method = http.HttpMethod.ToUpperInvariant(), Path = path, Token = TokenOf(http.Headers["Authorization"]) };
            Route route = Match(request, path.Split('/'));
            if (route == null)
                return ApiReply.Fail("No such endpoint: " + request.Method + " /api/" + path, "NotFound", 404);

            foreach (var pair in (http.Url.Query ?? "").TrimStart('?').Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = pair.IndexOf('=');
                string key = Unescape(eq < 0 ? pair : pair.Substring(0, eq));
                string value = eq < 0 ? "" : Unescape(pair.Substring(eq + 1));
                // A key sent twice (names differing only in case count as one) keeps both values, comma-joined, as a list.
                request.Query[key] = request.Query.TryGetValue(key, out var before) ? before + "," + value : value;
            }

            string text;
            using (var reader = new StreamReader(http.InputStream, Encoding.UTF8)) text = reader.ReadToEnd();
            if (!string.IsNullOrWhiteSpace(text))
            {
                try { request.Body = ParseJson(text); }
                catch (JsonException ex) { return ApiReply.Fail("The request body is not JSON: " + ex.Message, "BadRequest", 400); }
            }

            lock (gate) return route.Handler(request);
        }

        private Route Match(ApiRequest request, string[] segments)
        {
            // Routes whose segments are all literal win over routes with {name} segments (SaleOrder/GetLast before SaleOrder/{id}).
            foreach (var route in routes.OrderBy(x => x.Segments.Count(t => t.StartsWith("{"))))
            {
                if (route.Method != request.Method || route.Segments.Length != segments.Length) continue;
                var values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                bool ok = true;
                for (int i = 0; i < segments.Length && ok; i++)
                {
                    string t = route.Segments[i];
                    if (t.StartsWith("{") && t.EndsWith("}")) values[t.Trim('{', '}')] = segments[i];
                    else ok = string.Equals(t, segments[i], StringComparison.OrdinalIgnoreCase);
                }
                if (!ok) continue;
                request.RouteValues = values;
                return route;
            }
            return null;
        }

        private static string Unescape(string s) => Uri.UnescapeDataString(s.Replace('+', ' '));

        /// <summary>The token of an Authorization header written "Bearer t", "Basic t" or "t".</summary>
        private static string TokenOf(string header)
        {
            if (string.IsNullOrWhiteSpace(header)) return null;
            string[] parts = header.Trim().Split(' ');
            return parts[parts.Length - 1];
        }

        /// <summary>Parses JSON keeping numbers with a fraction as decimal (money stays exact).</summary>
        private static JToken ParseJson(string text)
        {
            using (var reader = new JsonTextReader(new StringReader(text)) { FloatParseHandling = FloatParseHandling.Decimal })
                return JToken.ReadFrom(reader);
        }

        // ---- small helpers shared by the handlers ----

        private JArray Table(string name) => db[name] as JArray ?? new JArray();

        /// <summary>A stored table, made on first use.</summary>
        private JArray Stored(string name)
        {
            if (!(db[name] is JArray table)) db[name] = table = new JArray();
            return table;
        }

        /// <summary>The next id of a table: one past its largest, at least first.</summary>
        private static long NextId(IEnumerable<JToken> rows, long first) =>
            Math.Max(first, rows.OfType<JObject>().Select(o => Long(o, "Id") ?? 0).DefaultIfEmpty(0).Max() + 1);

        private static JToken Field(JToken o, string name) =>
            (o as JObject)?.GetValue(name, StringComparison.OrdinalIgnoreCase);

        private static string Str(JToken o, string name)
        {
            var v = Field(o, name);
            return v == null || v.Type == JTokenType.Null ? null : v.ToString();
        }

        private static long? Long(JToken o, string name)
        {
            var v = Field(o, name);
            if (v == null || v.Type == JTokenType.Null) return null;
            return long.TryParse(v.ToString(), out var n) ? n : (long?)null;
        }

        private static decimal? Dec(JToken o, string name)
        {
            var v = Field(o, name);
            if (v == null || v.Type == JTokenType.Null) return null;
            return decimal.TryParse(v.ToString(), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out var d) ? d : (decimal?)null;
        }

        private static bool Bool(JToken o, string name)
        {
            var v = Field(o, name);
            return v != null && v.Type == JTokenType.Boolean ? (bool)v : bool.TryParse(v?.ToString(), out var b) && b;
        }

        private static JObject ById(JArray table, long? id) =>
            id == null ? null : table.OfType<JObject>().FirstOrDefault(o => Long(o, "Id") == id);

        private static decimal Money(decimal d) => Math.Round(d, 2, MidpointRounding.AwayFromZero);

        /// <summary>An enum value sent as a number or as a member name (names map through the table).</summary>
        private static int? EnumValue(string text, IDictionary<string, int> names)
        {
            if (string.IsNullOrEmpty(text)) return null;
            if (int.TryParse(text, out var n)) return n;
            return names.TryGetValue(text, out var v) ? v : (int?)null;
        }

        private static Dictionary<string, int> Names(params object[] pairs)
        {
            var d = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i < pairs.Length; i += 2) d[(string)pairs[i]] = (int)pairs[i + 1];
            return d;
        }

        /// <summary>The user the request's token was issued to, or null.</summary>
        private JObject UserOf(ApiRequest r) =>
            r.Token != null && tokens.TryGetValue(r.Token, out var id) ? ById(Table("users"), id) : null;

        /// <summary>The store of the logged-in user, or the first store of the seed when no token came.</summary>
        private JObject StoreOf(ApiRequest r)
        {
            var user = UserOf(r);
            var ids = (Str(user, "StoreLoginIds") ?? "").Split(',');
            return Table("stores").OfType<JObject>().FirstOrDefault(s => ids.Contains(Str(s, "Id")))
                ?? Table("stores").OfType<JObject>().FirstOrDefault();
        }
    }
}
