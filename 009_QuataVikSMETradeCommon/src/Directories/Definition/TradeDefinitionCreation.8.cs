/*
 * Builds the metadata for several trade directories, with one static factory per directory type.
 * Each factory constructs a fresh TradeDirectoryDefinition and fills its help id, exchange flag
 * and related access and cache ids in an object initializer. It then registers its fields one by
 * one with AddFieldDefinition and returns the result. The initializer creates the Fields
 * collection, and it runs before any AddFieldDefinition call because of the construct-then-add
 * order. Nothing is cached, so each call yields an independent definition that a caller may change
 * without affecting later calls.
 */
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Common;
using System;


namespace QuataVik.SME.Trade.Common.Directories.Definition
{
    public static partial class TradeDefinitionCreation
    {
        /// <summary>
        /// Describes the complect parts directory, the only factory here that registers a
        /// SmartEnumFieldDefinition.
        /// </summary>
        public static TradeDirectoryDefinition CreateMTComplects()
        {
            // Fields is created with an ordinal case-insensitive string comparer, so field names
            // are matched regardless of letter case.
            TradeDirectoryDefinition def = new(DirectoryTypeSE.MTComplectsPart)
            {
                HelpId = "Purchases_Lists_Productsandservicessublist_ComplectationList",
                IsExchangeable = true,
                Fields = new(StringComparer.OrdinalIgnoreCase),

                RelatedProvidersAccessIds = [UserAccessIdSE.MTComplectsParts.Value],
                RelatedCacheIds = [CacheIdSE.Goods.Value],
            };

            // Labels are passed as lambdas rather than strings, so each resource text is read
            // whenever a label is requested instead of once here. The typeof(GoodsTypesSE)
            // argument ties this field to that smart enum type.
            def.AddFieldDefinition(new SmartEnumFieldDefinition("ItemType", () => SME.Common.Resources.TypeWord, typeof(GoodsTypesSE), true, true));
            def.AddFieldDefinition(new StringFieldDefinition("Code", () => SME.Common.Resources.Complect, 20, true, true));
            // In this directory "Code" carries the complect label and "MTCode" the generic code
            // label, while CreateMTQntUnit labels the same two names differently.
            def.AddFieldDefinition(new StringFieldDefinition("MTCode", () => SME.Common.Resources.Code, 20, true, true));
            def.AddFieldDefinition(new StringFieldDefinition("QntUnit", () => Resources.QntUnit, 3, true, true));
            // Quantity is a plain NumberFieldDefinition, whereas ComplectQuantity uses the
            // dedicated QuantityFieldDefinition with its own shorter argument list.
            def.AddFieldDefinition(new NumberFieldDefinition("Quantity", () => SME.Common.Resources.Quantity, 13, 6, true, true, null, true));
            def.AddFieldDefinition(new QuantityFieldDefinition("ComplectQuantity", () => SME.Common.Resources.ComplectQty, true, true, true));
            // SummaPart and Summa take identical numeric and flag arguments and differ only in
            // name and label.
            def.AddFieldDefinition(new NumberFieldDefinition("SummaPart", () => Resources.SummaPart, 16, 3, true, false, null, true));
            def.AddFieldDefinition(new NumberFieldDefinition("Summa", () => SME.Common.Resources.Summa, 16, 3, true, false, null, true));

            return def;
        }

        /// <summary>
        /// Favorite materials and favorite groups share the "MTFavorites" help id and the same two
        /// access ids, Users and Goods; neither sets IsExchangeable or any related cache id.
        /// </summary>
        public static TradeDirectoryDefinition CreateMTFavoriteMaterial()
        {
            TradeDirectoryDefinition def = new(DirectoryTypeSE.MTFavoriteMaterial)
            {
                HelpId = "MTFavorites",
                Fields = new(StringComparer.OrdinalIgnoreCase),

                RelatedProvidersAccessIds =
                [
                    UserAccessIdSE.Users.Value,
                    UserAccessIdSE.Goods.Value,
                ],
            };

            def.AddFieldDefinition(new StringFieldDefinition("Code", () => SME.Common.Resources.Code, 20, true, true));
            def.AddFieldDefinition(new StringFieldDefinition("QntUnit", () => SME.Common.Resources.Unit, 3, true, true));
            def.AddFieldDefinition(new StringFieldDefinition("GroupCode", () => SME.Common.Resources.Group, 5, false, true));
            def.AddFieldDefinition(new StringFieldDefinition("HotKey", () => SME.Common.Resources.HotKey, 15, false, true));

            return def;
        }

        public static TradeDirectoryDefinition CreateMTFavoritesGroup()
        {
            // Only this factory and CreateMTGroup set NextCodeParamId; the other four leave it
            // unset.
            TradeDirectoryDefinition def = new(DirectoryTypeSE.MTFavoritesGroup)
            {
                NextCodeParamId = 10121,
                HelpId = "MTFavorites",
                Fields = new(StringComparer.OrdinalIgnoreCase),

                RelatedProvidersAccessIds =
                [
                    UserAccessIdSE.Users.Value,
                    UserAccessIdSE.Goods.Value,
                ],
            };

            def.AddFieldDefinition(new StringFieldDefinition("Code", () => SME.Common.Resources.Code, 5, true, true));
            def.AddFieldDefinition(new StringFieldDefinition("Name", () => SME.Common.Resources.Name, 50, true, true));
            def.AddFieldDefinition(new StringFieldDefinition("HotKey", () => SME.Common.Resources.HotKey, 15, false, true));
            // Img is added as a base FieldDefinition rather than a typed one, as is Image in
            // CreateMTQntUnit.
            def.AddFieldDefinition(new FieldDefinition("Img", () => Resources.Picture, false, true));

            return def;
        }

