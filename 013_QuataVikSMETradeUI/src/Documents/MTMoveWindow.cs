/*
 * Holds the state of a window that edits an MTMove document on top of TradeDocumentWindow. It
 * keeps references to the header editors, the specification grid with its columns and toolbar
 * items, and the editable rows. It also sets the window's default and minimum size. Both
 * constructors add nothing to the base constructor they call.
 */
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
namespace QuataVik.SME.Trade.UI.Documents;
[DocumentWindow(10)]
public partial class MTMoveWindow : TradeDocumentWindow<QuataVik.SME.Trade.Common.Models.Documents.MTMove>
{
    private QuataVik.SME.Core.UI.Controls.DropDownCommentControl _baseDocumentControl;
    public QuataVik.SME.Core.UI.Controls.DropDownControl _storageExpense;
    private QuataVik.SME.Core.UI.Controls.DropDownControl _storageIncome;
    public QuataVik.SME.Core.UI.Controls.DropDownControl _pricesTypes;
    private QuataVik.SME.Core.UI.Controls.ComboBoxEditExt _comment;
    private QuataVik.SME.Core.UI.Controls.DropDownControl _owner;
    private QuataVik.SME.Core.UI.Controls.TextEditExt _barCode;
    private Button _codeEnter;
    
    public QuataVik.SME.Core.UI.Controls.DocumentGridControl _mtMoveGrid;
    private TableView _mtMoveTableView;
    private QuataVik.SME.Core.UI.Controls.BarEditItemExt _filteredSearch;
    private QuataVik.SME.Core.UI.Controls.BarEditItemExt _actualQuantitiesCheck;
    
    /// <summary>
    /// Being an ObservableCollection, adding or removing rows raises change notifications that
    /// bound views can react to.
    /// </summary>
    public ObservableCollection<MTMoveSpecificationRow> _mtMoveList;
    
    private QuataVik.SME.Core.UI.Controls.DocumentGridColumn _mtCodeCol;
    private QuataVik.SME.Core.UI.Controls.DocumentGridColumn _quantityCol;
    private QuataVik.SME.Core.UI.Controls.DocumentGridColumn _unitCodeCol;
    private QuataVik.SME.Core.UI.Controls.DocumentGridColumn _priceCol;
    private QuataVik.SME.Core.UI.Controls.DocumentGridColumn _summaCol;
    private QuataVik.SME.Core.UI.Controls.DocumentGridColumn _partyCol;
    private QuataVik.SME.Core.UI.Controls.TextEditExt _chiefAcc;
    private QuataVik.SME.Core.UI.Controls.DropDownCommentControl _mediator;
    private QuataVik.SME.Core.UI.Controls.DropDownCommentControl _allower;
    private QuataVik.SME.Core.UI.Controls.TextEditExt _supBookN;
    private QuataVik.SME.Core.UI.Controls.DropDownControl _exportedType;
    private QuataVik.SME.Core.UI.Controls.PopupCalcEditExt _bookPage;
    private QuataVik.SME.Core.UI.Controls.PopupCalcEditExt _bookRow;
    private QuataVik.SME.Core.UI.Controls.TextEditExt _taxInvoiceSeries;
    private QuataVik.SME.Core.UI.Controls.TextEditExt _taxInvoiceNumber;
    private QuataVik.SME.Core.UI.Controls.DateEditControl _taxInvoiceDate;
    private QuataVik.SME.Core.UI.Controls.ComboBoxEditExt _transportationMethod;
    private QuataVik.SME.Core.UI.Controls.CheckEditExt _motorVehicle;
    private QuataVik.SME.Core.UI.Controls.TextEditExt _brand;
    private QuataVik.SME.Core.UI.Controls.TextEditExt _licensePlate;
    public bool _storageExpenseIsRetail;
    public bool _storageIncomeIsRetail;
    /// <summary>
    /// Readonly, so it can be set only here or in a constructor; both constructors shown leave it
    /// at true.
    /// </summary>
    private readonly bool _isAskQuestionConfirmSummChange = true;
    
    /// <summary>
    /// Nullable, so it has a third, unset state next to true and false, and starts in that state.
    /// </summary>
    private bool? _createForSurplus = null;
    private BarSubItem _barSubItemJournals;
    /// <summary>
    /// Created when the window is constructed, unlike _barSubItemJournals, which stays null until
    /// assigned.
    /// </summary>
    private BarSubItem _barSubItemActions = new BarSubItem();
    private BarButtonItem _barButtonImportFromFile;
    private BarButtonItem _barButtonPrintLabel;
    private BarButtonItem _barButtonPriceFormation;
    
    /// <summary>
    /// Starts as true, so a new window counts as changed before any edit.
    /// </summary>
    private bool _isChanged = true;
    private ReportBarButtonItem _barButtonJumpTo;
    private ReportBarButtonItem _barButtonGoodsOperationsJournal;
    private ReportBarButtonItem _barButtonGoodsRetailOperationJournal;
    private TextEditExt _infoItemName;
    private InfoDisplayControls _infoDisplayControls;
    private LayoutGroup _infoDisplay;
    
    /// <summary>
    /// Stays null until a handler is assigned, so any use must allow for null.
    /// </summary>
    private SafeDocumentEventHandler<FocusedRowHandleChangedEventArgs>? _focusedRowHandleChangedEvent;
    private BarButtonItem _barButtonDocumentSettings;
    
    public bool _distributeByFEFO;
    public int _maxRowID;
    /// <summary>
    /// Guid.Empty until a real identifier is assigned.
    /// </summary>
    private Guid _baseISN = Guid.Empty;
    
    protected override double WidthValue => 890;
    protected override double HeightValue => 480;
    /// <summary>
    /// Equal to the default width of 890, so the window can never be made narrower than it opens.
    /// Its height can shrink from 480 down to 250.
    /// </summary>
    protected override double MinWidthValue => 890;
    protected override double MinHeightValue => 250;
    
    private TradeDocument _baseDocument;
    /// <summary>
    /// Keyed by the pair of good id and storage code, so one good gets a separate amount per
    /// storage. For example, (5, "A") and (5, "B") are two entries, and the tuple key compares both
    /// parts by value.
    /// </summary>
    private Dictionary<(int goodId, string storageCode), decimal> _availabilityByGoodId = new();
    
    protected event RowInfoChangeEventHandler RowInfoChange;
    
    /// <summary>
    /// Takes no document and runs only the base class's parameterless constructor.
    /// </summary>
    public MTMoveWindow()
    {
    }
    
    /// <summary>
    /// Hands the document straight to the base constructor without any further setup.
    /// </summary>
    public MTMoveWindow(QuataVik.SME.Trade.Common.Models.Documents.MTMove doc) : base(doc)
    {
    }
}
