/*
 * Fetches the caller's purchased securities with a single post through the stored ApiClient.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using QuataVik.OpenBanking.Api.Common;

namespace QuataVik.OpenBanking.Api.Client;

public class PurchasedSecurityManager : BaseManager
{
    private ApiClient _client;

    public PurchasedSecurityManager(ApiClient client) : base(client)
    {
        this._client = client;
    }

    public async Task<List<PurchasedSecurity>> GetPurchasedSecurities()
    {
        // No requestBody is passed, so the call relies on Post's default for that parameter.
        return await _client.Post<List<PurchasedSecurity>>("purchased-securities/v2/get-list", true);
    }
}
