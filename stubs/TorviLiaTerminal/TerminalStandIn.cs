// Stand-in for the card payment terminal (a device, not rebuilt): a WebSocket server on
// 127.0.0.1 that answers the JSON messages QuataVik.TorviLia sends. It approves a sale while the
// card holds enough funds and keeps a journal of sales: a refund needs a sale's RRN and at most
// what is left of it, a sale (by its CRN) is voided once and not after a settlement, and a
// settlement answers with the totals since the last one. It sends "wait" first when asked.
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
    private readonly List<Operation> _journal = new();

    private sealed class Operation
    {
        public string Kind, Rrn;
        public long Crn, Amount, Refunded;
        public bool Voided, Settled;
    }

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
            JsonObject answer;
            lock (_journal) answer = Answer(request);
            await Send(ws, answer);
        }
    }

    private JsonObject Answer(JsonObject request)
    {
        var operation = (string)request["operation"]!;
        long amount = request["amount"]?.GetValue<long>() ?? 0;
        long crn = request["CRN"]?.GetValue<long>() ?? 0;
        var answer = new JsonObject { ["operation"] = operation, ["CRN"] = crn };
        var rrn = Interlocked.Increment(ref _rrn).ToString("D12");
        switch (operation)
        {
            case "sale":
                if (amount > CardFunds)
                    return Refuse(answer, "51", "Insufficient funds");
                CardFunds -= amount;
                _journal.Add(new Operation { Kind = "sale", Rrn = rrn, Crn = crn, Amount = amount });
                break;
            case "refund":
                var sold = _journal.LastOrDefault(o => o.Kind == "sale" && o.Rrn == (string?)request["rrn"]);
                if (sold is null)
                    return Refuse(answer, "25", "Unable to locate record");
                if (sold.Voided || amount > sold.Amount - sold.Refunded)
                    return Refuse(answer, "13", "Invalid amount");
                sold.Refunded += amount;
                CardFunds += amount;
                _journal.Add(new Operation { Kind = "refund", Rrn = rrn, Crn = crn, Amount = amount });
                break;
            case "void":
                var sale = _journal.LastOrDefault(o => o.Kind == "sale" && o.Crn == crn);
                if (sale is null)
                    return Refuse(answer, "25", "Unable to locate record");
                if (sale.Voided || sale.Settled)
                    return Refuse(answer, "12", "Invalid transaction");
                sale.Voided = true;
                amount = sale.Amount - sale.Refunded;
                CardFunds += amount;
                break;
            case "settlement":
                var open = _journal.Where(o => !o.Settled).ToList();
                var sales = open.Where(o => o.Kind == "sale" && !o.Voided).ToList();
                var refunds = open.Where(o => o.Kind == "refund").ToList();
                open.ForEach(o => o.Settled = true);
                amount = sales.Sum(o => o.Amount) - refunds.Sum(o => o.Amount);
                answer["merchantReceipt"] = $"Sales: {sales.Count} {sales.Sum(o => o.Amount) / 100m:0.00}\n" +
                    $"Refunds: {refunds.Count} {refunds.Sum(o => o.Amount) / 100m:0.00}\nTotal: {amount / 100m:0.00}";
                break;
            default:
                return Refuse(answer, "40", "Function not supported");
        }
        answer["result"] = true;
        answer["responseCode"] = "00";
        answer["responseText"] = "Approved";
        answer["amount"] = amount;
        answer["rrn"] = rrn;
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
