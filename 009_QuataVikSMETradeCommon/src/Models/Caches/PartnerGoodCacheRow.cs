/*
 * Holds one cached row that links a partner's item code and unit to MTID, Unit and Coeff. It is
 * keyed by the triple PartID, PartItemCode and PartItemUnit. KeyJSON serializes that triple
 * through RowKey, which supplies the matching value equality and hashing.
 */
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Trade.Common.SmartEnums;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace QuataVik.SME.Trade.Common.Models.Caches
{
    public class PartnerGoodCacheRow : CacheRowBase<PartnerGoodCacheRow.RowKey>
    {
        /// <summary>
        /// Builds a new RowKey on each read. Rows with equal triples therefore produce identical
        /// key JSON, whatever their Coeff, MTID or Unit.
        /// </summary>
        public override string KeyJSON => JsonSerializer.Serialize(new RowKey() { PartID = PartID, 
            PartItemCode = PartItemCode, PartItemUnit = PartItemUnit });

		public int PartID { get; set; }

		public string PartItemCode { get; set; } = null!;

		public string PartItemUnit { get; set; } = null!;

		public decimal Coeff { get; set; }

		public int MTID { get; set; }

		public string Unit { get; set; } = null!;

		public PartnerGoodCacheRow() { }

		/// <summary>
		/// Marked so deserialization uses this constructor rather than the parameterless one, with
		/// parameters bound to properties by name.
		/// </summary>
		[JsonConstructor]
		public PartnerGoodCacheRow(int partID, string partItemCode, string partItemUnit, 
			decimal coeff, int mtID, string unit, byte[] ts)
		{
			PartID = partID;
			PartItemCode = partItemCode;
			PartItemUnit = partItemUnit;
			Coeff = coeff;
			MTID = mtID;
			Unit = unit;
			TS = ts;
		}

		public class RowKey
        {
			public int PartID { get; set; }

			public string PartItemCode { get; set; } = null!;

			public string PartItemUnit { get; set; } = null!;

			public RowKey() { }

			public RowKey(int partId, string partItemCode, string partItemUnit) : this()
            {
				PartID = partId;
				PartItemCode = partItemCode;
				PartItemUnit = partItemUnit;
			}

			/// <summary>
			/// Concatenation can collide: code "A", unit "B1", id 2 and code "AB", unit "1", id 2
			/// both hash "AB12". Equals still distinguishes them.
			/// </summary>
			public override int GetHashCode() => (PartItemCode + PartItemUnit + PartID.ToString()).GetHashCode();

			public override bool Equals(object? obj) => Equals(obj as RowKey);

			/// <summary>
			/// All three parts must match, with strings compared ordinally. Null or a non-RowKey
			/// yields false.
			/// </summary>
			public bool Equals(RowKey? obj) => obj is not null && obj.PartID == PartID
                && obj.PartItemCode == PartItemCode && obj.PartItemUnit == PartItemUnit;
		}
	}
}
