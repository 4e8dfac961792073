// Stand-in for the application server that the Excel add-in calls (it is the program's outside
// server and is not rebuilt): an HttpListener on 127.0.0.1 with a free port, answering the routes
// of AuthenticationClient (/api/Login, /api/Login/ACS), FormulaEngineRoutes (/api/FormulaEngine/...) and
// ExchangeRoutes (/api/TradeExchange/...) from the data it was given. Point the add-in's service
// address (Settings.ServiceAddress) at BaseAddress.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;

namespace QuataVik.Stubs.TradeAddInServer
{
    public class TradeAddInServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly Dictionary<string, string> _tokens = new Dictionary<string, string>();
        private readonly List<FormulaValue> _formulaValues = new List<FormulaValue>();
        private readonly object _lock = new object();

        /// <summary>
        /// Sign-in tokens the server accepts at /api/Login, with the user name each belongs to.
        /// </summary>
        public Dictionary<string, string> Users { get; } = new Dictionary<string, string>();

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
        /// The value a formula function gives when the request carries these parameter values
        /// (query values, or the top-level fields of the body with lists joined by commas).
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
        /// as ADToken; both are looked up in Users.
        /// </summary>
        private void Login(HttpListenerResponse response, string body, string tokenField)
        {
            using (var request = JsonDocument.Parse(body))
            {
                string idToken = request.RootElement.TryGetProperty(tokenField, out var t) ? t.GetString() : null;
                if (idToken == null || !Users.TryGetValue(idToken, out var userName))
                {
                    Send(response, 401, new { Error = "Sign-in refused" });
                    return;
                }
                string accessToken = Guid.NewGuid().ToString("N");
                _tokens[accessToken] = userName;
                Send(response, 200, new { AccessToken = accessToken, UserName = userName, Roles = new object[0] });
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
            var match = _formulaValues.LastOrDefault(v => v.Function.Equals(function, StringComparison.OrdinalIgnoreCase)
                && v.Parameters.All(p => parameters.TryGetValue(p.Key, out var given) && given == p.Value));
            if (match == null)
                Send(response, 204, null);
            else
                Send(response, 200, match.Value);
        }

        /// <summary>
        /// ExcelImport takes a new entity and refuses a second one of the same type and code;
        /// ExcelEdit changes one it has; the code-only edits rename one it has.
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
                    Route = route,
                    Type = root.TryGetProperty("$exchangemodeltype", out var type) ? type.GetString() : "",
                    Code = root.TryGetProperty("Code", out var code) && code.ValueKind == JsonValueKind.String ? code.GetString() : null,
                    Json = root.GetRawText(),
                    RequestParamJSON = model.RootElement.TryGetProperty("RequestParamJSON", out var p) ? p.GetString() : null
                };
            }
            var existing = received.Code == null ? null : Imported.FirstOrDefault(e => e.Type == received.Type && e.Code == received.Code);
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

        private class FormulaValue
        {
            public string Function;
            public object Value;
            public IDictionary<string, string> Parameters;
        }
    }

    public class ImportedEntity
    {
        public string Route { get; set; }
        public string Type { get; set; }
        public string Code { get; set; }
        public string Json { get; set; }
        public string RequestParamJSON { get; set; }
    }
}
