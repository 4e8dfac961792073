/*
 * Identifies each data provider by a short code. The public constants hold the numbers 1 to 41,
 * and each static instance below wraps exactly one of them with a caption read from Resources. The
 * constants let code that has only a raw short pick a provider in switch labels or attribute
 * arguments, where static readonly instances cannot appear. Other enums reuse them:
 * CacheIdSE.Currencies takes CurrenciesConst, so both its cache id and the currencies provider
 * value are 2. Several captions are shared or are built from two resources.
 */
namespace QuataVik.SME.Common.SmartEnums {
    [SmartEnumPartial(SmartEnumType.Base)]
    public class DataProviderTypeSE : ASSmartEnum<DataProviderTypeSE, short> {
        /// <summary>
        /// Each code must stay unique across the constants; two instances with the same value would
        /// leave a lookup by value unable to tell which provider was meant.
        /// </summary>
        public const short BanksConst = 1;
        public const short CurrenciesConst = 2;
        public const short ExchangeRatesConst = 3;
        public const short DocsLogConst = 4;
        public const short DirsLogConst = 5;
        public const short TemplatesConst = 6;
        public const short DatabaseLogConst = 7;
        public const short DatabasesConst = 8;
        public const short DatabaseConnectionsConst = 9;
        public const short DirectoryLogConst = 10;
        public const short DocumentLinkedListConst = 11;
        public const short UsersConst = 12;
        public const short UsersAccessConst = 13;
        public const short CPAClassificationsConst = 14;
        /// <summary>
        /// The tax service codes form two runs: tax invoices use 15, 17 and 19 and account
        /// documents use 16, 18 and 20, for draft, received and submitted. Their cancelled states
        /// sit apart at 36 and 37.
        /// </summary>
        public const short DraftTaxInvoicesConst = 15;
        public const short DraftAccDocsConst = 16;
        public const short ReceivedTaxInvoicesConst = 17;
        public const short ReceivedAccDocsConst = 18;
        public const short SubmittedTaxInvoicesConst = 19;
        public const short SubmittedAccDocsConst = 20;
        public const short IBTransactionsConst = 21;
        public const short IBBankAccountsRemainsConst = 22;
        public const short BackupsConst = 23;
        public const short DataViewLayoutsConst = 24;
        public const short OnlineLicensesConst = 25;
        public const short DocumentLogConst = 26;
        public const short AWPDefinitionsConst = 27;
        public const short UserScriptsDefinitionsConst = 28;
        public const short TreesConst = 29;
        public const short DataViewDefinitionsConst = 30;
        public const short TreeNodesConst = 31;
        public const short ContextFunctionDefinitionsConst = 32;
        public const short TreeLogConst = 33;
        public const short OnlineReportTemplatesConst = 34;
        public const short DocumentExtensionsConst = 35;
        public const short CancelledTaxInvoicesConst = 36;
        public const short CancelledAccDocsConst = 37;
        public const short ApiKeysConst = 38;
        public const short UserResourcesConst = 39;
        public const short DialogValueTemplatesConst = 40;
        public const short DirectoryExtensionsConst = 41;
        /// <summary>
        /// The constructor is private, so no code outside this class can add a provider; a new one
        /// needs both a constant here and an instance below.
        /// </summary>
        private DataProviderTypeSE(string name, short value, Func<string> caption) : base(name, value, caption) { }
        /// <summary>
        /// Caption lambdas are stored, not run, so building these static fields reads no resource
        /// text; Resources is read each time Caption is read.
        /// </summary>
        public static readonly DataProviderTypeSE Currencies = new DataProviderTypeSE(nameof(Currencies), CurrenciesConst, () => Resources.Curres);
        public static readonly DataProviderTypeSE ExchangeRates = new DataProviderTypeSE(nameof(ExchangeRates), ExchangeRatesConst, () => Resources.ExchangeRates);
        public static readonly DataProviderTypeSE Banks = new DataProviderTypeSE(nameof(Banks), BanksConst, () => Resources.Banks);
        public static readonly DataProviderTypeSE DocsLog = new DataProviderTypeSE(nameof(DocsLog), DocsLogConst, () => Resources.DocumentsLog);
        public static readonly DataProviderTypeSE DirsLog = new DataProviderTypeSE(nameof(DirsLog), DirsLogConst, () => Resources.DirectoriesLog);
        /// <summary>
        /// Templates (6) takes the PrintTemplates caption, and OnlineReportTemplates (34) has its
        /// own caption, so they are two distinct providers.
        /// </summary>
        public static readonly DataProviderTypeSE Templates = new DataProviderTypeSE(nameof(Templates), TemplatesConst, () => Resources.PrintTemplates);
        /// <summary>
        /// OnlineReportTemplates (34) and Backups (23) are declared among the low-numbered entries,
        /// so field order here does not follow code order.
        /// </summary>
        public static readonly DataProviderTypeSE OnlineReportTemplates = new DataProviderTypeSE(nameof(OnlineReportTemplates), OnlineReportTemplatesConst, () => Resources.OnlineReportsTemplates);
        /// <summary>
        /// DatabaseLog (7) is captioned with UsersLoginHistory, so its caption text does not match
        /// its name.
        /// </summary>
        public static readonly DataProviderTypeSE DatabaseLog = new DataProviderTypeSE(nameof(DatabaseLog), DatabaseLogConst, () => Resources.UsersLoginHistory);
        public static readonly DataProviderTypeSE Databases = new DataProviderTypeSE(nameof(Databases), DatabasesConst, () => Resources.Databases);
        public static readonly DataProviderTypeSE Backups = new DataProviderTypeSE(nameof(Backups), BackupsConst, () => Resources.Backups);
        public static readonly DataProviderTypeSE Users = new DataProviderTypeSE(nameof(Users), UsersConst, () => Resources.Users);
        public static readonly DataProviderTypeSE UsersAccess = new DataProviderTypeSE(nameof(UsersAccess), UsersAccessConst, () => Resources.UserAccess);
        public static readonly DataProviderTypeSE DatabaseConnections = new DataProviderTypeSE(nameof(DatabaseConnections), DatabaseConnectionsConst, () => Resources.DatabaseConnections);
        /// <summary>
        /// DirectoryLog, DocumentLog and TreeLog all show the History caption, so Caption alone
        /// cannot tell them apart; Name and Value can.
        /// </summary>
        public static readonly DataProviderTypeSE DirectoryLog = new DataProviderTypeSE(nameof(DirectoryLog), DirectoryLogConst, () => Resources.History);
        public static readonly DataProviderTypeSE DocumentLinkedList = new DataProviderTypeSE(nameof(DocumentLinkedList), DocumentLinkedListConst, () => Resources.LinkedDoc);
        public static readonly DataProviderTypeSE CPAClassifications = new DataProviderTypeSE(nameof(CPAClassifications), CPAClassificationsConst, () => Resources.CPAClassifications);
        public static readonly DataProviderTypeSE DataViewLayouts = new DataProviderTypeSE(nameof(DataViewLayouts), DataViewLayoutsConst, () => Resources.DataViewLayouts);
        public static readonly DataProviderTypeSE OnlineLicenses = new DataProviderTypeSE(nameof(OnlineLicenses), OnlineLicensesConst, () => Resources.OnlineLicenses);
        public static readonly DataProviderTypeSE DocumentLog = new DataProviderTypeSE(nameof(DocumentLog), DocumentLogConst, () => Resources.History);
        public static readonly DataProviderTypeSE ApiKeys = new DataProviderTypeSE(nameof(ApiKeys), ApiKeysConst, () => Resources.ApiKeys);
        /// <summary>
        /// The caption joins two resources on each read: with a tax invoices text A and a submitted
        /// text B, it reads "A (B)". The value is 19.
        /// </summary>
        public static readonly DataProviderTypeSE TaxServiceTaxInvoicesSubmitted = new DataProviderTypeSE(nameof(TaxServiceTaxInvoicesSubmitted), SubmittedTaxInvoicesConst, () => Resources.TaxInvoices + " (" + Resources.EInvoicingSubmitted + ")");//Իր կողմից առաքված հաշվարկային փաստաթղթեր (ԷԻ)
        public static readonly DataProviderTypeSE TaxServiceTaxInvoicesReceived = new DataProviderTypeSE(nameof(TaxServiceTaxInvoicesReceived), ReceivedTaxInvoicesConst, () => Resources.TaxInvoices + " (" + Resources.EInvoicingReceived + ")");//Իր անունով առաքված հաշվարկային փաստաթղթեր (ԷԻ)
        public static readonly DataProviderTypeSE TaxServiceTaxInvoicesDraft = new DataProviderTypeSE(nameof(TaxServiceTaxInvoicesDraft), DraftTaxInvoicesConst, () => Resources.TaxInvoices + " (" + Resources.EInvoicingDraft + ")");//Նախագծեր (ԷԻ)
        /// <summary>
        /// Cancelled uses code 36, outside the 15 to 19 run of the other tax invoice states.
        /// </summary>
        public static readonly DataProviderTypeSE TaxServiceTaxInvoicesCancelled = new DataProviderTypeSE(nameof(TaxServiceTaxInvoicesCancelled), CancelledTaxInvoicesConst, () => Resources.TaxInvoices + " (" + Resources.EInvoicingCancelled + ")");  //Չեղարկված

