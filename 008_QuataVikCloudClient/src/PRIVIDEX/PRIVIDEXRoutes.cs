/*
 * Wraps a set of cloud REST endpoints behind typed methods and defines the request and response
 * objects they exchange. Each method has the shared CloudClient build a URL for a path under
 * "api/7X", can add query values through UrlQuery, and passes the HTTP verb, the URL and an
 * optional body to client.Send. Send's generic form returns the deserialized result; its plain
 * form returns nothing to the caller. The methods cover application updates and tokens, online
 * licenses, cloud login and database selection, key users and roles, cloud databases and backups,
 * customers and contracts, and public API keys. The license Guid that GetOnlineLicense returns is
 * the value that RenewOnlineLicense, FreeOnlineLicense and RemoveOlineLicense take back.
 */
namespace QuataVik.Cloud.Client.PRIVIDEX
{
    using System;
    using System.Management;
    using System.Security.Cryptography.X509Certificates;
    using System.Linq;
    using System.Collections.Generic;
    using System.Net;


    using Newtonsoft.Json;

    /// <summary>
    /// Holds no state of its own apart from the client, and caches nothing, so every call makes a
    /// new request. The route string, the verb and the body type in each method must match what the
    /// server expects for that route.
    /// </summary>
    public class PRIVIDEXRoutes
    {
        /// <summary>
        /// Set once in the constructor and used by every method to build URLs and send requests.
        /// </summary>
        private readonly CloudClient client;

        /// <summary>
        /// The constructor is internal, so code outside this assembly cannot create the routes
        /// object directly.
        /// </summary>
        internal PRIVIDEXRoutes(CloudClient client)
        {
            this.client = client;
        }

        /// <summary>
        /// Posts the update request as the body and returns the server's UpdateResponse.
        /// </summary>
        public UpdateResponse CheckApplicationUpdate(UpdateRequest request)
        {
            var url = client.CreateURLBuilder("api/7X/ApplicationUpdate");
            return client.Send<UpdateResponse>("POST", url.ToString(), request);
        }

        /// <summary>
        /// Posts to a sub-route of ApplicationUpdate and returns the response that Send
        /// deserializes.
        /// </summary>
        public UploadCertificateResponse UploadApplicationClientCertificate(UploadCertificateRequest request)
        {
            var url = client.CreateURLBuilder("api/7X/ApplicationUpdate/UploadCertificate");
            return client.Send<UploadCertificateResponse>("POST", url.ToString(), request);
        }

        /// <summary>
        /// Unlike RegisterKey, the key serial is placed in the URL path and not in a body, and the
        /// call is a GET.
        /// </summary>
        public string GetAppLicenseToken(string KeySerial)
        {
            // The trailing slash in the base path separates it from the serial that Append adds.
            // For example, serial "ABC" produces "api/7X/ApplicationUpdate/ABC".
            var url = client.CreateURLBuilder("api/7X/ApplicationUpdate/").Append(KeySerial);
            return client.Send<string>("GET", url.ToString());
        }

        /// <summary>
        /// Uses the non-generic Send, so this method reads no result from the server.
        /// </summary>
        public void RegisterKey(KeyRegistrationRequest request)
        {
            var url = client.CreateURLBuilder("api/7X/ApplicationUpdate/RegisterKey");
            client.Send("POST", url.ToString(), request);
        }

        /// <summary>
        /// Posts the raw string itself as the request body. The key and secret overload below uses
        /// a different sub-route.
        /// </summary>
        public string GetApplicationToken(string request)
        {
            var url = client.CreateURLBuilder("api/7X/ApplicationToken");
            return client.Send<string>("POST", url.ToString(), request);

        }
        /// <summary>
        /// Wraps the key and secret in a TokenRequest and posts it to "ApplicationToken/BySecret".
        /// The returned token is a string.
        /// </summary>
        public string GetApplicationToken(string key, string secret)
        {
            var url = client.CreateURLBuilder("api/7X/ApplicationToken/BySecret");
            return client.Send<string>("POST", url.ToString(), new TokenRequest { Key = key, Secret = secret });
        }

        /// <summary>
        /// Wraps the category and the arbitrary info object in a GeneralInfo body. The server's
        /// reply is read as an int.
        /// </summary>
        public int SendInfo(string category, object info)
        {
            var url = client.CreateURLBuilder("api/7X/GeneralInfo");
            return client.Send<int>("POST", url.ToString(), new GeneralInfo { Category = category, Data = info });
        }

        /// <summary>
        /// Because this is a DELETE without a body, the category travels as the "category" query
        /// parameter.
        /// </summary>
        public void DeleteInfo(string category)
        {
            UrlQuery q = new UrlQuery();
            q.Add("category", category);
            var url = client.CreateURLBuilder("api/7X/GeneralInfo", q);
            client.Send("DELETE", url.ToString());
        }

