/*
 * Shows the bonus-point scale as a directory list. The constructor attaches a provider on a new
 * trade client and builds the columns from it. Each load hides two columns and, when no sort is
 * set, orders the rows by their starting sum.
 */
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Common.SmartEnums;

#pragma warning disable 1591
namespace QuataVik.SME.Trade.UI.DataView
{
    /// <summary>
    /// Просмотр данных - шкала бонусных баллов
    /// </summary>
    [DataView(DataProviderTypeSE.BonusScaleConst)]
    public class BonusScale : TradeDirectoryDataView<BonusScaleDataProvider.DataRow, BonusScaleDataProvider.Param>
    {
        #region [data view creation and binding]
        public override short DirectoryType =>
            DirectoryTypeSE.BonusScale.Value;

        public override string HelpId
        {
            get
            {
                return "Sales_Lists_BonusScale";
            }
        }

        public BonusScale()
            : base()
        {
            DataProvider = new BonusScaleDataProvider(TradeSettings.CreateTradeClient());
            FillColumnsFromDataProvider();
        }
        #endregion

        #region [extensions]
        public override void BeforeLoadData(DataViewPanel dvp)
        {
            base.BeforeLoadData(dvp);

            // These two columns are hidden on every load, whatever the sorting state, not just on
            // the first load.
            dvp.Set_ColumnVisible("ScaleRowID", false);
            dvp.Set_ColumnVisible("Point", false);

            if (!dvp.IsSorted)
            {
                // Ascending BeginSum lists the scale rows from the lowest starting sum upward.
                // This is applied only while the user has chosen no sort of their own.
                dvp.Set_ColumnSortOrder("BeginSum", DevExpress.Data.ColumnSortOrder.Ascending);
            }
        }

        #endregion
    }
}
#pragma warning restore 1591
