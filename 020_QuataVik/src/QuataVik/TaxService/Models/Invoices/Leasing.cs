/*
 * Leasing invoice model extending InvoiceBase with deal data and its parties: the lessor, the
 * lessee, a delivery address and a destination address. Each address is kept both as nullable
 * place Ids and as text parts plus a full text. The lessee identity type exists as a private JSON
 * string and a public enum, and each setter refreshes the other through EncodeDecodeTypes. Signing
 * data for both sides and the line items in the nested Item class complete the model.
 */
using QuataVik.TaxService.Enums;
using System.Text.Json.Serialization;

namespace QuataVik.TaxService.Models.Invoices
{
    public class Leasing : InvoiceBase
    {
        public DateTime? DealtAt { get; set; }
        public string CrmNo { get; set; } = string.Empty;

        public string AdditionalInfo { get; set; } = string.Empty;

        public string DealNo { get; set; } = string.Empty;
        public string SerialNo { get; set; } = string.Empty;

        public string LessorTin { get; set; } = string.Empty;
        public string LessorVatTin { get; set; } = string.Empty;
        public string LessorName { get; set; } = string.Empty;
        public string LessorAddress { get; set; } = string.Empty;
        public string LessorAdditionalInfo { get; set; } = string.Empty;
        public string LessorBank { get; set; } = string.Empty;
        public string LessorAccNo { get; set; } = string.Empty;
        /// <summary>
        /// The four nullable Ids and the text fields below describe the same address, but nothing
        /// here keeps them in step; each is set on its own.
        /// </summary>
        public Guid? LessorCountryId { get; set; }
        public Guid? LessorRegionId { get; set; }
        public Guid? LessorCommunityId { get; set; }
        public Guid? LessorResidenceId { get; set; }
        public string LessorCountry { get; set; } = string.Empty;
        public string LessorRegion { get; set; } = string.Empty;
        public string LessorCommunity { get; set; } = string.Empty;
        public string LessorResidence { get; set; } = string.Empty;
        public string LessorStreet { get; set; } = string.Empty;
        public string LessorHouse { get; set; } = string.Empty;
        public string LessorApartment { get; set; } = string.Empty;
        public string LessorOtherAddress { get; set; } = string.Empty;
        public string LessorFullAddress { get; set; } = string.Empty;

        /// <summary>
        /// Delivery address in the same Id-plus-text layout as the lessor's.
        /// </summary>
        public Guid? DeliveryCountryId { get; set; }
        public Guid? DeliveryRegionId { get; set; }
        public Guid? DeliveryCommunityId { get; set; }
        public Guid? DeliveryResidenceId { get; set; }
        public string DeliveryCountry { get; set; } = string.Empty;
        public string DeliveryRegion { get; set; } = string.Empty;
        public string DeliveryCommunity { get; set; } = string.Empty;
        public string DeliveryResidence { get; set; } = string.Empty;
        public string DeliveryStreet { get; set; } = string.Empty;
        public string DeliveryHouse { get; set; } = string.Empty;
        public string DeliveryApartment { get; set; } = string.Empty;
        public string DeliveryOtherAddress { get; set; } = string.Empty;
        public string DeliveryFullAddress { get; set; } = string.Empty;

        /// <summary>
        /// Flags for a lessee without a TIN and for a natural person; they are stored as given and
        /// are not checked against the TIN or identity fields that follow.
        /// </summary>
        public bool LesseeHasNoTin { get; set; }
        public bool LesseeIsNatural { get; set; }
        public string LesseeResidenceAddress { get; set; } = string.Empty;
        public string LesseeTin { get; set; } = string.Empty;
        public string LesseeVatTin { get; set; } = string.Empty;
        public string LesseeName { get; set; } = string.Empty;
        public string LesseeAddress { get; set; } = string.Empty;
        public string LesseeAdditionalInfo { get; set; } = string.Empty;

