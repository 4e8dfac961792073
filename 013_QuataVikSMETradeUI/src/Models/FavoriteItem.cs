/*
 * Turns one favorites entry into a single display model, built from one of three sources. The
 * first is a cached favorite group. The second is a cached favorite material, resolved through the
 * material, unit and current-price caches. The third is a row that a favorites data provider has
 * already flattened. Groups get FavType 2, with no unit and no price, and an image key of the ID
 * plus a trailing comma. Materials get FavType 1 and an image key of ID, comma and unit code. Both
 * cache-based constructors stamp LoginService.UserId as the owner.
 */
using QuataVik.SME.Common.Extensions;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;

namespace QuataVik.SME.Trade.UI.Models
{
    public class FavoriteItem
    {
        public int MTID { get; }

        public string MTCode { get; set; }

        public string GroupCode { get; }

        public string GroupCaption { get; }

        public string Caption { get; set; }

        public string UnitCode { get; }

        public string UnitBrief { get; set; }

        public bool HasUnit { get; }

        public decimal Price { get; set; }

        public bool HasPrice { get; }

        public bool HasImage { get; }

        public bool IsGroup { get; }

        public string HotKey { get; }

        public bool HasHotKey { get; }

        public int UserID { get; }

        public int OrderNum { get; }

        public byte FavType { get; }

        public string ImgStr { get; }

        /// <summary>
        /// A group reuses its code for both MTCode and GroupCode, and its name for both Caption and
        /// GroupCaption.
        /// </summary>
        public FavoriteItem(MTFavoriteGroupCacheRow favoriteGroupsCacheRow)
        {
            this.MTID = favoriteGroupsCacheRow.Id;
            this.MTCode = favoriteGroupsCacheRow.Code;
            this.GroupCode = favoriteGroupsCacheRow.Code;
            this.GroupCaption = favoriteGroupsCacheRow.Name;
            this.Caption = favoriteGroupsCacheRow.Name;
            this.UnitCode = "";
            this.UnitBrief = "";
            this.HasUnit = false;
            this.Price = 0.0M.RoundAs(2);
            this.HasPrice = false;
            this.HasImage = favoriteGroupsCacheRow.ImageExists;
            this.IsGroup = true;
            this.HotKey = favoriteGroupsCacheRow.HotKey;
            this.HasHotKey = !string.IsNullOrWhiteSpace(favoriteGroupsCacheRow.HotKey);
            this.UserID = LoginService.UserId;
            this.OrderNum = favoriteGroupsCacheRow.OrderNum;
            this.FavType = 2;
            // For group ID 12 the key is "12,", the same shape as a material key with an empty
            // unit part.
            this.ImgStr = $"{this.MTID},";
        }

        /// <summary>
        /// Four cache lookups run in sequence: material by ID, material unit by code, unit
        /// directory entry, then current price. If any of the first three returns null, the member
        /// access right after it throws.
        /// </summary>
        public FavoriteItem(MTFavoriteCacheRow favoriteMaterialCacheRow, string priceListType, string vATType)
        {
            this.MTID = favoriteMaterialCacheRow.Id;
            MaterialCacheRow materialCacheRow = TradeSettings.TradeCacheService.Material.GetItemById(this.MTID);
            this.MTCode = materialCacheRow.MTCode;
            this.GroupCode = favoriteMaterialCacheRow.Group;
            this.GroupCaption = materialCacheRow.GroupRow.Caption;
            this.Caption = materialCacheRow.Caption;
            this.UnitCode = favoriteMaterialCacheRow.UnitCode;
            MaterialCacheRow.QntUnitRow materialQntUnit = TradeSettings.TradeCacheService.Material.GetQntUnit(this.MTCode, this.UnitCode);
            this.UnitBrief = TradeSettings.TradeCacheService.QntUnit.GetItem(materialQntUnit.QntUnit).Brief;
            this.HasUnit = true;
            CurrentPricesCacheRow.RowKey priceKey = new CurrentPricesCacheRow.RowKey()
            {
                MTID = this.MTID,
                PriceType = priceListType,
                Unit = this.UnitCode
            };
            // The price row is keyed by material ID, price list type and unit code, so the same
            // material can have a different price in each unit.
            CurrentPricesCacheRow currentPricesCacheRow =
                TradeSettings.TradeCacheService.CurrentPrices.GetItem(priceKey);
            // With no matching price row, Price keeps its default of 0, yet HasPrice is still set
            // to true below.
            if (currentPricesCacheRow != null)
                this.Price = currentPricesCacheRow.Price.RoundAs(2);

            this.HasPrice = true;
            this.HasImage = materialCacheRow.ImageExists;
            this.IsGroup = false;
            this.HotKey = favoriteMaterialCacheRow.HotKey;
            this.HasHotKey = !string.IsNullOrWhiteSpace(favoriteMaterialCacheRow.HotKey);
            this.UserID = LoginService.UserId;
            this.OrderNum = favoriteMaterialCacheRow.OrderNum;
            this.FavType = 1;
            // For ID 12 and unit code U1 the key is "12,U1".
            this.ImgStr = $"{this.MTID},{this.UnitCode}";
        }

        /// <summary>
        /// Copies every provider column as given. Price is the only value changed, passed through
        /// RoundAs(2) like the price in the material constructor.
        /// </summary>
        public FavoriteItem(MTFavoritesDataProvider.DataRow favoriteItemDataProviderRow)
        {
            this.MTID = favoriteItemDataProviderRow.MTID;
            this.MTCode = favoriteItemDataProviderRow.MTCode;
            this.GroupCode = favoriteItemDataProviderRow.GroupCode;
            this.GroupCaption = favoriteItemDataProviderRow.GroupCaption;
            this.Caption = favoriteItemDataProviderRow.Caption;
            this.UnitCode = favoriteItemDataProviderRow.UnitCode;
            this.UnitBrief = favoriteItemDataProviderRow.UnitBrief;
            this.HasUnit = favoriteItemDataProviderRow.HasUnit;
            this.Price = favoriteItemDataProviderRow.Price.RoundAs(2);
            this.HasPrice = favoriteItemDataProviderRow.HasPrice;
            this.HasImage = favoriteItemDataProviderRow.HasImage;
            this.IsGroup = favoriteItemDataProviderRow.IsGroup;
            this.HotKey = favoriteItemDataProviderRow.HotKey;
            this.HasHotKey = favoriteItemDataProviderRow.HasHotKey;
            this.UserID = favoriteItemDataProviderRow.UserID;
            this.OrderNum = favoriteItemDataProviderRow.OrderNum;
            this.FavType = favoriteItemDataProviderRow.FavType;
            this.ImgStr = favoriteItemDataProviderRow.ImgStr;
        }
    }
}
