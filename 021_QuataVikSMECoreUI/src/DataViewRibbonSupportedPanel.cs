/*
 * Builds a DevExpress ribbon panel around a data grid. BuildBarManagerItems creates the commands,
 * sub-menus and status bar items. BuildBarManagerUI arranges a ribbon, a docking area holding the
 * grid and several side panels, and a status bar. Each item is created once and then placed into
 * ribbon groups, sub-menus and the status bar through links, so one command can appear in several
 * places while sharing its enabled and checked state. Only the table panel starts visible, and
 * SetBarStatesDisabled and SetBarStatesEnabled form a pair that snapshots, disables and later
 * restores every item's enabled flag.
 */
using System.Windows.Input;
using System.Windows.Controls;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Ribbon;
using CommonResources = QuataVik.SME.Common.Resources;
using System.Windows;
using System.Windows.Media;

namespace QuataVik.SME.Core.UI;

/// <summary>
/// Represents a Ribbon supported panel.
/// </summary>
public class DataViewRibbonSupportedPanel : RibbonSupportedPanelBase
{
    /// <inheritdoc/>
    public override MergingType BarItemMergingType => MergingType.WithName;

    /// <summary>
    /// LoadingDecoratorGrid
    /// </summary>
    public Grid LoadingDecoratorGrid { get; private set; }

    /// <summary>
    /// Grid
    /// </summary>
    public GridControl Grid { get; private set; }

    /// <summary>
    /// Конекстное меню таблицы.
    /// </summary>
    protected PopupMenu GridContextMenu { get; set; }

    /// <summary>
    /// TotalsPanelRight
    /// </summary>
    protected LayoutPanel TotalsPanelRight { get; private set; }

    #region BarButtonItems

    /// <summary>
    /// Grid export to Excel with a large-data caption. This class places it only as the second
    /// entry of the _bExportToExcel sub-menu.
    /// </summary>
    protected BarButtonItem _bExportXlsXLargeData;

    /// <summary>
    /// Bound to ApplicationCommands.Paste in BuildBarManagerItems, so its action and availability
    /// come through WPF command routing.
    /// </summary>
    protected BarButtonItem _cmdPaste;

    /// <summary>
    /// Ctrl with the period key; the gesture's display text reads "Ctrl + &gt;".
    /// _cmdExpandGroupLevel below is a sub-menu that gets no entries in this class.
    /// </summary>
    protected BarButtonItem _cmdExpandGroups;
    protected BarSubItem _cmdExpandGroupLevel;

    /// <summary>
    /// Ctrl with the comma key, displayed as "Ctrl + &lt;", mirroring _cmdExpandGroups.
    /// </summary>
    protected BarButtonItem _cmdCollapseGroups;

    /// <summary>
    /// Check item placed last in the Grouping group of the data page.
    /// </summary>
    protected BarCheckItem _chkShowGroupSummaryEditor;

    /// <summary>
    /// Bound to Ctrl+Shift+G and linked into the Grouping group.
    /// </summary>
    protected BarButtonItem _btnGroupColumns;

    /// <summary>
    /// Created without a key gesture; the "(Ctrl + "+")" text is set only as its hint.
    /// </summary>
    protected BarButtonItem _cmdSelectByMask;

    /// <summary>
    /// Counterpart of _cmdSelectByMask with the same icons and only a hint text of "(Ctrl + "-")".
    /// </summary>
    protected BarButtonItem _cmdUnSelectByMask;

    /// <summary>
    /// Check item. Nothing in this class makes it exclusive with _cmdTreeView, so both can be
    /// checked at once.
    /// </summary>
    protected BarCheckItem _cmdCardView;

    /// <summary>
    /// Check item returned by InnerCmdTreeView.
    /// </summary>
    protected BarCheckItem _cmdTreeView;

    /// <summary>
    /// Bound to Ctrl+F and shown large in the Filtering group.
    /// </summary>
    protected BarButtonItem _cmdFindData;

    /// <summary>
    /// Linked into the Filtering group as a small icon-only button with no gesture.
    /// </summary>
    protected BarButtonItem _cmdFilter;

    /// <summary>
    /// Linked into the Grouping group after btnGroupColumns.
    /// </summary>
    protected BarButtonItem _cmdClearGroup;

    /// <summary>
    /// Filter-by-current-value command. It is created here but not linked into any ribbon group by
    /// this class.
    /// </summary>
    protected BarButtonItem _cmdFilterCurrent;

    /// <summary>
    /// Created with a null caption, so only its icon identifies it.
    /// </summary>
    protected BarButtonItem _cmdFilterNotEqualCurrent;

    /// <summary>
    /// Created with a null caption, reusing the copy icons of _cmdCopy.
    /// </summary>
    protected BarButtonItem _cmdCopyCurrent;

    /// <summary>
    /// Bound to Ctrl+I. It is a separate item from the "btnFilterSelected" link in the Home page.
    /// </summary>
    protected BarButtonItem _btnFilterSelectedData;

    /// <summary>
    /// Created with no caption, images or gesture.
    /// </summary>
    protected BarButtonItem _cmdCopyFilter;

    /// <summary>
    /// Linked last in the Filtering group.
    /// </summary>
    protected BarButtonItem _btnClearFilter;

    /// <summary>
    /// The column chooser and unbound-column commands are shown large in the View group. The four
    /// layout items are reached only through the _bGridLayout sub-menu, in the order Load, Default,
    /// Save, Edit.
    /// </summary>
    protected BarButtonItem _cmdColumnChooser;
    protected BarButtonItem _cmdAddUnboundColumns;
    protected BarButtonItem _bLayoutSave;
    protected BarButtonItem _bLayoutEdit;
    protected BarButtonItem _bLayoutLoad;
    protected BarButtonItem _bLayoutDefault;
    #endregion BarButtonItems

