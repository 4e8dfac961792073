/*
 * A dialog attached to a goods document window, holding copies of that document's settings, its
 * specification grid and collection, and its already selected parties. A constructor exists for
 * each of three owner kinds: bill, invoice and retail invoice. Each constructor copies the owner's
 * date, storage, price list, discount, VAT and currency values into fields. It also reads global
 * switches from TradeSettings.ParametersService, clones the owner's selected-party list and
 * records whether a source row was passed. Only after all of that does it call InnerInitialize, so
 * every field is set before that call runs.
 */
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Helpers;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Extensions;
using QuataVik.SME.Core.UI.Helpers;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Common.Constants;
using QuataVik.SME.Trade.Common.Helpers;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.Documents;
using QuataVik.SME.Trade.UI.Documents.Goods;
using QuataVik.SME.Trade.UI.Helpers;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Grid;

namespace QuataVik.SME.Trade.UI.OtherWindows;

public partial class GoodsSelectPartyWindow : ThemedWindow
{
    private DocumentGridControl _partiesGrid;
    private TableView _partiesTableView;

    /// <summary>
    /// The registry key and default size constants are fixed at compile time and are not changed by
    /// any constructor here.
    /// </summary>
    private const string _registryKey = "GoodsSelectPartyWindow";
    private const double _defaultWidth = 796d;
    private const double _defaultHeight = 530d;

    private DropDownControl _itemType;
    private DropDownControl _group;
    private DropDownControl _storage;
    private DropDownControl _itemCode;
    private TextEditExt _itemName;
    private DropDownControl _unit;
    private TextEditExt _rowDesc;
    private PopupCalcEditExt _quantity;
    private PopupCalcEditExt _initPrice;
    private PopupCalcEditExt _discountPercent;
    private PopupCalcEditExt _discountPrice;
    private PopupCalcEditExt _summa;
    private PopupCalcEditExt _envFeePercent;
    private PopupCalcEditExt _envFeeSumma;
    private DropDownControl _dealType;
    private PopupCalcEditExt _salePrice;
    private PopupCalcEditExt _saleSumma;
    private PopupCalcEditExt _usedBonus;
    private PopupCalcEditExt _accumulatedBonus;
    private CheckEditExt _vat;
    private CheckEditExt _party;
    private LayoutItemWithRequired _liParty;
    private Button _fefo;
    private DocumentGridColumn _availableQuantityCol;
    private DocumentGridColumn _expQuantityCol;

    /// <summary>
    /// The readonly fields in this block can only be assigned by field initializers or a
    /// constructor, so their values stay fixed for the life of the dialog.
    /// </summary>
    private readonly DialogWindowMode _mode;
    private readonly DateOnly _docDate;
    private readonly string _docStorage;
    private readonly decimal _docDiscountPercent;
    private int _maxRowId;
    private int _rowId;
    private readonly short _docType;
    private readonly DocumentGridControl _mtDocGrid;
    private bool _isBaseUnit;
    private bool _existPriceSummControls;
    private bool _storageEditable;
    private bool _storageRetail;
    private bool _storageAllowNegExp;
    private bool _existDiscountPercentControl;
    private bool _existDiscountPriceControl;
    private bool _existDropDownClickForPriceControl;
    private bool _existDropDownClickForSalePriceControl;
    private bool _existBonusControl;
    /// <summary>
    /// Computed the same way by every constructor: true only when the owner's PO is stored in the
    /// database and its State is neither Draft nor Deleted.
    /// </summary>
    private readonly bool _storedInDbAndAlsoNotIsDraft;
    private bool _allowAddRowAndNotViewMode;
    private bool _docTypeHasDiscount;
    private bool _editableMode;
    private bool _changedQuantityFromGrid;
    private readonly bool _vatEnabled;
    private readonly bool _useEnvFees;
    private string _iItemTypeCode;
    private readonly bool _useDiscount;
    private readonly bool _calcDiscountAuto;
    private readonly decimal _usedDiscount;
    private readonly bool _allowChangeSalePrices;

