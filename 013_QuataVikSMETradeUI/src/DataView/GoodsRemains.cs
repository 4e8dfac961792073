/*
 * Builds a stock-remains report view for goods as of one date, with a parameters dialog, column
 * and grouping setup, and context-menu actions on the selected rows. The view keeps every setting
 * as a named entry in the base Parameters collection and reads it through typed properties. The
 * nested dialog reads those values into its controls, and ApplyParams writes them back.
 * ApplyParametersToDataProvider then copies the query-relevant values into the provider, and
 * BeforeLoadData uses the same values to pick visible columns, sorting and subtotal grouping.
 * Context functions read the focused or selected rows and open T-account, price, label, export,
 * min/max and document windows, or create purchase orders.
 */
namespace QuataVik.SME.Trade.UI.DataView {
    using QuataVik.SME.Client.Data;
    using QuataVik.SME.Common;
    using QuataVik.SME.Common.Extensions;
    using QuataVik.SME.Common.Models;
    using QuataVik.SME.Common.Models.Directories;
    using QuataVik.SME.Common.Models.Documents;
    using QuataVik.SME.Common.SmartEnums;
    using QuataVik.SME.Core.UI;
    using QuataVik.SME.Core.UI.Controls;
    using QuataVik.SME.Core.UI.Converters;
    using QuataVik.SME.Core.UI.DataViews;
    using QuataVik.SME.Core.UI.Documents;
    using QuataVik.SME.Core.UI.DropDowns;
    using QuataVik.SME.Core.UI.Enums;
    using QuataVik.SME.Core.UI.Report;
    using QuataVik.SME.Core.UI.Services;
    using QuataVik.SME.Trade.Client;
    using QuataVik.SME.Trade.Client.Data.Directories;
    using QuataVik.SME.Trade.Client.Data.Reports;
    using QuataVik.SME.Trade.Common;
    using QuataVik.SME.Trade.Common.Models;
    using QuataVik.SME.Trade.Common.Models.Caches;
    using QuataVik.SME.Trade.Common.Models.Directories;
    using QuataVik.SME.Trade.Common.Models.Documents;
    using static QuataVik.SME.Trade.Common.Models.PrintableElements.Label;
    using QuataVik.SME.Trade.Common.Parameters;
    using QuataVik.SME.Trade.Common.SmartEnums;
    using QuataVik.SME.Trade.UI.Cache;
    using QuataVik.SME.Trade.UI.CustomUIElements;
    using QuataVik.SME.Trade.UI.DropDown;
    using QuataVik.SME.Trade.UI.Helpers;
    using QuataVik.SME.Trade.UI.OtherWindows;
    using QuataVik.SME.Trade.UI.ReportViewers.Goods;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text.Json;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Media;
    using DevExpress.Xpf.Core;
    using DevExpress.Xpf.Editors;
    using DevExpress.Xpf.LayoutControl;
    using Ardalis.SmartEnum;
    using Resources = global::QuataVik.SME.Trade.Common.Resources;
    using ImageItemTypeSE = global::QuataVik.SME.Trade.Common.SmartEnums.ImageItemTypeSE;
    using DocumentTypeSE = global::QuataVik.SME.Trade.Common.SmartEnums.DocumentTypeSE;
    using DirectoryTypeSE = global::QuataVik.SME.Trade.Common.SmartEnums.DirectoryTypeSE;
    using DataProviderTypeSE = global::QuataVik.SME.Trade.Common.SmartEnums.DataProviderTypeSE;
    using CommonResources = global::QuataVik.SME.Common.Resources;
    using TradeResources = global::QuataVik.SME.Trade.Common.Resources;

#nullable enable
    /// <summary>
    /// Report view over GoodsRemainsDataProvider rows. The constructor registers each parameter
    /// with its default before anything reads it, because every typed property indexes Parameters
    /// by name and casts the stored value. ShowAsTransactionPanel switches the view into a reduced
    /// mode. In that mode the date, group and goods controls are never built, and the code, caption
    /// and image columns are hidden. ShowByDifferentParties and DetailByStorage change the shape of
    /// the rows. With either one set, a good can appear on several rows, so several context
    /// functions offer different actions depending on these two flags.
    /// </summary>
    [DataView((Int16)10049)]
    public class GoodsRemains : TradeDataView<GoodsRemainsDataProvider.DataRow, GoodsRemainsDataProvider.Param> {
        /// <summary>
        /// Parameters dialog for the view. It builds one control per parameter and links some check
        /// boxes through change handlers so that conflicting options cannot both be on. ApplyParams
        /// then copies the control values into the owning view.
        /// </summary>
        private class DataViewDialog : TradeDataViewParametersDialogWindow {
            private readonly GoodsRemains _dataView;

            /// <summary>
            /// The date, group and goods controls are assigned only when the view is not shown as a
            /// transaction panel, so they stay null in that mode. DialogValidation and ApplyParams
            /// read them only under the same condition.
            /// </summary>
            private readonly DateEditControl _remDate;
            private readonly MultiSelectDropDownControl _storage;
            private readonly DropDownControl _mtGroup;
            private readonly MultiSelectDropDownControl _mtCode;

            private readonly CheckEditExt _showByAditionalQntUnits;
            private readonly CheckEditExt _showSumms;
            private readonly CheckEditExt _showSummsWithVAT;
            private readonly CheckEditExt _showCurrSumms;
            private readonly CheckEditExt _showByDifferentParties;
            private readonly CheckEditExt _detailByStorage;
            private readonly DropDownControl _minQtys;
            private readonly MultiSelectDropDownControl _priceListTypes;
            private readonly CheckEditExt _showLinks;
            private readonly DropDownControl _subTotalType;
            /// <summary>
            /// This filter instance is given to the MTCode drop-down and is also updated by
            /// GoodsGroup_EditValueChanged, so changing the group changes the filter the goods list
            /// uses.
            /// </summary>
            private readonly GoodsFilter _goods;

            /// <summary>
            /// Fills the controls from stored values and applies them to the view without showing
            /// the dialog. The view's own LoadParams builds the dialog for this purpose.
            /// </summary>
            public void LoadParams() {
                base.LoadValues();
                ApplyParams(false, true);
            }

