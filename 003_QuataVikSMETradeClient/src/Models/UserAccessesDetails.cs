/*
 * Flat set of access flags grouped by name prefix into cash, partner, bank, material, sales,
 * documents journal and EInvoicing entries. Each is a bool that starts false, so a new instance
 * grants nothing until flags are set. No flag depends on another here, so callers must set each
 * one they need.
 */
namespace QuataVik.SME.Trade.Client.Models
{
    public class UserAccessesDetails
    {
        /// <summary>
        /// The four cash flags cover remains, turnover, the operation journal and the TAccount
        /// entry.
        /// </summary>
        public bool CashRemainsAccess { get; set; }
        public bool CashTurnOverAccess { get; set; }
        public bool CashOpJournalAccess { get; set; }
        public bool CashDeskTAccountAccess { get; set; }
        public bool PartRemainsAccess { get; set; }
        public bool PartnersAccess { get; set; }
        public bool PartTurnOverAccess { get; set; }
        public bool PartOpJournalAccess { get; set; }
        public bool PartRepCardAccess { get; set; }
        public bool BankRemainsAccess { get; set; }
        public bool BankTurnOverAccess { get; set; }
        public bool BankOpJournalAccess { get; set; }
        public bool BankTAccountAccess { get; set; }
        /// <summary>
        /// MaterialsAccess is separate from the MatRep flags below, so each must be set on its own.
        /// </summary>
        public bool MaterialsAccess { get; set; }
        public bool MatRepTurnOverAccess { get; set; }
        public bool MatRepOperationsJournalAccess { get; set; }
        public bool MatRepTAccountAccess { get; set; }
        public bool MatRepAvailabilityAccess { get; set; }
        public bool MatRepSalesAnalysisAccess { get; set; }
        /// <summary>
        /// SalesAnalysisAccess stands apart from MatRepSalesAnalysisAccess above; the two are
        /// independent flags.
        /// </summary>
        public bool SalesAnalysisAccess { get; set; }
        public bool SalesAnalysisBestSellersAccess { get; set; }
        public bool CashBankAnalysisReportAccess { get; set; }
        public bool DocumentsJournalAccess { get; set; }
        /// <summary>
        /// The six EInvoicing flags split submitted, received and draft, first for invoices and
        /// then for AccDocs.
        /// </summary>
        public bool EInvoicingSubmittedInvoicesAccess { get; set; }
        public bool EInvoicingReceivedInvoicesAccess { get; set; }
        public bool EInvoicingDraftInvoicesAccess { get; set; }
        public bool EInvoicingSubmittedAccDocsAccess { get; set; }
        public bool EInvoicingReceivedAccDocsAccess { get; set; }
        public bool EInvoicingDraftAccDocsAccess { get; set; }
    }
}
