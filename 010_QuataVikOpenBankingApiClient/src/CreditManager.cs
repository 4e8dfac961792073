/*
 * Requests credits from the banking API, either as a filtered list or as online data for given
 * ids. Both methods build a params object, copy in the caller's filters and post it to a versioned
 * credits route through the stored ApiClient.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using QuataVik.OnlineBanking.Common.Enums;
using QuataVik.OpenBanking.Api.Common;

namespace QuataVik.OpenBanking.Api.Client;

public class CreditManager : BaseManager
{
    private ApiClient _client;
    public CreditManager(ApiClient client) : base(client)
    {
        this._client = client;
    }

    public async Task<IEnumerable<Credit>> GetCredits(
        CreditAccessLevels desiredAccess,
        List<CreditType> creditTypes = default,
        List<CreditRelationType> relationTypes = default,
        bool onlyActive = true)
    {
        // creditTypes is assigned even when it is null, unlike relationTypes below.
        var requestParams = new GetCreditsParams
        {
            DesiredAccess = desiredAccess,
            CreditTypes = creditTypes,
            OnlyActive = onlyActive,
        };

        // A null relationTypes leaves RelationTypes at whatever GetCreditsParams initializes it
        // to, instead of overwriting it with null.
        if (relationTypes != null)
        {
            requestParams.RelationTypes = relationTypes;
        }
        
        return await _client.Post<IEnumerable<Credit>>("credits/v2/get-list", true, requestBody: requestParams);
    }
    
    public async Task<ContractOnlineDataListResult<CreditOnlineData>> GetCreditsOnlineDataList(
        List<int> ids,
        CreditAccessLevels desiredAccess, 
        bool includeSummary,
        List<CreditRelationType> relationTypes = default,
        bool onlyActive = true)
    {
        // The ids select whose online data comes back, and includeSummary is passed through
        // untouched.
        var requestParams = new GetCreditOnlineDataListParams
        {
            Ids = ids,
            DesiredAccess = desiredAccess,
            OnlyActive = onlyActive,
            IncludeSummary = includeSummary,
        };

        // This is the same null guard as in GetCredits.
        if (relationTypes != null)
        {
            requestParams.RelationTypes = relationTypes;
        }
        
        return await _client.Post<ContractOnlineDataListResult<CreditOnlineData>>("credits/v3/get-online-data-list", true, requestBody: requestParams);
    }   
}
