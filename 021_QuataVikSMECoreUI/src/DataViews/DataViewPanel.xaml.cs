/*
 * Switches the shared Grid between a self-referencing tree view and a card view, and builds grid
 * columns from the data view description in IDV. Each view object is created once and reused, so
 * later switches only reassign Grid.View. PopulateColumns and PopulateDynamicColumns first read
 * the same per-view registry subkey for column widths, auto-width, two-line headers, grouping
 * JSON, totals panel sizes and totals position. They store these in fields the rest of the class
 * shares. PopulateColumns then appends every described column. PopulateDynamicColumns removes only
 * dynamic columns and their summaries, then adds or repositions them and renumbers all columns.
 * Column changes are batched between BeginUpdate and EndUpdate.
 */
using QuataVik.SME.Client;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.UnboundColumns;
using QuataVik.SME.Core.UI.Extensions;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.TreeList;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI.Extensions;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.TreeList;
using DevExpress.Xpf.Printing;
using DevExpress.Xpf.Ribbon;
using QuataVik.SME.Core.UI.MetaData;
using HorizontalAlignment = System.Windows.HorizontalAlignment;

namespace QuataVik.SME.Core.UI.DataViews;

public partial class DataViewPanel : DataViewRibbonSupportedPanel, INotifyPropertyChanged, IDataViewForExtensions
{
    /// <summary>
    /// Set by both populate methods after the registry is read: true unless the stored or default
    /// position is exactly "Bottom".
    /// </summary>
    public bool showTotalsAtRight = false;
    /// <summary>
    /// The tree is configured only when TreeView is still null, so repeated calls reuse the same
    /// instance and its settings. Key and parent field names come from idv with whitespace trimmed,
    /// and the self-reference mode builds the hierarchy from them.
    /// </summary>
    private void InitTreeView(IDataView idv)
    {
        if (TreeView == null)
        {
            TreeView = new MyTreeView
            {
                ShowCriteriaInAutoFilterRow = !_isAutoFilterRowOldStyle,
                ExpandNodesOnFiltering = true,
                ShowColumnHeaders = true,
                ShowCheckboxes = true,
                AllowRecursiveNodeChecking = false,
                AllowIndeterminateCheckState = false,
                UseIndicatorForSelection = false,
                UseLightweightTemplates = UseLightweightTemplates.All,
                AllowConditionalFormattingMenu = true,
                AllowColumnFiltering = true,
                AllowColumnMoving = true,
                AllowSorting = true,
                ScrollingMode = ScrollingMode.Normal,
                AutoScrollOnSorting = false,
                NavigationStyle = GridViewNavigationStyle.Cell,
                ShowFocusedRectangle = true,
                AllowMoveColumnToDropArea = true,
                IsTotalSummaryMenuEnabled = true,
                ShowTotalSummary = true,
                TreeDerivationMode = DevExpress
                    .Xpf.Grid.TreeDerivationMode.Selfreference,
                AutoFilterRowCellStyle = (Style)Resources["AutoFilterCellStyle"],
                KeyFieldName = idv.KeyFieldName().Trim(),
                ParentFieldName = idv.ParentFieldName().Trim(),
                IsRowCellMenuEnabled = true,
                AllowBestFit = true,
                BestFitMaxRowCount = 50,
                RowStyle = (Style)Resources["SelectedTreeRowStyle"],
                SearchPanelHorizontalAlignment = HorizontalAlignment.Left,
                SearchPanelAllowFilter = true,
                AllowFormatConditionFiltersMenu = false,
                AutoExpandAllNodes = IDV.ShowExpanded()
            };
            
            AddTreeViewConditionalFormatting();

            // Handlers are attached only inside the null check, so each one is subscribed once per
            // tree instance and switching views repeatedly does not stack duplicate handlers.
            TreeView.CustomUnboundColumnData += new SafeEventHandler<TreeListUnboundColumnDataEventArgs>(Tree_CustomUnboundColumnData).Handler;
            TreeView.RowDoubleClick += new SafeEventHandler<RowDoubleClickEventArgs>(GridRow_MouseDoubleClick).Handler;
            TreeView.FocusedRowHandleChanged += new SafeEventHandler<FocusedRowHandleChangedEventArgs>(TableView_FocusedRowHandleChanged).Handler;
            TreeView.ShowGridMenu += new SafeEventHandler<GridMenuEventArgs>(ShowTotalGridMenu).Handler;
            (TreeView).ContextMenuOpening += new SafeEventHandler<ContextMenuEventArgs>(Grid_ContextMenuOpening).Handler;
            TreeView.CanSelectRow += new SafeEventHandler<CanSelectRowEventArgs>(TreeView_CanSelectRow).Handler;
            TreeView.CanUnselectRow += new SafeEventHandler<CanUnselectRowEventArgs>(TreeView_CanUnselectRow).Handler;
            TreeView.NodeCheckStateChanged += new SafeEventHandler<TreeListNodeEventArgs>(TreeView_NodeCheckStateChanged).Handler;
        }

        // Assigned on every call so that switching back from the card view shows the already
        // configured tree again.
        Grid.View = TreeView;
        Grid.SelectionMode = MultiSelectMode.MultipleRow;
        
        // Runs on every call, after the tree has become the grid's view.
        SetTotalSummariesSettings();
    }

