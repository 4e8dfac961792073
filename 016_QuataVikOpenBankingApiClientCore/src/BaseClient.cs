/*
 * Wraps an HttpClient to send GET, POST, PUT and DELETE requests and read successful bodies as
 * JSON envelopes of type Response<T>. Failed status codes are turned into typed exceptions. Each
 * verb method builds its request and lets a subclass add headers through SetRequestHeaders. It
 * then applies authorization through ApplyAuthorizationHeader, sends the request, and on a
 * non-success status calls ValidateResponse, which throws in every branch. GET and POST append an
 * escaped query string; POST also accepts extra headers and goes through the shared SendPostAsync.
 * A null envelope on success becomes an ApiException carrying the raw body.
 */
using System.Net;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text.Json;
using QuataVik.OpenBanking.Api.Common;

namespace QuataVik.OpenBanking.Api.Client.Core;

public abstract class BaseClient
{
    /// <summary>
    /// This class sets headers on each request message rather than on the client's default headers,
    /// so one client can serve calls with different tokens.
    /// </summary>
    private readonly HttpClient httpClient;

    protected BaseClient(HttpClient httpClient)
    {
        this.httpClient = httpClient;
    }

    /// <summary>
    /// Exposes the injected client to subclasses and to code in the same assembly.
    /// </summary>
    protected internal HttpClient HttpClient => this.httpClient;

    /// <summary>
    /// Called only when a request method receives a null accessToken; overrides supply a default
    /// Authorization header. It runs after SetRequestHeaders.
    /// </summary>
    protected virtual void SetAuthorizationHeader(HttpRequestMessage request)
    {
        // default empty implementation
    }

    /// <summary>
    /// Runs on every request before authorization is applied, so an Authorization value set here is
    /// replaced whenever a non-null accessToken is passed.
    /// </summary>
    protected virtual void SetRequestHeaders(HttpRequestMessage request)
    {
        // default empty implementation
    }

    public async Task<T> GetAsync<T>(string path, Dictionary<string, string> query = null, string accessToken = null, CancellationToken cancellationToken = default)
    {
        string requestUri = path;

        // Keys and values are percent-escaped, so {"a b":"c&d"} turns path into path?a%20b=c%26d.
        // A null value makes Uri.EscapeDataString throw.
        if (query != null && query.Any())
        {
            string queryString = string.Join("&", query.Select(kvp => Uri.EscapeDataString(kvp.Key) + "=" + Uri.EscapeDataString(kvp.Value)));
            requestUri = requestUri + "?" + queryString;
        }

        using var request = new HttpRequestMessage(
            HttpMethod.Get,
            requestUri);

        SetRequestHeaders(request);
        ApplyAuthorizationHeader(request, accessToken);

        using var response = await this.httpClient.SendAsync(request, cancellationToken);
        // ValidateResponse throws for every status, so the body below is only read after a success
        // code.
        if (!response.IsSuccessStatusCode)
            await ValidateResponse(response, cancellationToken);

        var result = await response.Content.ReadFromJsonAsync<Response<T>>(cancellationToken);

        // A body of JSON null yields no envelope; it is reported as an ApiException with the
        // success status and the raw text.
        if (result == null)
        {
            var content = await response.Content.ReadAsStringAsync(cancellationToken);
            throw new ApiException(response.StatusCode, content);
        }
        return result.Value;
    }

    public async Task<T> PostAsync<T>(string path, object body = null, Dictionary<string, string> headers = null, Dictionary<string, string> query = null, string accessToken = null, CancellationToken cancellationToken = default)
    {
        return (await this.PostResponseAsync<T>(path, body, headers, query, accessToken, cancellationToken)).Value;
    }

    public async Task PostAsync(string path, object body = null, Dictionary<string, string> headers = null, Dictionary<string, string> query = null, string accessToken = null, CancellationToken cancellationToken = default)
    {              
        using var response = await SendPostAsync(path, body, headers, query, accessToken, cancellationToken);
        // No content expected on success; exceptions handled in SendPostAsync
    }

    public async Task<Response<T>> PostResponseAsync<T>(string path, object body = null, Dictionary<string, string> headers = null, Dictionary<string, string> query = null, string accessToken = null, CancellationToken cancellationToken = default)
    {
        using var response = await SendPostAsync(path, body, headers, query, accessToken, cancellationToken);
        return await GetContent<T>(response, cancellationToken);
    }

    public async Task<Response<object>> PostResponseAsync(string path, object body = null, Dictionary<string, string> headers = null, Dictionary<string, string> query = null, string accessToken = null, CancellationToken cancellationToken = default)
    {
        using var response = await SendPostAsync(path, body, headers, query, accessToken, cancellationToken);
        return await GetContent<object>(response, cancellationToken);
    }

