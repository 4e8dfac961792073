/*
 * Edits a receipt document whose rows are goods, each carrying a set of marking codes, and sends
 * the document to an external receipt service. The rows live in an observable collection bound to
 * the grid. LoadDataToControls copies the stored rows into that collection, and FillDocument
 * copies them back before saving. Goods can be added through the barcode box (typed, scanned,
 * F2/F8, Enter), the goods browser, group search or the grid itself, and every path takes its
 * RowId from one shared counter. SetControlsReadonly locks editing once the document is accepted
 * or has a receipt number. The export handler saves first, prints through the client, then stores
 * the returned number and locks the window again.
 */
#region usings

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Helpers;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.BackgroundWorks;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Core.UI.Extensions;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.PersistableObject;
using QuataVik.SME.Core.UI.StandartWindow;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Documents.Definition;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Helpers;
using CommunityToolkit.Mvvm.ComponentModel;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;

using QuataVik.EMarkReceiptClient.Configuration;
using QuataVik.EMarkReceiptClient.Models;
using QuataVik.EMarkReceiptClient.Services;

using Microsoft.Win32;

using MessageBox = QuataVik.SME.Core.UI.MessageBox;
#endregion usings

namespace QuataVik.SME.Trade.UI.Documents
{
    /// <summary>
    /// Окно документа чека с кодами маркировки
    /// </summary>
    [DocumentWindow(37)]
    public partial class EMarkReceiptWindow : TradeDocumentWindow<EMarkReceipt>
    {
        #region Controls
        /// <summary>
        /// Export button. SetControlsReadonly enables it only while the receipt number box is
        /// blank, so it turns off as soon as a receipt number is shown.
        /// </summary>
        private Button _exportToEMarkReceipt;
        /// <summary>
        /// Holds the number returned by the receipt service, filled from the document or by a
        /// successful export. It is always read-only, and non-blank text here is enough on its own
        /// to treat the document as accepted.
        /// </summary>
        private TextEditExt _eMarkReceiptNumber;
        /// <summary>
        /// Input box for scanned or typed codes. ScannerAdd treats text shorter than 29 characters
        /// as a goods barcode and anything longer as a marking code.
        /// </summary>
        private TextEditExt _barcode;
        /// <summary>
        /// Manual code entry button. On_CodeEnterClick checks its IsEnabled, so disabling it also
        /// turns off the F8 shortcut.
        /// </summary>
        private Button _codeEnter;
        private DropDownControl _storage;
        /// <summary>
        /// Owner drop-down. It is preset to the current user for new documents and after
        /// save-and-new.
        /// </summary>
        private DropDownControl _owner;
        // Грид
        private DocumentGridControl _eMarkReceiptGrid;
        /// <summary>
        /// Table view of the grid. Its CurrentItem is the focused row used by merge-into-current
        /// mode and by the marking button, and it raises the cell and focus events handled below.
        /// </summary>
        private TableView _eMarkReceiptTableView;

        /// <summary>
        /// Working copy of the rows bound to the grid. Every add, duplicate, move and merge edits
        /// this collection, and FillDocument writes it back to PO.MTList in the same order.
        /// </summary>
        private ObservableCollection<EMarkReceiptSpecificationRow> _eMarkReceiptList;
        #endregion

        #region Toolbar
        /// <summary>
        /// Group addition toolbar button. EMarkReceiptGrid_RefreshButtons enables it only while the
        /// grid can accept new rows.
        /// </summary>
        private BarEditItemExt _filteredSearch;
        private BarEditItemExt _selectMarking;
        /// <summary>
        /// Column references that CellValueChanged and ClickDropDown compare against e.Column, by
        /// reference, to decide which lookup to run.
        /// </summary>
        private DocumentGridColumn _mtCodeCol;
        private DocumentGridColumn _unitCodeCol;
        private DocumentGridColumn _quantityCol;
        private DocumentGridColumn _rowMarkingListCol;
        /// <summary>
        /// Jump-to button for the all-documents journal, created in AddItemsToRibbon. Its
        /// parameters are filled from the current document's type, date and ISN.
        /// </summary>
        private ReportBarButtonItem _barButtonJumpTo;
        #endregion

        #region External application Support
        /// <summary>
        /// Row add mode, read once when the window is constructed. "3" always appends a new row,
        /// "2" merges only into the focused row, and any other value merges into any row with the
        /// same good and unit.
        /// </summary>
        private readonly string _rowAddMode = Settings.ParametersService.ScannerMode();
        /// <summary>
        /// Marking switch, read once and passed to every IsGoodMarkable call in this window.
        /// </summary>
        private readonly bool _useMarking = Settings.ParametersService.UseMarking();
        /// <summary>
        /// Next RowId to hand out. Every new, duplicated or group-added row takes the current value
        /// and then the counter is incremented, so with a value of 5 the row gets 5 and the counter
        /// becomes 6. It is loaded from PO.MaxRowId and reset to 0 after save-and-new.
        /// </summary>
        private int _maxRowId;
        /// <summary>
        /// Raw characters collected from PreviewTextInput since the box was last cleared.
        /// BarCode_KeyDown uses this text instead of the box text when it contains the character
        /// with code 29, and it is reset wherever the barcode box is cleared.
        /// </summary>
        private string _realText = "";
        #endregion

        /// <summary>
        /// Size values handed to the base window: 1090×440 by default, never smaller than 620×250.
        /// </summary>
        protected override double WidthValue => 1090;

        protected override double HeightValue => 440;

        protected override double MinWidthValue => 620;

        protected override double MinHeightValue => 250;

        #region Constructors
        public EMarkReceiptWindow()
        {
        }

        public EMarkReceiptWindow(EMarkReceipt doc) : base(doc)
        {
        }
        #endregion

