/*
 * Describes a transportation accounting document built on AccDocBase, recording when goods were
 * transferred, the source and destination as region, community and residence identifiers plus
 * address text, and optionally a car as the source. Its items add a classifier, a unit price and a
 * discount to ItemBase. The classifier text is kept out of JSON, while its identifier is
 * serialized under "classifierId".
 */
using System.Text.Json.Serialization;

namespace QuataVik.TaxService.Models.AccDocs
{
    public class AccDocTransportation : AccDocBase
    {
        public class Item : ItemBase
        {
            /// <summary>
            /// Not serialized, so JSON carries only the classifier identifier below.
            /// </summary>
            [JsonIgnore]
            public string Classifier { get; set; } = string.Empty;

            /// <summary>
            /// Internal but included in JSON under "classifierId"; it stays null when no classifier
            /// is set.
            /// </summary>
            [JsonInclude, JsonPropertyName("classifierId")]
            internal Guid? ClassifierId { get; set; } = null;

            public decimal? UnitPrice { get; set; } = null;

            /// <summary>
            /// The discount's JSON form is read and written by DiscountConverter rather than the
            /// default number handling.
            /// </summary>
            [JsonConverter(typeof(DiscountConverter))]
            public decimal? Discount { get; set; }
        }

        public DateTime TransferredAt { get; set; }
        public Guid? SourceRegionId { get; set; } = null;
        public Guid? SourceCommunityId { get; set; } = null;
        public Guid? SourceResidenceId { get; set; } = null;
        public Guid? DestinationRegionId { get; set; } = null;
        public Guid? DestinationCommunityId { get; set; } = null;
        public Guid? DestinationResidenceId { get; set; } = null;
        /// <summary>
        /// False by default; the car make and plate fields below describe the source when this is
        /// set.
        /// </summary>
        public bool SourceIsCar { get; set; } = false;
        public string AdditionalInfo { get; set; } = string.Empty;
        public string DeliveryMethod { get; set; } = string.Empty;
        public string SourceRegion { get; set; } = string.Empty;
        public string SourceCommunity { get; set; } = string.Empty;
        public string SourceResidence { get; set; } = string.Empty;
        public string SourceStreet { get; set; } = string.Empty;
        public string SourceHouse { get; set; } = string.Empty;
        public string SourceApartment { get; set; } = string.Empty;
        public string SourceFullAddress { get; set; } = string.Empty;
        public string DestinationRegion { get; set; } = string.Empty;
        public string DestinationCommunity { get; set; } = string.Empty;
        public string DestinationResidence { get; set; } = string.Empty;
        public string DestinationStreet { get; set; } = string.Empty;
        public string DestinationHouse { get; set; } = string.Empty;
        public string DestinationApartment { get; set; } = string.Empty;
        public string DestinationFullAddress { get; set; } = string.Empty;
        public string SourceCarMake { get; set; } = string.Empty;
        public string SourceCarPlateNumber { get; set; } = string.Empty;
        /// <summary>
        /// Null by default, so a document with no item list serializes as null rather than an empty
        /// list.
        /// </summary>
        public List<Item>? Items { get; set; } = null;
    }
}
