/*
 * Base window for point-of-sale sale and return documents. Its nested SaleRow holds one grid line
 * and can be built empty or from an invoice or return-from-customer row. It registers per-property
 * validators once for the type, and its generated change hooks reset the cached validation bits so
 * that edited properties are checked again. The window keeps the sale's shared state: currency,
 * price lists, payment method, shift, cash register data, marking flags and timers. Its helpers
 * check that the cashier shift is open, strip card prefixes and suffixes, and start or stop the
 * auto-save and document date timers.
 */
using Ardalis.SmartEnum;
using DevExpress.Xpf.Grid;
using QuataVik.ECRConnector;
using QuataVik.SME.Common;
using QuataVik.SME.Common.CustomTypes;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.UI.Helpers;
using CommunityToolkit.Mvvm.ComponentModel;
using DevExpress.XtraEditors.DXErrorProvider;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.Json;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using Resources = QuataVik.SME.Common.Resources;
namespace QuataVik.SME.Trade.UI.Documents.Base;

public partial class BasePOSSaleWindow : Window
{
	public partial class SaleRow : DocumentGridRow, INotifyPropertyChanged, ISaleRow
	{
		/// <summary>
		/// ObservableProperty generates a public ItemCode property and the partial
		/// OnItemCodeChanged hook, which is implemented below to reset this property's validation
		/// bit.
		/// </summary>
		[ObservableProperty]
		protected string itemCode = "";

		[ObservableProperty]
		protected string unitCode = "";

		[ObservableProperty]
		protected decimal quantity;

		[ObservableProperty]
		protected decimal price;

		[ObservableProperty]
		protected decimal discountPrice;

		[ObservableProperty]
		protected decimal summa;

		[ObservableProperty]
		protected bool isDeleted;

		[ObservableProperty]
		protected bool isGift;

		[ObservableProperty]
		protected bool isRowMarkable;

		/// <summary>
		/// Has no initializer, so it stays null until set. Its change hook resets the MarkingList
		/// validation bit, not a bit of its own.
		/// </summary>
		[ObservableProperty]
		protected string markingStatus;

		[ObservableProperty]
		protected bool markingHasMismatch;

		public string ItemType { get; set; } = "";


		public string Storage { get; set; } = "";


		public string BarCode { get; set; } = "";


		public string RowDescription { get; set; } = "";


		public int ItemID { get; set; } = -1;


		public string ItemName { get; set; } = "";


		public string UnitBrief { get; set; } = "";


		public decimal DiscountSumma { get; set; }

		public decimal BeginSumma { get; set; }

		/// <summary>
		/// A set, so a repeated marking code is counted once. ValidateMarkingListCount compares its
		/// Count with Quantity. Adding codes to the set raises no change event, so re-validation
		/// relies on the MarkingStatus hook.
		/// </summary>
		public HashSet<string> MarkingList { get; set; } = new HashSet<string>();


		public bool? VAT { get; set; }

		public int RowID { get; set; }

		public bool? IsPartySelected { get; set; }

		public bool IsStorageRequired { get; set; }

		public decimal Discount { get; set; }

		public decimal UsedBonus { get; set; }

		public decimal AccumulatedBonus { get; set; }

		/// <summary>
		/// A static constructor runs once per type before first use. The validator table is
		/// therefore shared by all SaleRow instances, and UseMarking is read only at that moment.
		/// </summary>
		static SaleRow()
		{
			AddPropertyValidators();
		}

		public SaleRow()
		{
		}

