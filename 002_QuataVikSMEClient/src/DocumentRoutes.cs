/*
 * Wraps the server's document controller endpoints in pairs of async and blocking methods. Each
 * async method builds a URL under /api/{ControllerName}/ with the shared ApiClient and sends the
 * request; for document payloads it also converts between Document objects and the JSON strings
 * the server exchanges. All of that conversion goes through the one Options instance prepared in
 * the constructor. A derived class that overrides ControllerName or UpdateJsonSerializerOptions
 * therefore changes every URL built here and every document (de)serialization together. Most
 * blocking variants forward to their async counterparts through AsyncHelper.RunSync; creating
 * documents from selected rows runs through a data-processing request handler instead.
 */
using QuataVik.SME.Client.Models;
using QuataVik.SME.Client.Models.Documents;

using QuataVik.SME.Common;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Common.Models.DPR;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Serialization;
using System;
using QuataVik.SME.Client.JsonSerialization;
using System.Text;
using System.Net.Http;

namespace QuataVik.SME.Client;

/// <summary>
/// Client-side route set for one controller. Subclasses reuse every method unchanged and only swap
/// the controller segment of the URL or the JSON settings.
/// </summary>
public class DocumentRoutes
{
    /// <summary>
    /// Shared transport: it builds URLs and executes HTTP calls. It is also handed to the
    /// data-processing handler in CreateDocumentsFromSelectedRows.
    /// </summary>
    protected readonly ApiClient _client;
    /// <summary>
    /// Serializer settings used for every document JSON string this class reads or writes. Callers
    /// that serialize documents themselves should use these same options so the JSON matches what
    /// the server round-trips.
    /// </summary>
    public readonly JsonSerializerOptions Options;

    /// <summary>
    /// Route segment placed after /api/ in every URL built here. With the default value,
    /// CreateAsync(12) requests /api/Document/Create/12; an override changes all routes of a
    /// subclass at once.
    /// </summary>
    protected virtual string ControllerName => "Document";

    public DocumentRoutes(ApiClient client)
    {
        _client = client;
        // Starts from a clone of the common options, so the converter and resolver added below
        // stay on this instance and do not leak into other users of the factory's settings.
        Options = QuataVik.SME.Common.JsonSerializerFactory.CloneJsonOptions();
        Options.Converters.Add(new QuataVik.SME.Common.ObjectConverter());
        // The document type resolver replaces any resolver the cloned options carried, so document
        // types are resolved by it for every call on this instance.
        Options.TypeInfoResolver = new DocumentTypeResolver();
        // Runs last, after the converter and resolver are in place, so an override can see and
        // adjust the finished base setup. Because it is called from the base constructor, an
        // override runs before any derived constructor body and cannot rely on fields that body
        // sets.
        UpdateJsonSerializerOptions(Options);
    }

    /// <summary>
    /// Extension hook for subclasses, empty here. It receives the same object stored in Options, so
    /// changes made to it apply to all later calls.
    /// </summary>
    protected virtual void UpdateJsonSerializerOptions(JsonSerializerOptions options)
    {
    }

    /// <returns>Success</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    public System.Threading.Tasks.Task<short> GetDocTypeAsync(System.Guid isn, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
    {
        var urlBuilder_ = new System.Text.StringBuilder();
        // The Guid is formatted into the path with its default string form, for example
        // /api/Document/DocType/{isn}.
        urlBuilder_.Append(_client.CreateURLBuilder($"/api/{ControllerName}/DocType/{isn}").ToString());

        // The task from the client is returned without awaiting, so any ApiException surfaces when
        // the caller awaits it.
        return _client.ExecuteAsync<short>(System.Net.Http.HttpMethod.Get, urlBuilder_.ToString(), cancellationToken, null, null, "1.0");
    }

    /// <returns>Success</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    public short GetDocType(System.Guid isn)
{
        // Blocks on the async version; no cancellation token can be passed, so the default token
        // is used. The same holds for every blocking wrapper below that forwards through
        // AsyncHelper.RunSync.
        return AsyncHelper.RunSync(async () => await GetDocTypeAsync(isn));
    }

    /// <returns>Success</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    public int GetChildrenDocsCount(System.Guid isn)
    {
        return AsyncHelper.RunSync(async () => await GetChildrenDocsCountAsync(isn));
    }

