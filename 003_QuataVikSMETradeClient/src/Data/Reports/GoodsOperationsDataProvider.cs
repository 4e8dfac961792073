/*
 * Describes the goods operations report for the generic DataProvider base. Each DataRow is one
 * movement of a good in a document, with cost, sale price and VAT variants, paired columns
 * suffixed Db and Cr, and a block of party fields for the stock party involved. The row's document
 * is identified by Base and DocType rather than by an ISN property. ReferenceValue resolves
 * lookups through two attached caches, material and producer. Param chooses dates, storage, group,
 * good and document types plus display switches.
 */
using QuataVik.SME.Client.Data;

using QuataVik.SME.Client.Models;

using QuataVik.SME.Client;

using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Enums;

namespace QuataVik.SME.Trade.Client.Data.Reports;

public class GoodsOperationsDataProvider(TradeClient client) : DataProvider<GoodsOperationsDataProvider.DataRow, GoodsOperationsDataProvider.Param>(client)
{
  public override string Name => "GoodsOperations";

  public class DataRow : ExtendableRow, IMatchedUpdateKey, IRowWithISN
  {
    public DateOnly OpDate { get; set; }
    /// <summary>
    /// The null! initializers only silence nullable warnings; each property still holds null until
    /// data is assigned.
    /// </summary>
    public string DocNum { get; set; } = null!;
    public Guid Base { get; set; }
    public short DocType { get; set; }
    public string DocTypeCaption { get; set; } = null!;
    public int DocPartID { get; set; }
    public int GoodId { get; set; }
    public string GoodCode { get; set; } = null!;
    public string Caption { get; set; } = null!;
    public string Storage { get; set; } = null!;
    public string StorageCaption { get; set; } = null!;
    public string Unit { get; set; } = null!;
    public string UnitBrief { get; set; } = null!;
    public int PartIDCorrObject { get; set; }
    public string CorrObjectCode { get; set; } = null!;
    public string CorrObjectCaption { get; set; } = null!;
    public string CorrObjectTaxCode { get; set; } = null!;
    public string StorageCorrCode { get; set; } = null!;
    public string StorageCorrCaption { get; set; } = null!;
    public decimal Quantity { get; set; }
    public decimal Cost { get; set; }
    public decimal CostSumm { get; set; }
    public decimal CostWithVat { get; set; }
    public decimal CostSummWithVat { get; set; }
    public decimal VATSumm { get; set; }
    public decimal CurrCost { get; set; }
    public decimal CurrCostSumm { get; set; }
    public decimal SalePrice { get; set; }
    public decimal SaleSumm { get; set; }
    public decimal VATSalePrice { get; set; }
    public decimal VATSaleSumm { get; set; }
    public decimal SaleVATSumm { get; set; }
    public decimal SaleCurPrice { get; set; }
    public decimal SaleCurSumm { get; set; }
    public string Comment { get; set; } = null!;
    public string Group { get; set; } = null!;
    public string GroupCaption { get; set; } = null!;
    public string GroupCodeCaption { get; set; } = null!;
    public string Body { get; set; } = null!;
    public DateOnly IncomeDate { get; set; }
    /// <summary>
    /// Starts at -1, not 0, so a row whose PartyPartID was never set reads -1.
    /// </summary>
    public int PartyPartID { get; set; } = -1;
    public string PartyPartCaption { get; set; } = null!;
    public string PartyPartTaxCode { get; set; } = null!;
    public string PartyContractCaption { get; set; } = null!;
    public string PartyDocNum { get; set; } = null!;
    public string PartyDocType { get; set; } = null!;
    public DateOnly? PartyDocUsableDate { get; set; }
    public string PartyDocCountry { get; set; } = null!;
    public string PartyDocProducer { get; set; } = null!;
    public string PartyDocPropertyType1 { get; set; } = null!;
    public string PartyDocPropertyValue1Code { get; set; } = null!;
    public string PartyDocPropertyValue1 { get; set; } = null!;
    public string PartyDocPropertyType2 { get; set; } = null!;
    public string PartyDocPropertyValue2Code { get; set; } = null!;
    public string PartyDocPropertyValue2 { get; set; } = null!;
    public string RowDescription { get; set; } = null!;
    public string PartyContractCode { get; set; } = null!;
    public string PartyDocProducerCode { get; set; } = null!;
    public string PartyDocCountryCode { get; set; } = null!;
    public string PartyProperty1TypeCode { get; set; } = null!;
    public string PartyProperty2TypeCode { get; set; } = null!;
    public Guid PartyBase { get; set; }
    public int PartyRow { get; set; }
    /// <summary>
    /// Quantity and the cost sums repeat here with Db and Cr suffixes, giving two separate columns
    /// per value beside the undivided ones above.
    /// </summary>
    public decimal QuantityDb { get; set; }
    public decimal CostSummDb { get; set; }
    public decimal CostSummWithVATDb { get; set; }
    public decimal CurrCostSummDb { get; set; }
    public decimal QuantityCr { get; set; }
    public decimal CostSummCr { get; set; }
    public decimal CostSummWithVATCr { get; set; }
    public decimal CurrCostSummCr { get; set; }

    /// <summary>
    /// Neither cache row is initialised; each stays null until attached, and ReferenceValue returns
    /// null for its prefix while it is missing.
    /// </summary>
    public MaterialCacheRow MaterialCacheRow { get; set; }
    public ProducerCacheRow ProducerCacheRow { get; set; }

    /// <summary>
    /// Picks a cache by the prefix of source and ignores name: a source such as "MaterialGroup"
    /// goes to MaterialCacheRow, "ProducerCountry" to ProducerCacheRow, and any other prefix
    /// returns null. The whole source string, prefix included, is forwarded. source must not be
    /// null, since StartsWith is called on it directly.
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

    /// <summary>
    /// Uses Base as the row's document ISN; Matched compares against the same field.
    /// </summary>
    public Guid GetDocISN()
    {
      return Base;
    }
    /// <summary>
    /// Unlike the fixed-type rows of other reports, returns the row's own DocType value.
    /// </summary>
    public short GetDocType()
    {
      return DocType;
    }
    /// <summary>
    /// Unboxes key to Guid, so a null or non-Guid key throws; every row whose Base equals the key
    /// matches.
    /// </summary>
    public bool Matched(Object key)
    {
      return (Guid)key == Base;
    }
  }

  public class Param
  {
    /// <summary>
    /// Nullable, so either bound may be left unset.
    /// </summary>
    public DateOnly? StartDate { get; set; }
    public DateOnly? EndDate { get; set; }
    public string Storage { get; set; }
    public string GoodGroup { get; set; }
    public string GoodCode { get; set; }
    public string DocTypes { get; set; }
    public bool ShowAltUnit { get; set; }
    public bool ShowSumms { get; set; }
    public bool ShowSummsWithVAT { get; set; }
    public bool ShowCurrSumms { get; set; }
    public bool ShowSalePrice { get; set; }
    public bool ShowParties { get; set; }
    /// <summary>
    /// Holds Guid.Empty when not assigned.
    /// </summary>
    public Guid DocISN { get; set; }
    public bool ForByPartiesJournal { get; set; }
  }
}
