/*
 * Supplies measurement units to a drop-down with Code, Caption and Brief for each unit. Execute
 * refreshes the trade cache's unit list when ReloadData is set. It builds one row per cached unit
 * through the three-argument DataRow constructor and returns the rows ordered by Code. GetSchema
 * declares the same three fields as columns, in that order.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Common.Models.Data;
using QuataVik.SME.Trade.Common.Models.Caches;
using System.Collections.Generic;
using System.Linq;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.DropDownDataProvider
{
    public class QntUnitsDataProvider : DataProvider<QntUnitsDataProvider.DataRow, QntUnitsDataProvider.Param>
    {
        public override string Name => "QntUnits";
        public QntUnitsDataProvider()
        {
        }
        public class DataRow : ExtendableRow
        {
            public string Code { get; set; }
            public string Caption { get; set; }
            public string Brief { get; set; }

            /// <summary>
            /// Sets all three fields at once in the order code, caption, brief; Execute passes
            /// cache values in that order, so swapping arguments would show Brief where the name
            /// belongs.
            /// </summary>
            public DataRow(string code, string caption, string brief)
            {
                Code = code;
                Caption = caption;
                Brief = brief;
            }

            /// <summary>
            /// The parameterless form leaves every field null.
            /// </summary>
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
            Schema schema = new()
            {
                Name = Name,
                Caption = CommonResources.MeasureUnits,
                Columns = [
                        new Column { Name="Code", Caption = CommonResources.Code, Source = "Code" },
                        new Column {  Name="Caption", Caption = CommonResources.Name, Source = "Caption" },
                        new Column {  Name="Brief", Caption = CommonResources.Brief, Source = "Brief" },
                    ]
            };
            return schema;
        }

        public override DataProviderResult<DataRow> Execute(Param param, ExecutionSettings settings, List<object> keys = null, bool withoutAccessCheck = false, HashSet<string> columns = null)
        {
            if (settings?.ReloadData == true)
            {
                TradeSettings.TradeCacheService.QntUnit.Refresh(true);
            }

            // Rows is created in the initializer so the Add calls below have a list to write into.
            var result = new DataProviderResult<DataRow>() { Rows = new List<DataRow>() };
            var _query = TradeSettings.TradeCacheService.QntUnit
                .GetList();

            DataRow row;
            // Declaring the loop variable as QntUnitCacheRow makes foreach cast each element to
            // that type.
            foreach (QntUnitCacheRow item in _query)
            {
                row = new DataRow(item.Code, item.Caption, item.Brief);
                result.Rows.Add(row);
            }

            // OrderBy uses the default string comparer, so codes sort as text, and a null Code
            // sorts ahead of any string.
            result.Rows = result.Rows.OrderBy(x => x.Code).ToList();
            return result;
        }
    }

}
