/*
 * Declares one public class whose members are all compile-time string constants, grouped by
 * #region into directories, documents, operations, reports, options, other items and journals.
 * Each constant pairs a C# identifier with a fixed key made of underscore-separated segments. The
 * class holds no state, has no methods and needs no call order, so callers read a member through
 * the type name. Because the members are const, the compiler copies each value into every assembly
 * that references it, so a changed value reaches callers only once they are rebuilt.
 */
namespace QuataVik.SME.Trade.Common.Constants;

/// <summary>
/// Help identifier constants for SME Trade
/// </summary>
public class HelpIds
{
    #region Directory

    /// <summary>
    /// Values in the Directory region mostly begin with Purchases_Lists_ or Sales_Lists_ plus
    /// sublist segments, but segment casing varies: Directory_MTQntUnits uses
    /// Productsandservicessublist, Directory_Segments uses ProductsAndServicesSublist and
    /// Directory_PartnersGoods uses ProductsAndServicesSubList. Nothing in this class normalises
    /// case, so each value is used exactly as written.
    /// </summary>
    public const string Directory_Goods = "Purchases_Lists_ProductsandServices";
    public const string Directory_MTQntUnits = "Purchases_Lists_Productsandservicessublist_Productsandservicesunits";
    public const string Directory_MTBarcodes = "Purchases_Lists_Productsandservicessublist_Barcodes";
    public const string Directory_MTGroups = "Purchases_Lists_Productsandservicessublist_Productsandservicesgroups";
    /// <summary>
    /// Directory_QntUnits and Directory_MTQntUnits are distinct keys under the same sublist: this
    /// one ends in _Units, the other in _Productsandservicesunits.
    /// </summary>
    public const string Directory_QntUnits = "Purchases_Lists_Productsandservicessublist_Units";
    public const string Directory_Storages = "Purchases_Lists_Storages";
    public const string Directory_Prices = "Purchases_Lists_Productsandservicessublist_Prices";
    public const string Directory_PriceTypes = "Purchases_Lists_Productsandservicessublist_PricelistTypes";
    public const string Directory_Properties = "Purchases_Lists_Otherlists_PropertiesTypes";
    public const string Directory_PropertyList = "Purchases_Lists_Otherlists_PropertiesValues";
    public const string Directory_Complects = "Purchases_Lists_Productsandservicessublist_Complects";
    public const string Directory_ComplectsParts = "Purchases_Lists_Productsandservicessublist_ComplectationList";
    public const string Directory_Producers = "Purchases_Lists_Otherlists_Manufacturers";
    public const string Directory_SubstituteItemGroups = "Purchases_Lists_Otherlists_SubstituteItemGroups";
    public const string Directory_Segments = "Purchases_Lists_ProductsAndServicesSublist_ProductsSegments";
    public const string Directory_GoodsBySegments = "Purchases_Lists_ProductsAndServicesSublist_ProductsBySegment";
    public const string Directory_Countries = "Purchases_Lists_Otherlists_Countries";
    public const string Directory_OrderMinMax = "Purchases_Lists_Productsandservicessublist_OrderFormattingParameters";
    /// <summary>
    /// The identifier says Partners while the key's last segment is SuppliersMaterials; callers
    /// receive only the string, so renaming the constant leaves the key unchanged.
    /// </summary>
    public const string Directory_PartnersGoods = "Purchases_Lists_ProductsAndServicesSubList_SuppliersMaterials";

    /// <summary>
    /// Partner keys start with Purchases_Lists_Partners and continue with a Partnerssublists
    /// segment; Directory_Contracts ends in a lowercase contracts segment while its neighbours are
    /// capitalised.
    /// </summary>
    public const string Directory_Partners = "Purchases_Lists_Partners";
    public const string Directory_Contracts = "Purchases_Lists_Partnerssublists_contracts";
    public const string Directory_PartnerAccountsInBank = "Purchases_Lists_Partnerssublists_PartnerSettlementAccounts";
    public const string Directory_PartnerGroups = "Purchases_Lists_Partnerssublists_PartnerTypes";

