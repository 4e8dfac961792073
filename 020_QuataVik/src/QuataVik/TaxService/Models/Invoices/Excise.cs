/*
 * Excise invoice model that System.Text.Json reads and writes. It adds supplier, buyer,
 * beneficiary, route, correction and excise-tax data to the InvoiceBase fields, and holds a list
 * of nested Item lines. Each coded value is stored twice: as a string under a fixed JSON name, and
 * as an enum for code. Paired setters keep the two forms in step through EncodeDecodeTypes, so
 * either side can be assigned first.
 */
using System.Text.Json.Serialization;
using QuataVik.TaxService.Enums;

namespace QuataVik.TaxService.Models.Invoices;

public class Excise : InvoiceBase
{
    /// <summary>
    /// The serializer sees only this private string, under the fixed name behalfOf. JsonInclude
    /// lets it reach a non-public member, so JSON deserialization goes through this setter.
    /// </summary>
    [JsonInclude]
    [JsonPropertyName("behalfOf")]
    private string BehalfOfName
    {
        get { return this.behalfOfName; }
        set
        {
            this.behalfOfName = value;
            // The string is stored before it is decoded, so the enum always comes from the same
            // text that is serialized back out. What an unknown or empty string decodes to is left
            // to DecodeBehalfOfType.
            this.behalfOf = EncodeDecodeTypes.DecodeBehalfOfType(this.behalfOfName);
        }
    }

    /// <summary>
    /// The backing pair starts out unsynchronised: an empty name and the enum's default value. They
    /// only line up once one of the two setters runs.
    /// </summary>
    private string behalfOfName = string.Empty;
    private BehalfOfType behalfOf;

    /// <summary>
    /// The enum form is excluded from JSON so the value is not written twice. Assigning it
    /// re-encodes the string that goes on the wire.
    /// </summary>
    [JsonIgnore]
    public BehalfOfType BehalfOf
    {
        get { return this.behalfOf; }
        set
        {
            this.behalfOf = value;
            this.behalfOfName = EncodeDecodeTypes.EncodeBehalfOfType(this.behalfOf);
        }
    }

    public DateTime? DealtAt { get; set; }

    public bool IsCorrector { get; set; }

    public string CorrectorNo { get; set; } = string.Empty;
    public DateTime? CorrectorWrittenOfAt { get; set; }

    /// <summary>
    /// Same string-and-enum pairing as behalfOf, under the JSON name correctionType. Decoding and
    /// encoding go through the correction-type pair in EncodeDecodeTypes.
    /// </summary>
    [JsonInclude]
    [JsonPropertyName("correctionType")]
    private string CorrectionTypeName
    {
        get { return this.correctionTypeName; }
        set
        {
            this.correctionTypeName = value;
            this.correctionType = EncodeDecodeTypes.DecodeCorrectionType(this.correctionTypeName);
        }
    }

    private string correctionTypeName = string.Empty;
    private CorrectionType correctionType;

    [JsonIgnore]
    public CorrectionType CorrectionType
    {
        get { return this.correctionType; }
        set
        {
            this.correctionType = value;
            this.correctionTypeName = EncodeDecodeTypes.EncodeCorrectionType(this.correctionType);
        }
    }

    /// <summary>
    /// The IDs sit alongside the text fields SourceRegion, SourceCommunity and SourceResidence
    /// further down. Nothing in this class keeps an ID and its text in agreement.
    /// </summary>
    public Guid? SourceRegionId { get; set; }
    public Guid? SourceCommunityId { get; set; }
    public Guid? SourceResidenceId { get; set; }

    public bool SourceIsCar { get; set; }

    public DateTime? JointDealtAt { get; set; }

    public bool BeneficiaryHasNoTin { get; set; }

    public Guid? DestinationRegionId { get; set; }
    public Guid? DestinationCommunityId { get; set; }
    public Guid? DestinationResidenceId { get; set; }

    /// <summary>
    /// Same pairing again, serialized as buyerIdentityType and converted by the identity-type
    /// encode and decode methods.
    /// </summary>
    [JsonInclude]
    [JsonPropertyName("buyerIdentityType")]
    private string BuyerIdentityTypeName
    {
        get { return this.buyerIdentityTypeName; }
        set
        {
            this.buyerIdentityTypeName = value;
            this.buyerIdentityType = EncodeDecodeTypes.DecodeIdentityType(this.buyerIdentityTypeName);
        }
    }

    private string buyerIdentityTypeName = string.Empty;
    private IdentityType buyerIdentityType;

