/*
 * Builds the card print layout, prints the grid, and handles grid view actions (grouping, sorting,
 * column choosing, context menus) for the data view panel. CardDataTemplate assembles a
 * DataTemplate in code from the currently visible columns. Each card pairs a header caption with a
 * read-only editor bound to the row's field. The grouping helpers act only through the IPanelView
 * interface of the current view. ShowColumnChooser edits column visibility through a checklist
 * dialog and tries to keep newly shown columns in their declared order. ShowTotalGridMenu rewires
 * and extends DevExpress context menus for each menu type and stores the right-clicked cell in
 * panel fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Grid;
using System.IO;
using System.Windows.Data;
using QuataVik.SME.Core.UI.Converters;
using System.ComponentModel;
using DevExpress.Xpf.Charts;
using System.Data;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Printing;
using QuataVik.SME.Core.UI.MetaData;
using HorizontalAlignment = System.Windows.HorizontalAlignment;
using System.Windows.Media.Imaging;
using QuataVik.SME.Common.Models.Data;
using DevExpress.Data;
using Point = System.Windows.Point;
using ImageService = QuataVik.SME.Core.UI.ImageService;
using DevExpress.Utils;
using System.Data.Common;

namespace QuataVik.SME.Core.UI.DataViews
{
    /// <summary>
    /// Represents a panel for displaying data views.
    /// </summary>
    public partial class DataViewPanel : DataViewRibbonSupportedPanel, INotifyPropertyChanged, IDataViewForExtensions
    {
        /// <summary>
        /// Because the template is built in code with FrameworkElementFactory, each call reflects
        /// the current visible columns, column widths and font settings rather than a fixed layout.
        /// </summary>
        DataTemplate CardDataTemplate()
        {
            var cd = new DataTemplate();
            // maxw ends up as the widest visible column's ActualWidth; the loop starts at index 1,
            // so column 0 never counts.
            double maxw = 0;
            for (int i = 1; i <= Grid.Columns.Count - 1; i++)
                if (Grid.Columns[i].Visible && maxw < Grid.Columns[i].ActualWidth)
                    maxw = Grid.Columns[i].ActualWidth;

            // The template's DataType is IDV.RowType, so it applies to that row type.
            cd.DataType = IDV.RowType;
            var myFactory = new FrameworkElementFactory(typeof(StackPanel));
            myFactory.Name = "myFactory";
            myFactory.SetValue(StackPanel.OrientationProperty, Orientation.Vertical);
            // The ExportSettings attached values make the stack panel export as a panel with a
            // 1-pixel gray border when printed.
            myFactory.SetValue(ExportSettings.TargetTypeProperty, TargetType.Panel);
            myFactory.SetValue(ExportSettings.BorderThicknessProperty, new Thickness(1));
            myFactory.SetValue(ExportSettings.BorderColorProperty, Colors.Gray);
            myFactory.SetValue(FrameworkElement.MarginProperty, new Thickness(0, 5, 5, 5));
            var myGridFactory = new FrameworkElementFactory(typeof(System.Windows.Controls.Grid));
            myGridFactory.SetValue(FrameworkElement.MarginProperty, new Thickness(0, 5, 0, 2));
            // The inner grid gets two columns: a fixed 180-pixel caption column and an auto-sized
            // value column.
            var newCol = new FrameworkElementFactory(typeof(System.Windows.Controls.ColumnDefinition));
            newCol.SetValue(System.Windows.Controls.ColumnDefinition.WidthProperty, new GridLength(180));
            myGridFactory.AppendChild(newCol);
            newCol = new FrameworkElementFactory(typeof(System.Windows.Controls.ColumnDefinition));
            newCol.SetValue(System.Windows.Controls.ColumnDefinition.WidthProperty, new GridLength(1, GridUnitType.Auto));
            myGridFactory.AppendChild(newCol);
            myFactory.AppendChild(myGridFactory);

            //Стоблцы с заголовками
            if (maxw > 200)
                maxw -= 200;
            // Worked widths: a widest column of 350 gives 150; 250 gives 50, which is raised to
            // 120; 90 is also raised to 120. So value editors are never narrower than 120.
            if (maxw < 120)
                maxw = 120;
            FontFamily fnam = Settings.FontFamily;
            var cv = new BooleanToString();
            // The column count comes from GridView, falling back to TreeView only when GridView
            // has no visible columns; gv below is chosen by the same test, so both always describe
            // the same view.
            int colcnt = Convert.ToInt32(GridView.VisibleColumns.Count == 0 ? this.TreeView.VisibleColumns.Count : GridView.VisibleColumns.Count);
            IPanelView gv;
            if (GridView.VisibleColumns.Count > 0)
                gv = GridView;
            else
                gv = TreeView;
            // Captions use the configured font size minus one point.
            double fsz = (Settings.GetFontSize()) - 1;

            // The loop starts at 1, so visible column 0 never gets a row, and it skips the column
            // named _selectedColumnName. Each remaining column adds one auto-height row holding a
            // caption cell and a value cell. The row index is i - 1, so visible column 1 lands in
            // row 0.
            for (int i = 1; i <= colcnt - 1; i++)
                if (gv.GetVisibleColumns().ElementAtOrDefault(i).Name != _selectedColumnName)
                {
                    newCol = new FrameworkElementFactory(typeof(RowDefinition));
                    newCol.SetValue(System.Windows.Controls.RowDefinition.HeightProperty, new GridLength(1, GridUnitType.Auto));
                    myGridFactory.AppendChild(newCol);
                    var textFactory = new FrameworkElementFactory(typeof(TextEdit));
                    textFactory.SetValue(FrameworkElement.MarginProperty, new Thickness(0, 1, 1, 2));
                    textFactory.SetValue(Control.FontFamilyProperty, fnam);
                    textFactory.SetValue(Control.FontSizeProperty, fsz);
                    textFactory.SetValue(FrameworkElement.WidthProperty, 150.0);
                    textFactory.SetValue(Control.VerticalContentAlignmentProperty, VerticalAlignment.Top);
                    textFactory.SetValue(FrameworkElement.HorizontalAlignmentProperty, HorizontalAlignment.Stretch);
                    // Both cells are in printing mode, so they render as printable text rather
                    // than interactive editors.
                    textFactory.SetValue(BaseEdit.IsPrintingModeProperty, true);
                    textFactory.SetValue(BaseEdit.EditValueProperty, gv.GetVisibleColumns().ElementAtOrDefault(i).HeaderCaption);
                    textFactory.SetValue(System.Windows.Controls.Grid.ColumnProperty, 0);
                    textFactory.SetValue(System.Windows.Controls.Grid.RowProperty, i - 1);
                    textFactory.SetValue(TextEditBase.PrintTextWrappingProperty, TextWrapping.Wrap);

                    myGridFactory.AppendChild(textFactory);
                    var col = gv.GetVisibleColumns().ElementAtOrDefault(i) as MyGridColumn;
                    // The binding path is "Row." plus the field name and the mode is OneWay, so
                    // value cells display data but never write it back.
                    var bind = new Binding("Row." + gv.GetVisibleColumns().ElementAtOrDefault(i).FieldName);
                    bind.Mode = BindingMode.OneWay;
                    textFactory = new FrameworkElementFactory(typeof(TextEdit));
                    textFactory.SetValue(BaseEdit.IsReadOnlyProperty, true);
                    textFactory.SetValue(BaseEdit.IsPrintingModeProperty, true);
                    textFactory.SetValue(Control.FontFamilyProperty, fnam);
                    textFactory.SetValue(FrameworkElement.WidthProperty, maxw);
                    textFactory.SetValue(FrameworkElement.HorizontalAlignmentProperty, HorizontalAlignment.Stretch);
                    textFactory.SetValue(Control.VerticalContentAlignmentProperty, VerticalAlignment.Top);
                    textFactory.SetValue(FrameworkElement.MarginProperty, new Thickness(0, 1, 2, 1));
                    var displayFormat = "";
                    // Конвертируем Boolean в текст
                    if (IDV.GetColumnType(col.Name) == DataColumnType.Boolean)
                        bind.Converter = cv;
                    else
                    // Узнаем его формат кол-во знаков и т.д.
                    if (col.EditSettings != null)
                        displayFormat = col.EditSettings.DisplayFormat;
                    textFactory.SetBinding(BaseEdit.EditValueProperty, bind);
                    if (!string.IsNullOrEmpty(displayFormat))
                        textFactory.SetValue(BaseEdit.DisplayFormatStringProperty, displayFormat);
                    textFactory.SetValue(System.Windows.Controls.Grid.ColumnProperty, 1);
                    textFactory.SetValue(System.Windows.Controls.Grid.RowProperty, i - 1);
                    textFactory.SetValue(TextEditBase.PrintTextWrappingProperty, TextWrapping.Wrap);
                    myGridFactory.AppendChild(textFactory);
                }
            // Only the stack panel is set as the visual tree. The grid factory was appended to it
            // earlier, so every row and cell added in the loop is still included.
            cd.VisualTree = myFactory;
            return cd;
        }

        /// <summary>
        /// Prints the grid.
        /// </summary>
        public void PrintGrid()
        {
            try
            {
                // Any exception from building the report with CreateRep or from printing it is
                // caught here and shown as an error box with its message, so it never reaches the
                // caller.
                PrintHelper.Print(CreateRep(false, true));
            }
            catch (Exception e)
            {
                MessageBox.Show(Common.Resources.ErrorWord + " - " + e.Message, Common.Resources.Print,
                    MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Expands the groups in the grid.
        /// </summary>
        public void ExpandGroups()
        {
            // If the view does not implement IPanelView, nothing happens. Otherwise the total
            // summary is recalculated after expanding.
            var gv = Grid.View as IPanelView;
            if (gv != null)
            {
                gv.ExpandGroups();
                this.Grid.UpdateTotalSummary();
            }
        }

        /// <summary>
        /// Expands the specified group level.
        /// </summary>
        /// <param name="level">The group level to expand.</param>
        public void ExpandGroupLevel(Int32 level)
        {
            var tmpView = Grid.View as IPanelView;

            if (tmpView != null)
            {
                // When the requested level equals the view's GroupingLevel, every group is
                // expanded instead of a single level. Unlike ExpandGroups, this path does not
                // refresh the total summary.
                if (level == tmpView.GroupingLevel)
                {
                    tmpView.ExpandGroups();
                }
                else
                {
                    tmpView.ExpandGroupLevel(level);
                }
            }
        }
        /// <summary>
        /// Collapses the groups in the grid.
        /// </summary>
        public void CollapseGroups()
        {
            // Mirrors ExpandGroups: it does nothing for non-IPanelView views and refreshes totals
            // after collapsing.
            var gv = Grid.View as IPanelView;
            if (gv != null)
            {
                gv.CollapseGroups();
                this.Grid.UpdateTotalSummary();
            }

        }
        /// <summary>
        /// Shows the group summary editor.
        /// </summary>
        public void ShowGroupSummaryEditor()
        {
            GridView.ShowGroupSummaryEditor();
        }
        /// Removes the sorting from the grid.
        public void RemoveSort()
        {
            Grid.ClearSorting();
        }

        /// <summary>
        /// Event handler for the sort index change event of a grid column.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="args">The event arguments.</param>
        private void SortIndexChanged(object sender, EventArgs args)
        {
            // The sender must be a MyGridColumn, or the cast throws.
            MyGridColumn col = (MyGridColumn)sender;

            // ColSortIndex is 1-based for sorted columns: SortIndex 0 with Ascending gives 1, and
            // SortIndex 2 with Descending gives 3. Unsorted columns, or a negative SortIndex, give
            // -1.
            if (col.SortIndex >= 0 && (col.SortOrder == ColumnSortOrder.Ascending || col.SortOrder == ColumnSortOrder.Descending))
                col.ColSortIndex = col.SortIndex + 1;
            else
                col.ColSortIndex = -1;
        }

        public static void StoreImage(ImageSource imageSource, string fileName)
        {
            // A null image returns before any file is opened, so no file is created.
            if (imageSource == null)
            {
                return;
            }

            // The file name is "Large" plus fileName plus ".png" under the prefix shown.
            // OpenOrCreate opens an existing file without truncating it first.
            FileStream stream = new FileStream("c:\\\\" + "Large" + fileName + ".png", FileMode.OpenOrCreate, FileAccess.Write);
            var encoder = new PngBitmapEncoder();
            // The source must be a BitmapImage; any other ImageSource makes this cast throw
            // InvalidCastException.
            encoder.Frames.Add(BitmapFrame.Create((BitmapImage)imageSource));
            encoder.Save(stream);
            stream.Close();
        }
        private void ShowUnboundColumnsDialog()
        {
            // The dialog receives this panel and is shown modally.
            var dlg = new UnboundColumnsDialog(this);
            dlg.ShowDialog();
        }

        /// <summary>
        /// Shows the column chooser for a DevExpress grid control.
        /// </summary>
        /// <param name="grd">The grid control.</param>
        /// <param name="parentWindow">The parent window.</param>
        public static void ShowColumnChooser(DevExpress.Xpf.Grid.GridControl grd, object parentWindow = null)
        {
            // The checklist shows columns in VisibleIndex order. Columns hidden from the chooser,
            // the _selectedColumnName column, and columns whose AllowMoving is explicitly False
            // are left out. Visible columns start checked, so the checkboxes match the grid's
            // current state.
            var lst = new ListBoxEdit();
            bool OrderFitIs = true;
            lst.IsReadOnly = false;
            lst.Name = "lstColumns";
            var CBstyle = new CheckedListBoxEditStyleSettings();
            CBstyle.ApplyToEdit(lst);
            lst.ShowCustomItems = true;
            lst.StyleSettings = CBstyle;

            foreach (GridColumn col in grd.Columns.OrderBy(p => p.VisibleIndex))
                if (col.ShowInColumnChooser && col.Name != _selectedColumnName && col.AllowMoving != DefaultBoolean.False)
                {
                    lst.Items.Add(col);
                    lst.DisplayMember = "HeaderCaption";
                    if (col.Visible)
                        lst.SelectedItems.Add(col);
                }

            var dlg = new DialogWindow((Window)parentWindow);
            // The dialog's MaxHeight is 100 less than the hosting environment's height when that
            // stays positive; otherwise it is the full height.
            if ((Settings.HostingEnvironment.ActualHeight - 100) > 0)
                dlg.MaxHeight = Settings.HostingEnvironment.ActualHeight - 100;
            else
                dlg.MaxHeight = Settings.HostingEnvironment.ActualHeight;
            // WindowValidation runs ValidateColumnChooserDialog before the dialog can be accepted.
            dlg.WindowValidation += ValidateColumnChooserDialog;
            dlg.Caption = Common.Resources.SelectColumns;
            dlg._layoutControl.Children.Add(lst);
            // Changes are applied only when the dialog returns true. Cancelling leaves every
            // column as it was.
            if (dlg.ShowDialog().Value)
            {
                // The type of the first column decides the path: MyGridColumn grids get
                // order-preserving placement, and other grids only toggle visibility.
                if (grd.Columns.Count > 0)
                    if (grd.Columns[0] is MyGridColumn)
                    {
                        // ColumnIndex records each column's position in grd.Columns. This declared
                        // order is what newly shown columns are placed against.
                        for (int i = 0; i <= grd.Columns.Count - 1; i++)
                            (grd.Columns[i] as MyGridColumn).ColumnIndex = i;

                        IPanelView gv = (IPanelView)grd.View;
                        int j;
                        // j is the first visible position checked for order: 2 for MyTableView and
                        // 1 otherwise, so the leading visible columns take no part in ordering.
                        if (grd.View is MyTableView)
                            j = 2;
                        else
                            j = 1;
                        // cols is a snapshot taken before any visibility change, so it holds only
                        // the columns that were visible beforehand.
                        List<ColumnBase> cols = gv.GetVisibleColumns().ToList();
                        // OrderFitIs stays true only if the visible columns from position j onward
                        // have ascending ColumnIndex. For example, 3, 5, 8 fits, while 3, 8, 5
                        // does not.
                        for (int i = j; i <= cols.Count - 1; i++)
                        {
                            MyGridColumn col = (MyGridColumn)cols[i];
                            if (((MyGridColumn)cols[i - 1]).ColumnIndex > col.ColumnIndex)
                            {
                                OrderFitIs = false;
                                break;
                            }
                        }

                        // Columns that were not in the checklist are never touched. Checked hidden
                        // columns become visible, and unchecked ones become hidden.
                        for (var i = 0; i <= grd.Columns.Count - 1; i++)
                        {
                            var col = (MyGridColumn)grd.Columns[i];
                            if (lst.Items.Contains(col))
                                if (lst.SelectedItems.Contains(col))
                                {
                                    if (col.Visible == false)
                                    {
                                        col.Visible = true;
                                        // When the current order does not fit, the newly shown
                                        // column is simply set to VisibleIndex cols.Count - 1 and
                                        // no swaps happen.
                                        if (!OrderFitIs)
                                            col.VisibleIndex = (cols.Count - 1);
                                        for (int f = j; f <= cols.Count - 1; f++)
                                        {
                                            MyGridColumn cl = (MyGridColumn)cols[f];
                                            // When the order fits, the new column swaps
                                            // VisibleIndex with each earlier-visible column that
                                            // is on the wrong side of it by ColumnIndex. For
                                            // example, a shown column with ColumnIndex 2 that sits
                                            // after a column with ColumnIndex 4 trades places with
                                            // it.
                                            if (OrderFitIs && ((cl.VisibleIndex < col.VisibleIndex && cl.ColumnIndex > col.ColumnIndex) || (cl.VisibleIndex > col.VisibleIndex && cl.ColumnIndex < col.ColumnIndex)))
                                            {
                                                (col.VisibleIndex, cl.VisibleIndex) = (cl.VisibleIndex, col.VisibleIndex);
                                            }
                                        }
                                    }
                                }
                                else
                                    col.Visible = false;
                        }
                        // Returning here keeps the plain visibility pass below from running for
                        // MyGridColumn grids.
                        return;
                    }
                // For grids without MyGridColumn, only visibility is synced with the checklist and
                // no reordering is done.
                for (var i = 0; i <= grd.Columns.Count - 1; i++)
                {
                    GridColumn col = grd.Columns[i];
                    if (lst.Items.Contains(col))
                        if (lst.SelectedItems.Contains(col))
                        {
                            if (col.Visible == false)
                            {
                                col.Visible = true;
                            }
                        }
                        else
                            col.Visible = false;
                }
            }

        }

        /// <summary>
        /// Event handler for the GridMenu showing event of the total grid menu.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event arguments.</param>
        private void ShowTotalGridMenu(object sender, GridMenuEventArgs e)
        {
            // _isInGrid is reset first, so it is true only after a row-cell menu opens on a column
            // that has a name.
            _isInGrid = false;
            if (e.MenuType == GridMenuType.RowCell)
            {
                // The right-clicked row becomes the current item and is focused in whichever views
                // exist, so menu commands act on that row.
                var info = (GridCellMenuInfo)e.MenuInfo;
                Grid.CurrentItem = info.Row;
                if (GridView != null)
                    GridView.FocusedRowHandle = info.Row.RowHandle.Value;
                if (TreeView != null)
                    TreeView.FocusedRowHandle = info.Row.RowHandle.Value;
                if (info.Column != null && info.Row != null && !string.IsNullOrWhiteSpace(info.Column.Name))
                {
                    // The cell's raw value, display text and column name are stored for the menu's
                    // commands. When there is no column name, they are cleared to null and empty
                    // strings instead.
                    _currentCellValue = Grid.GetCellValue(info.Row.RowHandle.Value, info.Column.Name);
                    _currentCellDisplayText = Grid.GetCellDisplayText(info.Row.RowHandle.Value, info.Column.Name);
                    _currentColumnName = info.Column.Name;
                    e.Handled = false;
                    _isInGrid = true;
                }
                else
                {
                    _currentCellValue = null;
                    _currentCellDisplayText = "";
                    _currentColumnName = "";
                    _isInGrid = false;
                    e.Handled = false;
                }
            }
            else
            if (e.MenuType == GridMenuType.Column)
            {
                var extraCol = false;
                for (var i = 0; i <= e.Items.Count - 1; i++)
                    switch (e.Items[i].Name)
                    {
                        // The built-in column chooser and best-fit items have their Command
                        // removed and are redirected to this panel's ShowColumnChooser and
                        // ColumnsAutofit handlers. The handlers are wrapped in SafeEventHandler.
                        case "ItemColumnChooser":
                            {
                                var b = (BarItem)(BarButtonItem)e.Items[i];
                                b.Command = null;
                                b.ItemClick += new ItemClickEventHandler(new SafeEventHandler<ItemClickEventArgs>(new EventHandler<ItemClickEventArgs>(ShowColumnChooser)).Handler);
                                break;
                            }
                        case "BestFitColumns":
                            {
                                var b = (BarItem)(BarButtonItem)e.Items[i];
                                b.Command = null;
                                b.ItemClick += new ItemClickEventHandler(new SafeEventHandler<ItemClickEventArgs>(new EventHandler<ItemClickEventArgs>(ColumnsAutofit)).Handler);
                                break;
                            }
                        // extraCol records whether the menu already has the built-in unbound
                        // expression editor item.
                        case "UnboundExpressionEditor":
                            extraCol = true;
                            break;
                    }

                // The add-unbound-columns command is inserted at link index 11. A separator goes
                // at index 12 only when the unbound expression editor item is absent.
                BarItemLinkActionBase.SetItemLinkIndex(_cmdAddUnboundColumns, 11);
                e.Customizations.Add(_cmdAddUnboundColumns);
                if (!extraCol)
                {
                    var barMenuItemLine = new BarItemLinkSeparator();
                    BarItemLinkActionBase.SetItemLinkIndex(barMenuItemLine, 12);
                    e.Customizations.Add(barMenuItemLine);
                }

                // A separator is added, then two toggle items. Their check glyph shows the current
                // ColumnHeadersShowIn2Lines and IsAutoWidthMode state. The items are created fresh
                // each time the menu opens, so the glyphs always match the current state.
                e.Customizations.Add(new BarItemLinkSeparator());
                var bShowHeaderIn2Lines = new BarButtonItem();
                bShowHeaderIn2Lines.Name = "bShowHeaderIn2Lines";
                bShowHeaderIn2Lines.Content = Common.Resources.ShowHeaderIn2Lines;
                var bhd = bShowHeaderIn2Lines;
                if (ColumnHeadersShowIn2Lines)
                    bhd.Glyph = ImageService.GetImage("check_16.svg");
                else
                    bhd.Glyph = null;
                bhd.ItemClick += new ItemClickEventHandler(new SafeEventHandler<ItemClickEventArgs>(new EventHandler<ItemClickEventArgs>(ShowHeaderIn2Lines)).Handler);
                e.Customizations.Add(bhd);

                var bAutoWidth = new BarButtonItem() { Content = Common.Resources.AutoWidthColumns };
                bAutoWidth.Name = "AutoWidthColumns";
                bhd = bAutoWidth;
                if (IsAutoWidthMode)
                    bhd.Glyph = ImageService.GetImage("check_16.svg");
                else
                    bhd.Glyph = null;
                bhd.ItemClick += new ItemClickEventHandler(new SafeEventHandler<ItemClickEventArgs>(new EventHandler<ItemClickEventArgs>(AutoWidthColumns)).Handler);
                e.Customizations.Add(bhd);
            }
            else
            if (e.MenuType == GridMenuType.TotalSummary)
            {
                // In the total summary menu, the built-in Sum and Customize items are hidden. The
                // Sum item is kept in sItem so its content, tooltip and glyphs can be copied.
                BarItem sItem = null;
                foreach (BarItem item in e.Items)
                {
                    if (item.Name == "ItemSum")
                    {
                        sItem = item;
                        item.IsVisible = false;
                    }

                    if (item.Name == "ItemCustomize")
                        item.IsVisible = false;
                }

                foreach (GridSummaryItem item in Grid.TotalSummary)
                {
                    // For a Sum summary computed over selected rows on the clicked column's field,
                    // a "selected rows sum" button is added. The summary's Tag is set to
                    // "SelectedSum" and the button's Tag holds the summary for ShowCustomSummary.
                    if (item.SummaryType == SummaryItemType.Sum &&
                        item.CalculationMode == GridSummaryCalculationMode.SelectedRows)
                        if (e.MenuInfo.Column.FieldName == item.FieldName)
                        {
                            var newButton = new BarButtonItem() { Content = Common.Resources.SummarySelectedRowsSum };
                            newButton.ToolTip = Common.Resources.SummarySelectedRowsSum;
                            var nb = newButton;
                            item.Tag = "SelectedSum";
                            nb.Tag = item;
                            nb.ItemClick += new ItemClickEventHandler(new SafeEventHandler<ItemClickEventArgs>(new EventHandler<ItemClickEventArgs>(ShowCustomSummary)).Handler);
                            e.Customizations.Add(nb);
                        }

                    // For a Sum summary over all rows on the clicked field, a copy of the built-in
                    // Sum button is added. Its Tag holds the summary item for ShowSumSummary.
                    if (item.SummaryType == SummaryItemType.Sum &&
                        item.CalculationMode == GridSummaryCalculationMode.AllRows)
                        if (e.MenuInfo.Column.FieldName == item.FieldName)
                        {
                            var newButton = new BarButtonItem() { Content = sItem.Content };
                            newButton.ToolTip = sItem.ToolTip;
                            newButton.Glyph = sItem.Glyph;
                            newButton.LargeGlyph = sItem.LargeGlyph;
                            newButton.Tag = item;
                            var nb = newButton;
                            nb.ItemClick += new ItemClickEventHandler(new SafeEventHandler<ItemClickEventArgs>(new EventHandler<ItemClickEventArgs>(ShowSumSummary)).Handler);
                            e.Customizations.Add(nb);
                        }
                }
            }
            else
            {
                // Other menu types are left as DevExpress builds them and are marked as not
                // handled.
                e.Handled = false;
            }
        }
    }
}
