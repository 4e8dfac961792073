/*
 * Lets extensions drive the panel's grid by column name (caption, visibility, column-chooser
 * entry, sort order, footer sums, column selection), reports which rows are selected, and exports
 * or prints the data. Column lookups compare each column's Name case-insensitively, and several
 * setters stop at the first match. In the grid view, selection comes from the grid's selected row
 * handles filtered by SelectedRowPredicate. In the tree view it comes from the selectedRows list
 * of list indices filtered by SelectedRowInTreePredicate. Formatted PDF and Excel export builds a
 * ReportGrid through CreateRep, card views go through PreviewGrid, and data-aware export writes
 * the view directly while the filter and selected-row sums are changed and then restored in
 * finally.
 */
using QuataVik.ECRConnector;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Core.UI.Extensions;
using QuataVik.SME.Core.UI.MetaData;
using QuataVik.SME.Core.UI.Report;
using DevExpress.Data.Filtering;
using DevExpress.Spreadsheet;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Core.Native;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Printing;
using DevExpress.Xpf.Ribbon;
using DevExpress.XtraPrinting;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;

namespace QuataVik.SME.Core.UI.DataViews
{
    public partial class DataViewPanel : DataViewRibbonSupportedPanel, INotifyPropertyChanged, IDataViewForExtensions
    {
        #region IDataViewForExtensions
        /// <summary>
        /// Does nothing while InRefresh is RefreshType.Refresh or when the view is not an
        /// IPanelView; every column whose Name matches gets the header, since the loop does not
        /// stop at the first match.
        /// </summary>
        public void Set_ColumnCaption(string columnName, string value)
        {
            if (InRefresh == RefreshType.Refresh)
                return;
            var order = new SortedDictionary<int, string>();
            if (Grid.View is IPanelView)
            {
                foreach (var x in Grid.Columns)
                {
                    order.Add(((MyGridColumn)x).ColumnVisibleIndex, x.Name);
                    if (x.Name.Equals(columnName, StringComparison.CurrentCultureIgnoreCase))
                        x.Header = value;
                }
            }
        }

        /// <summary>
        /// Skipped during a Refresh and for views that are not IPanelView; after toggling the named
        /// column, visible columns are put back at their recorded positions.
        /// </summary>
        public void Set_ColumnVisible(string columnName, bool value)
        {
            if (InRefresh == RefreshType.Refresh)
                return;
            var order = new SortedDictionary<int, string>();
            if (Grid.View is IPanelView)
            {
                foreach (var x in Grid.Columns)
                {
                    // Records each column's ColumnVisibleIndex by name; this needs every column to
                    // be a MyGridColumn, and Add throws if two columns share the same
                    // ColumnVisibleIndex.
                    order.Add(((MyGridColumn)x).ColumnVisibleIndex, x.Name);
                    if (x.Name.Equals(columnName, StringComparison.CurrentCultureIgnoreCase))
                    {
                        // A hidden column that is still listed in the column chooser stays hidden
                        // when value is true. For example, Visible=false, ShowInColumnChooser=true
                        // and value=true leave it hidden, whereas Visible=false,
                        // ShowInColumnChooser=false and value=true make it visible.
                        if (!x.Visible && value && x.ShowInColumnChooser)
                        {
                            x.Visible = false;
                        }
                        else
                        {
                            x.Visible = value;
                        }
                        // The chooser entry always follows value, so hiding a column also removes
                        // it from the chooser.
                        x.ShowInColumnChooser = value;
                    }
                }
                // Keys come out in ascending order, so visible columns receive their stored
                // indices from lowest to highest. For example, with A=0, B=1, C=2, showing B again
                // puts it back between A and C.
                foreach (var i in order.Keys)
                {
                    if (Grid.Columns[order[i]].Visible)
                    {
                        Grid.Columns[order[i]].VisibleIndex = i;
                    }
                }
            }
        }
        /// <summary>
        /// Returns false both when the column is absent from the chooser and when no column has
        /// that name.
        /// </summary>
        public bool Get_ShowInColumnChooser(string columnName)
        {
            foreach (var x in Grid.Columns)
            {
                if (x.Name.Equals(columnName, StringComparison.CurrentCultureIgnoreCase))
                    return x.ShowInColumnChooser;
            }
            return false;
        }
        public void Set_ShowInColumnChooser(string columnName, bool value)
        {
            foreach (var x in Grid.Columns)
            {
                if (x.Name.Equals(columnName, StringComparison.CurrentCultureIgnoreCase))
                {
                    x.ShowInColumnChooser = value;
                    return;
                }
            }
        }

