/*
 * Downloads and deletes server-side temporary files by id. Both actions use the same
 * /api/TempFS/{fileId} URL, with GET for download and DELETE for removal. Each sync method wraps
 * its async twin through AsyncHelper.RunSync.
 */
using System.Net.Http;

namespace QuataVik.SME.Client;

public class TempFSRoutes
{
    private readonly ApiClient _client;
    /// <summary>
    /// Internal, so only code in this assembly can construct it.
    /// </summary>
    internal TempFSRoutes(ApiClient client)
    {
        _client = client;
    }

    public System.Threading.Tasks.Task<System.Byte[]> DownloadAsync(string fileId, System.Threading.CancellationToken cancellationToken = default)
    {
        System.Text.StringBuilder urlBuilder = _client.CreateURLBuilder($"/api/TempFS/{fileId}");

        // Goes through the client's Download method rather than ExecuteAsync, and yields the raw
        // response bytes.
        return _client.Download(HttpMethod.Get, urlBuilder.ToString(), cancellationToken);
    }

    public byte[] Download(string fileId)
    {
        return AsyncHelper.RunSync(async () => 
            await DownloadAsync(fileId));
    }

    public System.Threading.Tasks.Task DeleteTemporaryFileAsync(string fileId, System.Threading.CancellationToken cancellationToken = default)
    {
        System.Text.StringBuilder urlBuilder = _client.CreateURLBuilder($"/api/TempFS/{fileId}");

        return _client.ExecuteAsync(HttpMethod.Delete, urlBuilder.ToString(), cancellationToken);
    }

    public void DeleteTemporaryFile(string fileId)
    {
        AsyncHelper.RunSync(async () =>
            await DeleteTemporaryFileAsync(fileId));
    }
}