        #region Construction UI
        /// <summary>
        /// The base call builds the shared header first. Controls are then added from top to
        /// bottom: date, number, export button and receipt number; the barcode row; storage; then a
        /// tab holding comment, owner and the grid with its columns. The row collection is only
        /// created here; it is bound to the grid in LoadDataToControls.
        /// </summary>
        protected override void ConstructUI()
        {
            // Шапка документа
            base.ConstructUI();

            // Группа для надписей дата и номер
            var docLabelGroup = AddLayoutGroup(null);

            // The right margin keeps the date from touching the number control that follows it in
            // the same group.
            _date = AddDateControl(docLabelGroup, Definition.Fields["DocDate"]);

            _date.Margin = new Thickness(0, 0, 10, 0);

            // Number editor with its magic button turned on. The click and value-change handlers
            // for it are attached in SetEvents.
            _docNum = AddButtonEditControl(docLabelGroup, Definition!.Fields["DocNum"], 1);
            _docNum.AllowMagicButton = true;
            _docNum.MagicToolTip = SME.Common.Resources.DocNextNumbers;

            // Кнопка для выгрузки в eMarkReceipt
            _exportToEMarkReceipt = AddButton(docLabelGroup, "emark_16.svg", $" {Trade.Common.Resources.EMarkReceiptButton}");
            _exportToEMarkReceipt.IsTabStop = true;
            _exportToEMarkReceipt.Width = 150;

            // The receipt number control is placed at the top level (null group), outside the date
            // and number group.
            _eMarkReceiptNumber = AddStringControl(null, Definition!.Fields["EMarkReceiptNumber"]);

            // Группа для BarCode
            var barcodeCodeGroup = AddLayoutGroup(null);
            // Barcode box, 110 wide and stretched. Its caption shows the F2 shortcut that OnF2
            // uses to focus it.
            _barcode = AddStringControl(
                barcodeCodeGroup,
                $"{SME.Common.Resources.BarCode} (F2)",
                false,
                110,
                HorizontalAlignment.Stretch
            );

            _barcode.NullText = Trade.Common.Resources.BarCodeAndCodeInputNullText;

            // The same caption text, including the F8 hint, is passed to AddButton twice.
            string nameOfCmdCodeEnter = $"{Trade.Common.Resources.cmdCodeEnter} (F8)";
            _codeEnter = AddButton(
                barcodeCodeGroup,
                null,
                nameOfCmdCodeEnter,
                null,
                nameOfCmdCodeEnter,
                true);

            _codeEnter.Margin = new Thickness(0, 0, 18, 0);

            // Склад
            _storage = AddDropDownControl(null,
                Definition!.Fields["Storage"],
                new Storages());

            // Таб под грид
            var tabControl = AddTabControl(null);

            // Таб "Основное"
            var generalTabGroup = AddTabbedGroup(tabControl, SME.Common.Resources.General);

            // Comment combo box, listing the captions of the cached standard comments.
            var comment = AddComboBoxControl(
                generalTabGroup,
                Definition!.Fields["Comment"],
                TradeSettings.TradeCacheService.StandardComments.GetCaptionsList()!
            );

            _owner = AddDropDownControl(generalTabGroup,
                Definition!.Fields["Owner"],
                new UsersFilter());

            _owner.CodeWidth = 12;
            _owner.ShowComment = false;

            // Shrinks the inner code editor to its minimum width after CodeWidth has been set.
            _owner.InnerCodeEdit.Width = _owner.InnerCodeEdit.MinWidth;

            // The owner's parent group is collapsed only for non-admin users, and only when the
            // parameter denying access to other owners' documents is on.
            if (!Settings.LoginService.IsAdmin && Settings.ParametersService.DenyAccessToOtherOwnerDocs())
            {
                // Скрытие поля "Владелец" для не администраторов
                ((UIElement)_owner.Parent).Visibility = Visibility.Collapsed;
            }

            // Добавление грида
            _eMarkReceiptGrid = AddGrid(
                generalTabGroup,
                Definition!.Grids["MTList"], HorizontalAlignment.Stretch, VerticalAlignment.Stretch
            );

            // Row moving starts enabled. SetControlsReadonly later overrides both flags according
            // to the acceptance state.
            _eMarkReceiptGrid.AllowMoveUp = true;
            _eMarkReceiptGrid.AllowMoveDown = true;
            _eMarkReceiptGrid.IsVisibleViewEditButton = false;
            // Keeps the group addition button in step with the grid's add permission each time the
            // grid refreshes its buttons.
            _eMarkReceiptGrid.RefreshButtons += new DocumentGridControl.RefreshButtonsEventHandler(new SafeDocumentEventHandler<EventArgs>(EMarkReceiptGrid_RefreshButtons, (IPOWindow)this).Handler);

            _eMarkReceiptTableView = _eMarkReceiptGrid.View;

            // Toolbar buttons added to the grid, 130 and 135 wide. Their click handlers are
            // attached in SetEvents.
            _filteredSearch = _eMarkReceiptGrid.AddButton("", Trade.Common.Resources.GroupAddition, Trade.Common.Resources.GroupAddition, 130);
            _selectMarking = _eMarkReceiptGrid.AddButton("datamatrix_blue_16.svg", SME.Common.Resources.Marking, SME.Common.Resources.Marking, 135);

            _eMarkReceiptGrid.AddRowIndicator(35);

            // Goods code column. Choosing or typing a value raises CellValueChanged, which fills
            // in the name and unit from the material cache.
            _mtCodeCol = _eMarkReceiptGrid.AddDropDownColumn(Definition!.Grids["MTList"].Columns["Code"],
                new GoodsFilter(true), true, false, false);
            _mtCodeCol.Width = 125;

            var mtName = _eMarkReceiptGrid.AddStringColumn(Definition!.Grids["MTList"].Columns["Name"]);
            mtName.Width = 225;
            // The name and unit brief columns stay editable even though CellValueChanged fills
            // them automatically.
            mtName.AllowEditing = DevExpress.Utils.DefaultBoolean.True;

            // Unit code column. Its DataView is replaced on code change and on focus change so
            // that it lists the units of the current row's good.
            _unitCodeCol = _eMarkReceiptGrid.AddDropDownColumn(Definition!.Grids["MTList"].Columns["UnitCode"]);

            var unitBrief = _eMarkReceiptGrid.AddStringColumn(Definition!.Grids["MTList"].Columns["UnitBrief"]);
            unitBrief.AllowEditing = DevExpress.Utils.DefaultBoolean.True;

            // Quantity column. SetControlsReadonly always makes it read-only, so quantity changes
            // only through the marking window, merging, scanning and group addition.
            _quantityCol = _eMarkReceiptGrid.AddNumberColumn(Definition!.Grids["MTList"].Columns["Quantity"]);

            // Marking column bound to MarkingStatus, 19 wide with a down glyph. Its drop-down
            // click opens the marking window in EMarkReceiptGrid_ClickDropDown.
            _rowMarkingListCol = _eMarkReceiptGrid.AddDropDownColumn(nameof(EMarkReceiptSpecificationRow.MarkingStatus),
                SME.Common.Resources.Marking,
                19,
                false,
                DevExpress.Xpf.Editors.GlyphKind.Down);

            (_rowMarkingListCol.EditSettings as ButtonEditSettings)!.IsTextEditable = false;

            // Created empty here. It is filled and bound to the grid in LoadDataToControls.
            _eMarkReceiptList = [];
        }
        #endregion

        #region DocumentWindow Impl
        /// <summary>
        /// After the base initialisation, a new document gets the host's current date, the
        /// logged-in user as owner and the default storage.
        /// </summary>
        protected override void OnNew()
        {
            base.OnNew();

            this._date.EditValue = Settings.HostingEnvironment.CurrentDate;
            _owner.Code = Settings.LoginService.UserName;
            _storage.Code = Settings.ParametersService.DefaultStorage();
        }

        /// <summary>
        /// Resets only what belongs to the saved document: rows, owner, the RowId counter and the
        /// receipt number. Date and storage keep their values.
        /// </summary>
        protected override void OnNewAfterSave()
        {
            base.OnNewAfterSave();

            this._eMarkReceiptList.Clear();
            _owner.Code = Settings.LoginService.UserName;

            _maxRowId = 0;
            _eMarkReceiptNumber.Text = "";
        }

        /// <summary>
        /// Makes the document number the control focused when the window is activated in edit mode.
        /// </summary>
        protected override void OnEdit()
        {
            base.OnEdit();
            _setFocusOnActivation = _docNum;
        }

        /// <summary>
        /// The base call loads the header first. The RowId counter is then taken from the document,
        /// and the grid rows are rebuilt one-for-one, in order, from PO.MTList before ItemsSource
        /// is rebound. This needs _barButtonJumpTo to exist already, so AddItemsToRibbon must have
        /// run.
        /// </summary>
        protected override void LoadDataToControls()
        {
            base.LoadDataToControls();

            _maxRowId = PO.MaxRowId;

            _eMarkReceiptList.Clear();

            foreach (var row in PO.MTList)
            {
                var gridRow = new EMarkReceiptSpecificationRow
                {
                    Id = row.Id,
                    Code = row.Code,
                    Name = row.Name,
                    UnitCode = row.UnitCode,
                    UnitBrief = row.UnitBrief,
                    Quantity = row.Quantity,
                    RowId = row.RowId,
                    RowNum = row.RowNum,
                    CPACode = row.CPACode,
                    Barcode = row.Barcode,
                    IsRowMarkable = row.IsRowMarkable,
                    MarkingStatus = row.MarkingStatus,
                    MarkingList = row.MarkingList,
                };

                _eMarkReceiptList.Add(gridRow);
            }

            _eMarkReceiptGrid.ItemsSource = this._eMarkReceiptList;

            // The same values are set in SetReportBarButtonsProperties. Start and end dates are
            // both the document date, so the journal range covers a single day.
            _barButtonJumpTo.PropertyWithValues =
            [
                new PropertyWithValue("DocTypeParam", this.PO.POType.ToString()),
                new PropertyWithValue("StartDate", this.PO.DocDate.ToString()),
                new PropertyWithValue("EndDate", this.PO.DocDate.ToString()),
                new PropertyWithValue("SelectedRowDocISN", this.PO.ISN.ToString()),
            ];
        }

        /// <summary>
        /// Adds a toolbar link for the jump-to button. It relies on AddItemsToRibbon having created
        /// that button.
        /// </summary>
        protected override void AddToolbarItems()
        {
            base.AddToolbarItems();

            Ribbon.ToolbarItemLinks.Add(_barButtonJumpTo.ConvertForToolbar("t_doc_JumpTo_16.svg"));
        }

