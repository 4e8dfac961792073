/*
 * Implements three context actions of the documents journal for the rows in
 * HostingEnvironment.CurrentViewPanel. SetDocProcessedState moves the selected rows to the
 * Processed state. When the discount server is in use, it also records qualifying documents there,
 * and then it refreshes those rows in the panel. ShowDocReports maps the focused row's document
 * type to a set of report data providers with captions: it opens a lone report at once, or offers
 * several in a context menu at the mouse. DocumentLinkedList loads the focused document through
 * Settings.DocumentService and opens a window listing its linked documents.
 */
namespace QuataVik.SME.Trade.UI.DataView
{
    using System;
    using System.Linq;
    using QuataVik.SME.Common;
    using QuataVik.SME.Common.Models;
    using QuataVik.SME.Core.UI;
    using QuataVik.SME.Core.UI.DataViews;
    using QuataVik.SME.Core.UI.Helpers;
    using QuataVik.SME.Core.UI.Services;
    using static QuataVik.SME.Core.UI.Settings;
    using QuataVik.SME.Trade.Client.Data.Reports;
    using QuataVik.SME.Trade.Common;
    using QuataVik.SME.Trade.Common.Models.Documents;
    using QuataVik.SME.Trade.Common.Parameters;
    using Resources = QuataVik.SME.Trade.Common.Resources;
    using QuataVik.SME.Trade.Common.SmartEnums;
    using QuataVik.SME.Trade.UI.Helpers;
    using DevExpress.Data.Filtering;
    using Microsoft.Extensions.DependencyInjection;

    using System.Collections.Generic;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows;
    using MessageBox = QuataVik.SME.Core.UI.MessageBox;

    public abstract partial class DocumentsJournal<R, P> : DocumentDataView<DocumentsJournalDataProvider.DataRow, DocumentsJournalDataProvider.Param>
    {
        private void SetDocProcessedState()
        {

            // CurrentViewPanel is dereferenced here before the null check further down, so the
            // refresh block's check does not guard this call.
            var selectedRows = HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<DocumentsJournalDataProvider.DataRow>();
            // ChangeDocState receives only the ISNs and is always attempted first. Because &&
            // short-circuits, the discount server pass runs only when that call returns true and
            // _useDiscountServer is set.
            if (InitContextFunctionsHelper.ChangeDocState(selectedRows.Select(p => p.ISN).ToList(),
                    DocumentStateSE.Processed) && _useDiscountServer)
            {
                // Записать изменения в дисконтный сервер
                foreach (var selectedDocRow in selectedRows)
                {
                    // Only these four document types are written to the discount server. Other
                    // rows are skipped without loading the document.
                    if (selectedDocRow.DocType == DocumentTypeSE.MTBill || selectedDocRow.DocType == DocumentTypeSE.MTReturnFromCustomer ||
                        selectedDocRow.DocType == DocumentTypeSE.MTBillReturn || selectedDocRow.DocType == DocumentTypeSE.BonusGroupCorrect)
                    {
                        // The document is reloaded so the check below sees the stored state after
                        // ChangeDocState, not the row's cached values. The cast assumes these four
                        // types load as TradeDocument; any other type would throw
                        // InvalidCastException.
                        var doc = (TradeDocument)Settings.DocumentService.Load(selectedDocRow.ISN, selectedDocRow.DocType);
                        // A document is sent only if it really reached Processed and its
                        // TransactionISN is still Guid.Empty. Any other document is left alone.
                        if (doc.State == DocumentStateSE.Processed && doc.TransactionISN == Guid.Empty)
                        {
                            RecordDiscountServerdata(doc);
                        }
                    }
                }                 
            } 

            if (HostingEnvironment.CurrentViewPanel != null)
            {
                var viewPanel = HostingEnvironment.CurrentViewPanel;
                var list = new List<object>();
                // The refresh happens even when ChangeDocState returned false. The ISNs are copied
                // into a List<object> because that is the type passed to Update.
                foreach (var selectedDocRow in selectedRows.Select(p => p.ISN))
                {
                    list.Add(selectedDocRow);
                }
                viewPanel.Update(list);
            }
        }

