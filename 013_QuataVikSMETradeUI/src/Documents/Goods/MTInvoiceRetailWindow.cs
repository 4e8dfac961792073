/*
 * Declares the document window for MTInvoiceRetail on top of the shared MTInvoiceBaseWindow, and
 * stores references to what the window uses. These include the header editors for supplier, buyer,
 * tax invoice, authorization, currency, VAT and deal type; the specification grid with its columns
 * and row collection; and the tab control and toolbar items. Several settings are read from
 * ParametersService when each instance is created. Both constructors only forward to the base
 * window.
 */
using System;
using System.Collections.ObjectModel;
using System.Drawing.Text;
using System.Reflection.Emit;
using System.Runtime;
using System.Windows;
using System.Windows.Media.Converters;
using System.Windows.Threading;
using QuataVik.SME.Client;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Documents;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using DevExpress.Mvvm.Native;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;

namespace QuataVik.SME.Trade.UI.Documents.Goods;

[DocumentWindow(21)]
public partial class MTInvoiceRetailWindow : MTInvoiceBaseWindow<MTInvoiceRetail>
{
	private DropDownCommentControl _baseDocumentControl;

	public DropDownControl _storage;

	private TextEditExt _barCode;

	private System.Windows.Controls.Button _codeEnter;

	private PartnerContractGroupControls _partnerContractContainer;

	private DropDownControl _exportedType;

	private TextEditExt _taxInvoiceSeries;

	private ButtonEditExt _taxInvoiceNumber;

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

	private DropDownControl _currCode;

	public DropDownControl _vatType;

	public DropDownControl _dealType;

	private string _dealTypeKey;

	public PopupCalcEditExt _discountPercent;

	private PopupCalcEditExt _vatSumma;

	private PopupCalcEditExt _totalSumma;

	private BarEditItemExt _viewAvailAndTurn;

	private BarEditItemExt _complect;

	private BarEditItemExt _discount;

	private BarEditItemExt _filteredSearch;

	private BarEditItemExt _actualQuantitiesCheck;

	public DocumentGridControl _invoiceRetailGrid;

	private TableView _invoiceRetailTableView;

	/// <summary>
	/// Rows of the specification grid; as an ObservableCollection it raises change notifications on
	/// add, remove and replace, so a view bound to it follows those edits.
	/// </summary>
	public ObservableCollection<MTInvoiceRetailSpecificationRow> _invoicesRetailList;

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

	private DXTabControl _tabs;

	/// <summary>
	/// Position of a tab inside _tabs; it starts at 0 until something assigns it.
	/// </summary>
	private int _priceListTabControlIndex;

	private BarButtonItem _barButtonImportFromFile;

	private ReportBarButtonItem _barButtonJumpTo;

	private ReportBarButtonItem _barButtonMTSalesAnalysis;

	private ReportBarButtonItem _barButtonGoodsOperationsJournal;

	private ReportBarButtonItem _barButtonGoodsRetailOperationsJournal;

	private ReportBarButtonItem _barButtonPartnerOperationJournal;

	private SafeDocumentEventHandler<EditValueChangedEventArgs> _discountPercentEventHandler;

	/// <summary>
	/// Starts false for every new window.
	/// </summary>
	private bool _validateTotalSumm;

	/// <summary>
	/// Starts at 0.
	/// </summary>
	public int _maxRowID;

	protected TradeDocument _baseDocument;

	public decimal UsedDiscount;

	/// <summary>
	/// Auto-property with no initializer, so environmental fees start switched off (false) for each
	/// window.
	/// </summary>
	public bool _useEnvFees { get; set; }

	/// <summary>
	/// Created eagerly, so each window instance gets its own submenu object even before any items
	/// are added.
	/// </summary>
	private BarSubItem _barSubItemActions = new BarSubItem();

	private BarSubItem _barSubItemJournals = new BarSubItem();

	/// <summary>
	/// Starts as Guid.Empty.
	/// </summary>
	private Guid _baseISN = Guid.Empty;

	/// <summary>
	/// This and the next four initializers run once per window instance, before the base
	/// constructor is entered. Each window therefore keeps the parameter values that were current
	/// when it was created.
	/// </summary>
	private bool _useDiscount = ParametersService.DiscountUse();

	private bool _allowChangeSalePrices = ParametersService.AllowChangeSalePrices();

	private bool _allowChangeDiscountPrices = ParametersService.AllowChangeDiscountPrice();

	/// <summary>
	/// Default sale price list type as a string taken from ParametersService.
	/// </summary>
	private string _priceListType = ParametersService.DefaultSalePrice();

	/// <summary>
	/// Scanner mode string taken from ParametersService.
	/// </summary>
	private string _rowAddMode = ParametersService.ScannerMode();

	/// <summary>
	/// Has no body, but the field initializers above still run before the implicit call to the base
	/// parameterless constructor.
	/// </summary>
	public MTInvoiceRetailWindow()
	{
	}

	/// <summary>
	/// Hands doc to the base window; the ParametersService fields are already filled by the time
	/// the base constructor runs.
	/// </summary>
	public MTInvoiceRetailWindow(MTInvoiceRetail doc): base(doc)
	{
	}
}
