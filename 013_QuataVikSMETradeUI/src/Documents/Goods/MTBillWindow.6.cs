/*
 * Prints a bill's cash-register (ECR) receipt and, when bonuses are printed as a discount with
 * prepayment, a second prepayment receipt. PrintCheck snapshots the payment amounts from the
 * window into fields and spreads accumulated bonuses over cash, card, prepayment and credit via
 * CalcAllSummaBasedFromCalculatedBonuses. It then builds the requests with CreatePrintRequest and
 * CreatePrePaymentRequest and runs them through ECRPrintCheckWindow. Check numbers, the register
 * number and flags are written back to the document and the window by
 * UpdateDocAndWindowAfterCheckPrint and by the window callbacks. These helpers share the
 * _summa*Value and *SubtractBonus fields, so PrintCheck must fill them before either request is
 * built.
 */
using QuataVik.Arcus2Client;
using static QuataVik.ECRConnector.Utilities;
using QuataVik.TorviLia;
using static QuataVik.SME.Common.Constants.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Trade.UI.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;

namespace QuataVik.SME.Trade.UI.Documents.Goods
{

    public partial class MTBillWindow : MTInvoiceBaseWindow<MTBill>
    {
        // Private Methods
        #region

        private void PrintCheck()
        {
            // The button stays disabled while printing, and every early return and both catch
            // blocks turn it back on.
            _printECRCheck.IsEnabled = false;
            // If either check-number field already holds the XXXXXXXX marker, only an information
            // message is shown and nothing is printed.
            if (_ecrCheckNum.Text == "XXXXXXXX" || _prePaymentECRCheckNum.Text == "XXXXXXXX")
            {
                MessageBox.Show(QuataVik.SME.Common.Resources.ECRMessageForXXXXXXXX, Settings.ProgramName, MessageBoxButton.OK,
                    MessageBoxImage.Information);
                _printECRCheck.IsEnabled = true;
                return;
            }
            try
            {
                CashCacheRow cashRow = TradeSettings.TradeCacheService.Cash.GetItem(_cashDesk.Code, false);
                // When the preliminary ECR checks or initialization fail, printing stops with no
                // further message from this method.
                if (!ECRPreliminaryChecksAndInitalization(cashRow))
                {
                    _printECRCheck.IsEnabled = true;
                    return;
                }
                // True when the main check-number field holds a real, non-blank number other than
                // the marker; in that case the main receipt is skipped and only the prepayment
                // receipt may be printed.
                bool printECRCheckNotInIxvotraPayPOS = !(string.IsNullOrWhiteSpace(_ecrCheckNum.Text) || _ecrCheckNum.Text == "XXXXXXXX");
                // The control values are copied into fields because the bonus distribution and
                // both request builders read and change these copies, not the controls.
                _summaValue = _summa.Value;
                _addedBonusValue = _addedBonus.Value;
                _summaCashValue = _summaCash.Value;
                _summaPlCardValue = _summaPlCard.Value;
                _summaPayByBonusValue = _summaPayByBonus.Value;
                _summaCreditValue = _summaCredit.Value;
                _summaPrePaymentValue = _summaPrePayment.Value;
                // The three subtract-bonus fields and the calculated bonus must start at zero,
                // because CalcAllSummaBasedFromCalculatedBonuses adds to _calculatedBonusValue and
                // _summaCashSubtractBonus.
                _calculatedBonusValue = 0;
                _summaCashSubtractBonus = 0;
                _summaPlCardSubtractBonus = 0;
                _summaPrePaymentSubtractBonus = 0;
                var userPrintBonus = Settings.ParametersService.ECRCheckPrintBonusType() == PrintBonusTypesSE.DiscountAndPrePayment.Value;
                if (userPrintBonus)
                {
                    // Change is taken out of the cash amount only when the row bonuses plus the
                    // added bonus are positive, so the bonus is spread over what was actually paid
                    // in cash.
                    if (CalcBonusFromRows() + _addedBonus.Value > 0)
                    {
                        _summaCashValue -= _summaChange.Value;
                    }
                    CalcAllSummaBasedFromCalculatedBonuses();
                }
                // A prepayment receipt is needed only in discount-and-prepayment mode, with a
                // bonus left over after the split and some of it assigned to cash or card.
                var bonus = Settings.ParametersService.ECRCheckPrintBonusType() == PrintBonusTypesSE.DiscountAndPrePayment.Value &&
                            _calculatedBonusValue != 0 && (_summaPlCardSubtractBonus > 0 || _summaCashSubtractBonus > 0);
                // With terminal type "1", a bonus that falls partly on the card is refused by
                // throwing, which lands in the general catch block.
                if (PO.POSTerminalType == "1" && bonus && _summaPlCardSubtractBonus != 0)
                {
                    throw new ASException(QuataVik.SME.Trade.Common.Resources.CanNotPrintBonusAsPerPaymentWithECRPOS);
                }

                // A fresh copy of the saved bill is loaded so its bonus and prepayment fields can
                // be changed for printing without touching PO.
                _clonedBill = (MTBill)Settings.DocumentService.Load(POISN());
                _clonedBill.SumAddedBonus = _addedBonusValue;
                // Example: a prepayment value of 15 after the bonus split and a saved
                // SummaPayByBonus of 5 give the copy a SummaPrePayment of 10.
                _clonedBill.SummaPrePayment = _summaPrePaymentValue - _clonedBill.SummaPayByBonus;

                bool checkPrinted = true;
                if (!printECRCheckNotInIxvotraPayPOS)
                {
                    // A null request means the department lookup failed, so the button is
                    // re-enabled and printing stops.
                    var request = CreatePrintRequest(cashRow);
                    if (request == null)
                    {
                        _printECRCheck.IsEnabled = true;
                        return;
                    }
                    long operationId = 0;
                    // operationId is filled by the terminal payment and kept so that the payment
                    // can be cancelled if the receipt fails.
                    PosTerminalResponse terminalResponse = PayWithPOSTerminalIfChosen(ref operationId);
                    // The terminal's RRN, and its terminal id when present, are passed to the
                    // register only when an RRN came back.
                    if (terminalResponse != null && !string.IsNullOrWhiteSpace(terminalResponse.RRN))
                    {
                        request.rrn = terminalResponse.RRN;
                        if (!string.IsNullOrWhiteSpace(terminalResponse.TerminalId))
                        {
                            request.terminalId = terminalResponse.TerminalId;
                        }
                    }
                    var window = new ECRPrintCheckWindow(this, _ecr, cashRow.ECROperator, cashRow.ECROperatorPassword,
                    cashRow.ShowECRTracking, request, ECRPrintCheckWindow.ECRCheckType.CashInOut, (window, response) =>
                    {
                        // The copy on another printer is made here only without a bonus, or when
                        // the prepayment receipt is printed on its own; otherwise the prepayment
                        // window's callback prints it.
                        if (!bonus || Settings.ParametersService.PrintPrepaymentCheckSeparately())
                        {
                            ECRHelpers.PrintOnOtherPrinter(window, response, cashRow, bonus ? _clonedBill : PO, $"{DocumentTypeSE.MTBill.Value}.3");
                        }
                    },
                    (checkNumber, errorMessage) =>
                    {
                        List<PropertyWithValue> propertiesWithValues = [new("ECRCheckNum", checkNumber)];
                        if (bonus)
                        {
                            // When the check number is blank the blank is stored, otherwise the
                            // XXXXXXXX marker is stored in the prepayment fields until the
                            // prepayment receipt supplies its own number.
                            propertiesWithValues.Add(new ("PrePaymentECRCheckNum", string.IsNullOrWhiteSpace(checkNumber) ? checkNumber : "XXXXXXXX"));
                            _prePaymentECRCheckNum.Text = string.IsNullOrWhiteSpace(checkNumber) ? checkNumber : "XXXXXXXX";
                            PO.PrePaymentECRCheckNum = string.IsNullOrWhiteSpace(checkNumber) ? checkNumber : "XXXXXXXX";
                        }
                        PO.TS = ECRHelpers.ChangeDocECRCheckInfo(checkNumber, errorMessage, POISN(), propertiesWithValues, PO.TS);

                        _ecrCheckNum.Text = checkNumber;
                        PO.ECRCheckNum = checkNumber;
                    });
                    // Succeeded is read after the window has finished; checkPrinted stays true
                    // when the main receipt was skipped, which still allows the prepayment step.
                    checkPrinted = window.Succeeded;
                    if (checkPrinted)
                    {
                        // The terminal payment is confirmed before the document is updated, then
                        // the register's company data is saved for this cash desk.
                        ConfirmPOSTerminalPaymentIfDone(terminalResponse);
                        UpdateDocAndWindowAfterCheckPrint(window.CheckNumber, window.ECRCrn, false, bonus);
                        TradeSettings.CreateTradeClient().CommonServices.SetCompanyData(_cashDesk.Code, window.TaxCode, window.CompanyName, window.CompanyAddress, window.ECRCrn);
                    }
                    else
                    {
                        _printECRCheck.IsEnabled = true;
                        // On failure the terminal payment is passed back with its operation id so
                        // it can be undone.
                        CancelPOSTerminalPaymentIfDone(terminalResponse, operationId);
                    }
                }
                // The prepayment receipt uses the cash and card shares of the bonus worked out by
                // CalcAllSummaBasedFromCalculatedBonuses.
                if (checkPrinted && bonus)
                {
                    var preaymentRequest = CreatePrePaymentRequest();
                    PO.PrePaymentCashAmount = _summaCashSubtractBonus;
                    PO.PrePaymentCardAmount = _summaPlCardSubtractBonus;
                    var preaymentWindow = new ECRPrintCheckWindow(this, _ecr, cashRow.ECROperator, cashRow.ECROperatorPassword,
                    cashRow.ShowECRTracking, preaymentRequest, ECRPrintCheckWindow.ECRCheckType.PrePayment,
                    (window, response) =>
                    {
                        // When printed together, the copy is given both check numbers so the
                        // combined print shows them; separately, PO is printed under the ".5" key
                        // instead of the copy under ".3".
                        if (!Settings.ParametersService.PrintPrepaymentCheckSeparately())
                        {
                            _clonedBill.PrePaymentECRCheckNum = PO.PrePaymentECRCheckNum;
                            _clonedBill.ECRCheckNum = PO.ECRCheckNum;
                        }
                        ECRHelpers.PrintOnOtherPrinter(window, response, cashRow, Settings.ParametersService.PrintPrepaymentCheckSeparately() ? PO : _clonedBill, Settings.ParametersService.PrintPrepaymentCheckSeparately() ? $"{DocumentTypeSE.MTBill.Value}.5" : $"{DocumentTypeSE.MTBill.Value}.3");
                    },
                    (checkNumber, errorMessage) =>
                    {
                        List<PropertyWithValue> propertiesWithValues =
                        [
                            new("PrePaymentECRCheckNum", checkNumber),
                        ];
                        // The document is updated only with a real number, never with the marker.
                        if (checkNumber != "XXXXXXXX")
                        {
                            PO.TS = ECRHelpers.ChangeDocECRCheckInfo(checkNumber, errorMessage, POISN(), propertiesWithValues, PO.TS);
                            _prePaymentECRCheckNum.Text = checkNumber;
                            PO.PrePaymentECRCheckNum = checkNumber;
                        }
                    });
                    if (preaymentWindow.Succeeded)
                    {
                        UpdateDocAndWindowAfterCheckPrint(preaymentWindow.CheckNumber, preaymentWindow.ECRCrn, true);
                    }
                }
            }
            catch (Exception e) when (e is Arcus2Exception || e is TorviLiaException)
            {
                // Register-library errors clear the main check number on the document and the
                // window and store the error text before it is reported.
                PO.TS = ECRHelpers.ChangeDocECRCheckInfo(string.Empty, e.Message, POISN(), [new("ECRCheckNum", string.Empty)], PO.TS);
                _ecrCheckNum.Text = string.Empty;
                PO.ECRCheckNum = string.Empty;
                Settings.ErrorHandler(new ASException(e.Message));
                _printECRCheck.IsEnabled = true;
            }
            catch (Exception ex)
            {
                // Any other exception, including the one thrown for the terminal type, is only
                // reported; the document is left unchanged.
                Settings.ErrorHandler(ex);
                _printECRCheck.IsEnabled = true;
            }
        }

