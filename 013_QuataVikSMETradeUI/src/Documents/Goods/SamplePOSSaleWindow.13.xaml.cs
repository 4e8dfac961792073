/*
 * Builds cash-register (ECR) requests and records their results for a point-of-sale sale window,
 * drives an Arcus-2 card terminal for purchases, refunds and cancellations, and handles the
 * payment-pad buttons. A return receipt is built by CreateReturnRequest from the base sale
 * document, its ECR row numbers and the marking codes from CreateECREMarksList. A cash-in/out
 * receipt goes through PrintCashIOCheck, which opens ECRPrintCheckWindow with a
 * CreateCashIORequest payload and, on success, writes the check number back with
 * UpdateDocumentAfterCheckPrint. The terminal response from PayWithArcus2IfChosen is later handed
 * to either CancelArcus2PaymentIfDone or ConfirmArcus2PaymentIfDone; the confirm path stores the
 * payment id through UpdatePaymentId. The fields _nonCashPaymentId and _paymentAccepted and the
 * cash and non-cash text boxes are shared by these payment steps and the button handlers.
 */
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
using QuataVik.ECRConnector;
using static QuataVik.ECRConnector.Utilities;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.UI.Documents.Base;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Trade.UI.Models;
using System;
using System.Collections.Generic;
using System.Windows;
using DevExpress.Xpf.Grid;
using Arcus2 = QuataVik.SME.Trade.UI.Helpers.Arcus2Helpers;
using ASettings = QuataVik.SME.Core.UI.Settings;
using System.Windows.Controls;
using DocumentTypeSE = QuataVik.SME.Trade.Common.SmartEnums.DocumentTypeSE;


namespace QuataVik.SME.Trade.UI.Documents.Goods
{
    /// <summary>
    /// Interaction logic for SamplePOSSaleWindow.xaml
    /// </summary>
    public partial class SamplePOSSaleWindow : BasePOSSaleWindow, IScanable, IMagneticCardReadable
    {
        /// <summary>
        /// Flattens the marking codes of every non-deleted row of _materialsRowsList, in row order,
        /// into one list for the request's eMarks. Deleted rows add nothing, and the result is
        /// empty when there are no rows or no codes.
        /// </summary>
        private List<string> CreateECREMarksList()
        {
            var eMarks = new List<string>();
            foreach (var saleRow in _materialsRowsList)
            {
                if (!saleRow.IsDeleted)
                {
                    eMarks.AddRange(saleRow.MarkingList);
                }
            }
            return eMarks;
        }
        