    /// <summary>
    /// One field triple per document window type: the window, its specification row collection and
    /// a source row; being readonly, only a constructor can assign them.
    /// </summary>
    private readonly Documents.Goods.MTBillWindow _mtBill;
    private readonly ObservableCollection<Documents.Goods.MTBillWindow.MTBillSpecificationRow> _mtBillList;
    private readonly Documents.Goods.MTBillWindow.MTBillSpecificationRow _mtBillSourceRow;
    private readonly Documents.Goods.MTInvoiceWindow _mtInvoice;
    private readonly ObservableCollection<Documents.Goods.MTInvoiceWindow.MTInvoiceSpecificationRow> _mtInvoicesList;
    private readonly Documents.Goods.MTInvoiceWindow.MTInvoiceSpecificationRow _mtInvoiceSourceRow;
    private readonly Documents.Goods.MTInvoiceRetailWindow _mtInvoiceRetail;
    private readonly ObservableCollection<Documents.Goods.MTInvoiceRetailWindow.MTInvoiceRetailSpecificationRow> _mtInvoiceRetailList;
    private readonly Documents.Goods.MTInvoiceRetailWindow.MTInvoiceRetailSpecificationRow _mtInvoiceRetailSourceRow;
    private readonly Documents.MTMoveWindow _mtMove;
    private readonly ObservableCollection<Documents.MTMoveWindow.MTMoveSpecificationRow> _mtMoveList;
    private readonly Documents.MTMoveWindow.MTMoveSpecificationRow _mtMoveSourceRow;
    private readonly Documents.MTMoveWithConfirmationWindow _mtMoveWithConfirmation;
    private readonly ObservableCollection<Documents.MTMoveWithConfirmationWindow.MTMoveSpecificationRow> _mtMoveWithConfirmationList;
    private readonly Documents.MTMoveWithConfirmationWindow.MTMoveSpecificationRow _mtMoveWithConfirmationSourceRow;
    private readonly Documents.MTExpenseWindow _mtExpense;
    private readonly ObservableCollection<Documents.MTExpenseWindow.MTExpenseSpecificationRow> _mtExpenseList;
    private readonly Documents.MTExpenseWindow.MTExpenseSpecificationRow _mtExpenseSourceRow;
    private readonly Documents.MTComplectationWindow _mtComplectation;
    private readonly ObservableCollection<Documents.MTComplectationWindow.MTComplectationSpecificationRow> _mtComplectationList;
    private readonly Documents.MTComplectationWindow.MTComplectationSpecificationRow _mtComplectationSourceRow;
    private readonly Documents.Goods.MTReturnToSupplierWindow _mtReturnToSupplier;
    private readonly ObservableCollection<Documents.Goods.MTReturnToSupplierWindow.MTRetToSupSpecificationRow> _mtReturnToSupplierList;
    private readonly Documents.Goods.MTReturnToSupplierWindow.MTRetToSupSpecificationRow _mtReturnToSupplierSourceRow;

    /// <summary>
    /// Public and settable from outside the class.
    /// </summary>
    public int AddedRows { get; set; }
        
    #region MTInvoice Member Variables
    private string _expMethod = "";
    /// <summary>
    /// This initializer runs before any constructor body, so the value assigned in a constructor
    /// wins: the bill and retail constructors assign "AMD" again, and the invoice constructor takes
    /// the owner's _currCode.Code.
    /// </summary>
    private readonly string _currCode = "AMD";

    private readonly string _discountPriceListType = "";
    private readonly string _discountPriceTypeRoundDegree = "";
    private readonly string _discountPriceListVATType = "";
    private readonly string _discountPriceListCurr = "";
    /// <summary>
    /// These rates and bases default to 1 when a constructor does not assign them. The bill
    /// constructor sets all six, the invoice constructor only the discount price list pair, and the
    /// retail constructor none.
    /// </summary>
    private readonly decimal _discountPriceListCurrRate = 1;
    private readonly decimal _discountPriceListCurrBase = 1;
    private readonly decimal _docCurrRate = 1;
    private readonly decimal _docCurrBase = 1;

