/*
 * Maps a report category to the list of short document-type codes that belong to it, so a caller
 * can filter documents for that report. The single static method compares the report type against
 * the ReportTypesSE values in a fixed else-if chain, fills a fresh list from DocumentTypeSE for
 * the first branch that matches, and returns it. Two flags, showReceivedTaxInvoice and useMarking,
 * trim optional types from some branches. No state is kept between calls.
 */
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.Common.Helpers
{
    /// <summary>
    /// Has no fields or instance members, and its one method is static, so the class never needs to
    /// be constructed.
    /// </summary>
    public class CommonHelpers
    {

        /// <summary>
        /// Returns a new list on every call, and an unmatched report type gives an empty list
        /// rather than null. With the defaults (null report type, both flags true) the result holds
        /// 38 entries. Passing both flags as false drops it to 36, because each flag guards exactly
        /// one Add in the all-documents branch.
        /// </summary>
        public static List<short> GetDocumentTypesByReportType(string? reportType = null, bool showReceivedTaxInvoice = true, bool useMarking = true)
        {
            // Created per call, so a caller that adds or removes entries does not change what
            // later calls return.
            var types = new List<short>();
            // A missing report type is treated as the full document set, which is why the
            // parameter can default to null instead of naming a category.
            if (reportType == null) reportType = ReportTypesSE.AllDocument;
            // Deleted-document reports get the same complete list as the all-documents report. The
            // chain stops at its first match, so no later branch is ever consulted for either
            // value.
            if (reportType == ReportTypesSE.AllDocument || reportType == ReportTypesSE.DeletedDocument)
            {
                // Entries are added in the order written, giving 36 unconditional types in this
                // branch plus up to two more controlled by the flags.
                types.Add(DocumentTypeSE.PayOrd);
                types.Add(DocumentTypeSE.CashIn);
                types.Add(DocumentTypeSE.CashOut);
                types.Add(DocumentTypeSE.BankIn);
                types.Add(DocumentTypeSE.BankOut);
                types.Add(DocumentTypeSE.PartnerRemCorrect);
                types.Add(DocumentTypeSE.PartnerRemGroupCorrect);
                types.Add(DocumentTypeSE.PartnerRemMove);
                types.Add(DocumentTypeSE.BonusGroupCorrect);
                types.Add(DocumentTypeSE.MTIncome);
                types.Add(DocumentTypeSE.MTInvoice);
                types.Add(DocumentTypeSE.InvoiceForPay);
                types.Add(DocumentTypeSE.MTExpense);
                types.Add(DocumentTypeSE.MTMove);
                types.Add(DocumentTypeSE.MTMoveWithConfirmation);
                types.Add(DocumentTypeSE.MTComplectation);
                types.Add(DocumentTypeSE.MTDeComplectation);
                types.Add(DocumentTypeSE.MTOverheadExp);
                types.Add(DocumentTypeSE.MTReturnToSupplier);
                types.Add(DocumentTypeSE.MTReturnFromCustomer);
                types.Add(DocumentTypeSE.MTStockTaking);
                types.Add(DocumentTypeSE.MTRevaluation);
                types.Add(DocumentTypeSE.Revaluation);
                types.Add(DocumentTypeSE.MTBill);
                types.Add(DocumentTypeSE.MTBillReturn);
                types.Add(DocumentTypeSE.MTIncomeImport);
                types.Add(DocumentTypeSE.MTPurchaseOrder);
                types.Add(DocumentTypeSE.MTIncomeRetail);
                types.Add(DocumentTypeSE.MTSaleRetail);
                types.Add(DocumentTypeSE.MTStockTakingRetail);
                types.Add(DocumentTypeSE.MTRevaluationRetail);
                types.Add(DocumentTypeSE.MTIncomeRem);
                // Only this branch and the received-tax-invoices branch read
                // showReceivedTaxInvoice. The partner-document list further down never includes
                // this type, whatever the flag says.
                if (showReceivedTaxInvoice) types.Add(DocumentTypeSE.ReceivedTaxInvoice);
                types.Add(DocumentTypeSE.PartnersGroupRevaluation);
                types.Add(DocumentTypeSE.ReceivedService);
                types.Add(DocumentTypeSE.Reconciliation);
                types.Add(DocumentTypeSE.MTMoveOrder);

                // useMarking is read nowhere else, so the marking receipt type can appear only in
                // the all-documents and deleted-documents lists.
                if (useMarking) types.Add(DocumentTypeSE.EMarkReceipt);
            }
            else if (reportType == ReportTypesSE.CashDocument)
            {
                types.Add(DocumentTypeSE.CashIn);
                types.Add(DocumentTypeSE.CashOut);
                types.Add(DocumentTypeSE.MTBill);
                types.Add(DocumentTypeSE.MTBillReturn);
                types.Add(DocumentTypeSE.MTReturnFromCustomer);
                // Revaluation ends both the cash list and the bank list, so one document type can
                // belong to several report categories at once.
                types.Add(DocumentTypeSE.Revaluation);
            }
            else if (reportType == ReportTypesSE.BankDocument)
            {
                types.Add(DocumentTypeSE.PayOrd);
                types.Add(DocumentTypeSE.BankIn);
                types.Add(DocumentTypeSE.BankOut);
                types.Add(DocumentTypeSE.Revaluation);
            }
            else if (reportType == ReportTypesSE.PurchaseDocument)
            {
                types.Add(DocumentTypeSE.MTIncome);
                types.Add(DocumentTypeSE.MTOverheadExp);
                types.Add(DocumentTypeSE.MTReturnToSupplier);
                types.Add(DocumentTypeSE.MTIncomeImport);
                types.Add(DocumentTypeSE.MTIncomeRetail);
                types.Add(DocumentTypeSE.ReceivedService);
                types.Add(DocumentTypeSE.MTIncomeRem);
                types.Add(DocumentTypeSE.Reconciliation);
            }
            else if (reportType == ReportTypesSE.SaleDocument)
            {
                types.Add(DocumentTypeSE.MTInvoice);
                types.Add(DocumentTypeSE.MTReturnFromCustomer);
                types.Add(DocumentTypeSE.MTBill);
                types.Add(DocumentTypeSE.MTBillReturn);
                types.Add(DocumentTypeSE.MTSaleRetail);
                types.Add(DocumentTypeSE.Reconciliation);
            }
            else if (reportType == ReportTypesSE.WarehouseDocument)
            {
                types.Add(DocumentTypeSE.MTIncome);
                types.Add(DocumentTypeSE.MTMove);
                types.Add(DocumentTypeSE.MTMoveWithConfirmation);
                types.Add(DocumentTypeSE.MTExpense);
                types.Add(DocumentTypeSE.MTComplectation);
                types.Add(DocumentTypeSE.MTDeComplectation);
                types.Add(DocumentTypeSE.MTStockTaking);
                types.Add(DocumentTypeSE.MTStockTakingRetail);
                types.Add(DocumentTypeSE.MTRevaluation);
                types.Add(DocumentTypeSE.MTRevaluationRetail);
                types.Add(DocumentTypeSE.MTIncomeRetail);
                types.Add(DocumentTypeSE.MTIncomeImport);
                types.Add(DocumentTypeSE.MTIncomeRem);
                types.Add(DocumentTypeSE.MTMoveOrder);
            }
            else if (reportType == ReportTypesSE.TaxInvoices)
            {
                types.Add(DocumentTypeSE.MTInvoice);
                types.Add(DocumentTypeSE.MTReturnFromCustomer);
                types.Add(DocumentTypeSE.MTBill);
                types.Add(DocumentTypeSE.MTSaleRetail);
            }
            else if (reportType == ReportTypesSE.ReceivedTaxInvoices && showReceivedTaxInvoice)
            {
                // Reached only when showReceivedTaxInvoice is true. When the flag is false, the
                // comparison fails and control continues down the remaining conditions, and unless
                // one of them also matches, the method returns an empty list.
                types.Add(DocumentTypeSE.ReceivedTaxInvoice);
            }
            else if (reportType == ReportTypesSE.TransportationDocument)
            {
                types.Add(DocumentTypeSE.MTMove);
                types.Add(DocumentTypeSE.MTMoveWithConfirmation);
                types.Add(DocumentTypeSE.MTMoveOrder);
            }
            else if (reportType == ReportTypesSE.SentInvoicesForPayment)
            {
                types.Add(DocumentTypeSE.InvoiceForPay);
            }
            else if (reportType == ReportTypesSE.ECRCheckDocument)
            {
                // The ECR check list is the deferred-document list below plus the two cash
                // movement types.
                types.Add(DocumentTypeSE.MTBill);
                types.Add(DocumentTypeSE.MTReturnFromCustomer);
                types.Add(DocumentTypeSE.MTBillReturn);
                types.Add(DocumentTypeSE.CashIn);
                types.Add(DocumentTypeSE.CashOut);
            }
            else if (reportType == ReportTypesSE.DeferredDocument)
            {
                types.Add(DocumentTypeSE.MTBill);
                types.Add(DocumentTypeSE.MTReturnFromCustomer);
                types.Add(DocumentTypeSE.MTBillReturn);
            }
            else if (reportType == ReportTypesSE.IBCorrespondent)
            {
                types.Add(DocumentTypeSE.PayOrd);
                types.Add(DocumentTypeSE.CashIn);
                types.Add(DocumentTypeSE.CashOut);
                types.Add(DocumentTypeSE.BankIn);
                types.Add(DocumentTypeSE.BankOut);
            }
            else if (reportType == ReportTypesSE.BonusDocument)
            {
                // Bonus reports pair the bonus group correction with the bill, bill-return and
                // customer-return types that also appear in the deferred list.
                types.Add(DocumentTypeSE.BonusGroupCorrect);
                types.Add(DocumentTypeSE.MTBill);
                types.Add(DocumentTypeSE.MTBillReturn);
                types.Add(DocumentTypeSE.MTReturnFromCustomer);
            }
            else if (reportType == ReportTypesSE.PurchaseOrderDocument)
            {
                types.Add(DocumentTypeSE.MTPurchaseOrder);
            }
            else if (reportType == ReportTypesSE.BillDocument)
            {
                types.Add(DocumentTypeSE.MTBill);
            }
            else if (reportType == ReportTypesSE.ReconciliationStatements)
            {
                types.Add(DocumentTypeSE.Reconciliation);
            }
            else if (reportType == ReportTypesSE.DiscountDocument)
            {
                // The discount list is a two-entry subset of the sale-document list: invoices and
                // bills, without returns or retail sales.
                types.Add(DocumentTypeSE.MTInvoice);
                types.Add(DocumentTypeSE.MTBill);
            }
            else if (reportType == ReportTypesSE.PartnerDocument)
            {
                // The partner list is the all-documents list without MTExpense, MTMove,
                // MTMoveWithConfirmation, MTComplectation, MTDeComplectation, MTStockTaking,
                // MTRevaluation, MTStockTakingRetail, MTRevaluationRetail, MTMoveOrder and both
                // flagged types. That leaves 26 entries, and neither flag has any effect here.
                types.Add(DocumentTypeSE.PayOrd);
                types.Add(DocumentTypeSE.CashIn);
                types.Add(DocumentTypeSE.CashOut);
                types.Add(DocumentTypeSE.BankIn);
                types.Add(DocumentTypeSE.BankOut);
                types.Add(DocumentTypeSE.PartnerRemCorrect);
                types.Add(DocumentTypeSE.PartnerRemGroupCorrect);
                types.Add(DocumentTypeSE.PartnerRemMove);
                types.Add(DocumentTypeSE.BonusGroupCorrect);
                types.Add(DocumentTypeSE.MTIncome);
                types.Add(DocumentTypeSE.MTInvoice);
                types.Add(DocumentTypeSE.InvoiceForPay);
                types.Add(DocumentTypeSE.MTOverheadExp);
                types.Add(DocumentTypeSE.MTReturnToSupplier);
                types.Add(DocumentTypeSE.MTReturnFromCustomer);
                types.Add(DocumentTypeSE.Revaluation);
                types.Add(DocumentTypeSE.MTBill);
                types.Add(DocumentTypeSE.MTBillReturn);
                types.Add(DocumentTypeSE.MTIncomeImport);
                types.Add(DocumentTypeSE.MTPurchaseOrder);
                types.Add(DocumentTypeSE.MTIncomeRetail);
                types.Add(DocumentTypeSE.MTSaleRetail);
                types.Add(DocumentTypeSE.MTIncomeRem);
                types.Add(DocumentTypeSE.PartnersGroupRevaluation);
                types.Add(DocumentTypeSE.ReceivedService);
                types.Add(DocumentTypeSE.Reconciliation);
            }
            // The list comes back in insertion order, the order written in the matching branch,
            // with no sorting applied.
            return types;
        }
    }
}
