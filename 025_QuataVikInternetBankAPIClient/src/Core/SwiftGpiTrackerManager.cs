/*
 * Fetches the SWIFT gpi tracker rows for one document by putting its external id in the request
 * path.
 */
using QuataVik.InternetBank.Web.API.Common.Models;

namespace QuataVik.InternetBank.APIClient.Core;

public class SwiftGpiTrackerManager : BaseManager
{
    internal SwiftGpiTrackerManager(Client client) : base(client)
    {
    }

    public async Task<List<SwiftGpiTrackerRow>> GetSwiftGpiTrackerRowsAsync(int docExternalId)
    {
        // The id is an int, so interpolating it into the path needs no escaping.
        return await client.GetAsync<List<SwiftGpiTrackerRow>>($"swiftGpiTrackerRows/{docExternalId}", true, contentType: "application/json");
    }
}
