/*
 * Builds a report screen on DevExpress WPF controls: a ribbon, a status bar and a docked layout
 * that shows a report as flow documents. BuildBarManagerItems registers bar items under string
 * names, such as exports, copy, select, colors and three status texts. BuildBarManagerUI then
 * places links to those items on ribbon pages and the status bar by the same names, so a renamed
 * item must be renamed in both places. The layout stacks a report panel, a chart panel, a totals
 * grid and a details viewer; all but the report panel start collapsed. Derived classes reach the
 * built controls through the protected properties and can react to double-clicks on the report
 * body.
 */
using System.Windows.Media;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Grid;
using System.Windows.Input;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Ribbon;

using QuataVik.SME.Common;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Core.UI;

public class ASReportRibbonSupportedPanel : RibbonSupportedPanelBase
{
    /// <summary>
    /// Bar items of this panel merge by name, which is why every ribbon and status bar link below
    /// is identified only by the item's string name.
    /// </summary>
    public override RibbonSupportedPanelBase.MergingType BarItemMergingType { get { return RibbonSupportedPanelBase.MergingType.WithName; } }
    /// <summary>
    /// The Colors command has no images and uses the Ctrl+Q shortcut; its one link is on the Data
    /// page, in the View group.
    /// </summary>
    protected BarButtonItem _cmdColors;
    /// <summary>
    /// The search strip starts collapsed and sits in row 0 of the report grid, spanning both
    /// columns above the report.
    /// </summary>
    protected LayoutPanel SearchPanel { get; private set; }
    protected LayoutPanel MainReportPanel { get; private set; }
    protected LayoutGroup MainLayoutGroup { get; private set; }
    protected LayoutPanel ChartPanel { get; private set; }
    /// <summary>
    /// The header viewer docks at the top of the report and has a black border; MinHeight 0 lets it
    /// shrink to nothing when it has little content.
    /// </summary>
    protected FlowDocumentScrollViewer ScrollViewHeader { get; private set; }
    protected FlowDocumentScrollViewer ScrollViewFooter { get; private set; }
    /// <summary>
    /// The body viewer fills the space between header and footer, and text selection is enabled on
    /// it. The Copy and Select All commands act on that selection.
    /// </summary>
    protected FlowDocumentScrollViewer ScrollView { get; private set; }
    /// <summary>
    /// Scrolls the whole header/body/footer stack horizontally only. Vertical scrolling is disabled
    /// here, and the body's own vertical bar is hidden.
    /// </summary>
    protected ScrollViewer MainScrollViewer { get; private set; }
    protected System.Windows.Controls.Button FindNextButton { get; private set; }
    protected DevExpress.Xpf.Editors.ComboBoxEdit FindTextComboBox { get; private set; }
    protected DevExpress.Xpf.Editors.CheckEdit SearchUpCheckEdit { get; private set; }
    protected DevExpress.Xpf.Editors.CheckEdit IgnoreCaseCheckEdit { get; private set; }
    protected DevExpress.Xpf.Editors.CheckEdit MatchWholeWordCheckEdit { get; private set; }
    /// <summary>
    /// A standalone vertical bar placed in the auto-width column to the right of the report.
    /// </summary>
    protected ScrollBar ScrollBar { get; private set; }

    /// <summary>
    /// Attached to ScrollView once, during BuildBarManagerUI. Assigning a different menu to this
    /// property afterwards does not change the menu already attached to the viewer.
    /// </summary>
    public PopupMenu ReportContextMenu { get; set; }
    /// <summary>
    /// Grid for totals, hosted in TotalsPanel, which starts collapsed.
    /// </summary>
    protected GridControl TotalsGrid { get; private set; }

    public ASReportRibbonSupportedPanel() : base(false) { }

