/*
 * Template service for trade print forms: it maps a print model type code to a designer binding
 * for the matching print class and reports AS info as printed for every type. The display name is
 * looked up in PrintTemplateDocumentTypeSE before the switch, and codes not listed fall through to
 * the base service.
 */
using System.Windows;
using QuataVik.SME.Client;
using QuataVik.SME.Common.Models.PrintableElements;
using QuataVik.SME.Core.UI.Printing;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.Printing;

namespace QuataVik.SME.Trade.UI.Services
{
    class TradeTemplateService : TemplateService
    {
        /// <summary>
        /// Returns true for every printModelType without looking at it.
        /// </summary>
        public override bool PrintASInfo(short printModelType)
        {
            return true;
        }

        public override object InitDesignerByDocumentType(short printModelType, out string displayName)
        {
            // The code is zero-padded to at least two digits for the lookup, so 2 becomes '02'
            // while 104 stays '104'. This lookup runs for every code, including the ones later
            // handled by the base.
            displayName = PrintTemplateDocumentTypeSE.FromValue(printModelType.ToString().PadLeft(2, '0')).Name;

            // Each listed code selects one print class; for example, 33 gives
            // DesignerBinding<InvoiceForPay>. The cases are distinct constants, so their order
            // does not matter.
            switch (printModelType)
            {
                case 104:
                    return new DesignerBinding<CashierShiftReportPrint>(displayName);
                // CashIn and CashOut are written with the Printing. prefix, so they resolve
                // through the enclosing namespaces, not through the imported ones.
                case 2:
                    return new DesignerBinding<Printing.CashIn>(displayName);
                case 3:
                    return new DesignerBinding<Printing.CashOut>(displayName);
                case 102:
                    return new DesignerBinding<IDCard>(displayName);
                case 33:
                    return new DesignerBinding<InvoiceForPay>(displayName);
                case 101:
                    return new DesignerBinding<Label>(displayName);
                case 18:
                    return new DesignerBinding<MTBill>(displayName);
                case 38:
                    return new DesignerBinding<MTBillReturn>(displayName);
                case 11:
                    return new DesignerBinding<MTComplectation>(displayName);
                case 12:
                    return new DesignerBinding<MTDecomplectation>(displayName);
                case 9:
                    return new DesignerBinding<MTExpense>(displayName);
                case 7:
                    return new DesignerBinding<MTIncome>(displayName);
                case 19:
                    return new DesignerBinding<MTIncomeImport>(displayName);
                case 24:
                    return new DesignerBinding<MTIncomeRem>(displayName);
                case 20:
                    return new DesignerBinding<MTIncomeRetail>(displayName);
                case 8:
                    return new DesignerBinding<MTInvoice>(displayName);
                case 21:
                    return new DesignerBinding<MTInvoiceRetail>(displayName);
                case 10:
                    return new DesignerBinding<MTMove>(displayName);
                case 36:
                    return new DesignerBinding<MTMoveOrder>(displayName);
                case 32:
                    return new DesignerBinding<MTPurchaseOrder>(displayName);
                case 15:
                    return new DesignerBinding<MTReturnFromCustomer>(displayName);
                case 14:
                    return new DesignerBinding<MTReturnToSupplier>(displayName);
                case 35:
                    return new DesignerBinding<MTRevaluation>(displayName);
                case 23:
                    return new DesignerBinding<MTRevaluationRetail>(displayName);
                case 16:
                    return new DesignerBinding<MTStockTaking>(displayName);
                case 22:
                    return new DesignerBinding<MTStockTakingRetail>(displayName);
                case 6:
                    return new DesignerBinding<PartnerRemCorrect>(displayName);
                case 27:
                    return new DesignerBinding<PartnerRemMove>(displayName);
                case 1:
                    return new DesignerBinding<PayOrder>(displayName);
                case 29:
                    return new DesignerBinding<ReceivedService>(displayName);
                case 34:
                    return new DesignerBinding<Reconcilation>(displayName);
                case 107:
                    return new DesignerBinding<PosTerminalReceipt>(displayName);
                case 39:
                    return new DesignerBinding<MTMoveWithConfirmation>(displayName);
                // Unlisted codes go to the base implementation, which assigns displayName again
                // through its own out parameter.
                default:
                    return base.InitDesignerByDocumentType(printModelType, out displayName);
            }
        }
    }
}