		/// <summary>
		/// Copies an invoice specification row field by field. The source's IsDeleted, IsGift,
		/// Quantity and so on go through the generated properties, so their change hooks fire
		/// during construction.
		/// </summary>
		public SaleRow(MTInvoiceBase.MTInvoiceSpecificationRow mTInvoiceSpecificationRow)
		{
			ItemType = mTInvoiceSpecificationRow.ItemType;
			Storage = mTInvoiceSpecificationRow.Storage;
			ItemCode = mTInvoiceSpecificationRow.ItemCode;
			ItemID = mTInvoiceSpecificationRow.ItemID;
			ItemName = mTInvoiceSpecificationRow.ItemName;
			UnitCode = mTInvoiceSpecificationRow.UnitCode;
			UnitBrief = mTInvoiceSpecificationRow.UnitBrief;
			Quantity = mTInvoiceSpecificationRow.Quantity;
			Price = mTInvoiceSpecificationRow.Price;
			Discount = mTInvoiceSpecificationRow.Discount;
			DiscountPrice = mTInvoiceSpecificationRow.DiscountPrice;
			UsedBonus = mTInvoiceSpecificationRow.UsedBonus;
			AccumulatedBonus = mTInvoiceSpecificationRow.AccumulatedBonus;
			Summa = mTInvoiceSpecificationRow.Summa;
			DiscountSumma = mTInvoiceSpecificationRow.DiscountSumma;
			BeginSumma = mTInvoiceSpecificationRow.BeginSumma;
			BarCode = mTInvoiceSpecificationRow.BarCode;
			VAT = mTInvoiceSpecificationRow.VAT.Value;
			IsStorageRequired = mTInvoiceSpecificationRow.IsStorageRequired;
			RowID = mTInvoiceSpecificationRow.RowID;
			IsPartySelected = mTInvoiceSpecificationRow.IsPartySelected;
			RowDescription = mTInvoiceSpecificationRow.RowDescription;
			IsDeleted = mTInvoiceSpecificationRow.IsDeleted;
			IsGift = mTInvoiceSpecificationRow.IsGift;
			MarkingList = mTInvoiceSpecificationRow.MarkingList;
			IsRowMarkable = mTInvoiceSpecificationRow.IsRowMarkable;
		}

		/// <summary>
		/// The return mapping differs from the invoice one. DiscountPrice comes from the source
		/// Price, and Price comes from the source BeginPrice, so Price holds the pre-discount
		/// value. IsPartySelected is not copied and stays null.
		/// </summary>
		public SaleRow(MTReturnFromCustomerBase.MTRetFromCustSpecificationRow mTRetFromCustSpecificationRow)
		{
			Storage = mTRetFromCustSpecificationRow.Storage;
			UnitCode = mTRetFromCustSpecificationRow.UnitCode;
			UnitBrief = mTRetFromCustSpecificationRow.UnitBrief;
			ItemType = mTRetFromCustSpecificationRow.ItemType;
			ItemID = mTRetFromCustSpecificationRow.ItemID.Value;
			ItemCode = mTRetFromCustSpecificationRow.ItemCode;
			ItemName = mTRetFromCustSpecificationRow.ItemName;
			UnitCode = mTRetFromCustSpecificationRow.UnitCode;
			UnitBrief = mTRetFromCustSpecificationRow.UnitBrief;
			Quantity = mTRetFromCustSpecificationRow.Quantity.Value;
			Discount = mTRetFromCustSpecificationRow.Discount.Value;
			DiscountPrice = mTRetFromCustSpecificationRow.Price.Value;
			DiscountSumma = mTRetFromCustSpecificationRow.DiscountSumma.Value;
			Price = mTRetFromCustSpecificationRow.BeginPrice.Value;
			Summa = mTRetFromCustSpecificationRow.Summa.Value;
			BeginSumma = mTRetFromCustSpecificationRow.BeginSumma.Value;
			IsDeleted = mTRetFromCustSpecificationRow.IsDeleted.Value;
			IsGift = mTRetFromCustSpecificationRow.IsGift.Value;
			IsStorageRequired = mTRetFromCustSpecificationRow.IsStorageRequired.Value;
			AccumulatedBonus = mTRetFromCustSpecificationRow.AccumulatedBonus.Value;
			UsedBonus = mTRetFromCustSpecificationRow.UsedBonus.Value;
			RowDescription = mTRetFromCustSpecificationRow.RowDescription;
			BarCode = mTRetFromCustSpecificationRow.BarCode;
			VAT = mTRetFromCustSpecificationRow.VAT.Value;
			RowID = mTRetFromCustSpecificationRow.RowID.Value;
			MarkingList = mTRetFromCustSpecificationRow.MarkingList;
			IsRowMarkable = mTRetFromCustSpecificationRow.IsRowMarkable;
		}

