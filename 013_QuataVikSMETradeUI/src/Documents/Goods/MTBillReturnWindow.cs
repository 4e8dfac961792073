/*
 * Holds the state of a WPF window for an MTBillReturn document, as one part of a partial class
 * built on TradeDocumentWindow. It keeps the grid for the returned rows, the head and footer
 * editors for payment amounts, cash desk, partner and comment, and many flags that field
 * initializers read from Settings.ParametersService whenever an instance is created. Further
 * fields remember the base document and the check numbers and payment sums taken from it, plus a
 * cloned copy of the return that later changes can be compared with. The window reports fixed size
 * limits, always allows grid mode changes, and passes the selected cash desk code as the input for
 * next-number lookup.
 */
#region using

using System;
using System.Collections.Generic;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Trade.Common.Models.Documents;
using DevExpress.Xpf.Bars;
using System.ComponentModel;
using System.Windows.Controls;
using QuataVik.ECRConnector;
using DevExpress.Xpf.Grid;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Trade.Common.Models;
using QuataVik.SME.Common.Exceptions;
using System.Windows;
using QuataVik.ElScaleConnector;
using QuataVik.SME.Core.UI;
using System.IO.Ports;
using DevExpress.Xpf.Layout.Core;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using DevExpress.Xpf.Ribbon;
using System.Windows.Documents;
using DevExpress.Xpf.Printing;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.UI.Services;
using System.Xml.XPath;
using QuataVik.SME.Common;
using DevExpress.Xpf.Grid.TreeList;
using DevExpress.Xpf.Layout;

#endregion

namespace QuataVik.SME.Trade.UI.Documents.Goods
{
    [DocumentWindow(38)]
    public partial class MTBillReturnWindow : TradeDocumentWindow<MTBillReturn>
    {
        #region Controls

        //Rows
        private DocumentGridControl _mtBillReturnGrid;
        /// <summary>
        /// Table view of the returned-rows grid; the grid control above holds it.
        /// </summary>
        private TableView _mtBillReturnTableView;
        /// <summary>
        /// Rows kept as a BindingList, which raises ListChanged on add, remove and item
        /// replacement, so bound controls can follow edits without a manual refresh.
        /// </summary>
        private BindingList<MTRetFromCustSpecificationRow> _mtBillReturnList;

        /// <summary>
        /// One column per field of a return row; _isRowMarkable is a grid column like the others,
        /// not a flag.
        /// </summary>
        private DocumentGridColumn _storageCol,
            _barCodeCol,
            _itemCodeCol,
            _itemNameCol,
            _quantityCol,
            _unitCodeCol,
            _unitCol,
            _priceCol,
            _discountCol,
            _discountPriceCol,
            _summaCol,
            _discountSummCol,
            _usedBonusSummCol,
            _accumulatedBonusCol,
            _canceledCol,
            _rowDescCol,
            _rowMarkingListCol,
            _vatCol,
            _isRowMarkable;

        //Head
        private DropDownCommentControl _baseDocument;

        /// <summary>
        /// Check number for the return, shown beside the prepayment check number that follows.
        /// </summary>
        private TextEditExt _ecrCheckNum;
        private TextEditExt _prePaymentECRCheckNum;
        private TextEditExt _inputValue;
        /// <summary>
        /// Editors for the amounts paid by each payment type: cash, payment card, credit and bonus.
        /// </summary>
        private PopupCalcEditExt _summaCash;
        private PopupCalcEditExt _summaPlCard;
        private PopupCalcEditExt _summaCredit;
        /// <summary>
        /// Handler held in a field and shared by the editors of the non-cash payment types.
        /// </summary>
        private SafeDocumentEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs> _otherPaymentTypes_EditValueChangedHandler;
        private PopupCalcEditExt _summaPayByBonus;

        /// <summary>
        /// Prepayment, total and change editors, which sit beside the per-type payment amounts
        /// above.
        /// </summary>
        private PopupCalcEditExt _summaPrePayment;
        private PopupCalcEditExt _summa;
        private PopupCalcEditExt _summaChange;
        /// <summary>
        /// Bar editors for increase, decrease, weight and discount.
        /// </summary>
        private BarEditItemExt _increase, _decrease, _weight, _discount;

