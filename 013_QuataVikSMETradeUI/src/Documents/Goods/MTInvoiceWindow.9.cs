/*
 * Builds the ribbon and quick-toolbar actions of the goods invoice window: settings, jump to
 * journal, label printing, import from a terminal file, and report buttons whose parameters come
 * from the current document `PO`. The same window state is read and changed by several handlers:
 * the `_invoicesList` lines, the discount-steps and price-list flags, and the discount percent
 * editor. `AddToolbarItems` and `SetReportBarButtonsProperties` read button fields that
 * `AddItemsToRibbon` creates, so that method has to run first or those fields are still null. The
 * view flags round-trip through the registry as "1"/"0" strings in `StoreSettings` and
 * `RestoreSettings`. Changing the discount percent recalculates every line, then the totals, then
 * the grid.
 */
using QuataVik.EMarkReceiptClient;
using QuataVik.InternetBank.APIClient.Common;
using QuataVik.SME.Client;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Helpers;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Converters;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.Extensions;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.PersistableObject;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements;
using QuataVik.SME.Trade.UI.Helpers;
using static QuataVik.SME.Trade.UI.Helpers.TerminalHelper;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;
using DevExpress.Xpf.NavBar;
using DevExpress.Xpf.Ribbon;
using Microsoft.Win32;
using System;
using System.Windows;
using System.Windows.Input;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using QuataVik.SME.Common.Models.Documents;

namespace QuataVik.SME.Trade.UI.Documents.Goods
{
    public partial class MTInvoiceWindow : MTInvoiceBaseWindow<MTInvoice>
    {
        #region Methods

        /// <summary>
        /// Puts small-icon copies of buttons built in `AddItemsToRibbon` on the quick toolbar,
        /// after whatever the base window adds; the journals entry is the whole sub item, so every
        /// report button placed in it appears there too.
        /// </summary>
        protected override void AddToolbarItems()
        {
            base.AddToolbarItems();
            Ribbon.ToolbarItemLinks.Add(_barButtonJumpTo.ConvertForToolbar("t_doc_JumpTo_16.svg", true));
            Ribbon.ToolbarItemLinks.Add(_barButtonPrintLabel.ConvertForToolbar("t_action_16.svg", true));

            Ribbon.ToolbarItemLinks.Add(_barButtonImportFromFile.ConvertForToolbar("t_import_16.svg", true));

            Ribbon.ToolbarItemLinks.Add(_barSubItemJournals.ConvertForToolbar("t_report_16.svg", true));
            Ribbon.ToolbarItemLinks.Add(_barButtonDocumentSettings.ConvertForToolbar("t_page_white_gear_16.svg", true));
        }

