/*
 * Enumerates user access rights as short-valued smart enum members. Most values come from casting
 * the matching UserAccessId member, and three are given as literals. Members that open a data
 * provider also carry RefObjectType DataProvider and a RefObjectId taken from a DataProviderTypeSE
 * member cast to short. The rest keep a null RefObjectType and a RefObjectId of 0. Unlike the
 * other smart enums here, the base receives only a name and a value, with no caption delegate.
 */
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Extensions;
using Ardalis.SmartEnum;

namespace QuataVik.SME.Common.SmartEnums;

[SmartEnumPartial(SmartEnumType.Base)]
public partial class UserAccessIdSE : ASSmartEnum<UserAccessIdSE, short>
{
    /// <summary>
    /// Null for members declared without a navigation target. RefObjectType and RefObjectId are
    /// fixed after construction because their setters are private.
    /// </summary>
    public NavigationCommandRefObjectType? RefObjectType { get; private set; }
    /// <summary>
    /// Zero when no target is given, since the constructor defaults it. Read it together with
    /// RefObjectType, because 0 alone does not show whether a target was given.
    /// </summary>
    public short RefObjectId { get; private set; }
    /// <summary>
    /// The constructor stores the passed list itself rather than a copy. No member below supplies
    /// one, so it is null unless set afterwards through the public setter.
    /// </summary>
    public List<short>? SubsystemIds { get; set; }

    /// <summary>
    /// Protected, so instances come only from this type or its subclasses. The optional parameters
    /// let rights without a navigation target pass just a name and a value.
    /// </summary>
    protected UserAccessIdSE(string name, short value, NavigationCommandRefObjectType? refObjectType = default, short refObjectId = default, List<short>? subsystemIds = default) : base(name, value)
    {
        RefObjectType = refObjectType;
        RefObjectId = refObjectId;
        SubsystemIds = subsystemIds;
    }

