/*
 * Shared invoice header inherited by Excise and Good: identity, totals, dates, version and
 * document type. Source and Status use a private JSON string plus a public enum, each setter
 * re-deriving the other through EncodeDecodeTypes.
 */
using System.Text.Json.Serialization;
using QuataVik.TaxService.Enums;

namespace QuataVik.TaxService.Models.Invoices;

public class InvoiceBase
{
    public Guid Id { get; set; }
    public string? UserName { get; set; }

    /// <summary>
    /// The property name differs from its JSON name: totalValue on the wire.
    /// </summary>
    [JsonInclude]
    [JsonPropertyName("totalValue")]
    public decimal TotalWithoutTaxes { get; set; }
    public decimal Total { get; set; }
    public bool IsBatch { get; set; }

    public DateTime? IssuedAt { get; set; }

    /// <summary>
    /// JSON name source; the enum is decoded after the string is stored.
    /// </summary>
    [JsonInclude]
    [JsonPropertyName("source")]
    private string SourceName
    {
        get { return this.sourceName; }
        set
        {
            this.sourceName = value;
            this.source = EncodeDecodeTypes.DecodeSource(this.sourceName);
        }
    }

    private string sourceName = string.Empty;

    private Source source;

    [JsonIgnore]
    public Source Source
    {
        get { return this.source; }
        set
        {
            this.source = value;
            this.sourceName = EncodeDecodeTypes.EncodeSource(this.source);
        }
    }

    /// <summary>
    /// JSON name status. Assigning the public Status re-encodes this string, so the serialized form
    /// follows the enum.
    /// </summary>
    [JsonInclude]
    [JsonPropertyName("status")]
    private string StatusName
    {
        get { return this.statusName; }
        set
        {
            this.statusName = value;
            this.status = EncodeDecodeTypes.DecodeStatus(this.statusName);
        }
    }

    private string statusName = string.Empty;
    private Status status;

    [JsonIgnore]
    public Status Status
    {
        get { return this.status; }
        set
        {
            this.status = value;
            this.statusName = EncodeDecodeTypes.EncodeStatus(this.status);
        }
    }

    public DateTime? CreatedAt { get; set; }
    /// <summary>
    /// Non-nullable, unlike the other dates, so when absent it holds DateTime's default value.
    /// </summary>
    public DateTime DeliveredAt { get; set; }
    public int? Version { get; set; }
    /// <summary>
    /// It has no string twin, so it uses whatever enum handling the serializer is configured with.
    /// </summary>
    public XMLInvoiceDocType InvoiceType { get; set; }
}
