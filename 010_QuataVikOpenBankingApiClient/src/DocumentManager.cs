/*
 * Provides generic create, read, update and delete calls for one document type and derives the
 * route prefix from the model type's name. The single-parameter manager posts to routes such as
 * {controller}/v1/get-details and returns the base DocumentDetails and DocumentForEdit shapes. The
 * three-parameter manager overrides the two protected inner fetches so the response is
 * deserialized into the caller's concrete details and edit types. Its own GetDetails and
 * GetForEdit then cast the result back to those types. Both classes send every call through the
 * ApiClient each one stores from its constructor.
 */
using System;
using System.Threading.Tasks;
using QuataVik.OnlineBanking.Common.Enums;
using QuataVik.OpenBanking.Api.Common;

namespace QuataVik.OpenBanking.Api.Client;

/// <summary>
/// Because GetDetailsInner and GetForEditInner are overridden, even the base GetDetails and
/// GetForEdit, when reached through a DocumentManager&lt;TModel&gt; reference, return TDetails and
/// TForEdit instances.
/// </summary>
public class
    DocumentManager<TModel, TDetails, TForEdit> : DocumentManager<TModel> where TModel : Document
    where TDetails : DocumentDetails<TModel>
    where TForEdit : DocumentForEdit<TModel>
{
    private ApiClient _client;

    public DocumentManager(ApiClient client) : base(client)
    {
        this._client = client;
    }

    public async Task<TDetails> GetDetails(Guid id)
    {
        // The cast holds because the override deserializes into TDetails, and a null response
        // casts to null.
        return (TDetails)await GetDetailsInner(id);
    }

    public async Task<TForEdit> GetForEdit(Guid id)
    {
        return (TForEdit)await GetForEditInner(id);
    }

    protected override async Task<DocumentDetails<TModel>> GetDetailsInner(Guid id)
    {
        return await _client.Post<TDetails>($"{GetControllerName()}/v1/get-details", true,
            requestBody: new GetSignableObjectParams
            {
                Id = id
            });
    }

    protected override async Task<DocumentForEdit<TModel>> GetForEditInner(Guid id)
    {
        return await _client.Post<TForEdit>($"{GetControllerName()}/v1/get-for-edit", true,
            requestBody: new GetSignableObjectParams
            {
                Id = id
            });
    }
}

public class DocumentManager<TModel> : BaseManager, IDocumentManager<TModel>
    where TModel : Document
{
    private ApiClient _client;

    public DocumentManager(ApiClient client) : base(client)
    {
        this._client = client;
    }

    /// <summary>
    /// Both arguments go into a GetNewLocalPaymentParams body whatever TModel is, and a null
    /// templateId is sent as null.
    /// </summary>
    public async Task<DocumentForEdit<TModel>> GetNew(Guid? templateId = default, bool isCurrencyConversion = false)
    {
        return await _client.Post<DocumentForEdit<TModel>>($"{GetControllerName()}/v2/get-new", true,
            requestBody: new GetNewLocalPaymentParams
            {
                TemplateId = templateId,
                IsForCurrencyConversion = isCurrencyConversion
            });
    }

    /// <summary>
    /// GetForEdit and GetDetails only forward to the virtual inner methods, so a subclass changes
    /// the response type by overriding those methods.
    /// </summary>
    public async Task<DocumentForEdit<TModel>> GetForEdit(Guid id)
    {
        return await GetForEditInner(id);
    }

    public async Task<DocumentDetails<TModel>> GetDetails(Guid id)
    {
        return await GetDetailsInner(id);
    }

    protected virtual async Task<DocumentDetails<TModel>> GetDetailsInner(Guid id)
    {
        return await _client.Post<DocumentDetails<TModel>>($"{GetControllerName()}/v1/get-details", true,
            requestBody: new GetSignableObjectParams
            {
                Id = id
            });
    }

    protected virtual async Task<DocumentForEdit<TModel>> GetForEditInner(Guid id)
    {
        return await _client.Post<DocumentForEdit<TModel>>($"{GetControllerName()}/v1/get-for-edit", true,
            requestBody: new GetSignableObjectParams
            {
                Id = id
            });
    }

    /// <summary>
    /// By default the document is saved, not saved as a template, warnings are not ignored, and the
    /// attachment action is IgnoreModification.
    /// </summary>
    public async Task Create(TModel model, bool saveDocument = true, bool saveTemplate = false,
        bool ignoreWarnings = false, byte[] attachment = null, AttachmentAction attachmentAction = AttachmentAction.IgnoreModification)
    {
        // The response body is read as object and discarded, so the call completes without a
        // result.
        await _client.Post<object>($"{GetControllerName()}/v2/create", true,
            requestBody: new CreateDocumentParams<TModel>
            {
                Model = model,
                SaveDocument = saveDocument,
                SaveTemplate = saveTemplate,
                IgnoreWarnings = ignoreWarnings,
                AttachmentAction = attachmentAction,
                Attachment = attachment
            });
    }

    /// <summary>
    /// attachmentAction is nullable here, unlike in Create. Leaving it out sends null rather than
    /// IgnoreModification.
    /// </summary>
    public async Task Update(TModel model, bool ignoreWarnings = false, bool saveDocument = true,
        bool saveTemplate = false, byte[] attachment = null, AttachmentAction? attachmentAction = default)
    {
        await _client.Post<object>($"{GetControllerName()}/v2/update", true,
            requestBody: new UpdateDocumentParams<TModel>
            {
                Model = model,
                IgnoreWarnings = ignoreWarnings,
                SaveDocument = saveDocument,
                SaveTemplate = saveTemplate,
                AttachmentAction = attachmentAction,
                Attachment = attachment
            });
    }

    /// <summary>
    /// Takes the document id and its version bytes, sends both as given, and returns nothing from
    /// the response.
    /// </summary>
    public async Task Delete(Guid id, byte[] version)
    {
        await _client.Post<object>($"{GetControllerName()}/v1/delete", true,
            requestBody: new DeleteSignableObjectParams
            {
                Id = id,
                Version = version
            });
    }

    /// <summary>
    /// Builds the route prefix from TModel's simple type name by lower-casing the first letter and
    /// putting a hyphen before each later upper-case letter.
    /// </summary>
    protected string GetControllerName()
    {
        //splitting by words using upper case letters (e.g. TransferPayment will return transfer-payment).
        var typeName = typeof(TModel).Name;
        var controller = new System.Text.StringBuilder(typeName.Length);
        // typeName[0] cannot be out of range, because a type name is never empty.
        controller.Append(Char.ToLower(typeName[0]));
        for (var i = 1; i < typeName.Length; ++i)
        {
            var @char = typeName[i];
            // Each capital becomes its own hyphenated part, so consecutive capitals split:
            // ABCPayment gives a-b-c-payment, while CancelRequestApplication gives
            // cancel-request-application. Digits and lower-case letters are copied unchanged.
            if (Char.IsUpper(@char))
            {
                controller.Append("-");
                controller.Append(Char.ToLower(@char));
            }
            else
            {
                controller.Append(@char);
            }
        }

        return controller.ToString();
    }
}
