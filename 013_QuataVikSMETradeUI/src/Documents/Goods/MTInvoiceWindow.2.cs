/*
 * Builds the goods invoice window's whole control tree and wires its events in one pass through
 * ConstructUI. Header controls (date, number, base document, barcode entry) come first, then a tab
 * control with general, item list, discount log, supplier and buyer pages, added in that order.
 * Feature flags read here, such as the B2B load, discount, marking and price-change flags, only
 * decide visibility and editability at build time, so they must hold their values before this
 * method runs. Several controls depend on others already existing: the date feeds the
 * partner/contract group, and the total and currency controls are handed to that group afterwards.
 */
using Ardalis.SmartEnum;
using QuataVik.SME.Common.Documents;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.HelpClasses;
using QuataVik.SME.Core.UI.PersistableObject;
using QuataVik.SME.Core.UI.SmartEnums;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.CustomTypes;
using QuataVik.SME.Trade.Common.Documents;
using QuataVik.SME.Trade.Common.Documents.Definition;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.PersistableObject;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.UI.DropDown;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using static QuataVik.SME.Core.UI.Settings;
using DocumentStateSE = QuataVik.SME.Trade.Common.SmartEnums.DocumentStateSE;
using DocumentTypeSE = QuataVik.SME.Trade.Common.SmartEnums.DocumentTypeSE;

