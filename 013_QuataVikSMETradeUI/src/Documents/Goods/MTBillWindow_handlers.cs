/*
 * Handles the bill window's payment and pricing buttons. The cash, card, credit and prepayment
 * handlers each seed a dialog with either the sum already entered or the remaining sum for that
 * payment kind. For any currency other than AMD, they scale that sum by Rate/Base before showing
 * it, and scale the confirmed entry by Base/Rate before storing it. When discounts are on, an auto
 * mode is enabled and no payment is in process, they first run the automatic discount calculation.
 * Accepted entries end with UpdateChangeOrPaySum. The prices handler applies price-list, VAT and
 * discount-price changes in that order, and the erase handler zeroes the cash, card, credit, bonus
 * and prepayment amounts.
 */
using System;
using System.Linq;
using QuataVik.SME.Common.CustomTypes;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements;
using QuataVik.SME.Trade.UI.Helpers;
using System.Windows;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using TradeResources = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.UI.Documents.Goods
{
    public partial class MTBillWindow : MTInvoiceBaseWindow<MTBill>
    {
        #region Handlers

        private void On_PlCardPaymentClick()
        {
            // Ignores clicks when the card button is absent or disabled, so a disabled control
            // cannot open the dialog.
            if (_plCardPayment == null || _plCardPayment.IsEnabled == false) return;
            decimal sum = 0.0M;
            decimal printedSum = 0.0M;

			// The automatic discount runs before any sum is read, so the remaining sum below
			// already reflects it. It is skipped while a payment is in process so the totals are
			// not recalculated mid-payment.
			if (_paramUseDiscount && _anyAutoDiscountModeIsEnabled && !PaymentIsInProcess()) CalculateDiscountAuto();

            // An existing card amount is offered back for editing; otherwise the dialog starts
            // from what is still unpaid by card.
            if (_summaPlCard.Value != 0.0M)
                sum = _summaPlCard.Value;
            else
                sum = RemainSumForCardPayment();

            var rate = 1.0M;
            var baseRate = 1.0M;
            // Only a non-AMD document currency is converted. For example, with Rate 400 and Base
            // 1, a sum of 10 becomes 4000 (after RoundAs) before the dialog sees it.
            if (_currCode.Code != "AMD")
            {
                var exchangeRate = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(_currCode.Code, _date.EditValue.Value);
                rate = exchangeRate.Rate;
                baseRate = exchangeRate.Base;
                sum = (sum * rate / baseRate).RoundAs();
            }

            // Acquiring partner and contract are filled in from the cash desk only when neither is
            // already set, so values chosen in an earlier dialog are kept.
            if (string.IsNullOrWhiteSpace(PO.BankAcquiring.PartnerCode) && string.IsNullOrWhiteSpace(PO.BankAcquiring.ContractCode))
            {
                if (!string.IsNullOrWhiteSpace(_cashDesk.Code))
                {
                    // Takes the first non-cash info row of the cash desk whose Type is 5. Terminal
                    // fields are copied from it even if it has no partner.
                    var NonCashInfoRow = TradeSettings.TradeCacheService.Cash.GetNonCashInfoListByCashCode(_cashDesk.Code)
                        .FirstOrDefault(x => x.Type == 5);

                    if (NonCashInfoRow != null)
                    {
                        PO.POSTerminalType = NonCashInfoRow.Device;
                        PO.POSTerminalID = NonCashInfoRow.POSTerminalID;
                        PO.POSTerminalAddress = NonCashInfoRow.POSTerminalAddress;

                        // Partner and contract are taken together, and only when the row names a
                        // partner, so a row without one leaves the acquiring codes empty.
                        if (!string.IsNullOrWhiteSpace(NonCashInfoRow.Partner))
                        {
                            PO.BankAcquiring.PartnerCode = NonCashInfoRow.Partner;
                            PO.BankAcquiring.ContractCode = NonCashInfoRow.Contract;
                        }
                    }
                }
                else
                {
                    // Without a cash desk code there is no terminal to use, so the terminal type
                    // is reset to None and the ID and address are blanked.
                    PO.POSTerminalType = POSTerminalTypesSE.None.Value;
                    PO.POSTerminalID = "";
                    PO.POSTerminalAddress = "";
                }
            }

            // After the check is printed, the dialog must show the recorded card amount rather
            // than a suggested one, so it is converted separately from the stored field.
            if (_readOnlyAfterCheckPrint)
            {
                if (_currCode.Code != "AMD")
                {
                    var exchangeRate = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(_currCode.Code, _date.EditValue.Value);
                    rate = exchangeRate.Rate;
                    baseRate = exchangeRate.Base;
                    printedSum = (_summaPlCard.Value * rate / baseRate).RoundAs();
                }
                else
                {
                    printedSum = _summaPlCard.Value;
                }
            }

            // In read-only mode the printed amount wins, even if it is zero; the suggested sum
            // computed above is then not used.
            var _sum = _readOnlyAfterCheckPrint ? printedSum : sum;

            var nonCashPaymentDialog = new NonCashPaymentDialog(this, _sum, RemainSumForCardPayment(), _nonCashPaymentMethod, _readOnlyAfterCheckPrint, PO.BankAcquiring.PartnerCode, PO.BankAcquiring.ContractCode,
                _cashDesk.Code, PO.POSTerminalType, _partner.Code, PO.POSTerminalID, PO.POSTerminalAddress);

            // Everything below runs only when the dialog is confirmed; on cancel the sums and
            // terminal data stay as they were.
            if (nonCashPaymentDialog.ShowDialog().Value)
            {
                decimal newSumVal = 0.0M;

                if (_currCode.Code != "AMD")
                {
                    var exchangeRate = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(_currCode.Code, _date.EditValue.Value);
                    rate = exchangeRate.Rate;
                    baseRate = exchangeRate.Base;
                    // Reverses the earlier scaling. Using the same example, an entry of 4000 with
                    // Rate 400 and Base 1 gives 4000 * 1 / 400 = 10.
                    newSumVal = (nonCashPaymentDialog.EnteredNonCashSum * baseRate / rate).RoundAs();
                }
                else
                {
                    newSumVal = nonCashPaymentDialog.EnteredNonCashSum;
                }

                // This compares the old method and amount with the new ones before they are
                // overwritten. Any change clears the stored payment ID so a stale identifier is
                // not kept with a different payment.
                if (_nonCashPaymentMethod != nonCashPaymentDialog.NonCashPaymentMethod || _summaPlCard.Value != newSumVal)
                { _nonCashPaymentId.Text = ""; }

                _summaPlCard.EditValue = newSumVal;

                // Change and amount due are recomputed right after the new card amount is written,
                // before the method and terminal data are copied back.
                UpdateChangeOrPaySum();
                _nonCashPaymentMethod = nonCashPaymentDialog.NonCashPaymentMethod;
                PO.BankAcquiring.PartnerCode = nonCashPaymentDialog.EnteredBankAcquiringPartnerCode;
                PO.BankAcquiring.ContractCode = nonCashPaymentDialog.EnteredBankAcquiringContractCode;
                PO.POSTerminalType = nonCashPaymentDialog.POSTerminalType;
                PO.POSTerminalID = nonCashPaymentDialog.POSTerminalID;
                PO.POSTerminalAddress = nonCashPaymentDialog.POSTerminalAddress;
            }
            // The card amount's layout item is shown only while a non-zero card payment exists,
            // whether or not the dialog was confirmed.
            if (_summaPlCard.Value != 0.0M)
                (_summaPlCard.Parent as LayoutItemWithRequired).Visibility = Visibility.Visible;
            else
                (_summaPlCard.Parent as LayoutItemWithRequired).Visibility = Visibility.Collapsed;
        }

        private void On_PricesClick()
        {
            if (_prices == null || _prices.IsEnabled == false) return;

            // A bill counts as editable here when it is a draft or deleted; print view of any
            // other state is read-only.
            bool isMTBillDraftOrDeleted = this.State == DocumentStateSE.Draft.Value || this.State == DocumentStateSE.Deleted.Value;
            bool isReadOnlyCashView = _viewMode == WindowViewMode.Print && !isMTBillDraftOrDeleted;
            // A fiscal check number or an accepted payment also locks the view, regardless of the
            // view mode.
            isReadOnlyCashView = isReadOnlyCashView || !string.IsNullOrWhiteSpace(PO.ECRCheckNum) || PO.PaymentAccepted;

            // Discount price type can be changed only when the setting allows it and no auto
            // discount mode is on; the last argument is the negated read-only flag.
            var pricesDialog = new PricesDialog(this, _vatType, _priceListType, _priceListTypeRoundDgr, DiscountPriceListType, 
                _retail, _paramUseDiscount, _allowChangePriceType, _allowChangeDiscountPrices, _allowChangeDiscountPriceType && !_anyAutoDiscountModeIsEnabled, !isReadOnlyCashView);

            if (pricesDialog.ShowDialog().Value)
            {
                _priceListType = pricesDialog.PriceListType;
                _priceListTypeRoundDgr = pricesDialog.PriceListTypeRoundDgr;
                _vatType = pricesDialog.VATType;
                DiscountPriceListType = pricesDialog.DiscountPriceListType;

                // The price-list change runs first and returns whether the user already agreed to
                // recalculation. That answer is passed on so the discount step does not ask the
                // same question again.
                bool QuestionAnswerIsYes = PriceListTypeEditValueChanged(_priceListType);
                VATTypeEditValueChanged();
                
                // Manual discount prices are refreshed only without auto modes; with auto modes,
                // discounts are recomputed through the discount button logic only when always-auto
                // calculation is set.
                if (_paramUseDiscount && !_anyAutoDiscountModeIsEnabled)
                {
                    DiscountPriceListTypeEditValueChanged(QuestionAnswerIsYes);
                }
                else if (_paramUseDiscount && _alwaysCalcDiscountAuto)
                {
                    On_DiscountClick();
                }
            }

            // These run even when the dialog is cancelled, so totals and any pending grid edit are
            // committed either way.
            UpdateChangeOrPaySum();
            _mtBillTableView.CommitEditing();
        }

        private void DiscountPriceListTypeEditValueChanged(bool QuestionAnswerIsYes)
        {
            // The user is asked for confirmation only when the bill already has a non-zero total;
            // an empty bill is recalculated without asking.
            if (!QuestionAnswerIsYes)
            {
                if (_summa.Value != 0.0M)
                {
                    if (MessageBox.Show(TradeResources.ValidateChangeDiscountPrices, Settings.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                        QuestionAnswerIsYes = true;
                }
                else
                    QuestionAnswerIsYes = true;
            }

            if (QuestionAnswerIsYes)
            {
                // Discount prices depend on the document date, so a missing or invalid date moves
                // focus to the date field and aborts with an exception before any row is touched.
                if (!_date.DoValidate() || !_date.EditValue.HasValue)
                {
                    ControlsHelper.SetFocus(_date, true);
                    throw new ASException(QuataVik.SME.Common.Resources.ValidateEmptyDate);
                }

                UpdateDiscountPrices();

                CalcSummAndSummVAT();
            }
        }

        /// <summary>
        /// Զեղչված գների նորացում
        /// </summary>
        private void UpdateDiscountPrices()
        {
            if (_currCode.Code != "AMD")
            {
                TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(_currCode.Code, _date.EditValue.Value);
            }

            // Each row is passed by ref, first to recalculate its discount price and then its sum
            // and discount sum from that price, so the order matters.
            if (_mtBillList.Count != 0)
            {
                for (int i = 0; i < _mtBillList.Count; i++)
                {
                    var row = _mtBillList[i];
                    CalculateGridRowDiscountPriceInner(ref row);
                    CalculateGridRowSummaAndDiscountSumma(ref row, false);
                }
            }
        }

        /// <summary>
        /// ԱԱՀ-ի տեսակի փոխման ժամանակ կատարվող գործողությունների կատարում
        /// </summary>
        private void VATTypeEditValueChanged()
        {
            // The VAT column applies only to VAT types "1", "2" and "5"; any other type hides it.
            bool VATColVisibility = (_vatType.InList("1", "2", "5"));

            // Column visibility is changed only when the setting to show VAT in bills is on;
            // otherwise the column is left as it is.
            if (_isShowVATColInBill)
            {
                _vatCol.Visible = VATColVisibility;
                _vatCol.ShowInColumnChooser = VATColVisibility;
            }

            // When the type carries no VAT, the stored VAT total is cleared so a previous value
            // does not remain in the totals.
            if (VATColVisibility == false)
                _vATSumm = 0.0M;

            // Non-retail bills reapply the current discount percent to every row, so discounted
            // amounts follow the new VAT type.
            if (!_retail)
                CalculateDiscount(_mtBillList, _discountPercent.Value, false, false, "");

            CalcSummAndSummVAT();
        }

        private void On_UsePrePaymentClick()
        {
            if (_usePrePayment == null || _usePrePayment.IsEnabled == false) return;

			if (_paramUseDiscount && _anyAutoDiscountModeIsEnabled && !PaymentIsInProcess()) CalculateDiscountAuto();

            decimal sum;
            decimal printedSum = 0.0M;

            // Same seeding as the other payment handlers: the existing prepayment amount,
            // otherwise the remaining sum for prepayment.
            if (_summaPrePayment.Value != 0.0M)
                sum = _summaPrePayment.Value;
            else
                sum = RemainSumForPrePayment();

            decimal rate;
            decimal baseRate;

            if (_currCode.Code != "AMD")
            {
                var exchangeRate = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(_currCode.Code, _date.EditValue.Value);
                rate = exchangeRate.Rate;
                baseRate = exchangeRate.Base;
                sum = (sum * rate / baseRate).RoundAs();
            }

            // After check print the dialog is given the recorded prepayment amount, converted the
            // same way, instead of a suggestion.
            if (_readOnlyAfterCheckPrint)
            {
                if (_currCode.Code != "AMD")
                {
                    var exchangeRate = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(_currCode.Code, _date.EditValue.Value);
                    rate = exchangeRate.Rate;
                    baseRate = exchangeRate.Base;
                    printedSum = (_summaPrePayment.Value * rate / baseRate).RoundAs();
                }
                else
                {
                    printedSum = _summaPrePayment.Value;
                }
            }

            var _sum = _readOnlyAfterCheckPrint ? printedSum : sum;

            // The dialog also receives the current change amount and the previously chosen
            // prepayment partner and contract.
            var usePrepaymentDialog = new UsePrepaymentDialog(this, _sum, RemainSumForPrePayment(),
                _partner.Code, _contract, _readOnlyAfterCheckPrint, _prepaymentPartnerCode, _prepaymentContractCode, _summaChange.Value);

            if (usePrepaymentDialog.ShowDialog().Value)
            {
                if (_currCode.Code != "AMD")
                {
                    var exchangeRate = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(_currCode.Code, _date.EditValue.Value);
                    rate = exchangeRate.Rate;
                    baseRate = exchangeRate.Base;
                    // The entered prepayment is converted back with Base/Rate before it is stored,
                    // mirroring the earlier scaling.
                    _summaPrePayment.EditValue = (usePrepaymentDialog.EnteredPrePaymentSum * baseRate / rate).RoundAs();
                }
                else
                {
                    _summaPrePayment.EditValue = usePrepaymentDialog.EnteredPrePaymentSum;
                }
                // The prepayment's partner and contract are kept in fields so the next opening of
                // the dialog starts from them.
                _prepaymentPartnerCode = usePrepaymentDialog.PrepaymentPartnerCode;
                _prepaymentContractCode = usePrepaymentDialog.PrepaymentContractCode;
                UpdateChangeOrPaySum();
            }
            // The prepayment amount's layout item is shown only while a non-zero prepayment
            // exists.
            if (_summaPrePayment.Value != 0.0M)
                (_summaPrePayment.Parent as LayoutItemWithRequired).Visibility = Visibility.Visible;
            else
                (_summaPrePayment.Parent as LayoutItemWithRequired).Visibility = Visibility.Collapsed;
        }

        private void On_ErasePaymentsClick()
        {
            if (_erasePayments == null || _erasePayments.IsEnabled == false) return;

            // All payment amounts and bonuses are cleared together so no partial payment remains
            // against the bill.
            _summaCash.Value = 0.0M;
            _summaCredit.Value = 0.0M;
            _summaPayByBonus.Value = 0.0M;
            _summaPlCard.Value = 0.0M;
            _addedBonus.Value = 0.0M;
            _sumAddBonus = 0.0M;
            // The non-cash method is reset to 0 and the payment ID is cleared together with the
            // card amount.
            _nonCashPaymentMethod = 0;
            _summaPrePayment.Value = 0.0M;
            (_summaPrePayment.Parent as LayoutItemWithRequired).Visibility = Visibility.Collapsed;
            _nonCashPaymentId.Text = "";
            // Bonus used per row is cleared too; otherwise rows would still carry bonus after the
            // bonus payment was zeroed.
            foreach (var row in _mtBillList)
            {
                row.UsedBonus = 0.0M;
            }
            (_summaPlCard.Parent as LayoutItemWithRequired).Visibility = Visibility.Collapsed;
            (_summaCredit.Parent as LayoutItemWithRequired).Visibility = Visibility.Collapsed;
            (_summaPayByBonus.Parent as LayoutItemWithRequired).Visibility = Visibility.Collapsed;
            (_addedBonus.Parent as LayoutItemWithRequired).Visibility = Visibility.Collapsed;
            // The change and amount due are recomputed once, after every field has been zeroed.
            UpdateChangeOrPaySum();
        }

        private void On_SummaCashClick()
        {
            if (_summaCashButton == null || _summaCashButton.IsEnabled == false) return;

			if (_paramUseDiscount && _anyAutoDiscountModeIsEnabled && !PaymentIsInProcess()) CalculateDiscountAuto();

            decimal sum = 0.0M;
            decimal printedSum = 0.0M;
            // Offers the existing cash amount, otherwise the remaining sum for cash payment, as
            // the starting value.
            if (_summaCash.Value != 0.0M)
                sum = _summaCash.Value;
            else
                sum = RemainSumForCashPayment();

            decimal rate;
            decimal baseRate;

            if (_currCode.Code != "AMD")
            {
                var exchangeRate = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(_currCode.Code, _date.EditValue.Value);
                rate = exchangeRate.Rate;
                baseRate = exchangeRate.Base;
                sum = (sum * rate / baseRate).RoundAs();
            }

            // Once the check is printed, the dialog shows the recorded cash amount, converted for
            // non-AMD currency, rather than a new suggestion.
            if (_readOnlyAfterCheckPrint)
            {
                if (_currCode.Code != "AMD")
                {
                    var exchangeRate = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(_currCode.Code, _date.EditValue.Value);
                    rate = exchangeRate.Rate;
                    baseRate = exchangeRate.Base;
                    printedSum = (_summaCash.Value * rate / baseRate).RoundAs();
                }
                else
                {
                    printedSum = _summaCash.Value;
                }
            }

            var _sum = _readOnlyAfterCheckPrint ? printedSum : sum;

            // Unlike the card and credit handlers, the cash amount's layout item is not toggled
            // after the dialog.
            var cashPaymentDialog = new CashPaymentDialog(this, _sum, RemainSumForCashPayment(), _readOnlyAfterCheckPrint);

            if (cashPaymentDialog.ShowDialog().Value)
            {
                if (_currCode.Code != "AMD")
                {
                    var exchangeRate = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(_currCode.Code, _date.EditValue.Value);
                    rate = exchangeRate.Rate;
                    baseRate = exchangeRate.Base;
                    // The entered cash is converted back with Base/Rate before it is written to
                    // the cash field.
                    _summaCash.EditValue = (cashPaymentDialog.EnteredCashSum * baseRate / rate).RoundAs();
                }
                else
                {
                    _summaCash.EditValue = cashPaymentDialog.EnteredCashSum;
                }
                UpdateChangeOrPaySum();
            }
        }

        private void On_CreditClick()
        {
            if (_credit == null || _credit.IsEnabled == false) return;

            decimal sum = 0.0M;
            decimal printedSum = 0.0M;

            // A credit sale needs a valid buyer. Without one, focus moves to the partner field and
            // an exception aborts the click, except after check print, where the recorded credit
            // is only viewed.
            if (string.IsNullOrWhiteSpace(_partner.Code) || !_partner.DoValidate())
            {
                if (!_readOnlyAfterCheckPrint)
                {
                    ControlsHelper.SetFocus(_partner, true);
                    throw new ASException(TradeResources.CreditSaleBuyer);
                }
            }
			// Here the automatic discount runs only after the buyer check, so a click rejected for
			// a missing buyer changes nothing.
			if (_paramUseDiscount && _anyAutoDiscountModeIsEnabled && !PaymentIsInProcess()) CalculateDiscountAuto();
            // Offers the existing credit amount, otherwise the remaining sum for credit payment.
            if (_summaCredit.Value != 0.0M)
                sum = _summaCredit.Value;
            else
                sum = RemainSumForCreditPayment();

            decimal rate;
            decimal baseRate;

            if (_currCode.Code != "AMD")
            {
                var exchangeRate = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(_currCode.Code, _date.EditValue.Value);
                rate = exchangeRate.Rate;
                baseRate = exchangeRate.Base;
                sum = (sum * rate / baseRate).RoundAs();
            }

            // Once the check is printed, the recorded credit amount is converted and shown instead
            // of the suggestion.
            if (_readOnlyAfterCheckPrint)
            {
                if (_currCode.Code != "AMD")
                {
                    var exchangeRate = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(_currCode.Code, _date.EditValue.Value);
                    rate = exchangeRate.Rate;
                    baseRate = exchangeRate.Base;
                    printedSum = (_summaCredit.Value * rate / baseRate).RoundAs();
                }
                else
                {
                    printedSum = _summaCredit.Value;
                }
            }

            var _sum = _readOnlyAfterCheckPrint ? printedSum : sum;

            // The dialog receives the partner code and contract so the credit is tied to that
            // buyer.
            var creditSaleDialog = new CreditSaleDialog(this, _sum, RemainSumForCreditPayment(), _partner.Code, _contract, _readOnlyAfterCheckPrint);

            if (creditSaleDialog.ShowDialog().Value)
            {
                if (_currCode.Code != "AMD")
                {
                    var exchangeRate = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(_currCode.Code, _date.EditValue.Value);
                    rate = exchangeRate.Rate;
                    baseRate = exchangeRate.Base;
                    // The entered credit is converted back with Base/Rate before it is stored.
                    _summaCredit.EditValue = (creditSaleDialog.EnteredCreditSum * baseRate / rate).RoundAs();
                }
                else
                {
                    _summaCredit.EditValue = creditSaleDialog.EnteredCreditSum;
                }
                UpdateChangeOrPaySum();
            }
            // The credit amount's layout item is shown only while a non-zero credit exists,
            // whether or not the dialog was confirmed.
            if (_summaCredit.Value != 0.0M)
                (_summaCredit.Parent as LayoutItemWithRequired).Visibility = Visibility.Visible;
            else
                (_summaCredit.Parent as LayoutItemWithRequired).Visibility = Visibility.Collapsed;
        }

        #endregion Handlers
    }
}
