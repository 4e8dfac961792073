/*
 * Registers the price-type directory as a data view. The constructor builds a price-type data
 * provider on a new trade client and derives the grid columns from it. Before each load the grid
 * is sorted by code, ascending, unless a sort is already set.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.UI.DataView
{
    /// <summary>
    /// Справочник видов цен
    /// </summary>
    [DataView(10016)]
    public class PriceTypes : TradeDirectoryDataView<Client.Data.Directories.PriceTypesDataProvider.DataRow, Client.Data.Directories.PriceTypesDataProvider.Param>
    {
        /// <summary>
        /// Identifies this view among the directory types by the PriceType smart enum value.
        /// </summary>
        public override short DirectoryType { get { return DirectoryTypeSE.PriceType.Value; } }

        public PriceTypes()
        {
            //Create DataProvider
            DataProvider = new Client.Data.Directories.PriceTypesDataProvider(TradeSettings.CreateTradeClient());
            //Fill columns
            FillColumnsFromDataProvider();
        }
        public override string HelpId { get { return "Purchases_Lists_Productsandservicessublist_PricelistTypes"; } }
        public override void BeforeLoadData(DataViewPanel dvp)
        {
            base.BeforeLoadData(dvp);
            // The default sort is applied only when the panel has no sort, so a user's chosen
            // ordering survives reloads.
            if (!dvp.IsSorted)
            {
                dvp.Set_ColumnSortOrder("Code", DevExpress.Data.ColumnSortOrder.Ascending);
            }
        }
    }
}
