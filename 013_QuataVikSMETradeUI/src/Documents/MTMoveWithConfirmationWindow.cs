/*
 * Holds the state of a partial document window for MTMoveWithConfirmation documents. That state
 * covers editor controls for header fields, a grid with its columns and the row collection behind
 * it, toolbar and journal items, and flags and caches. Fixed size overrides open the window at 890
 * by 480 and keep it from shrinking below 890 by 250. There are two constructors: one takes no
 * document, and the other hands the document to the TradeDocumentWindow base. Neither constructor
 * does anything of its own.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;

using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;

using QuataVik.SME.Common;

// ReSharper disable AsyncVoidEventHandlerMethod
// ReSharper disable SwitchStatementHandlesSomeKnownEnumValuesWithDefault
// ReSharper disable InconsistentNaming

namespace QuataVik.SME.Trade.UI.Documents
{
    using Common;

    /// <summary>
    /// Перемещение с подтверждением
    /// </summary>
    [DocumentWindow(39)]
    public partial class MTMoveWithConfirmationWindow : TradeDocumentWindow<MTMoveWithConfirmation>
    {
        private DropDownCommentControl _baseDocumentControl;
        public DropDownControl _storageExpense;
        public TextEditExt _status;
        private DropDownControl _storageIncome;
        private CheckEditExt _confirmed;
        public DropDownControl _pricesTypes;
        private ComboBoxEditExt _comment;
        private DropDownControl _owner;
        private TextEditExt _barCode;
        private System.Windows.Controls.Button _codeEnter;
        public DocumentGridControl _mtMoveWithConfirmationGrid;
        private TableView _mtMoveWithConfirmationTableView;
        private BarEditItemExt _filteredSearch;
        private BarEditItemExt _actualQuantitiesCheck;
        /// <summary>
        /// Typed as the nested MTMoveSpecificationRow class. It starts null, and because it is
        /// public, code outside the window can replace or read it directly.
        /// </summary>
        public ObservableCollection<MTMoveWithConfirmationWindow.MTMoveSpecificationRow> _mtMoveWithConfirmationList;
        private DocumentGridColumn _mtCodeCol;
        private DocumentGridColumn _quantityCol;
        private DocumentGridColumn _actualQuantityCol;
        private DocumentGridColumn _varianceQuantityCol;
        private DocumentGridColumn _unitCodeCol;
        private DocumentGridColumn _priceCol;
        private DocumentGridColumn _summaCol;
        private DocumentGridColumn _partyCol;
        private TextEditExt _chiefAcc;
        private DropDownCommentControl _mediator;
        private DropDownCommentControl _allower;
        private TextEditExt _supBookN;
        private DropDownControl _exportedType;
        private PopupCalcEditExt _bookPage;
        private PopupCalcEditExt _bookRow;
        private TextEditExt _taxInvoiceSeries;
        private TextEditExt _taxInvoiceNumber;
        private DateEditControl _taxInvoiceDate;
        private ComboBoxEditExt _transportationMethod;
        private CheckEditExt _motorVehicle;
        private TextEditExt _brand;
        private TextEditExt _licensePlate;

        private Guid _baseISN = Guid.Empty;
        /// <summary>
        /// Created at declaration with target-typed new, so it is non-null from construction,
        /// unlike the other bar items, which start null.
        /// </summary>
        private BarSubItem _barSubItemActions = new();
        private bool _isChanged = true;
        /// <summary>
        /// Readonly and initialised to true; only a constructor could change it, and neither
        /// constructor here does.
        /// </summary>
        private readonly bool _isAskQuestionConfirmSummChange = true;

        private bool _storageExpenseAvailable;
        private bool _storageIncomeAvailable;

        /// <summary>
        /// Default width equals the minimum width of 890, so the window can grow wider but never
        /// narrower than it opens, while height may shrink from 480 down to 250.
        /// </summary>
        protected override double WidthValue => 890.0;

        protected override double HeightValue => 480.0;

        protected override double MinWidthValue => 890.0;

        protected override double MinHeightValue => 250.0;

        /// <summary>
        /// Declared nullable, so it stays null until a handler is attached and must be raised with
        /// a null check or ?.Invoke.
        /// </summary>
        protected event RowInfoChangeEventHandler? RowInfoChange;


        /// <summary>
        /// Панель журналов.
        /// </summary>
        private BarSubItem _barSubItemJournals;

        /// <summary>
        /// Кнопка "Импорт из файла".
        /// </summary>
        private BarButtonItem _barButtonImportFromFile;

        /// <summary>
        /// Кнопка "Печать ценников".
        /// </summary>
        private BarButtonItem _barButtonPrintLabel;

        /// <summary>
        /// Кнопка "передач в ценообразование".
        /// </summary>
        private BarButtonItem _barButtonPriceFormation;

        private ReportBarButtonItem _barButtonJumpTo;
        private ReportBarButtonItem _barButtonGoodsOperationsJournal;
        private ReportBarButtonItem _barButtonGoodsRetailOperationJournal;
        private TextEditExt _infoItemName;
        private InfoDisplayControls _infoDisplayControls;
        private LayoutGroup _infoDisplay;
        private SafeDocumentEventHandler<FocusedRowHandleChangedEventArgs> _focusedRowHandleChangedEvent;

        /// <summary>
        /// Кнопка "Настройка документа"
        /// </summary>
        private BarButtonItem _barButtonDocumentSettings;

        public bool _storageExpenseIsRetail;
        public bool _distributeByFEFO;
        public bool _storageIncomeIsRetail;

        private bool _showStocktakingColumns;
        public int _maxRowID = 0;
        private TradeDocument uj;

        /// <summary>
        /// Keyed by the pair of goods code and party, so the same code under two parties gives two
        /// separate entries. The [] collection expression makes it an empty, non-null dictionary
        /// from the start.
        /// </summary>
        private Dictionary<(int mtCode, string party), decimal> _availabilityByGoodId = [];

        /// <summary>
        /// Adds nothing beyond the field initialisers and the base's parameterless constructor.
        /// </summary>
        public MTMoveWithConfirmationWindow()
        {
        }

        /// <summary>
        /// Passes the document to the base constructor. Field initialisers such as the empty
        /// dictionary and the bar sub-item run before that base call.
        /// </summary>
        public MTMoveWithConfirmationWindow(MTMoveWithConfirmation doc) : base(doc)
        {
        }
    }
}
