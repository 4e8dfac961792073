/*
 * Holds the state of a window for a return-to-supplier goods document. That state covers fixed
 * window sizes, references to header, tax, footer, total and grid controls, the grid's row
 * collection and column objects, and working values such as currency snapshots and a goods
 * availability map. Control fields marked null! or ? start as null and hold no control until
 * assigned. Two settings are read from the parameters service in field initializers, so each
 * window instance reads them once, when it is created.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Controls;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;
using DevExpress.Xpf.Ribbon;

namespace QuataVik.SME.Trade.UI.Documents.Goods;

[DocumentWindow(14)]
public partial class MTReturnToSupplierWindow : TradeDocumentWindow<MTReturnToSupplier>
{
    /// <summary>
    /// Window sizes: the default is 1090 by 440 and the minimum is 700 by 250, so each minimum is
    /// below its default.
    /// </summary>
    protected override double WidthValue => 1090;
    protected override double HeightValue => 440;
    protected override double MinWidthValue => 700;
    protected override double MinHeightValue => 250;

    /// <summary>
    /// A field typed with ? may stay null and needs a check before use. A null! field also starts
    /// null, because the marker only silences the compiler's nullable warning, so reading one
    /// before assignment throws NullReferenceException.
    /// </summary>
    private DropDownCommentControl? _baseDocumentControl;

    private TextEditExt? _barCode;
    private Button? _codeEnter;
    private DXTabControl _tabs = null!;

    private BarEditItemExt? _viewAvailAndTurn;

    #region Supplier Information Container

    private PartnerContractGroupControls? _supplierContractContainer;

    #endregion

    #region Purchaser Information Container

    private TextEditExt _supBook = null!;
    private PopupCalcEditExt _supBookPage = null!;
    private PopupCalcEditExt _supBookRow = null!;
    private DropDownControl _salesConsultant = null!;
    private ComboBoxEditExt? _comment;

    #endregion

    #region General Information Document tab
    
    private DropDownControl? _owner;

    #endregion

    #region Buyer Taxes tab

    private TextEditExt _baseDocTaxInvoiceSeries = null!;
    private TextEditExt _baseDocTaxInvoiceNumber = null!;
    private DateEditControl? _baseDocTaxInvoiceDate;
    private TextEditExt _taxInvoiceSeries = null!;
    private TextEditExt _taxInvoiceNumber = null!;

    #endregion

    #region Supplier Taxes tab

    private TextEditExt? _supplierName;
    private DropDownCommentControl _supplierBusinessAddress = null!;
    private DropDownControl _supplierSettlAcc = null!;
    private TextEditExt _supplierTaxCode = null!;
    private ComboBoxEditExt? _supplierMngPost;
    private TextEditExt _supplierMngName = null!;
    private ComboBoxEditExt? _supplierChiefAccPost;
    private TextEditExt _supplierChiefAccName = null!;
    private TextEditExt _buyerStateRegNum = null!;
    private TextEditExt _buyerPassport = null!;
    private TextEditExt _buyerName = null!;
    private TextEditExt _buyerLegalAddress = null!;
    private ComboBoxEditExt? _buyerBusinessAddress;
    private TextEditExt _supplierLegalAddress = null!;
    private DropDownControl _buyerSettlAcc = null!;
    private TextEditExt _buyerTaxCode = null!;
    private ComboBoxEditExt? _buyerMngPost;
    private TextEditExt _buyerMngName = null!;
    private ComboBoxEditExt? _buyerChiefAccPost;
    private TextEditExt _buyerChiefAccName = null!;
    private bool _isChanged = true;

    #endregion

    #region Footer

    /// <summary>
    /// Public, unlike most fields here, so other code can read or replace this control directly.
    /// The same holds for the header dropdowns, discount percent, grid, row list, row counter and
    /// discount value below.
    /// </summary>
    public DropDownControl? _currCode;
    private ExchangeRateControl? _currExChngRate;

    #endregion

    #region Header

    public DropDownControl? _vatType;
    public DropDownControl? _priceListType;
    public DropDownControl? _storage;

    #endregion

    #region Total summa

    public PopupCalcEditExt? _discountPercent;
    private PopupCalcEditExt? _vatSumma;
    private PopupCalcEditExt _totalSumma = null!;

    #endregion

    #region Grid

    public DocumentGridControl _mtRetToSupGrid = null!;
    private TableView? _mtRetToSupTableView;
    
    private BarEditItemExt? _filteredSearch;
    /// <summary>
    /// An ObservableCollection raises change notifications on add, remove and replace. A bound grid
    /// sees those row changes, but edits inside a row object reach it only if that row type
    /// notifies them itself.
    /// </summary>
    public ObservableCollection<MTRetToSupSpecificationRow> _mtRetToSupList = null!;
    private BarEditItemExt? _fillLatestPurchasePrices;

    #region Columns

    private DocumentGridColumn _storageCol = null!;
    private DocumentGridColumn _mtCodeCol = null!;
    private DocumentGridColumn _quantityCol = null!;
    private DocumentGridColumn _unitCodeCol = null!;
    
    private DocumentGridColumn _unitCol = null!;
    private DocumentGridColumn _priceCol = null!;
    private DocumentGridColumn _discountCol = null!;
    private DocumentGridColumn _discountPriceCol = null!;
    private DocumentGridColumn _summaCol = null!;
    
    private DocumentGridColumn _salePriceCol = null!;
    private DocumentGridColumn _saleSummaCol = null!;
    private DocumentGridColumn _vatCol = null!;
    private DocumentGridColumn _partyCol = null!;

    #endregion
    
    #endregion

    #region Info Display

    private TextEditExt? _infoItemName;
    private InfoDisplayControls? _infoDisplayControls;
    private LayoutGroup? _infoDisplay;
    
    private SafeDocumentEventHandler<FocusedRowHandleChangedEventArgs>? _focusedRowHandleChangedEvent;

    #endregion

    private int _priceListTabControlIndex = 0;
    public int _maxRowID;
    private Document? _baseDocument;
    /// <summary>
    /// Starts null despite its null! marker, so string operations on it fail until a code is
    /// stored. The rate and base beside it both start at 1.
    /// </summary>
    private string _mOldDocCurrCode = null!;
    private decimal _mOldDocCurrExChngRate = 1;
    private decimal _mOldDocCurrExChngBase = 1;
    public decimal _useDiscount;
    private bool _isAskQuestionConfirmSummChange = true;

    /// <summary>
    /// Null until a handler subscribes, so raising it needs a null check such as ?.Invoke.
    /// </summary>
    protected event RowInfoChangeEventHandler? RowInfoChange;

    private ReportBarButtonItem? _barButtonJumpTo;
    private ReportBarButtonItem _barButtonGoodsOperationsJournal = null!;
    private ReportBarButtonItem _barButtonGoodsRetailOperationJournal = null!;
    private ReportBarButtonItem _barButtonPartnerOperationJournal = null!;

    /// <summary>
    /// Neither constructor adds anything beyond the base call. In both, the field initializers
    /// below run before the base constructor, so the settings reads happen whether or not a
    /// document is passed.
    /// </summary>
    public MTReturnToSupplierWindow()
    {
    }

    public MTReturnToSupplierWindow(MTReturnToSupplier doc) : base(doc)
    {
    }

    /// <summary>
    /// Settings.ParametersService must be usable when the window is constructed. This value is not
    /// readonly and may change later. The readonly flag below takes its value from the
    /// AllowDiscountInPurchase setting and can be set only here or in a constructor.
    /// </summary>
    private string _rowAddMode = Settings.ParametersService.ScannerMode();
    private readonly bool _isParamAllowDiscountInReturn = Settings.ParametersService.AllowDiscountInPurchase();
    /// <summary>
    /// Every window instance gets its own two submenu objects at construction.
    /// </summary>
    private DevExpress.Xpf.Bars.BarSubItem _barSubItemActions = new DevExpress.Xpf.Bars.BarSubItem();
    private DevExpress.Xpf.Bars.BarSubItem _barSubItemJournals = new DevExpress.Xpf.Bars.BarSubItem();
    /// <summary>
    /// Keys compare by both tuple parts, with the string part compared case-sensitively. For
    /// example, (5, "A") and (5, "a") are distinct entries, while storing (5, "A") twice keeps a
    /// single entry.
    /// </summary>
    private Dictionary<(int GoodId, string WarehouseIsn),decimal> _availabilityByGoodId = [];
    private Guid _baseISN = Guid.Empty;
        /// <summary>
        /// Has no access modifier, so it is private by default, and it starts false.
        /// </summary>
        bool _allowPurchaseWith0PriceOr100Percent = false;
}
