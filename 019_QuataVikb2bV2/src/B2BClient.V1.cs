/*
 * Wraps a JSON-over-HTTPS business directory service. B2BClient keeps an API token and a base
 * address. Its lazily created route objects, such as BusinessUnitRoutes, turn each call into a
 * relative route, let CreateURLBuilder join it to the base address and version, and pass the
 * resulting URL to Send. Send builds an HttpWebRequest through CreateRequest, which also sets
 * process-wide connection settings, headers and the JSON body, then reads the reply with
 * HandleWebResponse. Any non-success reply ends in HandleError, which always throws B2BException,
 * so a caller gets either a deserialized result or that exception. B2BOAuth2Helper maps older base
 * addresses to the ones this client uses, and the remaining classes are the JSON shapes of
 * requests and replies.
 */
using System.Linq;
using System.Net;
using System.Text;
using System.IO;
using System;
using System.Collections.Generic;
using System.Threading;
using Newtonsoft.Json;

namespace QuataVik.b2b.V2
{
    /// <summary>
    /// B2B V2
    /// </summary>
    public class B2BClient : IDisposable
    {
        /// <summary>
        /// Used when the one-argument constructor is called. It ends in a slash because
        /// CreateURLBuilder appends relative routes such as api/v{version}/Actors directly after
        /// it.
        /// </summary>
        const string _defaultBaseAddress = "https://services.example:5443/";
        /// <summary>
        /// Value passed for the {version} placeholder of every route built by CreateURLBuilder.
        /// </summary>
        const string version = "1";

        public string BaseAddress { get; private set; }
        /// <summary>
        /// Sent as the apiToken header on each request. A null or empty token means the header is
        /// left out.
        /// </summary>
        public string Token { get; private set; }

        /// <summary>
        /// B2B V2
        /// </summary>
        public B2BClient(string token)
        {
            Token = token;
            BaseAddress = DefaultBaseAddress();
        }

        /// <summary>
        /// B2B V2
        /// </summary>
        public B2BClient(string token, string baseAddress)
        {
            Token = token;
            // The address is stored as given. It must end with a slash, because routes are
            // appended to it without a separator; otherwise its last segment runs straight into
            // the api part of the route.
            BaseAddress = baseAddress;
        }

        /// <summary>
        /// Get default base address
        /// </summary>
        public static string DefaultBaseAddress()
        {
            return _defaultBaseAddress;
        }

        /// <summary>
        /// Joins BaseAddress and a relative route with no separator and fills the {version}
        /// placeholder. Callers then add their own path or query parameters to the returned builder
        /// before calling ToString.
        /// </summary>
        internal StringBuilder CreateURLBuilder(string url)
        {
            StringBuilder urlBuilder = new StringBuilder();
            urlBuilder.Append(BaseAddress).Append(url);
            urlBuilder.AddPathParameterValue("{version}", version);
            return urlBuilder;
        }

        /// <summary>
        /// Shared by all clients and created on first use of the property below. It is used both
        /// for request bodies and for parsing replies.
        /// </summary>
        static JsonSerializerSettings _settings;
        internal static JsonSerializerSettings JsonSerializerSettings
        {
            get
            {
                if (_settings == null)
                {
                    // With Unspecified handling, dates read from replies get
                    // DateTimeKind.Unspecified, so values such as CreationDate are not shifted to
                    // local time.
                    _settings = new JsonSerializerSettings
                    {
                        DateTimeZoneHandling = DateTimeZoneHandling.Unspecified
                    };
                }

                return _settings;
            }
        }


        /// <summary>
        /// The properties below create each route group on first access and reuse it for the life
        /// of this client. Each group keeps a reference to this client to reach its token, base
        /// address and Send.
        /// </summary>
        BusinessUnitRoutes _BusinessUnits;
        DirectoryRoutes _Directories;
        StatisticsRoutes _Statistics;
        DropBoxRoutes _DropBox;

        UrlRoutes _Url;

