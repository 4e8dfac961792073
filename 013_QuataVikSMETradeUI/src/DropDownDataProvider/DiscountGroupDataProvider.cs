/*
 * Supplies the discount-group drop-down list from the trade cache. GetSchema declares five
 * columns: code, caption, merge method code and name, and priority. Execute can refresh the cached
 * groups first, then copies every cached group into a DataRow and returns the rows sorted by code.
 * The nested DataRow and Param types are the row and parameter types the generic base is closed
 * over; Param is empty, so no filtering happens.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models.Data;
using QuataVik.SME.Trade.UI;
using QuataVik.SME.Trade.Common.Models;
using QuataVik.SME.Trade.Common.Models.Caches;

namespace QuataVik.SME.Trade.UI.DropDownDataProvider
{
    public class DiscountGroupDataProvider : DataProvider<DiscountGroupDataProvider.DataRow, DiscountGroupDataProvider.Param>
    {
        public override string Name => "DiscountGroup";
        public DiscountGroupDataProvider() : base(null)
        {

        }

        public override Schema GetSchema()
        {
            return new Schema()
            {
                Name = Name,
                Caption = Trade.Common.Resources.DiscountGroup,
                Columns =
                [
                    new Column()
                    {
                        // Each column's Source matches a DataRow property name of the same
                        // spelling.
                        Name = "Code",
                        Caption = Resources.Code,
                        Source = "Code"
                    },
                    new Column()
                    {
                        Name = "Caption",
                        Caption = Resources.Name,
                        Source = "Caption"
                    },
                    new Column()
                    {
                        Name = "Type",
                        Caption = Trade.Common.Resources.DiscountsMergeMethod,
                        Source = "Type"
                    },
                    new Column()
                    {
                        Name = "TypeCaption",
                        Caption = Trade.Common.Resources.MethodName,
                        Source = "TypeCaption"
                    },
                    new Column()
                    {
                        Name = "Priority",
                        Caption = Trade.Common.Resources.Priority,
                        Source = "Priority",
                        Type = SupportedType.Byte
                    }
                ]
            };
        }

        public override DataProviderResult<DiscountGroupDataProvider.DataRow> Execute(DiscountGroupDataProvider.Param param, ExecutionSettings settings, System.Collections.Generic.List<object> keys = null, bool withoutAccessCheck = false, System.Collections.Generic.HashSet<string> columns = null)
        {
            // The refresh runs only when settings is non-null and ReloadData is true; otherwise
            // the current cache contents are listed.
            if (settings?.ReloadData == true) { TradeSettings.TradeCacheService.DiscountGroup.Refresh(true); }

            var result = new DataProviderResult<DiscountGroupDataProvider.DataRow>();
            result.Rows = [];
            foreach (var row in TradeSettings.TradeCacheService.DiscountGroup.GetList())
            {
                // Cache fields map one-to-one onto row properties, including both the method code
                // and its caption.
                var newRow = new DiscountGroupDataProvider.DataRow()
                {
                    Code = row.Code,
                    Caption = row.Caption,
                    Type = row.Type,
                    TypeCaption = row.TypeCaption,
                    Priority = row.Priority
                };
                result.Rows.Add(newRow);
            }

            // Final order is by Code using the default string comparer, not by Priority; for
            // example, codes "B" priority 1 and "A" priority 5 come out A then B.
            result.Rows = [.. result.Rows.OrderBy(x => x.Code)];
            return result;
        }

        /// <summary>
        /// Row shape shown by the drop-down; it has one property per schema column.
        /// </summary>
        public class DataRow : ExtendableRow
        {
            public string Code { get; set; }
            public string Caption { get; set; }
            public string Type { get; set; }
            public string TypeCaption { get; set; }
            public byte Priority { get; set; }
        }

        /// <summary>
        /// Empty parameter type; Execute ignores it.
        /// </summary>
        public class Param
        {

        }
    }
}