		/// <summary>
		/// The catalog lookup runs only when the empty-string check did not mark the error
		/// Critical. Any ItemType other than the Goods value is checked as a service code.
		/// </summary>
		protected static void ValidateItemCode(SaleRow row, ErrorInfo info)
		{
			PropertyValidator.EmptyStringValidate(row.ItemCode, info, QuataVik.SME.Common.Resources.Code);
			if (info.ErrorType != ErrorType.Critical)
			{
				if (row.ItemType == ItemTypesSE.Goods.Value)
				{
					TradePropertyValidator.ValidateGoodCode(row.ItemCode, info, QuataVik.SME.Common.Resources.Code, verifyingOnlyGoods: true, verifyingOnlyService: false);
				}
				else
				{
					TradePropertyValidator.ValidateGoodCode(row.ItemCode, info, QuataVik.SME.Common.Resources.Code, verifyingOnlyGoods: false, verifyingOnlyService: true);
				}
			}
		}

		/// <summary>
		/// A deleted row may have quantity 0, while an active row needs quantity above 0. For
		/// example, a row deleted with quantity 0 passes, but the same row restored fails.
		/// </summary>
		protected static void ValidateQuantity(SaleRow row, ErrorInfo info)
		{
			if (row.IsDeleted)
			{
				PropertyValidator.NonNegativeValidate(row.Quantity, info, QuataVik.SME.Common.Resources.Quantity);
			}
			else
			{
				PropertyValidator.PositiveValidate(row.Quantity, info, QuataVik.SME.Common.Resources.Quantity);
			}
		}

		/// <summary>
		/// The unit is checked against the row's current ItemCode, and only after the empty check
		/// passes without a Critical error.
		/// </summary>
		protected static void ValidateUnitCode(SaleRow row, ErrorInfo info)
		{
			PropertyValidator.EmptyStringValidate(row.UnitCode, info, QuataVik.SME.Common.Resources.Unit);
			if (info.ErrorType != ErrorType.Critical)
			{
				TradePropertyValidator.ValidateGoodUnitCode(row.UnitCode, row.ItemCode, info, QuataVik.SME.Common.Resources.Unit);
			}
		}

		/// <summary>
		/// Deleted and gift rows may be priced at 0. All other rows need a positive price.
		/// </summary>
		protected static void ValidatePrice(SaleRow row, ErrorInfo info)
		{
			if (row.IsDeleted || row.IsGift)
			{
				PropertyValidator.NonNegativeValidate(row.Price, info, QuataVik.SME.Common.Resources.Price);
			}
			else
			{
				PropertyValidator.PositiveValidate(row.Price, info, QuataVik.SME.Common.Resources.Price);
			}
		}

		protected static void ValidateDiscountPrice(SaleRow row, ErrorInfo info)
		{
			PropertyValidator.NonNegativeValidate(row.DiscountPrice, info, QuataVik.SME.Common.Resources.DiscountedPrice);
		}

		/// <summary>
		/// A zero Summa is allowed for deleted rows, gifts, or rows with Discount exactly 100. For
		/// example, price 500 with a 100 discount gives Summa 0, which passes. A discount of 99.99
		/// requires a positive Summa.
		/// </summary>
		protected static void ValidateSumma(SaleRow row, ErrorInfo info)
		{
			if (row.IsDeleted || row.Discount == 100m || row.IsGift)
			{
				PropertyValidator.NonNegativeValidate(row.Summa, info, QuataVik.SME.Common.Resources.Summa);
			}
			else
			{
				PropertyValidator.PositiveValidate(row.Summa, info, QuataVik.SME.Common.Resources.Summa);
			}
		}

