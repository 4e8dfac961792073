/*
 * Builds the trade directory definitions for contracts, countries and discounts, and each factory
 * creates a new TradeDirectoryDefinition on every call. Each factory first sets identity data in
 * an object initializer: the directory type, a help id, the exchange flag and a case-insensitive
 * field dictionary. It then assigns one access id and one cache id, and registers field
 * definitions whose captions are lambdas over resource strings. The discount factory also builds a
 * grid with its own columns. It also adds a composite condition definition whose parts are set as
 * properties instead of being registered as separate fields.
 */
using Ardalis.SmartEnum;
using QuataVik.SME.Common.Models.SmartEnums;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Trade.Common.PersistableObject;
using QuataVik.SME.Trade.Common.SmartEnums;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.Common.Directories.Definition;

public static partial class TradeDefinitionCreation
{
    /// <summary>
    /// Contract definition with no NextCodeParamId and no Grids dictionary; it is the only one of
    /// the three factories that sets AllowLog, here to false.
    /// </summary>
    public static TradeDirectoryDefinition CreateContract()
    {
        // Fields uses OrdinalIgnoreCase, so a lookup of "partcode" finds the "PartCode" entry, and
        // two names differing only in case would collide as one key.
        var definition = new TradeDirectoryDefinition(DirectoryTypeSE.Contract)
                         {
                             HelpId = "Purchases_Lists_Partnerssublists_contracts",
                             IsExchangeable = true,
                             AllowLog = false,
                             Fields = new Dictionary<string, FieldDefinition>(StringComparer.OrdinalIgnoreCase)
                         };
        // The collection expressions build one-element collections from each smart enum's Value;
        // the contract is tied to the partners cache, not to a contract cache of its own.
        definition.RelatedProvidersAccessIds = [UserAccessIdSE.PartContracts.Value];
        definition.RelatedCacheIds = [CacheIdSE.Partners.Value];
        // Captions are passed as lambdas, so each resource string is read when the caption is
        // requested, not when the definition is built.
        definition.AddFieldDefinition(new PartnerFieldDefinition("PartCode", () => CommonResources.Partner, false, false, true));
        definition.AddFieldDefinition(new StringFieldDefinition("Code", () => CommonResources.Code, 3, true, true));
        definition.AddFieldDefinition(new StringFieldDefinition("Name", () => CommonResources.Name, 50, true, true));
        definition.AddFieldDefinition(new StringFieldDefinition("CurrCode", () => CommonResources.Curr, 3, true, true));
        definition.AddFieldDefinition(new StringFieldDefinition("PriceType", () => Resources.PriceType, 2, false, true));
        definition.AddFieldDefinition(new DateFieldDefinition("ContractDate", () => CommonResources.DateWord, false, true));
        definition.AddFieldDefinition(new StringFieldDefinition("Description", () => Resources.TemplatesDescription, 50, false, true));
        definition.AddFieldDefinition(new PercentFieldDefinition("DiscountPercent", () => CommonResources.DiscountPercent, false, true, true));
        definition.AddFieldDefinition(new BoolFieldDefinition("ControlReceivables", () => Resources.ControlReceivables, false, true));
        definition.AddFieldDefinition(new SumFieldDefinition("ReceivablesLimit", () => Resources.ReceivablesLimit, false, true, true));
        definition.AddFieldDefinition(new BoolFieldDefinition("IsDefault", () => CommonResources.Default, false, true));
        definition.AddFieldDefinition(new StringFieldDefinition("DiscountCard", () => Resources.DiscountCardCode, 50, false, true));
        definition.AddFieldDefinition(new BoolFieldDefinition("IsBonusCard", () => Resources.BonusCard, false, true));
        // Bonus and Point share the Resources.Bonus format string, filled once with the percent
        // symbol and once with the point word, so a change to that template alters both captions.
        definition.AddFieldDefinition(new PercentFieldDefinition("Bonus", () => string.Format(Resources.Bonus, Resources.PercentSymbol), false, true, true));
        definition.AddFieldDefinition(new SumFieldDefinition("Point", () => string.Format(Resources.Bonus, Resources.Point), false, true, true));
        definition.AddFieldDefinition(new DateFieldDefinition("BonusCardValidPeriodStart", () => Resources.BonusCardValidationPeriod, false, true));
        // Empty caption: this end date comes right after the start date whose caption names the
        // validity period, so the pair reads under one label.
        definition.AddFieldDefinition(new DateFieldDefinition("BonusCardValidPeriodEnd", () => "", false, true));
        definition.AddFieldDefinition(new BoolFieldDefinition("BonusCardCanceled", () => Resources.BonusCardCanceled, false, true));

        // Each call returns a freshly built instance, so changes to one returned definition do not
        // reach later calls.
        return definition;
    }

