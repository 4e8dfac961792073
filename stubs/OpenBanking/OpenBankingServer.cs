// Stand-in, not the real service: a plain open-banking server (its authentication API and the
// account API) on 127.0.0.1 for QuataVik.OpenBanking.Api.Client. It answers the routes the client
// calls from the client, banks, accounts and transactions it is given: the bank list (no token),
// identity check, PKCE authorization, token and refresh grants, and behind a bearer token the
// account list, an account by number, its transactions of a period (with ShowAMD each amount in
// AMD too: the amount itself in AMD, else at the rate to AMD a test sets) and its balances at
// two dates (the given current balance less what later transactions moved). The bank's sign-in
// page is not rebuilt: /authorize approves at once.
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Web;

namespace OpenBankingStub;

public record StubAccount(int Id, string Number, string Currency, decimal Balance, bool Closed = false);

public record StubBank(string Id, string Name, bool Active = true, params string[] AvailableModules);

public record StubTransaction(string AccountNumber, DateTime OperationDate, decimal DebitAmount, decimal CreditAmount, string Comment);

public sealed class OpenBankingServer : IDisposable
{
    readonly HttpListener listener = new();
    readonly string clientId;
    readonly string secret;
    readonly ConcurrentDictionary<string, string> loginCodes = new();
    readonly ConcurrentDictionary<string, (string Challenge, string RedirectUri)> codes = new();
    readonly ConcurrentDictionary<string, byte> accessTokens = new();
    readonly ConcurrentDictionary<string, byte> refreshTokens = new();
    int refreshGrants;

    public OpenBankingServer(string clientId, string secret, IEnumerable<StubAccount> accounts, IEnumerable<StubBank>? banks = null)
    {
        this.clientId = clientId;
        this.secret = secret;
        Accounts = accounts.ToList();
        Banks = banks?.ToList() ?? new List<StubBank>();
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        BaseUrl = $"http://127.0.0.1:{port}/";
        listener.Prefixes.Add(BaseUrl);
        listener.Start();
        _ = Task.Run(Serve);
    }

    string BaseUrl { get; }
    public string AuthUrl => BaseUrl + "auth/";
    public string ApiUrl => BaseUrl + "api/";
    List<StubAccount> Accounts { get; }
    List<StubBank> Banks { get; }
    public List<StubTransaction> Transactions { get; } = new();

    /// <summary>AMD for one unit of a currency, for the AMD amounts of a statement.</summary>
    public Dictionary<string, decimal> AmdRates { get; } = new();

    /// <summary>Refresh grants served so far.</summary>
    public int RefreshGrants => refreshGrants;

    /// <summary>Ends every access token issued so far, as their lifetime running out would.</summary>
    public void ExpireAccessTokens() => accessTokens.Clear();

    public void Dispose() => listener.Close();

    async Task Serve()
    {
        while (listener.IsListening)
        {
            HttpListenerContext context;
            try { context = await listener.GetContextAsync(); }
            catch (Exception) { return; }
            _ = Task.Run(() => Handle(context));
        }
    }

    void Handle(HttpListenerContext context)
    {
        var request = context.Request;
        var response = context.Response;
        string body;
        using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
            body = reader.ReadToEnd();
        try
        {
            var (status, reply, location) = request.Url!.AbsolutePath switch
            {
                "/auth/verify-identity" => VerifyIdentity(JsonNode.Parse(body)!),
                "/auth/authorize" => Authorize(HttpUtility.ParseQueryString(request.Url.Query)),
                "/auth/token" => Token(HttpUtility.ParseQueryString(body)),
                "/api/banks/v1/get-list" => BankList(),
                "/api/accounts/v1/get-list" => Authorized(request, () => AccountList(JsonNode.Parse(body)!)),
                "/api/accounts/v1/get-by-number" => Authorized(request, () => AccountByNumber(JsonNode.Parse(body)!)),
                "/api/accounts/v1/get-transactions-by-number" => Authorized(request, () => AccountTransactions(JsonNode.Parse(body)!)),
                "/api/accounts/v1/get-balance-by-date" => Authorized(request, () => AccountBalance(JsonNode.Parse(body)!)),
                _ => (404, Envelope("not_found", "No such route", null), null),
            };
            response.StatusCode = status;
            if (location != null)
                response.RedirectLocation = location;
            if (reply != null)
            {
                var bytes = Encoding.UTF8.GetBytes(reply.ToJsonString());
                response.ContentType = "application/json";
                response.OutputStream.Write(bytes);
            }
        }
        catch (Exception ex)
        {
            response.StatusCode = 500;
            response.OutputStream.Write(Encoding.UTF8.GetBytes(Envelope("internal_server_error", ex.Message, null).ToJsonString()));
        }
        response.Close();
    }

