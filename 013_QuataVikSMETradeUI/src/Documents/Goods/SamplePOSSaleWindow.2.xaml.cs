/*
 * Handles deferring, resuming, saving and auto-saving of POS sale and return documents for the
 * sale window, and checks the entered payments before a sale is stored. Deferring stores the
 * current rows as a Draft through InnerSave and resets the window. Continuing lets the cashier
 * pick a Draft from a touch grid, read from the local database offline or the documents journal
 * online, switches the window between sale and return mode to match it, and loads it.
 * _lastAutoSavedDocument is shared state: InnerAutoSave creates or reuses it and stores it locally
 * as an auto-saved Draft, ContinueAutoSavedSale reloads from it, and DeleteAutoSavedDocument
 * clears it together with the stored copies.
 */
using QuataVik.ECRConnector;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Documents.Base;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Trade.UI.Services;
using DevExpress.Mvvm.UI;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Sockets;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using DevExpress.Data.Filtering;
using DevExpress.Xpf.Docking;
using Ardalis.SmartEnum;
using DevExpress.Xpf.Spreadsheet;
using QuataVik.SME.Common;
using QuataVik.SME.Client;
using System.Text.Json;
using QuataVik.Arcus2Client;
using DevExpress.Xpf.Layout.Core;
using DevExpress.Xpf.Printing;
using DevExpress.Xpf.Ribbon;
using System.Diagnostics;
using QuataVik.SME.Trade.UI.DataViewDataProvider.Offline;
using QuataVik.SME.Trade.Client.Data;
using QuataVik.SME.Core.UI.Services;
using Process = System.Diagnostics.Process;
using System.Collections.Concurrent;
using DevExpress.Xpf.Docking.Base;
using QuataVik.SME.Trade.Client.Data.Reports;
using DevExpress.Xpf.Charts;
using CommonResources = QuataVik.SME.Common.Resources;
using TradeResources = QuataVik.SME.Trade.Common.Resources;
using QuataVik.SME.Common.Parameters;

namespace QuataVik.SME.Trade.UI.Documents.Goods
{
    /// <summary>
    /// Interaction logic for SamplePOSSaleWindow.xaml
    /// </summary>
    public partial class SamplePOSSaleWindow : BasePOSSaleWindow, IScanable, IMagneticCardReadable
    {
        #region Private Methods

        /// <summary>
        /// Puts the configured hot key of each action into the tooltip of its touch button;
        /// SaleWindowHelper.TooltipOrNull receives the parameter lookup as a lambda. The cash and
        /// cash-QR buttons share one hot key, and so do the non-cash and non-cash-QR buttons.
        /// </summary>
        private void UpdateKeyGestures()
        {
            _modernPOSSalePaymentMehtodsPadUserControl.CashQRButton.ToolTip =
                SaleWindowHelper.TooltipOrNull(() => Settings.ParametersService.MTBillSummaCashHotKey());
            _modernPOSSalePaymentMehtodsPadUserControl.CashButton.ToolTip =
                SaleWindowHelper.TooltipOrNull(() => Settings.ParametersService.MTBillSummaCashHotKey());
            _modernPOSSalePaymentMehtodsPadUserControl.NonCashQRButton.ToolTip =
                SaleWindowHelper.TooltipOrNull(() => Settings.ParametersService.MTBillPlCardPaymentHotKey());
            _modernPOSSalePaymentMehtodsPadUserControl.NonCashButton.ToolTip =
                SaleWindowHelper.TooltipOrNull(() => Settings.ParametersService.MTBillPlCardPaymentHotKey());

            _saleTouchModeButtonsPadUserControl.ButtonContinue.ToolTip =
                SaleWindowHelper.TooltipOrNull(() => Settings.ParametersService.POSContinueHotKey());
            _saleTouchModeButtonsPadUserControl.ButtonDefer.ToolTip =
                SaleWindowHelper.TooltipOrNull(() => Settings.ParametersService.POSDeferSaleHotKey());
            _saleTouchModeButtonsPadUserControl.ButtonSelectMT.ToolTip =
                SaleWindowHelper.TooltipOrNull(() => Settings.ParametersService.MTBillMTListLikeNameHotKey());
            _saleTouchModeButtonsPadUserControl.ButtonCard.ToolTip =
                SaleWindowHelper.TooltipOrNull(() => Settings.ParametersService.POSPartnerCardHotKey());
            _saleTouchModeButtonsPadUserControl.ButtonReturn.ToolTip =
                SaleWindowHelper.TooltipOrNull(() => Settings.ParametersService.POSReturnHotKey());
            _saleTouchModeButtonsPadUserControl.PrintButton.ToolTip =
                SaleWindowHelper.TooltipOrNull(() => Settings.ParametersService.MTBillPrintBillHotKey());
            _saleTouchModeButtonsPadUserControl.PrintECRCheckButton.ToolTip =
                SaleWindowHelper.TooltipOrNull(() => Settings.ParametersService.MTBillPrintECRCheckHotKey());
        }

