/*
 * Sends requests to the server over HttpWebRequest and turns each reply into a result or an
 * ApiException. Callers build the address with CreateURLBuilder, which picks the live or test base
 * from ConnectToTestServer, then call ExecuteAsync or ExecuteStreamAsync. The typed and void
 * ExecuteAsync overloads first run the CheckAndRefreshToken hook. Every call builds its request in
 * CreateRequest, awaits the response and branches on the status. CreateRequest sends a body object
 * in a Request envelope, or a CSV file as multipart form data, with Token or EmarkToken as a
 * cookie.
 */
using System;
using System.Net.Http;
using System.Text.Json;
using System.Text;
using System.Threading.Tasks;
using System.Threading;
using System.Net;
using System.IO;
using QuataVik.TaxService.Models;
using System.Globalization;
using System.IO.Compression;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http.Headers;

#pragma warning disable 1591

namespace QuataVik.TaxService
{
    public class ApiClient
    {
        public const String Bearer = "Bearer";
        /// <summary>
        /// Addresses of the live and the test server; a setting may point them elsewhere.
        /// </summary>
        public static String BaseUrl = "https://e-invoicing.taxservice.am";
        public static String BaseUrlTest = "https://pl-e-invoicing.taxservice.am";
        /// <summary>
        /// Sent as the jwt-auth-token cookie on every request not flagged isEmarkRequest. A null
        /// value sends the cookie name with an empty value.
        /// </summary>
        public String Token = null;
        /// <summary>
        /// Replaces Token in that cookie only when the void ExecuteAsync is called with
        /// isEmarkRequest set.
        /// </summary>
        public String EmarkToken = null;

        protected HttpClient httpClient;
        protected readonly Lazy<JsonSerializerOptions> options;

        public CultureInfo Culture { get; set; }
        public Boolean ConnectToTestServer { get; set; }

        public ApiClient(HttpClient httpClient, Boolean connectToTestServer = false)
        {
            if (httpClient == null)
            {
                this.httpClient = new HttpClient();
            }
            else
            {
                this.httpClient = httpClient;
            }

            // Built on first use and shared by all serializing and parsing in this instance. Null
            // properties are omitted, names are camelCase, and the three converters are added.
            this.options = new Lazy<JsonSerializerOptions>(() =>
            {
                var settings = new JsonSerializerOptions();
                settings.DefaultIgnoreCondition = System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull;
                settings.PropertyNamingPolicy = JsonNamingPolicy.CamelCase;
                settings.WriteIndented = true;
                settings.Converters.Add(new TimeZoneConverter());
                settings.Converters.Add(new TimeZoneNullableConverter());
                settings.Converters.Add(new StringConverter());
                return settings;
            });

            Culture = System.Threading.Thread.CurrentThread.CurrentUICulture;
            ConnectToTestServer = connectToTestServer;

            // This sets only the HttpClient timeout. HttpWebRequest calls get their own
            // five-minute timeout in CreateRequest.
            if (connectToTestServer)
            {
                this.httpClient.Timeout = TimeSpan.FromMinutes(5);
            }
        }



        /// <summary>
        /// Trims trailing slashes from the base and appends url unchanged. A url without a leading
        /// "/" is therefore glued directly onto the host; "/list" gives base + "/list".
        /// </summary>
        public StringBuilder CreateURLBuilder(string url)
        {
            var urlBuilder = new StringBuilder();
            var baseUrl = ConnectToTestServer ? ApiClient.BaseUrlTest : ApiClient.BaseUrl;
            urlBuilder.Append(baseUrl.TrimEnd('/')).Append(url);

            return urlBuilder;
        }

        /// <summary>
        /// A null query leaves the bare address; otherwise query appends its parameters to the same
        /// builder.
        /// </summary>
        public StringBuilder CreateURLBuilder(string url, UrlQuery query)
        {
            var urlBuilder = new StringBuilder();
            var baseUrl = ConnectToTestServer ? ApiClient.BaseUrlTest : ApiClient.BaseUrl;
            urlBuilder.Append(baseUrl.TrimEnd('/')).Append(url);

            if (query != null)
            {
                query.AppendTo(urlBuilder);
            }

            return urlBuilder;
        }