        /// <summary>
        /// Sorts only the first column whose name matches; the order defaults to ascending, and
        /// unknown names are ignored.
        /// </summary>
        public void Set_ColumnSortOrder(string columnName, DevExpress.Data.ColumnSortOrder value = DevExpress.Data.ColumnSortOrder.Ascending)
        {
            foreach (var x in Grid.Columns)
            {
                if (x.Name.Equals(columnName, StringComparison.CurrentCultureIgnoreCase))
                {
                    x.SortOrder = value;
                    return;
                }
            }
        }

        /// <summary>
        /// Changes nothing; returns true only if the total summary holds a Sum item for the first
        /// matching column's FieldName, and false when no column or no such item is found.
        /// </summary>
        public bool Set_ColumnFooterSum(string columnName)
        {
            foreach (var x in Grid.Columns)
            {
                if (x.Name.Equals(columnName, StringComparison.CurrentCultureIgnoreCase))
                {
                    foreach (var y in Grid.TotalSummary)
                    {
                        if (y.FieldName.Equals(x.FieldName, StringComparison.CurrentCultureIgnoreCase) &&
                            y.SummaryType == DevExpress.Data.SummaryItemType.Sum)
                        {
                            return true;
                        }
                    }
                    return false;
                }
            }
            return false;
        }
        /// <summary>
        /// Shows or hides the Sum items for the column's FieldName in both group and total
        /// summaries; items are matched by FieldName, not by column Name, and an unknown name does
        /// nothing.
        /// </summary>
        public void Set_ColumnFooterSum(string columnName, bool value)
        {
            foreach (var x in Grid.Columns)
            {
                if (x.Name.Equals(columnName, StringComparison.CurrentCultureIgnoreCase))
                {
                    foreach (var y in Grid.GroupSummary)
                    {
                        if (y.FieldName.Equals(x.FieldName, StringComparison.CurrentCultureIgnoreCase) &&
                            y.SummaryType == DevExpress.Data.SummaryItemType.Sum)
                        {
                            y.Visible = value;
                        }
                    }
                    foreach (var y in Grid.TotalSummary)
                    {
                        if (y.FieldName.Equals(x.FieldName, StringComparison.CurrentCultureIgnoreCase) &&
                            y.SummaryType == DevExpress.Data.SummaryItemType.Sum)
                        {
                            y.Visible = value;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Searches only the grid view's visible columns, so a hidden column reports false.
        /// </summary>
        public bool Get_ColumnSelected(string columnName)
        {
            foreach (var x in GridView.VisibleColumns.Cast<MyGridColumn>())
            {
                if (x.Name.Equals(columnName, StringComparison.CurrentCultureIgnoreCase))
                {
                    return x.IsSelected;
                }
            }
            return false;
        }
        public void Set_ColumnSelected(string columnName, bool value)
        {
            foreach (var x in GridView.VisibleColumns.Cast<MyGridColumn>())
            {
                if (x.Name.Equals(columnName, StringComparison.CurrentCultureIgnoreCase))
                {
                    x.IsSelected = value;
                    return;
                }
            }
        }
        public void SetFocus()
        {
            // The grid is made focusable first, because Keyboard.Focus cannot move focus onto a
            // non-focusable element.
            Grid.Focusable = true;
            System.Windows.Input.Keyboard.Focus(Grid.View);
        }

        /// <summary>
        /// Shows the wait cursor while the grouped report is built and named after IDV.Name, then
        /// clears the override; showReport and isPreview are passed through unchanged.
        /// </summary>
        public ReportGrid CreateRep(bool showReport, bool isPreview = true)
        {
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            var report = new AsTableReport
            {
                ExportName = IDV.Name,
            };
            var reportGrid = report.CreateGroupedReport(this, showReport, isPreview);
            System.Windows.Input.Mouse.OverrideCursor = null;
            return reportGrid;
        }
        #endregion

        private bool SelectedRowPredicate(int i)
        {
            // && binds tighter than ||: in a grouped grid any handle that is not a group row
            // counts, and in an ungrouped grid only rows the grid reports as visible count.
            return Grid.IsGrouped && !Grid.IsGroupRowHandle(i) || !Grid.IsGrouped && Grid.IsRowVisible(i);
        }

        private bool SelectedRowInTreePredicate(int i)
        {
            // selectedRows holds list indices; a row counts only when its handle has a visible
            // index of zero or more.
            return Grid.GetRowVisibleIndexByHandle(Grid.GetRowHandleByListIndex(i)) >= 0;
        }

        /// <summary>
        /// When nothing is selected, falls back to a one-element list holding the focused handle,
        /// which may itself be a group row handle.
        /// </summary>
        private List<int> GetSelectedOrFocusedRowsHandle()
        {
            if (GetSelectedAny())
                return GetSelectedRows();
            else
            {
                List<int> selected = [Grid.View.FocusedRowHandle];
                return selected;
            }
        }

        /// <summary>
        /// Returns row handles; in the tree view the stored list indices are converted back to
        /// handles, and the list is empty when selection is off or the view is neither view.
        /// </summary>
        private List<int> GetSelectedRows()
        {
            List<int> selected = [];
            if (Grid.SelectionMode == MultiSelectMode.None)
            {
                return selected;
            }
            if (Grid.View == GridView)
            {
                foreach (var x in Grid.GetSelectedRowHandles().Where(SelectedRowPredicate))
                {
                    selected.Add(Convert.ToInt32(x));
                }
            }
            else if (Grid.View == TreeView)
            {
                foreach (var x in selectedRows.Where(SelectedRowInTreePredicate))
                {
                    selected.Add(Grid.GetRowHandleByListIndex(x));
                }
            }
            return selected;
        }

        /// <summary>
        /// Same row choice as the handle version, but returns the row objects cast to T; the cast
        /// throws if a row is of another type.
        /// </summary>
        public List<T> GetSelectedRows<T>()
        {
            List<T> selected = [];
            if (Grid.SelectionMode == MultiSelectMode.None)
            {
                return selected;
            }
            if (Grid.View == GridView)
            {
                foreach (var x in Grid.GetSelectedRowHandles().Where(SelectedRowPredicate))
                {
                    selected.Add((T)Grid.GetRow(x));
                }
            }
            else if (Grid.View == TreeView)
            {
                foreach (var x in selectedRows.Where(SelectedRowInTreePredicate))
                {
                    selected.Add((T)Grid.GetRowByListIndex(x));
                }
            }
            return selected;
        }
        #region Селект строк по маске

        public void SelectRowsByMask(bool isSelectMode = true)
        {
            // With no visible rows, the dialog is not opened.
            if (Grid.VisibleRowCount == 0)
                return;
            var selWin = new GridRowSelectionWnd();
            // Previous conditions are passed in so the dialog reopens with the last mask.
            selWin.ConstructUI(this, _selectConditionList, isSelectMode);
            if (selWin.ShowDialog().Value)
            {
                bool isGrouped = false; bool isTreeList = false;
                // The ref flags report whether the generated criteria targets grouped rows or a
                // tree list.
                var criteriaOperator = selWin.GenerateFilterString2(ref isGrouped, ref isTreeList);
                if (isSelectMode)
                {
                    SelectByCondition(criteriaOperator, isGrouped, true);
                }
                else
                {
                    SelectByCondition(criteriaOperator, isGrouped, false);
                }
                // Stored conditions feed the next call's ConstructUI.
                _selectConditionList = selWin.ConditionsList();
                ShowOnStatusBar();

            }
        }

        #endregion
        #region Selected info
        public int GetSelectedCount()
        {
            // Reset first so that a disabled selection leaves the cached count at zero.
            _visibleSelectedCount = 0;
            if (Grid.SelectionMode == MultiSelectMode.None)
            {
                return 0;
            }
            if (Grid.View == GridView)
            {
                _visibleSelectedCount = Grid.GetSelectedRowHandles().Count(SelectedRowPredicate);
            }
            else if (Grid.View == TreeView)
            {
                // In the tree view, every selected handle is counted without a visibility check,
                // unlike GetSelectedAny, which tests selectedRows with the tree predicate.
                _visibleSelectedCount = Grid.GetSelectedRowHandles().Length;
            }
            return _visibleSelectedCount;
        }

        public bool GetSelectedAny()
        {
            if (Grid.SelectionMode == MultiSelectMode.None)
            {
                return false;
            }
            if (Grid.View == GridView)
            {
                return Grid.GetSelectedRowHandles().Any(SelectedRowPredicate);
            }
            else if (Grid.View == TreeView)
            {
                return selectedRows.Any(SelectedRowInTreePredicate);
            }
            return false;
        }
        #endregion
        public string IdvName()
        {
            return IDV.Name;
        }

        #region Export
        /// <summary>
        /// Cancelling the save dialog aborts the export; PDF uses a preview-mode report and Excel a
        /// non-preview one.
        /// </summary>
        public void ExportToExcelOrPdf(string exportFormat, string fileName = "export.xlsx", string sheetName = "Sheet1", bool showSaveDialog = true)
        {
            if (showSaveDialog)
            {
                if (!ShowSaveDialog(exportFormat, ref fileName))
                    return;
            }
            ReportGrid reportGrid = null;
            if (exportFormat.Equals("PDF", StringComparison.CurrentCultureIgnoreCase))
            {
                // Card views are exported to PDF through the card print link rather than a
                // ReportGrid.
                if (Grid.View is CardView)
                {
                    PreviewGrid(true, fileName);
                    return;
                }
                else
                    reportGrid = CreateRep(false, true);
            }
            else
                reportGrid = CreateRep(false, false);
            if (reportGrid == null)
                return;

            try
            {
                if (exportFormat.Equals("PDF", StringComparison.CurrentCultureIgnoreCase))
                {
                    DevExpress.XtraPrinting.PdfExportOptions pdfExportOptions = new();
                    // Images are converted to JPEG in the PDF.
                    pdfExportOptions.ConvertImagesToJpeg = true;
                    reportGrid.ExportToPdf(fileName, pdfExportOptions);
                }
                else
                {
                    // TextExportMode.Value writes cell values rather than display text.
                    DevExpress.XtraPrinting.XlsxExportOptions excelExportOptions = new XlsxExportOptions() { ShowGridLines = false, ExportMode = XlsxExportMode.SingleFile, SheetName = sheetName, TextExportMode = TextExportMode.Value };
                    reportGrid.ExportToXlsx(fileName, excelExportOptions);
                }
                // Opening the file with the shell is best effort; if it fails, a message shows the
                // saved path instead.
                try
                {
                    Process.Start(new ProcessStartInfo { FileName = fileName, UseShellExecute = true });
                }
                catch (System.Exception)
                {
                    MessageBox.Show(QuataVik.SME.Common.Resources.ExportOk + " " + fileName, QuataVik.SME.Common.Resources.FileExport);
                }
            }
            catch (System.Exception ex)
            {
                // Any export failure is passed to ThrowStorageException together with the file
                // name.
                ex.ThrowStorageException(fileName);
            }
        }

        public void ExportToExcelDataAware(string exportFormat, string fileName = "export.xlsx", string sheetName = "Sheet1", bool showSaveDialog = true, bool showFile = true)
        {
            if (showSaveDialog)
            {
                if (!ShowSaveDialog(exportFormat, ref fileName))
                    return;
            }

            // The format is taken from the chosen file's extension without its dot and replaces
            // the argument, so "data.csv" yields "csv".
            exportFormat = Path.GetExtension(fileName).Substring(1);

            var dctSum = new Dictionary<string, object>();
            // Visible selected-row Sum items are hidden for the export and recorded so finally can
            // show them again.
            HideSelectedRowsSummary(dctSum);
            
            // The original filter is kept for restoring in finally.
            var strFilter = Grid.FilterString;
            // With a selection, the filter is narrowed to selected rows. For example, "[Price] >
            // 10" becomes "[Price] > 10 and [Selected]=True ", and an empty filter becomes
            // "[Selected]=True".
            if (GetSelectedAny())
            {
                var filterToApply = strFilter;
                if (!string.IsNullOrWhiteSpace(filterToApply))
                    filterToApply += " and [Selected]=True ";
                else
                    filterToApply = $"[Selected]=True";

                Grid.FilterString = filterToApply;
            }
            try
            {
                if (exportFormat.Equals("CSV", StringComparison.CurrentCultureIgnoreCase))
                {
                    // CSV uses a semicolon separator and UTF-8.
                    CsvExportOptions csvExportOptions1 = new(";", Encoding.UTF8);
                    Grid.View.ExportToCsv(fileName, csvExportOptions1);
                }
                else
                {
                    var excelExportOptions = new XlsxExportOptionsEx { ShowGridLines = false, ExportMode = XlsxExportMode.SingleFile, SheetName = sheetName, TextExportMode = TextExportMode.Value, ExportType = DevExpress.Export.ExportType.DataAware };
                    
                    Grid.View.ExportToXlsx(fileName, excelExportOptions);
                }             

                // For XLSX, a title row holding IDV.Caption in bold 16-point type is inserted
                // above the data and saved to a side file, for example "data.xlsx.xlsx".
                if (!exportFormat.Equals("CSV", StringComparison.CurrentCultureIgnoreCase))
                {
                    AsSpreadSheet spreadSheet = new AsSpreadSheet();
                    spreadSheet.LoadFile(fileName);
                    IWorkbook workbook = spreadSheet.GetSpreadSheetControl().Document;
                    workbook.Worksheets[0].Rows.Insert(0);
                    workbook.Worksheets[0].Cells[0, 0].Value = IDV.Caption;
                    workbook.Worksheets[0].Cells[0, 0].Font.Size = 16;
                    workbook.Worksheets[0].Cells[0, 0].Font.Bold = true;

                    workbook.SaveDocument(fileName + "." + exportFormat);

                    FileInfo fInfo = new FileInfo(fileName);
                    long sizeInitial = fInfo.Length;
                    FileInfo fInfo1 = new FileInfo(fileName + "." + exportFormat);
                    long size1 = fInfo1.Length;
                    // The rewritten file is discarded if it is empty or more than ten times
                    // smaller by integer division (500000 / 40000 = 12 > 10); otherwise it
                    // replaces the original.
                    if ((size1 == 0) || (size1 < sizeInitial && sizeInitial / size1 > 10))
                    {
                        File.Delete(fileName + "." + exportFormat);
                    }
                    else
                    {
                        File.Delete(fileName);
                        File.Move(fileName + "." + exportFormat, fileName);
                    }
                    
                }
                if (showFile)
                {
                    Process.Start(new ProcessStartInfo { FileName = fileName, UseShellExecute = true });
                }
            }
            catch (System.Exception ex)
            {
                ex.ThrowStorageException(fileName);
            }
            finally
            {
                // Runs on success and failure alike, so the user's filter and the hidden sums are
                // always restored.
                Grid.FilterString = strFilter;
                foreach (var x in dctSum.Values)
                    ((GridSummaryItem)x).Visible = true;
            }
        }

        /// <summary>
        /// Estimates 8 width units per character over the header and every visible row's cell. It
        /// returns true when the header estimate exceeds the width of the grid view's last visible
        /// column, or when any cell is longer than the header. For example, header "Qty" gives 24
        /// and cell "12345" gives 40, so width is 40.
        /// </summary>
        private bool ChangeLastColumnWidth(GridColumn column, out double width)
        {
            var isChanged = false;
            width = column.HeaderCaption.ToString().Length * 8;
            if (width > GridView.VisibleColumns.LastOrDefault().Width.Value)
                isChanged = true;

            for (int i = 0; i < Grid.VisibleRowCount; i++)
            {
                var cellValue = Grid.GetCellValue(i, column);
                if (cellValue != null && !string.IsNullOrWhiteSpace(cellValue.ToString()))
                {
                    double testWidth = cellValue.ToString().Length * 8;
                    if (testWidth > width)
                    {
                        width = testWidth;
                        isChanged = true;
                    }
                }
            }
            return isChanged;
        }


        /// <summary>
        /// Only Sum items computed over selected rows and currently visible are hidden; Add throws
        /// if two such items share a FieldName.
        /// </summary>
        private void HideSelectedRowsSummary(Dictionary<string, object> dctSum)
        {
            foreach (var i in Grid.TotalSummary)
            {
                if (i.SummaryType == DevExpress.Data.SummaryItemType.Sum)
                {
                    if (i.CalculationMode == GridSummaryCalculationMode.SelectedRows && i.Visible)
                    {
                        i.Visible = false;
                        dctSum.Add(i.FieldName, i);
                    }
                }
            }
        }

        /// <summary>
        /// The filter follows the format, the suggested name is IDV.Name unless it is blank, and
        /// fileName is replaced only when the user confirms; cancel returns false.
        /// </summary>
        private bool ShowSaveDialog(string exportFormat, ref string fileName)
        {
            SaveFileDialog savedialog = new()
            {
                DefaultExt = exportFormat
            };
            if (exportFormat.Equals("PDF", StringComparison.CurrentCultureIgnoreCase))
                savedialog.Filter = "PDF files|*.pdf";
            else if (exportFormat.Equals("CSV", StringComparison.CurrentCultureIgnoreCase))
                savedialog.Filter = "CSV UTF-8(Comma delimited)|*.csv";
            else
                savedialog.Filter = "Excel Workbooks|*.xlsx";
            savedialog.AddExtension = true;
            if (string.IsNullOrWhiteSpace(IDV.Name))
                savedialog.FileName = fileName;
            else
                savedialog.FileName = IDV.Name;
            savedialog.OverwritePrompt = true;
            savedialog.Title = "Save file";

            savedialog.ValidateNames = true;

            if ((bool)savedialog.ShowDialog())
            {
                fileName = savedialog.FileName;
                return true;
            }
            return false;
        }
        #endregion




        #region PrintPreview
        /// <summary>
        /// Card views are printed through a PrintableControlLink; other views open the grouped
        /// report preview through CreateRep.
        /// </summary>
        public void PreviewGrid(bool exportToPdf = false, string fileName = "export.pdf")
        {
            if (Grid.View is CardView)
            {
                // The owning window is found so the preview opens over it.
                var window = LayoutHelper.FindParentObject<System.Windows.Window>(this);
                // The built-in card template is used only when IDV supplies none.
                if (IDV.GetCardPrintTemplate() == null)
                    CardView.PrintCardTemplate = CardDataTemplate();
                var printInfo = new PrintInfo(IdvName());
                var link = new DevExpress.Xpf.Printing.PrintableControlLink(CardView)
                {
                    ReportHeaderTemplate = (System.Windows.DataTemplate)Resources["ReportHeader"]
                };

                if (printInfo.PrintPageNumbers)
                    link.PageFooterTemplate = (System.Windows.DataTemplate)Resources["PageFooter"];
                // The same header object serves page and report headers; the company name is left
                // empty unless printInfo asks for it.
                var header = new ReportHeader(printInfo.PrintCompanyName ? ParametersExtensions.CompanyName(Settings.ParametersService) : "", (string)Caption);
                link.PageHeaderData = header;
                link.ReportHeaderData = header;
                if (printInfo.PrintDate)
                {
                    link.PageFooterData = DateTime.Now.FormatDDMMYY();
                }
                else
                    link.PageFooterData = "";
                // Orientation is landscape only for the exact string "Landscape"; the paper size
                // is always A4.
                link.Landscape = printInfo.PaperOrientation == "Landscape";
                link.PaperKind = DevExpress.Drawing.Printing.DXPaperKind.A4;
                if (exportToPdf)
                {
                    link.ExportToPdf(fileName);
                }
                else
                {
                    link.ShowPrintPreview(window);
                }
                // After a PDF export, the file is opened, falling back to a message with its path.
                if (exportToPdf)
                {
                    try
                    {
                        Process.Start(new ProcessStartInfo { FileName = fileName, UseShellExecute = true });
                    }
                    catch (System.Exception)
                    {
                        MessageBox.Show(QuataVik.SME.Common.Resources.ExportOk + " " + fileName, QuataVik.SME.Common.Resources.FileExport);
                    }
                }
            }
            else
                CreateRep(true, true);
        }
        #endregion
    }
}
