/*
 * Defines a closed set of data provider identifiers, each pairing a short number, a name and a
 * display caption built on demand. Every number is first declared as a public const, so it can
 * appear in switch labels and attribute arguments. Each static instance feeds one of those
 * constants into the private constructor, which passes the name, value and caption delegate
 * straight to the ASSmartEnum base. The constants fall into two disjoint blocks, 1 to 41 and 10001
 * to 10129. Captions come from Resources classes or from ReportTypesSE entries, read only when the
 * delegate runs, so no text is fixed while the type initializes.
 */
using System;
using Ardalis.SmartEnum;
using QuataVik.SME.Common.SmartEnums;

namespace QuataVik.SME.Trade.Common.SmartEnums;

/// <summary>
/// The same attribute type is applied twice with different SmartEnumType arguments, which C#
/// accepts only when that attribute's AttributeUsage allows multiple instances; removing one line
/// leaves only the other argument attached to this type.
/// </summary>
[SmartEnumPartial(SmartEnumType.ConfigFile)]
[SmartEnumPartial(SmartEnumType.Json)]
public class DataProviderTypeSE : ASSmartEnum<DataProviderTypeSE, short>
{
    /// <summary>
    /// These are compile-time constants, so callers can use them in switch case labels and
    /// attribute arguments, where a static readonly instance cannot appear. A const's number is
    /// fixed into each referencing assembly when that assembly is built, so changing a value here
    /// reaches other assemblies only after they are rebuilt.
    /// </summary>
    public const short SaleJournalsConst = 10001;
    /// <summary>
    /// AccountsInBank, the first instance declared, takes its value from this constant. Instances
    /// take their values from the constants instead of repeating literals, so each instance and the
    /// const it uses carry the same number.
    /// </summary>
    public const short AccountsInBankConst = 10002;
    public const short GoodsConst = 10003;
    public const short MTGroupsConst = 10004;
    public const short SubstituteItemsGroupsConst = 10005;
    public const short PartnersMTConst = 10007;
    public const short StoragesConst = 10008;
    public const short PartnersConst = 10009;
    public const short PartGroupsConst = 10010;
    public const short SegmentsConst = 10011;
    public const short GoodsBySegmentConst = 10012;
    public const short CashDesksConst = 10013;
    public const short CashierShiftConst = 10014;
    public const short QntUnitsConst = 10015;
    public const short PriceTypesConst = 10016;
    /// <summary>
    /// Numbering in this block has gaps: no constant takes 10006, 10017, 10018, 10020, 10031 or
    /// 10038. Reusing a number that is already listed would give two instances the same value, and
    /// a lookup by number could no longer tell them apart.
    /// </summary>
    public const short CountriesConst = 10019;
    public const short PropertiesTypesConst = 10021;
    public const short StandardCommentsConst = 10022;
    public const short DiscountGroupsConst = 10023;
    public const short DiscountsConst = 10024;
    public const short BonusScaleConst = 10025;
    public const short EmployeesConst = 10026;
    public const short MTQntUnitsConst = 10027;
    public const short MTBarCodesConst = 10028;
    public const short MTPricesConst = 10029;
    public const short OrderMinMaxConst = 10030;
    public const short MTComplectsPartsConst = 10032;
    public const short PartContractsConst = 10033;
    public const short MTComplectsConst = 10034;
    public const short PropertiesListsValuesConst = 10035;
    public const short PartnerAccountsInBankConst = 10036;
    public const short MTFavoritesConst = 10037;
    public const short ProducersConst = 10039;
    public const short DocumentJournalConst = 10040;
    public const short GoodsTurnOverConst = 10041;
    public const short PaymentOrdersJournalConst = 10042;
    public const short GoodsCostCalculationConst = 10043;
    public const short ECRCheckDocumentsListJournalConst = 10044;
    public const short MatRepAvailabilityRetailConst = 10045;
    public const short GoodsStockTakingRepConst = 10046;
    public const short DiscountLogsJournalConst = 10047;
    public const short MatRepTurnOverRetailConst = 10048;
    public const short MatRepAvailabilityConst = 10049;
    public const short MatRepAvailabilityTreeViewConst = 10050;
    public const short PartRemainsConst = 10051;
    public const short PartOpJournalConst = 10052;
    public const short BonusRemainsConst = 10053;
    public const short BonusOpJournalConst = 10054;
    public const short CashOperationsConst = 10055;
    public const short CashRemainsConst = 10056;
    public const short MatRepSalesAnalysisConst = 10057;
    public const short ReceivedServicesJournalConst = 10058;
    public const short MatRepOperationsRetailConst = 10059;
    public const short MTPriceListConst = 10060;
    public const short BonusTurnOverConst = 10061;
    public const short CashTurnOverConst = 10062;
    public const short BankTurnOverConst = 10063;
    public const short BankRemainsConst = 10064;
    public const short BankOperationsConst = 10065;
    public const short PartnersTurnOverConst = 10066;
    public const short GoodsRepOperationsConst = 10067;
    public const short MatRepSalesAverageConst = 10068;
    public const short DraftInvoicesConst = 10069;
    public const short PartRepCardConst = 10070;
    public const short BonusTAccountConst = 10071;
    public const short CashDeskTAccountConst = 10072;
    public const short BankTAccountConst = 10073;
    /// <summary>
    /// Numbering resumes at 10080 after 10073; no constant in this class takes 10074 through 10079.
    /// </summary>
    public const short SalesAnalysisReportConst = 10080;
    public const short BestSellersReportConst = 10081;
    public const short CashBankAnalysisReportConst = 10082;
    public const short ECRReportConst = 10083;
    public const short CashierShiftReportConst = 10084;
    public const short MatRepTAccountConst = 10085;
    public const short GoodsABCAnalysisReportConst = 10086;
    public const short PartnersABCAnalysisReportConst = 10087;
    public const short DebitorsCreditorsAnalysisReportConst = 10088;
    public const short UserCashesAccessConst = 10089;
    public const short UserStorageOptionsAccessConst = 10090;
    public const short UsersWorkingPeriodsConst = 10091;
    public const short PurchasesByPartiesConst = 10092;
    public const short BaseECRCheckDocumentsConst = 10093;
    public const short CurrentAvailGoodsByPartiesConst = 10094;
    public const short SalesByPartiesConst = 10095;
    public const short GoodsRemsDetailedByStorageConst = 10096;
    public const short EmployeesWithLogConst = 10097;
    public const short MTBarCodesCachedConst = 10098;
    public const short PartnersWithLogConst = 10099;
    public const short GoodsRemsConst = 10100;
    public const short AllDocumentsJournalConst = 10101;
    public const short CashDocumentsJournalConst = 10102;
    public const short BankDocumentsJournalConst = 10103;
    public const short PurchaseDocumentsJournalConst = 10104;
    public const short SaleDocumentsJournalConst = 10105;
    public const short WarehouseDocumentsJournalConst = 10106;
    public const short TaxInvoicesDocumentsJournalConst = 10107;
    public const short ReceivedTaxInvoicesDocumentsJournalConst = 10108;
    public const short IBCorrespondentDocumentsJournalConst = 10109;
    public const short TransportationDocumentsJournalConst = 10110;
    public const short ECRCheckDocumentsJournalConst = 10111;
    public const short PurchaseOrdersDocumentsJournalConst = 10112;
    public const short SentInvoicesForPaymentDocumentsJournalConst = 10113;
    public const short ReconcilationStatementsDocumentsJournalConst = 10114;
    public const short BillDocumentsJournalConst = 10115;
    public const short DiscountsDocumentsJournalConst = 10116;
    public const short DeletedDocumentsJournalConst = 10117;
    public const short GoodsPartiesAvailibilityListByProperty1Const = 10118;
    public const short b2bUnitedProductsConst = 10119;
    public const short DiscountServerBonusCardsConst = 10120;
    public const short DiscountServerBonusTransactionsConst = 10121;
    public const short BonusSumsComparisonConst = 10122;
    public const short ElScalesAndTerminalsConst = 10123;
    public const short LocalDBDocumentsConst = 10124;
    public const short IBMerchantStatementsConst = 10125;
    public const short B2BProductsCheckConst = 10126;
    public const short EMarkReceiptAppConst = 10127;
    public const short EMarkReceipListJournalConst = 10128;
    public const short PartnerBusinessAddressesConst = 10129;
    /// <summary>
    /// A second block starts here at 1 and runs without gaps to 41. It cannot overlap the 10001 to
    /// 10129 block, so the size of a value alone shows which block an entry comes from.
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
    /// Value 15 belongs to the instance TaxServiceTaxInvoicesDraft, not to one named
    /// DraftTaxInvoices. The same split between constant name and instance name holds for the
    /// received, submitted and cancelled tax-invoice constants and for the four AccDocs constants.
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
    /// The constructor is private, so the static fields in this class are the only instances that
    /// can exist; other code picks one of them rather than building its own. The caption arrives as
    /// a Func&lt;string&gt; and goes to the base unchanged, so its text is produced when the
    /// delegate is invoked, not once here.
    /// </summary>
    private DataProviderTypeSE(string name, short value, Func<string> caption) : base(name, value, caption)
    {
    }

