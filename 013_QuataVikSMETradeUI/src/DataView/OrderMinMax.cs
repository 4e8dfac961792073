/*
 * Shows minimum and maximum order quantities per product and storage, filtered by product, product
 * group and storage. The three filters live in the Parameters collection, created in the
 * constructor and read and written through the MTCode, MTGroup and StorageCode properties. The
 * nested DataViewDialog edits them and writes them back in ApplyParams, and
 * ApplyParametersToDataProvider copies them to the provider before loading. The caption names the
 * storage filter, or failing that the product filter, and editing selected rows adds numeric
 * fields for MinQty and MaxQty.
 */
using System;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.Controls;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.Directories;
using QuataVik.SME.Trade.UI.DropDown;
using CommonResources = QuataVik.SME.Common.Resources;
using TradeResources = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.UI.DataView
{
    [DataViewAttribute(10030)]
    public class OrderMinMax : TradeDirectoryDataView<OrderMinMaxDataProvider.DataRow, OrderMinMaxDataProvider.Param>
    {
        public override Int16 DirectoryType => (Int16)DirectoryTypeSE.OrderMinMax;

        public OrderMinMax()
        {
            DataProvider = new OrderMinMaxDataProvider(TradeSettings.CreateTradeClient());
            FillColumnsFromDataProvider();
            // These entries back the filter properties below, which index Parameters by the same
            // keys, so they must exist before those properties are used.
            AddParameter("MTCode", TradeResources.MaterialValue, string.Empty);
            AddParameter("MTGroup", CommonResources.Group, string.Empty);
            AddParameter("StorageCode", CommonResources.Storage, string.Empty);
        }

        public override void BeforeLoadData(DataViewPanel dvp)
        {
            base.BeforeLoadData(dvp);
            dvp.Set_ColumnVisible(nameof(OrderMinMaxDataProvider.DataRow.MTID), false);
            if (!dvp.IsSorted)
            {
                // Unless the user already sorted, rows are ordered by storage and then by product
                // within each storage.
                dvp.Set_ColumnSortOrder("StorageCode", DevExpress.Data.ColumnSortOrder.Ascending);
                dvp.Set_ColumnSortOrder("MTCode", DevExpress.Data.ColumnSortOrder.Ascending);
            }
        }

        public override string Caption
        {
            get
            {
                var caption = base.Caption;
                // The storage filter takes precedence: when both are set only the storage appears,
                // and the group filter never appears in the caption.
                if (!string.IsNullOrWhiteSpace(StorageCode))
                    return caption += $", {CommonResources.Storage}` {StorageCode} - {TradeSettings.TradeCacheService.Storage.GetItem(StorageCode,false).Caption}";
                else if (!string.IsNullOrWhiteSpace(MTCode))
                    return caption += $", {TradeResources.MaterialValue}` {MTCode} - {TradeSettings.TradeCacheService.Material.GetItem(MTCode, false).Caption}";
                return caption;
            }
        }

        public override string HelpId => "Purchases_Lists_Productsandservicessublist_OrderFormattingParameters";

        public override bool DialogSupported => true;

        /// <summary>
        /// Editing selected rows is allowed exactly when plain editing is.
        /// </summary>
        public override bool AllowEditSelected => AllowEdit;

        public override void Add()
        {
            var dlg = new OrderMinMaxDialogWindow(DialogWindowMode.NewMode) { DVPId = HostingEnvironment.CurrentViewPanel.Id };
            // The new record's product comes from the focused row, else from the current product
            // filter, which may be empty.
            if (HostingEnvironment.CurrentViewPanel.FocusedRow() is OrderMinMaxDataProvider.DataRow data)
            {
                dlg.Directory.Code = data.MTCode;
            }
            else
                dlg.Directory.Code = MTCode;
            dlg.ShowDialog();
        }
        
        public override DataViewParametersDialogWindow CreateDialog(bool useParamValues, bool isRefreshMode)
        {
            // Supplies the nested dialog below as the parameter editor for this view.
            return new DataViewDialog(this, useParamValues, isRefreshMode);
        }

        protected override void ApplyParametersToDataProvider()
        {
            ParametersProvider.MTCode = MTCode;
            ParametersProvider.MTGroup = MTGroup;
            ParametersProvider.StorageCode = StorageCode;
        }

        /// <summary>
        /// Each filter property reads and writes the Value of its Parameters entry, cast to string.
        /// </summary>
        public string MTCode
        {
            get => (string)Parameters["MTCode"].Value;
            set => Parameters["MTCode"].Value = value;
        }

        public string MTGroup
        {
            get => (string)Parameters["MTGroup"].Value;
            set => Parameters["MTGroup"].Value = value;
        }

        public string StorageCode
        {
            get => (string)Parameters["StorageCode"].Value;
            set => Parameters["StorageCode"].Value = value;
        }

        protected override void AddControlsInEditSelectedDialog(DialogWindow dialog, out bool doRefresh)
        {
            // The base controls come first; then one numeric field for each quantity column, keyed
            // by its column name.
            base.AddControlsInEditSelectedDialog(dialog, out doRefresh);

            dialog.AddChangeDemandNumericControl(nameof(OrderMinMaxDataProvider.DataRow.MinQty), CommonResources.MinQty, (short)13, (short)3);
            dialog.AddChangeDemandNumericControl(nameof(OrderMinMaxDataProvider.DataRow.MaxQty), CommonResources.MaxQty, (short)13, (short)3);
        }

        /// <summary>
        /// Parameter dialog with one drop-down per filter, pre-filled from the view or left empty.
        /// </summary>
        private class DataViewDialog : DataViewParametersDialogWindow
        {
            private readonly OrderMinMax _dataView;

            private readonly DropDownControl _mtCode;
            private readonly DropDownControl _mtGroup;
            private readonly DropDownControl _storageCode;

            public DataViewDialog(OrderMinMax dataView, bool useParamValues, bool isRefreshMode)
                : base(dataView)
            {
                _dataView = dataView;

                Caption = _dataView.Caption;

                var mainGroup = AddHorizontalLayoutGroup();
                // The store-values button is offered only when the dialog is not opened to
                // refresh.
                if (!isRefreshMode)
                    AddStoreValuesButton(mainGroup);

                const bool visible = true;
                // The storage drop-down is placed in the horizontal group; the group and product
                // drop-downs are added without a group argument.
                _storageCode = AddDropDownControl(mainGroup, nameof(OrderMinMaxDataProvider.DataRow.StorageCode), CommonResources.Storage,
                    new Storages(null, visible));
                // With useParamValues false every drop-down starts empty, so applying clears the
                // corresponding filter.
                _storageCode.Code = useParamValues ? dataView.StorageCode : string.Empty;

                _mtGroup = AddDropDownControl(nameof(OrderMinMaxDataProvider.DataRow.MTGroup), CommonResources.Group, new GoodsGroups(true));
                _mtGroup.Code = useParamValues ? dataView.MTGroup : string.Empty;

                _mtCode = AddDropDownControl(nameof(OrderMinMaxDataProvider.DataRow.MTCode), TradeResources.MaterialValue, new GoodsFilter(true));
                _mtCode.Code = useParamValues ? dataView.MTCode : string.Empty;
            }

            /// <summary>
            /// Both arguments are ignored; the three drop-down codes are written straight into the
            /// view's parameters.
            /// </summary>
            public override void ApplyParams(bool useParamValues, bool isRefreshMode)
            {
                _dataView.MTCode = _mtCode.Code;
                _dataView.MTGroup = _mtGroup.Code;
                _dataView.StorageCode = _storageCode.Code;
            }
        }
    }
}
