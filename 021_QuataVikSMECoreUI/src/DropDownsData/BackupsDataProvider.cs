/*
 * Lists cloud backups for the logged-in database by merging two backup listings from the edge
 * service into one set of rows. Execute picks an admin client or a regular client depending on the
 * login mode. From that client it requests a plain listing filtered by backup extension and an
 * extended listing filtered by the current database's server, then maps both into the same DataRow
 * shape. Database captions come from a dictionary of cloud databases keyed by id, and sizes are
 * converted from bytes to megabytes. A single key narrows both requests to one file name, and
 * DataRow.Matched lets callers find a row again by that name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Data;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.Helpers;

namespace QuataVik.SME.Core.UI.DropDownsData
{
    public class BackupsDataProvider : DataProvider<BackupsDataProvider.DataRow, BackupsDataProvider.Param>
    {
        public class DataRow : ExtendableRow, IMatchedUpdateKey
        {
            public int DbId { get; set; }
            public string DbName { get; set; } = "";
            public string DbCaption { get; set; } = "";
            public string DbVersion { get; set; } = "";
            public decimal Size { get; set; }
            public string Comment { get; set; }
            public DateTime DateCreated { get; set; }
            public DateTime TimeCreated { get; set; }
            public string UserName { get; set; } = "";
            public bool IsAutoBackup { get; set; }
            public string FileName { get; set; } = "";
            /// <summary>
            /// Matches a row by file name, the same value Execute accepts as its only key. The key
            /// is cast to string, so a key of any other type throws InvalidCastException.
            /// </summary>
            public bool Matched(object key)
            {
                return (string)key == FileName;
            }
        }

        public class Param
        {
            public string ServiceAddress { get; set; }
        }

        public override string Name => "CloudBackups";

        public BackupsDataProvider() : base(null)
        {
        }

        /// <summary>
        /// DateCreated and TimeCreated hold the same timestamp. The schema formats one as a date
        /// and the other as a time, which gives separate date and time columns.
        /// </summary>
        public override Schema GetSchema()
        {
            Schema schema = new()
            {
                Name = Name,
                Caption = DataProviderTypeSE.Backups.Caption
            };
            List<Column> columns =
            [
                new() { Name = "DbName", Caption = Resources.Database, Source = "DbName" },
                new() { Name = "DbCaption", Caption = Resources.Name, Source = "DbCaption" },
                new() { Name = "Comment", Caption = Resources.Comment, Source = "Comment" },
                new() { Name = "Size", Caption = Resources.SizeMB, Source = "Size", Type = SupportedType.Decimal, Format = DecimalExtension.GetCurrencyFormat(minMagnitude: 16, precision: 2) },
                new() { Name = "DateCreated", Caption = Resources.DateWord, Source = "DateCreated", Type = SupportedType.DateTime, Format = "dd/MM/yy" },
                new() { Name = "TimeCreated", Caption = Resources.Time, Source = "TimeCreated", Type = SupportedType.DateTime, Format = "HH:mm:ss" },
                new() { Name = "UserName", Caption = Resources.UserName, Source = "UserName" },
                new() { Name = "IsAutoBackup", Caption = Resources.System, Source = "IsAutoBackup", Type = SupportedType.Boolean },
            ];
            schema.Columns = columns;
            return schema;
        }

        public override DataProviderResult<DataRow> Execute(Param param, ExecutionSettings settings, List<object> keys = null, bool withoutAccessCheck = false, HashSet<string> columns = null)
        {
            var result = new DataProviderResult<DataRow>()
            {
                Rows = []
            };
            List<Cloud.Client.Edge.BackupInfo> backupsInfo = null;
            List<Cloud.Client.Edge.BackupInfoEx> backupsInfoEx = null;

            // Only zero or one key is accepted, because the key is passed on as a single file-name
            // filter. Two or more keys raise ASException before any service is called.
            if (keys?.Count > 1)
            {
                throw new ASException(Resources.NotSupportSeveralKeys);
            }
            // Without keys, the file-name filter sent to both listing calls is an empty string.
            string fileName = keys != null ? (string)keys[0] : "";
            // In this login mode the admin client is used and the login service Key is passed to
            // both listing calls. The other branch authenticates with the application token and
            // sends no key.
            if(ConfigHelper.PrilaLorLogin)
            {
                using var client = new Cloud.Client.EdgeAdminClient(Core.UI.Settings.LoginService.EdgeServiceAddress, ADHelper.PrilaLorB2CToken);
                backupsInfo = client.GetBackupsInfo(Core.UI.Settings.BackupExtension, Core.UI.Settings.LoginService.Key, fileName);
                // The extended listing is requested per server, so the server id is looked up from
                // the cloud database that matches the current login's database id.
                int serverId = DatabaseHelper.GetCloudDatabase(Core.UI.Settings.LoginService.DatabaseId).ServerId;
                backupsInfoEx = client.GetBackupsInfoEx(serverId, Core.UI.Settings.LoginService.Key, fileName);
            }
            else
            {
                using var client = new Cloud.Client.EdgeClient(Core.UI.Settings.LoginService.EdgeServiceAddress, Core.UI.Settings.GetApplicationToken(), ADHelper.ADB2CToken);
                backupsInfo = client.GetBackupsInfo(Core.UI.Settings.BackupExtension, fileName);
                int serverId = DatabaseHelper.GetCloudDatabase(Core.UI.Settings.LoginService.DatabaseId).ServerId;
                backupsInfoEx = client.GetBackupsInfoEx(serverId, fileName);
            }

            if (backupsInfo != null)
            {
                // Captions are looked up by database id. If GetCloudDatabases returns null, the
                // dictionary stays empty and every caption is blank.
                var dbs = DatabaseHelper.GetCloudDatabases();
                var dbsDict = new Dictionary<int, string>();
                if(dbs != null)
                {
                    dbsDict = dbs.ToDictionary(d => d.DbId, d => d.Caption);
                }
                foreach (var backupInfo in backupsInfo)
                {
                    // A DbId of -1 skips the caption lookup and leaves the caption empty. Size is
                    // bytes divided by 1024*1024 and rounded to two places, so 5,767,168 bytes
                    // gives 5.5. For the user name, id 0 maps to a fixed admin name, -1 falls back
                    // to the name stored with the backup, and any other id is resolved through the
                    // user cache.
                    result.Rows.Add(new DataRow()
                    {
                        DbId = backupInfo.DbId,
                        DbName = backupInfo.DbName,
                        DbVersion = backupInfo.DbVersion,
                        DbCaption = backupInfo.DbId != -1 &&  dbsDict.TryGetValue(backupInfo.DbId, out var name) ? name : "",
                        Size = backupInfo.UncompressedSize != 0 ? ((decimal)backupInfo.UncompressedSize / (1024 * 1024)).RoundAs(2) : 0,
                        Comment = backupInfo.DbId != -1 ? (backupInfo.Comment) : (backupInfo.Comment),
                        DateCreated = backupInfo.DateCreated,
                        TimeCreated = backupInfo.DateCreated,
                        UserName = backupInfo.UserId == 0 ? "QuataVik Admin" : backupInfo.UserId != -1 ? Core.UI.Settings.CoreCacheService.User.GetNameById(backupInfo.UserId) : backupInfo.UserName,
                        FileName = backupInfo.FileName,
                    });
                }
            }

            // Extended entries are appended after the plain ones, so the result holds both
            // listings in that order. The database dictionary is rebuilt here the same way as
            // above.
            if (backupsInfoEx != null)
            {
                var dbs = DatabaseHelper.GetCloudDatabases();
                var dbsDict = new Dictionary<int, string>();
                if (dbs != null)
                {
                    dbsDict = dbs.ToDictionary(d => d.DbId, d => d.Caption);
                }
                // Only entries whose PSMode equals the current IsPublicSector setting are kept.
                // These rows take the user name directly from Creator and carry the IsAutoBackup
                // flag, which rows from the plain listing leave false.
                var filterBackupsInfoEx = backupsInfoEx.Where(r => r.PSMode == ConfigHelper.IsPublicSector);
                foreach (var backupInfo in filterBackupsInfoEx)
                {
                    result.Rows.Add(new DataRow()
                    {
                        DbId = backupInfo.DbId,
                        DbName = backupInfo.DbName,
                        DbVersion = backupInfo.DbVersion,
                        Size = backupInfo.DbSize != 0 ? ((decimal)backupInfo.DbSize / (1024 * 1024)).RoundAs(2) : 0,
                        DbCaption = backupInfo.DbId != -1 && dbsDict.TryGetValue(backupInfo.DbId, out var name) ? name : "",
                        Comment = backupInfo.DbId != -1 ? (backupInfo.Comment) : (backupInfo.Comment),
                        DateCreated = backupInfo.DateCreated,
                        TimeCreated = backupInfo.DateCreated,
                        UserName = backupInfo.Creator,
                        IsAutoBackup = backupInfo.IsAutoBackup,
                        FileName = backupInfo.FileName,
                    });
                }
            }
            return result;
        }
    }
}
