/*
 * Edits a material expense document. The window has a header with date, number, storage and an
 * optional base document, a grid of material rows, and an info panel that shows the focused row's
 * name and remains. Grid rows live in _mtExpenseList as MTExpenseSpecificationRow objects;
 * LoadDataToControls copies them in from PO.MTList, FillDocument writes them back, and each row
 * gets a RowID from the _maxRowID counter. Party choices for all rows are kept together in
 * PO.MTExpDocSelectedPartiesList and tied to rows by the RowID stored in each entry's GridRow.
 * Handlers that change a row's code, unit or quantity therefore remove that row's entries and,
 * when FEFO distribution is on, rebuild them through DistributeQtyByExpiredDate. Most row changes
 * end by raising RowInfoChange, which refreshes the info panel through the dispatcher.
 */
using QuataVik.SME.Client;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Constants;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Core.UI.Extensions;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.PersistableObject;
using QuataVik.SME.Core.UI.SmartEnums;
using QuataVik.SME.Trade.Client.Data.DropDowns;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Documents;
using QuataVik.SME.Trade.Common.Documents.Definition;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.UI.Documents.Goods;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Trade.UI.OtherWindows;
using CommunityToolkit.Mvvm.ComponentModel;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.LayoutControl;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using GoodsFilter = QuataVik.SME.Trade.UI.DropDown.GoodsFilter;

namespace QuataVik.SME.Trade.UI.Documents
{
    [DocumentWindow(9)]
    public partial class MTExpenseWindow : TradeDocumentWindow<MTExpense>
    {
        public partial class MTExpenseSpecificationRow : DocumentGridRow
        {
            /// <summary>
            /// Every row this file creates uses the parameterless constructor. The overload passes
            /// the owning window to the base row as IPOWindowInfo.
            /// </summary>
            public MTExpenseSpecificationRow() : base() { }
            public MTExpenseSpecificationRow(MTExpenseWindow docWindow) : base((IPOWindowInfo)docWindow) { }

            /// <summary>
            /// MTID stays -1 until a material is resolved. The code-column handler and its error
            /// path set it back to -1 when the code is cleared or rejected. Unit coefficient
            /// lookups use it together with UnitCode.
            /// </summary>
            [ObservableProperty]
            private int mTID = -1;
            [ObservableProperty]
            private string mTCode = string.Empty;
            [ObservableProperty]
            private string mTName;
            [ObservableProperty]
            private short rowNum;
            /// <summary>
            /// RowID is the row's identity, separate from its grid position. Entries in
            /// PO.MTExpDocSelectedPartiesList point back to a row through GridRow == RowID, so the
            /// value must stay unique within the document and must not change when rows are moved,
            /// saved or reloaded.
            /// </summary>
            [ObservableProperty]
            private int rowID;
            [ObservableProperty]
            private string unitCode = string.Empty;
            [ObservableProperty]
            private decimal quantity;
            [ObservableProperty]
            private decimal salePrice;
            /// <summary>
            /// For retail storages Summa is SalePrice × Quantity rounded to two places, for example
            /// 3 × 12.40 = 37.20. Otherwise it is the total ExpSumma of the parties chosen by FEFO
            /// distribution or by the party dialog. A non-retail row without FEFO gets 0 when its
            /// quantity changes.
            /// </summary>
            [ObservableProperty]
            private decimal summa;
            /// <summary>
            /// Becomes true when the row's quantity has been split across parties, either by FEFO
            /// distribution or by the party dialog. Scanner merging skips rows where it is true.
            /// Changing the code, and in most cases the quantity or storage, sets it back to false
            /// unless FEFO recomputes the parties at once.
            /// </summary>
            [ObservableProperty]
            private bool isPartySelected;
            /// <summary>
            /// Grid text for the party column: one resource caption when parties are chosen and the
            /// auto-selection caption otherwise. Clicking the cell is handled in the party branch
            /// of MTExpenseGrid_ClickDropDown.
            /// </summary>
            public string PartyMethodName =>
                (this.IsPartySelected) ? QuataVik.SME.Common.Resources.PartySelected : QuataVik.SME.Common.Resources.AutoSelection;
            [ObservableProperty]
            private string unitBrief;

            /// <summary>
            /// Starts true. SetAvailabilityInfoToPanel passes it to MaterialHelpers.GetGoodRemains
            /// along with the shared availability dictionary, then clears it, so only the first
            /// display of a row passes true.
            /// </summary>
            public bool UpdateRemainsOnInfoPanel = true;

            //Валидация по первично-задействованным свойствам
            static MTExpenseSpecificationRow()
            {
                // Runs once per type and registers validators for MTCode, UnitCode and Quantity.
                // Each lambda casts the generic DocumentGridRow back to this row type. Two of them
                // look up column definitions in the MTExpense "MTList" grid by key, so those keys
                // must exist there.
                RegisterPropertyValidators(typeof(MTExpenseSpecificationRow), true,
                    new Dictionary<string, Action<DocumentGridRow, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo>>()
                    {
                        { "MTCode", (row, info) => ValidateGoodCode((MTExpenseSpecificationRow)row, info) },
                        { "UnitCode", (row, info) => ValidateUnitCode((MTExpenseSpecificationRow)row, info) },
                        { "Quantity", (row, info) => ValidateQuantity((MTExpenseSpecificationRow)row, info) }
                    });
            }

