/*
 * Edits a move of goods between an expense storage and an income storage, using header editors, a
 * barcode entry bar and a grid of material rows. Grid rows live in a private ObservableCollection
 * of nested row objects. LoadDataToControls copies them in from the document's MTList, and
 * FillDocument copies them back. Each path that appends a new row takes its RowID from the shared
 * _maxRowID counter and then increments it; the counter is loaded from and saved to the document.
 * The storage handlers cache each storage's retail flag and refuse the same storage on both sides.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.Extensions;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Documents.Definition;
using QuataVik.SME.Trade.Common.Models;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Helpers;
using static QuataVik.SME.Trade.UI.Helpers.TerminalHelper;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using CommunityToolkit.Mvvm.ComponentModel;
using System.Collections.ObjectModel;
using DevExpress.Xpf.LayoutControl;
using DevExpress.XtraEditors.DXErrorProvider;
using QuataVik.SME.Core.UI.SmartEnums;
using QuataVik.SME.Core.UI.Enums;
using DevExpress.Xpf.Editors;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using QuataVik.SME.Common.Models.Documents;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.Documents
{
    /// <summary>
    /// Перемещение
    /// </summary>
    [DocumentWindow(36)]
    public partial class MTMoveOrderWindow : TradeDocumentWindow<MTMoveOrder>
    {
        /// <summary>
        /// Header editors created in ConstructUI. The two storage drop-downs are built over one
        /// shared Storages data view instance, and both are checked before most row-adding actions.
        /// </summary>
        private DateEditControl _supplyDate;
        private DropDownControl _storageExpense;
        private DropDownControl _storageIncome;

        /// <summary>
        /// Barcode entry bar. Text typed or scanned here is resolved by ScannerAdd or
        /// OnCodeEnterClick and then cleared after a successful add; _codeEnter's enabled state is
        /// what gates the F8 path.
        /// </summary>
        private TextEditExt _barCode;
        private Button _codeEnter;

        /// <summary>
        /// Owner drop-down is hidden for non-admin users when the parameters service denies access
        /// to other owners' documents; it is set to the current user on new documents.
        /// </summary>
        private DropDownControl _owner;
        private CheckEditExt _isMade;

        /// <summary>
        /// ТЧ-таблица с товарами и услугами
        /// </summary>
        private DocumentGridControl _mtMoveOrderGrid;

        /// <summary>
        /// View of the material grid, used for focus tracking, cell-change events, the current item
        /// in merge mode and cell selection after adds.
        /// </summary>
        private TableView _mtMoveOrderTableView;
        /// <summary>
        /// Поиск с фильтром
        /// </summary>
        private BarEditItemExt _filteredSearch;

        /// <summary>
        /// Backing list bound as the grid's ItemsSource; its order is the saved row order. Add
        /// paths convert list indexes to grid handles with GetRowHandleByListIndex, while the move
        /// handlers use the grid handle directly as a list index, which is why they refuse to run
        /// on a sorted or filtered grid.
        /// </summary>
        private ObservableCollection<MTMoveSpecificationRow> _mtMoveOrderList;
        /// <summary>
        /// Identity of this column is compared in MTMoveOrderGrid_ClickDropDown and
        /// MTMoveOrderTableView_CellValueChanged to pick the code-specific handling.
        /// </summary>
        private DocumentGridColumn _mtCodeCol;

        /// <summary>
        /// The unit column's DataView is replaced with an MTQntUnits view for the focused or edited
        /// row's material, so its drop-down lists that material's units.
        /// </summary>
        private DocumentGridColumn _unitCodeCol;

        /// <summary>
        /// Retail flags of the selected storages, looked up in the storage cache in OnNew, OnEdit
        /// and the storage change handlers; the expense flag is passed to GoodsAvailabilityFilter
        /// when browsing materials.
        /// </summary>
        private bool _storageExpenseIsRetail = false;
        private bool _storageIncomeIsRetail = false;
        /// <summary>
        /// Window size: default 890 by 480, minimum 890 by 250.
        /// </summary>
        protected override double WidthValue => 890;

        protected override double HeightValue => 480;

        protected override double MinWidthValue => 890;

        protected override double MinHeightValue => 250;

        /// <summary>
        /// Ribbon sub-items; _barSubItemActions is passed by ref when the jump-to button is placed
        /// into the actions group.
        /// </summary>
        private BarSubItem _barSubItemJournals = new BarSubItem();
        private BarSubItem _barSubItemActions = new BarSubItem();
        /// <summary>
        /// These buttons are null until AddItemsToRibbon creates them, so AddToolbarItems,
        /// LoadDataToControls and the SetReportBarButtons overrides assume it has already run.
        /// </summary>
        private BarButtonItem _barButtonImportFromFile;
        private BarButtonItem _barButtonPrintLabel;
        private ReportBarButtonItem _barButtonJumpTo;

        /// <summary>
        /// Next RowID to hand out. For example, after loading a document whose MaxRowID is 5, the
        /// next added row gets RowID 5 and the counter becomes 6. It is reset to 0 in
        /// OnNewAfterSave and when an import replaces existing rows.
        /// </summary>
        private int _maxRowID;
        /// <summary>
        /// Конструктор
        /// </summary>

        public MTMoveOrderWindow()
        {
        }

        /// <summary>
        /// Opens the window for an existing MTMoveOrder passed to the base document window.
        /// </summary>
        public MTMoveOrderWindow(MTMoveOrder doc) : base(doc)
        {
        }

        /// <summary>
        /// Спрятать контролы, сформировать поля и колонки
        /// </summary>

        protected override void ConstructUI()
        {
            base.ConstructUI();
            // A single Storages data view instance is given to both the expense and the income
            // drop-downs.
            DropDown.Storages storageExpenseDataView = new DropDown.Storages();
            LayoutGroupExt headGroup = AddLayoutGroup(null, LayoutGroupView.Group);
            // The header group holds the document date and number; the number editor's magic
            // button and value-change handlers are attached next.
            _date = AddDateControl(headGroup, Definition.Fields["DocDate"]);
            _docNum = AddButtonEditControl(headGroup, Definition.Fields["DocNum"]);
            _docNum.AllowMagicButton = true;
            _docNum.MagicToolTip = CommonResources.DocNextNumbers;
            // Every handler in this window is attached through SafeDocumentEventHandler bound to
            // this window; the handlers report validation failures by throwing ASException after
            // focusing the offending control.
            _docNum.MagicClick += new ButtonEditExt.MagicClickEventHandler(new SafeDocumentEventHandler<MagicClickEventArgs>(DocNum_MagicClick, this).Handler);
            _docNum.EditValueChanged += new EditValueChangedEventHandler(new SafeDocumentEventHandler<EditValueChangedEventArgs>(DocNum_EditValueChanged, this).Handler);
            // Supply date and both storage drop-downs are added without an explicit group.
            _supplyDate = AddDateControl(null, Definition.Fields["SupplyDate"]);
            _storageExpense = AddDropDownControl(null, Definition.Fields["StorageExpense"], storageExpenseDataView, false, true, HorizontalAlignment.Stretch);
            // The expense storage handler reverts a storage the user may not use and rejects a
            // choice equal to the income storage.
            _storageExpense.EditValueChanged += new DropDownControl.EditValueChangedEventHandler(new SafeDocumentEventHandler<EditValueChangedEventArgs>(StorageExpense_EditValueChanged, this).Handler);
            _storageIncome = AddDropDownControl(null, Definition.Fields["StorageIncome"], storageExpenseDataView, false, true, HorizontalAlignment.Stretch);
            _storageIncome.EditValueChanged += new DropDownControl.EditValueChangedEventHandler(new SafeDocumentEventHandler<EditValueChangedEventArgs>(StorageIncome_EditValueChanged, this).Handler);
            LayoutGroupExt barCodeGroup = AddLayoutGroup(null, LayoutGroupView.Group);
            // The "(F2)" in the caption matches OnF2, which focuses this field.
            _barCode = AddStringControl(barCodeGroup, CommonResources.BarCode + " (F2)", false, 20);
            _barCode.NullText = Trade.Common.Resources.BarCodeAndCodeInputNullText;
            _barCode.KeyDown += new KeyEventHandler(new SafeDocumentEventHandler<KeyEventArgs>(BarCode_KeyDown, this).Handler);
            // The "(F8)" caption matches OnF8, which runs the same OnCodeEnterClick as this
            // button.
            string codeEnterText = Trade.Common.Resources.cmdCodeEnter + " (F8)";
            _codeEnter = AddButton(barCodeGroup, null, codeEnterText, null, codeEnterText, true, HorizontalAlignment.Left);
            _codeEnter.Margin = new Thickness(0, 0, 18, 0);
            _codeEnter.Click += new RoutedEventHandler(new SafeDocumentEventHandler<RoutedEventArgs>(CodeEnter_Click, this).Handler);
            DXTabControl tabControl = AddTabControl(null);
            LayoutGroup generalTab = AddTabbedGroup(tabControl, CommonResources.General, "General");
            // The comment field offers the names from the standard comments cache as combo-box
            // choices.
            AddComboBoxControl(generalTab, Definition.Fields["Comment"], TradeSettings.TradeCacheService.StandardComments.GetList().Select(p => p.Name));
            LayoutGroupExt padGroup = AddLayoutGroup(generalTab, LayoutGroupView.Group);
            _owner = AddDropDownControl(padGroup, Definition.Fields["Owner"], new UsersFilter(), false, true);
            _owner.CodeWidth = 12;
            _owner.ShowComment = false;
            _owner.InnerCodeEdit.Width = _owner.InnerCodeEdit.MinWidth;

            // The cast assumes the owner control's parent is a LayoutItemWithRequired; hiding that
            // parent removes the whole labelled owner item from the layout.
            if (!Settings.LoginService.IsAdmin && Settings.ParametersService.DenyAccessToOtherOwnerDocs())
            {
                (_owner.Parent as LayoutItemWithRequired).Visibility = Visibility.Collapsed;
            }

            // IsMade check box sits in the same padded group as the owner, aligned right with a
            // 20-unit right margin.
            _isMade = AddBooleanControl(padGroup, Definition.Fields["IsMade"], HorizontalAlignment.Right, false, false);
            _isMade.Margin = new Thickness(0, 0, 20, 0);
            // The material grid is bound to the "MTList" grid definition and fills the general
            // tab; a row indicator column is added.
            _mtMoveOrderGrid = AddGrid(generalTab, Definition.Grids["MTList"], HorizontalAlignment.Stretch, VerticalAlignment.Stretch);
            _mtMoveOrderGrid.AddRowIndicator();

            // Поиск с фильтром по группам материала
            _filteredSearch = _mtMoveOrderGrid.AddButton(null, Trade.Common.Resources.GroupAddition, Trade.Common.Resources.GroupAddition, 130);
            // Click opens the group-filtered search window; MTMoveOrderGrid_RefreshButtons keeps
            // this button's enabled state in step with the grid.
            _filteredSearch.Click += new BarEditItemExt.RoutedEventHandler(new SafeDocumentEventHandler<RoutedEventArgs>(FilteredSearch_Click, this).Handler);

            _mtMoveOrderTableView = _mtMoveOrderGrid.View;

            // The grid is marked required, and moving rows is enabled here, but
            // SetControlsReadonly later overrides the move permissions for read-only views.
            _mtMoveOrderGrid.IsRequired = true;
            _mtMoveOrderGrid.ToolTip = Trade.Common.Resources.MTLIST;
            _mtMoveOrderGrid.AllowMoveUp = true;
            _mtMoveOrderGrid.AllowMoveDown = true;

            // The code column's drop-down is built over a goods-type GoodsFilter, but clicking it
            // is handled in MTMoveOrderGrid_ClickDropDown, which opens an availability browser for
            // the expense storage instead.
            _mtCodeCol = _mtMoveOrderGrid.AddDropDownColumn(Definition.Grids["MTList"].Columns["MTCode"],
                new GoodsFilter(true, (string)GoodsTypesSE.Good), true, true);
            _mtCodeCol.Width = 125;
            // Name is not editable because it is filled from the material cache by
            // CellValueChanged and by the row's OnMTCodeChanged.
            DocumentGridColumn mtNameCol = _mtMoveOrderGrid.AddStringColumn(Definition.Grids["MTList"].Columns["MTName"]);
            mtNameCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
            mtNameCol.Width = 225;
            // The unit column starts with units for an empty material code; its view is replaced
            // per row on focus change and code change.
            _unitCodeCol = _mtMoveOrderGrid.AddDropDownColumn(Definition.Grids["MTList"].Columns["UnitCode"],
                new MTQntUnits(""));
            // UnitBrief is read-only because the row's OnUnitCodeChanged derives it from the unit
            // cache.
            DocumentGridColumn mtUnitCol = _mtMoveOrderGrid.AddStringColumn(Definition.Grids["MTList"].Columns["UnitBrief"]);
            mtUnitCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
            _mtMoveOrderGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["Quantity"], true, true);
            _mtMoveOrderGrid.AddStringColumn(Definition.Grids["MTList"].Columns["RowDescription"]);

            // Created here, then bound to the grid in LoadDataToControls; the row-editing grid
            // events that mutate it are wired next.
            _mtMoveOrderList = new ObservableCollection<MTMoveSpecificationRow>();
            _mtMoveOrderGrid.AddingRow += new DocumentGridControl.AddingRowEventHandler(new SafeDocumentEventHandler<DocumentGridAddingRowEventArgs>(
                                                   MTMoveOrderGrid_AddingRow, this).Handler);
            _mtMoveOrderGrid.DuplicatingRow += new DocumentGridControl.DuplicatingRowEventHandler(new SafeDocumentEventHandler<DocumentGridDuplicatingRowEventArgs>(
                                                   MTMoveOrderGrid_DuplicatingRow, this).Handler);
            _mtMoveOrderGrid.MovingRowUp += new DocumentGridControl.MovingRowUpEventHandler(new SafeDocumentEventHandler<DocumentGridMovingRowUpOrDownEventArgs>(
                                                   MTMoveOrderGrid_MovingRowUp, this).Handler);
            _mtMoveOrderGrid.MovingRowDown += new DocumentGridControl.MovingRowDownEventHandler(new SafeDocumentEventHandler<DocumentGridMovingRowUpOrDownEventArgs>(
                                                   MTMoveOrderGrid_MovingRowDown, this).Handler);

            _mtMoveOrderGrid.ClickDropDown += new DocumentGridControl.ClickDropDownEventHandler(new SafeDocumentEventHandler<DocumentGridClickDropDownEventArgs>(
                                                   MTMoveOrderGrid_ClickDropDown, this).Handler);

            _mtMoveOrderGrid.RefreshButtons += new DocumentGridControl.RefreshButtonsEventHandler(new SafeDocumentEventHandler<EventArgs>(
                                                 MTMoveOrderGrid_RefreshButtons, this).Handler);

            // Focus changes swap the unit column's data view to the newly focused row's material.
            _mtMoveOrderTableView.FocusedRowHandleChanged += new FocusedRowHandleChangedEventHandler(new SafeDocumentEventHandler<FocusedRowHandleChangedEventArgs>(
                                                   MTMoveOrderTableView_FocusedRowHandleChanged, this).Handler);

            // Only changes in the material code column are acted on by this handler.
            _mtMoveOrderTableView.CellValueChanged += new CellValueChangedEventHandler(new SafeDocumentEventHandler<CellValueChangedEventArgs>(
                                                   MTMoveOrderTableView_CellValueChanged, this).Handler);
            // Every column gets sorting and checked-list filtering, which is why the move-up and
            // move-down handlers refuse to run while a sort or filter is active.
            foreach (GridColumn gridCol in _mtMoveOrderGrid.Grid.Columns)
            {
                gridCol.AllowSorting = DevExpress.Utils.DefaultBoolean.True;
                gridCol.AllowColumnFiltering = DevExpress.Utils.DefaultBoolean.True;
                gridCol.FilterPopupMode = FilterPopupMode.CheckedList;
            }
        }

        /// <summary>
        /// При создании нового документа
        /// </summary>

        protected override void OnNew()
        {
            base.OnNew();

            // A new document gets today's host date for both the document date and the supply
            // date, and the current user as owner.
            _date.EditValue = Settings.HostingEnvironment.CurrentDate;
            _supplyDate.EditValue = Settings.HostingEnvironment.CurrentDate;
            _owner.Code = Settings.LoginService.UserName;
            // Only the income storage's retail flag is taken from the new PO here; an empty income
            // storage leaves the flag unchanged.
            if (!string.IsNullOrWhiteSpace(PO.StorageIncome))
            {
                _storageIncomeIsRetail = TradeSettings.TradeCacheService.Storage.GetItem(PO.StorageIncome, false)?.Retail ?? false;
            }
            // The next move-order number comes from the parameters service.
            _docNum.EditValue = Settings.ParametersService.MTMoveOrderNumber();
        }

        /// <summary>
        /// При создании нового документа после сохранения
        /// </summary>

        protected override void OnNewAfterSave()
        {
            // A fresh MTMoveOrder replaces PO before the base runs. The window-side row list and
            // RowID counter are then cleared, because they are not part of PO.
            PO = new MTMoveOrder();
            base.OnNewAfterSave();
            _docNum.EditValue = Settings.ParametersService.MTMoveOrderNumber();
            _mtMoveOrderList.Clear();
            _maxRowID = 0;
            _owner.Code = Settings.LoginService.UserName;
            // Report buttons, including jump-to, are disabled for the new document.
            SetReportBarButtonsEnable(false);
        }

        /// <summary>
        /// При редактировании документа
        /// </summary>

        protected override void OnEdit()
        {
            base.OnEdit();
            // Retail flags are recomputed from the codes already shown in the storage controls. A
            // blank code leaves the corresponding flag as it was, and a code missing from the
            // cache yields false.
            if (!string.IsNullOrWhiteSpace(_storageExpense.Code))
            {
                _storageExpenseIsRetail = TradeSettings.TradeCacheService.Storage.GetItem(_storageExpense.Code, false)?.Retail ?? false;
            }
            if (!string.IsNullOrWhiteSpace(_storageIncome.Code))
            {
                _storageIncomeIsRetail = TradeSettings.TradeCacheService.Storage.GetItem(_storageIncome.Code, false)?.Retail ?? false;
            }
            // When the window is activated for editing, focus goes to the document number.
            _setFocusOnActivation = _docNum;
        }

        /// <summary>
        /// Загружает данные из документа в контролы
        /// </summary>

        protected override void LoadDataToControls()
        {
            base.LoadDataToControls();

            // The list is cleared and rebound, then each document row is copied field by field
            // into a new window row. Grid edits therefore change only these copies until
            // FillDocument writes them back. IsPartySelected is not copied.
            _mtMoveOrderList.Clear();
            _mtMoveOrderGrid.ItemsSource = _mtMoveOrderList;
            foreach (MTMoveOrder.MTMoveSpecificationRow row in PO.MTList)
            {
                _mtMoveOrderList.Add(new MTMoveSpecificationRow
                {
                    MTID = row.MTID,
                    MTCode = row.MTCode,
                    MTName = row.MTName,
                    UnitCode = row.UnitCode,
                    UnitBrief = row.UnitBrief,
                    Quantity = row.Quantity,
                    RowNum = row.RowNum,
                    RowID = row.RowID,
                    RowDescription = row.RowDescription
                });
            }
            // The counter is restored from the document so that new rows continue numbering after
            // the stored RowIDs.
            _maxRowID = PO.MaxRowID;
            // Jump-to parameters use the document type, the document date as both start and end
            // date, and the document ISN; SetReportBarButtonsProperties sets the same list.
            _barButtonJumpTo.PropertyWithValues = new List<PropertyWithValue>
                    {
                        new PropertyWithValue("DocTypeParam", PO.POType.ToString()),
                        new PropertyWithValue("StartDate", PO.DocDate.ToString()),
                        new PropertyWithValue("EndDate", PO.DocDate.ToString()),
                        new PropertyWithValue("SelectedRowDocISN", PO.ISN.ToString())
                    };
        }

        /// <summary>
        /// Заполняет документ данными из контролов
        /// </summary>
        /// <param name="sr"></param>

        protected override void FillDocument(StoreRequest sr)
        {
            base.FillDocument(sr);

            // MTList is rebuilt from the grid rows in list order; RowNum is copied as it stands
            // and is not renumbered here, and IsPartySelected is not written back.
            PO.MTList.Clear();
            foreach (MTMoveSpecificationRow row in _mtMoveOrderList)
            {
                MTMoveOrder.MTMoveSpecificationRow newRow = new MTMoveOrder.MTMoveSpecificationRow
                {
                    MTID = row.MTID,
                    MTCode = row.MTCode,
                    MTName = row.MTName,
                    UnitCode = row.UnitCode,
                    UnitBrief = row.UnitBrief,
                    Quantity = row.Quantity,
                    RowNum = row.RowNum,
                    RowID = row.RowID,
                    RowDescription = row.RowDescription
                };
                PO.MTList.Add(newRow);
            }
            // The counter is saved with the document so a later load continues from it.
            PO.MaxRowID = _maxRowID;
        }

        /// <summary>
        /// Блокирует/разблокирует контролы для редактирования
        /// </summary>

        protected override void SetControlsReadonly()
        {
            base.SetControlsReadonly();
            // Archive views keep whatever the base set and skip all rules below.
            if (_viewMode == WindowViewMode.FromArchive) return;
            // Example: View mode with a Draft or Deleted document leaves controls editable, View
            // mode with any other state makes them read-only, and any mode other than View or
            // FromArchive leaves them editable.
            bool isDraftOrDeleted = State == DocumentStateSE.Draft.Value || State == DocumentStateSE.Deleted.Value;
            bool isReadonly = _viewMode == WindowViewMode.View && !isDraftOrDeleted;
            _date.IsReadOnly = isReadonly;
            _supplyDate.IsReadOnly = isReadonly;
            _storageIncome.IsReadOnly = isReadonly;
            _storageExpense.IsReadOnly = isReadonly;
            _barCode.IsReadOnly = isReadonly;
            _codeEnter.IsEnabled = !isReadonly;
            // Column-level read-only flags plus the grid's Allow* switches together block in-place
            // edits and the add, duplicate, delete and move commands.
            foreach (GridColumn column in _mtMoveOrderGrid.Grid.Columns)
            {
                column.ReadOnly = isReadonly;
            }
            _mtMoveOrderGrid.AllowAdd = !isReadonly;
            _mtMoveOrderGrid.AllowEdit = !isReadonly;
            _mtMoveOrderGrid.AllowDelete = !isReadonly;
            _mtMoveOrderGrid.AllowDuplicate = !isReadonly;
            _mtMoveOrderGrid.AllowMoveUp = !isReadonly;
            _mtMoveOrderGrid.AllowMoveDown = !isReadonly;
        }

        /// <summary>
        /// События документа при добвлении строки в таблицу с основными данными
        /// </summary>

        private void MTMoveOrderGrid_AddingRow(object sender, DocumentGridAddingRowEventArgs e)
        {
            // ValidateDocFields checks the date, the expense storage and the income storage,
            // stopping at the first failure. The expense-storage check after it repeats one of
            // those checks.
            ValidateDocFields();
            if (string.IsNullOrWhiteSpace(_storageExpense.Code))
            {
                ControlsHelper.SetFocus(_storageExpense, true);
                throw new ASException(CommonResources.ValidEmptyExpenseStorage);
            }
            // The new empty row takes the current counter as RowID. Example: 3 rows with _maxRowID
            // 7 gives a row with RowID 7, sets the counter to 8 and reports RowNumber 3, the new
            // row's list index.
            _mtMoveOrderList.Add(new MTMoveSpecificationRow { RowID = _maxRowID });
            _maxRowID++;
            e.RowNumber = _mtMoveOrderList.Count - 1;
        }

        /// <summary>
        /// Событие документа при добавления строки при помощи дублирования
        /// </summary>

        private void MTMoveOrderGrid_DuplicatingRow(object sender, DocumentGridDuplicatingRowEventArgs e)
        {
            // If the handle does not resolve to a row, nothing is duplicated and no validation
            // runs.
            var selectedRow = _mtMoveOrderGrid.Grid.GetRow(e.RowHandle) as MTMoveSpecificationRow;
            if (selectedRow != null)
            {
                // Duplicating checks only the date and the expense storage, not the income storage
                // that the add path also checks.
                if (!_date.DoValidate())
                {
                    ControlsHelper.SetFocus(_date, true);
                    throw new ASException(CommonResources.ValidateEmptyDate);
                }
                if (string.IsNullOrWhiteSpace(_storageExpense.Code))
                {
                    ControlsHelper.SetFocus(_storageExpense, true);
                    throw new ASException(CommonResources.ValidEmptyExpenseStorage);
                }
                MTMoveSpecificationRow newRow = new MTMoveSpecificationRow();
                // The copy then gets its own RowID, so it does not share one with its source, and
                // it is appended at the end of the list rather than beside the source.
                selectedRow.Clone(newRow);
                newRow.RowID = _maxRowID;
                _mtMoveOrderList.Add(newRow);
                _maxRowID++;
                e.NewRowNumber = _mtMoveOrderList.Count - 1;
            }
        }

        /// <summary>
        /// Событие документа при перемещении строки вверх
        /// </summary>

        private void MTMoveOrderGrid_MovingRowUp(object sender, DocumentGridMovingRowUpOrDownEventArgs e)
        {
            // RowHandle is used as a list index below, which matches only when no sort is applied
            // and every list row is visible. Example: with rows A, B, C, moving B (handle 1) up
            // removes index 1 and inserts at 0, giving B, A, C.
            if (_mtMoveOrderGrid.Grid.SortInfo.Count > 0 || _mtMoveOrderTableView.Grid.VisibleRowCount != _mtMoveOrderList.Count)
            {
                throw new ASException(CommonResources.NotAllowRowMoveInSortedGrid);
            }
            var selectedRow = _mtMoveOrderGrid.Grid.GetRow(e.RowHandle) as MTMoveSpecificationRow;
            if (selectedRow != null)
            {
                _mtMoveOrderList.RemoveAt(e.RowHandle);
                _mtMoveOrderList.Insert(e.RowHandle - 1, selectedRow);
            }
        }

        /// <summary>
        /// Событие документа при перемещении строки вниз
        /// </summary>

        private void MTMoveOrderGrid_MovingRowDown(object sender, DocumentGridMovingRowUpOrDownEventArgs e)
        {
            // Same guard as moving up. Example: with rows A, B, C, moving B (handle 1) down
            // removes index 1, leaving A, C, then inserts at 2, giving A, C, B.
            if (_mtMoveOrderGrid.Grid.SortInfo.Count > 0 || _mtMoveOrderTableView.Grid.VisibleRowCount != _mtMoveOrderList.Count)
            {
                throw new ASException(CommonResources.NotAllowRowMoveInSortedGrid);
            }
            var selectedRow = _mtMoveOrderGrid.Grid.GetRow(e.RowHandle) as MTMoveSpecificationRow;
            if (selectedRow != null)
            {
                _mtMoveOrderList.RemoveAt(e.RowHandle);
                _mtMoveOrderList.Insert(e.RowHandle + 1, selectedRow);
            }
        }

        /// <summary>
        /// Событие таблицы с товарами при смене фокуса
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void MTMoveOrderTableView_FocusedRowHandleChanged(object sender, FocusedRowHandleChangedEventArgs e)
        {
            // Reads the view's focused handle rather than the event arguments; a handle without a
            // data row (such as the new-item row) leaves the unit view unchanged.
            int selectedHandle = _mtMoveOrderTableView.FocusedRowHandle;
            var selectedRow = _mtMoveOrderTableView.Grid.GetRow(selectedHandle) as MTMoveSpecificationRow;
            if (selectedRow != null)
            {
                ChangeColumnAdditonalView(selectedRow.MTCode);
            }
        }

        private void ChangeColumnAdditonalView(string ItemCode)
        {
            // A blank material code gives a unit view for "", the same view the column starts
            // with.
            _unitCodeCol.DataView = new MTQntUnits(string.IsNullOrWhiteSpace(ItemCode) ? "" : ItemCode);
        }

        /// <summary>
        /// Общие проверки
        /// </summary>

        private void ValidateDocFields()
        {
            // Checks run in order: date, expense storage blank, expense storage unknown, income
            // storage blank, income storage unknown. The first failure focuses its control and
            // throws, so later checks do not run.
            ValidateInnerDocFields();
            if (string.IsNullOrWhiteSpace(_storageIncome.Code))
            {
                ControlsHelper.SetFocus(_storageIncome, true);
                throw new ASException(string.Format(CommonResources.FieldIsEmpty, Trade.Common.Resources.StorageIn));
            }
            if (!_storageIncome.DoValidate())
            {
                ControlsHelper.SetFocus(_storageIncome, true);
                throw new ASException(string.Format(Trade.Common.Resources.StorageNotExist, _storageIncome.Code));
            }
        }

        private void ValidateInnerDocFields()
        {
            // Date and expense-storage checks shared by the material browser and
            // ValidateDocFields; they do not look at the income storage.
            if (!_date.DoValidate())
            {
                ControlsHelper.SetFocus(_date, true);
                throw new ASException(CommonResources.ValidateEmptyDate);
            }
            if (string.IsNullOrWhiteSpace(_storageExpense.Code))
            {
                ControlsHelper.SetFocus(_storageExpense, true);
                throw new ASException(CommonResources.ValidEmptyExpenseStorage);
            }
            if (!_storageExpense.DoValidate())
            {
                ControlsHelper.SetFocus(_storageExpense, true);
                throw new ASException(string.Format(Trade.Common.Resources.StorageNotExist, _storageExpense.Code));
            }
        }

        /// <summary>
        /// Открытие справочников в таблице товаров/услуг
        /// </summary>
        private void MTMoveOrderGrid_ClickDropDown(object sender, DocumentGridClickDropDownEventArgs e)
        {
            // selectedRow may be null, for example on a new-item row; only the unit branch
            // requires it.
            var selectedRow = _mtMoveOrderGrid.Grid.GetRow(e.RowHandle) as MTMoveSpecificationRow;

            if (e.Column == _mtCodeCol)
            {
                // Browsing materials needs a valid date and expense storage, because the browser
                // lists goods available on that date in that storage. Whether negative stock is
                // allowed is asked from the trade service for this storage on every click.
                ValidateInnerDocFields();
                bool isNegativeAvailable = TradeSettings.CreateTradeClient().CommonServices.IsNegativExpAllow(_storageExpense.Code);
                GoodsAvailabilityFilter selectingDataView = new GoodsAvailabilityFilter(
                    _date.EditValue.Value, _storageExpense.Code, _storageExpenseIsRetail,
                    false, isNegativeAvailable, "");
                ModalBrowser mb = new ModalBrowser(selectingDataView, false, true)
                {
                    LookUpValue = e.Value,
                    Owner = e.Owner,
                    Left = e.Left,
                    Top = e.Top
                };
                // Show returns true only when a row was chosen; cancelling leaves NewValue unset
                // so the cell keeps its value.
                if (mb.Show())
                {
                    e.NewValue = selectingDataView.ValueMember(mb.SelectedRowIndex);
                }
            }
            else if (e.Column == _unitCodeCol && selectedRow != null)
            {
                // The unit browser is scoped to the row's current material code.
                MTQntUnits selectingDataView = new MTQntUnits(selectedRow.MTCode);
                ModalBrowser mb = new ModalBrowser(selectingDataView, false, true)
                {
                    LookUpValue = e.Value,
                    Owner = e.Owner,
                    Left = e.Left,
                    Top = e.Top
                };
                if (mb.Show())
                {
                    e.NewValue = selectingDataView.ValueMember(mb.SelectedRowIndex);
                }
            }
            // The grid data is refreshed after any drop-down click, whichever column it was.
            _mtMoveOrderGrid.Grid.RefreshData();
        }

        /// <summary>
        /// Активация/деактивация кнопок в гриде
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void MTMoveOrderGrid_RefreshButtons(object sender, EventArgs e)
        {
            // The group-search button follows the grid: enabled only when adding is allowed and
            // the grid is not read-only.
            _filteredSearch.IsEnabled = _mtMoveOrderGrid.AllowAdd && !_mtMoveOrderGrid.IsReadOnly;
        }

        private void MTMoveOrderTableView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // Handles only the material code column. Other columns rely on the row's own change
            // callbacks, such as UnitBrief following UnitCode.
            var row = _mtMoveOrderGrid.Grid.GetRow(e.RowHandle) as MTMoveSpecificationRow;
            if (row == null)
            {
                return;
            }
            if (e.Column == _mtCodeCol)
            {
                try
                {
                    // Clearing the code resets ID, code, name, unit and description but keeps the
                    // quantity; the catch block below also zeroes the quantity.
                    if (e.Value == null || String.IsNullOrWhiteSpace(e.Value.ToString()))
                    {
                        row.MTID = -1;
                        row.MTCode = "";
                        row.MTName = "";
                        row.UnitCode = "";
                        row.RowDescription = "";
                    }
                    else
                    {
                        string mtCode = e.Value.ToString();
                        // Duplicate check against other rows. The question defaults to Yes, and
                        // any answer other than No keeps the duplicate and stops scanning; No
                        // blanks this row's code and leaves the handler.
                        foreach (var eachRow in _mtMoveOrderList)
                        {
                            if (row == eachRow)
                                continue;
                            if (mtCode == eachRow.MTCode)
                            {
                                if (MessageBox.Show(String.Format(Trade.Common.Resources.MTExistInMTList, mtCode),
                                        Settings.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question,
                                        MessageBoxResult.Yes) != MessageBoxResult.No)
                                    break;
                                row.MTCode = "";
                                return;
                            }
                        }
                        if (!string.IsNullOrWhiteSpace(mtCode))
                        {
                            // Name, ID and unit come from the material cache entry; any exception
                            // from the lookup or from using its result lands in the catch block,
                            // which blanks the row.
                            MaterialCacheRow goodRow = TradeSettings.TradeCacheService.Material.GetItem(mtCode, true);
                            row.MTID = (int)goodRow.Id;
                            row.MTName = goodRow.Caption;
                            row.UnitCode = goodRow.Unit;
                            // The unit drop-down switches to the units of the newly chosen
                            // material.
                            _unitCodeCol.DataView = new MTQntUnits(goodRow.MTCode);
                        }
                        else
                        {
                            throw new Exception();
                        }
                    }
                }
                catch (Exception exc)
                {
                    // On failure the whole row is reset, including Quantity, and the error is
                    // reported only when a non-blank code had been entered.
                    row.MTID = -1;
                    row.MTCode = "";
                    row.MTName = "";
                    row.UnitCode = "";
                    row.RowDescription = "";
                    row.Quantity = 0;
                    if (e.Value != null && !string.IsNullOrWhiteSpace(e.Value.ToString()))
                    {
                        Settings.ErrorHandler(exc, true);
                    }
                }
            }
        }

        private void StorageExpense_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            // The availability check runs only when the control is editable, the new code is
            // non-blank and the code exists in the storage cache. If the service then says the
            // user may not use that storage, the old code is restored and a warning names the user
            // and storage.
            if (!_storageExpense.IsReadOnly && !String.IsNullOrWhiteSpace(Convert.ToString(e.NewValue)) && TradeSettings.TradeCacheService.Storage.GetItem(Convert.ToString(e.NewValue)) != null &&
                 !TradeSettings.CreateTradeClient().CommonServices.IsStorageAvailable(Convert.ToString(e.NewValue)))
            {
                e.Handled = true;
                _storageExpense.Code = Convert.ToString(e.OldValue);
                MessageBox.Show(String.Format(Trade.Common.Resources.StorageNotAvailForUser, Settings.LoginService.UserName, Convert.ToString(e.NewValue)),
                    Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            else if (Convert.ToString(e.NewValue).TrimEnd() != Convert.ToString(e.OldValue).TrimEnd() && _storageExpense.DoValidate())
            {
                // Picking the storage already chosen as income clears the expense storage and
                // skips the retail-flag update.
                if (_storageExpense.Code == _storageIncome.Code.TrimEnd())
                {
                    MessageBox.Show(Trade.Common.Resources.MTMoveErrSameStorages, Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Warning);
                    _storageExpense.Code = "";
                    return;
                }
                _storageExpenseIsRetail = TradeSettings.TradeCacheService.Storage.GetItem(_storageExpense.Code, false)?.Retail ?? false;
            }
        }

        private void StorageIncome_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            // Mirror of the expense handler without the availability check: a real change that
            // validates is compared with the expense storage, and an equal code clears the income
            // storage.
            if (Convert.ToString(e.NewValue).TrimEnd() != Convert.ToString(e.OldValue).TrimEnd() && _storageIncome.DoValidate())
            {
                if (_storageIncome.Code == _storageExpense.Code.TrimEnd())
                {
                    MessageBox.Show(Trade.Common.Resources.MTMoveErrSameStorages, Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Warning);
                    _storageIncome.Code = "";
                    return;
                }
                _storageIncomeIsRetail = TradeSettings.TradeCacheService.Storage.GetItem(_storageIncome.Code, false)?.Retail ?? false;
            }
        }

        #region Сканер

        /// <summary>
        /// Событие сканера
        /// </summary>
        /// <param name="scannerData"></param>

        public override void OnScanner(string scannerData)
        {
            // Scanner input is ignored while the barcode field is read-only; otherwise it is
            // written into the field and processed like an Enter press.
            if (!_barCode.IsReadOnly)
            {
                _barCode.Text = scannerData;
                ScannerAdd();
            }
        }

        /// <summary>
        /// Горячие клавиши: F2 - Баркод
        /// </summary>
        protected override void OnF2()
        {
            // F2 focuses the barcode field only when it is editable.
            if (!_barCode.IsReadOnly)
            {
                ControlsHelper.SetFocus(_barCode, true);
            }
        }

        /// <summary>
        /// Горячие клавиши: F8 - Код
        /// </summary>
        protected override void OnF8()
        {
            // F8 shares OnCodeEnterClick with the button, whose enabled check makes F8 a no-op in
            // read-only views.
            OnCodeEnterClick();
        }

        /// <summary>
        /// Событие кнопки -    Выбрать
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CodeEnter_Click(object sender, RoutedEventArgs e)
        {
            OnCodeEnterClick();
        }

        /// <summary>
        /// Событие поля БарКод
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void BarCode_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter adds only without modifier keys, in an editable field, with non-blank text.
            if (e.Key == Key.Enter && Keyboard.Modifiers == ModifierKeys.None && !_barCode.IsReadOnly && !string.IsNullOrWhiteSpace(_barCode.Text))
            {
                ScannerAdd();
            }
        }

        /// <summary>
        /// Код нажатия кнопки -    Выбрать
        /// </summary>
        private void OnCodeEnterClick()
        {
            // The guard covers a call before ConstructUI created the button and a view where
            // SetControlsReadonly disabled it.
            if (_codeEnter == null || !_codeEnter.IsEnabled) return;
            _barCode.DoValidate();

            // A blank field opens a goods browser instead. Cancelling clears the field and returns
            // focus to it without adding anything.
            string barCode = _barCode.Text.Trim();
            if (string.IsNullOrWhiteSpace(barCode))
            {
                // This path checks only the date; the expense storage is not checked here, unlike
                // in ScannerAdd.
                if (!_date.DoValidate() || !_date.EditValue.HasValue)
                {
                    ControlsHelper.SetFocus(_date, true);
                    throw new ASException(CommonResources.ValidateEmptyDate);
                }
                GoodsFilter goodsDataView = new GoodsFilter(true,
                    ItemTypesSE.Goods.Value, "", false);
                ModalBrowser mb = new ModalBrowser(goodsDataView, false, true)
                {
                    Owner = this,
                    WindowStartupLocation = WindowStartupLocation.CenterOwner
                };
                if (mb.Show())
                {
                    barCode = goodsDataView.ValueMember(mb.SelectedRowIndex);
                }
                else
                {
                    _barCode.Text = "";
                    ControlsHelper.SetFocus(_barCode, true);
                    return;
                }
            }
            // Codes longer than 20 characters are rejected before lookup. Example: a 21-character
            // code raises the length error with 20 and the code.
            if (barCode.Length > 20)
            {
                throw new ASException(string.Format(Trade.Common.Resources.ErrMTCodeLen, 20, barCode));
            }
            // The text is looked up as a material code in the material cache, not as a barcode; an
            // unknown code focuses the field and throws.
            MaterialCacheRow mtRow = TradeSettings.TradeCacheService.Material.GetItem(barCode, false);
            if (mtRow == null)
            {
                ControlsHelper.SetFocus(_barCode, true);
                throw new ASException(string.Format(Trade.Common.Resources.MTEgineInavidMaterial, barCode));
            }
            // No unit or quantity is passed, so AddMTToList falls back to the material's own unit
            // and a quantity of 1.
            AddMTToList(mtRow);
            _barCode.Text = "";
        }

        /// <summary>
        /// Добавление материала в список (поле БарКод)
        /// </summary>

        private void ScannerAdd()
        {
            // Scanning requires a non-blank, valid expense storage; the date and income storage
            // are not checked here.
            _barCode.DoValidate();
            if (string.IsNullOrWhiteSpace(_storageExpense.Code))
            {
                ControlsHelper.SetFocus(_storageExpense, true);
                throw new ASException(string.Format(CommonResources.FieldIsEmpty, CommonResources.Storage));
            }
            if (!_storageExpense.DoValidate())
            {
                ControlsHelper.SetFocus(_storageExpense, true);
                throw new ASException(string.Format(Trade.Common.Resources.StorageNotExist, _storageExpense.Code));
            }
            string barCode = _barCode.Text.Trim();
            // barCode is passed by ref and may be changed by the lookup, which also supplies
            // quantity and unit. The error message below therefore re-reads the field's text
            // instead of using the variable.
            var mtRow = DocumentHelpers.TryGetItemByBarCode(ref barCode, out decimal Quantity, out string unitCode, out string unitBrief);

            if (mtRow == null)
            {
                ControlsHelper.SetFocus(_barCode, true);
                throw new ASException(string.Format(CommonResources.ErrBarCodeNotExist, _barCode.Text.Trim()));
            }
            // Unit and quantity found for the barcode are passed on; blank unit values fall back
            // to the material's own unit in AddMTToList.
            AddMTToList(mtRow, unitCode, unitBrief, Quantity);
            _barCode.Text = "";
        }

        /// <summary>
        /// Добавление материалов в список в зависимости от режима сканера
        /// </summary>
        /// <param name="goodsRow"></param>

        private void AddMTToList(MaterialCacheRow goodsRow, string unitCode = "", string unitBrief = "", decimal quantity = 1)
        {
            // In AddNewRow mode every add appends a row. Any other mode merges:
            // MergeWithCurrentRow merges only into the focused row, and other modes merge into the
            // first matching row anywhere. Blank unit code or brief fall back to the material's
            // Unit and UnitRow.Brief.
            if (QuataVik.SME.Trade.Common.Parameters.ParametersExtensions.ScannerMode(Settings.ParametersService) == ScanerModesSE.AddNewRow.Value)
            {
                AddMTToListNewRow(goodsRow, string.IsNullOrWhiteSpace(unitCode) ? goodsRow.Unit : unitCode,
                    string.IsNullOrWhiteSpace(unitBrief) ? goodsRow.UnitRow.Brief : unitBrief, quantity);
            }
            else
            {
                AddNewRowOrMergeInner(goodsRow, QuataVik.SME.Trade.Common.Parameters.ParametersExtensions.ScannerMode(Settings.ParametersService) == ScanerModesSE.MergeWithCurrentRow.Value,
                    string.IsNullOrWhiteSpace(unitCode) ? goodsRow.Unit : unitCode,
                    string.IsNullOrWhiteSpace(unitBrief) ? goodsRow.UnitRow.Brief : unitBrief, quantity);
            }
        }

        /// <summary>
        /// Объединяет или добавляет новую строку в список
        /// </summary>
        /// <param name="goodsRow"></param>
        /// <param name="forFocusedRow">если singleRow, то ищем только в текущей строке</param>
        private void AddNewRowOrMergeInner(MaterialCacheRow goodsRow, bool forFocusedRow, string unitCode, string unitBrief, decimal quantity = 1)
        {
            // In focused-row mode with a non-empty list, a missing current item makes the whole
            // add a no-op. With an empty list, currentRow stays null, the loop below has no
            // iterations to dereference it, and a new row is appended.
            MTMoveSpecificationRow currentRow = null;
            if (forFocusedRow && _mtMoveOrderList.Count != 0)
            {
                currentRow = (MTMoveSpecificationRow)_mtMoveOrderTableView.Grid.CurrentItem;
                if (currentRow == null)
                {
                    return;
                }
            }
            for (int i = 0; i <= _mtMoveOrderList.Count - 1; ++i)
            {
                // A row matches only on the same material ID and the same unit code. Example: a
                // row with MTID 12, unit "pcs" and quantity 2 becomes 3 after scanning one more
                // with unit "pcs"; a different unit appends a new row.
                if (!forFocusedRow || currentRow.RowID == _mtMoveOrderList[i].RowID)
                {
                    if (goodsRow.Id == _mtMoveOrderList[i].MTID && unitCode == _mtMoveOrderList[i].UnitCode)
                    {
                        FillMTInvGridRow(_mtMoveOrderList[i], goodsRow, unitCode, unitBrief, quantity);
                        // The list index is converted to a grid handle before refreshing and
                        // focusing the Quantity cell, since grid order can differ from list order.
                        int realRowHandle = _mtMoveOrderGrid.Grid.GetRowHandleByListIndex(i);
                        _mtMoveOrderGrid.Grid.RefreshRow(realRowHandle);
                        SelectCellInGrid(_mtMoveOrderTableView, _mtMoveOrderGrid, realRowHandle, "Quantity");
                        return;
                    }
                }
            }
            AddMTToListNewRow(goodsRow, unitCode, unitBrief, quantity);
        }

        /// <summary>
        /// Добавляет новую строку в список
        /// </summary>
        /// <param name="goodsRow"></param>
        private void AddMTToListNewRow(MaterialCacheRow goodsRow, string unitCode, string unitBrief, decimal quantity = 1)
        {
            // A fresh row starts at Quantity 0, so the additive fill leaves it equal to the passed
            // quantity; it gets the next RowID and is focused on its Quantity cell.
            var row = new MTMoveSpecificationRow();
            FillMTInvGridRow(row, goodsRow, unitCode, unitBrief, quantity);
            row.RowID = _maxRowID;
            _mtMoveOrderList.Add(row);
            _maxRowID++;
            int realRowHandle = _mtMoveOrderGrid.Grid.GetRowHandleByListIndex(_mtMoveOrderList.Count - 1);
            _mtMoveOrderGrid.Grid.RefreshRow(realRowHandle);
            SelectCellInGrid(_mtMoveOrderTableView, _mtMoveOrderGrid, realRowHandle, "Quantity");
            // Button states are reconfigured after the add so that commands depending on the row
            // count update.
            _mtMoveOrderGrid.ConfigureButtons();
        }

        /// <summary>
        /// Присвоить запись во внутренние переменные на форме
        /// </summary>
        private void FillMTInvGridRow(MTMoveSpecificationRow mtMoveGridRow, MaterialCacheRow goodsRow, string unitCode, string unitBrief, decimal quantity = 1)
        {
            // A null material leaves the row untouched. Otherwise code, name and unit are
            // overwritten while Quantity is added to, which is what merging relies on.
            if (goodsRow != null)
            {
                mtMoveGridRow.MTID = (int)goodsRow.Id;
                mtMoveGridRow.MTCode = goodsRow.MTCode;
                mtMoveGridRow.MTName = goodsRow.Caption;
                mtMoveGridRow.UnitCode = unitCode;
                mtMoveGridRow.UnitBrief = unitBrief;
                mtMoveGridRow.Quantity += quantity;
            }
        }

        #endregion

        /// <summary>
        /// Событие таблицы - группы ТМЦ-услуги (с фильтром)
        /// </summary>

        private void FilteredSearch_Click(object sender, RoutedEventArgs e)
        {
            // Adding from the group search needs the date and both storages to be valid.
            ValidateDocFields();
            if (string.IsNullOrWhiteSpace(_storageExpense.Code))
            {
                ControlsHelper.SetFocus(_storageExpense, true);
                throw new ASException(CommonResources.ValidEmptyExpenseStorage);
            }

            // The search window offers goods groups as filters, a goods list to search, and
            // MTMoveOrderFilteredSearchList to collect the chosen rows and quantities.
            FilteredSearchWindow searchWnd = new FilteredSearchWindow(
                new FilteredSearch
                {
                    FilterDataView = new GoodsGroups(true, true),
                    SearchDataView = new GoodsFilter(true, ItemTypesSE.Goods.Value, "", false),
                    ResultsList = new MTMoveOrderFilteredSearchList()
                }, this, false);
            // On confirmation each basket row is appended as-is with a fresh RowID; it is not
            // merged with existing rows of the same material.
            if (searchWnd.ShowDialog().Value)
            {
                var ids = from item in searchWnd.BasketResult
                          select item as MTMoveSpecificationRow;
                foreach (MTMoveSpecificationRow id in ids)
                {
                    id.RowID = _maxRowID;
                    _mtMoveOrderList.Add(id);
                    _maxRowID++;
                }
            }
        }

        /// <summary>
        /// Создать дочерний документ
        /// </summary>
        /// <param name="childDocType"></param>

        protected override void CreateChildDocument(short childDocType, MTMoveOrder baseDoc)
        {
            base.CreateChildDocument(childDocType, baseDoc);

            // A purchase order child is built from the whole PO by a dedicated helper; any other
            // child type is created by type from this document's ISN and DVPID.
            if (childDocType == DocumentTypeSE.MTPurchaseOrder.Value)
            {
                CreateBasedOnDocHelper.CreateNewMTPODocCommon(PO);
            }
            else
            {
                CreateBasedOnDocHelper.CreateDocument((DocumentTypeSE)childDocType, PO.ISN, DVPID);
            }
        }

        /// <summary>
        ///  Общий метод проверки. Разрешить печать или нет.
        /// </summary>

        protected override bool AllowPrint()
        {
            // Printing is allowed for saved documents here, and also for new ones by the next
            // override.
            return true;
        }

        /// <summary>
        /// Общий метод проверки. Разрешить печать или нет для нового документа.
        /// </summary>

        protected override bool AllowPrintOnNew()
        {
            return true;
        }

        protected override void AddToolbarItems()
        {
            base.AddToolbarItems();
            // Toolbar copies of the jump-to, import and print-label buttons, each with its own
            // 16-pixel icon.
            Ribbon.ToolbarItemLinks.Add(_barButtonJumpTo.ConvertForToolbar("t_doc_JumpTo_16.svg"));
            Ribbon.ToolbarItemLinks.Add(_barButtonImportFromFile.ConvertForToolbar("t_import_16.svg"));
            Ribbon.ToolbarItemLinks.Add(_barButtonPrintLabel.ConvertForToolbar("t_action_16.svg"));
        }

        protected override void AddItemsToRibbon()
        {
            base.AddItemsToRibbon();
            // The action and report groups must exist before the jump-to button is placed into the
            // actions group by ref.
            CreateRibbonPageGroupActions();
            CreateRibbonPageGroupReports();

            _barButtonJumpTo = new ReportBarButtonItem(DataProviderTypeSE.AllDocumentsJournal, false, CommonResources.JumpTo, null, "doc_JumpTo_16.svg", "doc_JumpTo_32.svg");
            _barButtonJumpTo.AddInBarSubItem(ref _ribbonPageGroupActions, ref _barSubItemActions);

            _barButtonImportFromFile = new BarButtonItem()
            {
                Content = Trade.Common.Resources.Import,
                KeyGesture = new KeyGesture(Key.I, ModifierKeys.Control),

                Glyph = ImageService.GetImage("Import_16.svg"),
                LargeGlyph = ImageService.GetImage("Import_32.svg")
            };
            _barManager.Items.Add(_barButtonImportFromFile);
            _barButtonImportFromFile.ItemClick += new ItemClickEventHandler(new SafeDocumentEventHandler<ItemClickEventArgs>(
                                                   BarButtonImportFromFile_ItemClick, this).Handler);
            _ribbonPageGroupActions.ItemLinks.Add(_barButtonImportFromFile.CreateLink());

            _barButtonPrintLabel = new BarButtonItem()
            {
                Content = Trade.Common.Resources.PrintLabel,
                KeyGesture = new KeyGesture(Key.L, ModifierKeys.Control),

                Glyph = ImageService.GetImage("action_16.svg"),
                LargeGlyph = ImageService.GetImage("action_32.svg")
            };
            _barManager.Items.Add(_barButtonPrintLabel);
            _barButtonPrintLabel.ItemClick += new ItemClickEventHandler(new SafeDocumentEventHandler<ItemClickEventArgs>(
                                               BarButtonPrintLabel_ItemClick, this).Handler);
            _ribbonPageGroupActions.ItemLinks.Add(_barButtonPrintLabel.CreateLink());
        }

        protected override void SetReportBarButtonsProperties()
        {
            base.SetReportBarButtonsProperties();
            // Same jump-to parameters as in LoadDataToControls, rebuilt from the current PO.
            _barButtonJumpTo.PropertyWithValues = new List<PropertyWithValue>
                    {
                        new PropertyWithValue("DocTypeParam", PO.POType.ToString()),
                        new PropertyWithValue("StartDate", PO.DocDate.ToString()),
                        new PropertyWithValue("EndDate", PO.DocDate.ToString()),
                        new PropertyWithValue("SelectedRowDocISN", PO.ISN.ToString())
                    };
        }

        protected override void SetReportBarButtonsEnable(bool isEnabled)
        {
            base.SetReportBarButtonsEnable(isEnabled);
            // The jump-to button follows the same enabled state as the other report buttons.
            _barButtonJumpTo.IsEnabled = isEnabled;
        }

        private void BarButtonPrintLabel_ItemClick(object sender, ItemClickEventArgs e)
        {
            PrintLabel();
        }

        private void PrintLabel()
        {
            // With no rows nothing happens. Otherwise FillDocument with a throwaway StoreRequest
            // first copies the grid rows into PO, so the label dialog sees unsaved edits.
            if (_mtMoveOrderList.Count > 0)
            {
                FillDocument(new StoreRequest());
                PrintLabelDialog printLabelDialog = new PrintLabelDialog(this, PO);
                printLabelDialog.Invoke();
            }
        }

        private void BarButtonImportFromFile_ItemClick(object sender, ItemClickEventArgs e)
        {
            ImportFromFile_Click();
        }

        private void ImportFromFile_Click()
        {
            try
            {
                // A read-only or invalid date ends the import silently; all exceptions below,
                // including ASException, go to the error handler.
                if (_date.IsReadOnly || !_date.DoValidate())
                {
                    return;
                }

                if (string.IsNullOrWhiteSpace(_storageExpense.Code))
                {
                    throw new ASException(Trade.Common.Resources.ErrorOutStorageFromFile);
                }
                // Existing rows trigger a question defaulting to No. Yes clears them and resets
                // the counter so imported rows start again at RowID 0.
                if (_mtMoveOrderList.Count > 0)
                {
                    if (MessageBox.Show(Trade.Common.Resources.LoadMaterialsList, Settings.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No)== MessageBoxResult.No)
                    {
                        return;
                    }
                    _mtMoveOrderList.Clear();
                    _maxRowID = 0;
                }

                TerminalImporter terminalImporter = new TerminalImporter(this);
                // The callback appends one new row per imported line, with the unit taken from the
                // barcode entry and its brief from the unit cache; the report is shown only when
                // ImportFromFile returns true.
                if (terminalImporter.ImportFromFile((quantity, goodRow, barcodeRow) =>
                {
                    AddMTToListNewRow(goodRow, barcodeRow.QntUnit, TradeSettings.TradeCacheService.QntUnit.GetItem(barcodeRow.QntUnit, false).Brief, quantity);
                }, false))
                {
                    terminalImporter.ShowReport();
                }
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
        }
        protected override void StoreSettings(RegistryKey rk)
        {
            base.StoreSettings(rk);
            // Grid layout is stored after, and restored with, the window's own settings in the
            // same registry key.
            _mtMoveOrderGrid.StoreSettings(rk);
        }
        protected override void RestoreSettings(double defaultWidth, double defaultHeight, RegistryKey rk)
        {
            base.RestoreSettings(defaultWidth, defaultHeight, rk);
            _mtMoveOrderGrid.RestoreSettings(rk);
        }

        public partial class MTMoveSpecificationRow : DocumentGridRow
        {
            /// <summary>
            ///ИД материала
            /// </summary>
            [ObservableProperty]
            private int mTID = -1;

            /// <summary>
            /// Код материала
            /// </summary>
            [ObservableProperty]
            private string mTCode = "";

            /// <summary>
            /// Наименование материала
            /// </summary>
            [ObservableProperty]
            private string mTName = "";

            /// <summary>
            /// Код единицы измерения
            /// </summary>
            [ObservableProperty]
            private string unitCode = "";

            /// <summary>
            /// Краткое наименование ед. изм.
            /// </summary>
            [ObservableProperty]
            private string unitBrief = "";

            /// <summary>
            /// Количество
            /// </summary>
            [ObservableProperty]
            private decimal quantity;

            /// <summary>
            /// Номер строки
            /// </summary>
            [ObservableProperty]
            private short rowNum;

            /// <summary>
            /// Необходимо отображать выбор партий. Без записи в БД
            /// </summary>
            [ObservableProperty]
            private bool isPartySelected;

            /// <summary>
            /// Идентификатор спецификационной строки
            /// </summary>
            [ObservableProperty]
            private int rowID;

            /// <summary>
            /// Примечания
            /// </summary>
            [ObservableProperty]
            private string rowDescription = "";

            /// <summary>
            /// Validators are registered for MTCode, UnitCode and Quantity only; the other row
            /// properties have no per-property validation.
            /// </summary>
            static MTMoveSpecificationRow()
            {
                RegisterPropertyValidators(typeof(MTMoveSpecificationRow), true,
                    new Dictionary<string, Action<DocumentGridRow, ErrorInfo>>()
                    {
                        { nameof(MTCode), (row, info) => ValidateMTCode((MTMoveSpecificationRow)row, info) },
                        { nameof(UnitCode), (row, info) => ValidateUnitCode((MTMoveSpecificationRow)row, info) },
                        { nameof(Quantity), (row, info) => ValidateQuantity((MTMoveSpecificationRow)row, info) },
                    });
            }
            /// <summary>
            /// The material code is checked against the MTCode column definition of the move-order
            /// grid.
            /// </summary>
            private static void ValidateMTCode(MTMoveSpecificationRow row, ErrorInfo info)
            {
                TradePropertyValidator.ValidateMaterialCode(row.MTCode, info, TradeAllDocDefinitions.MTMoveOrder.Grids["MTList"].Columns["MTCode"]);
            }

            /// <summary>
            /// The unit is checked together with the row's material code, so changing the material
            /// can make an existing unit invalid.
            /// </summary>
            private static void ValidateUnitCode(MTMoveSpecificationRow row, ErrorInfo info)
            {
                TradePropertyValidator.ValidateGoodUnitCode(row.UnitCode, row.MTCode, info, TradeAllDocDefinitions.MTMoveOrder.Grids["MTList"].Columns["UnitCode"]);
            }

            /// <summary>
            /// Quantity is checked by PositiveValidate under the Quantity caption.
            /// </summary>
            private static void ValidateQuantity(MTMoveSpecificationRow row, ErrorInfo info)
            {
                PropertyValidator.PositiveValidate(row.Quantity, info, CommonResources.Quantity);
            }

            /// <summary>
            /// Parameterless constructor used by every add path in the window and by the search
            /// result list.
            /// </summary>
            public MTMoveSpecificationRow()
            {
            }

            /// <summary>
            /// Constructor that passes the owning window to the base row.
            /// </summary>
            public MTMoveSpecificationRow(MTMoveOrderWindow docWindow) : base(docWindow)
            {
            }

            /// <summary>
            /// Changing the code resets validation for the code, name and unit and refreshes the
            /// name from the material cache; an unknown or blank code gives an empty name.
            /// </summary>
            partial void OnMTCodeChanged(string value)
            {
                ResetForceValidationBit("MTCode",
                    "MTName", "UnitCode");
                MaterialCacheRow mtRow = TradeSettings.TradeCacheService.Material.GetItem(MTCode, false);
                MTName = mtRow == null ? "" : mtRow.Caption;
            }

            /// <summary>
            /// The brief follows the unit code through the unit cache; an unknown code gives an
            /// empty brief.
            /// </summary>
            partial void OnUnitCodeChanged(string value)
            {
                ResetForceValidationBit("UnitCode");
                QntUnitCacheRow unitRow = TradeSettings.TradeCacheService.QntUnit.GetItem(UnitCode, false);
                UnitBrief = unitRow == null ? "" : unitRow.Brief;
            }

            /// <summary>
            /// Resets Quantity validation so the new value is checked again.
            /// </summary>
            partial void OnQuantityChanged(decimal value)
            {
                ResetForceValidationBit("Quantity");
            }
        }

        /// <summary>
        /// Basket of the group search: rows keyed by material code with accumulated quantities,
        /// shown with code, name and an editable quantity column.
        /// </summary>
        public class MTMoveOrderFilteredSearchList : IResultList
        {
            public IEnumerable<DocumentGridRow> ItemsSource => _itemSource;
            /// <summary>
            /// A new column list is built on each read.
            /// </summary>
            public List<FilteredSearchGridColumn> Columns
            {
                get =>
                    new List<FilteredSearchGridColumn>
                    {
                        new FilteredSearchGridColumn{Header=CommonResources.Code, FieldName="MTCode", CustomWidth=125},
                        new FilteredSearchGridColumn{Header=CommonResources.Name, FieldName="MTName", CustomWidth=300},
                        new FilteredSearchGridColumn{Header=CommonResources.Quantity, FieldName="Quantity",
                            AllowEditing=true, NumericFormat = DecimalExtension.GetCurrencyFormat()}
                    };
            }
            private readonly ObservableCollection<MTMoveSpecificationRow> _itemSource = new ObservableCollection<MTMoveSpecificationRow>();
            /// <summary>
            /// Добавление строки типовым способом
            /// </summary>
            public int AddToItemsSource(object key, params object[] args)
            {
                // The key is the material code and args[0] the quantity. Example: adding "A" with
                // 2 returns index 0 with quantity 2, adding "A" with 3 returns index 0 with
                // quantity 5, and then adding "B" with 1 returns index 1.
                string MTCode = key.ToString();
                decimal quantity = Convert.ToDecimal(args[0]);
                int index = _itemSource.FindIndex(x => x.MTCode == MTCode);
                if (index == -1)
                {
                    // A new basket row takes ID, code, name and unit from the material cache and
                    // starts at quantity 0 before the addition below.
                    MaterialCacheRow mtRow = TradeSettings.TradeCacheService.Material.GetItem(MTCode, false);
                    var row = new MTMoveSpecificationRow
                    {
                        MTID = (int)mtRow.Id,
                        MTCode = mtRow.MTCode,
                        MTName = mtRow.Caption,
                        UnitCode = mtRow.Unit
                    };
                    _itemSource.Add(row);
                    index = (_itemSource.Count - 1);
                }
                _itemSource[index].Quantity += quantity;
                return index;
            }
        }
    }
}
