/*
 * Client for a receipt-marking HTTP API, built around one shared EMarkOptions instance that its
 * methods both read and rewrite. The expected order is: GetDatamatrixAsync downloads an image and
 * stores its file id; CheckActivationAsync is called with that id until it reports activation,
 * which copies Token, RefreshToken and CRN into the options; the remaining calls then need those
 * tokens. Authorized calls go through SendWithRefreshIfNeededAsync, which on a 401 calls
 * GetRefreshTokenAsync and resends a buffered copy of the request once. Every response is checked
 * by EnsureSuccessOrThrowAsync before its body is parsed. Each public async method also has a
 * blocking wrapper built on AsyncHelper.RunSync.
 */
using System.Net;
using System.Net.Http.Headers;
using System.Text;
using System.Text.Json;
using QuataVik.EMarkReceiptClient.Configuration;
using QuataVik.EMarkReceiptClient.Exceptions;
using QuataVik.EMarkReceiptClient.Helpers;
using QuataVik.EMarkReceiptClient.Models;


namespace QuataVik.EMarkReceiptClient.Services;

/// <summary>
/// Stateful client: successful calls change the caller's EMarkOptions object, so tokens obtained
/// here stay visible to any other code holding that same instance.
/// </summary>
public class EMarkApiClient : IEMarkApiClient
{
    /// <summary>
    /// Every request uses a relative path such as "ext_app/api/v1/print", so this client needs a
    /// BaseAddress, which the constructor supplies when it is missing.
    /// </summary>
    private readonly HttpClient _httpClient;
    /// <summary>
    /// Set to true only by the options-only constructor, which creates its own HttpClient; an
    /// injected client stays owned by the caller unless the flag is passed explicitly.
    /// </summary>
    private readonly bool _disposeHttpClient;
    /// <summary>
    /// Shared mutable state: Datamatrix_file_id is written by GetDatamatrixAsync, and Token,
    /// RefreshToken and CRN are written by the activation and refresh calls.
    /// </summary>
    private readonly EMarkOptions _options;

    /// <summary>
    /// For quick usage (console app, simple router):
    /// new EMarkApiClient(new EMarkOptions { BaseUrl = "...", Token = "..." })
    /// Disposal is handled by this client.
    /// </summary>
    public EMarkApiClient(EMarkOptions options) :
        this(new HttpClient(), options, disposeHttpClient: true)
    {
    }

    /// <summary>
    /// For DI / HttpClientFactory:
    /// new EMarkApiClient(httpClient, options)
    /// </summary>
    public EMarkApiClient(HttpClient httpClient, EMarkOptions options, bool disposeHttpClient = false)
    {
        // Both arguments are required; the client cannot build or address any request without
        // them.
        _httpClient = httpClient ?? throw new ArgumentNullException(nameof(httpClient));
        _options = options ?? throw new ArgumentNullException(nameof(options));
        _disposeHttpClient = disposeHttpClient;

        // An existing BaseAddress, for example one configured through a factory, is kept.
        // Otherwise BaseUrl must be non-null, and exactly one trailing slash is forced so relative
        // paths append to it: ".../root" or ".../root/" both become ".../root/". Without the
        // slash, URI resolution would replace the last segment "root".
        if (_httpClient.BaseAddress == null)
            _httpClient.BaseAddress = new Uri(_options.BaseUrl.TrimEnd('/') + "/");
    }

    /// <summary>
    /// Disposes the HttpClient only when this instance owns it, so a shared or factory client is
    /// not closed under other users.
    /// </summary>
    public void Dispose()
    {
        if (_disposeHttpClient)
            _httpClient.Dispose();
    }

    #region Datamatrix file

    /// <summary>
    /// Sync wrapper for GetDatamatrixAsync.
    /// </summary>
    public DatamatrixResponse GetDatamatrix(CancellationToken cancellationToken = default)
        => AsyncHelper.RunSync(() => GetDatamatrixAsync(cancellationToken));