    private string _oldItemCode = "";

    private readonly string _complectCode = "";

    /// <summary>
    /// These display switches are read from the parameters service in field initializers, which run
    /// before the constructor body whichever owner kind is used.
    /// </summary>
    private readonly bool _showPartySUPPLIER = TradeSettings.ParametersService.ShowPartySUPPLIER();

    private readonly bool _showPartyCONTRACT = TradeSettings.ParametersService.ShowPartyCONTRACT();

    private readonly bool _showPartyUSEABLEDATE = TradeSettings.ParametersService.ShowPartyUSEABLEDATE();

    //Երկիր
    private readonly bool _showPartyCountry = TradeSettings.ParametersService.ShowPartyCountry();

    //Արտադրող
    private readonly bool _showPartyProducer = TradeSettings.ParametersService.ShowPartyProducer();

    private readonly bool _showPartyProperty1 = TradeSettings.ParametersService.ShowPartyProperty1();

    private readonly bool _showPartyProperty2 = TradeSettings.ParametersService.ShowPartyProperty2();

    private readonly bool _showCost = TradeSettings.ParametersService.ShowGoodsCostInReportsAndDocs();

    private readonly bool _showInPriceList = TradeSettings.ParametersService.ShowMTInclInPrList();

    /// <summary>
    /// Only the bill constructor assigns this from the owner's _distributByFEFO; the invoice and
    /// retail constructors leave it at false.
    /// </summary>
    private readonly bool _distrByFEFO;
    #endregion

    private readonly bool _storageIncomeRetail;

    #region MTBill Member Variables
    /// <summary>
    /// Starts as an empty string. The bill constructor uses "5" when the owner's value is blank,
    /// the invoice constructor copies the owner's code, and the retail constructor always uses "2".
    /// </summary>
    private readonly string _vatType = "";
    private readonly string _docDealType = "";
    /// <summary>
    /// These column switches default to true, and only the bill constructor replaces them with
    /// values from the parameters service.
    /// </summary>
    private readonly bool _showDiscountPercentColInBill = true;
    private readonly bool _showDiscountedPriceColInBill = true;
    private readonly bool _showVATColInBill = true;
    private readonly bool _showPartyColInBill = true;
    private readonly bool _showStorageColInBill = true;
    private readonly bool _showAccumulatedBonusColInMTBill = true;
    private readonly bool _showUsedBonusColInMTBill = true;
    private readonly bool _useBonus;
    /// <summary>
    /// Read from the parameters service at construction, like the display switches above.
    /// </summary>
    private readonly string _bonusType = TradeSettings.ParametersService.BonusType();
    private readonly string _priceListType = "";

    private readonly string _priceListTypeRoundDgr = "";
    #endregion

    #region MTInvoice Private member variables
    /// <summary>
    /// Filled by each constructor with Clone() of every entry in the owner's
    /// PO.MTExpDocSelectedPartiesList, not with the entries themselves. An empty owner list leaves
    /// it empty but never null.
    /// </summary>
    private readonly List<PartyRow> _mtExpDocSelectedPartiesList;
    #endregion

    #region MTInvoiceRetail Private member variables
    private Guid _partyBase;
    private int _partyRowId;
    #endregion

    /// <summary>
    /// Unlike _allowChangeSalePrices, this switch is set by an initializer, not by the
    /// constructors.
    /// </summary>
    private readonly bool _allowChangeDiscountPrices = TradeSettings.ParametersService.AllowChangeDiscountPrice();

    // MTMove Private member variables
    private List<PartyRow> _mtCodeSelectedPartiesList;

    /// <summary>
    /// True when the caller left sourceRow at its default of null; all three constructors set it
    /// from their own sourceRow argument.
    /// </summary>
    private readonly bool _sourceRowIsNull;

