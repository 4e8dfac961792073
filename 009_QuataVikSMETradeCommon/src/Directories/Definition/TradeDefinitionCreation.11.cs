/*
 * Builds four directory definitions, for storages, substitute item groups, user cash desk access
 * and user storage options. Each one follows the same steps: create a TradeDirectoryDefinition for
 * a DirectoryTypeSE, set its help id and other settings in the initializer, and give it a
 * case-insensitive field collection. It then sets the related access ids and, for some, the cache
 * ids, adds the field definitions in order and returns the result. Captions are passed as lambdas
 * over resource properties, so the text is read when the delegate runs rather than when the
 * definition is built.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Directories.Definition;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Trade.Common.Constants;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.Common.Directories.Definition
{
    /// <summary>
    /// Класс для создания дефиниций справочников.
    /// </summary>
    public static partial class TradeDefinitionCreation
    {
        public static TradeDirectoryDefinition CreateStorage()
        {
            // Through the TradeDirectoryDefinition constructor, the type passed here supplies
            // POType and the caption delegates.
            var def = new TradeDirectoryDefinition(DirectoryTypeSE.Storage)
            {
                NextCodeParamId = 132,
                HelpId = "Purchases_Lists_Storages",
                IsExchangeable = true,
                Fields = new (StringComparer.OrdinalIgnoreCase),
            };
            ((PODefinition)def).RelatedProvidersAccessIds = new HashSet<short> { UserAccessIdSE.Storages.Value };
            def.RelatedCacheIds = new HashSet<short> { CacheIdSE.Storages.Value };

            def.AddFieldDefinition(new StringFieldDefinition("Code", () => SME.Common.Resources.Code, 5, true, true, null, "Code"));
            def.AddFieldDefinition(new StringFieldDefinition("Name", () => SME.Common.Resources.Name, 50, true, true, null, "Name"));
            def.AddFieldDefinition(new StringFieldDefinition("Address", () => SME.Common.Resources.Address, 255, false, true, null, "Address"));
            // For Response and IsRetail the last argument differs from the field name, being
            // Stockkeeper and Retail, while Code, Name and Address repeat their own names.
            def.AddFieldDefinition(new StringFieldDefinition("Response", () => SME.Common.Resources.Stockkeeper, 50, false, true, null, "Stockkeeper"));
            def.AddFieldDefinition(new StringFieldDefinition("IsRetail", () => Resources.RetailWord, 50, false, true, null, "Retail"));
            return def;
        }

        public static TradeDirectoryDefinition CreateSubstituteItemsGroups()
        {
            var def = new TradeDirectoryDefinition(DirectoryTypeSE.SubstituteItemsGroups)
            {
                NextCodeParamId = 10084,
                HelpId = "Purchases_Lists_Otherlists_SubstituteItemGroups",
                IsExchangeable = true,
                Fields = new (StringComparer.OrdinalIgnoreCase),
            };
            ((PODefinition)def).RelatedProvidersAccessIds = new HashSet<short> { UserAccessIdSE.SubstituteItemsGroups.Value };
            def.RelatedCacheIds = new HashSet<short> { CacheIdSE.SubstituteItemsGroups.Value };

            // These calls leave out the last argument that the storage fields pass.
            def.AddFieldDefinition(new StringFieldDefinition("Code", () => SME.Common.Resources.Code, 5, true, true, null));
            def.AddFieldDefinition(new StringFieldDefinition("Name", () => SME.Common.Resources.Name, 50, true, true, null));
            return def;
        }

        public static TradeDirectoryDefinition CreateUserCashesAccess()
        {
            // Unlike the two definitions above, this one sets no NextCodeParamId, IsExchangeable
            // or RelatedCacheIds, so those keep whatever the base types give them.
            var def = new TradeDirectoryDefinition(DirectoryTypeSE.UserCashesAccess)
            {
                HelpId = "AdminTools_Users",
                Fields = new (StringComparer.OrdinalIgnoreCase),
            };
            ((PODefinition)def).RelatedProvidersAccessIds = new HashSet<short> { UserAccessIdSE.UserCashesAccess.Value };

            // Code is declared with 8 here, where the other definitions in this file pass 5.
            def.AddFieldDefinition(new StringFieldDefinition("Code", () => SME.Common.Resources.Code, 8, true, true, null));
            def.AddFieldDefinition(new BoolFieldDefinition("Allow", () => Resources.Available, false, true, null));
            return def;
        }

        public static TradeDirectoryDefinition CreateUserStorageOptions()
        {
            var def = new TradeDirectoryDefinition(DirectoryTypeSE.UserStorageOptions)
            {
                HelpId = "AdminTools_Users",
                Fields = new (StringComparer.OrdinalIgnoreCase),
            };
            ((PODefinition)def).RelatedProvidersAccessIds = new HashSet<short> { UserAccessIdSE.UserStorageOptions.Value };

            def.AddFieldDefinition(new StringFieldDefinition("Code", () => SME.Common.Resources.Code, 5, true, true, null));
            // Four bool fields follow the code, each built with the same false, true, null
            // arguments as Allow in the cash access definition.
            def.AddFieldDefinition(new BoolFieldDefinition("AllowOper", () => Resources.OperAvailability, false, true, null));
            def.AddFieldDefinition(new BoolFieldDefinition("AllowReportView", () => Resources.ViewAvailability, false, true, null));
            def.AddFieldDefinition(new BoolFieldDefinition("AllowNegExp", () => Resources.AllowNegativExp, false, true, null));
            def.AddFieldDefinition(new BoolFieldDefinition("SalesWithZeroCost", () => Resources.SalesWithZeroCost, false, true, null));
            return def;
        }
    }
}