        /// <summary>
        /// Stores the current receipt as a Draft so it can be resumed later, then prepares the
        /// window for the next customer. Nothing happens when the defer button is disabled in the
        /// parameters.
        /// </summary>
        private void OnDeferButtonClick()
        {
            if (Settings.ParametersService.POSDeferSaleShowButton())
            {
                // This counts every row in _materialsRowsList, including rows flagged IsDeleted,
                // unlike ValidateSaleFromUI, which counts only rows that are not deleted.
                if (_materialsRowsList.Count == 0)
                {
                    throw new ASException(TradeResources.ValidateEmptyMtList);
                }

                // Draft state marks the document as deferred, and the access check is skipped, as
                // it is for an ordinary save.
                var request = new StoreRequest
                {
                    WithoutAccessCheck = true,
                    State = DocumentStateSE.Draft
                };

                InnerSave(request);

                // The message depends on whether a sale or a return was deferred, and it quotes
                // the number from TB_SaleNum, which is read here before NewAfterStore(true) runs.
                TradeNotificationHelper.ShowTradeDefaultNotification(TradeResources.Defer,
                    string.Format(_docIsSale ? TradeResources.MTBillDeferd : TradeResources.MTRetFromCustomerDeferd, SamplePOSSaleHeader.TB_SaleNum.Text));

                NewAfterStore(true);
            }
        }

        /// <summary>
        /// When _saveAndPrintECR is set, the click goes to PrintCheck instead of the plain save
        /// path.
        /// </summary>
        private void OnSaveSaleClick()
        {
            if (_saveAndPrintECR)
            {
                PrintCheck();
            }
            else
            {
                SaveSaleDocument();
            }
        }

