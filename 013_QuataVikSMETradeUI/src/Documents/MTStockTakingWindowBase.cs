/*
 * Provides the shared window for a stock-taking document that edits a grid of material rows and
 * keeps book quantities and sums, actual quantities, variance and prices. Rows are copied from the
 * persisted document's MTList into an observable list of grid rows when the window loads, and
 * copied back when the document is filled for storing. Rows get into the list by loading or
 * refreshing from the storage (done by derived windows), by barcode scan, by typing or browsing a
 * material code, or by file import. They can also be exported to a terminal. Storage and good
 * group are locked as soon as the list has rows, so the list always matches the chosen storage.
 * The nested row type keeps variance current and converts quantities when the unit changes. The
 * nested search list sums scanned quantities per material code.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Core.UI.Extensions;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.PersistableObject;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Documents.Definition;
using QuataVik.SME.Trade.Common.Models;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Helpers;
using static QuataVik.SME.Trade.UI.Helpers.TerminalHelper;
using QuataVik.SME.Trade.UI.OtherWindows;
using CommunityToolkit.Mvvm.ComponentModel;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using DevExpress.XtraEditors;
using Microsoft.Win32;
using XmlReader = System.Xml.XmlReader;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using QuataVik.SME.Common.Models.Documents;

namespace QuataVik.SME.Trade.UI.Documents
{
    public abstract partial class MTStockTakingWindowBase<T> : TradeDocumentWindow<T> where T : MTStockTakingBase, new()
    {
        /// <summary>
        /// Grid that shows _mtStockTakingList; its row handles are used as list indexes in the move
        /// handlers below.
        /// </summary>
        protected DocumentGridControl _mtStockTakingGrid;
        protected TableView _mtStockTakingTableView;
        /// <summary>
        /// Working copy of the rows being edited; the grid binds to it and FillDocument copies it
        /// back to PO.MTList. Most handlers read Count from it directly, so it must be set before
        /// they run.
        /// </summary>
        protected ObservableCollection<MTStockTakingSpecificationRow> _mtStockTakingList;

        protected DevExpress.Xpf.Bars.BarSubItem _barSubItemActions = new BarSubItem();

        protected DropDownControl _storage;
        protected DropDownControl _goodGroup;
        protected TextEditExt _inputValue;
        protected Button _codeEnter;
        protected DropDownControl _currCode;
        protected ExchangeRateControl _currExChngRate;
        protected DropDownControl _owner;

        protected DocumentGridColumn _codeCol;
        protected DocumentGridColumn _nameCol;
        protected DocumentGridColumn _unitCodeCol;
        protected DocumentGridColumn _accQuantityCol;
        protected DocumentGridColumn _actualQuantityCol;
        protected DocumentGridColumn _varianceQuantityCol;
        protected DocumentGridColumn _accSumCol;
        protected DocumentGridColumn _actualSumCol;
        protected DocumentGridColumn _priceCol;
        protected DocumentGridColumn _salePriceCol;
        protected DocumentGridColumn _saleSumCol;
        protected DXTabControl _tabs;

        protected BarEditItemExt _filteredSearch;
        protected BarEditItemExt _loadGoodsList;
        protected BarEditItemExt _refreshGoodsList;
        protected BarButtonItem _barButtonImportFromFile;
        protected BarButtonItem _barButtonExportForTerminal;
        protected ReportBarButtonItem _barButtonJumpTo;

        /// <summary>
        /// Set by LoadGoodsList_Click to whether a load produced any rows; RefreshGoodsList_Click
        /// refreshes a non-empty list only when this is true.
        /// </summary>
        protected bool _isLoaded;

        /// <summary>
        /// Default and minimum window size in device-independent units.
        /// </summary>
        protected override double WidthValue => 1240;
        protected override double HeightValue => 440;
        protected override double MinWidthValue => 600;
        protected override double MinHeightValue => 250;

        public MTStockTakingWindowBase() { }
        public MTStockTakingWindowBase(T doc) : base(doc) { }

        protected override void ConstructUI()
        {
            base.ConstructUI();
        }

        /// <summary>
        /// In View mode the base read-only state is kept as is. Otherwise storage and good group
        /// are locked whenever rows exist, because the rows were built for that storage and group.
        /// </summary>
        protected override void SetControlsReadonly()
        {
            base.SetControlsReadonly();
            if (_viewMode == WindowViewMode.View)
                return;

            SetReadOnlyGeneralFields(_mtStockTakingList.Count > 0);
        }

        /// <summary>
        /// Virtual so derived windows can lock further header fields together with storage and good
        /// group.
        /// </summary>
        protected virtual void SetReadOnlyGeneralFields(bool isReadOnly)
        {
            _storage.IsReadOnly = isReadOnly;
            _goodGroup.IsReadOnly = isReadOnly;
        }

        /// <summary>
        /// Uses the buttons built in AddItemsToRibbon; if that has not run yet, these fields are
        /// null and the calls fail.
        /// </summary>
        protected override void AddToolbarItems()
        {
            base.AddToolbarItems();
            Ribbon.ToolbarItemLinks.Add(_barButtonJumpTo.ConvertForToolbar("t_doc_JumpTo_16.svg"));
            Ribbon.ToolbarItemLinks.Add(_barButtonImportFromFile.ConvertForToolbar("t_import_16.svg"));
            Ribbon.ToolbarItemLinks.Add(_barButtonExportForTerminal.ConvertForToolbar("t_export_16.svg"));
        }

        /// <summary>
        /// The actions page group is created first because the jump-to, import and export buttons
        /// are linked into _ribbonPageGroupActions right after.
        /// </summary>
        protected override void AddItemsToRibbon()
        {
            base.AddItemsToRibbon();
            CreateRibbonPageGroupActions();
            CreateRibbonPageGroupReports();

            // The jump-to button opens the all-documents journal; its filter parameters are set in
            // SetReportBarButtonsProperties and LoadDataToControls.
            _barButtonJumpTo = new ReportBarButtonItem(DataProviderTypeSE.AllDocumentsJournal, false, SME.Common.Resources.JumpTo,
                null, "doc_JumpTo_16.svg", "doc_JumpTo_32.svg");
            _barButtonJumpTo.AddInBarSubItem(ref _ribbonPageGroupActions, ref _barSubItemActions);

            _barButtonImportFromFile = new BarButtonItem
            {
                Content = Trade.Common.Resources.Import,
                KeyGesture = new KeyGesture(Key.I, ModifierKeys.Control),
                Glyph = ImageService.GetImage("Import_16.svg"),
                LargeGlyph = ImageService.GetImage("Import_32.svg")
            };
            // Each button is registered with the bar manager, linked into the actions group and
            // the toolbar, and its click is wrapped in SafeDocumentEventHandler, so exceptions
            // thrown by the handlers, such as ASException, pass through that wrapper.
            _barManager.Items.Add(_barButtonImportFromFile);
            _ribbonPageGroupActions.ItemLinks.Add(_barButtonImportFromFile.CreateLink());
            _barButtonImportFromFile.ItemClick += new SafeDocumentEventHandler<ItemClickEventArgs>(BarButtonImportFromFile_ItemClick, this).Handler;
            Ribbon.ToolbarItemLinks.Add(_barButtonImportFromFile.CreateLink());

            _barButtonExportForTerminal = new BarButtonItem
            {
                Content = Trade.Common.Resources.ExportForTerminal,
                Glyph = ImageService.GetImage("export_16.svg"),
                LargeGlyph = ImageService.GetImage("export_32.svg")
            };
            _barManager.Items.Add(_barButtonExportForTerminal);
            _ribbonPageGroupActions.ItemLinks.Add(_barButtonExportForTerminal.CreateLink());
            _barButtonExportForTerminal.ItemClick += new SafeDocumentEventHandler<ItemClickEventArgs>(BarButtonExportForTerminal_ItemClick, this).Handler;
            Ribbon.ToolbarItemLinks.Add(_barButtonExportForTerminal.CreateLink());
        }

        /// <summary>
        /// Points the journal at this document: its type, a one-day range on the document date, and
        /// this document's ISN as the row to select.
        /// </summary>
        protected override void SetReportBarButtonsProperties()
        {
            base.SetReportBarButtonsProperties();
            _barButtonJumpTo.PropertyWithValues = new List<PropertyWithValue>
            {
                new PropertyWithValue("DocTypeParam", PO.POType.ToString()),
                new PropertyWithValue("StartDate", PO.DocDate.ToString()),
                new PropertyWithValue("EndDate", PO.DocDate.ToString()),
                new PropertyWithValue("SelectedRowDocISN", PO.ISN.ToString())
            };

        }

        /// <summary>
        /// Rebuilds the grid list from the persisted rows. Clearing first keeps rows from doubling
        /// when the window reloads the same document. UnitBrief is not copied here; setting
        /// UnitCode raises the row's unit-change hook, which looks the brief up.
        /// </summary>
        protected override void LoadDataToControls()
        {
            base.LoadDataToControls();
            _mtStockTakingList.Clear();

            foreach (var mt in PO.MTList)
            {
                var mtNew = new MTStockTakingSpecificationRow
                {
                    MTCode = mt.MTCode,
                    MTName = mt.MTName,
                    MTID = mt.MTID,
                    AccQuantity = mt.AccQuantity,
                    ActualQuantity = mt.ActualQuantity,
                    VarianceQuantity = mt.VarianceQuantity,
                    AccSum = mt.AccSum,
                    ActualSum = mt.ActualSum,
                    SalePrice = mt.SalePrice,
                    Price = mt.Price,
                    SaleSum = mt.SaleSum,
                    RowNum = mt.RowNum,
                    FullName = mt.FullName,
                    UnitCode = mt.UnitCode,
                };
                _mtStockTakingList.Add(mtNew);
            }

            // Rebinding the same collection gives the grid the freshly filled list.
            _mtStockTakingGrid.ItemsSource = _mtStockTakingList;

            // Refreshes the jump-to filter, since type, date and ISN are known only after the
            // document is loaded.
            _barButtonJumpTo.PropertyWithValues = new List<PropertyWithValue>
            {
                new PropertyWithValue("DocTypeParam", PO.POType.ToString()),
                new PropertyWithValue("StartDate", PO.DocDate.ToString()),
                new PropertyWithValue("EndDate", PO.DocDate.ToString()),
                new PropertyWithValue("SelectedRowDocISN", PO.ISN.ToString())
            };
        }

        /// <summary>
        /// Replaces PO.MTList with the grid rows in their current order, so reordering rows in the
        /// grid changes the stored order. The persisted row type is the document's own nested type,
        /// not the grid row type of this window.
        /// </summary>
        protected override void FillDocument(StoreRequest sr)
        {
            base.FillDocument(sr);
            PO.MTList.Clear();
            foreach (var mtSpecificationRow in _mtStockTakingList)
            {
                var mtNew = new MTStockTakingBase.MTStockTakingSpecificationRow
                {
                    MTID = mtSpecificationRow.MTID,
                    MTCode = mtSpecificationRow.MTCode,
                    MTName = mtSpecificationRow.MTName,
                    AccQuantity = mtSpecificationRow.AccQuantity,
                    ActualQuantity = mtSpecificationRow.ActualQuantity,
                    VarianceQuantity = mtSpecificationRow.VarianceQuantity,
                    AccSum = mtSpecificationRow.AccSum,
                    ActualSum = mtSpecificationRow.ActualSum,
                    Price = mtSpecificationRow.Price,
                    SalePrice = mtSpecificationRow.SalePrice,
                    SaleSum = mtSpecificationRow.SaleSum,
                    RowNum = mtSpecificationRow.RowNum,
                    UnitCode = mtSpecificationRow.UnitCode,
                    UnitBrief = mtSpecificationRow.UnitBrief
                };
                PO.MTList.Add(mtNew);
            }
        }

        /// <summary>
        /// The jump-to button follows the passed flag; the import and export buttons follow the
        /// window's IsEnabled property instead.
        /// </summary>
        protected override void SetReportBarButtonsEnable(bool isEnabled)
        {
            base.SetReportBarButtonsEnable(isEnabled);
            _barButtonJumpTo.IsEnabled = isEnabled;

            _barButtonImportFromFile.IsEnabled = IsEnabled;
            _barButtonExportForTerminal.IsEnabled = IsEnabled;
        }

        /// <summary>
        /// Import does nothing while the date is read-only or invalid, needs a storage code, and
        /// with existing rows asks for confirmation with No as the default answer. The list is
        /// cleared before importing, and each imported item is passed to AddMTToList. Only when
        /// ImportFromFile reports success are rows for missing availability added and the import
        /// report shown.
        /// </summary>
        private void BarButtonImportFromFile_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (_date.IsReadOnly || !_date.DoValidate())
                return;

            if (string.IsNullOrWhiteSpace(_storage.Code))
                throw new ASException(Trade.Common.Resources.ErrorStorageFromFile);

            if (_mtStockTakingList.Count > 0 && MessageBox.Show(Trade.Common.Resources.LoadMaterialsList, Settings.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.No)
                return;

            _mtStockTakingList.Clear();
            var terminalImporter = new TerminalImporter(this);
            if (terminalImporter.ImportFromFile(AddMTToList))
            {
                AddMissingAvailabilityRows();
                terminalImporter.ShowReport();
            }
        }

        /// <summary>
        /// Opens the terminal export dialog modally over a snapshot of the current rows.
        /// </summary>
        private void BarButtonExportForTerminal_ItemClick(object sender, ItemClickEventArgs e)
        {
            var terminalExport = new TerminalExportWindow(GetSourceList());
            terminalExport.ShowDialog();
        }

        /// <summary>
        /// Builds one terminal row per grid row. The exported quantity is the book quantity
        /// (AccQuantity), not the counted one. Barcode is left null and alternative unit empty. A
        /// null list gives an empty result.
        /// </summary>
        private List<TerminalRow> GetSourceList()
        {
            var dataSource = new List<TerminalRow>();

            if (_mtStockTakingList == null)
                return dataSource;

            foreach (var item in _mtStockTakingList)
            {
                var itemTerminal = new TerminalRow
                {
                    Id = item.MTID,
                    Code = item.MTCode,
                    Name = item.MTName,
                    Unit = item.UnitCode,
                    AlternativeUnit = string.Empty,
                    BarCode = null,
                    Quantity = item.AccQuantity,
                };
                dataSource.Add(itemTerminal);
            }

            return dataSource;
        }

        /// <summary>
        /// When the chosen storage is valid but the service says the user may not use it, the field
        /// is cleared and an error is raised, so the edit does not stay in place.
        /// </summary>
        protected void Storage_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (_storage.DoValidate() && !TradeSettings.CreateTradeClient().CommonServices.IsStorageAvailable(_storage.Code))
            {
                _storage.Code = "";
                throw new ASException(string.Format(Trade.Common.Resources.StorageNotAvailForUser, Settings.LoginService.UserName, _storage.Code));
            }
        }

        /// <summary>
        /// The confirmation defaults to Yes here. Answering No keeps the current rows. Otherwise
        /// the rows are cleared and a fresh load runs. Afterwards _isLoaded records whether the
        /// load returned rows, and the control state is updated.
        /// </summary>
        protected void LoadGoodsList_Click(object sender, RoutedEventArgs e)
        {
            ValidateDocFields();
            if (_mtStockTakingList.Count > 0)
            {
                if (MessageBox.Show(Trade.Common.Resources.LoadMaterialsList, Settings.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.Yes) == MessageBoxResult.No)
                    return;
                _mtStockTakingList.Clear();
            }

            LoadGoodsList();

            _isLoaded = _mtStockTakingList.Count > 0;
            SetControlsState();
        }

        /// <summary>
        /// An empty list is loaded. A non-empty list is refreshed only if it came from a load
        /// (_isLoaded). Hand-built lists are left as they are. SetControlsState is passed true,
        /// which derived windows receive as ignore_IsLoad.
        /// </summary>
        protected void RefreshGoodsList_Click(object sender, RoutedEventArgs e)
        {
            ValidateDocFields();
            if (_mtStockTakingList.Count == 0)
                LoadGoodsList();
            else if (_isLoaded)
                RefreshGoodsList();

            SetControlsState(true);
        }

        /// <summary>
        /// A row added from the grid starts with zero book quantity and sum and is marked UserAdd.
        /// The new row number is its index, for example 5 rows before the add gives RowNumber 5.
        /// </summary>
        protected void MTStockTakingGrid_AddingRow(object sender, DocumentGridAddingRowEventArgs e)
        {
            ValidateDocFields();
            _mtStockTakingList.Add(new MTStockTakingSpecificationRow
            {
                AccQuantity = decimal.Zero,
                AccSum = decimal.Zero,
                UserAdd = true
            });
            e.RowNumber = _mtStockTakingList.Count - 1;

            if (_mtStockTakingList.Count > 0)
                SetReadOnlyGeneralFields(true);
        }

        /// <summary>
        /// Header fields unlock again only when the last row has been deleted.
        /// </summary>
        protected virtual void MTStockTakingGrid_DeletedRow(object sender, EventArgs e)
        {
            _storage.IsReadOnly = _mtStockTakingList.Count > 0;
            _goodGroup.IsReadOnly = _storage.IsReadOnly;
        }

        /// <summary>
        /// Row handles match list indexes only when the grid is unsorted and shows every row.
        /// Otherwise the move is refused. Moving handle 3 up removes the item at index 3 and
        /// inserts it at index 2.
        /// </summary>
        protected void MTStockTakingGrid_MovingRowUp(object sender, DocumentGridMovingRowUpOrDownEventArgs e)
        {
            if (_mtStockTakingGrid.Grid.SortInfo.Count > 0 ||
                _mtStockTakingTableView.Grid.VisibleRowCount != _mtStockTakingList.Count)
                throw new ASException(SME.Common.Resources.NotAllowRowMoveInSortedGrid);

            var source = (MTStockTakingSpecificationRow)_mtStockTakingGrid.Grid.GetRow(e.RowHandle);
            if (source != null)
            {
                _mtStockTakingList.RemoveAt(e.RowHandle);
                _mtStockTakingList.Insert(e.RowHandle - 1, source);
            }
        }

        /// <summary>
        /// Same guard as moving up. Moving handle 3 down removes index 3 and reinserts at index 4,
        /// which after removal lands one place lower.
        /// </summary>
        protected void MTStockTakingGrid_MovingRowDown(object sender, DocumentGridMovingRowUpOrDownEventArgs e)
        {
            if (_mtStockTakingGrid.Grid.SortInfo.Count > 0 ||
                _mtStockTakingTableView.Grid.VisibleRowCount != _mtStockTakingList.Count)
                throw new ASException(SME.Common.Resources.NotAllowRowMoveInSortedGrid);

            var source = (MTStockTakingSpecificationRow)_mtStockTakingGrid.Grid.GetRow(e.RowHandle);
            if (source != null)
            {
                _mtStockTakingList.RemoveAt(e.RowHandle);
                _mtStockTakingList.Insert(e.RowHandle + 1, source);
            }
        }

        /// <summary>
        /// Only the unit column has a custom drop-down: a modal browser of the row's material
        /// units, opened at the cell position with the current value preselected. If the browser is
        /// cancelled, NewValue is not set.
        /// </summary>
        protected void MTStockTakingGrid_ClickDropDown(object sender, DocumentGridClickDropDownEventArgs e)
        {
            if (e.Column == _unitCodeCol)
            {
                var row = (MTStockTakingSpecificationRow)_mtStockTakingGrid.Grid.GetRow(e.RowHandle);
                if (row == null)
                    return;

                var dataView = new MTQntUnits(row.MTCode);

                var browser = new ModalBrowser(dataView, false)
                {
                    LookUpValue = e.Value,
                    Owner = e.Owner,
                    Left = e.Left,
                    Top = e.Top
                };

                if (browser.Show(false))
                {
                    e.NewValue = dataView.ValueMember(browser.SelectedRowIndex);
                }
            }
        }

        /// <summary>
        /// Keeps the unit column's drop-down list limited to the units of the focused row's
        /// material.
        /// </summary>
        protected void MTStockTakingTableView_FocusedRowHandleChanged(object sender, FocusedRowHandleChangedEventArgs e)
        {
            var row = (MTStockTakingSpecificationRow?)_mtStockTakingTableView.Grid.GetRow(_mtStockTakingTableView.FocusedRowHandle);
            if (row != null)
            {
                ChangeColumnAdditonalView(row.MTCode);
            }
        }

        /// <summary>
        /// A blank or null code becomes an empty string before MTQntUnits is built.
        /// </summary>
        protected void ChangeColumnAdditonalView(string itemCode)
        {
            _unitCodeCol.DataView = new MTQntUnits(string.IsNullOrWhiteSpace(itemCode) ? string.Empty : itemCode);
        }

        /// <summary>
        /// Scanner input is ignored while the input box is read-only. Otherwise it goes through the
        /// same path as typing a barcode and pressing Enter.
        /// </summary>
        public override void OnScanner(string scannerData)
        {
            if (!_inputValue.IsReadOnly)
            {
                _inputValue.Text = scannerData;
                ScannerAdd();
            }
        }

        protected override void OnF2()
        {
            if (!_inputValue.IsReadOnly)
                ControlsHelper.SetFocus(_inputValue);
        }

        /// <summary>
        /// Only a bare Enter on a non-empty, editable input triggers the add; Enter with modifier
        /// keys is ignored.
        /// </summary>
        protected void BarCode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return && Keyboard.Modifiers == ModifierKeys.None &&
                !_inputValue.IsReadOnly && !string.IsNullOrWhiteSpace(_inputValue.Text))
                ScannerAdd();
        }

        /// <summary>
        /// Needs a valid storage before a barcode lookup. Failures move focus to the field at
        /// fault, and all exceptions go to Settings.ErrorHandler instead of propagating to the
        /// caller.
        /// </summary>
        private void ScannerAdd()
        {
            _inputValue.DoValidate();
            try
            {
                if (string.IsNullOrWhiteSpace(_storage.Code))
                {
                    ControlsHelper.SetFocus(_storage);
                    throw new ASException(string.Format(SME.Common.Resources.FieldIsEmpty, SME.Common.Resources.Storage));
                }
                if (!_storage.DoValidate())
                {
                    ControlsHelper.SetFocus(_storage);
                    throw new ASException(string.Format(Trade.Common.Resources.StorageNotExist, _storage.Code));
                }

                // The barcode is passed by ref, so the lookup may rewrite it; the error message
                // shows the value after the lookup. Quantity and unit come back from the lookup
                // and are passed on to AddMTToList.
                var barCode = _inputValue.Text.Trim();
                var mtRow = DocumentHelpers.TryGetItemByBarCode(ref barCode, out var quantity, out var unitCode, out var unitBrief);

                // Service items are rejected just like unknown barcodes.
                if (mtRow is null || mtRow.Type == ItemTypesSE.Services.Value)
                {
                    ControlsHelper.SetFocus(_inputValue);
                    throw new ASException(string.Format(SME.Common.Resources.ErrBarCodeNotExist, barCode));
                }

                AddMTToList(mtRow, unitCode, unitBrief, quantity);
                // The input is cleared only after a successful add, so a failed scan stays visible
                // for correction.
                _inputValue.Text = "";
                SetReadOnlyGeneralFields(true);
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
            }
        }

        protected override void OnF8()
        {
            CodeEnterClick();
        }

        /// <summary>
        /// Nothing happens when the code button is missing or disabled, so F8 follows the button
        /// state. Exceptions are routed to Settings.ErrorHandler, as in ScannerAdd.
        /// </summary>
        private void CodeEnterClick()
        {
            if (_codeEnter is null || !_codeEnter.IsEnabled)
                return;

            _inputValue.DoValidate();
            try
            {
                var mtCode = _inputValue.Text.Trim();
                // A blank code opens a goods browser instead, which needs a valid date. Cancelling
                // it clears the input and returns without adding anything.
                if (string.IsNullOrWhiteSpace(mtCode))
                {
                    if (!_date.DoValidate() || _date.EditValue is null)
                    {
                        ControlsHelper.SetFocus(_date);
                        throw new ASException(SME.Common.Resources.ValidateEmptyDate);
                    }

                    var goods = new GoodsFilter(true, ItemTypesSE.Goods.Value, "", false, "", true);
                    var browser = new ModalBrowser(goods, false)
                    {
                        Owner = this,
                        WindowStartupLocation = WindowStartupLocation.CenterOwner
                    };
                    if (browser.Show(false))
                    {
                        mtCode = goods.ValueMember(browser.SelectedRowIndex);
                    }
                    else
                    {
                        _inputValue.Text = "";
                        ControlsHelper.SetFocus(_inputValue);
                        return;
                    }
                }

                // Codes longer than 20 characters are rejected before the cache lookup; 20 is also
                // passed into the message.
                if (mtCode.Length > 20)
                    throw new ASException(string.Format(Trade.Common.Resources.ErrMTCodeLen, 20, mtCode));

                MaterialCacheRow mtRow;

                mtRow = TradeSettings.TradeCacheService.Material.GetItem(mtCode);

                if (mtRow is null)
                {
                    ControlsHelper.SetFocus(_inputValue);
                    throw new ASException(string.Format(Trade.Common.Resources.MTEgineInavidMaterial, mtCode));
                }
                // Adds through the default overload: empty unit code and brief, quantity 1.
                AddMTToList(mtRow);
                SetReadOnlyGeneralFields(true);
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
            }
        }

        protected void CodeEnter_Click(object sender, RoutedEventArgs e)
        {
            CodeEnterClick();
        }

        /// <summary>
        /// Throws on the first failed check and moves focus to that field. Load, refresh and manual
        /// row adds call it first, so they all stop on a missing date or storage.
        /// </summary>
        protected virtual void ValidateDocFields()
        {
            if (!_date.DoValidate())
            {
                ControlsHelper.SetFocus(_date);
                throw new ASException(SME.Common.Resources.ValidateEmptyDate);
            }

            if (string.IsNullOrWhiteSpace(_storage.Code))
            {
                ControlsHelper.SetFocus(_storage);
                throw new ASException(SME.Common.Resources.ValidateEmptyStorage);
            }
        }

        protected override bool AllowPrint()
        {
            return true;
        }

        protected override bool AllowPrintOnNew()
        {
            return true;
        }

        /// <summary>
        /// Grid layout is saved to and restored from the same registry key as the window settings.
        /// </summary>
        protected override void StoreSettings(RegistryKey rk)
        {
            base.StoreSettings(rk);
            _mtStockTakingGrid.StoreSettings(rk);
        }

        protected override void RestoreSettings(double defaultWidth, double defaultHeight, RegistryKey rk)
        {
            base.RestoreSettings(defaultWidth, defaultHeight, rk);
            _mtStockTakingGrid.RestoreSettings(rk);
        }

        /// <summary>
        /// Called after a successful file import to add rows that are absent from the file.
        /// </summary>
        protected abstract void AddMissingAvailabilityRows();

        /// <summary>
        /// Overload taking the counted quantity together with a specific barcode row of the
        /// material.
        /// </summary>
        protected abstract void AddMTToList(decimal actualQuantity, MaterialCacheRow goodRow, MaterialCacheRow.BarCodeRow goodBarcodeRow);
        protected abstract void AddMTToList(MaterialCacheRow goodsRow, string unitCode = "", string unitBrief = "", decimal quantity = 1);
        protected abstract void AddMTToListNewRow(MaterialCacheRow goodsRow, string unitCode, decimal quantity = 1);

        /// <summary>
        /// When true, derived windows are told to ignore the loaded flag when updating controls.
        /// </summary>
        protected abstract void SetControlsState(bool ignore_IsLoad = false);

        protected abstract void RefreshGoodsList();

        protected abstract void LoadGoodsList();

        public partial class MTStockTakingSpecificationRow : DocumentGridRow
        {
            /// <summary>
            /// Grid row for one material. Its generated properties raise change hooks that reset
            /// validation flags, keep VarianceQuantity equal to ActualQuantity minus AccQuantity,
            /// and convert quantities when the unit changes. MTID stays -1 until a material is
            /// assigned.
            /// </summary>
            [ObservableProperty]
            private int mTID = -1;

            [ObservableProperty]
            private string mTCode = "";

            [ObservableProperty]
            private string mTName;

            [ObservableProperty]
            private short rowNum;

            [ObservableProperty]
            private string unitCode = "";

            [ObservableProperty]
            private decimal accQuantity;

            [ObservableProperty]
            private decimal actualQuantity;

            [ObservableProperty]
            private decimal varianceQuantity;

            [ObservableProperty]
            private decimal accSum;

            [ObservableProperty]
            private decimal price;

            [ObservableProperty]
            private decimal salePrice;

            [ObservableProperty]
            private decimal actualSum;

            [ObservableProperty]
            private decimal saleSum;

            [ObservableProperty]
            private bool userAdd;

            [ObservableProperty]
            private string fullName;

            [ObservableProperty]
            private string unitBrief;

            static MTStockTakingSpecificationRow()
            {
                // Registers the per-property validators once for this type: code, unit, and
                // non-negative checks on actual quantity, price, sale price and actual sum.
                RegisterPropertyValidators(typeof(MTStockTakingSpecificationRow), true, new Dictionary<string, Action<DocumentGridRow, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo>>
                {
                    { nameof(MTCode), (row, info) => ValidateGoodCode((MTStockTakingSpecificationRow)row, info) },
                    { nameof(UnitCode), (row, info) => ValidateUnitCode((MTStockTakingSpecificationRow)row, info) },
                    { nameof(ActualQuantity), (row, info) => ValidateQuantity((MTStockTakingSpecificationRow)row, info) },
                    { nameof(Price), (row, info) => ValidatePrice((MTStockTakingSpecificationRow)row, info) },
                    { nameof(SalePrice), (row, info) => ValidateSalePrice((MTStockTakingSpecificationRow)row, info) },
                    { nameof(ActualSum), (row, info) => ValidateSaleSum((MTStockTakingSpecificationRow)row, info) }
                });
            }

            public MTStockTakingSpecificationRow()
            {
            }

            public MTStockTakingSpecificationRow(IPOWindowInfo docWindow) : base(docWindow)
            {
            }

            private static void ValidateGoodCode(MTStockTakingSpecificationRow row, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
            {
                TradePropertyValidator.ValidateGoodCode(row.MTCode, info,
                    (StringFieldDefinition)TradeAllDocDefinitions.MTStockTaking.Grids["MTList"].Columns["MTCode"]);
            }

            private static void ValidateUnitCode(MTStockTakingSpecificationRow row, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
            {
                // The unit is checked against the row's material code, so a unit valid for one
                // material can fail for another.
                TradePropertyValidator.ValidateGoodUnitCode(row.UnitCode, row.MTCode, info,
                    TradeAllDocDefinitions.MTStockTaking.Grids["MTList"].Columns["UnitCode"]);
            }

            private static void ValidateQuantity(MTStockTakingSpecificationRow row, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
            {
                PropertyValidator.NonNegativeValidate(row.ActualQuantity, info, SME.Common.Resources.ActualQTY);
            }

            private static void ValidatePrice(MTStockTakingSpecificationRow row, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
            {
                PropertyValidator.NonNegativeValidate(row.Price, info, SME.Common.Resources.Price);
            }

            private static void ValidateSalePrice(MTStockTakingSpecificationRow row, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
            {
                PropertyValidator.NonNegativeValidate(row.SalePrice, info, SME.Common.Resources.MTTAccSalePrice);
            }

            private static void ValidateSaleSum(MTStockTakingSpecificationRow row, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
            {
                PropertyValidator.NonNegativeValidate(row.ActualSum, info, SME.Common.Resources.ActualSumm);
            }
            /// <summary>
            /// Unit in which the quantities are currently expressed. It is updated only when both
            /// the old and the new unit are found for the material, so a failed lookup does not
            /// lose the basis for the next conversion.
            /// </summary>
            private string _oldUnitCode;

            /// <summary>
            /// Unit validity depends on the material, so changing the code resets validation for
            /// both code and unit.
            /// </summary>
            partial void OnMTCodeChanged(string value) {
                ResetForceValidationBit(nameof(MTCode), nameof(UnitCode));
            }

            /// <summary>
            /// A blank new unit changes nothing beyond the validation reset. The first non-blank
            /// unit, with no previous one, is just recorded. After that, both quantities are
            /// converted by the ratio of unit coefficients. For example, going from a unit with
            /// coef 1 to one with coef 12 turns 24 into 24 × 1 / 12 = 2, rounded with RoundAs(3).
            /// </summary>
            partial void OnUnitCodeChanged(string oldValue, string newValue)
            {
                ResetForceValidationBit(nameof(UnitCode));
                
                if (string.IsNullOrWhiteSpace(newValue))
                    return;

                var qntUnitRow = TradeSettings.TradeCacheService.QntUnit.GetItem(UnitCode);
                UnitBrief = qntUnitRow is null ? string.Empty : qntUnitRow.Brief;
                if (string.IsNullOrWhiteSpace(oldValue) && string.IsNullOrWhiteSpace(_oldUnitCode))
                {
                    _oldUnitCode = newValue;
                    return;
                }

                // The old unit falls back to oldValue when no unit has been recorded yet.
                var unitNew = TradeSettings.TradeCacheService.Material.GetQntUnit(MTID, string.IsNullOrWhiteSpace(newValue) ? string.Empty : newValue);
                var unitOld = TradeSettings.TradeCacheService.Material.GetQntUnit(MTID, string.IsNullOrWhiteSpace(_oldUnitCode) ? oldValue : _oldUnitCode);

                if (unitNew is not null && unitOld is not null)
                {
                    _oldUnitCode = newValue;
                    var coefNew = unitNew.Coef;
                    var coefOld = unitOld.Coef;
                    ActualQuantity = (ActualQuantity * coefOld / coefNew).RoundAs(3);
                    AccQuantity = (AccQuantity * coefOld / coefNew).RoundAs(3);
                }

                // Price is recalculated even if no conversion happened. It is the book sum per
                // book unit, e.g. AccSum 150 over AccQuantity 12 gives 12.5. With zero quantity
                // the sum itself is used, which avoids dividing by zero.
                if (AccQuantity == decimal.Zero)
                    Price = AccSum;
                else
                    Price = (AccSum / AccQuantity).RoundAs(2);
            }

            /// <summary>
            /// Variance is counted minus book, e.g. actual 8 against book 10 gives -2. Each of the
            /// two quantity hooks recomputes it, so a unit conversion updates it twice.
            /// </summary>
            partial void OnAccQuantityChanged(decimal value)
            {
                VarianceQuantity = ActualQuantity - AccQuantity;
            }

            partial void OnActualQuantityChanged(decimal value)
            {
                ResetForceValidationBit(nameof(ActualQuantity));
                VarianceQuantity = ActualQuantity - AccQuantity;
            }

            partial void OnPriceChanged(decimal value)
            {
                ResetForceValidationBit(nameof(Price));
            }

            partial void OnSalePriceChanged(decimal value)
            {
                ResetForceValidationBit(nameof(SalePrice));
            }

            partial void OnActualSumChanged(decimal value)
            {
                ResetForceValidationBit(nameof(ActualSum));
            }

            partial void OnSaleSumChanged(decimal value)
            {
                ResetForceValidationBit(nameof(SaleSum));
            }
        }

        /// <summary>
        /// Result list for a filtered search: one row per material code, with the scanned quantity
        /// added to it.
        /// </summary>
        public class MTStockTakingFilteredSearchList : IResultList
        {
            readonly ObservableCollection<MTStockTakingSpecificationRow> _itemSource = new ObservableCollection<MTStockTakingSpecificationRow>();
            public IEnumerable<DocumentGridRow> ItemsSource => _itemSource;

            /// <summary>
            /// A new column list is built on every read. Only the actual quantity column can be
            /// edited, with 13 digits and 3 decimals.
            /// </summary>
            public List<FilteredSearchGridColumn> Columns => new List<FilteredSearchGridColumn>
            {
                new FilteredSearchGridColumn
                {
                    Header = TradeAllDocDefinitions.MTStockTaking.Grids["MTList"].Columns["MTCode"].Caption,
                    FieldName = "MTCode", CustomWidth = 125
                },
                new FilteredSearchGridColumn
                {
                    Header = TradeAllDocDefinitions.MTStockTaking.Grids["MTList"].Columns["MTName"].Caption,
                    FieldName = "MTName", CustomWidth = 300
                },
                new FilteredSearchGridColumn
                {
                    Header = TradeAllDocDefinitions.MTStockTaking.Grids["MTList"].Columns["ActualQuantity"].Caption,
                    FieldName = "ActualQuantity", AllowEditing = true, NumericFormat = DecimalExtension.GetCurrencyFormat(13, 3)
                }
            };

            /// <summary>
            /// The key must be a material code string and args[0] a decimal, or the casts throw. An
            /// unknown code returns -1 and adds nothing. Otherwise the returned index is that of
            /// the row whose ActualQuantity was increased. Two calls with the same code and
            /// quantity 2 leave one row with 4.
            /// </summary>
            public int AddToItemsSource(object key, params object[] args)
            {
                var mtCode = (string)key;
                var quantity = (decimal)args[0];
                var ind = _itemSource.FindIndex(x => x.MTCode == mtCode);

                if (ind == -1)
                {
                    var mt = TradeSettings.TradeCacheService.Material.GetItem(mtCode);
                    if (mt is null)
                        return -1;

                    // A new row takes its id, code, name and base unit from the material cache and
                    // is marked UserAdd.
                    var mtRowNew = new MTStockTakingSpecificationRow
                    {
                        MTID = mt.Id,
                        MTCode = mt.MTCode,
                        MTName = mt.Caption,
                        UnitCode = mt.Unit,
                        UserAdd = true
                    };
                    _itemSource.Add(mtRowNew);
                    ind = _itemSource.Count - 1;
                }

                _itemSource[ind].ActualQuantity += quantity;
                return ind;
            }
        }
    }
}
