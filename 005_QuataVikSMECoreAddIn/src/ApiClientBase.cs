/*
 * Sends JSON requests to the application server and turns replies into typed results. ExecuteAsync
 * serializes an optional body, asks for JSON and lets a subclass add headers through
 * UpdateHttpRequestMessage. It then maps 200 to a deserialized T, 204 to default(T) and every
 * other status to ApiException carrying the body. ApiClient is the subclass that adds its bearer
 * token and creates each route group on first use, passing itself to it. Execute runs the same
 * call synchronously through AsyncHelper, on the thread pool.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace QuataVik.SME.Core.AddIn
{
    /// <summary>
    /// Shared transport of the add-in's route classes: builds JSON requests against BaseUrl, maps
    /// status codes to results and turns any other answer into ApiException.
    /// </summary>
    public class ApiClientBase
    {
        protected HttpClient _httpClient;

        public string BaseUrl { get; set; }

        public ApiClientBase(string baseUrl, HttpClient httpClient)
        {
            // A null client is replaced by a new HttpClient.
            _httpClient = httpClient ?? new HttpClient();
            BaseUrl = baseUrl;
        }

        /// <summary>
        /// Called after the Accept header is set and just before sending; the base adds nothing.
        /// </summary>
        protected virtual void UpdateHttpRequestMessage(HttpRequestMessage requestMessage)
        {
        }

        public StringBuilder CreateURLBuilder(string url)
        {
            return CreateURLBuilder(url, null);
        }

        public StringBuilder CreateURLBuilder(string url, UrlQuery query)
        {
            // Trailing slashes on BaseUrl are dropped so a route starting with "/" does not yield "//".
            StringBuilder urlBuilder_ = new StringBuilder();
            // A null BaseUrl leaves only the route; e.g. BaseUrl "srv/api/" and url "/items" give
            // "srv/api/items".
            urlBuilder_.Append(BaseUrl?.TrimEnd('/') ?? "").Append(url);
            query?.AppendTo(urlBuilder_);
            return urlBuilder_;
        }

        public T Execute<T>(HttpMethod method, string url, object requestObject = null)
        {
            // Blocks the caller until the reply is mapped, with no cancellation.
            return AsyncHelper.RunSync(async () => await ExecuteAsync<T>(method, url, default, requestObject));
        }

        public async Task<T> ExecuteAsync<T>(HttpMethod method, string url, CancellationToken cancellationToken, object requestObject = null)
        {
            // The URL must be absolute, or the Uri constructor throws before anything is sent.
            using (var request = new HttpRequestMessage(method, new Uri(url, UriKind.Absolute)))
            {
                if (requestObject != null)
                {
                    request.Content = new StringContent(JsonSerializer.Serialize(requestObject, JsonSerializerFactory.JsonOptions), Encoding.UTF8, "application/json");
                }
                request.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                UpdateHttpRequestMessage(request);
                using (var response = await _httpClient.SendAsync(request, cancellationToken).ConfigureAwait(false))
                {
                    // Read before the status is checked, so every ApiException can carry the body.
                    string content = response.Content == null ? "" : await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    if (response.StatusCode == HttpStatusCode.OK)
                    {
                        try
                        {
                            // An empty body is not valid JSON and ends as ApiException; a literal
                            // null gives default(T).
                            return JsonSerializer.Deserialize<T>(content, JsonSerializerFactory.JsonOptions);
                        }
                        catch (JsonException ex)
                        {
                            throw new ApiException("Could not deserialize the response body string as " + typeof(T).FullName + ".", (int)response.StatusCode, content, ex);
                        }
                    }
                    if (response.StatusCode == HttpStatusCode.NoContent)
                    {
                        // No body is read: the result is null for reference types and zero for
                        // numbers.
                        return default(T);
                    }
                    if (response.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        throw new ApiException("Unauthorized", (int)response.StatusCode, content, null);
                    }
                    // Any other code, including other 2xx codes such as 201, lands here.
                    throw new ApiException("The HTTP status code of the response was not expected (" + (int)response.StatusCode + ").", (int)response.StatusCode, content, null);
                }
            }
        }
    }

    /// <summary>
    /// Route groups of the application server used by the add-in, sending the bearer token it was
    /// built with.
    /// </summary>
    public class ApiClient : ApiClientBase
    {
        protected string _token;

        private AuthenticationClient _authentication;

        private AdminCloudRoutes _adminCloud;

        public ApiClient(string baseUrl, string token, HttpClient httpClient) : base(baseUrl, httpClient)
        {
            _token = token;
        }

        protected override void UpdateHttpRequestMessage(HttpRequestMessage requestMessage)
        {
            // A blank token sends no Authorization header.
            if (!string.IsNullOrWhiteSpace(_token))
            {
                requestMessage.Headers.Add("Authorization", $"Bearer {_token}");
            }
        }

        /// <summary>
        /// Created on first access without locking and then reused for this client.
        /// </summary>
        public AuthenticationClient Authentication => _authentication ?? (_authentication = new AuthenticationClient(this));

        public AdminCloudRoutes AdminCloud => _adminCloud ?? (_adminCloud = new AdminCloudRoutes(this));
    }

    /// <summary>
    /// An answer of the application server other than success; Response keeps the body sent.
    /// </summary>
    public class ApiException : Exception
    {
        public int StatusCode { get; private set; }

        public string Response { get; private set; }

        public ApiException(string message) : base(message)
        {
            // StatusCode stays 0 here, and Response is empty rather than null.
            Response = "";
        }

        public ApiException(string message, int statusCode, string response, Exception innerException) : base(message, innerException)
        {
            StatusCode = statusCode;
            Response = response;
        }
    }

    /// <summary>
    /// Runs async code synchronously on the thread pool, so it does not resume on the caller's
    /// synchronization context (a form's message loop).
    /// </summary>
    public static class AsyncHelper
    {
        /// <summary>
        /// TaskScheduler.Default is the thread pool, so continuations do not return to a UI
        /// context.
        /// </summary>
        private static readonly TaskFactory taskFactory = new TaskFactory(CancellationToken.None, TaskCreationOptions.None, TaskContinuationOptions.None, TaskScheduler.Default);

        public static TResult RunSync<TResult>(Func<Task<TResult>> func)
        {
            // StartNew yields a task of a task; Unwrap waits for the inner one, and GetResult
            // rethrows its exception as is instead of wrapping it in AggregateException.
            return taskFactory.StartNew(func).Unwrap().GetAwaiter().GetResult();
        }
    }
}
