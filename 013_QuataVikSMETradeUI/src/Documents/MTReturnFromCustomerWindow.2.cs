/*
 * Builds the edit form for a customer-return trade document by adding controls in layout order and
 * attaching their event handlers. The header holds the date, the document number and the
 * base-document picker, followed by barcode entry and a tab control. The tabs, in order, are
 * General, Item List, Supplier, Buyer, Additional and ECR check printing. Field controls are bound
 * through Definition.Fields and grid columns through Definition.Grids["MTList"]. Parameters from
 * TradeSettings.ParametersService decide which optional columns and controls are shown, required
 * or created.
 */
using QuataVik.SME.Trade.Common.Parameters;
namespace QuataVik.SME.Trade.UI.Documents
{
	using QuataVik.SME.Trade.Common.Models.Documents;
	using DevExpress.Xpf.Grid;
	using DevExpress.Xpf.LayoutControl;
	using System.Linq;
	using QuataVik.SME.Common;
	using QuataVik.SME.Common.Documents;
	using QuataVik.SME.Common.SmartEnums;
	using QuataVik.SME.Trade.Common.SmartEnums;
	using QuataVik.SME.Trade.Common.PersistableObject;
	using System.Collections.ObjectModel;
	using QuataVik.SME.Core.UI;
	using QuataVik.SME.Core.UI.Controls;
	using QuataVik.SME.Trade.UI.DropDown;
	using DocumentStateSE = QuataVik.SME.Trade.Common.SmartEnums.DocumentStateSE;
	using CommonResources = QuataVik.SME.Common.Resources;

