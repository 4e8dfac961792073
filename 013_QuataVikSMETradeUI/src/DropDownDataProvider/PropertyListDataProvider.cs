/*
 * Supplies property-list values for a drop-down, optionally narrowed to one destination code given
 * in Param.MyDestCode. Execute refreshes the trade cache's property list on request and reads its
 * rows. It filters them by DestCode when a code is supplied, copies each into a DataRow and
 * returns the rows sorted by Code. GetSchema exposes DestCode, Code and Caption as columns.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Models.Data;
using QuataVik.SME.Trade.Common.Models.Caches;
using System.Collections.Generic;
using System.Linq;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.DropDownDataProvider
{
    public class PropertyListDataProvider : DataProvider<PropertyListDataProvider.DataRow, PropertyListDataProvider.Param>
    {
        public override string Name => "PropertyList";

        public PropertyListDataProvider()
        {
        }

        public class DataRow : ExtendableRow
        {
            public string DestCode { get; set; }
            public string Code { get; set; }
            public string Caption { get; set; }
            public byte[] TS { get; set; }

            public DataRow()
            {
            }

            public class Key
            {
                public string DestCode { get; set; }
                public string Code { get; set; }
            }
        }
        public class Param
        {
            /// <summary>
            /// Destination code to filter on; null, empty or whitespace means no filtering at all.
            /// </summary>
            public string MyDestCode { get; set; }
            public Param()
            {
            }
        }

        public override Schema GetSchema()
        {
            Schema schema = new()
            {
                Name = Name,
                Caption = QuataVik.SME.Trade.Common.Resources.PropertiesListsValues,
                Columns = [
                    new Column { Name="DestCode", Caption = QuataVik.SME.Trade.Common.Resources.AttributeType, Source = "DestCode" },
                    new Column { Name="Code", Caption = CommonResources.Code, Source = "Code" },
                    new Column {  Name="Caption", Caption = CommonResources.Name, Source = "Caption" },
                    ]
            };
            return schema;
        }

        public override DataProviderResult<DataRow> Execute(Param param, ExecutionSettings settings, List<object> keys = null, bool withoutAccessCheck = false, HashSet<string> columns = null)
        {
            if (settings?.ReloadData == true)
            {
                TradeSettings.TradeCacheService.PropertyList.Refresh(true);
            }
            var result = new DataProviderResult<DataRow>();
            result.Rows = new List<DataRow>();
            // Typed as IEnumerable so the Where below can be assigned back to the same variable.
            IEnumerable<PropertyListCacheRow> _query = TradeSettings.TradeCacheService.PropertyList.GetList();
            // IsNullOrWhiteSpace treats "  " like null, so a blank code returns the whole list
            // rather than matching rows whose DestCode is blank.
            if (!string.IsNullOrWhiteSpace(param.MyDestCode))
            {
                // String == is an ordinal, case-sensitive match: MyDestCode "COLOR" keeps DestCode
                // "COLOR" but drops "Color". The filter is deferred and runs as the foreach below
                // enumerates.
                _query = _query.Where(p => p.DestCode == param.MyDestCode);
            }
            DataRow row;
            foreach (var item in _query)
            {
                row = new DataRow
                {
                    Code = item.Code,
                    Caption = item.Caption,
                    DestCode = item.DestCode,
                    TS = item.TS
                };
                result.Rows.Add(row);
            }
            // Sorting happens after filtering, so only the kept rows are ordered by Code.
            result.Rows = result.Rows.OrderBy(x => x.Code).ToList();
            return result;
        }
    }
}