            /// <summary>
            /// useParamValues chooses whether each control starts from the view's current parameter
            /// values or from defaults, which are the current date, empty codes and unchecked
            /// boxes. isRefreshMode hides the column-selection tab and, unless the view is in panel
            /// mode, the store-values button.
            /// </summary>
            public DataViewDialog(GoodsRemains dataView, Boolean useParamValues, Boolean isRefreshMode) : base(dataView, null) {
                _dataView = dataView;
                _goods = new GoodsFilter(true, ItemTypesSE.Goods.Value, "", true, "", true);

                Caption = TradeResources.MatRepAvail;
                var showForReval = _dataView.ShowForReval;

                var loadingIndication = _dataView.ShowAsTransactionPanel;
                // The dialog name is the view name plus optional suffixes. A view with
                // ShowForReval set and panel mode off gets the name of the view followed by
                // "Reval". In panel mode "Panel" is added as well, so the three modes get distinct
                // dialog names.
                Name = $"{_dataView.Name}{(showForReval ? "Reval" : "")}{(loadingIndication ? "Panel" : "")}";

                // This parameter controls all three cost check boxes below. It is passed as their
                // third argument, and when it is off the boxes are also made read-only.
                var showGoodsCostInReportsAndDocs = QuataVik.SME.Trade.Common.Parameters.ParametersExtensions.ShowGoodsCostInReportsAndDocs(Settings.ParametersService);

                var mainGroup1 = base.AddHorizontalLayoutGroup(null, LayoutGroupView.Group, "", 4);

                // The store-values button is added on a first open, or whenever the view is in
                // panel mode.
                if (!isRefreshMode || loadingIndication) {
                    base.AddStoreValuesButton(mainGroup1);
                }

                // Panel mode has no date control. ApplyParams then leaves RemDate unchanged.
                if (!loadingIndication) {
                    _remDate = base.AddDateControl(mainGroup1, "RemDate", CommonResources.DateWord, false, true, true, "", false, "");
                    // When defaults are used, the date starts at the hosting environment's current
                    // date, which is also the date the constructor registers as the parameter
                    // default.
                    _remDate.EditValue = useParamValues ? dataView.RemDate : Settings.HostingEnvironment.CurrentDate;
                    base.AddSpecialDateButton(mainGroup1, _remDate, null);
                }

                var DXTabControl1 = base.AddTabControl(null);

                var tab1 = base.AddTabedGroup(DXTabControl1, CommonResources.General);

                _storage = base.AddMultiSelectDropDownControl(tab1, "Storage", CommonResources.Storage, new Storages(null, true), false, true, "", false, "");
                _storage.SelectedString = useParamValues ? dataView.Storage : string.Empty;

                if (!loadingIndication) {
                    // Subscribing before setting Code means the initial group value also reaches
                    // the shared goods filter through the handler.
                    _mtGroup = base.AddDropDownControl(tab1, "MTGroup", CommonResources.Group, new GoodsGroups(true, false), false, false, true, true, -1, "", LayoutItemLabelPosition.Left, false, "");
                    _mtGroup.EditValueChanged += GoodsGroup_EditValueChanged;
                    _mtGroup.Code = useParamValues ? dataView.MTGroup : string.Empty;

                    _mtCode = base.AddMultiSelectDropDownControl(tab1, "MTCode", TradeResources.MaterialValue, _goods, false, !useParamValues, "", false, "");
                    _mtCode.SelectedString = useParamValues ? dataView.MTCode : string.Empty;
                }

                base.AddLine(tab1);

                // ShowForReval turns off the third argument for the additional-units, parties,
                // storage-detail, min-quantity and price-list controls.
                _showByAditionalQntUnits = base.AddBooleanControl(tab1, "ShowByAditionalQntUnits", TradeResources.ShowALTQUNIT, !showForReval, false, "", false, "");
                _showByAditionalQntUnits.EditValue = useParamValues ? dataView.ShowByAditionalQntUnits : false;

                _showSumms = base.AddBooleanControl(tab1, "ShowSumms", TradeResources.ShowNCCSumma, showGoodsCostInReportsAndDocs, false, "", false, "");
                // The stored value is kept even when the cost parameter is off. In that case the
                // box is read-only, so it can show a stored true that the user cannot clear.
                _showSumms.EditValue = useParamValues && dataView.ShowSumms;
                _showSumms.IsReadOnly = !showGoodsCostInReportsAndDocs;

                _showSummsWithVAT = base.AddBooleanControl(tab1, "ShowSummsWithVAT", TradeResources.ShowNCCSummaWithVAT, showGoodsCostInReportsAndDocs, false, "", false, "");
                _showSummsWithVAT.EditValue = useParamValues && dataView.ShowSummsWithVAT;
                _showSummsWithVAT.IsReadOnly = !showGoodsCostInReportsAndDocs;

                // The caption includes the goods currency code that the view read once in its
                // constructor. It uses the same format string as the ShowCurrSumms parameter
                // caption.
                _showCurrSumms = base.AddBooleanControl(tab1, "ShowCurrSumms", string.Format(TradeResources.ShowCurrSumma, dataView._goodsCurr), showGoodsCostInReportsAndDocs, false, "", false, "");
                _showCurrSumms.EditValue = useParamValues && dataView.ShowCurrSumms;
                _showCurrSumms.IsReadOnly = !showGoodsCostInReportsAndDocs;

                _showByDifferentParties = base.AddBooleanControl(tab1, "ShowByDifferentParties", CommonResources.ByDiffParties, !showForReval, false, "", false, "");
                _showByDifferentParties.EditValue = useParamValues && dataView.ShowByDifferentParties;
                // The handlers on parties, storage detail, min quantities and subtotal type
                // together keep these rules: parties on forces storage detail on and clears min
                // quantities; storage detail off forces parties off; a chosen min-quantity mode
                // forces parties off; subtotal type "1" forces storage detail on and locks it.
                _showByDifferentParties.EditValueChanged += ShowByDifferentParties_EditValueChanged;

                base.AddLine(tab1);

                _detailByStorage = base.AddBooleanControl(tab1, "DetailByStorage", TradeResources.DetailByStorage, !showForReval, false, "", false, "");
                _detailByStorage.EditValue = useParamValues && dataView.DetailByStorage;
                _detailByStorage.EditValueChanged += DetailByStorage_EditValueChanged;

                _minQtys = base.AddDropDownControl(tab1, "MinQtys", CommonResources.MinQtys, new SmartEnum(typeof(AvailabilityMinQtysSE)), false, false, !showForReval, true, -1, "", LayoutItemLabelPosition.Left, false, "");
                // An empty code means no min-quantity mode. BeforeLoadData shows the min/max
                // columns only for a non-empty value.
                _minQtys.Code = useParamValues ? dataView.MinQtys : "";
                _minQtys.EditValueChanged += ShowMinQtys_EditValueChanged;

                base.AddLine(tab1);

                _priceListTypes = base.AddMultiSelectDropDownControl(tab1, "PriceListTypes", TradeResources.ShowPricesByPT, new DropDown.PriceTypes(""), false, !showForReval, "", false, "");
                _priceListTypes.SelectedString = useParamValues ? dataView.PriceListTypes : string.Empty;

                base.AddLine(tab1);
                _showLinks = base.AddBooleanControl(tab1, "ShowLinks", TradeResources.ActivateLinksForCodeColumn, true, false, "", false, "");
                _showLinks.EditValue = useParamValues && dataView.ShowLinks;

                _subTotalType = base.AddDropDownControl(tab1, "SubTotalType", CommonResources.ShowSubTotals, new SmartEnum(typeof(SubTotalTypesSE)), false, false, true, true, -1, "", LayoutItemLabelPosition.Left, false, "");
                // An empty code means no subtotals. The codes "1", "2" and "3" pick the grouping
                // column in BeforeLoadData.
                _subTotalType.Code = useParamValues ? dataView.SubTotalType : "";
                _subTotalType.EditValueChanged += SubTotalType_EditValueChanged;

                if (!isRefreshMode) {
                     base.AddColumnsSelectionTab(DXTabControl1, tab1, null);
                }
            }

            /// <summary>
            /// ReferenceEquals compares the two values as object references. Two distinct string
            /// instances with the same text therefore still count as a change and are passed on.
            /// The new group code, which may be null, becomes the filter group for the goods
            /// drop-down.
            /// </summary>
            private void GoodsGroup_EditValueChanged(object sender, EditValueChangedEventArgs e) {
                if (!ReferenceEquals(e.OldValue, e.NewValue)) {
                    _goods.Group = (string?)e.NewValue;
                }
            }

            /// <summary>
            /// A null IsChecked (indeterminate state) is ignored. Turning parties on sets storage
            /// detail to true, and that handler reacts only to unchecking, so the chain stops
            /// there. Clearing the min-quantity code triggers ShowMinQtys_EditValueChanged, which
            /// acts only on a non-empty code, so no handler loops back here.
            /// </summary>
            private void ShowByDifferentParties_EditValueChanged(object? sender, EditValueChangedEventArgs e) {
                if (_showByDifferentParties.IsChecked.HasValue) {
                    if (_showByDifferentParties.IsChecked.Value) {
                        _detailByStorage.IsChecked = true;
                        _minQtys.Code = "";
                    }
                }
            }

            /// <summary>
            /// Only unchecking has an effect. Setting parties to false triggers its handler, which
            /// acts only on true, so the two handlers cannot bounce the values back and forth.
            /// </summary>
            private void DetailByStorage_EditValueChanged(object? sender, EditValueChangedEventArgs e) {
                if (_detailByStorage.IsChecked.HasValue) {
                    if (!_detailByStorage.IsChecked.Value) {
                        _showByDifferentParties.IsChecked = false;
                    }
                }
            }

            /// <summary>
            /// Subtotal code "1" groups rows by the Storage column in BeforeLoadData, so storage
            /// detail is forced on and made read-only. Every other code, including an empty or
            /// invalid one, unlocks the box but leaves its current value.
            /// </summary>
            private void SubTotalType_EditValueChanged(object? sender, EditValueChangedEventArgs e) {
                if (!string.IsNullOrWhiteSpace(_subTotalType.Code) && _subTotalType.DoValidate() && _subTotalType.Code == "1") {
                    _detailByStorage.IsChecked = true;
                    _detailByStorage.IsReadOnly = true;
                } else {
                    _detailByStorage.IsReadOnly = false;
                }
            }

            /// <summary>
            /// Any non-empty, valid min-quantity mode unchecks parties. Exceptions raised by
            /// validation or by the chained handlers go to the global error handler instead of
            /// escaping the event.
            /// </summary>
            private void ShowMinQtys_EditValueChanged(object? sender, EditValueChangedEventArgs e) {
                try {
                    if (!string.IsNullOrWhiteSpace(_minQtys.Code) && _minQtys.DoValidate()) {
                        _showByDifferentParties.IsChecked = false;
                    }
                } catch (Exception ex) {
                    Settings.ErrorHandler(ex);
                }
            }

            /// <summary>
            /// The base checks run first. Outside panel mode the date is then checked with
            /// CheckPeriodForActualness, which needs the date control to hold a value. Any
            /// exception marks the dialog invalid so the parameters are not applied.
            /// </summary>
            protected override void DialogValidation(DialogWindowValidationArgs args) {
                try {
                    base.DialogValidation(args);
                    if (!_dataView.ShowAsTransactionPanel) {
                        args.isValid = CheckPeriodForActualness(_remDate.EditValue!.Value);
                    }
                } catch (Exception ex) {
                    Settings.ErrorHandler(ex);
                    args.isValid = false;
                }
            }

            /// <summary>
            /// Both arguments are ignored, and every control value is copied into the view.
            /// IsChecked!.Value throws InvalidOperationException if a check box is in the
            /// indeterminate state, so every box must hold true or false here. The date, group and
            /// goods fields are written only outside panel mode, where their controls exist.
            /// </summary>
            public override void ApplyParams(bool useParamValues, bool isRefreshMode) {

                if (!_dataView.ShowAsTransactionPanel) {
                    _dataView.RemDate = _remDate.EditValue!.Value;
                    _dataView.MTGroup = _mtGroup.Code;
                    _dataView.MTCode = _mtCode.SelectedString;
                }
                _dataView.Storage = _storage.SelectedString;
                _dataView.ShowByAditionalQntUnits = _showByAditionalQntUnits.IsChecked!.Value;
                _dataView.ShowSumms = _showSumms.IsChecked!.Value;
                _dataView.ShowSummsWithVAT = _showSummsWithVAT.IsChecked!.Value;
                _dataView.ShowCurrSumms = _showCurrSumms.IsChecked!.Value;
                _dataView.ShowByDifferentParties = _showByDifferentParties.IsChecked!.Value;
                _dataView.DetailByStorage = _detailByStorage.IsChecked!.Value;
                _dataView.MinQtys = _minQtys.Code;
                _dataView.PriceListTypes = _priceListTypes.SelectedString;
                _dataView.ShowLinks = _showLinks.IsChecked!.Value;
                _dataView.SubTotalType = _subTotalType.Code;
            }

        }