        /// <summary>
        /// Рассчитывает бонусы и распределяет их по видам оплат
        /// </summary>
        private void CalcAllSummaBasedFromCalculatedBonuses()
        {
            // The added bonus and the amount paid by bonus are folded into the bonus total and the
            // prepayment, and their own fields are zeroed.
            _calculatedBonusValue += _addedBonusValue;
            _addedBonusValue = 0;
            _summaPrePaymentValue += _summaPayByBonusValue;
            _summaPayByBonusValue = 0;

            // The bonus is taken from cash first, then card, then prepayment. Example: cash 30,
            // card 50, bonus 20 added plus 40 from rows gives 60; cash covers 30 and becomes 0,
            // card covers the other 30 and drops to 20.
            _calculatedBonusValue += CalcBonusFromRows();
            // When cash alone covers the bonus, _calculatedBonusValue keeps the full bonus; in
            // later branches it holds only what is still left.
            if (_summaCashValue >= _calculatedBonusValue)
            {
                _summaCashSubtractBonus = _calculatedBonusValue;
                _summaCashValue -= _calculatedBonusValue;
                return;
            }
            _summaCashSubtractBonus = _summaCashValue;
            _calculatedBonusValue -= _summaCashValue;
            _summaCashValue = 0;

            if (_summaPlCardValue >= _calculatedBonusValue)
            {
                _summaPlCardSubtractBonus = _calculatedBonusValue;
                _summaPlCardValue -= _calculatedBonusValue;
                return;
            }
            _summaPlCardSubtractBonus = _summaPlCardValue;
            _calculatedBonusValue -= _summaPlCardValue;
            _summaPlCardValue = 0;

            if (_summaPrePaymentValue >= _calculatedBonusValue)
            {
                _summaPrePaymentSubtractBonus = _calculatedBonusValue;
                _summaPrePaymentValue -= _calculatedBonusValue;
                return;
            }
            // If cash, card and prepayment together are not enough, the rest is added to the cash
            // share and subtracted from the credit amount.
            _summaCashSubtractBonus += _calculatedBonusValue;
            _summaCreditValue -= _calculatedBonusValue;
        }