        /// <summary>
        /// Builds the request and writes any body immediately, with three cases. No object and no
        /// file sends an empty body, a file with no object sends multipart form data, and an object
        /// is sent as JSON, ignoring any file. Timeouts are applied last.
        /// </summary>
        private HttpWebRequest CreateRequest(string method, string url, object requestObject, TimeSpan? timeout = null, string fileFullName = "", Boolean isEmarkRequest = false)
        {
            // ServicePointManager settings are process-wide, so these also change every other
            // HttpWebRequest: at least ten connections per host, and no waiting for 100-Continue.
            if(ServicePointManager.DefaultConnectionLimit<10)
            {
                ServicePointManager.DefaultConnectionLimit = 10;
            }

            if (ServicePointManager.Expect100Continue)
            {
                ServicePointManager.Expect100Continue = false;
            }

            // Replaces, rather than extends, the allowed protocols for the whole process.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.KeepAlive = false;
            request.Method = method;
            request.Accept = "application/json";
            request.ContentType = "application/json; charset=utf-8";
            // The token is read at this point, so a token renewed by CheckAndRefreshToken just
            // before is the one sent.
            request.Headers.Add("Cookie", "jwt-auth-token=" + (isEmarkRequest ? EmarkToken : Token));


            if (requestObject == null)
            {
                if (string.IsNullOrWhiteSpace(fileFullName))
                {
                    request.ContentLength = 0;
                }
                else
                {
                    var boundary = $"----WebKitFormBoundary{GetRandomString(16)}";
                    var boundaryBytes = Encoding.UTF8.GetBytes($"\r\n--{boundary}\r\n");

                    request.KeepAlive = true;
                    request.Accept = "*/*";
                    request.ContentType = $"multipart/form-data; boundary={boundary}";

                    using (var rs = request.GetRequestStream())
                    {
                        // The part is always named file and labeled text/csv, and only the file
                        // name, not its directory, is sent.
                        var header = $"Content-Disposition: form-data; name=\"file\"; filename=\"{Path.GetFileName(fileFullName)}\"\r\nContent-Type: text/csv\r\n\r\n";
                        var headerBytes = Encoding.UTF8.GetBytes(header);
                        rs.Write(boundaryBytes, 0, boundaryBytes.Length);
                        rs.Write(headerBytes, 0, headerBytes.Length);

                        using (var fileStream = new FileStream(fileFullName, FileMode.Open, FileAccess.Read))
                        {
                            fileStream.CopyTo(rs);
                        }

                        var trailer = Encoding.UTF8.GetBytes($"\r\n--{boundary}--\r\n");
                        rs.Write(trailer, 0, trailer.Length);
                    }
                }
            }
            else
            {
                // The object becomes the payload property of a Request envelope. ContentLength
                // counts UTF-8 bytes: ten ASCII characters plus one "é" give 12.
                byte[] dataBytes = Encoding.UTF8.GetBytes(JsonSerializer.Serialize(new Request() { payload = requestObject }, options.Value));

                request.ContentLength = dataBytes.Length;
                using (Stream newStream = request.GetRequestStream())
                {
                    newStream.Write(dataBytes, 0, dataBytes.Length);
                }
            }

            // A timeout of 30 seconds becomes 30000 ms. A span above int.MaxValue ms (about 24.8
            // days) makes Convert.ToInt32 throw OverflowException.
            if (timeout.HasValue)
            {
                request.Timeout = Convert.ToInt32(timeout.Value.TotalMilliseconds);
            }

            // Five minutes, which replaces any timeout argument.
            if (ConnectToTestServer)
            {
                request.Timeout = 300_000;
            }

            return request;
        }

        


        public Task<T> ExecAsync<T>(HttpMethod method, string url, object requestObject = null)
        {
            return ExecuteAsync<T>(method, url, CancellationToken.None, requestObject);
        }

        public Task<byte[]> ExecStreamAsync<T>(HttpMethod method, string url, object requestObject = null)
        {
            return ExecuteStreamAsync<T>(method, url, CancellationToken.None, requestObject);
        }

