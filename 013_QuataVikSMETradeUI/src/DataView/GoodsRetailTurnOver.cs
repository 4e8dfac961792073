/*
 * Builds a retail goods turnover report with a parameter dialog, column set-up and row actions.
 * The constructor registers named parameters and builds the column list and the wider optional
 * column list. The nested dialog fills its controls from those parameters or from defaults, and
 * ApplyParams writes them back. ApplyParametersToDataProvider then copies them into the provider's
 * parameter object, and BeforeLoadData uses them to set column visibility, sorting and subtotal
 * grouping in the grid. Every typed parameter property reads and writes Parameters by a string
 * key, so the keys in AddParameter, the properties and the dialog controls must stay identical.
 */
using DevExpress.Data;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.SmartEnums;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DropDowns;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.SmartEnums;
using System;
using System.Collections.Generic;
using System.Windows;
using QuataVik.SME.Trade.Common.Models.Caches;
using static QuataVik.SME.Trade.Common.Models.PrintableElements.Label;
using QuataVik.SME.Trade.UI.CustomUIElements;
using QuataVik.SME.Trade.UI.DataView;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Trade.UI.ReportViewers.Goods;
using Ardalis.SmartEnum;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Trade.Client.Data.Reports;
using DataRow = QuataVik.SME.Trade.Client.Data.Reports.GoodsRetailTurnOverDataProvider.DataRow;
using Resources = QuataVik.SME.Trade.Common.Resources;
using CommonResources = QuataVik.SME.Common.Resources;
using TradeResources = QuataVik.SME.Trade.Common.Resources;
using DevExpress.Xpf.Core;

namespace QuataVik.SME.Trade.UI.DataView
{
    /// <summary>
    /// Отчет "Товарный отчет розничной торговли"
    /// </summary>

    [QuataVik.SME.Core.UI.Documents.DataView(Trade.Common.SmartEnums.DataProviderTypeSE.MatRepTurnOverRetailConst)]

    public class GoodsRetailTurnOver : TradeDataView<DataRow, GoodsRetailTurnOverDataProvider.Param>
    {
        /// <summary>
        /// потенциальные колонки
        /// </summary>
        private List<ViewColumn> potentiallyColumns;

        #region Конструкторы ..................................................

        /// <summary>
        /// The provider is created first, then the parameters are registered under the keys the
        /// typed properties read back. potentiallyColumns is filled from this.Columns.ViewList only
        /// after FillColumnsFromDataProvider, so it holds whatever columns that call produced.
        /// Material and producer cache columns are appended after them.
        /// </summary>
        public GoodsRetailTurnOver()
        {
            this.DataProvider = new GoodsRetailTurnOverDataProvider(TradeSettings.CreateTradeClient());

            // Both dates default to the hosting environment's period and display as "dd/MM/yy".
            // The key "Group" backs the GoodGroup property and "GoodCode" backs Good, so those
            // property names differ from their keys.
            this.AddParameter("StartDate", CommonResources.DatePeriodBegin, HostingEnvironment.DateBegin, "dd/MM/yy");
            this.AddParameter("EndDate", CommonResources.DatePeriodEnd, HostingEnvironment.DateEnd, "dd/MM/yy");
            this.AddParameter("Storage", CommonResources.Storage, "");
            this.AddParameter("Group", CommonResources.Group, "");
            this.AddParameter("GoodCode", Resources.MaterialValue, "");

            // All flags start false, and SubTotalType starts empty, which BeforeLoadData treats as
            // "no subtotals".
            this.AddParameter("ShowAltUnit", Resources.ShowALTQUNIT, false);
            this.AddParameter("ShowByPrices", Resources.ByDifPrices, false);
            this.AddParameter("DetailByStorage", Resources.DetailByStorage, false);
            this.AddParameter("DetailByOper", Resources.OperationDetail, false);
            this.AddParameter("SubTotalType", CommonResources.ShowSubTotals, "");

            // Must run before potentiallyColumns is built, because that list copies the columns it
            // leaves in this.Columns.
            this.FillColumnsFromDataProvider();

            // заполняем потенциальные колонки
            potentiallyColumns = new List<ViewColumn>();

            // добавляем основные колонки
            potentiallyColumns.AddRange(this.Columns.ViewList);

            // товары
            potentiallyColumns.AddRange(Cache.MaterialCache.GetDataViewColumns(Resources.MaterialValue, "", "", false, false, false, true, true));

            // производители товара
            potentiallyColumns.AddRange(Cache.ProducerCache.GetDataViewColumns(CommonResources.Producer, "", ""));
        }

