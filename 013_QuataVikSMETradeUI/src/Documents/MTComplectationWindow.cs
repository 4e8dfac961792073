/*
 * Drives the editing window for an MTComplectation document: header fields pick a complect item,
 * its quantity and unit, two storages and optional party attributes, and a grid lists the
 * component rows. The grid is backed by the local _mtComplectPartsList collection. Rows reach it
 * by loading the complect's part list from the material cache, by barcode or scanner, by code
 * entry, by group search or through GoodsSelectPartyWindow. Each row gets a RowID from the
 * _maxRowID counter, and that RowID is the key that ties the row to its entries in
 * PO.MTExpDocSelectedPartiesList (matched by GridRow). Handlers therefore remove those entries
 * whenever a row's item, type, quantity or expense storage changes, or the row is deleted.
 * LoadDataToControls copies PO.ComplectPartsList into the local rows and binds the grid, and
 * FillDocument copies the rows and the counter back into PO before storing.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Ardalis.SmartEnum;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Extensions;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Common;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Documents;
using QuataVik.SME.Trade.Common.Documents.Definition;
using QuataVik.SME.Trade.Common.Models;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Documents.Goods;
using QuataVik.SME.Trade.UI.OtherWindows;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Trade.UI.CustomUIElements;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;
using DevExpress.Xpf.Core;
using DevExpress.Utils;
using CommunityToolkit.Mvvm.ComponentModel;
using DevExpress.Xpf.Layout.Core;
using Microsoft.Win32;
using Button = System.Windows.Controls.Button;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using Orientation = System.Windows.Controls.Orientation;
using Resources = QuataVik.SME.Common.Resources;
using TradeResources = QuataVik.SME.Trade.Common.Resources;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.Documents
{
    [DocumentWindowAttribute(11)]
    public partial class MTComplectationWindow : TradeDocumentWindow<MTComplectation>
    {
        #region . Поля представляющие элементы интерфейса .

        /// <summary>
        /// Input box for a barcode or code. It is read by ScannerAdd and On_CodeEnterClick, cleared
        /// after a successful add, and made read-only together with the rest of the header when the
        /// document is locked.
        /// </summary>
        private TextEditExt _barCode;
        private Button _codeEnter;
        /// <summary>
        /// Expense storage. Its code feeds the goods availability browser, the party selection
        /// window and the storage availability check, and changing it resets party choices on goods
        /// rows.
        /// </summary>
        public DropDownControl _storageExpense;
        private DropDownControl _storageIncome;
        /// <summary>
        /// The item being assembled. Its code can never be used as the code of one of its own
        /// component rows.
        /// </summary>
        public DropDownControl _complect;
        private PopupCalcEditExt _quantity;
        private DropDownControl _quantityUnit;
        private ComboBoxEditExt _comment;
        private DropDownControl _owner;
        private BarEditItemExt _loadComplectPartsList;
        private DropDownControl _country;
        private DropDownControl _producer;
        private DropDownControl _property1;
        private DropDownControl _property2;
        private DateEditControl _useLife;
        /// <summary>
        /// Read once when the window is created. "3" always adds a new row per scan or code entry,
        /// "2" merges only into the focused row, and any other value merges into any matching row
        /// (see AddMTToList).
        /// </summary>
        private readonly string _rowAddMode = ParametersExtensions.ScannerMode(Settings.ParametersService);

        /// <summary>
        /// Next RowID to hand out. It is incremented after every appended row, restored from
        /// PO.MaxRowID on load and written back in FillDocument, so RowIDs stay distinct within a
        /// document and party entries keyed by GridRow keep pointing at the right row.
        /// </summary>
        public int _maxRowID;

        private TableView _mtComplectTableView;
        private BarEditItemExt _filteredSearch;

        /// <summary>
        /// Backing list of the parts grid. The move handlers treat grid row handles as indices into
        /// this list, so the list order is the displayed order whenever the grid is unsorted and
        /// unfiltered.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<MTComplectationSpecificationRow> _mtComplectPartsList;
        public DocumentGridControl _mtComplectPartsGrid;
        private DocumentGridColumn _itemTypeCol;
        private DocumentGridColumn _itemCodeCol;
        private DocumentGridColumn _itemNameCol;
        private DocumentGridColumn _unitCodeCol;
        private DocumentGridColumn _quantityCol;
        private DocumentGridColumn _summaCol;
        private DocumentGridColumn _partyMethodCol;
        /// <summary>
        /// Both sub items exist from construction so AddItemsToRibbon can pass them by reference
        /// and AddToolbarItems can convert the journals item for the toolbar.
        /// </summary>
        private BarSubItem _barSubItemActions = new BarSubItem();
        private BarSubItem _barSubItemJournals = new BarSubItem();

        private ReportBarButtonItem _barButtonJumpTo;
        private ReportBarButtonItem _barButtonGoodsOperationsJournal;
        /// <summary>
        /// String value of the goods type. Row ItemType strings are compared against it everywhere
        /// goods rows need party handling.
        /// </summary>
        private readonly string _goodsTypes_Goods = GoodsTypesSE.Good;

        #endregion

        protected override double WidthValue => 1090;
        protected override double HeightValue => 600;
        protected override double MinWidthValue => 620;
        protected override double MinHeightValue => 250;


        #region . Конструкторы .
        /// <summary>
		/// Конструктор для создания новой сущности.
		/// </summary>
		public MTComplectationWindow()
        {
        }

        /// <summary>
        /// Конструктор для открытия существующей сущности.
        /// </summary>
        public MTComplectationWindow(MTComplectation doc)
            : base(doc)
        {
        }
        #endregion

        #region . Конструктор элементов управления .
        /// <summary>
		/// Добавляет все необходимые элементы управления.
		/// </summary>
		protected override void ConstructUI()
        {
            base.ConstructUI();

            LayoutGroup lgLeft;

            // первая строка: дата и номер документа
            LayoutGroup headerLayout = AddLayoutGroup(null, LayoutGroupView.Group, Orientation.Horizontal);
            // Date and number share one horizontal group, and the right margin keeps the date
            // editor apart from the number field.
            _date = AddDateControl(headerLayout, Definition.Fields["DocDate"]);
            _date.Margin = new Thickness(0, 0, 10, 0);
            _docNum = AddButtonEditControl(headerLayout, Definition.Fields["DocNum"], 1, HorizontalAlignment.Left);
            // Turns on the extra button of the number field; its click and the number's value
            // changes are handled by DocNum_MagicClick and DocNum_EditValueChanged.
            _docNum.AllowMagicButton = true;
            _docNum.MagicToolTip = CommonResources.DocNextNumbers;
            _docNum.MagicClick += DocNum_MagicClick;
            _docNum.EditValueChanged += DocNum_EditValueChanged;

            // склады
            _storageExpense = AddDropDownControl(null, Definition.Fields["StorageExpense"],
                new Storages(false, null), false, true);
            // Only the expense storage reacts to changes (availability check and party reset); the
            // income storage has no handler.
            _storageExpense.EditValueChanged += StorageExpense_EditValueChanged;
            _storageIncome = AddDropDownControl(null, Definition.Fields["StorageIncome"],
                new Storages(false, null), false, true);

            // штрих-код
            LayoutGroup barCodeLayout = AddLayoutGroup(null, LayoutGroupView.Group, Orientation.Horizontal);
            // The "(F2)" caption matches OnF2, which moves focus here.
            _barCode = AddStringControl(barCodeLayout, CommonResources.BarCode + " (F2)", false, 20, HorizontalAlignment.Stretch);
            _barCode.NullText = TradeResources.BarCodeAndCodeInputNullText;
            // Enter with no modifier keys on a non-empty, editable box runs ScannerAdd.
            _barCode.KeyDown += BarCode_KeyDown;
            string codeEnterCaption = TradeResources.cmdCodeEnter + " (F8)";
            // The "(F8)" caption matches OnF8; both the key and the button end in
            // On_CodeEnterClick.
            _codeEnter = AddButton(barCodeLayout, null, codeEnterCaption, null, codeEnterCaption, true, HorizontalAlignment.Left);
            _codeEnter.Click += CodeEnter_Click;

            // вкладка "Общие"
            DXTabControl tabControl = AddTabControl(null);
            LayoutGroup tabGeneral = AddTabbedGroup(tabControl, CommonResources.General, "General", "Tab", null);

            LayoutGroup horizontalLayout = AddLayoutGroup(tabGeneral, LayoutGroupView.Group, Orientation.Horizontal);

            LayoutGroup mainLayout1 = AddLayoutGroup(horizontalLayout, LayoutGroupView.Group, Orientation.Vertical);
            LayoutGroup mainLayout2 = AddLayoutGroup(horizontalLayout, LayoutGroupView.Group, Orientation.Vertical);
            //первый столбец

            _complect = AddDropDownControl(mainLayout1,
                Definition.Fields["MTComplectCode"],
                new Complects(""), true, true);

            // Choosing a complect rebuilds the quantity unit list and fills country, producer and
            // the property lists from the cache.
            _complect.EditValueChanged += Complect_EditValueChanged;

            // Once a complect is chosen, Complect_EditValueChanged replaces this data view with an
            // MTQntUnits view for that item and sets the item's own unit.
            _quantityUnit = AddDropDownControl(mainLayout1,
                Definition.Fields["QuantityUnit"],
                new QntUnits() //при установке документа на комплектацию можно передавать любую единицу,
                                //поэтому используем QntUnits VS MTQntUnit 
                                //(при выборе в гриде списка компонентов будет использоваться свой фильтр MTQntUnit )
                );

            // Number of complects to assemble. LoadComplectPartsList_Click converts it to the
            // complect's base unit and multiplies every part quantity by it.
            _quantity = AddNumericControl(mainLayout1,
                Definition.Fields["Quantity"]);

            // 2-ой столбец

            _country = AddDropDownControl(mainLayout2,
                Definition.Fields["Country"],
                new Countries());

            _producer = AddDropDownControl(mainLayout2,
                Definition.Fields["Producer"],
                new Producer());

            _property1 = AddDropDownControl(mainLayout2,
                Definition.Fields["Property1"],
                new PropertyList("", false), true);

            _useLife = AddDateControl(mainLayout1, Definition.Fields["UseLife"]);

            _property2 = AddDropDownControl(mainLayout2,
                Definition.Fields["Property2"],
                new PropertyList("", false), true);

            // Each optional attribute is hidden by collapsing its parent layout item when its
            // parameter is off. The control still exists and Complect_EditValueChanged still fills
            // it.
            if (!Settings.ParametersService.ShowPartyProducer())
            {
                ((LayoutItemWithRequired)_producer.Parent).Visibility = System.Windows.Visibility.Collapsed;
            }
            if (!Settings.ParametersService.ShowPartyCountry())
            {
                ((LayoutItemWithRequired)_country.Parent).Visibility = System.Windows.Visibility.Collapsed;
            }
            if (!Settings.ParametersService.ShowPartyUSEABLEDATE())
            {
                ((LayoutItemWithRequired)_useLife.Parent).Visibility = System.Windows.Visibility.Collapsed;
            }
            if (!Settings.ParametersService.ShowPartyProperty1())
            {
                ((LayoutItemWithRequired)_property1.Parent).Visibility = System.Windows.Visibility.Collapsed;
            }
            if (!Settings.ParametersService.ShowPartyProperty2())
            {
                ((LayoutItemWithRequired)_property2.Parent).Visibility = System.Windows.Visibility.Collapsed;
            }

            // третья строка
            _mtComplectPartsGrid = AddGrid(tabGeneral, Definition.Grids["ComplectPartsList"],
                HorizontalAlignment.Stretch, VerticalAlignment.Stretch, true);
            _mtComplectPartsGrid.ToolTip = TradeResources.MTComplectsParts;
            _mtComplectPartsGrid.IsRequired = true;
            _mtComplectPartsGrid.AllowMoveUp = true;
            _mtComplectPartsGrid.AllowMoveDown = true;

            // Table view events: focus changes switch the item code and unit data views,
            // ShowingEditor blocks some cells per row type, and CellValueChanged keeps each row
            // and its party entries consistent.
            _mtComplectTableView = _mtComplectPartsGrid.View;
            _mtComplectTableView.FocusedRowHandleChanged += MTComplectTableView_FocusedRowHandleChanged;

            _mtComplectTableView.ShowingEditor += MTComplectTableView_ShowingEditor;
            _mtComplectTableView.CellValueChanged += MTComplectTableView_CellValueChanged;

            // Fills the grid from the complect's part list stored in the material cache.
            _loadComplectPartsList = _mtComplectPartsGrid.AddButton(imageURI:"fill_down_16.svg",tooltip: CommonResources.ButtonLoad, caption: CommonResources.ButtonLoad);
            _loadComplectPartsList.Click += LoadComplectPartsList_Click;


            // Plain duplication is always refused when a row exists; dialog-based add, duplicate
            // and edit go through GoodsSelectPartyWindow.
            _mtComplectPartsGrid.AddingRow += MTComplectPartsGrid_AddingRow;
            _mtComplectPartsGrid.DuplicatingRow += MTComplectPartsGrid_DuplicatingRow;
            _mtComplectPartsGrid.MovingRowUp += MTComplectPartsGrid_MovingRowUp;
            _mtComplectPartsGrid.MovingRowDown += MTComplectPartsGrid_MovingRowDown;

            _mtComplectPartsGrid.AddingRowWithDialog += MTComplectPartsGrid_AddingRowWithDialog;
            _mtComplectPartsGrid.DuplicatingRowWithDialog += MTComplectPartsGrid_DuplicatingRowWithDialog;
            _mtComplectPartsGrid.EditingRowWithDialog += MTComplectPartsGrid_EditingRowWithDialog;

            _mtComplectPartsGrid.DeletingRow += MTComplectPartsGrid_DeletingRow;
            _mtComplectPartsGrid.DeletedRow += MTComplectPartsGrid_DeletedRow;

            // Drop-down buttons in the item code, unit and party columns open browsers through
            // MTComplectPartsGrid_ClickDropDown.
            _mtComplectPartsGrid.ClickDropDown += MTComplectPartsGrid_ClickDropDown;

            //групповое добавление
            _filteredSearch = _mtComplectPartsGrid.AddButton(
                imageURI: null, tooltip: TradeResources.GroupAddition, caption: TradeResources.GroupAddition, width: 130);
            // Opens the group addition search, whose chosen rows are merged into the grid by item.
            _filteredSearch.Click += FilteredSearch_Click;

            #region . Добавление колонок .

            _mtComplectPartsGrid.AddRowIndicator();

            // Changing the type in this column clears the row, and only goods and services are
            // kept (see CellValueChanged).
            _itemTypeCol = _mtComplectPartsGrid.AddSmartEnumDropDownColumn(
                        Definition.Grids["ComplectPartsList"].Columns["ItemType"],false,false);
            _itemTypeCol.Width = 55;

            // Starting filter for item codes. ChangeItemCodeColumnAdditonalView replaces it on
            // focus or type change with one limited to the row's type.
            _itemCodeCol = _mtComplectPartsGrid.AddDropDownColumn(
                        Definition.Grids["ComplectPartsList"].Columns["ItemCode"],
                        new GoodsFilter(true, "0", "", false, "", true, ""));
            _itemCodeCol.Width = 125;

            _itemNameCol = _mtComplectPartsGrid.AddStringColumn(
                        Definition.Grids["ComplectPartsList"].Columns["ItemName"]);
            _itemNameCol.Width = 225;

            // No data view at first; it is set to the units of an item when a code is chosen or a
            // row gains focus.
            _unitCodeCol = _mtComplectPartsGrid.AddDropDownColumn(
                        Definition.Grids["ComplectPartsList"].Columns["UnitCode"]);

            // табличная часть, ед.измерения - служебное поле, чтобы не ходить в кэш за штрих-кодом документа
            DocumentGridColumn gridColumn = _mtComplectPartsGrid.AddStringColumn(
                        Definition.Grids["ComplectPartsList"].Columns["UnitBrief"]);
            // Never edited by hand; it is filled from the cache whenever ItemCode or UnitCode
            // changes.
            gridColumn.AllowEditing = DefaultBoolean.False;

            _quantityCol = _mtComplectPartsGrid.AddNumberColumn(
                        Definition.Grids["ComplectPartsList"].Columns["Quantity"]);
            _summaCol = _mtComplectPartsGrid.AddNumberColumn(
                        Definition.Grids["ComplectPartsList"].Columns["Summa"]);
            // When the cost parameter is off, the sum column is hidden and also left out of the
            // column chooser, so users cannot bring it back.
            _summaCol.Visible = Settings.ParametersService.ShowGoodsCostInReportsAndDocs();
            _summaCol.ShowInColumnChooser = _summaCol.Visible;

            // Bound to PartyMethodName, which is derived from IsPartySelected. Text cannot be
            // typed, so the only way to change it is the drop-down that opens MTSelectPartyWindow.
            _partyMethodCol = _mtComplectPartsGrid.AddDropDownColumn(
                "PartyMethodName",
                CommonResources.Party, 19);
            ((ButtonEditSettings)_partyMethodCol.EditSettings).IsTextEditable = false;

            // Created here but bound to the grid only in LoadDataToControls, so rows appear only
            // after that method has run.
            _mtComplectPartsList = new System.Collections.ObjectModel.ObservableCollection<MTComplectationSpecificationRow>();            

            #endregion

            #region . Настройка сортировки и фильтрации колонок .

            // Every column can be sorted and filtered. The move handlers then refuse to move rows
            // while any sort or filter is active.
            foreach (var col in _mtComplectPartsGrid.Grid.Columns)
            {
                col.AllowSorting = DefaultBoolean.True;
                col.AllowColumnFiltering = DefaultBoolean.True;
                col.FilterPopupMode = FilterPopupMode.CheckedList;
            }

            #endregion

            // последняя строка
            lgLeft = AddLayoutGroup(tabGeneral, LayoutGroupView.Group, Orientation.Horizontal);
            // Comment choices come from the standard comments in the trade cache.
            _comment = AddComboBoxControl(lgLeft, Definition.Fields["Comment"],
                TradeSettings.TradeCacheService.StandardComments.GetCaptionsList());

            // The owner box shows only a narrow code field without the comment text.
            _owner = AddDropDownControl(lgLeft, Definition.Fields["Owner"],
                new UsersFilter());
            _owner.CodeWidth = 12;
            _owner.ShowComment = false;
            _owner.InnerCodeEdit.Width = _owner.InnerCodeEdit.MinWidth;

            // For non-admins, when the parameter denies access to other owners' documents, both
            // the layout item and the control are hidden.
            if (!Settings.LoginService.IsAdmin && Settings.ParametersService.DenyAccessToOtherOwnerDocs())
            {
                ((LayoutItemWithRequired)_owner.Parent).Visibility = System.Windows.Visibility.Collapsed;
                _owner.Visibility = System.Windows.Visibility.Collapsed;
            }
        }

        protected override bool AllowPrint() => true;

        /// <summary>
        /// Printing is allowed even for a new, unsaved document.
        /// </summary>
        protected override bool AllowPrintOnNew() => true;

        /// <summary>
        /// Uses _barButtonJumpTo and _barSubItemJournals, which AddItemsToRibbon creates and fills,
        /// so that method must have run first.
        /// </summary>
        protected override void AddToolbarItems()
        {
            base.AddToolbarItems();
            Ribbon.ToolbarItemLinks.Add(_barButtonJumpTo.ConvertForToolbar("t_doc_JumpTo_16.svg"));
            Ribbon.ToolbarItemLinks.Add(_barSubItemJournals.ConvertForToolbar("t_report_16.svg"));
        }

        /// <summary>
        /// Adds Actions and Reports groups. The journals sub item shows only its icons because its
        /// content is empty.
        /// </summary>
        protected override void AddItemsToRibbon()
        {
            base.AddItemsToRibbon();
            //действия
            CreateRibbonPageGroupActions();
            //отчеты
            CreateRibbonPageGroupReports();

            _barSubItemJournals.Content = "";
            _barSubItemJournals.Glyph = Core.UI.ImageService.GetImage("report_16.svg");
            _barSubItemJournals.LargeGlyph = Core.UI.ImageService.GetImage("report_32.svg");

            // The jump-to button opens the all-documents journal and sits in the Actions group's
            // sub item.
            _barButtonJumpTo = new ReportBarButtonItem(
                        DataProviderTypeSE.AllDocumentsJournal, false, CommonResources.JumpTo, null, glyph: "doc_JumpTo_16.svg", largeGlyph: "doc_JumpTo_32.svg");
            _barButtonJumpTo.AddInBarSubItem(ref _ribbonPageGroupActions, ref _barSubItemActions);

            // Operations journal for this document, placed under the Journals sub item of the
            // Reports group.
            _barButtonGoodsOperationsJournal = new ReportBarButtonItem(
                DataProviderTypeSE.GoodsRepOperations.Value, false, TradeResources.MTOperations, null, glyph: "report_16.svg", largeGlyph: "report_32.svg");
            _barButtonGoodsOperationsJournal.AddInBarSubItem(ref _ribbonPageGroupReports, ref _barSubItemJournals);
        }

        protected override void SetReportBarButtonsProperties()
        {
            base.SetReportBarButtonsProperties();
            // The jump-to journal gets the document type, a one-day period (StartDate and EndDate
            // are both DocDate) and the ISN to select.
            _barButtonJumpTo.PropertyWithValues =
                [
                    new PropertyWithValue("DocTypeParam", PO.POType.ToString()),
                    new PropertyWithValue("StartDate", PO.DocDate.ToString()),
                    new PropertyWithValue("EndDate", PO.DocDate.ToString()),
                    new PropertyWithValue("SelectedRowDocISN", PO.ISN.ToString())
                ];
            // The operations journal is filtered by this document's ISN and gets an extra caption
            // built by GetReportsAdditionalCaption.
            _barButtonGoodsOperationsJournal.PropertyWithValues =
                [
                    new PropertyWithValue("DocISN", PO.ISN.ToString()),
                    new PropertyWithValue("AdditionalCaption", GetReportsAdditionalCaption())
                ];
        }

        protected override void SetReportBarButtonsEnable(bool isEnabled)
        {
            base.SetReportBarButtonsEnable(isEnabled);
            // Both report buttons follow the enable state the base window decides.
            _barButtonJumpTo.IsEnabled = isEnabled;
            _barButtonGoodsOperationsJournal.IsEnabled = isEnabled;
        }
        #endregion

        #region . Обработчики .
        /// <summary>
        /// Serves drop-down buttons in three columns: item code (a services browser or a goods
        /// availability browser, depending on the row's type), unit (units of the row's item) and
        /// party (MTSelectPartyWindow). Any ASException thrown by a validation below is caught at
        /// the end and shown through Settings.ErrorHandler.
        /// </summary>
        private void MTComplectPartsGrid_ClickDropDown(object sender, DocumentGridClickDropDownEventArgs e)
        {
            try
            {
                MTComplectationSpecificationRow mtRow = (MTComplectationSpecificationRow)_mtComplectPartsGrid.Grid.GetRow(e.RowHandle);
                if (e.Column == _itemCodeCol)
                {
                    //если услуга
                    if (mtRow.ItemType == ItemTypesSE.Services)
                    {
                        // Service rows browse only services, so no date or storage is needed.
                        GoodsFilter goodsFilter = new GoodsFilter(true, ItemTypesSE.Services, "", true, "", true, "");
                        ModalBrowser servicesBrowser = new ModalBrowser(goodsFilter, false)
                        {
                            LookUpValue = e.Value,
                            Owner = e.Owner,
                            Left = e.Left,
                            Top = e.Top
                        };
                        if (servicesBrowser.Show(false))
                        {

                            // The chosen code goes back through e.NewValue; when the browser is
                            // cancelled, NewValue stays unset.
                            e.NewValue = goodsFilter.ValueMember(servicesBrowser.SelectedRowIndex);
                        }
                    }
                    //иначе если Товар
                    else
                    {
                        // Goods availability depends on the date and the expense storage, so a
                        // valid date is required before browsing.
                        if (!_date.DoValidate())
                        {
                            throw new ASException(CommonResources.ValidateEmptyDate);
                        }

                        // A server call reads a flag for the expense storage, which is passed into
                        // the availability filter together with the date and storage code.
                        bool isNegativExpAllow = TradeSettings.CreateTradeClient().CommonServices.IsNegativExpAllow(_storageExpense.Code);
                        GoodsAvailabilityFilter goodsAvailabilityFilter = new GoodsAvailabilityFilter(_date.EditValue.Value, _storageExpense.Code,
                            false, false, isNegativExpAllow, "", "", true, true, "");
                        ModalBrowser goodsBrowser = new ModalBrowser(goodsAvailabilityFilter, false)
                        {
                            LookUpValue = e.Value,
                            Owner = e.Owner,
                            Left = e.Left,
                            Top = e.Top
                        };
                        if (goodsBrowser.Show(false))
                        {

                            e.NewValue = goodsAvailabilityFilter.ValueMember(goodsBrowser.SelectedRowIndex);
                        }
                    }
                }
                else if (e.Column == _unitCodeCol)
                {
                    if (mtRow != null)
                    {
                        // The unit browser is limited to the units defined for the row's item
                        // code.
                        MTQntUnits mtQntUnits =
                            new MTQntUnits(mtRow.ItemCode, false, false, "", "0", true);
                        ModalBrowser unitsBrowser = new ModalBrowser(mtQntUnits, false)
                        {
                            LookUpValue = e.Value,
                            Owner = e.Owner,
                            Left = e.Left,
                            Top = e.Top
                        };
                        if (unitsBrowser.Show(false))
                        {
                            e.NewValue = mtQntUnits.ValueMember(unitsBrowser.SelectedRowIndex);
                        }
                    }
                }
                else if (e.Column == _partyMethodCol)
                {
                    // Only goods rows have parties; service rows leave the drop-down without doing
                    // anything.
                    if (mtRow.ItemType != _goodsTypes_Goods) return;
                    if (mtRow != null)
                    {
                        // Checks run in order (date, item code, expense storage), and the first
                        // failure throws.
                        if (!_date.DoValidate())
                        {
                            throw new ASException(CommonResources.ValidateEmptyDate);
                        }
                        if (string.IsNullOrWhiteSpace(mtRow.ItemCode))
                        {
                            throw new ASException(CommonResources.ValidateEmptyCode);
                        }
                        if (string.IsNullOrWhiteSpace(_storageExpense.Code))
                        {
                            throw new ASException(CommonResources.ValidEmptyExpenseStorage);
                        }

                        // Quantity is converted with the unit coefficient and rounded to three
                        // decimals; for example, 2.5 with a coefficient of 12 gives 30.000.
                        decimal qty = (mtRow.Quantity * PriceHelper.GetMTQntUnitCoeff(mtRow.ItemCode, mtRow.UnitCode, true)).RoundAs(3);

                        // The window gets storage, date, item, unit, converted quantity and this
                        // row's RowID (its key in the party list). The last flag is true only for
                        // a document stored in the database that is neither draft nor deleted.
                        MTSelectPartyWindow mtSelectPartyWindow = new MTSelectPartyWindow(_storageExpense.Code, _date.EditValue.Value,
                            mtRow.ItemCode, mtRow.UnitCode, qty, mtRow.RowID,
                            PO.StoredInDb && !IsDraftOrDeleted)
                        {
                            MTExpDocSelectedPartiesList = PO.MTExpDocSelectedPartiesList
                        };
                        mtSelectPartyWindow.Load();
                        mtSelectPartyWindow.Owner = this;
                        // On OK the returned party list replaces PO's list even when no party was
                        // chosen. The row itself is rewritten only when IsPartySelected came back
                        // with a value.
                        if (mtSelectPartyWindow.ShowDialog().Value)
                        {
                            PO.MTExpDocSelectedPartiesList = mtSelectPartyWindow.MTExpDocSelectedPartiesList;
                            if (mtSelectPartyWindow.IsPartySelected.HasValue)
                            {
                                // The row is refilled from the cache for the code the window
                                // returns, which may differ from the row's previous code. Quantity
                                // and sum become the totals of the chosen parties.
                                MaterialCacheRow material = TradeSettings.TradeCacheService.Material.GetItem(mtSelectPartyWindow.MTCode);

                                mtRow.ItemCode = mtSelectPartyWindow.MTCode;
                                mtRow.ItemID = material.Id;
                                mtRow.ItemName = material.Caption;
                                mtRow.UnitCode = material.Unit;
                                mtRow.UnitBrief = material.UnitRow.Brief;
                                mtRow.Quantity = mtSelectPartyWindow.TotalExpQty;
                                mtRow.Summa = mtSelectPartyWindow.TotalExpSumm;
                                mtRow.IsPartySelected = mtSelectPartyWindow.IsPartySelected;
                                // Validation is rerun without a prompt and the row is repainted,
                                // so the Party cell shows the new PartyMethodName.
                                mtRow.ValidateWithoutResponse();
                                _mtComplectPartsGrid.Grid.RefreshRow(e.RowHandle);
                                PO.MTExpDocSelectedPartiesList = mtSelectPartyWindow.MTExpDocSelectedPartiesList;
                            }
                        }
                    }
                }

            }
            catch (Exception exc)
            {
                Settings.ErrorHandler(exc, true);
            }
        }

        /// <summary>
        /// Rebuilds the grid from the complect's part list. The header must be valid first. If rows
        /// exist, the user is asked with No as the default; on Yes, all rows and all party
        /// selections are dropped.
        /// </summary>
        private void LoadComplectPartsList_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                ValidateDocFields();
                if (_mtComplectPartsList.Count > 0)
                {
                    if (MessageBox.Show(CommonResources.RefreshComplectGrid, Settings.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.No)
                    {
                        return;
                    }
                    _mtComplectPartsList.Clear();
                    PO.MTExpDocSelectedPartiesList.Clear();
                }
                // If the complect code is not found in the cache, nothing is added and the grid is
                // not refreshed.
                MaterialCacheRow materialCache = TradeSettings.TradeCacheService.Material.GetItem(_complect.Code);
                decimal requiredComplectQty = _quantity.Value;
                if (materialCache != null)
                {
                    // The required count is converted to the complect's base unit, and a missing
                    // unit counts as coefficient 1. For example, 3 of a unit with Coef 10 gives
                    // 30.
                    requiredComplectQty *= TradeSettings.TradeCacheService.Material.GetQntUnit(materialCache, _quantityUnit.Code)?.Coef ?? 1;
                    List<MaterialCacheRow.ComplectPartRow> complectParts = TradeSettings.TradeCacheService.Material.GetItem(materialCache.MTCode).ComplectParts;
                    if (complectParts.Count > 0)
                    {
                        // The expense storage must be valid only when at least one part is goods,
                        // because only goods need parties.
                        if (ExistMaterialInComplectsParts(complectParts))
                        {
                            if (!_storageExpense.DoValidate())
                            {
                                ControlsHelper.SetFocus(_storageExpense);
                                throw new ASException(string.Format(TradeResources.StorageNotExist, _storageExpense.Code));
                            }
                        }
                        // RowIDs restart at 0 for the rebuilt list.
                        _maxRowID = 0;
                        foreach (MaterialCacheRow.ComplectPartRow item in complectParts)
                        {
                            MTComplectationSpecificationRow row = new MTComplectationSpecificationRow
                            {
                                ItemType = item.ItemType,
                                ItemID = item.ItemId,
                                UnitCode = item.QntUnit,
                                Quantity = (item.Quantity * requiredComplectQty).RoundAs(3),
                            };
                            if (item.ComplectQnt != 0)
                            {
                                row.Quantity = (row.Quantity / item.ComplectQnt).RoundAs(3);
                            }
                            MaterialCacheRow mtCache = TradeSettings.TradeCacheService.Material.GetItemById(item.ItemId, true);
                            row.ItemCode = mtCache.MTCode;
                            row.ItemName = mtCache.Caption;
                            row.UnitBrief = TradeSettings.TradeCacheService.QntUnit.GetItem(item.QntUnit).Brief;
                            // Goods rows start with sum 0 and automatic party choice, since their
                            // cost comes from parties. Other rows get Sum × quantity; for example,
                            // 150 × 6 = 900. Non-goods rows keep IsPartySelected null.
                            row.Summa = 0;
                            if (row.ItemType != _goodsTypes_Goods)
                                row.Summa = (item.Sum * row.Quantity).RoundAs(3);
                            if (row.ItemType == _goodsTypes_Goods)
                                row.IsPartySelected = false;
                            row.RowID = _maxRowID;
                            _mtComplectPartsList.Add(row);
                            _maxRowID++;
                        }
                    }
                    _mtComplectPartsGrid.Grid.RefreshData();
                }
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
        }

        /// <summary>
        /// Keeps a row consistent after a cell edit, dispatching on the column. Type and code
        /// changes clear dependent fields and the row's party entries, unit changes refresh the
        /// short name, and quantity changes on goods rows drop chosen parties.
        /// </summary>
        private void MTComplectTableView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            MTComplectationSpecificationRow mtRow = (MTComplectationSpecificationRow)_mtComplectPartsGrid.Grid.GetRow(e.RowHandle);
            if (mtRow == null)
            {
                return;
            }
            // Old and new values are compared as strings, and null becomes the empty string.
            string oldValue = string.Empty;
            string newValue = string.Empty;
            if (e.OldValue != null)
            {
                oldValue = e.OldValue.ToString();
            }
            if (e.Value != null)
            {
                newValue = e.Value.ToString();
            }
            //ИЗМЕНЕНИЕ ТИПА
            if (e.Column == _itemTypeCol)
            {
                // Any real type change wipes the row's item, unit, quantity, sum and party flag.
                if (oldValue != newValue)
                {
                    //очистка данных
                    mtRow.ItemCode = "";
                    mtRow.ItemID = -1;
                    mtRow.ItemName = "";
                    mtRow.Quantity = 0;
                    mtRow.Summa = 0;
                    mtRow.UnitCode = "";
                    mtRow.UnitBrief = "";
                    mtRow.IsPartySelected = false;
                }
                //если был выбран товар, то очистить выбранные партии для этой записи
                if (oldValue == _goodsTypes_Goods)
                {
                    PO.MTExpDocSelectedPartiesList.RemoveAll(x => x.GridRow == mtRow.RowID);
                }
                //если изменился тип на любой отличный от товара, то очистить партии для этой записи
                if (newValue != _goodsTypes_Goods)
                {
                    // A null flag marks a row without parties, so PartyMethodName shows nothing.
                    mtRow.IsPartySelected = null;
                }
                //если тип изменился на отличный от товара и услуги, то вернем прежний тип
                if (newValue != _goodsTypes_Goods && newValue != ItemTypesSE.Services)
                {
                    mtRow.ItemType = oldValue;
                }
                // Item code choices switch to the new type. An empty item code leaves the unit
                // view unrestricted by item.
                ChangeItemCodeColumnAdditonalView(newValue, "");
            }
            else if (e.Column == _itemCodeCol)
            {
                try
                {

                    // Clearing the code clears the whole row and its party entries, with a null
                    // party flag.
                    if (e.Value == null || string.IsNullOrWhiteSpace(e.Value.ToString()))
                    {
                        //если значение было выбрано ранее, но сейчас очищено, то очистим строку со стоимостью
                        PO.MTExpDocSelectedPartiesList.RemoveAll(x => x.GridRow == mtRow.RowID);

                        mtRow.ItemID = -1;
                        mtRow.ItemCode = "";
                        mtRow.ItemName = "";
                        mtRow.UnitBrief = "";
                        mtRow.UnitCode = "";
                        mtRow.Quantity = 0;
                        mtRow.IsPartySelected = null;
                        mtRow.Summa = 0;
                    }
                    else
                    {
                        //если предыдущее значение было не null и не "" и 
                        //было заполнено на строке PO.MTExpDocSelectedPartiesList очистим ее для того чтобы перезаполнить в дальнейшем
                        if (!string.IsNullOrWhiteSpace(oldValue) && oldValue != e.Value.ToString() && PO.MTExpDocSelectedPartiesList != null)
                        {
                            PO.MTExpDocSelectedPartiesList.RemoveAll(x => x.GridRow == mtRow.RowID);
                            mtRow.IsPartySelected = false;
                            mtRow.Summa = 0;
                        }

                        string mtCode = e.Value.ToString();
                        // The complect cannot be its own part. The code is cleared and the
                        // exception lands in the catch below, which resets the rest of the row.
                        if (mtCode == _complect.Code)
                        {
                            mtRow.ItemCode = "";
                            throw new ASException(CommonResources.InvalidComplectMt);
                        }
                        // Each item code may appear in only one row, compared against every other
                        // row regardless of unit.
                        foreach (MTComplectationSpecificationRow item in _mtComplectPartsList)
                        {
                            if (!ReferenceEquals(mtRow, item) && mtCode == item.ItemCode)
                            {
                                mtRow.ItemCode = "";
                                throw new ASException(string.Format(TradeResources.WrongComplectPart, mtCode, _complect.Code));
                            }
                        }
                        MaterialCacheRow goods = TradeSettings.TradeCacheService.Material.GetItem(mtCode, true);

                        mtRow.ItemID = goods.Id;
                        mtRow.ItemName = goods.Caption;
                        mtRow.UnitCode = goods.Unit;
                        mtRow.UnitBrief = goods.UnitRow.Brief;
                        // From now on the unit column offers only this item's units.
                        _unitCodeCol.DataView = new MTQntUnits(goods.MTCode, false, false, "", "0", true);
                        mtRow.Summa = 0;
                        // Goods start with automatic party choice (false); other types carry no
                        // party flag (null).
                        mtRow.IsPartySelected = (mtRow.ItemType == _goodsTypes_Goods) ? false : null;
                    }


                }
                catch (Exception ex)
                {
                    // On any failure the row keeps its type and whatever ItemCode holds, but its
                    // item data, quantity and sum are cleared and the party flag becomes false.
                    mtRow.ItemName = "";
                    mtRow.ItemID = -1;
                    mtRow.UnitCode = "";
                    mtRow.UnitBrief = "";
                    mtRow.Quantity = 0;
                    mtRow.Summa = 0;
                    mtRow.IsPartySelected = false;
                    Settings.ErrorHandler(ex, true);
                }
                _mtComplectPartsGrid.Grid.RefreshRow(e.RowHandle);
            }
            else if (e.Column == _unitCodeCol)
            {
                try
                {
                    // An empty unit leaves UnitBrief unchanged; a unit missing from the cache
                    // yields an empty short name.
                    if (!string.IsNullOrWhiteSpace(newValue))
                    {
                        QntUnitCacheRow unit = TradeSettings.TradeCacheService.QntUnit.GetItem(newValue, true);
                        mtRow.UnitBrief = unit == null ? "" : unit.Brief;
                    }
                }
                catch (Exception ex)
                {
                    Settings.ErrorHandler(ex, true);
                }
            }
            else if (e.Column == _quantityCol)
            {
                // Only a change from a non-zero quantity counts, so the first quantity typed into
                // a new row keeps its parties. A message is shown first if parties were chosen by
                // hand, then goods rows lose their parties and sum.
                if (Convert.ToDecimal(e.OldValue) != Convert.ToDecimal(e.Value) && Convert.ToDecimal(e.OldValue) != 0)
                {
                    if (mtRow.IsPartySelected != null && mtRow.IsPartySelected.Value)
                    {
                        MessageBox.Show(TradeResources.ForRowSelectedParties, Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                    if (mtRow.ItemType == _goodsTypes_Goods && PO.MTExpDocSelectedPartiesList != null)
                    {
                        PO.MTExpDocSelectedPartiesList.RemoveAll(x => x.GridRow == mtRow.RowID);
                        mtRow.IsPartySelected = false;
                        mtRow.Summa = 0;
                    }
                }
                _mtComplectPartsGrid.Grid.RefreshRow(e.RowHandle);
            }

        }

        /// <summary>
        /// Blocks editing per row: the party cell on service rows, the name cell always (it comes
        /// from the cache), and the sum cell on goods rows, whose cost comes from parties.
        /// </summary>
        private void MTComplectTableView_ShowingEditor(object sender, ShowingEditorEventArgs e)
        {
            if (e.Row != null)
            {
                if (e.Column == _partyMethodCol)
                {
                    if (((MTComplectationSpecificationRow)e.Row).ItemType == ItemTypesSE.Services)
                    {
                        e.Cancel = true;
                    }
                }
                else if (e.Column == _itemNameCol)
                {
                    e.Cancel = true;
                }
                else if (e.Column == _summaCol && ((MTComplectationSpecificationRow)e.Row).ItemType == _goodsTypes_Goods)
                    e.Cancel = true;
            }
        }

        /// <summary>
        /// Checks the cache's part list before rows are built; the overload below checks the rows
        /// already in the grid.
        /// </summary>
        private bool ExistMaterialInComplectsParts(List<MaterialCacheRow.ComplectPartRow> complectPartsList)
        {
            return complectPartsList.Any(x => x.ItemType == _goodsTypes_Goods);
        }

        private bool ExistMaterialInComplectsParts()
        {
            return _mtComplectPartsList.Any(x => x.ItemType == _goodsTypes_Goods);
        }

        protected override void OnF8()
        {
            On_CodeEnterClick();
        }

        private void CodeEnter_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            On_CodeEnterClick();
        }

        /// <summary>
        /// Adds an item by its code. Nothing happens when the button is missing or disabled. An
        /// empty box opens a goods browser instead, and cancelling it clears and refocuses the box.
        /// The found item is added in its own unit with quantity 1 through AddMTToList.
        /// </summary>
        private void On_CodeEnterClick()
        {
            if (_codeEnter == null || !_codeEnter.IsEnabled)
                return;
            _barCode.DoValidate();
            try
            {
                string barCode = _barCode.Text;
                if (string.IsNullOrWhiteSpace(barCode))
                {
                    // Both a valid date and a value are required before browsing.
                    if (!_date.DoValidate() || !_date.EditValue.HasValue)
                    {
                        ControlsHelper.SetFocus(_date);
                        throw new ASException(CommonResources.ValidateEmptyDate);
                    }
                    GoodsFilter goodsFilter = new GoodsFilter(true, GoodsTypesSE.Good, "", false, "", true, "");
                    ModalBrowser goodsBrowser = new ModalBrowser(goodsFilter, false);
                    goodsBrowser.Owner = this;
                    goodsBrowser.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
                    if (goodsBrowser.Show(false))
                    {
                        barCode = goodsFilter.ValueMember(goodsBrowser.SelectedRowIndex);
                    }
                    else
                    {
                        _barCode.Text = "";
                        ControlsHelper.SetFocus(_barCode);
                        return;
                    }
                }
                // Codes longer than 20 characters are rejected; a 21-character code gets the
                // ErrMTCodeLen message with 20 as the limit.
                if (barCode.Length > 20)
                {
                    throw new ASException(string.Format(TradeResources.ErrMTCodeLen, 20, barCode));
                }
                // Lookup is by code, not by barcode; barcode lookup is done only in ScannerAdd.
                MaterialCacheRow goodsRow = TradeSettings.TradeCacheService.Material.GetItem(barCode);
                if (goodsRow == null)
                {
                    ControlsHelper.SetFocus(_barCode);
                    throw new ASException(string.Format(TradeResources.MTEgineInavidMaterial, barCode));
                }

                AddMTToList(goodsRow);
                _barCode.Text = "";
            }
            catch (Exception exc)
            {
                Settings.ErrorHandler(exc, true);
            }
        }

        /// <summary>
        /// Keeps the item code and unit drop-downs matched to the focused row's type and item.
        /// </summary>
        private void MTComplectTableView_FocusedRowHandleChanged(object sender, FocusedRowHandleChangedEventArgs e)
        {
            //при изменении строки в справочнике выполнять действия с доп. видом
            int rowHandle = _mtComplectTableView.FocusedRowHandle;
            MTComplectationSpecificationRow mtRow = (MTComplectationSpecificationRow)_mtComplectPartsGrid.Grid.GetRow(rowHandle);
            if (mtRow != null)
            {
                ChangeItemCodeColumnAdditonalView(mtRow.ItemType, mtRow.ItemCode);
            }
        }

        /// <summary>
        /// Group addition: date and complect must be set. Rows from the search basket are merged by
        /// ItemID. A row whose code is the complect is reported and skipped, a row matching an
        /// existing row's ItemID adds its quantity there, and any other row gets the next RowID and
        /// is appended.
        /// </summary>
        private void FilteredSearch_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {

                ValidateEmptyFieldsBeforeAddition();

                MTComplectationFilteredSearchList resultList = new MTComplectationFilteredSearchList(PO);
                FilteredSearchWindow fsw = new FilteredSearchWindow(new FilteredSearch()
                {
                    FilterDataView = new GoodsGroups(true, true),
                    SearchDataView = new GoodsFilter(true, "0", "", false, "", true, ""),
                    ResultsList = resultList
                }, this, false);
                if (fsw.ShowDialog().Value)
                {
                    foreach (DocumentGridRow row in fsw.BasketResult)
                    {
                        bool newIndividId = false;
                        MTComplectationSpecificationRow mtRow = (MTComplectationSpecificationRow)row;
                        if (mtRow.ItemCode == _complect.Code)
                        {
                            MessageBox.Show(CommonResources.InvalidComplectMt, Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Error);
                            continue;
                        }
                        foreach (MTComplectationSpecificationRow item in _mtComplectPartsList)
                        {
                            // Units are not compared here. For example, an existing row with 2 and
                            // a basket row with 3 for the same ItemID leave one row with 5.
                            if (!ReferenceEquals(mtRow, item) && mtRow.ItemID == item.ItemID)
                            {
                                item.Quantity += mtRow.Quantity;
                                newIndividId = true;
                                break;
                            }
                        }
                        if (!newIndividId)
                        {
                            mtRow.RowID = _maxRowID;
                            _mtComplectPartsList.Add(mtRow);
                            _maxRowID++;
                        }
                    }
                    _mtComplectPartsGrid.Grid.RefreshData();
                }
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
        }

        private void MTComplectPartsGrid_DeletedRow(object sender, EventArgs e)
        {
            //чтобы при следующем добавлении в документ строк
            _mtComplectPartsGrid.Grid.RefreshData();
        }
        #endregion

        /// <summary>
        /// Scanner input goes into the barcode box and is processed at once, unless the box is
        /// read-only because the document is locked.
        /// </summary>
        public override void OnScanner(string scannerData)
        {
            if (!_barCode.IsReadOnly)
            {
                _barCode.Text = scannerData;
                ScannerAdd();
            }
        }

        protected override void OnF2()
        {
            if (!_barCode.IsReadOnly)
            {
                ControlsHelper.SetFocus(_barCode);
            }
        }

        /// <summary>
        /// Runs before the row leaves the list, so the RowID is still readable and its party
        /// entries can be dropped. Other rows keep their RowIDs.
        /// </summary>
        private void MTComplectPartsGrid_DeletingRow(object sender, DocumentGridDeletingRowEventArgs e)
        {
            MTComplectationSpecificationRow mtRow = (MTComplectationSpecificationRow)_mtComplectPartsGrid.Grid.GetRow(e.RowHandle);
            if (mtRow != null)
            {
                //удалить все партии, связанные с удаляемой строкой
                PO.MTExpDocSelectedPartiesList.RemoveAll(x => x.GridRow == mtRow.RowID);
            }
        }

        protected override bool AllowChangeGridMode() => true;

        /// <summary>
        /// The dialog receives this window, so it can reach the public list and counter. _maxRowID
        /// is advanced by the number of rows the dialog reports as added, so later RowIDs move past
        /// them.
        /// </summary>
        private void MTComplectPartsGrid_AddingRowWithDialog(object sender, DocumentGridAddingRowEventArgs e)
        {
            ValidateDocFields();
            GoodsSelectPartyWindow goodsSelPartyWindow = new GoodsSelectPartyWindow(DialogWindowMode.NewMode, this, null);
            goodsSelPartyWindow.ShowDialog();
            if (goodsSelPartyWindow.AddedRows != 0)
            {
                _maxRowID = _maxRowID + goodsSelPartyWindow.AddedRows;
                _mtComplectPartsGrid.Grid.RefreshData();
            }
        }

        /// <summary>
        /// Same as adding with a dialog, but the focused row is passed as a template.
        /// </summary>
        private void MTComplectPartsGrid_DuplicatingRowWithDialog(object sender, DocumentGridDuplicatingRowEventArgs e)
        {
            MTComplectationSpecificationRow mtRow = (MTComplectationSpecificationRow)_mtComplectPartsGrid.Grid.GetRow(e.RowHandle);
            if (mtRow != null)
            {
                ValidateDocFields();
                GoodsSelectPartyWindow goodsSelPartyWindow = new GoodsSelectPartyWindow(DialogWindowMode.NewMode, this, mtRow);
                goodsSelPartyWindow.ShowDialog();
                if (goodsSelPartyWindow.AddedRows != 0)
                {
                    _maxRowID = _maxRowID + goodsSelPartyWindow.AddedRows;
                    _mtComplectPartsGrid.Grid.RefreshData();
                }
            }
        }

        /// <summary>
        /// Opens the dialog in edit or view mode according to e.AllowEdit. A null dialog result
        /// counts as not edited, and the grid is refreshed only for a confirmed edit.
        /// </summary>
        private void MTComplectPartsGrid_EditingRowWithDialog(object sender, DocumentGridEditingRowEventArgs e)
        {
            MTComplectationSpecificationRow mtRow = (MTComplectationSpecificationRow)_mtComplectPartsGrid.Grid.GetRow(e.RowHandle);
            if (mtRow != null)
            {
                ValidateDocFields();
                GoodsSelectPartyWindow goodsSelPartyWindow = new GoodsSelectPartyWindow(e.AllowEdit ? DialogWindowMode.EditMode : DialogWindowMode.ViewMode, this, mtRow);
                e.RowEdited = Convert.ToBoolean(goodsSelPartyWindow.ShowDialog());
                if (e.AllowEdit && e.RowEdited)
                {
                    _mtComplectPartsGrid.Grid.RefreshData();
                }
            }
        }

        /// <summary>
        /// Full header check before loading parts or opening the row dialogs: date, complect
        /// present and valid, unit present and valid, quantity valid. Focus moves to the first
        /// failing control and an ASException is thrown.
        /// </summary>
        private void ValidateDocFields()
        {
            if (!_date.DoValidate())
            {
                ControlsHelper.SetFocus(_date);
                throw new ASException(CommonResources.ValidateEmptyDate);
            }
            if (string.IsNullOrWhiteSpace(_complect.Code))
            {
                ControlsHelper.SetFocus(_complect);
                throw new ASException(CommonResources.EmptyComplect);
            }
            if (!_complect.DoValidate())
            {
                ControlsHelper.SetFocus(_complect);
                throw new ASException(string.Format(TradeResources.MTEgineInavidMaterial, _complect.Code));
            }
            if (string.IsNullOrWhiteSpace(_quantityUnit.Code))
            {
                ControlsHelper.SetFocus(_quantityUnit);
                throw new ASException(string.Format(CommonResources.FieldIsEmpty, CommonResources.Unit));
            }
            if (!_quantityUnit.DoValidate())
            {
                ControlsHelper.SetFocus(_quantityUnit);
                throw new ASException(TradeResources.InvalidQntUnit);
            }
            if (!_quantity.DoValidate())
            {
                ControlsHelper.SetFocus(_quantity);
                throw new ASException(TradeResources.ErrNegOrZeroQuantity);
            }
        }

        /// <summary>
        /// Refused while a sort is set or the visible row count differs from the list count
        /// (filtered). Otherwise the row handle is taken as the list index; for example, handle 2
        /// is removed and reinserted at index 3.
        /// </summary>
        private void MTComplectPartsGrid_MovingRowDown(object sender, DocumentGridMovingRowUpOrDownEventArgs e)
        {
            if (_mtComplectPartsGrid.Grid.SortInfo.Count > 0 || _mtComplectTableView.Grid.VisibleRowCount != _mtComplectPartsList.Count)
            {
                throw new ASException(CommonResources.NotAllowRowMoveInSortedGrid);
            }
            MTComplectationSpecificationRow mtRow = (MTComplectationSpecificationRow)_mtComplectPartsGrid.Grid.GetRow(e.RowHandle);
            if (mtRow != null)
            {
                _mtComplectPartsList.RemoveAt(e.RowHandle);
                _mtComplectPartsList.Insert(e.RowHandle + 1, mtRow);
            }
            _mtComplectPartsGrid.Grid.RefreshData();
        }

        /// <summary>
        /// Mirror of MovingRowDown: the row at the handle's index is reinserted one place earlier.
        /// </summary>
        private void MTComplectPartsGrid_MovingRowUp(object sender, DocumentGridMovingRowUpOrDownEventArgs e)
        {
            if (_mtComplectPartsGrid.Grid.SortInfo.Count > 0 || _mtComplectTableView.Grid.VisibleRowCount != _mtComplectPartsList.Count)
            {
                throw new ASException(CommonResources.NotAllowRowMoveInSortedGrid);
            }
            MTComplectationSpecificationRow mtRow = (MTComplectationSpecificationRow)_mtComplectPartsGrid.Grid.GetRow(e.RowHandle);
            if (mtRow != null)
            {
                _mtComplectPartsList.RemoveAt(e.RowHandle);
                _mtComplectPartsList.Insert(e.RowHandle - 1, mtRow);
            }
            _mtComplectPartsGrid.Grid.RefreshData();
        }

        /// <summary>
        /// Plain duplication is always refused when there is a row, because a copy would repeat the
        /// item code, which CellValueChanged forbids.
        /// </summary>
        private void MTComplectPartsGrid_DuplicatingRow(object sender, DocumentGridDuplicatingRowEventArgs e)
        {
            MTComplectationSpecificationRow mtRow = (MTComplectationSpecificationRow)_mtComplectPartsGrid.Grid.GetRow(e.RowHandle);
            if (mtRow != null)
            {
                throw new ASException(string.Format(TradeResources.WrongComplectPart, mtRow.ItemCode, _complect.Code));
            }
        }

        /// <summary>
        /// A new empty row is a goods row with automatic party choice and the next RowID. Its list
        /// index is returned in e.RowNumber.
        /// </summary>
        private void MTComplectPartsGrid_AddingRow(object sender, DocumentGridAddingRowEventArgs e)
        {
            ValidateEmptyFieldsBeforeAddition();

            _mtComplectPartsList.Add(new MTComplectationSpecificationRow { ItemType = _goodsTypes_Goods, IsPartySelected = false, RowID = _maxRowID });
            _maxRowID++;

            e.RowNumber = _mtComplectPartsList.Count - 1;
        }

        /// <summary>
        /// Lighter check than ValidateDocFields: only a valid date and a non-empty complect are
        /// needed to add rows.
        /// </summary>
        private void ValidateEmptyFieldsBeforeAddition()
        {
            if (!_date.DoValidate())
            {
                ControlsHelper.SetFocus(_date);
                throw new ASException(CommonResources.ValidateEmptyDate);
            }
            if (string.IsNullOrWhiteSpace(_complect.Code))
            {
                ControlsHelper.SetFocus(_complect);
                throw new ASException(CommonResources.EmptyComplect);
            }
        }

        // изменилось значение
        private void Complect_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            // Acts only when the string form of the value changes. The complect code is copied
            // into PO at once, then the unit, country, producer and property controls are refilled
            // from the cache.
            if (e.OldValue.ToString() != e.NewValue.ToString())
            {
                PO.MTComplectCode = _complect.Code;
                try
                {
                    // перезаписать ед. измерения для выбранной позиции
                    if (!string.IsNullOrWhiteSpace(_complect.Code))
                    {
                        MaterialCacheRow goods = TradeSettings.TradeCacheService.Material.GetItem(_complect.Code, true);

                        // Units are narrowed to the complect's own units and set to its base unit.
                        _quantityUnit.DataView = new MTQntUnits(goods.MTCode, false, false, "", "0", true
                            );
                        _quantityUnit.Code = goods.Unit;

                        // выводим информацию о продукте из кеша
                        _country.Code = goods.Country;
                        _producer.Code = goods.Producer;
                        // Both properties are cleared. Property1 becomes editable only when the
                        // item has a Property1 list, and Property2 only when it has both lists.
                        _property2.Code = string.Empty;
                        _property1.Code = string.Empty;
                        if (!string.IsNullOrWhiteSpace(goods.Property1))
                        {
                            _property1.IsReadOnly = false;
                            _property1.DataView = new PropertyList(goods.Property1, true);
                            if (!string.IsNullOrWhiteSpace(goods.Property2))
                            {
                                _property2.IsReadOnly = false;
                                _property2.DataView = new PropertyList(goods.Property2, true);
                            }
                            else
                            {
                                _property2.IsReadOnly = true;
                            }
                        }
                        else
                        {
                            _property1.IsReadOnly = true;
                            _property2.IsReadOnly = true;
                        }
                    }
                    else
                    {
                        // With no complect, every attribute is cleared and both properties are
                        // locked.
                        _country.Code = string.Empty;
                        _producer.Code = string.Empty;
                        _property1.Code = string.Empty;
                        _property1.IsReadOnly = true;
                        _property2.Code = string.Empty;
                        _property2.IsReadOnly = true;
                    }
                }
                catch (Exception ex)
                {
                    Settings.ErrorHandler(ex, true);
                }
            }
        }

        private void BarCode_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            try
            {
                if (e.Key == System.Windows.Input.Key.Enter &&
                        System.Windows.Input.Keyboard.Modifiers == System.Windows.Input.ModifierKeys.None &&
                                !_barCode.IsReadOnly && !string.IsNullOrWhiteSpace(_barCode.Text))
                {
                    //Сканируем
                    ScannerAdd();
                }
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
        }

        /// <summary>
        /// Looks up the text as a barcode. The lookup can rewrite the code and also returns a
        /// coefficient, unit code and short name for that barcode. Services and unknown barcodes
        /// are rejected. The coefficient is passed to AddMTToList as the quantity to add.
        /// </summary>
        private void ScannerAdd()
        {
            _barCode.DoValidate();
            try
            {
                decimal qntUnitCoef = decimal.One;
                string unitCode = string.Empty;
                string unitBrief = string.Empty;
                string barCode = _barCode.Text.Trim();
                MaterialCacheRow goodsRow = DocumentHelpers.TryGetItemByBarCode(ref barCode, out qntUnitCoef, out unitCode, out unitBrief);
                if (goodsRow == null || goodsRow.Type == GoodsTypesSE.Service.Name)
                {
                    ControlsHelper.SetFocus(_barCode);
                    throw new ASException(string.Format(CommonResources.ErrBarCodeNotExist, _barCode.Text.Trim()));
                }

                AddMTToList(goodsRow, unitCode, unitBrief, qntUnitCoef);
                _barCode.Text = "";
            }
            catch (Exception exc)
            {
                Settings.ErrorHandler(exc, true);
            }
        }

        /// <summary>
        /// Внутренний метод. Добавить матценность в документ
        /// </summary>
        /// <param name="goodsRow">Запись МЦ из кеша, которую необходимо добавить</param>
        private void AddMTToList(MaterialCacheRow goodsRow, string unitCode = "", string unitBrief = "", decimal quantity = 1)
        {
            //В новую строку для каждой единицы
            if (_rowAddMode == "3")
                AddNewRowInner(goodsRow, String.IsNullOrWhiteSpace(unitCode) ? goodsRow.Unit : unitCode, String.IsNullOrWhiteSpace(unitBrief) ? goodsRow.UnitRow.Brief : unitBrief, quantity);
            //В существующую строку, если она есть
            else
                AddNewRowOrMergeInner(goodsRow, _rowAddMode == "2", String.IsNullOrWhiteSpace(unitCode) ? goodsRow.Unit : unitCode, String.IsNullOrWhiteSpace(unitBrief) ? goodsRow.UnitRow.Brief : unitBrief, quantity);
        }

        /// <summary>
        /// Внутренний метод. Добавить новую строку в грид с товарами. Полях данные из кеша.
        /// </summary>
        /// <param name="goodsRow">Запись из кеша.</param>
        private void AddNewRowInner(MaterialCacheRow goodsRow, string unitCode, string unitBrief, decimal quantity = 1)
        {
            // Quantity starts at 0 and FillMTInvGridRow adds the given amount. The row takes the
            // next RowID and is appended. Its handle comes from the last list index, then the
            // Quantity cell is focused and the grid buttons are updated.
            MTComplectationSpecificationRow mtComplectPartGridRow = new MTComplectationSpecificationRow();
            FillMTInvGridRow(mtComplectPartGridRow, goodsRow, unitCode, unitBrief, quantity);

            mtComplectPartGridRow.RowID = _maxRowID;

            _mtComplectPartsList.Add(mtComplectPartGridRow);
            _maxRowID++;
            var rowHandle = _mtComplectPartsGrid.Grid.GetRowHandleByListIndex(_mtComplectPartsList.Count - 1); 
            _mtComplectPartsGrid.Grid.RefreshRow(rowHandle);

            SelectCellInGrid(_mtComplectTableView, _mtComplectPartsGrid, rowHandle, "Quantity");
            _mtComplectPartsGrid.ConfigureButtons();

        }

        /// <summary>
        /// Внутренний метод. Добавить запись из кеша в грид.
        /// Если в гриде уже есть строка с данным товаром, то к этой строке будет добавлено количество, иначе будет создана новая строка.
        /// </summary>
        private void AddNewRowOrMergeInner(MaterialCacheRow goodsRow, bool forFocusedRow, string unitCode, string unitBrief, decimal quantity = 1)
        {
            #region Подготовка переменных

            // In focused-row mode the current grid item is required, and with none nothing is
            // added. With an empty list the loop never runs and a new row is appended.
            MTComplectationSpecificationRow focusedMtRow = null;
            if (forFocusedRow && _mtComplectPartsList.Count != 0)
            {
                focusedMtRow = (MTComplectationSpecificationRow)_mtComplectTableView.Grid.CurrentItem;
                if (focusedMtRow == null) return;
            }

            #endregion
            for (int i = 0; i <= _mtComplectPartsList.Count - 1; i++)
            {
                #region Добавление

                // A row is merged into only if it is the focused row (in that mode), has the same
                // ItemID and UnitCode, and has automatic party choice (false). Rows with
                // hand-chosen parties or a null flag are skipped.
                if (forFocusedRow && focusedMtRow.RowID != _mtComplectPartsList[i].RowID)
                    continue;

                if (!(goodsRow.Id == _mtComplectPartsList[i].ItemID && unitCode == _mtComplectPartsList[i].UnitCode))
                    continue;

                if (!_mtComplectPartsList[i].IsPartySelected.HasValue)
                    continue;

                if (_mtComplectPartsList[i].IsPartySelected.Value) continue;

                // The first match gets the quantity added; for example, an existing 2 plus a scan
                // of 1 gives 3. Its sum is reset and party choice returns to automatic.
                FillMTInvGridRow(_mtComplectPartsList[i], goodsRow, unitCode, unitBrief, quantity);
                int rowHandle = _mtComplectPartsGrid.Grid.GetRowHandleByListIndex(i);
                _mtComplectPartsGrid.Grid.RefreshRow(rowHandle);
                SelectCellInGrid(_mtComplectTableView, _mtComplectPartsGrid, rowHandle, "Quantity");
                return;

                #endregion
            }
            AddNewRowInner(goodsRow, unitCode, unitBrief, quantity);
        }

        /// <summary>
        /// Quantity is added to the existing value, not replaced. Sum is always reset to 0 and
        /// party choice set to automatic. A null cache row leaves the item fields untouched.
        /// </summary>
        private void FillMTInvGridRow(MTComplectationSpecificationRow mtComplectPartGridRow, MaterialCacheRow goodsRow, string unitCode, string unitBrief, decimal quantity = 1)
        {
            if (goodsRow != null)
            {
                mtComplectPartGridRow.ItemType = goodsRow.Type;
                mtComplectPartGridRow.ItemID = goodsRow.Id;
                mtComplectPartGridRow.ItemCode = goodsRow.MTCode;
                mtComplectPartGridRow.ItemName = goodsRow.Caption;
            }
            mtComplectPartGridRow.UnitCode = unitCode;
            mtComplectPartGridRow.UnitBrief = unitBrief;
            mtComplectPartGridRow.Quantity += quantity;
            mtComplectPartGridRow.Summa = 0;
            mtComplectPartGridRow.IsPartySelected = false;
        }

        #region . Переопределяемые методы(загрузка, выгрузка) .
        /// <summary>
        /// Rebuilds the local rows from PO.ComplectPartsList, casting each value to the row's
        /// types. It restores the RowID counter, binds the grid to the list and sets the jump-to
        /// report parameters.
        /// </summary>
        protected override void LoadDataToControls()
        {
            base.LoadDataToControls();

            _maxRowID = (int)PO.MaxRowID;
            _mtComplectPartsList.Clear();
            foreach (MTComplectation.MTComplectationSpecificationRow row in PO.ComplectPartsList)
            {
                _mtComplectPartsList.Add(new MTComplectationSpecificationRow
                {
                    ItemID = (int)row.ItemID,
                    ItemName = row.ItemName,
                    ItemCode = row.ItemCode,
                    RowID = (int)row.RowID,
                    RowNum = row.RowNum,
                    Quantity = (decimal)row.Quantity,
                    UnitBrief = row.UnitBrief,
                    UnitCode = row.UnitCode,
                    Summa = (decimal)row.Summa,
                    IsPartySelected = row.IsPartySelected,
                    ItemType = row.ItemType
                });
            }
            // The grid is bound to the same collection instance that every handler modifies, so
            // later Add, Remove and Clear calls show up without rebinding.
            _mtComplectPartsGrid.ItemsSource = _mtComplectPartsList;

            _barButtonJumpTo.PropertyWithValues =
                [
                    new PropertyWithValue("DocTypeParam", PO.POType.ToString()),
                    new PropertyWithValue("StartDate", PO.DocDate.ToString()),
                    new PropertyWithValue("EndDate", PO.DocDate.ToString()),
                    new PropertyWithValue("SelectedRowDocISN", PO.ISN.ToString())
                ];
        }

        /// <summary>
        /// Copies every local row and the RowID counter back into PO. Party entries in
        /// PO.MTExpDocSelectedPartiesList were kept up to date by the handlers and are not touched
        /// here.
        /// </summary>
        protected override void FillDocument(StoreRequest sr)
        {
            base.FillDocument(sr);

            // Saving the counter lets the next load continue numbering after every RowID already
            // given out, including those of deleted rows.
            PO.MaxRowID = _maxRowID;
            PO.ComplectPartsList.Clear();
            foreach (MTComplectationSpecificationRow row in _mtComplectPartsList)
            {
                PO.ComplectPartsList.Add(new MTComplectation.MTComplectationSpecificationRow
                {
                    ItemID = row.ItemID,
                    ItemName = row.ItemName,
                    ItemCode = row.ItemCode,
                    RowID = row.RowID,
                    RowNum = row.RowNum,
                    Quantity = row.Quantity,
                    UnitBrief = row.UnitBrief,
                    UnitCode = row.UnitCode,
                    Summa = row.Summa,
                    IsPartySelected = row.IsPartySelected,
                    ItemType = row.ItemType
                });
            }
        }

        protected override void OnNew()
        {
            base.OnNew();
            // New documents get today's date and the current user as owner.
            _date.EditValue = Settings.HostingEnvironment.CurrentDate;
            _owner.Code = Settings.LoginService.UserName;
            if (_viewMode != WindowViewMode.Delete)
            {
                // документы не в 4-м статусе можно создавать по складу, для которого установлен признак доступности, автоматически заполняем реквизит склад документа
                string defaultStorage = Settings.ParametersService.DefaultStorage();
                if (!string.IsNullOrWhiteSpace(defaultStorage))
                {
                    // The default storage is set only if it is not marked retail (a storage
                    // missing from the cache counts as not retail) and the server reports it as
                    // available.
                    if (!(TradeSettings.TradeCacheService.Storage.GetItem(defaultStorage)?.Retail ?? false))
                    {
                        if (TradeSettings.CreateTradeClient().CommonServices.IsStorageAvailable(defaultStorage, -1))
                            _storageExpense.Code = defaultStorage;
                    }
                }
            }
        }

        /// <summary>
        /// Prepares the window for the next new document: next number, an empty grid, RowIDs from
        /// 0, and report buttons disabled until the document is saved.
        /// </summary>
        protected override void OnNewAfterSave()
        {
            base.OnNewAfterSave();
            SetNextDocumentNumber();
            _mtComplectPartsList.Clear();
            _maxRowID = 0;
            _owner.Code = Settings.LoginService.UserName;
            _barButtonJumpTo.IsEnabled = false;
            _barButtonGoodsOperationsJournal.IsEnabled = false;

        }

        protected override void OnEdit()
        {
            base.OnEdit();
            // Reloads the controls from PO. Focus goes to the number field when the window is
            // activated.
            LoadDataToControls();
            _setFocusOnActivation = _docNum;
            _storageExpense.EditValueChanged += StorageExpense_EditValueChanged;
        }

        /// <summary>
        /// Copy mode keeps the base settings. Otherwise the window is locked when editing a
        /// document whose State is neither draft nor deleted; for example, Edit mode with a
        /// non-draft state locks it, while New mode leaves it editable. Property fields unlock only
        /// when the complect has the matching property lists.
        /// </summary>
        protected override void SetControlsReadonly()
        {
            base.SetControlsReadonly();

            if (_viewMode == WindowViewMode.Copy)
            {
                return;
            }
            _property1.IsReadOnly = Settings.ParametersService.ShowPartyProperty1();
            _property2.IsReadOnly = Settings.ParametersService.ShowPartyProperty2();

            bool allowOnlyChangeByState = State == DocumentStateSE.Draft.Value || State == DocumentStateSE.Deleted.Value;
            bool isReadOnly = _viewMode == WindowViewMode.Edit && !allowOnlyChangeByState;
            _date.IsReadOnly = isReadOnly;
            _barCode.IsReadOnly = isReadOnly;
            _codeEnter.IsEnabled = !isReadOnly;
            _complect.IsReadOnly = isReadOnly;
            _storageIncome.IsReadOnly = isReadOnly;
            _storageExpense.IsReadOnly = isReadOnly;
            _quantity.IsReadOnly = isReadOnly;
            _quantityUnit.IsReadOnly = isReadOnly;
            //выбираем комплект из справочника. Если есть параметры, не доступные для редактирования
            MaterialCacheRow row = TradeSettings.TradeCacheService.Material.GetItem(_complect.Code, false);
            if (row != null && !string.IsNullOrWhiteSpace(row.Property1))
            {
                _property1.IsReadOnly = isReadOnly;
                if (!string.IsNullOrWhiteSpace(row.Property2))
                    _property2.IsReadOnly = isReadOnly;
            }
            _country.IsReadOnly = isReadOnly;
            _producer.IsReadOnly = isReadOnly;
            // Every grid column and every grid operation, plus the Load and group addition
            // buttons, follow the same lock.
            foreach (GridColumn mtCol in _mtComplectPartsGrid.Grid.Columns)
                mtCol.ReadOnly = isReadOnly;
            _mtComplectPartsGrid.AllowAdd = !isReadOnly;
            _mtComplectPartsGrid.AllowEdit = !isReadOnly;
            _mtComplectPartsGrid.AllowDelete = !isReadOnly;
            _mtComplectPartsGrid.AllowDuplicate = !isReadOnly;
            _mtComplectPartsGrid.AllowMoveUp = !isReadOnly;
            _mtComplectPartsGrid.AllowMoveDown = !isReadOnly;

            _loadComplectPartsList.IsVisible = !isReadOnly;
            _filteredSearch.IsVisible = !isReadOnly;

            // The party column is always left usable, with its text still not editable, so its
            // button opens MTSelectPartyWindow even on a locked document.
            _partyMethodCol.ReadOnly = false;
            ((ButtonEditSettings)_partyMethodCol.EditSettings).IsTextEditable = false;
        }

        protected override void StoreSettings(RegistryKey rk)
        {
            base.StoreSettings(rk);
            // The grid layout is saved to and restored from the same registry key as the window.
            _mtComplectPartsGrid.StoreSettings(rk);
        }

        protected override void RestoreSettings(double defaultWidth, double defaultHeight, RegistryKey rk)
        {
            base.RestoreSettings(defaultWidth, defaultHeight, rk);
            _mtComplectPartsGrid.RestoreSettings(rk);
        }
        #endregion

        #region . Обработка события .

        /// <summary>
        /// Acts only when the code's string form changes. An unavailable storage is reported and
        /// cleared. If goods rows exist, the user is told once when any row's PartyMethodName is
        /// not automatic. Then every goods row goes back to automatic with sum 0 and all party
        /// selections are dropped, since they belonged to the old storage.
        /// </summary>
        private void StorageExpense_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (e.NewValue.ToString() != e.OldValue.ToString())
            {
                if (_storageExpense.DoValidate() && !TradeSettings.CreateTradeClient().CommonServices.IsStorageAvailable(_storageExpense.Code, -1))
                {
                    MessageBox.Show(string.Format(TradeResources.StorageNotAvailForUser, Settings.LoginService.UserName, _storageExpense.Code),
                        Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Warning);
                    _storageExpense.Code = "";
                }
                if (_mtComplectPartsList.Count > 0 && ExistMaterialInComplectsParts())
                {
                    foreach (MTComplectationSpecificationRow item in _mtComplectPartsList)
                    {
                        if (item.PartyMethodName != CommonResources.AutoSelection)
                        {
                            MessageBox.Show(string.Format(TradeResources.PartiesValuesChanged, TradeResources.OutStorage), Caption, MessageBoxButton.OK,
                                MessageBoxImage.Information);
                            break;
                        }
                    }
                    for (int i = 0; i <= _mtComplectPartsList.Count - 1; i++)
                    {
                        if (_mtComplectPartsList[i].ItemType == _goodsTypes_Goods)
                        {
                            _mtComplectPartsList[i].IsPartySelected = false;
                            _mtComplectPartsList[i].Summa = 0;
                            int rowHandle = _mtComplectPartsGrid.Grid.GetRowHandleByListIndex(i);
                            _mtComplectPartsGrid.Grid.RefreshRow(rowHandle);
                        }
                    }
                    PO.MTExpDocSelectedPartiesList.Clear();
                }
            }
        }

        /// <summary>
        /// Maps the row type to a filter: goods or services limit the choices to that type, and any
        /// other value uses All. The unit view is keyed by the item code, or by no item when the
        /// code is empty.
        /// </summary>
        private void ChangeItemCodeColumnAdditonalView(string typeValue, string itemCode)
        {
            ItemTypesSE goodsType = ItemTypesSE.All;
            //если товар
            if (typeValue == _goodsTypes_Goods)
            {
                //то дополнительный вид нужен только по товарам
                goodsType = ItemTypesSE.Goods;
            }
            //если услуга
            else if (typeValue == ItemTypesSE.Services)
            {
                //то дополнительный вид нужен только по услугам
                goodsType = ItemTypesSE.Services;
            }
            _itemCodeCol.DataView = new GoodsFilter(true, goodsType, "", true, "", true, "");
            _unitCodeCol.DataView = new MTQntUnits(!string.IsNullOrWhiteSpace(itemCode) ? itemCode : "", false, false, "", goodsType, true);
        }
        #endregion


        public partial class MTComplectationSpecificationRow : DocumentGridRow
        {
            /// <summary>
            /// Grid row model. The toolkit generates notifying properties from these fields. RowID
            /// is the key used by party entries, ItemID -1 means no item, and IsPartySelected is
            /// null for non-goods rows, false for automatic choice and true for parties chosen by
            /// hand.
            /// </summary>
            [ObservableProperty]
            private int rowID;
            [ObservableProperty]
            private short rowNum;

            [ObservableProperty]
            private int itemID = -1;
            [ObservableProperty]
            private string itemCode = String.Empty;

            [ObservableProperty]
            private string itemType = String.Empty;

            [ObservableProperty]
            private string itemName = String.Empty;

            [ObservableProperty]
            private decimal quantity;
            [ObservableProperty]
            private string unitCode = String.Empty;
            [ObservableProperty]
            private string unitBrief = String.Empty;
            [ObservableProperty]
            private decimal summa;

            [ObservableProperty]
            private bool? isPartySelected;

            #region . Конструкторы .

            public MTComplectationSpecificationRow()
            {

            }

            /// <summary>
            /// Derived from IsPartySelected and raises no change notification of its own, so
            /// handlers refresh the row after changing the flag.
            /// </summary>
            public string PartyMethodName
            {
                get
                {
                    if (IsPartySelected == null) return string.Empty;
                    if (IsPartySelected.Value) return CommonResources.PartySelected;
                    return CommonResources.AutoSelection;
                }
            }
            #endregion

            #region . Сброс признака принудительной проверки .

            /// <summary>
            /// The toolkit calls these hooks after each change, and each clears the
            /// forced-validation bit for its property. ItemType, Summa, RowID and IsPartySelected
            /// have no such hook.
            /// </summary>
            partial void OnItemCodeChanged(string value) => ResetForceValidationBit("ItemCode");

            partial void OnItemNameChanged(string value) => ResetForceValidationBit("ItemName");

            partial void OnQuantityChanged(decimal value) => ResetForceValidationBit("Quantity");

            partial void OnUnitCodeChanged(string value) => ResetForceValidationBit("UnitCode");

            partial void OnUnitBriefChanged(string value) => ResetForceValidationBit("UnitBrief");

            #endregion

            #region . Регистрация валидаторов .

            static MTComplectationSpecificationRow()
            {
                // Registered once for the type: ItemCode, UnitCode and Quantity get validators,
                // and every other property has none.
                RegisterPropertyValidators(typeof(MTComplectationSpecificationRow), true, new Dictionary<string, Action<DocumentGridRow, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo>>
                {
                    { "ItemCode", (row, info) => ValidateItemCode((MTComplectationSpecificationRow)row, info) },
                    { "UnitCode", (row, info) => ValidateUnitCode((MTComplectationSpecificationRow)row, info) },
                    { "Quantity", (row, info) => ValidateQuantity((MTComplectationSpecificationRow)row, info) }
                });
            }

            private static void ValidateItemCode(MTComplectationSpecificationRow row, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
            {
                // Only rows typed exactly as goods use the material code check; every other type,
                // including an empty one, is checked as a service code.
                if (row.ItemType == ItemTypesSE.Goods.Value)
                    TradePropertyValidator.ValidateMaterialCode(row.ItemCode, info, TradeAllDocDefinitions.MTComplectation.Grids["ComplectPartsList"].Columns["ItemCode"]);
                else
                    TradePropertyValidator.ValidateServiceCode(row.ItemCode, info, TradeAllDocDefinitions.MTComplectation.Grids["ComplectPartsList"].Columns["ItemCode"]);
            }

            private static void ValidateUnitCode(MTComplectationSpecificationRow row, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
            {
                // The unit is checked against the row's item code, so a unit that belongs to
                // another item fails.
                TradePropertyValidator.ValidateGoodUnitCode(row.UnitCode, row.ItemCode, info, TradeAllDocDefinitions.MTComplectation.Grids["ComplectPartsList"].Columns["UnitCode"]);
            }

            private static void ValidateQuantity(MTComplectationSpecificationRow row, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
            {
                PropertyValidator.ValidateNumber(row.Quantity, info, TradeAllDocDefinitions.MTComplectation.Grids["ComplectPartsList"].Columns["Quantity"]);
            }
            #endregion
        }

        /// <summary>
        /// Список данных для филтрированного поиска
        /// </summary>
        public class MTComplectationFilteredSearchList : IResultList
        {
            private readonly MTComplectation _doc;
            /// <summary>
            /// Basket of rows gathered by the search window; FilteredSearch_Click later merges it
            /// into the grid.
            /// </summary>
            private readonly ObservableCollection<MTComplectationSpecificationRow> _itemsSource;

            public List<FilteredSearchGridColumn> Columns
            {
                get
                {
                    // Only Quantity can be edited in the basket, and it is shown with three
                    // decimals.
                    return new List<FilteredSearchGridColumn>
                    {
                         new (){Header=CommonResources.Code, FieldName="ItemCode", CustomWidth=125},
                         new (){Header=CommonResources.Name, FieldName="ItemName", CustomWidth=300},
                         new (){Header=CommonResources.Quantity, FieldName="Quantity",AllowEditing = true, NumericFormat = DecimalExtension.GetCurrencyFormat(3, 3)}
                    };
                }
            }

            public IEnumerable<DocumentGridRow> ItemsSource => _itemsSource;


            public MTComplectationFilteredSearchList(MTComplectation doc)
            {
                _doc = doc;
                _itemsSource = new ObservableCollection<MTComplectationSpecificationRow>();
            }

            /// <summary>
            /// key is an item code and args[0] the quantity. An existing basket row with that code
            /// gets the quantity added; otherwise a new row is built from the cache, with automatic
            /// party choice for goods. For example, adding 2 and then 3 of the same code leaves one
            /// row with 5 and returns index 0.
            /// </summary>
            public int AddToItemsSource(object key, params object[] args)
            {
                string mtCode = key.ToString();
                decimal quantity = Convert.ToDecimal(args[0]);

                //если есть строка с таким кодом МЦ, то добавим только кол-во
                int rowIndex = _itemsSource.FindIndex(x => x.ItemCode == mtCode);

                if (rowIndex == -1)
                {
                    MaterialCacheRow mtCacheRow = TradeSettings.TradeCacheService.Material.GetItem(mtCode);
                    MTComplectationSpecificationRow row = new MTComplectationSpecificationRow
                    {
                        ItemType = mtCacheRow.Type,
                        ItemID = mtCacheRow.Id,
                        ItemCode = mtCacheRow.MTCode,
                        ItemName = mtCacheRow.Caption,
                        UnitCode = mtCacheRow.Unit,
                        UnitBrief = mtCacheRow.UnitRow.Brief
                    };
                    if (mtCacheRow.Type == ItemTypesSE.Goods.Value)
                    {
                        row.IsPartySelected = false;
                    }
                    _itemsSource.Add(row);
                    rowIndex = _itemsSource.Count - 1;
                }
                _itemsSource[rowIndex].Quantity += quantity;
                return rowIndex;
            }
        }
    }
}
