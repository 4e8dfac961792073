/*
 * Runs the card-terminal and fiscal-register (ECR) side of prepayments, cash in/out entries and
 * bill refunds for the sale window. A prepayment is charged through PayWithPOSTerminalIfChosen for
 * terminal types "2" or "4", and the poscrn value filled there is what type "4" needs to cancel
 * later. PrintPrepaymentCheck sends the receipt request to ECRPrintCheckWindow. If the receipt
 * prints, the check number is recorded and the terminal's RRN is stored as the payment id. If it
 * fails, the card charge is reversed. The fields _nonCashPaymentId, _paymentAccepted and
 * _ecrCheckNum are shared with the rest of the window, and refunds load the base bill through
 * _baseDocISN.
 */
using QuataVik.ECRConnector;
using static QuataVik.ECRConnector.Utilities;
using static QuataVik.SME.Common.Constants.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Helpers;
using QuataVik.SME.Common.Services;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Extensions;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Helpers;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.UI.Documents.Base;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Trade.UI.Models;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Popups;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Printing;
using System;
using System.Buffers;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Printing;
using System.Runtime.ConstrainedExecution;
using System.Security.Policy;
using System.Text.Json;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Threading;
using System.Windows.Xps;
using Ardalis.SmartEnum;
using static System.Collections.Specialized.BitVector32;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.UI.Documents.Goods
{
    /// <summary>
    /// Логика взаимодействия для SaleWindow.xaml
    /// </summary>
    public partial class SaleWindow : BasePOSSaleWindow, IScanable, IMagneticCardReadable
    {
        private void PrintPrepaymentCheck(CashIn cashInDocument, CashCacheRow cashesCacheRow, PosTerminalResponse posTerminalResponse, long poscrn)
        {
            // When the register checks fail, the method returns before any window opens, so
            // neither the confirm nor the cancel branch below runs.
            if (ECRPreliminaryChecksAndInitialization(cashesCacheRow) is false)
            {
                return;
            }

            // Builds the template name for the alternate printer from the CashIn document-type
            // value and the fixed variant 3; the lambda below passes it to
            // ECRHelpers.PrintOnOtherPrinter.
            var templateCode = PrintTemplateHelper.CombinePrintTemplateName((int)QuataVik.SME.Trade.Common.SmartEnums.DocumentTypeSE.CashIn.Value,
                                                                            3);
            // Succeeded, CheckNumber and ECRCrn are read straight after the constructor, so the
            // print outcome is known by the time it returns.
            var Ecrwindow = new ECRPrintCheckWindow(Window.GetWindow(this), _ecr, cashesCacheRow.ECROperator,
                cashesCacheRow.ECROperatorPassword, cashesCacheRow.ShowECRTracking,
                CreatePrePaymentRequest(cashInDocument, posTerminalResponse),
                ECRPrintCheckWindow.ECRCheckType.PrePayment,
                (window, response) => ECRHelpers.PrintOnOtherPrinter(window, response, cashesCacheRow, cashInDocument, templateCode),
                (checkNumber, errorMessage) =>
                {
                    // Runs with the register's check number and error message, writes ECRCheckNum
                    // to the stored document, and keeps the TS that comes back so later edits
                    // through this object carry it.
                    List<QuataVik.SME.Common.Models.PropertyWithValue> properyWithValues =
                    [
                        new QuataVik.SME.Common.Models.PropertyWithValue("ECRCheckNum", checkNumber)
                    ];

                    cashInDocument.TS = ECRHelpers.ChangeDocECRCheckInfo(
                        checkNumber,
                        errorMessage,
                        cashInDocument.ISN,
                        properyWithValues,
                        cashInDocument.TS);

                    cashInDocument.ECRCheckNum = checkNumber;
                });

            if (Ecrwindow.Succeeded)
            {
                // The check number and register CRN are written to the document first, and only
                // then is the terminal payment confirmed.
                UpdateDocumentAfterCheckPrint(cashInDocument, Ecrwindow.CheckNumber, Ecrwindow.ECRCrn);
                ConfirmPOSTerminalPaymentIfDone(posTerminalResponse, cashInDocument);
            }
            else
            {
                // A failed print undoes the terminal purchase. This only happens when a response
                // with an RRN exists, as checked inside the cancel method.
                CancelPOSTerminalPaymentIfDone(posTerminalResponse, cashInDocument, poscrn);
            }
        }

        private ECRConnector.Utilities.PrintReceiptRequest CreatePrePaymentRequest(CashIn cashInDocument, PosTerminalResponse posTerminalResponse)
        {
            // Only one of the two amounts is filled. With OpType ByPlCard and SummNCC 500,
            // paidAmountCard is 500 and paidAmount is 0; any other OpType gives paidAmount 500 and
            // paidAmountCard 0. A null SummNCC counts as 0.
            var summNCC = 0m;
            var summCardForNA = 0m;

            if (cashInDocument.OpType == CashInOpTypesSE.ByPlCard.Value)
            {
                summCardForNA = cashInDocument.SummNCC ?? 0;
            }
            else
            {
                summNCC = cashInDocument.SummNCC ?? 0;
            }

            // A payment-system code is sent only when the register's own terminal (ECRPOS) is
            // used. Otherwise pm stays null and useExtPOS is true.
            int? pm = null;

            if (cashInDocument.POSTerminalType == POSTerminalTypesSE.ECRPOS.Value)
            {
                pm = NonCashPaymentHelpers.GetECRPaymentSystem((NonCashPaymentType)cashInDocument.NonCashPaymentMethod);
            }

            var request = new ECRConnector.Utilities.PrintReceiptRequest
            {
                mode = ECRConnector.Utilities.PrintReceiptRequest.PRINT_MODE_PREPAYMENT,
                paidAmount = Convert.ToDouble(summNCC),
                partialAmount = Convert.ToDouble(0),
                prePaymentAmount = Convert.ToDouble(0),
                paidAmountCard = Convert.ToDouble(summCardForNA),               
                PaymentSystem = pm,
                useExtPOS = cashInDocument.POSTerminalType != POSTerminalTypesSE.ECRPOS.Value
            };
            // The RRN and terminal id are copied only from a real terminal response. The terminal
            // id needs its own non-blank check, because it is optional even when an RRN exists.
            if (posTerminalResponse != null && !string.IsNullOrWhiteSpace(posTerminalResponse.RRN))
            {
                request.rrn = posTerminalResponse.RRN;
                if (!string.IsNullOrWhiteSpace(posTerminalResponse.TerminalId))
                    request.terminalId = posTerminalResponse.TerminalId;
            }
            return request;
        }

        private void PrintCashIOCheck(TradeDocument tradeDocument, CashCacheRow cashesCacheRow, bool isCashIn)
        {
            if (ECRPreliminaryChecksAndInitialization(cashesCacheRow) is false)
            {
                return;
            }

            // There is no alternate-printer callback here (null), unlike the prepayment receipt.
            var Ecrwindow = new ECRPrintCheckWindow(Window.GetWindow(this), _ecr, cashesCacheRow.ECROperator,
                cashesCacheRow.ECROperatorPassword, cashesCacheRow.ShowECRTracking,
                CreateCashIORequest(tradeDocument, isCashIn, cashesCacheRow.ECROperator), ECRPrintCheckWindow.ECRCheckType.CashInOut, null,
                (checkNumber, errorMessage) =>
                {
                    // The property name depends on the direction: ECRCheckNum for a CashIn and
                    // ECRReturnCheckNum for a CashOut. The cast below assumes tradeDocument is the
                    // matching type.
                    List<QuataVik.SME.Common.Models.PropertyWithValue> properyWithValues = [];

                    if (isCashIn)
                    {
                        properyWithValues.Add(new QuataVik.SME.Common.Models.PropertyWithValue("ECRCheckNum", ((CashIn)tradeDocument).ECRCheckNum));
                    }
                    else
                    {
                        properyWithValues.Add(new QuataVik.SME.Common.Models.PropertyWithValue("ECRReturnCheckNum", ((CashOut)tradeDocument).ECRReturnCheckNum));
                    }

                    tradeDocument.TS = ECRHelpers.ChangeDocECRCheckInfo(
                        checkNumber,
                        errorMessage,
                        tradeDocument.ISN,
                        properyWithValues,
                        tradeDocument.TS);

                    // Keeps the register's check number in the window field so other window code
                    // can read it.
                    _ecrCheckNum = checkNumber;
                });

            if (Ecrwindow.Succeeded)
            {
                UpdateDocumentAfterCheckPrint(tradeDocument, Ecrwindow.CheckNumber, Ecrwindow.ECRCrn);
            }
        }

        private ECRConnector.Utilities.PrintCashInOutRequest CreateCashIORequest(TradeDocument tradeDocument, bool isCashIn, string ecrOperator)
        {
            // SummNCC.Value throws when the sum is null. Convert.ToInt32 throws unless the ECR
            // operator code is numeric text.
            var request = new ECRConnector.Utilities.PrintCashInOutRequest
            {
                amount = decimal.ToDouble(tradeDocument.SummNCC.Value),
                isCashIn = isCashIn,
                cashierId = Convert.ToInt32(ecrOperator),
                description = isCashIn ? Common.Resources.CashIn : Common.Resources.CashOut
            };

            return request;
        }

        private ECRConnector.Utilities.PrintReturnReceiptRequest CreatePrePaymentReturnRequest(CashCacheRow cashesCacheRow, CashIn cashInBaseDocument, decimal summNCC)
        {
            var cashIn = cashInBaseDocument;
            var request = new ECRConnector.Utilities.PrintReturnReceiptRequest();
            // The register number stored on the cash-in wins. Without it, the cash desk that took
            // the prepayment is used. For example, a cash-in from desk B returned at desk A takes
            // B's ECRCrn from the cash cache, or A's if B is not cached.
            if (string.IsNullOrWhiteSpace(cashIn.ECRCRN))
            {
                if (!string.IsNullOrWhiteSpace(cashIn.CashDesk) && cashesCacheRow.Code.Trim() != cashIn.CashDesk.Trim())
                {
                    var crd = TradeSettings.TradeCacheService.Cash.GetItem(cashIn.CashDesk);

                    request.crn = crd == null ? cashesCacheRow.ECRCrn : crd.ECRCrn;
                }
                else
                {
                    request.crn = cashesCacheRow.ECRCrn;
                }
            }
            else
            {
                request.crn = cashIn.ECRCRN;
            }

            // A missing or non-numeric check number leaves returnTicketId as 0, because the
            // TryParse result is ignored.
            int.TryParse(cashIn.ECRCheckNum, out int checkNum); 

            request.returnTicketId = checkNum;
            // OpType "4" returns the whole sum to the card, and any other type returns it as cash.
            // For summNCC 300 with OpType "4", the card gets 300 and cash gets 0; otherwise card 0
            // and cash 300.
            request.cardAmountForReturn = cashIn.OpType == "4" ? summNCC : 0;
            request.cashAmountForReturn = summNCC - request.cardAmountForReturn;
            return request;
        }

        private static PosTerminalResponse PayWithPOSTerminalIfChosen(CashIn cashInDocument, ref long poscrn)
        {
            // A zero sum makes no terminal call, and null is returned just like for terminal types
            // other than "2" and "4".
            if (cashInDocument.SummNCC == 0)
            {
                return null;
            }

            if(cashInDocument.POSTerminalType == "2")
            {
                return Arcus2Helpers.CheckAndPurchase(cashInDocument.POSTerminalID, (decimal)cashInDocument.SummNCC);
            }

            if (cashInDocument.POSTerminalType == "4")
            {
                // Only type "4" writes poscrn, through the out argument, which assigns the
                // caller's ref variable. Type "2" instead identifies the purchase later by its
                // RRN.
                return TorviLiaHelper.Purchase(out poscrn, cashInDocument.POSTerminalAddress, (decimal)cashInDocument.SummNCC);
            }

            return null;
        }

        private static PosTerminalResponse PayWithPOSTerminalIfChosen(MTBill mtBillDocument, ref long poscrn)
        {
            // The bill variant charges only the card part SummaPlCard, not the whole bill total.
            if (mtBillDocument.SummaPlCard == 0)
            {
                return null;
            }

            if (mtBillDocument.POSTerminalType == "2")
            {
                return Arcus2Helpers.CheckAndPurchase(mtBillDocument.POSTerminalID, (decimal)mtBillDocument.SummaPlCard);
            }

            if (mtBillDocument.POSTerminalType == "4")
            {
                return TorviLiaHelper.Purchase(out poscrn, mtBillDocument.POSTerminalAddress, (decimal)mtBillDocument.SummaPlCard);
            }

            return null;
        }

        private static void CancelPOSTerminalPaymentIfDone(PosTerminalResponse posTerminalResponse, CashIn doc, long poscrn)
        {
            // Without an RRN there is no completed purchase to reverse. Type "2" cancels by
            // terminal id, sum and RRN, and type "4" by the poscrn returned from its purchase.
            if (posTerminalResponse == null || string.IsNullOrWhiteSpace(posTerminalResponse.RRN))
            {
                return;
            }
            if (doc.POSTerminalType == "2")
            {
                Arcus2Helpers.Cancel(doc.POSTerminalID, (decimal)doc.SummNCC, posTerminalResponse.RRN);
                return;
            }
            if (doc.POSTerminalType == "4")
            {
                TorviLiaHelper.Cancel(poscrn, doc.POSTerminalAddress);
                return;
            }
        }

        /// <summary>
        /// The bill overload reverses the card part SummaPlCard on type 2, the sum the purchase
        /// charged.
        /// </summary>
        private static void CancelPOSTerminalPaymentIfDone(PosTerminalResponse posTerminalResponse, MTBill mtBillDocuemnt, long poscrn)
        {
            // Same rules as the CashIn overload; only the amount source differs.
            if (posTerminalResponse == null || string.IsNullOrWhiteSpace(posTerminalResponse.RRN))
            {
                return;
            }
            if (mtBillDocuemnt.POSTerminalType == "2")
            {
                Arcus2Helpers.Cancel(mtBillDocuemnt.POSTerminalID, (decimal)mtBillDocuemnt.SummaPlCard, posTerminalResponse.RRN);
                return;
            }
            if (mtBillDocuemnt.POSTerminalType == "4")
            {
                TorviLiaHelper.Cancel(poscrn, mtBillDocuemnt.POSTerminalAddress);
                return;
            }
        }

        private void ConfirmPOSTerminalPaymentIfDone(PosTerminalResponse posTerminalResponse, CashIn cashInDocument)
        {
            // Because && binds tighter than ||, this returns on a null response, a blank RRN, or a
            // terminal type that is neither "2" nor "4".
            if (posTerminalResponse == null || string.IsNullOrWhiteSpace(posTerminalResponse.RRN) || cashInDocument.POSTerminalType != "2" && cashInDocument.POSTerminalType != "4")
            {
                return;
            }

            UpdatePaymentId(posTerminalResponse.RRN, cashInDocument);
        }

        private void ConfirmPOSTerminalPaymentIfDone(PosTerminalResponse posTerminalResponse, MTBill mtBillDocument)
        {
            // The same precedence applies as in the CashIn overload, so only types "2" and "4"
            // with an RRN reach UpdatePaymentId.
            if (posTerminalResponse == null || string.IsNullOrWhiteSpace(posTerminalResponse.RRN) || mtBillDocument.POSTerminalType != "2" && mtBillDocument.POSTerminalType != "4")
            {
                return;
            }

            UpdatePaymentId(posTerminalResponse.RRN, mtBillDocument);
        }

        private void UpdatePaymentId(string paymentId, CashIn cashInDocument)
        {
            try
            {
                // Adds the terminal type's short caption as a prefix when the type is known. An
                // RRN 123456 becomes "<caption>: 123456", and RefundPOSTerminalIfChosen later
                // strips the prefix at the colon.
                string paymentSystem = POSTerminalTypesSE.TryFromValue(cashInDocument.POSTerminalType, out var pts) ? pts.CaptionShort + ": " : "";
                _nonCashPaymentId = paymentSystem + paymentId;
                _paymentAccepted = true;
                // The window fields and the document are set before the store call, so they keep
                // these values even if EditFields throws.
                cashInDocument.PaymentId = _nonCashPaymentId;
                cashInDocument.PaymentAccepted = true;
                var propertyWithValues = new List<QuataVik.SME.Common.Models.PropertyWithValue>();
                propertyWithValues.Add(new QuataVik.SME.Common.Models.PropertyWithValue("PaymentId", cashInDocument.PaymentId));
                propertyWithValues.Add(new QuataVik.SME.Common.Models.PropertyWithValue("PaymentAccepted", Convert.ToString(cashInDocument.PaymentAccepted)));
                // The request stores only the listed fields. It skips grids, validation and access
                // checks, and does not regenerate entries.
                var storeRequest = new QuataVik.SME.Common.Models.Documents.StoreRequest
                {
                    IsDataChanged = true,
                    LogComment = _nonCashPaymentId,
                    WithoutGrids =true,
                    WithoutValidation = true,
                    WithoutAccessCheck = true,
                    RegenerateEntries = false
                };

                cashInDocument.TS = QuataVik.SME.Core.UI.Settings.DocumentService.EditFields(cashInDocument.ISN, propertyWithValues, storeRequest, cashInDocument.TS);
            }
            catch (Exception ex)
            {
                // Errors are reported through the window's error handler rather than rethrown, so
                // the print flow that called this carries on.
                QuataVik.SME.Core.UI.Settings.ErrorHandler(ex, true); 
            }
        }

        private void UpdatePaymentId(string paymentId, MTBill mtBillDocument)
        {
            try
            {
                // Builds the same "caption: RRN" format as the CashIn overload, so the refund path
                // can parse a bill's PaymentId the same way.
                string paymentSystem = POSTerminalTypesSE.TryFromValue(mtBillDocument.POSTerminalType, out var pts) ? pts.CaptionShort + ": " : "";
                _nonCashPaymentId = paymentSystem + paymentId;
                _paymentAccepted = true;
                mtBillDocument.PaymentId = _nonCashPaymentId;
                mtBillDocument.PaymentAccepted = true;
                var propertyWithValues = new List<QuataVik.SME.Common.Models.PropertyWithValue>();
                propertyWithValues.Add(new QuataVik.SME.Common.Models.PropertyWithValue("PaymentId", mtBillDocument.PaymentId));
                propertyWithValues.Add(new QuataVik.SME.Common.Models.PropertyWithValue("PaymentAccepted", Convert.ToString(mtBillDocument.PaymentAccepted)));
                var storeRequest = new QuataVik.SME.Common.Models.Documents.StoreRequest
                {
                    IsDataChanged = true,
                    LogComment = _nonCashPaymentId,
                    WithoutGrids = true,
                    WithoutValidation = true,
                    WithoutAccessCheck = true,
                    RegenerateEntries = false
                };

                mtBillDocument.TS = QuataVik.SME.Core.UI.Settings.DocumentService.EditFields(mtBillDocument.ISN, propertyWithValues, storeRequest, mtBillDocument.TS);
            }
            catch (Exception ex)
            {
                QuataVik.SME.Core.UI.Settings.ErrorHandler(ex, true);
            }
        }

        private void UpdateReturnPaymentStatus(MTBillReturn mTBillReturnDocument)
        {
            try
            {
                // Marks the return as refunded and stores only that flag, with the IsRefunded
                // resource text as the log comment.
                mTBillReturnDocument.PaymentRefundAccepted = true;
                var propertyWithValues = new List<QuataVik.SME.Common.Models.PropertyWithValue>();
                propertyWithValues.Add(new QuataVik.SME.Common.Models.PropertyWithValue("PaymentRefundAccepted", Convert.ToString(mTBillReturnDocument.PaymentRefundAccepted)));
                var storeRequest = new QuataVik.SME.Common.Models.Documents.StoreRequest
                {
                    IsDataChanged = true,
                    LogComment = QuataVik.SME.Common.Resources.IsRefunded,
                    WithoutGrids = true,
                    WithoutValidation = true,
                    WithoutAccessCheck = true,
                    RegenerateEntries = false
                };

                mTBillReturnDocument.TS = QuataVik.SME.Core.UI.Settings.DocumentService.EditFields(mTBillReturnDocument.ISN, propertyWithValues, storeRequest, mTBillReturnDocument.TS);
            }
            catch (Exception ex)
            {
                QuataVik.SME.Core.UI.Settings.ErrorHandler(ex, true);
            }
        }

        private PosTerminalResponse RefundPOSTerminalIfChosen(MTBillReturn mtBillReturnDocument)
        {
            PosTerminalResponse response = null;
            // Loads the base bill named by _baseDocISN and passes it to LoadMTBillDocument before
            // its card fields are read.
            MTBill mTBillDocument = (MTBill)QuataVik.SME.Core.UI.Settings.DocumentService.Load(_baseDocISN, true, false);
            if (mTBillDocument != null)
            {
                LoadMTBillDocument(mTBillDocument, false);
            }

            // A refund runs only when the base document is a bill, the return is not yet marked
            // refunded, and the bill had a card part. This keeps a return from being refunded
            // twice.
            if (mTBillDocument.POType == ((QuataVik.SME.Trade.Common.SmartEnums.DocumentTypeSE)QuataVik.SME.Trade.Common.SmartEnums.DocumentTypeSE.MTBill).Value && mtBillReturnDocument.PaymentRefundAccepted == false && mTBillDocument.SummaPlCard != 0)
            {
                if (mTBillDocument.POSTerminalType == "2" || mTBillDocument.POSTerminalType == "4")
                {
                    // Recovers the raw RRN from the stored payment id. "X: 123" gives "123", "123"
                    // without a colon stays "123", and a blank id gives "". Only the text after
                    // the first colon and before any second colon is kept.
                    var paymentId = string.IsNullOrWhiteSpace(mTBillDocument.PaymentId) ? "" : mTBillDocument.PaymentId.Contains(':') ? mTBillDocument.PaymentId.Split(':')[1].Trim() : mTBillDocument.PaymentId.Trim();

                    if (mTBillDocument.POSTerminalType == "2")
                    {
                        // Type "2" sends both the amount to refund (ECRReturnByCardSum) and the
                        // original card charge, together with the original RRN.
                        response = Arcus2Helpers.CheckAndRefund(mTBillDocument.POSTerminalID, mtBillReturnDocument.ECRReturnByCardSum, (decimal)mTBillDocument.SummaPlCard, paymentId);
                    }

                    if (mTBillDocument.POSTerminalType == "4")
                    {

                        // Type "4" refunds by RRN using the return document's terminal address,
                        // not the bill's.
                        response = TorviLiaHelper.Refund(paymentId, mtBillReturnDocument.POSTerminalAddress, mtBillReturnDocument.ECRReturnByCardSum);
                    }

                    // The return is marked refunded once either terminal call returns, without
                    // checking the response's contents.
                    UpdateReturnPaymentStatus(mtBillReturnDocument);
                }
            }
            return response;
        }

        private void OnCashPaymentButtonClick()
        {
            try
            {
                // A negative remainder means the sale is still underpaid. For example, a total of
                // 1000 with 400 already paid gives -600.
                decimal remainder = GetPaidSum() - Convert.ToDecimal(TotalInfo.TB_Total.Text);

                // With an empty input field, no cash entered yet, and an underpaid sale, the cash
                // field is filled with the amount still due, so a single click pays it exactly.
                if (string.IsNullOrWhiteSpace(CodeTextEdit.Text) && Convert.ToDecimal(TotalInfo.TB_Cash.Text) == 0 && remainder < 0)
                {
                    TotalInfo.TB_Cash.Text = Convert.ToDecimal(TotalInfo.TB_MustPay.Text).CurrencyFormat();
                }
                else
                {
                    // Otherwise the typed amount must be numeric and not negative. Either failure
                    // throws ASException, which the catch below reports.
                    if (!CodeTextEdit.Text.Trim().IsNumeric())
                    {
                        throw new ASException(Common.Resources.IsNotNumeric);
                    }
                    if (Convert.ToDecimal(CodeTextEdit.Text.Trim()) < 0)
                    {
                        throw new ASException(string.Format(Common.Resources.IncrementSumma, 0));
                    }
                    TotalInfo.TB_Cash.Text = Convert.ToDecimal(CodeTextEdit.Text).CurrencyFormat();
                }

                // Recomputes the change or the amount still due from the new cash value before the
                // payment panels are refreshed.
                UpdateChangeOrPaySum();

                CodeTextEdit.Focus();

                SetPaymentsVisibility();
            }
            catch (Exception ex)
            {
                QuataVik.SME.Core.UI.Settings.ErrorHandler(ex, true); 
            }
            finally
            {
                // The typed input and _realText are cleared whether the payment succeeded or
                // failed, so the next entry starts empty.
                CodeTextEdit.Text = "";
                _realText = "";
            }
        }
    }
}