        /// <summary>
        /// Holds the PT_ and PS_ column names for the price types currently selected.
        /// BeforeLoadData rebuilds it before each load.
        /// </summary>
        private List<string> _dynamicColumns = [];
        /// <summary>
        /// Goods currency code, read from parameters once per view instance. It is shown in both
        /// captions of the currency-sums option.
        /// </summary>
        private readonly string _goodsCurr;

        /// <summary>
        /// Order matters here. The data provider must exist before FillColumnsFromDataProvider
        /// builds the columns, and _goodsCurr must be read before the ShowCurrSumms caption is
        /// formatted. Every AddParameter call must come before any typed property getter runs,
        /// since those getters index Parameters by name.
        /// </summary>
        public GoodsRemains() {
            base.DataProvider = new GoodsRemainsDataProvider(TradeSettings.CreateTradeClient());
            _goodsCurr = QuataVik.SME.Trade.Common.Parameters.ParametersExtensions.MTCurr(Settings.ParametersService);

            // The date parameter defaults to the hosting environment's current date and uses the
            // "dd/MM/yy" display format.
            AddParameter("RemDate", CommonResources.DateWord, Settings.HostingEnvironment.CurrentDate, "dd/MM/yy");
            AddParameter("Storage", CommonResources.Storage, string.Empty);
            AddParameter("MTGroup", CommonResources.Group, string.Empty);
            AddParameter("MTCode", Resources.MaterialValue, string.Empty);

            AddParameter("ShowByAditionalQntUnits", Resources.ShowALTQUNIT, false);
            AddParameter("ShowSumms", Resources.ShowNCCSumma, false);
            AddParameter("ShowSummsWithVAT", Resources.ShowNCCSummaWithVAT, false);
            AddParameter("ShowCurrSumms", string.Format(Resources.ShowCurrSumma, _goodsCurr), false);
            AddParameter("ShowByDifferentParties", CommonResources.ByDiffParties, false);
            AddParameter("DetailByStorage", Resources.DetailByStorage, false);

            AddParameter("MinQtys", CommonResources.MinQtys, string.Empty);
            AddParameter("PriceListTypes", Resources.ShowPricesByPT, string.Empty);

            // Links on the code column are on by default, unlike the other check-box parameters.
            AddParameter("ShowLinks", Resources.ActivateLinksForCodeColumn, true);
            AddParameter("SubTotalType", CommonResources.ShowSubTotals, string.Empty);
            // ShowForReval has no control in the dialog. It is set on the view itself and changes
            // the dialog's name and the third argument of several controls.
            AddParameter("ShowForReval", "", false);

            FillColumnsFromDataProvider();
            // The ImageExists flag is shown through a converter that displays it as an image
            // indicator instead of a raw boolean.
            Columns["ImageExists"].Converter = new BooleanToImageExists();

            // The column chooser offers the provider's own columns plus material and producer
            // columns taken from the caches. SetCacheRow attaches the matching cache rows to each
            // data row.
            PotentiallyColumns = new List<ViewColumn>();
            PotentiallyColumns.AddRange(Columns.ViewList);
            PotentiallyColumns.AddRange(MaterialCache.GetDataViewColumns(Resources.MaterialValue, "", "", false, false, false, true, true, false));
            PotentiallyColumns.AddRange(ProducerCache.GetDataViewColumns(CommonResources.Producer, "", ""));
        }

        /// <summary>
        /// Columns whose names start with PT_ or PS_ are per-price-type columns. Only the PS_ ones
        /// get a footer sum. For a price type code R, PT_R is flagged system without a footer sum
        /// and PS_R is flagged system with one. The fixed columns below are also flagged IsSystem,
        /// and BeforeLoadData turns their visibility on or off from the parameters.
        /// </summary>
        protected override void SetColumnsProperties() {
            base.SetColumnsProperties();
            foreach (var c in Columns.ViewList) {
                if (c.Name.Substring(0, 3) == "PT_" || c.Name.Substring(0, 3) == "PS_") {
                    Columns[c.Name].IsSystem = true;
                    Columns[c.Name].FooterSum = c.Name.Substring(0, 3) == "PS_";
                }
            }
            Columns["UnitCode"].IsSystem = true;

            Columns["Storage"].IsSystem = true;
            Columns["StorageCaption"].IsSystem = true;

            Columns["MinQty"].IsSystem = true;
            Columns["DiffQty"].IsSystem = true;
            Columns["MaxQty"].IsSystem = true;
            Columns["OrderQty"].IsSystem = true;
            Columns["OrderComment"].IsSystem = true;

            Columns["Cost"].IsSystem = true;
            Columns["CostSumm"].IsSystem = true;
            Columns["CostWithVAT"].IsSystem = true;
            Columns["CostSummWithVAT"].IsSystem = true;
            Columns["CurrCost"].IsSystem = true;
            Columns["CurrCostSumm"].IsSystem = true;


            // GroupCodeCaption is flagged here and always hidden in BeforeLoadData, yet it is
            // still the grouping column for subtotal type "2".
            Columns["GroupCodeCaption"].IsSystem = true;

            Columns["IncomeDate"].IsSystem = true;
            Columns["PartyPartCaption"].IsSystem = true;
            Columns["PartyPartTaxCode"].IsSystem = true;
            Columns["PartyContractCaption"].IsSystem = true;
            Columns["PartyDocType"].IsSystem = true;
            Columns["PartyDocNum"].IsSystem = true;
            Columns["PartyDocUsableDate"].IsSystem = true;
            Columns["PartyDocCountry"].IsSystem = true;
            Columns["PartyDocProducer"].IsSystem = true;
            Columns["PartyDocPropertyType1"].IsSystem = true;
            Columns["PartyDocPropertyValue1"].IsSystem = true;
            Columns["PartyDocPropertyType2"].IsSystem = true;
            Columns["PartyDocPropertyValue2"].IsSystem = true;
        }

        public override string HelpId {
            get {
                return "Purchases_Reports_Remains";
            }
        }

        public override Boolean DialogSupported {
            get {
                return true;
            }
        }

        /// <summary>
        /// The title switches to the by-parties text when parties are shown, and the remains date
        /// is appended after " - ", formatted by FormatDDMMYY.
        /// </summary>
        public override String Caption {
            get {
                return (ShowByDifferentParties ? Resources.MatRepAvailByParties : Resources.MatRepAvail) + " - " + RemDate.FormatDDMMYY();
            }
        }

        /// <summary>
        /// Barcode row search is enabled, and MTCodeColumnName tells the base which column holds
        /// the goods code to match.
        /// </summary>
        protected override Boolean AllowFindRowByMTBarcode {
            get {
                return true;
            }
        }

        protected override string MTCodeColumnName {
            get {
                return "MTCode";
            }
        }

        public override LoadIndication LoadingIndication {
            get {
                var loadingIndication = ShowAsTransactionPanel ? LoadIndication.None : LoadIndication.None;
                return loadingIndication;
            }
        }

        /// <summary>
        /// Assigned only in the constructor.
        /// </summary>
        public override List<ViewColumn> PotentiallyColumns { get; }

        /// <summary>
        /// Before building the dialog, the server is asked whether the user can access any storage.
        /// If none is available, a warning naming the user is shown and null is returned, so
        /// callers get no dialog in that case.
        /// </summary>
        public override DataViewParametersDialogWindow? CreateDialog(Boolean useParamValues, Boolean isRefreshMode) {
            var client = TradeSettings.CreateTradeClient();
            if (!client.CommonServices.ExistsAvailableStorage()) {
                QuataVik.SME.Core.UI.MessageBox.Show(string.Format(CommonResources.AccessToStoragesDenied, Settings.LoginService.UserName), Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Warning);
                return null;
            }
            var dialogWindow = new DataViewDialog(this, useParamValues, isRefreshMode);
            return dialogWindow;
        }

        /// <summary>
        /// Builds the dialog in refresh mode from defaults, then lets it load the stored values and
        /// apply them to this view.
        /// </summary>
        public void LoadParams() {
            var dialogWindow = (DataViewDialog)CreateDialog(false, true)!;
            dialogWindow.LoadParams();
        }

        /// <summary>
        /// Bulk editing of selected rows is allowed only when the user may edit the goods
        /// directory. The edits go to goods directory entries, not to report rows.
        /// </summary>
        public override bool AllowEditSelected {
            get {
                return Settings.UserAccessService.GetDirectoryPermission(DirectoryTypeSE.Goods.Value).AllowEdit;
            }
        }

