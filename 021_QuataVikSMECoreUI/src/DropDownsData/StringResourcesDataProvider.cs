/*
 * Feeds a drop-down of string resources by joining the system resources from the string resource
 * service with the cached user resources, reusing the row type of UserResourcesDataProvider.
 * Execute can refresh the cache first. It then emits every system entry sorted by key, followed by
 * every cached entry sorted by name.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Client.Data.Reports;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models.Data;
using QuataVik.SME.Common.SmartEnums;

namespace QuataVik.SME.Core.UI.DropDownsData
{
    public class StringResourcesDataProvider : DataProvider<UserResourcesDataProvider.DataRow, ExtendableParameter>
    {
        public override string Name => CacheIdSE.StringResources.Name;

        public StringResourcesDataProvider() : base(null) { }

        public override Schema GetSchema()
        {
            var schema = new Schema()
            {
                Name = Name,
                Caption = Resources.Columns,
                Columns =
                [
                    new()
                    {
                        // Column names come from nameof on the shared row type, so renaming its
                        // properties keeps this schema in step.
                        Name = nameof(UserResourcesDataProvider.DataRow.Name),
                        Caption = Resources.Code,
                        Source = nameof(UserResourcesDataProvider.DataRow.Name),
                    },

                    new()
                    {
                        Name = nameof(UserResourcesDataProvider.DataRow.Caption),
                        Caption = Resources.Name,
                        Source = nameof(UserResourcesDataProvider.DataRow.Caption),
                    },

                    new()
                    {
                        Name = nameof(UserResourcesDataProvider.DataRow.System),
                        Caption = Resources.System,
                        Source = nameof(UserResourcesDataProvider.DataRow.System),
                        Type = SupportedType.Boolean
                    }
                ],
            };

            return schema;
        }

        public override DataProviderResult<UserResourcesDataProvider.DataRow> Execute(ExtendableParameter param, ExecutionSettings settings, List<object> keys = null!, bool withoutAccessCheck = false, HashSet<string> columns = null!)
        {
            if (settings?.ReloadData is true)
            {
                // Only the cached resources are refreshed; the system resources are read from the
                // service on every call.
                Core.UI.Settings.CoreCacheService.StringResources.Refresh(true);
            }

            var result = new DataProviderResult<UserResourcesDataProvider.DataRow>();

            var systemResourcesKvp = Core.UI.Settings.StringResourceService.GetSystemStringResources();
            var stringResources = Core.UI.Settings.CoreCacheService.StringResources.GetList();

            foreach (var item in systemResourcesKvp.OrderBy(el => el.Key))
            {
                // System rows carry System = true, while the cached rows below keep the default
                // false, and the Boolean column shows the difference.
                result.Rows.Add(new UserResourcesDataProvider.DataRow()
                {
                    Name = item.Key,
                    Caption = item.Value,
                    System = true
                });
            }

            // Nothing is removed against the system set, so a name found in both lists yields two
            // rows, with the system one first.
            foreach (var item in stringResources.OrderBy(el => el.Name))
            {
                result.Rows.Add(new UserResourcesDataProvider.DataRow()
                {
                    Name = item.Name,
                    Caption = item.Caption
                });
            }

            return result;
        }
    }
}
