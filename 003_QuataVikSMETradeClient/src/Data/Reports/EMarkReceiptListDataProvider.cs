/*
 * Describes the e-mark receipt list report for the generic DataProvider base: DataRow holds one
 * receipt document line, with header fields repeated beside item and quantity columns, and Param
 * filters by date range, item code and state. Rows identify their document through ISN, and
 * GetDocType always reports EMarkReceipt.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Client;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.Client.Data.Reports;

public class EMarkReceiptListDataProvider(TradeClient client) : DataProvider<EMarkReceiptListDataProvider.DataRow, EMarkReceiptListDataProvider.Param>(client)
{
  public override string Name => "EMarkReceiptList";

  public class DataRow : ExtendableRow, IMatchedUpdateKey, IRowWithISN
  {
    public Guid ISN { get; set; }
    public DateOnly DocDate { get; set; }
    public string DocNum { get; set; }
    public string EMarkReceiptNumber { get; set; }
    public string Storage { get; set; }
    public string StorageName { get; set; }
    public byte DocState { get; set; }
    public string DocStateName { get; set; }
    public string Comment { get; set; }
    public string UserName { get; set; }
    public DateTime ChangeDate { get; set; }
    public string DocOwner { get; set; }
    public string ItemCode { get; set; }
    public string ItemName { get; set; }
    public string UnitCode { get; set; }
    public string UnitBrief { get; set; }
    public decimal Quantity { get; set; }
    public Guid GetDocISN()
    {
      return ISN;
    }
    public short GetDocType()
    {
      return DocumentTypeSE.EMarkReceipt.Value;
    }
    /// <summary>
    /// Unboxes key to Guid, so a null or non-Guid key throws; otherwise it is true for every row
    /// with that ISN.
    /// </summary>
    public bool Matched(Object key)
    {
      return (Guid)key == ISN;
    }
  }

  public class Param
  {
    public DateOnly StartDate { get; set; }
    public DateOnly EndDate { get; set; }
    /// <summary>
    /// Nullable strings, so an unused filter can stay null rather than empty.
    /// </summary>
    public string? MTCode { get; set; }
    public string? DocState { get; set; }
  }
}
