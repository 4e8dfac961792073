/*
 * Builds the rows of a favorites picker from the trade caches. Execute works in one of two modes
 * chosen by Param.OnlyMaterials. In that mode it lists the favorite items belonging to one
 * favorite group. Otherwise it lists every favorite group, followed by the favorite items that
 * have no group. Each item row joins a favorite record with its cached material, the quantity
 * unit's brief name and a price looked up through PriceHelper for the requested price type and VAT
 * type. Group rows and item rows share one DataRow shape and are told apart by IsGroup and FavType
 * (2 for a group, 1 for an item).
 */
using QuataVik.SME.Client;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Models.Data;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.UI.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuataVik.SME.Trade.UI.DropDownDataProvider
{
    public class MTCachedFavoritesDataProvider : DataProvider<MTCachedFavoritesDataProvider.DataRow, MTCachedFavoritesDataProvider.Param>
    {
        public MTCachedFavoritesDataProvider() : base(null)
        {
        }

        public override string Name => "MTFavorites";

        /// <summary>
        /// Lists eighteen columns, one for each DataRow property, with matching Name and Source.
        /// Several captions are the literal property names rather than resource strings.
        /// </summary>
        public override Schema GetSchema()
        {
            Schema schema = new Schema
            {
                Name = Name,
                Caption = Resources.MTFavorites
            };
            List<Column> columns = [
                new Column
                {
                    Name = "OrderNum",
                    Caption = QuataVik.SME.Common.Resources.RowNumber,
                    Source = "OrderNum"
                },
                new Column
                {
                    Name = "MTID",
                    Caption = "MTID",
                    Source = "MTID"
                },
                new Column
                {
                    Name = "MTCode",
                    Caption = QuataVik.SME.Common.Resources.Code,
                    Source = "MTCode"
                },
                new Column
                {
                    Name = "Caption",
                    Caption = QuataVik.SME.Common.Resources.Name,
                    Source = "Caption"
                },
                new Column
                {
                    Name = "UnitCode",
                    Caption = QuataVik.SME.Common.Resources.Unit,
                    Source = "UnitCode"
                },
                new Column
                {
                    Name = "UnitBrief",
                    Caption = QuataVik.SME.Common.Resources.Brief,
                    Source = "UnitBrief"
                },
                new Column
                {
                    Name = "HasUnit",
                    Caption ="HasUnit",
                    Source = "HasUnit"
                },
                new Column
                {
                    Name = "Price",
                    Caption = QuataVik.SME.Common.Resources.Price,
                    Source = "Price",
                },
                new Column
                {
                    Name = "HasPrice",
                    Caption = "HasPrice",
                    Source = "HasPrice"
                },
                new Column
                {
                    Name = "HasImage",
                    Caption = "HasImage",
                    Source = "HasImage"
                },
                new Column
                {
                    Name = "HotKey",
                    Caption = QuataVik.SME.Common.Resources.HotKey,
                    Source = "HotKey"
                },
                new Column
                {
                    Name = "IsGroup",
                    Caption = "IsGroup",
                    Source = "IsGroup"
                },
                new Column
                {
                    Name = "GroupCode",
                    Caption = QuataVik.SME.Common.Resources.Code,
                    Source = "GroupCode"
                },
                new Column
                {
                    Name = "GroupCaption",
                    Caption = QuataVik.SME.Common.Resources.Name,
                    Source = "GroupCaption"
                },
                new Column
                {
                    Name = "HasHotKey",
                    Caption = "HasHotKey",
                    Source = "HasHotKey"
                },
                new Column
                {
                    Name = "UserID",
                    Caption = "UserID",
                    Source = "UserID"
                },
                new Column
                {
                    Name = "FavType",
                    Caption = "FavType",
                    Source = "FavType"
                },
                new Column
                {
                    Name = "ImgStr",
                    Caption = "ImgStr",
                    Source = "ImgStr"
                }];
            schema.Columns = columns;
            return schema;
        }

        public override DataProviderResult<DataRow> Execute(Param param, ExecutionSettings settings, List<object> keys = null, bool withoutAccessCheck = false, HashSet<string> columns = null)
        {
            // ReloadData refreshes only the favorites cache. Materials, units, groups and prices
            // are read from their caches as they stand.
            if (settings?.ReloadData == true)
            {
                TradeSettings.TradeCacheService.MTFavorite.Refresh(true);
            }
            var result = new DataProviderResult<DataRow> { Rows = [] };
            IEnumerable<MTFavoriteCacheRow> favorites = TradeSettings.TradeCacheService.MTFavorite.GetList(null);
            // Item rows come out in OrderNum order. Group rows in the second mode keep the order
            // the group cache returns.
            if (favorites != null && favorites.Count() > 0)
            {
                favorites = favorites.OrderBy(mf => mf.OrderNum);
            }
            if (param.OnlyMaterials)
            {
                foreach(var rec in favorites)
                {
                    var mat = TradeSettings.TradeCacheService.Material.GetItemById(rec.Id);
                    var unit = TradeSettings.TradeCacheService.Material.GetQntUnit(mat, rec.UnitCode);
                    // Plain string equality is used here. With the default empty GroupCode, only
                    // records whose Group is exactly "" match; a null Group does not equal "".
                    if (param.GroupCode == rec.Group)
                    {
                        result.Rows.Add(new DataRow
                        {
                            MTID = rec.Id,
                            MTCode = mat.MTCode,
                            GroupCode = rec.Group,
                            GroupCaption = mat.GroupRow.Caption,
                            Caption = mat.Caption,
                            UnitCode = rec.UnitCode,
                            UnitBrief = TradeSettings.TradeCacheService.QntUnit.GetItem(unit.QntUnit).Brief,
                            HasUnit = true,
                            Price = PriceHelper.GetPriceForGivenPriceListAndVATTypeFromCache(param.PriceType, param.VatType, mat.MTCode, rec.UnitCode),
                            HasPrice = true,
                            HasImage = mat.ImageExists,
                            IsGroup = false,
                            HotKey = rec.HotKey,
                            HasHotKey = !string.IsNullOrWhiteSpace(rec.HotKey),
                            UserID = LoginService.UserId,
                            OrderNum = rec.OrderNum,
                            FavType = 1, //item
                            ImgStr = $"{rec.Id},{rec.UnitCode}",
                        });
                    }
                }
            }
            else
            {
                // In this mode all favorite groups are added first, so they always precede the
                // ungrouped items whatever their OrderNum values are.
                foreach (var group in TradeSettings.TradeCacheService.MTFavoriteGroup.GetList(null))
                {
                    result.Rows.Add(new DataRow
                    {
                        MTID = group.Id,
                        MTCode = group.Code,
                        GroupCode = group.Code,
                        GroupCaption = group.Name,
                        Caption = group.Name,
                        UnitCode = "",
                        UnitBrief = "",
                        HasUnit = false,
                        Price = 0,
                        HasPrice = false,
                        HasImage = group.ImageExists,
                        IsGroup = true,
                        HotKey = group.HotKey,
                        HasHotKey = !string.IsNullOrWhiteSpace(group.HotKey),
                        UserID = LoginService.UserId,
                        OrderNum = group.OrderNum,
                        FavType = 2, //group
                        ImgStr = $"{group.Id},",
                    });
                }
                foreach(var rec in favorites)
                {
                    // Only favorites with a null, empty or whitespace Group appear at the top
                    // level. Items inside a group are listed by calling again with OnlyMaterials
                    // and that group's code.
                    if (string.IsNullOrWhiteSpace(rec.Group))
                    {
                        var mat = TradeSettings.TradeCacheService.Material.GetItemById(rec.Id);
                        // This overload takes the material code, whereas the grouped branch above
                        // passes the material row itself.
                        var unit = TradeSettings.TradeCacheService.Material.GetQntUnit(mat.MTCode, rec.UnitCode);
                        result.Rows.Add(new DataRow
                        {
                            MTID = rec.Id,
                            MTCode = mat.MTCode,
                            GroupCode = rec.Group,
                            GroupCaption = mat.GroupRow.Caption,
                            Caption = mat.Caption,
                            UnitCode = rec.UnitCode,
                            UnitBrief = TradeSettings.TradeCacheService.QntUnit.GetItem(unit.QntUnit).Brief,
                            HasUnit = true,
                            Price = PriceHelper.GetPriceForGivenPriceListAndVATTypeFromCache(param.PriceType, param.VatType, mat.MTCode, rec.UnitCode),
                            HasPrice = true,
                            HasImage = mat.ImageExists,
                            IsGroup = false,
                            HotKey = rec.HotKey,
                            HasHotKey = !string.IsNullOrWhiteSpace(rec.HotKey),
                            UserID = LoginService.UserId,
                            OrderNum = rec.OrderNum,
                            FavType = 1, //item
                            ImgStr = $"{rec.Id},{rec.UnitCode}",
                        });
                    }
                }
            }



            return result;
        }

        /// <summary>
        /// Request options for Execute. The defaults (OnlyMaterials true, GroupCode "") select the
        /// item mode for group "". PriceType and VatType feed the price lookup on every item row.
        /// </summary>
        public class Param
        {
            public bool OnlyMaterials { get; set; } = true;
            public string GroupCode { get; set; } = "";
            public bool OnlyGroups { get; set; }
            public string PriceType { get; set; } = "";

            public int UserId { get; set; }

            public DateOnly Date { get; set; }

            public string VatType { get; set; }

            public string CurrCode { get; set; }
        }

        /// <summary>
        /// One picker entry, either a favorite group or a favorite item. Execute assigns all
        /// eighteen properties on both kinds of row, so the initial values here apply only to a
        /// DataRow built without setting them.
        /// </summary>
        public class DataRow : ExtendableRow
        {
            public int MTID { get; set; } = -1;
            public string MTCode { get; set; } = "";

            public string GroupCode { get; set; } = "";

            public string GroupCaption { get; set; } = "";

            public string Caption { get; set; } = "";

            public string UnitCode { get; set; } = "";

            public string UnitBrief { get; set; } = "";

            /// <summary>
            /// HasUnit and HasPrice are true on item rows and false on group rows. Group rows also
            /// get an empty UnitCode and UnitBrief and a Price of 0.
            /// </summary>
            public bool HasUnit { get; set; }

            public decimal Price { get; set; }
            public bool HasPrice { get; set; }
            public bool HasImage { get; set; } = false;
            public bool IsGroup { get; set; } = false;

            public string HotKey { get; set; } = "";
            public bool HasHotKey { get; set; }
            public int UserID { get; set; } = -1;
            public int OrderNum { get; set; } = 0;
            /// <summary>
            /// 1 marks an item row and 2 marks a group row, in step with IsGroup.
            /// </summary>
            public byte FavType { get; set; } = 1;

            public string ImgStr { get; set; } = "";
             
        }
    }

}