    /// <returns>Success</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    public System.Threading.Tasks.Task<int> GetChildrenDocsCountAsync(System.Guid isn, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
    {
        var urlBuilder_ = new System.Text.StringBuilder();
        urlBuilder_.Append(_client.CreateURLBuilder($"/api/{ControllerName}/ChildrenDocsCount/{isn}").ToString());

        // The response body is read directly as an int count of child documents of the given
        // document.
        return _client.ExecuteAsync<int>(System.Net.Http.HttpMethod.Get, urlBuilder_.ToString(), cancellationToken, null, null, "1.0");
    }

    /// <returns>Success</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    public async System.Threading.Tasks.Task<T> CreateAsync<T>(short type, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
    {
        var urlBuilder_ = new System.Text.StringBuilder();
        // The short type code goes into the path, for example type 12 gives
        // /api/Document/Create/12.
        urlBuilder_.Append(_client.CreateURLBuilder($"/api/{ControllerName}/Create/{type}").ToString());

        // The response is read as a string holding a serialized document, not as a typed model.
        // That string is then deserialized a second time below with Options.
        string result = await _client.ExecuteAsync<string>(System.Net.Http.HttpMethod.Get, urlBuilder_.ToString(), cancellationToken, null, null, "1.0");
        // T is chosen by the caller. Deserialization into T must be compatible with the JSON the
        // server produced for this type code, or JsonSerializer throws.
        return System.Text.Json.JsonSerializer.Deserialize<T>((result), Options);
    }

    /// <returns>Success</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    public T Create<T>(short type)
    {
        return AsyncHelper.RunSync(async () => await CreateAsync<T>(type));
    }

    /// <returns>Success</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    public async System.Threading.Tasks.Task<QuataVik.SME.Common.Models.Documents.Document> CreateAsync(short type, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
    {
        var urlBuilder_ = new System.Text.StringBuilder();
        urlBuilder_.Append(_client.CreateURLBuilder($"/api/{ControllerName}/Create/{type}").ToString());

        string result = await _client.ExecuteAsync<string>(System.Net.Http.HttpMethod.Get, urlBuilder_.ToString(), cancellationToken, null, null, "1.0");
        // Same request as CreateAsync<T>, but the result is always read as the base Document type,
        // leaving subtype handling to the resolver in Options.
        return System.Text.Json.JsonSerializer.Deserialize<QuataVik.SME.Common.Models.Documents.Document>((result), Options);
    }

    /// <returns>Success</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    public QuataVik.SME.Common.Models.Documents.Document Create(short type)
    {
        return AsyncHelper.RunSync(async () => await CreateAsync(type));
    }

    /// <returns>Success</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    public async System.Threading.Tasks.Task<T> LoadAsync<T>(System.Guid isn, bool withoutAccessCheck = default, bool withoutGrids = default, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
    {
        var urlBuilder_ = new System.Text.StringBuilder();
        var query = new UrlQuery();
        // Both flags are always sent, even when false, so the server receives explicit values
        // rather than relying on its own defaults.
        query.Add("withoutAccessCheck", withoutAccessCheck);
        query.Add("withoutGrids", withoutGrids);
        // The document is addressed by its Guid directly under the controller segment, for example
        // /api/Document/{isn}?withoutAccessCheck=...&withoutGrids=....
        urlBuilder_.Append(_client.CreateURLBuilder($"/api/{ControllerName}/{isn}", query).ToString());

        // The server wraps the document in a response model. Only its JSONDocument string is used;
        // it is deserialized with Options into the requested type.
        var requestModel = await _client.ExecuteAsync<QuataVik.SME.Common.Models.Documents.DocumentLoadResponseModel>(System.Net.Http.HttpMethod.Get, urlBuilder_.ToString(), cancellationToken, null, null, "1.0");
        return System.Text.Json.JsonSerializer.Deserialize<T>((requestModel.JSONDocument), Options);
    }

    /// <returns>Success</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    public T Load<T>(System.Guid isn, bool withoutAccessCheck = default, bool withoutGrids = default)
    {
        return AsyncHelper.RunSync(async () => await LoadAsync<T>(isn, withoutAccessCheck, withoutGrids));
    }

    /// <returns>Success</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    public async System.Threading.Tasks.Task<QuataVik.SME.Common.Models.Documents.Document> LoadAsync(System.Guid isn, bool withoutAccessCheck = default, bool withoutGrids = default, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
    {
        var urlBuilder_ = new System.Text.StringBuilder();
        var query = new UrlQuery();
        query.Add("withoutAccessCheck", withoutAccessCheck);
        query.Add("withoutGrids", withoutGrids);
        urlBuilder_.Append(_client.CreateURLBuilder($"/api/{ControllerName}/{isn}", query).ToString());

        var requestModel = await _client.ExecuteAsync<QuataVik.SME.Common.Models.Documents.DocumentLoadResponseModel>(System.Net.Http.HttpMethod.Get, urlBuilder_.ToString(), cancellationToken, null, null, "1.0");
        // Same flow as LoadAsync<T>, but the result is typed as the base Document.
        return System.Text.Json.JsonSerializer.Deserialize<QuataVik.SME.Common.Models.Documents.Document>((requestModel.JSONDocument), Options);
    }