        public Advertisement GetAdvertisement()
        {
            var url = client.CreateURLBuilder("api/7X/Advertisement");
            return client.Send<Advertisement>("GET", url.ToString());
        }

        /// <summary>
        /// Writes the server's Message and LicenseId into the ref parameters whether or not a
        /// license was granted. It returns true only for a non-empty Guid. Exceptions from Send are
        /// not caught here, unlike in RenewOnlineLicense.
        /// </summary>
        public bool GetOnlineLicense(String sqlServer, String workStaition, Int32 terminalId, Int32 processId, ref Guid licenseId, ref String message)
        {
            OnlineLicenseRequest request = new OnlineLicenseRequest
            {
                Server = sqlServer,
                WorkStaition = workStaition,
                ProcessId = processId,
                TerminalId = terminalId
            };
            var url = client.CreateURLBuilder("api/7X/OnlineLicenses");
            OnlineLicenseResponse response = client.Send<OnlineLicenseResponse>("POST", url.ToString(), request);

            message = response.Message;
            licenseId = response.LicenseId;
            return response.LicenseId != Guid.Empty;
        }
        /// <summary>
        /// The V2 form also sends the key, database, version and a machine fingerprint from
        /// RESTClient.GetFingerPrint, and it posts to the "OnlineLicenses/V2" route. All three out
        /// values are copied from the response. The return value follows the same non-empty Guid
        /// rule as the first overload.
        /// </summary>
        public bool GetOnlineLicense(String key, string sqlServer, string database, String workStaition, string version, Int32 terminalId, Int32 processId, out Guid licenseId, out String message, out int status)
        {
            OnlineLicenseRequestV2 request = new OnlineLicenseRequestV2
            {
                Key = key,
                Server = sqlServer,
                Database = database,
                WorkStaition = workStaition,
                Version = version,
                ProcessId = processId,
                TerminalId = terminalId,
                Fingerprint = RESTClient.GetFingerPrint()
            };
            var url = client.CreateURLBuilder("api/7X/OnlineLicenses/V2");
            OnlineLicenseResponse response = client.Send<OnlineLicenseResponse>("POST", url.ToString(), request);

            message = response.Message;
            licenseId = response.LicenseId;
            status = response.Status;
            return response.LicenseId != Guid.Empty;
        }
        /// <summary>
        /// Sends the license id and process id to the "Renew" route. Success again means a
        /// non-empty LicenseId in the response.
        /// </summary>
        public bool RenewOnlineLicense(Guid LicenseId, Int32 ProcessId, out String message)
        {
            LicenseRenewalRequest request = new LicenseRenewalRequest
            {
                LicenseId = LicenseId, ProcessId = ProcessId
            };
            var url = client.CreateURLBuilder("api/7X/OnlineLicenses/Renew");
            // Any exception from building or sending the request is caught. The method then
            // returns true with the exception text in message, so a failed call returns the same
            // value as a successful renewal.
            try
            {
                var response = client.Send<OnlineLicenseResponse>("POST", url.ToString(), request);
                message = response.Message;
                return response.LicenseId != Guid.Empty;
            }
            catch (Exception e)
            {
               message="An exception occurred while calling.\r\n"+e.Message;
               return true;
            }
        }
        /// <summary>
        /// Posts the same LicenseRenewalRequest shape to the "Delete" route. It only passes the
        /// server's message back, and no result flag is returned.
        /// </summary>
        public void FreeOnlineLicense (Guid LicenseId, Int32 ProcessId, out String message)
        {
            LicenseRenewalRequest request = new LicenseRenewalRequest
            {
                LicenseId = LicenseId,
                ProcessId = ProcessId
            };
            var url = client.CreateURLBuilder("api/7X/OnlineLicenses/Delete");
            // Exceptions are caught and turned into the message text, so this method does not
            // throw for a failed send. Callers must inspect message to notice a failure.
            try
            {
                var response = client.Send<OnlineLicenseResponse>("POST", url.ToString(), request);
                message = response.Message;
                
            }
            catch (Exception e)
            {
                message = "An exception occurred while calling.\r\n" + e.Message;
              
            }
        }

        /// <summary>
        /// Sends -1 as ProcessId, not a caller-supplied process id. The request is a DELETE with a
        /// body on the base "OnlineLicenses" route.
        /// </summary>
        public void RemoveOlineLicense(Guid LicenseId)
        {
            LicenseRenewalRequest request = new LicenseRenewalRequest
            {
                LicenseId = LicenseId,
                ProcessId = -1
            };
            var url = client.CreateURLBuilder("api/7X/OnlineLicenses");
            client.Send("DELETE", url.ToString(), request);
        }

