using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Trade.Common.Models;
using QuataVik.SME.Trade.Common.Models.Documents;
using DevExpress.XtraPrinting;
using Microsoft.Win32;
using AS = QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.Common.Parameters;
using Ardalis.SmartEnum;
using QuataVik.SME.Trade.Common.Models.Caches;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;


namespace QuataVik.SME.Trade.UI.Documents.Goods
{
    /// <summary>
    /// Окно реализации товаров и услуг
    /// </summary>
    public partial class MTBillWindow : MTInvoiceBaseWindow<MTBill>
    {
        protected override bool BeforeStore(StoreRequest sr)
        {
            if (sr.State != DocumentStateSE.Draft.Value)
            {
                if (_anyAutoDiscountModeIsEnabled && IsUnderpaid())
                {
                    MessageBox.Show(QuataVik.SME.Common.Resources.PaymentsSmallerThanTotal, Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Error);
                    return false;
                }
                else if (_nonCashPaymentMethod != 0 && _summaPlCard.Value == decimal.Zero)
                {
                    MessageBox.Show(Common.Resources.WrongNonCashSum, Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Error);
                    return false;
                }
                else if (_bonusUseMaxPercent < 100)
                {
                    var roundSumm = (_summaPayByBonus.Value * 100 / _summa.Value).RoundAs(2);
                    if (roundSumm > _bonusUseMaxPercent)
                    {
                        var maxUsedBonus = (_summa.Value * _bonusUseMaxPercent / 100).RoundAs(2);
                        throw new ASException(string.Format(Common.Resources.UsedMaxBonusValidate, maxUsedBonus));
                    }
                }
                

                var prepaymentSumm = _summaPrePayment.Value;
                if (!string.IsNullOrWhiteSpace(_prepaymentPartnerCode) && (_prepaymentPartnerCode != _partner.Code
                   || (_prepaymentContractCode != PO.PartnerContractGroup.ContractCode)))
                {
                    prepaymentSumm = 0;
                    PO.IsCheckLimitAnswerYesforOtherPartnerPrepayment = false;
                    if (_summaPrePayment.Value > 0)
                    {
                        if (!string.IsNullOrWhiteSpace(_prepaymentPartnerCode))
                        {
                            var partnerCacheRow = TradeSettings.TradeCacheService.Partner.GetItem(_prepaymentPartnerCode, false);
                            var contractItem = TradeSettings.TradeCacheService.Partner.GetContract(_prepaymentPartnerCode, _prepaymentContractCode, false);
                            var partnerID = partnerCacheRow == null ? -1 : partnerCacheRow.Id;
                            if (contractItem != null && contractItem.ControlReceivables)
                            {
                                if ((TradeSettings.CreateTradeClient().CommonServices.GetCurrentPartnerRemByContract(partnerID,
                                    contractItem.Contract, "", PO.ISN).SummCurr + _summaPrePayment.Value).RoundAs(2) > contractItem.ReceivablesLimit)
                                {
                                    if (!Settings.ParametersService.AllowExceedDebtLimit())
                                    {
                                        MessageBox.Show(string.Format(Common.Resources.ReceivablesExceedDenied, _prepaymentContractCode), Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Stop);
                                        return false;
                                    }
                                    else if (MessageBox.Show(string.Format(Common.Resources.ReceivablesConfirmExceed, contractItem.Contract), Settings.ProgramName, MessageBoxButton.YesNo,
                                     MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.No)
                                        return false;
                                    else PO.IsCheckLimitAnswerYesforOtherPartnerPrepayment = true;

                                }
                            }
                        }
                    }
                    else PO.IsCheckLimitAnswerYesforOtherPartnerPrepayment = true;

                }
                if (!string.IsNullOrWhiteSpace(_partner.Code) && (!string.IsNullOrWhiteSpace(_contract)))
                {
                    this.PO.IsCheckLimitAnswerYes = false;
                    if (_summaCredit.Value + prepaymentSumm > 0)
                    {
                        var partnerCacheRow = TradeSettings.TradeCacheService.Partner.GetItem(_partner.Code, false);
                        var contractItem = TradeSettings.TradeCacheService.Partner.GetContract(_partner.Code, _contract, false);
                        var partnerID = partnerCacheRow == null ? -1 : partnerCacheRow.Id;
                        if (contractItem != null && contractItem.ControlReceivables)
                        {

                            if ((TradeSettings.CreateTradeClient().CommonServices.GetCurrentPartnerRemByContract(partnerID,
                                contractItem.Contract, "", PO.ISN).SummCurr + _summaCredit.Value + prepaymentSumm).RoundAs(2) > contractItem.ReceivablesLimit)
                            {
                                if (!Settings.ParametersService.AllowExceedDebtLimit())
                                {
                                    MessageBox.Show(string.Format(Common.Resources.ReceivablesExceedDenied, _contract), Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Stop);
                                    return false;
                                }
                                else if (MessageBox.Show(string.Format(Common.Resources.ReceivablesConfirmExceed, contractItem.Contract), Settings.ProgramName, MessageBoxButton.YesNo,
                                 MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.No)
                                    return false;
                                else PO.IsCheckLimitAnswerYes = true;
                            }
                        }
                        else PO.IsCheckLimitAnswerYes = true;
                    }
                }

                if (sr.State != DocumentStateSE.Draft.Value &&
                _summaPayByBonus.Value != decimal.Zero)
                {
                    CheckUsedBonusSum(_summaPayByBonus.Value);
                }
                

            }
            return true;
        }

        protected override void AfterStore(StoreRequest sr, bool isNewDocument)
        {
            base.AfterStore(sr, isNewDocument);

            try
            {
                var partnerContract = TradeSettings.TradeCacheService.Partner.GetContract(_partCode, _contract, false);

                if (!string.IsNullOrWhiteSpace(_partCode) && partnerContract != null
                            && partnerContract.IsBonusCard && !string.IsNullOrWhiteSpace(partnerContract.DiscountCard) &&
                            _connectTob2bquatavikDiscountServer)
                {
                    Cloud.Client.Discount.CardTransaction transaction;
                    if (State != DocumentStateSE.Draft.Value && State != DocumentStateSE.Deleted.Value)
                    {
                        if (PO.TransactionISN == Guid.Empty)
                        {
                            var transactionReq = new Cloud.Client.Discount.CardTransactionRequest
                            {
                                CardNumber = partnerContract.DiscountCard,
                                DocInfo = new Cloud.Client.Discount.CardTransactionRequestDocInfo()
                                {
                                    ISN = PO.ISN,
                                    Type = Cloud.Client.Discount.DocType.Sale,
                                    Date = PO.DocDate.ToDateTime(),
                                    Number = PO.DocNum,
                                    Amount = PO.Summ.Value,
                                    CashCode = PO.CashDesk,
                                    ShiftNumber = PO.CashierShiftNumber,
                                    User = Settings.LoginService.UserName
                                },

                            };
                            transactionReq.Rows = new List<Cloud.Client.Discount.CardTransactionRow>();

                            if (PO.SummaAccumulatedBonus != decimal.Zero)
                                transactionReq.Rows.Add(new Cloud.Client.Discount.CardTransactionRow
                                {
                                    Op = Cloud.Client.Discount.OpType.Add,
                                    Amount = PO.SummaAccumulatedBonus.Value,
                                });
                            if (PO.SumAddedBonus != decimal.Zero)
                                transactionReq.Rows.Add(new Cloud.Client.Discount.CardTransactionRow
                                {
                                    Op = Cloud.Client.Discount.OpType.Add,
                                    Amount = PO.SumAddedBonus.Value,
                                });
                            if (PO.SummaPayByBonus != decimal.Zero)
                                transactionReq.Rows.Add(new Cloud.Client.Discount.CardTransactionRow
                                {
                                    Op = Cloud.Client.Discount.OpType.Spend,
                                    Amount = -PO.SummaPayByBonus.Value,
                                });
                            transaction = Services.DiscountServerService.RecordDiscountServerTransaction(transactionReq);
                            if (transaction != null)
                            {
                                PO.TransactionISN = transaction.ISN;
                                var trcomlist = new List<PropertyWithValue>(1);
                                trcomlist.Add(new PropertyWithValue("TransactionISN", PO.TransactionISN.ToString()));
                                sr.LogComment = $"{Common.Resources.RecordInDiscountServer} - {PO.TransactionISN}";
                                PO.TS = Settings.DocumentService.EditFields(PO.ISN, trcomlist, sr);
                            }
                        }
                    }
                    else if (State == DocumentStateSE.Processed.Value)
                    {
                        Services.DiscountServerService.DeleteTransactionsByISN(PO.TransactionISN);
                        PO.TransactionISN = Guid.Empty;

                        var trcomlist = new List<PropertyWithValue>(1);
                        trcomlist.Add(new PropertyWithValue("TransactionISN", PO.TransactionISN.ToString()));
                        sr.LogComment = $"{Common.Resources.DeleteFromDiscountServer} - {PO.TransactionISN}";
                        PO.TS = Settings.DocumentService.EditFields(PO.ISN, trcomlist, sr);
                    }
                }
            }
            catch (Exception exc)
            {
                Settings.ErrorHandler(exc, true);
            }
        }




        #region Вспомогательные методы        

        protected override void StoreSettings(RegistryKey rk)
        {
            base.StoreSettings(rk);
                        
            rk.SetValue("SearchBarCodeInProperty1", _searchBarCodeInProperty1 ? "1" : "0");
            rk.SetValue("ImmediatlyEditRow", _immediatlyEditRow ? "1" : "0");
            rk.SetValue("DistributByFEFO", _distributByFEFO ? "1" : "0");
            rk.SetValue("ApplyLastPrice", _applyLastPrice ? "1" : "0");
            rk.SetValue("bUseBuyerAddOrEditQuickMode", UseBuyerAddOrEditQuickMode ? "1" : "0");
            rk.SetValue("ShowDiscCalcSteps", _showDiscCalcSteps ? "1" : "0");

            _mtBillGrid.StoreSettings(rk);
        }

        protected override void RestoreSettings(double defaultWidth, double defaultHeight, RegistryKey rk)
        {
            base.RestoreSettings(defaultWidth, defaultHeight, rk);
            if (rk is null)
            {
                return;
            }
            _searchBarCodeInProperty1 = rk.GetValue("SearchBarCodeInProperty1", false).ToString() == "1";
            _immediatlyEditRow = rk.GetValue("ImmediatlyEditRow", false).ToString() == "1";
            _distributByFEFO = rk.GetValue("DistributByFEFO", false).ToString() == "1";
            _applyLastPrice = rk.GetValue("ApplyLastPrice", false).ToString() == "1";
            if (_lgDiscountLogs != null)
                _showDiscCalcSteps = rk.GetValue("ShowDiscCalcSteps", false).ToString() == "1";
            UseBuyerAddOrEditQuickMode = rk.GetValue("bUseBuyerAddOrEditQuickMode", false).ToString() == "1";
            _barShowDiscCalcSteps.IsChecked = _showDiscCalcSteps;
            _mtBillGrid?.RestoreSettings(rk);
        }

        protected override bool AllowPrint() => true;

        protected override bool AllowPrintOnNew() => true;

        #endregion
    }
}
