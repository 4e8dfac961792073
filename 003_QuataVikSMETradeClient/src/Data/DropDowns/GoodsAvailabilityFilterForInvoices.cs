/*
 * Declares the GoodsAvailabilityFilterForInvoices provider, whose rows give an item's code,
 * caption, group and group path, unit, quantity, price, barcode, type and substitute group. The
 * parameter carries a date, a storage, a retail flag, a price type, a name pattern, a substitute
 * group and view flags. Rows use MTCode as their filter key and match a group filter by their own
 * group or by descent in the group path.
 */
using QuataVik.SME.Client.Data;

namespace QuataVik.SME.Trade.Client.Data.DropDowns
{
    public class GoodsAvailabilityFilterForInvoices(TradeClient client) : DataProvider<GoodsAvailabilityFilterForInvoices.DataRow, GoodsAvailabilityFilterForInvoices.Param>(client)
    {
        public class DataRow : ExtendableRow, IMatchedFilterKey
        {
            public int MTID { get; set; }
            public string MTCode { get; set; }
            public string Caption { get; set; }
            public string CPACode { get; set; }
            public string Group { get; set; }
            public string GroupPath { get; set; }
            public string GroupCaption { get; set; }
            public string UnitBrief { get; set; }
            public decimal Quantity { get; set; }
            public decimal Price { get; set; }
            public string BarCode { get; set; }
            public string Description { get; set; }
            public string ItemType { get; set; }
            public string SubstituteItemsGroup { get; set; }

            #region IMatchedFilterKey

            public object FilterKey => MTCode;

            public bool FilterMatched(object key, object path)
            {
                if ((string)key == Group)
                    return true;
                // When the key is not the row's own Group, the row matches only if GroupPath
                // begins with the given path plus "!": for path "X", "X!Y" matches and "XY" does
                // not. A null GroupPath throws NullReferenceException.
                return GroupPath.StartsWith(path + "!");
            }

            #endregion IMatchedFilterKey
        }

        public class Param
        {
            public DateOnly AsOfDate { get; set; }
            public string Storage { get; set; }
            public bool Retail { get; set; }
            public string PriceType { get; set; }
            public string LikeName { get; set; }
            public string SubstituteItemsGroup { get; set; }
            public bool IsFilteredSearchView { get; set; }
            public bool ExtendedView { get; set; }
            public bool ShowAll { get; set; }
        }

        public override string Name => "GoodsAvailabilityFilterForInvoices";
    }
}