        /// <summary>
        /// Создает PrintReturnReceiptRequest для пробивания возврата из ЭККР.
        /// </summary>
        private PrintReturnReceiptRequest CreateReturnRequest(CashCacheRow cashesCacheRow)
        {
            var returnItems = new List<ReturnItem>();
            // The base sale document identified by _baseDocISN comes from the local database when
            // offline and from the document service, typed as MTBill, otherwise.
            var mtBillDoc = ASettings.IsOffline
                ? ASettings.LocalDBDocumentService.Load<MTBill>(_baseDocISN)
                : ASettings.DocumentService.Load<MTBill>(_baseDocISN, DocumentTypeSE.MTBill.Value);
            // Maps each row ID of the base sale to its row number on the original ECR check. The
            // lookup below expects the RowID of every non-deleted return row to be present in this
            // map.
            var rowIdRowNumDict = ECRHelpers.GetECRRowNumByRowIdDictionary(mtBillDoc.MTList);
            foreach (var saleRow in _materialsRowsList)
            {
                if (!saleRow.IsDeleted)
                {
                    // Each non-deleted row becomes one ReturnItem that points at its row on the
                    // original check, with the decimal quantity converted to double.
                    var returnItem = new ReturnItem
                    {
                        rpid = rowIdRowNumDict[saleRow.RowID],
                        quantity = Convert.ToDouble(saleRow.Quantity)
                    };
                    returnItems.Add(returnItem);

                    // When marking is off, the item is still added, but the marking-count check is
                    // skipped.
                    if (!_useMarking) continue;
                    
                    var material = TradeSettings.TradeCacheService.Material.GetItem(saleRow.ItemCode, false);
                    // For non-weight goods that require marking, the number of scanned codes must
                    // equal the quantity. For example, quantity 3 with 2 codes, where
                    // IsGoodMarkable (given the status-bar time as the date) returns true, throws
                    // with the item code.
                    if (!material.IsWeight && material.CheckMarking && (decimal)saleRow.MarkingList.Count != saleRow.Quantity 
                        && MarkingHelpers.IsGoodMarkable(saleRow.ItemCode, _useMarking, saleRow.MarkingList.Count > 0, StatusBar.TB_Time.Text.ToDateOnly(), out var isMarkedExists))
                    {
                        throw new ASException(string.Format(Common.Resources.MarkingHasMismatch, saleRow.ItemCode));
                    }
                }
            }

            // The cash refund is just _summaCashValue converted to decimal. The card amount is
            // taken from _summaPlCardValue, and the prepayment amount is fixed at 0.
            var cashesSum = (decimal)0;

            cashesSum += (decimal)_summaCashValue;
            

            // returnTicketId is the base document's ECRCheckNum parsed with Convert.ToInt32.
            // Non-numeric text throws FormatException, and a null string yields 0.
            var request = new PrintReturnReceiptRequest
            {
                returnTicketId = Convert.ToInt32(mtBillDoc.ECRCheckNum),
                cardAmountForReturn = _summaPlCardValue,
                cashAmountForReturn = cashesSum,
                prePaymentAmountForReturn = 0,
                returnItemList = returnItems,
                eMarks = CreateECREMarksList()
            };
            
            // Picks the register number. The base document's own ECRCRN wins when it is set.
            // Otherwise, if the base document's cash code differs (after trimming) from the
            // current cash, the CRN of that cash is taken from the cache, falling back to the
            // current cash when it is not cached. In every other case the current cash's CRN is
            // used.
            if (string.IsNullOrWhiteSpace(mtBillDoc.ECRCRN))
            {
                if (!string.IsNullOrWhiteSpace(_baseDocCash) && cashesCacheRow.Code.Trim() != _baseDocCash.Trim())
                {
                    var cashInMtBill = TradeSettings.TradeCacheService.Cash.GetItem(_baseDocCash, false);
                    request.crn = cashInMtBill == null ? cashesCacheRow.ECRCrn : cashInMtBill.ECRCrn;
                }
                else
                    request.crn = cashesCacheRow.ECRCrn;
            }
            else
            {
                request.crn = mtBillDoc.ECRCRN;
            }
            
            return request;
        }

        /// <summary>
        /// Обновляет документ после успешной печати чека на ЭККР.
        /// </summary>
        private static void UpdateDocumentAfterCheckPrint(TradeDocument tradeDocument, string checkNumber, string ecrCRN, bool forBonus = false, bool fillXInBonus = false)
        {
            // Chooses which document properties receive the check number according to POType. Any
            // type not listed returns before the service call, so the document and its TS stay
            // unchanged.
            var properties = new List<PropertyWithValue>();
            switch (tradeDocument.POType)
            {
                //CashIn
                case 18:
                    // forBonus sends the number to the prepayment check field instead of the
                    // regular one. If fillXInBonus is also set, a second entry for the same
                    // prepayment field, holding the fixed placeholder, is added after it.
                    if (forBonus)
                    {
                        properties.Add(new PropertyWithValue(MTBill.PropPrePaymentECRCheckNum, checkNumber));
                    }
                    else
                    {
                        properties.Add(new PropertyWithValue(MTBill.PropECRCheckNum, checkNumber));
                    }
                    if (fillXInBonus)
                    {
                        properties.Add(new PropertyWithValue(MTBill.PropPrePaymentECRCheckNum, "XXXXXXXX"));
                    }

                    // Only this branch also stores the CRN and sets the check-limit answer flag to
                    // the string form of true.
                    properties.Add(new PropertyWithValue("ECRCRN", ecrCRN));
                    properties.Add(new PropertyWithValue(MTBill.PropIsCheckLimitAnswerYes, Convert.ToString(true)));
                    break;
                //MTBill
                case 38:
                    if (forBonus)
                    {
                        properties.Add(new PropertyWithValue(MTBill.PropPrePaymentECRCheckNum, checkNumber));
                    }
                    else
                    {
                        properties.Add(new PropertyWithValue(MTBill.PropECRCheckNum, checkNumber));
                    }

                    if (fillXInBonus)
                    {
                        properties.Add(new PropertyWithValue(MTBill.PropPrePaymentECRCheckNum, "XXXXXXXX"));
                    }

                    break;
                //DepositsBill
                case 2:
                    // Here the check number goes into the CashIn check-number property, together
                    // with the register number.
                    properties.Add(new PropertyWithValue(CashIn.PropECRCheckNum, checkNumber));
                    properties.Add(new PropertyWithValue("ECRCRN", ecrCRN));
                    break;
                //MTBillReturn
                case 3:
                    // For this type only the return check number is written; the CRN is not
                    // stored.
                    properties.Add(new PropertyWithValue(MTBillReturn.PropECRReturnCheckNum, checkNumber));
                    break;
                default:
                    return;
            }
            // The error message is empty because this runs only after a successful print. The TS
            // returned by the service replaces the document's, so later edits of the same document
            // send the current value.
            tradeDocument.TS = ECRHelpers.ChangeDocECRCheckInfo(checkNumber, string.Empty, tradeDocument.ISN, properties, tradeDocument.TS, false);
        }

       

