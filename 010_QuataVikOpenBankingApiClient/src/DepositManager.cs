/*
 * Requests deposits from the banking API, either as a list or as online data for chosen ids, and
 * posts a params object through the stored ApiClient for each call.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using QuataVik.OnlineBanking.Common.Enums;
using QuataVik.OpenBanking.Api.Common;

namespace QuataVik.OpenBanking.Api.Client;

public class DepositManager : BaseManager
{
    private ApiClient _client;
    
    public DepositManager(ApiClient client) : base(client)
    {
        this._client = client;
    }

    /// <summary>
    /// Both parameters have defaults, so a bare GetDeposits() call asks for active deposits at the
    /// Balance access level.
    /// </summary>
    public async Task<IEnumerable<Deposit>> GetDeposits(
        DepositAccessLevels desiredAccess = DepositAccessLevels.Balance, bool onlyActive = true)
    {
        var requestParams = new GetDepositsParams
        {
            DesiredAccess = desiredAccess,
            OnlyActive = onlyActive,
        };
        
        return await _client.Post<IEnumerable<Deposit>>("deposits/v2/get-list", true, requestBody: requestParams);
    }
    
    /// <summary>
    /// Unlike GetDeposits, desiredAccess has no default here, and the request goes to a v3 route
    /// rather than v2.
    /// </summary>
    public async Task<ContractOnlineDataListResult<DepositOnlineData>> GetDepositsOnlineDataList(List<int> ids, DepositAccessLevels desiredAccess, bool includeSummary, bool onlyActive = true)
    {
        var requestParams = new GetDepositOnlineDataListParams
        {
            Ids = ids,
            DesiredAccess = desiredAccess,
            OnlyActive = onlyActive,
            IncludeSummary = includeSummary,
        };
        
        return await _client.Post<ContractOnlineDataListResult<DepositOnlineData>>("deposits/v3/get-online-data-list", true, requestBody: requestParams);
    }    
}
