/*
 * Base for the managers: it holds the shared ApiClient and simple POST helpers that send to the
 * HttpClient's BaseAddress, the authentication URL, rather than through ApiClient.Post. The
 * helpers set the bearer token on the client's default headers and map error status codes to
 * exceptions carrying the raw body. They never refresh tokens or retry.
 */
using System.Net;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using QuataVik.OpenBanking.Api.Client.Core;

namespace QuataVik.OpenBanking.Api.Client;

public abstract class BaseManager
{
	protected ApiClient Client { get; }

	protected BaseManager(ApiClient client)
	{
		Client = client;
	}

	/// <summary>
	/// Serializes body as JSON and defers to the HttpContent overload.
	/// </summary>
	public Task<T> PostAsync<T>(string url, object body)
	{
		var httpContent = JsonContent.Create(body);
		return PostAsync<T>(url, httpContent);
	}

	public async Task<T> PostAsync<T>(string url, HttpContent content)
	{
		AuthenticationHeaderValue? authenticationHeader = null;

		if (!string.IsNullOrEmpty(Client.AccessToken))
		{
			authenticationHeader = new AuthenticationHeaderValue("Bearer", Client.AccessToken);
		}

		// The header is set on the shared client's DefaultRequestHeaders rather than on one
		// request, and cleared when no token is held.
		Client.HttpClient.DefaultRequestHeaders.Authorization = authenticationHeader;

		var response = await Client.HttpClient.PostAsync(url, content);

		// Status mapping: 401, 404, 400 and 403 each get their own exception type; any other
		// failure becomes UnexpectedException with the status code.
		if (!response.IsSuccessStatusCode)
		{
			if (response.StatusCode == HttpStatusCode.Unauthorized)
				throw new UnauthorizedException(await response.Content.ReadAsStringAsync());
			if (response.StatusCode == HttpStatusCode.NotFound)
				throw new NotFoundException(await response.Content.ReadAsStringAsync());
			if (response.StatusCode == HttpStatusCode.BadRequest)
				throw new BadRequestException(await response.Content.ReadAsStringAsync());
			if (response.StatusCode == HttpStatusCode.Forbidden)
				throw new ForbiddenException(await response.Content.ReadAsStringAsync());
			throw new UnexpectedException(response.StatusCode, await response.Content.ReadAsStringAsync());
		}

		// A JSON null body is treated as an error even with a success status.
		return await response.Content.ReadFromJsonAsync<T>() ?? throw new UnexpectedException(response.StatusCode, await response.Content.ReadAsStringAsync());
	}

	/// <summary>
	/// Same flow without reading a result: the body of a success response is ignored.
	/// </summary>
	public async Task PostAsync(string url, object body)
	{
		var content = JsonContent.Create(body);

		if (!string.IsNullOrEmpty(Client.AccessToken))
		{
			Client.HttpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Client.AccessToken);
		}
		else
		{
			Client.HttpClient.DefaultRequestHeaders.Authorization = null;
		}

		var response = await Client.HttpClient.PostAsync(url, content);

		if (!response.IsSuccessStatusCode)
		{
			if (response.StatusCode == HttpStatusCode.Unauthorized)
				throw new UnauthorizedException(await response.Content.ReadAsStringAsync());
			if (response.StatusCode == HttpStatusCode.NotFound)
				throw new NotFoundException(await response.Content.ReadAsStringAsync());
			if (response.StatusCode == HttpStatusCode.BadRequest)
				throw new BadRequestException(await response.Content.ReadAsStringAsync());
			if (response.StatusCode == HttpStatusCode.Forbidden)
				throw new ForbiddenException(await response.Content.ReadAsStringAsync());
			throw new UnexpectedException(response.StatusCode, await response.Content.ReadAsStringAsync());
		}
	}
}
