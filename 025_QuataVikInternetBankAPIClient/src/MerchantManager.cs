/*
 * Reads merchants, the merchants of one account and merchant transactions through blocking calls
 * on the shared Client. Every endpoint answers with a ResponseResult wrapper, and each method
 * returns only its Value, so the wrapper's other fields are dropped at this point.
 */
using QuataVik.InternetBank.APIClient.Core;
using QuataVik.InternetBank.Web.API.Common;
using QuataVik.InternetBank.Web.API.Common.Models;

namespace QuataVik.InternetBank.APIClient;

public class MerchantManager : BaseManager
{
    internal MerchantManager(Client client) : base(client) {}

    public List<Merchant> GetMerchants()
    {
        return client.Get<ResponseResult<List<Merchant>>>("merchants", true).Value;
    }

    public List<Merchant> GetAccountMerchants(string accountNumber)
    {
        var sendParams = new MerchantParams() { AccountNumber = accountNumber };

        // The account number travels in the POST body inside MerchantParams.
        return client.Post<ResponseResult<List<Merchant>>>("merchants/accountMerchants", true, postBody: sendParams).Value;
    }


    public List<MerchantTransaction> GetTransactions(
        DateTime startDate, DateTime endDate, List<string> merchantIds, List<string> terminalIds, string accountNumber = null)
    {
        // Both id lists go into the body unchanged. accountNumber defaults to null, so leaving it
        // out keeps AccountNumber null in the request.
        var sendParams = new MerchantTransactionParams() { StartDate = startDate, EndDate = endDate, MerchantIds = merchantIds, TerminalIds = terminalIds, AccountNumber = accountNumber };

        return client.Post<ResponseResult<List<MerchantTransaction>>>("merchants/transactions", true, postBody: sendParams).Value;
    }
}