    #region "Constructor"
    /// <summary>
    /// Bill variant. It is the only constructor that centres the window on the owner and applies
    /// font settings, and the only one that copies FEFO distribution, document currency rates and
    /// the bill column switches.
    /// </summary>
    public GoodsSelectPartyWindow(DialogWindowMode mode, Documents.Goods.MTBillWindow mtBillWindow, MTBillWindow.MTBillSpecificationRow sourceRow = null)
    {
        InitializeComponent();
        Owner = mtBillWindow;
        WindowStartupLocation = WindowStartupLocation.CenterOwner;
        _mode = mode;
            
        _mtBill = mtBillWindow;
        // The document date is taken from the owner's date editor at construction, so later edits
        // in the owner are not seen here.
        _docDate = mtBillWindow._date.EditValue.Value;
        _docStorage = mtBillWindow._storage.Code ;
        _storageRetail = mtBillWindow._retail;
        _priceListType = mtBillWindow._priceListType;
        // The round degree is looked up only for a non-retail bill. A retail bill, or a price type
        // that GetItem does not return, leaves _priceListTypeRoundDgr as "".
        if (!_storageRetail)
        {
            _priceListTypeRoundDgr = TradeSettings.TradeCacheService.PriceType.GetItem(_priceListType, false)?.Round ?? "";
        }

        _distrByFEFO = mtBillWindow._distributByFEFO;
        _docDiscountPercent = mtBillWindow._discountPercent.Value;
        _discountPriceListType = mtBillWindow._discountPriceListType;
        _discountPriceTypeRoundDegree = mtBillWindow._discountPriceTypeRoundDegree;
        _discountPriceListVATType = mtBillWindow._discountPriceListVATType;
        _discountPriceListCurr = mtBillWindow._discountPriceListCurr;
        _discountPriceListCurrRate = mtBillWindow._discountPriceListCurrRate;
        _discountPriceListCurrBase = mtBillWindow._discountPriceListCurrBase;
        _docCurrRate = mtBillWindow._docCurrRate;
        _docCurrBase = mtBillWindow._docCurrBase;
        // In the bill variant VAT is enabled regardless of the owner's VAT type.
        _vatEnabled = true;

        _useDiscount = TradeSettings.ParametersService.DiscountUse();
        _calcDiscountAuto = TradeSettings.ParametersService.CalcDiscountAuto();
        _usedDiscount = mtBillWindow._usedDiscount;
        _allowChangeSalePrices = TradeSettings.ParametersService.AllowChangeSalePrices();

        _showDiscountPercentColInBill = TradeSettings.ParametersService.ShowDiscountPercentColInBill();
        _showDiscountedPriceColInBill = TradeSettings.ParametersService.ShowDiscountedPriceColInBill();
        _showVATColInBill = TradeSettings.ParametersService.ShowVATColInBill();
        _showPartyColInBill = TradeSettings.ParametersService.ShowPartyColInBill();
        _showStorageColInBill = TradeSettings.ParametersService.MTBillAllowDifferentStorages();

        _useBonus = TradeSettings.ParametersService.UseBonus();
        _showAccumulatedBonusColInMTBill = TradeSettings.ParametersService.ShowAccumulatedBonusColInBill();
        _showUsedBonusColInMTBill = TradeSettings.ParametersService.ShowUsedBonusColInBill();

        // A null, empty or whitespace owner VAT type falls back to "5"; any other value is kept as
        // is.
        _vatType = string.IsNullOrWhiteSpace(mtBillWindow._vatType) ? "5" : mtBillWindow._vatType;
        _currCode = "AMD";
        // For example, a bill already stored in the database whose state is Draft gives false
        // here, as does an unsaved bill in any state.
        _storedInDbAndAlsoNotIsDraft = mtBillWindow.PO.StoredInDb && mtBillWindow.PO.State != DocumentStateSE.Draft && mtBillWindow.PO.State != DocumentStateSE.Deleted;
        // The owner's current maximum row id is copied into a mutable field, so changing it here
        // does not change the owner's counter.
        _maxRowId = mtBillWindow._maxRowID;
        // Unlike the party list, the owner's row collection and grid are stored as the same
        // references, not copies.
        _mtBillList = mtBillWindow._mtBillList;
        _mtDocGrid = mtBillWindow._mtBillGrid;
        _mtExpDocSelectedPartiesList = new List<PartyRow>();
        // Each party is added as its Clone(), so the dialog works on separate PartyRow objects
        // rather than the owner's own entries.
        foreach (var selectedMTExpDocSelectedParties in mtBillWindow.PO.MTExpDocSelectedPartiesList)
        {
            _mtExpDocSelectedPartiesList.Add(selectedMTExpDocSelectedParties.Clone());
        }

        // Owner is assigned a second time here with the same window; the value does not change.
        _docType = mtBillWindow.PO.POType;
        Owner = mtBillWindow;
        _mtBillSourceRow = sourceRow;
        _sourceRowIsNull = sourceRow == null;
        // Runs after every field above is assigned, so anything it reads already holds the owner's
        // values.
        InnerInitialize();
        // Font settings are applied after InnerInitialize and only in the bill variant.
        ASFontHelper.SetFontSettings(this);
    }