    /// <summary>
    /// Directory_Employees takes a Sales_Lists_ key although the constants after it use
    /// Purchases_Lists_Otherlists_, so a constant's place in the region says nothing about its
    /// key's section.
    /// </summary>
    public const string Directory_Employees = "Sales_Lists_Employees";
    public const string Directory_Cashes = "Purchases_Lists_Otherlists_Cash";
    public const string Directory_CashierShifts = "Purchases_Lists_Otherlists_Shifts";
    /// <summary>
    /// This key mixes lowercase lists with parentheses and a hyphen in (off-line); inside a C#
    /// string literal these characters are plain data and need no escaping.
    /// </summary>
    public const string Directory_ElScalesTerminals = "Sales_lists_el_scales_terminals(off-line)";
    public const string Directory_AccountsInBank = "Purchases_Lists_Otherlists_AccountsInBank";
    public const string Directory_StandardComments = "Purchases_Lists_Otherlists_Comments";

    // B2B
    public const string Directory_B2BProductsCheck = "Purchases_Lists_CheckProductsWithb2b_quatavik";
    /// <summary>
    /// Both B2B keys end in a lowercase b2b segment joined to a further lowercase word, unlike the
    /// capitalised segments elsewhere in the region.
    /// </summary>
    public const string Directory_B2BUnitedProducts = "Purchases_Lists_ImportProductsFromb2b_quatavik";


    /// <summary>
    /// Directory_DiscountsGroups holds the same string as Directory_DS_BonusesOperationsJournal
    /// further down, so comparing key values cannot tell the two constants apart.
    /// </summary>
    public const string Directory_DiscountsGroups = "Sales_Lists_DiscountsGroups";
    public const string Directory_Discounts = "Sales_Lists_Discounts";
    public const string Directory_BonusScale = "Sales_Lists_BonusScale";

    /// <summary>
    /// The DS_ keys start from different sections. One starts at DiscountServer_, two at
    /// b2b_quatavik_am_DiscountServer_, and one reuses a Sales_Lists_ key. The shared name prefix
    /// does not imply a shared key prefix.
    /// </summary>
    public const string Directory_DS_BonusCardsComparison = "DiscountServer_BonusCardsComparison";
    public const string Directory_DS_BonusesOperationsJournal = "Sales_Lists_DiscountsGroups";
    public const string Directory_DS_BonusCards = "b2b_quatavik_am_DiscountServer_BonusCards";
    public const string Directory_DS_CompareWithTheDatabaseData = "b2b_quatavik_am_DiscountServer_CompareWithTheDatabaseData";
    /// <summary>
    /// Directory_MTFavorites has no section prefix; its key is the constant name without
    /// Directory_.
    /// </summary>
    public const string Directory_MTFavorites = "MTFavorites";
    /// <summary>
    /// This key is separate from Directory_MTBarcodes: this one ends in
    /// ProductsandservicesBarCodes, that one in Barcodes.
    /// </summary>
    public const string Directory_MTBarcodesProducts = "Purchases_Lists_Productsandservicessublist_ProductsandservicesBarCodes";

    public const string Directory_Users = "AdminTools_Users";

    /// <summary>
    /// Directory_EMarkReceipt and Document_EMarkReceipt share a name suffix but hold unrelated
    /// strings, one under AdminTools_ and one with no prefix.
    /// </summary>
    public const string Directory_EMarkReceipt = "AdminTools_E-Mark_Receipt_Application";

    #endregion Directory

    #region Document

