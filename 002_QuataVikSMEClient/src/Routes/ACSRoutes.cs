/*
 * Wraps one server endpoint that looks up product information by bar code and returns a list. It
 * has an awaitable method that accepts cancellation and a blocking twin that runs it through
 * AsyncHelper.RunSync.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

using QuataVik.SME.SM.Common.Models.ACS;

namespace QuataVik.SME.Client.Routes;

public class ACSRoutes
{
    private readonly ApiClient _client;

    internal ACSRoutes(ApiClient client)
    {
        _client = client;
    }

    public Task<List<ProductInfoForBarCode>> GetProductInfoByBarCodeAsync(string barCode, CancellationToken cancellationToken = default)
    {
        // The bar code is joined to the path as given, with no escaping.
        var urlBuilder_ = _client.CreateURLBuilder("/api/ACS/GetProductInfoByBarCode/" + barCode);
        return _client.ExecuteAsync<List<ProductInfoForBarCode>>(HttpMethod.Get, urlBuilder_.ToString(), cancellationToken, null, null, "1.0");
    }

    public List<ProductInfoForBarCode> GetProductInfoByBarCode(string barCode)
    {
        return AsyncHelper.RunSync(async () => await GetProductInfoByBarCodeAsync(barCode));
    }
}
