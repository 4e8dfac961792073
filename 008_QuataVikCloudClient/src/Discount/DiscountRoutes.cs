/*
 * Exposes the discount endpoints of the cloud API in four groups: loyalty cards, card
 * transactions, access secrets and product administration. Each method builds a route from the
 * shared CloudClient, optionally appends a query, and calls client.Send with an HTTP verb; methods
 * with a result type get that type back, the others send without one. The constructor is internal,
 * so only code in the same assembly can create this object, and every call uses the client it was
 * given. The two transaction-creation calls also take a timeout that is forwarded to Send.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace QuataVik.Cloud.Client.Discount
{
    public class DiscountRoutes
    {
        /// <summary>
        /// Set once in the constructor; every route method depends on it.
        /// </summary>
        private readonly CloudClient client;
        internal DiscountRoutes(CloudClient client)
        {
            this.client = client;
        }
        #region Cards

        /// <summary>
        /// Информация о карте лояльности
        /// </summary>
        /// <param name="cardNumber"></param>
        /// <returns></returns>
        public CardInfo GetCardInfo(string cardNumber)
        {
            StringBuilder uriBuilder = client.CreateURLBuilder("api/Discount/");
            // The card number becomes the last path segment, e.g. 0001 gives api/Discount/0001.
            uriBuilder.Append(cardNumber);
            return client.Send<CardInfo>("GET", uriBuilder.ToString());
        }

        /// <summary>
        /// Создать или обновить (если updateIfExists= true) карту лояльности
        /// </summary>
        /// <param name="request"></param>
        /// <param name="updateIfExists"></param>
        public void CreateCardInfo(CardCreateRequest request, bool updateIfExists)
        {
            StringBuilder uriBuilder = client.CreateURLBuilder($"api/Discount");
            // The bool is interpolated in its default string form, so true yields
            // ?updateIfExists=True.
            uriBuilder.Append($"?updateIfExists={ updateIfExists }");
            // This Send overload returns no value, so the caller gets no card back from creation.
            client.Send("POST", uriBuilder.ToString(), request);
        }

        /// <summary>
        /// Обновить состояние карты лояльности, подтвреждения скачивания
        /// </summary>
        /// <param name="request"></param>
        public void UpdateCardsSyncState(List<string> request)
        {
            StringBuilder uriBuilder = client.CreateURLBuilder("api/Discount/Sync");
            // The string list is the PUT body; the route carries no query.
            client.Send("PUT", uriBuilder.ToString(), request);
        }

        /// <summary>
        /// Обновить карту лояльности
        /// </summary>
        /// <param name="request"></param>
        public void UpdateCardInfo(CardUpdateRequest request)
        {
            StringBuilder uriBuilder = client.CreateURLBuilder("api/Discount");
            // Same base route as creation, told apart only by the PUT verb.
            client.Send("PUT", uriBuilder.ToString(), request);
        }

        /// <summary>
        /// Получить список карт лояльности
        /// </summary>
        /// <param name="synced"></param>
        /// <returns></returns>
        public List<CardInfo> GetCards(bool? synced = null)
        {
            StringBuilder uriBuilder = client.CreateURLBuilder("api/Discount");
            // With synced null the route stays unfiltered; otherwise StringBuilder.Append writes
            // the bool as True or False, e.g. ?synced=False.
            if (synced.HasValue)
            {
                uriBuilder.Append("?synced=");
                uriBuilder.Append(synced.Value);
            }
            return client.Send<List<CardInfo>>("GET", uriBuilder.ToString());
        }
        #endregion
        #region CardTransactions
        /// <summary>
        /// Информация о транзакции
        /// </summary>
        /// <param name="transactionISN"></param>
        /// <returns></returns>
        public CardTransaction GetTransaction(Guid transactionISN)
        {
            StringBuilder uriBuilder = client.CreateURLBuilder("api/Discount/Transactions/");
            // The Guid is written in its default hyphenated format as the last path segment.
            uriBuilder.Append(transactionISN.ToString());
            return client.Send<CardTransaction>("GET", uriBuilder.ToString());
        }

        /// <summary>
        /// Список транзакций
        /// </summary>
        /// <param name="cardNumber"></param>
        /// <param name="periodStart"></param>
        /// <param name="periodEnd"></param>
        /// <param name="cashCode"></param>
        /// <param name="shiftNumber"></param>
        /// <param name="fillDocInfo"></param>
        /// <param name="showDeleted"></param>
        /// <returns></returns>
        public List<CardTransaction> GetTransactions(string cardNumber, DateTime? periodStart, DateTime? periodEnd, string cashCode, string shiftNumber, bool fillDocInfo, bool showDeleted)
        {
            UrlQuery uriQuery = new UrlQuery();
            // A blank or whitespace card number is left out of the query entirely.
            if (!string.IsNullOrWhiteSpace(cardNumber))
                uriQuery.Add(nameof(cardNumber), cardNumber, false);
            // Cash code and shift number are used only as a pair; if either is blank both are
            // dropped and the period bounds are sent instead, e.g. cashCode 01 with an empty
            // shiftNumber falls to the else branch.
            if (!string.IsNullOrWhiteSpace(cashCode) && !string.IsNullOrWhiteSpace(shiftNumber))
            {
                uriQuery.Add(nameof(cashCode), cashCode, false);
                uriQuery.Add(nameof(shiftNumber), shiftNumber, false);
            }
            else
            {
                // Period bounds are nullable and passed as they are; how a null is rendered is
                // left to UrlQuery.
                uriQuery.Add(nameof(periodStart), periodStart);
                uriQuery.Add(nameof(periodEnd), periodEnd);
            }
            // Both flags are always sent, whichever filter branch ran.
            uriQuery.Add(nameof(fillDocInfo), fillDocInfo);
            uriQuery.Add(nameof(showDeleted), showDeleted);
            StringBuilder uriBuilder = client.CreateURLBuilder("api/Discount/Transactions", uriQuery);
            return client.Send<List<CardTransaction>>("GET", uriBuilder.ToString());
        }

        /// <summary>
        /// Создать транзакцию
        /// </summary>
        /// <param name="request"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public CardTransaction CreateTransaction(CardTransactionRequest request, TimeSpan? timeout)
        {
            StringBuilder uriBuilder = client.CreateURLBuilder("api/Discount/Transactions");
            // The timeout, possibly null, is forwarded to Send together with the request body.
            return client.Send<CardTransaction>("POST", uriBuilder.ToString(), request, timeout);
        }
        /// <summary>
        /// Создать список транзакций
        /// </summary>
        /// <param name="request"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public List<CardTransaction> CreateTransactions(List<CardTransactionRequest> request, TimeSpan? timeout)
        {
            StringBuilder uriBuilder = client.CreateURLBuilder("api/Discount/Transactions/Batch");
            // Batch variant: the whole list goes in one POST and a list of transactions comes
            // back.
            return client.Send<List<CardTransaction>>("POST", uriBuilder.ToString(), request, timeout);
        }
        /// <summary>
        /// Удалить транзакцию
        /// </summary>
        /// <param name="transactionISN"></param>
        public void DeleteTransaction(Guid transactionISN)
        {
            StringBuilder uriBuilder = client.CreateURLBuilder("api/Discount/Transactions");
            // The transaction Guid is sent as the DELETE body, not in the path as GetTransaction
            // does.
            client.Send("DELETE", uriBuilder.ToString(), transactionISN);
        }

        /// <summary>
        /// Удалить все транзакции документа
        /// </summary>
        /// <param name="docISN"></param>
        public void DeleteTransactions(Guid docISN)
        {
            StringBuilder uriBuilder = client.CreateURLBuilder("api/Discount/Transactions/DocISN");
            // Same pattern as DeleteTransaction, but the Guid identifies a document and the route
            // ends in DocISN.
            client.Send("DELETE", uriBuilder.ToString(), docISN);
        }
        #endregion

        #region Secrets
        /// <summary>
        /// Создать ключ доступа
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Guid CreateSecret(AppSecret request)
        {
            StringBuilder uriBuilder = client.CreateURLBuilder("api/Discount/Secrets");
            // The Guid returned by the POST is passed back to the caller as the result.
            return client.Send<Guid>("POST", uriBuilder.ToString(), request);
        }

        /// <summary>
        /// Обновить ключ доступа
        /// </summary>
        /// <param name="request"></param>
        public void UpdateSecret(AppSecret request)
        {
            StringBuilder uriBuilder = client.CreateURLBuilder("api/Discount/Secrets");
            client.Send("PUT", uriBuilder.ToString(), request);
        }

        /// <summary>
        /// Список ключей доступа
        /// </summary>
        /// <param name="applicationid"></param>
        /// <returns></returns>
        public List<AppSecret> GetSecrets(Guid? applicationid)
        {
            StringBuilder uriBuilder = client.CreateURLBuilder("api/Discount/Secrets");
            if (applicationid.HasValue)
                uriBuilder.Append($"?appId={ applicationid}");

            return client.Send<List<AppSecret>>("GET", uriBuilder.ToString());
        }
        #endregion

        #region ProductsAdministration

        /// <summary>
        /// Получение хешей
        /// </summary>
        /// <returns></returns>
        public List<VariantHash> GetHashes()
        {
            StringBuilder uriBuilder = client.CreateURLBuilder("api/Discount/ProductsAdministration");
            // Returns ID and Hash pairs; the same route takes POST for synchronization and PUT for
            // hiding, so the verb alone selects the action.
            return client.Send<List<VariantHash>>("GET", uriBuilder.ToString());
        }

        /// <summary>
        /// Обновление/создание продуктов
        /// </summary>
        /// <param name="products"></param>
        public void ProductsSynchronization(List<ProductCreateRequest> products)
        {
            StringBuilder uriBuilder = client.CreateURLBuilder("api/Discount/ProductsAdministration");
            // Each request carries VariantID and Hash fields of the same types as VariantHash's ID
            // and Hash.
            client.Send("POST", uriBuilder.ToString(), products);
        }

        /// <summary>
        /// Скрыть продукты
        /// </summary>
        /// <param name="products"></param>
        public void MakeHidden(List<int> products)
        {
            StringBuilder uriBuilder = client.CreateURLBuilder("api/Discount/ProductsAdministration");
            // The body is just a list of integers, with no flag or query on the route.
            client.Send("PUT", uriBuilder.ToString(), products);
        }
        #endregion
    }
}
