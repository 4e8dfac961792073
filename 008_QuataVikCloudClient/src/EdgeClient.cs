/*
 * Client for the non-administrative edge API. It sends an apiToken header and, when set, a
 * UserToken header; each method then builds a path under api/ (Files, Backups, DB, APIVersion) and
 * passes it to the inherited Send. Unlike the admin client, file calls carry only a file name and
 * no key. The methods cover version checks, backup listings, file transfer, compression with
 * progress polling, and database sizing, mode, connections and dropping. Three job route groups
 * are created lazily around this instance.
 */
using QuataVik.Cloud.Client.Edge;
using System;
using System.Net;
using System.Text;

namespace QuataVik.Cloud.Client
{
    public class EdgeClient : RESTClient, IDisposable
    {
        public string UserToken { get; set; }
        /// <summary>
        /// All three values are stored as given; a null or empty token or user token just omits its
        /// header.
        /// </summary>
        public EdgeClient(string baseAddress, string token, string usertoken)
        {
            this.BaseAddress = baseAddress;
            this.Token = token;
            this.UserToken = usertoken;
        }

        protected override void OnCreateRequestHeader(HttpWebRequest request)
        {
            // The token always goes in apiToken here, even when it starts with "{", which
            // CloudClient would send as Authorization instead.
            if (!string.IsNullOrEmpty(this.Token))
                request.Headers.Add("apiToken", this.Token);
            if (!string.IsNullOrEmpty(this.UserToken))
                request.Headers.Add("UserToken", this.UserToken);
        }
        
        /// <summary>
        /// Returns the numeric API version, while GetServiceVersion reads the service version as a
        /// string from a sub-route.
        /// </summary>
        public int GetAPIVersion()
        {
            StringBuilder uriBuilder = CreateURLBuilder("api/APIVersion");
            return Send<int>(HttpConstants.Get, uriBuilder.ToString(), null);
        }

        public string GetServiceVersion()
        {
            StringBuilder uriBuilder = CreateURLBuilder("api/APIVersion/Service");
            return Send<string>(HttpConstants.Get, uriBuilder.ToString(), null);
        }

        public System.Collections.Generic.List<BackupInfo> GetBackupsInfo(string extension, string fileName = "")
        {
            var urlQuery = new UrlQuery();
            urlQuery.Add("fileName", fileName);
            // The extension becomes the last path segment, e.g. "bak" gives api/Backups/bak, and
            // the file name is the only query filter.
            StringBuilder uriBuilder = CreateURLBuilder("api/Backups/" + extension, urlQuery);
            return Send<System.Collections.Generic.List<BackupInfo>>(HttpConstants.Get, uriBuilder.ToString(), null);
        }
        public System.Collections.Generic.List<BackupInfoEx> GetBackupsInfoEx(int serverId, string fileName = "")
        {
            var urlQuery = new UrlQuery();
            // serverId and fileName are both query values on the ByApplication route.
            urlQuery.Add("serverId", serverId);
            urlQuery.Add("fileName", fileName);
            StringBuilder uriBuilder = CreateURLBuilder("api/Backups/ByApplication", urlQuery);
            return Send<System.Collections.Generic.List<BackupInfoEx>>(HttpConstants.Get, uriBuilder.ToString(), null);
        }
        public void DeleteFile(string fileName)
        {
            var urlQuery1 = new UrlQuery();
            urlQuery1.Add("fileName", fileName);
            StringBuilder urlBuilder = CreateURLBuilder("api/Files", urlQuery1);
            // A DELETE that carries only the file name, in the query.
            Send(HttpConstants.Delete, urlBuilder.ToString(), null);
        }
        public Guid InvokeCompression(CompressionRequest request)
        {
            StringBuilder uriBuilder = CreateURLBuilder("api/Files/Compress");
            // Returns a Guid of the type GetProgress accepts as its task id.
            return Send<Guid>(HttpConstants.Post, uriBuilder.ToString(), request);
        }
        public DecompressionResponse InvokeDecompression(string fileName)
        {
            var urlQuery1 = new UrlQuery();
            urlQuery1.Add("fileName", fileName);
            StringBuilder uriBuilder = CreateURLBuilder("api/Files/Decompress", urlQuery1);
            // Posts with a null body; the file to decompress is named only in the query.
            return Send<DecompressionResponse>(HttpConstants.Post, uriBuilder.ToString(), null);
        }
        public short GetProgress(Guid taskId)
        {
            var urlQuery1 = new UrlQuery();
            urlQuery1.Add("taskId", taskId);
            StringBuilder uriBuilder = CreateURLBuilder("api/Files/Progress", urlQuery1);
            // Progress is read as a short, so the value must fit in 16 bits.
            return Send<short>(HttpConstants.Get, uriBuilder.ToString(), null);
        }
        public void CreateSubDirectory()
        {
            StringBuilder uriBuilder = CreateURLBuilder("api/Files/SubPath");
            // Takes no arguments and posts no body, so the request carries only the route and the
            // headers.
            Send(HttpConstants.Post, uriBuilder.ToString(), null);
        }