        /// <summary>
        /// Returns the raw body of a 200 reply as bytes, buffered in memory. Unlike ExecuteAsync,
        /// it skips CheckAndRefreshToken and sends the current Token as is.
        /// </summary>
        public async Task<byte[]> ExecuteStreamAsync<T>(HttpMethod method, string url, CancellationToken cancellationToken, object requestObject = null)
        {
            HttpWebRequest request = CreateRequest(method.ToString(), url, requestObject);

            HttpWebResponse? response = null;

            try
            {
                WebResponse wr = await request.GetResponseAsync();
                response = (HttpWebResponse)wr;
            }
            catch (WebException ex)
            {
                // A WebException without a response, such as a failed connection, becomes an
                // ApiException. One that carries a response is not rethrown: response stays null,
                // and the check below throws the generic error naming url.
                if (ex.Response == null)
                {
                    throw new ApiException(ex.Message);
                }
            }

            if (response == null)
            {
                throw new Exception(string.Format(Resources.Get(ResourceKey.ErrorAccuredDuringWebResponse), url));
            }

            using (response)
            {
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    var stream = response.GetResponseStream();

                    using (MemoryStream memoryStream = new MemoryStream())
                    {
                        stream.CopyTo(memoryStream);
                        return memoryStream.ToArray();
                    }
                }
                else if (response.StatusCode != HttpStatusCode.NoContent)
                {
                    // Reached for any status other than 200 and 204, and keeps the numeric status
                    // on the exception.
                    throw new ApiException(response.StatusDescription) { StatusCode = Convert.ToInt32(response.StatusCode) };
                }
            }

            // Only a 204 reply gets here, so callers must accept null.
            return null;
        }

        /// <summary>
        /// Does nothing here. A subclass can override it to renew Token or EmarkToken, because
        /// CreateRequest reads the token only after this returns.
        /// </summary>
        protected virtual void CheckAndRefreshToken(Boolean isEmarkRequest = false)
        {
        }

        /// <summary>
        /// Returns the payload of a 200 reply as T, or default(T) for 204. It always refreshes and
        /// sends Token, never EmarkToken, and uses fileFullName only when requestObject is null.
        /// </summary>
        public async Task<T> ExecuteAsync<T>(HttpMethod method, string url, CancellationToken cancellationToken, object requestObject = null, string fileFullName = "")
        {
            CheckAndRefreshToken();

            HttpWebRequest request = CreateRequest(method.ToString(), url, requestObject, fileFullName : fileFullName);

            HttpWebResponse? response = null;

            try
            {
                WebResponse wr = await request.GetResponseAsync();
                response = (HttpWebResponse)wr;
            }
            catch (WebException ex)
            {
                if (ex.Response == null)
                {
                    throw new ApiException(ex.Message);
                }
            }


            if (response == null)
            {
                throw new Exception(string.Format(Resources.Get(ResourceKey.ErrorAccuredDuringWebResponse), url));
            }

            using (response)
            {
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    return DeserializeResponse<T>(response);
                }
                else if (response.StatusCode != HttpStatusCode.NoContent)
                {
                    throw new ApiException(response.StatusDescription) { StatusCode = Convert.ToInt32(response.StatusCode) };
                }
            }

