/*
 * Builds the ECR receipt requests for sales, bonus prepayments and returns, and writes the printed
 * check numbers back onto trade documents. The request builders read the window's running payment
 * fields (cash, card, prepayment, bonus, credit) and its material rows.
 * CalcAllSummaBasedFromCalculatedBonuses rewrites those same fields and fills the *SubtractBonus
 * amounts, so what the builders send depends on whether it has already run. OnPrintPrepaymentCheck
 * and PrintPrePaymentReturnECR each follow the same path: a dialog, then a stored CashIn or
 * CashOut document, then a receipt. UpdateDocumentAfterCheckPrint then records the check number in
 * fields chosen by document type.
 */
using static QuataVik.ECRConnector.Utilities;
using QuataVik.SME.Client;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Constants;
using static QuataVik.SME.Common.Constants.Common;
using QuataVik.SME.Common.CustomTypes;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Constants;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Core.UI.Extensions;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.UI.CustomUIElements.Windows;
using QuataVik.SME.Trade.UI.Documents.Base;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Trade.UI.Models;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using QuataVik.SME.Common.Exceptions;
using QuataVik.SME.Trade.Common.Models;
using QuataVik.SME.Common.Models.Exchange;
using QuataVik.SME.Trade.Common.Parameters;

namespace QuataVik.SME.Trade.UI.Documents.Goods;

/// <summary>
/// Логика взаимодействия для SaleWindow.xaml
/// </summary>
public partial class SaleWindow : BasePOSSaleWindow, IScanable, IMagneticCardReadable
{
    /// <summary>
    /// Builds the sale receipt request from the current payment fields. Bonus payment is folded
    /// into cash only when the print-bonus parameter is Cash. Credit is added to cash or sent as
    /// the partial amount, depending on parameters. If neither credit option is set, credit appears
    /// in none of the amounts.
    /// </summary>
    private PrintReceiptRequest CreatePrintRequest(CashCacheRow cashesCacheRow)
    {
        var mainDeptName = "";
        var servicesDeptName = "";

        // needComputeVat is true only for VAT types "1", "2" and "5"; the same flag drives both
        // the department lookup and the item builder, so departments and items agree on VAT
        // handling.
        var needComputeVat = _vatType.InList("1", "2", "5");
        var paidAmountCash = _summaCashValue;
        var paidAmountCard = _summaPlCardValue;
        var prePaymentAmount = _summaPrePaymentValue;
        var partialAmount = 0M;
        // Example: cash 1000 and bonus payment 200 with the Cash print-bonus type give paidAmount
        // 1200.
        if (TradeSettings.ParametersService.ECRCheckPrintBonusType() == PrintBonusTypesSE.Cash)
        {
            paidAmountCash += _summaPayByBonusValue;
        }

        // The credit-as-cash option is checked first, and the partial option is consulted only
        // when it is off, so credit is never counted in both paidAmount and partialAmount.
        if (TradeSettings.ParametersService.ECRCheckPrintCreditAsCash())
        {
            paidAmountCash += _summaCreditValue;
        }
        else if (TradeSettings.ParametersService.ECRCheckPrintCreditAsPartial())
        {
            partialAmount = _summaCreditValue;
        }

        var getECRDepartmentsResult = GetECRDepartments(cashesCacheRow, needComputeVat);
        mainDeptName = getECRDepartmentsResult.mainDeptName;
        servicesDeptName = getECRDepartmentsResult.servicesDeptName;

        var items = CreateECRItemsForGoodsMode(needComputeVat, mainDeptName, servicesDeptName);

        // PaymentSystem is filled only for the ECRPOS terminal type, from the user-selected
        // non-cash method if one was chosen, else from the ECRPOS default. Any other terminal type
        // sets useExtPOS and sends no payment system. Decimal amounts are cast to double here.
        var printCheckRequest = new PrintReceiptRequest
        {
            mode = 2, //!!!!
            paidAmount = (double)paidAmountCash,
            partialAmount = (double)partialAmount,
            prePaymentAmount = (double)prePaymentAmount,
            paidAmountCard = (double)paidAmountCard,
            useExtPOS = _posTerminalType != POSTerminalTypesSE.ECRPOS,
            PaymentSystem =
                _posTerminalType == POSTerminalTypesSE.ECRPOS
                    ? NonCashPaymentHelpers.GetECRPaymentSystem((NonCashPaymentType)(_nonCashPaymentMethodSelected
                        ? _nonCashPaymentMethod
                        : _nonCashPaymentMethodForECRPOS))
                    : null,
            partnerTin = _partnerTaxCode,
            items = items,
            eMarks = CreateECREMarksList()
        };
        return printCheckRequest;
    }