        /// <summary>
        /// Lets the cashier pick a deferred Draft of the current shift and cash desk and loads it
        /// into the window. It requires an open shift and an empty grid.
        /// </summary>
        private void OnContinueSaleButtonClick()
        {
            if (Settings.ParametersService.POSContinueShowButton())
            {
                if (!ValidateIsCashierShiftOpen())
                {
                    return;
                }

                // A receipt in progress must be stored or deferred first, otherwise loading the
                // draft would mix it with the current rows.
                if (_materialsRowsList.Count > 0)
                {
                    throw new ASException(TradeResources.BeforContinueStoreOrDefer);
                }

                // The timer is stopped and the auto-saved copy deleted before the draft is loaded,
                // and the timer is restarted only at the end of a successful load.
                StopAutoSaveTimer();
                DeleteAutoSavedDocument();

                // The filter date comes from the time shown in the status bar, not from a separate
                // clock call.
                var dtToday = StatusBar.TB_Time.Text.ToDateOnly();
                short docType = 0;
                // Resetting to Guid.Empty means that a cancelled dialog, or one closed with no row
                // selected, ends the method at the check below.
                _deferredISN = Guid.Empty;

                if (Settings.IsOffline)
                {
                    // Offline search of the local database: from the shift start date (or today if
                    // no shift start is known) up to today, in AMD, for this cash desk and shift
                    // number, Draft documents only, with OrderByAscedning false so the newest come
                    // first.
                    var filter = new LocalDBDocuments
                    {
                        StartDate = !_shiftBeginDate.HasValue ? dtToday : Convert.ToDateTime(_shiftBeginDate).ToDateOnly(),
                        EndDate = dtToday,
                        CurrCode = "AMD",
                        CashDeskCode = _defaultCash,
                        CashierShiftNumber = _currentShiftNum,
                        DocumentState = DocumentStateSE.Draft.Value,
                        OrderByAscedning = false
                    };


                    var defferedDocList = new TouchGridControlWithExtraButtons<LocalDBDocumentsDataProvider.DataRow>(this, filter,
                       "DeferedDocsTouchDialog");

                    if (defferedDocList.ShowDialog().Value && defferedDocList.SelectedRow is not null)
                    {
                        _deferredISN = defferedDocList.SelectedRow.ISN;
                        docType = defferedDocList.SelectedRow.DocType;
                    }
                }
                else
                {
                    // Online counterpart that uses the deferred-documents journal with the same
                    // date range, currency, cash desk, shift and Draft state; the state is passed
                    // as ValueUI here, not Value.
                    var filter = new DocumentsJournal(this, ReportTypesSE.DeferredDocument, null, false)
                    {
                        StartDate = (!_shiftBeginDate.HasValue ? dtToday : Convert.ToDateTime(_shiftBeginDate).ToDateOnly()),
                        EndDate = dtToday,
                        CurrCode = "AMD",
                        CashCode = _defaultCash,
                        ShiftNumber = _currentShiftNum,
                        DocState = DocumentStateSE.Draft.ValueUI
                    };

                    var defferedDocList = new TouchGridControlWithExtraButtons<DocumentsJournalDataProvider.DataRow>(this, filter,
                       "DeferedDocsTouchDialog");

                    if (defferedDocList.ShowDialog().Value && defferedDocList.SelectedRow is not null)
                    {
                        _deferredISN = defferedDocList.SelectedRow.ISN;
                        docType = defferedDocList.SelectedRow.DocType;
                    }
                }

                if (_deferredISN == Guid.Empty)
                {
                    return;
                }

                // Rounding carried over from the previous receipt must not be applied to the
                // loaded draft.
                _sumFromRound = 0;

                // An MTBill draft needs sale mode. If the window is in return mode, the caption,
                // theme-specific colours, title and toggle button caption are switched back and
                // _docIsSale is flipped.
                if (docType == DocumentTypeSE.MTBill.Value)
                {
                    if (!_docIsSale)
                    {
                        SamplePOSSaleHeader.TB_SaleNumCaption.Text = TradeResources.SaleNumber + " N ";
                        SamplePOSSaleHeader.TB_SaleNumCaption.Foreground = Settings.IsDarkTheme ? (SolidColorBrush)new BrushConverter().ConvertFrom("#4fad77") : (SolidColorBrush)new BrushConverter().ConvertFrom("#217346");
                        SamplePOSSaleHeader.TB_SaleNum.Foreground = SamplePOSSaleHeader.TB_SaleNumCaption.Foreground;
                        Title = SamplePOSSaleHeader.TB_SaleNumCaption.Text + SamplePOSSaleHeader.TB_SaleNum.Text;
                        _saleTouchModeButtonsPadUserControl.ButtonReturnCaption.Text = TradeResources.ReturnWord;
                        _docIsSale = !_docIsSale;
                    }

                    MTBill doc;
                    if (Settings.IsOffline)
                    {
                        doc = Settings.LocalDBDocumentService.Load<MTBill>(_deferredISN);
                    }
                    else
                    {
                        doc = Settings.DocumentService.Load<MTBill>(_deferredISN);
                    }

                    // The ECR check numbers are kept from the draft so that any fiscal check
                    // already printed for it stays linked. _isDeferred marks the loaded document
                    // as a resumed one.
                    if (doc != null)
                    {
                        LoadMTBillDocument(doc, false);
                        _ecrCheckNum = doc.ECRCheckNum;
                        _prePaymentECRCheckNum = doc.PrePaymentECRCheckNum;
                        _isDeferred = true;
                    }

                    // This runs even when the load returned null, in which case
                    // _lastAutoSavedDocument becomes null (if auto-save is on).
                    AutoSaveDocumentInLocalFile(doc);
                }
                else
                {
                    if (_docIsSale)
                    {
                        SamplePOSSaleHeader.TB_SaleNumCaption.Text = TradeResources.ReturnWord + " N ";
                        SamplePOSSaleHeader.TB_SaleNumCaption.Foreground = Settings.IsDarkTheme ? (SolidColorBrush)new BrushConverter().ConvertFrom("#fb7376") : (SolidColorBrush)new BrushConverter().ConvertFrom("#dd0326");
                        SamplePOSSaleHeader.TB_SaleNum.Foreground = SamplePOSSaleHeader.TB_SaleNumCaption.Foreground;
                        Title = SamplePOSSaleHeader.TB_SaleNumCaption.Text + SamplePOSSaleHeader.TB_SaleNum.Text;
                        _saleTouchModeButtonsPadUserControl.ButtonReturnCaption.Text = TradeResources.Sale;
                        _docIsSale = !_docIsSale;
                    }

                    MTReturnFromCustomerBase doc;
                    if (Settings.IsOffline)
                    {
                        doc = (MTReturnFromCustomerBase)Settings.LocalDBDocumentService.Load(_deferredISN);
                    }
                    else
                    {
                        doc = (MTReturnFromCustomerBase)Settings.DocumentService.Load(_deferredISN);
                    }

                    if (doc != null)
                    {
                        // The totals panel gets a theme-dependent tint while a return is on
                        // screen.
                        _modernPOSSaleTotalUserControl.SamplePOSTotalsControl.Background =
                            Settings.IsDarkTheme ? (SolidColorBrush)new BrushConverter().ConvertFrom("#49504b") : (SolidColorBrush)new BrushConverter().ConvertFrom("#ffc7ce");

                        _ecrCheckNum = doc.ECRCheckNum;
                        LoadMTReturnFromCustomerDocument(doc);
                        _isDeferred = true;

                        // _docType is replaced only when the stored POType matches a known
                        // DocumentTypeSE value, otherwise the previous type stays.
                        if (DocumentTypeSE.TryFromValue(doc.POType, out var value))
                        {
                            _docType = value;
                        }
                    }

                    AutoSaveDocumentInLocalFile(doc);
                }

                // A loaded partner card number also has to show on the partner card button.
                if (!string.IsNullOrWhiteSpace(_modernPOSSaleDiscountInfoUserControl.TB_CardNumber.Text))
                {
                    ModifyPartnerCardButtonText(_modernPOSSaleDiscountInfoUserControl.TB_CardNumber.Text);
                }

                // The last row is focused so that the cashier continues at the end of the list.
                if (_materialsRowsList.Count > 0)
                {
                    MaterialsGridControl.CurrentItem = _materialsRowsList[_materialsRowsList.Count - 1];
                }
                UpdateChangeOrPaySum();

                StartAutoSaveTimer();
            }
        }

