/*
 * Client for the administrative edge API. Each method builds a path under api/Admin (or api/DB)
 * plus query values, sends it through the inherited Send with a Bearer token header, and returns
 * the deserialized body. File operations name their target by a key and a file name, backup
 * listings filter by extension or server id, and the database methods list or end connections.
 * Three job route groups are built lazily around this same instance, so they share its address and
 * token.
 */
using QuataVik.Cloud.Client.Edge;
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using QuataVik.Cloud.Client.AdminEdge;

namespace QuataVik.Cloud.Client
{
    public class EdgeAdminClient : RESTClient, IDisposable
    {
        /// <summary>
        /// The argument order is address then token, the reverse of CloudClient's (token, address)
        /// constructor.
        /// </summary>
        public EdgeAdminClient(string baseAddress, string token)
        {
            this.BaseAddress = baseAddress;
            this.Token = token;
        }

        protected override void OnCreateRequestHeader(HttpWebRequest request)
        {
            // The token goes out as a "Bearer <token>" Authorization header; a null or empty token
            // sends no auth header at all.
            if (!string.IsNullOrEmpty(this.Token))
                request.Headers.Add("Authorization", "Bearer " + this.Token);
        }

        public List<BackupInfo> GetBackupsInfo(string extension, string key = "", string fileName = "")
        {
            var urlQuery = new UrlQuery();
            urlQuery.Add("fileName", fileName);
            urlQuery.Add("key", key);
            // The extension is appended to the path as given and becomes its last segment, e.g.
            // "bak" gives api/Admin/Backups/bak.
            StringBuilder uriBuilder = CreateURLBuilder("api/Admin/Backups/" + extension, urlQuery);
            return Send<List<BackupInfo>>(HttpConstants.Get, uriBuilder.ToString(), null);
        }

        public List<BackupInfoEx> GetBackupsInfoEx(int serverId, string key = "", string fileName = "")
        {
            var urlQuery = new UrlQuery();
            // serverId is a query value here, whereas CalculateDBSizes puts the server id in the
            // path.
            urlQuery.Add("serverId", serverId);
            urlQuery.Add("key", key);
            urlQuery.Add("fileName", fileName);
            StringBuilder uriBuilder = CreateURLBuilder("api/Admin/Backups/ByApplication", urlQuery);
            return Send<List<BackupInfoEx>>(HttpConstants.Get, uriBuilder.ToString(), null);
        }
        public List<DBSize> CalculateDBSizes(int serverId, TimeSpan? timeout = null)
        {
            var uri = CreateURLBuilder($"api/DB/Server/{serverId}/sizeinfo");
            // The timeout is passed on to Send; leaving it null defers to whatever that overload
            // does without one.
            return Send<List<DBSize>>(HttpConstants.Get, uri.ToString(), null, timeout);
        }

        public List<DBConnectionInfo> GetDBConnections(string dbName)
        {
            var urlQuery = new UrlQuery();
            urlQuery.Add("dbName", dbName);
            StringBuilder uriBuilder = CreateURLBuilder("api/Admin/DB/Connection", urlQuery);
            return Send<List<DBConnectionInfo>>(HttpConstants.Get, uriBuilder.ToString(), null);
        }
        public void KillDBConnection(string dbName, int spId)
        {
            // The database name and process id travel in the body of a DELETE, not in the URL.
            KillDBConnectionRequest request = new KillDBConnectionRequest
            {
                Database = dbName,
                SPID=spId
            };
            StringBuilder uriBuilder = CreateURLBuilder("api/Admin/DB/Connection");
            Send(HttpConstants.Delete, uriBuilder.ToString(), request);
        }

        public void DeleteFile(string key, string fileName)
        {
            var urlQuery1 = new UrlQuery();
            urlQuery1.Add("fileName", fileName);
            urlQuery1.Add("key", key);
            // Key and file name both go in the query; the body is null.
            StringBuilder urlBuilder = CreateURLBuilder("api/Admin/Files", urlQuery1);
            Send(HttpConstants.Delete, urlBuilder.ToString(), null);
        }
        public long GetFileStreamLength(string key, string fileName)
        {
            var urlQueryFileLength = new UrlQuery();
            urlQueryFileLength.Add("fileName", fileName);
            urlQueryFileLength.Add("key", key);
            StringBuilder urlLengthBuilder = CreateURLBuilder("api/Admin/Files/StreamLength", urlQueryFileLength);
            // The server's answer is read as a long, so lengths above the int range of about 2.1
            // billion fit.
            return Send<long>(HttpConstants.Get, urlLengthBuilder.ToString(), null);
        }
        public DownloadResponse Download(string key, DownloadRequest request)
        {
            var urlQuery1 = new UrlQuery();
            urlQuery1.Add("key", key);
            StringBuilder urlBuilder = CreateURLBuilder("api/Admin/Files/Download", urlQuery1);
            // The key travels in the query while the request object is posted as the body, and the
            // server's DownloadResponse is returned.
            return Send<DownloadResponse>(HttpConstants.Post, urlBuilder.ToString(), request);
        }
        public void Upload(string key, UploadRequest request)
        {
            var urlQuery1 = new UrlQuery();
            urlQuery1.Add("key", key);
            StringBuilder urlBuilder = CreateURLBuilder("api/Admin/Files/Upload", urlQuery1);
            // Same split as Download, with the key in the query and the payload in the body; the
            // non-generic Send returns nothing to the caller.
            Send(HttpConstants.Post, urlBuilder.ToString(), request);
        }