            return default(T);
        }

        /// <summary>
        /// Reads the whole body as UTF-8 text, gunzipping it first if needed, and parses it as a
        /// Response&lt;T&gt; envelope. If ok is set it returns the payload; otherwise it maps the
        /// failure part to an ApiException.
        /// </summary>
        private T DeserializeResponse<T>(HttpWebResponse response)
        {
            var responseStream = response.GetResponseStream();

            using (responseStream)
            {
                string responseString = null;

                // Only the exact value gzip is decoded. Any other encoding is read as plain text.
                if (response.ContentEncoding == "gzip")
                {
                    using (GZipStream stream = new GZipStream(responseStream, CompressionMode.Decompress))
                    {
                        using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
                        {
                            responseString = reader.ReadToEnd();
                        }
                    }
                }
                else
                {
                    using (StreamReader reader = new StreamReader(responseStream, Encoding.UTF8))
                    {
                        responseString = reader.ReadToEnd();
                    }
                }
                try
                {
                    var result = JsonSerializer.Deserialize<Response<T>>(responseString, options.Value);

                    if (result.ok)
                    {
                        return result.payload;
                    }
                    else 
                    { 
                        // Order matters here. A message of exactly "Entity not found." wins even
                        // over an access-denied code. The access-denied code is checked next, then
                        // a non-empty Codes list, which is passed on as FailedCodes, and last the
                        // plain code and message.
                        if (result.failure.Message == "Entity not found.")
                        {
                            throw new ApiException("EntityNotFound", Resources.Get(ResourceKey.EntityNotFound));
                        }
                        else if (result.failure.Code == "fault/client/accessDenied")
                        {
                            throw new ApiException("AccessDenied", Resources.Get(ResourceKey.AccessDeniedForOperation));
                        }
                        else if(result.failure.Codes != null && result.failure.Codes.Count>0)
                        {
                            throw new ApiException(result.failure.Code, result.failure.Message,result.failure.Codes);
                        }
                        else
                        {
                            throw new ApiException(result.failure.Code, result.failure.Message);
                        }
                    }
                }
                catch (Exception)
                {

                    throw;
                }
            }
        }

        /// <summary>
        /// Used when the reply payload is not needed. isEmarkRequest switches both the refresh hook
        /// and the cookie to the EmarkToken path.
        /// </summary>
        public async Task ExecuteAsync(HttpMethod method, string url, CancellationToken cancellationToken, object requestObject = null, Boolean isEmarkRequest = false)
        {
            CheckAndRefreshToken(isEmarkRequest);


            HttpWebRequest request = CreateRequest(method.ToString(), url, requestObject, isEmarkRequest: isEmarkRequest);
            HttpWebResponse? response = null;

            try
            {
                WebResponse wr = await request.GetResponseAsync();
                response = (HttpWebResponse)wr;
            }
            catch (WebException ex)
            {
                if (ex.Response == null)
                {
                    throw new ApiException(ex.Message);
                }
            }


            if (response == null)
            {
                throw new Exception(string.Format(Resources.Get(ResourceKey.ErrorAccuredDuringWebResponse), url));
            }

            using (response)
            {
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    // Parsed as object only so that a failure envelope inside a 200 reply still
                    // throws; the payload is dropped.
                    DeserializeResponse<object>(response);
                    return;
                }
                else if (response.StatusCode == HttpStatusCode.Unauthorized)
                {
                    throw new ApiException("Unauthorized") { StatusCode = Convert.ToInt32(response.StatusCode) };
                }
                else if (response.StatusCode == HttpStatusCode.ServiceUnavailable)
                {
                    throw new ApiException("Service unavailable") { StatusCode = Convert.ToInt32(response.StatusCode) };
                }
                else if (response.StatusCode != HttpStatusCode.NoContent)
                {
                    throw new ApiException(response.StatusDescription) { StatusCode = Convert.ToInt32(response.StatusCode) };
                }
            }
        }
        /// <summary>
        /// Reads the body as text and parses it as ErrorResponse. Bad JSON gives an ApiException
        /// carrying the raw body and the JsonException, and a JSON null gives the generic message.
        /// Otherwise the server's code and error text are used. Every path ends in a throw.
        /// </summary>
        private async Task HandleErrorAsync(HttpResponseMessage response, HttpMethod method, string url)
        {
            var message = $"The HTTP status code of the response was not expected ({(int)response.StatusCode}).";

            if (response == null || response.Content == null)
            {
                throw new ApiException(message, (int)response.StatusCode, "", null);
            }

            var responseStream = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

            ErrorResponse? error = null;
            try
            {
                error = JsonSerializer.Deserialize<ErrorResponse>(responseStream, options.Value);
            }
            catch (JsonException ex)
            {
                throw new ApiException(message, (int)response.StatusCode, responseStream, ex);
            }

            if (error == null)
            {
                throw new ApiException(message, (int)response.StatusCode, "", null);
            }

            throw new ApiException(error, (int)response.StatusCode, responseStream);
        }

        /// <summary>
        /// Picks each of length characters from the 62 letters and digits, for example 16 for the
        /// multipart boundary, using a new Random on each call.
        /// </summary>
        private static string GetRandomString(int length)
        {
            const string chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";
            var random = new Random();

            return new string(Enumerable.Repeat(chars, length).Select(s => s[random.Next(s.Length)]).ToArray());
        }

    }
}
