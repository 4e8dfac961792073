/*
 * Shows a directory of storage option entries for one user, built like the cash access view. The
 * user's ID and name are fixed in the constructor, which also builds the provider and its columns.
 * ApplyParametersToDataProvider copies the ID into the provider parameters before data is loaded.
 * The caption shows the user's name, the UserId column is hidden, and adding, deleting and copying
 * rows are switched off.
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
    [QuataVik.SME.Core.UI.Documents.DataView(DataProviderTypeSE.UserStorageOptionsAccessConst)]
    public class UserStorageOptions : TradeDirectoryDataView<UserStorageOptionsDataProvider.DataRow, UserStorageOptionsDataProvider.Param>
    {
        private readonly int _userId;
        private readonly string _userName;

        #region Конструктор

        public UserStorageOptions(int userId, string userName)
        {
            _userId = userId;
            _userName = userName;
            DataProvider = new UserStorageOptionsDataProvider(TradeSettings.CreateTradeClient());
            // Must run after DataProvider is set, because the columns are read from that provider.
            FillColumnsFromDataProvider();
        }

        #endregion

        #region Переопределенные методы

        public override void BeforeLoadData(DataViewPanel dvp)
        {
            base.BeforeLoadData(dvp);
            // Set after the base call so that the base setup cannot undo it.
            dvp.Set_ColumnVisible("UserId", false);
        }

        #endregion

        #region Свойства

        public override string Caption { get { return string.Format(TradeResources.UserStorageAvailability, _userName); } }
        public override bool AllowAdd { get { return false; } }
        public override bool AllowDelete { get { return false; } }
        public override bool AllowCreateCopy { get { return false; } }
        public override bool AllowDeleteSelected { get { return false; } }
        public override short DirectoryType { get { return DirectoryTypeSE.UserStorageOptions.Value; } }
        #endregion

        protected override void ApplyParametersToDataProvider()
        {
            // Every load filters by this ID, which stays fixed for the lifetime of the view.
            ParametersProvider.UserId = _userId;
        }
    }
}
