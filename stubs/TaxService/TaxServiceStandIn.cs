// Stand-in for the e-invoicing tax service (the JSON API that QuataVik.TaxService's
// TaxServiceClient calls), not the real service. It listens on 127.0.0.1 and answers the routes
// the client uses from the accounts it was given and the drafts it was sent: sign-in, creating,
// saving, reading and removing drafts with their lines, reading documents by id, counting and
// listing documents by the client's filter condition, the item classifiers and the taxpayers it
// was given (an unknown TIN gets the service's exit code 11).
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;

namespace TaxServiceStandIn;

public sealed class TaxServiceStandIn : IDisposable
{
    private readonly HttpListener listener = new HttpListener();
    private readonly Dictionary<string, (string Login, string Password)> accounts;
    private readonly ConcurrentDictionary<string, string> tokens = new ConcurrentDictionary<string, string>();
    // Drafts by route folder ("goods", "acc-doc-goods" ...) and id.
    private readonly ConcurrentDictionary<string, ConcurrentDictionary<Guid, JsonObject>> documents = new ConcurrentDictionary<string, ConcurrentDictionary<Guid, JsonObject>>();

    public string BaseAddress { get; }

    /// <summary>The item classifiers the dictionary route lists: id, code and name.</summary>
    public List<JsonObject> Classifiers { get; } = new List<JsonObject>();

    /// <summary>The taxpayers the TIN lookup knows, as the service describes them (tin, name, vatNumber ...).</summary>
    public List<JsonObject> Taxpayers { get; } = new List<JsonObject>();

    /// <param name="accounts">Taxpayers that may sign in: TIN, login and password.</param>
    public TaxServiceStandIn(IEnumerable<(string Tin, string Login, string Password)> accounts)
    {
        this.accounts = accounts.ToDictionary(a => a.Tin, a => (a.Login, a.Password));
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        BaseAddress = $"http://127.0.0.1:{port}";
        listener.Prefixes.Add(BaseAddress + "/");
        listener.Start();
        Task.Run(Serve);
    }

    /// <summary>The stored draft of the given route folder, as the client sent it.</summary>
    public JsonObject Document(string folder, Guid id)
    {
        return documents.TryGetValue(folder, out var docs) && docs.TryGetValue(id, out var doc) ? doc : null;
    }

    /// <summary>A document the service holds already, e.g. one another taxpayer issued to a signed-in one.</summary>
    public void Add(string folder, JsonObject document)
    {
        documents.GetOrAdd(folder, _ => new ConcurrentDictionary<Guid, JsonObject>())[Guid.Parse((string)document["id"])] = document;
    }

    private async Task Serve()
    {
        while (listener.IsListening)
        {
            HttpListenerContext context;
            try
            {
                context = await listener.GetContextAsync();
            }
            catch (Exception) when (!listener.IsListening)
            {
                return;
            }
            try
            {
                Answer(context);
            }
            catch (Exception ex)
            {
                Reply(context, null, "fault/server", ex.Message);
            }
        }
    }

