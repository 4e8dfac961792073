/*
 * Holds the state and start-up for the window that edits an MTBill sales bill, built on
 * MTInvoiceBaseWindow<MTBill>. Field initializers read many settings from
 * TradeSettings.ParametersService, and the other fields hold the editors, grid columns, bar items,
 * payment sums and bonus values. InnerInitialize creates a DiscountsCalculator for the MTBill
 * document type and routes its three events to methods of this window. The DiscountPriceListType
 * setter keeps the rounding degree, VAT type, currency, rate and base in step with the chosen
 * discount price type. It reads _currCode and _date, so those controls must already exist before
 * it is assigned. The _paymentAccepted property keeps a flag and the _paymentStatusImage picture
 * changing together.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;
using DevExpress.Xpf.Ribbon;
using QuataVik.ECRConnector;
using QuataVik.SME.Common.CustomTypes;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Trade.Common.CustomTypes;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.UI.Helpers;

namespace QuataVik.SME.Trade.UI.Documents.Goods;

[DocumentWindow(18)]
public partial class MTBillWindow : MTInvoiceBaseWindow<MTBill>
{
	public decimal _usedDiscount;

	private bool _storedBonus;

	private short _nonCashPaymentMethod;

	private bool _partClickDropDown;

	private bool _partReadMagneticCard;

	public string _vatType;

	private decimal _vATSumm;

	private decimal _tmpDiscountSumm;

	private decimal _sumFromRound;

	private decimal _sumAddBonus;

	private bool _applyLastPrice;

	private bool _searchBarCodeInProperty1;

	public bool _distributByFEFO;

	private bool _immediatlyEditRow;

	public bool UseBuyerAddOrEditQuickMode;

	private string _ecrCRN;

	/// <summary>
	/// Field initializers run each time a window is constructed, before any constructor body, so
	/// every setting read here is fixed per window instance: a setting changed while the window is
	/// open has no effect until a new window is created.
	/// </summary>
	private bool _allowChangeDate = TradeSettings.ParametersService.AllowChangeDateInBill();

	/// <summary>
	/// This is the only settings field marked readonly, so simple mode cannot change during the
	/// window's lifetime. The other settings fields can still be reassigned inside the class.
	/// </summary>
	private readonly bool _mtBillSimpleMode = TradeSettings.ParametersService.MTBillSimpleMode();

	private bool _paramUseDiscount = TradeSettings.ParametersService.DiscountUse();

	private bool _isCalcDiscountAuto = TradeSettings.ParametersService.CalcDiscountAuto();

	private bool _alwaysCalcDiscountAuto = TradeSettings.ParametersService.AlwaysCalcDiscountAuto();

	private bool _allowChangeSalePrices = TradeSettings.ParametersService.AllowChangeSalePrices();

	private bool _allowChangePriceType = TradeSettings.ParametersService.AllowChangePriceType();

	private bool _allowChangeDiscountPriceType = TradeSettings.ParametersService.AllowChangeDiscountPriceType();

	private bool _allowChangeDiscountPrices = TradeSettings.ParametersService.AllowChangeDiscountPrice();

	private string _defaultMTCheckDiscountPriceType = TradeSettings.ParametersService.DefaultMTCheckDiscountPriceType();

	private bool _useDiscountExtension = TradeSettings.ParametersService.DiscountExtensionUse();

	private bool _useBonusExtension = TradeSettings.ParametersService.BonusExtensionUse();

	private bool _useMarking = TradeSettings.ParametersService.UseMarking();

	private bool _allowUseBonus = TradeSettings.ParametersService.UseBonus();

	private string _bonusAccumulationMethod = TradeSettings.ParametersService.BonusAccumulationMethod();

	private string _bonusAccumulationBase = TradeSettings.ParametersService.BonusAccumulationBase();

	private string _bonusType = TradeSettings.ParametersService.BonusType();

	private bool _calcBonusForDiscountedItems = TradeSettings.ParametersService.AccumulateBonusForDiscountedGoods();

	/// <summary>
	/// Together with the two period bounds below, this holds the bonus accumulation conditions as
	/// read at construction time.
	/// </summary>
	private decimal _bonusAccumulationBaseSumm = TradeSettings.ParametersService.BonusAccumulationConditionSumGreater();

	/// <summary>
	/// Nullable, so a period bound may be absent rather than holding a default date.
	/// </summary>
	private DateOnly? _bonusAccumulationPeriodStart = TradeSettings.ParametersService.BonusAccumulationConditionPeriodStart();

	private DateOnly? _bonusAccumulationPeriodEnd = TradeSettings.ParametersService.BonusAccumulationConditionPeriodEnd();

	private bool _noCalcBonusesWhenUseBonus = TradeSettings.ParametersService.NoCalcBonusesWhenRePay();

	private decimal _bonusUseMaxPercent = TradeSettings.ParametersService.BonusUseMaxPercent();

	private bool _isAllowChangeStorageInBill = TradeSettings.ParametersService.AllowChangeStorageInBill();

	private bool _isAllowChangeCashInBill = TradeSettings.ParametersService.AllowChangeCashInBill();

	private bool _isAllowChangeBuyerInBill = TradeSettings.ParametersService.AllowChangeBuyerInBill();

	private bool _isAllowChangeSaleConsultantInBill = TradeSettings.ParametersService.AllowChangeSaleConsultantInBill();

	private bool _isAllowChangeDiscountInBill = TradeSettings.ParametersService.AllowChangeDiscountInBill();

	private bool _isAllowChangeDocNumberInBill = TradeSettings.ParametersService.AllowChangeDocNumberInBill();

	private bool _isAllowChangeGoodRowInBill = TradeSettings.ParametersService.AllowChangeMTBillGoodRow();

	private bool _isShowUnitCodeColInBill = TradeSettings.ParametersService.ShowUnitCodeColInBill();

	private bool _isShowDiscountPercentColInBill = TradeSettings.ParametersService.ShowDiscountPercentColInBill();

	private bool _isShowDiscountedPriceColInBill = TradeSettings.ParametersService.ShowDiscountedPriceColInBill();

	private bool _isShowDiscountSummColInBill = TradeSettings.ParametersService.ShowDiscountSummColInBill();

	private bool _isShowVATColInBill = TradeSettings.ParametersService.ShowVATColInBill();

	private bool _isShowPartyColInBill = TradeSettings.ParametersService.ShowPartyColInBill();

	private bool _isShowDescrColInBill = TradeSettings.ParametersService.ShowRowDescrColInBill();

	private bool _isShowInfoPanel = TradeSettings.ParametersService.ShowMTBillInfoPanel();

	private bool _isShowItemPictureOnInfoPanel = TradeSettings.ParametersService.ShowItemPictureOnInfoPanel();

	private bool _isShowStorageAvailabilityOnInfoPanel = TradeSettings.ParametersService.ShowStorageAvailabilityOnInfoPanel();

	private bool _isShowWholeAvailabilityOnInfoPanel = TradeSettings.ParametersService.ShowWholeAvailabilityOnInfoPanel();

	private bool _isShowPoleDisplay = TradeSettings.ParametersService.ShowPoleDisplay();

	private bool _isShowStorageColInMTBill = TradeSettings.ParametersService.MTBillAllowDifferentStorages();

	private bool _isShowAccumulatedBonusColInMTBill = TradeSettings.ParametersService.ShowAccumulatedBonusColInBill();

	private bool _isShowUsedBonusColInMTBill = TradeSettings.ParametersService.ShowUsedBonusColInBill();

	private string _rowAddMode = TradeSettings.ParametersService.ScannerMode();

	/// <summary>
	/// Unlike the settings fields above, this flag is not read from the parameters service and
	/// starts as false.
	/// </summary>
	private bool _showDiscCalcSteps;

	private BarCheckItem _barShowDiscCalcSteps;

	private RibbonPageGroup _ribbonPageDiscounts;

	private bool _connectTob2bquatavikDiscountServer = TradeSettings.ParametersService.ConnectTob2bquatavikDiscountServer();

	private ECR _ecr;

	private DiscountsCalculator _discountsCalculator;

	private decimal _changeOrPaySum;

	private TextEditExt _ecrCheckNum;

	private TextEditExt _prePaymentECRCheckNum;

	private LayoutGroup _paymentSystemLayout;

	private TextEditExt _nonCashPaymentId;

	/// <summary>
	/// Starts as an empty string rather than null, so string comparisons and IsNullOrWhiteSpace
	/// checks on it do not need a null guard.
	/// </summary>
	private string _prepaymentPartnerCode = "";

	private string _prepaymentContractCode = "";

	private ImageEdit _paymentStatusImage;

	/// <summary>
	/// This is the backing flag for _paymentAccepted. Assigning the property instead of this field
	/// also updates the status image, so writing the field directly would leave the picture out of
	/// date.
	/// </summary>
	private bool _paymentStatus;

	private MTBill _clonedBill;

	private TextEditExt _inputValue;

	public PopupCalcEditExt _discountPercent;

	private SafeDocumentEventHandler<EditValueChangedEventArgs> _discountPercent_EditValueChangedHandler;

	private PopupCalcEditExt _summaCash;

	private PopupCalcEditExt _summaPlCard;

	private PopupCalcEditExt _summaCredit;

	private SafeDocumentEventHandler<EditValueChangedEventArgs> _otherPaymentTypes_EditValueChangedHandler;

	private PopupCalcEditExt _summaPayByBonus;

	private PopupCalcEditExt _summaPrePayment;

	private PopupCalcEditExt _summa;

	private PopupCalcEditExt _summaChange;

	private PopupCalcEditExt _addedBonus;

	private BarEditItemExt _increase;

	private BarEditItemExt _decrease;

	private BarEditItemExt _weight;

	private Button _salePrice;

	private BarEditItemExt _discount;

	private BarEditItemExt _complect;

	private Button _barCodeEnter;

	private Button _codeEnter;

	private Button _mtListLikeName;

	private Button _qtyEnter;

	private Button _printBill;

	private Button _printECRCheck;

	private Button _plCardPayment;

	private Button _credit;

	private BarEditItemExt _prices;

	private Button _useBonus;

	private BarEditItemExt _calcBonus;

	private BarEditItemExt _addBonus;

	private BarEditItemExt _mtFavorites;

	private Button _returnBill;

	private Button _eMarkReceipt;

	private Button _actualQuantitiesCheck;

	private BarEditItemExt _selectMarking;

	private Button _usePrePayment;

	private BarEditItemExt _filteredSearch;

	private BarEditItemExt _substituteItems;

	private Button _summaCashButton;

	private Button _erasePayments;

	private TextEditExt _infoItemName;

	private TextEditExt _infoFormula;

	private ImageEdit _hintImage;

	private TextEditExt _substitutionInfo;

	private InfoDisplayControls _infoDisplayControls;

	private TextEditExt _infoDescription;

	private ImageEdit _itemImage;

	private bool _isPartContractWithBonus;

	private bool _isPartBonusCardValid;

	private decimal _partContractBonusPercentOrPoint;

	private bool _isChanged;

	private SafeDocumentEventHandler<FocusedRowHandleChangedEventArgs> _focusedRowHandleChangedEvent;

	private DropDownControl _currCode;

	public DropDownControl _storage;

	private DropDownControl _cashDesk;

	private TextEditExt _cashierShift;

	private DropDownControl _partner;

	private CheckEditExt _printPartnerTinOnCheck;

	private DropDownControl _salesConsultant;

	private ComboBoxEditExt _comment;

	private DropDownControl _owner;

	/// <summary>
	/// The default price type comes from settings, while its rounding degree starts empty.
	/// </summary>
	public string _priceListType = TradeSettings.ParametersService.DefaultMTCheckPriceType();

	public string _priceListTypeRoundDgr = "";

	/// <summary>
	/// These discount price-list fields are normally filled through the DiscountPriceListType
	/// setter, which sets or clears them as a group. Writing them one by one can leave them
	/// inconsistent with each other.
	/// </summary>
	public string _discountPriceListType = "";

	public string _discountPriceListVATType = "";

	public string _discountPriceListCurr = "";

	public string _discountPriceTypeRoundDegree = "";

	/// <summary>
	/// The rate and base pairs start at one. The DiscountPriceListType setter also puts the
	/// discount pair back to one whenever no exchange-rate lookup is made or the lookup finds
	/// nothing.
	/// </summary>
	public decimal _discountPriceListCurrRate = decimal.One;

	public decimal _discountPriceListCurrBase = decimal.One;

	public decimal _docCurrRate = decimal.One;

	public decimal _docCurrBase = decimal.One;

	private bool _immediatlyOpenMarkingWindow = TradeSettings.ParametersService.OpenMarkingWindowImmediatly();

	private string _realText = "";

	public DocumentGridControl _mtBillGrid;

	private TableView _mtBillTableView;

	public ObservableCollection<MTBillSpecificationRow> _mtBillList;

	private DocumentGridColumn _storageCol;

	private DocumentGridColumn _barCodeCol;

	private DocumentGridColumn _itemCodeCol;

	private DocumentGridColumn _itemNameCol;

	private DocumentGridColumn _quantityCol;

	private DocumentGridColumn _unitCodeCol;

	private DocumentGridColumn _unitCol;

	private DocumentGridColumn _priceCol;

	private DocumentGridColumn _discountCol;

	private DocumentGridColumn _discountPriceCol;

	private DocumentGridColumn _summaCol;

	private DocumentGridColumn _discountSummCol;

	private DocumentGridColumn _usedBonusSummCol;

	private DocumentGridColumn _vatCol;

	private DocumentGridColumn _accumulatedBonusCol;

	private DocumentGridColumn _partyCol;

	private DocumentGridColumn _canceledCol;

	private DocumentGridColumn _isGiftCol;

	private DocumentGridColumn _rowDescCol;

	private DocumentGridColumn _rowMarkingListCol;

	private DocumentGridColumn _isRowMarkable;

	/// <summary>
	/// The key is the tuple of row ID and temporary ID, so two rows with the same rowID but
	/// different temporaryId values get separate entries.
	/// </summary>
	private Dictionary<(int rowID, string temporaryId), decimal> _availabilityByGoodId = new Dictionary<(int, string), decimal>();

	private LayoutGroup _lgDiscountLogs;

	private DocumentGridControl _discountlogsGrid;

	private TableView _discountLogsTableView;

	private BindingList<DiscountLogRow> _discountLogsList;

	/// <summary>
	/// This is the only bar item created in its field initializer; the other bar items start as
	/// null here.
	/// </summary>
	private BarSubItem _barSubItemJournals = new BarSubItem();

	private ReportBarButtonItem _barButtonJumpTo;

	private BarButtonItem _barButtonPrintLabel;

	private BarButtonItem _barButtonImportFromFile;

	private BarButtonItem _barButtonDocumentSettings;

	private ReportBarButtonItem _barButtonMTSalesAnalysis;

	private ReportBarButtonItem _barButtonGoodsOperationsJournal;

	private ReportBarButtonItem _barButtonGoodsRetailOperationJournal;

	private ReportBarButtonItem _barButtonPartnerOperationJournal;

	private ReportBarButtonItem _barButtonBonusOperationJournal;

	private ReportBarButtonItem _barButtonCashOperationJournal;

	private BarStaticItem _barStatusConnectToDS;

	public int _maxRowID;

	private string _partCode = "";

	private bool _mDiscountUse;

	private string _contract;

	public bool _retail;

	private decimal _summaValue;

	private decimal _addedBonusValue;

	private decimal _summaCashValue;

	private decimal _summaPlCardValue;

	private decimal _summaPayByBonusValue;

	private decimal _summaCreditValue;

	private decimal _summaPrePaymentValue;

	private decimal _calculatedBonusValue;

	private decimal _summaCashSubtractBonus;

	private decimal _summaPlCardSubtractBonus;

	private decimal _summaPrePaymentSubtractBonus;

	private decimal _mQty_Weight;

	private bool _readOnlyAfterCheckPrint;

	public MTBillWindow()
	{
	}

	/// <summary>
	/// Passes the document to the base window constructor; the parameterless constructor above
	/// relies on the base class default instead.
	/// </summary>
	public MTBillWindow(MTBill doc)
		: base(doc)
	{
	}

	protected override void InnerInitialize()
	{
		// A new calculator is created for the MTBill document type, and each window instance owns
		// its own calculator.
		_discountsCalculator = new DiscountsCalculator(DocumentTypeSE.MTBill);
		// The three subscriptions connect calculator callbacks to this window's methods for
		// showing discount messages and adding gift goods. Without them, the calculator's events
		// would reach no handler in this window.
		_discountsCalculator.ShowMessageOnDiscount += ShowShowMessageOnDiscount;
		_discountsCalculator.AddGiftGoodsToDoc += AddGiftGoodsToDoc;
		_discountsCalculator.SelectAndAddGiftGoodsToDoc += SelectAndAddGiftGoodsToDoc;
	}

	protected override bool AllowChangeGridMode()
	{
		// Returns true unconditionally, so changing the grid mode is always allowed for bills.
		return true;
	}

	/// <summary>
	/// True when either automatic discount setting is on. For example, _isCalcDiscountAuto false
	/// with _alwaysCalcDiscountAuto true returns true; both false returns false.
	/// </summary>
	private bool _anyAutoDiscountModeIsEnabled
	{
		get
		{
			if (!_isCalcDiscountAuto)
			{
				return _alwaysCalcDiscountAuto;
			}
			return true;
		}
	}

	/// <summary>
	/// Simple mode uses the larger font: 24.0 when _mtBillSimpleMode is true, otherwise 22.0.
	/// </summary>
	private double _fontSizeLarge
	{
		get
		{
			if (!_mtBillSimpleMode)
			{
				return 22.0;
			}
			return 24.0;
		}
	}

	private string DiscountPriceListType
	{
		get
		{
			return _discountPriceListType;
		}
		set
		{
			_discountPriceListType = value;
			// A null, empty or whitespace-only type clears every dependent field and resets rate
			// and base to one, so no value from a previous type is left behind.
			if (string.IsNullOrWhiteSpace(_discountPriceListType))
			{
				_discountPriceTypeRoundDegree = "";
				_discountPriceListVATType = "";
				_discountPriceListCurr = "";
				_discountPriceListCurrRate = decimal.One;
				_discountPriceListCurrBase = decimal.One;
			}
			else
			{
				// Each assignment of a non-blank type calls the trade client service for the
				// rounding degree, so the setter costs a service call.
				_discountPriceTypeRoundDegree = TradeSettings.CreateTradeClient().CommonServices.GetPriceTypeRoungDgr(_discountPriceListType);
				// The VAT type and currency are filled through out parameters directly into the
				// matching fields.
				PriceHelper.GetPriceListRowVATType(_discountPriceListType, out _discountPriceListVATType, out _discountPriceListCurr);
				// Rate and base are reset to one before any lookup. If the new currency needs no
				// conversion, or no rate is found, the value from a previously chosen type
				// therefore does not survive.
				_discountPriceListCurrRate = decimal.One;
				_discountPriceListCurrBase = decimal.One;
				// A rate is looked up only when the price-list currency differs from both the
				// document currency and "AMD". For example, "USD" on an "AMD" document triggers a
				// lookup for the bill date, while "AMD" keeps rate and base at one.
				if (!(_discountPriceListCurr == _currCode.Code) && !(_discountPriceListCurr == "AMD"))
				{
					ExchangeRate exchangeRates = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(_discountPriceListCurr, _date.EditValue.Value);
					// Casting to object makes this a plain reference null check that bypasses any
					// overloaded == on ExchangeRate. A null result leaves rate and base at one.
					if ((object)exchangeRates != null)
					{
						_discountPriceListCurrRate = exchangeRates.Rate;
						_discountPriceListCurrBase = exchangeRates.Base;
					}
				}
			}
		}
	}

	/// <summary>
	/// The event is private, so only code inside this class can subscribe to it or raise it.
	/// </summary>
	private event RowInfoChangeEventHandler RowInfoChange;

	private bool _paymentAccepted
	{
		get
		{
			return _paymentStatus;
		}
		set
		{
			// The flag is stored before the picture is swapped, and the getter returns only the
			// flag. _paymentStatusImage must already exist when this setter runs.
			_paymentStatus = value;
			if (value)
			{
				// An accepted payment shows the "check_20.svg" picture; otherwise the disabled
				// variant below is shown.
				_paymentStatusImage.Source = ImageService.GetImage("check_20.svg", false, null, default(Size), true);
			}
			else
			{
				_paymentStatusImage.Source = ImageService.GetImage("check_disable_20.svg", false, null, default(Size), true);
			}
		}
	}
}