    /// <summary>
    /// GET /ext_app/api/v1/datamatrix
    /// Downloads the provider-generated datamatrix PNG as binary content.
    /// </summary>
    public async Task<DatamatrixResponse> GetDatamatrixAsync(CancellationToken cancellationToken = default)
    {
        // No Authorization header is attached; this call works before any token exists.
        HttpRequestMessage request = new(HttpMethod.Get, "ext_app/api/v1/datamatrix");

        using HttpResponseMessage response = await _httpClient.SendAsync(request, HttpCompletionOption.ResponseContentRead, cancellationToken)
                                                              .ConfigureAwait(false);

        // A non-2xx status throws here, before the body is treated as image bytes.
        await EnsureSuccessOrThrowAsync(response).ConfigureAwait(false);

        byte[]? imageBytes = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);

        // Try to read GUID from custom header
        var datamatrixFileId = Guid.Empty;
        // The file id arrives in a response header, not in the body. Only the first value is used,
        // and a missing, blank or unparsable value leaves the id as Guid.Empty.
        if (response.Headers.TryGetValues("datamatrix-file-id", out IEnumerable<string>? headerValues))
        {
            string raw = headerValues.FirstOrDefault() ?? string.Empty;
            if (!string.IsNullOrWhiteSpace(raw))
                Guid.TryParse(raw, out datamatrixFileId);
        }

        // Stored even when it is Guid.Empty, replacing any earlier id; CheckActivationAsync builds
        // its query from this field.
        _options.Datamatrix_file_id = datamatrixFileId;

