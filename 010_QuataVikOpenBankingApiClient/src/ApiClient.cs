/*
 * Central HTTP client for the API: it holds the access and refresh tokens, creates one manager of
 * each kind sharing this instance, and performs the authorized POST calls. A call goes Post,
 * PostResponse, PostInner, GetPostResponse (which builds the URI and request), then GetContent,
 * which parses the JSON Response envelope and maps error status codes to exceptions in
 * ValidateContent. When an authorized call fails with 401, PostResponse refreshes the tokens under
 * a semaphore and repeats the call once. The managers' own PostAsync helpers instead use the
 * shared HttpClient against its BaseAddress, the authentication URL.
 */
using QuataVik.OpenBanking.Api.Common;
using QuataVik.OpenBanking.Api.Client.Core;
using QuataVik.OnlineBanking.Common.Enums;
using System.Net;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text.Json;

namespace QuataVik.OpenBanking.Api.Client;

public class ApiClient
{
	/// <summary>
	/// Raised after a successful Refresh with the new access and refresh tokens, so a caller can
	/// persist them.
	/// </summary>
	public event Action<string, string>? TokenRefreshed;
	/// <summary>
	/// Depends on the refresh token, not the access token: an expired access token is renewed by
	/// PostResponse as long as a refresh token is held.
	/// </summary>
	public bool IsLoggedIn => disposedValue == false && string.IsNullOrEmpty(RefreshToken) == false;
	public string? AccessToken { get; set; }
	public string? RefreshToken { get; set; }
	internal readonly string baseAuthenticationApiUrl;
	private readonly string baseUrl;
	private bool disposedValue;

	public AuthenticationManager AuthenticationManager { get; private set; }
	public BankManager BankManager { get; private set; }
	public CancelRequestApplicationManager CancelRequestApplicationManager { get; private set; }
	public DocumentsManager DocumentsManager { get; private set; }
	public DocumentManager<BudgetaryPayment> BudgetaryPaymentManager { get; private set; }
	public RateManager RateManager { get; private set; }
	public AccountManager AccountManager { get; private set; }
	public DocumentManager<LocalPayment> LocalPaymentManager { get; private set; }
	public DocumentManager<MultiplePayment> MultiplePaymentManager { get; private set; }
	public CardManager CardManager { get; private set; }
	public DocumentManager<CardTransfer> CardTransferManager { get; private set; }
	public BondManager BondManager { get; private set; }
	public CreditManager CreditManager { get; private set; }
	public DepositManager DepositManager { get; private set; }
	public MerchantManager MerchantManager { get; private set; }
	public PurchasedSecurityManager PurchasedSecurityManager { get; private set; }
	internal HttpClient HttpClient { get; set; }
	public string Language { get; set; }
	internal string ClientId;
	internal string Secret;
	protected virtual bool AreCredentialsRequiredForRefresh => true;

	public ApiClient(string baseAuthenticationApiUrl, string baseApiUrl, string clientId, string secret, HttpClient? httpClient = null, string language = "en-US")
	{
		// BaseAddress points at the authentication API; only the managers' relative-path PostAsync
		// calls resolve against it, while Post builds absolute URIs from baseUrl.
		HttpClient = httpClient ?? new HttpClient();
		HttpClient.BaseAddress = new Uri(baseAuthenticationApiUrl);
		this.baseAuthenticationApiUrl = baseAuthenticationApiUrl;
		this.baseUrl = baseApiUrl;
		this.ClientId = clientId;
		this.Secret = secret;

		Language = language;
		// The default header keeps the language given here; later changes to Language reach only
		// requests built by GetPostResponse, which adds the current value per request.
		HttpClient.DefaultRequestHeaders.Add("X-Language", Language);
		AuthenticationManager = new(this);
		BankManager = new(this);
		CancelRequestApplicationManager = new(this);
		DocumentsManager = new(this);
		BudgetaryPaymentManager = new(this);
		RateManager = new(this);
		AccountManager = new(this);
		LocalPaymentManager = new(this);
		MultiplePaymentManager = new(this);
		CardTransferManager = new(this);
		BondManager = new(this);
		CreditManager = new(this);
		DepositManager = new(this);
		MerchantManager = new(this);
		PurchasedSecurityManager = new(this);
		CardManager = new(this);
	}

	/// <summary>
	/// Finds a document manager by reflection: it scans public properties, takes the first non-null
	/// one whose type is assignable to IDocumentManager&lt;TModel&gt;, and casts it. For example,
	/// GetManager&lt;LocalPayment&gt;() yields LocalPaymentManager; a model with no matching
	/// property throws NotSupportedException.
	/// </summary>
	public DocumentManager<TModel> GetManager<TModel>() where TModel : Document
	{
		foreach (var item in GetType().GetProperties())
		{
			if (typeof(IDocumentManager<TModel>).IsAssignableFrom(item.PropertyType))
			{
				var value = item.GetValue(this, null);

				if (value != null)
				{
					return (DocumentManager<TModel>)value;
				}
			}
		}
		throw new NotSupportedException();
	}

