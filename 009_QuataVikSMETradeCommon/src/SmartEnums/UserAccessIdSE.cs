/*
 * Defines the fixed set of access identifiers that user and role rights are restricted by. Each
 * identifier is a static readonly instance of a smart enum whose value type is short. Every member
 * that has an initializer passes three arguments: a name string, a numeric code and a third
 * string, which is empty in every case here. Regions group the identifiers by the kind of screen
 * or action they cover (nested windows, documents, functions, document journals, reports,
 * directory elements and their tables, processing functions), followed by ungrouped blocks for
 * B2B, bonus and online-bank screens, analysis, debug forms, system administration and a tax
 * service.
 */
using QuataVik.SME.Common.SmartEnums;

namespace QuataVik.SME.Trade.Common.SmartEnums;

/// <summary>
/// Права доступа. Идентификаторы сущностей по которым ограничиваются права пользователей и ролей
/// </summary>
[SmartEnumPartialAttribute(SmartEnumType.Common), SmartEnumPartialAttribute(SmartEnumType.Metadata)]
public partial class UserAccessIdSE : ASSmartEnum<UserAccessIdSE, short>
{
    #region Для вложенных окон и документов

    /// <summary>
    /// None takes 32765, the highest code in the class. The base class names short as the value
    /// type, and short tops out at 32767. So this scheme starts two below that limit and counts
    /// down, and every other code in the class is smaller. A literal of 32768 or more cannot be
    /// represented as a short at all.
    /// </summary>
    public static readonly UserAccessIdSE None = new UserAccessIdSE("None", 32765, "");
    /// <summary>
    /// The purchase entries take twelve consecutive codes, one per line, from PurchaseDocuments at
    /// 32764 down to PurchaseOtherDirectories at 32753 (32764 - 11). Here Documents comes before
    /// SubDocuments, so it gets the higher code.
    /// </summary>
    public static readonly UserAccessIdSE PurchaseDocuments = new UserAccessIdSE("PurchaseDocuments", 32764, "");
    public static readonly UserAccessIdSE PurchaseSubDocuments = new UserAccessIdSE("PurchaseSubDocuments", 32763, "");
    public static readonly UserAccessIdSE PurchaseJournals = new UserAccessIdSE("PurchaseJournals", 32762, "");
    public static readonly UserAccessIdSE PurchaseOperations = new UserAccessIdSE("PurchaseOperations", 32761, "");
    public static readonly UserAccessIdSE PurchaseReports = new UserAccessIdSE("PurchaseReports", 32760, "");
    public static readonly UserAccessIdSE PurchasePartnersReports = new UserAccessIdSE("PurchasePartnersReports", 32759, "");
    public static readonly UserAccessIdSE PurchaseBonusReports = new UserAccessIdSE("PurchaseBonusReports", 32758, "");
    public static readonly UserAccessIdSE PurchaseCashBankReports = new UserAccessIdSE("PurchaseCashBankReports", 32757, "");
    public static readonly UserAccessIdSE PurchaseDirectories = new UserAccessIdSE("PurchaseDirectories", 32756, "");
    public static readonly UserAccessIdSE PurchaseGoodsDirectories = new UserAccessIdSE("PurchaseGoodsDirectories", 32755, "");
    public static readonly UserAccessIdSE PurchasePartnersDirectories = new UserAccessIdSE("PurchasePartnersDirectories", 32754, "");
    public static readonly UserAccessIdSE PurchaseOtherDirectories = new UserAccessIdSE("PurchaseOtherDirectories", 32753, "");

    /// <summary>
    /// The sales entries continue the run without a gap: thirteen codes from 32752 down to 32740.
    /// Unlike the purchase block, SalesSubDocuments is listed before SaleDocuments, so it takes
    /// 32752 and SaleDocuments takes 32751. Code that compares codes across the two areas cannot
    /// assume the same relative order.
    /// </summary>
    public static readonly UserAccessIdSE SalesSubDocuments = new UserAccessIdSE("SalesSubDocuments", 32752, "");
    public static readonly UserAccessIdSE SaleDocuments = new UserAccessIdSE("SaleDocuments", 32751, "");
    public static readonly UserAccessIdSE SaleJournals = new UserAccessIdSE("SaleJournals", 32750, "");
    public static readonly UserAccessIdSE SaleOperations = new UserAccessIdSE("SaleOperations", 32749, "");
    public static readonly UserAccessIdSE SaleReports = new UserAccessIdSE("SaleReports", 32748, "");
    public static readonly UserAccessIdSE SalesRetailReports = new UserAccessIdSE("SalesRetailReports", 32747, "");
    public static readonly UserAccessIdSE SalesPartnersReports = new UserAccessIdSE("SalesPartnersReports", 32746, "");
    public static readonly UserAccessIdSE SalesBonusReports = new UserAccessIdSE("SalesBonusReports", 32745, "");
    public static readonly UserAccessIdSE SalesCashBankReports = new UserAccessIdSE("SalesCashBankReports", 32744, "");
    public static readonly UserAccessIdSE SaleDirectories = new UserAccessIdSE("SaleDirectories", 32743, "");
    public static readonly UserAccessIdSE SalesGoodsDirectories = new UserAccessIdSE("SalesGoodsDirectories", 32742, "");
    public static readonly UserAccessIdSE SalesPartnersDirectories = new UserAccessIdSE("SalesPartnersDirectories", 32741, "");
    public static readonly UserAccessIdSE SalesOtherDirectories = new UserAccessIdSE("SalesOtherDirectories", 32740, "");

    /// <summary>
    /// The point-of-sale entries follow straight on with three codes, 32739 to 32737.
    /// </summary>
    public static readonly UserAccessIdSE PointOfSaleDocuments = new UserAccessIdSE("PointOfSaleDocuments", 32739, "");
    public static readonly UserAccessIdSE PointOfSaleOperations = new UserAccessIdSE("PointOfSaleOperations", 32738, "");
    public static readonly UserAccessIdSE PointOfSaleReports = new UserAccessIdSE("PointOfSaleReports", 32737, "");

