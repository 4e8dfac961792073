/*
 * Turns calls on one server controller into typed requests sent through an ApiClient. The route
 * segment comes from the overridable ControllerName, so a subclass can point the same methods at
 * another controller. Directory documents cross the wire as JSON strings nested inside request or
 * response models. Those strings are written and read with one per-instance JsonSerializerOptions
 * built in the constructor. Most operations come as an async method, which builds a URL with the
 * client's URL builder, executes it and maps the result, paired with a blocking variant that runs
 * it through AsyncHelper.RunSync.
 */
namespace QuataVik.SME.Client;

using System.Net.Http;
using System.Text.Json;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Models.Directories;
using global::QuataVik.SME.Common.Models.Common;
using QuataVik.SME.Client.Models.Directories;
using DirectoryDeleteRequestModel = QuataVik.SME.Client.Models.Directories.DirectoryDeleteRequestModel;

/// <summary>
/// Subclasses customise it only through ControllerName and UpdateJsonSerializerOptions; every route
/// and mapping below stays shared.
/// </summary>
public class DirectoryRoutes
{
    /// <summary>
    /// Shared with subclasses; every URL below is built and every request is executed through this
    /// one client instance.
    /// </summary>
    protected readonly ApiClient _client;
    /// <summary>
    /// Set up once in the constructor and used for directory documents only; the grid-row methods
    /// serialize with default settings instead.
    /// </summary>
    private readonly JsonSerializerOptions _options;

    /// <summary>
    /// Becomes the second path segment of every URL, e.g. the default gives /api/Directory/Create/3
    /// for type 3.
    /// </summary>
    protected virtual string ControllerName => "Directory";

    public DirectoryRoutes(ApiClient client)
    {
        _client = client;
        _options = JsonSerializerFactory.CloneJsonOptions();
        // The converter and resolver are added before the hook below runs, so an override of
        // UpdateJsonSerializerOptions sees them and can change or extend them.
        _options.Converters.Add(new ObjectConverter());
        _options.TypeInfoResolver = new JsonSerialization.DirectoryTypeResolver();
        // This virtual call runs before a derived class's constructor body, so an override must
        // not rely on state that constructor sets. System.Text.Json makes options read-only once
        // they are first used, so all changes have to happen here.
        UpdateJsonSerializerOptions(_options);
    }

    /// <summary>
    /// Empty by default; it is the only point at which a subclass can alter the serializer options.
    /// </summary>
    protected virtual void UpdateJsonSerializerOptions(JsonSerializerOptions options) { }

    public async Task<T> CreateAsync<T>(short type, CancellationToken cancellationToken = default)
    {
        // The short type is formatted into the path as a number, e.g. 12 gives .../Create/12. The
        // reply is the new document as plain JSON text rather than a load model, so it is read as
        // a string and deserialized directly.
        var urlBuilder_ = _client.CreateURLBuilder($"/api/{ControllerName}/Create/{type}");

        var result_ = await _client.ExecuteAsync<string>(HttpMethod.Get, urlBuilder_.ToString(), cancellationToken);
        // JsonSerializer.Deserialize throws on a null string, so a reply with no text fails here
        // rather than returning default.
        return JsonSerializer.Deserialize<T>(result_, _options);
    }
    public T Create<T>(short type)
    {
        // Passes no cancellation token, so the blocking call cannot be cancelled.
        return AsyncHelper.RunSync(async () => await CreateAsync<T>(type));
    }

    /// <summary>
    /// Same request as CreateAsync&lt;T&gt;, fixed to the Directory base type; JSON null in the
    /// reply yields null.
    /// </summary>
    public async Task<Directory?> CreateAsync(short type, CancellationToken cancellationToken = default)
    {
        var urlBuilder_ = _client.CreateURLBuilder($"/api/{ControllerName}/Create/{type}");

        var result_ = await _client.ExecuteAsync<string>(HttpMethod.Get, urlBuilder_.ToString(), cancellationToken);
        return JsonSerializer.Deserialize<Directory>(result_, _options);
    }
    public Directory? Create(short type)
    {
        return AsyncHelper.RunSync(async () => await CreateAsync(type));
    }

