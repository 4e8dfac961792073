/*
 * Adds the return document window's ribbon and toolbar commands (jump-to, label printing, file
 * import, per-document settings and a drop-down of report journals) and an optional
 * discount-server cell in the status bar. Report buttons are created in AddItemsToRibbon, get
 * their parameters from the current persistable object in SetReportBarButtonsProperties, and are
 * switched on or off together in SetReportBarButtonsEnable, so a new report button belongs in all
 * three. The settings dialog and the import handler change fields shared with the rest of the
 * class: the three behaviour flags, the row list and the row counter.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.Extensions;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements;
using QuataVik.SME.Trade.UI.Helpers;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Printing;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;

namespace QuataVik.SME.Trade.UI.Documents.Goods
{
    public partial class MTBillReturnWindow : TradeDocumentWindow<MTBillReturn>
    {
        #region AddItemsToRibbon

        /// <summary>
        /// Converts the button fields that AddItemsToRibbon assigns, so it relies on those buttons
        /// having been created first; the base items are added before these five.
        /// </summary>
        protected override void AddToolbarItems()
        {
            base.AddToolbarItems();
            Ribbon.ToolbarItemLinks.Add(_barButtonJumpTo.ConvertForToolbar("t_doc_JumpTo_16.svg"));
            Ribbon.ToolbarItemLinks.Add(_barButtonPrintLabel.ConvertForToolbar("t_action_16.svg"));
            Ribbon.ToolbarItemLinks.Add(_barButtonImportFromFile.ConvertForToolbar("t_import_16.svg"));
            Ribbon.ToolbarItemLinks.Add(_barSubItemJournals.ConvertForToolbar("t_report_16.svg"));
            Ribbon.ToolbarItemLinks.Add(_barButtonDocumentSettings.ConvertForToolbar("t_page_white_gear_16.svg"));
        }

        protected override void AddItemsToRibbon()
        {
            base.AddItemsToRibbon();

            // The action and report groups must exist before the buttons below, because
            // AddInBarSubItem receives the group fields by reference and places each button under
            // them.
            CreateRibbonPageGroupActions();
            CreateRibbonPageGroupReports();

            // Goes into the actions group inside the _barSubItemActions drop-down; its report
            // parameters are filled later by SetReportBarButtonsProperties.
            _barButtonJumpTo = new ReportBarButtonItem(DataProviderTypeSE.AllDocumentsJournal, false, SME.Common.Resources.JumpTo,
                null, "doc_JumpTo_16.svg", "doc_JumpTo_32.svg");
            _barButtonJumpTo.AddInBarSubItem(ref _ribbonPageGroupActions, ref _barSubItemActions);

            // Ctrl+L triggers the same label printing as the click.
            _barButtonPrintLabel = new BarButtonItem
            {
                Content = Trade.Common.Resources.PrintLabel,
                KeyGesture = new KeyGesture(Key.L, ModifierKeys.Control),
                Glyph = ImageService.GetImage("action_16.svg"),
                LargeGlyph = ImageService.GetImage("action_32.svg")
            };
            _barButtonPrintLabel.ItemClick += new SafeDocumentEventHandler<ItemClickEventArgs>(BarButtonPrintLabel_ItemClick, this).Handler;
            // The item is registered with the bar manager before links are made from it; one link
            // goes to the actions group and another to the quick toolbar.
            _barManager.Items.Add(_barButtonPrintLabel);
            _ribbonPageGroupActions.ItemLinks.Add(_barButtonPrintLabel.CreateLink());
            Ribbon.ToolbarItemLinks.Add(_barButtonPrintLabel.CreateLink());

            _barButtonImportFromFile = new BarButtonItem
            {
                Content = Trade.Common.Resources.Import,
                KeyGesture = new KeyGesture(Key.I, ModifierKeys.Control),
                Glyph = ImageService.GetImage("Import_16.svg"),
                LargeGlyph = ImageService.GetImage("Import_32.svg")
            };
            _barButtonImportFromFile.ItemClick += new SafeDocumentEventHandler<ItemClickEventArgs>(BarButtonImportFromFile_ItemClick, this).Handler;
            _barManager.Items.Add(_barButtonImportFromFile);
            _ribbonPageGroupActions.ItemLinks.Add(_barButtonImportFromFile.CreateLink());
            Ribbon.ToolbarItemLinks.Add(_barButtonImportFromFile.CreateLink());

            // Unlike the two buttons above, the settings button has no keyboard shortcut.
            _barButtonDocumentSettings = new BarButtonItem
            {
                Content = SME.Common.Resources.Settings,
                Glyph = ImageService.GetImage("page_white_gear_16.svg"),
                LargeGlyph = ImageService.GetImage("page_white_gear_32.svg")
            };
            _barButtonDocumentSettings.ItemClick += new SafeDocumentEventHandler<ItemClickEventArgs>(BarButtonDocumentSettings_ItemClick, this).Handler;
            _barManager.Items.Add(_barButtonDocumentSettings);
            _ribbonPageGroupActions.ItemLinks.Add(_barButtonDocumentSettings.CreateLink());
            Ribbon.ToolbarItemLinks.Add(_barButtonDocumentSettings.CreateLink());

            // Empty content leaves the journals drop-down showing only its icon; both the small
            // and large glyph use the 16-pixel image.
            _barSubItemJournals.Content = "";
            _barSubItemJournals.Glyph = ImageService.GetImage("report_16.svg");
            _barSubItemJournals.LargeGlyph = ImageService.GetImage("report_16.svg");

            // Each of the six report buttons below is placed in the reports group under the
            // _barSubItemJournals drop-down; their document parameters are set in
            // SetReportBarButtonsProperties.
            _barButtonMTSalesAnalysis = new ReportBarButtonItem(DataProviderTypeSE.MatRepSalesAnalysis.Value, false, Trade.Common.Resources.MTRepSalesAnalysis,
               null, "report_16.svg", "report_32.svg");
            _barButtonMTSalesAnalysis.AddInBarSubItem(ref _ribbonPageGroupReports, ref _barSubItemJournals);

            _barButtonGoodsOperationsJournal = new ReportBarButtonItem(DataProviderTypeSE.GoodsRepOperations.Value, false, Trade.Common.Resources.MTOperations,
                null, "report_16.svg", "report_32.svg");
            _barButtonGoodsOperationsJournal.AddInBarSubItem(ref _ribbonPageGroupReports, ref _barSubItemJournals);

            _barButtonGoodsRetailOperationJournal = new ReportBarButtonItem(DataProviderTypeSE.MatRepOperationsRetail.Value, false, Trade.Common.Resources.MTOperationsRetail,
                null, "report_16.svg", "report_32.svg");
            _barButtonGoodsRetailOperationJournal.AddInBarSubItem(ref _ribbonPageGroupReports, ref _barSubItemJournals);

            _barButtonPartnerOperationJournal = new ReportBarButtonItem(DataProviderTypeSE.PartOpJournal.Value, false, Trade.Common.Resources.PartnerOp,
                null, "report_16.svg", "report_32.svg");
            _barButtonPartnerOperationJournal.AddInBarSubItem(ref _ribbonPageGroupReports, ref _barSubItemJournals);

            _barButtonBonusOperationJournal = new ReportBarButtonItem(DataProviderTypeSE.BonusOpJournal.Value, false, Trade.Common.Resources.BonusOp,
                null, "report_16.svg", "report_32.svg");
            _barButtonBonusOperationJournal.AddInBarSubItem(ref _ribbonPageGroupReports, ref _barSubItemJournals);

            _barButtonCashOperationJournal = new ReportBarButtonItem(DataProviderTypeSE.CashOperations.Value, false, Trade.Common.Resources.KassaOp,
               null, "report_16.svg", "report_32.svg");
            _barButtonCashOperationJournal.AddInBarSubItem(ref _ribbonPageGroupReports, ref _barSubItemJournals);

            // The status cell exists only when this flag is set; when it is false, this method
            // leaves _barStatusConnectToDS unassigned.
            if (_connectTob2bquatavikDiscountServer)
            {
                // At least 165 wide and filling free space, with its content drawn by the
                // application-level template from GetStatusBarContentTemplate.
                _barStatusConnectToDS = new BarStaticItem
                {
                    ItemMinWidth = 165,
                    AutoSizeMode = BarItemAutoSizeMode.Fill,
                    ContentAlignment = System.Windows.HorizontalAlignment.Center,
                    ContentTemplate = GetStatusBarContentTemplate()
                };
                _barManager.Items.Add(_barStatusConnectToDS);
                _ribbonStatusBar.RightItemLinks.AddWithSeparator(_barStatusConnectToDS.CreateLink());
            }
        }

        protected override void SetReportBarButtonsProperties()
        {
            base.SetReportBarButtonsProperties();

            // Start and end date are both the document date, so the all-documents journal opens on
            // that one day, filtered by this document's type and with its row selected by ISN.
            _barButtonJumpTo.PropertyWithValues = new List<PropertyWithValue>(4)
            {
                new PropertyWithValue("DocTypeParam", ((PersistableObject)PO).POType.ToString()),
                new PropertyWithValue("StartDate",((Document)PO).DocDate.ToString()),
                new PropertyWithValue("EndDate",((Document)PO).DocDate.ToString()),
                new PropertyWithValue("SelectedRowDocISN",((PersistableObject)PO).ISN.ToString())
            };

            // Only the partner journal also receives ShowLinks, passed as the string form of true.
            _barButtonPartnerOperationJournal.PropertyWithValues = new List<PropertyWithValue>(3)
            {
                new PropertyWithValue("DocISN",((PersistableObject)PO).ISN.ToString()),
                new PropertyWithValue("AdditionalCaption",GetReportsAdditionalCaption()),
                new PropertyWithValue("ShowLinks", true.ToString())
            };

            // Only the sales analysis also receives ShowNCCVATSumm, passed as the string form of
            // true.
            _barButtonMTSalesAnalysis.PropertyWithValues = new List<PropertyWithValue>(3)
            {
                new PropertyWithValue("DocISN",((PersistableObject)PO).ISN.ToString()),
                new PropertyWithValue("AdditionalCaption",GetReportsAdditionalCaption()),
                new PropertyWithValue("ShowNCCVATSumm", true.ToString())
            };

            // The remaining four journals get just the document ISN and the shared additional
            // caption.
            _barButtonGoodsOperationsJournal.PropertyWithValues = new List<PropertyWithValue>(2)
            {
                new PropertyWithValue("DocISN",((PersistableObject)PO).ISN.ToString()),
                new PropertyWithValue("AdditionalCaption",GetReportsAdditionalCaption())
            };

            _barButtonGoodsRetailOperationJournal.PropertyWithValues = new List<PropertyWithValue>(2)
            {
                new PropertyWithValue("DocISN",((PersistableObject)PO).ISN.ToString()),
                new PropertyWithValue("AdditionalCaption",GetReportsAdditionalCaption())
            };

            _barButtonBonusOperationJournal.PropertyWithValues = new List<PropertyWithValue>(2)
            {
                new PropertyWithValue("DocISN",((PersistableObject)PO).ISN.ToString()),
                new PropertyWithValue("AdditionalCaption",GetReportsAdditionalCaption())
            };

            _barButtonCashOperationJournal.PropertyWithValues = new List<PropertyWithValue>(2)
            {
                new PropertyWithValue("DocISN",((PersistableObject)PO).ISN.ToString()),
                new PropertyWithValue("AdditionalCaption",GetReportsAdditionalCaption())
            };
        }

        /// <summary>
        /// Shows a modal settings dialog with three check boxes preloaded from the current flags;
        /// the flags are written back only when the dialog returns true, so cancelling leaves them
        /// unchanged.
        /// </summary>
        private void BarButtonDocumentSettings_ItemClick(object sender, ItemClickEventArgs e)
        {
            DialogWindow dialogWindow = new DialogWindow()
            {
                Caption = SME.Common.Resources.Settings,
                Owner = this
            };

            CheckEditExt cbApplyLastPrice = dialogWindow.AddBooleanControl("ApplyLastPrice", Trade.Common.Resources.ApplyLastPrice);
            cbApplyLastPrice.IsChecked = _applyLastPrice;

            CheckEditExt cbImmediatlyEditRow = dialogWindow.AddBooleanControl("ImmediatlyEditRow", Trade.Common.Resources.ImmediatlyEditRow);
            cbImmediatlyEditRow.IsChecked = _immediatlyEditRow;

            CheckEditExt cbSearchBarCodeInproperty1 = dialogWindow.AddBooleanControl("SearchBarCodeInProperty1", Trade.Common.Resources.SearchBarCodeInPartiesWithProperty1);
            cbSearchBarCodeInproperty1.IsChecked = _searchBarCodeInProperty1;

            if (dialogWindow.ShowDialog().Value)
            {
                _applyLastPrice = cbApplyLastPrice.IsChecked.Value;
                _searchBarCodeInProperty1 = cbSearchBarCodeInproperty1.IsChecked.Value;
                _immediatlyEditRow = cbImmediatlyEditRow.IsChecked.Value;
            }
        }

        private void BarButtonImportFromFile_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // Returns silently, without clearing anything, when the date is read-only or fails
                // validation.
                if (_date.IsReadOnly || !_date.DoValidate())
                    return;

                // A blank storage code raises ASException, which the catch below hands to the
                // error handler.
                if (string.IsNullOrWhiteSpace(_storage.Code))
                    throw new ASException(Trade.Common.Resources.ErrorStorageFromFile);

                // With rows already present the user must confirm replacing them; the default and
                // a No answer both keep the list untouched.
                if (_mtBillReturnList.Count > 0 && Core.UI.MessageBox.Show(Trade.Common.Resources.LoadMaterialsList, Trade.Common.Resources.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.No)
                    return;

                // Row numbering restarts from zero because the list is emptied before import.
                _mtBillReturnList.Clear();
                _maxRowID = 0;

                TerminalHelper.TerminalImporter terminalHelper = new TerminalHelper.TerminalImporter(this);
                // Each imported line calls the callback with quantity, goods row and barcode row;
                // the barcode row supplies the unit used for the new document row.
                if (terminalHelper.ImportFromFile((quantity, goodRow, goodBarcodeRow) =>
                {
                    AddNewMTFromFile(goodRow, goodBarcodeRow.QntUnit, quantity);
                }, false))
                {
                    // Totals are recalculated and the import report shown only when ImportFromFile
                    // returns true; on false the list stays cleared along with any rows added
                    // before that.
                    CalculateDocumentSumma();
                    terminalHelper.ShowReport();
                }
            }
            catch (Exception ex)
            {
                // Every exception from the steps above, including the storage check, ends here
                // rather than escaping the click.
                Settings.ErrorHandler(ex, true);
            }
        }

        /// <summary>
        /// Toggles all seven report buttons of this window after the base class handles its own.
        /// </summary>
        protected override void SetReportBarButtonsEnable(bool isEnabled)
        {
            base.SetReportBarButtonsEnable(isEnabled);
            _barButtonJumpTo.IsEnabled = isEnabled;
            _barButtonMTSalesAnalysis.IsEnabled = isEnabled;
            _barButtonGoodsOperationsJournal.IsEnabled = isEnabled;
            _barButtonGoodsRetailOperationJournal.IsEnabled = isEnabled;
            _barButtonPartnerOperationJournal.IsEnabled = isEnabled;
            _barButtonBonusOperationJournal.IsEnabled = isEnabled;
            _barButtonCashOperationJournal.IsEnabled = isEnabled;
        }

        /// <summary>
        /// Looks the template up by key in application resources; WPF's FindResource throws if the
        /// key is not found.
        /// </summary>
        public DataTemplate GetStatusBarContentTemplate()
        {
            return (DataTemplate)Application.Current.FindResource("MyStatusBarContentTemplate");
        }

        private void BarButtonPrintLabel_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Does nothing when the return has no rows.
            if (_mtBillReturnList.Count > 0)
            {
                StoreRequest storeRequestPO = new StoreRequest();
                FillDocument(storeRequestPO);
                // The dialog is owned by this window and receives the current document object.
                PrintLabelDialog printLabelDialog = new PrintLabelDialog(this, PO, null, false, false);
                printLabelDialog.Invoke();
            }
        }
        /// <summary>
        /// True when something other than bonus has been paid: paid 100 with 30 by bonus gives 70
        /// &gt; 0, true; paid 30 entirely by bonus gives 0, false.
        /// </summary>
        private bool PaymentIsInProcess() => PaidSum() - _summaPayByBonus.Value > 0;
        /// <summary>
        /// True only when the document sum exceeds what is paid: sum 120 and paid 100 gives true;
        /// equal or overpaid gives false.
        /// </summary>
        private bool IsUnderpaid() => _summa.Value > PaidSum();
    }
    #endregion AddItemsToRibbon
}
