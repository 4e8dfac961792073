/*
 * Builds the editing window for a goods return to a supplier: a header row with date and number, a
 * base-document picker, a barcode and code-entry bar, and four tabs. ConstructUI runs the base
 * construction first, then creates each control from the Definition's field and grid definitions
 * and stores it in a field of this partial class. Every event is subscribed through a
 * SafeDocumentEventHandler bound to this window. The goods grid gets its columns, row-operation
 * events and one shared sorting and filtering setup. The partner and contract group is created
 * before the currency and total controls, so it receives them again once they exist.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.PersistableObject;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.DropDown;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;
using static QuataVik.SME.Core.UI.Settings;
using DocumentStateSE = QuataVik.SME.Trade.Common.SmartEnums.DocumentStateSE;
using DocumentTypeSE = QuataVik.SME.Trade.Common.SmartEnums.DocumentTypeSE;

namespace QuataVik.SME.Trade.UI.Documents.Goods
{
    using Common = QuataVik.SME.Common;
    using Resources = QuataVik.SME.Trade.Common.Resources;
    using TradeResources = QuataVik.SME.Trade.Common.Resources;

    public partial class MTReturnToSupplierWindow : TradeDocumentWindow<MTReturnToSupplier>
    {
        protected override void ConstructUI()
        {
            // The base layout must be built first, because every control below is added into the
            // window's layout.
            base.ConstructUI();

            // Horizontal group so the date and document number sit on one row; the right margin on
            // the date separates the two.
            var mainGroup = AddLayoutGroup(null, LayoutGroupView.Group, Orientation.Horizontal);
            _date = AddDateControl(mainGroup, Definition.Fields["DocDate"], false);
            _date.Margin = new Thickness(0, 0, 10, 0);
            _date.EditValueChanged += new SafeDocumentEventHandler<EditValueChangedEventArgs>(Date_EditValueChanged, this).Handler;

            _docNum = AddButtonEditControl(mainGroup, Definition.Fields["DocNum"], 1);
            // Enables the extra button on the number field, which raises MagicClick for
            // next-number suggestions.
            _docNum.AllowMagicButton = true;
            _docNum.MagicToolTip = Common.Resources.DocNextNumbers;
            _docNum.MagicClick += new SafeDocumentEventHandler<MagicClickEventArgs>(DocNum_MagicClick, this).Handler;
            _docNum.EditValueChanged += new SafeDocumentEventHandler<EditValueChangedEventArgs>(DocNum_EditValueChanged, this).Handler;

            // The journal starts filtered to the first allowed base document type, draft or
            // processed state and the current user's documents. The type's string is left-padded
            // to two characters, so a value printing as "7" becomes "07" and "12" stays "12".
            // First() throws InvalidOperationException if BaseDocTypes is empty.
            var refDocDropDownView = new DocumentsJournal(this, ReportTypesSE.AllDocument, Definition.BaseDocTypes) { DocType = Definition.BaseDocTypes.First().ToString().PadLeft(2, '0'), DocState = DocumentStateSE.DraftOrProcessed.ValueUI, DocOwner = LoginService.UserName };
            _baseDocumentControl = AddDropDownCommentControl(null, Common.Resources.BaseDoc, false, refDocDropDownView, 50, HorizontalAlignment.Stretch, "BaseDocumentControl");
            _baseDocumentControl.ShowClearButton = true;
            _baseDocumentControl.ShowSearchButton = true;
            // With typing disabled, the base document can only be set through the drop-down or
            // search, or emptied with the clear button, each routed to its own handler below.
            _baseDocumentControl.IsTextEditable = false;
            _baseDocumentControl.ClickDropDown += new SafeDocumentEventHandler<DropDownControlEventArgs>(BaseDocument_ClickDropDown, this).Handler;
            _baseDocumentControl.EditKeyValueChanged += new SafeDocumentEventHandler<EditKeyValueChangedEventArgs>(BaseDocument_EditKeyValueChanged, this).Handler;
            _baseDocumentControl.BtnClearClicked += new SafeDocumentEventHandler<EditKeyValueChangedEventArgs>(BaseDocumentDelete_Click, this).Handler;
            _baseDocumentControl.BtnSearchClicked += new SafeDocumentEventHandler<EditKeyValueChangedEventArgs>(BaseDocumentSearch_Click, this).Handler;

            var barCodeGroup = AddLayoutGroup(null, LayoutGroupView.Group, Orientation.Horizontal);
            // The " (F2)" suffix shows the keyboard shortcut in the caption; entered codes are
            // processed in BarCode_KeyDown.
            _barCode = AddStringControl(barCodeGroup, string.Concat(Common.Resources.BarCode, " (F2)"), false, 20);
            _barCode.KeyDown += new SafeDocumentEventHandler<KeyEventArgs>(BarCode_KeyDown, this).Handler;
            _barCode.NullText = TradeResources.BarCodeAndCodeInputNullText;
            // One caption string serves as both the button text and its tooltip.
            var caption = string.Concat(TradeResources.cmdCodeEnter, " (F8)");
            _codeEnter = AddButton(barCodeGroup, null, caption, null, caption);
            _codeEnter.Margin = new Thickness(0, 0, 18, 0);
            _codeEnter.Click += new SafeDocumentEventHandler<RoutedEventArgs>(CodeEnter_Click, this).Handler;

            _tabs = AddTabControl(null);
            var mainTab = AddTabbedGroup(_tabs, Common.Resources.General, "General", "Tab");
            // At this point _currCode and _totalSumma have not yet been assigned in this method;
            // they are handed to the container again near the end, after they are created.
            _supplierContractContainer = AddPartnerContractGroupControls(mainTab, (PartnerContractGroupDefinition)Definition.Fields["PartnerContractGroup"], _date, _currCode, docSummaControl: _totalSumma);
            _supplierContractContainer.PartnerCodeEditValueChanged += new SafeDocumentEventHandler<EditValueChangedEventArgs>(SupplierCodeEditValueChanged, this).Handler;
            _supplierContractContainer.PartnerCodeEditAdditionalValueChanged += new SafeDocumentEventHandler<EventArgs>(SupplierCode_EditAdditionalValueChanged, this).Handler;
            _supplierContractContainer.ContractCodeEditValueChanged += new SafeDocumentEventHandler<EventArgs>(SupplierContractCodeEditValueChanged, this).Handler;

            var bookGroup = AddLayoutGroup(mainTab, LayoutGroupView.Group, Orientation.Horizontal);
            // Book number, page and line share one horizontal row.
            _supBook = AddStringControl(bookGroup, Definition.Fields["BookNum"]);
            _supBookPage = AddNumericControl(bookGroup, Definition.Fields["BookPage"], true);
            _supBookRow = AddNumericControl(bookGroup, Definition.Fields["BookLine"], true);

            _salesConsultant = AddDropDownControl(mainTab, Definition.Fields["SalesConsultant"], new Employees(), true, true);

            var baseDocInvoiceTaxNumberGroup = AddLayoutGroup(mainTab, LayoutGroupView.Group, Orientation.Horizontal);
            _baseDocTaxInvoiceSeries = AddStringControl(baseDocInvoiceTaxNumberGroup, Definition.Fields["BaseDocInvoiceSeries"]);
            _baseDocTaxInvoiceNumber = AddStringControl(baseDocInvoiceTaxNumberGroup, Definition.Fields["BaseDocInvoiceNumber"]);
            _baseDocTaxInvoiceDate = AddDateControl(mainTab, Definition.Fields["BaseDocInvoiceDate"], false);

            var taxInvoiceNUmberGroup = AddLayoutGroup(mainTab, LayoutGroupView.Group, Orientation.Horizontal);
            _taxInvoiceSeries = AddStringControl(taxInvoiceNUmberGroup, Definition.Fields["TaxInvoiceSeries"]);
            _taxInvoiceNumber = AddStringControl(taxInvoiceNUmberGroup, Definition.Fields["TaxInvoiceNumber"]);

            // The comment combo is pre-filled with the captions of the standard comments cached by
            // the trade settings service.
            _comment = AddComboBoxControl(mainTab, Definition.Fields["Comment"], TradeSettings.TradeCacheService.StandardComments.GetCaptionsList());

            _owner = AddDropDownControl(mainTab, Definition.Fields["Owner"], new UsersFilter());
            _owner.CodeWidth = 12;
            _owner.ShowComment = false;
            // Shrinks the owner's code editor to its minimum width; with the comment hidden, only
            // the narrow code field is shown.
            _owner.InnerCodeEdit.Width = _owner.InnerCodeEdit.MinWidth;
            // For non-administrators, when parameters deny access to other owners' documents, the
            // whole parent layout item is collapsed, caption included. Parent must be a UIElement,
            // or the cast throws.
            if (!LoginService.IsAdmin && ParametersService.DenyAccessToOtherOwnerDocs())
                ((UIElement)_owner.Parent).Visibility = Visibility.Collapsed;

            var mtListTab = AddTabbedGroup(_tabs, TradeResources.MTLIST, "MtList", "Tab");
            // The goods-list tab was just added, so it is the last item and Count - 1 is its
            // index. With only the General tab before it, this gives 1.
            _priceListTabControlIndex = _tabs.Items.Count - 1;

            var currGroup = AddLayoutGroup(mtListTab, LayoutGroupView.Group, Orientation.Horizontal);
            // The currency and discount controls share one row, and the discount is aligned right.
            _currCode = AddDropDownControl(currGroup, Definition.Fields["CurrCode"], new Currency(true, false, ""));
            _currCode.EditValueChanged += new SafeDocumentEventHandler<EditValueChangedEventArgs>(CurrCode_EditValueChanged, this).Handler;
            _discountPercent = AddNumericControl(currGroup, Definition.Fields["Discount"], true, HorizontalAlignment.Right);
            _discountPercent.EditValueChanged += new SafeDocumentEventHandler<EditValueChangedEventArgs>(DiscountPercent_EditValueChanged, this).Handler;

            // The exchange rate, VAT type, price type and storage follow directly under the
            // currency row. Changes to VAT type, price type and storage each go to their own
            // handler.
            _currExChngRate = AddExchangeRateControl(mtListTab, Definition.Fields["ExchangeRate"]);
            _vatType = AddDropDownControl(mtListTab, Definition.Fields["VATType"], new VATTypes(false));
            _vatType.EditValueChanged += new SafeDocumentEventHandler<EditValueChangedEventArgs>(VATType_EditValueChanged, this).Handler;
            _priceListType = AddDropDownControl(mtListTab, Definition.Fields["PriceListType"], new PriceTypes());
            _priceListType.EditValueChanged += new SafeDocumentEventHandler<EditValueChangedEventArgs>(PriceListType_EditValueChanged, this).Handler;
            _storage = AddDropDownControl(mtListTab, Definition.Fields["Storage"], new Storages());
            _storage.EditValueChanged += new SafeDocumentEventHandler<EditValueChangedEventArgs>(Storage_EditValueChanged, this).Handler;
            // The grid fills the rest of the tab in both directions; its Name identifies it in the
            // visual tree.
            _mtRetToSupGrid = AddGrid(mtListTab, Definition.Grids["MTList"], HorizontalAlignment.Stretch, VerticalAlignment.Stretch);
            _mtRetToSupGrid.Name = "MTRetToSupGrid";
            _viewAvailAndTurn = _mtRetToSupGrid.AddButton(null, TradeResources.AvailAndTurn, TradeResources.AvailabilityAndTurn, 130);
            _viewAvailAndTurn.Click += new SafeDocumentEventHandler<RoutedEventArgs>(ViewAvailAndTurn_Click, this).Handler;
            _filteredSearch = _mtRetToSupGrid.AddButton(null, TradeResources.GroupAddition, TradeResources.GroupAddition, 130);
            _filteredSearch.Click += new SafeDocumentEventHandler<RoutedEventArgs>(FilteredSearch_Click, this).Handler;
            // The button that fills the latest purchase prices is only added when the parameters
            // allow goods cost to be shown in reports and documents. Otherwise
            // _fillLatestPurchasePrices is not set here.
            if (ParametersService.ShowGoodsCostInReportsAndDocs())
            {
                _fillLatestPurchasePrices = _mtRetToSupGrid.AddButton(null, TradeResources.FillLatestPurchasePrices, TradeResources.FillLatestPurchasePrices, 265);
                _fillLatestPurchasePrices.Click += new SafeDocumentEventHandler<RoutedEventArgs>(FillFromLastPurchase_Click, this).Handler;
            }
            // AllowMoveUp and AllowMoveDown enable the row moves whose MovingRowUp and
            // MovingRowDown events are handled below.
            _mtRetToSupGrid.IsRequired = true;
            _mtRetToSupGrid.AllowMoveUp = true;
            _mtRetToSupGrid.AllowMoveDown = true;

            _mtRetToSupGrid.ToolTip = TradeResources.MTLIST;

            _mtRetToSupTableView = _mtRetToSupGrid.View;
            _mtRetToSupTableView.CellValueChanged += new SafeDocumentEventHandler<CellValueChangedEventArgs>(MTRetToSupTableView_CellValueChanged, this).Handler;

            // Unlike the other wrappers, this one is kept in a field, so the same Handler delegate
            // stays reachable after construction.
            _focusedRowHandleChangedEvent = new SafeDocumentEventHandler<FocusedRowHandleChangedEventArgs>(MTRetToSupTableView_FocusedRowHandleChanged, this);
            _mtRetToSupTableView.FocusedRowHandleChanged += _focusedRowHandleChangedEvent.Handler;

            _mtRetToSupGrid.AddRowIndicator();

            // Columns appear in the order they are added: storage, code, name, unit code, unit,
            // quantity, prices, discount, sums, VAT and party.
            _storageCol = _mtRetToSupGrid.AddDropDownColumn(Definition.Grids["MTList"].Columns["Storage"], new Storages());
            _mtCodeCol = _mtRetToSupGrid.AddDropDownColumn(Definition.Grids["MTList"].Columns["MTCode"], new GoodsFilter(true), true);
            _mtCodeCol.Width = 125;
            // The name column is read-only; users change the row's goods through the code column
            // instead.
            var mtNameColumn = _mtRetToSupGrid.AddStringColumn(Definition.Grids["MTList"].Columns["MTName"], true);
            mtNameColumn.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
            mtNameColumn.Width = 225;
            _unitCodeCol = _mtRetToSupGrid.AddDropDownColumn(Definition.Grids["MTList"].Columns["UnitCode"], glyphKind: GlyphKind.Cancel);
            // The unit text column is read-only, so the unit can only be changed through the
            // unit-code drop-down.
            _unitCol = _mtRetToSupGrid.AddStringColumn(Definition.Grids["MTList"].Columns["UnitBrief"], true);
            _unitCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
            _quantityCol = _mtRetToSupGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["Quantity"]);
            _priceCol = _mtRetToSupGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["Price"]);
            _discountCol = _mtRetToSupGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["Discount"]);
            _discountPriceCol = _mtRetToSupGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["DiscountPrice"]);
            _summaCol = _mtRetToSupGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["Summa"]);
            // Sale price and sale sum are shown but not editable.
            _salePriceCol = _mtRetToSupGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["SalePrice"], false, true, true);
            _salePriceCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
            _saleSummaCol = _mtRetToSupGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["SaleSumma"]);
            _saleSummaCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
            _vatCol = _mtRetToSupGrid.AddBooleanColumn(Definition.Grids["MTList"].Columns["VAT"]);
            _vatCol.Width = 45;
            // The party column is bound to the PartyMethodName property by name rather than
            // through a grid definition. Its settings must be ButtonEditSettings or the cast
            // throws. Typing is disabled, so a party is chosen through the drop-down.
            _partyCol = _mtRetToSupGrid.AddDropDownColumn("PartyMethodName", Common.Resources.Party, 19, glyphKind: GlyphKind.Apply);
            ((ButtonEditSettings)_partyCol.EditSettings).IsTextEditable = false;

            // The row collection starts empty; rows are added through the grid events subscribed
            // below.
            _mtRetToSupList = new ObservableCollection<MTRetToSupSpecificationRow>();

            // Each grid row operation is routed to its own handler, including the dialog-based
            // variants of adding, duplicating and editing.
            _mtRetToSupGrid.AddingRow += new SafeDocumentEventHandler<DocumentGridAddingRowEventArgs>(MTRetToSupGrid_AddingRow, this).Handler;
            _mtRetToSupGrid.AddingRowWithDialog += new SafeDocumentEventHandler<DocumentGridAddingRowEventArgs>(MTRetToSupGrid_AddingRowWithDialog, this).Handler;
            _mtRetToSupGrid.DuplicatingRowWithDialog += new SafeDocumentEventHandler<DocumentGridDuplicatingRowEventArgs>(MTRetToSupGrid_DuplicatingRowWithDialog, this).Handler;
            _mtRetToSupGrid.EditingRowWithDialog += new SafeDocumentEventHandler<DocumentGridEditingRowEventArgs>(MTRetToSupGrid_EditingRowWithDialog, this).Handler;
            _mtRetToSupGrid.ClickDropDown += new SafeDocumentEventHandler<DocumentGridClickDropDownEventArgs>(MTRetToSupGrid_ClickDropDown, this).Handler;
            _mtRetToSupGrid.DeletedRow += new SafeDocumentEventHandler<EventArgs>(MTRetToSupGrid_DeletedRow, this).Handler;
            _mtRetToSupGrid.DeletingRow += new SafeDocumentEventHandler<DocumentGridDeletingRowEventArgs>(MTRetToSupGrid_DeletingRow, this).Handler;
            _mtRetToSupGrid.DuplicatingRow += new SafeDocumentEventHandler<DocumentGridDuplicatingRowEventArgs>(MTRetToSupGrid_DuplicatingRow, this).Handler;
            _mtRetToSupGrid.MovingRowUp += new SafeDocumentEventHandler<DocumentGridMovingRowUpOrDownEventArgs>(MTRetToSupGrid_MovingRowUp, this).Handler;
            _mtRetToSupGrid.MovingRowDown += new SafeDocumentEventHandler<DocumentGridMovingRowUpOrDownEventArgs>(MTRetToSupGrid_MovingRowDown, this).Handler;
            _mtRetToSupGrid.RefreshButtons += new SafeDocumentEventHandler<EventArgs>(MTRetToSupGrid_RefreshButtons, this).Handler;

            // Runs after all columns are added, so each column gets sorting and checked-list
            // filtering. A column added after this loop would not get these settings.
            foreach (var column in _mtRetToSupGrid.Grid.Columns)
            {
                column.AllowSorting = DevExpress.Utils.DefaultBoolean.True;
                column.AllowColumnFiltering = DevExpress.Utils.DefaultBoolean.True;
                column.FilterPopupMode = FilterPopupMode.CheckedList;
            }

            // The VAT sum and document total are right-aligned under the grid.
            _vatSumma =
                AddNumericControl(mtListTab, Definition.Fields["SummVAT"], true, horizontalAlignment: HorizontalAlignment.Right);
            _totalSumma = AddNumericControl(mtListTab, Definition.Fields["Summ"], true, horizontalAlignment: HorizontalAlignment.Right);

            // Hands the now-created total and currency controls to the partner and contract group,
            // which first received them before they were assigned.
            _supplierContractContainer.DocSummaControl = _totalSumma;
            _supplierContractContainer.DocCurrCodeControl = _currCode;

            // The info panel is built inside the goods-list tab, under the grid, and its display
            // and item-name parts are cached in fields for later use.
            _infoDisplayControls = new(this, DocumentTypeSE.MTReturnToSupplier, false, true, true, false, false, false, 22);
            _infoDisplayControls.ConstructUI(mtListTab);
            _infoDisplay = _infoDisplayControls.InfoDisplay;
            _infoItemName = _infoDisplayControls.InfoItemName;

            _infoDisplay.Collapsed += new SafeDocumentEventHandler<EventArgs>(InfoDisplay_Collapsed, this).Handler;

            // The tab captioned with the Supplier resource holds the Buyer fields, and the tab
            // captioned Buyer holds the Supplier fields.
            var supTab = AddTabbedGroup(_tabs, Common.Resources.Supplier, "Supplier", "Tab");
            _buyerName = AddStringControl(supTab, Definition.Fields["BuyerName"]);
            _buyerLegalAddress = AddStringControl(supTab, Definition.Fields["BuyerLegalAddress"]);
            // The business-address combo starts with no item list.
            _buyerBusinessAddress = AddComboBoxControl(supTab, Definition.Fields["BuyerBusinessAddress"], (IEnumerable<string>)null);
            _buyerSettlAcc = AddDropDownControl(supTab, Definition.Fields["BuyerSettlAcc"], new PartnerAccountInBank());
            _buyerSettlAcc.CheckValue = false;
            _buyerTaxCode = AddStringControl(supTab, Definition.Fields["BuyerTaxCode"]);
            // This is a deferred LINQ query, reused for both manager-position combos; each
            // enumeration reads ManagerPositionsSE.List again. The chief-accountant positions in
            // dd2 work the same way.
            var dd = ManagerPositionsSE.List.Select(row => row.Caption);
            _buyerMngPost = AddComboBoxControl(supTab, Definition.Fields["BuyerMngPost"], dd);
            _buyerMngName = AddStringControl(supTab, Definition.Fields["BuyerMngName"]);
            var dd2 = ChiefAccPositionsSE.List.Select(row => row.Caption);
            _buyerChiefAccPost = AddComboBoxControl(supTab, Definition.Fields["BuyerChiefAccPost"], dd2);
            _buyerChiefAccName = AddStringControl(supTab, Definition.Fields["BuyerChiefAccName"]);
            _buyerStateRegNum = AddStringControl(supTab, Definition.Fields["BuyerStateRegNum"]);
            _buyerPassport = AddStringControl(supTab, Definition.Fields["BuyerPassport"]);

            var buyerTab = AddTabbedGroup(_tabs, Common.Resources.Buyer, "Buyer", "Tab");
            _supplierName = AddStringControl(buyerTab, Definition.Fields["SupplierName"]);
            _supplierLegalAddress = AddStringControl(buyerTab, Definition.Fields["SupplierLegalAddress"]);
            // The business address is picked from the storages list and capped at 100 characters.
            _supplierBusinessAddress = AddDropDownCommentControl(buyerTab, Definition.Fields["SupplierBusinessAddress"], new Storages());
            _supplierBusinessAddress.MaxLength = 100;
            // As with the other settlement account, CheckValue is turned off for this drop-down.
            _supplierSettlAcc = AddDropDownControl(buyerTab, Definition.Fields["SupplierSettlAcc"], new AccountInBanks(true));
            _supplierSettlAcc.CheckValue = false;
            _supplierTaxCode = AddStringControl(buyerTab, Definition.Fields["SupplierTaxCode"]);
            _supplierMngPost = AddComboBoxControl(buyerTab, Definition.Fields["SupplierMngPost"], dd);
            _supplierMngName = AddStringControl(buyerTab, Definition.Fields["SupplierMngName"]);
            _supplierChiefAccPost = AddComboBoxControl(buyerTab, Definition.Fields["SupplierChiefAccPost"], dd2);
            _supplierChiefAccName = AddStringControl(buyerTab, Definition.Fields["SupplierChiefAccName"]);

            // The panel's collapsed state is set from the stored value only after all tabs are
            // built.
            _infoDisplay.IsCollapsed = _infoDisplayControls.InfoPanelCollapsed;

            // This subscription is not wrapped in SafeDocumentEventHandler, unlike the control
            // events above.
            RowInfoChange += ChangeRowInfo;
        }
    }
}