    private void Answer(HttpListenerContext context)
    {
        string body;
        using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
        {
            body = reader.ReadToEnd();
        }
        var payload = string.IsNullOrEmpty(body) ? null : JsonNode.Parse(body)?["payload"];
        var path = context.Request.Url.AbsolutePath.Trim('/').Split('/');

        if (path.Length == 3 && path[1] == "auth" && path[2] == "login")
        {
            string tin = (string)payload["tin"];
            if (accounts.TryGetValue(tin ?? "", out var account) && account.Login == (string)payload["login"] && account.Password == (string)payload["password"])
            {
                var token = NewToken(tin);
                tokens[token] = tin;
                Reply(context, JsonValue.Create(token));
            }
            else
            {
                Reply(context, null, "fault/client/accessDenied", "Wrong TIN, login or password.");
            }
            return;
        }

        var cookie = context.Request.Headers["Cookie"] ?? "";
        var sent = cookie.StartsWith("jwt-auth-token=") ? cookie.Substring("jwt-auth-token=".Length) : "";
        if (!tokens.TryGetValue(sent, out var signedIn))
        {
            Reply(context, null, "fault/client/accessDenied", "Not signed in.");
            return;
        }
        if (path.Length != 3 || path[0] != "api")
        {
            Reply(context, null, "fault/client/notFound", "No such route.");
            return;
        }

        string folder = path[1], action = path[2];
        var docs = documents.GetOrAdd(folder, _ => new ConcurrentDictionary<Guid, JsonObject>());

        if (folder == "invoice" && action == "invoice-list-by-id")
        {
            var ids = payload["id"].AsArray().Select(i => Guid.Parse((string)i)).ToHashSet();
            Reply(context, new JsonArray(Listed().Where(d => ids.Contains(Guid.Parse((string)d["id"]))).ToArray()));
        }
        else if (folder == "invoice" && (action == "invoice-count" || action == "invoice-list"))
        {
            string condition = (string)payload["condition"];
            var found = Listed().Where(d => new Condition(condition, d).Matches()).ToList();
            if (action == "invoice-count")
            {
                Reply(context, JsonValue.Create(found.Count));
                return;
            }
            string sortColumn = (string)payload["sortColumn"];
            var sorted = (bool)payload["sortAsc"] ? found.OrderBy(d => d[sortColumn]?.ToString(), StringComparer.Ordinal) : found.OrderByDescending(d => d[sortColumn]?.ToString(), StringComparer.Ordinal);
            Reply(context, new JsonArray(sorted.Skip((int)payload["pageOffset"]).Take((int)payload["pageLimit"]).ToArray()));
        }
        else if (folder == "dictionaries" && action == "item-classifier-list")
        {
            Reply(context, new JsonArray(Classifiers.Select(c => c.DeepClone()).ToArray()));
        }
        else if (folder == "tpinfo" && action == "tp-info-by-tin")
        {
            string tin = (string)payload["tin"];
            var taxpayer = Taxpayers.FirstOrDefault(t => (string)t["tin"] == tin);
            Reply(context, taxpayer?.DeepClone() ?? new JsonObject { ["tin"] = tin, ["exitCode"] = "11" });
        }
        else if (action.EndsWith("-create-draft"))
        {
            var doc = payload.AsObject();
            var id = Guid.Parse((string)doc["id"]);
            if (docs.ContainsKey(id))
            {
                Reply(context, null, "fault/client/duplicate", "Entity already exists.");
                return;
            }
            doc["status"] = "DRAFT";
            // The service records who made the draft and when; the supplier is the signed-in taxpayer.
            doc["supplierTin"] = signedIn;
            doc["userName"] = accounts[signedIn].Login;
            doc["createdAt"] = DateTime.Now.ToString("yyyy-MM-dd'T'HH:mm:ss.fffzzz");
            docs[id] = (JsonObject)doc.DeepClone();
            Reply(context, null);
        }
        else if (action.EndsWith("-remove-draft"))
        {
            var id = Guid.Parse((string)payload["id"]);
            if (!docs.TryGetValue(id, out var old))
            {
                Reply(context, null, "fault/client/notFound", "Entity not found.");
            }
            else if ((string)old["status"] != "DRAFT")
            {
                Reply(context, null, "fault/client/notEditable", "The document is not a draft.");
            }
            else
            {
                docs.TryRemove(id, out _);
                Reply(context, null);
            }
        }
        else if (action.EndsWith("-save-draft"))
        {
            var doc = payload.AsObject();
            var id = Guid.Parse((string)doc["id"]);
            if (!docs.TryGetValue(id, out var old))
            {
                Reply(context, null, "fault/client/notFound", "Entity not found.");
                return;
            }
            if ((string)old["status"] != "DRAFT")
            {
                Reply(context, null, "fault/client/notEditable", "The document is not a draft.");
                return;
            }
            doc["status"] = "DRAFT";
            foreach (var kept in new[] { "supplierTin", "userName", "createdAt" })
            {
                doc[kept] = old[kept]?.DeepClone();
            }
            docs[id] = (JsonObject)doc.DeepClone();
            Reply(context, null);
        }
        else if (action.EndsWith("-product-by-invoice-id"))
        {
            var id = Guid.Parse((string)payload["invoiceId"]);
            var items = new JsonArray();
            if (docs.TryGetValue(id, out var doc) && doc["items"] is JsonArray lines)
            {
                foreach (var line in lines)
                {
                    var copy = line.DeepClone().AsObject();
                    copy["invoiceId"] = id.ToString();
                    items.Add(copy);
                }
            }
            Reply(context, items);
        }
        else if (action.EndsWith("-by-id"))
        {
            var id = Guid.Parse((string)payload["id"]);
            Reply(context, docs.TryGetValue(id, out var doc) ? Header(doc) : null);
        }
        else
        {
            Reply(context, null, "fault/client/notFound", "No such route.");
        }
    }

    // Every document as the list routes give it: without lines, with its type code.
    private IEnumerable<JsonObject> Listed()
    {
        foreach (var kind in documents)
        {
            foreach (var doc in kind.Value.Values)
            {
                var item = Header(doc);
                item["type"] = TypeCode(kind.Key);
                yield return item;
            }
        }
    }

    // The document type code of a route folder: the folder upper case with underscores, but for
    // the two whose codes differ from their routes.
    private static string TypeCode(string folder) => folder switch
    {
        "leasing-act" => "LEASING",
        "vat-refund" => "VAT_RETURN",
        _ => folder.ToUpperInvariant().Replace('-', '_'),
    };

    // The list routes' filter as the client writes it: "#field = 'text'", "= null", "like 'prefix%'",
    // "in ['a', 'b']", ">=" or "<=" "date('yyyy-MM-dd HH:mm:ss')", joined by and/or in parentheses.
    private sealed class Condition(string text, JsonObject doc)
    {
        private int pos;