        public string DatabasePath()
        {
            StringBuilder uriBuilder = CreateURLBuilder("api/Admin/Files/database/path");
            return Send<string>(HttpConstants.Get, uriBuilder.ToString(), null);
        }
        public string BackupPath()
        {
            StringBuilder uriBuilder = CreateURLBuilder("api/Admin/Files/backup/path");
            return Send<string>(HttpConstants.Get, uriBuilder.ToString(), null);
        }
        public void CreateDatabaseDirectory(string dir)
        {
            // dir is concatenated into the path without escaping in this method.
            StringBuilder uriBuilder = CreateURLBuilder("api/Admin/Files/database/createdir/" + dir);
            Send(HttpConstants.Post, uriBuilder.ToString(), null);
        }
        public void CreateBackupDirectory(string dir)
        {
            StringBuilder uriBuilder = CreateURLBuilder("api/Admin/Files/backup/createdir/" + dir);
            Send(HttpConstants.Post, uriBuilder.ToString(), null);
        }

        public Guid InvokeCompression(CompressionRequest request)
        {
            StringBuilder uriBuilder = CreateURLBuilder("api/Admin/Files/Compress");
            // Returns a Guid, the same type GetProgress takes as its task id.
            return Send<Guid>(HttpConstants.Post, uriBuilder.ToString(), request);
        }
        public DecompressionResponse InvokeDecompression(string fileName, string key)
        {
            var urlQuery1 = new UrlQuery();
            urlQuery1.Add("fileName", fileName);
            urlQuery1.Add("key", key);
            StringBuilder uriBuilder = CreateURLBuilder("api/Admin/Files/Decompress", urlQuery1);
            // Posts with a null body; the file name and key ride in the query.
            return Send<DecompressionResponse>(HttpConstants.Post, uriBuilder.ToString(), null);
        }
        public short GetProgress(Guid taskId)
        {
            var urlQuery1 = new UrlQuery();
            urlQuery1.Add("taskId", taskId);
            StringBuilder uriBuilder = CreateURLBuilder("api/Admin/Files/Progress", urlQuery1);
            // Progress is read as a short, so the server's value must fit in 16 bits.
            return Send<short>(HttpConstants.Get, uriBuilder.ToString(), null);
        }
        private AdminEdge.DatabaseBackupJobRoutes databaseBackupJob;


        /// <summary>
        /// Uses the AdminEdge variant of the backup job routes, built once around this client so it
        /// sends the same Bearer header.
        /// </summary>
        public AdminEdge.DatabaseBackupJobRoutes DatabaseBackupJob
        {
            get
            {
                if (databaseBackupJob == null)
                    databaseBackupJob = new AdminEdge.DatabaseBackupJobRoutes(this);
                return databaseBackupJob;
            }
        }

        private AdminEdge.DatabaseRestoreJobRoutes databaseRestoreJob;


        public AdminEdge.DatabaseRestoreJobRoutes DatabaseRestoreJob
        {

            get
            {
                if (databaseRestoreJob == null)
                    databaseRestoreJob = new AdminEdge.DatabaseRestoreJobRoutes(this);
                return databaseRestoreJob;
            }
        }

        private AdminEdge.DatabaseCreateJobRoutes databaseCreateJob;
		
        public AdminEdge.DatabaseCreateJobRoutes DatabaseCreateJob
        {
            get
            {
                if (databaseCreateJob == null)
                    databaseCreateJob = new AdminEdge.DatabaseCreateJobRoutes(this);
                return databaseCreateJob;
            }
        }

        /// <summary>
        /// Has no body, so Dispose() and the finalizer release nothing beyond the finalizer
        /// suppression.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }

        ~EdgeAdminClient()
        {
            Dispose(false);
        }
        /// <summary>
        /// Calls Dispose(true) and then suppresses the finalizer, which would otherwise call
        /// Dispose(false) later.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

    }
}