        return new DatamatrixResponse
        {
            imagebytes = imageBytes,
            datamatrix_file_id = datamatrixFileId
        };
    }

    /// <summary>
    /// Sync wrapper for CheckActivationAsync (for Windows Forms / easier UI use).
    /// </summary>
    public ActivationStatusResponse CheckActivation(bool updateTokens = true, CancellationToken cancellationToken = default)
        => AsyncHelper.RunSync(() => CheckActivationAsync(updateTokens, cancellationToken));

    /// <summary>
    /// GET /ext_app/api/v1/check-activation?id={datamatrixFileId}
    /// </summary>
    public async Task<ActivationStatusResponse> CheckActivationAsync(bool updateTokens = true, CancellationToken cancellationToken = default)
    {
        // Relies on GetDatamatrixAsync having run first on this options instance; the id is
        // escaped so it is safe inside the query string.
        string url = $"ext_app/api/v1/check-activation?id={Uri.EscapeDataString(_options.Datamatrix_file_id.ToString())}";

        HttpRequestMessage request = new(HttpMethod.Get, url);

        using HttpResponseMessage response = await _httpClient
            .SendAsync(request, HttpCompletionOption.ResponseContentRead, cancellationToken)
            .ConfigureAwait(false);

        await EnsureSuccessOrThrowAsync(response).ConfigureAwait(false);

        string body = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
        // Uses the shared case-insensitive settings, so differences in JSON property casing do not
        // matter here.
        var dto = JsonSerializer.Deserialize<ActivationStatusResponse>(body, JsonSerializerOptions);

        // Options change only when the server reports activation and supplies a non-blank token. A
        // not-yet-activated response leaves them untouched, so this call can be repeated until it
        // succeeds.
        if (updateTokens && dto.activated && !string.IsNullOrWhiteSpace(dto.token))
        {
            _options.Token = dto.token;
            _options.RefreshToken = dto.refresh_token;
            _options.CRN = dto.crn;
        }

        return dto;
    }

    #endregion


    #region Get refresh token

    /// <summary>
    /// Sync wrapper for GetRefreshTokenAsync.
    /// </summary>
    public RefreshTokenResponse GetRefreshToken(CancellationToken cancellationToken = default)
        => AsyncHelper.RunSync(() => GetRefreshTokenAsync(cancellationToken));

    /// <summary>
    /// GET /ext_app/api/v1/refresh-token
    /// Uses Bearer token (from _options.RefreshToken) and returns new token + refresh_token.
    /// </summary>
    public async Task<RefreshTokenResponse> GetRefreshTokenAsync(CancellationToken cancellationToken = default)
    {
        // Precondition: activation (or an earlier refresh) must already have stored a refresh
        // token.
        if (string.IsNullOrWhiteSpace(_options.RefreshToken))
            throw new InvalidOperationException("RefreshToken is not set in EMarkOptions. Activation is required before calling GetRefreshTokenAsync.");

        HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, "ext_app/api/v1/refresh-token");

        // The refresh token itself is sent as the Bearer credential for this endpoint.
        request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", _options.RefreshToken);

        using HttpResponseMessage response = await _httpClient.SendAsync(request, HttpCompletionOption.ResponseContentRead, cancellationToken)
                                                              .ConfigureAwait(false);

        await EnsureSuccessOrThrowAsync(response).ConfigureAwait(false);

        string body = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
        var refreshResponse = JsonSerializer.Deserialize<RefreshTokenResponse>(body, JsonSerializerOptions);

        // Update options with the newly issued tokens
        _options.Token = refreshResponse.token;
        // Both tokens are overwritten, so the next refresh sends the newly issued refresh token
        // instead of the previous one.
        _options.RefreshToken = refreshResponse.refresh_token;

        return refreshResponse;
    }

    #endregion

    #region Receipt metadata

    /// <summary>
    /// Sync wrapper for UploadMetadataAsync.
    /// </summary>
    public bool UploadMetadata(Guid datamatrixFileId, string name, byte[] iconBytes, string iconName, CancellationToken cancellationToken = default)
        => AsyncHelper.RunSync(() => UploadMetadataAsync(datamatrixFileId, name, iconBytes, iconName, cancellationToken));

    /// <summary>
    /// POST /ext_app/api/v1/{datamatrix_file_id}/metadata
    /// </summary>
    public async Task<bool> UploadMetadataAsync(Guid datamatrixFileId, string name, byte[] iconBytes, string iconName, CancellationToken cancellationToken = default)
    {
        // Each argument is validated before the token check, so bad input fails with
        // ArgumentException even when no token is set.
        if (datamatrixFileId == Guid.Empty)
            throw new ArgumentException("datamatrixFileId must not be empty.", nameof(datamatrixFileId));

        if (string.IsNullOrWhiteSpace(name))
            throw new ArgumentException("name must not be null or empty.", nameof(name));

        if (iconBytes == null || iconBytes.Length == 0)
            throw new ArgumentException("iconBytes must not be null or empty.", nameof(iconBytes));

        // The upload needs an access token, which only completed activation provides.
        if (string.IsNullOrWhiteSpace(_options.Token))
            throw new InvalidOperationException("Token is not set. Call CheckActivationAsync and ensure activation is completed before UploadMetadataAsync.");

        // The Guid is written into the path in its default hyphenated form.
        string url = $"ext_app/api/v1/{datamatrixFileId}/metadata";

        using MultipartFormDataContent content = new MultipartFormDataContent();

        // name field
        content.Add(new StringContent(name, Encoding.UTF8), "name");

        // icon field
        var fileContent = new ByteArrayContent(iconBytes);
        // The part is always labelled image/png, whatever bytes are supplied.
        fileContent.Headers.ContentType = new MediaTypeHeaderValue("image/png");
        // iconName becomes the file name of the multipart part.
        content.Add(fileContent, "icon", iconName);

        var request = new HttpRequestMessage(HttpMethod.Post, url) { Content = content };

        // Attaches Token as Bearer; this also throws if Token is blank, which the earlier check
        // already rules out.
        await AddAuthorizationHeaderAsync(request).ConfigureAwait(false);

        using HttpResponseMessage response = await SendWithRefreshIfNeededAsync(request, cancellationToken).ConfigureAwait(false);

        await EnsureSuccessOrThrowAsync(response).ConfigureAwait(false);

        // Only success is reported as a value; every failure surfaces as an exception from the
        // calls above.
        return true;
    }

    #endregion

    #region Print receipt 

    /// <summary>
    /// Sync wrapper for PrintAsync.
    /// </summary>
    public PrintResponse Print(PrintRequest request, CancellationToken cancellationToken = default)
        => AsyncHelper.RunSync(() => PrintAsync(request, cancellationToken));

    /// <summary>
    /// Main print method: POST /ext_app/api/v1/print
    /// This encapsulates how our client behaves when called:
    /// - Validates token
    /// - Serializes print payload
    /// - Builds HTTP request
    /// - Sends with automatic refresh-token retry on 401
    /// - Validates HTTP result
    /// - Parses and validates server response (throws if non-success)
    /// </summary>
    public async Task<PrintResponse> PrintAsync(PrintRequest request, CancellationToken cancellationToken = default)
    {
        if (request == null)
            throw new ArgumentNullException(nameof(request));

        // Precondition: activation must have completed so a token is present.
        if (string.IsNullOrWhiteSpace(_options.Token))
            throw new InvalidOperationException("Token is not set. You must call CheckActivationAsync and wait for successful activation before calling PrintAsync.");

        string url = "ext_app/api/v1/print";

        // The camel-case policy only lowercases the first letter of each name, so lowercase
        // snake_case properties such as receipt are sent unchanged.
        string jsonBody = JsonSerializer.Serialize(request, JsonSerializerOptions);


        // Content and request are disposed when the method ends; the retry path sends its own
        // buffered copy.
        using var content = new StringContent(jsonBody, Encoding.UTF8, "application/json");
        using HttpRequestMessage httpRequest = new HttpRequestMessage(HttpMethod.Post, url) { Content = content };
        
        await AddAuthorizationHeaderRefreshTokenAsync(httpRequest).ConfigureAwait(false);
        using HttpResponseMessage response = await SendWithRefreshIfNeededAsync(httpRequest, cancellationToken).ConfigureAwait(false);

        await EnsureSuccessOrThrowAsync(response).ConfigureAwait(false);
        string responseBody = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

        // Deserialized with the default settings instead of the shared ones, so JSON property
        // names must match PrintResponse's property names case-sensitively.
        var parsed = JsonSerializer.Deserialize<PrintResponse>(responseBody);
        // A 2xx response can still carry succeed = false; the error is then passed along with the
        // sent items so the failing product can be named.
        if (!parsed.succeed)
        {
            ThrowIfNotSuccess(parsed, request.receipt);
        }
        
        return parsed ?? throw new InvalidOperationException("Invalid /print response (empty or malformed JSON).");
    }
    #endregion

    #region Get receipt 

    /// <summary>
    /// Sync wrapper for GetReceiptAsync.
    /// </summary>
    public GetReceiptResponse GetReceipt(GetReceiptRequest request, CancellationToken cancellationToken = default)
        => AsyncHelper.RunSync(() => GetReceiptAsync(request, cancellationToken));

    /// <summary>
    /// POST /ext_app/api/v1/get_receipt
    /// Retrieves full receipt data (Receipt + WorkProcess) by identifying receipt_id and crn.
    /// </summary>
    public async Task<GetReceiptResponse> GetReceiptAsync(GetReceiptRequest request, CancellationToken cancellationToken = default)
    {
        if (request == null)
            throw new ArgumentNullException(nameof(request));

        // Both identifiers must be valid before any network call: a positive receipt_id and a
        // non-blank crn.
        if (request.receipt_id <= 0)
            throw new ArgumentException("receipt_id must be greater than zero.", nameof(request));

        if (string.IsNullOrWhiteSpace(request.crn))
            throw new ArgumentException("crn must not be null or empty.", nameof(request));

        if (string.IsNullOrWhiteSpace(_options.Token))
            throw new InvalidOperationException("Token is not set. You must complete activation before calling GetReceiptAsync.");

        // Serialized with the shared settings, so the request's lowercase property names pass
        // through unchanged.
        string jsonBody = JsonSerializer.Serialize(request, JsonSerializerOptions);
        using var content = new StringContent(jsonBody, Encoding.UTF8, "application/json");
        using var httpRequest = new HttpRequestMessage(HttpMethod.Post, "ext_app/api/v1/get_receipt") { Content = content };

        await AddAuthorizationHeaderAsync(httpRequest).ConfigureAwait(false);
        using HttpResponseMessage response = await SendWithRefreshIfNeededAsync(httpRequest, cancellationToken)
                                                           .ConfigureAwait(false);

        await EnsureSuccessOrThrowAsync(response).ConfigureAwait(false);

        string responseBody = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
        // Parsed with the shared case-insensitive settings.
        var dto = JsonSerializer.Deserialize<GetReceiptResponse>(responseBody, JsonSerializerOptions);

        return dto ?? throw new InvalidOperationException("Invalid /get_receipt response (empty or malformed JSON).");
    }

    #endregion

    #region Find receipt by code

    /// <summary>
    /// Sync wrapper for FindReceiptByCodeAsync.
    /// </summary>
    public FindReceiptByCodeResponse FindReceiptByCode(FindReceiptByCodeRequest request, CancellationToken cancellationToken = default)
        => AsyncHelper.RunSync(() => FindReceiptByCodeAsync(request, cancellationToken));

    /// <summary>
    /// POST /ext_app/api/v1/find_receipt_by_code
    /// Finds receipt identifiers (receipt_id + crn) by datamatrix code.
    /// </summary>
    public async Task<FindReceiptByCodeResponse> FindReceiptByCodeAsync(FindReceiptByCodeRequest request, CancellationToken cancellationToken = default)
    {
        if (request == null)
            throw new ArgumentNullException(nameof(request));

        // The code to look up must be non-blank.
        if (string.IsNullOrWhiteSpace(request.code))
            throw new ArgumentException("code must not be null or empty.", nameof(request));

        if (string.IsNullOrWhiteSpace(_options.Token))
            throw new InvalidOperationException("Token is not set. You must complete activation before calling FindReceiptByCodeAsync.");

        string jsonBody = JsonSerializer.Serialize(request, JsonSerializerOptions);
        using var content = new StringContent(jsonBody, Encoding.UTF8, "application/json");
        using var httpRequest = new HttpRequestMessage(HttpMethod.Post, "ext_app/api/v1/find_receipt_by_code") { Content = content };

        await AddAuthorizationHeaderAsync(httpRequest).ConfigureAwait(false);
        using HttpResponseMessage response = await SendWithRefreshIfNeededAsync(httpRequest, cancellationToken)
                                                           .ConfigureAwait(false);

        await EnsureSuccessOrThrowAsync(response).ConfigureAwait(false);

        string responseBody = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
        var dto = JsonSerializer.Deserialize<FindReceiptByCodeResponse>(responseBody, JsonSerializerOptions);

        // Only the first invalid code is reported.
        if (!dto.succeed)
        {
            string datamatrix = dto.error_details?.invalid_codes?.FirstOrDefault();
            // No item list exists for this call, so no product name can be attached to the error.
            string invalidName = "";
            EMarkApiException.ThrowReceiptError(dto.error_code, invalidName, datamatrix);
        }

        return dto ?? throw new InvalidOperationException("Invalid /find_receipt_by_code response (empty or malformed JSON).");
    }

    #endregion

    #region Return receipt

    /// <summary>
    /// Sync wrapper for ReturnReceiptAsync.
    /// </summary>
    public ReturnReceiptResponse ReturnReceipt(ReturnReceiptRequest request, CancellationToken cancellationToken = default)
        => AsyncHelper.RunSync(() => ReturnReceiptAsync(request, cancellationToken));

    /// <summary>
    /// POST /ext_app/api/v1/return_receipt
    /// Returns inventory for sold items of an existing receipt.
    /// </summary>
    public async Task<ReturnReceiptResponse> ReturnReceiptAsync(ReturnReceiptRequest request, CancellationToken cancellationToken = default)
    {
        if (request == null)
            throw new ArgumentNullException(nameof(request));

        // Checks run in order (crn, receipt_id, item list), and the first failing one decides
        // which exception is thrown.
        if (string.IsNullOrWhiteSpace(request.crn))
            throw new ArgumentException("crn must not be null or empty.", nameof(request));

        if (request.receipt_id <= 0)
            throw new ArgumentException("receipt_id must be greater than zero.", nameof(request));

        // A return must name at least one item; the same list is later searched to name an item
        // that the server rejects.
        if (request.receipt == null || request.receipt.Count == 0)
            throw new ArgumentException("receipt collection must contain at least one item.", nameof(request));

        if (string.IsNullOrWhiteSpace(_options.Token))
            throw new InvalidOperationException("Token is not set. You must complete activation before calling ReturnReceiptAsync.");

        string jsonBody = JsonSerializer.Serialize(request, JsonSerializerOptions);
        using var content = new StringContent(jsonBody, Encoding.UTF8, "application/json");
        using var httpRequest = new HttpRequestMessage(HttpMethod.Post, "ext_app/api/v1/return_receipt") { Content = content };

        await AddAuthorizationHeaderAsync(httpRequest).ConfigureAwait(false);
        using HttpResponseMessage response = await SendWithRefreshIfNeededAsync(httpRequest, cancellationToken)
                                                           .ConfigureAwait(false);

        await EnsureSuccessOrThrowAsync(response).ConfigureAwait(false);

        string responseBody = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
        // Passing null uses the default serializer settings, so property names are matched
        // case-sensitively, as in PrintAsync.
        var parsed = JsonSerializer.Deserialize<ReturnReceiptResponse>(responseBody, (JsonSerializerOptions)null);

        // Same handling as printing: a failed result is matched back against the returned items to
        // find the rejected one.
        if (!parsed.succeed)
        {
            ThrowIfNotSuccess(parsed, request.receipt);
        }

        return parsed ?? throw new InvalidOperationException("Invalid /return_receipt response (empty or malformed JSON).");
    }

    #endregion

    #region Helpers

    /// <summary>
    /// Shared by all instances. CamelCase only affects serialization, and case-insensitive matching
    /// only affects deserialization.
    /// </summary>
    private static JsonSerializerOptions JsonSerializerOptions { get; } = new JsonSerializerOptions
    {
        PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
        PropertyNameCaseInsensitive = true
    };

    /// <summary>
    /// Completes synchronously; it only copies the current Token into the request.
    /// </summary>
    private Task AddAuthorizationHeaderAsync(HttpRequestMessage request)
    {
        if (string.IsNullOrWhiteSpace(_options.Token))
            throw new InvalidOperationException("Token is not set. Make sure activation is completed and tokens are available.");

        // Attach Bearer token for authorized calls
        request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", _options.Token);

        return Task.CompletedTask;
    }

    /// <summary>
    /// Completes synchronously; it copies the current RefreshToken into the Authorization header,
    /// replacing any value already set there.
    /// </summary>
    private Task AddAuthorizationHeaderRefreshTokenAsync(HttpRequestMessage request)
    {
        if (string.IsNullOrWhiteSpace(_options.RefreshToken))
            throw new InvalidOperationException("Token is not set. Make sure activation is completed and tokens are available.");

        // Attach the refresh token as Bearer token
        request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", _options.RefreshToken);

        return Task.CompletedTask;
    }


    /// <summary>
    /// Common pattern: sends a request, and if the server responds with 401,
    /// it will attempt to refresh the token using the refresh_token and then
    /// retry the request once.
    /// </summary>
    private async Task<HttpResponseMessage> SendWithRefreshIfNeededAsync(HttpRequestMessage request, CancellationToken cancellationToken)
    {
        // Clone original request for retry if needed
        HttpRequestMessage retryRequest = await CloneRequestAsync(request).ConfigureAwait(false);

        // The copy above is made before this send because an HttpRequestMessage can be sent only
        // once, so a retry needs a fresh message carrying the same headers and body.
        HttpResponseMessage firstResponse = await _httpClient.SendAsync(request, HttpCompletionOption.ResponseContentRead, cancellationToken)
                                                             .ConfigureAwait(false);

        // Every status other than 401, including other errors, goes straight back to the caller,
        // which checks it with EnsureSuccessOrThrowAsync.
        if (firstResponse.StatusCode != HttpStatusCode.Unauthorized)
            return firstResponse;

        // Refresh token not set: nothing we can do
        if (string.IsNullOrWhiteSpace(_options.RefreshToken))
        {
            // Without a refresh token the 401 response is returned undisposed, and the caller's
            // status check turns it into an EMarkApiException.
            return firstResponse;
        }

        // Dispose first response (we will retry)
        firstResponse.Dispose();

        // Refresh token
        await GetRefreshTokenAsync(cancellationToken).ConfigureAwait(false);

        // Update retry request with new token
        await AddAuthorizationHeaderRefreshTokenAsync(retryRequest).ConfigureAwait(false);

        // Retry once
        HttpResponseMessage secondResponse = await _httpClient.SendAsync(retryRequest, HttpCompletionOption.ResponseContentRead, cancellationToken)
                                                              .ConfigureAwait(false);

        // There is at most one retry. If GetRefreshTokenAsync throws, that exception propagates
        // and the copy is never sent. The retry carries the RefreshToken that GetRefreshTokenAsync
        // just stored.
        return secondResponse;
    }


    /// <summary>
    /// Clones an HttpRequestMessage (for retry purposes).
    /// Note: this is valid because we always keep the same payload.
    /// </summary>
    private static async Task<HttpRequestMessage> CloneRequestAsync(HttpRequestMessage request)
    {
        // The relative RequestUri is copied as is and resolved against BaseAddress when the copy
        // is sent.
        var clone = new HttpRequestMessage(request.Method, request.RequestUri);

        foreach (KeyValuePair<string, IEnumerable<string>> header in request.Headers)
        {
            // Copies all request headers, including the Authorization header present at cloning
            // time.
            clone.Headers.TryAddWithoutValidation(header.Key, header.Value);
        }

        // GET requests carry no content, so only the headers and URI are copied.
        if (request.Content != null)
        {
            // Copy the content bytes so the original can still be disposed
            var ms = new System.IO.MemoryStream();
            // The whole body is buffered in memory so it no longer depends on the original content
            // object.
            await request.Content.CopyToAsync(ms).ConfigureAwait(false);
            // Rewinds the stream; otherwise StreamContent would start reading at the end and the
            // retry would send an empty body.
            ms.Position = 0;

            var streamContent = new StreamContent(ms);

            // Content headers are copied so the Content-Type, including the multipart boundary or
            // JSON charset, still matches the copied bytes.
            foreach (KeyValuePair<string, IEnumerable<string>> header in request.Content.Headers)
            {
                streamContent.Headers.TryAddWithoutValidation(header.Key, header.Value);
            }

            clone.Content = streamContent;
        }

        return clone;
    }

    /// <summary>
    /// HTTP-level validation. For non-2xx responses, throws EMarkApiException
    /// with all details (status code + body).
    /// </summary>
    private static async Task EnsureSuccessOrThrowAsync(HttpResponseMessage response)
    {
        // Any 2xx status passes; all other statuses, including redirects that were not followed,
        // throw.
        if (response.IsSuccessStatusCode)
            return;

        // Read body for diagnostics (best effort)
        string? body = string.Empty;
        if (response.Content != null)
        {
            // The body is read so the exception can carry the server's error text.
            body = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
        }

        // Carries the status code and the raw body; callers never receive a non-2xx response from
        // this client.
        throw new EMarkApiException(response.StatusCode, body);
    }

    private static void ThrowIfNotSuccess(PrintReceiptBaseResponse response, List<EMarkReceiptItem> receiptItems)
    {
        // Only the first invalid code is used, and it stays null when the response has no error
        // details.
        var datamatrix = response.error_details?.invalid_codes?.FirstOrDefault();
        var invalidName = "";
        if (!string.IsNullOrWhiteSpace(datamatrix))
        {
            // Finds the first item whose emarks list contains that exact code.
            var item = receiptItems.FirstOrDefault(r => r.emarks.Any(e => e == datamatrix));
            if (item != null)
            {
                // For example, product_name "Milk" and measurement_unit "l" give "Milk - l".
                invalidName = item.product_name + " - " + item.measurement_unit;
            }
        }

        // invalidName stays empty when there is no code or no item matches it.
        EMarkApiException.ThrowReceiptError(response.error_code, invalidName, datamatrix);
    }

    #endregion
}
