/*
 * Describes a traceable-goods accounting document built on AccDocBase, with a list of goods items
 * and the source, supplier, delivery and destination details, many also held in a Russian-language
 * variant. Each item carries the type of a previous document in two linked forms: an enum for code
 * and a string name for JSON. Setting either form updates the other through EncodeDecodeTypes, so
 * the two stay in step whichever side writes last.
 */
using QuataVik.TaxService.Enums;
using System.Text.Json.Serialization;

namespace QuataVik.TaxService.Models.AccDocs
{
    public class AccDocTraceableG : AccDocBase
    {
        public class Item : ItemBase
        {
            /// <summary>
            /// Backing fields shared by the two PreviousDocumentType properties below, so a write
            /// through one is seen through the other.
            /// </summary>
            private PreviousDocumentType previousDocumentType;
            private string previousDocumentTypeName = string.Empty;

            /// <summary>
            /// JsonInclude lets the serializer use this non-public property, so JSON carries the
            /// string under "previousDocumentType" and reading a document decodes it into the enum.
            /// </summary>
            [JsonInclude, JsonPropertyName("previousDocumentType")]
            private string PreviousDocumentTypeName
            {
                get => previousDocumentTypeName;
                set
                {
                    previousDocumentTypeName = value;
                    previousDocumentType = EncodeDecodeTypes.DecodePreviousDocumentType(previousDocumentTypeName);
                }
            }
            /// <summary>
            /// Kept out of JSON so the type is written only once, as its string name; assigning the
            /// enum re-encodes that name.
            /// </summary>
            [JsonIgnore]
            public PreviousDocumentType PreviousDocumentType
            {
                get => previousDocumentType;
                set
                {
                    previousDocumentType = value;
                    previousDocumentTypeName = EncodeDecodeTypes.EncodePreviousDocumentType(previousDocumentType);
                }
            }
            public string PreviousDocumentNumber { get; set; } = string.Empty;
            public string SeqNoByPreviousDoc { get; set; } = string.Empty;
            public string NameRu { get; set; } = string.Empty;
            public Guid ProductFeacnId { get; set; }
            /// <summary>
            /// Nullable, so a missing quantity stays null rather than becoming zero.
            /// </summary>
            public decimal? QuantityByFeacn { get; set; }
            public string UnitByFeacnId { get; set; } = string.Empty;
            public string UnitRu { get; set; } = string.Empty;
            public decimal? UnitPrice { get; set; }
        }

        /// <summary>
        /// Null by default rather than an empty list, so callers must check for null before
        /// iterating.
        /// </summary>
        public List<Item>? Items { get; set; } = null;
        public DateTime DeliveredAt { get; set; }
        /// <summary>
        /// These region, community and residence identifiers stay null when not set, unlike the
        /// address text fields, which default to empty strings.
        /// </summary>
        public Guid? SourceRegionId { get; set; } = null;
        public Guid? SourceCommunityId { get; set; } = null;
        public Guid? SourceResidenceId { get; set; } = null;
        public string ContractAdditionalInfo { get; set; } = string.Empty;
        public string ContractAdditionalInfoRu { get; set; } = string.Empty;
        public string SourceRegion { get; set; } = string.Empty;
        public string SourceCommunity { get; set; } = string.Empty;
        public string SourceResidence { get; set; } = string.Empty;
        public string SourceStreet { get; set; } = string.Empty;
        public string SourceHouse { get; set; } = string.Empty;
        public string SourceApartment { get; set; } = string.Empty;
        public string SourceFullAddress { get; set; } = string.Empty;
        public string SupplierNameRu { get; set; } = string.Empty;
        public string SupplierAddressRu { get; set; } = string.Empty;
        public string SupplierAdditionalInfoRu { get; set; } = string.Empty;
        public string SupplierBankRu { get; set; } = string.Empty;
        public string SourceAddressRu { get; set; } = string.Empty;
        public string DeliveryMethod { get; set; } = string.Empty;
        public string DeliveryAdditionalInfo { get; set; } = string.Empty;
        public string DeliveryAdditionalInfoRu { get; set; } = string.Empty;
        public string DestinationCountry { get; set; } = string.Empty;
        public string DestinationAddress { get; set; } = string.Empty;
        public string DestinationAddressRu { get; set; } = string.Empty;
        public string DestinationAdditionalInfo { get; set; } = string.Empty;
        public string DestinationAdditionalInfoRu { get; set; } = string.Empty;
    }
}