        /// <summary>
        /// Only keeps a reference in memory when auto-save is enabled, and writes nothing itself.
        /// InnerAutoSave reuses this object on its next run if its POType still matches the current
        /// mode.
        /// </summary>
        private void AutoSaveDocumentInLocalFile(TradeDocument tradeDocument)
        {
            if (Settings.ParametersService.AutoSave())
            {
                _lastAutoSavedDocument = tradeDocument;
            }
        }

        /// <summary>
        /// Restores the receipt from _lastAutoSavedDocument with the same mode switching and
        /// loading as OnContinueSaleButtonClick, but with no dialog or database load. The field
        /// must be non-null on entry, because its POType is read before any null check.
        /// </summary>
        private void ContinueAutoSavedSale()
        {
            if (!ValidateIsCashierShiftOpen())
            {
                return;
            }

            _sumFromRound = 0;

            // POType decides the mode: MTBill goes to sale mode, and every other type is treated
            // as a return.
            if (_lastAutoSavedDocument.POType == DocumentTypeSE.MTBill.Value)
            {
                if (!_docIsSale)
                {
                    SamplePOSSaleHeader.TB_SaleNumCaption.Text = TradeResources.SaleNumber + " N ";
                    SamplePOSSaleHeader.TB_SaleNumCaption.Foreground = Settings.IsDarkTheme ? (SolidColorBrush)new BrushConverter().ConvertFrom("#4fad77") : (SolidColorBrush)new BrushConverter().ConvertFrom("#217346");
                    SamplePOSSaleHeader.TB_SaleNum.Foreground = SamplePOSSaleHeader.TB_SaleNumCaption.Foreground;
                    Title = SamplePOSSaleHeader.TB_SaleNumCaption.Text + SamplePOSSaleHeader.TB_SaleNum.Text;
                    _saleTouchModeButtonsPadUserControl.ButtonReturnCaption.Text = TradeResources.ReturnWord;
                    _docIsSale = !_docIsSale;
                }

                // The cast cannot fail here, because the POType check above already selected
                // MTBill.
                var doc = (MTBill)_lastAutoSavedDocument;
                if (doc != null)
                {
                    LoadMTBillDocument(doc, false);
                    _ecrCheckNum = doc.ECRCheckNum;
                    _prePaymentECRCheckNum = doc.PrePaymentECRCheckNum;
                    _isDeferred = true;
                }
            }
            else
            {
                if (_docIsSale)
                {
                    SamplePOSSaleHeader.TB_SaleNumCaption.Text = TradeResources.ReturnWord + " N ";
                    SamplePOSSaleHeader.TB_SaleNumCaption.Foreground = Settings.IsDarkTheme ? (SolidColorBrush)new BrushConverter().ConvertFrom("#fb7376") : (SolidColorBrush)new BrushConverter().ConvertFrom("#dd0326");
                    SamplePOSSaleHeader.TB_SaleNum.Foreground = SamplePOSSaleHeader.TB_SaleNumCaption.Foreground;
                    Title = SamplePOSSaleHeader.TB_SaleNumCaption.Text + SamplePOSSaleHeader.TB_SaleNum.Text;
                    _saleTouchModeButtonsPadUserControl.ButtonReturnCaption.Text = TradeResources.Sale;
                    _docIsSale = !_docIsSale;
                }

                var doc = (MTReturnFromCustomerBase)_lastAutoSavedDocument;
                if (doc != null)
                {
                    _modernPOSSaleTotalUserControl.SamplePOSTotalsControl.Background =
                        Settings.IsDarkTheme ? (SolidColorBrush)new BrushConverter().ConvertFrom("#49504b") : (SolidColorBrush)new BrushConverter().ConvertFrom("#ffc7ce");

                    // Unlike the MTBill branch, only ECRCheckNum is restored here; the return
                    // documents have no prepayment check number assigned.
                    _ecrCheckNum = doc.ECRCheckNum;
                    LoadMTReturnFromCustomerDocument(doc);
                    _isDeferred = true;
                }
            }

            if (!string.IsNullOrWhiteSpace(_modernPOSSaleDiscountInfoUserControl.TB_CardNumber.Text))
            {
                ModifyPartnerCardButtonText(_modernPOSSaleDiscountInfoUserControl.TB_CardNumber.Text);
            }

            if (_materialsRowsList.Count > 0)
            {
                MaterialsGridControl.CurrentItem = _materialsRowsList[_materialsRowsList.Count - 1];
            }

            UpdateChangeOrPaySum();
        }

