// Stand-in for the fiscal cash register (a device, not rebuilt) that QuataVik.ECRConnector talks
// to over TCP: a listener on 127.0.0.1 that reads the connector's framed, 3DES-ciphered JSON
// requests, logs cashiers in with the register password and their pins, and prints product
// receipts for the departments it was given, refusing what the register would refuse.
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
        OpPrintLastReceipt = 0x05, OpGetDateAndTime = 0x0C;

    private readonly TcpListener _listener = new(IPAddress.Loopback, 0);
    private readonly byte[] _passwordKey = new byte[24];
    private readonly string _password;
    private readonly Dictionary<int, (string Name, string Pin)> _cashiers = new();
    private readonly Dictionary<int, (string Name, int Type)> _departments = new();
    private int _receiptSeq;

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
                var (status, response) = Handle(op, request, ref sessionKey);
                await Answer(stream, status, response, op == OpLogin ? _passwordKey : key);
            }
        }
        catch (Exception)
        {
            // The connector closed the connection.
        }
    }

    private (int, JsonObject) Handle(byte op, JsonNode request, ref byte[] sessionKey)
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
                return (200, new JsonObject { ["key"] = Convert.ToBase64String(sessionKey) });
            case OpLogout:
                sessionKey = null;
                return (200, null);
            case OpPrintReceipt:
                return PrintReceipt(request);
            case OpPrintLastReceipt:
                return (Receipts.Count == 0 ? 176 : 200, null);
            case OpGetDateAndTime:
                return (200, new JsonObject { ["dt"] = DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss") });
            default:
                return (404, null);
        }
    }

    private (int, JsonObject) PrintReceipt(JsonNode request)
    {
        decimal total = 0;
        var items = request["items"]?.AsArray() ?? new JsonArray();
        foreach (var item in items)
        {
            if (!_departments.ContainsKey((int)item["dep"])) return (151, null);
            if (string.IsNullOrEmpty((string)item["productCode"])) return (161, null);
            if (string.IsNullOrEmpty((string)item["productName"])) return (162, null);
            decimal qty = (decimal)item["qty"], price = (decimal)item["price"];
            if (qty <= 0 || price <= 0) return (159, null);
            total += Math.Round(qty * price, 2);
        }
        decimal cash = (decimal)request["paidAmount"], card = (decimal)request["paidAmountCard"],
            prePayment = (decimal)request["prePaymentAmount"];
        if (items.Count == 0)
            total = cash + card;
        if (card > total) return (167, null);
        if (cash + card + prePayment < total) return (152, null);

        Receipts.Add(request.DeepClone());
        int rseq = ++_receiptSeq;
        return (200, new JsonObject
        {
            ["rseq"] = rseq, ["crn"] = Crn, ["sn"] = SerialNumber, ["tin"] = Tin, ["taxpayer"] = Taxpayer,
            ["address"] = Address, ["time"] = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(),
            ["fiscal"] = rseq.ToString("D8"), ["total"] = total, ["change"] = cash + card + prePayment - total
        });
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
