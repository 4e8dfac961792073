/*
 * Lets the POS window resume a deferred draft document, restore the last auto-saved one, validate
 * and store the current sale, and keep a local auto-save copy in step. OnContinueSaleButtonClick
 * lists the current shift's drafts from the local database when offline or the server journal when
 * online, loads the chosen one as a sale or a return and records it in _lastAutoSavedDocument.
 * InnerAutoSave later refills that same document, or replaces it with a new one of the matching
 * type, and stores it locally as a draft, while DeleteAutoSavedDocument clears both the field and
 * the local copies. SaveSaleDocument runs ValidateSaleFromUI before InnerSave and can then reset
 * the window. The methods share _docIsSale, _baseDocISN, _materialsRowsList and
 * _lastAutoSavedDocument, which decide both the header captions and the document type that is
 * saved.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Core.UI.SmartEnums;
using QuataVik.SME.Trade.Client.Data.Reports;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.UI.DataViewDataProvider.Offline;
using QuataVik.SME.Trade.UI.Documents.Base;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Trade.UI.SmartEnums;
using DevExpress.Xpf.Grid;
using System;
using System.Data;
using System.IO.Ports;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Media;
using Application = System.Windows.Application;
using Binding = System.Windows.Data.Binding;
using Button = System.Windows.Controls.Button;
using CheckBox = System.Windows.Controls.CheckBox;
using MessageBox = System.Windows.MessageBox;
using TextBox = System.Windows.Controls.TextBox;
using Timer = System.Threading.Timer;
using Window = System.Windows.Window;
using Clipboard = System.Windows.Forms.Clipboard;

namespace QuataVik.SME.Trade.UI.Documents.Goods
{
    public partial class SaleWindow : BasePOSSaleWindow, IScanable, IMagneticCardReadable
    {
        /// <summary>
        /// Resumes a draft of the current cashier shift, but only when the POS continue-button
        /// parameter is on. The work runs in a fixed order: check the shift and the empty item
        /// list, pause auto-saving and drop the local auto-saved copy, let the cashier pick a
        /// draft, load it as a sale or a return, refresh totals and payments, and finally restart
        /// auto-saving.
        /// </summary>
        private void OnContinueSaleButtonClick()
        {
            if (QuataVik.SME.Trade.Common.Parameters.ParametersExtensions.POSContinueShowButton(Settings.ParametersService))
            {
                if (!ValidateIsCashierShiftOpen())
                {
                    return;
                }

                // This throws instead of returning, so the cashier gets a message to store or
                // defer the items already entered, and a sale in progress is never overwritten by
                // the loaded draft.
                if (_materialsRowsList.Count > 0)
                {
                    throw new ASException(Trade.Common.Resources.BeforContinueStoreOrDefer);
                }

                // Auto-saving is paused for the whole pick-and-load sequence. It is resumed only
                // at the end, once a document has been loaded.
                StopAutoSaveTimer();

                DeleteAutoSavedDocument();

                // The end of the date range comes from the time text in the status bar, not from
                // the system clock. The start is the shift begin date when it is known, otherwise
                // the same day, so only drafts of the current period are listed.
                var toDate = StatusBar.TB_Time.Text.ToDateOnly();

                // Guid.Empty in _deferredISN means nothing was selected. Both pickers set it only
                // when the user confirms and a row is present, and the check after the pickers
                // relies on that.
                short deferredDocType = 0;
                _deferredISN = Guid.Empty;

                // Both data sources use the same filter: date range, default cash desk, current
                // shift number, draft state and a fixed currency code. Offline the local list is
                // ordered newest first.
                if (Settings.IsOffline)
                {
                    var dataView = new LocalDBDocuments
                    {
                        StartDate = _shiftBeginDate.HasValue ? Convert.ToDateTime(_shiftBeginDate).ToDateOnly() : toDate,
                        EndDate = toDate,
                        CurrCode = "AMD",
                        CashDeskCode = _defaultCash,
                        CashierShiftNumber = _currentShiftNum,
                        DocumentState = Trade.Common.SmartEnums.DocumentStateSE.Draft.Value,
                        OrderByAscedning = false
                    };

                    var deferredDocsTouchDialog = new TouchGridControlWithExtraButtons<LocalDBDocumentsDataProvider.DataRow>(this, dataView, "DeferedDocsTouchDialog");

                    // Touch screen modes use the touch grid dialog. Keyboard mode uses a
                    // ModalBrowser centred on screen and owned by this window's owner.
                    if (TouchMode != POSScreenModesSE.Keyboard.Value)
                    {
                        if ((bool)deferredDocsTouchDialog.ShowDialog() && (deferredDocsTouchDialog.SelectedRow is object))
                        {
                            _deferredISN = deferredDocsTouchDialog.SelectedRow.ISN;
                            deferredDocType = deferredDocsTouchDialog.SelectedRow.DocType;
                        }
                    }
                    else
                    {
                        var modalBrowser = new ModalBrowser(dataView, false, false)
                        {
                            Owner = this.Owner,
                            WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen
                        };

                        if (modalBrowser.Show(false))
                        {
                            // The chosen row is taken by its index from the browser's data view
                            // and cast to the local-database row type.
                            var curRow = (LocalDBDocumentsDataProvider.DataRow)modalBrowser.DataView.Data[modalBrowser.SelectedRowIndex];

                            if (curRow is object)
                            {
                                deferredDocType = curRow.DocType;
                                _deferredISN = curRow.ISN;
                            }
                        }
                    }
                }
                else
                {
                    // The online source is the documents journal in deferred-document report mode.
                    // It filters by DocState.ValueUI, while the offline view uses
                    // DocumentState.Value.
                    var dataView = new DocumentsJournal(this, Trade.Common.SmartEnums.ReportTypesSE.DeferredDocument, null)
                    {
                        StartDate = _shiftBeginDate.HasValue ? Convert.ToDateTime(_shiftBeginDate).ToDateOnly() : toDate,
                        EndDate = toDate,
                        CurrCode = "AMD",
                        CashCode = _defaultCash,
                        ShiftNumber = _currentShiftNum,
                        DocState = Trade.Common.SmartEnums.DocumentStateSE.Draft.ValueUI
                    };

                    if (TouchMode != POSScreenModesSE.Keyboard.Value)
                    {
                        var deferredDocsTouchDialog = new TouchGridControlWithExtraButtons<DocumentsJournalDataProvider.DataRow>(this, dataView, "DeferedDocsTouchDialog");

                        if ((bool)(deferredDocsTouchDialog.ShowDialog()) && (deferredDocsTouchDialog.SelectedRow is object))
                        {
                            _deferredISN = deferredDocsTouchDialog.SelectedRow.ISN;
                            deferredDocType = deferredDocsTouchDialog.SelectedRow.DocType;
                        }
                    }
                    else
                    {
                        var modalBrowser = new ModalBrowser(dataView, false, false)
                        {
                            Owner = this.Owner,
                            WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen
                        };

                        if (modalBrowser.Show(false))
                        {
                            // The chosen row is taken by its index from the journal's data view
                            // and cast to the journal's row type.
                            var curRow = (DocumentsJournalDataProvider.DataRow)modalBrowser.DataView.Data[modalBrowser.SelectedRowIndex];

                            if (curRow is object)
                            {

                                deferredDocType = curRow.DocType;
                                _deferredISN = curRow.ISN;
                            }
                        }
                    }
                }

                // A cancelled dialog or an empty selection leaves the window's content unchanged.
                if (_deferredISN == Guid.Empty)
                {
                    return;
                }

                // The rounding sum is reset before loading, so the previous document's rounding is
                // not added to the loaded one.
                _sumFromRound = default;
                // The document type picks the mode. MTBill loads as a sale, and every other type
                // loads as a return from a customer. The header changes only when the mode
                // actually flips: loading a bill while the window shows a return switches the
                // caption to the sale number with the theme's sale colour, sets the touch pad
                // toggle to the return caption and sets the bonus caption to paid-by-bonus.
                if (deferredDocType == (int)Trade.Common.SmartEnums.DocumentTypeSE.MTBill.Value)
                {
                    if (!_docIsSale)
                    {
                        SaleHeader.TB_SaleNumCaption.Text = Trade.Common.Resources.SaleNumber + " N ";
                        SaleHeader.TB_SaleNumCaption.Foreground = Settings.IsDarkTheme
                            ? (SolidColorBrush)(new BrushConverter().ConvertFrom("#4fad77"))
                            : (SolidColorBrush)(new BrushConverter().ConvertFrom("#3E7337"));
                        SaleHeader.TB_SaleNum.Foreground = SaleHeader.TB_SaleNumCaption.Foreground;
                        // The title is rebuilt from the new caption plus the current number, so it
                        // matches the header.
                        Title = SaleHeader.TB_SaleNumCaption.Text + SaleHeader.TB_SaleNum.Text;

                        if (TouchMode == POSScreenModesSE.TouchScreen.Value)
                        {
                            // The pad button shows the other mode, the one the cashier can switch
                            // to.
                            _saleTouchModeButtonsPadUserControl.ButtonReturnCaption.Text = Trade.Common.Resources.ReturnWord;

                        }
                        else if (TouchMode == POSScreenModesSE.TouchScreenWithFavorites.Value)
                        {
                            _saleTouchModeWithFavoritesButtonsPadUserControl.ButtonReturnCaption.Text = Trade.Common.Resources.ReturnWord;
                        }

                        TotalInfo.TB_FromBonusCaption.Text = Trade.Common.Resources.PaidByBonus;

                        _docIsSale = true;
                    }

                    // The bill is loaded from the local or the server document service, depending
                    // on the offline flag. A null result skips applying fields but is still passed
                    // on to AutoSaveDocumentInLocalFile.
                    MTBill mtBill;
                    if (Settings.IsOffline)
                    {
                        mtBill = Settings.LocalDBDocumentService.Load<MTBill>(_deferredISN);
                    }
                    else
                    {
                        mtBill = Settings.DocumentService.Load<MTBill>(_deferredISN);
                    }

                    if (mtBill is not null)
                    {
                        LoadMTBillDocument(mtBill, false);
                        // The fiscal check numbers are copied after LoadMTBillDocument has filled
                        // the window. _isDeferred marks the window as continuing an existing
                        // draft.
                        _ecrCheckNum = mtBill.ECRCheckNum;
                        _prePaymentECRCheckNum = mtBill.PrePaymentECRCheckNum;
                        _isDeferred = true;
                    }

                    // Makes the loaded bill the base for later auto-saves, so InnerAutoSave
                    // refills it rather than creating a new document, as long as its POType still
                    // matches the mode.
                    AutoSaveDocumentInLocalFile(mtBill);
                }
                else
                {
                    // Mirror of the sale branch. If the window shows a sale, it switches to return
                    // captions with the theme's return colour, sets the pad toggle to the sale
                    // caption and sets the bonus caption to bonus-restore.
                    if (_docIsSale)
                    {
                        SaleHeader.TB_SaleNumCaption.Text = Trade.Common.Resources.ReturnWord + " N ";
                        SaleHeader.TB_SaleNumCaption.Foreground = Settings.IsDarkTheme
                            ? (SolidColorBrush)(new BrushConverter().ConvertFrom("#fb7376"))
                            : (SolidColorBrush)(new BrushConverter().ConvertFrom("#dd0326"));
                        SaleHeader.TB_SaleNum.Foreground = SaleHeader.TB_SaleNumCaption.Foreground;
                        Title = SaleHeader.TB_SaleNumCaption.Text + SaleHeader.TB_SaleNum.Text;

                        if (TouchMode == POSScreenModesSE.TouchScreen.Value)
                        {
                            _saleTouchModeButtonsPadUserControl.ButtonReturnCaption.Text = Trade.Common.Resources.Sale;
                        }
                        else if (TouchMode == POSScreenModesSE.TouchScreenWithFavorites.Value)
                        {
                            _saleTouchModeWithFavoritesButtonsPadUserControl.ButtonReturnCaption.Text = Trade.Common.Resources.Sale;
                        }

                        TotalInfo.TB_FromBonusCaption.Text = Trade.Common.Resources.BonusRestore;

                        _docIsSale = false;
                    }

                    MTReturnFromCustomerBase mtReturnFromCustomer;
                    if (Settings.IsOffline)
                    {
                        // The generic-free Load is followed by a direct cast, so a stored document
                        // that is not a MTReturnFromCustomerBase throws here instead of yielding
                        // null.
                        mtReturnFromCustomer = (MTReturnFromCustomerBase)Settings.LocalDBDocumentService.Load(_deferredISN);
                    }
                    else
                    {
                        mtReturnFromCustomer = (MTReturnFromCustomerBase)Settings.DocumentService.Load(_deferredISN);
                    }

                    if (mtReturnFromCustomer is not null)
                    {
                        // The total panel gets the theme's return background before the document
                        // is loaded.
                        TotalInfo.TotalFill.Fill = !Settings.IsDarkTheme
                            ? (SolidColorBrush)(new BrushConverter().ConvertFrom("#ffc7ce"))
                            : (SolidColorBrush)(new BrushConverter().ConvertFrom("#49504b"));
                        
                        _ecrCheckNum = mtReturnFromCustomer.ECRCheckNum;
                        LoadMTReturnFromCustomerDocument(mtReturnFromCustomer);
                        _isDeferred = true;

                        // _docType follows the loaded document's POType only when that value maps
                        // to a DocumentTypeSE member. Otherwise the previous _docType stays.
                        if (Ardalis.SmartEnum.SmartEnum<Trade.Common.SmartEnums.DocumentTypeSE, short>.TryFromValue(mtReturnFromCustomer.POType, out var documentType))
                        {
                            _docType = documentType;
                        }
                    }
                    // As in the sale branch, the loaded return becomes the base for later
                    // auto-saves.
                    AutoSaveDocumentInLocalFile(mtReturnFromCustomer);
                }

                // The partner card and sale consultant buttons are refreshed only when the loaded
                // document brought a card number.
                if (!String.IsNullOrWhiteSpace(BonusInfo.TB_CardNumber.Text))
                {
                    ModifyPartnerCardButtonText(BonusInfo.TB_CardNumber.Text);
                    ModifySaleConsultantCardButtonText(_saleConsultantCode);
                }

                if (_materialsRowsList.Count > 0)
                {
                    // [^1] selects the last row, so the grid's current item is the most recently
                    // added line.
                    GridControl.CurrentItem = _materialsRowsList[^1];
                }

                // Change and payment visibility are recomputed from the loaded values before
                // auto-saving restarts.
                UpdateChangeOrPaySum();

                SetPaymentsVisibility();

                StartAutoSaveTimer();
            }
        }

        /// <summary>
        /// Only records the document in memory and writes nothing. Keeping it lets InnerAutoSave
        /// refill and store this same instance. When the AutoSave parameter is off, the field is
        /// left as it was.
        /// </summary>
        private void AutoSaveDocumentInLocalFile(TradeDocument tradeDocument)
        {
            if (QuataVik.SME.Common.Parameters.ParametersExtensions.AutoSave(Settings.ParametersService))
            {
                _lastAutoSavedDocument = tradeDocument;
            }
        }

        /// <summary>
        /// Restores the window from _lastAutoSavedDocument. It follows the same steps as continuing
        /// a draft, but with no picker, no loading from a service, no timer handling and no
        /// _docType update. It needs _lastAutoSavedDocument to be set, because its POType is read
        /// right after the shift check.
        /// </summary>
        private void ContinueAutoSavedSale()
        {
            if (!ValidateIsCashierShiftOpen())
            {
                return;
            }

            _sumFromRound = default;
            if (_lastAutoSavedDocument.POType == Trade.Common.SmartEnums.DocumentTypeSE.MTBill.Value)
            {
                if (!_docIsSale)
                {
                    SaleHeader.TB_SaleNumCaption.Text = Trade.Common.Resources.SaleNumber + " N ";
                    SaleHeader.TB_SaleNumCaption.Foreground = Settings.IsDarkTheme
                        ? (SolidColorBrush)(new BrushConverter().ConvertFrom("#4fad77"))
                        : (SolidColorBrush)(new BrushConverter().ConvertFrom("#3E7337"));
                    SaleHeader.TB_SaleNum.Foreground = SaleHeader.TB_SaleNumCaption.Foreground;
                    Title = SaleHeader.TB_SaleNumCaption.Text + SaleHeader.TB_SaleNum.Text;

                    if (TouchMode == POSScreenModesSE.TouchScreen.Value)
                    {
                        _saleTouchModeButtonsPadUserControl.ButtonReturnCaption.Text = Trade.Common.Resources.ReturnWord;

                    }
                    else if (TouchMode == POSScreenModesSE.TouchScreenWithFavorites.Value)
                    {
                        _saleTouchModeWithFavoritesButtonsPadUserControl.ButtonReturnCaption.Text = Trade.Common.Resources.ReturnWord;
                    }

                    TotalInfo.TB_FromBonusCaption.Text = Trade.Common.Resources.PaidByBonus;

                    _docIsSale = true;
                }

                // In this branch the POType is MTBill, so the cast matches the type that
                // InnerAutoSave creates for sales.
                var mtBill = (MTBill)(_lastAutoSavedDocument);

                if (mtBill is not null)
                {
                    LoadMTBillDocument(mtBill, false);
                    _ecrCheckNum = mtBill.ECRCheckNum;
                    _prePaymentECRCheckNum = mtBill.PrePaymentECRCheckNum;
                    _isDeferred = true;
                }
            }
            else
            {
                // Same return-mode header switch as in OnContinueSaleButtonClick. It is applied
                // only when the window currently shows a sale.
                if (_docIsSale)
                {
                    SaleHeader.TB_SaleNumCaption.Text = Trade.Common.Resources.ReturnWord + " N ";
                    SaleHeader.TB_SaleNumCaption.Foreground = Settings.IsDarkTheme
                        ? (SolidColorBrush)(new BrushConverter().ConvertFrom("#fb7376"))
                        : (SolidColorBrush)(new BrushConverter().ConvertFrom("#dd0326"));
                    SaleHeader.TB_SaleNum.Foreground = SaleHeader.TB_SaleNumCaption.Foreground;
                    Title = SaleHeader.TB_SaleNumCaption.Text + SaleHeader.TB_SaleNum.Text;

                    if (TouchMode == POSScreenModesSE.TouchScreen.Value)
                    {
                        _saleTouchModeButtonsPadUserControl.ButtonReturnCaption.Text = Trade.Common.Resources.Sale;
                    }
                    else if (TouchMode == POSScreenModesSE.TouchScreenWithFavorites.Value)
                    {
                        _saleTouchModeWithFavoritesButtonsPadUserControl.ButtonReturnCaption.Text = Trade.Common.Resources.Sale;
                    }

                    TotalInfo.TB_FromBonusCaption.Text = Trade.Common.Resources.BonusRestore;

                    _docIsSale = false;
                }

                // Every POType other than MTBill is treated as a return and cast to the common
                // return base type. This covers both the customer return and the bill return that
                // InnerAutoSave can create.
                var mtReturnFromCustomer = (MTReturnFromCustomerBase)(_lastAutoSavedDocument);

                if (mtReturnFromCustomer is not null)
                {
                    TotalInfo.TotalFill.Fill = !Settings.IsDarkTheme
                        ? (SolidColorBrush)(new BrushConverter().ConvertFrom("#ffc7ce"))
                        : (SolidColorBrush)(new BrushConverter().ConvertFrom("#49504b"));
                    
                    _ecrCheckNum = mtReturnFromCustomer.ECRCheckNum;
                    LoadMTReturnFromCustomerDocument(mtReturnFromCustomer);
                    _isDeferred = true;
                }
            }
            // The card buttons are refreshed only when the restored document carries a card
            // number.
            if (!String.IsNullOrWhiteSpace(BonusInfo.TB_CardNumber.Text))
            {
                ModifyPartnerCardButtonText(BonusInfo.TB_CardNumber.Text);
                ModifySaleConsultantCardButtonText(_saleConsultantCode);
            }

            if (_materialsRowsList.Count > 0)
            {
                GridControl.CurrentItem = _materialsRowsList[^1];
            }

            UpdateChangeOrPaySum();

            SetPaymentsVisibility();
        }

        /// <summary>
        /// Validation errors propagate as ASException before anything is stored. The store skips
        /// the access check. The window is reset through NewAfterStore(false) only when InnerSave
        /// returns a document and newAfterStore is true, and a null result is returned to the
        /// caller unchanged.
        /// </summary>
        private TradeDocument SaveSaleDocument(bool newAfterStore = true)
        {
            ValidateSaleFromUI();

            var storeRequest = new StoreRequest
            {
                WithoutAccessCheck = true
            };

            var savedDocument = InnerSave(storeRequest);

            if (savedDocument is not null
                && newAfterStore)
            {
                NewAfterStore(false);
            }

            return savedDocument;
        }

        /// <summary>
        /// The totals are read back from the text boxes through Convert.ToDecimal, so each box must
        /// hold a parseable number. The order of the checks decides which message the cashier sees
        /// first.
        /// </summary>
        private void ValidateSaleFromUI()
        {
            //checking MTList
            if (!_materialsRowsList.Any(x => !x.IsDeleted))
            {
                throw new ASException(Trade.Common.Resources.ValidateEmptyMtList);
            }

            // A zero total, for example from a 100% discount, is rejected unless the parameter
            // allows such sales.
            if (!Settings.ParametersService.AllowUse100PercentSale() && Convert.ToDecimal(TotalInfo.TB_Total.Text) == decimal.Zero)
            {
                throw new ASException(Trade.Common.Resources.UserCanNotSellWith100PercentDiscount);
            }

            // Բոլոր payment մեթոդների գումարները պետք է հավասար լինեն թռուցիկ դաշտի թվին
            if (GetPaidSum() < Convert.ToDecimal(TotalInfo.TB_Total.Text))
            {
                // For example, with a total of 1000 a paid sum of 950 throws, while 1200 passes,
                // leaving 200 as change.
                throw new ASException(QuataVik.SME.Common.Resources.PaymentsSmallerThanTotal);
            }

            // Payments other than cash may not exceed the total on their own. For example, with a
            // total of 1000 a card payment of 1200 throws.
            if (GetWithoutCashPaidSum() > Convert.ToDecimal(TotalInfo.TB_Total.Text))
            {
                throw new ASException(Trade.Common.Resources.SummMustBeGreater);
            }

            // Any non-zero card amount requires a bank acquiring partner to be chosen.
            if (Convert.ToDecimal(TotalInfo.TB_NoCash.Text) != decimal.Zero && String.IsNullOrWhiteSpace(_bankAcquiringPartner))
            {
                throw new ASException(Trade.Common.Resources.ErrBankAquaringPart);
            }

            // Եթե կա ապառիկի վճարման տեսակ, ապա պարտադիր դաշտի գնորդի նույնականացուին
            if (Convert.ToDecimal(TotalInfo.TB_CreditSale.Text) != decimal.Zero && String.IsNullOrWhiteSpace(_partnerCode))
            {
                // The message is built from the field-is-empty template with the buyer label
                // inserted.
                throw new ASException(String.Format(QuataVik.SME.Common.Resources.FieldIsEmpty, QuataVik.SME.Common.Resources.Buyer));
            }

            //Ստուգել որ անկանի վերադարձի դեպքում վճարազանգվածը լինի զրո
            if (_docIsSale == false && _baseDocISN == Guid.Empty)
            {
                // A return with no base document (_baseDocISN empty) cannot be refunded to a card
                // or from prepayment. Returns linked to a base document skip both checks.
                if (Convert.ToDecimal(TotalInfo.TB_NoCash.Text) > decimal.Zero)
                {
                    throw new ASException(Trade.Common.Resources.ReturnByCardSumMustBeZero);
                }

                if (Convert.ToDecimal(TotalInfo.TB_FromPrePay.Text) > decimal.Zero)
                {
                    throw new ASException(Trade.Common.Resources.ReturnByPrePaySumMustBeZero);
                }
            }
        }

        /// <summary>
        /// Every row is validated, deleted ones included. The first row that reports an error stops
        /// the loop with the generic save error.
        /// </summary>
        private void ValidateGrid()
        {
            foreach (var saleRow in _materialsRowsList)
            {
                saleRow.ValidateWithoutResponse();

                if (Convert.ToBoolean(saleRow.HasValidationError))
                {
                    throw new ASException(QuataVik.SME.Common.Resources.ErrorInSave);
                }
            }
        }

        /// <summary>
        /// Chooses the document type from the mode: a sale uses MTBill, a return with no base
        /// document uses MTReturnFromCustomer, and a return with a base document uses MTBillReturn.
        /// An existing _lastAutoSavedDocument is reused only if its POType matches that type,
        /// otherwise it is replaced by a new offline-mode document. The document is then filled
        /// from the window and stored locally as an auto-saved draft. For example, after a deferred
        /// bill is loaded, the sale branch refills that same bill.
        /// </summary>
        private void InnerAutoSave()
        {
            if (QuataVik.SME.Common.Parameters.ParametersExtensions.AutoSave(Settings.ParametersService))
            {
                if (_docIsSale)
                {
                    if (_lastAutoSavedDocument is null)
                    {
                        _lastAutoSavedDocument = OfflineModeHelper.CreateOfflineModeMTBillDocument();
                    }
                    else if (_lastAutoSavedDocument.POType != Trade.Common.SmartEnums.DocumentTypeSE.MTBill.Value)
                    {
                        _lastAutoSavedDocument = OfflineModeHelper.CreateOfflineModeMTBillDocument();
                    }

                    FillMTBillDocumentCommonFields((MTBill)_lastAutoSavedDocument);
                }
                else
                {
                    if (_baseDocISN == Guid.Empty)
                    {
                        if (_lastAutoSavedDocument is null)
                        {
                            _lastAutoSavedDocument = OfflineModeHelper.CreateOfflineModeMTReturnFromCustomerDocument();
                        }
                        else if (_lastAutoSavedDocument.POType != Trade.Common.SmartEnums.DocumentTypeSE.MTReturnFromCustomer.Value)
                        {
                            _lastAutoSavedDocument = OfflineModeHelper.CreateOfflineModeMTReturnFromCustomerDocument();
                        }

                        // Customer returns are filled with the draft state, which matches the
                        // state passed to AutoStore below.
                        FillRetFromCustomerDocumentCommonFields((MTReturnFromCustomer)_lastAutoSavedDocument, Trade.Common.SmartEnums.DocumentStateSE.Draft.Value);
                    }
                    else
                    {
                        if (_lastAutoSavedDocument is null)
                        {
                            _lastAutoSavedDocument = OfflineModeHelper.CreateOfflineModeMTBillReturnDocument();
                        }
                        else if (_lastAutoSavedDocument.POType != Trade.Common.SmartEnums.DocumentTypeSE.MTBillReturn.Value)
                        {
                            _lastAutoSavedDocument = OfflineModeHelper.CreateOfflineModeMTBillReturnDocument();
                        }

                        FillMTBillReturnDocumentCommonFields((MTBillReturn)_lastAutoSavedDocument);
                    }
                }

                // storedInDb false and the AutoSaved sync state keep this copy apart from
                // documents that were actually stored. The draft state and the document number
                // source are passed with it.
                Settings.LocalDBDocumentService.AutoStore(_lastAutoSavedDocument, new StoreRequest
                {
                    WithoutAccessCheck = true,
                    DocNumOfferSource = _docNumOfferSource,
                    State = Trade.Common.SmartEnums.DocumentStateSE.Draft.Value
                }, storedInDb: false, syncState: LocalDBDocumentSyncStateSE.AutoSaved);
            }
        }

        /// <summary>
        /// Clears the in-memory copy before deleting the local auto-saved records, and does both
        /// only when the AutoSave parameter is on. Any exception is swallowed, so callers such as
        /// OnContinueSaleButtonClick go on even if the deletion fails.
        /// </summary>
        private void DeleteAutoSavedDocument()
        {
            try
            {
                if (QuataVik.SME.Common.Parameters.ParametersExtensions.AutoSave(Settings.ParametersService))
                {
                    _lastAutoSavedDocument = null;
                    Settings.LocalDBDocumentService.DeleteAutoSavedDocuments();
                }
            }
            catch
            {
            }
        }
    }
}