        /// <summary>
        /// Устанавливает свойства колонок из DataProvider
        /// </summary>
        protected override void SetColumnsProperties()
        {
            // The base call runs first so these overrides are applied on top of the provider's
            // settings. The flagged columns are the aggregated In/Out pairs, every per-operation
            // pair, Price and GroupCodeCaption, which are the same columns BeforeLoadData switches
            // on and off per load.
            base.SetColumnsProperties();
            this.Columns["Price"].IsSystem = true;
            this.Columns["QTYInIncome"].IsSystem = true;
            this.Columns["SumInIncome"].IsSystem = true;
            this.Columns["QTYInReturnFromCustomer"].IsSystem = true;
            this.Columns["SumInReturnFromCustomer"].IsSystem = true;
            this.Columns["QTYInMove"].IsSystem = true;
            this.Columns["SumInMove"].IsSystem = true;
            this.Columns["QTYInMTRetailRevaluation"].IsSystem = true;
            this.Columns["SumInMTRetailRevaluation"].IsSystem = true;
            this.Columns["QTYInMTRem"].IsSystem = true;
            this.Columns["SumInMTRem"].IsSystem = true;
            this.Columns["QTYOutSaleRetail"].IsSystem = true;
            this.Columns["SumOutSaleRetail"].IsSystem = true;
            this.Columns["QTYOutMTExpense"].IsSystem = true;
            this.Columns["SumOutMTExpense"].IsSystem = true;
            this.Columns["QTYOutMove"].IsSystem = true;
            this.Columns["SumOutMove"].IsSystem = true;
            this.Columns["QTYOutMTRetailRevaluation"].IsSystem = true;
            this.Columns["SumOutMTRetailRevaluation"].IsSystem = true;
            this.Columns["QtyIn"].IsSystem = true;
            this.Columns["SumIn"].IsSystem = true;
            this.Columns["QtyOut"].IsSystem = true;
            this.Columns["SumOut"].IsSystem = true;
            this.Columns["QTYInBillReturn"].IsSystem = true;
            this.Columns["SumInBillReturn"].IsSystem = true;
            this.Columns["GroupCodeCaption"].IsSystem = true;
            // GoodID and Unit are hidden outright and are not touched again in BeforeLoadData.
            this.Columns["GoodID"].Visible = false;
            this.Columns["Unit"].Visible = false;
        }

        #endregion

        #region Свойства ..................................................

        /// <summary>
        /// Loading progress is always shown inside the view.
        /// </summary>
        public override LoadIndication LoadingIndication
        {
            get { return LoadIndication.AlwaysInside; }
        }

        public override string HelpId
        {
            get
            {
                return "Sales_Reports_TurnOverRetail";
            }
        }

        /// <summary>
        /// Returning true lets the view open CreateDialog to edit its parameters.
        /// </summary>
        public override bool DialogSupported
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// The title resource is followed by the start and end dates in day/month/year form, so the
        /// caption changes whenever the period parameters change.
        /// </summary>
        public override string Caption
        {
            get
            {
                return Resources.MTRepRetailTurn + " " + StartDate.FormatDDMMYY() + " - " + EndDate.FormatDDMMYY();
            }
        }

        /// <summary>
        /// Returns the list built once in the constructor: the base columns plus material and
        /// producer cache columns.
        /// </summary>
        public override List<ViewColumn> PotentiallyColumns
        {
            get { return potentiallyColumns; }
        }
        #endregion

        #region Методы ..................................................

