/*
 * Template substitution service for trade documents that builds offline print wrappers and sends
 * API calls through the trade client. GetDocumentPrintWrapperOffline tests the printable element
 * against a chain of document-type codes and response types, builds the matching print class and
 * returns its ConstructTemplate result. The first matching test wins, and anything unmatched goes
 * to the base service.
 */
using QuataVik.SME.Client;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Common.Models.PrintableElements;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Printing;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Models.PrintableElements;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.UI.Services
{
    public class TradeTemplateSubstitutionService : TemplateSubstitutionService
    {
        /// <summary>
        /// Используется подключение клиента к сервису сделок
        /// </summary>
        protected override ApiClient Client => TradeSettings.CreateTradeClient();


        /// <summary>
        /// Возвращает обертку для документа на печать
        /// </summary>
        /// <param name="printableElement"></param>
        /// <param name="template"></param>
        /// <returns></returns>
        public override DocumentPrintWrapper GetDocumentPrintWrapperOffline(PrintableElement printableElement, TemplatesCacheRow template)
        {
            // Plain bills and bill returns matched by document type are passed with a null ECR
            // check, whereas the ...WithECRResponse wrappers supply both the document and its
            // check.
            if (printableElement.PrintTemplateDocumentType == (short)DocumentTypeSE.MTBill)
            {
                return new Printing.MTBill((Common.Models.Documents.MTBill)printableElement, null, template).ConstructTemplate();
            }
            else if (printableElement is MTBillWithECRResponse response)
            {
                return new Printing.MTBill(response.MTBillDoc, response.MTBillECRCheck, template).ConstructTemplate();
            }
            else if (printableElement is MTBillReturnWithECRResponse returnResponse)
            {
                return new Printing.MTBillReturn(returnResponse.MTBillReturnDoc, returnResponse.MTBillReturnECRCheck, template).ConstructTemplate();
            }
            else if (printableElement.PrintTemplateDocumentType == (short)DocumentTypeSE.MTBillReturn)
            {
                return new Printing.MTBillReturn((Common.Models.Documents.MTBillReturn)printableElement, null, template).ConstructTemplate();
            }
            else if (printableElement.PrintTemplateDocumentType == (short)DocumentTypeSE.MTReturnFromCustomer)
            {
                return new Printing.MTReturnFromCustomer((MTReturnFromCustomer)printableElement, template).ConstructTemplate();
            }
            else if (printableElement.PrintTemplateDocumentType.ToString() == PrintTemplateDocumentTypeSE.PosTerminalReceipt.Value)
            {
                return new Printing.PosTerminalReceipt((Common.Models.PrintableElements.PosTerminalReceipt)printableElement, template).ConstructTemplate();
            }
            else if (printableElement is CashInWithECRResponse cashInResponse)
            {
                return new Printing.CashIn(cashInResponse.CashInECRCheck, template).ConstructTemplate();
            }
            else if (printableElement is CashOutWithECRResponse cashOutResponse)
            {
                return new Printing.CashOut(cashOutResponse.CashOutECRCheck, template).ConstructTemplate();
            }

            // Elements that match none of the tests, including other document types, are handled
            // by the base implementation.
            return base.GetDocumentPrintWrapperOffline(printableElement, template);
        }
    }
}