		/// <summary>
		/// The flag is cleared first, so each run recomputes it. Only markable, non-weighed items
		/// found in the material cache, whose code count differs from Quantity, are checked. For
		/// example, quantity 2 with 3 codes gives a Critical error. Quantity 3 with 2 codes gives
		/// no error text, and only sets MarkingHasMismatch when the item has CheckMarking.
		/// </summary>
		protected static void ValidateMarkingListCount(SaleRow row, ErrorInfo info)
		{
			row.MarkingHasMismatch = false;
			MaterialCacheRow item = TradeSettings.TradeCacheService.Material.GetItem(row.ItemCode);
			if (row.IsRowMarkable && item != null && !item.IsWeight && row.MarkingList.Count != row.Quantity)
			{
				if ((decimal)row.MarkingList.Count > row.Quantity)
				{
					info.ErrorType = ErrorType.Critical;
					info.ErrorText = QuataVik.SME.Common.Resources.GreaterMarkingListCount;
				}
				if (item.CheckMarking)
				{
					row.MarkingHasMismatch = true;
				}
			}
		}

		/// <summary>
		/// Keys are property names. Each delegate casts the generic row back to SaleRow before
		/// calling its typed validator.
		/// </summary>
		protected static void AddPropertyValidators()
		{
			Dictionary<string, Action<DocumentGridRow, ErrorInfo>> dictionary = new Dictionary<string, Action<DocumentGridRow, ErrorInfo>>
			{
				{
					"ItemCode",
					delegate(DocumentGridRow row, ErrorInfo info)
					{
						ValidateItemCode((SaleRow)row, info);
					}
				},
				{
					"Quantity",
					delegate(DocumentGridRow row, ErrorInfo info)
					{
						ValidateQuantity((SaleRow)row, info);
					}
				},
				{
					"UnitCode",
					delegate(DocumentGridRow row, ErrorInfo info)
					{
						ValidateUnitCode((SaleRow)row, info);
					}
				},
				{
					"Price",
					delegate(DocumentGridRow row, ErrorInfo info)
					{
						ValidatePrice((SaleRow)row, info);
					}
				},
				{
					"DiscountPrice",
					delegate(DocumentGridRow row, ErrorInfo info)
					{
						ValidateDiscountPrice((SaleRow)row, info);
					}
				},
				{
					"Summa",
					delegate(DocumentGridRow row, ErrorInfo info)
					{
						ValidateSumma((SaleRow)row, info);
					}
				}
			};
			// The MarkingList validator exists only when marking is enabled at the time the type
			// is first used.
			if (Settings.ParametersService.UseMarking())
			{
				dictionary.Add("MarkingList", delegate(DocumentGridRow row, ErrorInfo info)
				{
					ValidateMarkingListCount((SaleRow)row, info);
				});
			}
			// With cacheValidationResults, only properties whose force bit was reset are
			// checked again, which is why each change handler below resets its bit.
			RegisterPropertyValidators(typeof(SaleRow), cacheValidationResults: true, dictionary);
		}

		/// <summary>
		/// Editing the code re-runs only the ItemCode validator.
		/// </summary>
		partial void OnItemCodeChanged(string value)
		{
			ResetForceValidationBit("ItemCode", "ItemCode");
		}

		partial void OnUnitCodeChanged(string value)
		{
			ResetForceValidationBit("UnitCode", "UnitCode");
		}

		partial void OnQuantityChanged(decimal value)
		{
			ResetForceValidationBit("Quantity", "Quantity");
		}

		partial void OnPriceChanged(decimal value)
		{
			ResetForceValidationBit("Price");
		}

		partial void OnDiscountPriceChanged(decimal value)
		{
			ResetForceValidationBit("DiscountPrice");
		}

		partial void OnSummaChanged(decimal value)
		{
			ResetForceValidationBit("Summa");
		}

		/// <summary>
		/// IsDeleted changes which rule the Quantity, Price and Summa validators apply
		/// (non-negative or positive), so their bits are reset as well.
		/// </summary>
		partial void OnIsDeletedChanged(bool value)
		{
			ResetForceValidationBit("IsDeleted", "Quantity", "Price", "Summa");
		}