        /// <summary>
        /// Runs before each data load and sets up the grid from the current parameters. The price
        /// columns come first: selected price types A and B give the list PT_A, PS_A, PT_B, PS_B,
        /// and every other PT_ or PS_ column is hidden. Grouping is removed and then applied again
        /// from SubTotalType at the end, so an earlier subtotal choice does not remain once it is
        /// cleared.
        /// </summary>
        public override void BeforeLoadData(DataViewPanel dvp) {
            base.BeforeLoadData(dvp);

            _dynamicColumns = PriceListTypes.SplitSelected().SelectMany(priceType => new[] { $"PT_{priceType}", $"PS_{priceType}" }).ToList();

            foreach (var c in Columns.ViewList) {
                if (c.Name.Substring(0, 3) == "PT_" || c.Name.Substring(0, 3) == "PS_") {
                    dvp.Set_ColumnVisible(c.Name, _dynamicColumns.Contains(c.Name));
                }
            }

            dvp.RemoveGrouping();

            // Each pair of cost columns follows its own option, so cost without VAT, cost with VAT
            // and currency cost can be shown separately.
            dvp.Set_ColumnVisible("Cost", ShowSumms);
            dvp.Set_ColumnVisible("CostSumm", ShowSumms);
            dvp.Set_ColumnVisible("CostWithVAT", ShowSummsWithVAT);
            dvp.Set_ColumnVisible("CostSummWithVAT", ShowSummsWithVAT);
            dvp.Set_ColumnVisible("CurrCost", ShowCurrSumms);
            dvp.Set_ColumnVisible("CurrCostSumm", ShowCurrSumms);

            // The storage columns appear only when rows are split by storage. Otherwise a row has
            // no single storage to show.
            dvp.Set_ColumnVisible("Storage", DetailByStorage);
            dvp.Set_ColumnVisible("StorageCaption", DetailByStorage);

            // In panel mode the code, caption and image columns are hidden.
            dvp.Set_ColumnVisible("MTCode", !ShowAsTransactionPanel);
            dvp.Set_ColumnVisible("Caption", !ShowAsTransactionPanel);
            dvp.Set_ColumnVisible("Image", !ShowAsTransactionPanel);
            dvp.Set_ColumnVisible("ImageExists", !ShowAsTransactionPanel);
            // The in-transit quantity is shown only when moves with confirmation are enabled in
            // the parameters.
            dvp.Set_ColumnVisible("QuantityInTransit", ParametersExtensions.MTMoveWithConfirmation(Settings.ParametersService));
            // Each party column needs the parties option and its own display parameter. The
            // tax-code column also requires both ShowPartnerTaxCode and ShowPartyCONTRACT.
            dvp.Set_ColumnVisible("IncomeDate", ShowByDifferentParties && QuataVik.SME.Trade.Common.Parameters.ParametersExtensions.ShowPartyIncomeDate(Settings.ParametersService));
            dvp.Set_ColumnVisible("PartyPartCaption", ShowByDifferentParties && QuataVik.SME.Trade.Common.Parameters.ParametersExtensions.ShowPartySUPPLIER(Settings.ParametersService));
            dvp.Set_ColumnVisible("PartyContractCaption", ShowByDifferentParties && QuataVik.SME.Trade.Common.Parameters.ParametersExtensions.ShowPartyCONTRACT(Settings.ParametersService));
            dvp.Set_ColumnVisible("PartyPartTaxCode", QuataVik.SME.Trade.Common.Parameters.ParametersExtensions.ShowPartnerTaxCode(Settings.ParametersService) && ShowByDifferentParties && QuataVik.SME.Trade.Common.Parameters.ParametersExtensions.ShowPartyCONTRACT(Settings.ParametersService));
            dvp.Set_ColumnVisible("PartyDocType", ShowByDifferentParties && QuataVik.SME.Trade.Common.Parameters.ParametersExtensions.ShowPartyDocType(Settings.ParametersService));
            dvp.Set_ColumnVisible("PartyDocNum", ShowByDifferentParties && QuataVik.SME.Trade.Common.Parameters.ParametersExtensions.ShowPartyDocNum(Settings.ParametersService));
            dvp.Set_ColumnVisible("PartyDocUsableDate", ShowByDifferentParties && QuataVik.SME.Trade.Common.Parameters.ParametersExtensions.ShowPartyUSEABLEDATE(Settings.ParametersService));
            dvp.Set_ColumnVisible("PartyDocCountry", ShowByDifferentParties && QuataVik.SME.Trade.Common.Parameters.ParametersExtensions.ShowPartyCountry(Settings.ParametersService));
            dvp.Set_ColumnVisible("PartyDocProducer", ShowByDifferentParties && QuataVik.SME.Trade.Common.Parameters.ParametersExtensions.ShowPartyProducer(Settings.ParametersService));
            dvp.Set_ColumnVisible("PartyDocPropertyType1", ShowByDifferentParties && QuataVik.SME.Trade.Common.Parameters.ParametersExtensions.ShowPartyProperty1(Settings.ParametersService));
            dvp.Set_ColumnVisible("PartyDocPropertyValue1", ShowByDifferentParties && QuataVik.SME.Trade.Common.Parameters.ParametersExtensions.ShowPartyProperty1(Settings.ParametersService));
            dvp.Set_ColumnVisible("PartyDocPropertyType2", ShowByDifferentParties && QuataVik.SME.Trade.Common.Parameters.ParametersExtensions.ShowPartyProperty2(Settings.ParametersService));
            dvp.Set_ColumnVisible("PartyDocPropertyValue2", ShowByDifferentParties && QuataVik.SME.Trade.Common.Parameters.ParametersExtensions.ShowPartyProperty2(Settings.ParametersService));
            dvp.Set_ColumnVisible("GroupCodeCaption", false);

            // The five min/max columns appear together whenever any min-quantity mode is chosen.
            dvp.Set_ColumnVisible("MinQty", !string.IsNullOrWhiteSpace(MinQtys));
            dvp.Set_ColumnVisible("MaxQty", !string.IsNullOrWhiteSpace(MinQtys));
            dvp.Set_ColumnVisible("OrderQty", !string.IsNullOrWhiteSpace(MinQtys));
            dvp.Set_ColumnVisible("OrderComment", !string.IsNullOrWhiteSpace(MinQtys));
            dvp.Set_ColumnVisible("DiffQty", !string.IsNullOrWhiteSpace(MinQtys));

            // The default sort by code and then storage is applied only when the user has not
            // already sorted, so a user sort survives reloads.
            if (!dvp.IsSorted) {
                dvp.Set_ColumnSortOrder("MTCode", DevExpress.Data.ColumnSortOrder.Ascending);
                dvp.Set_ColumnSortOrder("Storage", DevExpress.Data.ColumnSortOrder.Ascending);
            }

            // When a subtotal type is set, group sums are added for the quantity and the three
            // cost totals. Then "1" groups by Storage, "2" by GroupCodeCaption and "3" by MTCode.
            // Any other non-empty code adds the sums but no grouping.
            if (!string.IsNullOrWhiteSpace(SubTotalType)) {
                dvp.Set_ColumnGroupSummary("Quantity", DevExpress.Data.SummaryItemType.Sum);
                dvp.Set_ColumnGroupSummary("CostSumm", DevExpress.Data.SummaryItemType.Sum);
                dvp.Set_ColumnGroupSummary("CostSummWithVAT", DevExpress.Data.SummaryItemType.Sum);
                dvp.Set_ColumnGroupSummary("CurrCostSumm", DevExpress.Data.SummaryItemType.Sum);

                switch (SubTotalType) {
                    case "1":
                        dvp.GroupByColumns("Storage");
                        break;
                    case "2":
                        dvp.GroupByColumns("GroupCodeCaption");
                        break;

                    case "3":
                        dvp.GroupByColumns("MTCode");
                        break;
                }
            }

            // Turns the MTCode and Caption columns into links to the goods directory. ShowLinks
            // decides whether the links are active.
            Columns.AddDirectoryLinkColumn(DirectoryTypeSE.Goods.Value, "MTCode", "Caption", "", CommonResources.Product, ShowLinks);
        }

        /// <summary>
        /// Copies only the values the provider query uses. ShowLinks and ShowForReval stay on the
        /// view and change only the UI.
        /// </summary>
        protected override void ApplyParametersToDataProvider() {
            ParametersProvider.RemDate = RemDate;
            ParametersProvider.Storage = Storage;
            ParametersProvider.MTGroup = MTGroup;
            ParametersProvider.MTCode = MTCode;
            ParametersProvider.ShowByAditionalQntUnits = ShowByAditionalQntUnits;
            ParametersProvider.ShowSumms = ShowSumms;
            ParametersProvider.ShowSummsWithVAT = ShowSummsWithVAT;
            ParametersProvider.ShowCurrSumms = ShowCurrSumms;
            ParametersProvider.ShowByDifferentParties = ShowByDifferentParties;
            ParametersProvider.DetailByStorage = DetailByStorage;
            ParametersProvider.MinQtys = MinQtys;
            ParametersProvider.PriceListTypes = PriceListTypes;
            ParametersProvider.SubTotalType = SubTotalType;
        }

        /// <summary>
        /// Each typed property below wraps one Parameters entry registered in the constructor.
        /// Getters cast the stored object, so a value of another type throws InvalidCastException.
        /// For value types such as this one, a null value throws when unboxed.
        /// </summary>
        public DateOnly RemDate {
            get {
                return (DateOnly)Parameters["RemDate"].Value!;
            }
            set {
                Parameters["RemDate"].Value = value;
            }
        }

        /// <summary>
        /// Holds the storages picked in the multi-select drop-down as one string. An empty string
        /// means no storage filter was chosen. EditOrderMinMax treats a comma in it as a sign that
        /// several storages are selected.
        /// </summary>
        public String Storage {
            get {
                return (String)Parameters["Storage"].Value!;
            }
            set {
                Parameters["Storage"].Value = value;
            }
        }

        /// <summary>
        /// A single group code. The dialog also passes it to the goods filter.
        /// </summary>
        public String MTGroup {
            get {
                return (String)Parameters["MTGroup"].Value!;
            }
            set {
                Parameters["MTGroup"].Value = value;
            }
        }

        /// <summary>
        /// Holds the goods codes picked in the multi-select drop-down as one string.
        /// </summary>
        public String MTCode {
            get {
                return (String)Parameters["MTCode"].Value!;
            }
            set {
                Parameters["MTCode"].Value = value;
            }
        }

        public Boolean ShowByAditionalQntUnits {
            get {
                return (Boolean)Parameters["ShowByAditionalQntUnits"].Value!;
            }
            set {
                Parameters["ShowByAditionalQntUnits"].Value = value;
            }
        }