            //функция, которая проверяет Код токавара в МТ (pure-функция - без изменения состояния)
            private static void ValidateGoodCode(MTExpenseSpecificationRow row, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
            {
                TradePropertyValidator.ValidateMaterialCode(row.MTCode, info, TradeAllDocDefinitions.MTExpense.Grids["MTList"].Columns["MTCode"]);
            }

            //функция, которая проверяет Код Единицы измерения МТ (pure-функция - без изменения состояния)
            private static void ValidateUnitCode(MTExpenseSpecificationRow row, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
            {
                // The unit is checked together with the row's MTCode, so a unit that is valid for
                // one material can be flagged on a row that holds another.
                TradePropertyValidator.ValidateGoodUnitCode(row.UnitCode, row.MTCode, info, TradeAllDocDefinitions.MTExpense.Grids["MTList"].Columns["UnitCode"]);
            }

            //функция, которая проверяет Количество в строке МТ (pure-функция - без изменения состояния)
            private static void ValidateQuantity(MTExpenseSpecificationRow row, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
            {
                // The Quantity resource caption is passed as the field name, so an error from
                // PositiveValidate appears under that caption.
                PropertyValidator.PositiveValidate(row.Quantity, info, QuataVik.SME.Common.Resources.Quantity);
            }

            /// <summary>
            /// Generated change hook. Resetting the force-validation bits of code, name and unit
            /// lets them be validated again for the new code. MTName is then refilled from the
            /// material cache and becomes empty for an unknown code. When an object initializer
            /// sets MTName after MTCode, as LoadDataToControls does, the explicit name replaces
            /// this lookup.
            /// </summary>
            partial void OnMTCodeChanged(string value)
            {
                ResetForceValidationBit("MTCode", "MTName", "UnitCode");
                MaterialCacheRow GoodsRow = TradeSettings.TradeCacheService.Material.GetItem(MTCode, false);
                MTName = GoodsRow == null ? string.Empty : GoodsRow.Caption;
            }

            /// <summary>
            /// Refills UnitBrief from the unit cache and sets it to empty for an unknown unit. As
            /// with the code, a UnitBrief assigned after UnitCode in an initializer wins over this
            /// lookup.
            /// </summary>
            partial void OnUnitCodeChanged(string value)
            {
                ResetForceValidationBit("UnitCode");
                QntUnitCacheRow InputUnit = TradeSettings.TradeCacheService.QntUnit.GetItem(UnitCode, false);
                UnitBrief = InputUnit == null ? string.Empty : InputUnit.Brief;
            }

            /// <summary>
            /// Only resets the quantity's validation bit. Summa and party updates for quantity
            /// edits happen in MTExpenseTableView_CellValueChanged, not here.
            /// </summary>
            partial void OnQuantityChanged(decimal value)
            {
                ResetForceValidationBit("Quantity");
            }
        }

        /// <summary>
        /// Result list for the group-addition dialog opened by FilteredSearch_Click. It collects
        /// picked materials into its own row collection and merges repeated picks of the same code.
        /// The window later reads the chosen rows back from the dialog's BasketResult.
        /// </summary>
        public class MTExpenseFilteredSearchList : IResultList
        {
            private readonly System.Collections.ObjectModel.ObservableCollection<MTExpenseSpecificationRow> _itemSource = new System.Collections.ObjectModel.ObservableCollection<MTExpenseSpecificationRow>();
            public System.Collections.Generic.IEnumerable<DocumentGridRow> ItemsSource { get { return _itemSource; } }
            /// <summary>
            /// A new column list is built on every read. Captions come from the MTExpense grid
            /// definition, and only Quantity can be edited, with the numeric format from
            /// GetCurrencyFormat(13, 3).
            /// </summary>
            public List<FilteredSearchGridColumn> Columns
            {
                get
                {
                    return new List<FilteredSearchGridColumn>()
                {
                    new FilteredSearchGridColumn { Header =  TradeAllDocDefinitions.MTExpense.Grids["MTList"].Columns["MTCode"].Caption, FieldName = "MTCode", CustomWidth = 125 },
                    new FilteredSearchGridColumn { Header = TradeAllDocDefinitions.MTExpense.Grids["MTList"].Columns["MTName"].Caption, FieldName = "MTName", CustomWidth = 300 },
                    new FilteredSearchGridColumn { Header = TradeAllDocDefinitions.MTExpense.Grids["MTList"].Columns["Quantity"].Caption, FieldName = "Quantity",AllowEditing = true, NumericFormat = DecimalExtension.GetCurrencyFormat(13, 3) }
                };
                }
            }

            /// <summary>
            /// key must be a material code string and args[0] a decimal quantity, or the casts
            /// throw. A code already in the list has its quantity increased: picking code A with 2
            /// and then with 3 leaves one row with Quantity 5 and returns that row's index. An
            /// unknown code returns -1 and adds nothing.
            /// </summary>
            public int AddToItemsSource(object key, params object[] args)
            {
                string MTCode = (string)key;
                decimal Quantity = (decimal)args[0];

                int index = _itemSource.FindIndex(x => x.MTCode == MTCode);

                if (index == -1)
                {
                    MaterialCacheRow goodRow = TradeSettings.TradeCacheService.Material.GetItem(MTCode, false);
                    if (goodRow == null)
                        return -1;
                    // A new row's Quantity starts at 0, so the += below sets it to the first
                    // picked amount. The unit defaults to the material's own unit.
                    var mtNewRow = new MTExpenseSpecificationRow()
                    {
                        MTID = goodRow.Id,
                        MTCode = goodRow.MTCode,
                        UnitCode = goodRow.Unit
                    };
                    _itemSource.Add(mtNewRow);
                    index = _itemSource.Count - 1;
                }

                _itemSource[index].Quantity += Quantity;

                return index;
            }
        }

        /// <summary>
        /// Default and minimum window sizes in device-independent units.
        /// </summary>
        protected override double WidthValue => 1090;
        protected override double HeightValue => 440;
        protected override double MinWidthValue => 700;
        protected override double MinHeightValue => 250;
        protected override bool AllowCreateChildDoc => false;

        /// <summary>
        /// Selected storage. Its Code drives the availability check, party lookups, remains, demand
        /// and retail pricing, and ValidateDocFields and ScannerAdd refuse to continue while it is
        /// empty.
        /// </summary>
        public DropDownControl _storage;
        private QuataVik.SME.Core.UI.Controls.TextEditExt _barCode;
        private Button _codeEnter;
        private QuataVik.SME.Core.UI.Controls.BarEditItemExt _filteredSearch;
        private QuataVik.SME.Core.UI.Controls.ComboBoxEditExt _comment;
        private QuataVik.SME.Core.UI.Controls.DropDownControl _docOwner;
        /// <summary>
        /// Grid of material rows. Its ItemsSource is bound to _mtExpenseList in LoadDataToControls.
        /// </summary>
        public DocumentGridControl _mtExpenseGrid;
        private DevExpress.Xpf.Grid.TableView _mtExpenseTableView;
        /// <summary>
        /// Backing collection of the grid. A list index equals the grid row handle only while the
        /// grid is neither sorted nor filtered, which the move handlers check before reordering.
        /// </summary>
        public ObservableCollection<MTExpenseSpecificationRow> _mtExpenseList;
        private QuataVik.SME.Core.UI.Controls.DocumentGridColumn _codeCol;
        private QuataVik.SME.Core.UI.Controls.DocumentGridColumn _nameCol;
        private QuataVik.SME.Core.UI.Controls.DocumentGridColumn _unitCodeCol;
        private QuataVik.SME.Core.UI.Controls.DocumentGridColumn _unitBriefCol;
        private QuataVik.SME.Core.UI.Controls.DocumentGridColumn _quantityCol;
        private QuataVik.SME.Core.UI.Controls.DocumentGridColumn _salePriceCol;
        private QuataVik.SME.Core.UI.Controls.DocumentGridColumn _summaCol;
        private QuataVik.SME.Core.UI.Controls.DocumentGridColumn _partyCol;

        private DevExpress.Xpf.Core.DXTabControl _tabs;
        QuataVik.SME.Core.UI.Controls.TextEditExt _chiefAccountant;
        QuataVik.SME.Core.UI.Controls.ComboBoxEditExt _demand;
        private QuataVik.SME.Core.UI.Controls.DropDownCommentControl _baseDocumentControl;
        /// <summary>
        /// Next RowID to hand out. Each added row takes the current value, and then the counter is
        /// increased. It is saved as PO.MaxRowID and restored on load. Deleting rows does not lower
        /// it, so a new row does not reuse the RowID of a deleted row.
        /// </summary>
        public int _maxRowID;
        /// <summary>
        /// Kept as a field so that LoadDataToControls can set HandleOnLoadingDocumentToControls on
        /// this handler before it refills the grid.
        /// </summary>
        private SafeDocumentEventHandler<DevExpress.Xpf.Grid.FocusedRowHandleChangedEventArgs> _focusedRowHandleChangedEvent;

        private DevExpress.Xpf.Bars.BarButtonItem _barButtonDocumentSettings = new DevExpress.Xpf.Bars.BarButtonItem();
        private ReportBarButtonItem _barButtonJumpTo;
        private BarSubItem _barSubItemJournals;
        private ReportBarButtonItem _barButtonGoodsOperationsJournal;
        private ReportBarButtonItem _barButtonGoodsRetailOperationJournal;

        /// <summary>
        /// When true, changes to a row's code, unit or quantity, and to the storage, rebuild the
        /// row's parties through DistributeQtyByExpiredDate. The value comes from the settings
        /// dialog and the registry. Changing it does not touch parties of rows already in the grid.
        /// </summary>
        public bool _distributeByFEFO = false;

        /// <summary>
        /// True when the current storage's cache row is marked Retail. It shows the SalePrice
        /// column, switches the Summa header to the sale-sum caption, and makes Summa SalePrice ×
        /// Quantity instead of a party cost total.
        /// </summary>
        private bool _storageIsRetail = false;

        private TradeDocument _baseDocument;

        /// <summary>
        /// Copy of base.IsChanged taken before the info panel is rewritten and restored afterwards.
        /// Filling the panel therefore does not change the document's changed state.
        /// </summary>
        private bool _isChanged = true;
        private Guid _baseISN = Guid.Empty;

        /// <summary>
        /// Remains cache passed by reference to MaterialHelpers.GetGoodRemains, keyed by an (int,
        /// string) pair. It lives as long as the window and is shared by all rows.
        /// </summary>
        private Dictionary<(int, string), decimal> _availabilityByGoodId = [];

        private QuataVik.SME.Core.UI.Controls.TextEditExt _infoItemName;
        private InfoDisplayControls _infoDisplayControls;
        private LayoutGroup _infoDisplay;

        /// <summary>
        /// Raised with the row whose details belong in the info panel, or with null to clear the
        /// panel. ConstructUI subscribes ChangeRowInfo to it.
        /// </summary>
        protected event RowInfoChangeEventHandler RowInfoChange;
        public MTExpenseWindow() { }

        public MTExpenseWindow(MTExpense doc) : base(doc) { }

        /// <summary>
        /// Builds the layout in display order and wires control and grid handlers through
        /// SafeDocumentEventHandler bound to this window. _storage must exist before the code
        /// column is created, because the column's first filter reads _storage.Code at this point.
        /// When the cell's drop-down is opened, MTExpenseGrid_ClickDropDown builds a new filter
        /// with the current date and storage.
        /// </summary>
        protected override void ConstructUI()
        {
            base.ConstructUI();

            LayoutGroupExt mainLG = AddLayoutGroup(null);
            
            _date = AddDateControl(mainLG, Definition.Fields["DocDate"]);
            _date.Margin = new System.Windows.Thickness(0, 0, 10, 0);

            _docNum = AddButtonEditControl(mainLG, Definition.Fields["DocNum"], 1);
            _docNum.AllowMagicButton = true;
            _docNum.MagicToolTip = QuataVik.SME.Common.Resources.DocNextNumbers;
            _docNum.MagicClick += new ButtonEditExt.MagicClickEventHandler(new SafeDocumentEventHandler<MagicClickEventArgs>(this.DocNum_MagicClick, this).Handler);
            _docNum.EditValueChanged += new DevExpress.Xpf.Editors.EditValueChangedEventHandler(new SafeDocumentEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(this.DocNum_EditValueChanged, this).Handler);
            _storage = AddDropDownControl(null, Definition.Fields["Storage"], new QuataVik.SME.Trade.UI.DropDown.Storages());
            _storage.EditValueChanged += new DropDownControl.EditValueChangedEventHandler(new SafeDocumentEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(this.Storage_EditValueChanged, this).Handler);

            // Journal used to pick a base document. It is limited to Definition.BaseDocTypes,
            // preselects the first of them padded to two digits (a type of 7 becomes "07"), and
            // shows documents in draft or processed state.
            DocumentsJournal baseJournal = new QuataVik.SME.Trade.UI.DropDown.DocumentsJournal(this, QuataVik.SME.Trade.Common.SmartEnums.ReportTypesSE.AllDocument, Definition.BaseDocTypes)
            {
                DocType = Definition.BaseDocTypes.First().ToString().PadLeft(2, '0'),
                DocState = DocumentStateSE.DraftOrProcessed.ValueUI
            };

            // The text cannot be typed in. The base is set only through the journal, cleared with
            // the clear button, or opened for viewing with the search button.
            _baseDocumentControl = AddDropDownCommentControl(
                null,
                QuataVik.SME.Common.Resources.BaseDoc,
                false,
                baseJournal,
                0,
                System.Windows.HorizontalAlignment.Stretch,
                "BaseDocumentControl"
                );
            _baseDocumentControl.ShowClearButton = true;
            _baseDocumentControl.ShowSearchButton = true;
            _baseDocumentControl.IsTextEditable = false;
            _baseDocumentControl.BtnClearClicked += new DropDownCommentControl.BtnClearClickedEventHandler(new SafeDocumentEventHandler<EditKeyValueChangedEventArgs>(this.BaseDocument_BtnClearClicked, this).Handler);
            _baseDocumentControl.EditKeyValueChanged += new DropDownCommentControl.EditKeyValueChangedEventHandler(new SafeDocumentEventHandler<EditKeyValueChangedEventArgs>(this.BaseDocument_EditKeyValueChanged, this).Handler);
            _baseDocumentControl.ClickDropDown += new DropDownCommentControl.ClickDropDownEventHandler(new SafeDocumentEventHandler<DropDownControlEventArgs>(this.BaseDocument_ClickDropDown, this).Handler);
            _baseDocumentControl.BtnSearchClicked += new DropDownCommentControl.BtnSearchClickedEventHandler(new SafeDocumentEventHandler<EditKeyValueChangedEventArgs>(this.BaseDocumentSearch_Click, this).Handler);

            LayoutGroupExt bgb = AddLayoutGroup(null);
            // F2 moves focus here through OnF2. Enter or a scanner reading submits the text
            // through ScannerAdd.
            _barCode = AddStringControl(bgb, QuataVik.SME.Common.Resources.BarCode + " (F2)", false, 20, System.Windows.HorizontalAlignment.Stretch);
            _barCode.NullText= Common.Resources.BarCodeAndCodeInputNullText;
            _barCode.KeyDown += new KeyEventHandler(new SafeDocumentEventHandler<KeyEventArgs>(this.BarCode_KeyDown, this).Handler);
            // The button and F8 both call CodeEnterClick, which adds the typed code, or opens a
            // goods browser when the field is empty.
            _codeEnter = AddButton(bgb, null, Common.Resources.cmdCodeEnter + " (F8)", null, Common.Resources.cmdCodeEnter + " (F8)");
            _codeEnter.Margin = new System.Windows.Thickness(0, 0, 18, 0);
            _codeEnter.Click+= new System.Windows.RoutedEventHandler(new SafeDocumentEventHandler<System.Windows.RoutedEventArgs>(this.CodeEnter_Click, this).Handler);


            _tabs = AddTabControl(null);
            LayoutGroup general = AddTabbedGroup(_tabs, QuataVik.SME.Common.Resources.General, "General", "Tab");
            _comment = AddComboBoxControl(general, Definition.Fields["Comment"], TradeSettings.TradeCacheService.StandardComments.GetCaptionsList());
            _docOwner = AddDropDownControl(general, Definition.Fields["Owner"], new QuataVik.SME.Core.UI.DropDowns.UsersFilter());
            _docOwner.CodeWidth = 12;
            _docOwner.ShowComment = false;
            _docOwner.InnerCodeEdit.Width = _docOwner.InnerCodeEdit.MinWidth;
            // Non-admin users do not see the owner field when the parameters deny access to other
            // owners' documents.
            if (!QuataVik.SME.Core.UI.Settings.LoginService.IsAdmin && ParametersExtensions.DenyAccessToOtherOwnerDocs(QuataVik.SME.Core.UI.Settings.ParametersService))
                ((QuataVik.SME.Core.UI.Controls.LayoutItemWithRequired)_docOwner.Parent).Visibility = System.Windows.Visibility.Collapsed;
            _mtExpenseGrid = AddGrid(general, Definition.Grids["MTList"], System.Windows.HorizontalAlignment.Stretch, System.Windows.VerticalAlignment.Stretch);
            _mtExpenseGrid.AddRowIndicator();
            // Group addition button in the grid toolbar. MTExpenseGrid_RefreshButtons enables it
            // only while the grid allows adding and is not read-only.
            _filteredSearch = _mtExpenseGrid.AddButton(null, Common.Resources.GroupAddition, Common.Resources.GroupAddition, 130);
            _filteredSearch.Click += new BarEditItemExt.RoutedEventHandler(new SafeDocumentEventHandler<System.Windows.RoutedEventArgs>(this.FilteredSearch_Click, this).Handler);

            // The code column's filter is created with the current date, the storage code as it is
            // now and the retail flag. It is replaced by a fresh filter at click time in
            // MTExpenseGrid_ClickDropDown.
            _codeCol = _mtExpenseGrid.AddDropDownColumn(
                Definition.Grids["MTList"].Columns["MTCode"],
                new QuataVik.SME.Trade.UI.DropDown.GoodsAvailabilityFilter(QuataVik.SME.Core.UI.Settings.HostingEnvironment.CurrentDate, _storage.Code, _storageIsRetail, false, false));
            _codeCol.Width = 125;
            _nameCol = _mtExpenseGrid.AddStringColumn(Definition.Grids["MTList"].Columns["MTName"], true);
            _nameCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
            _nameCol.Width = 225;
            // Created with an empty material code. ChangeColumnAdditonalView and the code-column
            // handler replace its DataView with units of the focused row's material.
            _unitCodeCol = _mtExpenseGrid.AddDropDownColumn(Definition.Grids["MTList"].Columns["UnitCode"],
                new QuataVik.SME.Trade.UI.DropDown.MTQntUnits("", false, false, "", "0"));
            _unitBriefCol = _mtExpenseGrid.AddStringColumn(Definition.Grids["MTList"].Columns["UnitBrief"], true);
            _unitBriefCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
            _quantityCol = _mtExpenseGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["Quantity"], true, true, false);
            // Starts without a fixed visibility. OnNew, OnEdit and Storage_EditValueChanged show
            // it only for retail storages.
            _salePriceCol = _mtExpenseGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["SalePrice"], false, true, true);
            _summaCol = _mtExpenseGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["Summa"], true, true, false);
            _summaCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
            // Whether cost totals appear at all depends on the ShowGoodsCostInReportsAndDocs
            // parameter. The column chooser follows the same setting, so a hidden Summa cannot be
            // brought back by the user.
            _summaCol.Visible = ParametersExtensions.ShowGoodsCostInReportsAndDocs(QuataVik.SME.Core.UI.Settings.ParametersService);
            _summaCol.ShowInColumnChooser = _summaCol.Visible;
            // Party column bound to PartyMethodName. Text cannot be typed. Its search glyph opens
            // MTSelectPartyWindow through MTExpenseGrid_ClickDropDown.
            _partyCol = _mtExpenseGrid.AddDropDownColumn("PartyMethodName", QuataVik.SME.Common.Resources.Party, 19, glyphKind: DevExpress.Xpf.Editors.GlyphKind.Search);
            ((DevExpress.Xpf.Editors.Settings.ButtonEditSettings)_partyCol.EditSettings).IsTextEditable = false;

            // Every column can be sorted and filtered. While either is active, row moves are
            // refused, because row handles no longer match list indices.
            foreach (DevExpress.Xpf.Grid.GridColumn col in _mtExpenseGrid.Grid.Columns)
            {
                col.AllowSorting = DevExpress.Utils.DefaultBoolean.True;
                col.AllowColumnFiltering = DevExpress.Utils.DefaultBoolean.True;
                col.FilterPopupMode = DevExpress.Xpf.Grid.FilterPopupMode.CheckedList;
            }
            // Created here, but bound to the grid only in LoadDataToControls.
            _mtExpenseList = [];


            // «Управление отображением панели информации»
            _infoDisplayControls = AddInfoDisplayControls(
                DocumentTypeSE.MTExpense,
                false,
                true,
                true,
                false,
                false,
                false,
                22, // Устанавливается по размеру панели наименования товара
                general);
            // The info panel group. Its collapse is recorded in InfoDisplay_Collapsed, and its
            // fields are filled asynchronously through ChangeRowInfo.
            _infoDisplay = _infoDisplayControls.InfoDisplay;

            _infoDisplay.Collapsed += new System.EventHandler(new SafeDocumentEventHandler<System.EventArgs>(this.InfoDisplay_Collapsed, this).Handler);
          

            _infoItemName = _infoDisplayControls.InfoItemName;

            // Second tab with trust, mediator, machine, chief accountant, allower and demand. Only
            // the chief accountant and demand controls are kept in fields, because OnNew and
            // Storage_EditValueChanged fill them.
            LayoutGroup over = AddTabbedGroup(_tabs, QuataVik.SME.Common.Resources.Additional, "Additional", "Tab");
            AddStringControl(over, Definition.Fields["Trust"]);
            AddDropDownCommentControl(over, Definition.Fields["Mediator"], new QuataVik.SME.Trade.UI.DropDown.Employees(false));
            AddStringControl(over, Definition.Fields["Machine"]);
            _chiefAccountant = AddStringControl(over, Definition.Fields["Chief"]);
            AddDropDownCommentControl(over, Definition.Fields["Allower"], new QuataVik.SME.Trade.UI.DropDown.Employees(false));
            // Starts with an empty list of choices. For documents not yet stored,
            // Storage_EditValueChanged sets it to the selected storage's Response value.
            _demand = AddComboBoxControl(over, Definition.Fields["Demand"], new List<string>());

