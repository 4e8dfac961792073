/*
 * Supplies a grid of cloud databases. GetSchema declares eight display columns, and Execute loads
 * either every cloud database or the one whose id is the single key, then passes them to
 * CreateResultList. That helper can ask an edge service for size and free-space figures in one
 * batch request. It then keeps only databases that match the public-sector mode and the optional
 * service address, and copies each one into a DataRow. Each DataRow builds its BackupPolicy text
 * from its own backup flags when it is constructed, and update keys are matched against its
 * integer DbId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models.Cloud;
using QuataVik.SME.Common.Models.Data;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.Helpers;

namespace QuataVik.SME.Core.UI.DataViewsData
{
    public class DatabasesDataProvider : DataProvider<DatabasesDataProvider.DataRow, DatabasesDataProvider.Param>
    {
        public DatabasesDataProvider() : base(null)
        {
        }

        /// <summary>
        /// Reused as the schema name, so the grid and the provider share one identifier.
        /// </summary>
        public override string Name { get; } = "CloudDatabases";

        public override Schema GetSchema()
        {
            Schema schema = new Schema
            {
                Name = Name,
                Caption = DataProviderTypeSE.Databases.Caption
            };
            // Each Source matches a DataRow property name. DbId, Version, ServiceAddress and the
            // separate backup flags have no column; they only feed matching, filtering and the
            // BackupPolicy text. Size and FreeSpace are captioned in MB because they hold the edge
            // service's CurrentSizeMB and FreeSpaceMB values.
            List<Column> list = new List<Column>
            {
                new Column
                {
                    Name = "Name",
                    Caption = Resources.Name,
                    Source = "Name"
                },
                new Column
                {
                    Name = "Caption",
                    Caption = Resources.Comment,
                    Source = "Caption"
                },
                new Column
                {
                    Name = "TaxCode",
                    Caption = Resources.OptionsTaxCode,
                    Source = "TaxCode"
                },
                new Column
                {
                    Name = "CompanyName",
                    Caption = Resources.CompanyName,
                    Source = "CompanyName"
                },
                new Column
                {
                    Name = "Size",
                    Caption = Resources.Size + " (MB)",
                    Source = "Size",
                    Type = SupportedType.Decimal,
                    FooterSum = true
                },
                new Column
                {
                    Name = "FreeSpace",
                    Caption = Resources.UnallocSpace + " (MB)",
                    Source = "FreeSpace",
                    Type = SupportedType.Decimal,
                    FooterSum = true
                },
                new Column
                {
                    Name = "LastBackup",
                    Caption = Resources.LastBackupDate,
                    Source = "LastBackup",
                    Type = SupportedType.DateTime
                },
                new Column
                {
                    Name = "BackupPolicy",
                    Caption = Resources.AutoBackupOptions,
                    Source = "BackupPolicy"
                }
            };
            schema.Columns = list;
            return schema;
        }

        /// <summary>
        /// Sizes are requested for every input database before filtering, so the batch can include
        /// databases the filter later drops. Any row with no matching size entry keeps Size and
        /// FreeSpace at 0.
        /// </summary>
        private static List<DataRow> CreateResultList(List<DatabaseInfo> cloudDatabases, string serviceAddress, bool showDatabasesSizes)
        {
            List<DataRow> list = new List<DataRow>();
            List<Cloud.Client.Edge.DBSize> list2 = new List<Cloud.Client.Edge.DBSize>();
            // Sizes are fetched only when the caller asks and PrilaLorLogin is false. Otherwise
            // list2 stays empty, and every row reports 0 MB.
            if (!ConfigHelper.PrilaLorLogin && showDatabasesSizes)
            {
                // The client lives only for the single CalculateDBSizes call and is disposed right
                // after it.
                using (Cloud.Client.EdgeClient edgeClient = new Cloud.Client.EdgeClient(UI.Settings.LoginService.EdgeServiceAddress, UI.Settings.GetApplicationToken(), ADHelper.ADB2CToken))
                {
                    Cloud.Client.Edge.DBListSizeRequest dBListSizeRequest = new Cloud.Client.Edge.DBListSizeRequest
                    {
                        DBList = new List<Cloud.Client.Edge.DBSizeRequest>()
                    };
                    // Adds one request entry per database, built from its ServerId and DbName.
                    foreach (DatabaseInfo cloudDatabase in cloudDatabases)
                    {
                        Cloud.Client.Edge.DBSizeRequest dBSizeRequest = new Cloud.Client.Edge.DBSizeRequest
                        {
                            ServerId = cloudDatabase.ServerId,
                            Database = cloudDatabase.DbName
                        };
                        dBListSizeRequest.DBList.Add(dBSizeRequest);
                    }
                    list2 = edgeClient.CalculateDBSizes(dBListSizeRequest);
                }
            }

            Cloud.Client.Edge.DBSize dBSize = null;
            DataRow dataRow = null;
            // Keeps a database only if its PSMode equals the public-sector setting. A blank or
            // whitespace serviceAddress turns off the address check. For example, "" keeps every
            // address, while "x" keeps only databases whose ServiceAddress is exactly "x".
            foreach (DatabaseInfo row in cloudDatabases.Where(d => d.PSMode == ConfigHelper.IsPublicSector
                && (string.IsNullOrWhiteSpace(serviceAddress) || d.ServiceAddress == serviceAddress)))
            {
                dataRow = new DataRow(row);
                if (list2.Count > 0)
                {
                    // Sizes are matched by database name only, not by ServerId, so when two
                    // entries share a name the first one wins.
                    dBSize = list2.FirstOrDefault(d => d.Database == row.DbName);
                    if (dBSize != null)
                    {
                        dataRow.Size = dBSize.CurrentSizeMB;
                        dataRow.FreeSpace = dBSize.FreeSpaceMB;
                    }
                }

                list.Add(dataRow);
            }

            return list;
        }

        /// <summary>
        /// With no keys, all cloud databases are listed, and a null result from DatabaseHelper
        /// leaves Rows empty. With keys, exactly one boxed int id is accepted, and more than one
        /// throws. param is dereferenced on both paths.
        /// </summary>
        public override DataProviderResult<DataRow> Execute(Param param, ExecutionSettings settings, List<object> keys = null, bool withoutAccessCheck = false, HashSet<string> columns = null)
        {
            DataProviderResult<DataRow> dataProviderResult = new DataProviderResult<DataRow>
            {
                Rows = new List<DataRow>()
            };
            if (keys == null)
            {
                var cloudDatabases = DatabaseHelper.GetCloudDatabases();
                if (cloudDatabases != null)
                {
                    dataProviderResult.Rows = CreateResultList(cloudDatabases, param.ServiceAddress, param.ShowDatabasesSizes);
                }
            }
            else
            {
                if (keys.Count > 1)
                {
                    throw new ASException(Resources.NotSupportSeveralKeys);
                }

                DatabaseInfo cloudDatabase = DatabaseHelper.GetCloudDatabase((int)keys[0]);
                // The single database still passes through the PSMode and address filter, so it
                // can yield zero rows.
                dataProviderResult.Rows = CreateResultList([cloudDatabase], param.ServiceAddress, param.ShowDatabasesSizes);
            }

            return dataProviderResult;
        }

        /// <summary>
        /// Builds a "; "-separated summary of the enabled schedules. It returns an empty string
        /// when none of the three schedules is enabled, even if createOnExistedLogin is true. For
        /// example, daily and annual enabled gives the daily text, then "; ", then the annual text.
        /// The monthly format gets count then day; the annual format gets count, month, day.
        /// </summary>
        public static string GetBackupPolicyText(bool dailyBackupEnabled, short dailyBackupCount, bool monthlyBackupEnabled, short monthlyBackupDay, short monthlyBackupCount, bool annualBackupEnabled, short annualBackupDay, short annualBackupMonth, short annualBackupCount, bool createOnExistedLogin)
        {
            if (!dailyBackupEnabled && !monthlyBackupEnabled && !annualBackupEnabled)
            {
                return "";
            }

            StringBuilder stringBuilder = new StringBuilder();
            if (dailyBackupEnabled)
            {
                stringBuilder.AppendFormat(Resources.DailyBackupsDescription, dailyBackupCount);
            }

            if (monthlyBackupEnabled)
            {
                // A separator is added only when earlier text exists, because daily or monthly may
                // be off.
                if (stringBuilder.Length > 0)
                {
                    stringBuilder.Append("; ");
                }

                stringBuilder.AppendFormat(Resources.MonthlyBackupsDescription, monthlyBackupCount, monthlyBackupDay);
            }

            if (annualBackupEnabled)
            {
                if (stringBuilder.Length > 0)
                {
                    stringBuilder.Append("; ");
                }

                stringBuilder.AppendFormat(Resources.AnnualBackupsDescription, annualBackupCount, annualBackupMonth, annualBackupDay);
            }

            // Reached only when at least one schedule is enabled, so the login note never appears
            // on its own.
            if (createOnExistedLogin)
            {
                if (stringBuilder.Length > 0)
                {
                    stringBuilder.Append("; ");
                }

                stringBuilder.Append(Resources.CreateOnExistedLoginDescription);
            }

            return stringBuilder.ToString();
        }

        public class DataRow : ExtendableRow, IMatchedUpdateKey
        {
            public int DbId { get; set; }

            public string Name { get; set; }

            public string Caption { get; set; }

            public DateTime? LastBackup { get; set; }

            public string Version { get; set; }

            public string TaxCode { get; set; }

            public string CompanyName { get; set; }

            /// <summary>
            /// Both sizes are in MB and stay 0 unless CreateResultList finds edge size data for
            /// this database.
            /// </summary>
            public decimal Size { get; set; }

            public decimal FreeSpace { get; set; }

            public string ServiceAddress { get; set; }

            public bool DailyBackupEnabled { get; set; }

            public short DailyBackupCount { get; set; }

            public bool MonthlyBackupEnabled { get; set; }

            public short MonthlyBackupDay { get; set; }

            public short MonthlyBackupCount { get; set; }

            public bool AnnualBackupEnabled { get; set; }

            public short AnnualBackupDay { get; set; }

            public short AnnualBackupMonth { get; set; }

            public short AnnualBackupCount { get; set; }

            public bool CreateOnExistedLogin { get; set; }

            /// <summary>
            /// Computed once in the DatabaseInfo constructor. Changing the backup properties
            /// afterwards does not refresh it.
            /// </summary>
            public string BackupPolicy { get; set; }

            public DataRow()
            {
            }

            /// <summary>
            /// Copies the database fields and zeroes the sizes, which CreateResultList may
            /// overwrite. It must set the backup fields before computing BackupPolicy from them.
            /// </summary>
            public DataRow(DatabaseInfo cloudDatabase)
            {
                DbId = cloudDatabase.DbId;
                Name = cloudDatabase.DbName;
                Caption = cloudDatabase.Caption;
                LastBackup = cloudDatabase.LastBackup;
                Version = cloudDatabase.Version;
                TaxCode = cloudDatabase.TaxCode;
                CompanyName = cloudDatabase.CompanyName;
                Size = 0m;
                FreeSpace = 0m;
                ServiceAddress = cloudDatabase.ServiceAddress;
                DailyBackupEnabled = cloudDatabase.DailyBackupEnabled;
                DailyBackupCount = cloudDatabase.DailyBackupCount;
                MonthlyBackupEnabled = cloudDatabase.MonthlyBackupEnabled;
                MonthlyBackupDay = cloudDatabase.MonthlyBackupDay;
                MonthlyBackupCount = cloudDatabase.MonthlyBackupCount;
                AnnualBackupEnabled = cloudDatabase.AnnualBackupEnabled;
                AnnualBackupDay = cloudDatabase.AnnualBackupDay;
                AnnualBackupMonth = cloudDatabase.AnnualBackupMonth;
                AnnualBackupCount = cloudDatabase.AnnualBackupCount;
                CreateOnExistedLogin = cloudDatabase.CreateOnExistedLogin;
                BackupPolicy = GetBackupPolicyText(DailyBackupEnabled, DailyBackupCount, MonthlyBackupEnabled, MonthlyBackupDay, MonthlyBackupCount, AnnualBackupEnabled, AnnualBackupDay, AnnualBackupMonth, AnnualBackupCount, CreateOnExistedLogin);
            }

            /// <summary>
            /// Unboxes key as int, so a key of any other type throws InvalidCastException.
            /// </summary>
            public bool Matched(object key)
            {
                return DbId == (int)key;
            }
        }

        public class Param
        {
            public string ServiceAddress { get; set; }

            public bool ShowDatabasesSizes { get; set; }

            public bool ShowAutoBackupOptions { get; set; }
        }
    }
}
