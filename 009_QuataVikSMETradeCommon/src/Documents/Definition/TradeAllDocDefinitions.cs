/*
 * Exposes trade document definitions as static read-only properties on a subclass of
 * AllDocDefinitions, each delegating to a factory in TradeDefinitionCreation. The properties are
 * expression-bodied, so nothing is cached and every read runs the factory again. For the factories
 * whose code is shown, that means a fresh TradeDocDefinition on each read, so setting a property
 * on one returned definition does not affect the next read.
 */
using QuataVik.SME.Common.Documents;

namespace QuataVik.SME.Trade.Common.Documents.Definition;

/// <summary>
/// Список описаний документов.
/// </summary>
public class TradeAllDocDefinitions : AllDocDefinitions
{
    /// <summary>
    /// Reading BankIn twice makes two calls to CreateBankIn. Callers that need one shared instance
    /// must keep the value themselves.
    /// </summary>
    public static DocDefinition BankIn => TradeDefinitionCreation.CreateBankIn();
    public static DocDefinition BankOut => TradeDefinitionCreation.CreateBankOut();
    public static DocDefinition PayOrder => TradeDefinitionCreation.PayOrder();
    public static DocDefinition CashIn => TradeDefinitionCreation.CashIn();
    /// <summary>
    /// Returns a Revaluation definition with three boolean switches and no grid.
    /// </summary>
    public static DocDefinition Revaluation => TradeDefinitionCreation.Revaluation();
    public static DocDefinition PartnerRemCorrect => TradeDefinitionCreation.PartnerRemCorrect();
    public static DocDefinition PartnerRemMove => TradeDefinitionCreation.PartnerRemMove();
    public static DocDefinition ReceivedService => TradeDefinitionCreation.ReceivedService();
    public static DocDefinition MTIncome => TradeDefinitionCreation.MTIncome();
    public static DocDefinition MTIncomeRetail => TradeDefinitionCreation.MTIncomeRetail();
    public static DocDefinition CashOut => TradeDefinitionCreation.CashOut();
    public static DocDefinition MTMove => TradeDefinitionCreation.CreateMTMove();
    /// <summary>
    /// This is distinct from MTMove. Each name maps to its own factory method, so adding a document
    /// type means adding both a factory and a property here.
    /// </summary>
    public static DocDefinition MTMoveWithConfirmation => TradeDefinitionCreation.CreateMTMoveWithConfirmation();
    public static DocDefinition MTMoveOrder => TradeDefinitionCreation.CreateMTMoveOrder();
    public static DocDefinition MTBill => TradeDefinitionCreation.CreateMTBill();
    public static DocDefinition MTPurchaseOrder => TradeDefinitionCreation.CreateMTPurchaseOrder();
    public static DocDefinition MTComplectation => TradeDefinitionCreation.MTComplectation();
    public static DocDefinition MTDecomplectation => TradeDefinitionCreation.MTDecomplectation();
    /// <summary>
    /// Returns a Reconciliation definition with two document-level balance fields and the
    /// OurCalcsList grid.
    /// </summary>
    public static DocDefinition ReconcilationStatement => TradeDefinitionCreation.CreateReconcilationStatement();
    public static DocDefinition BonusGroupCorrect => TradeDefinitionCreation.BonusGroupCorrect();
    public static DocDefinition InvoiceForPay => TradeDefinitionCreation.CreateInvoiceForPay();
    public static DocDefinition MTInvoice => TradeDefinitionCreation.CreateMTInvoice();
    public static DocDefinition MTInvoiceRetail => TradeDefinitionCreation.CreateMTInvoiceRetail();
    public static DocDefinition MTRevaluationRetail => TradeDefinitionCreation.CreateMTRevaluationRetail();
    public static DocDefinition MTRevaluation => TradeDefinitionCreation.CreateMTRevaluation();
    public static DocDefinition MTStockTaking => TradeDefinitionCreation.CreateMTStockTaking();
    public static DocDefinition MTStockTakingRetail => TradeDefinitionCreation.CreateMTStockTakingRetail();
    public static DocDefinition PartnerGroupCorrect => TradeDefinitionCreation.PartnerGroupCorrect();
    public static DocDefinition MTReturnToSupplier => TradeDefinitionCreation.CreateMTReturnToSupplier();
    public static DocDefinition MTIncomeRem => TradeDefinitionCreation.CreateMTIncomeRem();
    public static DocDefinition PartnersGroupRevaluation => TradeDefinitionCreation.CreatePartnersGroupRevaluation();
    public static DocDefinition MTOverheadExp => TradeDefinitionCreation.CreateMTOverheadExp();
    public static DocDefinition MTIncomeImport => TradeDefinitionCreation.CreateMTIncomeImport();
    public static DocDefinition MTExpense => TradeDefinitionCreation.CreateMTExpense();
    public static DocDefinition MTBillReturn => TradeDefinitionCreation.CreateMTBillReturn();
    public static DocDefinition MTReturnFromCustomer => TradeDefinitionCreation.CreateMTReturnFromCustomer();
    public static DocDefinition ReceivedTaxInvoice => TradeDefinitionCreation.CreateReceivedTaxInvoice();
    /// <summary>
    /// Like the rest, this property has no setter, so consumers cannot replace the definition. A
    /// new document type needs a factory in TradeDefinitionCreation and a matching line here.
    /// </summary>
    public static DocDefinition EMarkReceipt => TradeDefinitionCreation.CreateEMarkReceipt();
}
