// Stand-in for the e-mark receipt server (an outside server, not rebuilt): an HTTP server on
// 127.0.0.1 that answers EMarkApiClient's routes from the marking codes a test gives it.
// Activation: datamatrix issues a new device id (header datamatrix-file-id) with a Data Matrix
// image (BMP) that carries it; Scan stands for the receipt app on a phone reading that code;
// check-activation?id= answers activated with the token pair and CRN once the id was scanned, else
// not activated; {id}/metadata keeps the name and icon posted for an activated device (404 for
// another id). These three routes need no token.
// print sells codes that are known and not sold yet (else RCT_003 unknown / RCT_007 already
// printed), find_receipt_by_code and get_receipt read the receipts it printed, refresh-token issues
// a new token pair. Calls need a Bearer of the issued token or refresh token (the client sends either), else 401.
using System.Net;
using System.Text;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using ZXing;
using ZXing.Datamatrix;

namespace Stubs.EMark;

public sealed class EMarkStandIn : IDisposable
{
    private readonly HttpListener _listener = new();
    private readonly HashSet<string> _codes = new();
    private readonly Dictionary<string, int> _sold = new();
    private readonly Dictionary<int, JsonArray> _receipts = new();
    // Device ids handed out by datamatrix, and whether the receipt app has scanned each one.
    private readonly Dictionary<Guid, bool> _devices = new();
    private readonly Dictionary<Guid, (string Name, byte[] Icon)> _apps = new();

    public string BaseAddress { get; }
    private string Crn { get; }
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

    /// <summary>The receipt app on a phone reads the Data Matrix of this device id and activates it.</summary>
    public void Scan(Guid datamatrixFileId)
    {
        lock (_codes)
        {
            if (!_devices.ContainsKey(datamatrixFileId))
                throw new KeyNotFoundException($"No Data Matrix was issued for {datamatrixFileId}.");
            _devices[datamatrixFileId] = true;
        }
    }

    /// <summary>The name and icon uploaded for an activated device, if any.</summary>
    public (string Name, byte[] Icon)? App(Guid datamatrixFileId)
    {
        lock (_codes)
            return _apps.TryGetValue(datamatrixFileId, out var app) ? app : null;
    }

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
            if (path == "ext_app/api/v1/datamatrix")
            {
                var id = Guid.NewGuid();
                _devices[id] = false;
                ctx.Response.Headers["datamatrix-file-id"] = id.ToString();
                ctx.Response.ContentType = "image/bmp";
                ctx.Response.OutputStream.Write(Bitmap(new DataMatrixWriter().encode(id.ToString(), BarcodeFormat.DATA_MATRIX, 200, 200)));
                return;
            }
            if (path == "ext_app/api/v1/check-activation")
            {
                var activated = Guid.TryParse(ctx.Request.QueryString["id"], out var id) && _devices.GetValueOrDefault(id);
                Write(ctx, 200, activated
                    ? new JsonObject { ["activated"] = true, ["token"] = Token, ["refresh_token"] = RefreshToken, ["crn"] = Crn }
                    : new JsonObject { ["activated"] = false });
                return;
            }
            var metadata = Regex.Match(path, "^ext_app/api/v1/([0-9a-fA-F-]{36})/metadata$");
            if (metadata.Success && ctx.Request.HttpMethod == "POST")
            {
                Metadata(ctx, Guid.Parse(metadata.Groups[1].Value));
                return;
            }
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

    // The multipart form of the metadata upload: a "name" field and an "icon" file.
    private void Metadata(HttpListenerContext ctx, Guid id)
    {
        var bearer = ctx.Request.Headers["Authorization"]?.Replace("Bearer ", "");
        if (bearer == null || (bearer != Token && bearer != RefreshToken))
        {
            Write(ctx, 401, new JsonObject { ["detail"] = "Invalid token" });
            return;
        }
        if (!_devices.GetValueOrDefault(id))
        {
            Write(ctx, 404, new JsonObject { ["detail"] = "Device not found" });
            return;
        }
        var boundary = "--" + ctx.Request.ContentType!.Split("boundary=")[1].Trim('"');
        using var stream = new MemoryStream();
        ctx.Request.InputStream.CopyTo(stream);
        // Latin-1 keeps every byte as one character, so the icon's bytes come back unchanged.
        var body = Encoding.Latin1.GetString(stream.ToArray());
        var fields = new Dictionary<string, byte[]>();
        foreach (var part in body.Split(boundary).Skip(1).SkipLast(1))
        {
            var split = part.IndexOf("\r\n\r\n", StringComparison.Ordinal);
            var name = Regex.Match(part[..split], ";\\s*name=\"?([^\";\r\n]+)").Groups[1].Value;
            fields[name] = Encoding.Latin1.GetBytes(part[(split + 4)..^2]);
        }
        if (!fields.ContainsKey("name") || !fields.ContainsKey("icon"))
        {
            Write(ctx, 422, new JsonObject { ["detail"] = "name and icon are required" });
            return;
        }
        var appName = Encoding.UTF8.GetString(fields["name"]);
        _apps[id] = (appName, fields["icon"]);
        Write(ctx, 200, new JsonObject { ["datamatrix_file_id"] = id.ToString(), ["name"] = appName });
    }

    // A 24-bit BMP of the code's modules, black on white, rows bottom-up padded to four bytes.
    private static byte[] Bitmap(ZXing.Common.BitMatrix matrix)
    {
        int stride = (matrix.Width * 3 + 3) & ~3, size = 54 + stride * matrix.Height;
        var bmp = new byte[size];
        void Put(int at, int value) => BitConverter.GetBytes(value).CopyTo(bmp, at);
        bmp[0] = (byte)'B';
        bmp[1] = (byte)'M';
        Put(2, size);
        Put(10, 54);
        Put(14, 40);
        Put(18, matrix.Width);
        Put(22, matrix.Height);
        bmp[26] = 1;
        bmp[28] = 24;
        Put(34, stride * matrix.Height);
        for (int y = 0; y < matrix.Height; y++)
            for (int x = 0; x < matrix.Width; x++)
                if (!matrix[x, y])
                    Array.Fill(bmp, (byte)255, 54 + (matrix.Height - 1 - y) * stride + x * 3, 3);
        return bmp;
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

    private void Find(HttpListenerContext ctx, string code)
    {
        if (!_sold.TryGetValue(code, out var id))
        {
            Refuse(ctx, "RCT_001", code);
            return;
        }
        Write(ctx, 200, Receipt(id));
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
