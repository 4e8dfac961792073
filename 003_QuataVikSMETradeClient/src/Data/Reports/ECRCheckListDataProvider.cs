/*
 * Describes the ECR check list report for the generic DataProvider base: each DataRow is one line
 * of a check, carrying the document's header values beside item, price, discount and bonus
 * columns. The row exposes its document identity through GetDocISN, GetDocType and Matched, where
 * GetDocISN and Matched both key on the ISN property. Param holds a non-nullable date range and
 * code filters that default to empty strings.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Client;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Enums;

namespace QuataVik.SME.Trade.Client.Data.Reports;

public class ECRCheckListDataProvider(TradeClient client) : DataProvider<ECRCheckListDataProvider.DataRow, ECRCheckListDataProvider.Param>(client)
{
  public override string Name => "ECRCheckList";

  public class DataRow : ExtendableRow, IMatchedUpdateKey, IRowWithISN
  {
    public Guid ISN { get; set; }
    public DateOnly DocDate { get; set; }
    public string DocNum { get; set; } = string.Empty;
    public string ECRCheckNum { get; set; } = string.Empty;
    public string CurrCode { get; set; } = string.Empty;
    public byte DocState { get; set; }
    public string DocStateCaption { get; set; } = string.Empty;
    public DateTime ChangeDate { get; set; }
    public string DocStorage { get; set; } = string.Empty;
    public bool Canceled { get; set; }
    public string Info { get; set; } = string.Empty;
    public string Comment { get; set; } = string.Empty;
    public string PartCode { get; set; } = string.Empty;
    public string PartName { get; set; } = string.Empty;
    public string PartTaxCode { get; set; } = string.Empty;
    public string EmplCode { get; set; } = string.Empty;
    public string EmplName { get; set; } = string.Empty;
    public string UserName { get; set; } = string.Empty;
    public string DocOwner { get; set; } = string.Empty;
    public string Storage { get; set; } = string.Empty;
    public string RowDescription { get; set; } = string.Empty;
    public string ItemType { get; set; } = string.Empty;
    public string ItemCode { get; set; } = string.Empty;
    public string ItemName { get; set; } = string.Empty;
    public string BarCode { get; set; } = string.Empty;
    public string UnitCode { get; set; } = string.Empty;
    public string UnitBrief { get; set; } = string.Empty;
    public decimal Quantity { get; set; }
    public decimal Price { get; set; }
    public decimal Discount { get; set; }
    public decimal DiscountPrice { get; set; }
    public decimal UsedBonus { get; set; }
    public decimal AccumulatedBonus { get; set; }
    public decimal DiscountSumma { get; set; }
    public decimal Summa { get; set; }
    public string Cashdesk { get; set; } = string.Empty;
    public string CashierShiftNumber { get; set; } = string.Empty;
    public bool VAT { get; set; }

    /// <summary>
    /// Returns ISN, the same Guid that Matched compares against.
    /// </summary>
    public Guid GetDocISN()
    {
      return ISN;
    }
    /// <summary>
    /// Fixed for every row: each line reports the MTBill document type whatever its other values.
    /// </summary>
    public short GetDocType()
    {
      return DocumentTypeSE.MTBill.Value;
    }
    /// <summary>
    /// Unboxes Key straight to Guid, so a null key or a boxed value of any other type throws
    /// instead of returning false; otherwise every row carrying that ISN matches.
    /// </summary>
    public bool Matched(Object Key)
    {
      return (Guid)Key == ISN;
    }
  }

  public class Param
  {
    /// <summary>
    /// Non-nullable, so both bounds always hold a value, default(DateOnly) if never set.
    /// </summary>
    public DateOnly StartDate { get; set; }
    public DateOnly EndDate { get; set; }
    public string CashCode { get; set; } = string.Empty;
    public string PartnerCode { get; set; } = string.Empty;
    public string EmployeeCode { get; set; } = string.Empty;
    public string DocState { get; set; } = string.Empty;
  }
}
