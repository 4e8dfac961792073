/*
 * Builds the right-click functions for the focused row of a documents journal, and deletes journal
 * documents. InitContextFunctions reads the focused row and the journal flags (tax invoices,
 * transportation, ECR checks, discount-linked documents, order-number column). It combines these
 * with AllowOperation and parameter switches and registers handlers in the "ContextFunctions"
 * group. Delete and DeleteSelected first detach discount-server transactions from trade documents
 * that carry one. They then remove documents after a DeleteDialog confirmation and pass the
 * entered comment into the delete log.
 */
namespace QuataVik.SME.Trade.UI.DataView;

using System;
using System.Collections.Generic;
using System.Linq;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Services;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Client;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Documents;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Trade.Client.Data.Reports;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.UI.Services;
using Resources = QuataVik.SME.Common.Resources;

public abstract partial class DocumentsJournal<R, P>
    : DocumentDataView<DocumentsJournalDataProvider.DataRow, DocumentsJournalDataProvider.Param>
{
    /// <summary>
    /// The base functions are added first, then the journal-specific ones. When no row is focused,
    /// only the base set is added.
    /// </summary>
    public override void InitContextFunctions()
    {
        base.InitContextFunctions();
        var curView = HostingEnvironment.CurrentViewPanel;
        if (HostingEnvironment.CurrentViewPanel.FocusedRow() is not null)
        {
            var row = (DocumentsJournalDataProvider.DataRow)curView.FocusedRow();

            // The status, ordering and reports entries need three things: a focused row, a journal
            // that is not the reconciliation statement, and AllowOperation.
            if (row is not null && !_isReconciliationStatementDoc && AllowOperation)
            {
                // The resolved definition supplies AllowStoreAsDraft for both state-change
                // conditions below.
                Core.UI.Services.DefinitionMappingsService.TryResolveDocumentDefinition(row.DocType, out var docDefinition);

                //Сохранить как черновик
                if (docDefinition.AllowStoreAsDraft &&
                    row.DocState != DocumentStateSE.Draft.Value ||
                    curView.GetSelectedAny() && Settings.ParametersService.DraftSelected())
                {
                    // Because && binds tighter than ||, this entry shows when the definition
                    // allows drafts and the row is not already a draft. It also shows, on its own,
                    // when anything is selected and the DraftSelected parameter is on. For
                    // example, a draft row still gets this entry if there is a selection and the
                    // parameter is on.
                    curView.AddContextFunction("ContextFunctions", "SetDocDraftState",
                        Resources.SetDocDraft,
                        SetDocDraftState, "", "", true);
                }

                //Сделать обработанным
                if (docDefinition.AllowStoreAsDraft &&
                    row.DocState != DocumentStateSE.Processed.Value ||
                    curView.GetSelectedAny() && Settings.ParametersService.DraftSelected())
                {
                    // The grouping is the same as for the draft entry, but the row state is tested
                    // against Processed.
                    curView.AddContextFunction("ContextFunctions", "SetDocProcessedState",
                        Resources.SetDocProcess,
                        SetDocProcessedState, "", "", true);
                }

                // Reordering within a day is offered only for draft rows, and only while the
                // order-number column is visible. A separator sets these five entries apart from
                // the ones above.
                if (row.DocState == DocumentStateSE.Draft.Value && _isVisibleOrderNumColumn)
                {
                    HostingEnvironment.CurrentViewPanel.AddContextSeparator("ContextFunctions");
                    HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions",
                        nameof(this.ChangeDocumentOrderNumber), Resources.ChangeDocumentOrderNumber,
                        this.ChangeDocumentOrderNumber, "", "", false);
                    HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions",
                        nameof(this.BringToDayBegin), Resources.BringToDayBegin,
                        this.BringToDayBegin, "", "", false);
                    HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions",
                        nameof(this.BringToDayEnd), Resources.BringToDayEnd,
                        this.BringToDayEnd, "", "", false);
                    // Up and Down pass smallImage by name to attach an icon; the other positional
                    // arguments are the same as in the neighbouring calls.
                    HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions",
                        nameof(this.DocumentOrderNumberUp),
                        Resources.Up, this.DocumentOrderNumberUp, smallImage: "arrow_up_16.svg", "", false);
                    HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions",
                        nameof(this.DocumentOrderNumberDown),
                        Resources.Down, this.DocumentOrderNumberDown, smallImage: "arrow_down_16.svg", "", false);
                }

                // The reports entry is added for every row that passes the outer check, after its
                // own separator.
                HostingEnvironment.CurrentViewPanel.AddContextSeparator("ContextFunctions");
                HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions",
                    nameof(this.ShowDocReports),
                    Resources.Reports, this.ShowDocReports, smallImage: "report_16.svg", "", false);
            }

            //Функционал для журнала накладных и счетов фактур
            if (AllowOperation)
            {
                // The journal kinds are exclusive in this chain: tax invoices take precedence over
                // transportation, which takes precedence over ECR checks.
                if (_isTaxInvoicesDocument)
                {
                    // Invoices for payment get none of the e-invoicing exports or the number
                    // assignment.
                    if (row.DocType != DocumentTypeSE.InvoiceForPay.Value)
                    {
                        curView.AddContextFunction("ContextFunctions", "ExportInvoiceForEInvoicing",
                            Resources.ExportToEInvTaxInv,
                            ExportInvoiceForEInvoicing, "", "", true);
                        curView.AddContextFunction("ContextFunctions", "ExportAccDocsForEInvoicing",
                            Resources.ExportToEInvAccDocs,
                            ExportAccDocsForEInvoicing, "", "", true);
                        curView.AddContextFunction("ContextFunctions", "AssignTaxInvNumToDocNum",
                            Resources.AssignTaxInvNumToDocNum,
                            AssignTaxInvNumToDocNum, "", "", true);

                        // The marking-code export is added only when the UseMarking parameter is
                        // on.
                        if (Settings.ParametersService.UseMarking())
                            curView.AddContextFunction("ContextFunctions", "ExportMarkings",
                                Trade.Common.Resources.ExportEMarkCodes,
                                ExportMarkings, "", "", false);
                        // An MTBill also gets the movement export, so it offers both the invoice
                        // exports and the movement export.
                        if (row.DocType == DocumentTypeSE.MTBill.Value)
                            curView.AddContextFunction("ContextFunctions", nameof(this.ExportMTMovDocsForEInvoicing),
                                Resources.ExportMTMovesToEInv,
                                ExportMTMovDocsForEInvoicing, "", "", true);
                    }
                }
                //Журнала экспорта документов по перемещению
                else if (_isTransportationDocuments)
                {
                    // The transportation journal offers the movement export together with number
                    // assignment, whatever the row's document type.
                    curView.AddContextFunction("ContextFunctions", "ExportMTMovDocsForEInvoicing",
                        Resources.ExportMTMovesToEInv,
                        ExportMTMovDocsForEInvoicing, "", "", true);
                    curView.AddContextFunction("ContextFunctions", "AssignTaxInvNumToDocNum",
                            Resources.AssignTaxInvNumToDocNum,
                            AssignTaxInvNumToDocNum, "", "", true);
                }
                //Журнал фискальных чеков\операций по картам оплат
                else if (_isECRCheckDocuments && Settings.ParametersService.AllowChangeECRCheckNum())
                {
                    // Renumbering is offered only when the check number or the prepayment check
                    // number equals this fixed literal. The AllowChangeECRCheckNum parameter must
                    // also permit it.
                    if (row.ECRCheckNum == "XXXXXXXX" || row.PrePaymentECRCheckNum == "XXXXXXXX")
                        curView.AddContextFunction("ContextFunctions", "ChangeECRCheckNum",
                            Resources.ChangeECRCheckNum,
                            ChangeECRCheckNum, "", "", true);
                }
            }

            // Printing a duplicate of the last check does not depend on AllowOperation, so users
            // without operation rights in the ECR journal also get it.
            if (_isECRCheckDocuments)
            {
                curView.AddContextFunction("ContextFunctions", "ECRPrintLastCheckDuplicate",
                    Resources.ECRPrintLastCheckDuplicate,
                    ECRPrintLastCheckDuplicate, "", "", true);
            }

            // Template printing needs AllowOperation. Without it, the else branch adds the export
            // entries again but leaves out number assignment and the marking export.
            if (AllowOperation)
            {
                //Журнал фискальных чеков\операций по картам оплат
                if (_isECRCheckDocuments)
                {
                    curView.AddContextFunction("ContextFunctions", "ECRPrintCheckTemplate",
                        Resources.ECRPrintTemplate,
                        ECRPrintCheckTemplate, "", "", true);
                }
            }
            else
            {
                // This mirrors the tax-invoice branch above, minus AssignTaxInvNumToDocNum and
                // ExportMarkings.
                if (_isTaxInvoicesDocument)
                {
                    if (row.DocType != DocumentTypeSE.InvoiceForPay.Value)
                    {
                        curView.AddContextFunction("ContextFunctions", "ExportInvoiceForEInvoicing",
                            Resources.ExportToEInvTaxInv,
                            ExportInvoiceForEInvoicing, "", "", true);
                        curView.AddContextFunction("ContextFunctions", "ExportAccDocsForEInvoicing",
                            Resources.ExportToEInvAccDocs,
                            ExportAccDocsForEInvoicing, "", "", true);
                        if (row.DocType == DocumentTypeSE.MTBill.Value)
                            curView.AddContextFunction("ContextFunctions", "ExportMTMovDocsForEInvoicing",
                                Resources.ExportMTMovesToEInv,
                                ExportMTMovDocsForEInvoicing, "", "", true);
                    }
                }
                //Журнала экспорта документов по перемещению
                else if (_isTransportationDocuments)
                {
                    // Without operation rights, the transportation journal keeps only the movement
                    // export.
                    curView.AddContextFunction("ContextFunctions", "ExportMTMovDocsForEInvoicing",
                        Resources.ExportMTMovesToEInv,
                        ExportMTMovDocsForEInvoicing, "", "", true);
                }
            }

            //Функционал для журнала счетов\накладных документов и спец-строк по связи с дисконтом
            if (_isDSConnectedDocs && _useDiscountServer && AllowOperation && row.TransactionISN != Guid.Empty)
            {
                // Removing discount transactions needs the discount-linked journal, the discount
                // server in use, AllowOperation, and a row whose TransactionISN is not the empty
                // Guid.
                curView.AddContextFunction("ContextFunctions", nameof(DeleteDSTransactionForDoc),
                    Trade.Common.Resources.RemoveDSTransactions,
                    DeleteDSTransactionForDoc, "", "", false);
            }
        }
    }

    /// <summary>
    /// For the received tax invoices journal the discount cleanup is skipped entirely. Otherwise
    /// each selected row is loaded, and only trade documents with a non-empty TransactionISN are
    /// touched. This cleanup runs before the confirmation dialog, whereas Delete runs it after
    /// confirmation.
    /// </summary>
    public override void DeleteSelected()
    {
        if (!_isReceivedTaxInvoices)
        {
            foreach (var row in HostingEnvironment.CurrentViewPanel.GetSelectedRows<DocumentsJournalDataProvider.DataRow>())
            {
                //Удаление транзакций для документов связанных со скидками
                if (Settings.DocumentService.Load(row.ISN, false, false) is TradeDocument doc &&
                    doc.TransactionISN != Guid.Empty)
                {
                    // For the three MT types, the transactions are removed by transaction id. Then
                    // only the TransactionISN field is rewritten as the empty Guid string,
                    // skipping validation, grids and access checks, and the row's TS is passed
                    // along.
                    if (row.DocType == DocumentTypeSE.MTBill.Value ||
                        row.DocType == DocumentTypeSE.MTReturnFromCustomer.Value ||
                        row.DocType == DocumentTypeSE.MTBillReturn.Value)
                    {
                        DiscountServerService.DeleteTransactionsByISN(row.TransactionISN);
                        List<PropertyWithValue> Properties =
                        [
                            new PropertyWithValue
                                { Name = nameof(TradeDocument.TransactionISN), Value = Guid.Empty.ToString() }
                        ];
                        Settings.DocumentService.EditFields(row.ISN, Properties,
                            new StoreRequest
                            {
                                LogComment = Trade.Common.Resources.DeleteFromDiscountServer,
                                WithoutValidation = true,
                                WithoutGrids = true,
                                WithoutAccessCheck = true
                            }, row.TS);
                    }

                    // For a BonusGroupCorrect, the transactions are removed by document id. The
                    // empty Guid is written on the header and on every PartRemList line, and then
                    // the whole document is stored with a log comment.
                    if (row.DocType == DocumentTypeSE.BonusGroupCorrect.Value)
                    {
                        BonusGroupCorrect bonusGroupCorrect = (BonusGroupCorrect)doc;
                        DiscountServerService.DeleteTransactionsByDocISN(row.ISN);
                        doc.TransactionISN = Guid.Empty;
                        foreach (var spec in bonusGroupCorrect.PartRemList)
                        {
                            spec.TransactionISN = Guid.Empty;
                        }

                        Settings.DocumentService.Store(bonusGroupCorrect, new StoreRequest
                            { LogComment = Trade.Common.Resources.DeleteFromDiscountServer });
                    }
                }
            }
        }

        // Deletion itself goes ahead only if the dialog result converts to true.
        DeleteDialog deleteDialog =
            new DeleteDialog();
        if (Convert.ToBoolean(deleteDialog.ShowDialog()))
        {
            // Ids are collected newest first: by DocDate descending, then by OrderNum descending.
            // For example, two rows on the same date with order numbers 3 and 5 add the id of 5
            // before the id of 3.
            List<Guid> documentIds = new();
            foreach (var row in HostingEnvironment.CurrentViewPanel.GetSelectedRows<DocumentsJournalDataProvider.DataRow>()
                         .OrderByDescending(row => row.DocDate).ThenByDescending(row => row.OrderNum))
            {
                documentIds.Add(row.ISN);
            }

            // The overload that takes the id list and the dialog's comment text performs the
            // deletion.
            DeleteSelected(documentIds, deleteDialog.Comment.Text);
        }
    }

    /// <summary>
    /// Works on the focused row only, and does nothing unless the dialog is confirmed.
    /// </summary>
    public override void Delete()
    {
        var row = (DocumentsJournalDataProvider.DataRow)HostingEnvironment.CurrentViewPanel.FocusedRow();
        DeleteDialog
            deleteDialog = new DeleteDialog();
        if (Convert.ToBoolean(deleteDialog.ShowDialog()))
        {
            // Discount cleanup is skipped in the deleted-documents journal as well as for received
            // tax invoices. Otherwise its steps match those in DeleteSelected.
            if (!_isDeletedDocJournal && !_isReceivedTaxInvoices)
            {
                //Удаление транзакций для документов связанных со скидками
                if (Settings.DocumentService.Load(row.ISN, false, false) is TradeDocument doc &&
                    doc.TransactionISN != Guid.Empty)
                {
                    if (row.DocType == DocumentTypeSE.MTBill.Value ||
                        row.DocType == DocumentTypeSE.MTReturnFromCustomer.Value ||
                        row.DocType == DocumentTypeSE.MTBillReturn.Value)
                    {
                        DiscountServerService.DeleteTransactionsByISN(row.TransactionISN);
                        List<PropertyWithValue> Properties =
                        [
                            new PropertyWithValue
                                { Name = nameof(TradeDocument.TransactionISN), Value = Guid.Empty.ToString() }
                        ];
                        Settings.DocumentService.EditFields(row.ISN, Properties,
                            new StoreRequest
                            {
                                LogComment = Trade.Common.Resources.DeleteFromDiscountServer,
                                WithoutValidation = true,
                                WithoutGrids = true,
                                WithoutAccessCheck = true
                            }, row.TS);
                    }

                    if (row.DocType == DocumentTypeSE.BonusGroupCorrect.Value)
                    {
                        BonusGroupCorrect bonusGroupCorrect = (BonusGroupCorrect)doc;
                        DiscountServerService.DeleteTransactionsByDocISN(row.ISN);
                        doc.TransactionISN = Guid.Empty;
                        foreach (var spec in bonusGroupCorrect.PartRemList)
                        {
                            spec.TransactionISN = Guid.Empty;
                        }

                        Settings.DocumentService.Store(bonusGroupCorrect, new StoreRequest
                            { LogComment = Trade.Common.Resources.DeleteFromDiscountServer });
                    }
                }
            }

            // The document is loaded by row.ISN but deleted by GetDocISN(). The same GetDocISN()
            // value is then passed to Update to refresh that row in the view.
            Settings.DocumentService.Delete(row.GetDocISN(), new PODeleteRequest { LogComment = deleteDialog.Comment.Text });
            HostingEnvironment.CurrentViewPanel.Update(row.GetDocISN());
        }
    }
}
