/*
 * Lists the cloud-side public API keys of the logged-in database as rows for a data view.
 * GetSchema describes five visible columns whose Name and Source are DataRow property names.
 * Execute sets the application token on the cloud client, fetches the keys for the current
 * database id and maps each recognized key to a DataRow. Keys whose type code ApiKeyTypesSE cannot
 * match are dropped without error. An HTTP 401 from the cloud becomes an ASException with the
 * access-denied text, and any other failure propagates unchanged.
 */
using QuataVik.Cloud.Client;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Exceptions;
using QuataVik.SME.Common.SmartEnums;
using System;
using System.Collections.Generic;
using RESTException = QuataVik.Cloud.Client.RESTException;

namespace QuataVik.SME.Core.UI.DataViewsData
{
    public class ApiKeysDataProvider : DataProvider<ApiKeysDataProvider.DataRow, ApiKeysDataProvider.Param>
    {
        public ApiKeysDataProvider(Client.ApiClient client) : base(client) { }

        /// <summary>
        /// Taken from the smart enum member name, so the schema name and the provider type share
        /// one identifier.
        /// </summary>
        public override string Name => nameof(DataProviderTypeSE.ApiKeys);

        /// <summary>
        /// Id, UserId and ApiKeyType stay on each row but get no column, so the grid never shows
        /// them; nameof keeps each Name and Source in step if a property is renamed.
        /// </summary>
        public override Common.Models.Data.Schema GetSchema()
        {
            return new Common.Models.Data.Schema
            {
                Name = Name,
                Caption = DataProviderTypeSE.ApiKeys.Caption,
                Columns =
                [
                        new Common.Models.Data.Column { Name = nameof(DataRow.ApiKeyTypeName), Caption = Common.Resources.TypeWord, Source = nameof(DataRow.ApiKeyTypeName) },
                        new Common.Models.Data.Column { Name = nameof(DataRow.Description), Caption = Common.Resources.Description, Source = nameof(DataRow.Description) },
                        new Common.Models.Data.Column { Name = nameof(DataRow.UserName), Caption = Common.Resources.UserName, Source = nameof(DataRow.UserName) },
                        new Common.Models.Data.Column { Name = nameof(DataRow.Secret), Caption = Common.Resources.ApiKey, Source = nameof(DataRow.Secret) },
                        new Common.Models.Data.Column { Name = nameof(DataRow.IsEnabled), Caption = Common.Resources.TemplateEnabled, Type = Common.Models.Data.SupportedType.Boolean, Source = nameof(DataRow.IsEnabled) }
                ],
            };
        }

        /// <summary>
        /// None of the parameters are read, so every call returns all keys the cloud reports,
        /// whatever keys, columns or access settings are passed.
        /// </summary>
        public override DataProviderResult<DataRow> Execute(Param param, ExecutionSettings settings, List<object> keys = null, bool withoutAccessCheck = false, HashSet<string> columns = null)
        {
            var result = new DataProviderResult<DataRow>()
            {
                Rows = [.. new List<DataRow>()]
            };

            try
            {
                // The using declaration disposes the client when the try block ends; the token
                // must be set before the fetch below or the request goes out without it.
                using var cloudClient = UI.Settings.CloudClient;
                cloudClient.Token = UI.Settings.GetApplicationToken();
                var data = cloudClient.PRIVIDEX.GetCloudPublicApiKeys(UI.Settings.LoginService.DatabaseId);

                foreach (var item in data)
                {
                    // The type code is cast to short before lookup; a value with no matching
                    // ApiKeyTypesSE entry is skipped, so the row count can be lower than the
                    // number of keys returned.
                    if (ApiKeyTypesSE.TryFromValue((short)item.ApiType, out var apiKeyType))
                    {
                        result.Rows.Add(new DataRow
                        {
                            Id = item.Id,
                            ApiKeyType = apiKeyType.Value,
                            ApiKeyTypeName = apiKeyType.Caption,
                            Description = item.Description,
                            Secret = item.SecretHint,
                            UserId = item.UserID,
                            UserName = item.UserName,
                            IsEnabled = item.IsEnabled,
                        });
                    }
                }

                return result;
            }
            catch (RESTException ex) when (ex.StatusCode == System.Net.HttpStatusCode.Unauthorized)
            {
                throw new ASException(Common.Resources.AccessDenied, ex);
            }
        }

        public class DataRow : Client.Data.ExtendableRow
        {
            public int Id { get; set; }
            public short ApiKeyType { get; set; }
            public string ApiKeyTypeName { get; set; }
            public string Description { get; set; }
            public int UserId { get; set; }
            public bool IsEnabled { get; set; }
            /// <summary>
            /// These empty-string defaults hold only for rows built without them; Execute assigns
            /// both, so a null from the cloud still ends up here.
            /// </summary>
            public string Secret { get; set; } = "";
            public string UserName { get; set; } = "";
        }

        /// <summary>
        /// Empty, so the provider takes no query parameters.
        /// </summary>
        public class Param { }
    }
}