    /// <summary>
    /// Builds the card view once, like the tree, and makes it the grid's view on every call.
    /// </summary>
    private void InitCardView(IDataView idv)
    {
        if(CardView == null)
        {
            CardView = new CardView()
            {
                CardLayout = CardLayout.Rows,
                CardRowTemplateSelector = (DataTemplateSelector)Resources["mySelector"], 
                PrintCellStyle = (Style)Resources["MyPrintEditStyle"],
                AllowCardResizing = true,
                ShowGroupPanel = false,
                ShowColumnHeaders = false,
                AllowColumnFiltering = false,
                AllowColumnMoving = false,
                AllowSorting = false,
                AllowGrouping = false,
                ScrollingMode = ScrollingMode.Smart,
                NavigationStyle = GridViewNavigationStyle.Cell,
                ShowFocusedRectangle = true,
                AllowMoveColumnToDropArea = false,
                PrintAutoCardWidth = false,
                MaxCardCountInRow = 3,
                PrintCardMargin = new Thickness(5),
                SearchPanelPosition = SearchPanelPosition.Top
            };
            // Each template from idv replaces the card view's own template only when it is
            // non-null; otherwise the default set up by the control stays.
            DataTemplate cardTemplate = idv.GetCardTemplate();
            if (cardTemplate != null)
                CardView.CardTemplate = cardTemplate;

            DataTemplate printCardTemplate = idv.GetCardPrintTemplate();
            if (printCardTemplate != null)
                CardView.PrintCardTemplate = printCardTemplate;
            
            DataTemplate cardHeaderTemplate = idv.GetCardHeaderTemplate();
            if (cardHeaderTemplate != null)
                CardView.CardHeaderTemplate = cardHeaderTemplate;
            
            // Double-clicking a card goes to EditCard; the context menu handler is shared with the
            // tree view.
            CardView.MouseDoubleClick += new SafeEventHandler<MouseButtonEventArgs>(EditCard).Handler;
            CardView.ContextMenuOpening += new SafeEventHandler<ContextMenuEventArgs>(Grid_ContextMenuOpening).Handler;
        }
        Grid.View = CardView;
    }

    /// <summary>
    ///     Устанавливает заголовок панели
    /// </summary>
    internal void SetCaption()
    {
        // Both locals start as null, so the ??= assignments always take the values from IDV.
        string name = null;
        string toolTip = null;

        name ??= IDV.Caption;
        Caption = name;

        toolTip ??= IDV.CaptionToolTip();
        ToolTip = toolTip;
    }