        /// <summary>
        /// Only rows not marked deleted count; an empty list gives 0.
        /// </summary>
        private decimal CalcBonusFromRows() => PO.MTList.Where(r => r.IsDeleted == false).Sum(r => r.AccumulatedBonus);

        /// <summary>
        /// Создает запрос на печать чека ККМ
        /// </summary>
        private PrintReceiptRequest CreatePrintRequest(CashCacheRow cashRow)
        {
            string secNumXmlForNoncachPayment = "";
            string secNumXmlForProducts = "";
            // VAT types "1", "2" and "5" select the default department handling in the department
            // lookup and item building.
            bool defaultDepartmentNumForCheckInNatCurr = _vatType.InList(new[] { "1", "2", "5" });
            decimal paidAmount = _summaCashValue;
            decimal paidAmountCard = _summaPlCardValue;
            decimal partialAmount = 0;
            // Credit is either printed as extra cash or passed as the partial amount, depending on
            // which setting is on first.
            if (Settings.ParametersService.ECRCheckPrintCreditAsCash())
            {
                paidAmount += _summaCreditValue;
            }
            else if (Settings.ParametersService.ECRCheckPrintCreditAsPartial())
            {
                partialAmount = _summaCreditValue;
            }
            // In cash bonus mode the amount paid by bonus is printed as cash; the
            // discount-and-prepayment mode is handled only by the prepayment request.
            if (Settings.ParametersService.ECRCheckPrintBonusType() == PrintBonusTypesSE.Cash.Value)
            {
                paidAmount += _summaPayByBonusValue;
            }
            //печать скидки через опцию за предоплату отрабатывает только в CreatePrePaymentRequest

            if (!TryGetECRDepartments(cashRow, defaultDepartmentNumForCheckInNatCurr,
            ref secNumXmlForNoncachPayment, ref secNumXmlForProducts))
            {
                return null;
            }

            // Items and e-marks are built from the current document rows, so PO must already hold
            // the rows being sold.
            List<ECRConnector.Utilities.Item> items = CreateECRItemsForGoodsMode(defaultDepartmentNumForCheckInNatCurr, secNumXmlForNoncachPayment, secNumXmlForProducts);
            List<string> eMarks = CreateECREMarksList();
            int? paymentSystem = null;
            // A payment system is sent only for the ECRPOS terminal type, taken from the window's
            // non-cash payment method.
            if (PO.POSTerminalType == POSTerminalTypesSE.ECRPOS)
            {
                paymentSystem = NonCashPaymentHelpers.GetECRPaymentSystem((NonCashPaymentType)_nonCashPaymentMethod);
            }
            // Amounts are converted from decimal to double for the request, and the cash and card
            // amounts already have the bonus shares removed.
            return new PrintReceiptRequest
            {
                mode = 2,
                paidAmount = (double)paidAmount,
                partialAmount = (double)partialAmount,
                prePaymentAmount = (double)_summaPrePaymentValue,
                paidAmountCard = (double)paidAmountCard,
                useExtPOS = PO.POSTerminalType != POSTerminalTypesSE.ECRPOS.Value,
                PaymentSystem = paymentSystem,
                partnerTin = GetPartnerTin(),
                items = items,
                eMarks = eMarks
            };
        }