        /// <summary>
        /// Печатает чек о внесении или выемки наличных через ЭККР.
        /// </summary>
        /// <param name="tradeDocument">Документ внесения или выемки наличных</param>
        /// <param name="cashesCacheRow">Имя кассы</param>
        /// <param name="isCashIn">true - если Внесение, false - если Выемка</param>
        private void PrintCashIOCheck(TradeDocument tradeDocument, CashCacheRow cashesCacheRow, bool isCashIn)
        {
            // If the preliminary checks or the initialization fail, nothing is printed and the
            // document is left untouched.
            if (!ECRPreliminaryChecksAndInitialization(cashesCacheRow)) return;

            // The callback receives the check number and error message and records them on the
            // document, together with its existing check-number property value. tradeDocument must
            // be a CashIn when isCashIn is true and a CashOut otherwise, or the cast in the
            // callback throws. The callback also keeps the number in _ecrCheckNum.
            ECRPrintCheckWindow ecrCashInOutCheckPrint = 
                new ECRPrintCheckWindow(
                    this,
                    _ecr,
                    cashesCacheRow.ECROperator, 
                    cashesCacheRow.ECROperatorPassword,
                    cashesCacheRow.ShowECRTracking, 
                    CreateCashIORequest(tradeDocument, isCashIn, cashesCacheRow.ECROperator), 
                    ECRPrintCheckWindow.ECRCheckType.CashInOut,
                    printingStartedOrErrorHappened: (checkNumber, errorMessage) =>
                    {
                        var properties = new List<PropertyWithValue>();
                        if (isCashIn)
                        {
                            properties.Add(new PropertyWithValue(CashIn.PropECRCheckNum, ((CashIn)tradeDocument).ECRCheckNum));
                        }
                        else
                        {
                            properties.Add(new PropertyWithValue(CashOut.PropECRReturnCheckNum, ((CashOut)tradeDocument).ECRReturnCheckNum));
                        }
                        tradeDocument.TS = ECRHelpers.ChangeDocECRCheckInfo(checkNumber, errorMessage, tradeDocument.ISN, properties, tradeDocument.TS, false);
                        _ecrCheckNum = checkNumber;
                    });
            // Only a successful print writes the final check number and CRN, with both bonus flags
            // left false.
            if (ecrCashInOutCheckPrint.Succeeded)
            {
                UpdateDocumentAfterCheckPrint(tradeDocument, ecrCashInOutCheckPrint.CheckNumber, ecrCashInOutCheckPrint.ECRCrn);
            }
        }

