/*
 * Calls the service's statistics endpoints through the shared client: overall figures, figures for
 * a list of organizations by tax code, and a version number for a named resource.
 */
using QuataVik.b2b.Entity;
using System.Collections.Generic;
using System.Text;

namespace QuataVik.b2b.V2;

/// <summary>
/// Exposes API methods for handling statistics.
/// </summary>
public class StatisticsRoutes
{
    private B2BClient client;

    internal
    StatisticsRoutes(B2BClient client)
    {
        this.client = client;
    }

    public CommonStatistics GetCommonStatistics()
    {
        StringBuilder requestUri
            = client.CreateURLBuilder($"api/v{{version}}/Statistics/Common");

        return client.Send<CommonStatistics>(Method.GET, requestUri.ToString());
    }

    public List<OrganizationStatistics> GetOrganizationStatistics(List<string> taxCodes)
    {
        StringBuilder requestUri
            = client.CreateURLBuilder($"api/v{{version}}/Statistics/Organizations");

        // The tax codes travel in a POST body, wrapped as an object with a single taxCodes
        // property, not in the query string.
        return client.Send<List<OrganizationStatistics>>(Method.POST, requestUri.ToString(), new { taxCodes = taxCodes });
    }

    /// <summary>
    /// Gets versionnumber for database table name
    /// </summary>
    public int GetVersion(string resourceName)
    {
        StringBuilder requestUri
            = client.CreateURLBuilder($"api/v{{version}}/Statistics/{{resourceName}}/VersionNumber");
        // The resource name is escaped before it replaces the placeholder, so characters such as
        // spaces or slashes are sent percent-encoded.
        requestUri.AddPathParameterValue("{resourceName}", resourceName);

        return client.Send<int>(Method.GET, requestUri.ToString());
    }
}
