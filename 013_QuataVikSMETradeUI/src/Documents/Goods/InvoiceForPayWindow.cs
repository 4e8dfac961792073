/*
 * Edits an invoice-for-pay document: header fields, supplier and buyer details, and a grid of item
 * rows priced from price lists, with currency conversion, discounts and VAT totals.
 * LoadDataToControls copies PO.MTList into the _invoicesList rows bound to the grid, and
 * FillDocument copies them back together with the next row id kept in _maxRowId. Cell edits,
 * barcode scans, code entry and group additions all change rows in _invoicesList and then call
 * CalcSummAndSummVAT to rewrite the VAT and total editors. RowInfoChangeHandler carries the
 * current row to an info panel, whose update is posted through the dispatcher. ConstructUI must
 * run before any handler, because every handler reads controls it creates.
 */
using DevExpress.Xpf.Grid;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using DevExpress.Utils;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Common.CustomTypes;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.PersistableObject;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Core.UI.SmartEnums;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Core.UI.Extensions;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.PersistableObject;
using Resources = QuataVik.SME.Common.Resources;
using TradeResources = QuataVik.SME.Trade.Common.Resources;
using CommonParametersExtensions = QuataVik.SME.Common.Parameters.ParametersExtensions;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using DataProviderTypeSE = QuataVik.SME.Trade.Common.SmartEnums.DataProviderTypeSE;
using DocumentTypeSE = QuataVik.SME.Trade.Common.SmartEnums.DocumentTypeSE;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.Documents.Goods
{
    /// <summary>
    /// Window for the InvoiceForPay document built on MTInvoiceBaseWindow, so PO is the
    /// InvoiceForPay being edited. The base class calls into this window through the overrides
    /// further down, such as OnNew, LoadDataToControls and FillDocument.
    /// </summary>
    [DocumentWindow(33)]
    public class InvoiceForPayWindow : MTInvoiceBaseWindow<InvoiceForPay>
    {

        /// <summary>
        /// Grid row type of the specification. It adds no fields of its own; it only registers the
        /// shared invoice-base property validators under its own type.
        /// </summary>
        public class InvoiceForPaySpecificationRow : MTInvoiceBaseSpecificationRow
        {
            /// <summary>
            /// A static constructor runs once for the type, before the first row is built, so every
            /// InvoiceForPaySpecificationRow is checked by the validators that
            /// GetInvoiceBasePropertyValidators returns.
            /// </summary>
            static InvoiceForPaySpecificationRow()
            {
                var propertyValidators = GetInvoiceBasePropertyValidators();

                RegisterPropertyValidators(typeof(InvoiceForPaySpecificationRow), true, propertyValidators);
            }
            public InvoiceForPaySpecificationRow()
            {
            }
        }

        #region UI Controls 

        private DropDownControl _buyer;

        private TextEditExt _barCode;
        private Button _codeEnter;

        private DropDownControl _currCode;
        private ExchangeRateControl _currExChngRate;

        /// <summary>
        /// Public, unlike most controls here. Buyer_EditValueChanged, Contract_EditValueChanged and
        /// FillPartnerEmployeeData all write its Code, and FillDocument reads it into
        /// PO.PartnerContractGroup.
        /// </summary>
        public DropDownControl _contract;

        private DateEditControl _contractDate;
        private ComboBoxEditExt _comment;
        private DropDownControl _owner;

        #region Supplier

        private TextEditExt _supplierName;
        private TextEditExt _supplierLegalAddress;
        private DropDownCommentControl _supplierBusinessAddress;
        private DropDownControl _supplierSettlAcc;
        private TextEditExt _supplierTaxCode;
        private ComboBoxEditExt _supplierMngPost;
        private TextEditExt _supplierMngName;
        private ComboBoxEditExt _supplierChiefAccPost;
        private TextEditExt _supplierChiefAccName;

        #endregion Supplier

        #region Buyer

        private TextEditExt _buyerName;
        private TextEditExt _buyerLegalAddress;
        private ComboBoxEditExt _buyerBusinessAddress;
        private DropDownControl _buyerSettlAcc;
        private TextEditExt _buyerTaxCode;
        private ComboBoxEditExt _buyerMngPost;
        private TextEditExt _buyerMngName;
        private ComboBoxEditExt _buyerChiefAccPost;
        private TextEditExt _buyerChiefAccName;
        private TextEditExt _buyerStateRegNum;
        private TextEditExt _buyerPassport;

        #endregion Buyer

        private DropDownControl _vatType;
        private DropDownControl _priceListType;
        private PopupCalcEditExt _discountPercent;
        private DropDownControl _storage;

        private PopupCalcEditExt _vatSumma;
        private PopupCalcEditExt _totalSumma;

        #region Info Display

        private DevExpress.Xpf.LayoutControl.LayoutGroup _infoDisplay;
        private TextEditExt _infoItemName;
        private InfoDisplayControls _infoDisplayControls;
        private DevExpress.Xpf.Editors.TextEdit _infoFormula;
        /// <summary>
        /// Kept as a field, unlike the other handler wrappers, because LoadDataToControls sets
        /// HandleOnLoadingDocumentToControls on this same instance, the one attached to
        /// FocusedRowHandleChanged.
        /// </summary>
        private SafeDocumentEventHandler<FocusedRowHandleChangedEventArgs> _focusedRowHandleChangedEvent;

        #endregion Info Display

        #region InvoiceForPayGrid

        private DocumentGridControl _invoiceGrid;
        private TableView _invoiceTableView;
        private BarEditItemExt _filteredSearch;
        public BarEditItemExt _discountPriceType;
        
        /// <summary>
        /// The rows shown in the grid. ConstructUI creates the collection, but it only becomes the
        /// grid's ItemsSource in LoadDataToControls. Every price, VAT and total calculation in the
        /// window iterates it.
        /// </summary>
        private ObservableCollection<InvoiceForPaySpecificationRow> _invoicesList;

        #region Columns

        private DocumentGridColumn _itemTypeCol;
        private DocumentGridColumn _storageCol;
        private DocumentGridColumn _itemCodeCol;
        private DocumentGridColumn _itemNameCol;
        private DocumentGridColumn _quantityCol;
        private DocumentGridColumn _unitCodeCol;
        private DocumentGridColumn _unitCol;
        private DocumentGridColumn _priceCol;
        private DocumentGridColumn _discountCol;
        private DocumentGridColumn _discountPriceCol;
        private DocumentGridColumn _summaCol;
        private DocumentGridColumn _vatCol;

        #endregion Columns

        #endregion InvoiceForPayGrid

        #endregion UI Controls

        /// <summary>
        /// Holds a copy of IsChanged. The info panel methods store it before writing to panel
        /// controls and put it back afterwards, so that filling the panel does not count as an edit
        /// of the document.
        /// </summary>
        private bool _isChanged = true;

        /// <summary>
        /// Delegate types for posting info panel work through Dispatcher.BeginInvoke in
        /// ChangeRowInfo.
        /// </summary>
        private delegate void DelegateClearInfoPanel();
        private delegate void DelegateSetRowInfoToInfoPanel(InvoiceForPaySpecificationRow Row);

        /// <summary>
        /// Raised with the focused or just-edited row, or with null, whenever the info panel should
        /// refresh. ConstructUI subscribes ChangeRowInfo as its only handler.
        /// </summary>
        protected delegate void RowInfoChangeEventHandler(InvoiceForPaySpecificationRow Row);
        protected event RowInfoChangeEventHandler RowInfoChangeHandler;

        /// <summary>
        /// Availability cache shared by every balance lookup in this window. It is passed by ref to
        /// MaterialHelpers.GetGoodRemains, which decides how entries keyed by an (int, string) pair
        /// are added and reused.
        /// </summary>
        private Dictionary<(int, string), decimal> _availabilityByGoodId = new Dictionary<(int, string), decimal>();
        /// <summary>
        /// Default sale price list type, read from parameters when the window object is created.
        /// OnNew copies it into _priceListType for new documents that are not based on another one.
        /// </summary>
        private string _mPriceListType = ParametersExtensions.DefaultSalePrice(Settings.ParametersService);
        /// <summary>
        /// Rounding setting of the current price list type, passed to RoundPrice for row prices. It
        /// is empty until PriceListType_EditValueChanged fetches it. The price column handler
        /// clears it for one recalculation and then fetches it again.
        /// </summary>
        private string _priceListTypeRoundDgr = "";

        private DevExpress.Xpf.Core.DXTabControl _tabs;
        /// <summary>
        /// Index of the item list tab, taken from the tab count right after that tab is added.
        /// ScannerAdd and On_CodeEnterClick switch to this tab when they add a row.
        /// </summary>
        private int _priceListTabControlIndex;

        /// <summary>
        /// These fields are derived from the discount price list type by the DiscountPriceListType
        /// setter: the list's rounding degree, VAT type and currency, and the rate and base used to
        /// convert that currency. Rate and base stay at 1 unless the setter finds a separate rate.
        /// </summary>
        public string _discountPriceListType = string.Empty;
        public string _discountPriceListVATType = string.Empty;
        public string _discountPriceListCurr = string.Empty;
        public string _discountPriceTypeRoundDegree = string.Empty;
        public decimal _discountPriceListCurrRate = decimal.One;
        public decimal _discountPriceListCurrBase = decimal.One;

        /// <summary>
        /// False while CalcSummAndSummVAT or VATTypeValidate write _totalSumma, so that
        /// TotalSumma_EditValueChanging skips its difference check for those writes. It starts
        /// false, so no typed total is checked until one of these methods has run once.
        /// </summary>
        private bool _validateTotalSumm = false;

        /// <summary>
        /// Next RowID to hand out. Each added, duplicated, scanned or group-added row takes the
        /// current value, which is then incremented. It is loaded from and saved to PO.MaxRowID,
        /// and MTExpDocSelectedPartiesList entries refer to rows through GridRow == RowID.
        /// </summary>
        private int _maxRowId;

        /// <summary>
        /// Read while ConstructUI runs: when it is already true, the storage, barcode and code
        /// entry controls and the storage and item code columns are hidden. AllowNewAfterSave also
        /// returns its negation.
        /// </summary>
        public bool _bForB2BDocLoad;

        /// <summary>
        /// Parameter flags read once, when the window object is created. ConstructUI uses them to
        /// make price and discount columns read-only and to decide whether the discount price type
        /// button exists. OnNew and OnNewAfterSave use them for the price type editor.
        /// </summary>
        private readonly bool _isUsingDiscount = ParametersExtensions.DiscountUse(Settings.ParametersService);
        private readonly bool _isCalcDiscountAuto = ParametersExtensions.CalcDiscountAuto(Settings.ParametersService);
        private readonly bool _alwaysCalcDiscountAuto = ParametersExtensions.AlwaysCalcDiscountAuto(Settings.ParametersService);
        private readonly bool _allowChangeSalePrices = ParametersExtensions.AllowChangeSalePrices(Settings.ParametersService);
        private readonly bool _allowChangeDiscountPrices = ParametersExtensions.AllowChangeDiscountPrice(Settings.ParametersService);
        private readonly bool _allowChangePriceType = ParametersExtensions.AllowChangePriceType(Settings.ParametersService);
        private readonly bool _allowChangeDiscountPriceType = ParametersExtensions.AllowChangeDiscountPriceType(Settings.ParametersService);

        /// <summary>
        /// True when either automatic discount mode is on. In that case the discount price type
        /// button is never created, and LoadDataToControls makes the discount editor and the
        /// discount columns read-only.
        /// </summary>
        private bool _anyAutoDiscountModeIsEnabled => _isCalcDiscountAuto || _alwaysCalcDiscountAuto;

        #region Reports 

        /// <summary>
        /// Actions submenu that AddItemsToRibbon fills with the JumpTo report button.
        /// </summary>
        private DevExpress.Xpf.Bars.BarSubItem _barSubItemActions = new DevExpress.Xpf.Bars.BarSubItem();

        private ReportBarButtonItem _barButtonJumpTo;

        #endregion Reports

        public InvoiceForPayWindow() { }

        public InvoiceForPayWindow(InvoiceForPay doc) : base(doc) { }

        /// <summary>
        /// Discount price list type. Its setter also refreshes every field derived from it, so code
        /// that assigns the backing field _discountPriceListType directly leaves the derived fields
        /// as they were.
        /// </summary>
        private string DiscountPriceListType
        {
            get { return _discountPriceListType; }
            set
            {
                _discountPriceListType = value;
                // An empty or whitespace type resets rounding, VAT type and currency to empty, and
                // rate and base to 1. Rows that are recalculated afterwards then fall back to
                // percentage discounts in CalculateGridRowDiscountPriceInner.
                if (string.IsNullOrWhiteSpace(_discountPriceListType))
                {
                    _discountPriceTypeRoundDegree = string.Empty;
                    _discountPriceListVATType = string.Empty;
                    _discountPriceListCurr = string.Empty;
                    _discountPriceListCurrRate = 1;
                    _discountPriceListCurrBase = 1;

                }
                else
                {
                    // Fetches the rounding degree, then the VAT type and currency of the list. The
                    // rate and base are reset to 1 before any lookup, so a value from an earlier
                    // list is never kept.
                    _discountPriceTypeRoundDegree = TradeSettings.CreateTradeClient().CommonServices.GetPriceTypeRoungDgr(_discountPriceListType);
                    PriceHelper.GetPriceListRowVATType(_discountPriceListType, out _discountPriceListVATType, out _discountPriceListCurr);
                    _discountPriceListCurrRate = 1;
                    _discountPriceListCurrBase = 1;

                    // A separate rate is fetched only when the list currency is neither the
                    // document currency nor AMD. For example, a USD list on a EUR document fetches
                    // the USD rate for the document date, while a EUR or AMD list keeps 1 and 1,
                    // because CalculateGridRowDiscountPriceInner converts those two cases without
                    // these fields.
                    if (_discountPriceListCurr != _currCode.Code && _discountPriceListCurr != "AMD")
                    {
                        // Requires a document date, since Value is read from the nullable date
                        // editor. When the service returns no rate, rate and base stay at 1.
                        ExchangeRate exchangeRate = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(_discountPriceListCurr, _date.EditValue.Value);
                        if (exchangeRate != null)
                        {
                            _discountPriceListCurrRate = exchangeRate.Rate;
                            _discountPriceListCurrBase = exchangeRate.Base;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds every control, attaches its handlers and sets the first column and VAT defaults.
        /// The base controls are built first. _priceListTabControlIndex depends on the tabs added
        /// before it, and the read-only rules for columns need every column to exist already.
        /// </summary>
        protected override void ConstructUI()
        {
            base.ConstructUI();

            LayoutGroupExt dateDocNumLayoutGroupExt = AddLayoutGroup(null, DevExpress.Xpf.LayoutControl.LayoutGroupView.Group, Orientation.Horizontal, "");
            _date = AddDateControl(dateDocNumLayoutGroupExt, Definition.Fields["DocDate"], false, HorizontalAlignment.Left, false, "");
            // Every event in this method is attached through a new SafeDocumentEventHandler
            // created with this window. The method passed to it does the actual work.
            _date.EditValueChanged += new DateEditControl.EditValueChangedEventHandler(new SafeDocumentEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(Date_EditValueChanged, this).Handler);
            _date.Margin = new Thickness(0, 0, 10, 0);

            _docNum = AddButtonEditControl(dateDocNumLayoutGroupExt, Definition.Fields["DocNum"], 1, HorizontalAlignment.Left, false, "");
            // The button inside the document number editor is wired to DocNum_MagicClick, and
            // edits go to DocNum_EditValueChanged. The tooltip names the next-numbers feature.
            _docNum.MagicClick += new ButtonEditExt.MagicClickEventHandler(new SafeDocumentEventHandler<MagicClickEventArgs>(DocNum_MagicClick, this).Handler);
            _docNum.EditValueChanged += new DevExpress.Xpf.Editors.EditValueChangedEventHandler(new SafeDocumentEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(DocNum_EditValueChanged, this).Handler);
            _docNum.AllowMagicButton = true;
            _docNum.MagicToolTip = CommonResources.DocNextNumbers;

            // The buyer and the contract come from the same PartnerContractGroup definition: the
            // buyer uses its partner field and the contract uses its contract field, and
            // FillDocument writes both back into PO.PartnerContractGroup.
            _buyer = AddDropDownControl(null, ((PartnerContractGroupDefinition)Definition.Fields["PartnerContractGroup"]).PartnerFieldDefinition, new PartnersFilter(PartnersFilter.ShowPartnersModeType.CodeCaption, "", false, true), true, true, HorizontalAlignment.Stretch, false, "");
            _buyer.EditValueChanged += new DropDownControl.EditValueChangedEventHandler(new SafeDocumentEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(Buyer_EditValueChanged, this).Handler);

            LayoutGroupExt barCodeLG = AddLayoutGroup(null, DevExpress.Xpf.LayoutControl.LayoutGroupView.Group, Orientation.Horizontal, "");

            _barCode = AddStringControl(barCodeLG, CommonResources.BarCode + " (F2)", false, 20, HorizontalAlignment.Stretch, "", "", false, "");
            // Enter in this box runs ScannerAdd through BarCode_KeyDown. The F2 and F8 hints in
            // the captions match the OnF2 and OnF8 overrides.
            _barCode.KeyDown += new System.Windows.Input.KeyEventHandler(new SafeDocumentEventHandler<System.Windows.Input.KeyEventArgs>(BarCode_KeyDown, this).Handler);
            _barCode.NullText = TradeResources.BarCodeAndCodeInputNullText;

            string codeEnter = TradeResources.cmdCodeEnter + " (F8)";
            _codeEnter = AddButton(barCodeLG, null, codeEnter, null, codeEnter, true, HorizontalAlignment.Left, "", false, "");
            _codeEnter.Click += new RoutedEventHandler(new SafeDocumentEventHandler<RoutedEventArgs>(CodeEnter_Click, this).Handler);

            _tabs = AddTabControl(null);

            #region General

            DevExpress.Xpf.LayoutControl.LayoutGroup lgGeneral = AddTabbedGroup(_tabs, CommonResources.General, "General", "Tab");
            _currCode = AddDropDownControl(lgGeneral, Definition.Fields["CurrCode"], new QuataVik.SME.Core.UI.DropDowns.Currency(true), false, true, HorizontalAlignment.Stretch, false, "");
            _currCode.EditValueChanged += new DropDownControl.EditValueChangedEventHandler(new SafeDocumentEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(CurrCode_EditValueChanged, this).Handler);

            _currExChngRate = AddExchangeRateControl(lgGeneral, Definition.Fields["ExchangeRate"], HorizontalAlignment.Left, false, "");

            _contract = AddDropDownControl(lgGeneral, ((PartnerContractGroupDefinition)Definition.Fields["PartnerContractGroup"]).ContractFieldDefinition, new Contracts("", "", false, false, true, false, false), false, true, HorizontalAlignment.Stretch, false, "");
            _contract.EditValueChanged += new DropDownControl.EditValueChangedEventHandler(new SafeDocumentEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(Contract_EditValueChanged, this).Handler);
            // The contract stays disabled until a valid buyer is chosen. Buyer_EditValueChanged
            // enables it, and SetControlsReadonly enables it again whenever _buyer.Code is not
            // empty.
            _contract.IsEnabled = false;
            
            _contractDate = AddDateControl(lgGeneral, Definition.Fields["ContractDate"], false, HorizontalAlignment.Left, false, "");

            _comment = AddComboBoxControl(lgGeneral, Definition.Fields["Comment"], TradeSettings.TradeCacheService.StandardComments.GetCaptionsList(), HorizontalAlignment.Stretch, false, "");

            _owner = AddDropDownControl(lgGeneral, Definition.Fields["Owner"], new UsersFilter(), false, true, HorizontalAlignment.Left, false, "");
            // The owner editor is shrunk to its code part: a code width of 12, no comment text,
            // and the inner editor set to its minimum width.
            _owner.CodeWidth = 12;
            _owner.ShowComment = false;
            _owner.InnerCodeEdit.Width = _owner.InnerCodeEdit.MinWidth;
            // Users who are not administrators do not see the owner field when the parameter
            // denies access to other owners' documents. The cast expects the editor's parent to be
            // a LayoutItemWithRequired.
            if (!Settings.LoginService.IsAdmin && ParametersExtensions.DenyAccessToOtherOwnerDocs(Settings.ParametersService))
            {
                ((LayoutItemWithRequired)(_owner.Parent)).Visibility = Visibility.Collapsed;
            }
            #endregion General

            #region Lists

            DevExpress.Xpf.LayoutControl.LayoutGroup lgPriceList = AddTabbedGroup(_tabs, CommonResources.ItemList, "PriceList", "Tab");
            // Items.Count - 1 is the index of the tab just added. With General at index 0, this
            // stores 1.
            _priceListTabControlIndex = _tabs.Items.Count - 1;

            // VAT type and header discount sit side by side in one horizontal group inside the
            // item list tab.
            LayoutGroupExt vatTypeDiscountLayoutGroup = AddLayoutGroup(lgPriceList, DevExpress.Xpf.LayoutControl.LayoutGroupView.Group, Orientation.Horizontal, "");
            _vatType = AddDropDownControl(vatTypeDiscountLayoutGroup, Definition.Fields["VATType"], new VATTypes(false, false, false), false, true, HorizontalAlignment.Stretch, false, "");
            _vatType.EditValueChanged += new DropDownControl.EditValueChangedEventHandler(new SafeDocumentEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(VATType_EditValueChanged, this).Handler);

            _priceListType = AddDropDownControl(lgPriceList, Definition.Fields["PriceListType"], new PriceTypes(""), false, true, HorizontalAlignment.Stretch, false, "");
            _priceListType.EditValueChanged += new DropDownControl.EditValueChangedEventHandler(new SafeDocumentEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(PriceListType_EditValueChanged, this).Handler);

            _discountPercent = AddNumericControl(vatTypeDiscountLayoutGroup, Definition.Fields["Discount"], false, HorizontalAlignment.Right, "", false, "");
            _discountPercent.EditValueChanged += new DevExpress.Xpf.Editors.EditValueChangedEventHandler(new SafeDocumentEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(DiscountPercent_EditValueChanged, this).Handler);

            _storage = AddDropDownControl(lgPriceList, Definition.Fields["Storage"], new Storages(null, null), false, true, HorizontalAlignment.Stretch, false, "");
            _storage.EditValueChanged += new DropDownControl.EditValueChangedEventHandler(new SafeDocumentEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(Storage_EditValueChanged, this).Handler);

            // _bForB2BDocLoad must already be set when ConstructUI runs for this to take effect.
            // Both the controls and their layout items are collapsed, so no empty captions remain.
            if (_bForB2BDocLoad)
            {
                _storage.Visibility = Visibility.Collapsed;
                ((LayoutItemWithRequired)_storage.Parent).Visibility = Visibility.Collapsed;
                _barCode.Visibility = Visibility.Collapsed;
                ((LayoutItemWithRequired)_barCode.Parent).Visibility = Visibility.Collapsed;
                _codeEnter.Visibility = Visibility.Collapsed;
                ((LayoutItemWithRequired)_codeEnter.Parent).Visibility = Visibility.Collapsed;
            }

            // The grid comes from the MTList grid definition, and each grid event is routed to a
            // handler below. Adding, deleting and duplicating rows keep _invoicesList and
            // _maxRowId in step.
            _invoiceGrid = AddGrid(lgPriceList, Definition.Grids["MTList"], HorizontalAlignment.Stretch, VerticalAlignment.Stretch, true);
            _invoiceGrid.AddingRow += new DocumentGridControl.AddingRowEventHandler(new SafeDocumentEventHandler<DocumentGridAddingRowEventArgs>(MTInvoiceGrid_AddingRow, this).Handler);
            _invoiceGrid.AddingRowWithDialog += new DocumentGridControl.AddingRowWithDialogEventHandler(new SafeDocumentEventHandler<DocumentGridAddingRowEventArgs>(MTInvoiceGrid_AddingRowWithDialog, this).Handler);
            _invoiceGrid.DuplicatingRowWithDialog += new DocumentGridControl.DuplicatingRowWithDialogEventHandler(new SafeDocumentEventHandler<DocumentGridDuplicatingRowEventArgs>(MTInvoiceGrid_DuplicatingRowWithDialog, this).Handler);
            _invoiceGrid.ClickDropDown += new DocumentGridControl.ClickDropDownEventHandler(new SafeDocumentEventHandler<DocumentGridClickDropDownEventArgs>(MTInvoiceGrid_ClickDropDown, this).Handler);
            _invoiceGrid.DeletedRow += new DocumentGridControl.DeletedRowEventHandler(new SafeDocumentEventHandler<EventArgs>(MTInvoiceGrid_DeletedRow, this).Handler);
            _invoiceGrid.DeletingRow += new DocumentGridControl.DeletingRowEventHandler(new SafeDocumentEventHandler<DocumentGridDeletingRowEventArgs>(MTInvoiceGrid_DeletingRow, this).Handler);
            _invoiceGrid.DuplicatingRow += new DocumentGridControl.DuplicatingRowEventHandler(new SafeDocumentEventHandler<DocumentGridDuplicatingRowEventArgs>(MTInvoiceGrid_DuplicatingRow, this).Handler);
            _invoiceGrid.RefreshButtons += new DocumentGridControl.RefreshButtonsEventHandler(new SafeDocumentEventHandler<EventArgs>(InvoiceForPayGrid_RefreshButtons, this).Handler);

            _invoiceTableView = _invoiceGrid.View;
            // Unlike the other handlers, this wrapper is stored in a field so that
            // LoadDataToControls can reach it later.
            _focusedRowHandleChangedEvent = new SafeDocumentEventHandler<FocusedRowHandleChangedEventArgs>(MTInvoiceTableView_FocusedRowHandleChangedEventArgs, this);
            _invoiceTableView.FocusedRowHandleChanged += new FocusedRowHandleChangedEventHandler(_focusedRowHandleChangedEvent.Handler);
            _invoiceTableView.CellValueChanged += new CellValueChangedEventHandler(new SafeDocumentEventHandler<CellValueChangedEventArgs>(MTInvoiceTableView_CellValueChanged, this).Handler);
            _invoiceTableView.ShowingEditor += new ShowingEditorEventHandler(new SafeDocumentEventHandler<ShowingEditorEventArgs>(MTInvoiceTableView_ShowingEditor, this).Handler);
            _invoiceGrid.ToolTip = CommonResources.ItemList;

            // The discount price type button exists only when discounts are used and no automatic
            // discount mode is on. InvoiceForPayGrid_RefreshButtons tests the same condition
            // before touching _discountPriceType, which otherwise stays null.
            if (_isUsingDiscount && !_anyAutoDiscountModeIsEnabled)
            {
                _discountPriceType = _invoiceGrid.AddButton(null, TradeResources.DiscountPriceType, TradeResources.DiscountPriceType, 130);
                _discountPriceType.Click += new BarEditItemExt.RoutedEventHandler(new SafeDocumentEventHandler<RoutedEventArgs>(DiscountPriceType_Click, this).Handler);
            }

            // The group addition button opens FilteredSearch_Click, which adds several rows at
            // once.
            _filteredSearch = _invoiceGrid.AddButton(null, TradeResources.GroupAddition, TradeResources.GroupAddition, 130);
            _filteredSearch.Click += new BarEditItemExt.RoutedEventHandler(new SafeDocumentEventHandler<RoutedEventArgs>(FilteredSearch_Click, this).Handler);

            _invoiceGrid.AddRowIndicator(35);

            // The item type column comes first, because its value decides which item code browser,
            // storage editor and name editor a row gets.
            _itemTypeCol = _invoiceGrid.AddSmartEnumDropDownColumn(Definition.Grids["MTList"].Columns["ItemType"], false, false);
            _itemTypeCol.Width = 55;

            _storageCol = _invoiceGrid.AddDropDownColumn(Definition.Grids["MTList"].Columns["Storage"], true, DevExpress.Xpf.Editors.GlyphKind.Regular, false, false);

            _itemCodeCol = _invoiceGrid.AddDropDownColumn(Definition.Grids["MTList"].Columns["ItemCode"], new GoodsFilter(true, "0", "", false, "", true, ""), true, true, false);
            _itemCodeCol.Width = 125;

            // For B2B loading the storage and item code columns are hidden as well, matching the
            // header controls collapsed above.
            if (_bForB2BDocLoad)
            {
                _storageCol.Visible = false;
                _itemCodeCol.Visible = false;
            }

            _itemNameCol = _invoiceGrid.AddStringColumn(Definition.Grids["MTList"].Columns["ItemName"], true);
            _itemNameCol.Width = 225;

            _unitCodeCol = _invoiceGrid.AddDropDownColumn(Definition.Grids["MTList"].Columns["UnitCode"], false, DevExpress.Xpf.Editors.GlyphKind.Regular, false, false);

            // The unit brief column cannot be edited. MTInvoiceTableView_ShowingEditor also
            // cancels its editor, and the brief is filled from the unit cache when the unit code
            // changes.
            _unitCol = _invoiceGrid.AddStringColumn(Definition.Grids["MTList"].Columns["UnitBrief"], true);
            _unitCol.AllowEditing = DefaultBoolean.False;

            _quantityCol = _invoiceGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["Quantity"], true, true, false);
            _priceCol = _invoiceGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["Price"], false, true, false);
            _discountCol = _invoiceGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["Discount"], false, true, false);
            _discountPriceCol = _invoiceGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["DiscountPrice"], false, true, false);
            _summaCol = _invoiceGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["Summa"], true, true, false);

            _vatCol = _invoiceGrid.AddBooleanColumn(Definition.Grids["MTList"].Columns["VAT"]);
            _vatCol.Width = 45;

            // Every column added so far gets sorting, column filtering and a checked-list filter
            // popup.
            foreach (GridColumn column in _invoiceGrid.Grid.Columns)
            {
                column.AllowSorting = DefaultBoolean.True;
                column.AllowColumnFiltering = DefaultBoolean.True;
                column.FilterPopupMode = FilterPopupMode.CheckedList;
            }

            // Makes a column both non-editable and non-focusable, so keyboard navigation skips it.
            Action<DocumentGridColumn> setColumnReadOnly = control =>
            {
                control.AllowEditing = DefaultBoolean.False;
                control.AllowFocus = false;
            };

            // Column locks follow the parameters. Without discounts, only price and sum depend on
            // AllowChangeSalePrices. With discounts, a locked sale price locks the price, and
            // locked discount prices lock discount, discount price and sum. Example: discounts on,
            // sale prices allowed, discount prices denied gives an editable Price and read-only
            // Discount, DiscountPrice and Summa.
            if (!_isUsingDiscount)
            {
                if (!_allowChangeSalePrices)
                {
                    setColumnReadOnly(_priceCol);
                    setColumnReadOnly(_summaCol);
                }
            }
            else if (!_allowChangeSalePrices)
            {
                setColumnReadOnly(_priceCol);
                if (!_allowChangeDiscountPrices)
                {
                    setColumnReadOnly(_discountCol);
                    setColumnReadOnly(_discountPriceCol);
                    setColumnReadOnly(_summaCol);
                }
            }
            else if (!_allowChangeDiscountPrices)
            {
                setColumnReadOnly(_discountCol);
                setColumnReadOnly(_discountPriceCol);
                setColumnReadOnly(_summaCol);
            }

            // Created empty here. LoadDataToControls clears and refills it, and binds it to the
            // grid.
            _invoicesList = new ObservableCollection<InvoiceForPaySpecificationRow>();

            _vatSumma = AddNumericControl(lgPriceList, Definition.Fields["SummVAT"], true, HorizontalAlignment.Right, "", false, "");
            _totalSumma = AddNumericControl(lgPriceList, Definition.Fields["Summ"], true, HorizontalAlignment.Right, "", false, "");
            // Typed totals are checked in TotalSumma_EditValueChanging against the sum computed
            // from the rows.
            _totalSumma.EditValueChanged += new DevExpress.Xpf.Editors.EditValueChangedEventHandler(new SafeDocumentEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(TotalSumma_EditValueChanging, this).Handler);

            // Initial VAT type for a new window depends on the localization. OnNew can override it
            // with the VATType parameter.
            if (Settings.Localization == Localizations.Armenia)
            {
                _vatType.Code = "1";
            }
            else
            {
                _vatType.Code = "2";
            }

            // The info panel controls are built inside the item list tab. The window keeps direct
            // references to the name and formula editors that SetRowInfoToPanel writes.
            _infoDisplayControls = new InfoDisplayControls(this, DocumentTypeSE.InvoiceForPay, false, true, true, false, false, false, 22);
            _infoDisplayControls.ConstructUI(lgPriceList);
            _infoDisplay = _infoDisplayControls.InfoDisplay;
            _infoItemName = _infoDisplayControls.InfoItemName;
            _infoFormula = _infoDisplayControls.InfoFormula;

            #endregion Lists

            #region Supplier

            DevExpress.Xpf.LayoutControl.LayoutGroup lgSupplier = AddTabbedGroup(_tabs, CommonResources.Supplier, "Supplier", "Tab");
            _supplierName = AddStringControl(lgSupplier, Definition.Fields["SupplierName"], HorizontalAlignment.Stretch, false, "");
            _supplierLegalAddress = AddStringControl(lgSupplier, Definition.Fields["SupplierLegalAddress"], HorizontalAlignment.Stretch, false, "");

            // The supplier business address editor looks up storages. Choosing a key copies that
            // storage's address into the text through SupplierBusinessAddress_EditKeyValueChanged,
            // and free text is limited to 100 characters.
            _supplierBusinessAddress = AddDropDownCommentControl(lgSupplier, Definition.Fields["SupplierBusinessAddress"], new Storages(null, null), HorizontalAlignment.Stretch, false, "");
            _supplierBusinessAddress.EditKeyValueChanged += new DropDownCommentControl.EditKeyValueChangedEventHandler(new SafeDocumentEventHandler<object>(SupplierBusinessAddress_EditKeyValueChanged, this).Handler);
            _supplierBusinessAddress.MaxLength = 100;

            _supplierSettlAcc = AddDropDownControl(lgSupplier, Definition.Fields["SupplierSettlAcc"], new AccountInBanks(true, ""), false, true, HorizontalAlignment.Stretch, false, "");
            _supplierSettlAcc.CheckValue = false;

            _supplierTaxCode = AddStringControl(lgSupplier, Definition.Fields["SupplierTaxCode"], HorizontalAlignment.Stretch, false, "");

            // The same manager and chief accountant position lists feed both the supplier and the
            // buyer tabs.
            IEnumerable<string> managerPosts = ManagerPositionsSE.List.Select(row => row.Caption);
            _supplierMngPost = AddComboBoxControl(lgSupplier, Definition.Fields["SupplierMngPost"], managerPosts, HorizontalAlignment.Stretch, false, "");
            _supplierMngName = AddStringControl(lgSupplier, Definition.Fields["SupplierMngName"], HorizontalAlignment.Stretch, false, "");

            IEnumerable<string> chiefAccPosts = ChiefAccPositionsSE.List.Select(row => row.Caption);
            _supplierChiefAccPost = AddComboBoxControl(lgSupplier, Definition.Fields["SupplierChiefAccPost"], chiefAccPosts, HorizontalAlignment.Stretch, false, "");
            _supplierChiefAccName = AddStringControl(lgSupplier, Definition.Fields["SupplierChiefAccName"], HorizontalAlignment.Stretch, false, "");

            #endregion Supplier

            #region Buyer

            DevExpress.Xpf.LayoutControl.LayoutGroup lgBuyer = AddTabbedGroup(_tabs, CommonResources.Buyer, "Buyer", "Tab");
            _buyerName = AddStringControl(lgBuyer, Definition.Fields["BuyerName"], HorizontalAlignment.Stretch, false, "");
            _buyerLegalAddress = AddStringControl(lgBuyer, Definition.Fields["BuyerLegalAddress"], HorizontalAlignment.Stretch, false, "");
            // The buyer business address list starts empty. BindPartnerDataViews fills it from the
            // selected partner's addresses.
            _buyerBusinessAddress = AddComboBoxControl(lgBuyer, Definition.Fields["BuyerBusinessAddress"], (IEnumerable<string>)null, HorizontalAlignment.Stretch, false, "");

            _buyerSettlAcc = AddDropDownControl(lgBuyer, Definition.Fields["BuyerSettlAcc"], new PartnerAccountInBank(""), false, true, HorizontalAlignment.Stretch, false, "");
            _buyerSettlAcc.CheckValue = false;

            _buyerTaxCode = AddStringControl(lgBuyer, Definition.Fields["BuyerTaxCode"], HorizontalAlignment.Stretch, false, "");
            _buyerMngPost = AddComboBoxControl(lgBuyer, Definition.Fields["BuyerMngPost"], managerPosts, HorizontalAlignment.Stretch, false, "");
            _buyerMngName = AddStringControl(lgBuyer, Definition.Fields["BuyerMngName"], HorizontalAlignment.Stretch, false, "");
            _buyerChiefAccPost = AddComboBoxControl(lgBuyer, Definition.Fields["BuyerChiefAccPost"], chiefAccPosts, HorizontalAlignment.Stretch, false, "");
            _buyerChiefAccName = AddStringControl(lgBuyer, Definition.Fields["BuyerChiefAccName"], HorizontalAlignment.Stretch, false, "");
            _buyerStateRegNum = AddStringControl(lgBuyer, Definition.Fields["BuyerStateRegNum"], HorizontalAlignment.Stretch, false, "");
            _buyerPassport = AddStringControl(lgBuyer, Definition.Fields["BuyerPassport"], HorizontalAlignment.Stretch, false, "");

            #endregion Buyer

            // Connects the row info event to the info panel. It is subscribed last, after the
            // panel controls exist.
            RowInfoChangeHandler += new RowInfoChangeEventHandler(ChangeRowInfo);
        }

        #region Info Panel

        /// <summary>
        /// Posts the panel update through Dispatcher.BeginInvoke instead of running it inline, so
        /// it runs after the current event handler has returned. A null row, such as when the grid
        /// has no current item, clears the panel.
        /// </summary>
        private void ChangeRowInfo(InvoiceForPaySpecificationRow Row = null)
        {
            if (Row == null)
            {
                Dispatcher.BeginInvoke(new DelegateClearInfoPanel(CleanInfoPanel));
                return;
            }

            Dispatcher.BeginInvoke(new DelegateSetRowInfoToInfoPanel(SetRowInfoToPanel), Row);
        }

        /// <summary>
        /// Writes "code - name" and a quantity × discount price = sum line for the row, then its
        /// availability. Any exception is passed to Settings.ErrorHandler, so a failed panel update
        /// does not escape the dispatcher callback.
        /// </summary>
        private void SetRowInfoToPanel(InvoiceForPaySpecificationRow row)
        {
            try
            {
                // A row without an item code has nothing to show, so the panel is cleared instead.
                if (string.IsNullOrWhiteSpace(row.ItemCode))
                {
                    CleanInfoPanel();
                }
                else
                {
                    _isChanged = IsChanged;

                    // The sum is recomputed here from Quantity × DiscountPrice rounded to 2, not
                    // taken from row.Summa, so the formula line always multiplies out as shown.
                    decimal summa = (row.Quantity * row.DiscountPrice).RoundAs(2);

                    _infoItemName.Text = string.Format("{0} - {1}", row.ItemCode.Trim(), row.ItemName.Trim());
                    // Each number is shown with 0 decimals when it is whole, otherwise quantity
                    // with 3 and prices with 2. For example, quantity 2 and discount price 150.5
                    // print the price with 2 decimals and the sum 301 with none.
                    _infoFormula.Text = string.Format("{0} {1} x {2} = {3}",
                        row.Quantity.CurrencyFormat(16, (short)(row.Quantity == (int)row.Quantity ? 0 : 3)),
                        row.UnitBrief.Trim(),
                        row.DiscountPrice.CurrencyFormat(16, (short)(row.DiscountPrice == (int)row.DiscountPrice ? 0 : 2)),
                        summa.CurrencyFormat(16, (short)(summa == (int)summa ? 0 : 2)));

                    SetAvailabilityInfoToPanel(row);

                    IsChanged = _isChanged;
                }
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
        }

        /// <summary>
        /// Only rows of the goods type get balances; every other row leaves availability cleared.
        /// Without a unit code, dashes are shown instead of numbers.
        /// </summary>
        private void SetAvailabilityInfoToPanel(InvoiceForPaySpecificationRow row)
        {
            _infoDisplayControls.ClearInfoAvailability();

            if (row.ItemType == GoodsTypesSE.Good.Value)
            {
                if (string.IsNullOrWhiteSpace(row.UnitCode))
                {
                    _infoDisplayControls.SetStringAccBalance("-");
                    _infoDisplayControls.SetStringAccUnitBrief("");
                    _infoDisplayControls.SetStringWholeBalance("-");
                    _infoDisplayControls.SetStringWholeUnitBrief("");
                    return;
                }

                // The storage balance uses the header storage when one is set, otherwise the row's
                // own storage, otherwise 0. The whole balance passes an empty storage to
                // GetGoodRemains.
                decimal accBalance;
                if (!string.IsNullOrWhiteSpace(_storage.Code))
                {
                    accBalance = MaterialHelpers.GetGoodRemains(row.UpdateRemainsOnInfoPanel, row.ItemID, row.UnitCode, ref _availabilityByGoodId, _storage.Code);
                }
                else if (!string.IsNullOrWhiteSpace(row.Storage))
                {
                    accBalance = MaterialHelpers.GetGoodRemains(row.UpdateRemainsOnInfoPanel, row.ItemID, row.UnitCode, ref _availabilityByGoodId, row.Storage);
                }
                else
                {
                    accBalance = 0;
                }

                _infoDisplayControls.SetAccBalance(accBalance, true);
                _infoDisplayControls.SetAccUnitBrief(row.UnitBrief.Trim());
                _infoDisplayControls.SetWholeBalance(MaterialHelpers.GetGoodRemains(row.UpdateRemainsOnInfoPanel, row.ItemID, row.UnitCode, ref _availabilityByGoodId, ""), true);
                _infoDisplayControls.SetWholeUnitBrief(row.UnitBrief.Trim());

                // The row's UpdateRemainsOnInfoPanel flag is passed to each lookup and then reset,
                // so it is only on for the first display after something sets it.
                row.UpdateRemainsOnInfoPanel = false;
            }
        }

        /// <summary>
        /// Empties the item name, formula and availability parts of the panel, keeping the
        /// document's IsChanged as it was.
        /// </summary>
        private void CleanInfoPanel()
        {
            _isChanged = IsChanged;
            _infoItemName.Text = "";
            _infoFormula.Text = "";
            _infoDisplayControls.ClearInfoAvailability();
            IsChanged = _isChanged;
        }

        #endregion Info Panel

        /// <summary>
        /// Reprices every row from the given list on DocDate. A list in the document currency gives
        /// its price rounded by _priceListTypeRoundDgr; an AMD list is divided by CurrRate and
        /// multiplied by CurrBase; any other list is scaled by its own rate and base first.
        /// Example: 10 USD at rate 400, base 1, on a document at rate 430, base 1: 10 × 400 / 1 /
        /// 430 × 1 = 9.30.
        /// </summary>
        private void UpdateMTInvoicePrices(DateOnly DocDate, string PriceListType, decimal CurrRate, decimal CurrBase)
        {
            ExchangeRate exchangeRateServPriceList = new ExchangeRate();
            if (_invoicesList.Any())
            {
                QuataVik.SME.Trade.Client.Data.Directories.PricesDataProvider.DataRow priceRow;

                PriceHelper.GetPriceListRowVATType(PriceListType, out string vatServPriceListType, out string currServPriceListType);
                // The list currency's rate is fetched only for a non-AMD list. Otherwise the
                // default-constructed ExchangeRate stays, and that branch of the loop is not used.
                if (currServPriceListType != "AMD")
                {
                    exchangeRateServPriceList = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(currServPriceListType, DocDate);
                }
                foreach (InvoiceForPaySpecificationRow ifpRow in _invoicesList)
                {
                    // One price service call per row, each through a new trade client.
                    priceRow = TradeSettings.CreateTradeClient().CommonServices.GetPrice(PriceListType, ifpRow.ItemID, ifpRow.UnitCode, DocDate);
                    if (currServPriceListType == _currCode.Code)
                    {
                        ifpRow.Price = priceRow.Price;
                        ifpRow.Price = QuataVik.SME.Trade.Common.Methods.RoundPrice(ifpRow.Price, _priceListTypeRoundDgr);
                    }
                    else if (currServPriceListType == "AMD")
                    {
                        ifpRow.Price = (priceRow.Price / CurrRate * CurrBase).RoundAs(2);
                    }
                    else
                    {
                        ifpRow.Price = (priceRow.Price * exchangeRateServPriceList.Rate / exchangeRateServPriceList.Base / CurrRate * CurrBase).RoundAs(2);
                    }

                    // Discount price and sum are derived from the row's existing Discount.
                    // Example: price 200, discount 15, quantity 3 gives 200 − 30 = 170 and 170 × 3
                    // = 510.
                    ifpRow.DiscountPrice = (ifpRow.Price - ifpRow.Price * ifpRow.Discount / 100).RoundAs(2);
                    ifpRow.Summa = (ifpRow.DiscountPrice * ifpRow.Quantity).RoundAs(2);
                }
            }
        }

        /// <summary>
        /// Converts row prices and the two header totals when the VAT type moves from
        /// VATTypeOldValue to VATTypeNewValue. Only the combinations handled in the cases below
        /// change anything. _validateTotalSumm is false during the method so the total editor skips
        /// its check, and it is set back to true even when the list is empty.
        /// </summary>
        private void VATTypeValidate(string VATTypeOldValue, string VATTypeNewValue)
        {
            decimal summaAMD = 0;
            decimal totalSumma = 0;
            _validateTotalSumm = false;
            if (_invoicesList.Count > 0)
            {
                switch (VATTypeNewValue)
                {
                    // Target "1": from "3" or "4" the prices stay as they are; from any other
                    // type, the old type's VAT share is removed from each price before sums are
                    // rebuilt. VAT is then computed on each sum under "1" and added on top of the
                    // total.
                    case "1":
                        {
                            if (VATTypeOldValue == "3" || VATTypeOldValue == "4")
                            {
                                foreach (var row in _invoicesList)
                                {
                                    summaAMD = summaAMD + PriceHelper.CalcVATAmountByType(row.Summa,
                                        "1",
                                        row.VAT.Value);
                                    totalSumma += row.Summa;
                                }
                            }
                            else
                            {
                                foreach (var row in _invoicesList)
                                {
                                    row.Price = row.Price - PriceHelper.CalcVATAmountByType(row.Price,
                                                                                            VATTypeOldValue,
                                                                                            row.VAT.Value);

                                    row.Price = Common.Methods.RoundPrice(row.Price, this._priceListTypeRoundDgr);

                                    // Example: price 100 with discount 10 gives 100 × (1 − 0.1) =
                                    // 90, and quantity 2 gives a sum of 180.
                                    row.DiscountPrice = (row.Price * (1 - row.Discount / 100)).RoundAs(2);
                                    row.Summa = (row.DiscountPrice * row.Quantity).RoundAs(2);

                                    summaAMD += PriceHelper.CalcVATAmountByType(row.Summa,
                                        "1",
                                        row.VAT.Value);

                                    totalSumma += row.Summa;
                                }
                            }
                            _vatSumma.EditValue = summaAMD;
                            _totalSumma.EditValue = totalSumma + summaAMD;
                            break;
                        }
                    // Target "2": from "1", "3" or "4", VAT is first computed on the current sum,
                    // then the "1" VAT amount of the price is added to the price and the sum is
                    // rebuilt. The total is the plain sum of the new sums, without VAT added on
                    // top.
                    case "2":
                        {
                            if (VATTypeOldValue == "3" || VATTypeOldValue == "4" || VATTypeOldValue == "1")
                            {
                                foreach (var row in _invoicesList)
                                {
                                    summaAMD = summaAMD + PriceHelper.CalcVATAmountByType(row.Summa,
                                        "1",
                                        row.VAT.Value);
                                    row.Price = row.Price + PriceHelper.CalcVATAmountByType(row.Price,
                                                                                            "1",
                                                                                            row.VAT.Value);

                                    row.Price = Common.Methods.RoundPrice(row.Price, this._priceListTypeRoundDgr);

                                    row.DiscountPrice = (row.Price * (1 - row.Discount / 100)).RoundAs(2);
                                    row.Summa = (row.DiscountPrice * row.Quantity).RoundAs(2);

                                    totalSumma += row.Summa;
                                }
                                _vatSumma.EditValue = summaAMD;
                                _totalSumma.EditValue = totalSumma;
                            }
                            break;
                        }
                    // Targets "3" and "4": from "2", the VAT share under "2" is removed from
                    // prices; from "1", prices stay as they are. In both cases the VAT total
                    // becomes 0 and the total is the plain sum of row sums.
                    case "3":
                    case "4":
                        {
                            if (VATTypeOldValue == "2")
                            {
                                foreach (var row in _invoicesList)
                                {
                                    row.Price = row.Price - PriceHelper.CalcVATAmountByType(row.Price,
                                                                                            VATTypeOldValue,
                                                                                            row.VAT.Value);

                                    row.Price = Common.Methods.RoundPrice(row.Price, this._priceListTypeRoundDgr);

                                    row.DiscountPrice = (row.Price * (1 - row.Discount / 100)).RoundAs(2);
                                    row.Summa = (row.DiscountPrice * row.Quantity).RoundAs(2);

                                    totalSumma += row.Summa;
                                }
                                _vatSumma.EditValue = 0m;
                                _totalSumma.EditValue = totalSumma;
                            }
                            else if (VATTypeOldValue == "1")
                            {
                                foreach (var row in _invoicesList)
                                {
                                    totalSumma += row.Summa;
                                }
                                _vatSumma.EditValue = 0m;
                                _totalSumma.EditValue = totalSumma;
                            }
                            break;
                        }
                }
            }
            _validateTotalSumm = true;
        }

        /// <summary>
        /// Rewrites the header VAT and total editors from the rows. For VAT types "1" and "2", each
        /// row's VAT comes from CalcVATAmountByType with its own VAT flag. With "1" the VAT is
        /// added on top; with "2" the total is the plain sum. Example: type "1", sums 100 and 50,
        /// VAT amounts 20 and 10 give VAT 30 and total 180.
        /// </summary>
        private void CalcSummAndSummVAT()
        {
            decimal _VATSumm = 0;
            decimal _totalSumm = 0;
            // Turns off the total editor's difference check while the method writes the total, and
            // turns it back on at the end.
            _validateTotalSumm = false;

            if (_vatType.Code.Trim().InList(new[] { "1", "2" }))
            {
                foreach (InvoiceForPaySpecificationRow row in _invoicesList)
                {
                    _VATSumm += PriceHelper.CalcVATAmountByType(
                        row.Summa,
                        _vatType.Code,
                        row.VAT.Value);
                    _totalSumm += row.Summa;
                }

                _vatSumma.EditValue = _VATSumm;
                _totalSumma.EditValue = _totalSumm;
                if (_vatType.Code.Trim() == "1")
                {
                    // The total is read back from the editors and increased by the VAT just
                    // written to them.
                    _totalSumma.EditValue = Convert.ToDecimal(_totalSumma.EditValue) + Convert.ToDecimal(_vatSumma.EditValue);
                }
            }
            else
            {
                // Any other VAT type, including an empty one, has no VAT: the VAT total is 0 and
                // the total is the sum of row sums.
                _vatSumma.EditValue = 0m;
                foreach (InvoiceForPaySpecificationRow row in _invoicesList)
                {
                    _totalSumm += row.Summa;
                }

                _totalSumma.EditValue = _totalSumm;
            }
            _validateTotalSumm = true;
        }

        /// <summary>
        /// Same arithmetic as CalcSummAndSummVAT, but the results come back through the ref
        /// parameters without touching the editors or _validateTotalSumm.
        /// TotalSumma_EditValueChanging uses it to compare a typed total with the computed one.
        /// </summary>
        private void CalcInvoiceTotalAndVATSumm(ref decimal TotalSumm, ref decimal VATSumm)
        {
            decimal _VATSumm = 0;
            decimal _totalSumm = 0;

            if (_vatType.Code.Trim().InList(new[] { "1", "2" }))
            {
                foreach (InvoiceForPaySpecificationRow row in _invoicesList)
                {
                    _VATSumm += PriceHelper.CalcVATAmountByType(
                        row.Summa,
                        _vatType.Code,
                        row.VAT.Value);
                    _totalSumm += row.Summa;
                }

                VATSumm = _VATSumm;
                TotalSumm = _totalSumm;
                if (_vatType.Code.Trim() == "1")
                {
                    TotalSumm = TotalSumm + VATSumm;
                }
            }
            else
            {
                VATSumm = 0;
                foreach (InvoiceForPaySpecificationRow row in _invoicesList)
                {
                    _totalSumm += row.Summa;
                }

                TotalSumm = _totalSumm;
            }
        }

        #region 1. doc

        /// <summary>
        /// For a document not yet stored, a non-empty storage with a non-blank cached address
        /// overwrites the supplier business address; stored documents keep their address. The info
        /// panel refreshes in every case, because the storage balance depends on _storage.Code.
        /// </summary>
        private void Storage_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            if (!StoredInDb && !string.IsNullOrWhiteSpace(_storage.Code))
            {
                StoragesCacheRow storages = TradeSettings.TradeCacheService.Storage.GetItem(_storage.Code, false);

                if (storages != null && !string.IsNullOrWhiteSpace(storages.Address))
                {
                    _supplierBusinessAddress.Text = storages.Address;
                }
            }
            // The grid's current item is cast to a row, and a null current item clears the panel.
            RowInfoChangeHandler?.Invoke((InvoiceForPaySpecificationRow)_invoiceTableView.Grid.CurrentItem);
        }

        /// <summary>
        /// Shows or hides the VAT column, then rewrites the totals and revalidates the VAT editor.
        /// Row prices are not converted here; only the price list change path calls
        /// VATTypeValidate.
        /// </summary>
        private void VATType_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            VATType_EditValueChangedForLoad();

            CalcSummAndSummVAT();
            _vatSumma.DoValidate();
            RowInfoChangeHandler?.Invoke((InvoiceForPaySpecificationRow)_invoiceTableView.Grid.CurrentItem);
        }

        /// <summary>
        /// The VAT column and its column chooser entry are shown only for VAT types "1" and "2".
        /// This is kept separate so LoadDataToControls can set the visibility without recalculating
        /// totals.
        /// </summary>
        private void VATType_EditValueChangedForLoad()
        {
            bool isVisible = _vatType.Code.InList(new[] { "1", "2" });
            _invoiceGrid.Grid.Columns["VAT"].Visible = isVisible;
            _invoiceGrid.Grid.Columns["VAT"].ShowInColumnChooser = isVisible;
        }

        /// <summary>
        /// An empty, AMD or invalid currency locks the rate editor at 1 and 1 and uses plain price
        /// headers. Any other currency uses the foreign-currency headers and fetches the rate.
        /// Existing row prices are not converted in either case.
        /// </summary>
        private void CurrCode_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(_currCode.Code) || _currCode.Code == "AMD" || !_currCode.DoValidate())
            {
                _currExChngRate.IsReadOnly = true;
                _priceCol.Header = CommonResources.Price;
                _discountPriceCol.Header = CommonResources.DiscountedPrice;
                _summaCol.Header = CommonResources.Summa;

                _currExChngRate.Rate = 1;
                _currExChngRate.Base = 1;
            }
            else
            {
                // The rate editor must be writable before CurrCodeValueChanged runs, because that
                // method only fetches a rate when the editor is not read-only.
                _currExChngRate.IsReadOnly = false;
                _priceCol.Header = CommonResources.FCPrice;
                _discountPriceCol.Header = TradeResources.FCDiscPrice;
                _summaCol.Header = CommonResources.FCSumma;
                CurrCodeValueChanged();
            }
            _currExChngRate.DoValidate();

            RowInfoChangeHandler?.Invoke((InvoiceForPaySpecificationRow)_invoiceTableView.Grid.CurrentItem);
        }

        /// <summary>
        /// A valid, non-empty date fetches the exchange rate again for the new day, through the
        /// same checks as a currency change.
        /// </summary>
        private void Date_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            if (_date.DoValidate())
            {
                if (_date.EditValue.HasValue)
                {
                    CurrCodeValueChanged();
                }
            }
        }

        /// <summary>
        /// Fetches the exchange rate for the currency and date only when the currency is set, is
        /// not AMD, the date and currency are valid and the rate editor is writable. A failed
        /// lookup goes to ErrorHandler, and the editor keeps its previous rate and base.
        /// </summary>
        private void CurrCodeValueChanged()
        {
            if (!string.IsNullOrWhiteSpace(_currCode.Code)
                && _currCode.Code != "AMD"
                && _date.DoValidate()
                && _currCode.DoValidate()
                && !_currExChngRate.IsReadOnly)
            {
                try
                {
                    ExchangeRate exchangeRate = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(_currCode.Code, _date.EditValue.Value);
                    _currExChngRate.Rate = exchangeRate.Rate;
                    _currExChngRate.Base = exchangeRate.Base;
                }
                catch (Exception ex)
                {
                    Settings.ErrorHandler(ex, true);
                }
            }
        }


        /// <summary>
        /// A valid buyer fills the buyer tab from the partner cache, rebinds the address and
        /// account lists, and selects the partner's default contract and its date. An empty or
        /// invalid buyer clears those fields and locks the contract.
        /// </summary>
        private void Buyer_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(_buyer.Code) && _buyer.DoValidate())
            {
                PartnerCacheRow partnerCacheRow = TradeSettings.TradeCacheService.Partner.GetItem(_buyer.Code, true);

                // Name and tax code are written only under the Armenian localization or when their
                // editors are writable; otherwise they keep their text.
                if ((Settings.Localization == Localizations.Armenia) || !_buyerName.IsReadOnly)
                {
                    _buyerName.Text = partnerCacheRow.Caption;
                }
                _buyerLegalAddress.Text = partnerCacheRow.Address;

                _buyerBusinessAddress.Text = partnerCacheRow.BusinessAddress;
                // The settlement account comes from a second cache lookup by the partner's
                // PartCode, made with the false flag.
                _buyerSettlAcc.Code = TradeSettings.TradeCacheService.Partner.GetItem(partnerCacheRow.PartCode, false).SettlAcc;

                BindPartnerDataViews(partnerCacheRow);

                if ((Settings.Localization == Localizations.Armenia) || !_buyerTaxCode.IsReadOnly)
                {
                    _buyerTaxCode.Text = partnerCacheRow.TaxCode;
                }
                _buyerMngPost.EditValue = partnerCacheRow.ManagerPost;
                _buyerMngName.Text = partnerCacheRow.ManagerFIO;
                _buyerChiefAccPost.EditValue = partnerCacheRow.ChiefaccPost;
                _buyerChiefAccName.Text = partnerCacheRow.ChiefaccFIO;
                _buyerStateRegNum.Text = partnerCacheRow.PartStateRegister;
                _buyerPassport.Text = partnerCacheRow.Passport;

                _contract.IsReadOnly = false;
                // The contract list is narrowed to this partner, its default contract is selected,
                // and the contract editor is enabled.
                _contract.DataView = new Contracts(partnerCacheRow.PartCode, "", false, false, false, false, false);
                PartnerCacheRow.ContractRow partnerContractRow = TradeSettings.TradeCacheService.Partner.GetDefaultContract(partnerCacheRow);
                _contract.Code = partnerContractRow.Contract;
                _contract.IsEnabled = true;

                // The contract date is taken from the cache only when the partner has a contract
                // with the selected code.
                PartnerCacheRow.ContractRow partnerContractRow1 = TradeSettings.TradeCacheService.Partner.GetContract(partnerCacheRow.PartCode, _contract.Code);
                if (partnerContractRow1 != null)
                {
                    _contractDate.EditValue = partnerContractRow1.ContractDate;
                }
            }
            else
            {
                if ((Settings.Localization == Localizations.Armenia) || !_buyerName.IsReadOnly)
                {
                    _buyerName.Text = "";
                }
                _buyerLegalAddress.Text = "";

                _buyerBusinessAddress.Text = "";

                _buyerSettlAcc.Code = "";

                if ((Settings.Localization == Localizations.Armenia) || !_buyerTaxCode.IsReadOnly)
                {
                    _buyerTaxCode.Text = "";
                }
                _buyerMngPost.EditValue = "";
                _buyerMngName.Text = "";
                _buyerChiefAccPost.EditValue = "";
                _buyerChiefAccName.Text = "";
                _buyerStateRegNum.Text = "";
                _buyerPassport.Text = "";

                _contract.Code = "";
                _contract.IsReadOnly = true;

                BindPartnerDataViews();
            }
        }

        /// <summary>
        /// Points the buyer business address list and the settlement account dropdown at the
        /// current partner, or at no partner when the buyer is empty or invalid. Callers that
        /// already hold the partner row pass it to avoid a second lookup; LoadDataToControls calls
        /// it without one.
        /// </summary>
        private void BindPartnerDataViews(PartnerCacheRow partnerCacheRow = null)
        {
            if (!string.IsNullOrWhiteSpace(_buyer.Code) && _buyer.DoValidate())
            {
                if (partnerCacheRow == null)
                {
                    partnerCacheRow = TradeSettings.TradeCacheService.Partner.GetItem(_buyer.Code, true);
                }

                _buyerBusinessAddress.ItemsSource = TradeSettings.TradeCacheService.Partner.GetAllBusinessAddresses(partnerCacheRow);

                _buyerSettlAcc.DataView = new PartnerAccountInBank(partnerCacheRow.PartCode);
            }
            else
            {
                _buyerBusinessAddress.ItemsSource = null;

                _buyerSettlAcc.DataView = new PartnerAccountInBank("");
            }
        }

        /// <summary>
        /// Looks up the selected contract of the current buyer and takes its date. For a valid,
        /// non-empty contract, the discount percent is copied when discounts are used. Only while
        /// the grid has no rows does the contract's price type also set the price list type, its
        /// VAT type and the contract currency.
        /// </summary>
        private void Contract_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            PartnerCacheRow partnerCacheRow = TradeSettings.TradeCacheService.Partner.GetItem(_buyer.Code, false);
            if (partnerCacheRow != null)
            {
                PartnerCacheRow.ContractRow partnerContractRow = TradeSettings.TradeCacheService.Partner.GetContract(partnerCacheRow.PartCode, _contract.Code);
                if (partnerContractRow != null)
                {
                    _contractDate.EditValue = partnerContractRow.ContractDate;
                    if (!string.IsNullOrWhiteSpace(_contract.Code) && _contract.DoValidate())
                    {
                        if (_isUsingDiscount)
                        {
                            _discountPercent.EditValue = partnerContractRow.Percent;
                        }
                        if (_invoicesList.Count == 0 && !string.IsNullOrWhiteSpace(partnerContractRow.PriceType))
                        {
                            _priceListType.Code = partnerContractRow.PriceType;
                            // The VAT type follows the price list only when GetPriceListRowVATType
                            // reports success.
                            if (PriceHelper.GetPriceListRowVATType(_priceListType.Code, out string priceListVatType, out string priceListCurr))
                            {
                                _vatType.Code = priceListVatType;
                            }
                            _currCode.Code = partnerContractRow.CurrCode;
                        }
                    }
                }
            }
        }

        #endregion 1. doc

        #region Grid events

        /// <summary>
        /// Adding a row needs a valid date. Otherwise the date gets focus and an ASException is
        /// thrown before anything is added. A new row is of the goods type, takes the header
        /// storage and discount, is marked with VAT only for VAT types "1" and "2", and takes the
        /// next RowID.
        /// </summary>
        private void MTInvoiceGrid_AddingRow(object sender, DocumentGridAddingRowEventArgs e)
        {
            if (!_date.DoValidate())
            {
                ControlsHelper.SetFocus(_date, true);
                throw new ASException(CommonResources.ValidateEmptyDate);
            }

            _invoicesList.Add(new InvoiceForPaySpecificationRow
            {
                IsStorageRequired = false,
                ItemType = ItemTypesSE.Goods.Value,
                Storage = _storage.Code,
                Discount = _discountPercent.Value,
                VAT = _vatType.Code.InList(new[] { "1", "2" }),
                RowID = _maxRowId,
            });
            _maxRowId++;

            // The grid is told the list index of the new row, which is always the last one.
            e.RowNumber = _invoicesList.Count - 1;
            RowInfoChangeHandler?.Invoke((InvoiceForPaySpecificationRow)_invoiceTableView.Grid.CurrentItem);
        }

        private void MTInvoiceGrid_AddingRowWithDialog(object sender, DocumentGridAddingRowEventArgs e)
        {
        }

        private void MTInvoiceGrid_DuplicatingRowWithDialog(object sender, DocumentGridDuplicatingRowEventArgs e)
        {
        }

        private void MTInvoiceGrid_EditingRowWithDialog(object sender, DocumentGridDuplicatingRowEventArgs e)
        {
        }

        /// <summary>
        /// Opens a modal browser for the item code or the storage cell and returns the pick in
        /// e.NewValue. The row is then filled from that code by the item code branch of
        /// MTInvoiceTableView_CellValueChanged. Errors go to ErrorHandler.
        /// </summary>
        private void MTInvoiceGrid_ClickDropDown(object sender, DocumentGridClickDropDownEventArgs e)
        {
            try
            {
                InvoiceForPaySpecificationRow invoiceForPayGridRow = (InvoiceForPaySpecificationRow)_invoiceGrid.Grid.GetRow(e.RowHandle);

                if (e.Column == _itemCodeCol)
                {
                    // Service rows browse services only. All other rows browse availability on the
                    // document date for the row's storage, allowing negative balances when the
                    // storage permits them.
                    if (invoiceForPayGridRow.ItemType == Convert.ToString(InvoiceRowTypeSE.Services.Value))
                    {
                        GoodsFilter selectDataView = new GoodsFilter(true, InvoiceRowTypeSE.Services.Value, "", true, "", true, "");
                        ModalBrowser mb = new ModalBrowser(selectDataView)
                        {
                            LookUpValue = e.Value,
                            Owner = e.Owner,
                            Left = e.Left,
                            Top = e.Top,
                        };
                        if (mb.Show())
                        {
                            e.NewValue = selectDataView.ValueMember(mb.SelectedRowIndex);
                        }
                    }
                    else
                    {
                        // The availability browser needs a date, so a missing or invalid date
                        // stops here with focus on the date editor.
                        if (!_date.DoValidate() || _date.EditValue == null)
                        {
                            ControlsHelper.SetFocus(_date, true);
                            throw new ASException(CommonResources.ValidateEmptyDate);
                        }

                        bool IsNegativeBalanceAllowed = TradeSettings.CreateTradeClient().CommonServices.IsNegativExpAllow(invoiceForPayGridRow.Storage);

                        GoodsAvailabilityFilter availabilityFilter = new GoodsAvailabilityFilter(_date.EditValue.Value, invoiceForPayGridRow.Storage, false, false, IsNegativeBalanceAllowed, "", "", true, true, "");

                        ModalBrowser mb = new ModalBrowser(availabilityFilter)
                        {
                            LookUpValue = e.Value,
                            Owner = e.Owner,
                            Left = e.Left,
                            Top = e.Top,
                        };
                        if (mb.Show())
                        {
                            e.NewValue = availabilityFilter.ValueMember(mb.SelectedRowIndex);
                        }
                    }
                    CalcSummAndSummVAT();
                }
                else if (e.Column == _storageCol)
                {
                    // Only goods rows get a storage browser; for other rows the click does
                    // nothing.
                    if (invoiceForPayGridRow == null || invoiceForPayGridRow.ItemType != ItemTypesSE.Goods.Value)
                    {
                        return;
                    }

                    Storages storagesDataView = new Storages(null, null);
                    ModalBrowser mb = new ModalBrowser(storagesDataView)
                    {
                        LookUpValue = e.Value,
                        Owner = e.Owner,
                        Left = e.Left,
                        Top = e.Top,
                    };

                    if (mb.Show())
                    {
                        e.NewValue = storagesDataView.ValueMember(mb.SelectedRowIndex);
                    }
                }
                // After any dropdown, the grid is refreshed and the totals are recomputed.
                _invoiceGrid.Grid.RefreshData();
                CalcSummAndSummVAT();
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
        }


        /// <summary>
        /// After a delete, the totals are rebuilt from the remaining rows and the panel follows the
        /// new current row.
        /// </summary>
        private void MTInvoiceGrid_DeletedRow(object sender, EventArgs e)
        {
            CalcSummAndSummVAT();
            _invoiceGrid.Grid.RefreshData();
            RowInfoChangeHandler?.Invoke((InvoiceForPaySpecificationRow)_invoiceTableView.Grid.CurrentItem);
        }

        /// <summary>
        /// Before a row is removed, every selected-party entry whose GridRow equals its RowID is
        /// dropped, so no entry refers to a missing row.
        /// </summary>
        private void MTInvoiceGrid_DeletingRow(object sender, DocumentGridDeletingRowEventArgs e)
        {
            InvoiceForPaySpecificationRow mtInvGridRow = (InvoiceForPaySpecificationRow)_invoiceGrid.Grid.GetRow(e.RowHandle);

            if (mtInvGridRow != null)
            {
                ((InvoiceForPay)PO).MTExpDocSelectedPartiesList.RemoveAll(x => x.GridRow == mtInvGridRow.RowID);
            }

            RowInfoChangeHandler?.Invoke((InvoiceForPaySpecificationRow)_invoiceTableView.Grid.CurrentItem);
        }
        /// <summary>
        /// Switches the item code and unit dropdowns to match the focused row's type and code, then
        /// refreshes the info panel.
        /// </summary>
        private void MTInvoiceTableView_FocusedRowHandleChangedEventArgs(object sender, FocusedRowHandleChangedEventArgs e)
        {
            int rowHandle = _invoiceTableView.FocusedRowHandle;
            InvoiceForPaySpecificationRow mtInvGridRow = (InvoiceForPaySpecificationRow)_invoiceGrid.Grid.GetRow(rowHandle);
            if (mtInvGridRow != null)
            {
                ChangeItemCodeColumnAdditonalView(mtInvGridRow.ItemType, mtInvGridRow.ItemCode);
            }

            RowInfoChangeHandler?.Invoke((InvoiceForPaySpecificationRow)_invoiceTableView.Grid.CurrentItem);
        }

        /// <summary>
        /// Rebuilds the item code and unit data views for a row type. Values other than goods or
        /// services fall back to ItemTypesSE.All, and the unit view is built from the given item
        /// code, or from "" for a row that has none yet.
        /// </summary>
        private void ChangeItemCodeColumnAdditonalView(string TypeValue, string ItemCode)
        {
            ItemTypesSE itemTypesSE = ItemTypesSE.All;

            if (TypeValue == ItemTypesSE.Goods.Value)
            {
                itemTypesSE = ItemTypesSE.Goods;
            }
            else if (TypeValue == ItemTypesSE.Services.Value)
            {
                itemTypesSE = ItemTypesSE.Services;
            }
            _itemCodeCol.DataView = new GoodsFilter(true, itemTypesSE.Value, "", true, "", true, "");
            _unitCodeCol.DataView = new MTQntUnits(ItemCode, false, false, "", itemTypesSE.Value, true);
        }
        /// <summary>
        /// Keeps a row consistent after a cell edit. Each column branch recomputes the fields that
        /// depend on that column; afterwards the grid refreshes, totals are rebuilt and the panel
        /// updates. A missing row returns at once. Old and new values are compared as strings, with
        /// null read as empty.
        /// </summary>
        private void MTInvoiceTableView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            InvoiceForPaySpecificationRow mtInvGridRow = (InvoiceForPaySpecificationRow)_invoiceGrid.Grid.GetRow(e.RowHandle);

            if (mtInvGridRow == null)
            {
                return;
            }

            string itemCode, oldValue = string.Empty, newValue = string.Empty;

            if (e.OldValue != null)
            {
                oldValue = e.OldValue.ToString();
            }
            if (e.Value != null)
            {
                newValue = e.Value.ToString();
            }

            if (e.Column == _itemTypeCol)
            {
                // Changing the type clears the whole row, drops selected parties the row had as
                // goods, and marks non-goods rows as party-selected.
                if (oldValue != newValue)
                {
                    mtInvGridRow.Storage = "";
                    mtInvGridRow.ItemCode = "";
                    mtInvGridRow.ItemID = -1;
                    mtInvGridRow.ItemName = "";
                    mtInvGridRow.Quantity = 0;
                    mtInvGridRow.Summa = 0;
                    mtInvGridRow.Price = 0;
                    mtInvGridRow.DiscountPrice = 0;
                    mtInvGridRow.Discount = 0;
                    mtInvGridRow.UnitCode = "";
                    mtInvGridRow.UnitBrief = "";
                    mtInvGridRow.IsPartySelected = mtInvGridRow.ItemType != ItemTypesSE.Goods.Value;

                    if (oldValue == ItemTypesSE.Goods.Value)
                    {
                        ((InvoiceForPay)PO).MTExpDocSelectedPartiesList.RemoveAll(x => x.GridRow == mtInvGridRow.RowID);
                    }

                    if (newValue != ItemTypesSE.Goods.Value)
                    {
                        mtInvGridRow.IsPartySelected = true;
                    }

                    // A value that is neither goods nor services is put back to the old type. The
                    // storage default below then checks the type the row ends up with.
                    if (newValue != ItemTypesSE.Goods.Value && newValue != Convert.ToString(InvoiceRowTypeSE.Services.Value))
                    {
                        mtInvGridRow.ItemType = oldValue;
                    }

                    // A goods row with no storage takes the header storage.
                    if (mtInvGridRow.ItemType == ItemTypesSE.Goods.Value
                        && string.IsNullOrWhiteSpace(mtInvGridRow.Storage))
                    {
                        mtInvGridRow.Storage = _storage.Code;
                    }

                    ChangeItemCodeColumnAdditonalView(newValue, "");

                    RowInfoChangeHandler?.Invoke(mtInvGridRow);
                }
            }
            else if (e.Column == _itemCodeCol)
            {
                try
                {
                    // Clearing the code empties the item fields and drops the row's selected
                    // parties. Quantity is kept.
                    if (e.Value == null || string.IsNullOrWhiteSpace(e.Value.ToString()))
                    {
                        ((InvoiceForPay)PO).MTExpDocSelectedPartiesList.RemoveAll(x => x.GridRow == mtInvGridRow.RowID);
                        mtInvGridRow.ItemID = -1;
                        mtInvGridRow.ItemCode = "";
                        mtInvGridRow.ItemName = "";
                        mtInvGridRow.UnitCode = "";
                        mtInvGridRow.UnitBrief = "";
                        mtInvGridRow.Price = 0;
                        mtInvGridRow.Discount = 0;
                        mtInvGridRow.DiscountPrice = 0;
                        mtInvGridRow.Summa = 0;

                        mtInvGridRow.IsPartySelected = mtInvGridRow.ItemType != ItemTypesSE.Goods.Value;
                    }

                    else if (oldValue.Trim() != e.Value.ToString().Trim())
                    {
                        if (mtInvGridRow.ItemType == ItemTypesSE.Goods.Value)
                        {
                            // When a goods row's code changes from one non-empty value to another,
                            // the parties chosen for the old item no longer apply and are dropped.
                            if (!string.IsNullOrWhiteSpace(oldValue) && oldValue.Trim() != e.Value.ToString().Trim())
                            {
                                ((InvoiceForPay)PO).MTExpDocSelectedPartiesList.RemoveAll(x => x.GridRow == mtInvGridRow.RowID);
                                mtInvGridRow.IsPartySelected = false;
                            }
                        }

                        itemCode = e.Value.ToString();

                        // The same trimmed code of the same type in another row asks the user. No
                        // clears this row, refreshes the grid and returns before the totals at the
                        // end. Yes keeps both rows and stops scanning.
                        foreach (InvoiceForPaySpecificationRow invRow in _invoicesList)
                        {
                            if ((invRow != mtInvGridRow) &&
                                (itemCode.TrimEnd() == invRow.ItemCode.TrimEnd()) &&
                                (invRow.ItemType == mtInvGridRow.ItemType))
                            {
                                if (MessageBox.Show(string.Format(TradeResources.MTExistInMTList, itemCode), Settings.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.Yes) == MessageBoxResult.No)
                                {
                                    mtInvGridRow.ItemCode = "";
                                    mtInvGridRow.ItemID = -1;
                                    mtInvGridRow.ItemCode = "";
                                    mtInvGridRow.ItemName = "";
                                    mtInvGridRow.Quantity = 0;
                                    mtInvGridRow.Summa = 0;
                                    mtInvGridRow.Price = 0;
                                    mtInvGridRow.Discount = 0;
                                    mtInvGridRow.DiscountPrice = 0;
                                    mtInvGridRow.UnitCode = "";
                                    mtInvGridRow.UnitBrief = "";
                                    mtInvGridRow.IsPartySelected = mtInvGridRow.ItemType != ItemTypesSE.Goods.Value;
                                    _invoiceGrid.Grid.RefreshData();
                                    return;
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }

                        // Cache lookup with the true flag. Any exception from here on is caught
                        // below and empties the row apart from its code and type.
                        MaterialCacheRow materialCacheRow = TradeSettings.TradeCacheService.Material.GetItem(itemCode, true);

                        mtInvGridRow.ItemName = materialCacheRow.Caption;
                        mtInvGridRow.ItemCode = itemCode;
                        mtInvGridRow.ItemID = materialCacheRow.Id;

                        // The type is overwritten with the material's own type from the cache.
                        mtInvGridRow.ItemType = materialCacheRow.Type;

                        mtInvGridRow.UnitBrief = materialCacheRow.UnitRow.Brief;
                        mtInvGridRow.UnitCode = materialCacheRow.Unit;

                        _unitCodeCol.DataView = new MTQntUnits(materialCacheRow.MTCode, false, false, "", "0", true);
                        mtInvGridRow.VAT = materialCacheRow.VAT;

                        // The price comes from the current price list for the document's VAT type,
                        // date and currency, then is rounded with the list's rounding.
                        mtInvGridRow.Price = TradeSettings.CreateTradeClient().CommonServices.GetPriceForGivenPriceListAndVATType(_priceListType.Code,
                                                        _vatType.Code, mtInvGridRow.ItemID, mtInvGridRow.UnitCode, _date.EditValue.Value, _currCode.Code);
                        mtInvGridRow.Price = Common.Methods.RoundPrice(mtInvGridRow.Price, this._priceListTypeRoundDgr);

                        // Without a discount price list, the header percent is used, but the
                        // item's own discount wins when it is non-zero or when the header is 0.
                        // Examples: header 5, item 0 gives 5; header 5, item 10 gives 10. With a
                        // discount price list, the discount price comes from that list.
                        if (_isUsingDiscount)
                        {

                            if (string.IsNullOrWhiteSpace(this.DiscountPriceListType))
                            {
                                mtInvGridRow.Discount = _discountPercent.Value;
                                if (mtInvGridRow.Discount == 0 || materialCacheRow.Discount != 0)
                                {
                                    mtInvGridRow.Discount = materialCacheRow.Discount;
                                }
                                mtInvGridRow.DiscountPrice = PriceHelper.CalculateDiscountPrice(mtInvGridRow.Price,
                                                    mtInvGridRow.Discount);
                            }
                            else
                            {
                                CalculateGridRowDiscountPrice(mtInvGridRow);
                                // The discount price is derived from the percent only when the
                                // discount list produced 0.
                                CalculateGridRowSummaAndDiscountSumma(mtInvGridRow, mtInvGridRow.DiscountPrice == 0);
                            }
                        }
                        else
                        {
                            mtInvGridRow.DiscountPrice = mtInvGridRow.Price;
                        }

                        // The sum uses the discount price, which equals the price when discounts
                        // are off.
                        mtInvGridRow.Summa = PriceHelper.CalculateSum(mtInvGridRow.DiscountPrice, mtInvGridRow.Quantity);

                        mtInvGridRow.IsPartySelected = false;
                    }
                }
                catch
                {
                    // Failed lookup: the row is emptied apart from its code and type, and the
                    // finally block still refreshes the panel.
                    mtInvGridRow.ItemName = "";
                    mtInvGridRow.ItemID = -1;
                    mtInvGridRow.UnitCode = "";
                    mtInvGridRow.UnitBrief = "";
                    mtInvGridRow.Quantity = 0;
                    mtInvGridRow.Price = 0;
                    mtInvGridRow.Discount = 0;
                    mtInvGridRow.DiscountPrice = 0;
                    mtInvGridRow.Summa = 0;
                    mtInvGridRow.IsPartySelected = mtInvGridRow.ItemType != ItemTypesSE.Goods.Value;

                }
                finally
                {
                    RowInfoChangeHandler?.Invoke(mtInvGridRow);
                }

            }
            else if (e.Column == _unitCodeCol)
            {
                // On a new unit for a row that has an item, the brief comes from the unit cache.
                // Without a price list, GetPriceForUnit converts the old price from the old unit.
                // With one, the list price for the new unit is used unless it is 0, in which case
                // the conversion is used as well.
                QuataVik.SME.Trade.Common.Models.Caches.QntUnitCacheRow qntUnitCacheRow;
                try
                {
                    if ((e.Value != null) && (!string.IsNullOrWhiteSpace(e.Value.ToString())) && (!string.IsNullOrWhiteSpace(mtInvGridRow.ItemCode)))
                    {
                        qntUnitCacheRow = TradeSettings.TradeCacheService.QntUnit.GetItem(e.Value.ToString(), true);

                        mtInvGridRow.UnitBrief = qntUnitCacheRow == null ? "" : qntUnitCacheRow.Brief;
                        if (string.IsNullOrWhiteSpace(_priceListType.Code))
                        {
                            mtInvGridRow.Price = PriceHelper.GetPriceForUnit(oldValue, Convert.ToString(e.Value), mtInvGridRow.Price, mtInvGridRow.ItemCode);
                        }
                        else
                        {
                            var priceRow = TradeSettings.CreateTradeClient().CommonServices.GetPrice(_priceListType.Code, mtInvGridRow.ItemID,
                                                                                                Convert.ToString(e.Value), _date.EditValue.Value, _currCode.Code);
                            if (priceRow.Price != 0)
                            {
                                mtInvGridRow.Price = priceRow.Price;
                            }
                            else
                            {
                                mtInvGridRow.Price = PriceHelper.GetPriceForUnit(oldValue, Convert.ToString(e.Value), mtInvGridRow.Price, mtInvGridRow.ItemCode);
                            }
                        }

                        mtInvGridRow.Price = Common.Methods.RoundPrice(mtInvGridRow.Price, this._priceListTypeRoundDgr);

                        // Discount price and sum are rederived from the row's Discount. Example:
                        // price 40, discount 10, quantity 5 gives 36 and 180.
                        mtInvGridRow.DiscountPrice = (mtInvGridRow.Price -
                                                                    ((mtInvGridRow.Price * mtInvGridRow.Discount) / 100)).RoundAs(2);
                        mtInvGridRow.Summa = (mtInvGridRow.DiscountPrice * mtInvGridRow.Quantity).RoundAs(2);
                    }
                }
                catch (Exception ex)
                {
                    Settings.ErrorHandler(ex, true);
                }
                finally
                {
                    RowInfoChangeHandler?.Invoke(mtInvGridRow);
                }
            }
            else if (e.Column == _storageCol)
            {
                // Changing the storage of a goods row with selected parties drops those parties
                // and marks the row as not selected.
                if (mtInvGridRow.ItemType == ItemTypesSE.Goods.Value)
                {
                    if (mtInvGridRow.IsPartySelected.GetValueOrDefault())
                    {
                        ((InvoiceForPay)PO).MTExpDocSelectedPartiesList.RemoveAll(x => x.GridRow == mtInvGridRow.RowID);
                        mtInvGridRow.IsPartySelected = false;
                        RowInfoChangeHandler?.Invoke(mtInvGridRow);
                    }
                }
            }
            else if (e.Column == _quantityCol)
            {
                // Parties are dropped, with a notice, only for goods rows whose quantity really
                // changed from a non-zero value. A first quantity typed over 0 keeps them.
                if (mtInvGridRow.ItemType == ItemTypesSE.Goods.Value
                    && Convert.ToDecimal(e.OldValue) != Convert.ToDecimal(e.Value)
                    && Convert.ToDecimal(e.OldValue) != 0)
                {
                    if (mtInvGridRow.IsPartySelected != null)
                    {
                        if (mtInvGridRow.IsPartySelected == true)
                        {
                            MessageBox.Show(TradeResources.ForRowSelectedParties, Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Information);
                            ((InvoiceForPay)PO).MTExpDocSelectedPartiesList.RemoveAll(x => x.GridRow == mtInvGridRow.RowID);
                            mtInvGridRow.IsPartySelected = false;
                        }
                    }
                }
                // Example: new quantity 4 and discount price 12.50 give a sum of 50.00.
                mtInvGridRow.Summa = (Convert.ToDecimal(e.Value) * mtInvGridRow.DiscountPrice).RoundAs(2);

                RowInfoChangeHandler?.Invoke(mtInvGridRow);
            }
            else if (e.Column == _priceCol)
            {
                // The typed price drives discount price and sum through the existing discount.
                // Example: price 80, discount 25 gives 60.
                mtInvGridRow.Price = Convert.ToDecimal(e.Value);

                mtInvGridRow.DiscountPrice = (mtInvGridRow.Price -
                                                    ((mtInvGridRow.Price * mtInvGridRow.Discount) / 100)).RoundAs(2);
                mtInvGridRow.Summa = (mtInvGridRow.DiscountPrice * mtInvGridRow.Quantity).RoundAs(2);

                // With a discount price list and a discount price of 0, the discount is derived
                // from the two prices. Example: price 80, discount price 0 gives 100.
                if (!string.IsNullOrWhiteSpace(DiscountPriceListType)
                    && mtInvGridRow.Price != 0
                    && mtInvGridRow.DiscountPrice == 0)
                {
                    mtInvGridRow.Discount = (100 *
                                                      (mtInvGridRow.Price - mtInvGridRow.DiscountPrice) / mtInvGridRow.Price).RoundAs(2);
                }
                // The rounding is cleared so the recalculation below runs with empty rounding,
                // then it is fetched again for the current price list type.
                _priceListTypeRoundDgr = "";
                CalculateGridRowSummaAndDiscountSumma(mtInvGridRow,
                                    string.IsNullOrWhiteSpace(DiscountPriceListType) || mtInvGridRow.DiscountPrice == 0);
                _priceListTypeRoundDgr = TradeSettings.CreateTradeClient().CommonServices.GetPriceTypeRoungDgr(_priceListType.Code);

                mtInvGridRow.Summa = PriceHelper.CalculateSum(mtInvGridRow.DiscountPrice, mtInvGridRow.Quantity);

                RowInfoChangeHandler?.Invoke(mtInvGridRow);
            }
            else if (e.Column == _discountCol)
            {
                // Reads Discount from the row rather than from e.Value. Example: price 200,
                // discount 12.5 gives 175.
                mtInvGridRow.DiscountPrice = (mtInvGridRow.Price -
                                                        ((mtInvGridRow.Price * mtInvGridRow.Discount) / 100)).RoundAs(2);
                mtInvGridRow.Summa = (mtInvGridRow.DiscountPrice * mtInvGridRow.Quantity).RoundAs(2);
            }
            else if (e.Column == _discountPriceCol)
            {
                // With no price, the price is derived back from the discount price. Example:
                // discount price 90 with discount 10 gives 100. With a price, the discount is
                // derived from the two prices instead. Example: price 120, discount price 90 gives
                // 25.
                mtInvGridRow.DiscountPrice = Convert.ToDecimal(e.Value);
                mtInvGridRow.Summa = (mtInvGridRow.DiscountPrice * mtInvGridRow.Quantity).RoundAs(2);

                if (mtInvGridRow.Price == 0)
                {
                    mtInvGridRow.Price = (mtInvGridRow.DiscountPrice * 100 /
                                                    (100 - mtInvGridRow.Discount)).RoundAs(2);
                }
                else
                {
                    mtInvGridRow.Discount = (100 *
                                                      (mtInvGridRow.Price - mtInvGridRow.DiscountPrice) / mtInvGridRow.Price).RoundAs(2);

                    // A derived discount of 1000 or more in either direction discards the
                    // discount. Example: price 0.05 and discount price 90 give −179900, so
                    // discount 0, discount price 0.05 and sum price × quantity.
                    if (mtInvGridRow.Discount / 1000 >= 1 || mtInvGridRow.Discount / 1000 <= -1)
                    {
                        mtInvGridRow.Discount = 0;
                        mtInvGridRow.DiscountPrice = mtInvGridRow.Price;
                        mtInvGridRow.DiscountSumma = 0;
                        mtInvGridRow.Summa = mtInvGridRow.Price * mtInvGridRow.Quantity;
                    }
                }

                RowInfoChangeHandler?.Invoke(mtInvGridRow);
            }
            else if (e.Column == _summaCol)
            {
                // The typed sum drives the prices only when quantity is positive. Discount 100
                // zeroes both prices. Otherwise, sum 300 and quantity 4 give a discount price of
                // 75, and with discounts on and discount 25 a price of 100.
                mtInvGridRow.Summa = Convert.ToDecimal(e.Value);
                if (mtInvGridRow.Quantity > 0)
                {
                    if (mtInvGridRow.Discount == 100)
                    {
                        mtInvGridRow.DiscountPrice = 0m.RoundAs(2);
                        mtInvGridRow.Price = 0m.RoundAs(2);
                    }
                    else
                    {
                        mtInvGridRow.DiscountPrice = (mtInvGridRow.Summa / mtInvGridRow.Quantity).RoundAs(2);
                        if (_isUsingDiscount)
                        {
                            mtInvGridRow.Price = (mtInvGridRow.DiscountPrice * 100 / (100 - mtInvGridRow.Discount)).RoundAs(2);
                        }
                        else
                        {
                            mtInvGridRow.Price = mtInvGridRow.DiscountPrice;
                        }
                    }
                }
                RowInfoChangeHandler?.Invoke(mtInvGridRow);
            }

            // Every branch ends here: the grid redraws, header totals are rebuilt from all rows,
            // and the panel shows the edited row.
            _invoiceGrid.Grid.RefreshData();
            CalcSummAndSummVAT();
            RowInfoChangeHandler?.Invoke(mtInvGridRow);
        }

        /// <summary>
        /// A chosen storage key replaces the supplier business address with that storage's address.
        /// Unknown keys and typed text leave the text as it is.
        /// </summary>
        private void SupplierBusinessAddress_EditKeyValueChanged(object sender, object KeyValue)
        {
            if (KeyValue != null)
            {
                var StoragesRow = TradeSettings.TradeCacheService.Storage.GetItem(Convert.ToString(KeyValue), false);

                if (StoragesRow != null)
                {
                    _supplierBusinessAddress.Text = StoragesRow.Address;
                }
            }
        }

        /// <summary>
        /// Cancels editors that do not apply: storage for service rows, the unit brief always, and
        /// the item name for goods rows, whose name comes from the item cache.
        /// </summary>
        private void MTInvoiceTableView_ShowingEditor(object sender, ShowingEditorEventArgs e)
        {
            if (e.Row != null)
            {
                if (e.Column == _storageCol)
                {
                    InvoiceForPaySpecificationRow mtInvGridRow = (InvoiceForPaySpecificationRow)e.Row;
                    if (mtInvGridRow.ItemType == ItemTypesSE.Services.Value)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                else if (e.Column == _unitCol)
                {
                    e.Cancel = true;
                    return;
                }
                else if (e.Column == _itemNameCol)
                {
                    InvoiceForPaySpecificationRow mtInvGridRow = (InvoiceForPaySpecificationRow)e.Row;
                    if (mtInvGridRow.ItemType == ItemTypesSE.Goods.Value)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
            }
        }

        #endregion Grid events

        private void BarCode_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            try
            {
                // Only a plain Enter, with no modifier keys, in a writable non-empty box triggers
                // a scan.
                if (e.Key == System.Windows.Input.Key.Enter && System.Windows.Input.Keyboard.Modifiers == System.Windows.Input.ModifierKeys.None &&
                    !_barCode.IsReadOnly && !string.IsNullOrWhiteSpace(_barCode.Text))
                {
                    ScannerAdd();
                }
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
        }

        /// <summary>
        /// Handles scanned or typed input. A valid storage is required first. The input may be a
        /// partner or employee card, which fills the buyer and stops; otherwise it is resolved as
        /// an item barcode and added to the list. Errors go to ErrorHandler.
        /// </summary>
        private void ScannerAdd()
        {
            _barCode.DoValidate();

            try
            {
                if (string.IsNullOrWhiteSpace(_storage.Code))
                {
                    ControlsHelper.SetFocus((Control)_storage, true);
                    throw new ASException(string.Format(CommonResources.FieldIsEmpty, CommonResources.Storage));
                }

                if (!_storage.DoValidate())
                {
                    ControlsHelper.SetFocus((Control)_storage, true);
                    throw new ASException(string.Format(TradeResources.StorageNotExist, _storage.Code));
                }

                string barCode = _barCode.Text.Trim();

                // Which card check applies depends on a parameter: prefix and length rules for
                // partner or employee cards, or the magnetic card reader's own validation.
                if (ParametersExtensions.UsePartnerEmployeeSearchNewMode(Settings.ParametersService))
                {
                    if (DocumentHelpers.IsValidPartnerEmployeeCardCode(barCode,
                                                                        ParametersExtensions.PartnerEmployeeCardCodePrefixes(Settings.ParametersService),
                                                                        ParametersExtensions.UsePartnerCardLenght(Settings.ParametersService),
                                                                        ParametersExtensions.PartnerCardLenght(Settings.ParametersService)))
                    {
                        _barCode.Text = "";
                        _barCode.Focus();
                        DocumentHelpers.GetPartnerEmployeeDataByBarCode(barCode, out PartnerCacheRow partnerCacheRow, out PartnerCacheRow.ContractRow partnerContractRow,
                                                                                            out EmployeeCacheRow employeeCacheRow);
                        FillPartnerEmployeeData(barCode, partnerCacheRow, partnerContractRow);
                        return;
                    }
                }
                else
                {
                    if (MCRInfo.GetInstance().IsValidCard(barCode))
                    {
                        _barCode.Text = "";
                        _barCode.Focus();
                        DocumentHelpers.GetPartnerEmployeeDataByBarCode(MCRInfo.GetInstance().GetCardNumber(barCode), out PartnerCacheRow partnerCacheRow, out PartnerCacheRow.ContractRow partnerContractRow,
                                                                                            out EmployeeCacheRow employeeCacheRow);

                        FillPartnerEmployeeData(barCode, partnerCacheRow, partnerContractRow);
                        return;
                    }
                }
                decimal quantity = 1;
                string unitCode = string.Empty;
                string unitBrief = string.Empty;
                // The barcode may yield its own quantity and unit, with a default quantity of 1.
                // It is passed by ref, so the error message below shows the value the lookup left
                // in it.
                MaterialCacheRow materialCacheRow = DocumentHelpers.TryGetItemByBarCode(ref barCode, out quantity, out unitCode, out unitBrief);

                if (materialCacheRow == null)
                {
                    ControlsHelper.SetFocus(_barCode, true);
                    throw new ASException(string.Format(TradeResources.BarCodeNotExist, barCode));
                }

                // The item list tab is brought forward before the row is added, so the new row is
                // visible.
                if ((_tabs.SelectedIndex) != _priceListTabControlIndex)
                {
                    _tabs.SelectedContainer = (DevExpress.Xpf.Core.DXTabItem)_tabs.Items[_priceListTabControlIndex];
                }

                AddMTToList(materialCacheRow, unitCode, unitBrief, quantity);
                _barCode.Text = "";
                CalcSummAndSummVAT();
                _vatSumma.DoValidate();

                ControlsHelper.SetFocus(_barCode, true);

                RowInfoChangeHandler?.Invoke((InvoiceForPaySpecificationRow)_invoiceTableView.Grid.CurrentItem);
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
        }

        /// <summary>
        /// A missing partner throws an ASException that names the card. Otherwise buyer, contract
        /// and currency are taken from the partner and the contract row, in that order.
        /// </summary>
        private void FillPartnerEmployeeData(string cardNumber, PartnerCacheRow partnerCacheRow, PartnerCacheRow.ContractRow contractRow)
        {
            if (partnerCacheRow == null)
            {
                throw new ASException(string.Format(TradeResources.PartnerCodeIsNotExist, cardNumber));
            }

            _buyer.Code = partnerCacheRow.PartCode;
            _contract.Code = contractRow.Contract;
            _currCode.Code = contractRow.CurrCode;
        }

        /// <summary>
        /// Adds an item, or merges it into an existing row. A row merges when it has the same item
        /// id, the header storage, parties explicitly not selected and the same unit. Scanning the
        /// same code twice with quantity 1 therefore gives one row with quantity 2.
        /// </summary>
        private void AddMTToList(MaterialCacheRow mtRow, string unitCode = "", string unitBrief = "", decimal quantity = 1)
        {
            if (!_date.DoValidate())
            {
                ControlsHelper.SetFocus(_date, true);
                throw new ASException(CommonResources.ValidateEmptyDate);
            }

            InvoiceForPaySpecificationRow mtInvGridRow;
            int rowHandle;

            for (int i = 0; i <= _invoicesList.Count - 1; i++)
            {
                if (mtRow.Id == _invoicesList[i].ItemID && this._storage.Code == _invoicesList[i].Storage)
                {
                    // Rows whose party flag is null or true are never merged into; a new row is
                    // added instead.
                    if (_invoicesList[i].IsPartySelected != null)
                    {
                        if (_invoicesList[i].IsPartySelected == false)
                        {
                            if (_invoicesList[i].UnitCode == (string.IsNullOrWhiteSpace(unitCode) ? mtRow.Unit : unitCode))
                            {
                                _invoicesList[i].ItemCode = mtRow.MTCode;
                                _invoicesList[i].ItemID = mtRow.Id;
                                _invoicesList[i].ItemName = mtRow.Caption;
                                _invoicesList[i].UnitBrief = string.IsNullOrWhiteSpace(unitBrief) ? mtRow.UnitRow.Brief : unitBrief;
                                _invoicesList[i].Quantity += quantity;

                                // A merged row keeps a non-zero price, including one edited by
                                // hand, and fetches a price only when it is 0.
                                if (_invoicesList[i].Price == 0)
                                {
                                    _invoicesList[i].Price = TradeSettings.CreateTradeClient().CommonServices.GetPriceForGivenPriceListAndVATType(_priceListType.Code,
                                                                            _vatType.Code, _invoicesList[i].ItemID,
                                                                            _invoicesList[i].UnitCode, _date.EditValue.Value, _currCode.Code);
                                    _invoicesList[i].Price = Common.Methods.RoundPrice(_invoicesList[i].Price, this._priceListTypeRoundDgr);
                                }

                                // The discount is resolved as in the item code branch: the item's
                                // own discount wins when it is non-zero or the header is 0, and a
                                // discount price list takes over when one is set.
                                if (_isUsingDiscount)
                                {
                                    if (string.IsNullOrWhiteSpace(this.DiscountPriceListType))
                                    {
                                        _invoicesList[i].Discount = _discountPercent.Value;
                                        if (_invoicesList[i].Discount == 0)
                                        {
                                            _invoicesList[i].Discount = mtRow.Discount;
                                        }
                                        else if (mtRow.Discount != 0)
                                        {
                                            _invoicesList[i].Discount = mtRow.Discount;
                                        }
                                        _invoicesList[i].DiscountPrice = Helpers.PriceHelper.CalculateDiscountPrice(_invoicesList[i].Price,
                                                                                    _invoicesList[i].Discount);
                                    }
                                    else
                                    {
                                        InvoiceForPaySpecificationRow invoiceForPayGridRow = _invoicesList[i];
                                        CalculateGridRowDiscountPriceInner(invoiceForPayGridRow);
                                        CalculateGridRowSummaAndDiscountSumma(invoiceForPayGridRow, invoiceForPayGridRow.DiscountPrice == 0);
                                    }
                                }
                                else
                                {
                                    _invoicesList[i].DiscountPrice = _invoicesList[i].Price;
                                }

                                _invoicesList[i].Summa = Helpers.PriceHelper.CalculateSum(_invoicesList[i].DiscountPrice, _invoicesList[i].Quantity);

                                // Only the changed row is redrawn, located by its list index.
                                rowHandle = _invoiceGrid.Grid.GetRowHandleByListIndex(i);
                                _invoiceGrid.Grid.RefreshRow(rowHandle);
                                return;
                            }
                        }
                    }
                }
            }

            // No matching row was found: a new goods row is built from the item with the header
            // storage and parties not selected, then priced and discounted the same way.
            mtInvGridRow = new InvoiceForPaySpecificationRow();
            mtInvGridRow.IsStorageRequired = false;
            mtInvGridRow.ItemType = ItemTypesSE.Goods.Value;
            mtInvGridRow.Storage = _storage.Code;
            mtInvGridRow.IsPartySelected = false;
            mtInvGridRow.ItemID = mtRow.Id;
            mtInvGridRow.ItemCode = mtRow.MTCode;
            mtInvGridRow.ItemName = mtRow.Caption;
            mtInvGridRow.UnitBrief = string.IsNullOrWhiteSpace(unitBrief) ? mtRow.UnitRow.Brief : unitBrief;
            mtInvGridRow.UnitCode = string.IsNullOrWhiteSpace(unitCode) ? mtRow.Unit : unitCode;
            mtInvGridRow.VAT = mtRow.VAT;
            mtInvGridRow.Quantity = quantity;

            mtInvGridRow.Price = TradeSettings.CreateTradeClient().CommonServices.GetPriceForGivenPriceListAndVATType(_priceListType.Code,
                                                    _vatType.Code, mtRow.Id, mtInvGridRow.UnitCode, _date.EditValue.Value, _currCode.Code);
            mtInvGridRow.Price = Common.Methods.RoundPrice(mtInvGridRow.Price, this._priceListTypeRoundDgr);

            if (_isUsingDiscount)
            {
                if (string.IsNullOrWhiteSpace(this.DiscountPriceListType))
                {
                    mtInvGridRow.Discount = _discountPercent.Value;
                    if (mtInvGridRow.Discount == 0)
                    {
                        mtInvGridRow.Discount = mtRow.Discount;
                    }
                    else if (mtRow.Discount != 0)
                    {
                        mtInvGridRow.Discount = mtRow.Discount;
                    }
                    mtInvGridRow.DiscountPrice = Helpers.PriceHelper.CalculateDiscountPrice(mtInvGridRow.Price,
                                                        mtInvGridRow.Discount);
                }
                else
                {
                    CalculateGridRowDiscountPriceInner(mtInvGridRow);
                    CalculateGridRowSummaAndDiscountSumma(mtInvGridRow, mtInvGridRow.DiscountPrice == 0);
                }
            }
            else
            {
                mtInvGridRow.DiscountPrice = mtInvGridRow.Price;
            }

            mtInvGridRow.Summa = Helpers.PriceHelper.CalculateSum(mtInvGridRow.DiscountPrice, mtInvGridRow.Quantity);
            // The new row takes the next RowID, and the counter moves on only after the row is in
            // the list.
            mtInvGridRow.RowID = _maxRowId;

            _invoicesList.Add(mtInvGridRow);
            _maxRowId++;

            rowHandle = _invoiceGrid.Grid.GetRowHandleByListIndex(_invoicesList.Count - 1);
            _invoiceGrid.Grid.RefreshRow(rowHandle);
            // The grid buttons are reconfigured because the row count changed.
            _invoiceGrid.ConfigureButtons();
            RowInfoChangeHandler?.Invoke(mtInvGridRow);
        }

        /// <summary>
        /// Copies the row with Clone into a new row and gives it a fresh RowID. Goods copies start
        /// with parties not selected, so they share no selected-party entries with the source,
        /// which are keyed by RowID.
        /// </summary>
        private void MTInvoiceGrid_DuplicatingRow(object sender, DocumentGridDuplicatingRowEventArgs e)
        {
            InvoiceForPaySpecificationRow mtInvGridRow = (InvoiceForPaySpecificationRow)_invoiceGrid.Grid.GetRow(e.RowHandle);

            if (mtInvGridRow != null)
            {
                InvoiceForPaySpecificationRow newMTInvoicetRow = new InvoiceForPaySpecificationRow();
                mtInvGridRow.Clone(newMTInvoicetRow);

                newMTInvoicetRow.IsStorageRequired = false;
                newMTInvoicetRow.IsPartySelected = newMTInvoicetRow.ItemType != ItemTypesSE.Goods.Value;

                newMTInvoicetRow.RowID = _maxRowId;

                _invoicesList.Add(newMTInvoicetRow);
                _maxRowId++;

                e.NewRowNumber = _invoicesList.Count - 1;
                CalcSummAndSummVAT();
            }
        }

        /// <summary>
        /// Same condition as the one that created _discountPriceType in ConstructUI. The button is
        /// enabled only while the grid allows adding and is writable.
        /// </summary>
        private void InvoiceForPayGrid_RefreshButtons(object sender, EventArgs e)
        {
            if (_isUsingDiscount && !_anyAutoDiscountModeIsEnabled)
            {
                _discountPriceType.IsEnabled = _invoiceGrid.AllowAdd && !_invoiceGrid.IsReadOnly;
            }
        }

        /// <summary>
        /// Adds the JumpTo report button to the actions submenu. AddToolbarItems and the report
        /// setters below all use _barButtonJumpTo, so they depend on this having created it.
        /// </summary>
        protected override void AddItemsToRibbon()
        {
            base.AddItemsToRibbon();

            this.CreateRibbonPageGroupActions();
            this.CreateRibbonPageGroupReports();

            _barButtonJumpTo = new ReportBarButtonItem(DataProviderTypeSE.AllDocumentsJournal.Value, false, CommonResources.JumpTo, null, "doc_JumpTo_16.svg", "doc_JumpTo_32.svg");
            _barButtonJumpTo.AddInBarSubItem(ref _ribbonPageGroupActions, ref _barSubItemActions);
        }

        protected override void AddToolbarItems()
        {
            base.AddToolbarItems();
            Ribbon.ToolbarItemLinks.Add(_barButtonJumpTo.ConvertForToolbar("t_doc_JumpTo_16.svg", true));
        }

        /// <summary>
        /// JumpTo opens the all-documents journal filtered to this document's type, with both start
        /// and end at its date, and the document's ISN selected.
        /// </summary>
        protected override void SetReportBarButtonsProperties()
        {
            base.SetReportBarButtonsProperties();

            _barButtonJumpTo.PropertyWithValues = new List<PropertyWithValue>
                {
                    new PropertyWithValue("DocTypeParam", PO.POType.ToString()),
                    new PropertyWithValue("StartDate", PO.DocDate.ToString()),
                    new PropertyWithValue("EndDate", PO.DocDate.ToString()),
                    new PropertyWithValue("SelectedRowDocISN", PO.ISN.ToString()),
                };
        }

        protected override void SetReportBarButtonsEnable(bool isEnabled)
        {
            base.SetReportBarButtonsEnable(isEnabled);

            _barButtonJumpTo.IsEnabled = isEnabled;
        }

        /// <summary>
        /// The base creation runs first, then a child of the given type is created through
        /// CreateBasedOnDocHelper from this document's ISN.
        /// </summary>
        protected override void CreateChildDocument(short childDocType, InvoiceForPay baseDoc)
        {
            base.CreateChildDocument(childDocType, baseDoc);

            CreateBasedOnDocHelper.CreateDocument(DocumentTypeSE.FromValue(childDocType), this.PO.ISN, DVPID);
        }

        /// <summary>
        /// The grid layout is stored under the same registry key as the window, and RestoreSettings
        /// reads it back from there.
        /// </summary>
        protected override void StoreSettings(RegistryKey rk)
        {
            base.StoreSettings(rk);
            _invoiceGrid.StoreSettings(rk);
        }

        protected override void RestoreSettings(double DefaultWidth, double DefaultHeight, RegistryKey rk)
        {
            base.RestoreSettings(DefaultWidth, DefaultHeight, rk);
            _invoiceGrid.RestoreSettings(rk);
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
        /// New documents get today's date. Unless the window is creating a document based on
        /// another one, they also get the default storage, price list type, supplier details and
        /// discount price list. That setter reads the date and currency, so those must already be
        /// set.
        /// </summary>
        protected override void OnNew()
        {
            base.OnNew();
            
            _date.EditValue = Settings.HostingEnvironment.CurrentDate;

            if (_viewMode != WindowViewMode.AddBasedOn)
            {
                string DefaultStorage = ParametersExtensions.DefaultStorage(Settings.ParametersService);
                if (!string.IsNullOrWhiteSpace(DefaultStorage))
                {
                    _storage.Code = DefaultStorage;
                }

                _priceListType.Code = _mPriceListType;

                FillSupplierRekvizits();

                this.DiscountPriceListType = ParametersExtensions.DefaultDiscountPrice(Settings.ParametersService);
            }

            // A non-empty VATType parameter overrides the localization default chosen in
            // ConstructUI.
            if (!string.IsNullOrWhiteSpace(CommonParametersExtensions.VATType(Settings.ParametersService)))
            {
                _vatType.Code = CommonParametersExtensions.VATType(Settings.ParametersService);
            }

            // The rate is fetched only when PO.DocDate equals today's date.
            if (PO.DocDate == Settings.HostingEnvironment.CurrentDate)
            {
                CurrCodeValueChanged();
            }
            _priceListType.IsReadOnly = !_allowChangePriceType;
        }

        /// <summary>
        /// Fills the supplier tab from company parameters and the default settlement account.
        /// SetControlsReadonly makes name, legal address and tax code read-only afterwards.
        /// </summary>
        private void FillSupplierRekvizits()
        {
            _supplierName.EditValue = CommonParametersExtensions.CompanyName(Settings.ParametersService);
            _supplierLegalAddress.EditValue = ParametersExtensions.CompanyAddress(Settings.ParametersService);
            _supplierTaxCode.EditValue = CommonParametersExtensions.TaxCode(Settings.ParametersService);

            _supplierBusinessAddress.Text = ParametersExtensions.CompanyBusinessAddress(Settings.ParametersService);

            _supplierSettlAcc.Code = TradeSettings.TradeCacheService.AccountInBank.GetDefaultSettlementAccount(true);

            _supplierMngPost.EditValue = ParametersExtensions.ManagerPost(Settings.ParametersService);
            _supplierMngName.EditValue = ParametersExtensions.ManagerName(Settings.ParametersService);
            _supplierChiefAccPost.EditValue = ParametersExtensions.ChiefAccountantPost(Settings.ParametersService);
            _supplierChiefAccName.EditValue = ParametersExtensions.ChiefAccountantName(Settings.ParametersService);
        }

        protected override bool AllowNewAfterSave()
        {
            return !_bForB2BDocLoad;
        }

        /// <summary>
        /// After a save, the rows and totals are cleared for the next document, the owner becomes
        /// the current user, and the price type lock is applied again.
        /// </summary>
        protected override void OnNewAfterSave()
        {
            base.OnNewAfterSave();
            _invoicesList.Clear();
            _vatSumma.EditValue = 0m;
            _totalSumma.EditValue = 0m;

            _owner.Code = Settings.LoginService.UserName;
            _priceListType.IsReadOnly = !_allowChangePriceType;
        }

        protected override void OnEdit()
        {
            base.OnEdit();
            // In edit mode, focus lands on the document number when the window is activated.
            _setFocusOnActivation = _docNum;
        }

        protected override void SetControlsReadonly()
        {
            base.SetControlsReadonly();

            // In view mode only the base read-only rules apply.
            if (_viewMode == WindowViewMode.View)
            {
                return;
            }

            _vatSumma.IsReadOnly = true;
            _supplierName.IsReadOnly = true;
            _supplierLegalAddress.IsReadOnly = true;
            _supplierTaxCode.IsReadOnly = true;
            // The rate editor is locked only for AMD, and the contract is enabled only when a
            // buyer code is present.
            _currExChngRate.IsReadOnly = _currCode.Code == "AMD";
            _contract.IsEnabled = !string.IsNullOrEmpty(_buyer.Code);
        }

        /// <summary>
        /// Copies the buyer, contract and discount price list type into PO, then rebuilds PO.MTList
        /// from the grid rows. Because the list is cleared first, rows deleted in the grid are gone
        /// from the document. The row id counter is saved too.
        /// </summary>
        protected override void FillDocument(StoreRequest sr)
        {
            base.FillDocument(sr);

            PO.PartnerContractGroup.PartnerCode = _buyer.Code;
            PO.PartnerContractGroup.ContractCode = _contract.Code;
            PO.DiscountPriceListType = this.DiscountPriceListType;

            PO.MTList.Clear();

            foreach (InvoiceForPaySpecificationRow ifpRow in _invoicesList)
            {
                PO.MTList.Add(new MTInvoiceBase.MTInvoiceSpecificationRow
                {
                    RowID = ifpRow.RowID,
                    RowNum = ifpRow.RowNum,
                    ItemID = ifpRow.ItemID,
                    ItemCode = ifpRow.ItemCode,
                    ItemType = ifpRow.ItemType,
                    IsStorageRequired = ifpRow.IsStorageRequired,
                    Storage = ifpRow.Storage,
                    ItemName = ifpRow.ItemName,
                    UnitCode = ifpRow.UnitCode,
                    UnitBrief = ifpRow.UnitBrief,
                    Quantity = ifpRow.Quantity,
                    Price = ifpRow.Price,
                    Discount = ifpRow.Discount,
                    DiscountPrice = ifpRow.DiscountPrice,
                    Summa = ifpRow.Summa,
                    DiscountSumma = ifpRow.DiscountSumma,
                    VAT = ifpRow.VAT.Value,
                    IsPartySelected = ifpRow.IsPartySelected
                });
            }

            PO.MaxRowID = this._maxRowId;
        }

        /// <summary>
        /// Loads the header codes and copies each PO.MTList row into a grid row, then binds the
        /// list. The discount list type is assigned to the backing field, so the setter's derived
        /// fields (rounding, VAT type, currency, rate) are not refreshed on load.
        /// </summary>
        protected override void LoadDataToControls()
        {
            base.LoadDataToControls();

            _buyer.Code = PO.PartnerContractGroup.PartnerCode;
            _contract.Code = PO.PartnerContractGroup.ContractCode;

            _invoicesList.Clear();
            decimal discountSumm = default;
            // Set on the stored focused-row wrapper before rows are added, while the grid is being
            // filled from the document.
            _focusedRowHandleChangedEvent.HandleOnLoadingDocumentToControls = true;

            _discountPriceListType = PO.DiscountPriceListType;

            foreach (InvoiceForPay.MTInvoiceSpecificationRow mtInvGridRow in PO.MTList)
            {
                InvoiceForPaySpecificationRow ifpRow = new InvoiceForPaySpecificationRow
                {
                    RowID = mtInvGridRow.RowID,
                    RowNum = mtInvGridRow.RowNum,
                    ItemID = mtInvGridRow.ItemID,
                    ItemCode = mtInvGridRow.ItemCode,
                    ItemType = mtInvGridRow.ItemType,
                    IsStorageRequired = mtInvGridRow.IsStorageRequired,
                    Storage = mtInvGridRow.Storage,
                    ItemName = mtInvGridRow.ItemName,
                    UnitCode = mtInvGridRow.UnitCode,
                    UnitBrief = mtInvGridRow.UnitBrief,
                    Quantity = mtInvGridRow.Quantity,
                    Price = mtInvGridRow.Price,
                    Discount = mtInvGridRow.Discount,
                    DiscountPrice = mtInvGridRow.DiscountPrice,
                    Summa = mtInvGridRow.Summa,
                    DiscountSumma = mtInvGridRow.DiscountSumma,
                    VAT = mtInvGridRow.VAT,
                    IsPartySelected = mtInvGridRow.IsPartySelected
                };
                _invoicesList.Add(ifpRow);
                // After copying, IsStorageRequired is set to false on the PO row, not on the grid
                // row, which keeps the loaded value.
                mtInvGridRow.IsStorageRequired = false;
                // Absolute discounts are summed so that a document with any discounted row still
                // shows the discount fields below.
                discountSumm += Math.Abs(ifpRow.Discount);
            }

            _maxRowId = PO.MaxRowID;

            _invoiceGrid.ItemsSource = _invoicesList;

            // Same header choice as CurrCode_EditValueChanged, but without fetching a rate and
            // without changing the rate editor's read-only state.
            if (string.IsNullOrWhiteSpace(_currCode.Code) || _currCode.Code == "AMD" || !_currCode.DoValidate())
            {
                _priceCol.Header = CommonResources.Price;
                _discountPriceCol.Header = CommonResources.DiscountedPrice;
                _summaCol.Header = CommonResources.Summa;

                _currExChngRate.Rate = 1;
                _currExChngRate.Base = 1;
            }
            else
            {
                _priceCol.Header = CommonResources.FCPrice;
                _discountPriceCol.Header = TradeResources.FCDiscPrice;
                _summaCol.Header = CommonResources.FCSumma;
            }

            // The discount editor and columns are hidden only when discounts are off and no loaded
            // row has a discount.
            if (!_isUsingDiscount && discountSumm == 0)
            {
                ((LayoutItemWithRequired)_discountPercent.Parent).Visibility = Visibility.Collapsed;
                _discountCol.Visible = false;
                _discountCol.ShowInColumnChooser = false;
                _discountPriceCol.Visible = false;
                _discountPriceCol.ShowInColumnChooser = false;
            }

            // With an automatic discount mode, discounts cannot be typed in either the header or
            // the grid.
            if (_anyAutoDiscountModeIsEnabled)
            {
                _discountPercent.IsReadOnly = true;

                _discountCol.ReadOnly = true;
                _discountCol.AllowFocus = false;

                _discountPriceCol.ReadOnly = true;
                _discountPriceCol.AllowFocus = false;
            }

            VATType_EditValueChangedForLoad();
            BindPartnerDataViews();

            // The JumpTo parameters are set again from the loaded document, with the same values
            // as SetReportBarButtonsProperties.
            _barButtonJumpTo.PropertyWithValues = new List<PropertyWithValue>
                {
                    new PropertyWithValue("DocTypeParam", PO.POType.ToString()),
                    new PropertyWithValue("StartDate", PO.DocDate.ToString()),
                    new PropertyWithValue("EndDate", PO.DocDate.ToString()),
                    new PropertyWithValue("SelectedRowDocISN", PO.ISN.ToString()),
                };
        }

        /// <summary>
        /// Asks for a discount price list type in a dialog. The type is stored through the setter
        /// as soon as the dialog is confirmed. Rows are recalculated only if the total is 0 or the
        /// user accepts the change, with No as the default answer.
        /// </summary>
        private void DiscountPriceType_Click(object sender, RoutedEventArgs e)
        {
            var dlg = new DialogWindow(this);
            var dropDownControl = new DropDownControl();
            dlg.Name = "DiscountPriceType";
            dlg.Caption = TradeResources.DiscountPriceType;
            dropDownControl = dlg.AddDropDownControl("DiscountPriceType", TradeResources.PriceType, new PriceTypes(""), false, false, false, true);
            dropDownControl.Code = DiscountPriceListType;
            dropDownControl.IsReadOnly = !_allowChangeDiscountPriceType;
            if (dlg.ShowDialog().Value)
            {
                // Declining afterwards keeps the new type and its derived fields, but leaves row
                // prices as they were.
                this.DiscountPriceListType = dropDownControl.Code;
                bool doChangeDiscountPriceList = true;
                if (_totalSumma.Value != 0
                    && MessageBox.Show(TradeResources.ValidateChangeDiscountPrices, TradeResources.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.No)
                {
                    doChangeDiscountPriceList = false;
                }
                if (doChangeDiscountPriceList)
                {
                    DiscountPriceListTypeEditValueChanged();
                }
            }
        }

        /// <summary>
        /// Recalculating discount prices needs the document date, so a missing date stops before
        /// any row changes. Otherwise every row is recalculated, then the totals and the grid.
        /// </summary>
        private void DiscountPriceListTypeEditValueChanged()
        {
            if (!_date.DoValidate() || _date.EditValue == null)
            {
                ControlsHelper.SetFocus(_date, true);
                throw new ASException(CommonResources.ValidateEmptyDate);
            }

            UpdateDiscountPrices();

            CalcSummAndSummVAT();
            _invoiceGrid.Grid.RefreshData();
        }

        private void UpdateDiscountPrices()
        {
            if (_currCode.Code != "AMD")
            {
                TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(_currCode.Code, _date.EditValue.Value);
            }

            // Each row gets its discount price from the list, or its percent fallback. The sum
            // follows with calcDiscountPrice false, so the list-derived discount price is not
            // overwritten.
            if (_invoicesList.Count != 0)
            {
                for (int i = 0; i < _invoicesList.Count; i++)
                {
                    InvoiceForPaySpecificationRow invoiceForPayGridRow = _invoicesList[i];
                    CalculateGridRowDiscountPriceInner(invoiceForPayGridRow);
                    CalculateGridRowSummaAndDiscountSumma(invoiceForPayGridRow, false);
                }
            }
        }

        /// <summary>
        /// A total typed by the user is accepted only within 100 of the computed total after
        /// conversion by rate and base, and the difference is moved into the VAT sum. Example:
        /// computed 1000 with VAT 200, rate 1, base 1: typing 1020 gives VAT 220; typing 1200 (a
        /// difference of 200) restores the old value and reports the error.
        /// </summary>
        private void TotalSumma_EditValueChanging(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            decimal _VATSumm = 0;
            decimal _totalSumm = 0;
            if (_validateTotalSumm)
            {
                try
                {
                    CalcInvoiceTotalAndVATSumm(ref _totalSumm, ref _VATSumm);

                    // The check is skipped when the rate editor does not validate.
                    if (_currExChngRate.DoValidate() && Math.Abs(Convert.ToDecimal(e.NewValue) - _totalSumm) * _currExChngRate.Rate / _currExChngRate.Base > 100)
                    {
                        e.Handled = true;
                        _totalSumma.Value = Convert.ToDecimal(e.OldValue);
                        throw new ASException(string.Format(TradeResources.BigDifference, 100));
                    }

                    _vatSumma.Value = _VATSumm + Convert.ToDecimal(e.NewValue) - _totalSumm;
                }
                catch (Exception ex)
                {
                    Settings.ErrorHandler(ex, true);
                }
            }
        }

        /// <summary>
        /// F2 moves focus to the barcode box unless it is read-only.
        /// </summary>
        protected override void OnF2()
        {
            if (!_barCode.IsReadOnly)
            {
                ControlsHelper.SetFocus(_barCode, true);
            }
        }

        /// <summary>
        /// Scanner input is ignored while the barcode box is read-only. Otherwise it goes into the
        /// box and is handled exactly like a typed barcode.
        /// </summary>
        public override void OnScanner(string ScannerData)
        {
            if (!_barCode.IsReadOnly)
            {
                _barCode.Text = ScannerData;
                ScannerAdd();
            }
        }

        /// <summary>
        /// Card reader input: empty data and cards the reader rejects are ignored. A valid card
        /// fills buyer, contract and currency from its card number.
        /// </summary>
        public override void OnMagneticCardReader(string MCRData)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(MCRData))
                {
                    return;
                }

                if (MCRInfo.GetInstance().IsValidCard(MCRData))
                {
                    string cardNumber = MCRInfo.GetInstance().GetCardNumber(MCRData);
                    DocumentHelpers.GetPartnerEmployeeDataByBarCode(cardNumber, out PartnerCacheRow partnerCacheRow, out PartnerCacheRow.ContractRow partnerContractRow,
                                                                                        out EmployeeCacheRow employeeCacheRow);

                    FillPartnerEmployeeData(cardNumber, partnerCacheRow, partnerContractRow);
                }
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
        }

        /// <summary>
        /// The rounding for the new price list type is fetched first. A valid type with a non-zero
        /// total asks before repricing, with No as the default; with a zero total it reprices at
        /// once and takes the list's VAT type. An empty or invalid type does not reprice but still
        /// refreshes the panel.
        /// </summary>
        private void PriceListType_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            bool doChangePriceList = false;
            string vatServicePriceListType = "";
            _priceListTypeRoundDgr = TradeSettings.CreateTradeClient().CommonServices.GetPriceTypeRoungDgr(_priceListType.Code);
            if (!string.IsNullOrWhiteSpace(_priceListType.Code) && _priceListType.DoValidate())
            {
                if (_totalSumma.Value != 0)
                {
                    if (MessageBox.Show(TradeResources.ValidateChangePrices, Settings.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.Yes)
                    {
                        doChangePriceList = true;
                    }
                }
                else
                {
                    doChangePriceList = true;
                    if (PriceHelper.GetPriceListRowVATType(_priceListType.Code, out vatServicePriceListType, out string priceListTypeCurrency))
                    {
                        _vatType.Code = vatServicePriceListType;
                    }
                }
            }

            if (doChangePriceList)
            {
                // Rows are repriced at the current rate and base, then converted from the list's
                // VAT type when it differs from the document's, with the list type passed as the
                // old value.
                UpdateMTInvoicePrices(_date.EditValue.Value, _priceListType.Code, _currExChngRate.Rate, _currExChngRate.Base);

                PriceHelper.GetPriceListRowVATType(_priceListType.Code, out vatServicePriceListType, out string priceListTypeCurrency);
                if (vatServicePriceListType != _vatType.Code)
                {
                    VATTypeValidate(vatServicePriceListType, _vatType.Code);
                }

                // A discount price list reprices discount prices from that list. Without one, the
                // base CalculateDiscount applies the header percent to all rows.
                if (!string.IsNullOrWhiteSpace(this.DiscountPriceListType))
                {
                    for (int i = 0; i < _invoicesList.Count; i++)
                    {
                        InvoiceForPaySpecificationRow invoiceForPayGridRow = _invoicesList[i];
                        CalculateGridRowDiscountPrice(invoiceForPayGridRow);
                        CalculateGridRowSummaAndDiscountSumma(invoiceForPayGridRow, invoiceForPayGridRow.DiscountPrice == 0);
                    }
                }
                else
                {
                    CalculateDiscount(_invoicesList, Convert.ToDecimal(_discountPercent.Value), false, true, _vatType.Code);
                }

                CalcSummAndSummVAT();
                _invoiceGrid.Grid.RefreshData();
            }
            RowInfoChangeHandler?.Invoke((InvoiceForPaySpecificationRow)_invoiceTableView.Grid.CurrentItem);
        }

        /// <summary>
        /// F8 runs the same code entry as the button, which does nothing while the button is null
        /// or disabled.
        /// </summary>
        protected override void OnF8()
        {
            On_CodeEnterClick();
        }

        /// <summary>
        /// Adds an item by code. An empty box opens a goods browser centered on screen; cancelling
        /// it clears the box and returns. The code is then checked against the cache, added through
        /// AddMTToList, and the panel shows the last row of the list.
        /// </summary>
        private void On_CodeEnterClick()
        {
            if (_codeEnter == null || !_codeEnter.IsEnabled)
                return;

            _barCode.DoValidate();
            try
            {
                string barCode = _barCode.Text.Trim();
                if (string.IsNullOrWhiteSpace(barCode))
                {
                    if (!_date.DoValidate() || _date.EditValue == null)
                    {
                        ControlsHelper.SetFocus(_date, true);
                        throw new ASException(CommonResources.ValidateEmptyDate);
                    }

                    GoodsFilter selectDataView = new GoodsFilter(true, ItemTypesSE.Goods.Value, "", false, "", true, "");

                    ModalBrowser mb = new ModalBrowser(selectDataView)
                    {
                        Owner = this,
                        WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen,
                    };

                    if (mb.Show())
                    {
                        barCode = selectDataView.ValueMember(mb.SelectedRowIndex);
                    }
                    else
                    {
                        _barCode.Text = "";
                        ControlsHelper.SetFocus(_barCode, true);
                        return;
                    }
                }

                // Codes longer than 20 characters are rejected before the lookup; a 21-character
                // code fails here.
                if (barCode.Length > 20)
                {
                    throw new ASException(string.Format(TradeResources.ErrMTCodeLen, 20, barCode));
                }

                // Unlike ScannerAdd, this does no barcode or card lookup: the text must be an item
                // code that the cache knows.
                MaterialCacheRow materialCacheRow = TradeSettings.TradeCacheService.Material.GetItem(barCode, false);

                if (materialCacheRow == null)
                {
                    ControlsHelper.SetFocus(_barCode, true);
                    throw new ASException(string.Format(TradeResources.MTEgineInavidMaterial, barCode));
                }

                AddMTToList(materialCacheRow);

                if ((_tabs.SelectedIndex) != _priceListTabControlIndex)
                {
                    _tabs.SelectedContainer = (DevExpress.Xpf.Core.DXTabItem)_tabs.Items[_priceListTabControlIndex];
                }

                _barCode.Text = "";
                CalcSummAndSummVAT();
                _vatSumma.DoValidate();

                ControlsHelper.SetFocus(_barCode, true);
                RowInfoChangeHandler?.Invoke(_invoicesList[_invoicesList.Count - 1]);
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

        /// <summary>
        /// True when any row's price differs from its discount price. Example: rows (100, 100) and
        /// (50, 45) give 5, so true. An empty list gives false.
        /// </summary>
        private bool GetDiscountUse()
        {
            decimal discountSum = 0;
            foreach (InvoiceForPaySpecificationRow row in _invoicesList)
            {
                discountSum += Math.Abs(row.Price - row.DiscountPrice);
            }
            return !Convert.ToBoolean(discountSum == 0);
        }

        /// <summary>
        /// A new header percent is applied to every row. The user is asked first only when the
        /// value really changes, rows exist, and either the old percent was non-zero or some row is
        /// already discounted. A null new value is ignored.
        /// </summary>
        private void DiscountPercent_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            if (e.NewValue != null)
            {
                if (Convert.ToDecimal(e.NewValue.ToString()) != Convert.ToDecimal(e.OldValue.ToString()) && _invoicesList.Count > 0)
                {
                    if (Convert.ToDecimal(e.OldValue) != 0 || GetDiscountUse())
                    {
                        if (MessageBox.Show(string.Format(CommonResources.ComfirmDiscountChange), Settings.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.Yes)
                        {
                            CalculateDiscount(_invoicesList, Convert.ToDecimal(e.NewValue), true, false, "");
                            CalcSummAndSummVAT();
                            _invoiceGrid.Grid.RefreshData();
                        }
                        else
                        {
                            // Declined: the editor goes back to the previous percent and no row is
                            // recalculated.
                            _discountPercent.EditValueChanged -= DiscountPercent_EditValueChanged;
                            _discountPercent.EditValue = Convert.ToDecimal(e.OldValue);
                            _discountPercent.DoValidate();
                            _discountPercent.EditValueChanged += new DevExpress.Xpf.Editors.EditValueChangedEventHandler(new SafeDocumentEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(DiscountPercent_EditValueChanged, this).Handler);
                        }
                    }
                    else
                    {
                        CalculateDiscount(_invoicesList, Convert.ToDecimal(e.NewValue), true, false, "");
                        CalcSummAndSummVAT();
                        _invoiceGrid.Grid.RefreshData();
                    }
                }
                else
                {
                    // An unchanged value or an empty list applies the percent without asking.
                    CalculateDiscount(_invoicesList, Convert.ToDecimal(e.NewValue), true, false, "");
                    CalcSummAndSummVAT();
                    _invoiceGrid.Grid.RefreshData();
                }
            }
        }

        /// <summary>
        /// Without a discount price list, the discount price becomes 0. The callers then pass
        /// DiscountPrice == 0 to CalculateGridRowSummaAndDiscountSumma, which derives it from the
        /// percent.
        /// </summary>
        private void CalculateGridRowDiscountPrice(InvoiceForPaySpecificationRow invoiceForPayGridRow)
        {
            if (string.IsNullOrWhiteSpace(this.DiscountPriceListType))
            {
                invoiceForPayGridRow.DiscountPrice = 0;
            }
            else
            {
                CalculateGridRowDiscountPriceInner(invoiceForPayGridRow);
            }
        }

        /// <summary>
        /// Works only when discounts are used or some row already has one; otherwise the row gets
        /// no discount. A non-zero price from the discount list becomes the discount price. Without
        /// one, the header percent is used, then the item's own discount, then no discount.
        /// </summary>
        private void CalculateGridRowDiscountPriceInner(InvoiceForPaySpecificationRow invoiceForPayGridRow)
        {
            if (_isUsingDiscount || GetDiscountUse())
            {
                QuataVik.SME.Trade.Client.Data.Directories.PricesDataProvider.DataRow priceRow = null;
                MaterialCacheRow materialCacheRow = TradeSettings.TradeCacheService.Material.GetItem(invoiceForPayGridRow.ItemCode, false);

                if (!string.IsNullOrWhiteSpace(DiscountPriceListType))
                {
                    priceRow = TradeSettings.CreateTradeClient().CommonServices.GetPrice(DiscountPriceListType, invoiceForPayGridRow.ItemID,
                                                                     invoiceForPayGridRow.UnitCode, _date.EditValue.Value);
                }

                if (priceRow != null && priceRow.Price != 0)
                {
                    // Currency cases match UpdateMTInvoicePrices, but a list in a third currency
                    // uses the rate and base the DiscountPrice setter stored.
                    if (_discountPriceListCurr == _currCode.Code)
                    {
                        invoiceForPayGridRow.DiscountPrice = priceRow.Price;
                    }
                    else if (_discountPriceListCurr == "AMD")
                    {
                        invoiceForPayGridRow.DiscountPrice = (priceRow.Price / _currExChngRate.Rate * _currExChngRate.Base).RoundAs(2);
                    }
                    else
                    {
                        invoiceForPayGridRow.DiscountPrice = (priceRow.Price * _discountPriceListCurrRate / _discountPriceListCurrBase / _currExChngRate.Rate * _currExChngRate.Base).RoundAs(2);
                    }

                    // VAT is adjusted only for rows with the VAT flag and only when the list's VAT
                    // type differs from the document's: a "1" list on a "2" document adds VAT, and
                    // a "2" list on a "1", "3" or "4" document removes it.
                    if (_discountPriceListVATType != _vatType.Code)
                    {
                        if ((bool)invoiceForPayGridRow.VAT)
                        {
                            switch (_discountPriceListVATType)
                            {
                                case "1":
                                    {
                                        if (_vatType.Code == "2")
                                        {
                                            invoiceForPayGridRow.DiscountPrice += PriceHelper.CalcVATAmountByType(invoiceForPayGridRow.DiscountPrice, "1", (bool)invoiceForPayGridRow.VAT);
                                        }
                                        break;
                                    }
                                case "2":
                                    {
                                        if (_vatType.Code.InList(new[] { "1", "3", "4" }))
                                        {
                                            invoiceForPayGridRow.DiscountPrice -= PriceHelper.CalcVATAmountByType(invoiceForPayGridRow.DiscountPrice, "2", (bool)invoiceForPayGridRow.VAT);
                                        }
                                        break;
                                    }
                            }
                        }
                    }
                    invoiceForPayGridRow.DiscountPrice = Common.Methods.RoundPrice(invoiceForPayGridRow.DiscountPrice, this._discountPriceTypeRoundDegree);
                    // With a price list type set, a row without a price takes the discount price
                    // as its price. Otherwise the percent is derived. Example: price 250, discount
                    // price 200 gives 20.
                    if (!string.IsNullOrWhiteSpace(_priceListType.Code))
                    {
                        if (invoiceForPayGridRow.Price == 0)
                        {
                            invoiceForPayGridRow.Price = invoiceForPayGridRow.DiscountPrice;
                        }
                        else
                        {
                            invoiceForPayGridRow.Discount = (100 *
                                                                      (invoiceForPayGridRow.Price - invoiceForPayGridRow.DiscountPrice) / invoiceForPayGridRow.Price).RoundAs(2);
                        }
                    }
                }
                else
                {
                    // Example of the fallback: header percent 0 and item discount 7 on price 100
                    // give a discount price of 93 before rounding.
                    if (_discountPercent.Value != 0)
                    {
                        invoiceForPayGridRow.Discount = _discountPercent.Value;
                        invoiceForPayGridRow.DiscountPrice = Common.Methods.RoundPrice(invoiceForPayGridRow.Price * (100 - invoiceForPayGridRow.Discount) / 100, _priceListTypeRoundDgr);
                    }
                    else if (materialCacheRow.Discount != 0)
                    {
                        invoiceForPayGridRow.Discount = materialCacheRow.Discount;
                        invoiceForPayGridRow.DiscountPrice = Common.Methods.RoundPrice(invoiceForPayGridRow.Price * (100 - invoiceForPayGridRow.Discount) / 100, _priceListTypeRoundDgr);
                    }
                    else
                    {
                        invoiceForPayGridRow.DiscountPrice = invoiceForPayGridRow.Price;
                        invoiceForPayGridRow.Discount = 0;
                    }
                }
            }
            else
            {
                invoiceForPayGridRow.DiscountPrice = invoiceForPayGridRow.Price;
                invoiceForPayGridRow.Discount = 0;
            }
        }

        /// <summary>
        /// Sets sum and discount amount from the prices. With calcDiscountPrice the discount price
        /// is first derived from the percent. Example: price 100, discount 10, quantity 3 gives 90,
        /// a sum of 270 and a discount amount of 300 − 270 = 30. Without discounts, the discount
        /// price equals the price and the discount amount is 0.
        /// </summary>
        private void CalculateGridRowSummaAndDiscountSumma(InvoiceForPaySpecificationRow invoiceForPayGridRow, bool calcDiscountPrice = true)
        {
            if (_isUsingDiscount || GetDiscountUse())
            {
                if (calcDiscountPrice)
                {
                    invoiceForPayGridRow.DiscountPrice = Common.Methods.RoundPrice(invoiceForPayGridRow.Price * (100 - invoiceForPayGridRow.Discount) / 100, this._priceListTypeRoundDgr);
                }
                invoiceForPayGridRow.Summa = PriceHelper.CalculateSum(invoiceForPayGridRow.DiscountPrice, invoiceForPayGridRow.Quantity);
                invoiceForPayGridRow.DiscountSumma = PriceHelper.CalculateSum(invoiceForPayGridRow.Price, invoiceForPayGridRow.Quantity) - invoiceForPayGridRow.Summa;
            }
            else
            {
                invoiceForPayGridRow.DiscountPrice = invoiceForPayGridRow.Price;
                invoiceForPayGridRow.Summa = PriceHelper.CalculateSum(invoiceForPayGridRow.Price, invoiceForPayGridRow.Quantity);
                invoiceForPayGridRow.DiscountSumma = 0;
            }
        }

        /// <summary>
        /// Opens a group addition dialog over goods groups and goods with prices for the document
        /// date and price list. Each chosen row is added with the header storage for goods, a price
        /// fetched again from the price list, a derived discount price and sum, and the next RowID.
        /// </summary>
        private void FilteredSearch_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!_date.DoValidate())
                {
                    ControlsHelper.SetFocus(_date, true);
                    throw new ASException(CommonResources.ValidateEmptyDate);
                }

                FilteredSearch filteredSearch = new FilteredSearch()
                {
                    FilterDataView = new GoodsGroups(true, true),
                    SearchDataView = new GoodsWithPrices(_date.EditValue.Value, _priceListType.Code, "", "", ""),
                    ResultsList = new MTInvoiceBaseFilteredSearchList<InvoiceForPaySpecificationRow>(_currCode.Code, _vatType.Code,
                                                                                                     _date.EditValue.Value)
                };

                FilteredSearchWindow filteredSearchWindow = new FilteredSearchWindow(filteredSearch, this, true);

                if (filteredSearchWindow.ShowDialog().Value)
                {
                    foreach (var row in filteredSearchWindow.BasketResult)
                    {
                        InvoiceForPaySpecificationRow mtInvGridRow = (InvoiceForPaySpecificationRow)row;
                        mtInvGridRow.IsStorageRequired = false;
                        if (mtInvGridRow.ItemType == ItemTypesSE.Goods.Value)
                        {
                            mtInvGridRow.Storage = _storage.Code;
                        }

                        // The discount first follows the usual rules: none without discounts, the
                        // header percent when the row has none, or the discount price list.
                        if (!_isUsingDiscount)
                        {
                            mtInvGridRow.Discount = 0;
                        }
                        else if (mtInvGridRow.Discount == 0 && _discountPercent.Value != 0)
                        {
                            mtInvGridRow.Discount = _discountPercent.Value;
                        }
                        else if (!string.IsNullOrWhiteSpace(DiscountPriceListType))
                        {
                            CalculateGridRowDiscountPrice(mtInvGridRow);
                            CalculateGridRowSummaAndDiscountSumma(mtInvGridRow, mtInvGridRow.DiscountPrice == 0);
                        }

                        mtInvGridRow.Price = TradeSettings.CreateTradeClient().CommonServices.GetPriceForGivenPriceListAndVATType(_priceListType.Code,
                                                                _vatType.Code, mtInvGridRow.ItemID, mtInvGridRow.UnitCode, _date.EditValue.Value, _currCode.Code);
                        mtInvGridRow.Price = Common.Methods.RoundPrice(mtInvGridRow.Price, this._priceListTypeRoundDgr);

                        // Discount price and sum are derived from the fetched price and the row's
                        // Discount. Afterwards the stored Discount is set to 0, while
                        // DiscountPrice and Summa keep their values.
                        mtInvGridRow.DiscountPrice = (mtInvGridRow.Price -
                                                        ((mtInvGridRow.Price * mtInvGridRow.Discount) / 100)).RoundAs(2);
                        mtInvGridRow.Summa = (mtInvGridRow.DiscountPrice * mtInvGridRow.Quantity).RoundAs(2);

                        mtInvGridRow.Discount = 0;
                        mtInvGridRow.RowID = _maxRowId;

                        _invoicesList.Add(mtInvGridRow);
                        _maxRowId++;
                    }
                    _invoiceGrid.Grid.RefreshData();
                    CalcSummAndSummVAT();
                }
                RowInfoChangeHandler?.Invoke((InvoiceForPaySpecificationRow)_invoiceTableView.Grid.CurrentItem);
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
        }
    }
}
