/*
 * Extends MTInvoiceBase with supplier and buyer requisites and authorization data for the retail
 * invoice. These are the same supplier and buyer members MTInvoice declares, but without its
 * discount logs, book position, price lists, identifier or state. Because both subclasses declare
 * these properties separately rather than inheriting them, code that reads them must work through
 * the concrete type. None of the added properties carries a storage attribute.
 */
using QuataVik.SME.Trade.Common.Db.Entities;
using System.Text.Json.Serialization;

namespace QuataVik.SME.Trade.Common.Models.Documents;

public class MTInvoiceRetail : MTInvoiceBase
{
    /// <summary>
    /// Used by System.Text.Json when deserializing.
    /// </summary>
    [JsonConstructor]
    public MTInvoiceRetail() { }

    /// <summary>
    /// The null! initializers leave these strings null at run time until assigned.
    /// </summary>
    public string SupplierName { get; set; } = null!;
    public string SupplierLegalAddress { get; set; } = null!;
    public string SupplierBusinessAddress { get; set; } = null!;
    public string SupplierSettlAcc { get; set; } = null!;
    public string SupplierTaxCode { get; set; } = null!;
    public string SupplierMngPost { get; set; } = null!;
    public string SupplierMngName { get; set; } = null!;
    public string SupplierChiefAccPost { get; set; } = null!;
    public string SupplierChiefAccName { get; set; } = null!;
    public string SupplierAdditionalData { get; set; } = null!;


    public string BuyerLegalAddress { get; set; } = null!;
    public string BuyerBusinessAddress { get; set; } = null!;
    public string BuyerSettlAcc { get; set; } = null!;
    public string BuyerTaxCode { get; set; } = null!;
    public string BuyerMngPost { get; set; } = null!;
    public string BuyerMngName { get; set; } = null!;
    public string BuyerChiefAccPost { get; set; } = null!;
    public string BuyerChiefAccName { get; set; } = null!;
    public string BuyerStateRegNum { get; set; } = null!;
    public string BuyerIDDocType { get; set; } = null!;
    public string BuyerPassport { get; set; } = null!;
    public string BuyerAdditionalData { get; set; } = null!;
    public string BuyerShippingMethod { get; set; } = null!;
    public string ByWhomFio { get; set; } = null!;
    public string AuthorizationNumber { get; set; } = null!;
    /// <summary>
    /// Nullable, so null means no authorization date.
    /// </summary>
    public DateOnly? AuthorizationDate { get; set; }

    
}