    public T Load<T>(short directoryType, int id, bool withoutAccessCheck = false, bool throwExceptionIfDoesNotExist = true)
    {
        // Blocks on the async overload with the default token.
        return AsyncHelper.RunSync(async () => await LoadAsync<T>(directoryType, id, withoutAccessCheck, throwExceptionIfDoesNotExist));
    }
    public async Task<T> LoadAsync<T>(short directoryType, int id, bool withoutAccessCheck = false, bool throwExceptionIfDoesNotExist = true, CancellationToken cancellationToken = default)
    {
        // Both flags travel as query values; throwExceptionIfDoesNotExist is sent only by the
        // generic load overloads.
        var urlQuery = new UrlQuery()
            .Add(nameof(withoutAccessCheck), withoutAccessCheck)
            .Add("throwExceptionIfDoesNotExist", throwExceptionIfDoesNotExist);
        var urlBuilder_ = _client.CreateURLBuilder($"/api/{ControllerName}/LoadById/{directoryType}/{id}", urlQuery);

        var response_ = await _client.ExecuteAsync<DirectoryLoadResponseModel>(HttpMethod.Get, urlBuilder_.ToString(), cancellationToken);
        // JSONDocument holds the document as an inner JSON string, so it is deserialized a second
        // time with _options after ExecuteAsync has read the outer model.
        return JsonSerializer.Deserialize<T>(response_.JSONDocument, _options);
    }
    public async Task<Directory?> LoadAsync(short directoryType, int id, bool withoutAccessCheck = false, CancellationToken cancellationToken = default)
    {
        // Unlike the generic overload, no throwExceptionIfDoesNotExist value is added, so the
        // query carries only withoutAccessCheck.
        var urlQuery = new UrlQuery()
            .Add(nameof(withoutAccessCheck), withoutAccessCheck);
        var urlBuilder_ = _client.CreateURLBuilder($"/api/{ControllerName}/LoadById/{directoryType}/{id}", urlQuery);

        var response_ = await _client.ExecuteAsync<DirectoryLoadResponseModel>(HttpMethod.Get, urlBuilder_.ToString(), cancellationToken);
        return JsonSerializer.Deserialize<Directory>(response_.JSONDocument, _options);
    }
    public Directory? Load(short directoryType, int id, bool withoutAccessCheck = false)
    {
        // No token is passed, so this call cannot be cancelled.
        return AsyncHelper.RunSync(async () => await LoadAsync(directoryType, id, withoutAccessCheck));
    }

