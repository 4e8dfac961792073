/*
 * Builds the rows for a cloud database log view. GetSchema lists the columns. Execute asks the
 * PRIVIDEX service of the cloud client for entries in a date range, then filters them in memory by
 * user and database name. Each entry is mapped to a DataRow with a localized action description
 * and application type. An update key is a LogId.
 */
using QuataVik.Cloud.Client;
using QuataVik.Cloud.Client.PRIVIDEX;
using QuataVik.SME.Client;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models.Data;
using QuataVik.SME.Common.SmartEnums;
using static QuataVik.SME.Core.UI.Settings;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuataVik.SME.Core.UI.DataViewsData
{
    public class DatabaseLogDataProvider : DataProvider<DatabaseLogDataProvider.DataRow, DatabaseLogDataProvider.Param>
    {
        public DatabaseLogDataProvider() : base()
        {

        }
        public override string Name => "CloudDBLog"; 

        /// <summary>
        /// One log entry per row. LogId identifies it but has no column in the schema.
        /// </summary>
        public class DataRow : ExtendableRow, IMatchedUpdateKey
        {
            public int LogId { get; set; }

            public DateTime Date { get; set; }
                                    
            public string DBName { get; set; }
        
            public string DBCaption { get; set; }
       
            public string UserName { get; set; }
            
            public string Key { get; set; }
            
            public string Description { get; set; }
            
            public int ProcessId { get; set; }

            public string Station { get; set; }
            public string AppType { get; set; }
            public string IPAddress { get; set; }

            /// <summary>
            /// Unboxes the key as int; a key that is not a boxed int throws InvalidCastException.
            /// </summary>
            public bool Matched(object key)
            {
                return LogId == (int)key;
            }
        }
        /// <summary>
        /// The dates are passed to the service unchanged, and null is allowed. UserId -1 means
        /// every user, while its default of 0 filters to user 0. A blank DatabaseName means every
        /// database.
        /// </summary>
        public class Param
        {
            public DateTime? DateBegin { get; set; }
            public DateTime? DateEnd { get; set; }
            public string DatabaseName { get; set; }
            public int UserId { get; set; }
        }
        public override Schema GetSchema()
        {
            Schema schema = new Schema
            {
                Name = Name,
                Caption = DataProviderTypeSE.DatabaseLog.Caption
            };

            List<Column> columns = new List<Column>()
            {
                new Column { Name = "DBName", Caption = Resources.Database, Source = "DBName" },
                new Column { Name = "DBCaption", Caption = Resources.Name, Source = "DBCaption"},
                new Column { Name = "UserName", Caption = Resources.UserName, Source = "UserName"},
                new Column { Name = "Station", Caption = Resources.CompName, Source = "Station" },
                new Column { Name = "Date", Caption = Resources.DateWord, Source = "Date", Type = SupportedType.DateTime },
                new Column { Name = "Key", Caption = Resources.Key, Source = "Key"},
                new Column { Name = "Description", Caption = Resources.Description, Source = "Description"},
                new Column { Name = "AppType", Caption = Resources.ApplicationType, Source = "AppType"},
                new Column { Name = "ProcessId", Caption = Resources.ConnectionID, Source = "ProcessId"},
                new Column { Name = "IPAddress", Caption = Resources.IPAddress, Source = "IPAddress"},
            };

            schema.Columns = columns;

            return schema;
        }

        public override DataProviderResult<DataRow> Execute(Param param, ExecutionSettings settings, List<object> keys = null, bool withoutAccessCheck = false, HashSet<string> columns = null)
        {
            DataProviderResult<DataRow> result = new DataProviderResult<DataRow>()
            {
                Rows = new()
            };

            // The client from settings is disposed when this block ends; its token is set before
            // the fetch so the request carries it.
            using(CloudClient cloudClient = UI.Settings.CloudClient)
            {
                cloudClient.Token = UI.Settings.GetApplicationToken();

                // Where is deferred, so this filter runs while the loop below enumerates the
                // entries. The database name test is an exact, case-sensitive match.
                var dbLogInfoes = cloudClient.PRIVIDEX.GetCloudDBLogInfo(param.DateBegin, param.DateEnd).Where(r => 
                {
                    if (param.UserId != -1 && r.UserId != param.UserId)
                        return false;
                    if (!string.IsNullOrWhiteSpace(param.DatabaseName) && r.DBName != param.DatabaseName)
                        return false;
                    return true;
                });                
                foreach(var dbLogInfo in dbLogInfoes)
                {
                    // Actions 0 and 1 both map to Login, 2 to Logout, and anything else to
                    // Unknown. For the app type, the source Description text is mapped to a
                    // localized label. "Desktop" is kept as a literal, and any other text yields
                    // "".
                    DataRow row = new()
                    {
                        LogId = dbLogInfo.LogId,
                        Date = dbLogInfo.Date,
                        DBName = dbLogInfo.DBName,
                        DBCaption = dbLogInfo.DBCaption,
                        Key = dbLogInfo.KeyCode,
                        UserName = dbLogInfo.UserName,
                        IPAddress = dbLogInfo.IPAddress,
                        ProcessId = dbLogInfo.ProcessId,
                        Station = dbLogInfo.Station,
                        Description = dbLogInfo.Action switch
                            {
                                0 => Resources.Login,
                                1 => Resources.Login,
                                2 => Resources.Logout,
                                _ => Resources.Unknown,
                            },
                        AppType = dbLogInfo.Description switch
                        {
                            "Mobile" => Resources.MobileApp,
                            "Web" => Resources.WebClient,
                            "Other" => Resources.Other,
                            "Desktop" => "Desktop",
                            _ => ""
                        }
                    };
                    result.Rows.Add(row);
                }                            
                // Returned inside the using block, so disposal happens only after every row is
                // built.
                return result;
            }
        }
    }
}
