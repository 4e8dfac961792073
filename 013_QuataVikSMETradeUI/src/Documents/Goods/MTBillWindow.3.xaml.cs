/*
 * Pushes the bill's totals, row count and buyer details to a customer pole display window kept in
 * TradeSettings.PoleDisplay, and builds this window's ribbon, toolbar and status bar items. Every
 * pole display update is queued with Dispatcher.BeginInvoke, so callers do not wait for the
 * display to redraw. AddItemsToRibbon creates the action buttons, the journals submenu of report
 * buttons and, when a discount server is used, a status item. AddToolbarItems,
 * SetReportBarButtonsProperties and SetReportBarButtonsEnable read the button fields that
 * AddItemsToRibbon assigns. SetReportBarButtonsProperties feeds each report button the current
 * document's ISN, type and date.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Common.Services;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.Extensions;
using QuataVik.SME.Trade.Common;
using static QuataVik.SME.Trade.Common.CommonConst;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.UI.CustomUIElements;
using QuataVik.SME.Trade.UI.Services;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Layout.Core;
using DevExpress.Xpf.Ribbon;
using QuataVik.SME.Common.Models;

namespace QuataVik.SME.Trade.UI.Documents.Goods
{
    public partial class MTBillWindow : MTInvoiceBaseWindow<MTBill>
    {
        /// <summary>
        /// The last argument is the change due, worked out as PaidSum() minus the bill total; for
        /// example, 100 paid against a total of 87.5 gives 12.5, and it is negative while the bill
        /// is underpaid. Nothing is sent when no display window exists.
        /// </summary>
        private void SetTotalInfoToPoleDisplay() {
            if (TradeSettings.PoleDisplay != null) Dispatcher.BeginInvoke(new DelegateSetTotalInfoToPoleDisplay(TradeSettings.PoleDisplay.SetTotalInfo), _summa.Value, _tmpDiscountSumm, _summaCash.Value, _summaPlCard.Value, _summaPayByBonus.Value, _summaPrePayment.Value, _summaCredit.Value, PaidSum()- _summa.Value);
        }

        /// <summary>
        /// With no argument the display is told there are zero rows.
        /// </summary>
        private void SetRowCountInfoToPoleDisplay(int rowCount = 0) {
            if (TradeSettings.PoleDisplay != null) Dispatcher.BeginInvoke(new DelegateSetRowCountInfoToPoleDisplay(TradeSettings.PoleDisplay.SetRowCountInfo), rowCount);
        }

        /// <summary>
        /// Runs only when the pole display is switched on. A new window is made when none exists or
        /// when the existing one has no PresentationSource, meaning it is no longer connected to a
        /// visual tree. An existing window gets the current totals when editing and a full clear
        /// otherwise. A newly made window gets neither step, but every path ends by showing it.
        /// </summary>
        private void InitPoleDisplay(bool onEdit = false) {
            if (_isShowPoleDisplay) {
                if (TradeSettings.PoleDisplay == null || PresentationSource.FromVisual(TradeSettings.PoleDisplay) == null) {
                    TradeSettings.PoleDisplay = new PoleDisplayWindow();
                }
                else {
                    if (onEdit) SetTotalInfoToPoleDisplay();
                    else ClearPoleDisplay(true);
                }
                TradeSettings.PoleDisplay.Show();
            }
        }

        private void ClearPoleDisplay(bool clearAll) {
            // The second argument to ClearScreen is passed as an empty string.
            if (TradeSettings.PoleDisplay != null) Dispatcher.BeginInvoke(new DelegateClearPoleDisplay(TradeSettings.PoleDisplay.ClearScreen), clearAll, "");
        }

        /// <summary>
        /// Stops at once without a display window, so the cache lookups and bonus balance request
        /// below run only when there is somewhere to show them.
        /// </summary>
        private void SetBuyerInfoToPoleDisplay() {
            if (TradeSettings.PoleDisplay == null) return;
            // Both bonus figures stay 0 unless bonuses are allowed, and the balance also stays 0
            // when no contract is set.
            decimal accumulatedBonus = 0;
            decimal bonusBalance = 0;
            if (_allowUseBonus) {
                // Accumulated bonus is the sum of the rows' AccumulatedBonus values, passed
                // through RoundAs(2).
                accumulatedBonus = _mtBillList.Sum(row => row.AccumulatedBonus).RoundAs(2);
                if (!string.IsNullOrWhiteSpace(_contract)) {
                    // With the discount server, the balance is read for the discount card of the
                    // partner's contract and stays 0 if the contract is not found. Otherwise it is
                    // the SummNcc of the Bonus accounting remainder for that contract, partner,
                    // currency and document date.
                    if (_connectTob2bquatavikDiscountServer) {
                        var contract = TradeSettings.TradeCacheService.Partner.GetContract(_partCode, _contract, false);
                        if (contract != null) bonusBalance = DiscountServerService.GetCardBalance(contract.DiscountCard);
                    } else {
                        TradeSettings.TradeCacheService.Partner.GetContract(_partCode, _contract, out var partner);
                        // The null-forgiving operator assumes the document date has been entered
                        // by the time buyer info is shown.
                        bonusBalance = TradeSettings.CreateTradeClient().CommonServices.GetAccRem(AccountingsTypes.Bonus, _contract, partner.Id, _currCode.Code, _date.EditValue!.Value).SummNcc;
                    }
                }
            }
            // The caption stays empty when there is no partner code or the partner is not in the
            // cache.
            var partCaption = "";
            if (!string.IsNullOrWhiteSpace(_partCode)) {
                var partner = TradeSettings.TradeCacheService.Partner.GetItem(_partCode, false);
                if (partner != null) partCaption = partner.Caption;
            }
            Dispatcher.BeginInvoke(new DelegateSetBuyerInfoToPoleDisplay(TradeSettings.PoleDisplay.SetBuyerInfo), _partCode, partCaption, _contract, accumulatedBonus, bonusBalance);
        }

        /// <summary>
        /// Adds toolbar copies of the ribbon buttons using the "t_" icon variants. AddItemsToRibbon
        /// also adds its own toolbar links for the print label, import and settings buttons.
        /// </summary>
        protected override void AddToolbarItems() {
            base.AddToolbarItems();
            Ribbon.ToolbarItemLinks.Add(_barButtonJumpTo.ConvertForToolbar("t_doc_JumpTo_16.svg"));
            Ribbon.ToolbarItemLinks.Add(_barButtonPrintLabel.ConvertForToolbar("t_action_16.svg"));
            Ribbon.ToolbarItemLinks.Add(_barButtonImportFromFile.ConvertForToolbar("t_import_16.svg"));
            Ribbon.ToolbarItemLinks.Add(_barSubItemJournals.ConvertForToolbar("t_report_16.svg"));
            Ribbon.ToolbarItemLinks.Add(_barButtonDocumentSettings.ConvertForToolbar("t_page_white_gear_16.svg"));
        }

        protected override void AddItemsToRibbon() {
            base.AddItemsToRibbon();
            // The action and report groups are created before any button is placed in
            // _ribbonPageGroupActions or _ribbonPageGroupReports below.
            CreateRibbonPageGroupActions();
            CreateRibbonPageGroupReports();

            // This sub item is local and passed by ref, so AddInBarSubItem can place the jump-to
            // button in it and in the actions group.
            var barSubItemJumpTo = new BarSubItem();
            _barButtonJumpTo = new ReportBarButtonItem(DataProviderTypeSE.AllDocumentsJournal.Value, false, SME.Common.Resources.JumpTo, null, "doc_JumpTo_16.svg", "doc_JumpTo_32.svg");
            _barButtonJumpTo.AddInBarSubItem(ref _ribbonPageGroupActions, ref barSubItemJumpTo);

            // Ctrl+L prints labels. As with the other buttons, the click handler is wrapped in
            // SafeDocumentEventHandler bound to this document, and the item is registered with
            // _barManager before its links are added.
            _barButtonPrintLabel = new BarButtonItem { Content = Common.Resources.PrintLabel, Glyph = ImageService.GetImage("action_16.svg"), LargeGlyph = ImageService.GetImage("action_32.svg"), KeyGesture = new KeyGesture(Key.L, ModifierKeys.Control) };
            _barButtonPrintLabel.ItemClick += (new SafeDocumentEventHandler<ItemClickEventArgs>(BarButtonPrintLabel_ItemClick, this)).Handler;
            _barManager.Items.Add(_barButtonPrintLabel);
            _ribbonPageGroupActions.ItemLinks.Add(_barButtonPrintLabel.CreateLink());
            Ribbon.ToolbarItemLinks.Add(_barButtonPrintLabel.CreateLink());

            _barButtonImportFromFile = new BarButtonItem { Content = Common.Resources.Import, Glyph = ImageService.GetImage("Import_16.svg"), LargeGlyph = ImageService.GetImage("Import_32.svg"), KeyGesture = new KeyGesture(Key.I, ModifierKeys.Control) };
            _barButtonImportFromFile.ItemClick += (new SafeDocumentEventHandler<ItemClickEventArgs>(BarButtonImportFromFile_ItemClick, this)).Handler;
            _barManager.Items.Add(_barButtonImportFromFile);
            _ribbonPageGroupActions.ItemLinks.Add(_barButtonImportFromFile.CreateLink());
            Ribbon.ToolbarItemLinks.Add(_barButtonImportFromFile.CreateLink());

            // The settings button has no keyboard shortcut.
            _barButtonDocumentSettings = new BarButtonItem { Content = SME.Common.Resources.Settings, Glyph = ImageService.GetImage("page_white_gear_16.svg"), LargeGlyph = ImageService.GetImage("page_white_gear_32.svg") };
            _barButtonDocumentSettings.ItemClick += (new SafeDocumentEventHandler<ItemClickEventArgs>(BarButtonDocumentSettings_ItemClick, this)).Handler;
            _barManager.Items.Add(_barButtonDocumentSettings);
            _ribbonPageGroupActions.ItemLinks.Add(_barButtonDocumentSettings.CreateLink());
            Ribbon.ToolbarItemLinks.Add(_barButtonDocumentSettings.CreateLink());

            // Empty content leaves the journals submenu showing only its icon, and both glyph
            // sizes use the 16-pixel image.
            _barSubItemJournals.Content = "";
            _barSubItemJournals.Glyph = ImageService.GetImage("report_16.svg");
            _barSubItemJournals.LargeGlyph = ImageService.GetImage("report_16.svg");

            // Each report button is tied to a data provider type and is added by AddInBarSubItem
            // to the reports group and the journals submenu.
            _barButtonMTSalesAnalysis = new ReportBarButtonItem(DataProviderTypeSE.MatRepSalesAnalysis.Value, false, Common.Resources.MTRepSalesAnalysis, null, "report_16.svg", "report_32.svg");
            _barButtonMTSalesAnalysis.AddInBarSubItem(ref _ribbonPageGroupReports, ref _barSubItemJournals);

            _barButtonGoodsOperationsJournal = new ReportBarButtonItem(DataProviderTypeSE.GoodsRepOperations.Value, false, Common.Resources.MTOperations, null, "report_16.svg", "report_32.svg");
            _barButtonGoodsOperationsJournal.AddInBarSubItem(ref _ribbonPageGroupReports, ref _barSubItemJournals);

            _barButtonGoodsRetailOperationJournal = new ReportBarButtonItem(DataProviderTypeSE.MatRepOperationsRetail.Value, false, Common.Resources.MTOperationsRetail, null, "report_16.svg", "report_32.svg");
            _barButtonGoodsRetailOperationJournal.AddInBarSubItem(ref _ribbonPageGroupReports, ref _barSubItemJournals);

            _barButtonPartnerOperationJournal = new ReportBarButtonItem(DataProviderTypeSE.PartOpJournal.Value, false, Common.Resources.PartnerOp, null, "report_16.svg", "report_32.svg");
            _barButtonPartnerOperationJournal.AddInBarSubItem(ref _ribbonPageGroupReports, ref _barSubItemJournals);

            _barButtonBonusOperationJournal = new ReportBarButtonItem(DataProviderTypeSE.BonusOpJournal.Value, false, Common.Resources.BonusOp, null, "report_16.svg", "report_32.svg");
            _barButtonBonusOperationJournal.AddInBarSubItem(ref _ribbonPageGroupReports, ref _barSubItemJournals);

            _barButtonCashOperationJournal = new ReportBarButtonItem(DataProviderTypeSE.CashOperations.Value, false, Common.Resources.KassaOp, null, "report_16.svg", "report_32.svg");
            _barButtonCashOperationJournal.AddInBarSubItem(ref _ribbonPageGroupReports, ref _barSubItemJournals);

            // The status item exists only when the discount server connection is configured. It
            // fills the free width with a 165-pixel minimum and takes its content template from
            // application resources.
            if (_connectTob2bquatavikDiscountServer) {
                _barStatusConnectToDS = new BarStaticItem { ItemMinWidth = 165, AutoSizeMode = BarItemAutoSizeMode.Fill, ContentAlignment = HorizontalAlignment.Center };
                _barStatusConnectToDS.ContentTemplate = GetStatusBarContentTemplate();
                _barManager.Items.Add(_barStatusConnectToDS);
                _ribbonStatusBar.RightItemLinks.AddWithSeparator(_barStatusConnectToDS.CreateLink());
            }
        }

        /// <summary>
        /// All values are passed as strings. Jump-to opens the all-documents journal filtered to
        /// this document's type, with the document date as both start and end date, and selects
        /// this document's ISN.
        /// </summary>
        protected override void SetReportBarButtonsProperties() {
            base.SetReportBarButtonsProperties();
            _barButtonJumpTo.PropertyWithValues = new List<PropertyWithValue> {
                new PropertyWithValue("DocTypeParam", PO.POType.ToString()),
                new PropertyWithValue("StartDate", PO.DocDate.ToString()),
                new PropertyWithValue("EndDate", PO.DocDate.ToString()),
                new PropertyWithValue("SelectedRowDocISN", PO.ISN.ToString())
            };
            // Sales analysis is the only report that also sets ShowNCCVATSumm. The partner journal
            // below is the only one that sets ShowLinks.
            _barButtonMTSalesAnalysis.PropertyWithValues = new List<PropertyWithValue>() {
                new PropertyWithValue("DocISN", PO.ISN.ToString()),
                new PropertyWithValue("AdditionalCaption", GetReportsAdditionalCaption()),
                new PropertyWithValue("ShowNCCVATSumm", true.ToString())
            };
            _barButtonGoodsOperationsJournal.PropertyWithValues = new List<PropertyWithValue>() {
                new PropertyWithValue("DocISN", PO.ISN.ToString()),
                new PropertyWithValue("AdditionalCaption", GetReportsAdditionalCaption())
            };
            _barButtonGoodsRetailOperationJournal.PropertyWithValues = new List<PropertyWithValue>() {
                new PropertyWithValue("DocISN", PO.ISN.ToString()),
                new PropertyWithValue("AdditionalCaption", GetReportsAdditionalCaption())
            };
            _barButtonPartnerOperationJournal.PropertyWithValues = new List<PropertyWithValue>() {
                new PropertyWithValue("DocISN", PO.ISN.ToString()),
                new PropertyWithValue("AdditionalCaption", GetReportsAdditionalCaption()),
                new PropertyWithValue("ShowLinks", true.ToString())
            };
            _barButtonBonusOperationJournal.PropertyWithValues = new List<PropertyWithValue>() {
                new PropertyWithValue("DocISN", PO.ISN.ToString()),
                new PropertyWithValue("AdditionalCaption", GetReportsAdditionalCaption())
            };
            _barButtonCashOperationJournal.PropertyWithValues = new List<PropertyWithValue>() {
                new PropertyWithValue("DocISN", PO.ISN.ToString()),
                new PropertyWithValue("AdditionalCaption", GetReportsAdditionalCaption())
            };
        }


        /// <summary>
        /// Creates a two-state check item for showing discount calculation data, puts it in a new
        /// Discounts group and adds that group to the Home page.
        /// </summary>
        private void AddShowDiscCalcItemToRibbon() {
            _barShowDiscCalcSteps = new BarCheckItem { Content = Common.Resources.ShowDiscCalcData, Glyph = ImageService.GetImage("table_discount_16.svg"), LargeGlyph = ImageService.GetImage("table_discount_32.svg"), IsVisible = true, IsThreeState = false };
            _barShowDiscCalcSteps.CheckedChanged += new SafeDocumentEventHandler<ItemClickEventArgs>(this.BarShowDiscCalcSteps_CheckedChanged, this).Handler;

            _ribbonPageDiscounts = new RibbonPageGroup { Caption = Common.Resources.Discounts };
            _ribbonPageDiscounts.ItemLinks.Add(_barShowDiscCalcSteps.CreateLink());
            AddNewItemOnRibbonPageHome(_ribbonPageDiscounts);
        }


        /// <summary>
        /// The jump-to button and the six report buttons are enabled or disabled together, after
        /// whatever the base class toggles.
        /// </summary>
        protected override void SetReportBarButtonsEnable(bool isEnabled) {
            base.SetReportBarButtonsEnable(isEnabled);
            _barButtonJumpTo.IsEnabled = isEnabled;
            _barButtonMTSalesAnalysis.IsEnabled = isEnabled;
            _barButtonGoodsOperationsJournal.IsEnabled = isEnabled;
            _barButtonGoodsRetailOperationJournal.IsEnabled = isEnabled;
            _barButtonPartnerOperationJournal.IsEnabled = isEnabled;
            _barButtonBonusOperationJournal.IsEnabled = isEnabled;
            _barButtonCashOperationJournal.IsEnabled = isEnabled;
        }

        public DataTemplate GetStatusBarContentTemplate() {
            // FindResource throws if no resource with this key can be found from the application
            // level.
            return (DataTemplate)Application.Current.FindResource("MyStatusBarContentTemplate");
        }
    }
}