    /// <returns>Success</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    public QuataVik.SME.Common.Models.Documents.Document Load(System.Guid isn, bool withoutAccessCheck = default, bool withoutGrids = default)
    {
        return AsyncHelper.RunSync(async () => await LoadAsync(isn, withoutAccessCheck, withoutGrids));
    }

    /// <returns>Success</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    public async System.Threading.Tasks.Task<T> LoadAsync<T>(System.Guid isn, short docType, bool withoutAccessCheck = default, bool withoutGrids = default, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
    {
        var urlBuilder_ = new System.Text.StringBuilder();
        var query = new UrlQuery();
        // The type code is placed in the query string, while the Guid stays in the LoadByDocType
        // path segment.
        query.Add("docType", (int)docType);
        query.Add("withoutAccessCheck", withoutAccessCheck);
        query.Add("withoutGrids", withoutGrids);
        urlBuilder_.Append(_client.CreateURLBuilder($"/api/{ControllerName}/LoadByDocType/{isn}", query).ToString());

        var requestModel = await _client.ExecuteAsync<QuataVik.SME.Common.Models.Documents.DocumentLoadResponseModel>(System.Net.Http.HttpMethod.Get, urlBuilder_.ToString(), cancellationToken, null, null, "1.0");
        // Same unwrap-and-deserialize step as the other loads, so the JSONDocument string must be
        // valid for T.
        return System.Text.Json.JsonSerializer.Deserialize<T>((requestModel.JSONDocument), Options);
    }

    /// <returns>Success</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    public T Load<T>(System.Guid isn, short docType, bool withoutAccessCheck = default, bool withoutGrids = default)
    {
        return AsyncHelper.RunSync(async () => await LoadAsync<T>(isn, docType, withoutAccessCheck, withoutGrids));
    }

    /// <returns>Success</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    public async System.Threading.Tasks.Task<QuataVik.SME.Common.Models.Documents.Document> LoadAsync(System.Guid isn, short docType, bool withoutAccessCheck = default, bool withoutGrids = default, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
    {
        var urlBuilder_ = new System.Text.StringBuilder();
        var query = new UrlQuery();
        query.Add("docType", (int)docType);
        query.Add("withoutAccessCheck", withoutAccessCheck);
        query.Add("withoutGrids", withoutGrids);
        urlBuilder_.Append(_client.CreateURLBuilder($"/api/{ControllerName}/LoadByDocType/{isn}", query).ToString());

        var requestModel = await _client.ExecuteAsync<QuataVik.SME.Common.Models.Documents.DocumentLoadResponseModel>(System.Net.Http.HttpMethod.Get, urlBuilder_.ToString(), cancellationToken, null, null, "1.0");
        // Base-typed counterpart of the LoadByDocType overload above, with the same URL and query.
        return System.Text.Json.JsonSerializer.Deserialize<QuataVik.SME.Common.Models.Documents.Document>((requestModel.JSONDocument), Options);
    }

    /// <returns>Success</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    public QuataVik.SME.Common.Models.Documents.Document Load(System.Guid isn, short docType, bool withoutAccessCheck = default, bool withoutGrids = default)
    {
        return AsyncHelper.RunSync(async () => await LoadAsync(isn, docType, withoutAccessCheck, withoutGrids));
    }

    /// <returns>Success</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    public async System.Threading.Tasks.Task<QuataVik.SME.Common.Models.Documents.Document> LoadAsync(string? docNumber, short docType, bool withoutAccessCheck = default, bool withoutGrids = default, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
    {
        var urlBuilder_ = new System.Text.StringBuilder();
        var query = new UrlQuery();
        // Here the document is located by number and type rather than by Guid. Both values travel
        // in the query string of LoadByDocNumber and no path identifier is sent.
        query.Add("docNumber", docNumber, false);
        query.Add("docType", (int)docType);
        query.Add("withoutAccessCheck", withoutAccessCheck);
        query.Add("withoutGrids", withoutGrids);
        urlBuilder_.Append(_client.CreateURLBuilder($"/api/{ControllerName}/LoadByDocNumber", query).ToString());

        var requestModel = await _client.ExecuteAsync<QuataVik.SME.Common.Models.Documents.DocumentLoadResponseModel>(System.Net.Http.HttpMethod.Get, urlBuilder_.ToString(), cancellationToken, null, null, "1.0");
        // The number-based lookup unwraps the same response model as the Guid-based loads.
        return System.Text.Json.JsonSerializer.Deserialize<QuataVik.SME.Common.Models.Documents.Document>((requestModel.JSONDocument), Options);
    }

