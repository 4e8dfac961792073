/*
 * Describes the goods cost calculation report for the generic DataProvider base. Each DataRow
 * carries a good's unit cost, quantity and sums in three variants (plain, with VAT, currency).
 * Param selects a document by BaseISN and flags which sum variants to show. Rows are keyed by ISN
 * for both GetDocISN and Matched.
 */
using QuataVik.SME.Client.Data;

using QuataVik.SME.Client;

using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Enums;

namespace QuataVik.SME.Trade.Client.Data.Reports;

public class GoodsCostCalculationDataProvider(TradeClient client) : DataProvider<GoodsCostCalculationDataProvider.DataRow, GoodsCostCalculationDataProvider.Param>(client)
{
  public override string Name => "GoodsCostCalculation";

  public class DataRow : ExtendableRow, IMatchedUpdateKey, IRowWithISN
  {
    public int GoodID { get; set; }
    public string GoodCode { get; set; }
    public string Caption { get; set; }
    public string UnitBrief { get; set; }
    public decimal Cost { get; set; }
    public decimal VATCost { get; set; }
    public decimal CURCost { get; set; }
    public decimal Quantity { get; set; }
    public decimal Summ { get; set; }
    public decimal VATSumm { get; set; }
    public decimal CURSumm { get; set; }
    public bool VAT { get; set; }
    public decimal Total { get; set; }
    public decimal TotalVAT { get; set; }
    public decimal TotalCUR { get; set; }
    public decimal GoodUnitCost { get; set; }
    public decimal GoodUnitCostVAT { get; set; }
    public decimal GoodUnitCostCUR { get; set; }
    public int RowID { get; set; }
    public Guid ISN { get; set; }
    public Guid GetDocISN()
    {
      return ISN;
    }
    /// <summary>
    /// Returns the fixed value -1 for every row instead of a DocumentTypeSE value.
    /// </summary>
    public short GetDocType()
    {
      return -1;
    }
    /// <summary>
    /// Unboxes key directly, so a null or non-Guid key throws rather than returning false.
    /// </summary>
    public bool Matched(Object key)
    {
      return (Guid)key == ISN;
    }
  }

  public class Param
  {
    public Guid BaseISN { get; set; }
    public bool ShowSums { get; set; }
    public bool ShowSumsWithVAT { get; set; }
    public bool ShowCurrSums { get; set; }
  }
}