    [JsonIgnore]
    public IdentityType BuyerIdentityType
    {
        get { return this.buyerIdentityType; }
        set
        {
            this.buyerIdentityType = value;
            this.buyerIdentityTypeName = EncodeDecodeTypes.EncodeIdentityType(this.buyerIdentityType);
        }
    }

    public string BuyerSsn { get; set; } = string.Empty;

    public string BuyerIdentityNo { get; set; } = string.Empty;

    public bool BuyerHasNoTin { get; set; }

    public bool BuyerIsNatural { get; set; }

    public string AuthPersonName { get; set; } = string.Empty;
    public string AuthPersonPoaNo { get; set; } = string.Empty;

    public DateTime? AuthPersonPoaIssuedAt { get; set; }

    /// <summary>
    /// TotalExcTaxAmount is the only non-nullable total here, so it reads 0 when missing from the
    /// JSON. The nullable totals stay null.
    /// </summary>
    public decimal? TotalVatAmount { get; set; }
    public decimal? TotalIncEnvTax { get; set; }
    public decimal TotalExcTaxAmount { get; set; }
    public decimal? TotalContainerValue { get; set; }

    public bool Traceable { get; set; }
    public bool FinalUse { get; set; }

    /// <summary>
    /// HasCodes is serialized but Markings is not. A serialize-then-deserialize round trip
    /// therefore keeps the flag and loses the list, leaving Markings null.
    /// </summary>
    public bool HasCodes { get; set; }
    [JsonIgnore]
    public List<string>? Markings { get; set; }

    public Guid? SupplierSignId { get; set; }
    public Guid? BuyerSignId { get; set; }
    public DateTime? ApprovedAt { get; set; }

    /// <summary>
    /// Null rather than an empty list when the JSON has no items.
    /// </summary>
    public List<Item>? Items { get; set; }
    public string CrmNo { get; set; } = string.Empty;
    public string AdditionalInfo { get; set; } = string.Empty;
    public string DealNo { get; set; } = string.Empty;
    public string SerialNo { get; set; } = string.Empty;

    /// <summary>
    /// A public parameterless constructor gives the serializer a way to create the object before
    /// filling its properties.
    /// </summary>
    public Excise()
    { }

    /// <summary>
    /// One excise line of the invoice. The identifier, quantities, prices, VAT rate and name come
    /// from ItemBase; this class adds excise, container, environmental-tax and previous-document
    /// data.
    /// </summary>
    public class Item : ItemBase
    {
        /// <summary>
        /// Internal, yet still serialized as classifierId because of JsonInclude. Code outside the
        /// assembly cannot set it directly.
        /// </summary>
        [JsonInclude]
        [JsonPropertyName("classifierId")]
        internal Guid? ClassifierId { get; set; }

        /// <summary>
        /// Plain ints, so both are 0 when absent from the JSON.
        /// </summary>
        public int OffSet { get; set; }
        public int Limit { get; set; }
        public decimal? VolumeLiters { get; set; }
        /// <summary>
        /// The JSON form of Discount is handled by DiscountConverter rather than by the
        /// serializer's default decimal handling.
        /// </summary>
        [JsonConverter(typeof(DiscountConverter))]
        public decimal? Discount { get; set; }
        /// <summary>
        /// Non-nullable, unlike the line's other amounts: a missing value reads as 0, not null.
        /// </summary>
        public decimal ExcTaxRate { get; set; }
        public decimal ExcTaxAmount { get; set; }
        public decimal? ContainerValue { get; set; }
        public decimal? IncEnvTax { get; set; }
        public Guid? ParentId { get; set; }

        /// <summary>
        /// Wire form previousDocumentType, paired with the PreviousDocumentType enum below in the
        /// same way as the invoice-level coded fields.
        /// </summary>
        [JsonInclude]
        [JsonPropertyName("previousDocumentType")]
        private string PreviousDocumentTypeName
        {
            get { return this.previousDocumentTypeName; }
            set
            {
                this.previousDocumentTypeName = value;
                this.previousDocumentType = EncodeDecodeTypes.DecodePreviousDocumentType(this.previousDocumentTypeName);
            }
        }
        private string previousDocumentTypeName = string.Empty;
        private PreviousDocumentType previousDocumentType;

        [JsonIgnore]
        public PreviousDocumentType PreviousDocumentType
        {
            get { return this.previousDocumentType; }
            set
            {
                this.previousDocumentType = value;
                this.previousDocumentTypeName = EncodeDecodeTypes.EncodePreviousDocumentType(this.previousDocumentType);
            }
        }