        /// <summary>
        /// Builds the second receipt, whose cash and card amounts are exactly the bonus shares set
        /// by the distribution step.
        /// </summary>
        private PrintReceiptRequest CreatePrePaymentRequest()
        {
            int? paymentSystem = null;
            // Terminal type "1" gets a payment system from the document's non-cash payment method.
            if (PO.POSTerminalType == "1")
            {
                paymentSystem = NonCashPaymentHelpers.GetECRPaymentSystem((NonCashPaymentType)PO.NonCashPaymentMethod);
            }
            return new PrintReceiptRequest
            {
                mode = 3,
                paidAmount = (double)_summaCashSubtractBonus,
                partialAmount = 0,
                prePaymentAmount = 0,
                paidAmountCard = (double)_summaPlCardSubtractBonus,
                PaymentSystem = paymentSystem,
                useExtPOS = PO.POSTerminalType != "1",
                partnerTin = GetPartnerTin()
            };
        }

        /// <summary>
        /// Gathers the marking codes of all non-deleted rows in row order; duplicates are kept, and
        /// no rows give an empty list.
        /// </summary>
        private List<string> CreateECREMarksList()
        {
            List<string> eMarks = [];
            foreach (MTInvoiceBase.MTInvoiceSpecificationRow itemRow in PO.MTList)
            {
                if (itemRow.IsDeleted == false)
                {
                    foreach (string mark in itemRow.MarkingList)
                    {
                        eMarks.Add(mark);
                    }
                }
            }

            return eMarks;
        }

