/*
 * Supplies property entries to a drop-down as rows carrying Code, Caption, NextProperty and TS,
 * read from the trade cache's property list. Execute refreshes that cache on request, copies each
 * cached item field for field into a new row and returns the rows ordered by Code. GetSchema lists
 * three of those fields as columns.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Common.Models.Data;
using System.Collections.Generic;
using System.Linq;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.DropDownDataProvider
{
    public class PropertyDataProvider : DataProvider<PropertyDataProvider.DataRow, PropertyDataProvider.Param>
    {
        public override string Name => "Property";

        public PropertyDataProvider()
        {
        }

        /// <summary>
        /// Row shape returned by Execute; TS is filled from the cache but has no column in the
        /// schema, so it travels with the row without being shown.
        /// </summary>
        public class DataRow : ExtendableRow
        {
            public string NextProperty { get; set; }
            public string Code { get; set; }
            public string Caption { get; set; }
            public byte[] TS { get; set; }

            public DataRow()
            {
            }
        }
        public class Param
        {
            public Param()
            {
            }
        }

        public override Schema GetSchema()
        {
            // The NextProperty column uses a literal caption, while its neighbours take theirs
            // from resource strings.
            Schema schema = new()
            {
                Name = Name,
                Caption = QuataVik.SME.Trade.Common.Resources.Properties,
                Columns = [
                    new Column { Name="NextProperty", Caption = "NextProperty", Source = "NextProperty" },
                    new Column { Name="Code", Caption = CommonResources.Code, Source = "Code" },
                    new Column {  Name="Caption", Caption = CommonResources.Name, Source = "Caption" },
                    ]
            };
            return schema;
        }

        public override DataProviderResult<DataRow> Execute(Param param, ExecutionSettings settings, List<object> keys = null, bool withoutAccessCheck = false, HashSet<string> columns = null)
        {
            // Refresh runs only when settings is non-null and ReloadData is true, so the GetList
            // call below then reads the refreshed list.
            if (settings?.ReloadData == true)
            {
                TradeSettings.TradeCacheService.Property.Refresh(true);
            }
            var result = new DataProviderResult<DataRow>();
            result.Rows = new List<DataRow>();
            DataRow row;
            foreach (var item in TradeSettings.TradeCacheService.Property.GetList())
            {
                row = new DataRow
                {
                    Code = item.Code,
                    Caption = item.Caption,
                    NextProperty = item.NextProperty,
                    TS = item.TS
                };
                result.Rows.Add(row);
            }
            // OrderBy is stable, so rows with equal Code keep their cache order; the sorted copy
            // replaces the list built above.
            result.Rows = result.Rows.OrderBy(x => x.Code).ToList();
            return result;
        }
    }
}
