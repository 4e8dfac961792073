/*
 * Defines the closed set of document types as instances of a smart-enum class keyed by short. Each
 * instance pairs a numeric code, exposed again as a const for compile-time use, with two lazily
 * evaluated captions: a short one passed to the base class and a full one kept here. FullCaption
 * reads through a delegate, so captions come from the resource accessors at the time of reading,
 * not when the type is initialised. An extra DataProviderType number rides along on each instance.
 */
using System;
using QuataVik.SME.Common;
using QuataVik.SME.Common.SmartEnums;
using Ardalis.SmartEnum;
using System.Text.Json.Serialization;

namespace QuataVik.SME.Trade.Common.SmartEnums;

[SmartEnumProviderSupport(2, "DocumentType")]
[SmartEnumPartial(SmartEnumType.Simple)]
[SmartEnumPartial(SmartEnumType.All)]

public class DocumentTypeSE : ASSmartEnum<DocumentTypeSE, short>
{
    /// <summary>
    /// The numeric codes are repeated as const fields because only compile-time constants can be
    /// used in switch case labels, patterns and attribute arguments; the static readonly instances
    /// below cannot. Each const must stay equal to the value passed to its instance, and no two
    /// instances share a value.
    /// </summary>
    public const short PayOrdConst = 1;
    public const short CashInConst = 2;
    public const short CashOutConst = 3;
    public const short BankInConst = 4;
    public const short BankOutConst = 5;
    public const short PartnerRemCorrectConst = 6;
    public const short MTIncomeConst = 7;
    public const short MTInvoiceConst = 8;
    public const short MTExpenseConst = 9;
    public const short MTMoveConst = 10;
    public const short MTComplectationConst = 11;
    public const short MTDeComplectationConst = 12;
    public const short MTOverheadExpConst = 13;
    public const short MTReturnToSupplierConst = 14;
    public const short MTReturnFromCustomerConst = 15;
    public const short MTStockTakingConst = 16;
    public const short RevaluationConst = 17;
    public const short MTBillConst = 18;
    public const short MTIncomeImportConst = 19;
    public const short MTIncomeRetailConst = 20;
    public const short MTSaleRetailConst = 21;
    public const short MTStockTakingRetailConst = 22;
    public const short MTRevaluationRetailConst = 23;
    public const short MTIncomeRemConst = 24;
    public const short PartnersGroupRevaluationConst = 25;
    public const short ReceivedTaxInvoiceConst = 26;
    public const short PartnerRemMoveConst = 27;
    public const short PartnerRemGroupCorrectConst = 28;
    public const short ReceivedServiceConst = 29;
    public const short BonusGroupCorrectConst = 30;
    /// <summary>
    /// The numbering skips 31: BonusGroupCorrect is 30 and MTPurchaseOrder is 32, so no instance in
    /// this class has value 31.
    /// </summary>
    public const short MTPurchaseOrderConst = 32;
    public const short InvoiceForPayConst = 33;
    public const short ReconciliationConst = 34;
    public const short MTRevaluationConst = 35;
    public const short MTMoveOrderConst = 36;
    public const short EMarkReceiptConst = 37;
    public const short MTBillReturnConst = 38;
    public const short MTMoveWithConfirmationConst = 39;
    /// <summary>
    /// TaxDocument breaks the 1 to 39 sequence with 231, which still fits easily in short.
    /// </summary>
    public const short TaxDocumentConst = 231;

    /// <summary>
    /// The delegate is excluded from System.Text.Json output. The readable text is exposed through
    /// the FullCaption property instead.
    /// </summary>
    [JsonIgnore]
    public readonly Func<string> FullCaptionDelegate;

    /// <summary>
    /// Optional extra number set through the constructor. None of the instances in this class pass
    /// it, so each of them has 0.
    /// </summary>
    public readonly short DataProviderType;



    /// <summary>
    /// Invokes the delegate on every read rather than caching, so each read returns whatever the
    /// resource accessor yields at that moment. If the constructor received null for both caption
    /// and fullCaption, the delegate is null and reading this throws.
    /// </summary>
    public string FullCaption => FullCaptionDelegate();
    /// <summary>
    /// caption goes to the base class as the short caption. fullCaption is optional, and
    /// dataProviderType defaults to 0 when omitted.
    /// </summary>
    public DocumentTypeSE(string name, short value, Func<string> caption, Func<string> fullCaption = null, short dataProviderType = 0)
        : base(name, value, caption)
    {
        // Falls back to the short caption when no full caption is given, so FullCaption is never
        // left without text as long as caption is non-null.
        FullCaptionDelegate = fullCaption ?? caption;
        DataProviderType = dataProviderType;
    }



