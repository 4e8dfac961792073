/*
 * Signs in to a local bank through Client and reads statements. It covers each path a sign-in can
 * take: plain password, a second factor answered with the bank's challenge, a refused password, a
 * forced password change, and an API too old to use. The bank records every request it receives,
 * so tests can check what the client sent, or that it sent nothing, as well as what came back.
 * Each test gets its own bank, users and transactions, because xUnit builds a new instance of the
 * class per test and calls Dispose afterwards.
 */
using QuataVik.InternetBank.APIClient;
using QuataVik.InternetBank.APIClient.Core;
using QuataVik.OnlineBanking.Common.Enums;
using Stubs.InternetBank;
using Xunit;

namespace QuataVik.InternetBank.APIClient.Tests;

/// <summary>
/// The cash-and-bank screens' job through 025's Client, as InternetBankService builds it for a bank
/// whose base address comes from the settings: sign in, then read an account statement.
/// </summary>
public class InternetBankClientTests : IDisposable
{
    /// <summary>
    /// Handed both to the bank and to each Client, so the two agree on the application's
    /// credentials.
    /// </summary>
    private const string Credentials = "cHRxV9LxhIccDDDrNNL=";
    private const string AccountNo = "2470012345670001";
    private readonly InternetBankStandIn bank = new("8.12.0", Credentials);

    public InternetBankClientTests()
    {
        // Three users share one account: anna needs only a password, otp also needs the one-time
        // code 246810, and expired carries the flag that forces a password change.
        bank.AddUser("anna", new InternetBankStandIn.User("pa55", null, false, AccountNo));
        bank.AddUser("otp", new InternetBankStandIn.User("pa55", "246810", false, AccountNo));
        bank.AddUser("expired", new InternetBankStandIn.User("pa55", null, true, AccountNo));
        // The account gets a credit of 500 and debits of 120.5 and 80, the last falling in the
        // following month.
        bank.AddTransaction(AccountNo, new(new DateTime(2026, 3, 1), 0, 500m, "AMD", "Salary"));
        bank.AddTransaction(AccountNo, new(new DateTime(2026, 3, 15, 13, 45, 0), 120.5m, 0, "AMD", "Rent"));
        bank.AddTransaction(AccountNo, new(new DateTime(2026, 4, 2), 80m, 0, "AMD", "Fuel"));
    }

    public void Dispose() => bank.Dispose();

    /// <summary>
    /// Each test builds its own Client against this bank's base address.
    /// </summary>
    private Client NewClient() => new(bank.BaseAddress, Credentials, "Program", 10000, "en-US");

    [Fact]
    public void LogsInAndFetchesTheDebitsOfAPeriod()
    {
        var client = NewClient();

        var token = client.Login("anna", "pa55");
        // The end of the range carries a time of day. Only debits are asked for, so Salary is
        // dropped, and Fuel lies after the range.
        var rows = client.AccountManager.GetAccountTransactions(AccountNo, new DateTime(2026, 3, 1), new DateTime(2026, 3, 31, 18, 0, 0), TransactionFilterOption.OnlyDebits);

        Assert.False(string.IsNullOrEmpty(token));
        var row = Assert.Single(rows);
        // The expected operation date drops Rent's 13:45 time. The transaction ID is the account
        // number plus 2, Rent's position among the account's transactions.
        Assert.Equal((120.5m, "Rent", new DateTime(2026, 3, 15), $"{AccountNo}-2"), (row.DebitAmount, row.Comment, row.OperationDate, row.TransactionID));
        // Dates travel as yyyy-MM-dd, whatever their time of day.
        var sent = bank.Requests.Last();
        // The last request is the statement call, and it carries the login token as a bearer
        // header.
        Assert.Equal(("2026-03-01", "2026-03-31", "Bearer " + token), (sent.Query["DateFrom"], sent.Query["DateTo"], sent.Headers["Authorization"]));
    }

    [Fact]
    public void BeforeApi4_35_TheStatementIsReadInTheOldModel()
    {
        // A reported API version below 4.35 makes the client read the statement in the old model.
        // The range here spans both months, so all three rows return in the order they were added.
        bank.ApiVersion = "4.31.0";
        var client = NewClient();
        client.Login("anna", "pa55");

        var rows = client.AccountManager.GetAccountTransactions(AccountNo, new DateTime(2026, 3, 1), new DateTime(2026, 4, 30));

        // Only Salary is a credit, so the two debits read as zero credit.
        Assert.Equal(new[] { 500m, 0m, 0m }, rows.Select(r => r.CreditAmount));
        Assert.Equal(new[] { "Salary", "Rent", "Fuel" }, rows.Select(r => r.Comment));
    }

    [Fact]
    public void AWrongPasswordGivesTheBanksErrorCodeAndNoSession()
    {
        var client = NewClient();

        var ex = Assert.Throws<BadRequestException>(() => client.Login("anna", "wrong"));

        // The bank's refusal maps to the InvalidUsernameOrPassword code with its message, and the
        // client stays signed out.
        Assert.Equal(ErrorCode.InvalidUsernameOrPassword, ex.ErrorCode);
        Assert.Equal("The user name or password is incorrect.", ex.Message);
        Assert.False(client.IsAuthenticated);
    }