        public BusinessUnitRoutes BusinessUnits
        {
            get
            {
                if (_BusinessUnits == null)
                {
                    _BusinessUnits = new BusinessUnitRoutes(this);
                }
                return _BusinessUnits;
            }
        }

        public DirectoryRoutes Directories
        {
            get
            {
                if (_Directories == null)
                {
                    _Directories = new DirectoryRoutes(this);
                }
                return _Directories;
            }
        }

        public StatisticsRoutes Statistics
        {
            get
            {
                if (_Statistics == null)
                {
                    _Statistics = new StatisticsRoutes(this);
                }
                return _Statistics;
            }
        }

        public DropBoxRoutes DropBox
        {
            get
            {
                if (_DropBox == null)
                {
                    _DropBox = new DropBoxRoutes(this);
                }
                return _DropBox;
            }
        }


        public UrlRoutes Url
        {
            get
            {
                if (_Url == null)
                {

                    _Url = new UrlRoutes(this);
                }
                return _Url;
            }
        }

        /// <summary>
        /// Returns the reply body as T. HttpWebRequest raises WebException for error statuses. When
        /// that exception carries a response, HandleError reads it and always throws B2BException,
        /// so the using block below is only reached with a real response. A WebException without a
        /// response, such as a connection failure, is rethrown unchanged.
        /// </summary>
        public T Send<T>(string method, string url, object requestObject = null, TimeSpan? timeout = null)
        {
            HttpWebRequest httpWebRequest = CreateRequest(method, url, Token, requestObject, timeout);
            HttpWebResponse httpWebResponse = null;
            try
            {
                httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
            }
            catch (WebException wex)
            {
                if (wex.Response == null)
                    throw;
                HandleError((HttpWebResponse)wex.Response);
            }

            // Disposing the response releases its stream and connection after HandleWebResponse
            // has read the body.
            using (HttpWebResponse response = httpWebResponse)
            {
                return HandleWebResponse<T>(response);
            }
        }

        /// <summary>
        /// Same flow as Send&lt;T&gt;, for calls whose reply body is not needed. The body of a
        /// success reply is never read.
        /// </summary>
        public void Send(string method, string url, object requestObject = null, TimeSpan? timeout = null)
        {
            HttpWebRequest httpWebRequest = CreateRequest(method, url, Token, requestObject, timeout);
            HttpWebResponse httpWebResponse = null;
            try
            {
                httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
            }
            catch (WebException wex)
            {
                if (wex.Response == null)
                    throw;
                HandleError((HttpWebResponse)wex.Response);
            }

            using (HttpWebResponse response = httpWebResponse)
            {

                HandleWebResponse(response);
            }
        }


