/*
 * Holds one chart point: its series name, X label and value.
 */
namespace QuataVik.SME.Trade.UI.DataView.Reports.Analysis
{
  public class ChartRow
  {
    public string Code { get; set; }
    public string ChartDate { get; set; }
    public decimal Sum { get; set; }
  }
}