        /// <summary>
        /// Создает <see cref="PrintCashInOutRequest"/> для отправки на ЭККР.
        /// </summary>
        private PrintCashInOutRequest CreateCashIORequest(TradeDocument tradeDocument, bool isCashIn, string ecrOperator)
        {
            // cashierId is the operator code parsed with Convert.ToInt32, so a non-numeric
            // operator code throws FormatException. The description is the cash-in or cash-out
            // resource text.
            return new PrintCashInOutRequest
            {
                amount = Convert.ToDouble(tradeDocument.SummNCC.Value),
                isCashIn = isCashIn,
                cashierId = Convert.ToInt32(ecrOperator),
                description = isCashIn ? Common.Resources.CashIn : Common.Resources.CashOut,
            };
        }

        /// <summary>
        /// Проводить оплату по Аркус-2 терминалу при его выборе при проведении Сбыта_роз//ВПР//ЗПР.
        /// </summary>
        /// <param name="mtBillDocument">Документ Сбыта/Возвращения розничного</param>
        /// <returns>Терминал и <see cref="PosTerminalResponse.RRN">номер транзакции</see> операции с терминалом</returns>
        /// <exception cref="ASException">Операция ПО терминалу не прошла успешно</exception>
        private static PosTerminalResponse PayWithArcus2IfChosen(MTBill mtBillDocument)
        {
            // Only terminal type "2" with a non-zero card sum triggers a purchase; every other
            // case returns null, which the cancel and confirm methods treat as nothing to do. For
            // example, terminal type "2" with SummaPlCard 150 calls CheckAndPurchase(terminalId,
            // 150) and wraps the returned RRN and terminal ID.
            if (mtBillDocument.POSTerminalType == "2" &&
                mtBillDocument.SummaPlCard != 0)
            {
                var rrn = Arcus2.CheckAndPurchase(mtBillDocument.POSTerminalID, mtBillDocument.SummaPlCard.Value);
                return new PosTerminalResponse(rrn.RRN, rrn.TerminalId);
            }

            return null;
        }

        /// <summary>
        /// Отменяет операцию в Аркус-2 терминале в случае, если не была проведена операция в УС_роз
        /// </summary>
        /// <param name="posTerminalResponse">Номер транзакции операции с терминалом</param>
        /// <param name="mtBillDocuemnt">Документ для проведения в УС</param>
        private static void CancelArcus2PaymentIfDone(PosTerminalResponse posTerminalResponse, MTBill mtBillDocuemnt)
        {
            // A cancel is sent only for terminal type "2" when a response with a non-blank RRN
            // exists. It reverses the document's full card sum using that RRN.
            if (mtBillDocuemnt.POSTerminalType == "2"
                && posTerminalResponse != null
                && !string.IsNullOrWhiteSpace(posTerminalResponse.RRN))
            {
                Arcus2.Cancel(mtBillDocuemnt.POSTerminalID, (decimal)mtBillDocuemnt.SummaPlCard, posTerminalResponse.RRN);
            }
        }


        /// <summary>
        /// Подтверждает успешную операции в Аркус-2 терминале в случае, если была успешно проведена операция в УС_роз
        /// </summary>
        /// <param name="posTerminalResponse">Номер транзакции операции с терминалом</param>
        /// <param name="mtBillDocument">Документ транзакции операции с терминалом</param>
        private void ConfirmArcus2PaymentIfDone(PosTerminalResponse posTerminalResponse, MTBill mtBillDocument)
        {
            // Same guard as the cancel path. On success, the RRN is saved into the document as its
            // payment id.
            if (mtBillDocument.POSTerminalType == "2"
                && posTerminalResponse != null
                && !string.IsNullOrWhiteSpace(posTerminalResponse.RRN))
            {
                UpdatePaymentId(posTerminalResponse.RRN, mtBillDocument);
            }
        }