    /// <summary>
    /// The storage entries take eight consecutive codes, from StorageDocuments at 32736 down to
    /// StorageGoodsDirectories at 32729.
    /// </summary>
    public static readonly UserAccessIdSE StorageDocuments = new UserAccessIdSE("StorageDocuments", 32736, "");
    public static readonly UserAccessIdSE StorageSubDocuments = new UserAccessIdSE("StorageSubDocuments", 32735, "");
    public static readonly UserAccessIdSE StorageJournals = new UserAccessIdSE("StorageJournals", 32734, "");
    public static readonly UserAccessIdSE StorageOperations = new UserAccessIdSE("StorageOperations", 32733, "");
    public static readonly UserAccessIdSE StorageReports = new UserAccessIdSE("StorageReports", 32732, "");
    public static readonly UserAccessIdSE StorageRetailReports = new UserAccessIdSE("StorageRetailReports", 32731, "");
    public static readonly UserAccessIdSE StorageDirectories = new UserAccessIdSE("StorageDirectories", 32730, "");
    public static readonly UserAccessIdSE StorageGoodsDirectories = new UserAccessIdSE("StorageGoodsDirectories", 32729, "");

    /// <summary>
    /// The cash and bank entries take seven consecutive codes, from 32728 down to 32722.
    /// </summary>
    public static readonly UserAccessIdSE CashBankDocuments = new UserAccessIdSE("CashBankDocuments", 32728, "");
    public static readonly UserAccessIdSE CashBankJournals = new UserAccessIdSE("CashBankJournals", 32727, "");
    public static readonly UserAccessIdSE CashBankOperations = new UserAccessIdSE("CashBankOperations", 32726, "");
    public static readonly UserAccessIdSE CashBankReports = new UserAccessIdSE("CashBankReports", 32725, "");
    public static readonly UserAccessIdSE CashBankPartnersReports = new UserAccessIdSE("CashBankPartnersReports", 32724, "");
    public static readonly UserAccessIdSE CashBankDirectories = new UserAccessIdSE("CashBankDirectories", 32723, "");
    public static readonly UserAccessIdSE CashBankPartnersDirectories = new UserAccessIdSE("CashBankPartnersDirectories", 32722, "");

    /// <summary>
    /// AnalysisReports at 32721 ends the unbroken run that starts at None. From 32765 down to here,
    /// each line's code is exactly one below the previous line's code: 32753 to 32752, 32740 to
    /// 32739, 32737 to 32736, 32729 to 32728 and 32722 to 32721 are the block boundaries.
    /// </summary>
    public static readonly UserAccessIdSE AnalysisReports = new UserAccessIdSE("AnalysisReports", 32721, "");

    /// <summary>
    /// The five b2b fields continue downward from 32720 to 32716. Their name strings are written
    /// with capital B2B, not the lowercase spelling of the field identifiers. Anything that
    /// resolves a member by its name string must use the strings exactly as written here.
    /// </summary>
    public static readonly UserAccessIdSE b2bJournals = new UserAccessIdSE("B2BOperations", 32720, "");
    public static readonly UserAccessIdSE b2bDirectories = new UserAccessIdSE("B2BDirectories", 32719, "");
    public static readonly UserAccessIdSE b2bOperations = new UserAccessIdSE("B2BOperations", 32718, "");
    public static readonly UserAccessIdSE b2bSynchronization = new UserAccessIdSE("B2BOperations", 32717, "");
    public static readonly UserAccessIdSE b2bPublishWizard = new UserAccessIdSE("B2BOperations", 32716, "");

    /// <summary>
    /// The electronic-invoice entries jump from 32716 down to 32683 and then count down to 32680.
    /// The codes in between are taken by the documents region below.
    /// </summary>
    public static readonly UserAccessIdSE eInvJournals = new UserAccessIdSE("eInvJournals", 32683, "");
    public static readonly UserAccessIdSE eInvWriteOffJournals = new UserAccessIdSE("eInvWriteOffJournals", 32682, "");
    public static readonly UserAccessIdSE eInvReceivedJournals = new UserAccessIdSE("eInvReceivedJournals", 32681, "");
    public static readonly UserAccessIdSE eInvOperations = new UserAccessIdSE("eInvJournals", 32680, "");

    #endregion

    #region Для документов

    /// <summary>
    /// DeletedDocumentsJournal takes 32715, one below the last b2b code. The document identifiers
    /// that follow are not numbered in line order, so the next free code cannot be read off the
    /// neighbouring line.
    /// </summary>
    public static readonly UserAccessIdSE DeletedDocumentsJournal = new UserAccessIdSE("DeletedDocumentsJournal", 32715, "");

    /// <summary>
    /// The purchase-side documents take scattered codes from the 32690s: MTIncome 32695,
    /// MTIncomeImport 32697, MTIncomeRetail 32696, MTOverheadExpenses 32691 and ReturnToSupplier
    /// 32693.
    /// </summary>
    public static readonly UserAccessIdSE MTIncome = new UserAccessIdSE("MTIncome", 32695, "");
    public static readonly UserAccessIdSE MTIncomeImport = new UserAccessIdSE("MTIncomeImport", 32697, "");
    public static readonly UserAccessIdSE MTIncomeRetail = new UserAccessIdSE("MTIncomeRetail", 32696, "");
    public static readonly UserAccessIdSE MTOverheadExpenses = new UserAccessIdSE("MTOverheadExpenses", 32691, "");
    public static readonly UserAccessIdSE ReturnToSupplier = new UserAccessIdSE("ReturnToSupplier", 32693, "");

    /// <summary>
    /// The sale-side documents mix codes from the 32710s with one from the 32690s. Sale is 32714,
    /// MTSaleRetail 32713, MTBill 32712, ReturnFromCustomer 32711 and MTBillReturn 32710, while
    /// MTInvoice sits lower at 32699.
    /// </summary>
    public static readonly UserAccessIdSE Sale = new UserAccessIdSE("Sale", 32714, "");
    public static readonly UserAccessIdSE MTBill = new UserAccessIdSE("MTBill", 32712, "");
    public static readonly UserAccessIdSE MTBillReturn = new UserAccessIdSE("MTBillReturn", 32710, "");
    public static readonly UserAccessIdSE MTInvoice = new UserAccessIdSE("MTInvoice", 32699, "");
    public static readonly UserAccessIdSE MTSaleRetail = new UserAccessIdSE("MTSaleRetail", 32713, "");
    public static readonly UserAccessIdSE ReturnFromCustomer = new UserAccessIdSE("ReturnFromCustomer", 32711, "");

