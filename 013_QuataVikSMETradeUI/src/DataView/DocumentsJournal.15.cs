/*
 * Builds the parameters dialog for a documents journal and supplies several of the journal's
 * operations: exporting transport documents to the tax service, computing VAT by type code,
 * attaching partner cache rows, and exporting selected documents to a file. The dialog constructor
 * reads the journal's flags (deleted, transportation, cash, ECR, online, tax invoice and others)
 * to decide which date, drop-down and check-box controls to add. It fills each control either from
 * the journal's current parameter values or from defaults. The transport export runs both document
 * lists through one shared classifier-code check, whose answer from the user carries across both
 * lists. Failures in that export are recorded per document instead of stopping the run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows;
using QuataVik.SME.Client;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Constants;
using QuataVik.SME.Common.Models.Exchange;
using QuataVik.SME.Common.Documents;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Core;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.DataViews;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.LayoutControl;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.Extensions;
using QuataVik.SME.Core.UI.HelpClasses;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.Report;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.Client.Data.Reports;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Helpers;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Trade.UI.Services;
using QuataVik.TaxService.Models;
using QuataVik.TaxService.Models.AccDocs;
using DevExpress.Xpf.Docking;
using System.Windows.Documents;
using DevExpress.Xpf.Core;
using DevExpress.Data;
using System.Windows.Media.Animation;
using DevExpress.Xpf.Grid;
using QuataVik.SME.Trade.Client.Data;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Interop;
using Microsoft.Extensions.DependencyInjection;
using LayoutGroup = DevExpress.Xpf.LayoutControl.LayoutGroup;
using DocumentTypeSE = QuataVik.SME.Trade.Common.SmartEnums.DocumentTypeSE;
using DocumentHelpers = QuataVik.SME.Trade.UI.Helpers.DocumentHelpers;

namespace QuataVik.SME.Trade.UI.DataView
{
    using Resources = QuataVik.SME.Common.Resources;
    using MessageBox = QuataVik.SME.Core.UI.MessageBox;
    using CommonResources = global::QuataVik.SME.Common.Resources;

    public abstract partial class DocumentsJournal<R, P> : DocumentDataView<DocumentsJournalDataProvider.DataRow, DocumentsJournalDataProvider.Param>
    {
        partial class DataViewDialog : DataViewParametersDialogWindow
        {
            /// <summary>
            /// The journal that owns this dialog. Its flags decide which controls are built, and
            /// its properties supply the initial values when the caller asks for them.
            /// </summary>
            private readonly DocumentsJournal<R, P> _dataView;

            /// <summary>
            /// True only for journals that are not transportation, deferred, deleted or
            /// received-tax-invoice journals. Together with non-refresh mode it decides whether the
            /// General tab and the columns-selection tab are created.
            /// </summary>
            private bool _addSelectCellsTab;

            private QuataVik.SME.Core.UI.Controls.DateEditControl _startDate;

            private QuataVik.SME.Core.UI.Controls.DateEditControl _endDate;

            private QuataVik.SME.Core.UI.Controls.DateEditControl _delDateBegin;

            private QuataVik.SME.Core.UI.Controls.DateEditControl _delDateEnd;

            /// <summary>
            /// When useParamValues is true, controls are filled from the journal's current
            /// parameters; otherwise they get defaults such as the host's period dates, empty codes
            /// or unchecked boxes. In refresh mode the store-values button and the tab control are
            /// left out.
            /// </summary>
            public DataViewDialog(DocumentsJournal<R, P> dataView, bool useParamValues, bool isRefreshMode)
                : base(dataView)
            {
                _dataView = dataView;
                _addSelectCellsTab = !dataView._isTransportationDocuments && !dataView._isDeferedDocuments && !dataView._isDeletedDocJournal && !dataView._isReceivedTaxInvoices;

                // A dialog opened to select a base document gets the generic documents caption and
                // is placed at the journal's stored dialog position.
                Caption = dataView._isSelectedBaseDoc ? CommonResources.Documents : dataView.InnerCaption;
                Name = dataView.Name;
                HelpId = dataView.HelpId;
                if (dataView._isSelectedBaseDoc)
                {
                    Top = dataView.DialogTop;
                    Left = dataView.DialogLeft;
                    // Top and Left take effect only with manual startup location; without this
                    // line WPF would place the window by its default rule and ignore them.
                    WindowStartupLocation = WindowStartupLocation.Manual;
                }

                // Даты
                var dates = AddHorizontalLayoutGroup();
                if (!isRefreshMode)
                {
                    AddStoreValuesButton(dates);
                }
                _startDate = AddDateControl(dates, "DateBegin", CommonResources.DatePeriod, false, !dataView._isDeletedDocJournal, !useParamValues, CommonResources.DatePeriodBegin);
                // Without parameter values the period comes from the hosting environment's current
                // begin and end dates.
                _startDate.EditValue = useParamValues ? dataView.StartDate : Settings.HostingEnvironment.DateBegin;

                _endDate = AddDateControl(dates, "DateEnd", "", false, !dataView._isDeletedDocJournal, !useParamValues, CommonResources.DatePeriodEnd);
                _endDate.EditValue = useParamValues ? dataView.EndDate : Settings.HostingEnvironment.DateEnd;
                AddSpecialDateButton(dates, _startDate, _endDate);


                // Даты Удаления
                if (dataView._isDeletedDocJournal)
                {
                    // Only the deleted-documents journal gets a second period row that filters by
                    // removal date.
                    var dels = AddHorizontalLayoutGroup();

                    _delDateBegin = AddDateControl(dels, "DelStartDate", CommonResources.RemovalDatePeriod, false, false, !useParamValues);
                    // Removal dates have no host default, so they start empty unless parameter
                    // values are used.
                    _delDateBegin.EditValue = useParamValues ? dataView.DelStartDate : default(DateOnly?);

                    _delDateEnd = AddDateControl(dels, "DelEndDate", "", false, false, !useParamValues);
                    _delDateEnd.EditValue = useParamValues ? dataView.DelEndDate : default(DateOnly?);
                    AddSpecialDateButton(dels, _delDateBegin, _delDateEnd);
                }

                // These remain null when no tab control is built (refresh mode or a journal
                // excluded by _addSelectCellsTab), and the controls below are then added with a
                // null group.
                DXTabControl tabControl = null;
                LayoutGroup tabElem = null;

                if (!isRefreshMode && _addSelectCellsTab)
                {
                    tabControl = AddTabControl();
                    tabElem = AddTabedGroup(tabControl, CommonResources.General);
                }

                // The received-tax-invoices journal skips every filter in this block and gets only
                // the negative-sums check box from the else branch.
                if (!dataView._isReceivedTaxInvoices)
                {
                    if (!dataView._isPurchaseOrderDocs && !dataView._isSentInvoicesForPayment && !dataView._isReconciliationStatementDoc && !dataView._isBillDocuments)
                    {
                        // Document types are offered for the journal's report type. The returned
                        // control is used only to set its initial selection, which is an empty
                        // string when parameter values are not used.
                        _ = AddMultiSelectDropDownControl(tabElem, "DocTypes", CommonResources.TypeWord,
                            new QuataVik.SME.Core.UI.DropDowns.DocumentType(CommonHelpers.GetDocumentTypesByReportType(dataView._reportType, true, Settings.ParametersService.UseMarking())),
                            false, !useParamValues).SelectedString = useParamValues ? dataView.DocTypeParam : string.Empty;
                    }
                    // Transportation journals skip currency, cash, partner, goods, storage,
                    // employee and the sign options, but still reach the state filter below.
                    if (!dataView._isTransportationDocuments)
                    {
                        if (!dataView._isECRCheckDocuments && !dataView._isPurchaseOrderDocs && !dataView._isReconciliationStatementDoc && !dataView._isOnlineDocsDataView)
                        {
                            AddDropDownControl(tabElem, "CurrCode", CommonResources.Curr, new QuataVik.SME.Core.UI.DropDowns.Currency(true, false, ""), false, false, !useParamValues).Code = useParamValues ? dataView.CurrCode : string.Empty;
                        }
                        if (dataView._isCashDocsDataView)
                        {
                            AddDropDownControl(tabElem, "CashCode", CommonResources.Cash, new DropDown.Cashes(false, false), false, false,
                                !useParamValues).Code = useParamValues ? dataView.CashCode : string.Empty;
                        }

                        // The partner filter appears in every journal that reaches this point,
                        // which means any journal that is neither received tax invoices nor
                        // transportation.
                        _ = AddDropDownControl(tabElem, "PartnerCode", CommonResources.Partner, new DropDown.PartnersFilter(DropDown.PartnersFilter.ShowPartnersModeType.CodeCaption, "", false, false, null), false, false, !useParamValues).Code = useParamValues ? dataView.PartnerCode : string.Empty;

                        if (dataView._isWithGoodsFilter)
                        {
                            AddDropDownControl(tabElem, "GoodCode", CommonResources.ProductsAndServices, new DropDown.GoodsFilter(), false, false, !useParamValues).Code = useParamValues ? dataView.GoodCode : string.Empty;
                        }
                        // Online and ECR check journals also filter by storage and by ECR cash.
                        // The ECR cash list is built with a different second flag from the cash
                        // list above but uses the same control name.
                        if (_dataView._isOnlineDocsDataView || dataView._isECRCheckDocuments)
                        {
                            AddDropDownControl(tabElem, "StorageCode", CommonResources.Storage, new DropDown.Storages(), false, false, !useParamValues).Code = useParamValues ? dataView.StorageCode : string.Empty;
                            AddDropDownControl(tabElem, "CashCode", CommonResources.Cash + " (" + CommonResources.ECR + ")", new DropDown.Cashes(false, true), false, false, !useParamValues).Code = useParamValues ? dataView.CashCode : string.Empty;
                        }
                        if (!dataView._isPurchaseOrderDocs && !dataView._isSentInvoicesForPayment && !dataView._isReconciliationStatementDoc)
                        {
                            AddDropDownControl(tabElem, "EmplCode", CommonResources.Employee, new DropDown.Employees(false), false, false, !useParamValues).Code = useParamValues ? dataView.EmplCode : string.Empty;
                        }

                        if (dataView._isECRCheckDocuments || dataView._isOnlineDocsDataView)
                        {
                            // These two check boxes get different third arguments (true versus
                            // !useParamValues), and without parameter values both start unchecked.
                            AddBooleanControl(tabElem, "ShowPayments", CommonResources.ShowPayments, true, false).IsChecked = useParamValues ? dataView.ShowPayments : false;
                            AddBooleanControl(tabElem, "ShowOutSummsAsNegatives", CommonResources.ShowOutSumNegative, !useParamValues, false).IsChecked = useParamValues ? dataView.ShowOutSummsAsNegatives : false;
                        }

                        if (dataView._isTaxInvoicesDocument)
                        {
                            AddBooleanControl(tabElem, "ShowOutSummsAsNegatives", CommonResources.ShowOutSumNegative, !useParamValues, false).IsChecked = useParamValues ? dataView.ShowOutSummsAsNegatives : false;
                        }

                    }
                    if (!dataView._isDeletedDocJournal && !dataView._isSentInvoicesForPayment && !dataView._isReconciliationStatementDoc)
                    {
                        // The state filter falls back to the code "0" when parameter values are
                        // not used or the journal has no stored state.
                        AddDropDownControl(tabElem, "DocStates", CommonResources.State, new DropDown.DocumentState(), false, false, !useParamValues).Code = useParamValues && dataView.DocState != null
                            ? Convert.ToString(dataView.DocState)
                            : "0";
                    }
                }
                else
                {
                    AddBooleanControl(tabElem, "ShowOutSummsAsNegatives", CommonResources.ShowOutSumNegative, !useParamValues, false).IsChecked = useParamValues ? dataView.ShowOutSummsAsNegatives : false;
                }

                if (!dataView._isReceivedTaxInvoices)
                {
                    // The owner filter is added for every journal except received tax invoices.
                    // Its arguments differ from the other drop-downs, ending with 50.
                    var userControl = AddDropDownControl(tabElem, "DocOwner", CommonResources.DocOwner, new UsersFilter(), false,
                        false, true, false, 50);
                    // Admins, or any user when the parameter does not deny access to other owners'
                    // documents, get an editable owner filter. Otherwise the filter is forced to
                    // the logged-in user.
                    if (Settings.LoginService.IsAdmin || !Settings.ParametersService.DenyAccessToOtherOwnerDocs())
                    {
                        userControl.Code = useParamValues ? _dataView.DocOwner : string.Empty;
                    }
                    else
                    {
                        userControl.Code = Settings.LoginService.UserName;                        
                        // Outside transportation journals the forced owner is also made read-only,
                        // so a restricted user cannot widen the filter there.
                        if (!_dataView._isTransportationDocuments)
                        {
                            userControl.IsReadOnly = true;
                        }
                    }           
                }

                if (!isRefreshMode && _addSelectCellsTab)
                {
                    // Added after all General controls, so the columns-selection tab follows the
                    // General tab in the tab control.
                    AddColumnsSelectionTab(tabControl, tabElem, null);
                }
            }

        }
/// <summary>
/// Converts transport moves and then bills into tax-service transportation documents, appending
/// them to accDocTransportations and counting successes in exportedDocsCount. Any exception for one
/// document, including a failed classifier check, is reported through errorRepViewer with the
/// document's ISN, and the loop continues with the next document.
/// </summary>
private void ExportMTMoveDocsToTaxService(ref EnumerateErrorsReportViewer errorRepViewer,
                                                  List<MTMoveWithConfirmationBase> mtMoves,
                                                  List<MTBill> mtBills,
                                                  ref List<AccDocTransportation> accDocTransportations,
                                                  ref int exportedDocsCount)
        {
            // stopQuestion records that the user has already been asked, and showWarning records
            // the answer. Both are shared by the two loops, so a single answer governs every later
            // document, whether move or bill.
            var stopQuestion = false;
            var showWarning = false;

            foreach (var doc in mtMoves)
            {
                try
                {
                    // The check applies only when the CPA check mode is not DontCheck and at least
                    // one line of the document has a blank or whitespace CPA code.
                    if (Settings.ParametersService.CPACheckMode() != CheckModeSE.DontCheck
                        && doc.MTList.FirstOrDefault(p => string.IsNullOrWhiteSpace(p.CPACode)) != null)
                    {
                        if (Settings.ParametersService.CPACheckMode() == CheckModeSE.Warning)
                        {
                            // The first failing document in Warning mode asks the user. Answering
                            // No fails that document and every later one that lacks codes.
                            // Answering Yes lets that document and later ones through without
                            // asking again.
                            if (!stopQuestion)
                            {
                                if (MessageBox.Show($"{QuataVik.SME.Trade.Common.Resources.ClassifierCheck}: {QuataVik.SME.Common.Resources.AskContinue}", QuataVik.SME.Common.Resources.ExportToTaxProgram,
                                        MessageBoxButton.YesNo, MessageBoxImage.Warning, MessageBoxResult.No) == MessageBoxResult.No)
                                {
                                    stopQuestion = true;
                                    showWarning = false;
                                    throw new ASException($"{QuataVik.SME.Trade.Common.Resources.ClassifierCheck}{Environment.NewLine}{DocumentHelpers.GetDocumentDescription(doc, SME.Common.Constants.Common.DocumentDescriptionMode.Default)}");
                                }
                                else
                                {
                                    stopQuestion = true;
                                    showWarning = true;
                                }
                            }
                            else
                            {
                                if (!showWarning)
                                {
                                    throw new ASException($"{QuataVik.SME.Trade.Common.Resources.ClassifierCheck}{Environment.NewLine}{DocumentHelpers.GetDocumentDescription(doc, SME.Common.Constants.Common.DocumentDescriptionMode.Default)}");
                                }
                            }
                        }
                        else
                        {
                            // Any check mode other than DontCheck and Warning rejects every
                            // document with a missing code, without asking.
                            throw new ASException($"{QuataVik.SME.Trade.Common.Resources.ClassifierCheck}{Environment.NewLine}{DocumentHelpers.GetDocumentDescription(doc, SME.Common.Constants.Common.DocumentDescriptionMode.Default)}");
                        }
                    }
                    // Reached only when the document passed or skipped the classifier check. The
                    // count rises only after the document has been added to the list.
                    var taxDoc = CreateTaxDocument(doc);
                    accDocTransportations.Add(TaxServiceHelper.CreateTransportationAccDoc(taxDoc));
                    exportedDocsCount++;
                }
                catch (Exception ex)
                {
                    errorRepViewer.AddError(ex, doc.ISN, true);
                }
            }
            // Bills go through the same check as moves, with the question state carried over from
            // the first loop. They differ only in the second argument passed to CreateTaxDocument.
            foreach (var doc in mtBills)
            {
                try
                {
                    if (Settings.ParametersService.CPACheckMode() != CheckModeSE.DontCheck
                        && doc.MTList.FirstOrDefault(p => string.IsNullOrWhiteSpace(p.CPACode)) != null)
                    {
                        if (Settings.ParametersService.CPACheckMode() == CheckModeSE.Warning)
                        {
                            if (!stopQuestion)
                            {
                                if (MessageBox.Show($"{QuataVik.SME.Trade.Common.Resources.ClassifierCheck}: {QuataVik.SME.Common.Resources.AskContinue}", QuataVik.SME.Common.Resources.ExportToTaxProgram,
                                        MessageBoxButton.YesNo, MessageBoxImage.Warning, MessageBoxResult.No) == MessageBoxResult.No)
                                {
                                    stopQuestion = true;
                                    showWarning = false;
                                    throw new ASException($"{QuataVik.SME.Trade.Common.Resources.ClassifierCheck}{Environment.NewLine}{DocumentHelpers.GetDocumentDescription(doc, SME.Common.Constants.Common.DocumentDescriptionMode.Default)}");
                                }
                                else
                                {
                                    stopQuestion = true;
                                    showWarning = true;
                                }
                            }
                            else
                            {
                                if (!showWarning)
                                {
                                    throw new ASException($"{QuataVik.SME.Trade.Common.Resources.ClassifierCheck}{Environment.NewLine}{DocumentHelpers.GetDocumentDescription(doc, SME.Common.Constants.Common.DocumentDescriptionMode.Default)}");
                                }
                            }
                        }
                        else
                        {
                            throw new ASException($"{QuataVik.SME.Trade.Common.Resources.ClassifierCheck}{Environment.NewLine}{DocumentHelpers.GetDocumentDescription(doc, SME.Common.Constants.Common.DocumentDescriptionMode.Default)}");
                        }
                    }
                    // Same conversion as for moves, but CreateTaxDocument is called with false.
                    var taxDoc = CreateTaxDocument(doc, false);
                    accDocTransportations.Add(TaxServiceHelper.CreateTransportationAccDoc(taxDoc));
                    exportedDocsCount++;
                }
                catch (Exception ex)
                {
                    errorRepViewer.AddError(ex, doc.ISN, true);
                }
            }
        }

        /// <summary>
        /// Computes VAT for an amount by type code, using the VAT rate parameter and rounding to
        /// precision digits. Any type code other than "1", "2" or "5" yields 0.
        /// </summary>
        public decimal CalcVATAmountByType(decimal summa, string vatType, int precision = 2)
        {
            var vat = Settings.ParametersService.VAT();
            var vatIncludedInBudgetAmendmentLaw = Settings.ParametersService.VATIncluded();
            switch (vatType)
            {
                // VAT is charged on top of the amount. For example, summa 1000 at rate 20 gives
                // 1000*20/100 = 200.
                case "1":
                    return (summa * vat / 100).RoundAs(precision);
                // VAT is taken out of an amount that already includes it. For example, summa 1200
                // at rate 20 gives 1200*20/120 = 200.
                case "2":
                    return (summa * vat / (100 + vat)).RoundAs(precision);
                case "5":
                    var localization = Settings.Localization;
                    // Under English localization type "5" applies the separate VATIncluded rate on
                    // top of the amount. For example, summa 1000 at rate 10 gives 100. Every other
                    // localization treats "5" like "2".
                    if (localization == Localizations.English)
                    {
                        return (summa * vatIncludedInBudgetAmendmentLaw / 100).RoundAs(precision);
                    }

                    return (summa * vat / (100 + vat)).RoundAs(precision);
                default: return 0;
            }
        }

        
        /// <summary>
        /// Attaches the partner's cache entry to each journal row by its PartID, so later code can
        /// use the partner data without another lookup.
        /// </summary>
        protected override void SetCacheRow(ExtendableRow row)
        {
            var dataRow = row as DocumentsJournalDataProvider.DataRow;
            dataRow.PartnerCacheRow = TradeSettings.TradeCacheService.Partner.GetItemById(dataRow.PartID, false);
        }

        /// <summary>
        /// Exports the rows selected or focused in the current view panel, not only the row passed
        /// in, and writes the exchange service's output to fileName.
        /// </summary>
        public override void ExportToXML(string fileName, DocumentsJournalDataProvider.DataRow row)
        {
            var selectedOrFocusedRows = Settings.HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<DocumentsJournalDataProvider.DataRow>();
            var rows = new List<DocumentExchangeRow>();
            foreach (var tempRow in selectedOrFocusedRows)
            {
                DefinitionMappingsService.TryResolveDocumentDefinition(tempRow.DocType, out var docDef);
                // Only document types whose definition is exchangeable are exported themselves.
                if (docDef.IsExchangeable)
                {
                    rows.Add(new DocumentExchangeRow
                    {
                        DocType = tempRow.DocType,
                        ISN = tempRow.ISN,
                    });
                }
                // For any income document (including retail and import), the overhead-expense
                // documents based on it are added, whether or not the income type itself is
                // exchangeable.
                if (tempRow.DocType == DocumentTypeSE.MTIncome || tempRow.DocType == DocumentTypeSE.MTIncomeRetail || tempRow.DocType == DocumentTypeSE.MTIncomeImport)
                {
                    var baseDocsIsn = TradeSettings.CreateTradeClient().CommonServices.GetBasedOvExpenseISNList(tempRow.ISN);
                    foreach (var baseDocIsn in baseDocsIsn)
                    {
                        rows.Add(new DocumentExchangeRow
                        {
                            DocType = DocumentTypeSE.MTOverheadExp,
                            ISN = baseDocIsn,
                        });
                    }
                }
            }
            // The same overhead expense can be reached from several selected incomes, or be
            // selected directly, so pairs of type and ISN are de-duplicated before the export
            // call.
            rows = [.. rows.DistinctBy(x => new { x.DocType, x.ISN })];
            var _documentsSet = Settings.CreateApiClient().Exchange.ExportDocument(rows);
            // FileMode.Create replaces an existing file with the same name.
            using var fs = new FileStream(fileName, FileMode.Create);
            fs.Write(_documentsSet);
        }
    }
}
