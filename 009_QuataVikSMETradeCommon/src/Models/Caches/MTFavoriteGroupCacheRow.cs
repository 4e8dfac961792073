/*
 * Holds one cached favorite group keyed by its integer Id, so KeyJSON is a bare JSON number such
 * as 7. The properties are get-only, so values can only be set through the constructor.
 * Deserialization goes through that constructor.
 */
using QuataVik.SME.Common.Models.Caches;
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace QuataVik.SME.Trade.Common.Models.Caches
{
    public class MTFavoriteGroupCacheRow : CacheRowBase<int>
    {
        public int Id { get; }
        public string Code { get; }
        public string Name { get; }
        public string HotKey { get; }
        public int OrderNum { get; }
        public bool ImageExists { get; }
        public Guid? ImageGUID { get; }

        public override string KeyJSON => JsonSerializer.Serialize(Id);

		/// <summary>
		/// Leaves every property at its default, because get-only properties cannot be set
		/// afterwards.
		/// </summary>
		public MTFavoriteGroupCacheRow() { }

        /// <summary>
        /// System.Text.Json binds constructor parameters to properties by name, ignoring case, so
        /// imageGuid fills ImageGUID. This attribute makes the deserializer use this constructor
        /// instead of the parameterless one.
        /// </summary>
        [JsonConstructor]
        public MTFavoriteGroupCacheRow(int id, string code, string name, string hotKey, int orderNum, 
            bool imageExists, Guid? imageGuid,
            byte[] ts)
        {
            Id = id;
            Code = code;
            Name = name;
            HotKey = hotKey;
            OrderNum = orderNum;
            ImageExists = imageExists;
            ImageGUID = imageGuid;
            TS = ts;
        }
    }
}
