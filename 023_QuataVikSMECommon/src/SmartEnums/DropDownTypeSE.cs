/*
 * Enumerates the kinds of lookup lists that a drop-down control can be bound to, each keyed by a
 * short code. Every member carries a caption delegate, a flag saying whether extensions may use
 * it, and an optional cache identifier. Only CPACodes and Currencies set a cache identifier. Only
 * five members set the flag to true: AccountInBanks, PartnerAccountInBanks, Users, CPACodes and
 * Currencies. The numeric codes live in const fields so they can be used in case labels, and each
 * instance takes its code from the matching const, which keeps the two lists in step.
 */
using System.Text.Json.Serialization;
using Ardalis.SmartEnum;

namespace QuataVik.SME.Common.SmartEnums;

/// <summary>  Типы справочников, выпадающих в Control </summary>
[SmartEnumProviderSupport(2, "DropDownTypes")]
[SmartEnumPartial(SmartEnumType.Base)]
public class DropDownTypeSE : ASSmartEnum<DropDownTypeSE, short>
{
#region consts  
    /// <summary>
    /// Codes run from 1 to 23 without gaps or repeats. A new list type needs both a new const here
    /// and an instance below that uses it.
    /// </summary>
    public const short AccountInBanksConst         = 1;
    public const short PartnerAccountInBanksConst  = 2;
    public const short TreesConst                  = 3;
    public const short UsersConst                  = 4;
    public const short CPACodesConst               = 5;
    public const short CurrenciesConst             = 6;
    public const short B2BUnitedProductsConst      = 7;
    public const short BackupsConst                = 8;
    public const short TemplatesConst              = 9;
    public const short DatabasesConst              = 10;
    public const short DocumentTypesConst          = 11;
    public const short DropBoxFilesConst           = 12;
    public const short OnlineReportTemplatesConst  = 13;
    public const short SmartEnumConst              = 14;
    public const short StringResourcesConst        = 15;
    public const short TreeNodesConst              = 16;
    public const short UsersFiltersByIdsConst      = 17;
    public const short AvailableCurrenciesConst    = 18;
    public const short AWPDefinitionsConst         = 19;
    public const short DataViewDefinitionsConst    = 20;
    public const short SingleElementsConst         = 21;
    public const short UserScriptsDefinitionsConst = 22;
    public const short StdCommConst = 23;
#endregion
    /// <summary>
    /// Defaults to false and has no setter, so only the constructor argument can turn it on.
    /// Members that omit the argument, such as Trees, stay false.
    /// </summary>
    public bool    CanUsedInExtensions { get; } = false;
    /// <summary>
    /// Null for every member except CPACodes and Currencies, so callers must check it before using
    /// it.
    /// </summary>
    public CacheIdSE CacheId { get; }
    /// <summary>
    /// Returns the member name, for example "AccountInBanks", not the numeric code. A value of "1"
    /// therefore never equals this property.
    /// </summary>
    public string  ValueUI => Name;   
    
    /// <summary>
    /// Every argument after the code is optional. If caption is left null, the base receives a null
    /// delegate; all instances below pass one.
    /// </summary>
    protected DropDownTypeSE(string name, short value, Func<string> caption = null, bool canUsedInExtensions = false, CacheIdSE cacheId = null) : base(name, value, caption) {
        CanUsedInExtensions = canUsedInExtensions;
        CacheId             = cacheId;
    } 
    

#region instances
    public static readonly DropDownTypeSE AccountInBanks        = new(nameof(AccountInBanks), AccountInBanksConst, 
        caption: static () => Resources.AccountInBank, 
        canUsedInExtensions: true);
    
    public static readonly DropDownTypeSE PartnerAccountInBanks = new(nameof(PartnerAccountInBanks), PartnerAccountInBanksConst,
        caption: static () => Resources.PartnerAccountsInBank,
        canUsedInExtensions: true);
    
    public static readonly DropDownTypeSE Trees                 = new(nameof(Trees), TreesConst,
        caption: static () => Resources.TreeDefs); 
    
    public static readonly DropDownTypeSE Users                 = new(nameof(Users), UsersConst, 
        caption: static () => Resources.Users, 
        canUsedInExtensions: true);

    /// <summary>
    /// Extensions may use this list, and it is tied to the CPAClassifiers cache identifier.
    /// Currencies is the only other member with a cache identifier.
    /// </summary>
    public static readonly DropDownTypeSE CPACodes              = new(nameof(CPACodes), CPACodesConst,
        caption: static () => Resources.CPAClassifications,
        canUsedInExtensions: true, cacheId: CacheIdSE.CPAClassifiers);
    