            // Grid commands. The plain add, duplicate, delete and move events edit _mtExpenseList
            // directly. The WithDialog variants go through GoodsSelectPartyWindow.
            _mtExpenseGrid.AddingRow += new DocumentGridControl.AddingRowEventHandler(new SafeDocumentEventHandler<DocumentGridAddingRowEventArgs>(this.MTExpenseGrid_AddingRow, this).Handler);
            _mtExpenseGrid.DuplicatingRow += new DocumentGridControl.DuplicatingRowEventHandler(new SafeDocumentEventHandler<DocumentGridDuplicatingRowEventArgs>(this.MTExpenseGrid_DuplicatingRow, this).Handler);
            _mtExpenseGrid.DeletedRow += new DocumentGridControl.DeletedRowEventHandler(new SafeDocumentEventHandler<System.EventArgs>(this.MTExpenseGrid_DeletedRow, this).Handler);
            _mtExpenseGrid.DeletingRow += new DocumentGridControl.DeletingRowEventHandler(new SafeDocumentEventHandler<DocumentGridDeletingRowEventArgs>(this.MTExpenseGrid_DeletingRow, this).Handler);
            _mtExpenseGrid.AddingRowWithDialog += new DocumentGridControl.AddingRowWithDialogEventHandler(new SafeDocumentEventHandler<DocumentGridAddingRowEventArgs>(this.MTExpenseGrid_AddingRowWithDialog, this).Handler);
            _mtExpenseGrid.DuplicatingRowWithDialog += new DocumentGridControl.DuplicatingRowWithDialogEventHandler(new SafeDocumentEventHandler<DocumentGridDuplicatingRowEventArgs>(this.MTExpenseGrid_DuplicatingRowWithDialog, this).Handler);
            _mtExpenseGrid.EditingRowWithDialog += new DocumentGridControl.EditingRowWithDialogEventHandler(new SafeDocumentEventHandler<DocumentGridEditingRowEventArgs>(this.MTExpenseGrid_EditingRowWithDialog, this).Handler);
            _mtExpenseGrid.MovingRowUp += new DocumentGridControl.MovingRowUpEventHandler(new SafeDocumentEventHandler<DocumentGridMovingRowUpOrDownEventArgs>(this.MTExpenseGrid_MovingRowUp, this).Handler);
            _mtExpenseGrid.MovingRowDown += new DocumentGridControl.MovingRowDownEventHandler(new SafeDocumentEventHandler<DocumentGridMovingRowUpOrDownEventArgs>(this.MTExpenseGrid_MovingRowDown, this).Handler);
            _mtExpenseGrid.ClickDropDown += new DocumentGridControl.ClickDropDownEventHandler(new SafeDocumentEventHandler<DocumentGridClickDropDownEventArgs>(this.MTExpenseGrid_ClickDropDown, this).Handler);
            _mtExpenseGrid.RefreshButtons += new DocumentGridControl.RefreshButtonsEventHandler(new SafeDocumentEventHandler<System.EventArgs>(this.MTExpenseGrid_RefreshButtons, this).Handler);
            _mtExpenseTableView = _mtExpenseGrid.View;
            // Cell edits run through MTExpenseTableView_CellValueChanged, which keeps name, unit,
            // price, Summa and parties in line with the edited value.
            _mtExpenseTableView.CellValueChanged += new DevExpress.Xpf.Grid.CellValueChangedEventHandler(new SafeDocumentEventHandler<DevExpress.Xpf.Grid.CellValueChangedEventArgs>(this.MTExpenseTableView_CellValueChanged, this).Handler);
            _focusedRowHandleChangedEvent = new SafeDocumentEventHandler<DevExpress.Xpf.Grid.FocusedRowHandleChangedEventArgs>(this.MTExpenseTableView_FocusedRowHandleChanged, this);
            _mtExpenseTableView.FocusedRowHandleChanged += new DevExpress.Xpf.Grid.FocusedRowHandleChangedEventHandler(_focusedRowHandleChangedEvent.Handler);

            // Initial move permissions. SetControlsReadonly later sets these from the document
            // state and view mode.
            _mtExpenseGrid.AllowMoveUp = true;
            _mtExpenseGrid.AllowMoveDown = true;


            // Subscribed directly, without SafeDocumentEventHandler. Exceptions raised while the
            // panel is filled are caught inside SetRowInfoToPanel instead.
            RowInfoChange += new RowInfoChangeEventHandler(ChangeRowInfo);
        }

        /// <summary>
        /// Only marks the panel as collapsed. Nothing in this window sets the flag back to false.
        /// </summary>
        private void InfoDisplay_Collapsed(object sender, System.EventArgs e)
        {
            _infoDisplayControls.InfoPanelCollapsed = true;
        }

        /// <summary>
        /// Queues the update with Dispatcher.BeginInvoke instead of running it inline. The panel is
        /// therefore filled after the current grid event has finished and shows the row's final
        /// values. A null row clears the panel.
        /// </summary>
        private void ChangeRowInfo(MTExpenseSpecificationRow Row = null)
        {
            if (Row == null)
            {
                // Очистить панель формы
                Dispatcher.BeginInvoke(new DelegateClearInfoPanel(CleanInfoPanel));
            }
            else
            {
                //Заполнить панель формы
                Dispatcher.BeginInvoke(new DelegateSetRowInfoToInfoPanel(SetRowInfoToPanel), Row);
            }
        }

        /// <summary>
        /// Clears the item name and availability figures. It saves and restores base.IsChanged
        /// around the writes, so clearing the panel does not mark the document as modified.
        /// </summary>
        private void CleanInfoPanel()
        {
            // Запомнить признак изменения документа
            _isChanged = base.IsChanged;

            _infoItemName.Text = string.Empty;
            _infoDisplayControls.ClearInfoAvailability();

            base.IsChanged = _isChanged;
        }

        /// <summary>
        /// Runs from the dispatcher queue, so exceptions are caught here and passed to
        /// Settings.ErrorHandler instead of reaching the code that raised RowInfoChange. A row
        /// without a code clears the panel instead. A row with code A1 and name Bolt is shown as
        /// "A1 - Bolt".
        /// </summary>
        private void SetRowInfoToPanel(MTExpenseSpecificationRow Row)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(Row.MTCode))
                {
                    CleanInfoPanel();
                    return;
                }

                // Запомнить признак изменения документа
                _isChanged = base.IsChanged;

                _infoItemName.Text = string.Format("{0} - {1}", Row.MTCode, Row.MTName);

                SetAvailabilityInfoToPanel(Row);

