/*
 * Defines a retail goods operations report over GoodsRetailOperationsJournalDataProvider rows. The
 * constructor registers named parameters, and typed properties near the end read and write them,
 * so the nested dialog's ApplyParams, ApplyParametersToDataProvider, Caption and BeforeLoadData
 * all work from the same Parameters entries. ApplyParametersToDataProvider copies the filter
 * values into the provider's Param. BeforeLoadData shapes the grid from the flags: which columns
 * show, the default sort and optional subtotal grouping. A non-empty DocISN switches the view to
 * single-document mode, which changes the caption, hides the date range in the dialog and skips
 * period validation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Documents;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Trade.Client.Data.Reports;
using QuataVik.SME.Trade.UI.Cache;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Trade.UI.DropDown;
using DevExpress.Data;
using DevExpress.Xpf.LayoutControl;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Trade.Common;
using DevExpress.Xpf.Core;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Client.Data;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Common.Extensions;
using static QuataVik.SME.Core.UI.Settings;
using System.Windows;
using Resources = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.UI.DataView
{
    using Common = QuataVik.SME.Common;
    using TradeResources = global::QuataVik.SME.Trade.Common.Resources;

    /// <summary>
    /// The grid's rows are the provider's DataRow objects, and its parameter object is the
    /// provider's Param.
    /// </summary>
    [DataViewAttribute(DataProviderTypeSE.MatRepOperationsRetailConst)]
    public class GoodsRetailOperationsJournal : TradeDataView<GoodsRetailOperationsJournalDataProvider.DataRow, GoodsRetailOperationsJournalDataProvider.Param>
    {
        /// <summary>
        /// Read once when the type is initialised, then used in the ShowCurrSums caption both here
        /// and in the dialog.
        /// </summary>
        private static readonly string MTCurr = Settings.ParametersService.MTCurr();
        /// <summary>
        /// The provider's own columns plus the material and producer cache columns, built once in
        /// the constructor and returned by PotentiallyColumns.
        /// </summary>
        private List<ViewColumn> potentiallyColumns;
        public GoodsRetailOperationsJournal()
        {
            // Each view instance gets its own provider with its own trade client.
            DataProvider = new GoodsRetailOperationsJournalDataProvider(TradeSettings.CreateTradeClient());

            // Each name here is the key the matching property uses further down, so renaming one
            // side alone breaks that property; the dates default to null, the text filters to ""
            // and the flags to false.
            AddParameter("StartDate", Common.Resources.DatePeriodBegin, null, "dd/MM/yy");
            AddParameter("EndDate", Common.Resources.DatePeriodEnd, null, "dd/MM/yy");
            AddParameter("Storage", Common.Resources.Storage, "", "");
            AddParameter("GoodGroup", Common.Resources.Group, "", "");
            AddParameter("GoodCode", Resources.MaterialValue, "", "");
            AddParameter("DocTypes", Resources.MatRepOperationType, "", "");
            AddParameter("ShowSums", Resources.ShowNCCSumma, false, "");
            AddParameter("ShowSumsWithVat", Resources.ShowNCCSummaWithVAT, false, "");
            AddParameter("ShowCurrSums", String.Format(Resources.ShowCurrSumma, MTCurr), false, "");
            AddParameter("ShowAltUnit", Resources.ShowALTQUNIT, false, "");
            // Guid.Empty means period mode, and any other value puts the caption, dialog and
            // validation into single-document mode. The DocISN property unboxes this value, so the
            // default must stay a Guid and not null.
            AddParameter("DocISN", Common.Resources.DocumentISN, Guid.Empty, "");
            AddParameter("SubTotalType", Common.Resources.ShowSubTotals, "", "");
            AddParameter("AdditionalCaption", Resources.AdditionalCaption, String.Empty, "");

            // Runs first so that Columns.ViewList already holds the provider's columns when it is
            // copied below.
            FillColumnsFromDataProvider();

            potentiallyColumns = new List<ViewColumn>();
            potentiallyColumns.AddRange(Columns.ViewList);
            potentiallyColumns.AddRange(MaterialCache.GetDataViewColumns(Resources.MaterialValue, "", "", false, false, false, true, true, false));
            potentiallyColumns.AddRange(ProducerCache.GetDataViewColumns(Common.Resources.Producer, "", ""));
        }

        /// <summary>
        /// Only the ten columns below get IsSystem. BeforeLoadData sets visibility for eight of
        /// them (all but Price and PriceSum), and Quantity and PriceSum are the ones summed under
        /// subtotals.
        /// </summary>
        protected override void SetColumnsProperties()
        {
            base.SetColumnsProperties();

            Columns["Cost"].IsSystem = true;
            Columns["CostSum"].IsSystem = true;
            Columns["CostWithVAT"].IsSystem = true;
            Columns["CostSumWithVAT"].IsSystem = true;
            Columns["VATSum"].IsSystem = true;
            Columns["CurCost"].IsSystem = true;
            Columns["CurrCostSumm"].IsSystem = true;
            Columns["Price"].IsSystem = true;
            Columns["PriceSum"].IsSystem = true;
            Columns["GroupCodeCaption"].IsSystem = true;
        }
        public override string Name { get { return "GoodsRetailOperationsJournal"; } }
        public override LoadIndication LoadingIndication { get { return LoadIndication.AlwaysInside; } }
        public override String HelpId { get { return "Sales_Reports_OperationsRetail"; } }
        public override bool DialogSupported { get { return true; } }
        public override List<ViewColumn> PotentiallyColumns { get { return potentiallyColumns; } }
        public override String Caption
        {
            get
            {
                // Period mode shows the title with both dates. Single-document mode shows the
                // title with AdditionalCaption instead, since the dates are not edited there.
                if (DocISN == Guid.Empty)
                    return $"{Resources.MTRepRetailOpJournal} - {StartDate.FormatDDMMYY()} - {EndDate.FormatDDMMYY()}";
                else
                    return Resources.MTRepRetailOpJournal + " - " + AdditionalCaption;
            }
        }
        /// <summary>
        /// Edit and delete share the AllowOperation flag, which also gates the draft context
        /// function.
        /// </summary>
        public override bool AllowEdit { get { return AllowOperation; } }
        public override bool AllowView { get { return true; } }
        public override bool AllowDelete { get { return AllowOperation; } }
        public override bool AllowPreview { get { return true; } }
        public override bool AllowDocumentHistory { get { return true; } }

        /// <summary>
        /// With no available storage the user gets a warning naming the login user, and the method
        /// returns null, not a dialog.
        /// </summary>
        public override DataViewParametersDialogWindow CreateDialog(bool useParamValues, bool isRefreshMode)
        {
            if (!TradeSettings.CreateTradeClient().CommonServices.ExistsAvailableStorage())
            {
                QuataVik.SME.Core.UI.MessageBox.Show(string.Format(Common.Resources.AccessToStoragesDenied, Settings.LoginService.UserName), Settings.ProgramName,
                    MessageBoxButton.OK, MessageBoxImage.Warning);
                return null;
            }

            return new DataViewDialog(this, useParamValues, isRefreshMode);
        }
        /// <summary>
        /// SubTotalType and AdditionalCaption are not copied because they only shape the grid and
        /// the caption, not the query.
        /// </summary>
        protected override void ApplyParametersToDataProvider()
        {
            ParametersProvider.StartDate = StartDate;
            ParametersProvider.EndDate = EndDate;
            ParametersProvider.Storage = Storage;
            ParametersProvider.GoodGroup = GoodGroup;
            ParametersProvider.GoodCode = GoodCode;
            ParametersProvider.DocTypes = DocTypes;
            ParametersProvider.ShowSums = ShowSums;
            ParametersProvider.ShowSumsWithVat = ShowSumsWithVat;
            ParametersProvider.ShowCurrSums = ShowCurrSums;
            ParametersProvider.ShowAltUnit = ShowAltUnit;
            ParametersProvider.DocISN = DocISN;
        }
        /// <summary>
        /// Grouping is cleared first, so a run without SubTotalType shows flat rows and a new
        /// subtotal choice replaces the one from a previous load.
        /// </summary>
        public override void BeforeLoadData(DataViewPanel dvp)
        {
            base.BeforeLoadData(dvp);
            dvp.RemoveGrouping();

            dvp.Set_ColumnVisible("Cost", ShowSums);
            dvp.Set_ColumnVisible("CostSum", ShowSums);
            dvp.Set_ColumnVisible("CostWithVAT", ShowSumsWithVat);
            dvp.Set_ColumnVisible("CostSumWithVAT", ShowSumsWithVat);
            dvp.Set_ColumnVisible("CurCost", ShowCurrSums);
            dvp.Set_ColumnVisible("CurrCostSumm", ShowCurrSums);
            // VAT sum appears only when both flags are set; for example, ShowSums true with
            // ShowSumsWithVat false hides it.
            dvp.Set_ColumnVisible("VATSum", ShowSums && ShowSumsWithVat);
            // Kept hidden even when SubTotalType "2" groups by it, so it serves only as the
            // grouping key.
            dvp.Set_ColumnVisible("GroupCodeCaption", false);

            // The Date-then-DocNum order applies only when the panel has no sort, so a sort the
            // user chose survives reloads.
            if (!dvp.IsSorted)
            {
                dvp.Set_ColumnSortOrder("Date", ColumnSortOrder.Ascending);
                dvp.Set_ColumnSortOrder("DocNum", ColumnSortOrder.Ascending);
            }

            // A blank or whitespace code adds neither summaries nor grouping. Any other code adds
            // Quantity and PriceSum sums; then "1" groups by Storage, "2" by GroupCodeCaption and
            // "3" by GoodCode, and any other value leaves the rows ungrouped.
            if (!String.IsNullOrWhiteSpace(SubTotalType))
            {
                dvp.Set_ColumnGroupSummary("Quantity", SummaryItemType.Sum);
                dvp.Set_ColumnGroupSummary("PriceSum", SummaryItemType.Sum);
                switch (SubTotalType)
                {
                    case "1":
                        dvp.GroupByColumns("Storage");
                        break;
                    case "2":
                        dvp.GroupByColumns("GroupCodeCaption");
                        break;
                    case "3":
                        dvp.GroupByColumns("GoodCode");
                        break;
                }
            }
        }

        /// <summary>
        /// Rebuilds the context menu around the focused row; with no focused row, or without
        /// AllowOperation, only the base functions remain.
        /// </summary>
        public override void InitContextFunctions()
        {
            base.InitContextFunctions();

            DataViewPanel dataViewPanel = HostingEnvironment.CurrentViewPanel;
            GoodsRetailOperationsJournalDataProvider.DataRow row = (GoodsRetailOperationsJournalDataProvider.DataRow)dataViewPanel.FocusedRow();
            if (row is not null)
            {
                if (AllowOperation)
                {
                    DocDefinition docDefinition;
                    // Only the focused row's DocType is resolved, even when several rows are
                    // selected.
                    Core.UI.Services.DefinitionMappingsService.TryResolveDocumentDefinition(row.DocType, out docDefinition);
                    // The draft action is offered when that document type allows draft storage, or
                    // when any rows are selected and the DraftSelected setting is on.
                    if (docDefinition.AllowStoreAsDraft || 
                        (dataViewPanel.GetSelectedAny() && Settings.ParametersService.DraftSelected()))
                    {
                        dataViewPanel.AddContextFunction("ContextFunctions", "SetDocDraftState", Common.Resources.SetDocDraft, SetDocDraftState, "", "", true, true, null);
                    }
                }
            }
        }
        /// <summary>
        /// Attaches cache rows to each data row: the material by GoodCode, then the producer by
        /// that material's Producer code.
        /// </summary>
        protected override void SetCacheRow(ExtendableRow row)
        {
            var dataRow = row as GoodsRetailOperationsJournalDataProvider.DataRow;
            dataRow.MaterialCacheRow = TradeSettings.TradeCacheService.Material.GetItem(dataRow.GoodCode, false);
            // When the material is not in the cache, ?. passes null as the producer key.
            dataRow.ProducerCacheRow = TradeSettings.TradeCacheService.Producer.GetItem(dataRow.MaterialCacheRow?.Producer, false);
        }

        /// <summary>
        /// Takes the rows returned by GetSelectedOrFocusedRows, passes their Base objects to
        /// ChangeDocState and asks for the Draft state.
        /// </summary>
        private void SetDocDraftState()
        {
            var drafts = HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<GoodsRetailOperationsJournalDataProvider.DataRow>()
                .Select(p => p.Base).ToList();

            InitContextFunctionsHelper.ChangeDocState(drafts, DocumentStateSE.Draft);
        }

        /// <summary>
        /// Dates are unboxed as nullable DateOnly, so the stored value must be null or a DateOnly.
        /// </summary>
        public DateOnly? StartDate
        {
            get { return (DateOnly?)Parameters["StartDate"].Value; }
            set { Parameters["StartDate"].Value = value; }
        }
        public DateOnly? EndDate
        {
            get { return (DateOnly?)Parameters["EndDate"].Value; }
            set { Parameters["EndDate"].Value = value; }
        }
        /// <summary>
        /// Convert.ToString turns a null value into an empty string, so the string filters never
        /// return null.
        /// </summary>
        public string Storage
        {
            get { return Convert.ToString(Parameters["Storage"].Value); }
            set { Parameters["Storage"].Value = value; }
        }
        public string GoodGroup
        {
            get { return Convert.ToString(Parameters["GoodGroup"].Value); }
            set { Parameters["GoodGroup"].Value = value; }
        }
        public string GoodCode
        {
            get { return Convert.ToString(Parameters["GoodCode"].Value); }
            set { Parameters["GoodCode"].Value = value; }
        }
        public string DocTypes
        {
            get { return Convert.ToString(Parameters["DocTypes"].Value); }
            set { Parameters["DocTypes"].Value = value; }
        }
        /// <summary>
        /// Convert.ToBoolean turns null into false, so an unset flag reads as off.
        /// </summary>
        public bool ShowSums
        {
            get { return Convert.ToBoolean(Parameters["ShowSums"].Value); }
            set { Parameters["ShowSums"].Value = value; }
        }
        public bool ShowSumsWithVat
        {
            get { return Convert.ToBoolean(Parameters["ShowSumsWithVat"].Value); }
            set { Parameters["ShowSumsWithVat"].Value = value; }
        }
        public bool ShowCurrSums
        {
            get { return Convert.ToBoolean(Parameters["ShowCurrSums"].Value); }
            set { Parameters["ShowCurrSums"].Value = value; }
        }
        public bool ShowAltUnit
        {
            get { return Convert.ToBoolean(Parameters["ShowAltUnit"].Value); }
            set { Parameters["ShowAltUnit"].Value = value; }
        }
        public string SubTotalType
        {
            get { return Convert.ToString(Parameters["SubTotalType"].Value); }
            set { Parameters["SubTotalType"].Value = value; }
        }
        /// <summary>
        /// This is a direct unbox, so a null or non-Guid value throws here and in every member that
        /// reads DocISN.
        /// </summary>
        public Guid DocISN
        {
            get { return (Guid)Parameters["DocISN"].Value; }
            set { Parameters["DocISN"].Value = value; }
        }

        /// <summary>
        /// A direct cast, so this can return null, which the single-document caption then shows as
        /// empty.
        /// </summary>
        public string AdditionalCaption
        {
            get { return (string)Parameters["AdditionalCaption"].Value; }
            set { Parameters["AdditionalCaption"].Value = value; }
        }

        /// <summary>
        /// Edits the view's parameters. Each control starts from the view's current values when
        /// useParamValues is true, otherwise from the defaults, and ApplyParams writes them back
        /// through the view's properties.
        /// </summary>
        private class DataViewDialog : DataViewParametersDialogWindow
        {
            private readonly GoodsRetailOperationsJournal _dataView;

            private DateEditControl _startDate;
            private DateEditControl _endDate;
            private MultiSelectDropDownControl _storage;
            private DropDownControl _goodGroup;
            private DropDownControl _goodCode;
            private MultiSelectDropDownControl _docTypes;
            private CheckEditExt _showSums;
            private CheckEditExt _showSumsWithVat;
            private CheckEditExt _showAltUnit;
            private DropDownControl _subTotalType;
            private CheckEditExt _showCurrSums;

            /// <summary>
            /// The same filter instance feeds the goods drop-down, so changing its Group narrows
            /// the goods offered there.
            /// </summary>
            private readonly DropDown.GoodsFilter _goods;

            public DataViewDialog(GoodsRetailOperationsJournal dataView, bool useParamValues, bool isRefreshMode)
                : base(dataView)
            {
                _dataView = dataView;

                Caption = TradeResources.MTRepRetailOpJournal;

                _goods = new GoodsFilter(true, ItemTypesSE.Goods);

                // Read once per dialog; it decides below whether the three sum checkboxes can be
                // changed.
                var showGoodSums = Settings.ParametersService.ShowGoodsCostInReportsAndDocs();

                var layoutGroupParams = AddHorizontalLayoutGroup(header: "");

                // The store-values button and, at the end, the columns-selection tab are added
                // only outside refresh mode.
                if (!isRefreshMode)
                    AddStoreValuesButton(layoutGroupParams);

                _startDate = AddDateControl(layoutGroupParams, "StartDate", Common.Resources.DatePeriod, isRequired: true,
                    captionForStoreValue: Common.Resources.DatePeriodBegin);
                // Without parameter values, the period defaults to the hosting environment's begin
                // and end dates.
                _startDate.EditValue = useParamValues ? dataView.StartDate : Settings.HostingEnvironment.DateBegin;

                _endDate = AddDateControl(layoutGroupParams, "EndDate", "", isRequired: true,
                    captionForStoreValue: Common.Resources.DatePeriodEnd);
                _endDate.EditValue = useParamValues ? dataView.EndDate : Settings.HostingEnvironment.DateEnd;

                AddSpecialDateButton(layoutGroupParams, _startDate, _endDate);

                DXTabControl tabControl = null;
                LayoutGroup layoutGroupMain = null;

                // In single-document mode both date editors become optional and their containers
                // collapse. No tab control is created, so tabControl and layoutGroupMain stay null
                // and are passed that way to every Add call below.
                if (dataView.DocISN != Guid.Empty)
                {
                    _startDate.IsRequired = false;
                    ((System.Windows.Controls.Control)_startDate.Parent).Visibility = System.Windows.Visibility.Collapsed;
                    _endDate.IsRequired = false;
                    ((System.Windows.Controls.Control)_endDate.Parent).Visibility = System.Windows.Visibility.Collapsed;
                }
                else
                {
                    tabControl = AddTabControl();
                    layoutGroupMain = AddTabedGroup(tabControl, Common.Resources.General);
                }

                _storage = AddMultiSelectDropDownControl(layoutGroupMain, "Storage", Common.Resources.Storage, new Storages(), false, !useParamValues);
                _storage.SelectedString = useParamValues ? dataView.Storage : String.Empty;

                _goodGroup = AddDropDownControl(layoutGroupMain, "GoodGroup", Common.Resources.Group, new GoodsGroups(true, false), false, false, !useParamValues, true);
                _goodGroup.Code = useParamValues ? dataView.GoodGroup : string.Empty;
                // The handler is attached through SafeEventHandler's Handler, not directly.
                _goodGroup.EditValueChanged += new SafeEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(GoodsGroup_EditValueChanged).Handler;

                _goodCode = AddDropDownControl(layoutGroupMain, "GoodCode", TradeResources.MaterialValue, _goods, false, false, !useParamValues, true, 8);
                _goodCode.Code = useParamValues ? dataView.GoodCode : string.Empty;

                // The operation-type list offers only these seventeen document types, with their
                // captions as display text.
                _docTypes = AddMultiSelectDropDownControl(layoutGroupMain, "DocTypes", TradeResources.MatRepOperationType,
                    new DocumentType
                    (
                        new List<short>
                        {
                            DocumentTypeSE.MTIncome.Value,
                            DocumentTypeSE.MTInvoice.Value,
							DocumentTypeSE.MTExpense.Value,
                            DocumentTypeSE.MTMove.Value,
                            DocumentTypeSE.MTComplectation.Value,
                            DocumentTypeSE.MTDeComplectation.Value,
                            DocumentTypeSE.MTOverheadExp.Value,
                            DocumentTypeSE.MTReturnToSupplier.Value,
                            DocumentTypeSE.MTReturnFromCustomer.Value,
							DocumentTypeSE.MTBill.Value,
							DocumentTypeSE.MTBillReturn.Value,
                            DocumentTypeSE.MTIncomeImport.Value,
                            DocumentTypeSE.MTIncomeRetail.Value,
							DocumentTypeSE.MTSaleRetail.Value,
							DocumentTypeSE.MTRevaluation.Value,
							DocumentTypeSE.MTRevaluationRetail.Value,
							DocumentTypeSE.MTIncomeRem.Value
                        }, Common.Models.SmartEnums.CaptionMember.Caption
                    ), false, !useParamValues);

                _docTypes.SelectedString = useParamValues ? dataView.DocTypes : String.Empty;

                AddLine(layoutGroupMain);

                _showAltUnit = AddBooleanControl(layoutGroupMain, "ShowAltUnit", TradeResources.ShowALTQUNIT, !useParamValues, false);
                _showAltUnit.IsChecked = useParamValues ? dataView.ShowAltUnit : false;

                _showSums = AddBooleanControl(layoutGroupMain, "ShowSums", TradeResources.ShowNCCSumma, !useParamValues, false);
                _showSums.IsReadOnly = !showGoodSums;

                _showSumsWithVat = AddBooleanControl(layoutGroupMain, "ShowSumsWithVat", TradeResources.ShowNCCSummaWithVAT, !useParamValues, false);
                _showSumsWithVat.IsReadOnly = !showGoodSums;

                _showCurrSums = AddBooleanControl(layoutGroupMain, "ShowCurrSums", String.Format(TradeResources.ShowCurrSumma, MTCurr), !useParamValues, false);
                _showCurrSums.IsReadOnly = !showGoodSums;

                // When showing goods sums is off, the three sum boxes are unchecked and read-only,
                // so ApplyParams writes false for them whatever the view held.
                if (!showGoodSums)
                {
                    _showSums.IsChecked = false;
                    _showSumsWithVat.IsChecked = false;
                    _showCurrSums.IsChecked = false;
                }
                else
                {
                    _showSums.IsChecked = useParamValues ? dataView.ShowSums : false;
                    _showSumsWithVat.IsChecked = useParamValues ? dataView.ShowSumsWithVat : false;
                    _showCurrSums.IsChecked = useParamValues ? dataView.ShowCurrSums : false;
                }

                AddLine(layoutGroupMain);
                _subTotalType = AddDropDownControl(layoutGroupMain, "SubTotalType", Common.Resources.ShowSubTotals, new SmartEnum(typeof(SubTotalTypesSE)), false, false, !useParamValues, true);
                _subTotalType.Code = useParamValues ? dataView.SubTotalType : string.Empty;
                if (!isRefreshMode)
                    AddColumnsSelectionTab(tabControl, layoutGroupMain, null);
            }

            /// <summary>
            /// When the group's value changes, the goods filter is set to the new group code; the
            /// cast requires the editor value to be a string or null.
            /// </summary>
            private void GoodsGroup_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
            {
                if (e.OldValue != e.NewValue)
                    _goods.Group = (String)e.NewValue;
            }

            /// <summary>
            /// Dates are written only in period mode, so single-document mode keeps whatever dates
            /// the view already had. The .Value reads assume that validation already required both
            /// dates.
            /// </summary>
            public override void ApplyParams(bool useParamValues, bool isRefreshMode)
            {
                if (_dataView.DocISN == Guid.Empty)
                {
                    _dataView.StartDate = _startDate.EditValue.Value;
                    _dataView.EndDate = _endDate.EditValue.Value;
                }
                // The multi-select controls hand back their choices as SelectedString, which the
                // view stores unchanged.
                _dataView.Storage = _storage.SelectedString;
                _dataView.GoodGroup = _goodGroup.Code;
                _dataView.GoodCode = _goodCode.Code;
                _dataView.DocTypes = _docTypes.SelectedString;
                _dataView.ShowSums = _showSums.IsChecked.Value;
                _dataView.ShowSumsWithVat = _showSumsWithVat.IsChecked.Value;
                _dataView.ShowCurrSums = _showCurrSums.IsChecked.Value;
                _dataView.ShowAltUnit = _showAltUnit.IsChecked.Value;
                _dataView.SubTotalType = _subTotalType.Code;
            }
            /// <summary>
            /// Period checks run only in period mode. Any exception from base validation,
            /// ValidateWrongPeriod or reading an empty end date goes to the error handler and marks
            /// the dialog invalid, rather than propagating.
            /// </summary>
            protected override void DialogValidation(DialogWindowValidationArgs args)
            {
                try
                {
                    base.DialogValidation(args);
                    if (_dataView.DocISN == Guid.Empty)
                    {
                        ValidationService.ValidateWrongPeriod(_startDate.EditValue, _endDate.EditValue);
                        // The dialog's validity here is the actualness check on the end date.
                        args.isValid = TradeDataViewParametersDialogWindow.CheckPeriodForActualness(_endDate.EditValue.Value);
                    }
                }
                catch (Exception ex)
                {
                    Settings.ErrorHandler(ex);
                    args.isValid = false;
                }
            }
        }
    }
}