        /// <summary>
        /// Подтверждает успешную операции в Аркус-2 терминале в случае, если была успешно проведена операция в УС_вн_в, УС_кр_д или выемка_д
        /// </summary>
        /// <param name="paymentId">Номер транзакции операции с терминалом</param>
        /// <param name="cashInDocument">Документ транзакции операции с терминалом</param>
        private void UpdatePaymentId(string paymentId, CashIn cashInDocument)
        {
            try
            {
                // The id is stored as "ARCUS 2 POS: " plus the RRN; RefundArcus2IfChosen later
                // splits it on ':' to recover the RRN. The window fields and the in-memory
                // document are set before saving, so they stay set even if EditFields fails.
                _nonCashPaymentId = "ARCUS 2 POS: " + paymentId;
                _paymentAccepted = true;
                cashInDocument.PaymentId = _nonCashPaymentId;
                cashInDocument.PaymentAccepted = true;
                var properties = new List<PropertyWithValue>
                    {
                        new PropertyWithValue(CashIn.PropPaymentId, cashInDocument.PaymentId),
                        new PropertyWithValue(CashIn.PropPaymentAccepted, Convert.ToString(cashInDocument.PaymentAccepted))
                    };

                // Saves only the two listed fields, skipping grids, validation, the access check
                // and regeneration of entries, and logs the payment id as the comment.
                var storeRequest = new StoreRequest
                {
                    IsDataChanged = true,
                    LogComment = _nonCashPaymentId,
                    WithoutGrids = true,
                    WithoutValidation = true,
                    WithoutAccessCheck = true,
                    RegenerateEntries = false
                };
                cashInDocument.TS = ASettings.DocumentService.EditFields(cashInDocument.ISN, properties, storeRequest, cashInDocument.TS);
            }
            catch (Exception exc)
            {
                // A failure to save is passed to ErrorHandler, and this method does not rethrow
                // it.
                ASettings.ErrorHandler(exc, true);
            }
        }

        /// <summary>
        /// Подтверждает успешную операции в Аркус-2 терминале в случае, если была успешно проведена операция в УС_роз
        /// </summary>
        /// <param name="paymentId">Номер транзакции операции с терминалом</param>
        /// <param name="mtBillDocument">Документ транзакции операции с терминалом</param>
        private void UpdatePaymentId(string paymentId, MTBill mtBillDocument)
        {
            try
            {
                // Same steps as the CashIn overload, but writes the MTBill payment-id and
                // payment-accepted properties.
                _nonCashPaymentId = "ARCUS 2 POS: " + paymentId;
                _paymentAccepted = true;
                mtBillDocument.PaymentId = _nonCashPaymentId;
                mtBillDocument.PaymentAccepted = true;
                var properties = new List<PropertyWithValue>
                    {
                        new PropertyWithValue(MTBill.PropPaymentId, mtBillDocument.PaymentId),
                        new PropertyWithValue(MTBill.PropPaymentAccepted, Convert.ToString(mtBillDocument.PaymentAccepted))
                    };

                var storeRequest = new StoreRequest
                {
                    IsDataChanged = true,
                    LogComment = _nonCashPaymentId,
                    WithoutGrids = true,
                    WithoutValidation = true,
                    WithoutAccessCheck = true,
                    RegenerateEntries = false
                };
                mtBillDocument.TS = ASettings.DocumentService.EditFields(mtBillDocument.ISN, properties, storeRequest, mtBillDocument.TS);
            }
            catch (Exception exc)
            {
                ASettings.ErrorHandler(exc, true);
            }
        }

        /// <summary>
        /// Marks the return as refunded and saves only that flag. RefundArcus2IfChosen calls this
        /// right after a terminal refund, and its PaymentRefundAccepted check then keeps a repeated
        /// run from refunding through the terminal again.
        /// </summary>
        private void UpdateReturnPaymentStatus(MTBillReturn mTBillReturnDocument)
        {
            try
            {
                mTBillReturnDocument.PaymentRefundAccepted = true;
                var properties = new List<PropertyWithValue>
                    {
                        new PropertyWithValue(MTBillReturn.PropPaymentRefundAccepted, Convert.ToString(mTBillReturnDocument.PaymentRefundAccepted))
                    };

                var storeRequest = new StoreRequest
                {
                    IsDataChanged = true,
                    LogComment = QuataVik.SME.Common.Resources.IsRefunded,
                    WithoutGrids = true,
                    WithoutValidation = true,
                    WithoutAccessCheck = true,
                    RegenerateEntries = false
                };
                mTBillReturnDocument.TS = ASettings.DocumentService.EditFields(mTBillReturnDocument.ISN, properties, storeRequest, mTBillReturnDocument.TS);
            }
            catch (Exception exc)
            {
                ASettings.ErrorHandler(exc, true);
            }
        }

