/*
 * Shows a report as a WPF FlowDocument that renders only a window of about sixty rows at a time.
 * It adds optional frozen header and footer documents, a chart panel, a search panel, a details
 * panel and a grid of color totals. Callers fill RepRows through the Add* methods and TablesDefs
 * through AddTableDefinition, then call Show. The first FillVisiblePart after InitReport or
 * ClearAll computes the page width, moves frozen rows out of RepRows and sets _flag so this setup
 * runs once per fill. Keyboard, wheel and scroll bar handlers move the rendered window, keeping
 * _filledStartValue and _filledEndValue in step with body table rows named 'Row' + index, which
 * GetRowByIndex finds by name. ActiveRow and SelectedRows drive row coloring through ShowStatus
 * and FillColor, while ribbon commands forward to the wrapped AsReport or to the print, export and
 * spreadsheet paths.
 */
using System;
using QuataVik.Cloud.Client;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Map;
using DevExpress.Xpf.Printing;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Extensions;
using QuataVik.SME.Core.UI.Services;
using Microsoft.Extensions.DependencyInjection;
using RibbonControl = DevExpress.Xpf.Ribbon.RibbonControl;
using RibbonDefaultPageCategory = DevExpress.Xpf.Ribbon.RibbonDefaultPageCategory;
using RibbonPage = DevExpress.Xpf.Ribbon.RibbonPage;
using ScrollEventArgs = System.Windows.Controls.Primitives.ScrollEventArgs;
using ScrollEventType = System.Windows.Controls.Primitives.ScrollEventType;
using QuataVik.SME.Common;

namespace QuataVik.SME.Core.UI.Report
{
    public partial class AsReportViewer : ASReportRibbonSupportedPanel
    {
        /// <summary>
        /// Quick-access toolbar links created by AddToolbarItems each time SetBarStates runs; after
        /// the ribbon toolbar is cleared they are replaced, not reused.
        /// </summary>
        public BarButtonItemLink AddFunction;
        public BarButtonItemLink EditFunction;
        public BarButtonItemLink DeleteFunction;
        public BarButtonItemLink CreateCopyFunction;
        public BarButtonItemLink PreviewFunction;
        public BarButtonItemLink DocumentHistoryFunction;
        /// <summary>
        /// The report model this viewer wraps; every permission check, data reload and row command
        /// forwards to it.
        /// </summary>
        private readonly AsReport _myReport;
        /// <summary>
        /// All report rows in display order; an index into this list is the row number used in
        /// 'Row' names, ActiveRow, SelectedRows, pageBreaks and colored-cell keys. After the first
        /// fill, frozen header and footer rows have been removed from it.
        /// </summary>
        public List<AsRepRow> RepRows;
        /// <summary>
        /// Rows the first FillVisiblePart moves out of the front of RepRows when
        /// UnmovableHeaderLinesCount is positive; footerRows holds those taken from the end.
        /// </summary>
        internal List<AsRepRow> headerRows;
        internal List<AsRepRow> footerRows;
        /// <summary>
        /// The scrolling body document; _myHeader and _myFooter hold the frozen rows, and
        /// _detailsDocument holds the details panel text.
        /// </summary>
        private FlowDocument _myFlowDocument;
        private FlowDocument _myHeader;
        private FlowDocument _myFooter;
        private FlowDocument _detailsDocument;
        /// <summary>
        /// Inclusive RepRows range currently rendered in the body document, with -1 meaning nothing
        /// has been rendered yet; AddRepRow updates it as rows are added or trimmed.
        /// </summary>
        private int _filledStartValue;
        private int _filledEndValue;
        /// <summary>
        /// View height recorded when some navigation paths render a window; FillVisiblePart
        /// compares the current height against it to decide whether it may skip re-rendering.
        /// </summary>
        private double _filledWidth;
        /// <summary>
        /// Table definitions keyed by upper-cased table name; a row's BlockName selects the
        /// definition used for its column widths and cell styles.
        /// </summary>
        public Dictionary<string, AsRepTableDef> TablesDefs;
        /// <summary>
        /// Maps the index of the last row before a break to a block title; FillColor draws a
        /// separator line under such rows.
        /// </summary>
        internal Dictionary<int, string> pageBreaks;
        /// <summary>
        /// Holds the active row index, active cell and marked count; its PropertyChanged events
        /// drive ShowStatus.
        /// </summary>
        public ReportActiveRow ActiveRow;
        /// <summary>
        /// The last data cell clicked, set by SelectCell; coloring falls back to it when no text
        /// selection covers any cell.
        /// </summary>
        private object _activeCell;
        /// <summary>
        /// Marked rows keyed by RepRows index, each holding that row's HiddenData; sorted, so
        /// copying and document creation follow report order.
        /// </summary>
        public SortedDictionary<int, object> SelectedRows;
        /// <summary>
        /// Keys of the form 'R' + row + 'C' + cell position for cells given a user background;
        /// CreateTableCell re-applies that color whenever such a row is rendered again.
        /// </summary>
        private ObservableCollection<string> _coloredCells;
        /// <summary>
        /// False until the first FillVisiblePart has done its one-time setup (page width, frozen
        /// rows, page-break shift, active row reset); ClearAll sets it back to false.
        /// </summary>
        private bool _flag;
        /// <summary>
        /// The ScrollViewer inside ScrollView, cached on Loaded; FindScrollViewer returns it
        /// without searching once it is set.
        /// </summary>
        private ScrollViewer _scrollViewer;
        /// <summary>
        /// Row-number column width, computed on first use by BulletColWidth and then kept.
        /// </summary>
        private int _bulletColWidth;
        /// <summary>
        /// Set by Refresh so that the next loss of keyboard focus hands focus back to the body
        /// document once.
        /// </summary>
        private bool _inRefresh;
        private Brush _selectedRowBrush;
        /// <summary>
        /// Maps a user color to its index in _cellsTotals; when an entry is removed, every stored
        /// index above it is decremented so both stay aligned.
        /// </summary>
        private Dictionary<Color, int> _totalsDct;
        private List<TotalDetails> _cellsTotals;
        /// <summary>
        /// Spreadsheet view created on the first spreadsheet-mode Show and refilled on later calls.
        /// </summary>
        private AsSpreadSheet _mySS;
        /// <summary>
        /// Alternates between true and false on navigation keys, so that while a key auto-repeats
        /// every second repeated event is swallowed.
        /// </summary>
        private bool _stopRepeat;

        /// <summary>
        /// Number of leading RepRows moved into the frozen header by the first fill; it is counted
        /// before their removal.
        /// </summary>
        public int UnmovableHeaderLinesCount { get; set; }

        /// <summary>
        /// Number of trailing RepRows moved into the frozen footer by the first fill.
        /// </summary>
        public int UnmovableFooterLinesCount { get; set; }

        public bool EvenOddStyle { get; set; }

        public string ExportName { get; set; }

        public bool ShowInner { get; set; }

        public string ReportTitle()
        {
            return _myReport.ReportTitle();
        }

        public string ReportName => _myReport.Name;

        /// <summary>
        /// Width set by CalculatePageWidth; before the first fill it holds the FlowDocument's
        /// default value.
        /// </summary>
        public double PageWidth => _myFlowDocument.PageWidth;

        public RibbonDefaultPageCategory InnerRibbonDefaultPageCategory() { return RibbonDefaultPageCategory; }

        /// <summary>
        /// Search state (pattern, options, direction and history) shared by the search panel, F3
        /// handling and FindText.
        /// </summary>
        internal AsFindInfo gFindInfo = new AsFindInfo();
        /// <summary>
        /// Size of the rendered row window: a fill spans from the start row to 60 rows past it,
        /// which is 61 rows inclusive. AddRepRow trims back to this count once more than 70 rows
        /// were already present.
        /// </summary>
        const int _maxRowCount = 60;

        /// <summary>
        /// Starts at 1, so the first wheel event after construction is ignored and only later
        /// events scroll.
        /// </summary>
        private int MouseWheelCount { get; set; } = 1;

        public AsReportViewer(AsReport rep)
        {
            InitializeComponent();
            // InitReport must run first: it creates _myHeader and _myFooter, which the
            // subscriptions below use, and the collections that the handlers read.
            InitReport();
            FloatOnDoubleClick = false;
            AllowDrag = true;
            _flag = false;
            _myReport = rep;
            SearchPanel.ShowCaption = true;
            SearchPanel.Caption = QuataVik.SME.Common.Resources.Find;
            SearchPanel.AllowFloat = false;
            SearchPanel.AllowSizing = false;
            _cmdColors.ContentTemplate = (DataTemplate)FindResource("ColorsItem");
            ScrollViewHeader.PreviewMouseDoubleClick += new SafeEventHandler<MouseButtonEventArgs>(Header_PreviewMouseDoubleClick).Handler;
            ScrollViewFooter.PreviewMouseDoubleClick += new SafeEventHandler<MouseButtonEventArgs>(Footer_PreviewMouseDoubleClick).Handler;
            // If reading the spreadsheet-mode parameter throws, the viewer falls back to the
            // normal document view.
            try { IsSpreadSheetMode = QuataVik.SME.Common.Parameters.ParametersExtensions.SpreadsheetMode(Settings.ParametersService); } catch (Exception) { IsSpreadSheetMode = false; }
            GotFocus += new SafeEventHandler<RoutedEventArgs>(AsReportViewer_GotFocus).Handler;
            IsStylusCaptureWithinChanged += new SafeEventHandler<DependencyPropertyChangedEventArgs>(AsReportViewer_IsStylusCaptureWithinChanged).Handler;
            Loaded += new SafeEventHandler<RoutedEventArgs>(AsReport_Loaded).Handler;
            PreviewKeyDown += new SafeEventHandler<KeyEventArgs>(FlowDocument_PreviewKeyDown).Handler;
            SizeChanged += new SafeEventHandler<SizeChangedEventArgs>(AsReportViewer_SizeChanged).Handler;
            LostKeyboardFocus += new SafeEventHandler<KeyboardFocusChangedEventArgs>(AsReportViewer_LostKeyboardFocus).Handler;
            SearchPanel.Loaded += new SafeEventHandler<EventArgs>(SearchPanel_Loaded).Handler;
            FindNextButton.Click += new SafeEventHandler<RoutedEventArgs>(ButtonFind_Click).Handler;
            FindTextComboBox.PreviewKeyDown += new SafeEventHandler<KeyEventArgs>(FindTextComboBox_PreviewKeyDown).Handler;
            SearchUpCheckEdit.EditValueChanged += new SafeEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(SearchUp_EditValueChanged).Handler;
            ScrollBar.Scroll += new SafeEventHandler<ScrollEventArgs>(Scroll).Handler;
            _myHeader.ContextMenuOpening += new SafeEventHandler<ContextMenuEventArgs>(Header_ContextMenuOpening).Handler;
            _myHeader.PreviewKeyDown += new SafeEventHandler<KeyEventArgs>(Header_PreviewKeyDown).Handler;
            _myFooter.ContextMenuOpening += new SafeEventHandler<ContextMenuEventArgs>(Footer_ContextMenuOpening).Handler;
            HelpBarButtonItem.ItemClick += new SafeEventHandler<ItemClickEventArgs>(BarButtonHelp_ItemClick).Handler;
            DetailLayoutManager.DockItemClosing += new SafeEventHandler<DevExpress.Xpf.Docking.Base.ItemCancelEventArgs>(MainLayoutManager_DockItemClosing).Handler;
            DetailsPanel.PreviewKeyDown += new SafeEventHandler<KeyEventArgs>(DetailsPanel_PreviewKeyDown).Handler;
        }

        public AsReport Report => _myReport;

        /// <summary>
        /// Copies the remembered search history and options back into the panel controls each time
        /// the panel loads, then puts the cursor in the search box.
        /// </summary>
        private void SearchPanel_Loaded(object sender, EventArgs e)
        {
            FindTextComboBox.ItemsSource = gFindInfo.History;
            MatchWholeWordCheckEdit.IsChecked = gFindInfo.WholeWord;
            IgnoreCaseCheckEdit.IsChecked = gFindInfo.IgnoreCase;
            Keyboard.Focus(FindTextComboBox);
        }

        /// <summary>
        /// An unmodified Return searches. An unmodified Escape hides the panel and reactivates the
        /// report panel. Any other key is left unhandled. FlowDocument_PreviewKeyDown also routes
        /// Return here while the panel is active and visible.
        /// </summary>
        private void SearchPanel_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (Keyboard.Modifiers == ModifierKeys.None && e.Key == Key.Return)
            {
                SearchTextInReport();
                e.Handled = true;
            }
            else if (Keyboard.Modifiers == ModifierKeys.None && e.Key == Key.Escape)
            {
                SearchPanel.Visibility = Visibility.Collapsed;
                MainReportPanel.IsActive = true;
                e.Handled = true;
            }
            else { e.Handled = false; }
        }

        private void ButtonFind_Click(object sender, RoutedEventArgs e)
        {
            SearchTextInReport();
            e.Handled = true;
        }

        /// <summary>
        /// Stores a new non-blank pattern in the history, copies the panel options into gFindInfo
        /// and runs the search on the viewer the host reports as its current panel. That panel may
        /// be another report viewer rather than this one, and nothing is searched when it is not a
        /// report viewer.
        /// </summary>
        private void SearchTextInReport()
        {
            // Only patterns not already in the history are added, at its head; a repeated pattern
            // keeps its old position.
            if (!string.IsNullOrEmpty(FindTextComboBox.Text.Trim()) && !gFindInfo.History.Contains(FindTextComboBox.Text.Trim()))
            {
                gFindInfo.History.Insert(0, FindTextComboBox.Text);
                // When an insert makes the history 51 entries long, the oldest entry at the end is
                // dropped, so it never grows past 50.
                if (gFindInfo.History.Count > 50 )
                {
                    gFindInfo.History.RemoveAt(gFindInfo.History.Count - 1);
                }
            }
            FindTextComboBox.ItemsSource = gFindInfo.History;
            if (!SearchUpCheckEdit.IsChecked.Value) { gFindInfo.SearchDirection = FindDirection.Forward; }
            else { gFindInfo.SearchDirection = FindDirection.Back; }
            gFindInfo.IgnoreCase = IgnoreCaseCheckEdit.IsChecked.Value;
            gFindInfo.WholeWord = MatchWholeWordCheckEdit.IsChecked.Value;
            gFindInfo.Pattern = FindTextComboBox.Text.Trim();
            // The search target comes from Settings.HostingEnvironment.CurrentPanel, not from
            // this, so the options set here are applied to whichever report is current.
            var rep = Settings.HostingEnvironment.CurrentPanel as AsReportViewer;
            if (rep != null)
            {
                rep.FindText(gFindInfo);
            }
            MainReportPanel.IsActive = true;
        }

        /// <summary>
        /// Shows the search panel, re-inserting it at the top of the main layout group if it has
        /// been taken out of the layout, then focuses the search box with the caret at its start.
        /// </summary>
        public void ShowSearchPanel()
        {
            SearchPanel.Visibility = Visibility.Visible;
            if (SearchPanel.Parent == null)
            {
                MainLayoutGroup.Insert(0, SearchPanel);
            }
            SearchPanel.IsActive = true;
            FocusManager.SetFocusedElement(SearchPanel, FindTextComboBox);
            FindTextComboBox.CaretIndex = 0;
        }