    [Fact]
    public void ASecondFactorIsAskedWithAChallengeAndAnsweredOnTheNextLogin()
    {
        var client = NewClient();

        // The first attempt for otp is refused with a description and an eight-character
        // challenge.
        var ex = Assert.Throws<SecureAuthenticationRequiredException>(() => client.Login("otp", "pa55"));
        Assert.Equal("Enter the one-time code", ex.Description);
        Assert.Equal(8, ex.Challenge.Length);

        // The second attempt repeats the password and sends that challenge back with the user's
        // code, after which the statement read succeeds.
        client.Login("otp", "pa55", ex.Challenge, "246810");
        Assert.NotEmpty(client.AccountManager.GetAccountTransactions(AccountNo));
    }

    [Fact]
    public void AUserWhoMustChangeThePasswordIsStopped()
    {
        var ex = Assert.Throws<BadRequestException>(() => NewClient().Login("expired", "pa55"));

        Assert.Equal(ErrorCode.MustChangePassword, ex.ErrorCode);
    }

    [Theory]
    [InlineData("4.12.0")]
    [InlineData(null)] // no version route: read as 0.0.0
    public void AnOutdatedApiIsRefusedBeforeCredentialsAreSent(string apiVersion)
    {
        // A null version makes the bank offer no version route at all.
        bank.ApiVersion = apiVersion;
        var client = NewClient();

        // Login checks the version before asking for a token, so no request reaches the token
        // path.
        var ex = Assert.Throws<ApiVersionException>(() => client.Login("anna", "pa55"));

        Assert.DoesNotContain(bank.Requests, r => r.Path == "token");
        // CheckServiceAccess fails only when the version route is absent; an old but readable
        // version still counts as reachable.
        Assert.Equal(apiVersion == null, !client.CheckServiceAccess());
    }

    [Theory]
    [InlineData("8.12.0", SystemType.InternetBankingMobile)]
    [InlineData("8.10.0", SystemType.Desktop)]
    public void OnApisBefore8_11TheClientIsSentAsDesktop(string apiVersion, SystemType expected)
    {
        bank.ApiVersion = apiVersion;
        var client = NewClient();

        client.Login("anna", "pa55");

        // The system type travels in the identity request's X-System header as its integer value,
        // and switches to Desktop below API 8.11.
        Assert.Equal(((int)expected).ToString(), bank.Requests.Single(r => r.Path == "identity").Headers["X-System"]);
    }

    [Fact]
    public void AnAuthorizedRouteWithoutLoginFailsBeforeReachingTheBank()
    {
        var client = NewClient();

        // Without a session the client refuses on its own, so no accounts request reaches the
        // bank.
        Assert.Throws<UnauthorizedException>(() => client.AccountManager.GetAccountTransactions(AccountNo));

        Assert.DoesNotContain(bank.Requests, r => r.Path.StartsWith("accounts"));
    }

    [Fact]
    public void ErrorBodiesBecomeTypedExceptions()
    {
        var client = NewClient();
        client.Login("anna", "pa55");

        // The bank's error message passes through as the exception Message.
        var notFound = Assert.Throws<NotFoundException>(() => client.AccountManager.GetAccountTransactions("2470099999990001"));
        Assert.Equal("Account 2470099999990001 not found", notFound.Message);

        // A range whose start lies after its end is rejected with a single field error on
        // DateFrom.
        var invalid = Assert.Throws<ApiValidationException>(() => client.AccountManager.GetAccountTransactions(AccountNo, new DateTime(2026, 4, 1), new DateTime(2026, 3, 1)));
        Assert.Equal("DateFrom", Assert.Single(invalid.Error.FieldErrors).Field);
    }

    [Fact]
    public void TheStatementReportOfADollarAccountGetsItsDetailsAMDAmountsAndBalances()
    {
        const string usdAccount = "2470012345670002";
        bank.AddUser("dollars", new InternetBankStandIn.User("pa55", null, false, usdAccount));
        bank.AddAccount(usdAccount, new InternetBankStandIn.Account("USD", 300m, "Dollars"));
        bank.AddTransaction(usdAccount, new(new DateTime(2026, 3, 2), 0, 200m, "USD", "Invoice"));
        bank.AddTransaction(usdAccount, new(new DateTime(2026, 3, 20), 50m, 0, "USD", "Fee"));
        bank.AddTransaction(usdAccount, new(new DateTime(2026, 4, 5), 25m, 0, "USD", "Fee"));
        // A rate of 387.5 AMD per dollar, used for the AMD columns below.
        bank.AmdRates["USD"] = 387.5m;
        var client = NewClient();
        client.Login("dollars", "pa55");

        // The order the account statement report reads them in.
        var details = client.AccountManager.GetAccountDeatils(usdAccount);
        var rows = client.AccountManager.GetAccountTransactions(usdAccount, new DateTime(2026, 3, 1), new DateTime(2026, 3, 31));
        // Balances are worked back from the current 300. Adding back the later 25 fee gives 325 at
        // the range's end, and taking off the 200 in and adding back the 50 out gives 175 at its
        // start.
        var balances = client.AccountManager.GetAccountBalances(usdAccount, new DateTime(2026, 3, 1), new DateTime(2026, 3, 31));

        Assert.Equal(("USD", 300m), (details.Currency, details.Balance));
        // AMD columns are amount × rate: 200 × 387.5 = 77500 and 50 × 387.5 = 19375. The later fee
        // lies outside the range.
        Assert.Equal(new[] { (0m, 0m, 200m, 77500m), (50m, 19375m, 0m, 0m) }, rows.Select(r => (r.DebitAmount, r.DebitAmountAMD, r.CreditAmount, r.CreditAmountAMD)));
        // 300 now: 175 before March's net 125 in, 325 before April's 25 out.
        Assert.Equal((175m, 325m), (balances.OpeningBalance, balances.ClosingBalance));
    }
}
