/*
 * Shows the price directory filtered by a date period, a price type, a material code and a
 * material group, all held as named view parameters. The constructor registers those parameters
 * and can seed the material code with a comma-joined list of preselected goods. The nested dialog
 * edits the parameters, ApplyParams writes them back to the view, and
 * ApplyParametersToDataProvider copies them into the provider's parameter object. The caption is
 * rebuilt from the same parameters with the help of the material and price-type caches. Label
 * printing, barcode viewing and the Add command act on the focused or selected grid rows.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Trade.Common;
using static QuataVik.SME.Trade.Common.Models.PrintableElements.Label;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements;
using QuataVik.SME.Trade.UI.Directory;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Helpers;
using DevExpress.Data;
using DevExpress.Xpf.LayoutControl;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Generic;
using System.Data;
using static QuataVik.SME.Core.UI.Settings;

namespace QuataVik.SME.Trade.UI.DataView
{
    /// <summary>
    /// Справочник цен
    /// </summary>
    [DataView(10029)]
    public class Prices : TradeDirectoryDataView<Client.Data.Directories.PricesDataProvider.DataRow, Client.Data.Directories.PricesDataProvider.Param>
    {
        /// <summary>
        /// Fixed at construction, and it controls whether the material code and group can be edited
        /// and how the caption reads the material code.
        /// </summary>
        private readonly bool _isSelectedGoods;

        /// <summary>
        /// Resolved from the application-wide service provider when the view is created;
        /// GetRequiredService throws if no IDataViewService is registered.
        /// </summary>
        protected IDataViewService _dataViewService = Settings.ServiceProvider.GetRequiredService<IDataViewService>();
        #region Свойства

        public override short DirectoryType { get { return DirectoryTypeSE.Price.Value; } }

        /// <summary>
        /// Дата начала периода
        /// </summary>
        public System.DateOnly? StartDate
        {
            // Unboxes the stored parameter value, so the parameter must hold a DateOnly or null;
            // any other type makes the cast throw InvalidCastException.
            get { return (System.DateOnly?)Parameters["StartDate"].Value; }
            set { Parameters["StartDate"].Value = value; }
        }

        /// <summary>
        /// Дата окончания периода
        /// </summary>
        public System.DateOnly? EndDate
        {
            get { return (System.DateOnly?)Parameters["EndDate"].Value; }
            set { Parameters["EndDate"].Value = value; }
        }

        /// <summary>
        /// Код мат. ценности
        /// </summary>
        public string MTCode
        {
            // Convert.ToString turns a null parameter value into an empty string, which is why the
            // code tests these properties with IsNullOrWhiteSpace rather than against null.
            get { return Convert.ToString(Parameters["MTCode"].Value); }
            set { Parameters["MTCode"].Value = value; }
        }

        /// <summary>
        /// Код группы
        /// </summary>
        public string MTGroup
        {
            get { return Convert.ToString(Parameters["MTGroup"].Value); }
            set { Parameters["MTGroup"].Value = value; }
        }

        /// <summary>
        /// Код вида цены
        /// </summary>
        public string PriceType
        {
            get { return Convert.ToString(Parameters["PriceType"].Value); }
            set { Parameters["PriceType"].Value = value; }
        }
        #endregion

        #region Конструкторы

        public Prices(List<string> selectedGoodsList = null)
        {
            // True only for two or more goods. For example, ["A1"] gives false, so that single
            // code is treated as an ordinary material filter. ["A1","B2"] gives true, and the
            // material and group controls are then left out of the dialog.
            _isSelectedGoods = selectedGoodsList != null && selectedGoodsList.Count > 1;

            //Create DataProvider
            DataProvider = new Client.Data.Directories.PricesDataProvider(TradeSettings.CreateTradeClient());

            //Init Parameters
            AddParameter("StartDate", SME.Common.Resources.DatePeriodBegin, HostingEnvironment.DateBegin, "dd/MM/yy");
            // The default period comes from the hosting environment's current begin and end dates,
            // shown in dd/MM/yy format.
            AddParameter("EndDate", SME.Common.Resources.DatePeriodEnd, HostingEnvironment.DateEnd, "dd/MM/yy");
            AddParameter("PriceType", Common.Resources.PriceType, string.Empty);
            // The material and group parameters receive !_isSelectedGoods as their last argument.
            // This matches the dialog, which creates no material or group controls when several
            // goods were passed in.
            AddParameter("MTCode", Common.Resources.MaterialOrService, string.Empty, "", !_isSelectedGoods);
            AddParameter("MTGroup", SME.Common.Resources.Group, string.Empty, "", !_isSelectedGoods);
            
            if (selectedGoodsList != null)
            {
                // Must run after AddParameter, because the setter writes into
                // Parameters["MTCode"], which has to exist first. For example, ["A1","B2"] becomes
                // "A1,B2". The caption never looks up such a joined value, because
                // _isSelectedGoods is then true.
                MTCode = string.Join(",", selectedGoodsList);
            }
            // Runs after DataProvider is assigned, because the columns are taken from that
            // provider.
            FillColumnsFromDataProvider();
        }
        #endregion

        #region DataHandlers

        public override void BeforeLoadData(DataViewPanel dvp)
        {
            base.BeforeLoadData(dvp);
            // The MTID column is hidden on every load, whatever the user's sort state.
            dvp.Set_ColumnVisible("MTID", false);
            if (!dvp.IsSorted)
            {
                // Both sorts are set only when the grid has no sort yet. Date is set first and
                // then MTCode, both descending.
                dvp.Set_ColumnSortOrder("Date", ColumnSortOrder.Descending);
                dvp.Set_ColumnSortOrder("MTCode", ColumnSortOrder.Descending);
            }
        }
        #endregion

        public override string HelpId { get { return "Purchases_Lists_Productsandservicessublist_Prices"; } }

        /// <summary>
        /// The caption is rebuilt from the current parameters each time it is read. It can
        /// therefore throw whenever InnerCaption does.
        /// </summary>
        public override string Caption { get { return InnerCaption(); } }

        /// <summary>
        /// Chooses one of six resource formats. If no single material is filtered (the code is
        /// empty or several goods were passed in), the choice depends only on whether a price type
        /// is set. Otherwise the material is looked up in the cache, and Goods selects the goods
        /// formats while any other type selects the service formats. Each format is then split
        /// again by whether a price type is set.
        /// </summary>
        private string InnerCaption()
        {
            string resultCaption;
            var caption = string.Empty;

            //заполним представление Вида цены, если оно задано
            if (!string.IsNullOrWhiteSpace(PriceType))
            {
                // Fetches the display caption of the chosen price type from the trade cache. The
                // branches that use it show it next to the price-type code.
                caption = TradeSettings.TradeCacheService.PriceType.GetItem(PriceType)
                                                                   .Caption;
            }

            // Если не заданы параметры фильтра
            if (string.IsNullOrWhiteSpace(MTCode) || _isSelectedGoods)
            {
                // Если не задан Вид цен, то это заголовок для цен на все МЦ
                if (string.IsNullOrWhiteSpace(PriceType))
                {
                    resultCaption = string.Format(Common.Resources.MTAndServicesPrices,
                                                                     StartDate.FormatDDMMYY(),
                                                                     EndDate.FormatDDMMYY());
                }
                // если задан Вид цен, то это заголовок для цен на все МЦ по виду цены                                                                  
                else
                {
                    // Format arguments in order: period start, period end, price-type code,
                    // price-type caption.
                    resultCaption = string.Format(Common.Resources.MTAndServicesPriceType,
                                                                     StartDate.FormatDDMMYY(),
                                                                     EndDate.FormatDDMMYY(),
                                                                     PriceType,
                                                                     caption);
                }
            }
            // Если заданы параметры фильтра MTCode
            else
            {
                // In this branch MTCode holds one code, because a comma-joined list always sets
                // _isSelectedGoods and takes the branch above.
                var materialCache = TradeSettings.TradeCacheService.Material.GetItem(MTCode);
                if (materialCache != null)
                {
                    // Only the Goods item type gets the goods wording; any other type gets the
                    // service wording.
                    if (materialCache.Type == ItemTypesSE.Goods.Value)
                    {
                        // Если не задан Вид цен, то заголовок для цен выбранной MTCode
                        if (string.IsNullOrWhiteSpace(PriceType))
                        {
                            resultCaption = string.Format(Common.Resources.MTPrices,
                                                                             StartDate.FormatDDMMYY(),
                                                                             EndDate.FormatDDMMYY(),
                                                                             MTCode,
                                                                             materialCache.Caption);
                        }
                        else
                        {
                            // Если задан Вид цен, то заголовок для цен выбранной MTCode по заданному виду цены
                            resultCaption = string.Format(Common.Resources.MTPricesByPriceType,
                                                                             StartDate.FormatDDMMYY(),
                                                                             EndDate.FormatDDMMYY(),
                                                                             MTCode,
                                                                             materialCache.Caption,
                                                                             PriceType + " - " + caption);
                        }
                    }
                    // услуга
                    else
                    {
                        // Если не задан Вид цен, то заголовок для цен выбранной MTCode
                        if (string.IsNullOrWhiteSpace(PriceType))
                        {
                            resultCaption = string.Format(Common.Resources.ServicePrices,
                                                                             StartDate.FormatDDMMYY(),
                                                                             EndDate.FormatDDMMYY(),
                                                                             MTCode,
                                                                             materialCache.Caption);
                        }
                        else
                        {
                            // Если задан Вид цен, то заголовок для цен выбранной MTCode по заданному виду цены
                            resultCaption = string.Format(Common.Resources.ServicePricesByPriceType,
                                                                             StartDate.FormatDDMMYY(),
                                                                             EndDate.FormatDDMMYY(),
                                                                             MTCode,
                                                                             materialCache.Caption,
                                                                             PriceType + " - " + caption);
                        }
                    }
                }
                else
                {
                    // A code missing from the material cache throws an ASException that carries
                    // the code, so no caption is produced and the exception leaves the Caption
                    // getter.
                    throw new ASException(string.Format(Common.Resources.MaterialNotExist, MTCode));
                }
            }

            return resultCaption;
        }

        /// <summary>
        /// Отображить диалог параметров справочника цен
        /// </summary>
        public override bool DialogSupported { get { return true; } }

        /// <summary>
        /// Loading this view shows no load indicator.
        /// </summary>
        public override LoadIndication LoadingIndication { get { return LoadIndication.None; } }

        /// <summary>
        /// Создать диалоговое окно
        /// </summary>
        public override DataViewParametersDialogWindow CreateDialog(bool useParamValues, bool isRefreshMode)
        {
            // Passes _isSelectedGoods, so the dialog leaves out the material and group pickers
            // when several goods are preselected.
            return new DataViewDialog(this, useParamValues, isRefreshMode, _isSelectedGoods);
        }

        public override DataViewParametersDialogWindow CreateDialog(bool useParamValues, bool isRefreshMode, System.Windows.Window owner)
        {
            return new DataViewDialog(this, useParamValues, isRefreshMode, _isSelectedGoods, owner);
        }

        /// <summary>
        /// Copies the five view parameters into the typed provider parameters unchanged. An empty
        /// material code, or a comma-joined list of codes, reaches the provider exactly as stored.
        /// </summary>
        protected override void ApplyParametersToDataProvider()
        {
            ParametersProvider.StartDate = StartDate;
            ParametersProvider.EndDate = EndDate;
            ParametersProvider.PriceType = PriceType;
            ParametersProvider.MTGroup = MTGroup;
            ParametersProvider.MTCode = MTCode;
        }
        
        /// <summary>
        /// Диалоговое окно параметров представления
        /// </summary>
        private class DataViewDialog : DataViewParametersDialogWindow
        {
            #region Fields

            /// <summary>
            /// _goodGroup and _goodCode stay null when the dialog is built for several preselected
            /// goods. Every access to them is therefore guarded by _isSelectedGoods.
            /// </summary>
            private readonly Prices _dataView;
            private readonly DateEditControl _startDate;
            private readonly DateEditControl _endDate;
            private readonly DropDownControl _priceType;
            private readonly DropDownControl _goodGroup;
            private readonly DropDownControl _goodCode;
            private readonly bool _isSelectedGoods;
            #endregion

            #region Constructors

            /// <summary>
            /// useParamValues decides whether each control starts from the view's current parameter
            /// values or from defaults: the environment period and empty codes.
            /// </summary>
            public DataViewDialog(Prices dataView, bool useParamValues, bool isRefreshMode, bool isSelectedGoods, System.Windows.Window owner = null)
                : base(dataView, owner)
            {
                _dataView = dataView;

                Caption = SME.Common.Resources.Prices;
                _isSelectedGoods = isSelectedGoods;
                // Группа
                LayoutGroupExt group = AddHorizontalLayoutGroup(null, LayoutGroupView.Group, "", 4);
                // The button for storing values is added only when the dialog is not opened in
                // refresh mode.
                if (!isRefreshMode)
                    AddStoreValuesButton(group);

                _startDate = AddDateControl(group, "StartDate", SME.Common.Resources.DatePeriod, false, false, !useParamValues, SME.Common.Resources.DatePeriodBegin);
                // With useParamValues false, the start date resets to the environment's begin date
                // instead of the view's stored value.
                _startDate.EditValue = useParamValues ? _dataView.StartDate : HostingEnvironment.DateBegin;

                _endDate = AddDateControl(group, "EndDate", string.Empty, false, false, !useParamValues, SME.Common.Resources.DatePeriodEnd);
                _endDate.EditValue = useParamValues ? _dataView.EndDate : HostingEnvironment.DateEnd;
                
                // Вид цены
                _priceType = AddDropDownControl("PriceType", Common.Resources.PriceType, new DropDown.PriceTypes(""), false, false, !useParamValues);
                _priceType.Code = useParamValues ? _dataView.PriceType : string.Empty;

                // These pickers are created only when the goods were not preselected, which
                // matches the guard in ApplyParams.
                if (!isSelectedGoods)
                {
                    _goodGroup = AddDropDownControl("MTGroup", SME.Common.Resources.Group, new GoodsGroups(true, false), false, false, !useParamValues);
                    _goodGroup.Code = useParamValues ? _dataView.MTGroup : string.Empty;

                    _goodCode = AddDropDownControl("MTCode", Common.Resources.MaterialOrService, new GoodsFilter(true, "0", "", false, "", true, ""), false, false, !useParamValues);
                    _goodCode.Code = useParamValues ? _dataView.MTCode : string.Empty;
                }
            }
            #endregion

            /// <summary>
            /// Writes the control values back into the view parameters. The material code and group
            /// are left untouched for preselected goods, so a joined code list survives an edit of
            /// the dates or the price type.
            /// </summary>
            public override void ApplyParams(bool useParamValues, bool isRefreshMode)
            {
                _dataView.StartDate = _startDate.EditValue;
                _dataView.EndDate = _endDate.EditValue;
                _dataView.PriceType = _priceType.Code;
                if (!_isSelectedGoods)
                {
                    // A blank code is stored as it is. Any other code is replaced by the MTCode of
                    // the matching cache item, or by an empty string when the cache has none. For
                    // example, an unknown code "X" clears the material filter.
                    _dataView.MTCode = string.IsNullOrWhiteSpace(_goodCode.Code) ? _goodCode.Code : TradeSettings.TradeCacheService.Material.GetItem(_goodCode.Code)
                                                                                                                                ?.MTCode ?? string.Empty;
                    _dataView.MTGroup = _goodGroup.Code;
                }
            }

            #region Validation

            /// <summary>
            /// Runs the base checks and then the period check. Any exception is passed to the error
            /// handler and marks the dialog invalid instead of propagating.
            /// </summary>
            protected override void DialogValidation(DialogWindowValidationArgs args)
            {
                try
                {
                    base.DialogValidation(args);
                    ValidationService.ValidateWrongPeriod(_startDate.EditValue, _endDate.EditValue, true);
                }
                catch (Exception ex)
                {
                    Settings.ErrorHandler(ex, true);
                    args.isValid = false;
                }
            }
            #endregion
        }

        #region MessageHandlers

        
        /// <summary>
        /// ДВ, декоратор при изменении выбранной записи в справочнике цен
        /// </summary>
        public override void InitContextFunctions()
        {
            // Works from the focused row. If no row is focused, no price-specific context
            // functions are added.
            base.InitContextFunctions();
            var currentRow = (Client.Data.Directories.PricesDataProvider.DataRow)HostingEnvironment.CurrentViewPanel.FocusedRow();
            if (currentRow != null)
            {
                var materialCache = TradeSettings.TradeCacheService.Material.GetItem(currentRow.MTCode);
                // Label printing is offered when the panel reports a selection, or when the
                // focused row's material is a good.
                if (HostingEnvironment.CurrentViewPanel.GetSelectedAny() || materialCache.Type == GoodsTypesSE.Good.Value)
                {
                    //Печать этикетки
                    HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", "PrintLabel", Common.Resources.PrintLabel, ShowContextFunction);
                }

                //Просмотр ШК
                if (currentRow != null)
                {
                    // Barcode viewing is offered whenever a row is focused, whatever the material
                    // type.
                    HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", "ShowBarCodes", SME.Common.Resources.BarCodes, ShowBarCodes);
                }

            }
        }

        /// <summary>
        /// Opens the barcode list for the focused row's material code, and does nothing when no row
        /// is focused.
        /// </summary>
        private void ShowBarCodes()
        {
            var row = (Client.Data.Directories.PricesDataProvider.DataRow)HostingEnvironment.CurrentViewPanel.FocusedRow();
            if (row != null)
            {
                ((MTBarCodes)new MTBarCodes { MTCode = row.MTCode }).Show();
            }
        }

        /// <summary>
        /// Builds label rows from the selected rows, or from the focused row. Rows whose material
        /// is missing from the cache, or is not a good, are skipped. The print dialog opens even if
        /// none remain.
        /// </summary>
        private void ShowContextFunction()
        {
            List<GoodLabelRow> list = new List<GoodLabelRow>();
            foreach (var row in HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<Client.Data.Directories.PricesDataProvider.DataRow>())
            {
                var materialCache = TradeSettings.TradeCacheService.Material.GetItem(row.MTCode);
                if (materialCache != null)
                {
                    if (materialCache.Type == GoodsTypesSE.Good.Value)
                    {
                        var goodLabel = InitContextFunctionsHelper.BuildLabelGoodRow(materialCache, "", "", "", "");
                        list.Add(goodLabel);
                    }
                }
            }

            PrintLabelDialog dialog = new PrintLabelDialog(null, null, list, false, false);
            dialog.Invoke();

        }

        #endregion

        /// <summary>
        /// Only delegates to the base class; no price-specific post-load steps are taken.
        /// </summary>
        public override void AfterLoadData(DataViewPanel dvp)
        {
            base.AfterLoadData(dvp);
        }

        /// <summary>
        /// Opens a new-price window bound to the current panel's id. The material code and unit are
        /// prefilled from the focused row, or from the view's material filter when no row is
        /// focused.
        /// </summary>
        public override void Add()
        {
            var win = new PriceDialogWindow(DialogWindowMode.NewMode) { DVPId = HostingEnvironment.CurrentViewPanel.Id };

            var row = (Client.Data.Directories.PricesDataProvider.DataRow)HostingEnvironment.CurrentViewPanel.FocusedRow();
            if (row != null)
            {
                win.Directory.Code = row.MTCode;
                win.Directory.QntUnit = row.QntUnit;
            }
            else
            {
                win.Directory.Code = MTCode;
                // The null-conditional leaves the unit null when the cache has no item for the
                // filter code.
                win.Directory.QntUnit = TradeSettings.TradeCacheService.Material.GetItem(MTCode)?.Unit;
            }

            win.ShowDialog();
        }
    }
}
