using IBClient = QuataVik.InternetBank.APIClient.Client;
using QuataVik.SME.Core.UI.InternetBank;
using QuataVik.SME.Core.UI.Services;
using Stubs.InternetBank;
using Xunit;

namespace QuataVik.SME.Core.UI.Tests;

/// <summary>
/// The internet-bank login as the login dialog runs it through InternetBankService, against the
/// bank stand-in.
/// </summary>
public class InternetBankServiceTests
{
    [Fact]
    public void TheSecondStepOfATwoStepLoginWithTheRightCodeSignsIn()
    {
        const string credentials = "cHJvZ3JhbTpzZWNyZXQ=";
        using var bank = new InternetBankStandIn("8.12.0", credentials);
        bank.AddUser("otp", new InternetBankStandIn.User("pa55", "246810", false, "7770012345670001"));
        var service = new InternetBankService();
        // The client GetApiClient builds for a demo bank from the address in the settings.
        service.BanksClients["777"] = new IBClient(bank.BaseAddress, credentials, "Trade", 10000, "en-US");
        // The dialog keeps one request and fills in the security key it shows after the first step.
        var request = new InternetBankLoginRequest { BankCode = "777", User = "otp", Password = "pa55", SecurityKey = "" };

        var first = service.Login(request);
        request.SecurityKey = "246810";
        var second = service.Login(request);

        Assert.Equal((InternetBankResponseTypes.SecureAuthenticationRequired, "Enter the one-time code"), (first.ResponseType, first.Message));
        Assert.Equal(InternetBankResponseTypes.Succeeded, second.ResponseType);
        Assert.Equal(second.Token, service.BanksTokens["777"]);
    }
}
