/*
 * Goods invoice model for System.Text.Json. Its party, route, correction and totals fields match
 * Excise, with these differences: there is no TotalExcTaxAmount, and TotalVatAmount is
 * non-nullable. Its nested Item lacks the excise line fields OffSet, Limit, VolumeLiters,
 * ExcTaxRate and ExcTaxAmount. Coded values are kept as a private JSON string plus a public enum,
 * with each setter re-deriving the other form through EncodeDecodeTypes.
 */
using System.Text.Json.Serialization;
using QuataVik.TaxService.Enums;

namespace QuataVik.TaxService.Models.Invoices;

public class Good : InvoiceBase
{
    /// <summary>
    /// Serialized under behalfOf. Deserialization sets the string, and the setter then decodes it
    /// into the enum field.
    /// </summary>
    [JsonInclude]
    [JsonPropertyName("behalfOf")]
    private string BehalfOfName
    {
        get { return this.behalfOfName; }
        set
        {
            this.behalfOfName = value;
            this.behalfOf = EncodeDecodeTypes.DecodeBehalfOfType(this.behalfOfName);
        }
    }

    /// <summary>
    /// Until a setter runs, this empty string and the enum default are not derived from each other.
    /// </summary>
    private string behalfOfName = string.Empty;
    private BehalfOfType behalfOf;

    /// <summary>
    /// Setting the enum re-encodes behalfOfName. That string is what JsonInclude writes out,
    /// because this property is ignored by the serializer.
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
    /// JSON name correctionType; the decode follows the assignment so the enum matches the stored
    /// text.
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
    /// The GUIDs and the matching text fields lower down are independent properties; updating one
    /// does not touch the other.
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
    /// JSON name buyerIdentityType, converted with the identity-type pair of EncodeDecodeTypes.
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
    /// Non-nullable, so a goods invoice without this value in the JSON reads 0, while the other two
    /// totals stay null.
    /// </summary>
    public decimal TotalVatAmount { get; set; }
    public decimal? TotalIncEnvTax { get; set; }
    public decimal? TotalContainerValue { get; set; }

    public Guid? SupplierSignId { get; set; }
    public Guid? BuyerSignId { get; set; }
    public DateTime? ApprovedAt { get; set; }

    public bool Traceable { get; set; }
    public bool FinalUse { get; set; }

    /// <summary>
    /// Markings is never serialized. After a JSON round trip HasCodes may be true while Markings is
    /// null.
    /// </summary>
    public bool HasCodes { get; set; }
    [JsonIgnore]
    public List<string>? Markings { get; set; }

    /// <summary>
    /// Left null when the JSON carries no items.
    /// </summary>
    public List<Item>? Items { get; set; }
    public string CrmNo { get; set; } = string.Empty;
    public string AdditionalInfo { get; set; } = string.Empty;
    public string DealNo { get; set; } = string.Empty;
    public string SerialNo { get; set; } = string.Empty;

    /// <summary>
    /// Gives the serializer a public no-argument constructor to instantiate the invoice.
    /// </summary>
    public Good()
    { }

    /// <summary>
    /// A goods line. Its shared line data comes from ItemBase; it adds discount, container and
    /// environmental-tax amounts, a parent ID and previous-document references.
    /// </summary>
    public class Item : ItemBase
    {
        /// <summary>
        /// Being internal keeps it out of outside code, but JsonInclude still reads and writes it
        /// as classifierId.
        /// </summary>
        [JsonInclude]
        [JsonPropertyName("classifierId")]
        internal Guid? ClassifierId { get; set; }
        /// <summary>
        /// DiscountConverter, not the default decimal handling, controls how this value appears in
        /// JSON.
        /// </summary>
        [JsonConverter(typeof(DiscountConverter))]
        public decimal? Discount { get; set; }
        public decimal? ContainerValue { get; set; }
        public decimal? IncEnvTax { get; set; }
        public Guid? ParentId { get; set; }

        /// <summary>
        /// previousDocumentType on the wire, synced both ways with the enum property below.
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
        /// dealType on the wire. The enum side is nullable, so the encoder also receives null
        /// values.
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
                this.dealTypeName = EncodeDecodeTypes.EncodeInvoiceDealType(this.dealType);
            }
        }
        /// <summary>
        /// Ignored by the serializer, unlike ClassifierId above.
        /// </summary>
        [JsonIgnore]
        public string Classifier { get; set; } = string.Empty;
    }

    /// <summary>
    /// Initialised to empty strings, so fields missing from the JSON read as empty instead of null.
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
