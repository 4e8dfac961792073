/*
 * Converts the invoices, retail invoices, bills and correction invoices chosen in a documents
 * journal into tax-service documents, and sorts them into goods or service lists, either as
 * accounting documents or as invoices. Before conversion, each source document passes a
 * classifier-code check whose strictness comes from the parameters service. In warning mode the
 * user is asked once, and that answer holds for every later document of every kind. A failing
 * document is recorded in the shared error report and the loop moves on to the next one. The
 * caller gets the filled output lists through ref parameters, a flag saying that something was
 * exported, and the list of created documents.
 */
using QuataVik.SME.Common;
using static QuataVik.SME.Common.Constants.Common;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Common.Services;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.HelpClasses;
using QuataVik.SME.Core.UI.Report;
using QuataVik.SME.Trade.Client.Data.Reports;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.Documents;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.Cloud.Client;
using QuataVik.TaxService;
using QuataVik.TaxService.Models.AccDocs;
using QuataVik.TaxService.Models.Invoices;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO.Compression;
using System.Linq;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Windows;
using ParametersExtensions = QuataVik.SME.Trade.Common.Parameters.ParametersExtensions;
using DocumentTypeSE = QuataVik.SME.Trade.Common.SmartEnums.DocumentTypeSE;

namespace QuataVik.SME.Trade.UI.DataView
{
    /// <summary>
    /// Основа для журналов документов
    /// </summary>
    public abstract partial class DocumentsJournal<R, P> : DocumentDataView<DocumentsJournalDataProvider.DataRow, DocumentsJournalDataProvider.Param>
    {
        #region ✅ ExportInvoicesToTaxService
        /// <summary>
        /// Runs four loops in a fixed order: invoices, retail invoices, bills, then correction
        /// invoices. That order decides which offending document triggers the single warning
        /// prompt, and it also sets the order of the returned list and of each output list. For
        /// each document the method checks classifier codes, builds a TaxDocument through
        /// CreateTaxDocument, records it with its DocumentTypeSE, and adds a converted copy to one
        /// of the four ref lists chosen by isAccDoc and _invExpType. isReasonableUpdateDoc is only
        /// ever set to true here, so a caller-supplied true stays true.
        /// </summary>
        private List<(TaxDocument, DocumentTypeSE)> ExportInvoicesToTaxService(
                    ref EnumerateErrorsReportViewer errorRepViewer,
                    List<MTInvoice> invoices,
                    List<MTReturnFromCustomer> correctionInvoices,
                    List<MTInvoiceRetail> retailInvoices,
                    List<MTBill> bill,
                    ref bool isReasonableUpdateDoc,
                    bool isAccDoc,
                    ref List<Service> serviceInvoices,
                    ref List<Good> goodInvoices,
                    ref List<AccDocServices> servAccDocs,
                    ref List<AccDocGoods> goodAccDocs)
        {
            // Each document whose TaxDocument was built is added here with its source type, and
            // this happens before it is routed to an output list. If routing then throws, the pair
            // stays in this list while the document is also reported as an error.
            List<(TaxDocument, DocumentTypeSE)> errorsWithClassifierCodeDocuments = new List<(TaxDocument, DocumentTypeSE)>();

            // yesSet records that the warning prompt has been shown, and yesToAll holds the
            // answer. Both live for the whole call and span all four loops, so the user is asked
            // at most once per export.
            bool yesToAll = false;
            bool yesSet = false;

            // True only when a non-blank export type equals the goods row type. It widens the
            // classifier check to every row whatever its ItemType, and the same flag is forwarded
            // to CreateTaxDocument.
            bool isSelectedExportTypeGood = !string.IsNullOrWhiteSpace(_invExpType) && _invExpType == InvoiceRowTypeSE.Goods.Value;

            // Plain invoices are processed first and recorded as MTInvoice.
            foreach (var item in invoices)
            {
                // All the work for one document sits inside this try. A check failure or
                // conversion error is reported against item.ISN and the next invoice is processed,
                // but any prompt answer stored before the throw stays in effect.
                try
                {
                    // The check runs unless the mode is DontCheck, and it fires when at least one
                    // relevant row has a blank or whitespace CPACode. Relevant rows are all rows
                    // when the goods export type is selected, otherwise only rows of goods type.
                    // For example, with no export type chosen, a service row lacking a code
                    // passes, but a goods row lacking a code triggers the check.
                    if (ParametersExtensions.CPACheckMode(Settings.ParametersService) != CheckModeSE.DontCheck
                        && item.MTList.FirstOrDefault(p => (isSelectedExportTypeGood || p.ItemType == InvoiceRowTypeSE.Goods.Value) && string.IsNullOrWhiteSpace(p.CPACode)) != null)
                    {
                        // Warning mode lets the user override the check. Any other checking mode
                        // rejects the document outright in the else branch below.
                        if (ParametersExtensions.CPACheckMode(Settings.ParametersService) == CheckModeSE.Warning)
                        {
                            // Only the first offending document across all four loops shows the
                            // prompt; later ones reuse the stored answer.
                            if (!yesSet)
                            {
                                // Answering No rejects this document and, through the stored
                                // answer, every later offending one. Answering Yes lets them all
                                // through.
                                if (QuataVik.SME.Core.UI.MessageBox.Show(QuataVik.SME.Trade.Common.Resources.ClassifierCheck + ": " + QuataVik.SME.Common.Resources.AskContinue, QuataVik.SME.Common.Resources.ExportToTaxProgram, MessageBoxButton.YesNo, MessageBoxImage.Warning, MessageBoxResult.No) == MessageBoxResult.No)
                                {
                                    // Recording the refusal before throwing makes later offending
                                    // documents fail in the else branch below without a new
                                    // prompt.
                                    yesSet = true;
                                    yesToAll = false;
                                    // The message pairs the classifier-check text with the
                                    // document's type and number, and the catch below reports it
                                    // against this document.
                                    throw new ASException(QuataVik.SME.Trade.Common.Resources.ClassifierCheck + Environment.NewLine + DocumentHelpers.GetDocumentDescription(item, DocumentDescriptionMode.TypeNum, ""));
                                }
                                else
                                {
                                    // Yes lets this document and every later document with missing
                                    // codes go on to conversion.
                                    yesSet = true;
                                    yesToAll = true;
                                }
                            }
                            else
                            {
                                // Example: invoices A, B and C, where A and C lack codes. If the
                                // answer at A was No, A is reported, B exports, and C is reported
                                // here without a prompt. If the answer was Yes, all three export.
                                if (!yesToAll)
                                {
                                    throw new ASException(QuataVik.SME.Trade.Common.Resources.ClassifierCheck + Environment.NewLine + DocumentHelpers.GetDocumentDescription(item, DocumentDescriptionMode.TypeNum, ""));
                                }
                            }
                        }
                        else
                        {
                            // In a strict mode no prompt is shown and each offending document is
                            // reported.
                            throw new ASException(QuataVik.SME.Trade.Common.Resources.ClassifierCheck + Environment.NewLine + DocumentHelpers.GetDocumentDescription(item, DocumentDescriptionMode.TypeNum, ""));
                        }
                    }

                    // Conversion happens only after the check passes, and it receives the same
                    // export-type flag that the check used.
                    TaxDocument doc = CreateTaxDocument(item, isSelectedExportTypeGood);

                    errorsWithClassifierCodeDocuments.Add((doc, DocumentTypeSE.MTInvoice));

                    // isAccDoc chooses the accounting-document lists over the invoice lists.
                    // Within either, _invExpType chooses goods or services.
                    if (isAccDoc)
                    {
                        // With no export type chosen, a document goes to the goods list if any row
                        // is of goods type. For example, one goods row among five service rows is
                        // enough.
                        if (string.IsNullOrWhiteSpace(_invExpType))
                        {
                            //Теперь должен проверить документ целезом
                            if (item.MTList.Any(r => r.ItemType == InvoiceRowTypeSE.Goods.Value))
                            {
                                goodAccDocs.Add(TaxServiceHelper.CreateGoodAccDoc(doc));
                            }
                            else
                            {
                                servAccDocs.Add(TaxServiceHelper.CreateServiceAccDoc(doc));
                            }
                        }
                        else
                        {
                            // A chosen export type overrides row contents. Every document goes to
                            // the goods list when _invExpType matches the goods value of
                            // TaxAccAndInvoiceDocsTypeSE, and to the services list for any other
                            // value.
                            if (_invExpType == TaxAccAndInvoiceDocsTypeSE.Goods.Value)
                            {
                                goodAccDocs.Add(TaxServiceHelper.CreateGoodAccDoc(doc));
                            }
                            else
                            {
                                servAccDocs.Add(TaxServiceHelper.CreateServiceAccDoc(doc));
                            }
                        }
                    }
                    else
                    {
                        // Same routing as the accounting branch, but it builds invoice documents
                        // for the invoice lists.
                        if (string.IsNullOrWhiteSpace(_invExpType))
                        {
                            //Теперь должен проверить документ целезом
                            if (item.MTList.Any(r => r.ItemType == InvoiceRowTypeSE.Goods.Value))
                            {
                                goodInvoices.Add(TaxServiceHelper.CreateGoodInvoiceDoc(doc));
                            }
                            else
                            {
                                serviceInvoices.Add(TaxServiceHelper.CreateServiceInvoiceDoc(doc));
                            }
                        }
                        else
                        {
                            if (_invExpType == TaxAccAndInvoiceDocsTypeSE.Goods.Value)
                            {
                                goodInvoices.Add(TaxServiceHelper.CreateGoodInvoiceDoc(doc));
                            }
                            else
                            {
                                serviceInvoices.Add(TaxServiceHelper.CreateServiceInvoiceDoc(doc));
                            }
                        }
                    }

                    // Copies the row identifier map produced during conversion back onto the
                    // source invoice, so the caller's objects carry it after the call.
                    item.ROWISNDict = doc.ROWISNDict;
                    // Set only after a document is fully converted and routed, so it keeps its
                    // passed-in value if every document failed.
                    isReasonableUpdateDoc = true;
                }
                catch (Exception ex)
                {
                    // Errors are collected rather than rethrown, so the loop continues and the
                    // method returns normally even when every document fails.
                    errorRepViewer.AddError(ex, item.ISN, true);
                }
            }

            // Retail invoices go through the same check, the same shared prompt state and the same
            // conversion, and are recorded as MTSaleRetail.
            foreach (var item in retailInvoices)
            {
                try
                {
                    if (ParametersExtensions.CPACheckMode(Settings.ParametersService) != CheckModeSE.DontCheck
                        && item.MTList.FirstOrDefault(p => (isSelectedExportTypeGood || p.ItemType == InvoiceRowTypeSE.Goods.Value) && string.IsNullOrWhiteSpace(p.CPACode)) != null)
                    {
                        if (ParametersExtensions.CPACheckMode(Settings.ParametersService) == CheckModeSE.Warning)
                        {
                            if (!yesSet)
                            {
                                if (QuataVik.SME.Core.UI.MessageBox.Show(QuataVik.SME.Trade.Common.Resources.ClassifierCheck + ": " + QuataVik.SME.Common.Resources.AskContinue, QuataVik.SME.Common.Resources.ExportToTaxProgram, MessageBoxButton.YesNo, MessageBoxImage.Warning, MessageBoxResult.No) == MessageBoxResult.No)
                                {
                                    yesSet = true;
                                    yesToAll = false;
                                    throw new ASException(QuataVik.SME.Trade.Common.Resources.ClassifierCheck + Environment.NewLine + DocumentHelpers.GetDocumentDescription(item, DocumentDescriptionMode.TypeNum, ""));
                                }
                                else
                                {
                                    yesSet = true;
                                    yesToAll = true;
                                }
                            }
                            else
                            {
                                if (!yesToAll)
                                {
                                    throw new ASException(QuataVik.SME.Trade.Common.Resources.ClassifierCheck + Environment.NewLine + DocumentHelpers.GetDocumentDescription(item, DocumentDescriptionMode.TypeNum, ""));
                                }
                            }
                        }
                        else
                        {
                            throw new ASException(QuataVik.SME.Trade.Common.Resources.ClassifierCheck + Environment.NewLine + DocumentHelpers.GetDocumentDescription(item, DocumentDescriptionMode.TypeNum, ""));
                        }
                    }

                    // The export-type flag is the same one used by the check above.
                    TaxDocument doc = CreateTaxDocument(item, isSelectedExportTypeGood);

                    errorsWithClassifierCodeDocuments.Add((doc, DocumentTypeSE.MTSaleRetail));

                    if (isAccDoc)
                    {
                        // Here the test is written inversely: no goods rows sends the document to
                        // services, otherwise to goods. This gives the same result as the Any test
                        // in the invoice loop.
                        if (string.IsNullOrWhiteSpace(_invExpType))
                        {
                            //Теперь должен проверить документ целезом
                            if (item.MTList.Where(r => r.ItemType == InvoiceRowTypeSE.Goods.Value).ToList().Count == 0)
                            {
                                servAccDocs.Add(TaxServiceHelper.CreateServiceAccDoc(doc));
                            }
                            else
                            {
                                goodAccDocs.Add(TaxServiceHelper.CreateGoodAccDoc(doc));
                            }

                        }
                        else
                        {
                            if (_invExpType == TaxAccAndInvoiceDocsTypeSE.Goods.Value)
                            {
                                goodAccDocs.Add(TaxServiceHelper.CreateGoodAccDoc(doc));
                            }
                            else
                            {
                                servAccDocs.Add(TaxServiceHelper.CreateServiceAccDoc(doc));
                            }
                        }
                    }
                    else
                    {
                        if (string.IsNullOrWhiteSpace(_invExpType))
                        {
                            //Теперь должен проверить документ целезом
                            if (item.MTList.Where(r => r.ItemType == InvoiceRowTypeSE.Goods.Value).ToList().Count == 0)
                            {
                                serviceInvoices.Add(TaxServiceHelper.CreateServiceInvoiceDoc(doc));
                            }
                            else
                            {
                                goodInvoices.Add(TaxServiceHelper.CreateGoodInvoiceDoc(doc));
                            }
                        }
                        else
                        {
                            if (_invExpType == TaxAccAndInvoiceDocsTypeSE.Goods.Value)
                            {
                                goodInvoices.Add(TaxServiceHelper.CreateGoodInvoiceDoc(doc));
                            }
                            else
                            {
                                serviceInvoices.Add(TaxServiceHelper.CreateServiceInvoiceDoc(doc));
                            }
                        }
                    }

                    // As for plain invoices, the row identifier map is copied back onto the retail
                    // invoice.
                    item.ROWISNDict = doc.ROWISNDict;

                    isReasonableUpdateDoc = true;
                }
                catch (Exception ex)
                {
                    errorRepViewer.AddError(ex, item.ISN, true);
                }
            }

            // Bills follow the same path and are recorded as MTBill. A prompt answered in an
            // earlier loop still applies here.
            foreach (var item in bill)
            {
                try
                {
                    if (ParametersExtensions.CPACheckMode(Settings.ParametersService) != CheckModeSE.DontCheck
                        && item.MTList.FirstOrDefault(p => (isSelectedExportTypeGood || p.ItemType == InvoiceRowTypeSE.Goods.Value) && string.IsNullOrWhiteSpace(p.CPACode)) != null)
                    {
                        if (ParametersExtensions.CPACheckMode(Settings.ParametersService) == CheckModeSE.Warning)
                        {
                            if (!yesSet)
                            {
                                if (QuataVik.SME.Core.UI.MessageBox.Show(QuataVik.SME.Trade.Common.Resources.ClassifierCheck + ": " + QuataVik.SME.Common.Resources.AskContinue, QuataVik.SME.Common.Resources.ExportToTaxProgram, MessageBoxButton.YesNo, MessageBoxImage.Warning, MessageBoxResult.No) == MessageBoxResult.No)
                                {
                                    yesSet = true;
                                    yesToAll = false;
                                    throw new ASException(QuataVik.SME.Trade.Common.Resources.ClassifierCheck + Environment.NewLine + DocumentHelpers.GetDocumentDescription(item, DocumentDescriptionMode.TypeNum, ""));
                                }
                                else
                                {
                                    yesSet = true;
                                    yesToAll = true;
                                }
                            }
                            else
                            {
                                if (!yesToAll)
                                {
                                    throw new ASException(QuataVik.SME.Trade.Common.Resources.ClassifierCheck + Environment.NewLine + DocumentHelpers.GetDocumentDescription(item, DocumentDescriptionMode.TypeNum, ""));
                                }
                            }
                        }
                        else
                        {
                            throw new ASException(QuataVik.SME.Trade.Common.Resources.ClassifierCheck + Environment.NewLine + DocumentHelpers.GetDocumentDescription(item, DocumentDescriptionMode.TypeNum, ""));
                        }
                    }

                    TaxDocument doc = CreateTaxDocument(item, isSelectedExportTypeGood);

                    // Bills are paired with MTBill so the returned list keeps each document's
                    // source kind.
                    errorsWithClassifierCodeDocuments.Add((doc, DocumentTypeSE.MTBill));

                    if (isAccDoc)
                    {
                        if (string.IsNullOrWhiteSpace(_invExpType))
                        {
                            //Теперь должен проверить документ целезом
                            if (item.MTList.Where(r => r.ItemType == InvoiceRowTypeSE.Goods.Value).ToList().Count == 0)
                            {
                                servAccDocs.Add(TaxServiceHelper.CreateServiceAccDoc(doc));
                            }
                            else
                            {
                                goodAccDocs.Add(TaxServiceHelper.CreateGoodAccDoc(doc));
                            }
                        }
                        else
                        {
                            if (_invExpType == TaxAccAndInvoiceDocsTypeSE.Goods.Value)
                            {
                                goodAccDocs.Add(TaxServiceHelper.CreateGoodAccDoc(doc));
                            }
                            else
                            {
                                servAccDocs.Add(TaxServiceHelper.CreateServiceAccDoc(doc));
                            }
                        }
                    }
                    else
                    {
                        if (string.IsNullOrWhiteSpace(_invExpType))
                        {
                            //Теперь должен проверить документ целезом
                            if (item.MTList.Where(r => r.ItemType == InvoiceRowTypeSE.Goods.Value).ToList().Count == 0)
                            {
                                serviceInvoices.Add(TaxServiceHelper.CreateServiceInvoiceDoc(doc));
                            }
                            else
                            {
                                goodInvoices.Add(TaxServiceHelper.CreateGoodInvoiceDoc(doc));
                            }
                        }
                        else
                        {
                            if (_invExpType == TaxAccAndInvoiceDocsTypeSE.Goods.Value)
                            {
                                goodInvoices.Add(TaxServiceHelper.CreateGoodInvoiceDoc(doc));
                            }
                            else
                            {
                                serviceInvoices.Add(TaxServiceHelper.CreateServiceInvoiceDoc(doc));
                            }
                        }
                    }

                    // Only bills have this flag cleared, and only once conversion and routing have
                    // succeeded. A bill that fails keeps its previous value.
                    item.IsRegenerateTransactionsRequired = false;

                    // The row identifier map is copied back after the flag is cleared, then the
                    // success flag is set.
                    item.ROWISNDict = doc.ROWISNDict;

                    isReasonableUpdateDoc = true;
                }
                catch (Exception ex)
                {
                    errorRepViewer.AddError(ex, item.ISN, true);
                }
            }

            // Correction invoices are processed last and recorded as MTReturnFromCustomer. Unlike
            // the other three kinds, they get no ROWISNDict copied back.
            foreach (var item in correctionInvoices)
            {
                try
                {
                    if (ParametersExtensions.CPACheckMode(Settings.ParametersService) != CheckModeSE.DontCheck
                        && item.MTList.FirstOrDefault(p => (isSelectedExportTypeGood || p.ItemType == InvoiceRowTypeSE.Goods.Value) && string.IsNullOrWhiteSpace(p.CPACode)) != null)
                    {
                        if (ParametersExtensions.CPACheckMode(Settings.ParametersService) == CheckModeSE.Warning)
                        {
                            if (!yesSet)
                            {
                                if (QuataVik.SME.Core.UI.MessageBox.Show(QuataVik.SME.Trade.Common.Resources.ClassifierCheck + ": " + QuataVik.SME.Common.Resources.AskContinue, QuataVik.SME.Common.Resources.ExportToTaxProgram, MessageBoxButton.YesNo, MessageBoxImage.Warning, MessageBoxResult.No) == MessageBoxResult.No)
                                {
                                    yesSet = true;
                                    yesToAll = false;
                                    throw new ASException(QuataVik.SME.Trade.Common.Resources.ClassifierCheck + Environment.NewLine + DocumentHelpers.GetDocumentDescription(item, DocumentDescriptionMode.TypeNum, ""));
                                }
                                else
                                {
                                    yesSet = true;
                                    yesToAll = true;
                                }
                            }
                            else
                            {
                                if (!yesToAll)
                                {
                                    throw new ASException(QuataVik.SME.Trade.Common.Resources.ClassifierCheck + Environment.NewLine + DocumentHelpers.GetDocumentDescription(item, DocumentDescriptionMode.TypeNum, ""));
                                }
                            }
                        }
                        else
                        {
                            throw new ASException(QuataVik.SME.Trade.Common.Resources.ClassifierCheck + Environment.NewLine + DocumentHelpers.GetDocumentDescription(item, DocumentDescriptionMode.TypeNum, ""));
                        }
                    }

                    // Built the same way as the other kinds, once the classifier check has passed.
                    TaxDocument doc = CreateTaxDocument(item, isSelectedExportTypeGood);

                    errorsWithClassifierCodeDocuments.Add((doc, DocumentTypeSE.MTReturnFromCustomer));

                    if (isAccDoc)
                    {
                        if (string.IsNullOrWhiteSpace(_invExpType))
                        {
                            //Теперь должен проверить документ целезом
                            if (item.MTList.Where(r => r.ItemType == InvoiceRowTypeSE.Goods.Value).ToList().Count == 0)
                            {
                                servAccDocs.Add(TaxServiceHelper.CreateServiceAccDoc(doc));
                            }
                            else
                            {
                                goodAccDocs.Add(TaxServiceHelper.CreateGoodAccDoc(doc));
                            }
                        }
                        else
                        {
                            if (_invExpType == TaxAccAndInvoiceDocsTypeSE.Goods.Value)
                            {
                                goodAccDocs.Add(TaxServiceHelper.CreateGoodAccDoc(doc));
                            }
                            else
                            {
                                servAccDocs.Add(TaxServiceHelper.CreateServiceAccDoc(doc));
                            }
                        }
                    }
                    else
                    {
                        if (string.IsNullOrWhiteSpace(_invExpType))
                        {
                            //Теперь должен проверить документ целезом
                            if (item.MTList.Where(r => r.ItemType == InvoiceRowTypeSE.Goods.Value).ToList().Count == 0)
                            {
                                serviceInvoices.Add(TaxServiceHelper.CreateServiceInvoiceDoc(doc));
                            }
                            else
                            {
                                goodInvoices.Add(TaxServiceHelper.CreateGoodInvoiceDoc(doc));
                            }
                        }
                        else
                        {
                            if (_invExpType == TaxAccAndInvoiceDocsTypeSE.Goods.Value)
                            {
                                goodInvoices.Add(TaxServiceHelper.CreateGoodInvoiceDoc(doc));
                            }
                            else
                            {
                                serviceInvoices.Add(TaxServiceHelper.CreateServiceInvoiceDoc(doc));
                            }
                        }
                    }

                    // For correction invoices only the success flag is set; the source object is
                    // not updated from the created document.
                    isReasonableUpdateDoc = true;
                }
                catch (Exception ex)
                {
                    errorRepViewer.AddError(ex, item.ISN, true);
                }
            }

            // Returns the created documents in loop order, or an empty list when nothing
            // converted. The four output lists hold copies converted from these same TaxDocuments.
            return errorsWithClassifierCodeDocuments;
        }
        #endregion
    }
}