        /// <summary>
        /// Buttons for price, code entry, quantity entry, printing and non-cash payment actions.
        /// </summary>
        private Button _salePrice,
            _barCodeEnter,
            _codeEnter,
            _mtListLikeName,
            _qtyEnter,
            _printBill,
            _printECRCheck,
            _plCardPayment,
            _credit;

        /// <summary>
        /// Bar editors for price list, favourites and marking selection.
        /// </summary>
        private BarEditItemExt _prices,
            _mtFavorites,
            _selectMarking;

        private Button _usePrePayment,
            _summaPayCash,
            _erasePayments;

        #region MiddlePart
        //info panel
        private TextEditExt _infoItemName;
        private TextEditExt _infoFormula;
        private DevExpress.Xpf.Editors.ImageEdit _hintImage;
        private TextEditExt _substitutionInfo;
        private InfoDisplayControls _infoDisplayControls;
        private TextEditExt _infoDescription;
        #endregion

        //Footer
        private DropDownControl _currCode,
            _storage,
            _cashDesk;
        /// <summary>
        /// Handler field for cash desk edits, held apart from the per-type payment handler.
        /// </summary>
        private SafeDocumentEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs> _cashDeskEditValueChangedEventHandler;
        private TextEditExt _cashierShift;
        private DropDownControl _partner,
            _salesConsultant;
        private ComboBoxEditExt _comment;
        private DropDownControl _owner;

        /// <summary>
        /// Largest row ID seen so far among the rows.
        /// </summary>
        private int _maxRowID;
        private bool _mDiscountUse;
        /// <summary>
        /// Like every Settings-based initializer here, this runs once per window instance, so a
        /// setting changed while the window is open does not reach it.
        /// </summary>
        private bool _useMarking = Settings.ParametersService.UseMarking();
        private string _contract;
        private string _contractCurrency;
        private bool _retail;
        /// <summary>
        /// Amounts entered per payment type, held as decimals so money sums take no binary rounding
        /// error.
        /// </summary>
        private decimal _summaCashValue,
       _summaPlCardValue,
       _summaPayByBonusValue,
       _summaCreditValue,
       _summaPrePaymentValue;
        /// <summary>
        /// Payment amounts after the bonus part is taken off, kept apart from the raw amounts above
        /// so both can be used.
        /// </summary>
        private decimal _calculatedBonusValue,
            _summaCashSubtractBonus,
            _summaPlCardSubtractBonus,
            _summaPrePaymentSubtractBonus;