		partial void OnMarkingStatusChanged(string value)
		{
			ResetForceValidationBit("MarkingList");
		}
	}

	protected int _columnMainSpacing = 6;

	protected int _rowMainSpacing = 6;

	/// <summary>
	/// Grid rows. BindingList raises ListChanged when rows are added or removed.
	/// </summary>
	protected BindingList<SaleRow> _materialsRowsList;

	public string TouchMode { get; protected set; }

	public bool FullScreen { get; protected set; }

	protected DocNumOfferSource _docNumOfferSource = DocNumOfferSource.FromParam;

	protected TradeDocument _lastAutoSavedDocument;

	protected bool _isFirstActivate;

	/// <summary>
	/// Highest RowID assigned so far among the rows.
	/// </summary>
	protected int _maxRowID;

	protected bool _docIsSale = true;

	protected DocumentTypeSE _docType;

	protected string _vatType = "";

	protected DiscountsCalculator _discountsCalculator;

	protected bool _paymentAccepted;

	protected string _ecrCheckNum = "";

	/// <summary>
	/// This initializer and the other Settings-based ones are read from parameters each time a
	/// window instance is created.
	/// </summary>
	protected string _currCode = Settings.ParametersService.DefaultMTBillCurr();

	protected ExchangeRate _exchangeRate = new ExchangeRate();

	protected ExchangeRate _discountPriceListExchangeRate = new ExchangeRate();

	protected string _defaultStorage = Settings.ParametersService.DefaultStorage();

	protected string _defaultCash = Settings.ParametersService.DefaultCash();

	protected string _defaultSalesConsultant = Settings.ParametersService.DefaultSalesConsultant();

	protected string _posTerminalType = "0";

	protected string _ecrCRN = "";

	protected string _prePaymentECRCheckNum = "";

	protected short _nonCashPaymentMethod;

	protected short _nonCashPaymentMethodForECRPOS;

	protected string _bankAcquiringPartner = "";

	protected string _bankAcquiringContract = "";

	protected string _nonCashPaymentId;

	protected bool _nonCashPaymentMethodSelected;

	protected string _priceListType = Settings.ParametersService.DefaultMTCheckPriceType();

	protected string _priceListTypeRoundDgr = "";

	protected string _discountPriceListType = Settings.ParametersService.DefaultMTCheckDiscountPriceType();

	protected string _discountPriceListVATType = "";

	protected string _discountPriceListCurr = "";

	protected string _discountPriceTypeRoundDegree = "";

	protected decimal _saleTotalAmmount;

	protected decimal _temporaryDiscountSumm;

	/// <summary>
	/// Computed once per window from the default storage.
	/// </summary>
	protected bool _isRetail = SaleWindowHelper.IsDefaultStorageRetail();

	protected bool _immediatlyOpenMarkingWindow = Settings.ParametersService.OpenMarkingWindowImmediatly();

	/// <summary>
	/// Read-only for the window's lifetime, and separate from the static choice of SaleRow
	/// validators.
	/// </summary>
	protected readonly bool _useMarking = Settings.ParametersService.UseMarking();

	protected string _realText = "";

	protected decimal _qty_Weight;

	protected bool _saveAndPrintECR = Settings.ParametersService.SaveAndPrintECR();

	protected bool _isPartBonusCardValid;

	protected string _contract = "";

	protected int _partnerID = -1;

	protected string _partnerCode = "";

	protected string _saleConsultantCode = "";

	/// <summary>
	/// Null until a shift begin date is known.
	/// </summary>
	protected DateTime? _shiftBeginDate;

	protected string _currentShiftNum = "";

	protected string _baseDocCash = "";

	protected ECR _ecr;

	protected decimal _sumFromRound;

	protected Guid _deferredISN;

	protected Guid _baseDocISN;

	protected string _partnerTaxCode;

	/// <summary>
	/// Maps a key gesture string to the button command it triggers.
	/// </summary>
	protected Dictionary<string, SaleWindowHelper.ButtonCommands> _buttonCommandByKeyGesturesDictionary = new Dictionary<string, SaleWindowHelper.ButtonCommands>();