	/// <summary>
	/// Возврат от покупателя
	/// </summary>
	public partial class MTReturnFromCustomerWindow : TradeDocumentWindow<MTReturnFromCustomer>
	{
		/// <summary>
		/// Creates every control of the form in a single pass. Handlers are attached as each
		/// control is created, so any control that another one needs must already exist when that
		/// one is wired.
		/// </summary>
		protected override void ConstructUI()
		{
			// Runs the base construction before anything else, so the controls added below come
			// after whatever the base class builds.
			base.ConstructUI();
			// Reads the VAT constant and the document currency code once, at construction time.
			// The currency code is used below to build the header of the currency cost-price
			// column.
			_tradeConstVAT = QuataVik.SME.Common.Parameters.ParametersExtensions.VAT(TradeSettings.ParametersService);
			_paramCurrCode = TradeSettings.ParametersService.MTCurr();
			// A null parent places this horizontal group at the top level of the form, above the
			// tabs. The date and the document number sit side by side in it.
			LayoutGroupExt docGeneralUpGroup = AddLayoutGroup(null, LayoutGroupView.Group, System.Windows.Controls.Orientation.Horizontal);
			_date = AddDateControl(docGeneralUpGroup, Definition.Fields["DocDate"]);
			// Adds a 10-unit right margin so the date editor does not touch the document-number
			// editor beside it.
			_date.Margin = new System.Windows.Thickness(0, 0, 10, 0);
			_date.EditValueChanged += Date_EditValueChanged;
			// The number editor has a magic button whose tooltip offers the next document numbers.
			// Both the button click and value changes are handled.
			_docNum = AddButtonEditControl(docGeneralUpGroup, Definition.Fields["DocNum"], 1);
			_docNum.AllowMagicButton = true;
			_docNum.MagicToolTip = CommonResources.DocNextNumbers;
			_docNum.MagicClick += DocNum_MagicClick;
			_docNum.EditValueChanged += DocNum_EditValueChanged;
			// Offline documents get the base-document control with no journal attached (null).
			// Online documents get a DocumentsJournal drop-down for picking a real base document.
			if (IsOfflineDoc)
				_baseDocumentControl = AddDropDownCommentControl(null, CommonResources.BaseDoc, false, null, 50);
			else
			{
				// The journal is limited to the definition's base document types and to documents
				// in draft or processed state. DocType is the first base type, left-padded with
				// '0' to two characters, so 5 becomes "05". First() throws if BaseDocTypes is
				// empty.
				DocumentsJournal docDropDown = new(this, ReportTypesSE.AllDocument, Definition.BaseDocTypes, false)
				{
					DocType = Definition.BaseDocTypes.First().ToString().PadLeft(2,'0'),
					DocState = DocumentStateSE.DraftOrProcessed.ValueUI
				};

			// The same call as in the offline branch, except that here the journal is passed, so
			// both branches fill the same field.
			_baseDocumentControl = AddDropDownCommentControl(null, CommonResources.BaseDoc, false, docDropDown, 50);
			}
			// Text entry is turned off, so the base document changes only through the drop-down,
			// the search button or the clear button. Each of these has its own handler below.
			_baseDocumentControl.ShowClearButton = true;
			_baseDocumentControl.ShowSearchButton = true;
			_baseDocumentControl.IsTextEditable = false;
			_baseDocumentControl.ClickDropDown += BaseDocument_ClickDropDown;
			_baseDocumentControl.EditKeyValueChanged += BaseDocument_EditKeyValueChanged;
			_baseDocumentControl.BtnClearClicked += BaseDocumentDelete_Click;
			_baseDocumentControl.BtnSearchClicked += BaseDocumentSearch_Click;
			// A second top-level horizontal row holds barcode entry and the code-entry button. The
			// F2 and F8 shown in their captions are the keys advertised for them.
			LayoutGroupExt barCodeGroup = AddLayoutGroup(null, LayoutGroupView.Group, System.Windows.Controls.Orientation.Horizontal);
			_barCode = AddStringControl(barCodeGroup, $"{CommonResources.BarCode} (F2)", false, 20);
			_barCode.KeyDown += BarCode_KeyDown;
			_barCode.NullText = QuataVik.SME.Trade.Common.Resources.BarCodeAndCodeInputNullText;
			// The same string is used as both the caption and the tooltip of the code-entry
			// button.
			var CodeEnterString = $"{QuataVik.SME.Trade.Common.Resources.cmdCodeEnter} (F8)";
			_codeEnter = AddButton(barCodeGroup, null, CodeEnterString, null, CodeEnterString);
			_codeEnter.Margin = new System.Windows.Thickness(0, 0, 18, 0);
			_codeEnter.Click += CodeEnter_Click;
			// Each AddTabbedGroup call appends a tab to _tabs. The order of the calls below is the
			// order of the tabs on screen.
			_tabs = AddTabControl();
			var GeneralGroup = AddTabbedGroup(_tabs, CommonResources.General, "General");
			// The partner and contract controls are given the date control, so they can work with
			// the document date. Partner and contract changes are routed to this window's
			// handlers.
			_buyerContractContainer = AddPartnerContractGroupControls(GeneralGroup, (PartnerContractGroupDefinition)Definition.Fields["PartnerContractGroup"], _date, null, null);
			_buyerContractContainer.PartnerCodeEditValueChanged += PartnerCodeEditValueChanged;
			_buyerContractContainer.ContractCodeEditValueChanged += ContractCodeEditValueChanged;
			_salesConsultant = AddDropDownControl(GeneralGroup, Definition.Fields["SalesConsultant"], new Employees(true));
			LayoutGroupExt baseTaxInvoiceGroup = AddLayoutGroup(GeneralGroup, LayoutGroupView.Group, System.Windows.Controls.Orientation.Horizontal);
			_baseDocTaxInvoiceSeria = AddStringControl(baseTaxInvoiceGroup, Definition.Fields["BaseDocTaxInvoiceSeries"]);
			_baseDocTaxInvoiceNumber = AddStringControl(baseTaxInvoiceGroup, Definition.Fields["BaseDocTaxInvoiceNumber"]);
			_baseDocTaxInvoiceDate = AddDateControl(GeneralGroup, Definition.Fields["BaseDocTaxInvoiceDate"]);
			_exportedType = AddSmartEnumDropDownControl(GeneralGroup, Definition.Fields["ExportedType"], false, true, System.Windows.HorizontalAlignment.Stretch, false);
			LayoutGroupExt taxInvoiceGroup = AddLayoutGroup(GeneralGroup, LayoutGroupView.Group, System.Windows.Controls.Orientation.Horizontal);
			_taxInvoiceSeries = AddStringControl(taxInvoiceGroup, Definition.Fields["TaxInvoiceSeries"]);
			_taxInvoiceNumber = AddStringControl(taxInvoiceGroup, Definition.Fields["TaxInvoiceNumber"]);
			_taxInvoiceDate = AddDateControl(GeneralGroup, Definition.Fields["InvoiceDate"]);
			// The standard comment captions are fetched once and reused for the comment,
			// additional data and shipping method combo boxes.
			var standardComments = TradeSettings.TradeCacheService.StandardComments.GetCaptionsList();
			_comment = AddComboBoxControl(GeneralGroup, Definition.Fields["Comment"], standardComments, System.Windows.HorizontalAlignment.Stretch);
			// The owner editor is narrowed: its code part is 12 wide, no comment is shown, and the
			// inner editor is shrunk to its minimum width.
			_owner = AddDropDownControl(GeneralGroup, Definition.Fields["Owner"], new QuataVik.SME.Core.UI.DropDowns.UsersFilter(), false, true);
			_owner.CodeWidth = 12;
			_owner.ShowComment = false;
			_owner.InnerCodeEdit.Width = _owner.InnerCodeEdit.MinWidth;
			// For non-admin users, when the parameter denies access to other owners' documents,
			// the whole owner layout item is collapsed. The owner value stays bound but cannot be
			// seen or edited.
			if (!TradeSettings.LoginService.IsAdmin && TradeSettings.ParametersService.DenyAccessToOtherOwnerDocs())
				((LayoutItemWithRequired)_owner.Parent).Visibility = System.Windows.Visibility.Collapsed;
            #region Вкладка "Список"
            var MtListGroup = AddTabbedGroup(_tabs, CommonResources.ItemList, "MtList");
			// Count - 1 is the index of the tab just added. If General is the only earlier tab,
			// the result is 1.
			_priceListTabControlIndex = _tabs.Items.Count - 1; // Индекс вкладки прайс-листа во вкладках документа (при выводе формы)
			// Валюта
			LayoutGroupExt currencyVatGroup = AddLayoutGroup(MtListGroup, LayoutGroupView.Group, System.Windows.Controls.Orientation.Horizontal);
			// Currency and VAT sum share one row. The exchange rate and the total sum share the
			// next row.
			_currCode = AddDropDownControl(currencyVatGroup, Definition.Fields["CurrCode"], new QuataVik.SME.Core.UI.DropDowns.Currency(true));
			_currCode.EditValueChanged += CurrCode_EditValueChanged;
			_vatSumma = AddNumericControl(currencyVatGroup, Definition.Fields["SummVAT"], true);
			// Валюта
			LayoutGroupExt summGroup = AddLayoutGroup(MtListGroup, LayoutGroupView.Group, System.Windows.Controls.Orientation.Horizontal);
			_currExChngRate = AddExchangeRateControl(summGroup, Definition.Fields["ExchangeRate"]);
			_currExChngRate.EditValueChanged += CurrExChngRate_EditValueChanged;
			_totalSumma = AddNumericControl(summGroup, Definition.Fields["Summ"], true);
			_totalSumma.EditValueChanged += TotalSumma_EditValueChanged;
			// The total sum is required unless the 100 percent sale parameter is allowed, in which
			// case it may be left empty.
			_totalSumma.IsRequired = !TradeSettings.ParametersService.AllowUse100PercentSale();
			// Условия продажи
			_vatType = AddDropDownControl(MtListGroup, Definition.Fields["VATType"], new VATTypes(true, false));
			_vatType.EditValueChanged += VATType_EditValueChanged;
			// Вид операции
			_dealType = AddDropDownControl(MtListGroup, Definition.Fields["DealType"], new QuataVik.SME.Core.UI.DropDowns.SmartEnum(typeof(AccDealTypesSE)), false, true);
			_dealType.EditValueChanged += DealType_EditValueChanged;
			_dealType.ClickDropDown += DealType_ClickDropDown; ;
			//Тип цены
			_priceListType = AddDropDownControl(MtListGroup, Definition.Fields["PriceType"], new PriceTypes(), false, true);
			_priceListType.EditValueChanged += PriceListType_EditValueChanged;
			//"Основное хранилище"
			_storage = AddDropDownControl(MtListGroup, Definition.Fields["Storage"], new Storages(), false, true);
            _storage.EditValueChanged += Storage_EditValueChanged;
			//табличная часть
			_mtRetFromCustGrid = AddGrid(MtListGroup, Definition.Grids["MTList"], System.Windows.HorizontalAlignment.Stretch, System.Windows.VerticalAlignment.Stretch);
			_mtRetFromCustGrid.Name = "MTRetFromCustGrid";
			_mtRetFromCustGrid.IsRequired = true;
			_mtRetFromCustGrid.AllowMoveUp = true;
			_mtRetFromCustGrid.AllowMoveDown = true;
			_mtRetFromCustGrid.AllowDuplicate = true;
			// Adding, duplicating and editing have both inline and dialog versions, each with its
			// own handler. Deletion, row moves and button refresh are also handled.
			_mtRetFromCustGrid.AddingRow += MTRetFromCustGrid_AddingRow;
			_mtRetFromCustGrid.AddingRowWithDialog += MTRetFromCustGrid_AddingRowWithDialog;
			_mtRetFromCustGrid.DuplicatingRowWithDialog += MTRetFromCustGrid_DuplicatingRowWithDialog;
			_mtRetFromCustGrid.EditingRowWithDialog += MTRetFromCustGrid_EditingRowWithDialog;
			_mtRetFromCustGrid.ClickDropDown += MTRetFromCustGrid_ClickDropDown;
			_mtRetFromCustGrid.DeletedRow += MTRetFromCustGrid_DeletedRow;
			_mtRetFromCustGrid.DuplicatingRow += MTRetFromCustGrid_DuplicatingRow;
			_mtRetFromCustGrid.MovingRowUp += MTRetFromCustGrid_MovingRowUp;
			_mtRetFromCustGrid.MovingRowDown += MTRetFromCustGrid_MovingRowDown;
			_mtRetFromCustGrid.RefreshButtons += MTRetFromCustGrid_RefreshButtons;
			// Handlers on the table view react to changes of the focused row, to cell value
			// changes, and to editors about to open.
			_mtRetFromCustTableView = _mtRetFromCustGrid.View;
			_mtRetFromCustTableView.FocusedRowHandleChanged += MTRetFromCustTableView_FocusedRowHandleChangedEventArgs;
			_mtRetFromCustTableView.CellValueChanged += MTRetFromCustTableView_CellValueChanged;
            _mtRetFromCustTableView.ShowingEditor += MTRetFromCustTableView_ShowingEditor;
			_mtRetFromCustTableView.ToolTip = CommonResources.ItemList;
			// The group-addition button is always added to the grid toolbar. The
			// fill-latest-purchase-prices button is added only when goods cost is shown in reports
			// and documents.
			_filteredSearch = _mtRetFromCustGrid.AddButton("./Resources/add_child_row.png", QuataVik.SME.Trade.Common.Resources.GroupAddition, QuataVik.SME.Trade.Common.Resources.GroupAddition, 130);
			_filteredSearch.Click += FilteredSearch_Click;
			if (TradeSettings.ParametersService.ShowGoodsCostInReportsAndDocs())
			{
				_fillLatestPurchasePrices = _mtRetFromCustGrid.AddButton("./Resources/check.png", QuataVik.SME.Trade.Common.Resources.FillLatestCostPrices, QuataVik.SME.Trade.Common.Resources.FillLatestPurchasePrices, 265);
				_fillLatestPurchasePrices.Click += FillFromLastPurchase_Click;
			}
			// The row collection starts empty and is created here, after the grid and its buttons
			// exist.
			_mtRetFromCustList = new ObservableCollection<MTRetFromCustSpecificationRow>();
			_mtRetFromCustTableView = _mtRetFromCustGrid.View;
			_mtRetFromCustGrid.AddRowIndicator();
			// Columns are added in display order. Fixed widths are set for the item type, item
			// code, item name and VAT columns.
			_itemTypeCol = _mtRetFromCustGrid.AddSmartEnumDropDownColumn(Definition.Grids["MTList"].Columns["ItemType"], false, false);
			_itemTypeCol.Width = 55;
			_storageCol = _mtRetFromCustGrid.AddDropDownColumn(Definition.Grids["MTList"].Columns["Storage"], true);
			_itemCodeCol = _mtRetFromCustGrid.AddDropDownColumn(Definition.Grids["MTList"].Columns["ItemCode"], new GoodsFilter(true), true, true, false);
			_itemCodeCol.Width = 125;
            // Name and unit brief are string columns whose editing is switched on explicitly after
            // they are created.
            DocumentGridColumn itemNameCol = _mtRetFromCustGrid.AddStringColumn(Definition.Grids["MTList"].Columns["ItemName"], true);
            itemNameCol.AllowEditing = DevExpress.Utils.DefaultBoolean.True;
            itemNameCol.Width = 225;
            _unitCodeCol = _mtRetFromCustGrid.AddDropDownColumn(Definition.Grids["MTList"].Columns["UnitCode"], true);
            DocumentGridColumn unitBrief = _mtRetFromCustGrid.AddStringColumn(Definition.Grids["MTList"].Columns["UnitBrief"], true);
            unitBrief.AllowEditing = DevExpress.Utils.DefaultBoolean.True;
			_quantityCol = _mtRetFromCustGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["Quantity"], true, true);
			_priceCol = _mtRetFromCustGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["Price"], false, true);
			_summaCol = _mtRetFromCustGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["Summa"], true, true);
			_vatCol = _mtRetFromCustGrid.AddBooleanColumn(Definition.Grids["MTList"].Columns["VAT"]);
			_vatCol.Width = 45; 
			// The deal type column is bound to DealTypeCaption instead of a definition column. Its
			// text box is not editable, so a value can only be chosen from the drop-down.
			_dealTypeCol = _mtRetFromCustGrid.AddDropDownColumn("DealTypeCaption", QuataVik.SME.Common.Resources.DealType, 1);
			((DevExpress.Xpf.Editors.Settings.ButtonEditSettings)_dealTypeCol.EditSettings).IsTextEditable = false;
			_costPriceCol = _mtRetFromCustGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["CostPrice"], false, true);
			_costPriceVATCol = _mtRetFromCustGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["CostPriceVAT"], false, true);
			_currCostPriceCol = _mtRetFromCustGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["CurrCostPrice"], false, true);
			// The column header is built from a resource format string and the currency code read
			// from parameters at the start of this method.
			_currCostPriceCol.Header = string.Format(QuataVik.SME.Trade.Common.Resources.CostSummaCurr, _paramCurrCode);
			_usedBonusSummCol = _mtRetFromCustGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["UsedBonus"], false, true);
			// Bonus columns allow editing but not focus, so the user cannot move into these cells,
			// while the values themselves can still change.
			_usedBonusSummCol.AllowEditing = DevExpress.Utils.DefaultBoolean.True;
			_usedBonusSummCol.AllowFocus = false;
			_accumulatedBonusCol = _mtRetFromCustGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["AccumulatedBonus"], false, true);
			_accumulatedBonusCol.AllowEditing = DevExpress.Utils.DefaultBoolean.True;
			_accumulatedBonusCol.AllowFocus = false;
			// Shelf life, country, producer and both property columns appear only when their
			// parameters allow it. ShowInColumnChooser mirrors Visible, so a hidden column cannot
			// be brought back from the column chooser.
			_useLifeCol = _mtRetFromCustGrid.AddDateColumn(Definition.Grids["MTList"].Columns["UseLife"], false);
			_useLifeCol.Visible = TradeSettings.ParametersService.ShowPartyUSEABLEDATE();
			_useLifeCol.ShowInColumnChooser = _useLifeCol.Visible;
			_countryCol = _mtRetFromCustGrid.AddDropDownColumn(Definition.Grids["MTList"].Columns["Country"], new Countries(), false, false);
			_countryCol.Visible = TradeSettings.ParametersService.ShowPartyCountry();
			_countryCol.ShowInColumnChooser = _countryCol.Visible;
			_producerCol = _mtRetFromCustGrid.AddDropDownColumn(Definition.Grids["MTList"].Columns["Producer"], new Producer(), false, false);
			// The producer width is sized for 5 characters. Both property columns below are sized
			// for 25 characters.
			_producerCol.Width = SizeCalculator.WidthForString(5);
			_producerCol.Visible = TradeSettings.ParametersService.ShowPartyProducer();
			_producerCol.ShowInColumnChooser = _producerCol.Visible;
			// A single PropertyList instance serves as the drop-down source for both property
			// columns. Each column handles its own drop-down clicks.
			PropertyList property1Dropdown = new("", false);
			_property1Col = _mtRetFromCustGrid.AddDropDownCommentColumn(Definition.Grids["MTList"].Columns["Property1Caption"], property1Dropdown);
			_property1Col.IsOwnProcessingClickDropDown = true;
			_property1Col.AllowEditing = DevExpress.Utils.DefaultBoolean.True;
			_property1Col.Width = SizeCalculator.WidthForString(25);
			_property1Col.Visible = TradeSettings.ParametersService.ShowPartyProperty1();
			_property1Col.ShowInColumnChooser = _property1Col.Visible;
			_property2Col = _mtRetFromCustGrid.AddDropDownCommentColumn(Definition.Grids["MTList"].Columns["Property2Caption"], property1Dropdown);
			_property2Col.IsOwnProcessingClickDropDown = true;
			_property2Col.AllowEditing = DevExpress.Utils.DefaultBoolean.True;
			_property2Col.Width = SizeCalculator.WidthForString(25);
			_property2Col.Visible = TradeSettings.ParametersService.ShowPartyProperty2();
			_property2Col.ShowInColumnChooser = _property2Col.Visible;
			_rowDescCol = _mtRetFromCustGrid.AddStringColumn(Definition.Grids["MTList"].Columns["RowDescription"], true);
			// The row description is a read-only column.
			_rowDescCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
            #endregion
            // These links must be set after the total-sum and currency controls exist. Those
            // controls are created on the Item List tab, which comes after the contract controls
            // on General.
            _buyerContractContainer.DocSummaControl = _totalSumma;
            _buyerContractContainer.DocCurrCodeControl = _currCode;
            #region Вкладка "Поставщик"
            var SupplierGroup = AddTabbedGroup(_tabs, CommonResources.Supplier, "Supplier");
            _supplierName = AddStringControl(SupplierGroup, Definition.Fields["SupplierName"]);
            _supplierLegalAddress = AddStringControl(SupplierGroup, Definition.Fields["SupplierLegalAddress"]);
            // The supplier business address uses a Storages drop-down, has its own key-value
            // handler, and is limited to 100 characters.
            _supplierBusinessAddress = AddDropDownCommentControl(SupplierGroup, Definition.Fields["SupplierBusinessAddress"], new DropDown.Storages());
			_supplierBusinessAddress.EditKeyValueChanged += SupplierBusinessAddress_EditKeyValueChanged;
			_supplierBusinessAddress.MaxLength = 100;
			// CheckValue is switched off on both settlement account editors, supplier and buyer.
			_supplierSettlAcc = AddDropDownControl(SupplierGroup, Definition.Fields["SupplierSettlAcc"], new DropDown.AccountInBanks(true), false, true);
			_supplierSettlAcc.CheckValue = false;
			_supplierTaxCode = AddStringControl(SupplierGroup, Definition.Fields["SupplierTaxCode"]);
			// Manager and chief accountant position captions come from smart enum lists. The same
			// sequences fill both the supplier and the buyer combo boxes.
			var supplierMngPosts = ManagerPositionsSE.List.Select(row => row.Caption);
			_supplierMngPost = AddComboBoxControl(SupplierGroup, Definition.Fields["SupplierMngPost"], supplierMngPosts);
			_supplierMngName = AddStringControl(SupplierGroup, Definition.Fields["SupplierMngName"]);
			var supplierChiefAccPost = ChiefAccPositionsSE.List.Select(row => row.Caption);
			_supplierChiefAccPost = AddComboBoxControl(SupplierGroup, Definition.Fields["SupplierChiefAccPost"], supplierChiefAccPost);
			_supplierChiefAccName = AddStringControl(SupplierGroup, Definition.Fields["SupplierChiefAccName"]);
			#endregion
			#region Вкладка "Покупатель"
			var BuyerGroup = AddTabbedGroup(_tabs, CommonResources.Buyer, "Buyer");
			_buyerName = AddStringControl(BuyerGroup, Definition.Fields["BuyerName"]);
			_buyerLegalAddress = AddStringControl(BuyerGroup, Definition.Fields["BuyerLegalAddress"]);
			// The buyer business address combo box starts with no items.
			_buyerBusinessAddress = AddComboBoxControl(BuyerGroup, Definition.Fields["BuyerBusinessAddress"], (IEnumerable<string>)null);
			_buyerSettlAcc = AddDropDownControl(BuyerGroup, Definition.Fields["BuyerSettlAcc"], new DropDown.PartnerAccountInBank(), false, true);
			_buyerSettlAcc.CheckValue = false;
			_buyerTaxCode = AddStringControl(BuyerGroup, Definition.Fields["BuyerTaxCode"]);
			_buyerMngPost = AddComboBoxControl(BuyerGroup, Definition.Fields["BuyerMngPost"], supplierMngPosts);
			_buyerMngName = AddStringControl(BuyerGroup, Definition.Fields["BuyerMngName"]);
			_buyerChiefAccPost = AddComboBoxControl(BuyerGroup, Definition.Fields["BuyerChiefAccPost"], supplierChiefAccPost);
			_buyerChiefAccName = AddStringControl(BuyerGroup, Definition.Fields["BuyerChiefAccName"]);
			_buyerStateRegNum = AddStringControl(BuyerGroup, Definition.Fields["BuyerStateRegNum"]);
			_buyerIDDocType = AddSmartEnumDropDownControl(BuyerGroup, Definition.Fields["BuyerIDDocType"], false, true, System.Windows.HorizontalAlignment.Stretch, false);
			_buyerPassport = AddStringControl(BuyerGroup, Definition.Fields["BuyerPassport"]);
			_buyerAdditionalData = AddComboBoxControl(BuyerGroup, Definition.Fields["BuyerAdditionalData"], standardComments);
			_buyerShippingMethod = AddComboBoxControl(BuyerGroup, Definition.Fields["BuyerShippingMethod"], standardComments);
			var buyerLastAuthData = AddLayoutGroup(BuyerGroup, LayoutGroupView.GroupBox, System.Windows.Controls.Orientation.Vertical, CommonResources.Additional);
			// The partner captions from the trade cache fill the list for the person who collects
			// the goods.
			var partners = TradeSettings.TradeCacheService.Partner.GetList().Select(row => row.Caption);
			_byWhomFio = AddComboBoxControl(buyerLastAuthData, Definition.Fields["ByWhomFio"], partners);
			_authorizationNumber = AddStringControl(buyerLastAuthData, Definition.Fields["AuthorizationNumber"]);
			_authorizationDate = AddDateControl(buyerLastAuthData, Definition.Fields["AuthorizationDate"]);
			// The authorization block can be collapsed and starts collapsed.
			buyerLastAuthData.IsCollapsible = true;
			buyerLastAuthData.IsCollapsed = true;
			#endregion
			#region Вкладка "Дополнительно"
			var AdditionalGroup = AddTabbedGroup(_tabs, CommonResources.Additional, "Additional");
			_trust = AddStringControl(AdditionalGroup, Definition.Fields["Trust"]);
			// Mediator, allower and response person are picked from employee drop-downs. Trust,
			// machine and chief are free text.
			_mediator = AddDropDownCommentControl(AdditionalGroup, Definition.Fields["Mediator"], new Employees(false));
			_machine = AddStringControl(AdditionalGroup, Definition.Fields["Machine"]);
			_chief = AddStringControl(AdditionalGroup, Definition.Fields["Chief"]);
			_allower = AddDropDownCommentControl(AdditionalGroup, Definition.Fields["Allower"], new Employees(false));
			_response = AddDropDownCommentControl(AdditionalGroup, Definition.Fields["Response"], new Employees(false));
			#endregion
			#region Вкладка "Печать ККМ"
			var PrintECRCheck = AddTabbedGroup(_tabs, CommonResources.PrintECRCheck, "ECRCheck");
			AddLayoutGroup(PrintECRCheck, LayoutGroupView.Group, System.Windows.Controls.Orientation.Horizontal);
            // The ECR tab is arranged vertically: cash desk and shift at the top, then bank
            // acquiring, then a row with the return group box next to the base document group box.
            var printECRCheckTablesGroup = AddLayoutGroup(PrintECRCheck, LayoutGroupView.Group, System.Windows.Controls.Orientation.Vertical);
			var printECRCheckUpGroup = AddLayoutGroup(printECRCheckTablesGroup, LayoutGroupView.Group, System.Windows.Controls.Orientation.Horizontal);
			var bankAcquiringGroup = AddLayoutGroup(printECRCheckTablesGroup, LayoutGroupView.Group, System.Windows.Controls.Orientation.Vertical);
			var printECRCheckDownGroup = AddLayoutGroup(printECRCheckTablesGroup, LayoutGroupView.Group, System.Windows.Controls.Orientation.Horizontal);
            var reductionTabGroup = AddLayoutGroup(printECRCheckDownGroup, LayoutGroupView.GroupBox, System.Windows.Controls.Orientation.Vertical, QuataVik.SME.Trade.Common.Resources.DocMTReturnFromCustomer);
            var mainTabGroup = AddLayoutGroup(printECRCheckDownGroup, LayoutGroupView.GroupBox, System.Windows.Controls.Orientation.Vertical, QuataVik.SME.Trade.Common.Resources.BaseDocument);
            // Both group boxes get the same height of 190. Each is as wide as the window width
            // divided by 1.7, so a window 1020 wide gives boxes 600 wide.
            reductionTabGroup.Height = 190;
            mainTabGroup.Height = reductionTabGroup.Height;
            mainTabGroup.Width = Width/1.7;
            reductionTabGroup.Width = mainTabGroup.Width;
			_baseECRCheckNum = AddStringControl(mainTabGroup, Definition.Fields["ECRBaseCheckNum"]);
			_cashDesk = AddDropDownControl(printECRCheckUpGroup, Definition.Fields["CashDesk"], new Cashes(true), false, true);
			_cashDesk.EditValueChanged += CashDesk_EditValueChanged;
			// A second PartnerContractGroupControls instance, not created through
			// AddPartnerContractGroupControls, holds the POS terminal contract. Its partner part
			// is collapsed right after construction, so only the contract part can be seen.
			_bankAcquiringContainer = new PartnerContractGroupControls(this);
			_bankAcquiringContainer.ConstructUI(bankAcquiringGroup, _date, null, null, null, QuataVik.SME.Trade.Common.Resources.POSTerminalPart, false, false, false, false, QuataVik.SME.Trade.Common.Resources.POSTerminalContract, false, false, true, true);
			((LayoutItemWithRequired)_bankAcquiringContainer.PartnerGroup.Parent).Visibility = System.Windows.Visibility.Collapsed;
			_cashierShift = AddStringControl(printECRCheckUpGroup, Definition.Fields["CashierShiftNumber"]);
			// The return check number goes in the return box and the base check number in the
			// base-document box.
			_returnECRCheckNum = AddStringControl(reductionTabGroup, Definition.Fields["ECRReturnCheckNum"]);

			// The ECR check number control is created and bound, but its layout item is collapsed.
			_ecrCheckNum = AddStringControl(reductionTabGroup, Definition.Fields["ECRCheckNum"]);
			((LayoutItemWithRequired)_ecrCheckNum.Parent).Visibility = System.Windows.Visibility.Collapsed;
			// The three return sums (cash, card, prepayment) share a single change handler. Each
			// has its own validation handler.
			_ecrReturnByCashSum = AddNumericControl(reductionTabGroup, Definition.Fields["ECRReturnByCashSum"], true);
			_ecrReturnByCashSum.EditValueChanged += ECRReturn_CashOrCard_EditValueChanged;
			_ecrReturnByCashSum.Validate += ECRReturnCash_Validate;
			_ecrReturnByCardSum = AddNumericControl(reductionTabGroup, Definition.Fields["ECRReturnByCardSum"], true);
			_ecrReturnByCardSum.EditValueChanged += ECRReturn_CashOrCard_EditValueChanged;
			_ecrReturnByCardSum.Validate += ECRReturnCard_Validate;
			_ecrReturnByPrePaymentSum = AddNumericControl(reductionTabGroup, Definition.Fields["ECRReturnByPrePaymentSum"], true);
			_ecrReturnByPrePaymentSum.EditValueChanged += ECRReturn_CashOrCard_EditValueChanged;
			_ecrReturnByPrePaymentSum.Validate += ECRReturnByPrePaymentSum_Validate;
			// The base document's payment split mirrors the three return sums on the other side of
			// the same row.
			_baseECRByCashSum = AddNumericControl(mainTabGroup, Definition.Fields["BaseECRByCashSum"], true);
			_baseECRByCardSum = AddNumericControl(mainTabGroup, Definition.Fields["BaseECRByCardSum"], true);
			_baseECRByPrePaymentSum = AddNumericControl(mainTabGroup, Definition.Fields["BaseECRByPrePaymentSum"], true);
			// The return total is not tied to a definition field. It is built from a resource
			// caption and explicit numeric settings.
			_returnECRTotalSum = AddNumericControl(reductionTabGroup, QuataVik.SME.Trade.Common.Resources.DocumentsTotal, false, 16, 2);
			// The print button uses the short ECR caption as its text and the full check caption
			// as its tooltip, and advertises the F3 key.
			_printECRCheck = AddButton(reductionTabGroup, null, $"{CommonResources.ECRC} (F3)", $"{CommonResources.ECRCheck} (F3)", "");
			_printECRCheck.Click += PrintECRCheck_Click;
			#endregion
		}
	}
}
