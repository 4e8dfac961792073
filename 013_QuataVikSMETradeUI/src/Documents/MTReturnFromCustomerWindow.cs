/*
 * Holds the state of a partial WPF window class for a customer-return trade document, built on
 * TradeDocumentWindow over MTReturnFromCustomer. The fields cover references to header, supplier,
 * buyer, other-info, cash-desk and cash-register receipt controls, the goods grid with its
 * columns, and working values such as exchange rates and the base document. Field initializers
 * read two values from ParametersService and create the two bar sub-menus when an instance is
 * made, before either constructor body runs. The constructor that takes a document passes it to
 * the base class. Fixed window sizes are supplied through four property overrides.
 */
using QuataVik.ECRConnector;
using QuataVik.ElScaleConnector;
using QuataVik.EMarkReceiptClient;
using QuataVik.SME.Client;
using QuataVik.SME.Common.Models.Directories;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Documents;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.TaxService;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using DevExpress.XtraPrinting;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using static QuataVik.SME.Core.UI.Documents.DocumentWindowAttribute;
using DevExpress.Xpf.Layout.Core;

using QuataVik.SME.Core.UI.Helpers;
using ParametersExtensions = QuataVik.SME.Trade.Common.Parameters.ParametersExtensions;

namespace QuataVik.SME.Trade.UI.Documents
{
    [DocumentWindow(15)]
    public partial class MTReturnFromCustomerWindow : TradeDocumentWindow<MTReturnFromCustomer>
    {
        #region ControlStorages
        //Визуальные компоненты
        private DropDownCommentControl _baseDocumentControl;
        private TextEditExt _barCode;
        private Button _codeEnter;
        private PartnerContractGroupControls _buyerContractContainer;
        private DropDownControl _salesConsultant;
        /// <summary>
        /// The base document's tax invoice series, number and date are kept apart from the window's
        /// own tax invoice fields declared just below.
        /// </summary>
        private TextEditExt _baseDocTaxInvoiceSeria;
        private TextEditExt _baseDocTaxInvoiceNumber;
        private DateEditControl _baseDocTaxInvoiceDate;
        private DropDownControl _exportedType;
        private TextEditExt _taxInvoiceSeries;
        private TextEditExt _taxInvoiceNumber;
        private DateEditControl _taxInvoiceDate;
        private ComboBoxEditExt _comment;
        #endregion

        #region MainStorages
        //Сведения о документе
        private DropDownControl _owner;        //Организация-Создатель документа
        public DropDownControl _currCode;       //Код валюты
        public ExchangeRateControl _currExChngRate;       //Курс Валюты
        public DropDownControl _vatType;        //Код ставки НДС

        public DropDownControl _dealType;       //Вид расчета
        private string _dealTypeKey;
        public DropDownControl _priceListType;  //Тип цен для загрузки товаров
        public DropDownControl _storage;        //Хранилище для загрузки товаров в табл. часть
                                                //Спецификация

        public DocumentGridControl _mtRetFromCustGrid;        //Таблица товаров для визуального отображения
        /// <summary>
        /// Declared nullable, so code reading it must allow for it being unset.
        /// </summary>
        private TableView? _mtRetFromCustTableView;   //Таблица товаров для визуального отображения
        /// <summary>
        /// ObservableCollection raises change notifications when rows are added or removed, which
        /// WPF bindings react to.
        /// </summary>
        public ObservableCollection<MTRetFromCustSpecificationRow> _mtRetFromCustList; //Ссылки на спецификацию
        private BarEditItemExt _filteredSearch;
        private BarEditItemExt _fillLatestPurchasePrices;

        //прячем колонки
        private DocumentGridColumn _itemTypeCol;
        //Колонки
        private DocumentGridColumn _storageCol;

        private DocumentGridColumn _itemCodeCol;
        private DocumentGridColumn _unitCodeCol;
        private DocumentGridColumn _quantityCol;
        private DocumentGridColumn _priceCol;
        private DocumentGridColumn _summaCol;
        private DocumentGridColumn _costPriceCol;
        private DocumentGridColumn _costPriceVATCol;
        public DocumentGridColumn _currCostPriceCol;
        private DocumentGridColumn _vatCol;
        private DocumentGridColumn _dealTypeCol;
        private DocumentGridColumn _usedBonusSummCol;
        private DocumentGridColumn _accumulatedBonusCol;
        private DocumentGridColumn _useLifeCol;
        private DocumentGridColumn _countryCol;
        private DocumentGridColumn _producerCol;
        private DocumentGridColumn _property1Col;
        private DocumentGridColumn _property2Col;
        private DocumentGridColumn _rowDescCol;