    /// <returns>Success</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    public QuataVik.SME.Common.Models.Documents.Document Load(string? docNumber, short docType, bool withoutAccessCheck = default, bool withoutGrids = default)
    {
        return AsyncHelper.RunSync(async () => await LoadAsync(docNumber, docType, withoutAccessCheck, withoutGrids));
    }

    /// <returns>Success</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    public async System.Threading.Tasks.Task<T> CreateCopyAsync<T>(System.Guid isn, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
    {
        var urlBuilder_ = new System.Text.StringBuilder();
        // The copy request is a GET carrying only the source Guid. The server builds the copy and
        // returns it in the same response model as a load.
        urlBuilder_.Append(_client.CreateURLBuilder($"/api/{ControllerName}/CreateCopy/{isn}").ToString());

        var requestModel = await _client.ExecuteAsync<QuataVik.SME.Common.Models.Documents.DocumentLoadResponseModel>(System.Net.Http.HttpMethod.Get, urlBuilder_.ToString(), cancellationToken, null, null, "1.0");
        // The returned copy is deserialized into T exactly like a loaded document.
        return System.Text.Json.JsonSerializer.Deserialize<T>((requestModel.JSONDocument), Options);
    }

    /// <returns>Success</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    public T CreateCopy<T>(System.Guid isn)
    {
        return AsyncHelper.RunSync(async () => await CreateCopyAsync<T>(isn));
    }

    /// <returns>Success</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    public async System.Threading.Tasks.Task<QuataVik.SME.Common.Models.Documents.Document> CreateCopyAsync(System.Guid isn, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
    {
        var urlBuilder_ = new System.Text.StringBuilder();
        urlBuilder_.Append(_client.CreateURLBuilder($"/api/{ControllerName}/CreateCopy/{isn}").ToString());

        var requestModel = await _client.ExecuteAsync<QuataVik.SME.Common.Models.Documents.DocumentLoadResponseModel>(System.Net.Http.HttpMethod.Get, urlBuilder_.ToString(), cancellationToken, null, null, "1.0");
        // Base-typed counterpart of CreateCopyAsync<T>, using the same URL and unwrap step.
        return System.Text.Json.JsonSerializer.Deserialize<QuataVik.SME.Common.Models.Documents.Document>((requestModel.JSONDocument), Options);
    }

    /// <returns>Success</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    public QuataVik.SME.Common.Models.Documents.Document CreateCopy(System.Guid isn)
    {
        return AsyncHelper.RunSync(async () => await CreateCopyAsync(isn));
    }

    /// <returns>Success</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    public async System.Threading.Tasks.Task<DocumentStoreResponseModel<T>> StoreAsync<T>(DocumentStoreRequestModel<T> requestModel, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
         where T : QuataVik.SME.Common.Models.Documents.Document , new()
    {
        var urlBuilder_ = new System.Text.StringBuilder();
        // Both Store overloads post to the same Store route; they differ only in how the result is
        // typed.
        urlBuilder_.Append(_client.CreateURLBuilder($"/api/{ControllerName}/Store").ToString());

        // The typed request is flattened into the wire model. The document becomes a JSON string,
        // while ReturnDocument, StoreRequest and ThrowException are copied as they are.
        var _req = new QuataVik.SME.Common.Models.Documents.DocumentStoreRequestModel
        {
            ReturnDocument = requestModel.ReturnDocument,
            StoreRequest = requestModel.StoreRequest,
            JSONDocument = System.Text.Json.JsonSerializer.Serialize<QuataVik.SME.Common.Models.Documents.Document>(requestModel.Document, Options),
            ThrowException = requestModel.ThrowException
        };

        // The request model is sent as the POST body. The response carries exceptions, warnings
        // and an optional JSON string of the stored document.
        var resp = await _client.ExecuteAsync<QuataVik.SME.Common.Models.Documents.DocumentStoreResponseModel>(System.Net.Http.HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, _req, null, "1.0");

        //Кастим в generic результат
        var llresult = new DocumentStoreResponseModel<T>
        {
            Exceptions = resp.Exceptions,
            Warnings = resp.Warnings
        };
        // When the response carries no JSON, Document stays at its default instead of being
        // deserialized. Exceptions and Warnings are returned either way, so callers must inspect
        // them rather than rely on an ApiException.
        if (resp.JSONDocument is not null)
            llresult.Document = System.Text.Json.JsonSerializer.Deserialize<T>(resp.JSONDocument, Options);
        return llresult;
    }

