/*
 * Lists the measurement units of products, either for all products or for the single product given
 * in MTCode. MTCode drives the caption, which columns are shown, the default sort, the product
 * preset in Add and, through ApplyParametersToDataProvider, the provider's filter.
 * InitContextFunctions adds a bar code viewer, shown only with view permission, and label printing
 * for the selected rows. Card view uses templates looked up in the application resources, and
 * tooltips show a unit's image, loading it on first use and caching it on the row.
 */
using System;
using System.Windows;
using System.Collections.Generic;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.Printing;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Core.UI.Converters;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using static QuataVik.SME.Trade.Common.Models.PrintableElements.Label;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements;
using QuataVik.SME.Common;
using DevExpress.Xpf.LayoutControl;
using QuataVik.SME.Core.UI;
using DevExpress.Xpf.Editors;
using System.Windows.Controls;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Trade.UI.Directories;
using Resources = QuataVik.SME.Common.Resources;
using TradeResources = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.UI.DataView
{
    [DataViewAttribute(10027)]
    public class MTQntUnits : TradeDirectoryDataView<MTQntUnitsDataProvider.DataRow, MTQntUnitsDataProvider.Param>
    {
        public override Int16 DirectoryType => (Int16)DirectoryTypeSE.MTQntUnit;
        public string MTCode { get; set; }

        /// <summary>
        /// An empty mtCode means no product filter; the value is kept in a plain property, not in
        /// the parameter registered below.
        /// </summary>
        public MTQntUnits(string mtCode = "")
        {
            MTCode = mtCode;
            DataProvider = new MTQntUnitsDataProvider(TradeSettings.CreateTradeClient());
            
            AddParameter(nameof(MTQntUnitsDataProvider.DataRow.MTCode), Resources.Product, string.Empty);
            FillColumnsFromDataProvider();
            // Shows an image indicator instead of the raw boolean in the ImageExists column.
            Columns[nameof(MTQntUnitsDataProvider.DataRow.ImageExists)].Converter = new BooleanToImageExists();
        }

        public override string Caption
        {
            get
            {
                // Unfiltered views keep the base caption; otherwise the product is appended, e.g.
                // base "Units", code "A1", caption "Bolt" gives "Units, A1 - Bolt".
                if (string.IsNullOrWhiteSpace(MTCode))
                    return base.Caption;
                var mt = TradeSettings.TradeCacheService.Material.GetItem(MTCode, false);
                return $"{base.Caption}, {mt.MTCode} - {mt.Caption}";
            }
        }

        public override void BeforeLoadData(DataViewPanel dvp)
        {
            base.BeforeLoadData(dvp);
            dvp.Set_ColumnVisible(nameof(MTQntUnitsDataProvider.DataRow.MTID), false);
            dvp.Set_ColumnVisible(nameof(MTQntUnitsDataProvider.DataRow.QntUnitCaption), false);
            dvp.Set_ColumnVisible(nameof(MTQntUnitsDataProvider.DataRow.MTShowInPriceList), false);

            // Product code and caption columns appear only when the view is not limited to one
            // product, since in that case every row would repeat it.
            dvp.Set_ColumnVisible(nameof(MTQntUnitsDataProvider.DataRow.MTCode), string.IsNullOrWhiteSpace(MTCode));
            dvp.Set_ColumnVisible(nameof(MTQntUnitsDataProvider.DataRow.MTCaption), string.IsNullOrWhiteSpace(MTCode));
            if (!dvp.IsSorted)
            {
                // A default sort by MTCode is applied only when a product filter is set and the
                // user has not sorted yet.
                if (!string.IsNullOrWhiteSpace(MTCode))
                    dvp.Set_ColumnSortOrder(nameof(MTQntUnitsDataProvider.DataRow.MTCode), DevExpress.Data.ColumnSortOrder.Ascending);
            }
        }
        
        public override void Add()
        {
            var dlg = new MTQntUnitsDialogWindow(DialogWindowMode.NewMode) { DVPId = HostingEnvironment.CurrentViewPanel.Id };
            // The new unit is preset to the focused row's product, else to the view's MTCode,
            // which may be empty.
            if (HostingEnvironment.CurrentViewPanel.FocusedRow() is MTQntUnitsDataProvider.DataRow row)
            {
                dlg.Directory.MTCode =row.MTCode;
            }
            else
                dlg.Directory.MTCode = MTCode;
            dlg.ShowDialog();
        }

        public override void InitContextFunctions()
        {
            base.InitContextFunctions();
            // Bar codes need view permission on the bar code provider; label printing is always
            // offered.
            if (Settings.UserAccessService.GetProviderPermission((short)DataProviderTypeSE.MTBarCodes).AllowView)
                HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", "ShowBarCodes", Resources.BarCodes, ShowBarCodes);
            HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", "PrintLabel", TradeResources.PrintLabel, PrintLabel);
        }

        private void ShowBarCodes()
        {
            // Does nothing when no row is focused; otherwise opens the bar code view filtered to
            // that row's product.
            if (HostingEnvironment.CurrentViewPanel.FocusedRow() is MTQntUnitsDataProvider.DataRow selectedRow)
            {
                new MTBarCodes { MTCode = selectedRow.MTCode }.Show(false, true);
            }
        }

        private void PrintLabel()
        {
            var goodList = new List<GoodLabelRow>();
            // Only rows whose product is found in the cache and is of the Good type produce a
            // label; others are skipped silently, and the dialog still opens if the list ends up
            // empty.
            foreach (MTQntUnitsDataProvider.DataRow row in HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<MTQntUnitsDataProvider.DataRow>())
            {
                var mt = TradeSettings.TradeCacheService.Material.GetItem(row.MTCode, false);
                if (mt is not null && mt.Type == GoodsTypesSE.Good.Value)
                {
                    // The four extra label fields are passed as empty strings, so labels are built
                    // from the cached product alone.
                    var goodRow = InitContextFunctionsHelper.BuildLabelGoodRow(mt, "", "", "", "");
                    goodList.Add(goodRow);
                }
            }

            var printLabelDialog = new PrintLabelDialog(null, null, goodList);
            printLabelDialog.Invoke();
        }

        public override string HelpId => "Purchases_Lists_Productsandservicessublist_Productsandservicesunits";

        /// <summary>
        /// Only the MTCode property reaches the provider; the registered MTCode parameter is not
        /// read here.
        /// </summary>
        protected override void ApplyParametersToDataProvider()
        {
            ParametersProvider.MTCode = MTCode;
        }

        public override bool CardViewAllowed() => true;

        public override DataTemplate GetCardHeaderTemplate()
        {
            // The lookup yields null if the resource is missing or is not a DataTemplate; the same
            // holds for the two templates below.
            return Application.Current.Resources["GoodsQUCardHeaderTemplate"] as DataTemplate; ;
        }

        public override DataTemplate GetCardTemplate()
        {
            return Application.Current.Resources["GoodsQUCardTemplate"] as DataTemplate; ;
        }

        public override DataTemplate GetCardPrintTemplate()
        {
            return Application.Current.Resources["GoodsQUCardPrintTemplate"] as DataTemplate; ;
        }

        public override ToolTip ToolTipContent(object sender)
        {
            // The tooltip needs an Image whose Tag carries a unit row; any other Tag yields no
            // tooltip.
            if ((sender as Image).Tag is not MTQntUnitsDataProvider.DataRow mtQnUnitsData)
                return null;

            var mtid = mtQnUnitsData.MTID;

            // The image is fetched only when the row says one exists and it is not loaded yet,
            // then stored on the row so later tooltips reuse it; if the unit is not in the cache a
            // null GUID string is passed.
            if (mtQnUnitsData.ImageExists && mtQnUnitsData.Image == null)
            {
                mtQnUnitsData.Image = Settings.ImagesService.GetItemImage((short)ImageItemTypeSE.Materials, TradeSettings.TradeCacheService.Material.GetQntUnit(mtid, mtQnUnitsData.QntUnit, false)?.ImageGUID.ToString());
            }

            // A null or zero-length image falls through to the plain "no image" text.
            if (mtQnUnitsData.Image != null && mtQnUnitsData.Image.Length > 0)
            {
                // The label joins product caption and unit caption with a bare comma above a
                // read-only 200 by 200 image.
                var layoutItem = new LayoutItemWithRequired { LabelPosition = LayoutItemLabelPosition.Top, Label = mtQnUnitsData.MTCaption + "," + mtQnUnitsData.QntUnitCaption };
                var imageEdit = new ImageEdit
                {
                    IsReadOnly = true,
                    ShowLoadDialogOnClickMode = ShowLoadDialogOnClickMode.Never,
                    EditMode = EditMode.InplaceInactive,
                    EditValue = mtQnUnitsData.Image,
                    Width = 200,
                    Height = 200,
                    VerticalAlignment = VerticalAlignment.Stretch,
                    HorizontalAlignment = HorizontalAlignment.Stretch
                };
                layoutItem.Content = imageEdit;
                return new ToolTip { Content = layoutItem };
            }

            return new ToolTip { Content = Resources.NoImage };
        }
    }
}