        /// <summary>
        /// The V2 removal identifies the license by the license id plus the key, not by a process
        /// id. It uses the "OnlineLicenses/V2" route with a DELETE.
        /// </summary>
        public void RemoveOlineLicense(Guid LicenseId, string key)
        {
            LicenseDeleteRequest request = new LicenseDeleteRequest
            {
                LicenseId = LicenseId,
                Key = key
            };
            var url = client.CreateURLBuilder("api/7X/OnlineLicenses/V2");
            client.Send("DELETE", url.ToString(), request);
        }
        /// <summary>
        /// İstek gönderenin aynı kullanıcı ve IP'den deonlineLicense tablosunda bekleyen bir kaydının
        /// bulunup bulunamadığına bakar.
        /// Eğer bulunursa bu kaydı siler. Eğer aynı şekilde bir hareketsiz sertifika varsa (yani 15
        /// dakikalık hareketi görünmüyorsa) bunu da siler.
        /// Böylece yeniden programa giriş yapmasını sağlar.
        /// </summary>
        public bool TryReleaseMyOldLicense(LicenseReleaseRequest request)
        {
            // Returns the server's boolean answer directly.
            var url = client.CreateURLBuilder("api/7X/OnlineLicenses/TryReleaseMyOldLicense");
            return client.Send<bool>("POST", url.ToString(), request);
        }

        /// <summary>
        /// LicenseId defaults to null and is always added to the query. How a null value appears in
        /// the URL depends on UrlQuery.
        /// </summary>
        public List<OnlineLicenseInfo> GetOnlineLicenses(Guid? LicenseId = null)
        {
            UrlQuery q = new UrlQuery();
            q.Add("licenseId", LicenseId);
            var url = client.CreateURLBuilder("api/7X/OnlineLicenses", q);
            return client.Send<List<OnlineLicenseInfo>>("GET", url.ToString());
        }

        /// <summary>
        /// Filters by key serial through the "keyserial" query parameter on the V2 route, not by
        /// license id.
        /// </summary>
        public List<OnlineLicenseInfo> GetOnlineLicenses(string keyserial)
        {
            UrlQuery q = new UrlQuery();
            q.Add("keyserial", keyserial);
            var url = client.CreateURLBuilder("api/7X/OnlineLicenses/V2", q);
            return client.Send<List<OnlineLicenseInfo>>("GET", url.ToString());
        }

        /// <summary>
        /// Same keyserial query as the V2 listing, but the "WithInstances" route returns the richer
        /// OnlineLicenseInfoWithInstances items.
        /// </summary>
        public List<OnlineLicenseInfoWithInstances> GetOnlineLicensesWithInstances(string keyserial)
        {
            UrlQuery q = new UrlQuery();
            q.Add("keyserial", keyserial);
            var url = client.CreateURLBuilder("api/7X/OnlineLicenses/WithInstances", q);
            return client.Send<List<OnlineLicenseInfoWithInstances>>("GET", url.ToString());
        }

        /// <summary>
        /// Lists the instances under one license, selected by the "licenseId" query parameter.
        /// </summary>
        public List<OnlineLicenseInstance> GetOnlineLicenseInstances(Guid LicenseId)
        {
            UrlQuery q = new UrlQuery();
            q.Add("licenseId", LicenseId);
            var url = client.CreateURLBuilder("api/7X/OnlineLicenses/Instances", q);
            return client.Send<List<OnlineLicenseInstance>>("GET", url.ToString());
        }

        /// <summary>
        /// Posts to the V2 login route and returns the server's login response.
        /// </summary>
        public UserLoginResponseV2 UserLogin(UserLoginRequestV2 request)
        {
            var url = client.CreateURLBuilder("api/7X/CloudLogin/V2");
            return client.Send<UserLoginResponseV2>("POST", url.ToString(), request);
        }

        /// <summary>
        /// Reports the chosen cloud database. LocalDatabaseSelected below differs only in its route
        /// and its request type. Neither reads a result.
        /// </summary>
        public void DatabaseSelected (UserDBSelectionRequest request)
        {
            var url = client.CreateURLBuilder("api/7X/CloudLogin/dbselected");
            client.Send("POST", url.ToString(), request);
        }

        public void LocalDatabaseSelected(LocalDBSelectionRequest request)
        {
            var url = client.CreateURLBuilder("api/7X/CloudLogin/localdbselected");
            client.Send("POST", url.ToString(), request);
        }

        /// <summary>
        /// dbId is an int placed directly in the path, for example 42 produces
        /// "CloudLogin/dbinfo/42".
        /// </summary>
        public UserDBSelectionResponse GetDatabaseSelectionInfo(int dbId)
        {
            var url = client.CreateURLBuilder($"api/7X/CloudLogin/dbinfo/{dbId}");
            return client.Send<UserDBSelectionResponse>("GET", url.ToString());
        }