        public Boolean ShowSumms {
            get {
                return (Boolean)Parameters["ShowSumms"].Value!;
            }
            set {
                Parameters["ShowSumms"].Value = value;
            }
        }

        public Boolean ShowSummsWithVAT {
            get {
                return (Boolean)Parameters["ShowSummsWithVAT"].Value!;
            }
            set {
                Parameters["ShowSummsWithVAT"].Value = value;
            }
        }

        public Boolean ShowCurrSumms {
            get {
                return (Boolean)Parameters["ShowCurrSumms"].Value!;
            }
            set {
                Parameters["ShowCurrSumms"].Value = value;
            }
        }

        /// <summary>
        /// Changes the row shape and the report caption. With this option on, rows carry party
        /// details, several context functions change, and CreateDoc offers revaluation but not
        /// stock taking.
        /// </summary>
        public Boolean ShowByDifferentParties {
            get {
                return (Boolean)Parameters["ShowByDifferentParties"].Value!;
            }
            set {
                Parameters["ShowByDifferentParties"].Value = value;
            }
        }

        /// <summary>
        /// When on, rows are split per storage and the Storage columns show. ShowMTTAccount and
        /// EditOrderMinMax then use each row's storage.
        /// </summary>
        public Boolean DetailByStorage {
            get {
                return (Boolean)Parameters["DetailByStorage"].Value!;
            }
            set {
                Parameters["DetailByStorage"].Value = value;
            }
        }

        public Boolean ShowLinks {
            get {
                return (Boolean)Parameters["ShowLinks"].Value!;
            }
            set {
                Parameters["ShowLinks"].Value = value;
            }
        }

        /// <summary>
        /// An empty value turns min/max mode off. A non-empty value shows the min/max columns and
        /// makes purchase orders use each row's absolute OrderQty instead of 1.
        /// </summary>
        public String MinQtys {
            get {
                return (String)Parameters["MinQtys"].Value!;
            }
            set {
                Parameters["MinQtys"].Value = value;
            }
        }

        /// <summary>
        /// Selected price types in multi-select form. BeforeLoadData splits this value to get the
        /// PT_ and PS_ columns it shows.
        /// </summary>
        public String PriceListTypes {
            get {
                return (String)Parameters["PriceListTypes"].Value!;
            }
            set {
                Parameters["PriceListTypes"].Value = value;
            }
        }

        /// <summary>
        /// Subtotal code. "1" groups by Storage, "2" by GroupCodeCaption, "3" by MTCode, and an
        /// empty value means no subtotals.
        /// </summary>
        public String SubTotalType {
            get {
                return (String)Parameters["SubTotalType"].Value!;
            }
            set {
                Parameters["SubTotalType"].Value = value;
            }
        }

        public Boolean ShowForReval {
            get {
                return (Boolean)Parameters["ShowForReval"].Value!;
            }
            set {
                Parameters["ShowForReval"].Value = value;
            }
        }


        /// <summary>
        /// Adds the goods-specific property controls to the bulk edit dialog after the base
        /// controls.
        /// </summary>
        protected override void AddControlsInEditSelectedDialog(DialogWindow dialog, out bool doRefresh) {
            base.AddControlsInEditSelectedDialog(dialog, out doRefresh);
            EditSelectedHelper.AddGoodsControls(dialog);
        }

        /// <summary>
        /// Takes the goods ID of each selected row and bulk-edits those goods directory entries. It
        /// uses only explicitly selected rows, not the focused row. The error report opens only
        /// when at least one entry failed.
        /// </summary>
        protected override void EditSelectedRows(List<PropertyWithValue> properties, bool doRefresh, bool withoutValidation = false) {
            var rows = Settings.HostingEnvironment.CurrentViewPanel.GetSelectedRows<GoodsRemainsDataProvider.DataRow>();
            var directoryIds = new List<int>();
            foreach (var rowObj in rows) {
                directoryIds.Add(rowObj.MTID);
            }
            base.EditSelectedDirectories(properties, directoryIds, null, DirectoryTypeSE.Goods.Value, out EnumerateErrorsReportViewer report, withoutValidation);

            if (report.HasErrors) {
                report.Show(false, true);
            }
        }

        /// <summary>
        /// The default function name matches the ShowMTTAccount context function that
        /// InitContextFunctions registers.
        /// </summary>
        public override String? GetDefaultFunction() {
            return "ShowMTTAccount";
        }
        /// <summary>
        /// Context functions are added only when a row is focused, and several of them depend on
        /// permissions. Document creation depends on the row shape. With storage or party detail,
        /// CreateDoc offers the full document menu; otherwise ShowCreatePurchase offers only
        /// purchase orders. Scale export is offered only when each good appears on one row.
        /// </summary>
        public override void InitContextFunctions() {
            base.InitContextFunctions();

            if (Settings.HostingEnvironment.CurrentViewPanel.FocusedRow() != null) {
                if (Settings.UserAccessService.GetProviderPermission(DataProviderTypeSE.MatRepTAccount.Value).AllowView) {
                    Settings.HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", "ShowMTTAccount", Resources.TAccount, new ButtonClickFunction(ShowMTTAccount), "", "", true, true);
                }
                if (Settings.UserAccessService.GetProviderPermission(DataProviderTypeSE.MTPrices.Value).AllowView) {
                    Settings.HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", "ShowPricesFormation", Resources.PricesFormation, new ButtonClickFunction(ShowPricesFormation), "", "", false, true);
                }
                if (DetailByStorage || ShowByDifferentParties) {
                    Settings.HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", "CreateDoc", CommonResources.CreateDoc, new ButtonClickFunction(CreateDoc), "doc_new_16.svg", "", false, true);
                } else {
                    Settings.HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", "ShowCreatePurchase", CommonResources.CreateDoc, new ButtonClickFunction(ShowCreatePurchase), "doc_new_16.svg", "", false, true);
                }
                Settings.HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", "PrintLabel", Resources.PrintLabel, new ButtonClickFunction(PrintLabel), "", "", false, true);

                if (Settings.UserAccessService.GetProviderPermission(DataProviderTypeSE.GoodsBySegment.Value).AllowOperation) {
                    Settings.HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", "ChangeGoodsBySegments", Resources.AddToSegment, new ButtonClickFunction(ChangeGoodsBySegments), "", "", false, true);
                }
                Settings.HostingEnvironment.CurrentViewPanel.AddContextMenuGroup("Export", CommonResources.Export, "export_16.svg");
                Settings.HostingEnvironment.CurrentViewPanel.AddContextFunction("Export", "ExportForTerminal", Resources.ByTerminalFormat, new ButtonClickFunction(ExportForTerminal), "", "", true);
                if (!ShowByDifferentParties && !DetailByStorage) {
                    Settings.HostingEnvironment.CurrentViewPanel.AddContextFunction("Export", "FuncExportForScale", Resources.ByScaleFormat, new ButtonClickFunction(FuncExportForScale), "", "", true);
                }
                Settings.HostingEnvironment.CurrentViewPanel.AddContextSeparator("Export");
                Settings.HostingEnvironment.CurrentViewPanel.AddContextFunction("Export", "GroupExportForAll", Resources.GroupElScalesAndTerminals, new ButtonClickFunction(GroupExportForAll), "", "", false);

                if (Settings.UserAccessService.GetProviderPermission(DataProviderTypeSE.OrderMinMax.Value).AllowView) {
                    Settings.HostingEnvironment.CurrentViewPanel.AddContextSeparator("MinMax");
                    Settings.HostingEnvironment.CurrentViewPanel.AddContextFunction("MinMax", "FuncOrderMinMax", Resources.MTOrderMinMax, new ButtonClickFunction(FuncOrderMinMax), "", "", false);
                    Settings.HostingEnvironment.CurrentViewPanel.AddContextFunction("MinMax", "EditOrderMinMax", Resources.EditOrderMinMax, new ButtonClickFunction(EditOrderMinMax), "", "", false);
                    Settings.HostingEnvironment.CurrentViewPanel.AddContextSeparator("MinMax");
                }
            }
        }

        #region Callbacks
        /// <summary>
        /// Gathers weight goods for scales and all rows for terminals. When rows are split by
        /// parties or storage, the window gets the terminal device type value; otherwise it gets
        /// null.
        /// </summary>
        private void GroupExportForAll() {
            var scaleSourceList = GetSourceListForElScales();

            var terminalSourceList = GetSourceListForTerminals();

            var window = new GroupElScaleAndTerminalExportWindow(scaleSourceList, terminalSourceList, ShowByDifferentParties || DetailByStorage ? DeviceTypesSE.Terminal.Value : null);
            window.ShowDialog();
        }

        /// <summary>
        /// Uses selected rows, or the focused row when nothing is selected, and looks each one up
        /// in the material cache by ID. Only rows whose cached type equals "1" and which are weight
        /// goods are kept. Rows missing from the cache are skipped.
        /// </summary>
        private List<MaterialCacheRow> GetSourceListForElScales() {
            var rows = Settings.HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<GoodsRemainsDataProvider.DataRow>();

            var scales = new List<MaterialCacheRow>();
            foreach (GoodsRemainsDataProvider.DataRow row in rows) {
                MaterialCacheRow? good = TradeSettings.TradeCacheService.Material.GetItemById(row.MTID);
                if (good is not null && good.Type == "1" && good.IsWeight) {
                    scales.Add(good);
                }
            }
            return scales;
        }