        /// <summary>
        /// Builds the request. If there is a request object, it already opens the request stream
        /// and writes the body, so the connection is made here rather than at GetResponse.
        /// </summary>
        internal static HttpWebRequest CreateRequest(string method, string url, string token, object requestObject = null, TimeSpan? timeout = null)
        {
            // These two ServicePointManager settings are process-wide and affect every
            // HttpWebRequest in the process, not only this client's. The limit is only ever
            // raised: a value of 4 becomes 10, while a value of 20 is left alone.
            if (ServicePointManager.DefaultConnectionLimit < 10)
            {
                ServicePointManager.DefaultConnectionLimit = 10;
            }

            // With Expect100Continue off, bodies are sent at once instead of first waiting for a
            // 100 Continue reply from the server.
            if (ServicePointManager.Expect100Continue)
            {
                ServicePointManager.Expect100Continue = false;
            }

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = method;
            request.Accept = "application/json";

            if (!string.IsNullOrEmpty(token))
                request.Headers.Add("apiToken", token);

            // The lowercased UI culture name picks the Accept-Language value. For example, ru-RU
            // becomes ru-ru and maps to ru-RU,ru;q=0.5. Any other culture falls back to English,
            // including the invariant culture, whose name is empty.
            string cultureName = Thread.CurrentThread.CurrentUICulture.Name.ToLower();
            string languages;
                switch (cultureName)
                {
                    case "hy-am":
                        languages = "hy-AM,hy;q=0.5";
                        break;
                    case "ka-ge":
                        languages = "ka-GE,ka;q=0.5";
                        break;
                    case "ru-ru":
                        languages = "ru-RU,ru;q=0.5";
                        break;
                    default:
                        languages = "en-US,en;q=0.5";
                        break;
            }
            request.Headers.Add("Accept-Language", languages);

            request.ContentType = "application/json; charset=utf-8";

            // Without a body, ContentLength is still set to 0 explicitly. With a body, the length
            // is the UTF-8 byte count, not the character count, so a three-letter Cyrillic name
            // adds six bytes.
            if (requestObject == null)
            {
                request.ContentLength = 0;
            }
            else
            {
                string requestData = JsonConvert.SerializeObject(requestObject, JsonSerializerSettings);
                byte[] bytes = Encoding.UTF8.GetBytes(requestData);
                request.ContentLength = bytes.Length;
                // ContentLength has to be set before GetRequestStream, and exactly bytes.Length
                // bytes are then written to match it.
                using (var writer = request.GetRequestStream())
                {
                    writer.Write(bytes, 0, bytes.Length);
                }
            }

            if (timeout.HasValue)
            {
                // The timeout is converted to whole milliseconds, so 90 seconds becomes 90000.
                // Convert.ToInt32 rounds any fraction and throws OverflowException for spans
                // longer than int.MaxValue milliseconds, about 24.8 days. Without a timeout, the
                // HttpWebRequest default stays.
                request.Timeout = Convert.ToInt32(timeout.Value.TotalMilliseconds);
            }

            return request;
        }


        /// <summary>
        /// Always ends by throwing B2BException. The fallback message shows the status as number
        /// and name, e.g. (404 - NotFound). It is used when the body is missing, empty, not JSON or
        /// deserializes to null. It also fills InternalMessage when the server's error body leaves
        /// that field empty.
        /// </summary>
        internal static void HandleError(HttpWebResponse response)
        {

            var message = $"The HTTP status code of the response was not expected ({(int)response.StatusCode} - {response.StatusCode}).";

            var stream = response.GetResponseStream();
            if (stream == null)
            {
                throw new B2BException(message, response.StatusCode, null);
            }

            using (stream)
            {
                string responseData = "";
                using (var streamReader = new StreamReader(stream, Encoding.UTF8))
                {
                    responseData = streamReader.ReadToEnd();
                }
                var errorResponse = (ErrorResponse)null;

                try
                {
                    errorResponse = JsonConvert.DeserializeObject<ErrorResponse>(responseData, JsonSerializerSettings);
                }
                catch
                {
                    // The parse exception is dropped here, so the thrown B2BException carries no
                    // inner exception.
                    throw new B2BException(message, response.StatusCode, null);
                }
                if (errorResponse == null)
                {
                    throw new B2BException(message, response.StatusCode, null);
                }

                if (string.IsNullOrEmpty(errorResponse.InternalMessage))
                {
                    errorResponse.InternalMessage = message;
                }

                throw new B2BException(errorResponse, response.StatusCode);
            }
        }