    /// <summary>
    /// Redeems bonuses against the payment fields. The bonus payment is first moved into
    /// prepayment, then added and row bonuses are accumulated into _calculatedBonusValue. That
    /// total is taken from cash, then card, then prepayment, and any rest is taken from credit.
    /// Each consumed part is recorded in the matching *SubtractBonus field. Example: cash 300, card
    /// 500, bonus 400 gives cash subtract 300, cash 0, card subtract 100, card 400.
    /// </summary>
    private void CalcAllSummaBasedFromCalculatedBonuses()
    {
        // Zeroing the bonus payment after moving it keeps the amount from being counted both as
        // bonus payment and as prepayment.
        _summaPrePaymentValue += _summaPayByBonusValue;
        _summaPayByBonusValue = 0;

        _calculatedBonusValue += _addedBonusValue;
        _addedBonusValue = 0;
        // _calculatedBonusValue is added to, not reset, so any value it held before this call is
        // part of the total redeemed.
        _calculatedBonusValue += CalcBonusFromRows();

        if (_summaCashValue >= _calculatedBonusValue)
        {
            _summaCashSubtractBonus = _calculatedBonusValue;
            _summaCashValue -= _calculatedBonusValue;
        }
        else
        {
            _summaCashSubtractBonus = _summaCashValue;
            // From here _calculatedBonusValue holds only the part that cash could not cover.
            _calculatedBonusValue -= _summaCashValue;
            _summaCashValue = 0;

            #region Оплата с ПЛ карты списанием бонусов

            if (_summaPlCardValue >= _calculatedBonusValue)
            {
                _summaPlCardSubtractBonus = _calculatedBonusValue;
                _summaPlCardValue -= _calculatedBonusValue;
            }
            else
            {
                _summaPlCardSubtractBonus = _summaPlCardValue;
                _calculatedBonusValue -= _summaPlCardValue;
                _summaPlCardValue = 0;

                // Prepayment is the last payment field used before the remainder falls to credit.
                if (_summaPrePaymentValue >= _calculatedBonusValue)
                {
                    _summaPrePaymentSubtractBonus = _calculatedBonusValue;
                    _summaPrePaymentValue -= _calculatedBonusValue;
                }
                else
                {
                    //Оплата наличными долг списаним бонусов
                    _summaCashSubtractBonus += _calculatedBonusValue;
                    // A remainder larger than the prepayment is charged to cash-subtract and
                    // deducted from credit. In that case prepayment and
                    // _summaPrePaymentSubtractBonus are left untouched.
                    _summaCreditValue -= _calculatedBonusValue;
                }
            }

            #endregion
        }
    }
    /// <summary>
    /// Sums AccumulatedBonus over rows not marked deleted; returns 0 for an empty list or when
    /// every row is deleted.
    /// </summary>
    private decimal CalcBonusFromRows()
    {
        var summaBonus = 0M;
        foreach (var materialsRow in _materialsRowsList)
        {
            if (materialsRow.IsDeleted)
                continue;

            summaBonus += materialsRow.AccumulatedBonus;
        }
        return summaBonus;
    }

