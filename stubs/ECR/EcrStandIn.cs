// Stand-in for the fiscal cash register (a device, not rebuilt) that QuataVik.ECRConnector talks
// to over TCP: a listener on 127.0.0.1 that reads the connector's framed, 3DES-ciphered JSON
// requests, logs cashiers in with the register password and their pins, prints product receipts
// (with their rows' discounts) for the departments it was given, returns of them, cash in/out,
// X/Z reports of its journal, its receipt template (header and cashier) and syncs of its journal,
// refusing what the register would refuse.
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Stubs.ECR;

public sealed class EcrStandIn : IDisposable
{
    private static readonly byte[] RequestHeader = { 0xD5, 0x80, 0xD4, 0xB4, 0xD5, 0x84, 0x00, 0x07 };
    private const byte OpListOpsAndDeps = 0x01, OpLogin = 0x02, OpLogout = 0x03, OpPrintReceipt = 0x04,
        OpPrintLastReceipt = 0x05, OpPrintReturnReceipt = 0x06, OpPrintFiscalReport = 0x09, OpPrintCashInOut = 0x0B,
        OpGetDateAndTime = 0x0C, OpPrintTemplate = 0x0D, OpSync = 0x0E;
    private const long Day = 24 * 3600 * 1000;

    private readonly TcpListener _listener = new(IPAddress.Loopback, 0);
    private readonly byte[] _passwordKey = new byte[24];
    private readonly string _password;
    private readonly Dictionary<int, (string Name, string Pin)> _cashiers = new();
    private readonly Dictionary<int, (string Name, int Type)> _departments = new();
    private int _receiptSeq;
    // Every receipt, return and cash in/out printed, for the reports; sold receipts by number.
    private readonly List<Entry> _journal = new();
    private readonly Dictionary<int, Entry> _sales = new();
    private int _synced;

    private sealed class Entry
    {
        public long Time = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        public string Kind;
        public int Cashier;
        public decimal Cash, Card, Total, Returned;
        public Dictionary<int, decimal> Deps = new();
        // A sale's rows: department, quantity, sum after discounts, quantity returned so far.
        public int[] Dep = Array.Empty<int>();
        public decimal[] Qty = Array.Empty<decimal>(), Sum = Array.Empty<decimal>(), ReturnedQty = Array.Empty<decimal>();
    }

    public EcrStandIn(string password)
    {
        _password = password;
        Array.Copy(SHA256.HashData(Encoding.UTF8.GetBytes(password)), _passwordKey, 24);
        _listener.Start();
        _ = Task.Run(AcceptLoop);
    }

    public int Port => ((IPEndPoint)_listener.LocalEndpoint).Port;

    public string Crn { get; set; } = "";
    public string SerialNumber { get; set; } = "";
    public string Tin { get; set; } = "";
    public string Taxpayer { get; set; } = "";
    public string Address { get; set; } = "";

    /// <summary>Receipts printed so far, as the register received them.</summary>
    public List<JsonNode> Receipts { get; } = new();

    /// <summary>X (1) and Z (2) reports printed so far, with the totals the register printed.</summary>
    public List<JsonObject> Reports { get; } = new();

    /// <summary>Receipt templates printed so far: the register's header and the cashier who printed it.</summary>
    public List<JsonObject> Templates { get; } = new();

    /// <summary>Syncs done so far: how many journal entries each sent on that no sync had sent before.</summary>
    public List<int> Syncs { get; } = new();

    public void AddCashier(int id, string name, string pin) => _cashiers[id] = (name, pin);

    public void AddDepartment(int id, string name, int type) => _departments[id] = (name, type);

    public void Dispose() => _listener.Stop();

    private async Task AcceptLoop()
    {
        while (true)
        {
            TcpClient client;
            try { client = await _listener.AcceptTcpClientAsync(); }
            catch (Exception) { return; }
            _ = Task.Run(() => Serve(client));
        }
    }

    private async Task Serve(TcpClient client)
    {
        using var _ = client;
        var stream = client.GetStream();
        byte[] sessionKey = null;
        int cashier = 0;
        try
        {
            while (true)
            {
                var head = new byte[12];
                await stream.ReadExactlyAsync(head);
                var payload = new byte[(head[10] << 8) | head[11]];
                await stream.ReadExactlyAsync(payload);
                byte op = head[8];
                if (!head.Take(8).SequenceEqual(RequestHeader))
                {
                    await Answer(stream, 103, null, null);
                    continue;
                }
                var key = op == OpLogin || op == OpListOpsAndDeps ? _passwordKey : sessionKey;
                JsonNode request;
                try
                {
                    request = JsonNode.Parse(Cipher(key).DecryptEcb(payload, PaddingMode.PKCS7));
                }
                catch (Exception)
                {
                    // A request ciphered with another key: a wrong password before login, no
                    // session after it.
                    await Answer(stream, key == _passwordKey ? 101 : 102, null, null);
                    continue;
                }
                int status;
                JsonObject response;
                lock (_journal)
                    (status, response) = Handle(op, request, ref sessionKey, ref cashier);
                await Answer(stream, status, response, op == OpLogin ? _passwordKey : key);
            }
        }
        catch (Exception)
        {
            // The connector closed the connection.
        }
    }