        public bool Matches()
        {
            bool result = Or();
            Skip();
            return pos == text.Length ? result : throw new FormatException("Unexpected text in the condition at " + pos + ".");
        }

        private bool Or()
        {
            bool result = And();
            while (Word("or"))
            {
                result |= And();
            }
            return result;
        }

        private bool And()
        {
            bool result = Term();
            while (Word("and"))
            {
                result &= Term();
            }
            return result;
        }

        private bool Term()
        {
            if (Symbol("("))
            {
                bool inner = Or();
                Expect(")");
                return inner;
            }
            Expect("#");
            int start = pos;
            while (pos < text.Length && char.IsLetterOrDigit(text[pos]))
            {
                pos++;
            }
            string value = doc[text.Substring(start, pos - start)]?.ToString();
            if (Word("like"))
            {
                string pattern = "^" + Regex.Escape(Literal()).Replace("%", ".*") + "$";
                return value != null && Regex.IsMatch(value, pattern, RegexOptions.Singleline);
            }
            if (Word("in"))
            {
                Expect("[");
                var set = new List<string>();
                while (!Symbol("]"))
                {
                    Symbol(",");
                    set.Add(Literal());
                }
                return set.Contains(value);
            }
            string op = Symbol(">=") ? ">=" : Symbol("<=") ? "<=" : Symbol("=") ? "=" : throw new FormatException("No operator in the condition at " + pos + ".");
            if (Word("null"))
            {
                return value == null;
            }
            if (Word("date"))
            {
                Expect("(");
                var bound = DateTime.Parse(Literal(), System.Globalization.CultureInfo.InvariantCulture);
                Expect(")");
                if (value == null)
                {
                    return false;
                }
                // Dates are compared as the client's local time, which it sends with its offset.
                var date = DateTimeOffset.Parse(value, System.Globalization.CultureInfo.InvariantCulture).DateTime;
                return op == ">=" ? date >= bound : op == "<=" ? date <= bound : date == bound;
            }
            return value == Literal();
        }

        private string Literal()
        {
            Expect("'");
            var literal = new StringBuilder();
            while (true)
            {
                if (pos >= text.Length)
                {
                    throw new FormatException("Unclosed text in the condition.");
                }
                if (text[pos] == '\'' && (pos + 1 >= text.Length || text[pos + 1] != '\''))
                {
                    pos++;
                    return literal.ToString();
                }
                // A quote inside the text is doubled.
                pos += text[pos] == '\'' ? 2 : 1;
                literal.Append(text[pos - 1]);
            }
        }

        private void Skip()
        {
            while (pos < text.Length && char.IsWhiteSpace(text[pos]))
            {
                pos++;
            }
        }

        private bool Symbol(string symbol)
        {
            Skip();
            if (string.CompareOrdinal(text, pos, symbol, 0, symbol.Length) != 0)
            {
                return false;
            }
            pos += symbol.Length;
            return true;
        }

        private bool Word(string word)
        {
            Skip();
            int end = pos + word.Length;
            if (end > text.Length || string.Compare(text, pos, word, 0, word.Length, StringComparison.OrdinalIgnoreCase) != 0 || (end < text.Length && char.IsLetter(text[end])))
            {
                return false;
            }
            pos = end;
            return true;
        }

        private void Expect(string symbol)
        {
            if (!Symbol(symbol))
            {
                throw new FormatException("Expected " + symbol + " in the condition at " + pos + ".");
            }
        }
    }

    // A document without its lines, as the by-id routes give it.
    private static JsonObject Header(JsonObject doc)
    {
        var copy = doc.DeepClone().AsObject();
        copy.Remove("items");
        return copy;
    }

    private static string NewToken(string tin)
    {
        static string Part(object value) => Convert.ToBase64String(JsonSerializer.SerializeToUtf8Bytes(value)).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        long exp = DateTimeOffset.UtcNow.AddHours(1).ToUnixTimeSeconds();
        return Part(new { alg = "none", typ = "JWT" }) + "." + Part(new { sub = tin, jti = Guid.NewGuid(), exp }) + ".";
    }

    private static void Reply(HttpListenerContext context, JsonNode payload, string code = null, string message = null)
    {
        var answer = new JsonObject { ["ok"] = code == null, ["payload"] = payload };
        if (code != null)
        {
            answer["failure"] = new JsonObject { ["code"] = code, ["message"] = message };
        }
        var bytes = Encoding.UTF8.GetBytes(answer.ToJsonString());
        context.Response.StatusCode = 200;
        context.Response.ContentType = "application/json; charset=utf-8";
        context.Response.ContentLength64 = bytes.Length;
        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
        context.Response.Close();
    }

    public void Dispose()
    {
        listener.Stop();
        listener.Close();
    }
}