    #region BarSubItems

    /// <summary>
    /// Макеты таблицы
    /// </summary>
    protected BarSubItem _bGridLayout;

    #endregion BarSubItems

    /// <summary>
    /// ChartGroup
    /// </summary>
    protected DocumentGroup ChartGroup { get; private set; }

    /// <summary>
    /// Passes false to the base constructor. The items and visual tree are built by the two Build
    /// overrides, not here.
    /// </summary>
    public DataViewRibbonSupportedPanel()
        : base(false)
    {
    }

    /// <inheritdoc/>
    protected override void BuildBarManagerItems()
    {
        // The base call comes first because the links added further down read _bExportXlsX and
        // _bExportToExcel, which this method never assigns. If either is still null when those
        // lines run, CreateLink or ItemLinks throws a NullReferenceException.
        base.BuildBarManagerItems();
        // Each AddBarButtonItem call passes a name, a caption, 16 and 32 pixel images and an
        // optional key gesture. The name is the string that BuildBarManagerUI later uses to link
        // the item, so renaming one requires changing both places. This one is bound to Ctrl+F7.
        ExportDocumentWordBarButtonItem = AddBarButtonItem("bExportDocumentWord",
            CommonResources.ExportToWord, ImageService.GetImage("doc_export_word_16.svg"),
            ImageService.GetImage("doc_export_word_32.svg"),
            new KeyGesture(Key.F7, ModifierKeys.Control));
        // Stored in an inherited field and linked by the name "bExportDocumentXML" on the Export
        // page.
        _bExportDocumentXML = AddBarButtonItem("bExportDocumentXML",
            CommonResources.ExportToXML, ImageService.GetImage("doc_export_xml_16.svg"),
            ImageService.GetImage("doc_export_xml_32.svg"), null);
        ExportDocumentPDFBarButtonItem = AddBarButtonItem("bExportDocumentPDF",
            CommonResources.ExportToPDF, ImageService.GetImage("doc_export_pdf_16.svg"),
            ImageService.GetImage("doc_export_pdf_32.svg"), null);

        // Has no images. The caption joins two resource strings with a space, and the item is
        // bound to Ctrl+Shift+F2.
        _bExportXlsXLargeData = AddBarButtonItem("bExportXlsXLargeData",
            CommonResources.ExportToExcel + " " + CommonResources.LargeData, null,
            null, new KeyGesture(Key.F2, ModifierKeys.Control | ModifierKeys.Shift));
        // Grid-to-PDF export, distinct from the document PDF export above. It is linked as
        // "bExportPDF" on the Export page.
        _bExportPDF = AddBarButtonItem("bExportPDF",
            CommonResources.ExportToPDF, ImageService.GetImage("table_export_pdf_16.svg"),
            ImageService.GetImage("table_export_pdf_32.svg"), null);

        // Each CreateLink call makes a new link to the same item, so the sub-menu entry shares the
        // item's command and enabled state. The regular XlsX export is added first, so it is
        // listed above the large-data variant.
        BarItemLink link = _bExportXlsX.CreateLink();
        link.MergeType = BarItemMergeType.Copy;
        _bExportToExcel.ItemLinks.Add(link);
        link = _bExportXlsXLargeData.CreateLink();
        link.MergeType = BarItemMergeType.Copy;
        _bExportToExcel.ItemLinks.Add(link);

        // Both the Ctrl+C gesture and ApplicationCommands.Copy are attached, so keyboard and
        // button presses go through the same routed command.
        _cmdCopy = AddBarButtonItem("cmdCopy", CommonResources.Copy,
            ImageService.GetImage("copy_16.svg"), ImageService.GetImage("copy_32.svg"),
            new KeyGesture(Key.C, ModifierKeys.Control));
        _cmdCopy.Command = ApplicationCommands.Copy;
        _cmdPaste = AddBarButtonItem("cmdPaste", CommonResources.Paste,
            ImageService.GetImage("paste_16.svg"), ImageService.GetImage("paste_32.svg"),
            new KeyGesture(Key.V, ModifierKeys.Control));
        _cmdPaste.Command = ApplicationCommands.Paste;

        // Shown large in the View group and returned by InnerReportDetailCheckItem. It carries the
        // same resource caption as DetailsPanel.
        _chkReportDetails = AddBarCheckItem("chkReportDetails", CommonResources.ReportDetails,
            ImageService.GetImage("table_show_details_16.svg"),
            ImageService.GetImage("table_show_details_32.svg"), null);

        // The third KeyGesture argument only sets the displayed text; the bound keys are Ctrl and
        // the period key.
        _cmdExpandGroups = AddBarButtonItem("cmdExpandGroups", CommonResources.ExpandGroups,
            ImageService.GetImage("plus_16.svg"), ImageService.GetImage("plus_32.svg"),
            new KeyGesture(Key.OemPeriod, ModifierKeys.Control, "Ctrl + >"));
        // Sub-menu created with no entries, linked through AddSubLink in the Grouping group.
        _cmdExpandGroupLevel = AddBarSubItem("cmdExpandGroupLevel", CommonResources.ExpandLevel,
            ImageService.GetImage("plus_minus_16.svg"), ImageService.GetImage("plus_minus_32.svg"), null);
        _cmdCollapseGroups = AddBarButtonItem("cmdCollapseGroups", CommonResources.CollapseGroups,
            ImageService.GetImage("minus_16.svg"), ImageService.GetImage("minus_32.svg"),
            new KeyGesture(Key.OemComma, ModifierKeys.Control, "Ctrl + <"));
        _chkShowGroupSummaryEditor = AddBarCheckItem("chkShowGroupSummaryEditor", CommonResources.ShowSubTotals,
            ImageService.GetImage("report_16.svg"), ImageService.GetImage("report_32.svg"), null);

        _btnGroupColumns = AddBarButtonItem("btnGroupColumns", CommonResources.GroupByColumns,
            ImageService.GetImage("grouping_16.svg"), ImageService.GetImage("grouping_32.svg"),
            new KeyGesture(Key.G, ModifierKeys.Control | ModifierKeys.Shift));

        // Has no images. It is reached from the _bSelect sub-menu, and
        // ApplicationCommands.SelectAll routes its action.
        _cmdSelectAll = AddBarButtonItem("cmdSelectAll", CommonResources.SelectAll,
            null, null,
            new KeyGesture(Key.A, ModifierKeys.Control));
        _cmdSelectAll.Command = ApplicationCommands.SelectAll;

        // Created without images or gesture and reached only through the _bSelect sub-menu.
        _cmdSelectMarked = AddBarButtonItem("cmdSelectMarked", CommonResources.SelectMarked, null, null, null);
        _cmdSelectByMask = AddBarButtonItem("cmdSelectByMask", CommonResources.SelectByCondition,
                ImageService.GetImage("select_row_condition_16.svg"),
                ImageService.GetImage("select_row_condition_32.svg"), null);
        // The hint is display text only, because the gesture argument passed above is null.
        _cmdSelectByMask.Hint = @"(Ctrl + ""+"")";
        _cmdUnSelectByMask = AddBarButtonItem("cmdUnSelectByMask", CommonResources.UnSelectByCondition,
                ImageService.GetImage("select_row_condition_16.svg"),
                ImageService.GetImage("select_row_condition_32.svg"), null);
        _cmdUnSelectByMask.Hint = @"(Ctrl + ""-"")";
        // The card view and tree view check items are linked small with text in the View group.
        _cmdCardView = AddBarCheckItem("cmdCardView", CommonResources.CardView,
                ImageService.GetImage("Card_View_16.svg"),
                ImageService.GetImage("Card_View_32.svg"), null);
        _cmdTreeView = AddBarCheckItem("cmdTreeView", CommonResources.TreeView,
                ImageService.GetImage("TreeView16.svg"),
                ImageService.GetImage("TreeView32.svg"), null);

        // Sub-menu that gathers Select All and Select Marked. It is placed in the Select group of
        // the data page.
        _bSelect = AddBarSubItem("bSelect", CommonResources.SelectRow,
            ImageService.GetImage("select_all_16.svg"), ImageService.GetImage("select_all_32.svg"), null);
        // The link variable is reused for every sub-menu entry; each assignment creates a fresh
        // link, so earlier entries are unaffected.
        link = _cmdSelectAll.CreateLink();
        link.MergeType = BarItemMergeType.Copy;
        _bSelect.ItemLinks.Add(link);
        link = _cmdSelectMarked.CreateLink();
        link.MergeType = BarItemMergeType.Copy;
        _bSelect.ItemLinks.Add(link);

        // Bound to Ctrl+F. Links use the name "cmdFindData", while the Home page's large "cmdFind"
        // link refers to a different name.
        _cmdFindData = AddBarButtonItem("cmdFindData", CommonResources.Find,
            ImageService.GetImage("find_16.svg"), ImageService.GetImage("find_32.svg"),
            new KeyGesture(Key.F, ModifierKeys.Control));
        _cmdFilter = AddBarButtonItem("cmdFilter", CommonResources.Filter,
            ImageService.GetImage("filter_16.svg"), ImageService.GetImage("filter_32.svg"), null);
        _cmdClearGroup = AddBarButtonItem("cmdClearGroup", CommonResources.ClearGrouping,
            ImageService.GetImage("ungroup_16.svg"), ImageService.GetImage("ungroup_32.svg"), null);
        _cmdFilterCurrent = AddBarButtonItem("cmdFilterCurrent", CommonResources.FilterByCurrentValue,
            ImageService.GetImage("filter_equal_16.svg"), ImageService.GetImage("filter_equal_32.svg"), null);
        // The null caption leaves this item identified by its icon alone.
        _cmdFilterNotEqualCurrent = AddBarButtonItem("cmdFilterNotEqualCurrent", null,
            ImageService.GetImage("filter_not_equal_16.svg"), ImageService.GetImage("filter_not_equal_32.svg"), null);
        _cmdCopyCurrent = AddBarButtonItem("cmdCopyCurrent", null,
            ImageService.GetImage("copy_16.svg"), ImageService.GetImage("copy_32.svg"), null);
        _btnFilterSelectedData = AddBarButtonItem("btnFilterSelectedData", CommonResources.FilterSelected,
            ImageService.GetImage("Filter_selected_16.svg"), ImageService.GetImage("Filter_selected_32.svg"),
            new KeyGesture(Key.I, ModifierKeys.Control));
        _cmdCopyFilter = AddBarButtonItem("cmdCopyFilter", null, null, null, null);
        _btnClearFilter = AddBarButtonItem("btnClearFilter", CommonResources.ClearFilter,
            ImageService.GetImage("Filter_clear_16.svg"), ImageService.GetImage("Filter_clear_32.svg"), null);
        // The column chooser and unbound-column items are both linked large in the View group.
        _cmdColumnChooser = AddBarButtonItem("cmdColumnChooser", CommonResources.SelectColumns,
            ImageService.GetImage("select_column_16.svg"),
            ImageService.GetImage("select_column_32.svg"), null);
        _cmdAddUnboundColumns = AddBarButtonItem("cmdAddUnboundColumns", CommonResources.UnboundColumns,
            ImageService.GetImage("table_functions_16.svg"),
            ImageService.GetImage("table_functions_32.svg"), null);
        // The Save, Edit, Load and Default layout items are linked only through _bGridLayout.
        _bLayoutSave = AddBarButtonItem("bLayoutSave", CommonResources.Save,
            ImageService.GetImage("layout_add16.svg"), ImageService.GetImage("layout_add32.svg"), null);
        _bLayoutEdit = AddBarButtonItem("bLayoutEdit", CommonResources.Edit,
            ImageService.GetImage("layout_edit16.svg"), ImageService.GetImage("layout_edit32.svg"), null);
        _bLayoutLoad = AddBarButtonItem("bLayoutLoad", CommonResources.LayoutLoad,
            ImageService.GetImage("layout_icon16.svg"), ImageService.GetImage("layout_icon32.svg"),
            new KeyGesture(Key.Q, ModifierKeys.Control | ModifierKeys.Shift));
        // MergeType Add on the item itself, while the links placed into _bGridLayout below use
        // Copy.
        _bLayoutLoad.MergeType = BarItemMergeType.Add;
        _bLayoutDefault = AddBarButtonItem("bLayoutDefault", CommonResources.LayoutRestoreDefault,
            ImageService.GetImage("layout_green_16.svg"), ImageService.GetImage("layout_green_32.svg"),
            null);
        _bLayoutDefault.MergeType = BarItemMergeType.Add;
        // Uses the same icon as _bLayoutLoad, so the sub-menu and its first entry look alike.
        _bGridLayout = AddBarSubItem("bGridLayout", CommonResources.LayoutTitle,
            ImageService.GetImage("layout_icon16.svg"), ImageService.GetImage("layout_icon32.svg"), null);
        // Entries are appended in the order Load, Default, Save, Edit, which is the order the
        // sub-menu lists them.
        link = _bLayoutLoad.CreateLink();
        link.MergeType = BarItemMergeType.Copy;
        _bGridLayout.ItemLinks.Add(link);
        link = _bLayoutDefault.CreateLink();
        link.MergeType = BarItemMergeType.Copy;
        _bGridLayout.ItemLinks.Add(link);
        link = _bLayoutSave.CreateLink();
        link.MergeType = BarItemMergeType.Copy;
        _bGridLayout.ItemLinks.Add(link);
        link = _bLayoutEdit.CreateLink();
        link.MergeType = BarItemMergeType.Copy;
        _bGridLayout.ItemLinks.Add(link);

        // Created with empty captions. The current-row item keeps at least 150 units of width and
        // fills any spare space.
        _statusBarCurrentRow = AddBarStaticItem("statusBarCurrentRow", "", null, null, null);
        _statusBarCurrentRow.ItemMinWidth = 150;
        _statusBarCurrentRow.AutoSizeMode = BarItemAutoSizeMode.Fill;
        _statusBarCurrentRow.ContentAlignment = HorizontalAlignment.Center;
        // Not focusable, so clicking it does not pull keyboard focus away from the grid.
        _statusBarCurrentRow.Focusable = false;

        // Same settings as the current-row item, but with a 50-unit minimum width.
        _statusBarSelectedRows = AddBarStaticItem("statusBarSelectedRows", "", null, null, null);
        _statusBarSelectedRows.ItemMinWidth = 50;
        _statusBarSelectedRows.AutoSizeMode = BarItemAutoSizeMode.Fill;
        _statusBarSelectedRows.ContentAlignment = HorizontalAlignment.Center;
        _statusBarSelectedRows.Focusable = false;

        // Only a minimum width of 100 is set, so this item keeps the default auto-size mode and
        // alignment.
        _statusBarCompanyName = AddBarStaticItem("statusBarCompanyName", "", null, null, null);
        _statusBarCompanyName.ItemMinWidth = 100;
    }

