/*
 * Defines the documents journal report as two nested shapes for the generic DataProvider base.
 * DataRow extends the shared trade document row with partner, employee, storage, payment,
 * tax-invoice and cash-desk columns, and Param carries the filters. Most string properties start
 * as empty strings, so a column that is never filled reads "" rather than null. The only
 * behaviour, ReferenceValue, routes reference lookups to an attached partner cache row.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Client.Models;
using QuataVik.SME.Client;
using QuataVik.SME.Trade.Common.Models;
using QuataVik.SME.Trade.Common.Models.Caches;
using System.ComponentModel.DataAnnotations;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Common.Models;

namespace QuataVik.SME.Trade.Client.Data.Reports;

/// <summary>
/// Supplies the rows and filter parameters for the documents journal report.
/// </summary>
public class DocumentsJournalDataProvider(TradeClient client) : DataProvider<DocumentsJournalDataProvider.DataRow, DocumentsJournalDataProvider.Param>(client)
{
  public override string Name => "DocumentsJournal";

  public class DataRow : TradeDocumentDataRow, IRowWithISN
  {
    public int PartID { get; set; }
    public string PartCode { get; set; } = "";
    public string PartName { get; set; } = "";
    public string PartTaxCode { get; set; } = "";
    public int EmplID { get; set; }
    public string EmplCode { get; set; } = "";
    public string EmplName { get; set; } = "";
    public string Storage { get; set; } = "";
    public string StorageCaption { get; set; } = "";
    public string Info { get; set; } = "";
    public int CreatedDocsCount { get; set; }
    public string DocOwner { get; set; } = "";
    /// <summary>
    /// Starts at -1, not the int default 0, so a row whose owner id was never assigned reads -1.
    /// </summary>
    public int DocOwnerID { get; set; } = -1;
    public string SerialAndNumber { get; set; } = "";
    public string Serial { get; set; } = "";
    public string Number { get; set; } = "";
    public string TaxExportType { get; set; } = "";
    public string TaxExportCaption { get; set; } = "";
    public bool QRPaymentAccepted { get; set; }
    public string POSPartnerName { get; set; } = "";
    public string POSPartContractName { get; set; } = "";
    public string QRPaymentID { get; set; } = "";
    public decimal SummaVAT { get; set; }
    public decimal SummaWithVAT { get; set; }
    public string POState { get; set; } = "";
    public DateOnly? SubmissionDate { get; set; }
    public DateOnly SupplyDate { get; set; }
    public string SupplierTaxCode { get; set; } = "";
    public string SupplierName { get; set; } = "";
    public string SupplyAddress { get; set; } = "";
    public DateOnly? BaseInvDate { get; set; }
    public DateOnly? InvoiceDate { get; set; }
    public string TaxInvType { get; set; } = "";
    public string BaseInvSeriaAndNumber { get; set; } = "";
    public string InvoiceNumber { get; set; } = "";
    public decimal SummaCash { get; set; }
    public decimal SummaBank { get; set; }
    public decimal SummaPrePay { get; set; }
    public decimal SummaBonus { get; set; }
    public decimal SummaCredit { get; set; }
    public string SpecField { get; set; } = "";
    public string PartnerEMail { get; set; } = "";
    public string Cashdesk { get; set; } = "";
    public string CashdeskCaption { get; set; } = "";
    public string ECRCheckNum { get; set; } = "";
    public string CashierShiftNumber { get; set; } = "";
    public string PrePaymentECRCheckNum { get; set; } = "";
    public bool ExportedToDiscountServer { get; set; }
    public string Link { get; set; } = "";
    public string PaymentMethod { get; set; } = "";
    public Guid TransactionISN { get; set; }
    public byte[] TS { get; set; }
    /// <summary>
    /// Has no initializer, so it stays null until a caller attaches a cache row; ReferenceValue
    /// depends on it being set.
    /// </summary>
    public PartnerCacheRow PartnerCacheRow { get; set; }
    public bool MarkingsExported { get; set; }
    public bool MoveIsDone { get; set; }

    /// <summary>
    /// Ignores name and does not check the prefix of source: every lookup goes to
    /// PartnerCacheRow.GetReferenceValue(source), so any source is answered from partner data.
    /// Returns null while no partner cache row is attached.
    /// </summary>
    public override object? ReferenceValue(string name, string source)
    {
      if (PartnerCacheRow != null) return PartnerCacheRow.GetReferenceValue(source);
      return null;
    }
  }

  public class Param
  {
    /// <summary>
    /// Nullable, so each bound of either date range can be left unset as null; the string filters
    /// below default to empty strings instead.
    /// </summary>
    public DateOnly? StartDate { get; set; }
    public DateOnly? EndDate { get; set; }
    public DateOnly? DelStartDate { get; set; }
    public DateOnly? DelEndDate { get; set; }
    public string DocType { get; set; } = "";
    public string DocNum { get; set; } = "";
    public string CurrCode { get; set; } = "";
    public string EmplCode { get; set; } = "";
    public string PartnerCode { get; set; } = "";
    public string GoodCode { get; set; } = "";
    public string StorageCode { get; set; } = "";
    public string CashCode { get; set; } = "";
    public string ShiftNumber { get; set; } = "";
    public string DocState { get; set; } = "";
    public string Source { get; set; } = "";
    /// <summary>
    /// The only string filter without an initializer, so it is null unless set.
    /// </summary>
    public string ReportType { get; set; }
    /// <summary>
    /// Both Guid filters hold Guid.Empty when not assigned.
    /// </summary>
    public Guid BaseISN { get; set; }
    public bool ShowOutSummsAsNegatives { get; set; }
    public bool ShowPayments { get; set; }
    public string DocOwner { get; set; } = "";
    public Guid DocISN { get; set; }
  }
}