        /// <summary>
        /// Checks the entered payments, stores the document as ready (no Draft state is set on the
        /// request), and returns the stored document. The window is reset for a new receipt only
        /// when InnerSave returned a document and newAfterStore is true, so callers can pass false
        /// to keep the current receipt on screen.
        /// </summary>
        private TradeDocument SaveSaleDocument(bool newAfterStore = true)
        {
            ValidateSaleFromUI();

            var storeRequest = new StoreRequest();
            storeRequest.WithoutAccessCheck = true;

            var retVal = InnerSave(storeRequest);
            if (retVal != null && newAfterStore)
            {
                NewAfterStore(false);
            }

            return retVal;
        }

        /// <summary>
        /// Throws an ASException at the first broken rule, in this order: at least one row that is
        /// not deleted, a total of zero only if the 100% discount parameter allows it, paid sum not
        /// below the total, non-cash sum not above the total, a bank acquiring partner whenever a
        /// non-cash sum is entered, and no card refund for a return without a base document. Totals
        /// are parsed with Convert.ToDecimal under the current culture, so text that is not numeric
        /// throws FormatException.
        /// </summary>
        private void ValidateSaleFromUI()
        {
            if (!_materialsRowsList.Any(x => !x.IsDeleted))
            {
                throw new ASException(TradeResources.ValidateEmptyMtList);
            }

            if (!Settings.ParametersService.AllowUse100PercentSale() && Convert.ToDecimal(_modernPOSSaleTotalUserControl.TB_Total.Text) == 0)
            {
                throw new ASException(TradeResources.UserCanNotSellWith100PercentDiscount);
            }

            // Example: with a total of 1000, a paid sum of 900 throws here, while 1000 or more
            // passes.
            if (GetPaidSum() < Convert.ToDecimal(_modernPOSSaleTotalUserControl.TB_Total.Text))
            {
                throw new ASException(CommonResources.PaymentsSmallerThanTotal);
            }

            // Change can only come from cash: with a total of 1000, a non-cash payment of 1200
            // throws even when the paid sum is enough.
            if (GetWithoutCashPaidSum() > Convert.ToDecimal(_modernPOSSaleTotalUserControl.TB_Total.Text))
            {
                throw new ASException(TradeResources.SummMustBeGreater);
            }

            // The check is != 0, so any non-zero non-cash amount, negative ones included, requires
            // a bank acquiring partner.
            if (Convert.ToDecimal(_modernPOSSalePaymentMehtodsPadUserControl.TB_NoCash.Text) != 0 && string.IsNullOrWhiteSpace(_bankAcquiringPartner))
            {
                throw new ASException(TradeResources.ErrBankAquaringPart);
            }

            // A return with no base document (_baseDocISN empty) cannot be refunded to a card, so
            // any positive non-cash amount throws.
            if (!_docIsSale && _baseDocISN == Guid.Empty && Convert.ToDecimal(_modernPOSSalePaymentMehtodsPadUserControl.TB_NoCash.Text) > 0)
            {
                throw new ASException(TradeResources.ReturnByCardSumMustBeZero);
            }
        }

