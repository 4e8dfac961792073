/*
 * Manages the ribbon and quick-access toolbar commands of a grid-based data panel. SetBarStates
 * enables or disables each bar item from the panel's permission flags and the current grid view
 * (grid, tree or another view). It then binds the grouping, sorting and filter-clearing commands
 * to live grid properties and attaches the panel's category ribbon page. AddToolbarItems turns
 * existing bar items into toolbar links; the history link is added only if the history button is
 * still visible, which SetBarStates turns off for one system type. ShowGroupingDialog remembers
 * the last column grouping as JSON and opens a grouped report view built from the chosen columns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.Json;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI.Converters;
using QuataVik.SME.Core.UI.Extensions;
using QuataVik.SME.Core.UI.MetaData;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Ribbon;

namespace QuataVik.SME.Core.UI.DataViews;

/// <summary>
///     Логика взаимодействия для DataViewPanel.xaml
/// </summary>
public partial class DataViewPanel : DataViewRibbonSupportedPanel, INotifyPropertyChanged, IDataViewForExtensions
{
    /// <summary>
    /// Toolbar links created by AddToolbarItems; they stay null until that method runs, and
    /// DocumentHistoryFunction is set back to null when the history button is hidden.
    /// </summary>
    public BarButtonItemLink AddFunction;
    public BarButtonItemLink EditFunction;
    public BarButtonItemLink DeleteFunction;
    public BarButtonItemLink CreateCopyFunction;
    public BarButtonItemLink PreviewFunction;
    public BarButtonItemLink DocumentHistoryFunction;

    /// <summary>
    /// Shows or hides the summary item that the clicked button carries in its Tag, so the button
    /// must be a BarButtonItem whose Tag holds a GridSummaryItem; marking the event handled stops
    /// further processing of the click.
    /// </summary>
    private void ShowCustomSummary(object sender, ItemClickEventArgs e)
    {
        GridSummaryItem si = (GridSummaryItem)(sender as BarButtonItem).Tag;
        si.Visible = !si.Visible;
        e.Handled = true;
    }

    /// <summary>
    /// Same toggle as ShowCustomSummary, used for the sum summary buttons.
    /// </summary>
    private void ShowSumSummary(object sender, ItemClickEventArgs e)
    {
        GridSummaryItem si = (GridSummaryItem)(sender as BarButtonItem).Tag;
        si.Visible = !si.Visible;
        e.Handled = true;
    }

    public void ClearFilter()
    {
        // An empty filter string removes every filter; the clear-filter button bound to
        // FilterString in SetBarStates then reflects the change.
        Grid.FilterString = "";
    }

    public void SetBarStates()
    {
        // True when the panel hosts a grouped report; layout load, edit and save are disabled for
        // such panels.
        bool groupedView = IDV is GroupByDataView;

        RefreshDataViewBarButtonItem.IsEnabled = RefreshSupported;

        ShowDataViewDialogBarButtonItem.IsEnabled = DialogSupported;
        DataViewAddBarButtonItem.IsEnabled = AllowAdd;
        // Edit stays available when only viewing is permitted.
        DataViewEditBarButtonItem.IsEnabled = AllowEdit || AllowView;
        DataViewDeleteBarButtonItem.IsEnabled = AllowDelete;
        DataViewCreateCopyBarButtonItem.IsEnabled = AllowCreateCopy;
        DataViewDocumentBarButtonItem.IsEnabled = AllowPreview;
        ExportDocumentExcelBarButtonItem.IsEnabled = AllowPreview;
        ExportDocumentWordBarButtonItem.IsEnabled = AllowPreview;
        _bExportDocumentXML.IsEnabled = AllowExport;
        ExportDocumentPDFBarButtonItem.IsEnabled = AllowPreview;
        // Matches the guard in ShowGroupingDialog: grouping is offered only in plain grid view
        // with no columns grouped yet.
        _btnGroupColumns.IsEnabled = Grid.View == GridView && Grid.GroupCount == 0;
        // For this system type the history button is hidden as well as disabled, which also keeps
        // AddToolbarItems from adding its toolbar link.
        if (Settings.SystemType == SystemTypes.IIS_PCRS)
        {
            DocumentHistoryBarButtonItem.IsVisible = false;
            DocumentHistoryBarButtonItem.IsEnabled = false;
        }
        else
        {
            DocumentHistoryBarButtonItem.IsEnabled = AllowDocumentHistory;
        }

        _cmdFind.IsEnabled = true;
        _chkReportDetails.IsEnabled = true;

        // Three cases: grid view, tree view, and any other view such as card view. In the first
        // two, printing and export are disabled while cells rather than rows are selected.
        if (Grid.View == GridView)
        {
            Grid.View.SearchDelay = IDV.SearchDelay;
            _cmdAutoFilter.IsEnabled = true;
            _cmdFilter.IsEnabled = true;
            _cmdGroupPanel.IsEnabled = true;
            _bPrintPreview.IsEnabled = Grid.SelectionMode != MultiSelectMode.Cell;
            _bPrint.IsEnabled = Grid.SelectionMode != MultiSelectMode.Cell;
            _bExportToExcel.IsEnabled = Grid.SelectionMode != MultiSelectMode.Cell;
            _bExportPDF.IsEnabled = Grid.SelectionMode != MultiSelectMode.Cell;
            _bSelect.IsEnabled = true;
            _cmdSelectMarked.IsEnabled = true;
            _cmdSelectAll.IsEnabled = true;
            _cmdSelectByMask.IsEnabled = true;
            _cmdUnSelectByMask.IsEnabled = true;
            _btnFilterSelected.IsEnabled = true;
            _cmdCopy.IsEnabled = true;
            _cmdColumnChooser.IsEnabled = true;
            // Unbound columns can be added only when the data view belongs to a group.
            _cmdAddUnboundColumns.IsEnabled = !string.IsNullOrWhiteSpace(IDV.DataViewGroup);
            ShowFilterRow = _cmdAutoFilter.IsChecked.Value;
            ShowGroupPanel = _cmdGroupPanel.IsChecked.Value;
            ShowTransactionsCheckItem.IsEnabled = IDV.AllowShowTransactions;
            ShowTransactionsMode = ShowTransactionsCheckItem.IsChecked.Value;

            // Layout edit and load need at least one saved layout and are off for grouped reports.
            if (_arrLayouts == null || _arrLayouts.Count == 0)
            {
                _bLayoutEdit.IsEnabled = false;
                _bLayoutLoad.IsEnabled = false;
            }
            else
            {
                _bLayoutEdit.IsEnabled = !groupedView;
                _bLayoutLoad.IsEnabled = !groupedView;
            }

            // Saving or resetting a layout needs a data view name; reset is still allowed in a
            // grouped report.
            _bLayoutSave.IsEnabled = !groupedView && !string.IsNullOrWhiteSpace(IDV.Name);

            _bLayoutDefault.IsEnabled = !string.IsNullOrWhiteSpace(IDV.Name);

            RibbonPageGroupRecords.IsEnabled = true;
            RibbonPageGroupDocument.IsEnabled = true;
        }
        else if (Grid.View == TreeView)
        {
            // Tree view has no group panel, so grouping commands are off while expand and collapse
            // stay on.
            _cmdAutoFilter.IsEnabled = true;
            _cmdFilter.IsEnabled = true;
            _cmdGroupPanel.IsEnabled = false;
            _bPrintPreview.IsEnabled = Grid.SelectionMode != MultiSelectMode.Cell;
            _bPrint.IsEnabled = Grid.SelectionMode != MultiSelectMode.Cell;
            _bExportToExcel.IsEnabled = Grid.SelectionMode != MultiSelectMode.Cell;
            _bExportPDF.IsEnabled = Grid.SelectionMode != MultiSelectMode.Cell;
            _bSelect.IsEnabled = true;
            _cmdSelectMarked.IsEnabled = true;
            _cmdSelectAll.IsEnabled = true;
            _cmdSelectByMask.IsEnabled = true;
            _cmdUnSelectByMask.IsEnabled = true;
            _btnFilterSelected.IsEnabled = true;
            _chkShowGroupSummaryEditor.IsEnabled = false;
            _cmdExpandGroups.IsEnabled = true;
            _cmdCollapseGroups.IsEnabled = true;
            _cmdExpandGroupLevel.IsEnabled = true;
            _cmdCopy.IsEnabled = true;
            _cmdColumnChooser.IsEnabled = true;
            _cmdAddUnboundColumns.IsEnabled = false;
            _cmdClearGroup.IsEnabled = false;
            ShowFilterRow = _cmdAutoFilter.IsChecked.Value;
            ShowTransactionsCheckItem.IsEnabled = IDV.AllowShowTransactions;
            ShowTransactionsMode = ShowTransactionsCheckItem.IsChecked.Value;

            if (_arrLayouts == null || _arrLayouts.Count == 0)
            {
                _bLayoutEdit.IsEnabled = false;
                _bLayoutLoad.IsEnabled = false;
            }
            else
            {
                _bLayoutEdit.IsEnabled = !groupedView;
                _bLayoutLoad.IsEnabled = !groupedView;
            }

            _bLayoutSave.IsEnabled = !groupedView && !string.IsNullOrWhiteSpace(IDV.Name);

            _bLayoutDefault.IsEnabled = !string.IsNullOrWhiteSpace(IDV.Name);
        }
        else
        {
            // Other views lose filtering, selection, copying and layouts, but keep print preview
            // and PDF export.
            _cmdAutoFilter.IsEnabled = false;
            _cmdFilter.IsEnabled = false;
            _cmdGroupPanel.IsEnabled = false;
            _bPrintPreview.IsEnabled = true;
            _bPrint.IsEnabled = false;
            _bExportToExcel.IsEnabled = false;
            _bExportPDF.IsEnabled = true;
            _bSelect.IsEnabled = false;
            _cmdSelectMarked.IsEnabled = false;
            _cmdSelectByMask.IsEnabled = false;
            _cmdUnSelectByMask.IsEnabled = false;
            _cmdSelectAll.IsEnabled = false;
            _btnFilterSelected.IsEnabled = false;
            _cmdCopy.IsEnabled = false;
            _cmdColumnChooser.IsEnabled = false;
            _cmdAddUnboundColumns.IsEnabled = false;

            ShowFilterRow = false;
            ShowGroupPanel = false;

            ShowTransactionsCheckItem.IsEnabled = false;
            ShowTransactionsMode = false;

            _cmdExpandGroups.IsEnabled = false;
            _cmdCollapseGroups.IsEnabled = false;
            _cmdExpandGroupLevel.IsEnabled = false;
            _chkShowGroupSummaryEditor.IsEnabled = false;
            _cmdClearGroup.IsEnabled = false;
            _cmdClearSort.IsEnabled = false;
            _btnClearFilter.IsEnabled = false;
            _bLayoutEdit.IsEnabled = false;
            _bLayoutLoad.IsEnabled = false;
            _bLayoutSave.IsEnabled = false;
            _bLayoutDefault.IsEnabled = false;
        }

        // TreeViewAllowed can also update _treeViewIsDefault through the ref argument.
        _cmdCardView.IsEnabled = IDV.CardViewAllowed();
        _cmdTreeView.IsEnabled = IDV.TreeViewAllowed(ref _treeViewIsDefault);

        _cmdTreeView.IsChecked = Grid.View == TreeView;
        _cmdCardView.IsChecked = Grid.View == CardView;
        ShowOnStatusBar();
        // Card view stops here, so its group, sort and filter buttons keep the values set above
        // and receive no bindings.
        if (Grid.View == CardView)
        {
            return;
        }

        Binding binding;
        // In grid view the grouping commands follow GroupedColumns.Count through GroupedToEnabled;
        // setting the binding replaces the IsEnabled value assigned earlier.
        if (Grid.View == GridView)
        {
            binding = new Binding("GroupedColumns.Count")
            {
                Source = GridView, Mode = BindingMode.OneWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                Converter = new GroupedToEnabled()
            };
            _cmdExpandGroups.SetBinding(IsEnabledProperty, binding);
            _cmdExpandGroupLevel.SetBinding(IsEnabledProperty, binding);
            _cmdCollapseGroups.SetBinding(IsEnabledProperty, binding);
            _chkShowGroupSummaryEditor.SetBinding(IsEnabledProperty, binding);
            _cmdClearGroup.SetBinding(IsEnabledProperty, binding);
        }

        // Wrapped in SafeEventHandler, AdjustLevelInBarItem runs each time the expand-level
        // command changes between enabled and disabled.
        _cmdExpandGroupLevel.IsEnabledChanged += new SafeEventHandler<DependencyPropertyChangedEventArgs>(AdjustLevelInBarItem).Handler;

        // Clear-sort follows the number of sorted columns, and clear-filter follows the filter
        // string, so both update as the user sorts or filters.
        binding = new Binding("SortInfo.Count")
        {
            Source = Grid, Mode = BindingMode.OneWay, Converter = new GroupedToEnabled(),
            UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
        };
        _cmdClearSort.SetBinding(IsEnabledProperty, binding);
        binding = new Binding("FilterString")
            { Source = Grid, Converter = new FilteredToEnabled(), UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged };
        _btnClearFilter.SetBinding(IsEnabledProperty, binding);

        // The panel's category ribbon page is skipped when it has no content; otherwise its empty
        // groups are removed first.
        var page = CategoryRibbon;
        if (page.IsEmpty())
        {
            return;
        }

        page.DeleteEmptyGroups();

        // The page is added to the default category only once; its visibility is bound to the
        // panel's IsActive, so it appears only while this panel is active.
        if (!RibbonDefaultPageCategory.Pages.Contains(page))
        {
            RibbonDefaultPageCategory.Pages.Add(page);
            binding = new Binding("IsActive") { Source = this };
            _ = page.SetBinding(RibbonPage.IsVisibleProperty, binding);
        }
    }

    // Новый метод для добавления элементов Toolbar
    public void AddToolbarItems()
    {
        // ConvertForToolbar builds a toolbar link with the given icon; these five are kept in
        // fields, while the remaining links are only added to the toolbar.
        AddFunction = DataViewAddBarButtonItem.ConvertForToolbar("t_add_16.svg");
        EditFunction = DataViewEditBarButtonItem.ConvertForToolbar("t_edit_16.svg");
        DeleteFunction = DataViewDeleteBarButtonItem.ConvertForToolbar("t_delete_16.svg");
        CreateCopyFunction = DataViewCreateCopyBarButtonItem.ConvertForToolbar("t_doc_copy_16.svg");
        PreviewFunction = DataViewDocumentBarButtonItem.ConvertForToolbar("t_doc_preview_16.svg");

        // Добавляем кнопки в ToolbarItemLinks
        RibbonControl.ToolbarItemLinks.Add(AddFunction);
        RibbonControl.ToolbarItemLinks.Add(EditFunction);
        RibbonControl.ToolbarItemLinks.Add(DeleteFunction);
        RibbonControl.ToolbarItemLinks.Add(CreateCopyFunction);
        RibbonControl.ToolbarItemLinks.Add(ShowDataViewDialogBarButtonItem.ConvertForToolbar("t_table_refresh_16.svg"));
        RibbonControl.ToolbarItemLinks.Add(RefreshDataViewBarButtonItem.ConvertForToolbar("t_refresh_16.svg"));
        RibbonControl.ToolbarItemLinks.Add(_bExportToExcel.ConvertForToolbar("t_table_export_excel_16.svg"));
        RibbonControl.ToolbarItemLinks.Add(_bPrintPreview.ConvertForToolbar("t_table_preview_16.svg"));
        RibbonControl.ToolbarItemLinks.Add(_bPrint.ConvertForToolbar("t_print_16.svg"));
        RibbonControl.ToolbarItemLinks.Add(ExportDocumentExcelBarButtonItem.ConvertForToolbar("t_doc_export_excel_16.svg"));

        // DocumentHistoryBarButtonItem.IsVisible is false when SetBarStates has hidden the button
        // for its system type, and in that case no history link is created.
        if (DocumentHistoryBarButtonItem.IsVisible)
        {
            DocumentHistoryFunction = DocumentHistoryBarButtonItem.ConvertForToolbar("t_history_16.svg");
            RibbonControl.ToolbarItemLinks.Add(DocumentHistoryFunction);
        }
        else
        {
            DocumentHistoryFunction = null;
        }

        RibbonControl.ToolbarItemLinks.Add(_bGridLayout.ConvertForToolbar("t_layout_icon16.svg"));
    }

    private void ShowGroupingDialog()
    {
        // The dialog opens only in grid view, with nothing grouped yet and at least one visible
        // row.
        if (Grid.GroupCount > 0 || Grid.View != GridView || Grid.VisibleRowCount == 0)
        {
            return;
        }

        // Restores the last confirmed grouping from JSON, giving the dialog a fresh object filled
        // with the previous choice.
        if (!string.IsNullOrEmpty(_groupingInfoJson))
        {
            _columnsGroupingInfo = JsonSerializer.Deserialize<SerializableGroupingInfo>(_groupingInfoJson);
        }

        DlgGroupByColumns dialog = new(this, _columnsGroupingInfo, _arrLayoutsGroupBy);
        // Nothing changes when the dialog is cancelled or confirmed with no columns selected.
        if (dialog.ShowDialog() == true)
        {
            var columns = dialog.GetSelectedColumns;
            if (columns == null || columns.Count == 0)
            {
                return;
            }

            // The selection is saved with an empty name and serialized so the next call starts
            // from it.
            _columnsGroupingInfo = new SerializableGroupingInfo
            {
                ShowQty = dialog.ShowQTY,
                ColumnsInfo = dialog.GetSelectedColumns,
                Name = "",
            };
            _groupingInfoJson = JsonSerializer.Serialize(_columnsGroupingInfo);

            ShowGroupedReport(dialog.ShowQTY, columns);
        }
    }

    /// <summary>
    /// Finds the first Sum total summary for the field and reports whether its calculation mode
    /// matches the request: true for SelectedRows mode when selectedSummary is true, or for any
    /// other mode when it is false. For example, an "Amount" Sum summary over all rows returns true
    /// for false and false for true. Later Sum items for the same field are never examined.
    /// </summary>
    private bool FindTotalSummary(string fieldName, bool selectedSummary)
    {
        foreach (GridSummaryItem summaryItem in Grid.TotalSummary)
        {
            if (summaryItem.FieldName == fieldName && summaryItem.SummaryType == DevExpress.Data.SummaryItemType.Sum)
            {
                // Comparisons run left to right: the mode check gives a bool, which is then
                // compared with selectedSummary.
                if (summaryItem.CalculationMode == GridSummaryCalculationMode.SelectedRows == selectedSummary)
                {
                    return true;
                }

                return false;
            }
        }

        return false;
    }

    /// <summary>
    /// Opens a separate grouped report view for the given columns, with the panel as its owner; an
    /// empty or null column list does nothing.
    /// </summary>
    private void ShowGroupedReport(bool showQTY, BindingList<GroupingColumn> groupingInfo)
    {
        if (groupingInfo == null || groupingInfo.Count == 0)
        {
            return;
        }

        GroupByDataView view = new(this, groupingInfo, showQTY);
        view.Show(false, true, null);
        // The caption icon is set after Show, on the report view's own panel.
        view.DVP.CaptionImage = ImageService.GetImage("grouping_16.svg");
    }
}
