/*
 * Shows the substitute item groups directory as a grid sorted by Code ascending unless the panel
 * is already sorted. Users allowed to view the complect parts provider get a context action. It
 * opens the goods view filtered to the focused group, so the items belonging to one substitute
 * group can be listed from here.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.SmartEnums;
using DevExpress.Data.Filtering;

namespace QuataVik.SME.Trade.UI.DataView;

[DataView(10005)]
public class SubstituteItemsGroups : TradeDirectoryDataView<CodeCaptionPairsDataProvider.DataRow, CodeCaptionPairsDataProvider.Param>
{
    #region Properties
    public override short DirectoryType
    {
        get { return DirectoryTypeSE.SubstituteItemsGroups; }
    }

    public override string HelpId
    {
        get { return "Purchases_Lists_Otherlists_SubstituteItemGroups"; }
    }
    #endregion

    #region Ctor

    public SubstituteItemsGroups()
    {
        // The provider is assigned before the columns are filled, as in the other directory views.
        DataProvider = new SubstituteItemsGroupsDataProvider(TradeSettings.CreateTradeClient());
        FillColumnsFromDataProvider();
    }
    #endregion

    #region Methods

    public override void BeforeLoadData(DataViewPanel dvp)
    {
        base.BeforeLoadData(dvp);
        if (!dvp.IsSorted)
        {
            dvp.Set_ColumnSortOrder("Code", DevExpress.Data.ColumnSortOrder.Ascending);
        }
    }


    public override string Caption => Common.Resources.SubstituteItemsGroups;

    #endregion

    public override void InitContextFunctions()
    {
        base.InitContextFunctions();
        // The action depends on view permission for the complect parts provider, checked each time
        // context functions are built. It does not depend on whether a row is focused.
        if (Settings.UserAccessService.GetProviderPermission(DataProviderTypeSE.MTComplectsParts).AllowView)
        {
            Settings.HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", "ShowCorrespondingGoodsAndServices",
                Common.Resources.MaterialsAndServices, ShowCorrespondingGoodsAndServices, "");
        }
    }

    private void ShowCorrespondingGoodsAndServices()
    {
        // With no focused row the handler returns, so no goods view opens.
        CodeCaptionPairsDataProvider.DataRow dataRow = (CodeCaptionPairsDataProvider.DataRow)Settings.HostingEnvironment.CurrentViewPanel.FocusedRow();
        if (dataRow == null)
        {
            return;
        }

        Goods dataView = new Goods();
        // The group code is bound to the ? placeholder as a value instead of being pasted into the
        // text, so a code containing quotes or brackets cannot change the filter. The parsed
        // criteria are then turned back into the filter string the goods view expects.
        dataView.FilterString = CriteriaOperator.Parse($"[SubstituteItemsGroupCode] = ?", dataRow.Code).LegacyToString();
        // The filter is set before Show so the goods view opens already restricted to this group.
        dataView.Show(false, false);
    }
}
