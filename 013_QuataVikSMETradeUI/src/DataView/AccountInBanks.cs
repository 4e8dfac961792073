/*
 * Registers a directory list view for bank accounts under the AccountsInBank provider type. The
 * constructor attaches a provider built on a new trade client and derives the grid columns from
 * it. Before each load the grid gets a default order unless the user has already sorted it.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Common;
using QuataVik.SME.Trade.Common.SmartEnums;
using ClientModel = QuataVik.SME.Trade.Client.Models.AccountInBanks;

namespace QuataVik.SME.Trade.UI.DataView
{
    [DataView(DataProviderTypeSE.AccountsInBankConst)]
    public class AccountInBanks : TradeDirectoryDataView<ClientModel, AccountInBanksDataProvider.Param>
    {
        #region [data view creation and binding]
        /// <summary>
        /// Код объекта в соотв. с таблицей Ref
        /// </summary>
        public override short DirectoryType =>
            DirectoryTypeSE.AccountInBank.Value;

        /// <summary>
        /// Код страницы помощи.
        /// </summary>
        public override string HelpId
        {
            get
            {
                return "Purchases_Lists_Otherlists_AccountsInBank";
            }
        }

        public AccountInBanks()
        {
            DataProvider = new AccountInBanksDataProvider(TradeSettings.CreateTradeClient());
            // This runs after DataProvider is assigned because the columns are taken from that
            // provider.
            FillColumnsFromDataProvider();
        }
        #endregion
        #region [extensions]
        public override void BeforeLoadData(DataViewPanel dvp)
        {
            base.BeforeLoadData(dvp);

            // The default order applies only when the panel has no sort yet, so a user's own
            // sorting is kept. Descending IsDefault puts true before false, so default accounts
            // come first, and ties are ordered by Code ascending.
            if (!dvp.IsSorted)
            {
                dvp.Set_ColumnSortOrder("IsDefault", DevExpress.Data.ColumnSortOrder.Descending);
                dvp.Set_ColumnSortOrder("Code", DevExpress.Data.ColumnSortOrder.Ascending);
            }
        }
        #endregion
    }
}
