/*
 * Runs ApiClient against a local open-banking server through the full login. Verify returns a
 * login code and BuildAuthorizeUrl turns it into an authorize address. The test then follows that
 * address as a browser would and reads the code from the redirect, and SetTokens trades that code
 * for tokens. After login, tests list accounts, show that an expired access token is refreshed
 * once even when two calls hit it together, and show that a refused refresh leaves the tokens as
 * they were. Others read the bank list without login and read a dollar statement with AMD amounts
 * and balances.
 */
using System.Web;
using OpenBankingStub;
using QuataVik.OpenBanking.Api.Client;
using QuataVik.OpenBanking.Api.Client.Core;
using QuataVik.OpenBanking.Api.Common;
using QuataVik.OnlineBanking.Common.Enums;
using Xunit;

namespace QuataVik.OpenBanking.Api.Client.Tests;

public class OpenBankingClientTests
{
    const string ClientId = "sme-client";
    const string Secret = "service-token";
    const string RedirectUri = "http://localhost";

    /// <summary>
    /// Three accounts: an open AMD account, an open USD account, and a closed AMD account that the
    /// lists below leave out.
    /// </summary>
    static OpenBankingServer Server() => new(ClientId, Secret, new[]
    {
        new StubAccount(1, "1570000012345601", "AMD", 1500m),
        new StubAccount(2, "1570000012345602", "USD", 20m),
        new StubAccount(3, "1570000012345603", "AMD", 5m, Closed: true),
    });

