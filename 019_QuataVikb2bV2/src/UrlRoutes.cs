using QuataVik.b2b.Entity;
using System.Collections.Generic;
using System.Text;

namespace QuataVik.b2b.V2;

public class UrlRoutes
{
    private B2BClient client;

    internal
    UrlRoutes(B2BClient client)
    {
        this.client = client;
    }

    /// <summary>
    /// Gets static urls
    /// </summary>
    public Dictionary<UrlType, string> GetStaticUrls()
    {
        // Any failure, including network and server errors, yields null instead of an exception;
        // callers must check for null.
        try
        {
            StringBuilder requestUri
                = client.CreateURLBuilder($"api/v{{version}}/Urls");

            return client.Send<Dictionary<UrlType, string>>(Method.GET, requestUri.ToString());
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Gets Url for registration
    /// </summary>
    /// <param name="actorId">actor id</param>
    /// <param name="appKeyCode">application key code</param>
    /// <returns>Url for registration</returns>
    public string Registration(int actorId, string appKeyCode)
    {
        StringBuilder requestUri
            = client.CreateURLBuilder($"api/v{{version}}/Urls/Registration");

        // A null appKeyCode is left out of the query rather than sent empty.
        requestUri.AddQueryParameter(new { actorId = actorId, appKeyCode = appKeyCode });

        return client.Send<string>(Method.GET, requestUri.ToString());
    }

    /// <summary>
    /// Gets Url for map
    /// </summary>
    /// <param name="request">request</param>
    /// <returns>Url for map</returns>
    public string MapMarkers(MapRequest request)
    {
        StringBuilder requestUri
            = client.CreateURLBuilder($"api/v{{version}}/Urls/MapMarkers");

        // The request object is sent as the POST body, not converted into query parameters.
        return client.Send<string>(Method.POST, requestUri.ToString(), request);
    }

    /// <summary>
    /// Gets Url for portal
    /// </summary>
    /// <param name="actorId">actor id</param>
    /// <param name="isUrlInPatverQuatavik">to use the alternative portal host</param>
    /// <returns>Url for portal</returns>
    public string ActorProducts(int actorId, bool isUrlInPatverQuatavik)
    {
        StringBuilder requestUri
           = client.CreateURLBuilder($"api/v{{version}}/Urls/ActorProducts");

        requestUri.AddQueryParameter(new { actorId = actorId, isUrlInPatverQuatavik = isUrlInPatverQuatavik });

        return client.Send<string>(Method.GET, requestUri.ToString());
    }

    /// <summary>
    /// Gets Url for sm terms agreement
    /// </summary>
    /// <returns>Url for terms agreement</returns>
    public string SMTermsAgreement()
    {
        StringBuilder requestUri
           = client.CreateURLBuilder($"api/v{{version}}/Urls/TermsAgreement/SM");

        return client.Send<string>(Method.GET, requestUri.ToString());
    }
}
