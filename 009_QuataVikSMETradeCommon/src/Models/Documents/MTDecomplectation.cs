/*
 * Holds one decomplectation document as a plain data model with no behavior. Header fields name
 * the expense and income storages, the complect code, its quantity and unit, and one non-nullable
 * party-selection flag. Two lists carry the selected parties and the part rows. Every part-row
 * property and the header MaxRowID are bound to columns in MTDecomplectDbConstants.Fields through
 * SmeMasterDetailProperty. Compared with the complectation model, each part row carries its own
 * price and sum share and its own life, country, producer and property values with captions.
 */
using QuataVik.SME.Trade.Common.Db.Entities;
using System.Text.Json.Serialization;

namespace QuataVik.SME.Trade.Common.Models.Documents
{
    public class MTDecomplectation : TradeDocument
    {
        /// <summary>
        /// Used by System.Text.Json when deserializing; all state then arrives through the setters.
        /// </summary>
        [JsonConstructor]
        public MTDecomplectation() { }

        /// <summary>
        /// Flagged true, unlike each row property, which passes false. Being nullable, it can stay
        /// null until set.
        /// </summary>
        [SmeMasterDetailProperty(MTDecomplectDbConstants.Fields.MAXROWID, true)]
        public int? MaxRowID { get; set; }

        public string StorageExpense { get; set; } = null!;
        public string StorageIncome { get; set; } = null!;
        public string MTComplectCode { get; set; } = null!;
        public decimal? Quantity { get; set; }
        public string QuantityUnit { get; set; } = null!;
        /// <summary>
        /// A plain bool, so it defaults to false and cannot be null, unlike the nullable per-row
        /// flags in the complectation rows.
        /// </summary>
        public bool IsPartySelected { get; set; }
        public List<PartyRow> MTExpDocSelectedPartiesList { get; set; } = [];
        /// <summary>
        /// Initialized to an empty list, so code can enumerate it right after construction without
        /// a null check unless it is later set to null.
        /// </summary>
        public List<MTDecomplectationSpecificationRow> ComplectPartsList { get; set; } = [];
        /// <summary>
        /// One part row mapped column by column to MTDecomplectDbConstants.Fields.
        /// </summary>
        public class MTDecomplectationSpecificationRow
        {
            [JsonConstructor]
            public MTDecomplectationSpecificationRow() { }

            [SmeMasterDetailProperty(MTDecomplectDbConstants.Fields.ITEMCODE, false)]
            public string ItemCode { get; set; } = null!;
            [SmeMasterDetailProperty(MTDecomplectDbConstants.Fields.ITEMID, false)]
            public int? ItemID { get; set; }
            /// <summary>
            /// A short, so values are limited to the range up to 32767.
            /// </summary>
            [SmeMasterDetailProperty(MTDecomplectDbConstants.Fields.ROWNUM, false)]
            public short RowNum { get; set; }
            [SmeMasterDetailProperty(MTDecomplectDbConstants.Fields.QUANTITY, false)]
            public decimal? Quantity { get; set; }
            [SmeMasterDetailProperty(MTDecomplectDbConstants.Fields.UNITCODE, false)]
            public string UnitCode { get; set; } = null!;
            /// <summary>
            /// Nullable decimals, so null means no value rather than zero. Arithmetic on them
            /// yields null whenever either side is null.
            /// </summary>
            [SmeMasterDetailProperty(MTDecomplectDbConstants.Fields.PRICEPART, false)]
            public decimal? PricePart { get; set; }
            [SmeMasterDetailProperty(MTDecomplectDbConstants.Fields.SUMMAPART, false)]
            public decimal? SummaPart { get; set; }
            /// <summary>
            /// Nullable date, so null means no date was set.
            /// </summary>
            [SmeMasterDetailProperty(MTDecomplectDbConstants.Fields.USELIFE, false)]
            public DateOnly? UseLife { get; set; }
            [SmeMasterDetailProperty(MTDecomplectDbConstants.Fields.COUNTRY, false)]
            public string Country { get; set; } = null!;
            [SmeMasterDetailProperty(MTDecomplectDbConstants.Fields.PRODUCER, false)]
            public string Producer { get; set; } = null!;
            [SmeMasterDetailProperty(MTDecomplectDbConstants.Fields.PROPERTY1, false)]
            public string Property1 { get; set; } = null!;
            /// <summary>
            /// Captions are stored as separate columns next to the values they label, and nothing
            /// here keeps a caption and its value in step.
            /// </summary>
            [SmeMasterDetailProperty(MTDecomplectDbConstants.Fields.PROPERTY1CAPTION, false)]
            public string Property1Caption { get; set; } = null!;
            [SmeMasterDetailProperty(MTDecomplectDbConstants.Fields.PROPERTY2, false)]
            public string Property2 { get; set; } = null!;
            [SmeMasterDetailProperty(MTDecomplectDbConstants.Fields.PROPERTY2CAPTION, false)]
            public string Property2Caption { get; set; } = null!;
            [SmeMasterDetailProperty(MTDecomplectDbConstants.Fields.PRODUCERCAPTION, false)]
            public string ProducerCaption { get; set; } = null!;
            [SmeMasterDetailProperty(MTDecomplectDbConstants.Fields.ROWID, false)]
            public int? RowID { get; set; }
            [SmeMasterDetailProperty(MTDecomplectDbConstants.Fields.ITEMNAME, false)]
            public string ItemName { get; set; } = null!;
            [SmeMasterDetailProperty(MTDecomplectDbConstants.Fields.UNITBRIEF, false)]
            public string UnitBrief { get; set; } = null!;
        }
    }

}
