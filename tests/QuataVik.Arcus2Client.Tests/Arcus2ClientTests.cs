using QuataVik.Arcus2Client;
using Xunit;

namespace QuataVik.Arcus2Client.Tests;

public class Arcus2ClientTests
{
    // The terminal id as the settings give it; the stand-in answers for whichever id it is given.
    private const string ArcusId = "T2001044";

    [Fact]
    public void PurchaseThenRefundGoThroughTheTerminal()
    {
        TerminalResponse paid;
        using (var client = new Arcus2Client(ArcusId))
            paid = client.Purchase(1500.50m);

        Assert.Equal(ArcusId, paid.TerminalId);
        Assert.Matches("^[0-9]{12}$", paid.RRN);

        using var refundClient = new Arcus2Client(ArcusId);
        var refunded = refundClient.Refund(500m, 1500.50m, paid.RRN);
        Assert.Equal(ArcusId, refunded.TerminalId);
        Assert.NotEqual(paid.RRN, refunded.RRN);
    }

    [Fact]
    public void RefusedRefundComesBackAsResponseCode()
    {
        using var client = new Arcus2Client(ArcusId);

        var ex = Assert.ThrowsAny<Arcus2Exception>(() => client.Refund(10m, 10m, "000000000000"));

        Assert.Equal((int)Constants.Arcus2ResponseCode.LostOriginalTransaction, ex.Code);
        Assert.False(ex.IsInternalException);
        Assert.Equal("Arcus2 Error code 914: Original transaction not found", ex.Message);
    }

    [Fact]
    public void FailedVoidOfLastTransactionReadsTheDriversResponseCode()
    {
        using var client = new Arcus2Client(ArcusId);
        client.Purchase(20m);
        client.CancelLastTransaction();

        // The last purchase is already voided, so the code comes from response_code, not the run.
        var ex = Assert.ThrowsAny<Arcus2Exception>(() => client.CancelLastTransaction());
        Assert.Equal(914, ex.Code);
    }
}
