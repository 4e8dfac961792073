/*
 * Fetches item classifier lists from the dictionaries endpoints of the tax service, each request
 * carrying the Tin of the shared TaxServiceClient. There are three POST calls: a list, a list
 * filtered by ids, and a full list, each with a blocking wrapper that passes no cancellation
 * token.
 */
using QuataVik.TaxService.Models.Dictionaries;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace QuataVik.TaxService.Client
{
    public class DictionariesClient
    {
        private const string apiUrl = "/api/dictionaries";
        /// <summary>
        /// Shared parent client providing the Tin, URL building and the HTTP call.
        /// </summary>
        private readonly TaxServiceClient client;

        internal DictionariesClient(TaxServiceClient client)
        {
            this.client = client;
        }

        public Task<List<Classifier>> GetItemClassifierListAsync(CancellationToken cancellationToken = default)
        {
            // Only the Tin is sent; no other filter narrows this list.
            var queryObj = new { Tin = client.Tin };

            var url_ = apiUrl + "/item-classifier-list";
            StringBuilder urlBuilder_ = client.CreateURLBuilder(url_);

            return client.ExecuteAsync<List<Classifier>>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, queryObj);
        }

        /// <summary>
        /// Blocking form that waits on the async call through AsyncHelper.RunSync.
        /// </summary>
        public List<Classifier> GetItemClassifierList() =>
            AsyncHelper.RunSync(async () => await GetItemClassifierListAsync());

        public Task<List<Classifier>> GetItemClassifierListAsync(List<Guid> ids, CancellationToken cancellationToken = default)
        {
            // The ids list is sent as given, next to the Tin, with no check for null or empty.
            var queryObj = new { Tin = client.Tin, Ids = ids };

            var url_ = apiUrl + "/item-classifier-list-by-ids";
            StringBuilder urlBuilder_ = client.CreateURLBuilder(url_);

            return client.ExecuteAsync<List<Classifier>>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, queryObj);
        }

        public List<Classifier> GetItemClassifierList(List<Guid> ids) =>
            AsyncHelper.RunSync(async () => await GetItemClassifierListAsync(ids));

        public Task<List<Classifier>> GetItemClassifierFullListAsync(CancellationToken cancellationToken = default)
        {
            // Same body as the plain list request; only the endpoint path differs.
            var queryObj = new { Tin = client.Tin };

            var url_ = apiUrl + "/item-classifier-full-list";
            StringBuilder urlBuilder_ = client.CreateURLBuilder(url_);

            return client.ExecuteAsync<List<Classifier>>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, queryObj);
        }

        public List<Classifier> GetItemClassifierFullList() =>
            AsyncHelper.RunSync(async () => await GetItemClassifierFullListAsync());
    }
}