        /// <summary>
        /// Grouping left from a previous load is removed first, so subtotal grouping below starts
        /// clean each time. DetailByOper chooses between two layouts. When true, the per-operation
        /// Qty/Sum pairs, Storage and StorageCaption are shown and the aggregated
        /// QtyIn/SumIn/QtyOut/SumOut are hidden. When false, the opposite holds.
        /// </summary>
        public override void BeforeLoadData(QuataVik.SME.Core.UI.DataViews.DataViewPanel dvp)
        {
            base.BeforeLoadData(dvp);

            dvp.RemoveGrouping();
            dvp.Set_ColumnVisible("QtyIn", !this.DetailByOper);
            dvp.Set_ColumnVisible("SumIn", !this.DetailByOper);
            dvp.Set_ColumnVisible("QtyOut", !this.DetailByOper);
            dvp.Set_ColumnVisible("SumOut", !this.DetailByOper);
            // Price is shown only when the report is split by different prices.
            dvp.Set_ColumnVisible("Price", this.ShowByPrices);
            dvp.Set_ColumnVisible("GroupCodeCaption", false);
            dvp.Set_ColumnVisible("QTYInIncome", this.DetailByOper);
            dvp.Set_ColumnVisible("SumInIncome", this.DetailByOper);
            dvp.Set_ColumnVisible("QTYInReturnFromCustomer", this.DetailByOper);
            dvp.Set_ColumnVisible("SumInReturnFromCustomer", this.DetailByOper);
            dvp.Set_ColumnVisible("QTYInMove", this.DetailByOper);
            dvp.Set_ColumnVisible("SumInMove", this.DetailByOper);
            dvp.Set_ColumnVisible("QTYInMTRetailRevaluation", this.DetailByOper);
            dvp.Set_ColumnVisible("SumInMTRetailRevaluation", this.DetailByOper);
            dvp.Set_ColumnVisible("QTYInMTRem", this.DetailByOper);
            dvp.Set_ColumnVisible("SumInMTRem", this.DetailByOper);
            dvp.Set_ColumnVisible("QTYInBillReturn", this.DetailByOper);
            dvp.Set_ColumnVisible("SumInBillReturn", this.DetailByOper);
            dvp.Set_ColumnVisible("QTYOutSaleRetail", this.DetailByOper);
            dvp.Set_ColumnVisible("SumOutSaleRetail", this.DetailByOper);
            dvp.Set_ColumnVisible("QTYOutMTExpense", this.DetailByOper);
            dvp.Set_ColumnVisible("SumOutMTExpense", this.DetailByOper);
            dvp.Set_ColumnVisible("QTYOutMove", this.DetailByOper);
            dvp.Set_ColumnVisible("SumOutMove", this.DetailByOper);
            dvp.Set_ColumnVisible("QTYOutMTRetailRevaluation", this.DetailByOper);
            dvp.Set_ColumnVisible("SumOutMTRetailRevaluation", this.DetailByOper);
            dvp.Set_ColumnVisible("Storage", this.DetailByOper);
            dvp.Set_ColumnVisible("StorageCaption", this.DetailByOper);
            // The default order of GoodCode then Storage is applied only when the user has not
            // sorted, so a user's own sort survives a reload.
            if (!dvp.IsSorted)
            {
                dvp.Set_ColumnSortOrder("GoodCode", ColumnSortOrder.Ascending);
                dvp.Set_ColumnSortOrder("Storage", ColumnSortOrder.Ascending);
            }
            // An empty or whitespace SubTotalType skips all of this. Any other value adds group
            // sums for the begin, in, out and end quantity and amount columns.
            if (!string.IsNullOrWhiteSpace(this.SubTotalType))
            {
                dvp.Set_ColumnGroupSummary("QtyBegin", SummaryItemType.Sum);
                dvp.Set_ColumnGroupSummary("SumBegin", SummaryItemType.Sum);
                dvp.Set_ColumnGroupSummary("QtyIn", SummaryItemType.Sum);
                dvp.Set_ColumnGroupSummary("SumIn", SummaryItemType.Sum);
                dvp.Set_ColumnGroupSummary("QtyOut", SummaryItemType.Sum);
                dvp.Set_ColumnGroupSummary("SumOut", SummaryItemType.Sum);
                dvp.Set_ColumnGroupSummary("QtyEnd", SummaryItemType.Sum);
                dvp.Set_ColumnGroupSummary("SumEnd", SummaryItemType.Sum);
                // "1" groups by Storage, "2" by GroupCodeCaption (hidden above but still usable as
                // a group column) and "3" by GoodCode. Any other non-empty code keeps the sums but
                // adds no grouping.
                switch (this.SubTotalType)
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
        /// Both row actions are registered only when the current panel has a focused row. Each one
        /// reads the selection again when it is invoked.
        /// </summary>
        public override void InitContextFunctions()
        {
            base.InitContextFunctions();

            if (HostingEnvironment.CurrentViewPanel.FocusedRow() != null)
            {
                HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", "ShowMTTAccount",
                                                                       Resources.TAccount, ShowMTTAccount);
                HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", "PrintLabel",
                                                                       Resources.PrintLabel, PrintLabel, "", "", false);
            }
        }

