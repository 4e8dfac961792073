/*
 * Presents the property directory. The constructor builds a property data provider on a new trade
 * client and derives the grid columns from it. Each load hides the NextProperty column and sorts
 * by code, ascending, unless a sort is already set. When a row is focused and the user may view
 * the property-list directory, a context function opens a modal browser with the values of the
 * focused property, selected by its code.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.SmartEnums;
using static QuataVik.SME.Core.UI.Settings;

namespace QuataVik.SME.Trade.UI.DataView
{
    /// <summary>
    /// Справочник Свойства
    /// </summary>
    [DataView(10021)]
    public class Properties : TradeDirectoryDataView<Client.Data.Directories.PropertiesDataProvider.DataRow, Client.Data.Directories.PropertiesDataProvider.Param>
    {
        /// <summary>
        /// Identifies this view among the directory types by the Property smart enum value.
        /// </summary>
        public override short DirectoryType { get { return DirectoryTypeSE.Property.Value; } }

        public Properties()
        {
            //Create DataProvider
            DataProvider = new Client.Data.Directories.PropertiesDataProvider(TradeSettings.CreateTradeClient());
            //Fill columns
            FillColumnsFromDataProvider();
        }
        public override string HelpId { get { return "Purchases_Lists_Otherlists_PropertiesTypes"; } }

        public override void BeforeLoadData(DataViewPanel dvp)
        {
            base.BeforeLoadData(dvp);
            dvp.Set_ColumnVisible("NextProperty", false);
            // The default sort is applied only when the panel has no sort, so a user's ordering is
            // kept across reloads.
            if (!dvp.IsSorted)
            {
                dvp.Set_ColumnSortOrder("Code", DevExpress.Data.ColumnSortOrder.Ascending);
            }
        }

        #region Actions
        
        /// <summary>
        /// ДВ, декоратор при изменении выбранной записи в справочнике свойств
        /// </summary>
        public override void InitContextFunctions()
        {
            base.InitContextFunctions();
            // The checks run left to right: panel present, row focused, then view permission on
            // the property-list directory. A missing panel therefore short-circuits before
            // FocusedRow is called.
            if (HostingEnvironment.CurrentViewPanel != null && HostingEnvironment.CurrentViewPanel.FocusedRow() != null && UserAccessService.GetDirectoryPermission(DirectoryTypeSE.PropertyList.Value).AllowView)
            {
                HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", "ShowPropertyList", Common.Resources.MTPropValues, ShowPropertyList);
            }
        }

        /// <summary>
        /// Checks the panel and focused row again, because the action runs when the user invokes
        /// it, not when it was registered.
        /// </summary>
        private void ShowPropertyList()
        {
            if (HostingEnvironment.CurrentViewPanel != null)
            {
                var prop = (Client.Data.Directories.PropertiesDataProvider.DataRow)HostingEnvironment.CurrentViewPanel.FocusedRow();
                if (prop != null)
                {
                    new ModalBrowser(new DropDown.PropertyList(prop.Code)).Show();
                }
            }
        }
        #endregion
    }
}