    /// <summary>
    /// Document keys are spread over Purchases_Documents_, Sales_Documents_ and
    /// Warehouse_Documents_ rather than one Document_ section; for example, Document_MTExpense maps
    /// to Warehouse_Documents_WriteOff.
    /// </summary>
    public const string Document_MTIncome = "Purchases_Documents_Income";
    public const string Document_MTIncomeRetail = "Purchases_Documents_IncomeRetail";
    public const string Document_MTIncomeImport = "Purchases_Documents_IncomeImport";
    /// <summary>
    /// Document_MTIncomeRem uses a SupportingDocuments_ segment and an all-lowercase last segment,
    /// unlike the other income keys beside it.
    /// </summary>
    public const string Document_MTIncomeRem = "Purchases_Documents_SupportingDocuments_productsbalancesaccess";
    public const string Document_MTExpense = "Warehouse_Documents_WriteOff";
    public const string Document_MTInvoice = "Sales_Documents_InvoiceSale";
    public const string Document_MTInvoiceRetail = "Sales_Documents_RetailSale";
    public const string Document_InvoiceForPay = "Sales_Documents_TransferInvoice";
    public const string Document_MTBill = "Sales_Documents_PosSale";
    public const string Document_MTBillReturn = "Sales_Documents_PosReturn";
    public const string Document_MTMove = "Warehouse_Documents_Movement";
    public const string Document_MTMoveWithConfirmation = "Warehouse_Documents_MovementWithConfirmation";
    public const string Document_MTMoveOrder = "Warehouse_Documents_GoodsTransferOrder";
    public const string Document_MTOverheadExp = "Purchases_Documents_OverheadExpenses";
    public const string Document_MTPurchaseOrder = "Purchases_Documents_OrdertoSupplier";
    public const string Document_MTReturnFromCustomer = "Sales_Documents_Returnfrombuyer";
    public const string Document_MTReturnToSupplier = "Purchases_Documents_Returntovendor";
    public const string Document_MTRevaluation = "Warehouse_Documents_Revaluation";
    public const string Document_MTRevaluationRetail = "Warehouse_Documents_RevaluationRetail";
    public const string Document_MTStockTaking = "Warehouse_Documents_Inventory";
    public const string Document_MTStockTakingRetail = "Warehouse_Documents_InventoryRetail";
    public const string Document_MTComplectation = "Warehouse_Documents_Complectation";
    public const string Document_MTDecomplectation = "Warehouse_Documents_UnComplectation";

    /// <summary>
    /// Most keys from here on share Purchases_Documents_SupportingDocuments_, but Document_CashIn
    /// uses Sales_Documents_ and Document_EMarkReceipt has no prefix, so these keys cannot be built
    /// by joining one prefix to a suffix.
    /// </summary>
    public const string Document_BankIn = "Purchases_Documents_SupportingDocuments_BankIn";
    public const string Document_BankOut = "Purchases_Documents_SupportingDocuments_BankOut";
    public const string Document_CashIn = "Sales_Documents_CashIn";
    public const string Document_CashOut = "Purchases_Documents_SupportingDocuments_CashOut";
    public const string Document_PayOrder = "Purchases_Documents_SupportingDocuments_PaymentOrder";
    public const string Document_BonusGroupCorrect = "Purchases_Documents_SupportingDocuments_BonusGroupEdit";
    public const string Document_PartnerGroupCorrect = "Purchases_Documents_SupportingDocuments_PartnerDebtRevisionGroup";
    public const string Document_PartnerRemCorrect = "Purchases_Documents_SupportingDocuments_Partnerdebtrevision";
    public const string Document_PartnerRemMove = "Purchases_Documents_SupportingDocuments_PartnerDebtMove";
    public const string Document_PartnersGroupRevaluation = "Purchases_Documents_SupportingDocuments_parntersGroupRevaluation";
    public const string Document_ReceivedService = "Purchases_Documents_SupportingDocuments_ReceivedServices";
    public const string Document_ReconcilationStatement = "Purchases_Documents_SupportingDocuments_ReconciliationStatement";
    public const string Document_Revaluation = "Purchases_Documents_SupportingDocuments_revoluation";
    public const string Document_EMarkReceipt = "Deregistration_Of_Stamps_From_Circulation";


    #endregion Document

    #region Operations

    /// <summary>
    /// Operation keys share no common prefix: one starts with Purchases_Operations_, two with
    /// Sale_Operations_ (singular, unlike Sales_ elsewhere), and the last two are single words with
    /// no separator.
    /// </summary>
    public const string Operations_ReceivedTaxInvoiceImport = "Purchases_Operations_Import";
    public const string Operations_SeriaNumbersSynchronization = "Sale_Operations_SeriaNumbersSynchronization";
    public const string Operations_ElScaleTerminalExport = "Sale_Operations_Export(El_Scale_Terminal)";
    /// <summary>
    /// The key PricesFormat is shorter than the identifier Operations_PricesFormation; uses of this
    /// constant receive PricesFormat.
    /// </summary>
    public const string Operations_PricesFormation = "PricesFormat";
    public const string Operations_ChangeActualnessDate = "ChangeActualnessDate";

