/*
 * Shows a DevExpress spreadsheet panel that holds either a workbook opened from disk or the rows
 * of an AsReportViewer written into a protected worksheet. FillReport writes the report title
 * lines and then each report row. Each row passes through AddRepRow, GetRowSizeAndStyle, the
 * FormatCell overloads and CreateCell; FillReport then applies an auto filter, freezes the header
 * rows and protects the sheet. _report and _paramsRowCount are shared state: every handler that
 * maps a selected worksheet row back to a report row subtracts _paramsRowCount and indexes
 * _report.RepRows. Ribbon buttons, the cell context menu, double-click and Enter forward to the
 * report viewer's own buttons or default function after setting its active row, while print,
 * preview and PDF export first run SetPrintSettings.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI.Extensions;
using DevExpress.Spreadsheet;
using DevExpress.Utils;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Ribbon;
using DevExpress.Xpf.Spreadsheet;
using DevExpress.XtraPrinting;
using DevExpress.XtraSpreadsheet;
using DevExpress.XtraSpreadsheet.Commands;
using DevExpress.XtraSpreadsheet.Services;
using Microsoft.Win32;
using TextAlignment = System.Windows.TextAlignment;

namespace QuataVik.SME.Core.UI.Report
{
    /// <summary>
    /// Interaction logic for AsSpreadSheet.xaml
    /// </summary>
    public partial class AsSpreadSheet : SpreadSheetRibbonSupportedPanel
    {
        public BarButtonItemLink AddFunction;
        public BarButtonItemLink EditFunction;
        public BarButtonItemLink DeleteFunction;
        public BarButtonItemLink CreateCopyFunction;
        public BarButtonItemLink PreviewFunction;
        public BarButtonItemLink DocumentHistoryFunction;
        /// <summary>
        /// Report viewer last passed to FillReport; null for a panel opened from a file or created
        /// empty, and SetBarStates uses that to choose between report mode and plain mode.
        /// </summary>
        private AsReportViewer _report;
        /// <summary>
        /// Last save file name seen by AsSpreadSheet_LayoutUpdated; it starts as an empty string,
        /// so the first non-empty CurrentFileName triggers a caption update.
        /// </summary>
        private string _fileName;
        /// <summary>
        /// Number of worksheet rows above the report rows: the title lines plus one blank row, or 0
        /// before any title is written. Example: a three-line title gives 4, so report row 0 sits
        /// on worksheet row 4, and worksheet row 6 maps back to report row 2.
        /// </summary>
        private int _paramsRowCount;
        /// <summary>
        /// Print settings loaded by SetPrintSettings under a key built from the report name; that
        /// method reads scale, page breaks, margins and footers from it.
        /// </summary>
        private PrintInfo _reportPrintInfo;
        /// <summary>
        /// Every multi-column range merged by CreateCell during the current fill; FillReport clears
        /// the list before writing rows.
        /// </summary>
        public List<CellRange> MergedRanges = new List<CellRange>();

        /// <summary>
        /// Set true by FillReport and by SetBarStates in report mode; handlers test it together
        /// with sheet protection before they use _report.
        /// </summary>
        public bool IsRepViewerBased { get; set; }

        /// <summary>
        /// File name suggested by the PDF export dialog; when it is empty the report name is
        /// suggested instead.
        /// </summary>
        public string ExportName { get; set; }

        /// <summary>
        /// Sets up an empty panel and hooks the control events, each one attached through the
        /// Handler of a SafeEventHandler; InitSpreadSheet and SetBarStates run later, in Show. The
        /// document culture is taken from the current thread, so number and date handling in the
        /// workbook follows it.
        /// </summary>
        public AsSpreadSheet()
        {
            InitializeComponent();
            CaptionImage = ImageService.GetImage("table_export_excel_16.svg");
            _fileName = "";
            Caption = "";
            ToolTip = "";
            _mainDocument.Document.Options.Culture = Thread.CurrentThread.CurrentCulture;
            LayoutUpdated += new SafeEventHandler<EventArgs>(AsSpreadSheet_LayoutUpdated).Handler;
            Loaded += new SafeEventHandler<RoutedEventArgs>(AsSpreadSheet_Loaded).Handler;
            PreviewKeyDown += new SafeEventHandler<KeyEventArgs>(AsSpreadSheet_PreviewKeyDown).Handler;
            _mainDocument.PreviewMouseDoubleClick += new SafeEventHandler<MouseButtonEventArgs>(MyDocument_MouseDoubleClick).Handler;
            _mainDocument.SelectionChanged += new SafeEventHandler<EventArgs>(FlowDocument_SelectionChanged).Handler;
            _mainDocument.UnhandledException += new SafeEventHandler<SpreadsheetUnhandledExceptionEventArgs>(MyDocument_UnhandledException).Handler;
        }

        /// <summary>
        /// Signature of the callback that a caller can assign to ShowDialogSub for panels that are
        /// not based on a report.
        /// </summary>
        public delegate void ShowDialogCommand();

        /// <summary>
        /// Run by the dialog ribbon button; in plain mode SetBarStates enables that button only
        /// when this is set, so it has to be assigned before Show.
        /// </summary>
        public ShowDialogCommand ShowDialogSub { get; set; }

        /// <summary>
        /// Per-show control settings: no floating on double-click, dragging allowed, the custom
        /// context menu handler, tooltips for the hovered cell, and multi-range selection, which
        /// FlowDocument_SelectionChanged and SetPrintSettings both read.
        /// </summary>
        private void InitSpreadSheet()
        {
            FloatOnDoubleClick = false;
            AllowDrag = true;
            _mainDocument.PopupMenuShowing += new SafeEventHandler<DevExpress.Xpf.Spreadsheet.Menu.PopupMenuShowingEventArgs>(ShowSPSMenu).Handler;
            _mainDocument.ShowCellToolTipMode = ShowCellToolTipMode.PointedCell;
            _mainDocument.Options.Behavior.Selection.AllowMultiSelection = true; 
        }

        /// <summary>
        /// Brings the ribbon buttons in line with the current mode. In report mode each button's
        /// Tag holds the matching button on the report viewer, which BarManager_ItemClick clicks,
        /// and its enabled state follows the report's Allow flags. In plain mode the tags are
        /// cleared and most buttons are disabled. Runs from Show and again at the end of
        /// FillReport, so the states reflect the last report filled.
        /// </summary>
        private void SetBarStates()
        {
            if (_report is not null)
            {
                RefreshDataViewBarButtonItem.IsEnabled = _report.Report.AllowRefresh;
                RefreshDataViewBarButtonItem.Tag = _report.RefreshDataViewBarButtonItem;
                ShowDataViewDialogBarButtonItem.IsEnabled = _report.Report.DialogSupported;
                ShowDataViewDialogBarButtonItem.Tag = _report.ShowDataViewDialogBarButtonItem;
                ShowDataViewDialogBarButtonItem.ItemClick += new SafeEventHandler<ItemClickEventArgs>(ShowDataViewDialog_ItemClick).Handler;
                DataViewDocumentBarButtonItem.IsEnabled = _report.Report.AllowPreview;
                DataViewDocumentBarButtonItem.Tag = _report.DataViewDocumentBarButtonItem;
                PrintOptionsBarButtonItem.IsEnabled = true;
                PrintOptionsBarButtonItem.Tag = _report.PrintOptionsBarButtonItem;

                ExportDocumentExcelBarButtonItem.IsEnabled = _report.Report.AllowPreview;
                ExportDocumentExcelBarButtonItem.Tag = _report.ExportDocumentExcelBarButtonItem;
                ExportDocumentPDFBarButtonItem.IsEnabled = _report.Report.AllowPreview;
                ExportDocumentPDFBarButtonItem.Tag = _report.ExportDocumentPDFBarButtonItem;
                _bExportPDF.IsEnabled = true;
                DocumentHistoryBarButtonItem.IsEnabled = _report.Report.AllowDocumentHistory;
                DocumentHistoryBarButtonItem.Tag = _report.DocumentHistoryBarButtonItem;
                DataViewAddBarButtonItem.IsEnabled = _report.Report.AllowAdd;
                DataViewAddBarButtonItem.Tag = _report.DataViewAddBarButtonItem;
                // Edit stays usable for view-only reports, because AllowView alone is enough to
                // enable it.
                DataViewEditBarButtonItem.IsEnabled = _report.Report.AllowEdit || _report.Report.AllowView;
                DataViewEditBarButtonItem.Tag = _report.DataViewEditBarButtonItem;
                DataViewDeleteBarButtonItem.IsEnabled = _report.Report.AllowDelete;
                DataViewDeleteBarButtonItem.Tag = _report.DataViewDeleteBarButtonItem;
                DataViewCreateCopyBarButtonItem.IsEnabled = _report.Report.AllowCreateCopy;
                DataViewCreateCopyBarButtonItem.Tag = _report.DataViewCreateCopyBarButtonItem;
                ExportDocumentWordBarButtonItem.Tag = _report.ExportDocumentWordBarButtonItem;
                ExportDocumentWordBarButtonItem.IsEnabled = _report.Report.AllowPreview;
                // XML export is disabled in both modes.
                _bExportDocumentXML.IsEnabled = false;
                _chkReportDetails.IsEnabled = true;
                IsRepViewerBased = true;
            }
            else
            {
                RefreshDataViewBarButtonItem.IsEnabled = false;
                RefreshDataViewBarButtonItem.Tag = null;
                // Without a report, the dialog button works only when a callback has been
                // supplied.
                ShowDataViewDialogBarButtonItem.IsEnabled = ShowDialogSub is not null;
                ShowDataViewDialogBarButtonItem.Tag = null;
                DataViewDocumentBarButtonItem.Tag = null;
                PrintOptionsBarButtonItem.Tag = null;
                _chkReportDetails.IsEnabled = false;
                PrintOptionsBarButtonItem.IsEnabled = true;
                ExportDocumentExcelBarButtonItem.Tag = null;
                DocumentHistoryBarButtonItem.Tag = null;
                DataViewAddBarButtonItem.IsEnabled = false;
                DataViewEditBarButtonItem.IsEnabled = false;
                DataViewEditBarButtonItem.Tag = null;
                DataViewDeleteBarButtonItem.IsEnabled = false;
                DataViewCreateCopyBarButtonItem.IsEnabled = false;
                DataViewDocumentBarButtonItem.IsEnabled = false;
                DocumentHistoryBarButtonItem.IsEnabled = false;
                ExportDocumentWordBarButtonItem.IsEnabled = false;
                ExportDocumentExcelBarButtonItem.IsEnabled = false;
                _bExportDocumentXML.IsEnabled = false;
                ExportDocumentPDFBarButtonItem.IsEnabled = false;
            }
            // Document history is hidden for this system type whatever the mode.
            if (Settings.SystemType == Common.SystemTypes.Banker_LF)
            {
                DocumentHistoryBarButtonItem.IsVisible = false;
            }
        }

        /// <summary>
        /// The order matters: control options and bar states are set before the panel is placed in
        /// the host's document group and activated. After that, the host registers its custom
        /// functions on the active workbook. openAsChild is passed straight to the host.
        /// </summary>
        public void Show(bool openAsChild = true)
        {
            InitSpreadSheet();
            SetBarStates();
            Settings.HostingEnvironment.AddPanelToDocumentGroup(this, openAsChild);
            Settings.HostingEnvironment.LayoutManager.Activate(this);
            Settings.HostingEnvironment.InitSpreadsheetFunctions(_mainDocument.Document.ActiveWorksheet.Workbook.CustomFunctions);
        }
        /// <summary>
        /// Attaches the formula bar to this panel's spreadsheet control; callers do this
        /// explicitly.
        /// </summary>
        public void ShowFormulaBar()
        {
            _formulaBar.SpreadsheetControl = _mainDocument;
        }

        /// <summary>
        /// Writes rep into the active worksheet, replacing its previous contents. The sheet is
        /// unprotected with an empty password first. firstRowNum and forceRefresh are not read
        /// here.
        /// </summary>
        public void FillReport(AsReportViewer rep, int firstRowNum = 1, bool forceRefresh = false)
        {
            // Counts the report rows written; adding _paramsRowCount to it gives the worksheet
            // row.
            int rowCounter = 0;
            _report = rep;
            // A failure to unprotect is swallowed here; the IsProtected check below decides
            // whether the fill goes on.
            try
            {
                if (_mainDocument.Document.ActiveWorksheet.IsProtected)
                {
                    _mainDocument.Document.ActiveWorksheet.Unprotect("");
                }
            }
            catch (System.Exception)
            {
            }
            // If protection survives the attempt above, the fill stops with a message; _report has
            // already been replaced at that point.
            if (_mainDocument.Document.ActiveWorksheet.IsProtected)
            {
                MessageBox.Show("Active Sheet is protected!");
                return;
            }

            // The panel is marked as report-based before the row check, so handlers treat it as a
            // report sheet even when the report turns out to be empty.
            IsRepViewerBased = true;
            _mainDocument.Document.ActiveWorksheet.ClearContents(_mainDocument.Document.ActiveWorksheet.GetUsedRange());
            _mainDocument.Document.ActiveWorksheet.ClearFormats(_mainDocument.Document.ActiveWorksheet.GetUsedRange());
            _mainDocument.Document.ActiveWorksheet.ClearPrintRange();
            _mainDocument.Document.ActiveWorksheet.UnMergeCells(_mainDocument.Document.ActiveWorksheet.GetUsedRange());
            // An empty report stops here, after the clearing above and before protection, which
            // leaves a blank sheet that can be edited.
            if (rep.RepRows.Count == 0)
            {
                return;
            }
            // Title rows hidden by an earlier fill are shown again before the sheet is rewritten.
            if (_paramsRowCount > 0)
            {
                ActiveSheet().Rows.Unhide(0, _paramsRowCount);
            }

            // The merge list and the manual page breaks from the previous fill are dropped;
            // FillPageBreaks adds breaks again later if they are enabled.
            MergedRanges.Clear();
            _mainDocument.Document.ActiveWorksheet.HorizontalPageBreaks.Clear();

            // BeginUpdate batches every cell write until EndUpdate at the end of the method; all
            // the early returns above happen before it, so no update is left open.
            _mainDocument.Document.BeginUpdate();
            _mainDocument.FontFamily = Settings.FontFamily;
            _mainDocument.FontSize = Settings.GetFontSize();
            // Unlocks every cell across the sheet's full column span, A to XFD. CreateCell locks
            // only the cells it writes, so once the sheet is protected the rest of the grid stays
            // editable, and locked cells mark report data.
            _mainDocument.Document.ActiveWorksheet.Range["$A:$XFD"].Protection.Locked = false;
            // Title lines come from splitting ReportTitle on CRLF, one worksheet row per line.
            string[] repParams = rep.ReportTitle().Split(new string[] { "\r\n" }, StringSplitOptions.None);
            _paramsRowCount = 0;
            // Whether the title rows are visible follows the report-details check box at fill
            // time; ShowReportParams toggles them later.
            bool showParams = _chkReportDetails.IsChecked.Value;

            for (int i = 0; i <= repParams.GetUpperBound(0); i++)
            {
                // Each title line goes into column A of its own row: left-aligned, not wrapped, at
                // 80% of the configured font size, in a narrow column.
                DevExpress.Spreadsheet.Cell cell = ActiveSheet().Cells[i, 0];
                cell.Value = repParams[i];
                cell.Alignment.Horizontal = SpreadsheetHorizontalAlignment.Left;
                cell.Alignment.WrapText = false;
                cell.Font.Name = Settings.FontFamily.FamilyNames.FirstOrDefault().Value;
                cell.Font.Size = Settings.GetFontSize() * 0.8;
                cell.ColumnWidthInCharacters = 5d;
                if (showParams == false)
                {
                    ActiveSheet().Rows.Hide(i, i);
                }
            }
            // Split returns at least one element, so this adds the blank separator row between the
            // title and the report rows to the count.
            if (repParams.Length > 0)
            {
                _paramsRowCount = repParams.Length + 1;
            }

            // Holds the index of the first report row flagged as a table caption, or -1 when there
            // is none; only that first caption gets the auto filter.
            var filterRow = -1;
            for (int j = 0; j <= rep.RepRows.Count - 1; j++)
            {
                if ((rep.RepRows[j].IsTableCaption) && filterRow == -1)
                {
                    filterRow = Convert.ToInt32(j);
                }
                // The worksheet row is the report index plus _paramsRowCount; j is passed as well
                // so that CreateCell can look up the report row again.
                AddRepRow(rep.RepRows[j], rowCounter + _paramsRowCount, j);
                rowCounter++;
            }

            // The filter covers as many columns as the caption row's cells span in total, and runs
            // from the caption to the last report row. Example: spans 1, 2, 1 give cols 4, so with
            // _paramsRowCount 4, a caption at index 0 and 20 rows, the range is A5:D24. A failure
            // to apply the filter is ignored.
            if (filterRow != -1)
            {
                try
                {
                    int cols = 0;
                    for (int l = 0, _to = rep.RepRows[filterRow].RowCells.Count - 1; l <= _to; l++)
                        cols += rep.RepRows[filterRow].RowCells[l].ColumnSpan;
                    filterRow += _paramsRowCount;
                    CellRange range = _mainDocument.Document.ActiveWorksheet.Range.FromLTRB(0, filterRow, cols - 1, rep.RepRows.Count + _paramsRowCount - 1);
                    _mainDocument.Document.ActiveWorksheet.AutoFilter.Apply(range);
                }
                catch (Exception)
                {
                }
            }
            // Formulas recalculate automatically and automatic page breaks are turned off;
            // SetPrintSettings decides the page breaks later.
            _mainDocument.Document.DocumentSettings.Calculation.Mode = CalculationMode.Automatic;
            _mainDocument.Document.ActiveWorksheet.PrintOptions.AutoPageBreaks = false;
            if (repParams.Length > 0)
            {
                // Hides rows 0 through repParams.Length, which are the title lines and the blank
                // separator.
                ActiveSheet().Rows.Hide(0, repParams.GetUpperBound(0) + 1);
            }
            // Freezes the header rows. The argument is the report's unmovable header line count,
            // minus one, plus the height of the title block. Example: 2 header lines with
            // _paramsRowCount 4 pass 5.
            if (_report.UnmovableHeaderLinesCount > 0 || _paramsRowCount > 0)
            {
                _mainDocument.Document.ActiveWorksheet.FreezeRows(_report.UnmovableHeaderLinesCount - 1 + _paramsRowCount);
            }

            // Bar states are refreshed now that _report is set. Gridlines are then hidden and the
            // sheet is protected with an empty password, with inserting rows removed from the
            // default permissions. SetPrintSettings checks IsProtected, so protection has to come
            // before it.
            SetBarStates();
            _mainDocument.Document.ActiveWorksheet.ActiveView.ShowGridlines = false;
            _mainDocument.Document.ActiveWorksheet.Protect("", WorksheetProtectionPermissions.Default & ~WorksheetProtectionPermissions.InsertRows);
            SetCaption();
            SetPrintSettings(ActiveSheet().Index);
            _mainDocument.Document.EndUpdate();
        }

        /// <summary>
        /// Lets the user pick an Excel file and opens it in a new panel; a cancelled dialog does
        /// nothing. LoadFile runs before Show, so the functions Show registers go to the loaded
        /// workbook.
        /// </summary>
        public static void OpenFile()
        {
            OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog
            {
                FileName = "",
                DefaultExt = ".xlsx",
                Filter = "Excel documents (.xls)|*.xls;*.xlsx;*.xlsm"
            };

            bool? result = dlg.ShowDialog();

            if (result == true)
            {
                var filePath = dlg.FileName;
                AsSpreadSheet newSpread = new();
                newSpread.LoadFile(filePath);
                newSpread.Show();
            }
        }

        public void LoadFile(string filePath)
        {
            // Chooses the load format from the extension: .xlsx and .xlsm only on an exact match,
            // anything else as Xls.
            string extension = new System.IO.FileInfo(filePath).Extension;
            DocumentFormat format = DocumentFormat.Xls;
            if (extension == ".xlsx")
            {
                format = DocumentFormat.Xlsx;
            }
            else if (extension == ".xlsm")
            {
                format = DocumentFormat.Xlsm;
            }
            this._mainDocument.LoadDocument(filePath, format);
            // Custom functions are registered again because they are held by the workbook that was
            // just loaded.
            Settings.HostingEnvironment.InitSpreadsheetFunctions(_mainDocument.Document.ActiveWorksheet.Workbook.CustomFunctions);
        }

        /// <summary>
        /// The worksheet currently active in the control; most methods in this class act on it.
        /// </summary>
        public Worksheet ActiveSheet()
        {
            return _mainDocument.Document.ActiveWorksheet;
        }

        public SpreadsheetControl GetSpreadSheetControl()
        {
            return _mainDocument;
        }

        /// <summary>
        /// Applies page setup to one worksheet, where index -1 means the active one, and then sets
        /// the print range of the active worksheet. Runs before print, preview and PDF export,
        /// after the page setup dialog, and at the end of FillReport.
        /// </summary>
        public void SetPrintSettings(int index = -1)
        {
            Worksheet wSheet;
            if (index == -1)
            {
                wSheet = ActiveSheet();
            }
            else
            {
                wSheet = _mainDocument.Document.Worksheets[index];
            }

            // Pages print across first, then down.
            wSheet.PrintOptions.PageOrder = PageOrder.OverThenDown;
            // Settings are loaded through PrintInfo under "SPS_" plus the report name for a
            // protected report sheet, and under "SPS_" alone otherwise.
            if (IsRepViewerBased && wSheet.IsProtected)
            {
                _reportPrintInfo = new PrintInfo("SPS_" + _report.ReportName);
            }
            else
            {
                _reportPrintInfo = new PrintInfo("SPS_");
            }
            // PrintASInfo comes from a PrintInfo built with an empty key; every other setting
            // comes from the keyed one.
            var printInfo = new PrintInfo("");
            _reportPrintInfo.PrintASInfo = printInfo.PrintASInfo;
            wSheet.PrintOptions.AutoPageBreaks = false;

            wSheet.PrintOptions.Scale = _reportPrintInfo.ScalePercent;
            // Manual page breaks apply only to a protected report sheet. With breaks enabled,
            // FillPageBreaks adds the report's breaks and automatic breaks stay off; otherwise
            // manual breaks are cleared and automatic ones are turned on.
            if (IsRepViewerBased && wSheet.IsProtected)
            {
                if (_reportPrintInfo.EnablePageBreaks)
                {
                    FillPageBreaks();
                    _mainDocument.Document.ActiveWorksheet.PrintOptions.AutoPageBreaks = false;
                }
                else
                {
                    ActiveSheet().HorizontalPageBreaks.Clear();
                    _mainDocument.Document.ActiveWorksheet.PrintOptions.AutoPageBreaks = true;
                }
            }

            // Gridlines are printed only when ShowLines is set.
            _mainDocument.Document.ActiveWorksheet.PrintOptions.PrintGridlines = _reportPrintInfo.ShowLines;


            // The paper is A4, and the orientation is landscape only when PaperOrientation is
            // exactly "Landscape". Margins are the stored values times 100, and the header margin
            // is zero.
            if (wSheet.ActiveView is not null)
            {
                wSheet.ActiveView.PaperKind = DevExpress.Drawing.Printing.DXPaperKind.A4;
                wSheet.ActiveView.Orientation = _reportPrintInfo.PaperOrientation == "Landscape" ? DevExpress.Spreadsheet.PageOrientation.Landscape : DevExpress.Spreadsheet.PageOrientation.Portrait;
                wSheet.ActiveView.Margins.Left = _reportPrintInfo.MarginLeft * 100;
                wSheet.ActiveView.Margins.Right = _reportPrintInfo.MarginRight * 100;
                wSheet.ActiveView.Margins.Top = _reportPrintInfo.MarginTop * 100;
                wSheet.ActiveView.Margins.Bottom = _reportPrintInfo.MarginBottom * 100;
                wSheet.ActiveView.Margins.Header = 0;

                    WorksheetHeaderFooterOptions wSheetOptions = _mainDocument.Document.ActiveWorksheet.HeaderFooterOptions;
                    wSheetOptions.AlignWithMargins = true;
                    // Today's date goes on the left of the odd and even page footers when
                    // PrintDate is set. When PrintPageNumbers is set, "Page &P of &N" goes on the
                    // right of the first, odd and even page footers; &P and &N are the standard
                    // footer codes for the current page and the page count.
                    if (_reportPrintInfo.PrintDate)
                    {
                        wSheetOptions.EvenFooter.Left = DateTime.Now.FormatDDMMYY();
                        wSheetOptions.OddFooter.Left = DateTime.Now.FormatDDMMYY();
                    }

                    var headerText = _reportPrintInfo.PrintCompanyName;
                    if (_reportPrintInfo.PrintPageNumbers)
                    {
                        wSheetOptions.FirstFooter.Right = string.Format("Page {0} of {1}", "&P", "&N");
                        wSheetOptions.OddFooter.Right = string.Format("Page {0} of {1}", "&P", "&N");
                        wSheetOptions.EvenFooter.Right = string.Format("Page {0} of {1}", "&P", "&N");
                    }
                }


            // A selection counts as multiple when any selected range is not merged and differs
            // from the single active cell. Example: selecting B2:C5 prints only that block
            // intersected with the used range, while clicking a single cell falls through to the
            // report rule below.
            CellRange usedRange = ActiveSheet().GetUsedRange();
            IList<CellRange> selectedRanges = ActiveSheet().GetSelectedRanges();
            bool multipleSelected = false;
            foreach (var range in selectedRanges)
            {
                if (!range.IsMerged && range.GetReferenceA1() != ActiveSheet().SelectedCell.GetReferenceA1())
                {
                    multipleSelected = true;
                    break;
                }
            }

            if (multipleSelected)
            {
                // Only the intersections with the used range become print ranges, so selected
                // cells outside the used range are not printed.
                ActiveSheet().ClearPrintRange();
                foreach (var range in selectedRanges)
                {
                    CellRange intersect = usedRange.Intersect(range);
                    if (intersect is not null)
                    {
                        ActiveSheet().AddPrintRange(intersect);
                    }
                }
            }
            else
            {
                // With no real selection on a protected report sheet, the print range covers the
                // used width down to the last used row. It starts at row _paramsRowCount-1, the
                // blank separator, when PrintHeader is "DoNotPrint", and otherwise at row 0,
                // including the title lines. Example: _paramsRowCount 4 starts the range at row
                // index 3.
                if (IsRepViewerBased && ActiveSheet().IsProtected && _paramsRowCount > 0)
                {
                    if (_reportPrintInfo.PrintHeader == "DoNotPrint")
                    {
                        ActiveSheet().SetPrintRange(ActiveSheet().GetUsedRange().Intersect(ActiveSheet().Range.FromLTRB(0, _paramsRowCount - 1, usedRange.RightColumnIndex, usedRange.BottomRowIndex)));
                    }
                    else
                    {
                        ActiveSheet().SetPrintRange(ActiveSheet().Range.FromLTRB(0, 0, usedRange.RightColumnIndex, usedRange.BottomRowIndex));
                    }
                }
            }
        }
        /// <summary>
        /// Largest cell count seen in any added row; it only grows, since FillReport does not reset
        /// it.
        /// </summary>
        public int MaxColumnsCount { get; set; } = 1;

        /// <summary>
        /// Writes one report row at worksheet row rowNum. Styles and widths are resolved first;
        /// then each cell starts at the running sum of the previous cells' ColumnSpan. Example:
        /// spans 2, 1, 3 put the cells at columns 0, 2 and 3, the last one covering columns 3 to 5.
        /// </summary>
        private void AddRepRow(AsRepRow repRow, int rowNum, int rowInfoNum)
        {
            List<AsRepRowCell> rowCells = repRow.RowCells;
            GetRowSizeAndStyle(repRow);
            int cellcount = 0;
            if (rowCells.Count > MaxColumnsCount)
            {
                MaxColumnsCount = rowCells.Count;
            }

            for (int i = 0; i <= rowCells.Count - 1; i++)
            {
                // For i == 0 cellcount is still 0, so both branches pass the same column.
                if (i == 0)
                {
                    CreateCell(rowNum, rowCells[i], i, rowInfoNum);
                }
                else
                {
                    CreateCell(rowNum, rowCells[i], cellcount, rowInfoNum);
                }

                cellcount = cellcount + rowCells[i].ColumnSpan;
            }
        }

        /// <summary>
        /// Fallback width for a column or cell whose width is zero: 250 for text, 80 for dates, and
        /// 50 for currency, boolean and anything else. CreateCell later multiplies it by 3.1.
        /// </summary>
        private static double DefaultColWidth(AsRepColStyle style)
        {
            double defaultWidth;
            switch (style)
            {
                case AsRepColStyle.TextStyle:
                    defaultWidth = 250;
                    break;
                case AsRepColStyle.CurrencyStyle:
                    defaultWidth = 50;
                    break;
                case AsRepColStyle.BooleanStyle:
                    defaultWidth = 50;
                    break;
                case AsRepColStyle.DateStyle:
                    defaultWidth = 80;
                    break;
                default:
                    defaultWidth = 50;
                    break;
            }

            return defaultWidth;
        }

        /// <summary>
        /// Fills in WidthD and the style properties of each cell in repRow. When _report.TablesDefs
        /// has an entry for the row's BlockName, widths come from that block's column definitions.
        /// Otherwise each cell keeps its own width, with a default by value style, and is styled
        /// from the row alone.
        /// </summary>
        private void GetRowSizeAndStyle(AsRepRow repRow)
        {
            FormatRow(repRow);
            List<AsRepRowCell> rowCells = repRow.RowCells;
            if (_report.TablesDefs.TryGetValue(repRow.BlockName, out var colGroup))
            {
                // Widths are recomputed from zero, and spans below 1 are raised to 1, so every
                // cell covers at least one column definition.
                for (int i = 0; i <= rowCells.Count - 1; i++)
                {
                    rowCells[i].WidthD = 0;
                    if (rowCells[i].ColumnSpan < 1)
                    {
                        rowCells[i].ColumnSpan = 1;
                    }
                }
                // j is the index of the first column definition covered by cell i. A cell's width
                // is the sum over its span, using DefaultColWidth where a definition's width is 0.
                // Example: spans 2, 1 over definitions of width 0 (text), 120 and 60 give 250+120
                // = 370 for the first cell and 60 for the second. Each cell is styled from the
                // definition at its first column only.
                int j = 0;
                for (int i = 0; i <= rowCells.Count - 1; i++)
                {
                    for (int r = j; r <= j + rowCells[i].ColumnSpan - 1; r++)
                    {
                        if (colGroup.ColumnDefinitions[r].WidthD == 0)
                        {
                            rowCells[i].WidthD = rowCells[i].WidthD + DefaultColWidth(colGroup.ColumnDefinitions[r].ValuesStyle);
                        }
                        else
                        {
                            rowCells[i].WidthD = rowCells[i].WidthD + colGroup.ColumnDefinitions[r].WidthD;
                        }
                    }

                    FormatCell(rowCells[i], colGroup.ColumnDefinitions[j], repRow);

                    // Both branches advance j by ColumnSpan, since the span is at least 1 after
                    // the clamp above.
                    if (rowCells[i].ColumnSpan > 1)
                    {
                        j = j + rowCells[i].ColumnSpan;
                    }
                    else
                    {
                        j++;
                    }
                }
            }
            else
            {
                for (int i = 0; i <= rowCells.Count - 1; i++)
                {
                    if (rowCells[i].WidthD == 0)
                    {
                        rowCells[i].WidthD = DefaultColWidth(rowCells[i].ValueStyle);
                    }

                    FormatCell(rowCells[i], repRow);
                }
            }

        }

        /// <summary>
        /// Copies the row's FontStyle, FontWeight and FontSize from its StyleCollection into the
        /// typed properties when those keys are present; the stored objects are cast directly, so
        /// they must already be of those types.
        /// </summary>
        private static void FormatRow(AsRepRow repRow)
        {
            object rCol;
            if (repRow.StyleCollection.TryGetValue("FontStyle", out rCol))
            {
                repRow.FontStyle = (FontStyle)rCol;
            }

            if (repRow.StyleCollection.TryGetValue("FontWeight", out rCol))
            {
                repRow.FontWeight = (FontWeight)rCol;
            }

            if (repRow.StyleCollection.TryGetValue("FontSize", out rCol))
            {
                repRow.FontSize = (int)rCol;
            }

            if (repRow.RowType == AsRepRowType.Cells)
            {
                int columnCount = repRow.RowCells.Count;
            }
        }

        /// <summary>
        /// Fallback row style when no other source supplies one. FontStyle and FontWeight return
        /// Normal before the row style is examined, FontSize returns 10 for every row style, and
        /// any other key returns null.
        /// </summary>
        private static object DefaultRowFormat(AsRepRow repRow, string formatKey)
        {
            var fontSize = 10;
            if (formatKey == "FontStyle")
            {
                return FontStyles.Normal;
            }
            else if (formatKey == "FontWeight")
            {
                return FontWeights.Normal;
            }

            switch (repRow.RowStyle)
            {
                case AsRepRowStyle.CaptionRow:
                    {
                        if (formatKey == "FontWeight")
                        {
                            return FontWeights.Bold;
                        }
                        else if (formatKey == "FontSize")
                        {
                            return fontSize;
                        }

                        break;
                    }
                case AsRepRowStyle.TableColumnsHeader:
                    {
                        if (formatKey == "FontWeight")
                        {
                            return FontWeights.Bold;
                        }
                        else if (formatKey == "FontSize")
                        {
                            return fontSize;
                        }

                        break;
                    }

                default:
                    {
                        if (formatKey == "FontWeight")
                        {
                            return FontWeights.Normal;
                        }
                        else if (formatKey == "FontSize")
                        {
                            return fontSize;
                        }

                        break;
                    }
            }

            return null;
        }

        // Column Cell
        private static void FormatCell(AsRepRowCell repRowCell, AsRepColumn repColumn, AsRepRow repRow)
        {
            // Resolves a table cell's style. For each property the cell's own StyleCollection key
            // is checked first. While that key is missing, the row's StyleCollection is tried for
            // font properties, then the column's Caption* or Data* key, chosen by whether the row
            // is a table caption, and then a fallback. The fallbacks are left alignment,
            // DefaultRowFormat fonts, currency length 16 with precision 2, and a transparent
            // background; the foreground has no fallback.
            object rCol;
            AsRepColumn repCol = repColumn;
            AsRepRow rRow = repRow;

            // Alignment skips the row level: only the column's CaptionAlignment or DataAlignment
            // is consulted.
            if (!repRowCell.StyleCollection.ContainsKey("Alignment"))
            {
                if (rRow.IsTableCaption)
                {
                    if (repCol.StyleCollection.TryGetValue("CaptionAlignment", out rCol))
                    {
                        repRowCell.Alignment = (TextAlignment)rCol;
                    }
                }
                else
                {
                    if (repCol.StyleCollection.TryGetValue("DataAlignment", out rCol))
                    {
                        repRowCell.Alignment = (TextAlignment)rCol;
                    }
                }
            }

            if (!repRowCell.StyleCollection.ContainsKey("Alignment"))
            {
                repRowCell.Alignment = TextAlignment.Left;
            }

            if (!repRowCell.StyleCollection.ContainsKey("FontWeight"))
            {
                if (rRow.StyleCollection.TryGetValue("FontWeight", out rCol))
                {
                    repRowCell.FontWeight = (FontWeight)rCol;
                }
                else if (rRow.IsTableCaption)
                {
                    if (repCol.StyleCollection.TryGetValue("CaptionFontWeight", out rCol))
                    {
                        repRowCell.FontWeight = (FontWeight)rCol;
                    }
                }
                else
                {
                    if (repCol.StyleCollection.TryGetValue("DataFontWeight", out rCol))
                    {
                        repRowCell.FontWeight = (FontWeight)rCol;
                    }
                }
            }

            // The FontWeight and FontStyle fallbacks come from DefaultRowFormat and are cast back
            // to the WPF types it returns.
            if (!repRowCell.StyleCollection.ContainsKey("FontWeight"))
            {
                repRowCell.FontWeight = (FontWeight)DefaultRowFormat(rRow, "FontWeight");
            }

            if (!repRowCell.StyleCollection.ContainsKey("FontStyle"))
            {
                if (rRow.StyleCollection.TryGetValue("FontStyle", out rCol))
                {
                    repRowCell.FontStyle = (FontStyle)rCol;
                }
                else if (rRow.IsTableCaption)
                {
                    if (repCol.StyleCollection.TryGetValue("CaptionFontStyle", out rCol))
                    {
                        repRowCell.FontStyle = (FontStyle)rCol;
                    }
                }
                else
                {
                    if (repCol.StyleCollection.TryGetValue("DataFontStyle", out rCol))
                    {
                        repRowCell.FontStyle = (FontStyle)rCol;
                    }
                }
            }

            if (!repRowCell.StyleCollection.ContainsKey("FontStyle"))
            {
                repRowCell.FontStyle = (FontStyle)DefaultRowFormat(rRow, "FontStyle");
            }

            if (!repRowCell.StyleCollection.ContainsKey("FontSize"))
            {
                if (rRow.StyleCollection.TryGetValue("FontSize", out rCol))
                {
                    repRowCell.FontSize = (int)rCol;
                }
                else if (rRow.IsTableCaption)
                {
                    if (repCol.StyleCollection.TryGetValue("CaptionFontSize", out rCol))
                    {
                        repRowCell.FontSize = (int)rCol;
                    }
                }
                else
                {
                    if (repCol.StyleCollection.TryGetValue("DataFontSize", out rCol))
                    {
                        repRowCell.FontSize = (int)rCol;
                    }
                }
            }

            if (!repRowCell.StyleCollection.ContainsKey("FontSize"))
            {
                repRowCell.FontSize = Convert.ToInt32(DefaultRowFormat(rRow, "FontSize"));
            }

            if (!repRowCell.StyleCollection.ContainsKey("CurrencyLen"))
            {
                if (repCol.StyleCollection.TryGetValue("CurrencyLen", out rCol))
                {
                    repRowCell.CurrencyLen = (short)rCol;
                }
            }

            if (!repRowCell.StyleCollection.ContainsKey("CurrencyLen"))
            {
                repRowCell.CurrencyLen = 16;
            }

            if (!repRowCell.StyleCollection.ContainsKey("CurrencyPrecision"))
            {
                if (repCol.StyleCollection.TryGetValue("CurrencyPrecision", out rCol))
                {
                    repRowCell.CurrencyPrecision = (short)rCol;
                }
            }

            if (!repRowCell.StyleCollection.ContainsKey("CurrencyPrecision"))
            {
                repRowCell.CurrencyPrecision = 2;
            }

            // Borders are tested by content, not by a StyleCollection key: a null or empty
            // collection means the cell takes the column's caption or data borders.
            if ((repRowCell.Borders == null) || repRowCell.Borders.Count == 0)
            {
                if (rRow.IsTableCaption)
                {
                    if (repCol.StyleCollection.TryGetValue("CaptionBorders", out rCol) == true)
                    {
                        repRowCell.Borders = (ObservableCollection<BorderType>)rCol;
                    }
                }
                else
                {
                    if (repCol.StyleCollection.TryGetValue("DataBorders", out rCol) == true)
                    {
                        repRowCell.Borders = (ObservableCollection<BorderType>)rCol;
                    }
                }
            }

            if (!repRowCell.StyleCollection.ContainsKey("BackgroundColor"))
            {
                if (rRow.IsTableCaption)
                {
                    if (repCol.StyleCollection.TryGetValue("CaptionBackgroundColor", out rCol))
                    {
                        repRowCell.BackGround = (Color)rCol;
                    }
                }
                else
                {
                    if (repCol.StyleCollection.TryGetValue("DataBackgroundColor", out rCol))
                    {
                        repRowCell.BackGround = (Color)rCol;
                    }
                }
            }
            if (!repRowCell.StyleCollection.ContainsKey("BackgroundColor"))
            {
                repRowCell.BackGround = Colors.Transparent;
            }

            if (!repRowCell.StyleCollection.ContainsKey("ForeGroundColor"))
            {
                if (rRow.IsTableCaption)
                {
                    if (repCol.StyleCollection.TryGetValue("CaptionForegroundColor", out rCol))
                    {
                        repRowCell.ForeGround = (Color)rCol;
                    }
                }
                else
                {
                    if (repCol.StyleCollection.TryGetValue("DataForegroundColor", out rCol))
                    {
                        repRowCell.ForeGround = (Color)rCol;
                    }
                }
            }
        }

        // Row Cell
        private static void FormatCell(AsRepRowCell repRowCell, AsRepRow repRow)
        {
            // Styles a cell whose row has no table definition. Alignment falls back to left, and
            // each font property not set on the cell comes from the row's StyleCollection or else
            // from DefaultRowFormat. Currency, border and colour settings are left as the cell has
            // them.
            object rCol;
            AsRepRow rRow = repRow;
            if (!repRowCell.StyleCollection.ContainsKey("Alignment"))
            {
                repRowCell.Alignment = TextAlignment.Left;
            }
            
            if (!repRowCell.StyleCollection.ContainsKey("FontWeight"))
            {
                if (rRow.StyleCollection.TryGetValue("FontWeight", out rCol))
                {
                    repRowCell.FontWeight = (FontWeight)rCol;
                }
                else
                { 
                    repRowCell.FontWeight = (FontWeight)DefaultRowFormat(rRow, "FontWeight");
                }
            }

            if (!repRowCell.StyleCollection.ContainsKey("FontStyle"))
            {
                if (rRow.StyleCollection.TryGetValue("FontStyle", out rCol))
                {
                    repRowCell.FontStyle = (FontStyle)rCol;
                }
                else
                {
                    repRowCell.FontStyle = (FontStyle)DefaultRowFormat(rRow, "FontStyle");
                }
            }

            if (!repRowCell.StyleCollection.ContainsKey("FontSize"))
            {
                if (rRow.StyleCollection.TryGetValue("FontSize", out rCol))
                {
                    repRowCell.FontSize = (int)rCol;
                }
                else
                { 
                    repRowCell.FontSize = Convert.ToInt32(DefaultRowFormat(rRow, "FontSize"));
                }
            }
        }

        /// <summary>
        /// Turns the active row brush from Settings into a System.Drawing colour for the
        /// spreadsheet API; the brush is cast to SolidColorBrush, so it must be one.
        /// </summary>
        private static System.Drawing.Color GetColor()
        {
            Color c = ((SolidColorBrush)Settings.GetActiveRowBrush()).Color;
            return System.Drawing.Color.FromArgb(c.A, c.R, c.G, c.B);
        }

        /// <summary>
        /// Writes one report cell to worksheet row rowNum, starting at column cellNum. A cell
        /// spanning several columns is merged first and recorded in MergedRanges. Borders go on the
        /// whole range; value and font are set afterwards.
        /// </summary>
        private void CreateCell(int rowNum, AsRepRowCell cell, int cellNum, int rowInfoNum)
        {
            Worksheet wSheet = _mainDocument.Document.ActiveWorksheet;
            CellRange wsCell = wSheet.Range.FromLTRB(cellNum, rowNum, cellNum + cell.ColumnSpan - 1, rowNum);
            if (cell.ColumnSpan > 1)
            {
                wsCell.Merge(MergeCellsMode.IgnoreIntersections);
                MergedRanges.Add(wsCell);
            }

            // AllBorders draws medium white lines on all four sides and fills the range with the
            // active row colour. Otherwise only the first side found, in the order left, top,
            // right, bottom, gets a medium line in the active row colour, even when the collection
            // lists several sides.
            if (cell.Borders is not null)
            {
                if (cell.Borders.Count > 0)
                {
                    if (cell.Borders.Contains(BorderType.AllBorders))
                    {
                        wsCell.Borders.BottomBorder.Color = System.Drawing.Color.White;
                        wsCell.Borders.BottomBorder.LineStyle = BorderLineStyle.Medium;
                        wsCell.Borders.LeftBorder.Color = System.Drawing.Color.White;
                        wsCell.Borders.LeftBorder.LineStyle = BorderLineStyle.Medium;
                        wsCell.Borders.TopBorder.Color = System.Drawing.Color.White;
                        wsCell.Borders.TopBorder.LineStyle = BorderLineStyle.Medium;
                        wsCell.Borders.RightBorder.Color = System.Drawing.Color.White;
                        wsCell.Borders.RightBorder.LineStyle = BorderLineStyle.Medium;
                        wsCell.FillColor = GetColor();
                    }
                    else if (cell.Borders.Contains(BorderType.LeftBorder))
                    {
                        wsCell.Borders.LeftBorder.Color = GetColor();
                        wsCell.Borders.LeftBorder.LineStyle = BorderLineStyle.Medium;
                    }
                    else if (cell.Borders.Contains(BorderType.TopBorder))
                    {
                        wsCell.Borders.TopBorder.Color = GetColor();
                        wsCell.Borders.TopBorder.LineStyle = BorderLineStyle.Medium;
                    }
                    else if (cell.Borders.Contains(BorderType.RightBorder))
                    {
                        wsCell.Borders.RightBorder.Color = GetColor();
                        wsCell.Borders.RightBorder.LineStyle = BorderLineStyle.Medium;
                    }
                    else if (cell.Borders.Contains(BorderType.BottomBorder))
                    {
                        wsCell.Borders.BottomBorder.Color = GetColor();
                        wsCell.Borders.BottomBorder.LineStyle = BorderLineStyle.Medium;
                    }
                }
            }

            // After merging, the target narrows to the top-left cell, which holds the merged
            // value, so value and font formatting land there.
            if (cell.ColumnSpan > 1)
            {
                wsCell = wSheet.Cells[rowNum, cellNum];
            }

            // A currency cell whose value is numeric gets a number format chosen by its decimal
            // count. The precision is the length of the text that Mid returns after the position
            // InStr finds for ".", and 0 when no dot is found. The value written is CurrencyFormat
            // with length 16 at that precision, aligned right.
            if (cell.ValueStyle == AsRepColStyle.CurrencyStyle && cell.Value.ToString().IsNumeric())
            {
                int m = cell.ValueToString.InStr(".", true);
                int precision;
                if (m > 0)
                {
                    precision = cell.ValueToString.Mid(m + 1).Length;
                }
                else
                {
                    precision = 0;
                }
                wsCell.NumberFormat = GetExcelNumberFormatByPrecision(precision);
                wsCell.Value = Convert.ToDecimal(cell.Value).CurrencyFormat(16, (short)precision);
                wsCell.Alignment.Horizontal = SpreadsheetHorizontalAlignment.Right;
                wsCell.Alignment.WrapText = false;
            }
            else
            {
                // Dates are written as DateTime with the dd/mm/yy format; a date-style cell whose
                // value is not a DateTime falls through to the text branch.
                if (cell.ValueStyle == AsRepColStyle.DateStyle & cell.Value is DateTime)
                {
                    wsCell.Value = Convert.ToDateTime(cell.Value);
                    wsCell.Alignment.Horizontal = SpreadsheetHorizontalAlignment.Left;
                    wsCell.Alignment.WrapText = false;
                    wsCell.NumberFormat = "dd/mm/yy";
                }
                else
                {
                    // Booleans show as Yes or No, centred; the value is cast to bool.
                    if (cell.ValueStyle == AsRepColStyle.BooleanStyle)
                    {
                        wsCell.Value = ((bool)cell.Value == true ? "Yes" : "No");
                        wsCell.Alignment.Horizontal = SpreadsheetHorizontalAlignment.Center;
                        wsCell.Alignment.WrapText = false;
                    }
                    else
                    {
                        // Anything else is written as text and aligned from the resolved
                        // Alignment; any value not mapped here is centred.
                        wsCell.Value = Convert.ToString(cell.Value);
                        switch (cell.Alignment)
                        {
                            case TextAlignment.Right:
                                wsCell.Alignment.Horizontal = SpreadsheetHorizontalAlignment.Right;
                                break;
                            case TextAlignment.Left:
                                wsCell.Alignment.Horizontal = SpreadsheetHorizontalAlignment.Left;
                                break;
                            case TextAlignment.Center:
                                wsCell.Alignment.Horizontal = SpreadsheetHorizontalAlignment.Center;
                                break;
                            case TextAlignment.Justify:
                                wsCell.Alignment.Horizontal = SpreadsheetHorizontalAlignment.Justify;
                                break;
                            default:
                                wsCell.Alignment.Horizontal = SpreadsheetHorizontalAlignment.Center;
                                break;
                        }
                        // Wrapping is off for rows with a single cell and for merged cells; all
                        // other text cells wrap within their column.
                        if (_report.RepRows[rowInfoNum].RowCells.Count == 1 || cell.ColumnSpan > 1)
                        {
                            wsCell.Alignment.WrapText = false;
                        }
                        else
                        {
                            wsCell.Alignment.WrapText = true;
                        }
                    }
                }
            }
            // The font colour is set only when ForeGround has a ColorContext.
            if (cell.ForeGround.ColorContext is not null)
            {
                wsCell.Font.Color = System.Drawing.Color.FromArgb(cell.ForeGround.A, (int)cell.ForeGround.R, cell.ForeGround.G, cell.ForeGround.B);
            }
            wsCell.Font.Size = cell.FontSize;
            const double charWidthRatio = 3.1;
            // Caption rows and bold cells are bold at 90% of the resolved size; other cells keep
            // that size.
            if (cell.FontWeight == FontWeights.Bold | _report.RepRows[rowInfoNum].IsTableCaption)
            {
                wsCell.Font.Bold = true;
                wsCell.Font.Size = cell.FontSize * 0.9;
            }
            if (cell.FontStyle == FontStyles.Italic)
            {
                wsCell.Font.Italic = true;
            }
            wsCell.Alignment.Vertical = SpreadsheetVerticalAlignment.Center;
            // Column widths are set only from rows with more than one cell, and only by
            // single-column cells. The width is WidthD times 3.1, applied when the cell is on
            // worksheet row 0 or when the column is narrower, so otherwise columns only widen.
            // Example: WidthD 80 asks for 248, and a column already at 300 stays at 300.
            if (_report.RepRows[rowInfoNum].RowCells.Count > 1)
            {
                if (wsCell.TopRowIndex == 0 || wsCell.Worksheet.Columns[wsCell.LeftColumnIndex].Width < cell.WidthD * charWidthRatio)
                {
                    if (cell.ColumnSpan == 1)
                    {
                        wsCell.Worksheet.Columns[wsCell.LeftColumnIndex].Width = cell.WidthD * charWidthRatio;
                    }
                }
            }
            wsCell.Font.Name = Settings.FontFamily.FamilyNames.FirstOrDefault().Value;
            // Every cell written here is locked: with the sheet protected this blocks edits, and
            // ShowSPSMenu uses the lock to trim the context menu.
            wsCell.Protection.Locked = true;
        }

        /// <summary>
        /// Replaces the cell context menu of a protected report sheet with a mix of built-in items
        /// and the report viewer's row commands. The selected row is mapped to a report row by
        /// subtracting _paramsRowCount, and rows past the last report row keep the default menu.
        /// </summary>
        private void ShowSPSMenu(object sender, DevExpress.Xpf.Spreadsheet.Menu.PopupMenuShowingEventArgs e)
        {
            // show if IsRepViewerBased and sheet is protected yet
            if (IsRepViewerBased == false || ActiveSheet().IsProtected == false)
                return;

            // Only the general cell menu is changed; other menu types keep their defaults.
            if (e.MenuType != DevExpress.Xpf.Spreadsheet.SpreadsheetMenuType.CellGeneral)
                return;
            int rowIndex = _mainDocument.Document.Worksheets.ActiveWorksheet.SelectedCell.TopRowIndex - _paramsRowCount;
            if (rowIndex > _report.RepRows.Count - 1)
                return;
            // On a locked report cell every built-in item except Copy is hidden; on an unlocked
            // cell all of them are shown.
            bool isCellImmutable = false;
            if (_mainDocument.ActiveWorksheet.SelectedCell.Protection.Locked)
            {
                isCellImmutable = true;
            }
            // The report builds its context menu for the row's HiddenData and exposes it as
            // ReportContextMenu.
            _report.Report.GetContextMenu(_report.RepRows[rowIndex].HiddenData);
            PopupMenu menu = _report.ReportContextMenu;
            // Items added by an earlier showing carry the category "AS Items" and are removed, so
            // they do not pile up across showings; an exception for any one item is ignored.
            foreach (BarItemLinkBase oldMenuLink in e.Menu.ItemLinks)
            {
                try
                {
                    if (oldMenuLink is BarItemLink oldBarItemLink)
                    {
                        if (oldBarItemLink.Item.CategoryName == "AS Items")
                        {
                            e.Menu.ItemLinks.Remove(oldMenuLink);
                        }
                        else
                        {
                            if (isCellImmutable)
                            {
                                if (oldBarItemLink.Item.Content.ToString() != "Copy")
                                {
                                    oldMenuLink.IsVisible = false;
                                }
                                else if (isCellImmutable == false)
                                {
                                    oldMenuLink.IsVisible = true;
                                }
                            }
                            else
                            {
                                oldMenuLink.IsVisible = true;
                            }

                        }
                    }
                }
                catch (Exception ex)
                {

                }
            }

            // Rows without HiddenData get no report commands.
            if (_report.RepRows[rowIndex].HiddenData is null)
                return;
            // Each enabled report button is mirrored by a new item with the same glyph and
            // content, tagged with the original button. ExecMenuFunction clicks that original
            // after setting the active row. New items go into BarManager.Items as well as into the
            // menu.
            foreach (BarItemLink reportMenuLink in ((System.Collections.IEnumerable)menu.ItemLinks).Cast<BarItemLink>())
            {
                var item = reportMenuLink.Item as BarButtonItem;
                if (item is not null && item.IsEnabled == true)
                {
                    var barButtonItem = new DevExpress.Xpf.Bars.BarButtonItem
                    {
                        Glyph = item.Glyph,
                        Content = item.Content,
                        CategoryName = "AS Items",
                        Tag = item
                    };
                    barButtonItem.ItemClick += new SafeEventHandler<ItemClickEventArgs>(ExecMenuFunction).Handler;
                    BarManager.Items.Add(barButtonItem);
                    e.Menu.ItemLinks.Add((BarItemLinkBase)barButtonItem.CreateLink());
                }
            }
        }

        /// <summary>
        /// After the base handling, a ribbon button whose Tag holds a report viewer button, as set
        /// by SetBarStates, forwards the click to it. The report's active row is first set from the
        /// selected cell, and buttons without a Tag stop here.
        /// </summary>
        protected override void BarManager_ItemClick(object sender, ItemClickEventArgs e)
        {
            base.BarManager_ItemClick(sender, e);
            var item = e.Item as BarButtonItem;
            if (item is not null)
            {
                
                    var barButtonItem = (BarButtonItem)item.Tag;
                    if (barButtonItem is null)
                        return;
                _report.ActiveRow.ActiveRow = _mainDocument.ActiveWorksheet.SelectedCell.TopRowIndex - _paramsRowCount;
                barButtonItem.PerformClick();
            }
        }
        /// <summary>
        /// Handles the mirrored context menu items; it does nothing unless the sheet is protected,
        /// and it maps rows the same way as the ribbon forwarding does.
        /// </summary>
        private void ExecMenuFunction(object sender, ItemClickEventArgs e)
        {
            if (ActiveSheet().IsProtected == false)
                return;
            var menuItem = (BarButtonItem)sender;
            var barButtonItem = (BarButtonItem)menuItem.Tag;
            if (barButtonItem is null)
                return;
            _report.ActiveRow.ActiveRow = _mainDocument.ActiveWorksheet.SelectedCell.TopRowIndex - _paramsRowCount;
            barButtonItem.PerformClick();
        }

        /// <summary>
        /// Caption and tooltip come from the report in report mode and are empty otherwise. Runs
        /// after fills, after dialogs, and whenever LayoutUpdated sees a new file name.
        /// </summary>
        private void SetCaption()
        {
            if (IsRepViewerBased)
            {
                Caption = _report.Report.Caption().ToString();
                ToolTip = _report.ReportTitle();
            }
            else
            {
                Caption = "";
                ToolTip = "";
            }
            // When the document has a file name, only the name part is appended to the caption in
            // brackets, while the tooltip gets the full path.
            if (!string.IsNullOrWhiteSpace(_mainDocument.Options.Save.CurrentFileName))
            {
                string fileName = new System.IO.FileInfo(_mainDocument.Options.Save.CurrentFileName).Name;
                Caption += "(" + fileName + ")";
                if (IsRepViewerBased == false)
                {
                    ToolTip = _mainDocument.Options.Save.CurrentFileName;
                }
                else
                {
                    ToolTip = _report.ReportTitle() + "\r\n" + _mainDocument.Options.Save.CurrentFileName;
                }
            }
        }

        /// <summary>
        /// Adds a manual break before each report row whose index is a key in _report.pageBreaks,
        /// shifted by _paramsRowCount. Example: break key 10 with _paramsRowCount 4 puts the break
        /// at worksheet row 14.
        /// </summary>
        private void FillPageBreaks()
        {
            for (int i = 0; i <= _report.RepRows.Count - 1; i++)
            {
                if (_report.pageBreaks.ContainsKey(i))
                {
                    _mainDocument.Document.ActiveWorksheet.HorizontalPageBreaks.Add(i + _paramsRowCount);
                }
            }
        }
	   /// <summary>
	   /// Number format with thousands separators and 1 to 4 decimals, with negatives in red
	   /// parentheses; precision 0, or anything above 4, gets the integer format.
	   /// </summary>
	   private static string GetExcelNumberFormatByPrecision(int precision)
	   {
		  switch (precision)
		  {
			 case 1:
				return "#,##0.0;[Red](#,##0.0)";
			 case 2:
				return "#,##0.00;[Red](#,##0.00)";
			 case 3:
				return "#,##0.000;[Red](#,##0.000)";
			 case 4:
				return "#,##0.0000;[Red](#,##0.0000)";
			 default:
				return "#,##0;[Red](#,##0)";
		  }
	   }

        /// <summary>
        /// Double-clicking a cell on a protected report sheet runs the report's default function
        /// for that row and marks the event handled. Double-clicks on anything other than a cell
        /// control, or below the last report row, are left alone.
        /// </summary>
        private void MyDocument_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (e.OriginalSource is not DevExpress.Xpf.Spreadsheet.Internal.CellControl)
                return;
            if (ActiveSheet().IsProtected && IsRepViewerBased)
            {
                int rowIndex = _mainDocument.Document.Worksheets.ActiveWorksheet.SelectedCell.TopRowIndex - _paramsRowCount;
                if (rowIndex > _report.RepRows.Count - 1)
                    return;
                _report.ActiveRow.ActiveRow = rowIndex;
                _report.ExecDefaultFunction();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Shows the sum of the selected cells in the status bar. Each range is clipped to the used
        /// range, and cells are keyed by sheet name, row and column, so overlapping ranges count
        /// each cell once. Numeric cells add their value, text cells add only when Decimal.TryParse
        /// succeeds, and everything else is skipped. Example: A1:A2 holding 5 and "3", plus an
        /// overlapping A2:A3 where A3 is "x", give 8. Any exception shows Sum= 0.00.
        /// </summary>
        private void FlowDocument_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                decimal sum = 0;
                IList<CellRange> cells = _mainDocument.GetSelectedRanges();
                Dictionary<string, string> uniqueCellsDic = new Dictionary<string, string>();
                CellValue cellValue;
                decimal OutValue = 0;

                foreach (var cr in cells)
                {
                    // Get the corresponding worksheet for the cell range.
                    Worksheet ws = cr.Worksheet;
                    // Get used sell range 
                    var wsUsedRange = ws.GetUsedRange();
                    // Get the intersection of the worksheet's used range and the found cell range.
                    CellRange targetRange = wsUsedRange.Intersect(cr);
                    if (targetRange is not null)
                    {
                        for (int r = targetRange.TopRowIndex; r <= targetRange.BottomRowIndex; r++)
                        {
                            for (int c = targetRange.LeftColumnIndex; c <= targetRange.RightColumnIndex; c++)
                            {
                                var cellRef =  ws.Name + "R" + r + "C" + c;
                                if (uniqueCellsDic.TryAdd(cellRef, ""))
                                {
                                    cellValue = ws.Cells[r, c].Value;
                                    if (cellValue.Type == CellValueType.Numeric)
                                    {
                                        sum += Convert.ToDecimal(cellValue.NumericValue);
                                    }
                                    else
                                    {
                                        if (cellValue.Type == CellValueType.Text && Decimal.TryParse(cellValue.TextValue, out OutValue))
                                        {
                                            sum += OutValue;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // The status bar is rewritten after each range, and the last write shows the
                    // total over all ranges.
                    Settings.HostingEnvironment.StatusBarCurrentRow("Sum= " + sum.CurrencyFormat());
                }
                  
            }
            catch (Exception ex)
            {
                Settings.HostingEnvironment.StatusBarCurrentRow("Sum= 0.00");
            }
        }



        /// <summary>
        /// Notices a change of the save file name, such as after Save As, and refreshes the
        /// caption; LayoutUpdated fires often, so the comparison keeps SetCaption calls rare.
        /// Failures are logged with the object that was null.
        /// </summary>
        private void AsSpreadSheet_LayoutUpdated(object sender, EventArgs e)
        {
            try
            {
                if (_fileName != null && _fileName != _mainDocument.Options.Save.CurrentFileName)
                {
                    _fileName = _mainDocument.Options.Save.CurrentFileName;
                    SetCaption();
                }
            }
            catch (System.Exception ex)
            {
                Serilog.Log.Warning("AsSpreadSheet_LayoutUpdated", (_mainDocument is null ? "MyDocument Is Nothing" : (_mainDocument.Options is null ? "Options Is Nothing" : (_mainDocument.Options.Save.CurrentFileName is null ? "Save.CurrentFileName Is Nothing" : "Set Caption failed"))) + ": " + ex.Message);
            }
        }

        /// <summary>
        /// Merges the control's ribbon into the host. The pages of each existing category are moved
        /// into a new category coloured with the active row brush, then the page from
        /// CreateMainPage is inserted first in category 0. last is fixed before the loop, so
        /// categories added inside it are not visited.
        /// </summary>
        private void AsSpreadSheet_Loaded(object sender, RoutedEventArgs e)
        {
            // Get the Ribbon of the SpreadsheetControl. Try...
            RibbonControl ribbon = SpreadSheetRibbonSupportedPanel.FindRibbon(_mainDocument);
            if (ribbon is not null)
            {
                // Set RibbonControl's property.
                ribbon.SelectedPageOnMerging = SelectedPageOnMerging.ParentSelectedPage;

                RibbonPage page = CreateMainPage();

                // Move all RibbonPage objects from the Pages collection of the SpreadsheetControl's Ribbon 
                // into the Pages collection of the category that is created below.
                for (int i = 0, last = ribbon.ActualCategories.Count - 1; i <= last; i++)
                {
                    RibbonPageCategory category = new RibbonPageCategory
                    {
                        Color = ((SolidColorBrush)Settings.GetActiveRowBrush()).Color
                    };
                    while (ribbon.ActualCategories[i].Pages.Count > 0)
                    {
                        RibbonPage currentPage = ribbon.ActualCategories[i].Pages[0];
                        ribbon.ActualCategories[i].Pages.RemoveAt(0);
                        category.Pages.Add(currentPage);
                    }
                    ribbon.Categories.Add(category);

                }
                // Add the new tab at the first position.
                ribbon.ActualCategories[0].Pages.Insert(0, page);
            }
        }

        /// <summary>
        /// Ctrl+O opens the host's options window and is marked handled. Enter on a protected
        /// report sheet runs the report's default function for the selected row, the same way a
        /// double-click does.
        /// </summary>
        private void AsSpreadSheet_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.O && Keyboard.Modifiers == ModifierKeys.Control)
            {
                Settings.HostingEnvironment.ShowOptionsWindow();
                e.Handled = true;
                return;
            }

            if (e.Key == Key.Return || e.Key == Key.Enter)
            {
                if (ActiveSheet().IsProtected && IsRepViewerBased)
                {
                    int rowIndex = _mainDocument.Document.Worksheets.ActiveWorksheet.SelectedCell.TopRowIndex - _paramsRowCount;
                    if (rowIndex > _report.RepRows.Count - 1)
                        return;
                    _report.ActiveRow.ActiveRow = rowIndex;
                    _report.ExecDefaultFunction();
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Opens the page setup dialog for this report's kind, or for an empty kind on a plain
        /// sheet, and applies the print settings again when the dialog returns true.
        /// </summary>
        private void ShowPrintOptions(object sender, ItemClickEventArgs e)
        {
            var options = new WndPageSetup();
            if (IsRepViewerBased && ActiveSheet().IsProtected)
            {
                options.ReportKind = _report.ReportName;
            }
            else
            {
                options.ReportKind = "";
            }

            if (options.ShowDialog().Value)
            {
                SetPrintSettings();
            }
        }

        /// <summary>
        /// Runs the callback supplied by the caller, if there is one.
        /// </summary>
        private void ShowDataViewDialog_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowDialogSub?.Invoke();
        }
        /// <summary>
        /// Ribbon handler that runs the static OpenFile.
        /// </summary>
        private void OpenFile(object sender, ItemClickEventArgs e)
        {
            OpenFile();
        }

        /// <summary>
        /// Opens a new, empty panel in plain mode.
        /// </summary>
        private void NewSpreadSheet(object sender, ItemClickEventArgs e)
        {
            AsSpreadSheet newSpread = new();
            newSpread.Show();
        }

        /// <summary>
        /// Errors raised by the control are shown to the user and marked handled.
        /// </summary>
        private void MyDocument_UnhandledException(object sender, SpreadsheetUnhandledExceptionEventArgs e)
        {
            MessageBox.Show(e.Exception.Message);
            e.Handled = true;                    
        }

        /// <summary>
        /// Shows or hides rows 0 to _paramsRowCount-1, the title lines and their separator, to
        /// match the check box; nothing changes before a report has been filled.
        /// </summary>
        private void ShowReportParams(object sender, ItemClickEventArgs e)
        {
            if (_chkReportDetails.IsChecked.Value)
            {
                if (_paramsRowCount > 0)
                {
                    ActiveSheet().Rows.Unhide(0, _paramsRowCount - 1);
                }
            }
            else
            {
                if (_paramsRowCount > 0)
                {
                    ActiveSheet().Rows.Hide(0, _paramsRowCount - 1);
                }
            }
        }

        /// <summary>
        /// Only report panels refresh, and the report viewer does the work.
        /// </summary>
        private void RefreshReport(object sender, ItemClickEventArgs e)
        {
            if (IsRepViewerBased is false)
                return;
            _report.Refresh();
        }

        /// <summary>
        /// After the report's own dialog closes, the caption is rebuilt, because the report title
        /// may have changed.
        /// </summary>
        private void ShowDialog(object sender, ItemClickEventArgs e)
        {
            if (IsRepViewerBased is false)
                return;
            if (_report.DialogSupported())
            {
                _report.ShowDialog();
                SetCaption();
            }
        }

        /// <summary>
        /// Print settings are applied first; then the control's built-in preview command is created
        /// through its command factory service and run with a default UI state.
        /// </summary>
        private void FilePrintPreview(object sender, ItemClickEventArgs e)
        {
            SetPrintSettings();
            SpreadsheetCommand cmd = ((ISpreadsheetCommandFactoryService)_mainDocument.GetService(typeof(ISpreadsheetCommandFactoryService))).CreateCommand(SpreadsheetCommandId.FilePrintPreview);
            cmd.ForceExecute(cmd.CreateDefaultCommandUIState());
        }

        /// <summary>
        /// Same flow as FilePrintPreview, using the print command.
        /// </summary>
        private void FilePrint(object sender, ItemClickEventArgs e)
        {
            SetPrintSettings();
            SpreadsheetCommand cmd = ((ISpreadsheetCommandFactoryService)_mainDocument.GetService(typeof(ISpreadsheetCommandFactoryService))).CreateCommand(SpreadsheetCommandId.FilePrint);
            cmd.ForceExecute(cmd.CreateDefaultCommandUIState());
        }

        /// <summary>
        /// Exports the document to PDF after applying the print settings. The suggested name is
        /// ExportName, else the report name, else empty. After export the file is opened with the
        /// default app, and if that fails a message shows the path instead. Export failures go to
        /// ThrowStorageException together with the path.
        /// </summary>
        private void ExportSpreadSheetToPdf(object sender, ItemClickEventArgs e)
        {
            SetPrintSettings();

            SaveFileDialog dialog = new()
            {
                DefaultExt = "pdf",
                Filter = "PDF files|*.pdf",
                AddExtension = true
            };
            if (string.IsNullOrEmpty(ExportName))
            {
                dialog.FileName = _report?.ReportName ?? "";
            }
            else
            {
                dialog.FileName = ExportName;
            }
            dialog.OverwritePrompt = true;
            dialog.Title = "Save file";
            dialog.ValidateNames = true;
            string path;
            if (dialog.ShowDialog() == true)
            {
                path = dialog.FileName;
            }
            else
            {
                return;
            }

            try
            {
                var pdfOptions = new PdfExportOptions(); 
                _mainDocument.Document.ExportToPdf(path);
                try
                {
                    Settings.ShowFileUsingDefaultApp(path);
                }
                catch (System.Exception)
                {
                    System.Windows.MessageBox.Show(SME.Common.Resources.ExportOk+" "+path, SME.Common.Resources.FileExport);
                }
            }
            catch (System.Exception ex)
            {
                ex.ThrowStorageException(path);
            }
            return;
        }
    }
}