        /// <summary>
        /// Return in the search box moves focus to the find button, runs the search and reactivates
        /// the main report panel.
        /// </summary>
        private void FindTextComboBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                Keyboard.Focus(FindNextButton);
                SearchTextInReport();
                e.Handled = true;
                MainReportPanel.IsActive = true;
            }
        }

        /// <summary>
        /// Relabels the find button to match the chosen search direction.
        /// </summary>
        private void SearchUp_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            if (SearchUpCheckEdit.IsChecked.Value) { FindNextButton.Content = QuataVik.SME.Common.Resources.FindPrevious; }
            else { FindNextButton.Content = QuataVik.SME.Common.Resources.FindNext; }
        }

        /// <summary>
        /// Dispatches ribbon commands by item name. Check items are excluded from the first branch
        /// so that the else branch handles them. Any exception from a command is passed to
        /// Settings.ErrorHandler instead of propagating.
        /// </summary>
        protected override void BarManager_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                if (e.Item is BarButtonItem barButton && !(barButton is BarCheckItem))
                {
                    switch (barButton.Name)
                    {
                        case "bDataViewAdd":
                            Add();
                            break;

                        // Edit falls back to view-only when editing is not allowed; if neither is
                        // allowed the click does nothing.
                        case "bDataViewEdit":
                            if (AllowEdit())
                            {
                                Edit();
                            }
                            else
                            {
                                if (AllowView())
                                {
                                    View();
                                }
                            }
                            break;

                        case "bDataViewDelete":
                            Delete();
                            break;

                        case "bDataViewCreateCopy":
                            CreateCopy();
                            break;

                        case "bDataViewDocument":
                            Preview();
                            break;

                        case "bDocumentHistory":
                            DocumentHistory();
                            break;

                        case "bShowDataViewDialog":
                            if (DialogSupported())
                            {
                                ShowDialog();
                            }
                            break;

                        case "bRefreshDataView":
                            Refresh();
                            break;

                        // While the chart panel is active, both print preview and print open the
                        // chart preview; otherwise the report table is previewed or printed.
                        case "bPrintPreview":
                            if (ChartPanel.IsActive)
                            {
                                PreviewChart();
                            }
                            else
                            {
                                PreviewReport();
                            }
                            break;

                        case "bPrint":
                            if (ChartPanel.IsActive)
                            {
                                PreviewChart();
                            }
                            else
                            {
                                PrintReport();
                            }
                            break;

                        case "bExportDocumentWord":
                            ExportWord();
                            break;

                        case "bExportDocumentExcel":
                            ExportExcel();
                            break;

                        case "bExportDocumentPDF":
                            ExportPdf();
                            break;

                        case "bPrintOptions":
                            // The page setup dialog is told which report it configures through the
                            // report name.
                            var wndDlg = new WndPageSetup
                            {
                                ReportKind = ReportName
                            };
                            wndDlg.ShowDialog();
                            break;
                        // Spreadsheet export first asks for a file name, because ShowSaveDialog
                        // defaults to true, then opens the saved file.
                        case "bExportXlsX":
                            ExportToExcelOrPdf("xlsx", @"c:\tmp\export");
                            break;
                        // CSV export shows the save dialog but does not open the resulting file; a
                        // success message follows the call.
                        case "bExportCsv":
                            ExportToExcelOrPdf("csv", "export.csv", showFile: false);
                            MessageBox.Show(QuataVik.SME.Common.Resources.OperationSucceeded);
                            break;
                        case "bExportPDF":
                            ExportToExcelOrPdf("pdf", @"c:\tmp\export");
                            break;
                        case "cmdColors":
                            SetSelectedColor();
                            break;
                        case "cmdFind":
                            ShowSearchPanel();
                            break;
                        case "cmdCopy":
                            CopySelection();
                            break;
                    }
                }
                else
                {
                    if (e.Item is BarCheckItem checkButton)
                    {
                        // Checking the details item refreshes the details text before showing the
                        // panel; unchecking it only hides the panel.
                        if (checkButton.Name == "chkReportDetails")
                        {
                            if (checkButton.IsChecked.Value)
                            {
                                FillDetail();
                                DetailsPanel.Visibility = Visibility.Visible;
                            }
                            else
                            {
                                DetailsPanel.Visibility = Visibility.Collapsed;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
            }
        }

        /// <summary>
        /// Enables ribbon items from the report's permissions and from fixed settings for this
        /// viewer, then rebuilds the quick-access toolbar. Grid-style commands such as grouping,
        /// auto-filter, filtering by selection and sort clearing are disabled here.
        /// </summary>
        private void SetBarStates()
        {
            RefreshDataViewBarButtonItem.IsEnabled = Report.AllowRefresh;
            ShowDataViewDialogBarButtonItem.IsEnabled = DialogSupported();
            DataViewAddBarButtonItem.IsEnabled = AllowAdd();
            DataViewEditBarButtonItem.IsEnabled = (AllowEdit() || AllowView());
            DataViewDeleteBarButtonItem.IsEnabled = AllowDelete();
            DataViewCreateCopyBarButtonItem.IsEnabled = AllowCreateCopy();
            DataViewDocumentBarButtonItem.IsEnabled = AllowPreview();
            DocumentHistoryBarButtonItem.IsEnabled = AllowDocumentHistory();
            // For the FMU system type the history button is hidden as well.
            if (Settings.SystemType == SystemTypes.FMU)
            {
                DocumentHistoryBarButtonItem.IsVisible = false;
            }
            ExportDocumentWordBarButtonItem.IsEnabled = AllowPreview();
            ExportDocumentExcelBarButtonItem.IsEnabled = AllowPreview();
            ExportDocumentPDFBarButtonItem.IsEnabled = AllowPreview();
            _bExportDocumentXML.IsEnabled = false;
            _bPrintPreview.IsEnabled = true;
            _cmdGroupPanel.IsEnabled = false;
            _cmdAutoFilter.IsEnabled = false;
            _btnFilterSelected.IsEnabled = false;
            _cmdClearSort.IsEnabled = false;
            _bPrint.IsEnabled = true;
            _bExportToExcel.IsEnabled = true;
            _bExportPDF.IsEnabled = true;
            _bSelect.IsEnabled = false;
            _cmdSelectMarked.IsEnabled = false;
            _cmdSelectAll.IsEnabled = true;
            _cmdFind.IsEnabled = true;
            _cmdCopy.IsEnabled = true;
            _cmdColors.IsEnabled = true;
            _chkReportDetails.IsEnabled = true;
            AddToolbarItems();
        }

        /// <summary>
        /// Clears the ribbon toolbar and adds the links again on every call, so repeated
        /// SetBarStates calls do not duplicate them. The public *Function fields keep the add,
        /// edit, delete, copy, preview and history links.
        /// </summary>
        public void AddToolbarItems()
        {
            RibbonControl.ToolbarItemLinks.Clear();
            AddFunction = DataViewAddBarButtonItem.ConvertForToolbar("t_add_16.svg");
            EditFunction = DataViewEditBarButtonItem.ConvertForToolbar("t_edit_16.svg");
            DeleteFunction = DataViewDeleteBarButtonItem.ConvertForToolbar("t_delete_16.svg");
            CreateCopyFunction = DataViewCreateCopyBarButtonItem.ConvertForToolbar("t_doc_copy_16.svg");
            PreviewFunction = DataViewDocumentBarButtonItem.ConvertForToolbar("t_doc_preview_16.svg");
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
            // For FMU no history link is added and DocumentHistoryFunction stays null, so code
            // reading that field must allow for null.
            if (Settings.SystemType == SystemTypes.FMU)
            {
                DocumentHistoryFunction = null;
            }
            else
            {
                DocumentHistoryFunction = DocumentHistoryBarButtonItem.ConvertForToolbar("t_history_16.svg");
                RibbonControl.ToolbarItemLinks.Add(DocumentHistoryFunction);
                // For the App, CB and CMS system types the selection brush is set to the same
                // fixed color; other types keep the existing brush. This runs only when the system
                // type is not FMU.
                switch (Settings.SystemType)
                {
                    case SystemTypes.App:
                        ScrollView.SelectionBrush = (new BrushConverter()).ConvertFrom("#DEF0E0") as SolidColorBrush;
                        break;
                    case SystemTypes.CB:
                        ScrollView.SelectionBrush = (new BrushConverter()).ConvertFrom("#DEF0E0") as SolidColorBrush;
                        break;
                    case SystemTypes.CMS:
                        ScrollView.SelectionBrush = (new BrushConverter()).ConvertFrom("#DEF0E0") as SolidColorBrush;
                        break;
                }
            }
        }

        /// <summary>
        /// Builds a print document with one detail, the chart bitmap from CreateDetail, on A4
        /// paper. Margins and orientation come from PrintInfo for this report name, and the result
        /// opens in a preview dialog captioned with the panel caption.
        /// </summary>
        private void PreviewChart()
        {
            var previewLink = new SimpleLink
            {
                DetailCount = 1,
                DetailTemplate = (DataTemplate)Settings.GenericResources["ChartPreviewData"]
            };
            previewLink.CreateDetail += new SafeEventHandler<CreateAreaEventArgs>(CreateDetail).Handler;
            var pInfo = new PrintInfo(ReportName);
            previewLink.PrintingSystem.PageSettings.PaperKind = DevExpress.Drawing.Printing.DXPaperKind.A4;
            // PrintInfo margins are multiplied by 100 before being given to the printing system's
            // page margins.
            previewLink.PrintingSystem.PageSettings.Margins.Left = pInfo.MarginLeft * 100;
            previewLink.PrintingSystem.PageSettings.Margins.Right = pInfo.MarginRight * 100;
            previewLink.PrintingSystem.PageSettings.Margins.Top = pInfo.MarginTop * 100;
            previewLink.PrintingSystem.PageSettings.Margins.Bottom = pInfo.MarginBottom * 100;
            // Only the exact string 'Landscape' selects landscape; any other orientation value
            // prints portrait.
            switch (pInfo.PaperOrientation)
            {
                case "Landscape":
                    previewLink.Landscape = true;
                    break;
                default:
                    previewLink.Landscape = false;
                    break;
            }
            previewLink.CreateDocument(true);
            previewLink.ShowPrintPreviewDialog(Settings.HostingEnvironment, Caption.ToString());
        }

        /// <summary>
        /// Paints the chart through a VisualBrush into a rectangle 50 units narrower than the
        /// usable page width and as tall as the chart currently is on screen. That drawing is
        /// rendered into a 96 DPI bitmap sized to the usable page in pixels. For example, a usable
        /// width of 700 gives a 650-wide chart area, and page space below the chart's height stays
        /// empty.
        /// </summary>
        private void CreateDetail(object sender, CreateAreaEventArgs e)
        {
            var brush = new VisualBrush(Chart);
            var dc = new DrawingVisual();
            var drawingContext = dc.RenderOpen();
            var previewLink = (SimpleLink)sender;
            drawingContext.DrawRectangle(
                brush,
                null,
                new Rect(new Point(), new Size(previewLink.PrintingSystem.PageSettings.UsablePageSize.Width - 50, Chart.ActualHeight)));
            drawingContext.Close();
            var bmp = new System.Windows.Media.Imaging.RenderTargetBitmap((int)previewLink.PrintingSystem.PageSettings.UsablePageSizeInPixels.Width,
                (int)previewLink.PrintingSystem.PageSettings.UsablePageSizeInPixels.Height, 96, 96,
                PixelFormats.Pbgra32);
            bmp.Render(dc);
            e.Data = bmp;
        }

        /// <summary>
        /// Creates the three display documents and the collections the viewer works with, and sets
        /// the rendered range to -1, meaning nothing is rendered. Called from the constructor
        /// before any handler is attached.
        /// </summary>
        private void InitReport()
        {
            _myFlowDocument = new FlowDocument();
            _myHeader = new FlowDocument();
            _myFooter = new FlowDocument();
            _selectedRowBrush = Settings.GetSelectedRowBrush();
            _myHeader.Background = Settings.GetBackgroundBrush();
            _myFooter.Background = Settings.GetBackgroundBrush();
            ScrollView.Document = _myFlowDocument;
            _detailsDocument = new FlowDocument();
            var binding = new System.Windows.Data.Binding("FontFamily")
            {
                Source = Settings.HostingEnvironment
            };
            // The details document takes its FontFamily from the hosting environment through a
            // binding, so a later font change there reaches the details panel.
            _detailsDocument.SetBinding(TextElement.FontFamilyProperty, binding);
            DetailsPanel.Caption = QuataVik.SME.Common.Resources.ReportDetails;
            // The details document font size is 3; the paragraph FillDetail adds sets its own size
            // from the main window.
            _detailsDocument.FontSize = 3;
            ScrollViewFooter.Document = _myFooter;
            ScrollViewHeader.Document = _myHeader;
            RepRows = new List<AsRepRow>();
            pageBreaks = new Dictionary<int, string>();
            _filledStartValue = -1;
            _filledEndValue = -1;
            _filledWidth = 0;
            SelectedRows = new SortedDictionary<int, object>();
            // ActiveRow starts at -1, meaning no active row; ShowStatus is attached to its change
            // notifications.
            ActiveRow = new ReportActiveRow { ActiveRow = -1, SelectedCount = 0 };
            ActiveRow.PropertyChanged += new SafeEventHandler<System.ComponentModel.PropertyChangedEventArgs>(ShowStatus).Handler;
            TablesDefs = new Dictionary<string, AsRepTableDef>();
            // Also builds the totals grid columns and binds the grid to new, empty color totals.
            InitColorsTotals();
        }

        /// <summary>
        /// Resets rows, page breaks, frozen-line counts and the rendered range so the report can be
        /// filled again. Clearing _flag makes the next FillVisiblePart redo the page width, frozen
        /// rows and page-break shifting. SelectedRows, colored cells, headerRows and footerRows are
        /// left as they are.
        /// </summary>
        public void ClearAll()
        {
            RepRows.Clear();
            pageBreaks.Clear();
            _filledStartValue = -1;
            _filledEndValue = -1;
            _filledWidth = 0;
            UnmovableHeaderLinesCount = 0;
            UnmovableFooterLinesCount = 0;
            ActiveRow.ActiveRow = -1;
            TablesDefs = new Dictionary<string, AsRepTableDef>();
            _flag = false;
        }

        /// <summary>
        /// Re-renders the window from the first row currently visible and scrolls that row into
        /// view. FillVisiblePart may still skip the rebuild when the start row is unchanged and the
        /// view height is below _filledWidth.
        /// </summary>
        public void ReDrawActivePage()
        {
            int rowNum = 0;
            ScrollViewer sc = null;
            var startRect = Rect.Empty;
            FindFirstVisibleRow(ref startRect, ref rowNum, ref sc);
            FillVisiblePart(rowNum);
            NavigateToRow(rowNum);
        }

        /// <summary>
        /// Appends a one-cell text row and returns the cell so the caller can style it further. A
        /// width of 0 gives an 800-wide cell. The row has an empty block name, so
        /// GetRowSizeAndStyle formats it without a table definition.
        /// </summary>
        public AsRepRowCell AddString(string text, AsRepRowStyle rowType = AsRepRowStyle.StringRow, object rowInfo = null, decimal width = 0)
        {
            var rr = new AsRepRow(AsRepRowType.Cells, rowType, true)
            {
                BlockName = "",
                RowStyle = rowType
            };
            var cell = new AsRepRowCell
            {
                Value = text,
                CellType = rowType

            };
            if (width == 0)
            {
                cell.WidthD = 800;
            }
            else
            {
                cell.WidthD = (double)width;
            }

            rr.RowText = text;
            // RowType is switched to Text after construction; CreateTableCell draws rows other
            // than Cells without borders, and FormatRow widens a zero-width first cell of a Text
            // row to the page width.
            rr.RowType = AsRepRowType.Text;
            rr.HiddenData = rowInfo;
            rr.IsTableCaption = false;
            rr.RowCells = new List<AsRepRowCell> { cell };
            RepRows.Add(rr);
            return cell;
        }

        /// <summary>
        /// Registers a table's column layout under its upper-cased name. Row block names are
        /// upper-cased the same way, so lookups ignore the case the caller used. Registering the
        /// same name twice throws from Dictionary.Add.
        /// </summary>
        public void AddTableDefinition(string tableName, List<AsRepColumn> columnsDefinitions)
        {
            var tabDef = new AsRepTableDef
            {
                TableName = tableName,
                ColumnDefinitions = columnsDefinitions
            };
            TablesDefs.Add(tableName.ToUpper(), tabDef);
        }

        /// <summary>
        /// Appends a header row for a registered table; an unregistered name throws from the
        /// dictionary indexer. Captions come from values where given, otherwise from the column
        /// definitions. Each cell gets all borders and a gray background chosen by the theme.
        /// </summary>
        public void AddTableColumnsHeader(string tableName, List<string> values = null, object rowInfo = null)
        {
            var rr = new AsRepRow(AsRepRowType.Cells, AsRepRowStyle.TableColumnsHeader, true);
            AsRepRowCell cell;
            var tabDef = TablesDefs[tableName.ToUpper()];
            rr.RowCells = new List<AsRepRowCell>();
            if (tabDef == null) { return; }
            rr.HiddenData = rowInfo;
            var columnDefinitions = tabDef.ColumnDefinitions;
            if (columnDefinitions == null) { return; }
            rr.BlockName = tableName.ToUpper();
            string s;
            int icnt;
            if (values != null)
            {
                icnt = values.Count;
            }
            else
            {
                icnt = columnDefinitions.Count;
            }
            // The cell count follows values when supplied: three definitions and values ['A'] give
            // one cell 'A', while null values give three cells carrying the definition captions.
            for (int i = 0; i <= icnt - 1; i++)
            {
                if ((values != null) && (values.Count > i)) { s = values[i]; }
                else { s = columnDefinitions[i].Caption; }
                cell = new AsRepRowCell
                {
                    Value = s,
                    ValueStyle = columnDefinitions[i].ValuesStyle,
                    Borders = new ObservableCollectionCore<BorderType>()
                };
                cell.Borders.Add(BorderType.AllBorders);
                cell.BackGround = Settings.IsDarkTheme ? Colors.DimGray : Colors.LightGray;
                rr.RowCells.Add(cell);
            }
            rr.IsTableCaption = true;
            RepRows.Add(rr);
        }

        /// <summary>
        /// Appends a data row for a registered table with one cell per value, each taking its value
        /// style and xlsx format from the column at the same position. There must not be more
        /// values than columns, since each index reads ColumnDefinitions[i].
        /// </summary>
        public void AddTableRow(string tableName, List<object> values, object rowInfo = null)
        {
            var rr = new AsRepRow(AsRepRowType.Cells, AsRepRowStyle.TableRow, true);
            AsRepRowCell cell;
            object s;
            var tabDef = TablesDefs[tableName.ToUpper()];
            rr.RowCells = new List<AsRepRowCell>();
            if (tabDef == null) { return; }
            rr.HiddenData = rowInfo;
            if (tabDef.ColumnDefinitions == null) { return; }
            rr.BlockName = tableName.ToUpper();
            for (int i = 0; i <= values.Count - 1; i++)
            {
                if ((values != null) && (values.Count > i)) { s = values[i]; }
                else { s = ""; }
                cell = new AsRepRowCell
                {
                    Value = s,
                    ValueStyle = tabDef.ColumnDefinitions[i].ValuesStyle,
                    XlsxFormatString = tabDef.ColumnDefinitions[i].XlsxFormatString
                };
                rr.RowCells.Add(cell);
            }
            rr.IsTableCaption = false;
            RepRows.Add(rr);
        }

        /// <summary>
        /// Appends caller-built cells as one row with an empty block name, so widths and styles
        /// come from the cells themselves when GetRowSizeAndStyle runs. A null list adds nothing.
        /// </summary>
        public void AddCells(List<AsRepRowCell> values, AsRepRowStyle type = AsRepRowStyle.TableRow, object rowInfo = null)
        {
            if (values == null) { return; }
            var rr = new AsRepRow(AsRepRowType.Cells, type, true)
            {
                BlockName = "",
                RowCells = values,
                IsTableCaption = false,
                HiddenData = rowInfo
            };
            RepRows.Add(rr);
        }

        /// <summary>
        /// Appends a row of spanning cells under a table's block name; a null or empty list adds
        /// nothing. When the table is registered and the summed spans cover fewer columns than it
        /// has, blank one-column cells are appended to the caller's own list. Example: spans 2 and
        /// 1 on a five-column table sum to 3, and the loop over 4 and 5 adds two blank cells.
        /// </summary>
        public void AddTableSpanRow(string tableName, List<AsRepRowCell> values, AsRepRowStyle type = AsRepRowStyle.SubCaptionRow, object rowInfo = null)
        {
            // The row starts as a column-header row, but its RowStyle is replaced by the type
            // argument below.
            var rr = new AsRepRow(AsRepRowType.Cells, AsRepRowStyle.TableColumnsHeader, true);
            if (values == null || values.Count == 0) { return; }
            rr.BlockName = tableName.ToUpper();
            rr.RowStyle = type;
            rr.RowCells = values;
            int icnt = 0;
            for (int i = 0; i <= values.Count - 1; i++) { icnt += values[i].ColumnSpan; }
            if (TablesDefs.ContainsKey(tableName.ToUpper()))
            {
                var tabDef = TablesDefs[tableName.ToUpper()];
                if (icnt < tabDef.ColumnDefinitions.Count)
                {
                    for (int i = (icnt + 1); i <= tabDef.ColumnDefinitions.Count; i++)
                    {
                        var cell = new AsRepRowCell()
                        {
                            Value = "",
                            ColumnSpan = 1
                        };
                        values.Add(cell);
                    }
                }
            }
            rr.HiddenData = rowInfo;
            rr.IsTableCaption = false;
            RepRows.Add(rr);
        }

        public int RowsCount()
        {
            if (RepRows == null)
            {
                return 0;
            }
            return RepRows.Count;
        }

        /// <summary>
        /// Marks a break after the most recently added row, keyed by its index, so it must be
        /// called right after that row is added. A second call before another row is added throws
        /// from Dictionary.Add, and a call on an empty report keys the break at -1.
        /// </summary>
        public void AddPageBreak(string blockTitle)
        {
            pageBreaks.Add(RepRows.Count - 1, blockTitle);
        }

        /// <summary>
        /// Returns the active row's hidden data, or null when there is no active row or its index
        /// is outside RepRows; the row command methods pass this value to the report.
        /// </summary>
        public object ActiveRowInfo()
        {
            if ((ActiveRow.ActiveRow > -1) && (ActiveRow.ActiveRow<RepRows.Count)) { return RepRows[ActiveRow.ActiveRow].HiddenData; }
            return null;
        }

        public AsChart Chart { get; set; }
                
        public bool IsSpreadSheetMode { get; set; }
        
        /// <summary>
        /// Unless spreadsheet mode is on, renders the first window and makes row 0 active, then
        /// sets up the chart panel. With no exception it either docks and activates this viewer or
        /// fills the spreadsheet view. With an exception nothing is docked, and the error is queued
        /// to Settings.ErrorHandler on the dispatcher.
        /// </summary>
        public void Show(Exception ex = null, bool isSpreadSheet = false)
        {
            if (RepRows.Count > 0 && !IsSpreadSheetMode)
            {
                FillVisiblePart(0);
                ActiveRow.ActiveRow = 0;
            }
            if (Chart == null)
            {
                ChartPanel.Visibility = Visibility.Collapsed;
            }
            else
            {
                ChartPanel.Content = Chart;
                ChartPanel.Visibility = Visibility.Visible;
            }
            if (ex == null)
            {
                if (!isSpreadSheet && !IsSpreadSheetMode)
                {
                    Settings.HostingEnvironment.AddPanelToDocumentGroup(this, ShowInner);
                    SetBarStates();
                    Settings.HostingEnvironment.LayoutManager.Activate(this);
                }
                else
                {
                    var bNew = false;
                    // The spreadsheet view is created once and shown only when created; later
                    // calls refill the existing one.
                    if (_mySS == null)
                    {
                        bNew = true;
                        _mySS = new AsSpreadSheet();
                    }
                    _mySS.FillReport(this);
                    // Once spreadsheet mode is entered here, later Show, ShowUpdated and Refresh
                    // calls take the spreadsheet path.
                    IsSpreadSheetMode = true;
                    SetBarStates();
                    if (bNew) { _mySS.Show(true); }
                }
            }
            if (ex != null)
            {
                Settings.HostingEnvironment.Dispatcher.BeginInvoke(new ErrorHandlerDelegate(Settings.ErrorHandler), ex);
            }
        }

        /// <summary>
        /// Runs GetRowSizeAndStyle over every row first, so rows never rendered on screen are
        /// formatted too; rows already formatted are skipped through their Rendered flag. Then it
        /// builds the preview through AsReportPrintPreview and returns the resulting grid.
        /// </summary>
        public ReportGrid PreviewReport()
        {
            var rpp = new AsReportPrintPreview(this);
            for (int i = 0; i <= RepRows.Count - 1; i++)
            {
                GetRowSizeAndStyle(RepRows[i]);
            }
            // When neither the panel Name nor ExportName is set, the report name becomes the
            // export name.
            if (string.IsNullOrWhiteSpace(Name) && string.IsNullOrWhiteSpace(ExportName))
                ExportName = ReportName;
            var ret = rpp.CreateReport(true, true, true);
            return ret;
        }

        /// <summary>
        /// Same preparation as PreviewReport, then the created report is printed; any failure is
        /// shown in an error message box instead of being thrown.
        /// </summary>
        public void PrintReport()
        {
            try
            {
                var rpp = new AsReportPrintPreview(this);
                for (int i = 0; i <= RepRows.Count - 1; i++)
                {
                    GetRowSizeAndStyle(RepRows[i]);
                }

                if (string.IsNullOrWhiteSpace(Name) && string.IsNullOrWhiteSpace(ExportName))
                    ExportName = ReportName;

                PrintHelper.Print(rpp.CreateReport(false, true, true));
            }
            catch (Exception ex)
            {
                MessageBox.Show(QuataVik.SME.Common.Resources.ErrorWord + " - " + ex.Message, QuataVik.SME.Common.Resources.Print, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Exports to PDF, CSV or, for any other format string, xlsx, matching the format without
        /// regard to case. With showSaveDialog the user picks the file and cancelling stops the
        /// export before any work. CSV uses ';' as separator and UTF-8. Export errors go to
        /// FileSystemStorageExtensions.ThrowStorageException together with the file name.
        /// </summary>
        public void ExportToExcelOrPdf(string exportFormat, string fileName = @"c:\tmp\export",
            string sheetName = "Sheet1", bool showSaveDialog = true, bool showFile = true)
        {
            if (showSaveDialog)
                if (ShowSaveDialog(exportFormat, ref fileName) == false) return;

            var rpp = new AsReportPrintPreview(this);
            for (int i = 0; i <= RepRows.Count - 1; i++) { GetRowSizeAndStyle(RepRows[i]); }
            try
            {
                // The second CreateReport argument is true only for PDF.
                var ret = rpp.CreateReport(false, exportFormat.Equals("PDF", StringComparison.CurrentCultureIgnoreCase), true);
                if (exportFormat.Equals("PDF", StringComparison.CurrentCultureIgnoreCase))
                {
                    var options = new DevExpress.XtraPrinting.PdfExportOptions
                    {
                        ConvertImagesToJpeg = true
                    };

                    ret.ExportToPdf(fileName, options);
                }
                else if (exportFormat.Equals("CSV", StringComparison.CurrentCultureIgnoreCase))
                {
                    var csvOptions = new DevExpress.XtraPrinting.CsvExportOptions(";", System.Text.Encoding.UTF8);
                    ret.ExportToCsv(fileName, csvOptions);
                }
                else
                {
                    var xlsxExportOptions = new DevExpress.XtraPrinting.XlsxExportOptions
                    {
                        ShowGridLines = false,
                        ExportMode = DevExpress.XtraPrinting.XlsxExportMode.SingleFile,
                        SheetName = sheetName,
                        TextExportMode = DevExpress.XtraPrinting.TextExportMode.Value,
                    };
                    ret.ExportToXlsx(fileName, xlsxExportOptions);
                }
                if (showFile)
                {
                    // With showFile the exported file is opened through the shell, using the
                    // program associated with its extension.
                    Process.Start(new ProcessStartInfo
                    {
                        FileName = fileName, UseShellExecute = true
                    });
                }
            }
            catch (Exception lex)
            {
                FileSystemStorageExtensions.ThrowStorageException(lex, fileName);
            }
        }

        /// <summary>
        /// Configures a save dialog for the format, proposing ExportName or, when that is blank,
        /// the report name, and writes the chosen path back into fileName. Returns false when the
        /// user cancels.
        /// </summary>
        private bool ShowSaveDialog(string exportFormat, ref string fileName)
        {
            var saveFileDialog = new Microsoft.Win32.SaveFileDialog { DefaultExt = exportFormat };
            if (exportFormat.Equals("PDF", StringComparison.CurrentCultureIgnoreCase))
            {
                saveFileDialog.Filter = "PDF files|*.pdf";
            }
            else if (exportFormat.Equals("CSV", StringComparison.CurrentCultureIgnoreCase))
            {
                saveFileDialog.Filter = "CSV UTF-8(Comma delimited)|*.csv";
            }
            else
            {
                saveFileDialog.Filter = "Excel Workbooks|*.xlsx";
            }
            saveFileDialog.AddExtension = true;
            if (string.IsNullOrWhiteSpace(ExportName))
                saveFileDialog.FileName = ReportName;
            else
                saveFileDialog.FileName = ExportName;
            saveFileDialog.OverwritePrompt = true;
            saveFileDialog.Title = "Save file";
            saveFileDialog.ValidateNames = true;
            if (saveFileDialog.ShowDialog().Value)
            {
                fileName = saveFileDialog.FileName;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Direct PDF export with no dialog, no opening of the file and no error handling here.
        /// </summary>
        public void ExportToPdf(string filename = @"c:\tmp\export.pdf", bool showDocumentMap = true)
        {
            var rpp = new AsReportPrintPreview(this);
            for (int i = 0, rR = RepRows.Count - 1; i <= rR; i++) { GetRowSizeAndStyle(RepRows[i]); }
            rpp.CreateReport(false, true, showDocumentMap).ExportToPdf(filename);
        }

        /// <summary>
        /// Sets one page width for body, header and footer. It is the widest of the registered
        /// tables and of the rows outside any registered table, plus the bullet column and the
        /// document font size. Example: table columns of 100 and 0 with text style (250), plus a
        /// 300-wide free row, give 350; adding 30 for a 50-row report and 0.2 gives 380.2.
        /// </summary>
        private void CalculatePageWidth()
        {
            double tableWidth = 0;
            foreach (var key in TablesDefs.Keys)
            {
                double blockWidth = 0;
                for (int i = 0; i <= TablesDefs[key].ColumnDefinitions.Count - 1; i++)
                {
                    if (TablesDefs[key].ColumnDefinitions[i].WidthD > 0)
                    {
                        blockWidth += TablesDefs[key].ColumnDefinitions[i].WidthD;
                        continue;
                    }
                    // Columns without a positive width count with the default width for their
                    // value style.
                    blockWidth += DefaultColWidth(TablesDefs[key].ColumnDefinitions[i].ValuesStyle);
                }
                if (tableWidth < blockWidth) { tableWidth = blockWidth; }
            }
            for (int i = 0; i <= RepRows.Count - 1; i++)
            {
                // Rows whose block name is blank or unregistered are measured cell by cell; rows
                // in registered tables are already covered by their table width.
                if (string.IsNullOrWhiteSpace(RepRows[i].BlockName) || !(TablesDefs.ContainsKey(RepRows[i].BlockName)))
                {
                    var d = GetRowWidth(RepRows[i]);
                    if (tableWidth < d) { tableWidth = d; }
                }
            }
            tableWidth += BulletColWidth;
            _myHeader.FontSize = 0.2;
            _myFlowDocument.FontSize = 0.2;
            _myFooter.FontSize = 0.2;
            _myHeader.Foreground = Settings.GetForegroundBrush();
            // The font size was set to 0.2 just above, so exactly 0.2 is added here.
            tableWidth += _myFlowDocument.FontSize;
            _myFlowDocument.PageWidth = tableWidth;
            _myFlowDocument.Foreground = Settings.GetForegroundBrush();
            _myFooter.PageWidth = tableWidth;
            _myHeader.PageWidth = tableWidth;
            _myFooter.Foreground = Settings.GetForegroundBrush();
        }

        /// <summary>
        /// Sums the row's cell widths, counting cells of width 0 at the default for their value
        /// style.
        /// </summary>
        private static double GetRowWidth(AsRepRow repRow)
        {
            var ar = repRow.RowCells;
            double d = 0;
            for (int i = 0; i <= ar.Count - 1; i++)
            {
                if (ar[i].WidthD == 0) { d += DefaultColWidth(ar[i].ValueStyle); }
                else { d += ar[i].WidthD; }
            }
            return d;
        }

        /// <summary>
        /// Shows the marked-row count and the 1-based active row number on the host status bar when
        /// docked, or on the viewer's own status bar when floating, then makes the body document
        /// the focused element.
        /// </summary>
        private void AsReportViewer_GotFocus(object sender, RoutedEventArgs e)
        {
            if (!IsFloating)
            {
                Settings.HostingEnvironment.StatusBarSelectedRows(string.Format(QuataVik.SME.Common.Resources.StatusSelectedRows, SelectedRows.Count));
                Settings.HostingEnvironment.StatusBarCurrentRow(string.Format(QuataVik.SME.Common.Resources.StatusRows, ActiveRow.ActiveRow + 1, RepRows.Count));
            }
            else
            {
                _statusBarSelectedRows.Content = string.Format(QuataVik.SME.Common.Resources.StatusSelectedRows, SelectedRows.Count);
                _statusBarCurrentRow.Content = string.Format(QuataVik.SME.Common.Resources.StatusRows, ActiveRow.ActiveRow + 1, RepRows.Count);
            }
            if (IsFloating)
            {
                RibbonStatusBar.Visibility = Visibility.Visible;
            }
            FocusManager.SetFocusedElement(this, _myFlowDocument);
        }

        private void AsReportViewer_IsStylusCaptureWithinChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Sets the scroll bar range to the row indexes (Maximum is -1 with no rows), gives all
        /// three documents the host's font family and caches the inner ScrollViewer for later
        /// lookups.
        /// </summary>
        private void AsReport_Loaded(object sender, RoutedEventArgs e)
        {
            ScrollBar.Minimum = 0;
            ScrollBar.Maximum = RepRows.Count - 1;
            ScrollBar.Value = 0;
            _myFlowDocument.FontFamily = new FontFamily(Settings.HostingEnvironment.FontFamily.Source);
            _scrollViewer = FindScrollViewer(ScrollView);
            _myHeader.FontFamily = _myFlowDocument.FontFamily;
            _myFooter.FontFamily = _myFlowDocument.FontFamily;
            FocusManager.SetFocusedElement(this, _myFlowDocument);
            _statusBarCompanyName.Content = Settings.HostingEnvironment.StatusBarCompanyName;
        }
        
        /// <summary>
        /// Completes a row window from whichever end is known, with -1 meaning unknown. Both
        /// unknown starts at the scroll bar value, a known start extends 60 rows forward, and a
        /// known end reaches 60 rows back. Both ends are then clamped to valid indexes. Example:
        /// 100 rows and start 70 give end 130, clamped to 99.
        /// </summary>
        private void FindFillableArea(ref int startPos, ref int endPos)
        {
            if ((startPos == -1) && (endPos == -1))
            {
                startPos = (int)ScrollBar.Value;
                endPos = startPos + _maxRowCount;
            }
            else if ((startPos > -1) && (endPos == -1))
            {
                endPos = startPos + _maxRowCount;
            }
            else if ((startPos == -1) && (endPos > -1))
            {
                // A known end past the last row is pulled back before the start is derived, so end
                // 500 with 100 rows becomes end 99 and start 39.
                if (endPos >= RepRows.Count) endPos = RepRows.Count - 1;
                startPos = endPos - _maxRowCount;
            }
            if (startPos < 0) startPos = 0;
            if (endPos < 0) endPos = 0;
            if (startPos > RepRows.Count - 1) startPos = RepRows.Count - 1;
            if (endPos > RepRows.Count - 1) endPos = RepRows.Count - 1;
        }

        /// <summary>
        /// Renders rows into the body document from firstRowNum, or from the first visible row when
        /// that is -1. With _flag false it also does the one-time setup: page width, moving frozen
        /// rows into the header and footer, shifting page-break keys and resetting the active row
        /// to 0. It then clears the body and adds the window rows one by one, unless the start is
        /// unchanged, the view height is below _filledWidth and forceRefresh is false.
        /// </summary>
        private void FillVisiblePart(int firstRowNum = -1, bool forceRefresh = false)
        {
            int startPosition = -1, endPosition = -1;
            int ifor;
            Rect startRect = default;
            if (RepRows.Count == 0)
            {
                _myFlowDocument.Blocks.Clear();
                return;
            }
            if (firstRowNum > -1)
            {
                startPosition = firstRowNum;
            }
            else
            {
                ScrollViewer sc = null;
                FindFirstVisibleRow(ref startRect, ref startPosition, ref sc);
            }
            if (!_flag) { CalculatePageWidth(); }
            if (!_flag && (UnmovableHeaderLinesCount > 0))
            {
                _myHeader.Blocks.Clear();
                for (ifor = 0; ifor <= UnmovableHeaderLinesCount - 1; ifor++)
                {
                    // Header rows are forced to Text type before rendering into the header
                    // document; the index passed is still their RepRows position.
                    RepRows[ifor].RowType = AsRepRowType.Text;
                    AddRepRow(RepRows[ifor], ifor, true, _myHeader);
                }

                headerRows = new List<AsRepRow>();
                // Removing index 0 repeatedly moves the first UnmovableHeaderLinesCount rows into
                // headerRows in order, and every later row's index drops by that count.
                for (ifor = 0; ifor <= UnmovableHeaderLinesCount - 1; ifor++)
                {
                    headerRows.Add(RepRows[0]);
                    RepRows.RemoveAt(0);
                }
                ScrollViewHeader.Document.PageHeight = ScrollView.ActualHeight;
                ScrollViewHeader.BorderThickness = new Thickness(0, 0, 0, 2);
            }
            else if (UnmovableHeaderLinesCount == 0)
            {
                ScrollViewHeader.Height = 0;
            }
            if (!_flag && (UnmovableFooterLinesCount > 0))
            {
                _myFooter.Blocks.Clear();
                footerRows = new List<AsRepRow>();
                // The last UnmovableFooterLinesCount rows are rendered into the footer and
                // collected before being cut from the end of RepRows. Example: with 100 remaining
                // rows and 2 footer lines, indexes 98 and 99 are taken.
                for (ifor = RepRows.Count - UnmovableFooterLinesCount; ifor <= RepRows.Count - 1; ifor++)
                {
                    AddRepRow(RepRows[ifor], ifor, true, _myFooter);
                    footerRows.Add(RepRows[ifor]);
                }
                ScrollViewFooter.BorderThickness = new Thickness(0, 2, 0, 0);
                ScrollViewFooter.UpdateLayout();
                for (ifor = 0; ifor <= UnmovableFooterLinesCount - 1; ifor++)
                {
                    RepRows.RemoveAt(RepRows.Count - 1);
                }
                ScrollViewFooter.Document.PageHeight = ScrollView.ActualHeight;
            }
            else if (UnmovableFooterLinesCount == 0)
            {
                ScrollViewFooter.Height = 0;
            }
            // If the frozen rows used up every row, the body is left empty.
            if (RepRows.Count == 0)
            {
                _myFlowDocument.Blocks.Clear();
                return;
            }
            if (!_flag)
            {
                // Page-break keys were recorded against positions before the header rows were
                // removed. Keys above the header count therefore drop by that count, and other
                // keys are kept. Example: with 3 header lines, a break at 10 moves to 7.
                if ((pageBreaks != null) && (pageBreaks.Count > 0))
                {
                    var pb = new Dictionary<int, string>();
                    for (ifor = 0; ifor <= pageBreaks.Count - 1; ifor++)
                    {
                        if ((UnmovableHeaderLinesCount > 0) && (pageBreaks.Keys.ElementAtOrDefault(ifor) > UnmovableHeaderLinesCount))
                        {
                            pb.Add(pageBreaks.Keys.ElementAtOrDefault(ifor) - UnmovableHeaderLinesCount, pageBreaks.Values.ElementAtOrDefault(ifor));
                        }
                        else
                        {
                            pb.Add(pageBreaks.Keys.ElementAtOrDefault(ifor), pageBreaks.Values.ElementAtOrDefault(ifor));
                        }
                    }
                    pageBreaks.Clear();
                    pageBreaks = pb;
                }
                ActiveRow.ActiveRow = 0;
                _myFlowDocument.PageHeight = ScrollView.ActualHeight;
            }
            _flag = true;

            FindFillableArea(ref startPosition, ref endPosition);
            if (startPosition > RepRows.Count - 1) { startPosition = RepRows.Count - 1; }
            if (endPosition > RepRows.Count - 1) { endPosition = RepRows.Count - 1; }

            // The early return leaves the current rendering and the rendered range as they are.
            if ((startPosition == _filledStartValue) && (ScrollView.ActualHeight < _filledWidth) && !forceRefresh)
            {
                return;
            }

            _myFlowDocument.Blocks.Clear();
            for (ifor = startPosition; ifor <= endPosition; ifor++)
            {
                AddRepRow(RepRows[ifor], ifor);
            }
            _filledStartValue = startPosition;
            _filledEndValue = endPosition;
            NavigateToRow(startPosition);
            // Shrinks the scroll bar viewport by a fraction of itself that depends on the row
            // count: viewport 10 with 90 rows gives 10 / 100 = 0.1, leaving 9.9.
            var d = ScrollBar.ViewportSize / (RepRows.Count + ScrollBar.ViewportSize);
            ScrollBar.ViewportSize -= d;
        }

        /// <summary>
        /// Moves the view down one row. It appends the row after the rendered window when there is
        /// one, scrolls to the row after the last visible one (clamped to the last row) and moves
        /// the scroll bar there. The active row does not change.
        /// </summary>
        private void ShiftUp()
        {
            Rect startRect;
            startRect = new Rect();
            int rowNum = 0;
            ScrollViewer sc = new ScrollViewer();
            FindLastVisibleRow(ref startRect, ref rowNum, ref sc);
            if (_filledEndValue < RepRows.Count - 1)
            {
                AddRepRow(RepRows[_filledEndValue + 1], _filledEndValue + 1);
            }
            ScrollView.UpdateLayout();
            rowNum = rowNum + 1;
            if (rowNum >= RepRows.Count) { rowNum = RepRows.Count - 1; }
            NavigateToRow(rowNum);
            ScrollBar.Value = rowNum;
        }

        /// <summary>
        /// Moves the view up one row. It prepends the row before the rendered window when there is
        /// one, scrolls to the row before the first visible one and moves the scroll bar there.
        /// </summary>
        private void ShiftDown()
        {
            Rect startRect;
            startRect = new Rect();
            int rowNum = 0;
            ScrollViewer sc = new ScrollViewer();
            FindFirstVisibleRow(ref startRect, ref rowNum, ref sc);
            if (_filledStartValue > 0)
            {
                AddRepRow(RepRows[_filledStartValue - 1], _filledStartValue - 1, false);
            }
            ScrollView.UpdateLayout();
            if (rowNum < 0) { rowNum = 0; }
            else { rowNum = rowNum - 1; }
            NavigateToRow(rowNum);
            ScrollBar.Value = rowNum;
        }

        /// <summary>
        /// Ctrl+Home renders from row 0 and makes it active, doing nothing when there are no rows
        /// or row 0 is already active; plain Home scrolls to the left edge.
        /// </summary>
        private void HomePressed(bool controlPressed)
        {
            if (controlPressed)
            {
                if (RepRows.Count == 0 || ActiveRow.ActiveRow == 0)
                {
                    return;
                }
                ScrollBar.Value = 0;
                FillVisiblePart(0);
                ActiveRow.ActiveRow = 0;
                NavigateToRow(0);
                ScrollView.UpdateLayout();
            }
            else
            {
                MainScrollViewer.ScrollToLeftEnd();
            }
        }

        /// <summary>
        /// Ctrl+End renders the last 61 rows (all of them in a shorter report), makes the last row
        /// active and moves the scroll bar to its maximum; plain End scrolls to the right edge.
        /// Scroll also calls this when the scroll bar reaches its maximum.
        /// </summary>
        private void EndPressed(bool controlPressed)
        {
            if (controlPressed)
            {
                if (RepRows.Count == 0)
                {
                    return;
                }
                ScrollBar.Value = ScrollBar.Maximum;
                var i2 = RepRows.Count - 1;
                int i1 = i2 - _maxRowCount;
                if (i1 < 0) { i1 = 0; }
                _myFlowDocument.Blocks.Clear();
                for (int i = i1; i <= i2; i++)
                {
                    AddRepRow(RepRows[i], i);
                }
                ActiveRow.ActiveRow = RepRows.Count - 1;
                _filledStartValue = i1;
                _filledEndValue = i2;
                _filledWidth = ScrollView.ActualHeight;
                ScrollBar.Value = ScrollBar.Maximum;
                NavigateToRow(RepRows.Count - 1);
                ScrollView.UpdateLayout();
            }
            else
            {
                MainScrollViewer.ScrollToRightEnd();
            }
        }

        /// <summary>
        /// Renders a new window that starts just after the last visible row and makes that start
        /// row active. Fast mode (Ctrl) jumps 5% of the row count instead, so from last visible row
        /// 200 in 1000 rows the window starts at 250. The start is clamped to the last row.
        /// </summary>
        private void SelectPgDown(bool fastMode = false)
        {
            int rowNum = -1;
            ScrollViewer scrollViewer = null;
            Rect startRect = new Rect();
            FindFirstVisibleRow(ref startRect, ref rowNum, ref scrollViewer);
            ScrollViewer sc = null;
            FindLastVisibleRow(ref startRect, ref rowNum, ref sc);
            int i1, i2;
            if (fastMode)
            {
                i1 = (int)Math.Round(rowNum + (RepRows.Count * 0.05));
            }
            else
            {
                i1 = rowNum + 1;
            }

            if (i1 > RepRows.Count - 1) { i1 = RepRows.Count - 1; }
            i2 = i1 + _maxRowCount;
            if (i2 > RepRows.Count - 1) { i2 = RepRows.Count - 1; }
            _myFlowDocument.Blocks.Clear();
            for (int i = i1; i <= i2; i++)
            {
                AddRepRow(RepRows[i], i);
            }
            _filledStartValue = i1;
            _filledEndValue = i2;
            _filledWidth = ScrollView.ActualHeight;
            ActiveRow.ActiveRow = i1;
            NavigateToRow(i1);
            ScrollBar.Value = ActiveRow.ActiveRow;
        }

        /// <summary>
        /// Renders a window that starts 60 rows above the first visible row, or 5% of the row count
        /// in fast mode, clamped at 0. The active row keeps its offset from the window top, limited
        /// to the window end. Example: first visible 100 and active 105 give window 40 to 100 and
        /// active row 45.
        /// </summary>
        private void SelectPgUp(bool fastMode = false)
        {
            int rowNum = -1;
            int activeRowIndex = ActiveRow.ActiveRow;
            ScrollViewer scrollViewer = null;
            Rect startRect = new Rect();
            FindFirstVisibleRow(ref startRect, ref rowNum, ref scrollViewer);
            activeRowIndex -= rowNum;
            if (activeRowIndex < 0) { activeRowIndex = 0; }
            int i1, i2;
            if (fastMode)
            {
                i1 = (int)Math.Round(rowNum - (RepRows.Count * 0.05));
            }
            else
            {
                i1 = rowNum - _maxRowCount;
            }
            if (i1 < 0) { i1 = 0; }
            i2 = i1 + _maxRowCount;
            if (i2 > RepRows.Count - 1) { i2 = RepRows.Count - 1; }
            _myFlowDocument.Blocks.Clear();
            for (int i = i1; i <= i2; i++) { AddRepRow(RepRows[i], i); }
            _filledStartValue = i1;
            _filledEndValue = i2;
            _filledWidth = ScrollView.ActualHeight;
            if (i1 + activeRowIndex > i2) { ActiveRow.ActiveRow = i2; }
            else { ActiveRow.ActiveRow = i1 + activeRowIndex; }
            NavigateToRow(ActiveRow.ActiveRow);
            ScrollBar.Value = ActiveRow.ActiveRow;
        }

        /// <summary>
        /// Moves to a row found by FindText. If the row is at or before the last visible row and
        /// already rendered, it only becomes active and is scrolled into view. Otherwise a fresh
        /// window starting at the row (61 rows, clamped) is rendered and the row made active.
        /// </summary>
        internal void NavigateToRowByIndex(int rowNum)
        {
            int i1 = rowNum;
            int i2 = -1;
            ScrollViewer sc = null;
            Rect startRect = new Rect();
            FindLastVisibleRow(ref startRect, ref i2, ref sc);
            if ((rowNum <= i2) && (GetRowByIndex(rowNum) != null))
            {
                ActiveRow.ActiveRow = rowNum;
                NavigateToRow(rowNum);
                return;
            }
            i2 = -1;
            FindFillableArea(ref i1, ref i2);
            _myFlowDocument.Blocks.Clear();
            ActiveRow.ActiveRow = i1;
            for (int i = i1; i <= i2; i++)
            {
                AddRepRow(RepRows[i], i);
            }
            _filledStartValue = i1;
            _filledEndValue = i2;
            _filledWidth = ScrollView.ActualHeight;
            ScrollBar.Value = rowNum;
        }

        /// <summary>
        /// Renders one report row as a TableRow named 'Row' + index, with a bullet cell first, and
        /// appends or prepends it to the target document. A row joins the adjacent Table when that
        /// table's Tag equals its non-blank block name; otherwise it gets a new Table. In the body,
        /// once more than 70 rows were present before the addition, rows are removed from the
        /// opposite end and the rendered range is read back from the new edge row.
        /// </summary>
        private void AddRepRow(AsRepRow repRow, int reportRowNum, bool appendMode = true, FlowDocument flowDocument = null)
        {
            int cellnum;
            var row = repRow.RowCells;
            // Formats the row first so cell widths and styles exist before its cells are built.
            GetRowSizeAndStyle(repRow);
            Table table;
            var tableRow = new TableRow();
            var blockname = repRow.BlockName;
            if (flowDocument == null)
            {
                flowDocument = _myFlowDocument;
            }
            tableRow.Name = "Row" + reportRowNum;
            // Only body rows respond to clicks and context menus; header and footer rows stay
            // static.
            if (flowDocument == _myFlowDocument)
            {
                tableRow.MouseLeftButtonDown += new SafeEventHandler<RoutedEventArgs>(SetActiveRow).Handler;
                tableRow.ContextMenuOpening += new SafeEventHandler<ContextMenuEventArgs>(TableRow_ContextMenuOpening).Handler;
            }
            TableCell tableCell;
            tableCell = CreateBulletCell(reportRowNum, (flowDocument == _myFlowDocument));
            tableRow.Cells.Add(tableCell);
            table = null;
            // When appending, the last block is the candidate table; when prepending, the first
            // block is.
            if (appendMode && (flowDocument.Blocks.Count > 0) && (flowDocument.Blocks.LastBlock.Tag != null) &&
                (flowDocument.Blocks.LastBlock.Tag.ToString() == blockname) && (!string.IsNullOrWhiteSpace(blockname)))
            {
                table = (Table)flowDocument.Blocks.LastBlock;
            }
            else if (!appendMode && (flowDocument.Blocks.Count > 0) && (flowDocument.Blocks.FirstBlock.Tag != null) &&
                (flowDocument.Blocks.FirstBlock.Tag.ToString() == blockname) && (!string.IsNullOrWhiteSpace(blockname)))
            {
                table = (Table)flowDocument.Blocks.FirstBlock;
            }
            if (table == null)
            {
                table = new Table
                {
                    Margin = new Thickness(0),
                    CellSpacing = 0,
                    Tag = blockname
                };
                table.RowGroups.Add(new TableRowGroup());
                table.Columns.Add(new TableColumn());
                // The first column always holds the bullet cell, at the width derived from the row
                // count.
                table.Columns[0].Width = new GridLength(BulletColWidth);
                if (appendMode)
                {
                    flowDocument.Blocks.Add(table);
                }
                else
                {
                    flowDocument.Blocks.InsertBefore(_myFlowDocument.Blocks.FirstBlock, table);
                }
            }
            else
            {
                table.Columns[0].Width = new GridLength(BulletColWidth);
            }
            AsRepTableDef tabDef;
            if (!string.IsNullOrWhiteSpace(blockname) && TablesDefs.TryGetValue(blockname, out tabDef))
            {
                // Columns from the table definition are added only while the table has no rows, so
                // a shared table gets them once.
                if (table.RowGroups[0].Rows.Count == 0)
                {
                    foreach (AsRepColumn repc in tabDef.ColumnDefinitions)
                    {
                        var tc = new TableColumn
                        {
                            Width = new GridLength(repc.WidthD)
                        };
                        table.Columns.Add(tc);
                    }
                }
            }
            for (cellnum = 0; cellnum <= row.Count - 1; cellnum++)
            {
                var cellForC2 = CreateTableCell(reportRowNum, row[cellnum], cellnum);
                if (flowDocument == _myFlowDocument)
                {
                    cellForC2.MouseLeftButtonDown += new SafeEventHandler<MouseButtonEventArgs>(SelectCell).Handler;
                }
                tableRow.Cells.Add(cellForC2);
            }
            FillColor(tableRow);
            // Counts rows across every Table in the target document before the new row is
            // inserted; this count decides whether trimming is needed.
            int iCnt = 0;
            foreach (Block bl in flowDocument.Blocks)
            {
                var t2 = bl as Table;
                if (t2 != null)
                {
                    iCnt += t2.RowGroups[0].Rows.Count;
                }
            }
            if (flowDocument == _myFlowDocument)
            {
                // Prepending makes the new row the window start; excess rows come off the last
                // Table, and Tables left empty are removed.
                if (!appendMode)
                {
                    table.RowGroups[0].Rows.Insert(0, tableRow);
                    _filledStartValue = reportRowNum;
                    if (iCnt > 70)
                    {
                        while (iCnt > _maxRowCount)
                        {
                            var t = (Table)flowDocument.Blocks.ElementAt(flowDocument.Blocks.Count - 1);
                            iCnt--;
                            t.RowGroups[0].Rows.RemoveAt(t.RowGroups[0].Rows.Count - 1);
                            if (t.RowGroups[0].Rows.Count == 0)
                            {
                                flowDocument.Blocks.Remove(t);
                            }
                            t = (Table)flowDocument.Blocks.LastBlock;
                            var rws = t.RowGroups[0].Rows;
                            var tr = rws[rws.Count - 1];
                            // The index in the name of the last remaining row becomes the new
                            // window end.
                            _filledEndValue = Convert.ToInt32(tr.Name.Mid(4));
                        }
                        // After trimming, the view scrolls back to the top and the method returns
                        // early.
                        _scrollViewer.ScrollToHome();
                        ScrollView.UpdateLayout();
                        return;
                    }
                }
                else
                {
                    // Appending makes the new row the window end; excess rows come off the front,
                    // and the window start is read from the new first row's name.
                    _filledEndValue = reportRowNum;
                    table.RowGroups[0].Rows.Add(tableRow);
                    if (iCnt > 70)
                    {
                        while (iCnt > _maxRowCount)
                        {
                            var t = (Table)flowDocument.Blocks.ElementAt(0);
                            iCnt--;
                            t.RowGroups[0].Rows.RemoveAt(0);
                            if (t.RowGroups[0].Rows.Count == 0)
                            {
                                flowDocument.Blocks.Remove(t);
                            }
                            t = (Table)flowDocument.Blocks.FirstBlock;
                            var tr = t.RowGroups[0].Rows[0];
                            _filledStartValue = Convert.ToInt32(tr.Name.Mid(4));
                        }
                        _scrollViewer.ScrollToHome();
                        ScrollView.UpdateLayout();
                        return;
                    }
                }
            }
            else
            {
                // Header and footer documents are never trimmed. An append there also sets
                // _filledEndValue, which the body render in FillVisiblePart later sets again.
                if (!appendMode)
                {
                    table.RowGroups[0].Rows.Insert(0, tableRow);
                    return;
                }
                _filledEndValue = reportRowNum;
                table.RowGroups[0].Rows.Add(tableRow);
            }

        }

        #region "Report Handling Routines"
        /// <summary>
        /// Builds the leading cell, named 'Cell' + row index. For body rows it shows the 1-based
        /// row number, toggles the row's mark on click and uses the bullet background; for header
        /// and footer rows it stays empty. The StackPanel inside is where SetBullet adds and
        /// removes the active-row arrow.
        /// </summary>
        private TableCell CreateBulletCell(int rowNum, bool fillNumber = true)
        {
            var bulletCell = new TableCell
            {
                Padding = new Thickness(2, 2, 0, 0)
            };
            bulletCell.BorderBrush = Settings.IsDarkTheme ? Brushes.White : Brushes.Black;
            bulletCell.BorderThickness = new Thickness(0.5, 0.5, 1, 0.5);
            bulletCell.Name = "Cell" + rowNum;
            var blRow = new StackPanel
            {
                HorizontalAlignment = HorizontalAlignment.Stretch,
                VerticalAlignment = VerticalAlignment.Center,
                Background = Brushes.Transparent,
                Orientation = Orientation.Horizontal
            };
            if (fillNumber)
            {
                bulletCell.Blocks.Add(new BlockUIContainer(blRow));
                var lbl = new TextBlock
                {
                    HorizontalAlignment = HorizontalAlignment.Left,
                    Width = BulletColWidth - 13
                };
                lbl.Text = (rowNum + 1).ToString();
                blRow.Children.Add(lbl);
                bulletCell.MouseLeftButtonDown += new SafeEventHandler<RoutedEventArgs>(SelectRow).Handler;
                bulletCell.Background = Settings.RepBulletBackgroundBrush();
                bulletCell.Foreground = Settings.GetForegroundBrush();
                bulletCell.FontSize = 10.0;
            }
            return bulletCell;
        }

        /// <summary>
        /// Width chosen on first use from the number of digits in the row count: 25 for up to 9
        /// rows, 30 up to 99, 35 up to 999, otherwise 45. It is cached, so later growth of RepRows
        /// does not widen the column.
        /// </summary>
        private int BulletColWidth
        {
            get
            {
                if (_bulletColWidth == 0)
                {
                    if (RepRows.Count <= 9) { _bulletColWidth = 25; }
                    else if (RepRows.Count <= 99) { _bulletColWidth = 30; }
                    else if (RepRows.Count <= 999) { _bulletColWidth = 35; }
                    else { _bulletColWidth = 45; }
                }
                return _bulletColWidth;
            }
        }

        /// <summary>
        /// Copies rows to the clipboard as text, one line per row, with a tab before each cell
        /// value, so every line starts with a tab. Without marked rows the active row is copied;
        /// with none active, an empty string is returned and the clipboard is left alone. Marked
        /// rows are copied in index order.
        /// </summary>
        private string CopySelection()
        {
            if (SelectedRows.Count == 0)
            {
                if (ActiveRow == null || (ActiveRow.ActiveRow == -1))
                {
                    return "";
                }
            }
            string s = "";
            if (SelectedRows.Count == 0)
            {
                for (int i = 0; i <= RepRows[ActiveRow.ActiveRow].RowCells.Count - 1; i++)
                {
                    s = s + "\t" + RepRows[ActiveRow.ActiveRow].RowCells[i].Value.ToString();
                }
                s += Environment.NewLine;
            }
            else
            {
                foreach (int r in SelectedRows.Keys)
                {
                    for (int i = 0; i <= RepRows[r].RowCells.Count - 1; i++)
                    {
                        s = s + "\t" + RepRows[r].RowCells[i].Value.ToString();
                    }
                    s += Environment.NewLine;
                }
            }
            System.Windows.Clipboard.Clear();
            System.Windows.Clipboard.SetDataObject(s);
            return s;
        }

        /// <summary>
        /// After a Yes/No confirmation that defaults to No, writes every row in the same
        /// tab-prefixed format through a memory stream and puts the text on the clipboard.
        /// </summary>
        private void CopyAll()
        {
            const int startVal = 0;
            int endVal = RepRows.Count - 1;
            var ms = new MemoryStream();
            if (MessageBox.Show(QuataVik.SME.Common.Resources.CopyAll, QuataVik.SME.Common.Resources.Copy, MessageBoxButton.YesNo, MessageBoxImage.Question,
                    MessageBoxResult.No) != MessageBoxResult.Yes)
            { return; }
            var ssw = new StreamWriter(ms);
            string s;
            for (int j = startVal; j <= endVal; j++)
            {
                s = "";
                for (int i = 0; i <= RepRows[j].RowCells.Count - 1; i++)
                {
                    s = s + "\t" + RepRows[j].RowCells[i].Value.ToString();
                }
                ssw.WriteLine(s);
            }
            ssw.Flush();
            var ssr = new StreamReader(ms);
            System.Windows.Clipboard.Clear();
            // The stream is rewound after flushing so the reader starts at the first written line.
            ms.Seek(0, SeekOrigin.Begin);
            System.Windows.Clipboard.SetDataObject(ssr.ReadToEnd());
            MessageBox.Show(QuataVik.SME.Common.Resources.CopiedAll, QuataVik.SME.Common.Resources.CopyAll);
        }

        /// <summary>
        /// Widths used when a cell or column has width 0: text 250, currency 150, boolean 50, date
        /// 80, anything else 150.
        /// </summary>
        private static double DefaultColWidth(AsRepColStyle style)
        {
            switch (style)
            {
                case AsRepColStyle.TextStyle:
                    return 250.0;
                case AsRepColStyle.CurrencyStyle:
                    return 150.0;
                case AsRepColStyle.BooleanStyle:
                    return 50.0;
                case AsRepColStyle.DateStyle:
                    return 80.0;
                default:
                    return 150.0;
            }
        }

        /// <summary>
        /// Formats a row and computes its cell widths once, guarded by Rendered. In a registered
        /// table each cell's width is the sum of the column widths it spans from a running column
        /// position, and its styles come from the first spanned column. Example: spans 2 and 1 over
        /// columns 100, 0 (date, 80) and 120 give widths 180 and 120. Outside a table, zero widths
        /// take the style default and row-level styles apply.
        /// </summary>
        private void GetRowSizeAndStyle(AsRepRow repRow)
        {
            if (repRow.Rendered) { return; }
            FormatRow(repRow);
            var colCollection = repRow.RowCells;
            AsRepTableDef tabDef;
            // BlockName must not be null here, because Dictionary.TryGetValue throws on a null
            // key.
            if (TablesDefs.TryGetValue(repRow.BlockName, out tabDef))
            {
                for (int i = 0; i <= colCollection.Count - 1; i++)
                {
                    // Widths are reset before summing so the spanned totals start from zero; spans
                    // below 1 count as 1.
                    colCollection[i].WidthD = 0;
                    if (colCollection[i].ColumnSpan < 1) { colCollection[i].ColumnSpan = 1; }
                }
                var cellPosition = 0;
                for (int j = 0; j <= colCollection.Count - 1; j++)
                {
                    for (var i = cellPosition; i <= cellPosition + colCollection[j].ColumnSpan - 1; i++)
                    {
                        if (tabDef.ColumnDefinitions[i].WidthD == 0) { colCollection[j].WidthD += DefaultColWidth(tabDef.ColumnDefinitions[i].ValuesStyle); }
                        else { colCollection[j].WidthD += tabDef.ColumnDefinitions[i].WidthD; }

                    }
                    FormatCell(colCollection[j], tabDef.ColumnDefinitions[cellPosition], repRow);
                    if (colCollection[j].ColumnSpan > 1) { cellPosition += colCollection[j].ColumnSpan; }
                    else { cellPosition++; }

                }
            }
            else
            {
                for (int i = 0; i <= colCollection.Count - 1; i++)
                {
                    if (colCollection[i].WidthD == 0) { colCollection[i].WidthD = DefaultColWidth(colCollection[i].ValueStyle); }
                    FormatCell(colCollection[i], repRow);
                }
            }
            repRow.Rendered = true;
        }

        /// <summary>
        /// Copies font style, weight and size from the row's style collection onto the row, and
        /// gives a Text row whose first cell has no positive width the current page width.
        /// </summary>
        private void FormatRow(AsRepRow repRow)
        {
            object o;
            if (repRow.StyleCollection.TryGetValue("FontStyle", out o)) { repRow.FontStyle = (FontStyle)o; }
            if (repRow.StyleCollection.TryGetValue("FontWeight", out o)) { repRow.FontWeight = (FontWeight)o; }
            if (repRow.StyleCollection.TryGetValue("FontSize", out o)) { repRow.FontSize = (int)o; }
            if ((repRow.RowType == AsRepRowType.Text) && (repRow.RowCells.Count > 0) && repRow.RowCells[0].WidthD <= 0)
            {
                repRow.RowCells[0].WidthD = _myFlowDocument.PageWidth;
            }
        }

        /// <summary>
        /// Fallback formats: normal font style for every row; bold weight for caption and
        /// column-header rows and normal weight otherwise; the settings font size for all of them.
        /// Any other key returns null.
        /// </summary>
        private static object DefaultRowFormat(AsRepRow repRow, string formatKey)
        {
            double dblFontSize = Settings.GetFontSize();
            if (formatKey == "FontStyle") { return FontStyles.Normal; }
            switch (repRow.RowStyle)
            {
                case AsRepRowStyle.CaptionRow:
                    switch (formatKey)
                    {
                        case "FontWeight":
                            return FontWeights.Bold;
                        case "FontSize":
                            return dblFontSize;
                    }
                    break;
                case AsRepRowStyle.TableColumnsHeader:
                    switch (formatKey)
                    {
                        case "FontWeight":
                            return FontWeights.Bold;
                        case "FontSize":
                            return dblFontSize;
                    }
                    break;
                default:
                    switch (formatKey)
                    {
                        case "FontWeight":
                            return FontWeights.Normal;
                        case "FontSize":
                            return dblFontSize;
                    }
                    break;
            }
            return null;

        }

        /// <summary>
        /// Colors one rendered row, given either a row index or the row element. The active row
        /// gets the active brush and the arrow bullet unless deselect is set; marked rows get the
        /// selection brush; table captions are bold on the normal background; other rows get the
        /// normal background. Rows that end a page get a separator line under their data cells.
        /// Rows that are not rendered are skipped.
        /// </summary>
        private void FillColor(object reportRow, bool deselect = false)
        {
            if (reportRow == null)
            {
                return;
            }
            int rowIndex;
            // Numeric values are treated as row indexes and looked up among the rendered rows;
            // anything else is treated as a row element, and its index is read from its name.
            if (reportRow.ToString().IsNumeric())
            {
                rowIndex = Convert.ToInt32(reportRow);
                reportRow = GetRowByIndex(rowIndex);
            }
            else { rowIndex = GetRowIndex(reportRow); }
            if (reportRow == null) { return; }
            var row = reportRow as TableRow;
            if (row is not null)
            {
                if ((rowIndex == ActiveRow.ActiveRow) && !deselect)
                {
                    row.Background = Settings.GetActiveRowBrush();
                    SetBullet(row, true);
                    // The bullet cell of an active row that is also marked keeps the selection
                    // brush, so the mark stays visible.
                    if (SelectedRows.ContainsKey(rowIndex)) { row.Cells[0].Background = _selectedRowBrush; }
                    else { row.Cells[0].Background = row.Background; }
                }
                else if (SelectedRows.ContainsKey(rowIndex))
                {
                    if (_selectedRowBrush == null)
                    {
                        // Without a configured selection brush, marked rows fall back to
                        // SandyBrown.
                        row.Background = Brushes.SandyBrown;
                    }
                    else
                    {
                        row.Background = _selectedRowBrush;
                    }
                    row.Cells[0].Background = row.Background;
                }
                else if (RepRows[rowIndex].IsTableCaption)
                {
                    row.Background = Settings.GetBackgroundBrush();
                    row.FontWeight = FontWeights.Bold;
                    row.Cells[0].Background = Settings.RepBulletBackgroundBrush();
                }
                else
                {
                    switch (RepRows[rowIndex].RowType)
                    {
                        case AsRepRowType.Cells:
                            row.Background = Settings.GetBackgroundBrush();
                            break;
                        default:
                            row.Background = Settings.GetBackgroundBrush();
                            break;
                    }
                    row.Cells[0].Background = Settings.RepBulletBackgroundBrush();
                }
                if (pageBreaks.ContainsKey(rowIndex) && (row is not null))
                {
                    // Index 0 is the bullet cell, so the separator is drawn only under data cells.
                    for (int i = 1; i < row.Cells.Count; i++)
                    {
                        row.Cells[i].BorderBrush = Settings.GetReportSeparatorBrush();
                        row.Cells[i].BorderThickness = new Thickness(0, 0, 0, 2);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Maps scroll bar events to view moves: First and LargeIncrement call ShiftUp, while
        /// ThumbTrack and LargeDecrement call ShiftDown. Whatever the event type, reaching the
        /// scroll bar maximum ends with EndPressed(true). Empty reports ignore scrolling.
        /// </summary>
        private void Scroll(object sender, ScrollEventArgs e)
        {
            if (RepRows.Count == 0)
            {
                return;
            }
            if ((e.ScrollEventType == ScrollEventType.First) | (e.ScrollEventType == ScrollEventType.LargeIncrement))
            {
                ShiftUp();
                e.Handled = true;
            }
            else if ((e.ScrollEventType == ScrollEventType.ThumbTrack) | (e.ScrollEventType == ScrollEventType.LargeDecrement))
            {
                ShiftDown();
                e.Handled = true;
            }
            else if ((e.ScrollEventType != ScrollEventType.Last) && (e.ScrollEventType < ScrollEventType.EndScroll))
            {
                var i1 = (int)ScrollBar.Value;
                FillVisiblePart(i1);
                ActiveRow.ActiveRow = i1;
                e.Handled = true;
            }
            if (e.NewValue == ScrollBar.Maximum)
            {
                EndPressed(true);
            }
            e.Handled = true;
        }

        /// <summary>
        /// With a non-blank text selection, the DevExpress menu is detached and the event is left
        /// unhandled. Otherwise the clicked row becomes active and the report fills
        /// ReportContextMenu from that row's hidden data. The menu is shown only if it then has
        /// items, and rows without hidden data get no menu.
        /// </summary>
        private void TableRow_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            if (ScrollView.Selection != null)
            {
                var selectionStart = ScrollView.Selection.Start;
                var selectionEnd = ScrollView.Selection.End;

                if (!string.IsNullOrWhiteSpace(new TextRange(selectionStart, selectionEnd).Text.Trim()))
                {
                    BarManager.SetDXContextMenu(this, null);
                    e.Handled = false;
                    return;
                }
            }
            SetActiveRow(sender, null);
            if (RepRows.Count != 0)
            {
                var rowInfo = RepRows[ActiveRow.ActiveRow].HiddenData;
                if (rowInfo == null)
                {
                    e.Handled = true;
                    return;
                }
                _myReport.GetContextMenu(rowInfo);
            }
            if (ReportContextMenu == null || ReportContextMenu.ItemLinks.Count == 0)
            {
                e.Handled = true;
                return;
            }
            BarManager.SetDXContextMenu(this, ReportContextMenu);
            ContextMenuManager.ShowElementContextMenu(this, ContextMenuOpenReason.LeftClick);
            e.Handled = true;
        }

        /// <summary>
        /// Ctrl+wheel scrolls horizontally by the wheel delta. Otherwise each event adds up to five
        /// rows at the window end (wheel down) or start (wheel up), scrolls vertically by a fifth
        /// of the delta and moves the scroll bar to the new window edge. Example: a delta of -120
        /// moves the offset down by 24.
        /// </summary>
        private void FlowDocument_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            if (RepRows.Count == 0)
            {
                return;
            }

            if (MouseWheelCount == 1)
            {
                MouseWheelCount = 2;
                return;
            }
            MouseWheelCount = 2;

            if (Keyboard.Modifiers == ModifierKeys.Control)
            {
                if (MainScrollViewer != null) MainScrollViewer.ScrollToHorizontalOffset(MainScrollViewer.HorizontalOffset - e.Delta);
                e.Handled = true;
            }
            else
            {
                if (e.Delta < 0)
                {
                    for (int i = 1; i <= 5; i++)
                    {
                        if (_filledEndValue < RepRows.Count - 1)
                        {
                            AddRepRow(RepRows[_filledEndValue + 1], _filledEndValue + 1);
                        }
                    }
                    _scrollViewer.ScrollToVerticalOffset(_scrollViewer.VerticalOffset - e.Delta / 5);
                    ScrollBar.Value = _filledEndValue;
                }
                else
                {
                    for (int i = 1; i <= 5; i++)
                    {
                        if (_filledStartValue > 0)
                        {
                            AddRepRow(RepRows[_filledStartValue - 1], _filledStartValue - 1, false);
                        }
                    }
                    _scrollViewer.ScrollToVerticalOffset(_scrollViewer.VerticalOffset - e.Delta / 5);
                    ScrollBar.Value = _filledStartValue;
                }

                e.Handled = true;
            }
        }

        /// <summary>
        /// Scrolls the inner ScrollViewer just enough to bring the row's first character rectangle
        /// into view. A row above the viewport is scrolled to by its top; a row below it is
        /// scrolled until its bottom meets the viewport bottom. Example: offset 200 with the row
        /// top at -30 scrolls to 170. Rows not rendered are ignored.
        /// </summary>
        private void NavigateToRow(int rowNum)
        {
            var tr = GetRowByIndex(rowNum);
            if (tr is null)
            {
                return;
            }
            ScrollViewer sc = FindScrollViewer(ScrollView);
            var tableRow = tr as TableRow;

            if (tableRow is not null)
            {
                Rect r = tableRow.ContentStart.GetCharacterRect(LogicalDirection.Forward);
                if (sc != null)
                {
                    if (r.Bottom > sc.ViewportHeight || r.Top < 0)
                    {
                        if (r.Top < 0)
                        {
                            sc.ScrollToVerticalOffset(sc.VerticalOffset + r.Top);
                        }
                        else
                        {
                            sc.ScrollToVerticalOffset(sc.VerticalOffset + r.Bottom - sc.ViewportHeight);
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Rows are found by their 'Row' + index names among the body's logical children; null
        /// means that row is not rendered.
        /// </summary>
        private DependencyObject GetNext(int rowNum)
        {
            return LogicalTreeHelper.FindLogicalNode(ScrollView, "Row" + (rowNum + 1));
        }

        private DependencyObject GetPrevious(int rowNum)
        {
            return LogicalTreeHelper.FindLogicalNode(ScrollView, "Row" + (rowNum - 1));
        }

        private DependencyObject GetRowByIndex(int index)
        {
            return LogicalTreeHelper.FindLogicalNode(ScrollView, "Row" + index);
        }

        /// <summary>
        /// Returns the numeric part of a Paragraph's or TableRow's name as read by Mid(4), or -1
        /// when it is not numeric or the object is neither type.
        /// </summary>
        private static int GetRowIndex(object tableOrParagraph)
        {
            string name = "";
            var tableParagraph = tableOrParagraph as Paragraph;
            if (tableParagraph is not null)
            {
                name = tableParagraph.Name;
            }
            else
            {
                var tableRow = tableOrParagraph as TableRow;
                if (tableRow is not null)
                {
                    name = tableRow.Name;
                }
            }
            if (name.Mid(4).IsNumeric()) { return Convert.ToInt32(name.Mid(4)); }
            return -1;
        }

        /// <summary>
        /// Returns the cached viewer when set; otherwise searches the visual tree depth-first and
        /// returns the first ScrollViewer found, or null.
        /// </summary>
        private ScrollViewer FindScrollViewer(DependencyObject el)
        {
            if (_scrollViewer != null)
            {
                return _scrollViewer;
            }
            if (VisualTreeHelper.GetChildrenCount(el) == 0)
            {
                return null;
            }
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(el); i++)
            {
                var child = VisualTreeHelper.GetChild(el, i);

                if (child is ScrollViewer sc1)
                {
                    return sc1;
                }
                var sc = FindScrollViewer(child);
                if (sc != null)
                {
                    return sc;
                }
            }
            return null;
        }

        /// <summary>
        /// Depth-first search of the visual tree for the first Border below the element, or null.
        /// </summary>
        private static System.Windows.Controls.Border FindBorder(DependencyObject el)
        {
            if (VisualTreeHelper.GetChildrenCount(el) == 0)
            {
                return null;
            }
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(el); i++)
            {
                var child = VisualTreeHelper.GetChild(el, i);

                if (child is System.Windows.Controls.Border bd)
                {
                    return bd;
                }
                var bdf = FindBorder(child);
                if (bdf != null)
                {
                    return bdf;
                }
            }
            return null;
        }

        /// <summary>
        /// Marking with the Insert key. It renders around the active row if that row is off-screen,
        /// toggles its mark, then moves to the next row, rendering it if needed. On the last row
        /// only its color is refreshed.
        /// </summary>
        private void SelectRow()
        {
            if (GetRowByIndex(ActiveRow.ActiveRow) == null)
            {
                ScrollBar.Value = ActiveRow.ActiveRow;
                FillVisiblePart(ActiveRow.ActiveRow);
            }
            if (SelectedRows.ContainsKey(ActiveRow.ActiveRow))
            {
                SelectedRows.Remove(ActiveRow.ActiveRow);
                ActiveRow.SelectedCount--;
            }
            else
            {
                SelectedRows.Add(ActiveRow.ActiveRow, RepRows[ActiveRow.ActiveRow].HiddenData);
                ActiveRow.SelectedCount++;
            }
            if (ActiveRow.ActiveRow == RepRows.Count - 1)
            {
                FillColor(ActiveRow.ActiveRow);
                return;
            }
            if (GetNext(ActiveRow.ActiveRow) == null)
            {
                AddRepRow(RepRows[ActiveRow.ActiveRow + 1], ActiveRow.ActiveRow + 1);
                GetRowByIndex(ActiveRow.ActiveRow + 1);
            }
            ActiveRow.ActiveRow++;
            NavigateToRow(ActiveRow.ActiveRow);
            ScrollBar.Value = ScrollBar.Value + 1;
            ScrollView.UpdateLayout();
        }

        /// <summary>
        /// Moves the active row down by one, rendering the window around it if it is off-screen and
        /// appending the next row if that is not rendered yet; does nothing on the last row. The
        /// scroll bar advances by one.
        /// </summary>
        private void SelectNextRow()
        {
            if (ActiveRow.ActiveRow == RepRows.Count - 1)
            {
                return;
            }
            if (GetRowByIndex(ActiveRow.ActiveRow) == null)
            {
                ScrollBar.Value = ActiveRow.ActiveRow;
                FillVisiblePart(ActiveRow.ActiveRow);
            }
            if (GetNext(ActiveRow.ActiveRow) == null)
            {
                var rowid = ActiveRow.ActiveRow + 1;
                AddRepRow(RepRows[rowid], rowid);
            }
            ActiveRow.ActiveRow++;
            NavigateToRow(ActiveRow.ActiveRow);
            ScrollBar.Value = ScrollBar.Value + 1;
        }

        /// <summary>
        /// Moves the active row up by one, rendering around it if needed and prepending the
        /// previous row when it is missing; does nothing on row 0. The scroll bar goes back by one.
        /// </summary>
        private void SelectPreviousRow()
        {
            if (ActiveRow.ActiveRow == 0)
            {
                return;
            }
            if (GetRowByIndex(ActiveRow.ActiveRow) == null)
            {
                ScrollBar.Value = ActiveRow.ActiveRow;
                FillVisiblePart(ActiveRow.ActiveRow);
            }
            if (GetPrevious(ActiveRow.ActiveRow) == null)
            {
                AddRepRow(RepRows[ActiveRow.ActiveRow - 1], ActiveRow.ActiveRow - 1, false);
            }
            ActiveRow.ActiveRow--;
            NavigateToRow(ActiveRow.ActiveRow);
            ScrollBar.Value = ScrollBar.Value - 1;
        }

        /// <summary>
        /// Scans the rendered range from its start and returns the first row whose end rectangle
        /// has its bottom at or below the viewport top, storing its index in rowNum. Without a
        /// ScrollViewer it returns the first rendered row. rowNum keeps the caller's value when no
        /// row qualifies.
        /// </summary>
        private object FindFirstVisibleRow(ref Rect startRect, ref int rowNum, ref ScrollViewer sc)
        {
            object ret = null;
            sc = FindScrollViewer(ScrollView);
            if (sc == null)
            {
                ret = LogicalTreeHelper.FindLogicalNode(ScrollView, "Row" + _filledStartValue);
                rowNum = _filledStartValue;
                return ret;
            }
            for (int i = _filledStartValue; i <= _filledEndValue; i++)
            {
                var row = GetRowByIndex(i);
                if (row is not null)
                {
                    if (row is TableRow tr)
                    {
                        startRect = tr.ContentEnd.GetCharacterRect(LogicalDirection.Forward);

                        if (startRect.Bottom >= 0)
                        {
                            rowNum = i;
                            ret = tr;
                            break;
                        }
                    }
                }
            }
            if (startRect != Rect.Empty)
            {
                return ret;
            }
            return null;
        }

        /// <summary>
        /// Stores the end rectangle of a rendered row in rect, leaving rect unchanged when the row
        /// is not rendered.
        /// </summary>
        private void FindRowPosition(int rowNum, ref Rect rect)
        {
            if (LogicalTreeHelper.FindLogicalNode(ScrollView, "Row" + rowNum) is TableRow tr)
            {
                rect = tr.ContentEnd.GetCharacterRect(LogicalDirection.Forward);
            }
        }

        /// <summary>
        /// Scans backwards from the window end for the last row whose end rectangle top lies within
        /// the viewport height. Without a ScrollViewer it returns the last rendered row and leaves
        /// rowNum unchanged.
        /// </summary>
        private object FindLastVisibleRow(ref Rect startRect, ref int rowNum, ref ScrollViewer sc)
        {
            object ret = null;
            sc = FindScrollViewer(ScrollView);
            if (sc == null)
            {
                ret = LogicalTreeHelper.FindLogicalNode(ScrollView, "Row" + _filledEndValue);
                return ret;
            }
            for (int i = _filledEndValue; i >= _filledStartValue; i--)
            {
                if (LogicalTreeHelper.FindLogicalNode(ScrollView, "Row" + i) is TableRow tr)
                {
                    startRect = tr.ContentEnd.GetCharacterRect(LogicalDirection.Forward);

                    if (startRect.Top <= sc.ViewportHeight)
                    {
                        rowNum = i;
                        ret = tr;
                        break;
                    }
                }
            }
            if (startRect != Rect.Empty)
            {
                return ret;
            }
            return null;
        }

        /// <summary>
        /// First stage of key routing for the whole viewer. Ctrl+F opens search and F3 repeats the
        /// panel search wherever focus is, and Return goes to the search panel while it is active
        /// and visible. Other keys reach Report_PreviewKeyDown only while the main report panel is
        /// active.
        /// </summary>
        private void FlowDocument_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.F && Keyboard.Modifiers == ModifierKeys.Control)
            {
                e.Handled = true;
                ShowSearchPanel();
                return;
            }
            // Ctrl+F3 searches upward and plain F3 downward; other modifiers keep the current
            // direction.
            if (e.Key == Key.F3)
            {
                if (Keyboard.Modifiers == ModifierKeys.Control)
                {
                    SearchUpCheckEdit.IsChecked = true;
                }
                else if (Keyboard.Modifiers == ModifierKeys.None)
                {
                    SearchUpCheckEdit.IsChecked = false;
                }
                SearchTextInReport();
                e.Handled = true;
                return;
            }
            if (SearchPanel.IsActive && (SearchPanel.Visibility == Visibility.Visible) && (Keyboard.Modifiers == ModifierKeys.None) && (e.Key == Key.Return))
            {
                SearchPanel_PreviewKeyDown(sender, e);
                return;
            }
            if (!MainReportPanel.IsActive)
            {
                e.Handled = false;
                return;
            }
            Report_PreviewKeyDown(sender, e);
        }

        /// <summary>
        /// Report navigation and commands. Ctrl+F4 closes the panel. Most keys act only when rows
        /// exist and mark the event handled; keys not listed pass through.
        /// </summary>
        private void Report_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if ((e.Key == Key.F4) && (Keyboard.Modifiers == ModifierKeys.Control))
            {
                Settings.HostingEnvironment.ClosePanel(this);
                e.Handled = true;
                return;
            }
            switch (e.Key)
            {
                // The context-menu key shows the report's menu for the active row, built from its
                // hidden data; rows without hidden data get none.
                case Key.Apps:
                    if (ActiveRow == null || ActiveRow.ActiveRow == -1)
                    {
                        return;
                    }
                    if (RepRows.Count > 0)
                    {
                        object rowInfo;
                        rowInfo = RepRows[ActiveRow.ActiveRow].HiddenData;
                        if (rowInfo != null)
                        {
                            GetRowByIndex(ActiveRow.ActiveRow);
                            _myReport.GetContextMenu(rowInfo);
                            BarManager.SetDXContextMenu(this, ReportContextMenu);
                            ContextMenuManager.ShowElementContextMenu(this, ContextMenuOpenReason.LeftClick);
                        }
                    }
                    break;
                case Key.C:
                    if (RepRows.Count > 0)
                    {
                        if (Keyboard.Modifiers == ModifierKeys.Control)
                        {
                            CopySelection();
                        }
                    }
                    break;
                case Key.Down:
                    if (RepRows.Count > 0)
                    {
                        // On auto-repeat every second event is swallowed: each move sets
                        // _stopRepeat, and the next repeated event clears it instead of moving.
                        if (e.IsRepeat)
                        {

                            if (_stopRepeat)
                            {
                                _stopRepeat = false;
                                e.Handled = true;
                                return;
                            }
                        }
                        // Shift+Down is left unhandled for other handlers.
                        if (Keyboard.Modifiers != ModifierKeys.Shift)
                        {
                            SelectNextRow();
                            e.Handled = true;
                        }
                        else
                        {
                            e.Handled = false;
                        }
                        _stopRepeat = true;
                    }
                    break;
                case Key.Up:
                    if (RepRows.Count > 0)
                    {
                        if (e.IsRepeat)
                        {
                            if (_stopRepeat)
                            {
                                _stopRepeat = false;
                                e.Handled = true;
                                return;
                            }
                        }
                        SelectPreviousRow();
                        _stopRepeat = true;
                        e.Handled = true;
                    }
                    break;
                case Key.PageDown:
                    if (RepRows.Count > 0)
                    {
                        if (e.IsRepeat)
                        {
                            if (_stopRepeat)
                            {
                                _stopRepeat = false;
                                e.Handled = true;
                                return;
                            }
                        }
                        if (Keyboard.Modifiers == ModifierKeys.Control)
                        {
                            SelectPgDown(true);
                        }
                        else
                        {
                            SelectPgDown();
                        }
                        e.Handled = true;
                        _stopRepeat = true;
                    }
                    break;
                // F3 repeats the stored search forward and Ctrl+F3 backward; with no stored
                // pattern the search panel opens instead.
                case Key.F3:
                    if (RepRows.Count > 0)
                    {
                        if (Keyboard.Modifiers == ModifierKeys.Control)
                        {
                            if (string.IsNullOrWhiteSpace(gFindInfo.Pattern))
                            {
                                ShowSearchPanel();
                            }
                            else
                            {
                                gFindInfo.SearchDirection = FindDirection.Back;
                                FindText(gFindInfo);
                            }
                        }
                        else
                        {
                            if (string.IsNullOrWhiteSpace(gFindInfo.Pattern))
                            {
                                ShowSearchPanel();
                            }
                            else
                            {
                                gFindInfo.SearchDirection = FindDirection.Forward;
                                FindText(gFindInfo);
                            }
                        }
                        e.Handled = true;
                    }
                    break;
                case Key.F:
                    if (RepRows.Count > 0)
                    {
                        if (Keyboard.Modifiers == ModifierKeys.Control)
                        {
                            ShowSearchPanel();
                            e.Handled = true;
                        }
                    }
                    break;
                case Key.PageUp:
                    if (RepRows.Count > 0)
                    {
                        if (e.IsRepeat)
                        {
                            if (_stopRepeat)
                            {
                                _stopRepeat = false;
                                e.Handled = true;
                                return;
                            }
                        }
                        if (Keyboard.Modifiers == ModifierKeys.Control)
                        {
                            SelectPgUp(true);
                        }
                        else
                        {
                            SelectPgUp();
                        }
                        _stopRepeat = true;
                        e.Handled = true;
                    }
                    break;
                case Key.Home:
                    if (RepRows.Count > 0)
                    {
                        HomePressed(Keyboard.Modifiers == ModifierKeys.Control);
                        e.Handled = true;
                    }
                    break;
                case Key.End:
                    if (RepRows.Count > 0)
                    {
                        bool controlPressed = (Keyboard.Modifiers == ModifierKeys.Control);
                        EndPressed(controlPressed);
                        e.Handled = true;
                    }
                    break;
                // Left and Right scroll horizontally by 100.
                case Key.Left:
                    if (RepRows.Count > 0)
                    {
                        MainScrollViewer.ScrollToHorizontalOffset(MainScrollViewer.HorizontalOffset - 100);
                        e.Handled = true;
                    }
                    break;
                case Key.Right:
                    if (RepRows.Count > 0)
                    {
                        MainScrollViewer.ScrollToHorizontalOffset(MainScrollViewer.HorizontalOffset + 100);
                        e.Handled = true;
                    }
                    break;
                case Key.Insert:
                    if (RepRows.Count > 0)
                    {
                        SelectRow();
                        e.Handled = true;
                    }
                    break;
                // Minus clears every mark but recolors only the rendered rows; other rows get
                // their colors from AddRepRow when they are rendered again.
                case Key.Subtract:
                case Key.OemMinus:
                    if (RepRows.Count > 0)
                    {
                        SelectedRows.Clear();
                        ActiveRow.SelectedCount = 0;
                        for (int rowId = _filledStartValue; rowId <= _filledEndValue; rowId++)
                        {
                            object row;
                            row = GetRowByIndex(rowId);
                            if (row is not null)
                            {
                                FillColor(row);
                            }
                        }
                        ScrollView.UpdateLayout();
                        e.Handled = true;

                    }
                    break;
                // Plus marks every row with its hidden data. SelectedRows is cleared first so that
                // Add never meets an existing key.
                case Key.Add:
                case Key.OemPlus:
                    if (RepRows.Count > 0)
                    {
                        SelectedRows.Clear();
                        for (int rowNum = 0; rowNum <= RepRows.Count - 1; rowNum++)
                        {
                            SelectedRows.Add(rowNum, RepRows[rowNum].HiddenData);
                        }
                        ActiveRow.SelectedCount = RepRows.Count;
                        for (int rowId = _filledStartValue; rowId <= _filledEndValue; rowId++)
                        {
                            object row;
                            row = GetRowByIndex(rowId);
                            if (row is not null)
                            {
                                FillColor(row);
                            }
                        }
                        ScrollView.UpdateLayout();
                        e.Handled = true;

                    }
                    break;
                // An unmodified Return runs the report's default function.
                case Key.Return:
                    if (RepRows.Count > 0)
                    {
                        if (Keyboard.Modifiers == ModifierKeys.None)
                        {
                            ExecDefaultFunction();
                            e.Handled = true;
                        }
                    }
                    break;
                default:
                    e.Handled = false;
                    break;
            }
        }
        /// <summary>
        /// Resolves a table cell's styles. For each style a value is looked up only when the cell's
        /// own StyleCollection lacks that key. The lookup order is the row's setting, then the
        /// column's caption or data setting, then a default; alignment uses only the column.
        /// Borders are taken from the column when the cell has none. After each lookup, a second
        /// check on the same key assigns the fallback: left alignment, DefaultRowFormat fonts,
        /// currency 16 and 2, a transparent background, the settings foreground.
        /// </summary>
        private static void FormatCell(AsRepRowCell repRowCell, AsRepColumn repColumn, AsRepRow repRow)
        {
            object o;
            var cell = repRowCell;
            var colDef = repColumn;
            var rr = repRow;
            if (!cell.StyleCollection.ContainsKey("Alignment"))
            {
                if (rr.IsTableCaption)
                {
                    if (colDef.StyleCollection.TryGetValue("CaptionAlignment", out o)) { cell.Alignment = (TextAlignment)o; }
                }
                else if (colDef.StyleCollection.TryGetValue("DataAlignment", out o)) { cell.Alignment = (TextAlignment)o; }
            }
            if (!cell.StyleCollection.ContainsKey("Alignment")) { cell.Alignment = TextAlignment.Left; }
            if (!cell.StyleCollection.ContainsKey("FontWeight"))
            {
                if (rr.StyleCollection.TryGetValue("FontWeight", out o)) { cell.FontWeight = (FontWeight)o; }
                else if (rr.IsTableCaption && colDef.StyleCollection.TryGetValue("CaptionFontWeight", out o)) { cell.FontWeight = (FontWeight)o; }
                else if (colDef.StyleCollection.TryGetValue("DataFontWeight", out o)) { cell.FontWeight = (FontWeight)o; }
            }
            if (!cell.StyleCollection.ContainsKey("FontWeight")) { cell.FontWeight = (FontWeight)DefaultRowFormat(rr, "FontWeight"); }
            if (!cell.StyleCollection.ContainsKey("FontStyle"))
            {
                if (rr.StyleCollection.TryGetValue("FontStyle", out o)) { cell.FontStyle = (FontStyle)o; }
                else if (rr.IsTableCaption && colDef.StyleCollection.TryGetValue("CaptionFontStyle", out o)) { cell.FontStyle = (FontStyle)o; }
                else if (colDef.StyleCollection.TryGetValue("DataFontStyle", out o)) { cell.FontStyle = (FontStyle)o; }
            }
            if (!cell.StyleCollection.ContainsKey("FontStyle")) { cell.FontStyle = (FontStyle)DefaultRowFormat(rr, "FontStyle"); }
            if (!cell.StyleCollection.ContainsKey("FontSize"))
            {
                if (rr.StyleCollection.TryGetValue("FontSize", out o)) { cell.FontSize = (int)o; }
                else if (rr.IsTableCaption && colDef.StyleCollection.TryGetValue("CaptionFontSize", out o)) { cell.FontSize = (int)o; }
                else if (colDef.StyleCollection.TryGetValue("DataFontSize", out o)) { cell.FontSize = (int)o; }
            }
            if (!cell.StyleCollection.ContainsKey("FontSize")) { cell.FontSize = Convert.ToInt32(DefaultRowFormat(rr, "FontSize")); }
            if (!cell.StyleCollection.ContainsKey("CurrencyLen") && colDef.StyleCollection.TryGetValue("CurrencyLen", out o)) { cell.CurrencyLen = (short)o; }
            if (!cell.StyleCollection.ContainsKey("CurrencyLen")) { cell.CurrencyLen = 16; }
            if (!cell.StyleCollection.ContainsKey("CurrencyPrecision") && colDef.StyleCollection.TryGetValue("CurrencyPrecision", out o)) { cell.CurrencyPrecision = (short)o; }
            if (!cell.StyleCollection.ContainsKey("CurrencyPrecision")) { cell.CurrencyPrecision = 2; }
            if (cell.Borders is null || (cell.Borders.Count == 0))
            {
                if (rr.IsTableCaption && colDef.StyleCollection.TryGetValue("CaptionBorders", out o)) { cell.Borders = (ObservableCollection<BorderType>)o; }
                else if (colDef.StyleCollection.TryGetValue("DataBorders", out o)) { cell.Borders = (ObservableCollection<BorderType>)o; }
            }
            if (!cell.StyleCollection.ContainsKey("BackgroundColor"))
            {
                if (rr.IsTableCaption && colDef.StyleCollection.TryGetValue("CaptionBackgroundColor", out o)) { cell.BackGround = (Color)o; }
                else if (colDef.StyleCollection.TryGetValue("DataBackgroundColor", out o)) { cell.BackGround = (Color)o; }
            }
            if (!cell.StyleCollection.ContainsKey("BackgroundColor")) { cell.BackGround = Colors.Transparent; }
            if (!cell.StyleCollection.ContainsKey("ForeGroundColor"))
            {
                if (rr.IsTableCaption && colDef.StyleCollection.TryGetValue("CaptionForegroundColor", out o)) { cell.ForeGround = (Color)o; }
                else if (colDef.StyleCollection.TryGetValue("DataForegroundColor", out o)) { cell.ForeGround = (Color)o; }
            }
            if (!cell.StyleCollection.ContainsKey("ForeGroundColor")) { cell.ForeGround = Settings.GetForegroundColor(); }
        }
        /// <summary>
        /// Style resolution for rows outside registered tables: left alignment, plus font weight,
        /// style and size taken from the row's style collection or from DefaultRowFormat, each only
        /// when the cell has no setting of its own.
        /// </summary>
        private static void FormatCell(AsRepRowCell repRowCell, AsRepRow repRow)
        {
            object o;
            var cell = repRowCell;
            var rr = repRow;
            if (!cell.StyleCollection.ContainsKey("Alignment")) { cell.Alignment = TextAlignment.Left; }
            if (!cell.StyleCollection.ContainsKey("FontWeight"))
            {
                if (rr.StyleCollection.TryGetValue("FontWeight", out o)) { cell.FontWeight = (FontWeight)o; }
                else { cell.FontWeight = (FontWeight)DefaultRowFormat(rr, "FontWeight"); }
            }
            if (!cell.StyleCollection.ContainsKey("FontStyle"))
            {
                if (rr.StyleCollection.TryGetValue("FontStyle", out o)) { cell.FontStyle = (FontStyle)o; }
                else { cell.FontStyle = (FontStyle)DefaultRowFormat(rr, "FontStyle"); }
            }
            if (!cell.StyleCollection.ContainsKey("FontSize"))
            {
                if (rr.StyleCollection.TryGetValue("FontSize", out o)) { cell.FontSize = (int)o; }
                else { cell.FontSize = Convert.ToInt32(DefaultRowFormat(rr, "FontSize")); }
            }
        }
        /// <summary>
        /// The frozen header shows no context menu.
        /// </summary>
        private void Header_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            e.Handled = true;
        }
        /// <summary>
        /// Keys pressed in the frozen header are consumed there.
        /// </summary>
        private void Header_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            e.Handled = true;
        }
        /// <summary>
        /// Reacts to ActiveRow notifications. 'ActiveRowChanged' updates the status text (host bar
        /// when docked, own bar when floating), uncolors the previous rendered row and removes its
        /// arrow, then colors the new active row; nothing happens when there are no rows.
        /// 'SelectedCountChanged' only updates the status text.
        /// </summary>
        private void ShowStatus(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ActiveRowChanged")
            {
                if (RepRows.Count == 0)
                {
                    return;
                }
                if (!IsFloating)
                {
                    Settings.HostingEnvironment.StatusBarSelectedRows(string.Format(QuataVik.SME.Common.Resources.StatusSelectedRows, SelectedRows.Count));
                    Settings.HostingEnvironment.StatusBarCurrentRow(string.Format(QuataVik.SME.Common.Resources.StatusRows, ActiveRow.ActiveRow + 1, RepRows.Count));
                }
                else
                {
                    _statusBarSelectedRows.Content = string.Format(QuataVik.SME.Common.Resources.StatusSelectedRows, SelectedRows.Count);
                    _statusBarCurrentRow.Content = string.Format(QuataVik.SME.Common.Resources.StatusRows, ActiveRow.ActiveRow + 1, RepRows.Count);
                }
                if (ActiveRow.OldRowValue >= 0)
                {
                    var oldRow = GetRowByIndex(ActiveRow.OldRowValue);
                    if ((oldRow is not null) && (oldRow != sender))
                    {
                        FillColor(oldRow, true);
                        SetBullet(oldRow, false);
                    }
                }
                FillColor(ActiveRow.ActiveRow);
            }
            else
            {
                if (e.PropertyName == "SelectedCountChanged")
                {
                    if (!IsFloating)
                    {
                        Settings.HostingEnvironment.StatusBarSelectedRows(string.Format(QuataVik.SME.Common.Resources.StatusSelectedRows, SelectedRows.Count));
                        Settings.HostingEnvironment.StatusBarCurrentRow(string.Format(QuataVik.SME.Common.Resources.StatusRows, ActiveRow.ActiveRow + 1, RepRows.Count));
                    }
                    else
                    {
                        _statusBarSelectedRows.Content = string.Format(QuataVik.SME.Common.Resources.StatusSelectedRows, SelectedRows.Count);
                        _statusBarCurrentRow.Content = string.Format(QuataVik.SME.Common.Resources.StatusRows, ActiveRow.ActiveRow + 1, RepRows.Count);
                    }
                }
            }
        }

        /// <summary>
        /// Turning on adds the arrow image as the second child of the bullet cell's StackPanel, at
        /// most one arrow; turning off removes that second child. The first child is the row-number
        /// label. Rows whose bullet cell holds no StackPanel are left alone.
        /// </summary>
        private static void SetBullet(object repRow, bool modeOn)
        {
            var tableRow = repRow as TableRow;
            if (tableRow is null)
            {
                return;
            }
            var bui = (BlockUIContainer)tableRow.Cells[0].Blocks.ElementAt(0);
            StackPanel sp=null;
            if (bui is not null) {
                if (bui.Child is not null)
                {
                    sp = bui.Child as StackPanel;
                }
            }
            if (sp is null) {return;}
            if (modeOn)
            {
                var ri = new DXImage
                {
                    Source = ImageService.GetImage("bullet-arrow-right2.svg"),
                    Width = 8,
                    Height = 10
                };
                ri.SetValue(RenderOptions.BitmapScalingModeProperty, BitmapScalingMode.HighQuality);
                ri.HorizontalAlignment = HorizontalAlignment.Left;
                ri.VerticalAlignment = VerticalAlignment.Center;
                ri.Stretch = Stretch.Uniform;
                ri.Margin = new Thickness(0,1,2,0);
                if (sp.Children.Count < 2)
                {
                    sp.Children.Add(ri);
                }
            }
            else
            {
                if (sp.Children.Count>1)
                {
                    sp.Children.RemoveAt(1);
                }
            }
        }
        /// <summary>
        /// Reloads the report data; nothing happens when the report disallows refresh. In
        /// spreadsheet mode only the data and bar states are refreshed. Otherwise marks, user
        /// colors and totals are cleared and the current rows are rendered from row 0 before
        /// UpdateData runs. The context menu is then emptied.
        /// </summary>
        public void Refresh()
        {
            if (!_myReport.AllowRefresh) { return; }
            if (IsSpreadSheetMode)
            {
                _myReport.UpdateData();
                SetBarStates();
                return;
            }
            // _inRefresh makes the next loss of focus hand focus back to the body document.
            _inRefresh = true;
            if (SelectedRows != null) { SelectedRows.Clear(); }
            if (_coloredCells != null && _coloredCells.Count > 0)
            {
                _coloredCells.Clear();
                InitColorsTotals();
                TotalsGrid.RefreshData();
            }
            ActiveRow.ActiveCell = 0;
            TotalsGrid.Visibility = Visibility.Collapsed;
            TotalsPanel.Visibility = Visibility.Collapsed;
            ActiveRow.SelectedCount = 0;
            ScrollBar.Value = 0;
            ScrollBar.Maximum = RepRows.Count - 1;
            FillVisiblePart(0);
            _myReport.UpdateData();
            SetBarStates();
            if (ReportContextMenu == null) { ReportContextMenu = new PopupMenu(); }
            ReportContextMenu.ItemLinks.Clear();
        }

        /// <summary>
        /// Updates the caption and tooltip from the report, then either refreshes the spreadsheet
        /// view or re-renders from the first visible row. It also resets the scroll range,
        /// refreshes the details text and shows or hides the chart.
        /// </summary>
        public void ShowUpdated()
        {
            Caption = _myReport.Caption();
            ToolTip = _myReport.CaptionToolTip();
            if (IsSpreadSheetMode)
            {
                Show(null, true);
                return;
            }
            if (RepRows.Count > 0) { FillVisiblePart(); }
            ScrollBar.Maximum = RepRows.Count - 1;
            FillDetail();
            if (Chart == null)
            {
                ChartPanel.Visibility = Visibility.Collapsed;
                return;
            }
            ChartPanel.Content = Chart;
            ChartPanel.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Row commands pass the active row's hidden data, or null when no row is active, to the
        /// matching report method.
        /// </summary>
        public void Add()
        {
            _myReport.Add(ActiveRowInfo());
        }
        public void Edit()
        {
            _myReport.Edit(ActiveRowInfo());
        }
        public void View()
        {
            _myReport.View(ActiveRowInfo());
        }
        public void Delete()
        {
            _myReport.Delete(ActiveRowInfo());
        }
        public void CreateCopy()
        {
            _myReport.CreateCopy(ActiveRowInfo());
        }
        public void DocumentHistory()
        {
            _myReport.DocumentHistory(ActiveRowInfo());
        }
        /// <summary>
        /// Collects document identifiers from the hidden data of marked rows, or of the active row
        /// when none are marked, skipping data that is not IRowWithISN. It sends them to the
        /// template substitution service in the given mode, and problems are gathered in an errors
        /// viewer shown only when it has errors. With no marks and no usable active row nothing is
        /// sent.
        /// </summary>
        private void CreateDoc(PrintMode mode)
        {
            var lst = new List<Guid>();
            EnumerateErrorsReportViewer errRep;
            if (SelectedRows.Count > 0)
            {
                foreach (object row in SelectedRows.Values)
                {
                    if (row is not null)
                    {
                        var r = row as IRowWithISN;
                        if (r is not null)
                        {
                            lst.Add(r.GetDocISN());
                        }
                    }
                }
            }
            else
            {
                var row = ActiveRowInfo();
                if (row is null ) { return; }
                var r = row as IRowWithISN;
                if (r is null) { return; }
                lst.Add(r.GetDocISN());
            }
            errRep = new EnumerateErrorsReportViewer(QuataVik.SME.Common.Resources.PreviewErrorsReportTitle,
                "PrintPreview");
            Settings.ServiceProvider.GetRequiredService<ITemplateSubstitutionService>()
                .PrintPreview(lst, mode, null, true, null, errRep);
            if (errRep.HasErrors)
            {
                errRep.Show();
            }
        }
        
        public void Preview() { CreateDoc(PrintMode.PrintPreview); }
        public void ExportExcel() { CreateDoc(PrintMode.ExportToExcel); }
        public void ExportPdf() { CreateDoc(PrintMode.ExportToPdf); }
        public void ExportWord() { CreateDoc(PrintMode.ExportToWord); }
        
        public void ExecDefaultFunction()
        {
            _myReport.ExecuteDefaultFunction();
        }

        /// <summary>
        /// When the report supports a dialog and the dialog returns true, bar states are reset,
        /// then the data is refreshed and the view updated, in that order.
        /// </summary>
        public void ShowDialog()
        {
            if (_myReport.DialogSupported && _myReport.ShowDialog(true, true))
            {
                SetBarStates();
                Refresh();
                ShowUpdated();
            }
        }

        public bool DialogSupported()
        {
            if (_myReport == null)
            {
                return false;
            }
            return _myReport.DialogSupported;
        }

        public void SetFocus()
        {
            Keyboard.Focus(_myFlowDocument);
        }
                
        /// <summary>
        /// Builds the pattern passed to each row's FindText: backslashes are doubled, whole-word
        /// mode wraps it in \b, and dots are escaped, so 'a.b' in whole-word mode becomes \ba\.b\b.
        /// Rows are checked one by one from the row after (or before) the active row without
        /// wrapping around. A match is navigated to and its index returned; otherwise a not-found
        /// message is shown and -1 returned.
        /// </summary>
        public int FindText(AsFindInfo searchInfo)
        {
            string reg = searchInfo.Pattern.Replace("\\","\\\\");
            if (searchInfo.WholeWord)
            {
                reg = "\\b" + reg + "\\b";
            }
            reg = reg.Replace(".", "\\.");
            int activeRow=ActiveRow.ActiveRow;
            // With no active row the search starts from row 0, so a forward search begins at row 1
            // and a backward search finds nothing.
            if (activeRow < 0) { activeRow = 0; }
            int iRowNum = -1;
            if (searchInfo.SearchDirection == FindDirection.Forward)
            {
                for (int i=activeRow+1; i <= RepRows.Count-1; i++)
                {
                    if (RepRows[i].FindText(reg, searchInfo.IgnoreCase) >= 0)
                    {
                        iRowNum = i;
                        break;
                    }
                }
            }
            else
            {
                for (int i = activeRow - 1; i >= 0; i--)
                {
                    if (RepRows[i].FindText(reg, searchInfo.IgnoreCase) >= 0)
                    {
                        iRowNum = i;
                        break;
                    }
                }
            }
            if (iRowNum > -1)
            {
                NavigateToRowByIndex(iRowNum);
            }
            else
            {
                MessageBox.Show(QuataVik.SME.Common.Resources.NoFound, QuataVik.SME.Common.Resources.Find);
            }
            return iRowNum;
        }
        
        #region "Support cell fore colors"
        /// <summary>
        /// Builds the document cell for one report cell, named 'C' + its position. Rows other than
        /// Cells have no borders, and Cells rows start with transparent side borders. A cell
        /// recorded in _coloredCells uses its user background. Border flags select all borders,
        /// none (transparent) or per-side lines. Boolean cells printing as 0, 1, -1, True or False
        /// become read-only check boxes; others become a paragraph formatted by value style.
        /// </summary>
        private TableCell CreateTableCell(int rowNum, AsRepRowCell cell, int cellNum)
        {
            var c = new TableCell
            {
                Name = "C" + cellNum,
                ColumnSpan = cell.ColumnSpan
            };
            if (RepRows[rowNum].RowType != AsRepRowType.Cells)
            {
                c.BorderThickness = new Thickness(0);
                c.BorderBrush = Brushes.Transparent;
            }
            else
            {
                c.BorderThickness = new Thickness(0.5, 0, 0.5, 0);
                c.BorderBrush = Brushes.Transparent;
            }
            c.Background = new SolidColorBrush(cell.BackGround);
            // The key 'R' + row + 'C' + position matches the one SetCellBackground records, so
            // user colors survive re-rendering.
            if (_coloredCells != null && _coloredCells.Contains("R" + rowNum + "C" + cellNum))
            {
                c.Background = new SolidColorBrush(cell.UserBackGround);
            }
            if (cell.HasCustomForeGround)
            {
                c.Foreground = new SolidColorBrush(cell.ForeGround);
            }
            if (cell.Borders is not null)
            {
                if (cell.Borders.Count > 0)
                {
                    if (cell.Borders.Contains(BorderType.AllBorders))
                    {
                        c.BorderThickness = new Thickness(0.5);
                        c.BorderBrush = Settings.IsDarkTheme ? Brushes.White : Brushes.Black;
                    }
                    else if (cell.Borders.Contains(BorderType.None))
                    {
                        c.BorderThickness = new Thickness(0.5);
                        c.BorderBrush = Brushes.Transparent;
                    }
                    else
                    {
                        var bt = new Thickness();
                        var bo = new Thickness();
                        if (cell.Borders.Contains(BorderType.LeftBorder))
                        {
                            bt.Left = 0.5; bo.Left = -0.5;
                        }
                        else
                        {
                            bt.Left = 0;
                            bo.Left = 0.5;
                        }
                        if (cell.Borders.Contains(BorderType.RightBorder))
                        {
                            bt.Right = 0.5;
                            bo.Right = -0.5;
                        }
                        else { bt.Right = 0; bo.Right = 0.5; }
                        if (cell.Borders.Contains(BorderType.TopBorder))
                        {
                            bt.Top = 0.5;
                            bo.Top = 0;
                        }
                        else { bt.Top = 0; bo.Top = 0; }
                        if (cell.Borders.Contains(BorderType.BottomBorder))
                        {
                            bt.Bottom = 0.5;
                            bo.Bottom = 0;
                        }
                        else { bt.Bottom = 0; bo.Bottom = 0; }
                        c.BorderThickness = bt;
                        c.BorderBrush = Settings.IsDarkTheme ? Brushes.White : Brushes.Black;
                    }
                }
            }
            if (cell.ValueStyle == AsRepColStyle.BooleanStyle)
            {
                if (cell.Value.ToString() == "0" || cell.Value.ToString() == "1" || cell.Value.ToString() == "-1" || cell.Value.ToString() == "True" || cell.Value.ToString() == "False")
                {
                    var ce = new DevExpress.Xpf.Editors.CheckEdit
                    {
                        IsReadOnly = true,
                        IsChecked = (bool?)cell.Value,
                        VerticalAlignment = VerticalAlignment.Top
                    };
                    c.Blocks.Add(new BlockUIContainer(ce));
                    return c;
                }
            }
            var p = new Paragraph();
            if (RepRows[rowNum].IsTableCaption)
            {
                p.Padding = new Thickness(1, 3, 1, 3);
            }
            else
            {
                p.Padding = new Thickness(2, 1, 2, 1);
            }
            p.Name = "Cell" + cellNum;
            if (_coloredCells != null && _coloredCells.Contains("R" + rowNum + "C" + cellNum))
            {
                p.Background = new SolidColorBrush(cell.UserBackGround);
            }
            else
            {
                p.Background = new SolidColorBrush(cell.BackGround);
            }
            // The paragraph foreground is set only when the cell's color has a ColorContext.
            var d = cell.ForeGround;
            if (d.ColorContext != null)
            {
                p.Foreground = new SolidColorBrush(cell.ForeGround);
            }

            p.FontSize = cell.FontSize;
            p.FontWeight = cell.FontWeight;
            p.FontStyle = cell.FontStyle;
            p.TextAlignment = cell.Alignment;
            switch (cell.ValueStyle)
            {
                case AsRepColStyle.DateStyle:
                    if (cell.Value is DateTime time)
                    {
                        p.Inlines.Add(new Run(DateExtension.FormatDDMMYY(time)));
                    }
                    else
                    {
                        p.Inlines.Add(new Run(cell.Value.ToString()));
                    }
                    break;
                case AsRepColStyle.CurrencyStyle:
                    // Numeric currency values are formatted with the cell's length and precision
                    // and right-aligned; non-numeric ones are shown as text with the cell's
                    // alignment.
                    if (Convert.ToString(cell.Value).IsNumeric())
                    {
                        p.Inlines.Add(new Run(DecimalExtension.CurrencyFormat(Convert.ToDecimal(cell.Value), cell.CurrencyLen,
                            cell.CurrencyPrecision)));
                        p.TextAlignment = TextAlignment.Right;
                    }
                    else
                    {
                        p.Inlines.Add(new Run(cell.Value.ToString()));
                        p.TextAlignment = cell.Alignment;
                    }
                    break;
                default:
                    p.Inlines.Add(new Run(cell.Value.ToString()));
                    p.TextAlignment = cell.Alignment;
                    break;
            }
            c.Blocks.Add(p);
            return c;
        }

        /// <summary>
        /// Mouse-down on a body row makes it active and moves the scroll bar to it; the index comes
        /// from the row's 'Row' + index name.
        /// </summary>
        private void SetActiveRow(object sender, RoutedEventArgs e)
        {
            int rowNum = Convert.ToInt32(((TableRow)sender).Name.Mid(4));
            ActiveRow.ActiveRow = rowNum;
            ScrollBar.Value = rowNum;
        }

        /// <summary>
        /// Clicking a bullet cell makes its row active and toggles its mark; the index comes from
        /// the cell's 'Cell' + index name.
        /// </summary>
        private void SelectRow(object sender, RoutedEventArgs e)
        {
            int rowNum = Convert.ToInt32(((TableCell)sender).Name.Mid(5));
            ActiveRow.ActiveRow = rowNum;
            if (SelectedRows.ContainsKey(ActiveRow.ActiveRow))
            {
                SelectedRows.Remove(ActiveRow.ActiveRow);
                ActiveRow.SelectedCount--;
            }
            else
            {
                SelectedRows.Add(ActiveRow.ActiveRow, RepRows[ActiveRow.ActiveRow].HiddenData);
                ActiveRow.SelectedCount++;
            }
            FillColor(ActiveRow.ActiveRow);
        }

        /// <summary>
        /// Applies the user color to every cell whose end lies inside the current text selection,
        /// from the selection's first row to its last. When no cell qualifies, the last clicked
        /// cell is colored instead. Nothing happens unless the selection starts and ends inside
        /// paragraphs with numeric row names.
        /// </summary>
        public void SetSelectedColor()
        {
            var ts = ScrollView.Selection;
            if (ts == null || ts.Start.Paragraph == null || ts.End.GetNextInsertionPosition(LogicalDirection.Backward).Paragraph == null)
            { return; }
            var tcStart = (TableCell)ts.Start.Paragraph.Parent;
            var tcEnd = (TableCell)ts.End.GetNextInsertionPosition(LogicalDirection.Backward).Paragraph.Parent;
            var lbl = ((TableRow)tcStart.Parent).Name.Mid(4);
            if (!lbl.IsNumeric()) { return; }
            var iRowNumStart = Convert.ToInt32(lbl);
            lbl = ((TableRow)tcEnd.Parent).Name.Mid(4);
            if (!lbl.IsNumeric()) { return; }
            var iRowNumEnd = Convert.ToInt32(lbl);
            var lst = GetSelectedCells(ts, iRowNumStart, iRowNumEnd, tcEnd.Name);
            if (lst.Count == 0 && _activeCell is TableCell)
            {
                var tc = (TableCell)_activeCell;
                if (tc.Name is not null && tc.Name != "")
                {
                    lst.Add((TableCell)_activeCell);
                }
            }
            foreach (var tc in lst)
            {
                SetCellBackground(tc);
            }
        }

        /// <summary>
        /// Collects rendered cells of rows rowStart to rowEnd whose content end lies inside the
        /// selection, the bullet cell included; in the last row the scan stops at the cell named
        /// lastCellName.
        /// </summary>
        public List<TableCell> GetSelectedCells(TextSelection selection, int rowStart, int rowEnd, string lastCellName)
        {
            var tcClist = new List<TableCell>();
            for (int i = rowStart; i <= rowEnd; i++)
            {
                var tr = (TableRow)GetRowByIndex(i);
                if (tr is not null)
                {
                    foreach (TableCell cl in tr.Cells)
                    {
                        if (selection.Contains(cl.ContentEnd))
                        {
                            tcClist.Add(cl);
                            if (i == rowEnd && cl.Name == lastCellName)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            return tcClist;
        }

        /// <summary>
        /// Paints a cell in the user color, or dark red or yellow by theme when none is set, and
        /// records it in _coloredCells and on the report cell. When the cell text parses as a
        /// decimal, the value is added to the totals for that color. If the cell's previous
        /// background has totals, the value is taken out of them, so recoloring moves a value from
        /// one color to another.
        /// </summary>
        public void SetCellBackground(TableCell cl = null)
        {
            SolidColorBrush scb, scu;
            if (cl == null) { cl = (TableCell)_activeCell; }
            var tc = cl;
            // The row index comes from the row name after 'Row', and the cell position from the
            // cell name after 'C'.
            var iRowNum = Convert.ToInt32(((TableRow)cl.Parent).Name.Substring(3));
            var cRowNum = Convert.ToInt32(cl.Name.Substring(1));

            scu = Settings.HostingEnvironment.gUserColor;
            if (scu == null)
            {
                if (ApplicationThemeHelper.ApplicationThemeName.Contains("Dark")) { scu = new SolidColorBrush(Colors.DarkRed); }
                else { scu = new SolidColorBrush(Colors.Yellow); }
            }
            if (tc != null)
            {
                scb = (SolidColorBrush)tc.Background;
                tc.Background = new SolidColorBrush(scu.Color);
                if (_coloredCells == null) { _coloredCells = new ObservableCollection<string>(); }
                _coloredCells.Add("R" + iRowNum + "C" + cRowNum);
                Color cb = new Color();
                if (scb != null)
                {
                    cb = Color.FromArgb(scb.Color.A, scb.Color.R, scb.Color.G, scb.Color.B);
                }
                if (iRowNum < RepRows.Count)
                {
                    RepRows[iRowNum].RowCells[cRowNum].UserBackGround = scu.Color;
                }
                var s = ((Run)((Paragraph)tc.Blocks.FirstOrDefault()).Inlines.FirstOrDefault()).Text;
                decimal d;
                if (decimal.TryParse(s, out d))
                {
                    if (_totalsDct == null)
                    {
                        _totalsDct = new Dictionary<Color, int>();
                        _cellsTotals = new List<TotalDetails>();
                    }
                    TotalsGrid.Visibility = Visibility.Visible;
                    TotalsPanel.Visibility = Visibility.Visible;
                    int idx;
                    // Example: coloring cells holding 10 and 20 yellow gives Sum 30, Cnt 2 and Avg
                    // 15.
                    if (_totalsDct.TryGetValue(scu.Color, out idx))
                    {
                        _cellsTotals[idx].Sum += Convert.ToDecimal(s);
                        _cellsTotals[idx].Cnt += 1;
                        _cellsTotals[idx].Avg = (_cellsTotals[idx].Sum / _cellsTotals[idx].Cnt).RoundAs(4);
                        TotalsGrid.RefreshData();
                    }
                    else
                    {
                        var ck = new TotalDetails
                        {
                            CellColor = scu.Color,
                            Sum = Convert.ToDecimal(s),
                            Cnt = 1
                        };
                        ck.Avg = ck.Sum;
                        _cellsTotals.Add(ck);
                        _totalsDct.Add(scu.Color, _cellsTotals.Count - 1);
                        TotalsGrid.RefreshData();
                    }
                    // The previous background was captured before repainting. When its count
                    // reaches 0 the entry is removed, and every stored index above it is
                    // decremented to match the shortened list.
                    if (_totalsDct.TryGetValue(cb, out idx))
                    {
                        var crows = _cellsTotals[idx];
                        crows.Sum -= Convert.ToDecimal(s);
                        crows.Cnt -= 1;
                        if (crows.Cnt == 0)
                        {
                            _cellsTotals.RemoveAt(idx);
                            _totalsDct.Remove(cb);
                            var keys = _totalsDct.Keys;
                            for (int i = 0; i <= keys.Count - 1; i++)
                            {
                                if (_totalsDct[keys.ElementAtOrDefault(i)] > idx) { _totalsDct[keys.ElementAtOrDefault(i)]--; }
                            }
                        }
                        else
                        {
                            crows.Avg = (crows.Sum / crows.Cnt).RoundAs(4);
                        }
                        TotalsGrid.RefreshData();
                    }
                }
            }
        }

        /// <summary>
        /// Resets each rendered user-colored cell to its report background. The key is split at
        /// 'C', the row part is read with Mid(2), and 1 is added to the cell position to step past
        /// the bullet cell.
        /// </summary>
        private void RestoreBackgroundAllCells()
        {
            foreach (var clstr in _coloredCells)
            {
                var splitter = clstr.Split("C", StringSplitOptions.None);
                var firstNum = Convert.ToInt32(splitter[0].Mid(2));
                var secondNum = Convert.ToInt32(splitter[1]);
                if (GetRowByIndex(Convert.ToInt32(splitter[0].Mid(2))) != null)
                    ((TableCell)((TableRow)GetRowByIndex(Convert.ToInt32(splitter[0].Mid(2)))).Cells[Convert.ToInt32(splitter[1]) + 1]).Background =
                    new SolidColorBrush(RepRows[firstNum].RowCells[secondNum].BackGround);
            }
        }

        /// <summary>
        /// Restores the report background of the last clicked cell when it is recorded as colored
        /// at the active row and cell, and forgets that key. A numeric value is taken out of the
        /// totals for the cell's current color, and the totals are hidden once none remain.
        /// </summary>
        public void ClearUserColorsActiveCell()
        {
            var col = new System.Windows.Media.Color();
            var cl = _activeCell as TableCell;
            if (cl == null)
                return;
            if (_coloredCells == null)
                return;
            if (_coloredCells.Contains("R" + ActiveRow.ActiveRow + "C" + ActiveRow.ActiveCell))
            {
                var scb = (SolidColorBrush)cl.Background;
                if (scb != null)
                {
                    col = Color.FromArgb(scb.Color.A, scb.Color.R, scb.Color.G, scb.Color.B);
                }
                cl.Background = new SolidColorBrush(RepRows[ActiveRow.ActiveRow].RowCells[ActiveRow.ActiveCell].BackGround);
                _coloredCells.Remove("R" + ActiveRow.ActiveRow + "C" + ActiveRow.ActiveCell);
                decimal d;
                int idx;
                if (decimal.TryParse(((Run)((Paragraph)cl.Blocks.ElementAt(0)).Inlines.ElementAt(0)).Text, out d))
                {
                    if (_totalsDct != null)
                    {
                        if (_totalsDct.TryGetValue(col, out idx))
                        {
                            _cellsTotals[idx].Sum -= d;
                            _cellsTotals[idx].Cnt -= 1;
                            if (_cellsTotals[idx].Cnt == 0)
                            {
                                _cellsTotals.RemoveAt(idx);
                                _totalsDct.Remove(col);
                                var keys = _totalsDct.Keys;
                                for (int i = 0; i <= keys.Count - 1; i++)
                                {
                                    if (_totalsDct[keys.ElementAtOrDefault(i)] > idx) { _totalsDct[keys.ElementAtOrDefault(i)]--; }
                                }
                            }
                            else
                            {
                                _cellsTotals[idx].Avg = (_cellsTotals[idx].Sum / _cellsTotals[idx].Cnt).RoundAs(4);
                            }
                            TotalsGrid.RefreshData();
                            if (_cellsTotals.Count == 0)
                            {
                                TotalsGrid.Visibility = Visibility.Collapsed;
                                TotalsPanel.Visibility = Visibility.Collapsed;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Forgets all user colors and totals, hides the totals and redraws the visible rows so
        /// cells return to their report backgrounds.
        /// </summary>
        public void ClearUserColorsAll()
        {
            if (_coloredCells != null && _coloredCells.Count > 0)
            {
                _coloredCells.Clear();
                InitColorsTotals();
                TotalsGrid.RefreshData();
            }
            TotalsPanel.Visibility = Visibility.Collapsed;
            TotalsGrid.Visibility = Visibility.Collapsed;
            ReDrawActivePage();
        }
        /// <summary>
        /// Replaces the details document content with one paragraph holding the report title at the
        /// main window's font size, attaching the document to the details viewer when it has none.
        /// </summary>
        public void FillDetail()
        {
            if (_detailsDocument == null)
            {
                _detailsDocument = new FlowDocument();
            }
            _detailsDocument.Blocks.Clear();
            Paragraph p;
            var s = DetailsPanelSc;
            if (s.Document == null) { s.Document = _detailsDocument; }
            p = new Paragraph
            {
                FontSize = Application.Current.MainWindow.FontSize
            };
            p.Inlines.Add(new Run(ReportTitle()));
            _detailsDocument.Blocks.Add(p);
        }

        /// <summary>
        /// Creates empty totals storage and rebuilds the totals grid with color, sum, count,
        /// average and an editable comment column bound to _cellsTotals, then hides the grid.
        /// Called from InitReport and whenever all colors are cleared, so the grid is bound to the
        /// new list each time.
        /// </summary>
        public void InitColorsTotals()
        {
            GridControl tg = TotalsGrid;
            DataControlBase.AllowInfiniteGridSize = true;
            _totalsDct = new Dictionary<Color, int>();
            _cellsTotals = new List<TotalDetails>();
            tg.View.NavigationStyle = GridViewNavigationStyle.Row;
            tg.ItemsSource = _cellsTotals;
            tg.Columns.Clear();
            GridColumn gc;
            gc = new GridColumn
            {
                Header = QuataVik.SME.Common.Resources.Color,
                Name = "CellColor",
                FieldName = "CellColor",
                AllowEditing = DevExpress.Utils.DefaultBoolean.False,
                ReadOnly = true,
                UnboundType = DevExpress.Data.UnboundColumnType.Object,
                CellTemplate = (DataTemplate)Resources["ColorCelltemplate"],
                Width = 60
            };
            tg.Columns.Add(gc);

            gc = new GridColumn
            {
                Header = QuataVik.SME.Common.Resources.Summa,
                FieldName = "Sum",
                AllowEditing = DevExpress.Utils.DefaultBoolean.True,
                ReadOnly = true,
                EditSettings = new DevExpress.Xpf.Editors.Settings.CalcEditSettings()
                {
                    DisplayFormat = DecimalExtension.GetCurrencyFormat((short)16, (short)2),
                    Precision = 4
                }
            };
            tg.Columns.Add(gc);

            gc = new GridColumn
            {
                Header = QuataVik.SME.Common.Resources.RepCount,
                FieldName = "Cnt",
                AllowEditing = DevExpress.Utils.DefaultBoolean.True,
                ReadOnly = true
            };
            tg.Columns.Add(gc);

            gc = new GridColumn
            {
                Header = QuataVik.SME.Common.Resources.RepAvg,
                FieldName = "Avg",
                AllowEditing = DevExpress.Utils.DefaultBoolean.True,
                ReadOnly = true,
                EditSettings = new DevExpress.Xpf.Editors.Settings.CalcEditSettings()
                {
                    DisplayFormat = DecimalExtension.GetCurrencyFormat((short)16, (short)4),
                    Precision = 4
                }
            };
            tg.Columns.Add(gc);
            gc = new GridColumn
            {
                Header = QuataVik.SME.Common.Resources.Comment,
                FieldName = "Comment",
                AllowEditing = DevExpress.Utils.DefaultBoolean.True,
                ReadOnly = false,
                Width = 200
            };
            tg.Columns.Add(gc);

            var tv = new TableView
            {
                SearchPanelPosition = DevExpress.Xpf.Grid.SearchPanelPosition.Bottom,
                SearchPanelParseMode = DevExpress.Xpf.Editors.SearchPanelParseMode.Contains,
                ShowGroupPanel = false
            };
            tg.View = tv;
            tg.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Permission checks read the report's flags directly; SetBarStates and the ribbon handler
        /// use them.
        /// </summary>
        public bool AllowAdd()
        {
            return _myReport.AllowAdd;
        }

        public bool AllowEdit()
        {
            return _myReport.AllowEdit;
        }

        public bool AllowView()
        {
            return _myReport.AllowView;
        }

        public bool AllowDelete()
        {
            return _myReport.AllowDelete;
        }

        public bool AllowPreview()
        {
            return _myReport.AllowPreview;
        }

        public bool AllowDocumentHistory()
        {
            return _myReport.AllowDocumentHistory;
        }

        public bool AllowCreateCopy()
        {
            return _myReport.AllowCreateCopy;
        }
        #endregion

        /// <summary>
        /// Double-clicks in the frozen footer are consumed there.
        /// </summary>
        private void Footer_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        private void Header_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        private void Footer_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            e.Handled = true;
        }

        private void BarButtonHelp_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                Settings.HostingEnvironment.ShowHelp(_myReport.HelpId);
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
            }
        }

        /// <summary>
        /// Closing a docked panel only collapses it and cancels the close, so it can be shown
        /// again; closing the details panel also unchecks its ribbon item.
        /// </summary>
        private void MainLayoutManager_DockItemClosing(object sender, DevExpress.Xpf.Docking.Base.ItemCancelEventArgs e)
        {
            e.Item.Visibility = Visibility.Collapsed;
            e.Cancel = true;
            if (e.Item == DetailsPanel)
            {
                _chkReportDetails.IsChecked = false;
            }
        }

        /// <summary>
        /// Keeps the viewer's own status bar visible while it floats.
        /// </summary>
        private void AsReportViewer_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (IsFloating)
            {
                RibbonStatusBar.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Right after Refresh, focus is pulled back to the body document once; the event is marked
        /// handled in every case.
        /// </summary>
        private void AsReportViewer_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (_inRefresh)
            {
                Keyboard.Focus(_myFlowDocument);
                FocusManager.SetFocusedElement(this, _myFlowDocument);
                _inRefresh = false;
            }
            e.Handled = true;
        }

        /// <summary>
        /// Ctrl+F inside the details panel is marked handled there.
        /// </summary>
        private void DetailsPanel_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.F && Keyboard.Modifiers == ModifierKeys.Control)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Lets the user pick the user color, starting from the current one or the dialog default;
        /// the choice is stored only when a user color brush already exists.
        /// </summary>
        private void ShowColorEdit(object sender, RoutedEventArgs e)
        {
            var colorsDialog = new AsColors();
            var userColor = Settings.HostingEnvironment.gUserColor;
            if (userColor == null)
            {
                colorsDialog.ColorChooser.Color = colorsDialog.ColorChooser.DefaultColor;
            }
            else
            {
                colorsDialog.ColorChooser.Color = userColor.Color;
            }
            if (colorsDialog.ShowDialog().Value && userColor != null)
            {
                userColor.Color = colorsDialog.ColorChooser.Color;
            }
        }

        /// <summary>
        /// Color commands act on the host's current panel when it is a report viewer.
        /// </summary>
        private void ClearUserColors(object sender, RoutedEventArgs e)
        {
            var rep = Settings.HostingEnvironment.CurrentPanel as AsReportViewer;
            if (rep != null)
            {
                rep.ClearUserColorsAll();
            }
        }

        private void DefaultColorCell(object sender, RoutedEventArgs e)
        {
            var rep = Settings.HostingEnvironment.CurrentPanel as AsReportViewer;
            if (rep != null)
            {
                rep.ClearUserColorsActiveCell();
            }
        }

        /// <summary>
        /// Remembers the clicked data cell and reads its position from its 'C' + position name into
        /// ActiveRow.ActiveCell.
        /// </summary>
        private void SelectCell(object sender, MouseButtonEventArgs e)
        {
            var cell = (TableCell)sender;
            _activeCell = cell;
            ActiveRow.ActiveCell = Convert.ToInt32(cell.Name.Mid(2));
        }

        /// <summary>
        /// Double-clicking runs the report's default function.
        /// </summary>
        protected override void ScV_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            ExecDefaultFunction();
            e.Handled = true;
        }

        /// <summary>
        /// Signature used to queue Settings.ErrorHandler on the dispatcher in Show.
        /// </summary>
        private delegate void ErrorHandlerDelegate(Exception ex, bool interactive = true);
    }
}