        /// <summary>
        /// Each selected or focused row is looked up in the material cache by GoodCode. Rows with
        /// no cache entry, or whose type is not a good, are skipped. The label dialog opens even
        /// when none qualify, and then gets an empty list.
        /// </summary>
        private void PrintLabel()
        {
            List<GoodLabelRow> lbr = new List<GoodLabelRow>();
            GoodLabelRow labelRow = new GoodLabelRow();
            MaterialCacheRow row;
            foreach (DataRow selectedRow in HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<DataRow>())
            {
                row = TradeSettings.TradeCacheService.Material.GetItem(selectedRow.GoodCode);
                if (row != null && row.Type == GoodsTypesSE.Good)
                {
                    labelRow = InitContextFunctionsHelper.BuildLabelGoodRow(row);
                    lbr.Add(labelRow);
                }
            }
            QuataVik.SME.Trade.UI.CustomUIElements.PrintLabelDialog dialog = new PrintLabelDialog(null, null, lbr);
            dialog.Invoke();
        }

        /// <summary>
        /// One selected row opens a single-good T-account viewer. Any other count, including zero,
        /// uses list mode with one entry per row. In both modes the storage is passed only when
        /// DetailByStorage is on, since rows carry a meaningful storage only then.
        /// </summary>
        private void ShowMTTAccount()
        {
            List<DataRow> @gd = HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<DataRow>();
            MTAccountReportViewer rep;

            if (gd.Count == 1)
            {
                rep = new MTAccountReportViewer(false);
                rep.GoodCode = gd[0].GoodCode;
                if (DetailByStorage)
                    rep.Storage = gd[0].Storage;
            }
            else
            {
                List<ListOfSelectedMaterialStorage> lmkr = new List<ListOfSelectedMaterialStorage>();
                ListOfSelectedMaterialStorage mkr;
                foreach (DataRow g in gd)
                {
                    mkr = new ListOfSelectedMaterialStorage();
                    mkr.GoodCode = g.GoodCode;
                    if (DetailByStorage)
                        mkr.Storage = g.Storage;
                    lmkr.Add(mkr);
                }
                rep = new MTAccountReportViewer(true, lmkr);
            }

            // The period and unit option are copied from this view. StartDate.Value and
            // EndDate.Value need both dates to be set.
            rep.ShowFromTurns = true;
            rep.StartDate = this.StartDate.Value;
            rep.EndDate = this.EndDate.Value;
            rep.ShowAltUnit = this.ShowAltUnit;
            rep.Show(true, true);
        }

        /// <summary>
        /// Устанавливает MaterialCacheRow
        /// </summary>
        protected override void SetCacheRow(ExtendableRow row)
        {
            // Looks up the row's GoodCode in the trade material cache and stores the found entry
            // on the row.
            var r = row as DataRow;
            r.MaterialCacheRow = TradeSettings.TradeCacheService.Material.GetItem(r.GoodCode);
            r.MaterialCacheRow = TradeSettings.TradeCacheService.Material.GetItem(r.GoodCode);
        }

        /// <summary>
        /// When the current user has no available storage, a warning naming the user is shown and
        /// null is returned instead of a dialog.
        /// </summary>
        public override DataViewParametersDialogWindow CreateDialog(bool useParamValues, bool isRefreshMode)
        {
            if (!TradeSettings.CreateTradeClient().CommonServices.ExistsAvailableStorage())
            {
                QuataVik.SME.Core.UI.MessageBox.Show(string.Format(CommonResources.AccessToStoragesDenied, LoginService.UserName),
                                Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Warning);
                return null;
            }
            return new DataViewDialog(this, useParamValues, isRefreshMode);
        }

