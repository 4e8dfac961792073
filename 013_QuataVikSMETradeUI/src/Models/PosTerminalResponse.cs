/*
 * Pairs two strings, RRN and TerminalId, each starting empty. The two-argument constructor
 * replaces both, even with null.
 */
namespace QuataVik.SME.Trade.UI.Models
{
  public class PosTerminalResponse
  {
    public string RRN { get; set; } = "";
    public string TerminalId { get; set; } = "";

    public PosTerminalResponse(string rrn, string terminalId)
    {
      RRN = rrn;
      TerminalId = terminalId;
    }

    public PosTerminalResponse()
    {
    }
  }
}
