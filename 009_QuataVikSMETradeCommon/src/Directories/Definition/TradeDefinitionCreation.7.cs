/*
 * Builds in-memory metadata for three trade directories: the goods (products and services)
 * catalogue, goods per segment, and item barcodes. Each factory creates a new
 * TradeDirectoryDefinition for its DirectoryTypeSE value and fills a case-insensitive field
 * dictionary. It then registers fields one at a time. Each field has a key, a label supplied by a
 * delegate and, for strings, a maximum length. Only the goods definition also gets grids for its
 * child rows. The methods share no state, and each call returns a fresh object that callers may
 * use independently.
 */
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Models.SmartEnums;
using QuataVik.SME.Common.PersistableObject;
using System;
using System.Collections.Generic;
using QuataVik.SME.Trade.Common.PersistableObject;
using QuataVik.SME.Trade.Common.SmartEnums;
using Res = QuataVik.SME.Common.Resources;
using TradeResources = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.Common.Directories.Definition
{
    public static partial class TradeDefinitionCreation
    {
        public static TradeDirectoryDefinition CreateGood()
        {
            // The object initializer sets the dictionaries with StringComparer.OrdinalIgnoreCase
            // before any field is added, so keys such as "Code" and "code" address the same entry.
            // The related provider and cache id sets tie this directory to the Goods access right
            // and to two caches, Goods and GoodExtensions.
            TradeDirectoryDefinition result = new TradeDirectoryDefinition(DirectoryTypeSE.Goods)
            {
                NextCodeParamId = 86,
                HelpId = "Purchases_Lists_ProductsandServices",
                RelatedProvidersAccessIds = new() { UserAccessIdSE.Goods.Value },
                RelatedCacheIds = new() { CacheIdSE.Goods.Value, CacheIdSE.GoodExtensions.Value },
                SqlTableName = "MATERIALS",
                IsExchangeable = true,
                AllowLog = true,
                IsExtendable = POExtendableType.Simple,
                Fields = new Dictionary<string, FieldDefinition>(StringComparer.OrdinalIgnoreCase),
                Grids = new Dictionary<string, GridDefinition>(StringComparer.OrdinalIgnoreCase)
            };

            // Every label is passed as a lambda, so the resource accessor runs each time the label
            // is requested rather than once here. Code's length of 20 matches the MTCode length
            // used by the segment and barcode directories below, which refer to goods by this
            // code.
            result.AddFieldDefinition(new StringFieldDefinition("Code", () => Res.Code, length: 20));

            result.AddFieldDefinition(new StringFieldDefinition("Name", () => Res.Name, length: 200));

            result.AddFieldDefinition(new StringFieldDefinition("FullName", () => Res.FullCaption, length: 255));

            // The smart-enum field receives the enum type itself, here InvoiceRowTypeSE, rather
            // than a list of values. The allowed values therefore come from that type.
            result.AddFieldDefinition(new SmartEnumFieldDefinition("Type", () => Res.TypeWord, typeof(InvoiceRowTypeSE)));

            result.AddFieldDefinition(new StringFieldDefinition("Group", () => Res.Group, length: 5));

            result.AddFieldDefinition(new PartnerFieldDefinition("MainSupplier", () => TradeResources.MainSupplier, true, false));

            result.AddFieldDefinition(new StringFieldDefinition("SubstituteItemsGroup", () => TradeResources.SubstituteItemsGroup, length: 5));

            result.AddFieldDefinition(new StringFieldDefinition("CPACode", () => Res.CPAClassification, length: 12));

            // Unit and AltUnit both allow 3 characters, the same width as the unit Code column in
            // the GoodQntUnits grid and the UnitCode and QntUnit fields used for barcodes.
            result.AddFieldDefinition(new StringFieldDefinition("Unit", () => TradeResources.BaseQUNIT, length: 3));

            result.AddFieldDefinition(new StringFieldDefinition("AltUnit", () => TradeResources.ALTQUNIT, length: 3));

            result.AddFieldDefinition(new SmartEnumFieldDefinition("ExpenseMethod", () => Res.MTExpenseMethod, typeof(MTExpenseMethodsSE)));

            result.AddFieldDefinition(new BoolFieldDefinition("ShowInPriceList", () => TradeResources.ShowInPriceListes));

            result.AddFieldDefinition(new StringFieldDefinition("Description", () => Res.Specification, length: 255));

            result.AddFieldDefinition(new StringFieldDefinition("ExternalCode", () => Res.ExternalCode, length: 20));

            result.AddFieldDefinition(new StringFieldDefinition("LabelUnit", () => TradeResources.LabelUnit, length: 3));

            result.AddFieldDefinition(new NumberFieldDefinition("LabelCoeff", () => TradeResources.AltUnitCoeff, 19, 10, true, false, null, true));

            result.AddFieldDefinition(new StringFieldDefinition("Country", () => Res.Country, length: 3));

            result.AddFieldDefinition(new StringFieldDefinition("Producer", () => Res.Producer, length: 4));

            result.AddFieldDefinition(new StringFieldDefinition("Property1", () => TradeResources.Attribute1, length: 4));

            result.AddFieldDefinition(new StringFieldDefinition("Property2", () => TradeResources.Attribute2, length: 4));

            result.AddFieldDefinition(new QuantityFieldDefinition("MinQTY", () => Res.MinQty, false, true, true));

            result.AddFieldDefinition(new QuantityFieldDefinition("MaxQTY", () => Res.MaxQty, false, true, true));

            result.AddFieldDefinition(new NumberFieldDefinition("Extra", () => TradeResources.Extra, 6, 2, false, false, null, true));

            // Bonus and Point share the TradeResources.Bonus format string and differ only in the
            // argument. If that string were "Bonus {0}", the labels would read "Bonus %" and
            // "Bonus " followed by the unit text.
            result.AddFieldDefinition(new PercentFieldDefinition("Bonus", () => string.Format(TradeResources.Bonus, TradeResources.PercentSymbol), false, true, true));

            result.AddFieldDefinition(new BoolFieldDefinition("IgnoreBonus", () => TradeResources.IgnoreBonus));

            result.AddFieldDefinition(new SumFieldDefinition("Point", () => string.Format(TradeResources.Bonus, Res.Unit), false, true, true));

            result.AddFieldDefinition(new BoolFieldDefinition("VAT", () => Res.OptionsVAT));

            result.AddFieldDefinition(new NumberFieldDefinition("EcoFeeRate", () => Res.EcoFeeRate, 5, 2, true, false, null, true));

            result.AddFieldDefinition(new BoolFieldDefinition("IsWeight", () => Res.IsWeight));

            result.AddFieldDefinition(new BoolFieldDefinition("CheckMarking", () => TradeResources.CheckMarking));

            result.AddFieldDefinition(new NumberFieldDefinition("Coeff", () => Res.OverHeadExpCoeff, 7, 3, true, true, null, true));

            // This label is built by concatenation rather than string.Format, so the " (%)" suffix
            // is appended in every language.
            result.AddFieldDefinition(new PercentFieldDefinition("Discount", () => TradeResources.Discount + " (%)", false, true, true));

            // PLUCode is the only numeric field here that passes typeof(int) instead of null in
            // that position. The other number fields leave that argument unset.
            result.AddFieldDefinition(new NumberFieldDefinition("PLUCode", () => TradeResources.PLUCodeInElScale, 9, 0, true, false, typeof(int), true));

            result.AddFieldDefinition(new StringFieldDefinition("BarCode", () => Res.BarCode, length: 20));

            result.AddFieldDefinition(new StringFieldDefinition("CaptionEN", () => TradeResources.MTNameEn, length: 200));

            result.AddFieldDefinition(new StringFieldDefinition("CaptionRU", () => TradeResources.MTNameRu, length: 200));

            // The two additional description fields share one resource and are told apart only by
            // the appended " 1" and " 2".
            result.AddFieldDefinition(new StringFieldDefinition("AdditionalDescr1", () => TradeResources.AdditionalDescription + " 1", length: 255));

            result.AddFieldDefinition(new StringFieldDefinition("AdditionalDescr2", () => TradeResources.AdditionalDescription + " 2", length: 255));

            //მარტო UI-სთვისაა ჭირდება და Entity-ზე არ არსებობს
            result.AddFieldDefinition(new FieldDefinition("Img", () => TradeResources.Picture));

            // The quantity-units grid gets its own fields, so keys like Code and Coeff here do not
            // collide with the directory-level fields of the same name.
            GridDefinition gridQuantityUnits = new GridDefinition("GoodQntUnits", () => Res.MeasureUnit);

            gridQuantityUnits.AddFieldDefinition(new StringFieldDefinition("Code", () => Res.Code, length: 3));

            gridQuantityUnits.AddFieldDefinition(new StringFieldDefinition("Brief", () => Res.Brief, length: 6));

            gridQuantityUnits.AddFieldDefinition(new NumberFieldDefinition("Coeff", () => Res.Coefficient, 19, 10, true, true, null, true));

            gridQuantityUnits.AddFieldDefinition(new BoolFieldDefinition("IsDefault", () => Res.Main));

            // The barcode grid repeats the 3-character unit and 20-character barcode widths used
            // at directory level and in CreateItemBarCodes.
            GridDefinition gridBarCodes = new GridDefinition("GoodBarCodes", () => Res.BarCodes);

            gridBarCodes.AddFieldDefinition(new StringFieldDefinition("UnitCode", () => Res.QuantityUnitShort, length: 3));

            gridBarCodes.AddFieldDefinition(new StringFieldDefinition("Brief", () => Res.Brief, length: 6));

            gridBarCodes.AddFieldDefinition(new StringFieldDefinition("BarCode", () => Res.BarCode, length: 20));

            // The grids are attached after their fields are filled, quantity units first and
            // barcodes second.
            result.AddGridDefinition(gridQuantityUnits);

            result.AddGridDefinition(gridBarCodes);

            return result;
        }

        public static TradeDirectoryDefinition CreateGoodsBySegment()
        {
            // Unlike CreateGood, this definition sets no RelatedCacheIds, SqlTableName, log or
            // extension flags, and adds no grids. Only the two fields below are registered.
            TradeDirectoryDefinition result = new TradeDirectoryDefinition(DirectoryTypeSE.GoodsBySegment)
            {
                HelpId = "Purchases_Lists_ProductsAndServicesSublist_ProductsBySegment",
                RelatedProvidersAccessIds = new() { UserAccessIdSE.GoodsBySegment.Value },
                IsExchangeable = true,
                Fields = new Dictionary<string, FieldDefinition>(StringComparer.OrdinalIgnoreCase)
            };

            // MTCode keeps the 20-character width of the goods Code. The segment Code allows 5
            // characters, the same width as the Group and SubstituteItemsGroup fields of a good.
            result.AddFieldDefinition(new StringFieldDefinition("MTCode", () => Resources.MaterialOrService, length: 20));

            result.AddFieldDefinition(new StringFieldDefinition("Code", () => Resources.Segment, length: 5));

            return result;
        }

        public static TradeDirectoryDefinition CreateItemBarCodes()
        {
            // RelatedCacheIds is spelled out as HashSet<short> and lists only the Goods cache id,
            // so this directory is tied to the same Goods cache as CreateGood but not to
            // GoodExtensions.
            TradeDirectoryDefinition result = new TradeDirectoryDefinition(DirectoryTypeSE.MTBarCode)
            {
                HelpId = "Purchases_Lists_Productsandservicessublist_Barcodes",
                RelatedProvidersAccessIds = new() { UserAccessIdSE.MTBarCodes.Value },
                RelatedCacheIds = new HashSet<short> { CacheIdSE.Goods.Value },
                IsExchangeable = true,
                Fields = new Dictionary<string, FieldDefinition>(StringComparer.OrdinalIgnoreCase)
            };

            // The three fields form one barcode row per goods code and unit. Their widths of 20, 3
            // and 20 match the goods Code, the goods Unit and the barcode columns of the
            // GoodBarCodes grid.
            result.AddFieldDefinition(new StringFieldDefinition("MTCode", () => Resources.MaterialOrService, length: 20));

            result.AddFieldDefinition(new StringFieldDefinition("QntUnit", () => Res.MeasureUnit, length: 3));

            result.AddFieldDefinition(new StringFieldDefinition("BarCode", () => Res.BarCode, length: 20));

            return result;
        }
    }
}
