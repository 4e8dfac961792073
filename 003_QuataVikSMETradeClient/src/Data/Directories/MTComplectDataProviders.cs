/*
 * Holds two providers for kits: MTComplectsDataProvider lists kit items under "MTComplects", and
 * MTComplectsPartsDataProvider lists their parts under "MTComplectsParts". Only parts rows carry a
 * key: each links a destination item (MTDestID) to a source item (MTSourceID), and that pair
 * identifies the row. Both classes take their behaviour from the DataProvider base and add only
 * names, row shapes and parameters.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Models;

namespace QuataVik.SME.Trade.Client.Data.Directories
{
    public class MTComplectsDataProvider(TradeClient client) : DataProvider<MTComplectsDataProvider.DataRow, MTComplectsDataProvider.Param>(client)
    {
        public override string Name => "MTComplects";
        
        /// <summary>
        /// Kit rows implement neither IRowWithKey nor IMatchedUpdateKey, so they expose no key.
        /// </summary>
        public class DataRow : ExtendableRow
        {
            public int MTID { get; set; }
            public string  MTCode { get; set; }
            public string  Caption { get; set; }
            public string  Unit { get; set; }
            public string  UnitBrief { get; set; }
            public string  Description { get; set; }
        }

        public class Param
        {
            public string Group { get; set; }
            public string ComplectCode { get; set; }
        }
    }

    public class MTComplectsPartsDataProvider(TradeClient client) : DataProvider<MTComplectsPartsDataProvider.DataRow, MTComplectsPartsDataProvider.Param>(client)
    {
        public override string Name => "MTComplectsParts";
        
        /// <summary>
        /// Two rows with the same MTDestID and MTSourceID match the same key, whatever their
        /// quantities or sums.
        /// </summary>
        public class DataRow : ExtendableRow, IRowWithKey, IMatchedUpdateKey
        {
            public int MTDestID { get; set; }
            public string MTDestCode { get; set; }
            public string MTDestCaption { get; set; }
            public string ItemType { get; set; }
            public string ItemTypeCaption { get; set; }
            public int MTSourceID { get; set; }
            public string MTSourceCode { get; set; }
            public string MTSourceCaption { get; set; }
            public string QntUnit { get; set; }
            public string QntUnitBrief { get; set; }
            public decimal QTY { get; set; }
            public decimal ComplectQTY { get; set; }
            public decimal SummPart { get; set; }
            public decimal Summ { get; set; }
            public bool VAT { get; set; }

            /// <summary>
            /// Packs the destination/source id pair into a new key object; the key class has no
            /// Equals override, so keys are compared through Matched.
            /// </summary>
            public object GetKey()
                => new MTComplectsRowKey {MTDestID = MTDestID, MTSourceID = MTSourceID};
            
            public string GetCode() => "";

            public string GetName() => "";

            /// <summary>
            /// Requires an MTComplectsRowKey; a key of another type makes the cast throw.
            /// </summary>
            public bool Matched(object key) { 
                MTComplectsRowKey m = (MTComplectsRowKey) key; 
                return m.MTDestID == MTDestID && m.MTSourceID == MTSourceID;
            }
            
            public class MTComplectsRowKey
            {
                public int MTDestID { get; set; }
                public int MTSourceID { get; set; }
            }
        }

        public class Param
        {
            /// <summary>
            /// Starts as an empty string rather than null.
            /// </summary>
            public string ComplectCode { get; set; } = string.Empty;
        }
    }
}
