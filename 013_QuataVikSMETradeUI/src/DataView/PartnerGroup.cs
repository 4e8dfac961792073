/*
 * Shows partner groups in a directory data view registered as 10010, loading rows through a
 * trade-client data provider and hiding its internal columns. Showing transactions fills a side
 * panel with a Partners view narrowed to the focused group's code. Add opens a new-group dialog
 * that is prefilled from the focused row. The Partners instance is built in
 * CreateTransactionsControl, and ShowTransactions relies on that instance.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.DataView;
using QuataVik.SME.Trade.UI.Directory;
using System.Windows;
using System.Windows.Controls;
using Resources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.DataView;

[DataView((short)10010)]
public class PartnerGroup : TradeDirectoryDataView<PartnerGroupDataProvider.DataRow, PartnerGroupDataProvider.Param>
{
    private Partners? _partners;

    public override short DirectoryType => DirectoryTypeSE.PartnerGroup.Value;

    public PartnerGroup()
    {
        DataProvider = new PartnerGroupDataProvider(TradeSettings.CreateTradeClient());
        // Columns are built from the provider, so the provider has to be assigned first.
        FillColumnsFromDataProvider();
    }

    public override void BeforeLoadData(DataViewPanel dvp)
    {
        base.BeforeLoadData(dvp);

        dvp.Set_ColumnVisible(nameof(PartnerGroupDataProvider.DataRow.Code), false);
        dvp.Set_ColumnVisible(nameof(PartnerGroupDataProvider.DataRow.Path), false);
        dvp.Set_ColumnVisible(nameof(PartnerGroupDataProvider.DataRow.IsLeaf), false);
        dvp.Set_ColumnVisible(nameof(PartnerGroupDataProvider.DataRow.Body), false);

        // The Path sort is only a default, applied when no sort exists yet, so an order the user
        // chose is kept.
        if (!dvp.IsSorted) dvp.Set_ColumnSortOrder(nameof(PartnerGroupDataProvider.DataRow.Path), DevExpress.Data.ColumnSortOrder.Ascending);
    }

    public override bool AllowShowTransactions => true;

    public override string HelpId => "Purchases_Lists_Partnerssublists_PartnerTypes";

    public override Control CreateTransactionsControl()
    {
        _partners = new Partners
        {
            ShowAsTransactionPanel = true
        };

        _partners.LoadParams();

        return new DataViewPanel(_partners);
    }

    public override void ShowTransactions(bool showAtRight)
    {
        base.ShowTransactions(showAtRight);

        if (HostingEnvironment.CurrentViewPanel.TransactionsControl is DataViewPanel dvp)
        {
            // If no group row is focused, the Partners view loads with whatever group it already
            // held.
            if (HostingEnvironment.CurrentViewPanel.FocusedRow() is PartnerGroupDataProvider.DataRow row)
            {
                _partners.Group = row.Code;
                _partners.ShowExtendedDialog = true;
            }

            _partners.BeforeLoadData(dvp);
            _partners.LoadData();

            // After the load, the panel is rebound, its bar states are refreshed and its columns
            // are fitted to the new data.
            dvp.BindData();
            dvp.SetBarStates();
            dvp.FitColumns();
        }
    }

    public override string TransactionsPanelCaption => Resources.Partners;

    public override void Add()
    {
        PartnerGroupDialogWindow dialog = new PartnerGroupDialogWindow(Core.UI.DialogWindowMode.NewMode)
        {
            DVPId = HostingEnvironment.CurrentViewPanel.Id
        };

        // The focused group becomes the new group's parent, and its caption is copied as the
        // starting name.
        if (HostingEnvironment.CurrentViewPanel.FocusedRow() is PartnerGroupDataProvider.DataRow row)
        {
            dialog.Directory.Parent = row.Code;
            dialog.Directory.Name = row.Caption;
        }

        dialog.ShowDialog();
    }
}
