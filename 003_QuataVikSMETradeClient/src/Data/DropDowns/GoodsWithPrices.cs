/*
 * Declares the GoodsWithPrices provider, whose rows give a goods code, caption, group and group
 * path, price, unit and description for a date, a price type, a name pattern, a partner code and
 * an item type. Rows use GoodCode as their filter key.
 */
using QuataVik.SME.Client.Data;

namespace QuataVik.SME.Trade.Client.Data.DropDowns
{
    public class GoodsWithPrices(TradeClient client) : DataProvider<GoodsWithPrices.DataRow, GoodsWithPrices.Param>(client)
    {
        public class DataRow : ExtendableRow, IMatchedFilterKey
        {
            public string GoodCode { get; set; }
            public string Caption { get; set; }
            public string CPACode { get; set; }
            public string Group { get; set; }
            public string GroupPath { get; set; }
            public decimal Price { get; set; }
            public string UnitBrief { get; set; }
            public string Description { get; set; }

            #region IMatchedFilterKey

            public object FilterKey => GoodCode;

            public bool FilterMatched(object key, object path)
            {
                if ((string)key == Group)
                    return true;
                // When the key is not the row's own Group, the row matches if GroupPath starts
                // with the given path plus "!": for path "A", "A!B" matches and "AB" does not.
                return GroupPath.StartsWith(path + "!");
            }

            #endregion IMatchedFilterKey
        }

        public class Param
        {
            public DateOnly Date { get; set; }
            public string PriceType { get; set; }
            public string LikeName { get; set; }
            public string PartCode { get; set; }
            public string ItemType { get; set; }
        }

        public override string Name => "GoodsWithPrices";
    }
}