namespace QuataVik.SME.Trade.UI.Documents.Goods
{
    public partial class MTInvoiceWindow : MTInvoiceBaseWindow<MTInvoice>
    {
        /// <summary>
        /// Called once per window build; each field assigned below is later used by the handlers it
        /// wires, so a handler that runs before its field is assigned would see null.
        /// </summary>
        protected override void ConstructUI()
        {
            // Local helper that turns off both editing and focus, so the column can neither be
            // typed into nor reached by tabbing or clicking into a cell.
            void setNonEditable(DocumentGridColumn control)
            {
                control.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                control.AllowFocus = false;
            }

            // The base window's construction runs first, so every control below is added after
            // whatever the base builds.
            base.ConstructUI();
            AddShowDiscCalcItemToRibbon();
            LayoutGroup groupDate = AddLayoutGroup(null);
            // The date control is created before the partner/contract group, which takes it as a
            // parameter; moving this below that call would pass an unassigned field.
            _date = AddDateControl(groupDate, Definition.Fields["DocDate"], false);
            // Every subscription in this method follows this pattern: the real method is wrapped
            // in a SafeDocumentEventHandler bound to this window, and the wrapper's Handler is
            // what the control invokes.
            _date.EditValueChanged += new DateEditControl.EditValueChangedEventHandler(new SafeDocumentEventHandler<EditValueChangedEventArgs>(Date_EditValueChanged, this).Handler);
            _date.Margin = new Thickness(0, 0, 10, 0);
            _docNum = AddButtonEditControl(groupDate, Definition.Fields["DocNum"]);
            _docNum.MagicClick += new ButtonEditExt.MagicClickEventHandler(new SafeDocumentEventHandler<MagicClickEventArgs>(DocNum_MagicClick, this).Handler);
            _docNum.EditValueChanged += new EditValueChangedEventHandler(new SafeDocumentEventHandler<EditValueChangedEventArgs>(DocNum_EditValueChanged, this).Handler);
            // The extra button on the number editor raises MagicClick, handled by
            // DocNum_MagicClick; its tooltip is the next-numbers resource string.
            _docNum.AllowMagicButton = true;
            _docNum.MagicToolTip = QuataVik.SME.Common.Resources.DocNextNumbers;
            // The base-document picker lists documents of the types allowed by this definition's
            // BaseDocTypes, limited to the draft-or-processed state.
            _baseDocumentControl = AddDropDownCommentControl(null, QuataVik.SME.Common.Resources.BaseDoc, false,
                new DocumentsJournal(this, ReportTypesSE.AllDocument, ((TradeDocDefinition)Definition).BaseDocTypes, false)
                {
                    // First() throws InvalidOperationException if BaseDocTypes is empty. PadLeft
                    // gives a two-character code, so a type whose string is "5" becomes "05" while
                    // "12" stays "12".
                    DocType = ((TradeDocDefinition)Definition).BaseDocTypes.First().ToString().PadLeft(2, '0'),
                    DocState = DocumentStateSE.DraftOrProcessed.ValueUI
                }, (short)50, horizontalAlignment: HorizontalAlignment.Stretch, name: "BaseDocumentControl");
            _baseDocumentControl.ShowClearButton = true;
            _baseDocumentControl.ShowSearchButton = true;
            // With text entry off, the base document can only be set through the drop-down or the
            // search button, and removed with the clear button; each path has its own handler
            // below.
            _baseDocumentControl.IsTextEditable = false;
            _baseDocumentControl.ClickDropDown += new DropDownCommentControl.ClickDropDownEventHandler(new SafeDocumentEventHandler<DropDownControlEventArgs>(BaseDocumentControl_ClickDropDown, this).Handler);
            _baseDocumentControl.EditKeyValueChanged += new DropDownCommentControl.EditKeyValueChangedEventHandler(new SafeDocumentEventHandler<EditKeyValueChangedEventArgs>(BaseDocumentControl_EditKeyValueChanged, this).Handler);
            _baseDocumentControl.BtnClearClicked += new DropDownCommentControl.BtnClearClickedEventHandler(new SafeDocumentEventHandler<EditKeyValueChangedEventArgs>(BaseDocumentDelete_Click, this).Handler);
            _baseDocumentControl.BtnSearchClicked += new DropDownCommentControl.BtnSearchClickedEventHandler(new SafeDocumentEventHandler<EditKeyValueChangedEventArgs>(BaseDocumentSearch_Click, this).Handler);
            LayoutGroup groupBarCode = AddLayoutGroup(null);
            // The caption carries the F2 shortcut hint; the final argument sets the editor width
            // to 110.
            _barCode = AddStringControl(groupBarCode, $"{QuataVik.SME.Common.Resources.BarCode} (F2)", false, 110);
            _barCode.NullText = QuataVik.SME.Trade.Common.Resources.BarCodeAndCodeInputNullText;
            _barCode.PreviewTextInput += new TextCompositionEventHandler(new SafeDocumentEventHandler<TextCompositionEventArgs>(BarCode_PreviewTextInput, this).Handler);
            _barCode.KeyDown += new KeyEventHandler(new SafeDocumentEventHandler<KeyEventArgs>(BarCode_KeyDown, this).Handler);
            string captionCodeEnter = $"{QuataVik.SME.Trade.Common.Resources.cmdCodeEnter} (F8)";
            // The same caption, including the F8 hint, is passed as both the button text and its
            // tooltip.
            _codeEnter = AddButton(groupBarCode, string.Empty, captionCodeEnter, string.Empty, captionCodeEnter);
            _codeEnter.Click += new RoutedEventHandler(new SafeDocumentEventHandler<RoutedEventArgs>(CodeEnter_Click, this).Handler);
            // Tab order follows the AddTabbedGroup calls below: general, item list, discount logs,
            // supplier, buyer.
            _tabs = AddTabControl();
            LayoutGroup generalLO = AddTabbedGroup(_tabs, QuataVik.SME.Common.Resources.General, "General", "Tab");
            // This group receives the date control built above. Its total-sum and currency
            // controls are not known yet and are assigned near the end of the method.
            _buyerContractContainer = AddPartnerContractGroupControls(generalLO, (PartnerContractGroupDefinition)Definition.Fields["PartnerContractGroup"], _date, null, null, null);
            _buyerContractContainer.PartnerCodeEditValueChanged += new PartnerContractGroupControls.PartnerCodeEditValueChangedEventHandler(new SafeDocumentEventHandler<EditValueChangedEventArgs>(BuyerCode_EditValueChanged, this).Handler);
            _buyerContractContainer.PartnerCodeEditAdditionalValueChanged += new PartnerContractGroupControls.PartnerCodeEditAdditionalValueChangedEventHandler(new SafeDocumentEventHandler<EventArgs>(BuyerCode_EditAdditionalValueChanged, this).Handler);
            _buyerContractContainer.ContractCodeEditValueChanged += new PartnerContractGroupControls.ContractCodeEditValueChangedEventHandler(new SafeDocumentEventHandler<EventArgs>(ContractCode_EditValueChanged, this).Handler);
            LayoutGroup supBookNLO = AddLayoutGroup(generalLO);
            _supBookN = AddStringControl(supBookNLO, Definition.Fields["BookNum"], HorizontalAlignment.Left);
            _bookPage = AddNumericControl(supBookNLO, Definition.Fields["BookPage"], true);
            _bookRow = AddNumericControl(supBookNLO, Definition.Fields["BookLine"], true);
            _exportedType = AddSmartEnumDropDownControl(generalLO, Definition.Fields["ExportedType"], false, true);
            LayoutGroup groupTaxInvoice = AddLayoutGroup(generalLO);
            _taxInvoiceSeries = AddStringControl(groupTaxInvoice, Definition.Fields["TaxInvoiceSeries"], HorizontalAlignment.Left);
            _taxInvoiceNumber = AddStringControl(groupTaxInvoice, Definition.Fields["TaxInvoiceNumber"], HorizontalAlignment.Left);
            _taxInvoiceDate = AddDateControl(generalLO, Definition.Fields["InvoiceDate"]);
            _salesConsultant = AddDropDownControl(generalLO, Definition.Fields["SalesConsultant"], new Employees(true), true, true, HorizontalAlignment.Left);
            // The standard comment captions are fetched once and reused for the comment, supplier
            // and buyer additional data, and shipping method combo boxes.
            List<string> standardComments = TradeSettings.TradeCacheService.StandardComments.GetCaptionsList();
            _comment = AddComboBoxControl(generalLO, Definition.Fields["Comment"], standardComments);
            _owner = AddDropDownControl(generalLO, Definition.Fields["Owner"], new UsersFilter(), false, true, HorizontalAlignment.Left);
            _owner.CodeWidth = 12;
            _owner.ShowComment = false;
            _owner.InnerCodeEdit.Width = _owner.InnerCodeEdit.MinWidth;
            // For non-admin users, when the parameter denies access to other owners' documents,
            // the owner field is hidden by collapsing its parent layout item, which hides its
            // label too. The cast throws if that parent is not a LayoutItemWithRequired.
            if (!LoginService.IsAdmin && ParametersService.DenyAccessToOtherOwnerDocs())
                ((LayoutItemWithRequired)_owner.Parent).Visibility = Visibility.Collapsed;
            LayoutGroup orderListLO = AddTabbedGroup(_tabs, QuataVik.SME.Common.Resources.ItemList, "MtList", "Tab");
            // Count - 1 is the index of the tab just added, because it is the latest one. With
            // general at index 0, this gives 1. Adding a tab before this line would shift the
            // stored index.
            _priceListTabControlIndex = _tabs.Items.Count - 1;
            LayoutGroup groupPriceBottom = AddLayoutGroup(orderListLO);
            // The bottom group holds two vertical stacks: currency, rate, VAT type, deal type,
            // price list and storage on one side, the header discount percent on the other.
            LayoutGroup groupCurr = AddLayoutGroup(groupPriceBottom, LayoutGroupView.Group, Orientation.Vertical);
            LayoutGroup groupDiscountPercent = AddLayoutGroup(groupPriceBottom, LayoutGroupView.Group, Orientation.Vertical);
            _currCode = AddDropDownControl(groupCurr, Definition.Fields["CurrCode"], new Currency());
            _currCode.EditValueChanged += new DropDownControl.EditValueChangedEventHandler(new SafeDocumentEventHandler<EditValueChangedEventArgs>(CurrCode_EditValueChanged, this).Handler);
            _discountPercent = AddNumericControl(groupDiscountPercent, Definition.Fields["Discount"], false, HorizontalAlignment.Right);
            _discountPercent.EditValueChanged += new EditValueChangedEventHandler(new SafeDocumentEventHandler<EditValueChangedEventArgs>(DiscountPercent_EditValueChanged, this).Handler);
            _currExChngRate = AddExchangeRateControl(groupCurr, Definition.Fields["ExchangeRate"]);
            _currExChngRate.EditValueChanged += new ExchangeRateControl.EditValueChangedEventHandler(new SafeDocumentEventHandler<EditValueChangedEventArgs>(CurrExChngRate_EditValueChanged, this).Handler);
            _vatType = AddDropDownControl(groupCurr, Definition.Fields["VATType"], new VATTypes(false, false, false));
            _vatType.EditValueChanged += new DropDownControl.EditValueChangedEventHandler(new SafeDocumentEventHandler<EditValueChangedEventArgs>(VATType_EditValueChanged, this).Handler);
            // The deal type list comes from the AccDealTypesSE smart enum; it handles both value
            // changes and drop-down clicks.
            _dealType = AddDropDownControl(groupCurr, Definition.Fields["DealType"], new SmartEnum(typeof(AccDealTypesSE)), false, true, HorizontalAlignment.Left);
            _dealType.EditValueChanged += new DropDownControl.EditValueChangedEventHandler(new SafeDocumentEventHandler<EditValueChangedEventArgs>(DealType_EditValueChanged, this).Handler);
            _dealType.ClickDropDown += new DropDownControl.ClickDropDownEventHandler(new SafeDocumentEventHandler<DropDownControlEventArgs>(DealType_ClickDropDown, this).Handler);
            _priceListType = AddDropDownControl(groupCurr, Definition.Fields["PriceListType"], new PriceTypes());
            _priceListType.EditValueChanged += new DropDownControl.EditValueChangedEventHandler(new SafeDocumentEventHandler<EditValueChangedEventArgs>(PriceListType_EditValueChanged, this).Handler);
            _storage = AddDropDownControl(groupCurr, Definition.Fields["Storage"], new Storages(false));
            _storage.EditValueChanged += new DropDownControl.EditValueChangedEventHandler(new SafeDocumentEventHandler<EditValueChangedEventArgs>(Storage_EditValueChanged, this).Handler);
            // For a B2B document load, storage, barcode and code-entry controls are hidden
            // together with their parent layout items, so no empty labelled slots remain. These
            // casts also assume LayoutItemWithRequired parents.
            if (_forB2BDocLoad)
            {
                _storage.Visibility = Visibility.Collapsed;
                ((LayoutItemWithRequired)_storage.Parent).Visibility = Visibility.Collapsed;
                _barCode.Visibility = Visibility.Collapsed;
                ((LayoutItemWithRequired)_barCode.Parent).Visibility = Visibility.Collapsed;
                _codeEnter.Visibility = Visibility.Collapsed;
                ((LayoutItemWithRequired)_codeEnter.Parent).Visibility = Visibility.Collapsed;
            }
            // The item grid is built from the MTList grid definition and allows moving rows up and
            // down and duplicating rows.
            _invoiceGrid = AddGrid(orderListLO, Definition.Grids["MTList"], HorizontalAlignment.Stretch, VerticalAlignment.Stretch);
            _invoiceGrid.AllowMoveUp = true;
            _invoiceGrid.AllowMoveDown = true;
            _invoiceGrid.AllowDuplicate = true;
            string captionSMarking = QuataVik.SME.Common.Resources.Marking;
            // The marking button is created unconditionally and hidden further down when marking
            // is not in use; 136 is its width.
            _selectMarking = _invoiceGrid.AddButton($"datamatrix_blue_16.svg", captionSMarking, captionSMarking, 136);
            _selectMarking.Click += new BarEditItemExt.RoutedEventHandler(new SafeDocumentEventHandler<RoutedEventArgs>(SelectMarking_Click, this).Handler);
            _invoiceGrid.AddingRow += new DocumentGridControl.AddingRowEventHandler(new SafeDocumentEventHandler<DocumentGridAddingRowEventArgs>(MTInvoiceGrid_AddingRow, this).Handler);
            _invoiceGrid.AddingRowWithDialog += new DocumentGridControl.AddingRowWithDialogEventHandler(new SafeDocumentEventHandler<DocumentGridAddingRowEventArgs>(MTInvoiceGrid_AddingRowWithDialog, this).Handler);
            _invoiceGrid.DuplicatingRowWithDialog += new DocumentGridControl.DuplicatingRowWithDialogEventHandler(new SafeDocumentEventHandler<DocumentGridDuplicatingRowEventArgs>(MTInvoiceGrid_DuplicatingRowWithDialog, this).Handler);
            _invoiceGrid.EditingRowWithDialog += new DocumentGridControl.EditingRowWithDialogEventHandler(new SafeDocumentEventHandler<DocumentGridEditingRowEventArgs>(MTInvoiceGrid_EditingRowWithDialog, this).Handler);
            _invoiceGrid.ClickDropDown += new DocumentGridControl.ClickDropDownEventHandler(new SafeDocumentEventHandler<DocumentGridClickDropDownEventArgs>(MTInvoiceGrid_ClickDropDown, this).Handler);
            _invoiceGrid.DeletedRow += new DocumentGridControl.DeletedRowEventHandler(new SafeDocumentEventHandler<EventArgs>(MTInvoiceGrid_DeletedRow, this).Handler);
            _invoiceGrid.DeletingRow += new DocumentGridControl.DeletingRowEventHandler(new SafeDocumentEventHandler<DocumentGridDeletingRowEventArgs>(MTInvoiceGrid_DeletingRow, this).Handler);
            _invoiceGrid.DuplicatingRow += new DocumentGridControl.DuplicatingRowEventHandler(new SafeDocumentEventHandler<DocumentGridDuplicatingRowEventArgs>(MTInvoiceGrid_DuplicatingRow, this).Handler);
            _invoiceGrid.MovingRowUp += new DocumentGridControl.MovingRowUpEventHandler(new SafeDocumentEventHandler<DocumentGridMovingRowUpOrDownEventArgs>(MTInvoiceGrid_MovingRowUp, this).Handler);
            _invoiceGrid.MovingRowDown += new DocumentGridControl.MovingRowDownEventHandler(new SafeDocumentEventHandler<DocumentGridMovingRowUpOrDownEventArgs>(MTInvoiceGrid_MovingRowDown, this).Handler);
            _invoiceGrid.RefreshButtons += new DocumentGridControl.RefreshButtonsEventHandler(new SafeDocumentEventHandler<EventArgs>(MTInvoiceGrid_RefreshButtons, this).Handler);
            // The focused-row wrapper is kept in a field, unlike the other wrappers, so the same
            // handler instance stays reachable after construction.
            _invoiceTableView = _invoiceGrid.View;
            _focusedRowHandleChangedEvent = new SafeDocumentEventHandler<FocusedRowHandleChangedEventArgs>(MTInvoiceTableView_FocusedRowHandleChanged, this);
            _invoiceTableView.FocusedRowHandleChanged += new FocusedRowHandleChangedEventHandler(_focusedRowHandleChangedEvent.Handler);
            _invoiceTableView.CellValueChanged += new CellValueChangedEventHandler(new SafeDocumentEventHandler<CellValueChangedEventArgs>(MTInvoiceTableView_CellValueChanged, this).Handler);
            _invoiceTableView.ShowingEditor += new ShowingEditorEventHandler(new SafeDocumentEventHandler<ShowingEditorEventArgs>(MTInvoiceTableView_ShowingEditor, this).Handler);
            _viewAvailAndTurn = _invoiceGrid.AddButton(null, QuataVik.SME.Trade.Common.Resources.AvailAndTurn, QuataVik.SME.Trade.Common.Resources.AvailabilityAndTurn, 130);
            _viewAvailAndTurn.Click += new BarEditItemExt.RoutedEventHandler(new SafeDocumentEventHandler<RoutedEventArgs>(ViewAvailAndTurn_Click, this).Handler);
            _complect = _invoiceGrid.AddButton("fill_down_16.svg", QuataVik.SME.Common.Resources.Complect, QuataVik.SME.Common.Resources.Complect, 90);
            _complect.Click += new BarEditItemExt.RoutedEventHandler(new SafeDocumentEventHandler<RoutedEventArgs>(Complect_Click, this).Handler);
            // The discount button exists only when discounts are enabled. The discount price type
            // button is added only when, in addition, no automatic discount mode is enabled.
            if (_paramUseDiscount)
            {
                _discount = _invoiceGrid.AddButton("fill_down_16.svg", QuataVik.SME.Trade.Common.Resources.GiveDiscount, QuataVik.SME.Trade.Common.Resources.GiveDiscount, 90);
                _discount.Click += new BarEditItemExt.RoutedEventHandler(new SafeDocumentEventHandler<RoutedEventArgs>(Discount_Click, this).Handler);
                if (!_anyAutoDiscountModeIsEnabled)
                {
                    _discountPriceType = _invoiceGrid.AddButton(null, QuataVik.SME.Trade.Common.Resources.DiscountPriceType, QuataVik.SME.Trade.Common.Resources.DiscountPriceType, 130);
                    _discountPriceType.Click += new BarEditItemExt.RoutedEventHandler(new SafeDocumentEventHandler<RoutedEventArgs>(DiscountPriceType_Click, this).Handler);
                }
            }
            // Group addition uses its resource string for the glyph argument as well as the
            // caption and tooltip.
            _filteredSearch = _invoiceGrid.AddButton(QuataVik.SME.Trade.Common.Resources.GroupAddition, QuataVik.SME.Trade.Common.Resources.GroupAddition, QuataVik.SME.Trade.Common.Resources.GroupAddition, 130);
            _filteredSearch.Click += new BarEditItemExt.RoutedEventHandler(new SafeDocumentEventHandler<RoutedEventArgs>(FilteredSearch_Click, this).Handler);
            _actualQuantitiesCheck = _invoiceGrid.AddButton("cheked_all_16.svg", QuataVik.SME.Trade.Common.Resources.ActualQuantitiesCheck, QuataVik.SME.Trade.Common.Resources.ActualQuantitiesCheck, 225);
            _actualQuantitiesCheck.Click += new BarEditItemExt.RoutedEventHandler(new SafeDocumentEventHandler<RoutedEventArgs>(ActualQuantitiesCheck_Click, this).Handler);
            _invoiceGrid.AddRowIndicator(35);
            _itemTypeCol = _invoiceGrid.AddSmartEnumDropDownColumn(Definition.Grids["MTList"].Columns["ItemType"], false, false);
            _itemTypeCol.Width = 55;
            _storageCol = _invoiceGrid.AddDropDownColumn(Definition.Grids["MTList"].Columns["Storage"], true, GlyphKind.Regular, false, false);
            _itemCodeCol = _invoiceGrid.AddDropDownColumn(Definition.Grids["MTList"].Columns["ItemCode"], new GoodsFilter(true, "0", "", true, "", true, ""), true, true, false);
            _itemCodeCol.Width = 125;
            // For B2B loads the storage and item code columns are hidden but still created, so
            // code that touches these column fields keeps working.
            if (_forB2BDocLoad)
            {
                _storageCol.Visible = false;
                _itemCodeCol.Visible = false;
            }
            _itemNameCol = _invoiceGrid.AddStringColumn(Definition.Grids["MTList"].Columns["ItemName"], true);
            _itemNameCol.Width = 225;
            _unitCodeCol = _invoiceGrid.AddDropDownColumn(Definition.Grids["MTList"].Columns["UnitCode"], false, GlyphKind.Regular, false, false);
            _unitCol = _invoiceGrid.AddStringColumn(Definition.Grids["MTList"].Columns["UnitBrief"], true);
            // The unit brief column is display-only, while the unit code column before it remains
            // a drop-down.
            _unitCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
            _quantityCol = _invoiceGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["Quantity"], true, true, false);
            _priceCol = _invoiceGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["Price"], false, true, false);
            _discountCol = _invoiceGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["Discount"], false, true, false);
            _discountPriceCol = _invoiceGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["DiscountPrice"], false, true, false);
            _summaCol = _invoiceGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["Summa"], true, true, false);
            // With discounts on, the sum column is relabelled as the discounted sum; its binding
            // is unchanged.
            if (_paramUseDiscount)
                _summaCol.Header = QuataVik.SME.Trade.Common.Resources.DiscountedSumm;
            _envFeePercentCol = _invoiceGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["EnvFeePercent"], false, true, false);
            _envFeeSummaCol = _invoiceGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["EnvFeeSumma"], true, true, false);
            _vatCol = _invoiceGrid.AddBooleanColumn(Definition.Grids["MTList"].Columns["VAT"]);
            _vatCol.Width = 45;
            // This column and the marking and party columns below bind to property names directly
            // instead of to grid definition columns. Text entry is off, so values can only be
            // picked through the drop-down.
            _dealTypeCol = _invoiceGrid.AddDropDownColumn("DealTypeCaption", QuataVik.SME.Common.Resources.DealType, 1, false, GlyphKind.Regular, false, false);
            ((ButtonEditSettings)_dealTypeCol.EditSettings).IsTextEditable = false;
            _rowMarkingListCol = _invoiceGrid.AddDropDownColumn("MarkingStatus", QuataVik.SME.Common.Resources.Marking, 19, false, GlyphKind.Right, false, false);
            ((ButtonEditSettings)_rowMarkingListCol.EditSettings).IsTextEditable = false;
            // IsRowMarkable is added as a hidden, read-only column that cannot take focus or a tab
            // stop, so it exists in the grid without being shown or edited.
            _isRowMarkable = _invoiceGrid.AddBooleanColumn(Definition.Grids["MTList"].Columns["IsRowMarkable"]);
            _isRowMarkable.ReadOnly = true;
            _isRowMarkable.TabStop = false;
            _isRowMarkable.AllowFocus = false;
            _isRowMarkable.Visible = false;
            // Without marking, the marking column is hidden and also removed from the column
            // chooser, so a user cannot bring it back, and the grid's marking button is hidden.
            if (!_useMarking)
            {
                _rowMarkingListCol.Visible = false;
                _rowMarkingListCol.ShowInColumnChooser = false;
                _selectMarking.IsVisible = false;
            }
            _partyCol = _invoiceGrid.AddDropDownColumn("PartyMethodName", QuataVik.SME.Common.Resources.Party, 19, false, GlyphKind.Right, false, false);
            ((ButtonEditSettings)_partyCol.EditSettings).IsTextEditable = false;
            _rowDescriptionCol = _invoiceGrid.AddStringColumn(Definition.Grids["MTList"].Columns["RowDescription"], true);
            // Conditional formatting rules from CreateFormatingList are converted into grid format
            // conditions and added to the item grid's view.
            foreach (FormatConditionBase condition in ConditionalFormattingHelper.ConvertConditions(CreateFormatingList()))
                _invoiceGrid.View.AddFormatCondition(condition);
            // This loop runs after every item-grid column has been added, so each one gets sorting
            // and checked-list filtering. A column added after this loop would not.
            foreach (var column in _invoiceGrid.Grid.Columns)
            {
                column.AllowSorting = DevExpress.Utils.DefaultBoolean.True;
                column.AllowColumnFiltering = DevExpress.Utils.DefaultBoolean.True;
                column.FilterPopupMode = FilterPopupMode.CheckedList;
            }

            // With discounts off, only the sale-price flag matters, and it locks price and sum
            // together. The discount-price flag is not consulted here.
            if (!_paramUseDiscount)
            {
                if (!_allowChangeSalePrices)
                {
                    setNonEditable(_priceCol);
                    setNonEditable(_summaCol);
                }
            }
            else if (!_allowChangeSalePrices)
            {
                setNonEditable(_priceCol);
                if (!_allowChangeDiscountPrices)
                {
                    setNonEditable(_discountCol);
                    setNonEditable(_discountPriceCol);
                    setNonEditable(_summaCol);
                }
            }
            else
            {
                if (!_allowChangeDiscountPrices)
                {
                    setNonEditable(_discountCol);
                    setNonEditable(_discountPriceCol);
                    setNonEditable(_summaCol);
                }
            }

            // A new, empty row collection is created here; nothing in this method binds it to the
            // grid.
            _invoicesList = new ObservableCollection<MTInvoiceSpecificationRow>();
            // The info panel is built inside the item list tab; its display, item name and formula
            // controls are copied into fields for later use.
            _infoDisplayControls = new InfoDisplayControls(this, DocumentTypeSE.MTInvoice, false, true, true, false, false, false, 24);
            _infoDisplayControls.ConstructUI(orderListLO);
            _infoDisplay = _infoDisplayControls.InfoDisplay;
            _infoItemName = _infoDisplayControls.InfoItemName;
            _infoFormula = _infoDisplayControls.InfoFormula;
            _infoDisplay.Collapsed += new EventHandler(new SafeDocumentEventHandler<EventArgs>(InfoDisplay_Collapsed, this).Handler);
            _vatSumma = AddNumericControl(orderListLO, Definition.Fields["SummVAT"], true, HorizontalAlignment.Right);
            _totalSumma = AddNumericControl(orderListLO, Definition.Fields["Summ"], true, HorizontalAlignment.Right);
            // The total is marked required exactly when the parameter allowing a 100 percent sale
            // is off.
            _totalSumma.IsRequired = !ParametersService.AllowUse100PercentSale();
            // The total is subscribed to its EditValueChanging event, which fires before a new
            // value is committed, not after.
            _totalSumma.EditValueChanging += new EditValueChangingEventHandler(new SafeDocumentEventHandler<EditValueChangingEventArgs>(TotalSumma_EditValueChanged, this).Handler);
            // The total and currency controls were created after the partner/contract group, so
            // they are handed to it here. Those properties stay unset until this line runs.
            _buyerContractContainer.DocSummaControl = _totalSumma;
            _buyerContractContainer.DocCurrCodeControl = _currCode;
            _lgDiscountLogs = AddTabbedGroup(_tabs, QuataVik.SME.Trade.Common.Resources.DiscountLogsJournal, "DiscountLogs", "Tab");
            // The discount log grid is built from the same MTList definition but gets its own
            // columns below. Adding, deleting, duplicating, editing, buttons, sorting and the
            // column menu are all turned off, making it a read-only journal.
            _discountlogsGrid = AddGrid(_lgDiscountLogs, Definition.Grids["MTList"], HorizontalAlignment.Stretch, VerticalAlignment.Stretch);
            _discountlogsGrid.Name = "DiscLogsGrid";
            _discountlogsGrid.AllowAdd = false;
            _discountlogsGrid.AllowDelete = false;
            _discountlogsGrid.AllowDuplicate = false;
            _discountlogsGrid.ShowButtons = false;
            _discountlogsGrid.AllowEdit = false;
            _discountlogsGrid.IsVisibleViewEditButton = false;
            _discountlogsGrid.ToolTip = QuataVik.SME.Trade.Common.Resources.DiscountLogsJournal;
            _discountlogsGrid.AddNumberColumn("RowNumber", QuataVik.SME.Trade.Common.Resources.RowNumber, 5, 0, false, false, true, false);
            _discountlogsGrid.AddStringColumn("GoodCode", QuataVik.SME.Common.Resources.Code, 20, true).Width = 125;
            _discountlogsGrid.AddStringColumn("GoodCaption", QuataVik.SME.Common.Resources.Name, 200, true).Width = 225;
            _discountlogsGrid.AddStringColumn("DiscountGroupCode", QuataVik.SME.Trade.Common.Resources.DiscountGroup, 5, true);
            _discountlogsGrid.AddNumberColumn("DiscountGroupPriority", QuataVik.SME.Trade.Common.Resources.Priority, 3, 0, false, false, false, false);
            _discountlogsGrid.AddStringColumn("GroupMergeMethodCaption", QuataVik.SME.Trade.Common.Resources.DiscountsMergeMethod, 200, true).Width = 225;
            _discountlogsGrid.AddStringColumn("DiscountCode", QuataVik.SME.Trade.Common.Resources.Discount, 5, true);
            _discountlogsGrid.AddStringColumn("DiscountCaption", QuataVik.SME.Trade.Common.Resources.DiscountCaption, 5, true);
            _discountlogsGrid.AddNumberColumn("DiscountPriority", QuataVik.SME.Trade.Common.Resources.Priority, 3, 0, false, false, false, false);
            _discountlogsGrid.AddNumberColumn("DiscountedSum", QuataVik.SME.Trade.Common.Resources.DiscountSumm, 16, 2, false, false, true, false);
            _discountlogsGrid.AddNumberColumn("Percent", QuataVik.SME.Common.Resources.DiscountPercent, 6, 2, true, false, true, false);
            // The grid is bound to a BindingList, so rows added to or removed from
            // _discountLogsList later show up without rebinding.
            _discountLogsList = new BindingList<DiscountLogRow>();
            _discountlogsGrid.ItemsSource = _discountLogsList;
            _discountlogsGrid.View.AutoWidth = true;
            _discountlogsGrid.IsRequired = false;
            _discountLogsTableView = _discountlogsGrid.View;
            _discountLogsTableView.AllowMoveColumnToDropArea = false;
            _discountLogsTableView.IsColumnMenuEnabled = false;
            _discountLogsTableView.AllowSorting = false;
            _discountLogsTableView.AllowEditing = false;
            // Whether the discount log tab shows depends on _showDiscCalcSteps. The tab is reached
            // through the group's parent; if that parent is not a DXTabItem, the "as" cast yields
            // null and the Visibility assignment throws.
            if (_showDiscCalcSteps)
                (_lgDiscountLogs.Parent as DXTabItem).Visibility = Visibility.Visible;
            else (_lgDiscountLogs.Parent as DXTabItem).Visibility = Visibility.Collapsed;
            LayoutGroup supplierLO = AddTabbedGroup(_tabs, QuataVik.SME.Common.Resources.Supplier, "Supplier", "Tab");
            _supplierName = AddStringControl(supplierLO, Definition.Fields["SupplierName"]);
            _supplierLegalAddress = AddStringControl(supplierLO, Definition.Fields["SupplierLegalAddress"]);
            // The supplier business address picker uses the storages list and accepts up to 100
            // characters.
            _supplierBusinessAddress = AddDropDownCommentControl(supplierLO, Definition.Fields["SupplierBusinessAddress"], new Storages());
            _supplierBusinessAddress.EditKeyValueChanged += new DropDownCommentControl.EditKeyValueChangedEventHandler(new SafeDocumentEventHandler<object>(SupplierBusinessAddress_EditKeyValueChanged, this).Handler);
            _supplierBusinessAddress.MaxLength = 100;
            _supplierSettlAcc = AddDropDownControl(supplierLO, Definition.Fields["SupplierSettlAcc"], new AccountInBanks());
            // CheckValue is turned off for this settlement-account drop-down, and for the buyer's
            // one below.
            _supplierSettlAcc.CheckValue = false;
            _supplierTaxCode = AddStringControl(supplierLO, Definition.Fields["SupplierTaxCode"]);
            // The manager and chief accountant position captions come from their smart enum lists.
            // They are reused for the buyer combo boxes, and because Select is deferred, each use
            // enumerates the list again.
            IEnumerable<string> manPositions = SmartEnum<ManagerPositionsSE, string>.List.Select((row) => row.Caption);
            _supplierMngPost = AddComboBoxControl(supplierLO, Definition.Fields["SupplierMngPost"], manPositions);
            _supplierMngName = AddStringControl(supplierLO, Definition.Fields["SupplierMngName"]);
            IEnumerable<string> accPositions = SmartEnum<ChiefAccPositionsSE, string>.List.Select((row) => row.Caption);
            _supplierChiefAccPost = AddComboBoxControl(supplierLO, Definition.Fields["SupplierChiefAccPost"], accPositions);
            _supplierChiefAccName = AddStringControl(supplierLO, Definition.Fields["SupplierChiefAccName"]);
            _supplierAdditionalData = AddComboBoxControl(supplierLO, Definition.Fields["SupplierAdditionalData"], standardComments);
            LayoutGroup buyerLO = AddTabbedGroup(_tabs, QuataVik.SME.Common.Resources.Buyer, "Buyer", "Tab");
            _buyerName = AddStringControl(buyerLO, Definition.Fields["BuyerName"]);
            _buyerLegalAddress = AddStringControl(buyerLO, Definition.Fields["BuyerLegalAddress"]);
            // The buyer business address combo box starts with no item list.
            _buyerBusinessAddress = AddComboBoxControl(buyerLO, Definition.Fields["BuyerBusinessAddress"], (IEnumerable<string>)null);
            _buyerSettlAcc = AddDropDownControl(buyerLO, Definition.Fields["BuyerSettlAcc"], new PartnerAccountInBank());
            _buyerSettlAcc.CheckValue = false;
            _buyerTaxCode = AddStringControl(buyerLO, Definition.Fields["BuyerTaxCode"]);
            _buyerMngPost = AddComboBoxControl(buyerLO, Definition.Fields["BuyerMngPost"], manPositions);
            _buyerMngName = AddStringControl(buyerLO, Definition.Fields["BuyerMngName"]);
            _buyerChiefAccPost = AddComboBoxControl(buyerLO, Definition.Fields["BuyerChiefAccPost"], accPositions);
            _buyerChiefAccName = AddStringControl(buyerLO, Definition.Fields["BuyerChiefAccName"]);
            _buyerStateRegNum = AddStringControl(buyerLO, Definition.Fields["BuyerStateRegNum"]);
            _buyerIDDocType = AddSmartEnumDropDownControl(buyerLO, Definition.Fields["BuyerIDDocType"], false, true);
            _buyerPassport = AddStringControl(buyerLO, Definition.Fields["BuyerPassport"]);
            _buyerAdditionalData = AddComboBoxControl(buyerLO, Definition.Fields["BuyerAdditionalData"], standardComments);
            _buyerShippingMethod = AddComboBoxControl(buyerLO, Definition.Fields["BuyerShippingMethod"], standardComments);
            LayoutGroup groupAdditional = AddLayoutGroup(buyerLO, LayoutGroupView.GroupBox, Orientation.Vertical, QuataVik.SME.Common.Resources.Additional);
            // The "by whom" combo box offers the captions of all partners in the trade cache, read
            // once when the window is built.
            IEnumerable<string> partnerList = TradeSettings.TradeCacheService.Partner.GetList().Select((row) => row.Caption);
            _byWhomFio = AddComboBoxControl(groupAdditional, Definition.Fields["ByWhomFio"], partnerList);
            _authorizationNumber = AddStringControl(groupAdditional, Definition.Fields["AuthorizationNumber"]);
            _authorizationDate = AddDateControl(groupAdditional, Definition.Fields["AuthorizationDate"]);
            // The additional buyer group can be collapsed and starts collapsed.
            groupAdditional.IsCollapsible = true;
            groupAdditional.IsCollapsed = true;
            // The general tab is selected at open, reached through its DXTabItem parent.
            _tabs.SelectedContainer = (DXTabItem)generalLO.Parent;
            // The info panel's collapsed state is restored from the stored InfoPanelCollapsed
            // value.
            _infoDisplay.IsCollapsed = _infoDisplayControls.InfoPanelCollapsed;
            // ChangeRowInfo is attached directly, without the SafeDocumentEventHandler wrapper
            // used for every other subscription in this method.
            _rowInfoChange += new RowInfoChangeEventHandler(ChangeRowInfo);
        }
    }

}
