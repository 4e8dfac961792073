/*
 * Connects the trade UI to the discount server for bonus cards and their transactions. Every
 * method is static and opens its own client from Settings.DiscountServerClient in a using block,
 * so no connection outlives a call and the class keeps no state between calls. Outgoing data is
 * built from partner and contract rows into create, update and transaction requests. Incoming
 * CardInfo and CardTransaction objects are flattened into rows for the bonus card and bonus
 * transaction data providers. ImportCardInfo works the other way, writing a server card back onto
 * the matching local partner and contract.
 */
using QuataVik.Cloud.Client.Discount;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Directories;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Directories;
using QuataVik.SME.Trade.Common.Models.Other;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements;
using QuataVik.SME.Trade.UI.DataViewDataProvider;
using System;
using System.Collections.Generic;
using Resources = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.UI.Services
{
    public class DiscountServerService
    {
        /// <summary>
        /// Registers a card on the server from a cached partner and one of its contracts. The
        /// barcode is the trimmed card number between the MCRInfo prefix and suffix: with prefix
        /// 'A' and suffix 'Z', card ' 123 ' becomes 'A123Z'. Caption, phone and email are trimmed,
        /// so they must not be null. The birth date is sent only when the partner has one.
        /// </summary>
        public static void CreateCardInfo(PartnerCacheRow partnerCacheRow, PartnerCacheRow.ContractRow contractRow)
        {
            using (var client = SME.Core.UI.Settings.DiscountServerClient)
            {
                var request = new CardCreateRequest
                {
                    CardNumber = contractRow.DiscountCard.Trim(),
                    BarCode = CustomUIElements.UserControls.MCRInfo.GetInstance().Prefix + contractRow.DiscountCard.Trim() + CustomUIElements.UserControls.MCRInfo.GetInstance().Suffix,
                    BonusPercent = contractRow.Bonus,
                    CardHolder = partnerCacheRow.Caption.Trim(),
                    ValidPeriodStart = contractRow.BonusCardValidPeriodStart.ToDateTime(),
                    ValidPeriodEnd = contractRow.BonusCardValidPeriodEnd.ToDateTime(),
                    Canceled = contractRow.BonusCardCanceled,
                    Gender = partnerCacheRow.Sex,
                    PhoneNumber = partnerCacheRow.Phone.Trim(),
                    Email = partnerCacheRow.Email.Trim(),
                    BirthDate = partnerCacheRow.Birthday.HasValue ? partnerCacheRow.Birthday.ToDateTime() : null
                };

                client.Discount.CreateCardInfo(request, true);
            }
        }

        /// <summary>
        /// Builds the same request from a contracts grid row, taking the holder name from
        /// PartnerName. Gender, phone, email and birth date come from the partner cache by
        /// PartnerId. If the partner is not cached they stay unset, and the card is still created
        /// from the contract data alone.
        /// </summary>
        public static void CreateCardInfo(ContractsDataProvider.DataRow contractRow)
        {
            using (var client = Settings.DiscountServerClient)
            {
                var request = new CardCreateRequest
                {
                    CardNumber = contractRow.DiscountCard.Trim(),
                    BarCode = CustomUIElements.UserControls.MCRInfo.GetInstance().Prefix + contractRow.DiscountCard.Trim() + CustomUIElements.UserControls.MCRInfo.GetInstance().Suffix,
                    BonusPercent = contractRow.Bonus,
                    CardHolder = contractRow.PartnerName.Trim(),
                    ValidPeriodStart = contractRow.BonusCardValidPeriodStart.ToDateTime(),
                    ValidPeriodEnd = contractRow.BonusCardValidPeriodEnd.ToDateTime(),
                    Canceled = contractRow.BonusCardCanceled,
                };

                PartnerCacheRow partnerCacheRow = TradeSettings.TradeCacheService.Partner.GetItemById(contractRow.PartnerId);
                if (partnerCacheRow != null)
                {
                    request.Gender = partnerCacheRow.Sex;
                    request.PhoneNumber = partnerCacheRow.Phone.Trim();
                    request.Email = partnerCacheRow.Email.Trim();
                    request.BirthDate = partnerCacheRow.Birthday.HasValue ? partnerCacheRow.Birthday.ToDateTime() : null;
                }
                client.Discount.CreateCardInfo(request, true);
            }
        }

        /// <summary>
        /// A null request is ignored without opening a client. Any other request is sent unchanged.
        /// </summary>
        public static void UpdateCardInfo(CardUpdateRequest? request)
        {
            if (request is not null)
            {
                using var client = Settings.DiscountServerClient;
                client.Discount.UpdateCardInfo(request);
            }
        }

        /// <summary>
        /// Posts a batch of transactions with a 60-second timeout and returns the server's records.
        /// Only OperationCanceledException is caught: it goes to the shared error handler and the
        /// method returns null, so callers must check for null as well as for an empty list. Other
        /// exceptions reach the caller.
        /// </summary>
        public static List<CardTransaction> RecordDiscountServerTransactions(List<CardTransactionRequest>? request)
        {
            try
            {
                var response = new List<CardTransaction>();
                using var client = Settings.DiscountServerClient;
                response = client.Discount.CreateTransactions(request, TimeSpan.FromSeconds(60));
                return response;
            }
            catch (OperationCanceledException ex)
            {
                Settings.ErrorHandler(ex, true);
                return null;
            }
        }

        /// <summary>
        /// Single-transaction form of RecordDiscountServerTransactions, with the same timeout and
        /// the same null return after a cancellation.
        /// </summary>
        public static CardTransaction RecordDiscountServerTransaction(CardTransactionRequest? request)
        {
            try 
            {
                var response = new CardTransaction();
                using var client = Settings.DiscountServerClient;
                response = client.Discount.CreateTransaction(request, TimeSpan.FromSeconds(60));
                return response;
            }
            catch (OperationCanceledException ex)
            {
                Settings.ErrorHandler(ex, true);
                return null;
            }
        }

        /// <summary>
        /// A null or empty number returns 0 without contacting the server. A card the server does
        /// not return also gives 0, so an unknown card looks like a zero balance. A whitespace-only
        /// number is still sent.
        /// </summary>
        public static decimal GetCardBalance(string cardNumber)
        {
            if (string.IsNullOrEmpty(cardNumber))
                return 0;
            using var client = Settings.DiscountServerClient;
            var res = client.Discount.GetCardInfo(cardNumber);
            return res?.Balance ?? 0;
        }

        /// <summary>
        /// A missing or whitespace-only number returns every card on the server. Otherwise the list
        /// holds the single matching card, or is empty when the server returns none.
        /// </summary>
        public static List<CardInfo> GetCardList(string cardNumber = "")
        {
            List<CardInfo> result = new List<CardInfo>();
            using var client = Settings.DiscountServerClient;
            if (string.IsNullOrWhiteSpace(cardNumber))
                result = client.Discount.GetCards();
            else
            {
                var res = client.Discount.GetCardInfo(cardNumber);
                if (res != null)
                    result = [res];
                else
                    result = new List<CardInfo>();
            }
            return result;
        }

        /// <summary>
        /// A null or empty number returns null without a call. Unlike GetCardList, whitespace is
        /// not read as "all cards" and is passed to the server.
        /// </summary>
        public static CardInfo GetCardInfo(string cardNumber)
        {
            if (string.IsNullOrEmpty(cardNumber))
                return null;
            using var client = Settings.DiscountServerClient;
            return client.Discount.GetCardInfo(cardNumber);
        }

        /// <summary>
        /// Fetches a card's transactions in a date range, with empty cash desk and shift filters.
        /// The start date is converted as is. The end date is moved to its last millisecond, so an
        /// end day D becomes D at 23:59:59.999 and the whole of that day is included.
        /// </summary>
        public static List<CardTransaction> GetTransactionsList(string cardNumber, DateOnly? startDate, DateOnly? endDate, bool fillDocInfo, bool showDeleted)
        {
            using var client = Settings.DiscountServerClient;
            DateTime? endDateTime = endDate is not null ? endDate.Value.ToDateTime().AddDays(1).AddMilliseconds(-1) : null;
            
            return client.Discount.GetTransactions(cardNumber, startDate.ToDateTime(), endDateTime, string.Empty,string.Empty, fillDocInfo, showDeleted);
        }

        /// <summary>
        /// Gives one grid row per transaction row, each carrying its parent's card, dates and
        /// document data. A transaction with two rows therefore yields two grid rows with the same
        /// TransactionISN. Null or empty input gives an empty list. DocInfo is read for every
        /// transaction, so it must be present.
        /// </summary>
        public static List<BonusTransactionsDataProvider.DataRow> TransformToLocalType(List<CardTransaction> discountServerTransactionList)
        {
            var list = new List<BonusTransactionsDataProvider.DataRow>();
            if (discountServerTransactionList is not null && discountServerTransactionList.Count > 0)
            {
                foreach (var tr in discountServerTransactionList)
                {
                    if (tr.Rows is not null)
                    {
                        foreach (var tr_row in tr.Rows)
                        {
                            // OpTypeCode keeps the raw operation byte, while OpType holds its
                            // localized caption.
                            list.Add(new BonusTransactionsDataProvider.DataRow
                            {
                                IsDeleted = tr.Deleted,
                                CardNumber = tr.CardNumber,
                                TransactionDate = tr.Date,
                                DocDate = tr.DocInfo.Date.ToDateOnly(),
                                DocSum = tr.DocInfo.Amount,
                                DocTypeCode = DecodeBonusDocType((byte)tr.DocInfo.Type).Value,
                                Sum = tr_row.Amount,
                                DocNumber = tr.DocInfo.Number,
                                OpTypeCode = (byte)tr_row.Op,
                                OpType = DecodeBonusOpType((byte)tr_row.Op),
                                TransactionISN = tr.ISN,
                                User = tr.DocInfo.User,
                                FingerPrint = tr.DocInfo.FingerPrint,
                                CashCode = tr.DocInfo.CashCode,
                                ShiftNumber = tr.DocInfo.ShiftNumber,
                            });
                        }
                    }
                    else
                    {
                        // A transaction with null Rows still gives one row, with Sum 0 and no
                        // operation, cash code or shift.
                        list.Add(new BonusTransactionsDataProvider.DataRow{
                            IsDeleted = tr.Deleted,
                            CardNumber = tr.CardNumber,
                            TransactionDate = tr.Date,
                            DocDate = tr.DocInfo.Date.ToDateOnly(),
                            DocSum = tr.DocInfo.Amount,
                            DocTypeCode = DecodeBonusDocType((byte)tr.DocInfo.Type).Value,
                            Sum = 0,
                            DocNumber = tr.DocInfo.Number,
                            TransactionISN = tr.ISN,
                            User = tr.DocInfo.User,
                            FingerPrint = tr.DocInfo.FingerPrint
                        });
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Loads a card's non-deleted transactions with document info, filtered by cash desk and
        /// shift, and reduces them to rows for comparison. The end date is widened to the end of
        /// its day, as in GetTransactionsList. Transactions with null Rows are dropped here, unlike
        /// in TransformToLocalType.
        /// </summary>
        public static List<BonusTransactionRow> GetTransactionListForComparison(string cardNumber, DateOnly? startDate, DateOnly? endDate, string cashDesk, string shiftNumber)
        {
            List<CardTransaction> list = new ();
            DateTime? endDateTime = endDate is not null? endDate.Value.ToDateTime().AddDays(1).AddMilliseconds(-1) : null;
            // The client is released before the rows are built, so only the fetch holds a
            // connection.
            using (var client = Settings.DiscountServerClient)
            {
                list = client.Discount.GetTransactions(cardNumber, startDate.ToDateTime(),
                    endDateTime, cashDesk, shiftNumber, true, false);
            }
            var transactionRows = new List<BonusTransactionRow>();
            if (list is not null && list.Count > 0)
            {
                foreach (var tr in list)
                {
                    if (tr.Rows is not null)
                    {
                        foreach (var tr_row in tr.Rows)
                        {
                            // DBCR is true for a zero or positive amount and false for a negative
                            // one. Sum keeps its sign either way, so a withdrawal of 50 appears as
                            // Sum -50 with DBCR false.
                            if (tr_row.Amount >= 0)
                            { //واریز
                                transactionRows.Add(new BonusTransactionRow
                                {
                                    CardNumber = tr.CardNumber,
                                    TransactionDate = tr.Date,
                                    Sum = tr_row.Amount,
                                    OpTypeCode = (byte)tr_row.Op,
                                    DBCR = true
                                });
                            }
                            else
                            { //برداشت
                                transactionRows.Add(new BonusTransactionRow
                                {
                                    CardNumber = tr.CardNumber,
                                    TransactionDate = tr.Date,
                                    Sum = tr_row.Amount,
                                    OpTypeCode = (byte)tr_row.Op,
                                    DBCR = false
                                });
                            }
                        }
                    }
                }
            }
            return transactionRows;
        }

        /// <summary>
        /// Unknown codes give an empty caption rather than an error, so the row still displays.
        /// </summary>
        public static string DecodeBonusOpType(byte bonusType)
        {
            return bonusType switch
            {
                (int)OpType.Accumulation => Resources.BonusOperationAccumulate,
                (int)OpType.Correction => Resources.BonusOperationCorrection,
                (int)OpType.Use => Resources.BonusOperationUse,
                _ => string.Empty,
            };
        }

        /// <summary>
        /// 1: بابت فاکتور فروش
        /// 2: بابت فاکتور برگشت از فروش
        /// 3: بابت اصلاح در دسکتاپ 
        /// هرگونه تغییر در مقادیر این متد باید به سایت سرور اطلاع داده شود
        /// </summary>
        public static DocumentTypeSE DecodeBonusDocType(byte bonusDocType)
        {
            return bonusDocType switch
            {
                (int)DiscountServerDocType.Bill => DocumentTypeSE.MTBill,
                (int)DiscountServerDocType.ReturnBill => DocumentTypeSE.MTReturnFromCustomer,
                (int)DiscountServerDocType.Correction => DocumentTypeSE.BonusGroupCorrect,
                _ => null
            };
        }

        /// <summary>
        /// Removes one transaction by its own ISN, the value kept as TransactionISN on grid rows.
        /// </summary>
        public static void DeleteTransactionsByISN(Guid transactionISN)
        {
            using var client = Settings.DiscountServerClient;
            client.Discount.DeleteTransaction(transactionISN);
        }

        /// <summary>
        /// Removes the transactions tied to a document ISN in one server call, rather than one
        /// transaction at a time.
        /// </summary>
        public static void DeleteTransactionsByDocISN(Guid docISN)
        {
            using var client = Settings.DiscountServerClient;
            client.Discount.DeleteTransactions(docISN);
        }

        /// <summary>
        /// Builds one grid row per card from GetCardList. An empty number lists every card; any
        /// other number lists at most one. A null or empty card list gives an empty result.
        /// </summary>
        public static List<BonusCardsDataProvider.DataRow> GetBonusCardsList(string cardNumber = "")
        {
            var list = new List<BonusCardsDataProvider.DataRow>();
            List<CardInfo> cardInfo = GetCardList(cardNumber);
            if (cardInfo != null && cardInfo.Count > 0)
            {
                foreach (var c in cardInfo)
                {
                    list.Add(GetBonusCardRow(c));
                }
            }
            return list;
        }

        /// <summary>
        /// Copies the card field by field. The birth and validity dates become DateOnly, while
        /// SyncDate keeps the server's type.
        /// </summary>
        public static BonusCardsDataProvider.DataRow GetBonusCardRow(CardInfo cardInfo)
        {
            return new BonusCardsDataProvider.DataRow
            {
                CardNumber = cardInfo.CardNumber,
                Barcode = cardInfo.BarCode,
                CardHolder = cardInfo.CardHolder,
                Gender = cardInfo.Gender,
                BirthDate = cardInfo.BirthDate.ToDateOnly(),
                PhoneNumber = cardInfo.PhoneNumber,
                Email = cardInfo.Email,
                BonusPercent = cardInfo.BonusPercent,
                Balance = cardInfo.Balance,
                PurchaseAmount = cardInfo.PurchaseAmount,
                ValidPeriodStart = cardInfo.ValidPeriodStart.ToDateOnly(),
                ValidPeriodEnd = cardInfo.ValidPeriodEnd.ToDateOnly(),
                Canceled = cardInfo.Canceled,
                SyncDate = cardInfo.SyncDate,
            };
        }

        /// <summary>
        /// Writes a server card back into the local directory. If no cached contract holds the card
        /// number, nothing changes and updatedCards is left as it is. Otherwise the full partner is
        /// loaded, and its name, caption, gender, contacts and birthday are overwritten from the
        /// card. The matching contract gets the bonus percent, validity period and canceled flag.
        /// The partner is then stored with an import log comment, and the card number is added to
        /// updatedCards when that list is not null.
        /// </summary>
        public static void ImportCardInfo(CardInfo cardInfo, ref List<string> updatedCards)
        {
            PartnerCacheRow partnerCacheRow;
            // The out parameter returns the contract's partner. It is used only when a contract
            // was found.
            var contractCacheRow = TradeSettings.TradeCacheService.Partner.GetContractByDiscountCard(cardInfo.CardNumber, out partnerCacheRow);

            if (contractCacheRow is not null)
            {
                Partner partner = (Partner)Settings.DirectoryService.Load(
                    (short)DirectoryTypeSE.Partner,
                    partnerCacheRow.Id
                );

                partner.Name = cardInfo.CardHolder;
                partner.FullCaption = cardInfo.CardHolder;
                partner.Sex = cardInfo.Gender;
                partner.Phone = cardInfo.PhoneNumber;
                partner.Email = cardInfo.Email;
                partner.Birthday = cardInfo.BirthDate.ToDateOnly();

                // The contract is matched on the freshly loaded partner by its Contract value. If
                // none matches, the partner's own fields are still stored.
                var contractRow = partner.PartnerContracts.Find(x => x.Contract == contractCacheRow.Contract);
                if (contractRow is not null)
                {
                    contractRow.Bonus = cardInfo.BonusPercent;
                    contractRow.BonusCardValidPeriodStart = cardInfo.ValidPeriodStart.ToDateOnly();
                    contractRow.BonusCardValidPeriodEnd = cardInfo.ValidPeriodEnd.ToDateOnly();
                    contractRow.BonusCardCanceled = cardInfo.Canceled;
                }

                Settings.DirectoryService.Store(partner, new DirStoreRequest
                {
                    LogComment = Resources.ImportFromDiscountServer
                });

                if (updatedCards is not null)
                    updatedCards.Add(cardInfo.CardNumber);
            }
        }
    }

    /// <summary>
    /// Document codes of the discount server's bonus transactions, as DecodeBonusDocType reads them.
    /// </summary>
    public enum DiscountServerDocType
    {
        /// <summary>
        /// These values must equal the codes the server sends, because DecodeBonusDocType switches
        /// on them cast to int.
        /// </summary>
        Bill = 1,
        ReturnBill = 2,
        Correction = 3,
    }
}