        /// <summary>
        /// The account document entries repeat the tax invoice pattern with the TaxAccDocs text
        /// first, using codes 20, 18, 16 and 37 in that order.
        /// </summary>
        public static readonly DataProviderTypeSE TaxServiceAccDocsSubmitted = new DataProviderTypeSE(nameof(TaxServiceAccDocsSubmitted), SubmittedAccDocsConst, () => Resources.TaxAccDocs + " (" + Resources.EInvoicingSubmitted + ")");//Իր կողմից առաքված հաշվառման փաստաթղթեր (ԷԻ)
        public static readonly DataProviderTypeSE TaxServiceAccDocsReceived = new DataProviderTypeSE(nameof(TaxServiceAccDocsReceived), ReceivedAccDocsConst, () => Resources.TaxAccDocs + " (" + Resources.EInvoicingReceived + ")");//Իր անունով առաքված հաշվառման փաստաթղթեր (ԷԻ)
        public static readonly DataProviderTypeSE TaxServiceAccDocsDraft = new DataProviderTypeSE(nameof(TaxServiceAccDocsDraft), DraftAccDocsConst, () => Resources.TaxAccDocs + " (" + Resources.EInvoicingDraft + ")");//Նախագծեր (ԷԻ)
        public static readonly DataProviderTypeSE TaxServiceAccDocsCancelled = new DataProviderTypeSE(nameof(TaxServiceAccDocsCancelled), CancelledAccDocsConst, () => Resources.TaxAccDocs + " (" + Resources.EInvoicingCancelled + ")");  //Չեղարկված