        /// <summary>
        /// Проводить оплату по Аркус-2 терминале при его выборе при проведении Возвращения_роз.
        /// </summary>
        /// <param name="mtBillDocument">Документ Возвращения розничного</param>
        /// <returns>Номер транзакции операции с терминалом</returns>
        /// <exception cref="ASException">Операция по терминалу не прошла успешно</exception>
        /// <exception cref="ASException">Не совпадают карточные суммы на возврат документов</exception>
        /// <exception cref="ASException">Не совпадают куды выполнена детализация и куда нужно зачислит</exception>
        private PosTerminalResponse RefundArcus2IfChosen(MTBillReturn mtBillDocument)
        {
            PosTerminalResponse posTerminalResponse = null;
            // The base document is loaded by _baseDocISN and cast to MTBill.
            var mtBillOutRow = (MTBill)ASettings.DocumentService.Load(_baseDocISN, true, false);
            if (mtBillOutRow != null)
            {
                // загружаем 'Сбыты_роз' ранее совершенные для подсчета суммы уже возвращенных нетоваров 
                LoadMTBillDocument(mtBillOutRow, false);
            }

            // A refund goes to the terminal only when the base document is a retail sale paid
            // through terminal type "2" with a non-zero card sum, and the return is not yet marked
            // as refunded. Otherwise null is returned.
            if (mtBillOutRow.POType == DocumentTypeSE.MTBill.Value &&
                mtBillOutRow.POSTerminalType == "2" &&
                mtBillDocument.PaymentRefundAccepted != true &&
                mtBillOutRow.SummaPlCard != 0)
            {
                // Recovers the RRN from the stored id, for example "ARCUS 2 POS: 123456" gives
                // "123456". A blank id gives an empty string.
                var paymentId = string.IsNullOrWhiteSpace(mtBillOutRow.PaymentId) ? "" : mtBillOutRow.PaymentId.Split(':')[1].Trim();
                // Both the return's card amount (ECRReturnByCardSum) and the original card sum are
                // passed to the terminal helper.
                var terminalResponse = Arcus2.CheckAndRefund(mtBillOutRow.POSTerminalID, mtBillDocument.ECRReturnByCardSum,
                    (decimal)mtBillOutRow.SummaPlCard, paymentId);
                posTerminalResponse = new PosTerminalResponse(terminalResponse.RRN, terminalResponse.TerminalId);
                UpdateReturnPaymentStatus(mtBillDocument);
            }

            return posTerminalResponse;
        }

        /// <summary>
        /// Обработчик нажатия на кнопку "Принять" в части оплаты безналом (рассчитывает нал)
        /// </summary>
        private void OnCashPaymentButtonClick()
        {
            try
            {
                // A negative difference means the customer is still short. For example, a total of
                // 100 with 40 already paid gives -60.
                var difference = GetPaidSum() - Convert.ToDecimal(_modernPOSSaleTotalUserControl.TB_Total.Text);
                // With an empty search box, the cash field is filled with the amount still due,
                // but only when cash is 0 and payment is short. Otherwise the search-box text is
                // taken as the cash amount.
                if (string.IsNullOrWhiteSpace(_posSearchPanelControl.CodeSearchTextEdit.Text))
                {
                    if (Convert.ToDecimal(_modernPOSSalePaymentMehtodsPadUserControl.TB_Cash.Text) == 0 && difference < 0)
                    {
                        _modernPOSSalePaymentMehtodsPadUserControl.TB_Cash.Text = Convert.ToDecimal(_modernPOSSaleTotalUserControl.TB_MustPay.Text).CurrencyFormat();
                    }

                }
                else
                {
                    //Валидация на то, число или нет ввели в значении внесенных средств
                    if (!(_posSearchPanelControl.CodeSearchTextEdit.Text.Trim().IsNumeric()))
                    {
                        throw new ASException(Common.Resources.IsNotNumeric);
                    }

                    //Благодаря данному условию, система не балует кассира возможностью вручную ставить отрицательную сумму
                    if (Convert.ToDecimal(_posSearchPanelControl.CodeSearchTextEdit.Text.Trim()) < 0)
                    {
                        throw new ASException(string.Format(Common.Resources.IncrementSumma, 0));
                    }

                    // The typed amount replaces the cash field; it is not added to it.
                    _modernPOSSalePaymentMehtodsPadUserControl.TB_Cash.Text =
                    Convert.ToDecimal(_posSearchPanelControl.CodeSearchTextEdit.Text).CurrencyFormat();
                    
                }

                // Recalculates the change or remaining amount from the updated fields.
                UpdateChangeOrPaySum();

                _posSearchPanelControl.CodeSearchTextEdit.Focus();
            }
            catch (Exception exc)
            {
                ASettings.ErrorHandler(exc, true);
            }
            finally
            {
                // Runs on success and on error alike, so a typed amount is never reused by the
                // next press.
                _posSearchPanelControl.CodeSearchTextEdit.Text = "";
                _realText = "";
            }
        }