        /// <summary>
        /// After the base ribbon is built, the action and report groups are created, then the
        /// jump-to button is put into a sub-item of the action group. That button must be in place
        /// before the toolbar or the data loading touch it.
        /// </summary>
        protected override void AddItemsToRibbon()
        {
            base.AddItemsToRibbon();

            CreateRibbonPageGroupActions();

            CreateRibbonPageGroupReports();

            var barSubItem = new BarSubItem();
            _barButtonJumpTo = new ReportBarButtonItem(
                DataProviderTypeSE.AllDocumentsJournal,
                false,
                content: SME.Common.Resources.JumpTo,
                glyph: $"doc_JumpTo_16.svg",
                largeGlyph: $"doc_JumpTo_32.svg");
            _barButtonJumpTo.AddInBarSubItem(ref _ribbonPageGroupActions, ref barSubItem);
        }

        /// <summary>
        /// Recomputes the jump-to parameters from the current document, using the same values as
        /// LoadDataToControls.
        /// </summary>
        protected override void SetReportBarButtonsProperties()
        {
            base.SetReportBarButtonsProperties();

            _barButtonJumpTo.PropertyWithValues =
            [
                new PropertyWithValue("DocTypeParam", this.PO.POType.ToString()),
                new PropertyWithValue("StartDate", this.PO.DocDate.ToString()),
                new PropertyWithValue("EndDate", this.PO.DocDate.ToString()),
                new PropertyWithValue("SelectedRowDocISN", this.PO.ISN.ToString()),
            ];
        }

        /// <summary>
        /// Enables or disables the jump-to button together with the base report buttons.
        /// </summary>
        protected override void SetReportBarButtonsEnable(bool isEnabled)
        {
            base.SetReportBarButtonsEnable(isEnabled);
            _barButtonJumpTo.IsEnabled = isEnabled;
        }

        protected override void SetControlsReadonly()
        {
            base.SetControlsReadonly();

            // Delete mode keeps the state set by the base class and skips every lock below.
            if (_viewMode == WindowViewMode.Delete)
            {
                return;
            }

            // The receipt number is never typed by hand; only the document and the export handler
            // fill it.
            _eMarkReceiptNumber.IsReadOnly = true;

            // Accepted means stored and not a draft or deleted, or already holding a receipt
            // number. For example, a saved non-draft document with no number is accepted, while an
            // unsaved document with a blank number is not.
            var docAccepted = (this.PO.StoredInDb && !IsDraftOrDeleted)
                || !string.IsNullOrWhiteSpace(_eMarkReceiptNumber.Text);

            _date.IsReadOnly = docAccepted;

            _docNum.IsReadOnly = docAccepted;

            _barcode.IsReadOnly = docAccepted;
            _codeEnter.IsEnabled = !docAccepted;

            _storage.IsReadOnly = docAccepted;

            // Every grid column follows the accepted flag first. The quantity and marking columns
            // are then overridden below, which is why those two lines must come after this loop.
            foreach (var col in _eMarkReceiptGrid.Grid.Columns)
            {
                col.ReadOnly = docAccepted;
            }

            _eMarkReceiptGrid.AllowAdd = !docAccepted;
            _eMarkReceiptGrid.AllowDelete = !docAccepted;
            _eMarkReceiptGrid.AllowDuplicate = !docAccepted;
            _eMarkReceiptGrid.AllowMoveUp = !docAccepted;
            _eMarkReceiptGrid.AllowMoveDown = !docAccepted;

            // Export depends only on the receipt number, so an accepted document that has no
            // number yet can still be exported.
            _exportToEMarkReceipt.IsEnabled = string.IsNullOrWhiteSpace(_eMarkReceiptNumber.Text);

            _quantityCol.ReadOnly = true;

            // The marking column stays editable even on accepted documents, so its drop-down can
            // still open the marking window, which then runs in view mode.
            _rowMarkingListCol.ReadOnly = false;
        }
        #endregion

        #region Events handling
        /// <summary>
        /// Opens group search over goods groups and goods, collecting rows through
        /// EMarkReceiptFilteredSearchList. Rows are appended only when the dialog returns true.
        /// </summary>
        private void FilteredSearch_Click(object sender, RoutedEventArgs e)
        {
            var filteredSearchWindow = new FilteredSearchWindow(
                new FilteredSearch
                {
                    FilterDataView = new GoodsGroups(true),
                    SearchDataView = new GoodsFilter(true),
                    ResultsList = new EMarkReceiptFilteredSearchList()
                },
                owner: this, isBasketMode: false);
            var result = filteredSearchWindow.ShowDialog();

            // При закрытии через Ок, всегда будет не null
            if (result != null && result.Value)
            {
                // Each chosen row gets the next RowId, and its quantity is replaced by its marking
                // count. Rows built by the search list start with an empty set, so any quantity
                // typed in the search window ends up as 0.
                foreach (EMarkReceiptSpecificationRow row in filteredSearchWindow.BasketResult)
                {
                    row.RowId = _maxRowId;
                    row.Quantity = row.MarkingList.Count;
                    _eMarkReceiptList.Add(row);
                    _maxRowId++;
                }
            }
        }

        /// <summary>
        /// Appends an empty row with the next RowId and passes its list index back to the grid
        /// through e.RowNumber.
        /// </summary>
        private void EMarkReceiptGrid_AddingRow(object sender, DocumentGridAddingRowEventArgs e)
        {
            _eMarkReceiptList.Add(new() { RowId = _maxRowId });
            _maxRowId++;

            e.RowNumber = _eMarkReceiptList.Count - 1;
        }

        /// <summary>
        /// Copies the source row with Clone, then gives the copy a new RowId and appends it at the
        /// end of the list, not next to the source. A null row does nothing.
        /// </summary>
        private void EMarkReceiptGrid_DuplicatingRow(object sender, DocumentGridDuplicatingRowEventArgs e)
        {
            var row = (EMarkReceiptSpecificationRow)_eMarkReceiptGrid.Grid.GetRow(e.RowHandle)!;
            if (row != null)
            {
                var newRow = new EMarkReceiptSpecificationRow();
                row.Clone(newRow);
                newRow.RowId = _maxRowId;
                _eMarkReceiptList.Add(newRow);
                _maxRowId++;

                e.NewRowNumber = _eMarkReceiptList.Count - 1;
            }
        }

        /// <summary>
        /// Group addition is enabled only when the grid is editable and adding rows is allowed,
        /// both of which SetControlsReadonly controls.
        /// </summary>
        private void EMarkReceiptGrid_RefreshButtons(object sender, EventArgs e)
        {
            _filteredSearch.IsEnabled = !_eMarkReceiptGrid.IsReadOnly
                && _eMarkReceiptGrid.AllowAdd;
        }

        /// <summary>
        /// The row handle is used directly as a list index. That only matches the collection when
        /// no sort is applied and every row is visible, so the move is refused otherwise.
        /// </summary>
        private void EMarkReceiptGrid_MovingRowUp(object sender, DocumentGridMovingRowUpOrDownEventArgs e)
        {
            if (_eMarkReceiptGrid.Grid.SortInfo.Count > 0 ||
                _eMarkReceiptTableView.Grid.VisibleRowCount != _eMarkReceiptList.Count)
            {
                throw new ASException(SME.Common.Resources.NotAllowRowMoveInSortedGrid);
            }

            var row = (EMarkReceiptSpecificationRow)_eMarkReceiptGrid.Grid.GetRow(e.RowHandle)!;

            if (row != null)
            {
                // Moves the row one place up; for example, a row at index 3 ends up at index 2.
                _eMarkReceiptList.RemoveAt(e.RowHandle);
                _eMarkReceiptList.Insert(e.RowHandle - 1, row);
            }
        }

        private void EMarkReceiptGrid_MovingRowDown(object sender, DocumentGridMovingRowUpOrDownEventArgs e)
        {
            if (_eMarkReceiptGrid.Grid.SortInfo.Count > 0 ||
                _eMarkReceiptTableView.Grid.VisibleRowCount != _eMarkReceiptList.Count)
            {
                throw new ASException(SME.Common.Resources.NotAllowRowMoveInSortedGrid);
            }

            var row = (EMarkReceiptSpecificationRow)_eMarkReceiptGrid.Grid.GetRow(e.RowHandle)!;

            if (row != null)
            {
                // Moves the row one place down; for example, a row at index 3 ends up at index 4.
                _eMarkReceiptList.RemoveAt(e.RowHandle);
                _eMarkReceiptList.Insert(e.RowHandle + 1, row);
            }
        }
        #endregion