        /// <summary>
        /// Internet banking data: transactions use code 21 and account balances use 22, the latter
        /// captioned with the AccountsBalance resource.
        /// </summary>
        public static readonly DataProviderTypeSE IBTransactions = new DataProviderTypeSE(nameof(IBTransactions), IBTransactionsConst, () => Resources.IBTransactions);
        public static readonly DataProviderTypeSE IBBankAccountsRemains = new DataProviderTypeSE(nameof(IBBankAccountsRemains), IBBankAccountsRemainsConst, () => Resources.AccountsBalance);

        /// <summary>
        /// DataViewDefinitions (30) shows the DataViewsExtensions caption, so its caption wording
        /// differs from its name.
        /// </summary>
        public static readonly DataProviderTypeSE DataViewDefinitions = new DataProviderTypeSE(nameof(DataViewDefinitions), DataViewDefinitionsConst, () => Resources.DataViewsExtensions);
        public static readonly DataProviderTypeSE AWPDefinitions = new DataProviderTypeSE(nameof(AWPDefinitions), AWPDefinitionsConst, () => Resources.AWPDefinitions);
        public static readonly DataProviderTypeSE UserScriptsDefinitions = new DataProviderTypeSE(nameof(UserScriptsDefinitions), UserScriptsDefinitionsConst, () => Resources.UserScriptsDefinitions);
        public static readonly DataProviderTypeSE Trees = new DataProviderTypeSE(nameof(Trees), TreesConst, () => Resources.TreeDefs);
        /// <summary>
        /// Trees (29) and TreeNodes (31) share the TreeDefs caption but keep separate codes.
        /// </summary>
        public static readonly DataProviderTypeSE TreeNodes = new DataProviderTypeSE(nameof(TreeNodes), TreeNodesConst, () => Resources.TreeDefs);
        public static readonly DataProviderTypeSE TreeLog = new DataProviderTypeSE(nameof(TreeLog), TreeLogConst, () => Resources.History);
        /// <summary>
        /// ContextFunctionDefinitions (32) appears under the UserOperations caption.
        /// </summary>
        public static readonly DataProviderTypeSE ContextFunctionDefinitions = new DataProviderTypeSE(nameof(ContextFunctionDefinitions), ContextFunctionDefinitionsConst, () => Resources.UserOperations);
        /// <summary>
        /// DocumentExtensions (35) and DirectoryExtensions (41) each have their own caption
        /// resource, DocumentsExtensions and DirectoriesExtensions.
        /// </summary>
        public static readonly DataProviderTypeSE DocumentExtensions = new DataProviderTypeSE(nameof(DocumentExtensions), DocumentExtensionsConst, () => Resources.DocumentsExtensions);
        public static readonly DataProviderTypeSE DirectoryExtensions = new DataProviderTypeSE(nameof(DirectoryExtensions), DirectoryExtensionsConst, () => Resources.DirectoriesExtensions);
        public static readonly DataProviderTypeSE UserResources = new DataProviderTypeSE(nameof(UserResources), UserResourcesConst, () => Resources.UserResources);
        /// <summary>
        /// With this entry, every constant from 1 to 41 is used by exactly one instance.
        /// </summary>
        public static readonly DataProviderTypeSE DialogValueTemplates = new DataProviderTypeSE(nameof(DialogValueTemplates), DialogValueTemplatesConst, () => Resources.DialogValuesGroups);
    }
}
