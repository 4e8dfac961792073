/*
 * Builds the full set of UserAccessIdSE smart-enum instances inside the type's static constructor,
 * one per static member it assigns. Each entry pairs a name string with a short value. Many
 * entries also carry a NavigationCommandRefObjectType, a short reference id cast from
 * DocumentTypeSE or DataProviderTypeSE, and a list of subsystem numbers. Document entries use
 * Navigator with DocumentTypeSE. Journal, report and directory entries use Directory with
 * DataProviderTypeSE. A final block sets SubsystemIds on entries built without the named argument,
 * so it must stay after those constructions.
 */
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.SmartEnums;
using Ardalis.SmartEnum;

namespace QuataVik.SME.Trade.Common.SmartEnums;

public partial class UserAccessIdSE : ASSmartEnum<UserAccessIdSE, short>
{
    /// <summary>
    /// C# runs this constructor once, before the first read of any static member or the first
    /// instance is made. Every assignment below is therefore in place before callers see any entry.
    /// If any construction here throws, the runtime reports TypeInitializationException, and every
    /// later use of the type fails the same way.
    /// </summary>
    static UserAccessIdSE()
    {
        // Value 0 is kept for this entry alone; every other entry in this list uses a value of at
        // least 7. The name string repeats the member name, as in every entry here; under
        // Ardalis.SmartEnum that string is what FromName matches on.
        None = new UserAccessIdSE("None", 0);

        // Общие подсистемы 
        PurchaseDocuments = new UserAccessIdSE("PurchaseDocuments", 7);
        // These plain entries pass only a name and a value. The navigation type, reference id and
        // subsystem list therefore take whatever defaults the constructor declares. In the 7 to 72
        // range, only b2bPublishWizard and DeletedDocumentsJournal receive subsystem numbers.
        PurchaseSubDocuments = new UserAccessIdSE("PurchaseSubDocuments", 8);
        PurchaseJournals = new UserAccessIdSE("PurchaseJournals", 9);
        PurchaseOperations = new UserAccessIdSE("PurchaseOperations", 10);
        PurchaseReports = new UserAccessIdSE("PurchaseReports", 11);
        PurchasePartnersReports = new UserAccessIdSE("PurchasePartnersReports", 12);
        PurchaseBonusReports = new UserAccessIdSE("PurchaseBonusReports", 13);
        PurchaseCashBankReports = new UserAccessIdSE("PurchaseCashBankReports", 14);
        PurchaseDirectories = new UserAccessIdSE("PurchaseDirectories", 15);
        PurchaseGoodsDirectories = new UserAccessIdSE("PurchaseGoodsDirectories", 16);
        PurchasePartnersDirectories = new UserAccessIdSE("PurchasePartnersDirectories", 17);
        PurchaseOtherDirectories = new UserAccessIdSE("PurchaseOtherDirectories", 18);
        SalesSubDocuments = new UserAccessIdSE("SalesSubDocuments", 19);
        SaleDocuments = new UserAccessIdSE("SaleDocuments", 20);
        SaleJournals = new UserAccessIdSE("SaleJournals", 21);
        SaleOperations = new UserAccessIdSE("SaleOperations", 22);
        SaleReports = new UserAccessIdSE("SaleReports", 23);
        SalesRetailReports = new UserAccessIdSE("SalesRetailReports", 24);
        SalesPartnersReports = new UserAccessIdSE("SalesPartnersReports", 25);
        SalesBonusReports = new UserAccessIdSE("SalesBonusReports", 26);
        SalesCashBankReports = new UserAccessIdSE("SalesCashBankReports", 27);
        SaleDirectories = new UserAccessIdSE("SaleDirectories", 28);
        SalesGoodsDirectories = new UserAccessIdSE("SalesGoodsDirectories", 29);
        SalesPartnersDirectories = new UserAccessIdSE("SalesPartnersDirectories", 30);
        SalesOtherDirectories = new UserAccessIdSE("SalesOtherDirectories", 31);
        // The point-of-sale entries take 61, 62 and 63, yet they are assigned between 31 and 32.
        // Declaration order here does not follow numeric order. Lookups by value go by the number,
        // not the position, so moving a line changes nothing, but changing a number does.
        PointOfSaleDocuments = new UserAccessIdSE("PointOfSaleDocuments", 61);
        PointOfSaleOperations = new UserAccessIdSE("PointOfSaleOperations", 62);
        PointOfSaleReports = new UserAccessIdSE("PointOfSaleReports", 63);
        // Numbering resumes at 32 after the 61 to 63 detour. It continues contiguously through 47
        // for the storage, cash/bank and analysis entries.
        StorageDocuments = new UserAccessIdSE("StorageDocuments", 32);
        StorageSubDocuments = new UserAccessIdSE("StorageSubDocuments", 33);
        StorageJournals = new UserAccessIdSE("StorageJournals", 34);
        StorageOperations = new UserAccessIdSE("StorageOperations", 35);
        StorageReports = new UserAccessIdSE("StorageReports", 36);
        StorageRetailReports = new UserAccessIdSE("StorageRetailReports", 37);
        StorageDirectories = new UserAccessIdSE("StorageDirectories", 38);
        StorageGoodsDirectories = new UserAccessIdSE("StorageGoodsDirectories", 39);
        CashBankDocuments = new UserAccessIdSE("CashBankDocuments", 40);
        CashBankJournals = new UserAccessIdSE("CashBankJournals", 41);
        CashBankOperations = new UserAccessIdSE("CashBankOperations", 42);
        CashBankReports = new UserAccessIdSE("CashBankReports", 43);
        CashBankPartnersReports = new UserAccessIdSE("CashBankPartnersReports", 44);
        CashBankDirectories = new UserAccessIdSE("CashBankDirectories", 45);
        CashBankPartnersDirectories = new UserAccessIdSE("CashBankPartnersDirectories", 46);
        AnalysisReports = new UserAccessIdSE("AnalysisReports", 47);
        // The b2b entries use 59 and 60, then jump to 66, 67 and 68. Values 61 to 63 belong to the
        // point-of-sale entries, and 65 to DatabaseLog further down. Any new number must avoid all
        // of these.
        b2bJournals = new UserAccessIdSE("b2bJournals", 59);
        b2bDirectories = new UserAccessIdSE("b2bDirectories", 60);
        b2bOperations = new UserAccessIdSE("b2bOperations", 66);
        b2bSynchronization = new UserAccessIdSE("b2bSynchronization", 67);
        // subsystemIds is passed by name, which C# allows while skipping the optional navigation
        // type and reference id before it. Those two keep their defaults, and only the subsystem
        // list is set.
        b2bPublishWizard = new UserAccessIdSE("b2bPublishWizard", 68, subsystemIds: [6]);

        // Эл. инвойсы
        eInvJournals = new UserAccessIdSE("eInvJournals", 69);
        // The eInv entries run contiguously from 69 to 72, directly after the b2b block's 68. None
        // of them passes a navigation type or subsystem numbers.
        eInvWriteOffJournals = new UserAccessIdSE("eInvWriteOffJournals", 70);
        eInvReceivedJournals = new UserAccessIdSE("eInvReceivedJournals", 71);
        eInvOperations = new UserAccessIdSE("eInvOperations", 72);

        // This is the first entry here to use the full form. It gives Directory with a
        // DataProviderTypeSE member as the reference id. The (short) cast means that member's
        // underlying value must fit in a short for the id to carry over unchanged.
        DeletedDocumentsJournal = new UserAccessIdSE(
            "DeletedDocumentsJournal",
            58,
            NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.DeletedDocumentsJournal,
            subsystemIds: [9]
        );


        // Документы
        MTIncome = new UserAccessIdSE("MTIncome", 130,
            NavigationCommandRefObjectType.Navigator, // Основной тип объекта навигации для команды открытия
            (short)DocumentTypeSE.MTIncome, // Вид документа/журнала
            subsystemIds: [1, 3] // Номера подсистем
        );
        // The entry's own value (156) and its reference id (the short form of
        // DocumentTypeSE.MTIncomeImport) are separate numbers. The first identifies the access
        // entry. The second points at a document type, and nothing here derives one from the
        // other.
        MTIncomeImport = new UserAccessIdSE("MTIncomeImport", 156, NavigationCommandRefObjectType.Navigator,
            (short)DocumentTypeSE.MTIncomeImport, subsystemIds: [1, 3]);
        MTIncomeRetail = new UserAccessIdSE("MTIncomeRetail", 157, NavigationCommandRefObjectType.Navigator,
            (short)DocumentTypeSE.MTIncomeRetail, subsystemIds: [1, 3]);
        // The reference is DocumentTypeSE.MTOverheadExp, not a member named like this entry. The
        // link between the two enums is written out by hand and is not matched by name. Renaming
        // either side does not update the other.
        MTOverheadExpenses = new UserAccessIdSE("MTOverheadExpenses", 131, NavigationCommandRefObjectType.Navigator,
            (short)DocumentTypeSE.MTOverheadExp, subsystemIds: [1]);
        ReturnToSupplier = new UserAccessIdSE("ReturnToSupplier", 132, NavigationCommandRefObjectType.Navigator,
            (short)DocumentTypeSE.MTReturnToSupplier, subsystemIds: [1]);

        // Sale passes no navigation type or reference id, unlike the document entries around it.
        // It carries only subsystem 7.
        Sale = new UserAccessIdSE("Sale", 399, subsystemIds: [7]);

        // MTBill lists two subsystem numbers, 2 and 7, so the one entry carries both. MTBillReturn
        // and ReturnFromCustomer use the same pair.
        MTBill = new UserAccessIdSE("MTBill", 155, NavigationCommandRefObjectType.Navigator,
            (short)DocumentTypeSE.MTBill, subsystemIds: [2, 7]);
        MTBillReturn = new UserAccessIdSE("MTBillReturn", 171, NavigationCommandRefObjectType.Navigator,
            (short)DocumentTypeSE.MTBillReturn, subsystemIds: [2, 7]);
        MTInvoice = new UserAccessIdSE("MTInvoice", 133, NavigationCommandRefObjectType.Navigator,
            (short)DocumentTypeSE.MTInvoice, subsystemIds: [2]);
        MTSaleRetail = new UserAccessIdSE("MTSaleRetail", 158, NavigationCommandRefObjectType.Navigator,
            (short)DocumentTypeSE.MTSaleRetail, subsystemIds: [2]);
        ReturnFromCustomer = new UserAccessIdSE("ReturnFromCustomer", 134, NavigationCommandRefObjectType.Navigator,
            (short)DocumentTypeSE.MTReturnFromCustomer, subsystemIds: [2, 7]);
        CashIn = new UserAccessIdSE("CashIn", 135, NavigationCommandRefObjectType.Navigator,
            (short)DocumentTypeSE.CashIn, subsystemIds: [2, 4]);
        // The cash and bank pairs are split by subsystem list. CashIn and BankIn carry [2, 4],
        // while CashOut, BankOut and PayOrd carry [1, 4]. All five share 4 and differ only in
        // their first number.
        CashOut = new UserAccessIdSE("CashOut", 136, NavigationCommandRefObjectType.Navigator,
            (short)DocumentTypeSE.CashOut, subsystemIds: [1, 4]);
        PayOrd = new UserAccessIdSE("PayOrd", 137, NavigationCommandRefObjectType.Navigator,
            (short)DocumentTypeSE.PayOrd, subsystemIds: [1, 4]);
        BankIn = new UserAccessIdSE("BankIn", 138, NavigationCommandRefObjectType.Navigator,
            (short)DocumentTypeSE.BankIn, subsystemIds: [2, 4]);
        BankOut = new UserAccessIdSE("BankOut", 139, NavigationCommandRefObjectType.Navigator,
            (short)DocumentTypeSE.BankOut, subsystemIds: [1, 4]);
        MTMove = new UserAccessIdSE("MTMove", 140, NavigationCommandRefObjectType.Navigator,
            (short)DocumentTypeSE.MTMove, subsystemIds: [3]);
        // The entry name and the referenced document type differ: MTInventory points at
        // DocumentTypeSE.MTStockTaking. MTInventoryRetail likewise points at MTStockTakingRetail.
        MTInventory = new UserAccessIdSE("MTInventory", 141, NavigationCommandRefObjectType.Navigator,
            (short)DocumentTypeSE.MTStockTaking, subsystemIds: [3]);
        MTInventoryRetail = new UserAccessIdSE("MTInventoryRetail", 159, NavigationCommandRefObjectType.Navigator,
            (short)DocumentTypeSE.MTStockTakingRetail, subsystemIds: [3]);
        MTRevaluationRetail = new UserAccessIdSE("MTRevaluationRetail", 160, NavigationCommandRefObjectType.Navigator,
            (short)DocumentTypeSE.MTRevaluationRetail, subsystemIds: [3]);
        MTExpense = new UserAccessIdSE("MTExpense", 142, NavigationCommandRefObjectType.Navigator,
            (short)DocumentTypeSE.MTExpense, subsystemIds: [3]);
        MTComplectation = new UserAccessIdSE("MTComplectation", 143, NavigationCommandRefObjectType.Navigator,
            (short)DocumentTypeSE.MTComplectation, subsystemIds: [3]);
        MTDeComplectation = new UserAccessIdSE("MTDeComplectation", 144, NavigationCommandRefObjectType.Navigator,
            (short)DocumentTypeSE.MTDeComplectation, subsystemIds: [3]);
        Revaluation = new UserAccessIdSE("Revaluation", 145, NavigationCommandRefObjectType.Navigator,
            (short)DocumentTypeSE.Revaluation, subsystemIds: [4]);
        // PartRemCorrect maps to DocumentTypeSE.PartnerRemCorrect, and the two entries after it
        // follow the same Partner-prefixed naming on the DocumentTypeSE side.
        PartRemCorrect = new UserAccessIdSE("PartRemCorrect", 146, NavigationCommandRefObjectType.Navigator,
            (short)DocumentTypeSE.PartnerRemCorrect, subsystemIds: [1, 2]);
        // The value 340 is declared before 339 (PartRemMove), and 344 (BonusGroupCorrect) follows.
        // Within this block, values again come in no numeric order.
        PartRemGroupCorrect = new UserAccessIdSE("PartRemGroupCorrect", 340, NavigationCommandRefObjectType.Navigator,
            (short)DocumentTypeSE.PartnerRemGroupCorrect, subsystemIds: [1, 2]);
        PartRemMove = new UserAccessIdSE("PartRemMove", 339, NavigationCommandRefObjectType.Navigator,
            (short)DocumentTypeSE.PartnerRemMove, subsystemIds: [1, 2]);
        BonusGroupCorrect = new UserAccessIdSE("BonusGroupCorrect", 344, NavigationCommandRefObjectType.Navigator,
            (short)DocumentTypeSE.BonusGroupCorrect, subsystemIds: [1, 2]);
        MTIncomeRem = new UserAccessIdSE("MTIncomeRem", 165, NavigationCommandRefObjectType.Navigator,
            (short)DocumentTypeSE.MTIncomeRem, subsystemIds: [1, 3]);
        PartnersGroupRevaluation = new UserAccessIdSE("PartnersGroupRevaluation", 331, NavigationCommandRefObjectType.Navigator,
            (short)DocumentTypeSE.PartnersGroupRevaluation, subsystemIds: [1, 2]);
        // BoughtServices refers to DocumentTypeSE.ReceivedService. Search for the reference id,
        // not the entry name, to find the matching document type.
        BoughtServices = new UserAccessIdSE("BoughtServices", 341, NavigationCommandRefObjectType.Navigator,
            (short)DocumentTypeSE.ReceivedService, subsystemIds: [1]);
        MTPurchaseOrder = new UserAccessIdSE("MTPurchaseOrder", 351, NavigationCommandRefObjectType.Navigator,
            (short)DocumentTypeSE.MTPurchaseOrder, subsystemIds: [1]);
        InvoiceForPay = new UserAccessIdSE("InvoiceForPay", 411, NavigationCommandRefObjectType.Navigator,
            (short)DocumentTypeSE.InvoiceForPay, subsystemIds: [2]);
        MTRevaluation = new UserAccessIdSE("MTRevaluation", 430, NavigationCommandRefObjectType.Navigator,
            (short)DocumentTypeSE.MTRevaluation, subsystemIds: [3]);
        // ReconciliationStatementDoc refers to DocumentTypeSE.Reconciliation. Its journal
        // counterpart, ReconciliationStatementsJournal, is a separate Directory entry with value
        // 426.
        ReconciliationStatementDoc = new UserAccessIdSE("ReconciliationStatementDoc", 419,
            NavigationCommandRefObjectType.Navigator, (short)DocumentTypeSE.Reconciliation, subsystemIds: [1, 3]);
        MTMoveOrder = new UserAccessIdSE("MTMoveOrder", 427, NavigationCommandRefObjectType.Navigator,
            (short)DocumentTypeSE.MTMoveOrder, subsystemIds: [3]);
        EMarkReceiptDoc = new UserAccessIdSE("EMarkReceiptDoc", 428, NavigationCommandRefObjectType.Navigator,
            (short)DocumentTypeSE.EMarkReceipt, subsystemIds: [2, 3]);
        MTMoveWithConfirmation = new UserAccessIdSE("MTMoveWithConfirmation", 429, NavigationCommandRefObjectType.Navigator,
            (short)DocumentTypeSE.MTMoveWithConfirmation, subsystemIds: [3]);

        // Target-typed new builds the type declared for the member on the left, which is otherwise
        // the same as writing new UserAccessIdSE. These operations pass only a name, a value and
        // subsystem numbers.
        AssignTaxInvNums = new("AssignTaxInvNums", 335, subsystemIds: [2, 8]);
        AssignAccDocInvNums = new("AssignAccDocInvNums", 333, subsystemIds: [3, 8]);
        // ImportTaxInvoice carries three subsystem numbers: 1, 3 and 8. AssignTaxInvNums and
        // AssignAccDocInvNums each pair 8 with one other number.
        ImportTaxInvoice = new("ImportTaxInvoice", 337, subsystemIds: [1, 3, 8]);
        ImportPurchaseOrders = new("ImportPurchaseOrders", 352, subsystemIds: [1]);
        PrintECRReport = new("PrintECRReport", 359, subsystemIds: [2]);
        // Each ECR action comes as a pair, one entry with subsystem 2 and a POS-suffixed twin with
        // 7. Examples are PrintECRReport 359 with PrintECRReportPOS 400, and SyncECR 405 with
        // SyncECRPOS 406.
        PrintECRReportPOS = new("PrintECRReportPOS", 400, subsystemIds: [7]);
        OpenCashierShift = new("OpenCashierShift", 404, subsystemIds: [2]);
        SyncECR = new("SyncECR", 405, subsystemIds: [2]);
        SyncECRPOS = new("SyncECRPOS", 406, subsystemIds: [7]);
        // CloseCashierShift needs no POS twin, because a single entry lists both 2 and 7.
        // OpenCashierShift (404) lists only 2.
        CloseCashierShift = new("CloseCashierShift", 401, subsystemIds: [2, 7]);
        ExportForElScalesAndTerminals = new("ExportForElScalesAndTerminals", 409, subsystemIds: [2]);
        ECRConfiguration = new("ECRConfiguration", 410, subsystemIds: [7]);

        // Журналы
        CashierShiftReport = new UserAccessIdSE("CashierShiftReport", 403, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.CashierShiftReport, subsystemIds: [2, 7]);

        // The journal entries switch to Directory and take their reference ids from
        // DataProviderTypeSE instead of DocumentTypeSE.
        PurchaseDocumentsJournal = new UserAccessIdSE("PurchaseDocumentsJournal", 320, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.PurchaseDocumentsJournal, subsystemIds: [1, 8]);
        SaleDocumentsJournal = new UserAccessIdSE("SaleDocumentsJournal", 321, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.SaleDocumentsJournal, subsystemIds: [2]);
        // TaxInvoicesJournal uses 167, far below the 318 to 360 values of its neighbours in this
        // block. The number range does not indicate which group an entry belongs to.
        TaxInvoicesJournal = new UserAccessIdSE("TaxInvoicesJournal", 167, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.TaxInvoicesDocumentsJournal, subsystemIds: [2, 8]);
        // WrittenOffInvoicesForPay points at
        // DataProviderTypeSE.SentInvoicesForPaymentDocumentsJournal. The names on the two sides
        // are not parallel.
        WrittenOffInvoicesForPay = new UserAccessIdSE("WrittenOffInvoicesForPay", 360, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.SentInvoicesForPaymentDocumentsJournal, subsystemIds: [2]);
        // The DataProviderTypeSE member is spelled ReconcilationStatementsDocumentsJournal. The
        // reference has to match that spelling exactly, while the entry name keeps its own
        // spelling.
        ReconciliationStatementsJournal = new UserAccessIdSE("ReconciliationStatementsJournal", 426,
            NavigationCommandRefObjectType.Directory, (short)DataProviderTypeSE.ReconcilationStatementsDocumentsJournal, subsystemIds: [1, 2]);
        ReceivedInvoicesJournal = new UserAccessIdSE("ReceivedInvoicesJournal", 336, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.ReceivedTaxInvoicesDocumentsJournal, subsystemIds: [1, 8]);
        WarehouseDocumentsJournal = new UserAccessIdSE("WarehouseDocumentsJournal", 322, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.WarehouseDocumentsJournal, subsystemIds: [1]);
        CashDocumentsJournal = new UserAccessIdSE("CashDocumentsJournal", 318, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.CashDocumentsJournal, subsystemIds: [4]);
        BankDocumentsJournal = new UserAccessIdSE("BankDocumentsJournal", 319, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.BankDocumentsJournal, subsystemIds: [4]);
        TransportationDocumentsJournal = new UserAccessIdSE("TransportationDocumentsJournal", 332,
            NavigationCommandRefObjectType.Directory, (short)DataProviderTypeSE.TransportationDocumentsJournal, subsystemIds: [3, 8]);
        ECRCheckDocumentsJournal = new UserAccessIdSE("ECRCheckDocumentsJournal", 334, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.ECRCheckDocumentsJournal, subsystemIds: [2]);
        // The name string LocalDBDocumnets matches the member name, while the reference is
        // DataProviderTypeSE.LocalDBDocuments. Editing the string would change the name that
        // FromName looks up, independently of the reference.
        LocalDBDocumnets = new UserAccessIdSE("LocalDBDocumnets", 519, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.LocalDBDocuments, subsystemIds: [2]);
        ECRReport = new UserAccessIdSE("ECRReport", 338, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.ECRReport, subsystemIds: [2]);
        ECRCheckDocumentsListJournal = new UserAccessIdSE("ECRCheckDocumentsListJournal", 356,
            NavigationCommandRefObjectType.Directory, (short)DataProviderTypeSE.ECRCheckDocumentsListJournal, subsystemIds: [2]);
        // EMarkReceipListJournal keeps the same spelling in the entry name, the name string and
        // the DataProviderTypeSE member, so all three move together.
        EMarkReceipListJournal = new UserAccessIdSE("EMarkReceipListJournal", 458,
            NavigationCommandRefObjectType.Directory, (short)DataProviderTypeSE.EMarkReceipListJournal, subsystemIds: [2, 3]);

        // Аналитика
        GoodsStockTakingRep = new UserAccessIdSE("GoodsStockTakingRep", 510, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.GoodsStockTakingRep, subsystemIds: [3]);

        // Отчеты
        MatRepAvailabilityTreeView = new UserAccessIdSE("MatRepAvailabilityTreeView", 100,
            NavigationCommandRefObjectType.Directory, (short)DataProviderTypeSE.MatRepAvailabilityTreeView, subsystemIds: [1, 2, 3]);
        // The MatRep availability, turnover, operations and TAccount reports take the contiguous
        // values 100 to 104. Each carries the same three subsystem numbers: 1, 2 and 3.
        MatRepAvailability = new UserAccessIdSE("MatRepAvailability", 101, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.MatRepAvailability, subsystemIds: [1, 2, 3]);
        // MatRepTurnOver refers to DataProviderTypeSE.GoodsTurnOver, and MatRepOperationsJournal
        // refers to GoodsRepOperations. Neither reference shares the entry's name.
        MatRepTurnOver = new UserAccessIdSE("MatRepTurnOver", 102, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.GoodsTurnOver, subsystemIds: [1, 2, 3]);
        MatRepOperationsJournal = new UserAccessIdSE("MatRepOperationsJournal", 103,
            NavigationCommandRefObjectType.Directory, (short)DataProviderTypeSE.GoodsRepOperations, subsystemIds: [1, 2, 3]);
        MatRepTAccount = new UserAccessIdSE("MatRepTAccount", 104, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.MatRepTAccount, subsystemIds: [1, 2, 3]);
        MTPriceList = new UserAccessIdSE("MTPriceList", 166, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.MTPriceList, subsystemIds: [1, 2]);
        // PartRemains uses 500, while its neighbours PartTurnOver, PartOpJournal and PartRepCard
        // use 106, 107 and 154. The Remains and TAccount reports for cash and bank also sit in the
        // 500s.
        PartRemains = new UserAccessIdSE("PartRemains", 500, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.PartRemains, subsystemIds: [1, 2, 4]);
        PartTurnOver = new UserAccessIdSE("PartTurnOver", 106, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.PartnersTurnOver, subsystemIds: [1, 2, 4]);
        PartOpJournal = new UserAccessIdSE("PartOpJournal", 107, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.PartOpJournal, subsystemIds: [1, 2, 4]);
        PartRepCard = new UserAccessIdSE("PartRepCard", 154, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.PartRepCard, subsystemIds: [1, 2, 4]);
        // The bonus reports take the contiguous values 346 to 349. They carry [1, 2] instead of
        // the [1, 2, 4] used by the partner, cash and bank reports.
        BonusRemains = new UserAccessIdSE("BonusRemains", 346, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.BonusRemains, subsystemIds: [1, 2]);
        BonusTurnOver = new UserAccessIdSE("BonusTurnOver", 347, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.BonusTurnOver, subsystemIds: [1, 2]);
        BonusOpJournal = new UserAccessIdSE("BonusOpJournal", 348, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.BonusOpJournal, subsystemIds: [1, 2]);
        BonusTAccount = new UserAccessIdSE("BonusTAccount", 349, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.BonusTAccount, subsystemIds: [1, 2]);
        // The cash and bank values interleave. CashRemains is 501 and BankRemains 502, while
        // CashDeskTAccount is 503 and BankTAccount 504. The turnover and operation journals keep
        // the older 108 to 111 values.
        CashRemains = new UserAccessIdSE("CashRemains", 501, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.CashRemains, subsystemIds: [1, 2, 4]);
        CashTurnOver = new UserAccessIdSE("CashTurnOver", 108, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.CashTurnOver, subsystemIds: [1, 2, 4]);
        CashOpJournal = new UserAccessIdSE("CashOpJournal", 109, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.CashOperations, subsystemIds: [1, 2, 4]);
        CashDeskTAccount = new UserAccessIdSE("CashDeskTAccount", 503, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.CashDeskTAccount, subsystemIds: [1, 2, 4]);
        BankRemains = new UserAccessIdSE("BankRemains", 502, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.BankRemains, subsystemIds: [1, 2, 4]);
        BankTurnOver = new UserAccessIdSE("BankTurnOver", 110, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.BankTurnOver, subsystemIds: [1, 2, 4]);
        BankOpJournal = new UserAccessIdSE("BankOpJournal", 111, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.BankOperations, subsystemIds: [1, 2, 4]);
        BankTAccount = new UserAccessIdSE("BankTAccount", 504, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.BankTAccount, subsystemIds: [1, 2, 4]);

        // The sales analysis and average reports carry only subsystem 2. The retail availability,
        // turnover and operations reports after them add 3.
        MatRepSalesAnalysis = new UserAccessIdSE("MatRepSalesAnalysis", 105, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.MatRepSalesAnalysis, subsystemIds: [2]);
        MatRepSalesAverage = new UserAccessIdSE("MatRepSalesAverage", 408, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.MatRepSalesAverage, subsystemIds: [2]);
        MatRepAvailabilityRetail = new UserAccessIdSE("MatRepAvailabilityRetail", 162,
            NavigationCommandRefObjectType.Directory, (short)DataProviderTypeSE.MatRepAvailabilityRetail, subsystemIds: [2, 3]);
        MatRepTurnOverRetail = new UserAccessIdSE("MatRepTurnOverRetail", 163, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.MatRepTurnOverRetail, subsystemIds: [2, 3]);
        MatRepOperationsRetail = new UserAccessIdSE("MatRepOperationsRetail", 164, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.MatRepOperationsRetail, subsystemIds: [2, 3]);
        // GoodsCostCalculation and ReceivedServicesJournal carry only subsystem 1.
        // DiscountLogsJournal carries only 2.
        GoodsCostCalculation = new UserAccessIdSE("GoodsCostCalculation", 508, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.GoodsCostCalculation, subsystemIds: [1]);
        ReceivedServicesJournal = new UserAccessIdSE("ReceivedServicesJournal", 342, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.ReceivedServicesJournal, subsystemIds: [1]);
        DiscountLogsJournal = new UserAccessIdSE("DiscountLogsJournal", 450, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.DiscountLogsJournal, subsystemIds: [2]);

        // Справочники
        Goods = new UserAccessIdSE("Goods", 112, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.Goods, subsystemIds: [1, 2, 3]);
        // ImportFromUnitedProducts refers to DataProviderTypeSE.b2bUnitedProducts, a
        // lowercase-prefixed member. The entry gets Directory navigation like the catalogue
        // entries around it.
        ImportFromUnitedProducts = new UserAccessIdSE("ImportFromUnitedProducts", 446, NavigationCommandRefObjectType.Directory, 
            (short)DataProviderTypeSE.b2bUnitedProducts , subsystemIds: [1, 2, 3]);
        B2BProductsCheck = new UserAccessIdSE("B2BProductsCheck", 479, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.B2BProductsCheck, subsystemIds: [1, 2, 3]);
        MTGroups = new UserAccessIdSE("MTGroups", 113, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.MTGroups, subsystemIds: [1, 2, 3]);
        SubstituteItemsGroups = new UserAccessIdSE("SubstituteItemsGroups", 170, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.SubstituteItemsGroups, subsystemIds: [1, 2, 3]);
        PartnersMT = new UserAccessIdSE("PartnersMT", 507, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.PartnersMT, subsystemIds: [1, 2, 3]);
        Storages = new UserAccessIdSE("Storages", 114, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.Storages, subsystemIds: [1, 3]);
        Partners = new UserAccessIdSE("Partners", 117, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.Partners, subsystemIds: [1, 2, 4]);
        PartGroups = new UserAccessIdSE("PartGroups", 118, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.PartGroups, subsystemIds: [1, 2, 4]);
        Segments = new UserAccessIdSE("Segments", 511, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.Segments, subsystemIds: [2]);
        GoodsBySegment = new UserAccessIdSE("GoodsBySegment", 512, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.GoodsBySegment, subsystemIds: [2]);
        // CashDesks carries four subsystem numbers, 1, 2, 4 and 7, the longest list in this
        // constructor. It is the only directory entry here that includes 7.
        CashDesks = new UserAccessIdSE("CashDesks", 119, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.CashDesks, subsystemIds: [1, 2, 4, 7]);
        CashierShift = new UserAccessIdSE("CashierShift", 436, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.CashierShift, subsystemIds: [2, 4]);
        ElScalesAndTerminals = new UserAccessIdSE("ElScalesAndTerminals", 407, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.ElScalesAndTerminals, subsystemIds: [2]);
        AccountsInBank = new UserAccessIdSE("AccountsInBank", 122, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.AccountsInBank, subsystemIds: [1, 2, 4]);
        QntUnits = new UserAccessIdSE("QntUnits", 115, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.QntUnits, subsystemIds: [1, 3]);
        PriceTypes = new UserAccessIdSE("PriceTypes", 116, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.PriceTypes, subsystemIds: [1, 2]);
        Countries = new UserAccessIdSE("Countries", 123, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.Countries, subsystemIds: [1, 3]);
        // Makers refers to DataProviderTypeSE.Producers. As elsewhere, the reference member has to
        // be looked up and is not inferred from the entry name.
        Makers = new UserAccessIdSE("Makers", 124, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.Producers, subsystemIds: [1, 3]);
        PropertiesTypes = new UserAccessIdSE("PropertiesTypes", 125, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.PropertiesTypes, subsystemIds: [1, 3]);
        StandardComments = new UserAccessIdSE("StandardComments", 128, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.StandardComments, subsystemIds: [1, 3, 4]);
        DiscountGroups = new UserAccessIdSE("DiscountGroups", 448, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.DiscountGroups, subsystemIds: [2]);
        Discounts = new UserAccessIdSE("Discounts", 449, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.Discounts, subsystemIds: [2]);
        BonusScale = new UserAccessIdSE("BonusScale", 345, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.BonusScale, subsystemIds: [2]);
        Employees = new UserAccessIdSE("Employees", 127, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.Employees, subsystemIds: [2]);
        MTQntUnits = new UserAccessIdSE("MTQntUnits", 147, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.MTQntUnits, subsystemIds: [1, 2, 3]);
        MTBarCodes = new UserAccessIdSE("MTBarCodes", 343, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.MTBarCodes, subsystemIds: [1, 2, 3]);
        MTPrices = new UserAccessIdSE("MTPrices", 148, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.MTPrices, subsystemIds: [1, 2]);
        OrderMinMax = new UserAccessIdSE("OrderMinMax", 513, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.OrderMinMax, subsystemIds: [1, 3]);
        MTComplectsParts = new UserAccessIdSE("MTComplectsParts", 150, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.MTComplectsParts, subsystemIds: [1, 2, 3]);
        PartContracts = new UserAccessIdSE("PartContracts", 151, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.PartContracts, subsystemIds: [1, 2, 4]);
        MTComplects = new UserAccessIdSE("MTComplects", 305, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.MTComplects, subsystemIds: [1, 2, 3]);
        PropertiesListsValues = new UserAccessIdSE("PropertiesListsValues", 329, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.PropertiesListsValues, subsystemIds: [1, 3]);
        PartnerAccountsInBank = new UserAccessIdSE("PartnerAccountsInBank", 265, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.PartnerAccountsInBank, subsystemIds: [1, 2, 4]);

        // These three import actions have no navigation target and carry only subsystem 4.
        IBImportTransactions = new UserAccessIdSE("IBImportTransactions", 257, subsystemIds: [4]);
        CBAImportExchangeRates = new UserAccessIdSE("CBAImportExchangeRates", 316, subsystemIds: [4]);
        ImportBanksFromB2B = new UserAccessIdSE("ImportBanksFromB2B", 434, subsystemIds: [4]);

        // Документы
        DocumentLinkedList = new UserAccessIdSE("DocumentLinkedList", 514);
        // PaymentOrdersJournal and IBTransactions carry only subsystem 4, matching the cash/bank
        // document entries above.
        PaymentOrdersJournal = new UserAccessIdSE("PaymentOrdersJournal", 309, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.PaymentOrdersJournal, subsystemIds: [4]);
        IBTransactions = new UserAccessIdSE("IBTransactions", 315, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.IBTransactions, subsystemIds: [4]);
        PurchaseOrdersDocsJournal = new UserAccessIdSE("PurchaseOrdersDocsJournal", 350, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.PurchaseOrdersDocumentsJournal, subsystemIds: [1]);
        // DocumentsJournal (129) refers to DataProviderTypeSE.AllDocumentsJournal and lists only
        // subsystem 1.
        DocumentsJournal = new UserAccessIdSE("DocumentsJournal", 129, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.AllDocumentsJournal, subsystemIds: [1]);
        // ChangeActualnessDate uses 97 and subsystem 9, with no navigation target.
        ChangeActualnessDate = new UserAccessIdSE("ChangeActualnessDate", 97, subsystemIds: [9]);
        // B2BDocuments and B2BInvoicesForPay get no subsystem list, while the B2B entries around
        // them pass [6]. Nothing later in this constructor assigns SubsystemIds to either of them.
        B2BDocuments = new UserAccessIdSE("B2BDocuments", 353);
        B2BProducts = new UserAccessIdSE("B2BProducts", 354, subsystemIds: [6]);
        B2BInvoicesForPay = new UserAccessIdSE("B2BInvoicesForPay", 412);
        B2BReceivedDocs = new UserAccessIdSE("B2BReceivedDocs", 355, subsystemIds: [6]);
        B2BSentDocs = new UserAccessIdSE("B2BSentDocs", 358, subsystemIds: [6]);
        B2BOrganizationData = new UserAccessIdSE("B2BOrganizationData", 443, subsystemIds: [6]);

        // This entry keeps the same argument shape as its neighbours, only split across lines. It
        // has Directory navigation, a DataProviderTypeSE reference and subsystem 2.
        DiscountServerBonusCards =
            new UserAccessIdSE("DiscountServerBonusCards", 439, NavigationCommandRefObjectType.Directory,
                (short)DataProviderTypeSE.DiscountServerBonusCards, subsystemIds: [2]);
        DiscountServerBonusTransactions = new UserAccessIdSE("DiscountServerBonusTransactions", 440,
            NavigationCommandRefObjectType.Directory, (short)DataProviderTypeSE.DiscountServerBonusTransactions, subsystemIds: [2]);
        // DiscountServerBonusSumComparison (442) refers to DataProviderTypeSE.BonusSumsComparison.
        // Its value sits after 439 and 440, and 441 goes to b2bReports further down.
        DiscountServerBonusSumComparison = new UserAccessIdSE("DiscountServerBonusSumComparison", 442,
            NavigationCommandRefObjectType.Directory, (short)DataProviderTypeSE.BonusSumsComparison, subsystemIds: [2]);

        // OnlineBankQuering and OnlineAccountStatement have no navigation target.
        // OnlineAccountsRemains and MerchantStatements point at IB-prefixed DataProviderTypeSE
        // members. All four carry subsystem 4.
        OnlineBankQuering = new UserAccessIdSE("OnlineBankQuering", 431, subsystemIds: [4]);
        OnlineAccountStatement = new UserAccessIdSE("OnlineAccountStatement", 432, subsystemIds: [4]);
        OnlineAccountsRemains = new UserAccessIdSE("OnlineAccountsRemains", 433, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.IBBankAccountsRemains, subsystemIds: [4]);
        MerchantStatements = new UserAccessIdSE("MerchantStatements", 517, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.IBMerchantStatements, subsystemIds: [4]);
        // PublishSettings and EMarkReceiptApp carry subsystem 9, while b2bReports between them
        // carries 6.
        PublishSettings = new UserAccessIdSE("PublishSettings", 456, subsystemIds: [9]);
        b2bReports = new UserAccessIdSE("b2bReports", 441, subsystemIds: [6]);
        EMarkReceiptApp = new UserAccessIdSE("EMarkReceiptApp", 457, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.EMarkReceiptApp, subsystemIds: [9]);

        // The analysis entries from 382 to 386, 397 and 398 all carry subsystem 5.
        // AnalysisDashBoard and AnalysisDebtorsCreditorsRems have no navigation target, and the
        // others open DataProviderTypeSE reports.
        AnalysisDashBoard = new UserAccessIdSE("AnalysisDashBoard", 382, subsystemIds: [5]);
        SalesAnalysisDiagram = new UserAccessIdSE("SalesAnalysisDiagram", 383, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.SalesAnalysisReport, subsystemIds: [5]);
        SalesAnalysisBestSellersReport = new UserAccessIdSE("SalesAnalysisBestSellersReport", 384, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.BestSellersReport, subsystemIds: [5]);
        AnalysisDebtorsCreditorsRems = new UserAccessIdSE("AnalysisDebtorsCreditorsRems", 385, subsystemIds: [5]);
        CashBankAnalysisReport = new UserAccessIdSE("CashBankAnalysisReport", 386, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.CashBankAnalysisReport, subsystemIds: [5]);
        GoodsABCAnalysisReport = new UserAccessIdSE("GoodsABCAnalysisReport", 397, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.GoodsABCAnalysisReport, subsystemIds: [5]);
        PartnersABCAnalysisReport = new UserAccessIdSE("PartnersABCAnalysisReport", 398, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.PartnersABCAnalysisReport, subsystemIds: [5]);

        // These Debug entries pass no subsystem numbers and get none in the final block.
        // DebugChangeDBVersion and DebugExpPrintSubstitutions, further down, do get [9] there.
        DebugDialogTest = new UserAccessIdSE("DebugDialogTest", 388);
        DebugReportTest = new UserAccessIdSE("DebugReportTest", 389);
        DebugCreateStoredProcedures = new UserAccessIdSE("DebugCreateStoredProcedures", 390);
        DebugTransactionsControl = new UserAccessIdSE("DebugTransactionsControl", 391);
        DebugFinalizeTracer = new UserAccessIdSE("DebugFinalizeTracer", 393);
        DebugExportMetadata = new UserAccessIdSE("DebugExportMetadata", 396);
        DebugAppTokenViewer = new UserAccessIdSE("DebugAppTokenViewer", 437);
        DebugRunDiscountServerTests = new UserAccessIdSE("DebugRunDiscountServerTests", 438);
        DebugNotificationTest = new UserAccessIdSE("DebugNotificationTest", 518);

        // UserCashesAccess (515) and UserStorageOptions (516) carry only a name and a value. The
        // final block leaves them unchanged.
        UserCashesAccess = new UserAccessIdSE("UserCashesAccess", 515);
        UserStorageOptions = new UserAccessIdSE("UserStorageOptions", 516);

        // ImportDataFromASAccountantWindow takes 57, next to the 48 to 56 entries further down,
        // and passes subsystem 9 directly.
        ImportDataFromASAccountantWindow = new UserAccessIdSE("ImportDataFromASAccountantWindow", 57, subsystemIds: [9]);
        DatabasesOperations = new UserAccessIdSE("DatabasesOperations", 520, subsystemIds: [9]);
        // Common
        Currencies = new UserAccessIdSE("Currencies", 126, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.Currencies);
        // Entries from Currencies onward pass no subsystemIds in their constructors. Their
        // subsystem numbers, where they have any, come from the assignments at the end of this
        // constructor.
        ExchangeRates = new UserAccessIdSE("ExchangeRates", 121, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.ExchangeRates);
        Banks = new UserAccessIdSE("Banks", 120, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.Banks);
        DocLogs = new UserAccessIdSE("DocLogs", 357, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.DocsLog);
        Templates = new UserAccessIdSE("Templates", 51, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.Templates);
        DatabaseLog = new UserAccessIdSE("DatabaseLog", 65, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.DatabaseLog);
        Databases = new UserAccessIdSE("Databases", 50, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.Databases);
        DatabaseConnections = new UserAccessIdSE("DatabaseConnections", 53, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.DatabaseConnections);
        Users = new UserAccessIdSE("Users", 48, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.Users);
        // RefreshServiceCaches starts the 1000-plus values. It has no navigation target and gets
        // [9] later.
        RefreshServiceCaches = new UserAccessIdSE("RefreshServiceCaches", 1000);
        // CPAClassifications is created with Directory navigation. It later receives [2, 3], the
        // only Common entry whose list is not [1, 2, 4], [8] or [9].
        CPAClassifications = new UserAccessIdSE("CPAClassifications", 509,  NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.CPAClassifications);
        // Integrations (1001) and ApiKeys (1002) are not in the final SubsystemIds block. Both
        // keep whatever subsystem list the constructor default leaves.
        Integrations = new UserAccessIdSE("Integrations", 1001);
        ApiKeys = new UserAccessIdSE("ApiKeys", 1002, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.ApiKeys);
        Backups = new UserAccessIdSE("Backups", 49, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.Backups);
        // CheckIntegrity, Archive, ImportData and ExportData take 52, 54, 55 and 56. The value 53
        // is taken by DatabaseConnections above.
        CheckIntegrity = new UserAccessIdSE("CheckIntegrity", 52);
        Archive = new UserAccessIdSE("Archive", 54);
        ImportData = new UserAccessIdSE("ImportData", 55);
        ExportData = new UserAccessIdSE("ExportData", 56);
        DirsLog = new UserAccessIdSE("DirsLog", 453, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.DirsLog);
        Extensions = new UserAccessIdSE("Extensions", 420);
        ImportExtensions = new UserAccessIdSE("ImportExtensions", 421);
        DocumentsExtensions = new UserAccessIdSE("DocumentsExtensions", 422, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.DocumentExtensions);
        // DirectoriesExtensions uses 1005, while its sibling extension entries use 422 to 424. It
        // is also absent from the final block, unlike DocumentsExtensions and DataViewsExtensions.
        DirectoriesExtensions = new UserAccessIdSE("DirectoriesExtensions", 1005, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.DirectoryExtensions);
        DataViewsExtensions = new UserAccessIdSE("DataViewsExtensions", 423, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.DataViewDefinitions);
        // TreesDefinitions refers to DataProviderTypeSE.Trees. UserScriptsDefinitions refers to
        // the like-named member.
        TreesDefinitions = new UserAccessIdSE("TreesDefinitions", 424, NavigationCommandRefObjectType.Directory,
           (short)DataProviderTypeSE.Trees);
        UserScriptsDefinitions = new UserAccessIdSE("UserScriptsDefinitions", 435, NavigationCommandRefObjectType.Directory,
           (short)DataProviderTypeSE.UserScriptsDefinitions);
        AWPDefinitions = new UserAccessIdSE("AWPDefinitions", 454, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.AWPDefinitions);
        // ContextFunctionDefinitions (1007) is declared before UserResources (1006). Only the
        // former gets [9] in the final block, and UserResources and DialogValueTemplates get none.
        ContextFunctionDefinitions = new UserAccessIdSE("ContextFunctionDefinitions", 1007, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.ContextFunctionDefinitions);
        UserResources = new UserAccessIdSE("UserResources", 1006, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.UserResources);
        DialogValueTemplates = new UserAccessIdSE("DialogValueTemplates", 463, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.DialogValueTemplates);
        // MakeAssemblyFromExtensions, UserReportsDefinitions and UserRepTemplates have no
        // navigation target. They receive [9] only through the final block.
        MakeAssemblyFromExtensions = new UserAccessIdSE("MakeAssemblyFromExtensions", 425);
        UserReportsDefinitions = new UserAccessIdSE("UserReportsDefinitions", 444);
        UserRepTemplates = new UserAccessIdSE("UserRepTemplates", 445);
        // DebugCalls (460) is the one Debug-prefixed entry in this Common group that the final
        // block assigns [9]. The Debug entries near 401 stay without a list.
        DebugCalls = new UserAccessIdSE("DebugCalls", 460);
        OnlineLicenses = new UserAccessIdSE("OnlineLicenses", 451, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.OnlineLicenses);
        DataViewLayouts = new UserAccessIdSE("DataViewLayouts", 452, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.DataViewLayouts);
        // TaxService and TaxServiceTaxInvoices (466, 467) are plain entries. The Submitted,
        // Received and Draft entries (468 to 470) open DataProviderTypeSE views. All five receive
        // [8] at the end.
        TaxService = new UserAccessIdSE("TaxService", 466);
        TaxServiceTaxInvoices = new UserAccessIdSE("TaxServiceTaxInvoices", 467);
        TaxServiceTaxInvoicesSubmitted = new UserAccessIdSE("TaxServiceTaxInvoicesSubmitted", 468, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.TaxServiceTaxInvoicesSubmitted);
        TaxServiceTaxInvoicesReceived = new UserAccessIdSE("TaxServiceTaxInvoicesReceived", 469, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.TaxServiceTaxInvoicesReceived);
        TaxServiceTaxInvoicesDraft = new UserAccessIdSE("TaxServiceTaxInvoicesDraft", 470, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.TaxServiceTaxInvoicesDraft);
        // TaxServiceAccDocs follows the same layout at 475, with Directory views at 476 to 478.
        TaxServiceAccDocs = new UserAccessIdSE("TaxServiceAccDocs", 475);
        TaxServiceAccDocsSubmitted = new UserAccessIdSE("TaxServiceAccDocsSubmitted", 476, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.TaxServiceAccDocsSubmitted);
        TaxServiceAccDocsReceived = new UserAccessIdSE("TaxServiceAccDocsReceived", 477, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.TaxServiceAccDocsReceived);
        TaxServiceAccDocsDraft = new UserAccessIdSE("TaxServiceAccDocsDraft", 478, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.TaxServiceAccDocsDraft);
        // The Cancelled views use 1003 and 1004, not values next to their siblings. Unlike the
        // other TaxService entries, they do not appear in the final block.
        TaxServiceTaxInvoicesCancelled = new UserAccessIdSE("TaxServiceTaxInvoicesCancelled", 1003, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.TaxServiceTaxInvoicesCancelled);
        TaxServiceAccDocsCancelled = new UserAccessIdSE("TaxServiceAccDocsCancelled", 1004, NavigationCommandRefObjectType.Directory,
            (short)DataProviderTypeSE.TaxServiceAccDocsCancelled);

        // The two remaining Debug entries are declared with 395 before 394. Both get [9] in the
        // block below.
        DebugChangeDBVersion = new UserAccessIdSE("DebugChangeDBVersion", 395);
        DebugExpPrintSubstitutions = new UserAccessIdSE("DebugExpPrintSubstitutions", 394);

        // Setting the property here replaces whatever list the constructor stored for an entry
        // built without subsystemIds. Each line reads a member assigned above, so moving this
        // block before those constructions would dereference null.
        Currencies.SubsystemIds = [1, 2, 4];
        ExchangeRates.SubsystemIds = [1, 2, 4];
        Banks.SubsystemIds = [1, 2, 4];
        // DocLogs through DataViewLayouts mostly receive [9]. The exceptions are
        // CPAClassifications and the TaxService group. Extension entries omitted from this block,
        // such as DirectoriesExtensions, keep the constructor default.
        DocLogs.SubsystemIds = [9];
        Templates.SubsystemIds = [9];
        DatabaseLog.SubsystemIds = [9];
        Databases.SubsystemIds = [9];
        DatabaseConnections.SubsystemIds = [9];
        Users.SubsystemIds = [9];
        RefreshServiceCaches.SubsystemIds = [9];
        // CPAClassifications receives [2, 3], the only two-number list in this block. Currencies,
        // ExchangeRates and Banks above receive [1, 2, 4].
        CPAClassifications.SubsystemIds = [2, 3];
        Backups.SubsystemIds = [9];
        CheckIntegrity.SubsystemIds = [9];
        Archive.SubsystemIds = [9];
        ImportData.SubsystemIds = [9];
        ExportData.SubsystemIds = [9];
        DirsLog.SubsystemIds = [9];
        Extensions.SubsystemIds = [9];
        ImportExtensions.SubsystemIds = [9];
        DocumentsExtensions.SubsystemIds = [9];
        DataViewsExtensions.SubsystemIds = [9];
        TreesDefinitions.SubsystemIds = [9];
        UserScriptsDefinitions.SubsystemIds = [9];
        AWPDefinitions.SubsystemIds = [9];
        ContextFunctionDefinitions.SubsystemIds = [9];
        MakeAssemblyFromExtensions.SubsystemIds = [9];
        UserReportsDefinitions.SubsystemIds = [9];
        UserRepTemplates.SubsystemIds = [9];
        DebugCalls.SubsystemIds = [9];
        OnlineLicenses.SubsystemIds = [9];
        DataViewLayouts.SubsystemIds = [9];
        // Every TaxService entry except the two Cancelled ones receives [8], matching the 8
        // carried by the tax-invoice entries built earlier.
        TaxService.SubsystemIds = [8];
        TaxServiceTaxInvoices.SubsystemIds = [8];
        TaxServiceTaxInvoicesSubmitted.SubsystemIds = [8];
        TaxServiceTaxInvoicesReceived.SubsystemIds = [8];
        TaxServiceTaxInvoicesDraft.SubsystemIds = [8];
        TaxServiceAccDocs.SubsystemIds = [8];
        TaxServiceAccDocsSubmitted.SubsystemIds = [8];
        TaxServiceAccDocsReceived.SubsystemIds = [8];
        TaxServiceAccDocsDraft.SubsystemIds = [8];
        // The last two Debug entries receive [9] here. This is the final step of the static
        // constructor, after which every entry it set up is complete.
        DebugChangeDBVersion.SubsystemIds = [9];
        DebugExpPrintSubstitutions.SubsystemIds = [9];
    }
}
