/*
 * Lists the kinds of lookup lists as smart-enum instances keyed by short, built only inside this
 * class or subclasses because the constructor is protected. Besides name, value and caption, each
 * instance carries a flag, CanUsedInExtensions, and an optional cache identifier. ValueUI exposes
 * the instance name rather than its number.
 */
using Ardalis.SmartEnum;
using QuataVik.SME.Common;
using QuataVik.SME.Common.SmartEnums;
using System;

namespace QuataVik.SME.Trade.Common.SmartEnums;

[SmartEnumProviderSupport(30, "DropDownTypes")]
[SmartEnumPartial(SmartEnumType.Simple)]
[SmartEnumPartial(SmartEnumType.All)]
public class DropDownTypeSE : ASSmartEnum<DropDownTypeSE, short>
{
    /// <summary>
    /// The values fall in two separate ranges: 10001 to 10005 for the first five entries and 1 to
    /// 23 for the rest. Both ranges are within short, whose maximum is 32767.
    /// </summary>
    public const short GoodsConst = 10001;
    public const short PartnersConst = 10002;
    public const short EmployeesConst = 10003;
    public const short StoragesConst = 10004;
    public const short PriceTypesConst = 10005;
    public const short AccountInBanksConst = 1;
    public const short PartnerAccountInBanksConst = 2;
    public const short TreesConst = 3;
    public const short UsersConst = 4;
    public const short CPACodesConst = 5;
    public const short CurrenciesConst = 6;
    public const short B2BUnitedProductsConst = 7;
    public const short BackupsConst = 8;
    public const short TemplatesConst = 9;
    public const short DatabasesConst = 10;
    public const short DocumentTypesConst = 11;
    public const short DropBoxFilesConst = 12;
    public const short OnlineReportTemplatesConst = 13;
    public const short SmartEnumConst = 14;
    public const short StringResourcesConst = 15;
    public const short TreeNodesConst = 16;
    public const short UsersFiltersByIdsConst = 17;
    public const short AvailableCurrenciesConst = 18;
    public const short AWPDefinitionsConst = 19;
    public const short DataViewDefinitionsConst = 20;
    public const short SingleElementsConst = 21;
    public const short UserScriptsDefinitionsConst = 22;
    public const short StdCommConst = 23;

    /// <summary>
    /// True for exactly seven instances: Goods, Partners, AccountInBanks, PartnerAccountInBanks,
    /// Users, CPACodes and Currencies. All others take the false default.
    /// </summary>
    public bool CanUsedInExtensions { get; }
    /// <summary>
    /// Set only for CPACodes and Currencies. Every other instance leaves it null, so readers must
    /// handle a missing cache identifier.
    /// </summary>
    public CacheIdSE CacheId { get; }

    /// <summary>
    /// Returns the instance name, for example "Goods", not its numeric value 10001.
    /// </summary>
    public string ValueUI => Name;

