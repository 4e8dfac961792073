/*
 * Manages the panel's saved grid layouts and several grid and ribbon helpers. A layout is picked
 * from a list grid inside a dialog: LoadGridLayout finds it in _arrLayouts, decodes its Base64
 * body into the grid, switches Grid.View to the stored view type, turns custom summaries into sums
 * over selected rows, and reapplies bar states, summary settings and unbound expressions.
 * EditLayoutClick fills a dialog grid with FillGrid and checks it with LayoutWindowEditValidation.
 * After confirmation it deletes or renames records through Settings.LayoutService and reloads
 * _arrLayouts. The remaining members toggle header and width modes, build the expand-to-level
 * submenu, host and print charts, and keep selectedRows in step with grid selection.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Helpers;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Layout;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.MetaData;
using DevExpress.Data;
using DevExpress.Mvvm.Native;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Core.Native;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Printing;
using DevExpress.Xpf.Ribbon;
using DevExpress.XtraReports.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using ImageSource = System.Windows.Media.ImageSource;
using Size = System.Windows.Size;
using DefaultBoolean = DevExpress.Utils.DefaultBoolean;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Core.UI.DataViews
{
    public partial class DataViewPanel : DataViewRibbonSupportedPanel, INotifyPropertyChanged, IDataViewForExtensions
    {
        /// <summary>
        /// Handles a mouse event on the layout list grid. The focused row's Tag is looked up by
        /// FindLayoutByKey, which matches it against each stored layout's Caption; when there is no
        /// focused row or no match, nothing changes.
        /// </summary>
        private void LoadGridLayout(object sender, MouseButtonEventArgs e)
        {
            var _layoutGridControl = (DocumentGridControl) sender;

            var dr = _layoutGridControl.Grid.CurrentItem;
            if (dr == null)
                return;
            var rw = (GridLayoutItem) dr;
            int indx = FindLayoutByKey(rw.Tag);
            if (indx > -1)
            {
                string body = _arrLayouts[indx].Layout;
                // The list's hosting dialog is closed before the layout is applied. If the list is
                // not inside a DialogWindow, the layout is still restored.
                var dialog = Window.GetWindow((DependencyObject)sender) as DialogWindow;
                if (dialog != null)
                    dialog.Close();
                // The stored body is a Base64-encoded layout stream. A body that is not valid
                // Base64 makes Convert.FromBase64String throw, and this method does not catch it.
                Grid.RestoreLayoutFromStream(new MemoryStream(System.Convert.FromBase64String(body)));
                _currentLayout = _arrLayouts[indx].Caption;
                var type = _arrLayouts[indx].Type;
                // Puts back the view the layout was saved with. A type outside these three cases
                // leaves the current view in place.
                switch (type)
                {
                    case DataViewTypes.TableView:
                        if(Grid.View != GridView)
                            Grid.View = GridView;
                        break;
                    case DataViewTypes.TreeView:
                        if (Grid.View != TreeView)
                            Grid.View = TreeView;
                        break;
                    case DataViewTypes.CardView:
                        if (Grid.View != CardView)
                            Grid.View = CardView;
                        break;
                }

                // The column named by _selectedColumnName is hidden again if the restored layout
                // made it visible.
                if (Grid.Columns[_selectedColumnName].Visible)
                    Grid.Columns[_selectedColumnName].Visible = false;

                // Custom total summaries from the stored layout become plain sums counted over
                // selected rows only. The next loop does the same for group summaries.
                foreach (var totalSummary in Grid.TotalSummary)
                {
                    if (totalSummary.SummaryType==SummaryItemType.Custom)
                    {
                        totalSummary.SummaryType = SummaryItemType.Sum;
                        totalSummary.CalculationMode = GridSummaryCalculationMode.SelectedRows;
                    }
                }
                foreach (var summaryItem in Grid.GroupSummary)
                {
                    if (summaryItem.SummaryType== SummaryItemType.Custom)
                    {
                        summaryItem.SummaryType = SummaryItemType.Sum;
                        summaryItem.CalculationMode = GridSummaryCalculationMode.SelectedRows;
                    }
                }

                // These run after the restore, so bar states, summary settings and the expressions
                // kept in _unboundExpressions reflect the newly loaded layout.
                SetBarStates();
                SetTotalSummariesSettings();
                RestoreUnboundExpression();
            }
        }

        /// <summary>
        /// Does nothing when the stored default layout is empty or whitespace. Otherwise selection
        /// is cleared before the restore, and the caption becomes "Default".
        /// </summary>
        private void RestoreDefaultLayoutClick()
        {
            if (!string.IsNullOrEmpty(_defaultLayout.Trim()))
            {
                ClearSelection();
                Grid.RestoreLayoutFromStream(new MemoryStream(System.Convert.FromBase64String(_defaultLayout)));
                _currentLayout = "Default";
                // Summary settings and unbound expressions are reapplied only when a default view
                // is known, and the view is switched after they are set.
                if (_defaultView != null)
                {
                    SetTotalSummariesSettings();
                    RestoreUnboundExpression();
                    Grid.View = _defaultView;
                }
            }
        }

        /// <summary>
        /// Columns are matched by Name, not FieldName. A column with no entry in
        /// _unboundExpressions keeps whatever expression it has.
        /// </summary>
        private void RestoreUnboundExpression()
        {
            foreach (GridColumn gridColumn in Grid.Columns)
            {
                if (_unboundExpressions.TryGetValue(gridColumn.Name,out var value))
                {
                    gridColumn.UnboundExpression = value;
                }
            }
        }

        /// <summary>
        /// Opens a dialog where layouts can only be renamed or deleted. Adding, duplicating and
        /// dropping are disabled, and the hidden Tag column carries each row's key back to
        /// _arrLayouts.
        /// </summary>
        private void EditLayoutClick()
        {
            DialogWindow dialog = new DialogWindow() {Title = CommonResources.LayoutTitle};
            DocumentGridControl grid = dialog.AddGridControl("Layouts");
            FillGrid(grid);
            grid.ButtonAdd.IsVisible = false;
            grid.ButtonDuplicate.IsVisible = false;
            grid.AllowDelete = true;
            grid.AllowAdd = false;
            grid.AllowDrop = false;
            grid.AllowDuplicate = false;
            grid.AllowEdit = true;
            // Validation runs when the dialog is confirmed, so empty or repeated captions can
            // block closing.
            dialog.WindowValidation += (d, a) => LayoutWindowEditValidation((DialogWindow)d, a);
            if (dialog.ShowDialog().Value)
            {
                // Collects the rows still left in the dialog as Tag to Caption pairs. A repeated
                // Tag would make Add throw.
                Dictionary<string, string> layoutDictionary = new Dictionary<string, string>();
                for (int i = 0; i <= grid.Grid.VisibleRowCount - 1; i++)
                {
                    int handle = grid.Grid.GetRowHandleByVisibleIndex(i);
                    string caption = grid.Grid.GetCellValue(handle, grid.Grid.Columns["Caption"]).ToString().Trim();
                    string tag =grid.Grid.GetCellValue(handle, grid.Grid.Columns["Tag"]).ToString().Trim();
                    layoutDictionary.Add(tag, caption);
                }

                try
                {
                    // проверяем на удаление
                    foreach (var itm in _arrLayouts)
                    {
                        // A stored layout whose Tag no longer appears among the dialog rows was
                        // deleted there, so its record is removed from the service.
                        if (!layoutDictionary.ContainsKey(itm.Tag))
                        {
                            Settings.LayoutService.Delete(new LayoutRow() { Name = IDV.Name, Caption =itm.Tag});
                        }
                    }

                    // проверяем на переименивание
                  var layouts=  Settings.LayoutService.GetList(IDV.Name);

                  foreach (var itm in _arrLayouts)
                  {
                      if (layoutDictionary.TryGetValue(itm.Tag, out string caption))
                      {
                          if (caption !=itm.Caption)
                          {
                              // A rename is done as delete then store. The body and view type are
                              // kept, and storing happens only if the delete reported success.
                              if (layouts.Any(p => p.Caption == itm.Tag))
                              {
                                  if (Settings.LayoutService.Delete(new LayoutRow() { Name = IDV.Name, Caption = itm.Tag}))
                                  {
                                      var newCaption = layoutDictionary[itm.Caption];

                                      var layoutBody = itm.Layout;

                                      StoreLayoutValues(newCaption, layoutBody, itm.Type);
                                  }
                              }
                          }
                      }
                  }
                }
                catch (Exception ex)
                {
                    Settings.ErrorHandler(ex);
                }

                // Reloading from storage makes _arrLayouts match whatever deletes and renames
                // succeeded.
                LoadLayouts(); //если прошло изменения, то загружаем layouts
            }

            // Runs whether or not the dialog was confirmed.
            SetBarStates();//обновляем состояние кнопок
        }

        /// <summary>
        /// Checks every visible row without stopping at the first error, so several messages can
        /// appear in one pass. For captions "A", "B", "A", the third row fails as a duplicate. The
        /// comparison is case-sensitive, so "A" and "a" both pass.
        /// </summary>
        private static void LayoutWindowEditValidation(DialogWindow dialog, DialogWindowValidationArgs args)
        {
            DocumentGridControl grid = (DocumentGridControl)dialog["Layouts"];
            Dictionary<string, string> layoutTitlesDictionary = new Dictionary<string, string>();
            for (int i = 0; i <= grid.Grid.VisibleRowCount - 1; i++)
            {
                int handle = grid.Grid.GetRowHandleByVisibleIndex(i);
                string caption = grid.Grid.GetCellValue(handle, grid.Grid.Columns["Caption"]).ToString().Trim();
                string tag = grid.Grid.GetCellValue(handle, grid.Grid.Columns["Tag"]).ToString().Trim();
                if (string.IsNullOrWhiteSpace(caption))
                {
                    MessageBox.Show(string.Format(CommonResources.FieldIsEmpty, CommonResources.Name));
                    args.isValid = false;
                }
                else if (layoutTitlesDictionary.ContainsValue(caption))
                {
                    MessageBox.Show(string.Format(CommonResources.LayoutDuplicate, caption));
                    args.isValid = false;
                }

                // Rows are added even when invalid, so later rows are still compared with them. A
                // repeated Tag would make Add throw.
                layoutTitlesDictionary.Add( tag, caption);
            }
        }

        /// <summary>
        /// The dialog edits new GridLayoutItem objects with trimmed Caption and Tag. Edits never
        /// touch _arrLayouts directly; EditLayoutClick reads them back from the cells.
        /// </summary>
        private void FillGrid(DocumentGridControl gridControl)
        {
            List<GridLayoutItem> lstLayouts = new List<GridLayoutItem>();  // создаем свой список слоев

            foreach (var gridLayoutItem in _arrLayouts)
            {
                lstLayouts.Add(new GridLayoutItem() {Caption = gridLayoutItem.Caption.Trim(),Tag = gridLayoutItem.Tag.Trim() });
            }

            gridControl.ButtonAdd.IsVisible = false;
            gridControl.ButtonDuplicate.IsVisible = false;
            gridControl.AllowDelete = true;
            gridControl.AllowAdd = false;
            gridControl.AllowDrop = false;
            gridControl.AllowDuplicate = false;
            gridControl.AllowEdit = true;
            gridControl.ItemsSource = lstLayouts;
            var clmName = gridControl.AddStringColumn("Caption", CommonResources.Name, 50, true);
            clmName.AllowMoving = DefaultBoolean.False;
            clmName.FieldName = "Caption";
            clmName.AllowEditing = DefaultBoolean.True;
            clmName.ShowInColumnChooser = false;

            // The Tag column is hidden and read-only, so it keeps the key each row started with
            // even after its caption is renamed.
            var clmLayoutTag = gridControl.AddStringColumn("Tag", CommonResources.Name,50, true);
            clmLayoutTag.AllowMoving = DefaultBoolean.False;
            clmLayoutTag.FieldName = "Tag";
            clmLayoutTag.AllowEditing = DefaultBoolean.False;
            clmLayoutTag.Visible = false;
        }

        /// <summary>
        /// Returns the service's own result. Any exception is reported through
        /// Settings.ErrorHandler and turned into false. The view type is stored as its byte value.
        /// </summary>
        private bool StoreLayoutValues(string caption, string body, DataViewTypes dataViewTypes)
        {
            try
            {
                var result = Settings.LayoutService.Store(new LayoutRow()
                {
                    Name = IDV.Name,
                    Caption = caption,
                    Body = body,
                    LayoutType = (byte) dataViewTypes,
                });
                return result;
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
                return false;
            }
        }
        /// <summary>
        /// Linear search returning the first index whose Caption equals key exactly, or -1 when
        /// none does or the list is empty.
        /// </summary>
        private int FindLayoutByKey(string key)
        {
            for (int i = 0; i <= _arrLayouts.Count - 1; i++)
            {
                if (_arrLayouts[i].Caption == key)
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Meant as a dialog event handler. It focuses the row for list index 0, the first item in
        /// the source, which after sorting need not be the top visible row. It then moves keyboard
        /// focus into the view. An empty grid is left alone.
        /// </summary>
        private void FocusGrid(object sender,EventArgs e)
        {
            DocumentGridControl grid = (DocumentGridControl)((DialogWindow)sender)["Layouts"];
            if (grid.Grid.VisibleRowCount>0)
            {
                int handle = grid.Grid.GetRowHandleByListIndex(0);
                 grid.View.FocusedRowHandle= handle;
                 Keyboard.Focus(grid.Grid.View);
            }
        }

        /// <summary>
        /// Walks up the visual tree from a header editor's templated parent to the enclosing
        /// GridColumnHeader and returns its column. It returns null when no header is found. The
        /// sender must be a TextBox, or the cast throws.
        /// </summary>
        private static GridColumn FindColumn(DependencyObject sender)
        {
            var obj = ((TextBox) sender).TemplatedParent;
            while (obj != null)
            {
                if (obj is GridColumnHeader header)
                {
                    return (GridColumn)header.DataContext;
                }

                obj = VisualTreeHelper.GetParent(obj);
            }

            return null;
        }

        private void ShowHeaderIn2Lines(object sender,ItemClickEventArgs e)
        {
            ColumnHeadersShowIn2Lines = !ColumnHeadersShowIn2Lines;
        }

        public double TotalsPanelRightWidth { get; set; }
        public double  TotalsPanelHeight { get; set; }
        /// <summary>
        /// The getter judges only the first column's template and is false when there are no
        /// columns. The setter applies the two-line template from Resources to every column, or
        /// clears it from every column.
        /// </summary>
        public bool ColumnHeadersShowIn2Lines
        {
            get => Grid.Columns.Count > 0 && Grid.Columns[0].HeaderTemplate != null;
            set
            {
                foreach (var gridColumn in Grid.Columns)
                {
                    if (value)
                        gridColumn.HeaderTemplate = (DataTemplate)Resources["Column2RowHeaderTemplate"];
                    else
                        gridColumn.HeaderTemplate = null;
                }
            }
        }

        /// <summary>
        /// Prefers GridView whenever that field is set, whichever view Grid is showing. TreeView is
        /// toggled only when GridView is null.
        /// </summary>
        private void AutoWidthColumns(object sender, ItemClickEventArgs e)
        {
            if (GridView != null)
            {
                GridView.AutoWidth = !GridView.AutoWidth;
            }
            else if (TreeView != null)
            {
                TreeView.AutoWidth = !TreeView.AutoWidth;
            }
        }

        /// <summary>
        /// The getter reports auto width only for the view Grid is actually showing. The setter
        /// uses the same GridView-first preference as AutoWidthColumns.
        /// </summary>
        public bool IsAutoWidthMode
        {
            get
            {
                if (Grid.View == GridView && GridView.AutoWidth)
                    return true;
                if (Grid.View == TreeView && TreeView.AutoWidth)
                    return true;

                return false;
            }
            set
            {
                if (GridView != null)
                {
                    GridView.AutoWidth = value;
                }
                else if (TreeView != null)
                {
                    TreeView.AutoWidth = value;
                }
            }
        }

        [DefaultValue(false)] //this is required to save this value
        public bool IsShowAtRightTotalPanel
        {
            get => showTotalsAtRight;
            set => showTotalsAtRight = value;
        }
        

        /// <summary>
        /// Auto width is switched off first so the fitted widths are not stretched to fill the view
        /// again.
        /// </summary>
        private void ColumnsAutofit(object sender, ItemClickEventArgs e)
        {
            if (GridView != null)
            {
                if (GridView.AutoWidth)
                    GridView.AutoWidth = false;

                GridView.BestFitColumns();
            }
            else if (TreeView != null)
            {
                if (TreeView.AutoWidth)
                    TreeView.AutoWidth = false;

                TreeView.BestFitColumns();
            }
        }

        /// <summary>
        /// The level comes from the Tag set in AdjustLevelInBarItem. While _selectByKeyboard is
        /// true, Grid_SelectionChanged does not track the selection changes that expanding raises,
        /// and totals are refreshed afterwards.
        /// </summary>
        private void ExpandLevel_ItemClick(object sender, ItemClickEventArgs e)
        {
            int level = (int)((BarButtonItem)sender).Tag;
            _selectByKeyboard = true;
            ExpandGroupLevel(level);
            _selectByKeyboard = false;
            Grid.UpdateTotalSummary();
        }

        /// <summary>
        /// Rebuilds the submenu with one button per grouping level; a level of 3 gives buttons for
        /// levels 1, 2 and 3. The submenu is cleared first, so it stays empty for a view that is
        /// not an IPanelView or has no grouping.
        /// </summary>
        private void AdjustLevelInBarItem()
        {
            BarSubItem item = _cmdExpandGroupLevel;
            item.Items.Clear();
            IPanelView view = Grid.View as IPanelView;
            if (view == null)
                return;
            int level = view.GroupingLevel;
            if (level <= 0)
                return;
            for (int i = 1; i <= level; i++)
            {
                BarButtonItem button = new BarButtonItem
                { Tag = i, Content = string.Format(CommonResources.ExpandToLevel, i.ToString()) };
                item.Items.Add(button);
                button.ItemClick += ExpandLevel_ItemClick;
            }
        }

        /// <summary>
        /// Property-change handler: the submenu is rebuilt only while the command is enabled.
        /// </summary>
        private void AdjustLevelInBarItem(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (_cmdExpandGroupLevel.IsEnabled)
                AdjustLevelInBarItem();
        }

        /// <summary>
        /// Adds a fixed rule that makes every row whose Leaf field is false bold across the whole
        /// row.
        /// </summary>
        private void AddTreeViewConditionalFormatting()
        {
            IDV.ConditionalFormattingList.Add(new AsCondititionFormat
            {
                FieldName = "Leaf",
                Expression = "[Leaf] = false",
                FormatName = "Custom",
                CustomFormat = new UserDefinedFormat()
                {
                    FontIsBold = true
                },
                IsFixed = true,
                ApplyToRow = true
            });
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Write-only. Each chart becomes a locked DocumentPanel in list order, which lets
        /// GetActiveChartIndex's panel index address _chartsList. A null or empty list clears the
        /// group and collapses it.
        /// </summary>
        public List<AsChart> ChartsList
        {
            set
            {
                _chartsList = value;
                if (_chartsList != null && (_chartsList.Count > 0))
                {
                    ChartGroup.Items.Clear();
                    foreach (var item in _chartsList)
                    {
                        var docPanel= new DocumentPanel
                        {
                            Caption = item.ChartTitle,
                            Content = item,
                            AllowHide = false,
                            AllowClose = false,
                            AllowFloat = false,
                            AllowMove = false,
                            AllowContextMenu = false,
                            FloatOnDoubleClick = false,
                            ShowCaptionImage = false
                        };
                        ChartGroup.Items.Add(docPanel);
                    }
                    ChartGroup.Visibility = Visibility.Visible;
                }
                else
                {
                    ChartGroup.Items.Clear();
                    ChartGroup.Visibility = Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Builds a one-detail print document for the active chart. Page margins from PrintInfo are
        /// multiplied by 100, so 0.5 becomes 50. Only the exact string "Landscape" selects
        /// landscape.
        /// </summary>
        private void PreviewChart()
        {
            SimpleLink SL = new SimpleLink();
            SL.DetailCount = 1;
            SL.DetailTemplate = (DataTemplate)Settings.GenericResources["ChartPreviewData"];
            SL.CreateDetail += SL_CreateDetail;
            var printInfo = new PrintInfo(IdvName());
            SL.PrintingSystem.PageSettings.PaperKind = DevExpress.Drawing.Printing.DXPaperKind.A4;
            SL.PrintingSystem.PageSettings.Margins.Left = printInfo.MarginLeft * 100f;
            SL.PrintingSystem.PageSettings.Margins.Right = printInfo.MarginRight * 100f;
            SL.PrintingSystem.PageSettings.Margins.Top = printInfo.MarginTop * 100f;
            SL.PrintingSystem.PageSettings.Margins.Bottom = printInfo.MarginBottom * 100f;
            if (printInfo.PaperOrientation == "Landscape")
                SL.Landscape = true;
            else
                SL.Landscape = false;
            SL.CreateDocument(true);
            SL.ShowPrintPreviewDialog(Settings.HostingEnvironment, Caption.ToString());
        }

        /// <summary>
        /// Paints the active chart through a VisualBrush, 50 units narrower than the usable page
        /// and at the chart's rendered height. It renders that into a 96 DPI bitmap the size of the
        /// usable page in pixels, which becomes the detail data. With no active chart, e.Data is
        /// left unset.
        /// </summary>
        private void SL_CreateDetail(object sender, CreateAreaEventArgs e)
        {
            int activeChartIndex = GetActiveChartIndex();
            if (activeChartIndex != -1)
            {
                VisualBrush VB = new VisualBrush(_chartsList[activeChartIndex]);
                DrawingVisual DV = new DrawingVisual();
                DrawingContext DC = DV.RenderOpen();
                SimpleLink dl = (SimpleLink)sender;
                DC.DrawRectangle(VB, null, new Rect(0,0,dl.PrintingSystem.PageSettings.UsablePageSize.Width-50,_chartsList[activeChartIndex].ActualHeight));
                DC.Close();
                RenderTargetBitmap RTB = new RenderTargetBitmap((int)dl.PrintingSystem.PageSettings.UsablePageSizeInPixels.Width, (int)dl.PrintingSystem.PageSettings.UsablePageSizeInPixels.Height, 96.0, 96.0, PixelFormats.Pbgra32);
                RTB.Render(DV);
                e.Data =RTB;
            }
        }

        /// <summary>
        /// Returns -1 when the chart group is not visible or none of its panels is active.
        /// </summary>
        private int GetActiveChartIndex()
        {
            if (ChartGroup.IsVisible == true)
            {
                for (int i = 0; i <= ChartGroup.Items.Count - 1; i++)
                {
                    if (ChartGroup.Items[i].IsActive)
                    {
                        return i;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Keeps selectedRows as list indices, which stay the same when sorting or filtering
        /// changes row handles. Cell selection mode is passed through without tracking.
        /// </summary>
        private void Grid_SelectionChanged(object sender, GridSelectionChangedEventArgs e)
        {
            if (Grid.SelectionMode == MultiSelectMode.Cell)
            {
                e.Handled = false;
                return;
            }
            // In tree view, or on a refresh while the focused row is not a group row, only the
            // status bar is updated.
            if (Grid.View == TreeView || e.Action == CollectionChangeAction.Refresh && !Grid.IsGroupRowHandle(Grid.View.FocusedRowHandle))
            {
                ShowOnStatusBar();
                return;
            }
            // Selection changes made while the search box has keyboard focus, or while the focused
            // handle equals this fixed value, are not tracked. Neither are changes raised while
            // _selectByKeyboard is set.
            bool isSearchControlFocusedRow = Grid.View.SearchControl != null && Grid.View.SearchControl.GetIsKeyboardFocusWithin() || Grid.View.FocusedRowHandle == -2147483645;
            if (!_selectByKeyboard && !isSearchControlFocusedRow)
            {
                int a = e.ControllerRow;
                // Negative handles and refresh actions are skipped.
                if (a >= 0 && e.Action != CollectionChangeAction.Refresh)
                {
                    var index = Grid.GetListIndexByRowHandle(a);
                    if (e.Action == CollectionChangeAction.Add)
                    {
                        selectedRows.Add(index);
                    }
                    else if (e.Action == CollectionChangeAction.Remove)
                    {
                        selectedRows.Remove(index);

                        // With a filter active and rows visible, the changed row and the last
                        // visible row are redrawn.
                        if (Grid.FilterString != "" && Grid.VisibleRowCount > 0)
                        {
                            Grid.RefreshRow(a);
                            a = Grid.GetRowHandleByVisibleIndex(Grid.VisibleRowCount - 1);
                            Grid.RefreshRow(a);
                        }
                    }
                    else
                    {
                        // For other actions, membership follows whether the grid currently lists
                        // the handle among its selected rows.
                        if (Grid.GetSelectedRowHandles().Contains(a))
                        {
                            selectedRows.Add(index);
                        }
                        else
                        { 
                            selectedRows.Remove(index);
                        }
                    }
                }
            }
            // Reached on every path except the early returns above, so the selection status is
            // refreshed even when nothing was tracked.
            UpdateSelectedStatus();
        }
    }
}
