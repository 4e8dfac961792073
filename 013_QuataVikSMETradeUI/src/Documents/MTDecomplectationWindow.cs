/*
 * Edit window for an MTDecomplectation document: header fields, a complect with its quantity, unit
 * and party selection, and a grid of part rows. LoadDataToControls copies PO.ComplectPartsList
 * into the observable _mtComplectPartsList that the grid is bound to. All grid, barcode,
 * code-entry, filtered-search and load-from-complect actions edit that working list. FillDocument
 * copies the list back into PO. New rows draw their RowID from _maxRowID, which is loaded from and
 * saved to PO.MaxRowID. Changing the complect or the expense storage after it had a value discards
 * the parties already chosen in the party window.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.LayoutControl;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Helpers;
using QuataVik.SME.Common.Models;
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
using QuataVik.SME.Core.UI.SmartEnums;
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
using QuataVik.SME.Trade.UI.OtherWindows;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Win32;
using DevExpress.Utils;
using ImageService = QuataVik.SME.Core.UI.ImageService;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using Resources = QuataVik.SME.Common.Resources;
using QuataVik.SME.Common.Models.Documents;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.Documents
{


    [DocumentWindow((short)12)]
    public partial class MTDecomplectationWindow : TradeDocumentWindow<MTDecomplectation>
    {
        #region Controls

        /// <summary>
        /// Barcode or code input box. OnF2 focuses it, OnScanner fills it, and a plain Enter in it
        /// runs ScannerAdd; it is locked together with the other header fields in
        /// SetControlsReadonly.
        /// </summary>
        private TextEditExt _barCode;
        /// <summary>
        /// Button that runs On_CodeEnterClick, also reachable through F8. Its IsEnabled flag is the
        /// guard that stops F8 from adding rows while the document is read-only.
        /// </summary>
        private Button _codeEnter;

        private DropDownControl _storageExpense;
        private DropDownControl _storageIncome;
        /// <summary>
        /// Complect drop-down bound to MTComplectCode. Its value drives the unit list, the
        /// load-parts button and the rule that no part row may use the same code.
        /// </summary>
        public DropDownControl _complect;
        public PopupCalcEditExt _quantity;
        private DropDownControl _quantityUnit;
        /// <summary>
        /// Party field whose text is never taken from a bound value; it always shows
        /// _partyMethodName, and its drop-down opens the party selection window.
        /// </summary>
        private DropDownCommentControl _partyMethod;
        private ComboBoxEditExt _comment;
        private DropDownControl _owner;

        /// <summary>
        /// Grid toolbar button that replaces the rows with the parts listed for the chosen
        /// complect.
        /// </summary>
        private BarEditItemExt _loadComplectPartsList;
        /// <summary>
        /// Next RowID to hand out. It is read from PO.MaxRowID on load and written back in
        /// FillDocument. Each single-row add uses the current value and then increments it. It
        /// restarts at 0 when the parts are reloaded from the complect and after a save in new
        /// mode.
        /// </summary>
        public int _maxRowID;
        #endregion


        #region Grid - _mtComplectPartsGrid

        /// <summary>
        /// Created in the initializer, not in AddItemsToRibbon, because AddItemsToRibbon passes
        /// both sub-items by ref and AddToolbarItems converts _barSubItemJournals.
        /// </summary>
        private BarSubItem _barSubItemActions = new();
        private BarSubItem _barSubItemJournals = new();
        private DevExpress.Xpf.Grid.TableView _mtComplectTableView;
        private BarEditItemExt _filteredSearch;
        /// <summary>
        /// Working copy of the part rows and the grid's ItemsSource. Created at the end of
        /// ConstructUI, so ConstructUI must run before LoadDataToControls, which clears and refills
        /// it.
        /// </summary>
        public ObservableCollection<MTDecomplectationSpecificationRow> _mtComplectPartsList;

        public DocumentGridControl _mtComplectPartsGrid;
        private DocumentGridColumn _itemCodeCol;
        private DocumentGridColumn _unitCodeCol;
        private DocumentGridColumn _quantityCol;
        private DocumentGridColumn _pricePart;
        private DocumentGridColumn _summaPart;
        private DocumentGridColumn _useLifeCol;
        private DocumentGridColumn _countryCol;
        private DocumentGridColumn _producerCol;
        private DocumentGridColumn _property1Col;
        private DocumentGridColumn _property2Col;

        /// <summary>
        /// Parameterless constructor with no body.
        /// </summary>
        public MTDecomplectationWindow()
        {
        }

        /// <summary>
        /// Hands the document to the base window.
        /// </summary>
        public MTDecomplectationWindow(MTDecomplectation doc) : base(doc) { }

        #endregion

        #region MTDecomplectationWindow

        /// <summary>
        /// Both report buttons are created in AddItemsToRibbon. AddToolbarItems,
        /// SetReportBarButtonsProperties, SetReportBarButtonsEnable and LoadDataToControls
        /// dereference them, so they need the buttons to exist first.
        /// </summary>
        private ReportBarButtonItem _barButtonJumpTo;
        private ReportBarButtonItem _barButtonGoodsOperationsJournal;

        /// <summary>
        /// Recomputed on every read from PO.IsPartySelected. That is why each place that changes
        /// the flag also reassigns _partyMethod.Text right after.
        /// </summary>
        private string _partyMethodName => PO.IsPartySelected ? CommonResources.PartySelected : CommonResources.AutoSelection;

        /// <summary>
        /// Builds the whole layout top to bottom: the header row, the storages, the barcode row,
        /// then a General tab with the complect fields, owner and parts grid. Every handler is
        /// attached through a SafeDocumentEventHandler wrapper tied to this window.
        /// </summary>
        protected override void ConstructUI()
        {
            base.ConstructUI();

            // One Storages filter instance is shared by both the expense and the income storage
            // drop-downs.
            var goodsFilter = new Storages();
            // верхняя область докумнта

            LayoutGroup? row = AddLayoutGroup(null, LayoutGroupView.Group, Orientation.Horizontal, "");

            // The trailing margin keeps a gap between the date and the document number in the same
            // horizontal row.
            _date = AddDateControl(row, Definition.Fields[nameof(MTDecomplectation.DocDate)], false,
                                    HorizontalAlignment.Left); _date.Margin = new Thickness(0, 0, 10, 0);

            // The number field's magic button is enabled with a tooltip; DocNum_MagicClick and
            // DocNum_EditValueChanged are handlers on the base window.
            _docNum = AddButtonEditControl(row, Definition.Fields[nameof(MTDecomplectation.DocNum)], (byte)1
                                            ); _docNum.AllowMagicButton = true; _docNum.MagicToolTip = CommonResources.DocNextNumbers;
            _docNum.MagicClick += new SafeDocumentEventHandler<MagicClickEventArgs>(DocNum_MagicClick, this).Handler;
            _docNum.EditValueChanged += new SafeDocumentEventHandler<EditValueChangedEventArgs>(DocNum_EditValueChanged, this).Handler;

            // A null parent is passed here, unlike the date and number, which go into the header
            // row.
            _storageExpense = AddDropDownControl(null, Definition.Fields[nameof(MTDecomplectation.StorageExpense)], goodsFilter,
                                        horizontalAlignment: HorizontalAlignment.Stretch
                                        );
            // When the expense storage changes, its availability to the user is checked and any
            // chosen parties are discarded.
            _storageExpense.EditValueChanged += new SafeDocumentEventHandler<EditValueChangedEventArgs>(StorageExpense_EditValueChanged, this).Handler;

            _storageIncome = AddDropDownControl(null, Definition.Fields[nameof(MTDecomplectation.StorageIncome)], goodsFilter,
                                        horizontalAlignment: HorizontalAlignment.Stretch
                                        );

            LayoutGroup? bottomGroup = AddLayoutGroup(null, LayoutGroupView.Group, Orientation.Horizontal, "");
            // The value 20 is passed to AddStringControl; separately, On_CodeEnterClick rejects
            // any code longer than 20 characters.
            _barCode = AddStringControl(bottomGroup, $"{CommonResources.BarCode} (F2)", false, 20, HorizontalAlignment.Stretch);
            _barCode.NullText = Trade.Common.Resources.BarCodeAndCodeInputNullText;
            _barCode.KeyDown += new SafeDocumentEventHandler<KeyEventArgs>(BarCode_KeyDown, this).Handler;
            string? codeEnterCaption = Trade.Common.Resources.cmdCodeEnter + " (F8)";
            // The caption doubles as the tooltip and names F8, which OnF8 routes to the same
            // method as the click.
            _codeEnter = AddButton(bottomGroup, null, codeEnterCaption, null, codeEnterCaption);
            _codeEnter.Click += new SafeDocumentEventHandler<RoutedEventArgs>(CodeEnter_Click, this).Handler;

            DXTabControl? tab = AddTabControl(null);
            LayoutGroup? pageGeneral = AddTabbedGroup(tab, CommonResources.General, "General", "Tab", null);

            // An empty Complects filter is passed; when the complect changes,
            // Complect_EditValueChanged swaps the unit list to match it.
            _complect = AddDropDownControl(pageGeneral, Definition.Fields[nameof(MTDecomplectation.MTComplectCode)], new
                    Complects("")
                , horizontalAlignment: HorizontalAlignment.Stretch);
            _complect.EditValueChanged += new SafeDocumentEventHandler<EditValueChangedEventArgs>(Complect_EditValueChanged, this).Handler;

            // Starts with the general QntUnits list. Once a complect is picked, it is replaced by
            // an MTQntUnits view for that material.
            _quantityUnit = AddDropDownControl(pageGeneral, Definition.Fields[nameof(MTDecomplectation.QuantityUnit)], new
                    QntUnits()
                , horizontalAlignment: HorizontalAlignment.Stretch);

            // Left-aligned numeric field for the complect quantity. ValidateInnerDocFields
            // requires it to pass DoValidate, and the party window can overwrite it.
            _quantity = AddNumericControl(pageGeneral, Definition.Fields[nameof(MTDecomplectation.Quantity)],
                                    horizontalAlignment: HorizontalAlignment.Left);

            // Marked required, with StandardComments as its data view. The text is overwritten
            // straight away and made non-editable, so the value is set only through the drop-down
            // click.
            _partyMethod = AddDropDownCommentControl(pageGeneral, CommonResources.Party, isRequired: true, new StandardComments()
                                                        , (byte)19, HorizontalAlignment.Stretch
                                                        );
            _partyMethod.Text = _partyMethodName;
            _partyMethod.IsTextEditable = false;
            _partyMethod.ClickDropDown += new SafeDocumentEventHandler<DropDownControlEventArgs>(PartyMethod_ClickDropDown, this).Handler;

            // Free-text combo filled with the captions of the cached standard comments.
            _comment = AddComboBoxControl(pageGeneral, Definition.Fields[nameof(MTDecomplectation.Comment)],
                                                TradeSettings.TradeCacheService.StandardComments.GetCaptionsList());

            // Owner drop-down, left-aligned, with its code box shrunk to its minimum width and the
            // comment part hidden.
            _owner = AddDropDownControl(pageGeneral, Definition.Fields[nameof(MTDecomplectation.Owner)],
                new UsersFilter(), false, true, HorizontalAlignment.Left
                 );
            _owner.CodeWidth = 12;
            _owner.ShowComment = false;
            _owner.InnerCodeEdit.Width = _owner.InnerCodeEdit.MinWidth;
            // Non-admin users cannot see the owner field when the DenyAccessToOtherOwnerDocs
            // parameter is on.
            if (!Settings.LoginService.IsAdmin && QuataVik.SME.Trade.Common.Parameters.ParametersExtensions.DenyAccessToOtherOwnerDocs(Settings.ParametersService))
                _owner.Visibility = Visibility.Collapsed;

            // The parts grid is marked required. Its add, duplicate, move, delete, dialog and
            // drop-down events are routed to the handlers below.
            _mtComplectPartsGrid = AddGrid(pageGeneral, Definition.Grids[nameof(MTDecomplectation.ComplectPartsList)],
                                            HorizontalAlignment.Stretch, VerticalAlignment.Stretch, true);
            _mtComplectPartsGrid.ToolTip = Trade.Common.Resources.MTComplectsParts;
            _mtComplectPartsGrid.IsRequired = true;
            _mtComplectPartsGrid.AddingRow += new SafeDocumentEventHandler<DocumentGridAddingRowEventArgs>(MTComplectPartsGrid_AddingRow, this).Handler;
            _mtComplectPartsGrid.DuplicatingRow += new SafeDocumentEventHandler<DocumentGridDuplicatingRowEventArgs>(MTComplectPartsGrid_DuplicatingRow, this).Handler;
            _mtComplectPartsGrid.MovingRowUp += new SafeDocumentEventHandler<DocumentGridMovingRowUpOrDownEventArgs>(MTComplectPartsGrid_MovingRowUp, this).Handler;
            _mtComplectPartsGrid.MovingRowDown += new SafeDocumentEventHandler<DocumentGridMovingRowUpOrDownEventArgs>(MTComplectPartsGrid_MovingRowDown, this).Handler;
            _mtComplectPartsGrid.DeletedRow += new SafeDocumentEventHandler<EventArgs>(MTComplectPartsGrid_DeletedRow, this).Handler;
            _mtComplectPartsGrid.AddingRowWithDialog += new SafeDocumentEventHandler<DocumentGridAddingRowEventArgs>(MTComplectPartsGrid_AddingRowWithDialog, this).Handler;
            _mtComplectPartsGrid.DuplicatingRowWithDialog += new SafeDocumentEventHandler<DocumentGridDuplicatingRowEventArgs>(MTComplectPartsGrid_DuplicatingRowWithDialog, this).Handler;
            _mtComplectPartsGrid.EditingRowWithDialog += new SafeDocumentEventHandler<DocumentGridEditingRowEventArgs>(MTComplectPartsGrid_EditingRowWithDialog, this).Handler;
            _mtComplectPartsGrid.ClickDropDown += new SafeDocumentEventHandler<DocumentGridClickDropDownEventArgs>(MTComplectPartsGrid_ClickDropDown, this).Handler;
            _mtComplectPartsGrid.BeforeAddNewDropDown += new SafeDocumentEventHandler<DocumentGridClickDropDownEventArgs>(MTComplectPartsGrid_BeforeAddNewDropDown, this).Handler;
            // Moves are turned on here; SetControlsReadonly later turns them off together with
            // add, edit and delete for locked documents.
            _mtComplectPartsGrid.AllowMoveUp = true;
            _mtComplectPartsGrid.AllowMoveDown = true;

            // Cell edits, editor opening and focus changes are handled on the grid's TableView,
            // not on the document grid wrapper.
            _mtComplectTableView = _mtComplectPartsGrid.View;
            _mtComplectTableView.CellValueChanged += new SafeDocumentEventHandler<DevExpress.Xpf.Grid.CellValueChangedEventArgs>(MTComplectTableView_CellValueChanged, this).Handler;
            _mtComplectTableView.ShowingEditor += new SafeDocumentEventHandler<DevExpress.Xpf.Grid.ShowingEditorEventArgs>(MTComplectTableView_ShowingEditor, this).Handler;
            _mtComplectTableView.FocusedRowHandleChanged += new SafeDocumentEventHandler<DevExpress.Xpf.Grid.FocusedRowHandleChangedEventArgs>(MTComplectTableView_FocusedRowHandleChanged, this).Handler;

            // The width argument 90 sizes the load button; the group-addition button gets 130.
            _loadComplectPartsList = _mtComplectPartsGrid.AddButton("fill_down_16.svg", CommonResources.ButtonLoad, CommonResources.ButtonLoad, 90);
            _loadComplectPartsList.Click += new SafeDocumentEventHandler<RoutedEventArgs>(LoadComplectPartsList_Click, this).Handler;
            _filteredSearch = _mtComplectPartsGrid.AddButton(null, Trade.Common.Resources.GroupAddition,
                                            Trade.Common.Resources.GroupAddition, width: 130);
            _filteredSearch.Click += new SafeDocumentEventHandler<RoutedEventArgs>(FilteredSearch_Click, this).Handler;

            _mtComplectPartsGrid.AddRowIndicator();

            // Item code column, limited to goods by its GoodsFilter. It is marked read-only here,
            // and SetControlsReadonly later sets every column's ReadOnly from the document state.
            _itemCodeCol = _mtComplectPartsGrid.AddDropDownColumn(Definition.Grids[nameof(MTDecomplectation.ComplectPartsList)].Columns[nameof(MTDecomplectationSpecificationRow.ItemCode)],
                new GoodsFilter(true, ItemTypesSE.Goods.Value, "", false, "", true)
                );
            _itemCodeCol.ReadOnly = true;
            _itemCodeCol.Width = 125;

            // The name column is filled from the material cache whenever the item code changes.
            DocumentGridColumn? itemNameCol = _mtComplectPartsGrid.AddStringColumn(Definition.Grids[nameof(MTDecomplectation.ComplectPartsList)].Columns[nameof(MTDecomplectationSpecificationRow.ItemName)]);
            itemNameCol.ReadOnly = true;
            itemNameCol.AllowEditing = DefaultBoolean.True;
            itemNameCol.Width = 225;

            // Its data view is replaced per row: the focused row's material units in
            // FocusedRowHandleChanged and the picked material's units in CellValueChanged.
            _unitCodeCol = _mtComplectPartsGrid.AddDropDownColumn(Definition.Grids[nameof(MTDecomplectation.ComplectPartsList)].Columns[nameof(MTDecomplectationSpecificationRow.UnitCode)]);
            _unitCodeCol.ReadOnly = true;
            DocumentGridColumn? unitCodeColBrief = _mtComplectPartsGrid.AddStringColumn(Definition.Grids[nameof(MTDecomplectation.ComplectPartsList)].Columns[nameof(MTDecomplectationSpecificationRow.UnitBrief)]);
            unitCodeColBrief.ReadOnly = true;
            unitCodeColBrief.AllowEditing = DefaultBoolean.True;

            // Quantity, price and summa columns are kept consistent with each other in
            // MTComplectTableView_CellValueChanged.
            _quantityCol = _mtComplectPartsGrid.AddNumberColumn(Definition.Grids[nameof(MTDecomplectation.ComplectPartsList)].Columns[nameof(MTDecomplectationSpecificationRow.Quantity)]
                );
            _quantityCol.ReadOnly = true;
            _pricePart = _mtComplectPartsGrid.AddNumberColumn(Definition.Grids[nameof(MTDecomplectation.ComplectPartsList)].Columns[nameof(MTDecomplectationSpecificationRow.PricePart)]
                );
            _pricePart.ReadOnly = true;
            _summaPart = _mtComplectPartsGrid.AddNumberColumn(Definition.Grids[nameof(MTDecomplectation.ComplectPartsList)].Columns[nameof(MTDecomplectationSpecificationRow.SummaPart)]
                );
            _summaPart.ReadOnly = true;
            // The optional columns are shown only when their parameter is on. ShowInColumnChooser
            // copies the visibility, so a column hidden by a parameter cannot be brought back from
            // the column chooser.
            _useLifeCol = _mtComplectPartsGrid.AddDateColumn("UseLife", Trade.Common.Resources.UseLife, false);
            _useLifeCol.Visible = QuataVik.SME.Trade.Common.Parameters.ParametersExtensions.ShowPartyUSEABLEDATE(Settings.ParametersService);
            _useLifeCol.ShowInColumnChooser = _useLifeCol.Visible;
            _countryCol = _mtComplectPartsGrid.AddDropDownColumn(Definition.Grids[nameof(MTDecomplectation.ComplectPartsList)].Columns[nameof(MTDecomplectationSpecificationRow.Country)], new Countries());
            _countryCol.Visible = QuataVik.SME.Trade.Common.Parameters.ParametersExtensions.ShowPartyCountry(Settings.ParametersService);
            _countryCol.ShowInColumnChooser = _countryCol.Visible;

            _producerCol = _mtComplectPartsGrid.AddDropDownColumn(Definition.Grids[nameof(MTDecomplectation.ComplectPartsList)].Columns[nameof(MTDecomplectationSpecificationRow.Producer)], new
                    Producer()
                );
            // Width is computed by SizeCalculator for a 5-character string.
            _producerCol.Width = (int)SizeCalculator.WidthForString(5);
            _producerCol.Visible = QuataVik.SME.Trade.Common.Parameters.ParametersExtensions.ShowPartyProducer(Settings.ParametersService);
            _producerCol.ShowInColumnChooser = _producerCol.Visible;
            // Property columns start with an empty PropertyList. The list is rebuilt for the
            // current row's material before a drop-down or edit, because each material has its own
            // property code.
            _property1Col = _mtComplectPartsGrid.AddDropDownColumn(Definition.Grids[nameof(MTDecomplectation.ComplectPartsList)].Columns[nameof(MTDecomplectationSpecificationRow.Property1Caption)],
                new PropertyList("", false), true, true);
            _property1Col.Width = (int)SizeCalculator.WidthForString(Convert.ToInt32(25));
            _property1Col.Visible = QuataVik.SME.Trade.Common.Parameters.ParametersExtensions.ShowPartyProperty1(Settings.ParametersService);
            _property1Col.ShowInColumnChooser = _property1Col.Visible;
            _property2Col = _mtComplectPartsGrid.AddDropDownColumn(Definition.Grids[nameof(MTDecomplectation.ComplectPartsList)].Columns[nameof(MTDecomplectationSpecificationRow.Property2Caption)],
                new PropertyList("", false), true, true);
            _property2Col.Width = (int)SizeCalculator.WidthForString(Convert.ToInt32(25));
            _property2Col.Visible = QuataVik.SME.Trade.Common.Parameters.ParametersExtensions.ShowPartyProperty2(Settings.ParametersService);
            _property2Col.ShowInColumnChooser = _property2Col.Visible;
            // Created last so that the grid columns exist before any data is loaded into the list.
            _mtComplectPartsList = [];
        }

        /// <summary>
        /// Printing is allowed both for stored documents and in new mode.
        /// </summary>
        protected override bool AllowPrint() => true;

        protected override bool AllowPrintOnNew() => true;

        /// <summary>
        /// Adds the jump-to button and the journals sub-menu to the quick toolbar, using
        /// toolbar-sized icons.
        /// </summary>
        protected override void AddToolbarItems()
        {
            base.AddToolbarItems();

            Ribbon.ToolbarItemLinks.Add(_barButtonJumpTo.ConvertForToolbar("t_doc_JumpTo_16.svg"));
            Ribbon.ToolbarItemLinks.Add(_barSubItemJournals.ConvertForToolbar("t_report_16.svg"));
        }

        /// <summary>
        /// Creates the action and report page groups first, because the buttons below are inserted
        /// into them through the ref parameters.
        /// </summary>
        protected override void AddItemsToRibbon()
        {
            base.AddItemsToRibbon();

            CreateRibbonPageGroupActions();
            CreateRibbonPageGroupReports();

            _barSubItemJournals.Content = "";
            _barSubItemJournals.Glyph = ImageService.GetImage("report_16.svg");
            _barSubItemJournals.LargeGlyph = ImageService.GetImage("report_32.svg");

            // Jump-to button backed by the AllDocumentsJournal provider, placed in the actions
            // sub-item.
            _barButtonJumpTo = new ReportBarButtonItem((short)DataProviderTypeSE.AllDocumentsJournal, false,
                CommonResources.JumpTo, glyph: "doc_JumpTo_16.svg",
                largeGlyph: "doc_JumpTo_32.svg");
            _barButtonJumpTo.AddInBarSubItem(ref _ribbonPageGroupActions, ref _barSubItemActions);
            _barButtonGoodsOperationsJournal = new ReportBarButtonItem(DataProviderTypeSE.GoodsRepOperations.Value, false, Trade.Common.Resources.MTOperations,
                glyph: "report_16.svg",
                largeGlyph: "report_32.svg");
            _barButtonGoodsOperationsJournal.AddInBarSubItem(ref _ribbonPageGroupReports, ref _barSubItemJournals);
        }

        /// <summary>
        /// Sets report parameters from the current document. Jump-to uses the document date as both
        /// StartDate and EndDate, so the journal covers that single day and selects this document
        /// by ISN.
        /// </summary>
        protected override void SetReportBarButtonsProperties()
        {
            base.SetReportBarButtonsProperties();
            _barButtonJumpTo.PropertyWithValues = [
                                    new PropertyWithValue("DocTypeParam", PO.POType.ToString()),
                                    new PropertyWithValue("StartDate", PO.DocDate.ToString()),
                                    new PropertyWithValue("EndDate", PO.DocDate.ToString()),
                                    new PropertyWithValue("SelectedRowDocISN", PO.ISN.ToString())
                                    ];
            // The operations journal is filtered to this document's ISN and gets the base window's
            // extra caption.
            _barButtonGoodsOperationsJournal.PropertyWithValues = [
                new PropertyWithValue("DocISN", PO.ISN.ToString()),
                new PropertyWithValue("AdditionalCaption", GetReportsAdditionalCaption()),
                ];
        }

        /// <summary>
        /// Enables or disables this window's two report buttons together with the base ones.
        /// </summary>
        protected override void SetReportBarButtonsEnable(bool isEnabled)
        {
            base.SetReportBarButtonsEnable(isEnabled);
            _barButtonJumpTo.IsEnabled = isEnabled;
            _barButtonGoodsOperationsJournal.IsEnabled = isEnabled;
        }

        /// <summary>
        /// Rebuilds the working list from PO. MaxRowID, ItemID, RowID, Quantity, PricePart and
        /// SummaPart are unwrapped with the null-forgiving operator and .Value, so a stored value
        /// that is null throws InvalidOperationException here.
        /// </summary>
        protected override void LoadDataToControls()
        {
            base.LoadDataToControls();

            _maxRowID = PO.MaxRowID!.Value;

            // Clearing first matters because OnEdit calls this method again; without it the rows
            // would appear twice.
            _mtComplectPartsList.Clear();
            foreach (MTDecomplectation.MTDecomplectationSpecificationRow? mtComplectRow in PO.ComplectPartsList)
            {
                _mtComplectPartsList.Add(new MTDecomplectationSpecificationRow
                {
                    ItemID = mtComplectRow.ItemID!.Value,
                    ItemName = mtComplectRow.ItemName,
                    ItemCode = mtComplectRow.ItemCode,
                    RowID = mtComplectRow.RowID!.Value,
                    RowNum = mtComplectRow.RowNum,
                    Quantity = mtComplectRow.Quantity!.Value,
                    UnitBrief = mtComplectRow.UnitBrief,
                    UnitCode = mtComplectRow.UnitCode,
                    UseLife = mtComplectRow.UseLife,
                    PricePart = mtComplectRow.PricePart!.Value,
                    SummaPart = mtComplectRow.SummaPart!.Value,
                    Country = mtComplectRow.Country,
                    Producer = mtComplectRow.Producer,
                    ProducerCaption = mtComplectRow.ProducerCaption,
                    Property1 = mtComplectRow.Property1,
                    Property1Caption = mtComplectRow.Property1Caption,
                    Property2 = mtComplectRow.Property2,
                    Property2Caption = mtComplectRow.Property2Caption,
                });
            }
            // Rebinds the grid to the refilled list.
            _mtComplectPartsGrid.ItemsSource = _mtComplectPartsList;
            // Refreshes the jump-to parameters from the document just loaded, using the same four
            // values as SetReportBarButtonsProperties.
            _barButtonJumpTo.PropertyWithValues = [
                        new ("DocTypeParam", PO.POType.ToString()),
                                new ("StartDate", PO.DocDate.ToString()),
                                new ("EndDate", PO.DocDate.ToString()),
                                new ("SelectedRowDocISN", PO.ISN.ToString())
                        ];
        }

        /// <summary>
        /// Opens the party selection window for the expense storage, date, complect, unit and
        /// quantity. On OK it copies back the selection flag, the total quantity and the chosen
        /// parties. e.Cancel ends true on every path, including after an error.
        /// </summary>
        private void PartyMethod_ClickDropDown(object? sender, DropDownControlEventArgs e)
        {
            try
            {
                // Throws with focus on the first bad header field, so the window never opens with
                // an empty date, storage, complect or unit.
                ValidateDocFields();
                // The last constructor argument is true only for a document already stored in the
                // database whose state is neither Draft nor Deleted.
                bool isDraftOrDeleted = State == DocumentStateSE.Draft.Value || State == DocumentStateSE.Deleted.Value;
                var selectPartyWindow = new Goods.MTSelectPartyWindow(_storageExpense.Code, _date.EditValue!.Value, _complect.Code,
                    _quantityUnit.Code, _quantity.Value, 0, PO.StoredInDb && !isDraftOrDeleted);
                // Passes the earlier selection in so that reopening the window starts from the
                // parties already chosen.
                selectPartyWindow.MTExpDocSelectedPartiesList = PO.MTExpDocSelectedPartiesList;

                selectPartyWindow.Load();
                selectPartyWindow.Owner = this;

                // ShowDialog returns a nullable bool; .Value throws if it is null.
                if (selectPartyWindow.ShowDialog().Value)
                {
                    // A null IsPartySelected from the window counts as false.
                    PO.IsPartySelected = (selectPartyWindow.IsPartySelected.HasValue &&
                                            selectPartyWindow.IsPartySelected.Value);
                    _partyMethod.Text = _partyMethodName;
                    // The complect quantity is replaced by the total quantity the parties cover.
                    _quantity.Value = selectPartyWindow.TotalExpQty;
                    PO.MTExpDocSelectedPartiesList = selectPartyWindow.MTExpDocSelectedPartiesList;
                }
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
                e.Cancel = true;
            }
            e.Cancel = true;
        }
        
        /// <summary>
        /// Sets up a new document: today's date from the hosting environment, the current user as
        /// owner, and the default storage unless the window is copying.
        /// </summary>
        protected override void OnNew()
        {
            base.OnNew();

            _date.EditValue = Settings.HostingEnvironment.CurrentDate;
            _owner.Code = Settings.LoginService.UserName;
            // With no complect, party selection is reset and the caption switches to auto
            // selection.
            if (string.IsNullOrWhiteSpace(_complect.Code))
            {
                PO.IsPartySelected = false;
                _partyMethod.Text = _partyMethodName;
            }
            // Copy mode keeps the storage carried over from the source document instead of
            // applying the parameter default.
            if (_viewMode != WindowViewMode.Copy)
            {
                string? defaultStorageCode = QuataVik.SME.Trade.Common.Parameters.ParametersExtensions.DefaultStorage(Settings.ParametersService);
                if (!string.IsNullOrWhiteSpace(defaultStorageCode))
                {
                    // A storage missing from the cache is treated as non-retail, so it goes on to
                    // the server availability check. The default is applied only when it is not
                    // retail and IsStorageAvailable returns true.
                    if (!(TradeSettings.TradeCacheService.Storage.GetItem(defaultStorageCode, false)?.Retail ?? false) && TradeSettings.CreateTradeClient().CommonServices.IsStorageAvailable(defaultStorageCode))
                        _storageExpense.Code = defaultStorageCode;
                }
            }
            _storageExpense.EditValueChanged += StorageExpense_EditValueChanged;
        }

        /// <summary>
        /// Syncs PO.MTComplectCode and the unit field with the picked complect. The first pick from
        /// empty keeps any chosen parties; switching from one complect to another clears them.
        /// Lookup errors are reported without undoing the code change.
        /// </summary>
        private void Complect_EditValueChanged(object? sender, EditValueChangedEventArgs e)
        {
            // Values are compared by their string form, so a change that yields the same text does
            // nothing.
            if (e.OldValue.ToString() != e.NewValue.ToString())
            {
                PO.MTComplectCode = _complect.Code;
                if (!string.IsNullOrWhiteSpace(e.OldValue.ToString()))
                {
                    PO.MTExpDocSelectedPartiesList.Clear();
                    PO.IsPartySelected = false;
                    _partyMethod.Text = _partyMethodName;
                }

                try
                {
                    if (!string.IsNullOrWhiteSpace(_complect.Code))
                    {
                        // The second argument to GetItem is true here, while most other lookups in
                        // this window pass false.
                        MaterialCacheRow? MT = TradeSettings.TradeCacheService.Material.GetItem(_complect.Code, true);
                        // Restricts the unit drop-down to the complect's own units and selects the
                        // material's default Unit.
                        _quantityUnit.DataView = new MTQntUnits(MT.MTCode);
                        _quantityUnit.Code = MT.Unit;
                    }
                    else
                    {
                        // Clearing the complect also clears the unit, so ValidateInnerDocFields
                        // will then fail on the complect before it reaches the unit.
                        _quantityUnit.Code = string.Empty;
                    }
                }
                catch (Exception we)
                {
                    Settings.ErrorHandler(we);
                }
            }
           
        }

        /// <summary>
        /// After a save in new mode, resets for the next document: no parties, auto selection, an
        /// empty part list, RowIDs from 0, and the current user as owner.
        /// </summary>
        protected override void OnNewAfterSave()
        {
            base.OnNewAfterSave();
            PO.MTExpDocSelectedPartiesList.Clear();
            PO.IsPartySelected = false;
            _partyMethod.Text = _partyMethodName;

            _mtComplectPartsList.Clear();
            _maxRowID = 0;
            _owner.Code = Settings.LoginService.UserName;
            _storageExpense.EditValueChanged += StorageExpense_EditValueChanged;
        }

        /// <summary>
        /// Reloads the stored values into the controls and puts initial focus on the document
        /// number.
        /// </summary>
        protected override void OnEdit()
        {
            base.OnEdit();
            LoadDataToControls();
            _setFocusOnActivation = _docNum;
            _storageExpense.EditValueChanged += new SafeDocumentEventHandler<EditValueChangedEventArgs>(StorageExpense_EditValueChanged, this).Handler;
        }

        /// <summary>
        /// Locks the header and the grid for an Edit-mode document whose state is not Draft or
        /// Deleted. New, Copy and draft edits stay editable. The party, comment, owner and number
        /// fields are not changed here.
        /// </summary>
        protected override void SetControlsReadonly()
        {
            base.SetControlsReadonly();

            // Delete mode keeps whatever read-only state the base class set.
            if (_viewMode == WindowViewMode.Delete) return; 
                        
            // Example: Edit mode with state Draft makes documentCondition false, so everything
            // stays editable; Edit mode in any other state makes it true and locks it.
            bool isDraftOrDeleted = State == DocumentStateSE.Draft.Value || State == DocumentStateSE.Deleted.Value;
            bool documentCondition = _viewMode == WindowViewMode.Edit && !isDraftOrDeleted;
            _date.IsReadOnly = documentCondition;
            _barCode.IsReadOnly = documentCondition;
            _codeEnter.IsEnabled = !documentCondition;
            _complect.IsReadOnly = documentCondition;
            _storageIncome.IsReadOnly = documentCondition;
            _storageExpense.IsReadOnly = documentCondition;
            _quantity.IsReadOnly = documentCondition;
            _quantityUnit.IsReadOnly = documentCondition;

            // Every grid column gets the same ReadOnly value. This overrides the per-column
            // ReadOnly flags set in ConstructUI.
            foreach (DevExpress.Xpf.Grid.GridColumn? column in _mtComplectPartsGrid.Grid.Columns)
            {
                column.ReadOnly = documentCondition;
            }
            _mtComplectPartsGrid.AllowAdd = !documentCondition;
            _mtComplectPartsGrid.AllowEdit = !documentCondition;
            _mtComplectPartsGrid.AllowDelete = !documentCondition;
            _mtComplectPartsGrid.AllowDuplicate = !documentCondition;
            _mtComplectPartsGrid.AllowMoveUp = !documentCondition;
            _mtComplectPartsGrid.AllowMoveDown = !documentCondition;
            // The load and group-addition buttons are hidden rather than disabled, and they always
            // share the same visibility.
            _loadComplectPartsList.IsVisible = !documentCondition;
            _filteredSearch.IsVisible = _loadComplectPartsList.IsVisible;
        }

        #region Обработчики событий таблицы _mtComplectPartsGrid

        /// <summary>
        /// Appends a blank row once the date and complect are valid. Example: with _maxRowID 3 the
        /// row gets RowID 3, the counter becomes 4, and e.RowNumber is set to the new row's list
        /// index.
        /// </summary>
        private void MTComplectPartsGrid_AddingRow(object? sender, DocumentGridAddingRowEventArgs e)
        {
            ValidateEmptyFieldsBeforeAddition();
            
            _mtComplectPartsList.Add(new MTDecomplectationSpecificationRow { RowID = _maxRowID });
            _maxRowID += 1;

            e.RowNumber = _mtComplectPartsList.Count - 1;
        }

        /// <summary>
        /// Duplicating is refused whenever the row exists. The same WrongComplectPart message is
        /// used when a code is entered twice in CellValueChanged, which keeps each part code to one
        /// row.
        /// </summary>
        private void MTComplectPartsGrid_DuplicatingRow(object? sender, DocumentGridDuplicatingRowEventArgs e)
        {
            MTDecomplectationSpecificationRow? row = (MTDecomplectationSpecificationRow?)_mtComplectPartsGrid.Grid.GetRow(e.RowHandle);
            if (row is not null)
            {
                throw new ASException(string.Format(Trade.Common.Resources.WrongComplectPart, row.ItemCode, _complect.Code));
            }
        }

        /// <summary>
        /// Moves work on list indexes, so they are refused when the grid is sorted or when the
        /// visible row count differs from the list count (for example under a filter), since row
        /// handles would then not match list positions.
        /// </summary>
        private void MTComplectPartsGrid_MovingRowDown(object? sender, DocumentGridMovingRowUpOrDownEventArgs e)
        {
            if (_mtComplectPartsGrid.Grid.SortInfo.Count > 0 || _mtComplectTableView.Grid.VisibleRowCount != _mtComplectPartsList.Count)
                throw new ASException(CommonResources.NotAllowRowMoveInSortedGrid);

            MTDecomplectationSpecificationRow? row = ((MTDecomplectationSpecificationRow?)_mtComplectPartsGrid.Grid.GetRow(e.RowHandle));
            if (row is not null)
            {
                // Example: handle 2 is removed from index 2 and reinserted at index 3, swapping it
                // with the row below.
                _mtComplectPartsList.RemoveAt(e.RowHandle);
                _mtComplectPartsList.Insert(e.RowHandle + 1, row);
            }
            _mtComplectPartsGrid.Grid.RefreshData();
        }

        /// <summary>
        /// Mirror of MovingRowDown with the row reinserted one index earlier; the same sort and
        /// filter guard applies.
        /// </summary>
        private void MTComplectPartsGrid_MovingRowUp(object? sender, DocumentGridMovingRowUpOrDownEventArgs e)
        {
            if (_mtComplectPartsGrid.Grid.SortInfo.Count > 0 || _mtComplectTableView.Grid.VisibleRowCount != _mtComplectPartsList.Count)
                throw new ASException(CommonResources.NotAllowRowMoveInSortedGrid);
            MTDecomplectationSpecificationRow? row = ((MTDecomplectationSpecificationRow?)_mtComplectPartsGrid.Grid.GetRow(e.RowHandle));
            if (row is not null)
            {
                _mtComplectPartsList.RemoveAt(e.RowHandle);
                _mtComplectPartsList.Insert(e.RowHandle - 1, row);
            }
            _mtComplectPartsGrid.Grid.RefreshData();
        }

        /// <summary>
        /// Custom drop-downs. The unit column browses the row material's units and returns the
        /// chosen code. The property columns browse that material's property list; the column gets
        /// the caption and the row gets the matching code.
        /// </summary>
        private void MTComplectPartsGrid_ClickDropDown(object? sender, DocumentGridClickDropDownEventArgs e)
        {
            try
            {
                MTDecomplectationSpecificationRow? mtRow = (MTDecomplectationSpecificationRow?)_mtComplectPartsGrid.Grid.GetRow(e.RowHandle);
                // When no row is found for the handle, the unit branch does nothing and then falls
                // through to the refresh.
                if (e.Column == _unitCodeCol)
                {
                    if (mtRow is not null)
                    {
                        MaterialCacheRow? mt = TradeSettings.TradeCacheService.Material.GetItem(_complect.Code, true);
                        var dataView = new MTQntUnits(mtRow.ItemCode);
                        var modalBrowser = new ModalBrowser(dataView, false, true)
                        {
                            LookUpValue = e.Value,
                            Owner = e.Owner,
                            Left = e.Left,
                            Top = e.Top
                        };
                        if (modalBrowser.Show(false))
                        {
                            e.NewValue = dataView.ValueMember(modalBrowser.SelectedRowIndex);
                        }
                    }
                }
                else if (e.Column == _property1Col || e.Column == _property2Col)
                {
                    // Property browsing needs a row and a cached material. It also stops when the
                    // material has no property code for the clicked column, leaving the cell
                    // unchanged.
                    if (mtRow == null) return;
                    MaterialCacheRow? material = TradeSettings.TradeCacheService.Material.GetItem(mtRow.ItemCode, false);
                    if (material != null)
                    {
                        if ((string.IsNullOrWhiteSpace(material.Property1) && e.Column == _property1Col) ||
                            (string.IsNullOrWhiteSpace(material.Property2) && e.Column == _property2Col))
                            return;
                        var dataView = new PropertyList(e.Column == _property1Col ? material.Property1 : material.Property2, false);
                        var modalBrowser = new ModalBrowser(dataView, false, true)
                        {
                            Owner = e.Owner,
                            Left = e.Left,
                            Top = e.Top
                        };
                        if (modalBrowser.Show(false))
                        {
                            // CommentMember supplies the text the cell shows, and ValueMember the
                            // code kept in Property1 or Property2 on the row.
                            e.NewValue = dataView.CommentMember(modalBrowser.SelectedRowIndex);

                            if (e.Column == _property1Col)
                            {
                                mtRow.Property1 = dataView.ValueMember(modalBrowser.SelectedRowIndex);

                            }
                            else
                            {
                                mtRow.Property2 = dataView.ValueMember(modalBrowser.SelectedRowIndex);
                            }
                        }
                    }
                    else return;

                }
                // Refreshes the whole grid so the changes made directly on the row become visible.
                _mtComplectPartsGrid.Grid.RefreshData();
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
            }
        }

        /// <summary>
        /// Lets the grid switch between in-place editing and dialog editing.
        /// </summary>
        protected override bool AllowChangeGridMode() => true;

        /// <summary>
        /// Opens the row dialog in edit or view mode depending on e.AllowEdit, and reports the
        /// dialog result as RowEdited. A view-only session does not refresh the grid.
        /// </summary>
        private void MTComplectPartsGrid_EditingRowWithDialog(object? sender, DocumentGridEditingRowEventArgs e)
        {
            MTDecomplectationSpecificationRow? mtComplectGridRow = (MTDecomplectationSpecificationRow?)_mtComplectPartsGrid.Grid.GetRow(e.RowHandle);
            if (mtComplectGridRow is not null)
            {
                // The dialog is opened only after the complect, unit and quantity have been
                // validated.
                ValidateInnerDocFields();
                var rowAddEdit = new OtherWindows.MTDecomplectationRowAddEditDialog(e.AllowEdit ? DialogWindowMode.EditMode : DialogWindowMode.ViewMode, this, mtComplectGridRow);
                e.RowEdited = Convert.ToBoolean(rowAddEdit.Invoke());
                if (e.AllowEdit)
                    _mtComplectPartsGrid.Grid.RefreshData();
            }
        }

        /// <summary>
        /// Opens the row dialog in new mode with this window and no row. _maxRowID is then advanced
        /// by the AddedRows count the dialog reports, and the grid refreshes only if that count is
        /// non-zero.
        /// </summary>
        private void MTComplectPartsGrid_AddingRowWithDialog(object? sender, DocumentGridAddingRowEventArgs e)
        {
            ValidateInnerDocFields();

            var rowAddEdit = new OtherWindows.MTDecomplectationRowAddEditDialog(DialogWindowMode.NewMode, this, null);
            rowAddEdit.Invoke();

            int addedRows = rowAddEdit.AddedRows;
            if (addedRows != 0)
            {
                _maxRowID += addedRows;
                _mtComplectPartsGrid.Grid.RefreshData();
            }
        }

        /// <summary>
        /// Runs only when a row exists at the handle. That row is not passed on: the dialog opens
        /// in new mode with no row, the same way as AddingRowWithDialog.
        /// </summary>
        private void MTComplectPartsGrid_DuplicatingRowWithDialog(object? sender, DocumentGridDuplicatingRowEventArgs e)
        {
            MTDecomplectationSpecificationRow? mtRow = (MTDecomplectationSpecificationRow?)_mtComplectPartsGrid.Grid.GetRow(e.RowHandle);
            if (mtRow is not null)
            {
                ValidateInnerDocFields();
                var rowAddEdit = new OtherWindows.MTDecomplectationRowAddEditDialog(DialogWindowMode.NewMode, this, null);
                rowAddEdit.Invoke();

                int addedRows = rowAddEdit.AddedRows;
                if (addedRows != 0)
                {
                    _maxRowID += addedRows;
                    _mtComplectPartsGrid.Grid.RefreshData();
                }
            }
        }

        /// <summary>
        /// Only a refresh happens after a delete, so gaps in RowID are left as they are.
        /// </summary>
        private void MTComplectPartsGrid_DeletedRow(object? sender, EventArgs e) => _mtComplectPartsGrid.Grid.RefreshData();

        /// <summary>
        /// Keeps a row consistent after an in-place edit, choosing the branch by column: material
        /// lookup for the item code, brief for the unit, price and summa recalculation, and code
        /// resolution for the property captions.
        /// </summary>
        private void MTComplectTableView_CellValueChanged(object? sender, DevExpress.Xpf.Grid.CellValueChangedEventArgs e)
        {
            MTDecomplectationSpecificationRow? mtRow = (MTDecomplectationSpecificationRow?)_mtComplectPartsGrid.Grid.GetRow(e.RowHandle);
            if (mtRow is null)
            {
                return;
            }

            if (e.Column == _itemCodeCol)
            {
                try
                {
                    // An empty code resets the row to a blank part with ItemID -1 and zero
                    // amounts.
                    if (e.Value is null || string.IsNullOrWhiteSpace(e.Value.ToString()))
                    {
                        mtRow.ItemID = -1;
                        mtRow.ItemCode = "";
                        mtRow.ItemName = "";
                        mtRow.UnitBrief = "";
                        mtRow.UnitCode = "";
                        mtRow.Quantity = 0;
                        mtRow.PricePart = 0;
                        mtRow.SummaPart = 0;
                    }
                    else
                    {
                        string? mtCode = e.Value.ToString();
                        // The complect itself cannot be one of its own parts. The code is cleared
                        // before throwing, and the catch below blanks the rest of the row.
                        if (mtCode == _complect.Code)
                        {
                            mtRow.ItemCode = "";
                            throw new ASException(CommonResources.InvalidComplectMt);
                        }
                        // Rejects a code that is already used by a different row instance, so each
                        // part code appears only once.
                        foreach (MTDecomplectationSpecificationRow mtr in _mtComplectPartsList)
                        {
                            
                            if (!ReferenceEquals(mtRow, mtr) && mtCode == mtr.ItemCode)
                            {
                                mtRow.ItemCode = "";
                                throw new ASException(string.Format(Trade.Common.Resources.WrongComplectPart, mtCode, _complect.Code));
                            }
                        }
                        // If the code is not in the cache, the row keeps the typed code and its
                        // earlier other values.
                        MaterialCacheRow? newMT = TradeSettings.TradeCacheService.Material.GetItem(mtCode, false);
                        if (newMT is not null)
                        {
                            mtRow.ItemID = newMT.Id;
                            mtRow.ItemName = newMT.Caption;
                            mtRow.UnitCode = newMT.Unit;
                            mtRow.UnitBrief = newMT.UnitRow.Brief;
                            // Choosing a new material clears the amounts and properties, and
                            // rebinds the property and unit columns to that material's lists.
                            mtRow.Quantity = 0;
                            mtRow.PricePart = 0;
                            mtRow.SummaPart = 0;
                            mtRow.Country = newMT.Country;
                            mtRow.Producer = newMT.Producer;
                            mtRow.Property1 = "";
                            mtRow.Property2 = "";
                            mtRow.Property1Caption = "";
                            mtRow.Property2Caption = "";
                            _property1Col.DataView = new PropertyList(newMT.Property1, false);
                            _property2Col.DataView = new PropertyList(newMT.Property2, false);
                            _unitCodeCol.DataView = new MTQntUnits(newMT.MTCode);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure blanks the row's data but not ItemCode, which the throwing
                    // branches have already cleared, and then reports the error.
                    mtRow.ItemName = "";
                    mtRow.ItemID = -1;
                    mtRow.UnitCode = "";
                    mtRow.UnitBrief = "";
                    mtRow.Quantity = 0;
                    mtRow.PricePart = 0;
                    mtRow.SummaPart = 0;
                    mtRow.Country = "";
                    mtRow.Producer = "";
                    mtRow.Property1 = "";
                    mtRow.Property1Caption = "";
                    mtRow.Property2Caption = "";
                    mtRow.Property2 = "";
                    Settings.ErrorHandler(ex);
                }
                _mtComplectPartsGrid.Grid.RefreshRow(e.RowHandle);
            }
            else if (e.Column == _unitCodeCol)
            {
                try
                {
                    // An empty unit leaves UnitBrief unchanged. A code missing from the cache
                    // gives an empty brief.
                    if (e.Value != null && !string.IsNullOrWhiteSpace(e.Value.ToString()))
                    {
                        QntUnitCacheRow? unitRow = TradeSettings.TradeCacheService.QntUnit.GetItem(e.Value.ToString(), true);
                        mtRow.UnitBrief = unitRow == null ? "" : unitRow.Brief;
                    }
                    _mtComplectPartsGrid.Grid.RefreshRow(e.RowHandle);
                }
                catch (Exception ex)
                {
                    Settings.ErrorHandler(ex);
                }

            }
            else if (e.Column == _pricePart)
            {
                // Example: price 2.5 with quantity 4 gives a summa of 10.000, rounded to 3
                // decimals. The row is not refreshed in this branch.
                mtRow.SummaPart = (Convert.ToDecimal(e.Value) * mtRow.Quantity).RoundAs(3);
            }
            else if (e.Column == _summaPart)
            {
                // Price is derived only when the quantity is non-zero. Example: summa 10 with
                // quantity 3 gives price 3.333.
                if (mtRow.Quantity != 0)
                    mtRow.PricePart = (Convert.ToDecimal(e.Value) / mtRow.Quantity).RoundAs(3);
                _mtComplectPartsGrid.Grid.RefreshRow(e.RowHandle);
            }
            else if (e.Column == _quantityCol)
            {
                // Price takes priority. Example: price 0, summa 12 and a new quantity of 5 gives
                // price 2.400; with price 2 it would instead give summa 10.000.
                if (mtRow.PricePart != 0)
                    mtRow.SummaPart = (Convert.ToDecimal(e.Value) * mtRow.PricePart).RoundAs(3);
                else if (mtRow.SummaPart != 0 && Convert.ToDecimal(e.Value) != 0)
                    mtRow.PricePart = (mtRow.SummaPart / Convert.ToDecimal(e.Value)).RoundAs(3);
                _mtComplectPartsGrid.Grid.RefreshRow(e.RowHandle);
            }
            else if (e.Column == _property1Col)
            {
                // The material is looked up by ItemID; if it is not found, an empty property code
                // is used for the list.
                MaterialCacheRow material = TradeSettings.TradeCacheService.Material.GetItemById(mtRow.ItemID, false)!;
                string property = material is not null ? material.Property1 : string.Empty;
                _property1Col.DataView = new PropertyList(property, false);
                // Resolves the caption's code from the property list cache using the material's
                // property code and the row's current Property1. If no entry is found, Property1
                // is kept; an empty caption clears it.
                if (!string.IsNullOrWhiteSpace(mtRow.Property1Caption))
                {
                    var keyValue = new PropertyListCacheRow.RowKey() { DestCode = property, Code = mtRow.Property1 };
                    var value = TradeSettings.TradeCacheService.PropertyList.GetItem(keyValue, false);
                    if (value is not null)
                    {
                        mtRow.Property1 = value.Code;
                        return;
                    }
                }
                else mtRow.Property1 = string.Empty;
            }
            else if (e.Column == _property2Col)
            {
                // Same resolution as the Property1 branch, using the material's Property2 list and
                // the row's Property2 code.
                MaterialCacheRow material = TradeSettings.TradeCacheService.Material.GetItemById(mtRow.ItemID, false)!;
                string property = material is not null ? material.Property2 : string.Empty;
                _property2Col.DataView = new PropertyList(property, false);
                if (!string.IsNullOrWhiteSpace(mtRow.Property2Caption))
                {
                    var keyValue = new PropertyListCacheRow.RowKey() { DestCode = property, Code = mtRow.Property2 };
                    var value = TradeSettings.TradeCacheService.PropertyList.GetItem(keyValue, false);
                    if (value is not null)
                    {
                        mtRow.Property2 = value.Code;
                        return;
                    }
                }
                else mtRow.Property2 = string.Empty;
            }
        }

        /// <summary>
        /// Points the property column at the current row's material list before its drop-down adds
        /// a new value. It assumes a row exists at the handle, and errors are reported.
        /// </summary>
        private void MTComplectPartsGrid_BeforeAddNewDropDown(object? sender, DocumentGridClickDropDownEventArgs e)
        {
            try
            {
                MTDecomplectationSpecificationRow? mtRow = (MTDecomplectationSpecificationRow?)_mtComplectPartsGrid.Grid.GetRow(e.RowHandle);
                if (!string.IsNullOrWhiteSpace(mtRow!.ItemCode))
                {
                    MaterialCacheRow? material = TradeSettings.TradeCacheService.Material.GetItem(mtRow.ItemCode, false);
                    if (material != null)
                    {

                        if (e.Column == _property1Col)
                        {
                            _property1Col.DataView = new PropertyList(material.Property1, false);
                        }
                        else if (e.Column == _property2Col)
                        {
                            _property2Col.DataView = new PropertyList(material.Property2, false);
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
        /// Blocks the editor on a visible property column when the row's material cannot be found
        /// (for example with an empty code) or has no code for that property.
        /// </summary>
        private void MTComplectTableView_ShowingEditor(object? sender, DevExpress.Xpf.Grid.ShowingEditorEventArgs e)
        {
            if ((_property1Col.Visible && e.Column == _property1Col) || (_property2Col.Visible && e.Column == _property2Col))
            {
                if (e.Row is not null)
                {
                    MTDecomplectationSpecificationRow? mtRow = (MTDecomplectationSpecificationRow)e.Row;
                    var material = TradeSettings.TradeCacheService.Material.GetItem(mtRow.ItemCode, false);
                    if (material != null)
                    {
                        if ((string.IsNullOrWhiteSpace(material.Property1) && e.Column == _property1Col) ||
                            (string.IsNullOrWhiteSpace(material.Property2) && e.Column == _property2Col))
                        {
                            e.Cancel = true;
                            return;
                        }
                    }
                    else e.Cancel = true;
                }
            }
        }
        #endregion
        /// <summary>
        /// On an actual change, checks the chosen storage against the user's access and clears it
        /// with a warning if the storage is not available. Parties are discarded only when a
        /// previous storage was set.
        /// </summary>
        private void StorageExpense_EditValueChanged(object? sender, EditValueChangedEventArgs e)
        {
            if (e.NewValue != e.OldValue)
            {
                // The server is asked only when the code passes the drop-down's own validation.
                if (_storageExpense.DoValidate() && !TradeSettings.CreateTradeClient().CommonServices.IsStorageAvailable(_storageExpense.Code))
                {
                    MessageBox.Show(string.Format(Trade.Common.Resources.StorageNotAvailForUser,
                        Settings.LoginService.UserName, _storageExpense.Code),
                        Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Warning);
                    _storageExpense.Code = "";
                }
                if (!string.IsNullOrWhiteSpace(e.OldValue.ToString()))
                {
                    PO.MTExpDocSelectedPartiesList.Clear();
                    PO.IsPartySelected = false;
                    _partyMethod.Text = _partyMethodName;
                }
            }
        }

        /// <summary>
        /// Full check before the party window opens. It throws on the first problem after focusing
        /// that control: date, then empty storage, then unknown storage, then the complect-level
        /// checks.
        /// </summary>
        private void ValidateDocFields()
        {
            if (!_date.DoValidate())
            {
                ControlsHelper.SetFocus(_date);
                throw new ASException(CommonResources.ValidateEmptyDate);
            }

            if (string.IsNullOrWhiteSpace(_storageExpense.Code))
            {
                ControlsHelper.SetFocus(_storageExpense);
                throw new ASException(CommonResources.ValidEmptyExpenseStorage);
            }

            if (!_storageExpense.DoValidate())
            {
                ControlsHelper.SetFocus(_storageExpense);
                throw new ASException(string.Format(Trade.Common.Resources.StorageNotExist, _storageExpense.Code));
            }
            ValidateInnerDocFields();
        }
        /// <summary>
        /// Complect-level checks used before dialogs, party selection and loading parts: complect
        /// present and valid, unit present and valid, then quantity valid. Each failure focuses the
        /// control and throws.
        /// </summary>
        private void ValidateInnerDocFields()
        {
            if (string.IsNullOrWhiteSpace(_complect.Code))
            {
                ControlsHelper.SetFocus(_complect);
                throw new ASException(CommonResources.EmptyComplect);
            }
            if (!_complect.DoValidate())
            {
                ControlsHelper.SetFocus(_complect);
                throw new ASException(string.Format(Trade.Common.Resources.MTEgineInavidMaterial, _complect.Code));
            }

            if (string.IsNullOrWhiteSpace(_quantityUnit.Code))
            {
                ControlsHelper.SetFocus(_quantityUnit);
                throw new ASException(string.Format(CommonResources.FieldIsEmpty, CommonResources.Unit));
            }
            if (!_quantityUnit.DoValidate())
            {
                ControlsHelper.SetFocus(_quantityUnit);
                throw new ASException(Trade.Common.Resources.InvalidQntUnit);
            }
            if (!_quantity.DoValidate())
            {
                ControlsHelper.SetFocus(_quantity);
                throw new ASException(Trade.Common.Resources.ErrNegOrZeroQuantity);
            }
        }

        /// <summary>
        /// Replaces the rows with the complect's listed parts, scaled to the entered quantity.
        /// Existing rows are dropped only after the user confirms, with No as the default answer,
        /// and RowIDs restart at 0.
        /// </summary>
        private void LoadComplectPartsList_Click(object? sender, RoutedEventArgs e)
        {
            try
            {
                ValidateInnerDocFields();
                if (_mtComplectPartsList.Count > 0)
                {
                    if (MessageBox.Show(CommonResources.RefreshComplectGrid,
                        Settings.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.No)
                        return;
                    _mtComplectPartsList.Clear();
                }

                MaterialCacheRow? mt = TradeSettings.TradeCacheService.Material.GetItem(_complect.Code, false);
                // The quantity is converted with the chosen unit's coefficient, or 1 if the unit
                // is not found for this material.
                decimal quantity = _quantity.Value;
                if (mt is not null)
                {
                    MaterialCacheRow.QntUnitRow? unitRow = TradeSettings.TradeCacheService.Material.GetQntUnit(mt, _quantityUnit.Code, false);
                    quantity *= unitRow?.Coef ?? 1;
                    // The part list is read from a fresh cache lookup by the complect's MTCode.
                    List<MaterialCacheRow.ComplectPartRow>? cmpParts = TradeSettings.TradeCacheService.Material.GetItem(mt.MTCode, false).ComplectParts;
                    if (cmpParts.Count > 0)
                    {
                        _maxRowID = 0;
                        foreach (MaterialCacheRow.ComplectPartRow? cmpRow in cmpParts)
                        {
                            var nmtRow = new MTDecomplectationSpecificationRow();
                            nmtRow.ItemID = cmpRow.ItemId;
                            nmtRow.UnitCode = cmpRow.QntUnit;
                            MaterialCacheRow? material = TradeSettings.TradeCacheService.Material.GetItemById(nmtRow.ItemID, false);
                            // Each part's unit must be in the quantity-unit cache. Any exception
                            // stops the loop and is reported, leaving the rows already added in
                            // the list.
                            nmtRow.UnitBrief = TradeSettings.TradeCacheService.QntUnit.GetItem(nmtRow.UnitCode, false).Brief;
                            nmtRow.ItemCode = material.MTCode;
                            nmtRow.ItemName = material.Caption;
                            nmtRow.Country = material.Country;
                            nmtRow.Producer = material.Producer;
                            // Example: complect quantity 2 in a unit with coefficient 10 gives 20.
                            // A part quantity of 3 per ComplectQnt 4 gives 3×20 = 60, then 60/4 =
                            // 15.000. A ComplectQnt of 0 skips the division.
                            nmtRow.Quantity = (cmpRow.Quantity * quantity).RoundAs(3);
                            if (cmpRow.ComplectQnt != 0)
                            {
                                nmtRow.Quantity = (nmtRow.Quantity / cmpRow.ComplectQnt).RoundAs(3);
                            }
                            nmtRow.PricePart = cmpRow.PricePart;
                            // Summa is the part's price times the computed quantity, rounded to 3
                            // decimals.
                            nmtRow.SummaPart = (cmpRow.PricePart * nmtRow.Quantity).RoundAs(3);
                            nmtRow.RowID = _maxRowID;
                            _mtComplectPartsList.Add(nmtRow);
                            ++_maxRowID;
                        }
                    }
                    _mtComplectPartsGrid.Grid.RefreshData();
                }
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
            }
        }

        /// <summary>
        /// Scanner input is ignored while the barcode box is read-only; otherwise it is placed in
        /// the box and added like a typed barcode.
        /// </summary>
        public override void OnScanner(string scannerData)
        {
            if (!_barCode.IsReadOnly)
            {
                _barCode.Text = scannerData;
                ScannerAdd();
            }
        }
        /// <summary>
        /// F2 jumps to the barcode box only when it is editable.
        /// </summary>
        protected override void OnF2()
        {
            if (!_barCode.IsReadOnly)
                ControlsHelper.SetFocus(_barCode);
        }

        /// <summary>
        /// Only a plain Enter with no modifier keys, an editable box and non-blank text triggers
        /// the add.
        /// </summary>
        private void BarCode_KeyDown(object? sender, KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.Enter && Keyboard.Modifiers == ModifierKeys.None && !_barCode.IsReadOnly &&
                    !string.IsNullOrWhiteSpace(_barCode.Text))
                {
                    ScannerAdd();
                }
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
            }
        }
        /// <summary>
        /// Looks the trimmed barcode up and adds the item with the quantity and unit the lookup
        /// returns. The box is cleared only on success, so a failed code stays visible for
        /// correction.
        /// </summary>
        private void ScannerAdd()
        {
            _barCode.DoValidate();
            try
            {
                decimal quantity = 1;
                string unitCode = string.Empty, unitBrief = string.Empty;
                string barCode = _barCode.Text.Trim();
                // The lookup takes the barcode by ref and returns the quantity, unit code and
                // brief through out parameters; those values replace the initial 1 and empty
                // strings.
                MaterialCacheRow? material = DocumentHelpers.TryGetItemByBarCode(ref barCode, out quantity, out unitCode, out unitBrief);
                // Service items count as not found, the same as unknown barcodes.
                if (material == null || material.Type == ItemTypesSE.Services.Value)
                {
                    ControlsHelper.SetFocus(_barCode);
                    throw new ASException(string.Format(CommonResources.ErrBarCodeNotExist, _barCode.Text.Trim()));
                }
                AddMTToList(material, unitCode, unitBrief, quantity);
                _barCode.Text = "";
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
            }
        }
        protected override void OnF8()
        {
            On_CodeEnterClick();
        }

        private void CodeEnter_Click(object? sender, RoutedEventArgs e)
        {
            On_CodeEnterClick();
        }

        /// <summary>
        /// Adds an item by its material code. Blank input opens a goods browser instead; cancelling
        /// it clears and refocuses the box. A disabled button also blocks the F8 route.
        /// </summary>
        private void On_CodeEnterClick()
        {
            if (_codeEnter == null || !_codeEnter.IsEnabled) return;
            _barCode.DoValidate();
            try
            {
                string barCode = _barCode.Text.Trim();
                if (string.IsNullOrWhiteSpace(barCode))
                {
                    // A valid date is required before browsing, the same precondition the grid
                    // additions check.
                    if (!_date.DoValidate() || !_date.EditValue.HasValue)
                    {
                        ControlsHelper.SetFocus(_date);
                        throw new ASException(CommonResources.ValidateEmptyDate);
                    }
                    string itemType = ItemTypesSE.Goods.Value;
                    var goodsFilter = new GoodsFilter(true, itemType, "", false, "", true);
                    var browser = new ModalBrowser(goodsFilter, false, true);
                    browser.Owner = this;
                    browser.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                    if (browser.Show(false))
                    {
                        barCode = goodsFilter.ValueMember(browser.SelectedRowIndex);
                    }
                    else
                    {
                        _barCode.Text = "";
                        ControlsHelper.SetFocus(_barCode);
                        return;
                    }
                }
                // Codes longer than 20 characters are rejected before the cache lookup.
                if (barCode.Length > 20) throw new ASException(string.Format(Trade.Common.Resources.ErrMTCodeLen, 20, barCode));
                MaterialCacheRow? material = TradeSettings.TradeCacheService.Material.GetItem(barCode, false);
                if (material == null)
                {
                    ControlsHelper.SetFocus(_barCode);
                    throw new ASException(string.Format(Trade.Common.Resources.MTEgineInavidMaterial, barCode));
                }
                // Added with the material's default unit and a quantity of 1, because no unit or
                // quantity is passed.
                AddMTToList(material);
                _barCode.Text = "";
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
            }
        }
        /// <summary>
        /// Picks the add strategy from the ScannerMode parameter. "3" always appends a row; "2"
        /// merges only into the focused row; any other value merges into the first matching row. An
        /// empty unit code or brief falls back to the material's default unit.
        /// </summary>
        private void AddMTToList(MaterialCacheRow goodsRow,
                                    string unitCode = "", string unitBrief = "", decimal quantity = 1)
        {
            if (QuataVik.SME.Trade.Common.Parameters.ParametersExtensions.ScannerMode(Settings.ParametersService) == "3")
                AddNewRowInner(goodsRow, string.IsNullOrWhiteSpace(unitCode) ? goodsRow.Unit : unitCode,
                        string.IsNullOrWhiteSpace(unitBrief) ? goodsRow.UnitRow.Brief : unitBrief,
                        quantity);
            else AddNewRowOrMergeInner(goodsRow, QuataVik.SME.Trade.Common.Parameters.ParametersExtensions.ScannerMode(Settings.ParametersService) == "2",
                                        string.IsNullOrWhiteSpace(unitCode) ? goodsRow.Unit : unitCode,
                        string.IsNullOrWhiteSpace(unitBrief) ? goodsRow.UnitRow.Brief : unitBrief,
                                        quantity);
        }
        /// <summary>
        /// Appends a new row for the material. The list index is converted to a grid row handle
        /// because sorting can put the row elsewhere. Focus moves to the Quantity cell, and the
        /// grid's buttons are reconfigured.
        /// </summary>
        private void AddNewRowInner(MaterialCacheRow? goodsRow, string unitCode, string unitBrief, decimal quantity = 1)
        {
            var RowsOfINV = new MTDecomplectationSpecificationRow();
            // The new row starts with quantity 0, so the += in FillMTInvGridRow leaves exactly the
            // given quantity.
            FillMTInvGridRow(RowsOfINV, goodsRow, unitCode, unitBrief, quantity);
            RowsOfINV.RowID = _maxRowID;
            _mtComplectPartsList.Add(RowsOfINV);
            _maxRowID++;
            int newRowHandle = _mtComplectPartsGrid.Grid.GetRowHandleByListIndex(_mtComplectPartsList.Count - 1);
            _mtComplectPartsGrid.Grid.RefreshRow(newRowHandle);

            SelectCellInGrid(_mtComplectTableView, _mtComplectPartsGrid, newRowHandle,
                nameof(MTDecomplectationSpecificationRow.Quantity));

            _mtComplectPartsGrid.ConfigureButtons();
        }

        /// <summary>
        /// Merges into an existing row with the same ItemID and UnitCode, otherwise appends. In
        /// focused-row mode only the focused row is compared, matched by RowID. If nothing is
        /// focused while rows exist, the call returns without adding anything.
        /// </summary>
        private void AddNewRowOrMergeInner(MaterialCacheRow? goodsRow, bool forFocusedRow, string unitCode, string unitBrief, decimal quantity = 1)
        {
            MTDecomplectationSpecificationRow? selectedMTRow = null;
            if (forFocusedRow && _mtComplectPartsList.Count > 0)
            {
                selectedMTRow = (MTDecomplectationSpecificationRow?)_mtComplectTableView.Grid.CurrentItem;
                if (selectedMTRow == null)
                    return;

            }
            // With an empty list the loop body never runs, so a null selected row is never
            // dereferenced and a new row is added.
            for (int i = 0; i <= _mtComplectPartsList.Count - 1; i++)
            {
                if (!forFocusedRow || selectedMTRow!.RowID == _mtComplectPartsList[i].RowID)
                {
                    if (goodsRow!.Id == _mtComplectPartsList[i].ItemID && unitCode == _mtComplectPartsList[i].UnitCode)
                    {
                        // Example: an existing row with quantity 2 merged with a scan of quantity
                        // 1 becomes 3, and its price and summa reset to 0.
                        FillMTInvGridRow(_mtComplectPartsList[i], goodsRow, unitCode, unitBrief, quantity);
                        int rowHandle = _mtComplectPartsGrid.Grid.GetRowHandleByListIndex(i);
                        _mtComplectPartsGrid.Grid.RefreshRow(rowHandle);
                        SelectCellInGrid(_mtComplectTableView, _mtComplectPartsGrid, rowHandle,
                            nameof(MTDecomplectationSpecificationRow.Quantity));
                        return;
                    }
                }
            }
            AddNewRowInner(goodsRow, unitCode, unitBrief, quantity);
        }

        /// <summary>
        /// Writes material and unit data into a row and adds the quantity to the existing value. A
        /// null material leaves the item fields as they were. Price and summa are always reset to
        /// 0.
        /// </summary>
        private void FillMTInvGridRow(MTDecomplectationSpecificationRow mtInvGridRow, MaterialCacheRow? goodsRow, string unitCode,
                                        string unitBrief, decimal quantity = 1)
        {
            if (goodsRow is not null)
            {
                mtInvGridRow.ItemID = goodsRow.Id;
                mtInvGridRow.ItemCode = goodsRow.MTCode;
                mtInvGridRow.ItemName = goodsRow.Caption;
                mtInvGridRow.Country = goodsRow.Country;
                mtInvGridRow.Producer = goodsRow.Producer;
            }
            mtInvGridRow.UnitCode = unitCode;
            mtInvGridRow.UnitBrief = unitBrief;
            mtInvGridRow.Quantity += quantity;
            mtInvGridRow.PricePart = 0;
            mtInvGridRow.SummaPart = 0;
        }

        /// <summary>
        /// Keeps the unit column's drop-down tied to the material of whichever row gains focus.
        /// </summary>
        private void MTComplectTableView_FocusedRowHandleChanged(object? sender, DevExpress.Xpf.Grid.FocusedRowHandleChangedEventArgs e)
        {
            int focusedRow = _mtComplectTableView.FocusedRowHandle;
            MTDecomplectationSpecificationRow? mtRow = (MTDecomplectationSpecificationRow?)_mtComplectPartsGrid.Grid.GetRow(focusedRow);
            if (mtRow is not null)
            {

                ChangeItemCodeColumnAdditonalView(mtRow.ItemCode);
            }
        }

        private void ChangeItemCodeColumnAdditonalView(string itemCode)
        {
            // A blank code gives an MTQntUnits view for an empty code.
            _unitCodeCol.DataView = new MTQntUnits(!string.IsNullOrWhiteSpace(itemCode) ? itemCode : "");
        }

        #region Фильтрованный поиск
        /// <summary>
        /// Opens the group-addition window over goods groups and goods. Each basket row equal to
        /// the complect is refused with a message; a row whose ItemID is already in the list adds
        /// its quantity there; any other row is appended with the next RowID.
        /// </summary>
        private void FilteredSearch_Click(object? sender, RoutedEventArgs e)
        {
            try
            {
                ValidateEmptyFieldsBeforeAddition();
                var filteredSearchWindow = new FilteredSearchWindow(
                    new FilteredSearch
                    {
                        FilterDataView = new GoodsGroups(true, true),
                        SearchDataView = new GoodsFilter(true, ItemTypesSE.Goods.Value, "", false, "", true),
                        ResultsList = new MTDecomplectationFilteredSearchList(PO)
                    },
                    this, true);

                if (filteredSearchWindow.ShowDialog().Value)
                {
                    foreach (DocumentGridRow resultRow in filteredSearchWindow.BasketResult)
                    {
                        bool increased = false;
                        var newMTRow = (MTDecomplectationSpecificationRow)resultRow;
                        if (newMTRow.ItemCode == _complect.Code)
                        {
                            MessageBox.Show(CommonResources.InvalidComplectMt, Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Stop);
                        }
                        else
                        {
                            foreach (MTDecomplectationSpecificationRow mtRow in _mtComplectPartsList)
                            {
                                // Merging here compares only ItemID, not the unit, unlike the
                                // scanner merge.
                                if (!ReferenceEquals(newMTRow, mtRow) && newMTRow.ItemID == mtRow.ItemID)
                                {
                                    mtRow.Quantity += newMTRow.Quantity;
                                    increased = true;
                                    break;
                                }
                            }
                            if (!increased)
                            {
                                newMTRow.RowID = _maxRowID;
                                _mtComplectPartsList.Add(newMTRow);
                                _maxRowID++;
                            }
                        }
                    }
                    _mtComplectPartsGrid.Grid.RefreshData();
                }
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
            }
        }

        /// <summary>
        /// Lighter check used for plain row additions: only the date and the presence of a
        /// complect.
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
        #endregion
        /// <summary>
        /// Copies the working rows and the RowID counter back into PO before storing, replacing
        /// whatever list PO held.
        /// </summary>
        protected override void FillDocument(StoreRequest sr)
        {
            base.FillDocument(sr);

            PO.MaxRowID = _maxRowID;
            PO.ComplectPartsList.Clear();
            foreach (MTDecomplectationSpecificationRow mtRow in _mtComplectPartsList)
            {
                PO.ComplectPartsList.Add(new MTDecomplectation.MTDecomplectationSpecificationRow()
                {

                    ItemID = mtRow.ItemID,
                    ItemName = mtRow.ItemName,
                    ItemCode = mtRow.ItemCode,
                    RowID = mtRow.RowID,
                    RowNum = mtRow.RowNum,
                    Quantity = mtRow.Quantity,
                    UnitBrief = mtRow.UnitBrief,
                    UnitCode = mtRow.UnitCode,
                    UseLife = mtRow.UseLife,
                    PricePart = mtRow.PricePart,
                    SummaPart = mtRow.SummaPart,
                    Country = mtRow.Country,
                    Producer = mtRow.Producer,
                    ProducerCaption = mtRow.ProducerCaption,
                    Property1 = mtRow.Property1,
                    Property1Caption = mtRow.Property1Caption,
                    Property2 = mtRow.Property2,
                    Property2Caption = mtRow.Property2Caption,
                });
            }
        }

        /// <summary>
        /// Saves the grid's layout to the same registry key the base window uses.
        /// </summary>
        protected override void StoreSettings(RegistryKey rk)
        {
            base.StoreSettings(rk);

            _mtComplectPartsGrid.StoreSettings(rk);
        }

        /// <summary>
        /// Restores the grid layout from the registry key after the base window restores its size.
        /// </summary>
        protected override void RestoreSettings(double defaultWidth, double defaultHeight, RegistryKey rk)
        {
            base.RestoreSettings(defaultWidth, defaultHeight, rk);

            _mtComplectPartsGrid.RestoreSettings(rk);
        }

        #endregion
        #region Таблицы

        public partial class MTDecomplectationSpecificationRow : DocumentGridRow
        {
          
            /// <summary>
            /// Backing fields for the generated observable properties. An ItemID of -1 marks a row
            /// with no material, which is the value CellValueChanged writes when it clears a row.
            /// </summary>
            [ObservableProperty]
            private int itemID = -1;

            [ObservableProperty]
            private string itemCode = string.Empty;

            [ObservableProperty]
            private string itemName = string.Empty;

            [ObservableProperty]
            private string unitCode = string.Empty;

            [ObservableProperty]
            private string unitBrief = string.Empty;

            /// <summary>
            /// Quantity, price and summa are linked by summa = price × quantity, rounded to 3
            /// decimals, in the window's edit handlers.
            /// </summary>
            [ObservableProperty]
            private decimal quantity = 0;

            [ObservableProperty]
            private decimal pricePart = 0;

            [ObservableProperty]
            private decimal summaPart = 0;

            [ObservableProperty]
            private DateOnly? useLife = null;

            [ObservableProperty]
            private string country = string.Empty;

            [ObservableProperty]
            private string producer = string.Empty;

            [ObservableProperty]
            private string producerCaption = string.Empty;

            /// <summary>
            /// Property1 and Property2 hold codes, and the Caption fields hold the text shown in
            /// the grid; the window keeps each pair in step.
            /// </summary>
            [ObservableProperty]
            private string property1 = string.Empty;

            [ObservableProperty]
            private string property1Caption = string.Empty;

            [ObservableProperty]
            private string property2 = string.Empty;

            [ObservableProperty]
            private string property2Caption = string.Empty;

            /// <summary>
            /// RowID comes from the window's _maxRowID counter. RowNum is only copied to and from
            /// the stored row.
            /// </summary>
            [ObservableProperty]
            private int rowID = 0;

            [ObservableProperty]
            private short rowNum = 0;

            /// <summary>
            /// Registers one validator per property name for all rows of this type; the dictionary
            /// keys must match the generated property names.
            /// </summary>
            static MTDecomplectationSpecificationRow()
            {
                RegisterPropertyValidators(typeof(MTDecomplectationSpecificationRow), true, new Dictionary<string, Action<DocumentGridRow, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo>>
                {
                    { nameof(ItemCode), ValidateGoodCode },
                    { nameof(UnitCode), ValidateUnitCode },
                    { nameof(Quantity), ValidateQuantity },
                    { nameof(PricePart), ValidatePricePart },
                    { nameof(SummaPart), ValidateSummaPart },
                    { nameof(Country), ValidateCountry },
                    { nameof(Producer), ValidateProducer },
                    { nameof(Property1), ValidateProperty1 },
                    { nameof(Property1Caption), ValidateProperty1Caption },
                    { nameof(Property2), ValidateProperty2 },
                    { nameof(Property2Caption), ValidateProperty2Caption }
                });
            }

            #region Валидация полей

            /// <summary>
            /// The item code is checked against materials using the ItemCode column definition of
            /// the document's grid.
            /// </summary>
            private static void ValidateGoodCode(DocumentGridRow row, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
            {
                TradePropertyValidator.ValidateMaterialCode(((MTDecomplectationSpecificationRow)row).ItemCode, info, TradeAllDocDefinitions.MTDecomplectation.Grids[nameof(MTDecomplectation.ComplectPartsList)].Columns[nameof(ItemCode)]);
            }
          
            /// <summary>
            /// The unit is validated together with the row's ItemCode, so it is checked for that
            /// material.
            /// </summary>
            private static void ValidateUnitCode(DocumentGridRow row, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
            {
                TradePropertyValidator.ValidateGoodUnitCode(((MTDecomplectationSpecificationRow)row).UnitCode,
                    ((MTDecomplectationSpecificationRow)row).ItemCode,
                                                                info,
                                                                TradeAllDocDefinitions.MTDecomplectation.Grids[nameof(MTDecomplectation.ComplectPartsList)].Columns[nameof(UnitCode)]);
            }
          
            /// <summary>
            /// Quantity must pass PositiveValidate.
            /// </summary>
            private static void ValidateQuantity(DocumentGridRow row, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
            {
                PropertyValidator.PositiveValidate(((MTDecomplectationSpecificationRow)row).Quantity,
                                                    info,
                                                    CommonResources.Quantity);
            } 
            /// <summary>
            /// Price is checked with PositiveValidate, while summa below uses NonNegativeValidate.
            /// </summary>
            private static void ValidatePricePart(DocumentGridRow row, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
            {
                PropertyValidator.PositiveValidate(((MTDecomplectationSpecificationRow)row).PricePart,
                                                    info,
                                                    Trade.Common.Resources.SummaPart);
            } 
            private static void ValidateSummaPart(DocumentGridRow row, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
            {
                PropertyValidator.NonNegativeValidate(((MTDecomplectationSpecificationRow)row).SummaPart,
                                                    info,
                                                    Trade.Common.Resources.SummPart);
            }
            /// <summary>
            /// Country, producer and property values are optional and are validated only when they
            /// are not blank.
            /// </summary>
            private static void ValidateCountry(DocumentGridRow row, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
            {
                if (!string.IsNullOrWhiteSpace(((MTDecomplectationSpecificationRow)row).Country))
                    TradePropertyValidator.ValidateCountry(((MTDecomplectationSpecificationRow)row).Country,
                                                            info,
                                                            TradeAllDocDefinitions.MTDecomplectation.Grids[nameof(MTDecomplectation.ComplectPartsList)].Columns[nameof(Country)]);
            }
            private static void ValidateProducer(DocumentGridRow row, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
            {
                if (!string.IsNullOrWhiteSpace(((MTDecomplectationSpecificationRow)row).Producer))
                    TradePropertyValidator.ValidateProducer(((MTDecomplectationSpecificationRow)row).Producer,
                                                            info,
                                                            TradeAllDocDefinitions.MTDecomplectation.Grids[nameof(MTDecomplectation.ComplectPartsList)].Columns[nameof(Producer)]);
            }
            /// <summary>
            /// The bool argument is true for the first property and false for the second; the item
            /// code is passed so the value is checked against that material.
            /// </summary>
            private static void ValidateProperty1(DocumentGridRow row, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
            {
                if (!string.IsNullOrWhiteSpace(((MTDecomplectationSpecificationRow)row).Property1))
                    TradePropertyValidator.ValidateProperty(((MTDecomplectationSpecificationRow)row).Property1,
                                                            ((MTDecomplectationSpecificationRow)row).ItemCode, true,
                                                            info,
                                                            TradeAllDocDefinitions.MTDecomplectation.Grids[nameof(MTDecomplectation.ComplectPartsList)].Columns[nameof(Property1)]);
            }
            private static void ValidateProperty2(DocumentGridRow row, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
            {
                if (!string.IsNullOrWhiteSpace(((MTDecomplectationSpecificationRow)row).Property2))
                    TradePropertyValidator.ValidateProperty(((MTDecomplectationSpecificationRow)row).Property2,
                                                             ((MTDecomplectationSpecificationRow)row).ItemCode, false,
                                                            info,
                                                            TradeAllDocDefinitions.MTDecomplectation.Grids[nameof(MTDecomplectation.ComplectPartsList)].Columns[nameof(Property2)]);
            }
            /// <summary>
            /// Captions are validated through ValidatePropertyValue with the same item code and
            /// property flag as their codes.
            /// </summary>
            private static void ValidateProperty1Caption(DocumentGridRow row, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
            {
                if (!string.IsNullOrWhiteSpace(((MTDecomplectationSpecificationRow)row).Property1Caption))
                    TradePropertyValidator.ValidatePropertyValue(((MTDecomplectationSpecificationRow)row).Property1Caption,
                                                                ((MTDecomplectationSpecificationRow)row).ItemCode, true,
                                                            info,
                                                            TradeAllDocDefinitions.MTDecomplectation.Grids[nameof(MTDecomplectation.ComplectPartsList)].Columns[nameof(Property1Caption)]);
            }
            private static void ValidateProperty2Caption(DocumentGridRow row, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
            {
                if (!string.IsNullOrWhiteSpace(((MTDecomplectationSpecificationRow)row).Property2Caption))
                    TradePropertyValidator.ValidatePropertyValue(((MTDecomplectationSpecificationRow)row).Property2Caption,
                                                                ((MTDecomplectationSpecificationRow)row).ItemCode, false,
                                                            info,
                                                            TradeAllDocDefinitions.MTDecomplectation.Grids[nameof(MTDecomplectation.ComplectPartsList)].Columns[nameof(Property2Caption)]);
            }
            #endregion
        }

        #region Filter

        /// <summary>
        /// Basket behind the filtered search window. It gathers picked goods as part rows with
        /// summed quantities, which FilteredSearch_Click then merges into the window's list.
        /// </summary>
        public class MTDecomplectationFilteredSearchList : IResultList
        {
            private readonly MTDecomplectation _doc;
            private readonly BindingList<MTDecomplectationSpecificationRow> _itemsSource;

            public MTDecomplectationFilteredSearchList(MTDecomplectation doc)
            {
                _doc = doc;
                _itemsSource = new BindingList<MTDecomplectationSpecificationRow>();
            }

            /// <summary>
            /// A new column list is built on each read; only Quantity is editable, formatted with
            /// 13 and 3 passed to GetCurrencyFormat.
            /// </summary>
            public List<FilteredSearchGridColumn> Columns => new List<FilteredSearchGridColumn>
            {
                new() {Header = CommonResources.Code, FieldName = nameof(MTDecomplectationSpecificationRow.ItemCode), CustomWidth = 125},
                new() {Header = CommonResources.Name, FieldName = nameof(MTDecomplectationSpecificationRow.ItemName), CustomWidth = 300},
                new() {Header = CommonResources.Quantity, FieldName = nameof(MTDecomplectationSpecificationRow.Quantity), AllowEditing = true, NumericFormat = DecimalExtension.GetCurrencyFormat(13, 3)}
            };

            public IEnumerable<DocumentGridRow> ItemsSource => _itemsSource;

            /// <summary>
            /// Adds args[0] as quantity to the basket row for the code in key and returns that
            /// row's index. Example: adding code A with 2 creates row 0 with quantity 2; adding A
            /// with 1 again gives row 0 quantity 3.
            /// </summary>
            public int AddToItemsSource(object key, params object[] args)
            {
                string mtCode = key.ToString();
                decimal quantity = Convert.ToDecimal(args[0]);

                int index = _itemsSource.FindIndex(x => x.ItemCode == mtCode);


                if (index == -1)
                {
                    // A new row is filled from the cached material; the code must be in the cache.
                    MaterialCacheRow? mt = TradeSettings.TradeCacheService.Material.GetItem(mtCode, false);

                    var newRow = new MTDecomplectationSpecificationRow()
                    {
                        ItemID = mt.Id,
                        ItemCode = mt.MTCode,
                        ItemName = mt.Caption,
                        UnitCode = mt.Unit,
                        UnitBrief = mt.UnitRow.Brief,
                        Country = mt.Country,
                        Producer = mt.Producer,
                    };
                    _itemsSource.Add(newRow);
                    index = _itemsSource.Count - 1;
                }

                // New rows start at 0, so the first add sets the quantity and later adds
                // accumulate.
                _itemsSource[index].Quantity += quantity;

                return index;
            }


        }
        #endregion
        #endregion
    }

}