        public long GetFileStreamLength(string fileName)
        {
            var urlQueryFileLength = new UrlQuery();
            urlQueryFileLength.Add("fileName", fileName);
            StringBuilder urlLengthBuilder = CreateURLBuilder("api/Files/StreamLength", urlQueryFileLength);
            // Read as a long, so lengths above the int range fit.
            return Send<long>(HttpConstants.Get, urlLengthBuilder.ToString(), null);
        }
        public DownloadResponse Download(DownloadRequest request)
        {
            StringBuilder urlBuilder = CreateURLBuilder("api/Files/Download");
            // Unlike the admin Download there is no key query value; everything sent is in the
            // posted request and the headers.
            return Send<DownloadResponse>(HttpConstants.Post, urlBuilder.ToString(), request);
        }
        public void Upload(UploadRequest request)
        {
            StringBuilder urlBuilder = CreateURLBuilder("api/Files/Upload");
            // Posts the upload request as the body; the non-generic Send returns nothing to the
            // caller.
            Send(HttpConstants.Post, urlBuilder.ToString(), request);
        }
        public System.Collections.Generic.List<DBSize> CalculateDBSizes(DBListSizeRequest request)
        {
            StringBuilder uri = CreateURLBuilder("api/DB/sizeinfo");
            // Database sizes are requested by POSTing a DBListSizeRequest body, whereas the admin
            // client issues a GET with the server id in the path.
            return Send<System.Collections.Generic.List<DBSize>>(HttpConstants.Post, uri.ToString(), request);
        }
        public void ChangeDBMode(string database, bool isSingleUser)
        {
            // isSingleUser is copied into the request's IsSingleUser flag; the Edge-qualified type
            // name pins the request class to that namespace.
            Edge.DatabaseModeRequest request = new Edge.DatabaseModeRequest
            {
                Database = database,
                IsSingleUser = isSingleUser
            };
            StringBuilder uriBuilder = CreateURLBuilder("api/DB/Mode");
            Send(HttpConstants.Post, uriBuilder.ToString(), request);
        }

        public System.Collections.Generic.List<DBConnectionInfo> GetDBConnections(string dbName)
        {
            var urlQuery = new UrlQuery();
            urlQuery.Add("dbName", dbName);
            StringBuilder uriBuilder = CreateURLBuilder("api/DB/Connection", urlQuery);
            return Send<System.Collections.Generic.List<DBConnectionInfo>>(HttpConstants.Get, uriBuilder.ToString(), null);
        }
        public int GetDBConnectionsCount(string dbName)
        {
            var urlQuery = new UrlQuery();
            urlQuery.Add("dbName", dbName);
            StringBuilder uriBuilder = CreateURLBuilder("api/DB/ConnectionsCount", urlQuery);
            // Same query as GetDBConnections, but it reads back a single int count instead of a
            // list.
            return Send<int>(HttpConstants.Get, uriBuilder.ToString(), null);
        }
        public void KillDBConnection(string dbName, int spId)
        {
            // The database name and process id are sent in the body of the DELETE.
            KillDBConnectionRequest request = new KillDBConnectionRequest
            {
                Database = dbName,
                SPID = spId
            };
            StringBuilder uriBuilder = CreateURLBuilder("api/DB/Connection");
            Send(HttpConstants.Delete, uriBuilder.ToString(), request);
        }
        public void DropDatabase(string dbName)
        {
            // The name is concatenated into the path without escaping in this method, and the call
            // sends no body.
            StringBuilder uriBuilder = CreateURLBuilder("api/DB/DropDatabase/" + dbName);
            Send(HttpConstants.Delete, uriBuilder.ToString(), null);
        }
        private DatabaseBackupJobRoutes databaseBackupJob;

        /// <summary>
        /// These job groups use the Edge namespace types, not the AdminEdge ones that
        /// EdgeAdminClient exposes; each is built once and then reused.
        /// </summary>
        public DatabaseBackupJobRoutes DatabaseBackupJob
        {
            get
            {
                if (databaseBackupJob == null)
                    databaseBackupJob = new DatabaseBackupJobRoutes(this);
                return databaseBackupJob;
            }
        }

        private DatabaseRestoreJobRoutes databaseRestoreJob;

        public DatabaseRestoreJobRoutes DatabaseRestoreJob
        {
            get
            {
                if (databaseRestoreJob == null)
                    databaseRestoreJob = new DatabaseRestoreJobRoutes(this);
                return databaseRestoreJob;
            }
        }

        private DatabaseCreateJobRoutes databaseCreateJob;

        public DatabaseCreateJobRoutes DatabaseCreateJob
        {
            get
            {
                if (databaseCreateJob == null)
                    databaseCreateJob = new DatabaseCreateJobRoutes(this);
                return databaseCreateJob;
            }
        }
        /// <summary>
        /// Empty, so disposing only suppresses finalization.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }

        ~EdgeClient()
        {
            Dispose(false);
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

    }
}