        public string LesseeSsn { get; set; } = string.Empty;
        /// <summary>
        /// Backing pair for the lessee identity type. The enum starts at its default value and the
        /// name starts empty, and neither is derived from the other until one of the setters runs.
        /// </summary>
        private IdentityType lesseeIdentityType;
        private string lesseeIdentityTypeName = string.Empty;
        /// <summary>
        /// JSON "lesseeIdentityType" passes through this private property, and its setter decodes
        /// the text so LesseeIdentityType is ready after deserialization. If the JSON has no such
        /// key, System.Text.Json never calls the setter and both fields keep their initial values.
        /// </summary>
        [JsonInclude]
        [JsonPropertyName("lesseeIdentityType")]
        private string LesseeIdentityTypeName 
        { 
            get { 
                return lesseeIdentityTypeName; 
            } 
            set { 
                lesseeIdentityTypeName = value;
                lesseeIdentityType = EncodeDecodeTypes.DecodeIdentityType(lesseeIdentityTypeName);
            } 
        }
        /// <summary>
        /// Setting the enum re-encodes the JSON text, so later serialization writes the value set
        /// in code.
        /// </summary>
        [JsonIgnore]
        public IdentityType LesseeIdentityType
        {
            get
            {
                return lesseeIdentityType;
            }
            set
            {
                lesseeIdentityType = value;
                lesseeIdentityTypeName = EncodeDecodeTypes.EncodeIdentityType(lesseeIdentityType);
            }
        }
        public string LesseeIdentityNo { get; set; } = string.Empty;
        public string LesseeBank { get; set; } = string.Empty;
        public string LesseeAccNo { get; set; } = string.Empty;
        public Guid? LesseeCountryId { get; set; }
        public Guid? LesseeRegionId { get; set; }
        public Guid? LesseeCommunityId { get; set; }
        public Guid? LesseeResidenceId { get; set; }
        public string LesseeCountry { get; set; } = string.Empty;
        public string LesseeRegion { get; set; } = string.Empty;
        public string LesseeCommunity { get; set; } = string.Empty;
        public string LesseeResidence { get; set; } = string.Empty;
        public string LesseeStreet { get; set; } = string.Empty;
        public string LesseeHouse { get; set; } = string.Empty;
        public string LesseeApartment { get; set; } = string.Empty;
        public string LesseeOtherAddress { get; set; } = string.Empty;
        public string LesseeFullAddress { get; set; } = string.Empty;

        /// <summary>
        /// Destination address, in the same layout again.
        /// </summary>
        public Guid? DestinationCountryId { get; set; }
        public Guid? DestinationRegionId { get; set; }
        public Guid? DestinationCommunityId { get; set; }
        public Guid? DestinationResidenceId { get; set; }
        public string DestinationCountry { get; set; } = string.Empty;
        public string DestinationRegion { get; set; } = string.Empty;
        public string DestinationCommunity { get; set; } = string.Empty;
        public string DestinationResidence { get; set; } = string.Empty;
        public string DestinationStreet { get; set; } = string.Empty;
        public string DestinationHouse { get; set; } = string.Empty;
        public string DestinationApartment { get; set; } = string.Empty;
        public string DestinationOtherAddress { get; set; } = string.Empty;
        public string DestinationFullAddress { get; set; } = string.Empty;

        /// <summary>
        /// Authorized person's name, Poa number and Poa issue date.
        /// </summary>
        public string AuthPersonName { get; set; } = string.Empty;
        public string AuthPersonPoaNo { get; set; } = string.Empty;
        public DateTime? AuthPersonPoaIssuedAt { get; set; }


        /// <summary>
        /// Nullable, so a missing VAT total stays null rather than zero.
        /// </summary>
        public decimal? TotalVatAmount { get; set; }

        /// <summary>
        /// Cn, user and sign Id are each kept separately for the lessor and the lessee.
        /// </summary>
        public string LessorCn { get; set; } = string.Empty;
        public string LesseeCn { get; set; } = string.Empty;
        public string LessorUser { get; set; } = string.Empty;
        public string LesseeUser { get; set; } = string.Empty;

        public Guid? LessorSignId { get; set; }
        public Guid? LesseeSignId { get; set; }
        public DateTime? ApprovedAt { get; set; }
        /// <summary>
        /// Adds no members to ItemBase; it gives leasing items their own type for the Items list.
        /// </summary>
        public class Item : ItemBase 
        {
            public Item()
            {

            }
        }
        /// <summary>
        /// Has no initializer, so Items is null until assigned or filled from JSON.
        /// </summary>
        public List<Item> Items { get; set; }
    }
}
