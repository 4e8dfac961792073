/*
 * Declares the GoodsAvailabilityFilter provider, whose rows give an item's type, code, caption,
 * unit, group and group path, quantity, price and VAT flag. The parameter carries a date, a
 * storage, retail, services and show-all flags, a group, a price list type, an item code and a
 * show-price flag. Rows use MTCode as their filter key and match a group filter either by their
 * own group or by lying under it in the group path.
 */
using QuataVik.SME.Client.Data;

namespace QuataVik.SME.Trade.Client.Data.DropDowns
{
    public class GoodsAvailabilityFilter(TradeClient client) : DataProvider<GoodsAvailabilityFilter.DataRow, GoodsAvailabilityFilter.Param>(client)
    {
        public class DataRow : ExtendableRow, IMatchedFilterKey
        {
            public string ItemType { get; set; }
            public string ItemTypeCaption { get; set; }
            public int MTID { get; set; }
            public string MTCode { get; set; }
            public string Caption { get; set; }
            public string CPACode { get; set; }
            public string Unit { get; set; }
            public string UnitBrief { get; set; }
            public string Group { get; set; }
            public string GroupPath { get; set; }
            public string GroupCaption { get; set; }
            public string Description { get; set; }
            public decimal Quantity { get; set; }
            public decimal Price { get; set; }
            public bool VAT { get; set; }
            public string SubstituteItemsGroup { get; set; }

            public byte[] TS { get; }

            #region IMatchedFilterKey

            public object FilterKey => MTCode;

            public bool FilterMatched(object key, object path)
            {
                if ((string)key == Group)
                    return true;
                // When the key is not the row's own Group, the row matches if its path continues
                // the given path at a "!" boundary: path "A!B" matches GroupPath "A!B!C" but not
                // "A!BC". A null GroupPath throws NullReferenceException here.
                return GroupPath.StartsWith(path + "!");
            }

            #endregion IMatchedFilterKey
        }

        public class Param
        {
            public DateOnly AsOfDate { get; set; }
            public string Storage { get; set; }
            public bool ForRetail { get; set; }
            public bool IncludeServices { get; set; }
            public bool ShowAll { get; set; }
            public string Group { get; set; }
            public string PriceListType { get; set; }
            public string MTCode { get; set; }
            public bool ShowPrice { get; set; }
        }

        public override string Name => "GoodsAvailabilityFilter";
    }
}
