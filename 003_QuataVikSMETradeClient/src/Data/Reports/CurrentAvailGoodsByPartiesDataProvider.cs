/*
 * Describes one report, keyed by the name "CurrentAvailGoodsByParties", as two nested shapes
 * handed to the generic DataProvider base: DataRow for each result line and Param for its filters.
 * The TradeClient passes straight through the primary constructor. Neither type has logic; both
 * hold only settable properties.
 */
using QuataVik.SME.Client.Data;

using QuataVik.SME.Client.Models;

using QuataVik.SME.Client;

namespace QuataVik.SME.Trade.Client.Data.Reports;

public class CurrentAvailGoodsByPartiesDataProvider(TradeClient client) : DataProvider<CurrentAvailGoodsByPartiesDataProvider.DataRow, CurrentAvailGoodsByPartiesDataProvider.Param>(client)
{
  public override string Name => "CurrentAvailGoodsByParties";

  public class DataRow : ExtendableRow
  {
    public decimal Qty { get; set; }
    public DateOnly IncomeDate { get; set; }
    public decimal Cost { get; set; }
    public decimal Summa { get; set; }
    public string Storage { get; set; }
    public string Comment { get; set; }
    /// <summary>
    /// Nullable, unlike IncomeDate, so a row may carry no useable date at all.
    /// </summary>
    public DateOnly? UseableDate { get; set; }
    public string PartnerCode { get; set; }
    public string PartnerCaption { get; set; }
    public string Contract { get; set; }
    public string Country { get; set; }
    public string Producer { get; set; }
    public string Property1 { get; set; }
    public string Property2 { get; set; }
  }

  public class Param
  {
    public string Storage { get; set; }
    public int MTID { get; set; }
    public int SupplierID { get; set; }
  }
}