    /// <summary>
    /// The cash and bank documents take five consecutive codes, from CashIn at 32709 down to
    /// BankOut at 32705, in line order.
    /// </summary>
    public static readonly UserAccessIdSE CashIn = new UserAccessIdSE("CashIn", 32709, "");
    public static readonly UserAccessIdSE CashOut = new UserAccessIdSE("CashOut", 32708, "");
    public static readonly UserAccessIdSE PayOrd = new UserAccessIdSE("PayOrd", 32707, "");
    public static readonly UserAccessIdSE BankIn = new UserAccessIdSE("BankIn", 32706, "");
    public static readonly UserAccessIdSE BankOut = new UserAccessIdSE("BankOut", 32705, "");

    /// <summary>
    /// The warehouse-movement documents mostly continue downward from MTMove at 32704 to
    /// MTDeComplectation at 32700. Two retail entries are interleaved with codes outside that run:
    /// MTInventoryRetail at 32692 and MTRevaluationRetail at 32622.
    /// </summary>
    public static readonly UserAccessIdSE MTMove = new UserAccessIdSE("MTMove", 32704, "");
    public static readonly UserAccessIdSE MTInventory = new UserAccessIdSE("MTInventory", 32703, "");
    public static readonly UserAccessIdSE MTInventoryRetail = new UserAccessIdSE("MTInventoryRetail", 32692, "");
    public static readonly UserAccessIdSE MTRevaluationRetail = new UserAccessIdSE("MTRevaluationRetail", 32622, "");
    public static readonly UserAccessIdSE MTExpense = new UserAccessIdSE("MTExpense", 32702, "");
    public static readonly UserAccessIdSE MTComplectation = new UserAccessIdSE("MTComplectation", 32701, "");
    public static readonly UserAccessIdSE MTDeComplectation = new UserAccessIdSE("MTDeComplectation", 32700, "");

    /// <summary>
    /// The revaluation and correction documents fill the remaining codes in the 32680s and 32690s,
    /// but not in line order. Revaluation is 32694, the partner correction and movement entries run
    /// 32688 to 32686, BonusGroupCorrect is 32684, PartnersGroupRevaluation is 32685, MTIncomeRem
    /// is 32689 and BoughtServices is 32690. MTPurchaseOrder then drops to 32679.
    /// </summary>
    public static readonly UserAccessIdSE Revaluation = new UserAccessIdSE("Revaluation", 32694, "");
    public static readonly UserAccessIdSE PartRemCorrect = new UserAccessIdSE("PartRemCorrect", 32688, "");
    public static readonly UserAccessIdSE PartRemGroupCorrect = new UserAccessIdSE("PartRemGroupCorrect", 32687, "");
    public static readonly UserAccessIdSE PartRemMove = new UserAccessIdSE("PartRemMove", 32686, "");
    public static readonly UserAccessIdSE BonusGroupCorrect = new UserAccessIdSE("BonusGroupCorrect", 32684, "");
    public static readonly UserAccessIdSE MTIncomeRem = new UserAccessIdSE("MTIncomeRem", 32689, "");
    public static readonly UserAccessIdSE PartnersGroupRevaluation = new UserAccessIdSE("PartnersGroupRevaluation", 32685, "");
    public static readonly UserAccessIdSE BoughtServices = new UserAccessIdSE("BoughtServices", 32690, "");
    public static readonly UserAccessIdSE MTPurchaseOrder = new UserAccessIdSE("MTPurchaseOrder", 32679, "");
    /// <summary>
    /// The documents listed from here to the end of the region carry captions in their trailing
    /// comments. Their codes come from much lower in the range: 32621, 32578, 32560, 32532, 32499
    /// and finally 32317, the smallest code in the class.
    /// </summary>
    public static readonly UserAccessIdSE InvoiceForPay = new UserAccessIdSE("InvoiceForPay", 32621, ""); // #description[Входящий счет]
    public static readonly UserAccessIdSE MTRevaluation = new UserAccessIdSE("MTRevaluation", 32578, ""); // #description[Список документов}|Переоценка товаро-материальных ценностей...]
    public static readonly UserAccessIdSE ReconciliationStatementDoc = new UserAccessIdSE("ReconciliationStatementDoc", 32560, ""); // #description[Акт сверки]
    public static readonly UserAccessIdSE MTMoveOrder = new UserAccessIdSE("MTMoveOrder", 32532, ""); // #description[Заказ на перемещение]
    public static readonly UserAccessIdSE EMarkReceiptDoc = new UserAccessIdSE("EMarkReceiptDoc", 32499, ""); // #description[Получение кодов маркировки]
    public static readonly UserAccessIdSE MTMoveWithConfirmation = new UserAccessIdSE("MTMoveWithConfirmation", 32317, ""); // #description[Перемещение с подтверждением]
    #endregion

    #region Для функций

    /// <summary>
    /// The numbering functions and the tax-invoice import count upward, against the downward order
    /// used elsewhere. AssignTaxInvNums is 32670, AssignAccDocInvNums 32671 and ImportTaxInvoice
    /// 32672. ImportPurchaseOrders then drops to 32560.
    /// </summary>
    public static readonly UserAccessIdSE AssignTaxInvNums = new UserAccessIdSE("AssignTaxInvNums", 32670, "");
    public static readonly UserAccessIdSE AssignAccDocInvNums = new UserAccessIdSE("AssignAccDocInvNums", 32671, "");
    public static readonly UserAccessIdSE ImportTaxInvoice = new UserAccessIdSE("ImportTaxInvoice", 32672, "");
    public static readonly UserAccessIdSE ImportPurchaseOrders = new UserAccessIdSE("ImportPurchaseOrders", 32560, ""); // #description[Импорт заказов поставщику]

    /// <summary>
    /// The register and cashier-shift functions continue upward from 32673 to 32678.
    /// PrintECRReportPOS takes 32657 and SyncECRPOS takes 32658; each point-of-sale variant is
    /// placed beside its general counterpart rather than in code order.
    /// </summary>
    public static readonly UserAccessIdSE PrintECRReport = new UserAccessIdSE("PrintECRReport", 32673, "");
    public static readonly UserAccessIdSE PrintECRReportPOS = new UserAccessIdSE("PrintECRReportPOS", 32657, "");
    public static readonly UserAccessIdSE OpenCashierShift = new UserAccessIdSE("OpenCashierShift", 32674, "");
    public static readonly UserAccessIdSE SyncECR = new UserAccessIdSE("SyncECR", 32675, "");
    public static readonly UserAccessIdSE SyncECRPOS = new UserAccessIdSE("SyncECRPOS", 32658, "");
    public static readonly UserAccessIdSE CloseCashierShift = new UserAccessIdSE("CloseCashierShift", 32676, "");
    public static readonly UserAccessIdSE ExportForElScalesAndTerminals = new UserAccessIdSE("ExportForElScalesAndTerminals", 32677, "");
    public static readonly UserAccessIdSE ECRConfiguration = new UserAccessIdSE("ECRConfiguration", 32678, "");
    public static readonly UserAccessIdSE CashierShiftReport;