        /// <summary>
        /// Both total editors are nullable and may be unset when read.
        /// </summary>
        private PopupCalcEditExt? _vatSumma;
        private PopupCalcEditExt? _totalSumma;
        //Итоги/Итоги
        //PopupCalculatorEdit - для отображения калькулятора на сумма НДС и К оплате
        #endregion

        #region SupplierStorages
        //Данные по Продавцу
        private TextEditExt _supplierName;           //Описание
        private TextEditExt _supplierLegalAddress;   //Юр. Адрес
        /// <summary>
        /// The supplier's actual address uses a DropDownCommentControl, while the buyer's actual
        /// address further down is a ComboBoxEditExt.
        /// </summary>
        private DropDownCommentControl _supplierBusinessAddress;   //Факт. Адрес
        private DropDownControl _supplierSettlAcc;  //Лицевой счет
        private TextEditExt _supplierTaxCode;        //ИНН
                                                     //Руководитель
        private ComboBoxEditExt _supplierMngPost;
        private TextEditExt _supplierMngName;        //ФИО
                                                     //Главный Бухгалтер
        private ComboBoxEditExt _supplierChiefAccPost;
        private TextEditExt _supplierChiefAccName;   //ФИО
        #endregion

        #region BuyerStorages
        //Данные по Покупателю
        private TextEditExt _buyerName;              //Описание
        private TextEditExt _buyerLegalAddress;      //Юр. Адрес
        private ComboBoxEditExt _buyerBusinessAddress;  //Факт. Адрес
        private DropDownControl _buyerSettlAcc;     //Лицевой счет
        private TextEditExt _buyerTaxCode;           //ИНН
                                                     //Руководитель
        private ComboBoxEditExt _buyerMngPost;
        private TextEditExt _buyerMngName;           //ФИО
                                                     //Главный Бухгалтер
        private ComboBoxEditExt _buyerChiefAccPost;
        private TextEditExt _buyerChiefAccName;      //ФИО
        private TextEditExt _buyerStateRegNum;
        private DropDownControl _buyerIDDocType;
        private TextEditExt _buyerPassport;
        private ComboBoxEditExt _buyerAdditionalData;
        private ComboBoxEditExt _buyerShippingMethod;
        #endregion

        #region OtherInfo
        //Прочие сведения
        private ComboBoxEditExt _byWhomFio;                  //По доверенности
        private TextEditExt _authorizationNumber;    //Номер доверенности
        private DateEditControl _authorizationDate;        //Дата доверенности
        private TextEditExt _trust;                  //Вид доверенности
        private DropDownCommentControl _mediator;   //Посредник
        private TextEditExt _machine;                //Транспортное средство
        private TextEditExt _chief;
                                                     //Выдал
        private DropDownCommentControl _allower;
        //Ответственный
        private DropDownCommentControl _response;
        #endregion

        #region PriceListsStorages
        //Ссылка на вкладку с типом цен
        private DXTabControl _tabs;
        /// <summary>
        /// Index of the price-type tab inside _tabs; it is 0 until assigned.
        /// </summary>
        private int _priceListTabControlIndex;
        #endregion

        private DropDownControl _cashDesk;
        /// <summary>
        /// Bank acquiring uses the same PartnerContractGroupControls type as the buyer contract
        /// container.
        /// </summary>
        private PartnerContractGroupControls _bankAcquiringContainer;
        private TextEditExt _cashierShift;

        #region ECR
        //ЭККА
        private TextEditExt _baseECRCheckNum;
        /// <summary>
        /// Separate receipt numbers are kept for the base sale check and the return check.
        /// </summary>
        private TextEditExt _returnECRCheckNum;
        private TextEditExt _ecrCheckNum;

        private PopupCalcEditExt _returnECRTotalSum;  //К оплате
        /// <summary>
        /// The return amount is split three ways, into card, cash and prepayment, and the fields
        /// below hold the same three parts for the base receipt.
        /// </summary>
        private PopupCalcEditExt _ecrReturnByCardSum;
        private PopupCalcEditExt _ecrReturnByCashSum;
        private PopupCalcEditExt _ecrReturnByPrePaymentSum;