                base.IsChanged = _isChanged;
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
            }
        }

        /// <summary>
        /// Without a unit the panel shows dashes and empty briefs instead of numbers. Otherwise the
        /// first balance is for the selected storage, or zero while none is chosen, and the second
        /// is requested with an empty storage string. Both use the row's unit and brief. The row's
        /// flag is passed to the helper and cleared afterwards.
        /// </summary>
        private void SetAvailabilityInfoToPanel(MTExpenseSpecificationRow Row)
        {
            if (string.IsNullOrWhiteSpace(Row.UnitCode))
            {
                _infoDisplayControls.SetStringAccBalance("-");
                _infoDisplayControls.SetStringAccUnitBrief("");
                _infoDisplayControls.SetStringWholeBalance("-");
                _infoDisplayControls.SetStringWholeUnitBrief("");
                return;
            }

            _infoDisplayControls.SetAccBalance(string.IsNullOrWhiteSpace(_storage.Code) ? decimal.Zero : MaterialHelpers.GetGoodRemains(Row.UpdateRemainsOnInfoPanel, Row.MTID, Row.UnitCode, ref _availabilityByGoodId, _storage.Code), true);
            _infoDisplayControls.SetAccUnitBrief(Row.UnitBrief);
            _infoDisplayControls.SetWholeBalance(MaterialHelpers.GetGoodRemains(Row.UpdateRemainsOnInfoPanel, Row.MTID, Row.UnitCode, ref _availabilityByGoodId, ""), true);
            _infoDisplayControls.SetWholeUnitBrief(Row.UnitBrief);

            Row.UpdateRemainsOnInfoPanel = false;
        }

        /// <summary>
        /// Adds quick-access copies of the jump-to, journals and settings items. _barButtonJumpTo
        /// and _barSubItemJournals are created in AddItemsToRibbon, so they must already exist when
        /// this runs.
        /// </summary>
        protected override void AddToolbarItems()
        {
            base.AddToolbarItems();

            Ribbon.ToolbarItemLinks.Add(_barButtonJumpTo.ConvertForToolbar("t_doc_JumpTo_16.svg"));
            Ribbon.ToolbarItemLinks.Add(_barSubItemJournals.ConvertForToolbar("t_report_16.svg"));
            Ribbon.ToolbarItemLinks.Add(_barButtonDocumentSettings.ConvertForToolbar("t_page_white_gear_16.svg"));
        }


        /// <summary>
        /// Calls the base methods that create the actions and reports page groups before adding to
        /// them, because those groups are passed by ref below. Jump-to goes into actions. The two
        /// operation journals share _barSubItemJournals under reports. The settings button opens
        /// the FEFO dialog.
        /// </summary>
        protected override void AddItemsToRibbon()
        {
            base.AddItemsToRibbon();
            base.CreateRibbonPageGroupActions();
            base.CreateRibbonPageGroupReports();
            BarSubItem barSubItemJumpTo = new BarSubItem();
            _barButtonJumpTo = new ReportBarButtonItem((short)DataProviderTypeSE.AllDocumentsJournal, false, QuataVik.SME.Common.Resources.JumpTo, glyph: "doc_JumpTo_16.svg", largeGlyph: "doc_JumpTo_32.svg");
            _barButtonJumpTo.AddInBarSubItem(ref _ribbonPageGroupActions, ref barSubItemJumpTo);

            _barSubItemJournals = new DevExpress.Xpf.Bars.BarSubItem { Content = "", Glyph = ImageService.GetImage("report_16.svg"), LargeGlyph = ImageService.GetImage("report_32.svg") };

            _barButtonDocumentSettings.Content = QuataVik.SME.Common.Resources.Settings;
            _barButtonDocumentSettings.Glyph = ImageService.GetImage("page_white_gear_16.svg");
            _barButtonDocumentSettings.LargeGlyph = ImageService.GetImage("page_white_gear_32.svg");
            _barButtonDocumentSettings.ItemClick += new DevExpress.Xpf.Bars.ItemClickEventHandler(new SafeDocumentEventHandler<DevExpress.Xpf.Bars.ItemClickEventArgs>(this.BarButtonDocumentSettings_ItemClick, this).Handler);
            _ribbonPageGroupActions.ItemLinks.Add(_barButtonDocumentSettings.CreateLink());

            _barButtonGoodsOperationsJournal = new ReportBarButtonItem(DataProviderTypeSE.GoodsRepOperations.Value, false, Common.Resources.MTOperations, glyph: "report_16.svg", largeGlyph: "report_32.svg");
            _barButtonGoodsOperationsJournal.AddInBarSubItem(ref _ribbonPageGroupReports, ref _barSubItemJournals);
            _barButtonGoodsRetailOperationJournal = new ReportBarButtonItem(DataProviderTypeSE.MatRepOperationsRetail.Value, false, Common.Resources.MTOperationsRetail, glyph: "report_16.svg", largeGlyph: "report_32.svg");
            _barButtonGoodsRetailOperationJournal.AddInBarSubItem(ref _ribbonPageGroupReports, ref _barSubItemJournals);
        }

        /// <summary>
        /// Jump-to opens the all-documents journal narrowed to this document's type padded to two
        /// digits, a one-day range on its date, and this document's ISN as the selected row. Both
        /// operation journals get the document ISN and the shared caption from
        /// GetReportsAdditionalCaption. LoadDataToControls sets the same jump-to values again at
        /// its end.
        /// </summary>
        protected override void SetReportBarButtonsProperties()
        {
            base.SetReportBarButtonsProperties();
            _barButtonJumpTo.PropertyWithValues = [new PropertyWithValue("DocTypeParam", PO.POType.ToString().PadLeft(2, '0')), new PropertyWithValue("StartDate", PO.DocDate.ToString()), new PropertyWithValue("EndDate", PO.DocDate.ToString()), new PropertyWithValue("SelectedRowDocISN", PO.ISN.ToString())];
            _barButtonGoodsOperationsJournal.PropertyWithValues = [new PropertyWithValue("DocISN", PO.ISN.ToString()), new PropertyWithValue("AdditionalCaption", GetReportsAdditionalCaption())];
            _barButtonGoodsRetailOperationJournal.PropertyWithValues = [new PropertyWithValue("DocISN", PO.ISN.ToString()), new PropertyWithValue("AdditionalCaption", GetReportsAdditionalCaption())];
        }
        /// <summary>
        /// Sets up a new or copied document: today's date, the current user as owner, and the
        /// retail flag from the storage cache when a storage is already set. The flag then decides
        /// whether SalePrice is shown and which caption Summa gets.
        /// </summary>
        protected override void OnNew()
        {
            base.OnNew();

            _date.EditValue = Settings.HostingEnvironment.CurrentDate;
            _docOwner.Code = Settings.LoginService.UserName;

            if (!string.IsNullOrWhiteSpace(_storage.Code))
            {
                var store = TradeSettings.TradeCacheService.Storage.GetItem(_storage.Code);
                _storageIsRetail = store == null ? false : store.Retail;
            }

            _salePriceCol.Visible = _storageIsRetail;
            _salePriceCol.ShowInColumnChooser = _storageIsRetail;
            _summaCol.Header = _storageIsRetail ? QuataVik.SME.Trade.Common.Resources.SaleSum : QuataVik.SME.Common.Resources.Summa;

            // A fresh document takes the chief accountant's name from the parameters. A copy keeps
            // the name it was copied with.
            if (_viewMode != WindowViewMode.Copy)
            {
                _chiefAccountant.EditValue = ParametersExtensions.ChiefAccountantName(QuataVik.SME.Core.UI.Settings.ParametersService);
            }
            else
            {
                // A copy keeps rows but not valid party choices, so with FEFO on, the whole party
                // list is cleared and rebuilt row by row for the copy's storage and new date.
                // Without FEFO, rows keep the values they were copied with.
                if (_distributeByFEFO)
                {
                    PO.MTExpDocSelectedPartiesList.Clear();

                    for (int RowIndex = 0; RowIndex < _mtExpenseList.Count; RowIndex++)
                    {
                        DistributeQtyByExpiredDate(_mtExpenseList[RowIndex].RowID, _storage.Code, _mtExpenseList[RowIndex].MTCode, _mtExpenseList[RowIndex].UnitCode, _mtExpenseList[RowIndex].Quantity, out decimal summa);
                        _mtExpenseList[RowIndex].Summa = summa;
                        _mtExpenseList[RowIndex].IsPartySelected = true;
                    }
                }
            }
        }

        /// <summary>
        /// Prepares the window for the next document after a save-and-new. The owner resets to the
        /// current user, the base document text is cleared, and both the RowID counter and the rows
        /// start empty.
        /// </summary>
        protected override void OnNewAfterSave()
        {
            base.OnNewAfterSave();

            _docOwner.Code = Settings.LoginService.UserName;
            _baseDocumentControl.Text = string.Empty;

            _maxRowID = 0;
            _mtExpenseList.Clear();
        }

        /// <summary>
        /// Same retail setup as OnNew for an existing document, followed by focusing the document
        /// number when the window is activated.
        /// </summary>
        protected override void OnEdit()
        {
            base.OnEdit();

            if (!string.IsNullOrWhiteSpace(_storage.Code))
            {
                StoragesCacheRow store = TradeSettings.TradeCacheService.Storage.GetItem(_storage.Code);
                _storageIsRetail = store == null ? false : store.Retail;
            }

            _salePriceCol.Visible = _storageIsRetail;
            _salePriceCol.ShowInColumnChooser = _storageIsRetail;
            _summaCol.Header = _storageIsRetail ? Common.Resources.SaleSum : QuataVik.SME.Common.Resources.Summa;

            _setFocusOnActivation = _docNum;
        }

        /// <summary>
        /// Leaves the party column open in view mode so saved party choices can be inspected. The
        /// party window itself opens read-only for stored, non-draft documents.
        /// </summary>
        protected override void OnView()
        {
            base.OnView();

            _partyCol.ReadOnly = false;
            ((DevExpress.Xpf.Editors.Settings.ButtonEditSettings)_partyCol.EditSettings).IsTextEditable = false;

        }


        /// <summary>
        /// Handles a storage change in steps. First, if the control is editable and the new code is
        /// known, it checks that the user may use that storage. It then updates demand and the
        /// retail flag, reconciles the rows' parties with the new storage, and finally refreshes
        /// the columns and the info panel.
        /// </summary>
        private void Storage_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            if (!_storage.IsReadOnly && !string.IsNullOrWhiteSpace((string)e.NewValue))
            {
                StoragesCacheRow store = TradeSettings.TradeCacheService.Storage.GetItem((string)e.NewValue);

                if (store != null)
                {
                    _storageIsRetail = store.Retail;
                    // IsStorageAvailable is called with -1 as its second argument. A refusal
                    // restores the previous code, marks the event handled, warns with the user
                    // name and storage code, and returns before any rows are touched.
                    if (!TradeSettings.CreateTradeClient().CommonServices.IsStorageAvailable((string)e.NewValue, -1))
                    {
                        e.Handled = true;
                        _storage.Code = (string)e.OldValue;
                        MessageBox.Show(string.Format(Common.Resources.StorageNotAvailForUser, Settings.LoginService.UserName, (string)e.NewValue), Settings.ProgramName, System.Windows.MessageBoxButton.OK,
                            System.Windows.MessageBoxImage.Warning);
                        return;
                    }
                }
            }

            // Only unsaved documents take the storage's Response value as the demand. A stored
            // document keeps its saved demand.
            if (!PO.StoredInDb && !string.IsNullOrWhiteSpace(_storage.Code))
            {
                var storageRow = TradeSettings.TradeCacheService.Storage.GetItem(_storage.Code);
                if (storageRow != null)
                    _demand.EditValue = storageRow.Response;
            }

            // Reads the retail flag again from the cache for whatever code the control now holds,
            // or false if the storage is not found. This also covers changes made while the
            // control is read-only.
            if (!string.IsNullOrWhiteSpace(_storage.Code))
                _storageIsRetail = TradeSettings.TradeCacheService.Storage.GetItem(_storage.Code)?.Retail ?? false;

            // Parties depend on the storage, so rows must be reconciled. Without FEFO the user is
            // told once if any row had parties selected.
            if (_mtExpenseList.Count > 0 && e.NewValue != e.OldValue)
            {
                if (!_distributeByFEFO)
                    if (_mtExpenseList.Any(x => x.IsPartySelected == true))
                        MessageBox.Show(string.Format(Common.Resources.PartiesValuesChanged, QuataVik.SME.Common.Resources.Storage), Caption, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Information);

                // With FEFO, every row is redistributed against the new storage. The whole list is
                // cleared first, because DistributeQtyByExpiredDate only appends entries.
                if (_distributeByFEFO)
                {
                    PO.MTExpDocSelectedPartiesList.Clear();

                    for (int RowIndex = 0; RowIndex <= _mtExpenseList.Count - 1; RowIndex++)
                    {
                        DistributeQtyByExpiredDate(_mtExpenseList[RowIndex].RowID, _storage.Code, _mtExpenseList[RowIndex].MTCode, _mtExpenseList[RowIndex].UnitCode, _mtExpenseList[RowIndex].Quantity, out decimal summa);
                        _mtExpenseList[RowIndex].Summa = summa;
                        _mtExpenseList[RowIndex].IsPartySelected = true;
                    }
                }
                else
                {
                    // Without FEFO, all party choices are dropped, and every row gets Summa 0 and
                    // IsPartySelected false.
                    for (int RowIndex = 0; RowIndex <= _mtExpenseList.Count - 1; RowIndex++)
                    {
                        _mtExpenseList[RowIndex].IsPartySelected = false;
                        _mtExpenseList[RowIndex].Summa = 0;
                    }

                    PO.MTExpDocSelectedPartiesList.Clear();
                }
            }

            _salePriceCol.Visible = _storageIsRetail;
            _salePriceCol.ShowInColumnChooser = _storageIsRetail;
            _summaCol.Header = _storageIsRetail ? Common.Resources.SaleSum : QuataVik.SME.Common.Resources.Summa;

            // The info panel is refreshed for the current grid item, because remains depend on the
            // storage.
            RowInfoChange?.Invoke((MTExpenseSpecificationRow)_mtExpenseTableView.Grid.CurrentItem);
        }


        /// <summary>
        /// ValidateDocFields throws if the date or storage is missing or invalid, which stops the
        /// add. The new empty row takes the next RowID, and e.RowNumber reports its list index, the
        /// last position.
        /// </summary>
        private void MTExpenseGrid_AddingRow(object sender, DocumentGridAddingRowEventArgs e)
        {
            ValidateDocFields();
            _mtExpenseList.Add(new MTExpenseSpecificationRow() { IsPartySelected = false, RowID = _maxRowID });
            _maxRowID++;
            e.RowNumber = _mtExpenseList.Count - 1;
            RowInfoChange?.Invoke(_mtExpenseList[_mtExpenseList.Count - 1]);
        }

        /// <summary>
        /// The clone gets a new RowID and no party flag, because party entries are keyed by RowID
        /// and the source's entries do not belong to the copy. With FEFO the copy is given its own
        /// distribution at once. Without FEFO it has no party entries.
        /// </summary>
        private void MTExpenseGrid_DuplicatingRow(object sender, DocumentGridDuplicatingRowEventArgs e)
        {
            MTExpenseSpecificationRow mtExpenseSpecificationRow = (MTExpenseSpecificationRow)_mtExpenseGrid.Grid.GetRow(e.RowHandle);
            if (mtExpenseSpecificationRow != null)
            {
                var NewMTExpenseListRow = new MTExpenseSpecificationRow();
                mtExpenseSpecificationRow.Clone(NewMTExpenseListRow);
                NewMTExpenseListRow.IsPartySelected = false;
                NewMTExpenseListRow.RowID = _maxRowID;
                _mtExpenseList.Add(NewMTExpenseListRow);

                if (_distributeByFEFO)
                {
                    DistributeQtyByExpiredDate(NewMTExpenseListRow.RowID, _storage.Code, NewMTExpenseListRow.MTCode, NewMTExpenseListRow.UnitCode, NewMTExpenseListRow.Quantity, out decimal summa);
                    NewMTExpenseListRow.Summa = summa;
                    NewMTExpenseListRow.IsPartySelected = true;
                }

                _maxRowID++;
                // The counter is increased only after the row has been distributed, so the
                // distribution used the RowID the row actually holds.
                e.NewRowNumber = _mtExpenseList.Count - 1;
            }
        }

        /// <summary>
        /// After a delete, the info panel follows whichever row is now current, or is cleared when
        /// none is left.
        /// </summary>
        private void MTExpenseGrid_DeletedRow(object sender, System.EventArgs e)
        {
            RowInfoChange?.Invoke((MTExpenseSpecificationRow)_mtExpenseTableView.Grid.CurrentItem);
        }

        /// <summary>
        /// Removes every party entry tied to the deleted row's RowID before the row goes away, so
        /// no entries are left pointing to a missing row.
        /// </summary>
        private void MTExpenseGrid_DeletingRow(object sender, DocumentGridDeletingRowEventArgs e)
        {
            MTExpenseSpecificationRow mtExpGridRow = (MTExpenseSpecificationRow)_mtExpenseGrid.Grid.GetRow(e.RowHandle);

            if (mtExpGridRow != null)
                PO.MTExpDocSelectedPartiesList.RemoveAll(x => x.GridRow == mtExpGridRow.RowID);

            RowInfoChange?.Invoke((MTExpenseSpecificationRow)_mtExpenseTableView.Grid.CurrentItem);
        }

        /// <summary>
        /// Moves are refused while the grid is sorted or filtered, because then row handles are not
        /// list indices. In an unsorted grid, a row at handle 3 is removed and inserted again at
        /// index 2, which swaps it with the row above.
        /// </summary>
        private void MTExpenseGrid_MovingRowUp(object sender, DocumentGridMovingRowUpOrDownEventArgs e)
        {
            if (_mtExpenseGrid.Grid.SortInfo.Count > 0 || _mtExpenseTableView.Grid.VisibleRowCount != _mtExpenseList.Count)
                throw new ASException(QuataVik.SME.Common.Resources.NotAllowRowMoveInSortedGrid);

            MTExpenseSpecificationRow mtExpenseSpecificationRow = (MTExpenseSpecificationRow)_mtExpenseGrid.Grid.GetRow(e.RowHandle);

            if (mtExpenseSpecificationRow != null)
            {
                _mtExpenseList.RemoveAt(e.RowHandle);
                _mtExpenseList.Insert(e.RowHandle - 1, mtExpenseSpecificationRow);
            }
        }

        /// <summary>
        /// Same check as the move up. A row at handle 3 is removed and inserted again at index 4,
        /// which swaps it with the row below.
        /// </summary>
        private void MTExpenseGrid_MovingRowDown(object sender, DocumentGridMovingRowUpOrDownEventArgs e)
        {
            if (_mtExpenseGrid.Grid.SortInfo.Count > 0 || _mtExpenseTableView.Grid.VisibleRowCount != _mtExpenseList.Count)
                throw new ASException(QuataVik.SME.Common.Resources.NotAllowRowMoveInSortedGrid);

            MTExpenseSpecificationRow mtExpenseSpecificationRow = (MTExpenseSpecificationRow)_mtExpenseGrid.Grid.GetRow(e.RowHandle);

            if (mtExpenseSpecificationRow != null)
            {
                _mtExpenseList.RemoveAt(e.RowHandle);
                _mtExpenseList.Insert(e.RowHandle + 1, mtExpenseSpecificationRow);
            }
        }

        /// <summary>
        /// The extra report buttons follow the base enable state.
        /// </summary>
        protected override void SetReportBarButtonsEnable(bool IsEnabled)
        {
            base.SetReportBarButtonsEnable(IsEnabled);

            _barButtonJumpTo.IsEnabled = IsEnabled;
            _barButtonGoodsOperationsJournal.IsEnabled = IsEnabled;
            _barButtonGoodsRetailOperationJournal.IsEnabled = IsEnabled;
        }

        /// <summary>
        /// Loads the base document, if one is set, before the rows, so that CreateBasedOnDoc below
        /// can read it. It then rebuilds _mtExpenseList from PO.MTList and binds it to the grid.
        /// </summary>
        protected override void LoadDataToControls()
        {
            base.LoadDataToControls();

            _baseISN = PO.BaseISN;
            if (_baseISN == Guid.Empty)
                BaseDocument = null;
            else
                BaseDocument = (TradeDocument)Settings.DocumentService.Load(_baseISN, true);

            _mtExpenseList.Clear();
            _focusedRowHandleChangedEvent.HandleOnLoadingDocumentToControls = true;
            foreach (MTExpense.MTExpenseSpecificationRow mtExpenseRow in PO.MTList)
            {
                // MTName and UnitBrief are assigned after MTCode and UnitCode, so the stored name
                // and brief replace the cache lookups run by the change hooks.
                MTExpenseSpecificationRow mtExpRow = new MTExpenseSpecificationRow()
                {
                    RowID = mtExpenseRow.RowID,
                    MTCode = mtExpenseRow.MTCode,
                    MTName = mtExpenseRow.MTName,
                    MTID = mtExpenseRow.MTID,
                    Quantity = mtExpenseRow.Quantity,
                    SalePrice = mtExpenseRow.SalePrice,
                    Summa = mtExpenseRow.Summa,
                    RowNum = mtExpenseRow.RowNum,
                    UnitCode = mtExpenseRow.UnitCode,
                    UnitBrief = mtExpenseRow.UnitBrief,
                    IsPartySelected = mtExpenseRow.IsPartySelected,
                };
                _mtExpenseList.Add(mtExpRow);
            }

            _mtExpenseGrid.ItemsSource = _mtExpenseList;
            // The RowID counter comes from the saved document, so new rows continue after the
            // highest RowID used before.
            _maxRowID = PO.MaxRowID;

            // Only a new, unsaved document that already has a base ISN and is not a copy is filled
            // from its base here. This is the create-from-base path.
            if (BaseISN != Guid.Empty && !StoredInDb && _viewMode != WindowViewMode.Copy)
                CreateBasedOnDoc();

            _barButtonJumpTo.PropertyWithValues = [new PropertyWithValue("DocTypeParam", PO.POType.ToString().PadLeft(2, '0')), new PropertyWithValue("StartDate", PO.DocDate.ToString()), new PropertyWithValue("EndDate", PO.DocDate.ToString()), new PropertyWithValue("SelectedRowDocISN", PO.ISN.ToString())];
        }

        /// <summary>
        /// Delete mode keeps the base settings untouched. Otherwise a document becomes read-only
        /// only when viewed in a state other than draft or deleted. Example: a processed document
        /// in View mode is read-only, while a draft opened in View mode stays editable.
        /// </summary>
        protected override void SetControlsReadonly()
        {
            base.SetControlsReadonly();

            if (_viewMode == WindowViewMode.Delete)
                return;
            
            bool isDraftOrDeleted = State == DocumentStateSE.Draft.Value || State == DocumentStateSE.Deleted.Value;
            bool isReadOnly = _viewMode == WindowViewMode.View && !isDraftOrDeleted;

            _date.IsReadOnly = isReadOnly;
            _storage.IsReadOnly = isReadOnly;
            _baseDocumentControl.IsReadOnly = isReadOnly;
            _barCode.IsReadOnly = isReadOnly;
            // The code-entry button is disabled as well, and CodeEnterClick checks that, so F8
            // does nothing on a read-only document.
            _codeEnter.IsEnabled = !isReadOnly;

            foreach (var column in _mtExpenseGrid.Grid.Columns)
            {
                column.ReadOnly = isReadOnly;
            }

            _mtExpenseGrid.AllowAdd = !isReadOnly;
            _mtExpenseGrid.AllowEdit = !isReadOnly;
            _mtExpenseGrid.AllowDelete = !isReadOnly;
            _mtExpenseGrid.AllowDuplicate = !isReadOnly;
            _mtExpenseGrid.AllowMoveUp = !isReadOnly;
            // Row moves follow the same read-only rule, which overrides the permissions given in
            // ConstructUI. The party column is reopened after this so its dialog stays reachable.
            _mtExpenseGrid.AllowMoveDown = !isReadOnly;

            // Это столбец для выбора партий. Его нужно открыть всегда.
            _partyCol.ReadOnly = false;
            ((DevExpress.Xpf.Editors.Settings.ButtonEditSettings)_partyCol.EditSettings).IsTextEditable = false;
        }

        /// <summary>
        /// Treats the base document as a stock-taking document; the cast throws for any other type.
        /// It copies the comment and storage, discards existing rows and all party entries, and
        /// restarts RowIDs from 0.
        /// </summary>
        private void CreateBasedOnDoc()
        {// Если создается расходная накладная на основании МТ инвентаризации (любой)
            _comment.EditValue = BaseDocument.Comment;
            
            var BaseCreatingDoc = (MTStockTakingBase)BaseDocument;
            
            _storage.Code = BaseCreatingDoc.Storage;
            _mtExpenseList.Clear();
            _maxRowID = 0;
            PO.MTExpDocSelectedPartiesList.Clear();

            foreach (MTStockTakingBase.MTStockTakingSpecificationRow MTStockTakingBaseRow in BaseCreatingDoc.MTList)
            {
                //Если недостача, то ее в расход
                if (MTStockTakingBaseRow.VarianceQuantity < 0)
                {
                    // Only shortages become expense rows. A row with VarianceQuantity -4 gives
                    // Quantity 4, and a surplus or zero variance is skipped.
                    var NewMTListRow = new MTExpenseSpecificationRow()
                    {
                        MTCode = MTStockTakingBaseRow.MTCode,
                        Quantity = Math.Abs(MTStockTakingBaseRow.VarianceQuantity),
                        MTID = MTStockTakingBaseRow.MTID,
                        UnitCode = MTStockTakingBaseRow.UnitCode
                    };

                    // A retail stock-taking base passes its price on: Price 2.50 with Quantity 4
                    // gives Summa 10.00. Any other base leaves price and sum at 0.
                    if (BaseDocument.POType == DocumentTypeSE.MTStockTakingRetail.Value)
                    {
                        NewMTListRow.SalePrice = MTStockTakingBaseRow.Price;
                        NewMTListRow.Summa = (NewMTListRow.SalePrice * NewMTListRow.Quantity).RoundAs(2);
                    }
                    else
                    {
                        NewMTListRow.SalePrice = 0;
                        NewMTListRow.Summa = 0;
                    }

                    // Rows from the base are added without parties, even when FEFO is on.
                    NewMTListRow.IsPartySelected = false;
                    NewMTListRow.RowID = _maxRowID;
                    _mtExpenseList.Add(NewMTListRow);
                    _maxRowID++;
                }
            }

            _mtExpenseGrid.Grid.RefreshData();
        }

        /// <summary>
        /// GoodsSelectPartyWindow adds rows to this window itself and reports how many it added.
        /// The window only advances _maxRowID by that count, so the dialog must use RowIDs starting
        /// at the current counter.
        /// </summary>
        private void MTExpenseGrid_AddingRowWithDialog(object sender, DocumentGridAddingRowEventArgs e)
        {
            ValidateDocFields();
            GoodsSelectPartyWindow GoodsPartyWindow = new GoodsSelectPartyWindow(DialogWindowMode.NewMode, this, null);
            GoodsPartyWindow.ShowDialog();

            if (GoodsPartyWindow.AddedRows!=0)
            {
                _maxRowID += GoodsPartyWindow.AddedRows;
                _mtExpenseGrid.Grid.RefreshData();
                RowInfoChange?.Invoke(_mtExpenseList[_mtExpenseList.Count - 1]);
            }
        }

        /// <summary>
        /// Same as the add with dialog, but the dialog starts from the selected row. Rows are added
        /// by the dialog, and the counter is advanced by AddedRows.
        /// </summary>
        private void MTExpenseGrid_DuplicatingRowWithDialog(object sender, DocumentGridDuplicatingRowEventArgs e)
        {
            MTExpenseSpecificationRow mtExpenseSpecificationRow = (MTExpenseSpecificationRow)_mtExpenseGrid.Grid.GetRow(e.RowHandle);

            if (mtExpenseSpecificationRow != null)
            {
                ValidateDocFields();
                GoodsSelectPartyWindow GoodsPartyWindow = new GoodsSelectPartyWindow(DialogWindowMode.NewMode, this, mtExpenseSpecificationRow);
                GoodsPartyWindow.ShowDialog();

                if (GoodsPartyWindow.AddedRows!=0)
                {
                    _maxRowID += GoodsPartyWindow.AddedRows;
                    _mtExpenseGrid.Grid.RefreshData();
                    RowInfoChange.Invoke(mtExpenseSpecificationRow);
                }
            }
        }

        /// <summary>
        /// The dialog opens in edit or view mode depending on whether the grid allows editing. A
        /// closed dialog returning null counts as not edited, because Convert.ToBoolean turns a
        /// null into false.
        /// </summary>
        private void MTExpenseGrid_EditingRowWithDialog(object sender, DocumentGridEditingRowEventArgs e)
        {
            MTExpenseSpecificationRow sourceRow = (MTExpenseSpecificationRow)_mtExpenseGrid.Grid.GetRow(e.RowHandle);

            if (sourceRow != null)
            {
                ValidateDocFields();
                GoodsSelectPartyWindow GoodsPartyWindow = new GoodsSelectPartyWindow(e.AllowEdit ? DialogWindowMode.EditMode : DialogWindowMode.ViewMode, this, sourceRow);

                e.RowEdited = Convert.ToBoolean(GoodsPartyWindow.ShowDialog());

                // With FEFO, a row that has parties is redistributed after the dialog closes,
                // whatever the dialog returned. Its old entries are removed first so they are not
                // doubled.
                if (_distributeByFEFO && sourceRow.IsPartySelected && _distributeByFEFO)
                {
                    PO.MTExpDocSelectedPartiesList.RemoveAll(x => x.GridRow == sourceRow.RowID);

                    DistributeQtyByExpiredDate(sourceRow.RowID, _storage.Code, sourceRow.MTCode, sourceRow.UnitCode, sourceRow.Quantity, out decimal summa);
                    sourceRow.Summa = summa;
                    sourceRow.IsPartySelected = true;
                }

                if (e.AllowEdit && e.RowEdited)
                {
                    _mtExpenseGrid.Grid.RefreshData();
                    RowInfoChange.Invoke(sourceRow);
                }
            }
        }

        /// <summary>
        /// Keeps a row consistent after a cell edit. A code change resolves the material, unit,
        /// price and parties. A unit change converts the price and redistributes. A quantity change
        /// redistributes or drops parties and recomputes Summa.
        /// </summary>
        private void MTExpenseTableView_CellValueChanged(object sender, DevExpress.Xpf.Grid.CellValueChangedEventArgs e)
        {
            MTExpenseSpecificationRow mtExpGridRow = (MTExpenseSpecificationRow)_mtExpenseGrid.Grid.GetRow(e.RowHandle);

            if (mtExpGridRow == null)
                return;

            // The old value as text, or empty. UnitChanged needs the previous unit code to convert
            // the retail price.
            string OldValue = string.Empty;
            if (e.OldValue != null)
                OldValue = e.OldValue.ToString();

            if (e.Column == _codeCol)
            {
                try
                {
                    // Clearing the code drops the row's parties and resets ID, name, unit, Summa
                    // and the party flag.
                    if (e.Value == null)
                    {
                        PO.MTExpDocSelectedPartiesList.RemoveAll(x => x.GridRow == mtExpGridRow.RowID);

                        mtExpGridRow.MTID = -1;
                        mtExpGridRow.MTName = "";
                        mtExpGridRow.UnitCode = "";
                        mtExpGridRow.Summa = 0;
                        mtExpGridRow.IsPartySelected = false;
                    }
                    else
                    {
                        // A different code makes earlier party choices invalid. Old entries are
                        // removed before the new material is resolved.
                        if (e.OldValue != null && e.OldValue.ToString() != e.Value.ToString())
                        {
                            PO.MTExpDocSelectedPartiesList.RemoveAll(x => x.GridRow == mtExpGridRow.RowID);

                            mtExpGridRow.Summa = 0;
                            mtExpGridRow.IsPartySelected = false;
                        }

                        string MTNewCode = e.Value.ToString();

                        // Checks the other rows for the same code. Any answer other than No,
                        // including the default Yes, keeps the duplicate. No empties the row's
                        // code and returns, and the finally block still refreshes the panel.
                        foreach (MTExpenseSpecificationRow MTListRow in _mtExpenseList)
                        {
                            if (mtExpGridRow != MTListRow)
                                if (MTNewCode == MTListRow.MTCode)
                                {
                                    if (MessageBox.Show(string.Format(Common.Resources.MTExistInMTList, MTNewCode), Settings.ProgramName, System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question, System.Windows.MessageBoxResult.Yes) != System.Windows.MessageBoxResult.No)
                                        break;
                                    else
                                    {
                                        mtExpGridRow.MTCode = "";
                                        return;
                                    }
                                }
                        }
                        // A blank code reaches the throw below and is handled by the catch, which
                        // resets the row without reporting an error. A real code sets MTID, the
                        // row's unit list and the material's unit, and resets Summa to 0.
                        if (!string.IsNullOrWhiteSpace(MTNewCode))
                        {
                            MaterialCacheRow GoodsRow = TradeSettings.TradeCacheService.Material.GetItem(MTNewCode, true);

                            mtExpGridRow.MTID = GoodsRow.Id;
                            _unitCodeCol.DataView = new QuataVik.SME.Trade.UI.DropDown.MTQntUnits(GoodsRow.MTCode, false, false, "", "0");

                            mtExpGridRow.UnitCode = GoodsRow.Unit;
                            mtExpGridRow.Summa = 0;
                            // Retail rows take their price from MTRetailQtyAndPriceDataProvider
                            // for this storage, date and unit coefficient. The first returned row
                            // wins. The SalePrice column is switched to pick-only with a list of
                            // prices.
                            if (_storageIsRetail)
                            {
                                _salePriceCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                                var GoodsUnitRow = TradeSettings.TradeCacheService.Material.GetQntUnit(mtExpGridRow.MTID, mtExpGridRow.UnitCode, false);

                                if (GoodsUnitRow != null)
                                {
                                    var DP = new MTRetailQtyAndPriceDataProvider(TradeSettings.CreateTradeClient());
                                    var dmparam = new MTRetailQtyAndPriceDataProvider.Param()
                                    {
                                        MTCode = mtExpGridRow.MTCode,
                                        Storage = _storage.Code,
                                        Date = _date.EditValue,
                                        UnitCoef = GoodsUnitRow.Coef
                                    };
                                    var dmresult = DP.GetRows(dmparam, false);
                                    if (dmresult.Count > 0)
                                        mtExpGridRow.SalePrice = dmresult[0].Price;

                                    var bd = new QuataVik.SME.Trade.UI.DropDown.MTRetailQtyAndPrice(mtExpGridRow.MTCode, GoodsUnitRow.Coef, _storage.Code, _date.EditValue);
                                    _salePriceCol.DataView = bd;
                                }
                                mtExpGridRow.Summa = (mtExpGridRow.SalePrice * mtExpGridRow.Quantity).RoundAs(2);
                            }

                            mtExpGridRow.IsPartySelected = false;
                        }
                        else
                            throw new Exception();

                        // With FEFO, the new material's parties are computed at once, and their
                        // total becomes Summa.
                        if (_distributeByFEFO)
                        {
                            DistributeQtyByExpiredDate(mtExpGridRow.RowID, _storage.Code, mtExpGridRow.MTCode, mtExpGridRow.UnitCode, mtExpGridRow.Quantity, out decimal summa);
                            mtExpGridRow.Summa = summa;
                            mtExpGridRow.IsPartySelected = true;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure leaves the row empty except for the code text, with MTID -1 and
                    // quantity 0. The error is shown only when a non-blank code was entered.
                    mtExpGridRow.MTName = "";
                    mtExpGridRow.MTID = -1;
                    mtExpGridRow.UnitCode = "";
                    mtExpGridRow.Quantity = 0;
                    mtExpGridRow.Summa = 0;
                    mtExpGridRow.IsPartySelected = false;

                    if (e.Value != null && !string.IsNullOrWhiteSpace(e.Value.ToString()))
                        Settings.ErrorHandler(ex);
                }
                finally
                {
                    RowInfoChange?.Invoke(mtExpGridRow);
                }
            }
             // конец изменения поля Код номенклатуры МТ
            else if (e.Column == _unitCodeCol)
            {
                // A unit change is processed only when both the new unit and the row's code are
                // set. Errors are reported, but the row is left as it is.
                try
                {
                    if (e.Value != null && !string.IsNullOrWhiteSpace(e.Value.ToString()))
                        if (!string.IsNullOrWhiteSpace(mtExpGridRow.MTCode))
                            UnitChanged(e.Value.ToString(), OldValue, mtExpGridRow, true);
                }
                catch (Exception ex)
                {
                    Settings.ErrorHandler(ex);
                }
                finally
                {
                    RowInfoChange?.Invoke(mtExpGridRow);
                }
            }
            else if (e.Column == _quantityCol)
            {
                // если до этого стояла автоподбор партий, то нужно сделать распределить по партиям.
                if (Convert.ToDecimal(e.OldValue) != Convert.ToDecimal(e.Value))
                {
                        // The quantity has changed from a non-zero value. With FEFO, the row's
                        // parties are rebuilt for the new amount. Without FEFO, existing choices
                        // are dropped, and the user is told if there were any.
                        if (Convert.ToDecimal(e.OldValue) != 0)
                        {
                            if (_distributeByFEFO)
                            {
                                PO.MTExpDocSelectedPartiesList.RemoveAll(x => x.GridRow == mtExpGridRow.RowID);

                                DistributeQtyByExpiredDate(mtExpGridRow.RowID, _storage.Code, mtExpGridRow.MTCode, mtExpGridRow.UnitCode, Convert.ToDecimal(e.Value), out decimal summa);
                                mtExpGridRow.Summa = summa;
                                mtExpGridRow.IsPartySelected = true;
                            }
                            else
                            {
                                if (mtExpGridRow.IsPartySelected)
                                    MessageBox.Show(Common.Resources.ForRowSelectedParties, Common.Resources.ProgramName, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Information);

                                PO.MTExpDocSelectedPartiesList.RemoveAll(x => x.GridRow == mtExpGridRow.RowID);
                                mtExpGridRow.IsPartySelected = false;
                            }
                        }
                    else if (_distributeByFEFO)
                    {
                        // Starting from zero, the row has no earlier distribution to remove, so
                        // with FEFO it is distributed directly.
                        DistributeQtyByExpiredDate(mtExpGridRow.RowID, _storage.Code, mtExpGridRow.MTCode, mtExpGridRow.UnitCode, Convert.ToDecimal(e.Value), out decimal summa);
                        mtExpGridRow.Summa = summa;
                        mtExpGridRow.IsPartySelected = true;
                    }
                }

                // Runs on every quantity edit. Retail recomputes Summa, for example 3 × 12.40 =
                // 37.20, which overrides a FEFO sum. Non-retail without FEFO gets 0, and with FEFO
                // the party total is kept.
                if (_storageIsRetail)
                    mtExpGridRow.Summa = (mtExpGridRow.Quantity * mtExpGridRow.SalePrice).RoundAs(2);
                else if (!_distributeByFEFO)
                    mtExpGridRow.Summa = 0;

                RowInfoChange?.Invoke(mtExpGridRow);
            }

            // Runs for every edited column, so edits to columns not handled above, such as
            // SalePrice, also refresh the info panel.
            RowInfoChange?.Invoke(mtExpGridRow);
        }

        /// <summary>
        /// Points the unit drop-down at the focused row's material before showing the row in the
        /// panel. A missing row leaves the unit list as it was and clears the panel.
        /// </summary>
        private void MTExpenseTableView_FocusedRowHandleChanged(object sender, DevExpress.Xpf.Grid.FocusedRowHandleChangedEventArgs e)
        {
            MTExpenseSpecificationRow mtExpGridRow = (MTExpenseSpecificationRow)_mtExpenseTableView.Grid.GetRow(_mtExpenseTableView.FocusedRowHandle);

            if (mtExpGridRow != null)
                ChangeColumnAdditonalView(mtExpGridRow.MTCode);
            RowInfoChange.Invoke(mtExpGridRow);
        }

        private void ChangeColumnAdditonalView(string itemCode)
        {
            _unitCodeCol.DataView = new QuataVik.SME.Trade.UI.DropDown.MTQntUnits(itemCode, false, false, "", "0");
        }

        //функция распределения кол-ва номенклатуры по партиям и подсчета «сумма реализации»
        private void DistributeQtyByExpiredDate(int RowID, string Storage, string GoodCode, string UnitCode, decimal Quantity, out decimal ExpSumm, string BaseUnit = "")
        {
            // Splits a row's quantity across the storage's parties for the document date. Dated
            // parties are used first, earliest UseableDate first. Every party is cloned into
            // PO.MTExpDocSelectedPartiesList with its ExpQty, including parties that take nothing,
            // and ExpSumm returns the sum of their ExpSumma. The method only appends, so callers
            // remove the row's old entries or clear the list first.
            decimal RestQty = Quantity;

            List<PartyRow> sortedPartiesWithDate = new List<PartyRow>();
            List<PartyRow> partiesWithoutDate = new List<PartyRow>();
            List<PartyRow> partiesWithDate = new List<PartyRow>();

            // The storage's negative-remains setting decides whether more than the parties hold
            // can be assigned.
            bool AllowNegativRemains = TradeSettings.CreateTradeClient().CommonServices.IsNegativExpAllow(Storage);

            ExpSumm = 0;

            // With no code there is nothing to distribute, and ExpSumm stays 0.
            if (string.IsNullOrWhiteSpace(GoodCode))
                return;

            var partiesAndMethod = TradeSettings.CreateTradeClient().GoodsEngineServices.GetParties(Storage, GoodCode, _date.EditValue.Value);
            List<PartyRow> PartyRows = partiesAndMethod.partyRows;

            // Quantities are converted to the material's base unit before distribution. For
            // example, 5 of a unit with coefficient 12 gives 60, rounded to three places. From
            // here on, both BaseUnit and UnitCode refer to the material's own unit, whatever was
            // passed in.
            var matRow = TradeSettings.TradeCacheService.Material.GetItem(GoodCode, true);
            BaseUnit = matRow.Unit;
            Quantity = (Quantity * PriceHelper.GetMTQntUnitCoeff(matRow.MTCode, UnitCode, true)).RoundAs(3);
            RestQty = Quantity;
            UnitCode = BaseUnit;

            // Each party's earlier ExpQty and ExpSumma are reset and its GridRow is set to this
            // row's RowID, which is how entries are later found and removed for the row.
            foreach (PartyRow ListRow in PartyRows)
            {
                ListRow.ExpQty = 0;
                ListRow.ExpSumma = 0;

                ListRow.GridRow = RowID;
                if (ListRow.UseableDate == null)
                {
                    partiesWithoutDate.Add(ListRow);
                }
                else
                {
                    partiesWithDate.Add(ListRow);
                }
            }

            // FEFO order: earliest UseableDate, then IncomeDate, OrderNum and Row, so ties are
            // split the same way every time.
            sortedPartiesWithDate.AddRange(partiesWithDate.OrderBy(ListRow => ListRow.UseableDate).ThenBy(ListRow => ListRow.IncomeDate).ThenBy(ListRow => ListRow.OrderNum).ThenBy(ListRow => ListRow.Row));

            if (sortedPartiesWithDate != null)
            {
                foreach (PartyRow PListRow in sortedPartiesWithDate)
                {
                    // Both branches take whole parties while the remainder covers them and then a
                    // partial amount from the next one. Parties with no positive quantity are
                    // skipped. Example: 60 against A (40) and B (30), in that order, gives A 40
                    // and B 20, with a remainder of 0.
                    if (!AllowNegativRemains)
                    {
                        if (PListRow.Qty > 0)
                        {
                            if (RestQty >= PListRow.Qty)
                            {
                                PListRow.ExpQty = PListRow.Qty;
                                // Taking a whole party reuses its stored Summa. A partial take
                                // with negative remains disallowed costs Cost × ExpQty rounded to
                                // two places: Cost 2.50 × 20 gives 50.00.
                                PListRow.ExpSumma = PListRow.ExpQty == PListRow.Qty ? PListRow.Summa : !AllowNegativRemains ? (PListRow.Cost * PListRow.ExpQty).RoundAs(2) : (PListRow.Cost * PListRow.ExpQty < PListRow.Qty ? PListRow.ExpQty : PListRow.Qty).RoundAs(2);
                                RestQty -= PListRow.Qty;
                            }
                            else
                            {
                                PListRow.ExpQty = RestQty;
                                PListRow.ExpSumma = PListRow.ExpQty == PListRow.Qty ? PListRow.Summa : !AllowNegativRemains ? (PListRow.Cost * PListRow.ExpQty).RoundAs(2) : (PListRow.Cost * PListRow.ExpQty < PListRow.Qty ? PListRow.ExpQty : PListRow.Qty).RoundAs(2);
                                RestQty = 0;
                            }
                        }// if (PListRow.Qty > 0)
                    }
                    else
                    {
                        if (PListRow.Qty > 0)
                        {
                            if (RestQty >= PListRow.Qty)
                            {
                                PListRow.ExpQty = PListRow.Qty;
                                PListRow.ExpSumma = PListRow.ExpQty == PListRow.Qty ? PListRow.Summa : !AllowNegativRemains ? (PListRow.Cost * PListRow.ExpQty).RoundAs(2) : (PListRow.Cost * PListRow.ExpQty < PListRow.Qty ? PListRow.ExpQty : PListRow.Qty).RoundAs(2);
                                RestQty -= PListRow.Qty;
                            }
                            else
                            {
                                PListRow.ExpQty = RestQty;
                                PListRow.ExpSumma = PListRow.ExpQty == PListRow.Qty ? PListRow.Summa : !AllowNegativRemains ? (PListRow.Cost * PListRow.ExpQty).RoundAs(2) : (PListRow.Cost * PListRow.ExpQty < PListRow.Qty ? PListRow.ExpQty : PListRow.Qty).RoundAs(2);
                                RestQty = 0;
                            }
                        }
                    }
                }

                // With negative remains allowed, any amount left over after the dated parties is
                // added to the last party in the order the service returned them.
                if (RestQty > 0 && AllowNegativRemains && PartyRows.Count > 0)
                    PartyRows[PartyRows.Count - 1].ExpQty += RestQty;
            }

            // Parties without a date are used only when the dated ones did not cover the quantity.
            // They are taken in the order the service returned them.
            if (RestQty > 0 && partiesWithoutDate != null)
            {
                foreach (PartyRow undatedParty in partiesWithoutDate)
                {
                    if (!AllowNegativRemains)
                    {
                        if (undatedParty.Qty > 0)
                        {
                            if (RestQty >= undatedParty.Qty)
                            {
                                undatedParty.ExpQty = undatedParty.Qty;
                                undatedParty.ExpSumma = undatedParty.ExpQty == undatedParty.Qty ? undatedParty.Summa : !AllowNegativRemains ? (undatedParty.Cost * undatedParty.ExpQty).RoundAs(2) : (undatedParty.Cost * undatedParty.ExpQty < undatedParty.Qty ? undatedParty.ExpQty : undatedParty.Qty).RoundAs(2);
                                RestQty -= undatedParty.Qty;
                            }
                            else
                            {
                                undatedParty.ExpQty = RestQty;
                                undatedParty.ExpSumma = undatedParty.ExpQty == undatedParty.Qty ? undatedParty.Summa : !AllowNegativRemains ? (undatedParty.Cost * undatedParty.ExpQty).RoundAs(2) : (undatedParty.Cost * undatedParty.ExpQty < undatedParty.Qty ? undatedParty.ExpQty : undatedParty.Qty).RoundAs(2);
                                RestQty = 0;
                            }
                        }
                    }
                    else
                    {
                        if (RestQty >= undatedParty.Qty)
                        {
                            // With negative remains allowed, the party that is last in the
                            // service's list absorbs the whole remainder even when it holds less.
                            // For example, a remainder of 15 against a last party of 10 sets
                            // ExpQty 15. Earlier undated parties give up only what they hold.
                            if (undatedParty == PartyRows[PartyRows.Count - 1])
                            {
                                undatedParty.ExpQty = RestQty;
                                undatedParty.ExpSumma = undatedParty.ExpQty == undatedParty.Qty ? undatedParty.Summa : !AllowNegativRemains ? (undatedParty.Cost * undatedParty.ExpQty).RoundAs(2) : (undatedParty.Cost * undatedParty.ExpQty < undatedParty.Qty ? undatedParty.ExpQty : undatedParty.Qty).RoundAs(2);
                                RestQty = 0;
                            }
                            else
                            {
                                undatedParty.ExpQty = undatedParty.Qty;
                                undatedParty.ExpSumma = undatedParty.ExpQty == undatedParty.Qty ? undatedParty.Summa : !AllowNegativRemains ? (undatedParty.Cost * undatedParty.ExpQty).RoundAs(2) : (undatedParty.Cost * undatedParty.ExpQty < undatedParty.Qty ? undatedParty.ExpQty : undatedParty.Qty).RoundAs(2);
                                RestQty -= undatedParty.Qty;
                            }
                        }
                        else
                        {
                            undatedParty.ExpQty = RestQty;
                            undatedParty.ExpSumma = undatedParty.ExpQty == undatedParty.Qty ? undatedParty.Summa : !AllowNegativRemains ? (undatedParty.Cost * undatedParty.ExpQty).RoundAs(2) : (undatedParty.Cost * undatedParty.ExpQty < undatedParty.Qty ? undatedParty.ExpQty : undatedParty.Qty).RoundAs(2);
                            RestQty = 0;
                        }
                    }
                }
            }

            // Dated parties come first, in their FEFO order, followed by undated ones. The list
            // entries are clones, so later changes to PartyRow objects from the service do not
            // change the saved choices.
            List<PartyRow> allParties = [.. sortedPartiesWithDate, .. partiesWithoutDate];

            foreach (PartyRow byListRow in allParties)
            {
                PO.MTExpDocSelectedPartiesList.Add(byListRow.Clone());
                ExpSumm += byListRow.ExpSumma;
            }
        }

        /// <summary>
        /// Refreshes the brief for the new unit, or empties it and stops if the unit is unknown.
        /// Retail rows convert SalePrice from the old unit to the new one through PriceHelper. With
        /// FEFO, and unless the caller turns it off, the row's parties are rebuilt.
        /// </summary>
        private void UnitChanged(string unitCodeNew, string unitCodeOld, MTExpenseSpecificationRow mtExpGridRow, bool distributeparties = true)
        {
            var InputUnitCacheRow = TradeSettings.TradeCacheService.QntUnit.GetItem(unitCodeNew, false);
            if (InputUnitCacheRow == null)
            {
                mtExpGridRow.UnitBrief = string.Empty;
                return;
            }
            mtExpGridRow.UnitBrief = InputUnitCacheRow.Brief;

            var GoodsRow = TradeSettings.TradeCacheService.Material.GetItem(mtExpGridRow.MTCode);
            var GoodsUnitRow = TradeSettings.TradeCacheService.Material.GetQntUnit(mtExpGridRow.MTID, InputUnitCacheRow.Code);

            if (_storageIsRetail)
            {
                mtExpGridRow.SalePrice = PriceHelper.GetPriceForUnit(unitCodeOld, unitCodeNew, mtExpGridRow.SalePrice, mtExpGridRow.MTCode);
            }

            // The party dialog passes distributeparties false, because it has already chosen the
            // parties and only needs the brief and price updated.
            if (_distributeByFEFO & distributeparties)
            {
                PO.MTExpDocSelectedPartiesList.RemoveAll(x => x.GridRow == mtExpGridRow.RowID);

                DistributeQtyByExpiredDate(mtExpGridRow.RowID, _storage.Code, mtExpGridRow.MTCode, mtExpGridRow.UnitCode, mtExpGridRow.Quantity, out decimal summa);
                mtExpGridRow.Summa = summa;
                mtExpGridRow.IsPartySelected = true;
            }
        }

        /// <summary>
        /// Checked in this order: date, a storage code is present, the storage exists. On the first
        /// failure, focus moves to that control and an ASException aborts the action that called
        /// this.
        /// </summary>
        private void ValidateDocFields()
        {
            if (!_date.DoValidate())
            {
                _date.SetFocus();
                throw new ASException(QuataVik.SME.Common.Resources.ValidateEmptyDate);
            }

            if (string.IsNullOrWhiteSpace(_storage.Code))
            {
                _storage.SetFocus();
                throw new ASException(QuataVik.SME.Common.Resources.ValidateEmptyStorage);
            }

            if (!_storage.DoValidate())
            {
                _storage.SetFocus();
                throw new ASException(string.Format(Common.Resources.StorageNotExist, _storage.Code));
            }
        }

        /// <summary>
        /// Scanner input is ignored while the barcode field is read-only. Otherwise it is handled
        /// as if it had been typed and submitted.
        /// </summary>
        public override void OnScanner(string ScannerData)
        {
            if (!_barCode.IsReadOnly)
            {
                _barCode.Text = ScannerData;
                ScannerAdd();
            }
        }

        protected override void OnF2()
        {
            if (!_barCode.IsReadOnly)
                _barCode.SetFocus();
        }

        /// <summary>
        /// Requires a valid storage, then resolves the text as a barcode. The helper may rewrite
        /// barCode and also returns quantity, unit and brief. Errors are reported through
        /// Settings.ErrorHandler and not rethrown, so the field keeps its text after a failure.
        /// </summary>
        private void ScannerAdd()
        {
            (_barCode as DevExpress.Xpf.Editors.BaseEdit).DoValidate();
            try
            {
                var barCode = _barCode.Text.Trim();
                if (string.IsNullOrWhiteSpace(_storage.Code))
                {
                    _storage.SetFocus();
                    throw new ASException(string.Format(QuataVik.SME.Common.Resources.FieldIsEmpty, QuataVik.SME.Common.Resources.Storage));
                }

                if (!_storage.DoValidate())
                {
                    _storage.SetFocus();
                    throw new ASException(string.Format(Common.Resources.StorageNotExist, _storage.Code));
                }

                var goodsRow = DocumentHelpers.TryGetItemByBarCode(ref barCode, out decimal quantity, out string unitCode, out string unitBrief);
                // An unknown barcode and a service item are rejected alike, with the barcode in
                // the message.
                if (goodsRow == null || goodsRow.Type == ItemTypesSE.Services.Value)
                {
                    _barCode.SetFocus();
                    throw new ASException(string.Format(QuataVik.SME.Common.Resources.ErrBarCodeNotExist, barCode));
                }

                AddMTToList(goodsRow, quantity, unitCode, unitBrief);

                // The field is cleared only after a successful add, ready for the next scan.
                _barCode.Text = "";
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
            }
        }

        /// <summary>
        /// Only a plain Enter on a non-empty, editable field submits. Enter with modifiers is
        /// ignored.
        /// </summary>
        private void BarCode_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.Return && Keyboard.Modifiers == ModifierKeys.None && !_barCode.IsReadOnly && !string.IsNullOrWhiteSpace(_barCode.Text))
                ScannerAdd();
        }

        /// <summary>
        /// The ScannerMode parameter decides where a scan goes. AddNewRow always appends.
        /// MergeWithCurrentRow merges only into the focused row. Any other mode merges into the
        /// first matching row anywhere. A missing unit or brief falls back to the material's own
        /// unit.
        /// </summary>
        private void AddMTToList(MaterialCacheRow GoodsRow, decimal Quantity, string UnitCode = "", string UnitBrief = "")
        {
            string ScannerModeState = ParametersExtensions.ScannerMode(QuataVik.SME.Core.UI.Settings.ParametersService);
            if (ScannerModeState == (string)ScanerModesSE.AddNewRow)
                AddMTToListNewRow(GoodsRow, string.IsNullOrWhiteSpace(UnitCode) ? GoodsRow.Unit : UnitCode, string.IsNullOrWhiteSpace(UnitBrief) ? GoodsRow.UnitRow.Brief : UnitBrief, Quantity);
            else
                AddNewRowOrMergeInner(GoodsRow, ScannerModeState == (string)ScanerModesSE.MergeWithCurrentRow, string.IsNullOrWhiteSpace(UnitCode) ? GoodsRow.Unit : UnitCode, string.IsNullOrWhiteSpace(UnitBrief) ? GoodsRow.UnitRow.Brief : UnitBrief, Quantity);
        }

        /// <summary>
        /// Merges a scanned item into an existing row when the material, the unit and the absence
        /// of parties all match. Otherwise it appends a new row.
        /// </summary>
        private void AddNewRowOrMergeInner(MaterialCacheRow GoodRow, bool ForFocusedRow, string UnitCode, string UnitBrief, decimal Quantity)
        {
            MTExpenseSpecificationRow mtNewRow = null;

            if (ForFocusedRow)
            {
                // Focused-row mode with an empty grid appends a new row instead. With rows but no
                // current item, nothing is added.
                if (_mtExpenseList.Count == 0)
                {
                    AddMTToListNewRow(GoodRow, UnitCode, UnitBrief, Quantity);
                    return;
                }

                mtNewRow = (MTExpenseSpecificationRow)_mtExpenseTableView.Grid.CurrentItem;
                if (mtNewRow == null)
                    return;
            }

            for (int RowIndex = 0; RowIndex <= _mtExpenseList.Count - 1; RowIndex++)
            {
                // In focused-row mode only the row with the focused RowID is compared. Otherwise
                // every row is compared.
                if (!ForFocusedRow || mtNewRow.RowID == _mtExpenseList[RowIndex].RowID)
                {
                    // Example: a row of material 7 in unit pcs holding 2, scanned again with 1 in
                    // pcs, becomes 3. The Quantity cell is then selected. A row with parties is
                    // never merged into.
                    if (GoodRow.Id == _mtExpenseList[RowIndex].MTID && UnitCode == _mtExpenseList[RowIndex].UnitCode && !_mtExpenseList[RowIndex].IsPartySelected)
                    {
                        mtNewRow = _mtExpenseList[RowIndex];
                        FillMTInvGridRow(mtNewRow, GoodRow, UnitCode, UnitBrief, Quantity);
                        int MTGridRowHandle = _mtExpenseGrid.Grid.GetRowHandleByListIndex(RowIndex);
                        POWindow<MTExpense>.SelectCellInGrid(_mtExpenseTableView, _mtExpenseGrid, MTGridRowHandle, "Quantity");
                        return;
                    }
                }
            }

            AddMTToListNewRow(GoodRow, UnitCode, UnitBrief, Quantity);
		}

        /// <summary>
        /// Appends a filled row with the next RowID. With FEFO it distributes the row at once,
        /// passing the material's own unit as both unit arguments. It then selects the new row's
        /// Quantity cell and refreshes buttons and the info panel.
        /// </summary>
        private void AddMTToListNewRow(MaterialCacheRow GoodRow, string UnitCode, string UnitBrief, decimal Quantity)
        {
            MTExpenseSpecificationRow mtNewRow = new MTExpenseSpecificationRow();
            FillMTInvGridRow(mtNewRow, GoodRow, UnitCode, UnitBrief, Quantity);
            mtNewRow.RowID = _maxRowID;
            _mtExpenseList.Add(mtNewRow);
            _maxRowID++;
            // The handle is taken right after the add, while the new row is last in the list.
            int MTGridRowHandle = _mtExpenseGrid.Grid.GetRowHandleByListIndex(_mtExpenseList.Count - 1);

            if (mtNewRow != null)
                if (_distributeByFEFO)
                {
                    PO.MTExpDocSelectedPartiesList.RemoveAll(x => x.GridRow == mtNewRow.RowID);

                    DistributeQtyByExpiredDate(mtNewRow.RowID, _storage.Code, GoodRow.MTCode, GoodRow.Unit, mtNewRow.Quantity, out decimal summa, GoodRow.Unit);
                    mtNewRow.Summa = summa;
                    mtNewRow.IsPartySelected = true;
                }

            POWindow<MTExpense>.SelectCellInGrid(_mtExpenseTableView, _mtExpenseGrid, MTGridRowHandle, "Quantity");
            _mtExpenseGrid.ConfigureButtons();
            RowInfoChange.Invoke(mtNewRow);
        }

        /// <summary>
        /// Shared by new and merged rows. Quantity is added to what the row already holds, so a new
        /// row with the default amount gets 1. Retail rows get a price from the retail data
        /// provider and Summa = SalePrice × Quantity rounded to two places. Parties are always
        /// marked as not selected.
        /// </summary>
        private void FillMTInvGridRow(MTExpenseSpecificationRow mtExpenseGridRow, MaterialCacheRow GoodsRow, string UnitCode, string UnitBrief, decimal Quantity = 1)
        {
            if (GoodsRow != null)
            {
                mtExpenseGridRow.MTID = GoodsRow.Id;
                mtExpenseGridRow.MTCode = GoodsRow.MTCode;
            }
            mtExpenseGridRow.UnitCode = UnitCode;
            mtExpenseGridRow.UnitBrief = UnitBrief;
            mtExpenseGridRow.Quantity += Quantity;
            if (_storageIsRetail)
            {
                _salePriceCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                var GoodsUnitRow = TradeSettings.TradeCacheService.Material.GetQntUnit(mtExpenseGridRow.MTID, mtExpenseGridRow.UnitCode);

                if (GoodsUnitRow != null)
                {
                    var DP = new MTRetailQtyAndPriceDataProvider(TradeSettings.CreateTradeClient());
                    var dmparam = new MTRetailQtyAndPriceDataProvider.Param()
                    {
                        MTCode = mtExpenseGridRow.MTCode,
                        Storage = _storage.Code,
                        Date = _date.EditValue,
                        UnitCoef = GoodsUnitRow.Coef
                    };
                    var price = DP.GetRows(dmparam);
                    if (price.Count > 0)
                        mtExpenseGridRow.SalePrice = price[0].Price;
                }
                mtExpenseGridRow.Summa = (mtExpenseGridRow.SalePrice * mtExpenseGridRow.Quantity).RoundAs(2);
            }

            mtExpenseGridRow.IsPartySelected = false;
        }

        /// <summary>
        /// Opens the lookup that fits the clicked column. Code and unit selections are returned
        /// through e.NewValue. Sale price and party choices are written to the row directly. The
        /// grid is refreshed at the end in every case.
        /// </summary>
        private void MTExpenseGrid_ClickDropDown(object sender, DocumentGridClickDropDownEventArgs e)
        {
            MTExpenseSpecificationRow row = (MTExpenseSpecificationRow)_mtExpenseGrid.Grid.GetRow(e.RowHandle);

            if (e.Column == _codeCol)
            {
                ValidateDocFields();

                // The code lookup lists availability for the current date, storage and retail
                // mode. With negative remains allowed, it is told to include that case too.
                bool allowNegativRemains = TradeSettings.CreateTradeClient().CommonServices.IsNegativExpAllow(_storage.Code);
                var gaf = new QuataVik.SME.Trade.UI.DropDown.GoodsAvailabilityFilter(_date.EditValue.Value, _storage.Code, _storageIsRetail, false, allowNegativRemains);
                var d = new ModalBrowser(gaf)
                {
                    LookUpValue = e.Value,
                    Owner = e.Owner,
                    Left = e.Left,
                    Top = e.Top
                };
                if (d.Show())
                {
                    e.NewValue = gaf.ValueMember(d.SelectedRowIndex);
                }
            }// if (e.Column == _codeCol)
            else if (e.Column == _unitCodeCol)
            {
                if (row == null)
                    return;

                // Units are offered for the row's material, so a different unit list applies to
                // each row.
                var mtqu = new QuataVik.SME.Trade.UI.DropDown.MTQntUnits(row.MTCode, false, false, "", "0");
                var d = new ModalBrowser(mtqu)
                {
                    LookUpValue = e.Value,
                    Owner = e.Owner,
                    Left = e.Left,
                    Top = e.Top
                };
                if (d.Show())
                {
                    e.NewValue = mtqu.ValueMember(d.SelectedRowIndex);
                }
            }
            else if (e.Column == _salePriceCol)
            {
                // Only retail rows have a price list. The chosen entry's comment member is parsed
                // as the price, and Summa is recomputed, for example 4 × 2.50 = 10.00.
                if (_storageIsRetail)
                {
                    if (row == null)
                        return;

                    var sprRow = TradeSettings.TradeCacheService.Material.GetQntUnit(row.MTID, row.UnitCode);
                    if (sprRow != null)
                    {
                        var bd = new QuataVik.SME.Trade.UI.DropDown.MTRetailQtyAndPrice(row.MTCode, sprRow.Coef, _storage.Code, _date.EditValue.Value);
                        var d = new ModalBrowser(bd)
                        {
                            LookUpValue = row.UnitCode,
                            Owner = e.Owner,
                            Left = e.Left,
                            Top = e.Top
                        };
                        if (d.Show())
                        {
                            row.SalePrice = Convert.ToDecimal(bd.CommentMember(d.SelectedRowIndex));
                            row.Summa = (row.SalePrice * row.Quantity).RoundAs(2);
                        }
                    }
                }
            }
            else if (e.Column == _partyCol)
            {
                // Party selection needs a valid document and a code. The quantity is converted to
                // the base unit first: 2 of a unit with coefficient 6 is offered as 12.
                if (row == null)
                    return;

                ValidateDocFields();

                if (string.IsNullOrWhiteSpace(row.MTCode)) throw new ASException(QuataVik.SME.Common.Resources.ValidateEmptyCode);

                var gr = TradeSettings.TradeCacheService.Material.GetItem(row.MTCode, true);
                decimal expQty = (row.Quantity * PriceHelper.GetMTQntUnitCoeff(gr.MTCode, row.UnitCode, true)).RoundAs(3);

                // The dialog works on the document's shared party list. It opens read-only for a
                // stored document that is neither draft nor deleted.
                MTSelectPartyWindow partyWindow =
                    new MTSelectPartyWindow(_storage.Code, _date.EditValue.Value, row.MTCode, gr.Unit, expQty, row.RowID, PO.StoredInDb && !IsDraftOrDeleted)
                    { MTExpDocSelectedPartiesList = this.PO.MTExpDocSelectedPartiesList };
                partyWindow.Load();
                partyWindow.Owner = this;

                if (partyWindow.ShowDialog().Value)
                {
                    // The dialog's list replaces the document's list when the dialog is confirmed,
                    // even if no party state is reported.
                    PO.MTExpDocSelectedPartiesList = partyWindow.MTExpDocSelectedPartiesList;
                    if (partyWindow.IsPartySelected.HasValue)
                    {
                        // A reported party state rewrites the row in base-unit terms. Quantity
                        // becomes the dialog's total, for example 12, and the unit switches to the
                        // material's own unit.
                        row.MTCode = partyWindow.MTCode;
                        row.MTID = gr.Id;
                        row.Quantity = partyWindow.TotalExpQty;
                        string unitTypedWithDialog = row.UnitCode;
                        row.UnitCode = gr.Unit;
                        row.UnitBrief = gr.UnitRow.Brief;
                        if (_distributeByFEFO)
                        {
                            // With FEFO on, the unit switch goes through UnitChanged without
                            // redistributing, so the retail price is converted to the base unit
                            // but the parties chosen in the dialog are kept.
                            UnitChanged(gr.Unit, unitTypedWithDialog, row, false);
                        }
                        // Non-retail rows take the dialog's total party sum. Retail rows keep
                        // SalePrice × Quantity.
                        if (!_storageIsRetail) row.Summa = partyWindow.TotalExpSumm;
                        row.IsPartySelected = partyWindow.IsPartySelected.Value;
                        row.ValidateWithoutResponse();
                        PO.MTExpDocSelectedPartiesList = partyWindow.MTExpDocSelectedPartiesList;
                    }
                }
            }
            _mtExpenseGrid.Grid.RefreshData();
        }

        /// <summary>
        /// Group addition: requires valid document fields, lets the user pick goods with quantities
        /// through MTExpenseFilteredSearchList, and appends each confirmed pick as its own row with
        /// the next RowID.
        /// </summary>
        private void FilteredSearch_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ValidateDocFields();
            var fsForm = new FilteredSearchWindow(new FilteredSearch() { FilterDataView = new GoodsGroups(true, true), SearchDataView = new GoodsFilter(true, ItemTypesSE.Goods.Value), ResultsList = new MTExpenseFilteredSearchList() }, this, true);

            if (fsForm.ShowDialog().Value)
            {
                foreach (MTExpenseSpecificationRow MTListRow in fsForm.BasketResult)
                {
                    // Retail picks get a price from the retail data provider for this storage and
                    // date, and Summa = SalePrice × Quantity.
                    if (_storageIsRetail)
                    {
                        var sprRow = TradeSettings.TradeCacheService.Material.GetQntUnit(MTListRow.MTID, MTListRow.UnitCode);
                        var dmparam = new MTRetailQtyAndPriceDataProvider.Param()
                        {
                            MTCode = MTListRow.MTCode,
                            Storage = _storage.Code,
                            Date = _date.EditValue,
                            UnitCoef = sprRow.Coef
                        };
                        if (sprRow != null)
                        {
                            var DP = new MTRetailQtyAndPriceDataProvider(TradeSettings.CreateTradeClient());
                            var dmresult = DP.GetRows(dmparam);
                            if (dmresult.Count > 0)
                                MTListRow.SalePrice = dmresult[0].Price;
                        }
                        MTListRow.Summa = (MTListRow.SalePrice * MTListRow.Quantity).RoundAs(2);
                    }
                    MTListRow.RowID = _maxRowID;
                    _mtExpenseList.Add(MTListRow);

                    // With FEFO, each added row is distributed right after it gets its RowID and
                    // before the counter is advanced.
                    if (_distributeByFEFO)
                    {
                        DistributeQtyByExpiredDate(MTListRow.RowID, _storage.Code, MTListRow.MTCode, MTListRow.UnitCode, MTListRow.Quantity, out decimal summa);
                        MTListRow.Summa = summa;
                        MTListRow.IsPartySelected = true;
                    }

                    _maxRowID++;
                }// foreach
            }

            RowInfoChange.Invoke((MTExpenseSpecificationRow)_mtExpenseTableView.Grid.CurrentItem);
        }

        /// <summary>
        /// Group addition is enabled only while the grid allows adding and is not read-only.
        /// </summary>
        private void MTExpenseGrid_RefreshButtons(object sender, System.EventArgs e)
        {
            _filteredSearch.IsEnabled = _mtExpenseGrid.AllowAdd && !_mtExpenseGrid.IsReadOnly;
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
        /// Writes the counter and all rows back into PO.MTList in grid list order. RowIDs are
        /// copied unchanged so the saved party entries still match their rows.
        /// </summary>
        protected override void FillDocument(StoreRequest sr)
        {
            base.FillDocument(sr);

            PO.MaxRowID = _maxRowID;

            PO.MTList.Clear();
            foreach (MTExpenseSpecificationRow MTListRow in _mtExpenseList)
            {
                MTExpense.MTExpenseSpecificationRow mtR = new MTExpense.MTExpenseSpecificationRow()
                {
                    RowID = MTListRow.RowID,
                    MTID = MTListRow.MTID,
                    MTCode = MTListRow.MTCode,
                    MTName = MTListRow.MTName,
                    Quantity = MTListRow.Quantity,
                    SalePrice = MTListRow.SalePrice,
                    Summa = MTListRow.Summa,
                    RowNum = MTListRow.RowNum,
                    UnitCode = MTListRow.UnitCode,
                    UnitBrief = MTListRow.UnitBrief,
                    IsPartySelected = MTListRow.IsPartySelected,
                };

                PO.MTList.Add(mtR);
            }
        }

        protected override bool AllowChangeGridMode()
        {
            return true;
        }

        /// <summary>
        /// Clears the base by setting an empty key and validating the control.
        /// </summary>
        private void BaseDocument_BtnClearClicked(object sender, EditKeyValueChangedEventArgs e)
        {
            _baseDocumentControl.KeyValue = Guid.Empty;
            _baseDocumentControl.DoValidate();
        }

        /// <summary>
        /// A null key becomes Guid.Empty. Both go through the BaseISN setter, which loads the base
        /// document or clears it.
        /// </summary>
        private void BaseDocument_EditKeyValueChanged(object sender, EditKeyValueChangedEventArgs e)
        {
            BaseISN = e.KeyValue != null ? (Guid)e.KeyValue : Guid.Empty;
        }

        /// <summary>
        /// Places the journal at the drop-down's position. Cancelling the journal cancels the
        /// drop-down.
        /// </summary>
        private void BaseDocument_ClickDropDown(object sender, DropDownControlEventArgs e)
        {
            DocumentsJournal documentsJournal = (DocumentsJournal)e.DataView;
            documentsJournal.DialogTop = e.Top;
            documentsJournal.DialogLeft = e.Left;

            if (!e.DataView.ShowDialog())
                e.Cancel = true;
        }



        /// <summary>
        /// Keeps the control's text in step with the base document. A null document empties the
        /// text, and any other document shows the description from DocumentHelpers.
        /// </summary>
        private TradeDocument BaseDocument
        {
            get { return _baseDocument; }
            set
            {
                _baseDocument = value;
                if (_baseDocument == null)
                {
                    _baseDocumentControl.Text = "";
                    return;
                }

                _baseDocumentControl.Text = DocumentHelpers.GetDocumentDescription(_baseDocument);
            }
        }

        /// <summary>
        /// Opens the base document in view mode when one is set.
        /// </summary>
        private void BaseDocumentSearch_Click(object sender, EditKeyValueChangedEventArgs e)
        {
            if (BaseISN != Guid.Empty)
                Settings.DocumentService.ShowWindow(BaseISN, WindowViewMode.View);
        }


        /// <summary>
        /// Setting this to a new value, or to any value while the document is a draft or deleted,
        /// reloads the base document. After loading, the user is asked whether to fill the document
        /// from it. Yes, which is also the default, replaces all rows through CreateBasedOnDoc.
        /// </summary>
        private Guid BaseISN
        {
            get { return _baseISN; }
            set
            {
                if (value.CompareTo(_baseISN) != 0 || PO.State == DocumentStateSE.Draft.Value || PO.State == DocumentStateSE.Deleted.Value)
                {
                    _baseISN = value;

                    if (_baseISN == Guid.Empty)
                    {
                        BaseDocument = null;
                        return;
                    }

                    BaseDocument = (TradeDocument)Settings.DocumentService.Load(_baseISN, true);

                    if (MessageBox.Show(Common.Resources.FillUsingBaseQ, Settings.ProgramName, System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question, System.Windows.MessageBoxResult.Yes) ==
                        System.Windows.MessageBoxResult.Yes)
                        CreateBasedOnDoc();
                }
            }
        }

        /// <summary>
        /// F8 uses the same code entry path as the button.
        /// </summary>
        protected override void OnF8()
        {
            CodeEnterClick();
        }

        /// <summary>
        /// Adds one unit of a material by code. An empty field opens a goods browser instead, and
        /// cancelling the browser clears the field. Codes longer than 20 characters and unknown
        /// codes raise ASException. The info panel then shows the last row in the list.
        /// </summary>
        private void CodeEnterClick()
        {
            // Returns quietly when the button is disabled, which is the case on read-only
            // documents.
            if (_codeEnter is null || !_codeEnter.IsEnabled)
                return;

            _barCode.DoValidate();
            string barCode = _barCode.Text.Trim();
            if (string.IsNullOrWhiteSpace(barCode))
            {
                if (!_date.DoValidate() || _date.EditValue == null)
                {
                    _date.SetFocus();
                    throw new ASException(QuataVik.SME.Common.Resources.ValidateEmptyDate);
                }

                var gf = new GoodsFilter(true, ItemTypesSE.Goods.Value);
                var md = new ModalBrowser(gf)
                {
                    Owner = this,
                    WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner
                };
                if (md.Show())
                {
                    barCode = gf.ValueMember(md.SelectedRowIndex);
                }
                else
                {
                    _barCode.Text = "";
                    _barCode.SetFocus();
                    return;
                }
            }

            if (barCode.Length > 20)
                throw new ASException(string.Format(Common.Resources.ErrMTCodeLen, 20, barCode));

            var gr = TradeSettings.TradeCacheService.Material.GetItem(barCode);
            if (gr == null)
            {
                _barCode.SetFocus();
                throw new ASException(string.Format(Common.Resources.MTEgineInavidMaterial, barCode));
            }

            AddMTToList(gr, 1);

            _barCode.Text = "";
            RowInfoChange?.Invoke(_mtExpenseList[_mtExpenseList.Count - 1]);
        }

		/// <summary>
		/// Shows a one-checkbox dialog for FEFO distribution, preset to the current value. Only a
		/// confirmed dialog changes _distributeByFEFO, and existing rows are not redistributed.
		/// </summary>
		private void BarButtonDocumentSettings_ItemClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
		{
			var windSettings = new DialogWindow() { Caption = QuataVik.SME.Common.Resources.Settings };
			windSettings.Owner = this;
			var ssLG = windSettings.AddHorizontalLayoutGroup(null);
			ssLG.Orientation = System.Windows.Controls.Orientation.Vertical;
			ssLG.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
			ssLG.Header = QuataVik.SME.Common.Resources.ItemList;
			ssLG.View = DevExpress.Xpf.LayoutControl.LayoutGroupView.GroupBox;
			windSettings.AddBooleanControl(ssLG, "DistributByFEFO", Common.Resources.FEFODistibuteLong, false).IsChecked = _distributeByFEFO;

			if (windSettings.ShowDialog().Value)
				_distributeByFEFO = (bool)windSettings["DistributByFEFO"];
        }

		private void CodeEnter_Click(object sender, System.Windows.RoutedEventArgs e)
		{
            CodeEnterClick();
        }

		/// <summary>
		/// Saves FEFO as "1" or "0" under the window's key, together with the grid's layout.
		/// </summary>
		protected override void StoreSettings(RegistryKey rk)
        {
            base.StoreSettings(rk);

            rk.SetValue("DistributByFEFO", _distributeByFEFO ? "1" : "0");
            _mtExpenseGrid.StoreSettings(rk);
        }

        /// <summary>
        /// Without a key, the FEFO flag keeps its field default of false. With a key, a missing
        /// value reads as "0".
        /// </summary>
        protected override void RestoreSettings(double DefaultWidth, double DefaultHeight, RegistryKey rk)
        {
            base.RestoreSettings(DefaultWidth, DefaultHeight, rk);

            if (rk != null)
            {
                _distributeByFEFO = rk.GetValue("DistributByFEFO", "0").ToString() == "1";
                _mtExpenseGrid.RestoreSettings(rk);
            }
        }

        /// <summary>
        /// Delegate types used to queue info panel updates through Dispatcher.BeginInvoke, and the
        /// type of the RowInfoChange event.
        /// </summary>
        private delegate void DelegateClearInfoPanel();
        private delegate void DelegateSetRowInfoToInfoPanel(MTExpenseSpecificationRow Row);
        protected delegate void RowInfoChangeEventHandler(MTExpenseSpecificationRow Row);
    }
}
