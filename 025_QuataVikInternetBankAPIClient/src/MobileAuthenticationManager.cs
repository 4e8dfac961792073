/*
 * Lists the mobile authentications and disconnects one of them, both asynchronously through the
 * shared Client.
 */
using QuataVik.InternetBank.APIClient.Core;
using QuataVik.InternetBank.Web.API.Common;
using QuataVik.InternetBank.Web.API.Common.Models;
using System.Threading.Tasks;

namespace QuataVik.InternetBank.APIClient;

public class MobileAuthenticationManager : BaseManager
{
    internal MobileAuthenticationManager(Client client) : base(client) {}

    public async Task<List<MobileAuthentication>> GetMobileAuthenticationsAsync()
    {
        // The await is parenthesized so that Value is read from the unwrapped ResponseResult, not
        // from the Task.
        return (await client.GetAsync<ResponseResult<List<MobileAuthentication>>>("mobileAuthentications", true)).Value;
    }

    public async Task DisconnectMobileAuthenticationAsync(Guid deviceId)
    {
        // The deviceId argument is stored in the SessionId field of the request.
        var sendParams = new MobileAuthenticationDisconnectParams()
        {
            SessionId = deviceId
        };

        await client.PostAsync("mobileAuthentications/disconnect", true, postBody: sendParams);
    }
}