    /// <summary>
    /// An unqualified Resources resolves through the enclosing namespaces first, so it may bind to
    /// a different class than the fully qualified QuataVik.SME.Common.Resources. Keep the
    /// qualification on shared strings, or the caption may change or fail to compile.
    /// </summary>
    public static readonly DataProviderTypeSE AccountsInBank = new DataProviderTypeSE(nameof(AccountsInBank), AccountsInBankConst, () => QuataVik.SME.Common.Resources.SettlementAccounts);
    /// <summary>
    /// This caption uses the unqualified Resources, unlike AccountsInBank above.
    /// MaterialsAndServices therefore has to exist on whichever class that name binds to from this
    /// namespace, and the same holds for every unqualified caption below.
    /// </summary>
    public static readonly DataProviderTypeSE Goods = new DataProviderTypeSE(nameof(Goods), GoodsConst, () => Resources.MaterialsAndServices);
    public static readonly DataProviderTypeSE MTGroups = new DataProviderTypeSE(nameof(MTGroups), MTGroupsConst, () => Resources.MaterGrps);
    public static readonly DataProviderTypeSE SubstituteItemsGroups = new DataProviderTypeSE(nameof(SubstituteItemsGroups), SubstituteItemsGroupsConst, () => Resources.SubstituteItemsGroups);
    public static readonly DataProviderTypeSE PartnersMT = new DataProviderTypeSE(nameof(PartnersMT), PartnersMTConst, () => Resources.PartnersMTAndServices);
    /// <summary>
    /// The lambda reads StoragesAndShops only when it is invoked. The resource lookup, and any
    /// exception it throws, happens at that call and not while this class's static fields are being
    /// set.
    /// </summary>
    public static readonly DataProviderTypeSE Storages = new DataProviderTypeSE(nameof(Storages), StoragesConst, () => QuataVik.SME.Common.Resources.StoragesAndShops);
    public static readonly DataProviderTypeSE Partners = new DataProviderTypeSE(nameof(Partners), PartnersConst, () => QuataVik.SME.Common.Resources.Partners);
    public static readonly DataProviderTypeSE PartGroups = new DataProviderTypeSE(nameof(PartGroups), PartGroupsConst, () => QuataVik.SME.Common.Resources.PartnersGroups);
    public static readonly DataProviderTypeSE Segments = new DataProviderTypeSE(nameof(Segments), SegmentsConst, () => Resources.GoodsSegments);
    public static readonly DataProviderTypeSE GoodsBySegment = new DataProviderTypeSE(nameof(GoodsBySegment), GoodsBySegmentConst, () => Resources.GoodsBySegment);
    public static readonly DataProviderTypeSE CashDesks = new DataProviderTypeSE(nameof(CashDesks), CashDesksConst, () => QuataVik.SME.Common.Resources.Cashes);
    /// <summary>
    /// CashierShiftReport (10084) also uses Resources.CashierShifts as its caption, so two entries
    /// can show the same text. Only the name or the value tells them apart, never the caption.
    /// </summary>
    public static readonly DataProviderTypeSE CashierShift = new DataProviderTypeSE(nameof(CashierShift), CashierShiftConst, () => Resources.CashierShifts);
    public static readonly DataProviderTypeSE QntUnits = new DataProviderTypeSE(nameof(QntUnits), QntUnitsConst, () => QuataVik.SME.Common.Resources.MeasureUnits);
    public static readonly DataProviderTypeSE PriceTypes = new DataProviderTypeSE(nameof(PriceTypes), PriceTypesConst, () => QuataVik.SME.Common.Resources.PriceListTypes);
    /// <summary>
    /// Currencies takes value 2 from the low block but sits among the 10000-range instances. The
    /// order of the fields follows neither block nor number, so code that needs a stable order
    /// should sort by value rather than rely on declaration order.
    /// </summary>
    public static readonly DataProviderTypeSE Currencies = new DataProviderTypeSE(nameof(Currencies), CurrenciesConst, () => QuataVik.SME.Common.Resources.Curres);
    public static readonly DataProviderTypeSE ExchangeRates = new DataProviderTypeSE(nameof(ExchangeRates), ExchangeRatesConst, () => QuataVik.SME.Common.Resources.ExchangeRates);
    public static readonly DataProviderTypeSE Countries = new DataProviderTypeSE(nameof(Countries), CountriesConst, () => QuataVik.SME.Common.Resources.Countries);
    public static readonly DataProviderTypeSE PropertiesTypes = new DataProviderTypeSE(nameof(PropertiesTypes), PropertiesTypesConst, () => Resources.MTPropTypes);
    public static readonly DataProviderTypeSE StandardComments = new DataProviderTypeSE(nameof(StandardComments), StandardCommentsConst, () => QuataVik.SME.Common.Resources.StandartComments);
    public static readonly DataProviderTypeSE DiscountGroups = new DataProviderTypeSE(nameof(DiscountGroups), DiscountGroupsConst, () => Resources.DiscountGroups);
    public static readonly DataProviderTypeSE Discounts = new DataProviderTypeSE(nameof(Discounts), DiscountsConst, () => Resources.Discounts);
    public static readonly DataProviderTypeSE BonusScale = new DataProviderTypeSE(nameof(BonusScale), BonusScaleConst, () => Resources.BonusScale);
    public static readonly DataProviderTypeSE Employees = new DataProviderTypeSE(nameof(Employees), EmployeesConst, () => QuataVik.SME.Common.Resources.Employees);
    public static readonly DataProviderTypeSE MTQntUnits = new DataProviderTypeSE(nameof(MTQntUnits), MTQntUnitsConst, () => Resources.MTQntUnits);
    public static readonly DataProviderTypeSE MTBarCodes = new DataProviderTypeSE(nameof(MTBarCodes), MTBarCodesConst, () => QuataVik.SME.Common.Resources.BarCodes);
    public static readonly DataProviderTypeSE MTPrices = new DataProviderTypeSE(nameof(MTPrices), MTPricesConst, () => QuataVik.SME.Common.Resources.Prices);
    public static readonly DataProviderTypeSE OrderMinMax = new DataProviderTypeSE(nameof(OrderMinMax), OrderMinMaxConst, () => Resources.MTOrderMinMax);
    public static readonly DataProviderTypeSE MTComplectsParts = new DataProviderTypeSE(nameof(MTComplectsParts), MTComplectsPartsConst, () => Resources.MTComplectsParts);
    public static readonly DataProviderTypeSE PartContracts = new DataProviderTypeSE(nameof(PartContracts), PartContractsConst, () => QuataVik.SME.Common.Resources.Contracts);
    public static readonly DataProviderTypeSE MTComplects = new DataProviderTypeSE(nameof(MTComplects), MTComplectsConst, () => QuataVik.SME.Common.Resources.Complects);
    public static readonly DataProviderTypeSE PropertiesListsValues = new DataProviderTypeSE(nameof(PropertiesListsValues), PropertiesListsValuesConst, () => Resources.PropertiesListsValues);
    public static readonly DataProviderTypeSE PartnerAccountsInBank = new DataProviderTypeSE(nameof(PartnerAccountsInBank), PartnerAccountsInBankConst, () => Resources.PartnersAccountsInBank);
    public static readonly DataProviderTypeSE MTFavorites = new DataProviderTypeSE(nameof(MTFavorites), MTFavoritesConst, () => Resources.MTFavorites);
    public static readonly DataProviderTypeSE Producers = new DataProviderTypeSE(nameof(Producers), ProducersConst, () => QuataVik.SME.Common.Resources.Producers);
    public static readonly DataProviderTypeSE GoodsTurnOver = new DataProviderTypeSE(nameof(GoodsTurnOver), GoodsTurnOverConst, () => Resources.MTTurnOver);
    public static readonly DataProviderTypeSE PaymentOrdersJournal = new DataProviderTypeSE(nameof(PaymentOrdersJournal), PaymentOrdersJournalConst, () => QuataVik.SME.Common.Resources.PaymentOrders);
    public static readonly DataProviderTypeSE GoodsCostCalculation = new DataProviderTypeSE(nameof(GoodsCostCalculation), GoodsCostCalculationConst, () => Resources.GoodsCostCalculationHeader);
    public static readonly DataProviderTypeSE ECRCheckDocumentsListJournal = new DataProviderTypeSE(nameof(ECRCheckDocumentsListJournal), ECRCheckDocumentsListJournalConst, () => Resources.ECRChecksListJournal);
    /// <summary>
    /// The name passed to the base is the literal "GoodsRemsRetail", not the field name, so
    /// anything that matches instances by name sees "GoodsRemsRetail" with value 10045. Renaming
    /// the field leaves that string as it is, while editing the string changes what name-based
    /// matching finds.
    /// </summary>
    public static readonly DataProviderTypeSE MatRepAvailabilityRetail = new DataProviderTypeSE("GoodsRemsRetail", MatRepAvailabilityRetailConst, () => Resources.MTAvailabilityRetail);
    public static readonly DataProviderTypeSE GoodsStockTakingRep = new DataProviderTypeSE(nameof(GoodsStockTakingRep), GoodsStockTakingRepConst, () => Resources.GoodsStockTakingRep);
    public static readonly DataProviderTypeSE DiscountLogsJournal = new DataProviderTypeSE(nameof(DiscountLogsJournal), DiscountLogsJournalConst, () => Resources.DiscountLogsJournal);
    /// <summary>
    /// The field MatRepAvailabilityRetail above and this field MatRepTurnOverRetail follow the same
    /// pattern: this one registers as "GoodsRetailTurnOver" with value 10048. If only the field is
    /// renamed, keep the literal.
    /// </summary>
    public static readonly DataProviderTypeSE MatRepTurnOverRetail = new DataProviderTypeSE("GoodsRetailTurnOver", MatRepTurnOverRetailConst, () => Resources.MTRepRetailTurn);
    /// <summary>
    /// The name "GoodsRemains" (10049) is a different string from GoodsRems at 10100, whose name
    /// comes from nameof. The two stay distinct for name matching even though both captions read
    /// Resources.MatRepAvail.
    /// </summary>
    public static readonly DataProviderTypeSE MatRepAvailability = new DataProviderTypeSE("GoodsRemains", MatRepAvailabilityConst, () => Resources.MatRepAvail);
    /// <summary>
    /// Registers as "GoodsTreeViewRemains" with value 10050. Its caption, MatRepAvailTreeView, is a
    /// separate resource from the MatRepAvail text that several nearby entries share.
    /// </summary>
    public static readonly DataProviderTypeSE MatRepAvailabilityTreeView = new DataProviderTypeSE("GoodsTreeViewRemains", MatRepAvailabilityTreeViewConst, () => Resources.MatRepAvailTreeView);
    /// <summary>
    /// The field PartRemains registers as "PartnersRemains" with value 10051; no instance in this
    /// class carries the name "PartRemains".
    /// </summary>
    public static readonly DataProviderTypeSE PartRemains = new DataProviderTypeSE("PartnersRemains", PartRemainsConst, () => Resources.PartnerRemains);
    /// <summary>
    /// The field PartOpJournal registers as "PartnersOperations" (10052), so a name check for
    /// "PartOpJournal" matches nothing in this class.
    /// </summary>
    public static readonly DataProviderTypeSE PartOpJournal = new DataProviderTypeSE("PartnersOperations", PartOpJournalConst, () => Resources.PartnerOpJournal);
    public static readonly DataProviderTypeSE BonusRemains = new DataProviderTypeSE(nameof(BonusRemains), BonusRemainsConst, () => Resources.BonusRemains);
    public static readonly DataProviderTypeSE BonusOpJournal = new DataProviderTypeSE(nameof(BonusOpJournal), BonusOpJournalConst, () => Resources.BonusOpJournal);
    /// <summary>
    /// CashOperations (10055), CashRemains (10056) and CashTurnOver (10062) take their captions
    /// from Kassa-prefixed resources, while BankOperations, BankRemains and BankTurnOver use
    /// Bank-prefixed ones. None of these six shares a caption with another.
    /// </summary>
    public static readonly DataProviderTypeSE CashOperations = new DataProviderTypeSE(nameof(CashOperations), CashOperationsConst, () => Resources.KassaOpJournal);
    public static readonly DataProviderTypeSE BankOperations = new DataProviderTypeSE(nameof(BankOperations), BankOperationsConst, () => Resources.BankOpJournal);
    public static readonly DataProviderTypeSE CashRemains = new DataProviderTypeSE(nameof(CashRemains), CashRemainsConst, () => Resources.KassaRemains);
    public static readonly DataProviderTypeSE BankRemains = new DataProviderTypeSE(nameof(BankRemains), BankRemainsConst, () => Resources.BankRemains);
    /// <summary>
    /// Registers as "SalesAnalysis" (10057). That name differs from SalesAnalysisReport (10080),
    /// whose nameof-derived name is "SalesAnalysisReport", and the two use different captions.
    /// </summary>
    public static readonly DataProviderTypeSE MatRepSalesAnalysis = new DataProviderTypeSE("SalesAnalysis", MatRepSalesAnalysisConst, () => Resources.MTRepSalesAnalysis);
    /// <summary>
    /// MatRepSalesAverage (10068) is declared before ReceivedServicesJournal (10058), another place
    /// where field order and number order differ.
    /// </summary>
    public static readonly DataProviderTypeSE MatRepSalesAverage = new DataProviderTypeSE(nameof(MatRepSalesAverage), MatRepSalesAverageConst, () => Resources.SalesAveragePrice);
    public static readonly DataProviderTypeSE ReceivedServicesJournal = new DataProviderTypeSE(nameof(ReceivedServicesJournal), ReceivedServicesJournalConst, () => Resources.ReceivedServicesJournal);
    /// <summary>
    /// Registers as "GoodOperationsRetail" with value 10059. Name matching compares against this
    /// literal exactly as written, not against the field name.
    /// </summary>
    public static readonly DataProviderTypeSE MatRepOperationsRetail = new DataProviderTypeSE("GoodOperationsRetail", MatRepOperationsRetailConst, () => Resources.MTRepRetailOpJournal);
    public static readonly DataProviderTypeSE MTPriceList = new DataProviderTypeSE(nameof(MTPriceList), MTPriceListConst, () => QuataVik.SME.Common.Resources.PriceList);
    public static readonly DataProviderTypeSE BonusTurnOver = new DataProviderTypeSE(nameof(BonusTurnOver), BonusTurnOverConst, () => Resources.BonusTurnOver);
    public static readonly DataProviderTypeSE CashTurnOver = new DataProviderTypeSE(nameof(CashTurnOver), CashTurnOverConst, () => Resources.KassaTurn);
    public static readonly DataProviderTypeSE BankTurnOver = new DataProviderTypeSE(nameof(BankTurnOver), BankTurnOverConst, () => Resources.BankTurn);
    public static readonly DataProviderTypeSE PartnersTurnOver = new DataProviderTypeSE(nameof(PartnersTurnOver), PartnersTurnOverConst, () => Resources.PartnerTurn);
    /// <summary>
    /// The field GoodsRepOperations registers as "GoodsOperations" with value 10067. It is the last
    /// of the nine instances whose name is a literal instead of nameof; every later instance is
    /// named after its own field.
    /// </summary>
    public static readonly DataProviderTypeSE GoodsRepOperations = new DataProviderTypeSE("GoodsOperations", GoodsRepOperationsConst, () => Resources.MatOperations);
    public static readonly DataProviderTypeSE PartRepCard = new DataProviderTypeSE(nameof(PartRepCard), PartRepCardConst, () => Resources.PartnerCard);
    /// <summary>
    /// BonusTAccount, CashDeskTAccount and BankTAccount take the consecutive values 10071 to 10073,
    /// each with its own resource caption.
    /// </summary>
    public static readonly DataProviderTypeSE BonusTAccount = new DataProviderTypeSE(nameof(BonusTAccount), BonusTAccountConst, () => Resources.BonusTAccount);
    public static readonly DataProviderTypeSE CashDeskTAccount = new DataProviderTypeSE(nameof(CashDeskTAccount), CashDeskTAccountConst, () => Resources.CashDeskTAccount);
    public static readonly DataProviderTypeSE BankTAccount = new DataProviderTypeSE(nameof(BankTAccount), BankTAccountConst, () => Resources.BankTAccount);
    public static readonly DataProviderTypeSE SalesAnalysisReport = new DataProviderTypeSE(nameof(SalesAnalysisReport), SalesAnalysisReportConst, () => QuataVik.SME.Common.Resources.Sales);
    public static readonly DataProviderTypeSE BestSellersReport = new DataProviderTypeSE(nameof(BestSellersReport), BestSellersReportConst, () => QuataVik.SME.Common.Resources.BestSellers);
    public static readonly DataProviderTypeSE CashBankAnalysisReport = new DataProviderTypeSE(nameof(CashBankAnalysisReport), CashBankAnalysisReportConst, () => QuataVik.SME.Common.Resources.CashBankReport);
    public static readonly DataProviderTypeSE ECRReport = new DataProviderTypeSE(nameof(ECRReport), ECRReportConst, () => Resources.ECRCrnReport);
    public static readonly DataProviderTypeSE CashierShiftReport = new DataProviderTypeSE(nameof(CashierShiftReport), CashierShiftReportConst, () => Resources.CashierShifts);
    public static readonly DataProviderTypeSE MatRepTAccount = new DataProviderTypeSE(nameof(MatRepTAccount), MatRepTAccountConst, () => Resources.TAccount);
    public static readonly DataProviderTypeSE GoodsABCAnalysisReport = new DataProviderTypeSE(nameof(GoodsABCAnalysisReport), GoodsABCAnalysisReportConst, () => Resources.ABCAnalysisByGoods);
    public static readonly DataProviderTypeSE PartnersABCAnalysisReport = new DataProviderTypeSE(nameof(PartnersABCAnalysisReport), PartnersABCAnalysisReportConst, () => Resources.ABCAnalysisByPartners);
    public static readonly DataProviderTypeSE DebitorsCreditorsAnalysisReport = new DataProviderTypeSE(nameof(DebitorsCreditorsAnalysisReport), DebitorsCreditorsAnalysisReportConst, () => QuataVik.SME.Common.Resources.CashBankReport);
    public static readonly DataProviderTypeSE UserCashesAccess = new DataProviderTypeSE(nameof(UserCashesAccess), UserCashesAccessConst, () => Resources.CashesAccess);
    public static readonly DataProviderTypeSE UserStorageOptionsAccess = new DataProviderTypeSE(nameof(UserStorageOptionsAccess), UserStorageOptionsAccessConst, () => Resources.UserStorageAvailability);
    public static readonly DataProviderTypeSE UsersWorkingPeriods = new DataProviderTypeSE(nameof(UsersWorkingPeriods), UsersWorkingPeriodsConst, () => QuataVik.SME.Common.Resources.OptionWorkPeriod);
    /// <summary>
    /// Resources.MatRepAvail is the caption for six instances: MatRepAvailability,
    /// PurchasesByParties, CurrentAvailGoodsByParties, SalesByParties, GoodsRemsDetailedByStorage
    /// and GoodsRems. A list built from captions alone would show that text six times, so selection
    /// has to rely on name or value.
    /// </summary>
    public static readonly DataProviderTypeSE PurchasesByParties = new DataProviderTypeSE(nameof(PurchasesByParties), PurchasesByPartiesConst, () => Resources.MatRepAvail);
    public static readonly DataProviderTypeSE BaseECRCheckDocuments = new DataProviderTypeSE(nameof(BaseECRCheckDocuments), BaseECRCheckDocumentsConst, () => Resources.BaseECRCheckDocuments);
    public static readonly DataProviderTypeSE CurrentAvailGoodsByParties = new DataProviderTypeSE(nameof(CurrentAvailGoodsByParties), CurrentAvailGoodsByPartiesConst, () => Resources.MatRepAvail);
    public static readonly DataProviderTypeSE SalesByParties = new DataProviderTypeSE(nameof(SalesByParties), SalesByPartiesConst, () => Resources.MatRepAvail);
    public static readonly DataProviderTypeSE GoodsRemsDetailedByStorage = new DataProviderTypeSE(nameof(GoodsRemsDetailedByStorage), GoodsRemsDetailedByStorageConst, () => Resources.MatRepAvail);
    /// <summary>
    /// EmployeesWithLog (10097) reuses the Employees caption of value 10026 and differs from it
    /// only in name and value. MTBarCodesCached (10098) pairs with MTBarCodes (10028), and
    /// PartnersWithLog (10099) with Partners (10009), in the same way.
    /// </summary>
    public static readonly DataProviderTypeSE EmployeesWithLog = new DataProviderTypeSE(nameof(EmployeesWithLog), EmployeesWithLogConst, () => QuataVik.SME.Common.Resources.Employees);
    public static readonly DataProviderTypeSE MTBarCodesCached = new DataProviderTypeSE(nameof(MTBarCodesCached), MTBarCodesCachedConst, () => QuataVik.SME.Common.Resources.BarCodes);
    public static readonly DataProviderTypeSE PartnersWithLog = new DataProviderTypeSE(nameof(PartnersWithLog), PartnersWithLogConst, () => QuataVik.SME.Common.Resources.Partners);
    public static readonly DataProviderTypeSE GoodsRems = new DataProviderTypeSE(nameof(GoodsRems), GoodsRemsConst, () => Resources.MatRepAvail);
    /// <summary>
    /// The 17 journals from here to DeletedDocumentsJournal take the consecutive values 10101 to
    /// 10117, and each reads its caption from a ReportTypesSE entry's Caption when invoked. Because
    /// that read sits inside the lambda, setting up this class's static fields does not touch
    /// ReportTypesSE, so the two types' static initialization does not depend on each other.
    /// </summary>
    public static readonly DataProviderTypeSE AllDocumentsJournal = new DataProviderTypeSE(nameof(AllDocumentsJournal), AllDocumentsJournalConst, () => ReportTypesSE.AllDocument.Caption);
    public static readonly DataProviderTypeSE CashDocumentsJournal = new DataProviderTypeSE(nameof(CashDocumentsJournal), CashDocumentsJournalConst, () => ReportTypesSE.CashDocument.Caption);
    public static readonly DataProviderTypeSE BankDocumentsJournal = new DataProviderTypeSE(nameof(BankDocumentsJournal), BankDocumentsJournalConst, () => ReportTypesSE.BankDocument.Caption);
    public static readonly DataProviderTypeSE PurchaseDocumentsJournal = new DataProviderTypeSE(nameof(PurchaseDocumentsJournal), PurchaseDocumentsJournalConst, () => ReportTypesSE.PurchaseDocument.Caption);
    public static readonly DataProviderTypeSE SaleDocumentsJournal = new DataProviderTypeSE(nameof(SaleDocumentsJournal), SaleDocumentsJournalConst, () => ReportTypesSE.SaleDocument.Caption);
    public static readonly DataProviderTypeSE WarehouseDocumentsJournal = new DataProviderTypeSE(nameof(WarehouseDocumentsJournal), WarehouseDocumentsJournalConst, () => ReportTypesSE.WarehouseDocument.Caption);
    /// <summary>
    /// TaxInvoicesDocumentsJournal (10107) takes its caption from ReportTypesSE.TaxInvoices. It is
    /// a separate entry from the TaxServiceTaxInvoices instances with values 15, 17, 19 and 36,
    /// which build their captions from Resources strings.
    /// </summary>
    public static readonly DataProviderTypeSE TaxInvoicesDocumentsJournal = new DataProviderTypeSE(nameof(TaxInvoicesDocumentsJournal), TaxInvoicesDocumentsJournalConst, () => ReportTypesSE.TaxInvoices.Caption);
    public static readonly DataProviderTypeSE ReceivedTaxInvoicesDocumentsJournal = new DataProviderTypeSE(nameof(ReceivedTaxInvoicesDocumentsJournal), ReceivedTaxInvoicesDocumentsJournalConst, () => ReportTypesSE.ReceivedTaxInvoices.Caption);
    public static readonly DataProviderTypeSE IBCorrespondentDocumentsJournal = new DataProviderTypeSE(nameof(IBCorrespondentDocumentsJournal), IBCorrespondentDocumentsJournalConst, () => ReportTypesSE.IBCorrespondent.Caption);
    public static readonly DataProviderTypeSE TransportationDocumentsJournal = new DataProviderTypeSE(nameof(TransportationDocumentsJournal), TransportationDocumentsJournalConst, () => ReportTypesSE.TransportationDocument.Caption);
    public static readonly DataProviderTypeSE ECRCheckDocumentsJournal = new DataProviderTypeSE(nameof(ECRCheckDocumentsJournal), ECRCheckDocumentsJournalConst, () => ReportTypesSE.ECRCheckDocument.Caption);
    public static readonly DataProviderTypeSE PurchaseOrdersDocumentsJournal = new DataProviderTypeSE(nameof(PurchaseOrdersDocumentsJournal), PurchaseOrdersDocumentsJournalConst, () => ReportTypesSE.PurchaseOrderDocument.Caption);
    public static readonly DataProviderTypeSE SentInvoicesForPaymentDocumentsJournal = new DataProviderTypeSE(nameof(SentInvoicesForPaymentDocumentsJournal), SentInvoicesForPaymentDocumentsJournalConst, () => ReportTypesSE.SentInvoicesForPayment.Caption);
    public static readonly DataProviderTypeSE ReconcilationStatementsDocumentsJournal = new DataProviderTypeSE(nameof(ReconcilationStatementsDocumentsJournal), ReconcilationStatementsDocumentsJournalConst, () => ReportTypesSE.ReconciliationStatements.Caption);
    public static readonly DataProviderTypeSE BillDocumentsJournal = new DataProviderTypeSE(nameof(BillDocumentsJournal), BillDocumentsJournalConst, () => ReportTypesSE.ReconciliationStatements.Caption);        
    public static readonly DataProviderTypeSE DiscountsDocumentsJournal = new DataProviderTypeSE(nameof(DiscountsDocumentsJournal), DiscountsDocumentsJournalConst, () => ReportTypesSE.DiscountDocument.Caption);
    public static readonly DataProviderTypeSE DeletedDocumentsJournal = new DataProviderTypeSE(nameof(DeletedDocumentsJournal), DeletedDocumentsJournalConst, () => ReportTypesSE.DeletedDocument.Caption);
    /// <summary>
    /// nameof returns the identifier exactly, so this entry's name starts with a lowercase b
    /// ("b2bUnitedProducts"), while B2BProductsCheck (10126) starts with uppercase B2B.
    /// </summary>
    public static readonly DataProviderTypeSE b2bUnitedProducts = new DataProviderTypeSE(nameof(b2bUnitedProducts), b2bUnitedProductsConst, () => QuataVik.SME.Common.Resources.b2bSystem);
    public static readonly DataProviderTypeSE DiscountServerBonusCards = new DataProviderTypeSE(nameof(DiscountServerBonusCards), DiscountServerBonusCardsConst, () => Resources.BonusCards);
    public static readonly DataProviderTypeSE DiscountServerBonusTransactions = new DataProviderTypeSE(nameof(DiscountServerBonusTransactions), DiscountServerBonusTransactionsConst, () => Resources.BonusTransactions);
    public static readonly DataProviderTypeSE BonusSumsComparison = new DataProviderTypeSE(nameof(BonusSumsComparison), BonusSumsComparisonConst, () => Resources.CompareWithDiscountServer);
    public static readonly DataProviderTypeSE ElScalesAndTerminals = new DataProviderTypeSE(nameof(ElScalesAndTerminals), ElScalesAndTerminalsConst, () => Resources.ElScalesAndTerminals);
    public static readonly DataProviderTypeSE LocalDBDocuments = new DataProviderTypeSE(nameof(LocalDBDocuments), LocalDBDocumentsConst, () => QuataVik.SME.Common.Resources.OfflineECRChecksJournal);
    public static readonly DataProviderTypeSE IBMerchantStatements = new DataProviderTypeSE(nameof(IBMerchantStatements), IBMerchantStatementsConst, () => Resources.MerchantStatements);
    public static readonly DataProviderTypeSE B2BProductsCheck = new DataProviderTypeSE(nameof(B2BProductsCheck), B2BProductsCheckConst, () => Resources.DetectedVariations);
    public static readonly DataProviderTypeSE EMarkReceiptApp = new DataProviderTypeSE(nameof(EMarkReceiptApp), EMarkReceiptAppConst, () => Resources.EMarkReceiptApp);
    public static readonly DataProviderTypeSE EMarkReceipListJournal = new DataProviderTypeSE(nameof(EMarkReceipListJournal), EMarkReceipListJournalConst, () => Resources.EMarkReceipListJournal);
    /// <summary>
    /// PartnerBusinessAddresses, value 10129, holds the highest number in the class. Every instance
    /// after it comes from the 1 to 41 block, though Currencies and ExchangeRates (2 and 3) appear
    /// earlier.
    /// </summary>
    public static readonly DataProviderTypeSE PartnerBusinessAddresses = new DataProviderTypeSE(nameof(PartnerBusinessAddresses), PartnerBusinessAddressesConst, () => QuataVik.SME.Common.Resources.AdditionalBusAddrList);
    /// <summary>
    /// Banks takes value 1. From here to the end every caption names QuataVik.SME.Common.Resources
    /// in full, so none of these depends on which class the unqualified Resources would reach.
    /// </summary>
    public static readonly DataProviderTypeSE Banks = new DataProviderTypeSE(nameof(Banks), BanksConst, () => QuataVik.SME.Common.Resources.Banks);
    public static readonly DataProviderTypeSE DocsLog = new DataProviderTypeSE(nameof(DocsLog), DocsLogConst, () => QuataVik.SME.Common.Resources.DocumentsLog);
    public static readonly DataProviderTypeSE DirsLog = new DataProviderTypeSE(nameof(DirsLog), DirsLogConst, () => QuataVik.SME.Common.Resources.DirectoriesLog);
    public static readonly DataProviderTypeSE Templates = new DataProviderTypeSE(nameof(Templates), TemplatesConst, () => QuataVik.SME.Common.Resources.PrintTemplates);
    /// <summary>
    /// OnlineReportTemplates (34) is declared between Templates (6) and DatabaseLog (7). Its
    /// caption, OnlineReportsTemplates, is a different resource from PrintTemplates, which
    /// Templates uses.
    /// </summary>
    public static readonly DataProviderTypeSE OnlineReportTemplates = new DataProviderTypeSE(nameof(OnlineReportTemplates), OnlineReportTemplatesConst, () => QuataVik.SME.Common.Resources.OnlineReportsTemplates);
    public static readonly DataProviderTypeSE DatabaseLog = new DataProviderTypeSE(nameof(DatabaseLog), DatabaseLogConst, () => QuataVik.SME.Common.Resources.UsersLoginHistory);
    public static readonly DataProviderTypeSE Databases = new DataProviderTypeSE(nameof(Databases), DatabasesConst, () => QuataVik.SME.Common.Resources.Databases);
    public static readonly DataProviderTypeSE Backups = new DataProviderTypeSE(nameof(Backups), BackupsConst, () => QuataVik.SME.Common.Resources.Backups);
    public static readonly DataProviderTypeSE Users = new DataProviderTypeSE(nameof(Users), UsersConst, () => QuataVik.SME.Common.Resources.Users);
    public static readonly DataProviderTypeSE UsersAccess = new DataProviderTypeSE(nameof(UsersAccess), UsersAccessConst, () => QuataVik.SME.Common.Resources.UserAccess);
    public static readonly DataProviderTypeSE DatabaseConnections = new DataProviderTypeSE(nameof(DatabaseConnections), DatabaseConnectionsConst, () => QuataVik.SME.Common.Resources.DatabaseConnections);
    /// <summary>
    /// Resources.History is the caption of DirectoryLog (10), DocumentLog (26) and TreeLog (33), so
    /// these three are told apart only by name and value.
    /// </summary>
    public static readonly DataProviderTypeSE DirectoryLog = new DataProviderTypeSE(nameof(DirectoryLog), DirectoryLogConst, () => QuataVik.SME.Common.Resources.History);
    public static readonly DataProviderTypeSE DocumentLinkedList = new DataProviderTypeSE(nameof(DocumentLinkedList), DocumentLinkedListConst, () => QuataVik.SME.Common.Resources.LinkedDoc);
    public static readonly DataProviderTypeSE CPAClassifications = new DataProviderTypeSE(nameof(CPAClassifications), CPAClassificationsConst, () => QuataVik.SME.Common.Resources.CPAClassifications);
    public static readonly DataProviderTypeSE DataViewLayouts = new DataProviderTypeSE(nameof(DataViewLayouts), DataViewLayoutsConst, () => QuataVik.SME.Common.Resources.DataViewLayouts);
    public static readonly DataProviderTypeSE OnlineLicenses = new DataProviderTypeSE(nameof(OnlineLicenses), OnlineLicensesConst, () => QuataVik.SME.Common.Resources.OnlineLicenses);
    public static readonly DataProviderTypeSE DocumentLog = new DataProviderTypeSE(nameof(DocumentLog), DocumentLogConst, () => QuataVik.SME.Common.Resources.History);
    public static readonly DataProviderTypeSE ApiKeys = new DataProviderTypeSE(nameof(ApiKeys), ApiKeysConst, () => QuataVik.SME.Common.Resources.ApiKeys);
    /// <summary>
    /// String interpolation rebuilds the caption from two resource strings each time it is invoked.
    /// If TaxInvoices reads "Tax invoices" and EInvoicingSubmitted reads "Submitted", the result is
    /// "Tax invoices (Submitted)". The name comes from this field, and the value 19 comes from
    /// SubmittedTaxInvoicesConst.
    /// </summary>
    public static readonly DataProviderTypeSE TaxServiceTaxInvoicesSubmitted = new DataProviderTypeSE(nameof(TaxServiceTaxInvoicesSubmitted), SubmittedTaxInvoicesConst, () => $"{QuataVik.SME.Common.Resources.TaxInvoices} ({QuataVik.SME.Common.Resources.EInvoicingSubmitted})");
    public static readonly DataProviderTypeSE TaxServiceTaxInvoicesReceived = new DataProviderTypeSE(nameof(TaxServiceTaxInvoicesReceived), ReceivedTaxInvoicesConst, () => $"{QuataVik.SME.Common.Resources.TaxInvoices} ({QuataVik.SME.Common.Resources.EInvoicingReceived})");
    public static readonly DataProviderTypeSE TaxServiceTaxInvoicesDraft = new DataProviderTypeSE(nameof(TaxServiceTaxInvoicesDraft), DraftTaxInvoicesConst, () => $"{QuataVik.SME.Common.Resources.TaxInvoices} ({QuataVik.SME.Common.Resources.EInvoicingDraft})");
    public static readonly DataProviderTypeSE TaxServiceTaxInvoicesCancelled = new DataProviderTypeSE(nameof(TaxServiceTaxInvoicesCancelled), CancelledTaxInvoicesConst, () => $"{QuataVik.SME.Common.Resources.TaxInvoices} ({QuataVik.SME.Common.Resources.EInvoicingCancelled})");
    /// <summary>
    /// The AccDocs group repeats the four status suffixes with TaxAccDocs as the first part.
    /// Submitted, received, draft and cancelled take the values 20, 18, 16 and 37.
    /// </summary>
    public static readonly DataProviderTypeSE TaxServiceAccDocsSubmitted = new DataProviderTypeSE(nameof(TaxServiceAccDocsSubmitted), SubmittedAccDocsConst, () => $"{QuataVik.SME.Common.Resources.TaxAccDocs} ({QuataVik.SME.Common.Resources.EInvoicingSubmitted})");
    public static readonly DataProviderTypeSE TaxServiceAccDocsReceived = new DataProviderTypeSE(nameof(TaxServiceAccDocsReceived), ReceivedAccDocsConst, () => $"{QuataVik.SME.Common.Resources.TaxAccDocs} ({QuataVik.SME.Common.Resources.EInvoicingReceived})");
    public static readonly DataProviderTypeSE TaxServiceAccDocsDraft = new DataProviderTypeSE(nameof(TaxServiceAccDocsDraft), DraftAccDocsConst, () => $"{QuataVik.SME.Common.Resources.TaxAccDocs} ({QuataVik.SME.Common.Resources.EInvoicingDraft})");
    public static readonly DataProviderTypeSE TaxServiceAccDocsCancelled = new DataProviderTypeSE(nameof(TaxServiceAccDocsCancelled), CancelledAccDocsConst, () => $"{QuataVik.SME.Common.Resources.TaxAccDocs} ({QuataVik.SME.Common.Resources.EInvoicingCancelled})");
    public static readonly DataProviderTypeSE IBTransactions = new DataProviderTypeSE(nameof(IBTransactions), IBTransactionsConst, () => QuataVik.SME.Common.Resources.IBTransactions);
    public static readonly DataProviderTypeSE IBBankAccountsRemains = new DataProviderTypeSE(nameof(IBBankAccountsRemains), IBBankAccountsRemainsConst, () => QuataVik.SME.Common.Resources.AccountsBalance);
    /// <summary>
    /// DataViewDefinitions (30) shows the DataViewsExtensions resource, which is separate from the
    /// DataViewLayouts caption of value 24.
    /// </summary>
    public static readonly DataProviderTypeSE DataViewDefinitions = new DataProviderTypeSE(nameof(DataViewDefinitions), DataViewDefinitionsConst, () => QuataVik.SME.Common.Resources.DataViewsExtensions);
    public static readonly DataProviderTypeSE AWPDefinitions = new DataProviderTypeSE(nameof(AWPDefinitions), AWPDefinitionsConst, () => QuataVik.SME.Common.Resources.AWPDefinitions);
    public static readonly DataProviderTypeSE UserScriptsDefinitions = new DataProviderTypeSE(nameof(UserScriptsDefinitions), UserScriptsDefinitionsConst, () => QuataVik.SME.Common.Resources.UserScriptsDefinitions);
    /// <summary>
    /// Trees (29) and TreeNodes (31) both show Resources.TreeDefs, so their captions alone cannot
    /// separate them.
    /// </summary>
    public static readonly DataProviderTypeSE Trees = new DataProviderTypeSE(nameof(Trees), TreesConst, () => QuataVik.SME.Common.Resources.TreeDefs);
    public static readonly DataProviderTypeSE TreeNodes = new DataProviderTypeSE(nameof(TreeNodes), TreeNodesConst, () => QuataVik.SME.Common.Resources.TreeDefs);
    public static readonly DataProviderTypeSE TreeLog = new DataProviderTypeSE(nameof(TreeLog), TreeLogConst, () => QuataVik.SME.Common.Resources.History);
    public static readonly DataProviderTypeSE ContextFunctionDefinitions = new DataProviderTypeSE(nameof(ContextFunctionDefinitions), ContextFunctionDefinitionsConst, () => QuataVik.SME.Common.Resources.UserOperations);
    public static readonly DataProviderTypeSE DocumentExtensions = new DataProviderTypeSE(nameof(DocumentExtensions), DocumentExtensionsConst, () => QuataVik.SME.Common.Resources.DocumentsExtensions);
    public static readonly DataProviderTypeSE DirectoryExtensions = new DataProviderTypeSE(nameof(DirectoryExtensions), DirectoryExtensionsConst, () => QuataVik.SME.Common.Resources.DirectoriesExtensions);
    public static readonly DataProviderTypeSE UserResources = new DataProviderTypeSE(nameof(UserResources), UserResourcesConst, () => QuataVik.SME.Common.Resources.UserResources);
    /// <summary>
    /// DialogValueTemplates, value 40, is the last field declared, although DirectoryExtensions
    /// (41) holds the highest number in the low block. Its caption is the DialogValuesGroups
    /// resource.
    /// </summary>
    public static readonly DataProviderTypeSE DialogValueTemplates = new DataProviderTypeSE(nameof(DialogValueTemplates), DialogValueTemplatesConst, () => QuataVik.SME.Common.Resources.DialogValuesGroups);
}