        public string PreviousDocumentNumber { get; set; } = string.Empty;
        public string SeqNoByPreviousDoc { get; set; } = string.Empty;
        public Guid? ProductFeacnId { get; set; }
        public Guid? UnitByFeacnId { get; set; }
        public decimal? QuantityByFeacn { get; set; }

        /// <summary>
        /// Wire form dealType. Unlike the other pairs, the enum side is nullable, so "no deal type"
        /// can be held and encoded.
        /// </summary>
        [JsonInclude]
        [JsonPropertyName("dealType")]
        private string DealTypeName
        {
            get { return this.dealTypeName; }
            set
            {
                this.dealTypeName = value;
                this.dealType = EncodeDecodeTypes.DecodeInvoiceDealType(this.dealTypeName);
            }
        }
        private string dealTypeName = string.Empty;
        private InvoiceDealType? dealType;

        [JsonIgnore]
        public InvoiceDealType? DealType
        {
            get { return this.dealType; }
            set
            {
                this.dealType = value;
                // EncodeInvoiceDealType receives the nullable value as is. What string null maps
                // to is decided there.
                this.dealTypeName = EncodeDecodeTypes.EncodeInvoiceDealType(this.dealType);
            }
        }
        /// <summary>
        /// Classifier is never read from or written to JSON; only ClassifierId travels.
        /// </summary>
        [JsonIgnore]
        public string Classifier { get; set; } =  string.Empty;
    }

    /// <summary>
    /// Every text field starts as an empty string, so a property absent from the JSON reads as
    /// empty rather than null.
    /// </summary>
    public string Tin { get; set; } = string.Empty;
    public string SupplierTin { get; set; } = string.Empty;
    public string SupplierVatTin { get; set; } = string.Empty;
    public string SupplierName { get; set; } = string.Empty;
    public string SupplierAddress { get; set; } = string.Empty;
    public string SupplierAdditionalInfo { get; set; } = string.Empty;
    public string SupplierBank { get; set; } = string.Empty;
    public string SupplierAccNo { get; set; } = string.Empty;
    public string SourceRegion { get; set; } = string.Empty;
    public string SourceCommunity { get; set; } = string.Empty;
    public string SourceResidence { get; set; } = string.Empty;
    public string SourceStreet { get; set; } = string.Empty;
    public string SourceHouse { get; set; } = string.Empty;
    public string SourceApartment { get; set; } = string.Empty;
    public string SourceFullAddress { get; set; } = string.Empty;
    public string SourceCarMake { get; set; } = string.Empty;
    public string SourceCarPlateNumber { get; set; } = string.Empty;
    public string PoaNumber { get; set; } = string.Empty;
    public string JointDealNo { get; set; } = string.Empty;
    public string BeneficiaryTin { get; set; } = string.Empty;
    public string BeneficiaryVatTin { get; set; } = string.Empty;
    public string BeneficiaryName { get; set; } = string.Empty;
    public string BeneficiaryAddress { get; set; } = string.Empty;
    public string BeneficiaryAdditionalInfo { get; set; } = string.Empty;
    public string BeneficiaryBank { get; set; } = string.Empty;
    public string BeneficiaryAccNo { get; set; } = string.Empty;
    public string BuyerTin { get; set; } = string.Empty;
    public string BuyerVatTin { get; set; } = string.Empty;
    public string BuyerName { get; set; } = string.Empty;
    public string BuyerAddress { get; set; } = string.Empty;
    public string BuyerAdditionalInfo { get; set; } = string.Empty;
    public string BuyerBank { get; set; } = string.Empty;
    public string BuyerAccNo { get; set; } = string.Empty;
    public string DestinationRegion { get; set; } = string.Empty;
    public string DestinationCommunity { get; set; } = string.Empty;
    public string DestinationResidence { get; set; } = string.Empty;
    public string DestinationStreet { get; set; } = string.Empty;
    public string DestinationHouse { get; set; } = string.Empty;
    public string DestinationApartment { get; set; } = string.Empty;
    public string DestinationFullAddress { get; set; } = string.Empty;
    public string DeliveryMethod { get; set; } = string.Empty;
    public string SupplierCn { get; set; } = string.Empty;
    public string BuyerCn { get; set; } = string.Empty;
    public string SupplierUser { get; set; } = string.Empty;
    public string BuyerUser { get; set; } = string.Empty;
}