        /// <summary>
        /// Maps each selected or focused row to one terminal row with its code, caption, unit and
        /// quantity, no barcode and an empty alternative unit. It builds the same list as
        /// GetSourceList.
        /// </summary>
        private List<TerminalRow> GetSourceListForTerminals() {
            var rows = Settings.HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<GoodsRemainsDataProvider.DataRow>();

            var terminals = new List<TerminalRow>();
            foreach (GoodsRemainsDataProvider.DataRow row in rows) {
                var terminal = new TerminalRow {
                    Id = row.MTID,
                    Code = row.MTCode,
                    Name = row.Caption,
                    Unit = row.UnitCode,
                    AlternativeUnit = string.Empty,
                    BarCode = null,
                    Quantity = row.Quantity
                };
                terminals.Add(terminal);
            }
            return terminals;
        }


        /// <summary>
        /// Attaches the material cache row by ID and then the producer cache row by that material's
        /// producer code. When the material is not found, the producer lookup gets null.
        /// </summary>
        protected override void SetCacheRow(ExtendableRow row) {
            var dr = (GoodsRemainsDataProvider.DataRow)row;
            dr.MaterialCacheRow = TradeSettings.TradeCacheService.Material.GetItemById(dr.MTID);
            dr.ProducerCacheRow = TradeSettings.TradeCacheService.Producer.GetItem(dr.MaterialCacheRow?.Producer);
        }

#pragma warning disable S1144 // Unused private types or members should be removed
#pragma warning disable IDE0051 // Удалите неиспользуемые закрытые члены
        private void PublishToB2B() {
        }
#pragma warning restore IDE0051 // Удалите неиспользуемые закрытые члены

        /// <summary>
        /// For one row, opens the goods T-account for that code. For several rows, it passes a list
        /// of codes. The storage is included only with storage detail, because only then does each
        /// row belong to a single storage. The report period comes from the hosting environment's
        /// begin and end dates, not from RemDate. The display options are copied from this view.
        /// </summary>
        private void ShowMTTAccount() {
            var currentRows = Settings.HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<GoodsRemainsDataProvider.DataRow>();
            MTAccountReportViewer mtTAccountReportViewer;
            if (currentRows.Count == 1) {
                mtTAccountReportViewer = new MTAccountReportViewer(false, null);
                mtTAccountReportViewer.GoodCode = currentRows[0].MTCode;
                if (DetailByStorage) {
                    mtTAccountReportViewer.Storage = currentRows[0].Storage;
                }
            } else {
                var list = new List<ListOfSelectedMaterialStorage>();
                ListOfSelectedMaterialStorage materialStorage;
                foreach (var currentRow in currentRows) {
                    materialStorage = new ListOfSelectedMaterialStorage();
                    materialStorage.GoodCode = currentRow.MTCode;
                    if (DetailByStorage) {
                        materialStorage.Storage = currentRow.Storage;
                    }
                    list.Add(materialStorage);
                }

                mtTAccountReportViewer = new MTAccountReportViewer(true, list);
            }

            mtTAccountReportViewer.ShowFromTurns = true;
            mtTAccountReportViewer.ShowAltUnit = ShowByAditionalQntUnits;
            mtTAccountReportViewer.ShowSumms = ShowSumms;
            mtTAccountReportViewer.ShowSummsWithVAT = ShowSummsWithVAT;
            mtTAccountReportViewer.ShowCurrSumms = ShowCurrSumms;
            mtTAccountReportViewer.ShowParties = ShowByDifferentParties;
            mtTAccountReportViewer.StartDate = Settings.HostingEnvironment.DateBegin;
            mtTAccountReportViewer.EndDate = Settings.HostingEnvironment.DateEnd;
            mtTAccountReportViewer.Show(true, true);
        }

        /// <summary>
        /// Builds one price-formation row per selected or focused row, taking the unit and
        /// alternative unit from the material cache and using a zero value. The window's settings
        /// key is "PrF_" plus the view name.
        /// </summary>
        private void ShowPricesFormation() {
            var currentRows = Settings.HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<GoodsRemainsDataProvider.DataRow>();
            var list = new List<PricesFormationWindow.GoodsRow>();
            MaterialCacheRow good;
            foreach (var row in currentRows) {
                good = TradeSettings.TradeCacheService.Material.GetItem(row.MTCode, true);
                list.Add(new PricesFormationWindow.GoodsRow(row.MTID, row.MTCode, good.Unit, good.AltUnit, decimal.Zero));
            }

            new PricesFormationWindow(list, "PrF_" + Name, false, false, false, "", null, null, false, false).Invoke();
        }

        /// <summary>
        /// Builds a label only for rows whose cached material has the Good type. The label carries
        /// the row's two party property codes and values and the row quantity. Rows not found in
        /// the cache are skipped, and the dialog opens even when the list is empty.
        /// </summary>
        private void PrintLabel() {
            var labels = new List<GoodLabelRow>();
            var labelRow = new GoodLabelRow();

            MaterialCacheRow? currMaterial;
            foreach (GoodsRemainsDataProvider.DataRow currentRow in Settings.HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<GoodsRemainsDataProvider.DataRow>()) {
                currMaterial = TradeSettings.TradeCacheService.Material.GetItem(currentRow.MTCode);
                if (currMaterial != null && currMaterial.Type == GoodsTypesSE.Good.Value) {
                    labelRow = InitContextFunctionsHelper.BuildLabelGoodRow(currMaterial, currentRow.PartyDocPropertyValue1Code, currentRow.PartyDocPropertyValue1, currentRow.PartyDocPropertyValue2Code, currentRow.PartyDocPropertyValue2);
                    labelRow.Quantity = currentRow.Quantity;
                    labels.Add(labelRow);
                }
            }

            var window = new PrintLabelDialog(null, null, labels, true, false);
            window.Invoke();
        }

        public override bool CardViewAllowed() {
            return true;
        }

        /// <summary>
        /// The card layout with cost price is used only when cost sums are shown. Both templates
        /// are looked up by key in the application resources.
        /// </summary>
        public override DataTemplate GetCardTemplate() {
            if (ShowSumms) {
                return (DataTemplate)Application.Current.Resources["MtAvailCardTemplate"];
            }

            return (DataTemplate)Application.Current.Resources["MtAvailCardWithoutCostPriceTemplate"];
        }

        public override DataTemplate GetCardPrintTemplate() {
            return (DataTemplate)Application.Current.Resources["MtAvailCardPrintTemplate"];
        }

        /// <summary>
        /// Passes the goods codes of the selected or focused rows to the segment editor. With
        /// storage or party detail, the same code can appear more than once.
        /// </summary>
        private void ChangeGoodsBySegments() {
            var goods = Settings.HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<GoodsRemainsDataProvider.DataRow>().Select(p => p.MTCode).ToList();
            InitContextFunctionsHelper.ChangeGoodsBySegments(goods);
        }

        /// <summary>
        /// Uses the focused row when nothing is selected and the selected rows otherwise. Only
        /// goods of the Good type that are sold by weight go to the scale export window.
        /// </summary>
        private void FuncExportForScale() {
            List<MaterialCacheRow> rows = [];
            MaterialCacheRow? good;

            if (!Settings.HostingEnvironment.CurrentViewPanel.GetSelectedAny()) {
                var cRow = (GoodsRemainsDataProvider.DataRow)Settings.HostingEnvironment.CurrentViewPanel.FocusedRow()!;

                good = TradeSettings.TradeCacheService.Material.GetItem(cRow.MTCode);
                if (good is not null && good.Type == GoodsTypesSE.Good.Value && good.IsWeight) {
                    rows.Add(good);
                }
            } else {
                foreach (GoodsRemainsDataProvider.DataRow appRow in Settings.HostingEnvironment.CurrentViewPanel.GetSelectedRows<GoodsRemainsDataProvider.DataRow>()) {

                    good = TradeSettings.TradeCacheService.Material.GetItem(appRow.MTCode);
                    if (good is not null && good.Type == GoodsTypesSE.Good.Value && good.IsWeight) {
                        rows.Add(good);
                    }
                }
            }
            var window = new ElScaleExportWindow(rows);

            window.ShowDialog();
        }

        /// <summary>
        /// The null-forgiving operator has no effect at run time, so the null check still guards
        /// against a missing focused row. Opens the min/max view filtered to the focused good's
        /// code.
        /// </summary>
        private void FuncOrderMinMax() {
            var currentRow = (GoodsRemainsDataProvider.DataRow)Settings.HostingEnvironment.CurrentViewPanel.FocusedRow()!;
            if (currentRow is not null) {
                var orderMinMax = new OrderMinMax { MTCode = currentRow.MTCode };
                orderMinMax.Show(false, false, null, true);
            }
        }