    /// <summary>
    /// Protected, so new members can only come from this class or a subclass. caption may be
    /// omitted, leaving it null.
    /// </summary>
    protected DropDownTypeSE(string name, short value, Func<string> caption = null, bool canUsedInExtensions = false, CacheIdSE cacheId = null)
        : base(name, value, caption)
    {
        CanUsedInExtensions = canUsedInExtensions;
        CacheId = cacheId;
    }
    /// <summary>
    /// nameof keeps each instance name equal to its field name when the field is renamed.
    /// </summary>
    public static readonly DropDownTypeSE Goods = new(nameof(Goods), GoodsConst, () => QuataVik.SME.Common.Resources.Products, true);
    public static readonly DropDownTypeSE Partners = new(nameof(Partners), PartnersConst, () => QuataVik.SME.Common.Resources.Partners, true);
    public static readonly DropDownTypeSE Employees = new(nameof(Employees), EmployeesConst, () => QuataVik.SME.Common.Resources.Employees);
    public static readonly DropDownTypeSE Storages = new(nameof(Storages), StoragesConst, () => QuataVik.SME.Common.Resources.Storages);
    public static readonly DropDownTypeSE PriceTypes = new(nameof(PriceTypes), PriceTypesConst, () => QuataVik.SME.Common.Resources.PriceListTypes);
    public static readonly DropDownTypeSE AccountInBanks = new(nameof(AccountInBanks), AccountInBanksConst, () => QuataVik.SME.Common.Resources.AccountInBank, true);
    public static readonly DropDownTypeSE PartnerAccountInBanks = new(nameof(PartnerAccountInBanks), PartnerAccountInBanksConst, () => QuataVik.SME.Common.Resources.PartnerAccountsInBank, true);
    public static readonly DropDownTypeSE Trees = new(nameof(Trees), TreesConst, () => QuataVik.SME.Common.Resources.TreeDefs);
    public static readonly DropDownTypeSE Users = new(nameof(Users), UsersConst, () => QuataVik.SME.Common.Resources.Users, true);
    public static readonly DropDownTypeSE CPACodes = new(nameof(CPACodes), CPACodesConst, () => QuataVik.SME.Common.Resources.CPAClassifications, true, CacheIdSE.CPAClassifiers);
    public static readonly DropDownTypeSE Currencies = new(nameof(Currencies), CurrenciesConst, () => QuataVik.SME.Common.Resources.Curres, true, CacheIdSE.Currencies);
    public static readonly DropDownTypeSE B2BUnitedProducts = new(nameof(B2BUnitedProducts), B2BUnitedProductsConst, () => QuataVik.SME.Common.Resources.Unitedb2bCloudGoodsCatalog);
    public static readonly DropDownTypeSE Backups = new(nameof(Backups), BackupsConst, () => QuataVik.SME.Common.Resources.Backups);
    public static readonly DropDownTypeSE Templates = new(nameof(Templates), TemplatesConst, () => QuataVik.SME.Common.Resources.PrintTemplates);
    public static readonly DropDownTypeSE Databases = new(nameof(Databases), DatabasesConst, () => QuataVik.SME.Common.Resources.Databases);
    public static readonly DropDownTypeSE DocumentTypes = new(nameof(DocumentTypes), DocumentTypesConst, () => QuataVik.SME.Common.Resources.DocumentTypes);
    public static readonly DropDownTypeSE DropBoxFiles = new(nameof(DropBoxFiles), DropBoxFilesConst, () => QuataVik.SME.Common.Resources.FilesFromDropBox);
    public static readonly DropDownTypeSE OnlineReportTemplates = new(nameof(OnlineReportTemplates), OnlineReportTemplatesConst, () => QuataVik.SME.Common.Resources.OnlineReportsTemplates);
    /// <summary>
    /// This caption and the one for SingleElements are fixed literals, not resource lookups, so
    /// they return the same text whatever the resources contain.
    /// </summary>
    public static readonly DropDownTypeSE SmartEnum = new(nameof(SmartEnum), SmartEnumConst, () => "Smart enum");
    public static readonly DropDownTypeSE StringResources = new(nameof(StringResources), StringResourcesConst, () => QuataVik.SME.Common.Resources.ResourcesCaption);
    public static readonly DropDownTypeSE TreeNodes = new(nameof(TreeNodes), TreeNodesConst, () => QuataVik.SME.Common.Resources.TreeDef);
    /// <summary>
    /// Shares the Users caption with the Users entry, so the two can only be told apart by name or
    /// value, not by caption text.
    /// </summary>
    public static readonly DropDownTypeSE UsersFiltersByIds = new(nameof(UsersFiltersByIds), UsersFiltersByIdsConst, () => QuataVik.SME.Common.Resources.Users);
    public static readonly DropDownTypeSE AvailableCurrencies = new(nameof(AvailableCurrencies), AvailableCurrenciesConst, () => QuataVik.SME.Common.Resources.Currencies);
    public static readonly DropDownTypeSE AWPDefinitions = new(nameof(AWPDefinitions), AWPDefinitionsConst, () => QuataVik.SME.Common.Resources.AWPDefinitions);
    public static readonly DropDownTypeSE DataViewDefinitions = new(nameof(DataViewDefinitions), DataViewDefinitionsConst, () => QuataVik.SME.Common.Resources.DataViewsExtensions);
    public static readonly DropDownTypeSE SingleElements = new(nameof(SingleElements), SingleElementsConst, () => "Single elements");
    public static readonly DropDownTypeSE UserScriptsDefinitions = new(nameof(UserScriptsDefinitions), UserScriptsDefinitionsConst, () => QuataVik.SME.Common.Resources.UserScriptsDefinitions);
    public static readonly DropDownTypeSE StdComm = new(nameof(StdComm), StdCommConst, () => QuataVik.SME.Common.Resources.StandartComments);
}