    #endregion

    #region Для журналов документов

    /// <summary>
    /// The plain document journals take consecutive codes from 32669 down to 32662, in the order
    /// purchase, sale, tax invoices, warehouse, cash, bank, transportation and receipt journals.
    /// Three captioned entries sit between them with lower codes (32641, 32561, 32557).
    /// </summary>
    public static readonly UserAccessIdSE PurchaseDocumentsJournal = new UserAccessIdSE("PurchaseDocumentsJournal", 32669, "");
    public static readonly UserAccessIdSE SaleDocumentsJournal = new UserAccessIdSE("SaleDocumentsJournal", 32668, "");
    public static readonly UserAccessIdSE TaxInvoicesJournal = new UserAccessIdSE("TaxInvoicesJournal", 32667, "");
    public static readonly UserAccessIdSE WrittenOffInvoicesForPay = new UserAccessIdSE("WrittenOffInvoicesForPay", 32641, ""); // #description[Списанные входящие счета]
    public static readonly UserAccessIdSE ReconciliationStatementsJournal = new UserAccessIdSE("ReconciliationStatementsJournal", 32561, ""); // #description[Акты сверки]
    public static readonly UserAccessIdSE ReceivedInvoicesJournal = new UserAccessIdSE("ReceivedInvoicesJournal", 32557, ""); // #description[Полученные счета]
    public static readonly UserAccessIdSE WarehouseDocumentsJournal = new UserAccessIdSE("WarehouseDocumentsJournal", 32666, "");
    public static readonly UserAccessIdSE CashDocumentsJournal = new UserAccessIdSE("CashDocumentsJournal", 32665, "");
    public static readonly UserAccessIdSE BankDocumentsJournal = new UserAccessIdSE("BankDocumentsJournal", 32664, "");
    public static readonly UserAccessIdSE TransportationDocumentsJournal = new UserAccessIdSE("TransportationDocumentsJournal", 32663, "");
    public static readonly UserAccessIdSE ECRCheckDocumentsJournal = new UserAccessIdSE("ECRCheckDocumentsJournal", 32662, "");
    /// <summary>
    /// The captioned entries at the end of this region take 32627, 32626, 32624 and 32500. The
    /// first two fill the gap left in the retail report codes further down.
    /// </summary>
    public static readonly UserAccessIdSE LocalDBDocumnets = new UserAccessIdSE("LocalDBDocumnets", 32627, ""); // #description[Документы локальной базы]
    public static readonly UserAccessIdSE ECRReport = new UserAccessIdSE("ECRReport", 32626, ""); // #description[Отчет ККМ]
    public static readonly UserAccessIdSE ECRCheckDocumentsListJournal = new UserAccessIdSE("ECRCheckDocumentsListJournal", 32624, ""); // #description[Список документов}|Чеки ККМ]
    public static readonly UserAccessIdSE EMarkReceipListJournal = new UserAccessIdSE("EMarkReceipListJournal", 32500, ""); // #description[Список документов}|Получение кодов маркировки]

    #endregion

    #region Для отчетов	

    /// <summary>
    /// The report region opens with two entries out of code order: GoodsStockTakingRep at 32638 and
    /// MatRepAvailabilityTreeView at 32655. The main report run begins on the next line.
    /// </summary>
    public static readonly UserAccessIdSE GoodsStockTakingRep = new UserAccessIdSE("GoodsStockTakingRep", 32638, ""); // #description[Инвентаризация товаров], для внешних систем
    public static readonly UserAccessIdSE MatRepAvailabilityTreeView = new UserAccessIdSE("MatRepAvailabilityTreeView", 32655, ""); // #description[Ведомость о наличии товаров](дерево), для внешних систем
    /// <summary>
    /// The goods, partner, bonus, cash and bank reports count down one per line from
    /// MatRepAvailability at 32654 to BankTAccount at 32632. The run skips exactly two codes:
    /// 32641, held by the written-off invoices journal, and 32638, held by GoodsStockTakingRep
    /// above.
    /// </summary>
    public static readonly UserAccessIdSE MatRepAvailability = new UserAccessIdSE("MatRepAvailability", 32654, "");
    public static readonly UserAccessIdSE MatRepTurnOver = new UserAccessIdSE("MatRepTurnOver", 32653, "");
    public static readonly UserAccessIdSE MatRepOperationsJournal = new UserAccessIdSE("MatRepOperationsJournal", 32652, "");
    public static readonly UserAccessIdSE MatRepTAccount = new UserAccessIdSE("MatRepTAccount", 32651, "");
    public static readonly UserAccessIdSE MTPriceList = new UserAccessIdSE("MTPriceList", 32650, "");
    public static readonly UserAccessIdSE PartRemains = new UserAccessIdSE("PartRemains", 32649, "");
    public static readonly UserAccessIdSE PartTurnOver = new UserAccessIdSE("PartTurnOver", 32648, "");
    public static readonly UserAccessIdSE PartOpJournal = new UserAccessIdSE("PartOpJournal", 32647, "");
    public static readonly UserAccessIdSE PartRepCard = new UserAccessIdSE("PartRepCard", 32646, "");
    public static readonly UserAccessIdSE BonusRemains = new UserAccessIdSE("BonusRemains", 32645, "");
    public static readonly UserAccessIdSE BonusTurnOver = new UserAccessIdSE("BonusTurnOver", 32644, "");
    public static readonly UserAccessIdSE BonusOpJournal = new UserAccessIdSE("BonusOpJournal", 32643, "");
    public static readonly UserAccessIdSE BonusTAccount = new UserAccessIdSE("BonusTAccount", 32642, "");
    public static readonly UserAccessIdSE CashRemains = new UserAccessIdSE("CashRemains", 32640, "");
    public static readonly UserAccessIdSE CashTurnOver = new UserAccessIdSE("CashTurnOver", 32639, "");
    public static readonly UserAccessIdSE CashOpJournal = new UserAccessIdSE("CashOpJournal", 32637, "");
    public static readonly UserAccessIdSE CashDeskTAccount = new UserAccessIdSE("CashDeskTAccount", 32636, "");
    public static readonly UserAccessIdSE BankRemains = new UserAccessIdSE("BankRemains", 32635, "");
    public static readonly UserAccessIdSE BankTurnOver = new UserAccessIdSE("BankTurnOver", 32634, "");
    public static readonly UserAccessIdSE BankOpJournal = new UserAccessIdSE("BankOpJournal", 32633, "");
    public static readonly UserAccessIdSE BankTAccount = new UserAccessIdSE("BankTAccount", 32632, "");
    /// <summary>
    /// The sales-analysis and retail report entries continue from 32631 down to 32628, then step to
    /// 32625. This skips 32627 and 32626, which the local-database and register-report journals
    /// already use. The last three entries drop to 32602, 32581 and 32566.
    /// </summary>
    public static readonly UserAccessIdSE MatRepSalesAnalysis = new UserAccessIdSE("MatRepSalesAnalysis", 32631, ""); // #description[Анализ закупок по управленческой группе]
    public static readonly UserAccessIdSE MatRepSalesAverage = new UserAccessIdSE("MatRepSalesAverage", 32630, ""); // #description[Средние цены реализации по управленческим группам]
    public static readonly UserAccessIdSE MatRepAvailabilityRetail = new UserAccessIdSE("MatRepAvailabilityRetail", 32629, ""); // #description[Ведомость о наличии товаров (РТ)]
    public static readonly UserAccessIdSE MatRepTurnOverRetail = new UserAccessIdSE("MatRepTurnOverRetail", 32628, ""); // #description[Ведомость об оборотах товаров (РТ)]
    public static readonly UserAccessIdSE MatRepOperationsRetail = new UserAccessIdSE("MatRepOperationsRetail", 32625, ""); // #description[Журнал операций с товарами (РТ)]
    public static readonly UserAccessIdSE GoodsCostCalculation = new UserAccessIdSE("GoodsCostCalculation", 32602, ""); // #description[Расчет выручки]
    public static readonly UserAccessIdSE ReceivedServicesJournal = new UserAccessIdSE("ReceivedServicesJournal", 32581, ""); // #description[Полученные услуги]
    public static readonly UserAccessIdSE DiscountLogsJournal = new UserAccessIdSE("DiscountLogsJournal", 32566, ""); // #description[Журнал процесса расчёта скидок]
    #endregion

