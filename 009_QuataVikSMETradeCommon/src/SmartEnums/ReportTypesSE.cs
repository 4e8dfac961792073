/*
 * Lists the report journals as a string-valued smart enum with codes "1" to "20": nineteen
 * document journals followed by one partner journal. Each entry pairs a fixed name and code with a
 * caption delegate read from Res or Resources when it is invoked. Several entries share a caption,
 * so the caption text alone cannot tell which report was chosen; Name or Value has to be used for
 * that.
 */
using System;
using QuataVik.SME.Common.SmartEnums;
using Res = QuataVik.SME.Common.Resources;
using static Ardalis.SmartEnum.SmartEnum<
QuataVik.SME.Trade.Common.SmartEnums.ReportTypesSE, string>;

namespace QuataVik.SME.Trade.Common.SmartEnums
{
    /// <summary>
    /// Unlike the other lists in this namespace, this class carries no SmartEnumProviderSupport
    /// attribute.
    /// </summary>
    public class ReportTypesSE : ASSmartEnum<ReportTypesSE, string>
    {
        #region constructors
        public ReportTypesSE(string name, string value, Func<string> caption)
            : base(name, value, caption) { }
        #endregion

        #region instances
        //.document
        public static readonly ReportTypesSE AllDocument = new ReportTypesSE("AllDocument", "1", () => Res.DocumentsJournal);
        /// <summary>
        /// Codes continue one by one from AllDocument's "1" through "19" in this group, and none
        /// repeats.
        /// </summary>
        public static readonly ReportTypesSE CashDocument = new ReportTypesSE("CashDocument", "2", () => Resources.CashDocumentsJournal);
        public static readonly ReportTypesSE BankDocument = new ReportTypesSE("BankDocument", "3", () => Resources.BankDocumentsJournal);
        public static readonly ReportTypesSE PurchaseDocument = new ReportTypesSE("PurchaseDocument", "4", () => Resources.PurchaseDocumentsJournal);
        public static readonly ReportTypesSE SaleDocument = new ReportTypesSE("SaleDocument", "5", () => Res.SaleDocuments);
        public static readonly ReportTypesSE WarehouseDocument = new ReportTypesSE("WarehouseDocument", "6", () => Resources.WarehouseDocumentsJournal);
        public static readonly ReportTypesSE TaxInvoices = new ReportTypesSE("TaxInvoices", "7", () => Resources.WriteOffTaxInvoicesJournal);
        public static readonly ReportTypesSE ReceivedTaxInvoices = new ReportTypesSE("ReceivedTaxInvoices", "8", () => Resources.ReceivedTaxInvoicesJournal);
        /// <summary>
        /// Shares the DocumentsJournal caption with AllDocument, BillDocument, BonusDocument and
        /// DiscountDocument. A user picking from captions sees five identical entries, which only
        /// their values tell apart.
        /// </summary>
        public static readonly ReportTypesSE IBCorrespondent = new ReportTypesSE("IBCorrespondent", "9", () => Res.DocumentsJournal);
        /// <summary>
        /// From here on the codes have two characters, so any ordering by Value as text puts "10"
        /// before "2".
        /// </summary>
        public static readonly ReportTypesSE TransportationDocument = new ReportTypesSE("TransportationDocument", "10", () => Res.TransportationDocumentsJournal);
        public static readonly ReportTypesSE PurchaseOrderDocument = new ReportTypesSE("PurchaseOrderDocument", "11", () => Res.PurchaseOrderDocsJournal);
        public static readonly ReportTypesSE SentInvoicesForPayment = new ReportTypesSE("SentInvoicesForPayment", "12", () => Res.SentInvoicesForPayment);
        public static readonly ReportTypesSE ReconciliationStatements = new ReportTypesSE("ReconciliationStatements", "13", () => Resources.ReconciliationStatementsJournal);
        public static readonly ReportTypesSE BillDocument = new ReportTypesSE("BillDocument", "14", () => Res.DocumentsJournal);
        public static readonly ReportTypesSE DeletedDocument = new ReportTypesSE("DeletedDocument", "15", () => Res.DeletedDocumentsJournal);
        public static readonly ReportTypesSE ECRCheckDocument = new ReportTypesSE("ECRCheckDocument", "16", () => Res.ECRChecksJournal);
        /// <summary>
        /// Reuses the ECRChecksJournal caption of ECRCheckDocument, so the two entries differ only
        /// by name and the codes "16" and "17".
        /// </summary>
        public static readonly ReportTypesSE DeferredDocument = new ReportTypesSE("DeferredDocument", "17", () => Res.ECRChecksJournal);
        public static readonly ReportTypesSE BonusDocument = new ReportTypesSE("BonusDocument", "18", () => Res.DocumentsJournal);
        public static readonly ReportTypesSE DiscountDocument = new ReportTypesSE("DiscountDocument", "19", () => Res.DocumentsJournal);

        //.partner
        public static readonly ReportTypesSE PartnerDocument = new ReportTypesSE("PartnerDocument", "20", () => Resources.PartnerOpJournal);

        #endregion
    }
}
