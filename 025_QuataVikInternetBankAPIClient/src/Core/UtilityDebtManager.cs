/*
 * Queries utility payments: a GET returns the options for one utility code, and a POST of a
 * parameter object to the v2 endpoint returns communal debts.
 */
using QuataVik.InternetBank.Web.API.Common;
using QuataVik.InternetBank.Web.API.Common.Models;

namespace QuataVik.InternetBank.APIClient.Core;

public class UtilityDebtManager: BaseManager
{
    internal UtilityDebtManager(Client client) : base(client)
    {
    }

    public async Task<UtilityOptions> GetUtilityOptionsAsync(string code)
    {
        // The code goes into the URL path exactly as given.
        var response = await this.client.GetAsync<UtilityOptions>($"utilityPayment/{code}/options", true, contentType: "application/json");   
        return response;
    }

    public async Task<List<CommunalDebt>> GetUtilityDebtsV2Async(CommunalDebtParams communalDebtParams)
    {
        // Unlike the property tax call, this debt list comes back bare, not inside a
        // ResponseResult wrapper.
        var response = await this.client.PostAsync<List<CommunalDebt>>("v2/communaldebts", true, postBody: communalDebtParams, contentType: "application/json");
        return response;
    }
}
