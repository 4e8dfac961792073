namespace QuataVik.SME.Common.Enums;

/// <summary>
/// Ids of the core access rights that UserAccessIdSE lists. Rights are stored by these numbers, so
/// never renumber one. The tax-service rights sit under their parents 467 (tax invoices) and 475
/// (accounting documents), which UserAccessIdSE writes as bare numbers.
/// </summary>
public enum UserAccessId : short
{
    Currencies = 401,
    ExchangeRates = 402,
    Banks = 403,
    DocLogs = 404,
    Templates = 405,
    DatabaseLog = 406,
    Databases = 407,
    DatabaseConnections = 408,
    Users = 409,
    RefreshServiceCaches = 410,
    CPAClassifications = 411,
    Integrations = 412,
    ApiKeys = 413,
    Backups = 414,
    CheckIntegrity = 415,
    Archive = 416,
    ImportData = 417,
    ExportData = 418,
    DirsLog = 419,
    Extensions = 420,
    ImportExtensions = 421,
    DocumentsExtensions = 422,
    DirectoriesExtensions = 423,
    DataViewsExtensions = 424,
    TreesDefinitions = 425,
    UserScriptsDefinitions = 426,
    AWPDefinitions = 427,
    ContextFunctionDefinitions = 428,
    UserResources = 429,
    DialogValueTemplates = 430,
    MakeAssemblyFromExtensions = 431,
    UserReportsDefinitions = 432,
    UserRepTemplates = 433,
    DebugCalls = 434,
    OnlineLicenses = 435,
    DataViewLayouts = 436,
    DebugChangeDBVersion = 437,
    DebugExpPrintSubstitutions = 438,
    TaxServiceTaxInvoicesSubmitted = 468,
    TaxServiceTaxInvoicesReceived = 469,
    TaxServiceTaxInvoicesDraft = 470,
    TaxServiceTaxInvoicesCancelled = 471,
    TaxServiceAccDocsSubmitted = 476,
    TaxServiceAccDocsReceived = 477,
    TaxServiceAccDocsDraft = 478,
    TaxServiceAccDocsCancelled = 479
}
