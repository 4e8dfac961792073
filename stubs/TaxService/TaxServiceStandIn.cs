// Stand-in for the e-invoicing tax service (the JSON API that QuataVik.TaxService's
// TaxServiceClient calls), not the real service. It listens on 127.0.0.1 and answers the routes
// the client uses from the accounts it was given and the drafts it was sent: sign-in, creating,
// saving and reading drafts with their lines, and reading documents by id.
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace TaxServiceStandIn;

public sealed class TaxServiceStandIn : IDisposable
{
    private readonly HttpListener listener = new HttpListener();
    private readonly Dictionary<string, (string Login, string Password)> accounts;
    private readonly ConcurrentDictionary<string, string> tokens = new ConcurrentDictionary<string, string>();
    // Drafts by route folder ("goods", "acc-doc-goods" ...) and id.
    private readonly ConcurrentDictionary<string, ConcurrentDictionary<Guid, JsonObject>> documents = new ConcurrentDictionary<string, ConcurrentDictionary<Guid, JsonObject>>();

    public string BaseAddress { get; }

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
        if (!tokens.ContainsKey(sent))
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
            var found = new JsonArray();
            foreach (var kind in documents)
            {
                foreach (var doc in kind.Value.Where(d => ids.Contains(d.Key)))
                {
                    var item = Header(doc.Value);
                    // The document type code is the route folder, upper case with underscores.
                    item["type"] = kind.Key.ToUpperInvariant().Replace('-', '_');
                    found.Add(item);
                }
            }
            Reply(context, found);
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
            docs[id] = (JsonObject)doc.DeepClone();
            Reply(context, null);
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
