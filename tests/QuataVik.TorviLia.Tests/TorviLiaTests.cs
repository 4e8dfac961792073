using QuataVik.TorviLia;
using Stubs.TorviLiaTerminal;
using Xunit;

namespace QuataVik.TorviLia.Tests;

public class TorviLiaTests
{
    [Fact]
    public void Purchase_is_approved_and_sent_in_coins_of_drams()
    {
        using var terminal = new TerminalStandIn(cardFunds: 100_000);
        using var client = new TorviLia(terminal.Address);

        var response = client.Purchase(123.456m);

        Assert.True(response.result);
        Assert.Equal("sale", response.operation);
        var sent = terminal.Received.Single();
        Assert.Equal(12345, (long)sent["amount"]!);
        Assert.Equal(Constants.amdISONumeric, (int)sent["currency"]!);
        Assert.Equal(100_000 - 12345, terminal.CardFunds);
    }

    [Fact]
    public void Refused_purchase_throws_with_the_terminal_response()
    {
        using var terminal = new TerminalStandIn(cardFunds: 500);
        using var client = new TorviLia(terminal.Address);

        var ex = Assert.Throws<TorviLiaException>(() => client.Purchase(10m));

        Assert.Equal("51", ex.Response.responseCode);
        Assert.StartsWith("51: ", ex.Message);
    }

    [Fact]
    public void Refund_waits_through_a_wait_message_for_the_final_answer()
    {
        using var terminal = new TerminalStandIn(cardFunds: 0) { WaitSeconds = 15 };
        using var client = new TorviLia(terminal.Address);

        var response = client.Refund(2m, "000000000007");

        Assert.Equal("refund", response.operation);
        Assert.Equal(200, terminal.CardFunds);
    }
}
