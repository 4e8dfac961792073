/*
 * Lets the user load an XML exchange file, pick which parsed entities to send, import them to the
 * server in the background and save the picked ones back to a file. Each parsed entity becomes a
 * numbered ContentRow in _fileContent, and _summarizedContent groups those rows by caption; both
 * grids get selection and counts through unbound columns that read the shared _selectedRows
 * dictionary, which is keyed by row number. A three-value _state (Wait, ReadyForImport, Importing)
 * decides which ribbon commands are enabled, and it blocks selection edits and closing while an
 * import runs. Import sends each selected row through the API client on a BackgroundWorker and
 * passes per-row progress back to the UI thread. Window size and ribbon mode are kept in the
 * current user's registry.
 */
using QuataVik.SME.Client;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models.Exchange;
using QuataVik.SME.Core.UI.HelpClasses;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Ribbon;
using DevExpress.XtraEditors.DXErrorProvider;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Core.UI.Exchange
{
    public partial class ImportWindow : DevExpress.Xpf.Core.ThemedWindow
    {
        /// <summary>
        /// Window-level phase that SetButtons reads. Wait is the default value, so a new window
        /// starts with nothing loaded. ReadyForImport means a file has been parsed. Importing lasts
        /// from the Import click until the worker reports completion.
        /// </summary>
        private enum State
        {
            Wait,
            ReadyForImport,
            Importing
        }

        /// <summary>
        /// Per-row import outcome. Rows start as NotProcessed and the worker moves them to Imported
        /// or ErrorWord. SumByTypeName counts only those two outcomes, so NotProcessed rows appear
        /// in neither the imported nor the error column.
        /// </summary>
        private enum RowState
        {
            NotProcessed,
            Imported,
            ErrorWord,
            Unknown
        }

        /// <summary>
        /// One line of the summary grid per distinct caption. Its counts and tri-state check box
        /// are computed on demand by SummarizedContentGrid_CustomUnboundColumnData rather than
        /// stored here.
        /// </summary>
        private class SummarizedContentRow
        {
            public string TypeName { get; set; }
            public string TypeCaption { get; set; }
        }

        /// <summary>
        /// A parsed entity with its grid position and import outcome. It implements
        /// IDXDataErrorInfo so the grid can flag rows whose import failed.
        /// </summary>
        private class ContentRow : ParseResult, IDXDataErrorInfo
        {
            /// <summary>
            /// 1-based position in the loaded file, assigned in load order. It is the key into
            /// _selectedRows, and Number - 1 is the row's index in _fileContent, which RowProcessed
            /// relies on.
            /// </summary>
            public int Number { get; set; }
            public RowState State { get; set; }
            /// <summary>
            /// Localized text for the state column. Unknown falls to the default branch and shows
            /// as an empty string.
            /// </summary>
            public string StateName
            {
                get
                {
                    switch (State)
                    {
                        case RowState.ErrorWord:
                            return CommonResources.ErrorWord;
                        case RowState.Imported:
                            return CommonResources.Imported;
                        case RowState.NotProcessed:
                            return CommonResources.NotProcessed;
                        default:
                            return "";
                    }
                }
            }
            /// <summary>
            /// The summary groups rows by this value, so rows with the same caption fall into one
            /// summary row whatever their EntityName.
            /// </summary>
            public string TypeName => Caption;
            /// <summary>
            /// Copies the parse fields one by one and starts the row as NotProcessed. ErrorMessage
            /// is not copied, so a new row carries no error text until an import sets one.
            /// </summary>
            public ContentRow(ParseResult pr, int number)
            {
                EntityXML = pr.EntityXML;
                EntityName = pr.EntityName;
                Caption = pr.Caption;
                LineNumber = pr.LineNumber;
                LinePosition = pr.LinePosition;
                Number = number;
                State = RowState.NotProcessed;
            }

            /// <summary>
            /// The grid calls this for each row. Only rows in the ErrorWord state get a critical
            /// error marker; for other states info is left as the grid passed it.
            /// </summary>
            public void GetError(ErrorInfo info)
            {
                if (State == RowState.ErrorWord)
                {
                    info.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical;
                    info.ErrorText = CommonResources.ErrorWord;
                }
            }
            public void GetPropertyError(string propertyName, ErrorInfo info)
            {
            }
        }

        /// <summary>
        /// Starts as Wait, the enum default. That lets the constructor's SetButtons call run before
        /// the collections exist, because the Wait branch never touches them.
        /// </summary>
        private State _state;
        private ObservableCollection<SummarizedContentRow> _summarizedContent;
        /// <summary>
        /// Row source for the detail grid. Its order must not change after loading, because list
        /// index = Number - 1 is used to find grid rows during import.
        /// </summary>
        private ObservableCollection<ContentRow> _fileContent;
        /// <summary>
        /// Selected rows keyed by ContentRow.Number. Presence of a key is the selection; unbound
        /// check-box columns, counts, Import and Save all read it.
        /// </summary>
        private Dictionary<int, ContentRow> _selectedRows;

        /// <summary>
        /// Runs the import loop off the UI thread. Its DoWork and completion handlers are attached
        /// directly and are not wrapped in SafeEventHandler like the UI handlers.
        /// </summary>
        private readonly BackgroundWorker _worker;
        /// <summary>
        /// Written by the worker thread and read in Worker_RunWorkerCompleted after the loop has
        /// finished, to choose and fill the result message.
        /// </summary>
        private int _importedCount;
        private int _importErrorsCount;

        /// <summary>
        /// Fallback size used when the registry has no value, or, through SizeCalculator, when
        /// restoring fails.
        /// </summary>
        private const double _defaultWidth = 870d;
        private const double _defaultHeight = 560d;
        /// <summary>
        /// True while RestoreSettings changes the window and ribbon, so Ribbon_SizeChanged does not
        /// write settings back in the middle of a restore.
        /// </summary>
        private bool _restoringSettings;
        /// <summary>
        /// Chosen on the UI thread in the Import click from the three mode check items, and read by
        /// the worker for every ExchangeRequest.
        /// </summary>
        private ImportMode _docImportMode;
        /// <summary>
        /// Remembers whether the quick access toolbar was last in Default mode (true) or not.
        /// Ribbon_SizeChanged compares it with the current mode to spot a mode change.
        /// </summary>
        private bool _ribbonToolbarShowAbove = true;
        private bool _isLogoutConnectionWhenClosing = true;

        public ImportWindow()
        {
            InitializeComponent();

            // Both check-box columns get the same cell template. Under the Windows 11 theme the
            // two grids also get a 2-unit margin.
            if (Settings.IsWin11Theme)
            {
                SummarizedSelected.CellTemplate = (DataTemplate) Resources["GridCellWin11Template"];
                SelectedColumn.CellTemplate = (DataTemplate)Resources["GridCellWin11Template"];
                SummarizedContentGrid.Margin = new Thickness(2);
                FileContentGrid.Margin = new Thickness(2);
            }
            else
            {
                SummarizedSelected.CellTemplate = (DataTemplate) Resources["GridCellTemplate"];
                SelectedColumn.CellTemplate = (DataTemplate) Resources["GridCellTemplate"];
            }

            // Every UI handler is wrapped the same way through SafeEventHandler<T>.Handler before
            // it is attached.
            BarButtonOpen.ItemClick += new SafeEventHandler<ItemClickEventArgs>(BarButtonOpen_ItemClick).Handler;
            BarButtonClose.ItemClick += new SafeEventHandler<ItemClickEventArgs>(BarButtonClose_ItemClick).Handler;
            BarButtonImport.ItemClick += new SafeEventHandler<ItemClickEventArgs>(BarButtonImport_ItemClick).Handler;
            BarButtonSave.ItemClick += new SafeEventHandler<ItemClickEventArgs>(BarButtonSave_ItemClick).Handler;
            BarButtonSelectAll.ItemClick += new SafeEventHandler<ItemClickEventArgs>(BarButtonSelectAll_ItemClick).Handler;
            BarButtonUnselectAll.ItemClick += new SafeEventHandler<ItemClickEventArgs>(BarButtonUnselectAll_ItemClick).Handler;
            BarButtonHelp.ItemClick += new SafeEventHandler<ItemClickEventArgs>(BarButtonHelp_ItemClick).Handler;
            BarCheckItemPreserveState.CheckedChanged += new SafeEventHandler<ItemClickEventArgs>(BarCheckItemPreserveState_CheckedChanged).Handler;
            BarCheckItemRegistredMakeDraft.CheckedChanged += new SafeEventHandler<ItemClickEventArgs>(BarCheckItemRegistredMakeDraft_CheckedChanged).Handler;
            BarCheckItemReregisterAll.CheckedChanged += new SafeEventHandler<ItemClickEventArgs>(BarCheckItemReregisterAll_CheckedChanged).Handler;

            Ribbon.SizeChanged += new SafeEventHandler<SizeChangedEventArgs>(Ribbon_SizeChanged).Handler;
            FileContentGrid.CustomUnboundColumnData += new SafeEventHandler<GridColumnDataEventArgs>(FileContentGrid_CustomUnboundColumnData).Handler;
            FileContentGridView.KeyDown += new SafeEventHandler<KeyEventArgs>(FileContentGridView_KeyDown).Handler;
            SummarizedContentGrid.KeyDown += new SafeEventHandler<KeyEventArgs>(SummarizedContentGrid_KeyDown).Handler;
            FileContentGridView.FocusedRowHandleChanged += new SafeEventHandler<FocusedRowHandleChangedEventArgs>(FileContentGridView_FocusedRowHandleChanged).Handler;
            SummarizedContentGrid.CustomUnboundColumnData += new SafeEventHandler<GridColumnDataEventArgs>(SummarizedContentGrid_CustomUnboundColumnData).Handler;
            SummarizedContentGridView.FocusedRowHandleChanged += new SafeEventHandler<FocusedRowHandleChangedEventArgs>(SummarizedContentGridView_FocusedRowHandleChanged).Handler;
            FileContentGridView.GotFocus += new SafeEventHandler<RoutedEventArgs>(GridViewGotFocus).Handler;
            SummarizedContentGridView.GotFocus += new SafeEventHandler<RoutedEventArgs>(GridViewGotFocus).Handler;
            FileContentGridView.LostFocus += new SafeEventHandler<RoutedEventArgs>(GridViewLostFocus).Handler;
            SummarizedContentGridView.LostFocus += new SafeEventHandler<RoutedEventArgs>(GridViewLostFocus).Handler;

            // The worker is created before SetButtons and RestoreSettings. The Activated, Loaded
            // and Closing handlers are attached last.
            _worker = new BackgroundWorker();
            _worker.RunWorkerCompleted += Worker_RunWorkerCompleted;
            _worker.DoWork += Worker_DoWork;

            // At this point _state is Wait, so only the Wait branch runs and the not-yet-created
            // collections are never read.
            SetButtons();
            RestoreSettings();

            Activated += new SafeEventHandler<EventArgs>(ImportWindow_Activated).Handler;
            Loaded += new SafeEventHandler<RoutedEventArgs>(ImportWindow_Loaded).Handler;
            Closing += new SafeEventHandler<CancelEventArgs>(ImportWindow_Closing).Handler;
        }

        public bool SetLogoutConnectionWhenClosing
        {
            set
            {
                _isLogoutConnectionWhenClosing = value;
            }
        }

        /// <summary>
        /// Runs on every activation, so font changes made elsewhere in Settings show up when the
        /// user returns to this window. Focus goes back to the summary tab each time.
        /// </summary>
        private void ImportWindow_Activated(object sender, EventArgs e)
        {
            FontFamily = Settings.FontFamily;
            FontSize = Settings.GetFontSize();
            SummarizedTab.Focus();
        }

        /// <summary>
        /// Sets all localized captions, creates the two grid sources and the selection dictionary,
        /// then calls SetButtons and RestoreSettings again now that the ribbon and grids are fully
        /// loaded.
        /// </summary>
        private void ImportWindow_Loaded(object sender, RoutedEventArgs e)
        {
            Title = CommonResources.Import;

            RibbonPageMain.Caption = CommonResources.Home;
            RibbonPageOptions.Caption = CommonResources.Options;
            RibbonPageImportFile.Caption = CommonResources.File;
            RibbonPageSelectedRows.Caption = CommonResources.SelectedRows;
            RibbonPageList.Caption = CommonResources.AllRows;
            RibbonPageDocImportMode.Caption = CommonResources.DocumentsImportMode;
            BarButtonOpen.Content = CommonResources.Open;
            BarButtonClose.Content = CommonResources.Close;
            BarButtonImport.Content = CommonResources.Import;
            BarButtonSave.Content = CommonResources.Save;
            BarButtonSelectAll.Content = CommonResources.SelectWord;
            BarButtonUnselectAll.Content = CommonResources.Deselect;
            BarCheckItemPreserveState.Content = CommonResources.PreserveState;
            BarCheckItemReregisterAll.Content = CommonResources.ReregisterAll;
            BarCheckItemRegistredMakeDraft.Content = CommonResources.RegistredMakeDraft;
            // The make-draft option is hidden when the system type is Budget.
            BarCheckItemRegistredMakeDraft.IsVisible = Settings.SystemType != SystemTypes.Budget;
            BarEditItemImportProgress.Content = CommonResources.ImportProgress;
            SummarizedTab.Header = CommonResources.Summarized;
            DetailedTab.Header = CommonResources.Details;
            LGDetailedView.Header = CommonResources.ImportedData;
            LGErrorView.Header = CommonResources.ErrorWord;
            RibbonPageHelp.Caption = CommonResources.Help;
            BarButtonHelp.Content = CommonResources.Help;
            TypeCaptionColumn.Header = CommonResources.ImportDataType;
            CountColumn.Header = CommonResources.Quantity;
            CountSelectedColumn.Header = CommonResources.SelectedRows;
            ImportedColumn.Header = CommonResources.Imported;
            ErrorsColumn.Header = CommonResources.ImportErrorsCount;
            NumberColumn.Header = CommonResources.Number;
            CaptionColumn.Header = CommonResources.Name;
            LineNumberColumn.Header = CommonResources.LineInFile;
            LinePositionColumn.Header = CommonResources.PositionInRow;
            StateColumn.Header = CommonResources.State;
            ErrorMessageColumn.Header = CommonResources.ErrorMessage;

            // PreserveState is the default import mode. Its CheckedChanged handler clears the
            // other two options.
            BarCheckItemPreserveState.IsChecked = true;

            _summarizedContent = new ObservableCollection<SummarizedContentRow>();
            SummarizedContentGrid.ItemsSource = _summarizedContent;

            _fileContent = new ObservableCollection<ContentRow>();
            FileContentGrid.ItemsSource = _fileContent;

            // Column drag-to-group and column menus are turned off on both grids.
            SummarizedContentGridView.AllowMoveColumnToDropArea = false;
            SummarizedContentGridView.IsColumnMenuEnabled = false;
            FileContentGridView.AllowMoveColumnToDropArea = false;
            FileContentGridView.IsColumnMenuEnabled = false;

            _selectedRows = new Dictionary<int, ContentRow>();

            SetButtons();
            RestoreSettings();
        }

        /// <summary>
        /// Closing is refused while the worker runs, so the completion handler never works on a
        /// closed window. Settings are stored only when the close actually goes ahead, and another
        /// handler on the same event could still have cancelled it.
        /// </summary>
        private void ImportWindow_Closing(object sender, CancelEventArgs e)
        {
            if (_state == State.Importing)
            {
                e.Cancel = true;
            }
            if (!e.Cancel)
            {
                StoreSettings();
            }
        }

        /// <summary>
        /// Maps _state to ribbon availability. In ReadyForImport, Import and Save need at least one
        /// selected row and Select/Deselect need loaded rows. During Importing every command and
        /// mode option is disabled and only the progress bar shows. Call this after any change to
        /// _state or to the selection.
        /// </summary>
        private void SetButtons()
        {
            if (_state == State.Wait)
            {
                BarButtonOpen.IsEnabled = true;
                BarButtonClose.IsEnabled = false;
                BarButtonImport.IsEnabled = false;
                BarButtonSave.IsEnabled = false;
                BarButtonSelectAll.IsEnabled = false;
                BarButtonUnselectAll.IsEnabled = false;
                BarCheckItemPreserveState.IsEnabled = true;
                BarCheckItemReregisterAll.IsEnabled = true;
                BarCheckItemRegistredMakeDraft.IsEnabled = true;
                BarEditItemImportProgress.IsVisible = false;
            }
            else if (_state == State.ReadyForImport)
            {
                BarButtonOpen.IsEnabled = true;
                BarButtonClose.IsEnabled = true;
                BarButtonImport.IsEnabled = _selectedRows.Count > 0;
                BarButtonSave.IsEnabled = _selectedRows.Count > 0;
                BarButtonSelectAll.IsEnabled = _fileContent.Count > 0;
                BarButtonUnselectAll.IsEnabled = _fileContent.Count > 0;
                BarCheckItemPreserveState.IsEnabled = true;
                BarCheckItemReregisterAll.IsEnabled = true;
                BarCheckItemRegistredMakeDraft.IsEnabled = true;
                BarEditItemImportProgress.IsVisible = false;
            }
            else if (_state == State.Importing)
            {
                BarButtonOpen.IsEnabled = false;
                BarButtonClose.IsEnabled = false;
                BarButtonImport.IsEnabled = false;
                BarButtonSave.IsEnabled = false;
                BarButtonSelectAll.IsEnabled = false;
                BarButtonUnselectAll.IsEnabled = false;
                BarCheckItemPreserveState.IsEnabled = false;
                BarCheckItemReregisterAll.IsEnabled = false;
                BarCheckItemRegistredMakeDraft.IsEnabled = false;
                BarEditItemImportProgress.IsVisible = true;
            }
        }

        /// <summary>
        /// Rebuilds the summary list from scratch with one entry per distinct TypeName, in
        /// first-seen order. For example, captions A, B, A, C give three summary rows A, B, C. Each
        /// file row is checked against every summary row built so far.
        /// </summary>
        private void Summarize()
        {
            _summarizedContent.Clear();

            foreach (var c in _fileContent)
            {
                string typeName = c.TypeName;
                SummarizedContentRow selSumRow = null;
                foreach (var s in _summarizedContent)
                {
                    if (s.TypeName == typeName)
                    {
                        selSumRow = s;
                    }
                }
                if (selSumRow == null)
                {
                    selSumRow = new SummarizedContentRow() { TypeName = typeName, TypeCaption = c.Caption };
                    _summarizedContent.Add(selSumRow);
                }
            }
        }

        /// <summary>
        /// Applies one selection value to every file row with this TypeName, refreshes each one in
        /// the detail grid through its list-index row handle, and then refreshes the matching
        /// summary row so its counts and check state follow.
        /// </summary>
        private void SetSummarizedSelected(string typeName, bool value)
        {
            for (int i = 0; i <= _fileContent.Count - 1; i++)
            {
                var row = _fileContent[i];
                if (row.TypeName == typeName)
                {
                    Set_Selected(row, value);
                    int num = FileContentGrid.GetRowHandleByListIndex(i);
                    FileContentGrid.RefreshRow(num);
                }
            }
            SummarizedContentGridRefreshRow(typeName);
        }

        /// <summary>
        /// Recounts from _fileContent on every call. For example, five rows of a type with two
        /// selected, one Imported and one ErrorWord give 5, 2, 1, 1. The ref outputs are reset to
        /// zero first, so callers can reuse the same variables across calls.
        /// </summary>
        private void SumByTypeName(string typeName, ref int totalCount, ref int selectedCount, ref int importedCount,
            ref int errorsCount)
        {
            totalCount = 0;
            selectedCount = 0;
            importedCount = 0;
            errorsCount = 0;

            foreach (ContentRow row in _fileContent)
            {
                if (row.TypeName == typeName)
                {
                    totalCount += 1;
                    if (Get_Selected(row))
                    {
                        selectedCount += 1;
                    }

                    if (row.State == RowState.Imported)
                    {
                        importedCount += 1;
                    }
                    else if (row.State == RowState.ErrorWord)
                    {
                        errorsCount += 1;
                    }
                }
            }
        }

        /// <summary>
        /// Shows the focused row's 1-based visible position and the visible row count. When the
        /// helper does not report a data row at the focused handle, the position shows as 0. For
        /// example, the third visible row of ten gives 3 and 10.
        /// </summary>
        private void RowChanged(TableView view)
        {
            int num = view.FocusedRowHandle;
            GridControl grid = view.Grid;
            string content;
            if (CommonEventHandlers.IsDataRow(num, grid))
            {
                content = string.Format(CommonResources.StatusRows, grid.GetRowVisibleIndexByHandle(num) + 1,
                    grid.VisibleRowCount);
            }
            else
            {
                content = string.Format(CommonResources.StatusRows, 0, grid.VisibleRowCount);
            }

            StatusBarCurrentRow.Content = content;
        }

        /// <summary>
        /// Selects or deselects only the rows the grid currently shows, so rows hidden by a filter
        /// keep their selection. Both grids are fully refreshed afterwards because any summary
        /// count may have changed.
        /// </summary>
        private void AllDetailed(bool op)
        {
            for (int i = 0; i <= FileContentGrid.VisibleRowCount - 1; i++)
            {
                int rowHandleByVisibleIndex = FileContentGrid.GetRowHandleByVisibleIndex(i);
                var row = (ContentRow) FileContentGrid.GetRow(rowHandleByVisibleIndex);
                Set_Selected(row, op);
            }

            FileContentGrid.RefreshData();
            SummarizedContentGrid.RefreshData();
            StatusBarSelected.Content = _selectedRows.Count;
        }

        private bool Get_Selected(ContentRow row)
        {
            return _selectedRows.ContainsKey(row.Number);
        }

        /// <summary>
        /// Adding an already-selected row is a no-op thanks to TryAdd, and removing an unselected
        /// one is skipped, so repeated calls are harmless.
        /// </summary>
        private void Set_Selected(ContentRow row, bool value)
        {
            if (value)
            {
                _selectedRows.TryAdd(row.Number, row);
            }
            else if (_selectedRows.ContainsKey(row.Number))
            {
                _selectedRows.Remove(row.Number);
            }
        }

        /// <summary>
        /// Refreshes only the first summary row whose TypeName matches; Summarize guarantees there
        /// is at most one.
        /// </summary>
        private void SummarizedContentGridRefreshRow(string typeName)
        {
            for (int i = 0; i <= _summarizedContent.Count - 1; i++)
            {
                if (_summarizedContent[i].TypeName == typeName)
                {
                    int num = SummarizedContentGrid.GetRowHandleByListIndex(i);
                    SummarizedContentGrid.RefreshRow(num);
                    break;
                }
            }
        }

        /// <summary>
        /// Shows the current row's XML, indented by FormatXml, and its error text, or clears both
        /// when no row is current. The error group is collapsed whenever the error text is null or
        /// empty.
        /// </summary>
        private void RefreshDetails()
        {
            if (FileContentGridView.Grid.CurrentItem != null)
            {
                ContentRow contentRow = (ContentRow) FileContentGridView.Grid.CurrentItem;
                TEDetailedView.EditValue = FormatXml(contentRow.EntityXML);
                TEErrorView.EditValue = contentRow.ErrorMessage;
            }
            else
            {
                TEDetailedView.EditValue = "";
                TEErrorView.EditValue = "";
            }

            LGErrorView.Visibility = string.IsNullOrEmpty((string) TEErrorView.EditValue)
                ? Visibility.Collapsed
                : Visibility.Visible;
        }

        /// <summary>
        /// Reads size, window state and ribbon toolbar mode from the ImportWindow subkey. A missing
        /// key or any exception switches to defaults: sizes from SizeCalculator, Default toolbar
        /// mode and a minimized ribbon. A stored width or height that fails to parse or is not
        /// above zero leaves the current size unchanged.
        /// </summary>
        protected void RestoreSettings()
        {
            bool error = false;
            try
            {
                _restoringSettings = true;
                using (RegistryKey rk = Registry.CurrentUser.OpenSubKey(Settings.RegistryKey + "\\ImportWindow", false))
                {
                    if (rk == null)
                    {
                        error = true;
                    }
                    else
                    {
                        bool ribbonToolbarModeBelow;
                        double width;
                        if (double.TryParse(rk.GetValue("Width", _defaultWidth).ToString(), out width) &&
                            width > 0)
                        {
                            Width = width;
                        }

                        double height;
                        if (double.TryParse(rk.GetValue("Height", _defaultHeight).ToString(), out height) &&
                            height > 0)
                        {
                            Height = height;
                        }

                        // Stored "1" means the Default toolbar mode; a missing value also reads as
                        // "1".
                        ribbonToolbarModeBelow = rk.GetValue("RibbonToolbarMode", "1").ToString() == "1";
                        // "0" is what StoreSettings writes for a maximized window. Any other
                        // value, or none, restores a normal window.
                        if (rk.GetValue("State", "1").ToString() == "0")
                        {
                            WindowState = WindowState.Maximized;
                        }
                        else
                        {
                            WindowState = WindowState.Normal;
                        }

                        Ribbon.ToolbarShowMode = ribbonToolbarModeBelow
                            ? RibbonQuickAccessToolbarShowMode.Default
                            : RibbonQuickAccessToolbarShowMode.ShowAbove;
                    }
                }
            }
            catch (Exception)
            {
                error = true;
            }
            finally
            {
                _restoringSettings = false;
            }

            if (error)
            {
                // The flag is raised again so the ribbon changes below do not trigger
                // StoreSettings through Ribbon_SizeChanged.
                _restoringSettings = true;
                Width = SizeCalculator.Width(_defaultWidth);
                Height = SizeCalculator.Height(_defaultHeight);
                Ribbon.ToolbarShowMode = RibbonQuickAccessToolbarShowMode.Default;
                Ribbon.IsMinimized = true;
                _ribbonToolbarShowAbove = (Ribbon.ToolbarShowMode == RibbonQuickAccessToolbarShowMode.Default);
                _restoringSettings = false;
            }
        }

        /// <summary>
        /// Writes the same subkey RestoreSettings reads. Width and height are saved only for a
        /// normal window, so a maximized window keeps the last normal size for later restores. A
        /// minimized window writes neither size nor state. Errors are swallowed so closing never
        /// fails over the registry.
        /// </summary>
        protected void StoreSettings()
        {
            try
            {
                using (RegistryKey rk = Registry.CurrentUser.CreateSubKey(Settings.RegistryKey + "\\ImportWindow"))
                {
                    if (rk != null)
                    {
                        if (WindowState == WindowState.Normal)
                        {
                            rk.SetValue("Width", Width.ToString());
                            rk.SetValue("Height", Height.ToString());
                            rk.SetValue("State", "1");
                        }
                        else if (WindowState == WindowState.Maximized)
                        {
                            rk.SetValue("State", "0");
                        }

                        rk.SetValue("RibbonMinimized", Ribbon.IsMinimized ? "1" : "0");
                        rk.SetValue("RibbonToolbarMode",
                            Ribbon.ToolbarShowMode == RibbonQuickAccessToolbarShowMode.Default ? "1" : "0");
                    }
                }
            }
            catch (Exception)
            {
                // Do nothing
            }
        }

        /// <summary>
        /// Parses the chosen XML file into numbered rows, rebuilds the summary, clears every
        /// selection and focuses the first detail row. The state becomes ReadyForImport only when
        /// the user confirms the dialog; SetButtons runs in every case.
        /// </summary>
        private void BarButtonOpen_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.InitialDirectory = RegistryHelper.ReadImportDirectory();
                dialog.DefaultExt = ".xml";
                dialog.Filter = "XML Files (.xml)|*.xml";
                if (dialog.ShowDialog().Value)
                {
                    Mouse.OverrideCursor = Cursors.Wait;

                    // Load document
                    string filename = dialog.FileName;
                    // The folder is remembered before parsing, so the next dialog opens there even
                    // if this file fails to parse.
                    RegistryHelper.WriteImportDirectory(Path.GetDirectoryName(filename));

                    List<ParseResult> parseResult = ExchangeHelper.Parse(filename);


                    // Rows are numbered from 1 in parse order, which keeps Number - 1 equal to
                    // each row's index in _fileContent.
                    _fileContent.Clear();
                    int number = 0;
                    foreach (ParseResult pr in parseResult)
                    {
                        number++;
                        _fileContent.Add(new ContentRow(pr, number));
                    }

                    Summarize();

                    // Update headers
                    StatusBarCurrentFile.Content = filename;

                    // Update selected checkboxes
                    _selectedRows.Clear();
                    StatusBarSelected.Content = _selectedRows.Count;

                    // Go first row of details
                    if (FileContentGrid.VisibleRowCount > 0)
                    {
                        int row = FileContentGrid.GetRowHandleByVisibleIndex(0);
                        FileContentGridView.Grid.CurrentItem = FileContentGrid.GetRow(row);
                    }

                    Mouse.OverrideCursor = null;
                    _state = State.ReadyForImport;
                }
            }
            finally
            {
                SetButtons();
            }
        }

        /// <summary>
        /// Returns to the empty Wait state by clearing the file name, both grids and the selection.
        /// </summary>
        private void BarButtonClose_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // Clear headers
                StatusBarCurrentFile.Content = "";

                _state = State.Wait;

                _summarizedContent.Clear();
                _fileContent.Clear();

                _selectedRows.Clear();
                StatusBarSelected.Content = _selectedRows.Count;
            }
            finally
            {
                SetButtons();
            }
        }

        private void BarButtonSelectAll_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                AllDetailed(true);
            }
            finally
            {
                SetButtons();
            }
        }

        private void BarButtonUnselectAll_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                AllDetailed(false);
            }
            finally
            {
                SetButtons();
            }
        }

        private void BarButtonHelp_ItemClick(object sender, ItemClickEventArgs e)
        {
            Settings.HostingEnvironment.ShowHelp("AdminTools_ImportData");
        }

        /// <summary>
        /// Collects the selected rows in file order, locks the UI in the Importing state, picks the
        /// document mode and starts the worker with the list. The wait cursor set here is reset by
        /// Worker_RunWorkerCompleted.
        /// </summary>
        private void BarButtonImport_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;

                List<ContentRow> listForImport = new List<ContentRow>();
                for (int i = 0; i <= _fileContent.Count - 1; i++)
                {
                    var row = _fileContent[i];
                    if (Get_Selected(row))
                    {
                        listForImport.Add(row);
                    }
                }

                _state = State.Importing;
                SetButtons();

                // The three check items are mutually exclusive. PreserveState wins first, then
                // ReregisterAll maps to MakeRegistered, and anything else, including nothing
                // checked, falls back to MakeDraft.
                if (BarCheckItemPreserveState.IsChecked.Value)
                {
                    _docImportMode = ImportMode.PreserveState;
                }
                else if (BarCheckItemReregisterAll.IsChecked.Value)
                {
                    _docImportMode = ImportMode.MakeRegistered;
                }
                else
                {
                    _docImportMode = ImportMode.MakeDraft;
                }

                _worker.RunWorkerAsync(listForImport);
            }
            finally
            {
                SetButtons();
            }
        }

        /// <summary>
        /// Runs on the worker thread with its own API client and the UI culture restored, so server
        /// messages come back in the current language. Counters restart at zero on every run.
        /// </summary>
        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            LanguageService.RestoreCulture(Settings.GetCurrentCultureName());

            ApiClient apiClient = Settings.CreateApiClient();
            _importedCount = 0;
            _importErrorsCount = 0;

            var list = (List<ContentRow>) e.Argument;
            int processed = 0;
            // The first pass resets each row to NotProcessed and posts a UI refresh with processed
            // still 0. Rows from an earlier import lose their old outcome, and the progress bar
            // starts at zero.
            foreach (var row in list)
            {
                row.State = RowState.NotProcessed;
                row.ErrorMessage = null;
                Dispatcher.BeginInvoke(new Action<ContentRow, int, int>(RowProcessed),
                    System.Windows.Threading.DispatcherPriority.Input, row, list.Count, processed);
            }

            // The second pass imports one row at a time. Each request carries the entity name, its
            // XML and the mode chosen before the worker started. Success marks the row Imported; a
            // failed response or an exception marks it ErrorWord with the message.
            foreach (var row in list)
            {
                try
                {
                    ExchangeResponse response =
                        apiClient.Exchange.Import(new ExchangeRequest(row.EntityName, row.EntityXML, _docImportMode));
                    if (response.Success)
                    {
                        row.State = RowState.Imported;
                        row.ErrorMessage = null;
                        _importedCount++;
                    }
                    else
                    {
                        row.ErrorMessage = response.Message;
                        row.State = RowState.ErrorWord;
                        _importErrorsCount++;
                    }

                    processed++;
                }
                catch (Exception ex)
                {
                    row.ErrorMessage = ex.Message;
                    row.State = RowState.ErrorWord;
                    _importErrorsCount++;
                }
                finally
                {
                    // Posted in finally, so the grid row, summary counts and progress bar update
                    // after every row whatever its outcome. BeginInvoke queues the call on the UI
                    // thread instead of touching controls from the worker.
                    Dispatcher.BeginInvoke(new Action<ContentRow, int, int>(RowProcessed),
                        System.Windows.Threading.DispatcherPriority.Input, row, list.Count, processed);
                }
            }

        }

        /// <summary>
        /// Runs on the UI thread after the loop. It reports plain success or the imported and error
        /// counts, refreshes the shared caches and returns to ReadyForImport, so the same rows can
        /// be imported again.
        /// </summary>
        private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Mouse.OverrideCursor = null;
            if (_importErrorsCount == 0)
            {
                MessageBox.Show(CommonResources.ImportSuccessfullyCompleted, Settings.ProgramName, MessageBoxButton.OK,
                    MessageBoxImage.None, MessageBoxResult.None, this);
            }
            else
            {
                MessageBox.Show(
                    string.Format(CommonResources.ImportCompletedWithErrors, _importedCount, _importErrorsCount),
                    Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Error, MessageBoxResult.None, this);
            }

            Settings.CacheFunctionsService.RefreshCaches();
            _state = State.ReadyForImport;
            SetButtons();
        }

        /// <summary>
        /// Finds the grid row through Number - 1 as a list index and sets progress as a percentage:
        /// with 4 rows and 3 processed the bar shows 75. The detail pane refreshes only if this is
        /// the focused row, and the summary row for the row's type is refreshed as well.
        /// </summary>
        private void RowProcessed(ContentRow row, int total, int processed)
        {
            int handle = FileContentGrid.GetRowHandleByListIndex(row.Number - 1);
            BarEditItemImportProgress.EditValue = (double) processed / total * 100;
            FileContentGrid.RefreshRow(handle);
            if (handle == FileContentGridView.FocusedRowHandle)
            {
                RefreshDetails();
            }

            SummarizedContentGridRefreshRow(row.TypeName);
        }

        /// <summary>
        /// Writes the selected rows, in file order, into a new document under an Exchange root
        /// element. The suggested file name carries a month-day and hour-minute stamp. Nothing is
        /// written when the dialog returns an empty or blank name.
        /// </summary>
        private void BarButtonSave_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                string filename = Settings.CommonCoreHelper.GetFileNameFromExportDialog(".xml", "XML Files (.xml)|*.xml",
                    "FromImportWindow_" + DateTime.Now.ToString("MMdd_HHmm"), true);
                if (!(string.IsNullOrWhiteSpace(filename)))
                {
                    XmlDocument doc = new XmlDocument();
                    XmlElement xmlRoot = doc.CreateElement("Exchange", "http://www.quatavik.am/Accountant/6.0");
                    doc.AppendChild(xmlRoot);

                    for (int i = 0; i <= _fileContent.Count - 1; i++)
                    {
                        ContentRow row = _fileContent[i];
                        if (Get_Selected(row))
                        {
                            XmlDocumentFragment fragment = doc.CreateDocumentFragment();
                            // A fragment is used so the row's XML text, indented by FormatXml, is
                            // parsed into nodes inside the new document before it is appended.
                            fragment.InnerXml = FormatXml(row.EntityXML);
                            xmlRoot.AppendChild(fragment);
                            if (!string.IsNullOrWhiteSpace(row.ErrorMessage))
                            {
                                xmlRoot.LastChild.InsertAfter(doc.CreateComment(row.ErrorMessage), xmlRoot.LastChild);
                            }
                        }
                    }

                    doc.Save(filename);
                }

                Mouse.OverrideCursor = null;
            }
            finally
            {
                SetButtons();
            }
        }

        /// <summary>
        /// The three mode check items act like radio buttons. Checking one clears the other two,
        /// while unchecking one changes nothing, so none may end up checked and the Import click
        /// then uses MakeDraft.
        /// </summary>
        private void BarCheckItemPreserveState_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            if (BarCheckItemPreserveState.IsChecked.Value)
            {
                BarCheckItemRegistredMakeDraft.IsChecked = false;
                BarCheckItemReregisterAll.IsChecked = false;
            }
        }

        private void BarCheckItemRegistredMakeDraft_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            if (BarCheckItemRegistredMakeDraft.IsChecked.Value)
            {
                BarCheckItemPreserveState.IsChecked = false;
                BarCheckItemReregisterAll.IsChecked = false;
            }
        }

        private void BarCheckItemReregisterAll_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            if (BarCheckItemReregisterAll.IsChecked.Value)
            {
                BarCheckItemPreserveState.IsChecked = false;
                BarCheckItemRegistredMakeDraft.IsChecked = false;
            }
        }

        /// <summary>
        /// Stores settings when the quick access toolbar mode differs from the last one seen. For
        /// example, if the flag is true (Default last seen) and the mode is now ShowAbove, settings
        /// are written. Changes made during RestoreSettings are ignored because of
        /// _restoringSettings.
        /// </summary>
        private void Ribbon_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (_restoringSettings)
            {
                return;
            }

            if (_ribbonToolbarShowAbove && Ribbon.ToolbarShowMode != RibbonQuickAccessToolbarShowMode.Default ||
                !_ribbonToolbarShowAbove && Ribbon.ToolbarShowMode != RibbonQuickAccessToolbarShowMode.ShowAbove)
            {
                StoreSettings();
            }

            _ribbonToolbarShowAbove = (Ribbon.ToolbarShowMode == RibbonQuickAccessToolbarShowMode.Default);
        }

        /// <summary>
        /// Backs the detail grid's check-box column with _selectedRows. Reads also refresh the
        /// row's summary entry. Writes are ignored while importing; otherwise they update the
        /// selection, the selected count and the buttons.
        /// </summary>
        private void FileContentGrid_CustomUnboundColumnData(object sender, GridColumnDataEventArgs e)
        {
            // ListSourceRowIndex is an index into _fileContent, the grid's items source, so it
            // stays right under sorting and filtering.
            ContentRow row = _fileContent[e.ListSourceRowIndex];
            if (e.IsGetData)
            {
                e.Value = Get_Selected(row);
                SummarizedContentGridRefreshRow(row.TypeName);
            }

            if (e.IsSetData)
            {
                if (_state == State.Importing)
                {
                    return;
                }
                else
                {
                    Set_Selected(row, (bool)e.Value);
                    StatusBarSelected.Content = _selectedRows.Count;
                    SetButtons();
                }
            }
        }

        private void FileContentGridView_FocusedRowHandleChanged(object sender, FocusedRowHandleChangedEventArgs e)
        {
            RefreshDetails();
            RowChanged((TableView) sender);
        }

        private void SummarizedContentGridView_FocusedRowHandleChanged(object sender,
            FocusedRowHandleChangedEventArgs e)
        {
            RowChanged((TableView) sender);
        }

        private void GridViewGotFocus(object sender, RoutedEventArgs e)
        {
            RowChanged((TableView) sender);
        }

        private void GridViewLostFocus(object sender, RoutedEventArgs e)
        {
            StatusBarCurrentRow.Content = "";
        }

        /// <summary>
        /// Insert or Space toggles the focused row and moves down. Multiply inverts every visible
        /// row. Plus selects and minus deselects all visible rows. Buttons are refreshed after any
        /// key, handled or not.
        /// </summary>
        private void FileContentGridView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Insert | e.Key == Key.Space)
            {
                int handle = FileContentGridView.FocusedRowHandle;
                ContentRow row = (ContentRow) FileContentGridView.Grid.CurrentItem;

                if (row != null)
                {
                    Set_Selected(row, !Get_Selected(row));
                    FileContentGrid.RefreshRow(handle);
                    SummarizedContentGridRefreshRow(row.TypeName);
                    FileContentGridView.MoveNextRow();
                    StatusBarSelected.Content = _selectedRows.Count;
                }

                e.Handled = true;
            }
            else if (e.Key == Key.Multiply)
            {
                for (int i = 0; i <= FileContentGrid.VisibleRowCount - 1; i++)
                {
                    int rowHandleByVisibleIndex = FileContentGrid.GetRowHandleByVisibleIndex(i);
                    ContentRow row = (ContentRow) FileContentGrid.GetRow(rowHandleByVisibleIndex);
                    Set_Selected(row, !Get_Selected(row));
                }

                FileContentGrid.RefreshData();
                SummarizedContentGrid.RefreshData();
                StatusBarSelected.Content = _selectedRows.Count;
                e.Handled = true;
            }
            else if (e.Key == Key.OemPlus | e.Key == Key.Add)
            {
                AllDetailed(true);
                e.Handled = true;
            }
            else if (e.Key == Key.OemMinus | e.Key == Key.Subtract)
            {
                AllDetailed(false);
                e.Handled = true;
            }

            SetButtons();
        }

        /// <summary>
        /// Computes the summary columns from fresh counts on each read. The check box is true when
        /// every row of the type is selected and false when none is. A partial selection gives
        /// null, the indeterminate state: 5 rows with 2 selected shows null. Writing the check box
        /// applies the value to all rows of that type, except while importing.
        /// </summary>
        private void SummarizedContentGrid_CustomUnboundColumnData(object sender, GridColumnDataEventArgs e)
        {
            var row = _summarizedContent[e.ListSourceRowIndex];
            int totalCount = 0;
            int selectedCount = 0;
            int importedCount = 0;
            int errorsCount = 0;
            if (e.IsGetData)
            {
                SumByTypeName(row.TypeName, ref totalCount, ref selectedCount, ref importedCount, ref errorsCount);
                if (e.Column == SummarizedSelected)
                {
                    if (totalCount == selectedCount)
                    {
                        e.Value = true;
                    }
                    else if (selectedCount == 0)
                    {
                        e.Value = false;
                    }
                    else
                    {
                        e.Value = null;
                    }
                }
                else if (e.Column == CountColumn)
                {
                    e.Value = totalCount;
                }
                else if (e.Column == CountSelectedColumn)
                {
                    e.Value = selectedCount;
                }
                else if (e.Column == ImportedColumn)
                {
                    e.Value = importedCount;
                }
                else if (e.Column == ErrorsColumn)
                {
                    e.Value = errorsCount;
                }
            }
            else
            {
                if (_state == State.Importing)
                {
                    return;
                }
                else if (e.Column == SummarizedSelected)
                {
                    var value = (bool) e.Value;
                    SetSummarizedSelected(row.TypeName, value);
                    StatusBarSelected.Content = _selectedRows.Count;
                    SetButtons();
                }
            }
        }

        /// <summary>
        /// Space or Insert on a summary row selects all rows of that type unless all are already
        /// selected, in which case it deselects them; for example, 3 of 5 selected becomes 5 of 5.
        /// Multiply applies the same rule to each visible summary row in turn. Plus and minus
        /// select or deselect all visible detail rows.
        /// </summary>
        private void SummarizedContentGrid_KeyDown(object sender, KeyEventArgs e)
        {
            int totalCount = 0;
            int selectedCount = 0;
            int importedCount = 0;
            int errorsCount = 0;

            if (e.Key == Key.Insert | e.Key == Key.Space)
            {
                var row = (SummarizedContentRow) SummarizedContentGridView.Grid.CurrentItem;

                if (row != null)
                {
                    SumByTypeName(row.TypeName, ref totalCount, ref selectedCount, ref importedCount, ref errorsCount);
                    SetSummarizedSelected(row.TypeName, !(totalCount == selectedCount));
                    SummarizedContentGridView.MoveNextRow();
                    StatusBarSelected.Content = _selectedRows.Count;
                }

                e.Handled = true;
            }
            else if (e.Key == Key.Multiply)
            {
                for (int i = 0; i <= SummarizedContentGrid.VisibleRowCount - 1; i++)
                {
                    int num = SummarizedContentGrid.GetRowHandleByVisibleIndex(i);
                    var row = (SummarizedContentRow) SummarizedContentGrid.GetRow(num);
                    SumByTypeName(row.TypeName, ref totalCount, ref selectedCount, ref importedCount, ref errorsCount);
                    SetSummarizedSelected(row.TypeName, !(totalCount == selectedCount));
                }

                StatusBarSelected.Content = _selectedRows.Count;
                e.Handled = true;
            }
            else if (e.Key == Key.OemPlus | e.Key == Key.Add)
            {
                AllDetailed(true);
                e.Handled = true;
            }
            else if (e.Key == Key.OemMinus | e.Key == Key.Subtract)
            {
                AllDetailed(false);
                e.Handled = true;
            }

            SetButtons();
        }

        /// <summary>
        /// Re-indents XML for display and saving through XDocument, which drops any XML
        /// declaration. Text that fails to parse, null included, is returned unchanged instead of
        /// throwing.
        /// </summary>
        private static string FormatXml(string xml)
        {
            try
            {
                return System.Xml.Linq.XDocument.Parse(xml).ToString();
            }
            catch (Exception)
            {
                return xml;
            }
        }

    }
}
