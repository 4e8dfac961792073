/*
 * Builds the screen of the retail goods invoice window on top of the base invoice window.
 * ConstructUI first lets the base class build its part. It then adds a header row for date,
 * number, base document and storage, a barcode and code entry row, and a tab control with General,
 * item list, Supplier and Buyer tabs. Each control is bound to a field or grid column from
 * Definition, and each handler is wrapped in a SafeDocumentEventHandler tied to this window before
 * it is attached. The created controls go into fields of the partial class for later use, and
 * _useDiscount, _allowChangeSalePrices and _allowChangeDiscountPrices are read here, so they must
 * be set before this runs.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models.SmartEnums;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.PersistableObject;
using QuataVik.SME.Core.UI.SmartEnums;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Documents.Definition;
using QuataVik.SME.Trade.Common.Models;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.PersistableObject;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.DropDown;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DocumentStateSE = QuataVik.SME.Trade.Common.SmartEnums.DocumentStateSE;

namespace QuataVik.SME.Trade.UI.Documents.Goods
{
    public partial class MTInvoiceRetailWindow : MTInvoiceBaseWindow<Common.Models.Documents.MTInvoiceRetail>
    {
        /// <summary>
        /// Several steps depend on earlier ones: _date must exist before the partner-contract group
        /// receives it, and _totalSumma and _currCode are handed to that group only after they are
        /// created.
        /// </summary>
        protected override void ConstructUI()
        {
            // The base layout is built first, and the controls below are added after it.
            base.ConstructUI();

            // Строка ввода даты и номера
            var buttonGroup = AddLayoutGroup();

            // The date control comes first because the partner and contract group created later is
            // given it.
            _date = AddDateControl(buttonGroup, Definition.Fields["DocDate"]);
            // A right margin of 10 keeps the date apart from the number editor in the same row.
            _date.Margin = new Thickness(0, 0, 10, 0);

            _docNum = AddButtonEditControl(buttonGroup, Definition.Fields["DocNum"], 1);
            // The magic button's tooltip refers to next document numbers, and DocNum_MagicClick
            // handles its click; typed changes to the number go to DocNum_EditValueChanged.
            _docNum.MagicClick += new SafeDocumentEventHandler<MagicClickEventArgs>(DocNum_MagicClick, this).Handler;
            _docNum.EditValueChanged += new SafeDocumentEventHandler<EditValueChangedEventArgs>(DocNum_EditValueChanged, this).Handler;
            _docNum.AllowMagicButton = true;
            _docNum.MagicToolTip = SME.Common.Resources.DocNextNumbers;

            // The journal lists only the base document types of the definition, so Definition must
            // be a TradeDocDefinition or the cast throws InvalidCastException.
            var baseDocumentsJournal = new DocumentsJournal(this, Common.SmartEnums.ReportTypesSE.AllDocument, ((TradeDocDefinition)Definition).BaseDocTypes)
            {
                // The journal starts filtered on the first base type, padded to two characters
                // with leading zeros, so a type printing as "5" becomes "05"; First() throws if
                // BaseDocTypes is empty. Only draft or processed documents are shown.
                DocType = ((TradeDocDefinition)Definition).BaseDocTypes.First().ToString().PadLeft(2, '0'),
                DocState = DocumentStateSE.DraftOrProcessed.ValueUI
            };

            // Passing null as the group leaves placement to the helper, and the same holds for
            // _storage. The control is named BaseDocumentControl, and up to 50 characters of detail
            // name are shown.
            _baseDocumentControl = AddDropDownCommentControl(null, SME.Common.Resources.BaseDoc, false, baseDocumentsJournal, 50, name: "BaseDocumentControl");
            // Opening the list, picking a value, clearing and searching each get their own
            // handler.
            _baseDocumentControl.ClickDropDown += new SafeDocumentEventHandler<DropDownControlEventArgs>(BaseDocumentControl_ClickDropDown, this).Handler;
            _baseDocumentControl.EditKeyValueChanged += new SafeDocumentEventHandler<EditKeyValueChangedEventArgs>(BaseDocumentControl_EditKeyValueChanged, this).Handler;
            _baseDocumentControl.BtnClearClicked += new SafeDocumentEventHandler<EditKeyValueChangedEventArgs>(BaseDocumentDelete_Click, this).Handler;
            _baseDocumentControl.BtnSearchClicked += new SafeDocumentEventHandler<EditKeyValueChangedEventArgs>(BaseDocumentSearch_Click, this).Handler;
            _baseDocumentControl.ShowClearButton = true;
            _baseDocumentControl.ShowSearchButton = true;
            // Text cannot be typed, so the base document changes only through the drop-down, the
            // search button or the clear button.
            _baseDocumentControl.IsTextEditable = false;

            // Storage changes are routed to Storage_EditValueChanged.
            _storage = AddDropDownControl(null, Definition.Fields["Storage"], new Storages(true, null), false);
            _storage.EditValueChanged += new SafeDocumentEventHandler<EditValueChangedEventArgs>(Storage_EditValueChanged, this).Handler;

            // Строка ввода штриход кода и кода 
            var itemGroup = AddLayoutGroup();
            // The F2 hint is only part of the caption; the keys typed into the field are handled
            // in BarCode_KeyDown.
            _barCode = AddStringControl(itemGroup, $"{SME.Common.Resources.BarCode} (F2)", false, 20);
            _barCode.KeyDown += new SafeDocumentEventHandler<KeyEventArgs>(BarCode_KeyDown, this).Handler;
            // Хинт на штрихкоде
            _barCode.NullText = Common.Resources.BarCodeAndCodeInputNullText;

            var cmdEnter = $"{Common.Resources.cmdCodeEnter} (F8)";
            _codeEnter = AddButton(itemGroup, null, cmdEnter, null, cmdEnter, true);
            // A right margin of 18 separates the code-entry button from what follows in the row.
            _codeEnter.Margin = new Thickness(0, 0, 18, 0);
            _codeEnter.Click += new SafeDocumentEventHandler<RoutedEventArgs>(BE_CodeEnter_Click, this).Handler;

            // Вкладки
            _tabs = AddTabControl();

            // The General tab holds the sale conditions, tax invoice data, consultant, comment and
            // owner.
            var generalTab = AddTabbedGroup(_tabs, SME.Common.Resources.General, "General");


            // Условия продажи
            _partnerContractContainer = AddPartnerContractGroupControls(generalTab, (PartnerContractGroupDefinition)Definition.Fields["PartnerContractGroup"], _date, null, null);
            // Partner and contract changes go to three separate handlers, and the group works with
            // the header date passed in above.
            _partnerContractContainer.PartnerCodeEditValueChanged += new SafeDocumentEventHandler<EditValueChangedEventArgs>(PartnerCodeEditValueChanged, this).Handler;
            _partnerContractContainer.PartnerCodeEditAdditionalValueChanged += new SafeDocumentEventHandler<EventArgs>(PartnerCodeEditAdditionalValueChanged, this).Handler;
            _partnerContractContainer.ContractCodeEditValueChanged += new SafeDocumentEventHandler<EventArgs>(ContractCodeEditValueChanged, this).Handler;
            // Changes of the exported type are routed to ExportedType_EditValueChanged.
            _exportedType = AddSmartEnumDropDownControl(generalTab, Definition.Fields["ExportedType"]);
            _exportedType.EditValueChanged += new SafeDocumentEventHandler<EditValueChangedEventArgs>(ExportedType_EditValueChanged, this).Handler;

            // The tax invoice series and number are placed in a group of their own.
            var numGroup = AddLayoutGroup(generalTab);
            _taxInvoiceSeries = AddStringControl(numGroup, Definition.Fields["TaxInvoiceSeries"], HorizontalAlignment.Left);

            _taxInvoiceNumber = AddButtonEditControl(numGroup, Definition.Fields["TaxInvoiceNumber"], 1);

            // The tax invoice number gets the same magic button and next-numbers tooltip as the
            // document number.
            _taxInvoiceNumber.AllowMagicButton = true;
            _taxInvoiceNumber.MagicToolTip = SME.Common.Resources.DocNextNumbers;

            _taxInvoiceDate = AddDateControl(generalTab, Definition.Fields["InvoiceDate"]);
            _salesConsultant = AddDropDownControl(generalTab, Definition.Fields["SalesConsultant"], new Employees(), true, true, HorizontalAlignment.Left);
            // The standard comment captions from the trade cache are read once and reused as the
            // item list of the Comment, supplier and buyer additional data, and shipping method
            // combo boxes.
            var comments = TradeSettings.TradeCacheService.StandardComments.GetCaptionsList();
            _comment = AddComboBoxControl(generalTab, Definition.Fields["Comment"], comments);
            _owner = AddDropDownControl(generalTab, Definition.Fields["Owner"], new UsersFilter(), false, true, HorizontalAlignment.Left);
            // The owner shows only its code: the code is 12 wide, the comment is hidden and the
            // inner editor is shrunk to its minimum width.
            _owner.CodeWidth = 12;
            _owner.ShowComment = false;
            _owner.InnerCodeEdit.Width = _owner.InnerCodeEdit.MinWidth;
            // For users who are not admins, when the parameter denies access to other owners'
            // documents, the whole owner row is collapsed; the cast throws if the control's parent
            // is not a LayoutItemWithRequired.
            if (!Settings.LoginService.IsAdmin && Settings.ParametersService.DenyAccessToOtherOwnerDocs())
                ((LayoutItemWithRequired)_owner.Parent).Visibility = Visibility.Collapsed;

            //Состав
            var invoicesGroup = AddTabbedGroup(_tabs, SME.Common.Resources.ItemList, "MtList");

            // Taken right after the item list tab is added, this is that tab's position; if the
            // tab control held only General before, Count is 2 and the index is 1.
            _priceListTabControlIndex = _tabs.Items.Count - 1;
            var invoiceRetailGroup = AddLayoutGroup(invoicesGroup);

            // Two vertical groups side by side: the first holds currency, VAT type and deal type,
            // the second the discount percent.
            var layoutGruopExt = AddLayoutGroup(invoiceRetailGroup, LayoutGroupView.Group, Orientation.Vertical);
            var priceGroup = AddLayoutGroup(invoiceRetailGroup, LayoutGroupView.Group, Orientation.Vertical);

            // This currency control is also handed to the partner-contract group further down.
            _currCode = AddDropDownControl(layoutGruopExt, Definition.Fields["CurrCode"], new Currency(true), false, true, HorizontalAlignment.Stretch);

            _discountPercent = AddNumericControl(priceGroup, Definition.Fields["Discount"]);
            // The discount handler is kept in a field rather than created inline, so the same
            // Handler delegate remains reachable after construction.
            _discountPercentEventHandler = new SafeDocumentEventHandler<EditValueChangedEventArgs>(DiscountPercent_EditValueChanged, this);
            _discountPercent.EditValueChanged += _discountPercentEventHandler.Handler;
            _vatType = AddDropDownControl(layoutGruopExt, Definition.Fields["VATType"], new VATTypes(), false, true);
            _vatType.EditValueChanged += new SafeDocumentEventHandler<EditValueChangedEventArgs>(VATType_EditValueChanged, this).Handler;
            // Deal types come from AccDealTypesSE with ValueUI as the stored value.
            _dealType = AddDropDownControl(layoutGruopExt, Definition.Fields["DealType"], new SmartEnum(typeof(AccDealTypesSE), valueMember: ValueMember.ValueUI), false, true, HorizontalAlignment.Left);
            _dealType.EditValueChanged += new SafeDocumentEventHandler<EditValueChangedEventArgs>(DealType_EditValueChanged, this).Handler;
            _dealType.ClickDropDown += new SafeDocumentEventHandler<DropDownControlEventArgs>(DealType_ClickDropDown, this).Handler;

            // The grid is bound to the MTList grid definition and is marked required, and rows can
            // be moved, duplicated, added, edited and deleted, each with its own handler.
            _invoiceRetailGrid = AddGrid(invoicesGroup, Definition.Grids["MTList"], HorizontalAlignment.Stretch, VerticalAlignment.Stretch);
            _invoiceRetailGrid.IsRequired = true;
            _invoiceRetailGrid.AllowMoveUp = true;
            _invoiceRetailGrid.AllowMoveDown = true;
            _invoiceRetailGrid.AllowDuplicate = true;
            _invoiceRetailGrid.AddingRow += new SafeDocumentEventHandler<DocumentGridAddingRowEventArgs>(MTinvoiceRetailGrid_AddingRow, this).Handler;
            _invoiceRetailGrid.AddingRowWithDialog += new SafeDocumentEventHandler<DocumentGridAddingRowEventArgs>(MTInvoiceRetailGrid_AddingRowWithDialog, this).Handler;
            _invoiceRetailGrid.DuplicatingRowWithDialog += new SafeDocumentEventHandler<DocumentGridDuplicatingRowEventArgs>(MTInvoiceRetailGrid_DuplicatingRowWithDialog, this).Handler;
            _invoiceRetailGrid.EditingRowWithDialog += new SafeDocumentEventHandler<DocumentGridEditingRowEventArgs>(MTInvoiceRetailGrid_EditingRowWithDialog, this).Handler;
            _invoiceRetailGrid.ClickDropDown += new SafeDocumentEventHandler<DocumentGridClickDropDownEventArgs>(MTInvoiceRetailGrid_ClickDropDown, this).Handler;
            _invoiceRetailGrid.DeletedRow += new SafeDocumentEventHandler<EventArgs>(MTinvoiceRetailGrid_DeletedRow, this).Handler;
            _invoiceRetailGrid.DeletingRow += new SafeDocumentEventHandler<DocumentGridDeletingRowEventArgs>(MTinvoiceRetailGrid_DeletingRow, this).Handler;
            _invoiceRetailGrid.DuplicatingRow += new SafeDocumentEventHandler<DocumentGridDuplicatingRowEventArgs>(MTinvoiceRetailGrid_DuplicatingRow, this).Handler;
            _invoiceRetailGrid.MovingRowUp += new SafeDocumentEventHandler<DocumentGridMovingRowUpOrDownEventArgs>(MTinvoiceRetailGrid_MovingRowUp, this).Handler;
            _invoiceRetailGrid.MovingRowDown += new SafeDocumentEventHandler<DocumentGridMovingRowUpOrDownEventArgs>(MTinvoiceRetailGrid_MovingRowDown, this).Handler;
            _invoiceRetailGrid.RefreshButtons += new SafeDocumentEventHandler<EventArgs>(MTInvoiceRetailGrid_RefreshButtons, this).Handler;

            // View events follow focus moves and cell edits, and ShowingEditor lets its handler
            // decide per cell whether an editor opens.
            _invoiceRetailTableView = _invoiceRetailGrid.View;
            _invoiceRetailTableView.FocusedRowHandleChanged += new SafeDocumentEventHandler<FocusedRowHandleChangedEventArgs>(MTinvoiceRetailTableView_FocusedRowHandleChangedEventArgs, this).Handler;
            _invoiceRetailTableView.CellValueChanged += new SafeDocumentEventHandler<CellValueChangedEventArgs>(MTInvoiceRetailTableView_CellValueChanged, this).Handler;
            _invoiceRetailTableView.ShowingEditor += new SafeDocumentEventHandler<ShowingEditorEventArgs>(MTInvoiceRetailTableView_ShowingEditor, this).Handler;

            _invoiceRetailGrid.ToolTip = SME.Common.Resources.ItemList;

            // Buttons on the grid toolbar; the last number passed is the button width.
            _viewAvailAndTurn = _invoiceRetailGrid.AddButton(null, Common.Resources.AvailAndTurn, Trade.Common.Resources.AvailabilityAndTurn, 130);
            _viewAvailAndTurn.Click += new SafeDocumentEventHandler<RoutedEventArgs>(ViewAvailAndTurn_Click, this).Handler;

            _complect = _invoiceRetailGrid.AddButton("fill_down_16.svg", SME.Common.Resources.Complect, SME.Common.Resources.Complect, 90);
            _complect.Click += new SafeDocumentEventHandler<RoutedEventArgs>(Complect_Click, this).Handler;

            // The discount button exists only when discounts are in use, so _discount stays unset
            // otherwise.
            if (_useDiscount)
            {
                _discount = _invoiceRetailGrid.AddButton("fill_down_16.svg", Common.Resources.GiveDiscount, Common.Resources.GiveDiscount, 90);
                _discount.Click += new SafeDocumentEventHandler<RoutedEventArgs>(Discount_Click, this).Handler;
            }

            // The group addition button gets an empty tooltip.
            _filteredSearch = _invoiceRetailGrid.AddButton(Common.Resources.GroupAddition, Common.Resources.GroupAddition, string.Empty, 130);
            _filteredSearch.Click += new SafeDocumentEventHandler<RoutedEventArgs>(FilteredSearch_Click, this).Handler;

            _actualQuantitiesCheck = _invoiceRetailGrid.AddButton("cheked_all_16.svg", Common.Resources.ActualQuantitiesCheck, Common.Resources.ActualQuantitiesCheck, 255);
            _actualQuantitiesCheck.Click += new SafeDocumentEventHandler<RoutedEventArgs>(ActualQuantitiesCheck_Click, this).Handler;

            // Adds the row indicator column, 35 wide.
            _invoiceRetailGrid.AddRowIndicator(35);

            // Item codes are picked through a goods filter.
            _itemCodeCol = _invoiceRetailGrid.AddDropDownColumn(Definition.Grids["MTList"].Columns["ItemCode"], new GoodsFilter(true), true, true);
            _itemCodeCol.Width = 125;

            _itemNameCol = _invoiceRetailGrid.AddStringColumn(Definition.Grids["MTList"].Columns["ItemName"]);
            _itemNameCol.Width = 225;

            _unitCodeCol = _invoiceRetailGrid.AddDropDownColumn(Definition.Grids["MTList"].Columns["UnitCode"], false);
            _unitCol = _invoiceRetailGrid.AddStringColumn(Definition.Grids["MTList"].Columns["UnitBrief"]);
            // Unit brief text can be edited, next to the unit code drop-down.
            _unitCol.AllowEditing = DevExpress.Utils.DefaultBoolean.True;

            _quantityCol = _invoiceRetailGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["Quantity"]);
            _priceCol = _invoiceRetailGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["Price"]);
            // The price column is made editable explicitly; it may still lose focus below.
            _priceCol.AllowEditing = DevExpress.Utils.DefaultBoolean.True;
            _discountCol = _invoiceRetailGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["Discount"]);
            _discountPriceCol = _invoiceRetailGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["DiscountPrice"]);
            _summaCol = _invoiceRetailGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["Summa"]);
            _envFeePercentCol = _invoiceRetailGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["EnvFeePercent"]);
            _envFeeSummaCol = _invoiceRetailGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["EnvFeeSumma"]);

            _vatCol = _invoiceRetailGrid.AddBooleanColumn(Definition.Grids["MTList"].Columns["VAT"]);
            _vatCol.Width = 45;
            // The deal type column is bound by property name with no field definition, and its
            // text cannot be typed, so the value comes from the drop-down.
            _dealTypeCol = _invoiceRetailGrid.AddDropDownColumn("DealTypeCaption", SME.Common.Resources.DealType, (short)1, false, GlyphKind.Regular, false);
            ((ButtonEditSettings)_dealTypeCol.EditSettings).IsTextEditable = false;
            // The party column shows a search glyph and, like deal type, takes no typed text.
            _partyCol = _invoiceRetailGrid.AddDropDownColumn("PartyMethodName", SME.Common.Resources.Party, 19, false, GlyphKind.Search, false);
            ((ButtonEditSettings)_partyCol.EditSettings).IsTextEditable = false;

            _rowDescriptionCol = _invoiceRetailGrid.AddStringColumn(Definition.Grids["MTList"].Columns["RowDescription"]);
            // The row description is read-only.
            _rowDescriptionCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;

            // Sorting and column filtering are turned off on every column.
            foreach (var control in _invoiceRetailGrid.Grid.Columns)
            {
                control.AllowSorting = DevExpress.Utils.DefaultBoolean.False;
                control.AllowColumnFiltering = DevExpress.Utils.DefaultBoolean.False;
                control.FilterPopupMode = FilterPopupMode.CheckedList;
            }

            // Helper applied to the price, discount and sum columns the user may not change:
            // editing stays allowed but focus is refused, so the user cannot type into the cell.
            var allowChange = new Action<DocumentGridColumn>(control =>
            {
                control.AllowEditing = DevExpress.Utils.DefaultBoolean.True;
                control.AllowFocus = false;
            });

            // Without discounts, price and sum are locked only when sale prices may not change.
            // With discounts, price is locked when sale prices may not change, and discount,
            // discount price and sum are locked when discount prices may not change; with both
            // false, all four are locked.
            if (!_useDiscount)
            {
                if (!_allowChangeSalePrices)
                {
                    allowChange(_priceCol);
                    allowChange(_summaCol);
                }
            }
            else
            {
                if (!_allowChangeSalePrices)
                    allowChange(_priceCol);
                if (!_allowChangeDiscountPrices)
                {
                    allowChange(_discountCol);
                    allowChange(_discountPriceCol);
                    allowChange(_summaCol);
                }
            }

            // The row list starts empty here.
            _invoicesRetailList = [];

            _vatSumma = AddNumericControl(invoicesGroup, Definition.Fields["SummVAT"], true);

            // Total edits are routed to TotalSumma_EditValueChanged.
            _totalSumma = AddNumericControl(invoicesGroup, Definition.Fields["Summ"], true);
            _totalSumma.EditValueChanged += new SafeDocumentEventHandler<EditValueChangedEventArgs>(TotalSumma_EditValueChanged, this).Handler;
            // The total is required only when AllowUse100PercentSale returns false.
            _totalSumma.IsRequired = !Settings.ParametersService.AllowUse100PercentSale();

            // The partner-contract group gets the total and currency controls, so this has to come
            // after both are created.
            _partnerContractContainer.DocSummaControl = _totalSumma;
            _partnerContractContainer.DocCurrCodeControl = _currCode;

            // Поставщик
            var supplierTab = AddTabbedGroup(_tabs, SME.Common.Resources.Supplier, "Supplier");

            // The Supplier tab holds the supplier's name, addresses, account, tax code, officers
            // and additional data.
            _supplierName = AddStringControl(supplierTab, Definition.Fields["SupplierName"]);
            _supplierLegalAddress = AddStringControl(supplierTab, Definition.Fields["SupplierLegalAddress"]);
            // The supplier business address is picked from storages, its key changes are handled,
            // and its text is capped at 100 characters.
            _supplierBusinessAddress = AddDropDownCommentControl(supplierTab, Definition.Fields["SupplierBusinessAddress"], new Storages());
            _supplierBusinessAddress.EditKeyValueChanged += new SafeDocumentEventHandler<object>(SupplierBusinessAddress_EditKeyValueChanged, this).Handler;
            _supplierBusinessAddress.MaxLength = 100;

            // CheckValue is switched off for the supplier settlement account, and the same is done
            // for the buyer's below.
            _supplierSettlAcc = AddDropDownControl(supplierTab, Definition.Fields["SupplierSettlAcc"], new AccountInBanks(true));
            _supplierSettlAcc.CheckValue = false;

            _supplierTaxCode = AddStringControl(supplierTab, Definition.Fields["SupplierTaxCode"]);

            // Должность руководителя поставщика
            var mngPost = ManagerPositionsSE.List.Select(row => row.Caption);
            // mngPost and chiefAccPost are lazy queries over the position lists, reused for both
            // supplier and buyer combo boxes, so each use enumerates the list again.
            _supplierMngPost = AddComboBoxControl(supplierTab, Definition.Fields["SupplierMngPost"], mngPost);
            _supplierMngName = AddStringControl(supplierTab, Definition.Fields["SupplierMngName"]);

            // Должность  бухгалтера поставщика
            var chiefAccPost = ChiefAccPositionsSE.List.Select(row => row.Caption);
            _supplierChiefAccPost = AddComboBoxControl(supplierTab, Definition.Fields["SupplierChiefAccPost"], chiefAccPost);
            _supplierChiefAccName = AddStringControl(supplierTab, Definition.Fields["SupplierChiefAccName"]);

            // Reuses the standard comment captions read for the General tab.
            _supplierAdditionalData = AddComboBoxControl(supplierTab, Definition.Fields["SupplierAdditionalData"], comments);

            // Покупатель
            var buyerTab = AddTabbedGroup(_tabs, SME.Common.Resources.Buyer, "Buyer");

            _buyerName = AddStringControl(buyerTab, Definition.Fields["BuyerName"]);
            _buyerLegalAddress = AddStringControl(buyerTab, Definition.Fields["BuyerLegalAddress"]);
            // The null is cast so the overload taking a string list is chosen; the combo box
            // starts without items.
            _buyerBusinessAddress = AddComboBoxControl(buyerTab, Definition.Fields["BuyerBusinessAddress"], (IEnumerable<string>)null);

            // Buyer accounts come from the partner bank account list.
            _buyerSettlAcc = AddDropDownControl(buyerTab, Definition.Fields["BuyerSettlAcc"], new PartnerAccountInBank());
            _buyerSettlAcc.CheckValue = false;

            _buyerTaxCode = AddStringControl(buyerTab, Definition.Fields["BuyerTaxCode"]);

            // Должность руководителя покупателя
            _buyerMngPost = AddComboBoxControl(buyerTab, Definition.Fields["BuyerMngPost"], mngPost);
            _buyerMngName = AddStringControl(buyerTab, Definition.Fields["BuyerMngName"]);

            // Должность  бухгалтера покупателя
            _buyerChiefAccPost = AddComboBoxControl(buyerTab, Definition.Fields["BuyerChiefAccPost"], chiefAccPost);
            _buyerChiefAccName = AddStringControl(buyerTab, Definition.Fields["BuyerChiefAccName"]);

            _buyerStateRegNum = AddStringControl(buyerTab, Definition.Fields["BuyerStateRegNum"]);

            // The identity document type is not bound to a definition field; its caption comes
            // from resources and its values from IdentityTypeSE.
            _buyerIDDocType = AddDropDownControl(buyerTab, Common.Resources.IDDocTypes, false, idv: new SmartEnum(typeof(IdentityTypeSE)));
            _buyerPassport = AddStringControl(buyerTab, Definition.Fields["BuyerPassport"]);

            _buyerAdditionalData = AddComboBoxControl(buyerTab, Definition.Fields["BuyerAdditionalData"], comments);

            _buyerShippingMethod = AddComboBoxControl(buyerTab, Definition.Fields["BuyerShippingMethod"], comments);

            // Доверенность
            var additionalData = AddLayoutGroup(buyerTab, LayoutGroupView.GroupBox, Orientation.Vertical, header: SME.Common.Resources.Additional);
            // The additional group for authorization data can be collapsed and starts collapsed.
            additionalData.IsCollapsible = true;
            additionalData.IsCollapsed = true;

            // По доверенности
            var partners = TradeSettings.TradeCacheService.Partner.GetList().Select(row => row.Caption);
            // Partner captions from the trade cache are offered as choices for the person acting
            // by authorization.
            _byWhomFio = AddComboBoxControl(additionalData, Definition.Fields["ByWhomFio"], partners);

            // № доверенности
            _authorizationNumber = AddStringControl(additionalData, Definition.Fields["AuthorizationNumber"]);

            // Дата доверенности
            _authorizationDate = AddDateControl(additionalData, Definition.Fields["AuthorizationDate"]);
        }
    }
}
