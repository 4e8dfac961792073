/*
 * Lists the online licenses currently held, as reported by the cloud service, and can reload a
 * single license by its id. Execute takes one of two paths. With no keys it requests every
 * license; with keys it parses the first key as a Guid, requests just that license and keeps only
 * the first record returned. Both paths take the client from UI.Settings, set the application
 * token before calling PRIVIDEX, and pass records through CreateRow, which stores LicenseId as a
 * string. DataRow.Matched compares a key against that string form.
 */
using QuataVik.Cloud.Client;
using QuataVik.Cloud.Client.PRIVIDEX;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models.Data;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI;
using System.ServiceModel;

namespace QuataVik.SME.Core.UI.DataViewsData
{
    public class OnlineLicensesDataProvider : DataProvider<OnlineLicensesDataProvider.DataRow, OnlineLicensesDataProvider.Param>
    {
        /// <summary>
        /// Rows are identified by their LicenseId string through IMatchedUpdateKey.
        /// </summary>
        public class DataRow : ExtendableRow, IMatchedUpdateKey
        {
            public string Station { get; set; }

            public string IPAddress { get; set; }

            public int TerminalId { get; set; }

            public string LicenseId { get; set; }

            public int ProcessCount { get; set; }

            public DateTime LastRenewed { get; set; }

            public string Info { get; set; }

            /// <summary>
            /// The key is cast to string, so a key of any other type, a Guid included, throws
            /// InvalidCastException. The comparison is ordinal against the Guid.ToString() text set
            /// in CreateRow.
            /// </summary>
            public bool Matched(object key)
            {
                return (string)key == LicenseId;
            }
        }

        /// <summary>
        /// Empty: this view takes no filter parameters.
        /// </summary>
        public class Param
        {

        }

        public override string Name
        {
            get { return "OnlineLicenses"; }
        }

        public OnlineLicensesDataProvider() : base() { }

        public override Schema GetSchema()
        {
            // The caption comes from the DataProviderTypeSE entry for this provider rather than
            // from Resources directly.
            var schema = new Schema
            {
                Name = Name,
                Caption = DataProviderTypeSE.OnlineLicenses.Caption,
                Columns = new List<Column>
                {
                    new Column
                    {
                        Name = "LicenseId",
                        Caption = Resources.License,
                        Source = "LicenseId"
                    },
                    new Column
                    {
                        Name = "Station",
                        Caption = Resources.Workstation,
                        Source = "Station"
                    },
                    new Column
                    {
                        Name = "TerminalId",
                        Caption = Resources.Terminal,
                        Source = "TerminalId"
                    },
                    new Column
                    {
                        Name = "ProcessCount",
                        Caption = Resources.RegisteredProcessesCount,
                        Source = "ProcessCount"
                    },
                    new Column
                    {
                        Name = "LastRenewed",
                        Caption = Resources.RenewDate,
                        Source = "LastRenewed"
                    },
                    new Column
                    {
                        Name = "IPAddress",
                        Caption = Resources.IPAddress,
                        Source = "IPAddress"
                    },
                    new Column
                    {
                        Name = "Info",
                        Caption = Resources.AdditionalInfo,
                        Source = "Info"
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

            // A null keys list means a full load; any non-null list takes the single-record path.
            if (keys == null)
            {
                // Получение всех записей
                List<OnlineLicenseInfo> rows = null;
                
                using (var cloudClient = UI.Settings.CloudClient)
                {
                    // The token is set on the client before the request, as in the single-record
                    // path below.
                    cloudClient.Token = UI.Settings.GetApplicationToken();
                    rows = cloudClient.PRIVIDEX.GetOnlineLicenses();
                }
                
                if (rows != null)
                    foreach (var row in rows)
                    {
                        result.Rows.Add(CreateRow(row));
                    }
            }
            else
            {
                // Только запись с определенным ключом
                List<OnlineLicenseInfo> rows = null;
                
                using (var cloudClient = UI.Settings.CloudClient)
                {
                    cloudClient.Token = UI.Settings.GetApplicationToken();
                    // Only keys[0] is used; its ToString() must be Guid text, such as a row's
                    // LicenseId string, or Guid.Parse throws FormatException.
                    rows = cloudClient.PRIVIDEX.GetOnlineLicenses(Guid.Parse(keys[0].ToString()));
                }
                
                // Records after the first are dropped, and a null or empty reply leaves Rows
                // empty.
                if (rows != null && rows.Count > 0 )
                    result.Rows.Add(CreateRow(rows[0]));
            }

            return result;
        }

        /// <summary>
        /// LicenseId is converted to a string here, which is the form Matched compares against.
        /// </summary>
        private static DataRow CreateRow(OnlineLicenseInfo row)
        {
            var ret = new DataRow()
            {
                LicenseId = row.LicenseId.ToString(),
                Station = row.Station,
                IPAddress = row.IPAddress,
                Info = row.Info,
                LastRenewed = row.LastRenewed,
                TerminalId = row.TerminalId,
                ProcessCount = row.ProcessCount
            };
            return ret;
        }
    }
}