    /// <summary>
    /// Returns the response undisposed on success so callers can read its content, and each public
    /// POST method disposes it with using. The request is disposed when this method returns.
    /// </summary>
    private async Task<HttpResponseMessage> SendPostAsync(string path, object body, Dictionary<string, string> headers, Dictionary<string, string> query, string accessToken, CancellationToken cancellationToken)
    {
        string requestUri = path;
        if (query != null && query.Any())
        {
            string queryString = string.Join("&", query.Select(kvp => Uri.EscapeDataString(kvp.Key) + "=" + Uri.EscapeDataString(kvp.Value)));
            requestUri = requestUri + "?" + queryString;
        }

        using var request = new HttpRequestMessage(
            HttpMethod.Post,
            requestUri);

        if (body != null)
            request.Content = JsonContent.Create(body);

        // Caller headers go in before SetRequestHeaders and authorization run.
        // HttpRequestHeaders.Add rejects content headers such as Content-Type, and a repeated name
        // adds a second value.
        if (headers != null)
        {
            foreach (var header in headers)
            {
                request.Headers.Add(header.Key, header.Value);
            }
        }

        SetRequestHeaders(request);
        ApplyAuthorizationHeader(request, accessToken);

        var response = await this.httpClient.SendAsync(request, cancellationToken);

        if (!response.IsSuccessStatusCode)
        {
            // ValidateResponse always throws here; the response is disposed first because no
            // caller will receive it.
            try
            {
                await ValidateResponse(response, cancellationToken);
            }
            catch
            {
                response.Dispose();
                throw;
            }
        }

        return response;
    }

    public async Task<T> PutAsync<T>(string path, object body = null, string accessToken = null, CancellationToken cancellationToken = default)
    {
        using var request = new HttpRequestMessage(
            HttpMethod.Put,
            path);

        if (body != null)
            request.Content = JsonContent.Create(body);

        SetRequestHeaders(request);
        ApplyAuthorizationHeader(request, accessToken);

        using var response = await this.httpClient.SendAsync(request, cancellationToken);

        if (!response.IsSuccessStatusCode)
            await ValidateResponse(response, cancellationToken);

        return (await GetContent<T>(response, cancellationToken)).Value;
    }

    public async Task DeleteAsync(string path, string accessToken = null, CancellationToken cancellationToken = default)
    {
        using var request = new HttpRequestMessage(
            HttpMethod.Delete,
            path);

        SetRequestHeaders(request);
        ApplyAuthorizationHeader(request, accessToken);

        using var response = await this.httpClient.SendAsync(request, cancellationToken);        

        if (!response.IsSuccessStatusCode)
            await ValidateResponse(response, cancellationToken);
    }

    /// <summary>
    /// Shared by POST and PUT; on a null envelope the body is read again as text so the exception
    /// carries what the server sent.
    /// </summary>
    private async Task<Response<T>> GetContent<T>(HttpResponseMessage response, CancellationToken cancellationToken)
    {
        var result = await response.Content.ReadFromJsonAsync<Response<T>>(cancellationToken);
        if (result == null)
        {
            var content = await response.Content.ReadAsStringAsync(cancellationToken);
            throw new ApiException(response.StatusCode, content);
        }
        return result;
    }

    /// <summary>
    /// The body is read once as text and then parsed as an envelope. Parse errors are swallowed, so
    /// plain-text or HTML error pages still produce a typed exception with the default code and
    /// message.
    /// </summary>
    private async Task ValidateResponse(HttpResponseMessage response, CancellationToken cancellationToken)
    {
        var content = await response.Content.ReadAsStringAsync(cancellationToken);               
        Response<object>? result = null;
        try
        {
            result = JsonSerializer.Deserialize<Response<object>>(content, new JsonSerializerOptions { PropertyNameCaseInsensitive = true });
        }
        catch { }

        switch (response.StatusCode)
        {
            case HttpStatusCode.BadRequest:
                {
                    // A 400 with no responseCode is retried as validation problem details. For
                    // example, Title "Invalid." with errors {"Name":["Required"]} gives code
                    // standard-validation-errors and message "Invalid. Required". Only the first
                    // message of the first error entry is kept.
                    if (result?.ResponseCode is null)
                    {
                        try
                        {
                            var pd = JsonSerializer.Deserialize<ValidationProblemDetails>(content, new JsonSerializerOptions { PropertyNameCaseInsensitive = true });
                            if (pd?.Title != null)
                            {
                                result = new Response<object>
                                {
                                    ResponseCode = "standard-validation-errors",
                                    Message = pd.Title + " " + pd.Errors?.FirstOrDefault().Value?.FirstOrDefault()
                                };
                            }
                        }
                        catch { }
                    }
                    throw new BadRequestException(result?.ResponseCode ?? string.Empty, content, result?.Message ?? "Bad Request");  
                }                    
            case HttpStatusCode.Unauthorized:
                throw new UnauthorizedException(result?.ResponseCode ?? string.Empty, content, result?.Message ?? "Unauthorized");
            case HttpStatusCode.NotFound:
                throw new NotFoundException(result?.ResponseCode ?? string.Empty, content, result?.Message ?? "Not Found");           
            case HttpStatusCode.Forbidden:
                throw new ForbiddenException(result?.ResponseCode ?? string.Empty, content, result?.Message ?? "Opertaion not allowed");
            // Any other status, such as 500, gives an ApiException with empty ResponseCode and
            // Message but with the status and raw body.
            default:
                throw new ApiException(response.StatusCode, content);
        }
    }

    private void ApplyAuthorizationHeader(HttpRequestMessage request, string? accessToken)
    {
        // A null token defers to SetAuthorizationHeader. An empty or whitespace token clears the
        // header, overriding anything SetRequestHeaders set. Any other value becomes a Bearer
        // header.
        if (accessToken != null)
        {            
            // Explicitly replace/remove Authorization per request and do not rely on client singleton headers            
            request.Headers.Authorization = string.IsNullOrWhiteSpace(accessToken)                
                ? null
                : new AuthenticationHeaderValue("Bearer", accessToken);
        }
        else
        {
            SetAuthorizationHeader(request);
        }
    }
}
