/*
 * Property-only record describing one invoice by a Guid ISN, date, tax code, passport, sum,
 * document number, addresses, currency and invoice number; DocType and InvoiceType are short codes
 * this class leaves uninterpreted.
 */
namespace QuataVik.SME.Common.Models.ASReport;

public class InvoiceDetails
{
    public Guid ISN { get; set; }
    public DateTime Date { get; set; }
    public string? TaxCode { get; set; }
    public string? Passport { get; set; }
    public decimal Sum { get; set; }
    public string? DocNum { get; set; }
    public short DocType { get; set; }
    public string? BuyerBusinessAddress { get; set; }
    public string? SupplierBusinessAddress { get; set; }
    public string? Currency { get; set; }
    public short InvoiceType { get; set; }        
    public string? InvoiceNumber { get; set; }
}
