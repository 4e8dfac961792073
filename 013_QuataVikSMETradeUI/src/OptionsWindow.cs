/*
 * Builds and runs the trade module's options window: it adds menu items and panels, fills most
 * panels the first time they become visible, and checks and saves what the user edits. The
 * constructor picks the menu items, hooks the handlers that fill the panels, and loads parameter
 * values for the admin or for the current user. Each Fill method returns early if its panel name
 * is already in _loadedPanels, and adds that name at the end, so controls are built only once. The
 * fields that hold controls are assigned only when their panel is filled. So Validate runs the
 * general-panel checks only after that panel has been loaded. Change handlers turn dependent
 * controls on and off, based on the checkbox or drop-down values and the user's admin rights.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Parameter;
using QuataVik.SME.Common.Models.SmartEnums;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Constants;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.LayoutControl;
using CommonDefinitions = QuataVik.SME.Common.Parameters.Definitions;
using CurrencyDropDown = QuataVik.SME.Core.UI.DropDowns.Currency;
using Definitions = QuataVik.SME.Trade.Common.Parameters.Definitions;
using DialogResult = System.Windows.Forms.DialogResult;
using FolderBrowserDialog = System.Windows.Forms.FolderBrowserDialog;
using SmartEnumDropDown = QuataVik.SME.Core.UI.DropDowns.SmartEnum;
using DocumentTypeSE = QuataVik.SME.Trade.Common.SmartEnums.DocumentTypeSE;
using PrintTemplateDocumentTypeSE = QuataVik.SME.Trade.Common.SmartEnums.PrintTemplateDocumentTypeSE;

namespace QuataVik.SME.Trade.UI
{
    /// <summary>
    /// Extends the shared options window with trade settings: devices, work period, VAT and deal
    /// types, discounts and bonuses, barcode prefixes, item code options and auto-save. Panel
    /// building, control factories, _loadedPanels, _controlsByPanels, _tradeShop and
    /// _parameterStoreRequest all come from the base class and are used here as they are.
    /// </summary>
    public class OptionsWindow : Core.UI.Controls.OptionsWindowBase
    {
        /// <summary>
        /// Layout panel for the devices menu item. It holds only _devicesSettings, and its
        /// visibility handler fills it the first time it is shown.
        /// </summary>
        protected LayoutControl _panelDevices;

        /// <summary>
        /// Device settings control. FillSettings is called the first time the devices panel becomes
        /// visible, and StoreSettings is called when that panel is stored.
        /// </summary>
        protected DeviceSettings _devicesSettings;

        /// <summary>
        /// Menu item for the devices panel. In offline mode it is the only trade item left
        /// selected, because the company, numbering, templates, general and system items are
        /// collapsed.
        /// </summary>
        protected TreeViewItem _menuItemDevices;

        /// <summary>
        /// Work-period start and end pickers. Only admins can edit them, CheckWorkPeriod requires
        /// start &lt;= end, and StoreWorkPeriodParams saves them outside the normal parameter
        /// binding.
        /// </summary>
        private DateEditControl _dateBegin;
        private DateEditControl _dateEnd;
        /// <summary>
        /// VAT type drop-down. Its change handler rebuilds the list of deal types and may clear the
        /// chosen deal type.
        /// </summary>
        private DropDownControl _vatType;
        /// <summary>
        /// Deal type drop-down. Its list comes from AccDealTypesSE or InvoiceDealTypesSE, depending
        /// on the VAT type.
        /// </summary>
        private DropDownControl _dealType;
        /// <summary>
        /// Goods currency drop-down. It can be edited only online and only while no goods operation
        /// exists, and CheckMTCurr checks this again when validating.
        /// </summary>
        private DropDownControl _mtCurr;
        /// <summary>
        /// Retail accounting checkbox. CheckRetailAccounting rejects turning it off while any
        /// cached storage is marked Retail.
        /// </summary>
        private CheckEditExt _retailAccounting;
        private CheckEditExt _mtMoveWithConfirmation;
        /// <summary>
        /// Discount checkboxes. Turning the main one on or off enables or disables the extension
        /// checkbox for admins.
        /// </summary>
        private CheckEditExt _discountUse;
        private CheckEditExt _discountExtensionUse;
        /// <summary>
        /// Bonus controls. EnableBonusSettings and BonusAccumulationBase_EditValueChanged together
        /// decide which of them are enabled.
        /// </summary>
        private CheckEditExt _useBonus;
        private CheckEditExt _bonusExtensionUse;
        private DropDownControl _bonusType;
        private DropDownControl _bonusAccumulationMethod;
        private CheckEditExt _accumulateBonusForDiscountedGoods;
        /// <summary>
        /// Accumulation base drop-down. WithoutCondition disables the sum threshold, and
        /// AccumulativeSaleSumma enables the period dates.
        /// </summary>
        private DropDownControl _bonusAccumulationBase;
        private PopupCalcEditExt _bonusAccumulationConditionSumGreater;
        private DateEditControl _bonusAccumulationConditionPeriodStart;
        private DateEditControl _bonusAccumulationConditionPeriodEnd;
        private PopupCalcEditExt _bonusUseMaxPercent;
        private CheckEditExt _noCalcBonusesWhenRePay;
        /// <summary>
        /// Discount-server controls form a chain: the connect checkbox enables the sync checkbox,
        /// and the sync checkbox enables the sync interval spinner (5 to 999999999).
        /// </summary>
        private CheckEditExt _connectTob2bquatavikDiscountServer;
        private CheckEditExt _syncContractsWithb2bquatavikDiscountServer;
        private SpinEditExt _syncContractsWithDicountServerInterval;
        /// <summary>
        /// Weight-item barcode options: prefix 20–29, code length 5–7, precision 0–3 and unit. They
        /// are read from and written to the WeightItemInfo singleton, not through parameter
        /// definitions.
        /// </summary>
        private SpinEditExt _weightItemPrefix;
        private SpinEditExt _weightItemCodeLength;
        private SpinEditExt _weightItemPrecision;
        private DropDownControl _weightItemUnit;
        /// <summary>
        /// Piece-item barcode options. They use the same ranges as the weight-item options, but are
        /// backed by the PieceItemInfo singleton.
        /// </summary>
        private SpinEditExt _pieceItemPrefix;
        private SpinEditExt _pieceItemCodeLength;
        private SpinEditExt _pieceItemPrecision;
        private DropDownControl _pieceItemUnit;
        /// <summary>
        /// Internal barcode options. With EAN format on, the prefix spinner (20–29) is used and the
        /// next code must be exactly 10 digits. With it off, the next code must be 4 to 20
        /// characters long.
        /// </summary>
        private CheckEditExt _internalBarcodeEANFormat;
        private SpinEditExt _internalBarcodePrefix;
        private TextEditExt _internalBarcodeNext;
        private Button _barcodePrefixDelimiterBrowse;
        /// <summary>
        /// Partner and employee card prefixes, joined with "||". The text box is always disabled,
        /// so it changes only through the "..." prefix dialog.
        /// </summary>
        private TextEditExt _partnerEmployeeCardCodePrefixes;
        private CheckEditExt _usePartnerCardLenght;
        private SpinEditExt _partnerCardLenght;
        /// <summary>
        /// Auto-save checkbox and interval (1 to 60). The interval is enabled only while the
        /// checkbox is checked.
        /// </summary>
        private CheckEditExt _autoSave;
        private SpinEditExt _autoSaveInterval;

        /// <summary>
        /// Creates the menu items and panels, chooses between offline and online layout, hooks the
        /// visibility handlers, and loads parameter values. It does not fill any panel itself;
        /// filling happens when a panel becomes visible.
        /// </summary>
        public OptionsWindow()
        {
            // The order of these calls is the order the items are added to the menu tree, so the
            // devices item is added between document numbers and system.
            _menuItemGeneral = AddMenuTreeViewItem("MenuItemGeneral", QuataVik.SME.Common.Resources.General, "Options_General");
            _menuItemComp = AddMenuTreeViewItem("MenuItemComp", QuataVik.SME.Common.Resources.Company, "Options_Company");
            _menuItemThemesAndFonts = AddMenuTreeViewItem("MenuItemThemesAndFonts", QuataVik.SME.Common.Resources.FontSizesAndColors, "Options_ThemesAndFonts");
            _menuItemPrintOptions = AddMenuTreeViewItem("MenuItemPrintOptions", QuataVik.SME.Common.Resources.PreviewOptions, "Options_PrintingOptions");
            _menuItemPrintTemplates = AddMenuTreeViewItem("MenuItemPrintTemplates", QuataVik.SME.Common.Resources.PrintTemplates,
                                                          "Options_PrintingTemplates");
            _menuItemDocNum = AddMenuTreeViewItem("MenuItemDocNum", QuataVik.SME.Common.Resources.DocumentsNumbers, "Options_DocNumbers");

            _menuItemDevices = AddMenuTreeViewItem("MenuItemDevices", QuataVik.SME.Common.Resources.OptionsDevices, "Options_Equipment");
            _menuItemSystemConfigs = AddMenuTreeViewItem("MenuItemSystemConfigs", QuataVik.SME.Common.Resources.System, "Options_System");

            _panelGeneral = AddMenuLayoutControl(_menuItemGeneral, "PanelGeneral");
            _panelCompany = AddMenuLayoutControl(_menuItemComp, "PanelCompany");
            _panelDocNumbers = AddMenuLayoutControl(_menuItemDocNum, "PanelDocNumbers");
            // The devices panel is made through AddMenuLayoutControl like the other layout panels,
            // and the DeviceSettings control is then placed inside it.
            _panelDevices = AddMenuLayoutControl(_menuItemDevices, "DevicesPanel");

            _devicesSettings = new DeviceSettings()
            {
                Name = "DevicesSettings",
                VerticalAlignment = VerticalAlignment.Stretch
            };
            // Each control added by hand is passed to BindVisibility with its menu item, just like
            // the page-setup and fonts panels below, which go straight into _optionsPanels instead
            // of through AddMenuLayoutControl.
            BindVisibility(_devicesSettings, _menuItemDevices);
            _panelDevices.Children.Add(_devicesSettings);

            _panelPageSetup = new AsPageSetup() { Name = "PanelPageSetup", VerticalAlignment = VerticalAlignment.Stretch };
            BindVisibility(_panelPageSetup, _menuItemPrintOptions);
            _optionsPanels.Children.Add(_panelPageSetup);

            _panelPrintTemplates = AddMenuLayoutControl(_menuItemPrintTemplates, "PanelPrintTemplates");

            _panelThemes = new AsFontsPanel() { Name = "PanelThemes", VerticalAlignment = VerticalAlignment.Stretch };
            BindVisibility(_panelThemes, _menuItemThemesAndFonts);
            _optionsPanels.Children.Add(_panelThemes);

            _panelSystemConfigs = AddMenuLayoutControl(_menuItemSystemConfigs, "PanelSystemConfigs");

            // Offline, only devices, print options and themes stay reachable, and devices is
            // selected first. None of the hidden panels gets a fill handler, so they are never
            // built.
            if (Settings.IsOffline)
            {
                _menuItemComp.Visibility = Visibility.Collapsed;
                _menuItemDocNum.Visibility = Visibility.Collapsed;
                _menuItemPrintTemplates.Visibility = Visibility.Collapsed;
                _menuItemGeneral.Visibility = Visibility.Collapsed;
                _menuItemSystemConfigs.Visibility = Visibility.Collapsed;
                _menuItemDevices.IsSelected = true;
            }
            else
            {
                // Online, these five panels fill themselves through handlers when they first
                // become visible. Selecting General below makes that panel visible first.
                _panelDocNumbers.IsVisibleChanged += new SafeEventHandler<DependencyPropertyChangedEventArgs>(PanelDocNumbers_IsVisibleChanged).Handler;
                _panelPrintTemplates.IsVisibleChanged += new SafeEventHandler<DependencyPropertyChangedEventArgs>(PanelPrintTemplates_IsVisibleChanged).Handler;
                _panelCompany.IsVisibleChanged += new SafeEventHandler<DependencyPropertyChangedEventArgs>(PanelCompany_IsVisibleChanged).Handler;
                _panelGeneral.IsVisibleChanged += new SafeEventHandler<DependencyPropertyChangedEventArgs>(PanelGeneral_IsVisibleChanged).Handler;
                _panelSystemConfigs.IsVisibleChanged += new SafeEventHandler<DependencyPropertyChangedEventArgs>(PanelSystemConfigs_IsVisibleChanged).Handler;

                _menuItemGeneral.IsSelected = true;
            }

            // These three handlers are hooked in both modes, because page setup, themes and
            // devices are available offline too.
            _panelPageSetup.IsVisibleChanged += new SafeEventHandler<DependencyPropertyChangedEventArgs>(PanelPageSetup_IsVisibleChanged).Handler;
            _panelThemes.IsVisibleChanged += new SafeEventHandler<DependencyPropertyChangedEventArgs>(PanelThemes_IsVisibleChanged).Handler;
            _panelDevices.IsVisibleChanged += new SafeEventHandler<DependencyPropertyChangedEventArgs>(DevicesPanel_IsVisibleChanged).Handler;

            _mnuTree.SelectedItemChanged += new SafeEventHandler<RoutedPropertyChangedEventArgs<object>>(MnuTree_SelectedItemChanged).Handler;
            // Page setup is given the general report kind, as this window does not belong to any
            // single report.
            _panelPageSetup.ReportKind = QuataVik.SME.Common.Constants.ReportKinds.General;

            // An online admin loads the general parameter values, while offline users and
            // non-admins load the values for the current user id. A failure goes to
            // Settings.ErrorHandler and the window is still built.
            try
            {
                if (!Settings.IsOffline && Settings.LoginService.IsAdmin)
                {
                    ParametersFromService = Settings.ParametersService.GetGeneralValuesFromService();
                }
                else
                {
                    ParametersFromService = Settings.ParametersService.GetValuesFromService(Settings.LoginService.UserId, false);
                }
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
        }

        /// <summary>
        /// Fills the device settings the first time the devices panel becomes visible.
        /// </summary>
        private void DevicesPanel_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The panel name in _loadedPanels means FillSettings has already run, so hiding and
            // showing the panel again does not reload the settings.
            if (_loadedPanels.Contains(_panelDevices.Name))
            {
                return;
            }

            // NewValue is the new IsVisible value, so only the change to visible fills the panel.
            // A change to hidden before the first load does nothing.
            if (Convert.ToBoolean(e.NewValue))
            {
                _devicesSettings.FillSettings();

                _loadedPanels.Add(_panelDevices.Name);
            }
        }

        /// <summary>
        /// Builds the General panel top to bottom in groups. Most controls are tied to parameter
        /// definitions through base helpers, and then the discount, bonus, barcode and card-length
        /// controls are enabled based on admin rights, _tradeShop and stored parameter values.
        /// </summary>
        protected override void FillPanelGeneral()
        {
            bool canChangeDevices = true;

            // Returning here keeps later visibility changes from adding a second copy of every
            // control.
            if (_loadedPanels.Contains(_panelGeneral.Name))
            {
                return;
            }

            UsersParamButton paramButton;

            // The work-period group sits inside a plain group so that the spreadsheet and filter
            // checkboxes below stack under the two date pickers.
            var groupWorkPeriodParent = AddLayoutGroup(_panelGeneral, Orientation.Vertical, string.Empty, LayoutGroupView.Group, HorizontalAlignment.Stretch, string.Empty, false, false);

            var groupWorkPeriod = AddLayoutGroup(groupWorkPeriodParent, Orientation.Horizontal, string.Empty, LayoutGroupView.Group, HorizontalAlignment.Stretch, string.Empty, false, false);

            _dateBegin = AddDateControl(groupWorkPeriod, QuataVik.SME.Common.Resources.OptionWorkPeriod, true, false, HorizontalAlignment.Left, string.Empty);
            // Offline reads the start date through the ParametersExtensions helper. Online reads
            // the general value by id and converts it with YYYYMMDDToDateOnly.
            // StoreWorkPeriodParams later compares against that same general value.
            _dateBegin.EditValue = Settings.IsOffline ? ParametersExtensions.DateBegin(Settings.ParametersService) : Settings.ParametersService.GetGeneralValue(Definitions.DateBegin.Id).YYYYMMDDToDateOnly();
            // Non-admins see the period but cannot change it, and StoreWorkPeriodParams also skips
            // saving it for them.
            _dateBegin.IsEnabled = Settings.LoginService.IsAdmin;

            _dateEnd = AddDateControl(groupWorkPeriod, string.Empty, true, false, HorizontalAlignment.Left, string.Empty);
            _dateEnd.EditValue = Settings.IsOffline ? ParametersExtensions.DateEnd(Settings.ParametersService) : Settings.ParametersService.GetGeneralValue(Definitions.DateEnd.Id).YYYYMMDDToDateOnly();
            _dateEnd.IsEnabled = Settings.LoginService.IsAdmin;
            // Adds the special-date button linked to both pickers, so it can set start and end
            // together.
            AddSpecialDateButton(groupWorkPeriod, _dateBegin, _dateEnd);

            // paramButton is an out value that each helper call overwrites; this method never
            // reads it.
            AddBooleanControl(_panelGeneral, groupWorkPeriodParent, CommonDefinitions.SpreadsheetMode, out paramButton, true, HorizontalAlignment.Left, null, false, false);
            AddBooleanControl(_panelGeneral, groupWorkPeriodParent, CommonDefinitions.FilterPopupModeExcel, out paramButton, true, HorizontalAlignment.Left, string.Format(QuataVik.SME.Common.Resources.FilterPopupModeExcel, Environment.NewLine), false, false);
            AddBooleanControl(_panelGeneral, groupWorkPeriodParent, CommonDefinitions.AutoFilterRowOldStyle, out paramButton, true, HorizontalAlignment.Left, null, false, false);

            var groupTaxesAndRates = AddLayoutGroup(_panelGeneral, Orientation.Vertical, QuataVik.SME.Common.Resources.TaxesAndRates, LayoutGroupView.GroupBox, HorizontalAlignment.Stretch, "TaxesAndRates", true, false);

            var groupVAT = AddLayoutGroup(groupTaxesAndRates, Orientation.Vertical, QuataVik.SME.Common.Resources.OptionsVAT, LayoutGroupView.GroupBox, HorizontalAlignment.Stretch, string.Empty, true, false);
            var groupVATParent = AddLayoutGroup(groupVAT, Orientation.Horizontal, string.Empty, LayoutGroupView.Group, HorizontalAlignment.Stretch, string.Empty, false, false);
            var groupVAT1 = AddLayoutGroup(groupVATParent, Orientation.Vertical, string.Empty, LayoutGroupView.Group, HorizontalAlignment.Stretch, string.Empty, false, false);
            var groupVAT2 = AddLayoutGroup(groupVATParent, Orientation.Vertical, string.Empty, LayoutGroupView.Group, HorizontalAlignment.Stretch, string.Empty, false, false);
            // VAT types go on the left and VAT rates in percent on the right, so each rate sits
            // beside its type. The retail pair below follows the same layout.
            _vatType = AddDropDownControl(_panelGeneral, groupVAT1, CommonDefinitions.VATType, false, new DropDown.VATTypes(false, false, false), out paramButton, HorizontalAlignment.Left, null);
            // The handler is hooked after the drop-down is created, so setting its first value
            // inside AddDropDownControl happens before the handler exists.
            _vatType.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(VATType_EditValueChanged).Handler;
            AddNumericControl<decimal>(_panelGeneral, groupVAT2, CommonDefinitions.VAT, false, 6, 2, out paramButton, false, true, HorizontalAlignment.Left, $"{QuataVik.SME.Common.Resources.OptionsVAT} (%)");

            AddDropDownControl(_panelGeneral, groupVAT1, Definitions.VATTypeRetail, false, new DropDown.VATTypes(false, true, false), out paramButton, HorizontalAlignment.Left, null);
            AddNumericControl<decimal>(_panelGeneral, groupVAT2, Definitions.VATIncluded, false, 6, 2, out paramButton, false, true, HorizontalAlignment.Left, $"{QuataVik.SME.Common.Resources.CostWithInVAT} (%)");

            // The first list of deal types is chosen from the stored VAT type. If it is
            // CostWithVAT or CostWithInVAT the list is InvoiceDealTypesSE, otherwise it is
            // AccDealTypesSE. VATType_EditValueChanged applies the same rule to the live
            // drop-down.
            _dealType = AddDropDownControl(_panelGeneral, groupVAT, Definitions.DealType, false, new SmartEnumDropDown(!QuataVik.SME.Common.Parameters.ParametersExtensions.VATType(Settings.ParametersService).InList(VatTypesSE.CostWithVAT.Value, VatTypesSE.CostWithInVAT.Value) ?
                                                                                                                                                                                                                  typeof(AccDealTypesSE) :
                                                                                                                                                                                                                  typeof(InvoiceDealTypesSE), null, false, '0', false, ValueMember.Code), out paramButton, HorizontalAlignment.Stretch, null);
            AddBooleanControl(_panelGeneral, groupVAT, Definitions.IncludeVATInCost, out paramButton, false, HorizontalAlignment.Left, null, false, false);
            AddBooleanControl(_panelGeneral, groupTaxesAndRates, Definitions.EnvironmentalFeePayer, out paramButton, false, HorizontalAlignment.Left, null, false, false);

            var useMarkingEdit = AddBooleanControl(_panelGeneral, groupTaxesAndRates, Definitions.UseMarking, out paramButton, false, HorizontalAlignment.Left, null, false, false);
            // With |=, _tradeShop can only turn the control on. It never disables a control that
            // the helper left enabled.
            useMarkingEdit.IsEnabled |= _tradeShop;
            AddDropDownControl(_panelGeneral, groupTaxesAndRates, Definitions.CPACheckMode, true, new SmartEnumDropDown(typeof(CheckModeSE)), out paramButton, HorizontalAlignment.Left, null);

            var groupActive = AddLayoutGroup(_panelGeneral, Orientation.Vertical, string.Empty, LayoutGroupView.Group, HorizontalAlignment.Stretch, string.Empty, true, true);
            AddBooleanControl(_panelGeneral, groupActive, Definitions.ShowPartnerTaxCode, out paramButton, false, HorizontalAlignment.Left, null, true, true);
            AddBooleanControl(_panelGeneral, groupActive, Definitions.ShowQuickStartCentre, out paramButton, false, HorizontalAlignment.Left, null, true, true);
            AddBooleanControl(_panelGeneral, groupActive, Definitions.CheckActualnessDateForReports, out paramButton, false, HorizontalAlignment.Left, null, true, true);
            AddBooleanControl(_panelGeneral, groupActive, CommonDefinitions.KeepUICacheUpToDate, out paramButton, true, HorizontalAlignment.Left, null, true, true);

            var groupDocumentsParent = AddLayoutGroup(_panelGeneral, Orientation.Vertical, QuataVik.SME.Common.Resources.Documents, LayoutGroupView.GroupBox, HorizontalAlignment.Stretch, "Documents", true, true);

            AddBooleanControl(_panelGeneral, groupDocumentsParent, Definitions.DraftSelected, out paramButton, false, HorizontalAlignment.Left, null, true, true);
            AddBooleanControl(_panelGeneral, groupDocumentsParent, CommonDefinitions.QuestWhenCloseWind, out paramButton, true, HorizontalAlignment.Left, null, true, true);

            var groupStoragesParent = AddLayoutGroup(_panelGeneral, Orientation.Vertical, QuataVik.SME.Trade.Common.Resources.TradeStorageAndOtherAccounting, LayoutGroupView.GroupBox, HorizontalAlignment.Stretch, "TradeStorageAndOtherAccounting", true, true);

            AddNumericControl<decimal>(_panelGeneral, groupStoragesParent, Definitions.Extra, false, 6, 2, out paramButton, false, false, HorizontalAlignment.Left, null);
            _mtCurr = AddDropDownControl(_panelGeneral, groupStoragesParent, Definitions.MTCurr, true,
                                         new CurrencyDropDown(true, true, string.Empty), out paramButton, HorizontalAlignment.Left, null);
            // The currency can be changed only online and only while GoodsEngineServices reports
            // that no goods operation exists yet.
            _mtCurr.IsEnabled = !Settings.IsOffline && !TradeSettings.CreateTradeClient().GoodsEngineServices.ExistOperation();

            AddBooleanControl(_panelGeneral, groupStoragesParent, Definitions.EnableSubstituteItems, out paramButton, false, HorizontalAlignment.Left, QuataVik.SME.Trade.Common.Resources.EnableSubstituteItems, false, true);
            AddBooleanControl(_panelGeneral, groupStoragesParent, Definitions.MaterialCheckRepetition, out paramButton, false, HorizontalAlignment.Left, null, false, true);
            _retailAccounting = AddBooleanControl(_panelGeneral, groupStoragesParent, Definitions.RetailAccounting, out paramButton, false, HorizontalAlignment.Left, null, false, true);
            _mtMoveWithConfirmation = AddBooleanControl(_panelGeneral, groupStoragesParent, Definitions.MTMoveWithConfirmation, out paramButton, false, HorizontalAlignment.Left, null, false, true);

            var groupDiscountsParent = AddLayoutGroup(_panelGeneral, Orientation.Vertical, QuataVik.SME.Trade.Common.Resources.Discounts, LayoutGroupView.GroupBox, HorizontalAlignment.Stretch, "Discount", true, true);

            _discountUse = AddBooleanControl(_panelGeneral, groupDiscountsParent, Definitions.DiscountUse, out paramButton, false, HorizontalAlignment.Left, null, false, true);
            // The handler is hooked before _discountExtensionUse exists. Nothing here sets the
            // value between those two lines, so the handler does not run against a null field.
            _discountUse.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(DiscountUse_EditValueChanged).Handler;
            _discountUse.IsEnabled |= _tradeShop;
            _discountExtensionUse = AddBooleanControl(_panelGeneral, groupDiscountsParent, Definitions.DiscountExtensionUse, out paramButton, false, HorizontalAlignment.Left, $"  {Definitions.DiscountExtensionUse.Caption}", false, true);
            // The starting state uses the stored DiscountUse value. After that,
            // DiscountUse_EditValueChanged uses the checkbox.
            _discountExtensionUse.IsEnabled = Settings.LoginService.IsAdmin && Settings.ParametersService.DiscountUse();
            var allowDiscountInPurchase = AddBooleanControl(_panelGeneral, groupDiscountsParent, Definitions.AllowDiscountInPurchase, out paramButton, false, HorizontalAlignment.Left, null, false, true);
            allowDiscountInPurchase.IsEnabled |= _tradeShop;

            var groupBonusesParent = AddLayoutGroup(_panelGeneral, Orientation.Vertical, QuataVik.SME.Trade.Common.Resources.Bonuses, LayoutGroupView.GroupBox, HorizontalAlignment.Stretch, "Bonuses", true, true);
            // The bonus checkboxes are hooked to EnableBonusSettings, but their starting state is
            // set only by the EnableBonusSettings call at the end of this method, after every
            // bonus control exists.
            _useBonus = AddBooleanControl(_panelGeneral, groupBonusesParent, Definitions.UseBonus, out paramButton, false, HorizontalAlignment.Left, null, false, false);
            _useBonus.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(UseBonus_EditValueChanged).Handler;
            // The leading spaces in the caption indent this and the following bonus captions under
            // the main bonus checkbox. Four spaces mark the sum and period fields as one level
            // deeper.
            _bonusExtensionUse = AddBooleanControl(_panelGeneral, groupBonusesParent, Definitions.BonusExtensionUse, out paramButton, false, HorizontalAlignment.Left, $"  {Definitions.BonusExtensionUse.Caption}", false, true);
            _bonusExtensionUse.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(BonusExtensionUse_EditValueChanged).Handler;
            _bonusType = AddDropDownControl(_panelGeneral, groupBonusesParent, Definitions.BonusType, true,
                                            new SmartEnumDropDown(typeof(BonusTypeSE)), out paramButton, HorizontalAlignment.Left, $"  {Definitions.BonusType.Caption}");
            _bonusAccumulationMethod = AddDropDownControl(_panelGeneral, groupBonusesParent, Definitions.BonusAccumulationMethod, true,
                                                          new SmartEnumDropDown(typeof(BonusAccumulationMethodSE)), out paramButton, HorizontalAlignment.Left, $"  {Definitions.BonusAccumulationMethod.Caption}");
            _accumulateBonusForDiscountedGoods = AddBooleanControl(_panelGeneral, groupBonusesParent, Definitions.AccumulateBonusForDiscountedGoods, out paramButton, false, HorizontalAlignment.Left, $"  {Definitions.AccumulateBonusForDiscountedGoods.Caption}", false, true);
            _bonusAccumulationBase = AddDropDownControl(_panelGeneral, groupBonusesParent, Definitions.BonusAccumulationBase, true,
                                                        new SmartEnumDropDown(typeof(BonusAccumulationBaseSE)), out paramButton, HorizontalAlignment.Left, $"  {Definitions.BonusAccumulationBase.Caption}");
            // Changing the accumulation base recomputes whether the sum threshold is required and
            // whether the period dates are enabled.
            _bonusAccumulationBase.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(BonusAccumulationBase_EditValueChanged).Handler;
            var groupbonusAccumulationConditionSumGreater = AddLayoutGroup(groupBonusesParent, Orientation.Horizontal, string.Empty, LayoutGroupView.Group, HorizontalAlignment.Stretch, string.Empty, true, true);
            // The required argument is worked out from the stored accumulation base, so a base
            // other than WithoutCondition starts the sum field as required. The NCC label added
            // next to it shows the unit beside the amount.
            _bonusAccumulationConditionSumGreater = AddNumericControl<decimal>(_panelGeneral, groupbonusAccumulationConditionSumGreater, Definitions.BonusAccumulationConditionSumGreater, Settings.ParametersService.BonusAccumulationBase() != BonusAccumulationBaseSE.WithoutCondition.Value, 16, 2, out paramButton, false, true, HorizontalAlignment.Left, $"    {Definitions.BonusAccumulationConditionSumGreater.Caption}");
            var bonusAccumulationConditionSumGreaterNcc = new Label();
            bonusAccumulationConditionSumGreaterNcc.Content = QuataVik.SME.Trade.Common.Resources.NCCName;
            groupbonusAccumulationConditionSumGreater.Children.Add(bonusAccumulationConditionSumGreaterNcc);
            var groupbonusAccumulationConditionPeriod = AddLayoutGroup(groupBonusesParent, Orientation.Horizontal, string.Empty, LayoutGroupView.Group, HorizontalAlignment.Stretch, string.Empty, true, true);
            _bonusAccumulationConditionPeriodStart = AddDateControl(_panelGeneral, groupbonusAccumulationConditionPeriod, Definitions.BonusAccumulationConditionPeriodStart, false, out paramButton, false, false, HorizontalAlignment.Left, $"    {Definitions.BonusAccumulationConditionPeriodStart.Caption}");
            _bonusAccumulationConditionPeriodEnd = AddDateControl(_panelGeneral, groupbonusAccumulationConditionPeriod, Definitions.BonusAccumulationConditionPeriodEnd, false, out paramButton, false, false, HorizontalAlignment.Left, string.Empty);
            _bonusUseMaxPercent = AddNumericControl<decimal>(_panelGeneral, groupBonusesParent, Definitions.BonusUseMaxPercent, false, 6, 2, out paramButton, false, true, HorizontalAlignment.Left, $"  {Definitions.BonusUseMaxPercent.Caption}");
            _noCalcBonusesWhenRePay = AddBooleanControl(_panelGeneral, groupBonusesParent, Definitions.NoCalcBonusesWhenRePay, out paramButton, false, HorizontalAlignment.Left, $"  {Definitions.NoCalcBonusesWhenRePay.Caption}", false, true);
            _connectTob2bquatavikDiscountServer = AddBooleanControl(_panelGeneral, groupBonusesParent, Definitions.ConnectTob2bquatavikDiscountServer, out paramButton, false, HorizontalAlignment.Left, null, false, false);
            // The cast assumes AddBooleanControl wraps the checkbox in a LayoutItemWithRequired.
            // Bold is set on that wrapper so that the caption itself stands out.
            var connectTob2bquatavikDiscountServerParent = (LayoutItemWithRequired)_connectTob2bquatavikDiscountServer.Parent;
            connectTob2bquatavikDiscountServerParent.FontWeight = FontWeights.Bold;
            _connectTob2bquatavikDiscountServer.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(ConnectTob2bquatavikDiscountServer_EditValueChanged).Handler;
            _syncContractsWithb2bquatavikDiscountServer = AddBooleanControl(_panelGeneral, groupBonusesParent, Definitions.SyncContractsWithb2bquatavikDiscountServer, out paramButton, false, HorizontalAlignment.Left, null, false, false);
            // Only DB admins start with the sync option enabled, and only when connecting to the
            // discount server is already stored as on. The connect handler later enables it from
            // the connect checkbox alone.
            _syncContractsWithb2bquatavikDiscountServer.IsEnabled = Settings.LoginService.IsDBAdmin && Settings.ParametersService.ConnectTob2bquatavikDiscountServer();
            _syncContractsWithb2bquatavikDiscountServer.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(SyncContractsWithb2bquatavikDiscountServer_EditValueChanged).Handler;
            // The sync interval accepts 5 to 999999999. Its starting state needs DB-admin rights
            // and the stored sync flag.
            _syncContractsWithDicountServerInterval = AddSpinEditControl<int>(_panelGeneral, groupBonusesParent, Definitions.DiscountServerSyncInterval, 5, 999999999, out paramButton, 50d, HorizontalAlignment.Left, null, false);
            _syncContractsWithDicountServerInterval.IsEnabled = Settings.LoginService.IsDBAdmin && Settings.ParametersService.SyncContractsWithb2bquatavikDiscountServer();

            // Info row: a 16×16 information icon with a blue note, 640 scaled units wide, placed
            // under the bonus settings. The card-prefix and auto-save groups repeat the same
            // layout.
            var groupInfoParent = AddLayoutGroup(groupBonusesParent, Orientation.Horizontal, string.Empty, LayoutGroupView.Group, HorizontalAlignment.Stretch, string.Empty, true, true);
            var imgInfo = new ImageEdit();
            imgInfo.Source = ImageService.GetImage("information_16.svg");
            imgInfo.Padding = new Thickness(0, 0, 0, 0);
            imgInfo.IsEnabled = false;
            imgInfo.ShowBorder = false;
            imgInfo.Stretch = Stretch.Fill;
            imgInfo.VerticalAlignment = VerticalAlignment.Top;
            imgInfo.Margin = new Thickness(0, 0, 0, 0);
            imgInfo.Height = 16d;
            imgInfo.Width = 16d;
            groupInfoParent.Children.Add(imgInfo);
            var txtInfo = AddTextBlock(groupInfoParent, QuataVik.SME.Trade.Common.Resources.ConnectTob2bquatavikDiscServInfoMsg, new Thickness(0, 0, 0, 0), false, false);
            txtInfo.Foreground = ColorsAS.Foreground.BlueBrush;
            txtInfo.Width = SizeCalculator.Width(640);

            var groupWeightItemOptions = AddLayoutGroup(_panelGeneral, Orientation.Vertical, QuataVik.SME.Trade.Common.Resources.WeightItemOptions, LayoutGroupView.GroupBox, HorizontalAlignment.Stretch, "WeightItemOptions", true, true);
            // These spinners are made without a parameter definition, so their values come from
            // WeightItemInfo and are saved only through StoreWeightItemSettings.
            _weightItemPrefix = AddSpinEditControl(groupWeightItemOptions, QuataVik.SME.Trade.Common.Resources.Prefix, 20, 29, 50d, HorizontalAlignment.Left, string.Empty, false);
            _weightItemPrefix.EditValue = WeightItemInfo.GetInstance().Prefix;
            // A disabled spinner is also skipped when saving, because StoreWeightItemSettings
            // writes only enabled values back to the singleton.
            _weightItemPrefix.IsEnabled = Settings.LoginService.IsAdmin || _tradeShop;
            _weightItemCodeLength = AddSpinEditControl(groupWeightItemOptions, QuataVik.SME.Trade.Common.Resources.ItemCodeLength, 5, 7, 50d, HorizontalAlignment.Left, string.Empty, false);
            _weightItemCodeLength.EditValue = WeightItemInfo.GetInstance().CodeLength;
            _weightItemCodeLength.IsEnabled = Settings.LoginService.IsAdmin || _tradeShop;
            _weightItemPrecision = AddSpinEditControl(groupWeightItemOptions, QuataVik.SME.Trade.Common.Resources.ItemPrecision, 0, 3, 50d, HorizontalAlignment.Left, string.Empty, false);
            _weightItemPrecision.EditValue = WeightItemInfo.GetInstance().Precision;
            _weightItemPrecision.IsEnabled = Settings.LoginService.IsAdmin || _tradeShop;
            // The unit is set through Code. The saved unit changes only if the drop-down is not
            // read-only and passes DoValidate.
            _weightItemUnit = AddDropDownControl(groupWeightItemOptions, QuataVik.SME.Trade.Common.Resources.QntUnit, true, new DropDown.QntUnits(), HorizontalAlignment.Left, string.Empty);
            _weightItemUnit.Code = WeightItemInfo.GetInstance().Unit;
            _weightItemUnit.IsEnabled = Settings.LoginService.IsAdmin || _tradeShop;

            // The piece-item group is built the same way as the weight group, with the same
            // ranges, but reads and writes PieceItemInfo.
            var groupPieceItemOptions = AddLayoutGroup(_panelGeneral, Orientation.Vertical, QuataVik.SME.Trade.Common.Resources.PieceItemOptions, LayoutGroupView.GroupBox, HorizontalAlignment.Stretch, "PieceItemOptions", true, true);
            _pieceItemPrefix = AddSpinEditControl(groupPieceItemOptions, QuataVik.SME.Trade.Common.Resources.Prefix, 20, 29, 50d, HorizontalAlignment.Left, string.Empty, false);
            _pieceItemPrefix.EditValue = PieceItemInfo.GetInstance().Prefix;
            _pieceItemPrefix.IsEnabled = Settings.LoginService.IsAdmin || _tradeShop;
            _pieceItemCodeLength = AddSpinEditControl(groupPieceItemOptions, QuataVik.SME.Trade.Common.Resources.ItemCodeLength, 5, 7, 50d, HorizontalAlignment.Left, string.Empty, false);
            _pieceItemCodeLength.EditValue = PieceItemInfo.GetInstance().CodeLength;
            _pieceItemCodeLength.IsEnabled = Settings.LoginService.IsAdmin || _tradeShop;
            _pieceItemPrecision = AddSpinEditControl(groupPieceItemOptions, QuataVik.SME.Trade.Common.Resources.ItemPrecision, 0, 3, 50d, HorizontalAlignment.Left, string.Empty, false);
            _pieceItemPrecision.EditValue = PieceItemInfo.GetInstance().Precision;
            _pieceItemPrecision.IsEnabled = Settings.LoginService.IsAdmin || _tradeShop;
            _pieceItemUnit = AddDropDownControl(groupPieceItemOptions, QuataVik.SME.Trade.Common.Resources.QntUnit, true, new DropDown.QntUnits(), HorizontalAlignment.Left, string.Empty);
            _pieceItemUnit.Code = PieceItemInfo.GetInstance().Unit;
            _pieceItemUnit.IsEnabled = Settings.LoginService.IsAdmin || _tradeShop;

            var groupPartnerCardCodeOptions = AddLayoutGroup(_panelGeneral, Orientation.Vertical,
                QuataVik.SME.Trade.Common.Resources.PartnerEmployeeCardCodeOptions,
                LayoutGroupView.GroupBox,
                HorizontalAlignment.Stretch,
                "PartnerEmployeeCardCodeOptions",
                true,
                true);
            var usePartnerEmployeeSearchNewMode = AddBooleanControl(_panelGeneral, groupPartnerCardCodeOptions, Definitions.UsePartnerEmployeeSearchNewMode, out paramButton, false, HorizontalAlignment.Left, null, false, false);
            usePartnerEmployeeSearchNewMode.IsEnabled |= canChangeDevices;
            var partnerCardCodeOptionsGroup = AddLayoutGroup(groupPartnerCardCodeOptions, Orientation.Horizontal, string.Empty, LayoutGroupView.Group, HorizontalAlignment.Stretch, string.Empty, true, true);
            // Holds every prefix in one string, with a maximum length of 100. It is disabled so
            // the only way to edit it is the "..." button next to it.
            _partnerEmployeeCardCodePrefixes = AddStringControl(_panelGeneral, partnerCardCodeOptionsGroup, Definitions.PartnerEmployeeCardCodePrefixes, false, 100, out paramButton, HorizontalAlignment.Left, null);
            _partnerEmployeeCardCodePrefixes.IsEnabled = false;
            // Opens the prefix dialog. It is enabled for admins or for _tradeShop, the same rule
            // as the weight-item fields.
            _barcodePrefixDelimiterBrowse = AddButton(partnerCardCodeOptionsGroup, string.Empty, " ... ", string.Empty, string.Empty, false, HorizontalAlignment.Left, string.Empty);
            _barcodePrefixDelimiterBrowse.IsEnabled = Settings.LoginService.IsAdmin || _tradeShop;
            _barcodePrefixDelimiterBrowse.Click += new SafeEventHandler<RoutedEventArgs>(BarcodePrefixDelimiterBrowse_Click).Handler;
            _usePartnerCardLenght = AddBooleanControl(_panelGeneral, groupPartnerCardCodeOptions, Definitions.UsePartnerCardLenght, out paramButton, false, HorizontalAlignment.Left, null, false, false);
            _usePartnerCardLenght.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(UsePartnerCardLenght_EditValueChanged).Handler;
            _usePartnerCardLenght.IsEnabled |= _tradeShop;
            // Card length accepts 1 to 50. It starts enabled from the stored UsePartnerCardLenght
            // flag, and the checkbox handler changes it after that.
            _partnerCardLenght = AddSpinEditControl<int>(_panelGeneral, groupPartnerCardCodeOptions, Definitions.PartnerCardLenght, 1, 50, out paramButton, 50d, HorizontalAlignment.Left, null, false);
            _partnerCardLenght.IsEnabled = Settings.ParametersService.UsePartnerCardLenght();
            var notePartnerEmployeeBarcodePrefixButtonGroup = AddLayoutGroup(groupPartnerCardCodeOptions, Orientation.Horizontal, string.Empty, LayoutGroupView.Group, HorizontalAlignment.Stretch, string.Empty, true, true);
            var imgNote = new ImageEdit();
            imgNote.Source = ImageService.GetImage("information_16.svg");
            imgNote.Padding = new Thickness(0, 0, 0, 0);
            imgNote.IsEnabled = false;
            imgNote.ShowBorder = false;
            imgNote.Stretch = Stretch.Fill;
            imgNote.VerticalAlignment = VerticalAlignment.Top;
            imgNote.Margin = new Thickness(0, 0, 0, 0);
            imgNote.Height = 16d;
            imgNote.Width = 16d;
            notePartnerEmployeeBarcodePrefixButtonGroup.Children.Add(imgNote);
            var partnerEmployeeBarcodePrefixButtonNote = AddTextBlock(notePartnerEmployeeBarcodePrefixButtonGroup, QuataVik.SME.Trade.Common.Resources.PartnerEmployeeBarcodePrefixButtonInfo, new Thickness(0, 0, 0, 0), false, false);
            partnerEmployeeBarcodePrefixButtonNote.Foreground = ColorsAS.Foreground.BlueBrush;
            partnerEmployeeBarcodePrefixButtonNote.Width = SizeCalculator.Width(600);

            var groupInternalBarcodeParams = AddLayoutGroup(_panelGeneral, Orientation.Vertical, QuataVik.SME.Trade.Common.Resources.InternalBarcodeParams, LayoutGroupView.GroupBox, HorizontalAlignment.Stretch, "InternalBarcodeParams", true, true);
            _internalBarcodeEANFormat = AddBooleanControl(_panelGeneral, groupInternalBarcodeParams, Definitions.InternalBarcodeEANFormat, out paramButton, false, HorizontalAlignment.Left, null, false, false);
            _internalBarcodeEANFormat.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(InternalBarcodeEANFormat_EditValueChanged).Handler;
            _internalBarcodeEANFormat.IsEnabled |= _tradeShop;
            _internalBarcodePrefix = AddSpinEditControl<int>(_panelGeneral, groupInternalBarcodeParams, Definitions.InternalBarcodePrefix, 20, 29, out paramButton, 50d, HorizontalAlignment.Left, null, false);
            // The starting state needs admin rights or _tradeShop, and also the stored EAN flag.
            // The checkbox handler later uses only the checkbox state.
            _internalBarcodePrefix.IsEnabled = (Settings.LoginService.IsAdmin || _tradeShop) && Settings.ParametersService.InternalBarcodeEANFormat();
            // The next internal code is a string of up to 10 characters.
            // CheckInternalBarcodeEANFormat applies stricter rules depending on the EAN checkbox.
            _internalBarcodeNext = AddStringControl(_panelGeneral, groupInternalBarcodeParams, Definitions.InternalBarcodeNext, false, 10, out paramButton, HorizontalAlignment.Left, null);
            _internalBarcodeNext.IsEnabled |= _tradeShop;

            var groupPartyOptions = AddLayoutGroup(_panelGeneral, Orientation.Vertical, QuataVik.SME.Trade.Common.Resources.PartyOptions, LayoutGroupView.GroupBox, HorizontalAlignment.Stretch, "PartyOptions", true, true);
            AddBooleanControl(_panelGeneral, groupPartyOptions, Definitions.ShowPartySUPPLIER, out paramButton, false, HorizontalAlignment.Left, null, true, true);
            AddBooleanControl(_panelGeneral, groupPartyOptions, Definitions.ShowPartyCONTRACT, out paramButton, false, HorizontalAlignment.Left, null, true, true);
            AddBooleanControl(_panelGeneral, groupPartyOptions, Definitions.ShowPartyDocType, out paramButton, false, HorizontalAlignment.Left, null, true, true);
            AddBooleanControl(_panelGeneral, groupPartyOptions, Definitions.ShowPartyDocNum, out paramButton, false, HorizontalAlignment.Left, null, true, true);
            AddBooleanControl(_panelGeneral, groupPartyOptions, Definitions.ShowPartyIncomeDate, out paramButton, false, HorizontalAlignment.Left, null, true, true);
            AddBooleanControl(_panelGeneral, groupPartyOptions, Definitions.ShowPartyUSEABLEDATE, out paramButton, false, HorizontalAlignment.Left, null, true, true);
            AddBooleanControl(_panelGeneral, groupPartyOptions, Definitions.ShowPartyCountry, out paramButton, false, HorizontalAlignment.Left, null, true, true);
            AddBooleanControl(_panelGeneral, groupPartyOptions, Definitions.ShowPartyProducer, out paramButton, false, HorizontalAlignment.Left, null, true, true);
            AddBooleanControl(_panelGeneral, groupPartyOptions, Definitions.ShowPartyProperty1, out paramButton, false, HorizontalAlignment.Left, null, true, true);
            AddBooleanControl(_panelGeneral, groupPartyOptions, Definitions.ShowPartyProperty2, out paramButton, false, HorizontalAlignment.Left, null, true, true);

            var groupCloudServices = AddLayoutGroup(_panelGeneral, Orientation.Vertical, QuataVik.SME.Common.Resources.CloudServices, LayoutGroupView.GroupBox, HorizontalAlignment.Stretch, "CloudServices", true, true);

            AddBooleanControl(_panelGeneral, groupCloudServices, CommonDefinitions.ImportExchangeRates, out paramButton, false, HorizontalAlignment.Left, null, true, true);

            // Runs last because it touches every bonus control. It starts from the stored UseBonus
            // value.
            EnableBonusSettings(Settings.ParametersService.UseBonus());

            // Marks the panel as built, so later visibility changes return at the guard at the
            // top.
            _loadedPanels.Add(_panelGeneral.Name);
        }

        /// <summary>
        /// Builds the company panel with main details, numbers and responsible persons. The whole
        /// panel can be edited only by admins or when _tradeShop is set.
        /// </summary>
        protected override void FillPanelCompany()
        {
            if (_loadedPanels.Contains(_panelCompany.Name))
            {
                return;
            }

            UsersParamButton paramButton;

            var groupMain = AddLayoutGroup(_panelCompany, Orientation.Vertical, QuataVik.SME.Common.Resources.Main, LayoutGroupView.GroupBox, HorizontalAlignment.Stretch, string.Empty, false, false);

            AddStringControl(_panelCompany, groupMain, CommonDefinitions.CompanyName, false, 100, out paramButton, HorizontalAlignment.Stretch, null);
            AddStringControl(_panelCompany, groupMain, Definitions.CompanyBusinessAddress, false, 255, out paramButton, HorizontalAlignment.Stretch, null);
            AddStringControl(_panelCompany, groupMain, Definitions.CompanyAddress, false, 255, out paramButton, HorizontalAlignment.Stretch, null);
            AddStringControl(_panelCompany, groupMain, Definitions.PhoneNumber, false, 100, out paramButton, HorizontalAlignment.Stretch, null);
            AddStringControl(_panelCompany, groupMain, Definitions.Email, false, 129, out paramButton, HorizontalAlignment.Stretch, null);

            var groupNumbers = AddLayoutGroup(_panelCompany, Orientation.Vertical, QuataVik.SME.Common.Resources.Numbers, LayoutGroupView.GroupBox, HorizontalAlignment.Stretch, string.Empty, false, false);
            AddStringControl(_panelCompany, groupNumbers, CommonDefinitions.TaxCode, false, 20, out paramButton, HorizontalAlignment.Stretch, null);
            var groupNumbersParent = AddLayoutGroup(groupNumbers, Orientation.Horizontal, string.Empty, LayoutGroupView.Group, HorizontalAlignment.Stretch, string.Empty, false, false);
            AddStringControl(_panelCompany, groupNumbersParent, Definitions.StateRegister, false, 100, out paramButton, HorizontalAlignment.Stretch, null);

            var groupResponsiblePersons = AddLayoutGroup(_panelCompany, Orientation.Vertical, QuataVik.SME.Common.Resources.ResponsiblePersons, LayoutGroupView.GroupBox, HorizontalAlignment.Stretch, string.Empty, false, false);
            AddStringControl(_panelCompany, groupResponsiblePersons, Definitions.ManagerPost, false, 100, out paramButton, HorizontalAlignment.Stretch, null);
            AddStringControl(_panelCompany, groupResponsiblePersons, Definitions.ManagerName, false, 100, out paramButton, HorizontalAlignment.Stretch, null);
            AddStringControl(_panelCompany, groupResponsiblePersons, Definitions.ChiefAccountantPost, false, 100, out paramButton, HorizontalAlignment.Stretch, null);
            AddStringControl(_panelCompany, groupResponsiblePersons, Definitions.ChiefAccountantName, false, 100, out paramButton, HorizontalAlignment.Stretch, null);
            AddStringControl(_panelCompany, groupResponsiblePersons, Definitions.CashierName, false, 100, out paramButton, HorizontalAlignment.Stretch, null);

            // When _tradeShop is set, every control registered for this panel in _controlsByPanels
            // is enabled, whatever state the helpers gave it.
            if (_tradeShop && _controlsByPanels.TryGetValue(_panelCompany.Name, out var clamps))
            {
                foreach (var clamp in clamps)
                {
                    clamp.Control.IsEnabled = true;
                }
            }

            // Setting IsEnabled on the panel itself: when it is false, the panel turns off input
            // to every control inside it, including those enabled just above.
            _panelCompany.IsEnabled = Settings.LoginService.IsAdmin || _tradeShop;

            _loadedPanels.Add(_panelCompany.Name);
        }

        /// <summary>
        /// Templates are not split into groups by document type, which matches the single empty-key
        /// group below.
        /// </summary>
        protected override bool GroupTemplatesByTypes => false;

        /// <summary>
        /// Lists the print-template document types offered in the templates panel. All of them are
        /// under one key, string.Empty, because grouping is turned off.
        /// </summary>
        protected override Dictionary<string, List<string>> InitDocTemplatesList() => new Dictionary<string, List<string>>()
        {
            {
                string.Empty,
                [
                    PrintTemplateDocumentTypeSE.PayOrd.Value,
                    PrintTemplateDocumentTypeSE.CashIn.Value,
                    PrintTemplateDocumentTypeSE.CashOut.Value,
                    PrintTemplateDocumentTypeSE.PartnerRemCorrect.Value,
                    PrintTemplateDocumentTypeSE.MTIncome.Value,
                    PrintTemplateDocumentTypeSE.MTInvoice.Value,
                    PrintTemplateDocumentTypeSE.MTExpense.Value,
                    PrintTemplateDocumentTypeSE.MTMove.Value,
                    PrintTemplateDocumentTypeSE.MTMoveWithConfirmation.Value,
                    PrintTemplateDocumentTypeSE.MTComplectation.Value,
                    PrintTemplateDocumentTypeSE.MTDeComplectation.Value,
                    PrintTemplateDocumentTypeSE.MTReturnToSupplier.Value,
                    PrintTemplateDocumentTypeSE.MTReturnFromCustomer.Value,
                    PrintTemplateDocumentTypeSE.MTStockTaking.Value,
                    PrintTemplateDocumentTypeSE.MTBill.Value,
                    PrintTemplateDocumentTypeSE.MTIncomeImport.Value,
                    PrintTemplateDocumentTypeSE.MTIncomeRetail.Value,
                    PrintTemplateDocumentTypeSE.MTSaleRetail.Value,
                    PrintTemplateDocumentTypeSE.MTStockTakingRetail.Value,
                    PrintTemplateDocumentTypeSE.MTRevaluationRetail.Value,
                    PrintTemplateDocumentTypeSE.MTIncomeRem.Value,
                    PrintTemplateDocumentTypeSE.PartnerRemMove.Value,
                    PrintTemplateDocumentTypeSE.ReceivedService.Value,
                    PrintTemplateDocumentTypeSE.MTPurchaseOrder.Value,
                    PrintTemplateDocumentTypeSE.InvoiceForPay.Value,
                    PrintTemplateDocumentTypeSE.Reconciliation.Value,
                    PrintTemplateDocumentTypeSE.MTRevaluation.Value,
                    PrintTemplateDocumentTypeSE.MTMoveOrder.Value,
                    PrintTemplateDocumentTypeSE.MTBillReturn.Value
                ]
            }
        };

        /// <summary>
        /// Document numbering is not grouped by type either, so InitDocNumsList returns a flat
        /// list.
        /// </summary>
        protected override bool GroupDocNumsByTypes => false;

        /// <summary>
        /// Builds the rows of the document-number grid, each with an empty second value. The
        /// marking receipt row is added only when the stored UseMarking parameter is on.
        /// </summary>
        protected override List<GridParamValueRow> InitDocNumsList()
        {
            var res = new List<GridParamValueRow>
            {
                new(Definitions.ReceivedServiceNumber, string.Empty),
                new(Definitions.MTIncomeNumber, string.Empty),
                new(Definitions.MTIncomeImportNumber, string.Empty),
                new(Definitions.MTIncomeRetailNumber, string.Empty),
                new(Definitions.OverheadExpNumber, string.Empty),
                new(Definitions.MTReturnToSupNumber, string.Empty),
                new(Definitions.MTInvoiceNumber, string.Empty),
                new(Definitions.InvoiceForPayNumber, string.Empty),
                new(Definitions.MTSaleRetailNumber, string.Empty),
                new(Definitions.MTBillNumber, string.Empty),
                new(Definitions.MTRetFromCustNumber, string.Empty),
                new(Definitions.MTBillReturnNumber, string.Empty),
                new(Definitions.CashInNumber, string.Empty),
                new(Definitions.CashOutNumber, string.Empty),
                new(Definitions.PayOrdNumber, string.Empty),
                new(Definitions.NextBankIn, string.Empty),
                new(Definitions.NextBankOut, string.Empty),
                new(Definitions.MTMoveNumber, string.Empty),
                new(Definitions.NextMTMoveWithConfirmationDoc, string.Empty),
                new(Definitions.MTMoveOrderNumber, string.Empty),
                new(Definitions.MTPurchaseOrderNumber, string.Empty),
                new(Definitions.MTExpenseNumber, string.Empty),
                new(Definitions.MTInventoryNumber, string.Empty),
                new(Definitions.MTInventoryRetailNumber, string.Empty),
                new(Definitions.MTRevaluationNumber, string.Empty),
                new(Definitions.MTRetailRevaluationNumber, string.Empty),
                new(Definitions.MTComplect, string.Empty),
                new(Definitions.MTDecomplect,string.Empty),
                new(Definitions.Revaluation, string.Empty),
                new(Definitions.NextPartnerCredit, string.Empty),
                new(Definitions.PartnerRemGroupCorrectNumber, string.Empty),
                new(Definitions.MTIncomeRemNumber, string.Empty),
                new(Definitions.PartnersGroupRevaluationNumber, string.Empty),
                new(Definitions.PartnerRemMoveNumber, string.Empty),
                new(Definitions.BonusGroupCorrectNumber, string.Empty),
                new(Definitions.ReconcilationStatementNumber, string.Empty),
            };

            // Reads the stored UseMarking value, not the General panel checkbox. An unsaved change
            // to that checkbox therefore does not add or remove this row.
            if (Settings.ParametersService.UseMarking())
            {
                res.Add(new GridParamValueRow(Definitions.NextEMarkReceiptDoc, string.Empty));
            }

            return res;
        }

        /// <summary>
        /// Builds the system panel: auto-save, query timeouts, notifications, the participation
        /// checkbox and backups. It then hands the backup group to the base class
        /// FillAutoBackupProperties to finish.
        /// </summary>
        protected override void FillPanelSystemConfigs()
        {
            if (_loadedPanels.Contains(_panelSystemConfigs.Name))
            {
                return;
            }

            UsersParamButton paramButton;

            var groupAutoSave = AddLayoutGroup(_panelSystemConfigs, Orientation.Vertical, QuataVik.SME.Common.Resources.AutoSave, LayoutGroupView.GroupBox, HorizontalAlignment.Stretch, "AutoSave", true, false);

            var groupAutoSaveOptions = AddLayoutGroup(groupAutoSave, Orientation.Horizontal, string.Empty, LayoutGroupView.Group, HorizontalAlignment.Left, string.Empty, true, true);

            _autoSave = AddBooleanControl(_panelSystemConfigs, groupAutoSaveOptions, CommonDefinitions.AutoSave, out paramButton, false, HorizontalAlignment.Left, QuataVik.SME.Trade.Common.Resources.OptionAutoSave, true, false);
            _autoSave.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(AutoSave_EditValueChanged).Handler;

            // Auto-save interval in the range 1 to 60.
            _autoSaveInterval = AddSpinEditControl<int>(_panelSystemConfigs, groupAutoSaveOptions, CommonDefinitions.AutoSaveInterval, 1, 60, out paramButton, 50d, HorizontalAlignment.Left, null, true);
            // IsChecked.Value is read right after the checkbox is made from its parameter. This
            // assumes the checkbox holds a definite true or false at that point.
            _autoSaveInterval.IsEnabled = Settings.LoginService.IsAdmin && _autoSave.IsChecked.Value;

            var noteAutoSaveGroup = AddLayoutGroup(groupAutoSave, Orientation.Horizontal, string.Empty, LayoutGroupView.Group, HorizontalAlignment.Stretch, string.Empty, true, true);
            noteAutoSaveGroup.VerticalAlignment = VerticalAlignment.Top;

            var imgNote = new ImageEdit();
            imgNote.Source = ImageService.GetImage("information_16.svg");
            imgNote.Padding = new Thickness(0, 0, 0, 0);
            imgNote.IsEnabled = false;
            imgNote.ShowBorder = false;
            imgNote.Stretch = Stretch.Fill;
            imgNote.VerticalAlignment = VerticalAlignment.Top;
            imgNote.Margin = new Thickness(0, 0, 0, 0);
            imgNote.Height = 16d;
            imgNote.Width = 16d;
            noteAutoSaveGroup.Children.Add(imgNote);

            var autosaveNote = AddTextBlock(noteAutoSaveGroup, QuataVik.SME.Trade.Common.Resources.AutoSaveInfoMessage, new Thickness(0, 0, 0, 0), false, false);
            autosaveNote.Foreground = ColorsAS.Foreground.BlueBrush;
            autosaveNote.TextWrapping = TextWrapping.WrapWithOverflow;
            autosaveNote.Width = SizeCalculator.Width(600);

            var queriesTimeOutGroup = AddLayoutGroup(_panelSystemConfigs, Orientation.Vertical, string.Empty, LayoutGroupView.Group, HorizontalAlignment.Stretch, "QueriesTimeOutGroup", true, true);
            // The discard assignments drop the returned controls, because nothing later needs
            // them.
            _ = AddNumericControl<int>(_panelSystemConfigs, queriesTimeOutGroup, Definitions.OfflineDocumentsKeepDaysCount, false, 5, 0, out paramButton, false, true, HorizontalAlignment.Left, null);

            _ = AddNumericControl<int>(_panelSystemConfigs, queriesTimeOutGroup, CommonDefinitions.QueryTimeout, false, 5, 0, out paramButton, false, true, HorizontalAlignment.Left, null);
            _ = AddNumericControl<int>(_panelSystemConfigs, queriesTimeOutGroup, CommonDefinitions.ReportQueryTimeout, false, 5, 0, out paramButton, false, true, HorizontalAlignment.Left, null);
            _ = AddBooleanControl(_panelSystemConfigs, queriesTimeOutGroup, CommonDefinitions.UseWindowsNotifications, out paramButton, true, HorizontalAlignment.Left, null, false, false);

            // This checkbox is not tied to a parameter definition. Its state comes from
            // IsParamParticipateCEIP in the base class.
            _participateCEIP = AddBooleanControl(_panelSystemConfigs, QuataVik.SME.Common.Resources.ParticipateCEIP, HorizontalAlignment.Left, false, string.Empty, false, false);
            _participateCEIP.IsChecked = IsParamParticipateCEIP();

            var groupBackup = AddLayoutGroup(_panelSystemConfigs, Orientation.Vertical, QuataVik.SME.Common.Resources.Backups, LayoutGroupView.GroupBox, HorizontalAlignment.Stretch, "BackupGroup", true, true);

            var groupAuto = AddLayoutGroup(groupBackup, Orientation.Horizontal, string.Empty, LayoutGroupView.Group, HorizontalAlignment.Left, string.Empty, true, true);

            AddBooleanControl(_panelSystemConfigs, groupAuto, CommonDefinitions.AutoBackUp, out paramButton, false, HorizontalAlignment.Left, QuataVik.SME.Common.Resources.OptionAutoBackUp, true, false);
            AddSpinEditControl<int>(_panelSystemConfigs, groupAuto, CommonDefinitions.AutoBackUpInterval, 1, 99, out paramButton, 50d, HorizontalAlignment.Left, null, true);

            var groupLocalBackup = AddLayoutGroup(groupBackup, Orientation.Vertical, QuataVik.SME.Common.Resources.LocalBackups, LayoutGroupView.GroupBox, HorizontalAlignment.Stretch, "LocalBackups", false, false);

            // The local backup path is a drop-down with a comment field, up to 256 long. Its
            // drop-down click opens a folder browser instead of showing a list.
            _localBackUp = AddBooleanControl(_panelSystemConfigs, groupLocalBackup, CommonDefinitions.LocalBackUp, out paramButton, false, HorizontalAlignment.Left, QuataVik.SME.Common.Resources.OptionLocalBackUpExportPath, true, false);

            _localBackUpPath = AddDropDownCommentControl(_panelSystemConfigs, groupLocalBackup, CommonDefinitions.LocalBackUpPath, false,
                                                         new SmartEnumDropDown(typeof(CheckModeSE)), 256, out paramButton, HorizontalAlignment.Left, string.Empty);
            _localBackUpPath.ClickDropDown += new SafeEventHandler<DropDownControlEventArgs>(LocalBackUpPath_ClickDropDown).Handler;
            // Called after the local backup controls exist, so the base method can work with
            // _localBackUp and _localBackUpPath.
            FillAutoBackupProperties(groupBackup);

            _loadedPanels.Add(_panelSystemConfigs.Name);
        }

        /// <summary>
        /// Keeps the deal-type list in step with the VAT type. It clears the chosen deal type only
        /// when the VAT type moves between the two families, because the two families use different
        /// lists.
        /// </summary>
        private void VATType_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            // The list is rebuilt on every change, using the same rule as when the panel is built:
            // CostWithVAT or CostWithInVAT gives InvoiceDealTypesSE, and anything else gives
            // AccDealTypesSE.
            _dealType.DataView = new SmartEnumDropDown(!_vatType.Code.InList(VatTypesSE.CostWithVAT.Value, VatTypesSE.CostWithInVAT.Value) ?
                                                           typeof(AccDealTypesSE) :
                                                           typeof(InvoiceDealTypesSE), null, false, '0', false, ValueMember.Code);

            // Example: going from CostWithVAT to CostZeroVAT clears the deal type. Going from
            // CostWithVAT to CostWithInVAT keeps it, because both use InvoiceDealTypesSE. Going
            // from CostWithoutVAT to CostZeroVAT also keeps it.
            if ((e.OldValue.ToString() == VatTypesSE.CostWithVAT.Value || e.OldValue.ToString() == VatTypesSE.CostWithInVAT.Value) &&
                (e.NewValue.ToString() == VatTypesSE.CostWithoutVAT.Value || e.NewValue.ToString() == VatTypesSE.CostZeroVAT.Value) ||

                (e.OldValue.ToString() == VatTypesSE.CostWithoutVAT.Value || e.OldValue.ToString() == VatTypesSE.CostZeroVAT.Value) &&
                (e.NewValue.ToString() == VatTypesSE.CostWithVAT.Value || e.NewValue.ToString() == VatTypesSE.CostWithInVAT.Value))
            {
                _dealType.Code = string.Empty;
            }
        }

        private void DiscountUse_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            // The extension option can be edited only by admins and only while discounts are
            // checked.
            _discountExtensionUse.IsEnabled = Settings.LoginService.IsAdmin && _discountUse.IsChecked.Value;
        }

        /// <summary>
        /// Re-runs the full enable logic for the bonus controls, including the extension checkbox,
        /// the bonus type and the discount-server connect option.
        /// </summary>
        private void UseBonus_EditValueChanged(object sender, RoutedEventArgs e)
        {
            EnableBonusSettings(_useBonus.IsChecked.Value);
        }

        private void BonusExtensionUse_EditValueChanged(object sender, RoutedEventArgs e)
        {
            // Passes the inverse of the extension checkbox and sets extensionHandler. Checking the
            // extension then disables only the accumulation-related controls and leaves the
            // top-level bonus controls as they are.
            EnableBonusSettings(!_bonusExtensionUse.IsChecked.Value, true);
        }

        /// <summary>
        /// Enables or disables the bonus controls. Without extensionHandler it first sets the
        /// top-level controls from enable, and then lets the accumulation controls through only if
        /// the extension is unchecked.
        /// </summary>
        private void EnableBonusSettings(bool enable, bool extensionHandler = false)
        {
            // Every branch below is gated on admin rights, so a non-admin always ends with all
            // these controls disabled.
            enable = enable && Settings.LoginService.IsAdmin;

            if (!extensionHandler)
            {
                _bonusExtensionUse.IsEnabled = enable;
                _bonusType.IsEnabled = enable;
                _connectTob2bquatavikDiscountServer.IsEnabled = enable;

                // Trace: with UseBonus checked, an admin user and the extension checked, the
                // extension checkbox, bonus type and connect option are enabled, and enable turns
                // false for the accumulation controls below.
                enable = enable && !_bonusExtensionUse.IsChecked.Value;
            }

            _bonusAccumulationMethod.IsEnabled = enable;
            _accumulateBonusForDiscountedGoods.IsEnabled = enable;
            _bonusAccumulationBase.IsEnabled = enable;
            // The sum threshold and period dates use the stored accumulation base, not the
            // drop-down's current Code. BonusAccumulationBase_EditValueChanged handles changes
            // made in the drop-down.
            _bonusAccumulationConditionSumGreater.IsEnabled = enable && Settings.ParametersService.BonusAccumulationBase() != BonusAccumulationBaseSE.WithoutCondition.Value;

            var bonusAccumulationSAleSumma = enable && Settings.ParametersService.BonusAccumulationBase() == BonusAccumulationBaseSE.AccumulativeSaleSumma.Value;

            _bonusAccumulationConditionPeriodStart.IsEnabled = bonusAccumulationSAleSumma;
            // The period dates are never required, whether or not they are enabled.
            _bonusAccumulationConditionPeriodStart.IsRequired = false;
            _bonusAccumulationConditionPeriodEnd.IsEnabled = bonusAccumulationSAleSumma;
            _bonusAccumulationConditionPeriodEnd.IsRequired = false;
            _noCalcBonusesWhenRePay.IsEnabled = enable;
            _bonusUseMaxPercent.IsEnabled = enable;
        }

        /// <summary>
        /// Reacts to a new accumulation base. It sets the required flag and enabled state of the
        /// sum threshold and of the period dates, then revalidates each of them.
        /// </summary>
        private void BonusAccumulationBase_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            // Any base other than WithoutCondition makes the sum required, and the sum field is
            // enabled exactly when it is required.
            _bonusAccumulationConditionSumGreater.IsRequired = _bonusAccumulationBase.Code != BonusAccumulationBaseSE.WithoutCondition.Value;
            _bonusAccumulationConditionSumGreater.IsEnabled = _bonusAccumulationConditionSumGreater.IsRequired;

            // A required sum is validated in full. Otherwise the version of validation that skips
            // the required rule runs, so an empty, disabled field shows no error.
            if (_bonusAccumulationConditionSumGreater.IsRequired)
            {
                _bonusAccumulationConditionSumGreater.DoValidate();
            }
            else
            {
                _bonusAccumulationConditionSumGreater.DoValidateWithoutRequired();
            }

            _bonusAccumulationConditionPeriodStart.IsRequired = false;
            // The period dates are enabled only for AccumulativeSaleSumma. They are revalidated
            // without the required rule so that a leftover error clears when they are disabled.
            _bonusAccumulationConditionPeriodStart.IsEnabled = _bonusAccumulationBase.Code == BonusAccumulationBaseSE.AccumulativeSaleSumma.Value;
            _bonusAccumulationConditionPeriodStart.DoValidateWithoutRequired();
            _bonusAccumulationConditionPeriodEnd.IsRequired = false;
            _bonusAccumulationConditionPeriodEnd.IsEnabled = _bonusAccumulationBase.Code == BonusAccumulationBaseSE.AccumulativeSaleSumma.Value;
            _bonusAccumulationConditionPeriodEnd.DoValidateWithoutRequired();
        }

        private void ConnectTob2bquatavikDiscountServer_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            // The sync option follows the connect checkbox. Turning connect off also unchecks
            // sync, which in turn disables the interval through the sync handler.
            _syncContractsWithb2bquatavikDiscountServer.IsEnabled = _connectTob2bquatavikDiscountServer.IsChecked.Value;

            if (!_syncContractsWithb2bquatavikDiscountServer.IsEnabled)
            {
                _syncContractsWithb2bquatavikDiscountServer.IsChecked = false;
            }
        }

        private void SyncContractsWithb2bquatavikDiscountServer_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            // The interval can be edited only while sync is checked.
            _syncContractsWithDicountServerInterval.IsEnabled = _syncContractsWithb2bquatavikDiscountServer.IsChecked.Value;
        }

        private void InternalBarcodeEANFormat_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            // The internal prefix is used only in EAN format, so it is enabled only while that
            // checkbox is checked.
            _internalBarcodePrefix.IsEnabled = _internalBarcodeEANFormat.IsChecked.Value;
        }

        /// <summary>
        /// Opens a dialog with seven prefix editors, filled from the current prefix string. On
        /// validation, ValidatePrefixContainSymbol writes them back into the text box.
        /// </summary>
        private void BarcodePrefixDelimiterBrowse_Click(object sender, RoutedEventArgs e)
        {
            var prefixDialog = new DialogWindow(null);
            var prefixList = new List<ButtonEditExt>();
            prefixDialog.Caption = QuataVik.SME.Trade.Common.Resources.Prefixes;
            prefixDialog.Name = "PrefixDlg";
            prefixDialog.HelpId = "Options_General";
            // The editors are named Prefix1 to Prefix7 and kept in order in prefixList. The
            // loading loop and ValidatePrefixContainSymbol both depend on that order.
            prefixList.Add(prefixDialog.AddButtonEditControl("Prefix1", QuataVik.SME.Trade.Common.Resources.Prefix + " 1 ", 7, false, 1, false, string.Empty, false, string.Empty));
            prefixList.Add(prefixDialog.AddButtonEditControl("Prefix2", QuataVik.SME.Trade.Common.Resources.Prefix + " 2 ", 7, false, 1, false, string.Empty, false, string.Empty));
            prefixList.Add(prefixDialog.AddButtonEditControl("Prefix3", QuataVik.SME.Trade.Common.Resources.Prefix + " 3 ", 7, false, 1, false, string.Empty, false, string.Empty));
            prefixList.Add(prefixDialog.AddButtonEditControl("Prefix4", QuataVik.SME.Trade.Common.Resources.Prefix + " 4 ", 7, false, 1, false, string.Empty, false, string.Empty));
            prefixList.Add(prefixDialog.AddButtonEditControl("Prefix5", QuataVik.SME.Trade.Common.Resources.Prefix + " 5 ", 7, false, 1, false, string.Empty, false, string.Empty));
            prefixList.Add(prefixDialog.AddButtonEditControl("Prefix6", QuataVik.SME.Trade.Common.Resources.Prefix + " 6 ", 7, false, 1, false, string.Empty, false, string.Empty));
            prefixList.Add(prefixDialog.AddButtonEditControl("Prefix7", QuataVik.SME.Trade.Common.Resources.Prefix + " 7 ", 7, false, 1, false, string.Empty, false, string.Empty));

            if (!string.IsNullOrWhiteSpace(_partnerEmployeeCardCodePrefixes.Text))
            {
                // RemoveEmptyEntries drops the empty piece between the two bars, so "12||34"
                // splits into "12" and "34", which go to Prefix1 and Prefix2.
                string[] prefixParts = _partnerEmployeeCardCodePrefixes.Text.Split('|', StringSplitOptions.RemoveEmptyEntries);

                for (int i = 0; i <= prefixParts.Length - 1; i++)
                {
                    prefixList[i].Text = prefixParts[i];
                }
            }

            // The lambda captures prefixList, so the validation handler reads the same editors
            // that were just filled.
            prefixDialog.WindowValidation += (window, args) => ValidatePrefixContainSymbol(window, args, prefixList);
            prefixDialog.ShowDialog();
        }

        /// <summary>
        /// Rebuilds the prefix string from the dialog editors, in order, joined with "||". It skips
        /// blank editors and throws ASException if any editor contains a '|'.
        /// </summary>
        public void ValidatePrefixContainSymbol(DialogWindow window, DialogWindowValidationArgs args, List<ButtonEditExt> prefixList)
        {
            // Cleared first, so each run rebuilds the whole string from the editors rather than
            // adding to the old value.
            _partnerEmployeeCardCodePrefixes.Text = string.Empty;

            foreach (var editor in prefixList)
            {
                if (editor != null)
                {
                    if (!string.IsNullOrWhiteSpace(editor.Text))
                    {
                        // A '|' inside a prefix would clash with the separator and split it
                        // wrongly when reloaded.
                        if (!editor.Text.Contains('|'))
                        {
                            if (!string.IsNullOrWhiteSpace(_partnerEmployeeCardCodePrefixes.Text))
                            {
                                // Example: editors "12", blank and "34" produce "12||34". The
                                // blank editor is skipped, and the separator goes only between
                                // non-empty prefixes.
                                _partnerEmployeeCardCodePrefixes.Text += "||" + editor.Text;
                            }
                            else
                            {
                                _partnerEmployeeCardCodePrefixes.Text += editor.Text;
                            }
                        }
                        else
                        {
                            throw new ASException(QuataVik.SME.Trade.Common.Resources.ValidatePrefixContainSymbol);
                        }
                    }
                }
            }
        }

        private void UsePartnerCardLenght_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            // Card length can be edited only while the length checkbox is checked.
            _partnerCardLenght.IsEnabled = _usePartnerCardLenght.IsChecked.Value;
        }

        private void AutoSave_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            // The interval follows the auto-save checkbox. Unlike the starting state, this handler
            // does not check admin rights.
            _autoSaveInterval.IsEnabled = _autoSave.IsChecked.Value;
        }

        /// <summary>
        /// Replaces the drop-down of the backup path with a folder browser that starts at the
        /// current path. It writes the chosen folder back only when the user confirms.
        /// </summary>
        private void LocalBackUpPath_ClickDropDown(object sender, DropDownControlEventArgs e)
        {
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog
            {
                SelectedPath = _localBackUpPath.Text,
                Description = QuataVik.SME.Common.Resources.SelectFolder,
                UseDescriptionForTitle = true
            };

            if (folderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                _localBackUpPath.Text = folderBrowserDialog.SelectedPath;
            }

            // Cancel is set whether or not the user chose a folder.
            e.Cancel = true;
        }

        /// <summary>
        /// Runs the base store for the panel first. It then saves the values this class keeps
        /// outside parameter bindings: work period and item options for General, and device
        /// settings for Devices.
        /// </summary>
        protected override void StoreOptionsControlsInner(string panelName)
        {
            base.StoreOptionsControlsInner(panelName);

            if (panelName == _panelGeneral.Name)
            {
                // The work period is added to _parameterStoreRequest, while weight and piece
                // settings are saved straight through their singletons' StoreSettings.
                StoreWorkPeriodParams();
                StoreWeightItemSettings();
                StorePieceItemSettings();
            }

            if (panelName == _panelDevices.Name)
            {
                StoreDevicesOptions();
            }
        }

        /// <summary>
        /// Adds a store request for each work-period date that an admin changed. Unchanged dates
        /// and all non-admin edits are not stored.
        /// </summary>
        private void StoreWorkPeriodParams()
        {
            if (Settings.LoginService.IsAdmin)
            {
                // Compared with the general value, converted the same way as when the panel was
                // filled online. Only changed dates are converted with ConvertDateOnlyToString and
                // queued.
                if (_dateBegin.EditValue != Settings.ParametersService.GetGeneralValue(Definitions.DateBegin.Id).YYYYMMDDToDateOnly())
                {
                    _parameterStoreRequest.Add(new ParameterStoreRequestModel { Id = Definitions.DateBegin.Id, Value = QuataVik.SME.Common.Parameters.Convertor.ConvertDateOnlyToString(_dateBegin.EditValue) });
                }
                if (_dateEnd.EditValue != Settings.ParametersService.GetGeneralValue(Definitions.DateEnd.Id).YYYYMMDDToDateOnly())
                {
                    _parameterStoreRequest.Add(new ParameterStoreRequestModel { Id = Definitions.DateEnd.Id, Value = QuataVik.SME.Common.Parameters.Convertor.ConvertDateOnlyToString(_dateEnd.EditValue) });
                }
            }
        }

        /// <summary>
        /// Copies the weight-item options from enabled controls into the WeightItemInfo singleton
        /// and saves it. Disabled controls leave the current singleton values unchanged.
        /// </summary>
        private void StoreWeightItemSettings()
        {
            var weightItemInfo = WeightItemInfo.GetInstance();

            if (_weightItemPrefix.IsEnabled)
            {
                weightItemInfo.Prefix = Convert.ToString(_weightItemPrefix.EditValue);
            }

            if (_weightItemCodeLength.IsEnabled)
            {
                // Code length and precision are converted with Convert.ToInt16. The spinner ranges
                // (5–7 and 0–3) fit easily within that type.
                weightItemInfo.CodeLength = Convert.ToInt16(_weightItemCodeLength.Value);
            }

            if (_weightItemPrecision.IsEnabled)
            {
                weightItemInfo.Precision = Convert.ToInt16(_weightItemPrecision.Value);
            }

            // The unit is written only when the drop-down can be edited and its value passes
            // validation. Otherwise the old unit is kept.
            if (!_weightItemUnit.IsReadOnly && _weightItemUnit.DoValidate())
            {
                weightItemInfo.Unit = _weightItemUnit.Code;
            }

            // Called in every case, even if no field above was enabled, so the singleton's current
            // values are stored again.
            weightItemInfo.StoreSettings();
        }

        /// <summary>
        /// Same flow as StoreWeightItemSettings, but for PieceItemInfo.
        /// </summary>
        private void StorePieceItemSettings()
        {
            var pieceItemInfo = PieceItemInfo.GetInstance();

            if (_pieceItemPrefix.IsEnabled)
            {
                pieceItemInfo.Prefix = Convert.ToString(_pieceItemPrefix.EditValue);
            }

            if (_pieceItemCodeLength.IsEnabled)
            {
                pieceItemInfo.CodeLength = Convert.ToInt16(_pieceItemCodeLength.Value);
            }

            if (_pieceItemPrecision.IsEnabled)
            {
                pieceItemInfo.Precision = Convert.ToInt16(_pieceItemPrecision.Value);
            }

            if (!_pieceItemUnit.IsReadOnly && _pieceItemUnit.DoValidate())
            {
                pieceItemInfo.Unit = _pieceItemUnit.Code;
            }

            pieceItemInfo.StoreSettings();
        }

        private void StoreDevicesOptions()
        {
            _devicesSettings.StoreSettings();
        }

        /// <summary>
        /// Runs the base checks first, then the trade checks in a fixed order. The first failing
        /// check throws ASException, and the checks after it do not run.
        /// </summary>
        protected override void Validate()
        {
            base.Validate();

            // The general-panel fields are assigned only in FillPanelGeneral, so the checks run
            // only after that panel has been built. Before that, the fields would be null.
            if (_loadedPanels.Contains(_panelGeneral.Name))
            {
                CheckWorkPeriod();
                CheckRetailAccounting();
                CheckMTMoveWithConfirmation();
                CheckInternalBarcodeEANFormat();
                CheckBonusOptions();
                CheckMTCurr();
            }
        }

        /// <summary>
        /// Rejects a work period whose start is after its end. Equal dates pass, and so does a
        /// period with either date empty.
        /// </summary>
        private void CheckWorkPeriod()
        {
            var dateFrom = _dateBegin.EditValue;
            var dateTo = _dateEnd.EditValue;

            if (dateFrom.HasValue && dateTo.HasValue && dateFrom.Value > dateTo.Value)
            {
                throw new ASException(QuataVik.SME.Common.Resources.InvalidWorkingPeriod);
            }
        }

        /// <summary>
        /// Unchecking retail accounting fails while any storage from TradeCacheService has Retail
        /// set. GetList is called with null.
        /// </summary>
        private void CheckRetailAccounting()
        {
            if (!_retailAccounting.IsChecked.Value && TradeSettings.TradeCacheService.Storage.GetList(null).Any(x => x.Retail))
            {
                throw new ASException(QuataVik.SME.Trade.Common.Resources.RetailAccountingDeactivateErr);
            }
        }

        private void CheckMTMoveWithConfirmation()
        {
            // Unchecking move-with-confirmation fails once any document of the
            // MTMoveWithConfirmation type exists. The error message includes the option caption.
            if (!_mtMoveWithConfirmation.IsChecked.Value && TradeSettings.CreateTradeClient().CommonServices.ExistAnyDocByType(DocumentTypeSE.MTMoveWithConfirmation.Value))
            {
                throw new ASException(string.Format(QuataVik.SME.Trade.Common.Resources.OptionCannotBeDeactivatedError, Definitions.MTMoveWithConfirmation.Caption));
            }
        }

        /// <summary>
        /// Checks the internal barcode settings. With EAN format on, the internal prefix must
        /// differ from the weight prefix and the next code must be exactly 10 digits. With it off,
        /// a next code must be 4 to 20 characters long.
        /// </summary>
        private void CheckInternalBarcodeEANFormat()
        {
            if (_internalBarcodeEANFormat.IsChecked.Value)
            {
                // Both prefixes come from the 20–29 range. Example: weight prefix 22 with internal
                // prefix 22 fails, while 22 and 23 pass.
                if (Convert.ToInt16(_weightItemPrefix.EditValue) == Convert.ToInt16(_internalBarcodePrefix.EditValue))
                {
                    throw new ASException(QuataVik.SME.Trade.Common.Resources.ErrInternalWeightBarcodesPrefix);
                }

                if (!string.IsNullOrWhiteSpace(_internalBarcodeNext.Text))
                {
                    // An empty next code is allowed. When a next code is entered, it must be
                    // exactly 10 characters: "123456789" (9) fails and "1234567890" passes.
                    if (_internalBarcodeNext.Text.Length != 10)
                        throw new ASException(string.Format(QuataVik.SME.Trade.Common.Resources.ErrInternalBarcodeLength, 10));

                    string sCnt = _internalBarcodeNext.Text;

                    // Each character is parsed on its own, so any non-digit, such as the 'A' in
                    // "12345A7890", makes it fail.
                    for (int i = 0; i < sCnt.Length; ++i)
                    {
                        if (!int.TryParse(sCnt[i].ToString(), out _))
                            throw new ASException(QuataVik.SME.Trade.Common.Resources.ErrInternalBarcodeNumeric);
                    }
                }
            }
            else if (!string.IsNullOrWhiteSpace(_internalBarcodeNext.Text))
            {
                // Without EAN format, any characters are allowed, but the length must be 4 to 20:
                // "ABC" fails and "ABCD" passes.
                if ((_internalBarcodeNext.Text.Length < 4))
                    throw new ASException(string.Format(QuataVik.SME.Trade.Common.Resources.ErrInternalBarcodeLenMin, 4));
                if ((_internalBarcodeNext.Text.Length > 20))
                    throw new ASException(string.Format(QuataVik.SME.Trade.Common.Resources.ErrInternalBarcodeLenMax, 20));
            }
        }

        /// <summary>
        /// Checks the bonus options. A required, enabled sum threshold must pass DoValidate, and
        /// for admins the condition period start must not be after its end.
        /// </summary>
        private void CheckBonusOptions()
        {
            // All four conditions must hold before the sum is reported as invalid, so a disabled
            // or optional sum field never fails here.
            if (_bonusAccumulationBase.Code != BonusAccumulationBaseSE.WithoutCondition.Value &&
                _bonusAccumulationConditionSumGreater.IsEnabled &&
                _bonusAccumulationConditionSumGreater.IsRequired &&
                !_bonusAccumulationConditionSumGreater.DoValidate())
            {
                throw new ASException(string.Format(QuataVik.SME.Common.Resources.FieldValueGraterZero, QuataVik.SME.Trade.Common.Resources.BonusAccumulationConditionSumGreater));
            }

            // The period check runs only for admins. When it fails, the start control's name is
            // passed with the exception.
            if (Settings.LoginService.IsAdmin)
            {
                var bonusAccumulationConditionPeriodStart = _bonusAccumulationConditionPeriodStart.EditValue;
                var bonusAccumulationConditionPeriodEnd = _bonusAccumulationConditionPeriodEnd.EditValue;

                if (bonusAccumulationConditionPeriodStart.HasValue &&
                    bonusAccumulationConditionPeriodEnd.HasValue &&
                    bonusAccumulationConditionPeriodStart.Value > bonusAccumulationConditionPeriodEnd.Value)
                {
                    throw new ASException(QuataVik.SME.Common.Resources.WrongDatePeriod, _bonusAccumulationConditionPeriodStart.Name);
                }
            }
        }

        /// <summary>
        /// Rechecks the goods currency before saving. If it was changed and a goods operation now
        /// exists, it quietly goes back to the stored value instead of throwing.
        /// </summary>
        private void CheckMTCurr()
        {
            // The current Code is compared with the value loaded in the constructor. This check
            // runs only if the drop-down was enabled, which means online and with no operations
            // when the panel was built.
            if (_mtCurr.IsEnabled && _mtCurr.Code != ParametersFromService[Definitions.MTCurr.Id])
            {
                // The server is asked again because operations may have been created after the
                // panel was built. When that happens, the currency reverts to the stored MTCurr.
                if (TradeSettings.CreateTradeClient().GoodsEngineServices.ExistOperation())
                {
                    _mtCurr.Code = Settings.ParametersService.MTCurr();
                }
            }
        }
    }
}