        /// <summary>
        /// A 200 reply is read fully as UTF-8 and deserialized to T with the shared settings; a
        /// deserialization failure is wrapped together with the status and the original exception.
        /// Other statuses that IsSuccessStatusCode accepts return default(T) without reading the
        /// body, so a list call answered that way yields null. Anything else goes to HandleError,
        /// which throws, so the final return is never reached.
        /// </summary>
        internal static T HandleWebResponse<T>(HttpWebResponse response)
        {
            if (response.StatusCode == HttpStatusCode.OK)
            {
                var stream = response.GetResponseStream();
                if (stream == null)
                {
                    throw new B2BException("Response is empty.", response.StatusCode, null);
                }

                using (stream)
                {
                    string responseData = null;
                    using (var streamReader = new StreamReader(stream, Encoding.UTF8))
                    {
                        responseData = streamReader.ReadToEnd();
                    }
                    T result;
                    try
                    {
                        result = JsonConvert.DeserializeObject<T>(responseData, JsonSerializerSettings);
                    }
                    catch (System.Exception ex)
                    {
                        throw new B2BException("Could not deserialize the response body.", response.StatusCode, ex);
                    }
                    return result;
                }
            }
            else if (response.StatusCode.IsSuccessStatusCode())
            {
                return default(T);
            }
            else
            {
                HandleError(response);
                return default(T);
            }
        }

        /// <summary>
        /// Non-generic counterpart: statuses that IsSuccessStatusCode accepts return without
        /// touching the body, and all others go to HandleError, which throws.
        /// </summary>
        internal static void HandleWebResponse(HttpWebResponse response)
        {
            if (response.StatusCode.IsSuccessStatusCode())
                return;

            HandleError(response);

        }
        /// <summary>
        /// The body is empty, so disposing releases nothing. The finalizer and Dispose follow the
        /// standard pattern, so a derived class can override this method.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {

        }

        ~B2BClient()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            // Suppressing finalization after an explicit Dispose keeps the finalizer from running
            // Dispose(false) later.
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Maps an older service base address to the base address B2BClient should use.
    /// </summary>
    public static class B2BOAuth2Helper
    {
        public static string GetBaseAddress(string wcfBaseAddress /*b2b v1 base address*/)
        {
            // Matching is by prefix and is case-sensitive, and each prefix ends in a slash, so an
            // address without the trailing slash matches nothing. For example, a devhost address
            // on port 9443 maps to the same host on port 7443. A null argument fails at StartsWith
            // with NullReferenceException, and any unlisted prefix throws ArgumentException naming
            // the parameter.
            if (wcfBaseAddress.StartsWith("https://services.example:4443/") || wcfBaseAddress.StartsWith("https://portal.example:4443/"))
            {
                return B2BClient.DefaultBaseAddress();
            }
            else if (wcfBaseAddress.StartsWith("https://devhost.example:5443/"))
            {
                return "https://devhost.example:4443/";
            }
            else if (wcfBaseAddress.StartsWith("https://devhost.example:9443/"))
            {
                return "https://devhost.example:7443/";
            }
            else if (wcfBaseAddress.StartsWith("https://localhost:44308/")) // Development Environment
            {
                return "https://localhost:44364/";
            }
            else
            {
                throw new ArgumentException(String.Format("{0} invalid address", wcfBaseAddress), nameof(wcfBaseAddress));
            }
        }
    }


    /// <summary>
    /// Each method builds a route with CreateURLBuilder, fills path or query parameters and calls
    /// Send&lt;T&gt; on the owning client, so server errors surface as B2BException from
    /// HandleError. Lookups by a filter object use GET with query parameters. Lookups by id lists
    /// use POST with the ids wrapped in a RequestWrapper body.
    /// </summary>
    public class BusinessUnitRoutes
    {
        readonly B2BClient client;

        internal BusinessUnitRoutes(B2BClient client)
        {
            this.client = client;
        }

        public System.Collections.Generic.List<Actor> GetActors(ActorRequest request)
        {
            if (request == null)
                throw new ArgumentNullException("request");

            StringBuilder urlBuilder = client.CreateURLBuilder("api/v{version}/Actors");
            // The request object is passed to AddQueryParameter to form the query string.
            urlBuilder.AddQueryParameter(request);

            var result = client.Send<System.Collections.Generic.List<Actor>>("GET", urlBuilder.ToString());
            return result;
        }

