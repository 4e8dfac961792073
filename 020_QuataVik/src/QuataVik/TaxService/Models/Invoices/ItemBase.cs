/*
 * Shared line-item fields inherited by Excise.Item and Good.Item. The VAT rate is kept as a
 * private JSON string plus a public enum, kept in step by EncodeDecodeTypes in both directions.
 */
using System.Text.Json.Serialization;
using QuataVik.TaxService.Enums;

namespace QuataVik.TaxService.Models.Invoices;

public class ItemBase
{
    public Guid Id { get; set; }
    public Guid InvoiceId { get; set; }
    public int SeqNo { get; set; }
    public decimal Quantity { get; set; }
    public decimal UnitPrice { get; set; }
    /// <summary>
    /// Serialized as totalValue, matching the header's naming.
    /// </summary>
    [JsonInclude]
    [JsonPropertyName("totalValue")]
    public decimal TotalWithoutTaxes { get; set; }

    /// <summary>
    /// JSON name vatRate. The private string is the only form the serializer sees, and its setter
    /// decodes it into the enum.
    /// </summary>
    [JsonInclude]
    [JsonPropertyName("vatRate")]
    private string VatRateName
    {
        get { return this.vatRateName; }
        set
        {
            this.vatRateName = value;
            this.vatRate = EncodeDecodeTypes.DecodeVatRate(this.vatRateName);
        }
    }

    private string vatRateName = string.Empty;
    private VatRate vatRate;

    [JsonIgnore]
    public VatRate VatRate
    {
        get { return this.vatRate; }
        set
        {
            this.vatRate = value;
            this.vatRateName = EncodeDecodeTypes.EncodeVatRate(this.vatRate);
        }
    }

    /// <summary>
    /// Nullable, unlike the non-nullable Total below it, so a missing value stays null instead of
    /// 0.
    /// </summary>
    public decimal? VatAmount { get; set; }
    public decimal Total { get; set; }
    public string Name { get; set; } = string.Empty;
    public string Unit { get; set; } = string.Empty;
}
