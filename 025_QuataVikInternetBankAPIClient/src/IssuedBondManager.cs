/*
 * Fetches bond issue data from the web API through the shared Client. Each request posts a small
 * parameter object and returns the deserialized result.
 */
using QuataVik.InternetBank.APIClient.Core;
using QuataVik.InternetBank.Web.API.Common;
using QuataVik.InternetBank.Web.API.Common.Models;
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.InternetBank.APIClient;

public class IssuedBondManager : BaseManager
{
    internal IssuedBondManager(Client client) : base(client) {}

    public List<IssuedBond> GetIssuedBonds(string currency, BondIssuanceType issuedBondType)
    {
        // Both filters go in the POST body, and the async twin below builds the same
        // IssuedBondParams.
        var sendParams = new IssuedBondParams { Currency = currency, IssuedBondType = issuedBondType };
        return client.Post<List<IssuedBond>>("issuedBonds", true, postBody: sendParams);
    }

    public async Task<List<IssuedBond>> GetIssuedBondsAsync(string currency, BondIssuanceType issuedBondType)
    {
        var sendParams = new IssuedBondParams { Currency = currency, IssuedBondType = issuedBondType };
        return await client.PostAsync<List<IssuedBond>>("issuedBonds", true, postBody: sendParams);
    }

    public IssuedBondPrice GetIssuedBondPrice(string issuanceNumber)
    {
        // The price lookup has only a blocking form, unlike the list call.
        var sendParams = new IssuedBondPriceParams { IssuanceNumber = issuanceNumber };
        return client.Post<IssuedBondPrice>("issuedBondPrice", true, postBody: sendParams);
    }
}
