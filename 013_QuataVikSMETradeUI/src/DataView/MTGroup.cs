/*
 * Lists product groups as a directory view and, on request, shows the products of the focused
 * group in a transactions panel. The constructor wires the data provider and builds columns from
 * it. BeforeLoadData hides the technical columns and sorts by Path unless the user has already
 * sorted. CreateTransactionsControl builds the Goods view behind the panel and keeps it in _goods,
 * which ShowTransactions then filters by the focused group's Code and reloads. Add opens a
 * new-group dialog, pre-filled from the focused row as parent when there is one.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.Services;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using System;
using QuataVik.SME.Trade.Common.SmartEnums;
using DevExpress.Xpf.LayoutControl;
using QuataVik.SME.Trade.UI.Directory;
using QuataVik.SME.Core.UI;
using TradeResources = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.UI.DataView
{
    [DataViewAttribute(10004)]
    public class MTGroup : TradeDirectoryDataView<MTGroupDataProvider.DataRow, MTGroupDataProvider.Param>
    {
        public override Int16 DirectoryType => (Int16)DirectoryTypeSE.MTGroup;

        /// <summary>
        /// Assigned only in CreateTransactionsControl, so ShowTransactions relies on that call
        /// having run first and reuses the same Goods instance on every refresh.
        /// </summary>
        private Goods _goods;

        public MTGroup()
        {
            DataProvider = new MTGroupDataProvider(TradeSettings.CreateTradeClient());
            FillColumnsFromDataProvider();
        }

        public override void BeforeLoadData(DataViewPanel dvp)
        {
            base.BeforeLoadData(dvp);
            dvp.Set_ColumnVisible(nameof(MTGroupDataProvider.DataRow.Code), false);
            dvp.Set_ColumnVisible(nameof(MTGroupDataProvider.DataRow.Path), false);
            dvp.Set_ColumnVisible(nameof(MTGroupDataProvider.DataRow.Body), false);
            dvp.Set_ColumnVisible(nameof(MTGroupDataProvider.DataRow.IsLeaf), false);
            dvp.Set_ColumnVisible(nameof(MTGroupDataProvider.DataRow.CaptionEn), false);
            dvp.Set_ColumnVisible(nameof(MTGroupDataProvider.DataRow.CaptionRu), false);
            // Path stays hidden but still drives the default order; a sort the user has already
            // chosen is kept.
            if (!dvp.IsSorted)
                dvp.Set_ColumnSortOrder(nameof(MTGroupDataProvider.DataRow.Path), DevExpress.Data.ColumnSortOrder.Ascending);
        }

        public override bool AllowShowTransactions => true;

        public override string HelpId => "Purchases_Lists_Productsandservicessublist_Productsandservicesgroups";

        public override System.Windows.Controls.Control CreateTransactionsControl()
        {
            // The Goods view is marked as a transaction panel and told to show every price-list
            // type, then loads its own saved parameters before being wrapped in a panel.
            _goods = new Goods { ShowAsTransactionPanel = true, ShowAs = PriceListTypeCheckSE.All.Value.ToString() };
            _goods.LoadParams();
            return new DataViewPanel(_goods);
        }

        public override void ShowTransactions(bool showAtRight)
        {
            base.ShowTransactions(showAtRight);

            // Without a DataViewPanel hosting the transactions there is nothing to bind, so the
            // reload is skipped.
            if (HostingEnvironment.CurrentViewPanel.TransactionsControl is not DataViewPanel dvp)
                return;

            // With no focused group row, Group is not reset and keeps the value from the previous
            // call.
            if (HostingEnvironment.CurrentViewPanel.FocusedRow() is MTGroupDataProvider.DataRow row)
            {
                _goods.Group = row.Code;
            }

            // Prepare, load, then bind: BindData and the bar and column updates work on the rows
            // LoadData just fetched.
            _goods.BeforeLoadData(dvp);
            _goods.LoadData(LoadSource.None);

            dvp.BindData();
            dvp.SetBarStates();
            dvp.FitColumns();
        }

        public override string TransactionsPanelCaption => TradeResources.MaterialsAndServices;

        public override void Add()
        {
            var dlg = new MTGroupDialogWindow(DialogWindowMode.NewMode) { DVPId = HostingEnvironment.CurrentViewPanel.Id };
            // The focused group becomes the new group's parent (its Code) and supplies the initial
            // Name from its Caption; with no focus the dialog opens with its defaults.
            if (HostingEnvironment.CurrentViewPanel.FocusedRow() is MTGroupDataProvider.DataRow parentData)
            {
                dlg.Directory.Parent = parentData.Code;
                dlg.Directory.Name = parentData.Caption;
            }
            dlg.ShowDialog();
        }
    }
}
