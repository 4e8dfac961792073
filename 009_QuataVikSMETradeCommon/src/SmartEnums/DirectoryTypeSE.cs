/*
 * Enumerates the directory kinds as short-valued smart enums, each carrying a short caption and a
 * full caption. Numeric values are first published as public constants, usable in switch labels
 * and attribute arguments, and the static instances are built from those constants. The
 * constructor stores the full-caption delegate, or the short one when none is given. FullCaption
 * invokes whichever was stored on each read. Most entries pass the same resource for both
 * captions, while MTBarCode, PropertyList and Currency pass different ones.
 */
#nullable disable
using QuataVik.SME.Common.SmartEnums;
using System;
using System.Text.Json.Serialization;

namespace QuataVik.SME.Trade.Common.SmartEnums;

[SmartEnumProviderSupport(3, "DirectoryType")]
[SmartEnumPartial(SmartEnumType.Construct)]
[SmartEnumPartial(SmartEnumType.Export)]
public class DirectoryTypeSE : ASSmartEnum<DirectoryTypeSE, short>
{
    /// <summary>
    /// Values are not contiguous: 8 to 11, 23 and 34 have no constant here, and a separate run
    /// starts at 231. Nothing here rejects a duplicate value, so choosing a new number means
    /// checking this whole list.
    /// </summary>
    public const short GoodsConst = 1;
    public const short PartnerConst = 2;
    public const short EmployeeConst = 3;
    public const short DiscountConst = 4;
    public const short AccountInBankConst = 5;
    public const short DiscountGroupConst = 6;
    public const short PriceTypeConst = 7;
    public const short BonusScaleConst = 12;
    public const short MTFavoritesGroupConst = 13;
    public const short DiscountScaleConst = 14;
    public const short GoodsBySegmentConst = 15;
    public const short MTBarCodeConst = 16;
    public const short MTComplectsPartConst = 17;
    public const short MTFavoriteMaterialConst = 18;
    public const short MTGroupConst = 19;
    public const short MTQntUnitConst = 20;
    public const short OrderMinMaxConst = 21;
    public const short PartnersGoodConst = 22;
    public const short PriceConst = 24;
    public const short PropertyConst = 25;
    public const short PropertyListConst = 26;
    public const short QntUnitConst = 27;
    public const short StorageConst = 28;
    public const short ContractConst = 29;
    public const short PartnerAccountsInBankConst = 30;
    public const short PartnerGroupConst = 31;
    public const short CashConst = 32;
    public const short CashierShiftConst = 33;
    /// <summary>
    /// Bank through Users form the 231 to 236 run, while Countries onward return to the low run at
    /// 35, so declaration order here is not value order.
    /// </summary>
    public const short BankConst = 231;
    public const short CurrencyConst = 232;
    public const short RatesOfExchangeConst = 233;
    public const short CPAClassifierConst = 234;
    public const short DatabaseConst = 235;
    public const short UsersConst = 236;
    public const short CountriesConst = 35;
    public const short ProducersConst = 36;
    public const short SubstituteItemsGroupsConst = 37;
    public const short SegmentsConst = 38;
    public const short StdComConst = 39;
    public const short UserStorageOptionsConst = 40;
    public const short UserCashesAccessConst = 41;
    public const short MTComplectConst = 42;
    public const short ElScaleOrTerminalConst = 43;
    public const short EMarkReceiptConst = 44;

