/*
 * Keeps the journal's documents in step with bonus card transactions on the discount server.
 * Deleting for the focused document and moving selected documents to Draft both clear the server
 * transaction. Merchandising bills and returns are cleared by their stored transaction id and a
 * field-only edit. Bonus group corrections are cleared by loading the document, blanking the ids
 * on it and on its lines, and storing it again. Recording works the other way: bonus amounts are
 * read from a trade document, sent as card transaction requests, and the returned ids are written
 * back to the document or, for corrections, to each line by card number.
 */
using QuataVik.Cloud.Client.Discount;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Data;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Services;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Client.Data.Reports;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Helpers;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Trade.UI.Services;
using DevExpress.Xpf.Ribbon;
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using Resources = QuataVik.SME.Trade.Common.Resources;


namespace QuataVik.SME.Trade.UI.DataView
{
    public abstract partial class DocumentsJournal<R, P> : Core.UI.DataViews.DocumentDataView<DocumentsJournalDataProvider.DataRow, DocumentsJournalDataProvider.Param>
    {
        /// <summary>
        /// Removes the discount server transaction of the focused row and blanks its stored id.
        /// Nothing happens when there is no focused row or the row is in the Deleted state. The
        /// wait cursor is reset at the end of the method.
        /// </summary>
        private void DeleteDSTransactionForDoc()
        {
            Mouse.OverrideCursor = Cursors.Wait;
            var row = (DocumentsJournalDataProvider.DataRow)HostingEnvironment.CurrentViewPanel.FocusedRow();
            if (row != null && row.DocState != DocumentStateSE.Deleted)
            {
                // The three merchandising types keep a single transaction id on the row. The
                // server delete therefore goes by that id, and only the TransactionISN field is
                // rewritten, passing row.TS with the edit. The store request skips validation,
                // grids and access checks.
                if (row.DocType == DocumentTypeSE.MTBill || row.DocType == DocumentTypeSE.MTReturnFromCustomer || row.DocType == DocumentTypeSE.MTBillReturn)
                {
                    DiscountServerService.DeleteTransactionsByISN(row.TransactionISN);
                    // The field is cleared by writing Guid.Empty as text; SetDocDraftState uses
                    // the same pair.
                    var properties = new List<PropertyWithValue>() { new PropertyWithValue() { Name = "TransactionISN", Value = Guid.Empty.ToString() } };
                    var request = new StoreRequest { LogComment = Resources.DeleteFromDiscountServer, WithoutValidation = true, WithoutGrids = true, WithoutAccessCheck = true };
                    Settings.DocumentService.EditFields(row.ISN, properties, request, row.TS);
                }
                else if (row.DocType == DocumentTypeSE.BonusGroupCorrect)
                {
                    // A bonus group correction can hold transactions per line, so it is loaded in
                    // full. Its transactions are deleted by document ISN, and the id on the
                    // document and on every PartRemList line is blanked before the whole document
                    // is stored.
                    var persistedDoc = (BonusGroupCorrect)Settings.DocumentService.Load(row.ISN, false, false);
                    DiscountServerService.DeleteTransactionsByDocISN(row.ISN);
                    persistedDoc.TransactionISN = Guid.Empty;
                    foreach (var pbr in persistedDoc.PartRemList)
                    {
                        pbr.TransactionISN = Guid.Empty;
                    }
                    Settings.DocumentService.Store(persistedDoc, new StoreRequest { LogComment = Resources.DeleteFromDiscountServer });
                }
            }
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Moves the selected (or focused) documents to Draft. When the state change succeeded and
        /// the discount server is in use, it then clears the transactions of those documents that
        /// are now drafts.
        /// </summary>
        private void SetDocDraftState()
        {
            var rows = HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<DocumentsJournalDataProvider.DataRow>();
            bool stateChangeSuccess = InitContextFunctionsHelper.ChangeDocState(rows.Select(p => p.ISN).ToList(), DocumentStateSE.Draft);
            // The rows are fetched again after ChangeDocState so that the DocState test below
            // reads them as the panel holds them after the change, not as they were in the list
            // taken before it.
            rows = HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<DocumentsJournalDataProvider.DataRow>();
            if (stateChangeSuccess && _useDiscountServer)
            {
                foreach (var row in rows)
                {
                    // Если документ типа Мерчендайзинговая реализация, то согласно ДС необходимо удалить транзакцию на Дисконтном сервере при переводе чека в Черновик.
                    if (row.DocType == DocumentTypeSE.MTBill || row.DocType == DocumentTypeSE.MTReturnFromCustomer || row.DocType == DocumentTypeSE.MTBillReturn || row.DocType == DocumentTypeSE.BonusGroupCorrect)
                    {
                        // Only rows that reached Draft and still carry a transaction id are
                        // touched; a row holding Guid.Empty has nothing to clear.
                        if (row.DocState == DocumentStateSE.Draft && row.TransactionISN != Guid.Empty)
                        {
                            if (row.DocType == DocumentTypeSE.MTBill || row.DocType == DocumentTypeSE.MTReturnFromCustomer || row.DocType == DocumentTypeSE.MTBillReturn)
                            {
                                DiscountServerService.DeleteTransactionsByISN(row.TransactionISN);
                                var properties = new List<PropertyWithValue>() { new PropertyWithValue() { Name = "TransactionISN", Value = Guid.Empty.ToString() } };
                                var request = new StoreRequest { LogComment = Resources.DeleteFromDiscountServer, WithoutValidation = true, WithoutGrids = true, WithoutAccessCheck = true };
                                Settings.DocumentService.EditFields(row.ISN, properties, request, row.TS);
                            }
                            else if (row.DocType == DocumentTypeSE.BonusGroupCorrect)
                            {
                                // This branch makes no server delete call for a bonus group
                                // correction. It blanks the document id and each line id, then
                                // stores the document.
                                var persistedDoc = (BonusGroupCorrect)Settings.DocumentService.Load(row.ISN, docType: row.DocType);
                                persistedDoc.TransactionISN = Guid.Empty;
                                foreach (var pbr in persistedDoc.PartRemList)
                                {
                                    pbr.TransactionISN = Guid.Empty;
                                }
                                Settings.DocumentService.Store(persistedDoc, new StoreRequest { LogComment = Resources.DeleteFromDiscountServer });
                            }
                        }
                    }
                }
            }
            // The panel is refreshed for every row fetched, whether or not its transaction
            // changed.
            HostingEnvironment.CurrentViewPanel?.Update([.. rows.Select(p => p.ISN)]);
        }

        /// <summary>
        /// Builds card transaction requests from the document's bonus figures, records them on the
        /// discount server and writes the returned ids back. Sales and returns produce one request
        /// for the partner's contract card. A bonus group correction produces one request per line
        /// whose contract has a bonus card.
        /// </summary>
        private void RecordDiscountServerdata(TradeDocument doc)
        {
            var request = new Cloud.Client.Discount.CardTransactionRequest();
            var requests = new List<Cloud.Client.Discount.CardTransactionRequest>();
            PartnerCacheRow.ContractRow contract;
            BonusGroupCorrect? bgc = null;

            // These are signed amounts: positive adds to the card balance and negative takes from
            // it. They stay zero for types the switch does not match.
            decimal accumulated = 0;
            decimal added = 0;
            decimal payByBonus = 0;

            var type = doc.POType;

            // The cases use when-guards with == rather than constant patterns, so they work with
            // DocumentTypeSE values that are not compile-time constants.
            switch (type)
            {
                case var _ when type == DocumentTypeSE.MTBill:
                    MTBill appearance = (MTBill)doc;
                    accumulated = appearance.SummaAccumulatedBonus.Value;
                    added = appearance.SumAddedBonus.Value;
                    // A sale adds its accrued bonuses and spends its bonus payment, so the payment
                    // is negated. For example, 50 accrued, 20 from promotions and 30 paid by bonus
                    // give the rows Added 50, Added 20 and PayByBonus -30.
                    payByBonus = -appearance.SummaPayByBonus.Value;
                    break;

                case var _ when type == DocumentTypeSE.MTReturnFromCustomer:
                    MTReturnFromCustomer appearance1 = (MTReturnFromCustomer)doc;
                    // A return reverses the sale: the accrued bonuses of all lines are taken back
                    // and the used bonuses are returned. For example, lines with 10 and 5 accrued
                    // and 8 used give Added -15 and PayByBonus 8. Promotion bonuses are not
                    // reversed here.
                    accumulated = -appearance1.MTList.Sum(el => el.AccumulatedBonus).Value;
                    added = 0;
                    payByBonus = appearance1.MTList.Sum(el => el.UsedBonus).Value;
                    break;

                case var _ when type == DocumentTypeSE.MTBillReturn:
                    MTBillReturn appearance2 = (MTBillReturn)doc;
                    accumulated = -appearance2.MTList.Sum(el => el.AccumulatedBonus).Value;
                    added = 0;
                    payByBonus = appearance2.MTList.Sum(el => el.UsedBonus).Value;
                    break;

                case var _ when type == DocumentTypeSE.BonusGroupCorrect:
                    bgc = (BonusGroupCorrect)doc;
                    foreach (var el in bgc.PartRemList) //Тип операции  = 3 = Корректировка бонусного счета
                    {
                        contract = TradeSettings.TradeCacheService.Partner.GetContract(el.PartCode, el.Contract, false);
                        // A line gets no request when its contract is missing, is not a bonus card
                        // or has a blank card number. So requests can hold fewer entries than
                        // PartRemList, or none at all.
                        if (contract != null && contract.IsBonusCard && !string.IsNullOrWhiteSpace(contract.DiscountCard))
                        {
                            request = new Cloud.Client.Discount.CardTransactionRequest();
                            request.CardNumber = contract.DiscountCard;
                            request.DocInfo = new CardTransactionRequestDocInfo
                            {
                                ISN = bgc.ISN,
                                Type = Cloud.Client.Discount.DocType.BonusGroupCorrect,
                                Date = bgc.DocDate.ToDateTime(),
                                Number = bgc.DocNum,
                                Amount = (decimal)bgc.Summ,
                                CashCode = bgc.CashDesk,
                                ShiftNumber = bgc.CashierShiftNumber,
                                User = Settings.LoginService.UserName
                            };
                            // Each correction request holds one Correction row with the line's
                            // sum, so results map one-to-one to lines that have distinct cards.
                            request.Rows = new List<CardTransactionRow>
                            {
                                new CardTransactionRow
                                {
                                    Op = Cloud.Client.Discount.OpType.Correction,
                                    Amount = (decimal)el.Summa
                                }
                            };
                            requests.Add(request);
                        }
                    }
                    break;
            }
            if (doc.POType != DocumentTypeSE.BonusGroupCorrect)
            {
                request = new Cloud.Client.Discount.CardTransactionRequest();
                // The card comes from the contract in the document partner's contract group.
                // Without a bonus card contract nothing is sent and the document keeps its id.
                contract = TradeSettings.TradeCacheService.Partner.GetContract(doc.PartnerID, doc.PartnerContractGroup.ContractCode, false);
                if (contract != null && contract.IsBonusCard)
                {
                    request.CardNumber = contract.DiscountCard;
                    // Both return types are reported as MTBillReturn; only MTBill keeps its own
                    // type.
                    request.DocInfo = new CardTransactionRequestDocInfo
                    {
                        ISN = doc.ISN,
                        Type = doc.POType == DocumentTypeSE.MTBill ? Cloud.Client.Discount.DocType.MTBill :
                               Cloud.Client.Discount.DocType.MTBillReturn,
                        Date = doc.DocDate.ToDateTime(),
                        Number = doc.DocNum,
                        Amount = (decimal)doc.Summ,
                        CashCode = doc.CashDesk,
                        ShiftNumber = doc.CashierShiftNumber,
                        User = Settings.LoginService.UserName
                    };
                    // Zero amounts get no row, so a request can carry zero to three rows. It is
                    // sent even when all three amounts are zero.
                    request.Rows = new List<CardTransactionRow>();
                    // Транзакция для операции Начислено
                    if (accumulated != 0)
                    {
                        request.Rows.Add(new CardTransactionRow
                        {
                            Op = Cloud.Client.Discount.OpType.Added,
                            Amount = accumulated
                        });
                    }
                    // Транзакция для операции Начислено по акциям
                    if (added != 0)
                    {
                        request.Rows.Add(new CardTransactionRow
                        {
                            Op = Cloud.Client.Discount.OpType.Added,
                            Amount = added
                        });
                    }
                    // Транзакция для операции Оплачено бонусами
                    if (payByBonus != 0)
                    {
                        request.Rows.Add(new CardTransactionRow
                        {
                            Op = Cloud.Client.Discount.OpType.PayByBonus,
                            Amount = payByBonus
                        });
                    }
                    // When the server returns null, the document's id is left unchanged. Otherwise
                    // the id is set in memory and saved through UpdateDocTransactionISN.
                    var fullTransaction = DiscountServerService.RecordDiscountServerTransaction(request);
                    if (fullTransaction != null)
                    {
                        doc.TransactionISN = fullTransaction.ISN;
                        InitContextFunctionsHelper.UpdateDocTransactionISN(doc, doc.TransactionISN);
                    }
                }
            }
            else
            {
                // All per-card requests go in one call. The document-level id is taken from the
                // first result, and an empty result list leaves it unset.
                var fullTransactions = DiscountServerService.RecordDiscountServerTransactions(requests);
                if (fullTransactions.Count > 0 && fullTransactions[0] != null)
                {
                    bgc.TransactionISN = fullTransactions[0].ISN;
                    InitContextFunctionsHelper.UpdateDocTransactionISN(bgc, fullTransactions[0].ISN);
                }
                
                // Заполнение идентификаторов транзакций на дисконтном сервере в зависимости от карты партнера
                foreach (var fullTransaction in fullTransactions)
                {
                    if (fullTransaction != null)
                    {
                        // This pass only changes lines that already hold an id value. It matches
                        // each line's contract card to the transaction's card number.
                        foreach (var row in bgc.PartRemList)
                        {
                            if (row.TransactionISN.HasValue)
                            {
                                contract = TradeSettings.TradeCacheService.Partner.GetContract(row.PartID.Value,
                                    row.Contract, false);
                                if (contract.DiscountCard == fullTransaction.CardNumber)
                                    row.TransactionISN = fullTransaction.ISN;
                            }
                        }
                    }
                }

                // Maps card number to transaction id; Add throws if two results carry the same
                // card number.
                Dictionary<string, Guid> transactions = new();
                foreach (var t in fullTransactions)
                {
                    transactions.Add(t.CardNumber, t.ISN);
                }

                // This second pass sets the id on every line whose contract card received a
                // transaction, including lines the previous loop skipped. Other lines stay as they
                // are.
                foreach (var row in bgc.PartRemList)
                {
                    contract = TradeSettings.TradeCacheService.Partner.GetContract(row.PartID.Value, row.Contract, false);
                    if (contract != null && transactions.ContainsKey(contract.DiscountCard))
                    {
                        row.TransactionISN = transactions[contract.DiscountCard];
                    }
                }

                // Only the correction branch refreshes the panel row here.
                HostingEnvironment.CurrentViewPanel.Update(doc.ISN);
            }
        }
    }
}