        /// <summary>
        /// Runs each row's own validation and throws a general save error at the first row left
        /// with a validation error. Rows flagged IsDeleted are checked too.
        /// </summary>
        private void ValidateGrid()
        {
            foreach (var row in _materialsRowsList)
            {
                row.ValidateWithoutResponse();

                if (Convert.ToBoolean(row.HasValidationError))
                {
                    throw new ASException(CommonResources.ErrorInSave);
                }
            }
        }

        /// <summary>
        /// Picks the document type from the current mode: MTBill for a sale, MTReturnFromCustomer
        /// for a return with no base document, and MTBillReturn for a return linked to a base
        /// document. An existing _lastAutoSavedDocument is reused when its POType matches and
        /// replaced by a new one when it does not. For example, switching an auto-saved sale to a
        /// return with no base document creates a new return document.
        /// </summary>
        private void InnerAutoSave()
        {
            if (Settings.ParametersService.AutoSave())
            {
                if (_docIsSale)
                {
                    if (_lastAutoSavedDocument == null)
                    {
                        _lastAutoSavedDocument = OfflineModeHelper.CreateOfflineModeMTBillDocument();
                    }
                    else if (_lastAutoSavedDocument.POType != DocumentTypeSE.MTBill.Value)
                    {
                        _lastAutoSavedDocument = OfflineModeHelper.CreateOfflineModeMTBillDocument();
                    }

                    FillMTBillDocumentCommonFields((MTBill)_lastAutoSavedDocument);
                }
                else
                {
                    if (_baseDocISN == Guid.Empty)
                    {
                        if (_lastAutoSavedDocument == null)
                        {
                            _lastAutoSavedDocument = OfflineModeHelper.CreateOfflineModeMTReturnFromCustomerDocument();
                        }
                        else if (_lastAutoSavedDocument.POType != DocumentTypeSE.MTReturnFromCustomer.Value)
                        {
                            _lastAutoSavedDocument = OfflineModeHelper.CreateOfflineModeMTReturnFromCustomerDocument();
                        }

                        // The return-from-customer fill receives the Draft state explicitly,
                        // unlike the other two fill methods.
                        FillRetFromCustomerDocumentCommonFields((Common.Models.Documents.MTReturnFromCustomer)_lastAutoSavedDocument,
                            DocumentStateSE.Draft.Value);
                    }
                    else
                    {
                        if (_lastAutoSavedDocument == null)
                        {
                            _lastAutoSavedDocument = OfflineModeHelper.CreateOfflineModeMTBillReturnDocument();
                        }
                        else if (_lastAutoSavedDocument.POType != DocumentTypeSE.MTBillReturn.Value)
                        {
                            _lastAutoSavedDocument = OfflineModeHelper.CreateOfflineModeMTBillReturnDocument();
                        }

                        FillMTBillReturnDocumentCommonFields((MTBillReturn)_lastAutoSavedDocument);
                    }
                }

                // ReSharper disable PossibleInvalidOperationException
                // ReSharper disable PossibleNullReferenceException
                Settings.LocalDBDocumentService.AutoStore(_lastAutoSavedDocument, new StoreRequest
                {
                    WithoutAccessCheck = true,
                    State = DocumentStateSE.Draft,
                    DocNumOfferSource = _docNumOfferSource
                }, false, QuataVik.SME.Core.UI.SmartEnums.LocalDBDocumentSyncStateSE.AutoSaved);
            }
        }

        /// <summary>
        /// Deletes auto-saved documents only while auto-save is on, and ignores every exception, so
        /// a failure here never stops the calling flow.
        /// </summary>
        private void DeleteAutoSavedDocument()
        {
            // ReSharper disable EmptyGeneralCatchClause
            try
            {
                if (Settings.ParametersService.AutoSave())
                {
                    // The in-memory reference is cleared before the local database call, so it is
                    // null even if that call throws.
                    _lastAutoSavedDocument = null;
                    Settings.LocalDBDocumentService.DeleteAutoSavedDocuments();
                }
            }
            catch
            {
                // ignored
            }
        }

        #endregion Private Methods
    }
}
