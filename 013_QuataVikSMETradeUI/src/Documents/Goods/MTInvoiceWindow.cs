/*
 * Defines the editing window for an MTInvoice document, built on a generic invoice base window
 * typed to MTInvoice. Its fields hold the document's editors: supplier and buyer details,
 * tax-invoice data, currency, VAT, deal and price-list settings, the specification grid with its
 * columns, ribbon buttons, and a discount-log grid. InnerInitialize creates a DiscountsCalculator
 * for the MTInvoice document type and shows the calculator's messages in an information box.
 * Setting DiscountPriceListType refreshes a group of derived fields: rounding degree, VAT type,
 * currency, and the exchange rate and base for that currency on the document date. Many behaviour
 * flags are read from ParametersService once, when the window instance is constructed.
 */
using QuataVik.SME.Common.CustomTypes;
using QuataVik.SME.Common.Helpers;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.CustomTypes;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.UI.Helpers;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Mvvm.Native;
using DevExpress.Utils;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;
using Microsoft.VisualBasic.Devices;
using Microsoft.VisualBasic.Logging;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using static QuataVik.SME.Core.UI.Settings;
using static QuataVik.SME.Trade.Client.TradeClient;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using TradeResources = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.UI.Documents.Goods
{
    [DocumentWindow(8)]
    public partial class MTInvoiceWindow : MTInvoiceBaseWindow<MTInvoice>
    {
        private DropDownCommentControl _baseDocumentControl;

        private TextEditExt _barCode;

        private Button _codeEnter;

        private PartnerContractGroupControls _buyerContractContainer;

        private TextEditExt _supBookN;

        private PopupCalcEditExt _bookPage;

        private PopupCalcEditExt _bookRow;

        private DropDownControl _exportedType;

        private TextEditExt _taxInvoiceSeries;

        private TextEditExt _taxInvoiceNumber;

        private DateEditControl _taxInvoiceDate;

        private DropDownControl _salesConsultant;

        private ComboBoxEditExt _comment;

        private DropDownControl _owner;

        private TextEditExt _supplierName;

        private TextEditExt _supplierLegalAddress;

        private DropDownCommentControl _supplierBusinessAddress;

        private DropDownControl _supplierSettlAcc;

        private TextEditExt _supplierTaxCode;

        private ComboBoxEditExt _supplierMngPost;

        private TextEditExt _supplierMngName;

        private ComboBoxEditExt _supplierChiefAccPost;

        private TextEditExt _supplierChiefAccName;

        private ComboBoxEditExt _supplierAdditionalData;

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

        private DropDownControl _buyerIDDocType;

        private TextEditExt _buyerPassport;

        private ComboBoxEditExt _buyerAdditionalData;

        private ComboBoxEditExt _buyerShippingMethod;

        private ComboBoxEditExt _byWhomFio;

        private TextEditExt _authorizationNumber;

        private DateEditControl _authorizationDate;

        public DropDownControl _currCode;

        private ExchangeRateControl _currExChngRate;

        public DropDownControl _vatType;

        public DropDownControl _dealType;

        private string _dealTypeKey;

        public DropDownControl _priceListType;

        public PopupCalcEditExt _discountPercent;

        public DropDownControl _storage;

        private PopupCalcEditExt _vatSumma;

        private PopupCalcEditExt _totalSumma;

        public DocumentGridControl _invoiceGrid;

        private TableView _invoiceTableView;

        private BarEditItemExt _viewAvailAndTurn;

        private BarEditItemExt _complect;

        private BarEditItemExt _discount;

        public BarEditItemExt _discountPriceType;

        private BarEditItemExt _filteredSearch;

        private BarEditItemExt _actualQuantitiesCheck;

        private BarEditItemExt _selectMarking;

        public ObservableCollection<MTInvoiceWindow.MTInvoiceSpecificationRow> _invoicesList;

        private DocumentGridColumn _itemTypeCol;

        private DocumentGridColumn _storageCol;

        private DocumentGridColumn _itemCodeCol;

        private DocumentGridColumn _itemNameCol;

        private DocumentGridColumn _unitCodeCol;

        private DocumentGridColumn _unitCol;

        private DocumentGridColumn _quantityCol;

        private DocumentGridColumn _priceCol;

        private DocumentGridColumn _discountCol;

        private DocumentGridColumn _discountPriceCol;

        private DocumentGridColumn _summaCol;

        private DocumentGridColumn _envFeePercentCol;

        private DocumentGridColumn _envFeeSummaCol;

        private DocumentGridColumn _vatCol;

        private DocumentGridColumn _dealTypeCol;

        private DocumentGridColumn _partyCol;

        private DocumentGridColumn _rowDescriptionCol;

        private DocumentGridColumn _rowMarkingListCol;

        private DocumentGridColumn _isRowMarkable;

        public decimal _useDiscount;

        private DiscountsCalculator _discountsCalculator;

        private DevExpress.Xpf.Core.DXTabControl _tabs;

        private int _priceListTabControlIndex;

        private bool _validateTotalSumm;

        protected BarButtonItem _barButtonPrintLabel;

        protected BarButtonItem _barButtonImportFromFile;

        private ReportBarButtonItem _barButtonJumpTo;

        private ReportBarButtonItem _barButtonMTSalesAnalysis;

        private ReportBarButtonItem _barButtonGoodsOperationsJournal;

        private ReportBarButtonItem _barButtonPartnerOperationJournal;

        private BarButtonItem _barButtonDocumentSettings;

        private BarCheckItem _barShowDiscCalcSteps;

        private DevExpress.Xpf.Ribbon.RibbonPageGroup _ribbonPageDiscounts;

        protected DevExpress.Xpf.LayoutControl.LayoutGroup _infoDisplay;

        protected TextEditExt _infoItemName;

        protected TextEditExt _infoFormula;

        protected InfoDisplayControls _infoDisplayControls;

        private QuataVik.SME.Core.UI.SafeDocumentEventHandler<FocusedRowHandleChangedEventArgs> _focusedRowHandleChangedEvent;

        public int _maxRowID;

        public bool _forB2BDocLoad;

        /// <summary>
        /// Holds the previous document currency, alongside _oldDocCurrExChngRate and
        /// _oldDocCurrExChngBase, which both start at one.
        /// </summary>
        private string _oldDocCurrCode;

        protected TradeDocument _baseDocument;

        private DevExpress.Xpf.LayoutControl.LayoutGroup _lgDiscountLogs;

        private DocumentGridControl _discountlogsGrid;

        private TableView _discountLogsTableView;

        private BindingList<DiscountLogRow> _discountLogsList;

        protected override void InnerInitialize()
        {
            // Each call creates a new calculator tied to the MTInvoice document type and attaches
            // one handler to it, so discount messages from that calculator reach
            // ShowShowMessageOnDiscount.
            this._discountsCalculator = new DiscountsCalculator(DocumentTypeSE.MTInvoice);
            this._discountsCalculator.ShowMessageOnDiscount += this.ShowShowMessageOnDiscount;
        }

        private void ShowShowMessageOnDiscount(string message)
        {
            // Titled with the program name and offers only an OK button, so the user can only
            // acknowledge the message.
            MessageBox.Show(message, TradeResources.ProgramName, MessageBoxButton.OK, MessageBoxImage.Information, MessageBoxResult.OK);
        }

        /// <summary>
        /// True when either the auto-calculate or the always-auto-calculate parameter is on. Both
        /// are field initializers, so parameter changes made after the window is constructed do not
        /// affect this instance.
        /// </summary>
        private bool _anyAutoDiscountModeIsEnabled
        {
            get
            {
                return this._isCalcDiscountAuto || this._alwaysCalcDiscountAuto;
            }
        }

        /// <summary>
        /// Raised through the nested RowInfoChangeEventHandler delegate type; derived windows can
        /// see it because it is protected.
        /// </summary>
        protected event MTInvoiceWindow.RowInfoChangeEventHandler _rowInfoChange;

        /// <summary>
        /// Setting this property does more than store a value: it recalculates every field that
        /// depends on the discount price list and calls the trade client's services.
        /// </summary>
        private string DiscountPriceListType
        {
            get
            {
                return this._discountPriceListType;
            }
            set
            {
                this._discountPriceListType = value;
                // An empty or whitespace type clears the derived strings and sets rate and base to
                // one. It returns before any service call, so clearing the property never contacts
                // the server.
                if (string.IsNullOrWhiteSpace(this._discountPriceListType))
                {
                    this._discountPriceTypeRoundDegree = string.Empty;
                    this._discountPriceListVATType = string.Empty;
                    this._discountPriceListCurr = string.Empty;
                    this._discountPriceListCurrRate = decimal.One;
                    this._discountPriceListCurrBase = decimal.One;
                    return;
                }
                // A new client is created on each set to fetch the rounding degree;
                // GetPriceListRowVATType then fills the VAT type and currency through its out
                // parameters.
                this._discountPriceTypeRoundDegree = TradeSettings.CreateTradeClient().CommonServices.GetPriceTypeRoungDgr(this._discountPriceListType);
                PriceHelper.GetPriceListRowVATType(this._discountPriceListType, out this._discountPriceListVATType, out this._discountPriceListCurr);
                // Rate and base go back to one before the conditional lookup, so values from a
                // previously selected price list never carry over when no rate is needed or none
                // is found.
                this._discountPriceListCurrRate = decimal.One;
                this._discountPriceListCurrBase = decimal.One;
                // A rate is looked up only when the price-list currency differs from the document
                // currency and is not "AMD". Example: with a USD document, an EUR list fetches the
                // EUR rate for the document date, while a USD or AMD list keeps rate 1 and base 1.
                // This branch reads _date.EditValue.Value, so the document date must be set before
                // a foreign-currency list is assigned.
                if (this._discountPriceListCurr != this._currCode.Code && this._discountPriceListCurr != "AMD")
                {
                    ExchangeRate exchangeRate = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(this._discountPriceListCurr, this._date.EditValue.Value);
                    // If no rate is returned, rate and base stay at one, so prices are used
                    // without conversion.
                    if (exchangeRate != null)
                    {
                        this._discountPriceListCurrRate = exchangeRate.Rate;
                        this._discountPriceListCurrBase = exchangeRate.Base;
                    }
                }
            }
        }

        public MTInvoiceWindow()
        {
        }

        /// <summary>
        /// Passes the document being edited to the base window; the parameterless constructor
        /// leaves that to the base defaults.
        /// </summary>
        public MTInvoiceWindow(MTInvoice doc) : base(doc)
        {
        }

        private bool _showDiscCalcSteps;

        private bool _readOnlyMarkingWindow;

        /// <summary>
        /// This and the other ParametersService flags below are read once per window instance at
        /// construction.
        /// </summary>
        private bool _useMarking = ParametersService.UseMarking();

        private bool _immediatlyOpenMarkingWindow = ParametersService.OpenMarkingWindowImmediatly();

        private string _realText = "";

        /// <summary>
        /// Stores the scanner mode parameter as a string, which decides how scanned codes add rows.
        /// </summary>
        private string _rowAddMode = ParametersService.ScannerMode();

        /// <summary>
        /// These public fields back DiscountPriceListType. Assigning _discountPriceListType
        /// directly skips the setter, so the derived VAT type, currency, rounding degree and rate
        /// fields are not refreshed.
        /// </summary>
        public string _discountPriceListType = string.Empty;

        public string _discountPriceListVATType = string.Empty;

        public string _discountPriceListCurr = string.Empty;

        private string _priceListTypeRoundDgr = "";

        public string _discountPriceTypeRoundDegree = string.Empty;

        /// <summary>
        /// Rate and base default to one, the same neutral values the setter restores when the list
        /// is cleared or no conversion applies.
        /// </summary>
        public decimal _discountPriceListCurrRate = decimal.One;

        public decimal _discountPriceListCurrBase = decimal.One;

        /// <summary>
        /// Starts true, so asking for confirmation before a total change is enabled by default.
        /// </summary>
        private bool _isAskQuestionConfirmSummChange = true;

        private bool _paramUseDiscount = ParametersService.DiscountUse();

        private bool _isCalcDiscountAuto = ParametersService.CalcDiscountAuto();

        private bool _alwaysCalcDiscountAuto = ParametersService.AlwaysCalcDiscountAuto();

        private bool _useDiscountExtension = ParametersService.DiscountExtensionUse();

        /// <summary>
        /// This and the next three flags separately control whether sale prices, discount prices,
        /// the price type and the discount price type may be edited.
        /// </summary>
        private bool _allowChangeSalePrices = ParametersService.AllowChangeSalePrices();

        private bool _allowChangeDiscountPrices = ParametersService.AllowChangeDiscountPrice();

        private bool _allowChangePriceType = ParametersService.AllowChangePriceType();

        private bool _allowChangeDiscountPriceType = ParametersService.AllowChangeDiscountPriceType();

        private BarSubItem _barSubItemActions = new BarSubItem();

        private BarSubItem _barSubItemJournals = new BarSubItem();

        /// <summary>
        /// Starts true, so a new window counts as changed until code clears the flag.
        /// </summary>
        protected bool _isChanged = true;

        /// <summary>
        /// Available quantities keyed by an (int, string) pair. As a plain Dictionary, the indexer
        /// overwrites an existing key while Add throws on a duplicate.
        /// </summary>
        protected Dictionary<ValueTuple<int, string>, decimal> _availabilityByGoodId = new Dictionary<ValueTuple<int, string>, decimal>();

        /// <summary>
        /// Holds the Good value of the goods-type smart enum as a string, captured once at
        /// construction, for comparisons against row item types.
        /// </summary>
        private string _goodsTypes_Goods = GoodsTypesSE.Good.Value;

        private decimal _oldDocCurrExChngRate = decimal.One;

        private decimal _oldDocCurrExChngBase = decimal.One;

        /// <summary>
        /// Starts as Guid.Empty, which means no base document identifier has been assigned.
        /// </summary>
        protected Guid _baseISN = Guid.Empty;

        private bool _showGoodsListWIthPrices = true;

        /// <summary>
        /// Environmental fees are on by default; they relate to the _envFeePercentCol and
        /// _envFeeSummaCol columns.
        /// </summary>
        public bool _useEnvFees = true;
    }
}
