/*
 * Sends trade exchange data from the add-in to the server through TradeAddInClient. Each public
 * method either serializes an ExchangeBase into the Entity string of an ExchangeModel, or puts an
 * old and a new code in the query string. It then posts to one endpoint and turns a reported
 * failure into an ApiException. The serializer options are built once per instance and shared by
 * every call.
 */
using System.Net.Http;
using System.Text.Json;
using QuataVik.SME.Core.AddIn;
using QuataVik.SME.Trade.AddIn.Client;
using QuataVik.SME.Trade.AddIn.Client.Models;
using QuataVik.SME.Trade.AddIn.Client.Routes;

namespace QuataVik.SME.Trade.AddIn
{
    public class ExchangeRoutes
    {
        private readonly TradeAddInClient _client;
        private readonly JsonSerializerOptions _options;

        internal ExchangeRoutes(TradeAddInClient client)
        {
            _client = client;
            _options = JsonSerializerFactory.CloneJsonOptions();
            // Every entity serialized here goes through this resolver, so the JSON shape of an
            // ExchangeBase depends on it rather than on the default resolver.
            _options.TypeInfoResolver = new ExchangeTypeResolver();
        }

        /// <summary>
        /// The entity becomes a JSON string inside the model, so the server receives JSON nested in
        /// a string field. requestParamJSON passes through unchanged and may be null.
        /// </summary>
        public void Import(ExchangeBase exchange, string requestParamJSON = null)
        {
            var model = new ExchangeModel
            {
                Entity = JsonSerializer.Serialize(exchange, _options),
                ImportMode = QuataVik.SME.Core.AddIn.ImportMode.Create,
                RequestParamJSON = requestParamJSON
            };

            var builder = _client.CreateURLBuilder("/api/TradeExchange/ExcelImport");
            var response = _client.Execute<ExchangeResponse>(HttpMethod.Post, builder.ToString(), model);
            // A null response passes as success. Only an explicit Success of false raises, and the
            // exception carries the server message.
            if (response != null && !response.Success)
                throw new ApiException(response.Message);
        }

        /// <summary>
        /// Builds the same model as Import, including ImportMode.Create, and differs only in the
        /// endpoint it posts to.
        /// </summary>
        public void Edit(ExchangeBase exchange, string requestParamJSON = null)
        {
            var model = new ExchangeModel
            {
                Entity = JsonSerializer.Serialize(exchange, _options),
                ImportMode = QuataVik.SME.Core.AddIn.ImportMode.Create,
                RequestParamJSON = requestParamJSON
            };

            var builder = _client.CreateURLBuilder("/api/TradeExchange/ExcelEdit");
            var response = _client.Execute<ExchangeResponse>(HttpMethod.Post, builder.ToString(), model);
            if (response != null && !response.Success)
                throw new ApiException(response.Message);
        }

        /// <summary>
        /// Both codes travel in the query string, and the post has no body. GoodEditOnlyCode does
        /// the same against its own endpoint.
        /// </summary>
        public void EditOnlyCode(string oldCode, string newCode)
        {
            var query = new UrlQuery();
            query.Add("oldCode", oldCode, false);
            query.Add("newCode", newCode, false);
            var builder = _client.CreateURLBuilder("/api/TradeExchange/ExcelPartnerEditOnlyCode", query);
            var response = _client.Execute<ExchangeResponse>(HttpMethod.Post, builder.ToString());
            if (response != null && !response.Success)
                throw new ApiException(response.Message);
        }

        public void GoodEditOnlyCode(string oldCode, string newCode)
        {
            var query = new UrlQuery();
            query.Add("oldCode", oldCode, false);
            query.Add("newCode", newCode, false);
            var builder = _client.CreateURLBuilder("/api/TradeExchange/ExcelGoodEditOnlyCode", query);
            var response = _client.Execute<ExchangeResponse>(HttpMethod.Post, builder.ToString());
            if (response != null && !response.Success)
                throw new ApiException(response.Message);
        }

        /// <summary>
        /// Unlike Import, sets no RequestParamJSON, so that field keeps its default.
        /// </summary>
        public void ImportSettlementAccount(ExchangeBase exchange)
        {
            var model = new ExchangeModel
            {
                Entity = JsonSerializer.Serialize(exchange, _options),
                ImportMode = QuataVik.SME.Core.AddIn.ImportMode.Create
            };

            var builder = _client.CreateURLBuilder("/api/TradeExchange/ExcelImportSettlementAccount");
            var response = _client.Execute<ExchangeResponse>(HttpMethod.Post, builder.ToString(), model);
            if (response != null && !response.Success)
                throw new ApiException(response.Message);
        }
    }
}
