/*
 * Defines a directory view that lists goods by segment and can be filtered by a segment code and a
 * product code. The constructor registers the two parameters under the keys "SegmentCode" and
 * "MTCode". The nested dialog edits those parameters, and the GoodCode and SegmentCode properties
 * read and write them. ApplyParametersToDataProvider then copies the stored values into the
 * provider's parameter object before data is loaded. BeforeLoadData hides the internal columns and
 * sets a default sort.
 */
using System;
using System.Windows;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.SmartEnums;
using DevExpress.Xpf.LayoutControl;
using GoodsBySegmentDataProvider = QuataVik.SME.Trade.Client.Data.Directories.GoodsBySegmentDataProvider;
using TradeResources = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.UI.DataView
{
    [DataViewAttribute(10012)]
    public class GoodsBySegments : TradeDirectoryDataView<GoodsBySegmentDataProvider.DataRow, GoodsBySegmentDataProvider.Param>
    {
        /// <summary>
        /// Dialog for the filter parameters. It reads its starting values from the owning view and
        /// writes the chosen codes back to it in ApplyParams.
        /// </summary>
        private class DataViewDialog : DataViewParametersDialogWindow
        {
            private readonly GoodsBySegments _dataView;
            private readonly DropDownControl _segmentCode, _goodCode;

            public DataViewDialog(GoodsBySegments dataView, bool useParamValues, bool isRefreshMode) : base(dataView, null)
            {
                _dataView = dataView;
                Caption = _dataView.Caption;

                // The button that stores values is added only outside refresh mode, so a refresh
                // dialog shows just the two drop-downs.
                LayoutGroupExt horizontalGroup = AddHorizontalLayoutGroup(null, LayoutGroupView.GroupBox, "", 4);
                if (!isRefreshMode)
                    AddStoreValuesButton(horizontalGroup);

                LayoutGroupExt verticalGroup = AddVerticalLayoutGroup(horizontalGroup, LayoutGroupView.GroupBox, "");
                _segmentCode = AddDropDownControl(verticalGroup, "SegmentCode", TradeResources.Segment, new UI.DropDown.Segments(), false, false, !useParamValues, true);
                // When useParamValues is false, both drop-downs start empty instead of showing the
                // view's current filter.
                _segmentCode.Code = useParamValues ? dataView.SegmentCode : string.Empty;

                _goodCode = AddDropDownControl(verticalGroup, "MTCode", SME.Common.Resources.Product, new UI.DropDown.GoodsFilter(), false, false, !useParamValues, true);
                _goodCode.Code = useParamValues ? dataView.GoodCode : string.Empty;
            }

            public override void ApplyParams(bool useParamValues, bool isRefreshMode)
            {
                // Both arguments are ignored. The drop-down codes are copied back unconditionally,
                // so an empty drop-down clears that filter.
                _dataView.SegmentCode = _segmentCode.Code;
                _dataView.GoodCode = _goodCode.Code;
            }
        }

        public override short DirectoryType => (short)DirectoryTypeSE.GoodsBySegment;

        public GoodsBySegments()
        {
            DataProvider = new GoodsBySegmentDataProvider(TradeSettings.CreateTradeClient());
            // The key strings here must match the indexers in GoodCode and SegmentCode, or those
            // properties will look up a missing parameter.
            AddParameter("SegmentCode", Common.Resources.Segment, string.Empty, "", true, null);
            AddParameter("MTCode", QuataVik.SME.Common.Resources.Product, string.Empty, "", true, null);
            FillColumnsFromDataProvider();
        }

        public override void BeforeLoadData(DataViewPanel dvp)
        {
            base.BeforeLoadData(dvp);
            dvp.Set_ColumnVisible("MTID", false);
            dvp.Set_ColumnVisible("Type", false);
            dvp.Set_ColumnVisible("Unit", false);
            dvp.Set_ColumnVisible("AltUnit", false);
            dvp.Set_ColumnVisible("Point", false);
            dvp.Set_ColumnVisible("Body", false);
            // The default sort is segment first, then product code. It is applied only while the
            // user has not sorted the grid, so a user's own sort is kept.
            if (!dvp.IsSorted)
            {
                dvp.Set_ColumnSortOrder("SegmentCode", DevExpress.Data.ColumnSortOrder.Ascending);
                dvp.Set_ColumnSortOrder("MTCode", DevExpress.Data.ColumnSortOrder.Ascending);
            }
        }

        public override string HelpId => "Purchases_Lists_ProductsAndServicesSublist_ProductsBySegment";

        public override bool DialogSupported => true;

        /// <summary>
        /// Editing the selected rows is allowed exactly when ordinary editing is.
        /// </summary>
        public override bool AllowEditSelected => AllowEdit;

        public override DataViewParametersDialogWindow CreateDialog(bool useParamValues, bool isRefreshMode) => new DataViewDialog(this, useParamValues, isRefreshMode);

        protected override void ApplyParametersToDataProvider()
        {
            ParametersProvider.MTCode = GoodCode;
            ParametersProvider.SegmentCode = SegmentCode;
        }

        public string GoodCode
        {
            get => (string)Parameters["MTCode"].Value;
            set => Parameters["MTCode"].Value = value;
        }

        public string SegmentCode
        {
            get => (string)Parameters["SegmentCode"].Value;
            set => Parameters["SegmentCode"].Value = value;
        }

        protected override void AddControlsInEditSelectedDialog(DialogWindow dialog, out bool doRefresh)
        {
            base.AddControlsInEditSelectedDialog(dialog, out doRefresh);
            // Adds a segment drop-down bound to the "Code" field to the base edit-selected dialog.
            dialog.AddChangeDemandDropDownControl("Code", Resources.Segment, new UI.DropDown.Segments(), true, false, false, true);
        }
    }
}