    #endregion Operations

    #region Reports

    /// <summary>
    /// Report keys come from Purchases_Reports_, Sales_Reports_, Trade_Reports_, POS_Reports_ and
    /// CashBank_OnlineQueries_, plus several with no section, such as Cost_Calculation_Report and
    /// Z_report.
    /// </summary>
    public const string Reports_CostCalculation = "Cost_Calculation_Report";
    public const string Reports_BankTAccount = "Purchases_Reports_CashBankReports_BankTAccount";
    public const string Reports_CashTAccount = "Purchases_Reports_CashBankReports_CashTAccount";
    public const string Reports_CashierShift = "POS_Reports_ShiftReport";
    public const string Reports_ECR = "Z_report";
    public const string Reports_ECRPrint = "PrintERCReport";
    public const string Reports_MTAccount = "Purchases_Reports_ProductCard";
    public const string Reports_BonusTAccount = "Purchases_Reports_BonusReports_BonusCard";
    public const string Reports_PartnerTAccount = "Purchases_Reports_PartnerReports_PartnerCard";
    public const string Reports_AnalysisDashboard = "Trade_Reports_Analysis_ManagementDashboard";
    public const string Reports_AnalysisBestSellers = "Trade_Reports_Analysis_Bestsellers";
    public const string Reports_AnalysisCashBank = "Trade_Reports_Analysis_CashBankRem";
    public const string Reports_AnalysisDebitorsCreditors = "Trade_Reports_Analysis_ReceivableandPayableRem";
    public const string Reports_AnalysisSales = "Trade_Reports_Analysis_Sales";
    public const string Reports_BankOperations = "Purchases_Reports_CashBankReports_BankOperations";
    public const string Reports_BankRemains = "Purchases_Reports_CashBankReports_BankRemains";
    public const string Reports_BankTurnOver = "Purchases_Reports_CashBankReports_BankTurnOver";
    public const string Reports_CashOperations = "Purchases_Reports_CashBankReports_CashOperations";
    public const string Reports_CashBalances = "Purchases_Reports_CashBankReports_CashBalances";
    public const string Reports_CashTurnOver = "Purchases_Reports_CashBankReports_CashTurnOver";
    public const string Reports_DiscountsCalculationData = "Sales_Reports_DiscountsCalculationData";
    public const string Reports_ECRCheckDocumentsList = "ECRCheck_Documents_List";
    /// <summary>
    /// This key is a lowercase phrase without any section prefix.
    /// </summary>
    public const string Reports_EMarkReceiptList = "list_of_stamps_withdrawn_from_circulation";
    public const string Reports_GoodsRemains = "Purchases_Reports_Remains";
    public const string Reports_GoodsRetailAvailability = "Sales_Reports_RemainsRetail";
    public const string Reports_GoodsRetailOperations = "Sales_Reports_OperationsRetail";
    public const string Reports_GoodsRetailTurnOver = "Sales_Reports_TurnOverRetail";
    public const string Reports_StockTakingList = "Purchases_Reports_InventoryJournal";
    public const string Reports_GoodsTreeViewRemains = "Purchases_Reports_Remains_Tree_View";
    public const string Reports_GoodsTurnOver = "Purchases_Reports_TurnOver";
    public const string Reports_PriceList = "Purchases_Reports_PriceList";
    public const string Reports_SalesAnalysis = "Sales_Reports_SalesAnalysis";
    /// <summary>
    /// Reports_SalesAveragePrice uses Sales_Report_ in the singular, while the other sales reports
    /// use Sales_Reports_.
    /// </summary>
    public const string Reports_SalesAveragePrice = "Sales_Report_SalesAveragePrice";
    public const string Reports_BonusOperations = "Purchases_Reports_BonusReports_PartnersOperations";
    public const string Reports_BonusRemains = "Purchases_Reports_BonusReports_Remains";
    public const string Reports_BonusTurnOver = "Purchases_Reports_BonusReports_TurnOver";
    public const string Reports_PartnersOperations = "Purchases_Reports_PartnerReports_PartnersOperations";
    public const string Reports_PartnersRemains = "Purchases_Reports_PartnerReports_Remains";
    public const string Reports_PartnersTurnOver = "Purchases_Reports_PartnerReports_TurnOver";
    /// <summary>
    /// Reports_MTRetailQtyAndPrice is one of the few keys identical to its own constant name, like
    /// those in the Options region.
    /// </summary>
    public const string Reports_MTRetailQtyAndPrice = "Reports_MTRetailQtyAndPrice";

