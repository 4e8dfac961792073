/*
 * Fetches the exchange rate between two currencies, as a cross rate by default, through the stored
 * ApiClient.
 */
using System;
using System.Threading.Tasks;
using QuataVik.OnlineBanking.Common.Enums;
using QuataVik.OpenBanking.Api.Common;

namespace QuataVik.OpenBanking.Api.Client;

public class RateManager : BaseManager
{
    private ApiClient _client;

    public RateManager(ApiClient client) : base(client)
    {
        this._client = client;
    }

    public async Task<Rate> GetRate(string currency1, string currency2, DealingRateType rateType = DealingRateType.CrossRate, DateTime? date = default)
    {
        // A null date is sent as null, and both currency codes go through exactly as the caller
        // gave them.
        var requestParams = new BankRateParams
        {
            Currency1 = currency1,
            Currency2 = currency2,
            RateType = rateType,
            Date = date
        };

        return await _client.Post<Rate>("rates/v1/get-rate", true, requestBody: requestParams);
    }
}
