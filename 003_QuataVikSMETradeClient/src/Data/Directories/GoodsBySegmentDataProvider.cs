/*
 * Describes goods rows split by segment, served through the DataProvider base under the name
 * "GoodsBySegment". A row is identified by the pair of MTID and SegmentCode, so the same item can
 * appear once per segment. GetKey packs that pair into a GoodsBySegmentRowKey and Matched unpacks
 * it again.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Models;

namespace QuataVik.SME.Trade.Client.Data.Directories
{
    public class GoodsBySegmentDataProvider(TradeClient client) : DataProvider<GoodsBySegmentDataProvider.DataRow, GoodsBySegmentDataProvider.Param>(client)
    {
        public override string Name => "GoodsBySegment";
        
        /// <summary>
        /// Code and name play no part in identity here: GetCode and GetName both return empty
        /// strings.
        /// </summary>
        public class DataRow : ExtendableRow, IRowWithKey, IMatchedUpdateKey
        {
            public int MTID { get; set; }
            public string MTCode { get; set; }
            public string Caption { get; set; }
            public string Type { get; set; }
            public string TypeName { get; set; }
            public string SegmentCode { get; set; }
            public string SegmentCaption { get; set; }
            public string FullCaption { get; set; }
            public string Group { get; set; }
            public string CPACode { get; set; }
            public string GroupCaption { get; set; }
            public string Unit { get; set; }   
            public string UnitBrief { get; set; }    
            public string AltUnit { get; set; }    
            public string AltUnitBrief { get; set; }              
            public string BarCode { get; set; }              
            public string Description { get; set; }              
            public string ExternalCode { get; set; }              
            public bool ShowInPriceList { get; set; }              
            public string Country { get; set; }            
            public string Producer { get; set; }            
            public string Property1 { get; set; }            
            public string Property2 { get; set; }            
            public decimal MinQty { get; set; }
            public decimal MaxQty { get; set; }
            public decimal Bonus { get; set; }
            public decimal Point { get; set; }
            public bool VAT { get; set; }
            public bool IsWeight { get; set; }
            public decimal Discount { get; set; }
            public string Body { get; set; }
            
            /// <summary>
            /// Builds a new key object on every call; the key class does not override Equals, so
            /// two keys for the same row compare alike only through Matched.
            /// </summary>
            public object GetKey()
                => new GoodsBySegmentRowKey {MTID = MTID, SegmentCode = SegmentCode};
            
            public string GetCode() => "";

            public string GetName() => "";

            /// <summary>
            /// Expects a GoodsBySegmentRowKey; another type makes the cast throw, and a null key
            /// throws on the first member access. Segment codes are compared exactly, so "A" and "A
            /// " differ.
            /// </summary>
            public bool Matched(object key) { 
                GoodsBySegmentRowKey m = (GoodsBySegmentRowKey) key; 
                return m.MTID == MTID && m.SegmentCode == SegmentCode;
            }
            
            /// <summary>
            /// A key created without values holds MTID -1 and an empty segment code.
            /// </summary>
            public class GoodsBySegmentRowKey
            {
                public int MTID { get; set; } = -1;
                public string SegmentCode { get; set; } = string.Empty;
            }
        }
        
        public class Param
        {
            public string SegmentCode { get; set; }
            public string MTCode { get; set; }
        }
    }
}
