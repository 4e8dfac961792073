/*
 * Invoice for payment on MTInvoiceRetail, adding contract date, price list types, invoice states,
 * a Guid id and supplier e-mail.
 */
namespace QuataVik.SME.Trade.Common.Models.Documents
{
    public class InvoiceForPay : MTInvoiceRetail
    {
        public DateOnly? ContractDate { get; set; }
        public string? PriceListType { get; set; }
        public string? DiscountPriceListType { get; set; }
        public string? InvForPayStates { get; set; }
        public Guid? IdAsGuid { get; set; }
        public string? SupplierEMail { get; set; }
    }
}
