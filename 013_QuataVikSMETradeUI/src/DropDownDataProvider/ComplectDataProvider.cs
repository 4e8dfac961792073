/*
 * Supplies the rows and column layout for a drop-down of materials flagged IsComplect, taken from
 * the trade material cache. GetSchema lists four text columns whose Source names match the DataRow
 * properties. Execute builds DataRow objects from cache rows, optionally limited to one group
 * given in Param. It can force a material cache refresh before reading, and it returns the rows
 * sorted by MTCode.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Models.Data;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using System.Collections.Generic;
using System.Linq;

namespace QuataVik.SME.Trade.UI.DropDownDataProvider
{
    public class ComplectDataProvider : DataProvider<ComplectDataProvider.DataRow, ComplectDataProvider.Param>
    {
        #region Fields
        public override string Name => "Complect";
        #endregion

        #region Methods

        public override Schema GetSchema()
        {
            var schema = new Schema()
            {
                Name = Name,
                Caption = SME.Common.Resources.Complect,
            };

            var columns = new List<Column>
            {
                new Column { Name = "MTCode", Caption = SME.Common.Resources.Code, Source="MTCode" },
                new Column { Name = "Caption", Caption = SME.Common.Resources.Name, Source="Caption" },
                new Column { Name = "UnitBrief", Caption = SME.Common.Resources.MeasureUnit, Source="UnitBrief" },
                new Column { Name = "Description", Caption = SME.Common.Resources.Specification, Source="Description" },
            };
            schema.Columns = columns;

            return schema;
        }

        public override DataProviderResult<DataRow> Execute(Param param, ExecutionSettings settings, List<object> keys = null, bool withoutAccessCheck = false, HashSet<string> columns = null)
        {
            // When settings is null or ReloadData is not true, the cached materials are used as
            // they are.
            if (settings?.ReloadData == true)
            {
                TradeSettings.TradeCacheService.Material.Refresh(true);
            }

            var result = new DataProviderResult<DataRow>();
            result.Rows = new List<DataRow>();

            IEnumerable<MaterialCacheRow> resultList;
            // With a non-blank group, that group's items are fetched and then filtered to
            // IsComplect; with a null, empty or whitespace group, the IsComplect predicate is
            // passed to GetList and applied over the whole cache.
            if (!string.IsNullOrWhiteSpace(param.Group))
            {
                resultList = TradeSettings.TradeCacheService.Material.GetItems(param.Group).Where(p => p.IsComplect);
            }
            else
            {
                resultList = TradeSettings.TradeCacheService.Material.GetList(p => p.IsComplect);
            }

            foreach (var item in resultList)
            {
                // The unit brief is read through UnitRow without a null check, so every complect
                // row reaching this point must have its UnitRow set.
                var dataRow = new DataRow(
                    item.MTCode,
                    item.Caption,
                    item.UnitRow.Brief,
                    item.Description
                );
                result.Rows.Add(dataRow);
            }

            // Sorting is textual by MTCode; for example "A10" comes before "A9".
            result.Rows = result.Rows.OrderBy(x => x.MTCode).ToList();

            return result;
        }
        #endregion

        #region Extra Classes
        /// <summary>
        /// Property names match the schema column Sources, which is how each column finds its
        /// value.
        /// </summary>
        public class DataRow : ExtendableRow
        {
            public DataRow(string mtCode, string caption, string unitBrief, string description)
            {
                MTCode = mtCode;
                Caption = caption;
                UnitBrief = unitBrief;
                Description = description;
            }

            public DataRow() { }
            public string MTCode { get; set; }

            public string Caption { get; set; }

            public string UnitBrief { get; set; }
            
            public string Description { get; set; }
        }

        public class Param
        {
            public Param() { }

            public string Group { get; set; }
        }
        #endregion
    }
}
