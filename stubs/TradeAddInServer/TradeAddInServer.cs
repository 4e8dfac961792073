// Stand-in for the application server that the Excel add-in calls (it is the program's outside
// server and is not rebuilt): an HttpListener on 127.0.0.1 with a free port, answering the routes
// of AuthenticationClient (/api/Login, /api/Login/ACS), FormulaEngineRoutes (/api/FormulaEngine/...) and
// ExchangeRoutes (/api/TradeExchange/...) from the data it was given. Point the add-in's service
// address (Settings.ServiceAddress) at BaseAddress.
// Formula values are the figures a test gives it (a list parameter sums the figures of its items);
// the name and code lookups are answered from the entities imported.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;

namespace QuataVik.Stubs.TradeAddInServer
{
    public class TradeAddInServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly Dictionary<string, string> _tokens = new Dictionary<string, string>();
        private readonly List<FormulaValue> _formulaValues = new List<FormulaValue>();
        private readonly object _lock = new object();

        private readonly Dictionary<string, User> _users = new Dictionary<string, User>();

        /// <summary>
        /// Databases whose key is a demo key: a sign-in to one must carry the demo flag, and a sign-in
        /// with the flag is refused for any other.
        /// </summary>
        public HashSet<int> DemoDatabases { get; } = new HashSet<int>();

        /// <summary>
        /// Entities taken by the exchange routes, in order.
        /// </summary>
        public List<ImportedEntity> Imported { get; } = new List<ImportedEntity>();

        public string BaseAddress { get; }

        public TradeAddInServer()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            BaseAddress = $"http://127.0.0.1:{port}/";
            _listener.Prefixes.Add(BaseAddress);
            _listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        /// <summary>
        /// A sign-in token the server accepts at /api/Login and /api/Login/ACS, with the user it belongs
        /// to and the ids of the databases it may open.
        /// </summary>
        public void AddUser(string idToken, string userName, params int[] databaseIds)
        {
            lock (_lock)
                _users[idToken] = new User { Name = userName, Databases = databaseIds };
        }

        /// <summary>
        /// A figure a formula function gives when the request carries these parameter values (query
        /// values, or the top-level fields of the body with lists joined by commas). A request whose
        /// parameter is a comma list gets the sum of the figures given for its items.
        /// </summary>
        public void AddFormulaValue(string function, object value, IDictionary<string, string> parameters = null)
        {
            lock (_lock)
                _formulaValues.Add(new FormulaValue { Function = function, Value = value, Parameters = parameters ?? new Dictionary<string, string>() });
        }

