/*
 * Fetches published news for a menu item through a single asynchronous POST to the v2 endpoint.
 */
using QuataVik.InternetBank.APIClient.Core;
using QuataVik.InternetBank.Web.API.Common.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace QuataVik.InternetBank.APIClient;

public class NewsManager : BaseManager
{
    public NewsManager(Client client) : base(client) {}

    public async Task<List<NewsInfo>> GetPublishedNewsAsync(string menuItem, bool isAlwaysVisible)
    {
        // Despite its name, this dictionary becomes the request body rather than query parameters.
        // queryParams is null and the content type is set explicitly to application/json.
        var query = new Dictionary<string, object>
        {
            { "MenuItem", menuItem },
            { "IsAlwaysVisible", isAlwaysVisible }
        };

        return (await client.PostAsync<ResponseResult<List<NewsInfo>>>("v2/news",
            requireAuthorization: true,
            queryParams: null,
            postBody: query,
            headers: null,
            contentType: "application/json")).Value;
    }
}
