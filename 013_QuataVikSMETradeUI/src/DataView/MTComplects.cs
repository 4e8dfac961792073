/*
 * Defines a read-only view of products that are complects, meaning kits made of other items;
 * adding, editing and deleting are switched off and only export is allowed. A context function
 * opens the parts view for the focused complect, and it is offered only when the user may view
 * that parts provider. ExportToXML builds one exchange object per selected or focused row. It
 * fills the parts from the material cache, has the trade client's exchange service serialize the
 * list, and writes the resulting bytes to the given file.
 */
using System.Collections.Generic;
using System.IO;
using QuataVik.SME.Client.Models;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Documents;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Client.Models.Exchange;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.SmartEnums;
using ComplectPart = QuataVik.SME.Trade.Client.Models.Exchange.ComplectPart;
using MTComplectsDataProvider = QuataVik.SME.Trade.Client.Data.Directories.MTComplectsDataProvider;

namespace QuataVik.SME.Trade.UI.DataView
{
    [DataViewAttribute(10034)]
    public class MTComplects : TradeDataView<MTComplectsDataProvider.DataRow, MTComplectsDataProvider.Param>
    {
        public MTComplects()
        {
            DataProvider = new MTComplectsDataProvider(TradeSettings.CreateTradeClient());
            FillColumnsFromDataProvider();
        }

        public override void BeforeLoadData(Core.UI.DataViews.DataViewPanel dvp)
        {
            base.BeforeLoadData(dvp);
            dvp.Set_ColumnVisible("MTID", false);
            dvp.Set_ColumnVisible("Unit", false);
            if (!dvp.IsSorted)
            {
                dvp.Set_ColumnSortOrder("MTCode", DevExpress.Data.ColumnSortOrder.Ascending);
            }
        }

        public override void InitContextFunctions()
        {
            base.InitContextFunctions();

            // The parts function is added only if the user has view permission on the
            // MTComplectsParts provider.
            if (Settings.UserAccessService.GetProviderPermission((short)DataProviderTypeSE.MTComplectsParts).AllowView)
            {
                HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", "ShowComplectPart", Common.Resources.MTComplectation, ShowComplectPart);
            }
        }

        private void ShowComplectPart()
        {
            var dataRow = (MTComplectsDataProvider.DataRow?)HostingEnvironment.CurrentViewPanel.FocusedRow();
            if (dataRow != null)
            {
                // Opens a separate parts view filtered to the focused row's product code. Nothing
                // happens when no row is focused.
                var complectPartDataView = new MTComplectsParts()
                {
                    ComplectCode = dataRow.MTCode,
                };
                complectPartDataView.Show();
            }
        }

        public override string HelpId => "Purchases_Lists_Productsandservicessublist_Complects";

        public override bool AllowAdd => false;

        public override bool AllowEdit => false;

        public override bool AllowDelete => false;

        public override bool AllowExport => true;

        public override void ExportToXML(string fileName, MTComplectsDataProvider.DataRow? row)
        {
            // The export takes its rows from the panel's selection, or from the focused row,
            // rather than from the row argument.
            var rows =  HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<MTComplectsDataProvider.DataRow>();

            var lst = new List<ExchangeBase>();
            foreach (var row1 in rows)
            {
                var complect = new MTComplect()
                {
                    ComplectParts = new List<ComplectPart>(),
                };
                MaterialCacheRow product = TradeSettings.TradeCacheService.Material.GetItem(row1.MTCode, false);
                // The parts come from the cached product rather than from the grid row. Each
                // part's source code is resolved from the part's item ID through a second cache
                // lookup.
                foreach (MaterialCacheRow.ComplectPartRow part in product.ComplectParts)
                {
                    var complectPart = new ComplectPart()
                    {
                        DestCode = product.MTCode,
                        ItemType = part.ItemType,
                        SourceCode = TradeSettings.TradeCacheService.Material.GetItemById(part.ItemId, true).MTCode,
                        Unit = part.QntUnit,
                        Quantity = part.Quantity,
                        ComplectQuantity = part.ComplectQnt,
                        SummPart = part.PricePart,

                    };
                    complect.ComplectParts.Add(complectPart);

                }
                lst.Add(complect);

            }

            var t = TradeSettings.CreateTradeClient().Exchange.Export(lst);
            // FileMode.Create overwrites an existing file. The using declaration disposes the
            // stream at the end of the method.
            using var flStream = new FileStream(fileName, FileMode.Create);
            flStream.Write(t);
        }
    }
}
