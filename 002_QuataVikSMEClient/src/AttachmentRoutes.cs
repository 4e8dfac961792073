/*
 * Sends attachment requests to the server's /api/Attachment endpoints through a shared ApiClient,
 * for a document identified by the Guid docISN. Files and links are read with GET and written with
 * POST on the same paths, so the HTTP verb alone decides between reading and storing. Whole files
 * move as byte arrays: ExportFromDBToFile returns one, and ImportFromFileToDB wraps one in a
 * request model. Each async method takes an optional CancellationToken and has a blocking twin
 * that runs it through AsyncHelper.RunSync without one.
 */
using QuataVik.SME.Common.Models.Attachments;

namespace QuataVik.SME.Client;

public class AttachmentRoutes
{
    private readonly ApiClient _client;

    /// <summary>
    /// The constructor is internal, so only code in this assembly can create an instance.
    /// </summary>
    internal AttachmentRoutes(ApiClient client)
    {
        _client = client;
    }

    /// <summary>
    /// docISN is sent as a query parameter. StoreFilesAsync posts to the same path, and only the
    /// GET verb makes this call a read.
    /// </summary>
    public Task<List<FileRow>> GetFilesAsync(Guid docISN, CancellationToken cancellationToken = default)
    {
        var urlQuery = new UrlQuery();
        urlQuery.Add("docISN", docISN);
        var urlBuilder = _client.CreateURLBuilder("/api/Attachment/Files", urlQuery);

        var result = _client.ExecuteAsync<List<FileRow>>(HttpMethod.Get, urlBuilder.ToString(), cancellationToken);

        return result;
    }

    /// <inheritdoc cref="GetFilesAsync"/>
    public List<FileRow> GetFiles(Guid docISN)
        => AsyncHelper.RunSync(async () => await GetFilesAsync(docISN));

    public Task<List<LinkRow>> GetLinksAsync(Guid docISN, CancellationToken cancellationToken = default)
    {
        var urlQuery = new UrlQuery();
        urlQuery.Add("docISN", docISN);
        var urlBuilder = _client.CreateURLBuilder("/api/Attachment/Links", urlQuery);

        var result = _client.ExecuteAsync<List<LinkRow>>(HttpMethod.Get, urlBuilder.ToString(), cancellationToken);

        return result;
    }

    /// <inheritdoc cref="GetLinksAsync"/>
    public List<LinkRow> GetLinks(Guid docISN)
        => AsyncHelper.RunSync(async () => await GetLinksAsync(docISN));

    /// <summary>
    /// The whole AttachmentRequestModel is serialized as the POST body, and the method returns no
    /// data.
    /// </summary>
    public Task StoreFilesAsync(AttachmentRequestModel attachments, CancellationToken cancellationToken = default)
    {
        var urlBuilder = _client.CreateURLBuilder("/api/Attachment/Files");

        return _client.ExecuteAsync(HttpMethod.Post, urlBuilder.ToString(), cancellationToken, attachments);
    }

    /// <inheritdoc cref="StoreFilesAsync"/>
    public void StoreFiles(AttachmentRequestModel attachments)
        => AsyncHelper.RunSync(async () => await StoreFilesAsync(attachments));

    public Task StoreLinksAsync(AttachmentRequestModel attachments, CancellationToken cancellationToken = default)
    {
        var urlBuilder = _client.CreateURLBuilder("/api/Attachment/Links");

        return _client.ExecuteAsync(HttpMethod.Post, urlBuilder.ToString(), cancellationToken, attachments);
    }

    /// <inheritdoc cref="StoreLinksAsync"/>
    public void StoreLinks(AttachmentRequestModel attachments)
        => AsyncHelper.RunSync(async () => await StoreLinksAsync(attachments));

    /// <summary>
    /// The file name is added to the query with escapeValue set to false, while docISN uses the
    /// default. The response is read as a byte[].
    /// </summary>
    public Task<byte[]> ExportFromDBToFileAsync(Guid docISN, string fileName, CancellationToken cancellationToken = default)
    {
        var urlQuery = new UrlQuery();
        urlQuery.Add("docISN", docISN);
        urlQuery.Add("fileName", fileName, escapeValue: false);
        var urlBuilder = _client.CreateURLBuilder("/api/Attachment/ExportFromDBToFile", urlQuery);

        var result = _client.ExecuteAsync<byte[]>(HttpMethod.Get, urlBuilder.ToString(), cancellationToken);

        return result;
    }

    /// <inheritdoc cref="ExportFromDBToFileAsync"/>
    public byte[] ExportFromDBToFile(Guid docISN, string fileName)
        => AsyncHelper.RunSync(async () => await ExportFromDBToFileAsync(docISN, fileName));

    /// <summary>
    /// Unlike the other methods, this one packs its parameters into an
    /// AttachmentFileImportRequestModel, with docISN stored as ISN. The model is sent as the POST
    /// body rather than in the query.
    /// </summary>
    public Task ImportFromFileToDBAsync(Guid docISN, string fileName, byte[] file, CancellationToken cancellationToken = default)
    {
        var attachments = new AttachmentFileImportRequestModel
        {
            ISN = docISN,
            FileName = fileName,
            File = file
        };

        var urlBuilder = _client.CreateURLBuilder("/api/Attachment/ImportFromFileToDB");

        return _client.ExecuteAsync(HttpMethod.Post, urlBuilder.ToString(), cancellationToken, attachments);
    }

    /// <inheritdoc cref="ImportFromFileToDBAsync"/>
    public void ImportFromFileToDB(Guid docISN, string fileName, byte[] file)
        => AsyncHelper.RunSync(async () => await ImportFromFileToDBAsync(docISN, fileName, file));

    public Task<DateTime> GetLastModifyDateAsync(Guid docISN, CancellationToken cancellationToken = default)
    {
        // Here docISN is part of the path rather than a query parameter. String interpolation
        // writes it in the Guid's default hyphenated format.
        var urlBuilder = _client.CreateURLBuilder($"/api/Attachment/GetLastModifyDate/{docISN}");

        var result = _client.ExecuteAsync<DateTime>(HttpMethod.Get, urlBuilder.ToString(), cancellationToken);

        return result;
    }

    /// <inheritdoc cref="GetLastModifyDateAsync"/>
    public DateTime GetLastModifyDate(Guid docISN)
        => AsyncHelper.RunSync(async () => await GetLastModifyDateAsync(docISN));
}
