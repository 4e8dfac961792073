/*
 * Holds the fields shared by accounting documents: dates, numbers, the supplier's details, the
 * pre-tax total, signing data and the document kind. Source and Status each appear twice. One form
 * is a private string that JSON reads and writes, and the other is a public enum that code uses.
 * Each setter updates its partner through EncodeDecodeTypes, so whichever side was set last
 * decides both.
 */
using QuataVik.TaxService.Enums;
using System.Text.Json.Serialization;

namespace QuataVik.TaxService.Models.AccDocs
{
    public class AccDocBase
    {
        public Guid Id { get; set; }
        public DateTime? DealtAt { get; set; }
        public string DealNo { get; set; } = string.Empty;
        public string SerialNo { get; set; } = string.Empty;

        public string SupplierTin { get; set; } = string.Empty;
        public string SupplierVatTin { get; set; } = string.Empty;
        public string SupplierName { get; set; } = string.Empty;
        public string SupplierAddress { get; set; } = string.Empty;
        public string SupplierAdditionalInfo { get; set; } = string.Empty;
        public string SupplierBank { get; set; } = string.Empty;
        public string SupplierAccNo { get; set; } = string.Empty;
        /// <summary>
        /// Serialized under the JSON name "totalValue", not under the property name.
        /// </summary>
        [JsonInclude]
        [JsonPropertyName("totalValue")]
        public decimal TotalWithoutTaxes { get; set; }

        public DateTime? IssuedAt { get; set; }
        private string sourceName;
        private Source source;
        /// <summary>
        /// JSON "source" arrives here, and the setter decodes it into the enum at once, so Source
        /// is correct right after deserialization. sourceName has no initializer, so before either
        /// setter runs this property reads null.
        /// </summary>
        [JsonInclude]
        [JsonPropertyName("source")]
        string SourceName
        {
            get { return sourceName; }
            set
            {
                sourceName = value;
                source = EncodeDecodeTypes.DecodeSource(sourceName);
            }
        }
        [JsonIgnore]
        public Source Source
        {
            get
            {
                return source;
            }
            set
            {
                source = value;
                sourceName = EncodeDecodeTypes.EncodeSource(source);
            }
        }
        /// <summary>
        /// Starts empty while status holds the enum's default value; the two match only once one of
        /// the setters runs.
        /// </summary>
        private string statusName = string.Empty;
        private Status status;
        [JsonInclude]
        [JsonPropertyName("status")]
        string StatusName
        {
            get { return statusName; }
            set
            {
                statusName = value;
                status = EncodeDecodeTypes.DecodeStatus(statusName);
            }
        }
        [JsonIgnore]
        public Status Status
        {
            get
            {
                return status;
            }
            set
            {
                status = value;
                statusName = EncodeDecodeTypes.EncodeStatus(status);
            }
        }
        public DateTime? CreatedAt { get; set; }
        public string SupplierUser { get; set; } = string.Empty;
        public string SupplierCn { get; set; } = string.Empty;

        public Guid? SupplierSignId { get; set; }
        public int? Version { get; set; }
        public bool IsBatch { get; set; }
        public XMLAccDocType AccountingDocumentType {  get; set; }

    }
}
