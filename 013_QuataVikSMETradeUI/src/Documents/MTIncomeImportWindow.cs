/*
 * Holds the state of a document window for MTIncomeImport documents, built on
 * TradeDocumentWindow<MTIncomeImport>. The state covers references to editors, a grid and its
 * columns, toolbar items and tabs, plus values such as the previous currency code, rate and base.
 * Size overrides give a default of 1090 by 600 and a minimum of 700 by 250. One constructor passes
 * a document to the base class and the other does not, and both print hooks answer true.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Documents;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.UI.Services;
using Ardalis.SmartEnum;
using CommunityToolkit.Mvvm.ComponentModel;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Mvvm;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;
using Microsoft.Extensions.DependencyInjection;
using DataProviderTypeSE = QuataVik.SME.Trade.Common.SmartEnums.DataProviderTypeSE;

namespace QuataVik.SME.Trade.UI.Documents;

[DocumentWindow(19)]
public partial class MTIncomeImportWindow : TradeDocumentWindow<MTIncomeImport>
{
    private Button _overHeads;
    private DropDownControl _storage;
    private TextEditExt _barCode;
    private Button _codeEnter;
    private BarEditItemExt _viewAvailAndTurn;

    private PartnerContractGroupControls _supplierContractContainer;
    private PartnerContractGroupControls _customContractContainer;
    private PopupCalcEditExt _customFee;

    private LayoutGroup _infoDisplay;
    private TextEditExt _infoItemName;
    private InfoDisplayControls _infoDisplayControls;

    private TextEditExt _invoiceNumber;
    private ComboBoxEditExt? _comment;
    private DropDownControl? _owner;
    public DropDownControl? _currCode;
    public ExchangeRateControl? _currExChngRate;
    public DropDownControl? _priceListType;

    public DocumentGridControl? _mtIncomeImportGrid;
    private TableView? _mtIncomeImportTableView;

    /// <summary>
    /// Keyed by the pair of good id and barcode, so one good under two barcodes gives two separate
    /// decimal entries.
    /// </summary>
    private Dictionary<(int goodId, string barCode), decimal> _availabilityByGoodId = new();
    private BarEditItemExt? _filteredSearch;
    private BarEditItemExt? _actualQuantitiesCheck;

    public ObservableCollection<MTIncomeImportSpecificationRow>? _mtIncomeImportList;

    /// <summary>
    /// Twenty nullable column references declared in one statement, each null until assigned.
    /// </summary>
    private DocumentGridColumn? _codeCol, _nameCol, _unitCodeCol, _unitBriefCol, _quantityCol, _lastPurchasePriceCol, _variancePercentCol, _priceCol, _summaCol, _customSummaCol, _customPercentCol, _customDutyCol, _vatCol, _vatSummaCol, _useLifeCol, _countryCol, _producerCol, _property1Col, _property2Col, _rowDescCol;

    private PopupCalcEditExt _totalSumma;
    private PopupCalcEditExt _customDuty;
    private PopupCalcEditExt _vatSumma;
    private TextEditExt _trust;
    private DropDownControl _mediator;
    private TextEditExt _machine;
    private TextEditExt _chief;
    private DropDownCommentControl _allower;
    private DropDownCommentControl _response;

    private DXTabControl? _tabs;
    private int _priceListTabControlIndex;

    /// <summary>
    /// Default width and height here, with the minimums just below, so the window starts at 1090 by
    /// 600 and cannot shrink below 700 by 250.
    /// </summary>
    protected override double WidthValue => 1090;
    protected override double HeightValue => 600;
    protected override double MinWidthValue => 700;
    protected override double MinHeightValue => 250;

    protected bool InfoPanelCollapsed;

    private bool _isChanged = true;
    /// <summary>
    /// Rate and base both start at 1 rather than the decimal default of 0.
    /// </summary>
    private decimal _oldDocCurrExChngRate = 1;
    private decimal _oldDocCurrExChngBase = 1;
    private SafeDocumentEventHandler<FocusedRowHandleChangedEventArgs>? _focusedRowHandleChangedEvent;
    private bool _isAskQuestionConfirmSummChange = true;
    private string? _oldDocCurrCode;

    public int _maxRowID;
    private decimal _mTradeConstVAT;
    /// <summary>
    /// Runs once per window instance as a field initializer, before either constructor body, so a
    /// permission change made later is not seen by this window.
    /// </summary>
    private bool _showCostCalculationReport = UserAccessService.GetProviderPermission(DataProviderTypeSE.GoodsCostCalculation).AllowView;
    /// <summary>
    /// Likewise read once when the window object is created.
    /// </summary>
    private string _rowAddMode = ParametersService.ScannerMode();

    private bool _showLastPurchasePrices;

    private ReportBarButtonItem _barButtonJumpTo;
    private ReportBarButtonItem _barButtonGoodsOperationsJournal;
    private ReportBarButtonItem _barButtonPartnerOperationJournal;
    protected event RowInfoChangeEventHandler? RowInfoChange;

    /// <summary>
    /// These six toolbar items are created with the window object, so they are never null, unlike
    /// the nullable toolbar fields above.
    /// </summary>
    private BarButtonItem _barButtonDocumentSettings = new();
    private BarSubItem _barSubItemActions = new();
    private BarButtonItem _barButtonPrintLabel = new();
    private BarButtonItem _barButtonPriceFormation = new();
    private BarButtonItem _barButtonImportFromFile = new();
    private BarSubItem _barSubItemJournals = new();

    /// <summary>
    /// Leaves the document to the base class's parameterless constructor.
    /// </summary>
    public MTIncomeImportWindow() { }

    /// <summary>
    /// Hands the given document to the base class constructor.
    /// </summary>
    public MTIncomeImportWindow(MTIncomeImport doc) : base(doc) { }

    protected override bool AllowPrint()
    {
        return true;
    }

    /// <summary>
    /// Answers true just as AllowPrint does, so a document that is still new gets the same answer.
    /// </summary>
    protected override bool AllowPrintOnNew()
    {
        return true;
    }
}