    protected override void BuildBarManagerItems()
    {
        base.BuildBarManagerItems();

        // Document-level exports use the doc_ icons; table-level exports such as bExportPDF use
        // the table_ icons. Only Word export gets a shortcut, Ctrl+F7.
        ExportDocumentWordBarButtonItem = AddBarButtonItem("bExportDocumentWord", CommonResources.ExportToWord, ImageService.GetImage("doc_export_word_16.svg"), ImageService.GetImage("doc_export_word_32.svg"), new KeyGesture(Key.F7, ModifierKeys.Control));
        _bExportDocumentXML = AddBarButtonItem("bExportDocumentXML", CommonResources.ExportToXML, ImageService.GetImage("doc_export_xml_16.svg"), ImageService.GetImage("doc_export_xml_32.svg"));
        ExportDocumentPDFBarButtonItem = AddBarButtonItem("bExportDocumentPDF", CommonResources.ExportToPDF, ImageService.GetImage("doc_export_pdf_16.svg"), ImageService.GetImage("doc_export_pdf_32.svg"));
        _cmdColors = AddBarButtonItem("cmdColors", CommonResources.Colors, null, null, new KeyGesture(Key.Q, ModifierKeys.Control));

        _bExportPDF = AddBarButtonItem("bExportPDF", CommonResources.ExportToPDF, ImageService.GetImage("table_export_pdf_16.svg"), ImageService.GetImage("table_export_pdf_32.svg"));
        // Links the xlsx item into the Excel export sub-item so it shows up as an entry in that
        // drop-down. The same barItemLink variable is reused for each link created below.
        var barItemLink = _bExportXlsX.CreateLink(); barItemLink.MergeType = BarItemMergeType.MergeItems;
        _bExportToExcel.ItemLinks.Add(barItemLink);

        _cmdCopy = AddBarButtonItem("cmdCopy", CommonResources.Copy, ImageService.GetImage("copy_16.svg"), ImageService.GetImage("copy_32.svg"), new KeyGesture(Key.C, ModifierKeys.Control));
        // Binding to the routed ApplicationCommands.Copy makes WPF send the command to the focused
        // element, for example the selectable report body, instead of to a handler in this class.
        _cmdCopy.Command = ApplicationCommands.Copy;
        // A check item whose large link appears in the View group of the Data page.
        _chkReportDetails = AddBarCheckItem("chkReportDetails", CommonResources.ReportDetails, ImageService.GetImage("table_show_details_16.svg"), ImageService.GetImage("table_show_details_32.svg"));

        _cmdSelectAll = AddBarButtonItem("cmdSelectAll", CommonResources.SelectAll, null, null, new KeyGesture(Key.A, ModifierKeys.Control));
        // Bound to the routed SelectAll command, with Ctrl+A as its shortcut.
        _cmdSelectAll.Command = ApplicationCommands.SelectAll;
        _cmdSelectMarked = AddBarButtonItem("cmdSelectMarked", CommonResources.SelectMarked, null, null);
        // Drop-down that gathers Select All and Select Marked; the next four lines add a link to
        // each into its ItemLinks.
        _bSelect = AddBarSubItem("bSelect", CommonResources.SelectRow, ImageService.GetImage("select_all_16.svg"), ImageService.GetImage("select_all_32.svg"));
        barItemLink = _cmdSelectAll.CreateLink(); barItemLink.MergeType = BarItemMergeType.MergeItems;
        _bSelect.ItemLinks.Add(barItemLink);
        barItemLink = _cmdSelectMarked.CreateLink(); barItemLink.MergeType = BarItemMergeType.MergeItems;
        _bSelect.ItemLinks.Add(barItemLink);

        // Статус бар
        _statusBarCurrentRow = AddBarStaticItem("statusBarCurrentRow", "");
        // Both current-row and selected-rows items use Fill auto-size, so they share spare width
        // with minimums of 150 and 50. The company name item only gets a minimum width of 100. All
        // three start with empty text.
        _statusBarCurrentRow.ItemMinWidth = 150;
        _statusBarCurrentRow.AutoSizeMode = BarItemAutoSizeMode.Fill;
        _statusBarCurrentRow.ContentAlignment = HorizontalAlignment.Center;
        // Status texts are made non-focusable so they do not take keyboard focus.
        _statusBarCurrentRow.Focusable = false;
        _statusBarSelectedRows = AddBarStaticItem("statusBarSelectedRows", "");
        _statusBarSelectedRows.ItemMinWidth = 50;
        _statusBarSelectedRows.AutoSizeMode = BarItemAutoSizeMode.Fill;
        _statusBarSelectedRows.ContentAlignment = HorizontalAlignment.Center;
        _statusBarSelectedRows.Focusable = false;
        _statusBarCompanyName = AddBarStaticItem("statusBarCompanyName", "");
        _statusBarCompanyName.ItemMinWidth = 100;
    }

