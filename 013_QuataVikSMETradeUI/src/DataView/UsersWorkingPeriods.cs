/*
 * Lists the working periods of one user, with the user id set on the parameters before the data
 * provider and columns are created. When the user has not chosen a sort, rows are ordered by
 * PeriodStart, oldest first.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Common.Data;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Trade.Client.Data.Directories;
using DevExpress.Data;

namespace QuataVik.SME.Trade.UI.DataView
{
    public class UsersWorkingPeriods : TradeDataView<UsersWorkingPeriodsDataProvider.DataRow, UsersWorkingPeriodsDataProvider.Param>
    {
        public UsersWorkingPeriods(string userId)
        {
            // Set before DataProvider is created, so the first load already asks for this user
            // only.
            ParametersProvider.UserID = userId;
            DataProvider = new UsersWorkingPeriodsDataProvider(TradeSettings.CreateTradeClient());
            FillColumnsFromDataProvider();
        }

        public override void BeforeLoadData(DataViewPanel dvp)
        {
            base.BeforeLoadData(dvp);
            // A sort the user has already chosen is left alone; only an unsorted panel gets the
            // default order.
            if (!dvp.IsSorted)
            {
                dvp.Set_ColumnSortOrder("PeriodStart", ColumnSortOrder.Ascending);
            }
        }

        public override string HelpId => "AdminTools_DBConnections";
    }
}