        public Actor GetActor(int id)
        {
            // Zero is the only rejected id and is reported as ArgumentNullException; negative ids
            // are sent to the server as they are.
            if (id == default(int))
                throw new ArgumentNullException("id");

            StringBuilder urlBuilder = client.CreateURLBuilder("api/v{version}/Actors/{id}");
            urlBuilder.AddPathParameterValue("{id}", id);
            var result = client.Send<Actor>("GET", urlBuilder.ToString());
            return result;
        }

        public System.Collections.Generic.List<ActorCombined> GetActorsCombined(ActorCombinedRequest request)
        {
            if (request == null)
                throw new ArgumentNullException("request");

            StringBuilder urlBuilder = client.CreateURLBuilder("api/v{version}/ActorsCombined");
            urlBuilder.AddQueryParameter(request);
            var result = client.Send<System.Collections.Generic.List<ActorCombined>>("GET", urlBuilder.ToString());
            return result;
        }

        public System.Collections.Generic.List<ActorCombined> GetActorsCombined(System.Collections.Generic.List<int> actorIds)
        {
            if (actorIds == null)
                throw new ArgumentNullException("actorIds");

            StringBuilder urlBuilder = client.CreateURLBuilder("api/v{version}/ActorsCombined/FilteredByIds");

            // The id list travels in the POST body inside a RequestWrapper rather than in the URL.
            var result = client.Send<System.Collections.Generic.List<ActorCombined>>("POST", urlBuilder.ToString(), new RequestWrapper<System.Collections.Generic.List<int>>(actorIds));
            return result;
        }

        public ActorCombined GetActorCombined(int id)
        {
            if (id == default(int))
                throw new ArgumentNullException("id");
            
            StringBuilder urlBuilder = client.CreateURLBuilder("api/v{version}/ActorsCombined/{id}");
            urlBuilder.AddPathParameterValue("{id}", id);
            var result = client.Send<ActorCombined>("GET", urlBuilder.ToString());
            return result;
        }

        public System.Collections.Generic.List<SalesPoint> GetSalesPoints(SalesPointRequest request)
        {
            if (request == null)
                throw new ArgumentNullException("request");

            StringBuilder urlBuilder = client.CreateURLBuilder("api/v{version}/SalesPoints");
            urlBuilder.AddQueryParameter(request);

            var result = client.Send<System.Collections.Generic.List<SalesPoint>>("GET", urlBuilder.ToString());
            return result;
        }


        public SalesPoint GetSalesPoint(int id)
        {
            if (id == default(int))
                throw new ArgumentNullException("id");

            StringBuilder urlBuilder = client.CreateURLBuilder("api/v{version}/SalesPoints/{id}");
            urlBuilder.AddPathParameterValue("{id}", id);
            var result = client.Send<SalesPoint>("GET", urlBuilder.ToString());
            return result;
        }

        public System.Collections.Generic.List<SalesPoint> GetSalesPoints(System.Collections.Generic.List<int> salesPointIds)
        {
            StringBuilder urlBuilder = client.CreateURLBuilder("api/v{version}/SalesPoints/FilteredByIds");

            var result = client.Send<System.Collections.Generic.List<SalesPoint>>("POST", urlBuilder.ToString(), new RequestWrapper<System.Collections.Generic.List<int>>(salesPointIds));
            return result;
        }

        public System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<Contact>> GetSalesPointContacts(System.Collections.Generic.List<int> salesPointIds, AccessLevel accessLevel)
        {
            StringBuilder urlBuilder = client.CreateURLBuilder("api/v{version}/SalesPoints/Contacts/{accessLevel}");
            // ToString puts the enum member's name into the path, not its number.
            urlBuilder.AddPathParameterValue("{accessLevel}", accessLevel.ToString());

            // The reply is a JSON object whose keys are parsed as int, each mapped to a list of
            // contacts.
            var result = client.Send<System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<Contact>>>("POST", urlBuilder.ToString(), new RequestWrapper<System.Collections.Generic.List<int>>(salesPointIds));
            return result;
        }