    /// <summary>
    ///     Добавление к тиблице динамических колонок
    /// </summary>
    public void PopulateDynamicColumns()
    {
        // Maps registry value names to stored widths; only values that parse as a double and are
        // above zero are kept.
        var ColumnsWidth = new Dictionary<string, double>();
        bool isColHeadersIn2LinesStored = false;
        double tPanelHeight = 0;
        double tPanelRightWidth = 0;

        // IDV supplies default panel sizes first; values found in the registry below override
        // them.
        IDV.SetTransactionsPanelsDefaultSize(ref tPanelHeight, ref tPanelRightWidth);

        TotalsPanelHeight = tPanelHeight;
        TotalsPanelRightWidth = tPanelRightWidth;

        // The key is null when IDV.Name is blank or the subkey does not exist, and it is opened
        // read-only. In either null case the stored fields keep their current values and only the
        // IDV defaults apply.
        using (RegistryKey key = string.IsNullOrWhiteSpace(IDV.Name)
                   ? null
                   : Registry
                       .CurrentUser
                       .OpenSubKey($"{Settings.RegistryKey}\\{"DataView"}\\{IDV.Name}\\{"Columns"}",
                           false))
        {
            if (key != null)
            {
                // Every value in the key is tried as a width, including setting values such as
                // AutoWidth; anything that does not parse or is not positive is skipped. Registry
                // value names are unique within a key, so Add cannot hit a duplicate.
                foreach (var columnName in key.GetValueNames())
                {
                    double width;

                    if (double.TryParse(key.GetValue(columnName, "0").ToString(), out width) &&
                        width > 0)
                        ColumnsWidth.Add(columnName, width);
                }

                // A missing value makes GetValue return null, and Convert.ToBoolean(null) yields
                // false.
                IsAutoWidthMode = Convert.ToBoolean(key.GetValue("AutoWidth"));
                isColHeadersIn2LinesStored =
                    Convert.ToBoolean(key.GetValue("ColHeadersIn2Lines"));
                _groupingInfoJson = key.GetValue("Grouping")?.ToString();

                // A missing value falls back to the current width, which is turned into text and
                // parsed back. If parsing fails, the if body is skipped and the default is kept.
                double width1 = TotalsPanelRightWidth;
                if (double.TryParse(
                        key.GetValue("TotalsPanelRightWidth", TotalsPanelRightWidth).ToString(),
                        out width1))
                {
                    TotalsPanelRightWidth = width1;
                }

                double height = TotalsPanelHeight;
                if (double.TryParse(key.GetValue("TotalsPanelHeight", TotalsPanelHeight).ToString(),
                        out height))
                {
                    TotalsPanelHeight = height;
                }

                // Normalised so that once a key has been read the grouping text is never null,
                // even when no grouping was stored.
                _groupingInfoJson ??= "";

                // A stored position wins over the IDV default. Any text other than exactly
                // "Bottom", for example "Right" or an empty string, puts the totals at the right.
                if (key.GetValue("TransactionsControlDefaultPosition")?.ToString() is not null)
                {
                    showTotalsAtRight =
                        key.GetValue("TransactionsControlDefaultPosition")?.ToString() !=
                        "Bottom";
                }
                else
                {
                    showTotalsAtRight = IDV.TransactionsControlDefaultPosition != "Bottom";
                }
            }
        }

        // Sizes that are zero or below leave the panels' layout sizes unchanged.
        if (TotalsPanelRightWidth > 0)
        {
            TotalsPanelRight.ItemWidth = new GridLength(TotalsPanelRightWidth);
        }

        if (TotalsPanelHeight > 0)
        {
            TotalsPanel.ItemHeight = new GridLength(TotalsPanelHeight);
        }

        ColumnHeadersShowIn2Lines = isColHeadersIn2LinesStored;

        // All removals, insertions and reindexing happen inside one update batch.
        Grid.Columns.BeginUpdate();
        var dynamicColumnNames = new List<string>();

        // Iterates backwards so removing an item does not shift the indexes still to be visited.
        // Each column is cast to MyGridColumn.
        for (int i = Grid.Columns.Count - 1; i >= 0; i--)
        {
            if (((MyGridColumn)Grid.Columns[i]).IsDynamic)
            {
                dynamicColumnNames.Add(Grid.Columns[i].FieldName);
                Grid.Columns.Remove(Grid.Columns[i]);
            }
        }
        // Total and group summaries are matched to the removed dynamic columns by FieldName and
        // removed too, so no summary is left pointing at a missing column.
        for (int i = Grid.TotalSummary.Count - 1; i >= 0; i--)
        {
            if (dynamicColumnNames.Contains(Grid.TotalSummary[i].FieldName))
            {
                Grid.TotalSummary.Remove(Grid.TotalSummary[i]);
            }
        }
        for (int i = Grid.GroupSummary.Count - 1; i >= 0; i--)
        {
            if (dynamicColumnNames.Contains(Grid.GroupSummary[i].FieldName))
            {
                Grid.GroupSummary.Remove(Grid.GroupSummary[i]);
            }
        }

        // New dynamic columns are placed after the columns that remain.
        int visibleIndex = Grid.Columns.Count;

        foreach (var columnView in IDV.Columns.ViewList.Where(p => p.IsDynamic))
        {
            // Dynamic grid columns were removed above, so a match here is a remaining column with
            // the same Name. It is moved next to its anchor. If the anchor sits at index 4, After
            // gives 4 and Before gives 3. Ties are settled by the renumbering below.
            var column = Grid.Columns.FirstOrDefault(p => p.Name == columnView.Name);
            if (column != null)
            {
                if (!string.IsNullOrWhiteSpace(columnView.After))
                {
                    column.VisibleIndex = Grid.Columns[columnView.After].VisibleIndex;
                }
                else if (!string.IsNullOrWhiteSpace(columnView.Before))
                {
                    column.VisibleIndex = Grid.Columns[columnView.Before].VisibleIndex - 1;
                }
            }
            else
            {
                // A column is created only when no match exists, and visibleIndex advances only
                // then. For example, 6 remaining columns give new columns the indexes 6, 7, and so
                // on.
                CreateGridColumn(columnView.Name, columnView.Name, columnView.Caption,
                    (short)IDV.GetColumnType(columnView.Name),
                    columnView.IsDynamic,
                    columnView.IsDynamic, columnView.IsReference, columnView.IsUnbound,
                    columnView.UnboundExpression, columnView.Visible, columnView.Format, columnView.FooterSum, columnView.Converter, columnView.After, columnView.Before,
                    visibleIndex,
                    ColumnsWidth);
                visibleIndex++;
            }
        }

        // Renumbers every column from 0 in display order, using ColumnVisibleIndex to break ties.
        // For example, visible indexes 0, 1, 1, 3 become 0, 1, 2, 3, and both index properties end
        // up equal.
        var visIndex = 0;
        foreach (var columnView in Grid.Columns.OrderBy(p => p.VisibleIndex).ThenBy(p => ((MyGridColumn) p).ColumnVisibleIndex))
        {
            columnView.VisibleIndex = visIndex;
            ((MyGridColumn)columnView).ColumnVisibleIndex = visIndex;
            visIndex++;
        }
        Grid.Columns.EndUpdate();
    }