    (int, JsonNode?, string?) VerifyIdentity(JsonNode body)
    {
        if ((string?)body["clientId"] != clientId || (string?)body["secret"] != secret)
            return (401, Envelope("invalid_client_credentials", "Invalid client credentials", null), null);
        var loginCode = NewToken();
        loginCodes[loginCode] = (string?)body["state"] ?? "";
        return (200, new JsonObject { ["loginCode"] = loginCode }, null);
    }

    (int, JsonNode?, string?) Authorize(System.Collections.Specialized.NameValueCollection query)
    {
        if (query["response_type"] != "code" || query["client_id"] != clientId || query["code_challenge_method"] != "S256"
            || query["code_challenge"] is not { Length: > 0 } challenge || query["redirect_uri"] is not { Length: > 0 } redirectUri
            || !loginCodes.TryRemove(query["login_code"] ?? "", out var state) || state != query["state"])
            return (400, new JsonObject { ["error"] = "invalid_request" }, null);
        var code = NewToken();
        codes[code] = (challenge, redirectUri);
        return (302, null, $"{redirectUri}?code={Uri.EscapeDataString(code)}&state={Uri.EscapeDataString(state)}");
    }

    (int, JsonNode?, string?) Token(System.Collections.Specialized.NameValueCollection form)
    {
        if (form["client_id"] != clientId || form["client_secret"] != secret)
            return (401, new JsonObject { ["error"] = "invalid_client" }, null);
        switch (form["grant_type"])
        {
            case "authorization_code":
                if (!codes.TryRemove(form["code"] ?? "", out var grant) || grant.RedirectUri != form["redirect_uri"]
                    || Challenge(form["code_verifier"] ?? "") != grant.Challenge)
                    return (400, new JsonObject { ["error"] = "invalid_grant" }, null);
                break;
            case "refresh_token":
                if (!refreshTokens.TryRemove(form["refresh_token"] ?? "", out _))
                    return (400, new JsonObject { ["error"] = "invalid_grant" }, null);
                Interlocked.Increment(ref refreshGrants);
                break;
            default:
                return (400, new JsonObject { ["error"] = "unsupported_grant_type" }, null);
        }
        var accessToken = NewToken();
        var refreshToken = NewToken();
        // Access and refresh tokens are stored here with no lifetime, so an access token stays
        // valid until ExpireAccessTokens clears them all. A live authorization server's bearer
        // tokens run out on their own.
        accessTokens[accessToken] = 0;
        refreshTokens[refreshToken] = 0;
        return (200, new JsonObject { ["accessToken"] = accessToken, ["refreshToken"] = refreshToken }, null);
    }

    (int, JsonNode?, string?) Authorized(HttpListenerRequest request, Func<(int, JsonNode?, string?)> handler)
    {
        var header = request.Headers["Authorization"] ?? "";
        if (!header.StartsWith("Bearer ") || !accessTokens.ContainsKey(header["Bearer ".Length..]))
            return (401, Envelope("unauthorized", "Unauthorized", null), null);
        return handler();
    }

    (int, JsonNode?, string?) AccountList(JsonNode body)
    {
        var currency = (string?)body["currency"];
        var onlyActive = (bool?)body["onlyActive"] ?? true;
        var includeBalances = (bool?)body["includeBalances"] ?? false;
        var list = new JsonArray();
        foreach (var account in Accounts.Where(a => (currency == null || a.Currency == currency) && !(onlyActive && a.Closed)))
        {
            list.Add(new JsonObject
            {
                ["id"] = account.Id,
                ["number"] = account.Number,
                ["currency"] = account.Currency,
                ["balance"] = includeBalances ? account.Balance : null,
            });
        }
        return (200, Envelope(null, null, list), null);
    }

    (int, JsonNode?, string?) BankList()
    {
        var list = new JsonArray();
        foreach (var bank in Banks)
        {
            list.Add(new JsonObject
            {
                ["id"] = bank.Id,
                ["name"] = bank.Name,
                ["status"] = bank.Active ? 1 : 2, // BankStatus.Active, Inactive
                ["availableModules"] = new JsonArray(bank.AvailableModules.Select(m => (JsonNode?)m).ToArray()),
            });
        }
        return (200, Envelope(null, null, list), null);
    }