    /// <summary>
    /// Country definition with only code and name fields, NextCodeParamId 10_185, and the countries
    /// access and cache ids.
    /// </summary>
    public static TradeDirectoryDefinition CreateCountry()
    {
        var definition = new TradeDirectoryDefinition(DirectoryTypeSE.Countries)
                         {
                             NextCodeParamId = 10_185,
                             HelpId = "Purchases_Lists_Otherlists_Countries",
                             IsExchangeable = true,
                             Fields = new Dictionary<string, FieldDefinition>(StringComparer.OrdinalIgnoreCase)
                         };
        definition.RelatedProvidersAccessIds = [UserAccessIdSE.Countries.Value];
        definition.RelatedCacheIds = [CacheIdSE.Countries.Value];
        definition.AddFieldDefinition(new StringFieldDefinition("Code", () => CommonResources.Code, 3, true, true));
        definition.AddFieldDefinition(new StringFieldDefinition("Name", () => CommonResources.Name, 50, true, true));

        return definition;
    }

    public static TradeDirectoryDefinition CreateDiscount()
    {
        // Grids is initialised here because this is the only factory of the three that calls
        // AddGridDefinition; the others leave it unset.
        var definition = new TradeDirectoryDefinition(DirectoryTypeSE.Discount)
                         {
                             NextCodeParamId = 10_129,
                             HelpId = "Sales_Lists_Discounts",
                             IsExchangeable = true,
                             Fields = new Dictionary<string, FieldDefinition>(StringComparer.OrdinalIgnoreCase),
                             Grids = new Dictionary<string, GridDefinition>(StringComparer.OrdinalIgnoreCase)
                         };
        definition.RelatedProvidersAccessIds = [UserAccessIdSE.Discounts.Value];
        definition.RelatedCacheIds = [CacheIdSE.Discounts.Value];
        // The discount code is given 5 where the contract and country codes are given 3, so code
        // limits differ per directory and are not shared.
        definition.AddFieldDefinition(new StringFieldDefinition("Code", () => CommonResources.Code, 5, true, true));
        definition.AddFieldDefinition(new BoolFieldDefinition("IsActive", () => Resources.IsActive, false, true));
        definition.AddFieldDefinition(new StringFieldDefinition("Name", () => CommonResources.Name, 255, true, true));
        definition.AddFieldDefinition(new StringFieldDefinition("DiscountGroupCode", () => Resources.DiscountGroup, 5, false, true));
        // StartDate carries the Period caption and EndDate an empty one, the same start/end
        // pairing that ConditionStart and ConditionEnd repeat inside the condition below.
        definition.AddFieldDefinition(new DateFieldDefinition("StartDate", () => Resources.Period, true, true));
        definition.AddFieldDefinition(new DateFieldDefinition("EndDate", () => string.Empty, false, true));
        // Priority also has an empty caption, unlike its neighbours, which all read a resource
        // string.
        definition.AddFieldDefinition(new SpinFieldDefinition("Priority", () => string.Empty, false, 0, 99, true));
        definition.AddFieldDefinition(new SmartEnumFieldDefinition("DiscountDocType", () => CommonResources.DocumentType, typeof(DiscountDocTypesSE), false, true));
        definition.AddFieldDefinition(new StringFieldDefinition("Storage", () => CommonResources.Storage, 5, false, true));
        definition.AddFieldDefinition(new SmartEnumFieldDefinition("UseType", () => Resources.Method, typeof(UsageMethodsSE), true, true));
        definition.AddFieldDefinition(new StringFieldDefinition("GiftGoodCode", () => Resources.Gift, 20, false, true));

        // The scale grid gets its three columns added first and is attached afterwards through
        // AddGridDefinition rather than AddFieldDefinition, so its columns are reached through the
        // grid, not through the top-level field registrations.
        var discountScale = new GridDefinition("DiscountScale", () => Resources.DiscountScale, false, true);
        discountScale.AddFieldDefinition(new SumFieldDefinition("BeginAmount", () => Resources.StartingSumm, false, true, true));
        discountScale.AddFieldDefinition(new SumFieldDefinition("EndAmount", () => Resources.EndSumma, false, true, true));
        discountScale.AddFieldDefinition(new PercentFieldDefinition("DiscountScalePercent", () => CommonResources.Percent, false, true, true));
        definition.AddGridDefinition(discountScale);

        definition.AddFieldDefinition(new PercentFieldDefinition("Percent", () => CommonResources.DiscountPercent, false, true, true));
        definition.AddFieldDefinition(new NumberFieldDefinition("Amount", () => Resources.DiscountSumm, 16, 0, true));
        definition.AddFieldDefinition(new QuantityFieldDefinition("GiftQuantity", () => Resources.GiftQuantity, false, true, true));
        // The caption is the literal "%" rather than a resource, so it stays the same in every
        // language.
        definition.AddFieldDefinition(new PercentFieldDefinition("GiftDiscountPercent", () => "%", false, true, true));
        definition.AddFieldDefinition(new BoolFieldDefinition("SelectGift", () => Resources.SelectGift, false, true));
        definition.AddFieldDefinition(new BoolFieldDefinition("IsDistrInProportion", () => Resources.IsDistrInProportion, false, true));
        definition.AddFieldDefinition(new BoolFieldDefinition("IsMultiple", () => Resources.IsMultipleToConditions, false, true));
        definition.AddFieldDefinition(new StringFieldDefinition("PriceType", () => Resources.DiscountPriceType, 2, false, true));
        definition.AddFieldDefinition(new StringFieldDefinition("Message", () => Resources.Message, 255, false, true));
        definition.AddFieldDefinition(new StringFieldDefinition("Segment", () => Resources.Segment, 5, false, true));
        // The condition is registered as a single field definition; its sub-definitions are only
        // assigned to its properties, so its Segment is a separate object from the top-level
        // Segment registered just above.
        definition.AddFieldDefinition(new ConditionDefinition("DiscountCondition", () => Resources.DiscountConditionTypes, false)
                                      {
                                          Type = new SmartEnumFieldDefinition("Type", () => CommonResources.TypeWord, typeof(DiscountConditionTypesSE), true, true),
                                          Limit = new QuantityFieldDefinition("Limit", () => Resources.ValueGreaterOrEqual, true, true, true),
                                          ConditionStart = new DateFieldDefinition("ConditionStart", () => Resources.Period, false, true),
                                          ConditionEnd = new DateFieldDefinition("ConditionEnd", () => string.Empty, false, true),
                                          IncludeCurrentSale = new BoolFieldDefinition("IncludeCurrentSale", () => Resources.IncludeCurrentSale, false, true),
                                          Segment = new StringFieldDefinition("Segment", () => Resources.Segment, 5, false, true),
                                          PartnerGroup = new StringFieldDefinition("PartnerGroup", () => Resources.PartnerGroup, 5, false, true),
                                          IsBirthDayDiscount = new BoolFieldDefinition("IsBirthDayDiscount", () => Resources.BirthDayDiscount, false, true),
                                          BeforBDay = new DateFieldDefinition("BeforBDay", () => Resources.BeforBDay, false, true),
                                          AfterBDay = new DateFieldDefinition("AfterBDay", () => Resources.AfterBDay, false, true),
                                          UseExtension = new BoolFieldDefinition("UseExtension", () => Resources.UseScriptInDiscount, false, true)
                                      });
        definition.AddFieldDefinition(new DateFieldDefinition("UseDayHours", () => Resources.DiscountDaysHours, false, true));
        // The discount description uses CommonResources.Description, whereas the contract
        // description reads Resources.TemplatesDescription, so the two captions come from
        // different resource sets.
        definition.AddFieldDefinition(new StringFieldDefinition("Description", () => CommonResources.Description, 255, false, true));

        return definition;
    }
}
