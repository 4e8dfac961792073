/*
 * Requests the caller's bonds from the banking API, either as a list filtered by access level and
 * active state or as online data for chosen bond ids. Each method packs its arguments into a
 * params object and posts it through the ApiClient kept from the constructor.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using QuataVik.OnlineBanking.Common.Enums;
using QuataVik.OpenBanking.Api.Common;

namespace QuataVik.OpenBanking.Api.Client;

public class BondManager : BaseManager
{
    private ApiClient _client;

    public BondManager(ApiClient client) : base(client)
    {
        this._client = client;
    }

    public async Task<IEnumerable<Bond>> GetBonds(BondAccessLevels desiredAccess, bool onlyActive = true)
    {
        var requestParams = new GetBondsParams
        {
            DesiredAccess = desiredAccess,
            OnlyActive = onlyActive,
        };
        
        // onlyActive defaults to true, so the request asks for active bonds only unless the caller
        // passes false.
        return await _client.Post<IEnumerable<Bond>>("bonds/v2/get-list", true, requestBody: requestParams);
    }

    public async Task<ContractOnlineDataListResult<BondOnlineData>> GetBondsOnlineDataList(List<int> ids, BondAccessLevels desiredAccess, bool includeSummary, bool onlyActive = true)
    {
        var requestParams = new GetBondOnlineDataListParams
        {
            Ids = ids,
            DesiredAccess = desiredAccess,
            OnlyActive = onlyActive,
            IncludeSummary = includeSummary,
        };
        
        return await _client.Post<ContractOnlineDataListResult<BondOnlineData>>("bonds/v3/get-online-data-list", true, requestBody: requestParams);
    }   
}
