/*
 * Declares the GoodsFilter provider, whose rows describe a goods item in full: codes and captions
 * in several languages, main and alternative units, group and group path, barcode, type, expense
 * method, VAT and eco fee, origin, properties, weight and marking flags, pricing factors, quantity
 * bounds and descriptive text. Rows use MTCode as their filter key and match a group filter either
 * by their own group or by descent in the group path. The parameter carries a price-list-only flag
 * and item type, group, name pattern and partner code filters.
 */
using QuataVik.SME.Client.Data;

namespace QuataVik.SME.Trade.Client.Data.DropDowns
{
    public class GoodsFilter(TradeClient client) : DataProvider<GoodsFilter.DataRow, GoodsFilter.Param>(client)
    {
        public class DataRow : ExtendableRow, IMatchedFilterKey
        {
            public int MTID { get; set; }
            public string MTCode { get; set; }
            public string Caption { get; set; }
            public string FullCaption { get; set; }
            public string Unit { get; set; }
            public string UnitBrief { get; set; }
            public string AltUnit { get; set; }
            public string AltUnitBrief { get; set; }
            public string Group { get; set; }
            public string GroupCaption { get; set; }
            public string GroupPath { get; set; }
            public string BarCode { get; set; }
            public string CPACode { get; set; }
            public string Type { get; set; }
            public string TypeName { get; set; }
            public string Description { get; set; }
            public string ExternalCode { get; set; }
            public string ExpenseMethod { get; set; }
            public string ExpenseMethodName { get; set; }
            public bool VAT { get; set; }
            public decimal EcoFeeRate { get; set; }
            public string Producer { get; set; }
            public string Country { get; set; }
            public string Property1 { get; set; }
            public string Property2 { get; set; }
            public string SubstituteItemsGroup { get; set; }
            public bool IsWeight { get; set; }
            public bool CheckMarking { get; set; }
            public bool ShowInPriceList { get; set; }
            public decimal Coeff { get; set; }
            public decimal Extra { get; set; }
            public decimal Bonus { get; set; }
            public decimal Point { get; set; }
            public decimal Discount { get; set; }
            /// <summary>
            /// PLUCode is nullable, so an item may have no PLU code at all.
            /// </summary>
            public int? PLUCode { get; set; }
            public decimal MinQty { get; set; }
            public decimal MaxQty { get; set; }
            public string Body { get; set; }
            public string CaptionEN { get; set; }
            public string CaptionRU { get; set; }
            public string AdditionalDescr1 { get; set; }
            public string AdditionalDescr2 { get; set; }

            public byte[] TS { get; }

            #region IMatchedFilterKey

            /// <summary>
            /// Filtering identifies a row by its MTCode, not by the numeric MTID.
            /// </summary>
            public object FilterKey => MTCode;

            public bool FilterMatched(object key, object path)
            {
                if ((string)key == Group)
                    return true;
                // When the key is not the row's own Group, the row matches if GroupPath extends
                // the given path by a "!" segment: path "A" matches "A!B" but not "AB". A null
                // GroupPath throws NullReferenceException.
                return GroupPath.StartsWith(path + "!");
            }

            #endregion IMatchedFilterKey
        }

        public class Param
        {
            public bool IsShowOnlyInPriceList { get; set; }
            /// <summary>
            /// The string filters default to empty strings, so an unset filter reads as "" rather
            /// than null.
            /// </summary>
            public string ItemType { get; set; } = "";
            public string Group { get; set; } = "";
            public string LikeName { get; set; } = "";
            public string PartnerCode { get; set; } = "";
        }

        public override string Name => "GoodsFilter";
    }
}
