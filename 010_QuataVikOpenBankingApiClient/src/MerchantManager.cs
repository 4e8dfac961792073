/*
 * Looks up the merchants tied to an account and then their transactions over a date range, posting
 * each query through the stored ApiClient.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using QuataVik.OpenBanking.Api.Common;

namespace QuataVik.OpenBanking.Api.Client;

public class MerchantManager : BaseManager
{
    private ApiClient _client;

    public MerchantManager(ApiClient client) : base(client)
    {
        this._client = client;
    }
    /// <summary>
    /// accountNumber is the only filter, and it is sent unchanged.
    /// </summary>
    public async Task<List<Merchant>> GetAccountMerchants(string accountNumber)
    {
        var requestParams = new MerchantParams
        {
            AccountNumber = accountNumber
        };
        
        return await _client.Post<List<Merchant>>("merchants/v1/get-account-merchants", true, requestBody: requestParams);
    }

    /// <summary>
    /// The merchant and terminal id lists are required parameters but are not checked for null.
    /// accountNumber defaults to null and is sent that way when the caller omits it.
    /// </summary>
    public async Task<List<MerchantTransaction>> GetMerchantTransactions(DateTime startDate, DateTime endDate, List<string> merchantIds, List<string> terminalIds, string accountNumber = null)
    {
        var requestParams = new MerchantTransactionParams
        {
            StartDate = startDate,
            EndDate = endDate,
            MerchantIds = merchantIds,
            TerminalIds = terminalIds,
            AccountNumber = accountNumber
        };

        return await _client.Post<List<MerchantTransaction>>("merchants/v1/get-transactions", true,
            requestBody: requestParams);
    }
}