    /// <summary>
    /// Invoice variant. It sets no startup location and no fonts, and it takes the currency, price
    /// list type, VAT type and deal type codes from the owner's controls.
    /// </summary>
    public GoodsSelectPartyWindow(DialogWindowMode mode, Documents.Goods.MTInvoiceWindow invoiceWindow, MTInvoiceWindow.MTInvoiceSpecificationRow sourceRow = null)
    {
        InitializeComponent();
        _mode = mode;
            
        _mtInvoice = invoiceWindow;
        _docDate = invoiceWindow._date.EditValue.Value;
        _docStorage = invoiceWindow._storage.Code;
        _currCode = invoiceWindow._currCode.Code;
        _priceListType = invoiceWindow._priceListType.Code;
        // Unlike the bill variant, the round degree is always looked up here. If GetItem returns
        // nothing, or an item with a null Round, the value becomes "".
        _priceListTypeRoundDgr = TradeSettings.TradeCacheService.PriceType.GetItem(_priceListType, false)?.Round ?? "";
        _docDiscountPercent = invoiceWindow._discountPercent.Value;
        _discountPriceListType = invoiceWindow._discountPriceListType;
        _discountPriceTypeRoundDegree = invoiceWindow._discountPriceTypeRoundDegree;
        _discountPriceListVATType = invoiceWindow._discountPriceListVATType;
        _discountPriceListCurr = invoiceWindow._discountPriceListCurr;
        _discountPriceListCurrRate = invoiceWindow._discountPriceListCurrRate;
        _discountPriceListCurrBase = invoiceWindow._discountPriceListCurrBase;

        _vatType = invoiceWindow._vatType.Code;
        // VAT is enabled only when InList finds the owner's VAT type code among "1" and "2"; any
        // other code leaves it false.
        _vatEnabled = _vatType.InList(["1", "2"]);
        _docDealType = invoiceWindow._dealType.Code;
        _useEnvFees = invoiceWindow._useEnvFees;

        _useDiscount = TradeSettings.ParametersService.DiscountUse();
        _calcDiscountAuto = TradeSettings.ParametersService.CalcDiscountAuto();
        // The used-discount value comes from the owner's _useDiscount member, while _useDiscount
        // itself comes from the global DiscountUse parameter.
        _usedDiscount = invoiceWindow._useDiscount;
        _allowChangeSalePrices = TradeSettings.ParametersService.AllowChangeSalePrices();

        // The stored-and-not-draft test is the same as in the bill variant.
        _storedInDbAndAlsoNotIsDraft = invoiceWindow.PO.StoredInDb && invoiceWindow.PO.State != DocumentStateSE.Draft && invoiceWindow.PO.State != DocumentStateSE.Deleted;
        
        _maxRowId = invoiceWindow._maxRowID;
        _mtInvoicesList = invoiceWindow._invoicesList;
        _mtDocGrid = invoiceWindow._invoiceGrid;

        // The party list is cloned the same way as in the bill variant.
        _mtExpDocSelectedPartiesList = new List<PartyRow>();
        foreach (var selectedMtExpDocSelectedParties in invoiceWindow.PO.MTExpDocSelectedPartiesList)
        {
            _mtExpDocSelectedPartiesList.Add(selectedMtExpDocSelectedParties.Clone());
        }
        _docType = invoiceWindow.PO.POType;
        
        // Owner is assigned near the end of this constructor, just before InnerInitialize.
        Owner = invoiceWindow;
        _mtInvoiceSourceRow = sourceRow;
        _sourceRowIsNull = sourceRow == null;
        InnerInitialize();
    }

