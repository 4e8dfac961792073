/*
 * Prints the fiscal check for the sale or return open in the POS window. It checks check numbers
 * and allowed payment types, then copies the on-screen totals into the window's payment fields. It
 * decides whether a second prepayment check must follow the main one, saves the document, and
 * builds the printer request, taking a card payment or refund first where the terminal type calls
 * for it. It then prints through ECRPrintCheckWindow and records the check number on the stored
 * document. On success the window moves on to a new document; on any failure the document reverts
 * to draft and a terminal payment is cancelled.
 */
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.UI.Documents.Base;
using QuataVik.SME.Trade.UI.Helpers;
namespace QuataVik.SME.Trade.UI.Documents.Goods
{
    public partial class SaleWindow : BasePOSSaleWindow, IScanable, IMagneticCardReadable, System.Windows.Markup.IComponentConnector
    {
        /// <summary>
        /// Every early return before SaveSaleDocument leaves nothing stored, because the document
        /// is only saved at that call.
        /// </summary>
        private void PrintCheck()
        {
            // Used only as the percent multiplier when return rows get a new Discount.
            int roundValue = 100;
            // Stays null unless terminal type "2" or "4" takes a payment or refund; the finally
            // block passes it on to cancel that payment.
            Trade.UI.Models.PosTerminalResponse pOSTerminalResponse = null;
            long operationId = 0;
            // Loaded only for returns; the return-only branches below read it and rely on it being
            // set.
            Trade.Common.Models.Documents.MTBill baseDoc = null;
            // Refuses to print again when either check number on this window already holds the
            // literal XXXXXXXX.
            if (_ecrCheckNum == "XXXXXXXX" || _prePaymentECRCheckNum == "XXXXXXXX")
            {
                QuataVik.SME.Core.UI.MessageBox.Show(SME.Common.Resources.ECRMessageForXXXXXXXX, Trade.Common.Resources.ProgramName, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Information);
                return;
            }
            // A return must point to a base bill that has a main check number and has neither
            // check number equal to XXXXXXXX.
            if (!_docIsSale)
            {
                if (_baseDocISN == System.Guid.Empty)
                {
                    QuataVik.SME.Core.UI.MessageBox.Show(SME.Common.Resources.BaseDocNeedsForECRC, Trade.Common.Resources.ProgramName, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Information);
                    return;
                }
                if (Settings.IsOffline)
                {
                    baseDoc = Settings.LocalDBDocumentService.Load<Trade.Common.Models.Documents.MTBill>(_baseDocISN);
                }
                else
                {
                    baseDoc = Settings.DocumentService.Load<Trade.Common.Models.Documents.MTBill>(_baseDocISN, Trade.Common.SmartEnums.DocumentTypeSE.MTBill);
                }
                if (string.IsNullOrWhiteSpace(baseDoc.ECRCheckNum))
                {
                    QuataVik.SME.Core.UI.MessageBox.Show(SME.Common.Resources.ValidateEmptyECRNumForBaseDoc, Settings.ProgramName, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Information);
                    return;
                }
                if (baseDoc.ECRCheckNum == "XXXXXXXX" || baseDoc.PrePaymentECRCheckNum == "XXXXXXXX")
                {
                    QuataVik.SME.Core.UI.MessageBox.Show(SME.Common.Resources.ECRMessageForXXXXXXXX, Trade.Common.Resources.ProgramName, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Information);
                    return;
                }
            }
            object request = null;
            // This cash row supplies the limit type checked below and the ECR operator, password
            // and tracking flag given to both print windows.
            Trade.Common.Models.Caches.CashCacheRow cashesCacheRow = TradeSettings.TradeCacheService.Cash.GetItem(_defaultCash, false);
            // Only non-cash payment is allowed when a partner tax code is set, when the cash desk
            // is OnlyNonCash, or when it is WithLimit and the total is above 300000. Credit sale
            // counts as non-cash only when ECRCheckPrintCreditAsPartial is on. Example: a total of
            // 350000 on a WithLimit desk with 1000 in TB_Cash is refused.
            if (!string.IsNullOrWhiteSpace(_partnerTaxCode))
            {
                if (Settings.ParametersService.ECRCheckPrintCreditAsPartial())
                {
                    if (System.Convert.ToDecimal(TotalInfo.TB_Cash.Text) != 0 || System.Convert.ToDecimal(TotalInfo.TB_FromBonus.Text) != 0)
                    {
                        QuataVik.SME.Core.UI.MessageBox.Show(SME.Common.Resources.PayOnlyNonCash, Trade.Common.Resources.ProgramName, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                        return;
                    }
                }
                else if (System.Convert.ToDecimal(TotalInfo.TB_Cash.Text) != 0 || System.Convert.ToDecimal(TotalInfo.TB_CreditSale.Text) != 0 || System.Convert.ToDecimal(TotalInfo.TB_FromBonus.Text) != 0)
                {
                    QuataVik.SME.Core.UI.MessageBox.Show(SME.Common.Resources.PayOnlyNonCash, Trade.Common.Resources.ProgramName, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                    return;
                }
            }
            else if (cashesCacheRow.CashSummLimitType == SME.Common.SmartEnums.CashLimitsSE.OnlyNonCash.Value)
            {
                if (Settings.ParametersService.ECRCheckPrintCreditAsPartial())
                {
                    if (System.Convert.ToDecimal(TotalInfo.TB_Cash.Text) != 0 || System.Convert.ToDecimal(TotalInfo.TB_FromBonus.Text) != 0)
                    {
                        QuataVik.SME.Core.UI.MessageBox.Show(SME.Common.Resources.PayOnlyNonCash, Trade.Common.Resources.ProgramName, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                        return;
                    }
                }
                else if (System.Convert.ToDecimal(TotalInfo.TB_Cash.Text) != 0 || System.Convert.ToDecimal(TotalInfo.TB_CreditSale.Text) != 0 || System.Convert.ToDecimal(TotalInfo.TB_FromBonus.Text) != 0)
                {
                    QuataVik.SME.Core.UI.MessageBox.Show(SME.Common.Resources.PayOnlyNonCash, Trade.Common.Resources.ProgramName, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                    return;
                }
            }
            else
            {
                if (cashesCacheRow.CashSummLimitType == SME.Common.SmartEnums.CashLimitsSE.WithLimit.Value && System.Convert.ToDecimal(TotalInfo.TB_Total.Text) > 300000m)
                {
                    if (Settings.ParametersService.ECRCheckPrintCreditAsPartial())
                    {
                        if (System.Convert.ToDecimal(TotalInfo.TB_Cash.Text) != 0 || System.Convert.ToDecimal(TotalInfo.TB_FromBonus.Text) != 0)
                        {
                            QuataVik.SME.Core.UI.MessageBox.Show(SME.Common.Resources.PayOnlyNonCash, Trade.Common.Resources.ProgramName, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                            return;
                        }
                    }
                    else if (System.Convert.ToDecimal(TotalInfo.TB_Cash.Text) != 0 || System.Convert.ToDecimal(TotalInfo.TB_CreditSale.Text) != 0 || System.Convert.ToDecimal(TotalInfo.TB_FromBonus.Text) != 0)
                    {
                        QuataVik.SME.Core.UI.MessageBox.Show(SME.Common.Resources.PayOnlyNonCash, Trade.Common.Resources.ProgramName, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                        return;
                    }
                }
            }
            // Returning false stops printing before anything is saved.
            if (!ECRPreliminaryChecksAndInitialization(cashesCacheRow, false, _ecrCRN))
            {
                return;
            }
            _addedBonusValue = System.Convert.ToDecimal(BonusInfo.TB_AddedBonus.Text);
            _summaCashValue = System.Convert.ToDecimal(TotalInfo.TB_Cash.Text);
            // For returns, or for sales with DiscountAndPrePayment bonus printing and a positive
            // row plus added bonus, the must-pay figure is taken off cash. Example: TB_Cash 1000
            // and TB_MustPay 200 leave _summaCashValue at 800.
            if (!_docIsSale || Settings.ParametersService.ECRCheckPrintBonusType() == Trade.Common.SmartEnums.PrintBonusTypesSE.DiscountAndPrePayment.Value && CalcBonusFromRows() + _addedBonusValue > 0m)
            {
                _summaCashValue -= System.Convert.ToDecimal(TotalInfo.TB_MustPay.Text);
            }
            _summaPlCardValue = System.Convert.ToDecimal(TotalInfo.TB_NoCash.Text);
            _summaPayByBonusValue = System.Convert.ToDecimal(TotalInfo.TB_FromBonus.Text);
            _summaCreditValue = System.Convert.ToDecimal(TotalInfo.TB_CreditSale.Text);
            _summaPrePaymentValue = System.Convert.ToDecimal(TotalInfo.TB_FromPrePay.Text);
            // These are zeroed so that only CalcAllSummaBasedFromCalculatedBonuses below can make
            // them nonzero; the prepayment decision reads them.
            _calculatedBonusValue = 0;
            _summaCashSubtractBonus = 0;
            _summaPlCardSubtractBonus = 0;
            _summaPrePaymentSubtractBonus = 0;
            // Offline it stays false, so no prepayment check is printed without a connection.
            bool printPrepaymentCheckAlso = false;
            if (!Settings.IsOffline)
            {
                if (_docIsSale)
                {
                    if (Settings.ParametersService.ECRCheckPrintBonusType() == Trade.Common.SmartEnums.PrintBonusTypesSE.DiscountAndPrePayment.Value)
                    {
                        CalcAllSummaBasedFromCalculatedBonuses();
                    }
                    // A sale needs the extra check only with DiscountAndPrePayment bonus printing,
                    // a nonzero calculated bonus and a positive cash or card share taken off by
                    // the bonus.
                    printPrepaymentCheckAlso = Settings.ParametersService.ECRCheckPrintBonusType() == Trade.Common.SmartEnums.PrintBonusTypesSE.DiscountAndPrePayment.Value
                        && _calculatedBonusValue != 0 && (_summaPlCardSubtractBonus > 0 || _summaCashSubtractBonus > 0);
                }
                else
                {
                    printPrepaymentCheckAlso = !string.IsNullOrWhiteSpace(baseDoc.PrePaymentECRCheckNum) && baseDoc.PrePaymentECRCheckNum.Trim() != "XXXXXXXX" ||
                        Settings.ParametersService.ECRCheckPrintBonusType() == Trade.Common.SmartEnums.PrintBonusTypesSE.DiscountAndPrePayment.Value;
                    if (printPrepaymentCheckAlso)
                    {
                        CalcAllSummaBasedFromCalculatedBonuses();
                    }
                    printPrepaymentCheckAlso = printPrepaymentCheckAlso && (_summaCashSubtractBonus != 0 || _summaPlCardSubtractBonus != 0);
                }
            }
            // Stored before printing so that check numbers can be written against doc.ISN. Every
            // later failure path undoes this with MakeDocumentDraftAndReloadIt.
            Trade.Common.Models.Documents.TradeDocument doc = SaveSaleDocument(false);
            if (doc == null)
                return;
            try
            {
                if (_docIsSale)
                {
                    if (Settings.IsOffline)
                    {
                        // The saved bill is loaded again into _clonedBill, which gets the receipt
                        // adjustments and is used for the combined printout; doc itself is left as
                        // saved.
                        _clonedBill = Settings.LocalDBDocumentService.Load<Trade.Common.Models.Documents.MTBill>(doc.ISN);
                    }
                    else
                    {
                        _clonedBill = Settings.DocumentService.Load<Trade.Common.Models.Documents.MTBill>(doc.ISN, Trade.Common.SmartEnums.DocumentTypeSE.MTBill);
                    }
                    _clonedBill.SumAddedBonus = _addedBonusValue;
                    // Bonus payment is removed from the prepayment shown on the receipt. Example:
                    // prepayment 500 with SummaPayByBonus 120 gives 380.
                    _clonedBill.SummaPrePayment = _summaPrePaymentValue - _clonedBill.SummaPayByBonus;
                    request = CreatePrintRequest(cashesCacheRow);
                }
                else
                {
                    if (Settings.IsOffline)
                    {
                        _clonedBillReturn = Settings.LocalDBDocumentService.Load<Trade.Common.Models.Documents.MTBillReturn>(doc.ISN);
                    }
                    else
                    {
                        _clonedBillReturn = Settings.DocumentService.Load<Trade.Common.Models.Documents.MTBillReturn>(doc.ISN, Trade.Common.SmartEnums.DocumentTypeSE.MTBillReturn);
                    }
                    foreach (Trade.Common.Models.Documents.MTReturnFromCustomerBase.MTRetFromCustSpecificationRow row in _clonedBillReturn.MTList)
                    {
                        // Moves each row's accumulated bonus out of price and sum and into the
                        // discount, rounded to 2 places. Example: DiscountPrice 150,
                        // AccumulatedBonus 20, Quantity 4 gives 145. With Price 200, Discount
                        // becomes 100 - 72.5 = 27.5.
                        row.DiscountPrice = (row.DiscountPrice - row.AccumulatedBonus / row.Quantity).Value.RoundAs(2);
                        row.Discount = 100 - ((row.DiscountPrice / row.Price) * roundValue).Value.RoundAs(2);
                        row.Summa = (row.Summa - row.AccumulatedBonus).Value.RoundAs(2);
                        row.DiscountSumma = (row.DiscountSumma + row.AccumulatedBonus).Value.RoundAs(2);
                    }
                    request = CreateReturnRequest(cashesCacheRow);
                }
                // Only terminal types "2" and "4" take the card payment or refund here. A returned
                // RRN, and TerminalId when present, are copied onto the printer request, so the
                // request must be of the matching receipt type.
                if (_posTerminalType == "2" || _posTerminalType == "4")
                {
                    if (_docIsSale) // Продажа
                    {
                        pOSTerminalResponse = PayWithPOSTerminalIfChosen((Trade.Common.Models.Documents.MTBill)doc, ref operationId);
                        if (pOSTerminalResponse != null && !string.IsNullOrWhiteSpace(pOSTerminalResponse.RRN))
                        {
                            ((ECRConnector.Utilities.PrintReceiptRequest)request).rrn = pOSTerminalResponse.RRN;
                            if (!string.IsNullOrWhiteSpace(pOSTerminalResponse.TerminalId))
                            {
                                ((ECRConnector.Utilities.PrintReceiptRequest)request).terminalId = pOSTerminalResponse.TerminalId;
                            }
                        }
                    }
                    else // Возврат
                    {
                        pOSTerminalResponse = RefundPOSTerminalIfChosen((Trade.Common.Models.Documents.MTBillReturn)doc);
                        if (pOSTerminalResponse != null && !string.IsNullOrWhiteSpace(pOSTerminalResponse.RRN))
                        {
                            ((ECRConnector.Utilities.PrintReturnReceiptRequest)request).rrn = pOSTerminalResponse.RRN;
                            if (!string.IsNullOrWhiteSpace(pOSTerminalResponse.TerminalId))
                            {
                                ((ECRConnector.Utilities.PrintReturnReceiptRequest)request).terminalId = pOSTerminalResponse.TerminalId;
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex) when (ex is Arcus2Client.Arcus2Exception || ex is TorviLia.TorviLiaException)
            {
                // Errors from these two client libraries are rewrapped as ASException with only
                // their message; both catch blocks first revert the saved document to draft.
                MakeDocumentDraftAndReloadIt(doc.ISN);
                Settings.ErrorHandler(new ASException(ex.Message));
                return;
            }
            catch (System.Exception ex)
            {
                MakeDocumentDraftAndReloadIt(doc.ISN);
                Settings.ErrorHandler(ex);
                return;
            }
            // The finally block reads this flag to choose between moving on and rolling back. It
            // stays false if anything below throws.
            bool isSucceededToCheckPrint = false;
            try
            {
                // Terminal type "1" cannot print a prepayment check that has a card share. The
                // exception skips printing and leaves the try, so the finally block reverts to
                // draft and the error propagates.
                if (_posTerminalType == "1" && printPrepaymentCheckAlso && _summaPlCardSubtractBonus != 0)
                {
                    throw new ASException(Trade.Common.Resources.CanNotPrintBonusAsPerPaymentWithECRPOS);
                }
                // The outcome is read from Succeeded right after construction. The first callback
                // sends the check to PrintOnOtherPrinter. It uses the clone when a combined
                // prepayment check is pending and doc otherwise, and is skipped when that combined
                // check will do the printing instead.
                ECRPrintCheckWindow window = new ECRPrintCheckWindow(this, _ecr, cashesCacheRow.ECROperator,
                    cashesCacheRow.ECROperatorPassword, cashesCacheRow.ShowECRTracking, request, _docIsSale ? ECRPrintCheckWindow.ECRCheckType.Standard : ECRPrintCheckWindow.ECRCheckType.Return, (window, response) =>
                    {
                        if (!_docIsSale)
                        {
                            if (!printPrepaymentCheckAlso || Settings.ParametersService.PrintPrepaymentCheckSeparately())
                            {
                                ECRHelpers.PrintOnOtherPrinter(window, response, cashesCacheRow, printPrepaymentCheckAlso ? _clonedBillReturn : doc, $"{Trade.Common.SmartEnums.DocumentTypeSE.MTBillReturn.Value}.3");
                            }
                        }
                        else
                        {
                            if (!printPrepaymentCheckAlso || Settings.ParametersService.PrintPrepaymentCheckSeparately())
                            {
                                ECRHelpers.PrintOnOtherPrinter(window, response, cashesCacheRow, printPrepaymentCheckAlso ? _clonedBill : doc, $"{Trade.Common.SmartEnums.DocumentTypeSE.MTBill.Value}.3");
                            }
                        }
                    }, (checkNumber, errorMessage) =>
                    {
                        // The main check number is always written back; the prepayment column is
                        // added only when a prepayment check is also due.
                        var columnsToModify = new System.Collections.Generic.List<PropertyWithValue>
                        {
                            new PropertyWithValue("ECRCheckNum", checkNumber)
                        };
                        if (printPrepaymentCheckAlso)
                        {
                            columnsToModify.Add(new PropertyWithValue("PrePaymentECRCheckNum", string.IsNullOrWhiteSpace(checkNumber) ? checkNumber : "XXXXXXXX"));
                        }
                        // ChangeDocECRCheckInfo takes TS and returns a new one. Storing it on doc
                        // lets the later updates on doc pass the current value.
                        doc.TS = UI.Helpers.ECRHelpers.ChangeDocECRCheckInfo(checkNumber, errorMessage, doc.ISN, columnsToModify,
                            doc.TS);
                        _ecrCheckNum = checkNumber;
                    });
                isSucceededToCheckPrint = window.Succeeded;
                if (isSucceededToCheckPrint)
                {
                    UpdateDocumentAfterCheckPrint(doc, window.CheckNumber, window.ECRCrn);
                    if (!Settings.IsOffline)
                    {
                        // Company data reported by the printer window is sent to the server only
                        // when online.
                        TradeSettings.CreateTradeClient().CommonServices.SetCompanyData(doc.CashDesk, window.TaxCode, window.CompanyName, window.CompanyAddress, window.ECRCrn);
                    }
                    // A terminal payment is confirmed only after a successful print, for sales
                    // with _nonCashPaymentMethod 0 on terminal types "2" or "4".
                    if (_docIsSale && _nonCashPaymentMethod == 0)
                    {
                        if (_posTerminalType == "2" || _posTerminalType == "4")
                        {
                            ConfirmPOSTerminalPaymentIfDone(pOSTerminalResponse, (Trade.Common.Models.Documents.MTBill)doc);
                        }
                    }
                }
                // The prepayment check is attempted only after the main check succeeded. Its cash
                // and card shares are stored on doc as prepayment, or for returns as
                // prepayment-out, amounts.
                if (isSucceededToCheckPrint && printPrepaymentCheckAlso)
                {
                    object prePaymentRequest;
                    if (_docIsSale)
                    {
                        prePaymentRequest = CreatePrePaymentRequest();
                        ((Trade.Common.Models.Documents.MTBill)doc).PrePaymentCashAmount = _summaCashSubtractBonus;
                        ((Trade.Common.Models.Documents.MTBill)doc).PrePaymentCardAmount = _summaPlCardSubtractBonus;
                    }
                    else
                    {
                        prePaymentRequest = CreateReturnRequestForBonus(cashesCacheRow);
                        ((Trade.Common.Models.Documents.MTBillReturn)doc).PrePaymentCashOutAmount = _summaCashSubtractBonus;
                        ((Trade.Common.Models.Documents.MTBillReturn)doc).PrePaymentCardOutAmount = _summaPlCardSubtractBonus;
                    }
                    ECRPrintCheckWindow bonusWindow = new ECRPrintCheckWindow(this, _ecr,
                        cashesCacheRow.ECROperator, cashesCacheRow.ECROperatorPassword,
                        cashesCacheRow.ShowECRTracking, prePaymentRequest, _docIsSale
                        ? ECRPrintCheckWindow.ECRCheckType.Standard : ECRPrintCheckWindow.ECRCheckType.Return, (window, response) =>
                        {
                            // When the checks are not printed separately, the clone gets doc's
                            // check numbers and is printed under the ".3" key as one combined
                            // printout. A return clone also gets the base check and the base
                            // bill's prepayment check joined by "/". When printed separately, doc
                            // goes out under the ".5" key.
                            if (_docIsSale)
                            {
                                if (!Settings.ParametersService.PrintPrepaymentCheckSeparately())
                                {
                                    _clonedBill.PrePaymentECRCheckNum = ((Trade.Common.Models.Documents.MTBill)doc)
                                        .PrePaymentECRCheckNum;
                                    _clonedBill.ECRCheckNum = ((Trade.Common.Models.Documents.MTBill)doc).ECRCheckNum;
                                }
                                ECRHelpers.PrintOnOtherPrinter(window, response, cashesCacheRow,
                                    Settings.ParametersService.PrintPrepaymentCheckSeparately() ? doc : _clonedBill,
                                    Settings.ParametersService.PrintPrepaymentCheckSeparately()
                                        ? $"{Trade.Common.SmartEnums.DocumentTypeSE.MTBill.Value}.5"
                                        : $"{Trade.Common.SmartEnums.DocumentTypeSE.MTBill.Value}.3");
                            }
                            else
                            {
                                if (!Settings.ParametersService.PrintPrepaymentCheckSeparately())
                                {
                                    _clonedBillReturn.PrePaymentECRCheckNum =
                                        ((Trade.Common.Models.Documents.MTBillReturn)doc).PrePaymentECRCheckNum;
                                    _clonedBillReturn.ECRCheckNum =
                                        ((Trade.Common.Models.Documents.MTReturnFromCustomerBase)doc).ECRCheckNum;
                                    _clonedBillReturn.ECRBaseCheckNum =
                                        ((Trade.Common.Models.Documents.MTReturnFromCustomerBase)doc).ECRBaseCheckNum +
                                        "/" + baseDoc.PrePaymentECRCheckNum;
                                }
                                ECRHelpers.PrintOnOtherPrinter(window, response, cashesCacheRow,
                                    Settings.ParametersService.PrintPrepaymentCheckSeparately() ? doc : _clonedBillReturn,
                                    Settings.ParametersService.PrintPrepaymentCheckSeparately()
                                        ? $"{Trade.Common.SmartEnums.DocumentTypeSE.MTBillReturn.Value}.5"
                                        : $"{Trade.Common.SmartEnums.DocumentTypeSE.MTBillReturn.Value}.3");
                            }
                        }, (checkNumber, errorMessage) =>
                        {
                            // A check number equal to XXXXXXXX is not written back for the
                            // prepayment check.
                            if (checkNumber != "XXXXXXXX")
                            {
                                var columnsToModify = new System.Collections.Generic.List<PropertyWithValue>
                                {
                                    new PropertyWithValue("PrePaymentECRCheckNum", checkNumber)
                                };
                                doc.TS = UI.Helpers.ECRHelpers.ChangeDocECRCheckInfo(checkNumber, errorMessage,
                                    doc.ISN, columnsToModify, doc.TS);
                                _ecrCheckNum = checkNumber;
                            }
                        });
                    if (bonusWindow.Succeeded)
                    {
                        // The true argument marks this update as the one for the prepayment check.
                        UpdateDocumentAfterCheckPrint(doc, bonusWindow.CheckNumber, bonusWindow.ECRCrn, true);
                    }
                }
                // The payment fields are read again from the screen totals, dropping the
                // bonus-based adjustments made for printing.
                _addedBonusValue = System.Convert.ToDecimal(BonusInfo.TB_AddedBonus.Text);
                _summaCashValue = System.Convert.ToDecimal(TotalInfo.TB_Cash.Text);
                _summaPlCardValue = System.Convert.ToDecimal(TotalInfo.TB_NoCash.Text);
                _summaPayByBonusValue = System.Convert.ToDecimal(TotalInfo.TB_FromBonus.Text);
                _summaCreditValue = System.Convert.ToDecimal(TotalInfo.TB_CreditSale.Text);
                _summaPrePaymentValue = System.Convert.ToDecimal(TotalInfo.TB_FromPrePay.Text);
                _calculatedBonusValue = 0;
                _summaCashSubtractBonus = 0;
                _summaPlCardSubtractBonus = 0;
            }
            finally
            {
                // The main check alone decides the outcome; a failed prepayment check still counts
                // as success here.
                if (isSucceededToCheckPrint)
                {
                    NewAfterStore(false);
                }
                else
                {
                    // On failure a sale with _nonCashPaymentMethod 0 on terminal types "2" or "4"
                    // cancels the terminal payment, using operationId from
                    // PayWithPOSTerminalIfChosen. The document is reverted to draft even if
                    // cancelling throws, and that exception is rethrown.
                    if (_docIsSale && _nonCashPaymentMethod == 0)
                    {
                        if (_posTerminalType == "2" || _posTerminalType == "4")
                        {
                            try
                            {
                                CancelPOSTerminalPaymentIfDone(pOSTerminalResponse, (Trade.Common.Models.Documents.MTBill)doc, operationId);
                                MakeDocumentDraftAndReloadIt(doc.ISN);
                            }
                            catch (System.Exception)
                            {
                                MakeDocumentDraftAndReloadIt(doc.ISN);
                                throw;
                            }
                        }
                    }
                    // Reached on every failed print, so the stored document never stays in its
                    // saved state without a check number.
                    MakeDocumentDraftAndReloadIt(doc.ISN);
                }
            }
        }
    }
}