	/// <summary>
	/// Stock availability cached per item ID and division code pair.
	/// </summary>
	protected Dictionary<(int itemID, string divisionCode), decimal> _availabilityByGoodIdsDictionary = new Dictionary<(int, string), decimal>();

	protected bool _isDeferred;

	/// <summary>
	/// Set by ValidateIsCashierShiftOpen just before it closes the window.
	/// </summary>
	protected bool _shiftAlreadyClosed;

	protected bool _connectTob2bquatavikDiscountServer = Settings.ParametersService.ConnectTob2bquatavikDiscountServer();

	protected decimal _summaCashValue;

	protected decimal _summaPlCardValue;

	public string _prepaymentPartnerCode = "";

	public string _prepaymentContractCode = "";

	protected MTBill _clonedBill;

	protected MTBillReturn _clonedBillReturn;

	/// <summary>
	/// Document date timer, stopped by StopDocumentDateTimer.
	/// </summary>
	protected DispatcherTimer _timer;

	/// <summary>
	/// Started only when the AutoSave parameter is on (see StartAutoSaveTimer).
	/// </summary>
	protected DispatcherTimer _autoSaveTimer;

	public bool PaymentRefundAccepted { get; set; }

	public BasePOSSaleWindow()
	{
	}

	/// <summary>
	/// Looks up the shift by the trimmed default cash code and the current shift number. If no
	/// cache row is found, EndDate is null and the method returns true. A set EndDate counts as
	/// closed only when not offline. A closed shift is reported through ErrorHandler, then the flag
	/// is set, the window closes and the method returns false. Offline mode always returns true.
	/// </summary>
	protected bool ValidateIsCashierShiftOpen()
	{
		DateTime? endDate = TradeSettings.TradeCacheService.CashierShift.GetItem(new CashierShiftCacheRow.RowKey(_defaultCash.Trim(), _currentShiftNum))?.EndDate;
		try
		{
			if (endDate.HasValue && !Settings.IsOffline)
			{
				throw new ASException(QuataVik.SME.Trade.Common.Resources.ShiftAlreadyClosed);
			}
			return true;
		}
		catch (Exception exception)
		{
			Settings.ErrorHandler(exception);
			_shiftAlreadyClosed = true;
			Close();
			return false;
		}
	}

	/// <summary>
	/// With byPrefixSuffix, the raw reader data is checked and parsed by MCRInfo. Any exception,
	/// including the invalid-card one, is swallowed and yields "", so callers must treat an empty
	/// result as failure. With byPrefixSuffix false, the input is returned unchanged.
	/// </summary>
	protected static string GetCardNumberWithoutPrefixSuffix(string cardData, bool byPrefixSuffix = true)
	{
		try
		{
			if (byPrefixSuffix)
			{
				if (!MCRInfo.GetInstance().IsValidCard(cardData))
				{
					throw new ASException(QuataVik.SME.Trade.Common.Resources.InvalidCardCode);
				}
				return MCRInfo.GetInstance().GetCardNumber(cardData);
			}
			return cardData;
		}
		catch
		{
			return "";
		}
	}

	/// <summary>
	/// Both timer helpers tolerate a timer that was never created.
	/// </summary>
	protected void StopAutoSaveTimer()
	{
		if (_autoSaveTimer != null)
		{
			_autoSaveTimer.Stop();
		}
	}

	/// <summary>
	/// The AutoSave parameter is read on every call, so a change takes effect the next time the
	/// timer is started.
	/// </summary>
	protected void StartAutoSaveTimer()
	{
		if (Settings.ParametersService.AutoSave() && _autoSaveTimer != null)
		{
			_autoSaveTimer.Start();
		}
	}

	/// <summary>
	/// Stops only the document date timer, leaving the auto-save timer running.
	/// </summary>
	protected void StopDocumentDateTimer()
	{
		if (_timer != null)
		{
			_timer.Stop();
		}
	}
}
