/*
 * Builds the list of print-template kinds as a string-valued smart enum. Most entries wrap a
 * DocumentTypeSE member through the conversion constructor, which keeps that member's name and
 * caption delegate and turns its value into text at least two characters long. The remaining
 * entries are template kinds with no document type behind them, built by name from short codes of
 * 100 and up. Every Value is text such as "01" or "100", so code holding one of the short
 * constants below has to format it the same way before comparing. The document-based fields read
 * DocumentTypeSE's static members, so that class is initialized before these fields are.
 */
using System;
using QuataVik.SME.Common.SmartEnums;
using Res = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.Common.SmartEnums
{
    [SmartEnumPartial(SmartEnumType.LoadFromClient)]
    [SmartEnumPartial(SmartEnumType.LoadFromDatabase)]
    [SmartEnumProviderSupport(20, "DocumentTypes")]
    public class PrintTemplateDocumentTypeSE : ASSmartEnum<PrintTemplateDocumentTypeSE, string>
    {
        /// <summary>
        /// Numeric codes typed as short, while each instance's Value is a string. Formatting a
        /// constant with "00" gives the stored form: PayOrderConst 1 becomes "01" and MTMoveConst
        /// 10 stays "10". The document-based instances below take their codes from DocumentTypeSE,
        /// not from these constants, so the two agree only while DocumentTypeSE keeps the same
        /// numbers.
        /// </summary>
        public const short PayOrderConst = 1;
        public const short CashInConst = 2;
        public const short CashOutConst = 3;
        public const short PartnerRemCorrectConst = 6;
        public const short MTIncomeConst = 7;
        public const short MTInvoiceConst = 8;
        public const short MTExpenseConst = 9;
        public const short MTMoveConst = 10;
        public const short MTComplectationConst = 11;
        public const short MTDecomplectationConst = 12;
        public const short MTReturnToSupplierConst = 14;
        public const short MTReturnFromCustomerConst = 15;
        public const short MTStockTakingConst = 16;
        public const short MTBillConst = 18;
        public const short MTIncomeImportConst = 19;
        public const short MTIncomeRetailConst = 20;
        public const short MTSaleRetailConst = 21;
        public const short MTStockTakingRetailConst = 22;
        public const short MTRevaluationRetailConst = 23;
        public const short MTIncomeRemConst = 24;
        public const short PartnerRemMoveConst = 27;
        public const short ReceivedServiceConst = 29;
        public const short MTPurchaseOrderConst = 32;
        public const short InvoiceForPayConst = 33;
        public const short ReconciliationConst = 34;
        public const short MTRevaluationConst = 35;
        public const short MTMoveOrderConst = 36;
        public const short MTBillReturnConst = 38;
        public const short MTMoveWithConfirmationConst = 39;

        /// <summary>
        /// Codes for the template kinds built by name further down. The "00" format sets only a
        /// minimum width, so 100 stays "100" and is never cut to two characters.
        /// </summary>
        public const short PriceListConst = 100;
        public const short LabelConst = 101;
        public const short IDCardConst = 102;
        public const short DiscountsDeclarationConst = 103;
        public const short CashierShiftReportConst = 104;
        public const short PaymentInfoConst = 105;
        public const short DocWithECRResponseConst = 106;
        public const short PosTerminalReceiptConst = 107;

        #region constructors
        /// <summary>
        /// Used by the named 100-series instances. The caption is passed as a delegate, so the
        /// resource text is read each time the delegate runs rather than once when the instance is
        /// built.
        /// </summary>
        public PrintTemplateDocumentTypeSE(string name, string value, Func<string> caption)
            : base(name, value, caption) { }

        /// <summary>
        /// Copies Name and FullCaptionDelegate from the document type and pads the text of its
        /// Value on the left with '0' to two characters: "7" becomes "07", while "10" or "39" is
        /// left as is. A null docType throws NullReferenceException on the Name access before the
        /// base constructor runs.
        /// </summary>
        public PrintTemplateDocumentTypeSE(DocumentTypeSE docType)
            : base(docType.Name, docType.Value.ToString().PadLeft(2, '0'), docType.FullCaptionDelegate)
        {
        }
        #endregion

        #region instances
        /// <summary>
        /// Each field mirrors one DocumentTypeSE member and shares its caption delegate, so
        /// renaming or recaptioning the document type changes these entries too. Field order here
        /// does not follow the numeric codes, for example ReceivedService comes before MTBill.
        /// </summary>
        public static readonly PrintTemplateDocumentTypeSE PayOrd = new PrintTemplateDocumentTypeSE(DocumentTypeSE.PayOrd);
        public static readonly PrintTemplateDocumentTypeSE CashIn = new PrintTemplateDocumentTypeSE(DocumentTypeSE.CashIn);
        public static readonly PrintTemplateDocumentTypeSE CashOut = new PrintTemplateDocumentTypeSE(DocumentTypeSE.CashOut);
        public static readonly PrintTemplateDocumentTypeSE PartnerRemCorrect = new PrintTemplateDocumentTypeSE(DocumentTypeSE.PartnerRemCorrect);
        public static readonly PrintTemplateDocumentTypeSE MTIncome = new PrintTemplateDocumentTypeSE(DocumentTypeSE.MTIncome);
        public static readonly PrintTemplateDocumentTypeSE MTInvoice = new PrintTemplateDocumentTypeSE(DocumentTypeSE.MTInvoice);
        public static readonly PrintTemplateDocumentTypeSE MTExpense = new PrintTemplateDocumentTypeSE(DocumentTypeSE.MTExpense);
        public static readonly PrintTemplateDocumentTypeSE MTMove = new PrintTemplateDocumentTypeSE(DocumentTypeSE.MTMove);
        public static readonly PrintTemplateDocumentTypeSE MTComplectation = new PrintTemplateDocumentTypeSE(DocumentTypeSE.MTComplectation);
        public static readonly PrintTemplateDocumentTypeSE MTDeComplectation = new PrintTemplateDocumentTypeSE(DocumentTypeSE.MTDeComplectation);
        public static readonly PrintTemplateDocumentTypeSE MTReturnToSupplier = new PrintTemplateDocumentTypeSE(DocumentTypeSE.MTReturnToSupplier);
        public static readonly PrintTemplateDocumentTypeSE MTReturnFromCustomer = new PrintTemplateDocumentTypeSE(DocumentTypeSE.MTReturnFromCustomer);
        public static readonly PrintTemplateDocumentTypeSE MTStockTaking = new PrintTemplateDocumentTypeSE(DocumentTypeSE.MTStockTaking);
        public static readonly PrintTemplateDocumentTypeSE ReceivedService = new PrintTemplateDocumentTypeSE(DocumentTypeSE.ReceivedService);
        public static readonly PrintTemplateDocumentTypeSE MTBill = new PrintTemplateDocumentTypeSE(DocumentTypeSE.MTBill);
        public static readonly PrintTemplateDocumentTypeSE MTBillReturn = new PrintTemplateDocumentTypeSE(DocumentTypeSE.MTBillReturn);
        public static readonly PrintTemplateDocumentTypeSE MTIncomeImport = new PrintTemplateDocumentTypeSE(DocumentTypeSE.MTIncomeImport);
        public static readonly PrintTemplateDocumentTypeSE MTSaleRetail = new PrintTemplateDocumentTypeSE(DocumentTypeSE.MTSaleRetail);
        public static readonly PrintTemplateDocumentTypeSE MTIncomeRetail = new PrintTemplateDocumentTypeSE(DocumentTypeSE.MTIncomeRetail);
        public static readonly PrintTemplateDocumentTypeSE MTStockTakingRetail = new PrintTemplateDocumentTypeSE(DocumentTypeSE.MTStockTakingRetail);
        public static readonly PrintTemplateDocumentTypeSE MTRevaluationRetail = new PrintTemplateDocumentTypeSE(DocumentTypeSE.MTRevaluationRetail);
        public static readonly PrintTemplateDocumentTypeSE MTRevaluation = new PrintTemplateDocumentTypeSE(DocumentTypeSE.MTRevaluation);
        public static readonly PrintTemplateDocumentTypeSE MTIncomeRem = new PrintTemplateDocumentTypeSE(DocumentTypeSE.MTIncomeRem);
        public static readonly PrintTemplateDocumentTypeSE PartnerRemMove = new PrintTemplateDocumentTypeSE(DocumentTypeSE.PartnerRemMove);
        public static readonly PrintTemplateDocumentTypeSE MTPurchaseOrder = new PrintTemplateDocumentTypeSE(DocumentTypeSE.MTPurchaseOrder);
        public static readonly PrintTemplateDocumentTypeSE InvoiceForPay = new PrintTemplateDocumentTypeSE(DocumentTypeSE.InvoiceForPay);
        public static readonly PrintTemplateDocumentTypeSE Reconciliation = new PrintTemplateDocumentTypeSE(DocumentTypeSE.Reconciliation);
        public static readonly PrintTemplateDocumentTypeSE MTMoveOrder = new PrintTemplateDocumentTypeSE(DocumentTypeSE.MTMoveOrder);
        public static readonly PrintTemplateDocumentTypeSE MTMoveWithConfirmation = new PrintTemplateDocumentTypeSE(DocumentTypeSE.MTMoveWithConfirmation);

        /// <summary>
        /// Template kinds with no DocumentTypeSE counterpart, each built from its literal name, its
        /// formatted 100-series code and a resource caption taken from either Res or the unaliased
        /// Resources.
        /// </summary>
        public static readonly PrintTemplateDocumentTypeSE PriceList = new PrintTemplateDocumentTypeSE("PriceList", PriceListConst.ToString("00"), () => Res.PriceList);
        public static readonly PrintTemplateDocumentTypeSE Label = new PrintTemplateDocumentTypeSE("Label", LabelConst.ToString("00"), () => Resources.Label);
        public static readonly PrintTemplateDocumentTypeSE IDCard = new PrintTemplateDocumentTypeSE("IDCard", IDCardConst.ToString("00"), () => Resources.IDCard);
        public static readonly PrintTemplateDocumentTypeSE DiscountsDeclaration = new PrintTemplateDocumentTypeSE("DiscountsDeclaration", DiscountsDeclarationConst.ToString("00"), () => Resources.DiscountsDeclaration);
        public static readonly PrintTemplateDocumentTypeSE CashierShiftReport = new PrintTemplateDocumentTypeSE("CashierShiftReport", CashierShiftReportConst.ToString("00"), () => Resources.CashierShiftReport);
        public static readonly PrintTemplateDocumentTypeSE PaymentInfo = new PrintTemplateDocumentTypeSE("PaymentInfo", PaymentInfoConst.ToString("00"), () => Res.PaymentSystem);
        /// <summary>
        /// The caption is fixed text equal to the name, so unlike its neighbours it is not taken
        /// from any resource set.
        /// </summary>
        public static readonly PrintTemplateDocumentTypeSE DocWithECRResponse = new PrintTemplateDocumentTypeSE("DocWithECRResponse", DocWithECRResponseConst.ToString("00"), () => "DocWithECRResponse");
        public static readonly PrintTemplateDocumentTypeSE PosTerminalReceipt = new PrintTemplateDocumentTypeSE("PosTerminalReceipt", PosTerminalReceiptConst.ToString("00"), () => Resources.PosTerminalReceipt);
        #endregion
    }
}