        #region StoreRequest filling
        /// <summary>
        /// After the base fills the header, PO.MTList is cleared and rebuilt from the grid rows in
        /// their current order. Any row deleted in the grid therefore disappears from the document,
        /// and RowNum is copied unchanged.
        /// </summary>
        protected override void FillDocument(StoreRequest sr)
        {
            base.FillDocument(sr);

            PO.MTList.Clear();

            foreach (var row in _eMarkReceiptList)
            {
                var eMarkReceipt = new EMarkReceipt.EMarkReceiptSpecificationRow
                {
                    Id = row.Id,
                    Code = row.Code,
                    Name = row.Name,
                    UnitCode = row.UnitCode,
                    UnitBrief = row.UnitBrief,
                    Quantity = row.Quantity,
                    CPACode = row.CPACode,
                    Barcode = row.Barcode,
                    RowId = row.RowId,
                    RowNum = row.RowNum,
                    IsRowMarkable = row.IsRowMarkable,
                    MarkingStatus = row.MarkingStatus,
                    MarkingList = row.MarkingList,
                };

                PO.MTList.Add(eMarkReceipt);
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Every handler is wrapped in SafeDocumentEventHandler together with this window, except
        /// the grid drop-down click, which uses SafeEventHandler without it.
        /// </summary>
        protected override void SetEvents()
        {
            base.SetEvents();

            _docNum.MagicClick += new ButtonEditExt.MagicClickEventHandler(new SafeDocumentEventHandler<MagicClickEventArgs>(DocNum_MagicClick, (IPOWindow)this).Handler);
            _docNum.EditValueChanged += new DevExpress.Xpf.Editors.EditValueChangedEventHandler(new SafeDocumentEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(DocNum_EditValueChanged, (IPOWindow)this).Handler);

            _barcode.PreviewTextInput += new TextCompositionEventHandler(new SafeDocumentEventHandler<TextCompositionEventArgs>(BarCode_PreviewTextInput, (IPOWindow)this).Handler);
            _barcode.KeyDown += new KeyEventHandler(new SafeDocumentEventHandler<KeyEventArgs>(BarCode_KeyDown, (IPOWindow)this).Handler);
            _codeEnter.Click += new RoutedEventHandler(new SafeDocumentEventHandler<RoutedEventArgs>(CodeEnter_Click, (IPOWindow)this).Handler);

            _eMarkReceiptGrid.AddingRow += new DocumentGridControl.AddingRowEventHandler(new SafeDocumentEventHandler<DocumentGridAddingRowEventArgs>(EMarkReceiptGrid_AddingRow, (IPOWindow)this).Handler);
            _eMarkReceiptGrid.DuplicatingRow += new DocumentGridControl.DuplicatingRowEventHandler(new SafeDocumentEventHandler<DocumentGridDuplicatingRowEventArgs>(EMarkReceiptGrid_DuplicatingRow, (IPOWindow)this).Handler);
            _eMarkReceiptGrid.MovingRowUp += new DocumentGridControl.MovingRowUpEventHandler(new SafeDocumentEventHandler<DocumentGridMovingRowUpOrDownEventArgs>(EMarkReceiptGrid_MovingRowUp, (IPOWindow)this).Handler);
            _eMarkReceiptGrid.MovingRowDown += new DocumentGridControl.MovingRowDownEventHandler(new SafeDocumentEventHandler<DocumentGridMovingRowUpOrDownEventArgs>(EMarkReceiptGrid_MovingRowDown, (IPOWindow)this).Handler);
            _eMarkReceiptGrid.ClickDropDown += new DocumentGridControl.ClickDropDownEventHandler(new SafeEventHandler<DocumentGridClickDropDownEventArgs>(EMarkReceiptGrid_ClickDropDown).Handler);

            _eMarkReceiptTableView.CellValueChanged += new CellValueChangedEventHandler(new SafeDocumentEventHandler<CellValueChangedEventArgs>(EMarkReceiptTableView_CellValueChanged, (IPOWindow)this).Handler);
            _eMarkReceiptTableView.FocusedRowHandleChanged += new FocusedRowHandleChangedEventHandler(new SafeDocumentEventHandler<FocusedRowHandleChangedEventArgs>(EMarkReceiptTableView_FocusedRowHandleChangedEventArgs, (IPOWindow)this).Handler);

            _filteredSearch.Click += new BarEditItemExt.RoutedEventHandler(new SafeDocumentEventHandler<RoutedEventArgs>(FilteredSearch_Click, (IPOWindow)this).Handler);
            _selectMarking.Click += new BarEditItemExt.RoutedEventHandler(new SafeDocumentEventHandler<RoutedEventArgs>(SelectMarking_Click, (IPOWindow)this).Handler);

            _exportToEMarkReceipt.Click += new RoutedEventHandler(new SafeDocumentEventHandler<RoutedEventArgs>(ExportEMarkReceipt_Click, (IPOWindow)this).Handler);
        }

        /// <summary>
        /// Applies lookups after a cell edit. For the code column it fills the good's data; for the
        /// unit column it fills the unit brief. The grid data is refreshed afterwards in both
        /// cases.
        /// </summary>
        private void EMarkReceiptTableView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            var row = (EMarkReceiptSpecificationRow)_eMarkReceiptGrid.Grid.GetRow(e.RowHandle)!;
            if (row == null)
            {
                return;
            }

            if (e.Column == _mtCodeCol)
            {
                try
                {
                    // A blank code resets the row to "no good": Id -1, which is also the row's
                    // default, with empty name and units.
                    if (e.Value == null || string.IsNullOrWhiteSpace(e.Value.ToString()))
                    {
                        row.Id = -1;
                        row.Name = "";
                        row.UnitCode = "";
                        row.UnitBrief = "";
                    }
                    else
                    {
                        var materialCode = e.Value.ToString();
                        if (!string.IsNullOrWhiteSpace(materialCode))
                        {
                            // A null result from the material cache makes the dereference below
                            // throw, and the catch block then clears the row.
                            var good = TradeSettings.TradeCacheService.Material.GetItem(materialCode, true);

                            row.Id = good!.Id;
                            row.Name = good!.Caption;
                            row.UnitCode = good!.Unit;
                            row.UnitBrief = good!.UnitRow!.Brief;

                            // Rebinds the unit column so that its drop-down lists the units of
                            // this row's good.
                            _unitCodeCol.DataView = new MTQntUnits(row.Code);
                        }
                        else
                        {
                            throw new ASException(); // Пустой отменяем обработку
                        }
                    }
                }
                catch (Exception ex)
                {
                    // On any failure the row is cleared, including its quantity. The error is
                    // reported only when a non-blank code was entered, so clearing the cell stays
                    // silent.
                    row.Name = "";
                    row.Id = -1;
                    row.UnitCode = "";
                    row.UnitBrief = "";
                    row.Quantity = 0;

                    if (e.Value != null && !string.IsNullOrWhiteSpace(e.Value.ToString()))
                    {
                        Settings.ErrorHandler(ex, true);
                    }
                }
            }
            else if (e.Column == _unitCodeCol)
            {
                // A known unit sets its brief, and an unknown one leaves the brief empty. A blank
                // value leaves the row as it is.
                try
                {
                    if (e.Value != null && !string.IsNullOrWhiteSpace(e.Value.ToString()))
                    {
                        var qntUnit = TradeSettings.TradeCacheService.QntUnit.GetItem(e.Value.ToString()!);
                        row.UnitBrief = qntUnit == null ? "" : qntUnit.Brief;
                    }
                }
                catch (Exception ex)
                {
                    // The error is reported and then rethrown to the wrapping handler.
                    Settings.ErrorHandler(ex, true);
                    throw;
                }
            }

            _eMarkReceiptGrid.Grid.RefreshData();
        }

        /// <summary>
        /// Replaces the grid's drop-down with a modal browser positioned at the cell. Errors,
        /// including the empty-code exception, go to ErrorHandler.
        /// </summary>
        private void EMarkReceiptGrid_ClickDropDown(object sender, DocumentGridClickDropDownEventArgs e)
        {
            try
            {
                var row = (EMarkReceiptSpecificationRow)_eMarkReceiptGrid.Grid.GetRow(e.RowHandle)!;
                if (row == null)
                {
                    return;
                }

                if (e.Column == _mtCodeCol)
                {
                    var dataView = new GoodsFilter(true);

                    ModalBrowser browser = new ModalBrowser(dataView)
                    {
                        LookUpValue = e.Value,
                        Owner = e.Owner,
                        Left = e.Left,
                        Top = e.Top
                    };
                    bool browserResult = browser.Show();
                    if (browserResult)
                    {
                        // The chosen value comes from the browser's selected row. If the browser
                        // is cancelled, e.NewValue is left unchanged.
                        e.NewValue = dataView.ValueMember(browser.SelectedRowIndex);
                    }
                }

                if (e.Column == _unitCodeCol)
                {
                    // The unit browser lists only the units of the row's good.
                    var dataView = new MTQntUnits(row.Code);

                    ModalBrowser browser = new ModalBrowser(dataView)
                    {
                        LookUpValue = e.Value,
                        Owner = e.Owner,
                        Left = e.Left,
                        Top = e.Top
                    };
                    bool browserResult = browser.Show();
                    if (browserResult)
                    {
                        e.NewValue = dataView.ValueMember(browser.SelectedRowIndex);
                    }
                }

                if (e.Column == _rowMarkingListCol)
                {
                    // Marking is allowed only if IsGoodMarkable returns true, given the code, the
                    // marking switch, whether the row already has codes, and the document date.
                    if (!MarkingHelpers.IsGoodMarkable(row.Code,
                                                       _useMarking,
                                                       row.MarkingList.Count != 0,
                                                       _date.EditValue!.Value,
                                                       out var isRowMarkable))
                    {
                        if (string.IsNullOrWhiteSpace(row.Code))
                        {
                            // A missing code becomes an error, whereas a good that is simply not
                            // markable gets an information box and the window does not open.
                            throw new ASException(SME.Common.Resources.ValidateEmptyCode); // Пустой отменяем обработку
                        }
                        else
                        {
                            MessageBox.Show(SME.Common.Resources.NotMarkable, Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Information, MessageBoxResult.OK);
                        }

                        return;
                    }

                    // Stores the markability flag before opening the window, which receives it as
                    // isRowMarkable.
                    row.IsRowMarkable = isRowMarkable;

                    OpenMarkingSelectWindow(row);
                }
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
        }

        /// <summary>
        ///     Открытие окна ввода кодов маркировки
        /// </summary>
        /// <param name="gridRow"></param>
        private void OpenMarkingSelectWindow(EMarkReceiptSpecificationRow gridRow)
        {
            // Markings from every row are flattened into one list and passed as allMarkings, next
            // to the row's own set.
            var markingList = _eMarkReceiptList.SelectMany((row) => row.MarkingList)
                                             .ToList();

            // View mode uses the same acceptance test as SetControlsReadonly.
            var markingWindow = new MarkingSelectWindow(
                owner: this,
                viewMode: (PO.StoredInDb && !IsDraftOrDeleted) ||
                               !string.IsNullOrWhiteSpace(_eMarkReceiptNumber.Text),
                isRowMarkable: gridRow.IsRowMarkable,
                itemCode: gridRow.Code,
                itemName: gridRow.Name,
                markings: gridRow.MarkingList,
                allMarkings: markingList,
                baseQuantity: gridRow.Quantity,
                eMarkReceipt: true
            );

            var markingWindowResult = markingWindow.ShowDialog();

            // Results are applied only on OK and when the window was not view-only. The row's set
            // is replaced and its quantity becomes the code count; for example, 4 codes give a
            // quantity of 4.
            if ((bool)markingWindowResult! && !markingWindow.IsViewOnlyMode)
            {
                gridRow.MarkingList.Clear();

                foreach (var marking in markingWindow.MarkingList)
                {
                    gridRow.MarkingList.Add(marking.Marking);
                }

                gridRow.Quantity = gridRow.MarkingList.Count;
            }
        }

        /// <summary>
        /// Обработка событий от сканера штрих кодов
        /// </summary>
        /// <param name="scannerData"></param>
        public override void OnScanner(string scannerData)
        {
            // Scanner input is ignored while the barcode box is read-only, that is, on accepted
            // documents.
            if (_barcode.IsReadOnly)
                return;

            // Scanner control symbols are cleaned before the text goes into the box, and
            // ScannerAdd then processes it like a typed entry.
            _barcode.Text = MarkingHelper.CleanScannerSymbols(scannerData);

            ScannerAdd();
        }

        protected override void OnF2()
        {
            if (_barcode.IsReadOnly)
                return;

            // F2 moves focus to the barcode box unless it is read-only.
            _barcode.SetFocus();
        }

        /// <summary>
        /// Splits on length. Under 29 characters the text is a goods barcode and adds or merges a
        /// row with quantity 0; otherwise it is a marking code that adds or merges with quantity 1
        /// and attaches the code to the row. Errors are reported through ErrorHandler.
        /// </summary>
        private void ScannerAdd()
        {
            _barcode.DoValidate();

            try
            {
                string code = _barcode.Text.Trim();
                decimal quantity = 0;
                EMarkReceiptSpecificationRow? gridRow = null;

                if (code.Length < 29)
                {
                    // The barcode lookup can rewrite code through ref and also returns the unit
                    // code and brief belonging to that barcode.
                    var good = DocumentHelpers.TryGetItemByBarCode(ref code, out var scanedPackQnt, out var scanedUnitCode, out var scanedUnitBrief);

                    // Unknown barcodes and service-type items are rejected, and focus returns to
                    // the box.
                    if (good is null || good.Type == ItemTypesSE.Services.Value)
                    {
                        _barcode.SetFocus();
                        throw new ASException(string.Format(SME.Common.Resources.ErrBarCodeNotExist, code));
                    }

                    // The quantity is still 0 here, so merging into an existing row leaves its
                    // quantity unchanged, and a new row starts at 0.
                    AddMTToList(good!, ref gridRow, quantity,
                                unitCode: scanedUnitCode,
                                unitBrief: scanedUnitBrief);

                    _barcode.Text = "";
                    _realText = "";

                    // When the open-immediately parameter is on, the marking window opens straight
                    // away for the row just added or merged, provided the good is markable.
                    if (Settings.ParametersService.OpenMarkingWindowImmediatly())
                    {
                        if (MarkingHelpers.IsGoodMarkable(gridRow!.Code,
                                                           _useMarking,
                                                           gridRow!.MarkingList.Count != 0,
                                                           _date.EditValue!.Value,
                                                           out var isRowMarkable))
                        {
                            gridRow.IsRowMarkable = isRowMarkable;

                            OpenMarkingSelectWindow(gridRow);
                        }
                    }

                    _eMarkReceiptGrid.Grid.RefreshData();
                }
                else
                {
                    quantity = 1;

                    var eanCode = "";
                    var scanedCode = code;

                    // Validates the marking code and returns the good found through its GTIN. The
                    // GTIN is returned through eanCode for the error message and the check below.
                    var good = GetGoodFromScanedMark(ref eanCode);

                    if (good == null)
                    {
                        _barcode.Text = "";
                        _realText = "";
                        _barcode.SetFocus();
                        throw new ASException(string.Format(Trade.Common.Resources.BarCodesNotExist, eanCode));
                    }

                    // Marking codes are accepted only for markable goods; here hasMarkings is
                    // always false for the check.
                    if (!MarkingHelpers.IsGoodMarkable(good!.MTCode,
                                                       _useMarking,
                                                       false,
                                                       _date.EditValue!.Value,
                                                       out var isRowMarkable))
                    {
                        throw new ASException(SME.Common.Resources.CPAEmptyOrNotMarkable);
                    }

                    // A marking scan always uses the good's own unit, so a merge joins only rows
                    // with that unit.
                    AddMTToList(good!, ref gridRow, quantity, good.Unit, good.UnitRow!.Brief);

                    _barcode.Text = "";
                    _realText = "";

                    // The scanned code is attached only when a GTIN was extracted and the merged
                    // row is still markable. Because the set is a HashSet, adding the same string
                    // twice keeps one copy.
                    if (!string.IsNullOrWhiteSpace(eanCode))
                    {
                        if (MarkingHelpers.IsGoodMarkable(gridRow!.Code,
                                                           _useMarking,
                                                           gridRow!.MarkingList.Count != 0,
                                                           _date.EditValue!.Value,
                                                           out isRowMarkable))
                        {
                            gridRow!.MarkingList.Add(scanedCode);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
        }

        /// <summary>
        /// Runs three checks in order, each clearing the box and throwing on failure: characters
        /// above 127, a code already present in any row, and an invalid structure. Only after that
        /// is the GTIN extracted.
        /// </summary>
        private MaterialCacheRow? GetGoodFromScanedMark(ref string eanBarCode)
        {
            // Валидируем, что получаем на вход английские буквы
            var inputMessageBytes = Encoding.Unicode.GetBytes(_barcode.Text);

            // Reads UTF-16 code units two bytes at a time, low byte first. For example, Cyrillic
            // 'а' (U+0430) gives the bytes 0x30 and 0x04, which combine to 1072, above 127, so the
            // input is rejected.
            for (int i = 0; i <= inputMessageBytes.Length - 1; i += 2)
            {
                if (((UInt16)((inputMessageBytes[i + 1] << 8) | inputMessageBytes[i])) > 127) // Значение символа больше 127 означает, что это не английская буква.
                {
                    _barcode.Text = "";
                    _realText = "";
                    _barcode.SetFocus();
                    throw new ASException(SME.Common.Resources.KeyboardLanguageForMarkingScanShouldBeEnglish);
                }
            }

            // Проверим есть ли код уже в гриде.
            List<string> inProgressMarkings = _eMarkReceiptList.SelectMany(row => row.MarkingList).ToList();

            // Duplicates are checked against all rows, not just the one that would receive the
            // code.
            if (inProgressMarkings.Any(c => c == _barcode.Text))
            {
                _barcode.Text = "";
                _realText = "";
                _barcode.SetFocus();
                throw new ASException(SME.Common.Resources.ValueIsInList);
            }

            // Валидируем, что Datamatrix имеет корректную структуру
            MarkingHelper.ValidateMarkingCode(_barcode.Text);

            // Sets the ref GTIN and returns the matching good through the out parameter. That good
            // may be null, and ScannerAdd handles the null case.
            eanBarCode = MarkingHelpers.ExtractGTINFromDataMatrix(_barcode.Text, out var good);

            return good;
        }

        private void BarCode_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Collects every character typed into the box since the last reset. BarCode_KeyDown
            // reads this text.
            _realText += e.Text;
        }

        private void BarCode_KeyDown(object? sender, KeyEventArgs e)
        {
            try
            {
                // Enter is processed only without modifier keys, on an editable, non-blank box.
                // Marking it handled keeps the key from being processed further.
                if (e.Key == Key.Enter && Keyboard.Modifiers == ModifierKeys.None && !_barcode.IsReadOnly && !string.IsNullOrWhiteSpace(_barcode.Text))
                {
                    e.Handled = true;
                    // The raw collected text replaces the box text only when it contains the
                    // character with code 29; otherwise the box text is cleaned and used.
                    _barcode.Text = MarkingHelper.CleanScannerSymbols((_realText.Contains((char)29) ? _realText : _barcode.Text));
                    ScannerAdd();
                }
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
                _realText = "";
            }
        }

        /// <summary>
        /// Picks a blank unit code or brief from the good's own unit, then either always appends
        /// (mode "3") or merges (mode "2" merges only into the focused row).
        /// </summary>
        private void AddMTToList(MaterialCacheRow goodsRow, ref EMarkReceiptSpecificationRow? row, decimal quantity,
                                 string unitCode = "", string unitBrief = "")
        {
            if (_rowAddMode == "3") // Не объединять, добавить новую строку!
            {
                AddMTToListNewRow(goodsRow, ref row,
                                  string.IsNullOrWhiteSpace(unitCode) ? goodsRow.Unit : unitCode,
                                  string.IsNullOrWhiteSpace(unitBrief) ? goodsRow.UnitRow!.Brief : unitBrief,
                                  quantity);
            }
            else //Объединить и Объединить в текущей
            {
                AddNewRowOrMergeInner(goodsRow, ref row, _rowAddMode == "2", //Объединить в текущей
                                       string.IsNullOrWhiteSpace(unitCode) ? goodsRow.Unit : unitCode,
                                       string.IsNullOrWhiteSpace(unitBrief) ? goodsRow.UnitRow!.Brief : unitBrief,
                                       quantity);
            }
        }

        private void AddNewRowOrMergeInner(MaterialCacheRow goodRow, ref EMarkReceiptSpecificationRow? row, bool forFocusedRow,
                                           string unitCode, string unitBrief, decimal quantity)
        {
            // In focused-row mode the merge target is the grid's current item. If there is none,
            // nothing is added and row keeps the value passed in.
            if (forFocusedRow && _eMarkReceiptList.Count != 0)
            {
                row = (EMarkReceiptSpecificationRow)_eMarkReceiptTableView.Grid.CurrentItem!;
                if (row == null)
                {
                    return;
                }
            }

            //цикл по всем строкам, включая текущую (если forFocusedRow == false)
            for (int i = 0; i <= _eMarkReceiptList.Count - 1; i++)
            {
                // Without focused-row mode every row is checked; with it, only the row whose RowId
                // matches the focused row.
                if (!forFocusedRow || _eMarkReceiptList[i].RowId == row!.RowId)
                {
                    // A row matches when both the good's Id and the unit code are equal. The first
                    // match gets the quantity added and becomes the returned row.
                    if (goodRow.Id == _eMarkReceiptList[i].Id && unitCode == _eMarkReceiptList[i]!.UnitCode)
                    {
                        row = _eMarkReceiptList[i];
                        FillMTInvGridRow(_eMarkReceiptList[i], goodRow, unitCode, unitBrief, quantity); // Ищем существующую строку и если нашли то обновляем количество
                        var rowHandle = _eMarkReceiptGrid.Grid.GetRowHandleByListIndex(i);
                        _eMarkReceiptGrid.Grid.RefreshRow(rowHandle);
                        return;
                    }
                }
            }

            // No match was found, so a new row is appended, even in focused-row mode.
            AddMTToListNewRow(goodRow, ref row, unitCode, unitBrief, quantity);
        }

        /// <summary>
        /// Appends a filled row with the next RowId, refreshes it in the grid and lets the grid
        /// reconfigure its buttons. The new row is returned through ref.
        /// </summary>
        private void AddMTToListNewRow(MaterialCacheRow goodRow, ref EMarkReceiptSpecificationRow? row,
                                       string unitCode, string unitBrief, decimal quantity)
        {
            row = new EMarkReceiptSpecificationRow();
            FillMTInvGridRow(row, goodRow, unitCode, unitBrief, quantity);
            row.RowId = _maxRowId;
            _eMarkReceiptList.Add(row);
            _maxRowId++;

            var rowHandle = _eMarkReceiptGrid.Grid.GetRowHandleByListIndex(_eMarkReceiptList.Count - 1);
            _eMarkReceiptGrid.Grid.RefreshRow(rowHandle);
            _eMarkReceiptGrid.ConfigureButtons();
        }

        /// <summary>
        /// Good data is copied only when a good is given, the unit is always overwritten, and
        /// quantity is added rather than set. For example, an existing 2 plus a scanned 1 gives 3.
        /// </summary>
        private static void FillMTInvGridRow(EMarkReceiptSpecificationRow eMarkReceiptGridRow, MaterialCacheRow? goodsRow,
                                             string unitCode, string unitBrief, decimal quantity = 1)
        {
            if (goodsRow != null)
            {
                eMarkReceiptGridRow.Id = goodsRow.Id;
                eMarkReceiptGridRow.Code = goodsRow.MTCode;
                eMarkReceiptGridRow.Name = goodsRow.Caption;
            }

            eMarkReceiptGridRow.UnitCode = unitCode;
            eMarkReceiptGridRow.UnitBrief = unitBrief;
            eMarkReceiptGridRow.Quantity += quantity;
        }

        /// <summary>
        /// Saves when the document is unsaved or changed, and aborts if the save fails. It then
        /// loads the device's credentials, sends one item per row to the receipt service and, on
        /// success, stores the returned receipt number in the document.
        /// </summary>
        private void ExportEMarkReceipt_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!PO.StoredInDb || IsChanged)
                {
                    if (!SaveDocument(false))
                    {
                        return;
                    }
                }

                // The device code is a per-user parameter. If it is blank, an error naming the
                // user and the missing field is thrown.
                var deviceCode = Settings.ParametersService.EMarkReceiptDevice();
                if (string.IsNullOrWhiteSpace(deviceCode))
                {
                    throw new ASException(string.Format(Trade.Common.Resources.UserFieldIsEmpty, Settings.LoginService.UserName, Trade.Common.Resources.EMarkReceiptDevice));
                }

                // Loads the directory entry for that device, which supplies the token, refresh
                // token, CRN and device id for the client.
                var eMarkReceiptApp = Settings.DirectoryService.Load<Common.Models.Directories.EMarkReceiptApp>(DirectoryTypeSE.EMarkReceipt, deviceCode, true, true)!;

                var client = new EMarkApiClient(new EMarkOptions
                {
                    Token = eMarkReceiptApp.Token,
                    RefreshToken = eMarkReceiptApp.RefreshToken,
                    CRN = eMarkReceiptApp.CRN,
                    Datamatrix_file_id = eMarkReceiptApp.DeviceId,
                });

                var printRequest = new EMarkReceiptClient.Models.PrintRequest
                {
                    receipt = [],
                };

                foreach (var row in _eMarkReceiptList)
                {
                    // Every row must carry at least one marking. An empty set gives null here and
                    // stops the whole export before anything is sent.
                    var markingCode = row.MarkingList.FirstOrDefault()!;
                    if (string.IsNullOrWhiteSpace(markingCode))
                    {
                        throw new ASException(Trade.Common.Resources.ErrorsInList);
                    }

                    // The GTIN is taken from the first marking. A code that starts with "01" and
                    // has 16 numeric leading characters gives characters 2 to 15; for example,
                    // "0104601234567890…" gives "04601234567890". Any other code gives its first
                    // 14 characters. Quantity is converted to an integer with Convert.ToInt32.
                    printRequest.receipt.Add(new EMarkReceiptItem
                    {
                        product_name = row.Name,
                        quantity = Convert.ToInt32(row.Quantity),
                        measurement_unit = row.UnitBrief,
                        tnved = row.CPACode,
                        gtin = (markingCode.StartsWith("01") && markingCode.Substring(0, 16).IsNumeric()) ? markingCode.Substring(2, 14) : markingCode.Substring(0, 14),
                        emarks = row.MarkingList.ToList(),
                    });
                }

                // The print call is synchronous, and its result reports success together with the
                // receipt id.
                var res = client.Print(printRequest);

                // The toast's caption is also used as its history description, and its text
                // becomes the history details below.
                var pnVM = new ToastNotificationViewModel()
                {
                    Caption = Trade.Common.Resources.EMarkReceiptDoc,
                    HistoryItem = new HistoryItem(HistoryItem.ItemCategory.AdditionalInformation),
                };
                pnVM.HistoryItem.Description = pnVM.Caption;

                if (res.succeed)
                {
                    // Writes only the receipt number field to the stored document, without an
                    // access check and with a log comment carrying the receipt id, and keeps the
                    // returned timestamp in PO.TS.
                    PO.TS = Settings.DocumentService.EditFields(PO.ISN, [
                         new PropertyWithValue
                        {
                            Name = nameof(EMarkReceipt.EMarkReceiptNumber),
                            Value = res.receipt_id.ToString()
                        }
                    ],
                    new StoreRequest
                    {
                        WithoutAccessCheck = true,
                        LogComment = SME.Common.Resources.VatExport
                            + " "
                            + Trade.Common.Resources.EMarkReceiptApp
                            + " - N" + res.receipt_id,
                    });
                    // Showing the number and re-running SetControlsReadonly locks the document and
                    // turns the export button off.
                    _eMarkReceiptNumber.Text = res.receipt_id.ToString();

                    SetControlsReadonly();

                    pnVM.Text = $"{SME.Common.Resources.OperationSucceeded}{Environment.NewLine}{Trade.Common.Resources.EMarkReceiptNumber}{res.receipt_id}";
                    pnVM.Image = ImageService.GetImage("eMarkAccept_32.svg")!;
                    pnVM.HistoryItem.Icon = "eMarkAccept_16.svg";
                }
                else
                {
                    // A failed print changes nothing in the document; only the error toast is
                    // shown.
                    pnVM.Text = SME.Common.Resources.OperationNotSucceededTryAgain;
                    pnVM.Image = ImageService.GetImage("eMarkError_32.svg")!;
                    pnVM.HistoryItem.Icon = "eMarkError_16.svg";
                }

                pnVM.HistoryItem.Details = pnVM.Text;

                Settings.HostingEnvironment.ShowNotificationAsync(pnVM);
            }
            catch (Exception ex)
            {
                // Service exceptions are rethrown as ASException with the same message rather than
                // passed to ErrorHandler.
                if (ex is EMarkReceiptClient.Exceptions.EMarkApiException exArc)
                {
                    throw new ASException(exArc.Message);
                }

                Settings.ErrorHandler(ex, true);
            }
        }

        protected override void OnF8()
        {
            // F8 goes through the same path as the button and is ignored while the button is
            // disabled.
            On_CodeEnterClick();
        }
        #endregion

        #region On Click handlers

        /// <summary>
        /// Открытие окна кодов маркировки для текущей строки
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectMarking_Click(object sender, RoutedEventArgs e)
        {
            // Works only on the grid's current item. Non-markable goods get the same error or
            // message as in the drop-down handler, and the grid is refreshed after the window
            // closes.
            try
            {
                if (_eMarkReceiptTableView.Grid.CurrentItem != null)
                {
                    var row = (EMarkReceiptSpecificationRow)_eMarkReceiptTableView.Grid.CurrentItem;
                    if (row == null)
                    {
                        return;
                    }

                    // The markability flag is discarded here, so the row's IsRowMarkable keeps its
                    // previous value when the window opens.
                    if (!MarkingHelpers.IsGoodMarkable(row.Code,
                                                       _useMarking,
                                                       row.MarkingList.Count != 0,
                                                       _date.EditValue!.Value,
                                                       out _))
                    {
                        if (string.IsNullOrWhiteSpace(row.Code))
                        {
                            throw new ASException(SME.Common.Resources.ValidateEmptyCode); // Пустой отменяем обработку
                        }
                        else
                        {
                            MessageBox.Show(SME.Common.Resources.NotMarkable, Trade.Common.Resources.ProgramName, MessageBoxButton.OK, MessageBoxImage.Information, MessageBoxResult.OK);
                        }

                        return;
                    }

                    OpenMarkingSelectWindow(row);

                    _eMarkReceiptGrid.Grid.RefreshData();
                }
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
        }

        /// <summary>
        /// Adds a good by its code, or through a browser when the box is blank. Rows are added or
        /// merged with quantity 0.
        /// </summary>
        private void On_CodeEnterClick()
        {
            if (_codeEnter == null || !_codeEnter.IsEnabled)
            {
                return;
            }

            _barcode.DoValidate();

            try
            {
                var code = _barcode.Text.Trim();

                // A blank code needs a valid date before the goods browser opens. Cancelling the
                // browser clears the box and returns without adding anything.
                if (string.IsNullOrWhiteSpace(code))
                {
                    if (!_date.DoValidate() || !_date.EditValue.HasValue)
                    {
                        _date.SetFocus();
                        throw new ASException(SME.Common.Resources.ValidateEmptyDate);
                    }

                    var dataView = new GoodsFilter(true);

                    ModalBrowser browser = new ModalBrowser(dataView)
                    {
                        Owner = this,
                        WindowStartupLocation = WindowStartupLocation.CenterOwner,
                    };

                    var result = browser.Show();
                    if (result)
                    {
                        code = dataView.ValueMember(browser.SelectedRowIndex);
                    }
                    else
                    {
                        _barcode.Text = "";
                        _realText = "";
                        _barcode.SetFocus();
                        return;
                    }
                }

                // Codes longer than 20 characters are rejected with an error that quotes the limit
                // of 20.
                if (code.Length > 20)
                {
                    throw new ASException(string.Format(Trade.Common.Resources.ErrMTCodeLen, 20, code));
                }

                // The code must match a cached material; otherwise focus returns to the box and an
                // error is thrown.
                var good = TradeSettings.TradeCacheService.Material.GetItem(code);
                if (good == null)
                {
                    _barcode.SetFocus();
                    throw new ASException(string.Format(Trade.Common.Resources.MTEgineInavidMaterial, code));
                }

                EMarkReceiptSpecificationRow? gridRow = null;
                AddMTToList(good, ref gridRow, 0);

                _barcode.Text = "";
                _realText = "";
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
        }

        private void CodeEnter_Click(object sender, RoutedEventArgs e)
        {
            On_CodeEnterClick();
        }
        #endregion

        #region Additional columns
        /// <summary>
        /// On each focus change, the unit column is rebound to the units of the newly focused row's
        /// good.
        /// </summary>
        private void EMarkReceiptTableView_FocusedRowHandleChangedEventArgs(object sender, FocusedRowHandleChangedEventArgs e)
        {
            var focusedRowHandle = _eMarkReceiptTableView.FocusedRowHandle;

            var focusedRow = (EMarkReceiptSpecificationRow)_eMarkReceiptGrid.Grid.GetRow(focusedRowHandle)!;

            if (focusedRow != null)
            {
                ChangeColumnAdditonalView(focusedRow.Code);
            }
        }

        private void ChangeColumnAdditonalView(string? mtCode)
        {
            // A null or blank code is passed as an empty string to the units view.
            _unitCodeCol.DataView = new MTQntUnits(string.IsNullOrWhiteSpace(mtCode) ? "" : mtCode);
        }
        #endregion

        #region Store/Restore settings
        /// <summary>
        /// The grid layout is stored under the same registry key as the window settings and
        /// restored the same way below.
        /// </summary>
        protected override void StoreSettings(RegistryKey rk)
        {
            base.StoreSettings(rk);
            _eMarkReceiptGrid.StoreSettings(rk);
        }

        protected override void RestoreSettings(double defaultWidth, double defaultHeight, RegistryKey rk)
        {
            base.RestoreSettings(defaultWidth, defaultHeight, rk);
            _eMarkReceiptGrid.RestoreSettings(rk);
        }
        #endregion

        #region Predefined classes
        public partial class EMarkReceiptSpecificationRow : DocumentGridRow
        {
            /// <summary>
            /// Uses the given set as the row's marking list.
            /// </summary>
            public EMarkReceiptSpecificationRow(HashSet<string>? markingList)
            {
                _markingList = markingList!;
            }

            public EMarkReceiptSpecificationRow() { }

            /// <summary>
            /// Passes the owning window to the base grid row.
            /// </summary>
            public EMarkReceiptSpecificationRow(EMarkReceiptWindow docWindow)
                : base(docWindow)
            { }

            /// <summary>
            /// Registers validators for Code and UnitCode once for the type. Both read the column
            /// rules from the shared document definition.
            /// </summary>
            static EMarkReceiptSpecificationRow()
            {
                RegisterPropertyValidators(typeof(EMarkReceiptSpecificationRow), true, new()
                {
                    { nameof(Code), (row, info) => ValidateCode((EMarkReceiptSpecificationRow)row, info) },
                    { nameof(UnitCode), (row, info) => ValidateUnitCode((EMarkReceiptSpecificationRow)row, info) },
                });
            }

            private static void ValidateCode(EMarkReceiptSpecificationRow row, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
                => TradePropertyValidator.ValidateMaterialCode(row.Code, info,
                    Common.Documents.Definition.TradeAllDocDefinitions.EMarkReceipt.Grids["MTList"].Columns["Code"]);

            /// <summary>
            /// Unit validation depends on both the unit code and the good's code.
            /// </summary>
            private static void ValidateUnitCode(EMarkReceiptSpecificationRow row, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
                => TradePropertyValidator.ValidateGoodUnitCode(row.UnitCode, row.Code, info,
                    Common.Documents.Definition.TradeAllDocDefinitions.EMarkReceipt.Grids["MTList"].Columns["UnitCode"]);

            /// <summary>
            /// -1 means "no good", the same value CellValueChanged sets when a code is cleared or
            /// not found.
            /// </summary>
            [ObservableProperty]
            private int _id = -1;

            /// <summary>
            /// Code carries the validation-notify attribute with UnitCode as its argument, since
            /// the unit validator reads both fields.
            /// </summary>
            [ObservableProperty]
            [NotifyPropertyChangedForValidationAttribute(
                nameof(UnitCode))]
            private string _code;

            [ObservableProperty]
            private string _name;

            [ObservableProperty]
            [NotifyPropertyChangedForValidationAttribute]
            private string _unitCode;

            [ObservableProperty]
            private string _unitBrief;

            [ObservableProperty]
            [NotifyPropertyChangedForValidationAttribute]
            private decimal _quantity;

            [ObservableProperty]
            private short _rowNum;

            [ObservableProperty]
            private string _cPACode;

            [ObservableProperty]
            private string _barcode;

            [ObservableProperty]
            private int _rowId;

            /// <summary>
            /// Marking codes for this row. Being a set, it holds each string at most once, and its
            /// count drives Quantity after the marking window or group addition.
            /// </summary>
            [ObservableProperty]
            private HashSet<string> _markingList = [];

            [ObservableProperty]
            private bool _isRowMarkable;

            /// <summary>
            /// Backs the marking column, which the grid binds by this property's name.
            /// </summary>
            [ObservableProperty]
            private string _markingStatus = "";
        }

        /// <summary>
        /// Result list for the group search window. It gathers goods as rows keyed by code, and the
        /// caller moves them into the document grid.
        /// </summary>
        public class EMarkReceiptFilteredSearchList : IResultList
        {
            public IEnumerable<DocumentGridRow> ItemsSource => _itemSource;

            private readonly ObservableCollection<EMarkReceiptSpecificationRow> _itemSource = [];

            /// <summary>
            /// Builds a new column list on each read. Only the quantity column is editable,
            /// formatted with 13 digits and 3 decimals.
            /// </summary>
            public List<FilteredSearchGridColumn> Columns {
                get {
                    return
                    [
                        new FilteredSearchGridColumn
                        {
                            Header = TradeAllDocDefinitions.EMarkReceipt.Grids["MTList"].Columns["Code"].Caption,
                            FieldName = "Code",
                            CustomWidth = 125
                        },
                        new FilteredSearchGridColumn
                        {
                            Header = TradeAllDocDefinitions.EMarkReceipt.Grids["MTList"].Columns["Name"].Caption,
                            FieldName = "Name",
                            CustomWidth = 300
                        },
                        new FilteredSearchGridColumn
                        {
                            Header = TradeAllDocDefinitions.EMarkReceipt.Grids["MTList"].Columns["Quantity"].Caption,
                            FieldName = "Quantity",
                            AllowEditing = true,
                            NumericFormat = DecimalExtension.GetCurrencyFormat(13, 3)
                        },
                    ];
                }
            }

            /// <summary>
            /// Returns the index of an existing row with the same code, or appends a new row with
            /// quantity 0. For example, adding codes A, B, then A again returns 0, 1, 0. An unknown
            /// code returns -1 and adds nothing.
            /// </summary>
            public int AddToItemsSource(object key, params object[] args)
            {
                var mtCode = (string)key!;

                var index = _itemSource.FindIndex(x => x.Code == mtCode);

                if (index == -1)
                {
                    var good = TradeSettings.TradeCacheService.Material.GetItem(mtCode);
                    if (good is null)
                    {
                        return -1;
                    }

                    var row = new EMarkReceiptSpecificationRow
                    {
                        Id = good.Id,
                        Code = good.MTCode,
                        Name = good.Caption,
                        UnitCode = good.Unit,
                        UnitBrief = good.UnitRow!.Brief,
                        Quantity = 0,
                    };
                    _itemSource.Add(row);

                    index = _itemSource.Count - 1;
                }

                return index;
            }
        }
        #endregion
    }
}
