/*
 * Resolves receiver details for a contact-based transfer in a given currency with a single GET
 * request.
 */
using QuataVik.InternetBank.Web.API.Common.Models;

namespace QuataVik.InternetBank.APIClient
{
    public class ContactTransferManager : BaseManager
    {
        internal ContactTransferManager(Client client) : base(client) { }

        public async Task<ReceiverInfo> GetReceiverInfoAsync(string contactData, string currency)
        {
            // These two keys form the query data of the GET. contactData and currency are passed
            // through unchecked, null included.
            Dictionary<string, object> queryData = new Dictionary<string, object>
            {
                ["ContactData"] = contactData,
                ["Currency"] = currency
            };
            return await client.GetAsync<ReceiverInfo>("payments/ct/receiverInfo", true,
                queryData, null, null, "application/json");
        }
    }
}
