/*
 * Exposes each trade directory definition as a static property whose getter calls the matching
 * Create method from TradeDefinitionCreation, which is brought in with using static. Nothing is
 * cached, so every read runs the factory again. The factories shown build a new
 * TradeDirectoryDefinition each time, which means two reads of the same property give separate
 * objects, and a change made to one is not seen through the other. A caller that needs to keep its
 * changes should hold on to the instance it read.
 */
using System.Diagnostics.CodeAnalysis;
using QuataVik.SME.Common.Directories;
using static QuataVik.SME.Trade.Common.Directories.Definition.TradeDefinitionCreation;

namespace QuataVik.SME.Trade.Common.Directories.Definition
{
    /// <summary>
    /// Derives from AllDirectoryDefinitions, so the trade directories sit beside what that class
    /// declares, and all of them are reached through the class name because none is an instance
    /// member.
    /// </summary>
    public class TradeAllDirectoryDefinitions : AllDirectoryDefinitions
    {

        public static TradeDirectoryDefinition MTGroup { get => CreateMTGroup(); }
        /// <summary>
        /// On every read this builds the storage definition afresh, with its code, name, address,
        /// stockkeeper and retail fields and its access and cache ids.
        /// </summary>
        public static TradeDirectoryDefinition Storage { get => CreateStorage(); }
        public static TradeDirectoryDefinition PartnerGroup { get => CreatePartnerGroup(); }
        public static TradeDirectoryDefinition Cash { get => CreateCash(); }

        public static TradeDirectoryDefinition AccountInBank { get => CreateAccountInBank(); }
        public static TradeDirectoryDefinition Country { get => CreateCountry(); }
        public static TradeDirectoryDefinition StandardComment { get => CreateStdCom(); }
        public static TradeDirectoryDefinition Producer { get => CreateProducer(); }
        public static TradeDirectoryDefinition DiscountGroup { get => CreateDiscountGroup(); }
        public static TradeDirectoryDefinition PropertyList { get => CreatePropertyList(); }

        public static TradeDirectoryDefinition Property { get => CreateProperty(); }

        public static TradeDirectoryDefinition Price { get => CreatePrice(); }
        public static TradeDirectoryDefinition PriceType { get => CreatePriceType(); }
        public static TradeDirectoryDefinition QntUnit { get => CreateQntUnit(); }
        public static TradeDirectoryDefinition Segment { get => CreateSegment(); }
        public static TradeDirectoryDefinition BonusScale { get => CreateBonusScale(); }
        public static TradeDirectoryDefinition Good { get => CreateGood(); }

        public static TradeDirectoryDefinition MTQntUnit { get => CreateMTQntUnit(); }
        public static TradeDirectoryDefinition MTComplects { get => CreateMTComplects(); }

        public static TradeDirectoryDefinition Contract { get => CreateContract(); }

        public static TradeDirectoryDefinition PartnerAccountInBank { get => CreatePartnerAccountInBank(); }

        public static TradeDirectoryDefinition GoodsBySegment { get => CreateGoodsBySegment(); }
        public static TradeDirectoryDefinition ItemBarCodes { get => CreateItemBarCodes(); }
        public static TradeDirectoryDefinition OrderMinMax { get => CreateOrderMinMax(); }
        public static TradeDirectoryDefinition SubstituteItemsGroups { get => CreateSubstituteItemsGroups(); }

        public static TradeDirectoryDefinition MTFavoriteMaterial { get => CreateMTFavoriteMaterial(); }
        public static TradeDirectoryDefinition Employee { get => CreateEmployee(); }

        public static TradeDirectoryDefinition MTFavoritesGroup { get => CreateMTFavoritesGroup(); }
        public static TradeDirectoryDefinition Partner { get => CreatePartner(); }

        public static TradeDirectoryDefinition PartnersGood { get => CreatePartnersGood(); }
        public static TradeDirectoryDefinition CashierShift { get => CreateCashierShift(); }

        public static TradeDirectoryDefinition Discount { get => CreateDiscount(); }
        /// <summary>
        /// These two build definitions that set only access ids, with no cache ids or next-code
        /// parameter, unlike Storage and SubstituteItemsGroups.
        /// </summary>
        public static TradeDirectoryDefinition UserCashesAccess { get => CreateUserCashesAccess(); }
        public static TradeDirectoryDefinition UserStorageOptions { get => CreateUserStorageOptions(); }

        public static TradeDirectoryDefinition ElScaleOrTerminal { get => CreateElScaleOrTerminal(); }
        public static TradeDirectoryDefinition EMarkReceipt { get => CreateEMarkReceipt(); }
    }
}
