/*
 * Reads, stores and deletes unbound column definitions through the UnboundColumns endpoint of
 * ApiClient. Lookups pass group and name as query values. Store and delete send the whole column
 * as the body and return the server's bool answer unchanged. Each async method has a blocking twin
 * that runs through AsyncHelper.RunSync without a cancellation token.
 */
using QuataVik.SME.Common.Models.UnboundColumns;
using System.Collections.Generic;

#pragma warning disable

namespace QuataVik.SME.Client.Routes
{
    public class UnboundColumnsRoutes
    {
        /// <summary>
        /// Set once by the internal constructor; every request goes through it.
        /// </summary>
        private readonly ApiClient _client;

        internal UnboundColumnsRoutes(ApiClient client)
        {
            _client = client;
        }

        /// <summary>
        /// For example, group "G" and name "N" give /api/UnboundColumns with group=G and name=N in
        /// the query. The reply is deserialized as one column.
        /// </summary>
        public System.Threading.Tasks.Task<UnboundColumn> GetAsync(string group, string name, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            var query_ = new UrlQuery();
            query_.Add("group", group, false);
            query_.Add("name", name, false);
            var urlBuilder_ = _client.CreateURLBuilder($"/api/UnboundColumns", query_);
            return _client.ExecuteAsync<UnboundColumn>(System.Net.Http.HttpMethod.Get, urlBuilder_.ToString(), cancellationToken);
        }


        public UnboundColumn Get(string group, string name)
        {
            return AsyncHelper.RunSync(async () =>
            {
                return await GetAsync(group, name);
            });
        }

        /// <summary>
        /// Applies the same group filter on the /GetList sub-path and returns all columns of that
        /// group as a list.
        /// </summary>
        public System.Threading.Tasks.Task<List<UnboundColumn>> GetListAsync(string group, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            var query_ = new UrlQuery();
            query_.Add("group", group, false);
            var urlBuilder_ = _client.CreateURLBuilder($"/api/UnboundColumns/GetList", query_);
            return _client.ExecuteAsync<List<UnboundColumn>>(System.Net.Http.HttpMethod.Get, urlBuilder_.ToString(), cancellationToken);
        }


        public List<UnboundColumn> GetList(string group)
        {
            return AsyncHelper.RunSync(async () =>
            {
                return await GetListAsync(group);
            });
        }

        /// <summary>
        /// POSTs the full column; the bool result comes from the server and is passed through
        /// unchanged.
        /// </summary>
        public System.Threading.Tasks.Task<bool> StoreAsync(UnboundColumn column, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            var urlBuilder_ = _client.CreateURLBuilder($"/api/UnboundColumns");
            return _client.ExecuteAsync<bool>(System.Net.Http.HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, model: column);
        }


        public bool Store(UnboundColumn column)
        {
            return AsyncHelper.RunSync(async () =>
            {
                return await StoreAsync(column);
            });
        }

        /// <summary>
        /// Sends DELETE to the same path as StoreAsync. The column is identified by the body rather
        /// than by query values as in GetAsync.
        /// </summary>
        public System.Threading.Tasks.Task<bool> DeleteAsync(UnboundColumn column, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            var urlBuilder_ = _client.CreateURLBuilder($"/api/UnboundColumns");
            return _client.ExecuteAsync<bool>(System.Net.Http.HttpMethod.Delete, urlBuilder_.ToString(), cancellationToken, model: column);
        }


        /// <summary>
        /// Blocks until DeleteAsync completes and returns its bool result.
        /// </summary>
        public bool Delete(UnboundColumn column)
        {
            return AsyncHelper.RunSync(async () =>
            {
                return await DeleteAsync(column);
            });
        }
    }
}