        /// <summary>
        /// The actions and reports groups are created before any button, because the buttons below
        /// are added to `_ribbonPageGroupActions` and `_ribbonPageGroupReports`.
        /// </summary>
        protected override void AddItemsToRibbon()
        {
            base.AddItemsToRibbon();

            CreateRibbonPageGroupActions();
            CreateRibbonPageGroupReports();

            _barButtonDocumentSettings = new BarButtonItem { Content = SME.Common.Resources.Settings, Glyph = ImageService.GetImage("page_white_gear_16.svg"), LargeGlyph = ImageService.GetImage("page_white_gear_32.svg") };
            // Each click handler in this file is wrapped in a `SafeDocumentEventHandler` bound to
            // this window rather than attached directly.
            _barButtonDocumentSettings.ItemClick += new ItemClickEventHandler(new SafeDocumentEventHandler<ItemClickEventArgs>(BarButtonDocumentSettings_ItemClick, this).Handler);
            _ribbonPageGroupActions.ItemLinks.Add(_barButtonDocumentSettings.CreateLink());

            // `AddInBarSubItem` receives the group and the sub item by ref, so it may replace
            // either field; the jump button points at the all-documents journal provider.
            _barButtonJumpTo = new ReportBarButtonItem((short)DataProviderTypeSE.AllDocumentsJournal, false, SME.Common.Resources.JumpTo, null, "doc_JumpTo_16.svg", "doc_JumpTo_32.svg");
            _barButtonJumpTo.AddInBarSubItem(ref _ribbonPageGroupActions, ref _barSubItemActions);

            // Unlike the settings button, this one is also registered in `_barManager.Items` and
            // carries the Ctrl+L gesture; import below follows the same pattern with Ctrl+I.
            _barButtonPrintLabel = new BarButtonItem { Content = Trade.Common.Resources.PrintLabel, KeyGesture = new KeyGesture(Key.L, ModifierKeys.Control), Glyph = ImageService.GetImage("action_16.svg"), LargeGlyph = ImageService.GetImage("action_32.svg") };
            _barManager.Items.Add(_barButtonPrintLabel);
            _barButtonPrintLabel.ItemClick += new ItemClickEventHandler(new SafeDocumentEventHandler<ItemClickEventArgs>(BarButtonPrintLabel_ItemClick, this).Handler);
            _ribbonPageGroupActions.ItemLinks.Add(_barButtonPrintLabel.CreateLink());

            _barButtonImportFromFile = new BarButtonItem { Content = Trade.Common.Resources.Import, KeyGesture = new KeyGesture(Key.I, ModifierKeys.Control), Glyph = ImageService.GetImage("Import_16.svg"), LargeGlyph = ImageService.GetImage("Import_32.svg") };
            _barManager.Items.Add(_barButtonImportFromFile);
            _barButtonImportFromFile.ItemClick += new ItemClickEventHandler(new SafeDocumentEventHandler<ItemClickEventArgs>(BarButtonImportFromFile_ItemClick, this).Handler);
            _ribbonPageGroupActions.ItemLinks.Add(_barButtonImportFromFile.CreateLink());

            // All three report buttons share the reports group and `_barSubItemJournals`, the sub
            // item that `AddToolbarItems` later places on the toolbar.
            _barButtonMTSalesAnalysis = new ReportBarButtonItem((short)DataProviderTypeSE.MatRepSalesAnalysis, false, Trade.Common.Resources.MTRepSalesAnalysis, null, "report_16.svg", "report_32.svg");
            _barButtonMTSalesAnalysis.AddInBarSubItem(ref _ribbonPageGroupReports, ref _barSubItemJournals);
            _barButtonGoodsOperationsJournal = new ReportBarButtonItem((short)DataProviderTypeSE.GoodsRepOperations, false, Trade.Common.Resources.MTOperations, null, "report_16.svg", "report_32.svg");
            _barButtonGoodsOperationsJournal.AddInBarSubItem(ref _ribbonPageGroupReports, ref _barSubItemJournals);
            _barButtonPartnerOperationJournal = new ReportBarButtonItem((short)DataProviderTypeSE.PartOpJournal, false, Trade.Common.Resources.PartnerOp, null, "report_16.svg", "report_32.svg");
            _barButtonPartnerOperationJournal.AddInBarSubItem(ref _ribbonPageGroupReports, ref _barSubItemJournals);
        }


        /// <summary>
        /// Every report parameter is passed as a string, so values are converted here; for example
        /// a `POType` of 5 becomes "05" through `PadLeft(2, '0')`.
        /// </summary>
        protected override void SetReportBarButtonsProperties()
        {
            base.SetReportBarButtonsProperties();

            // Start and end date are both the document date, so the journal covers just that day,
            // and `SelectedRowDocISN` names this document's row within it.
            _barButtonJumpTo.PropertyWithValues =
            [
                new PropertyWithValue("DocTypeParam", PO.POType.ToString().PadLeft(2, '0')),
                new PropertyWithValue("StartDate", PO.DocDate.ToString()),
                new PropertyWithValue("EndDate", PO.DocDate.ToString()),
                new PropertyWithValue("SelectedRowDocISN", PO.ISN.ToString())
            ];

            // `true.ToString()` yields "True", which is the text these flags carry.
            _barButtonMTSalesAnalysis.PropertyWithValues =
            [
                new PropertyWithValue("DocISN", PO.ISN.ToString()),
                new PropertyWithValue("AdditionalCaption", GetReportsAdditionalCaption()),
                new PropertyWithValue("ShowNCCVATSumm", true.ToString()),
            ];

            _barButtonGoodsOperationsJournal.PropertyWithValues =
            [
                new PropertyWithValue("DocISN", PO.ISN.ToString()),
                new PropertyWithValue("AdditionalCaption", GetReportsAdditionalCaption())
            ];

            _barButtonPartnerOperationJournal.PropertyWithValues =
            [
                new PropertyWithValue("DocISN", PO.ISN.ToString()),
                new PropertyWithValue("AdditionalCaption", GetReportsAdditionalCaption()),
                new PropertyWithValue("ShowLinks", true.ToString())
            ];
        }

