/*
 * Requests an application token by POSTing a fingerprint to /api/ApplicationToken and reading the
 * reply as a string. A blocking method runs the async one through AsyncHelper.RunSync without a
 * cancellation token.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

using QuataVik.SME.Common.Models;

namespace QuataVik.SME.Client.Routes;

public class ApplicationTokenRoutes
{
    private readonly ApiClient _client;

    internal ApplicationTokenRoutes(ApiClient client)
    {
        _client = client;
    }

    public Task<string> GetApplicationTokenAsync(string fingerprint, CancellationToken cancellationToken = default)
    {
        // The fingerprint is the only field set on the request.
        var request_ = new ApplicationTokenRequest { Fingerprint = fingerprint };
        var urlBuilder_ = _client.CreateURLBuilder($"/api/ApplicationToken");
        return _client.ExecuteAsync<string>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, request_, null, "1.0");
    }

    public string GetApplicationToken(string fingerprint)
    {
        return AsyncHelper.RunSync(async () => await GetApplicationTokenAsync(fingerprint));
    }
}