    /// <inheritdoc/>
    protected override void BuildBarManagerUI()
    {
        // The new Grid becomes BarManager's only child and hosts the ribbon, docking area and
        // status bar.
        var grid = new Grid();
        BarManager.Child = grid;

        // Rows are ribbon (auto), docking area (star) and status bar (auto). For example, in an
        // 800-unit-high panel with a 140-unit ribbon and a 24-unit status bar, the docking area
        // gets the remaining 636.
        grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto, MinHeight = 0 });
        grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star), MinHeight = 0 });
        grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto, MinHeight = 0 });

        grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

        // The DockPanel in row 0 exists to dock the ribbon to the top.
        DockPanel dockPanel = new()
        {
            LastChildFill = true,
            UseLayoutRounding = true
        };
        System.Windows.Controls.Grid.SetRow(dockPanel, 0);
        System.Windows.Controls.Grid.SetColumn(dockPanel, 0);
        grid.Children.Add(dockPanel);

        // The ribbon disables user customization and the application button but keeps key tips, in
        // the Office2019 style.
        RibbonControl = new RibbonControl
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
        // The default page category is created and added to the ribbon before any CreateRibbonPage
        // call below.
        RibbonDefaultPageCategory = new RibbonDefaultPageCategory();
        RibbonControl.Categories.Add(RibbonDefaultPageCategory);

        // The Home page holds four groups: Records, DataView, Print and Documents.
        RibbonPage ribbonPageHome = CreateRibbonPage("RibbonPageHome", CommonResources.Home);
        // Only RibbonPageGroupRecords and RibbonPageGroupDocument are kept in properties; the
        // other groups are locals and cannot be reached after this method returns.
        RibbonPageGroupRecords = RibbonSupportedPanelBase.CreateRibbonPageGroup(ribbonPageHome,
            "RibbonPageGroupRecords", CommonResources.Records,
                ImageService.GetImage("add_small_32.svg"));
        // Items are linked by their creation name together with a display style and merge type.
        // The first link in a group is usually Large and the rest small without text.
        AddLink(RibbonPageGroupRecords, "bDataViewAdd", RibbonItemStyles.Large, BarItemMergeType.Copy);
        AddLink(RibbonPageGroupRecords, "bDataViewEdit", RibbonItemStyles.SmallWithoutText, BarItemMergeType.Copy);
        AddLink(RibbonPageGroupRecords, "bDataViewDelete", RibbonItemStyles.SmallWithoutText, BarItemMergeType.Copy);
        AddLink(RibbonPageGroupRecords, "bDataViewCreateCopy",
            RibbonItemStyles.SmallWithoutText, BarItemMergeType.Copy);

        var ribbonPageGroupDataView = RibbonSupportedPanelBase.CreateRibbonPageGroup(ribbonPageHome,
            "RibbonPageGroupDataView", CommonResources.DataView, ImageService.GetImage("table_16.svg"));
        AddLink(ribbonPageGroupDataView, "bShowDataViewDialog", RibbonItemStyles.Large, BarItemMergeType.Copy);
        AddLink(ribbonPageGroupDataView, "bRefreshDataView", RibbonItemStyles.SmallWithoutText, BarItemMergeType.Copy);
        // The helper matches the item's kind: AddSubLink for sub-menus, AddCheckItemLink for check
        // items, AddLink for plain buttons.
        AddSubLink(ribbonPageGroupDataView, "bExportToExcel", RibbonItemStyles.SmallWithoutText, BarItemMergeType.Copy);
        AddCheckItemLink(ribbonPageGroupDataView, "cmdGroupPanel", RibbonItemStyles.SmallWithoutText, BarItemMergeType.Copy);
        AddLink(ribbonPageGroupDataView, "cmdFind", RibbonItemStyles.Large, BarItemMergeType.Copy);
        AddCheckItemLink(ribbonPageGroupDataView, "cmdAutoFilter", RibbonItemStyles.SmallWithoutText, BarItemMergeType.Copy);
        AddLink(ribbonPageGroupDataView, "btnFilterSelected", RibbonItemStyles.SmallWithoutText, BarItemMergeType.Copy);
        // "cmdClearSort" is linked again on the data page at a larger size. Both links point to
        // one item, so they share its state.
        AddLink(ribbonPageGroupDataView, "cmdClearSort", RibbonItemStyles.SmallWithoutText, BarItemMergeType.Copy);

        // Page Print
        var ribbonPageGroupPrint = RibbonSupportedPanelBase.CreateRibbonPageGroup(ribbonPageHome,
            "RibbonPagePrint", CommonResources.Print,
                ImageService.GetImage("print_16.svg"));
        AddLink(ribbonPageGroupPrint, "bPrintPreview", RibbonItemStyles.Large, BarItemMergeType.Copy);
        AddLink(ribbonPageGroupPrint, "bPrint", RibbonItemStyles.SmallWithoutText, BarItemMergeType.Copy);
        AddLink(ribbonPageGroupPrint, "bPrintOptions", RibbonItemStyles.SmallWithoutText, BarItemMergeType.Copy);

        // Page DataForms
        RibbonPageGroupDocument = RibbonSupportedPanelBase.CreateRibbonPageGroup(ribbonPageHome,
            "RibbonPageGroupDocument", CommonResources.Documents, ImageService.GetImage("print_16.svg"));
        // The Documents group opens with a large check-item link, followed by small document
        // commands.
        AddCheckItemLink(RibbonPageGroupDocument, "cmdShowTransactions", RibbonItemStyles.Large,
            BarItemMergeType.Copy);
        AddLink(RibbonPageGroupDocument, "bDataViewDocument", RibbonItemStyles.SmallWithoutText, BarItemMergeType.Copy);
        AddLink(RibbonPageGroupDocument, "bExportDocumentExcel", RibbonItemStyles.SmallWithoutText,
            BarItemMergeType.Copy);
        AddLink(RibbonPageGroupDocument, "bDocumentHistory", RibbonItemStyles.SmallWithoutText, BarItemMergeType.Copy);
        // The data page holds four groups: View, Filtering, Grouping and Select.
        DevExpress.Xpf.Ribbon.RibbonPage ribbonPageData = CreateRibbonPage("RibbonPageData", CommonResources.DataView);

        // Page DataView
        var ribbonPageGroupView = RibbonSupportedPanelBase.CreateRibbonPageGroup(ribbonPageData,
            "RibbonPageGroupView", CommonResources.Face, ImageService.GetImage("table_16.svg"));
        // The report details check item is shown large here; toggling it is not wired to
        // DetailsPanel in this method.
        AddCheckItemLink(ribbonPageGroupView, "chkReportDetails", RibbonItemStyles.Large, BarItemMergeType.Copy);
        AddLink(ribbonPageGroupView, "cmdClearSort", RibbonItemStyles.Large, BarItemMergeType.Copy);
        AddLink(ribbonPageGroupView, "cmdColumnChooser", RibbonItemStyles.Large, BarItemMergeType.Copy);
        AddLink(ribbonPageGroupView, "cmdAddUnboundColumns", RibbonItemStyles.Large, BarItemMergeType.Copy);
        AddSubLink(ribbonPageGroupView, "bGridLayout", RibbonItemStyles.Large, BarItemMergeType.Copy);
        AddCheckItemLink(ribbonPageGroupView, "cmdCardView", RibbonItemStyles.SmallWithText, BarItemMergeType.Copy);
        AddCheckItemLink(ribbonPageGroupView, "cmdTreeView", RibbonItemStyles.SmallWithText, BarItemMergeType.Copy);

        // Page DataViewFilter
        var ribbonPageGroupDataFilter = RibbonSupportedPanelBase.CreateRibbonPageGroup(ribbonPageData,
            "RibbonPageGroupDataFilter", CommonResources.Filtering, ImageService.GetImage("filter_small_32.svg"));
        AddLink(ribbonPageGroupDataFilter, "cmdFindData", RibbonItemStyles.Large, BarItemMergeType.Copy);
        // "cmdAutoFilter" is also linked small on the Home page, so both links reflect the same
        // check state.
        AddCheckItemLink(ribbonPageGroupDataFilter, "cmdAutoFilter", RibbonItemStyles.Large, BarItemMergeType.Copy);
        AddLink(ribbonPageGroupDataFilter, "cmdFilter", RibbonItemStyles.SmallWithoutText, BarItemMergeType.Copy);
        AddLink(ribbonPageGroupDataFilter, "btnFilterSelectedData", RibbonItemStyles.SmallWithoutText, BarItemMergeType.Copy);
        AddLink(ribbonPageGroupDataFilter, "btnClearFilter", RibbonItemStyles.SmallWithoutText, BarItemMergeType.Copy);

        // Page DataViewGroup
        var ribbonPageGroupDataGroup = RibbonSupportedPanelBase.CreateRibbonPageGroup(ribbonPageData,
            "RibbonPageGroupDataGroup", CommonResources.Grouping,
                ImageService.GetImage("group_panel_16.svg"));
        // "cmdGroupPanel" is also on the Home page and links the same check item again.
        AddCheckItemLink(ribbonPageGroupDataGroup, "cmdGroupPanel", RibbonItemStyles.SmallWithoutText, BarItemMergeType.Copy);
        AddLink(ribbonPageGroupDataGroup, "btnGroupColumns", RibbonItemStyles.SmallWithoutText, BarItemMergeType.Copy);
        AddLink(ribbonPageGroupDataGroup, "cmdClearGroup", RibbonItemStyles.SmallWithoutText, BarItemMergeType.Copy);
        // The separator splits the grouping commands from the expand and collapse commands.
        AddSeparator(ribbonPageGroupDataGroup);
        AddLink(ribbonPageGroupDataGroup, "cmdExpandGroups", RibbonItemStyles.SmallWithoutText, BarItemMergeType.Copy);
        AddSubLink(ribbonPageGroupDataGroup, "cmdExpandGroupLevel", RibbonItemStyles.SmallWithoutText, BarItemMergeType.Copy);
        AddLink(ribbonPageGroupDataGroup, "cmdCollapseGroups", RibbonItemStyles.SmallWithoutText, BarItemMergeType.Copy);
        AddCheckItemLink(ribbonPageGroupDataGroup, "chkShowGroupSummaryEditor", RibbonItemStyles.SmallWithoutText, BarItemMergeType.Copy);

        // Select
        var ribbonPageSelect = RibbonSupportedPanelBase.CreateRibbonPageGroup(ribbonPageData,
            "RibbonPageGroupSelect", CommonResources.SelectingWord,
                ImageService.GetImage("group_panel_16.svg"));
        // Copy and the selection sub-menu sit before the separator, and the condition-based select
        // and unselect commands come after it.
        AddLink(ribbonPageSelect, "cmdCopy", RibbonItemStyles.SmallWithText, BarItemMergeType.Copy);
        AddSubLink(ribbonPageSelect, "bSelect", RibbonItemStyles.SmallWithText, BarItemMergeType.Copy);
        AddSeparator(ribbonPageSelect);
        AddLink(ribbonPageSelect, "cmdSelectByMask", RibbonItemStyles.Large, BarItemMergeType.Copy);
        AddLink(ribbonPageSelect, "cmdUnSelectByMask", RibbonItemStyles.Large, BarItemMergeType.Copy);

        // Page Export
        var ribbonPageGroupExport = RibbonSupportedPanelBase.CreateRibbonPageGroup(CreateRibbonPage(
            "RibbonPageExport",
            CommonResources.Export), "RibbonPageGroupExport", CommonResources.Export, null);
        AddLink(ribbonPageGroupExport, "bExportDocumentWord", RibbonItemStyles.SmallWithText, BarItemMergeType.Copy);
        AddLink(ribbonPageGroupExport, "bExportDocumentExcel", RibbonItemStyles.SmallWithText, BarItemMergeType.Copy);
        AddLink(ribbonPageGroupExport, "bExportDocumentXML", RibbonItemStyles.SmallWithText, BarItemMergeType.Copy);
        AddLink(ribbonPageGroupExport, "bExportDocumentPDF", RibbonItemStyles.SmallWithText, BarItemMergeType.Copy);
        // "bExportToExcel" is the sub-menu filled in BuildBarManagerItems with the XlsX and
        // large-data exports.
        AddSubLink(ribbonPageGroupExport, "bExportToExcel", RibbonItemStyles.SmallWithText, BarItemMergeType.Copy);
        AddLink(ribbonPageGroupExport, "bExportPDF", RibbonItemStyles.SmallWithText, BarItemMergeType.Copy);

        // Page Help
        DevExpress.Xpf.Ribbon.RibbonPage ribbonPageHelp = CreateRibbonPage("RibbonPageHelp", CommonResources.Help);
        // MergeOrder 4 sets where the Help page is placed when this ribbon is merged with another.
        ribbonPageHelp.MergeOrder = 4;
        var ribbonPageGroupHelp = RibbonSupportedPanelBase.CreateRibbonPageGroup(ribbonPageHelp,
            "RibbonPageGroupHelp", CommonResources.Help, null);
        // AllowCollapse false keeps the Help group expanded when the ribbon narrows.
        ribbonPageGroupHelp.AllowCollapse = false;
        AddLink(ribbonPageGroupHelp, "barButtonHelp", RibbonItemStyles.SmallWithText, BarItemMergeType.Copy);

        // The DockLayoutManager fills the star-sized middle row.
        DetailLayoutManager = new DockLayoutManager
        {
            ViewStyle = DockingViewStyle.VS2010
        };
        System.Windows.Controls.Grid.SetRow(DetailLayoutManager, 1);
        System.Windows.Controls.Grid.SetColumn(DetailLayoutManager, 0);
        grid.Children.Add(DetailLayoutManager);

        // The root group is horizontal: the vertical column with the table sits on the left, and
        // TotalsPanelRight, added last, sits to its right.
        LayoutGroup layoutGroup = new()
        {
            Orientation = Orientation.Horizontal,
            VerticalAlignment = VerticalAlignment.Stretch,
            ClosingBehavior = ClosingBehavior.ImmediatelyRemove,
        };
        DetailLayoutManager.LayoutRoot = layoutGroup;

        // The vertical column stacks, top to bottom, the table panel, TotalsPanel, ChartGroup and
        // DetailsPanel, in the order they are added below.
        LayoutGroup layoutGroupLevel2 = new()
        {
            Orientation = Orientation.Vertical,
            VerticalAlignment = VerticalAlignment.Stretch,
            ClosingBehavior = ClosingBehavior.ImmediatelyRemove,
        };
        layoutGroup.Items.Add(layoutGroupLevel2);

        // The table panel cannot be closed, floated, hidden or moved and shows no caption. Its
        // star height and width let it take the space the collapsed panels leave.
        var layoutPanelTablePanel = new LayoutPanel
        {
            AllowClose = false,
            AllowFloat = false,
            AllowHide = false,
            AllowMove = false,
            FloatOnDoubleClick = false,
            ShowCaption = false,
            ItemHeight = new GridLength(1, GridUnitType.Star),
            ItemWidth = new GridLength(1, GridUnitType.Star),
        };
        layoutGroupLevel2.Items.Add(layoutPanelTablePanel);

        // LoadingDecoratorGrid is a plain Grid around the GridControl, so any child added later
        // shares its cell and is drawn over the grid.
        LoadingDecoratorGrid = new Grid();
        layoutPanelTablePanel.Content = LoadingDecoratorGrid;

        // Under the Windows 11 theme the grid is pushed one unit past the left, right and bottom
        // edges; otherwise those margins are zero. The top margin is 4 in both cases.
        Grid = new GridControl
        {
            Margin = Settings.IsWin11Theme ? new Thickness(-1, 4, -1, -1) : new Thickness(0, 4, 0, 0),
            HorizontalAlignment = HorizontalAlignment.Stretch,
            VerticalAlignment = VerticalAlignment.Stretch,
            ClipboardCopyMode = ClipboardCopyMode.Default
        };
        LoadingDecoratorGrid.Children.Add(Grid);

        // Контекстное меню
        GridContextMenu = new PopupMenu();
        // The menu is attached to this PopupMenu instance only. Assigning another menu to
        // GridContextMenu later does not attach it to the grid.
        BarManager.SetDXContextMenu(Grid, GridContextMenu);

        // TotalsPanel starts collapsed with a fixed height of 180. It can be closed, and
        // ImmediatelyRemove drops it from the layout on close instead of keeping it among closed
        // panels.
        TotalsPanel = new LayoutPanel
        {
            VerticalAlignment = VerticalAlignment.Stretch,
            VerticalContentAlignment = VerticalAlignment.Top,
            AllowClose = true,
            AllowFloat = false,
            AllowHide = false,
            AllowMove = false,
            AllowSizing = true,
            ClosingBehavior = ClosingBehavior.ImmediatelyRemove,
            FloatOnDoubleClick = false,
            ItemHeight = new GridLength(180),
            ItemWidth = new GridLength(1, GridUnitType.Star),
            Visibility = Visibility.Collapsed,
        };
        layoutGroupLevel2.Items.Add(TotalsPanel);

        // The chart area is a collapsed DocumentGroup with every docking action disabled.
        // ShowTabForSinglePage false hides the tab strip while it holds one document.
        ChartGroup = new DocumentGroup
        {
            AllowClose = false,
            AllowDock = false,
            AllowFloat = false,
            AllowHide = false,
            AllowMove = false,
            FloatOnDoubleClick = false,
            ShowTabForSinglePage = false,
            Visibility = Visibility.Collapsed,
        };
        layoutGroupLevel2.Items.Add(ChartGroup);

        // The details panel starts collapsed and sizes its height to its content.
        DetailsPanel = new LayoutPanel
        {
            AllowFloat = false,
            AllowHide = false,
            ClosingBehavior = ClosingBehavior.ImmediatelyRemove,
            ItemHeight = GridLength.Auto,
            Caption = CommonResources.ReportDetails,
            ItemWidth = new GridLength(1, GridUnitType.Star),
            Visibility = Visibility.Collapsed,
        };
        layoutGroupLevel2.Items.Add(DetailsPanel);

        // A Height of NaN lets the viewer size to its content, with scroll bars appearing only
        // when needed.
        DetailsPanelSc = new FlowDocumentScrollViewer
        {
            Height = double.NaN,
            MinHeight = 0,
            Margin = new Thickness(0),
            BorderBrush = Brushes.Black,
            HorizontalScrollBarVisibility = ScrollBarVisibility.Auto,
            VerticalScrollBarVisibility = ScrollBarVisibility.Auto,
        };
        DetailsPanel.Content = DetailsPanelSc;

        // The status bar goes in the auto-sized bottom row, with the size grip hidden.
        RibbonStatusBar = new RibbonStatusBarControl
        {
            Height = double.NaN,
            IsSizeGripVisible = false,
            Visibility = Visibility.Visible,
        };
        System.Windows.Controls.Grid.SetRow(RibbonStatusBar, 2);
        System.Windows.Controls.Grid.SetColumn(RibbonStatusBar, 0);
        grid.Children.Add(RibbonStatusBar);

        // Status links are added left to right as current row, selected rows and company name.
        // BarItemName must equal the names given in BuildBarManagerItems, and Replace is the merge
        // type used when the bars are merged.
        RibbonStatusBar.LeftItemLinks.Add(new BarStaticItemLink()
        {
            BarItemName = "statusBarCurrentRow",
            MergeType = BarItemMergeType.Replace
        });
        RibbonStatusBar.LeftItemLinks.Add(new BarStaticItemLink()
        {
            BarItemName = "statusBarSelectedRows",
            MergeType = BarItemMergeType.Replace
        });
        RibbonStatusBar.LeftItemLinks.Add(new BarStaticItemLink()
        {
            BarItemName = "statusBarCompanyName",
            MergeType = BarItemMergeType.Replace
        });

        // A 150-wide panel at the right of the root group. Like TotalsPanel, it starts collapsed
        // and is removed when closed.
        TotalsPanelRight = new LayoutPanel
        {
            HorizontalAlignment = HorizontalAlignment.Right,
            AllowClose = true,
            AllowFloat = false,
            AllowHide = false,
            AllowMove = false,
            AllowSizing = true,
            ClosingBehavior = ClosingBehavior.ImmediatelyRemove,
            FloatOnDoubleClick = false,
            ItemWidth = new GridLength(150),
            Visibility = Visibility.Collapsed,
        };
        layoutGroup.Items.Add(TotalsPanelRight);
    }

    /// <summary>
    /// Snapshot of each bar item's IsEnabled keyed by item name, filled by SetBarStatesDisabled and
    /// read by SetBarStatesEnabled.
    /// </summary>
    private readonly Dictionary<string,bool> _barButtonStates=new Dictionary<string,bool>();

    /// <summary>
    /// Установить у всех BarButton все состояния в false и закинуть все предыдущие состояния в массив.
    /// </summary>
    public void SetBarStatesDisabled()
    {
        // Clearing first means only the latest snapshot is kept. If the method runs twice in a
        // row, the second snapshot records every item as false, and the restore then leaves
        // everything disabled.
        _barButtonStates.Clear();
        foreach (BarItem barButton in BarManager.Items)
        {
            // Dictionary.Add throws if two items share a name. For example, with items A enabled
            // and B disabled, the snapshot becomes {A: true, B: false} and then both are switched
            // off.
            _barButtonStates.Add(barButton.Name,barButton.IsEnabled);
            barButton.IsEnabled = false;
        } 
    }

    /// <summary>
    /// Установить у всех BarButton все состояния что были до SetBarStatesDisabled
    /// </summary>
    public void SetBarStatesEnabled()
    {
        foreach (BarItem barButton in BarManager.Items)
        {
            // The indexer throws KeyNotFoundException for any item not in the snapshot, such as
            // one added after SetBarStatesDisabled or when that method was never called. With the
            // snapshot {A: true, B: false}, A is re-enabled and B stays disabled.
            barButton.IsEnabled = _barButtonStates[barButton.Name];
        }
    }

    /// <summary>
    /// Внутренний грид
    /// </summary>
    /// <returns></returns>
    public GridControl InnerGrid()
    {
        // Returns the same GridControl exposed by the Grid property.
        return Grid;
    }

    /// <summary>
    /// Внутренняя лента
    /// </summary>
    /// <returns></returns>
    public RibbonControl InnerRibbonControl()
    {
        // Returns the ribbon created in BuildBarManagerUI.
        return RibbonControl;
    }

    /// <summary>
    /// Внутренняя панель детализации
    /// </summary>
    /// <returns></returns>
    public LayoutPanel InnerDetailsPanel()
    {
        // Returns the details panel created in BuildBarManagerUI; it starts collapsed.
        return DetailsPanel;
    }

    /// <summary>
    /// Получить контент
    /// </summary>
    /// <returns></returns>
    public object StatusBarSelectedRowsContent()
    {
        // Returns whatever content the selected-rows status item currently holds.
        return _statusBarSelectedRows.Content;
    }

    /// <summary>
    /// Получить контент
    /// </summary>
    /// <returns></returns>
    public object StatusBarCurrentRowContent()
    {
        // Returns whatever content the current-row status item currently holds.
        return _statusBarCurrentRow.Content;
    }
    /// <summary>
    /// Категория страниц ленты по умолчанию
    /// </summary>
    /// <returns></returns>
    public RibbonDefaultPageCategory InnerRibbonDefaultPageCategory()
    {
        // Returns the page category that BuildBarManagerUI added to the ribbon.
        return RibbonDefaultPageCategory;
    }
    /// <summary>
    /// Кнопка удаления записи
    /// </summary>
    /// <returns></returns>
    public BarButtonItem InnerDataViewDeleteButtonItem()
    {
        // Returns the inherited delete button item.
        return DataViewDeleteBarButtonItem;
    }

    /// <summary>
    /// Кнопка детализации отчёта
    /// </summary>
    /// <returns></returns>
    public BarCheckItem InnerReportDetailCheckItem()
    {
        // Returns the report details check item created in BuildBarManagerItems.
        return _chkReportDetails;
    }
    /// <summary>
    /// Кнопка древовидного представления
    /// </summary>
    /// <returns></returns>
    public BarCheckItem InnerCmdTreeView()
    {
        // Returns the tree view check item created in BuildBarManagerItems.
        return _cmdTreeView;
    }
}