        /// <summary>
        /// Uses a different path segment from GetDatabaseSelectionInfo and returns SelectedDBInfo
        /// rather than UserDBSelectionResponse.
        /// </summary>
        public SelectedDBInfo GetSelectedDatabaseInfo(int dbId)
        {
            var url = client.CreateURLBuilder($"api/7X/CloudLogin/SelectedDatabaseInfo/{dbId}");
            return client.Send<SelectedDBInfo>("GET", url.ToString());
        }

        /// <summary>
        /// Posts the demo request, which carries only a SystemType, and returns the
        /// AvailableDatabase that the server grants.
        /// </summary>
        public AvailableDatabase GrantDemoAccess(DemoAccessRequest request)
        {
            var url = client.CreateURLBuilder("api/7X/DemoAccess");
            return client.Send<AvailableDatabase>("POST", url.ToString(), request);
        }

        /// <summary>
        /// The whole call, URL building included, sits in a try block that swallows every
        /// exception, so logout never throws to the caller.
        /// </summary>
        public void UserLogout(UserLogoutRequest request)
        {
            try
            {
                var url = client.CreateURLBuilder("api/7X/CloudLogin");
                client.Send("DELETE", url.ToString(), request);
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Reads the current user from the "CloudUserToken" route.
        /// </summary>
        public CloudUser GetCurrentUser()
        {
            var url = client.CreateURLBuilder("api/7X/CloudUserToken");
            return client.Send<CloudUser>("GET", url.ToString());
        }
        /// <summary>
        /// Shares the "CloudLogin" route with UserLogout. The PUT verb and the
        /// CloudUserUpdateRequest body are what make it an edit.
        /// </summary>
        public void EditCurrentUser(CloudUserUpdateRequest request)
        {
            var url = client.CreateURLBuilder("api/7X/CloudLogin");
            client.Send("PUT", url.ToString(),request);
        }

        /// <summary>
        /// The key is joined into the path by plain string concatenation, so it becomes a path
        /// segment exactly as given.
        /// </summary>
        public List<CloudUserInfo> GetUsers(string key)
        {
            var url =client.CreateURLBuilder("api/7X/CloudKeyUsers/"+ key);
            return client.Send<List<CloudUserInfo>>("GET", url.ToString());
        }

        public CloudUserInfo GetUser(string key, int UserId)
        {
            var url = client.CreateURLBuilder($"api/7X/CloudKeyUsers/{key}/{UserId}");
            return client.Send<CloudUserInfo>("GET", url.ToString());
        }

        /// <summary>
        /// The key and user id go in the path while the three access flags go in the body. Send is
        /// typed to CloudUserInfo, but the result is discarded.
        /// </summary>
        public void AddUser(string key, int UserId, bool IsAdmin, bool LoginDisabled, bool IsDBAdmin)
        {
            
            CloudUserAccessToKey req = new CloudUserAccessToKey
            {
                IsAdmin = IsAdmin,
                LoginDisabled = LoginDisabled,
                IsDBAdmin = IsDBAdmin
            };
            var url = client.CreateURLBuilder($"api/7X/CloudKeyUsers/{key}/{UserId}");
            client.Send<CloudUserInfo>("POST", url.ToString(), req);

        }
        /// <summary>
        /// Builds the same CloudUserAccessToKey body as AddUser and sends it to the same URL. Only
        /// the verb differs: PUT here, POST there.
        /// </summary>
        public void EditUser(string key, int UserId, bool IsAdmin , bool LoginDisabled, bool IsDBAdmin)
        {
            CloudUserAccessToKey req = new CloudUserAccessToKey
            {
                IsAdmin = IsAdmin,
                LoginDisabled = LoginDisabled,
                IsDBAdmin = IsDBAdmin
            };
            var url = client.CreateURLBuilder($"api/7X/CloudKeyUsers/{key}/{UserId}");
            client.Send<CloudUserInfo>("PUT", url.ToString(), req);
        }

        /// <summary>
        /// Removes the user's access to the key with a DELETE that has no body, using the same key
        /// and user path as AddUser and EditUser.
        /// </summary>
        public void DeleteUser(string key, int UserId)
        {
            var url = client.CreateURLBuilder($"api/7X/CloudKeyUsers/{key}/{UserId}");
            client.Send("DELETE", url.ToString());
        }

        /// <summary>
        /// Returns the roles of every user for the database, while GetUserRoles narrows the result
        /// to one user id.
        /// </summary>
        public List<CloudUserRoles> GetUsersRoles(int dbid)
        {
            var url = client.CreateURLBuilder($"api/7X/CloudUserRoles/{dbid}");
            return client.Send<List<CloudUserRoles>>("GET", url.ToString());
        }

        /// <summary>
        /// Get user roles for a specific database
        /// </summary>
        public CloudUserRoles GetUserRoles(int dbid, int userid)
        {
            var url = client.CreateURLBuilder($"api/7X/CloudUserRoles/{dbid}/{userid}");
            return client.Send<CloudUserRoles>("GET", url.ToString());
        }

        /// <summary>
        /// Edit user roles for a specific database
        /// </summary>
        public void EditUserRoles(int dbid, int userid, List<Role> roles)
        {
            // The roles list itself is the PUT body, and the user is chosen by the path.
            var url = client.CreateURLBuilder($"api/7X/CloudUserRoles/{dbid}/{userid}");
            client.Send("PUT", url.ToString(), roles);
        }

        /// <summary>
        /// Updates roles for many users in one PUT. The body is the full list of CloudUserRoles for
        /// the database.
        /// </summary>
        public void EditUsersRoles(int dbid, List<CloudUserRoles> userRoles)
        {
            var url = client.CreateURLBuilder($"api/7X/CloudUserRoles/{dbid}");
            client.Send("PUT", url.ToString(), userRoles);
        }

        /// <summary>
        /// Both dates are optional and are always added as "startDate" and "endDate" query
        /// parameters.
        /// </summary>
        public List<CloudDBLogInfo> GetCloudDBLogInfo(DateTime? startDate, DateTime? endDate)
        {
            UrlQuery q = new UrlQuery();
            q.Add("startDate", startDate);
            q.Add("endDate", endDate);
            var url = client.CreateURLBuilder("api/7X/CloudLogin/Log", q);
            return client.Send<List<CloudDBLogInfo>>("GET", url.ToString());
        }
        /// <summary>
        /// Email 
        /// </summary>
        /// <param name="email">Email value for searching. Pass null for get All users</param>
        public List<CloudUserLoginInfo> GetCloudUsersInfo(string email)
        {
            var q = new UrlQuery();
            q.Add("email", email);
            var url = client.CreateURLBuilder("api/7X/CloudUser", q);

            return client.Send<List<CloudUserLoginInfo>>("GET", url.ToString());
        }

        /// <summary>
        /// Uses the same "CloudUser" route as the email search, but as a POST whose body is the id
        /// list.
        /// </summary>
        public List<CloudUserLoginInfo> GetCloudUsersInfo(IEnumerable<int> usersIdList)
        {
            var url = client.CreateURLBuilder("api/7X/CloudUser");

            return client.Send<List<CloudUserLoginInfo>>("POST", url.ToString(), usersIdList);
        }

        /// <summary>
        /// Lists databases with a GET on the collection route. The other database methods add a
        /// dbid path segment.
        /// </summary>
        public List<CloudDatabaseInfo> GetCloudDatabases()
        {
            var url = client.CreateURLBuilder("api/7X/CloudDatabases");
            return client.Send<List<CloudDatabaseInfo>>("GET", url.ToString());
        }

        public CloudDatabaseInfo GetCloudDatabase(int dbid)
        {
            var url = client.CreateURLBuilder($"api/7X/CloudDatabases/{dbid}");
            return client.Send<CloudDatabaseInfo>("GET", url.ToString());
        }

        /// <summary>
        /// Veritabanının status'ünü günceller!
        /// </summary>
        public void UpdateCloudDatabase (int dbid, CloudDatabaseUpdateRequest request)
        {
            // Sends the update as a PUT on the database's own path.
            var url = client.CreateURLBuilder($"api/7X/CloudDatabases/{dbid}");
            client.Send("PUT", url.ToString(), request);
        }

        /// <summary>
        /// Veritabanının yedek ayarlarını ve sonuncu yedek işleminin tarihini günceller!
        /// </summary>
        public void UpdateCloudDatabaseBackupSettings (int dbid, CloudDatabaseBackupUpdateRequest request)
        {
            // Unlike the status update, the backup settings go by POST to a "backupsettings"
            // sub-path.
            var url = client.CreateURLBuilder($"api/7X/CloudDatabases/{dbid}/backupsettings");
            client.Send("POST", url.ToString(), request);
        }
        public void DeleteCloudDatabase(int dbid)
        {
            // A DELETE on the database's path, with no body.
            var s = client.CreateURLBuilder($"api/7X/CloudDatabases/{dbid}");
            client.Send("DELETE", s.ToString());
        }

        /// <summary>
        /// Yapılan bir veritabanı yedeğini çakışmaların giderilmesi hizmetine gönderir!
        /// </summary>
        public void CloudDatabaseBackUpCreated(int dbid)
        {
            // A POST with no body. The database id in the path is the only input.
            var url = client.CreateURLBuilder($"api/7X/CloudDatabases/{dbid}/backup");
            client.Send("POST", url.ToString());
        }
        /// <summary>
        /// Veritabanın son yedeğini çakışmaların giderilmesi hizmetinden siler!
        /// </summary>
        public void CloudDatabaseBackUpDeleted(int dbid)
        {
            // Also a bodiless POST, to the "clearbackup" sub-path.
            var url = client.CreateURLBuilder($"api/7X/CloudDatabases/{dbid}/clearbackup");
            client.Send("POST", url.ToString());
        }
        /// <summary>
        /// Veritabanına log kaydı ekler
        /// </summary>
        public void AddCloudDatabaseLog(int dbid, CloudDBLogCreationRequest request)
        {
            // Posts a CloudDBLogCreationRequest, an action plus a description, to the database's
            // "addlog" sub-path.
            var url = client.CreateURLBuilder($"api/7X/CloudDatabases/{dbid}/addlog");
            client.Send("POST", url.ToString(), request);
        }
            
        /// <summary>
        /// Sends the candidate name as the "dbName" query parameter and returns the server's string
        /// answer.
        /// </summary>
        public string CheckCloudDatabaseName(string dbName)
        {
            var q = new UrlQuery();
            q.Add("dbName", dbName);
            var url = client.CreateURLBuilder("api/7X/DatabaseManager/CheckDatabaseName", q);
            return client.Send<string>("GET", url.ToString());
        }

        public DatabaseReservationResponse ReserveCloudDatabase(DatabaseReservationRequest request)
        {
            var url = client.CreateURLBuilder("/api/7X/DatabaseManager/ReserveDatabase");
            return client.Send<DatabaseReservationResponse>("POST", url.ToString(), request);
        }

        /// <summary>
        /// The key is sent as the "serial" query parameter together with the localization number.
        /// </summary>
        public CloudKey GetCloudKey (string key, int localization)
        {
            var q = new UrlQuery();
            q.Add("serial", key);
            q.Add("localization", localization);
            var url = client.CreateURLBuilder("api/7X/CloudKey", q);
            return client.Send<CloudKey>("GET", url.ToString());
        }

        /// <summary>
        /// Returns the customer's base data plus its Keys list, as defined by CustomerInfo.
        /// </summary>
        public CustomerInfo GetCustomerInfo(int id)
        {
            var url = client.CreateURLBuilder($"api/7X/Customer/{id}");
            return client.Send<CustomerInfo>("GET", url.ToString());
        }
        /// <summary>
        /// Asks whether the calling user owns the customer. The answer is read as a bool.
        /// </summary>
        public bool IsMeOwnerForCustomer(int id)
        {
            var url = client.CreateURLBuilder($"api/7X/CustomerOwner/{id}/mystatus");
            return client.Send<bool>("GET", url.ToString());
        }
        /// <summary>
        /// Returns only owner ids from the Customer route. GetCustomerOwnersEx returns full
        /// CloudUser objects from the CustomerOwner route.
        /// </summary>
        public List<int> GetCustomerOwners(int id)
        {
            var url = client.CreateURLBuilder($"api/7X/Customer/{id}/owners");
            return client.Send<List<int>>("GET", url.ToString());
        }

        /// <summary>
        /// Lists the customers owned by the caller, returning only the CustomerBase fields.
        /// </summary>
        public List <CustomerBase> GetCustomersOwnedByMe()
        {
            var url = client.CreateURLBuilder("api/7X/Customer/owned");
            return client.Send<List<CustomerBase>>("GET", url.ToString());
        }

        public List<CloudUser> GetCustomerOwnersEx(int id)
        {
            var url = client.CreateURLBuilder($"api/7X/CustomerOwner/{id}");
            return client.Send<List<CloudUser>>("GET", url.ToString());
        }

        /// <summary>
        /// Takes no key, so the server decides which contract the balance belongs to. The overload
        /// below names the key in the path.
        /// </summary>
        public ContractBalance GetContractBalance()
        {
            var url = client.CreateURLBuilder("api/7X/Contract/balance");
            return client.Send<ContractBalance>("GET", url.ToString());
        }
       
        public ContractBalance GetContractBalance(string key)
        {
            // The key is concatenated onto "Contract/owner/balance/" as the final path segment.
            var url = client.CreateURLBuilder("api/7X/Contract/owner/balance/" +key);
            return client.Send<ContractBalance>("GET", url.ToString());
        }

         /// <summary>
         /// The short is cast to int before it is added as the "applicationType" query value.
         /// </summary>
         public PaymentDetails GetPaymentDetails(short applicationType)
        {
            UrlQuery q = new UrlQuery();
            q.Add("applicationType", (int)applicationType);
            var url = client.CreateURLBuilder("api/7X/Contract/paymentDetails", q);
            return client.Send<PaymentDetails>("GET", url.ToString());
        }
        /// <summary>
        /// Posts the call record, with its tax code, bank code, operation and count, and reads no
        /// result.
        /// </summary>
        public void RegisterIBCall(IBCallRequest callRequest)
        {
            var url = client.CreateURLBuilder("api/7X/IB");
            client.Send("POST", url.ToString(), callRequest);
        }


        /// <summary>
        /// Posts the offline database details and returns the server's OfflineDBInfoResponse.
        /// </summary>
        public OfflineDBInfoResponse StoreOfflineDBInfo(OfflineDBInfoRequest request)
        {
            var url = client.CreateURLBuilder("api/7X/OfflineDBInfo");
            return client.Send<OfflineDBInfoResponse>("POST", url.ToString(), request);
        }

        /// <summary>
        /// Banka banka dökümantasyon takip..
        /// </summary>
        public void RegisterBankDocs(BankDocsRequest bankDocs)
        {
            // Posts to a sub-route of the same "IB" route used by RegisterIBCall.
            var url = client.CreateURLBuilder("api/7X/IB/BankDocs");
            client.Send("POST", url.ToString(), bankDocs);
        }

        /// <summary>
        /// Lists the API keys of one database. Each item carries a SecretHint, not the secret
        /// itself.
        /// </summary>
        public List<CloudPublicApiKeyInfo> GetCloudPublicApiKeys(int dbid)
        {
            var url = client.CreateURLBuilder($"api/7X/CloudPublicApiKeys/{dbid}");
            return client.Send<List<CloudPublicApiKeyInfo>>("GET", url.ToString());
        }

        /// <summary>
        /// Add ne api key
        /// </summary>
        public CloudPublicApiKeyCreationResponse AddCloudPublicApiKey(CloudPublicApiKeyCreationRequest request)
        {
            // The returned response holds the new key's Id and its Secret. Apart from
            // GenerateNewSecretForCloudPublicApiKey, this is the only place in this file where a
            // full secret comes back.
            var url = client.CreateURLBuilder("api/7X/CloudPublicApiKeys");
            return client.Send<CloudPublicApiKeyCreationResponse>("POST", url.ToString(), request);
        }
       
        /// <summary>
        /// User, Desription ve Enabled için güncelleme...
        /// </summary>
        public void EditCloudPublicApiKey(CloudApiKeyUpdateRequest request)
        {
            var url = client.CreateURLBuilder("api/7X/CloudPublicApiKeys");
            // Sends the update as a PUT on the collection route. The Id inside the body selects
            // which key to update.
            client.Send("PUT", url.ToString(), request);
        }

        /// <summary>
        /// A bodiless POST that returns the new secret as a string.
        /// </summary>
        public string GenerateNewSecretForCloudPublicApiKey(int apikeyId)
        {
            var url = client.CreateURLBuilder($"api/7X/CloudPublicApiKeys/GenerateNewSecret/{apikeyId}");
            return client.Send<string>("POST", url.ToString());
        }

        public void DeleteCloudPublicApiKey(int apikeyId)
        {
            var url = client.CreateURLBuilder($"api/7X/CloudPublicApiKeys/{apikeyId}");
            // Send is typed to string here, but the returned value is not used.
            client.Send<string>("DELETE", url.ToString());
        }

    }
    /// <summary>
    /// Body for AddCloudDatabaseLog. The action is the CloudDBLogAction enum, while CloudDBLogInfo
    /// reports Action as an Int16.
    /// </summary>
    public class CloudDBLogCreationRequest
    {
        public CloudDBLogAction Action { get; set; }
        public string Description { get; set; }
    }

    /// <summary>
    /// One row returned by GetCloudDBLogInfo. The database, key and user ids are nullable, so a row
    /// can exist without them.
    /// </summary>
    public class CloudDBLogInfo
    {
        public int LogId { get; set; }
        public int? DBId { get; set; }
        public string DBName { get; set; }
        public string DBCaption { get; set; }
        public int? KeyId { get; set; }
        public string KeyCode { get; set; }
        public string KeyName { get; set; }
        public int? UserId { get; set; }
        public string UserName { get; set; }
        public Int16 Action { get; set; }
        public string Description { get; set; }
        public DateTime Date { get; set; }
        public int ProcessId { get; set; }
        public string Station { get; set; }
        public string IPAddress { get; set; }
    }

    /// <summary>
    /// Item returned by GetCloudPublicApiKeys. It exposes only a SecretHint, never the full secret.
    /// </summary>
    public class CloudPublicApiKeyInfo
    {
        public int Id { get; set; }
        public string Description { get; set; }
        public string SecretHint { get; set; }
        public bool IsEnabled { get; set; }
        public int UserID { get; set; }
        public string UserName { get; set; }
        public ApiType ApiType { get; set; }
    }

    /// <summary>
    /// Body for AddCloudPublicApiKey. It names the database, the owning user, the description, the
    /// enabled state and the ApiType.
    /// </summary>
    public class CloudPublicApiKeyCreationRequest
    {
        public int DbId { get; set; }
        public int UserID { get; set; }
        public string Description { get; set; }
        public bool IsEnabled { get; set; }
        public ApiType ApiType { get; set; }
    }

    /// <summary>
    /// Reply to AddCloudPublicApiKey, with the new key's Id and its Secret.
    /// </summary>
    public class CloudPublicApiKeyCreationResponse
    {
        public int Id { get; set; }
        public string Secret { get; set; }
    }

    /// <summary>
    /// Body for EditCloudPublicApiKey. It has no DbId or ApiType, so an update through this type
    /// cannot change either.
    /// </summary>
    public class CloudApiKeyUpdateRequest
    {
        public int Id { get; set; }
        public int UserID { get; set; }
        public string Description { get; set; }
        public bool IsEnabled { get; set; }
    }

    /// <summary>
    /// Balance view returned by both GetContractBalance overloads. The end date, support days,
    /// balance and next payment are nullable, so the server may omit them.
    /// </summary>
    public class ContractBalance
    {
        public string Key { get; set; }
        public string Contract { get; set; }
        public string Name { get; set; }
        public Int16 Application { get; set; }
        public DateTime? ContractEndDate { get; set; }
        public int? RemainingSupportDays { get; set; }
        public decimal? Balance { get; set; }
        public decimal? NextPayment { get; set; }
    }

    /// <summary>
    /// Minimal customer record returned by GetCustomersOwnedByMe. CustomerInfo extends it.
    /// </summary>
    public class CustomerBase
    {
        public int CustomerId { get; set; }
        public string Name { get; set; }
        public string TaxCode { get; set; }
    }

    /// <summary>
    /// Adds the customer's key list to the base fields. It is returned by GetCustomerInfo.
    /// </summary>
    public class CustomerInfo : CustomerBase
    {
        public List<KeyInfo> Keys { get; set; }
    }

    /// <summary>
    /// Body for ReserveCloudDatabase, carrying the key, the chosen name and caption, PSMode and
    /// AppService.
    /// </summary>
    public class DatabaseReservationRequest
    {
        public string Key { get; set; }
        
        /// <summary>
        /// Seçilen dbname
        /// </summary>
        public string DbName { get; set; }
        
        /// <summary>
        /// Seçilen Caption
        /// </summary>
        public string Caption { get; set; }
        
        public bool PSMode { get; set; }
        
        public string AppService { get; set; }
    }

    /// <summary>
    /// Reservation result, with the assigned DbId, the server, the edge service and a suggested
    /// template.
    /// </summary>
    public class DatabaseReservationResponse
    {
        public int DbId { get; set; }
        public string DbName { get; set; }
        public string Caption { get; set; }
        public int ServerId { get; set; }
        public string ServerName { get; set; }
        public string EdgeService { get; set; }
        public string SuggestedTemplate { get; set; }
    }

    /// <summary>
    /// Body for GrantDemoAccess, which carries only the system type.
    /// </summary>
    public class DemoAccessRequest
    {
        public SystemType System { get; set; }
    }

    /// <summary>
    /// Body built by SendInfo. Data holds whatever object the caller passes, and it is serialized
    /// as is.
    /// </summary>
    public class GeneralInfo
    {
        public string Category { get; set; }
        public Object Data { get; set; }
    }

    /// <summary>
    /// Body for RegisterIBCall.
    /// </summary>
    public class IBCallRequest
    {
        public string TaxCode { get; set; }
        public string BankCode { get; set; }
        public IBOperation Op { get; set; }
        public int Count { get; set; }
    }

    /// <summary>
    /// Body for RegisterBankDocs.
    /// </summary>
    public class BankDocsRequest
    {
        public string TaxCode { get; set; }
        /// <summary>
        /// Date is written and read through OnlyDateConverter, not Newtonsoft's default DateTime
        /// handling.
        /// </summary>
        [JsonConverter(typeof(OnlyDateConverter))]
        public DateTime Date { get; set; }
        public string BankCode { get; set; }
        public Int16 DocType { get; set; }
        public Int32 Count { get; set; }
    }

    /// <summary>
    /// Body for RegisterKey.
    /// </summary>
    public class KeyRegistrationRequest
    {
        public string KeySerialNumber { get; set; }
        public string KeyInfo { get; set; }
        public Int16 Localization { get; set; }
        public Int16 Application { get; set; }
    }

    /// <summary>
    /// Has no access modifier, so it is internal. RenewOnlineLicense, FreeOnlineLicense and the
    /// single-argument RemoveOlineLicense use it as their body.
    /// </summary>
    class LicenseRenewalRequest
    {
        public Guid LicenseId { get; set; }
        public Int32 ProcessId { get; set; }
    }

    /// <summary>
    /// Body for the key-based RemoveOlineLicense overload.
    /// </summary>
    public class LicenseDeleteRequest
    {
        public Guid LicenseId { get; set; }
        public string Key { get; set; }
    }

    /// <summary>
    /// Body for TryReleaseMyOldLicense, carrying the key, database and workstation.
    /// </summary>
    public class LicenseReleaseRequest
    {
        public string Key { get; set; }
        public string Database { get; set; }
        public string WorkStaition { get; set; }
    }
}
