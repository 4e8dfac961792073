/*
 * Wraps the server's template substitution routes: each call builds a URL under
 * /api/{ControllerName}/, posts a request through ApiClient.ExecuteAsync, and has a blocking twin
 * that runs the async version through AsyncHelper.RunSync. The CreateAndReturnTemplate overloads
 * chain two steps. First a substitution call returns a temporary file id. Then that file is
 * downloaded from _client.TempFS, with its format taken from the id's extension. The
 * single-document and printable-element overloads also fetch a companion ".xml" page-settings file
 * when the format is PRNX. Printable elements are serialized one by one with Options, which the
 * constructor prepares and subclasses can adjust.
 */
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;
using QuataVik.SME.Client.JsonSerialization;
using QuataVik.SME.Client.Models.TemplateSubstitution;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.PrintableElements;
using QuataVik.SME.Common.Models.TemplateSubstitution;
using QuataVik.SME.Common.SmartEnums;
using DocumentSubstituteRequest = QuataVik.SME.Client.Models.TemplateSubstitution.DocumentSubstituteRequest;
using SelectedDocumentsSubstituteRequest = QuataVik.SME.Client.Models.TemplateSubstitution.SelectedDocumentsSubstituteRequest;

namespace QuataVik.SME.Client;

public class TemplateSubstitutionRoutes
{
    private readonly ApiClient _client;
    /// <summary>
    /// Assigned once in the constructor and read only by SubstitutePrintableElementAsync. The field
    /// is readonly, but the options object it holds can still be changed.
    /// </summary>
    public readonly JsonSerializerOptions Options;

    /// <summary>
    /// Overriding this changes the path of every route here, e.g. returning "Foo" makes the first
    /// call post to /api/Foo/SubstituteFromDocument.
    /// </summary>
    protected virtual string ControllerName => "TemplateSubstitution";

    public TemplateSubstitutionRoutes(ApiClient client)
    {
        this._client = client;
        Options = JsonSerializerFactory.CloneJsonOptions();
        // The resolver is set before the hook runs, so an override of UpdateJsonSerializerOptions
        // can replace or wrap it.
        Options.TypeInfoResolver = new PrintableElementTypeResolver();
        // This virtual call runs from the base constructor, before a derived class's constructor
        // body, so an override must not rely on the derived class's own fields being set yet.
        UpdateJsonSerializerOptions(Options);
    }

    /// <summary>
    /// Does nothing by default; it is the extension point for subclass-specific serializer
    /// settings.
    /// </summary>
    protected virtual void UpdateJsonSerializerOptions(JsonSerializerOptions options)
    {
    }

    /// <summary>
    /// Подготавливает тестовый экземпляр шаблона печатной формы
    /// </summary>
    /// <returns>ID подготовленного экземпляра шаблона печатной формы</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    public System.Threading.Tasks.Task<string> SubstituteFromDocumentAsync(DocumentSubstituteRequest request, System.Threading.CancellationToken cancellationToken = default)
    {
        System.Text.StringBuilder urlBuilder = _client.CreateURLBuilder($"/api/{ControllerName}/SubstituteFromDocument");

        // The request object is sent as the POST body, and the server's string reply is the id of
        // a file in temporary storage.
        return _client.ExecuteAsync<string>(System.Net.Http.HttpMethod.Post, urlBuilder.ToString(), cancellationToken, request, null, "1.0");
    }

    /// <inheritdoc cref="SubstituteFromDocumentAsync(DocumentSubstituteRequest, CancellationToken)"/>
    /// <returns>ID подготовленного экземпляра шаблона печатной формы</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    public string SubstituteFromDocument(DocumentSubstituteRequest request)
    {
        // Blocks the calling thread until the async call finishes; no cancellation token can be
        // passed through this overload.
        return AsyncHelper.RunSync(async () => await SubstituteFromDocumentAsync(request));
    }

    public async Task<DocumentSubstituteResponseWithFile> CreateAndReturnTemplateAsync(DocumentSubstituteRequest request,
        CancellationToken cancellationToken = default)
    {
        // The returned id serves both as the TempFS key and as the source of the format. For an id
        // "abc.docx", Path.GetExtension yields ".docx", which is handed to
        // ExtensionToTemplateFormat.
        var fileId = await SubstituteFromDocumentAsync(request, cancellationToken);

        var format = Path.GetExtension(fileId).ExtensionToTemplateFormat();
        var file = await _client.TempFS.DownloadAsync(fileId, cancellationToken);

        // Stays null for every format other than PRNX.
        byte[] pageSettings = null;
        if (format == PrintTemplateFileFormatSE.PRNX)
        {
            // The companion id is the file id plus ".xml", e.g. "abc.prnx.xml".
            pageSettings = await _client.TempFS.DownloadAsync(fileId + ".xml", cancellationToken);
        }

        return new DocumentSubstituteResponseWithFile(format, file, pageSettings);
    }

    public DocumentSubstituteResponseWithFile CreateAndReturnTemplate(DocumentSubstituteRequest request)
    {
        return AsyncHelper.RunSync(() => CreateAndReturnTemplateAsync(request));
    }

