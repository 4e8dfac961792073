/*
 * Handles sign-in against the authentication API through the base PostAsync helpers, which post
 * relative paths to the shared HttpClient. Verify and Authenticate send the client id and secret
 * as JSON; Token and Refresh send form-encoded OAuth2 requests to the same token endpoint.
 * BuildAuthorizeUrl produces the browser authorize URL with a PKCE S256 challenge. Its verifier
 * must later be passed to Token or SetTokens together with the received code.
 */
using QuataVik.OpenBanking.Api.Common;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Text;
using System.Web;

namespace QuataVik.OpenBanking.Api.Client;

public class AuthenticationManager : BaseManager
{
	ApiClient _client;

	public AuthenticationManager(ApiClient client) : base(client)
	{
		_client = client;
	}

	public async Task<string> Verify(string session)
	{
		var param = new VerifyIdentityParams { ClientId = Client.ClientId, Secret = Client.Secret, State = session };
		return (await PostAsync<VerifyIdentityResponse>("verify-identity", param)).LoginCode;
	}

	public async Task<AuthenticationResult> Authenticate(string code)
	{
		var param = new AuthenticationParams { ClientId = Client.ClientId, Secret = Client.Secret, AuthenticationCode = code };
		return await PostAsync<AuthenticationResult>("authenticate", param);
	}

	/// <summary>
	/// Stores both tokens on the client without raising TokenRefreshed, unlike ApiClient.Refresh.
	/// </summary>
	public async Task SetTokens(string authorizationCode, string redirectUri, string pkceVerifier)
	{
		var response = await Token(authorizationCode, redirectUri, pkceVerifier);
		Client.AccessToken = response.AccessToken;
		Client.RefreshToken = response.RefreshToken;
	}

	public async Task<AuthenticationResult> Token(string authorizationCode, string redirectUri, string pkceVerifier)
	{
		var dictionary = new Dictionary<string, string>
		{
			["grant_type"] = "authorization_code",
			["code"] = authorizationCode,
			["redirect_uri"] = redirectUri,
			["client_id"] = Client.ClientId,
			["client_secret"] = Client.Secret,
			["code_verifier"] = pkceVerifier,
		};

		using var content = new FormUrlEncodedContent(dictionary);
		return await PostAsync<AuthenticationResult>("token", content);
	}

	public async Task<AuthenticationResult> Refresh(string refreshToken)
	{
		var dictionary = new Dictionary<string, string>
		{
			["grant_type"] = "refresh_token",
			["refresh_token"] = refreshToken,
			["client_id"] = Client.ClientId,
			["client_secret"] = Client.Secret,
		};

		using var content = new FormUrlEncodedContent(dictionary);
		// The refresh request goes through PostAsync, which also attaches the current access token
		// as Bearer if one is set.
		return await PostAsync<AuthenticationResult>("token", content);
	}

	/// <summary>
	/// Each of the five required arguments must be non-blank, or an ArgumentException names it;
	/// bankCode is added only when given. Values are URL-encoded when the query collection is
	/// rendered into the string.
	/// </summary>
	public string BuildAuthorizeUrl(string clientId, string redirectUri, string state, string loginCode, string codeVerifier, string? bankCode = null)
	{
		if (string.IsNullOrWhiteSpace(clientId))
			throw new ArgumentException("clientId is required", nameof(clientId));
		if (string.IsNullOrWhiteSpace(redirectUri))
			throw new ArgumentException("redirectUri is required", nameof(redirectUri));
		if (string.IsNullOrWhiteSpace(state))
			throw new ArgumentException("state is required", nameof(state));
		if (string.IsNullOrWhiteSpace(loginCode))
			throw new ArgumentException("loginCode is required", nameof(loginCode));
		if (string.IsNullOrWhiteSpace(codeVerifier))
			throw new ArgumentException("codeVerifier is required", nameof(codeVerifier));

		var codeChallenge = ComputeCodeChallenge(codeVerifier);

		var query = HttpUtility.ParseQueryString(string.Empty);
		query["response_type"] = "code";
		query["scope"] = "openid";
		query["code_challenge_method"] = "S256";
		query["language"] = _client.Language;
		query["client_id"] = clientId;
		query["redirect_uri"] = redirectUri;
		query["state"] = state;
		query["login_code"] = loginCode;
		query["code_challenge"] = codeChallenge;

		if (!string.IsNullOrWhiteSpace(bankCode))
			query["bank_code"] = bankCode;

		return $"{_client.baseAuthenticationApiUrl.TrimEnd('/')}/authorize?{query}";
	}

	/// <summary>
	/// Base64url form of the SHA-256 hash without padding: the 32-byte hash gives 44 Base64
	/// characters ending in one '=', so the challenge is 43 characters long, with '+' and '/'
	/// mapped to '-' and '_'.
	/// </summary>
	static string ComputeCodeChallenge(string verifier)
	{
		using var sha256 = SHA256.Create();
		var hash = sha256.ComputeHash(Encoding.ASCII.GetBytes(verifier));
		return Convert.ToBase64String(hash)
			.TrimEnd('=')
			.Replace('+', '-')
			.Replace('/', '_');
	}
}
