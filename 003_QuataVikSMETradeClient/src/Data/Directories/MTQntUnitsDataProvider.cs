/*
 * Describes the units of measure per item, served through the DataProvider base under the name
 * "MTQntUnits". A row is one item–unit pair: GetKey packs MTID and QntUnit into an
 * MTQntUnitsRowKey and Matched compares both, so an item has one row per unit.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Models;

namespace QuataVik.SME.Trade.Client.Data.Directories
{
    public class MTQntUnitsDataProvider(TradeClient client) : DataProvider<MTQntUnitsDataProvider.DataRow, MTQntUnitsDataProvider.Param>(client)
    {
        public override string Name => "MTQntUnits";
        
        public class DataRow : ExtendableRow, IRowWithKey, IMatchedUpdateKey
        {
            public int MTID { get; set; }
            public string MTCode { get; set; }
            public string MTCaption { get; set; }
            public bool MTShowInPriceList { get; set; }
            public string QntUnit { get; set; }
            public string  QntUnitCaption { get; set; }
            public string  QntUnitBrief { get; set; }
            public decimal Coef { get; set; }
            public bool IsDefault { get; set; }
            public byte[] Image { get; set; }
            public bool ImageExists { get; set; }
            /// <summary>
            /// Yields e.g. "10,PCS" for MTID 10 and QntUnit "PCS "; QntUnit must not be null.
            /// </summary>
            public string ImgStr => MTID.ToString() + "," + QntUnit.Trim();
            public object GetKey()
                => new MTQntUnitsRowKey {MTID = MTID, QntUnit = QntUnit};
            
            public string GetCode() => "";

            public string GetName() => "";
            
            /// <summary>
            /// Units are compared untrimmed, so "PCS" and "PCS " are different keys here even
            /// though ImgStr trims them; a key of another type makes the cast throw.
            /// </summary>
            public bool Matched(object key) { 
                MTQntUnitsRowKey m = (MTQntUnitsRowKey) key; 
                return m.MTID == MTID && m.QntUnit == QntUnit;
            }
            
            public class MTQntUnitsRowKey
            {
                public int MTID { get; set; }
                public string QntUnit { get; set; }
            }
        }
        
        public class Param
        {
            public string MTCode { get; set; }
        }
    }
}