        /// <summary>
        /// The provider gets the period, filters and flags. SubTotalType is not passed, because it
        /// only affects grid grouping in BeforeLoadData. GoodGroup maps to the provider's Group and
        /// Good to GoodCode.
        /// </summary>
        protected override void ApplyParametersToDataProvider()
        {
            this.ParametersProvider.StartDate = this.StartDate.Value;
            this.ParametersProvider.EndDate = this.EndDate.Value;
            this.ParametersProvider.Storage = this.Storage;
            this.ParametersProvider.Group = this.GoodGroup;
            this.ParametersProvider.GoodCode = this.Good;
            this.ParametersProvider.ShowAltUnit = this.ShowAltUnit;
            this.ParametersProvider.DetailByStorage = this.DetailByStorage;
            this.ParametersProvider.DetailByOper = this.DetailByOper;
            this.ParametersProvider.ShowByPrices = this.ShowByPrices;
        }

        #endregion

        #region Параметры .....................................................

        /// <summary>
        /// The stored value is cast back to a nullable date, so the parameter must hold a DateOnly
        /// or null.
        /// </summary>
        public DateOnly? StartDate
        {
            get { return (DateOnly?)this.Parameters["StartDate"].Value; }
            set { this.Parameters["StartDate"].Value = value; }
        }

        public DateOnly? EndDate
        {
            get { return (DateOnly?)this.Parameters["EndDate"].Value; }
            set { this.Parameters["EndDate"].Value = value; }
        }

        /// <summary>
        /// Convert.ToString turns a null parameter into an empty string, so "no storage filter"
        /// always reads as "". The value is the multi-select control's selected string.
        /// </summary>
        public string Storage
        {
            get
            {
                return Convert.ToString(this.Parameters["Storage"].Value);
            }
            set { this.Parameters["Storage"].Value = value; }
        }

        public string GoodGroup
        {
            get
            {
                return Convert.ToString(this.Parameters["Group"].Value);
            }
            set { this.Parameters["Group"].Value = value; }
        }

        public string Good
        {
            get
            {
                return Convert.ToString(this.Parameters["GoodCode"].Value);
            }
            set { this.Parameters["GoodCode"].Value = value; }
        }

        /// <summary>
        /// Convert.ToBoolean turns a null parameter into false, so an unset flag reads as off.
        /// </summary>
        public bool ShowAltUnit
        {
            get
            {
                return Convert.ToBoolean(this.Parameters["ShowAltUnit"].Value);
            }
            set { this.Parameters["ShowAltUnit"].Value = value; }
        }

        public bool DetailByStorage
        {
            get
            {
                return Convert.ToBoolean(this.Parameters["DetailByStorage"].Value);
            }
            set { this.Parameters["DetailByStorage"].Value = value; }
        }

        public bool DetailByOper
        {
            get
            {
                return Convert.ToBoolean(this.Parameters["DetailByOper"].Value);
            }
            set { this.Parameters["DetailByOper"].Value = value; }
        }

        /// <summary>
        /// Holds a SubTotalTypesSE code. BeforeLoadData and the dialog treat "1" as grouping by
        /// storage.
        /// </summary>
        public string SubTotalType
        {
            get
            {
                return Convert.ToString(this.Parameters["SubTotalType"].Value);
            }
            set { this.Parameters["SubTotalType"].Value = value; }
        }

        public bool ShowByPrices
        {
            get
            {
                return Convert.ToBoolean(this.Parameters["ShowByPrices"].Value);
            }
            set { this.Parameters["ShowByPrices"].Value = value; }
        }

        #endregion

        #region Диалог ....................................................

        /// <summary>
        /// Диалог оконфигурирования представления
        /// </summary>
        private class DataViewDialog : DataViewParametersDialogWindow
        {
            /// <summary>
            /// The view whose parameters this dialog reads at construction and writes in
            /// ApplyParams.
            /// </summary>
            private readonly GoodsRetailTurnOver _dataView;

            private DateEditControl _startDate;
            private DateEditControl _endDate;
            private DropDownControl _subTotalType;
            private DropDownControl _goodGroup;
            private DropDownControl _good;