        private decimal _mQty_Weight;
        /// <summary>
        /// Permission and mode flags fixed at construction from the global parameters.
        /// </summary>
        private bool _allowChangeDate = Settings.ParametersService.AllowChangeDateInBill();
        private bool _mtBillSimpleMode = Settings.ParametersService.MTBillSimpleMode();
        private bool _useDiscount = Settings.ParametersService.DiscountUse();
        private bool _isCalcDiscountAuto = Settings.ParametersService.CalcDiscountAuto();
        private bool _allowChangeSalePrices = Settings.ParametersService.AllowChangeSalePrices();
        private bool _allowChangePriceType = Settings.ParametersService.AllowChangePriceType();
        private bool _allowChangeDiscountPrices = Settings.ParametersService.AllowChangeDiscountPrice();
        private string _priceListTypeParam = Settings.ParametersService.DefaultMTCheckPriceType();
        private decimal _usedDiscount;
        /// <summary>
        /// Stored as a short code rather than an enum.
        /// </summary>
        private short _nonCashPaymentMethod;
        private bool _bPartClickDropDown;
        private bool _bPartReadMagneticCard;
        private string _vatType;
        private string _priceListType;
        private decimal _tmpDiscountSumm;
        private decimal _sumFromRound;
        private bool _storedBonus = Settings.ParametersService.UseBonus();
        private bool _applyLastPrice;
        private bool _isAllowChangeStorageInBill = Settings.ParametersService.AllowChangeStorageInBill();// (#22547) Запрет изменения склада в документах Реализации и Чеках
        private bool _isAllowChangeCashInBill = Settings.ParametersService.AllowChangeCashInBill();
        private bool _isAllowChangeBuyerInBill = Settings.ParametersService.AllowChangeBuyerInBill();
        private bool _isAllowChangeSaleConsultantInBill = Settings.ParametersService.AllowChangeSaleConsultantInBill();
        private bool _isAllowChangeDocNumberInBill = Settings.ParametersService.AllowChangeDocNumberInBill();
        private bool _isAllowChangeGoodRowInBill = Settings.ParametersService.AllowChangeMTBillGoodRow();//(#35120) Глобальная настройка запрета редактирования строк
        private bool _iIsShowUnitCodeColInBill = Settings.ParametersService.ShowUnitCodeColInBill();//(#22551) Глобальная настройка на скрытие колонки Вид тары
        private bool _isShowDiscountPercentColInBill = Settings.ParametersService.ShowDiscountPercentColInBill();//Глобальная настройка на управление отображением колонки Скидка, %
        private bool _isShowDiscountedPriceColInBill = Settings.ParametersService.ShowDiscountedPriceColInBill();//Глобальная настройка на управление отображением колонки Цена со скидкой
        private bool _isShowDiscountSummColInBill = Settings.ParametersService.ShowDiscountSummColInBill();//Глобальная настройка на управление отображением колонки Сумма скидки
        private bool _isShowVATColInBill = Settings.ParametersService.ShowVATColInBill();//Глобальная настройка на управление отображением колонки НДС
        private bool _isShowDescrColInBill = Settings.ParametersService.ShowRowDescrColInBill();//Глобальная настройка на управление отображением колонки Описание (строки документа)
        /// <summary>
        /// Scanner mode read as a string from the parameters.
        /// </summary>
        private string _rowAddMode = Settings.ParametersService.ScannerMode();
        private bool _searchBarCodeInProperty1;
        private bool _immediatlyEditRow;
        private bool _isShowInfoPanel = Settings.ParametersService.ShowMTBillInfoPanel();
        private bool _isShowItemPictureOnInfoPanel = Settings.ParametersService.ShowItemPictureOnInfoPanel();
        private bool _isShowStorageAvailabilityOnInfoPanel = Settings.ParametersService.ShowStorageAvailabilityOnInfoPanel();
        private bool _isShowWholeAvailabilityOnInfoPanel = Settings.ParametersService.ShowWholeAvailabilityOnInfoPanel();
        private bool _isShowPoleDisplay = Settings.ParametersService.ShowPoleDisplay();
        /// <summary>
        /// Handler field for changes of the focused grid row.
        /// </summary>
        private SafeDocumentEventHandler<FocusedRowHandleChangedEventArgs> _focusedRowHandleChangedEvent;
        private bool _isShowStorageColInMTBill = Settings.ParametersService.MTBillAllowDifferentStorages();
        private DevExpress.Xpf.Editors.ImageEdit _itemImage;

        private bool _isPartContractWithBonus = false; // контрагент с договором, с типом учета бонусов

        private bool _connectTob2bquatavikDiscountServer = Settings.ParametersService.ConnectTob2bquatavikDiscountServer();
        private bool _bIsChanged;
        /// <summary>
        /// Window opens at 1090 by 500 and cannot be shrunk below 620 by 250.
        /// </summary>
        protected override double WidthValue { get { return 1090; } }
        protected override double HeightValue { get { return 500; } }
        protected override double MinWidthValue { get { return 620; } }
        protected override double MinHeightValue { get { return 250; } }

        #region Custom Bars

