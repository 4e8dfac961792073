/*
 * Sends JSON requests to an HTTP API through HttpWebRequest and turns the replies into typed
 * results or RESTException, and separately derives a cached machine fingerprint from WMI hardware
 * properties. CreateRequest builds every request: it adjusts process-wide ServicePointManager
 * settings, adds the standard headers, calls the OnCreateRequestHeader hook and writes the JSON
 * body. Send, Send<T> and SendAsync<T> then read the response. A 200 is deserialized, or ignored
 * by the void Send, and a 204 yields nothing. Anything else, including error statuses raised as
 * WebException, goes to HandleError, which always throws. One static JsonSerializerSettings
 * instance is shared by request serialization and all response parsing.
 */
using System;
using System.Globalization;
using System.IO.Compression;
using System.Net;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace QuataVik.Cloud.Client
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("62F89DEE-7C00-4C46-947B-891F4BCB9BB8")]
    public class RESTClient
    {
        public const string DefaultBaseAddress = "https://api.example/";
        public const string DefaultTestAddress = "https://test.example/";

        /// <summary>
        /// Prefix used by CreateURLBuilder only. It starts empty and neither default address
        /// constant is applied to it, so unless it is set, the url passed to CreateURLBuilder must
        /// already be absolute.
        /// </summary>
        public string BaseAddress { get; set; } = "";

        /// <summary>
        /// Plain concatenation with no slash handling: a BaseAddress ending in '/' plus "customers"
        /// gives BaseAddress + "customers", while a leading '/' in url would double the slash. The
        /// builder is returned so callers can keep appending before passing its string to Send.
        /// </summary>
        [ComVisible(false)]
        public StringBuilder CreateURLBuilder(string url)
        {
            var s = new StringBuilder(BaseAddress);
            s.Append(url);
            return s;
        }

        /// <summary>
        /// Same concatenation, then the query's "?name=value&amp;..." part is appended; a null
        /// query or one with no parameters adds nothing.
        /// </summary>
        public StringBuilder CreateURLBuilder(string url, UrlQuery query)
        {
            var s = new StringBuilder(BaseAddress);
            s.Append(url);
            if (query != null)
                query.AppendTo(s);
            return s;
        }


        public string Token { get; set; } = "";

        /// <summary>
        /// Sent as the X-Forwarded-For header only when non-empty, and read anew each time a
        /// request is created.
        /// </summary>
        public string XForwardedFor { get; set; } = "";

        /// <summary>
        /// The default JSON serializer settings.
        /// </summary>
        private static JsonSerializerSettings _settings;
        /// <summary>
        /// Gets the default JSON serializer settings.
        /// </summary>
        [ComVisible(false)]
        public static JsonSerializerSettings JsonSerializerSettings
        {
            get
            {
                // Built on first access and then reused, so any change a caller makes to the
                // returned object affects every later request and response of every client.
                if (_settings == null)
                {
                    _settings = new JsonSerializerSettings
                    {
                        DateTimeZoneHandling = DateTimeZoneHandling.Local,
                        NullValueHandling = NullValueHandling.Ignore
                    };
                    // Enums are written and read as their names rather than numbers. With
                    // NullValueHandling.Ignore, null properties are left out of request bodies,
                    // and date values are converted to local time.
                    _settings.Converters.Add(new StringEnumConverter());
                }

                return _settings;
            }
        }
        /// <summary>
        /// Sends synchronously and deserializes the reply into T. A 200 reply is parsed and a 204
        /// returns default(T), which is null for reference types. Any other status reaching here,
        /// such as 201, goes to HandleError and throws.
        /// </summary>
        [ComVisible(false)]
        public T Send<T>(string method, string url, object requestObject = null, TimeSpan? timeout = null)
        {
            HttpWebRequest request = CreateRequest(method, url, requestObject, timeout);

            HttpWebResponse response = null;
            try
            {
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException exception)
            {
                // Reached when there is no HTTP response at all, for example on a name-resolution
                // failure or a timeout. The exception carries only the message, so StatusCode
                // stays 0 and Response is empty.
                if (exception.Response == null)
                    throw new RESTException(exception.Message);
                // HandleError never returns normally, so execution never reaches the using block
                // with a null response.
                HandleError((HttpWebResponse)exception.Response);
            }

            using (response)
            {
                if (response.StatusCode == HttpStatusCode.OK)
                    return DeserializeResponse<T>(response);
                else if (response.StatusCode != HttpStatusCode.NoContent)
                    HandleError(response);

                return default;
            }
        }

        /// <summary>
        /// Asynchronous twin of Send&lt;T&gt; with the same status rules. CreateRequest still
        /// writes the request body synchronously before the first await.
        /// </summary>
        [ComVisible(false)]
        public async Task<T> SendAsync<T>(string method, string url, object requestObject = null, TimeSpan? timeout = null)
        {
            HttpWebRequest request = CreateRequest(method, url, requestObject, timeout);

            HttpWebResponse response = null;
            try
            {
                response = (HttpWebResponse)(await request.GetResponseAsync());
            }
            catch (WebException exception)
            {
                if (exception.Response == null)
                    throw new RESTException(exception.Message);
                HandleError((HttpWebResponse)exception.Response);
            }

            using (response)
            {
                if (response.StatusCode == HttpStatusCode.OK)
                    return (await DeserializeResponseAsync<T>(response));
                else if (response.StatusCode != HttpStatusCode.NoContent)
                    HandleError(response);

                return default;
            }
        }

        /// <summary>
        /// Reads the whole body as UTF-8, inflating it first when the server marked it gzip, then
        /// parses it with the shared settings. A parse failure is rethrown as RESTException
        /// carrying the status code, the raw body and the parse exception.
        /// </summary>
        private static T DeserializeResponse<T>(HttpWebResponse response)
        {
            using (Stream responseStream = response.GetResponseStream())
            {
                if (responseStream == null)
                    throw new RESTException("Response is empty.", response.StatusCode, "");

                string responseBody = null;
                // CreateRequest asks for gzip but does not turn on AutomaticDecompression, so
                // bodies are inflated by hand here. The comparison is exact and case-sensitive, so
                // any other Content-Encoding value is read as plain text.
                if (response.ContentEncoding == "gzip")
                {
                    using (GZipStream gzipStream = new GZipStream(responseStream, CompressionMode.Decompress))
                    using (StreamReader responseStreamReader = new StreamReader(gzipStream, Encoding.UTF8))
                        responseBody = responseStreamReader.ReadToEnd();
                }
                else
                {
                    using (StreamReader responseStreamReader = new StreamReader(responseStream, Encoding.UTF8))
                        responseBody = responseStreamReader.ReadToEnd();
                }
                try
                {
                    return JsonConvert.DeserializeObject<T>(responseBody, JsonSerializerSettings);
                }
                catch (Exception exception)
                {
                    throw new RESTException("Could not deserialize the response body.", response.StatusCode, responseBody, exception);
                }
            }
        }
        
        /// <summary>
        /// Same steps as DeserializeResponse, with the body read asynchronously.
        /// </summary>
        private static async Task<T> DeserializeResponseAsync<T>(HttpWebResponse response)
        {
            using (Stream responseStream = response.GetResponseStream())
            {
                if (responseStream == null)
                    throw new RESTException("Response is empty.", response.StatusCode, "");

                string responseBody = null;
                if (response.ContentEncoding == "gzip")
                {
                    using (GZipStream gzipStream = new GZipStream(responseStream, CompressionMode.Decompress))
                    using (StreamReader responseStreamReader = new StreamReader(gzipStream, Encoding.UTF8))
                        responseBody = await responseStreamReader.ReadToEndAsync();
                }
                else
                    using (StreamReader responseStreamReader = new StreamReader(responseStream, Encoding.UTF8))
                        responseBody = await responseStreamReader.ReadToEndAsync();

                try
                {
                    return JsonConvert.DeserializeObject<T>(responseBody, JsonSerializerSettings);
                }
                catch (Exception exception)
                {
                    throw new RESTException("Could not deserialize the response body.", response.StatusCode, responseBody, exception);
                }
            }
        }

        /// <summary>
        /// Variant for calls whose reply body is not needed: 200 and 204 both count as success and
        /// the body is never read, while every other status throws through HandleError.
        /// </summary>
        [ComVisible(false)]
        public void Send(string method, string url, object requestObject = null, TimeSpan? timeout = null)
        {
            HttpWebRequest request = CreateRequest(method, url, requestObject, timeout);

            HttpWebResponse response = null;
            try
            {
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException exception)
            {
                if (exception.Response == null)
                    throw new RESTException(exception.Message);
                HandleError((HttpWebResponse)exception.Response);
            }

            using (response)
            {
                if (response.StatusCode != HttpStatusCode.OK && response.StatusCode != HttpStatusCode.NoContent)
                    HandleError(response);
            }
        }

        /// <summary>
        /// Extension point invoked by CreateRequest after the standard headers are set and before
        /// the body is written. Overrides can add or replace headers here, which is no longer
        /// possible once the request stream has been opened. The base version does nothing.
        /// </summary>
        [ComVisible(false)]
        protected virtual void OnCreateRequestHeader(HttpWebRequest request)
        {
            
        }

        public const string Bearer = "Bearer";

        /// <summary>
        /// Builds a request for the given URL and, when requestObject is not null, already sends
        /// its JSON body, so callers only need to read the response. Headers and ContentLength must
        /// all be set before GetRequestStream is called, so the order of these steps matters.
        /// </summary>
        private HttpWebRequest CreateRequest(string method, string url, object requestObject, TimeSpan? timeout = null)
        {
            // These ServicePointManager settings are process-wide. The connection limit is raised
            // to at least 10 and never lowered, and the Expect: 100-continue handshake is turned
            // off for every HttpWebRequest in the process, not just this client's.
            if (ServicePointManager.DefaultConnectionLimit < 10)
            {
                ServicePointManager.DefaultConnectionLimit = 10;
            }
            if (ServicePointManager.Expect100Continue)
            {
                ServicePointManager.Expect100Continue = false;
            }

            // url is used as given; BaseAddress is not prepended here, so callers build it with
            // CreateURLBuilder or pass an absolute address.
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);

            request.Method = method;
            request.Accept = "application/json";

            // Only three UI cultures get their own header, matched on the lowercased culture name.
            // For example, ru-RU gives "ru-RU,ru;q=0.5", while any other culture, such as de-DE or
            // a neutral culture, falls back to English.
            var cultureName = System.Threading.Thread.CurrentThread.CurrentUICulture.Name.ToLower();
            var headerCulture = 
            cultureName == "hy-am" ? "hy-AM,hy;q=0.5" :
            cultureName == "ka-ge" ? "ka-GE,ka;q=0.5" :
            cultureName == "ru-ru" ? "ru-RU,ru;q=0.5" :
            "en-US,en;q=0.5";

            request.Headers.Add("Accept-Language", headerCulture);

            request.Headers.Add("Accept-Encoding", "gzip");
            // Set even when there is no body.
            request.ContentType = "application/json; charset=utf-8";
            if(!String.IsNullOrEmpty(XForwardedFor))
                request.Headers.Add("X-Forwarded-For", XForwardedFor);

            OnCreateRequestHeader(request);

            // Without a body the length is set to 0 explicitly, so methods such as POST send empty
            // content.
            if (requestObject == null)
                request.ContentLength = 0;
            else
            {
                string bodyStr = JsonConvert.SerializeObject(requestObject, JsonSerializerSettings);
                byte[] body = Encoding.UTF8.GetBytes(bodyStr);
                // The byte count, not the string length, must be set before the stream is opened,
                // because a body with multi-byte UTF-8 characters has more bytes than chars.
                request.ContentLength = body.Length;
                using (Stream requestStream = request.GetRequestStream())
                    requestStream.Write(body, 0, body.Length);
            }

            // Converted to whole milliseconds, so 30 seconds becomes 30000. A null timeout keeps
            // the HttpWebRequest default, and a span beyond the Int32 range of milliseconds makes
            // Convert.ToInt32 throw OverflowException.
            if (timeout != null)
                request.Timeout = Convert.ToInt32(timeout.Value.TotalMilliseconds);

            return request;
        }
        
        /// <summary>
        /// Turns an unexpected response into a thrown RESTException; every path throws. When the
        /// body parses as ErrorResponse, it supplies the message, code and server stack trace.
        /// Otherwise the message is the generic one with the numeric status, for example "(404)".
        /// </summary>
        private static void HandleError(HttpWebResponse response)
        {
            // ContentLength is -1 when the server gives no length, so only an explicitly empty
            // body takes this shortcut without reading the stream.
            if (response.ContentLength == 0)
                throw new RESTException("The HTTP status code of the response was not expected (" + (int)response.StatusCode + ").",
                    response.StatusCode, "");

            using (Stream responseStream = response.GetResponseStream())
            {
                if (responseStream == null)
                    throw new RESTException("The HTTP status code of the response was not expected (" + (int)response.StatusCode + ").",
                        response.StatusCode, "");

                string responseBody = "";
                if (response.ContentEncoding == "gzip")
                {
                    using (GZipStream gzipStream = new GZipStream(responseStream, CompressionMode.Decompress))
                    using (StreamReader responseStreamReader = new StreamReader(gzipStream, Encoding.UTF8))
                        responseBody = responseStreamReader.ReadToEnd();
                }
                else
                    using (StreamReader responseStreamReader = new StreamReader(responseStream, Encoding.UTF8))
                        responseBody = responseStreamReader.ReadToEnd();

                ErrorResponse errorRezponse = null;
                try
                {
                    errorRezponse = JsonConvert.DeserializeObject<ErrorResponse>(responseBody, JsonSerializerSettings);
                }
                catch
                {
                    // A body that is not valid JSON for ErrorResponse keeps its raw text in
                    // Response, so the caller can still inspect it.
                    throw new RESTException("The HTTP status code of the response was not expected (" + (int)response.StatusCode + ").",
                        response.StatusCode, responseBody);
                }

                // The body parsed to null, as with a literal JSON null; the raw body is not kept
                // in this case.
                if (errorRezponse == null)
                    throw new RESTException("The HTTP status code of the response was not expected (" + (int)response.StatusCode + ").",
                        response.StatusCode, "");
                else
                    throw new RESTException(errorRezponse, response.StatusCode, responseBody);
            }
        }

        /// <summary>
        /// Cache for GetFingerPrint, shared by all instances for the life of the process.
        /// </summary>
        static string fingerPrint;

        /// <summary>
        /// Returns the hash of the CPU, BIOS and baseboard identifiers, computed on the first call
        /// and reused afterwards. In the hashed text the three parts sit on separate lines, each
        /// after its own label.
        /// </summary>
        public static string GetFingerPrint()
        {
            if (String.IsNullOrWhiteSpace(fingerPrint))
            {
                fingerPrint = GetHash("CPU >> " + CPUId() + "\nBIOS >> "
                    + BIOSId() + "\nBASE >> " + BaseId());
            }
            return fingerPrint;
        }

        /// <summary>
        /// MD5 of the ASCII bytes of s, so any non-ASCII character in a hardware string is hashed
        /// as '?'. The 16-byte digest becomes 39 characters: 32 hex digits in eight groups of four,
        /// joined by seven dashes.
        /// </summary>
        private static string GetHash(string s)
        {
            using (var para = System.Security.Cryptography.MD5.Create())
            {
                var data = Encoding.ASCII.GetBytes(s);
                return GetHexString(para.ComputeHash(data));
            }
        }

        /// <summary>
        /// Writes each byte as two uppercase hex digits, high nibble first, with a dash after every
        /// second byte except the last; for example, bytes 0A F3 01 give "0AF3-01".
        /// </summary>
        private static String GetHexString(byte[] bt)
        {
            string s = String.Empty;
            for (int i = 0; i < bt.Length; i++)
            {
                byte b = bt[i];
                int n, n1, n2;
                n = (int)b;
                n2 = (int)(n & 0x0F);
                n1 = (int)((n >> 4) & 0x0F);
                if (n1 > 9)
                    s += ((char)(n1 - 10 + (int)'A')).ToString(CultureInfo.InvariantCulture);
                else
                    s += n1.ToString(CultureInfo.InvariantCulture);
                if (n2 > 9)
                    s += ((char)(n2 - 10 + (int)'A')).ToString(CultureInfo.InvariantCulture);
                else
                    s += n2.ToString(CultureInfo.InvariantCulture);
                if ((i + 1) != bt.Length && (i + 1) % 2 == 0)
                    s += "-";
            }
            return s;
        }

        /// <summary>
        /// Returns wmiProperty of the first instance of wmiClass whose wmiMustBeTrue property reads
        /// "true" in any letter case. An instance whose wmiProperty read throws is skipped, and a
        /// failed WMI query or no match gives an empty string.
        /// </summary>
        private static string Identifier(
          string wmiClass, string wmiProperty, string wmiMustBeTrue)
        {
            string result = "";
            var mc = new System.Management.ManagementClass(wmiClass);
            System.Management.ManagementObjectCollection moc;
            try
            {
                moc = mc.GetInstances();
            }
            catch
            {
                return result;
            }
            foreach (System.Management.ManagementObject mo in moc)
            {
                if (mo[wmiMustBeTrue].ToString().ToLower() == "true")
                {
                    if (result == "")
                    {
                        try
                        {
                            result = mo[wmiProperty].ToString();
                            break;
                        }
                        catch
                        {
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns wmiProperty of the first instance of wmiClass as a string, or an empty string
        /// when the query fails, there are no instances or the value is null.
        /// </summary>
        private static string Identifier(string wmiClass, string wmiProperty)
        {
            string result = "";
            var mc = new System.Management.ManagementClass(wmiClass);
            System.Management.ManagementObjectCollection moc;
            try
            {
                moc = mc.GetInstances();
            }
            catch
            {
                return result;
            }
            foreach (System.Management.ManagementObject mo in moc)
            {
                if (result == "")
                {
                    try
                    {
                        if (mo[wmiProperty] != null)
                        {
                            result = mo[wmiProperty].ToString();
                        }
                        // The loop stops after the first instance whose property could be read,
                        // even when that value was null. Only an instance whose read throws lets
                        // the next one be tried.
                        break;
                    }
                    catch
                    {
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Takes the first non-empty value of UniqueId, ProcessorId, Name and Manufacturer from the
        /// first processor. MaxClockSpeed is appended only when both UniqueId and ProcessorId are
        /// empty, so a Name of "X" with a MaxClockSpeed of 3400 gives "X3400".
        /// </summary>
        private static string CPUId()
        {
            string retVal = Identifier("Win32_Processor", "UniqueId");
            if (retVal == "") //If no UniqueID, use ProcessorID
            {
                retVal = Identifier("Win32_Processor", "ProcessorId");
                if (retVal == "") //If no ProcessorId, use Name
                {
                    retVal = Identifier("Win32_Processor", "Name");
                    if (retVal == "") //If no Name, use Manufacturer
                    {
                        retVal = Identifier("Win32_Processor", "Manufacturer");
                    }
                    //Add clock speed for extra security
                    retVal += Identifier("Win32_Processor", "MaxClockSpeed");
                }
            }
            return retVal;
        }

        /// <summary>
        /// Concatenates six Win32_BIOS properties with no separator. A missing property adds
        /// nothing, so different splits of the same characters yield the same string.
        /// </summary>
        private static string BIOSId()
        {
            return Identifier("Win32_BIOS", "Manufacturer")
            + Identifier("Win32_BIOS", "SMBIOSBIOSVersion")
            + Identifier("Win32_BIOS", "IdentificationCode")
            + Identifier("Win32_BIOS", "SerialNumber")
            + Identifier("Win32_BIOS", "ReleaseDate")
            + Identifier("Win32_BIOS", "Version");
        }

        /// <summary>
        /// Same concatenation, applied to four Win32_BaseBoard properties.
        /// </summary>
        private static string BaseId()
        {
            return Identifier("Win32_BaseBoard", "Model")
            + Identifier("Win32_BaseBoard", "Manufacturer")
            + Identifier("Win32_BaseBoard", "Name")
            + Identifier("Win32_BaseBoard", "SerialNumber");
        }


    }
}
