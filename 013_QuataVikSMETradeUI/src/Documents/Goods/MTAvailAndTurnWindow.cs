/*
 * Shows a dialog with three read-only grids for one goods item: its current availability by party,
 * its purchases over a period and its sales over a period. Each grid is filtered by storage and
 * supplier, and sales are also filtered by buyer. The constructor takes the starting filters and
 * resolves the partner codes to IDs and the quantity unit to a coefficient. Invoke then builds the
 * controls, tabs and grids, sets the starting values, wires the change handlers and loads all
 * three lists before showing the window modally. Each filter handler copies its control's value
 * into a field and reruns the loaders that use it, and quantities are divided by the unit
 * coefficient, with prices recomputed from the row sums.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Client;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Trade.Client.Data.Reports;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;

using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;
using TradeCache = QuataVik.SME.Trade.Common.Models.Caches;
using Resources = QuataVik.SME.Trade.Common.Resources;
using TradeResources = QuataVik.SME.Trade.Common.Resources;


namespace QuataVik.SME.Trade.UI.Documents.Goods
{
    /// <summary>
    /// Used in two steps: construct with the starting filters, then call Invoke. Every control
    /// field stays null until Invoke has built it, so the handlers and loaders below assume Invoke
    /// has run.
    /// </summary>
    public class MTAvailAndTurnWindow : DialogWindow
    {
        /// <summary>
        /// Filter drop-downs. The handlers read their codes and validation state and copy the
        /// results into the plain fields further down.
        /// </summary>
        private DropDownControl _storageControl;
        private DropDownControl _supplier;
        private DropDownControl _buyer;
        private DropDownControl _mtGroup;
        private DropDownControl _mtCodeControl;
        private DropDownControl _qntUnitControl;

        private Button _refreshAvail;
        private Button _refreshPurchases;
        private Button _refreshSales;

        /// <summary>
        /// Purchases and sales each keep their own period, so changing one pair of dates reloads
        /// only its own tab.
        /// </summary>
        private DateEditControl _purchasesStartDate;
        private DateEditControl _purchasesEndDate;

        private DateEditControl _salesStartDate;
        private DateEditControl _salesEndDate;

        /// <summary>
        /// Each grid is paired with the table view taken from it once its columns are built.
        /// </summary>
        private DocumentGridControl _partiesGrid;
        private DevExpress.Xpf.Grid.TableView _partiesTableView;

        private DocumentGridControl _purchasesGrid;
        private DevExpress.Xpf.Grid.TableView _purchasesTableView;

        private DocumentGridControl _salesGrid;
        private DevExpress.Xpf.Grid.TableView _salesTableView;

        /// <summary>
        /// Row lists bound as ItemsSource of the three grids. The loaders replace them with
        /// provider results, and the unit conversion edits their rows in place, so the grids show
        /// whatever these lists hold.
        /// </summary>
        private List<CurrentAvailGoodsByPartiesDataProvider.DataRow> _mtCurrentAvailByParties;
        private List<PurchasesByPartiesDataProvider.DataRow> _mtPurchasesByParties;
        private List<SalesByPartiesDataProvider.DataRow> _mtSalesByParties;

        /// <summary>
        /// Current filter values that the loaders send to the data providers. Handlers update them
        /// only after the matching control validates, and a control's text alone does not change
        /// them.
        /// </summary>
        private string _storage = "";
        private string _supplierCode = "";
        /// <summary>
        /// Stays -1 when no supplier code was given or the partner cache has no match. The value is
        /// passed to the providers unchanged, including -1.
        /// </summary>
        private int _supplierID = -1;
        private string _buyerCode = "";
        private int _buyerID = -1;
        private string _mtCode = "";
        /// <summary>
        /// While this is -1, each loader clears its list and returns without querying.
        /// </summary>
        private int _mtID = -1;
        private string _qntUnit = "";
        /// <summary>
        /// Base-unit quantities are divided by this factor to show them in the chosen unit. It
        /// starts at 1 and is only ever replaced by a non-zero cache coefficient, so the divisions
        /// that use it never divide by zero.
        /// </summary>
        private decimal _qntUnitCoef = 1;

        /// <summary>
        /// Takes the starting filters and resolves them against the trade caches; no server data is
        /// loaded here. buyerCode is optional and defaults to an empty string, which leaves
        /// _buyerID at -1.
        /// </summary>
        public MTAvailAndTurnWindow(DialogWindowMode mode, Window owner, string storage, string supplierCode,
            int mtid, string mtCode, string qntUnit, string buyerCode = "") : base(owner)
        {
            Mode = mode;
            Name = "AvailAndTurn";
            Caption = TradeResources.AvailabilityAndTurn;

            // Manual sizing with a resize grip lets the size restored from the registry take
            // effect instead of being recomputed from the content.
            SizeToContent = SizeToContent.Manual;

            ResizeMode = ResizeMode.CanResizeWithGrip;

            Height = 500;
            Width = 1000;

            // The minimum size is set before RestoreSettings(), whose override below passes
            // MinWidth and MinHeight as the lower bounds for the restored size.
            MinHeight = Height;
            MinWidth = Width;

            // Registry key name under which this window's size and state are stored.
            _registryKey = "MTAvailAndTurnWindow";

            RestoreSettings();

            _storage = storage;
            _mtCode = mtCode;
            _mtID = mtid;
            _qntUnit = qntUnit;
            _supplierCode = supplierCode;
            _buyerCode = buyerCode;

            // Whitespace or unknown codes leave the ID at -1. For example, a supplier code not
            // found in the partner cache keeps _supplierID at -1, while the code itself is still
            // shown in the control.
            if (!string.IsNullOrWhiteSpace(supplierCode))
            {
                TradeCache.PartnerCacheRow p = TradeSettings.TradeCacheService.Partner.GetItem(supplierCode);

                if (p != null)
                {
                    _supplierID = p.Id;
                }
            }
            if (!string.IsNullOrWhiteSpace(buyerCode))
            {
                TradeCache.PartnerCacheRow p = TradeSettings.TradeCacheService.Partner.GetItem(buyerCode);

                if (p != null)
                {
                    _buyerID = p.Id;
                }
            }
            // A unit row with a zero coefficient is ignored and the factor stays at 1, which keeps
            // later divisions by _qntUnitCoef safe.
            if (!string.IsNullOrWhiteSpace(qntUnit))
            {
                TradeCache.MaterialCacheRow.QntUnitRow qnt =
                    TradeSettings.TradeCacheService.Material.GetQntUnit(mtid, qntUnit);

                if (qnt != null)
                {
                    if (qnt.Coef != 0)
                    {
                        _qntUnitCoef = qnt.Coef;
                    }
                }
            }

            // The lists are created empty so that Clear, foreach and ItemsSource binding work
            // before the first load and whenever a load returns early.
            _mtCurrentAvailByParties = new List<CurrentAvailGoodsByPartiesDataProvider.DataRow>();
            _mtPurchasesByParties = new List<PurchasesByPartiesDataProvider.DataRow>();
            _mtSalesByParties = new List<SalesByPartiesDataProvider.DataRow>();
        }
        //-------------------------------------------------------------------------------
        protected override void RestoreSettings(Microsoft.Win32.RegistryKey rk)
        {
            // Restores width and height within the minimums, then the window state. A missing
            // value defaults to Normal.
            base.RestoreSettings(rk);

            if ((rk != null))
            {
                Settings.RestoreWindowSize(this, rk, MinWidth, MinHeight);

                // WindowState 0 is Normal. If TryParse fails on the stored text, the current
                // WindowState is kept.
                WindowState ws = 0;
                if (System.Enum.TryParse(rk.GetValue("WindowState", WindowState.Normal).ToString(), out ws))
                {
                    // A stored Maximized state is opened as Normal, so the window always starts at
                    // its restored size.
                    WindowState = (ws == WindowState.Maximized) ? WindowState.Normal : ws;
                }
            }
        }
        //-------------------------------------------------------------------------------
        protected override void StoreSettings(Microsoft.Win32.RegistryKey rk)
        {
            // Nothing is written while the window is maximized. This keeps the last normal size in
            // the registry and means Maximized is never stored by this override.
            base.StoreSettings(rk);

            if ((rk != null) && (WindowState != WindowState.Maximized))
            {
                rk.SetValue("Width", Width.ToString());
                rk.SetValue("Height", Height.ToString());
                rk.SetValue("WindowState", WindowState);
            }
        }

        /// <summary>
        /// Builds the whole dialog, loads data and shows it modally. It returns the ShowDialog
        /// result, or false when the user has no accessible storage or when any step throws; errors
        /// are passed to Settings.ErrorHandler instead of being rethrown.
        /// </summary>
        public bool? Invoke()
        {
            try
            {
                // Stops before building any controls when the user has no storage available,
                // showing a warning that contains the user name.
                if (!TradeSettings.CreateTradeClient().CommonServices.ExistsAvailableStorage())
                {
                    QuataVik.SME.Core.UI.MessageBox.Show(string.Format(QuataVik.SME.Common.Resources.AccessToStoragesDenied, Settings.LoginService.UserName), Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Warning);
                    return false;
                }

                _storageControl = AddDropDownControl("Storage", QuataVik.SME.Common.Resources.Storage,
                    new DropDown.Storages());

                _supplier = AddDropDownControl("Supplier", QuataVik.SME.Common.Resources.Supplier, new DropDown.PartnersFilter(
                    DropDown.PartnersFilter.ShowPartnersModeType.CodeCaption));

                _buyer = AddDropDownControl("Buyer", QuataVik.SME.Common.Resources.Buyer, new DropDown.PartnersFilter(
                    DropDown.PartnersFilter.ShowPartnersModeType.CodeCaption));

                _mtGroup = AddDropDownControl("MTGroup", QuataVik.SME.Common.Resources.Group, new DropDown.GoodsGroups());
                // The group handler is attached immediately, unlike most other value handlers,
                // which are attached only after the starting values are set near the end of this
                // method.
                _mtGroup.EditValueChanged += new DropDownControl.EditValueChangedEventHandler(new SafeEventHandler<EditValueChangedEventArgs>(MTGroup_EditValueChanged).Handler);

                // The code control starts with an empty group filter. MTCode_ClickDropDown builds
                // its own browser filtered by the current group, so the group selection only
                // narrows the choices offered there.
                _mtCodeControl = AddDropDownControl("MTCode", QuataVik.SME.Common.Resources.Code,
                    new DropDown.GoodsFilter(itemType: Common.SmartEnums.ItemTypesSE.Goods.Value,
                    group: ""), isRequired: true);
                _mtCodeControl.EditAdditionalValueChanged += new DropDownControl.EditAdditionalValueChangedEventHandler(new SafeEventHandler<EventArgs>(MTCode_EditAdditionalValueChanged).Handler);
                _mtCodeControl.ClickDropDown += new DropDownControl.ClickDropDownEventHandler(new SafeEventHandler<DropDownControlEventArgs>(MTCode_ClickDropDown).Handler);

                // The unit list is built for the starting _mtCode. The handlers rebuild it each
                // time the material changes, because units belong to a material.
                _qntUnitControl = AddDropDownControl("QntUnit", TradeResources.QntUnit, new DropDown.MTQntUnits(_mtCode, false, false, "", Common.SmartEnums.ItemTypesSE.Goods.Value,
                    true), isRequired: true);

                _qntUnitControl.ClickDropDown += new DropDownControl.ClickDropDownEventHandler(new SafeEventHandler<DropDownControlEventArgs>(QntUnit_ClickDropDown).Handler);
                _qntUnitControl.EditValueChanged += new DropDownControl.EditValueChangedEventHandler(new SafeEventHandler<EditValueChangedEventArgs>(QntUnit_EditValueChanged).Handler);

                // Tabs are addressed below by index (0 availability, 1 purchases, 2 sales), so the
                // order of the AddTabedGroup calls must match those indices.
                DXTabControl extraLayoutTabControl = AddTabControl();

                LayoutGroup extraLayoutTabAvail = AddTabedGroup(extraLayoutTabControl, QuataVik.SME.Common.Resources.Availability);
                extraLayoutTabAvail.Name = "AvialTab";

                // The availability tab is hidden only when both the availability permission and
                // the tree-view permission deny viewing. If either one allows it, the tab stays
                // visible.
                if (!Settings.UserAccessService.GetProviderPermission(DataProviderTypeSE.MatRepAvailability).AllowView &&
                    !Settings.UserAccessService.GetProviderPermission(DataProviderTypeSE.MatRepAvailabilityTreeView).AllowView)
                {
                    ((DXTabItem)extraLayoutTabControl.Items[0]).Visibility = Visibility.Collapsed;
                }

                // The refresh button's layout item gets an empty label so that no caption column
                // appears beside it.
                _refreshAvail = AddButton(extraLayoutTabAvail, "RefreshAvail", "refresh_32.svg", QuataVik.SME.Common.Resources.Refresh);

                ((LayoutItem)_refreshAvail.Parent).Label = "";
                _refreshAvail.IsTabStop = true;
                _refreshAvail.Click += new RoutedEventHandler(new SafeEventHandler<RoutedEventArgs>(RefreshAvail_Click).Handler);

                // Availability grid: display only, with no add, delete or duplicate actions and no
                // grid buttons.
                _partiesGrid = AddGridControl(extraLayoutTabAvail, "AvailPartiesGrid");
                _partiesGrid.Owner = this;
                _partiesGrid.AllowAdd = false;
                _partiesGrid.AllowDelete = false;
                _partiesGrid.AllowDuplicate = false;
                _partiesGrid.ShowButtons = false;

                // Field names such as "Qty" and "Cost" bind to
                // CurrentAvailGoodsByPartiesDataProvider.DataRow properties. The loaders and
                // ReCalcAllGridsQty write Qty and Cost directly, so renaming a column field means
                // changing those properties too.
                _partiesGrid.AddStringColumn("Storage", QuataVik.SME.Common.Resources.Storage, 5).AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                _partiesGrid.AddNumberColumn("Qty", QuataVik.SME.Common.Resources.Availability, 13, 3, false, true, true, false).AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                // Cost is shown only when the parameters service allows goods cost in reports. The
                // loaders still compute it either way.
                DocumentGridColumn costColumn = _partiesGrid.AddNumberColumn("Cost", QuataVik.SME.Common.Resources.MtCurCost, 16, 2, false, false, true, false);
                costColumn.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                costColumn.Visible = Settings.ParametersService.ShowGoodsCostInReportsAndDocs();
                // The supplier, contract and other party-detail columns are each shown or hidden
                // by their own ShowParty… parameter.
                DocumentGridColumn partnerCodeColumn = _partiesGrid.AddStringColumn("PartnerCode", QuataVik.SME.Common.Resources.Supplier, 20);
                partnerCodeColumn.ReadOnly = true;
                partnerCodeColumn.Width = 100;
                partnerCodeColumn.ReadOnly = true;
                partnerCodeColumn.Visible = Settings.ParametersService.ShowPartySUPPLIER();
                DocumentGridColumn partnerCaptionColumn = _partiesGrid.AddStringColumn("PartnerCaption", QuataVik.SME.Common.Resources.Name);
                partnerCaptionColumn.ReadOnly = true;
                partnerCaptionColumn.Width = 100;
                partnerCaptionColumn.ReadOnly = true;
                partnerCaptionColumn.Visible = Settings.ParametersService.ShowPartySUPPLIER();
                DocumentGridColumn contractColumn = _partiesGrid.AddStringColumn("Contract", QuataVik.SME.Common.Resources.Contract);
                contractColumn.ReadOnly = true;
                contractColumn.Width = 100;
                contractColumn.ReadOnly = true;
                contractColumn.Visible = Settings.ParametersService.ShowPartyCONTRACT();
                DocumentGridColumn partyIncomeDateColumn = _partiesGrid.AddDateColumn("IncomeDate", QuataVik.SME.Common.Resources.IncomeDateShort);
                partyIncomeDateColumn.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                partyIncomeDateColumn.Visible = Settings.ParametersService.ShowPartyIncomeDate();
                DocumentGridColumn incomeDocColumn =_partiesGrid.AddStringColumn("Comment", QuataVik.SME.Common.Resources.IncomeDoc);
                incomeDocColumn.ReadOnly = true;
                incomeDocColumn.Width = 100;
                incomeDocColumn.ReadOnly = true;
                DocumentGridColumn uselifeColumn = _partiesGrid.AddDateColumn("UseableDate", QuataVik.SME.Trade.Common.Resources.UseLife);
                uselifeColumn.ReadOnly = true;
                uselifeColumn.Visible = Settings.ParametersService.ShowPartyUSEABLEDATE();
                DocumentGridColumn countryColumn = _partiesGrid.AddStringColumn("Country", QuataVik.SME.Common.Resources.Country);
                countryColumn.ReadOnly = true;
                countryColumn.Width = 100;
                countryColumn.ReadOnly = true;
                countryColumn.Visible = Settings.ParametersService.ShowPartyCountry();
                DocumentGridColumn producerColumn  = _partiesGrid.AddStringColumn("Producer", QuataVik.SME.Common.Resources.Producer);
                producerColumn.ReadOnly = true;
                producerColumn.Width = 100;
                producerColumn.ReadOnly = true;
                producerColumn.Visible = Settings.ParametersService.ShowPartyProducer();
                DocumentGridColumn property1Column = _partiesGrid.AddStringColumn("Property1", TradeResources.Attribute1);
                property1Column.ReadOnly = true;
                property1Column.Width = 100;
                property1Column.ReadOnly = true;
                property1Column.Visible = Settings.ParametersService.ShowPartyProperty1();
                DocumentGridColumn property2Column = _partiesGrid.AddStringColumn("Property2", TradeResources.Attribute2);
                property2Column.ReadOnly = true;
                property2Column.Width = 100;
                property2Column.ReadOnly = true;
                property2Column.Visible = Settings.ParametersService.ShowPartyProperty2();

                // Every column built so far gets sorting and a checked-list filter popup. Columns
                // added after this loop would not get these settings.
                foreach (DevExpress.Xpf.Grid.GridColumn column in _partiesGrid.Grid.Columns)
                {
                    column.AllowSorting = DevExpress.Utils.DefaultBoolean.True;
                    column.AllowColumnFiltering = DevExpress.Utils.DefaultBoolean.True;
                    column.FilterPopupMode = FilterPopupMode.CheckedList;
                }
                _partiesTableView = _partiesGrid.View;

                _partiesGrid.HorizontalAlignment = HorizontalAlignment.Stretch;
                _partiesGrid.VerticalAlignment = VerticalAlignment.Stretch;
                // Only this grid is marked read-only as a whole. The purchases and sales grids
                // rely on their per-column AllowEditing and ReadOnly settings.
                _partiesGrid.IsReadOnly = true;

                // Overrides the 1000×500 minimum set in the constructor with scaled values, so the
                // user can shrink the window further once it is built.
                MinWidth = SizeCalculator.Width(620);
                MinHeight = SizeCalculator.Height(250);

                LayoutGroup extraLayoutTabPurchases = AddTabedGroup(extraLayoutTabControl, TradeResources.Purchases);
                extraLayoutTabPurchases.Name = "PurchasesTab";

                // The purchases tab is shown or hidden by the availability permission alone.
                if (!Settings.UserAccessService.GetProviderPermission(DataProviderTypeSE.MatRepAvailability).AllowView)
                {
                    ((DXTabItem)extraLayoutTabControl.Items[1]).Visibility = Visibility.Collapsed;
                }

                // The refresh button, the two period dates and the period shortcut button share
                // one horizontal row above the purchases grid.
                LayoutGroup layuotPurchases = AddHorizontalLayoutGroup(extraLayoutTabPurchases);

                _refreshPurchases = AddButton(layuotPurchases, "RefreshPurchaes", "refresh_32.svg", QuataVik.SME.Common.Resources.Refresh);

                ((LayoutItem)_refreshPurchases.Parent).Label = "";
                _refreshPurchases.IsTabStop = true;
                _refreshPurchases.Click += new RoutedEventHandler(new SafeEventHandler<RoutedEventArgs>(RefreshPurchases_Click).Handler);

                _purchasesStartDate = AddDateControl(layuotPurchases, "PurchasesStartDate", QuataVik.SME.Common.Resources.DatePeriod, false,
                    true, false, QuataVik.SME.Common.Resources.DatePeriodBegin);

                _purchasesEndDate = AddDateControl(layuotPurchases, "PurchasesEndDate", "", false,
                    true, false, QuataVik.SME.Common.Resources.DatePeriodEnd);

                // Shortcut button that fills the purchases start and end dates. Its changes go
                // through the dates' handlers once those are wired below.
                AddSpecialDateButton(layuotPurchases, _purchasesStartDate, _purchasesEndDate);

                // Purchases grid. Its fields bind to PurchasesByPartiesDataProvider.DataRow, and
                // the loader overwrites Quantity and Cost.
                _purchasesGrid = AddGridControl(extraLayoutTabPurchases, "PurchasesGrid");
                _purchasesGrid.Owner = this;
                _purchasesGrid.AllowAdd = false;
                _purchasesGrid.AllowDelete = false;
                _purchasesGrid.AllowDuplicate = false;
                _purchasesGrid.ShowButtons = false;

                _purchasesGrid.AddDateColumn("Date", QuataVik.SME.Common.Resources.DateWord).AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                DocumentGridColumn docNumColumn = _purchasesGrid.AddStringColumn("DocNum", QuataVik.SME.Common.Resources.DocNumber, 12);
                docNumColumn.Width = 100;
                docNumColumn.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                DocumentGridColumn docTypeColumn = _purchasesGrid.AddStringColumn("DocTypeCaption", TradeResources.MatRepOperationType);
                docTypeColumn.Width = 100;
                docTypeColumn.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                _purchasesGrid.AddNumberColumn("Quantity", QuataVik.SME.Common.Resources.Quantity, 13, 3, false, true, true, false).AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                // The price column shows Cost, which the loader recomputes as CostSummWithVAT
                // divided by the converted Quantity. It is therefore a price including VAT in the
                // chosen unit.
                DocumentGridColumn costColumnPurchases = _purchasesGrid.AddNumberColumn("Cost", QuataVik.SME.Common.Resources.Price + " " + TradeResources.WithNDS, 16, 2, false, false, true, false);
                costColumnPurchases.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                costColumnPurchases.Visible = Settings.ParametersService.ShowGoodsCostInReportsAndDocs();
                DocumentGridColumn summaColumn = _purchasesGrid.AddNumberColumn("CostSummWithVAT", QuataVik.SME.Common.Resources.Summa + " " + TradeResources.WithNDS, 16, 2, false, true, true, false);
                summaColumn.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                summaColumn.Visible = Settings.ParametersService.ShowGoodsCostInReportsAndDocs();
                _purchasesGrid.AddStringColumn("Storage", QuataVik.SME.Common.Resources.Storage, 5).AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                DocumentGridColumn corrObjectColumnPurchases = _purchasesGrid.AddStringColumn("CorrObjectCode", QuataVik.SME.Common.Resources.Supplier, 20);
                corrObjectColumnPurchases.Width = 100;
                corrObjectColumnPurchases.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                DocumentGridColumn corrObjectCaptionColumnPurchases = _purchasesGrid.AddStringColumn("CorrObjectCaption", QuataVik.SME.Common.Resources.Name);
                corrObjectCaptionColumnPurchases.Width = 100;
                corrObjectCaptionColumnPurchases.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                DocumentGridColumn partyContractColumnPurchases = _purchasesGrid.AddStringColumn("PartyContractCaption", QuataVik.SME.Common.Resources.Contract);
                partyContractColumnPurchases.Width = 100;
                partyContractColumnPurchases.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                DocumentGridColumn commentColumn = _purchasesGrid.AddStringColumn("Comment", QuataVik.SME.Common.Resources.Comment);
                commentColumn.Width = 100;
                commentColumn.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                DocumentGridColumn partyDocUsableDateColumn = _purchasesGrid.AddDateColumn("PartyDocUsableDate", QuataVik.SME.Trade.Common.Resources.UseLife);
                partyDocUsableDateColumn.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                partyDocUsableDateColumn.Visible = Settings.ParametersService.ShowPartyUSEABLEDATE();
                DocumentGridColumn partyDocCountryColumn = _purchasesGrid.AddStringColumn("PartyDocCountry", QuataVik.SME.Common.Resources.Country);
                partyDocCountryColumn.Width = 100;
                partyDocCountryColumn.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                partyDocCountryColumn.Visible = Settings.ParametersService.ShowPartyCountry();
                DocumentGridColumn partyDocProducerColumn = _purchasesGrid.AddStringColumn("PartyDocProducer", QuataVik.SME.Common.Resources.Producer);
                partyDocProducerColumn.Width = 100;
                partyDocProducerColumn.Visible = Settings.ParametersService.ShowPartyProducer();
                DocumentGridColumn partyDocPropertyType1Column = _purchasesGrid.AddStringColumn("PartyDocPropertyType1", TradeResources.AttributeType1, 4);
                partyDocPropertyType1Column.Width = 100;
                partyDocPropertyType1Column.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                partyDocPropertyType1Column.Visible = Settings.ParametersService.ShowPartyProperty1();
                DocumentGridColumn partyDocPropertyValue1Column = _purchasesGrid.AddStringColumn("PartyDocPropertyValue1", TradeResources.AttributeValue + " 1");
                partyDocPropertyValue1Column.Width = 100;
                partyDocPropertyValue1Column.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                partyDocPropertyValue1Column.Visible = Settings.ParametersService.ShowPartyProperty1();
                DocumentGridColumn partyDocPropertyType2Column = _purchasesGrid.AddStringColumn("PartyDocPropertyType2", TradeResources.AttributeType2, 4);
                partyDocPropertyType2Column.Width = 100;
                partyDocPropertyType2Column.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                partyDocPropertyType2Column.Visible = Settings.ParametersService.ShowPartyProperty2();
                DocumentGridColumn partyDocPropertyValue2Column = _purchasesGrid.AddStringColumn("PartyDocPropertyValue2", TradeResources.AttributeValue + " 2");
                partyDocPropertyValue2Column.Width = 100;
                partyDocPropertyValue2Column.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                partyDocPropertyValue2Column.Visible = Settings.ParametersService.ShowPartyProperty2();

                // Same sorting and checked-list filtering as the availability grid, applied to
                // every purchases column.
                foreach (var column in _purchasesGrid.Grid.Columns)
                {
                    column.AllowSorting = DevExpress.Utils.DefaultBoolean.True;
                    column.AllowColumnFiltering = DevExpress.Utils.DefaultBoolean.True;
                    column.FilterPopupMode = FilterPopupMode.CheckedList;
                }
                _purchasesTableView = _purchasesGrid.View;

                _purchasesGrid.HorizontalAlignment = HorizontalAlignment.Stretch;
                _purchasesGrid.VerticalAlignment = VerticalAlignment.Stretch;

                LayoutGroup extraLayoutTabSales = AddTabedGroup(extraLayoutTabControl, QuataVik.SME.Common.Resources.Sales);
                extraLayoutTabSales.Name = "SalesTab";

                // The sales tab is also tied only to the availability permission.
                if (!Settings.UserAccessService.GetProviderPermission(DataProviderTypeSE.MatRepAvailability).AllowView)
                {
                    ((DXTabItem)extraLayoutTabControl.Items[2]).Visibility = Visibility.Collapsed;
                }

                LayoutGroup layuotSales = AddHorizontalLayoutGroup(extraLayoutTabSales);

                _refreshSales = AddButton(layuotSales, "RefreshSales", "refresh_32.svg", QuataVik.SME.Common.Resources.Refresh);

                ((LayoutItem)_refreshSales.Parent).Label = "";
                _refreshSales.IsTabStop = true;
                _refreshSales.Click += new RoutedEventHandler(new SafeEventHandler<RoutedEventArgs>(RefreshSales_Click).Handler);

                // The sales period has its own date pair and shortcut button, independent of the
                // purchases period.
                _salesStartDate = AddDateControl(layuotSales, "SalesStartDate", QuataVik.SME.Common.Resources.DatePeriod, false,
                    true, false, QuataVik.SME.Common.Resources.DatePeriodBegin);

                _salesEndDate = AddDateControl(layuotSales, "SalesEndDate", caption: "", isRequired: false);

                AddSpecialDateButton(layuotSales, _salesStartDate, _salesEndDate);

                _salesGrid = AddGridControl(extraLayoutTabSales, "SalesGrid");
                _salesGrid.Owner = this;
                _salesGrid.AllowAdd = false;
                _salesGrid.AllowDelete = false;
                _salesGrid.AllowDuplicate = false;
                _salesGrid.ShowButtons = false;

                // Sales grid. Its fields bind to SalesByPartiesDataProvider.DataRow, and the
                // loader recomputes SalePrice and SalePriceWithVAT from the row sums.
                _salesGrid.AddDateColumn("DocDate", QuataVik.SME.Common.Resources.DateWord).AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                _salesGrid.AddStringColumn("DocNum", QuataVik.SME.Common.Resources.DocNumber, 12).AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                DocumentGridColumn opNameColumn = _salesGrid.AddStringColumn("OpName", TradeResources.MatRepOperationType, 1);
                opNameColumn.Width = 100;
                opNameColumn.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                _salesGrid.AddNumberColumn("Quantity", QuataVik.SME.Common.Resources.Quantity, 13, 3, false, true, true, false).AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                // Shown only when goods cost may appear in reports, like the purchase cost
                // columns.
                DocumentGridColumn salePriceWithVATColumn = _salesGrid.AddNumberColumn("SalePriceWithVAT", QuataVik.SME.Common.Resources.MTTAccSalePrice + " " + TradeResources.WithNDS, 16, 2, false, false, true, false);
                salePriceWithVATColumn.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                salePriceWithVATColumn.Visible = Settings.ParametersService.ShowGoodsCostInReportsAndDocs();
                DocumentGridColumn saleSummWithVATColumn = _salesGrid.AddNumberColumn("SaleSummWithVAT", TradeResources.SaleSum + " " + TradeResources.WithNDS, 16, 2, false, true, true, false);
                saleSummWithVATColumn.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                saleSummWithVATColumn.Visible = Settings.ParametersService.ShowGoodsCostInReportsAndDocs();
                _salesGrid.AddStringColumn("Storage", QuataVik.SME.Common.Resources.Storage, 5).AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                DocumentGridColumn partnerCodeColumnSales = _salesGrid.AddStringColumn("PartnerCode", QuataVik.SME.Common.Resources.Buyer, 20);
                partnerCodeColumnSales.Width = 100;
                partnerCodeColumnSales.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                DocumentGridColumn partnerCaptionColumnSales = _salesGrid.AddStringColumn("PartnerCaption", QuataVik.SME.Common.Resources.Name);
                partnerCaptionColumnSales.Width = 100;
                partnerCaptionColumnSales.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                DocumentGridColumn commentColumnSales = _salesGrid.AddStringColumn("Comment", QuataVik.SME.Common.Resources.IncomeDoc);
                commentColumnSales.Width = 100;
                commentColumnSales.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                _salesGrid.AddDateColumn("IncomeDate", QuataVik.SME.Common.Resources.IncomeDateShort).AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                _salesGrid.AddStringColumn("PartyDocNum", QuataVik.SME.Common.Resources.DocNumber, 12).AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                DocumentGridColumn partyDocTypeColumnSales = _salesGrid.AddStringColumn("PartyDocType", TradeResources.MatRepOperationType, 1);
                partyDocTypeColumnSales.Width = 100;
                partyDocTypeColumnSales.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                DocumentGridColumn partyPartCaptionColumnSales = _salesGrid.AddStringColumn("PartyPartCaption", QuataVik.SME.Common.Resources.Supplier);
                partyPartCaptionColumnSales.Width = 100;
                partyPartCaptionColumnSales.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                DocumentGridColumn partyContractCaptionColumnSales = _salesGrid.AddStringColumn("PartyContractCaption", QuataVik.SME.Common.Resources.Contract);
                partyContractCaptionColumnSales.Width = 100;
                partyContractCaptionColumnSales.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                DocumentGridColumn partyDocUsableDateColumnSales = _salesGrid.AddDateColumn("PartyDocUsableDate", QuataVik.SME.Trade.Common.Resources.UseLife);
                partyDocUsableDateColumnSales.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                partyDocUsableDateColumnSales.Visible = Settings.ParametersService.ShowPartyUSEABLEDATE();
                DocumentGridColumn partyDocCountryColumnSales = _salesGrid.AddStringColumn("PartyDocCountry", QuataVik.SME.Common.Resources.Country);
                partyDocCountryColumnSales.Width = 100;
                partyDocCountryColumnSales.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                partyDocCountryColumnSales.Visible = Settings.ParametersService.ShowPartyCountry();
                DocumentGridColumn partyDocProducerColumnSales = _salesGrid.AddStringColumn("PartyDocProducer", QuataVik.SME.Common.Resources.Producer);
                partyDocProducerColumnSales.Width = 100;
                partyDocProducerColumnSales.Visible = Settings.ParametersService.ShowPartyProducer();
                DocumentGridColumn partyDocPropertyType1ColumnSales = _salesGrid.AddStringColumn("PartyDocPropertyType1", TradeResources.AttributeType1, 4);
                partyDocPropertyType1ColumnSales.Width = 100;
                partyDocPropertyType1ColumnSales.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                partyDocPropertyType1ColumnSales.Visible = Settings.ParametersService.ShowPartyProperty1();
                DocumentGridColumn partyDocPropertyValue1ColumnSales = _salesGrid.AddStringColumn("PartyDocPropertyValue1", TradeResources.AttributeValue + " 1");
                partyDocPropertyValue1ColumnSales.Width = 100;
                partyDocPropertyValue1ColumnSales.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                partyDocPropertyValue1ColumnSales.Visible = Settings.ParametersService.ShowPartyProperty1();
                DocumentGridColumn partyDocPropertyType2ColumnSales = _salesGrid.AddStringColumn("PartyDocPropertyType2", TradeResources.AttributeType2, 4);
                partyDocPropertyType2ColumnSales.Width = 100;
                partyDocPropertyType2ColumnSales.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                partyDocPropertyType2ColumnSales.Visible = Settings.ParametersService.ShowPartyProperty2();
                DocumentGridColumn partyDocPropertyValue2ColumnSales = _salesGrid.AddStringColumn("PartyDocPropertyValue2", TradeResources.AttributeValue + " 2");
                partyDocPropertyValue2ColumnSales.Width = 100;
                partyDocPropertyValue2ColumnSales.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                partyDocPropertyValue2ColumnSales.Visible = Settings.ParametersService.ShowPartyProperty2();

                foreach (var column in _salesGrid.Grid.Columns)
                {
                    column.AllowSorting = DevExpress.Utils.DefaultBoolean.True;
                    column.AllowColumnFiltering = DevExpress.Utils.DefaultBoolean.True;
                    column.FilterPopupMode = FilterPopupMode.CheckedList;
                }
                _salesTableView = _salesGrid.View;

                _salesGrid.HorizontalAlignment = HorizontalAlignment.Stretch;
                _salesGrid.VerticalAlignment = VerticalAlignment.Stretch;


                // Starting values are pushed into the controls. Both periods start from the
                // hosting environment's begin and end dates.
                _storageControl.Code = _storage;
                _supplier.Code = _supplierCode;
                _buyer.Code = _buyerCode;
                _mtCodeControl.Code = _mtCode;
                // _qntUnitControl's EditValueChanged handler is already attached at this point. If
                // this assignment raises the event, ReCalcAllGridsQty runs over lists that are
                // still empty.
                _qntUnitControl.Code = _qntUnit;
                _purchasesStartDate.EditValue = Settings.HostingEnvironment.DateBegin;
                _purchasesEndDate.EditValue = Settings.HostingEnvironment.DateEnd;
                _salesStartDate.EditValue = Settings.HostingEnvironment.DateBegin;
                _salesEndDate.EditValue = Settings.HostingEnvironment.DateEnd;

                // These handlers are attached only after the starting values are set, so filling
                // the controls above does not trigger reloads; the explicit loads below do that
                // once.
                _mtCodeControl.EditValueChanged += new DropDownControl.EditValueChangedEventHandler(new SafeEventHandler<EditValueChangedEventArgs>(MTCode_EditValueChanged).Handler);
                _storageControl.EditValueChanged += new DropDownControl.EditValueChangedEventHandler(new SafeEventHandler<EditValueChangedEventArgs>(Storage_EditValueChanged).Handler);
                _supplier.EditValueChanged += new DropDownControl.EditValueChangedEventHandler(new SafeEventHandler<EditValueChangedEventArgs>(Supplier_EditValueChanged).Handler);
                _buyer.EditValueChanged += new DropDownControl.EditValueChangedEventHandler(new SafeEventHandler<EditValueChangedEventArgs>(Buyer_EditValueChanged).Handler);
                _purchasesStartDate.EditValueChanged += new DateEditControl.EditValueChangedEventHandler(new SafeEventHandler<EditValueChangedEventArgs>(PurchasesStartDate_EditValueChanged).Handler);
                _purchasesEndDate.EditValueChanged += new DateEditControl.EditValueChangedEventHandler(new SafeEventHandler<EditValueChangedEventArgs>(PurchasesEndDate_EditValueChanged).Handler);
                _salesStartDate.EditValueChanged += new DateEditControl.EditValueChangedEventHandler(new SafeEventHandler<EditValueChangedEventArgs>(SalesStartDate_EditValueChanged).Handler);
                _salesEndDate.EditValueChanged += new DateEditControl.EditValueChangedEventHandler(new SafeEventHandler<EditValueChangedEventArgs>(SalesEndDate_EditValueChanged).Handler);

                // The first load of all three lists, using the fields set by the constructor.
                LoadGoodCurrentAvail();
                LoadGoodPurchases();
                LoadGoodSales();

                // Blocks until the dialog closes. Filter and refresh changes made meanwhile are
                // handled by the event handlers.
                return ShowDialog();
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
                return false;
            }

        }

        private void SetReadOnly()
        {
            _mtGroup.IsReadOnly = true;
            _mtCodeControl.IsReadOnly = true;
            _qntUnitControl.IsReadOnly = true;
        }

        /// <summary>
        /// Fires when the code control's additional value changes. It resets the unit list and the
        /// unit to the material's own unit.
        /// </summary>
        private void MTCode_EditAdditionalValueChanged(object sender, EventArgs e)
        {
            UpdateMaterialData();
        }

        /// <summary>
        /// After a group change, rebuilds the unit list for the selected material when both group
        /// and material validate. It then clears the material and unit when the current code no
        /// longer validates with a group set.
        /// </summary>
        private void MTGroup_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (_mtGroup.DoValidate())
            {
                if (!string.IsNullOrWhiteSpace(_mtCodeControl.Code))
                {
                    if (_mtCodeControl.DoValidate())
                    {
                        TradeCache.MaterialCacheRow mt = TradeSettings.TradeCacheService.Material.GetItem(_mtCodeControl.Code);

                        if (mt != null)
                        {
                            _qntUnitControl.DataView = new DropDown.MTQntUnits(mt.MTCode, false, false, "", ItemTypesSE.Goods.Value, true);
                        }
                    }
                }
            }

            // Runs whether or not the group validated. For example, a material code that fails
            // validation after a new group is picked clears both the material and unit controls.
            if (!string.IsNullOrWhiteSpace(_mtGroup.Code) && !string.IsNullOrWhiteSpace(_mtCodeControl.Code))
            {
                if (!_mtCodeControl.DoValidate())
                {
                    CleanAllField(IsCleanItemCodeField: true);
                }
            }
        }

        /// <summary>
        /// With a non-empty, valid code, this switches the window to that material and reloads
        /// every tab. Otherwise it clears the unit and empties all three grids.
        /// </summary>
        private void MTCode_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(_mtCodeControl.Code))
            {
                if (_mtCodeControl.DoValidate())
                {
                    // _mtCode is updated only after validation, so the loaders never query with a
                    // code the control rejected.
                    _mtCode = _mtCodeControl.Code;
                    TradeCache.MaterialCacheRow mt = TradeSettings.TradeCacheService.Material.GetItem(_mtCode);

                    if (mt != null)
                    {
                        _mtID = mt.Id;
                        // The unit list is rebuilt for the new material and the unit is reset to
                        // the material's own unit. _qntUnit follows the control value.
                        _qntUnitControl.DataView = new DropDown.MTQntUnits(_mtCode, false, false, "", ItemTypesSE.Goods.Value, true);
                        _qntUnitControl.Code = mt.Unit;
                        _qntUnit = mt.Unit;
                    }

                    // All three tabs depend on the material, so each is reloaded.
                    LoadGoodCurrentAvail();
                    LoadGoodPurchases();
                    LoadGoodSales();

                    return;
                }
            }

            // With no valid code, the unit list falls back to the current group and no specific
            // material.
            _qntUnitControl.DataView = new DropDown.MTQntUnits("", false, false, _mtGroup.Code, ItemTypesSE.Goods.Value, true);
            _qntUnitControl.Code = "";

            // Each list is emptied in place, rebound and refreshed, so the grids show no rows for
            // the cleared material.
            _mtCurrentAvailByParties.Clear();
            _partiesGrid.ItemsSource = _mtCurrentAvailByParties;
            _partiesGrid.Grid.RefreshData();

            _mtPurchasesByParties.Clear();
            _purchasesGrid.ItemsSource = _mtPurchasesByParties;
            _purchasesGrid.Grid.RefreshData();

            _mtSalesByParties.Clear();
            _salesGrid.ItemsSource = _mtSalesByParties;
            _salesGrid.Grid.RefreshData();
        }

        /// <summary>
        /// Replaces the standard drop-down with a modal browser of goods filtered by the current
        /// group, positioned where the event says. The chosen row's value becomes the code.
        /// </summary>
        private void MTCode_ClickDropDown(object sender, DropDownControlEventArgs e)
        {
            DropDown.GoodsFilter dataView = new DropDown.GoodsFilter(true, ItemTypesSE.Goods.Value, _mtGroup.Code, true);

            ModalBrowser mb = new ModalBrowser(dataView, false, true)
                { LookUpValue = _mtCodeControl.Code, Owner = e.Owner, Left = e.Left, Top = e.Top };

            // The code changes only when a row is picked in the browser. Assigning it goes through
            // MTCode_EditValueChanged, which loads the data for that material.
            if (mb.Show())
            {
                _mtCodeControl.Code = dataView.ValueMember(mb.SelectedRowIndex);
            }

            // The event is marked cancelled whether or not a row was chosen, after the browser has
            // already handled the selection.
            e.Cancel = true;
        }

        /// <summary>
        /// Opens a modal browser of units for the current _mtCode. When no material is chosen yet,
        /// the picked unit row's key also identifies the material, so choosing a unit can set the
        /// material.
        /// </summary>
        private void QntUnit_ClickDropDown(object sender, DropDownControlEventArgs e)
        {
            DropDown.MTQntUnits dataView = new DropDown.MTQntUnits(_mtCode, false, false, "", ItemTypesSE.Goods.Value, true);

            ModalBrowser mb = new ModalBrowser(dataView, false, true)
            { LookUpValue = _qntUnitControl.Code, Owner = e.Owner, Left = e.Left, Top = e.Top };

            if (mb.Show())
            {
                _qntUnitControl.Code = dataView.ValueMember(mb.SelectedRowIndex);

                // When the code control is empty, the material is read from the selected row's
                // key. Its MTID gives _mtID, and the cache then gives the code shown in the code
                // control.
                if (string.IsNullOrWhiteSpace(_mtCodeControl.Code))
                {
                    DropDownDataProvider.MTQntUnitDataProvider.DataRow.Key key = (DropDownDataProvider.MTQntUnitDataProvider.DataRow.Key)dataView.KeyMember(mb.SelectedRowIndex);

                    if (key != null)
                    {
                        _mtID = key.MTID;

                        TradeCache.MaterialCacheRow mt = TradeSettings.TradeCacheService.Material.GetItemById(_mtID);

                        if (mt != null)
                        {
                            _mtCode = mt.MTCode;
                            _mtCodeControl.Code = _mtCode;

                            // The coefficient is looked up for the new material and unit, and a
                            // zero coefficient keeps the previous factor.
                            _qntUnit = _qntUnitControl.Code;

                            TradeCache.MaterialCacheRow.QntUnitRow qnt =
                                TradeSettings.TradeCacheService.Material.GetQntUnit(_mtID, _qntUnitControl.Code);

                            if (qnt != null)
                            {
                                if (qnt.Coef != 0)
                                {
                                    _qntUnitCoef = qnt.Coef;
                                }
                            }
                        }
                    }
                }
            }

            // The event is marked cancelled in every case, just as for the material browser.
            e.Cancel = true;
        }

        /// <summary>
        /// Rescales the loaded rows when a valid unit is chosen for a valid material. No new server
        /// query is made; the rows are converted from the old coefficient to the new one.
        /// </summary>
        private void QntUnit_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            // The old coefficient is the factor the rows are currently expressed in. The
            // conversion needs it to return each quantity to the base unit first.
            decimal OldQntUnitCoef = _qntUnitCoef;

            if (!string.IsNullOrWhiteSpace(_qntUnitControl.Code))
            {
                if (_qntUnitControl.DoValidate())
                {
                    if (!string.IsNullOrWhiteSpace(_mtCodeControl.Code))
                    {
                        if (_mtCodeControl.DoValidate())
                        {
                            // The coefficient is looked up through _mtID, so it depends on _mtID
                            // matching the material in the code control.
                            TradeCache.MaterialCacheRow.QntUnitRow qnt =
                                TradeSettings.TradeCacheService.Material.GetQntUnit(_mtID, _qntUnitControl.Code);

                            if (qnt != null)
                            {
                                if (qnt.Coef != 0)
                                {
                                    _qntUnitCoef = qnt.Coef;
                                    // Example: rows loaded with coefficient 1 show Qty 24 and
                                    // Summa 480. Switching to a unit with coefficient 12 gives Qty
                                    // 2 and Cost 240.
                                    ReCalcAllGridsQty(OldQntUnitCoef, _qntUnitCoef);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Resets the unit drop-down to the units of the material in the code control and selects
        /// that material's own unit. An unknown code is reported through the error handler and
        /// leaves the unit controls unchanged.
        /// </summary>
        private void UpdateMaterialData()
        {
            try
            {
                TradeCache.MaterialCacheRow mt = TradeSettings.TradeCacheService.Material.GetItem(_mtCodeControl.Code);

                if (mt == null)
                {
                    throw new ASException(string.Format(TradeResources.MaterialNotExist, _mtCodeControl.Code));
                }
                _qntUnitControl.DataView = new DropDown.MTQntUnits(mt.MTCode, false, false, "", ItemTypesSE.Goods.Value, true);
                _qntUnitControl.Code = mt.Unit;
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
            }
        }

        /// <summary>
        /// With the default argument, clears the material and unit codes. Passing false leaves
        /// everything unchanged.
        /// </summary>
        private void CleanAllField(bool IsCleanItemCodeField = true)
        {
            if (IsCleanItemCodeField)
            {
                _mtCodeControl.Code = "";
                _qntUnitControl.Code = "";
            }
        }

        /// <summary>
        /// Reloads the availability list for the current storage, material and supplier, then
        /// converts it to the chosen unit and rebinds the grid. Errors go to the error handler.
        /// </summary>
        private void LoadGoodCurrentAvail()
        {
            try
            {
                // The list is cleared in place first. If the method returns early or the query
                // throws, the grid, which may still be bound to this same list object, ends up
                // with no rows.
                _mtCurrentAvailByParties.Clear();

                if (_mtID == -1)
                {
                    return;
                }

                CurrentAvailGoodsByPartiesDataProvider.Param p = new CurrentAvailGoodsByPartiesDataProvider.Param
                {
                    Storage = _storage,
                    MTID = _mtID,
                    SupplierID = _supplierID
                };

                // The list object is replaced with the provider's result, and the grid is rebound
                // to it at the end of the method.
                _mtCurrentAvailByParties = new CurrentAvailGoodsByPartiesDataProvider(TradeSettings.CreateTradeClient()).GetRows(p);

                // Conversion runs only when a unit is chosen and has a non-zero coefficient.
                // Otherwise quantities and costs are shown as the provider returned them.
                if (!string.IsNullOrWhiteSpace(_qntUnitControl.Code))
                {
                    TradeCache.MaterialCacheRow.QntUnitRow qnt =
                        TradeSettings.TradeCacheService.Material.GetQntUnit(_mtID, _qntUnitControl.Code);

                    if (qnt != null)
                    {
                        if (qnt.Coef != 0)
                        {
                            // The factor is refreshed on every load so that the old coefficient
                            // used by a later unit change matches the one these rows were divided
                            // by.
                            _qntUnitCoef = qnt.Coef;

                            foreach (var item in _mtCurrentAvailByParties)
                            {
                                // Example: provider Qty 24 with coefficient 12 gives 2.000. Cost
                                // is then Summa divided by that rounded quantity.
                                item.Qty = (item.Qty / _qntUnitCoef).RoundAs(3);

                                // A quantity that rounds to zero, such as 0.0004 → 0.000, gets
                                // cost 0 instead of a division by zero.
                                if (item.Qty == 0)
                                {
                                    item.Cost = 0;
                                }
                                else
                                {
                                    item.Cost = (item.Summa / item.Qty).RoundAs(2);
                                }
                            }
                        }
                    }
                }

                _partiesGrid.ItemsSource = _mtCurrentAvailByParties;
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
            }
        }

        /// <summary>
        /// Reloads purchases for the current storage, material, supplier and period, then converts
        /// quantities to the chosen unit and rebinds the grid.
        /// </summary>
        private void LoadGoodPurchases()
        {
            try
            {
                _mtPurchasesByParties.Clear();

                if (_mtID == -1)
                {
                    return;
                }
                // The query runs only when both dates are set. With either date empty, the cleared
                // list is bound and the grid shows no rows.
                if (_purchasesStartDate.EditValue.HasValue)
                {
                    if (_purchasesEndDate.EditValue.HasValue)
                    {
                        // The period is checked before the query. An exception from the check
                        // reaches the catch below, and the list stays cleared.
                        ValidationService.ValidateWrongPeriod(_purchasesStartDate.EditValue, _purchasesEndDate.EditValue, true);
                        PurchasesByPartiesDataProvider.Param p = new PurchasesByPartiesDataProvider.Param
                        {
                            Storage = _storage,
                            MTID = _mtID,
                            SupplierID = _supplierID,
                            StartDate = _purchasesStartDate.EditValue.Value,
                            EndDate = _purchasesEndDate.EditValue.Value
                        };
                        _mtPurchasesByParties = new PurchasesByPartiesDataProvider(TradeSettings.CreateTradeClient()).GetRows(p);
                    }
                }
                // The conversion and Cost, computed as CostSummWithVAT divided by the rounded
                // Quantity, work like the availability load, including cost 0 when the quantity
                // rounds to zero.
                if (!string.IsNullOrWhiteSpace(_qntUnitControl.Code))
                {
                    TradeCache.MaterialCacheRow.QntUnitRow qnt =
                        TradeSettings.TradeCacheService.Material.GetQntUnit(_mtID, _qntUnitControl.Code);

                    if (qnt != null)
                    {
                        if (qnt.Coef != 0)
                        {
                            _qntUnitCoef = qnt.Coef;

                            foreach (var item in _mtPurchasesByParties)
                            {
                                item.Quantity = (item.Quantity / _qntUnitCoef).RoundAs(3);

                                if (item.Quantity == 0)
                                {
                                    item.Cost = 0;
                                }
                                else
                                {
                                    item.Cost = (item.CostSummWithVAT / item.Quantity).RoundAs(2);
                                }
                            }
                        }
                    }
                }
                _purchasesGrid.ItemsSource = _mtPurchasesByParties;
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
            }
        }

        /// <summary>
        /// Reloads sales for the current storage, material, supplier, buyer and period, then
        /// converts quantities to the chosen unit and rebinds the grid.
        /// </summary>
        private void LoadGoodSales()
        {
            try
            {
                _mtSalesByParties.Clear();

                if (_mtID == -1)
                {
                    return;
                }
                if (_salesStartDate.EditValue.HasValue)
                {
                    if (_salesEndDate.EditValue.HasValue)
                    {
                        // Same period check as for purchases, and the query again runs only when
                        // both sales dates are set.
                        ValidationService.ValidateWrongPeriod(_salesStartDate.EditValue, _salesEndDate.EditValue, true);
                        // Sales is the only query that also takes the buyer, so a buyer change
                        // reloads only this tab.
                        SalesByPartiesDataProvider.Param p = new SalesByPartiesDataProvider.Param
                        {
                            Storage = _storage,
                            MTID = _mtID,
                            SupplierID = _supplierID,
                            StartDate = _salesStartDate.EditValue.Value,
                            EndDate = _salesEndDate.EditValue.Value,
                            BuyerId = _buyerID
                        };
                        _mtSalesByParties = new SalesByPartiesDataProvider(TradeSettings.CreateTradeClient()).GetRows(p);
                    }
                }
                if (!string.IsNullOrWhiteSpace(_qntUnitControl.Code))
                {
                    TradeCache.MaterialCacheRow.QntUnitRow qnt =
                        TradeSettings.TradeCacheService.Material.GetQntUnit(_mtID, _qntUnitControl.Code);

                    if (qnt != null)
                    {
                        if (qnt.Coef != 0)
                        {
                            _qntUnitCoef = qnt.Coef;

                            foreach (var item in _mtSalesByParties)
                            {
                                // Example: Quantity 36 with coefficient 12 gives 3. SaleSumm 900
                                // then gives SalePrice 300, and SaleSummWithVAT gives
                                // SalePriceWithVAT in the same way.
                                item.Quantity = (item.Quantity / _qntUnitCoef).RoundAs(3);

                                if (item.Quantity == 0)
                                {
                                    // A zero quantity after rounding sets both prices to 0 and
                                    // avoids division by zero.
                                    item.SalePrice = 0;
                                    item.SalePriceWithVAT = 0;
                                }
                                else
                                {
                                    item.SalePrice = (item.SaleSumm / item.Quantity).RoundAs(2);
                                    item.SalePriceWithVAT = (item.SaleSummWithVAT / item.Quantity).RoundAs(2);
                                }
                            }
                        }
                    }
                }
                _salesGrid.ItemsSource = _mtSalesByParties;
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
            }
        }

        /// <summary>
        /// Refresh buttons rerun only their own tab's loader with the current field values.
        /// </summary>
        private void RefreshAvail_Click(object sender, RoutedEventArgs e)
        {
            LoadGoodCurrentAvail();
        }

        private void RefreshPurchases_Click(object sender, RoutedEventArgs e)
        {
            LoadGoodPurchases();
        }

        private void RefreshSales_Click(object sender, RoutedEventArgs e)
        {
            LoadGoodSales();
        }

        /// <summary>
        /// A valid storage replaces the storage filter and reloads all three tabs, because every
        /// query takes the storage.
        /// </summary>
        private void Storage_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (_storageControl.DoValidate())
            {
                _storage = _storageControl.Code;

                LoadGoodCurrentAvail();
                LoadGoodPurchases();
                LoadGoodSales();
            }
        }

        /// <summary>
        /// Each date change reloads only the tab that owns the date. A half-empty period reloads to
        /// an empty grid.
        /// </summary>
        private void PurchasesStartDate_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            LoadGoodPurchases();
        }

        private void PurchasesEndDate_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            LoadGoodPurchases();
        }

        private void SalesStartDate_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            LoadGoodSales();
        }

        private void SalesEndDate_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            LoadGoodSales();
        }

        /// <summary>
        /// A valid supplier updates the code and the ID. An empty or unknown code gives ID -1. All
        /// three tabs are reloaded, because each query takes the supplier ID.
        /// </summary>
        private void Supplier_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (_supplier.DoValidate())
            {
                _supplierCode = _supplier.Code;
                TradeCache.PartnerCacheRow p = TradeSettings.TradeCacheService.Partner.GetItem(_supplierCode);
                _supplierID = (p == null) ? -1 : p.Id;

                LoadGoodCurrentAvail();
                LoadGoodPurchases();
                LoadGoodSales();
            }
        }

        /// <summary>
        /// The buyer filters only sales, so only that tab is reloaded. An empty or unknown code
        /// gives ID -1.
        /// </summary>
        private void Buyer_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (_buyer.DoValidate())
            {
                _buyerCode = _buyer.Code;
                TradeCache.PartnerCacheRow p = TradeSettings.TradeCacheService.Partner.GetItem(_buyerCode);
                _buyerID = (p == null) ? -1 : p.Id;

                LoadGoodSales();
            }
        }

        /// <summary>
        /// Converts rows in all three lists from one unit to another through the base unit:
        /// multiplying by the old coefficient gives the base quantity, and dividing by the new one
        /// gives the new unit. Prices are then recomputed from the sums, and each grid is rebound
        /// and refreshed.
        /// </summary>
        private void ReCalcAllGridsQty(decimal OldQntunitCoef, decimal NewQntUnitCoef)
        {
            foreach (var item in _mtCurrentAvailByParties)
            {
                // Example: Qty 2 in a unit with coefficient 12, switched to coefficient 6, becomes
                // 2 × 12 / 6 = 4. Rounding to three places applies at each step, so 1 at
                // coefficient 3 becomes 0.333 and converting back gives 0.999.
                item.Qty = (item.Qty * OldQntunitCoef / NewQntUnitCoef).RoundAs(3);

                if (item.Qty == 0)
                {
                    item.Cost = 0;
                }
                else
                {
                    item.Cost = (item.Summa / item.Qty).RoundAs(2);
                }
            }

            // The rows are changed in place, so the grid is rebound and RefreshData is called to
            // redraw the new values.
            _partiesGrid.ItemsSource = _mtCurrentAvailByParties;
            _partiesGrid.Grid.RefreshData();

            foreach (var item in _mtPurchasesByParties)
            {
                // Purchases use the same conversion, with Cost recomputed as CostSummWithVAT
                // divided by Quantity, or 0 when the quantity rounds to zero.
                item.Quantity = (item.Quantity * OldQntunitCoef / NewQntUnitCoef).RoundAs(3);

                if (item.Quantity == 0)
                {
                    item.Cost = 0;
                }
                else
                {                    
                    item.Cost = (item.CostSummWithVAT / item.Quantity).RoundAs(2);
                }
            }

            _purchasesGrid.ItemsSource = _mtPurchasesByParties;
            _purchasesGrid.Grid.RefreshData();

            foreach (var item in _mtSalesByParties)
            {
                // Sales recompute both the net and the with-VAT price from their sums, and both
                // are set to 0 when the quantity rounds to zero.
                item.Quantity = (item.Quantity * OldQntunitCoef / NewQntUnitCoef).RoundAs(3);

                if (item.Quantity == 0)
                {
                    item.SalePrice = 0;
                    item.SalePriceWithVAT = 0;
                }
                else
                {
                    item.SalePrice = (item.SaleSumm / item.Quantity).RoundAs(2);
                    item.SalePriceWithVAT = (item.SaleSummWithVAT / item.Quantity).RoundAs(2);
                }
            }

            _salesGrid.ItemsSource = _mtSalesByParties;
            _salesGrid.Grid.RefreshData();
        }
    }

}
