// Stand-in for the e-mark receipt server (an outside server, not rebuilt): an HTTP server on
// 127.0.0.1 that answers EMarkApiClient's receipt routes from the marking codes a test gives it.
// print sells codes that are known and not sold yet (else RCT_003 unknown / RCT_007 already
// printed), find_receipt_by_code and get_receipt read the receipts it printed, return_receipt takes
// back sold codes (RCT_008 when already returned), refresh-token issues a new token pair. Calls
// need a Bearer of the issued token or refresh token (the client sends either), else 401.
using System.Net;
using System.Text;
using System.Text.Json.Nodes;

namespace Stubs.EMark;

public sealed class EMarkStandIn : IDisposable
{
    private readonly HttpListener _listener = new();
    private readonly HashSet<string> _codes = new();
    private readonly Dictionary<string, int> _sold = new();
    private readonly HashSet<string> _returned = new();
    private readonly Dictionary<int, JsonArray> _receipts = new();

    public string BaseAddress { get; }
    public string Crn { get; }
    public string Token { get; private set; }
    public string RefreshToken { get; private set; }

    public EMarkStandIn(string token, string refreshToken, string crn)
    {
        (Token, RefreshToken, Crn) = (token, refreshToken, crn);
        var l = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
        l.Start();
        var port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        BaseAddress = $"http://127.0.0.1:{port}/";
        _listener.Prefixes.Add(BaseAddress);
        _listener.Start();
        _ = Task.Run(Loop);
    }

    /// <summary>A marking code in circulation that a receipt may sell.</summary>
    public void AddCode(string code) => _codes.Add(code);

    private async Task Loop()
    {
        while (_listener.IsListening)
        {
            HttpListenerContext ctx;
            try { ctx = await _listener.GetContextAsync(); }
            catch { return; }
            try { Answer(ctx); } catch { ctx.Response.StatusCode = 500; }
            ctx.Response.Close();
        }
    }

    private void Answer(HttpListenerContext ctx)
    {
        var path = ctx.Request.Url!.AbsolutePath.TrimStart('/');
        var bearer = ctx.Request.Headers["Authorization"]?.Replace("Bearer ", "");
        lock (_codes)
        {
            if (path == "ext_app/api/v1/refresh-token" && bearer == RefreshToken)
            {
                Token = Guid.NewGuid().ToString("N");
                RefreshToken = Guid.NewGuid().ToString("N");
                Write(ctx, 200, new JsonObject { ["token"] = Token, ["refresh_token"] = RefreshToken });
                return;
            }
            if (bearer == null || (bearer != Token && bearer != RefreshToken) || path == "ext_app/api/v1/refresh-token")
            {
                Write(ctx, 401, new JsonObject { ["detail"] = "Invalid token" });
                return;
            }
            using var reader = new StreamReader(ctx.Request.InputStream, Encoding.UTF8);
            var body = ctx.Request.HttpMethod == "POST" ? JsonNode.Parse(reader.ReadToEnd())! : null;
            switch (path)
            {
                case "ext_app/api/v1/print": Print(ctx, body!["receipt"]!.AsArray()); return;
                case "ext_app/api/v1/return_receipt": Return(ctx, body!); return;
                case "ext_app/api/v1/find_receipt_by_code": Find(ctx, (string)body!["code"]!); return;
                case "ext_app/api/v1/get_receipt":
                    var id = (int)body!["receipt_id"]!;
                    if ((string?)body["crn"] != Crn || !_receipts.TryGetValue(id, out var items))
                        Write(ctx, 404, new JsonObject { ["detail"] = "Receipt not found" });
                    else
                        Write(ctx, 200, new JsonObject { ["receipt_id"] = id, ["crn"] = Crn, ["receipt"] = items.DeepClone() });
                    return;
            }
            Write(ctx, 404, new JsonObject { ["detail"] = $"No route {path}" });
        }
    }

    private void Print(HttpListenerContext ctx, JsonArray receipt)
    {
        foreach (var code in Codes(receipt))
        {
            var error = !_codes.Contains(code) ? "RCT_003" : _sold.ContainsKey(code) ? "RCT_007" : null;
            if (error != null)
            {
                Refuse(ctx, error, code);
                return;
            }
        }
        var id = _receipts.Count + 1;
        _receipts[id] = (JsonArray)receipt.DeepClone();
        foreach (var code in Codes(receipt))
            _sold[code] = id;
        Write(ctx, 200, Receipt(id));
    }

    private void Return(HttpListenerContext ctx, JsonNode body)
    {
        var id = (int)body["receipt_id"]!;
        foreach (var code in Codes(body["receipt"]!.AsArray()))
        {
            if (!_sold.TryGetValue(code, out var soldIn) || soldIn != id)
            {
                Refuse(ctx, "RCT_001", code);
                return;
            }
            if (_returned.Contains(code))
            {
                Refuse(ctx, "RCT_008", code);
                return;
            }
        }
        foreach (var code in Codes(body["receipt"]!.AsArray()))
            _returned.Add(code);
        Write(ctx, 200, Receipt(id));
    }

    private void Find(HttpListenerContext ctx, string code)
    {
        if (!_sold.TryGetValue(code, out var id))
        {
            Refuse(ctx, "RCT_001", code);
            return;
        }
        var found = Receipt(id);
        found["returned"] = _returned.Contains(code);
        Write(ctx, 200, found);
    }

    private JsonObject Receipt(int id) =>
        new() { ["succeed"] = true, ["receipt_id"] = id, ["crn"] = Crn, ["receipt_print_time"] = DateTimeOffset.UtcNow.ToUnixTimeSeconds() };

    private static IEnumerable<string> Codes(JsonArray receipt) =>
        receipt.SelectMany(item => item!["emarks"]!.AsArray().Select(e => (string)e!)).ToList();

    private static void Refuse(HttpListenerContext ctx, string errorCode, string code) =>
        Write(ctx, 200, new JsonObject
        {
            ["succeed"] = false,
            ["error_code"] = errorCode,
            ["error_details"] = new JsonObject { ["invalid_codes"] = new JsonArray(code) }
        });

    private static void Write(HttpListenerContext ctx, int status, JsonNode body)
    {
        ctx.Response.StatusCode = status;
        ctx.Response.ContentType = "application/json; charset=utf-8";
        ctx.Response.OutputStream.Write(Encoding.UTF8.GetBytes(body.ToJsonString()));
    }

    public void Dispose() => _listener.Close();
}