    /// <summary>
    /// Mode-3 request whose amounts are the cash and card parts consumed by bonus redemption. It is
    /// therefore meaningful only after CalcAllSummaBasedFromCalculatedBonuses has filled those
    /// fields. No payment system is sent and the external POS flag is always set.
    /// </summary>
    private PrintReceiptRequest CreatePrePaymentRequest()
    {
        var printCheckRequest = new PrintReceiptRequest
        {
            mode = 3,
            paidAmount = (double)_summaCashSubtractBonus,
            partialAmount = 0,
            prePaymentAmount = 0,
            paidAmountCard = (double)_summaPlCardSubtractBonus,
            PaymentSystem = null,
            useExtPOS = true
        };
        return printCheckRequest;

    }
    /// <summary>
    /// Builds the return of a bonus prepayment against the base MTBill. The register number is the
    /// bill's own ECRCRN when present. Otherwise it is the bill's cash desk register when that desk
    /// differs from the current one and is found in cache. Otherwise it is the current cash row's
    /// register.
    /// </summary>
    private PrintReturnReceiptRequest CreateReturnRequestForBonus(CashCacheRow cashRow)
    {
        var PrePaymentdoc = (MTBill)Settings.DocumentService.Load(_baseDocISN,
            (short)DocumentTypeSE.MTBill, true, false);

        var request = new PrintReturnReceiptRequest();
        if (string.IsNullOrWhiteSpace(PrePaymentdoc.ECRCRN))
        {
            if (!string.IsNullOrWhiteSpace(PrePaymentdoc.CashDesk))
            {
                // Both codes are trimmed so padding differences do not make the same desk look
                // different.
                if (cashRow.Code.Trim() != PrePaymentdoc.CashDesk.Trim())
                {
                    var docCashRow = TradeSettings.TradeCacheService.Cash.GetItem(PrePaymentdoc.CashDesk, false);
                    // Falls back to the current register when the bill's cash desk is missing from
                    // the cache.
                    request.crn = docCashRow?.ECRCrn ?? cashRow.ECRCrn;
                }
                else
                {
                    request.crn = cashRow.ECRCrn;
                }
            }
            else
            {
                request.crn = cashRow.ECRCrn;
            }
        }
        else
        {
            request.crn = PrePaymentdoc.ECRCRN;
        }

        // The parse result is ignored. A blank or non-numeric PrePaymentECRCheckNum, such as the
        // "XXXXXXXX" placeholder written by UpdateDocumentAfterCheckPrint, yields ticket id 0.
        int.TryParse(PrePaymentdoc.PrePaymentECRCheckNum, out int returnTicketId);
        request.returnTicketId = returnTicketId;
        // Refund amounts are the card and cash parts consumed by bonus redemption, not the full
        // payment fields.
        request.cardAmountForReturn = _summaPlCardSubtractBonus;
        request.cashAmountForReturn = _summaCashSubtractBonus;

        return request;
    }
    /// <summary>
    /// Flattens the marking codes of all non-deleted rows in row order, keeping duplicates; returns
    /// an empty list when no row has marks.
    /// </summary>
    private List<string> CreateECREMarksList()
    {
        var eMarks = new List<string>();

        foreach (var materialsRow in _materialsRowsList)
        {
            if (materialsRow.IsDeleted)
                continue;
            foreach (var mark in materialsRow.MarkingList)
            {
                eMarks.Add(mark);
            }
        }

        return eMarks;
    }
    /// <summary>
    /// Builds the return receipt against the base invoice. The invoice is loaded from the local
    /// database when offline, otherwise from the document service. Each non-deleted row becomes a
    /// return item keyed by the invoice's ECR row number. When marking is on, marked goods are
    /// validated.
    /// </summary>
    private PrintReturnReceiptRequest CreateReturnRequest(CashCacheRow cashesCacheRow)
    {
        ReturnItem returnItem;
        var returnItemList = new List<ReturnItem>();
        var doc = Settings.IsOffline ? Settings.LocalDBDocumentService.Load<MTBill>(_baseDocISN) : Settings.DocumentService.Load<MTBill>(_baseDocISN, (short)DocumentTypeSE.MTBill, true, false);
        // Maps invoice row ids to ECR row numbers. A current row whose RowID is absent from this
        // dictionary makes the indexer below throw.
        var invoiceBaseECRInfo = ECRHelpers.GetECRRowNumByRowIdDictionary(doc.MTList);
        var paidAmountCash = 0M;
        // Only the credit-as-cash option applies here; unlike the sale request, returns send no
        // partial amount.
        if (TradeSettings.ParametersService.ECRCheckPrintCreditAsCash())
        {
            paidAmountCash += _summaCreditValue;
        }
        foreach (var materialsRow in _materialsRowsList)
        {
            if (materialsRow.IsDeleted)
                continue;

            returnItem = new ReturnItem
            {
                rpid = invoiceBaseECRInfo[materialsRow.RowID],
                quantity = (double)materialsRow.Quantity
            };
            returnItemList.Add(returnItem);
            // Marking validation runs only when marking is enabled; the return item has already
            // been added either way.
            if (!_useMarking)
                continue;
            var materialRow = TradeSettings.TradeCacheService.Material.GetItem(materialsRow.ItemCode, false);

            // The row passes when the good is weighed, does not require marking, has exactly as
            // many marks as its quantity, or is not markable on the status-bar date. Example:
            // quantity 3 with 2 marks on a markable good reaches the throw.
            if (materialRow.IsWeight ||
                !materialRow.CheckMarking ||
                materialsRow.MarkingList.Count == materialsRow.Quantity ||
                !MarkingHelpers.IsGoodMarkable(materialsRow.ItemCode, _useMarking, materialsRow.MarkingList.Count != 0,StatusBar.TB_Time.Text.ToDateOnly(),
                    out _))
                continue;
            throw new ASException(string.Format(Common.Resources.MarkingHasMismatch, materialsRow.ItemCode));
        }

        // Cash refund is credit (when printed as cash) plus cash plus the bonus payment.
        paidAmountCash += _summaCashValue + _summaPayByBonusValue;
        // Convert.ToInt32 turns a null ECRCheckNum into 0 and throws on a non-numeric value.
        var printCheckRequest = new PrintReturnReceiptRequest
        {
            //NOTE: Проверку на существование ECRCheckNum сделано для того,
            //чтобы старые документы, у которых не было таких полей в БД, могли печататься по ECR
            returnTicketId = Convert.ToInt32(doc.ECRCheckNum),
            cardAmountForReturn = _summaPlCardValue,
            cashAmountForReturn = paidAmountCash,
            prePaymentAmountForReturn = _summaPrePaymentValue,
            returnItemList = returnItemList,
            eMarks = CreateECREMarksList()
        };

        // Same register choice as the bonus return, but the cash desk comes from _baseDocCash
        // instead of the loaded document.
        if (string.IsNullOrWhiteSpace(doc.ECRCRN))
        {
            if (!string.IsNullOrWhiteSpace(_baseDocCash))
            {
                if (cashesCacheRow.Code.Trim() != _baseDocCash.Trim())
                {
                    var docCashRow = TradeSettings.TradeCacheService.Cash.GetItem(_baseDocCash, false);
                    printCheckRequest.crn = docCashRow == null ? cashesCacheRow.ECRCrn : docCashRow.ECRCrn;
                }
                else
                {
                    printCheckRequest.crn = cashesCacheRow.ECRCrn;
                }
            }
            else
            {
                printCheckRequest.crn = cashesCacheRow.ECRCrn;
            }
        }
        else
        {
            printCheckRequest.crn = doc.ECRCRN;
        }

        return printCheckRequest;
    }
    /// <summary>
    /// Chooses which document fields receive the check number by document type. For MTBill and
    /// MTBillReturn, forBonus sends it to PrePaymentECRCheckNum instead of ECRCheckNum.
    /// fillXInBonus additionally writes the "XXXXXXXX" placeholder there. MTBill also stores the
    /// register number and sets IsCheckLimitAnswerYes to "True". CashIn stores ECRCheckNum and the
    /// register. CashOut stores only ECRReturnCheckNum. Other types return without any update.
    /// </summary>
    private static void UpdateDocumentAfterCheckPrint(TradeDocument tradeDocument, string checkNumber, string ecrCRN, bool forBonus = false, bool fillXInBonus = false)
    {
        var propertyWithValues = new List<PropertyWithValue>();
        switch (tradeDocument.POType)
        {
            case var poType when poType == (short)DocumentTypeSE.MTBill:
                if (forBonus)
                    propertyWithValues.Add(new PropertyWithValue("PrePaymentECRCheckNum", checkNumber));
                else
                    propertyWithValues.Add(new PropertyWithValue("ECRCheckNum", checkNumber));
                if (fillXInBonus)
                    propertyWithValues.Add(new PropertyWithValue("PrePaymentECRCheckNum", "XXXXXXXX"));
                propertyWithValues.Add(new PropertyWithValue("ECRCRN", ecrCRN));
                propertyWithValues.Add(new PropertyWithValue("IsCheckLimitAnswerYes", Convert.ToString(true)));
                break;
            case var poType when poType == (short)DocumentTypeSE.MTBillReturn:
                if (forBonus)
                    propertyWithValues.Add(new PropertyWithValue("PrePaymentECRCheckNum", checkNumber));
                else
                    propertyWithValues.Add(new PropertyWithValue("ECRCheckNum", checkNumber));

                if (fillXInBonus)
                    propertyWithValues.Add(new PropertyWithValue("PrePaymentECRCheckNum", "XXXXXXXX"));
                break;
            case var poType when poType == (short)DocumentTypeSE.CashIn:
                propertyWithValues.Add(new PropertyWithValue("ECRCheckNum", checkNumber));
                propertyWithValues.Add(new PropertyWithValue("ECRCRN", ecrCRN));
                break;
            case var poType when poType == (short)DocumentTypeSE.CashOut:
                propertyWithValues.Add(new PropertyWithValue("ECRReturnCheckNum", checkNumber));
                break;
            default:
                //ничего
                return;
        }
        // The TS returned by the update replaces the document's own, so later operations on this
        // object use the value after the change.
        tradeDocument.TS = ECRHelpers.ChangeDocECRCheckInfo(checkNumber, "", tradeDocument.ISN, propertyWithValues, tradeDocument.TS, false);
    }
    /// <summary>
    /// Takes a prepayment. If the dialog is cancelled, nothing is created. Otherwise a CashIn is
    /// created on the default cash desk and filled from the dialog. It is then stored, paid through
    /// the POS terminal when one was chosen, and a receipt is printed.
    /// </summary>
    private void OnPrintPrepaymentCheck()
    {
        var printPrePaymentWindow = new PrintPrePaymentTouchWindow(this)
        {
            PartnerCacheRow = TradeSettings.TradeCacheService.Partner.GetItem(_partnerCode, false),
            PartnerContractCacheRow = TradeSettings.TradeCacheService.Partner.GetContract(_partnerID, _contract, false),
        };
        //нажали ОК
        if (printPrePaymentWindow.ShowDialog() != true) return;
        //Формирование ПР в БД

        var tradeDocument = (CashIn)Settings.DocumentService.Create((short)DocumentTypeSE.CashIn);
        tradeDocument.CashDesk = _defaultCash;
        var cacheCashRow = TradeSettings.TradeCacheService.Cash.GetItem(tradeDocument.CashDesk, false);


        // Cash mode sets OpType "1". Any other mode sets "4" and copies the acquiring and terminal
        // details, but only when the cash desk is found in cache.
        if (printPrePaymentWindow.Mode == SaleWindowHelper.PrintMode.Cash) //В кассу
        {
            tradeDocument.OpType = "1";
        }
        else //На карту
        {
            tradeDocument.OpType = "4";
            if (cacheCashRow != null)
            {
                tradeDocument.BankAcquiringPartnerGroup.PartnerCode = printPrePaymentWindow.AcquaringPartner;
                tradeDocument.BankAcquiringPartnerGroup.ContractCode = printPrePaymentWindow.AcquaringContract;
                tradeDocument.POSTerminalType = printPrePaymentWindow.POSTerminalType;
                tradeDocument.NonCashPaymentMethod = printPrePaymentWindow.NonCashPaymentMethod;
                tradeDocument.POSTerminalID = printPrePaymentWindow.PosTerminalID;
                tradeDocument.POSTerminalAddress = printPrePaymentWindow.PosTerminalAddress;
            }
        }


        if (!string.IsNullOrWhiteSpace(StatusBar.TB_Time.Text))
        {
            // The document date is taken from the status-bar time only when that text is not
            // blank; otherwise the date set at creation stays.
            tradeDocument.DocDate = Convert.ToDateTime(StatusBar.TB_Time.Text).ToDateOnly();
        }
        tradeDocument.CashierShiftNumber = _currentShiftNum;
        tradeDocument.CurrCode = "AMD";
        tradeDocument.Summ = printPrePaymentWindow.Amount;
        tradeDocument.SummNCC = printPrePaymentWindow.Amount;
        // The partner fields are filled only when a contract was chosen in the dialog.
        if (printPrePaymentWindow.PartnerContractCacheRow != null)
        {
            tradeDocument.PartnerContractGroup.PartnerCode = printPrePaymentWindow.PartnerCacheRow.PartCode;
            tradeDocument.PartnerContractGroup.ContractCode = printPrePaymentWindow.PartnerContractCacheRow.Contract;
            tradeDocument.PayerName = printPrePaymentWindow.PartnerCacheRow.Caption;
            if (printPrePaymentWindow.PartnerContractCacheRow.CurrCode == "AMD")
            {
                tradeDocument.PartnerContractGroup.SummaPart = tradeDocument.SummNCC.Value;
            }
            else
            {
                // Non-AMD contracts get the amount converted at the document date's rate. Example:
                // SummNCC 10000 with Base 1 and Rate 400 gives SummaPart 25.00 after rounding to
                // two places.
                var ratesForCurrency = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(printPrePaymentWindow.PartnerContractCacheRow.CurrCode, tradeDocument.DocDate);
                tradeDocument.PartnerContractGroup.SummaPart =
                    (tradeDocument.SummNCC.Value * ratesForCurrency.Base / ratesForCurrency.Rate).RoundAs(2);
            }
        }

        // Without a partner, the payer name falls back to a resource text chosen by operation
        // type.
        if (string.IsNullOrWhiteSpace(tradeDocument.PartnerContractGroup.PartnerCode))
        {
            if (tradeDocument.OpType == "1")
            {
                tradeDocument.PayerName = Common.Resources.PrepaymentCash;
            }
            else
            {
                tradeDocument.PayerName = Common.Resources.PayWithPlasticCart;
            }
        }

        tradeDocument.Owner = Settings.LoginService.UserName;
        // The stored and reloaded document replaces the local one, so the notification and the
        // following steps use its saved DocNum and ISN.
        tradeDocument = Settings.DocumentService.StoreAndLoad<CashIn>(tradeDocument, new StoreRequest { WithoutAccessCheck = true });
        TradeNotificationHelper.ShowTradeDefaultNotification(
             $"{Common.Resources.UsePrePaymentPart1} {SME.Common.Resources.ECRC}",
             $"{string.Format(Common.Resources.CashInCreatedNotification, tradeDocument.DocNum)}");
        // Затем платим по эквайрингу
        long posfRequestIsn = 0;
        // posfRequestIsn is passed by reference so the payment step can set it before it is handed
        // to receipt printing.
        var transactionResultResponse = PayWithPOSTerminalIfChosen(tradeDocument, ref posfRequestIsn);

        //Печать чека
        PrintPrepaymentCheck(tradeDocument, cacheCashRow, transactionResultResponse, posfRequestIsn);
    }