    /// <summary>
    /// Lays out the ribbon at the top, the status bar at the bottom and the dock layout manager in
    /// the rest. The order of adding matters: with LastChildFill the last child added, the layout
    /// manager, takes the space that remains.
    /// </summary>
    protected override void BuildBarManagerUI()
    {
        base.BuildBarManagerUI();
        var dockPanel = new DockPanel() { LastChildFill = true, UseLayoutRounding = true };
        BarManager.Child = dockPanel;

        // Fixed ribbon: the user can't customize it and it has no application button. Key tips are
        // turned on.
        RibbonControl = new RibbonControl()
        {
            AllowCustomization = false,
            AllowKeyTips = true,
            RibbonStyle = RibbonStyle.Office2019,
            ShowApplicationButton = false,
            ToolbarShowMode = RibbonQuickAccessToolbarShowMode.Default,
            UseLayoutRounding = true
        };
        DockPanel.SetDock(RibbonControl, Dock.Top);
        dockPanel.Children.Add(RibbonControl);

        // Pages are created after the default category has been added to the ribbon.
        RibbonDefaultPageCategory = new RibbonDefaultPageCategory();
        RibbonControl.Categories.Add(RibbonDefaultPageCategory);

        #region Домашняя страница ленты
        var ribbonPage = CreateRibbonPage("RibbonPageHome", CommonResources.Home);
        #region РЕдактирование
        // The records group is kept in a property. Its links name add, edit, delete and copy items
        // that this class does not register in BuildBarManagerItems; they resolve by name.
        RibbonPageGroupRecords = CreateRibbonPageGroup(ribbonPage, "RibbonPageGroupRecords", CommonResources.Records, ImageService.GetImage("add_small_32.svg"), false);
        AddLink(RibbonPageGroupRecords, "bDataViewAdd", RibbonItemStyles.Large, BarItemMergeType.MergeItems);
        AddLink(RibbonPageGroupRecords, "bDataViewEdit", RibbonItemStyles.SmallWithText, BarItemMergeType.MergeItems);
        AddLink(RibbonPageGroupRecords, "bDataViewDelete", RibbonItemStyles.SmallWithText, BarItemMergeType.MergeItems);
        AddLink(RibbonPageGroupRecords, "bDataViewCreateCopy", RibbonItemStyles.SmallWithText, BarItemMergeType.MergeItems);
        #endregion

        #region Таблица
        var ribbonPageGroup = CreateRibbonPageGroup(ribbonPage, "RibbonPageGroupDataView", CommonResources.DataView, ImageService.GetImage("table_16.svg"), false);
        AddLink(ribbonPageGroup, "bShowDataViewDialog", RibbonItemStyles.Large, BarItemMergeType.MergeItems);
        AddLink(ribbonPageGroup, "bRefreshDataView", RibbonItemStyles.SmallWithText, BarItemMergeType.MergeItems);
        // Sub-item link for the Excel export drop-down, which holds the xlsx entry added in
        // BuildBarManagerItems.
        AddSubLink(ribbonPageGroup, "bExportToExcel", RibbonItemStyles.SmallWithText, BarItemMergeType.MergeItems);
        AddCheckItemLink(ribbonPageGroup, "cmdGroupPanel", RibbonItemStyles.SmallWithText, BarItemMergeType.MergeItems);
        AddLink(ribbonPageGroup, "cmdFind", RibbonItemStyles.Large, BarItemMergeType.MergeItems);
        AddCheckItemLink(ribbonPageGroup, "cmdAutoFilter", RibbonItemStyles.SmallWithText, BarItemMergeType.MergeItems);
        AddLink(ribbonPageGroup, "btnFilterSelected", RibbonItemStyles.SmallWithText, BarItemMergeType.MergeItems);
        AddLink(ribbonPageGroup, "cmdClearSort", RibbonItemStyles.SmallWithText, BarItemMergeType.MergeItems);
        #endregion

        #region Печать
        var ribbonPageGroupPrint = CreateRibbonPageGroup(ribbonPage, "RibbonPagePrint", CommonResources.Print, ImageService.GetImage("print_16.svg"), false);
        AddLink(ribbonPageGroupPrint, "bPrintPreview", RibbonItemStyles.Large, BarItemMergeType.MergeItems);
        AddLink(ribbonPageGroupPrint, "bPrint", RibbonItemStyles.SmallWithText, BarItemMergeType.MergeItems);
        AddLink(ribbonPageGroupPrint, "bPrintOptions", RibbonItemStyles.SmallWithText, BarItemMergeType.MergeItems);
        #endregion
        #region Документ
        RibbonPageGroupDocument = CreateRibbonPageGroup(ribbonPage, "RibbonPageGroupDocument", CommonResources.Documents, ImageService.GetImage("print_16.svg"), false);
        // Large check item for showing transactions, placed next to the document, document export
        // and history commands.
        AddCheckItemLink(RibbonPageGroupDocument, "cmdShowTransactions", RibbonItemStyles.Large, BarItemMergeType.MergeItems);
        AddLink(RibbonPageGroupDocument, "bDataViewDocument", RibbonItemStyles.SmallWithText, BarItemMergeType.MergeItems);
        AddLink(RibbonPageGroupDocument, "bExportDocumentExcel", RibbonItemStyles.SmallWithText, BarItemMergeType.MergeItems);
        AddLink(RibbonPageGroupDocument, "bDocumentHistory", RibbonItemStyles.SmallWithText, BarItemMergeType.MergeItems);
        #endregion
        #endregion
        #region Страница ленты: данные
        // Second ribbon page, for how the report looks and for selection.
        var ribbonPageData = CreateRibbonPage("RibbonPageData", CommonResources.DataView);

        var ribbonPageGroupView = CreateRibbonPageGroup(ribbonPageData, "RibbonPageGroupView", CommonResources.Face, ImageService.GetImage("table_16.svg"), false);
        AddCheckItemLink(ribbonPageGroupView, "chkReportDetails", RibbonItemStyles.Large, BarItemMergeType.MergeItems);
        AddLink(ribbonPageGroupView, "cmdColors", RibbonItemStyles.Default, BarItemMergeType.MergeItems);

        #region PageSelect
        var ribbonPageGroupSelect = CreateRibbonPageGroup(ribbonPageData, "RibbonPageGroupSelect", CommonResources.SelectingWord, ImageService.GetImage("group_panel_16.svg"), false);
        // MergeItems makes this group combine with a matching group when ribbons are merged,
        // instead of being added as a separate group.
        ribbonPageGroupSelect.MergeType = RibbonMergeType.MergeItems;
        AddLink(ribbonPageGroupSelect, "cmdCopy", RibbonItemStyles.Default, BarItemMergeType.MergeItems);
        AddSubLink(ribbonPageGroupSelect, "bSelect", RibbonItemStyles.Default, BarItemMergeType.MergeItems);
        #endregion
        #endregion
        #region Страница ленты: папка "Экспорт"
        var pageExport = CreateRibbonPage("RibbonPageExport", CommonResources.Export);
        // MergeItems on the page lets the export commands combine with an existing export page
        // during merging.
        pageExport.MergeType = RibbonMergeType.MergeItems;

        var pageGroupExport = CreateRibbonPageGroup(pageExport, "RibbonPageGroupExport", CommonResources.Export, null, false);
        // Document exports (Word, Excel, XML, PDF) come first, followed by the table exports.
        // bExportToExcel also appears in the Home page's data view group.
        AddLink(pageGroupExport, "bExportDocumentWord", RibbonItemStyles.Default, BarItemMergeType.MergeItems);
        AddLink(pageGroupExport, "bExportDocumentExcel", RibbonItemStyles.Default, BarItemMergeType.MergeItems);
        AddLink(pageGroupExport, "bExportDocumentXML", RibbonItemStyles.Default, BarItemMergeType.MergeItems);
        AddLink(pageGroupExport, "bExportDocumentPDF", RibbonItemStyles.Default, BarItemMergeType.MergeItems);
        AddSubLink(pageGroupExport, "bExportToExcel", RibbonItemStyles.Default, BarItemMergeType.MergeItems);
        AddLink(pageGroupExport, "bExportPDF", RibbonItemStyles.Default, BarItemMergeType.MergeItems);
        #endregion

        #region Страница ленты: папка helper
        var ribbonPageHelp = CreateRibbonPage("RibbonPageHelp", CommonResources.Help);
        // MergeOrder 4 sets where the Help page goes among merged pages.
        ribbonPageHelp.MergeOrder = 4;

        var pageGroupHelp = CreateRibbonPageGroup(ribbonPageHelp, "RibbonPageGroupHelp", CommonResources.Help, null, false);
        // The help group stays expanded even when the ribbon is narrow.
        pageGroupHelp.AllowCollapse = false;
        AddLink(pageGroupHelp, "barButtonHelp", RibbonItemStyles.Default, BarItemMergeType.MergeItems);
        #endregion

        // Status bar with no size grip. Its three left-side links name the static items registered
        // in BuildBarManagerItems.
        RibbonStatusBar = new RibbonStatusBarControl() { IsSizeGripVisible = false, MinHeight = 10, Visibility = Visibility.Visible };
        RibbonStatusBar.LeftItemLinks.Add(new BarStaticItemLink() { BarItemName = "statusBarCurrentRow", MergeType = BarItemMergeType.Default });
        RibbonStatusBar.LeftItemLinks.Add(new BarStaticItemLink() { BarItemName = "statusBarSelectedRows", MergeType = BarItemMergeType.Default });
        RibbonStatusBar.LeftItemLinks.Add(new BarStaticItemLink() { BarItemName = "statusBarCompanyName", MergeType = BarItemMergeType.Default });
        DockPanel.SetDock(RibbonStatusBar, Dock.Bottom);
        dockPanel.Children.Add(RibbonStatusBar);

        // Added last to the dock panel, so it fills the space between ribbon and status bar.
        DetailLayoutManager = new DockLayoutManager() { ViewStyle = DockingViewStyle.Light };
        dockPanel.Children.Add(DetailLayoutManager);

        // The vertical group stacks its items top to bottom in the order they are added at the end
        // of this method: report, chart, totals, details.
        MainLayoutGroup = new LayoutGroup() { VerticalAlignment = VerticalAlignment.Stretch, Orientation = System.Windows.Controls.Orientation.Vertical };

        // Star sizing lets the report panel take all height left by the auto-sized panels below
        // it. The user can't close, float, hide or move it, and it shows no caption.
        MainReportPanel = new LayoutPanel() { HorizontalAlignment = HorizontalAlignment.Stretch, VerticalAlignment = VerticalAlignment.Stretch, AllowClose = false, AllowFloat = false, AllowHide = false, AllowMove = false, FloatOnDoubleClick = false, ItemHeight = new GridLength(1.0d, GridUnitType.Star), ItemWidth = new GridLength(1.0d, GridUnitType.Star), ShowCaption = false };

        // A 4x2 grid. Row 0 (auto) holds the search strip, row 1 (star) holds the report and
        // scroll bar, and rows 2 and 3 are auto-sized. Column 0 stretches and column 1 is sized to
        // the scroll bar.
        var panelGrid = new System.Windows.Controls.Grid() { VerticalAlignment = VerticalAlignment.Stretch };

        panelGrid.RowDefinitions.Add(new System.Windows.Controls.RowDefinition() { Height = GridLength.Auto });
        panelGrid.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
        panelGrid.RowDefinitions.Add(new System.Windows.Controls.RowDefinition() { Height = GridLength.Auto });
        panelGrid.RowDefinitions.Add(new System.Windows.Controls.RowDefinition() { Height = GridLength.Auto });

        panelGrid.ColumnDefinitions.Add(new System.Windows.Controls.ColumnDefinition());
        panelGrid.ColumnDefinitions.Add(new System.Windows.Controls.ColumnDefinition() { Width = GridLength.Auto });

        // Unlike the other panels, the search panel can be closed. It is not dockable and is
        // collapsed until shown.
        SearchPanel = new LayoutPanel() { AllowActivate = true, AllowClose = true, AllowDock = false, AllowFloat = false, AllowHide = false, FloatOnDoubleClick = false, ItemHeight = GridLength.Auto, Visibility = Visibility.Collapsed };

        System.Windows.Controls.Grid.SetRow(SearchPanel, 0);
        System.Windows.Controls.Grid.SetColumn(SearchPanel, 0);
        System.Windows.Controls.Grid.SetColumnSpan(SearchPanel, 2);

        // Three columns: the star column holds the search text box and the first auto column holds
        // the button-and-options strip.
        var SearchPanelGrid = new System.Windows.Controls.Grid();
        SearchPanelGrid.RowDefinitions.Add(new System.Windows.Controls.RowDefinition() { Height = GridLength.Auto });
        SearchPanelGrid.ColumnDefinitions.Add(new System.Windows.Controls.ColumnDefinition() { Width = new GridLength(1.0d, GridUnitType.Star) });
        SearchPanelGrid.ColumnDefinitions.Add(new System.Windows.Controls.ColumnDefinition() { Width = GridLength.Auto });
        SearchPanelGrid.ColumnDefinitions.Add(new System.Windows.Controls.ColumnDefinition() { Width = GridLength.Auto });

        // TabIndex 0 puts keyboard focus order on the search text before the Find Next button (1)
        // and the option check boxes.
        FindTextComboBox = new DevExpress.Xpf.Editors.ComboBoxEdit() { Margin = new Thickness(5), TabIndex = 0, };
        System.Windows.Controls.Grid.SetRow(FindTextComboBox, 0);
        System.Windows.Controls.Grid.SetColumn(FindTextComboBox, 0);
        SearchPanelGrid.Children.Add(FindTextComboBox);

        // Horizontal strip in column 1 holding Find Next and the search-up, ignore-case and
        // whole-word options.
        var SearchPanelCheckEditPanel = new StackPanel() { Orientation = System.Windows.Controls.Orientation.Horizontal };
        System.Windows.Controls.Grid.SetRow(SearchPanelCheckEditPanel, 0);
        System.Windows.Controls.Grid.SetColumn(SearchPanelCheckEditPanel, 1);

        FindNextButton = new System.Windows.Controls.Button() { Content = CommonResources.FindNext, Margin = new Thickness(5), HorizontalContentAlignment = HorizontalAlignment.Center };
        FindNextButton.TabIndex = 1;
        SearchPanelCheckEditPanel.Children.Add(FindNextButton);

        SearchUpCheckEdit = new DevExpress.Xpf.Editors.CheckEdit() { Content = CommonResources.SearchUp, Margin = new Thickness(5) };
        SearchUpCheckEdit.TabIndex = 3;
        SearchPanelCheckEditPanel.Children.Add(SearchUpCheckEdit);
        IgnoreCaseCheckEdit = new DevExpress.Xpf.Editors.CheckEdit() { Content = CommonResources.IgnoreCase, Margin = new Thickness(5) };
        IgnoreCaseCheckEdit.TabIndex = 3;
        SearchPanelCheckEditPanel.Children.Add(IgnoreCaseCheckEdit);

        // The larger right margin of 10 separates the last option from the panel edge.
        MatchWholeWordCheckEdit = new DevExpress.Xpf.Editors.CheckEdit() { Content = CommonResources.FindWholeWord, Margin = new Thickness(5, 5, 10, 5) };
        MatchWholeWordCheckEdit.TabIndex = 4;
        SearchPanelCheckEditPanel.Children.Add(MatchWholeWordCheckEdit);

        SearchPanelGrid.Children.Add(SearchPanelCheckEditPanel);

        SearchPanel.Content = SearchPanelGrid;

        MainScrollViewer = new ScrollViewer() { HorizontalScrollBarVisibility = ScrollBarVisibility.Auto, VerticalScrollBarVisibility = ScrollBarVisibility.Disabled, Margin = new Thickness(0) };
        System.Windows.Controls.Grid.SetRow(MainScrollViewer, 1);
        System.Windows.Controls.Grid.SetColumn(MainScrollViewer, 0);

        // A DockPanel, despite its name. Header and footer are docked first so the body, added
        // last, fills what remains with the default LastChildFill.
        var MainReportPanelGrid = new DockPanel();

        ScrollViewHeader = new FlowDocumentScrollViewer() { MinHeight = 0, Margin = new Thickness(0), BorderBrush = Brushes.Black, HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled, VerticalScrollBarVisibility = ScrollBarVisibility.Auto };
        DockPanel.SetDock(ScrollViewHeader, Dock.Top);
        MainReportPanelGrid.Children.Add(ScrollViewHeader);


        // The footer is docked at the bottom and styled like the header.
        ScrollViewFooter = new FlowDocumentScrollViewer() { MinHeight = 0, Margin = new Thickness(0), BorderBrush = Brushes.Black, HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled, VerticalScrollBarVisibility = ScrollBarVisibility.Auto };
        DockPanel.SetDock(ScrollViewFooter, Dock.Bottom);
        MainReportPanelGrid.Children.Add(ScrollViewFooter);

        // Vertical scroll bar is Hidden rather than Disabled.
        ScrollView = new FlowDocumentScrollViewer() { Margin = new Thickness(0), BorderBrush = Brushes.Transparent, HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled, IsSelectionEnabled = true, VerticalScrollBarVisibility = ScrollBarVisibility.Hidden };
        // Tunnels to the overridable hook below before the viewer handles the double-click itself.
        ScrollView.PreviewMouseDoubleClick += ScV_PreviewMouseDoubleClick;

        #region Context menu

        ReportContextMenu = new PopupMenu();
        // Registers the popup menu as the DevExpress context menu for the report body.
        DevExpress.Xpf.Bars.BarManager.SetDXContextMenu(ScrollView, ReportContextMenu);
        #endregion
        MainReportPanelGrid.Children.Add(ScrollView);
        MainScrollViewer.Content = MainReportPanelGrid;

        ScrollBar = new ScrollBar() { Orientation = System.Windows.Controls.Orientation.Vertical };

        // Row 1, column 1: beside the report, below the search strip.
        System.Windows.Controls.Grid.SetRow(ScrollBar, 1);
        System.Windows.Controls.Grid.SetColumn(ScrollBar, 1);

        panelGrid.Children.Add(SearchPanel);
        panelGrid.Children.Add(MainScrollViewer);
        panelGrid.Children.Add(ScrollBar);
        // The assembled grid becomes the report panel's content. The search strip, scroll viewer
        // and scroll bar were added to it in that order.
        MainReportPanel.Content = panelGrid;

        // Empty, collapsed, bottom-aligned chart slot under the report.
        ChartPanel = new LayoutPanel() { VerticalAlignment = VerticalAlignment.Bottom, AllowClose = false, AllowFloat = false, AllowHide = false, AllowMove = false, FloatOnDoubleClick = false, ItemHeight = GridLength.Auto, Visibility = Visibility.Collapsed };

        // TotalsPanel sizes to its content and starts collapsed. It holds the TotalsGrid.
        TotalsPanel = new LayoutPanel() { AllowClose = false, AllowFloat = false, AllowHide = false, AllowMove = false, FloatOnDoubleClick = false, ItemHeight = GridLength.Auto, Visibility = Visibility.Collapsed };
        TotalsGrid = new GridControl();
        TotalsPanel.Content = TotalsGrid;

        // Collapsed details panel at the bottom that stretches across the full width.
        DetailsPanel = new LayoutPanel() { VerticalAlignment = VerticalAlignment.Bottom, AllowFloat = false, AllowHide = false, AllowMove = false, FloatOnDoubleClick = false, ItemHeight = GridLength.Auto, ItemWidth = new GridLength(1.0d, GridUnitType.Star), Visibility = Visibility.Collapsed };
        // Details viewer that scrolls in both directions, unlike the report viewers, which only
        // scroll vertically.
        DetailsPanelSc = new FlowDocumentScrollViewer() { MinHeight = 0, Margin = new Thickness(0), BorderBrush = Brushes.Black, HorizontalScrollBarVisibility = ScrollBarVisibility.Auto, VerticalScrollBarVisibility = ScrollBarVisibility.Auto };
        DetailsPanel.Content = DetailsPanelSc;

        MainLayoutGroup.Items.Add(MainReportPanel);
        MainLayoutGroup.Items.Add(ChartPanel);
        MainLayoutGroup.Items.Add(TotalsPanel);
        MainLayoutGroup.Items.Add(DetailsPanel);
        // The root is set only after all four panels are in the group, so the layout manager
        // receives the complete stack.
        DetailLayoutManager.LayoutRoot = MainLayoutGroup;
    }

    /// <summary>
    /// Does nothing here. Override it to respond to double-clicks on the report body; the handler
    /// runs in the preview (tunneling) phase, before the viewer handles them.
    /// </summary>
    protected virtual void ScV_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e) { }


    /// <summary>
    /// Gives outside callers the ribbon built in BuildBarManagerUI; null before that method runs.
    /// </summary>
    public RibbonControl InnerRibbonControl()
    {
        return RibbonControl;
    }

    /// <summary>
    /// Gives outside callers the details panel built in BuildBarManagerUI; null before that method
    /// runs.
    /// </summary>
    public LayoutPanel InnerDetailsPanel()
    {
        return DetailsPanel;
    }

    /// <summary>
    /// Returns whatever text was last set on the selected-rows item; an empty string until then.
    /// Throws if called before BuildBarManagerItems has created the item.
    /// </summary>
    public object StatusBarSelectedRowsContent()
    {
        return _statusBarSelectedRows.Content;
    }

    /// <summary>
    /// Same as above for the current-row status item.
    /// </summary>
    public object StatusBarCurrentRowContent()
    {
        return _statusBarCurrentRow.Content;
    }
}