    #region Для элементов справочников

    /// <summary>
    /// The directory-element identifiers count down from Goods at 32620 through the low 32600s,
    /// each line one below the last. Several entries break that order: B2BProductsCheck at 32562,
    /// SubstituteItemsGroups at 32657 and CashierShift at 32606, which sits between CashDesks at
    /// 32611 and ElScalesAndTerminals at 32610.
    /// </summary>
    public static readonly UserAccessIdSE Goods = new UserAccessIdSE("Goods", 32620, ""); // #description[Список элементов}|Товары]
    public static readonly UserAccessIdSE ImportFromUnitedProducts = new UserAccessIdSE("ImportFromUnitedProducts", 32619, ""); // #description[Обновить из НСИ 24...]
    public static readonly UserAccessIdSE B2BProductsCheck = new UserAccessIdSE("B2BProductsCheck", 32562, ""); // #description[Список соответствия для B2B]
    public static readonly UserAccessIdSE MTGroups = new UserAccessIdSE("MTGroups", 32618, "");
    public static readonly UserAccessIdSE SubstituteItemsGroups = new UserAccessIdSE("SubstituteItemsGroups", 32657, "");
    public static readonly UserAccessIdSE PartnersMT = new UserAccessIdSE("PartnersMT", 32617, "");
    public static readonly UserAccessIdSE Storages = new UserAccessIdSE("Storages", 32616, "");
    public static readonly UserAccessIdSE Partners = new UserAccessIdSE("Partners", 32615, "");
    public static readonly UserAccessIdSE PartGroups = new UserAccessIdSE("PartGroups", 32614, "");
    public static readonly UserAccessIdSE Segments = new UserAccessIdSE("Segments", 32613, "");
    public static readonly UserAccessIdSE GoodsBySegment = new UserAccessIdSE("GoodsBySegment", 32612, "");
    public static readonly UserAccessIdSE CashDesks = new UserAccessIdSE("CashDesks", 32611, "");
    public static readonly UserAccessIdSE CashierShift = new UserAccessIdSE("CashierShift", 32606, "");
    public static readonly UserAccessIdSE ElScalesAndTerminals = new UserAccessIdSE("ElScalesAndTerminals", 32610, "");
    public static readonly UserAccessIdSE AccountsInBank = new UserAccessIdSE("AccountsInBank", 32601, "");
    /// <summary>
    /// Units, price types and countries resume the run at 32609, 32608 and 32607, the codes
    /// CashierShift skipped over. Makers then continues at 32605.
    /// </summary>
    public static readonly UserAccessIdSE QntUnits = new UserAccessIdSE("QntUnits", 32609, "");
    public static readonly UserAccessIdSE PriceTypes = new UserAccessIdSE("PriceTypes", 32608, ""); // #description[Типы цен]
    public static readonly UserAccessIdSE Countries = new UserAccessIdSE("Countries", 32607, "");
    public static readonly UserAccessIdSE Makers = new UserAccessIdSE("Makers", 32605, "");
    public static readonly UserAccessIdSE PropertiesTypes = new UserAccessIdSE("PropertiesTypes", 32604, ""); // #description[Типы свойств]
    public static readonly UserAccessIdSE StandardComments = new UserAccessIdSE("StandardComments", 32603, "");
    public static readonly UserAccessIdSE DiscountGroups = new UserAccessIdSE("DiscountGroups", 32600, "");
    public static readonly UserAccessIdSE Discounts = new UserAccessIdSE("Discounts", 32600, ""); // #description[Скидки]
    /// <summary>
    /// BonusScale at 32599 and Employees at 32597 close the directory-element region. 32598 is not
    /// used in this region.
    /// </summary>
    public static readonly UserAccessIdSE BonusScale = new UserAccessIdSE("BonusScale", 32599, "");
    public static readonly UserAccessIdSE Employees = new UserAccessIdSE("Employees", 32597, "");
    #endregion

    #region Элементов таблиц справочников