    /// <summary>
    /// Returns a prepayment. If the dialog is cancelled, nothing is created. Otherwise a CashOut is
    /// created against the chosen base document, taking its cash desk and payer as receiver. It is
    /// stored, then a return receipt is printed on that cash desk's register.
    /// </summary>
    private void PrintPrePaymentReturnECR()
    {
        var printPrePaymentReturnWindow = new PrintPrePaymentReturnTouchWindow(this)
        {
            PartnerCacheRow = TradeSettings.TradeCacheService.Partner.GetItem(_partnerCode, false),
            PartnerContractCacheRow = TradeSettings.TradeCacheService.Partner.GetContract(_partnerID, _contract, false),
        };
        //нажали ОК
        if (printPrePaymentReturnWindow.ShowDialog() != true) return;
        //Формирование ПУД в БД

        var tradeDocument = (CashOut)Settings.DocumentService.Create((short)DocumentTypeSE.CashOut);
        tradeDocument.OpType = "1";
        tradeDocument.BaseISN = printPrePaymentReturnWindow.BaseDocument.ISN;
        if (!string.IsNullOrWhiteSpace(StatusBar.TB_Time.Text))
        {
            tradeDocument.DocDate = Convert.ToDateTime(StatusBar.TB_Time.Text).ToDateOnly();
        }
        tradeDocument.CashDesk = printPrePaymentReturnWindow.BaseDocument.CashDesk;
        tradeDocument.ReceiverName = printPrePaymentReturnWindow.BaseDocument.PayerName;
        tradeDocument.CashierShiftNumber = _currentShiftNum;
        tradeDocument.CurrCode = "AMD";
        tradeDocument.Summ = printPrePaymentReturnWindow.Amount;
        tradeDocument.SummNCC = printPrePaymentReturnWindow.Amount;
        if (printPrePaymentReturnWindow.PartnerContractCacheRow != null)
        {
            tradeDocument.PartnerContractGroup.PartnerCode = printPrePaymentReturnWindow.PartnerCacheRow.PartCode;
            tradeDocument.PartnerContractGroup.ContractCode = printPrePaymentReturnWindow.PartnerContractCacheRow.Contract;
            // The partner caption is used only when the base document gave no receiver name.
            if (string.IsNullOrWhiteSpace(tradeDocument.ReceiverName))
            {
                tradeDocument.ReceiverName = printPrePaymentReturnWindow.PartnerCacheRow.Caption;
            }
            if (printPrePaymentReturnWindow.PartnerContractCacheRow.CurrCode == "AMD")
            {
                tradeDocument.PartnerContractGroup.SummaPart = tradeDocument.SummNCC.Value;
            }
            else
            {
                var ratesForCurrency = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(printPrePaymentReturnWindow.PartnerContractCacheRow.CurrCode, tradeDocument.DocDate);
                tradeDocument.PartnerContractGroup.SummaPart =
                    (tradeDocument.SummNCC.Value * ratesForCurrency.Base / ratesForCurrency.Rate).RoundAs(2);
            }
        }

        tradeDocument.Owner = Settings.LoginService.UserName;
        tradeDocument = Settings.DocumentService.StoreAndLoad<CashOut>(tradeDocument, new StoreRequest { WithoutAccessCheck = true });
        TradeNotificationHelper.ShowTradeDefaultNotification(
             $"{Common.Resources.UsePrePaymentPart1} {SME.Common.Resources.ECRC}",
             $"{string.Format(Common.Resources.CashOutCreatedNotification, tradeDocument.DocNum)}");
        //Печать чека
        //SME-8016
        //NOTE: Была проблема в том, что в чек печатался предоплаченный счет-фактура когда пользователь уже устанавливал скидку и предоплата не  полностью покрывала сумму фактуры.
        //В таком случае *cashRow* отличался и отличался тот, который был в *BaseDocument*, поэтому добавил следующие строки.
        var cashRow = TradeSettings.TradeCacheService.Cash.GetItem(tradeDocument.CashDesk, false);
        // When the preliminary checks fail, the method returns with the CashOut already stored and
        // no receipt printed.
        if (!ECRPreliminaryChecksAndInitialization(cashRow,
                baseDocECRCRN: printPrePaymentReturnWindow.BaseDocument.ECRCRN))
        {
            return;
        }

        // The print template name is combined from the CashOut document type and 3.
        var templateCode = PrintTemplateHelper.CombinePrintTemplateName((int)DocumentTypeSE.CashOut.Value, 3);

        // The first callback prints the response on another printer. The second stores whatever
        // check number and error text the window reports into ECRReturnCheckNum. It also refreshes
        // TS and updates both _ecrCheckNum and the document object.
        var ecrWindow = new ECRPrintCheckWindow(this, _ecr, cashRow.ECROperator, cashRow.ECROperatorPassword,
            cashRow.ShowECRTracking, CreatePrePaymentReturnRequest(cashRow, printPrePaymentReturnWindow.BaseDocument,
                tradeDocument.SummNCC.Value), ECRPrintCheckWindow.ECRCheckType.Return,
            (window, response) => { ECRHelpers.PrintOnOtherPrinter(window, response, cashRow, tradeDocument, templateCode); },
            (string checkNumber, string errorMessage) =>
            {
                //если check NumFirst равно NULL, то чек не факт что был отпечатан (зависит от текста ошибки)
                tradeDocument.TS = ECRHelpers.ChangeDocECRCheckInfo(checkNumber, errorMessage, tradeDocument.ISN,
                    new List<PropertyWithValue>
                    {
                            new("ECRReturnCheckNum", checkNumber)
                    },
                    tradeDocument.TS, false);

                _ecrCheckNum = checkNumber;
                tradeDocument.ECRReturnCheckNum = checkNumber;
            });

        // On success the window's check number is written again through
        // UpdateDocumentAfterCheckPrint; for CashOut only ECRReturnCheckNum is set there, so the
        // register argument is not stored.
        if (ecrWindow.Succeeded)
        {
            UpdateDocumentAfterCheckPrint(tradeDocument, ecrWindow.CheckNumber, ecrWindow.ECRCrn);
        }
    }
}
