/*
 * Declares the Discounts provider, whose rows describe a discount with its group, a start date and
 * an optional end date, an active flag, a priority, a use type, a document type and a segment,
 * each coded value paired with a caption. Rows are keyed, coded and matched by Code and named by
 * Caption, and the parameter is empty.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Models;

namespace QuataVik.SME.Trade.Client.Data.Directories
{
    public class DiscountsDataProvider(TradeClient client) : DataProvider<DiscountsDataProvider.DataRow, DiscountsDataProvider.Param>(client)
    {
        public class DataRow : ExtendableRow, IRowWithKey, IMatchedUpdateKey
        {
            public string Code { get; set; }
            public string Caption { get; set; }
            public string DiscountGroupCode { get; set; }
            public string DiscountGroupCaption { get; set; }
            public DateOnly DateStart { get; set; }
            public DateOnly? DateEnd { get; set; }
            public bool IsActive { get; set; }
            public byte Priority { get; set; }
            public string UseType { get; set; }
            public string UseTypeCaption { get; set; }
            public string DiscountDocType { get; set; }
            public string DiscountDocTypeCaption { get; set; }
            public string SegmentCode { get; set; }
            public string SegmentCaption { get; set; }
            public string Description { get; set; }
            public byte[] TS { get; set; }

            public object GetKey()
            {
                return this.Code;
            }

            public string GetCode()
            {
                return this.Code;
            }

            public string GetName()
            {
                return Caption;
            }

            public bool Matched(object key)
            {
                // ToString, unlike a cast, lets a non-string key match by its text, so key 42
                // matches Code "42". A null key throws NullReferenceException instead of matching.
                return Code == key.ToString();
            }
        }

        public class Param
        {
        }

        public override string Name => "Discounts";
    }
}
