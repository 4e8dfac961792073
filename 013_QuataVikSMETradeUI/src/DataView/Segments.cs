/*
 * Shows the product segments directory as a grid that sorts by Code ascending unless the panel is
 * already sorted. It also adds a context action that opens the goods-by-segment view for the
 * focused segment. The action reads the focused row only when it is invoked, so it always acts on
 * the row focused at that moment.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.SmartEnums;
using DevExpress.Data;
using DevExpress.Data.Filtering;

namespace QuataVik.SME.Trade.UI.DataView;

[DataView(10011)]
public class Segments : TradeDirectoryDataView<CodeCaptionPairsDataProvider.DataRow, CodeCaptionPairsDataProvider.Param>
{
    #region Properties

    public override short DirectoryType
    {
        get { return DirectoryTypeSE.Segments; }
    }

    public override string HelpId
    {
        get { return "Purchases_Lists_ProductsAndServicesSublist_ProductsSegments"; }
    }
    #endregion

    #region Ctor
    public Segments()
    {
        // The provider is assigned before FillColumnsFromDataProvider is called, as in the other
        // directory views.
        DataProvider = new SegmentsDataProvider(TradeSettings.CreateTradeClient());
        FillColumnsFromDataProvider();
    }
    #endregion

    #region Methods

    public override void BeforeLoadData(DataViewPanel dvp)
    {
        base.BeforeLoadData(dvp);
        if (!dvp.IsSorted)
        {
            dvp.Set_ColumnSortOrder("Code", ColumnSortOrder.Ascending);
        }
    }

    #endregion

    public override void InitContextFunctions()
    {
        base.InitContextFunctions();
        // If there is no current panel, the null-conditional call skips it, so the action is
        // simply not added. The action is added whether or not a row is focused; the handler
        // checks for that itself.
        DataViewPanel viewPanel = Settings.HostingEnvironment.CurrentViewPanel;
        viewPanel?.AddContextFunction("ContextFunctions", "ShowGoodsBySegment", Common.Resources.GoodsBySegment, ShowGoodsBySegment);
    }

    private void ShowGoodsBySegment()
    {
        // With no focused row the handler returns without opening anything.
        CodeCaptionPairsDataProvider.DataRow dataRow = (CodeCaptionPairsDataProvider.DataRow)Settings.HostingEnvironment.CurrentViewPanel.FocusedRow();
        if (dataRow == null)
        {
            return;
        }

        // The new view receives only the segment code of the focused row and is shown with both
        // flags false.
        GoodsBySegments dataView = new GoodsBySegments {SegmentCode = dataRow.Code};
        dataView.Show(false, false);
    }
}
