/*
 * Prints the cash-register return receipt for a goods bill return. A second return receipt,
 * against the base bill's prepayment receipt, covers the bonus part when the base bill had such a
 * receipt and bonus amounts were moved. PrintReturnCheck drives the flow: it snapshots the payment
 * fields into the _summa…Value fields and lets CalcAllSummaBasedFromCalculatedBonuses move
 * accumulated bonus off cash, card and prepayment. It then refunds a card terminal through
 * RefundPOSTerminalIfChosen and builds requests with CreateReturnRequest and
 * CreateReturnRequestForBonus. Each receipt runs in an ECRPrintCheckWindow whose callbacks hand
 * the response to another printer and write the check number back into the document and window.
 */
namespace QuataVik.SME.Trade.UI.Documents.Goods
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using QuataVik.Arcus2Client;
    using QuataVik.ECRConnector;
    using static QuataVik.ECRConnector.Utilities;
    using QuataVik.SME.Client;
    using QuataVik.SME.Common;
    using QuataVik.SME.Common.Extensions;
    using QuataVik.SME.Common.Models;
    using QuataVik.SME.Core.UI;
    using QuataVik.SME.Core.UI.Controls;
    using QuataVik.SME.Core.UI.Documents;
    using QuataVik.SME.Trade.Common;
    using QuataVik.SME.Trade.Common.Models.Caches;
    using QuataVik.SME.Trade.Common.Models.Documents;
    using QuataVik.SME.Trade.Common.Parameters;
    using QuataVik.SME.Trade.Common.SmartEnums;
    using QuataVik.SME.Trade.UI.Helpers;
    using QuataVik.SME.Trade.UI.Models;
    using DevExpress.Xpf.Editors;
    using MessageBox = QuataVik.SME.Core.UI.MessageBox;
    using static QuataVik.SME.Core.UI.Settings;
    using static QuataVik.SME.Trade.UI.Helpers.MarkingHelpers;

    public partial class MTBillReturnWindow : TradeDocumentWindow<MTBillReturn>
    {
        private void PrintReturnCheck()
        {
            // Multiplier that turns the price ratio below into a percentage.
            int cashDivider = 100;

            // A return whose check number or prepayment check number already holds the XXXXXXXX
            // marker gets only an information message and prints nothing.
            if (_ecrCheckNum.Text == "XXXXXXXX" || _prePaymentECRCheckNum.Text == "XXXXXXXX")
            {
                MessageBox.Show(QuataVik.SME.Common.Resources.ECRMessageForXXXXXXXX, ProgramName, MessageBoxButton.OK,
                    MessageBoxImage.Information);
                return;
            }

            try
            {
                // True when the return already has a real check number; the main receipt is then
                // skipped and only the bonus receipt step below can run.
                bool needToPrint = !string.IsNullOrWhiteSpace(_ecrCheckNum.Text) &&
                                   _ecrCheckNum.Text != "XXXXXXXX";

                var cashRow = TradeSettings.TradeCacheService.Cash.GetItem(_cashDesk.Code, false);
                // With no cash desk chosen on the window, the desk of a base MTBill is used to
                // find the cash row instead.
                if (string.IsNullOrWhiteSpace(_cashDesk.Code) && BaseDocument != null && 
                    BaseDocument.POType == DocumentTypeSE.MTBill.Value)
                {
                    cashRow = TradeSettings.TradeCacheService.Cash.GetItem(BaseDocument.CashDesk, false);
                }

                if (!ECRPreliminaryChecksAndInitalization(cashRow, ((MTBill)BaseDocument).ECRCRN))
                {
                    return;
                }

                // Snapshot of the window's payment fields; CalcAllSummaBasedFromCalculatedBonuses
                // and the request builders work on these copies, not on the editors.
                _summaCashValue = _summaCash.Value;
                _summaPlCardValue = _summaPlCard.Value;
                _summaPayByBonusValue = _summaPayByBonus.Value;
                _summaCreditValue = _summaCredit.Value;
                _summaPrePaymentValue = _summaPrePayment.Value;
                // Reset before redistribution because CalcAllSummaBasedFromCalculatedBonuses adds
                // to _calculatedBonusValue rather than assigning it.
                _calculatedBonusValue = default;
                _summaCashSubtractBonus = default;
                _summaPlCardSubtractBonus = default;
                _summaPrePaymentSubtractBonus = default;
                bool usePrePaymentReceiptForBonus = false;

                if (BaseDocument.POType == DocumentTypeSE.MTBill.Value)
                {
                    var baseBill = (MTBill)BaseDocument;

                    // && binds tighter than ||, so redistribution happens either when the base
                    // bill has a real prepayment check number or when the bonus print type
                    // parameter equals DiscountAndPrePayment.
                    usePrePaymentReceiptForBonus = !string.IsNullOrWhiteSpace(baseBill.PrePaymentECRCheckNum) &&
                            baseBill.PrePaymentECRCheckNum.Trim() != "XXXXXXXX" ||
                            ParametersService.ECRCheckPrintBonusType() ==
                            PrintBonusTypesSE.DiscountAndPrePayment.Value;
                    if (usePrePaymentReceiptForBonus)
                    {
                        CalcAllSummaBasedFromCalculatedBonuses();
                    }

                    // Recomputed after redistribution: a separate bonus receipt is printed only if
                    // the base bill has a real prepayment check number and some bonus was actually
                    // taken off cash or card.
                    usePrePaymentReceiptForBonus = !string.IsNullOrWhiteSpace(baseBill.PrePaymentECRCheckNum) &&
                            baseBill.PrePaymentECRCheckNum.Trim() != "XXXXXXXX" &&
                            (_summaPlCardSubtractBonus > decimal.Zero || _summaCashSubtractBonus > decimal.Zero);

                    // Compared without Trim, so only an exact marker value stops here.
                    if (baseBill.PrePaymentECRCheckNum == "XXXXXXXX")
                    {
                        MessageBox.Show(QuataVik.SME.Common.Resources.ECRMessageForXXXXXXXX, Common.Resources.ProgramName, 
                            MessageBoxButton.OK, MessageBoxImage.Information);
                        return;
                    }
                }

                // POS terminal type "1" cannot be combined with a separate bonus receipt, so the
                // whole print is aborted through the exception handler.
                if (PO.POSTerminalType == "1" & usePrePaymentReceiptForBonus)
                {
                    throw new ASException(Common.Resources.CanNotPrintBonusAsPerPaymentWithECRPOS);
                }

                // A freshly loaded copy of the saved return, used for the secondary printout; the
                // base check numbers are copied from the window's PO.
                _clonedBillReturn = (MTBillReturn)DocumentService.Load(POISN(), true, false);
                _clonedBillReturn.BasePrePaymentECRCheckNum = PO.BasePrePaymentECRCheckNum;
                _clonedBillReturn.ECRBaseCheckNum = PO.ECRBaseCheckNum;
                
                // Moves each row's accumulated bonus out of its price and sum into its discount.
                // Example: DiscountPrice 50, bonus 10, quantity 2, Price 60, Summa 100,
                // DiscountSumma 20 gives DiscountPrice 45, Discount 100 − 75 = 25, Summa 90,
                // DiscountSumma 30.
                foreach (var mtSpecificationRow in _clonedBillReturn.MTList)
                {
                    mtSpecificationRow.DiscountPrice = (mtSpecificationRow.DiscountPrice - 
                            mtSpecificationRow.AccumulatedBonus / mtSpecificationRow.Quantity).Value.RoundAs(2);
                    mtSpecificationRow.Discount = 100 - ((decimal)(mtSpecificationRow.DiscountPrice / 
                                                              mtSpecificationRow.Price * cashDivider)).RoundAs(2);
                    mtSpecificationRow.Summa = (mtSpecificationRow.Summa - mtSpecificationRow.AccumulatedBonus)
                        .Value.RoundAs(2);
                    mtSpecificationRow.DiscountSumma = (mtSpecificationRow.DiscountSumma +
                            mtSpecificationRow.AccumulatedBonus).Value.RoundAs(2);
                }

                if (!needToPrint)
                {
                    // The card refund is made before the receipt window opens so its RRN and
                    // terminal id can go into the request.
                    var refundResult = RefundPOSTerminalIfChosen();

                    ECRPrintCheckWindow ecrWindow = new ECRPrintCheckWindow(this, _ecr, cashRow.ECROperator,
                        cashRow.ECROperatorPassword, cashRow.ShowECRTracking,
                        CreateReturnRequest(cashRow, refundResult),
                        ECRPrintCheckWindow.ECRCheckType.Return,
                        (window, response) =>
                        {
                            // The first callback passes the register's response to another
                            // printer. When a bonus receipt follows and prepayment checks are not
                            // printed separately, this printout is left to the bonus receipt
                            // instead.
                            if (!usePrePaymentReceiptForBonus || 
                                ParametersService.PrintPrepaymentCheckSeparately())
                            {
                                ECRHelpers.PrintOnOtherPrinter(window, response, cashRow, 
                                    usePrePaymentReceiptForBonus ? _clonedBillReturn : PO,
                                    $"{DocumentTypeSE.MTBillReturn.Value}.3");
                            }
                        }, (checkNumber, errorMessage) =>
                        {
                            // The second callback stores the check number in the document; with a
                            // bonus receipt pending, the prepayment check number is first set to
                            // the marker value.
                            var changeList = new List<PropertyWithValue> { new ("ECRCheckNum", checkNumber) };

                            if (usePrePaymentReceiptForBonus)
                            {
                                changeList.Add(new PropertyWithValue("PrePaymentECRCheckNum", "XXXXXXXX"));
                                _prePaymentECRCheckNum.Text = "XXXXXXXX";
                                PO.PrePaymentECRCheckNum = "XXXXXXXX";
                            }

                            PO.TS = ECRHelpers.ChangeDocECRCheckInfo(checkNumber, errorMessage, POISN(),
                                changeList, PO.TS, false);

                            _ecrCheckNum.Text = checkNumber;
                            PO.ECRCheckNum = checkNumber;
                        });

                    // needToPrint now means the main receipt succeeded, which gates the bonus
                    // receipt below.
                    needToPrint = ecrWindow.Succeeded;

                    if (needToPrint)
                    {
                        UpdateDocAndWindowAfterCheckPrint(ecrWindow.CheckNumber, false, usePrePaymentReceiptForBonus);
                    }
                }
                else
                {
                    // An already printed main receipt still lets the bonus receipt run.
                    needToPrint = true;
                }

                if (needToPrint && usePrePaymentReceiptForBonus)
                {
                    // The bonus amounts taken off cash and card are stored on the document before
                    // the bonus receipt is printed.
                    PO.PrePaymentCashOutAmount = _summaCashSubtractBonus;
                    PO.PrePaymentCardOutAmount = _summaPlCardSubtractBonus;

                    ECRPrintCheckWindow ecrWindowForBonus = new ECRPrintCheckWindow(this, _ecr, cashRow.ECROperator,
                        cashRow.ECROperatorPassword, cashRow.ShowECRTracking, CreateReturnRequestForBonus(cashRow),
                        ECRPrintCheckWindow.ECRCheckType.Return,
                        (window, response) =>
                        {
                            // In combined mode the clone carries both check numbers, with the base
                            // check number joined to the base prepayment check number by "/", and
                            // is printed with the .3 layout; otherwise PO is printed with the .5
                            // layout.
                            if (!ParametersService.PrintPrepaymentCheckSeparately())
                            {
                                _clonedBillReturn.PrePaymentECRCheckNum = PO.PrePaymentECRCheckNum;
                                _clonedBillReturn.ECRCheckNum = PO.ECRCheckNum;
                                _clonedBillReturn.ECRBaseCheckNum = PO.ECRBaseCheckNum + "/" +
                                                                    ((MTBill)BaseDocument).PrePaymentECRCheckNum;
                            }

                            ECRHelpers.PrintOnOtherPrinter(window, response, cashRow, 
                                ParametersService.PrintPrepaymentCheckSeparately() ? PO : _clonedBillReturn,
                                ParametersService.PrintPrepaymentCheckSeparately() ? 
                                $"{DocumentTypeSE.MTBillReturn.Value}.5" :
                                $"{DocumentTypeSE.MTBillReturn.Value}.3");
                        }, (checkNumber, errorMessage) =>
                        {
                            var changeList = new List<PropertyWithValue> { new ("PrePaymentECRCheckNum", checkNumber) };

                            // The marker value is never written back as a prepayment check number.
                            if (checkNumber != "XXXXXXXX")
                            {
                                PO.TS = ECRHelpers.ChangeDocECRCheckInfo(checkNumber, errorMessage, POISN(),
                                    changeList, PO.TS, false);
                                _prePaymentECRCheckNum.Text = checkNumber;
                                PO.PrePaymentECRCheckNum = checkNumber;
                            }
                        });

                    if (ecrWindowForBonus.Succeeded)
                    {
                        UpdateDocAndWindowAfterCheckPrint(ecrWindowForBonus.CheckNumber, true, false);
                    }
                }
                // Re-reads the editors after printing so the snapshot no longer carries the bonus
                // redistribution.
                _summaCashValue = _summaCash.Value;
                _summaPlCardValue = _summaPlCard.Value;
                _summaPayByBonusValue = _summaPayByBonus.Value;
                _summaCreditValue = _summaCredit.Value;
                _summaPrePaymentValue = _summaPrePayment.Value;
                _calculatedBonusValue = default;
                _summaCashSubtractBonus = default;
                _summaPlCardSubtractBonus = default;
            }
            catch (Arcus2Exception arcusEx)
            {
                ((PersistableObject)PO).TS = ECRHelpers.ChangeDocECRCheckInfo("", arcusEx.Message, POISN(),
                    new List<PropertyWithValue> { new ("ECRCheckNum", "") }, ((PersistableObject)PO).TS, false);
                // A register client failure clears the check number in the stored document, the
                // field and PO before the error is shown.
                _ecrCheckNum.Text = "";
                PO.ECRCheckNum = "";

                ErrorHandler(new ASException(arcusEx.Message), true);
            }
            catch (Exception e)
            {
                ErrorHandler(e, true);
            }

        }

        /// <summary>
        /// Spreads the accumulated bonus over cash, then card, then prepayment, recording how much
        /// came off cash and card. Bonus paid amount is first folded into prepayment. Example: cash
        /// 30, card 50, bonus 40 gives cash subtract 30, cash 0, card subtract 10, card 40. Bonus
        /// left over after all three is added to the cash subtract and taken off credit.
        /// </summary>
        private void CalcAllSummaBasedFromCalculatedBonuses()
        {
            _summaPrePaymentValue += _summaPayByBonusValue;
            _summaPayByBonusValue = default;
            _calculatedBonusValue += CalcBonusFromRows();

            if (_summaCashValue >= _calculatedBonusValue)
            {
                _summaCashSubtractBonus = _calculatedBonusValue;
                _summaCashValue -= _calculatedBonusValue;
            }
            else
            {
                _summaCashSubtractBonus = _summaCashValue;
                _calculatedBonusValue -= _summaCashValue;
                _summaCashValue = default;

                if (_summaPlCardValue >= _calculatedBonusValue)
                {
                    _summaPlCardSubtractBonus = _calculatedBonusValue;
                    _summaPlCardValue -= _calculatedBonusValue;
                }
                else
                {
                    _summaPlCardSubtractBonus = _summaPlCardValue;
                    _calculatedBonusValue -= _summaPlCardValue;
                    _summaPlCardValue = default;

                    if (_summaPrePaymentValue >= _calculatedBonusValue)
                    {
                        _summaPrePaymentSubtractBonus = _calculatedBonusValue;
                        _summaPrePaymentValue -= _calculatedBonusValue;
                    }
                    else
                    {
                        _summaCashSubtractBonus += _calculatedBonusValue;
                        _summaCreditValue -= _calculatedBonusValue;
                    }
                }
            }
        }

        /// <summary>
        /// Sums accumulated bonus over rows not marked deleted; a null IsDeleted or
        /// AccumulatedBonus throws from Value.
        /// </summary>
        private decimal CalcBonusFromRows() => 
            PO.MTList.Where(r => !r.IsDeleted!.Value).Sum(r => r.AccumulatedBonus!.Value);

        /// <summary>
        /// Builds the main return request: one item per non-deleted row, keyed by the base bill's
        /// ECR row number for that RowID, plus all marking codes and the payment split.
        /// </summary>
        private PrintReturnReceiptRequest CreateReturnRequest(CashCacheRow cashRow, PosTerminalResponse posTerminalResponse)
        {
            List<ReturnItem> returnItemList = new();
            List<string> eMarks = new();
            MTBill baseBill = (MTBill)BaseDocument;
            _baseDocList = baseBill.MTList;

            var cashDesk = BaseDocument.CashDesk;
            var baseCRN = baseBill.ECRCRN;
            
            var rowIdToRowNumDictionary = ECRHelpers.GetECRRowNumByRowIdDictionary(_baseDocList);
            decimal cashCardSumma = default;

            // Credit is counted as cash on the receipt only when this parameter is set.
            if (ParametersService.ECRCheckPrintCreditAsCash())
            {
                cashCardSumma += _summaCreditValue;
            }
            foreach (var mtSpecificationRow in PO.MTList)
            {
                if (mtSpecificationRow.IsDeleted.Value)
                {
                    continue;
                }

                ReturnItem returnItem = new()
                {
                    rpid = rowIdToRowNumDictionary[mtSpecificationRow.RowID.Value],
                    quantity = decimal.ToDouble(mtSpecificationRow.Quantity!.Value)
                };

                returnItemList.Add(returnItem);

                foreach (var mark in mtSpecificationRow.MarkingList)
                {
                    eMarks.Add(mark);
                }

                // For non-weight materials with marking checks, the number of marks must equal the
                // quantity unless IsGoodMarkable says the good needs no marking on the document
                // date.
                if (_useMarking)
                {
                    var material = TradeSettings.TradeCacheService.Material.GetItem(mtSpecificationRow.ItemCode, false);
                    if (!material.IsWeight && material.CheckMarking)
                    {
                        if(mtSpecificationRow.MarkingList.Count != mtSpecificationRow.Quantity!.Value)
                        {
                            if(IsGoodMarkable(mtSpecificationRow.ItemCode, _useMarking,mtSpecificationRow.MarkingList.Count>0, 
                                _date.EditValue!.Value, out _))
                            {
                                throw new ASException(string.Format(Common.Resources.MarkingHasMismatch,
                                    mtSpecificationRow.ItemCode));
                            }
                        }
                    }
                }
            }

            // Example: cash 100, bonus 20, change 5 and credit 30 counted as cash give a cash
            // return of 145.
            cashCardSumma += _summaCashValue + _summaPayByBonusValue - _summaChange.Value;

            PrintReturnReceiptRequest request = new ();
            // The base bill's CRN is preferred; otherwise the original cash desk's CRN is used
            // when it differs from the current one and is found in the cache, else the current
            // desk's.
            if (string.IsNullOrWhiteSpace(baseCRN))
            {
                if (!string.IsNullOrWhiteSpace(cashDesk) && cashRow.Code.Trim() != cashDesk.Trim())
                {
                    var originalCashRow = TradeSettings.TradeCacheService.Cash.GetItem(cashDesk, false);
                    request.crn = originalCashRow == null ? cashRow.ECRCrn : originalCashRow.ECRCrn;
                }
                else
                {
                    request.crn = cashRow.ECRCrn;
                }
            }
            else
            {
                request.crn = baseCRN;
            }

            // int.Parse throws on a non-numeric base check number; the exception reaches
            // PrintReturnCheck's handler.
            request.returnTicketId = int.Parse(_baseECRCheckNum);
            request.cardAmountForReturn = _summaPlCardValue;
            request.cashAmountForReturn = cashCardSumma;
            request.prePaymentAmountForReturn = _summaPrePaymentValue;
            request.returnItemList = returnItemList;
            request.eMarks = eMarks;

            // The terminal id is sent only together with an RRN.
            if (posTerminalResponse != null && !string.IsNullOrWhiteSpace(posTerminalResponse.RRN))
            {
                request.rrn = posTerminalResponse.RRN;
                if (!string.IsNullOrWhiteSpace(posTerminalResponse.TerminalId))
                {
                    request.terminalId = posTerminalResponse.TerminalId;
                }
            }

            return request;
        }

        /// <summary>
        /// Builds the bonus return request against the base prepayment receipt, carrying only the
        /// cash and card bonus amounts and no items. CRN is chosen as in CreateReturnRequest.
        /// </summary>
        private object CreateReturnRequestForBonus(CashCacheRow cashRow)
        {
            var baseBill = (MTBill)BaseDocument;

            PrintReturnReceiptRequest request = new();
            if (string.IsNullOrWhiteSpace(baseBill.ECRCRN))
            {
                if (!string.IsNullOrWhiteSpace(baseBill.CashDesk) && cashRow.Code.Trim() != baseBill.CashDesk.Trim())
                {
                    var originalCashRow = TradeSettings.TradeCacheService.Cash.GetItem(baseBill.CashDesk, false);
                    request.crn = originalCashRow == null ? cashRow.ECRCrn : originalCashRow.ECRCrn;
                }
                else
                {
                    request.crn = cashRow.ECRCrn;
                }
            }
            else
            {
                request.crn = baseBill.ECRCRN;
            }
            // A prepayment check number that does not parse leaves the ticket id at 0.
            int.TryParse(baseBill.PrePaymentECRCheckNum, out int prePaymentCheckNum);
            request.returnTicketId = prePaymentCheckNum;
            request.cardAmountForReturn = _summaPlCardSubtractBonus;
            request.cashAmountForReturn = _summaCashSubtractBonus;

            return request;
        }

        /// <summary>
        /// Refunds the card part through the base bill's terminal and returns its response, or null
        /// when no refund applies.
        /// </summary>
        private PosTerminalResponse RefundPOSTerminalIfChosen()
        {
            PosTerminalResponse response = null;

            // No refund when the base is not an MTBill, the refund was already accepted or nothing
            // was paid by card.
            if (BaseDocument.POType != DocumentTypeSE.MTBill.Value || PO.PaymentRefundAccepted ||
                _summaPlCard.Value == decimal.Zero)
            {
                return response;
            }

            var baseBill = (MTBill)BaseDocument;

            if (!baseBill.POSTerminalType.InList("2", "4"))
            {
                return response;
            }

            // A payment id containing ':' keeps only the piece after the first colon, so "A: 77"
            // becomes "77".
            string paymentId = string.IsNullOrWhiteSpace(baseBill.PaymentId) ? "" :
                baseBill.PaymentId.Contains(':') ? baseBill.PaymentId.Split(':')[1].Trim() :
                baseBill.PaymentId.Trim();

            if (baseBill.POSTerminalType == "2")
            {
                response = Arcus2Helpers.CheckAndRefund(baseBill.POSTerminalID, _summaPlCard.Value,
                    baseBill.SummaPlCard!.Value, paymentId);
            }
            if (baseBill.POSTerminalType == "4")
            {
                response = TorviLiaHelper.Refund(paymentId, PO.POSTerminalAddress, _summaPlCard.Value);
            }

            // Runs after either refund, whatever its result.
            UpdatePaymentStatus();

            return response;
        }
    }
}