        /// <summary>
        /// Writes a printed check number to either the main or the prepayment fields, saves the
        /// register number and check-limit flag, and refreshes the window.
        /// </summary>
        private void UpdateDocAndWindowAfterCheckPrint(string checkNumber, string ecrCRN, bool forBonus = false, bool fillXInBonus = false)
        {
            // With fillXInBonus the prepayment fields get the marker first, while the main number
            // is written below because forBonus is then false.
            if (fillXInBonus)
            {
                _prePaymentECRCheckNum.Text = "XXXXXXXX";
                PO.PrePaymentECRCheckNum = "XXXXXXXX";
            }
            if (forBonus)
            {
                _prePaymentECRCheckNum.Text = checkNumber;
                PO.PrePaymentECRCheckNum = checkNumber;
            }
            else
            {
                _ecrCheckNum.Text = checkNumber;
                PO.ECRCheckNum = checkNumber;
            }
            PO.ECRCRN = ecrCRN;
            // The check-limit answer is always set to true after a print.
            PO.IsCheckLimitAnswerYes = true;
            List<PropertyWithValue> propertiesWithValues =
            [
                new PropertyWithValue("ECRCRN", PO.ECRCRN),
                new PropertyWithValue("IsCheckLimitAnswerYes", Convert.ToString(PO.IsCheckLimitAnswerYes)),
            ];
            if (forBonus)
            {
                propertiesWithValues.Add(new PropertyWithValue("PrePaymentECRCheckNum", PO.PrePaymentECRCheckNum));
            }
            else
            {
                propertiesWithValues.Add(new PropertyWithValue("ECRCheckNum", PO.ECRCheckNum));
            }

            // Only the properties collected here are sent, with an empty error message.
            PO.TS = ECRHelpers.ChangeDocECRCheckInfo(checkNumber, string.Empty, POISN(), propertiesWithValues, PO.TS);

            // The controls are reloaded and the window is marked unchanged and read-only so the
            // printed document is not edited further.
            LoadDataToControls();
            IsChanged = false;
            UpdateDataViewPanel(DVPID);
            SetControlsReadonly();
            // No new document is opened when fillXInBonus is set, since PrintCheck still has the
            // prepayment receipt to print for this bill.
            if (Settings.ParametersService.PrintECRCheckAndNew() && !Settings.ParametersService.PrintECRAndProductCheck() && !fillXInBonus)
            {
                _viewMode = WindowViewMode.NewCreate;
                OnNewAfterSaveUpper();
            }
        }
        #endregion
    }
}