    /// <summary>
    /// Each data provider entry pairs an access id with the DataProviderTypeSE member that
    /// RefObjectId points at. The two names usually match but need not, so check the provider
    /// member rather than assuming the same name.
    /// </summary>
    public static readonly UserAccessIdSE Currencies = new(nameof(Currencies), (short)UserAccessId.Currencies, NavigationCommandRefObjectType.DataProvider, (short)DataProviderTypeSE.Currencies);
    public static readonly UserAccessIdSE ExchangeRates = new(nameof(ExchangeRates), (short)UserAccessId.ExchangeRates, NavigationCommandRefObjectType.DataProvider, (short)DataProviderTypeSE.ExchangeRates);
    public static readonly UserAccessIdSE Banks = new(nameof(Banks), (short)UserAccessId.Banks, NavigationCommandRefObjectType.DataProvider, (short)DataProviderTypeSE.Banks);
    /// <summary>
    /// Here the access id DocLogs points at the provider DocsLog.
    /// </summary>
    public static readonly UserAccessIdSE DocLogs = new(nameof(DocLogs), (short)UserAccessId.DocLogs, NavigationCommandRefObjectType.DataProvider, (short)DataProviderTypeSE.DocsLog);
    public static readonly UserAccessIdSE Templates = new(nameof(Templates), (short)UserAccessId.Templates, NavigationCommandRefObjectType.DataProvider, (short)DataProviderTypeSE.Templates);
    public static readonly UserAccessIdSE DatabaseLog = new(nameof(DatabaseLog), (short)UserAccessId.DatabaseLog, NavigationCommandRefObjectType.DataProvider, (short)DataProviderTypeSE.DatabaseLog);
    public static readonly UserAccessIdSE Databases = new(nameof(Databases), (short)UserAccessId.Databases, NavigationCommandRefObjectType.DataProvider, (short)DataProviderTypeSE.Databases);
    public static readonly UserAccessIdSE DatabaseConnections = new(nameof(DatabaseConnections), (short)UserAccessId.DatabaseConnections, NavigationCommandRefObjectType.DataProvider, (short)DataProviderTypeSE.DatabaseConnections);
    public static readonly UserAccessIdSE Users = new(nameof(Users), (short)UserAccessId.Users, NavigationCommandRefObjectType.DataProvider, (short)DataProviderTypeSE.Users);
    /// <summary>
    /// No navigation target, so RefObjectType stays null and RefObjectId stays 0.
    /// </summary>
    public static readonly UserAccessIdSE RefreshServiceCaches = new(nameof(RefreshServiceCaches), (short)UserAccessId.RefreshServiceCaches);
    public static readonly UserAccessIdSE CPAClassifications = new(nameof(CPAClassifications), (short)UserAccessId.CPAClassifications, NavigationCommandRefObjectType.DataProvider, (short)DataProviderTypeSE.CPAClassifications);
    /// <summary>
    /// Integrations, like RefreshServiceCaches, carries no data provider reference.
    /// </summary>
    public static readonly UserAccessIdSE Integrations = new(nameof(Integrations), (short)UserAccessId.Integrations);
    public static readonly UserAccessIdSE ApiKeys = new(nameof(ApiKeys), (short)UserAccessId.ApiKeys, NavigationCommandRefObjectType.DataProvider, (short)DataProviderTypeSE.ApiKeys);
    public static readonly UserAccessIdSE Backups = new(nameof(Backups), (short)UserAccessId.Backups, NavigationCommandRefObjectType.DataProvider, (short)DataProviderTypeSE.Backups);
    /// <summary>
    /// CheckIntegrity, Archive, ImportData and ExportData are plain access ids with no data
    /// provider reference.
    /// </summary>
    public static readonly UserAccessIdSE CheckIntegrity = new(nameof(CheckIntegrity), (short)UserAccessId.CheckIntegrity);
    public static readonly UserAccessIdSE Archive = new(nameof(Archive), (short)UserAccessId.Archive);
    public static readonly UserAccessIdSE ImportData = new(nameof(ImportData), (short)UserAccessId.ImportData);
    public static readonly UserAccessIdSE ExportData = new(nameof(ExportData), (short)UserAccessId.ExportData);
    public static readonly UserAccessIdSE DirsLog = new(nameof(DirsLog), (short)UserAccessId.DirsLog, NavigationCommandRefObjectType.DataProvider, (short)DataProviderTypeSE.DirsLog);
    /// <summary>
    /// Extensions and ImportExtensions carry no provider, while the three entries after them do.
    /// </summary>
    public static readonly UserAccessIdSE Extensions = new(nameof(Extensions), (short)UserAccessId.Extensions);
    public static readonly UserAccessIdSE ImportExtensions = new(nameof(ImportExtensions), (short)UserAccessId.ImportExtensions);
    /// <summary>
    /// The provider names differ from the access names here: DocumentsExtensions points at
    /// DocumentExtensions, DirectoriesExtensions at DirectoryExtensions, and DataViewsExtensions at
    /// DataViewDefinitions.
    /// </summary>
    public static readonly UserAccessIdSE DocumentsExtensions = new(nameof(DocumentsExtensions), (short)UserAccessId.DocumentsExtensions, NavigationCommandRefObjectType.DataProvider, (short)DataProviderTypeSE.DocumentExtensions);
    public static readonly UserAccessIdSE DirectoriesExtensions = new(nameof(DirectoriesExtensions), (short)UserAccessId.DirectoriesExtensions, NavigationCommandRefObjectType.DataProvider, (short)DataProviderTypeSE.DirectoryExtensions);
    public static readonly UserAccessIdSE DataViewsExtensions = new(nameof(DataViewsExtensions), (short)UserAccessId.DataViewsExtensions, NavigationCommandRefObjectType.DataProvider, (short)DataProviderTypeSE.DataViewDefinitions);
    /// <summary>
    /// TreesDefinitions points at the Trees provider.
    /// </summary>
    public static readonly UserAccessIdSE TreesDefinitions = new(nameof(TreesDefinitions), (short)UserAccessId.TreesDefinitions, NavigationCommandRefObjectType.DataProvider, (short)DataProviderTypeSE.Trees);
    public static readonly UserAccessIdSE UserScriptsDefinitions = new(nameof(UserScriptsDefinitions), (short)UserAccessId.UserScriptsDefinitions, NavigationCommandRefObjectType.DataProvider, (short)DataProviderTypeSE.UserScriptsDefinitions);
    public static readonly UserAccessIdSE AWPDefinitions = new(nameof(AWPDefinitions), (short)UserAccessId.AWPDefinitions, NavigationCommandRefObjectType.DataProvider, (short)DataProviderTypeSE.AWPDefinitions);
    public static readonly UserAccessIdSE ContextFunctionDefinitions = new(nameof(ContextFunctionDefinitions), (short)UserAccessId.ContextFunctionDefinitions, NavigationCommandRefObjectType.DataProvider, (short)DataProviderTypeSE.ContextFunctionDefinitions);
    public static readonly UserAccessIdSE UserResources = new(nameof(UserResources), (short)UserAccessId.UserResources, NavigationCommandRefObjectType.DataProvider, (short)DataProviderTypeSE.UserResources);
    public static readonly UserAccessIdSE DialogValueTemplates = new(nameof(DialogValueTemplates), (short)UserAccessId.DialogValueTemplates, NavigationCommandRefObjectType.DataProvider, (short)DataProviderTypeSE.DialogValueTemplates);
    /// <summary>
    /// The four entries from MakeAssemblyFromExtensions through DebugCalls hold no navigation
    /// target.
    /// </summary>
    public static readonly UserAccessIdSE MakeAssemblyFromExtensions = new(nameof(MakeAssemblyFromExtensions), (short)UserAccessId.MakeAssemblyFromExtensions);
    public static readonly UserAccessIdSE UserReportsDefinitions = new(nameof(UserReportsDefinitions), (short)UserAccessId.UserReportsDefinitions);
    public static readonly UserAccessIdSE UserRepTemplates = new(nameof(UserRepTemplates), (short)UserAccessId.UserRepTemplates);
    public static readonly UserAccessIdSE DebugCalls = new(nameof(DebugCalls), (short)UserAccessId.DebugCalls);
    /// <summary>
    /// OnlineLicenses and DataViewLayouts map to providers of the same names.
    /// </summary>
    public static readonly UserAccessIdSE OnlineLicenses = new(nameof(OnlineLicenses), (short)UserAccessId.OnlineLicenses, NavigationCommandRefObjectType.DataProvider, (short)DataProviderTypeSE.OnlineLicenses);
    public static readonly UserAccessIdSE DataViewLayouts = new(nameof(DataViewLayouts), (short)UserAccessId.DataViewLayouts, NavigationCommandRefObjectType.DataProvider, (short)DataProviderTypeSE.DataViewLayouts);
    /// <summary>
    /// TaxService takes its value as a literal instead of from UserAccessId, so editing that enum
    /// will not change it. It has no provider reference.
    /// </summary>
    public static readonly UserAccessIdSE TaxService = new(nameof(TaxService), 466);
    /// <summary>
    /// TaxServiceTaxInvoices is likewise a literal value with no provider reference.
    /// </summary>
    public static readonly UserAccessIdSE TaxServiceTaxInvoices = new(nameof(TaxServiceTaxInvoices), 467);
    /// <summary>
    /// The submitted, received and draft tax invoice rights each point at their own provider of the
    /// same name.
    /// </summary>
    public static readonly UserAccessIdSE TaxServiceTaxInvoicesSubmitted = new(nameof(TaxServiceTaxInvoicesSubmitted), (short)UserAccessId.TaxServiceTaxInvoicesSubmitted, NavigationCommandRefObjectType.DataProvider, (short)DataProviderTypeSE.TaxServiceTaxInvoicesSubmitted);
    public static readonly UserAccessIdSE TaxServiceTaxInvoicesReceived = new(nameof(TaxServiceTaxInvoicesReceived), (short)UserAccessId.TaxServiceTaxInvoicesReceived, NavigationCommandRefObjectType.DataProvider, (short)DataProviderTypeSE.TaxServiceTaxInvoicesReceived);
    public static readonly UserAccessIdSE TaxServiceTaxInvoicesDraft = new(nameof(TaxServiceTaxInvoicesDraft), (short)UserAccessId.TaxServiceTaxInvoicesDraft, NavigationCommandRefObjectType.DataProvider, (short)DataProviderTypeSE.TaxServiceTaxInvoicesDraft);
    /// <summary>
    /// TaxServiceAccDocs is also a literal value without a provider reference.
    /// </summary>
    public static readonly UserAccessIdSE TaxServiceAccDocs = new(nameof(TaxServiceAccDocs), 475);
    /// <summary>
    /// The accounting document rights mirror the tax invoice ones, with one provider each for
    /// submitted, received and draft.
    /// </summary>
    public static readonly UserAccessIdSE TaxServiceAccDocsSubmitted = new(nameof(TaxServiceAccDocsSubmitted), (short)UserAccessId.TaxServiceAccDocsSubmitted, NavigationCommandRefObjectType.DataProvider, (short)DataProviderTypeSE.TaxServiceAccDocsSubmitted);
    public static readonly UserAccessIdSE TaxServiceAccDocsReceived = new(nameof(TaxServiceAccDocsReceived), (short)UserAccessId.TaxServiceAccDocsReceived, NavigationCommandRefObjectType.DataProvider, (short)DataProviderTypeSE.TaxServiceAccDocsReceived);
    public static readonly UserAccessIdSE TaxServiceAccDocsDraft = new(nameof(TaxServiceAccDocsDraft), (short)UserAccessId.TaxServiceAccDocsDraft, NavigationCommandRefObjectType.DataProvider, (short)DataProviderTypeSE.TaxServiceAccDocsDraft);
    /// <summary>
    /// The cancelled variants of both groups follow the same pattern and are declared after the
    /// others.
    /// </summary>
    public static readonly UserAccessIdSE TaxServiceTaxInvoicesCancelled = new(nameof(TaxServiceTaxInvoicesCancelled), (short)UserAccessId.TaxServiceTaxInvoicesCancelled, NavigationCommandRefObjectType.DataProvider, (short)DataProviderTypeSE.TaxServiceTaxInvoicesCancelled);
    public static readonly UserAccessIdSE TaxServiceAccDocsCancelled = new(nameof(TaxServiceAccDocsCancelled), (short)UserAccessId.TaxServiceAccDocsCancelled, NavigationCommandRefObjectType.DataProvider, (short)DataProviderTypeSE.TaxServiceAccDocsCancelled);
    /// <summary>
    /// The two Debug entries, like DebugCalls, hold no navigation target.
    /// </summary>
    public static readonly UserAccessIdSE DebugChangeDBVersion = new(nameof(DebugChangeDBVersion), (short)UserAccessId.DebugChangeDBVersion);
    public static readonly UserAccessIdSE DebugExpPrintSubstitutions = new(nameof(DebugExpPrintSubstitutions), (short)UserAccessId.DebugExpPrintSubstitutions);
}
