/*
 * Received tax invoice deriving from TaxDocument and adding currency, order number, owner and
 * nullable previous and invoice dates.
 */
using QuataVik.SME.Common.Models.Documents;

namespace QuataVik.SME.Trade.Common.Models.Documents;

public class ReceivedTaxInvoice : TaxDocument
{
    public string CurrCode { get; set; }
    public int DocOrderNum { get; set; }
    public DateOnly? OldDocDate { get; set; }
    public DateOnly? InvoiceDate { get; set; }
    public string Owner { get; set; }
}