            private MultiSelectDropDownControl _storage;

            private CheckEditExt _showAltUnit;
            private CheckEditExt _showByPrices;
            private CheckEditExt _detailByStorages;
            private CheckEditExt _detailByOperations;

            /// <summary>
            /// A goods filter shared with the material drop-down. Changing the group drop-down
            /// narrows it through GoodsGroup_EditValueChanged.
            /// </summary>
            private readonly GoodsFilter _goods;

            /// <summary>
            /// With useParamValues each control starts from the view's current parameter. Otherwise
            /// it starts from the defaults: the hosting period, empty codes and unchecked flags. In
            /// refresh mode the store-values button and the column selection tab are left out.
            /// </summary>
            public DataViewDialog(GoodsRetailTurnOver dataView, bool useParamValues, bool isRefreshMode)
                : base(dataView, null)
            {
                _dataView = dataView;
                this.Caption = TradeResources.MTRepRetailTurn;

                // товары ------------------------------------------

                _goods = new GoodsFilter(true, ItemTypesSE.Goods);

                // основные
                LayoutGroupExt groupMain = this.AddHorizontalLayoutGroup(null);

                // кнопка "Сохранить параметры"
                if (!isRefreshMode) AddStoreValuesButton(groupMain);

                // Дата периода
                _startDate = this.AddDateControl(groupMain, "StartDate", CommonResources.DatePeriod, false, true, !useParamValues, CommonResources.DatePeriodBegin);
                // Default start and end dates come from the hosting environment, matching the
                // constructor defaults.
                _startDate.EditValue = useParamValues ? _dataView.StartDate : HostingEnvironment.DateBegin;

                _endDate = this.AddDateControl(groupMain, "EndDate", "", false, true, !useParamValues, CommonResources.DatePeriodEnd);
                _endDate.EditValue = useParamValues ? _dataView.EndDate : HostingEnvironment.DateEnd;

                this.AddSpecialDateButton(groupMain, _startDate, _endDate); // кнопки выбора конкретных периодов

                //  таб.контрол
                DXTabControl tabControl = this.AddTabControl(null);
                // Основные -----------------------------------------

                // tab
                LayoutGroup groupGeneral = this.AddTabedGroup(tabControl, CommonResources.General);

                // Склад
                _storage = this.AddMultiSelectDropDownControl(groupGeneral, "Storage", CommonResources.Storage,
                    new Storages(true, true), false, !useParamValues);
                // An empty selected string means no storage filter, matching the Storage
                // property's "" for unset.
                _storage.SelectedString = useParamValues ? _dataView.Storage : string.Empty;

                // Группа
                _goodGroup = this.AddDropDownControl(groupGeneral, "Group", CommonResources.Group,
                    new GoodsGroups(true, false));
                _goodGroup.Code = useParamValues ? _dataView.GoodGroup : string.Empty;
                // Group changes are forwarded to the shared goods filter so the material list
                // follows the chosen group.
                _goodGroup.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(GoodsGroup_EditValueChanged).Handler;

                // материал
                _good = this.AddDropDownControl(groupGeneral, "GoodCode", TradeResources.MaterialValue,
                    _goods);
                _good.Code = useParamValues ? _dataView.Good : string.Empty;

                this.AddLine(groupGeneral);

                _showAltUnit = this.AddBooleanControl(groupGeneral, "ShowAltUnit", TradeResources.ShowALTQUNIT, !useParamValues);
                _showAltUnit.IsChecked = (useParamValues ? _dataView.ShowAltUnit : false);

                this.AddLine(groupGeneral);

                _showByPrices = this.AddBooleanControl(groupGeneral, "ShowByPrices", TradeResources.ByDifPrices, !useParamValues);
                _showByPrices.IsChecked = (useParamValues ? _dataView.ShowByPrices : false);

                _detailByStorages = this.AddBooleanControl(groupGeneral, "DetailByStorage", TradeResources.DetailByStorage, !useParamValues);
                _detailByStorages.IsChecked = (useParamValues ? _dataView.DetailByStorage : false);

                _detailByOperations = this.AddBooleanControl(groupGeneral, "DetailByOper", TradeResources.OperationDetail, !useParamValues);
                _detailByOperations.IsChecked = (useParamValues ? _dataView.DetailByOper : false);

                this.AddLine(groupGeneral);

                _subTotalType = this.AddDropDownControl(groupGeneral, "SubTotalType", CommonResources.ShowSubTotals, new QuataVik.SME.Core.UI.DropDowns.SmartEnum(typeof(SubTotalTypesSE)),
                   false, false, !useParamValues);
                _subTotalType.Code = useParamValues ? _dataView.SubTotalType : string.Empty;
                // Choosing a subtotal type locks the detail check boxes. See
                // SubTotalType_EditValueChanged.
                _subTotalType.EditValueChanged += SubTotalType_EditValueChanged;

                //tab
                if (!isRefreshMode) AddColumnsSelectionTab(tabControl, groupGeneral, null);
            }