    /// <summary>
    /// The directory-table identifiers take codes from 32596 down to 32583, with gaps. OrderMinMax
    /// at 32502 and PartnerAccountsInBank at 32500 sit well below the rest.
    /// </summary>
    public static readonly UserAccessIdSE MTQntUnits = new UserAccessIdSE("MTQntUnits", 32596, ""); // #description[Единицы измерения товара]
    public static readonly UserAccessIdSE MTBarCodes = new UserAccessIdSE("MTBarCodes", 32594, ""); // #description[Штрих-коды]
    public static readonly UserAccessIdSE MTPrices = new UserAccessIdSE("MTPrices", 32662, ""); // #description[Цены]
    public static readonly UserAccessIdSE OrderMinMax = new UserAccessIdSE("OrderMinMax", 32502, "");
    public static readonly UserAccessIdSE MTComplectsParts = new UserAccessIdSE("MTComplectsParts", 32591, ""); // #description[Комплекты и их компоненты]
    public static readonly UserAccessIdSE PartContracts = new UserAccessIdSE("PartContracts", 32587, ""); // #description[Договоры]
    public static readonly UserAccessIdSE MTComplects = new UserAccessIdSE("MTComplects", 32585, ""); // #description[Комплекты и их компоненты]
    public static readonly UserAccessIdSE PropertiesListsValues = new UserAccessIdSE("PropertiesListsValues", 32583, ""); // #description[Значения свойств]
    public static readonly UserAccessIdSE PartnerAccountsInBank = new UserAccessIdSE("PartnerAccountsInBank", 32500, ""); // #description[Расчетные счета]
    #endregion

    #region Для функций обработок -	

    /// <summary>
    /// The processing functions take codes in the high 32580s and 32590s, plus
    /// CBAImportExchangeRates at 32500. Going by the code values alone, the order is
    /// ImportBanksFromB2B 32593, DocumentLinkedList 32592, IBTransactions 32590,
    /// PaymentOrdersJournal 32588 and PurchaseOrdersDocsJournal 32579.
    /// </summary>
    public static readonly UserAccessIdSE IBImportTransactions = new UserAccessIdSE("IBImportTransactions", 32597, ""); // #description[Импортировать операции из в release того файла...]
    public static readonly UserAccessIdSE CBAImportExchangeRates = new UserAccessIdSE("CBAImportExchangeRates", 32500, ""); // #description[Загрузить курсы валют Центрального банка Армении]
    public static readonly UserAccessIdSE ImportBanksFromB2B = new UserAccessIdSE("ImportBanksFromB2B", 32593, ""); // #description[Импорт справочника банков с сайта B2B]
    public static readonly UserAccessIdSE DocumentLinkedList = new UserAccessIdSE("DocumentLinkedList", 32592, ""); // #description[Документ, связанные с текущим]
    public static readonly UserAccessIdSE PaymentOrdersJournal = new UserAccessIdSE("PaymentOrdersJournal", 32588, ""); // #description[Платежные поручения]
    public static readonly UserAccessIdSE IBTransactions = new UserAccessIdSE("IBTransactions", 32590, ""); // #description[Операции по расч.счету]
    public static readonly UserAccessIdSE PurchaseOrdersDocsJournal = new UserAccessIdSE("PurchaseOrdersDocsJournal", 32579, ""); // #description[Журнал заказов поставщику]
    #endregion

    /// <summary>
    /// DocumentsJournal and ChangeActualnessDate stand outside every region. Both pass 32589.
    /// </summary>
    public static readonly UserAccessIdSE DocumentsJournal = new UserAccessIdSE("DocumentsJournal", 32589, "");

    public static readonly UserAccessIdSE ChangeActualnessDate = new UserAccessIdSE("ChangeActualnessDate", 32589, "");

    /// <summary>
    /// The B2B document and product screens skip every other code from 32586 down to 32578, then
    /// take 32577 for the organization data entry.
    /// </summary>
    public static readonly UserAccessIdSE B2BDocuments = new UserAccessIdSE("B2BDocuments", 32586, "");
    public static readonly UserAccessIdSE B2BProducts = new UserAccessIdSE("B2BProducts", 32584, "");
    public static readonly UserAccessIdSE B2BInvoicesForPay = new UserAccessIdSE("B2BInvoicesForPay", 32582, "");
    public static readonly UserAccessIdSE B2BReceivedDocs = new UserAccessIdSE("B2BReceivedDocs", 32580, "");
    public static readonly UserAccessIdSE B2BSentDocs = new UserAccessIdSE("B2BSentDocs", 32578, "");
    public static readonly UserAccessIdSE B2BOrganizationData = new UserAccessIdSE("B2BOrganizationData", 32577, "");

    /// <summary>
    /// The bonus-card, online-bank and merchant statement entries take consecutive codes from 32576
    /// down to 32570. PublishSettings then steps back up to 32590, b2bReports takes 32569 and
    /// EMarkReceiptApp drops to 32498.
    /// </summary>
    public static readonly UserAccessIdSE DiscountServerBonusCards = new UserAccessIdSE("DiscountServerBonusCards", 32576, ""); // #description[Список карт бонусной системы]
    public static readonly UserAccessIdSE DiscountServerBonusTransactions = new UserAccessIdSE("DiscountServerBonusTransactions", 32575, ""); // #description[Список транзакций бонусной системы]
    public static readonly UserAccessIdSE DiscountServerBonusSumComparison = new UserAccessIdSE("DiscountServerBonusSumComparison", 32574, ""); // #description[Сравнение сумм начислено-списано]
    public static readonly UserAccessIdSE OnlineBankQuering = new UserAccessIdSE("OnlineBankQuering", 32573, ""); // #description[Запрос к банку]
    public static readonly UserAccessIdSE OnlineAccountStatement = new UserAccessIdSE("OnlineAccountStatement", 32572, ""); // #description[Мониторинг операций по расчетным счетам]
    public static readonly UserAccessIdSE OnlineAccountsRemains = new UserAccessIdSE("OnlineAccountsRemains", 32571, ""); // #description[Остатки на расчетных счетах]
    public static readonly UserAccessIdSE MerchantStatements = new UserAccessIdSE("MerchantStatements", 32570, ""); // #description[Справка-отчет]
    public static readonly UserAccessIdSE PublishSettings = new UserAccessIdSE("PublishSettings", 32590, ""); // #description[Настройка подключения...]
    public static readonly UserAccessIdSE b2bReports = new UserAccessIdSE("b2bReports", 32569, ""); // #description[B2B отчеты]
    public static readonly UserAccessIdSE EMarkReceiptApp = new UserAccessIdSE("EMarkReceiptApp", 32498, ""); // #description[Печать СИ]

