/*
 * Describes the goods remains report for the generic DataProvider base. Each DataRow is a stock
 * balance of a good, with optional storage and party details, cost sums, the MinQty to OrderQty
 * columns, image data and the Parent, KeyFieldForTree and Leaf fields. ReferenceValue resolves
 * lookups through attached material and producer cache rows, and ImgStr builds a key from MTID and
 * the unit. Param fixes the required RemDate and switches which sums, units and breakdowns appear.
 */
using QuataVik.SME.Client.Data;

using QuataVik.SME.Client;

using System.ComponentModel.DataAnnotations;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Trade.Common.Models.Caches;

namespace QuataVik.SME.Trade.Client.Data.Reports;

public class GoodsRemainsDataProvider(TradeClient client) : DataProvider<GoodsRemainsDataProvider.DataRow, GoodsRemainsDataProvider.Param>(client)
{
  public override string Name => "GoodsRemains";

  public class DataRow : ExtendableRow
  {
    public int MTID { get; set; }
    /// <summary>
    /// Starts at -1, so a row whose PartyPartID was never set reads -1 rather than 0.
    /// </summary>
    public int PartyPartID { get; set; } = -1;
    public string MTCode { get; set; }
    public string Caption { get; set; }
    public string FullCaption { get; set; }
    public string UnitCode { get; set; }
    public string UnitBrief { get; set; }
    public string Storage { get; set; }
    public string StorageCaption { get; set; }
    public string Group { get; set; }
    public string GroupCaption { get; set; }
    public string GroupCodeCaption { get; set; }
    public string Description { get; set; }
    public decimal Quantity { get; set; }
    public decimal QuantityInTransit { get; set; }
    /// <summary>
    /// Unit costs are nullable, so a row can carry no cost, while the sum columns are plain
    /// decimals that default to 0.
    /// </summary>
    public decimal? Cost { get; set; }
    public decimal CostSumm { get; set; }
    public decimal? CostWithVAT { get; set; }
    public decimal CostSummWithVAT { get; set; }
    public decimal? CurrCost { get; set; }
    public decimal CurrCostSumm { get; set; }
    public string MTExpMethod { get; set; }
    public decimal MinQty { get; set; }
    public decimal DiffQty { get; set; }
    public decimal MaxQty { get; set; }
    public decimal OrderQty { get; set; }
    public string OrderComment { get; set; }
    /// <summary>
    /// Defaults to true, so a row counts as a leaf unless something sets it false.
    /// </summary>
    public bool Leaf { get; set; } = true;
    public DateOnly IncomeDate { get; set; }
    public string PartyPartCaption { get; set; }
    public string PartyPartTaxCode { get; set; }
    public string PartyContractCaption { get; set; }
    public string PartyDocNum { get; set; }
    public string PartyDocType { get; set; }
    public DateOnly? PartyDocUsableDate { get; set; }
    public string PartyDocCountry { get; set; }
    public string PartyDocProducer { get; set; }
    public string PartyDocPropertyType1 { get; set; }
    public string PartyDocPropertyValue1Code { get; set; }
    public string PartyDocPropertyValue1 { get; set; }
    public string PartyDocPropertyType2 { get; set; }
    public string PartyDocPropertyValue2Code { get; set; }
    public string PartyDocPropertyValue2 { get; set; }
    public string PartyContractCode { get; set; }
    public string PartyDocProducerCode { get; set; }
    public string PartyDocCountryCode { get; set; }
    public string PartyProperty1TypeCode { get; set; }
    public string PartyProperty2TypeCode { get; set; }
    public byte[] Image { get; set; }
    public Guid PartyBase { get; set; }
    public int PartyRow { get; set; }
    public bool ImageExists { get; set; }
    /// <summary>
    /// Joins MTID and the trimmed UnitCode with a comma: MTID 42 and UnitCode "kg  " give "42,kg".
    /// UnitCode must be set before this is read, since Trim is called on it.
    /// </summary>
    public string ImgStr => MTID.ToString() + "," + UnitCode.Trim();
    public string Parent { get; set; }
    public string KeyFieldForTree { get; set; }

    public MaterialCacheRow MaterialCacheRow { get; set; }
    public ProducerCacheRow ProducerCacheRow { get; set; }

    /// <summary>
    /// Routes by the prefix of source and ignores name: a source starting with Material goes to
    /// MaterialCacheRow, one starting with Producer to ProducerCacheRow, with the whole source
    /// forwarded. A missing cache row or any other prefix returns null, and source must not be
    /// null.
    /// </summary>
    public override object? ReferenceValue(string name, string source)
    {
      if (source.StartsWith("Material"))
      {
        if (MaterialCacheRow != null) return MaterialCacheRow.GetReferenceValue(source);
      }
      else
      if (source.StartsWith("Producer"))
      {
        if (ProducerCacheRow != null) return ProducerCacheRow.GetReferenceValue(source);
      }

      return null;
    }
  }

  public class Param
  {
    /// <summary>
    /// The only parameter marked Required for DataAnnotations validation; every other filter is a
    /// nullable string or a flag that defaults to false.
    /// </summary>
    [Required]
    public DateOnly RemDate { get; set; }
    public string? Storage { get; set; }
    public string? MTGroup { get; set; }
    public string? MTCode { get; set; }
    public string? PriceListTypes { get; set; }
    public bool ShowByAditionalQntUnits { get; set; }
    public bool ShowSumms { get; set; }
    public bool ShowSummsWithVAT { get; set; }
    public bool ShowCurrSumms { get; set; }
    public bool ShowByDifferentParties { get; set; }
    public bool DetailByStorage { get; set; }
    public string? MinQtys { get; set; }
    public string? SubTotalType { get; set; }
  }
}