    /// <returns>Success</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    public DocumentStoreResponseModel<T> Store<T>(DocumentStoreRequestModel<T> requestModel)
         where T : QuataVik.SME.Common.Models.Documents.Document , new()
    {
        return AsyncHelper.RunSync(async () => await StoreAsync<T>(requestModel));
    }

    /// <returns>Success</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    public async System.Threading.Tasks.Task<DocumentStoreResponseModelBase> StoreAsync(DocumentStoreRequestModelBase requestModel, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
    {
        var urlBuilder_ = new System.Text.StringBuilder();
        urlBuilder_.Append(_client.CreateURLBuilder($"/api/{ControllerName}/Store").ToString());

        // Same flattening as the generic Store; the untyped request model exposes the same four
        // fields.
        var _req = new QuataVik.SME.Common.Models.Documents.DocumentStoreRequestModel
        {
            ReturnDocument = requestModel.ReturnDocument,
            StoreRequest = requestModel.StoreRequest,
            JSONDocument = System.Text.Json.JsonSerializer.Serialize<QuataVik.SME.Common.Models.Documents.Document>(requestModel.Document, Options),
            ThrowException = requestModel.ThrowException
        };

        var resp = await _client.ExecuteAsync<QuataVik.SME.Common.Models.Documents.DocumentStoreResponseModel>(System.Net.Http.HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, _req, null, "1.0");

        // The result keeps the base model type, so a returned document is deserialized as Document
        // rather than a caller-chosen subtype.
        var llresult = new DocumentStoreResponseModelBase
        {
            Exceptions = resp.Exceptions,
            Warnings = resp.Warnings
        };
        // A missing JSON document leaves Document unset, matching the generic overload.
        if (resp.JSONDocument is not null)
            llresult.Document = System.Text.Json.JsonSerializer.Deserialize<QuataVik.SME.Common.Models.Documents.Document>(resp.JSONDocument, Options);
        return llresult;
    }

    /// <returns>Success</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    public DocumentStoreResponseModelBase Store(DocumentStoreRequestModelBase requestModel)
    {
        return AsyncHelper.RunSync(async () => await StoreAsync(requestModel));
    }

