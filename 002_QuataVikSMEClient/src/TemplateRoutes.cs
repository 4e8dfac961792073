/*
 * Calls the server's Template controller to load, store, copy, delete, import and export document
 * templates and to list cached template rows. Most methods put their arguments into a UrlQuery,
 * build the URL from ControllerName plus the action, and hand it to the shared ApiClient. Only
 * Store and ImportFile send a body. Every method except ImportFile has an async form and a sync
 * twin run through AsyncHelper.RunSync; ImportFile is sync-only and calls the client's Execute
 * directly. ExportPrintModelDefinitionAsync chains two requests: it gets a temporary file id here,
 * then downloads the bytes through the client's TempFS routes.
 */
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Common.Models.Directories;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace QuataVik.SME.Client
{
    public class TemplateRoutes
    {
        private readonly ApiClient _client;

        /// <summary>
        /// Virtual, so a derived class can move every route at once. With this default, Load goes
        /// to /api/Template/Load.
        /// </summary>
        protected virtual string ControllerName => "Template";

        public TemplateRoutes(ApiClient client)
        {
            _client = client;
        }

        public System.Threading.Tasks.Task<QuataVik.SME.Common.Models.Directories.Template> LoadAsync(System.String code, System.Threading.CancellationToken cancellationToken = default)
        {
            var query = new UrlQuery();
            query.Add("code", code, false);
            var urlBuilder_ = _client.CreateURLBuilder($"/api/{ControllerName}/Load", query);
            // GET with no body: the template code travels only in the query string.
            return _client.ExecuteAsync<QuataVik.SME.Common.Models.Directories.Template>(HttpMethod.Get, urlBuilder_.ToString(), cancellationToken);
        }

        public Template Load(string code)
        {
            return AsyncHelper.RunSync(async () =>
                await LoadAsync(code));
        }

        public System.Threading.Tasks.Task<System.Byte[]> ExportFileAsync(
            System.String name, 
            System.String templateType, 
            System.Threading.CancellationToken cancellationToken = default)
        {
            var query = new UrlQuery();
            query.Add("name", name, false);
            query.Add("templateType", templateType, false);
            var urlBuilder_ = _client.CreateURLBuilder($"/api/{ControllerName}/ExportFile", query);
            // Uses PUT rather than GET, with no body, and reads the response as a byte array.
            return _client.ExecuteAsync<System.Byte[]>(HttpMethod.Put, urlBuilder_.ToString(), cancellationToken);
        }

        public byte[] ExportFile(string name, string templateType)
        {
            return AsyncHelper.RunSync(async () => 
                await ExportFileAsync(name, templateType));
        }

        public void ImportFile(
            System.String name, 
            System.String templateType, 
            System.String fileName, 
            System.Byte[] fileContent)
        {
            // name and templateType travel in the query string, while the file name and content
            // travel in the POST body below.
            var query = new UrlQuery();
            query.Add("name", name, false);
            query.Add("templateType", templateType, false);

            QuataVik.SME.Common.Models.FileImportRequest request = new FileImportRequest()
            {
                Name = fileName,
                Content = fileContent,
            };

            var urlBuilder_ = _client.CreateURLBuilder($"/api/{ControllerName}/ImportFile", query);
            // Blocking call with no cancellation token; this action has no async form in this
            // class.
            _client.Execute(HttpMethod.Post, urlBuilder_.ToString(), request);
        }

        public Task<List<TemplateCacheRowShort>> GetTemplatesCacheAsync(
            short docType, 
            string fileExtension = null, 
            CancellationToken cancellationToken = default)
        {
            var query = new UrlQuery();
            // docType is a short and is cast to int before it is added to the query.
            query.Add("docType", (int)docType);
            query.Add("fileExtension", fileExtension, false);
            var urlBuilder_ = _client.CreateURLBuilder($"/api/{ControllerName}/GetTemplatesCache", query);
            return _client.ExecuteAsync<List<TemplateCacheRowShort>>(HttpMethod.Get, urlBuilder_.ToString(), cancellationToken);
        }

        public List<TemplateCacheRowShort> GetTemplatesCache(short docType, string fileExtension = null)
        {
            return AsyncHelper.RunSync(async () =>
                await GetTemplatesCacheAsync(docType, fileExtension));
        }

        public Task<List<TemplateCacheRowShort>> GetTemplatesCacheByDocISNAsync(
            Guid docISN, 
            string fileExtension = null,
            CancellationToken cancellationToken = default)
        {
            var query = new UrlQuery();
            query.Add("docISN", docISN);
            query.Add("fileExtension", fileExtension, false);
            var urlBuilder_ = _client.CreateURLBuilder($"/api/{ControllerName}/GetTemplatesCacheByDocISN", query);
            // Same action shape as GetTemplatesCacheAsync, but the templates are selected by
            // document ISN instead of by document type.
            return _client.ExecuteAsync<List<TemplateCacheRowShort>>(HttpMethod.Get, urlBuilder_.ToString(), cancellationToken);
        }

        public List<TemplateCacheRowShort> GetTemplatesCacheByDocISN(Guid docISN, string fileExtension = null)
        {
            return AsyncHelper.RunSync(async () =>
                await GetTemplatesCacheByDocISNAsync(docISN, fileExtension));
        }

        public System.Threading.Tasks.Task CopyFileAsync(
            System.String source,
            System.String destination,
            System.String templateType,
            System.Threading.CancellationToken cancellationToken = default)
        {
            var query = new UrlQuery();
            query.Add("source", source, false);
            query.Add("destination", destination, false);
            query.Add("templateType", templateType, false);
            var urlBuilder_ = _client.CreateURLBuilder($"/api/{ControllerName}/CopyFile", query);
            // PUT with no body: source, destination and templateType all travel in the query
            // string.
            return _client.ExecuteAsync(HttpMethod.Put, urlBuilder_.ToString(), cancellationToken);
        }

        public void CopyFile(string source, string destination, string templateType)
        {
            AsyncHelper.RunSync(async () =>
                await CopyFileAsync(source, destination, templateType));
        }

        public async Task<Template> StoreAsync(Template request, CancellationToken cancellationToken = default)
        {
            var urlBuilder_ = _client.CreateURLBuilder($"/api/{ControllerName}/Store");
            // Unlike the other methods, this one awaits the call itself. The whole Template is the
            // POST body, and the Template the server returns is passed back.
            return await _client.ExecuteAsync<Template>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, request);
        }

        public Template Store(Template request)
        {
            return AsyncHelper.RunSync(async () =>
                await StoreAsync(request));
        }

        public System.Threading.Tasks.Task DeleteAsync(System.String code,
            System.Threading.CancellationToken cancellationToken = default)
        {
            var query = new UrlQuery();
            query.Add("code", code, false);
            var urlBuilder_ = _client.CreateURLBuilder($"/api/{ControllerName}/Delete", query);
            // The template is identified only by its code, sent in the query string with an HTTP
            // DELETE.
            return _client.ExecuteAsync(HttpMethod.Delete, urlBuilder_.ToString(), cancellationToken);
        }

        public void Delete(string code)
        {
            AsyncHelper.RunSync(async () =>
                await DeleteAsync(code));
        }

        public async Task<byte[]> ExportPrintModelDefinitionAsync(
            System.String docType,
            System.String fileName,
            System.Threading.CancellationToken cancellationToken = default)
        {
            var query = new UrlQuery();
            query.Add("docType", docType, false);
            var urlBuilder_ = _client.CreateURLBuilder($"/api/{ControllerName}/ExportPrintModelDefinition", query);
            // First request: the server answers with a string id for a temporary file, not with
            // the file bytes.
            string tempFileId = await _client.ExecuteAsync<string>(HttpMethod.Get, urlBuilder_.ToString(), cancellationToken);

            // Second request: the id goes to the client's TempFS download. The same cancellation
            // token covers both steps, so cancelling stops either one.
            return await _client.TempFS.DownloadAsync(tempFileId, cancellationToken);
        }

        public byte[] ExportPrintModelDefinition(string docType, string fileName)
        {
            // Blocks on both chained requests with no cancellation token.
            return AsyncHelper.RunSync(async () =>
                await ExportPrintModelDefinitionAsync(docType, fileName));
        }
    }
}
