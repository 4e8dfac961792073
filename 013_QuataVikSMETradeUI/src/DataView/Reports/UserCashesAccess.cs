/*
 * Shows a directory of cash access entries for one user. The constructor stores the user's ID and
 * name and builds the data provider and its columns. ApplyParametersToDataProvider then hands the
 * stored ID to the provider parameters, so only that user's rows are requested. Adding, deleting
 * and copying rows are switched off, the UserId column is hidden, and the caption embeds the
 * user's name.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Trade.Common.SmartEnums;
using TradeResources = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.UI.DataView.Reports
{
    [QuataVik.SME.Core.UI.Documents.DataView(10089)]
    public class UserCashesAccess : TradeDirectoryDataView<UserCashesAccessDataProvider.DataRow, UserCashesAccessDataProvider.Param>
    {
        private readonly int _userId;
        public readonly string _userName;

        #region Конструктор

        public UserCashesAccess(int userId, string userName)
        {
            _userId = userId;
            _userName = userName;
            DataProvider = new UserCashesAccessDataProvider(TradeSettings.CreateTradeClient());
            // Columns are taken from the provider, so this call must follow the DataProvider
            // assignment.
            FillColumnsFromDataProvider();
        }

        #endregion

        #region Переопределенные методы

        public override void BeforeLoadData(DataViewPanel dvp)
        {
            base.BeforeLoadData(dvp);
            // Hidden after the base setup, which could otherwise show the column again.
            dvp.Set_ColumnVisible("UserId", false);
        }

        #endregion

        #region Свойства

        public override bool AllowAdd { get { return false; } }
        public override bool AllowDelete { get { return false; } }
        public override bool AllowCreateCopy { get { return false; } }
        public override bool AllowDeleteSelected { get { return false; } }
        public override short DirectoryType { get { return DirectoryTypeSE.UserCashesAccess.Value; } }
        public override string Caption { get { return string.Format(TradeResources.UserCashesAvailability, _userName); } }

        #endregion

        protected override void ApplyParametersToDataProvider()
        {
            // The ID comes from the caller, which may pass LocalUserId in place of UserId.
            ParametersProvider.UserId = _userId;
        }
    }
}
