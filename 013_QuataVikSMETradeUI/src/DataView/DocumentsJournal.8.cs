/*
 * Collects the documents chosen in the journal grid into four typed lists (invoices, retail
 * invoices, returns from customer and bills) and then narrows those lists for electronic invoice
 * export. GroupDocsByTypeForExport reads the grid. With no multi-selection it takes only the
 * focused row; otherwise it takes every selected row. It loads each document by ISN and type and
 * appends it to the caller's list for that type, or throws when a document fails a validation
 * rule. AllowExportInNCCDialog and CheckAccDocsForExportEInvoice take lists of the same types. The
 * check changes its lists in place and returns false when nothing is left to export.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.DataViews;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Client.Data.Reports;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.SmartEnums;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.LayoutControl;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Documents;
using DocumentTypeSE = QuataVik.SME.Trade.Common.SmartEnums.DocumentTypeSE;
using DocumentStateSE = QuataVik.SME.Trade.Common.SmartEnums.DocumentStateSE;

namespace QuataVik.SME.Trade.UI.DataView
{
    public abstract partial class DocumentsJournal<R, P> : DocumentDataView<DocumentsJournalDataProvider.DataRow, DocumentsJournalDataProvider.Param>
    {
        /// <summary>
        /// Nothing here clears the four lists, so loaded documents are appended after whatever the
        /// caller already put in them. The first validation failure throws an ASException, and
        /// documents added before it stay in the lists.
        /// </summary>
        public void GroupDocsByTypeForExport(ref List<MTInvoice> taxInvoices, ref List<MTInvoiceRetail> taxInvoicesRetail,
            ref List<MTReturnFromCustomer> taxCorrectionInvoices, ref List<MTBill> taxBill)
        {
            // With no multi-selection, only the focused row is used. Each branch returns as soon
            // as it has added its one document.
            if (!HostingEnvironment.CurrentViewPanel.GetSelectedAny())
            {
                // The focused row can be null, for example in an empty grid, and then nothing is
                // added. If the load below returns null, the method also ends without adding
                // anything.
                var dataRow = (DocumentsJournalDataProvider.DataRow)HostingEnvironment.CurrentViewPanel.FocusedRow();
                if (dataRow is not null)
                {
                    // A return from customer needs two checks. Its draft rows must have no zero
                    // amount, and it must also carry the number, series and date of its base tax
                    // invoice.
                    if (dataRow.DocType == DocumentTypeSE.MTReturnFromCustomer.Value)
                    {
                        // The document is loaded by the row's ISN together with its type code. The
                        // same type code picked this branch.
                        var mtReturnFromCustomer = DocumentService.Load<MTReturnFromCustomer>(dataRow.ISN, dataRow.DocType);
                        if (mtReturnFromCustomer != null)
                        {
                            if (mtReturnFromCustomer.State == DocumentStateSE.Draft.Value)
                            {
                                foreach (var row in mtReturnFromCustomer.MTList)
                                {
                                    // Only draft documents have their rows checked. One
                                    // zero-amount row stops the whole grouping with an exception.
                                    if (row.Summa.Value == 0)
                                    {
                                        throw new ASException(Resources.ExistsRowWithZeroAmount);
                                    }
                                }
                            }

                            // All three base invoice fields are required, and a blank or
                            // whitespace string counts as missing. For example, number "12" with
                            // series " " still throws.
                            if (string.IsNullOrWhiteSpace(mtReturnFromCustomer.BaseDocTaxInvoiceNumber) ||
                                string.IsNullOrWhiteSpace(mtReturnFromCustomer.BaseDocTaxInvoiceSeries) ||
                                !mtReturnFromCustomer.BaseDocTaxInvoiceDate.HasValue)
                            {
                                throw new ASException(Resources.ExistsMTRetWithOutBaseInvNumber);
                            }

                            // This branch does not return until the base invoice data has been
                            // checked. So a return is added only after both checks pass, and
                            // whether it is a draft does not matter.
                            taxCorrectionInvoices.Add(mtReturnFromCustomer);
                            return;
                        }
                    }
                    else if (dataRow.DocType == DocumentTypeSE.MTInvoice.Value)
                    {
                        // An MTInvoice goes through the same zero-amount check on drafts but has
                        // no base document check.
                        var document = DocumentService.Load<MTInvoice>(dataRow.ISN, dataRow.DocType);
                        if (document != null)
                        {
                            if (document.State == DocumentStateSE.Draft.Value)
                            {
                                foreach (var row in document.MTList)
                                {
                                    if (row.Summa == 0)
                                    {
                                        throw new ASException(Resources.ExistsRowWithZeroAmount);
                                    }
                                }
                            }

                            // Returning here leaves the other three lists untouched for the
                            // single-row case.
                            taxInvoices.Add(document);
                            return;
                        }
                    }
                    else if (dataRow.DocType == DocumentTypeSE.MTBill.Value)
                    {
                        // A bill gets the same draft zero-amount check as an invoice.
                        var document = DocumentService.Load<MTBill>(dataRow.ISN, dataRow.DocType);
                        if (document != null)
                        {
                            if (document.State == DocumentStateSE.Draft.Value)
                            {
                                foreach (var row in document.MTList)
                                {
                                    if (row.Summa == 0)
                                    {
                                        throw new ASException(Resources.ExistsRowWithZeroAmount);
                                    }
                                }
                            }

                            taxBill.Add(document);
                            return;
                        }
                    }
                    else
                    {
                        // This is the catch-all: any type code not matched above is loaded as
                        // MTInvoiceRetail.
                        var document = DocumentService.Load<MTInvoiceRetail>(dataRow.ISN, dataRow.DocType);
                        if (document != null)
                        {
                            if (document.State == DocumentStateSE.Draft.Value)
                            {
                                foreach (var row in document.MTList)
                                {
                                    if (row.Summa == 0)
                                    {
                                        throw new ASException(Resources.ExistsRowWithZeroAmount);
                                    }
                                }
                            }

                            taxInvoicesRetail.Add(document);
                            return;
                        }
                    }
                }
            }
            else
            {
                // In the multi-selection case, rows are processed one after another and nothing
                // returns early. Each document that loads and passes its checks is appended, and a
                // document that loads as null is skipped without error.
                foreach (var dataRow in HostingEnvironment.CurrentViewPanel.GetSelectedRows<DocumentsJournalDataProvider.DataRow>())
                {
                    if (dataRow.DocType == DocumentTypeSE.MTInvoice.Value)
                    {
                        var document = DocumentService.Load<MTInvoice>(dataRow.ISN, dataRow.DocType);

                        if (document != null)
                        {
                            if (document.State == DocumentStateSE.Draft.Value)
                            {
                                foreach (var row in document.MTList)
                                {
                                    if (row.Summa == 0)
                                    {
                                        // The invoice and bill branches here raise the
                                        // selection-specific message. The return and retail
                                        // branches raise the same message as the single-row case.
                                        throw new ASException(QuataVik.SME.Common.Resources.ExistsRowWithZeroAmountInSelection);
                                    }
                                }
                            }

                            taxInvoices.Add(document);
                        }
                    }
                    else if (dataRow.DocType == DocumentTypeSE.MTReturnFromCustomer.Value)
                    {
                        var mtReturnFromCustomer = DocumentService.Load<MTReturnFromCustomer>(dataRow.ISN, dataRow.DocType);
                        if (mtReturnFromCustomer != null)
                        {
                            if (mtReturnFromCustomer.State == DocumentStateSE.Draft.Value)
                            {
                                foreach (var row in mtReturnFromCustomer.MTList)
                                {
                                    if (row.Summa.Value == 0)
                                    {
                                        throw new ASException(Resources.ExistsRowWithZeroAmount);
                                    }
                                }
                            }

                            // Every selected return must carry base invoice number, series and
                            // date. The first one lacking them aborts the loop.
                            if (string.IsNullOrWhiteSpace(mtReturnFromCustomer.BaseDocTaxInvoiceNumber) ||
                                string.IsNullOrWhiteSpace(mtReturnFromCustomer.BaseDocTaxInvoiceSeries) ||
                                !mtReturnFromCustomer.BaseDocTaxInvoiceDate.HasValue)
                            {
                                throw new ASException(Resources.ExistsMTRetWithOutBaseInvNumber);
                            }

                            taxCorrectionInvoices.Add(mtReturnFromCustomer);
                        }
                    }
                    else if (dataRow.DocType == DocumentTypeSE.MTBill.Value)
                    {
                        var document = DocumentService.Load<MTBill>(dataRow.ISN, dataRow.DocType);

                        if (document != null)
                        {
                            if (document.State == DocumentStateSE.Draft.Value)
                            {
                                foreach (var row in document.MTList)
                                {
                                    if (row.Summa == 0)
                                    {
                                        throw new ASException(QuataVik.SME.Common.Resources.ExistsRowWithZeroAmountInSelection);
                                    }
                                }
                            }

                            taxBill.Add(document);
                        }
                    }
                    else
                    {
                        // As in the single-row case, any unmatched type code is treated as a
                        // retail invoice.
                        var document = DocumentService.Load<MTInvoiceRetail>(dataRow.ISN, dataRow.DocType);

                        if (document != null)
                        {
                            if (document.State == DocumentStateSE.Draft.Value)
                            {
                                foreach (var row in document.MTList)
                                {
                                    if (row.Summa == 0)
                                    {
                                        throw new ASException(Resources.ExistsRowWithZeroAmount);
                                    }
                                }
                            }

                            taxInvoicesRetail.Add(document);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The dialog appears at most once. If the list is empty or every invoice is in AMD, the
        /// method returns false without asking.
        /// </summary>
        private bool AllowExportInNCCDialog(List<MTInvoice> taxInvoices)
        {
            foreach (var invDoc in taxInvoices)
            {
                // Only the currency of regular invoices decides this. Returns, retail invoices and
                // bills are not looked at.
                if (invDoc.CurrCode != "AMD")
                {
                    var res = QuataVik.SME.Core.UI.MessageBox.Show(QuataVik.SME.Common.Resources.ConfirmExportInNCC, QuataVik.SME.Common.Resources.ExportDosToEInvoicing, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No);
                    // The first non-AMD invoice ends the scan with the user's answer, and No is
                    // the default button. For [AMD, USD, EUR], one dialog appears while the loop
                    // is on USD, and EUR is never reached.
                    return res == MessageBoxResult.Yes;
                }
            }
            return false;
        }

        /// <summary>
        /// The lists are filtered in place, so callers see the reduced lists afterwards. A list of
        /// exactly one document is handled strictly: a failing document shows a specific message
        /// and ends the check with false, even if other lists hold valid documents. For lists of
        /// any other size, failing documents are removed without a message.
        /// </summary>
        private bool CheckAccDocsForExportEInvoice(List<MTInvoice> taxInvoices, List<MTReturnFromCustomer> taxCorrectionInvoices,
            List<MTInvoiceRetail> taxInvoicesRetail, List<MTBill> taxBill, bool exportInNCC = false)
        {
            // The count is taken before any removal, so the final message reports how many were
            // originally selected. Retail invoices and bills are left out of it. Example: 3
            // invoices and 2 returns, all removed, make the message show 5.
            var totalSelectedInvAndMTRetFromCustCount = taxInvoices.Count + taxCorrectionInvoices.Count;
            if (taxInvoices.Count == 1)
            {
                // Because && binds tighter than ||, this reads as VAT type "1" or "2", or (non-AMD
                // and not exportInNCC). An invoice in USD with exportInNCC true therefore passes
                // this test.
                if (taxInvoices[0].VATType == "1" ||
                    taxInvoices[0].VATType == "2" ||
                    taxInvoices[0].CurrCode != "AMD" && !exportInNCC)
                {
                    Core.UI.MessageBox.Show(QuataVik.SME.Common.Resources.NotAccDoc);
                    return false;
                }
                // Series and number are joined before the blank test, so a value in either one
                // excludes the invoice. Invoices set to the paper export form, or in the deleted
                // state, are excluded as well.
                if (!string.IsNullOrWhiteSpace(taxInvoices[0].TaxInvoiceSeries + taxInvoices[0].TaxInvoiceNumber) ||
                    taxInvoices[0].ExportedType.Trim() == TaxInvoicesWriteTypesSE.TaxInvExportFormPaper.Value ||
                    taxInvoices[0].State == DocumentStateSE.Deleted)
                {
                    Core.UI.MessageBox.Show(Resources.AccDocNotForExport);
                    return false;
                }
            }
            else
            {
                // The loop walks backwards so that removing an item does not shift the indexes
                // still to be visited. An empty list skips the loop.
                for (int i = taxInvoices.Count - 1; i >= 0; i--)
                {
                    if (taxInvoices[i].VATType == "1" ||
                        taxInvoices[i].VATType == "2" ||
                        taxInvoices[i].CurrCode != "AMD" && !exportInNCC ||
                        !string.IsNullOrWhiteSpace(taxInvoices[i].TaxInvoiceSeries + taxInvoices[i].TaxInvoiceNumber) ||
                        taxInvoices[i].ExportedType.Trim() == TaxInvoicesWriteTypesSE.TaxInvExportFormPaper.Value ||
                        taxInvoices[i].State == DocumentStateSE.Deleted)
                    {
                        taxInvoices.Remove(taxInvoices[i]);
                    }
                }
            }

            // Returns use the same rules as invoices. The non-short-circuit & gives the same
            // boolean result here and binds tighter than ||, so the grouping is unchanged.
            if (taxCorrectionInvoices.Count == 1)
            {
                if (taxCorrectionInvoices[0].VATType == "1" || taxCorrectionInvoices[0].VATType == "2" ||
                    taxCorrectionInvoices[0].CurrCode != "AMD" & !exportInNCC)
                {
                    Core.UI.MessageBox.Show(QuataVik.SME.Common.Resources.NotAccDoc);
                    return false;
                }
                if (!string.IsNullOrWhiteSpace(taxCorrectionInvoices[0].TaxInvoiceSeries + taxCorrectionInvoices[0].TaxInvoiceNumber)
                    || taxCorrectionInvoices[0].ExportedType.Trim() == TaxInvoicesWriteTypesSE.TaxInvExportFormPaper.Value ||
                    taxCorrectionInvoices[0].State == DocumentStateSE.Deleted)
                {
                    Core.UI.MessageBox.Show(Resources.AccDocNotForExport);
                    return false;
                }
            }
            else
            {
                for (int i = taxCorrectionInvoices.Count - 1; i >= 0; i--)
                {
                    if (taxCorrectionInvoices[i].VATType == "1" ||
                        taxCorrectionInvoices[i].VATType == "2" ||
                        taxCorrectionInvoices[i].CurrCode != "AMD" & !exportInNCC ||
                        !string.IsNullOrWhiteSpace(taxCorrectionInvoices[i].TaxInvoiceSeries + taxCorrectionInvoices[i].TaxInvoiceNumber) ||
                        taxCorrectionInvoices[i].ExportedType.Trim() == TaxInvoicesWriteTypesSE.TaxInvExportFormPaper.Value ||
                        taxCorrectionInvoices[i].State == DocumentStateSE.Deleted)
                    {
                        taxCorrectionInvoices.Remove(taxCorrectionInvoices[i]);
                    }
                }
            }

            // Retail invoices are excluded only for VAT type "2". A non-AMD currency always
            // excludes them, whatever exportInNCC says.
            if (taxInvoicesRetail.Count == 1)
            {
                // Unlike invoices and returns, this currency test does not look at exportInNCC.
                // Example: a single EUR retail invoice always shows the not-accounting-document
                // message.
                if (taxInvoicesRetail[0].VATType == "2" || taxInvoicesRetail[0].CurrCode != "AMD")
                {
                    Core.UI.MessageBox.Show(QuataVik.SME.Common.Resources.NotAccDoc);
                    return false;
                }
                if (!string.IsNullOrWhiteSpace(taxInvoicesRetail[0].TaxInvoiceSeries + taxInvoicesRetail[0].TaxInvoiceNumber)
                    || taxInvoicesRetail[0].ExportedType.Trim() == TaxInvoicesWriteTypesSE.TaxInvExportFormPaper.Value ||
                    taxInvoicesRetail[0].State == DocumentStateSE.Deleted)
                {
                    Core.UI.MessageBox.Show(Resources.AccDocNotForExport);
                    return false;
                }
            }
            else
            {
                // This applies the same retail rules to the whole list, walking backwards for the
                // same index reason as above.
                for (int i = taxInvoicesRetail.Count - 1; i >= 0; i--)
                {
                    if (taxInvoicesRetail[i].VATType == "2" ||
                        taxInvoicesRetail[i].CurrCode != "AMD" ||
                        !string.IsNullOrWhiteSpace(taxInvoicesRetail[i].TaxInvoiceSeries + taxInvoicesRetail[i].TaxInvoiceNumber) ||
                        taxInvoicesRetail[i].ExportedType.Trim() == TaxInvoicesWriteTypesSE.TaxInvExportFormPaper.Value ||
                        taxInvoicesRetail[i].State == DocumentStateSE.Deleted)
                    {
                        taxInvoicesRetail.Remove(taxInvoicesRetail[i]);
                    }
                }
            }

            // Bills are excluded for VAT type "1" or "2", and for any non-AMD currency, again
            // without regard to exportInNCC.
            if (taxBill.Count == 1)
            {
                if (taxBill[0].VATType == "1" ||
                    taxBill[0].VATType == "2" ||
                    taxBill[0].CurrCode != "AMD")
                {
                    Core.UI.MessageBox.Show(QuataVik.SME.Common.Resources.NotAccDoc);
                    return false;
                }
                if (!string.IsNullOrWhiteSpace(taxBill[0].TaxInvoiceSeries + taxBill[0].TaxInvoiceNumber)
                    || taxBill[0].ExportedType.Trim() == TaxInvoicesWriteTypesSE.TaxInvExportFormPaper.Value ||
                    taxBill[0].State == DocumentStateSE.Deleted)
                {
                    Core.UI.MessageBox.Show(Resources.AccDocNotForExport);
                    return false;
                }
            }
            else
            {
                // A bill is removed when any one of the listed conditions holds, so a bill must
                // pass every one to stay.
                for (int i = taxBill.Count - 1; i >= 0; i--)
                {
                    if (taxBill[i].VATType == "1" ||
                        taxBill[i].VATType == "2" ||
                        taxBill[i].CurrCode != "AMD" ||
                        !string.IsNullOrWhiteSpace(taxBill[i].TaxInvoiceSeries + taxBill[i].TaxInvoiceNumber) ||
                        taxBill[i].ExportedType.Trim() == TaxInvoicesWriteTypesSE.TaxInvExportFormPaper.Value ||
                        taxBill[i].State == DocumentStateSE.Deleted)
                    {
                        taxBill.Remove(taxBill[i]);
                    }
                }
            }
            // A single document that passed its checks is still in its list, so this fails only
            // when every list ended up empty. It returns true as soon as any list keeps at least
            // one document.
            if (taxInvoices.Count == 0 && taxCorrectionInvoices.Count == 0 && taxInvoicesRetail.Count == 0 && taxBill.Count == 0)
            {
                // The count placed into the message is the one computed before filtering, not the
                // number remaining.
                Core.UI.MessageBox.Show(string.Format(QuataVik.SME.Common.Resources.SelectedAccDocsNotForExportToXML, totalSelectedInvAndMTRetFromCustCount));
                return false;
            }
            else return true;
        }
    }
}
