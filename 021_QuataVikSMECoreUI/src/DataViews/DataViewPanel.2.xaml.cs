/*
 * Builds and drives the grid of a data view panel. CreateGridColumn turns one column description
 * into a configured grid column with its editor, filter mode, width and sum summaries, while the
 * other members hand data, permissions, saved layouts, row reloads and printing to IDV. IDV
 * supplies the rows bound to Grid. Update reloads changed rows inside a grid data-update block,
 * refreshes reference columns and totals, then restores focus and selection by list index. Edit,
 * View and PrintPreview do nothing when no row is focused.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Core.UI.MetaData;
using DevExpress.Mvvm;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.TreeList;
using DevExpress.Xpf.LayoutControl;

namespace QuataVik.SME.Core.UI.DataViews
{
    public partial class DataViewPanel : DataViewRibbonSupportedPanel, INotifyPropertyChanged, IDataViewForExtensions
    {
        /// <summary>
        /// Type codes choose the editor: 0 text, 1 date and time, 7 date only, 2 currency decimal,
        /// 3 integer, 4 boolean, 5 image or button, and any other code an object column. A non-null
        /// converter skips that choice. The column is added to Grid before it is positioned, and
        /// for types 2 and 3 sum summaries are registered afterwards.
        /// </summary>
        public MyGridColumn CreateGridColumn(string name, string source, string caption, short type, bool setColumnDynamic, bool isDynamic, bool isReference, bool isUnbound, string unboundExpression, bool visible, string format, bool hasFooterSum, IValueConverter converter, string afterColumn, string beforeColumn, int visibleIndex, Dictionary<string, double> colWidths)
        {
            // ColumnVisibleIndex always records the requested position. VisibleIndex itself is set
            // only when setColumnDynamic is true or a neighbouring column is named.
            var gridColumn = new MyGridColumn { ColumnVisibleIndex = visibleIndex, IsSelected = true, Name = name, FieldName = source, Header = caption, Visible = visible, AllowEditing = DevExpress.Utils.DefaultBoolean.True, ReadOnly = true };

            // Dynamic columns get their visible index now. Other columns keep the grid's own
            // placement unless afterColumn or beforeColumn is given.
            if (setColumnDynamic)
            {
                gridColumn.IsDynamic = true;
                gridColumn.VisibleIndex = visibleIndex;
            }
            if (isUnbound)
            {
                gridColumn.AllowUnboundExpressionEditor = true;
                gridColumn.UnboundExpression = unboundExpression;
            }
            // Old-style auto filter rows match by substring for every column. Type 0 columns set
            // this again below, and with the newer style they use AutoFilterCriteria instead.
            if (_isAutoFilterRowOldStyle)
            {
                gridColumn.AutoFilterCondition = AutoFilterCondition.Contains;
            }
            // Column-level filtering is turned off for every column. The popup mode still follows
            // the Excel setting, except for converter columns, which are forced to CheckedList
            // further down.
            gridColumn.AllowColumnFiltering = DevExpress.Utils.DefaultBoolean.False;
            if (_isFilterPopupModeExcel)
            {
                gridColumn.FilterPopupMode = DevExpress.Xpf.Grid.FilterPopupMode.Excel;
            }
            else
            {
                gridColumn.FilterPopupMode = DevExpress.Xpf.Grid.FilterPopupMode.CheckedList;
            }
            if (ColumnHeadersShowIn2Lines)
            {
                gridColumn.HeaderTemplate = (DataTemplate)Resources["Column2RowHeaderTemplate"];
            }
            else
            {
                // Null falls back to the grid's default one-line header.
                gridColumn.HeaderTemplate = null;
            }
            // Color format applies with or without a converter. It swaps in a colour template and
            // an object unbound type.
            if (format == "Color")
            {
                gridColumn.CellTemplate = Resources["ColorConverterTemplate"] as DataTemplate;
                gridColumn.UnboundType = DevExpress.Data.UnboundColumnType.Object;
                gridColumn.AllowEditing = DevExpress.Utils.DefaultBoolean.True;
            }
            // With a converter, the value is bound two-way through the column name, not the source
            // field. The type switch is skipped, so no editor settings, default format or fixed
            // width are applied.
            if (converter != null)
            {
                var binding = new Binding(name)
                {
                    Converter = converter,
                    Mode = BindingMode.TwoWay
                };
                gridColumn.Binding = binding;
                // Image format is honoured only on this converter path. LargeImage is handled
                // under type 5 instead.
                if (format == "Image")
                {
                    gridColumn.CellTemplate = Resources["ColumnToImage"] as DataTemplate;
                    gridColumn.UnboundType = DevExpress.Data.UnboundColumnType.Object;
                    gridColumn.AllowEditing = DevExpress.Utils.DefaultBoolean.True;
                }
                gridColumn.FilterPopupMode = DevExpress.Xpf.Grid.FilterPopupMode.CheckedList;
            }
            else
            {
                switch (type)
                {
                    // Type 5 shows an image editor capped at 100 wide for LargeImage, and
                    // otherwise a button template.
                    case 5: 
                        if (format == "LargeImage")
                        {
                            var settings = new ImageEditSettings { MaxWidth = 100 };
                            gridColumn.EditSettings = settings;
                        }
                        else
                        {
                            // Button columns are made non-editable, overriding the editing flag
                            // set at creation.
                            gridColumn.CellTemplate = Resources["ButtonColumn"] as DataTemplate;
                            gridColumn.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                        }
                        gridColumn.UnboundType = DevExpress.Data.UnboundColumnType.Object;
                        break;
                    case 0: 
                        if (_isAutoFilterRowOldStyle)
                        {
                            gridColumn.AutoFilterCondition = AutoFilterCondition.Contains;
                        }
                        else
                        {
                            gridColumn.AutoFilterCriteria = DevExpress.Data.Filtering.Helpers.ClauseType.Contains;
                        }
                        // Text columns are left-aligned. A display format is set only when format
                        // is non-empty.
                        var textEditSettings = new TextEditSettings();
                        gridColumn.EditSettings = textEditSettings;
                        if (!string.IsNullOrEmpty(format))
                            gridColumn.EditSettings.DisplayFormat = format;
                        textEditSettings.HorizontalContentAlignment = EditSettingsHorizontalAlignment.Left;
                        // Unbound type and data type are set only for dynamic, reference or
                        // unbound columns. Bound text columns leave them unset.
                        if (!(isDynamic || isReference || isUnbound))
                        {
                            break;
                        }
                        gridColumn.UnboundType = DevExpress.Data.UnboundColumnType.String;
                        gridColumn.UnboundDataType = typeof(string);
                        break;
                    case 1: 
                        gridColumn.EditSettings = new DateEditSettings();
                        // Without a format, the date-time column shows day/month/two-digit year
                        // with seconds, e.g. 05/03/24 14:07:09.
                        if (string.IsNullOrEmpty(format))
                            gridColumn.EditSettings.DisplayFormat = "dd/MM/yy HH:mm:ss";
                        else
                            gridColumn.EditSettings.DisplayFormat = format;
                        gridColumn.EditSettings.HorizontalContentAlignment = EditSettingsHorizontalAlignment.Left;
                        if (isDynamic || isReference || isUnbound)
                        {
                            gridColumn.UnboundType = DevExpress.Data.UnboundColumnType.DateTime;
                            gridColumn.UnboundDataType = typeof(DateTime);
                        }
                        // The fixed date width is flagged as specified, but a saved width in
                        // colWidths still overrides it further down.
                        gridColumn.Width = SizeCalculator.WidthForDate(false);
                        gridColumn.IsColumnWidthSpecified = true;
                        break;
                    case 7: 
                        gridColumn.EditSettings = new DateEditSettings();
                        if (string.IsNullOrEmpty(format))
                            gridColumn.EditSettings.DisplayFormat = "dd/MM/yy";
                        else
                            gridColumn.EditSettings.DisplayFormat = format;
                        gridColumn.EditSettings.HorizontalContentAlignment = EditSettingsHorizontalAlignment.Left;
                        if (isDynamic || isReference || isUnbound)
                        {
                            // For dynamic, reference or unbound date-only columns, the name is
                            // replaced by the field name. The colWidths lookup below therefore
                            // uses the field name.
                            gridColumn.Name = gridColumn.FieldName;
                            gridColumn.UnboundType = DevExpress.Data.UnboundColumnType.DateTime;
                            gridColumn.UnboundDataType = typeof(DateOnly);
                        }
                        gridColumn.Width = SizeCalculator.WidthForDate(false);
                        gridColumn.IsColumnWidthSpecified = true;
                        break;
                    case 3: 
                        gridColumn.EditSettings = new TextEditSettings();
                        // Integer columns get a fixed conditional format that paints negative
                        // values in the editor error colour. The expression is built from the
                        // column name, e.g. [Qty] < 0 for a column named Qty.
                        IDV.ConditionalFormattingList.Add(new AsCondititionFormat { Expression = "[" + name + "] < 0", ApplyToRow = false, FieldName = name, FormatName = "Custom", CustomFormat = new UserDefinedFormat { ForegroundColor = Constants.ColorsAS.Foreground.EditorError}, IsFixed = true });
                        // The default format comes from GetCurrencyFormat with 16 and 0 for
                        // integers. Decimals below use 16 and 2.
                        if (string.IsNullOrEmpty(format))
                            gridColumn.EditSettings.DisplayFormat = SME.Common.Extensions.DecimalExtension.GetCurrencyFormat((short)16, (short)0);
                        else
                            gridColumn.EditSettings.DisplayFormat = format;
                        gridColumn.EditSettings.HorizontalContentAlignment = EditSettingsHorizontalAlignment.Right;
                        if (!(isDynamic || isReference || isUnbound))
                        {
                            break;
                        }
                        gridColumn.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
                        gridColumn.UnboundDataType = typeof(int);
                        break;
                    case 2:
                        gridColumn.EditSettings = new TextEditSettings();
                        IDV.ConditionalFormattingList.Add(new AsCondititionFormat { Expression = "[" + name + "] < 0", ApplyToRow = false, FieldName = name, FormatName = "Custom", CustomFormat = new UserDefinedFormat { ForegroundColor = Constants.ColorsAS.Foreground.EditorError}, IsFixed = true });
                        if (string.IsNullOrEmpty(format))
                            gridColumn.EditSettings.DisplayFormat = SME.Common.Extensions.DecimalExtension.GetCurrencyFormat((short)16, (short)2);
                        else
                            gridColumn.EditSettings.DisplayFormat = format;
                        // Decimal columns get a width sized for 16 digits, flagged as specified.
                        // Integer columns keep the default width.
                        gridColumn.Width = SizeCalculator.WidthForNumber(16);
                        gridColumn.IsColumnWidthSpecified = true;
                        gridColumn.EditSettings.HorizontalContentAlignment = EditSettingsHorizontalAlignment.Right;
                        if (!(isDynamic || isReference || isUnbound))
                        {
                            break;
                        }
                        gridColumn.UnboundType = DevExpress.Data.UnboundColumnType.Decimal;
                        gridColumn.UnboundDataType = typeof(decimal);
                        break;
                    case 4:
                        // Boolean cells use the Windows 11 template when that theme is active and
                        // the generic template otherwise.
                        gridColumn.IsBooleanBased = true;
                        if (Settings.IsWin11Theme)
                        {
                            gridColumn.CellTemplate = (DataTemplate)Settings.GenericResources["GridBooleanCellWin11Template"];
                        }
                        else
                        {
                            gridColumn.CellTemplate = (DataTemplate)Settings.GenericResources["GridBooleanCellTemplate"];
                        }

                        if (isDynamic || isReference || isUnbound)
                        {
                            gridColumn.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
                            gridColumn.UnboundDataType = typeof(bool);
                        }
                        // With the newer auto filter row, the criteria text is hidden for boolean
                        // columns.
                        if (!_isAutoFilterRowOldStyle)
                        {
                            gridColumn.ShowCriteriaInAutoFilterRow = false;
                        }

                        break;
                    // Codes not listed above, such as 6, become object columns with no editor
                    // settings.
                    default:
                        gridColumn.UnboundType = DevExpress.Data.UnboundColumnType.Object;
                        gridColumn.UnboundDataType = typeof(object);
                        break;
                }
            }
            // These templates and the sort-index listener are applied on every path, converter
            // columns included. SortIndexChanged runs whenever this column's sort index changes.
            gridColumn.HeaderCustomizationAreaTemplate = (DataTemplate)Resources["ColumnTemplate"];
            gridColumn.TotalSummaryContentStyle = (System.Windows.Style)Resources["SelectedSummaryStyle"];
            DependencyPropertyDescriptor.FromProperty(ColumnBase.SortIndexProperty, typeof(MyGridColumn)).AddValueChanged(gridColumn, SortIndexChanged);
            // Saved widths are looked up by trimmed name. For example, a column named " Amount "
            // with colWidths["Amount"] = 120 gets width 120, and the panel records that widths
            // came from the register.
            if (colWidths.ContainsKey(gridColumn.Name.Trim()))
            {
                gridColumn.Width = colWidths[gridColumn.Name.Trim()];
                _columnsWidthRestoredFromRegister = true;
            }
            Grid.Columns.Add(gridColumn);
            // afterColumn takes precedence over beforeColumn. After copies the neighbour's visible
            // index and before takes one less, so a neighbour at 4 gives 4 or 3.
            if (!string.IsNullOrWhiteSpace(afterColumn))
            {
                gridColumn.VisibleIndex = Grid.Columns[afterColumn].VisibleIndex;
            }
            else if (!string.IsNullOrWhiteSpace(beforeColumn))
            {
                gridColumn.VisibleIndex = Grid.Columns[beforeColumn].VisibleIndex - 1;
            }
            // Only integer and decimal columns get sum summaries. Each kind is added only when
            // FindTotalSummary returns false for the field with the matching flag.
            if (type == 2 || type == 3)
            {
                if (!FindTotalSummary(gridColumn.FieldName, true))
                {
                    // The selected-rows total is tagged SelectedSum, is recursive for tree lists,
                    // and sums only selected rows. Its visibility follows hasFooterSum.
                    GridSummaryItem tSumeItem = new GridSummaryItem();
                    TreeListSummarySettings.SetIsRecursive(tSumeItem, true);
                    tSumeItem.FieldName = gridColumn.FieldName;
                    tSumeItem.DisplayFormat = gridColumn.EditSettings.DisplayFormat;
                    tSumeItem.Tag = "SelectedSum";
                    tSumeItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                    tSumeItem.CalculationMode = GridSummaryCalculationMode.SelectedRows;
                    tSumeItem.Visible = hasFooterSum;
                    Grid.TotalSummary.Add(tSumeItem);
                }
                if (!FindTotalSummary(gridColumn.FieldName, false))
                {
                    // The all-rows set is a group summary shown under this column plus a
                    // non-recursive total over all rows. Both reuse the column's display format
                    // and hasFooterSum.
                    GridSummaryItem sItem = new GridSummaryItem { FieldName = gridColumn.FieldName, DisplayFormat = gridColumn.EditSettings.DisplayFormat, SummaryType = DevExpress.Data.SummaryItemType.Sum, CalculationMode = GridSummaryCalculationMode.AllRows, ShowInColumn = gridColumn.Name, Visible = hasFooterSum}; Grid.GroupSummary.Add(sItem);
                    GridSummaryItem sItem2 = new GridSummaryItem { Tag = null}; TreeListSummarySettings.SetIsRecursive(sItem2, false);
                    sItem2.FieldName = gridColumn.FieldName;
                    sItem2.DisplayFormat = gridColumn.EditSettings.DisplayFormat;
                    sItem2.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                    sItem2.CalculationMode = GridSummaryCalculationMode.AllRows;
                    Grid.TotalSummary.Add(sItem2);
                    sItem2.Visible = hasFooterSum;
                }
            }
            return gridColumn;
        }

        /// <summary>
        /// Resets tree-list recursion on every total summary: selected-rows totals become
        /// non-recursive and all others recursive. Totals are then recalculated so the change shows
        /// at once.
        /// </summary>
        private void SetTotalSummariesSettings()
        {
            foreach (GridSummaryItem summaryItem in Grid.TotalSummary)
            {
                if (summaryItem.CalculationMode.GetValueOrDefault() == DevExpress.Xpf.Grid.GridSummaryCalculationMode.SelectedRows)
                {
                    TreeListSummarySettings.SetIsRecursive(summaryItem, false);
                }
                else
                {
                    TreeListSummarySettings.SetIsRecursive(summaryItem, true);
                }
            }
            Grid.UpdateTotalSummary();
        }

        /// <summary>
        /// Rebuilds both layout lists from Settings.LayoutService for the view named IDV.Name.
        /// Existing lists are cleared rather than replaced, so anything holding them sees the new
        /// contents. A blank name leaves both lists empty.
        /// </summary>
        internal void LoadLayouts()
        {
            if (_arrLayouts == null)
            {
                _arrLayouts = new List<GridLayoutItem>();
            }
            else
            {
                _arrLayouts.Clear();
            }

            if (_arrLayoutsGroupBy == null)
            {
                _arrLayoutsGroupBy = new List<GridLayoutItem>();
            }
            else
            {
                _arrLayoutsGroupBy.Clear();
            }
            if (!string.IsNullOrWhiteSpace(IDV.Name))
            { 
                try
                {

                    var rows = Settings.LayoutService.GetList(IDV.Name);
                    if (rows != null)
                    {
                        foreach (var row in rows)
                        {
                            
                            // GroupByReport layouts go to _arrLayoutsGroupBy and every other type
                            // to _arrLayouts. The caption also serves as the Tag.
                            if (row.LayoutType != (short)DataViewTypes.GroupByReport)
                            {
                                _arrLayouts.Add(new GridLayoutItem
                                {
                                    Caption = row.Caption,
                                    Tag = row.Caption,
                                    Type = (DataViewTypes)row.LayoutType,
                                    Layout = row.Body
                                });
                            }
                            else
                            {
                                _arrLayoutsGroupBy.Add(new GridLayoutItem
                                {
                                    Caption = row.Caption,
                                    Tag = row.Caption,
                                    Type = (DataViewTypes)row.LayoutType,
                                    Layout = row.Body
                                });
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The error goes to the handler and is not rethrown. Rows read before the
                    // failure stay in the lists.
                    Settings.ErrorHandler(ex, true);
                }
            }
        }

        public string ReportTitle
        {
            get
            {
                return IDV.ReportTitle();
            }
        }
        public string HelpID
        {
            get { return IDV.HelpId; }
        }
        /// <summary>
        /// Replaces the details panel content with a single paragraph holding the report title, at
        /// the size from Settings.GetFontSize(false).
        /// </summary>
        public void FillDetail()
        {
            DetailsPanelSc.Document.Blocks.Clear();
            var paragraph = new Paragraph {FontSize = Settings.GetFontSize(false)};
            paragraph.Inlines.Add(new Run(ReportTitle));
            DetailsPanelSc.Document.Blocks.Add(paragraph);
        }

        public void BindData()
        {
            ClearSelection();
            Grid.ItemsSource = IDV.Data;
        }
        /// <summary>
        /// These flags and SearchDelay read straight through to IDV on each access, so they always
        /// reflect IDV's current values.
        /// </summary>
        public bool DialogSupported
        {
            get { return IDV.DialogSupported; }
        }
        public bool RefreshSupported
        {
            get { return IDV.RefreshSupported; }
        }
        public bool AllowAdd
        {
            get { return IDV.AllowAdd; }
        }
        public bool AllowEdit
        {
            get { return IDV.AllowEdit; }
        }
        public bool AllowView
        {
            get { return IDV.AllowView; }
        }
        public bool AllowDelete
        {
            get { return IDV.AllowDelete; }
        }
        public bool AllowCreateCopy
        {
            get { return IDV.AllowCreateCopy; }
        }
        public bool AllowPreview
        {
            get { return IDV.AllowPreview; }
        }
        public bool AllowExport
        {
            get { return IDV.AllowExport; }
        }
        public bool AllowDocumentHistory
        {
            get { return IDV.AllowDocumentHistory; }
        }
        public int SearchDelay
        {
            get { return IDV.SearchDelay; }
        }

        /// <summary>
        /// Any exception from GetRow is turned into a null result.
        /// </summary>
        public object Row(int rowHandle)
        {
            try
            {
                return Grid.GetRow(rowHandle);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public object FocusedRow()
        {
            return Grid.GetFocusedRow();
        }

        /// <summary>
        /// Reloads rows for one key. IDV returns the list indexes it changed, and reference columns
        /// and totals are refreshed inside a grid data-update block. Focus and selection are
        /// restored only after EndDataUpdate closes the block. If loading throws, EndDataUpdate
        /// still runs but no focus is restored.
        /// </summary>
        public void Update(object key)
        {
            List<int> _updatedRowsIndexes = null;
            try
            {
                Grid.BeginDataUpdate();
                _updatedRowsIndexes = IDV.LoadUpdatedRows(key, this);
                UpdateByRowIndexes(_updatedRowsIndexes);
            }
            finally
            {
                Grid.EndDataUpdate();
                if (_updatedRowsIndexes != null)
                {
                    UpdateRowsFocusAndSelection(_updatedRowsIndexes);
                }
            }
        }

        /// <summary>
        /// Same flow as the single-key overload, for several keys in one update block.
        /// </summary>
        public void Update(List<object> keys)
        {
            List<int> _updatedRowsIndexes = null;
            try
            {
                Grid.BeginDataUpdate();
                _updatedRowsIndexes = IDV.LoadUpdatedRows(keys, this);
                UpdateByRowIndexes(_updatedRowsIndexes);
            }
            finally
            {
                Grid.EndDataUpdate();
                if (_updatedRowsIndexes != null)
                {
                    UpdateRowsFocusAndSelection(_updatedRowsIndexes);
                }
            }
        }

        /// <summary>
        /// Negative indexes are skipped. If reading any row throws, the method returns at once, so
        /// the totals panel, total summary and data refresh are not updated in that call.
        /// </summary>
        private void UpdateByRowIndexes(List<int> rowIndexes)
        {
            foreach (var i in rowIndexes)
            {
                if (i >= 0)
                {
                    try
                    {
                        int rowHandle = Grid.GetRowHandleByListIndex(i);
                        IDV.LoadReferenceColumns(Grid.GetRow(rowHandle));
                    }
                    catch(Exception)
                    {
                        return; 
                    }
                }
            }
            ShowTotalsPanel();
            Grid.UpdateTotalSummary();
            Grid.RefreshData();
        }

        /// <summary>
        /// Focuses the last non-negative index and reselects indexes found in selectedRows.
        /// Example: [3, -1, 7] becomes [3, 7], row 7 gets focus, and if selectedRows holds only 3,
        /// row 3 is selected again.
        /// </summary>
        private void UpdateRowsFocusAndSelection(List<int> rowIndexes)
        {
            rowIndexes = rowIndexes.Where(p => p >= 0).ToList();
            int c = rowIndexes.Count;
            if (c > 0)
            {
                int rowHandle = Grid.GetRowHandleByListIndex(rowIndexes[c - 1]);
                Grid.View.FocusedRowHandle = rowHandle;
            }
            if (selectedRows.Count > 0)
            {
                // Selection changes are batched between BeginSelection and EndSelection, and rows
                // already selected are left alone.
                Grid.BeginSelection();
                foreach (var i in rowIndexes)
                {
                    if (selectedRows.Contains(i))
                    {
                        var visibleRowHandle = Grid.GetRowHandleByListIndex(i);
                        if (!Grid.View.IsRowSelected(visibleRowHandle))
                        {
                            Grid.SelectItem(visibleRowHandle);
                        }
                    }
                }
                Grid.EndSelection();
            }
        }

        public List<object> MatchedRows(object key)
        {
            return IDV.MatchedRows(key);
        }

        /// <summary>
        /// Closes any open grid context menu before IDV.Add. Unlike Edit and View, adding needs no
        /// focused row.
        /// </summary>
        public void Add()
        {
            if (_shownGridMenu != null)
            {
                _shownGridMenu.ClosePopup();
            }
            IDV.Add();
        }

        public void Edit()
        {
            if (FocusedRow() == null)
                return;
            if (_shownGridMenu != null)
            {
                _shownGridMenu.ClosePopup();
            }
            IDV.Edit();
        }

        public void View()
        {
            if (FocusedRow() == null)
                return;
            if (_shownGridMenu != null)
            {
                _shownGridMenu.ClosePopup();
            }
            IDV.View();
        }

        /// <summary>
        /// Previews the selected rows, or the focused row if none are selected. On the
        /// ResidentialService system type, a call without a mode always asks for the dialog.
        /// Without the dialog, IDV previews directly with no template chosen and page breaks on.
        /// </summary>
        public void PrintPreview(PrintMode? mode = null, bool showDialog = false)
        {
            if (FocusedRow() == null)
                return;
            if (Settings.SystemType == SME.Common.SystemTypes.ResidentialService && mode == null)
            {
                showDialog = true;
            }

            int cnt = GetSelectedCount();
            bool insertPageBreaks = true;
            TemplatesCacheRow template = null;
            List<int> rowHandles = GetSelectedOrFocusedRowsHandle();
            var templates = IDV.PrintTemplates();
            // The dialog opens only when requested and IDV has templates, with more than one
            // template or more than one selected row. For example, two selected rows and one
            // template open it, while one row and one template do not.
            if (showDialog && templates != null && ((templates.Count > 1) || (cnt > 1)))
            {
                var printPreviewDialog = new PrintPreviewDialog(templates, IDV.DefaultPrintTemplate(), cnt > 0);
                // Cancelling the dialog ends the call with nothing previewed.
                if (printPreviewDialog.ShowDialog() != true)
                {
                    return;
                }
                Mouse.OverrideCursor = Cursors.Wait;

                insertPageBreaks = printPreviewDialog.InsertPageBreaks;
                template = printPreviewDialog.PrintTemplate;
                // The print mode comes from the chosen template's file format and replaces any
                // mode passed in.
                mode = Services.TemplateSubstitutionService.ConvertFileFormatToPrintMode(template.FileFormat);
                // If selected rows are not chosen, the preview is limited to the focused row
                // alone.
                if (!printPreviewDialog.PrintSelectedRows)
                {
                    rowHandles = [Grid.View.FocusedRowHandle];
                }
                IDV.PreviewSelected(rowHandles, mode, template, insertPageBreaks);

                Mouse.OverrideCursor = null;
                return;
            }
            Mouse.OverrideCursor = Cursors.Wait;
            IDV.PreviewSelected(rowHandles, mode, template, insertPageBreaks);
            Mouse.OverrideCursor = null;
        }

        #region Session Management
        /// <summary>
        /// Setting the panel as loaded also shows the totals panel. Setting it to false only stores
        /// the flag.
        /// </summary>
        public bool PanelIsLoaded
        {
            get
            {
                return _panelIsLoaded;
            }
            set
            {
                _panelIsLoaded = value;
                if (value)
                {
                    ShowTotalsPanel();
                }
            }
        }

        #endregion
    }
}