    /// <summary>
    /// The analysis screens count down from 32568 to 32561 and leave out 32565. AnalysisDashBoard
    /// passes "AnalysisLAPTG" as its name string, not its own field name. A lookup by name must use
    /// that string as written.
    /// </summary>
    public static readonly UserAccessIdSE AnalysisDashBoard = new UserAccessIdSE("AnalysisLAPTG", 32568, "");
    public static readonly UserAccessIdSE SalesAnalysisDiagram = new UserAccessIdSE("SalesAnalysisDiagram", 32567, "");
    public static readonly UserAccessIdSE SalesAnalysisBestSellersReport = new UserAccessIdSE("SalesAnalysisBestSellersReport", 32566, "");
    public static readonly UserAccessIdSE AnalysisDebtorsCreditorsRems = new UserAccessIdSE("AnalysisDebtorsCreditorsRems", 32564, "");
    public static readonly UserAccessIdSE CashBankAnalysisReport = new UserAccessIdSE("CashBankAnalysisReport", 32563, "");
    public static readonly UserAccessIdSE GoodsABCAnalysisReport = new UserAccessIdSE("GoodsABCAnalysasisReport", 32562, "");
    public static readonly UserAccessIdSE PartnersABCAnalysisReport = new UserAccessIdSE("PartnersABCAnalysisReport", 32561, "");

    // Тестовые и отладочные формы
    public static readonly UserAccessIdSE DebugDialogTest = new UserAccessIdSE("DebugTestDialog", 32556, "");
    /// <summary>
    /// The debug forms count down one per line from 32556 (the line above) to 32548. Several pass a
    /// name string that differs from the field identifier: DebugDialogTest carries
    /// "DebugTestDialog", DebugReportTest "DebugTestrep", DebugCreateStoredProcedures
    /// "DebugGenStorProc" and DebugExportMetadata "DebugImpModelesEditor". Code that keys on the
    /// string sees those values, not the field names.
    /// </summary>
    public static readonly UserAccessIdSE DebugReportTest = new UserAccessIdSE("DebugTestrep", 32555, "");
    public static readonly UserAccessIdSE DebugCreateStoredProcedures = new UserAccessIdSE("DebugGenStorProc", 32554, "");
    public static readonly UserAccessIdSE DebugTransactionsControl = new UserAccessIdSE("DebugTransactionsControl", 32553, "");
    public static readonly UserAccessIdSE DebugFinalizeTracer = new UserAccessIdSE("DebugFinalizeTracer", 32552, "");
    public static readonly UserAccessIdSE DebugExportMetadata = new UserAccessIdSE("DebugImpModelesEditor", 32551, "");
    public static readonly UserAccessIdSE DebugAppTokenViewer = new UserAccessIdSE("DebugAppTokenViewer", 32550, "");
    public static readonly UserAccessIdSE DebugRunDiscountServerTests = new UserAccessIdSE("DebugRunDiscountServerTests", 32549, "");
    public static readonly UserAccessIdSE DebugNotificationTest = new UserAccessIdSE("DebugNotificationTest", 32548, "");