        private void Listen()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => Answer(context));
            }
        }

        private void Answer(HttpListenerContext context)
        {
            try
            {
                string body;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    body = reader.ReadToEnd();
                string path = context.Request.Url.AbsolutePath.TrimEnd('/');
                lock (_lock)
                {
                    if (path.Equals("/api/Login", StringComparison.OrdinalIgnoreCase))
                        Login(context.Response, body, "IdToken");
                    else if (path.Equals("/api/Login/ACS", StringComparison.OrdinalIgnoreCase))
                        Login(context.Response, body, "ADToken");
                    else if (!Authorized(context.Request))
                        Send(context.Response, 401, new { Error = "Unauthorized" });
                    else if (path.StartsWith("/api/FormulaEngine/", StringComparison.OrdinalIgnoreCase))
                        Formula(context.Response, path.Substring("/api/FormulaEngine/".Length), Parameters(context.Request, body));
                    else if (path.StartsWith("/api/TradeExchange/", StringComparison.OrdinalIgnoreCase))
                        Exchange(context.Response, path.Substring("/api/TradeExchange/".Length), body, Parameters(context.Request, ""));
                    else
                        Send(context.Response, 404, new { Error = "No route " + path });
                }
            }
            catch (Exception e)
            {
                Send(context.Response, 500, new { Error = e.Message });
            }
        }

        /// <summary>
        /// /api/Login takes the user's sign-in token as IdToken, /api/Login/ACS an administrator's
        /// as ADToken; both are looked up among the users, and the database (DBId) must be one the
        /// token may open. The demo flag, which only /api/Login carries, must match the database.
        /// </summary>
        private void Login(HttpListenerResponse response, string body, string tokenField)
        {
            using (var request = JsonDocument.Parse(body))
            {
                var root = request.RootElement;
                string idToken = root.TryGetProperty(tokenField, out var t) ? t.GetString() : null;
                int dbId = root.TryGetProperty("DBId", out var db) ? db.GetInt32() : 0;
                if (idToken == null || !_users.TryGetValue(idToken, out var user) || !user.Databases.Contains(dbId)
                    || (root.TryGetProperty("DemoMode", out var demo) && demo.GetBoolean() != DemoDatabases.Contains(dbId)))
                {
                    Send(response, 401, new { Error = "Sign-in refused" });
                    return;
                }
                string accessToken = Guid.NewGuid().ToString("N");
                _tokens[accessToken] = user.Name;
                Send(response, 200, new { AccessToken = accessToken, UserName = user.Name, Roles = new object[0] });
            }
        }

        private bool Authorized(HttpListenerRequest request)
        {
            string header = request.Headers["Authorization"] ?? "";
            return header.StartsWith("Bearer ") && _tokens.ContainsKey(header.Substring(7));
        }

        private void Formula(HttpListenerResponse response, string function, Dictionary<string, string> parameters)
        {
            if (function == "Clear")
            {
                Send(response, 200, true);
                return;
            }
            var lookups = Lookups.Where(l => l[0].Equals(function, StringComparison.OrdinalIgnoreCase)).ToList();
            if (lookups.Count > 0)
            {
                string answer = lookups.Select(l => Lookup(l, parameters)).FirstOrDefault(a => a != null);
                Send(response, answer == null ? 204 : 200, answer);
                return;
            }
            var matches = _formulaValues.Where(v => v.Function.Equals(function, StringComparison.OrdinalIgnoreCase)
                && v.Parameters.All(p => parameters.TryGetValue(p.Key, out var given) && given.Split(',').Contains(p.Value))).ToList();
            if (matches.Count == 0)
                Send(response, 204, null);
            else if (matches.All(v => v.Value is decimal || v.Value is int || v.Value is double))
                Send(response, 200, matches.Sum(v => Convert.ToDecimal(v.Value)));
            else
                Send(response, 200, matches.Last().Value);
        }

        /// <summary>
        /// The name and code lookups: function, entity type, the field answered, then each query value
        /// with the field it must equal ("?" before a query value that may be left out). "A|B" is field
        /// A, or B when the query's isFullName or isAltUnit is true.
        /// </summary>
        private static readonly string[][] Lookups =
        {
            new[] { "TGetPartNameByCode", "Partner", "Name|LongName", "partnerCode=Code" },
            new[] { "TGetPartCodeByTaxCode", "Partner", "Code", "taxCode=TaxCode" },
            new[] { "TGetPartCodeByPassport", "Partner", "Code", "passport=Passport" },
            new[] { "TGetMTNameByCode", "Goods", "Name|LongName", "mtCode=Code" },
            new[] { "TGetMTCodeByName", "Goods", "Code", "mtName=Name|LongName" },
            new[] { "TGetMTCPACodeByMTCode", "Goods", "CPACode", "mtCode=Code" },
            new[] { "TGetMTDescriptionByMTCode", "Goods", "Description", "mtCode=Code" },
            new[] { "TGetMTGroupCodeByMTCode", "Goods", "Group", "mtCode=Code" },
            new[] { "TGetMTCodeByMTExternalCode", "Goods", "Code", "externalCode=ExternalCode" },
            new[] { "TGetMTExternalCodeByMTCode", "Goods", "ExternalCode", "code=Code" },
            new[] { "TGetMTUnitByCode", "Goods", "Unit|AltUnit", "mtCode=Code" },
            new[] { "TGetMTCodeByBarCode", "Goods", "Code", "barCode=BarCode" },
            new[] { "TGetMTCodeByBarCode", "MTBarCode", "GoodsCode", "barCode=BarCode" },
            new[] { "TGetMTUnitCodeByMTBarCode", "Goods", "Unit", "barCode=BarCode" },
            new[] { "TGetMTUnitCodeByMTBarCode", "MTBarCode", "Unit", "barCode=BarCode" },
            new[] { "TGetMTBarCodeByCodeAndUnit", "Goods", "BarCode", "mtCode=Code", "?unit=Unit" },
            new[] { "TGetMTBarCodeByCodeAndUnit", "MTBarCode", "BarCode", "mtCode=GoodsCode", "?unit=Unit" },
        };

        private string Lookup(string[] lookup, Dictionary<string, string> parameters)
        {
            bool second = parameters.Any(p => (p.Key.Equals("isFullName", StringComparison.OrdinalIgnoreCase)
                || p.Key.Equals("isAltUnit", StringComparison.OrdinalIgnoreCase)) && p.Value == "true");
            Func<string, string> field = f => f.Split('|')[second && f.Contains("|") ? 1 : 0];
            var entity = Imported.FirstOrDefault(e => e.Type == lookup[1] && lookup.Skip(3).All(condition =>
            {
                string[] pair = condition.Split('=');
                string key = pair[0].TrimStart('?');
                if (!parameters.TryGetValue(key, out var given))
                    return pair[0].StartsWith("?");
                return given == Field(e, field(pair[1]));
            }));
            return entity == null ? null : Field(entity, field(lookup[2]));
        }

        private static string Field(ImportedEntity entity, string name)
        {
            if (name == "Code")
                return entity.Code;
            using (var document = JsonDocument.Parse(entity.Json))
                return document.RootElement.TryGetProperty(name, out var value) && value.ValueKind == JsonValueKind.String ? value.GetString() : null;
        }

        /// <summary>
        /// ExcelImport takes a new entity and refuses a second one of the same type and code;
        /// ExcelEdit changes one it has; the code-only edits rename one it has;
        /// ExcelImportSettlementAccount adds the accounts to a partner it has.
        /// </summary>
        private void Exchange(HttpListenerResponse response, string route, string body, Dictionary<string, string> query)
        {
            if (route.EndsWith("EditOnlyCode", StringComparison.OrdinalIgnoreCase))
            {
                var entity = Imported.FirstOrDefault(e => e.Code == query["oldCode"]);
                if (entity == null)
                {
                    Send(response, 200, new { Success = false, Message = "No entity with code " + query["oldCode"] });
                    return;
                }
                entity.Code = query["newCode"];
                Send(response, 200, new { Success = true });
                return;
            }
            ImportedEntity received;
            using (var model = JsonDocument.Parse(body))
            using (var entity = JsonDocument.Parse(model.RootElement.GetProperty("Entity").GetString()))
            {
                var root = entity.RootElement;
                received = new ImportedEntity
                {
                    Type = root.TryGetProperty("$exchangemodeltype", out var type) ? type.GetString() : "",
                    Code = root.TryGetProperty("Code", out var code) && code.ValueKind == JsonValueKind.String ? code.GetString() : null,
                    Json = root.GetRawText()
                };
            }
            var existing = received.Code == null ? null : Imported.FirstOrDefault(e => e.Type == received.Type && e.Code == received.Code);
            if (route.Equals("ExcelImportSettlementAccount", StringComparison.OrdinalIgnoreCase))
            {
                if (existing == null)
                {
                    Send(response, 200, new { Success = false, Message = $"No {received.Type} with code {received.Code}" });
                    return;
                }
                var partner = JsonNode.Parse(existing.Json).AsObject();
                if (!(partner["SettlementAccounts"] is JsonArray accounts))
                    partner["SettlementAccounts"] = accounts = new JsonArray();
                foreach (var account in JsonNode.Parse(received.Json)["SettlementAccounts"].AsArray())
                    accounts.Add(account.DeepClone());
                existing.Json = partner.ToJsonString();
                Send(response, 200, new { Success = true });
                return;
            }
            if (route.Equals("ExcelEdit", StringComparison.OrdinalIgnoreCase))
            {
                if (existing == null)
                {
                    Send(response, 200, new { Success = false, Message = $"No {received.Type} with code {received.Code}" });
                    return;
                }
                Imported.Remove(existing);
            }
            else if (existing != null)
            {
                Send(response, 200, new { Success = false, Message = $"{received.Type} {received.Code} already exists" });
                return;
            }
            Imported.Add(received);
            Send(response, 200, new { Success = true });
        }

        private static Dictionary<string, string> Parameters(HttpListenerRequest request, string body)
        {
            var parameters = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string key in request.QueryString.AllKeys.Where(k => k != null))
                parameters[key] = request.QueryString[key];
            if (!string.IsNullOrWhiteSpace(body))
            {
                using (var document = JsonDocument.Parse(body))
                    if (document.RootElement.ValueKind == JsonValueKind.Object)
                        foreach (var property in document.RootElement.EnumerateObject())
                            parameters[property.Name] = property.Value.ValueKind == JsonValueKind.Array
                                ? string.Join(",", property.Value.EnumerateArray().Select(e => e.ToString()))
                                : property.Value.ToString();
            }
            return parameters;
        }

        private static void Send(HttpListenerResponse response, int status, object value)
        {
            response.StatusCode = status;
            if (status != 204)
            {
                byte[] bytes = Encoding.UTF8.GetBytes(JsonSerializer.Serialize(value));
                response.ContentType = "application/json; charset=utf-8";
                response.ContentLength64 = bytes.Length;
                response.OutputStream.Write(bytes, 0, bytes.Length);
            }
            response.Close();
        }

        public void Dispose()
        {
            _listener.Close();
        }

        private class User
        {
            public string Name;
            public int[] Databases;
        }

        private class FormulaValue
        {
            public string Function;
            public object Value;
            public IDictionary<string, string> Parameters;
        }
    }

    public class ImportedEntity
    {
        public string Type { get; set; }
        public string Code { get; set; }
        internal string Json { get; set; }
    }
}
