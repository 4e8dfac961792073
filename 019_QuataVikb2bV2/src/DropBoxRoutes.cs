using QuataVik.b2b.Entity;
using System;
using System.Text;

namespace QuataVik.b2b.V2;

/// <summary>
/// Exposes API methods for synchronize data with DropBox.
/// </summary>
public class DropBoxRoutes
{
    private readonly B2BClient client;

    internal
    DropBoxRoutes(B2BClient client)
    {
        this.client = client;
    }

    /// <summary>
    /// Gets AuthorizationUrl from DropBox
    /// </summary>
    /// <returns>AuthorizationUrl</returns>
    public Uri GetAuthorizationUri()
    {
        // URI
        StringBuilder requestUri
           = client.CreateURLBuilder($"api/v{{version}}/Urls/DropBoxAuthorization");

        return client.Send<Uri>(Method.GET, requestUri.ToString());
    }

    /// <summary>
    /// Gets Redirect Url from DropBox
    /// </summary>
    /// <param name="oauth2State">code received from DropBox as result of authenticate</param>
    /// <returns>Redirect Url</returns>
    public Uri GetRedirectUri(string oauth2State)
    {
        // An empty state is rejected as well as null, since an empty path segment would change the
        // route.
        if (string.IsNullOrEmpty(oauth2State))
        {
            throw new ArgumentNullException("oauth2State");
        }

        // URI
        StringBuilder requestUri
            = client.CreateURLBuilder($"api/v{{version}}/Account/GetRedirectedUri/{{oauth2State}}");

        // The state is escaped with Uri.EscapeDataString, so characters such as "/" cannot add
        // path segments.
        requestUri.AddPathParameterValue("{oauth2State}", oauth2State);

        return client.Send<Uri>(Method.GET, requestUri.ToString());
    }
}