            /// <summary>
            /// Обработчик события изменения свойства EditValue 
            /// для группы материалов в фильтре товаров.
            /// </summary>
            private void GoodsGroup_EditValueChanged(object sender, EditValueChangedEventArgs e)
            {

                // Only a changed value updates the filter. The new group code is stored as the
                // filter's Group, which the material drop-down built on _goods uses.
                if (e.OldValue != e.NewValue)
                    _goods.Group = (string)e.NewValue;
            }
            /// <summary>
            /// Copies every control back into the view's parameters. IsChecked.Value needs each
            /// check box to hold true or false, which the constructor ensures by always assigning
            /// one.
            /// </summary>
            public override void ApplyParams(bool useParamValues, bool isRefreshMode)
            {
                _dataView.StartDate = _startDate.EditValue;
                _dataView.EndDate = _endDate.EditValue;
                _dataView.Storage = _storage.SelectedString;
                _dataView.GoodGroup = _goodGroup.Code;
                _dataView.Good = _good.Code;
                _dataView.ShowAltUnit = _showAltUnit.IsChecked.Value;
                _dataView.DetailByStorage = _detailByStorages.IsChecked.Value;
                _dataView.DetailByOper = _detailByOperations.IsChecked.Value;
                _dataView.SubTotalType = _subTotalType.Code;
                _dataView.ShowByPrices = _showByPrices.IsChecked.Value;
            }

            #region Overrides of DataViewParametersDialogWindow

            /// <summary>
            /// Выполняет доп. проверку введенных в диалоге данных
            /// </summary>
            protected override void DialogValidation(DialogWindowValidationArgs args)
            {
                // Base checks run first, then the period check. The actuality check on the end
                // date then sets isValid, replacing the value left by the base. Any exception from
                // these steps goes to the common error handler and marks the dialog invalid.
                try
                {
                    base.DialogValidation(args);
                    ValidationService.ValidateWrongPeriod(_startDate.EditValue, _endDate.EditValue, true);
                    args.isValid = TradeDataViewParametersDialogWindow.CheckPeriodForActualness(_endDate.EditValue.Value);
                }
                catch (Exception error)
                {
                    Settings.ErrorHandler(error, true);
                    args.isValid = false;
                }
            }

            #endregion

            /// <summary>
            /// A non-empty code that passes validation unchecks and locks per-operation detail, so
            /// subtotals never come with per-operation columns. Code "1" groups by storage, so it
            /// also forces storage detail on and locks it; other codes unlock storage detail.
            /// Clearing the code unlocks both boxes and leaves their current values.
            /// </summary>
            private void SubTotalType_EditValueChanged(object sender, EditValueChangedEventArgs e)
            {
                if (!string.IsNullOrWhiteSpace(_subTotalType.Code) && _subTotalType.DoValidate())
                {
                    if (_subTotalType.Code == "1")
                    {
                        _detailByStorages.IsChecked = true;
                        _detailByStorages.IsReadOnly = true;
                    }
                    else
                        _detailByStorages.IsReadOnly = false;
                    _detailByOperations.IsChecked = false;
                    _detailByOperations.IsReadOnly = true;
                }
                else
                {
                    _detailByStorages.IsReadOnly = false;
                    _detailByOperations.IsReadOnly = false;
                }
            }
        }

        #endregion
    }
}