        private PopupCalcEditExt _baseECRByPrePaymentSum;
        private PopupCalcEditExt _baseECRByCardSum;
        private PopupCalcEditExt _baseECRByCashSum;

        private Button? _printECRCheck;
        #endregion

        //Ссылка на базовый документ
        private TradeDocument? _baseDocument;

        #region OtherVariable
        private Guid _baseISN = Guid.Empty;
        public int _maxRowID;
        /// <summary>
        /// The rate and base fields start at 1 instead of the decimal default 0. A factor of 1
        /// leaves an amount unchanged, for example 100 * 1 / 1 = 100, while dividing a decimal by 0
        /// throws DivideByZeroException.
        /// </summary>
        private decimal _oldDocCurrExChngRate = 1;
        private decimal _oldDocCurrExChngBase = 1;
        public decimal _paramCurrExChngRate = 1;
        public decimal _paramCurrExChngBase = 1;
        /// <summary>
        /// _tradeConstVAT and _sumFromRound start at the decimal default 0, and the two
        /// currency-code strings start as null.
        /// </summary>
        private decimal _tradeConstVAT;
        private string _oldDocCurrCode;
        public string _paramCurrCode;
        /// <summary>
        /// Field initializers run before either constructor body, the parameterless one included.
        /// Both parameter values are therefore read once per window instance and are not refreshed
        /// if the parameters change while the window is open.
        /// </summary>
        private bool _isConnectedToDS = ParametersExtensions.ConnectTob2bquatavikDiscountServer(ParametersService);
        private string _rowAddMode = ParametersExtensions.ScannerMode(ParametersService);
        /// <summary>
        /// _bonusUsed starts false for each new window.
        /// </summary>
        private bool _bonusUsed = false;
        private decimal _sumFromRound;
        #endregion

        /// <summary>
        /// Nullable cash-register connector; it stays null until something assigns it.
        /// </summary>
        private ECR? _ecr;

        #region Windows

        /// <summary>
        /// Default size is 1090 by 440, and the window cannot shrink below 700 by 250. These come
        /// back as constants through overrides of protected properties declared in the base window
        /// class.
        /// </summary>
        protected override double WidthValue { get { return 1090; } }

        protected override double HeightValue { get { return 440; } }

        protected override double MinWidthValue { get { return 700; } }

        protected override double MinHeightValue { get { return 250; } }

        #endregion
        /// <summary>
        /// Both sub-menus are created by field initializers, so they already exist whichever
        /// constructor is used.
        /// </summary>
        private BarSubItem _barSubItemActions = new BarSubItem();
        private BarSubItem _barSubItemJournals = new BarSubItem();

        /// <summary>
        /// Takes the value of GoodsTypesSE.Good when the instance is created.
        /// </summary>
        string _goodsTypes_Goods = GoodsTypesSE.Good;

        /// <summary>
        /// The base document rows use the invoice row type MTInvoiceBase.MTInvoiceSpecificationRow,
        /// not the return row type held in _mtRetFromCustList.
        /// </summary>
        private List<MTInvoiceBase.MTInvoiceSpecificationRow> _baseDocList;
        private BarButtonItem _barButtonPrintLabel;

        /// <summary>
        /// Report bar buttons for navigation and for the sales-analysis and operation-journal
        /// reports.
        /// </summary>
        private ReportBarButtonItem _barButtonJumpTo;
        private ReportBarButtonItem _barButtonMTSalesAnalysis;
        private ReportBarButtonItem _barButtonBonusOperationJournal;
        private ReportBarButtonItem _barButtonGoodsOperationsJournal;
        private ReportBarButtonItem _barButtonGoodsRetailOperationJournal;
        private ReportBarButtonItem _barButtonPartnerOperationJournal;
        private ReportBarButtonItem _barButtonCashOperationJournal;

        #region Constructors
        /// <summary>
        /// Only the field initializers and the base parameterless constructor run here, and no
        /// document is supplied.
        /// </summary>
        public MTReturnFromCustomerWindow() { }

        /// <summary>
        /// The document goes to the TradeDocumentWindow constructor. The body adds no setup of its
        /// own, so building and filling the controls declared above happens elsewhere.
        /// </summary>
        public MTReturnFromCustomerWindow(MTReturnFromCustomer doc)
            : base(doc)
        {

        }
        #endregion
    }
}
