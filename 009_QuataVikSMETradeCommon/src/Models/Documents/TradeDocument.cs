/*
 * Base for trade documents, extending Document with currency, sums, storage, invoice, cash desk
 * and owner fields. ID members start at -1, and PartnerContractGroup and ExchangeRate are created
 * for each instance, so neither is null on a new document; Guid members start as Guid.Empty.
 */
using QuataVik.SME.Common.CustomTypes;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Trade.Common.CustomTypes;

namespace QuataVik.SME.Trade.Common.Models.Documents;

public class TradeDocument : QuataVik.SME.Common.Models.Documents.Document
{
    /// <summary>
    /// Nullable flags, so null means not set, distinct from false.
    /// </summary>
    public bool? ChangingActualnessDate { get; set; }
    public bool? MakeAccTransaction { get; set; }
    public bool? MakeGoodsTransaction { get; set; }
    public string CurrCode { get; set; }
    public decimal? Summ { get; set; }
    public string Storage { get; set; }
    public string Info { get; set; }
    public Guid BaseISN { get; set; }
    public int DocOrderNum { get; set; }
    public string ExportedType { get; set; }
    public string InvoiceNumber { get; set; }
    public DateOnly? InvoiceDate { get; set; }
    public decimal? SummNCC { get; set; }
    public string VATType { get; set; }
    public string CashDesk { get; set; }
    public string CashierShiftNumber { get; set; }
    public string SpecField { get; set; }
    public DateOnly? OldDocDate { get; set; }
    public string Owner { get; set; }
    public int? OwnerID { get; set; }
    public int? OldOwnerID { get; set; }
    public Guid TransactionISN { get; set; }
    public bool? IsRegenerateTransactionsRequired { get; set; }
    public bool? DocWithWrongCost { get; set; }
    /// <summary>
    /// -1 rather than zero is the unset start for PartnerID, CrPartnerID, MTID and EmplID.
    /// </summary>
    public int PartnerID { get; set; } = -1;
    public int CrPartnerID { get; set; } = -1;
    public PartnerContractGroup PartnerContractGroup { get; set; } = new();
    public ExchangeRate ExchangeRate { get; set; } = new();
    public int MTID { get; set; } = -1;
    public int EmplID { get; set; } = -1;
}
