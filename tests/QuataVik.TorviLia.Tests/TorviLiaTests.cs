/*
 * Exercises the TorviLia client against a stub terminal. The terminal holds a card balance,
 * records each request it receives, and answers purchases, refunds, voids and settlement. Each
 * test builds a fresh terminal and a client on that terminal's address, so balances and sale
 * history never carry from one test to another. Assertions check both the client's responses and
 * the terminal's balance afterwards.
 */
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
        // 123.456 drams is sent as 12345, an amount in hundredths; the expected value shows that
        // the third decimal is dropped, not rounded up.
        Assert.Equal(12345, (long)sent["amount"]!);
        Assert.Equal(Constants.amdISONumeric, (int)sent["currency"]!);
        Assert.Equal(100_000 - 12345, terminal.CardFunds);
    }

    [Fact]
    public void Refused_purchase_throws_with_the_terminal_response()
    {
        using var terminal = new TerminalStandIn(cardFunds: 500);
        using var client = new TorviLia(terminal.Address);

        // 10 drams is 1000 hundredths, which is more than the 500 on the card, so the terminal
        // refuses with code 51 and the client throws with that response attached.
        var ex = Assert.Throws<TorviLiaException>(() => client.Purchase(10m));

        Assert.Equal("51", ex.Response.responseCode);
        Assert.StartsWith("51: ", ex.Message);
    }

    [Fact]
    public void Refund_waits_through_a_wait_message_for_the_final_answer()
    {
        using var terminal = new TerminalStandIn(cardFunds: 1000);
        using var client = new TorviLia(terminal.Address);
        var sale = client.Purchase(5m);
        // Makes the terminal send a wait message before it answers; the refund must still return
        // the final response and not the wait.
        terminal.WaitSeconds = 15;

        var response = client.Refund(2m, sale.rrn!);

        Assert.Equal("refund", response.operation);
        // The card ends at 700: it starts at 1000, loses 500 to the sale and gets 200 back from
        // the refund.
        Assert.Equal(700, terminal.CardFunds);
    }

    [Fact]
    public void Refund_of_an_unknown_sale_or_above_what_is_left_of_it_is_refused()
    {
        using var terminal = new TerminalStandIn(cardFunds: 10_000);
        using var client = new TorviLia(terminal.Address);
        var sale = client.Purchase(10m);
        client.Refund(4m, sale.rrn!);

        // After 4 of the 10 drams are refunded, 6.00 remain, so a 6.01 refund is refused with 13,
        // while an RRN that matches no sale gets 25.
        Assert.Equal("13", Assert.Throws<TorviLiaException>(() => client.Refund(6.01m, sale.rrn!)).Response.responseCode);
        Assert.Equal("25", Assert.Throws<TorviLiaException>(() => client.Refund(1m, "999999999999")).Response.responseCode);
        Assert.Equal(10_000 - 600, terminal.CardFunds);
    }

    [Fact]
    public void A_sale_is_voided_once_and_the_settlement_totals_what_stays()
    {
        using var terminal = new TerminalStandIn(cardFunds: 10_000);
        using var client = new TorviLia(terminal.Address);
        var voided = client.Purchase(30m);

        var response = client.CancelLastOperation(voided.CRN);

        Assert.Equal(3000, response.amount);
        // A second void of the same CRN is refused with 12.
        Assert.Equal("12", Assert.Throws<TorviLiaException>(() => client.CancelLastOperation(voided.CRN)).Response.responseCode);
        client.Purchase(12.5m);
        var settlement = client.Settlement();
        // The 30 dram sale was voided, so only the 12.50 sale counts: 1250 hundredths, and one
        // sale on the receipt.
        Assert.Equal(1250, settlement.amount);
        Assert.Contains("Sales: 1 12.50", settlement.merchantReceipt);
        Assert.Equal(10_000 - 1250, terminal.CardFunds);
    }
}