    /// <summary>
    /// Reads the same registry settings as PopulateDynamicColumns, then appends a column for every
    /// entry in IDV.Columns.ViewList, dynamic ones included, without any After or Before placement.
    /// </summary>
    private void PopulateColumns()
    {
        var ColumnsWidth = new Dictionary<string, double>();
        bool isColHeadersIn2LinesStored = false;

        double tPanelHeight = 0;
        double tPanelRightWidth = 0;

        IDV.SetTransactionsPanelsDefaultSize(ref tPanelHeight, ref tPanelRightWidth);

        TotalsPanelHeight = tPanelHeight;
        TotalsPanelRightWidth = tPanelRightWidth;

        using (RegistryKey key = string.IsNullOrWhiteSpace(IDV.Name)
                   ? null
                   : Registry
                       .CurrentUser
                       .OpenSubKey($"{Settings.RegistryKey}\\{"DataView"}\\{IDV.Name}\\{"Columns"}",
                           false))
        {
            if (key != null)
            {
                foreach (var columnName in key.GetValueNames())
                {
                    double width;

                    if (double.TryParse(key.GetValue(columnName, "0").ToString(), out width) &&
                        width > 0)
                        ColumnsWidth.Add(columnName, width);
                }

                IsAutoWidthMode = Convert.ToBoolean(key.GetValue("AutoWidth"));
                isColHeadersIn2LinesStored =
                    Convert.ToBoolean(key.GetValue("ColHeadersIn2Lines"));
                _groupingInfoJson = key.GetValue("Grouping")?.ToString();

                double width1 = TotalsPanelRightWidth;
                if (double.TryParse(
                        key.GetValue("TotalsPanelRightWidth", TotalsPanelRightWidth).ToString(),
                        out width1))
                {
                    TotalsPanelRightWidth = width1;
                }

                double height = TotalsPanelHeight;
                if (double.TryParse(key.GetValue("TotalsPanelHeight", TotalsPanelHeight).ToString(),
                        out height))
                {
                    TotalsPanelHeight = height;
                }

                _groupingInfoJson ??= "";

                if (key.GetValue("TransactionsControlDefaultPosition")?.ToString() is not null)
                {
                    showTotalsAtRight =
                        key.GetValue("TransactionsControlDefaultPosition")?.ToString() !=
                        "Bottom";
                }
                else
                {
                    showTotalsAtRight = IDV.TransactionsControlDefaultPosition != "Bottom";
                }

            }
        }

        if (TotalsPanelRightWidth > 0)
        {
            TotalsPanelRight.ItemWidth = new GridLength(TotalsPanelRightWidth);
        }

        if (TotalsPanelHeight > 0)
        {
            TotalsPanel.ItemHeight = new GridLength(TotalsPanelHeight);
        }

        ColumnHeadersShowIn2Lines = isColHeadersIn2LinesStored;

        Grid.Columns.BeginUpdate();

        // Columns already in the grid are numbered in collection order, and new ones continue from
        // that count. With 2 existing columns, the first appended column gets index 2.
        var visibleIndex = 0;
        
        foreach (var col in Grid.Columns)
        {
            ((MyGridColumn)col).ColumnVisibleIndex = visibleIndex;
            visibleIndex++;
        }

        foreach (var columnView in IDV.Columns.ViewList)
        {
            CreateGridColumn(columnView.Name, columnView.Name, columnView.Caption, (short)IDV.GetColumnType(columnView.Name), false,
                columnView.IsDynamic, columnView.IsReference, columnView.IsUnbound,
                columnView.UnboundExpression, columnView.Visible, columnView.Format, columnView.FooterSum, columnView.Converter, "", "", visibleIndex, ColumnsWidth);
            visibleIndex++;
        }

        Grid.Columns.EndUpdate();
    }

    /// <summary>
    /// Adds a single unbound column from its description and returns it to the caller. The column
    /// is created hidden, with its footer sum on, no saved widths, and visible index 0. Its display
    /// format comes from DecimalExtension.GetCurrencyFormat with the column's Precision.
    /// </summary>
    public MyGridColumn PopulateColumn(UnboundColumn columnView)
    {
        Grid.Columns.BeginUpdate();

        var visibleIndex = 0;

        var col = CreateGridColumn(columnView.Name, columnView.Name, columnView.Caption,
            columnView.Type, false, false, false, true,
            columnView.Expression, false,
            DecimalExtension.GetCurrencyFormat(16, columnView.Precision),
            true, null, "", "", visibleIndex, new Dictionary<string, double>());

        // Ends the batch opened above before the new column is handed back.
        Grid.Columns.EndUpdate();

        return col;
    }
}