    public const string Reports_InternetBankAccountsRemains = "CashBank_OnlineQueries_AccountsRemains";

    #endregion Reports

    #region Options

    /// <summary>
    /// Every key in the Options region equals its constant name character for character, so
    /// renaming one of these constants without editing its value breaks that match.
    /// </summary>
    public const string Options_PrintingOptions = "Options_PrintingOptions";
    public const string Options_General = "Options_General";
    public const string Options_ThemesAndFonts = "Options_ThemesAndFonts";
    public const string Options_Company = "Options_Company";
    public const string Options_PrintingTemplates = "Options_PrintingTemplates";
    public const string Options_DocNumbers = "Options_DocNumbers";
    public const string Options_System = "Options_System";
    public const string Options_Equipment = "Options_Equipment";

    #endregion Options

    #region Other

    /// <summary>
    /// Other_ConfirmUser drops the Other_ prefix in its key. Other_EmployeesPrintIDCard is
    /// Directory_Employees' key plus _PrintIDCard, whereas Other_ContractsPrintIDCard builds on
    /// Sales_Lists_Contracts, not on Directory_Contracts' key.
    /// </summary>
    public const string Other_ConfirmUser = "ConfirmUser";
    public const string Other_EmployeesPrintIDCard = "Sales_Lists_Employees_PrintIDCard";
    public const string Other_ContractsPrintIDCard = "Sales_Lists_Contracts_PrintIDCard";

    #endregion Other

    #region Journals

    /// <summary>
    /// Journal keys mix Purchases_, Accounting_, Sales_, Cashbank_, CashBank_, Warehouse_,
    /// Admintools_ and AdminTools_ prefixes. The Cashbank/CashBank and Admintools/AdminTools pairs
    /// differ only in case, and Journals_MerchantStatements has no prefix.
    /// </summary>
    public const string Journals_Documents = "Purchases_Journals_Documents";
    public const string Journals_ReceivedTaxInvoices = "Accounting_Journals_ReceivedTaxInvoices";
    public const string Journals_ReconciliationStatements = "Purchases_Journals_ReconcillattionStatementsJournal";
    public const string Journals_SentInvoicesForPayment = "Sales_Journals_SubmittedTransferInvoices";
    public const string Journals_PurchaseOrders = "Purchases_Journals_SentOrdersJournal";
    public const string Journals_SalesDocuments = "Sales_Journals_SalesDocuments";
    public const string Journals_BankDocuments = "Cashbank_Journals_BankDocuments";
    public const string Journals_CashDocuments = "Cashbank_Journals_CashDocuments";
    public const string Journals_ECRCheckDocuments = "Sales_Journals_ECR";
    /// <summary>
    /// The offline ECR journal key is the online one plus _Offline, the only pair in this region
    /// built that way.
    /// </summary>
    public const string Journals_ECRCheckDocumentsOffline = "Sales_Journals_ECR_Offline";
    public const string Journals_TransportationDocuments = "Warehouse_Journals_WarehouseTransferDocuments";
    public const string Journals_DeletedDocuments = "Admintools_DeletedDocs";
    public const string Journals_PurchaseDocuments = "Purchases_Journals_PurchaseDocuments";
    public const string Journals_WarehouseDocuments = "Warehouse_Journals_WarehouseDocuments";
    public const string Journals_TaxInvoices = "Sales_Journals_TaxInvoicesJournal";
    public const string Journals_MerchantStatements = "MerchantStatement";
    public const string Journals_PaymentOrders = "CashBank_Journals_PaymentOrders";
    public const string Journals_DocumentsHistory = "AdminTools_DocumentsHistory";

    #endregion Journals
}