        /// <summary>
        /// Edits or creates the min/max entry for the focused good and a storage. The storage comes
        /// from the row, unless the row has no storage and the view's storage filter holds a single
        /// code. For example, a row without storage and a filter of "S1" gives "S1". A filter of
        /// "S1,S2" keeps the row's empty storage.
        /// </summary>
        private void EditOrderMinMax() {
            var currentRow = (GoodsRemainsDataProvider.DataRow)Settings.HostingEnvironment.CurrentViewPanel.FocusedRow()!;
            if (currentRow is not null) {
                if (!TradeSettings.CreateTradeClient().CommonServices.IsStorageAvailable(currentRow.Storage, -1, false)) {
                    QuataVik.SME.Core.UI.MessageBox.Show(string.Format(Resources.StorageNotAvailForUser, Settings.LoginService.UserName, currentRow.Storage), Resources.ProgramName, MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }

                string storageCode;
                if (string.IsNullOrWhiteSpace(currentRow.Storage) && !Storage.Contains(',')) {
                    storageCode = Storage;
                } else {
                    storageCode = currentRow.Storage;
                }

                // The key is serialized to JSON and passed to the directory loader. When no entry
                // exists, a new one is created with the chosen storage and goods code and opened
                // in create mode; otherwise the existing entry opens for editing.
                var key = new OrderMinMaxDataProvider.DataRow.OrderMinMaxRowKey {
                    StorageCode = storageCode,
                    MTID = TradeSettings.TradeCacheService.Material.GetItem(currentRow.MTCode, true).Id
                };

                var orderMinMax = Settings.DirectoryService.Load<QuataVik.SME.Trade.Common.Models.Directories.OrderMinMax>(DirectoryTypeSE.OrderMinMax.Value, JsonSerializer.Serialize(key));
                if (orderMinMax is null) {
                    orderMinMax = (QuataVik.SME.Trade.Common.Models.Directories.OrderMinMax)Settings.DirectoryService.Create(DirectoryTypeSE.OrderMinMax.Value);
                    orderMinMax.StorageCode = storageCode;
                    orderMinMax.Code = currentRow.MTCode;
                    Settings.DirectoryService.ShowWindow(orderMinMax, false, WindowViewMode.NewCreate);
                } else {
                    Settings.DirectoryService.ShowWindow(orderMinMax!, false, WindowViewMode.Edit);
                }
            }
        }

        #region Documents
        /// <summary>
        /// Only reachable with storage or party detail, otherwise it throws with a validation
        /// message. The offered types are trimmed first. Moves with confirmation are removed when
        /// that feature is off, stock taking is removed when parties are shown, and revaluation is
        /// kept only with parties. If the user closes the menu without a choice, nothing is
        /// created.
        /// </summary>
        void CreateDoc() {
            if (!ShowByDifferentParties && !DetailByStorage) {
                throw new ASException(Resources.ValidCreateDocFromGoodsAvail);
            }
            List<Int16> allTypes = [
                DocumentTypeSE.MTIncome.Value,
                DocumentTypeSE.MTIncomeRetail.Value,
                DocumentTypeSE.MTReturnToSupplier.Value,
                DocumentTypeSE.MTPurchaseOrder.Value,
                DocumentTypeSE.MTInvoice.Value,
                DocumentTypeSE.MTBill.Value,
                DocumentTypeSE.MTSaleRetail.Value,
                DocumentTypeSE.MTExpense.Value,
                DocumentTypeSE.MTMove.Value,
                DocumentTypeSE.MTMoveWithConfirmation.Value,
                DocumentTypeSE.MTMoveOrder.Value,
                DocumentTypeSE.MTStockTaking.Value,
                DocumentTypeSE.MTStockTakingRetail.Value,
                DocumentTypeSE.MTRevaluation.Value,
                DocumentTypeSE.InvoiceForPay.Value,
                DocumentTypeSE.MTComplectation.Value
                ];

            if (!ParametersExtensions.MTMoveWithConfirmation(Settings.ParametersService)) {
                allTypes.Remove(DocumentTypeSE.MTMoveWithConfirmation.Value);
            }

            if (ShowByDifferentParties) {
                allTypes.Remove(DocumentTypeSE.MTStockTaking.Value);
                allTypes.Remove(DocumentTypeSE.MTStockTakingRetail.Value);
            }

            if (!ShowByDifferentParties) {
                allTypes.Remove(DocumentTypeSE.MTRevaluation.Value);
            }

            DocumentTypeSE? docType = InitContextFunctionsHelper.ChooseDocTypeFromMenu(allTypes);

            if (docType == null) {
                return;
            }

            // Computed once for the chosen type and passed to the helpers that accept it, together
            // with RemDate and the parties flag, so the new document reflects the same date and
            // row shape as the report.
            Boolean fullAvailabilityOrTurnOver = InitContextFunctionsHelper.FillAllAvailabilityAvailabilityOrTurnOver(docType.Value);

            if (docType == DocumentTypeSE.MTIncome) {
                InitContextFunctionsHelper.CreateNewMTIncomeDoc(RemDate);
            } else if (docType == DocumentTypeSE.MTIncomeRetail) {
                InitContextFunctionsHelper.CreateNewMTIncomeRetailDoc(RemDate);
            } else if (docType == DocumentTypeSE.MTReturnToSupplier) {
                InitContextFunctionsHelper.CreateNewMTReturnToSupplierDoc(fullAvailabilityOrTurnOver, RemDate, ShowByDifferentParties);
            } else if (docType == DocumentTypeSE.MTPurchaseOrder) {
                // Purchase orders are built here, not in the helper, from the selected or focused
                // rows.
                CreateNewMTPurchaseDoc();
            } else if (docType == DocumentTypeSE.MTInvoice) {
                InitContextFunctionsHelper.CreateNewMTInvoiceDoc(fullAvailabilityOrTurnOver, RemDate, ShowByDifferentParties);
            } else if (docType == DocumentTypeSE.MTBill) {
                InitContextFunctionsHelper.CreateNewMTBillDoc(fullAvailabilityOrTurnOver, RemDate, ShowByDifferentParties);
            } else if (docType == DocumentTypeSE.MTSaleRetail) {
                InitContextFunctionsHelper.CreateNewMTInvoiceRetailDoc(fullAvailabilityOrTurnOver, RemDate, ShowByDifferentParties);
            } else if (docType == DocumentTypeSE.MTExpense) {
                InitContextFunctionsHelper.CreateNewMTExpenseDoc(fullAvailabilityOrTurnOver, RemDate, ShowByDifferentParties);
            } else if (docType == DocumentTypeSE.MTMove) {
                InitContextFunctionsHelper.CreateNewMTMoveDoc(fullAvailabilityOrTurnOver, RemDate, ShowByDifferentParties);
            } else if (docType == DocumentTypeSE.MTMoveWithConfirmation) {
                InitContextFunctionsHelper.CreateNewMTMoveWithConfirmationDoc(fullAvailabilityOrTurnOver, RemDate, ShowByDifferentParties);
            } else if (docType == DocumentTypeSE.MTMoveOrder) {
                InitContextFunctionsHelper.CreateNewMTMoveOrderDoc(fullAvailabilityOrTurnOver, RemDate, ShowByDifferentParties, false, MinQtys);
            } else if (docType == DocumentTypeSE.MTStockTaking) {
                InitContextFunctionsHelper.CreateNewMTStockTakingDoc(fullAvailabilityOrTurnOver, RemDate);
            } else if (docType == DocumentTypeSE.MTStockTakingRetail) {
                InitContextFunctionsHelper.CreateNewMTStockTakingRetailDoc(fullAvailabilityOrTurnOver, RemDate);
            } else if (docType == DocumentTypeSE.MTRevaluation) {
                InitContextFunctionsHelper.CreateNewMTRevaluationDoc();
            } else if (docType == DocumentTypeSE.InvoiceForPay) {
                InitContextFunctionsHelper.CreateNewInvoiceForPayDoc(fullAvailabilityOrTurnOver, false);
            } else if (docType == DocumentTypeSE.MTComplectation) {
                InitContextFunctionsHelper.CreateNewMTComplectionDoc(RemDate);
            }
        }

        /// <summary>
        /// Offers two purchase-order choices: one document for all rows, or one document per
        /// supplier. Both appear only with permission to view the purchase-order journal. The menu
        /// opens centred on the layout manager only when it has items, so without the permission
        /// nothing appears.
        /// </summary>
        private void ShowCreatePurchase() {
            try {
                var menu = new ContextMenu {
                    FontFamily = Settings.FontFamily,
                    FontSize = Settings.GetFontSize()
                };
                if (Settings.UserAccessService.GetProviderPermission(DataProviderTypeSE.PurchaseOrdersDocumentsJournal.Value).AllowView) {
                    var menuItem = new MenuItem {
                        Header = DocumentTypeSE.MTPurchaseOrder.Caption,
                        Tag = DocumentTypeSE.MTPurchaseOrder.Value
                    };
                    menuItem.Click += CreateNewMTPurchaseOrderDoc;
                    menu.Items.Add(menuItem);

                    menuItem = new MenuItem {
                        Header = DocumentTypeSE.MTPurchaseOrder.Caption + " " + Resources.BySuppliers,
                        Tag = DocumentTypeSE.MTPurchaseOrder.Value
                    };
                    menuItem.Click += CreateNewMTPurchaseOrdersBySuppliersDoc;
                    menu.Items.Add(menuItem);
                }
                menu.ToolTip = CommonResources.NewDocuments;
                menu.PlacementTarget = Settings.HostingEnvironment.LayoutManager;
                menu.Placement = PlacementMode.Center;
                menu.VerticalOffset = 0;
                menu.HorizontalOffset = 0;
                menu.IsOpen = menu.Items.Count > 0;
            } catch (Exception ex) {
                Settings.ErrorHandler(ex);
            }
        }

        /// <summary>
        /// Wraps CreateNewMTPurchaseDoc for the menu click, so an exception goes to the error
        /// handler instead of escaping the event.
        /// </summary>
        private void CreateNewMTPurchaseOrderDoc(object sender, RoutedEventArgs e) {
            try {
                CreateNewMTPurchaseDoc();
            } catch (Exception ex) {
                Settings.ErrorHandler(ex);
            }
        }

        /// <summary>
        /// Creates one unsaved purchase order dated today, numbered from the parameter, and owned
        /// by the current user, then opens it in a window. Without a min-quantity mode, rows are
        /// reduced to the first per code and unit, each with quantity 1. For example, the same good
        /// and unit on two storage rows gives one line. With a min-quantity mode, every row is kept
        /// with its own order quantity.
        /// </summary>
        public void CreateNewMTPurchaseDoc() {
            var doc = Settings.DocumentService.Create<MTPurchaseOrder>(DocumentTypeSE.MTPurchaseOrder.Value);
            doc.DocDate = Settings.HostingEnvironment.CurrentDate;
            doc.DocNum = ParametersExtensions.MTPurchaseOrderNumber(Settings.ParametersService);
            doc.OwnerID = Settings.LoginService.UserId;
            doc.Owner = Settings.LoginService.UserName;

            var rows = Settings.HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<GoodsRemainsDataProvider.DataRow>();

            var rowsToSave = !string.IsNullOrWhiteSpace(MinQtys)
                ? rows
                : rows.GroupBy(r => new { r.MTCode, r.UnitCode })
                      .Select(g => g.First());

            foreach (var sourceRow in rowsToSave) {
                AddCurrentRowToMTPurchaseOrderList(doc, sourceRow);
            }

            Settings.DocumentService.CreateWindow(doc).Show();
        }

        /// <summary>
        /// Creates and stores one order per supplier, then asks whether to open the purchase-order
        /// journal. The answer defaults to No. A Yes opens the journal filtered to today and the
        /// current user's name.
        /// </summary>
        private void CreateNewMTPurchaseOrdersBySuppliersDoc(object sender, RoutedEventArgs e) {
            try {
                if (Settings.HostingEnvironment.CurrentViewPanel == null) {
                    return;
                }
                CreateMTPurchaseOrdersBySuppliers();
                var needToOpenPOJournal = QuataVik.SME.Core.UI.MessageBox.Show(CommonResources.OpenPOJournal, Resources.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No);
                if (needToOpenPOJournal == MessageBoxResult.Yes) {
                    var showWindow = new PurchaseOrdersDocumentsJournalDataView {
                        StartDate = Settings.HostingEnvironment.CurrentDate,
                        EndDate = Settings.HostingEnvironment.CurrentDate,
                        DocOwner = Settings.CoreCacheService.User.GetNameById(Settings.LoginService.UserId)
                    };
                    showWindow.Show(true, false, null, false);
                }
            } catch (Exception ex) {
                Settings.ErrorHandler(ex);
            }
        }

        /// <summary>
        /// Groups the selected or focused rows into one purchase order per supplier and stores each
        /// order that has lines. The supplier is the partner of the first partner-goods entry for
        /// the row's goods ID.
        /// </summary>
        private void CreateMTPurchaseOrdersBySuppliers() {
            var purchaseList = new Dictionary<string, MTPurchaseOrder>();
            MTPurchaseOrder doc;
            PartnerCacheRow supplier;
            string supplierCode = string.Empty;
            // Numbering runs through nextNum. Each new document takes the current value, and
            // nextNum then advances with NextDocNum(12). After three new documents starting from
            // N, they hold N, its successor and the one after that, and the parameter is saved as
            // the fourth value.
            string nextNum = ParametersExtensions.MTPurchaseOrderNumber(Settings.ParametersService);

            if (Settings.HostingEnvironment.CurrentViewPanel != null) {
                foreach (GoodsRemainsDataProvider.DataRow row in Settings.HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<GoodsRemainsDataProvider.DataRow>()) {
                    var suppliersGoods = TradeSettings.TradeCacheService.PartnerGood.GetList(p => p.MTID == row.MTID);
					if (suppliersGoods.Count > 0) {
						supplierCode = TradeSettings.TradeCacheService.Partner.GetItemById(suppliersGoods[0].PartID)?.PartCode ?? "";
					}

					// Later rows for a supplier already seen are added to that supplier's
					// document, so each supplier gets one document for the whole batch.
					if (purchaseList.TryGetValue(supplierCode, out var val)) {
                        doc = val;
                        AddCurrentRowToMTPurchaseOrderList(doc, row);
                    } else {
                        doc = Settings.DocumentService.Create<MTPurchaseOrder>(DocumentTypeSE.MTPurchaseOrder.Value);
                        doc.DocDate = Settings.HostingEnvironment.CurrentDate;
                        doc.DocNum = nextNum;
                        doc.OwnerID = Settings.LoginService.UserId;
                        doc.Owner = Settings.LoginService.UserName;
                        // A document without a supplier code is marked with the empty-supplier
                        // state. When the code is found in the partner cache, the partner ID,
                        // code, name and e-mail are filled in.
                        if (string.IsNullOrWhiteSpace(supplierCode)) {
                            doc.POStates = POStatesSE.EmptySupplier.Value;
                        } else {
                            supplier = TradeSettings.TradeCacheService.Partner.GetItem(supplierCode);
							if (supplier != null) {
								doc.PartnerID = supplier.Id;
								doc.PartnerContractGroup.PartnerCode = supplier.PartCode;
								doc.PartnerName = supplier.Caption;
								doc.SupplierEMail = supplier.Email;
							}
						}
                        nextNum = doc.DocNum!.NextDocNum(12);

                        AddCurrentRowToMTPurchaseOrderList(doc, row);

                        // The dictionary key is the document's partner code. Later rows find the
                        // document through TryGetValue with supplierCode, so the two values must
                        // match. Dictionary.Add throws if the key is already present.
                        purchaseList.Add(doc.PartnerContractGroup.PartnerCode, doc);
                    }
                }

                foreach (var docIt in purchaseList) {
                    doc = docIt.Value;
                    if (doc.MTList.Count > 0) {
                        // Documents without lines are not stored, for example when every row's
                        // goods code was missing from the material cache.
                        Settings.DocumentService.Store(doc, new StoreRequest { LogComment = CommonResources.AutoCreatePurchase });
                    }
                }
                ParametersExtensions.MTPurchaseOrderNumber_set(Settings.ParametersService, nextNum);
            }
        }

        /// <summary>
        /// Appends one specification line from the cached material for the row's code. A row whose
        /// code is not in the cache is skipped. The line takes the current MaxRowId, which is then
        /// incremented, so lines get consecutive IDs. The quantity is 1 without a min-quantity
        /// mode, otherwise the absolute OrderQty; for example, -4 becomes 4.
        /// </summary>
        private void AddCurrentRowToMTPurchaseOrderList(MTPurchaseOrder doc, GoodsRemainsDataProvider.DataRow sourceRow) {
            var tmpMTCacheRow = TradeSettings.TradeCacheService.Material.GetItem(sourceRow.MTCode);
            if (tmpMTCacheRow == null) {
                return;
            }

            doc.MTList.Add(new MTPurchaseOrder.MTPurchaseOrderSpecificationRow {
                RowID = doc.MaxRowId,
                MTCode = tmpMTCacheRow.MTCode,
                MTName = tmpMTCacheRow.Caption,
                MTID = tmpMTCacheRow.Id,
                UnitCode = sourceRow.UnitCode,
                Quantity = string.IsNullOrWhiteSpace(MinQtys) ? 1 : Math.Abs(sourceRow.OrderQty),
                UnitBrief = sourceRow.UnitBrief
            });
            doc.MaxRowId += 1;
        }

        #endregion Documents

        /// <summary>
        /// Opens the terminal export window with one row per selected or focused report row.
        /// </summary>
        private void ExportForTerminal() {
            var window = new TerminalExportWindow(GetSourceList(), false);

            window.ShowDialog();
        }

        private List<TerminalRow> GetSourceList() {
            var rows = Settings.HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<GoodsRemainsDataProvider.DataRow>();

            var terminals = new List<TerminalRow>();
            foreach (GoodsRemainsDataProvider.DataRow row in rows) {
                var terminal = new TerminalRow {
                    Id = row.MTID,
                    Code = row.MTCode,
                    Name = row.Caption,
                    Unit = row.UnitCode,
                    AlternativeUnit = string.Empty,
                    BarCode = null,
                    Quantity = row.Quantity
                };
                terminals.Add(terminal);
            }
            return terminals;
        }



        /// <summary>
        /// The sender must be an Image whose Tag holds the data row; otherwise the cast throws.
        /// When a row is flagged as having an image but none is loaded yet, the image is fetched
        /// for the row's unit once and kept on the row, so later hovers reuse it. A non-empty image
        /// is shown at 200 by 200 under the goods caption; otherwise the tooltip shows the no-image
        /// text.
        /// </summary>
        public override ToolTip ToolTipContent(Object sender) {
            var mtimage = (Image)sender;
            var obj = (GoodsRemainsDataProvider.DataRow)mtimage.Tag;

            if (obj == null) {
                return null;
            }

            var mtID = obj.MTID;

            if (obj.ImageExists && obj.Image == null) {
                var saveUn = TradeSettings.TradeCacheService.Material.GetQntUnit(mtID, obj.UnitCode);
                obj.Image = Settings.ImagesService.GetItemImage(ImageItemTypeSE.Materials.Value, saveUn?.ImageGUID.ToString());
            }

            if (obj.Image?.Length > 0) {
                var layoutItem = new LayoutItemWithRequired {
                    LabelPosition = LayoutItemLabelPosition.Top,
                    Label = obj.Caption,
                };
                var img = new ImageEdit {
                    IsReadOnly = true,
                    ShowLoadDialogOnClickMode = ShowLoadDialogOnClickMode.Never,
                    EditMode = EditMode.Standalone,
                    EditValue = obj.Image,
                    Width = 200,
                    Height = 200,
                    VerticalAlignment = VerticalAlignment.Stretch,
                    HorizontalAlignment = HorizontalAlignment.Stretch
                };
                layoutItem.Content = img;

                ToolTip tip = new() {
                    Content = layoutItem
                };

                return tip;
            }
            ToolTip tip2 = new() {
                Content = CommonResources.NoImage
            };
            return tip2;
        }
        #endregion
    }
}
