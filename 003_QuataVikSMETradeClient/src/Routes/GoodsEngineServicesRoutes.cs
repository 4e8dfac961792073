/*
 * Client wrapper for GoodsEngine endpoints. Each operation builds a URL with query parameters
 * through TradeClient and sends a GET request, and ExecuteAsync turns the response into the result
 * type. Synchronous methods run the matching async method through AsyncHelper.RunSync and return
 * its result. Only DistributeByExpiredDate also exposes its async form publicly; GetParties and
 * ExistOperation keep theirs private.
 */
using QuataVik.SME.Client;
using QuataVik.SME.Trade.Client.Models;
using QuataVik.SME.Trade.Common.Models.Documents;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace QuataVik.SME.Trade.Client.Routes
{
    public class GoodsEngineServicesRoutes
    {
        /// <summary>
        /// Shared client that builds every URL and sends every request.
        /// </summary>
        private readonly TradeClient client;

        /// <summary>
        /// Internal, so only code in this assembly can create it, passing the client it will use.
        /// </summary>
        internal GoodsEngineServicesRoutes(TradeClient client)
        {
            this.client = client;
        }

        public List<PartyRow> DistributeByExpiredDate(DateOnly date, int rowID, String storage, String goodCode, String unit, Decimal quantity)
        {
            // No cancellation token is passed, so the call runs with the default token.
            return AsyncHelper.RunSync(async () => await DistributeByExpiredDateAsync(date, rowID, storage, goodCode, unit, quantity));
        }

        public async Task<List<PartyRow>> DistributeByExpiredDateAsync(DateOnly date, int rowID, String storage, String goodCode, String unit, Decimal quantity, CancellationToken cancellationToken = default)
        {
            // Each named pair becomes a query parameter on the URL, so all six arguments travel in
            // the query string of the GET.
            var url = client.CreateURLBuilder("/api/GoodsEngine/DistributeByExpiredDate", new UrlQuery{
				{"date", date},
				{"rowID", rowID},
				{"storage", storage},
				{"goodCode", goodCode},
				{"unit", unit},
				{"quantity", quantity},
			});
            // ConfigureAwait(false) lets the continuation run without returning to the caller's
            // synchronization context.
            return await client.ExecuteAsync<List<PartyRow>>(HttpMethod.Get, url.ToString(), cancellationToken).ConfigureAwait(false);
        }

        public PartyRowAndExpMethod GetParties(String storage, String mtCode, DateOnly docDate)
        {
            return AsyncHelper.RunSync(async () => await GetPartiesAsync(storage, mtCode, docDate));
        }

        /// <summary>
        /// Private, so outside callers reach this only through GetParties.
        /// </summary>
        private async Task<PartyRowAndExpMethod> GetPartiesAsync(String storage, String mtCode, DateOnly docDate, CancellationToken cancellationToken = default)
        {
            var url = client.CreateURLBuilder("/api/GoodsEngine/GetParties", new UrlQuery{
				{"storage", storage},
				{"mtCode", mtCode},
				{"docDate", docDate},
			});
            return await client.ExecuteAsync<PartyRowAndExpMethod>(HttpMethod.Get, url.ToString(), cancellationToken).ConfigureAwait(false);
        }

        public bool ExistOperation()
        {
            return AsyncHelper.RunSync(async () => await ExistOperationAsync());
        }

        private async Task<bool> ExistOperationAsync(CancellationToken cancellationToken = default)
        {
            // Built without a query, so the endpoint receives no parameters from this side.
            var url = client.CreateURLBuilder("/api/GoodsEngine/ExistOperation");
            return await client.ExecuteAsync<bool>(HttpMethod.Get, url.ToString(), cancellationToken).ConfigureAwait(false);
        }


        /// <summary>
        /// Result shape for GetParties, pairing an expMethod string with the party rows.
        /// </summary>
        public class PartyRowAndExpMethod
        {
            public string expMethod { get; set; }
            public List<PartyRow> partyRows { get; set; }
        }

    }
}