    private (int, JsonObject) Handle(byte op, JsonNode request, ref byte[] sessionKey, ref int cashierId)
    {
        switch (op)
        {
            case OpListOpsAndDeps:
                if ((string)request["password"] != _password) return (101, null);
                return (200, new JsonObject
                {
                    ["c"] = new JsonArray(_cashiers.Select(c => (JsonNode)new JsonObject
                    {
                        ["id"] = c.Key, ["name"] = c.Value.Name,
                        ["deps"] = new JsonArray(_departments.Keys.Select(d => (JsonNode)d).ToArray())
                    }).ToArray()),
                    ["d"] = new JsonArray(_departments.Select(d => (JsonNode)new JsonObject
                    {
                        ["id"] = d.Key, ["name"] = d.Value.Name, ["type"] = d.Value.Type
                    }).ToArray())
                });
            case OpLogin:
                if ((string)request["password"] != _password) return (101, null);
                if (!_cashiers.TryGetValue((int)request["cashier"], out var cashier)) return (112, null);
                if (cashier.Pin != (string)request["pin"]) return (111, null);
                sessionKey = RandomNumberGenerator.GetBytes(24);
                cashierId = (int)request["cashier"];
                return (200, new JsonObject { ["key"] = Convert.ToBase64String(sessionKey) });
            case OpLogout:
                sessionKey = null;
                return (200, null);
            case OpPrintReceipt:
                return PrintReceipt(request, cashierId);
            case OpPrintReturnReceipt:
                return PrintReturnReceipt(request, cashierId);
            case OpPrintCashInOut:
                return PrintCashInOut(request);
            case OpPrintFiscalReport:
                // Comes ciphered with the session key, so only inside a cashier's session.
                return PrintFiscalReport(request);
            case OpPrintLastReceipt:
                return (Receipts.Count == 0 ? 176 : 200, null);
            case OpPrintTemplate:
                // Inside a session only (session key), so cashierId is a logged-in cashier.
                Templates.Add(new JsonObject
                {
                    ["taxpayer"] = Taxpayer, ["address"] = Address, ["tin"] = Tin, ["crn"] = Crn, ["sn"] = SerialNumber,
                    ["cashier"] = _cashiers[cashierId].Name
                });
                return (200, null);
            case OpSync:
                Syncs.Add(_journal.Count - _synced);
                _synced = _journal.Count;
                return (200, null);
            case OpGetDateAndTime:
                return (200, new JsonObject { ["dt"] = DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss") });
            default:
                return (404, null);
        }
    }

    private (int, JsonObject) PrintReceipt(JsonNode request, int cashierId)
    {
        decimal total = 0;
        var items = request["items"]?.AsArray() ?? new JsonArray();
        var sale = new Entry { Kind = "sale", Cashier = cashierId, Dep = new int[items.Count], Qty = new decimal[items.Count],
            Sum = new decimal[items.Count], ReturnedQty = new decimal[items.Count] };
        for (int i = 0; i < items.Count; i++)
        {
            var item = items[i];
            if (!_departments.ContainsKey((int)item["dep"])) return (151, null);
            if (string.IsNullOrEmpty((string)item["productCode"])) return (161, null);
            if (string.IsNullOrEmpty((string)item["productName"])) return (162, null);
            decimal qty = (decimal)item["qty"], price = (decimal)item["price"], discount = (decimal?)item["discount"] ?? 0;
            if (qty <= 0 || price <= 0) return (159, null);
            // The row's discount: a percent or an amount off each unit's price, or off the row.
            decimal sum = ((int?)item["discountType"] ?? 0) switch
            {
                1 => Round(qty * Round(price * (100 - discount) / 100)),
                2 => Round(qty * (price - discount)),
                4 => Math.Round(qty * price, 2) - discount,
                _ => Math.Round(qty * price, 2)
            };
            (sale.Dep[i], sale.Qty[i], sale.Sum[i]) = ((int)item["dep"], qty, sum);
            sale.Deps[sale.Dep[i]] = sale.Deps.GetValueOrDefault(sale.Dep[i]) + sum;
            total += sum;
        }
        decimal cash = (decimal)request["paidAmount"], card = (decimal)request["paidAmountCard"],
            prePayment = (decimal)request["prePaymentAmount"];
        if (items.Count == 0)
            total = cash + card;
        if (card > total) return (167, null);
        if (cash + card + prePayment < total) return (152, null);

        Receipts.Add(request.DeepClone());
        (sale.Total, sale.Cash, sale.Card) = (total, Math.Max(0, total - card - prePayment), card);
        return Printed(sale, total, cash + card + prePayment - total);
    }

    private static decimal Round(decimal amount) => Math.Round(amount, 2, MidpointRounding.AwayFromZero);

    private (int, JsonObject) Printed(Entry entry, decimal total, decimal change)
    {
        int rseq = ++_receiptSeq;
        _journal.Add(entry);
        if (entry.Kind == "sale") _sales[rseq] = entry;
        return (200, new JsonObject
        {
            ["rseq"] = rseq, ["crn"] = Crn, ["sn"] = SerialNumber, ["tin"] = Tin, ["taxpayer"] = Taxpayer,
            ["address"] = Address, ["time"] = entry.Time,
            ["fiscal"] = rseq.ToString("D8"), ["total"] = total, ["change"] = change
        });
    }

    /// <summary>
    /// Returns rows (rpid: the row's place on the sold receipt) or, with no rows, an amount of the
    /// sold receipt returnTicketId; never more than is left of it.
    /// </summary>
    private (int, JsonObject) PrintReturnReceipt(JsonNode request, int cashierId)
    {
        if (!_sales.TryGetValue((int)request["returnTicketId"], out var sale)) return (174, null);
        if (sale.Returned >= sale.Total || sale.Qty.Length > 0 && sale.ReturnedQty.SequenceEqual(sale.Qty)) return (158, null);
        decimal cash = (decimal)request["cashAmountForReturn"], card = (decimal)request["cardAmountForReturn"],
            amount = cash + card + (decimal)request["prePaymentAmountForReturn"];
        var returned = (decimal[])sale.ReturnedQty.Clone();
        var entry = new Entry { Kind = "return", Cashier = cashierId, Cash = cash, Card = card, Total = amount };
        foreach (var item in request["returnItemList"]?.AsArray() ?? new JsonArray())
        {
            long rpid = (long)item["rpid"];
            decimal qty = (decimal)item["quantity"];
            if (rpid < 0 || rpid >= returned.Length || qty <= 0 || returned[rpid] + qty > sale.Qty[rpid]) return (181, null);
            returned[rpid] += qty;
            entry.Deps[sale.Dep[rpid]] = entry.Deps.GetValueOrDefault(sale.Dep[rpid]) + Round(sale.Sum[rpid] * qty / sale.Qty[rpid]);
        }
        if (amount > sale.Total - sale.Returned) return (178, null);
        (sale.ReturnedQty, sale.Returned) = (returned, sale.Returned + amount);
        return Printed(entry, amount, 0);
    }

    private (int, JsonObject) PrintCashInOut(JsonNode request)
    {
        decimal amount = (decimal)request["amount"];
        if (amount <= 0) return (191, null);
        _journal.Add(new Entry { Kind = (bool)request["isCashIn"] ? "cashIn" : "cashOut", Cashier = (int)request["cashierId"], Cash = amount });
        return (200, null);
    }

    /// <summary>
    /// Totals of the journal from startDate to the end of endDate's day, by one filter at most:
    /// a department, a cashier, or cash (1) or card (2) payments.
    /// </summary>
    private (int, JsonObject) PrintFiscalReport(JsonNode request)
    {
        int dep = (int?)request["deptId"] ?? 0, cashierId = (int?)request["cashierId"] ?? 0, type = (int?)request["transactionTypeId"] ?? 0;
        if (new[] { dep, cashierId, type }.Count(f => f != 0) > 1) return (169, null);
        long start = (long)request["startDate"], end = (long)request["endDate"];
        if (end < start || DateTimeOffset.FromUnixTimeMilliseconds(start).AddMonths(2).ToUnixTimeMilliseconds() < end) return (170, null);
        var entries = _journal.Where(e => e.Time >= start && e.Time < end + Day && (cashierId == 0 || e.Cashier == cashierId)).ToList();
        decimal Sum(string kind) => entries.Where(e => e.Kind == kind)
            .Sum(e => dep != 0 ? e.Deps.GetValueOrDefault(dep) : type == 1 ? e.Cash : type == 2 ? e.Card : e.Cash + e.Card);
        Reports.Add(new JsonObject
        {
            ["reportType"] = (int)request["reportType"], ["receipts"] = entries.Count(e => e.Kind == "sale"),
            ["sales"] = Sum("sale"), ["returns"] = Sum("return"), ["cashIn"] = Sum("cashIn"), ["cashOut"] = Sum("cashOut")
        });
        return (200, null);
    }

    private static async Task Answer(NetworkStream stream, int status, JsonObject response, byte[] key)
    {
        var content = response is null || key is null
            ? Array.Empty<byte>()
            : Cipher(key).EncryptEcb(Encoding.UTF8.GetBytes(response.ToJsonString()), PaddingMode.PKCS7);
        var answer = new byte[11 + content.Length];
        Array.Copy(RequestHeader, answer, 5);
        answer[5] = (byte)(status >> 8);
        answer[6] = (byte)status;
        answer[7] = (byte)(content.Length >> 8);
        answer[8] = (byte)content.Length;
        content.CopyTo(answer, 11);
        await stream.WriteAsync(answer);
    }

    private static TripleDES Cipher(byte[] key)
    {
        var cipher = TripleDES.Create();
        cipher.Key = key;
        return cipher;
    }
}
