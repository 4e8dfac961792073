// Stand-in for the Dropbox.Api package (the Dropbox cloud file store): the OAuth 2 helper of its
// sign-in. The sign-in page is not rebuilt: the authorize address is the redirect address the
// caller gives, carrying the token request (response_type, client_id, state) in its query; the
// redirected address is read for the token in its fragment, as the token flow returns it.
namespace Dropbox.Api;

public enum OAuthResponseType
{
    Token
}

public static class DropboxOAuth2Helper
{
    public static Uri GetAuthorizeUri(OAuthResponseType oauthResponseType, string clientId, Uri redirectUri, string state)
    {
        ArgumentException.ThrowIfNullOrEmpty(clientId);
        ArgumentNullException.ThrowIfNull(redirectUri);
        string query = "response_type=" + oauthResponseType.ToString().ToLowerInvariant()
            + "&client_id=" + Uri.EscapeDataString(clientId)
            + (string.IsNullOrEmpty(state) ? "" : "&state=" + Uri.EscapeDataString(state));
        var builder = new UriBuilder(redirectUri);
        builder.Query = string.IsNullOrEmpty(builder.Query) ? query : builder.Query.TrimStart('?') + "&" + query;
        return builder.Uri;
    }

    public static OAuth2Response ParseTokenFragment(Uri redirectedUri)
    {
        ArgumentNullException.ThrowIfNull(redirectedUri);
        var values = new Dictionary<string, string>();
        foreach (string pair in redirectedUri.Fragment.TrimStart('#').Split('&', StringSplitOptions.RemoveEmptyEntries))
        {
            int eq = pair.IndexOf('=');
            string name = eq < 0 ? pair : pair[..eq];
            values[Uri.UnescapeDataString(name)] = eq < 0 ? "" : Uri.UnescapeDataString(pair[(eq + 1)..].Replace('+', ' '));
        }
        if (!values.TryGetValue("access_token", out string token) || token.Length == 0)
        {
            throw new ArgumentException("The redirected address carries no access_token in its fragment.", nameof(redirectedUri));
        }
        values.TryGetValue("uid", out string uid);
        return new OAuth2Response(token, uid);
    }
}

public sealed class OAuth2Response
{
    internal OAuth2Response(string accessToken, string uid)
    {
        AccessToken = accessToken;
        Uid = uid;
    }

    public string AccessToken { get; }

    public string Uid { get; }
}
