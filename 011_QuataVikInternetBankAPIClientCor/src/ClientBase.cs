/*
 * Wraps a RestSharp client for an internet-bank API. The constructor sets default headers and JSON
 * handlers. Login obtains and stores a bearer token, and the public Get and Post methods, sync and
 * async, send requests with it. Every request goes through PrepareRequest, which merges caller
 * headers with content, language, system and authorization headers, and then through a MakeRequest
 * variant that executes it and passes the response to ValidateStatusCode. ValidateStatusCode turns
 * each unsuccessful response into a typed exception, chosen by status code and, for 400 responses,
 * by the error code in the body. The access token and system type are shared instance state: a
 * login must succeed before any call that needs authorization, and Login may change the system
 * type sent on later requests.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
using RestSharp.Deserializers;
using RestSharp.Serializers;
using System.Collections.Generic;
using System.Net;
using System;
using QuataVik.InternetBank.Web.API.Common.Models;
using System.Runtime.CompilerServices;
using System.Diagnostics;
using System.Reflection;
using System.Threading.Tasks;
using System.Web;
using RestSharp.Authenticators;
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.InternetBank.APIClient.Core
{
    public abstract class ClientBase
    {
        private readonly string baseUrl;
        private readonly string version;
        /// <summary>
        /// Client id and secret in encoded form, sent as a Basic Authorization header only on the
        /// token request made by the password Login.
        /// </summary>
        private readonly string credentials;
        private readonly RestClient restClient;
        /// <summary>
        /// Not readonly because Login may switch it to Desktop. PrepareRequest reads it on every
        /// request to fill X-System, so a switch affects all later calls.
        /// </summary>
        private SystemType systemType;

        /// <summary>
        /// Set by either Login overload and read by PrepareRequest and IsAuthenticated. Null or
        /// empty means no authorized call can be sent.
        /// </summary>
        private string accessToken;
        /// <summary>
        /// Besides storing the value for the X-Language header, the setter also pushes it into the
        /// shared Resources.Resources.Language.
        /// </summary>
        public string Language
        {     get { return this.language; }
            set
            {
                this.language = value;
                Resources.Resources.Language = value;
            }
        }
        /// <summary>
        /// Backing field read by PrepareRequest on every request as X-Language, independent of the
        /// Resources language.
        /// </summary>
        private string language;

        /// <summary>
        /// An explicit version passed to the constructor wins. Otherwise the file version of the
        /// assembly that contains this code is used, so the X-Version header always has a value.
        /// </summary>
        public string CurrentVersion => this.version ?? FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;

        /// <summary>
        /// Only checks that a token string is held, not that the server still accepts it.
        /// </summary>
        public bool IsAuthenticated => !String.IsNullOrEmpty(this.accessToken);

        public ParamManager ParamManager { get; private set; }

        /// <summary>
        /// Creates instance of client
        /// </summary>
        /// <param name="baseUrl">Base bank domain url for api ie:https://demo.bank.example</param>
        /// <param name="credentials">Client credentials (base64 encoded client secret with client id)</param>
        /// <param name="appName">Current application name</param>
        /// <param name="systemType"><see cref="SystemType"/></param>
        /// <param name="language">language</param>
        /// <param name="version">Current application version (Optional). If it doesn't specified then will use version from executable assembly</param>
        /// <param name="deviceModel">Device model</param>
        /// <param name="devicePlatform">Current device platform</param>
        /// <param name="devicePlatformVersion">Device platform version</param>
        protected ClientBase(
            string baseUrl,
            string credentials,
            string appName,
            SystemType systemType,
            int timeout,
            string language = "en-US",
            string version = null,
            string deviceModel = null,
            string devicePlatform = null,
            string devicePlatformVersion = null)
        {
            // ORs TLS 1.1 and 1.2 into the process-wide setting, so protocols already enabled stay
            // on and every other connection in the process is affected too.
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            this.baseUrl = baseUrl;
            this.credentials = credentials;
            this.systemType = systemType;
            this.version = version;
            this.Language = language;
            // The setter above has just assigned the shared resource language. This resets it to
            // null, while the instance field keeps the passed value, which is what requests send.
            Resources.Resources.Language = null;
          
            // One RestClient per instance carries the base address, timeout, default headers and
            // handlers for every request this class makes.
            this.restClient = new RestClient(baseUrl);
            this.restClient.Timeout = timeout;
            
            // The application name travels as X-Uuid on every request as a default header.
            this.restClient.AddDefaultHeader("X-Uuid", appName);
            this.restClient.AddDefaultHeader("X-Version", this.CurrentVersion);

            // Optional device headers are added only when a value was given, so null leaves the
            // header out entirely rather than sending it empty.
            if (deviceModel != null)
            {
                this.restClient.AddDefaultHeader("X-Device-Model", deviceModel);
            }
            if (devicePlatform != null)
            {
                this.restClient.AddDefaultHeader("X-Device-Platform", devicePlatform);
            }
            if (devicePlatformVersion != null)
            {
                this.restClient.AddDefaultHeader("X-Device-Platform-Version", devicePlatformVersion);
            }

            // Default copy of the system type. PrepareRequest also sets X-System per request from
            // the current field, which reflects any switch Login makes later.
            this.restClient.AddDefaultHeader("X-System", ((int)systemType).ToString());
            this.restClient.AddDefaultHeader("User-Agent", "APIClient");

            // Register the Newtonsoft deserializer for all supported content types
            restClient.AddHandler("application/json", () => NewtonsoftJsonSerializer.Default);
            // The plain-text, javascript and "+json" suffix types are also mapped, so bodies
            // labelled with any of these content types are still parsed as JSON into typed
            // results.
            restClient.AddHandler("text/json", () => NewtonsoftJsonSerializer.Default);
            restClient.AddHandler("text/x-json", () => NewtonsoftJsonSerializer.Default);
            restClient.AddHandler("text/plain", () => NewtonsoftJsonSerializer.Default);
            restClient.AddHandler("text/javascript", () => NewtonsoftJsonSerializer.Default);
            restClient.AddHandler("*+json", () => NewtonsoftJsonSerializer.Default);

            // Created last, once the REST client is fully configured, and handed this client.
            // CheckApiVersion reads the API version through it.
            this.ParamManager = new ParamManager(this);
        }

        /// <summary>
        /// Login to API with <paramref name="username"/> and <paramref name="password"/>
        /// </summary>
        /// <param name="username">User's username</param>
        /// <param name="password">User's password</param>
        /// <param name="securityProviderChallenge">Security provider challenge (Optional)</param>
        /// <param name="securityProviderResponse">Security provider response (Optional)</param>
        /// <param name="autoLoginId">Auto login identifier (Optional)</param>
        public string Login(string username, string password, string securityProviderChallenge = null, string securityProviderResponse = null, Guid? autoLoginId = null)
        {
            // Fails with ApiVersionException before any credentials are sent if the API is below
            // the default minimum. The returned version also drives the system-type decision
            // below.
            Version apiVersion = this.CheckApiVersion();

            // For example, an API reporting 8.10.3 compares below 8.11.0, so any non-Desktop
            // system type is replaced with Desktop for this and all later requests of this
            // instance.
            if (this.systemType != SystemType.Desktop && apiVersion.CompareTo(new Version("8.11.0")) < 0)
                this.systemType = SystemType.Desktop;

            // Password grant sent as form fields. The Post call below sets the form-urlencoded
            // content type, so they go in the body.
            var formParams = new Dictionary<string, object>
            {
                {"grant_type", "password" },
                {"username", username },
                {"password", password },
            };

            // Sent with requireAuthorization false, so PrepareRequest adds no Bearer header and
            // this Basic header is kept.
            var headers = new Dictionary<string, string>
            {
                {"Authorization", $"Basic {this.credentials}"},
            };

            if (securityProviderChallenge != null)
                headers["X-Challenge"] = securityProviderChallenge;

            if (securityProviderResponse != null)
                headers["X-Token"] = securityProviderResponse;

            // ToString on the nullable gives the Guid text because HasValue was checked first.
            if (autoLoginId.HasValue)
                headers["X-AutologinId"] = autoLoginId.ToString();

            // Read as a dynamic JObject so the token field can be taken by name without a response
            // model.
            dynamic response = this.Post<JObject>("token", false, formParams: formParams, headers: headers, contentType: "application/x-www-form-urlencoded");

            // If the field is absent the token becomes null, and the identity call below then
            // throws UnauthorizedException from PrepareRequest.
            this.accessToken = response["access_token"];

            // The token is already stored at this point, so even if one of the checks below
            // throws, the instance stays authenticated with it.
            var identity = this.Get<Dictionary<string, object>>("identity", true);
            
            // The password-change flag is checked before the security-provider flag, so when both
            // are set only must_change_password is reported.
            if (identity.ContainsKey("MustChangePassword") && (bool)identity["MustChangePassword"])
            {
                throw new BadRequestException("must_change_password", Resources.Resources.MsgMustChangePassword);
            }

            if (identity.ContainsKey("MustActivateSecurityProvider") && (bool)identity["MustActivateSecurityProvider"])
            {
                throw new BadRequestException("must_activate_security_provider", Resources.Resources.MustActivateSecurityProvider);
            }
            
            // Returned so the caller can save it and later resume with the single-argument Login.
            return this.accessToken;
        }

        /// <summary>
        /// Login to API with access token. Use this method if access token has been saved
        /// </summary>
        /// <param name="accessToken">Previously saved access token</param>
        public void Login(string accessToken)
        {
            // The version check runs first, so an outdated API throws before the token is stored.
            // The token itself is not verified with the server here.
            this.CheckApiVersion();
            this.accessToken = accessToken;
        }

        /// <summary>
        /// Checks whether the version of the connected API is valid
        /// </summary>
        /// <param name="requiredVersion">Minimal required version of the API</param>
        /// <returns>Current version of the API</returns>
        public Version CheckApiVersion(Version requiredVersion = null)
        {
            string apiVersion = this.ParamManager.IBVersion;
            bool success = Version.TryParse(apiVersion, out Version realVersion);

            if (!success)
                realVersion = new Version(0, 0, 0, 0);

            if (requiredVersion == null)
            {
                // Default minimum is 4.30.0 when the caller gives none.
                success = Version.TryParse("4.30.0", out requiredVersion);

                if (!success)
                    requiredVersion = new Version(0, 0, 0, 0);
            }

            if (realVersion.CompareTo(requiredVersion) < 0)
                throw new ApiVersionException(apiVersion, requiredVersion.ToString(), $"The required API version is {requiredVersion}. You are trying to connect to API with version {apiVersion}");

            return realVersion;
        }

        /// <summary>
        /// Logout from API. Invalidate the current access token
        /// </summary>
        public void Logout()
        {
            // Uses the authorized string Post. The local token is not cleared here, so
            // IsAuthenticated still returns true after the call.
            this.Post("logout", true);
        }

        /// <summary>
        /// Post data to api
        /// </summary>
        /// <typeparam name="T">Deserialize response as this type of <see cref="T"/></typeparam>
        /// <param name="path">Servers path relative to the baseUrl</param>
        /// <param name="requireAuthorization">Specifies whether the request should be authorized or not</param>
        /// <param name="formParams">Fields to post to API (Not Required)</param>
        /// <param name="queryParams">Fields that(s) are to be included in the URL string as a query string</param>
        /// <param name="postBody">Data to be included in the body of request.(Not Required)</param>
        /// <param name="headers">HTTP headers (Not Required )</param>
        /// <param name="contentType">HTTP Content Type  (Optional) </param>
        /// <returns>Parsed Response as <see cref="T"/></returns>
        public T Post<T>(
            string path,
            bool requireAuthorization = true,
            Dictionary<string, object> formParams = null,
            Dictionary<string, object> queryParams = null,
            object postBody = null,
            Dictionary<string, string> headers = null,
            string contentType = "application/json") where T : new()
        {
            // Each public Get and Post overload only forwards to a MakeRequest variant with its
            // HTTP method. The new() constraint matches the one on MakeRequest<T>.
            return MakeRequest<T>(path, Method.POST, requireAuthorization, headers, formParams, queryParams, postBody, contentType);
        }

        /// <summary>
        /// Post data to api
        /// </summary>
        /// <param name="path">Servers path relative to the baseUrl</param>
        /// <param name="requireAuthorization">Specifies whether the request should be authorized or not</param>
        /// <param name="formParams">Fields to post to API (Not Required)</param>
        /// <param name="queryParams">Fields that(s) are to be included in the URL string as a query string</param>
        /// <param name="postBody">Data to be included in the body of request.(Not Required)</param>
        /// <param name="headers">HTTP headers (Not Required )</param>
        /// <param name="contentType">HTTP Content Type  (Optional) </param>
        /// <returns>Parsed Response as string</returns>
        public string Post(
            string path,
            bool requireAuthorization = true,
            Dictionary<string, object> formParams = null,
            Dictionary<string, object> queryParams = null,
            object postBody = null,
            Dictionary<string, string> headers = null,
            string contentType = "application/json")
        {
            return MakeRequest(path, Method.POST, requireAuthorization, headers, formParams, queryParams, postBody, contentType);
        }

        /// <summary>
        /// Async version of <see cref="Post{T}()"/>
        /// </summary>
        public async Task<T> PostAsync<T>(
            string path,
            bool requireAuthorization = true,
            Dictionary<string, object> formParams = null,
            Dictionary<string, object> queryParams = null,
            object postBody = null,
            Dictionary<string, string> headers = null,
            string contentType = "application/json") where T : new()
        {
            return await MakeRequestAsync<T>(path, Method.POST, requireAuthorization, headers, formParams, queryParams, postBody, contentType);
        }

        /// <summary>
        /// Async version of <see cref="Post()"/>
        /// </summary>
        public async Task<String> PostAsync(
            string path,
            bool requireAuthorization = true,
            Dictionary<string, object> formParams = null,
            Dictionary<string, object> queryParams = null,
            object postBody = null,
            Dictionary<string, string> headers = null,
            string contentType = "application/json")
        {
            return await MakeRequestAsync(path, Method.POST, requireAuthorization, headers, formParams, queryParams, postBody, contentType);
        }

        /// <summary>
        /// Get data from api as string
        /// </summary>
        /// <param name="path">Servers path relative to the baseUrl</param>
        /// <param name="requireAuthorization">Specifies whether the request should be authorized or not</param>
        /// <param name="formParams">Fields to post to API (Not Required)</param>
        /// <param name="queryParams">Fields that(s) are to be included in the URL string as a query string</param>
        /// <param name="headers">HTTP headers (Not Required )</param>
        /// <param name="contentType">HTTP Content Type  (Optional) </param>
        /// <returns>Parsed Response as string</returns>
        public string Get(
            string path,
            bool requireAuthorization = true,
            Dictionary<string, object> formParams = null,
            Dictionary<string, object> queryParams = null,
            Dictionary<string, string> headers = null,
            string contentType = "application/json")
        {
            // Form parameters on a GET are added with RestSharp's default GetOrPost type, which
            // puts them in the query string rather than a body.
            return MakeRequest(path, Method.GET, requireAuthorization, headers, formParams, queryParams, null, contentType);
        }

        /// <summary>
        /// Get data from api
        /// </summary>
        /// <typeparam name="T">Deserialize response as this type of <see cref="T"/></typeparam>
        /// <param name="path">Servers path relative to the baseUrl</param>
        /// <param name="requireAuthorization">Specifies whether the request should be authorized or not</param>
        /// <param name="formParams">Fields to post to API (Not Required)</param>
        /// <param name="queryParams">Fields that(s) are to be included in the URL string as a query string</param>
        /// <param name="headers">HTTP headers (Not Required )</param>
        /// <param name="contentType">HTTP Content Type  (Optional) </param>
        /// <returns>Parsed Response as <see cref="T"/></returns>
        public T Get<T>(
            string path,
            bool requireAuthorization = true,
            Dictionary<string, object> formParams = null,
            Dictionary<string, object> queryParams = null,
            Dictionary<string, string> headers = null,
            string contentType = "application/json") where T : new()
        {
            return MakeRequest<T>(path, Method.GET, requireAuthorization, headers, formParams, queryParams, null, contentType);
        }

        /// <summary>
        /// Async version of <see cref="Get()"/>
        /// </summary>
        public async Task<String> GetAsync(
            string path,
            bool requireAuthorization = true,
            Dictionary<string, object> formParams = null,
            Dictionary<string, object> queryParams = null,
            Dictionary<string, string> headers = null,
            string contentType = "application/json")
        {
            return await MakeRequestAsync(path, Method.GET, requireAuthorization, headers, formParams, queryParams, null, contentType);
        }

        /// <summary>
        /// Async version of <see cref="Get{T}"/>
        /// </summary>
        public async Task<T> GetAsync<T>(
            string path,
            bool requireAuthorization = true,
            Dictionary<string, object> formParams = null,
            Dictionary<string, object> queryParams = null,
            Dictionary<string, string> headers = null,
            string contentType = "application/json") where T : new()
        {
            return await MakeRequestAsync<T>(path, Method.GET, requireAuthorization, headers, formParams, queryParams, null, contentType);
        }

        /// <summary>
        /// Builds the request shared by all four MakeRequest variants. The check for a missing
        /// token happens here, before anything is sent.
        /// </summary>
        private RestRequest PrepareRequest(
            string path,
            Method method,
            bool requireAuthorization,
            Dictionary<string, string> headers,
            Dictionary<string, object> formParams,
            Dictionary<string, object> queryParams,
            object postBody,
            string contentType)
        {
            var request = new RestRequest(path, method);

            // When the caller passes a dictionary it is changed in place; Login's header
            // dictionary, for example, gains Content-Type, Accept and the rest.
            if (headers == null)
                headers = new Dictionary<string, string>();

            // These four always overwrite caller values with the same key. A caller's Accept of
            // text/xml, for instance, is replaced with application/json.
            headers["Content-Type"] = contentType;
            headers["Accept"] = "application/json";
            headers["X-Language"] = Language;
            headers["X-System"] = ((int) this.systemType).ToString();

            if (requireAuthorization)
            {
                // Throws UnauthorizedException with a localized message instead of sending a
                // request the server would reject.
                if (String.IsNullOrEmpty(this.accessToken))
                    throw new UnauthorizedException(Resources.Resources.MsgAccessTokenIsEmpty);

                // Replaces any caller Authorization header on authorized calls. Unauthorized calls
                // keep whatever the caller supplied.
                headers["Authorization"] = $"Bearer {this.accessToken}";
            }

            foreach (var header in headers)
            {
                request.AddHeader(header.Key, header.Value);
            }

            if (formParams != null)
            {
                foreach (var item in formParams)
                {
                    request.AddParameter(item.Key, item.Value);
                }
            }

            if (queryParams != null)
            {
                foreach (var item in queryParams)
                {
                    // Collections expand into a repeated key: ids holding 1 and 2 becomes
                    // ids=1&ids=2. Strings are not ICollection, so they stay a single value.
                    if (item.Value is System.Collections.ICollection collection)
                    {
                        foreach (var value in collection)
                        {
                            AddQueryParam(request, item.Key, value);
                        }
                    }
                    else
                    {
                        AddQueryParam(request, item.Key, item.Value);
                    }
                }
            }

            if (postBody != null)
            {
                // The body is serialized with JsonConvert here and added as raw text. RestSharp
                // uses the parameter name, the content type, as the body's media type.
                request.AddParameter(contentType, JsonConvert.SerializeObject(postBody), ParameterType.RequestBody);
            }

            // Set the HTTP request body using the Newtonsoft serializer.
            request.JsonSerializer = NewtonsoftJsonSerializer.Default;

            // The returned request is fully built; the MakeRequest variants only execute it and
            // validate the response.
            return request;
        }

        private void AddQueryParam(RestRequest request, string key, object value)
        {
            if (value is DateTime)
            {
                // Dates are sent as year-month-day only, so any time of day is dropped from the
                // query value.
                value = ((DateTime)value).ToString("yyyy-MM-dd");
            }

            request.AddParameter(key, value, ParameterType.QueryString);
        }

        private T MakeRequest<T>(
            string path,
            Method method,
            bool requireAuthorization,
            Dictionary<string, string> headers,
            Dictionary<string, object> formParams,
            Dictionary<string, object> queryParams,
            object postBody,
            String contentType) where T : new()
        {
            var request = PrepareRequest(path, method, requireAuthorization, headers, formParams, queryParams, postBody, contentType);
            // A transport failure does not throw here. It comes back as an unsuccessful response,
            // and since its status matches none of the handled codes, ValidateStatusCode raises
            // UnexpectedException.
            var response = this.restClient.Execute<T>(request);

            ValidateStatusCode(response);

            // Data is the body as deserialized by the handler registered for its content type.
            return response.Data;
        }

        private string MakeRequest(
            string path,
            Method method,
            bool requireAuthorization,
            Dictionary<string, string> headers,
            Dictionary<string, object> formParams,
            Dictionary<string, object> queryParams,
            object postBody,
            String contentType)
        {
            var request = PrepareRequest(path, method, requireAuthorization, headers, formParams, queryParams, postBody, contentType);
            var response =  this.restClient.Execute(request);
            ValidateStatusCode(response);

            // Strips double quotes from both ends, so a JSON string body such as "abc" in quotes
            // is returned as abc. Escapes inside the text are left as they are.
            return response.Content.Trim('"');
        }

        private async Task<T> MakeRequestAsync<T>(
            string path,
            Method method,
            bool requireAuthorization,
            Dictionary<string, string> headers,
            Dictionary<string, object> formParams,
            Dictionary<string, object> queryParams,
            object postBody,
            String contentType) where T : new()
        {
            var request = PrepareRequest(path, method, requireAuthorization, headers, formParams, queryParams, postBody, contentType);
            // Same flow as the synchronous generic variant, but awaits the RestSharp call.
            var response = await this.restClient.ExecuteAsync<T>(request);

            ValidateStatusCode(response);

            return response.Data;
        }

        private async Task<String> MakeRequestAsync(
            string path,
            Method method,
            bool requireAuthorization,
            Dictionary<string, string> headers,
            Dictionary<string, object> formParams,
            Dictionary<string, object> queryParams,
            object postBody,
            String contentType)
        {
            var request = PrepareRequest(path, method, requireAuthorization, headers, formParams, queryParams, postBody, contentType);
            var response = await this.restClient.ExecuteAsync(request);

            ValidateStatusCode(response);

            // Same quote trimming as the synchronous string variant.
            return response.Content.Trim('"');
        }

        /// <summary>
        /// Returns silently for successful responses. Otherwise it always throws, choosing the
        /// exception type by status code and, for 400, by the error code found in the body.
        /// </summary>
        private void ValidateStatusCode(IRestResponse response)
        {
            if (!response.IsSuccessful)
            {
                switch (response.StatusCode)
                {
                    case HttpStatusCode.BadRequest:
                        // The 400 body is read as dynamic JSON so that the several error shapes
                        // handled below can be probed by member name.
                        dynamic content = JsonConvert.DeserializeObject(response.Content);

                        // A FieldErrors member marks a validation failure; the whole body is then
                        // re-read as the Error model.
                        if (content["FieldErrors"] != null)
                            throw new ApiValidationException(JsonConvert.DeserializeObject<Error>(response.Content), response.ErrorMessage, response.ErrorException);

                        string code;
                        
                        string details;
                        // Two shapes are handled. Token-endpoint errors carry error and
                        // error_description. Other errors carry ErrorCode or, failing that,
                        // ResponseCode, with an empty code when neither is present.
                        if (!String.IsNullOrEmpty((string)content.error))
                        {
                            code = content.error;
                            details = content.error_description;
                        }
                        else
                        {
                            code = content.ErrorCode;
                            if (String.IsNullOrEmpty(code))
                            {
                                code = content.ResponseCode;

                                if (code == null)
                                    code = String.Empty;
                            }

                            details = content.Message;
                        }

                        // if details are empty, use message from response 
                        if (String.IsNullOrEmpty(details))
                        {
                            details = response.ErrorMessage;
                        }

                        if (code == "secure_authentication_required")
                        {
                            // Details are read as message then challenge separated by a colon:
                            // "Confirm:123" gives message Confirm and challenge 123. Text after a
                            // second colon is ignored.
                            string[] parts = details.Split(':');
                            string message = parts[0];
                            string challenge = null;
                            if (parts.Length > 1)
                            {
                                challenge = parts[1];
                            }


                            string authenticationMode = null;
                            string securityProvider = null;
                            bool hasHardwareTokenWithIntegratedOtp = false;
                            string serial = null;

                            // When present, the URL-decoded error_uri holds the authentication
                            // settings as key=value pairs joined by ampersands.
                            string errorUri = HttpUtility.UrlDecode((string)content["error_uri"]);
                            if (!String.IsNullOrEmpty(errorUri))
                            {
                                // Everything after the first slash is kept. If there is no slash,
                                // IndexOf gives -1, the index becomes 0 and the whole string is
                                // parsed.
                                int index = errorUri.IndexOf('/') + 1;
                                errorUri = errorUri.Substring(index);
                                var keySet = errorUri.Split('&');

                                foreach (var key in keySet)
                                {
                                    string[] parsedKeySet = key.Split('=');
                                    // For example "x/AuthenticationMode=A&TokenSerial=S" sets mode
                                    // A and serial S. Keys not listed here are ignored.
                                    switch (parsedKeySet[0])
                                    {
                                        case "AuthenticationMode":
                                            authenticationMode = parsedKeySet[1];
                                            break;
                                        case "SecurityProvider":
                                            securityProvider = parsedKeySet[1];
                                            break;
                                        case "HasDeviceWithIntegratedOtp":
                                            // bool.Parse accepts True or False in any letter case
                                            // and throws on any other text.
                                            hasHardwareTokenWithIntegratedOtp = bool.Parse(parsedKeySet[1]);
                                            break;
                                        case "TokenSerial":
                                            serial = parsedKeySet[1];
                                            break;
                                    }
                                }
                            }
                            else
                            {
                                // Without error_uri, the settings are read from the Value object
                                // of a ResponseResult body. This branch can overwrite the
                                // challenge taken from the details.
                                var exception = JsonConvert.DeserializeObject<ResponseResult<dynamic>>(response.Content);
                                if (exception != null && exception.Value != null)
                                {
                                    try
                                    {
                                        securityProvider = exception.Value.SecurityProvider;
                                        challenge = exception.Value.Challenge;
                                        serial = exception.Value.TokenSerial;
                                        hasHardwareTokenWithIntegratedOtp = exception.Value.HasDeviceWithIntegratedOtp;
                                        authenticationMode = exception.Value.AuthenticationMode;
                                    }
                                    catch
                                    {
                                        // If any member cannot be read, all five settings are
                                        // reset together, including a challenge parsed earlier, so
                                        // no partial set is passed on.
                                        securityProvider = string.Empty;
                                        challenge = string.Empty;
                                        serial = string.Empty;
                                        hasHardwareTokenWithIntegratedOtp = false;
                                        authenticationMode = string.Empty;
                                    }
                                    
                                }
                            }

                            // Carries everything gathered above so the caller can retry with a
                            // challenge response, for instance through the optional challenge
                            // arguments of the password Login.
                            throw new SecureAuthenticationRequiredException(message, challenge, authenticationMode, securityProvider, hasHardwareTokenWithIntegratedOtp, serial);
                        }



                        // This code gets a fixed English message instead of the server's details.
                        if (code == "unsupported_version")
                            throw new ClientVersionException("The installed version of the client is outdated");

                        // Any other 400 becomes BadRequestException carrying the code, the raw
                        // body and the resolved details.
                        throw new BadRequestException(code, response.Content, details, response.ErrorException);


                    case HttpStatusCode.NotFound:
                        content = null;
                        // A 404 body may not be JSON, so parse failures are swallowed and the
                        // transport error message is used instead.
                        try
                        {
                            content = JsonConvert.DeserializeObject(response.Content);
                        }
                        catch (Exception)
                        {
                        }

                        var error = response.ErrorMessage;
                        var not_found_code = String.Empty;
                        if (content != null)
                        {
                            // A non-empty Message in the body replaces the transport error
                            // message.
                            if (!String.IsNullOrEmpty((string)content.Message))
                            {
                                error = content.Message;
                            }

                            if (!String.IsNullOrEmpty((string)content.responseCode))
                            {
                                not_found_code = content.responseCode;
                            }
                        }

                        // The response code not_supported separates an endpoint this API does not
                        // offer from an ordinary missing resource.
                        if (not_found_code == "not_supported")
                            throw new EndpointNotSupportedException(error, response.Content, response.ErrorException);

                        throw new NotFoundException(error, response.Content, response.ErrorException);

                    case HttpStatusCode.Unauthorized:
                        // Both 401 and 403 use RestSharp's error message and keep the raw body.
                        throw new UnauthorizedException(response.ErrorMessage, response.Content, response.ErrorException);

                    case HttpStatusCode.Forbidden:
                        throw new ForbiddenException(response.ErrorMessage, response.Content, response.ErrorException);
                }

                // Reached by every unsuccessful status not handled above, including transport
                // failures, and carries the status code for diagnosis.
                throw new UnexpectedException(response.StatusCode, response.Content ,response.ErrorMessage, response.ErrorException);
            }
        }
    }
}
