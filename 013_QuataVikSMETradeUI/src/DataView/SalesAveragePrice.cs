/*
 * Builds the sales average price report view: its parameters, the dialog that fills them, the
 * column setup before each load and two row actions. The constructor registers named parameters,
 * and the typed properties read and write those entries by the same keys. The nested dialog writes
 * control values into the properties in ApplyParams, and ApplyParametersToDataProvider then copies
 * the properties onto the provider's parameter object. Before a load, only the price-type columns
 * matching the selected price list types are shown. The context functions act on the selected or
 * focused rows: one prints labels and the other opens the price formation window.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.SmartEnums;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.DropDowns;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Client.Data;
using QuataVik.SME.Trade.Client.Data.Reports;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using static QuataVik.SME.Trade.Common.Models.PrintableElements.Label;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Trade.UI.OtherWindows;
using static QuataVik.SME.Trade.UI.OtherWindows.PricesFormationWindow;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using GoodLabelRow = QuataVik.SME.Trade.Common.Models.PrintableElements.Label.GoodLabelRow;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using Resources = QuataVik.SME.Common.Resources;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.DataView;

/// <summary>
/// Rows and parameters are typed by the provider's nested DataRow and Param classes, which give the
/// columns and the filter object.
/// </summary>
[DataView(10068)]
public class SalesAveragePrice : TradeDataView<SalesAveragePriceDataProvider.DataRow, SalesAveragePriceDataProvider.Param>
{

    #region Определение полей и свойств

    private bool _isShowForPanel;

    #endregion

    #region Конструктор

    public SalesAveragePrice(bool forPanel = false)
    {
        // Stores the forPanel constructor argument.
        _isShowForPanel = forPanel;

        // The provider must be assigned before FillColumnsFromDataProvider at the end of the
        // constructor, which builds the columns from it.
        DataProvider = new SalesAveragePriceDataProvider(TradeSettings.CreateTradeClient());

        // Each name registered here is the key that the matching property and dialog control use,
        // so a rename must be made in all three places or the Parameters lookup fails.
        AddParameter(nameof(StartDate), Resources.DatePeriodBegin, HostingEnvironment.DateBegin, "dd/MM/yy", true);

        AddParameter(nameof(EndDate), Resources.DatePeriodEnd, HostingEnvironment.DateBegin, "dd/MM/yy", true);

        AddParameter(nameof(Storage), Resources.Storage, string.Empty, string.Empty, true);

        AddParameter(nameof(GoodGroup), Resources.TypeWord, string.Empty, string.Empty, true);

        // The literal key "GoodCode" differs from the property name Good; the property, the dialog
        // control and the provider field GoodCode all depend on this string.
        AddParameter("GoodCode", Trade.Common.Resources.MaterialOrService, string.Empty, string.Empty, true);

        AddParameter(nameof(PriceListType), Resources.PartnersGroup, string.Empty, string.Empty, true);

        AddParameter(nameof(DocType), Resources.Buyer, string.Empty, string.Empty, true);

        FillColumnsFromDataProvider();
    }

    public override void BeforeLoadData(DataViewPanel dvp)
    {
        base.BeforeLoadData(dvp);
        // Each selected price type is turned into the name of its column: a selected type X gives
        // "PT_X".
        List<string> priceTypeColls = PriceListType.SplitSelected()
            .SelectMany(priceType => new[]
                {
                    "PT_" + priceType
                })
            .ToList();
        // Only columns whose name starts with "PT_" are touched; they are shown when listed in
        // priceTypeColls and hidden otherwise, and all other columns keep their visibility.
        foreach (ViewColumn c in Columns.ViewList)
        {
            if (c.Name[..3] == "PT_")
            {
                dvp.Set_ColumnVisible(c.Name, priceTypeColls.Contains(c.Name));
            }
        }

        // The default ascending sort by item code is applied only when the panel has no sort yet,
        // so a sort chosen by the user is kept across reloads.
        if (!dvp.IsSorted)
        {
            dvp.Set_ColumnSortOrder(nameof(SalesAveragePriceDataProvider.DataRow.ItemCode), DevExpress.Data.ColumnSortOrder.Ascending);
        }
    }

    #endregion

    #region Переопределение свойств

    public override string Name => "SalesAvgPrice";

    /// <summary>
    /// The caption shows the report period, for example "&lt;title&gt; 01/03/24 - 31/03/24", using
    /// the stored dates.
    /// </summary>
    public override string Caption => Trade.Common.Resources.SalesAveragePrice + " " + 
                                      StartDate!.FormatDDMMYY() + " - " + 
                                      EndDate!.FormatDDMMYY();

    public override string HelpId => "Sales_Report_SalesAveragePrice";

    public override bool DialogSupported => true;

    public override LoadIndication LoadingIndication => LoadIndication.None;

    /// <summary>
    /// When the user has no accessible storage, a warning naming the user is shown and null is
    /// returned instead of a dialog.
    /// </summary>
    public override DataViewParametersDialogWindow? CreateDialog(bool useParamValues, bool isRefreshMode)
    {
        if (!TradeSettings.CreateTradeClient().CommonServices.ExistsAvailableStorage())
        {
            MessageBox.Show(string.Format(Resources.AccessToStoragesDenied, LoginService.UserName),
                ProgramName, MessageBoxButton.OK, MessageBoxImage.Warning);
            return null;
        }
        return new DataViewDialog(this, useParamValues, isRefreshMode);
    }

    public override void InitContextFunctions()
    {
        base.InitContextFunctions();
        // Without a focused row no extra context functions are added beyond those from the base
        // class.
        if (HostingEnvironment.CurrentViewPanel.FocusedRow() == null)
        {
            return;
        }

        // The price formation action is offered only with view permission on the MTPrices
        // provider; label printing is added regardless.
        if (UserAccessService.GetProviderPermission(DataProviderTypeSE.MTPrices).AllowView)
        {
            HostingEnvironment.CurrentViewPanel.AddContextFunction(
                "ContextFunctions", 
                nameof(ShowPricesFormation),
                Trade.Common.Resources.PricesFormation, 
                ShowPricesFormation, 
                "", 
                "", 
                false, 
                true,
                null, 
                false);
        }
        HostingEnvironment.CurrentViewPanel.AddContextFunction(
            "ContextFunctions", 
            nameof(PrintLabel),
            Trade.Common.Resources.PrintLabel, 
            PrintLabel, 
            "", 
            "", 
            false, 
            true,
            null, 
            false);
    }

    /// <summary>
    /// Builds one label row for each selected or focused report row whose cached material is a
    /// good, taking the label quantity from the report row. Rows with no cache entry or of another
    /// material type are skipped, and the dialog opens with whatever rows were collected.
    /// </summary>
    private void PrintLabel()
    {
        List<GoodLabelRow> goodLabelRows = [];
        GoodLabelRow labelRow = new();
        MaterialCacheRow? mat;
        foreach (SalesAveragePriceDataProvider.DataRow row in HostingEnvironment
                     .CurrentViewPanel.GetSelectedOrFocusedRows<SalesAveragePriceDataProvider.DataRow>())
        {
            mat = TradeSettings.TradeCacheService.Material.GetItem(row.ItemCode);
            if (mat == null || mat.Type != GoodsTypesSE.Good)
            {
                continue;
            }
            // The helper builds a fresh row from the material, replacing the one assigned in the
            // previous iteration before the quantity is set.
            labelRow = InitContextFunctionsHelper.BuildLabelGoodRow(mat);
            labelRow.Quantity = row.Quantity;
            goodLabelRows.Add(labelRow);
        }

        new CustomUIElements.PrintLabelDialog(null, null, goodLabelRows, true, true).Invoke();
    }

    /// <summary>
    /// Sends one goods row per selected or focused report row to the price formation window,
    /// carrying the material id, item and unit codes, the material's alternative unit and the row's
    /// average sale price.
    /// </summary>
    private void ShowPricesFormation()
    {
        List<GoodsRow> goodsRows = [];
        MaterialCacheRow? mat;
        foreach (SalesAveragePriceDataProvider.DataRow row in HostingEnvironment
                     .CurrentViewPanel.GetSelectedOrFocusedRows<SalesAveragePriceDataProvider.DataRow>())
        {
            mat = TradeSettings.TradeCacheService.Material.GetItem(row.ItemCode);
            goodsRows.Add(new GoodsRow(mat.Id, row.ItemCode, row.UnitCode, mat.AltUnit, row.SaleAvgPrice));
        }

        // The window key combines a fixed prefix with Name, giving "PricesFormationSalesAvgPrice".
        new PricesFormationWindow(goodsRows, "PricesFormation" + Name).Invoke();
    }

    #endregion

    #region Переопределенные методы

    /// <inheritdoc />
    protected override void ApplyParametersToDataProvider()
    {
        // Copies every view parameter onto the provider's filter; Good is written to the
        // provider's GoodCode field.
        ParametersProvider.StartDate = StartDate;
        ParametersProvider.EndDate = EndDate;
        ParametersProvider.Storage = Storage;
        ParametersProvider.GoodGroup = GoodGroup;
        ParametersProvider.GoodCode = Good;
        ParametersProvider.DocType = DocType;
        ParametersProvider.PriceListType = PriceListType;
    }

    #endregion

    #region Параметры DataView

    /// <summary>
    /// These properties are thin accessors over the Parameters entries; the string ones go through
    /// Convert.ToString before being returned.
    /// </summary>
    public DateOnly? StartDate
    {
        get => (DateOnly?)Parameters[nameof(StartDate)].Value;
        set => Parameters[nameof(StartDate)].Value = value;
    }

    public DateOnly? EndDate
    {
        get => (DateOnly?)Parameters[nameof(EndDate)].Value;
        set => Parameters[nameof(EndDate)].Value = value;
    }

    public string Storage
    {
        get => Convert.ToString(Parameters[nameof(Storage)].Value)!;
        set => Parameters[nameof(Storage)].Value = value;
    }

    public string GoodGroup
    {
        get => Convert.ToString(Parameters[nameof(GoodGroup)].Value)!;
        set => Parameters[nameof(GoodGroup)].Value = value;
    }

    public string Good
    {
        get => Convert.ToString(Parameters["GoodCode"].Value)!;
        set => Parameters["GoodCode"].Value = value;
    }

    public string DocType
    {
        get => Convert.ToString(Parameters[nameof(DocType)].Value)!;
        set => Parameters[nameof(DocType)].Value = value;
    }

    public string PriceListType
    {
        get => (string)Parameters[nameof(PriceListType)].Value!;
        set => Parameters[nameof(PriceListType)].Value = value;
    }

    #endregion

    /// <summary>
    /// Parameter dialog for the report: it fills its controls from the view or from defaults,
    /// validates the period and writes the values back.
    /// </summary>
    class DataViewDialog : DataViewParametersDialogWindow
    {
        private readonly SalesAveragePrice _dataView;

        #region Поля окна

        private readonly DateEditControl _startDate;
        private readonly DateEditControl _endDate;
        private readonly MultiSelectDropDownControl _storage;
        private readonly DropDownControl _goodGroup;
        private readonly DropDownControl _good;
        private MultiSelectDropDownControl _docType;
        private readonly MultiSelectDropDownControl _priceListType;

        private readonly GoodsFilter _goods;

        #endregion

        public DataViewDialog(SalesAveragePrice dataView, bool useParamValues, bool isRefreshMode)
            : base(dataView)
        {
            _dataView = dataView;
            Caption = Trade.Common.Resources.SalesAveragePrice;

            // This goods filter feeds the material drop-down; the group handler changes its Group
            // so that the goods list follows the chosen group.
            _goods = new GoodsFilter(itemType: ItemTypesSE.Goods);

            LayoutGroupExt paramGroup = AddHorizontalLayoutGroup(null, DevExpress.Xpf.LayoutControl.LayoutGroupView.GroupBox, "", 4);

            // The store values button is added only when the dialog is not opened to refresh an
            // existing view.
            if (!isRefreshMode)
            {
                AddStoreValuesButton(paramGroup);
            }

            _startDate = AddDateControl(paramGroup, nameof(StartDate),
                               CommonResources.DatePeriod, false, true, captionForStoreValue: CommonResources.DatePeriodBegin);

            // With useParamValues the view's current values are restored; otherwise the dates
            // default to the environment's DateBegin and DateEnd and the other controls start
            // empty.
            _startDate.EditValue = useParamValues ? dataView.StartDate : HostingEnvironment.DateBegin;

            _endDate = AddDateControl(paramGroup, nameof(EndDate),
                "", false, true, captionForStoreValue: CommonResources.DatePeriodEnd);

            _endDate.EditValue = useParamValues ? dataView.EndDate : HostingEnvironment.DateEnd;

            AddSpecialDateButton(paramGroup, _startDate, _endDate);

            _storage = AddMultiSelectDropDownControl(nameof(Storage), CommonResources.Storage,
                new Storages());

            _storage.SelectedString = useParamValues ? dataView.Storage : string.Empty;

            _goodGroup = AddDropDownControl(nameof(GoodGroup), CommonResources.Group,
                new GoodsGroups(false));

            _goodGroup.Code = useParamValues ? dataView.GoodGroup : string.Empty;

            _goodGroup.EditValueChanged += new SafeEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(GoodsGroup_EditValueChanged).Handler;

            _good = AddDropDownControl("GoodCode", Trade.Common.Resources.MaterialValue,
                _goods);

            _good.Code = useParamValues ? dataView.Good : string.Empty;

            // The operation type list offers only these three document types: MTInvoice, MTBill
            // and MTSaleRetail.
            List<short> arrDocType =
            [
                DocumentTypeSE.MTInvoice.Value,
                DocumentTypeSE.MTBill.Value,
                DocumentTypeSE.MTSaleRetail.Value
            ];

            _docType = AddMultiSelectDropDownControl(nameof(DocType),
                Trade.Common.Resources.MatRepOperationType,
                new DocumentType(arrDocType));

            _docType.SelectedString = useParamValues ? dataView.DocType : string.Empty;

            _priceListType = AddMultiSelectDropDownControl(nameof(PriceListType),
                Trade.Common.Resources.ShowPricesByPT,
                new DropDown.PriceTypes(""));

            _priceListType.SelectedString = useParamValues ? dataView.PriceListType : string.Empty;

        }

        protected override void DialogValidation(DialogWindowValidationArgs args)
        {
            try
            {
                // The period is checked before the base validation; any exception from either is
                // passed to ErrorHandler and the args are marked invalid.
                ValidationService.ValidateWrongPeriod(_startDate.EditValue, _endDate.EditValue, true);
                base.DialogValidation(args);
            }
            catch (Exception ex)
            {
                ErrorHandler(ex, true);
                args.isValid = false;
            }
        }

        public override void ApplyParams(bool useParamValues, bool isRefreshMode)
        {
            // Writes every control value back into the view's parameters; the two flags are not
            // consulted here.
            _dataView.StartDate = _startDate.EditValue;
            _dataView.EndDate = _endDate.EditValue;
            _dataView.Storage = _storage.SelectedString;
            _dataView.GoodGroup = _goodGroup.Code;
            _dataView.Good = _good.Code;
            _dataView.DocType = _docType.SelectedString;
            _dataView.PriceListType = _priceListType.SelectedString;
        }

        void GoodsGroup_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            // The group is assigned to the goods filter only when the value actually changed, with
            // the new value cast to a string.
            if (e.OldValue != e.NewValue)
            {
                _goods.Group = (string)e.NewValue;
            }
        }
    }
}
