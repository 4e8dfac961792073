/*
 * Declares the report data providers of the trade client. Each pairs a DataProvider base with two
 * nested types: a DataRow that holds one result row and a Param that holds the request inputs.
 * Each concrete provider also returns a Name string. Where several reports share one row layout
 * (ABC analysis, cash/bank operations, remains, turnover and the document journals), an abstract
 * class holds the nested types and thin subclasses differ only in the Name they return. Apart from
 * the DocsLog row's key methods, the classes only store properties, and a property initialised
 * with null! still holds null at runtime until it is assigned.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Models;

namespace QuataVik.SME.Trade.Client.Data.Reports
{
    /// <summary>
    /// Shares every row and parameter shape with GoodsABCAnalysisDataProvider; only the Name string
    /// tells the two apart.
    /// </summary>
    public class PartnersABCAnalysisDataProvider : ABCAnalysisDataProvider
    {
        public PartnersABCAnalysisDataProvider(TradeClient client) : base(client) { }
        public override string Name => "PartnersABCAnalysis";
    }

    public class GoodsABCAnalysisDataProvider : ABCAnalysisDataProvider
    {
        public GoodsABCAnalysisDataProvider(TradeClient client) : base(client) { }
        public override string Name => "GoodsABCAnalysis";
    }

    /// <summary>
    /// Supplies no Name, so only the two concrete subclasses above carry one; the generic arguments
    /// bind both of them to the nested DataRow and Param below.
    /// </summary>
    public abstract class ABCAnalysisDataProvider : DataProvider<ABCAnalysisDataProvider.DataRow, ABCAnalysisDataProvider.Param>
    {
        public ABCAnalysisDataProvider(TradeClient client) : base(client) { }
        /// <summary>
        /// One line of the ABC result; nothing in the client computes these values, they are only
        /// held here.
        /// </summary>
        public class DataRow : ExtendableRow
        {
            public string Code { get; set; } = null!;
            public string Name { get; set; } = null!;
            public string QntUnitBrief { get; set; } = null!;
            public decimal ConsumptionValue { get; set; }
            /// <summary>
            /// Percentage and CumulativePercentage are nullable, so a row can carry a
            /// ConsumptionValue with no percentages attached, while ConsumptionValue itself
            /// defaults to 0.
            /// </summary>
            public decimal? Percentage { get; set; }
            public decimal? CumulativePercentage { get; set; }
            public string ABCCategory { get; set; } = null!;
            public string ForPie { get; set; } = null!;
        }

        /// <summary>
        /// Both ABC subclasses send this same shape, so a change here affects the partners and the
        /// goods report alike.
        /// </summary>
        public class Param
        {
            public DateOnly StartDate { get; set; }
            public DateOnly EndDate { get; set; }
            public string Storage { get; set; } = null!;
            public string Group { get; set; } = null!;
            /// <summary>
            /// CategorizationCriteria and SummaType are bare numbers whose meaning is set outside
            /// this class; no enum or check limits them here.
            /// </summary>
            public int CategorizationCriteria { get; set; }
            public byte SummaType { get; set; }
            /// <summary>
            /// PercentA and PercentB are stored as given, with no check on their range or on their
            /// order relative to each other.
            /// </summary>
            public decimal PercentA { get; set; }
            public decimal PercentB { get; set; }
            /// <summary>
            /// This flag is independent of which subclass is used; nothing here forces it to true
            /// for the partners provider or false for the goods one.
            /// </summary>
            public bool AnalyzeByPartners { get; set; }
        }
    }

    /// <summary>
    /// A ranked-items report; each row identifies an item by ItemID and ItemCode and carries its
    /// Summ and a display Caption.
    /// </summary>
    public class BestSellersDataProvider : DataProvider<BestSellersDataProvider.DataRow, BestSellersDataProvider.Param>
    {
        public BestSellersDataProvider(TradeClient client) : base(client) { }
        public override string Name => "BestSellers";
        public class DataRow : ExtendableRow
        {
            public int ItemID { get; set; }
            public string ItemCode { get; set; } = null!;
            public decimal Summ { get; set; }
            public string Caption { get; set; } = null!;
        }

        public class Param
        {
            public DateOnly StartDate { get; set; }
            public DateOnly EndDate { get; set; }
            public byte CompareMode { get; set; }
            /// <summary>
            /// TopsCount is a plain int with no lower bound here, so zero or a negative value
            /// passes through unchanged.
            /// </summary>
            public int TopsCount { get; set; }
            public byte SalesSumType { get; set; }
            public string ItemGroup { get; set; } = null!;
        }
    }

    /// <summary>
    /// Period-based report; each row pairs a PeriodStartDate with a caption and a cash and a bank
    /// balance.
    /// </summary>
    public class CashBankDataProvider : DataProvider<CashBankDataProvider.DataRow, CashBankDataProvider.Param>
    {
        public CashBankDataProvider(TradeClient client) : base(client) { }
        public override string Name => "CashBank";
        public class DataRow : ExtendableRow
        {
            /// <summary>
            /// The date and the caption describe the same period: the date can be used for
            /// ordering, the caption for display.
            /// </summary>
            public DateOnly PeriodStartDate { get; set; }
            public string PeriodCaption { get; set; } = null!;
            public decimal CashRem { get; set; }
            public decimal BankRem { get; set; }
        }

        public class Param
        {
            public DateOnly StartDate { get; set; }
            public DateOnly EndDate { get; set; }
            /// <summary>
            /// The same PeriodMode short appears in DebitorsCreditors and Sales, so the three
            /// period reports take the same kind of grouping value.
            /// </summary>
            public short PeriodMode { get; set; }
        }
    }

    /// <summary>
    /// Same period layout as CashBank, with debit and credit balances in place of cash and bank.
    /// </summary>
    public class DebitorsCreditorsDataProvider : DataProvider<DebitorsCreditorsDataProvider.DataRow, DebitorsCreditorsDataProvider.Param>
    {
        public DebitorsCreditorsDataProvider(TradeClient client) : base(client) { }
        public override string Name => "DebitorsCreditors";
        public class DataRow : ExtendableRow
        {
            public DateOnly PeriodStartDate { get; set; }
            /// <summary>
            /// Starts as an empty string, unlike the null! captions of CashBank and Sales, so a row
            /// built without a caption reads as "" here rather than null.
            /// </summary>
            public string PeriodCaption { get; set; } = string.Empty;
            public decimal DbRem { get; set; }
            public decimal CrRem { get; set; }
        }

        public class Param
        {
            public DateOnly StartDate { get; set; }
            public DateOnly EndDate { get; set; }
            public short PeriodMode { get; set; }
        }
    }

    /// <summary>
    /// Period sales report carrying cost, income and profit for each period.
    /// </summary>
    public class SalesDataProvider : DataProvider<SalesDataProvider.DataRow, SalesDataProvider.Param>
    {
        public SalesDataProvider(TradeClient client) : base(client) { }
        public override string Name => "Sales";
        public class DataRow : ExtendableRow
        {
            public DateOnly PeriodStartDate { get; set; }
            public string PeriodCaption { get; set; } = null!;
            /// <summary>
            /// Cost, Income and Profit are three separate stored values; no property here derives
            /// Profit from the other two.
            /// </summary>
            public decimal Cost { get; set; }
            public decimal Income { get; set; }
            public decimal Profit { get; set; }
        }

        public class Param
        {
            public DateOnly StartDate { get; set; }
            public DateOnly EndDate { get; set; }
            public short PeriodMode { get; set; }
            public string ItemType { get; set; } = null!;
            /// <summary>
            /// SalesSumType is a short here but a byte in BestSellers.Param, so copying a value
            /// from this class into that one needs an explicit cast.
            /// </summary>
            public short SalesSumType { get; set; }
            public string ItemGroup { get; set; } = null!;
            public string Storage { get; set; } = null!;
        }
    }

    /// <summary>
    /// Lists ECR check documents, each identified by its ISN Guid, with the cash register code,
    /// caption and amount.
    /// </summary>
    public class BaseECRCheckDocumentsDataProvider : DataProvider<BaseECRCheckDocumentsDataProvider.DataRow, BaseECRCheckDocumentsDataProvider.Param>
    {
        public BaseECRCheckDocumentsDataProvider(TradeClient client) : base(client) { }
        public override string Name => "BaseECRCheckDocuments";
        public class DataRow : ExtendableRow
        {
            public Guid ISN { get; set; }
            public DateOnly DocDate { get; set; }
            public string DocNum { get; set; } = null!;
            public string ECRCheckNum { get; set; } = null!;
            public string CashCode { get; set; } = null!;
            public string CashCaption { get; set; } = null!;
            public decimal Amount { get; set; }
        }

        public class Param
        {
            /// <summary>
            /// EcrCheckNum is the only nullable filter in this Param; it sits alongside a required
            /// EndDate and DocType.
            /// </summary>
            public string? EcrCheckNum { get; set; }
            public DateOnly EndDate { get; set; }
            public string DocType { get; set; } = null!;
        }
    }

    /// <summary>
    /// Shares the operations row and parameter shapes with BankOperationsDataProvider; only the
    /// Name differs.
    /// </summary>
    public class CashOperationsDataProvider : CashBankOperationsDataProvider
    {
        public CashOperationsDataProvider(TradeClient client) : base(client) { }
        public override string Name => "CashOperations";
    }

    public class BankOperationsDataProvider : CashBankOperationsDataProvider
    {
        public BankOperationsDataProvider(TradeClient client) : base(client) { }
        public override string Name => "BankOperations";
    }
    /// <summary>
    /// DataRow here derives from TradeOperationDataRow rather than ExtendableRow, unlike the other
    /// rows in this file, so it inherits whatever members that base adds.
    /// </summary>
    public abstract class CashBankOperationsDataProvider : DataProvider<CashBankOperationsDataProvider.DataRow, CashBankOperationsDataProvider.Param>
    {
        public CashBankOperationsDataProvider(TradeClient client) : base(client) { }
        public class DataRow : TradeOperationDataRow
        {
            public string OpCode { get; set; } = null!;
            public DateOnly Date { get; set; }
            public string DocNum { get; set; } = null!;
            public string DocTypeCaption { get; set; } = null!;
            public string CashBankCode { get; set; } = null!;
            public string CashBankName { get; set; } = null!;
            public int PartId { get; set; }
            public string PartCode { get; set; } = null!;
            public string PartName { get; set; } = null!;
            public string TaxCode { get; set; } = null!;
            public string ContractName { get; set; } = null!;
            public string PartnerGroup { get; set; } = null!;
            public string CurrCode { get; set; } = null!;
            /// <summary>
            /// DbCr is a plain bool flag, held next to the split In and Out amounts below.
            /// </summary>
            public bool DbCr { get; set; }
            /// <summary>
            /// Each amount comes as a pair: a base figure and a Curr figure, in total, incoming and
            /// outgoing form. No property here computes one from another.
            /// </summary>
            public decimal Summ { get; set; }
            public decimal CurrSumm { get; set; }
            public decimal SummIn { get; set; }
            public decimal CurrSummIn { get; set; }
            public decimal SummOut { get; set; }
            public decimal CurrSummOut { get; set; }
            public string Comment { get; set; } = null!;
            public string UserName { get; set; } = null!;
            public string Owner { get; set; } = null!;
        }

        public class Param
        {
            /// <summary>
            /// Unlike most other Params here, both dates are nullable, so either end of the period
            /// may be left open.
            /// </summary>
            public DateOnly? StartDate { get; set; }
            public DateOnly? EndDate { get; set; }
            public string CashBankCode { get; set; } = null!;
            public string? CurrCode { get; set; }
            public string ReportCurrTypes { get; set; } = null!;
            public bool ShowPartners { get; set; }
            /// <summary>
            /// PartnerCode, CurrCode and DocType are nullable optional filters, while CashBankCode
            /// and ReportCurrTypes are non-nullable and start as null until set.
            /// </summary>
            public string? PartnerCode { get; set; }
            public string? DocType { get; set; }
            /// <summary>
            /// DocISN is a non-nullable Guid, so when it is not set it holds Guid.Empty rather than
            /// null.
            /// </summary>
            public Guid DocISN { get; set; }
        }
    }

    /// <summary>
    /// Shares the remains row and parameter shapes with BankRemainsDataProvider; only the Name
    /// differs.
    /// </summary>
    public class CashRemainsDataProvider : CashBankRemainsDataProvider
    {
        public CashRemainsDataProvider(TradeClient client) : base(client) { }
        public override string Name => "CashRemains";
    }

    public class BankRemainsDataProvider : CashBankRemainsDataProvider
    {
        public BankRemainsDataProvider(TradeClient client) : base(client) { }
        public override string Name => "BankRemains";
    }
    /// <summary>
    /// Balance as of one Date for each cash desk or bank account, with a row per code and currency.
    /// </summary>
    public abstract class CashBankRemainsDataProvider : DataProvider<CashBankRemainsDataProvider.DataRow, CashBankRemainsDataProvider.Param>
    {
        public CashBankRemainsDataProvider(TradeClient client) : base(client) { }
        public class DataRow : ExtendableRow
        {
            public string Code { get; set; } = null!;
            public string Name { get; set; } = null!;
            public string SettlAccountCode { get; set; } = null!;
            public string CurrCode { get; set; } = null!;
            /// <summary>
            /// Two balances sit side by side, RemNCC and RemCurr, and both default to 0.
            /// </summary>
            public decimal RemNCC { get; set; }
            public decimal RemCurr { get; set; }
        }

        public class Param
        {
            public DateOnly Date { get; set; }
            /// <summary>
            /// Code and CurrCode are nullable optional filters; ReportCurrTypes is not nullable.
            /// </summary>
            public string? Code { get; set; }
            public string? CurrCode { get; set; }
            public string ReportCurrTypes { get; set; } = null!;
        }
    }
    /// <summary>
    /// Shares the turnover row and parameter shapes with BankTurnOverDataProvider; only the Name
    /// differs.
    /// </summary>
    public class CashTurnOverDataProvider : CashBankTurnOverDataProvider
    {
        public CashTurnOverDataProvider(TradeClient client) : base(client) { }
        public override string Name => "CashTurnOver";
    }

    public class BankTurnOverDataProvider : CashBankTurnOverDataProvider
    {
        public BankTurnOverDataProvider(TradeClient client) : base(client) { }
        public override string Name => "BankTurnOver";
    }

    /// <summary>
    /// A turnover report over a date range; each row holds an opening balance, inflow, outflow and
    /// closing balance, in Curr and in NCC figures.
    /// </summary>
    public abstract class CashBankTurnOverDataProvider : DataProvider<CashBankTurnOverDataProvider.DataRow, CashBankTurnOverDataProvider.Param>
    {
        public CashBankTurnOverDataProvider(TradeClient client) : base(client) { }
        public class DataRow : ExtendableRow
        {
            public string Code { get; set; } = null!;
            public string Name { get; set; } = null!;
            public string CurrCode { get; set; } = null!;
            /// <summary>
            /// The four Curr fields and the four NCC fields are stored separately, and no property
            /// here checks that start plus in minus out equals end.
            /// </summary>
            public decimal StartRemCurr { get; set; }
            public decimal StartRemNCC { get; set; }
            public decimal TurnOverInCurr { get; set; }
            public decimal TurnOverOutCurr { get; set; }
            public decimal TurnOverInNCC { get; set; }
            public decimal TurnOverOutNCC { get; set; }
            public decimal EndRemCurr { get; set; }
            public decimal EndRemNCC { get; set; }
        }

        public class Param
        {
            public DateOnly StartDate { get; set; }
            public DateOnly EndDate { get; set; }
            public string? Code { get; set; }
            public string? CurrCode { get; set; }
            public string ReportCurrTypes { get; set; } = null!;
        }
    }

    /// <summary>
    /// Discount trace for one document; Param.ISN selects the document and each row describes one
    /// applied discount.
    /// </summary>
    public class DiscountLogsDataProvider : DataProvider<DiscountLogsDataProvider.DataRow, DiscountLogsDataProvider.Param>
    {
        public DiscountLogsDataProvider(TradeClient client) : base(client) { }
        public override string Name => "DiscountLogs";
        public class DataRow : ExtendableRow
        {
            /// <summary>
            /// Defaults are explicit: Guid.Empty, empty strings and GoodId -1, so an unfilled row
            /// holds no nulls in these fields.
            /// </summary>
            public Guid ISN { get; set; } = Guid.Empty;
            public DateOnly DocDate { get; set; }
            public string DocNum { get; set; } = string.Empty;
            public short RowNumber { get; set; }
            /// <summary>
            /// -1 is the starting value for GoodId, where an int would otherwise start at 0.
            /// </summary>
            public int GoodId { get; set; } = -1;
            public string GoodCode { get; set; } = string.Empty;
            public string GoodCaption { get; set; } = string.Empty;
            public string DiscountGroupCode { get; set; } = string.Empty;
            public string GroupMergeMethod { get; set; } = string.Empty;
            public string GroupMergeMethodCaption { get; set; } = string.Empty;
            public byte DiscountGroupPriority { get; set; }
            public string DiscountCode { get; set; } = string.Empty;
            public string DiscountCaption { get; set; } = string.Empty;
            public byte DiscountPriority { get; set; }
            public decimal DiscountedSum { get; set; }
            public decimal Percent { get; set; }
        }

        public class Param
        {
            /// <summary>
            /// Defaults to Guid.Empty, so a Param that is never assigned still carries a Guid, the
            /// empty one.
            /// </summary>
            public Guid ISN { get; set; } = Guid.Empty;
        }
    }

    /// <summary>
    /// Change log of documents; the row exposes its document key through IMatchedUpdateKey and
    /// IRowWithISN.
    /// </summary>
    public class DocsLogDataProvider : DataProvider<DocsLogDataProvider.DataRow, DocsLogDataProvider.Param>
    {
        public DocsLogDataProvider(TradeClient client) : base(client) { }
        public override string Name => "DocsLog";

        /// <summary>
        /// Each row pairs one log entry (date, user, state, operation, computer) with the document
        /// it concerns (ISN, date, number, type, sum).
        /// </summary>
        public class DataRow : ExtendableRow, IMatchedUpdateKey, IRowWithISN
        {
            public DateTime Date { get; set; }
            public int UserID { get; set; }
            public string UserName { get; set; } = null!;
            public byte State { get; set; }
            public string StateName { get; set; } = null!;
            public string OpName { get; set; } = null!;
            public string Comment { get; set; } = null!;
            public string CompName { get; set; } = null!;
            public string AppTypeName { get; set; } = null!;
            public Guid ISN { get; set; }
            public DateOnly DocDate { get; set; }
            public int OrderNum { get; set; }
            public string DocNum { get; set; } = null!;
            public short DocTypeCode { get; set; }
            public string DocType { get; set; } = null!;
            public string CurrCode { get; set; } = null!;
            public decimal Summ { get; set; }
            public string DocComment { get; set; } = null!;
            /// <summary>
            /// The key is unboxed as a Guid, so passing anything else, such as a string or null,
            /// throws instead of returning false.
            /// </summary>
            public bool Matched(object key)
            {
                return (Guid)key == ISN;
            }
            /// <summary>
            /// Returns the same ISN that Matched compares against, so both interfaces see one key.
            /// </summary>
            public Guid GetDocISN()
            {
                return ISN;
            }
            /// <summary>
            /// Returns the numeric DocTypeCode, not the DocType string shown beside it.
            /// </summary>
            public short GetDocType()
            {
                return DocTypeCode;
            }
        }

        /// <summary>
        /// The only Param in this file that derives from ExtendableParameter; the others are plain
        /// classes.
        /// </summary>
        public class Param : ExtendableParameter
        {
            /// <summary>
            /// Two independent nullable ranges: one on document dates and one on operation (log)
            /// dates; any bound may be left open.
            /// </summary>
            public DateOnly? DocStartDate { get; set; }
            public DateOnly? DocEndDate { get; set; }
            public DateOnly? OpStartDate { get; set; }
            public DateOnly? OpEndDate { get; set; }
            public string DocType { get; set; } = null!;
            /// <summary>
            /// UserId is a non-nullable int, so when it is not set it holds 0.
            /// </summary>
            public int UserId { get; set; }
        }
    }
    /// <summary>
    /// DocumentLinkedList and every journal provider below derive from DocumentsJournalDataProvider
    /// and add only a Name, so all of them share that class's row and parameter shapes.
    /// </summary>
    public class DocumentLinkedListDataProvider : DocumentsJournalDataProvider
    {
        public DocumentLinkedListDataProvider(TradeClient client) : base(client) { }
        public override string Name => "DocumentLinkedList";
    }

    public class AllDocumentsJournalDataProvider : DocumentsJournalDataProvider
    {
        public AllDocumentsJournalDataProvider(TradeClient client) : base(client) { }
        public override string Name => "AllDocumentsJournal";
    }

    public class CashDocumentsJournalDataProvider : DocumentsJournalDataProvider
    {
        public CashDocumentsJournalDataProvider(TradeClient client) : base(client) { }
        public override string Name => "CashDocumentsJournal";
    }

    public class BankDocumentsJournalDataProvider : DocumentsJournalDataProvider
    {
        public BankDocumentsJournalDataProvider(TradeClient client) : base(client) { }
        public override string Name => "BankDocumentsJournal";
    }

    public class PurchaseDocumentsJournalDataProvider : DocumentsJournalDataProvider
    {
        public PurchaseDocumentsJournalDataProvider(TradeClient client) : base(client) { }
        public override string Name => "PurchaseDocumentsJournal";
    }

    public class SaleDocumentsJournalDataProvider : DocumentsJournalDataProvider
    {
        public SaleDocumentsJournalDataProvider(TradeClient client) : base(client) { }
        public override string Name => "SaleDocumentsJournal";
    }

    public class WarehouseDocumentsJournalDataProvider : DocumentsJournalDataProvider
    {
        public WarehouseDocumentsJournalDataProvider(TradeClient client) : base(client) { }
        public override string Name => "WarehouseDocumentsJournal";
    }

    public class TaxInvoicesDocumentsJournalDataProvider : DocumentsJournalDataProvider
    {
        public TaxInvoicesDocumentsJournalDataProvider(TradeClient client) : base(client) { }
        public override string Name => "TaxInvoicesDocumentsJournal";
    }

    public class ReceivedTaxInvoicesDocumentsJournalDataProvider : DocumentsJournalDataProvider
    {
        public ReceivedTaxInvoicesDocumentsJournalDataProvider(TradeClient client) : base(client) { }
        public override string Name => "ReceivedTaxInvoicesDocumentsJournal";
    }

    public class IBCorrespondentDocumentsJournalDataProvider : DocumentsJournalDataProvider
    {
        public IBCorrespondentDocumentsJournalDataProvider(TradeClient client) : base(client) { }
        public override string Name => "IBCorrespondentDocumentsJournal";
    }

    public class TransportationDocumentsJournalDataProvider : DocumentsJournalDataProvider
    {
        public TransportationDocumentsJournalDataProvider(TradeClient client) : base(client) { }
        public override string Name => "TransportationDocumentsJournal";
    }

    public class ECRCheckDocumentsJournalDataProvider : DocumentsJournalDataProvider
    {
        public ECRCheckDocumentsJournalDataProvider(TradeClient client) : base(client) { }
        public override string Name => "ECRCheckDocumentsJournal";
    }

    public class PurchaseOrdersDocumentsJournalDataProvider : DocumentsJournalDataProvider
    {
        public PurchaseOrdersDocumentsJournalDataProvider(TradeClient client) : base(client) { }
        public override string Name => "PurchaseOrdersDocumentsJournal";
    }

    public class SentInvoicesForPaymentDocumentsJournalDataProvider : DocumentsJournalDataProvider
    {
        public SentInvoicesForPaymentDocumentsJournalDataProvider(TradeClient client) : base(client) { }
        public override string Name => "SentInvoicesForPaymentDocumentsJournal";
    }

    public class ReconcilationStatementsDocumentsJournalDataProvider : DocumentsJournalDataProvider
    {
        public ReconcilationStatementsDocumentsJournalDataProvider(TradeClient client) : base(client) { }
        public override string Name => "ReconcilationStatementsDocumentsJournal";
    }

    public class BillDocumentsJournalDataProvider : DocumentsJournalDataProvider
    {
        public BillDocumentsJournalDataProvider(TradeClient client) : base(client) { }
        public override string Name => "BillDocumentsJournal";
    }

    public class DiscountsDocumentsJournalDataProvider : DocumentsJournalDataProvider
    {
        public DiscountsDocumentsJournalDataProvider(TradeClient client) : base(client) { }
        public override string Name => "DiscountsDocumentsJournal";
    }

    /// <summary>
    /// Deleted documents go through the same journal shapes as the other journals; only this Name
    /// sets it apart.
    /// </summary>
    public class DeletedDocumentsJournalDataProvider : DocumentsJournalDataProvider
    {
        public DeletedDocumentsJournalDataProvider(TradeClient client) : base(client) { }
        public override string Name => "DeletedDocumentsJournal";
    }
}