    //#description[Баланс системы и Архив]
    public static readonly UserAccessIdSE UserCashesAccess = new UserAccessIdSE("UserCashesAccess", 32725, "");
    /// <summary>
    /// The system and archive administration entries count down from UserCashesAccess at 32725 (the
    /// line above) toward 32689, mostly one code per line. Entries placed out of that order include
    /// Integrations 32710 before ApiKeys 32711, and MakeAssemblyFromExtensions 32690 before
    /// UserReportsDefinitions 32692 and UserRepTemplates 32691.
    /// </summary>
    public static readonly UserAccessIdSE UserStorageOptions = new UserAccessIdSE("UserStorageOptions", 32724, "");
    public static readonly UserAccessIdSE ImportDataFromASAccountantWindow = new UserAccessIdSE("ImportDataFromASAccountantWindow", 32723, "");
    public static readonly UserAccessIdSE DatabasesOperations = new UserAccessIdSE("DatabasesOperations", 32722, "");
    public static readonly UserAccessIdSE Currencies = new UserAccessIdSE("Currencies", 32721, ""); // #description[Список элементов}|Валюты]
    public static readonly UserAccessIdSE ExchangeRates = new UserAccessIdSE("ExchangeRates", 32720, ""); // #description[Список элементов}|Курсы валют]
    public static readonly UserAccessIdSE Banks = new UserAccessIdSE("Banks", 32719, ""); // #description[Список элементов}|Банки]
    public static readonly UserAccessIdSE DocLogs = new UserAccessIdSE("DocLogs", 32718, ""); // #description[Журнал]
    public static readonly UserAccessIdSE Templates = new UserAccessIdSE("Templates", 32717, ""); // #description[Список элементов}|Шаблоны форм печати]
    public static readonly UserAccessIdSE DatabaseLog = new UserAccessIdSE("DatabaseLog", 32716, ""); // #description[Список элементов}|Журнал баз данных]
    public static readonly UserAccessIdSE Databases = new UserAccessIdSE("Databases", 32715, ""); // #description[Список элементов}|Базы данных]
    public static readonly UserAccessIdSE DatabaseConnections = new UserAccessIdSE("DatabaseConnections", 32714, ""); // #description[Перечень именованных подключений]
    public static readonly UserAccessIdSE Users = new UserAccessIdSE("Users", 32713, ""); // #description[Список элементов}|Пользователи]
    public static readonly UserAccessIdSE RefreshServiceCaches = new UserAccessIdSE("RefreshServiceCaches", 32712, ""); // #description[Сброс серверного кеша]
    /// <summary>
    /// CPAClassifications leaves the administration run with 32660. The run picks up again at 32710
    /// on the next line.
    /// </summary>
    public static readonly UserAccessIdSE CPAClassifications = new UserAccessIdSE("CPAClassifications", 32660, ""); // #description[Классификации товаров ЦПА]
    public static readonly UserAccessIdSE Integrations = new UserAccessIdSE("Integrations", 32710, ""); // #description[Список элементов}|Интеграции]
    public static readonly UserAccessIdSE ApiKeys = new UserAccessIdSE("ApiKeys", 32711, ""); // #description[Список элементов}|API ключи]
    public static readonly UserAccessIdSE Backups = new UserAccessIdSE("Backups", 32709, ""); // #description[Список элементов}|Резервное копирование]
    public static readonly UserAccessIdSE CheckIntegrity = new UserAccessIdSE("CheckIntegrity", 32708, ""); // #description[Проверка целостности информации]
    public static readonly UserAccessIdSE Archive = new UserAccessIdSE("Archive", 32708, ""); // #description[Архив]
    public static readonly UserAccessIdSE ImportData = new UserAccessIdSE("ImportData", 32707, ""); // #description[Загрузка данных]
    public static readonly UserAccessIdSE ExportData = new UserAccessIdSE("ExportData", 32706, ""); // #description[Выгрузка данных]
    public static readonly UserAccessIdSE DirsLog = new UserAccessIdSE("DirsLog", 32705, ""); // #description[Список редактирования справочников]
    public static readonly UserAccessIdSE Extensions = new UserAccessIdSE("Extensions", 32704, ""); // #description[Список элементов}|Расширения]
    public static readonly UserAccessIdSE ImportExtensions = new UserAccessIdSE("ImportExtensions", 32703, ""); // #description[Загрузить расширения]
    public static readonly UserAccessIdSE DocumentsExtensions = new UserAccessIdSE("DocumentsExtensions", 32702, ""); // #description[Список элементов}|Настройки расширений документов]
    public static readonly UserAccessIdSE DirectoriesExtensions = new UserAccessIdSE("DirectoriesExtensions", 32701, ""); // #description[Расширения справочников]
    public static readonly UserAccessIdSE DataViewsExtensions = new UserAccessIdSE("DataViewsExtensions", 32700, ""); // #description[Список элементов}|Дополнительные настройки представлений данных]
    public static readonly UserAccessIdSE TreesDefinitions = new UserAccessIdSE("TreesDefinitions", 32699, ""); // #description[Список элементов}|Определения деревьев]
    public static readonly UserAccessIdSE UserScriptsDefinitions = new UserAccessIdSE("UserScriptsDefinitions", 32698, ""); // #description[Список элементов}|Вспомогательные функции]
    public static readonly UserAccessIdSE AWPDefinitions = new UserAccessIdSE("AWPDefinitions", 32697, ""); // #description[Список элементов}|Определения полей ввода и функций автозаполнения]
    public static readonly UserAccessIdSE ContextFunctionDefinitions = new UserAccessIdSE("ContextFunctionDefinitions", 32696, ""); // #description[Список элементов}|Определения функций в контекстном меню]
    public static readonly UserAccessIdSE UserResources = new UserAccessIdSE("UserResources", 32695, ""); // #description[Список элементов}|Ресурсы]
    public static readonly UserAccessIdSE DialogValueTemplates = new UserAccessIdSE("DialogValueTemplates", 32693, ""); // #description[Список элементов}|Шаблоны формирования параметров в произвольных диалоговых окнах]
    public static readonly UserAccessIdSE MakeAssemblyFromExtensions = new UserAccessIdSE("MakeAssemblyFromExtensions", 32690, ""); // #description[Перекомпилировать расширения]
    public static readonly UserAccessIdSE UserReportsDefinitions = new UserAccessIdSE("UserReportsDefinitions", 32692, ""); // #description[Список элементов}|Пользовательские отчеты]
    public static readonly UserAccessIdSE UserRepTemplates = new UserAccessIdSE("UserRepTemplates", 32691, ""); // #description[Список элементов}|Шаблоны построения отчетов]
    public static readonly UserAccessIdSE DebugCalls = new UserAccessIdSE("DebugCalls", 32689, ""); // #description[Отладка вызовов форм и функций сервера]
    /// <summary>
    /// OnlineLicenses at 32629 and DataViewLayouts at 32623 close the administration block. Both
    /// sit far below the 32690s used by the entries above them.
    /// </summary>
    public static readonly UserAccessIdSE OnlineLicenses = new UserAccessIdSE("OnlineLicenses", 32629, ""); // #description[Список элементов}|Лицензии]
    public static readonly UserAccessIdSE DataViewLayouts = new UserAccessIdSE("DataViewLayouts", 32623, ""); // #description[Макеты отображения данных]
    //#description[Сервис.Учета...]
    public static readonly UserAccessIdSE TaxService = new UserAccessIdSE("TaxService", 32690, "");
    /// <summary>
    /// With TaxService at 32690 on the line above, the tax-service block counts down one per line
    /// to 32680. Tax invoices and accounting documents each get a general entry plus separate codes
    /// for submitted, received, draft and cancelled lists. The two cancelled entries come last, at
    /// 32681 and 32680.
    /// </summary>
    public static readonly UserAccessIdSE TaxServiceTaxInvoices = new UserAccessIdSE("TaxServiceTaxInvoices", 32689, "");
    public static readonly UserAccessIdSE TaxServiceTaxInvoicesSubmitted = new UserAccessIdSE("TaxServiceTaxInvoicesSubmitted", 32688, "");
    public static readonly UserAccessIdSE TaxServiceTaxInvoicesReceived = new UserAccessIdSE("TaxServiceTaxInvoicesReceived", 32687, "");
    public static readonly UserAccessIdSE TaxServiceTaxInvoicesDraft = new UserAccessIdSE("TaxServiceTaxInvoicesDraft", 32686, "");
    public static readonly UserAccessIdSE TaxServiceAccDocs = new UserAccessIdSE("TaxServiceAccDocs", 32685, "");
    public static readonly UserAccessIdSE TaxServiceAccDocsSubmitted = new UserAccessIdSE("TaxServiceAccDocsSubmitted", 32684, "");
    public static readonly UserAccessIdSE TaxServiceAccDocsReceived = new UserAccessIdSE("TaxServiceAccDocsReceived", 32683, "");
    public static readonly UserAccessIdSE TaxServiceAccDocsDraft = new UserAccessIdSE("TaxServiceAccDocsDraft", 32682, "");
    public static readonly UserAccessIdSE TaxServiceTaxInvoicesCancelled = new UserAccessIdSE("TaxServiceTaxInvoicesCancelled", 32681, "");
    public static readonly UserAccessIdSE TaxServiceAccDocsCancelled = new UserAccessIdSE("TaxServiceAccDocsCancelled", 32680, "");

    // Тестовые и отладочные формы
    public static readonly UserAccessIdSE DebugChangeDBVersion = new UserAccessIdSE("DebugChangeDBVersion", 32553, "");
    /// <summary>
    /// Both closing debug entries are static readonly like every other field, so their references
    /// are fixed once type initialization has run the initializers in textual order. A new
    /// identifier is added the same way: another field with its own name string, a code within the
    /// short range and an empty third argument.
    /// </summary>
    public static readonly UserAccessIdSE DebugExpPrintSubstitutions = new UserAccessIdSE("DebugExpPrintSubstitutions", 32553, "");
}
