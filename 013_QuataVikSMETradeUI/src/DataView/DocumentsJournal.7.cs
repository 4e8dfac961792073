/*
 * Exports the journal's selected sales documents (invoices, retail invoices, return corrections
 * and bills) to the tax service, either as an XML file or as drafts uploaded one by one through
 * the e-invoicing client. ExportInvoicesForEInvoicing groups the documents, validates them and
 * asks for the export type. It then lets ExportInvoicesToTaxService turn them into goods and
 * service lists, which are written or uploaded. The ISNs that got through drive a data processing
 * request that updates each document's tax invoice fields, then an optional marking export and a
 * refresh of the current panel. The fields _eInvExportType and _exportEmarkCodes are read here
 * only after GetInvExportType has returned true.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Exceptions;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Common.Models.UIRequests;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DPR;
using QuataVik.SME.Core.UI.Report;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.Client.Data.Reports;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.DPR;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.TaxService.Models.AccDocs;
using QuataVik.TaxService.Models.Invoices;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Grid;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Windows.Input;
using GlobalSettings = QuataVik.SME.Core.UI.Settings;
using DocumentTypeSE = QuataVik.SME.Trade.Common.SmartEnums.DocumentTypeSE;

namespace QuataVik.SME.Trade.UI.DataView
{
    public abstract partial class DocumentsJournal<R, P> : DocumentDataView<DocumentsJournalDataProvider.DataRow, DocumentsJournalDataProvider.Param>
    {
        /// <summary>
        /// isAccDoc switches the whole path to accounting documents: a different validation check,
        /// default file name, XML writer, client endpoints and message texts.
        /// </summary>
        public void ExportInvoicesForEInvoicing(bool isAccDoc = false)
        {
            // These four lists start empty and are filled through ref by GroupDocsByTypeForExport,
            // one list per source document type.
            var invoices = new System.Collections.Generic.List<MTInvoice>();
            var retailInvoices = new System.Collections.Generic.List<MTInvoiceRetail>();
            var correctionInvoices = new System.Collections.Generic.List<MTReturnFromCustomer>();
            var bill = new System.Collections.Generic.List<MTBill>();
            // Stays empty unless the file route is chosen and a path is picked, yet it is still
            // passed to the marking export on either route.
            var filePath = "";

            GroupDocsByTypeForExport(ref invoices, ref retailInvoices, ref correctionInvoices, ref bill);

            // The result is handed to whichever validation check runs below, so both paths apply
            // the same NCC dialog rule.
            var allowExportInNCCDialog = AllowExportInNCCDialog(invoices);

            // Set through ref by ExportInvoicesToTaxService; it stays false when no conversion ran
            // (for example a cancelled save dialog), and then the view panel is not refreshed.
            var isDocsProcessed = false;
            // Short-circuiting means only the check that matches isAccDoc runs; if it fails,
            // nothing is exported and no message is shown.
            if ((isAccDoc && CheckAccDocsForExportEInvoice(invoices, correctionInvoices, retailInvoices, bill, allowExportInNCCDialog)) ||
               (!isAccDoc && CheckInvoicesForExportEInvoice(invoices, correctionInvoices, retailInvoices, bill, allowExportInNCCDialog)))
            {
                // A false answer ends the method silently, before the wait cursor is set.
                if (GetInvExportType(isAccDoc))
                {
                    Mouse.OverrideCursor = Cursors.Wait;
                    var errorRepViewer = new EnumerateErrorsReportViewer(SME.Common.Resources.ASerrWindow, "ExportInvoicesToTaxService");
                    var servInvoices = new System.Collections.Generic.List<Service>();
                    var goodsInvoices = new System.Collections.Generic.List<Good>();
                    var serviceAccDocs = new System.Collections.Generic.List<AccDocServices>();
                    var goodsAccDocs = new System.Collections.Generic.List<AccDocGoods>();
                    var uploadedIsnList = new System.Collections.Generic.List<Guid>();
                    // Pairs each converted tax document with its source type; failed uploads are
                    // removed from it so that markings are only exported for documents that
                    // reached the tax service.
                    var exportedInvoices = new System.Collections.Generic.List<(TaxDocument, DocumentTypeSE)>();
                    var reportTitle = "";

                    // File route: documents are converted and written to one XML file instead of
                    // being uploaded individually.
                    if (_eInvExportType == TaxServiceSourceTypeSE.File.Value)
                    {
                        // A blank or whitespace path is treated as a cancelled dialog, so
                        // uploadedIsnList stays empty and the message below reports zero.
                        filePath = TaxServiceHelper.ShowSaveFileDialog(isAccDoc ? "AccDocExport" : "InvoiceExport");

                        if (!string.IsNullOrWhiteSpace(filePath))
                        {
                            // Fills the four goods and service lists through ref and records
                            // conversion errors in errorRepViewer.
                            exportedInvoices = ExportInvoicesToTaxService(ref errorRepViewer, invoices, correctionInvoices,
                                retailInvoices, bill, ref isDocsProcessed, isAccDoc, ref servInvoices, ref goodsInvoices, ref serviceAccDocs, ref goodsAccDocs);

                            // Authentication happens before the client dispatcher writes the file,
                            // even though nothing is uploaded on this route.
                            GlobalSettings.TaxService.Authenticate();

                            if (isAccDoc)
                            {
                                GlobalSettings.TaxService.Client.Dispatcher.CreateAccDocsXMLFile(filePath,
                                     goodsAccDocs, serviceAccDocs, null!);
                            }
                            else
                            {
                                GlobalSettings.TaxService.Client.Dispatcher.CreateInvoicesXMLFile(filePath,
                                     goodsInvoices, null!, servInvoices);
                            }

                            // On the file route every converted document counts as exported,
                            // because the file is written as a whole with no per-document failure
                            // handling.
                            uploadedIsnList.AddRange(goodsAccDocs.Select(p => p.Id));
                            uploadedIsnList.AddRange(serviceAccDocs.Select(p => p.Id));
                            uploadedIsnList.AddRange(goodsInvoices.Select(p => p.Id));
                            uploadedIsnList.AddRange(servInvoices.Select(p => p.Id));

                            // The title becomes the LogComment of the field-update request below.
                            reportTitle = isAccDoc ? SME.Common.Resources.ExportAccDocToXML_For_e_Invoicing : SME.Common.Resources.ExportToXmlInvoices;
                        }
                    }
                    else if (_eInvExportType == TaxServiceSourceTypeSE.EInvoicing.Value && TaxServiceHelper.EnsureTaxServiceAuthenticationCompleted())
                    {
                        // exporting values
                        exportedInvoices = ExportInvoicesToTaxService(ref errorRepViewer, invoices, correctionInvoices,
                            retailInvoices, bill, ref isDocsProcessed, isAccDoc, ref servInvoices, ref goodsInvoices, ref serviceAccDocs, ref goodsAccDocs);

                        // Each draft is created in its own try block, so one rejected document is
                        // logged and skipped while the rest still upload.
                        if (isAccDoc)
                        {
                            foreach (var accDocGood in goodsAccDocs)
                            {
                                try
                                {
                                    GlobalSettings.TaxService.Client.AccDocGoods.CreateDraft(accDocGood, false, true);
                                    uploadedIsnList.Add(accDocGood.Id);
                                }
                                catch (Exception ex)
                                {
                                    // Matching is by ISN against the draft's Id, so the failed
                                    // document drops out of the marking export as well as the
                                    // uploaded count.
                                    exportedInvoices.RemoveAll(x => x.Item1.ISN == accDocGood.Id);
                                    errorRepViewer.AddError(ex.Message, accDocGood.Id);
                                }
                            }
                            foreach (var accDocService in serviceAccDocs)
                            {
                                try
                                {
                                    GlobalSettings.TaxService.Client.AccDocServices.CreateDraft(accDocService, false);
                                    uploadedIsnList.Add(accDocService.Id);
                                }
                                catch (Exception ex)
                                {
                                    exportedInvoices.RemoveAll(x => x.Item1.ISN == accDocService.Id);
                                    errorRepViewer.AddError(ex.Message, accDocService.Id);
                                }
                            }
                        }
                        else
                        {
                            // Invoice route: goods and service invoice drafts are uploaded in that
                            // order with the same per-document error handling as above.
                            foreach (var goodInvoice in goodsInvoices)
                            {
                                try
                                {
                                    GlobalSettings.TaxService.Client.Goods.CreateDraft(goodInvoice, false, true);
                                    uploadedIsnList.Add(goodInvoice.Id);
                                }
                                catch (Exception ex)
                                {
                                    exportedInvoices.RemoveAll(x => x.Item1.ISN == goodInvoice.Id);
                                    errorRepViewer.AddError(ex.Message, goodInvoice.Id);
                                }
                            }
                            foreach (var serviceInvoice in servInvoices)
                            {
                                try
                                {
                                    GlobalSettings.TaxService.Client.Services.CreateDraft(serviceInvoice, false);
                                    uploadedIsnList.Add(serviceInvoice.Id);
                                }
                                catch (Exception ex)
                                {
                                    exportedInvoices.RemoveAll(x => x.Item1.ISN == serviceInvoice.Id);
                                    errorRepViewer.AddError(ex.Message, serviceInvoice.Id);
                                }
                            }
                        }

                        // One log title is used for the upload route whether or not accounting
                        // documents were sent.
                        reportTitle = SME.Common.Resources.ExportToTaxProgram;
                    }

                    // The cursor is restored before the modal message box so the user is not left
                    // with a wait cursor while it is open.
                    Mouse.OverrideCursor = null;

                    // Send to UI
                    MessageBox.Show(
                        string.Format(isAccDoc ? Trade.Common.Resources.AccDocExportedCount : SME.Common.Resources.TaxInvExportedCount, uploadedIsnList.Count),
                        isAccDoc ? SME.Common.Resources.ExportAccDocToEInv : SME.Common.Resources.ExportInvoiceToEInv,
                        System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Information);

                    // The field-update request is skipped when nothing was written or uploaded.
                    if (uploadedIsnList.Count > 0)
                    {
                        // For each uploaded ISN found among invoices, retail invoices or bills,
                        // builds a comma string of the ISN followed by each key and value of that
                        // document's ROWISNDict; ISN g with {a: b, c: d} gives "g,a,b,c,d". ISNs
                        // found in none of these lists are filtered out.
                        var exportedInvoicesWithRowISNDict = uploadedIsnList
                            .Select(isn => new
                            {
                                Isn = isn,
                                // exported with rows dictionary
                                DictRow = invoices.FirstOrDefault(i => i.ISN == isn)?.ROWISNDict ??
                                              retailInvoices.FirstOrDefault(r => r.ISN == isn)?.ROWISNDict ??
                                              bill.FirstOrDefault(b => b.ISN == isn)?.ROWISNDict
                            })
                            .Where(x => x.DictRow is not null)
                            .Select(x => string.Join(",", new[] { x.Isn.ToString() }
                                .Concat(x.DictRow!.SelectMany(kvp => new[] { kvp.Key.ToString(), kvp.Value.ToString() }))))
                            .ToList();

                        // Uploaded ISNs that belong to return corrections are sent as a separate
                        // list, since corrections are not included in the row dictionary strings.
                        var corrections = uploadedIsnList.Where((isn) => correctionInvoices.Any(x => x.ISN == isn)).ToList();

                        // ExportedType records that the documents were exported in electronic
                        // form.
                        var dprModel = new ChangeTaxInvoiceFieldsRequestModel
                        {
                            ExportedInvoicesWithRowISNDict = exportedInvoicesWithRowISNDict,
                            Corrections = corrections,
                            ExportedType = TaxInvoicesWriteTypesSE.TaxInvExportFormElectronic.Value,
                            LogComment = reportTitle,
                        };

                        // Runs the "ChangeTaxInvoiceFields" request of type Other over the
                        // exported ISNs and receives any per-document failures.
                        var dprRes = DataProcessingRequestHelper.Execute<ChangeTaxInvoiceFieldsRequestModel, DocumentEditFieldsResponseModel>(DPRType.Other, "ChangeTaxInvoiceFields", dprModel);

                        // Each failed document is added to the same error report under its DocISN
                        // instead of aborting the export.
                        if (dprRes.Exceptions != null && dprRes.Exceptions.Count > 0)
                        {
                            dprRes.Exceptions.ForEach((ex) => errorRepViewer.AddError(ex.Exception.Message, ex.DocISN));
                        }
                    }

                    // Export markings
                    if (_exportEmarkCodes)
                    {
                        // Uses exportedInvoices, which on the upload route no longer holds failed
                        // drafts; the export type and file path tell it where the markings go.
                        var markings = ExportMarkingsToTaxService(exportedInvoices, _eInvExportType, filePath, errorRepViewer);
                        if (markings != null)
                        {
                            // Marking states are updated only when the marking export returned a
                            // result.
                            UpdateDocExporteMarkingsdState(errorRepViewer, markings, _eInvExportType);
                        }
                    }

                    // Refreshes every selected document in all four groups, not only the ones that
                    // were uploaded, so the panel shows the new state of the failed ones too.
                    if (isDocsProcessed && GlobalSettings.HostingEnvironment.CurrentViewPanel is not null)
                    {
                        var isns = new List<object>();
                        isns.AddRange(invoices.Select(x => (object)x.ISN));
                        isns.AddRange(retailInvoices.Select(x => (object)x.ISN));
                        isns.AddRange(correctionInvoices.Select(x => (object)x.ISN));
                        isns.AddRange(bill.Select(x => (object)x.ISN));
                        GlobalSettings.HostingEnvironment.CurrentViewPanel!.Update(isns);
                    }

                    // The report collects errors from conversion, draft uploads, the field update
                    // and the marking export, and is shown once at the end only when any were
                    // recorded.
                    if (errorRepViewer.HasErrors)
                    {
                        errorRepViewer.Show(false, true);
                    }
                }
            }
        }
    }
}