    /// <summary>
    /// Every instance below passes both captions as lambdas, so no resource is read during type
    /// initialisation, only when a caption is requested. Fields are initialised in textual order,
    /// which here differs from value order; for example ReceivedService (29) is declared among the
    /// 16 to 17 entries. Only the const values matter for identity.
    /// </summary>
    public static readonly DocumentTypeSE PayOrd = new DocumentTypeSE("PayOrd", PayOrdConst, () => QuataVik.SME.Common.Resources.DocPayOrdShort, () => QuataVik.SME.Common.Resources.PaymentOrder);
    public static readonly DocumentTypeSE CashIn = new DocumentTypeSE("CashIn", CashInConst, () => QuataVik.SME.Common.Resources.DocCashInShort, () => QuataVik.SME.Common.Resources.CashInputOrder);
    public static readonly DocumentTypeSE CashOut = new DocumentTypeSE("CashOut", CashOutConst, () => QuataVik.SME.Common.Resources.DocCashOutShort, () => QuataVik.SME.Common.Resources.CashOutputOrder);
    /// <summary>
    /// Unqualified Resources is bound by normal C# lookup, which searches the enclosing namespaces
    /// before the using directives. It therefore need not be the same class as the fully qualified
    /// QuataVik.SME.Common.Resources used on neighbouring lines.
    /// </summary>
    public static readonly DocumentTypeSE BankIn = new DocumentTypeSE("BankIn", BankInConst, () => Resources.BankIn, () => Resources.BankIn);
    public static readonly DocumentTypeSE BankOut = new DocumentTypeSE("BankOut", BankOutConst, () => Resources.BankOut, () => Resources.BankOut);
    public static readonly DocumentTypeSE PartnerRemCorrect = new DocumentTypeSE("PartnerRemCorrect", PartnerRemCorrectConst, () => Resources.PartnerRemCorrection, () => Resources.PartnerRemCorrection);
    public static readonly DocumentTypeSE MTIncome = new DocumentTypeSE("MTIncome", MTIncomeConst, () => QuataVik.SME.Common.Resources.DocMTIncomeShort, () => QuataVik.SME.Common.Resources.DocMTIncome);
    public static readonly DocumentTypeSE MTInvoice = new DocumentTypeSE("MTInvoice", MTInvoiceConst, () => QuataVik.SME.Common.Resources.DocInvoiceShort, () => Resources.DocInvoice);
    public static readonly DocumentTypeSE MTExpense = new DocumentTypeSE("MTExpense", MTExpenseConst, () => QuataVik.SME.Common.Resources.DocMTExpenseShort, () => QuataVik.SME.Common.Resources.DocMTExpense);
    public static readonly DocumentTypeSE MTMove = new DocumentTypeSE("MTMove", MTMoveConst, () => Resources.DocMTMoveShort, () => Resources.DocMTMove);
    public static readonly DocumentTypeSE MTComplectation = new DocumentTypeSE("MTComplectation", MTComplectationConst, () => Resources.DocMTComplectationShort, () => Resources.Complection);
    public static readonly DocumentTypeSE MTDeComplectation = new DocumentTypeSE("MTDeComplectation", MTDeComplectationConst, () => Resources.Decomplection, () => Resources.Decomplection);
    public static readonly DocumentTypeSE MTOverheadExp = new DocumentTypeSE("MTOverheadExp", MTOverheadExpConst, () => QuataVik.SME.Common.Resources.DocMTOverheadExpShort, () => QuataVik.SME.Common.Resources.DocMTOverheadExpenses);
    public static readonly DocumentTypeSE MTReturnToSupplier = new DocumentTypeSE("MTReturnToSupplier", MTReturnToSupplierConst, () => Resources.DocMTReturnToSupplier, () => Resources.DocMTReturnToSupplier);
    public static readonly DocumentTypeSE MTReturnFromCustomer = new DocumentTypeSE("MTReturnFromCustomer", MTReturnFromCustomerConst, () => Resources.DocMTReturnFromCustomer, () => Resources.DocMTReturnFromCustomer);
    /// <summary>
    /// The short and full captions use the same resource, so Caption and FullCaption return
    /// identical text for this type.
    /// </summary>
    public static readonly DocumentTypeSE MTStockTaking = new DocumentTypeSE("MTStockTaking", MTStockTakingConst, () => Resources.DocMTInventoryShort, () => Resources.DocMTInventoryShort);
    public static readonly DocumentTypeSE ReceivedService = new DocumentTypeSE("ReceivedService", ReceivedServiceConst, () => QuataVik.SME.Common.Resources.BoughtServicesShort, () => QuataVik.SME.Common.Resources.BoughtServices);
    public static readonly DocumentTypeSE Revaluation = new DocumentTypeSE("Revaluation", RevaluationConst, () => QuataVik.SME.Common.Resources.Revaluation, () => QuataVik.SME.Common.Resources.Revaluation);
    public static readonly DocumentTypeSE MTBill = new DocumentTypeSE("MTBill", MTBillConst, () => Resources.DocMTBill, () => Resources.DocMTBill);
    public static readonly DocumentTypeSE MTBillReturn = new DocumentTypeSE("MTBillReturn", MTBillReturnConst, () => Resources.DocMTBillReturn, () => Resources.DocMTBillReturn);
    public static readonly DocumentTypeSE MTIncomeImport = new DocumentTypeSE("MTIncomeImport", MTIncomeImportConst, () => Resources.DocMTIncomeImportShort, () => Resources.DocMTIncomeImport);
    public static readonly DocumentTypeSE MTSaleRetail = new DocumentTypeSE("MTSaleRetail", MTSaleRetailConst, () => QuataVik.SME.Common.Resources.DocInvoiceRetailShort, () => QuataVik.SME.Common.Resources.DocInvoiceRetail);
    public static readonly DocumentTypeSE MTIncomeRetail = new DocumentTypeSE("MTIncomeRetail", MTIncomeRetailConst, () => Resources.DocMTIncomeRetail, () => Resources.DocMTIncomeRetail);
    public static readonly DocumentTypeSE MTStockTakingRetail = new DocumentTypeSE("MTStockTakingRetail", MTStockTakingRetailConst, () => Resources.DocMTInventoryRetail, () => Resources.DocMTInventoryRetail);
    public static readonly DocumentTypeSE MTRevaluationRetail = new DocumentTypeSE("MTRevaluationRetail", MTRevaluationRetailConst, () => Resources.DocMTRevaluationRetail, () => Resources.DocMTRevaluationRetail);
    public static readonly DocumentTypeSE MTRevaluation = new DocumentTypeSE("MTRevaluation", MTRevaluationConst, () => Resources.MaterialRevaluation, () => Resources.MaterialRevaluation);
    public static readonly DocumentTypeSE MTIncomeRem = new DocumentTypeSE("MTIncomeRem", MTIncomeRemConst, () => Resources.DocMTIncomeRem, () => Resources.DocMTIncomeRem);
    public static readonly DocumentTypeSE PartnersGroupRevaluation = new DocumentTypeSE("PartnersGroupRevaluation", PartnersGroupRevaluationConst, () => Resources.PartnersGroupRevaluationShort, () => Resources.PartnersGroupRevaluation);
    public static readonly DocumentTypeSE PartnerRemMove = new DocumentTypeSE("PartnerRemMove", PartnerRemMoveConst, () => Resources.PartnerRemMove, () => Resources.PartnerRemMove);
    public static readonly DocumentTypeSE PartnerRemGroupCorrect = new DocumentTypeSE("PartnerRemGroupCorrect", PartnerRemGroupCorrectConst, () => Resources.PartnerRemGroupCorrection, () => Resources.PartnerRemGroupCorrection);
    public static readonly DocumentTypeSE BonusGroupCorrect = new DocumentTypeSE("BonusGroupCorrect", BonusGroupCorrectConst, () => Resources.BonusGroupCorrect, () => Resources.BonusGroupCorrect);
    public static readonly DocumentTypeSE MTPurchaseOrder = new DocumentTypeSE("MTPurchaseOrder", MTPurchaseOrderConst, () => QuataVik.SME.Common.Resources.DocMTPurchaseOrder, () => QuataVik.SME.Common.Resources.DocMTPurchaseOrder);
    public static readonly DocumentTypeSE InvoiceForPay = new DocumentTypeSE("InvoiceForPay", InvoiceForPayConst, () => QuataVik.SME.Common.Resources.InvoiceForPay, () => QuataVik.SME.Common.Resources.InvoiceForPay);
    public static readonly DocumentTypeSE Reconciliation = new DocumentTypeSE("Reconciliation", ReconciliationConst, () => QuataVik.SME.Common.Resources.ReconciliationStatement, () => QuataVik.SME.Common.Resources.ReconciliationStatement);
    public static readonly DocumentTypeSE MTMoveOrder = new DocumentTypeSE("MTMoveOrder", MTMoveOrderConst, () => Resources.MTMoveOrder, () => Resources.MTMoveOrder);
    public static readonly DocumentTypeSE ReceivedTaxInvoice = new DocumentTypeSE("ReceivedTaxInvoice", ReceivedTaxInvoiceConst, () => QuataVik.SME.Common.Resources.ReceivedTaxInvoice, () => QuataVik.SME.Common.Resources.ReceivedTaxInvoice);
    public static readonly DocumentTypeSE EMarkReceipt = new DocumentTypeSE("EMarkReceipt", EMarkReceiptConst, () => Resources.EMarkReceiptDoc, () => Resources.EMarkReceiptDoc);
    public static readonly DocumentTypeSE MTMoveWithConfirmation = new DocumentTypeSE("MTMoveWithConfirmation", MTMoveWithConfirmationConst, () => Resources.MTMoveWithConfirmation, () => Resources.MTMoveWithConfirmation);
    /// <summary>
    /// This value is 231, not the next number after 39. Code matching on it must use
    /// TaxDocumentConst rather than assume contiguous codes.
    /// </summary>
    public static readonly DocumentTypeSE TaxDocument = new DocumentTypeSE("TaxDocument", TaxDocumentConst, () => QuataVik.SME.Common.Resources.SettlementDocument, () => QuataVik.SME.Common.Resources.SettlementDocument);
}