        /// <summary>
        /// Очищает сумму наличных
        /// </summary>
        private void OnClearCashPaymentButtonClick()
        {
            try
            {
                _modernPOSSalePaymentMehtodsPadUserControl.TB_Cash.Text = 0m.CurrencyFormat();
                // Clearing cash also drops the accepted-payment flag, so payment must be accepted
                // again.
                _paymentAccepted = false;
                UpdateChangeOrPaySum();

            }
            catch (Exception exc)
            {
                ASettings.ErrorHandler(exc, true);
            }

        }

        /// <summary>
        /// Очищает сумму карточки
        /// </summary>
        private void OnClearNonCashPaymentButtonClick()
        {
            try
            {
                _modernPOSSalePaymentMehtodsPadUserControl.TB_NoCash.Text = 0m.CurrencyFormat();
                // The stored terminal payment id is dropped along with the card amount.
                _nonCashPaymentId = "";
                _paymentAccepted = false;
                // Resets the selected non-cash method before recalculating, so the recalculation
                // sees no card payment.
                ClearNonCashPayment();
                UpdateChangeOrPaySum();

            }
            catch (Exception exc)
            {
                ASettings.ErrorHandler(exc, true);
            }
        }

        /// <summary>
        /// Очищает сумму безнала и наличных
        /// </summary>
        private void OnClearPaymentButtonClick()
        {
            try
            {
                // Clears both amounts and all non-cash state in the same order as the single-field
                // handlers.
                _modernPOSSalePaymentMehtodsPadUserControl.TB_Cash.Text = 0m.CurrencyFormat();
                _modernPOSSalePaymentMehtodsPadUserControl.TB_NoCash.Text = 0m.CurrencyFormat();
                _nonCashPaymentId = "";
                _paymentAccepted = false;
                ClearNonCashPayment();
                UpdateChangeOrPaySum();

            }
            catch (Exception exc)
            {
                ASettings.ErrorHandler(exc, true);
            }

        }


        /// <summary>
        /// Очищает неналичную оплату
        /// </summary>
        private void ClearNonCashPayment()
        {
            // Resets only the selection fields to empty or zero; the callers clear the text boxes
            // and the payment id themselves.
            _nonCashPaymentMethodSelected = false;
            _bankAcquiringPartner ="";
            _bankAcquiringContract="";
            _posTerminalType="";
            _nonCashPaymentMethodForECRPOS=0;
            _nonCashPaymentMethod=0;
        }

        /// <summary>
        /// Обработчик для Быстрого проведения Сбыта_роз
        /// </summary>
        private void HandleEnterPressingWithFastSaleMode()
        {
            // Enter prints the check right away when nothing is left to pay. Otherwise it acts
            // like the cash-payment button, taking the search-box text as cash or filling in the
            // amount due.
            if (Convert.ToDecimal(_modernPOSSaleTotalUserControl.TB_MustPay.Text) == 0)
            {
                ButtonClick(SaleWindowHelper.ButtonCommands.PrintCheck);
            }
            else 
            {
                OnCashPaymentButtonClick();
            }

        }
    }
}
