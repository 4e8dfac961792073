/*
 * Declares the COM contract through which a client drives the trade add-in: connection and session
 * control, creating and then importing or editing master data and documents, and many lookup and
 * aggregate members that return a decimal, string or date. Document kinds follow one shape in the
 * signatures: a Create member returns a model object, and the matching Import member accepts that
 * same type and returns bool. Edit members take most field values as strings, while the Import
 * members for the same data take typed decimal, bool and date values. Aggregate members share
 * trailing optional filters, with dates typed object and code lists typed string, defaulting to
 * null and empty.
 */
using QuataVik.SME.Trade.AddIn.Client.Models;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;
using System;
using System.ComponentModel;
using System.Net.Http;
using System.Text.Json;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using QuataVik.SME.Trade.AddIn.Client;
using System.Reflection.Emit;
using System.Runtime.InteropServices;

namespace QuataVik.SME.Trade.AddIn
{
    /// <summary>
    /// The fixed Guid is the interface identifier COM clients bind to, so changing it breaks
    /// registered and compiled callers. A dual interface is reached both through IDispatch, for
    /// late-bound callers such as VBA, and through a vtable. Member order is therefore part of the
    /// contract: inserting, removing or reordering members shifts vtable slots for early-bound
    /// clients, so new members belong at the end. Parameter names are also visible to late-bound
    /// callers that pass named arguments, so renaming a parameter can break such calls.
    /// </summary>
    [ComVisible(true)]
    [Guid("6F3DB600-0AA2-4085-8BC5-E1A6972259AB")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ITradeExcelConnector
    {
        int CalcMode { get; set; }
        bool IsConnected();
        void CloseConnection();
        void Connect();

        /// <summary>
        /// Returns success as bool and passes text back through the ref string, which COM callers
        /// see as a by-reference argument. The caller's variable can be overwritten even when the
        /// call returns false.
        /// </summary>
        bool TryConnect(ref string msg);

        string LastErrorMessage();
        /// <summary>
        /// Both trailing parameters are optional, so a COM caller may pass only the text. In a
        /// class that implements this member implicitly, the simple name MessageBox resolves to
        /// this method before the System.Windows.Forms type imported above. Code there that wants
        /// the Forms dialog must use the fully qualified type name.
        /// </summary>
        void MessageBox(string text, int icon = 0, string caption = "");
        bool ShowCalculateParams(int sheetsCount);
        void StartSession();
        void EndSession();
        bool Session();

        Partner CreatePartner();
        /// <summary>
        /// After the partner model and the birthday and settlement-account strings, the
        /// default-contract arguments follow ImportContract's parameters in the same order and with
        /// the same types. The differences are that partner code, contract code and point are
        /// absent. Keep the two lists aligned when one changes.
        /// </summary>
        bool ImportPartner(Partner partner, string birthday, string settlementAccount, string defaultContractCurr, string defaultContractPriceType, string defaultContractName, DateTime? defaultContractDate, string defaultContractDescription, string defaultContractDiscountCard, decimal defaultContractDiscPercent, bool defaultContractIsBonusCard, decimal defaultContractBonus, bool defaultContractControlReceivables, decimal defaultContractReceivablesLimit, DateTime? defaultContractBCValidPeriodStart, DateTime? defaultContractBCValidPeriodEnd, bool defaultContractBCCanceled);

        /// <summary>
        /// Supplier, customer and foreign are passed as strings, not bools, matching the string
        /// style of the other Edit members.
        /// </summary>
        bool EditPartner(Partner partner, string supplier, string customer, string foreign, string birthday);

        /// <summary>
        /// The parameter is spelled newcode here but newCode in UpdateGoodCode. Because names are
        /// visible to named-argument callers, the spellings should stay as they are.
        /// </summary>
        bool UpdatePartnerCode(string oldCode, string newcode);

        bool ImportContract(string partnerCode, string contractCode, string currCode, string priceType, string contractName, DateTime? contractDate, string description, string discountCard, decimal discountPercent, bool isBonusCard, decimal bonus, decimal point, bool controlReceivables, decimal receivablesLimit, DateTime? bonusCardValidPeriodStart, DateTime? bonusCardValidPeriodEnd, bool bonusCardCanceled);
        /// <summary>
        /// Unlike ImportContract, every numeric, flag and bonus-card date field here is a string.
        /// Only contractDate keeps the DateTime? type. Positions match ImportContract exactly, so
        /// positional callers can switch between the two.
        /// </summary>
        bool EditContract(string partnerCode, string contractCode, string currCode, string priceType, string contractName, DateTime? contractDate, string description, string discountCard, string discountPercent, string isBonusCard, string bonus, string point, string controlReceivables, string receivablesLimit, string bonusCardValidPeriodStart, string bonusCardValidPeriodEnd, string bonusCardCanceled);

        bool ImportPartSettlementAccount(string partnerCode, string accCode, string accName, bool isDefault);

        Goods CreateGood();
        /// <summary>
        /// Takes the model returned by CreateGood plus the PLU code and image path, which are not
        /// carried on the model.
        /// </summary>
        bool ImportGood(Goods good, string pluCode, string imagePath);
        /// <summary>
        /// ignoreBonus is the only optional parameter and must stay last. Any further optional
        /// field should be appended after it so existing positional calls keep binding to the same
        /// slots.
        /// </summary>
        bool EditGood(Goods good, string vat, string showInPriceList, string isWeight, string minQTY, string maxQty, string extraPercent, string bonus, string point, string coeff, string discount, string barCode, string ecoFeeRate, string pluCode, string checkMarking, string labelCoeff, string imagePath, string ignoreBonus = "");

        bool UpdateGoodCode(string oldCode, string newCode);

        /// <summary>
        /// coef is decimal and isAltUnit is bool here. EditQntUnit below takes the same values as
        /// strings in the same positions.
        /// </summary>
        bool ImportQntUnits(string goodCode, string unitCode, decimal coef, bool isAltUnit, string imagePath);
        bool EditQntUnit(string goodCode, string unitCode, string coef, string isAltUnit, string imagePath);

        bool ImportBarCodes(string goodCode, string unitCode, string barCode);
        /// <summary>
        /// Mixes types: qty and complectQty are decimal, while summaPart and summ are strings.
        /// </summary>
        bool ImportComplects(string complectCode, string partCode, string unitCode, decimal qty, decimal complectQty, string summaPart, string summ);

        bool ImportAddGoodsToSegment(string segmentCode, string goodCode);
        /// <summary>
        /// priceDate is a non-nullable DateTime and has no default, unlike the nullable contract
        /// dates and the object-typed dates of the aggregate members.
        /// </summary>
        bool ImportPrices(string priceTypeCode, string goodCode, string unitCode, DateTime priceDate, string currCode, decimal price);

        /// <summary>
        /// coeff is the only numeric argument; every code, name and unit is a string.
        /// </summary>
        bool ImportPartnersMT(string partnerCode, string type, string partnerItemCode, string partnerItemName, string partnerItemUnit, decimal coeff, string internalItemCode, string internalItemUnitCode);

        CashIn CreateCashIn();
        bool ImportCashIn(CashIn cashIn);

        CashOut CreateCashOut();
        bool ImportCashOut(CashOut cashOut);

        BankIn CreateBankIn();
        bool ImportBankIn(BankIn bankIn);

        BankOut CreateBankOut();
        bool ImportBankOut(BankOut bankOut);

        PartnerRemGroupCorrect CreatePartnerRemGroupCorrect();
        bool ImportPartnerRemGroupCorrect(PartnerRemGroupCorrect partnerGroupCorrect);

        BonusGroupCorrect CreateBonusGroupCorrect();
        bool ImportBonusGroupCorrect(BonusGroupCorrect bonusGroupCorrect);

        MTMove CreateMTMove();
        bool ImportMTMove(MTMove mtMove);

        MTMoveWithConfirmation CreateMTMoveWithConfirmation();
        bool ImportMTMoveWithConfirmation(MTMoveWithConfirmation mtMoveWithConfirmation);

        MTMoveOrder CreateMTMoveOrder();
        bool ImportMTMoveOrder(MTMoveOrder mtMoveOrder);

        MTExpense CreateMTExpense();
        bool ImportMTExpense(MTExpense mtExpense);

        PartnerRemMove CreatePartnerRemMove();
        bool ImportPartnerRemMove(PartnerRemMove partnerRemMove);

        MTReturnToSupplier CreateMTReturnToSupplier();
        bool ImportMTReturnToSupplier(MTReturnToSupplier mtRetToSupDoc);

        ReceivedService CreateReceivedService();
        bool ImportReceivedService(ReceivedService receivedServiceImportDoc);

        MTIncomeImport CreateMTIncomeImport();
        /// <summary>
        /// Besides the model, takes a required byPrice flag. ImportMTIncome has the same shape.
        /// </summary>
        bool ImportMTIncomeImport(MTIncomeImport mtIncomeImportDoc, bool byPrice);

        MTComplectation CreateMTComplectation();
        bool ImportMTComplectation(MTComplectation mtComplectation);

        MTDecomplectation CreateMTDecomplectation();
        bool ImportMTDecomplectation(MTDecomplectation mtDecomplectation);

        MTIncome CreateMTIncome();
        bool ImportMTIncome(MTIncome mtIncome, bool byPrice);

        MTIncomeRetail CreateMTIncomeRetail();
        bool ImportMTIncomeRetail(MTIncomeRetail mtIncome);

        MTInvoice CreateMTInvoice();
        /// <summary>
        /// importWithBaseQntUnitIfEmpty defaults to false, so existing callers that pass only the
        /// document keep that behaviour.
        /// </summary>
        bool ImportMTInvoice(MTInvoice mtInvoiceDoc, bool importWithBaseQntUnitIfEmpty = false);

        MTInvoiceRetail CreateMTInvoiceRetail();
        bool ImportMTInvoiceRetail(MTInvoiceRetail mtInvoiceRetailDoc);

        MTBill CreateMTBill();
        bool ImportMTBill(MTBill mtBillDoc);
        /// <summary>
        /// Takes the base document's type, date and number as three strings, with the date as text
        /// rather than DateTime. This Import member is declared before its Create member, the
        /// reverse of every other pair. Because order fixes vtable slots, the two must not be
        /// swapped.
        /// </summary>
        bool ImportMTReturnFromCustomer(MTReturnFromCustomer MTRetFromCustDoc, string BaseDocType, string BaseDocDate, string BaseDocNum);
        MTReturnFromCustomer CreateMTReturnFromCustomer();

        MTStockTaking CreateMTStockTaking();
        bool ImportMTStockTaking(MTStockTaking mtStockTakingDoc);

        MTStockTakingRetail CreateMTStockTakingRetail();
        bool ImportMTStockTakingRetail(MTStockTakingRetail mtStockTakingRetailDoc);

        MTIncomeRem CreateMTIncomeRem();
        bool ImportMTIncomeRem(MTIncomeRem mtIncomeRem);

        /// <summary>
        /// Dates in the aggregate members are typed object, so a COM caller can pass any variant
        /// value or omit it, leaving null. SummaTypes is an enum parameter, which COM callers
        /// supply as its integer value. Code-list filters such as Materials and Storages default to
        /// empty strings.
        /// </summary>
        decimal TMTRemSum(Enums.SummaTypes SummaType, string Materials = "", object RemDate = null, string Storages = "");
        /// <summary>
        /// The Group variants make the group list required and place it straight after SummaType,
        /// before the optional date and storage filters.
        /// </summary>
        decimal TMTGroupRemSum(Enums.SummaTypes SummaType, string MTGroups, object RemDate = null, string Storages = "");
        decimal TMTRemRetailSum(string Materials = "", object RemDate = null, string Storages = "");
        decimal TMTGroupRemRetailSum(string MTGroups, object RemDate = null, string Storages = "");
        decimal TMTRemCount(string Materials = "", object RemDate = null, string Storages = "");
        decimal TMTGroupRemCount(string MTGroups, object RemDate = null, string Storages = "");

        decimal TRemCash(object RemDate = null, string Cash = "", string Cur = "");
        /// <summary>
        /// The TCur variants move Cur to a required first parameter and drop the trailing Cur
        /// filter. For example, TRemCash(RemDate, Cash, Cur) becomes TCurRemCash(Cur, RemDate,
        /// Cash).
        /// </summary>
        decimal TCurRemCash(string Cur, object RemDate = null, string Cash = "");
        decimal TTurnCashIn(object StartDate = null, object EndDate = null, string Cash = "", string PRGroup = "", string Partners = "", string Cur = "", string OpTypes = "");
        decimal TTurnCashOut(object StartDate = null, object EndDate = null, string Cash = "", string PRGroup = "", string Partners = "", string Cur = "", string OpTypes = "");
        /// <summary>
        /// Compared with TTurnCashIn, Cur becomes the first required argument and the OpTypes
        /// filter is absent.
        /// </summary>
        decimal TCurTurnCashIn(string Cur, object StartDate = null, object EndDate = null, string Cash = "", string PRGroup = "", string Partners = "");
        decimal TCurTurnCashOut(string Cur, object StartDate = null, object EndDate = null, string Cash = "", string PRGroup = "", string Partners = "");
        decimal TRemBank(object RemDate = null, string Bank = "", string Cur = "");
        decimal TTurnBankIn(object StartDate = null, object EndDate = null, string Bank = "", string PRGroup = "", string Partners = "", string Cur = "", string OpTypes = "");
        decimal TTurnBankOut(object StartDate = null, object EndDate = null, string Bank = "", string PRGroup = "", string Partners = "", string Cur = "", string OpTypes = "");
        decimal TCurRemBank(string Cur, object RemDate = null, string Bank = "");
        decimal TCurTurnBankIn(string Cur, object StartDate = null, object EndDate = null, string Bank = "", string PRGroup = "", string Partners = "");
        decimal TCurTurnBankOut(string Cur, object StartDate = null, object EndDate = null, string Bank = "", string PRGroup = "", string Partners = "");

        /// <summary>
        /// Turnover members take a StartDate and EndDate pair, both object and both optional, in
        /// place of the single RemDate used by the balance members.
        /// </summary>
        decimal TMTTurnInSum(Enums.SummaTypes SummaType, string Materials = "", object StartDate = null, object EndDate = null, string Storages = "");
        decimal TMTGroupTurnInSum(Enums.SummaTypes SummaType, string MTGroups, object StartDate = null, object EndDate = null, string Storages = "");
        decimal TMTTurnInRetailSum(string Materials = "", object StartDate = null, object EndDate = null, string Storages = "");
        decimal TMTGroupTurnInRetailSum(string MTGroups, object StartDate = null, object EndDate = null, string Storages = "");
        decimal TMTTurnInCount(string Materials = "", object StartDate = null, object EndDate = null, string Storages = "");
        decimal TMTGroupTurnInCount(string MTGroups, object StartDate = null, object EndDate = null, string Storages = "");
        decimal TMTTurnOutSum(Enums.SummaTypes SummaType, string Materials = "", object StartDate = null, object EndDate = null, string Storages = "");
        decimal TMTGroupTurnOutSum(Enums.SummaTypes SummaType, string MTGroups, object StartDate = null, object EndDate = null, string Storages = "");
        decimal TMTTurnOutRetailSum(string Materials = "", object StartDate = null, object EndDate = null, string Storages = "");
        decimal TMTGroupTurnOutRetailSum(string MTGroups, object StartDate = null, object EndDate = null, string Storages = "");
        decimal TMTTurnOutCount(string Materials = "", object StartDate = null, object EndDate = null, string Storages = "");
        decimal TMTGroupTurnOutCount(string MTGroups, object StartDate = null, object EndDate = null, string Storages = "");

        /// <summary>
        /// StorageIn and StorageOut are both required and replace the Storages list filter.
        /// Materials stays optional, after them.
        /// </summary>
        decimal TMTMoveSum(Enums.SummaTypes SummaType, string StorageIn, string StorageOut, string Materials = "", object StartDate = null, object EndDate = null);

        /// <summary>
        /// MTGroup is singular and required, between SummaType and the storage pair. In
        /// TMTGroupMoveCount it comes first.
        /// </summary>
        decimal TMTGroupMoveSum(Enums.SummaTypes SummaType, string MTGroup, string StorageIn, string StorageOut, object StartDate = null, object EndDate = null);

        decimal TMTMoveCount(string StorageIn, string StorageOut, string Materials = "", object StartDate = null, object EndDate = null);

        decimal TMTGroupMoveCount(string MTGroup, string StorageIn, string StorageOut, object StartDate = null, object EndDate = null);

        decimal TMTSaleCostSum(Enums.SummaTypes SummaType, string Materials = "", object StartDate = null, object EndDate = null, string Storages = "", string Partners = "", string OpTypes = "");
        decimal TMTGroupSaleCostSum(Enums.SummaTypes SummaType, string MTGroups, object StartDate = null, object EndDate = null, string Storages = "", string Partners = "", string OpTypes = "");
        decimal TMTRetailSum(string Materials = "", object StartDate = null, object EndDate = null, string Storages = "", string Partners = "", string OpTypes = "");
        decimal TMTGroupRetailSum(string MTGroups, object StartDate = null, object EndDate = null, string Storages = "", string Partners = "", string OpTypes = "");
        /// <summary>
        /// Has no date parameters at all, and its parameter names start in lower case, unlike the
        /// neighbouring members.
        /// </summary>
        decimal TLastSaleSum(Enums.SummaTypes summaType, string partner = "", string opTypes = "");
        /// <summary>
        /// Discount is a string defaulting to "0", not empty like the other string filters. The
        /// same default appears on every member that has a Discount parameter.
        /// </summary>
        decimal TMTSaleSum(Enums.SummaTypes SummaType, string Materials = "", object StartDate = null, object EndDate = null, string Storages = "", string Partners = "", string OpTypes = "", string Discount = "0");

        decimal TMTGroupSaleSum(Enums.SummaTypes SummaType, string MTGroups, object StartDate = null, object EndDate = null, string Storages = "", string Partners = "", string OpTypes = "", string Discount = "0");

        /// <summary>
        /// PrGroups is required, and a Materials filter takes the place that Partners holds in
        /// TMTGroupSaleSum.
        /// </summary>
        decimal TPrGroupSaleSum(Enums.SummaTypes SummaType, string PrGroups, object StartDate = null, object EndDate = null, string Storages = "", string Materials = "", string OpTypes = "", string Discount = "0");

        decimal TMTSaleDiscountSum(Enums.SummaTypes SummaType, string Materials = "", object StartDate = null, object EndDate = null, string Storages = "", string Partners = "", string OpTypes = "");
        decimal TMTGroupSaleDiscountSum(Enums.SummaTypes SummaType, string MTGroups, object StartDate = null, object EndDate = null, string Storages = "", string Partners = "", string OpTypes = "");
        decimal TMTSaleQty(string Materials = "", object StartDate = null, object EndDate = null, string Storages = "", string Partners = "", string OpTypes = "");
        decimal TMTGroupSaleQty(string MTGroups, object StartDate = null, object EndDate = null, string Storages = "", string Partners = "", string OpTypes = "");

        /// <summary>
        /// Material and PriceType are required. Unit defaults to empty and Date, as object, may be
        /// omitted.
        /// </summary>
        decimal TMTPriceByPriceType(string Material, string PriceType, string Unit = "", object Date = null);

        string TGetMTCodeByBarCode(string BarCode);
        string TGetMTExternalCodeByMTCode(string Code);
        string TGetMTUnitByCode(string MTCode, bool IsAltUnit = false);
        string TGetMTBarCodeByCodeAndUnit(string MTCode, string Unit = "");
        /// <summary>
        /// Returns a nullable DateTime, unlike TStartDate, TEndDate and TCurrentDate below, which
        /// return plain DateTime.
        /// </summary>
        DateTime? TGetMTLastStockTakingDate(string MTCode, string Storage = "");

        decimal TGetMTDiscountByCode(string MTCode);

        string TGetDefContractCodeByPartCode(string PartCode);

        /// <summary>
        /// Supplier and Customer are short, the 16-bit type that VBA declares as Integer, and both
        /// default to -1 when omitted.
        /// </summary>
        decimal TRemPr(object RemDate = null, string Partners = "", string Cur = "", short Supplier = -1, short Customer = -1);
        decimal TCurRemPr(string Cur, object RemDate = null, string Partners = "", short Supplier = -1, short Customer = -1);
        decimal TRemPrByGroup(string PrGroup, object RemDate = null, string Cur = "", short Supplier = -1, short Customer = -1);
        decimal TCurRemPrByGroup(string Cur, string PrGroup, object RemDate = null, short Supplier = -1, short Customer = -1);

        /// <summary>
        /// The ByContract variants take required Partner and Contract codes and have no Cur,
        /// Supplier or Customer filters.
        /// </summary>
        decimal TRemPrByContract(string Partner, string Contract, object RemDate = null);
        decimal TCurRemPrByContract(string Partner, string Contract, object RemDate = null);

        decimal TTurnPrIn(object StartDate = null, object EndDate = null, string Partners = "", string Cur = "", short Supplier = -1, short Customer = -1);
        decimal TTurnPrInByGroup(string PrGroup, object StartDate = null, object EndDate = null, string Cur = "", short Supplier = -1, short Customer = -1);
        decimal TTurnPrOut(object StartDate = null, object EndDate = null, string Partners = "", string Cur = "", short Supplier = -1, short Customer = -1);
        decimal TTurnPrOutByGroup(string PrGroup, object StartDate = null, object EndDate = null, string Cur = "", short Supplier = -1, short Customer = -1);
        decimal TCurTurnPrIn(string Cur, object StartDate = null, object EndDate = null, string Partners = "", short Supplier = -1, short Customer = -1);
        decimal TCurTurnPrInByGroup(string Cur, string PrGroup, object StartDate = null, object EndDate = null, short Supplier = -1, short Customer = -1);
        decimal TCurTurnPrOut(string Cur, object StartDate = null, object EndDate = null, string Partners = "", short Supplier = -1, short Customer = -1);
        decimal TCurTurnPrOutByGroup(string Cur, string PrGroup, object StartDate = null, object EndDate = null, short Supplier = -1, short Customer = -1);

        /// <summary>
        /// Each ByContract turnover member adds only an optional StartDate and EndDate pair after
        /// the partner and contract codes.
        /// </summary>
        decimal TTurnPrInByContract(string Partner, string Contract, object StartDate = null, object EndDate = null);
        decimal TCurTurnPrInByContract(string Partner, string Contract, object StartDate = null, object EndDate = null);
        decimal TTurnPrOutByContract(string Partner, string Contract, object StartDate = null, object EndDate = null);
        decimal TCurTurnPrOutByContract(string Partner, string Contract, object StartDate = null, object EndDate = null);

        /// <summary>
        /// OpType is a required short. It comes first, or second after Cur in the TCur variants,
        /// with the group or contract arguments following it.
        /// </summary>
        decimal TTurnPrOper(short OpType, object StartDate = null, object EndDate = null, string Partners = "", string Cur = "", short Supplier = -1, short Customer = -1);
        decimal TTurnPrOperByGroup(short OpType, string PrGroup, object StartDate = null, object EndDate = null, string Cur = "", short Supplier = -1, short Customer = -1);
        decimal TCurTurnPrOper(string Cur, short OpType, object StartDate = null, object EndDate = null, string Partners = "", short Supplier = -1, short Customer = -1);
        decimal TCurTurnPrOperByGroup(string Cur, short OpType, string PrGroup, object StartDate = null, object EndDate = null, short Supplier = -1, short Customer = -1);
        decimal TTurnPrOperByContract(short OpType, string Partner, string Contract, object StartDate = null, object EndDate = null);
        decimal TCurTurnPrOperByContract(short OpType, string Partner, string Contract, object StartDate = null, object EndDate = null);

        /// <summary>
        /// Description is required and leads the parameter list. The other filters keep the order
        /// used by TMTSaleQty.
        /// </summary>
        decimal TMTSaleQtyByDescr(string Description, string Materials = "", object StartDate = null, object EndDate = null, string Storages = "", string Partners = "", string OpTypes = "");

        /// <summary>
        /// Combines the SummaType and Discount conventions of TMTSaleSum with a required
        /// Description inserted after SummaType.
        /// </summary>
        decimal TMTSaleSumByDescr(Enums.SummaTypes SummaType, string Description, string Materials = "", object StartDate = null, object EndDate = null, string Storages = "", string Partners = "", string OpTypes = "", string Discount = "0");

        /// <summary>
        /// The company getters take no arguments and each returns a single string.
        /// </summary>
        string TGetCompanyName();
        string TGetCompanyAddress();
        string TGetCompanyBussAddress();
        string TGetCompanyStateRegN();
        string TGetCompanyTIN();
        string TGetCompanyManagerName();
        string TGetCompanyManagerPost();
        string TGetCompanyGenAccName();
        string TGetCompanyGenAccPost();
        string TGetCompanyPhone();
        int Precision();
        int Divider();
        string ToArmenianUnicode(string msg);
        string ToGeorgianUnicode(string msg);

        string Lang();
        string UserName();
        string DatabaseName();
        /// <summary>
        /// IsFullName defaults to false, so callers that pass only the code get the default form.
        /// TGetMTNameByCode and TGetMTCodeByName use the same default.
        /// </summary>
        string TGetPartNameByCode(string PartnerCode, bool IsFullName = false);
        string TGetMTNameByCode(string MTCode, bool IsFullName = false);
        string TGetMTCodeByName(string MTName, bool IsFullName = false);
        string TGetMTCPACodeByMTCode(string MTCode);
        string TGetMTDescriptionByMTCode(string MTCode);
        string TGetMTUnitCodeByMTBarCode(string BarCode);
        string TGetMTCodeByMTExternalCode(string ExternalCode);
        string TGetMTGroupCodeByMTCode(string MTCode);
        string TGetMTGroupNameByMTCode(string MTCode);
        /// <summary>
        /// Unit defaults to empty, matching TGetMTBarCodeByCodeAndUnit.
        /// </summary>
        decimal TGetMTCoeffByMTCodeAndUnit(string MTCode, string Unit = "");
        string TGetQntUnitCodeByName(string UnitName);
        string TGetPartCodeByTaxCode(string TaxCode);
        string TGetPartCodeByPassport(string Passport);
        /// <summary>
        /// Takes the digit count as an explicit argument rather than reading it from Precision.
        /// </summary>
        decimal AsRound(decimal Number, int Precision);

        /// <summary>
        /// TStartDate, TEndDate and TCurrentDate take no arguments and return non-nullable DateTime
        /// values.
        /// </summary>
        DateTime TStartDate();

        DateTime TEndDate();

        DateTime TCurrentDate();

        /// <summary>
        /// Declared last; under the dual-interface ordering rule, any new member should be added
        /// after this one.
        /// </summary>
        string GetTempPath();
    }
}
