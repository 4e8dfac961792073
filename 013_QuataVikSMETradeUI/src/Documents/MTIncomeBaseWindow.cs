/*
 * Holds the state of a generic DevExpress/WPF window for documents of type T, which must derive
 * from MTIncomeBase and have a parameterless constructor. The state covers the header controls,
 * the specification grid with its columns and row collection, the total fields, the tabs and the
 * toolbar menus. Several settings and one permission are read from ParametersService and
 * UserAccessService each time a window instance is created. Both constructors only pass through to
 * TradeDocumentWindow<T>. The fields are protected or public, so derived windows can create, place
 * and wire the controls.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Core.UI.Controls;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.UI.Documents;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;
using DevExpress.XtraPrinting;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using QuataVik.SME.Core.UI;

namespace QuataVik.SME.Trade.UI.Documents;

public partial class MTIncomeBaseWindow<T> : TradeDocumentWindow<T>
    where T : MTIncomeBase, new()
{
    #region InitializeComponents

    // Предопределённые области формы

    protected bool _isMTIncomeDoc = false;

    protected System.Windows.Controls.Button _overHeads;  //  EtraButton

    protected BarEditItemExt _viewAvailAndTurn;

    protected DropDownCommentControl _baseDocumentControl; //  DocumentSettings
    protected DropDownControl _storage;                    //  Storage

    protected TextEditExt _inputValue;                     //  EtraTextEdit
    protected System.Windows.Controls.Button _codeEnter;   //  EtraButton
    protected System.Windows.Controls.Button _mtListLikeName; //  EtraButton
    
    protected PartnerContractGroupControls _supplierContractContainer;
                                                           //  Supplier
												        
    protected TextEditExt _invoiceNumber;                  //  EtraTextEdit
    protected DateEditControl _invoiceDate;                //  EtraDateEdit
    protected LayoutGroup _infoDisplay;                    //  EtraGroupControl  - Двойное название для раздела Информация аналитики 
    
    protected TextEditExt _infoItemName;                   //  EtraTextEdit
    protected InfoDisplayControls _infoDisplayControls;    //  SplitContainerControl
                                                           //  PictureMask
                                                           //  PictureList
    protected TextEditExt _infoDescription;                //  EtraTextEdit

    protected ComboBoxEditExt _comment;                    //  BarEditItemComboBox

    protected DropDownControl _owner;                      //  Owner
    /// <summary>
    /// Unlike most controls here, the currency, exchange rate, VAT type and price list type
    /// selectors are public fields, so code outside the class hierarchy can read or replace them.
    /// </summary>
    public DropDownControl _currCode;                     //  CurrCode
    public ExchangeRateControl _currExChngRate;         //  CurrExChngRate
    public  DropDownControl _vatType;    
    private CheckEditExt _includeVATInCost;               //  VATType   
    public  DropDownControl _priceListType;                //  PriceListType

    public DocumentGridControl _mtIncomeGrid;              //  EtraGridControl
    protected TableView _mtIncomeTableView;                //  EtraGridView

    protected BarEditItemExt _filteredSearch;		       //  FilteredSearch
    protected BarEditItemExt _actualQuantitiesCheck;       //  cbGridToRest 
    protected BarEditItemExt _fillLatestPurchasePrices;    //  bbGridToPrice      
    protected BarEditItemExt _fillSalePrices;		       //	iSalePrice
    protected BarEditItemExt _saveSalePrices;              //	 RepriceChange  - Уценка - переоценка  

    /// <summary>
    /// An ObservableCollection raises add, remove and reset notifications, so a grid bound to this
    /// instance shows row changes without a manual refresh. Assigning a new collection to the field
    /// is a different matter, because a binding that still holds the old instance does not follow
    /// the field.
    /// </summary>
    public ObservableCollection<MTIncomeSpecificationRow> _mtIncomeList;

    protected DocumentGridColumn _codeCol;                 //  colCode
    protected DocumentGridColumn _unitCodeCol;             //  repositoryItemUnitCode
    protected DocumentGridColumn _quantityCol;             //  colQuantity
    protected DocumentGridColumn _lastPurchasePriceCol;    //  colPurPrice
    protected DocumentGridColumn _variancePercentCol;      //  colDiscount
    protected DocumentGridColumn _priceCol;                //  colPrice 
    protected DocumentGridColumn _discountCol;             //  colAddDisc
    protected DocumentGridColumn _discountPriceCol;        //  colPriceDis
    protected DocumentGridColumn _summaCol;                //  colSumma

    protected DocumentGridColumn _extraPercentCol;         //  colSaleExtra
    protected DocumentGridColumn _salePriceCol;            //  colSaleMatPriceVAT
    protected DocumentGridColumn _saleSummaCol;            //  colSaleSummaVAT

    protected DocumentGridColumn _vatCol;                  //  colSaleVAT

                                                           //  VAT/colSaleVAT
    protected DocumentGridColumn _useLifeCol;              //  colLifetime
    protected DocumentGridColumn _countryCol;              //  colCountry
    protected DocumentGridColumn _producerCol;             //  colProdusing
    protected DocumentGridColumn _property1Col;            //  colAddProperty1
    protected DocumentGridColumn _property2Col;            //  colAddProperty2
    protected DocumentGridColumn _rowDescCol;              //  colMTDescription

    public PopupCalcEditExt _discountPercent;              //  DiscountPercent	  
    protected PopupCalcEditExt _vatSumma;                  //  VATSumma       
    protected PopupCalcEditExt _totalSumma;                //  TotalSumma

    protected DXTabControl _tabs;                          //  TabPanel
    /// <summary>
    /// Holds a tab position inside _tabs, so it only means something together with that control,
    /// and it is 0 until assigned.
    /// </summary>
    protected int _priceListTabControlIndex;

    protected TextEditExt _trust;                          //  DocTrust
    protected DropDownControl _mediator;                   //  Mediator

    protected TextEditExt _machine;                        //  BodyMachine
    protected TextEditExt _chief;                          //  BodyPerson
    protected DropDownCommentControl _allower;             //  Allower
    protected DropDownCommentControl _response;            //  Response
    
    #endregion InitializeComponents

    private SafeDocumentEventHandler<FocusedRowHandleChangedEventArgs> _focusedRowHandleChangedEvent;
    /// <summary>
    /// Starts as null until assigned, so code that compares a new currency code with it must allow
    /// for null.
    /// </summary>
    protected string _oldDocCurrCode;
    /// <summary>
    /// Starts true, so a new window counts as changed before any edit happens.
    /// </summary>
    protected bool _isChanged = true;
    /// <summary>
    /// The key is a value tuple and compares both parts. The same good id with two different tags,
    /// for example (5, "A") and (5, "B"), gives two separate entries, while storing under the same
    /// pair again overwrites the earlier value.
    /// </summary>
    protected Dictionary<(int good, string tag), decimal> _availabilityByGoodId
        = new Dictionary<(int good, string tag), decimal>();

    protected bool _validateTotalSumm;
    protected Document _baseDocument;
    /// <summary>
    /// Starts at 0, and it is public, so any caller can move it.
    /// </summary>
    public int _maxRowId = 0;
    public decimal UseDiscount;
    /// <summary>
    /// Both exchange values start at 1 rather than decimal's default 0. As a factor or divisor, 1
    /// leaves an amount unchanged, while 0 would zero the amount or make decimal division throw
    /// DivideByZeroException.
    /// </summary>
    protected decimal _oldDocCurrExChngRate = Decimal.One;
    protected decimal _oldDocCurrExChngBase = Decimal.One;
    /// <summary>
    /// Guid.Empty stands for no base document id having been set yet.
    /// </summary>
    protected Guid _baseISN = Guid.Empty;
    protected bool RaisePriceTypeEditValueChangeOnce;
    protected bool _isAskQuestionConfirmSummChange = true;

    /// <summary>
    /// The default size of 1090 by 440 is larger than the minimum of 700 by 250 set below, so the
    /// window opens above its minimum size.
    /// </summary>
    protected override double WidthValue => 1090;
    protected override double HeightValue => 440;
    protected override double MinWidthValue => 700;
    protected override double MinHeightValue => 250;
    /// <summary>
    /// C# runs instance field initializers before the base constructor is called. The permission
    /// and the parameter values below are therefore queried once for each window, and they are
    /// already set when TradeDocumentWindow&lt;T&gt; construction runs. Later changes to these
    /// settings do not reach a window that is already open.
    /// </summary>
    protected bool showCostCalculationReport = UserAccessService
        .GetProviderPermission(DataProviderTypeSE.GoodsCostCalculation.Value)
        .AllowView;

    public bool _allowDiscountInPurchase = ParametersService.AllowDiscountInPurchase();
    protected string _rowAddMode = ParametersService.ScannerMode();
    protected bool _showLastPurchasePrices = ParametersService.ShowLastPurchasePrices();
    protected decimal _constVAT = ParametersService.VAT();

    /// <summary>
    /// Passes straight to the base constructor, with no document given.
    /// </summary>
    public MTIncomeBaseWindow()
        : base()
    {
    }

    /// <summary>
    /// Passes the document straight to the base constructor.
    /// </summary>
    public MTIncomeBaseWindow(T doc)
        : base(doc)
    {
    }
    protected event RowInfoChangeEventHandler RowInfoChangeHandler;
    /// <summary>
    /// These start as empty strings rather than null, so string operations on them do not throw
    /// before they are assigned.
    /// </summary>
    protected string SalePriceType = string.Empty;
    protected string RoundDgr = string.Empty;
    protected string RoundToUpper = string.Empty;

    /// <summary>
    /// These three submenus are created with every instance, while most other bar items stay null
    /// until assigned.
    /// </summary>
    private BarSubItem _barSubItemReports = new BarSubItem();
    private BarSubItem _barSubItemJournals = new BarSubItem();
    private BarSubItem _barSubItemActions = new BarSubItem();

    protected BarButtonItem _barButtonPrintLabel;
    protected BarButtonItem _barButtonPriceFormation;
    protected BarButtonItem _barButtonImportFromFile;
    protected ReportBarButtonItem _barButtonGoodsOperationsJournal;
    protected ReportBarButtonItem _barButtonGoodsOperationsByPartiesJournal;
    protected ReportBarButtonItem _barButtonGoodsRetailOperationJournal;
    protected ReportBarButtonItem _barButtonPartnerOperationJournal;
    private ReportBarButtonItem _barButtonJumpTo;

    /// <summary>
    /// Created together with the window, unlike the DocumentSettings field below, which stays null
    /// until assigned.
    /// </summary>
    private BarButtonItem _barButtonDocumentSettings = new BarButtonItem();
    protected BarSubItem ItemReports;
    protected BarButtonItem DocumentSettings;
    protected ReportBarButtonItem _barButtonCostCalculationWithoutVAT;
    protected ReportBarButtonItem _barButtonCostCalculationWithVAT;
    protected ReportBarButtonItem _barButtonCostCalculationCUR;

    /// <summary>
    /// Public and true by default, so prices are shown unless a caller turns them off.
    /// </summary>
    public bool ShowGoodsListWithPrices = true;
    /// <summary>
    /// Defaults to false.
    /// </summary>
    private bool _allowPurchaseWith0PriceOr100Percent;
    /// <summary>
    /// Set from the same ParametersService call as _showLastPurchasePrices. The two fields are
    /// independent, so assigning one later does not change the other.
    /// </summary>
    protected bool ShowLastPurchasePrices = ParametersService.ShowLastPurchasePrices();
}
