/*
 * Reads map points and their types through the shared Client, and every method is asynchronous.
 * Each call passes false as the second argument, where the other managers in this document pass
 * true.
 */
using QuataVik.InternetBank.APIClient.Core;
using QuataVik.InternetBank.Web.API.Common.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace QuataVik.InternetBank.APIClient;

public class MapPointManager : BaseManager
{
    internal MapPointManager(Client client) : base(client) { }

    public async Task<List<MapPoint>> GetMapPoints(string typeCode = null)
    {
        // The type filter is sent as a request header, not in the query string. With the default
        // argument that header value is null.
        var headers = new Dictionary<string, string>() { { "typeCode", typeCode } };
        return await client.GetAsync<List<MapPoint>>("mappoints", false, headers: headers);
    }

    public async Task<MapPoint> GetMapPointDetails(int? id = null)
    {
        return await client.GetAsync<MapPoint>($"mappoints/{id}/details", false);
    }

    public async Task<List<MapPointType>> GetMapPointTypes()
    {
        return await client.GetAsync<List<MapPointType>>("mappoints/types", false);
    }
}