    /// <summary>The login as the bank screens run it; the test does the browser's part.</summary>
    static async Task<ApiClient> LogIn(OpenBankingServer server)
    {
        // No HttpClient is passed here, unlike ReplyMappingTests, so requests go to the server's
        // own addresses.
        var client = new ApiClient(server.AuthUrl, server.ApiUrl, ClientId, Secret, null, "en-US");
        var state = Guid.NewGuid().ToString("N");
        // The verifier is given twice: once to build the authorize address and again when the code
        // is traded for tokens.
        var verifier = "a1b2c3";
        var loginCode = await client.AuthenticationManager.Verify(state);
        var authorizeUrl = client.AuthenticationManager.BuildAuthorizeUrl(ClientId, RedirectUri, state, loginCode, verifier, "157");

        // Redirects are not followed, so the Location header carrying the code and state can be
        // read.
        using var browser = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false });
        var redirect = (await browser.GetAsync(authorizeUrl)).Headers.Location!;
        Assert.StartsWith(RedirectUri, redirect.AbsoluteUri);
        var query = HttpUtility.ParseQueryString(redirect.Query);
        // The server must echo back the state given to Verify and the authorize address.
        Assert.Equal(state, query["state"]);

        await client.AuthenticationManager.SetTokens(query["code"]!, RedirectUri, verifier);
        return client;
    }

    [Fact]
    public async Task LogsInAndListsTheActiveAccountsOfACurrency()
    {
        using var server = Server();
        var client = await LogIn(server);

        // Filtering to AMD leaves only the open AMD account, because the closed one is excluded
        // too.
        var accounts = await client.AccountManager.GetAccountListItems(includeBalances: true, includeCardAccounts: false, currency: "AMD");

        Assert.True(client.IsLoggedIn);
        var account = Assert.Single(accounts);
        Assert.Equal(("1570000012345601", 1500m), (account.Number, account.Balance));
    }

    [Fact]
    public async Task ConcurrentCallsWithAnExpiredTokenRefreshOnceAndRetry()
    {
        using var server = Server();
        var client = await LogIn(server);
        var refreshed = new List<(string, string)>();
        client.TokenRefreshed += (access, refresh) => refreshed.Add((access, refresh));
        // Every issued access token now fails, so both calls below hit the expiry.
        server.ExpireAccessTokens();

        var lists = await Task.WhenAll(
            client.AccountManager.GetAccountListItems(false, false, null),
            client.AccountManager.GetAccountListItems(false, false, null));

        // Both calls still return the two open accounts from a single refresh grant, and
        // TokenRefreshed fires once with the tokens the client now holds.
        Assert.All(lists, list => Assert.Equal(2, list.Count()));
        Assert.Equal(1, server.RefreshGrants);
        Assert.Equal((client.AccessToken, client.RefreshToken), Assert.Single(refreshed));
    }

    [Fact]
    public async Task ARefusedRefreshReachesTheCallerAndKeepsTheTokens()
    {
        using var server = Server();
        var client = await LogIn(server);
        // A refresh token the server does not know makes the refresh fail.
        client.RefreshToken = "revoked";
        var accessToken = client.AccessToken;
        server.ExpireAccessTokens();

        await Assert.ThrowsAsync<BadRequestException>(() => client.AccountManager.GetAccountListItems(false, false, null));

        // After the failure the client keeps the old access token and the revoked refresh token,
        // and no grant was issued.
        Assert.Equal((accessToken, "revoked"), (client.AccessToken, client.RefreshToken));
        Assert.Equal(0, server.RefreshGrants);
    }

    [Fact]
    public async Task TheBankListIsReadWithoutLoginWithEachBanksStatus()
    {
        // Bank 157 is active with one module and 151 is inactive with none, which the assertion
        // reads back as status and module count.
        using var server = new OpenBankingServer(ClientId, Secret, [], [new("157", "Bank one", true, "accounts"), new("151", "Bank two", false)]);
        // As the bank screens ask which banks open banking serves: a client with no credentials.
        var client = new ApiClient(server.AuthUrl, server.ApiUrl, "", "", null, "en-US");

        var banks = await client.BankManager.GetBanks();

        Assert.Equal(new[] { ("157", BankStatus.Active, 1), ("151", BankStatus.Inactive, 0) }, banks.Select(b => (b.Id, b.Status, b.AvailableModules.Count)));
    }

    [Fact]
    public async Task TheStatementReportOfADollarAccountGetsTheAccountItsAMDAmountsAndBalances()
    {
        const string usd = "1570000012345602";
        using var server = Server();
        // Three USD transactions: 15 in and 5 out within the range, and 2.5 out after it.
        server.Transactions.Add(new(usd, new DateTime(2026, 3, 2), 0, 15m, "Invoice"));
        server.Transactions.Add(new(usd, new DateTime(2026, 3, 20, 13, 45, 0), 5m, 0, "Fee"));
        server.Transactions.Add(new(usd, new DateTime(2026, 4, 5), 2.5m, 0, "Fee"));
        // A rate of 387.5 AMD per dollar.
        server.AmdRates["USD"] = 387.5m;
        var client = await LogIn(server);

        // The order the account statement report reads them in, as OpenBankingService asks.
        var account = await client.AccountManager.GetAccount(usd);
        var rows = await client.AccountManager.GetAccountTransactions(usd, true, null, TransactionFilterOption.All, new DateTime(2026, 3, 1), new DateTime(2026, 3, 31));
        // Balances are worked back from the current 20. Adding back the 2.5 paid out after the
        // range gives 22.5 at its end, and taking off the 15 in and adding back the 5 out gives
        // 12.5 at its start.
        var balance = await client.AccountManager.GetAccountBalancesByDate(usd, new DateTime(2026, 3, 1), new DateTime(2026, 3, 31));

        Assert.Equal(("USD", 20m), (account.Currency, account.CurrentBalance));
        // AMD columns are amount × rate: 15 × 387.5 = 5812.5 and 5 × 387.5 = 1937.5. The fee's
        // 13:45 time is dropped from its operation date.
        Assert.Equal(new[] { (0m, 0m, 15m, 5812.5m, new DateTime(2026, 3, 2)), (5m, 1937.5m, 0m, 0m, new DateTime(2026, 3, 20)) },
            rows.Select(r => (r.DebitAmount, r.DebitAmountAMD, r.CreditAmount, r.CreditAmountAMD, r.OperationDate)));
        // 20 now: 12.5 before March's net 7.5 in, 22.5 before April's 2.5 out.
        Assert.Equal((12.5m, 22.5m), (balance.OpeningBalance, balance.ClosingBalance));
    }
}