	/// <summary>
	/// Allows one refresh at a time, so concurrent 401 failures lead to a single refresh call.
	/// </summary>
	readonly SemaphoreSlim refreshSemaphore = new SemaphoreSlim(1, 1);

	/// <summary>
	/// Returns only the Value of the response envelope; use PostResponse when ResponseCode or
	/// Message are needed.
	/// </summary>
	public async Task<T> Post<T>(string path, bool requireAuthorization, Dictionary<string, object>? queryParams = null, object? postBody = null, Dictionary<string, string>? headers = null, string contentType = "application/json")
	{
		return (await PostResponse<T>(path, requireAuthorization, queryParams, postBody, headers, contentType)).Value;
	}

	/// <summary>
	/// The managers' form of Post and PostResponse: the body is named requestBody there.
	/// </summary>
	public Task<T> Post<T>(string path, bool requireAuthorization, object? requestBody) => Post<T>(path, requireAuthorization, postBody: requestBody);

	public Task<Response<T>> PostResponse<T>(string path, bool requireAuthorization, object? requestBody) => PostResponse<T>(path, requireAuthorization, postBody: requestBody);

	public async Task<Response<T>> PostResponse<T>(string path, bool requireAuthorization, Dictionary<string, object>? queryParams = null, object? postBody = null, Dictionary<string, string>? headers = null, string contentType = "application/json")
	{
		// The token actually sent is kept so that Refresh can tell whether another call has
		// already replaced it.
		string? accessToken = null;

		try
		{
			if (requireAuthorization)
			{
				accessToken = AccessToken;
			}
			return await PostInner<T>(path, accessToken, queryParams, postBody, headers, contentType);
		}
		catch (ApiException ex) when (ex.StatusCode == HttpStatusCode.Unauthorized && requireAuthorization)
		{
			// Only one retry: a second 401 from the repeated call propagates to the caller. A
			// missing refresh token is passed on as an empty string rather than skipping the
			// refresh.
			await Refresh(RefreshToken ?? string.Empty, accessToken ?? string.Empty);
			accessToken = AccessToken;
			return await PostInner<T>(path, accessToken, queryParams, postBody, headers, contentType);
		}
	}

	/// <summary>
	/// Double-checked: it refreshes only if accessToken is still the current token or none is held,
	/// and checks again after taking the semaphore. If calls A and B both failed with token X, A
	/// refreshes to Y; B then sees AccessToken Y, not X, skips the refresh, and its caller retries
	/// with Y.
	/// </summary>
	public async Task Refresh(string refreshToken, string accessToken, EasyLoginMode easyLoginMode = EasyLoginMode.NotSet)
	{
		if (accessToken == AccessToken || AccessToken == null)
		{
			try
			{
				await refreshSemaphore.WaitAsync();
				if (accessToken == AccessToken || AccessToken == null)
				{
					var response = await AuthenticationManager.Refresh(refreshToken);
					// Both tokens are replaced together before subscribers are notified; an
					// exception from AuthenticationManager.Refresh leaves the old tokens in place
					// and propagates.
					RefreshToken = response.RefreshToken;
					AccessToken = response.AccessToken;
					TokenRefreshed?.Invoke(AccessToken, RefreshToken);
				}
			}
			finally
			{
				refreshSemaphore.Release();
			}
		}
	}

	private async Task<Response<T>> PostInner<T>(string path, string? accessToken = null, Dictionary<string, object>? queryParams = null, object? postBody = null, Dictionary<string, string>? headers = null, string contentType = "application/json", string? baseUrl = null)
	{
		using HttpResponseMessage response = await GetPostResponse(path, accessToken, queryParams, postBody, headers, contentType, baseUrl);
		return await GetContent<T>(response);
	}

	public async Task CheckAuthentication()
	{
		await Post<object>("authentication/check", true);
	}

	/// <summary>
	/// A body that isn't valid JSON for Response&lt;T&gt; becomes an ApiException carrying the
	/// status code and the raw text, whatever the status.
	/// </summary>
	private async Task<Response<T>> GetContent<T>(HttpResponseMessage response)
	{
		Response<T>? content;
		try
		{
			content = await response.Content.ReadFromJsonAsync<Response<T>>();
		}
		catch (Exception ex)
		{
			var responseContent = await response.Content.ReadAsStringAsync();
			throw new ApiException(response.StatusCode, responseContent, string.Empty, $"Response Status code is {response.StatusCode}", ex);
		}

		// ValidateContent throws for a null envelope or any non-success status, so the
		// null-forgiving return only runs for a parsed, successful response.
		await ValidateContent(response, content);
		return content!;
	}