        /// <summary>
        /// `IsThreeState` is false, so the button's `IsChecked` stays true or false;
        /// `RestoreSettings` sets `IsChecked` on this button, so it must exist before settings are
        /// restored with a registry key.
        /// </summary>
        private void AddShowDiscCalcItemToRibbon()
        {
            _barShowDiscCalcSteps = new(){Content = Trade.Common.Resources.ShowDiscCalcData, Glyph = ImageService.GetImage("table_discount_16.svg"), LargeGlyph = ImageService.GetImage("table_discount_32.svg"),
                IsVisible = true, IsThreeState = false};

            _ribbonPageDiscounts = new RibbonPageGroup { Caption = Trade.Common.Resources.Discounts };
            _ribbonPageDiscounts.ItemLinks.Add(_barShowDiscCalcSteps.CreateLink());
            AddNewItemOnRibbonPageHome(_ribbonPageDiscounts);

            _barShowDiscCalcSteps.ItemClick += new ItemClickEventHandler(new SafeDocumentEventHandler<ItemClickEventArgs>(BarShowDiscCalcSteps_CheckedChanged, this).Handler);
        }

        private void BarShowDiscCalcSteps_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            // The null-forgiving `Value` relies on the two-state setup above.
            _showDiscCalcSteps = _barShowDiscCalcSteps.IsChecked!.Value;
            if (_showDiscCalcSteps)
            {
                (_lgDiscountLogs.Parent as DevExpress.Xpf.Core.DXTabItem)!.Visibility = Visibility.Visible;
                // Showing the discount log tab also selects it; hiding only collapses it and
                // leaves the selection to the tab control.
                _tabs.SelectedContainer = (_lgDiscountLogs.Parent as DevExpress.Xpf.Core.DXTabItem);
            }
            else
            {
                (_lgDiscountLogs.Parent as DevExpress.Xpf.Core.DXTabItem)!.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Opens a one-checkbox dialog keyed by the field's name; the same key is used to read the
        /// answer back.
        /// </summary>
        private void BarButtonDocumentSettings_ItemClick(object sender, ItemClickEventArgs e)
        {
            var dw = new DialogWindow(null)
            {
                Caption = SME.Common.Resources.Settings
            };
            dw.Owner = this;

            ((DevExpress.Xpf.Editors.CheckEdit)dw.AddBooleanControl(null, nameof(_showGoodsListWIthPrices), Trade.Common.Resources.ShowGoodsListWithPrices, false)).IsChecked = _showGoodsListWIthPrices;

            // `ShowDialog` returns a nullable bool, and a null result converts to false here, so
            // only an explicit OK writes the flag back.
            if (Convert.ToBoolean(dw.ShowDialog()))
            {
                _showGoodsListWIthPrices = (bool)dw[nameof(_showGoodsListWIthPrices)];
            }
        }

        protected void BarButtonPrintLabel_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Does nothing when the invoice has no lines.
            if (_invoicesList.Count > 0)
            {
                // The window's values are filled into the document before `PO` is handed to the
                // label dialog.
                FillDocument(new StoreRequest());
                PrintLabelDialog wnd = new(this, PO, null, false, false);
                wnd.Invoke();
            }
        }