    /// <summary>
    /// Выполняет запрос на сервер для получения сборного документа для распечатки
    /// </summary>
    /// <returns>Возвращает объект - подготовленные данные для печати</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    public System.Threading.Tasks.Task<SelectedDocumentsSubstituteResponse> SelectedDocumentsSubstituteAsync(
        SelectedDocumentsSubstituteRequest request,
        System.Threading.CancellationToken cancellationToken = default)
    {
        System.Text.StringBuilder urlBuilder = _client.CreateURLBuilder($"/api/{ControllerName}/SelectedDocumentsSubstitute");

        return _client.ExecuteAsync<SelectedDocumentsSubstituteResponse>(System.Net.Http.HttpMethod.Post, urlBuilder.ToString(), cancellationToken, request, null, "1.0");
    }

    /// <inheritdoc cref="SelectedDocumentsSubstituteAsync(SelectedDocumentsSubstituteRequest, CancellationToken)"/>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    public SelectedDocumentsSubstituteResponse SelectedDocumentsSubstitute(SelectedDocumentsSubstituteRequest request)
    {
        return AsyncHelper.RunSync(async () => await SelectedDocumentsSubstituteAsync(request));
    }

    public async Task<SelectedDocumentsSubstituteResponseWithFile> CreateAndReturnTemplateAsync(
        SelectedDocumentsSubstituteRequest request, CancellationToken cancellationToken = default)
    {
        // Unlike the single-document overload, the result starts empty and is filled in step by
        // step.
        var result = new SelectedDocumentsSubstituteResponseWithFile();

        var substituteResponse = await SelectedDocumentsSubstituteAsync(request, cancellationToken);

        // Server-side exceptions are copied even when no file was produced, so callers can still
        // see why.
        result.Exceptions = substituteResponse.Exceptions;

        // A null or whitespace FileId skips the download and leaves FileFormat and File at their
        // defaults. This overload never fetches PRNX page settings.
        if (!string.IsNullOrWhiteSpace(substituteResponse.FileId))
        {
            result.FileFormat = Path.GetExtension(substituteResponse.FileId).ExtensionToTemplateFormat();
            result.File = await _client.TempFS.DownloadAsync(substituteResponse.FileId, cancellationToken);
        }

        return result;
    }

    public SelectedDocumentsSubstituteResponseWithFile CreateAndReturnTemplate(SelectedDocumentsSubstituteRequest request)
    {
        return AsyncHelper.RunSync(() => CreateAndReturnTemplateAsync(request));
    }

    public Task<PrintableElementSubstituteResponse> SubstitutePrintableElementAsync(PrintableElementSubstituteRequestByModel request,
        CancellationToken cancellationToken = default)
    {
        // JSONElements starts as an empty collection so the loop below can add to it.
        var substituteRequest = new PrintableElementSubstituteRequest
        {
            OutputFileFormat = request.OutputFileFormat,
            TemplateName = request.TemplateName,
            JSONElements = [],
            PrintASInfo = request.PrintASInfo,
            PrintDate = request.PrintDate
        };

        foreach (var element in request.Elements)
        {
            // Each element is serialized with PrintableElement as the declared type and with
            // Options. Which derived-type members get written therefore depends on the type
            // resolver set in the constructor.
            substituteRequest.JSONElements.Add(JsonSerializer.Serialize<PrintableElement>(element, Options));
        }

        var urlBuilder = _client.CreateURLBuilder($"/api/{ControllerName}/PrintableElementSubstitute");

        return _client.ExecuteAsync<PrintableElementSubstituteResponse>(System.Net.Http.HttpMethod.Post, urlBuilder.ToString(), cancellationToken, substituteRequest, null, "1.0");
    }

    public PrintableElementSubstituteResponse SubstitutPrintableElement(PrintableElementSubstituteRequestByModel request)
    {
        return AsyncHelper.RunSync(async () => await SubstitutePrintableElementAsync(request));
    }

    public async Task<DocumentSubstituteResponseWithFile> CreateAndReturnTemplateAsync(PrintableElementSubstituteRequestByModel request,
        CancellationToken cancellationToken = default)
    {
        var response = new DocumentSubstituteResponseWithFile();

        // The substitution call sends the converted request with JSON strings, not the caller's
        // element objects.
        var substituteResponse = await SubstitutePrintableElementAsync(request, cancellationToken);
        response.Exceptions = substituteResponse.Exceptions;

        // The same guard as the selected-documents overload: no file id means no download and no
        // page settings.
        if (!string.IsNullOrWhiteSpace(substituteResponse.FileId))
        {
            response.FileFormat = Path.GetExtension(substituteResponse.FileId).ExtensionToTemplateFormat();
            response.File = await _client.TempFS.DownloadAsync(substituteResponse.FileId, cancellationToken);
            if (response.FileFormat == PrintTemplateFileFormatSE.PRNX)
            {
                response.PageSettings = await _client.TempFS.DownloadAsync(substituteResponse.FileId + ".xml", cancellationToken);
            }
        }

        return response;
    }

    public DocumentSubstituteResponseWithFile CreateAndReturnTemplate(PrintableElementSubstituteRequestByModel request)
    {
        return AsyncHelper.RunSync(() => CreateAndReturnTemplateAsync(request));
    }
}