	private async Task ValidateContent<T>(HttpResponseMessage response, Response<T> content)
	{
		if (content == null)
		{
			var responseContent = await response.Content.ReadAsStringAsync();
			throw new UnexpectedException(response.StatusCode, responseContent);
		}
		if (response.IsSuccessStatusCode == false)
		{
			var responseAsString = await response.Content.ReadAsStringAsync();
			switch (response.StatusCode)
			{
				case HttpStatusCode.BadRequest:
					// Validation details come from parsing the raw body a second time as
					// Response<ValidationResult>, since content.Value is typed as T. If that parse
					// fails or yields no value, the code falls through to BadRequestException.
					if (content.ResponseCode == "validation_failed" && content.Value != null)
					{
						ValidationResult? result = null;

						try
						{
							result = (JsonSerializer.Deserialize<Response<ValidationResult>>(responseAsString, new JsonSerializerOptions() { PropertyNameCaseInsensitive = true })!).Value;
						}
						catch { }

						if (result != null)
						{
							// Capitalizes the first letter of each name, e.g. field "amount"
							// becomes "Amount"; null or empty names are left as they are.
							foreach (var item in result.FieldErrors)
							{
								if (item.Collection != null && item.Collection.Length > 0)
									item.Collection = char.ToUpper(item.Collection[0]) + item.Collection.Substring(1);
								if (item.Field != null && item.Field.Length > 0)
									item.Field = char.ToUpper(item.Field[0]) + item.Field.Substring(1);
								if (item.Field2 != null && item.Field2.Length > 0)
									item.Field2 = char.ToUpper(item.Field2[0]) + item.Field2.Substring(1);
							}

							throw new ValidationException(result, content.ResponseCode, responseAsString, content.Message);
						}
					}
					throw new BadRequestException(content.ResponseCode, responseAsString, content.Message);

				case HttpStatusCode.NotFound:
					// A 404 with code not_supported is reported as ActionNotSupportedException
					// rather than NotFoundException.
					if (content.ResponseCode == "not_supported")
						throw new ActionNotSupportedException(content.ResponseCode, responseAsString, content.Message);
					throw new NotFoundException(content.ResponseCode, responseAsString, content.Message);
				case HttpStatusCode.Unauthorized:
					throw new UnauthorizedException(content.ResponseCode, responseAsString, content.Message);
				case HttpStatusCode.Forbidden:
					// Two 403 codes get dedicated exceptions; any other 403 becomes
					// ForbiddenException.
					if (content.ResponseCode == "unsupported_version")
						throw new ClientVersionException(responseAsString);
					if (content.ResponseCode == "action_not_supported")
						throw new ActionNotSupportedException(responseAsString);
					throw new ForbiddenException(content.ResponseCode, responseAsString, content.Message);
				default:
					throw new UnexpectedException(response.StatusCode, responseAsString);
			}
		}
	}

	private async Task<HttpResponseMessage> GetPostResponse(string path, string? accessToken, Dictionary<string, object>? queryParams = null,
		object? postBody = null, Dictionary<string, string>? headers = null, string contentType = "application/json", string? baseUrl = null)
	{
		var content = JsonContent.Create(postBody, new MediaTypeHeaderValue(contentType));
		var httpRequestMessage = new HttpRequestMessage(HttpMethod.Post, BuildUri(path, queryParams, baseUrl));
		httpRequestMessage.Headers.Add("X-Language", Language);
		httpRequestMessage.Content = content;

		// Authorization is set on each request: Bearer when a token is given, otherwise cleared on
		// this request.
		if (accessToken != null)
		{
			httpRequestMessage.Headers.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);
		}
		else
		{
			httpRequestMessage.Headers.Authorization = null;
		}

		if (headers != null)
		{
			foreach (var header in headers)
			{
				httpRequestMessage.Headers.Add(header.Key, header.Value);
			}
		}

		try
		{
			return await HttpClient.SendAsync(httpRequestMessage);
		}
		catch (TaskCanceledException ex)
		{
			throw new TimeoutException(ex.Message, ex);
		}
	}

	/// <summary>
	/// Builds the absolute request URI from baseUrl, or from the client's API URL when that is
	/// null. A collection value repeats its key, e.g. ids = [3, 7] gives ids=3&amp;ids=7; any other
	/// value sets the key once, replacing an earlier one.
	/// </summary>
	string BuildUri(string path, Dictionary<string, object>? queryParams, string? baseUrl)
	{
		var uriBuilder = new UriBuilder(CombineUrls(baseUrl ?? this.baseUrl, path));

		if (queryParams != null)
		{
			var queryString = System.Web.HttpUtility.ParseQueryString(uriBuilder.Query);

			foreach (var param in queryParams)
			{
				if (param.Value is System.Collections.ICollection collection)
				{
					foreach (var value in collection)
					{
						queryString.Add(param.Key, FormatQueryParam(value));
					}
				}
				else
				{
					queryString[param.Key] = FormatQueryParam(param.Value);
				}
			}

			uriBuilder.Query = queryString.ToString();
		}

		return uriBuilder.ToString();
	}

	string CombineUrls(string baseUrl, string relativeUrl)
	{
		return $"{baseUrl.TrimEnd('/')}/{relativeUrl.TrimStart('/')}";
	}

	string? FormatQueryParam(object value)
	{
		// DateTime values are sent as the date only, so any time of day is dropped.
		if (value is DateTime dateTime)
			return dateTime.ToString("yyyy-MM-dd");

		return value?.ToString();
	}
}