        private BarButtonItem _barButtonPrintLabel;
        private BarButtonItem _barButtonImportFromFile;
        private BarButtonItem _barButtonDocumentSettings;
        private ReportBarButtonItem _barButtonJumpTo; // Переход к связанному документу
        private ReportBarButtonItem _barButtonMTSalesAnalysis; // Анализ продаж
        private ReportBarButtonItem _barButtonGoodsOperationsJournal;
        private ReportBarButtonItem _barButtonGoodsRetailOperationJournal;
        private ReportBarButtonItem _barButtonPartnerOperationJournal;
        private ReportBarButtonItem _barButtonBonusOperationJournal;
        private ReportBarButtonItem _barButtonCashOperationJournal;
        private BarStaticItem _barStatusConnectToDS;//(#30451) Новый документ. Подключение к вебсервису отчетных документов 
        #endregion

        private TradeDocument _mBaseDocument;
        /// <summary>
        /// Starts as Guid.Empty, so until it is assigned no base document identifier is set.
        /// </summary>
        private Guid _mBaseISN = Guid.Empty;
        /// <summary>
        /// Base check numbers and codes start as empty strings rather than null, so string
        /// operations on them do not fail before a base document is loaded.
        /// </summary>
        private string _baseECRCheckNum = "";
        private string _basePrePaymentECRCheckNum = "";
        /// <summary>
        /// Payment sums of the base check by type, held for comparison with the return's own sums.
        /// </summary>
        private decimal _baseECRSummPLCard;
        private decimal _baseECRSummCash;
        private decimal _baseECRSummCredit;
        private decimal _baseECRSummPrePayment;
        private string _partCode = "";
        private string _prepaymentPartnerCode = "";
        private string _prepaymentContractCode = "";
        private string _priceListTypeRoundDgr = "";

        /// <summary>
        /// Bonus used and bonus accumulated for the document, held as decimals.
        /// </summary>
        private decimal _usedBonus;
        private decimal _accumulatedBonus;
        /// <summary>
        /// Rows of the base invoice, in the MTInvoiceBase row type rather than the return row type.
        /// </summary>
        private List<MTInvoiceBase.MTInvoiceSpecificationRow> _baseDocList;
        /// <summary>
        /// Keyed by item ID and unit code together, so (5, "pcs") and (5, "box") are separate
        /// entries; the target-typed new() gives each window its own empty dictionary.
        /// </summary>
        private Dictionary<(int ID, string UnitCode), decimal> _availabilityByGoodId = new();

        #endregion

        #region ctor

        /// <summary>
        /// Both constructors only forward to the base window; one takes an existing document, the
        /// other takes none.
        /// </summary>
        public MTBillReturnWindow() : base() { }
        public MTBillReturnWindow(MTBillReturn doc) : base(doc) { }

        #endregion

        /// <summary>
        /// Returning true lets the base window switch grid modes for this document.
        /// </summary>
        protected override bool AllowChangeGridMode() { return true; }

        /// <summary>
        /// Private event, so only this class can subscribe or raise it.
        /// </summary>
        private event RowInfoChangeEventHandler _rowInfoChange;

        /// <summary>
        /// Submenus for actions and journals, created with the instance so they exist before any
        /// bar setup fills them.
        /// </summary>
        private BarSubItem _barSubItemActions = new BarSubItem();
        private BarSubItem _barSubItemJournals = new BarSubItem();

        /// <summary>
        /// ECR
        /// </summary>
        private ECR _ecr;

        /// <summary>
        /// Клонированная версия исходного сторно (для проверки изменений)
        /// </summary>
        private MTBillReturn _clonedBillReturn = null;
        /// <summary>
        /// Flag for the read-only state tied to a printed check.
        /// </summary>
        private bool _readOnlyAfterCheckPrint;

        /// <summary>
        /// Large font size is 24 in simple mode and 22 otherwise, worked out on each read from the
        /// flag fixed at construction.
        /// </summary>
        private double _fontSizeLarge
        {
            get
            {
                return _mtBillSimpleMode ? 24 : 22;
            }
        }

        /// <summary>
        /// The base class takes the next document number info from the code of the selected cash
        /// desk, so numbering follows the chosen cash desk.
        /// </summary>
        protected override string NextDocNumberRelatedInfo()
        {
            return _cashDesk.Code;
        }
    }
}