    StubAccount? Find(string? number) => Accounts.FirstOrDefault(a => a.Number == number);

    static (int, JsonNode?, string?) NoAccount(string? number) => (404, Envelope("not_found", $"Account {number} not found", null), null);

    (int, JsonNode?, string?) AccountByNumber(JsonNode body)
    {
        if (Find((string?)body["number"]) is not { } account)
            return NoAccount((string?)body["number"]);
        return (200, Envelope(null, null, new JsonObject
        {
            ["id"] = account.Id,
            ["number"] = account.Number,
            ["currency"] = account.Currency,
            ["currentBalance"] = account.Balance,
        }), null);
    }

    /// <summary>
    /// The account's transactions whose operation date lies within dateFrom..dateTo, only debits
    /// or credits when filterOption (1, 2) asks so, at most count of them; an id is the
    /// transaction's place in the account.
    /// </summary>
    (int, JsonNode?, string?) AccountTransactions(JsonNode body)
    {
        if (Find((string?)body["accountNumber"]) is not { } account)
            return NoAccount((string?)body["accountNumber"]);
        var from = ((DateTime?)body["dateFrom"] ?? DateTime.MinValue).Date;
        var to = ((DateTime?)body["dateTo"] ?? DateTime.MaxValue).Date;
        var filter = (int?)body["filterOption"] ?? 0;
        var showAmd = (bool?)body["showAMD"] ?? false;
        var list = new JsonArray();
        foreach (var (x, i) in Transactions.Where(t => t.AccountNumber == account.Number).Select((t, i) => (t, i))
                     .Where(e => e.t.OperationDate.Date >= from && e.t.OperationDate.Date <= to)
                     .Where(e => (filter != 1 || e.t.DebitAmount != 0) && (filter != 2 || e.t.CreditAmount != 0))
                     .Take((int?)body["count"] ?? int.MaxValue))
        {
            list.Add(new JsonObject
            {
                ["creationDate"] = x.OperationDate,
                ["operationDate"] = x.OperationDate.Date,
                ["debitAmount"] = x.DebitAmount,
                ["debitAmountAMD"] = showAmd ? InAmd(x.DebitAmount, account.Currency) : 0,
                ["creditAmount"] = x.CreditAmount,
                ["creditAmountAMD"] = showAmd ? InAmd(x.CreditAmount, account.Currency) : 0,
                ["comment"] = x.Comment,
                ["transactionId"] = $"{account.Number}-{i + 1}",
                ["currency"] = account.Currency,
            });
        }
        return (200, Envelope(null, null, list), null);
    }

    (int, JsonNode?, string?) AccountBalance(JsonNode body)
    {
        if (Find((string?)body["number"]) is not { } account)
            return NoAccount((string?)body["number"]);
        var opening = BalanceBefore(account, ((DateTime?)body["dateFrom"] ?? DateTime.MinValue).Date);
        var closing = (DateTime?)body["dateTo"] is { } to ? BalanceBefore(account, to.Date.AddDays(1)) : account.Balance;
        return (200, Envelope(null, null, new JsonObject
        {
            ["openingBalance"] = opening,
            ["closingBalance"] = closing,
            ["openingExpectedBalance"] = opening,
            ["closingExpectedBalance"] = closing,
        }), null);
    }

    /// <summary>The balance at the start of a day: the current one less what that day and later moved.</summary>
    decimal BalanceBefore(StubAccount account, DateTime day) =>
        account.Balance - Transactions.Where(t => t.AccountNumber == account.Number && t.OperationDate.Date >= day).Sum(t => t.CreditAmount - t.DebitAmount);

    decimal InAmd(decimal amount, string currency) => currency == "AMD" ? amount : Math.Round(amount * AmdRates[currency], 2);

    static JsonObject Envelope(string? responseCode, string? message, JsonNode? value) =>
        new() { ["responseCode"] = responseCode, ["message"] = message, ["value"] = value };

    static string Challenge(string verifier) =>
        Convert.ToBase64String(SHA256.HashData(Encoding.ASCII.GetBytes(verifier))).TrimEnd('=').Replace('+', '-').Replace('/', '_');

    static string NewToken() => Convert.ToHexString(RandomNumberGenerator.GetBytes(16));
}