        public System.Collections.Generic.List<Organization> GetOrganizations(OrganizationRequest request)
        {
            if (request == null)
                throw new ArgumentNullException("request");

            StringBuilder urlBuilder = client.CreateURLBuilder("api/v{version}/Organizations");
            urlBuilder.AddQueryParameter(request);

            var result = client.Send<System.Collections.Generic.List<Organization>>("GET", urlBuilder.ToString());
            return result;
        }

        public System.Collections.Generic.List<OrganizationState> GetOrganizationStates()
        {
            StringBuilder urlBuilder = client.CreateURLBuilder("api/v{version}/Organizations/States");

            var result = client.Send<System.Collections.Generic.List<OrganizationState>>("GET", urlBuilder.ToString());
            return result;
        }

        public Organization GetOrganization(string taxCode)
        {
            // Null or empty tax codes are rejected before any request is made. Other values are
            // handed to AddPathParameterValue for the route path.
            if (String.IsNullOrEmpty(taxCode))
                throw new ArgumentNullException("taxCode");

            StringBuilder urlBuilder = client.CreateURLBuilder("api/v{version}/Organizations/ByTaxCode/{taxCode}");
            urlBuilder.AddPathParameterValue("{taxCode}", taxCode);
            var result = client.Send<Organization>("GET", urlBuilder.ToString());
            return result;
        }

        public System.Collections.Generic.List<Bank> GetBanks()
        {
            StringBuilder urlBuilder = client.CreateURLBuilder("api/v{version}/Banks");

            var result = client.Send<System.Collections.Generic.List<Bank>>("GET", urlBuilder.ToString());
            return result;
        }

        public Bank GetBank(string code)
        {
            if (String.IsNullOrEmpty(code))
                throw new ArgumentNullException("code");

            StringBuilder urlBuilder = client.CreateURLBuilder("api/v{version}/Banks/{code}");
            urlBuilder.AddPathParameterValue("{code}", code);

            var result = client.Send<Bank>("GET", urlBuilder.ToString());
            return result;
        }
    }


    public class Actor
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string TaxCode { get; set; }

        public DateTime CreationDate { get; set; }

