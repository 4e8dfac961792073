/*
 * Describes per-user favourite items and groups, served through the DataProvider base under the
 * name "MTFavorites". GetKey always packs MTID, MTCode, unit code and UserID into an
 * MTFavoritesRowKey, but Matched compares only three of them, chosen by FavType. Param carries
 * user, group, price type, date, VAT and currency settings.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Models;

namespace QuataVik.SME.Trade.Client.Data.Directories
{
    public class MTFavoritesDataProvider(TradeClient client) : DataProvider<MTFavoritesDataProvider.DataRow, MTFavoritesDataProvider.Param>(client)
    {
        public override string Name => "MTFavorites";
        
        public class DataRow : ExtendableRow, IRowWithKey, IMatchedUpdateKey
        {
            public int MTID { get; set; }
            public string MTCode { get; set; }
            public string GroupCode { get; set; }
            public string GroupCaption { get; set; }
            public string Caption { get; set; }
            public string UnitCode { get; set; }
            public string UnitBrief { get; set; }
            public bool HasUnit { get; set; }
            public decimal Price { get; set; }
            public bool HasPrice { get; set; }
            public bool HasImage { get; set; }
            public bool IsGroup { get; set; }
            public string HotKey { get; set; }
            public bool HasHotKey { get; set; }
            public int UserID { get; set; }
            public int OrderNum { get; set; }
            public byte FavType { get; set; }
            public string ImgStr { get; set; }
            
            /// <summary>
            /// Fills all four fields whatever the FavType, so the same key serves either branch of
            /// Matched.
            /// </summary>
            public object GetKey()
                => new MTFavoritesRowKey 
                {
                    MTID = MTID, 
                    MTCode = MTCode,
                    MTUnitCode = UnitCode,
                    UserID = UserID
                };
            
            public string GetCode() => "";

            public string GetName() => "";
            
            /// <summary>
            /// Implemented explicitly, so it is reachable only through an IMatchedUpdateKey
            /// reference. With FavType 1 the unit decides: MTID 5, user 2, unit "PCS" does not
            /// match a key for unit "BOX". Any other FavType ignores the unit and compares MTCode
            /// instead, so those two keys match if their MTCode agrees. MTID and UserID are checked
            /// in both cases.
            /// </summary>
            bool IMatchedUpdateKey.Matched(object key)
            { 
                MTFavoritesRowKey m = (MTFavoritesRowKey)key;
                return FavType == 1
                    ? m.MTID == MTID && m.UserID == UserID && m.MTUnitCode == UnitCode
                    : m.MTCode == MTCode && m.UserID == UserID && m.MTID == MTID;
            }

            public class MTFavoritesRowKey
            {             
                public int MTID { get; set; }
                public string MTCode { get; set; }
                public string MTUnitCode { get; set; }
                public int UserID { get; set; }
            }
        }
        
        public class Param
        {
            public bool OnlyMaterials { get; set; }
            public bool OnlyGroups { get; set; }
            public string GroupCode { get; set; }
            public int UserId { get; set; }
            public string PriceType { get; set; }
            public DateOnly Date { get; set; }
            public string VatType { get; set; }
            public string CurrCode { get; set; }
        }
    }
}