    public static readonly DropDownTypeSE Currencies            = new(nameof(Currencies), CurrenciesConst,
        caption: static () => Resources.Curres, 
        canUsedInExtensions: true, cacheId: CacheIdSE.Currencies);
    
    public static readonly DropDownTypeSE B2BUnitedProducts     = new(nameof(B2BUnitedProducts), B2BUnitedProductsConst,
        caption: static () => Resources.Unitedb2bCloudGoodsCatalog,   
        canUsedInExtensions: false);
    
    public static readonly DropDownTypeSE Backups               = new(nameof(Backups), BackupsConst,
        caption: static () => Resources.Backups, 
                            canUsedInExtensions: false);
    
    public static readonly DropDownTypeSE Templates             = new(nameof(Templates), TemplatesConst,
        caption: static () => Resources.PrintTemplates, 
        canUsedInExtensions: false);
    
    public static readonly DropDownTypeSE Databases             = new(nameof(Databases), DatabasesConst,
        caption: static () => Resources.Databases, 
        canUsedInExtensions: false);
    
    public static readonly DropDownTypeSE DocumentTypes         = new(nameof(DocumentTypes), DocumentTypesConst,
        caption: static () => Resources.DocumentTypes, 
        canUsedInExtensions: false);
    
    public static readonly DropDownTypeSE DropBoxFiles          = new(nameof(DropBoxFiles), DropBoxFilesConst, 
        caption: static () => Resources.FilesFromDropBox,
        canUsedInExtensions: false);
    
    public static readonly DropDownTypeSE OnlineReportTemplates = new(nameof(OnlineReportTemplates), OnlineReportTemplatesConst,
        caption: static () => Resources.OnlineReportsTemplates,       
        canUsedInExtensions: false);
    
    /// <summary>
    /// This member and SingleElements use a fixed English literal instead of a Resources string, so
    /// their captions are not read from the resource file.
    /// </summary>
    public static readonly DropDownTypeSE SmartEnum             = new(nameof(SmartEnum), SmartEnumConst,
        caption: static () => "Smart enum", 
        canUsedInExtensions: false);
    
    public static readonly DropDownTypeSE StringResources       = new(nameof(StringResources), StringResourcesConst,
        caption: static () => Resources.ResourcesCaption, 
        canUsedInExtensions: false);
    
    public static readonly DropDownTypeSE TreeNodes             = new(nameof(TreeNodes), TreeNodesConst,
        caption: static () => Resources.TreeDef, 
        canUsedInExtensions: false);
    
    /// <summary>
    /// Shares the Users caption with the Users member, so the two show the same text and can only
    /// be told apart by name or code.
    /// </summary>
    public static readonly DropDownTypeSE UsersFiltersByIds     = new(nameof(UsersFiltersByIds), UsersFiltersByIdsConst, 
        caption: static () => Resources.Users,
        canUsedInExtensions: false);
    
    public static readonly DropDownTypeSE AvailableCurrencies   = new(nameof(AvailableCurrencies), AvailableCurrenciesConst, 
        caption: static () => Resources.Currencies,
        canUsedInExtensions: false);
    
    public static readonly DropDownTypeSE AWPDefinitions        = new(nameof(AWPDefinitions), AWPDefinitionsConst, 
        caption: static () => Resources.AWPDefinitions,
        canUsedInExtensions: false);
    
    public static readonly DropDownTypeSE DataViewDefinitions   = new(nameof(DataViewDefinitions), DataViewDefinitionsConst, 
        caption: static () => Resources.DataViewsExtensions,
        canUsedInExtensions: false);
    
    public static readonly DropDownTypeSE SingleElements        = new(nameof(SingleElements), SingleElementsConst,
        caption: static () => "Single elements", 
        canUsedInExtensions: false); 
    
    public static readonly DropDownTypeSE UserScriptsDefinitions= new(nameof(UserScriptsDefinitions), UserScriptsDefinitionsConst, 
        caption: static () => Resources.UserScriptsDefinitions,
        canUsedInExtensions: false);

    /// <summary>
    /// Holds the highest code, 23, so the next member would take 24.
    /// </summary>
    public static readonly DropDownTypeSE StdComm = new(nameof(StdComm), StdCommConst,
        caption: static () => Resources.StandartComments,
        canUsedInExtensions: false);
#endregion instances
}
