// Stand-in for the card payment terminal (a device, not rebuilt): a WebSocket server on
// 127.0.0.1 that answers the JSON messages QuataVik.TorviLia sends. It approves a sale or refund
// while the card holds enough funds, refuses it otherwise, and sends "wait" first when asked.
using System.Net;
using System.Net.WebSockets;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Stubs.TorviLiaTerminal;

public sealed class TerminalStandIn : IDisposable
{
    private readonly HttpListener _listener = new();
    private readonly CancellationTokenSource _stop = new();
    private long _rrn;

    /// <summary>Funds on the card, in coins; a sale above them is refused with response code 51.</summary>
    public long CardFunds { get; set; }

    /// <summary>When set, each answer is preceded by a "wait" message with this timeout in seconds.</summary>
    public long WaitSeconds { get; set; }

    /// <summary>host:port to hand to the client, e.g. "127.0.0.1:50123/".</summary>
    public string Address { get; }

    public List<JsonObject> Received { get; } = new();

    public TerminalStandIn(long cardFunds)
    {
        CardFunds = cardFunds;
        var port = FreePort();
        Address = $"127.0.0.1:{port}/";
        _listener.Prefixes.Add($"http://{Address}");
        _listener.Start();
        _ = Task.Run(AcceptLoop);
    }

    private static int FreePort()
    {
        var l = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
        l.Start();
        var port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    private async Task AcceptLoop()
    {
        while (!_stop.IsCancellationRequested)
        {
            HttpListenerContext ctx;
            try { ctx = await _listener.GetContextAsync(); }
            catch { return; }
            if (!ctx.Request.IsWebSocketRequest) { ctx.Response.StatusCode = 400; ctx.Response.Close(); continue; }
            var ws = (await ctx.AcceptWebSocketAsync(null)).WebSocket;
            _ = Task.Run(() => Serve(ws));
        }
    }

    private async Task Serve(WebSocket ws)
    {
        var buffer = new byte[4096];
        while (ws.State == WebSocketState.Open)
        {
            using var ms = new MemoryStream();
            WebSocketReceiveResult r;
            do
            {
                r = await ws.ReceiveAsync(buffer, _stop.Token);
                if (r.MessageType == WebSocketMessageType.Close) return;
                ms.Write(buffer, 0, r.Count);
            } while (!r.EndOfMessage);

            var request = JsonNode.Parse(ms.ToArray())!.AsObject();
            lock (Received) Received.Add(request);
            if (WaitSeconds > 0)
                await Send(ws, new JsonObject { ["operation"] = "wait", ["timeout"] = WaitSeconds, ["result"] = true });
            await Send(ws, Answer(request));
        }
    }

    private JsonObject Answer(JsonObject request)
    {
        var operation = (string)request["operation"]!;
        long amount = request["amount"]?.GetValue<long>() ?? 0;
        var answer = new JsonObject { ["operation"] = operation, ["CRN"] = request["CRN"]?.GetValue<long>() ?? 0 };
        switch (operation)
        {
            case "sale":
                if (amount > CardFunds)
                    return Refuse(answer, "51", "Insufficient funds");
                CardFunds -= amount;
                break;
            case "refund":
                if (string.IsNullOrEmpty((string?)request["rrn"]))
                    return Refuse(answer, "12", "Invalid transaction");
                CardFunds += amount;
                break;
            case "ping":
            case "test":
                break;
            default:
                return Refuse(answer, "40", "Function not supported");
        }
        answer["result"] = true;
        answer["responseCode"] = "00";
        answer["responseText"] = "Approved";
        answer["amount"] = amount;
        answer["rrn"] = Interlocked.Increment(ref _rrn).ToString("D12");
        return answer;
    }

    private static JsonObject Refuse(JsonObject answer, string code, string text)
    {
        answer["result"] = false;
        answer["responseCode"] = code;
        answer["responseText"] = text;
        return answer;
    }

    private Task Send(WebSocket ws, JsonObject message) =>
        ws.SendAsync(Encoding.UTF8.GetBytes(message.ToJsonString()), WebSocketMessageType.Text, true, _stop.Token);

    public void Dispose()
    {
        _stop.Cancel();
        _listener.Close();
    }
}
