/*
 * Shows a dialog that compares the quantities listed in a trade document with the quantities
 * actually counted, one grid row per material and unit. Each document-specific constructor loads
 * the document's lines as protected rows whose listed amount becomes the base quantity. The user
 * then raises actual quantities by scanning barcodes, entering codes or editing cells; scanning
 * and code entry go through AddNewRowOrMergeInner, which merges by material and unit.
 * FillMTInvGridRow, UnitColValueChange and the cell-change handler recompute the variance as
 * actual minus base, and ChangeRowState labels it. On confirmation, DialogValidation copies the
 * rows into QCResult and the Closing handler decides whether the variations are accepted or the
 * result is dropped.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.Documents;
using QuataVik.SME.Trade.UI.Documents.Goods;
using static QuataVik.SME.Trade.UI.Documents.MTIncomeImportWindow;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Helpers;
using DevExpress.Utils;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;

namespace QuataVik.SME.Trade.UI.CustomUIElements
{
    /// <summary>
    /// Dialog window holding the check grid; _mtList is the one row store shared by the grid, the
    /// add and merge helpers, validation and export.
    /// </summary>
    public class ActualQuantitiesCheckWindow : DialogWindow
    {
        LayoutGroup _mtAddLayoutGroup;
        private TextEditExt _barCode;
        private Button _codeEnter;


        private DocumentGridControl _qcGrid;
        private DocumentGridColumn _mtCodeCol;
        private DocumentGridColumn _unitBriefCol;
        private DocumentGridColumn _actualQuantityCol;
        private DocumentGridColumn _varianceQuantityCol;
        private TableView _qcTableView;

        /// <summary>
        /// Toolbar buttons placed on the grid: one narrows the view to variations, the other
        /// exports the rows to a file.
        /// </summary>
        BarEditItemExt _showOnlyVariations;
        BarEditItemExt _exportToExcelButton;

        /// <summary>
        /// Document kind, date and number are used only for the window title and the default export
        /// file name.
        /// </summary>
        private readonly DocumentTypeSE _docType;
        private readonly DateOnly _docDate;
        private readonly string _docNum;

        /// <summary>
        /// Next RowID to hand out; every path that appends a row assigns it and then increments it,
        /// so RowIDs only grow and are not reused after deletions.
        /// </summary>
        private int _maxRowID;
        /// <summary>
        /// Set only by HasVariations during DialogValidation and read by the Closing handler; until
        /// validation has run it stays false.
        /// </summary>
        private bool _hasVariations;
        /// <summary>
        /// Assigned by DialogValidation only after every row passes; it is a new list over the same
        /// row objects held in _mtList.
        /// </summary>
        public List<ActualQuantitiesCheck.ActualQuantitiesCheckRow> QCResult { get; set; }
        /// <summary>
        /// Hand-off flag between the unit drop-down handler, which converts quantities itself and
        /// sets the flag, and the unit-column branch of the cell-change handler, which then skips
        /// its own conversion and clears the flag.
        /// </summary>
        private bool _isClickedUnitBriefDropDown = false;
        /// <summary>
        /// Grid item source; rows are appended, moved and merged in place here, and the grid is
        /// refreshed afterwards.
        /// </summary>
        ObservableCollection<ActualQuantitiesCheck.ActualQuantitiesCheckRow> _mtList = new ObservableCollection<ActualQuantitiesCheck.ActualQuantitiesCheckRow>();
        /// <summary>
        /// True makes a confirmed close check _hasVariations; only the move-with-confirmation
        /// constructor sets it to false.
        /// </summary>
        readonly bool _ignoreVariationsOnClose = true;

        /// <summary>
        /// Creates only the base dialog: ConstructUI is not called, so no grid, columns or rows
        /// exist and the document fields keep their defaults.
        /// </summary>
        public ActualQuantitiesCheckWindow(Window owner) : base(owner)
        {

        }

        /// <summary>
        /// Every document constructor follows the same order: store the document kind, date and
        /// number, build the UI (the title needs those values), then load each line with actual 0,
        /// its listed quantity as base and userAdd false, so the row cannot be deleted and code or
        /// unit changes on it are not processed.
        /// </summary>
        public ActualQuantitiesCheckWindow(Window mtInvoiceWindow, ObservableCollection<MTIncomeImportSpecificationRow> mtInvoiceList, DateOnly DocDate, string DocNum) : base(mtInvoiceWindow)
        {
            _docType = DocumentTypeSE.MTIncome;
            _docDate = DocDate;
            _docNum = DocNum;
            base.Owner = mtInvoiceWindow;
            ConstructUI();

            // Lines with the same material and unit merge into one row whose base is their sum;
            // for example, lines of 3 and 4 give a base of 7.
            foreach (MTIncomeImportSpecificationRow mtRow in mtInvoiceList)
            {
                MaterialCacheRow mtCacheRow = TradeSettings.TradeCacheService.Material.GetItem(mtRow.MTCode);
                AddNewRowOrMergeInner(mtCacheRow, mtRow.UnitCode, mtRow.UnitBrief, 0, mtRow.Quantity, false);
            }
        }

        public ActualQuantitiesCheckWindow(Window mtInvoiceWindow, ObservableCollection<MTBillWindow.MTBillSpecificationRow> mtInvoiceList, DateOnly DocDate, string DocNum) : base(mtInvoiceWindow)
        {
            _docType = DocumentTypeSE.MTBill;
            _docDate = DocDate;
            _docNum = DocNum;
            base.Owner = mtInvoiceWindow;
            ConstructUI();

            foreach (MTBillWindow.MTBillSpecificationRow mtRow in mtInvoiceList)
            {
                MaterialCacheRow mtCacheRow = TradeSettings.TradeCacheService.Material.GetItem(mtRow.ItemCode);
                AddNewRowOrMergeInner(mtCacheRow, mtRow.UnitCode, mtRow.UnitBrief, 0, mtRow.Quantity, false);
            }
        }

        public ActualQuantitiesCheckWindow(Window mtInvoiceWindow, ObservableCollection<MTInvoiceRetailWindow.MTInvoiceRetailSpecificationRow> mtInvoiceList, DateOnly DocDate, string DocNum) : base(mtInvoiceWindow)
        {
            _docType = DocumentTypeSE.MTSaleRetail;
            _docDate = DocDate;
            _docNum = DocNum;
            base.Owner = mtInvoiceWindow;
            ConstructUI();

            foreach (MTInvoiceRetailWindow.MTInvoiceRetailSpecificationRow mtRow in mtInvoiceList)
            {
                MaterialCacheRow mtCacheRow = TradeSettings.TradeCacheService.Material.GetItem(mtRow.ItemCode);
                AddNewRowOrMergeInner(mtCacheRow, mtRow.UnitCode, mtRow.UnitBrief, 0, mtRow.Quantity, false);
            }
        }

        public ActualQuantitiesCheckWindow(Window mtInvoiceWindow, ObservableCollection<MTInvoiceWindow.MTInvoiceSpecificationRow> mtInvoiceList, DateOnly DocDate, string DocNum) : base(mtInvoiceWindow)
        {
            _docType = DocumentTypeSE.MTInvoice;
            _docDate = DocDate;
            _docNum = DocNum;
            base.Owner = mtInvoiceWindow;
            ConstructUI();

            foreach (MTInvoiceWindow.MTInvoiceSpecificationRow mtRow in mtInvoiceList)
            {
                MaterialCacheRow mtCacheRow = TradeSettings.TradeCacheService.Material.GetItem(mtRow.ItemCode);
                AddNewRowOrMergeInner(mtCacheRow, mtRow.UnitCode, mtRow.UnitBrief, 0, mtRow.Quantity, false);
            }
        }

        public ActualQuantitiesCheckWindow(Window mtIncomeImportWindow, ObservableCollection<MTIncomeBaseWindow<Common.Models.Documents.MTIncomeRetail>.MTIncomeSpecificationRow> mtIncomeImportList, DateOnly DocDate, string DocNum) : base(mtIncomeImportWindow)
        {
            _docType = DocumentTypeSE.MTIncomeRetail;
            _docDate = DocDate;
            _docNum = DocNum;
            base.Owner = mtIncomeImportWindow;
            ConstructUI();

            foreach (MTIncomeBaseWindow<Common.Models.Documents.MTIncomeRetail>.MTIncomeSpecificationRow row in mtIncomeImportList)
            {
                MaterialCacheRow mtCacheRow = TradeSettings.TradeCacheService.Material.GetItem(row.MTCode);
                AddNewRowOrMergeInner(mtCacheRow, row.UnitCode, row.UnitBrief, 0, row.Quantity, false);
            }
        }

        public ActualQuantitiesCheckWindow(Window mtIncomeWindow, ObservableCollection<MTIncomeBaseWindow<Common.Models.Documents.MTIncome>.MTIncomeSpecificationRow> mtIncomeList, DateOnly DocDate, string DocNum) : base(mtIncomeWindow)
        {
            _docType = DocumentTypeSE.MTIncome;
            _docDate = DocDate;
            _docNum = DocNum;
            base.Owner = mtIncomeWindow;
            ConstructUI();

            foreach (MTIncomeBaseWindow<Common.Models.Documents.MTIncome>.MTIncomeSpecificationRow row in mtIncomeList)
            {
                MaterialCacheRow mtCacheRow = TradeSettings.TradeCacheService.Material.GetItem(row.MTCode);
                AddNewRowOrMergeInner(mtCacheRow, row.UnitCode, row.UnitBrief, 0, row.Quantity, false);
            }
        }
        public ActualQuantitiesCheckWindow(Documents.MTMoveWindow mtMoveWindow, ObservableCollection<Documents.MTMoveWindow.MTMoveSpecificationRow> MTMoveList, DateOnly DocDate, string DocNum) : base(mtMoveWindow)
        {
            _docType = DocumentTypeSE.MTMove;
            _docDate = DocDate;
            _docNum = DocNum;
            base.Owner = mtMoveWindow;
            ConstructUI();

            foreach (Documents.MTMoveWindow.MTMoveSpecificationRow row in MTMoveList)
            {
                MaterialCacheRow mtCacheRow = TradeSettings.TradeCacheService.Material.GetItem(row.MTCode);
                AddNewRowOrMergeInner(mtCacheRow, row.UnitCode, row.UnitBrief, 0, row.Quantity, false);
            }
        }
        public ActualQuantitiesCheckWindow(Documents.MTMoveWithConfirmationWindow mtMoveWithConfirmationWindow, ObservableCollection<Documents.MTMoveWithConfirmationWindow.MTMoveSpecificationRow> mtMoveWithConfirmationList, DateOnly docDate, string docNum) : base(mtMoveWithConfirmationWindow)
        {
            _docType = DocumentTypeSE.MTMoveWithConfirmation;
            _docDate = docDate;
            _docNum = docNum;
            base.Owner = mtMoveWithConfirmationWindow;
            ConstructUI();

            foreach (Documents.MTMoveWithConfirmationWindow.MTMoveSpecificationRow row in mtMoveWithConfirmationList)
            {
                MaterialCacheRow mtCacheRow = TradeSettings.TradeCacheService.Material.GetItem(row.MTCode);
                // Unlike the other document kinds, the actual quantities recorded earlier are
                // loaded as well, so the variance starts from the earlier count instead of a full
                // deficit.
                AddNewRowOrMergeInner(mtCacheRow, row.UnitCode, row.UnitBrief, row.ActualQuantity, row.Quantity, false);
            }
            // Assigned after loading; for this document kind a confirmed close skips the variation
            // prompt in the Closing handler.
            _ignoreVariationsOnClose = false;
        }

        private void ConstructUI()
        {
            // Fixed starting size; the width is set again near the end of this method from
            // SizeCalculator.
            this.ResizeMode = ResizeMode.CanResizeWithGrip;
            this.SizeToContent = SizeToContent.Manual;
            this.ShowInTaskbar = true;
            this.ShowIcon = true;
            this.Height = 600;
            this.Width = 900;

            // The barcode box and the code-entry button share one horizontal group above the grid;
            // F2 and F8 in their captions match the PreviewKeyDown shortcuts.
            _mtAddLayoutGroup = AddHorizontalLayoutGroup();
            
            _barCode = AddStringControl(_mtAddLayoutGroup, "BarCode", SME.Common.Resources.BarCode + " (F2)", 20);
            _codeEnter = AddButton(_mtAddLayoutGroup, "CodeEnter", "", Trade.Common.Resources.cmdCodeEnter + " (F8)");

            this.Icon = Settings.HostingEnvironment.Icon;
            this.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;

            _layoutControl.ScrollBars = DevExpress.Xpf.Core.ScrollBars.Horizontal;

            this.Title = GetTitle();
            this._okButton.Content = SME.Common.Resources.Ok;
            this._cancelButton.Content = SME.Common.Resources.Cancel;

            _barCode.NullText = Trade.Common.Resources.BarCodeAndCodeInputNullText;

            // The grid is bound directly to _mtList, so list changes appear after a refresh.
            _qcGrid = new DocumentGridControl { Name = "QuantityCheck", AllowMoveUp = true, AllowMoveDown = true, ShowButtons = true, ItemsSource = _mtList, Owner = this };
            _qcTableView = _qcGrid.View;
            // Each handler is wrapped in SafeEventHandler before it is subscribed; the add,
            // duplicate, delete, move and edit events all work on _mtList.
            _qcGrid.AddingRow += new SafeEventHandler<DocumentGridAddingRowEventArgs>(this.QuantityCheckGrid_AddingRow).Handler;
            _qcGrid.DuplicatingRow += new SafeEventHandler<DocumentGridDuplicatingRowEventArgs>(this.QCGrid_DuplicatingRow).Handler;
            _qcGrid.DeletingRow += new SafeEventHandler<DocumentGridDeletingRowEventArgs>(this.QuantityCheckGrid_DeletingRow).Handler;
            _qcGrid.DeletedRow += new SafeEventHandler<EventArgs>(this.MTMove_DeletedRow).Handler;
            _qcGrid.MovingRowUp += new SafeEventHandler<DocumentGridMovingRowUpOrDownEventArgs>(this.QuantityCheckGrid_MovingRowUp).Handler;
            _qcGrid.MovingRowDown += new SafeEventHandler<DocumentGridMovingRowUpOrDownEventArgs>(this.QuantityCheckGrid_MovingRowDown).Handler;
            _qcTableView.CellValueChanged += new SafeEventHandler<CellValueChangedEventArgs>(this.QuantityCheckTableView_CellValueChanged).Handler;
            _qcGrid.ClickDropDown += new SafeEventHandler<DocumentGridClickDropDownEventArgs>(this.QCGrid_ClickDropDown).Handler;
            _codeEnter.Click += new SafeEventHandler<RoutedEventArgs>(this.CodeButton_Click).Handler;
            _barCode.KeyDown += new SafeEventHandler<KeyEventArgs>(this.BarCodeText_KeyDown).Handler;
            this.PreviewKeyDown += new SafeEventHandler<KeyEventArgs>(this.ActualQuantitiesCheckWindow_PreviewKeyDown).Handler;
            _qcGrid.EscapePressed += new SafeEventHandler<EventArgs>(this.QCGrid_EscapePressed).Handler;
            this.Closing += new SafeEventHandler<System.ComponentModel.CancelEventArgs>(this.ActualQuantitiesCheckWindow_Closing).Handler;

            _exportToExcelButton = _qcGrid.AddButton(null, SME.Common.Resources.ExportToExcel, SME.Common.Resources.ExportToExcel, 130);
            _exportToExcelButton.Click += new BarEditItemExt.RoutedEventHandler(new SafeEventHandler<RoutedEventArgs>(this.OnExportToExcelButton_click).Handler);

            _showOnlyVariations = _qcGrid.AddButton(null, Trade.Common.Resources.ShowOnlyVariations, Trade.Common.Resources.ShowOnlyVariations, 200);
            _showOnlyVariations.Click += new BarEditItemExt.RoutedEventHandler(new SafeEventHandler<RoutedEventArgs>(this.OnShowOnlyVariations).Handler);

            _qcGrid.AddRowIndicator(35);
            _mtCodeCol = _qcGrid.AddDropDownColumn("MTCode", SME.Common.Resources.Code, 60);
            _mtCodeCol.Width = 125;
            _qcGrid.AddStringColumn("MTName", SME.Common.Resources.Name, 200).AllowEditing = DefaultBoolean.False;
            // The unit column is a drop-down so that the browser of the material's units can be
            // opened from it.
            _unitBriefCol = _qcGrid.AddDropDownColumn("UnitBrief", SME.Common.Resources.Unit, 6, false, GlyphKind.Cancel);
            _qcGrid.AddNumberColumn("BaseQuantity", SME.Common.Resources.AccQTY, 13, 3, false, true).AllowEditing = DefaultBoolean.False;
            // Actual quantity is the only editable numeric column; base, variance and state are
            // read-only and are derived in code.
            _actualQuantityCol = _qcGrid.AddNumberColumn("ActualQuantity", SME.Common.Resources.ActualQTY, 13, 3, false, true);
            _varianceQuantityCol = _qcGrid.AddNumberColumn("VarianceQuantity", SME.Common.Resources.VarianceQty, 13, 3, true, false);
            _varianceQuantityCol.AllowEditing = DefaultBoolean.False;
            _qcGrid.AddStringColumn("VarianceState", SME.Common.Resources.State, 6).AllowEditing = DefaultBoolean.False;

            // Every column gets sorting and checked-list filtering, which is why row moves refuse
            // to work while a sort or filter is active.
            foreach (GridColumn gridCol in _qcGrid.Grid.Columns)
            {
                gridCol.AllowSorting = DefaultBoolean.True;
                gridCol.AllowColumnFiltering = DefaultBoolean.True;
                gridCol.FilterPopupMode = FilterPopupMode.CheckedList;
            }
            _qcTableView = _qcGrid.View;

            _qcGrid.HorizontalAlignment = HorizontalAlignment.Stretch;
            _qcGrid.VerticalAlignment = VerticalAlignment.Stretch;
            // Sizes scaled through SizeCalculator replace the fixed width set at the start.
            MinWidth = SizeCalculator.Width(600);
            Width = SizeCalculator.Width(1150);
            MinHeight = SizeCalculator.Height(300);
            _layoutControl.Children.Add(_qcGrid);
        }

        /// <summary>
        /// Builds the caption from the document kind's caption, the number and the short-formatted
        /// date, so it must run after those fields are assigned.
        /// </summary>
        string GetTitle()
        {
            return $"{Trade.Common.Resources.ActualQuantitiesCheck} ( {_docType.FullCaption} {_docNum} {SME.Common.Resources.DateShort} {_docDate.FormatDDMMYY()} )";
        }
        /// <summary>
        /// Appends a blank user row counted as a surplus of one: actual 1 against base 0 gives
        /// variance 1. The index of the new last row is passed back to the grid in e.RowNumber.
        /// </summary>
        private void QuantityCheckGrid_AddingRow(object sender, DocumentGridAddingRowEventArgs e)
        {
            _mtList.Add(new()
            {
                RowID = _maxRowID,
                ActualQuantity = 1,
                VarianceQuantity = 1,
                VarianceState = SME.Common.Resources.Surplus,
                UserAdd = true
            });
            _maxRowID++;
            e.RowNumber = _mtList.Count - 1;
        }
        /// <summary>
        /// Copies the selected row, then turns the copy into a new user-added entry with its own
        /// RowID, base 0 and actual 1. A copy of a document row therefore never takes over the
        /// document quantity or its protection.
        /// </summary>
        private void QCGrid_DuplicatingRow(object sender, DocumentGridDuplicatingRowEventArgs e)
        {
            ActualQuantitiesCheck.ActualQuantitiesCheckRow row = (ActualQuantitiesCheck.ActualQuantitiesCheckRow)this._qcGrid.Grid.GetRow(e.RowHandle);
            if (row != null)
            {
                ActualQuantitiesCheck.ActualQuantitiesCheckRow newRow = new ActualQuantitiesCheck.ActualQuantitiesCheckRow();
                row.Clone(newRow);
                newRow.RowID = _maxRowID;
                newRow.VarianceState = string.Empty;
                newRow.BaseQuantity = 0;
                newRow.ActualQuantity = 1;                
                newRow.VarianceQuantity = 1;
                newRow.VarianceState = SME.Common.Resources.Surplus;
                newRow.UserAdd = true;
                this._mtList.Add(newRow);
                _maxRowID++;
                e.NewRowNumber = this._mtList.Count - 1;
            }
        }
        /// <summary>
        /// Only rows added in this window may be removed; for rows loaded from the document the
        /// deletion is cancelled and an ASException carrying the reason is thrown.
        /// </summary>
        private void QuantityCheckGrid_DeletingRow(object sender, DocumentGridDeletingRowEventArgs e)
        {
            if (!((ActualQuantitiesCheck.ActualQuantitiesCheckRow)(this._qcGrid.Grid.GetRow(e.RowHandle))).UserAdd)
            {
                e.Cancel = true;
                throw new ASException(Trade.Common.Resources.RowIsInDocument);
            }
        }
        /// <summary>
        /// Refreshes after a deletion so the grid rebuilds its rows from _mtList.
        /// </summary>
        private void MTMove_DeletedRow(object sender, EventArgs e)
        {
            _qcGrid.Grid.RefreshData();
        }
        /// <summary>
        /// Moves the row one place up in _mtList. The guard makes sure the view shows every row,
        /// unsorted and unfiltered, so the row handle equals the list index used by RemoveAt and
        /// Insert.
        /// </summary>
        private void QuantityCheckGrid_MovingRowUp(object sender, DocumentGridMovingRowUpOrDownEventArgs e)
        {
            //Taip pat nėra galimyvbės perkelti eilutės kai grid yra filtruojami/surūšiuoti

            if (_qcGrid.Grid.SortInfo.Count > 0 || _qcTableView.Grid.VisibleRowCount != _mtList.Count)
            {
                throw new ASException(SME.Common.Resources.NotAllowRowMoveInSortedGrid);
            }
            ActualQuantitiesCheck.ActualQuantitiesCheckRow row = (ActualQuantitiesCheck.ActualQuantitiesCheckRow)this._qcGrid.Grid.GetRow(e.RowHandle);
            if (row != null)
            {
                this._mtList.RemoveAt(e.RowHandle);
                this._mtList.Insert(e.RowHandle - 1, row);
            }
            _qcGrid.Grid.RefreshData();
        }

        /// <summary>
        /// Mirror of the upward move: removes the row at the handle and reinserts it one place
        /// later, under the same sort and filter guard.
        /// </summary>
        private void QuantityCheckGrid_MovingRowDown(object sender, DocumentGridMovingRowUpOrDownEventArgs e)
        {
            //Taip pat nėra galimyvbės perkelti eilutės kai grid yra filtruojami/surūšiuoti

            if (_qcGrid.Grid.SortInfo.Count > 0 || _qcTableView.Grid.VisibleRowCount != _mtList.Count)
            {
                throw new ASException(SME.Common.Resources.NotAllowRowMoveInSortedGrid);
            }

            ActualQuantitiesCheck.ActualQuantitiesCheckRow row = (ActualQuantitiesCheck.ActualQuantitiesCheckRow)this._qcGrid.Grid.GetRow(e.RowHandle);
            if (row != null)
            {
                _mtList.RemoveAt(e.RowHandle);
                _mtList.Insert(e.RowHandle + 1, row);
            }
            this._qcGrid.Grid.RefreshData();
        }

        /// <summary>
        /// Reacts to a committed cell edit. Code and unit changes are handled only on user-added
        /// rows, while actual quantity changes on any row recompute the variance. Any exception
        /// resets the row to an empty state.
        /// </summary>
        private void QuantityCheckTableView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            ActualQuantitiesCheck.ActualQuantitiesCheckRow oldRow = (ActualQuantitiesCheck.ActualQuantitiesCheckRow)this._qcGrid.Grid.GetRow(e.RowHandle);
            // The grid has already written the new value into the bound row, so row holds the
            // edited state when this runs.
            ActualQuantitiesCheck.ActualQuantitiesCheckRow row = (ActualQuantitiesCheck.ActualQuantitiesCheckRow)this._qcGrid.Grid.GetRow(e.RowHandle);
            try
            {
                if (row == null) return;
                if (row.UserAdd)
                {
                    string oldCellVal = string.Empty;
                    // OldValue may be null for a fresh cell; an empty string keeps the later
                    // comparisons working.
                    if (e.OldValue != null)
                    {
                        oldCellVal = e.OldValue.ToString();
                    }
                    if (e.Column == _mtCodeCol)
                    {
                        if (e.Value != null)
                        {
                            string newMtCode = e.Value.ToString();

                            // Looks for another row that already holds the new code. The user may
                            // keep the duplicate; answering No clears the code on this row and
                            // stops.
                            foreach (ActualQuantitiesCheck.ActualQuantitiesCheckRow currentRow in this._mtList)
                            {
                                if (row != currentRow && newMtCode == currentRow.MTCode)
                                {
                                    if (MessageBox.Show(string.Format(Trade.Common.Resources.MTExistInMTList, newMtCode), Trade.Common.Resources.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.Yes) == MessageBoxResult.No)
                                    {
                                        row.MTCode = string.Empty;
                                        _qcGrid.Grid.RefreshData();
                                        return;
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            }

                            // Fills the row from the cache only when the code is non-blank and has
                            // actually changed. The row then restarts as a surplus of one (base 0,
                            // actual 1) in the material's default unit.
                            if (!string.IsNullOrWhiteSpace(e.Value.ToString()) && oldCellVal != e.Value.ToString())
                            {
                                MaterialCacheRow cachedMTRow = TradeSettings.TradeCacheService.Material.GetItem(newMtCode);
                                if (cachedMTRow == null)
                                {
                                    // An unknown code throws; the catch below resets the row and
                                    // reports the error because the typed value is non-blank.
                                    throw new ASException(string.Format(Trade.Common.Resources.MaterialNotExist, newMtCode));
                                }
                                row.MTID = cachedMTRow.Id;
                                row.MTName = cachedMTRow.Caption;
                                row.UnitCode = cachedMTRow.Unit;
                                row.UnitBrief = cachedMTRow.UnitRow.Brief;
                                row.BaseQuantity = 0;
                                row.ActualQuantity = 1;
                                row.VarianceQuantity = 1;
                                row.UserAdd = true;
                            }
                            else if (string.IsNullOrWhiteSpace(e.Value.ToString()))
                            {
                                row.MTID = -1;
                                row.MTName = "";
                                row.UnitCode = "";
                                row.UnitBrief = "";
                                row.BaseQuantity = 0;
                                row.ActualQuantity = 0;
                                row.VarianceQuantity = 0;                                
                                row.UserAdd = true;
                            }
                        }
                    }
                    else if (e.Column == _unitBriefCol)
                    {
                        // Compares trimmed text so that differences in padding do not count as a
                        // unit change.
                        string newUnitVal = e.Value == null ? "" : e.Value.ToString().Trim();
                        if (newUnitVal == oldCellVal.Trim()) return;

                        // When the drop-down has already converted the quantities, this branch
                        // skips the conversion and only clears the flag.
                        if (!_isClickedUnitBriefDropDown)
                        {
                            // For a typed unit, searches the material's allowed units for one
                            // whose short name equals the text. If nothing matches, UnitCode stays
                            // as it was and no conversion happens.
                            List<MaterialCacheRow.QntUnitRow> qntUnitRowList = TradeSettings.TradeCacheService.Material.GetItem(row.MTCode).QntUnits;
                            string oldUnitVal = row.UnitCode.Trim();

                            foreach (MaterialCacheRow.QntUnitRow materialQntUnits in qntUnitRowList)
                            {
                                if (TradeSettings.TradeCacheService.QntUnit.GetItem(materialQntUnits.QntUnit).Brief.Trim() == e.Value.ToString().Trim())
                                {
                                    row.UnitCode = materialQntUnits.QntUnit;
                                    break;
                                }
                            }

                            if (oldUnitVal != row.UnitCode)
                            {
                                UnitColValueChange(row, oldUnitVal);
                            }
                        }
                        _isClickedUnitBriefDropDown = false;
                    }

                }
                // Skips recalculation when the value is unchanged or negative. Otherwise variance
                // becomes actual minus base; for example, actual 3 and base 5 give -2.
                if (e.Column == _actualQuantityCol)
                {
                    if (Convert.ToDecimal(e.Value) == Convert.ToDecimal(e.OldValue) || Convert.ToDecimal(e.Value) < 0) return;

                    row.VarianceQuantity = row.ActualQuantity - row.BaseQuantity;                    
                }
                // The state update and row refresh run for every column, including edits on
                // document rows.
                ChangeRowState(row);
                _qcGrid.Grid.RefreshRow(e.RowHandle);
            }
            catch (Exception ex)
            {
                // The reset leaves an empty user-added row. The error is shown only when the new
                // value is non-blank, so clearing a cell never produces a message.
                row.MTID = -1;
                row.MTName = "";
                row.UnitCode = "";
                row.UnitBrief = "";                
                row.BaseQuantity = 0;
                row.ActualQuantity = 0;
                row.VarianceQuantity = 0;
                row.VarianceState = "";                
                row.UserAdd = true;
                if (e.Value != null && !string.IsNullOrWhiteSpace(e.Value.ToString()))
                {
                    Settings.ErrorHandler(ex);
                }
            }
        }
        /// <summary>
        /// Opens lookup browsers for the code and unit drop-downs on user-added rows; the chosen
        /// value is passed back through e.NewValue.
        /// </summary>
        private void QCGrid_ClickDropDown(object sender, DocumentGridClickDropDownEventArgs e)
        {
            try
            {
                ActualQuantitiesCheck.ActualQuantitiesCheckRow oldRow = (ActualQuantitiesCheck.ActualQuantitiesCheckRow)this._qcGrid.Grid.GetRow(e.RowHandle);
                ActualQuantitiesCheck.ActualQuantitiesCheckRow row = (ActualQuantitiesCheck.ActualQuantitiesCheckRow)this._qcGrid.Grid.GetRow(e.RowHandle);

                if (row == null) return;

                if (row.UserAdd)
                {
                    if (e.Column == _mtCodeCol)
                    {
                        // The code browser lists goods only, starts at the current cell value and
                        // opens at the drop-down's position.
                        GoodsFilter filter = new GoodsFilter(itemType: ItemTypesSE.Goods.Value);
                        ModalBrowser browser = new ModalBrowser(filter)
                        {
                            LookUpValue = e.Value,
                            Owner = e.Owner,
                            Left = e.Left,
                            Top = e.Top,
                        };
                        if (browser.Show())
                        {
                            e.NewValue = filter.ValueMember(browser.SelectedRowIndex);
                        }
                    }
                    else if (e.Column == _unitBriefCol)
                    {
                        // The unit browser lists the units of this row's material and starts at
                        // the row's current unit code.
                        MTQntUnits form = new MTQntUnits(row.MTCode);
                        ModalBrowser browserQntUnit = new ModalBrowser(form)
                        {
                            LookUpValue = row.UnitCode,
                            Owner = e.Owner,
                            Left = e.Left,
                            Top = e.Top,
                        };
                        if (browserQntUnit.Show())
                        {
                            // The flag is set before converting so that the unit-column branch of
                            // the cell-change handler does not convert a second time.
                            this._isClickedUnitBriefDropDown = true;
                            string selectedId = form.ValueMember(browserQntUnit.SelectedRowIndex).Trim();
                            string oldUnit = row.UnitCode.Trim();
                            QntUnitCacheRow cachedQntUnit = TradeSettings.TradeCacheService.QntUnit.GetItem(selectedId);
                            // Converts only when the picked unit code differs; otherwise the cell
                            // just receives the unit's short name.
                            if (row.UnitCode.Trim() != selectedId)
                            {
                                if (cachedQntUnit != null)
                                {
                                    row.UnitCode = cachedQntUnit.Code;
                                    e.NewValue = cachedQntUnit.Brief;
                                }
                                UnitColValueChange(row, oldUnit);
                            }
                            else if (cachedQntUnit != null)
                            {
                                e.NewValue = cachedQntUnit.Brief;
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
        // Pasikeitus UnitBrief, reikia atnaujinti ActualQuantity ir BaseQuantity atitinkamams vienetams. 
        private void UnitColValueChange(ActualQuantitiesCheck.ActualQuantitiesCheckRow row, string oldUnit)
        {
            // Rescales both quantities by the old coefficient divided by the new one, rounded to
            // three places; for example, actual 24 with old coefficient 1 and new coefficient 12
            // becomes 2. If either unit is missing for the material, the quantities stay as they
            // are, but variance and state are still recomputed.
            MaterialCacheRow.QntUnitRow newQntCoeff = TradeSettings.TradeCacheService.Material.GetQntUnit(row.MTCode, row.UnitCode);
            MaterialCacheRow.QntUnitRow oldQntCoeff = TradeSettings.TradeCacheService.Material.GetQntUnit(row.MTCode, oldUnit);
            if (newQntCoeff != null && oldQntCoeff != null)
            {
                decimal newCoeff = newQntCoeff.Coef;
                decimal oldCoeff = oldQntCoeff.Coef;

                row.ActualQuantity = (row.ActualQuantity * oldCoeff / newCoeff).RoundAs(3);
                row.BaseQuantity = (row.BaseQuantity * oldCoeff / newCoeff).RoundAs(3);
            }
            row.VarianceQuantity = row.ActualQuantity - row.BaseQuantity;
            ChangeRowState(row);
        }

        /// <summary>
        /// The button and F8 share CodeEnterClick.
        /// </summary>
        private void CodeButton_Click(object sender, RoutedEventArgs e)
        {
            CodeEnterClick();
        }
        /// <summary>
        /// Plain Enter in the barcode box adds the item, unless the box is read-only or empty.
        /// </summary>
        private void BarCodeText_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.Enter && Keyboard.Modifiers == ModifierKeys.None)
                {
                    if (!_barCode.IsReadOnly && !string.IsNullOrWhiteSpace(_barCode.Text))
                    {
                        ScannerAdd();
                    }
                }
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
            }
        }
        /// <summary>
        /// Window-level shortcuts run before the controls see the key: F2 focuses the barcode box,
        /// F8 runs code entry, and Ctrl+Enter is swallowed without any action.
        /// </summary>
        private void ActualQuantitiesCheckWindow_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.F2 && Keyboard.Modifiers == ModifierKeys.None)
                {
                    OnF2();
                    e.Handled = true;
                }
                else if (e.Key == Key.F8 && Keyboard.Modifiers == ModifierKeys.None)
                {
                    OnF8();
                    e.Handled = true;
                }
                else if (e.Key == Key.Enter && Keyboard.Modifiers == ModifierKeys.Control)
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
            }
        }
        protected void OnF2()
        {
            if (!_barCode.IsReadOnly)
            {
                _barCode.Focus();
            }
        }
        protected void OnF8()
        {
            CodeEnterClick();
        }
        /// <summary>
        /// Resolves the barcode text to a material, quantity and unit through DocumentHelpers and
        /// adds that quantity as actual. Unknown barcodes and service items are rejected, and the
        /// text stays in the focused box for correction; it is cleared only after a successful add.
        /// </summary>
        private void ScannerAdd()
        {
            _barCode.DoValidate();
            try
            {
                // These starting values are replaced, because the lookup must assign its out
                // parameters.
                decimal quantity = 1;
                string unitBrief = string.Empty;
                string unitCode = string.Empty;
                string colorCode = _barCode.Text.Trim();
                // The trimmed text is passed by reference, so the lookup may change it.
                MaterialCacheRow materialRow = DocumentHelpers.TryGetItemByBarCode(ref colorCode, out quantity, out unitBrief, out unitCode);
                if (materialRow == null || materialRow.Type == ItemTypesSE.Services.Value)
                {
                    _barCode.Focus();
                    throw new ASException(string.Format(SME.Common.Resources.ErrBarCodeNotExist, _barCode.Text.Trim()));
                }
                AddNewRowOrMergeInner(materialRow, unitBrief, unitCode, quantity);
                _barCode.Text = string.Empty;
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
            }
        }
        /// <summary>
        /// Scanner input is placed in the barcode box and follows the same path as a typed barcode;
        /// it is ignored while the box is read-only.
        /// </summary>
        public override void OnScanner(string ScannerData)
        {
            if (!_barCode.IsReadOnly)
            {
                _barCode.Text = ScannerData; // Panaudoja BarCode logika, kad ieitu i eilute su sutampancia barkodu
                ScannerAdd();
            }
        }
        /// <summary>
        /// Adds one unit by material code. A missing or disabled button makes this do nothing; an
        /// empty box opens the goods browser, and cancelling that browser clears and refocuses the
        /// box.
        /// </summary>
        private void CodeEnterClick()
        {
            if (_codeEnter == null || !_codeEnter.IsEnabled)
            {
                return;
            }
            _barCode.DoValidate();
            try
            {
                string code = _barCode.Text.Trim();
                if (string.IsNullOrWhiteSpace(code))
                {
                    GoodsFilter filter = new GoodsFilter(itemType: ItemTypesSE.Goods.Value);
                    ModalBrowser browser = new ModalBrowser(filter);
                    browser.Owner = this;
                    browser.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
                    if (browser.Show())
                    {
                        code = filter.ValueMember(browser.SelectedRowIndex);
                    }
                    else
                    {
                        _barCode.Text = string.Empty;
                        _barCode.Focus();
                        return;
                    }
                }
                // Codes longer than 20 characters are rejected before any cache lookup.
                if (code.Length > 20)
                {
                    throw new ASException(string.Format(Trade.Common.Resources.ErrMTCodeLen, 20, code));
                }
                MaterialCacheRow materialRow = TradeSettings.TradeCacheService.Material.GetItem(code);
                if (materialRow == null)
                {
                    _barCode.Focus();
                    throw new ASException(string.Format(Trade.Common.Resources.MTEgineInavidMaterial, code));
                }
                // Empty unit strings select the material's default unit, and actual 1 with base 0
                // means that entering a code already in the list adds one to that row.
                AddNewRowOrMergeInner(materialRow, "", "", 1, 0);
                _barCode.Text = string.Empty;
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
            }
        }
        /// <summary>
        /// Merges into the first row with the same material ID and unit code, otherwise appends a
        /// new row, then focuses the actual quantity cell. Empty unit arguments fall back to the
        /// material's default unit and its short name, so the same material in another unit becomes
        /// a separate row.
        /// </summary>
        private void AddNewRowOrMergeInner(MaterialCacheRow goodRow,
            string unitCode = "",
            string unitBrief = "",
            decimal actualQuantity = 1m,
            decimal baseQuantity = 0m,
            bool userAdd = true)
        {
            unitCode = (string.IsNullOrWhiteSpace(unitCode) ? goodRow.Unit : unitCode).ToString();
            unitBrief = (string.IsNullOrWhiteSpace(unitBrief) ? goodRow.UnitRow.Brief : unitBrief).ToString();

            ActualQuantitiesCheck.ActualQuantitiesCheckRow row = null;

            for (int i = 0; i <= _mtList.Count - 1; i++)
            {
                // The match is found by list index, and GetRowHandleByListIndex maps that index to
                // the grid handle, so the right row is refreshed and selected even in a sorted
                // view.
                if (goodRow.Id == _mtList[i].MTID && unitCode == _mtList[i].UnitCode)
                {
                    row = _mtList[i];
                    FillMTInvGridRow(row, goodRow, unitCode, unitBrief, actualQuantity, baseQuantity, userAdd);
                    int pRowHandle = _qcGrid.Grid.GetRowHandleByListIndex(i);
                    _qcGrid.Grid.RefreshRow(pRowHandle);
                    SelectCellInGrid(_qcTableView, _qcGrid, pRowHandle, _actualQuantityCol.Name);
                    return;
                }
            }
            AddMTToListNewRow(goodRow, ref row, unitCode, unitBrief, actualQuantity, baseQuantity, userAdd);
        }
        /// <summary>
        /// Creates and fills a new row, gives it the next RowID, appends it to _mtList, refreshes
        /// and selects its actual quantity cell, then calls ConfigureButtons on the grid.
        /// </summary>
        private void AddMTToListNewRow(MaterialCacheRow goodRow,
            ref ActualQuantitiesCheck.ActualQuantitiesCheckRow row,
            string unitCode,
            string unitBrief,
            decimal actualQuantity = 1m,
            decimal baseQuantity = 0m,
            bool userAdd = true)
        {
            row = new ActualQuantitiesCheck.ActualQuantitiesCheckRow();
            FillMTInvGridRow(row, goodRow, unitCode, unitBrief, actualQuantity, baseQuantity, userAdd);
            row.RowID = _maxRowID;
            _mtList.Add(row);
            _maxRowID++;
            int rowHandle = _qcGrid.Grid.GetRowHandleByListIndex(_mtList.Count - 1);
            _qcGrid.Grid.RefreshRow(rowHandle);
            SelectCellInGrid(_qcTableView, _qcGrid, rowHandle, _actualQuantityCol.Name);
            _qcGrid.ConfigureButtons();
        }
        /// <summary>
        /// Quantities are added, not assigned, so merging accumulates: base 5 plus three scans of 1
        /// gives actual 3, variance -2 and a deficit. A null material leaves the row untouched.
        /// userAdd false marks the row as a document row, while true leaves the existing flag, so a
        /// document row stays protected after it is scanned.
        /// </summary>
        private void FillMTInvGridRow(ActualQuantitiesCheck.ActualQuantitiesCheckRow row,
            MaterialCacheRow goodsRow,
            string unitCode,
            string unitBrief,
            decimal actualQuantity,
            decimal baseQuantity,
            bool userAdd)
        {
            if (goodsRow != null)
            {
                row.MTID = goodsRow.Id;
                row.MTCode = goodsRow.MTCode;
                row.MTName = goodsRow.Caption;
                row.UnitCode = unitCode;
                row.UnitBrief = unitBrief;                
                row.ActualQuantity += actualQuantity;
                row.BaseQuantity += baseQuantity;
                row.VarianceQuantity = row.ActualQuantity - row.BaseQuantity;                

                if (!userAdd) { row.UserAdd = false; }
                ChangeRowState(row);
            }
        }

        /// <summary>
        /// Labels the row by the sign of its variance: zero is a match, positive a surplus,
        /// negative a deficit.
        /// </summary>
        private void ChangeRowState(ActualQuantitiesCheck.ActualQuantitiesCheckRow row)
        {
            if (row.VarianceQuantity == 0)
            {
                row.VarianceState = SME.Common.Resources.Match;
            }
            else if (row.VarianceQuantity > 0)
            {
                row.VarianceState = SME.Common.Resources.Surplus;
            }
            else
            {
                row.VarianceState = SME.Common.Resources.Deficit;
            }
        }

        /// <summary>
        /// Escape in the grid sets the result to false, which closes the modal dialog and leads to
        /// the close confirmation in the Closing handler.
        /// </summary>
        private void QCGrid_EscapePressed(object sender, EventArgs e)
        {
            DialogResult = false;
        }
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
        }
        /// <summary>
        /// Validation hook: base checks run first, the variation flag is recomputed for the Closing
        /// handler, any row with a validation error rejects the dialog, and only then is QCResult
        /// set. Any exception marks the arguments invalid and is reported.
        /// </summary>
        protected override void DialogValidation(DialogWindowValidationArgs args)
        {
            try
            {
                base.DialogValidation(args);
                HasVariations();
                foreach (ActualQuantitiesCheck.ActualQuantitiesCheckRow row in this._mtList)
                {
                    if (Convert.ToBoolean(row.HasValidationError))
                    {
                        throw new ASException(SME.Common.Resources.ErrorInSave);
                    }
                }
                QCResult = _mtList.ToList();
            }
            catch (Exception ex)
            {
                args.isValid = false;
                Settings.ErrorHandler(ex);
            }
        }
        /// <summary>
        /// Variations exist when any row was added by the user or any row has a nonzero variance;
        /// the scan stops at the first such row.
        /// </summary>
        private void HasVariations()
        {
            try
            {
                _hasVariations = false;
                foreach (ActualQuantitiesCheck.ActualQuantitiesCheckRow row in _mtList)
                {
                    if (row.UserAdd)
                    {
                        _hasVariations = true;
                        break;
                    }
                    if (row.VarianceQuantity != 0)
                    {
                        _hasVariations = true;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
            }
        }
        /// <summary>
        /// Commits the pending editor value so that it reaches the bound row.
        /// </summary>
        private void OnGridControlEnterPressed(object sender, EventArgs e)
        {
            _qcTableView.CommitEditing();
        }

        /// <summary>
        /// Adds a nonzero-variance criterion on the variance column, joined with AND to any
        /// existing filter, so it narrows the current view. Pressing again repeats the criterion
        /// without changing which rows are shown.
        /// </summary>
        private void OnShowOnlyVariations(object sender, RoutedEventArgs e)
        {
            string filterValue = _varianceQuantityCol.Name + " <> 0";
            if (!string.IsNullOrEmpty(_qcGrid.Grid.FilterString))
            {
                _qcGrid.Grid.FilterString += " AND " + filterValue;
            }
            else
            {
                _qcGrid.Grid.FilterString = filterValue;
            }
            _qcGrid.Grid.RefreshData();
        }

        /// <summary>
        /// Exports every row to an xlsx file chosen by the user and then opens that file through
        /// the shell.
        /// </summary>
        private void OnExportToExcelButton_click(object sender, RoutedEventArgs e)
        {
            // The default name joins the document kind, the number and the date as day.month.year
            // without zero padding.
            string sFilename = "Quantities Check For " + _docType.ToString() + " "
                + _docNum.ToString() + " " + _docDate.Day.ToString() + "."
                + _docDate.Month.ToString() + "." + _docDate.Year.ToString();
            if (!ShowSaveDialog(ref sFilename)) { return; }

            // The current filter is saved and cleared so that the export includes every row. It is
            // restored after the catch blocks, so it comes back whether the export succeeded or
            // failed.
            var overrideValue = _qcTableView.Grid.FilterString;

            var XlSXExportOptions = new DevExpress.XtraPrinting.XlsxExportOptions()
            {
                ShowGridLines = false,
                ExportMode = DevExpress.XtraPrinting.XlsxExportMode.SingleFile,
                SheetName = Trade.Common.Resources.ActualQuantitiesCheck,
                TextExportMode = DevExpress.XtraPrinting.TextExportMode.Value,
            };
            XlSXExportOptions.RawDataMode = true;

            try
            {
                _qcTableView.Grid.FilterString = null;
                _qcTableView.ExportToXlsx(sFilename, XlSXExportOptions);

                // If no program can open the file, a message showing the saved path appears
                // instead.
                System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo(sFilename);
                startInfo.UseShellExecute = true;

                try
                {
                    System.Diagnostics.Process.Start(startInfo);
                }
                catch
                {
                    MessageBox.Show(SME.Common.Resources.ExportOk + " " + sFilename, SME.Common.Resources.FileExport);
                }
            }
            catch (IOException ex)
            {
                // A locked target file is recognised by the English text of the IOException
                // message and reported with its own message; other IO errors are reported as they
                // are.
                if (ex.Message.Contains("The process cannot access the file") && ex.Message.Contains("because it is being used by another process."))
                {
                    Settings.ErrorHandler(new ASException(string.Format(SME.Common.Resources.ApplicationCannotAccessTheFile, sFilename)));
                }
                else { Settings.ErrorHandler(ex); }
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
            }

            _qcTableView.Grid.FilterString = overrideValue;
        }

        /// <summary>
        /// Prompts for the target path, starting from the suggested name; returns true and replaces
        /// sFilename only when the user confirms.
        /// </summary>
        private bool ShowSaveDialog(ref string sFilename)
        {
            SaveFileDialog objSave = new SaveFileDialog();
            objSave.DefaultExt = "xlsx";
            objSave.Filter = "Excel Workbooks|*.xls;*.xlsx";
            objSave.AddExtension = true;
            objSave.FileName = sFilename;
            objSave.OverwritePrompt = true;
            objSave.Title = "Save file";
            objSave.ValidateNames = true;

            if (objSave.ShowDialog().Value)
            {
                sFilename = objSave.FileName;
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// On a confirmed close for the kinds that check variations, variations require the user to
        /// confirm keeping them, or the close is cancelled; with no variations the result is
        /// switched to false. The move-with-confirmation kind closes without a prompt. Any other
        /// close asks for confirmation with No as the default, and No keeps the window open.
        /// </summary>
        private void ActualQuantitiesCheckWindow_Closing(object sender, CancelEventArgs e)
        {
            if (this.DialogResult.HasValue && DialogResult.Value)
            {
                if (this._ignoreVariationsOnClose)
                {
                    if (this._hasVariations)
                    {
                        if (MessageBox.Show(Trade.Common.Resources.CorrectVariations, Trade.Common.Resources.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.Yes) == MessageBoxResult.No)
                        {
                            e.Cancel = true;
                            return;
                        }
                    }
                    else
                    {
                        this.DialogResult = false;
                    }
                }
            }
            else if (MessageBox.Show(Trade.Common.Resources.QuantitiesCheckCloseConfirmation, Trade.Common.Resources.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.No)
            {
                e.Cancel = true;
            }
        }
    }
}
