/*
 * Holds the RRN and terminal id read back after a purchase or refund.
 */
namespace QuataVik.Arcus2Client;

public class TerminalResponse
{
    public TerminalResponse(string rrn, string terminalId)
    {
        RRN = rrn;
        TerminalId = terminalId;
    }

    public TerminalResponse()
    {
    }

    public string RRN { get; set; }

    public string TerminalId { get; set; }
}