        private void BarButtonImportFromFile_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // Stops without a message when the date is locked or fails validation; a missing
                // storage code instead raises an error shown by the catch block.
                if (_date.IsReadOnly || !_date.DoValidate())
                {
                    return;
                }
                if (string.IsNullOrWhiteSpace(_storage.Code))
                {
                    throw new ASException(Trade.Common.Resources.ErrorStorageFromFile);
                }
                // When lines already exist the user must confirm replacing them; the default
                // answer is No.
                if ((_invoicesList.Count > 0) && (MessageBox.Show(Trade.Common.Resources.LoadMaterialsList, Trade.Common.Resources.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.No))
                {
                    return;
                }
                // Lines, selected parties and the row counter are reset before importing, so rows
                // are renumbered from zero and a failed import leaves the list empty.
                _invoicesList.Clear();
                PO.MTExpDocSelectedPartiesList.Clear();
                _maxRowID = 0;
                var terminalImporter = new TerminalImporter(this);
                if (terminalImporter.ImportFromFile((quantity, goodRow, goodBarcodeRow) =>
                {
                    // Called once per imported line with its quantity; the unit's short name is
                    // looked up in the trade cache by the barcode row's unit code.
                    AddMTToListNewRow(goodRow, goodBarcodeRow.QntUnit, TradeSettings.TradeCacheService.QntUnit.GetItem(goodBarcodeRow.QntUnit, false).Brief, quantity);
                }, false))
                {
                    // Totals are recalculated and the import report shown only when
                    // `ImportFromFile` reports success.
                    CalcSummAndSummVAT();

                    terminalImporter.ShowReport();
                }
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
        }


        protected override void CreateChildDocument(short childDocType, MTInvoice baseDoc)
        {
            base.CreateChildDocument(childDocType, baseDoc);

            // After the base work, the child document is created from this document's `ISN` and
            // `DVPID`, with the numeric type cast to the document-type enum.
            CreateBasedOnDocHelper.CreateDocument((DocumentTypeSE)childDocType, PO.ISN, DVPID);
        }

        protected override bool AllowPrint() => true;

        protected override bool AllowPrintOnNew() => true;

        protected override bool AllowChangeGridMode() => true;

        /// <summary>
        /// Each flag is written as "1" or "0"; the grid persists its own layout under the same key.
        /// </summary>
        protected override void StoreSettings(RegistryKey rk)
        {
            base.StoreSettings(rk);

            rk.SetValue("InfoPanelCollapsed", _infoDisplayControls.InfoPanelCollapsed ? "1" : "0");
            rk.SetValue("_showDiscCalcSteps", _showDiscCalcSteps ? "1" : "0");
            rk.SetValue("_showGoodsListWIthPrices", _showGoodsListWIthPrices ? "1" : "0");

            _invoiceGrid.StoreSettings(rk);
        }

        protected override void RestoreSettings(double defaultWidth, double defaultHeight, RegistryKey rk)
        {
            base.RestoreSettings(defaultWidth, defaultHeight, rk);
            // With no registry key only the base restore runs and the flags keep their current
            // values.
            if (rk != null)
            {
                // Stored values are compared with "1", matching what `StoreSettings` writes.
                _infoDisplayControls.InfoPanelCollapsed = rk.GetValue("InfoPanelCollapsed", false).ToString() == "1";
                _showDiscCalcSteps = rk.GetValue("_showDiscCalcSteps", false).ToString() == "1";
                _showGoodsListWIthPrices = rk.GetValue("_showGoodsListWIthPrices", true).ToString() == "1";
                _barShowDiscCalcSteps.IsChecked = _showDiscCalcSteps;
                // The discount log tab is only made visible here; a false flag leaves its
                // visibility unchanged.
                if (_showDiscCalcSteps)
                {
                    (_lgDiscountLogs.Parent as DevExpress.Xpf.Core.DXTabItem)!.Visibility = Visibility.Visible;
                }

                _invoiceGrid.RestoreSettings(rk);
            }
        }

        private void FillPartnerEmployeeData(string cardnumber, PartnerCacheRow partner,
            PartnerCacheRow.ContractRow contractRow)
        {
            // An unknown partner aborts with a message that includes the scanned card number,
            // before any field is changed.
            if (partner is null)
            {
                throw new ASException(string.Format(Trade.Common.Resources.PartnerCodeIsNotExist, cardnumber));
            }

            // Fills partner code, contract and currency, all taken from the partner and the given
            // contract row.
            _buyerContractContainer.PartnerCode.Code = partner.PartCode;
            _buyerContractContainer.Contract.Code = contractRow.Contract;
            _currCode.Code = contractRow.CurrCode;
        }