    /// <exception cref="ApiException">A server side error occurred.</exception>
    public System.Threading.Tasks.Task CancelStoreAsync<T>(DocumentStoreRequestModel<T> requestModel, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
         where T : QuataVik.SME.Common.Models.Documents.Document , new()
    {
        var urlBuilder_ = new System.Text.StringBuilder();
        urlBuilder_.Append(_client.CreateURLBuilder($"/api/{ControllerName}/CancelStore").ToString());

        // Only StoreRequest and the serialized document are filled in. ReturnDocument and
        // ThrowException keep the wire model's defaults for this call.
        var _req = new QuataVik.SME.Common.Models.Documents.DocumentStoreRequestModel
        {
            StoreRequest = requestModel.StoreRequest,
            JSONDocument = System.Text.Json.JsonSerializer.Serialize<QuataVik.SME.Common.Models.Documents.Document>(requestModel.Document, Options),
        };

        // The untyped ExecuteAsync is used, so no response body is read and the task completes
        // with no value.
        return _client.ExecuteAsync(System.Net.Http.HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, _req, null, "1.0");
    }

    /// <exception cref="ApiException">A server side error occurred.</exception>
    public void CancelStore<T>(DocumentStoreRequestModel<T> requestModel)
         where T : QuataVik.SME.Common.Models.Documents.Document , new()
    {
        // The blocking wrapper discards no result because CancelStoreAsync returns a plain Task.
        AsyncHelper.RunSync(async () => await CancelStoreAsync<T>(requestModel));
    }

    /// <returns>Success</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    public System.Threading.Tasks.Task<DocumentDeleteResponseModel> DeleteAsync(System.Guid isn, DocumentDeleteRequestModel request, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
    {
        var urlBuilder_ = new System.Text.StringBuilder();
        // Delete shares the Guid-only route with Load; the HTTP method alone tells the two apart
        // on this URL.
        urlBuilder_.Append(_client.CreateURLBuilder($"/api/{ControllerName}/{isn}").ToString());

        // A DELETE request here carries a body: the delete request model is sent along with the
        // Guid in the path.
        return _client.ExecuteAsync<DocumentDeleteResponseModel>(System.Net.Http.HttpMethod.Delete, urlBuilder_.ToString(), cancellationToken, request, null, "1.0");
    }

    /// <returns>Success</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    public DocumentDeleteResponseModel Delete(System.Guid isn, DocumentDeleteRequestModel request)
    {
        return AsyncHelper.RunSync(async () => await DeleteAsync(isn, request));
    }

    /// <returns>Success</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    public bool ValidateDelete(System.Guid isn, DocumentValidateDeleteRequestModel requestModel)
    {
        return AsyncHelper.RunSync(async () => await ValidateDeleteAsync(isn, requestModel));
    }

    /// <returns>Success</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    public async System.Threading.Tasks.Task<bool> ValidateDeleteAsync(System.Guid isn, DocumentValidateDeleteRequestModel requestModel, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
    {
        var urlBuilder_ = new System.Text.StringBuilder();
        // The Guid goes in the path and the validation options go in the POST body. The result is
        // a bool read directly from the response.
        urlBuilder_.Append(_client.CreateURLBuilder($"/api/{ControllerName}/ValidateDelete/{isn}").ToString());

        return await _client.ExecuteAsync<bool>(System.Net.Http.HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, requestModel, null, "1.0");
    }

    /// <returns>Success</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    public System.Threading.Tasks.Task ChangeDocStateAsync(System.Guid isn, byte state, bool regenerateEntries, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
    {
        var urlBuilder_ = new System.Text.StringBuilder();
        var query = new UrlQuery();
        query.Add("regenerateEntries", regenerateEntries);
        // The target state byte is a second path segment and regenerateEntries goes in the query.
        // For example, state 3 with regenerateEntries true gives
        // /api/Document/ChangeDocState/{isn}/3?regenerateEntries=true.
        urlBuilder_.Append(_client.CreateURLBuilder($"/api/{ControllerName}/ChangeDocState/{isn}/{state}", query).ToString());

        // No response body is read, so success is signalled only by the task completing without an
        // ApiException.
        return _client.ExecuteAsync(System.Net.Http.HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, null, null, "1.0");
    }

    /// <returns>Success</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    public void ChangeDocState(System.Guid isn, byte state, bool regenerateEntries)
    {
        AsyncHelper.RunSync(async () => await ChangeDocStateAsync(isn, state, regenerateEntries));
    }

    /// <returns>Success</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    public System.Threading.Tasks.Task<System.Collections.Generic.KeyValuePair<string,DocNumOfferSource>> GetNextDocNumAsync(short docType, string? relatedInfo, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
    {
        var urlBuilder_ = new System.Text.StringBuilder();
        // The URL ends in a trailing slash after the type code. That form is kept as is because
        // the server route must accept it.
        urlBuilder_.Append(_client.CreateURLBuilder($"/api/{ControllerName}/GetNextDocNum/{docType}/").ToString());

        // relatedInfo is sent as the POST body and may be null. The response pairs a number string
        // with a DocNumOfferSource value.
        return _client.ExecuteAsync<System.Collections.Generic.KeyValuePair<string, DocNumOfferSource>>(System.Net.Http.HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, relatedInfo, null, "1.0");
    }

    /// <returns>Success</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    public System.Collections.Generic.KeyValuePair<string,DocNumOfferSource> GetNextDocNum(short docType, string? relatedInfo)
    {
        return AsyncHelper.RunSync(async () => await GetNextDocNumAsync(docType, relatedInfo));
    }

    /// <returns>Success</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    public System.Threading.Tasks.Task<byte[]> GetActualTSAsync(System.Guid isn, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
    {
        var urlBuilder_ = new System.Text.StringBuilder();
        // This path also ends with a slash. The body is read as a byte array and returned without
        // interpretation.
        urlBuilder_.Append(_client.CreateURLBuilder($"/api/{ControllerName}/GetActualTS/{isn}/").ToString());

        return _client.ExecuteAsync<byte[]>(System.Net.Http.HttpMethod.Get, urlBuilder_.ToString(), cancellationToken, null, null, "1.0");
    }

    /// <returns>Success</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    public byte[] GetActualTS(System.Guid isn)
    {
        return AsyncHelper.RunSync(async () => await GetActualTSAsync(isn));
    }

    /// <exception cref="ApiException">A server side error occurred.</exception>
    public System.Threading.Tasks.Task WriteLogAsync(System.Guid isn, DocumentWriteLogRequestModel request, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
    {
        var urlBuilder_ = new System.Text.StringBuilder();
        urlBuilder_.Append(_client.CreateURLBuilder($"/api/{ControllerName}/WriteLog/{isn}").ToString());

        // The log request is posted and no response body is read.
        return _client.ExecuteAsync(System.Net.Http.HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, request, null, "1.0");
    }

    /// <exception cref="ApiException">A server side error occurred.</exception>
    public void WriteLog(System.Guid isn, DocumentWriteLogRequestModel request)
    {
        AsyncHelper.RunSync(async () => await WriteLogAsync(isn, request));
    }

    /// <exception cref="ApiException">A server side error occurred.</exception>
    public System.Threading.Tasks.Task<byte[]> EditFieldsAsync(System.Guid isn, DocumentEditFieldsRequestModel request, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
    {
        var urlBuilder_ = new System.Text.StringBuilder();
        urlBuilder_.Append(_client.CreateURLBuilder($"/api/{ControllerName}/EditFields/{isn}").ToString());

        // The edited fields go in the POST body. Like GetActualTSAsync, this returns a raw byte
        // array taken from the response.
        return _client.ExecuteAsync<byte[]>(System.Net.Http.HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, request, null, "1.0");
    }

    /// <exception cref="ApiException">A server side error occurred.</exception>
    public byte[] EditFields(System.Guid isn, DocumentEditFieldsRequestModel request)
    {
        return AsyncHelper.RunSync(async () => await EditFieldsAsync(isn, request));
    }

    /// <returns>Success</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    public System.Guid GetDocIsnByNumber(string? docNumber, short docType)
    {
        return AsyncHelper.RunSync(async () => await GetDocIsnByNumberAsync(docNumber, docType));
    }

    /// <returns>Success</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    public System.Threading.Tasks.Task<System.Guid> GetDocIsnByNumberAsync(string? docNumber, short docType, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
    {
        var urlBuilder_ = new System.Text.StringBuilder();
        var query = new UrlQuery();
        // Number and type are sent in the query string in the same way as the LoadByDocNumber
        // overload. The response is read as a Guid.
        query.Add("docNumber", docNumber, false);
        query.Add("docType", (int)docType);
        urlBuilder_.Append(_client.CreateURLBuilder($"/api/{ControllerName}/GetDocIsnByNumber", query).ToString());

        return _client.ExecuteAsync<System.Guid>(System.Net.Http.HttpMethod.Get, urlBuilder_.ToString(), cancellationToken, null, null, "1.0");
    }

    /// <returns>Success</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    public bool ExistsDocByISN(System.Guid isn, bool includeDeleted = default)
    {
        return AsyncHelper.RunSync(async () => await ExistsDocByISNAsync(isn, includeDeleted));
    }

    /// <returns>Success</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    public System.Threading.Tasks.Task<bool> ExistsDocByISNAsync(System.Guid isn, bool includeDeleted = default, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
    {
        var urlBuilder_ = new System.Text.StringBuilder();
        var query = new UrlQuery();
        // Unlike the other Guid-based routes, here the Guid travels in the query string rather
        // than in the path.
        query.Add("isn", isn);
        // includeDeleted is always sent, so a false default still reaches the server explicitly.
        query.Add("includeDeleted", includeDeleted);
        urlBuilder_.Append(_client.CreateURLBuilder($"/api/{ControllerName}/ExistsDocByISN", query).ToString());

        return _client.ExecuteAsync<bool>(System.Net.Http.HttpMethod.Get, urlBuilder_.ToString(), cancellationToken, null, null, "1.0");
    }

    /// <returns>Success</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    public System.Collections.Generic.List<System.Guid> GetChildrenDocISNs(System.Collections.Generic.List<System.Guid> isns, System.Collections.Generic.List<short>? childDocTypes = default)
    {
        // Both lists are passed through unchanged. A null childDocTypes reaches the server as a
        // null property of the request body.
        var request = new QuataVik.SME.Common.Models.ChildrenDocISNsRequest
        {
            DocISNs = isns,
            ChildDocTypes = childDocTypes
        };

        var urlBuilder_ = new System.Text.StringBuilder();
        urlBuilder_.Append(_client.CreateURLBuilder($"/api/{ControllerName}/GetChildrenDocISNs").ToString());

        // This method has no async counterpart: it calls the client's synchronous Execute
        // directly, with no cancellation token.
        return _client.Execute<System.Collections.Generic.List<System.Guid>>(System.Net.Http.HttpMethod.Post, urlBuilder_.ToString(), request, null, "1.0");
    }

    /// <returns>Success</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    public System.Collections.Generic.List<System.Guid> GetParentDocISNs(System.Collections.Generic.List<System.Guid> isns, System.Collections.Generic.List<short>? parentDocTypes = default)
    {
        // Mirror of GetChildrenDocISNs for the parent direction, with a null parentDocTypes passed
        // through unchanged.
        var request = new QuataVik.SME.Common.Models.ParentDocISNsRequest
        {
            DocISNs = isns,
            ParentDocTypes = parentDocTypes
        };

        var urlBuilder_ = new System.Text.StringBuilder();
        urlBuilder_.Append(_client.CreateURLBuilder($"/api/{ControllerName}/GetParentDocISNs").ToString());

        // Also a direct synchronous call, with the same POST-body shape as the children query.
        return _client.Execute<System.Collections.Generic.List<System.Guid>>(System.Net.Http.HttpMethod.Post, urlBuilder_.ToString(), request, null, "1.0");
    }

    /// <summary>
    /// Produces the same JSON string format that StoreAsync sends, because it uses the shared
    /// Options.
    /// </summary>
    public string GetJSONDocument(QuataVik.SME.Common.Models.Documents.Document document)
    {
        // The argument's static type is Document, so the serializer is invoked for Document, just
        // as in the generic overload below.
        return System.Text.Json.JsonSerializer.Serialize(document, Options);
    }

    /// <summary>
    /// Accepts any Document subtype but serializes it through the Document type argument, so the
    /// output matches the non-generic overload for the same object.
    /// </summary>
    public string GetJSONDocument<T>(T document)
          where T : QuataVik.SME.Common.Models.Documents.Document , new()
    {
        return System.Text.Json.JsonSerializer.Serialize<QuataVik.SME.Common.Models.Documents.Document>(document, Options);
    }


    public QuataVik.SME.Client.Models.CreateDocumentResponseModel CreateDocumentsFromSelectedRows<T, P>(CreateDocumentFromSelectedRowsRequest<T, P> request, string dprName)
    {
        // A new handler is created on every call, sharing only the ApiClient with this instance.
        var handler = new QuataVik.SME.Client.DPR.DataProcessingRequestHandler(this._client);
        // The request goes out as a data-processing request of kind Other under the given dprName.
        // The call returns a success flag together with the typed response.
        var (lResult, lResponse) = handler.Execute<CreateDocumentFromSelectedRowsRequest<T, P>, CreateDocumentFromSelectedRowsResponse>(DPRType.Other, dprName, request, true);

        // When the handler reports failure, no decoding is attempted and the response is not
        // inspected.
        if (!lResult)
        {
            // An empty model is returned, so counts and lists stay at whatever defaults the model
            // type gives them. Callers cannot tell a failed run from one that produced nothing.
            return new QuataVik.SME.Client.Models.CreateDocumentResponseModel();
        }

        // On success the raw response is converted so its JSON documents become Document objects.
        return BuildCreateDocumentResponse(lResponse);
    }

    /// <summary>
    /// Public so a caller that already holds a CreateDocumentFromSelectedRowsResponse can decode it
    /// without running the request again.
    /// </summary>
    public QuataVik.SME.Client.Models.CreateDocumentResponseModel BuildCreateDocumentResponse(CreateDocumentFromSelectedRowsResponse result)
    {
        // Counts, the per-type breakdown and the exception list are copied by reference from the
        // server response; only the documents are rebuilt.
        var response = new QuataVik.SME.Client.Models.CreateDocumentResponseModel
        {
            CreatedDocsCount = result.CreatedDocsCount,
            EditedDocsCount = result.EditedDocsCount,
            CreatedDocsCountByType = result.CreatedDocsCountByType,
            Exceptions = result.Exceptions,
            Documents = new List<QuataVik.SME.Common.Models.Documents.Document>()
        };

        // JSONDocuments must not be null, because foreach over null throws. An empty collection
        // yields an empty Documents list.
        foreach (string item in result.JSONDocuments)
        {
            // Each string is decoded with the shared Options in the order received, so Documents
            // keeps the server's order. A malformed entry throws and stops the whole conversion.
            response.Documents.Add(System.Text.Json.JsonSerializer.Deserialize<QuataVik.SME.Common.Models.Documents.Document>(item, Options));
        }

        // The returned model owns a fresh Documents list, while the other collections are shared
        // with the input response.
        return response;
    }

}