    /// <summary>
    /// Retail invoice variant. It forces the storage to retail and uses the default sale price list
    /// from parameters instead of the owner's price list.
    /// </summary>
    public GoodsSelectPartyWindow(DialogWindowMode mode, Documents.Goods.MTInvoiceRetailWindow invoiceRetailWindow, MTInvoiceRetailWindow.MTInvoiceRetailSpecificationRow sourceRow = null)
    {
        InitializeComponent();
        _mode = mode;
            
        _docDate = invoiceRetailWindow._date.EditValue.Value;
        _docStorage = invoiceRetailWindow._storage.Code;
        // Because _storageRetail is fixed to true here, the price-type round degree is never
        // looked up and stays "".
        _storageRetail = true;
        _priceListType = TradeSettings.ParametersService.DefaultSalePrice();
        _docDiscountPercent = invoiceRetailWindow._discountPercent.Value;
        // VAT enabling follows the owner's VAT type code in the same way as in the invoice
        // variant, while _vatType itself is fixed to "2" on the next line.
        _vatEnabled = invoiceRetailWindow._vatType.Code.InList(["1", "2"]);
        _vatType = "2";


        _useDiscount = TradeSettings.ParametersService.DiscountUse();
        _calcDiscountAuto = TradeSettings.ParametersService.CalcDiscountAuto();
        // Taken from the owner's UsedDiscount property, unlike the other two variants, which read
        // a field.
        _usedDiscount = invoiceRetailWindow.UsedDiscount;
        _allowChangeSalePrices = TradeSettings.ParametersService.AllowChangeSalePrices();

        _useEnvFees = invoiceRetailWindow._useEnvFees;
        _docDealType = invoiceRetailWindow._dealType.Code;
        _currCode = "AMD";
        // The stored-and-not-draft test is the same as in the other two variants.
        _storedInDbAndAlsoNotIsDraft = invoiceRetailWindow.PO.StoredInDb && invoiceRetailWindow.PO.State != DocumentStateSE.Draft && invoiceRetailWindow.PO.State != DocumentStateSE.Deleted;
        _maxRowId = invoiceRetailWindow._maxRowID;
        _mtInvoiceRetailList = invoiceRetailWindow._invoicesRetailList;
        _mtDocGrid = invoiceRetailWindow._invoiceRetailGrid;

        _mtInvoiceRetail = invoiceRetailWindow;
        // The party list is cloned the same way as in the other two variants.
        _mtExpDocSelectedPartiesList = new List<PartyRow>();
        foreach (var selectedMtExpDocSelectedParties in invoiceRetailWindow.PO.MTExpDocSelectedPartiesList)
        {
            _mtExpDocSelectedPartiesList.Add(selectedMtExpDocSelectedParties.Clone());
        }
        _docType = invoiceRetailWindow.PO.POType;

        // Owner is assigned just before the source row and the null flag are recorded.
        Owner = invoiceRetailWindow;
        _mtInvoiceRetailSourceRow = sourceRow;
        _sourceRowIsNull = sourceRow == null;
        // InnerInitialize is called last, after all fields are set, as in the other two
        // constructors.
        InnerInitialize();
    }
    #endregion
}
