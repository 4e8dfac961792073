/*
 * Builds, sends and interprets JSON HTTP requests for derived API clients. CreateRequest assembles
 * each message in a fixed order: an optional JSON body serialized with lazily built options, the
 * Accept header, an absolute URI, Accept-Language derived from the culture, X-Version, the
 * UpdateHttpRequestMessage hook, and finally any caller headers. The send methods differ only in
 * how they read a 200 body: as a typed JSON value, a JsonDocument or raw bytes. For all of them a
 * 204 yields default or null, and every other status goes to HandleErrorAsync, which always throws
 * ApiException. The synchronous wrappers block on the async versions through AsyncHelper.RunSync,
 * and each method disposes its request message in a finally block.
 */
using QuataVik.SME.Client;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models.Error;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace QuataVik.SME.Client
{
    public class ApiClientBase
    {
        public const string Bearer = "Bearer";

        /// <summary>
        /// This is either the caller's client or one created in the constructor, and every request
        /// goes through it. This class never disposes it.
        /// </summary>
        protected HttpClient _httpClient;

        /// <summary>
        /// Read each time a URL builder is created, so changing it affects later calls only.
        /// Trailing slashes are trimmed before the route path is appended.
        /// </summary>
        public string BaseUrl { get; set; }

        /// <summary>
        /// Null means the current thread's UI culture is used instead. Only the first two letters
        /// of the culture name decide the Accept-Language header.
        /// </summary>
        public CultureInfo Culture { get; set; }

        /// <summary>
        /// Built on first use, not in the constructor, so the virtual UpdateJsonSerializerOptions
        /// runs after any derived constructor has finished. The default Lazy mode runs the factory
        /// only once, and both request bodies and response parsing use the result.
        /// </summary>
        public readonly Lazy<JsonSerializerOptions> Options;
        public readonly ILogger Logger;

        /// <summary>
        /// 180 seconds, or three minutes. It applies only to a client created here; a supplied
        /// HttpClient keeps its own timeout.
        /// </summary>
        private static readonly TimeSpan _defaultTimeOut = new TimeSpan(0, 0, 180);
        public ApiClientBase(string baseUrl, HttpClient httpClient, ILogger logger)
        {
            if (httpClient == null)
            {
                _httpClient = new HttpClient();
                _httpClient.Timeout = _defaultTimeOut;
            }
            else
            {
                _httpClient = httpClient;
            }
            BaseUrl = baseUrl;

            Options = new Lazy<JsonSerializerOptions>(() =>
            {
                // Starts from the options returned by JsonSerializerFactory.CloneJsonOptions, then
                // lets the subclass adjust that instance.
                JsonSerializerOptions options = JsonSerializerFactory.CloneJsonOptions();
                UpdateJsonSerializerOptions(options);
                return options;
            });

            Logger = logger ?? NullLogger.Instance;
        }

        /// <summary>
        /// Runs once, inside the Options factory. Changes made here apply to every later
        /// serialization by this client.
        /// </summary>
        protected virtual void UpdateJsonSerializerOptions(JsonSerializerOptions options)
        {
        }

        /// <summary>
        /// Called once per request from CreateRequest, after the standard headers are set and
        /// before the caller's headers are added.
        /// </summary>
        protected virtual void UpdateHttpRequestMessage(HttpRequestMessage requestMessage)
        {
        }

        /// <summary>
        /// For example, a BaseUrl of "base/" and a url of "/x" give "base/x". A null BaseUrl leaves
        /// only the route path, which is not absolute, so CreateRequest then fails with
        /// UriFormatException.
        /// </summary>
        public StringBuilder CreateURLBuilder(string url)
        {
            StringBuilder urlBuilder_ = new StringBuilder();
            urlBuilder_.Append(BaseUrl?.TrimEnd('/') ?? "").Append(url);
            return urlBuilder_;
        }

        /// <summary>
        /// Same as the single-argument overload, but when the query is not null its
        /// UrlQuery.AppendTo writes the query onto the end of the builder.
        /// </summary>
        public StringBuilder CreateURLBuilder(string url, UrlQuery query)
        {
            StringBuilder urlBuilder_ = new StringBuilder();
            urlBuilder_.Append(BaseUrl?.TrimEnd('/') ?? "").Append(url);

            if (query != null)
            {
                query.AppendTo(urlBuilder_);
            }

            return urlBuilder_;
        }

        /// <summary>
        /// Accept defaults to application/json and X-Version to "1.0". All send methods except
        /// GetBytesAsync use those defaults.
        /// </summary>
        private HttpRequestMessage CreateRequest(
            HttpMethod method,
            string url,
            object requestObject,
            string accept = "application/json",
            IEnumerable<KeyValuePair<string, string>> headers = null,
            string version = "1.0")
        {
            var requestMessage = new HttpRequestMessage();
            // A null requestObject leaves the message without content, as GET calls need.
            if (requestObject != null)
            {
                var requestsContent = new StringContent(JsonSerializer.Serialize(requestObject, Options.Value));
                // StringContent starts out as text/plain, so the media type and charset are
                // overwritten here to declare a UTF-8 JSON body.
                requestsContent.Headers.ContentType.MediaType = "application/json";
                requestsContent.Headers.ContentType.CharSet = "utf-8";
                requestMessage.Content = requestsContent;
            }
            requestMessage.Method = method;
            requestMessage.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(accept));
            // UriKind.Absolute makes a relative or malformed url throw UriFormatException before
            // anything is sent.
            requestMessage.RequestUri = new Uri(url, UriKind.Absolute);
            // For example, culture "ru-RU" gives "ru", which maps to "ru-RU,ru;q=0.5". Culture
            // "de-DE" gives "de", which falls through to the English value "en-US,en;q=0.5".
            string culture = (Culture == null) ? System.Threading.Thread.CurrentThread.CurrentUICulture.Name.Substring(0, 2).ToLower()
                                               : Culture.Name.Substring(0, 2).ToLower();

            string topCulture = culture switch
            {
                "hy" => "hy-AM,hy;q=0.5",
                "ka" => "ka-GE,ka;q=0.5",
                "ru" => "ru-RU,ru;q=0.5",
                _ => "en-US,en;q=0.5",
            };

            requestMessage.Headers.Add("Accept-Language", topCulture);
            requestMessage.Headers.Add("X-Version", version);
            // Caller headers are added last with Headers.Add, which appends values and does not
            // replace headers that are already present.
            UpdateHttpRequestMessage(requestMessage);
            if (headers != null)
            {
                foreach (var item in headers)
                {
                    requestMessage.Headers.Add(item.Key, item.Value);
                }
            }
            return requestMessage;
        }
        /// <summary>
        /// A shortcut for ExecuteAsync with no cancellation, no extra headers and version "1.0".
        /// </summary>
        public Task<T> ExecAsync<T>(HttpMethod method, string url, object requestObject = null)
        {
            return ExecuteAsync<T>(method, url, CancellationToken.None, requestObject);
        }

        /// <summary>
        /// Blocks the calling thread until the response is handled. AsyncHelper starts the call on
        /// the thread pool, and any ApiException is rethrown as itself rather than wrapped.
        /// </summary>
        public T Execute<T>(
            HttpMethod method,
            string url,
            object requestObject = null,
            IEnumerable<KeyValuePair<string, string>> headers = null,
            string version = "1.0")
        {
            return AsyncHelper.RunSync(async () => await ExecuteAsync<T>(method, url, default, requestObject, headers, version));
        }

        /// <summary>
        /// A 200 response is deserialized into T and a 204 returns default(T). Any other status
        /// throws ApiException through HandleErrorAsync.
        /// </summary>
        public async Task<T> ExecuteAsync<T>(
            HttpMethod method,
            string url,
            CancellationToken cancellationToken = default,
            object model = null,
            IEnumerable<KeyValuePair<string, string>> headers = null,
            string version = "1.0")
        {
            HttpRequestMessage request = CreateRequest(method, url, model, headers: headers, version: version);
            try
            {
                Logger.LogInformation("{method} {url}", method, url);
                // ResponseHeadersRead returns as soon as the headers arrive, so the body is read
                // later inside this using block before the response is disposed.
                using (var response = await _httpClient.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false))
                {
                    if (response.StatusCode == HttpStatusCode.OK)
                    {
                        if (response?.Content == null)
                        {
                            return default;
                        }
                        string content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                        try
                        {
                            // An empty 200 body also lands in the catch block, because
                            // System.Text.Json throws JsonException on empty input.
                            return JsonSerializer.Deserialize<T>(content, Options.Value);
                        }
                        catch (JsonException ex)
                        {
                            var errorMessage = "Could not deserialize the response body string as " + typeof(T).FullName + ".";
                            Logger.LogError(errorMessage + " { method} {url}", method, url);
                            // The exception records the 200 status and the raw body text, so the
                            // caller can inspect what failed to parse.
                            throw new ApiException(errorMessage, (int)response.StatusCode, content, ex);
                        }
                    }
                    // Only 200 counts as success, so a 201 or 202 goes to HandleErrorAsync and
                    // throws as well.
                    if (response.StatusCode != HttpStatusCode.NoContent)
                    {
                        await HandleErrorAsync(response, method, url).ConfigureAwait(false);
                    }
                }
                // Reached only for 204, because every path through HandleErrorAsync ends in a
                // throw.
                return default(T);
            }
            finally
            {
                // Disposing the request also disposes its JSON content. This runs whether the call
                // returned or threw.
                request?.Dispose();
            }
        }

        /// <summary>
        /// The default implementation does nothing, and ApiClient overrides it to refresh the
        /// service caches.
        /// </summary>
        protected virtual Task TryRefreshAllCaches()
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// The synchronous form of the non-generic ExecuteAsync, which blocks through
        /// AsyncHelper.RunSync.
        /// </summary>
        public void Execute(
            HttpMethod method,
            string url,
            object requestObject = null,
            IEnumerable<KeyValuePair<string, string>> headers = null,
            string version = "1.0")
        {
            AsyncHelper.RunSync(async () => await ExecuteAsync(method, url, default, requestObject, headers, version));
        }

        /// <summary>
        /// Same status handling as ExecuteAsync&lt;T&gt;, but the body of a 200 response is
        /// ignored.
        /// </summary>
        public async Task ExecuteAsync(
            HttpMethod method,
            string url,
            CancellationToken cancellationToken = default,
            object model = null,
            IEnumerable<KeyValuePair<string, string>> headers = null,
            string version = "1.0")
        {
            HttpRequestMessage request = CreateRequest(method, url, model, headers: headers, version: version);
            try
            {
                Logger.LogInformation("{method} {url}", method, url);
                using (var response = await _httpClient.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false))
                {
                    if (response.StatusCode == HttpStatusCode.OK)
                    {
                        return;
                    }
                    if (response.StatusCode != HttpStatusCode.NoContent)
                    {
                        await HandleErrorAsync(response, method, url).ConfigureAwait(false);
                    }
                }
            }
            finally
            {
                request?.Dispose();
            }
        }

        /// <summary>
        /// The cancellation token comes last here, unlike in ExecuteAsync. The returned
        /// JsonDocument is IDisposable, and the caller must dispose it.
        /// </summary>
        public async Task<JsonDocument> GetDocumentAsync(
            HttpMethod method,
            string url,
            object requestObject = null,
            IEnumerable<KeyValuePair<string, string>> headers = null,
            string version = "1.0",
            CancellationToken cancellationToken = default)
        {
            HttpRequestMessage request = CreateRequest(method, url, requestObject, headers: headers, version: version);
            try
            {
                Logger.LogInformation("{method} {url}", method, url);
                using (var response = await _httpClient.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false))
                {
                    if (response.StatusCode == HttpStatusCode.OK)
                    {
                        if (response?.Content == null)
                        {
                            return null;
                        }
                        try
                        {
                            using (var responseStream = await response.Content.ReadAsStreamAsync(cancellationToken).ConfigureAwait(false))
                            {
                                // Awaited inside the using block, so parsing finishes before the
                                // response stream is disposed.
                                return await JsonDocument.ParseAsync(responseStream, cancellationToken: cancellationToken);
                            }
                        }
                        catch (JsonException ex)
                        {
                            var errorResponse = "Could not deserialize the response content.";
                            Logger.LogError("{method} {url}.{message} ", method, url, errorResponse);
                            // The exception's Response text is empty, because the body was read as
                            // a stream and not kept as a string.
                            throw new ApiException(errorResponse, (int)response.StatusCode, "", ex);
                        }
                    }
                    if (response.StatusCode != HttpStatusCode.NoContent)
                    {
                        await HandleErrorAsync(response, method, url).ConfigureAwait(false);
                    }
                }
                return null;
            }
            finally
            {
                request?.Dispose();
            }
        }

        public async Task<byte[]> GetBytesAsync(
            HttpMethod method,
            string url,
            object requestObject = null,
            IEnumerable<KeyValuePair<string, string>> headers = null,
            string version = "1.0",
            CancellationToken cancellationToken = default)
        {
            // Asks for application/zip instead of JSON and returns the whole body as a byte array.
            // A 204 returns null.
            HttpRequestMessage request = CreateRequest(method, url, requestObject, accept: "application/zip", headers: headers, version: version);
            try
            {
                Logger.LogInformation("{method} {url}", method, url);
                using (var response = await _httpClient.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false))
                {
                    if (response.StatusCode == HttpStatusCode.OK)
                    {
                        if (response?.Content == null)
                        {
                            return null;
                        }
                        return await response.Content.ReadAsByteArrayAsync(cancellationToken).ConfigureAwait(false);
                    }
                    if (response.StatusCode != HttpStatusCode.NoContent)
                    {
                        await HandleErrorAsync(response, method, url).ConfigureAwait(false);
                    }
                }
                return null;
            }
            finally
            {
                request?.Dispose();
            }
        }

        /// <summary>
        /// Turns an unexpected status into an ApiException and never returns normally. If the body
        /// parses as an ErrorResponse, its message and fields are carried over; otherwise a generic
        /// message with the status code is used.
        /// </summary>
        private async Task HandleErrorAsync(HttpResponseMessage response, HttpMethod method, string url)
        {
            // For example, a 404 gives "The HTTP status code of the response was not expected
            // (404)."
            string message = "The HTTP status code of the response was not expected (" + (int)response.StatusCode + ").";
            if (response == null || response.Content == null)
            {
                Logger.LogError("{method} {url}. " + message, method, url);
                throw new ApiException(message, (int)response.StatusCode, "", null);
            }

            string responseData = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
            // An empty or whitespace body cannot hold an ErrorResponse, so the generic message is
            // thrown with an empty Response.
            if (string.IsNullOrWhiteSpace(responseData))
            {
                Logger.LogError("{method} {url}. " + message, method, url);
                throw new ApiException(message, (int)response.StatusCode, "", null);
            }

            ErrorResponse errorResponse;
            try
            {
                errorResponse = JsonSerializer.Deserialize<ErrorResponse>(responseData, Options.Value);
            }
            catch (JsonException ex)
            {
                Logger.LogError("{method} {url}. " + message, method, url);
                // A body that is not valid JSON is kept as the Response, so the caller can still
                // read it.
                throw new ApiException(message, (int)response.StatusCode, responseData, ex);
            }

            if (errorResponse == null)
            {
                Logger.LogError("{method} {url}. " + message, method, url);
                throw new ApiException(message, (int)response.StatusCode, "", null);
            }

            // Errors marked as REST exceptions are passed to the caller without being logged here.
            if (!errorResponse.IsRestException)
            {
                Logger.LogError("{method} {url}.{message}", method, url, errorResponse.Error);
            }

            // A 401 without the REST flag throws a bare "Unauthorized" message, while the server's
            // body is kept in Response.
            if (response.StatusCode == HttpStatusCode.Unauthorized && !errorResponse.IsRestException)
            {
                throw new ApiException("Unauthorized", (int)response.StatusCode, responseData, null);
            }

            // The message comes from errorResponse.Error. The server's StackTrace is not copied,
            // so ServiceStackTrace and InnerMessage stay unset.
            throw new ApiException(errorResponse, (int)(response.StatusCode), responseData)
            {
                IsRestException = errorResponse.IsRestException,
                FieldName = errorResponse.FieldName,
                Title = errorResponse.Title,
                Visible = errorResponse.Visible,
                ErrorDetails = errorResponse.ErrorDetails,
                Code = errorResponse.Code,
            };
        }

        /// <summary>
        /// Returns the 200 body as bytes like GetBytesAsync, but keeps the default JSON Accept
        /// header and takes the cancellation token as a required third argument.
        /// </summary>
        public async Task<byte[]> Download(
            HttpMethod method,
            string url,
            CancellationToken cancellationToken,
            object requestObject = null,
            IEnumerable<KeyValuePair<string, string>> headers = null,
            string version = "1.0")
        {
            HttpRequestMessage request = CreateRequest(method, url, requestObject, headers: headers, version: version);
            try
            {
                Logger.LogInformation("{method} {url}", method, url);
                using (var response = await _httpClient.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false))
                {
                    if (response.StatusCode == HttpStatusCode.OK)
                    {
                        if (response?.Content == null)
                        {
                            return null;
                        }
                        var content = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                        try
                        {
                            return content;
                        }
                        catch (JsonException ex)
                        {
                            var errorMessage = "Could not deserialize the response body as ByteArray.";
                            Logger.LogError(errorMessage + " { method} {url}", method, url);
                            throw new ApiException(errorMessage, (int)response.StatusCode, content.ToString(), ex);
                        }
                    }
                    if (response.StatusCode != HttpStatusCode.NoContent)
                    {
                        await HandleErrorAsync(response, method, url).ConfigureAwait(false);
                    }
                }
                return null;
            }
            finally
            {
                request?.Dispose();
            }
        }
    }
}
