/*
 * Builds the rows for a cloud backups data view. GetSchema lists the visible columns. Execute
 * picks a client by login kind and fetches backup records from the edge service. Param.Mode
 * decides whether it uses the old record format or the extended one. Each record is then mapped to
 * a DataRow: byte sizes become megabytes, and database captions come from the cloud database list.
 * An update key is one backup file name, and at most one key is accepted.
 */
using QuataVik.Cloud.Client;
using QuataVik.Cloud.Client.Edge;
using QuataVik.SME.Client;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Cloud;
using QuataVik.SME.Common.Models.Data;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.Helpers;
using static QuataVik.SME.Core.UI.Settings;
using Ardalis.SmartEnum;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuataVik.SME.Core.UI.DataViewsData
{
    public class BackupsDataProvider : DataProvider<BackupsDataProvider.DataRow, BackupsDataProvider.Param>
    {
        public BackupsDataProvider() : base()
        {

        }
        /// <summary>
        /// Returned as the schema name, so it identifies this provider's data.
        /// </summary>
        public override string Name => "CloudBackups";

        /// <summary>
        /// One backup file per row, with sizes in megabytes rounded to two decimals. CompressedSize
        /// and UserId are filled only in old mode. DbSize, the daily, monthly and annual flags,
        /// IsAutoBackup and CreatedByASUser are filled only in extended mode.
        /// </summary>
        public class DataRow : ExtendableRow, IMatchedUpdateKey
        {
            public string DbName { get; set; } = "";
            public string DbCaption { get; set; } = "";
            public int DbId { get; set; }
            public string DbVersion { get; set; } = "";
            public string SQLServerVersion { get; set; } = "";
            public decimal CompressedSize { get; set; }
            public decimal DbSize { get; set; }
            public decimal Size { get; set; }
            public string Comment { get; set; }
            public DateTime DateCreated { get; set; }
            public int UserId { get; set; }
            public string UserName { get; set; } = "";
            public bool IsAutoBackup { get; set; }
            public string FileName { get; set; } = "";
            public bool IsDailyBackup { get; set; }
            public bool IsMonthlyBackup { get; set; }
            public bool IsAnnualBackup { get; set; }
            public bool CreatedByASUser { get; set; }

            /// <summary>
            /// Casts the key to string and compares it with FileName by ordinal equality; a key of
            /// another type throws InvalidCastException.
            /// </summary>
            public bool Matched(object key)
            {
                return (string)key == FileName;
            }
        }
        /// <summary>
        /// Mode is compared with BackupModeSE.OldMode.Value; any other value, null included,
        /// selects the extended format.
        /// </summary>
        public class Param
        {
            public string ServiceAddress { get; set; }
            public string Mode { get; set; }
        }
        public override Schema GetSchema()
        {
            var _schema = new Schema
            {
                Name = Name,
                Caption = DataProviderTypeSE.Backups.Caption
            };

            // Each Name and Source matches a DataRow property. DbId, DbVersion, UserId, FileName
            // and CreatedByASUser are carried on rows but have no column.
            var _columns = new List<Column>()
            {
                new Column { Name = "DbName", Caption = Resources.Database, Source = "DbName" },
                new Column { Name = "DbCaption", Caption = Resources.Name, Source = "DbCaption" },
                new Column { Name = "Comment", Caption = Resources.Comment, Source = "Comment" },
                new Column { Name = "DbSize", Caption = Resources.DBSize, Source = "DbSize", Type = SupportedType.Decimal, Format = DecimalExtension.GetCurrencyFormat(16, 2) },
                new Column { Name = "Size", Caption = Resources.SizeMB, Source = "Size", Type = SupportedType.Decimal, Format = DecimalExtension.GetCurrencyFormat(16, 2) },
                new Column { Name = "CompressedSize", Caption = Resources.CompressedSizeMB, Source = "CompressedSize", Type = SupportedType.Decimal, Format = DecimalExtension.GetCurrencyFormat(16, 2) },
                new Column { Name = "DateCreated", Caption = Resources.DateWord, Source = "DateCreated", Type = SupportedType.DateTime },
                new Column { Name = "UserName", Caption = Resources.UserName, Source = "UserName" },
                new Column { Name = "IsAutoBackup", Caption = Resources.System, Source = "IsAutoBackup", Type = SupportedType.Boolean },
                new Column { Name = "IsDailyBackup", Caption = Resources.Daily, Source = "IsDailyBackup", Type = SupportedType.Boolean },
                new Column { Name = "IsMonthlyBackup", Caption = Resources.PeriodicityMonthly, Source = "IsMonthlyBackup", Type = SupportedType.Boolean },
                new Column { Name = "IsAnnualBackup", Caption = Resources.Annual, Source = "IsAnnualBackup", Type = SupportedType.Boolean },
            };

            _schema.Columns = _columns;

            return _schema;
        }
        public override DataProviderResult<DataRow> Execute(Param param, ExecutionSettings settings, List<object> keys = null, bool withoutAccessCheck = false, HashSet<string> columns = null)
        {
            var _result = new DataProviderResult<DataRow>()
            {
                Rows = new()
            };

            List<BackupInfo> _oldBackupInfos = null;
            List<BackupInfoEx> _backupInfos = null;
            // A null key list passes, because the null-propagated count makes the comparison
            // false.
            if (keys?.Count > 1)
                throw new ASException(Resources.NotSupportSeveralKeys);

            // With one key, that key is the file name sent to the service; with no key list, an
            // empty string is sent instead.
            string filename = keys != null ? (string)keys[0] : "";
            // Under PrilaLorLogin the admin client uses that login's token and also sends
            // LoginService.Key. Otherwise the regular client uses the application token.
            if (ConfigHelper.PrilaLorLogin)
            {
                using (var client = new EdgeAdminClient(LoginService.EdgeServiceAddress, ADHelper.PrilaLorB2CToken))
                {
                    if (param.Mode == BackupModeSE.OldMode.Value)
                        _oldBackupInfos = client.GetBackupsInfo(UI.Settings.BackupExtension, LoginService.Key, filename);
                    else
                    {
                        // The extended call needs the ServerId of the cloud database the session
                        // is logged into.
                        var _db = DatabaseHelper.GetCloudDatabase(LoginService.DatabaseId);
                        _backupInfos = client.GetBackupsInfoEx(_db.ServerId, LoginService.Key, filename);
                    }
                }
            }
            else
            {
                using (var client = new EdgeClient(LoginService.EdgeServiceAddress, UI.Settings.GetApplicationToken(), ADHelper.ADB2CToken))
                {
                    if (param.Mode == BackupModeSE.OldMode.Value)
                        _oldBackupInfos = client.GetBackupsInfo(UI.Settings.BackupExtension, filename);
                    else
                    {
                        var _db = DatabaseHelper.GetCloudDatabase(LoginService.DatabaseId);
                        _backupInfos = client.GetBackupsInfoEx(_db.ServerId, filename);
                    }
                }
            }

            // The mode branches above are exclusive, so at most one of the two lists is filled and
            // only one block adds rows.
            if (_oldBackupInfos != null)
            {
                // If the database list is null, the dictionary stays empty and every caption
                // becomes "". ToDictionary throws if two databases share a DbId.
                List<DatabaseInfo> _cdBackups = DatabaseHelper.GetCloudDatabases();
                Dictionary<int, string> _dictCaptions = new();
                if (_cdBackups != null)
                    _dictCaptions = _cdBackups.ToDictionary(d => d.DbId, d => d.Caption);

                foreach (var item in _oldBackupInfos)
                {
                    // Sizes divide bytes by 1,048,576; 5,242,880 bytes gives 5.00. UserId 0 gets a
                    // fixed admin name, and -1 keeps the record's own name. Any other id is looked
                    // up in the user cache.
                    _result.Rows.Add(new DataRow
                    {
                        DbId = item.DbId,
                        DbName = item.DbName,
                        DbVersion = item.DbVersion,
                        DbCaption = item.DbId == -1 ? "" : _dictCaptions.TryGetValue(item.DbId, out string _cdbCaption) ? _cdbCaption : "",
                        CompressedSize = item.CompressedSize == 0 ? 0 : (item.CompressedSize / (decimal)(1024 * 1024)).RoundAs(2),
                        Size = item.UncompressedSize == 0 ? 0 : (item.UncompressedSize / (decimal)(1024 * 1024)).RoundAs(2),
                        Comment = item.DbId == -1 ? item.Comment : item.Comment,
                        DateCreated = item.DateCreated,
                        UserId = item.UserId,
                        UserName = item.UserId == 0 ? "QuataVik Admin" : item.UserId == -1 ? item.UserName : UI.Settings.CoreCacheService.User.GetNameById(item.UserId),
                        FileName = item.FileName
                    });
                }
            }

            if (_backupInfos != null)
            {
                List<DatabaseInfo> _cdBackups = DatabaseHelper.GetCloudDatabases();
                Dictionary<int, string> _dictCaptions = new();
                if (_cdBackups != null)
                    _dictCaptions = _cdBackups.ToDictionary(d => d.DbId, d => d.Caption);
                // Keeps only records whose PSMode equals the current public-sector setting, so the
                // two kinds of backup are not mixed.
                foreach (var item in _backupInfos.Where(r=>r.PSMode == ConfigHelper.IsPublicSector))
                {
                    // Here the user name comes straight from Creator, with no cache lookup. DbSize
                    // and file length are converted the same way: 1,572,864 bytes becomes 1.50.
                    _result.Rows.Add(new DataRow
                    {
                        DbId = item.DbId,
                        DbName = item.DbName,
                        DbVersion = item.DbVersion,
                        DbCaption = item.DbId == -1 ? "" : _dictCaptions.TryGetValue(item.DbId, out string _cdbCaption) ? _cdbCaption : "",
                        DbSize = item.DbSize == 0 ? 0 : (item.DbSize / (decimal)(1024 * 1024)).RoundAs(2),
                        Size = item.FileLength == 0 ? 0 : (item.FileLength / new decimal(1024 * 1024)).RoundAs(2),
                        Comment = item.DbId == -1 ? item.Comment : item.Comment,
                        DateCreated = item.DateCreated,
                        IsAutoBackup = item.IsAutoBackup,
                        UserName = item.Creator,
                        CreatedByASUser = item.CreatedByASUser,
                        FileName = item.FileName,
                        IsDailyBackup = item.IsDailyBackup,
                        IsMonthlyBackup = item.IsMonthlyBackup,
                        IsAnnualBackup = item.IsAnnualBackup,
                    });
                }
            }

            // Rows keep the order the service returned them in; no sorting is done here.
            return _result;
        }
    }
}