        private void ShowDocReports()
        {
            // With no focused row the cast yields null and the method does nothing. A focused row
            // of another type would throw.
            var docDataRow = (DocumentsJournalDataProvider.DataRow)HostingEnvironment.CurrentViewPanel.FocusedRow();
            if (docDataRow != null)
            {
                // Maps each report's data provider to the caption shown for it. Every case adds
                // distinct keys, so Add never meets a duplicate.
                Dictionary<DataProviderTypeSE, string> reports = [];

                // Each case is a guard on the row's raw DocType compared with a smart enum's
                // Value, and the first true guard wins. A document type listed in no case leaves
                // the map empty. For example, MTInvoice yields three entries, so the menu path
                // below is taken.
                switch (docDataRow.DocType)
                {
                    case var _ when docDataRow.DocType == DocumentTypeSE.MTBill.Value || docDataRow.DocType == DocumentTypeSE.MTBillReturn.Value ||
                            docDataRow.DocType == DocumentTypeSE.MTReturnFromCustomer.Value:

                        reports.Add(DataProviderTypeSE.MatRepSalesAnalysis, Resources.MTRepSalesAnalysis);
                        reports.Add(DataProviderTypeSE.GoodsRepOperations, Resources.MTOperations);
                        reports.Add(DataProviderTypeSE.MatRepOperationsRetail, Resources.MTOperationsRetail);
                        reports.Add(DataProviderTypeSE.PartOpJournal, Resources.PartnerOp);
                        reports.Add(DataProviderTypeSE.BonusOpJournal, Resources.BonusOp);
                        reports.Add(DataProviderTypeSE.CashOperations, Resources.KassaOp);
                        break;
                    case var _ when docDataRow.DocType == DocumentTypeSE.MTInvoice.Value:

                        reports.Add(DataProviderTypeSE.MatRepSalesAnalysis, Resources.MTRepSalesAnalysis);
                        reports.Add(DataProviderTypeSE.GoodsRepOperations, Resources.MTOperations);
                        reports.Add(DataProviderTypeSE.PartOpJournal, Resources.PartnerOp);
                        break;
                    case var _ when docDataRow.DocType == DocumentTypeSE.MTSaleRetail.Value:

                        reports.Add(DataProviderTypeSE.MatRepSalesAnalysis, Resources.MTRepSalesAnalysis);
                        reports.Add(DataProviderTypeSE.GoodsRepOperations, Resources.MTOperations);
                        reports.Add(DataProviderTypeSE.MatRepOperationsRetail, Resources.MTOperationsRetail);
                        reports.Add(DataProviderTypeSE.PartOpJournal, Resources.PartnerOp);
                        break;
                    case var _ when docDataRow.DocType == DocumentTypeSE.MTIncome.Value || docDataRow.DocType == DocumentTypeSE.MTIncomeImport.Value ||
                                   docDataRow.DocType == DocumentTypeSE.MTOverheadExp.Value:
                        reports.Add(DataProviderTypeSE.GoodsRepOperations, Resources.MTOperations);
                        reports.Add(DataProviderTypeSE.PartOpJournal, Resources.PartnerOp);
                        break;
                    case var _ when docDataRow.DocType == DocumentTypeSE.MTIncomeRetail.Value || docDataRow.DocType == DocumentTypeSE.MTReturnToSupplier.Value:
                        reports.Add(DataProviderTypeSE.GoodsRepOperations, Resources.MTOperations);
                        reports.Add(DataProviderTypeSE.MatRepOperationsRetail, Resources.MTOperationsRetail);
                        reports.Add(DataProviderTypeSE.PartOpJournal, Resources.PartnerOp);
                        break;
                    case var _ when docDataRow.DocType == DocumentTypeSE.ReceivedService.Value || docDataRow.DocType == DocumentTypeSE.PartnerRemCorrect.Value ||
                                   docDataRow.DocType == DocumentTypeSE.PartnerRemGroupCorrect.Value || docDataRow.DocType == DocumentTypeSE.PartnerRemMove.Value ||
                                   docDataRow.DocType == DocumentTypeSE.PartnersGroupRevaluation.Value:

                        reports.Add(DataProviderTypeSE.PartOpJournal, Resources.PartnerOp);
                        break;
                    case var _ when docDataRow.DocType == DocumentTypeSE.BonusGroupCorrect.Value:

                        reports.Add(DataProviderTypeSE.BonusOpJournal, Resources.BonusOp);
                        break;
                    case var _ when docDataRow.DocType == DocumentTypeSE.MTMove.Value || docDataRow.DocType == DocumentTypeSE.MTMoveWithConfirmation.Value ||
                                   docDataRow.DocType == DocumentTypeSE.MTExpense.Value:
                        reports.Add(DataProviderTypeSE.GoodsRepOperations, Resources.MTOperations);
                        reports.Add(DataProviderTypeSE.MatRepOperationsRetail, Resources.MTOperationsRetail);
                        break;
                    case var _ when docDataRow.DocType == DocumentTypeSE.MTRevaluationRetail.Value:
                        reports.Add(DataProviderTypeSE.MatRepOperationsRetail, Resources.MTOperationsRetail);
                        break;
                    case var _ when docDataRow.DocType == DocumentTypeSE.MTRevaluation.Value || docDataRow.DocType == DocumentTypeSE.MTComplectation.Value ||
                                   docDataRow.DocType == DocumentTypeSE.MTDeComplectation.Value:
                        reports.Add(DataProviderTypeSE.GoodsRepOperations, Resources.MTOperations);
                        break;
                    case var _ when docDataRow.DocType == DocumentTypeSE.CashOut.Value || docDataRow.DocType == DocumentTypeSE.CashIn.Value:
                        reports.Add(DataProviderTypeSE.PartOpJournal, Resources.PartnerOp);
                        reports.Add(DataProviderTypeSE.CashOperations, Resources.KassaOp);
                        break;
                    case var _ when docDataRow.DocType == DocumentTypeSE.BankIn.Value || docDataRow.DocType == DocumentTypeSE.BankOut.Value:
                        reports.Add(DataProviderTypeSE.PartOpJournal, Resources.PartnerOp);
                        reports.Add(DataProviderTypeSE.BankOperations, Resources.BankOp);
                        break;
                    case var _ when docDataRow.DocType == DocumentTypeSE.Revaluation.Value:
                        reports.Add(DataProviderTypeSE.PartOpJournal, Resources.PartnerOp);
                        reports.Add(DataProviderTypeSE.CashOperations, Resources.KassaOp);
                        reports.Add(DataProviderTypeSE.BankOperations, Resources.BankOp);
                        break;
                    case var _ when docDataRow.DocType == DocumentTypeSE.MTIncomeRem.Value:
                        reports.Add(DataProviderTypeSE.GoodsRepOperations, Resources.MTOperations);
                        reports.Add(DataProviderTypeSE.MatRepOperationsRetail, Resources.MTOperationsRetail);
                        break;

                }

                // Every menu item shares this list. DocISN carries the focused document, and
                // AdditionalCaption combines the type caption with the document number.
                List<PropertyWithValue> parameters =
                [
                    new("DocISN", docDataRow.ISN.ToString()),
                    new("AdditionalCaption",
                        string.Format(SME.Common.Resources.DocDescr, DocumentTypeSE.FromValue(docDataRow.DocType).Caption, docDataRow.DocNum))
                ];
                // A type with no reports ends here with an information message, and no view opens.
                if (reports.Count == 0)
                {
                    MessageBox.Show(string.Format(Resources.IsNotExistReportForDoc,
                            DocumentTypeSE.FromValue(docDataRow.DocType).FullCaption, SME.Common.Resources.Reports,
                            MessageBoxButton.OK,
                            MessageBoxImage.Information));
                    return;
                }
                else if (reports.Count == 1)
                {
                    // With exactly one report there is no menu; the view opens directly. No case
                    // has MatRepSalesAnalysis as its only entry, so the extra parameter added in
                    // the click handler is never needed on this path.
                    Settings.ServiceProvider.GetRequiredService<IDataViewService>()
                        .ShowDataView(reports.Keys.First().Value, parameters);
                    return;
                }

                // The menu takes the application's font family and size so it matches the rest of
                // the UI.
                var reportMenu = new ContextMenu()
                {
                    FontFamily = Settings.FontFamily,
                    FontSize = Settings.GetFontSize()
                };

                // Items appear in the order the case added them, with the caption as header and
                // the provider type kept in Tag.
                foreach (var report in reports)
                {
                    var item = new MenuItem()
                    {
                        Header = report.Value,
                        Tag = report.Key
                    };
                    // The lambda captures the loop variable, which is a fresh variable per
                    // iteration in a C# foreach, so each item opens its own report.
                    item.Click += (sender, e) =>
                    {
                        if (report.Key == DataProviderTypeSE.MatRepSalesAnalysis)
                        {
                            // Only the MatRepSalesAnalysis item appends ShowNCCVATSumm set to
                            // "True". It adds it to the shared list itself, not to a copy.
                            parameters.Add(new PropertyWithValue("ShowNCCVATSumm", true.ToString()));
                        }

                        // Resolves IDataViewService from the service provider on each click and
                        // opens the report by its provider value.
                        Settings.ServiceProvider.GetRequiredService<IDataViewService>().ShowDataView(report.Key.Value, parameters);
                    };
                    reportMenu.Items.Add(item);
                }

                reportMenu.ToolTip = SME.Common.Resources.Reports;
                // The menu is placed at the current mouse position, relative to the layout
                // manager, with zero offsets.
                reportMenu.PlacementTarget = HostingEnvironment.LayoutManager;
                reportMenu.Placement = PlacementMode.Mouse;
                reportMenu.VerticalOffset = 0;
                reportMenu.HorizontalOffset = 0;
                // Setting IsOpen opens the menu immediately; nothing else shows it.
                reportMenu.IsOpen = true;
            }
        }

        protected override void DocumentLinkedList()
        {
            // The pattern match skips the action when no row is focused or the focused item is not
            // a journal row.
            if (HostingEnvironment.CurrentViewPanel.FocusedRow() is DocumentsJournalDataProvider.DataRow selectedDocRow)
            {
                // The full document is loaded to get its ISN and parent links, which the row does
                // not carry.
                var doc = Settings.DocumentService.Load(selectedDocRow.ISN, selectedDocRow.DocType);
                new DocumentLinkedList
                {
                    DocNum = selectedDocRow.DocNum,
                    DocOwner = Settings.ParametersService.DenyAccessToOtherOwnerDocs() ? selectedDocRow.DocOwner : null,
                    DocDate = Convert.ToString(selectedDocRow.DocDate),
                    DocumentTypeName = selectedDocRow.DocTypeName,
                    DocISN = doc.ISN,
                    BaseDocISN = doc.ParentDocs.FirstOrDefault().Key, 
                    AllowOperation = base.AllowOperation
                }.Show();
            }
        }
    }
}
