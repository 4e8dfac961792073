/*
 * Holds one cached favorite entry whose identity is the pair of Id and UnitCode, not Id alone.
 * KeyJSON serializes that pair through the nested RowKey, and RowKey gives the pair value equality
 * and hashing so equal pairs count as the same key.
 */
using QuataVik.SME.Common.Models.Caches;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace QuataVik.SME.Trade.Common.Models.Caches
{
    public class MTFavoriteCacheRow : CacheRowBase<MTFavoriteCacheRow.RowKey>
    {
        public int Id { get; set; }

        public string UnitCode { get; set; } = null!;

        public string Group { get; set; } = null!;

        public string HotKey { get; set; } = null!;

        public int OrderNum { get; set; }

        /// <summary>
        /// A new RowKey is built on each read, so two rows with the same Id and UnitCode produce
        /// identical JSON, for example {"Id":5,"UnitCode":"pcs"} under default System.Text.Json
        /// naming.
        /// </summary>
        public override string KeyJSON => JsonSerializer.Serialize(new RowKey() { Id = Id, UnitCode = UnitCode });

        /// <summary>
        /// Replaces the null! initializers with empty strings and zeros, so a row built this way
        /// has no null strings.
        /// </summary>
        public MTFavoriteCacheRow()
        {
            Id = 0;
            UnitCode = string.Empty;
            Group = string.Empty;
            HotKey = string.Empty;
            OrderNum = 0;
        }

        public MTFavoriteCacheRow(int id, string unitCode, string group, string hotKey, int orderNum,
            byte[] ts)
        {
            Id = id;
            UnitCode = unitCode;
            Group = group;
            HotKey = hotKey;
            OrderNum = orderNum;
            TS = ts;
        }

        public class RowKey()
        {
            public int Id { get; set; }
            public string UnitCode { get; set; } = null!;

            public RowKey(int id, string unitCode) : this()
            {
                Id = id;
                UnitCode = unitCode;
            }

            /// <summary>
            /// Hashes the concatenated text, so different pairs can collide: UnitCode "a1" with Id
            /// 2 and UnitCode "a" with Id 12 both hash "a12". Equals still tells them apart.
            /// </summary>
            public override int GetHashCode() => (UnitCode + Id.ToString()).GetHashCode();

            public override bool Equals(object? obj) => Equals(obj as RowKey);

            /// <summary>
            /// Compares both fields, with strings compared ordinally. Null, or a non-RowKey passed
            /// through the object overload (which becomes null via as), returns false.
            /// </summary>
            public bool Equals(RowKey? obj) =>
                obj is not null && obj.Id == Id && obj.UnitCode == UnitCode;
        }
     }
}
