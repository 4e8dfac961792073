/*
 * Builds the party-selection dialog for a goods document by copying settings and shared objects
 * from the document window that opens it. One constructor exists for each of five parent window
 * types: move with confirmation, move, expense, complectation and return to supplier. Each
 * constructor follows the same order: it builds the XAML controls, reads date, storage and pricing
 * settings from the parent into private fields, and keeps the parent's row list and grid. It then
 * fills its own list with clones of the parent's selected parties, sets the parent as Owner,
 * records the optional source row, and finally calls InnerInitialize.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Trade.UI.Documents;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Documents;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.Documents.Goods;
using DevExpress.Data;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace QuataVik.SME.Trade.UI.OtherWindows
{
    public partial class GoodsSelectPartyWindow : ThemedWindow
    {
        #region Constructor

        /// <summary>
        /// Opened from a move-with-confirmation document; sourceRow is optional, and when omitted
        /// the dialog records that no source row was given.
        /// </summary>
        public GoodsSelectPartyWindow(DialogWindowMode mode, MTMoveWithConfirmationWindow moveWithConfirmationWindow,
            MTMoveWithConfirmationWindow.MTMoveSpecificationRow sourceRow = null)
        {
            // InitializeComponent runs before anything else so the XAML-declared controls exist
            // before any field or later initialization refers to them.
            InitializeComponent();

            #region Инициализация приватных переменных

            _mode = mode;
            _distrByFEFO = moveWithConfirmationWindow._distributeByFEFO;
            _docDate = moveWithConfirmationWindow._date.EditValue.Value;
            _docStorage = moveWithConfirmationWindow._storageExpense.Code;
            _storageRetail = moveWithConfirmationWindow._storageExpenseIsRetail;
            _storageIncomeRetail = moveWithConfirmationWindow._storageIncomeIsRetail;
            _priceListType = moveWithConfirmationWindow._pricesTypes.Code;
            // The permission to change sale prices comes from application parameters, not from the
            // parent window.
            _allowChangeSalePrices = Settings.ParametersService.AllowChangeSalePrices();

            // Move documents use a fixed VAT type and the AMD currency code instead of reading
            // them from the parent, unlike the return-to-supplier constructor.
            _vatType = "2";
            _currCode = "AMD";

            // True only when the document is already saved and its state is neither Draft nor
            // Deleted; for example, a saved Draft gives false, and an unsaved document gives false
            // whatever its state.
            _storedInDbAndAlsoNotIsDraft = moveWithConfirmationWindow.PO.StoredInDb && moveWithConfirmationWindow.PO.State != DocumentStateSE.Draft.Value
                            && !(moveWithConfirmationWindow.PO.State == DocumentStateSE.Deleted.Value);
            
            // The parent's current highest row id is copied as a plain value at construction time.
            _maxRowId = moveWithConfirmationWindow._maxRowID;

            // The parent's row list, grid and window object are kept as fields so later code can
            // reach the parent's rows and grid.
            _mtMoveWithConfirmationList = moveWithConfirmationWindow._mtMoveWithConfirmationList;

            _mtDocGrid = moveWithConfirmationWindow._mtMoveWithConfirmationGrid;

            _mtMoveWithConfirmation = moveWithConfirmationWindow;
            
            #region Инициализация списка выбранных партий
            
            // A new list is created and filled with Clone() results rather than reusing the
            // parent's list, so adding or removing entries here leaves the parent's list object
            // unchanged.
            _mtExpDocSelectedPartiesList = [];
            foreach (var selectedParty in moveWithConfirmationWindow.PO.MTExpDocSelectedPartiesList)
            {
                _mtExpDocSelectedPartiesList.Add(selectedParty.Clone());
            }
            
            #endregion

            _docType = moveWithConfirmationWindow.PO.POType;

            // Setting Owner ties the dialog to the parent in WPF, so it stays above the parent and
            // is minimized and closed along with it.
            Owner = moveWithConfirmationWindow;

            _mtMoveWithConfirmationSourceRow = sourceRow;
            // This flag is computed once here, so it does not change if the source row field is
            // replaced later.
            _sourceRowIsNull = _mtMoveWithConfirmationSourceRow == null;

            #endregion

            // InnerInitialize runs last, once every field this constructor sets has been assigned.
            InnerInitialize();
        }

        /// <summary>
        /// Same sequence as the move-with-confirmation constructor, but reads from a plain move
        /// window and stores its list, grid and source row in the move-specific fields.
        /// </summary>
        public GoodsSelectPartyWindow(DialogWindowMode mode, MTMoveWindow moveWindow,
            MTMoveWindow.MTMoveSpecificationRow sourceRow = null)
        {
            InitializeComponent();

            #region Инициализация приватных переменных

            _mode = mode;
            _distrByFEFO = moveWindow._distributeByFEFO;
            _docDate = moveWindow._date.EditValue.Value;
            _docStorage = moveWindow._storageExpense.Code;
            _storageRetail = moveWindow._storageExpenseIsRetail;
            _storageIncomeRetail = moveWindow._storageIncomeIsRetail;
            _priceListType = moveWindow._pricesTypes.Code;
            _allowChangeSalePrices = Settings.ParametersService.AllowChangeSalePrices();

            _vatType = "2";
            _currCode = "AMD";

            _storedInDbAndAlsoNotIsDraft = moveWindow.PO.StoredInDb && moveWindow.PO.State != DocumentStateSE.Draft.Value
                            && !(moveWindow.PO.State == DocumentStateSE.Deleted.Value);
            
            _maxRowId = moveWindow._maxRowID;

            _mtMoveList = moveWindow._mtMoveList;

            _mtDocGrid = moveWindow._mtMoveGrid;

            _mtMove = moveWindow;

            #region Инициализация списка выбранных партий

            _mtExpDocSelectedPartiesList = [];
            foreach (var selectedParty in moveWindow.PO.MTExpDocSelectedPartiesList)
            {
                _mtExpDocSelectedPartiesList.Add(selectedParty.Clone());
            }

            #endregion

            _docType = moveWindow.PO.POType;

            Owner = moveWindow;

            _mtMoveSourceRow = sourceRow;
            _sourceRowIsNull = _mtMoveSourceRow == null;

            #endregion

            InnerInitialize();
        }

        /// <summary>
        /// The expense constructor assigns no price list type, VAT type, currency or retail flags;
        /// it reads only FEFO distribution, storage, date and the shared list and grid from the
        /// expense window.
        /// </summary>
        public GoodsSelectPartyWindow(DialogWindowMode mode, MTExpenseWindow expenseWindow,
            MTExpenseWindow.MTExpenseSpecificationRow sourceRow = null)
        {
            InitializeComponent();

            #region Инициализация приватных переменных

            // The expense window is stored first here, but only the field assignments matter, and
            // InnerInitialize still runs after all of them.
            _mtExpense = expenseWindow;

            _distrByFEFO = expenseWindow._distributeByFEFO;

            _mode = mode;
            _docStorage = expenseWindow._storage.Code;
            _allowChangeSalePrices = Settings.ParametersService.AllowChangeSalePrices();

            _storedInDbAndAlsoNotIsDraft = expenseWindow.PO.StoredInDb && expenseWindow.PO.State != DocumentStateSE.Draft.Value
                            && !(expenseWindow.PO.State == DocumentStateSE.Deleted.Value);
            
            _maxRowId = expenseWindow._maxRowID;

            _mtExpenseList = expenseWindow._mtExpenseList;

            _mtDocGrid = expenseWindow._mtExpenseGrid;

            #region Инициализация списка выбранных партий

            _mtExpDocSelectedPartiesList = [];
            foreach (var selectedParty in expenseWindow.PO.MTExpDocSelectedPartiesList)
            {
                _mtExpDocSelectedPartiesList.Add(selectedParty.Clone());
            }

            #endregion

            _docType = expenseWindow.PO.POType;
            _docDate = expenseWindow._date.EditValue.Value;

            Owner = expenseWindow;

            _mtExpenseSourceRow = sourceRow;
            _sourceRowIsNull = _mtExpenseSourceRow == null;

            #endregion

            InnerInitialize();
        }

        /// <summary>
        /// The complectation constructor reads the complect code from the parent and sets no FEFO,
        /// price list, VAT or currency fields.
        /// </summary>
        public GoodsSelectPartyWindow(DialogWindowMode mode, MTComplectationWindow complectationWindow,
            MTComplectationWindow.MTComplectationSpecificationRow sourceRow = null)
        {
            InitializeComponent();

            #region Инициализация приватных переменных

            _mode = mode;
            _mtComplectation = complectationWindow;
            _docDate = complectationWindow._date.EditValue.Value;
            _docStorage = complectationWindow._storageExpense.Code;
            // The expense storage is marked as not retail here, while the move constructors read
            // this flag from the parent window.
            _storageRetail = false;

            // The complect code is captured only by this constructor.
            _complectCode = complectationWindow._complect.Code;

            _storedInDbAndAlsoNotIsDraft = complectationWindow.PO.StoredInDb && complectationWindow.PO.State != DocumentStateSE.Draft.Value
                            && !(complectationWindow.PO.State == DocumentStateSE.Deleted.Value);
            
            _maxRowId = complectationWindow._maxRowID;

            // Complectation works on the parent's complect parts list and grid, which play the
            // role of the document rows here.
            _mtComplectationList = complectationWindow._mtComplectPartsList;

            _mtDocGrid = complectationWindow._mtComplectPartsGrid;

            #region Инициализация списка выбранных партий

            _mtExpDocSelectedPartiesList = [];
            foreach (var selectedParty in complectationWindow.PO.MTExpDocSelectedPartiesList)
            {
                _mtExpDocSelectedPartiesList.Add(selectedParty.Clone());
            }

            #endregion

            _docType = complectationWindow.PO.POType;

            Owner = complectationWindow;

            _mtComplectationSourceRow = sourceRow;
            _sourceRowIsNull = _mtComplectationSourceRow == null;

            #endregion

            InnerInitialize();
        }

        /// <summary>
        /// The return-to-supplier constructor is the only one that reads currency, VAT type and
        /// discount settings from its parent window.
        /// </summary>
        public GoodsSelectPartyWindow(DialogWindowMode mode, MTReturnToSupplierWindow returnToSupplierWindow,
            MTReturnToSupplierWindow.MTRetToSupSpecificationRow sourceRow = null)
        {
            InitializeComponent();

            #region Инициализация приватных переменных

            _mode = mode;
            _mtReturnToSupplier = returnToSupplierWindow;
            _docDate = returnToSupplierWindow._date.EditValue.Value;
            _docStorage = returnToSupplierWindow._storage.Code;
            // Currency, price list type and VAT type all come from the parent's selectors, not
            // fixed values.
            _currCode = returnToSupplierWindow._currCode.Code;
            _priceListType = returnToSupplierWindow._priceListType.Code;
            _vatType = returnToSupplierWindow._vatType.Code;

            // VAT counts as enabled only when the VAT type code is "1" or "2"; any other code
            // leaves it disabled.
            _vatEnabled = _vatType.InList("1", "2");
            _docDiscountPercent = returnToSupplierWindow._discountPercent.Value;
            // _useDiscount comes from the application parameter allowing discounts in purchases,
            // while _usedDiscount holds the parent window's own discount flag; the two are kept
            // separately.
            _useDiscount = Settings.ParametersService.AllowDiscountInPurchase();
            _usedDiscount = returnToSupplierWindow._useDiscount;

            _storedInDbAndAlsoNotIsDraft = returnToSupplierWindow.PO.StoredInDb && returnToSupplierWindow.PO.State != DocumentStateSE.Draft.Value
                            && !(returnToSupplierWindow.PO.State == DocumentStateSE.Deleted.Value);

            _maxRowId = returnToSupplierWindow._maxRowID;

            _mtReturnToSupplierList = returnToSupplierWindow._mtRetToSupList;

            _mtDocGrid = returnToSupplierWindow._mtRetToSupGrid;

            #region Инициализация списка выбранных партий

            _mtExpDocSelectedPartiesList = [];
            foreach (var selectedParty in returnToSupplierWindow.PO.MTExpDocSelectedPartiesList)
            {
                _mtExpDocSelectedPartiesList.Add(selectedParty.Clone());
            }

            #endregion
            
            _docType = returnToSupplierWindow.PO.POType;

            Owner = returnToSupplierWindow;

            _mtReturnToSupplierSourceRow = sourceRow;
            // A null sourceRow, the default, leaves _sourceRowIsNull true, the same rule as in the
            // other constructors.
            _sourceRowIsNull = _mtReturnToSupplierSourceRow == null;

            #endregion

            // Called after Owner and the source row are set, so InnerInitialize can read both.
            InnerInitialize();
        }
    }
    #endregion
}