    public T Load<T>(short directoryType, string key, bool withoutAccessCheck = false, bool throwExceptionIfDoesNotExist = true)
    {
        return AsyncHelper.RunSync(async () => await LoadAsync<T>(directoryType, key, withoutAccessCheck, throwExceptionIfDoesNotExist));
    }
    public async Task<T> LoadAsync<T>(short directoryType, string key, bool withoutAccessCheck = false, bool throwExceptionIfDoesNotExist = true, CancellationToken cancellationToken = default)
    {
        var urlQuery = new UrlQuery()
            .Add(nameof(withoutAccessCheck), withoutAccessCheck)
            .Add("throwExceptionIfDoesNotExist", throwExceptionIfDoesNotExist);
        // The route carries only the type; the key is not part of the URL.
        var urlBuilder_ = _client.CreateURLBuilder($"/api/{ControllerName}/LoadByKey/{directoryType}", urlQuery);

        // The key is sent as the POST body, so slashes or other special characters in it never
        // change the route.
        var response_ = await _client.ExecuteAsync<DirectoryLoadResponseModel>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, key);
        return JsonSerializer.Deserialize<T>(response_.JSONDocument, _options);
    }
    public async Task<Directory?> LoadAsync(short directoryType, string key, bool withoutAccessCheck = false, CancellationToken cancellationToken = default)
    {
        var urlQuery = new UrlQuery()
            .Add(nameof(withoutAccessCheck), withoutAccessCheck);
        var urlBuilder_ = _client.CreateURLBuilder($"/api/{ControllerName}/LoadByKey/{directoryType}", urlQuery);

        var response_ = await _client.ExecuteAsync<DirectoryLoadResponseModel>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, key);
        return JsonSerializer.Deserialize<Directory>(response_.JSONDocument, _options);
    }
    public Directory? Load(short directoryType, string key, bool withoutAccessCheck = false)
    {
        return AsyncHelper.RunSync(async () => await LoadAsync(directoryType, key, withoutAccessCheck));
    }

    /// <summary>
    /// Unlike most blocking wrappers here, this one forwards its token into the async call.
    /// </summary>
    public T CreateCopy<T>(short directoryType, int id, CancellationToken cancellationToken = default)
    {
        return AsyncHelper.RunSync(async () => await CreateCopyAsync<T>(directoryType, id, cancellationToken));
    }
    public async Task<T> CreateCopyAsync<T>(short directoryType, int id, CancellationToken cancellationToken = default)
    {
        // Same path shape as LoadById; the copy comes back in the same load model and is read with
        // the same second deserialization.
        var urlBuilder_ = _client.CreateURLBuilder($"/api/{ControllerName}/CreateCopyById/{directoryType}/{id}");

        var response_ = await _client.ExecuteAsync<DirectoryLoadResponseModel>(HttpMethod.Get, urlBuilder_.ToString(), cancellationToken);
        return JsonSerializer.Deserialize<T>(response_.JSONDocument, _options);
    }
    public async Task<Directory?> CreateCopyAsync(short directoryType, int id, CancellationToken cancellationToken = default)
    {
        var urlBuilder_ = _client.CreateURLBuilder($"/api/{ControllerName}/CreateCopyById/{directoryType}/{id}");

        var response_ = await _client.ExecuteAsync<DirectoryLoadResponseModel>(HttpMethod.Get, urlBuilder_.ToString(), cancellationToken);
        return JsonSerializer.Deserialize<Directory>(response_.JSONDocument, _options);
    }
    public Directory? CreateCopy(short directoryType, int id)
    {
        return AsyncHelper.RunSync(async () => await CreateCopyAsync(directoryType, id));
    }

    public T CreateCopy<T>(short directoryType, string key, CancellationToken cancellationToken = default)
    {
        return AsyncHelper.RunSync(async () => await CreateCopyAsync<T>(directoryType, key, cancellationToken));
    }
    public async Task<T> CreateCopyAsync<T>(short directoryType, string key, CancellationToken cancellationToken = default)
    {
        var urlBuilder_ = _client.CreateURLBuilder($"/api/{ControllerName}/CreateCopyByKey/{directoryType}");

        // As with LoadByKey, the key travels in the POST body, not in the path.
        var response_ = await _client.ExecuteAsync<DirectoryLoadResponseModel>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, key);
        return JsonSerializer.Deserialize<T>(response_.JSONDocument, _options);
    }
    public async Task<Directory?> CreateCopyAsync(short directoryType, string key, CancellationToken cancellationToken = default)
    {
        var urlBuilder_ = _client.CreateURLBuilder($"/api/{ControllerName}/CreateCopyByKey/{directoryType}");

        var response_ = await _client.ExecuteAsync<DirectoryLoadResponseModel>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, key);
        return JsonSerializer.Deserialize<Directory>(response_.JSONDocument, _options);
    }
    public Directory? CreateCopy(short directoryType, string key)
    {
        return AsyncHelper.RunSync(async () => await CreateCopyAsync(directoryType, key));
    }

    /// <summary>
    /// Repackages the typed request into the untyped wire model. The directory becomes a JSON
    /// string and ReturnDocument, StoreRequest and ThrowException are copied over unchanged.
    /// </summary>
    public async Task<DirectoryStoreResponseModel<T>> StoreAsync<T>(DirectoryStoreRequestModel<T> requestModel, CancellationToken cancellationToken = default)
        where T : Directory, new()
    {
        // Serializing as Directory rather than T makes the serializer use the Directory type
        // contract from _options, the same call GetJSONDocument makes.
        var model = new DirectoryStoreRequestModel
        {
            ReturnDocument = requestModel.ReturnDocument,
            StoreRequest = requestModel.StoreRequest,
            JSONDocument = JsonSerializer.Serialize<Directory>(requestModel.Directory, _options),
            ThrowException = requestModel.ThrowException
        };
        var urlBuilder_ = _client.CreateURLBuilder($"/api/{ControllerName}/Store");

        var response_ = await _client.ExecuteAsync<DirectoryStoreResponseModel>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, model);
        // Exceptions are passed back exactly as returned; Directory stays unset when the reply has
        // no document.
        var result = new DirectoryStoreResponseModel<T> { Exceptions = response_.Exceptions };

        if (response_.JSONDocument != null)
            result.Directory = JsonSerializer.Deserialize<T>(response_.JSONDocument, _options);
        return result;
    }
    public DirectoryStoreResponseModel<T> Store<T>(DirectoryStoreRequestModel<T> requestModel)
        where T : Directory, new()
    {
        // Blocks with the default token; the typed result is built by StoreAsync<T>.
        return AsyncHelper.RunSync(async () => await StoreAsync(requestModel));
    }

    /// <summary>
    /// Untyped counterpart with the same route and mapping. ThrowException is not copied here, so
    /// the wire model keeps its default value. Any returned document is read as the Directory base
    /// type.
    /// </summary>
    public async Task<DirectoryStoreResponseModelBase> StoreAsync(DirectoryStoreRequestModelBase requestModel, CancellationToken cancellationToken = default)
    {
        var model = new DirectoryStoreRequestModel
        {
            ReturnDocument = requestModel.ReturnDocument,
            StoreRequest = requestModel.StoreRequest,
            JSONDocument = JsonSerializer.Serialize<Directory>(requestModel.Directory, _options)
        };
        var urlBuilder_ = _client.CreateURLBuilder($"/api/{ControllerName}/Store");

        var response_ = await _client.ExecuteAsync<DirectoryStoreResponseModel>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, model);
        var result = new DirectoryStoreResponseModelBase { Exceptions = response_.Exceptions };

        if (response_.JSONDocument != null)
            result.Directory = JsonSerializer.Deserialize<Directory>(response_.JSONDocument, _options);
        return result;
    }
    public DirectoryStoreResponseModelBase Store(DirectoryStoreRequestModelBase requestModel)
    {
        return AsyncHelper.RunSync(async () => await StoreAsync(requestModel));
    }

    public async Task<DirectoryEditFieldsWithSameValueResponseModel?> StoreSelectedAsync<T>(DirectoryStoreSelectedRequestModel<T> requestModel, CancellationToken cancellationToken = default)
        where T : Directory, new()
    {
        // Each directory becomes its own JSON string, in the order the request enumerates them; an
        // empty collection sends an empty list.
        var model = new DirectoryStoreSelectedRequestModel
        {
            StoreRequest = requestModel.StoreRequest,
            JSONDocuments = new List<string>()
        };
        foreach (var item in requestModel.Directory)
            model.JSONDocuments.Add(JsonSerializer.Serialize<Directory>(item, _options));
        var urlBuilder_ = _client.CreateURLBuilder($"/api/{ControllerName}/StoreSelected");

        // The reply model is returned as is; no document in it is deserialized.
        var response_ = await _client.ExecuteAsync<DirectoryEditFieldsWithSameValueResponseModel>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, model);
        return response_;
    }
    public DirectoryEditFieldsWithSameValueResponseModel? StoreSelected<T>(DirectoryStoreSelectedRequestModel<T> requestModel)
        where T : Directory, new()
    {
        return AsyncHelper.RunSync(async () => await StoreSelectedAsync(requestModel));
    }

    public async Task<global::QuataVik.SME.Client.Models.Directories.DirectoryDeleteResponseModel> DeleteAsync(short directoryType, DirectoryDeleteRequestModel requestModel, CancellationToken cancellationToken = default)
    {
        // Copies the caller's values into a fresh model of the same client type, which becomes the
        // body of an HTTP DELETE request.
        var model = new DirectoryDeleteRequestModel
        {
            WithoutValidation = requestModel.WithoutValidation,
            Key = requestModel.Key,
            Id = requestModel.Id,
            ThrowException = requestModel.ThrowException
        };
        var urlBuilder_ = _client.CreateURLBuilder($"/api/{ControllerName}/Delete/{directoryType}");

        // The reply is read as the Common delete model; only its Exception is carried into the
        // result.
        var response_ = await _client.ExecuteAsync<global::QuataVik.SME.Common.Models.Directories.DirectoryDeleteResponseModel>(HttpMethod.Delete, urlBuilder_.ToString(), cancellationToken, model);
        return new global::QuataVik.SME.Client.Models.Directories.DirectoryDeleteResponseModel
        {
            // Key and Id come from the request, not the reply, so the result always names whatever
            // the caller asked to delete.
            Key = requestModel.Key,
            Id = requestModel.Id,
            Exception = response_.Exception
        };
    }
    public global::QuataVik.SME.Client.Models.Directories.DirectoryDeleteResponseModel Delete(short directoryType, DirectoryDeleteRequestModel requestModel)
    {
        return AsyncHelper.RunSync(async () => await DeleteAsync(directoryType, requestModel));
    }

    public bool ValidateDelete(short directoryType, DirectoryValidateDeleteRequestModel requestModel)
    {
        return AsyncHelper.RunSync(async () => await ValidateDeleteAsync(directoryType, requestModel));
    }
    public async Task<bool> ValidateDeleteAsync(short directoryType, DirectoryValidateDeleteRequestModel requestModel, CancellationToken cancellationToken = default)
    {
        var urlBuilder_ = _client.CreateURLBuilder($"/api/{ControllerName}/ValidateDelete/{directoryType}");

        // The request model is posted unchanged and the server's boolean is returned directly.
        var response_ = await _client.ExecuteAsync<bool>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, requestModel);
        return response_;
    }

    public async Task<bool> EditCodeAsync(short directoryType, DirectoryEditCodeRequestModel requestModel, CancellationToken cancellationToken = default)
    {
        var urlBuilder_ = _client.CreateURLBuilder($"/api/{ControllerName}/EditCode/{directoryType}");

        // Same pattern as ValidateDeleteAsync: the model is posted unchanged and the boolean reply
        // is passed back.
        var response_ = await _client.ExecuteAsync<bool>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, requestModel);
        return response_;
    }
    public bool EditCode(short directoryType, DirectoryEditCodeRequestModel requestModel)
    {
        return AsyncHelper.RunSync(async () => await EditCodeAsync(directoryType, requestModel));
    }

    /// <summary>
    /// Not async: the Task from ExecuteAsync is returned directly, so a serialization exception
    /// reaches the caller at once instead of being stored in the Task.
    /// </summary>
    public Task AddGridRowAsync<T>(short directoryType, string key, string gridName, List<T> rows, CancellationToken cancellationToken = default)
    {
        // Uses the serializer's default settings, not _options, so the ObjectConverter and the
        // directory resolver do not apply to rows; the whole list becomes one JSON array string.
        var rowJSON = JsonSerializer.Serialize(rows);
        var model = new DirectoryAddGridRowRequestModel()
        {
            Key = key,
            GridName = gridName,
            RowsJSON = rowJSON
        };
        var urlBuilder_ = _client.CreateURLBuilder($"/api/{ControllerName}/AddGridRow/{directoryType}");

        return _client.ExecuteAsync(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, model);
    }
    public void AddGridRow<T>(short directoryType, string key, string gridName, List<T> rows)
    {
        AsyncHelper.RunSync(async () => await AddGridRowAsync(directoryType, key, gridName, rows));
    }

    public Task EditGridRowAsync<T>(short directoryType, string key, string gridName, T oldRow, T newRow, byte[] ts, CancellationToken cancellationToken = default)
    {
        // Both rows are serialized separately with default settings; ts is passed through
        // unchanged as a byte array.
        var model = new DirectoryEditGridRowRequestModel()
        {
            Key = key,
            GridName = gridName,
            OldRowJSON = JsonSerializer.Serialize(oldRow),
            NewRowJSON = JsonSerializer.Serialize(newRow),
            TS = ts
        };
        var urlBuilder_ = _client.CreateURLBuilder($"/api/{ControllerName}/EditGridRow/{directoryType}");

        return _client.ExecuteAsync(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, model);
    }
    public void EditGridRow<T>(short directoryType, string key, string gridName, T oldRow, T newRow, byte[] ts)
    {
        AsyncHelper.RunSync(async () => await EditGridRowAsync(directoryType, key, gridName, oldRow, newRow, ts));
    }

    public Task DeleteGridRowAsync<T>(short directoryType, string key, string gridName, T row, byte[] ts, CancellationToken cancellationToken = default)
    {
        // Same shape as an edit with a single row: default serialization, ts passed through, and
        // the Task returned without awaiting.
        var model = new DirectoryDeleteGridRowRequestModel()
        {
            Key = key,
            GridName = gridName,
            RowJSON = JsonSerializer.Serialize(row),
            TS = ts
        };
        var urlBuilder_ = _client.CreateURLBuilder($"/api/{ControllerName}/DeleteGridRow/{directoryType}");

        return _client.ExecuteAsync(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, model);
    }
    public void DeleteGridRow<T>(short directoryType, string key, string gridName, T row, byte[] ts)
    {
        AsyncHelper.RunSync(async () => await DeleteGridRowAsync(directoryType, key, gridName, row, ts));
    }

    public Task<byte[]> GetActualTSAsync(short directoryType, Guid isn, CancellationToken cancellationToken = default)
    {
        // The Guid is written in its default hyphenated form, and the path ends in a slash.
        var urlBuilder_ = _client.CreateURLBuilder($"/api/{ControllerName}/GetActualTS/{directoryType}/{isn}/");

        return _client.ExecuteAsync<byte[]>(HttpMethod.Get, urlBuilder_.ToString(), cancellationToken);
    }
    public byte[] GetActualTS(short directoryType, Guid isn)
    {
        return AsyncHelper.RunSync(async () => await GetActualTSAsync(directoryType, isn));
    }

    public Task<string> GetNextCodeAsync(short directoryType, NextCodeOfferSource offerSource, string prefix, int maxLength, CancellationToken cancellationToken = default)
    {
        // Offer source, prefix and maximum length go in the POST body; the reply is the offered
        // code as a string.
        var model = new DirectoryNextCodeRequestModel()
        {
            OfferSource = offerSource,
            Prefix = prefix,
            MaxLength = maxLength
        };
        var urlBuilder_ = _client.CreateURLBuilder($"/api/{ControllerName}/GetNextCode/{directoryType}/");

        return _client.ExecuteAsync<string>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, model);
    }
    public string GetNextCode(short directoryType, NextCodeOfferSource offerSource, string prefix, int maxLength)
    {
        return AsyncHelper.RunSync(async () => await GetNextCodeAsync(directoryType, offerSource, prefix, maxLength));
    }

    public async Task<Directory?> LoadByBarCodeAsync(short type, string barCode, CancellationToken cancellationToken = default)
    {
        // Unlike the other loads, type is sent as a query value, cast to int, rather than in the
        // path; the bar code travels in the query too.
        var urlQuery = new UrlQuery()
            .Add(nameof(type), (int)type)
            .Add(nameof(barCode), barCode, false);
        var urlBuilder_ = _client.CreateURLBuilder($"/api/{ControllerName}/LoadByBarCode", urlQuery);

        var response_ = await _client.ExecuteAsync<DirectoryLoadResponseModel>(HttpMethod.Get, urlBuilder_.ToString(), cancellationToken);
        // Reads the load model's inner JSON string a second time, as the other load methods do.
        return JsonSerializer.Deserialize<Directory>(response_.JSONDocument, _options);
    }
    public Directory? LoadByBarCode(short type, string barCode)
    {
        return AsyncHelper.RunSync(async () => await LoadByBarCodeAsync(type, barCode));
    }

    /// <summary>
    /// Yields exactly the string the Store methods put into JSONDocument, since it makes the same
    /// Directory-typed call with the same options.
    /// </summary>
    public string GetJSONDocument<T>(T document)
    where T : Directory, new()
    {
        return JsonSerializer.Serialize<Directory>(document, _options);
    }
}
