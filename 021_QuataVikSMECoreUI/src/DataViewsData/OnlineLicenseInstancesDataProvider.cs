/*
 * Lists the running instances tied to one online license, fetched from the cloud service for the
 * license id given in Param. Execute takes the client from UI.Settings and sets the application
 * token on it. It then asks PRIVIDEX for the instances of that license, closes the client, and
 * maps each returned record through CreateRow into a DataRow. GetSchema describes the six columns
 * shown over those rows. The keys, settings, columns and access-check arguments are accepted but
 * not read, so every call returns the whole list for the license.
 */
using QuataVik.Cloud.Client;
using QuataVik.Cloud.Client.PRIVIDEX;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models.Data;
using System.ServiceModel;
using QuataVik.SME.Core.UI;

namespace QuataVik.SME.Core.UI.DataViewsData
{
    public class OnlineLicenseInstancesDataProvider : DataProvider<OnlineLicenseInstancesDataProvider.DataRow, OnlineLicenseInstancesDataProvider.Param>
    {

        /// <summary>
        /// One grid row per instance; each property name is also the Source of a schema column, so
        /// renaming a property needs the matching Column changed too.
        /// </summary>
        public class DataRow : ExtendableRow
        {
            public int ProcessId { get; set; }

            public string ServerName { get; set; }

            public string DBName { get; set; }

            public string User { get; set; }

            public string Version { get; set; }

            public DateTime Renewed { get; set; }
        }

        public class Param
        {
            /// <summary>
            /// Identifies the license whose instances are requested; it is passed unchanged to the
            /// cloud call.
            /// </summary>
            public Guid LicenseId { get; set; }
        }

        public override string Name
        {
            // Schema.Name is taken from this value, so it identifies the provider's view.
            get { return "OnlineLicensesInstances"; }
        }

        public OnlineLicenseInstancesDataProvider() : base() { }

        public override Schema GetSchema()
        {
            // Column order here sets the display order and differs from the property order of
            // DataRow; each Column's Name and Source equal the property name.
            var schema = new Schema
            {
                Name = Name,
                Caption = Resources.OnlineLicenses,
                
                Columns = new List<Column>
                {
                    new Column
                    {
                        Name = "ProcessId",
                        Caption = Resources.ProcessId,
                        Source = "ProcessId"
                    },
                    new Column
                    {
                        Name = "DBName",
                        Caption = Resources.Database,
                        Source = "DBName"
                    },
                    new Column
                    {
                        Name = "User",
                        Caption = Resources.UserName,
                        Source = "User"
                    },
                    new Column
                    {
                        Name = "Renewed",
                        Caption = Resources.LastRenew,
                        Source = "Renewed"
                    },
                    new Column
                    {
                        Name = "ServerName",
                        Caption = Resources.Server,
                        Source = "ServerName"
                    },
                    new Column
                    {
                        Name = "Version",
                        Caption = Resources.VersionCapital,
                        Source = "Version"
                    }
                }
            };

            return schema;
        }
        public override DataProviderResult<DataRow> Execute(Param param, ExecutionSettings settings, List<object>? keys = null, bool withoutAccessCheck = false, HashSet<string>? columns = null)
        {
            DataProviderResult<DataRow> result = new DataProviderResult<DataRow>()
            {
                Rows = new List<DataRow>()
            };

            // If the service returns null, this stays null and the check below yields a result
            // whose Rows list is empty rather than null.
            List<OnlineLicenseInstance> rows = null;
            
            // The using block disposes the client right after the single request, so the rows are
            // read out while it is still open.
            using (var cloudClient = UI.Settings.CloudClient)
            {
                // The token must be set before the PRIVIDEX call, since the request is made on that
                // client.
                cloudClient.Token = UI.Settings.GetApplicationToken();
                rows = cloudClient.PRIVIDEX.GetOnlineLicenseInstances(param.LicenseId);
            }
            
            if (rows != null)
                foreach (var row in rows)
                {
                    result.Rows.Add(CreateRow(row));
                }
            return result;
        }

        /// <summary>
        /// Field-by-field copy of the service record with nothing converted or defaulted, so null
        /// strings pass through as null.
        /// </summary>
        private static DataRow CreateRow(OnlineLicenseInstance row)
        {
            var ret = new DataRow()
            {
                DBName = row.DBName,
                User = row.User,
                ProcessId = row.ProcessId,
                Renewed = row.Renewed,
                ServerName = row.ServerName,
                Version = row.Version
            };
            return ret;
        }
    }
}
