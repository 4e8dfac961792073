/*
 * Provides the editing window for a retail revaluation document. The user picks a date, a retail
 * storage and optionally a price type, then fills a grid of goods rows, each with a quantity, a
 * current retail cost and a new cost. Rows reach the shared _mtRevaluationRetailList in several
 * ways: barcode scan, typed code, file import, group search, loading the whole stock of the
 * storage, blank grid rows, or copying from a base move or income document. LoadDataToControls
 * copies PO.MTList into that list, and FillDocument copies it back, with _maxRowID carried as the
 * next row id. Changing the price type, running the price formation dialog or changing a row's
 * unit recomputes new costs in place, and AddItemsToRibbon must create the ribbon buttons before
 * the toolbar, report and loading code touch them.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Constants;
using QuataVik.SME.Common.CustomTypes;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Core.UI.Extensions;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.PersistableObject;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Client.Data.DropDowns;
using QuataVik.SME.Trade.Client.Data.Reports;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Documents.Definition;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Helpers;
using static QuataVik.SME.Trade.UI.Helpers.TerminalHelper;
using CommunityToolkit.Mvvm.ComponentModel;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using static QuataVik.SME.Core.UI.Settings;
using Resources = QuataVik.SME.Common.Resources;
using TradeResources = QuataVik.SME.Trade.Common.Resources;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using DocumentDescriptionMode = QuataVik.SME.Common.Constants.Common.DocumentDescriptionMode;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.Documents
{
    [DocumentWindow(23)]
    public partial class MTRevaluationRetailWindow : TradeDocumentWindow<MTRevaluationRetail>
    {
        #region UI Elements

        /// <summary>
        /// Selector for the base document. Its key value is the base document's Guid, handled by
        /// BaseDocument_EditKeyValueChanged, and its text is written only through the BaseDocument
        /// setter.
        /// </summary>
        private DropDownCommentControl _baseDocumentControl;
        /// <summary>
        /// Storage drop-down shared by every lookup of retail prices and stock. Several handlers
        /// set it read-only once the list has rows. SetControlsState or a row delete makes it
        /// editable again when the list is empty.
        /// </summary>
        private DropDownControl _storage;
        /// <summary>
        /// Entry box for a barcode or a material code. The scanner or the keyboard fills it,
        /// ScannerAdd reads it as a barcode, On_CodeEnterClick reads it as a material code, and
        /// both clear it after a successful add.
        /// </summary>
        private TextEditExt _barCode;
        /// <summary>
        /// F8 button that adds a good by material code, or opens a goods browser when the entry box
        /// is empty. SetControlsReadonly disables it in read-only view.
        /// </summary>
        private Button _codeEnter;
        /// <summary>
        /// Currency drop-down. SetControlsReadonly makes it read-only in every mode except delete,
        /// and its code is passed to each PriceHelper lookup of a new cost.
        /// </summary>
        private DropDownControl _currCode;
        /// <summary>
        /// Price type drop-down. A change runs PriceType_EditValueChanged, which sets
        /// _isPriceTypeWithVAT and the exchange rate and can reprice every row. When it is blank,
        /// LoadMTList and CreateBasedOnDoc fill NewCost from the source price instead.
        /// </summary>
        private DropDownControl _priceType;

        /// <summary>
        /// Comment box whose list comes from the cached standard comment captions. CreateBasedOnDoc
        /// overwrites it with the base document's comment.
        /// </summary>
        private ComboBoxEditExt _comment;

        /// <summary>
        /// Document owner. It defaults to the logged-in user on new and after-save documents, and
        /// ConstructUI hides it for non-admins when the parameters deny access to other owners'
        /// documents.
        /// </summary>
        private DropDownControl _owner;

        //Buttons on the Grid above			
        private BarEditItemExt _loadMTList;
        /// <summary>
        /// Grid toolbar button that asks for confirmation and then opens the percent-and-rounding
        /// dialog, which rewrites NewCost for every row.
        /// </summary>
        private BarEditItemExt _newPriceFormation;

        //Goods grid
        private DocumentGridControl _mtRevaluationRetailGrid;
        /// <summary>
        /// View of the goods grid. CellValueChanged is hooked here rather than on the grid, and
        /// AddNewRowOrMergeInner reads the focused item through it.
        /// </summary>
        private TableView _mtRevaluationRetailTableView;

        //Search and filter control
        private BarEditItemExt _filteredSearch;

        // columns of grids
        private DocumentGridColumn _mtCodeCol;
        /// <summary>
        /// Read-only name column; the row's OnMTCodeChanged fills the name from the material cache.
        /// </summary>
        private DocumentGridColumn _mtNameCol;
        private DocumentGridColumn _unitBriefCol;
        /// <summary>
        /// Quantity column. The merge and search paths add to a row's quantity instead of replacing
        /// it.
        /// </summary>
        private DocumentGridColumn _quantityCol;
        /// <summary>
        /// Shows Cost, the current retail price. It cannot be typed into, but its drop-down,
        /// handled in MTRevaluationRetailGrid_ClickDropDown, lets the user pick a price from the
        /// MTRetailQtyAndPrice browser.
        /// </summary>
        private DocumentGridColumn _oldCostCol;
        /// <summary>
        /// Shows NewCost, the price the revaluation sets. Price type changes, price formation, unit
        /// changes and each add path write it.
        /// </summary>
        private DocumentGridColumn _newCostCol;

        #endregion UI Elements

        //Store the VAT type for price type
        private bool _isPriceTypeWithVAT;

        /// <summary>
        /// Backing collection for the goods grid and the single source of rows for FillDocument.
        /// Every add, clear and move works on this list and then refreshes the grid.
        /// </summary>
        private ObservableCollection<MTRevaluationRetailSpecificationRow> _mtRevaluationRetailList = [];
        /// <summary>
        /// Next row id counter, saved as PO.MaxRowID and restored from it. Most add paths assign it
        /// and then increment it, and several clear paths reset it to zero.
        /// </summary>
        private int _maxRowID;

        /// <summary>
        /// Guid of the base document, or Guid.Empty when there is none. LoadDataToControls writes
        /// this field directly, while user changes go through the BaseISN property, which can
        /// prompt to refill the rows.
        /// </summary>
        private Guid _baseISN = Guid.Empty;
        /// <summary>
        /// Base document loaded for _baseISN; reading and writing it goes through the BaseDocument
        /// property so the selector text stays in step.
        /// </summary>
        private TradeDocument? _baseDocument;
        /// <summary>
        /// Rate and base that convert price list prices into document prices as price × Rate /
        /// Base. PriceType_EditValueChanged resets both to one for the "AMD" price list currency.
        /// </summary>
        private ExchangeRate _exchangeRate = new ExchangeRate();

        /// <summary>
        /// Jump-to report button. AddItemsToRibbon creates it, and AddToolbarItems,
        /// LoadDataToControls, SetReportBarButtonsProperties and SetReportBarButtonsEnable then
        /// dereference it.
        /// </summary>
        private ReportBarButtonItem? _barButtonJumpTo;

        /// <summary>
        /// Print label. 
        /// </summary>
        private BarButtonItem? _barButtonPrintLabel;

        /// <summary>
        /// Import Barcodes from text files. 
        /// </summary>
        private BarButtonItem? _barButtonImportFromFile;

        /// <summary>
        /// Report button for Material operation journal for retail storage.
        /// </summary>
        private ReportBarButtonItem? _barButtonGoodsRetailOperationJournal;

        /// <summary>
        /// Actions bar
        /// </summary>
        private BarSubItem? _barSubItemJournals = new BarSubItem();
        /// <summary>
        /// Actions drop-down that groups the jump-to and print-label links. AddItemsToRibbon fills
        /// it and also adds it to the quick toolbar.
        /// </summary>
        private BarSubItem? _barSubItemActions = new BarSubItem();

        #region Window properties

        /// <summary>
        /// Default window size; the minimums below keep the grid usable when the window is resized.
        /// </summary>
        protected override double WidthValue => 1240;
        protected override double HeightValue => 440;

        protected override double MinWidthValue => 600;
        protected override double MinHeightValue => 250;

        #endregion Window properties

        #region Constructor

        public MTRevaluationRetailWindow() : base() { }

        public MTRevaluationRetailWindow(MTRevaluationRetail doc) : base(doc) { }

        #endregion Constructor

        #region IPOWindow Members

        /// <summary>
        /// Builds the layout in display order: the header group with date and number, the base
        /// document selector, storage, the barcode row, then a General tab holding currency, price
        /// type, comment, owner and the goods grid. It also wires every event handler. Data loading
        /// and the other overrides use the controls created here.
        /// </summary>
        protected override void ConstructUI()
        {
            base.ConstructUI();

            LayoutGroup mainGroup = AddLayoutGroup();

            // Document date. Every price, stock and exchange-rate lookup below uses
            // _date.EditValue.Value, so most add paths validate the date first.
            _date = AddDateControl(mainGroup, Definition.Fields["DocDate"]);
            _date.Margin = new Thickness(0, 0, 10, 0);

            // The document number edit gets a magic button whose tooltip offers the next document
            // numbers; DocNum_MagicClick and DocNum_EditValueChanged handle it.
            _docNum = AddButtonEditControl(mainGroup, Definition.Fields["DocNum"], 1);
            _docNum.AllowMagicButton = true;
            _docNum.MagicToolTip = CommonResources.DocNextNumbers;
            _docNum.MagicClick += new ButtonEditExt.MagicClickEventHandler(this.DocNum_MagicClick);
            _docNum.EditValueChanged += new EditValueChangedEventHandler(this.DocNum_EditValueChanged);

            // The base document journal is limited to Definition.BaseDocTypes, starts on the first
            // of those types and shows documents that are draft or processed.
            DocumentsJournal baseDocumentsDialog = new DocumentsJournal(this, ReportTypesSE.AllDocument, Definition.BaseDocTypes)
            {
                DocType = Definition.BaseDocTypes.First().ToString(),
                DocState = DocumentStateSE.DraftOrProcessed.ValueUI
            };
            _baseDocumentControl = AddDropDownCommentControl(null, CommonResources.BaseDoc, false, baseDocumentsDialog, 50, HorizontalAlignment.Stretch, "", "BaseDocument");
            _baseDocumentControl.ShowClearButton = true;
            _baseDocumentControl.ShowSearchButton = true;
            // The text is not editable, so the only way to set a base document is through the
            // journal, which raises EditKeyValueChanged with the chosen Guid.
            _baseDocumentControl.IsTextEditable = false;
            _baseDocumentControl.ClickDropDown += new DropDownCommentControl.ClickDropDownEventHandler(BaseDocumentControl_ClickDropDown);
            _baseDocumentControl.EditKeyValueChanged += new DropDownCommentControl.EditKeyValueChangedEventHandler(BaseDocument_EditKeyValueChanged);
            _baseDocumentControl.BtnClearClicked += new DropDownCommentControl.BtnClearClickedEventHandler(BaseDocumentDelete_Click);
            _baseDocumentControl.BtnSearchClicked += new DropDownCommentControl.BtnSearchClickedEventHandler(BaseDocumentSearch_Click);

            // The storage list is built with view-or-operation access checking.
            // Storage_EditValueChanged also checks, after each valid change, whether the storage
            // is available to the user.
            _storage = AddDropDownControl(null, Definition.Fields["Storage"], new Storages(checkViewOrOperationAccess: true));
            _storage.EditValueChanged += new DropDownControl.EditValueChangedEventHandler(this.Storage_EditValueChanged);

            LayoutGroup barCodeLayoutGroup = AddLayoutGroup();

            _barCode = AddStringControl(barCodeLayoutGroup, CommonResources.BarCode + " (F2)", false, 20);
            _barCode.NullText = TradeResources.BarCodeAndCodeInputNullText;
            // Enter in this box runs the same barcode path as the scanner; see BarCode_KeyDown.
            _barCode.KeyDown += new KeyEventHandler(this.BarCode_KeyDown);

            // The F8 in the caption matches OnF8, which runs the same handler as the button click.
            string buttonText = TradeResources.cmdCodeEnter + " (F8)";           
            _codeEnter = AddButton(barCodeLayoutGroup, caption: buttonText, tooltip: buttonText);
            _codeEnter.Margin = new Thickness(0, 0, 18, 0);
            _codeEnter.Click += new RoutedEventHandler(this.CodeEnter_Click);

            DXTabControl tabControl = AddTabControl(null);

            LayoutGroup tabGroup1 = AddTabbedGroup(tabControl, CommonResources.General, name: "General", prefix: "Tab");

            _currCode = AddDropDownControl(tabGroup1, Definition.Fields["CurrCode"], new Currency());

            _priceType = AddDropDownControl(tabGroup1, Definition.Fields["PriceType"], new PriceTypes("AMD"));
            // The handler reprices existing rows only after the user confirms; the new price type
            // always sets the VAT flag and exchange rate used later.
            _priceType.EditValueChanged += new DropDownControl.EditValueChangedEventHandler(this.PriceType_EditValueChanged);

            _comment = AddComboBoxControl(tabGroup1, Definition.Fields["Comment"], TradeSettings.TradeCacheService.StandardComments.GetCaptionsList());

            _owner = AddDropDownControl(tabGroup1, Definition.Fields["Owner"], new UsersFilter());
            _owner.CodeWidth = 12;
            _owner.ShowComment = false;
            _owner.InnerCodeEdit.Width = _owner.InnerCodeEdit.MinWidth;
            // For a non-admin who may not see other owners' documents, the whole owner layout item
            // is collapsed, so the default owner set in OnNew stays as it is.
            if (!TradeSettings.LoginService.IsAdmin && TradeSettings.ParametersService.DenyAccessToOtherOwnerDocs())
            {
                if (_owner.Parent is LayoutItemWithRequired layoutItem)
                {
                    layoutItem.Visibility = Visibility.Collapsed;
                }
            }

            // The grid binds to Definition.Grids["MTList"], and IsRequired marks it as a field
            // that must have content.
            _mtRevaluationRetailGrid = AddGrid(tabGroup1, Definition.Grids["MTList"], HorizontalAlignment.Stretch, VerticalAlignment.Stretch);
            _mtRevaluationRetailGrid.IsRequired = true;

            _mtRevaluationRetailGrid.AllowMoveUp = true;
            _mtRevaluationRetailGrid.AllowMoveDown = true;
            // Row duplication is turned off. Moving up and down is allowed, but the move handlers
            // refuse it while the grid is sorted or filtered.
            _mtRevaluationRetailGrid.AllowDuplicate = false;

            _mtRevaluationRetailGrid.AddingRow += new DocumentGridControl.AddingRowEventHandler(this.MTRevaluationRetailGrid_AddingRow);
            _mtRevaluationRetailGrid.MovingRowUp += new DocumentGridControl.MovingRowUpEventHandler(this.MTRevaluationRetailGrid_MovingRowUp);
            _mtRevaluationRetailGrid.MovingRowDown += new DocumentGridControl.MovingRowDownEventHandler(this.MTRevaluationRetailGrid_MovingRowDown);
            _mtRevaluationRetailGrid.DeletedRow += new DocumentGridControl.DeletedRowEventHandler(this.MTRevaluationRetailGrid_DeletedRow);
            _mtRevaluationRetailGrid.ClickDropDown += new DocumentGridControl.ClickDropDownEventHandler(this.MTRevaluationRetailGrid_ClickDropDown);

            // Cell edits are handled on the table view; the handler looks up the edited row
            // through the grid by row handle.
            _mtRevaluationRetailTableView = _mtRevaluationRetailGrid.View;
            _mtRevaluationRetailTableView.CellValueChanged += new CellValueChangedEventHandler(this.MTRevaluationRetailTableView_CellValueChanged);

            // SIM-A12513
            _loadMTList = _mtRevaluationRetailGrid.AddButton(QuataVik.SME.Core.UI.Constants.ImageURIs.FillDown16, CommonResources.ButtonLoad);
            // Load fills the list with the storage's whole stock on the document date, after
            // asking whether to replace existing rows.
            _loadMTList.Click += this.LoadMTList_Click;

            _newPriceFormation = _mtRevaluationRetailGrid.AddButton(QuataVik.SME.Core.UI.Constants.ImageURIs.RefreshSmall16, TradeResources.ChangeNewPrices, width: 150);
            _newPriceFormation.Click += this.NewPriceFormation_Click;

            // Group addition opens a filtered search window whose basket rows are merged into the
            // list.
            _filteredSearch = _mtRevaluationRetailGrid.AddButton(TradeResources.GroupAddition, TradeResources.GroupAddition, TradeResources.GroupAddition);
            _filteredSearch.Click += this.FilteredSearch_Click;

            _mtRevaluationRetailGrid.AddRowIndicator();
            // The goods code column lists goods only. Its text is not editable, so codes come from
            // the drop-down, and CellValueChanged rejects a code already present in another row.
            _mtCodeCol = _mtRevaluationRetailGrid.AddDropDownColumn(Definition.Grids["MTList"].Columns["MTCode"], new DropDown.GoodsFilter(true, ItemTypesSE.Goods.Value));
            ((ButtonEditSettings)_mtCodeCol.EditSettings).IsTextEditable = false;
            _mtCodeCol.Width = 125;
            _mtNameCol = _mtRevaluationRetailGrid.AddStringColumn(Definition.Grids["MTList"].Columns["MTName"]);
            _mtNameCol.ReadOnly = true;
            _mtNameCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
            // The unit column is read-only for typing. Its drop-down button opens a unit browser
            // in MTRevaluationRetailGrid_ClickDropDown, which also rescales the row's prices.
            _unitBriefCol = _mtRevaluationRetailGrid.AddDropDownColumn(Definition.Grids["MTList"].Columns["UnitBrief"], glyphKind: DevExpress.Xpf.Editors.GlyphKind.Next); //SIM-A14193
            _unitBriefCol.ReadOnly = true;
            ((ButtonEditSettings)_unitBriefCol.EditSettings).IsTextEditable = false;
            _quantityCol = _mtRevaluationRetailGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["Quantity"]);
            _quantityCol.AllowEditing = DevExpress.Utils.DefaultBoolean.Default;
            // Old cost cannot be edited but stays focusable, so its drop-down browser in
            // MTRevaluationRetailGrid_ClickDropDown can still be used.
            _oldCostCol = _mtRevaluationRetailGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["Cost"]);
            _oldCostCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
            _oldCostCol.AllowFocus = true; //SIM-A18746
            _newCostCol = _mtRevaluationRetailGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["NewCost"]);
            // A new empty collection is created here; LoadDataToControls binds it as the grid's
            // ItemsSource.
            _mtRevaluationRetailList = [];

            // Every column gets sorting and checked-list filtering. This is why the move handlers
            // compare VisibleRowCount and SortInfo before reordering the list.
            foreach (GridColumn column in _mtRevaluationRetailGrid.Grid.Columns)
            {
                column.AllowSorting = DevExpress.Utils.DefaultBoolean.True;
                column.AllowColumnFiltering = DevExpress.Utils.DefaultBoolean.True;
                column.FilterPopupMode = DevExpress.Xpf.Grid.FilterPopupMode.CheckedList;
            }
        }

        protected override bool AllowPrint()
        {
            return true;
        }

        /// <summary>
        /// Printing is allowed even for a new, unsaved document.
        /// </summary>
        protected override bool AllowPrintOnNew()
        {
            return true;
        }

        /// <summary>
        /// Prepares a new document: today's date and the current user as owner. Unless the window
        /// copies another document, it then either applies the default storage or, when a base
        /// document was already set, fills rows from it.
        /// </summary>
        protected override void OnNew()
        {
            base.OnNew();

            _date.EditValue = HostingEnvironment.CurrentDate;
            _owner.Code = TradeSettings.LoginService.UserName;

            // A copied document keeps the copied storage and rows, so none of the defaults below
            // are applied.
            if (_viewMode != WindowViewMode.Copy)
            {
                if (_baseISN == Guid.Empty)
                {
                    // The default storage is applied only when the parameter is not blank, the
                    // cached storage is a retail one and the server reports it as available to the
                    // user. Otherwise the storage stays empty.
                    var défaultStorage = TradeSettings.ParametersService.DefaultStorage();
                    if (!string.IsNullOrWhiteSpace(défaultStorage))
                    {
                        var stor = TradeSettings.TradeCacheService.Storage.GetItem(défaultStorage);
                        if (stor?.Retail ?? false)
                        {
                            var isAvail = TradeSettings.CreateTradeClient().CommonServices.IsStorageAvailable(défaultStorage, -1);
                            if (isAvail is true)
                            {
                                _storage.Code = défaultStorage;
                            }
                        }
                    }
                }
                else if (BaseDocument is not null)
                {
                    // Reached when the window was opened with a base document already chosen; rows
                    // are built from it without the confirmation that the BaseISN setter asks for.
                    CreateBasedOnDoc();
                }
            }

        }

        /// <summary>
        /// Resets the window for the next document after a save: rows and row counter are cleared,
        /// the price type is emptied and the owner goes back to the current user.
        /// </summary>
        protected override void OnNewAfterSave()
        {
            base.OnNewAfterSave();
            _mtRevaluationRetailList.Clear();

            _priceType.Code = "";
            
            _maxRowID = 0;
            _owner.Code = TradeSettings.LoginService.UserName;
        }

        /// <summary>
        /// When entering edit mode, a missing number gets the next number and a missing date gets
        /// today's date. Focus then goes to the number field when the window is activated.
        /// </summary>
        protected override void OnEdit()
        {
            base.OnEdit();

            if (string.IsNullOrWhiteSpace(_docNum.Text))
            {
                SetNextDocumentNumber();
            }
            if (!_date.EditValue.HasValue)
            {
                _date.EditValue = HostingEnvironment.CurrentDate;
            }
            // SIM-A15445
            _setFocusOnActivation = _docNum;
        }

        /// <summary>
        /// Locks or unlocks controls for the current mode. Delete mode keeps whatever the base
        /// class set.
        /// </summary>
        protected override void SetControlsReadonly()
        {
            base.SetControlsReadonly();

            if (_viewMode == WindowViewMode.Delete) return;
            _currCode.IsReadOnly = true;

            // True when the document is a draft or deleted. Such documents stay editable even in
            // view mode, so readOnly is true only for a view of a document in any other state.
            bool viewModeIsNotViewOrDelete = this.State == DocumentStateSE.Draft.Value || this.State == DocumentStateSE.Deleted.Value;
            bool readOnly = (_viewMode == WindowViewMode.View) && !viewModeIsNotViewOrDelete;
            _date.IsReadOnly = readOnly;
            _baseDocumentControl.IsReadOnly = readOnly;
            // Storage is locked whenever rows exist and the window is not in edit mode. For
            // example, viewing a processed document with three rows locks it, while edit mode
            // leaves it open.
            _storage.IsReadOnly = (_mtRevaluationRetailList.Count > 0) && (_viewMode != WindowViewMode.Edit);
            _barCode.IsReadOnly = readOnly;
            _codeEnter.IsEnabled = !readOnly;
            _priceType.IsReadOnly = readOnly;
            _mtRevaluationRetailGrid.IsReadOnly = readOnly;
        }

        /// <summary>
        /// Shows a loaded document: restores the base document, the row counter and the rows, binds
        /// the grid and sets the jump-to report filter.
        /// </summary>
        protected override void LoadDataToControls()
        {
            base.LoadDataToControls();
            // Events are silenced while loading (the window's loading flag, which document
            // handlers read) so the base document setter and row property changes do not prompt
            // or recalculate.
            bool wasLoading = IsLoadingDataToControls;
            IsLoadingDataToControls = true;
            try
            {
                // The field and the BaseDocument property are set directly, which skips the
                // BaseISN setter and its question about refilling rows from the base document.
                _baseISN = PO.BaseISN;
                if (_baseISN == Guid.Empty)
                {
                    BaseDocument = null;
                }
                else
                {
                    BaseDocument = (TradeDocument)TradeSettings.DocumentService.Load(_baseISN);
                }

                _maxRowID = PO.MaxRowID;

                _mtRevaluationRetailList.Clear();

                MTRevaluationRetailSpecificationRow mtRevalRetGridRow;
                // Each stored row is copied into a new grid row. MTName and UnitBrief are assigned
                // after MTCode and UnitCode, so the stored texts replace the cache lookups that
                // the change callbacks of those codes perform.
                foreach (MTRevaluationRetail.MTRevaluationRetailSpecificationRow mtRevalRetRow in PO.MTList)
                {
                    mtRevalRetGridRow = new MTRevaluationRetailSpecificationRow();
                    mtRevalRetGridRow.MTCode = mtRevalRetRow.MTCode;
                    mtRevalRetGridRow.MTID = mtRevalRetRow.MTID;
                    mtRevalRetGridRow.UnitCode = mtRevalRetRow.UnitCode;
                    mtRevalRetGridRow.Quantity = mtRevalRetRow.Quantity;
                    mtRevalRetGridRow.Cost = mtRevalRetRow.Cost;
                    mtRevalRetGridRow.NewCost = mtRevalRetRow.NewCost;
                    mtRevalRetGridRow.RowID = mtRevalRetRow.RowID;
                    mtRevalRetGridRow.RowNum = mtRevalRetRow.RowNum;
                    mtRevalRetGridRow.MTName = mtRevalRetRow.MTName;
                    mtRevalRetGridRow.FullName = mtRevalRetRow.FullName;
                    mtRevalRetGridRow.UnitBrief = mtRevalRetRow.UnitBrief;

                    _mtRevaluationRetailList.Add(mtRevalRetGridRow);
                }

                // The list was cleared and refilled in place, so rebinding the same collection is
                // enough for the grid to show the new rows.
                _mtRevaluationRetailGrid.ItemsSource = _mtRevaluationRetailList;

                //Report EndDate
                _barButtonJumpTo.PropertyWithValues =
                [
                    new PropertyWithValue("DocTypeParam", PO.POType.ToString()),
                    new PropertyWithValue("StartDate", PO.DocDate.ToString()),
                    new PropertyWithValue("EndDate", PO.DocDate.ToString()),
                    new PropertyWithValue("SelectedRowDocISN", PO.ISN.ToString())
                ];
            }
            finally
            {
                // The earlier flag value is restored rather than set to false, so a caller that
                // was already loading stays in loading mode.
                IsLoadingDataToControls = wasLoading;
            }
        }

        /// <summary>
        /// Adds the jump-to, print-label, import and journals entries to the quick toolbar. It
        /// needs the buttons that AddItemsToRibbon creates, otherwise the dereferences here fail.
        /// </summary>
        protected override void AddToolbarItems()
        {
            base.AddToolbarItems();

            // The svg names choose the toolbar images used in place of the ribbon glyphs.
            Ribbon.ToolbarItemLinks.Add(_barButtonJumpTo.ConvertForToolbar("t_doc_JumpTo_16.svg"));
            Ribbon.ToolbarItemLinks.Add(_barButtonPrintLabel!.ConvertForToolbar("t_action_16.svg"));
            Ribbon.ToolbarItemLinks.Add(_barButtonImportFromFile!.ConvertForToolbar("t_import_16.svg"));
            Ribbon.ToolbarItemLinks.Add(_barSubItemJournals.ConvertForToolbar("t_report_16.svg"));
        }

        /// <summary>
        /// Creates the action and report ribbon groups and their buttons, and registers the
        /// print-label and import buttons with the bar manager. Click handlers are attached here.
        /// </summary>
        protected override void AddItemsToRibbon()
        {
            base.AddItemsToRibbon();
            CreateRibbonPageGroupActions();
            CreateRibbonPageGroupReports();

            _barSubItemJournals.Content = "";
            _barSubItemJournals.Glyph = ImageService.GetImage(QuataVik.SME.Core.UI.Constants.ImageURIs.Report16);
            _barSubItemJournals.LargeGlyph = ImageService.GetImage(QuataVik.SME.Core.UI.Constants.ImageURIs.Report32);

            // The jump-to button opens the all-documents journal report;
            // SetReportBarButtonsProperties later supplies its filter values.
            _barButtonJumpTo = new ReportBarButtonItem((short)DataProviderTypeSE.AllDocumentsJournal, false, CommonResources.JumpTo,
                glyph: QuataVik.SME.Core.UI.Constants.ImageURIs.DocJumpTo16, largeGlyph: QuataVik.SME.Core.UI.Constants.ImageURIs.DocJumpTo32);
            // The refs let AddInBarSubItem place the button both in the actions ribbon group and
            // in the actions sub item.
            _barButtonJumpTo.AddInBarSubItem(ref _ribbonPageGroupActions, ref _barSubItemActions);

            _barSubItemActions.Content = string.Empty;
            _barSubItemActions.Glyph = ImageService.GetImage(QuataVik.SME.Core.UI.Constants.ImageURIs.Action16);
            _barSubItemActions.LargeGlyph = ImageService.GetImage(QuataVik.SME.Core.UI.Constants.ImageURIs.Action32);

            // Ctrl+L opens the label printing dialog for the current rows.
            _barButtonPrintLabel = new BarButtonItem()
            {
                Content = TradeResources.PrintLabel,
                KeyGesture = new KeyGesture(Key.L, ModifierKeys.Control),
                Glyph = ImageService.GetImage(QuataVik.SME.Core.UI.Constants.ImageURIs.Action16),
                LargeGlyph = ImageService.GetImage(QuataVik.SME.Core.UI.Constants.ImageURIs.Action32)
            };
            _barManager.Items.Add(_barButtonPrintLabel);
            _barButtonPrintLabel.ItemClick += new ItemClickEventHandler(this.BarButtonPrintLabel_ItemClick);

            // The print-label button gets one link in the ribbon group and a separate link,
            // preceded by a separator, inside the actions sub item. Each container needs its own
            // link object.
            _ribbonPageGroupActions.ItemLinks.Add(_barButtonPrintLabel!.CreateLink());
            BarItemLink linkPrintLabel = _barButtonPrintLabel.CreateLink();
            linkPrintLabel.MergeType = BarItemMergeType.AddSeparator;
            _barSubItemActions.ItemLinks.Add(linkPrintLabel);
            _barManager.Items.Add(_barSubItemActions);
            this.Ribbon.ToolbarItemLinks.Add(_barSubItemActions!.CreateLink());

            _barButtonImportFromFile = new BarButtonItem()
            {
                Content = TradeResources.Import,
                KeyGesture = new KeyGesture(Key.I, ModifierKeys.Control),
                Glyph = ImageService.GetImage(QuataVik.SME.Core.UI.Constants.ImageURIs.Import16),
                LargeGlyph = ImageService.GetImage(QuataVik.SME.Core.UI.Constants.ImageURIs.Import32)
            };

            _barButtonImportFromFile.ItemClick += new ItemClickEventHandler(this.BarButtonImportFromFile_ItemClick);
            _barManager.Items.Add(_barButtonImportFromFile);
            _ribbonPageGroupActions.ItemLinks.Add(_barButtonImportFromFile.CreateLink());
            this.Ribbon.ToolbarItemLinks.Add(_barButtonImportFromFile.CreateLink());

            // The operation journal report for retail storage is filed under the journals sub
            // item; its document filter is set in SetReportBarButtonsProperties.
            _barButtonGoodsRetailOperationJournal = new ReportBarButtonItem((short)DataProviderTypeSE.MatRepOperationsRetail, false, TradeResources.MTOperationsRetail,
                glyph: QuataVik.SME.Core.UI.Constants.ImageURIs.Report16, largeGlyph: QuataVik.SME.Core.UI.Constants.ImageURIs.Report32);
            _barButtonGoodsRetailOperationJournal.AddInBarSubItem(ref this._ribbonPageGroupReports, ref _barSubItemJournals);
        }

        /// <summary>
        /// Sets report filters from the current document. The jump-to report uses the document date
        /// as both start and end date and preselects this document's row.
        /// </summary>
        protected override void SetReportBarButtonsProperties()
        {
            base.SetReportBarButtonsProperties();
            //Report filter properties
            _barButtonJumpTo.PropertyWithValues =
            [
                new PropertyWithValue("DocTypeParam", PO.POType.ToString()),
                new PropertyWithValue("StartDate", PO.DocDate.ToString()),
                new PropertyWithValue("EndDate", PO.DocDate.ToString()),
                new PropertyWithValue("SelectedRowDocISN", PO.ISN.ToString()),
            ];

            // The operation journal report is filtered by this document's id and gets an extra
            // caption from GetReportsAdditionalCaption.
            _barButtonGoodsRetailOperationJournal.PropertyWithValues =
            [
                new PropertyWithValue("DocISN", PO.ISN.ToString()),
                new PropertyWithValue("AdditionalCaption", GetReportsAdditionalCaption())
            ];
        }

        /// <summary>
        /// Opens label printing only when the grid has rows. FillDocument first copies the grid
        /// rows into PO, which the dialog receives, so labels reflect unsaved edits.
        /// </summary>
        protected void BarButtonPrintLabel_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (_mtRevaluationRetailList.Count > 0)
            {
                StoreRequest sr = new StoreRequest();
                this.FillDocument(sr);
                PrintLabelDialog dialog = new PrintLabelDialog(this, this.PO, null, false, false);
                dialog.Invoke();
            }
        }

        private void BarButtonImportFromFile_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Import is silently skipped when the date is locked or invalid, because prices and
            // stock are looked up for that date.
            if (_date.IsReadOnly || !_date.DoValidate())
            {
                return;
            }
            // A blank storage is reported by throwing, and this handler does not catch the
            // exception.
            if (string.IsNullOrWhiteSpace(_storage.Code))
            {
                throw new ASException(TradeResources.ErrorRetailStorageFromFile);
            }

            // Existing rows are replaced only after the user confirms (the default answer is No).
            // The row counter is not reset here, so new rows continue the existing numbering.
            if (_mtRevaluationRetailList.Count > 0)
            {
                //SIM-A10411
                if (MessageBox.Show(TradeResources.LoadMaterialsList,
                    TradeResources.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question,
                    MessageBoxResult.No) == MessageBoxResult.No)
                {
                    return;
                }

                _mtRevaluationRetailList.Clear();
            }

            // The importer calls the callback once for each matched row with its quantity and
            // goods row. Each one goes through AddMTToList, so the scanner-mode merge rules apply.
            var importer = new TerminalImporter(this);
            if (importer.ImportFromFile((quantity, goodRow, goodBarcodeRow) =>
            {
                AddMTToList(goodRow, quantity);
            }))
            {
                // After a successful import, goods in stock on the date but missing from the file
                // are added with their stock quantity, and then the importer's report is shown.
                AddMissingAvailabilityRows();
                importer.ShowReport();
            }
        }

        /// <summary>
        /// Scanner input is ignored while the barcode box is read-only. Otherwise the scanned text
        /// is put in the box and handled exactly like a typed barcode.
        /// </summary>
        public override void OnScanner(string scannerData)
        {
            if (_barCode.IsReadOnly)
            {
                return;
            }

            _barCode.Text = scannerData;
            ScannerAdd();
        }

        /// <summary>
        /// F2 moves focus to the barcode box, as its caption says, unless the box is locked.
        /// </summary>
        protected override void OnF2()
        {
            if (!_barCode.IsReadOnly)
            {
                ControlsHelper.SetFocus(_barCode, true);
            }
        }

        /// <summary>
        /// Only a plain Enter with non-blank text in an editable box triggers the add; Enter with
        /// modifiers is left to other handlers.
        /// </summary>
        private void BarCode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter && Keyboard.Modifiers == ModifierKeys.None && !_barCode.IsReadOnly && !string.IsNullOrWhiteSpace(_barCode.Text))
            {
                ScannerAdd();
            }
        }

        /// <summary>
        /// Adds the good behind the barcode in the entry box. Any error, including failed
        /// validation, is shown through the error handler rather than propagated, and focus is
        /// moved to the field at fault.
        /// </summary>
        private void ScannerAdd()
        {
            try
            {
                //SIM-A12181
                _barCode.DoValidate();
                // Date and storage are checked before the lookup, because the merge and price
                // paths read both of them.
                ValidateEmptyDateAndStorage();
                if (string.IsNullOrWhiteSpace(_storage.Code))
                {
                    ControlsHelper.SetFocus(_storage, true);
                    throw new ASException(string.Format(CommonResources.FieldIsEmpty, CommonResources.Storage));
                }
                if (!_storage.DoValidate())
                {
                    ControlsHelper.SetFocus(_storage, true);
                    throw new ASException(string.Format(TradeResources.StorageNotExist, _storage.Code));
                }
                // Defaults are one piece and no unit. TryGetItemByBarCode can replace them with
                // the quantity and unit stored for the barcode, and can rewrite the barcode
                // through ref.
                decimal quantity = decimal.One;
                string unitCode = string.Empty;
                string unitBrief = string.Empty;

                var barcode = _barCode.Text.Trim();
                MaterialCacheRow goodsRow = DocumentHelpers.TryGetItemByBarCode(ref barcode, out quantity, out unitCode, out unitBrief);

                // An unknown barcode or one that belongs to a service is rejected; only goods rows
                // are revalued.
                if (goodsRow is null || goodsRow.Type == ItemTypesSE.Services.Value)
                {
                    ControlsHelper.SetFocus(_barCode, true);
                    throw new ASException(string.Format(CommonResources.ErrBarCodeNotExist, _barCode.Text.Trim()));
                }
                // The entry box is cleared only after the row was added, so after an error the
                // text stays for correction.
                AddMTToList(goodsRow, quantity, unitCode, unitBrief);
                _barCode.Text = string.Empty;
            }
            catch (Exception excp)
            {
                Core.UI.Settings.ErrorHandler(excp);
            }
        }

        /// <summary>
        /// Single entry point for adding a good from a scan, a typed code or an import line. Blank
        /// unitCode or unitBrief fall back to the good's base unit and its brief. The ScannerMode
        /// parameter then picks either always adding a new row or the merge search.
        /// </summary>
        private void AddMTToList(MaterialCacheRow goodsRow, decimal quantity, string unitCode = "", string unitBrief = "")
        {
            if (TradeSettings.ParametersService.ScannerMode() == "3")
            {
                AddMTToListNewRow(goodsRow, quantity, string.IsNullOrWhiteSpace(unitCode) ? goodsRow.Unit : unitCode, string.IsNullOrWhiteSpace(unitBrief) ? goodsRow.UnitRow.Brief : unitBrief);
            }
            else
            {
                // For the other modes, merging is limited to the focused row only when the
                // parameter is "2"; otherwise every row is searched.
                AddNewRowOrMergeInner(goodsRow, TradeSettings.ParametersService.ScannerMode() == "2", quantity, string.IsNullOrWhiteSpace(unitCode) ? goodsRow.Unit : unitCode, string.IsNullOrWhiteSpace(unitBrief) ? goodsRow.UnitRow.Brief : unitBrief);
            }
        }

        /// <summary>
        /// Looks for a row with the same good and unit whose stored Cost still equals the current
        /// retail price, and adds the quantity to it. If none matches, a new row is created
        /// instead. For example, good 15 in "kg" with Cost 300 and current price 300 goes from
        /// quantity 2 to 3. If the current price is now 320, a new row with Cost 320 is added.
        /// </summary>
        private void AddNewRowOrMergeInner(MaterialCacheRow goodsRow, bool forFocusedRow, decimal quantity, string unitCode, string unitBrief)
        {
            MTRevaluationRetailSpecificationRow selectedRow = null;
            // In focused-row mode a missing current item aborts the whole add, so nothing is
            // added.
            if (forFocusedRow && this._mtRevaluationRetailList.Count > 0)
            {
                selectedRow = (MTRevaluationRetailSpecificationRow)_mtRevaluationRetailTableView.Grid.CurrentItem;
                if (selectedRow is null)
                    return;
            }

            for (int innerRowIndex = 0; innerRowIndex <= this._mtRevaluationRetailList.Count - 1; innerRowIndex++)
            {
                // Without focused-row mode every row is a candidate; with it only the row whose
                // RowID matches the focused one is.
                if (!forFocusedRow || selectedRow.RowID == _mtRevaluationRetailList[innerRowIndex].RowID)
                {
                    if (goodsRow.Id == _mtRevaluationRetailList[innerRowIndex].MTID &&
                        unitCode == _mtRevaluationRetailList[innerRowIndex].UnitCode)
                    {
                        // The current retail price is fetched for the row's unit coefficient. If
                        // the unit is unknown or no price row comes back, mtPrice stays zero, and
                        // then only a row whose Cost is zero can match.
                        var getQntUnit = TradeSettings.TradeCacheService.Material.GetQntUnit(_mtRevaluationRetailList[innerRowIndex].MTCode, _mtRevaluationRetailList[innerRowIndex].UnitCode);
                        decimal mtPrice = default;
                        if (getQntUnit is not null)
                        {
                            var param = new MTRetailQtyAndPriceDataProvider.Param()
                            {
                                MTCode = _mtRevaluationRetailList[innerRowIndex].MTCode,
                                UnitCoef = getQntUnit.Coef,
                                Storage = _storage.Code,
                                Date = _date.EditValue.Value
                            };
                            var getQtyAndPrice = new MTRetailQtyAndPriceDataProvider(TradeSettings.CreateTradeClient());
                            var getDRows = getQtyAndPrice.GetRows(param);
                            if (getDRows.Count > 0)
                            {
                                mtPrice = getDRows.First().Price;
                            }
                        }

                        // Comparing with the stored Cost keeps rows priced at different retail
                        // prices apart, so one row never mixes two old prices.
                        if (mtPrice == _mtRevaluationRetailList[innerRowIndex].Cost)
                        {
                            // Passing mtPrice instead of -1 keeps the existing Cost. It still
                            // recomputes NewCost and adds quantity to the row's current quantity.
                            FillMTRevaluationRetailGridRow(_mtRevaluationRetailList[innerRowIndex], goodsRow, unitCode, unitBrief, quantity, mtPrice);

                            // The list index is turned into a grid row handle so that the
                            // refreshed row can be focused on its Quantity cell.
                            int rowHandle = _mtRevaluationRetailGrid.Grid.GetRowHandleByListIndex(innerRowIndex);
                            _mtRevaluationRetailGrid.Grid.RefreshRow(rowHandle);
                            SelectCellInGrid(_mtRevaluationRetailTableView, _mtRevaluationRetailGrid, rowHandle, nameof(MTRevaluationRetailSpecificationRow.Quantity));
                            return;
                        }
                    }
                }
            }
            // No matching row was found, so the good is appended as a new row.
            AddMTToListNewRow(goodsRow, quantity, unitCode, unitBrief);
        }

        /// <summary>
        /// Appends a row for the good with the given unit and quantity, then refreshes, selects its
        /// Quantity cell and updates the grid buttons.
        /// </summary>
        private void AddMTToListNewRow(MaterialCacheRow goodsRow, decimal quantity, string unitCode, string unitBrief)
        {
            MTRevaluationRetailSpecificationRow newRow = new MTRevaluationRetailSpecificationRow();
            // A new row starts at quantity zero and the fill adds the given quantity. The default
            // cost of -1 makes the fill look up the current retail price.
            FillMTRevaluationRetailGridRow(newRow, goodsRow, unitCode, unitBrief, quantity);
            // The current counter value becomes the RowID, and the counter then moves on. For
            // example, with _maxRowID at 4 the row gets 4 and the counter becomes 5.
            newRow.RowID = _maxRowID;
            this._mtRevaluationRetailList.Add(newRow);
            _maxRowID++;
            
            int newRowHandle = _mtRevaluationRetailGrid.Grid.GetRowHandleByListIndex(this._mtRevaluationRetailList.Count - 1);
            _mtRevaluationRetailGrid.Grid.RefreshRow(newRowHandle);
            SelectCellInGrid(_mtRevaluationRetailTableView, _mtRevaluationRetailGrid, newRowHandle, nameof(MTRevaluationRetailSpecificationRow.Quantity));
            _mtRevaluationRetailGrid.ConfigureButtons();
        }

        /// <summary>
        /// Adds a row for each stock line of the storage whose good and unit pair is not yet in the
        /// list. An import therefore ends with every good in stock present, using stock quantities
        /// for goods the file did not list.
        /// </summary>
        private void AddMissingAvailabilityRows()
        {
            var fiterReports = AvailabilityRows().Where(p => _mtRevaluationRetailList.Any(q => q.MTID == p.GoodID && q.UnitCode == p.Unit) is false);

            foreach (var sourceRow in fiterReports)
            {
                AddNewRow(sourceRow);
            }
        }

        /// <summary>
        /// Fetches the storage's retail stock lines for the document date. Callers must have
        /// validated the date and storage.
        /// </summary>
        private List<GoodsRetailAvailabilityDataProvider.DataRow> AvailabilityRows()
        {
            var provider = new GoodsRetailAvailabilityDataProvider(TradeSettings.CreateTradeClient());
            var providerParams = new GoodsRetailAvailabilityDataProvider.Param
            {
                RemDate = _date.EditValue.Value,
                Storage = _storage.Code
            };
            return provider.GetRows(providerParams);
        }

        /// <summary>
        /// Builds a grid row from a stock line. Cost comes from the current retail price when a
        /// unit coefficient is found, and NewCost comes from the selected price type.
        /// </summary>
        private void AddNewRow(GoodsRetailAvailabilityDataProvider.DataRow sourceRow)
        {
            MTRevaluationRetailSpecificationRow newRow = new MTRevaluationRetailSpecificationRow();
            newRow.MTCode = sourceRow.GoodCode;
            newRow.MTID = sourceRow.GoodID;
            // MTName and UnitBrief are assigned after the codes, so these values replace what the
            // change callbacks of the codes looked up.
            newRow.MTName = sourceRow.Caption;
            newRow.UnitCode = sourceRow.Unit;
            // The unit brief falls back to an empty string when the unit is not in the cache.
            var getQnt = TradeSettings.TradeCacheService.QntUnit.GetItem(newRow.UnitCode);
            newRow.UnitBrief = getQnt is null ? "" : getQnt.Brief;
            newRow.Quantity = sourceRow.Quantity;
            var getQntUnit = TradeSettings.TradeCacheService.Material.GetQntUnit(newRow.MTCode, newRow.UnitBrief);
            if (getQntUnit is not null)
            {
                var param = new MTRetailQtyAndPriceDataProvider.Param()
                {
                    MTCode = newRow.MTCode,
                    UnitCoef = getQntUnit.Coef,
                    Storage = _storage.Code,
                    Date = _date.EditValue.Value
                };
                var getQtyAndPrice = new MTRetailQtyAndPriceDataProvider(TradeSettings.CreateTradeClient());
                var getDRows = getQtyAndPrice.GetRows(param);

                if (getDRows.Count > 0)
                {
                    newRow.Cost = getDRows[0].Price;
                }
            }
            // NewCost comes from the price list of the selected price type, with the currency of
            // the window; the "2" argument is passed as in the other add paths.
            newRow.NewCost = Helpers.PriceHelper.GetPriceForGivenPriceListAndVATType(_priceType.Code, "2",
                                                                                            newRow.MTID, newRow.UnitCode,
                                                                                            _date.EditValue.Value,
                                                                                            _currCode.Code);
            newRow.RowID = _maxRowID;
            _maxRowID++;
            _mtRevaluationRetailList.Add(newRow);
        }

        /// <summary>
        /// Fills a grid row for a good. The cost argument -1 means the current retail price should
        /// be looked up. Any other value leaves Cost unchanged, because the merge caller has
        /// already checked that the row's Cost equals it.
        /// </summary>
        private void FillMTRevaluationRetailGridRow(MTRevaluationRetailSpecificationRow mtRevalRetGridRow, MaterialCacheRow goodsRow, string unitCode, string unitBrief, decimal quantity = 1, decimal cost = -1)
        {
            mtRevalRetGridRow.UnitCode = unitCode;
            mtRevalRetGridRow.UnitBrief = unitBrief;
            if (goodsRow is not null)
            {
                mtRevalRetGridRow.MTID = goodsRow.Id;
                mtRevalRetGridRow.MTCode = goodsRow.MTCode;
                mtRevalRetGridRow.MTName = goodsRow.Caption;
                //Reset Cost if this is new row
                if (cost == -1)
                {
                    // Without a unit coefficient for the good and unit, or without a price row,
                    // Cost keeps its earlier value, which is zero for a new row.
                    var getMtQnt = TradeSettings.TradeCacheService.Material.GetQntUnit(mtRevalRetGridRow.MTCode, mtRevalRetGridRow.UnitCode);
                    if (getMtQnt is not null)
                    {
                        var param = new MTRetailQtyAndPriceDataProvider.Param()
                        {
                            MTCode = mtRevalRetGridRow.MTCode,
                            UnitCoef = getMtQnt.Coef,
                            Storage = _storage.Code,
                            Date = _date.EditValue.Value
                        };
                        var getQtyAndPrice = new MTRetailQtyAndPriceDataProvider(TradeSettings.CreateTradeClient());
                        var getDRows = getQtyAndPrice.GetRows(param);
                        if (getDRows.Count > 0)
                        {
                            mtRevalRetGridRow.Cost = getDRows.First().Price;
                        }
                    }
                }
                // NewCost is recomputed whenever a good is given, even when merging into an
                // existing row.
                mtRevalRetGridRow.NewCost = Helpers.PriceHelper.GetPriceForGivenPriceListAndVATType(_priceType.Code, "2",
                                                                                                                   mtRevalRetGridRow.MTID, mtRevalRetGridRow.UnitCode,
                                                                                                                   _date.EditValue.Value,
                                                                                                                   _currCode.Code);
            }

            // Quantity is added, not assigned. A new row at 0 plus 1 gives 1, and a merged row at
            // 4 plus 1 gives 5.
            mtRevalRetGridRow.Quantity += quantity;
        }

        /// <summary>
        /// F8 runs the same code-entry path as the button.
        /// </summary>
        protected override void OnF8()
        {
            On_CodeEnterClick();
        }

        private void CodeEnter_Click(object sender, RoutedEventArgs e)
        {
            On_CodeEnterClick();
        }

        /// <summary>
        /// Adds a good by material code. A blank entry opens a goods browser, a code longer than 20
        /// characters or an unknown code is rejected, and a found good is added with quantity one.
        /// Errors are shown through the error handler.
        /// </summary>
        private void On_CodeEnterClick()
        {
            // The check on IsEnabled makes F8 do nothing while the button is disabled in read-only
            // view.
            if (_codeEnter is null || _codeEnter.IsEnabled is false)
            {
                return;
            }
            _barCode.DoValidate();
            try
            {
                string code = _barCode.Text.Trim();
                if (string.IsNullOrWhiteSpace(code))
                {
                    // The browser needs a valid date before it opens, even though it only lists
                    // goods.
                    if (!_date.DoValidate() || !_date.EditValue.HasValue)
                    {
                        ControlsHelper.SetFocus(_date, true);
                        throw new ASException(CommonResources.ValidateEmptyDate);
                    }
                    DropDown.GoodsFilter goodFilter = new DropDown.GoodsFilter(true, ItemTypesSE.Goods.Value, "");
                    ModalBrowser browser = new ModalBrowser(goodFilter, false, true);
                    browser.Owner = this;
                    browser.WindowStartupLocation = WindowStartupLocation.CenterOwner;

                    // If the browser is cancelled, the entry box is cleared and focused and
                    // nothing is added.
                    if (browser.Show())
                    {
                        code = goodFilter.ValueMember(browser.SelectedRowIndex);
                    }
                    else
                    {
                        _barCode.Text = string.Empty;
                        ControlsHelper.SetFocus(_barCode, true);
                        return;
                    }
                }
                // Codes are limited to 20 characters; a longer one is reported with the limit and
                // the code entered.
                if (code.Length > 20)
                {
                    throw new ASException(string.Format(TradeResources.ErrMTCodeLen, 20, code));
                }
                // The lookup is by material code in the cache, unlike ScannerAdd, which goes
                // through barcodes.
                var getItem = TradeSettings.TradeCacheService.Material.GetItem(code);
                if (getItem is null)
                {
                    ControlsHelper.SetFocus(_barCode, true);
                    throw new ASException(string.Format(TradeResources.MTEgineInavidMaterial, code));
                }
                AddMTToList(getItem, decimal.One);
                _barCode.Text = string.Empty;
            }
            catch (Exception excp)
            {
                Settings.ErrorHandler(excp);
            }
        }

        /// <summary>
        /// Enables or disables the two report buttons of this window together with the base ones.
        /// </summary>
        protected override void SetReportBarButtonsEnable(bool isEnabled)
        {
            base.SetReportBarButtonsEnable(isEnabled);
            _barButtonJumpTo.IsEnabled = isEnabled;
            _barButtonGoodsRetailOperationJournal.IsEnabled = isEnabled;
        }

        /// <summary>
        /// Only a storage that passes validation is checked for access; an invalid code is left for
        /// the storage control itself to report.
        /// </summary>
        private void Storage_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (_storage.DoValidate())
            {
                CheckStorageAccess(_storage.Code);
            }
        }

        /// <summary>
        /// Asks the server whether the user may work with the storage. If not, the storage code is
        /// cleared and the error is shown, and the exception does not reach the caller.
        /// </summary>
        private void CheckStorageAccess(string storage)
        {
            try
            {
                string storageToCheck = storage;
                if (!TradeSettings.CreateTradeClient().CommonServices.IsStorageAvailable(storageToCheck, -1))
                {
                    _storage.Code = "";
                    throw new ASException(string.Format(TradeResources.StorageNotAvailForUser,
                                                        Core.UI.Settings.LoginService.UserName, storageToCheck));
                }
            }
            catch (Exception excp)
            {
                Settings.ErrorHandler(excp);
            }
        }

        /// <summary>
        /// Returns the last price in the list for the good and unit, converted as price × exchRate
        /// / exchBase and rounded with RoundAs(2). It returns zero when nothing matches. For
        /// example, prices 100 then 120 for the same good and unit with rate 2 and base 1 give 240.
        /// </summary>
        private static decimal GetNewPriceForGridRow(List<PricesDataProvider.DataRow> priceList, int mtID, string Unit, decimal exchRate, decimal exchBase)
        {
            decimal newCost = decimal.Zero;

            IEnumerable<PricesDataProvider.DataRow> prices = priceList.Where(p => p.MTID == mtID && p.QntUnit == Unit);
            if (prices.Any())
            {
                newCost = (prices.LastOrDefault().Price * exchRate / exchBase).RoundAs(2); //SIM-A9694
            }

            return newCost;
        }

        /// <summary>
        /// Reacts to a new price type: it reads the type's currency and VAT flag, sets the exchange
        /// rate, and after confirmation reprices every row from the type's price list. Errors go to
        /// the error handler.
        /// </summary>
        private void PriceType_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            try
            {
                if (_priceType.DoValidate() && !string.IsNullOrWhiteSpace(_priceType.Code))
                {
                    if (_date.DoValidate())
                    {
                        string priceListCurrCode = "";
                        //Using parameter storage for price type, current currency code and check price type state
                        var paramPriceType = new PriceTypesDataProvider.Param();
                        paramPriceType.Code = _priceType.Code;
                        var getPParam = new PriceTypesDataProvider(TradeSettings.CreateTradeClient());
                        // The price type row supplies the list currency and the VAT flag. If no
                        // row is found, the handler stops and leaves the flag, the rate and the
                        // rows unchanged.
                        var priceTypeBoolStatus = getPParam.GetRows(paramPriceType);

                        if (priceTypeBoolStatus.Count > 0)
                        {
                            priceListCurrCode = priceTypeBoolStatus[0].CurrCode;
                            // This flag decides whether later repricing in LoadMTList,
                            // CreateBasedOnDoc and this handler adds VAT to list prices.
                            _isPriceTypeWithVAT = priceTypeBoolStatus[0].VAT;
                        }
                        else
                        {
                            return;
                        }

                        //SIM-A7419
                        if (priceListCurrCode != "AMD")
                        {
                            TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(priceListCurrCode, _date.EditValue.Value);
                        }
                        else
                        {
                            // For the "AMD" list currency, rate and base are both one, so the
                            // conversion leaves list prices unchanged.
                            _exchangeRate!.Rate = decimal.One;
                            _exchangeRate.Base = decimal.One;
                        }
                        if (_mtRevaluationRetailList.Count > 0)
                        {
                            // Repricing needs an explicit Yes; the default answer is No, and with
                            // No the rows keep their NewCost.
                            if (MessageBox.Show(TradeResources.ValidateChangePrices,
                                                Core.UI.Settings.ProgramName,
                                                MessageBoxButton.YesNo,
                                                MessageBoxImage.Question,
                                                MessageBoxResult.No) == MessageBoxResult.Yes)
                            {
                                decimal VATValue = TradeSettings.ParametersService.VAT();
                                var getPrices = new PricesDataProvider(TradeSettings.CreateTradeClient());
                                // One request fetches prices on the document date for every good
                                // in the grid, with the codes joined by commas.
                                var paramPrice = new PricesDataProvider.Param()
                                {
                                    EndDate = _date.EditValue.Value,
                                    PriceType = _priceType.Code,
                                    MTCode = string.Join(",", _mtRevaluationRetailList.Select(x => x.MTCode)),
                                };
                                var priceList = getPrices.GetRows(paramPrice, true);

                                // Prices of a VAT-inclusive type are used as converted. For other
                                // types, the VAT amount computed by CalcVATAmountByType with type
                                // "1" is added and the total is rounded again with RoundAs(2).
                                if (_isPriceTypeWithVAT)
                                {
                                    foreach (MTRevaluationRetailSpecificationRow row in _mtRevaluationRetailList)
                                    {
                                        row.NewCost = GetNewPriceForGridRow(priceList, row.MTID, row.UnitCode, _exchangeRate!.Rate, _exchangeRate.Base);
                                    }
                                }
                                else
                                {
                                    decimal newCost = default;
                                    foreach (MTRevaluationRetailSpecificationRow row in _mtRevaluationRetailList)
                                    {
                                        newCost = GetNewPriceForGridRow(priceList, row.MTID, row.UnitCode, _exchangeRate!.Rate, _exchangeRate.Base);
                                        row.NewCost = (newCost + PriceHelper.CalcVATAmountByType(newCost, "1", true)).RoundAs(2);
                                    }
                                }
                            }
                            // The grid is refreshed whether or not the user agreed to reprice.
                            _mtRevaluationRetailGrid.Grid.RefreshData();
                        }
                    }
                }
            }
            catch (Exception excp)
            {
                Settings.ErrorHandler(excp);
            }
        }

        /// <summary>
        /// Replaces or fills the rows with the storage's full stock. It does nothing while the date
        /// is locked, and it asks before clearing existing rows.
        /// </summary>
        private void LoadMTList_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (_date.IsReadOnly)
                {
                    return;
                }
                ValidateEmptyDateAndStorage();

                //SIM-A11652
                if (_mtRevaluationRetailList.Count > 0)
                {
                    // Here the default answer is Yes. Agreeing clears the rows and resets the row
                    // counter, so the loaded rows are numbered from one.
                    if (MessageBox.Show(TradeResources.LoadMaterialsList, ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.Yes) == MessageBoxResult.No)
                    {
                        return;
                    }
                    _mtRevaluationRetailList.Clear();
                    _maxRowID = 0;
                }

                LoadMTList();
                // After loading, the storage lock is updated from the row count, so a non-empty
                // list locks the storage.
                SetControlsState();
                _mtRevaluationRetailGrid.Grid.RefreshData();

            }
            catch (Exception excp)
            {
                Settings.ErrorHandler(excp);
            }
        }

        /// <summary>
        /// Runs only when rows exist and the user confirms that prices will change; the dialog then
        /// rewrites NewCost for every row.
        /// </summary>
        private void NewPriceFormation_Click(object sender, RoutedEventArgs e)
        {
            //SIM-A12568 New percent formation
            if (_mtRevaluationRetailList.Count <= 0
                || MessageBox.Show(TradeResources.ValidateChangePrices, ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.No)
            {
                return;
            }

            ShowPriceFormationDialog();
        }

        /// <summary>
        /// Adds a blank row for manual entry with zero quantity and prices and the next RowID. Date
        /// and storage are validated first, and the storage is locked afterwards.
        /// </summary>
        private void MTRevaluationRetailGrid_AddingRow(object sender, DocumentGridAddingRowEventArgs e)
        {
            ValidateEmptyDateAndStorage();
            _mtRevaluationRetailList.Add(new MTRevaluationRetailSpecificationRow() { Quantity = decimal.Zero, NewCost = decimal.Zero, Cost = decimal.Zero, RowID = _maxRowID });
            _maxRowID++;
            // RowNumber tells the grid which list index holds the new row, which here is the last
            // one.
            e.RowNumber = _mtRevaluationRetailList.Count - 1;
            if (_mtRevaluationRetailList.Count > 0)
                _storage.IsReadOnly = true;
        }

        /// <summary>
        /// Moves the row one place up by reordering the list itself. The move is refused while a
        /// sort is applied or any row is filtered out, because e.RowHandle is used directly as the
        /// list index.
        /// </summary>
        private void MTRevaluationRetailGrid_MovingRowUp(object sender, DocumentGridMovingRowUpOrDownEventArgs e)
        {
            if (_mtRevaluationRetailGrid.Grid.SortInfo.Count > 0 || ((DataControlBase)_mtRevaluationRetailTableView.Grid).VisibleRowCount != _mtRevaluationRetailList.Count)
            {
                throw new ASException(CommonResources.NotAllowRowMoveInSortedGrid);
            }

            // Removing and reinserting the row object swaps it with its neighbour. For example, a
            // row at 3 removed and inserted at 2 changes places with the row that was at 2.
            MTRevaluationRetailSpecificationRow row = (MTRevaluationRetailSpecificationRow)_mtRevaluationRetailGrid.Grid.GetRow(e.RowHandle);

            if (row is not null)
            {
                _mtRevaluationRetailList.RemoveAt(e.RowHandle);
                _mtRevaluationRetailList.Insert(e.RowHandle - 1, row);
            }

            _mtRevaluationRetailGrid.Grid.RefreshData();
        }

        /// <summary>
        /// Mirror of the move up: the same guard, and the row is reinserted one index further down.
        /// </summary>
        private void MTRevaluationRetailGrid_MovingRowDown(object sender, DocumentGridMovingRowUpOrDownEventArgs e)
        {
            if (_mtRevaluationRetailGrid.Grid.SortInfo.Count > 0 || ((DataControlBase)_mtRevaluationRetailTableView.Grid).VisibleRowCount != _mtRevaluationRetailList.Count)
            {
                throw new ASException(CommonResources.NotAllowRowMoveInSortedGrid);
            }

            MTRevaluationRetailSpecificationRow row = (MTRevaluationRetailSpecificationRow)_mtRevaluationRetailGrid.Grid.GetRow(e.RowHandle);

            if (row is not null)
            {
                _mtRevaluationRetailList.RemoveAt(e.RowHandle);
                _mtRevaluationRetailList.Insert(e.RowHandle + 1, row);
            }

            _mtRevaluationRetailGrid.Grid.RefreshData();
        }

        /// <summary>
        /// Called after a delete. The storage is locked only while rows remain, so deleting the
        /// last row makes it editable again.
        /// </summary>
        private void MTRevaluationRetailGrid_DeletedRow(object sender, EventArgs e)
        {
            _storage.IsReadOnly = _mtRevaluationRetailList.Count > 0;
            _currCode.IsReadOnly = _currCode.IsReadOnly;
            _mtRevaluationRetailGrid.Grid.RefreshData();
        }

        /// <summary>
        /// Handles drop-down buttons in grid cells. For the unit column it changes the unit and
        /// rescales prices; for the old cost column it picks a cost from the retail price browser.
        /// The row is refreshed afterwards and errors are shown through the error handler.
        /// </summary>
        private void MTRevaluationRetailGrid_ClickDropDown(object sender, DocumentGridClickDropDownEventArgs e)
        {
            try
            {
                MTRevaluationRetailSpecificationRow mtRevalRetGridRow = (MTRevaluationRetailSpecificationRow)_mtRevaluationRetailGrid.Grid.GetRow(e.RowHandle);

                if (mtRevalRetGridRow is null)
                {
                    return;
                }

                // Both browsers and the price lookups need the date and storage, so an empty one
                // stops the handler before any browser opens.
                ValidateEmptyDateAndStorage();
                if (e.Column == _unitBriefCol)
                {
                    // The unit browser lists the units defined for this good and starts on the
                    // row's current unit.
                    MTQntUnits mtQntUnits = new MTQntUnits(mtRevalRetGridRow.MTCode, false, false, "", "0", true);
                    ModalBrowser mb = new ModalBrowser(mtQntUnits, false, true)
                    {
                        LookUpValue = mtRevalRetGridRow.UnitCode,
                        Owner = e.Owner,
                        Left = e.Left,
                        Top = e.Top
                    };
                    if (mb.Show())
                    {
                        string codeQntUnit = mtQntUnits.ValueMember(mb.SelectedRowIndex);
                        string oldUnitCode = mtRevalRetGridRow.UnitCode;
                        // Choosing the same unit again leaves the row untouched.
                        if (mtRevalRetGridRow.UnitCode != codeQntUnit)
                        {
                            //SIM-A14455 Start
                            var unitCode = TradeSettings.TradeCacheService.QntUnit.GetItem(codeQntUnit);

                            if (unitCode is not null)
                            {
                                // Setting UnitCode runs OnUnitCodeChanged, which refreshes
                                // UnitBrief. e.NewValue also gives the brief to the cell being
                                // edited.
                                mtRevalRetGridRow.UnitCode = unitCode.Code;
                                e.NewValue = unitCode.Brief;
                            }

                            if (!string.IsNullOrWhiteSpace(codeQntUnit))
                            {
                                // Coefficients of both the new and the old unit are needed. If
                                // either is missing, the unit changes but the prices stay as they
                                // were.
                                var qnt = TradeSettings.TradeCacheService.Material.GetQntUnit(mtRevalRetGridRow.MTID, mtRevalRetGridRow.UnitCode);
                                var oldQnt = TradeSettings.TradeCacheService.Material.GetQntUnit(mtRevalRetGridRow.MTID, oldUnitCode);
                                if (qnt is not null && oldQnt is not null)
                                {
                                    var unitCoef = qnt.Coef;
                                    var oldUnitCoef = oldQnt.Coef;
                                    var getQtyAndPrice = new MTRetailQtyAndPriceDataProvider(TradeSettings.CreateTradeClient());
                                    var param = new MTRetailQtyAndPriceDataProvider.Param()
                                    {
                                        MTCode = mtRevalRetGridRow.MTCode,
                                        UnitCoef = unitCoef,
                                        Storage = _storage.Code,
                                        Date = _date.EditValue.Value
                                    };
                                    var dRows = getQtyAndPrice.GetRows(param);
                                    if (dRows.Count > 0)
                                    {
                                        // Cost is replaced with the current retail price at the
                                        // new unit's coefficient.
                                        mtRevalRetGridRow.Cost = dRows.FirstOrDefault().Price;
                                        // NewCost is rescaled by the ratio of coefficients. For
                                        // example, 250 with an old coefficient of 1 and a new one
                                        // of 6 becomes 250 / 1 × 6 = 1500.
                                        mtRevalRetGridRow.NewCost = (mtRevalRetGridRow.NewCost/oldUnitCoef*unitCoef).RoundAs(2);
                                    }
                                }
                            }
                        }
                    }
                }

                else if (e.Column == _oldCostCol)
                {
                    // The browser needs the coefficient of the row's unit. Without one, nothing
                    // opens and Cost is unchanged.
                    MaterialCacheRow.QntUnitRow qnt = TradeSettings.TradeCacheService.Material.GetQntUnit(mtRevalRetGridRow.MTID, mtRevalRetGridRow.UnitCode);

                    if (qnt is not null)
                    {
                        var mtLastInfo = new MTRetailQtyAndPrice(mtRevalRetGridRow.MTCode, qnt.Coef, _storage.Code, _date.EditValue);
                        ModalBrowser mb = new ModalBrowser(mtLastInfo, false, true)
                        {
                            LookUpValue = mtRevalRetGridRow.UnitCode,
                            Owner = e.Owner,
                            Left = e.Left,
                            Top = e.Top
                        };
                        if (mb.Show())
                        {
                            // The chosen browser row's comment member holds the price, and it is
                            // converted to decimal for Cost.
                            mtRevalRetGridRow.Cost = Convert.ToDecimal(mtLastInfo.CommentMember(mb.SelectedRowIndex));
                        }
                    }
                }
                _mtRevaluationRetailGrid.Grid.RefreshRow(e.RowHandle);
            }
            catch (Exception excp)
            {
                Settings.ErrorHandler(excp);
            }
        }

        /// <summary>
        /// Shared precondition for every path that reads prices or stock. A missing date or a blank
        /// storage moves focus to that field and throws ASException.
        /// </summary>
        private void ValidateEmptyDateAndStorage()
        {
            if (!_date.DoValidate())
            {
                ControlsHelper.SetFocus(_date, true);
                throw new ASException(CommonResources.ValidateEmptyDate);
            }
            if (string.IsNullOrWhiteSpace(_storage.Code))
            {
                ControlsHelper.SetFocus(_storage, true);
                throw new ASException(CommonResources.ValidateEmptyStorage);
            }
        }
        /// <summary>
        /// Reacts to cell edits. A new goods code is checked for duplicates and fills the row's
        /// name, unit and prices. Clearing the code resets the row. Quantity edits are only
        /// checked. Errors go to the error handler.
        /// </summary>
        private void MTRevaluationRetailTableView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                MTRevaluationRetailSpecificationRow mtRevalRetGridRow = (MTRevaluationRetailSpecificationRow)_mtRevaluationRetailGrid.Grid.GetRow(e.RowHandle);

                if (mtRevalRetGridRow is null)
                {
                    return;
                }

                ValidateEmptyDateAndStorage();
                var currColumn = e.Column;
                // The old value is turned into text so that it can be compared with the new code;
                // a null old value becomes an empty string.
                string oldValue = string.Empty;
                if (e.OldValue is not null)
                {
                    oldValue = e.OldValue.ToString();
                }
                if (currColumn == _mtCodeCol)
                {
                    if (e.Value is not null)
                    {
                        var currMTCode = e.Value.ToString();
                        // A code may appear in only one row. A duplicate clears the edited row's
                        // code, and its name with it through OnMTCodeChanged, before the error is
                        // raised.
                        foreach (MTRevaluationRetailSpecificationRow innerMTRevalRetRow in _mtRevaluationRetailList)
                        {
                            if (mtRevalRetGridRow != innerMTRevalRetRow && currMTCode == innerMTRevalRetRow.MTCode)
                            {
                                mtRevalRetGridRow.MTCode = "";
                                //SIM-A7160
                                throw new ASException(string.Format(TradeResources.ValidMtInventory, currMTCode));
                            }
                        }
                        // Reselecting the same code changes nothing, so existing prices and
                        // quantity are kept.
                        if (oldValue != e.Value.ToString())
                        {
                            if (!string.IsNullOrWhiteSpace(currMTCode))
                            {
                                var goodsRow = TradeSettings.TradeCacheService.Material.GetItem(currMTCode, true);
                                mtRevalRetGridRow.MTID = goodsRow.Id;
                                mtRevalRetGridRow.MTName = goodsRow.Caption;
                                // A new good always starts with its base unit and that unit's
                                // brief.
                                mtRevalRetGridRow.UnitCode = goodsRow.Unit;
                                mtRevalRetGridRow.UnitBrief = goodsRow.UnitRow.Brief;

                                // The current retail price is looked up at the base unit's
                                // coefficient. Without a coefficient or price row, Cost keeps its
                                // previous value.
                                var unitBrief = TradeSettings.TradeCacheService.Material.GetQntUnit(mtRevalRetGridRow.MTID, mtRevalRetGridRow.UnitCode);

                                if (unitBrief is not null)
                                {
                                    var param = new MTRetailQtyAndPriceDataProvider.Param()
                                    {
                                        MTCode = mtRevalRetGridRow.MTCode,
                                        UnitCoef = unitBrief.Coef,
                                        Storage = _storage.Code,
                                        Date = _date.EditValue.Value
                                    };
                                    var provider = new MTRetailQtyAndPriceDataProvider(TradeSettings.CreateTradeClient());
                                    var dRows = provider.GetRows(param);
                                    if (dRows.Count > 0)
                                    {
                                        mtRevalRetGridRow.Cost = dRows[0].Price;
                                    }
                                }

                                // NewCost is then set from the selected price type, as when adding
                                // a new row.
                                mtRevalRetGridRow.NewCost = Helpers.PriceHelper.GetPriceForGivenPriceListAndVATType(_priceType.Code, "2",
                                                                                                                     mtRevalRetGridRow.MTID, mtRevalRetGridRow.UnitCode,
                                                                                                                     _date.EditValue.Value,
                                                                                                                     _currCode.Code);
                            }
                            else
                            {
                                // An emptied code resets every field of the row, with MTID -1 as
                                // the no-good value, which is also the row's default.
                                mtRevalRetGridRow.MTID = -1;
                                mtRevalRetGridRow.MTName = string.Empty;
                                mtRevalRetGridRow.UnitCode = string.Empty;
                                mtRevalRetGridRow.UnitBrief = string.Empty;
                                mtRevalRetGridRow.Quantity = decimal.Zero;
                                mtRevalRetGridRow.Cost = decimal.Zero;
                                mtRevalRetGridRow.NewCost = decimal.Zero;
                            }
                        }
                    }
                }
                else if (currColumn == _quantityCol)
                {
                    // An unchanged or negative quantity skips the row refresh below.
                    if (Convert.ToDecimal(e.Value) == Convert.ToDecimal(e.OldValue) || Convert.ToDecimal(e.Value) < decimal.Zero)
                    {
                        return; //SIM-A8880
                    }
                }
                _mtRevaluationRetailGrid.Grid.RefreshRow(e.RowHandle);
            }
            catch (Exception excp)
            {
                Settings.ErrorHandler(excp);
            }
        }


        /// <summary>
        /// Sets the storage lock from the row count: locked when rows exist and editable when the
        /// list is empty, for any currency code.
        /// </summary>
        private void SetControlsState()
        {
            // SIM-A7419 Start
            if (_mtRevaluationRetailList.Count > 0)
            {
                _storage.IsReadOnly = true;
            }
            else
            {
                if (_currCode.Code == "AMD")
                {
                    _storage.IsReadOnly = false;
                }
                else if (_currCode.Code != "AMD")
                {
                    _storage.IsReadOnly = false;
                }
            }
            // SIM-A7419 End
        }

        /// <summary>
        /// Appends a row for each stock line of the storage on the document date. Cost comes from
        /// the stock line's price, and NewCost comes from the selected price type's list, or is a
        /// copy of Cost when no price type is set.
        /// </summary>
        private void LoadMTList()
        {
            var getQtysAndPrices = new GoodsRetailAvailabilityDataProvider(TradeSettings.CreateTradeClient());
            var param = new GoodsRetailAvailabilityDataProvider.Param()
            {
                RemDate = _date.EditValue.Value,
                Storage = _storage.Code
            };
            List<GoodsRetailAvailabilityDataProvider.DataRow> dRows = getQtysAndPrices.GetRows(param);

            var getPrices = new PricesDataProvider(TradeSettings.CreateTradeClient());
            var paramPrices = new PricesDataProvider.Param()
            {
                EndDate = _date.EditValue.Value,
                PriceType = _priceType.Code,
                MTCode = string.Join(",", dRows.Select(x => x.GoodCode))
            };
            // Prices are fetched only when a price type is selected. The loop below reads
            // priceList only in that same case.
            List<PricesDataProvider.DataRow> priceList = null;
            if (!string.IsNullOrWhiteSpace(_priceType.Code))
            {
                priceList = getPrices.GetRows(paramPrices, true);
            }

            if (dRows.Count > 0)
            {
                MTRevaluationRetailSpecificationRow newRow;
                foreach (GoodsRetailAvailabilityDataProvider.DataRow row in dRows)
                {
                    newRow = new MTRevaluationRetailSpecificationRow();
                    // The counter is advanced before it is assigned, so rows loaded here are
                    // numbered from one past the counter's previous value.
                    _maxRowID++;
                    newRow.MTCode = row.GoodCode;
                    newRow.MTID = row.GoodID;
                    newRow.MTName = row.Caption;
                    newRow.UnitCode = row.Unit;
                    newRow.UnitBrief = row.UnitBrief;
                    newRow.Quantity = row.Quantity;
                    newRow.Cost = row.Price;
                    // With a price type, the converted list price is used directly for a
                    // VAT-inclusive type; otherwise VAT is added with CalcVATAmountByType and the
                    // total is rounded with RoundAs(2).
                    if (!string.IsNullOrWhiteSpace(_priceType.Code))
                    {
                        if (_isPriceTypeWithVAT)
                        {
                            newRow.NewCost = GetNewPriceForGridRow(priceList, newRow.MTID, newRow.UnitCode, _exchangeRate.Rate, _exchangeRate.Base);
                        }
                        else
                        {
                            decimal newCost = GetNewPriceForGridRow(priceList, newRow.MTID, newRow.UnitCode, _exchangeRate!.Rate, _exchangeRate.Base);
                            newRow.NewCost = (newCost + PriceHelper.CalcVATAmountByType(newCost, "1", true)).RoundAs(2);
                        }
                    }
                    else
                    {
                        // Without a price type, the new cost starts equal to the current cost, so
                        // the row is not revalued until the user changes it.
                        newRow.NewCost = newRow.Cost;
                    }
                    newRow.RowID = _maxRowID;
                    _mtRevaluationRetailList.Add(newRow);
                }
            }
        }

        /// <summary>
        /// Opens a modal dialog asking for a percent and a rounding degree;
        /// PriceFormationDialogValidation applies them when the dialog validates.
        /// </summary>
        private void ShowPriceFormationDialog()
        {
            var dialog = new DialogWindow();
            dialog.Owner = this;
            dialog.Caption = TradeResources.ChangeNewPrices;

            // The percent field takes up to 6 digits with 2 decimals and starts at zero.
            var percentControl = dialog.AddNumericControl("Percent", CommonResources.Percent, 6, 2, false, true, true, false) as DevExpress.Xpf.Editors.PopupCalcEdit;
            percentControl.Value = decimal.Zero; 
             // The rounding degree choices come from the RoundDegreesSE smart enum; an empty
             // choice means no degree.
             dialog.AddDropDownControl("RoundDgr", CommonResources.DegreeOfRound, new SmartEnum(typeof(RoundDegreesSE)), false, false, false, true, -1, false);

            // The work is done in the validation callback, so prices change when the dialog's
            // validation runs.
            dialog.WindowValidation += this.PriceFormationDialogValidation;
            dialog.ShowDialog();
        }

        /// <summary>
        /// logic calculator for Percent and Degree of round
        /// </summary>       
        private void PriceFormationDialogValidation(DialogWindow dialog, DialogWindowValidationArgs args)
        {
            // The dialog's values are read by the names used when the controls were added.
            decimal percent = (decimal)dialog["Percent"];
            string degree = (string)dialog["RoundDgr"];

            // Zero percent with no rounding degree would change nothing, so the user is told and
            // the rows are left alone.
            if (percent == decimal.Zero && string.IsNullOrWhiteSpace(degree))
            {
                MessageBox.Show(TradeResources.PricesNotChange);
                return;
            }
            if (_mtRevaluationRetailList.Count > 0)
            {
                foreach (MTRevaluationRetailSpecificationRow row in this._mtRevaluationRetailList)
                {
                    // NewCost is Cost raised by the percent, rounded with RoundAs(2), then passed
                    // to RoundPrice with the chosen degree. For example, Cost 1250 at 8% gives
                    // 1350 before RoundPrice, and Cost 200 at -10% gives 180.
                    row.NewCost = Methods.RoundPrice((row.Cost * (decimal.One + percent / 100)).RoundAs(2), degree, true);
                }
                this._mtRevaluationRetailGrid.Grid.RefreshData();
            }
        }

        /// <summary>
        /// Opens Browser with goods and add selected goods to the document
        /// </summary>
        private void FilteredSearch_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The date and storage are required because prices for the chosen goods are looked
                // up for them.
                ValidateEmptyDateAndStorage();
                // The search shows goods groups as the filter, goods as the search list, and a
                // basket where chosen goods and their quantities are collected.
                var search = new FilteredSearch()
                {
                    FilterDataView = new DropDown.GoodsGroups(true, false),
                    SearchDataView = new DropDown.GoodsFilter(true, ItemTypesSE.Goods.Value, ""),
                    ResultsList = new MTRevaluationRetailFilteredSearchList(this)
                };

                FilteredSearchWindow fsWindow = new FilteredSearchWindow(search, this, true);

                // Only a confirmed window adds anything; each basket row is merged into the list
                // or added.
                if (fsWindow.ShowDialog() is true)
                {
                    MTRevaluationRetailSpecificationRow mtRevalRetGridRow;
                    foreach (DocumentGridRow resultRow in fsWindow.BasketResult)
                    {
                        bool added = false;
                        mtRevalRetGridRow = (MTRevaluationRetailSpecificationRow)resultRow;
                        foreach (MTRevaluationRetailSpecificationRow innerMTRevalRetRow in _mtRevaluationRetailList)
                        {
                            // Merging here matches on the good only, not the unit, and adds the
                            // basket quantity to the first existing row found for that good.
                            if (mtRevalRetGridRow != innerMTRevalRetRow && mtRevalRetGridRow.MTID == innerMTRevalRetRow.MTID)
                            {
                                innerMTRevalRetRow.Quantity += mtRevalRetGridRow.Quantity;
                                added = true;
                                break;
                            }
                        }
                        // An unmatched basket row object is itself added to the list, after its
                        // Cost and NewCost are filled and it is given the next RowID.
                        if (!added)
                        {
                            var getMTQntUnit = TradeSettings.TradeCacheService.Material.GetQntUnit(mtRevalRetGridRow.MTID, mtRevalRetGridRow.UnitCode);
                            if (getMTQntUnit is not null)
                            {
                                var param = new MTRetailQtyAndPriceDataProvider.Param()
                                {
                                    MTCode = mtRevalRetGridRow.MTCode,
                                    UnitCoef = getMTQntUnit.Coef,
                                    Storage = _storage.Code,
                                    Date = _date.EditValue.Value
                                };
                                var getQPrice = new MTRetailQtyAndPriceDataProvider(TradeSettings.CreateTradeClient());
                                var getDRows = getQPrice.GetRows(param);
                                if (getDRows.Count > 0)
                                {
                                    mtRevalRetGridRow.Cost = getDRows[0].Price;
                                }
                            }
                            mtRevalRetGridRow.NewCost = PriceHelper.GetPriceForGivenPriceListAndVATType(_priceType.Code, "2",
                                                                                                        mtRevalRetGridRow.MTID, mtRevalRetGridRow.UnitCode,
                                                                                                        _date.EditValue.Value,
                                                                                                        _currCode.Code);
                            mtRevalRetGridRow.RowID = _maxRowID;
                            _mtRevaluationRetailList.Add(mtRevalRetGridRow);
                            _maxRowID++;
                        }
                    }
                    _mtRevaluationRetailGrid.Grid.RefreshData();

                    // Once the list has rows, the storage is locked so that it matches the prices
                    // that were looked up.
                    if (_mtRevaluationRetailList.Count > 0)
                    {
                        _storage.IsReadOnly = true;
                    }
                }
            }
            catch (Exception excp)
            {
                Settings.ErrorHandler(excp);
            }
        }

        /// <summary>
        /// Copies the window's state into PO before storing or printing: the base document id, the
        /// row counter and one specification row for each grid row, kept in grid order.
        /// </summary>
        protected override void FillDocument(StoreRequest sr)
        {
            base.FillDocument(sr);

            PO.BaseISN = BaseISN;
            PO.MaxRowID = _maxRowID;

            // The stored list is cleared first, so repeated fills do not duplicate rows.
            PO.MTList.Clear();

            //Fill specification grid
            MTRevaluationRetail.MTRevaluationRetailSpecificationRow mtRevalRetRow;
            foreach (MTRevaluationRetailSpecificationRow gridRow in _mtRevaluationRetailList)
            {
                mtRevalRetRow = new MTRevaluationRetail.MTRevaluationRetailSpecificationRow();
                mtRevalRetRow.MTCode = gridRow.MTCode;
                mtRevalRetRow.MTID = gridRow.MTID;
                mtRevalRetRow.UnitCode = gridRow.UnitCode;
                mtRevalRetRow.Quantity = gridRow.Quantity;
                mtRevalRetRow.Cost = gridRow.Cost;
                mtRevalRetRow.NewCost = gridRow.NewCost;
                mtRevalRetRow.RowID = gridRow.RowID;
                mtRevalRetRow.RowNum = gridRow.RowNum;
                mtRevalRetRow.MTName = gridRow.MTName;
                mtRevalRetRow.FullName = gridRow.FullName;
                mtRevalRetRow.UnitBrief = gridRow.UnitBrief;

                PO.MTList.Add(mtRevalRetRow);
            }
        }

        /// <summary>
        /// The goods grid's layout is saved under the same registry key as the window settings.
        /// </summary>
        protected override void StoreSettings(RegistryKey rk)
        {
            base.StoreSettings(rk);

            //Store goods grid settings
            _mtRevaluationRetailGrid.StoreSettings(rk);
        }

        /// <summary>
        /// Restores the window size with the given defaults, then the goods grid's saved layout.
        /// </summary>
        protected override void RestoreSettings(double DefaultWidth, double DefaultHeight, RegistryKey rk)
        {
            base.RestoreSettings(DefaultWidth, DefaultHeight, rk);
            //Restore goods grid settings
            _mtRevaluationRetailGrid.RestoreSettings(rk);
        }

        #endregion IPOWindow Members

        #region Base document

        /// <summary>
        /// Shows the documents journal at the position the control asks for. Closing it without a
        /// choice cancels the drop-down, so the base document stays as it was.
        /// </summary>
        private void BaseDocumentControl_ClickDropDown(object sender, DropDownControlEventArgs e)
        {
            DocumentsJournal documentsJournal = (DocumentsJournal)e.DataView;
            documentsJournal.DialogTop = e.Top;
            documentsJournal.DialogLeft = e.Left;
            if (!e.DataView.ShowDialog())
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// A cleared key becomes Guid.Empty. Both cases go through the BaseISN setter, which loads
        /// the document and can ask to refill the rows.
        /// </summary>
        private void BaseDocument_EditKeyValueChanged(object sender, EditKeyValueChangedEventArgs e)
        {
            if (e.KeyValue is not null)
            {
                BaseISN = (Guid)e.KeyValue;
            }
            else
            {
                BaseISN = Guid.Empty;
            }
        }

        /// <summary>
        /// Opens the base document in view mode when one is set.
        /// </summary>
        private void BaseDocumentSearch_Click(object sender, EditKeyValueChangedEventArgs e)
        {
            if (_baseISN != Guid.Empty)
            {
                TradeSettings.DocumentService.ShowWindow(BaseISN, WindowViewMode.View, -1);
            }
        }

        /// <summary>
        /// Clearing sets the key to Guid.Empty and then validates the control.
        /// </summary>
        private void BaseDocumentDelete_Click(object sender, EditKeyValueChangedEventArgs e)
        {
            _baseDocumentControl.KeyValue = Guid.Empty;
            _baseDocumentControl.DoValidate();
        }

        /// <summary>
        /// The current base document. Setting it also writes the selector text as type, date and
        /// number, or an empty text for null.
        /// </summary>
        private TradeDocument? BaseDocument
        {
            get => _baseDocument;
            set
            {
                _baseDocument = value;
                if (_baseDocument is null)
                {
                    _baseDocumentControl.Text = "";
                }
                else
                {
                    _baseDocumentControl.Text = DocumentHelpers.GetDocumentDescription(_baseDocument, DocumentDescriptionMode.TypeDateNum, "");
                }
            }
        }

        /// <summary>
        /// Setting a new base document id loads that document and asks whether to fill the rows
        /// from it. Setting the same value again is ignored, so the question is not asked twice.
        /// </summary>
        private Guid BaseISN
        {
            get => _baseISN;
            set
            {
                if (value == _baseISN)
                {
                    return;
                }

                _baseISN = value;
                if (_baseISN == Guid.Empty)
                {
                    BaseDocument = null;
                    return;
                }

                // The loaded document is assumed to be a TradeDocument; the cast throws for any
                // other type.
                BaseDocument = (TradeDocument)TradeSettings.DocumentService.Load(_baseISN);
                // Yes is the default answer. Choosing No keeps the current rows, and only the link
                // to the base document changes.
                if (MessageBox.Show(TradeResources.FillUsingBaseQ, TradeResources.ProgramName, MessageBoxButton.YesNo,
                    MessageBoxImage.Question, MessageBoxResult.Yes) == MessageBoxResult.Yes)
                {
                    CreateBasedOnDoc();
                }
            }
        }

        /// <summary>
        /// Rebuilds the rows from the base document. A move or a move with confirmation supplies
        /// its receiving storage, and any other type is cast to MTIncomeRetail and supplies its own
        /// storage. Each source row becomes a grid row with the source price as Cost. The comment
        /// is copied, the price type is cleared, and a storage that is not retail stops the process
        /// with an information message.
        /// </summary>
        private void CreateBasedOnDoc()
        {
            _comment.Text = BaseDocument!.Comment;
            _priceType.Code = "";

            var paramPrices = new PricesDataProvider.Param()
            {
                EndDate = _date.EditValue.Value,
                PriceType = _priceType.Code
            };
            List<PricesDataProvider.DataRow> priceList = null;

            // Computes the new cost from priceList for a row. A VAT-inclusive price type keeps the
            // converted price; for other types the VAT amount is added and the total is rounded
            // with RoundAs(2).
            decimal GetNewCost(MTRevaluationRetailSpecificationRow row)
            {
                decimal newCost = GetNewPriceForGridRow(priceList, row.MTID, row.UnitCode, _exchangeRate.Rate, _exchangeRate.Base);
                if (_isPriceTypeWithVAT)
                {
                    return newCost;
                }
                return (newCost + PriceHelper.CalcVATAmountByType(newCost, "1", true)).RoundAs(2);
            }

            if (BaseDocument.POType == DocumentTypeSE.MTMove.Value || BaseDocument.POType == DocumentTypeSE.MTMoveWithConfirmation.Value)
            {
                // Both move types are read through MTMoveWithConfirmationBase to get the receiving
                // storage and the rows.
                var moveDocument = (MTMoveWithConfirmationBase)BaseDocument;
                // Revaluation is refused unless the receiving storage is a retail one; the
                // exception carries an information icon.
                if (!(TradeSettings.TradeCacheService.Storage.GetItem(moveDocument.StorageIncome)?.Retail ?? false))
                {
                    throw new ASException(TradeResources.RetailRevalOnlyForRetailStorage, (int)MessageBoxImage.Information);
                }
                if (!string.IsNullOrWhiteSpace(_priceType.Code))
                {
                    paramPrices.MTCode = string.Join(",", moveDocument.MTList.Select(x => x.MTCode));
                    priceList = new PricesDataProvider(TradeSettings.CreateTradeClient()).GetRows(paramPrices, true);
                }
                // Access to the storage is checked before it is set. An unavailable storage is
                // reported by CheckStorageAccess and does not stop the rebuild.
                CheckStorageAccess(moveDocument.StorageIncome);
                _storage.Code = moveDocument.StorageIncome;
                // Existing rows are discarded and numbering restarts. The counter is advanced
                // before each assignment, so the rows get RowIDs 1, 2, 3 and so on.
                _mtRevaluationRetailList.Clear();
                _maxRowID = 0;

                foreach (MTMoveBase.MTMoveSpecificationRow sourceRow in moveDocument.MTList)
                {
                    var newRow = new MTRevaluationRetailSpecificationRow();
                    _maxRowID++;
                    newRow.MTCode = sourceRow.MTCode;
                    newRow.MTID = sourceRow.MTID;
                    newRow.MTName = sourceRow.MTName;
                    newRow.UnitCode = sourceRow.UnitCode;
                    newRow.UnitBrief = sourceRow.UnitBrief;
                    newRow.Cost = sourceRow.Price.Value;
                    newRow.Quantity = sourceRow.Quantity;
                    // Without a price type, the new cost of a move row starts equal to its price.
                    newRow.NewCost = string.IsNullOrWhiteSpace(_priceType.Code) ? newRow.Cost : GetNewCost(newRow);
                    newRow.RowID = _maxRowID;
                    _mtRevaluationRetailList.Add(newRow);
                }
            }
            else
            {
                // Any base document that is not a move is cast to MTIncomeRetail, so a document of
                // another type throws an InvalidCastException here.
                var incomeDocument = (MTIncomeRetail)BaseDocument;
                if (!(TradeSettings.TradeCacheService.Storage.GetItem(incomeDocument.Storage)?.Retail ?? false))
                {
                    throw new ASException(TradeResources.RetailRevalOnlyForRetailStorage, (int)MessageBoxImage.Information);
                }
                if (!string.IsNullOrWhiteSpace(_priceType.Code))
                {
                    paramPrices.MTCode = string.Join(",", incomeDocument.MTList.Select(x => x.MTCode));
                    priceList = new PricesDataProvider(TradeSettings.CreateTradeClient()).GetRows(paramPrices, true);
                }
                CheckStorageAccess(incomeDocument.Storage);
                _storage.Code = incomeDocument.Storage;
                _mtRevaluationRetailList.Clear();
                _maxRowID = 0;

                foreach (MTIncomeBase.MTIncomeSpecificationRow sourceRow in incomeDocument.MTList)
                {
                    var newRow = new MTRevaluationRetailSpecificationRow();
                    _maxRowID++;
                    newRow.MTCode = sourceRow.MTCode;
                    newRow.MTID = sourceRow.MTID;
                    newRow.MTName = sourceRow.MTName;
                    newRow.UnitCode = sourceRow.UnitCode;
                    newRow.UnitBrief = sourceRow.UnitBrief;
                    newRow.Cost = sourceRow.Price;
                    newRow.Quantity = sourceRow.Quantity;
                    // Without a price type, an income row's sale price becomes the new cost, so
                    // the revaluation moves the retail price to the price set on receipt.
                    newRow.NewCost = string.IsNullOrWhiteSpace(_priceType.Code) ? sourceRow.SalePrice : GetNewCost(newRow);
                    newRow.RowID = _maxRowID;
                    _mtRevaluationRetailList.Add(newRow);
                }
            }
        }

        #endregion Base document

        #region ClassGridRowAndsearchList

        /// <summary>
        /// Class with material grid row
        /// </summary>
        public partial class MTRevaluationRetailSpecificationRow : DocumentGridRow
        {
            //SIM-A15334 
            static MTRevaluationRetailSpecificationRow()
            {
                // Registers validators for MTCode and UnitCode once for the row type, with caching
                // of results turned off, so each validation runs again.
                RegisterPropertyValidators(typeof(MTRevaluationRetailSpecificationRow), cacheValidationResults: false,
                    new Dictionary<string, Action<DocumentGridRow, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo>>()
                    {
                            {nameof(MTCode), (row, info) => ValidateGoodCode((MTRevaluationRetailSpecificationRow)row,info) },
                            {nameof(UnitCode), (row, info) => ValidateUnitCode((MTRevaluationRetailSpecificationRow)row,info) },
                    });
            }

            #region Static members

            /// <summary>
            /// Checks the goods code against the MTCode column definition of the document's MTList
            /// grid.
            /// </summary>
            private static void ValidateGoodCode(MTRevaluationRetailSpecificationRow row, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
            {
                TradePropertyValidator.ValidateMaterialCode(row.MTCode, info, TradeAllDocDefinitions.MTRevaluationRetail.Grids["MTList"].Columns["MTCode"]);
            }

            /// <summary>
            /// Checks the unit code for the row's good against the UnitCode column definition.
            /// </summary>
            private static void ValidateUnitCode(MTRevaluationRetailSpecificationRow row, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
            {
                TradePropertyValidator.ValidateGoodUnitCode(row.UnitCode, row.MTCode, info, TradeAllDocDefinitions.MTRevaluationRetail.Grids["MTList"].Columns["UnitCode"]);
            }

            #endregion Static members

            /// <summary>
            /// CommunityToolkit generates a public MTCode property from this field, and calls
            /// OnMTCodeChanged after each change to a different value.
            /// </summary>
            [ObservableProperty]
            private string mTCode = string.Empty;

            /// <summary>
            /// -1 marks a row with no good, as set when the code is cleared.
            /// </summary>
            [ObservableProperty]
            private int mTID = -1;

            [ObservableProperty]
            private string unitCode = string.Empty;

            [ObservableProperty]
            private string mTName = string.Empty;

            [ObservableProperty]
            private string fullName = string.Empty;

            [ObservableProperty]
            private string unitBrief = string.Empty;

            [ObservableProperty]
            private decimal quantity = default;

            [ObservableProperty]
            private decimal cost = default;

            [ObservableProperty]
            private decimal newCost = default;// SIM-A8889

            /// <summary>
            /// Row identity kept in the stored document; the grid's merge and focus logic compare
            /// rows by it.
            /// </summary>
            [ObservableProperty]
            private int rowID = default;

            [ObservableProperty]
            private short rowNum = default;

            /// <summary>
            /// Parameterless form used by the window's own add paths.
            /// </summary>
            public MTRevaluationRetailSpecificationRow() : base()
            { }
            /// <summary>
            /// Form that passes the owning window to the base row; used for rows created in the
            /// filtered search basket.
            /// </summary>
            public MTRevaluationRetailSpecificationRow(MTRevaluationRetailWindow docWindow) : base(docWindow) { }
            /// <summary>
            /// Each code change resets the validation flags of both code and unit, and refreshes
            /// the name from the material cache, or clears it for an unknown code.
            /// </summary>
            partial void OnMTCodeChanged(string value)
            {
                base.ResetForceValidationBit(nameof(MTCode), nameof(UnitCode));
                var good = TradeSettings.TradeCacheService.Material.GetItem(MTCode);
                MTName = good is not null ? good.Caption : string.Empty;
            }
            /// <summary>
            /// Each unit change refreshes the brief from the unit cache, or clears it for an
            /// unknown unit.
            /// </summary>
            partial void OnUnitCodeChanged(string value)
            {
                base.ResetForceValidationBit(nameof(UnitCode));
                var unitCode = TradeSettings.TradeCacheService.QntUnit.GetItem(UnitCode);
                UnitBrief = unitCode is not null ? unitCode.Brief : string.Empty;
            }

            /// <summary>
            /// Changes to quantity or to either price only reset that property's validation flag.
            /// </summary>
            partial void OnQuantityChanged(decimal value)
            {
                base.ResetForceValidationBit(nameof(Quantity));
            }
            partial void OnCostChanged(decimal value)
            {
                base.ResetForceValidationBit(nameof(Cost));
            }
            partial void OnNewCostChanged(decimal value)
            {
                base.ResetForceValidationBit(nameof(NewCost));
            }
        }

        /// <summary>
        /// FilteredSearchList
        /// </summary>
        public class MTRevaluationRetailFilteredSearchList : IResultList
        {
            /// <summary>
            /// Basket rows collected by the filtered search window; FilteredSearch_Click merges
            /// them into the document afterwards.
            /// </summary>
            public IEnumerable<DocumentGridRow> ItemsSource => itemSource;
            readonly ObservableCollection<MTRevaluationRetailSpecificationRow> itemSource = [];
            readonly MTRevaluationRetailWindow _docWindow;
            public MTRevaluationRetailFilteredSearchList(MTRevaluationRetailWindow docWindow)
            {
                _docWindow = docWindow;
            }

            /// <summary>
            /// Basket columns: code and name, plus an editable quantity with three decimals.
            /// </summary>
            public List<FilteredSearchGridColumn> Columns => new List<FilteredSearchGridColumn>
            {
                new FilteredSearchGridColumn
                {
                    Header = TradeAllDocDefinitions.MTRevaluationRetail.Grids["MTList"].Columns["MTCode"].Caption,
                    FieldName = "MTCode",
                    CustomWidth = 125
                },
                new FilteredSearchGridColumn
                {
                    Header = TradeAllDocDefinitions.MTRevaluationRetail.Grids["MTList"].Columns["MTName"].Caption,
                    FieldName = "MTName",
                    CustomWidth = 300
                },
                new FilteredSearchGridColumn
                {
                    Header = TradeAllDocDefinitions.MTRevaluationRetail.Grids["MTList"].Columns["Quantity"].Caption,
                    FieldName = "Quantity", AllowEditing = true,
                                    NumericFormat = DecimalExtension.GetCurrencyFormat(13, 3)
                }
            };

            /// <summary>
            /// Adds a good to the basket, or adds to its quantity. The key is the goods code and
            /// args[0] the quantity. For example, adding code A1 with 2 and then with 3 leaves one
            /// row with quantity 5 and returns index 0 both times.
            /// </summary>
            public int AddToItemsSource(object key, params object[] args)
            {
                string goodCode = key.ToString();
                decimal quantity = Convert.ToDecimal(args[0]);

                // Basket rows are matched by code only, so one good never appears twice in the
                // basket.
                int index = itemSource.FindIndex(x => x.MTCode == goodCode);

                if (index == -1)
                {
                    var goodsRow = TradeSettings.TradeCacheService.Material.GetItem(goodCode);
                    if (goodsRow is null)
                    {
                        // An unknown code adds nothing and returns -1.
                        return -1;
                    }
                    // A new basket row takes the good's base unit and brief; its prices are filled
                    // only when it is moved into the document.
                    var newRow = new MTRevaluationRetailSpecificationRow(_docWindow)
                    {
                        MTID = goodsRow.Id,
                        MTCode = goodsRow.MTCode,
                        MTName = goodsRow.Caption,
                        UnitCode = goodsRow.Unit,
                        UnitBrief = goodsRow.UnitRow.Brief
                    };
                    itemSource.Add(newRow);
                    index = itemSource.Count - 1;
                }

                // The quantity is added to the existing or new row, which starts at zero.
                itemSource[index].Quantity += quantity;

                return index;
            }
        }

        #endregion ClassGridRowAndsearchList
    }
}
