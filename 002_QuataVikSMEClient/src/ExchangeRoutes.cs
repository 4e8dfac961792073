/*
 * Wraps the server's import and export HTTP routes around an ApiClient. Each route is an async
 * method plus a blocking twin that runs it through AsyncHelper.RunSync without a cancellation
 * token. Requests are built with the client's CreateURLBuilder, mostly as "/api/" + ControllerName
 * + a route segment, and sent through ExecuteAsync. Methods that return byte arrays make two
 * calls: a POST whose string result is handed to the client's TempFS.DownloadAsync, which yields
 * the bytes. The JSON options built in the constructor are used only by the ExportAsync overloads,
 * which turn ExchangeBase values into strings before posting them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using QuataVik.SME.Client.JsonSerialization;
using QuataVik.SME.Client.Models;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models.Exchange;

namespace QuataVik.SME.Client
{
    public class ExchangeRoutes 
    {
        private readonly ApiClient _client;
        /// <summary>
        /// Used only by the ExportAsync overloads to serialize ExchangeBase values; every other
        /// method passes its body object to ExecuteAsync as is.
        /// </summary>
        private readonly System.Text.Json.JsonSerializerOptions _options;

        protected virtual string ControllerName => "Exchange";

        public ExchangeRoutes(ApiClient client)
        {
            _client = client;
            _options = JsonSerializerFactory.CloneJsonOptions();
            _options.TypeInfoResolver = new ExchangeTypeResolver();
            // The hook runs after the resolver is set, so an override can replace or wrap it.
            // Because it is a virtual call from the constructor, a derived override runs before
            // the derived class's own constructor body and must not rely on fields set there.
            UpdateJsonSerializerOptions(_options);
        }

        protected virtual void UpdateJsonSerializerOptions(System.Text.Json.JsonSerializerOptions options)
        {
        }

        /// <meta category="Методы запроса данных" maintype="ExchangeController" />
        
        /// <summary>
        /// Получить метаинформацию по импортируемой-экспортируемой сущности
        /// </summary>
        /// <param name="entityName">Имя сущности</param>
        /// <returns>Деталировка параметров импорта-экспорта</returns>
        public async System.Threading.Tasks.Task<ExchangeEntityInfo> GetEntityInfoAsync(string entityName, System.Threading.CancellationToken cancellationToken = default)
        {
            // entityName is appended to the path as given: with ControllerName "Exchange" and
            // entityName "Order" the path is "/api/Exchange/EntityInfo/Order".
            var urlBuilder_ = _client.CreateURLBuilder("/api/"+ControllerName+"/EntityInfo/" + entityName);

            return await _client.ExecuteAsync<ExchangeEntityInfo>(System.Net.Http.HttpMethod.Get, urlBuilder_.ToString(), cancellationToken);
        }

        public ExchangeEntityInfo GetEntityInfo(string entityName)
        {
            return AsyncHelper.RunSync(async () => await GetEntityInfoAsync(entityName));
        }

        /// <meta category="Методы запроса данных" />
        
        /// <summary>
        /// Метод загрузки данных
        /// </summary>
        /// <param name="request">Запрос на импорт</param>
        /// <returns>Ответ импорта</returns>
        public async System.Threading.Tasks.Task<ExchangeResponse> ImportAsync(ExchangeRequest request, System.Threading.CancellationToken cancellationToken = default)
        {
            // Import posts to the fixed path "/api/Exchange" rather than one built from
            // ControllerName, so overriding ControllerName does not move this route; the request
            // object is the body.
            var urlBuilder_ = _client.CreateURLBuilder("/api/Exchange");

            return await _client.ExecuteAsync<ExchangeResponse>(System.Net.Http.HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, request);
        }

        public ExchangeResponse Import(ExchangeRequest request)
        {
            return AsyncHelper.RunSync(async () => await ImportAsync(request));
        }

        /// <summary>
        /// Метод выгрузки структуры всего справочника
        /// </summary>
        /// <param name="dirType">Тип справочника</param>
        /// <returns>Ответ экспорта</returns>
        public async System.Threading.Tasks.Task<ExchangeExportResponse> ExportAllDirectoryAsync(System.Int16 dirType, System.Threading.CancellationToken cancellationToken = default)
        {
            // The Int16 is written into the path as a number, e.g. dirType 12 gives
            // ".../ExportAllDirectory/12". The response object is returned directly, without the
            // temporary-file download that the byte-returning exports use.
            var urlBuilder_ = _client.CreateURLBuilder($"/api/{ControllerName}/ExportAllDirectory/{dirType}");

            return await _client.ExecuteAsync<ExchangeExportResponse>(HttpMethod.Get,urlBuilder_.ToString(), cancellationToken);
        }

        public ExchangeExportResponse ExportAllDirectory(System.Int16 dirType)
        {
            return AsyncHelper.RunSync(async () => await ExportAllDirectoryAsync(dirType));
        }

        /// <summary>
        /// Both ExportDirectoryAsync overloads post to the same route and differ only in which
        /// DirectoryExchangeRequest list they fill: this one sets Keys, the other sets Ids.
        /// </summary>
        public async System.Threading.Tasks.Task<System.Byte[]> ExportDirectoryAsync(System.Int16 dirType, List<string> keys, System.Threading.CancellationToken cancellationToken = default)
        {
            var urlBuilder = _client.CreateURLBuilder($"/api/{ControllerName}/ExportDirectory/{dirType}");

            var request = new DirectoryExchangeRequest() { Keys = keys };

            // The POST returns a string, not the file contents; the next call passes it to
            // TempFS.DownloadAsync to fetch the bytes, and the same token can cancel both steps.
            var result = await _client.ExecuteAsync<string>(HttpMethod.Post, urlBuilder.ToString(), cancellationToken, request);

            return await _client.TempFS.DownloadAsync(result, cancellationToken);
        }

        public System.Byte[] ExportDirectory(System.Int16 dirType, List<string> keys)
        {
            return AsyncHelper.RunSync(async () => await ExportDirectoryAsync(dirType, keys));
        }

        /// <summary>
        /// With ids omitted this overload is chosen, so ExportDirectoryAsync(dirType) sends a
        /// request whose Ids is null. A bare null literal as the second argument does not compile,
        /// because both list overloads accept it.
        /// </summary>
        public async System.Threading.Tasks.Task<System.Byte[]> ExportDirectoryAsync(System.Int16 dirType, List<int>? ids = null, System.Threading.CancellationToken cancellationToken = default)
        {
            var urlBuilder = _client.CreateURLBuilder($"/api/{ControllerName}/ExportDirectory/{dirType}");

            var request = new DirectoryExchangeRequest() { Ids = ids };

            var result = await _client.ExecuteAsync<string>(HttpMethod.Post, urlBuilder.ToString(), cancellationToken, request);

            return await _client.TempFS.DownloadAsync(result, cancellationToken);
        }

        public System.Byte[] ExportDirectory(System.Int16 dirType, List<int>? ids = null)
        {
            return AsyncHelper.RunSync(async () => await ExportDirectoryAsync(dirType, ids));
        }

        /// <summary>
        /// Метод выгрузки экземпляра документа
        /// </summary>
        /// <param name="docType">Тип документа</param>
        /// <param name="docISN">Идентификатор документа</param>
        /// <returns>Ответ экспорта</returns>
        public async System.Threading.Tasks.Task<System.Byte[]> ExportDocumentAsync(System.Int16 docType, System.Guid docISN, System.Threading.CancellationToken cancellationToken = default)
        {
            // A single document is wrapped in a one-element list and sent through the list
            // overload, so both overloads share one route and request shape.
            List<DocumentExchangeRow> request = [
                new DocumentExchangeRow()
                {
                    DocType = docType,
                    ISN = docISN
                }];
            return await ExportDocumentAsync(request, cancellationToken);
        }

        public System.Byte[] ExportDocument(System.Int16 docType, System.Guid docISN)
        {
            return AsyncHelper.RunSync(async () => await ExportDocumentAsync(docType, docISN));
        }        /// <summary>
                 /// Метод выгрузки экземпляра документа
                 /// </summary>
                 /// <param name="documentExchanges">Документы на экспорт</param>
                 /// <returns>Ответ экспорта</returns>
        public async System.Threading.Tasks.Task<System.Byte[]> ExportDocumentAsync(List<DocumentExchangeRow> documentExchanges, System.Threading.CancellationToken cancellationToken = default)
        {
            var 
            urlBuilder_ = _client.CreateURLBuilder("/api/"+ControllerName+"/ExportDocument");

            // ToList copies the caller's list into the request, so later changes to that list do
            // not alter what is sent; a null list throws here before any request is made.
            var request = new DocumentExchangeRequest() { DocumentExchanges = documentExchanges.ToList() };
            var result = await _client.ExecuteAsync<string>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, request);

            return await _client.TempFS.DownloadAsync(result, cancellationToken);
        }

        public System.Byte[] ExportDocument(List<DocumentExchangeRow> request)
        {
            return AsyncHelper.RunSync(async () => await ExportDocumentAsync(request));
        }

        /// <summary>
        /// Метод выгрузки экземпляра документа arj-архив
        /// </summary>
        /// <param name="exchange">Параметры импорта-экспорта</param>
        /// <returns>Ответ экспорта</returns>
        public async System.Threading.Tasks.Task<System.Byte[]> ExportAsync(ExchangeBase exchange, System.Threading.CancellationToken cancellationToken = default)
        {
            // The exchange is serialized to JSON text with this instance's options and sent as the
            // Entity string, so the body carries JSON nested inside a string field. Serializing
            // with the declared type ExchangeBase writes derived-type members only as far as the
            // options' resolver provides them.
            var request = new ExchangeRequest()
            {
				Entity = System.Text.Json.JsonSerializer.Serialize<ExchangeBase>(exchange, _options)
            };

            var urlBuilder = _client.CreateURLBuilder("/api/"+ControllerName+"/Export");

            var response = await _client.ExecuteAsync<string>(System.Net.Http.HttpMethod.Post, urlBuilder.ToString(), cancellationToken, request);

            return await _client.TempFS.DownloadAsync(response, cancellationToken);
        }

        public System.Byte[] Export(ExchangeBase exchange)
        {
            return AsyncHelper.RunSync(async () => await ExportAsync(exchange));
        }

        /// <summary>
        /// Метод выгрузки экземпляра документа arj-архив
        /// </summary>
        /// <param name="exchange">Параметры импорта-экспорта</param>
        /// <returns>Ответ экспорта</returns>
        public async System.Threading.Tasks.Task<System.Byte[]> ExportAsync(System.Collections.Generic.List<QuataVik.SME.Client.Models.ExchangeBase> exchange, System.Threading.CancellationToken cancellationToken = default)
        {
            // Each item is serialized on its own and added as a separate string, so the server
            // gets one JSON text per entry. An empty list posts an empty Entity list, and a null
            // list throws in the loop.
            var request = new ExchangeListRequest() { Entity = [] };

            foreach (var item in exchange)
            {
                request.Entity.Add(System.Text.Json.JsonSerializer.Serialize<ExchangeBase>(item, _options));
            }

            // The list form posts to ExportList instead of Export, then downloads the resulting
            // file the same way.
            var urlBuilder = _client.CreateURLBuilder("/api/" + ControllerName + "/ExportList");

            var response = await _client.ExecuteAsync<string>(System.Net.Http.HttpMethod.Post, urlBuilder.ToString(), cancellationToken, request);

            return await _client.TempFS.DownloadAsync(response, cancellationToken);
        }

        public System.Byte[] Export(System.Collections.Generic.List<QuataVik.SME.Client.Models.ExchangeBase> exchange)
        {
            return AsyncHelper.RunSync(async () => await ExportAsync(exchange));
        }

        /// <meta category="Методы запроса данных" maintype="ExchangeController" />
        
        /// <summary>
        /// Метод выгрузки структуры всего дерева
        /// </summary>
        /// <param name="treeId">Тип дерева</param>
        /// <returns>Ответ экспорта</returns>
        public async System.Threading.Tasks.Task<ExchangeExportResponse> ExportAllTreeNodeAsync(System.String treeId, System.Threading.CancellationToken cancellationToken = default)
        {
            // treeId is appended to the path as given, e.g. "Main" gives
            // ".../ExportAllTreeNode/Main". As in ExportAllDirectoryAsync, the response object is
            // returned directly.
            var urlBuilder = _client.CreateURLBuilder("/api/"+ControllerName+"/ExportAllTreeNode/" + treeId);

            return await _client.ExecuteAsync<ExchangeExportResponse>(HttpMethod.Get, urlBuilder.ToString(), cancellationToken);
        }

        public ExchangeExportResponse ExportAllTreeNode(System.String treeId)
        {
            return AsyncHelper.RunSync(async () => await ExportAllTreeNodeAsync(treeId));
        }

        public async System.Threading.Tasks.Task<System.Byte[]> ExportTreeNodeAsync(System.String treeId, List<string> codes, System.Threading.CancellationToken cancellationToken = default)
        {
            var urlBuilder = _client.CreateURLBuilder("/api/" + ControllerName + "/ExportTreeNode/" + treeId);

            // Codes selects the nodes to export. The server's string result is then downloaded
            // from TempFS, as in the other byte-returning exports.
            var request = new TreeNodeExchangeRequest() { Codes = codes };
            var result = await _client.ExecuteAsync<string>(HttpMethod.Post, urlBuilder.ToString(), cancellationToken, request);

            return await _client.TempFS.DownloadAsync(result, cancellationToken);
        }

        /// <summary>
        /// The blocking call returns only after both steps, the POST and the download, have
        /// finished.
        /// </summary>
        public System.Byte[] ExportTreeNode(System.String treeId, List<string> codes) => 
            AsyncHelper.RunSync(async () => await ExportTreeNodeAsync(treeId, codes));
    }
}