        public DateTime? LastUpdateDate { get; set; }

    }
    public class ActorRequest
    {
        public string Name { get; set; }

        public string TaxCode { get; set; }

        public bool IncludeClosed { get; set; }

    }
    public class ActorCombined
    {
        public int Id { get; set; }

        public DateTime CreationDate { get; set; }

        public string Name { get; set; }

        public string FullName { get; set; }

        public string TaxCode { get; set; }

        /// <summary>
        /// Json.NET reads and writes byte arrays as base64 strings, so the logo arrives as base64
        /// text in the reply JSON.
        /// </summary>
        public byte[] Logo { get; set; }

        public Address BusinessAddress { get; set; }

        public string Description { get; set; }

        public DateTime? LastUpdateDate { get; set; }

        public string[] MailAddresses { get; set; }

        public string Website { get; set; }

        public string PhoneNumber { get; set; }

    }
    public class ActorCombinedRequest
    {
        public string Name { get; set; }

        public string TaxCode { get; set; }

        public bool IncludeLogo { get; set; }

        public bool IncludeDescription { get; set; }

    }
    public class Address
    {
        public int Id { get; set; }

        public string Country { get; set; }

        public string Region { get; set; }

        public string City { get; set; }

        public string District { get; set; }

        public string Street { get; set; }

        public string House { get; set; }

        public string Apartment { get; set; }

        public string PostCode { get; set; }

        public bool IsCity { get; set; }

        public GeoLocation Location { get; set; }

        public string FullPath { get; set; }

    }
    public class AddressRequest
    {
        public string Region { get; set; }

        public string City { get; set; }

        public string District { get; set; }

        public string Street { get; set; }

    }
    /// <summary>
    /// Inherits Code and Name from CodeName.
    /// </summary>
    public class Bank : CodeName
    {
        public string SwiftCode { get; set; }

        public int? SalesPointId { get; set; }

        public StateEnum State { get; set; }

    }
    public class Calendar
    {
        public System.Collections.Generic.Dictionary<DateTime, DayType> SpecialDates { get; set; }

        public System.Collections.Generic.List<TimeSheet> TimeSheet { get; set; }

    }
    public class CalendarUpdate
    {
        public int Id { get; set; }

        public int Version { get; set; }

        public string Comment { get; set; }

    }
    public class Classifier : CodeName
    {
        public bool IsService { get; set; }

        public DateTime? SignableFrom { get; set; }

        public DateTime? SignableFromLargeScale { get; set; }

    }
    public class CodeName
    {
        public string Code { get; set; }

        public string Name { get; set; }

    }
    public class CommonStatistics
    {
        public int ProductListsCount { get; set; }

        public int PatverQuatavikActorsCount { get; set; }

        public int MapSalesPointsCount { get; set; }

    }
    public class Contact
    {
        public string Name { get; set; }

        public string PhoneNumber { get; set; }

        public string Position { get; set; }

        public AccessLevel AccessLevel { get; set; }

    }
    public class DayDescription
    {
        public DayType DayType { get; set; }

        public string Comment { get; set; }

    }
    /// <summary>
    /// Holds an expression that selects fields of T and turns it into a list of field names. Its
    /// one use here is the Fields property of SalesPointRequest.
    /// </summary>
    public class FieldsFilter<T>
    {
        private System.Linq.Expressions.Expression<System.Func<T, object>> _filter;
        public FieldsFilter(System.Linq.Expressions.Expression<System.Func<T, object>> filter)
        {
            this._filter = filter;
        }

        /// <summary>
        /// Works on the text of the expression body, not its tree. It expects an anonymous-object
        /// selector such as x =&gt; new { x.Id, x.Name }, whose body text has the form new ...(Id =
        /// x.Id, Name = x.Name). A null filter gives null.
        /// </summary>
        public System.Collections.Generic.List<string> GetFieldNames()
        {
            if (_filter == null)
                return null;

            var strLambda = _filter.Body.ToString();
            var indexOfFields1 = strLambda.IndexOf("(") + 1;
            var indexOfFields2 = strLambda.LastIndexOf(")");
            // Tracing that example: the text between the first ( and the last ) is Id = x.Id, Name
            // = x.Name. Splitting on commas and taking the part after = gives x.Id and x.Name. The
            // regex then strips the parameter prefix x. to leave Id and Name.
            return strLambda.Substring(indexOfFields1, indexOfFields2 - indexOfFields1).Split(',').Select(item => System.Text.RegularExpressions.Regex.Replace(item.Split('=')[1].Trim(), "^" + _filter.Parameters[0].Name + ".", "")).ToList();
        }
    }
    public class GeoLocation
    {
        public double Latitude { get; set; }

        public double Longitude { get; set; }

        public double Accuracy { get; set; }

    }
    public class IdName
    {
        public int Id { get; set; }

        public string Name { get; set; }

    }
    public class Marker
    {
        public GeoLocation Location { get; set; }

        public string Title { get; set; }

        public ColourEnum Colour { get; set; }

    }
    public class MapRequest
    {
        public System.Collections.Generic.List<Marker> Markers { get; set; }

        public System.Collections.Generic.List<int> Ids { get; set; }

    }
    public class Organization
    {
        public int Id { get; set; }

        public string FullName { get; set; }

        public string TaxCode { get; set; }

        public Address LegalAddress { get; set; }

        public Address BusinessAddress { get; set; }

        public Contact Manager { get; set; }

        public Contact Accountant { get; set; }

        public string MailAddress { get; set; }

        public string Description { get; set; }

        public bool IsVatPayer { get; set; }

        public int TaxationMode { get; set; }

        public string LegalStatus { get; set; }

        public string LegalStatusShort { get; set; }

        public StateEnum State { get; set; }

        public int StateExtended { get; set; }

        public DateTime LastValidDate { get; set; }

    }
    public class OrganizationState
    {
        public string TaxCode { get; set; }

        public StateEnum State { get; set; }

        public int StateExtended { get; set; }

    }
    public class OrganizationRequest
    {
        public string Name { get; set; }

        public string TaxCode { get; set; }

        public bool IncludeAddresses { get; set; }

        public uint? MaxLimit { get; set; }

    }
    public class OrganizationStatistics
    {
        public string TaxCode { get; set; }

        public string FullName { get; set; }

        public int StateExtended { get; set; }

        public bool IsVATPayer { get; set; }

        public int TaxationMode { get; set; }

        public int ActorsCount { get; set; }

        public int UsersCount { get; set; }

        public int ProductsCount { get; set; }

    }
    public class Product
    {
        public int Id { get; set; }

        public IdName Actor { get; set; }

        public string Code { get; set; }

        public string Name { get; set; }

        public string FullName { get; set; }

        public System.Collections.Generic.List<Unit> Units { get; set; }

        public bool IsService { get; set; }

        public bool HasAttachment { get; set; }

        public Guid Guid { get; set; }

    }
    public class ProductRequest
    {
        public int ActorId { get; set; }

        public bool IncludeClosed { get; set; }

        public bool IncludeUnits { get; set; }

    }
    public class SalesPoint
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string TaxCode { get; set; }

        public Address Address { get; set; }

        public string MailAddress { get; set; }

        public string Description { get; set; }

        public int Space { get; set; }

        public int Sphere { get; set; }

        public StateEnum State { get; set; }

        public System.Collections.Generic.List<Contact> Contacts { get; set; }

    }
    public class SalesPointRequest
    {
        public string TaxCode { get; set; }

        public string Name { get; set; }

        public int Spheres { get; set; }

        public AddressRequest Address { get; set; }

        public bool IncludeClosed { get; set; }

        public bool IncludeAddress { get; set; }

        public bool IncludeContacts { get; set; }

        public uint? MaxLimit { get; set; }

        /// <summary>
        /// Can only be set from outside. Fields below exposes the names the filter yields and is
        /// null when no filter is set.
        /// </summary>
        public FieldsFilter<SalesPoint> FieldsFilter { private get; set; }
        public System.Collections.Generic.List<string> Fields
        {
            get
            {
                return FieldsFilter?.GetFieldNames();
            }
        }
    }
    /// <summary>
    /// JsonProperty attributes map the other properties to camelCase JSON names, while Id keeps its
    /// default name.
    /// </summary>
    public class Suggestion
    {
        public int Id { get; set; }

        [Newtonsoft.Json.JsonProperty("property")]
        public string Property { get; set; }

        [Newtonsoft.Json.JsonProperty("value")]
        public string Value { get; set; }

        /// <summary>
        /// StringEnumConverter reads and writes Status as the enum member's name instead of its
        /// number.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("status")]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public SuggestionStatus Status { get; set; }

        [Newtonsoft.Json.JsonProperty("state")]
        public AppStateEnum State { get; set; }

        [Newtonsoft.Json.JsonProperty("creationDate")]
        public DateTime CreationDate { get; set; }

    }
    public class TimeSheet
    {
        public int Year { get; set; }

        public int Month { get; set; }

        public int DaysCount { get; set; }

        public int HolidaysCount { get; set; }

        public int WorkdaysCount { get; set; }

        public int PreHolidaysCount { get; set; }

        public int WeekendsCount { get; set; }

        public int Week40HoursCount { get; set; }

        public double Week36HoursCount { get; set; }

        public double Week24HoursCount { get; set; }

    }
    /// <summary>
    /// Inherits Id and Name from IdName.
    /// </summary>
    public class Unit : IdName
    {
        public bool HasFraction { get; set; }

        public bool IsDefault { get; set; }

        public System.Collections.Generic.List<string> BarCodes { get; set; }

    }

}
