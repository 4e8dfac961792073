/*
 * Extends MTInvoiceBase with a discount-log array, supplier and buyer requisites, authorization
 * data, book position, price-list types, an identifier and a state code. Only DiscountLogsList
 * carries a storage attribute. The other added members are plain properties without
 * SmeMasterDetailProperty or SmeObject.
 */
using QuataVik.SME.Trade.Common.CustomTypes;
using QuataVik.SME.Trade.Common.Db.Entities;
using System.Text.Json.Serialization;

namespace QuataVik.SME.Trade.Common.Models.Documents;

public class MTInvoice : MTInvoiceBase
{
    /// <summary>
    /// Used by System.Text.Json when deserializing.
    /// </summary>
    [JsonConstructor]
    public MTInvoice() { }

    /// <summary>
    /// Declared as an Array-type SmeObject on the DISCOUNTLOGS column of MTInvoiceBaseDbConstants,
    /// with the named DiscountLogConverter listed. The list starts empty.
    /// </summary>
    [SmeObject(ObjectType: SmeObjectType.Array, IsDetail: false, FieldName: MTInvoiceBaseDbConstants.Fields.DISCOUNTLOGS, Converters: ["DiscountLogConverter"])]
    public List<DiscountLogRow> DiscountLogsList { get; set; } = [];

    /// <summary>
    /// These requisite strings use null!, so each is null at run time until assigned.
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

    public string BookNum { get; set; } = null!;
    /// <summary>
    /// BookPage and BookLine are non-nullable ints that read 0 until set.
    /// </summary>
    public int BookPage { get; set; }
    public int BookLine { get; set; }
    public string PriceListType { get; set; } = null!;
    public string DiscountPriceListType { get; set; } = null!;
    public Guid POISN { get; set; }
    /// <summary>
    /// A short, so its range is limited to that of a 16-bit signed integer.
    /// </summary>
    public short InvoiceStates { get; set; }
}
