/*
 * Provides the discounts directory view, with rows and columns from a DiscountsDataProvider built
 * on a new trade client. Before each load it hides the DiscountDocType column and, if no sort is
 * set, sorts by Code descending. The transactions panel opens with the view, 60 units high with no
 * right-hand width, and holds a link to the discount merge method. Errors raised by that link are
 * sent to Settings.ErrorHandler.
 */
namespace QuataVik.SME.Trade.UI.DataView;

using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.Documents;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.LayoutControl;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Control = System.Windows.Controls.Control;
using Orientation = System.Windows.Controls.Orientation;

/// <summary>
/// The attribute ties this view to the discounts data provider constant.
/// </summary>
[DataView(DataProviderTypeSE.DiscountsConst)]
public class Discounts : TradeDirectoryDataView<DiscountsDataProvider.DataRow, DiscountsDataProvider.Param>
{
    //*********************************************************************************************
    public override short DirectoryType => DirectoryTypeSE.Discount;
    protected override bool IsPOWindow => true;

    //*********************************************************************************************
    public Discounts()
    {
        // The provider is assigned before the columns are filled, because
        // FillColumnsFromDataProvider takes no arguments and builds the columns from it.
        DataProvider = new DiscountsDataProvider(TradeSettings.CreateTradeClient());
        FillColumnsFromDataProvider();
    }

    //*********************************************************************************************
    public override void BeforeLoadData(DataViewPanel dvp)
    {
        // The base setup runs first, so the column visibility and sort set below take precedence
        // over anything it applies.
        base.BeforeLoadData(dvp);

        dvp.Set_ColumnVisible("DiscountDocType", false);

        // The default sort applies only when the panel has no sort, so a sort the user already
        // chose is kept on reload.
        if (!dvp.IsSorted)
        {
            dvp.Set_ColumnSortOrder("Code", DevExpress.Data.ColumnSortOrder.Descending);
        }
    }

    //*********************************************************************************************
    public override string HelpId => "Sales_Lists_Discounts";

    //*********************************************************************************************
    public override bool AllowShowTransactions => true;

    //*********************************************************************************************
    public override void SetTransactionsPanelsDefaultSize(ref double totalsPanelHeight, ref double totalsPanelRightWidth)
    {
        base.SetTransactionsPanelsDefaultSize(ref totalsPanelHeight, ref totalsPanelRightWidth);

        // These assignments replace whatever the base call set, so the base values for both sizes
        // are discarded.
        totalsPanelHeight = 60;
        // A zero width leaves no space for a right-hand totals panel.
        totalsPanelRightWidth = 0;
    }

    //*********************************************************************************************
    public override string TransactionsPanelCaption => Resources.DiscountsCalculation;

    //*********************************************************************************************
    public override bool ShowTransactionsOnOpen => true;

    //*********************************************************************************************
    public override Control CreateTransactionsControl()
    {
        LayoutGroup panel = new LayoutGroup
        {
            Orientation = Orientation.Horizontal,
            HorizontalAlignment = HorizontalAlignment.Left
        };

        // The braces only limit the scope of the link, text block and icon used to build this
        // group.
        LayoutGroup mergeMethodsPanel;
        {
            mergeMethodsPanel = new LayoutGroup();
            mergeMethodsPanel.Orientation = Orientation.Horizontal;
            mergeMethodsPanel.Margin = new Thickness(10, 10, 0, 0);
            mergeMethodsPanel.Width = 250;

            Hyperlink mergeMethodLink = new Hyperlink(new Run(Resources.DiscountsMergeMethod))
            {
                Tag = Resources.DiscountsMergeMethod,
                Name = "DiscountsMergeMethod"
            };
            // SafeEventHandler wraps the click handler, which also catches its own exceptions.
            mergeMethodLink.Click += new SafeEventHandler<RoutedEventArgs>(NavigateDiscountMergeMethods).Handler;

            TextBlock ctrl = new TextBlock()
            {
                HorizontalAlignment = HorizontalAlignment.Left,
            };
            ctrl.Inlines.Add(mergeMethodLink);

            // The 16 by 16 icon is disabled and has no border, so it shows only an image beside
            // the link.
            mergeMethodsPanel.Children.Add(new ImageEdit
            {
                Source = ImageService.GetImage("options_16.svg"),
                IsEnabled = false,
                ShowBorder = false,
                Stretch = System.Windows.Media.Stretch.Uniform,
                VerticalAlignment = VerticalAlignment.Top,
                Height = 16,
                Width = 16
            });
            mergeMethodsPanel.Children.Add(new LayoutItemWithRequired() { Content = ctrl });
        }

        panel.Children.Add(mergeMethodsPanel);

        LayoutItem item = new LayoutItem
        {
            VerticalAlignment = VerticalAlignment.Stretch,
        };

        // The scroll viewer lets the 250-wide merge method group scroll sideways when the panel is
        // narrower.
        item.Content = new ScrollViewer
        {
            HorizontalScrollBarVisibility = ScrollBarVisibility.Auto,
            VerticalAlignment = VerticalAlignment.Stretch,
            Content = panel
        };

        return item;
    }

    //*******************************************************************************************
    private void NavigateDiscountMergeMethods(object sender, RoutedEventArgs e)
    {
        // Exceptions from the merge method action are passed to Settings.ErrorHandler, so none
        // escape the click handler.
        try
        {
            DiscountGroups.DiscountsMergeMethod();
        }
        catch (Exception exception)
        {
            Settings.ErrorHandler(exception);
        }
    }
}