        public static TradeDirectoryDefinition CreateMTGroup()
        {
            // Of the factories here, this one lists the most related cache ids, three. These
            // include CacheIdSE.Goods, which the complect and unit directories also reference.
            TradeDirectoryDefinition def = new(DirectoryTypeSE.MTGroup)
            {
                NextCodeParamId = 134,
                HelpId = "Purchases_Lists_Productsandservicessublist_Productsandservicesgroups",
                IsExchangeable = true,
                Fields = new(StringComparer.OrdinalIgnoreCase),

                RelatedProvidersAccessIds = [UserAccessIdSE.MTGroups.Value],
                RelatedCacheIds =
                [
                    CacheIdSE.MTGroup.Value,
                    CacheIdSE.Goods.Value,
                    CacheIdSE.PartnerGoods.Value,
                ],
            };

            def.AddFieldDefinition(new StringFieldDefinition("Code", () => SME.Common.Resources.Code, 5, true, true));
            def.AddFieldDefinition(new StringFieldDefinition("Name", () => SME.Common.Resources.Name, 50, true, true));
            // CaptionEn and CaptionRu take a larger integer argument than any other string field
            // in these factories.
            def.AddFieldDefinition(new StringFieldDefinition("CaptionEn", () => Resources.MTNameEn, 200, false, true));
            def.AddFieldDefinition(new StringFieldDefinition("CaptionRu", () => Resources.MTNameRu, 200, false, true));
            def.AddFieldDefinition(new StringFieldDefinition("Parent", () => SME.Common.Resources.Parent, 5, false, true));

            return def;
        }

        public static TradeDirectoryDefinition CreateMTQntUnit()
        {
            TradeDirectoryDefinition def = new(DirectoryTypeSE.MTQntUnit)
            {
                HelpId = "Purchases_Lists_Productsandservicessublist_Productsandservicesunits",
                IsExchangeable = true,
                Fields = new(StringComparer.OrdinalIgnoreCase),

                RelatedProvidersAccessIds = [UserAccessIdSE.MTQntUnits.Value],
                RelatedCacheIds = [CacheIdSE.Goods.Value],
            };

            // Here "Code" is labelled as the quantity unit and "MTCode" as the material or
            // service, unlike the labels the complect directory gives these names.
            def.AddFieldDefinition(new StringFieldDefinition("MTCode", () => Resources.MaterialOrService, 20, true, true));
            def.AddFieldDefinition(new StringFieldDefinition("Code", () => Resources.QntUnit, 3, true, true));
            def.AddFieldDefinition(new StringFieldDefinition("QntUnitBrief", () => SME.Common.Resources.Brief, 6, false, true));
            // Coef is the only number field built with the arguments 19 and 10; the other number
            // fields use 13 and 6 or 16 and 3.
            def.AddFieldDefinition(new NumberFieldDefinition("Coef", () => Resources.MtCoefLong, 19, 10, true, true, null, true));
            // IsDefault is the only BoolFieldDefinition registered by any of these factories.
            def.AddFieldDefinition(new BoolFieldDefinition("IsDefault", () => SME.Common.Resources.Main, false, true));
            def.AddFieldDefinition(new FieldDefinition("Image", () => Resources.Picture, false, true));

            return def;
        }

        /// <summary>
        /// Order min/max parameters set related access ids but no related cache ids, so this
        /// directory references no cache.
        /// </summary>
        public static TradeDirectoryDefinition CreateOrderMinMax()
        {
            TradeDirectoryDefinition def = new(DirectoryTypeSE.OrderMinMax)
            {
                HelpId = "Purchases_Lists_Productsandservicessublist_OrderFormattingParameters",
                IsExchangeable = true,
                Fields = new(StringComparer.OrdinalIgnoreCase),

                RelatedProvidersAccessIds = [UserAccessIdSE.OrderMinMax.Value],
            };

            def.AddFieldDefinition(new StringFieldDefinition("StorageCode", () => SME.Common.Resources.Storage, 5, false, true));
            def.AddFieldDefinition(new StringFieldDefinition("Code", () => SME.Common.Resources.Code, 20, true, true));
            // MinQty and MaxQty are both QuantityFieldDefinition instances with identical
            // arguments, differing only in name and label.
            def.AddFieldDefinition(new QuantityFieldDefinition("MinQty", () => SME.Common.Resources.MinQty, false, true, true));
            def.AddFieldDefinition(new QuantityFieldDefinition("MaxQty", () => SME.Common.Resources.MaxQty, false, true, true));

            return def;
        }
    }
}
