/*
 * Saves the point-of-sale window's current sale or return and then resets the window for the next
 * sale. InnerSave picks the document kind from `_docIsSale` and `_baseDocISN`, fills it, and runs
 * the BeforeStore check. It then stores the document locally when offline, or on the server when
 * online, where it may also record a discount-server transaction for a bonus card. NewAfterStore
 * reads the payment fields to build a change or card reminder before it zeroes them and clears the
 * shared sale state. FillMTBillDocument creates a new sale bill or reloads a deferred one, from
 * either the local or the server store.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.Documents.Base;

namespace QuataVik.SME.Trade.UI.Documents.Goods
{
    /// <summary>
    /// Логика взаимодействия для SamplePOSSaleWindow.xaml
    /// </summary>
    public partial class SamplePOSSaleWindow : BasePOSSaleWindow, IScanable, IMagneticCardReadable
    {
        /// <summary>
        /// Returns the stored document, or null when the cashier shift is not open or BeforeStore
        /// returns false. Callers must handle null. When online, the returned object is the
        /// reloaded copy from StoreAndLoad, not the one that was filled.
        /// </summary>
        private TradeDocument InnerSave(StoreRequest sr)
        {
            // Checked first, so nothing is built or stored while the shift is closed.
            if (!ValidateIsCashierShiftOpen())
                return null;

            TradeDocument Doc;
            // A sale gives an MTBill. A return with no base document (`_baseDocISN` empty) gives a
            // return from customer, built with the requested state. A return tied to a base
            // document gives an MTBillReturn.
            if (_docIsSale)
                Doc = FillMTBillDocument();
            else if (_baseDocISN == Guid.Empty)
                Doc = FillRetFromCustomerDocument(sr.State);
            else
                Doc = FillMTBillReturnDocument();

            bool checkLimitAnswerYes;
            // BeforeStore either returns true or throws ASException, so the trailing `return null`
            // is reached only if that method later gains a false result.
            if (BeforeStore(sr, Doc.ISN, out checkLimitAnswerYes))
            {
                // The grid is validated only after the bonus check has passed and before anything
                // is stored.
                ValidateGrid();
                if (_docIsSale)
                    ((MTBill)Doc).IsCheckLimitAnswerYes = checkLimitAnswerYes;
                sr.DocNumOfferSource = _docNumOfferSource;
                if (Core.UI.Settings.IsOffline)
                {
                    // Offline documents go to the local database marked NotSent. The
                    // discount-server step below runs only in the online branch, so offline saves
                    // never record a card transaction.
                    Core.UI.Settings.LocalDBDocumentService.Store(Doc, sr, Doc.StoredInDb, Core.UI.SmartEnums.LocalDBDocumentSyncStateSE.NotSent);
                }
                else
                {
                    // Dispatches on POType so StoreAndLoad gets the concrete type. Doc is replaced
                    // by the reloaded result, so later reads of ISN, State and Summ come from the
                    // stored version. A POType outside these three leaves Doc as filled.
                    if (Doc.POType == DocumentTypeSE.MTBill.Value)
                    {
                        Doc = Core.UI.Settings.DocumentService.StoreAndLoad((MTBill)Doc, sr, null);
                    }
                    else if (Doc.POType == DocumentTypeSE.MTBillReturn.Value)
                    {
                        Doc = Core.UI.Settings.DocumentService.StoreAndLoad((MTBillReturn)Doc, sr, null);
                    }
                    else if (Doc.POType == DocumentTypeSE.MTReturnFromCustomer.Value)
                    {
                        Doc = Core.UI.Settings.DocumentService.StoreAndLoad((MTReturnFromCustomer)Doc, sr, null);
                    }

                    // Looks up the contract by the stored document's partner and the window's
                    // `_contract` field, not by `_partnerID`.
                    var partnerContract = TradeSettings.TradeCacheService.Partner.GetContract(Doc.PartnerID, _contract);
                    // A transaction is recorded only when all of these hold: a real partner (not
                    // -1), a bonus-card contract with a non-blank card number, the discount-server
                    // connection flag set, and a stored state that is neither Draft nor Deleted.
                    if (Doc.PartnerID != -1 &&
                        partnerContract is not null &&
                        partnerContract.IsBonusCard &&
                        !string.IsNullOrWhiteSpace(partnerContract.DiscountCard) &&
                        _connectTob2bquatavikDiscountServer &&
                        Doc.State != DocumentStateSE.Draft.Value &&
                        Doc.State != DocumentStateSE.Deleted.Value)
                    {
                        // The document type sent is MTBill for a sale and MTBillReturn otherwise,
                        // so a return from customer is also reported as MTBillReturn. Rows is sent
                        // as an empty list.
                        var rec = Services.DiscountServerService.RecordDiscountServerTransaction(
                            new Cloud.Client.Discount.CardTransactionRequest
                            {
                                CardNumber = partnerContract.DiscountCard,
                                DocInfo = new Cloud.Client.Discount.CardTransactionRequestDocInfo
                                {
                                    ISN = Doc.ISN,
                                    Type = _docIsSale ? Cloud.Client.Discount.DocType.MTBill : Cloud.Client.Discount.DocType.MTBillReturn,
                                    Date = Doc.DocDate.ToDateTime(),
                                    Number = Doc.DocNum,
                                    Amount = Doc.Summ.Value,
                                    CashCode = Doc.CashDesk,
                                    ShiftNumber = Doc.CashierShiftNumber,
                                    User = Core.UI.Settings.LoginService.UserName,
                                },
                                Rows = new(),
                            });
                        // With no result, the document is returned without a transaction ISN and
                        // no extra edit is made.
                        if (rec is not null)
                        {
                            Doc.TransactionISN = rec.ISN;

                            // Writes only the TransactionISN field back to the stored document,
                            // with a log comment naming the transaction.
                            List<PropertyWithValue> props = new()
                            {
                                new PropertyWithValue("TransactionISN", Doc.TransactionISN.ToString())
                            };
                            sr.LogComment = string.Format("{0} - {1}", Trade.Common.Resources.RecordInDiscountServer, Doc.TransactionISN);
                            // The returned value replaces Doc.TS, keeping the in-memory document's
                            // timestamp in line with the edit just made.
                            Doc.TS = Core.UI.Settings.DocumentService.EditFields(Doc.ISN, props, sr);
                        }
                    }
                }
                return Doc;
            }
            return null;
        }
        /// <summary>
        /// Resets every sale field, control and total to a fresh cash sale. When `isDeferClick` is
        /// false, it first shows a change or card reminder built from the payment fields. The work
        /// is bracketed by stopping and restarting the auto-save timer, and the previous auto-saved
        /// document is deleted.
        /// </summary>
        private void NewAfterStore(bool isDeferClick = false)
        {
            StopAutoSaveTimer();

            DeleteAutoSavedDocument();

            // Any previous return mode is dropped, and the window always returns to sale mode with
            // the default check price type.
            _docIsSale = true; _docType = DocumentTypeSE.MTBill;
            _isDeferred = false;
            _priceListType = ParametersExtensions.DefaultMTCheckPriceType(Settings.ParametersService);
            // When the price type is not found in the cache, the rounding setting falls back to an
            // empty string.
            _priceListTypeRoundDgr = TradeSettings.TradeCacheService.PriceType.GetItem(_priceListType)?.Round ?? "";
            _temporaryDiscountSumm = Decimal.Zero;
            SamplePOSSaleHeader.TB_SaleNumCaption.Text = Trade.Common.Resources.SaleNumber + " ";
            // Caption and number share one theme-dependent brush.
            SamplePOSSaleHeader.TB_SaleNumCaption.Foreground =
                Settings.IsDarkTheme ?
                (SolidColorBrush)new BrushConverter().ConvertFrom("#4fad77") :
                (SolidColorBrush)new BrushConverter().ConvertFrom("#217346");
            SamplePOSSaleHeader.TB_SaleNum.Foreground = SamplePOSSaleHeader.TB_SaleNumCaption.Foreground;
            SamplePOSSaleHeader.TB_BaseDoc.Text = "";
            // The ECR number and non-cash payment are refreshed only when a default cash desk is
            // configured, and `_ecrCRN` is kept if the desk is not found in the cache.
            if (!string.IsNullOrWhiteSpace(_defaultCash))
            {
                var cash = TradeSettings.TradeCacheService.Cash.GetItem(_defaultCash);
                if (cash != null)
                    _ecrCRN = cash.ECRCrn;

                ClearNonCashPayment();
            }
            _saleTouchModeButtonsPadUserControl.ButtonReturnCaption.Text = Trade.Common.Resources.ReturnWord;
            _saleTouchModeButtonsPadUserControl.ButtonCardCaption.Text = Trade.Common.Resources.Buyers + " " + Trade.Common.Resources.Card;
            _saleTouchModeButtonsPadUserControl.ButtonCardCaption.Foreground = _saleTouchModeButtonsPadUserControl.ButtonMTFavoritesCaption.Foreground;
            _modernPOSSaleableGoodInfoUserControl.BE_Discount.Visibility = Visibility.Collapsed;
            _modernPOSSaleableGoodInfoUserControl.BE_QtyMinus.Visibility = Visibility.Collapsed;
            _modernPOSSaleableGoodInfoUserControl.BE_QtyPlus.Visibility = Visibility.Collapsed;
            _modernPOSSaleableGoodInfoUserControl.ButtonQTY.Visibility = Visibility.Collapsed;
            _posSearchPanelControl.CodeSearchTextEdit.Text = "";
            _realText = "";
            SetNextDocumentNumber();
            // Stays empty unless a reminder is built. It decides the colour or clearing below and
            // is passed on to the pole display.
            string ecrLastPrintSummMessage = "";
            // True when `_nonCashPaymentMethod` is one of the listed codes. In that case a
            // non-cash amount does not trigger the card reminder.
            bool nonCashPaymentMethodIsSET = _nonCashPaymentMethod.InList(new short[] { 5, 6, 7, 8, 9 });
            // The payment text boxes are read here, before they are zeroed further down, so this
            // block must stay ahead of that reset. Convert.ToDecimal parses the text with the
            // current culture and throws on non-numeric text.
            if (!isDeferClick)
            {
                var filter = new CurrencyDataProvider.Param
                {
                    Currency = _currCode
                };
                string currUnitName = Core.UI.Settings.CoreCacheService.Currency.GetItem(_currCode)!.UnitName;
                // Example: Cash 1000.00, NoCash 0.00 and MustPay 150.00 give the change message
                // with 150.00 and the currency unit name. With MustPay at 0.00, no message is
                // built.
                if (Convert.ToDecimal(_modernPOSSalePaymentMehtodsPadUserControl.TB_Cash.Text) != 0.00M)
                {
                    if (Convert.ToDecimal(_modernPOSSalePaymentMehtodsPadUserControl.TB_NoCash.Text) == 0.00M || nonCashPaymentMethodIsSET)
                    {
                        if (Convert.ToDecimal(_modernPOSSaleTotalUserControl.TB_MustPay.Text) != 0.00M)
                        {
                            _modernPOSSaleableGoodInfoUserControl.TB_GoodName.Text = $"{Trade.Common.Resources.ReturnBuyerChange} {_modernPOSSaleTotalUserControl.TB_MustPay.Text} {currUnitName}";
                            _modernPOSSaleableGoodInfoUserControl.TB_GoodName.ToolTip = $"{Trade.Common.Resources.ReturnBuyerChange} {_modernPOSSaleTotalUserControl.TB_MustPay.Text} {currUnitName}";
                            ecrLastPrintSummMessage = $"{Environment.NewLine} {Trade.Common.Resources.DontForgetYourChange} {_modernPOSSaleTotalUserControl.TB_MustPay.Text} {currUnitName}";
                        }
                    }
                    else if (Convert.ToDecimal(_modernPOSSalePaymentMehtodsPadUserControl.TB_NoCash.Text) != 0.00M && !nonCashPaymentMethodIsSET)
                    {
                        if (Convert.ToDecimal(_modernPOSSaleTotalUserControl.TB_MustPay.Text) == 0.00M)
                        {
                            _modernPOSSaleableGoodInfoUserControl.TB_GoodName.Text = $"{Trade.Common.Resources.ReturnBuyerCard}";
                            _modernPOSSaleableGoodInfoUserControl.TB_GoodName.ToolTip = $"{Trade.Common.Resources.ReturnBuyerCard}";
                            _modernPOSSaleableGoodInfoUserControl.TB_GoodRowDetail.Text = " ";
                            ecrLastPrintSummMessage = $"{Environment.NewLine} {Trade.Common.Resources.DontForgetYourCard}";
                        }
                        else
                        {
                            _modernPOSSaleableGoodInfoUserControl.TB_GoodName.Text = $"{Trade.Common.Resources.ReturnBuyerChangeAndCard} {_modernPOSSaleTotalUserControl.TB_MustPay.Text} {currUnitName} ";
                            _modernPOSSaleableGoodInfoUserControl.TB_GoodName.ToolTip = $"{Trade.Common.Resources.ReturnBuyerChangeAndCard} {_modernPOSSaleTotalUserControl.TB_MustPay.Text} {currUnitName} ";
                            ecrLastPrintSummMessage = $"{Environment.NewLine} {Trade.Common.Resources.DontForgetYourChangeAndCard} {_modernPOSSaleTotalUserControl.TB_MustPay.Text} {currUnitName} ";
                        }
                    }
                }
                else if (Convert.ToDecimal(_modernPOSSalePaymentMehtodsPadUserControl.TB_NoCash.Text) != 0.00M && !nonCashPaymentMethodIsSET)
                {
                    _modernPOSSaleableGoodInfoUserControl.TB_GoodName.Text = $"{Trade.Common.Resources.ReturnBuyerCard}";
                    _modernPOSSaleableGoodInfoUserControl.TB_GoodName.ToolTip = $"{Trade.Common.Resources.ReturnBuyerCard}";
                    _modernPOSSaleableGoodInfoUserControl.TB_GoodRowDetail.Text = " ";
                    ecrLastPrintSummMessage = $"{Environment.NewLine} {Trade.Common.Resources.DontForgetYourCard}";
                }
                // A built reminder is shown with a theme-dependent warning brush. Otherwise the
                // info fields are cleared.
                if (!string.IsNullOrWhiteSpace(ecrLastPrintSummMessage))
                {
                    _modernPOSSaleableGoodInfoUserControl.TB_GoodName.Foreground = Settings.IsDarkTheme ? (SolidColorBrush)new BrushConverter().ConvertFrom("#fb7376") : Brushes.Red;
                }
                else
                {
                    _modernPOSSaleableGoodInfoUserControl.TB_GoodName.Text = "";
                    _modernPOSSaleableGoodInfoUserControl.TB_GoodName.ToolTip = "";
                    _modernPOSSaleableGoodInfoUserControl.TB_GoodRowDetail.Text = "";
                }
            }
            else
            {
                _modernPOSSaleableGoodInfoUserControl.TB_GoodName.Text = "";
                _modernPOSSaleableGoodInfoUserControl.TB_GoodName.ToolTip = "";
                _modernPOSSaleableGoodInfoUserControl.TB_GoodRowDetail.Text = "";
            }

            _modernPOSSaleableGoodInfoUserControl.TB_GoodName.HorizontalAlignment = HorizontalAlignment.Left;
            // Runs after the reminder logic on every path, so the row-detail text always ends up
            // empty while the good name keeps any reminder.
            _modernPOSSaleableGoodInfoUserControl.TB_GoodRowDetail.Text = "";
            _modernPOSSaleableGoodInfoUserControl.TB_GoodCode.Text = "";
            _modernPOSSaleableGoodInfoUserControl.TB_GoodRemInfo.Text = "";
            _modernPOSSaleableGoodInfoUserControl.GoodRemInfoGrid.Background = _modernPOSSaleableGoodInfoUserControl.TB_GoodName.Background;

            _modernPOSSaleDiscountInfoUserControl.TB_CardNumber.Text = "";
            _modernPOSSaleDiscountInfoUserControl.TB_CardHolderName.Text = "";
            _modernPOSSaleDiscountInfoUserControl.DiscountGrid.Visibility = Visibility.Hidden; 
            // Display fields are reset to formatted zeros with the same widths and precisions used
            // elsewhere in the window: 16,2 for money, 6,2 for the percent, and 13,3 for quantity.
            _modernPOSSaleDiscountInfoUserControl.TB_DiscountPercent.Text = Decimal.Zero.CurrencyFormat(6, 2);
            _modernPOSSaleTotalUserControl.TB_Discount.Text = Decimal.Zero.CurrencyFormat(16, 2);
            _modernPOSSaleTotalUserControl.TB_Total.Text = Decimal.Zero.CurrencyFormat(16, 2);
            _modernPOSSalePaymentMehtodsPadUserControl.TB_Cash.Text = Decimal.Zero.CurrencyFormat(16, 2);
            _modernPOSSaleTotalUserControl.TB_MustPay.Text = Decimal.Zero.CurrencyFormat(16, 2);
            _modernPOSSalePaymentMehtodsPadUserControl.TB_NoCash.Text = Decimal.Zero.CurrencyFormat(16, 2);
            _modernPOSSaleTotalUserControl.TB_MustPayCaption.Text = Trade.Common.Resources.ForPay;
            _modernPOSSaleTotalUserControl.TB_MustPayCaption.Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom(Settings.IsDarkTheme ? "#fb7376" : "#dd0326");
            _modernPOSSaleTotalUserControl.TB_MustPay.Foreground = _modernPOSSaleTotalUserControl.TB_MustPayCaption.Foreground;
            _modernPOSSaleTotalUserControl.SamplePOSTotalsControl.Background = Settings.IsDarkTheme ? (SolidColorBrush)new BrushConverter().ConvertFrom("#49504b") : (SolidColorBrush)new BrushConverter().ConvertFrom("#def0e0");
            StatusBar.TB_QTY.Text = Decimal.Zero.CurrencyFormat(13, 3);
            _sumFromRound = Decimal.Zero;
            _partnerTaxCode = null;
            _ecrCheckNum = "";
            _prePaymentECRCheckNum = "";
            _contract = "";
            // -1 marks "no partner", the same value InnerSave tests before contacting the discount
            // server.
            _partnerID = -1;
            _partnerCode = "";
            _prepaymentPartnerCode = "";
            _prepaymentContractCode = "";
            _deferredISN = Guid.Empty;
            // Clearing `_baseDocISN` and `_deferredISN` makes the next save create a new sale bill
            // instead of a return or a reload of a deferred one.
            _baseDocISN = Guid.Empty;
            _nonCashPaymentId = "";
            _paymentAccepted = false;
            SetStatusBar_SaleConsultant();
            // Row numbering restarts from zero together with the cleared material rows list.
            _maxRowID = 0;
            _materialsRowsList.Clear();
            _saleTouchModeButtonsPadUserControl.ButtonDefer.Visibility = Visibility.Hidden;
            _saleTouchModeButtonsPadUserControl.ButtonContinue.Visibility = Visibility.Visible;
            _discountsCalculator.Log?.Clear();

            SetBuyerInfoToPoleDisplay();
            // The pole display is set up with the reminder text, so the customer also sees the
            // change or card prompt.
            InitPoleDisplay(ecrLastPrintSummMessage);

            _posSearchPanelControl.CodeSearchTextEdit.Focus();

            StartAutoSaveTimer();
        }

        /// <summary>
        /// Runs only for a non-draft sale with both a partner code and a contract. For a bonus-card
        /// contract, it throws ASException when the configured maximum bonus percent passes both
        /// comparisons. Otherwise it returns true. `checkLimitAnswerYes` is always set to false
        /// here.
        /// </summary>
        private bool BeforeStore(StoreRequest sr, Guid isn, out bool checkLimitAnswerYes)
        {
            checkLimitAnswerYes = false;
            if (_docIsSale &&
                    sr.State != DocumentStateSE.Draft.Value &&
                    !string.IsNullOrWhiteSpace(_partnerCode) &&
                    !string.IsNullOrWhiteSpace(_contract))
            {
                var contractRow = TradeSettings.TradeCacheService.Partner.GetContract(_partnerID, _contract);
                if (contractRow is not null && contractRow.IsBonusCard && ParametersExtensions.BonusUseMaxPercent(Settings.ParametersService) < 100 && 0 > ParametersExtensions.BonusUseMaxPercent(Settings.ParametersService))
                {
                    // Example: with a total of 1000.00 and a percent of P, the message amount is
                    // 1000.00 × P / 100, rounded to two decimals.
                    var totalBonuses = Convert.ToDecimal(_modernPOSSaleTotalUserControl.TB_Total.Text) * ParametersExtensions.BonusUseMaxPercent(Settings.ParametersService) / 100;
                    throw new ASException(string.Format(Trade.Common.Resources.UsedMaxBonusValidate, totalBonuses.RoundAs(2)));
                }
            }

            return true;
        }

        /// <summary>
        /// New sales come from the offline helper or DocumentService.Create. A deferred sale
        /// (`_deferredISN` set) is reloaded from the local database when offline, or from the
        /// server when online. Both paths then get the shared field filling.
        /// </summary>
        private MTBill FillMTBillDocument()
        {
            MTBill doc;
            if (Core.UI.Settings.IsOffline)
            {
                if (_deferredISN == Guid.Empty)
                {
                    doc = Helpers.OfflineModeHelper.CreateOfflineModeMTBillDocument();
                }
                else
                {
                    doc = Core.UI.Settings.LocalDBDocumentService.Load<MTBill>(_deferredISN);
                }
            }
            else
            {
                if (_deferredISN == Guid.Empty)
                {
                    doc = Core.UI.Settings.DocumentService.Create<MTBill>(DocumentTypeSE.MTBill.Value);

                }
                else
                {
                    doc = Core.UI.Settings.DocumentService.Load<MTBill>(_deferredISN, DocumentTypeSE.MTBill.Value);
                }
            }

            // The common-field fill runs on all four paths, so deferred and new bills end up with
            // the same header data.
            return FillMTBillDocumentCommonFields(doc);
        }
    }
}