        private void DiscountPercent_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            // A null new value is ignored and nothing is recalculated.
            if (e.NewValue!=null)
            {
                // Confirmation is considered only when the value really changed, lines exist and
                // no automatic discount mode is on; otherwise the new percent is applied straight
                // away.
                if (Convert.ToDecimal(e.NewValue.ToString()) != Convert.ToDecimal(e.OldValue.ToString()) && _invoicesList.Count > 0 && !_anyAutoDiscountModeIsEnabled)
                {
                    // Asks only if a discount already existed: either the old percent was non-zero
                    // or some line's price differs from its discount price. For example, 0 to 5
                    // with undiscounted lines applies silently, while 10 to 5 asks first.
                    if (Convert.ToDecimal(e.OldValue) != 0 || GetDiscountUse())
                    {
                        if (MessageBox.Show(string.Format(SME.Common.Resources.ComfirmDiscountChange), Settings.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.Yes)
                        {
                            CalculateDiscount(_invoicesList, Convert.ToDecimal(e.NewValue), calcInvFee: true, vatType: _vatType.Code);
                            CalcSummAndSummVAT();
                            _invoiceGrid.Grid.RefreshData();
                        }
                        else
                        {
                            // Declining puts the old percent back and revalidates the editor;
                            // assigning `EditValue` may raise this handler again with the values
                            // reversed.
                            _discountPercent.EditValue = Convert.ToDecimal(e.OldValue);
                            _discountPercent.DoValidate();
                        }
                    }
                    else
                    {
                        CalculateDiscount(_invoicesList, Convert.ToDecimal(e.NewValue), calcInvFee: true, vatType: _vatType.Code);
                        CalcSummAndSummVAT();
                        _invoiceGrid.Grid.RefreshData();
                    }
                }
                else
                {
                    CalculateDiscount(_invoicesList, Convert.ToDecimal(e.NewValue), calcInvFee: true, vatType: _vatType.Code);
                    CalcSummAndSummVAT();
                    _invoiceGrid.Grid.RefreshData();
                }
            }
        }

        protected override void CalculateDiscount(MTInvoiceBaseSpecificationRow row, bool calcInvFee, string vatType)
        {
            // After the base discount step, goods lines also get their environmental fee
            // recalculated when `calcInvFee` is set; the cast assumes rows are invoice
            // specification rows.
            base.CalculateDiscount(row, calcInvFee, vatType);

            MTInvoiceSpecificationRow invoiceRow = (MTInvoiceSpecificationRow)row;
            if (calcInvFee && row.ItemType == _goodsTypes_Goods)
            {
                // The fee is computed from the line sum, its fee percent and VAT, the chosen VAT
                // type, and the global VAT rate and VAT-included setting.
                invoiceRow.EnvFeeSumma = Trade.Common.Helpers.PriceHelper.GetEnvironmentalFeeAmount(row.Summa, invoiceRow.EnvFeePercent, row.VAT.Value, vatType, Settings.ParametersService.VAT(), Settings.ParametersService.VATIncluded());
            }
        }

        /// <summary>
        /// Returns true when any line's price differs from its discount price, and false for an
        /// empty list.
        /// </summary>
        private bool GetDiscountUse()
        {
            decimal val;
            
            val = default;
            foreach (MTInvoiceSpecificationRow invoiceRow in _invoicesList)
            {
                // Absolute differences stop opposite gaps from cancelling: lines at 100/90 and
                // 50/55 sum to 15, not 5, so the result is still true.
                val += Math.Abs(invoiceRow.Price - invoiceRow.DiscountPrice);
            }
            return !Convert.ToBoolean(val == 0);
        }

        public override void OnScanner(string scannerData)
        {
            // Scanner input is ignored while the barcode box is read-only; otherwise the cleaned
            // text is placed there and handed to `ScannerAdd`.
            if (!_barCode.IsReadOnly)
            {
                _barCode.Text = MarkingHelper.CleanScannerSymbols(scannerData);
                ScannerAdd();
            }
        }

        #endregion
    }
}
