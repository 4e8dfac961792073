/*
 * After a return bill is stored, the window may record a bonus transaction on the discount server
 * for the partner's bonus card and write the returned transaction ISN back into the stored
 * document. It also saves and restores its row-entry options and grid layout in a registry key,
 * allows printing, and handles the ECR check print command. AfterStore runs the base store
 * handling first, so the document fields it reads are already saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using QuataVik.Cloud.Client.Discount;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Documents;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.Services;
using Microsoft.Win32;
using TradeResources = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.UI.Documents.Goods
{
    public partial class MTBillReturnWindow : TradeDocumentWindow<MTBillReturn>
    {
        #region Overrides

        protected override void AfterStore(StoreRequest sr, bool isNewDocument)
        {
            base.AfterStore(sr, isNewDocument);

            var partnerContract = TradeSettings.TradeCacheService.Partner.GetContract(_partCode, _contract, false);
            // Discount server work needs all of the following: a non-blank partner code, a
            // contract found in the cache, a bonus-card contract with a non-blank card number, and
            // the server connection flag on.
            if (!string.IsNullOrWhiteSpace(_partCode) && partnerContract != null && partnerContract.IsBonusCard && !string.IsNullOrWhiteSpace(partnerContract.DiscountCard) && _connectTob2bquatavikDiscountServer)
            {
                if (State != DocumentStateSE.Draft.Value && State != DocumentStateSE.Deleted.Value)
                {
                    // A transaction is recorded only while none is linked. Storing an already
                    // linked document again therefore sends nothing.
                    if (PO.TransactionISN == Guid.Empty)
                    {
                        #region Создание/Изменение транзакции
                        var req = new CardTransactionRequest
                        {
                            CardNumber = partnerContract.DiscountCard,

                            DocInfo = new CardTransactionRequestDocInfo()
                            {
                                ISN = PO.ISN,
                                Type = DocType.MTRetGoodsFromCustomer,
                                Date = PO.DocDate.ToDateTime(),
                                Number = PO.DocNum,
                                Amount = PO.Summ!.Value,
                                CashCode = PO.CashDesk,
                                ShiftNumber = PO.CashierShiftNumber,
                                User = LoginService.UserName,
                            },
                            Rows = new List<CardTransactionRow>(),
                        };

                        // Rows with a null bonus are skipped by Sum, and an empty list gives 0. A
                        // zero total adds no request row.
                        PO.AccumulatedBonusSum = PO.MTList.Sum(el => el.AccumulatedBonus)!.Value;
                        if (PO.AccumulatedBonusSum != 0)
                        {
                            // The accumulated total is sent negated. For example, 12.50
                            // accumulated over the rows becomes an Accumulation row of -12.50.
                            req.Rows.Add(new CardTransactionRow { Op = OpType.Accumulation, Amount = -PO.AccumulatedBonusSum });
                        }

                        PO.UsedBonusSum = PO.MTList.Sum(row => row.UsedBonus)!.Value;
                        if (PO.UsedBonusSum != 0)
                        {
                            // Used bonus goes out with its own sign as a Debit row. For example, 5
                            // used becomes a Debit row of 5.
                            req.Rows.Add(new CardTransactionRow { Op = OpType.Debit, Amount = PO.UsedBonusSum });
                        }

                        var result = DiscountServerService.RecordDiscountServerTransaction(req);
                        // On a null result, TransactionISN stays Guid.Empty, so the next store
                        // that reaches this point tries to record again.
                        if (result != null)
                        {
                            PO.TransactionISN = result.ISN;
                            var propsWithValues = new List<PropertyWithValue>
                            {
                                new("TransactionISN", PO.TransactionISN.ToString())
                            };
                            sr.LogComment = $"{TradeResources.RecordInDiscountServer} - {PO.TransactionISN}";
                            // Only the TransactionISN field is rewritten, under the log comment
                            // set just above. The returned value replaces PO.TS.
                            PO.TS = DocumentService.EditFields(PO.ISN, propsWithValues, sr);
                        }
                        #endregion
                    }
                }
                else if (State == DocumentStateSE.Processed.Value)
                {
                    #region Удаление транзакции
                    // The server transaction is removed first. After that, the cleared ISN is
                    // written back with the same field edit used for recording.
                    DiscountServerService.DeleteTransactionsByISN(PO.TransactionISN);
                    PO.TransactionISN = Guid.Empty;
                    var propsWithValues = new List<PropertyWithValue>
                    {
                        new("TransactionISN", PO.TransactionISN.ToString())
                    };
                    sr.LogComment = $"{TradeResources.DeleteFromDiscountServer} - {PO.TransactionISN}";
                    PO.TS = DocumentService.EditFields(PO.ISN, propsWithValues, sr);
                    #endregion
                }
            }
        }

        protected override void StoreSettings(RegistryKey rk)
        {
            base.StoreSettings(rk);

            // Each flag is saved as the string "1" or "0", which RestoreSettings compares against.
            rk.SetValue("SearchBarCodeInProperty1", _searchBarCodeInProperty1 ? "1" : "0");
            rk.SetValue("ImmediatlyEditRow", _immediatlyEditRow ? "1" : "0");
            rk.SetValue("ApplyLastPrice", _applyLastPrice ? "1" : "0");
            _mtBillReturnGrid.StoreSettings(rk);
        }

        protected override void RestoreSettings(double defaultWidth, double defaultHeight, RegistryKey? rk)
        {
            base.RestoreSettings(defaultWidth, defaultHeight, rk);

            // With no key, the flags keep their current values and the grid layout is left
            // unchanged.
            if (rk != null)
            {
                // A missing value falls back to false, whose ToString is "False" rather than "1",
                // so the flag reads as off.
                _searchBarCodeInProperty1 = rk.GetValue("SearchBarCodeInProperty1", false).ToString() == "1";
                _immediatlyEditRow = rk.GetValue("ImmediatlyEditRow", false).ToString() == "1";
                _applyLastPrice = rk.GetValue("ApplyLastPrice", false).ToString() == "1";
                _mtBillReturnGrid.RestoreSettings(rk);
            }
        }

        /// <summary>
        /// Printing is allowed for stored documents, and the next override allows it for new,
        /// unsaved ones as well.
        /// </summary>
        protected override bool AllowPrint()
        {
            return true;
        }

        protected override bool AllowPrintOnNew()
        {
            return true;
        }

        #endregion Overrides

        #region Events handling

        private void On_PrintECRCheckClick()
        {
            // The return check prints only when the button exists and is enabled.
            if (_printECRCheck is not null && _printECRCheck.IsEnabled)
            {
                PrintReturnCheck();
            }
            // Separately, the bill itself also prints when both an ECR check and a product check
            // are configured, but not on the check printer. The two prints can run on the same
            // click.
            if (ParametersExtensions.PrintECRAndProductCheck(ParametersService) && ParametersExtensions.PrintECRCheckOnCheckPrinter(ParametersService) is false)
            {
                PrintMTBillReturnClick();
            }
        }

        #endregion Events handling
    }
}