    /// <summary>
    /// JsonIgnore keeps the delegate out of System.Text.Json output; the text still reaches
    /// serialized output through FullCaption, a public getter that has no such attribute.
    /// </summary>
    [JsonIgnore]
    public readonly Func<string> FullCaptionDelegate;
    /// <summary>
    /// Resolves the long caption on every read by invoking the stored delegate, so the text follows
    /// whatever the resource returns at that moment rather than a value fixed at startup. If both
    /// the caption and fullCaption were passed as null, the stored delegate is null and this read
    /// throws NullReferenceException.
    /// </summary>
    public string FullCaption
    {
        get { return FullCaptionDelegate.Invoke(); }
    }
    /// <summary>
    /// The optional fullCaption lets an entry carry a second caption distinct from the base
    /// caption; leaving it null makes both share the same delegate.
    /// </summary>
    protected DirectoryTypeSE(string name, short value, Func<string> caption, Func<string> fullCaption = null) : base(name, value, caption)
    {
        // Example: Currency passes the Curr and Currency resources, so the base caption and
        // FullCaption differ. A call that omits the fourth argument stores caption here, and the
        // two texts match.
        FullCaptionDelegate = fullCaption == null ? caption : fullCaption;
    }

    /// <summary>
    /// Goods passes the same resource twice, which gives the same result as omitting fullCaption;
    /// every entry below also supplies the fourth argument explicitly.
    /// </summary>
    public static readonly DirectoryTypeSE Goods = new DirectoryTypeSE("Goods", GoodsConst, () => { return Resources.MaterialOrService; }, () => { return Resources.MaterialOrService; });
    public static readonly DirectoryTypeSE Employee = new DirectoryTypeSE("Employee", EmployeeConst, () => { return SME.Common.Resources.Employee; }, () => { return SME.Common.Resources.Employee; });
    public static readonly DirectoryTypeSE Partner = new DirectoryTypeSE("Partner", PartnerConst, () => { return SME.Common.Resources.Partner; }, () => { return SME.Common.Resources.Partner; });
    public static readonly DirectoryTypeSE Discount = new DirectoryTypeSE("Discount", DiscountConst, () => { return Resources.Discount; }, () => { return Resources.Discount; });
    public static readonly DirectoryTypeSE AccountInBank = new DirectoryTypeSE("AccountInBank", AccountInBankConst, () => { return SME.Common.Resources.SettlementAccount; }, () => { return SME.Common.Resources.SettlementAccount; });
    public static readonly DirectoryTypeSE DiscountGroup = new DirectoryTypeSE("DiscountGroup", DiscountGroupConst, () => { return Resources.DiscountGroup; }, () => { return Resources.DiscountGroup; });
    public static readonly DirectoryTypeSE PriceType = new DirectoryTypeSE("PriceType", PriceTypeConst, () => { return SME.Common.Resources.PriceListType; }, () => { return SME.Common.Resources.PriceListType; });
    public static readonly DirectoryTypeSE BonusScale = new DirectoryTypeSE("BonusScale", BonusScaleConst, () => { return Resources.BonusScale; }, () => { return Resources.BonusScale; });
    public static readonly DirectoryTypeSE MTFavoritesGroup = new DirectoryTypeSE("MTFavoritesGroup", MTFavoritesGroupConst, () => { return Resources.FavoriteGroups; }, () => { return Resources.FavoriteGroups; });
    public static readonly DirectoryTypeSE GoodsBySegment = new DirectoryTypeSE("GoodsBySegment", GoodsBySegmentConst, () => { return Resources.GoodsBySegment; }, () => { return Resources.GoodsBySegment; });
    /// <summary>
    /// The short text comes from BarCode in the common resources and the full text from MTBarCodes,
    /// so the two captions differ for this entry.
    /// </summary>
    public static readonly DirectoryTypeSE MTBarCode = new DirectoryTypeSE("MTBarCode", MTBarCodeConst, () => { return SME.Common.Resources.BarCode; }, () => { return Resources.MTBarCodes; });
    /// <summary>
    /// The field name MTComplects is paired with MTComplectConst (42), so the names do not match
    /// letter for letter.
    /// </summary>
    public static readonly DirectoryTypeSE MTComplects = new DirectoryTypeSE("MTComplects", MTComplectConst, () => { return SME.Common.Resources.Complect; }, () => { return SME.Common.Resources.Complect; });
    public static readonly DirectoryTypeSE MTComplectsPart = new DirectoryTypeSE("MTComplectsPart", MTComplectsPartConst, () => { return Resources.MTComplectPart; }, () => { return Resources.MTComplectPart; });
    public static readonly DirectoryTypeSE MTFavoriteMaterial = new DirectoryTypeSE("MTFavoriteMaterial", MTFavoriteMaterialConst, () => { return Resources.MTFavorites; }, () => { return Resources.MTFavorites; });
    public static readonly DirectoryTypeSE MTGroup = new DirectoryTypeSE("MTGroup", MTGroupConst, () => { return Resources.MTGroup; }, () => { return Resources.MTGroup; });
    public static readonly DirectoryTypeSE MTQntUnit = new DirectoryTypeSE("MTQntUnit", MTQntUnitConst, () => { return Resources.MTQntUnits; }, () => { return Resources.MTQntUnits; });
    public static readonly DirectoryTypeSE OrderMinMax = new DirectoryTypeSE("OrderMinMax", OrderMinMaxConst, () => { return Resources.MTOrderMinMax; }, () => { return Resources.MTOrderMinMax; });
    public static readonly DirectoryTypeSE PartnersGood = new DirectoryTypeSE("PartnersGood", PartnersGoodConst, () => { return Resources.PartnersMTAndServices; }, () => { return Resources.PartnersMTAndServices; });
    public static readonly DirectoryTypeSE Price = new DirectoryTypeSE("Price", PriceConst, () => { return SME.Common.Resources.Price; }, () => { return SME.Common.Resources.Price; });
    public static readonly DirectoryTypeSE Property = new DirectoryTypeSE("Property", PropertyConst, () => { return Resources.Attribute; }, () => { return Resources.Attribute; });
    /// <summary>
    /// The short caption is AttributeValue and the full caption is PropertiesListsValues, another
    /// entry whose two captions differ.
    /// </summary>
    public static readonly DirectoryTypeSE PropertyList = new DirectoryTypeSE("PropertyList", PropertyListConst, () => { return Resources.AttributeValue; }, () => { return Resources.PropertiesListsValues; });
    public static readonly DirectoryTypeSE QntUnit = new DirectoryTypeSE("QntUnit", QntUnitConst, () => { return SME.Common.Resources.MeasureUnit; }, () => { return SME.Common.Resources.MeasureUnit; });
    public static readonly DirectoryTypeSE Storage = new DirectoryTypeSE("Storage", StorageConst, () => { return SME.Common.Resources.StorageAndShop; }, () => { return SME.Common.Resources.StorageAndShop; });
    public static readonly DirectoryTypeSE Contract = new DirectoryTypeSE("Contract", ContractConst, () => { return SME.Common.Resources.Contract; }, () => { return SME.Common.Resources.Contract; });
    public static readonly DirectoryTypeSE PartnerAccountsInBank = new DirectoryTypeSE("PartnerAccountsInBank", PartnerAccountsInBankConst, () => { return SME.Common.Resources.PartnerAccountsInBank; }, () => { return SME.Common.Resources.PartnerAccountsInBank; });
    public static readonly DirectoryTypeSE PartnerGroup = new DirectoryTypeSE("PartnerGroup", PartnerGroupConst, () => { return Resources.PartnerGroup; }, () => { return Resources.PartnerGroup; });
    public static readonly DirectoryTypeSE Cash = new DirectoryTypeSE("Cash", CashConst, () => { return SME.Common.Resources.Cash; }, () => { return SME.Common.Resources.Cash; });
    public static readonly DirectoryTypeSE CashierShift = new DirectoryTypeSE("CashierShift", CashierShiftConst, () => { return Resources.CashierShift; }, () => { return Resources.CashierShift; });
    public static readonly DirectoryTypeSE Countries = new DirectoryTypeSE("Countries", CountriesConst, () => { return SME.Common.Resources.Country; }, () => { return SME.Common.Resources.Country; });
    public static readonly DirectoryTypeSE Producers = new DirectoryTypeSE("Producers", ProducersConst, () => { return SME.Common.Resources.Producer; }, () => { return SME.Common.Resources.Producer; });
    public static readonly DirectoryTypeSE SubstituteItemsGroups = new DirectoryTypeSE("SubstituteItemsGroups", SubstituteItemsGroupsConst, () => { return Resources.SubstituteItemsGroup; }, () => { return Resources.SubstituteItemsGroup; });
    public static readonly DirectoryTypeSE Segments = new DirectoryTypeSE("Segments", SegmentsConst, () => { return Resources.Segment; }, () => { return Resources.Segment; });
    public static readonly DirectoryTypeSE StdCom = new DirectoryTypeSE("StdCom", StdComConst, () => { return SME.Common.Resources.StandartComment; }, () => { return SME.Common.Resources.StandartComment; });
    public static readonly DirectoryTypeSE UserCashesAccess = new DirectoryTypeSE("UserCashesAccess", UserCashesAccessConst, () => { return Resources.UserCashesAvailability; }, () => { return Resources.UserCashesAvailability; });
    public static readonly DirectoryTypeSE UserStorageOptions = new DirectoryTypeSE("UserStorageOptions", UserStorageOptionsConst, () => { return Resources.UserStorageAvailability; }, () => { return Resources.UserStorageAvailability; });
    public static readonly DirectoryTypeSE ElScaleOrTerminal = new DirectoryTypeSE("ElScaleOrTerminal", ElScaleOrTerminalConst, () => { return Resources.ElScalesAndTerminals; }, () => { return Resources.ElScalesAndTerminals; });
    public static readonly DirectoryTypeSE EMarkReceipt = new DirectoryTypeSE("EMarkReceipt", EMarkReceiptConst, () => { return Resources.EMarkReceiptIntegration; }, () => { return Resources.EMarkReceiptIntegration; });
    /// <summary>
    /// From here the type is written as Trade.Common.SmartEnums.DirectoryTypeSE, which resolves to
    /// this same class, so these fields are built exactly like those above.
    /// </summary>
    public static readonly Trade.Common.SmartEnums.DirectoryTypeSE Bank = new Trade.Common.SmartEnums.DirectoryTypeSE("Bank", BankConst, () => { return SME.Common.Resources.Bank; }, () => { return SME.Common.Resources.Bank; });
    /// <summary>
    /// The short caption uses the Curr resource and the full caption uses Currency.
    /// </summary>
    public static readonly Trade.Common.SmartEnums.DirectoryTypeSE Currency = new Trade.Common.SmartEnums.DirectoryTypeSE("Currency", CurrencyConst, () => { return SME.Common.Resources.Curr; }, () => { return SME.Common.Resources.Currency; });
    public static readonly Trade.Common.SmartEnums.DirectoryTypeSE RatesOfExchange = new Trade.Common.SmartEnums.DirectoryTypeSE("RatesOfExchange", RatesOfExchangeConst, () => { return SME.Common.Resources.ExchangeRate; }, () => { return SME.Common.Resources.ExchangeRate; });
    public static readonly Trade.Common.SmartEnums.DirectoryTypeSE CPAClassifier = new Trade.Common.SmartEnums.DirectoryTypeSE("CPAClassifier", CPAClassifierConst, () => { return SME.Common.Resources.CPAClassification; }, () => { return SME.Common.Resources.CPAClassification; });
    public static readonly Trade.Common.SmartEnums.DirectoryTypeSE Database = new Trade.Common.SmartEnums.DirectoryTypeSE("Database", DatabaseConst, () => { return SME.Common.Resources.Database; }, () => { return SME.Common.Resources.Database; });
    public static readonly Trade.Common.SmartEnums.DirectoryTypeSE Users = new Trade.Common.SmartEnums.DirectoryTypeSE("Users", UsersConst, () => { return SME.Common.Resources.User; }, () => { return SME.Common.Resources.User; });
}
