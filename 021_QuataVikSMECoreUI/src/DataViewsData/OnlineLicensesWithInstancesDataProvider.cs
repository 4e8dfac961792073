/*
 * Loads online licenses together with the process instances running under each, for the database
 * identified by Param.Key. The request uses the caller's user token instead of the application
 * token. Execute builds its own cloud client against the B2B base address, sends one PRIVIDEX
 * request, and turns each returned record into a DataRow through CreateRow. CreateRow copies the
 * license fields, wraps every instance in the nested Instance type, and fills the row's User only
 * when all instances share one user. GetSchema exposes five of the row's properties; the others,
 * Instances included, are carried on each row without being listed as columns.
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
    public class OnlineLicensesWithInstancesDataProvider : DataProvider<OnlineLicensesWithInstancesDataProvider.DataRow, OnlineLicensesWithInstancesDataProvider.Param>
    {
        /// <summary>
        /// Copy of one service instance record, filled field by field by the constructor.
        /// </summary>
        public class Instance
        {
            public int ProcessId { get; set; }

            public string ServerName { get; set; }

            public string DBName { get; set; }

            public string User { get; set; }

            public string Version { get; set; }

            public DateTime Renewed { get; set; }

            public Instance(OnlineLicenseInstance row)
            {
                ProcessId = row.ProcessId;
                ServerName = row.ServerName;
                DBName = row.DBName;
                this.User = row.User;
                Version = row.Version;
                Renewed = row.Renewed;
            }
        }

        public class DataRow : ExtendableRow
        {
            public string Station { get; set; }

            public string IPAddress { get; set; }

            public int TerminalId { get; set; }

            public Guid LicenseId { get; set; }

            public int ProcessCount { get; set; }

            public DateTime LastRenewed { get; set; }

            /// <summary>
            /// Not copied from the license record; CreateRow derives it from the instances and
            /// leaves it null when they name different users or there are none.
            /// </summary>
            public string User { get; set; }

            public string Info { get; set; }

            /// <summary>
            /// Every row gets the same localized delete text, so each cell of the Remove column
            /// shows that label.
            /// </summary>
            public string Remove { get; set; }

            public List<Instance> Instances { get; set; }
        }

        public class Param
        {
            /// <summary>
            /// Ключ к базе данных - используется при загрузке данных о лицензиях
            /// </summary>
            public string Key { get; set; }

            /// <summary>
            /// Assigned to CloudClient.UserToken for the request; no application token is set on
            /// this path.
            /// </summary>
            public string UserToken { get; set; }  
        }

        public override string Name
        {
            get { return "OnlineLicensesWithInstances"; }
        }

        public OnlineLicensesWithInstancesDataProvider() : base() { }

        public override Schema GetSchema()
        {
            var schema = new Schema
            {
                Name = Name,
                Caption = Resources.OnlineLicenses,
                
                Columns = new List<Column>
                {
                    new Column
                    {
                        Name = "Station",
                        Caption = Resources.Workstation,
                        Source = "Station"
                    },
                    new Column
                    {
                        Name = "IPAddress",
                        Caption = Resources.IPAddress,
                        Source = "IPAddress"
                    },
                    new Column
                    {
                        Name = "LastRenewed",
                        Caption = Resources.RenewDate,
                        Source = "LastRenewed"
                    },
                    new Column
                    {
                        Name = "User",
                        Caption = Resources.UserName,
                        Source = "User"
                    },
                    new Column
                    {
                        Name = "Remove",
                        Caption = Resources.Delete,
                        Source = "Remove"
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

            List<OnlineLicenseInfoWithInstances> rows = null;
            
            // The client is constructed here with the B2B base address instead of being taken from
            // UI.Settings.CloudClient, and it is disposed after the one call.
            using (var cloudClient = new CloudClient("", UI.Settings.B2BCloudBaseAddress))
            {
                cloudClient.UserToken = param.UserToken;
                // Param.Key selects the database whose licenses are returned.
                rows = cloudClient.PRIVIDEX.GetOnlineLicensesWithInstances(param.Key);
            }
            
            if (rows != null)
                foreach (var row in rows)
                {
                    result.Rows.Add(CreateRow(row));
                }
            return result;
        }

        private static DataRow CreateRow(OnlineLicenseInfoWithInstances row)
        {
            var resultLicenseInRow = new DataRow()
            {
                Station = ((OnlineLicenseInfo)row).Station,
                IPAddress = ((OnlineLicenseInfo)row).IPAddress,
                TerminalId = ((OnlineLicenseInfo)row).TerminalId,
                LicenseId = ((OnlineLicenseInfo)row).LicenseId,
                ProcessCount = ((OnlineLicenseInfo)row).ProcessCount,
                LastRenewed = ((OnlineLicenseInfo)row).LastRenewed,
                Info = ((OnlineLicenseInfo)row).Info,
                Remove = Resources.Delete,
                Instances = new List<Instance>()
            };

            // Instances keep the order the service sent them in; the user check below compares
            // adjacent pairs, which is enough to find any difference across the list.
            foreach (OnlineLicenseInstance instance in row.Instances)
            {
                resultLicenseInRow.Instances.Add(new Instance(instance));
            }

            // Starts true and is cleared by the first adjacent pair whose users differ.
            var UniqueUser = true;

            // With two or more instances, User is set only if every user is equal. Users x, x, x
            // set User to x; for x, y, x the flag is cleared at the first pair and User stays
            // null.
            if (resultLicenseInRow.Instances.Count > 1 && resultLicenseInRow.Instances.Count >= 0)
            {
                //проверка на уникальность пользователей в списке
                for (var i = 0; i < resultLicenseInRow.Instances.Count - 1; i++)
                {
                    if (resultLicenseInRow.Instances[i].User != resultLicenseInRow.Instances[i + 1].User)
                    {
                        UniqueUser = false;
                    }
                }
                if (UniqueUser == true)
                    //если пользователи в списках не отличаются - у строки будет 1 значение
                    resultLicenseInRow.User = resultLicenseInRow.Instances[0].User;
                
            }
            else if (resultLicenseInRow.Instances.Count == 1)
                resultLicenseInRow.User = resultLicenseInRow.Instances[0].User;
            // With no instances, neither branch runs and User stays null; a single instance gives
            // its user directly.
            return resultLicenseInRow;
        }
    }
}
