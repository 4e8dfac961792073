/*
 * Service invoice model extending InvoiceBase with deal data, corrector details, the supplier,
 * beneficiary and buyer parties, an authorized person, social cost data, signing data and line
 * items. Five enum values each live twice: behalf-of, correction type, buyer identity type, social
 * cost type and the social cost person's document type. One form is a private JSON string and the
 * other a public enum. Each setter updates its partner through EncodeDecodeTypes, so the last one
 * set decides both. The nested Item class keeps its deal type in the same kind of pair.
 */
using QuataVik.TaxService.Enums;
using System.Text.Json.Serialization;

namespace QuataVik.TaxService.Models.Invoices
{
    public class Service : InvoiceBase
    {
        public DateTime? DealtAt { get; set; }
        public string CrmNo { get; set; } = string.Empty;

        public string AdditionalInfo { get; set; } = string.Empty;
        public string DealNo { get; set; } = string.Empty;
        public string SerialNo { get; set; } = string.Empty;

        /// <summary>
        /// Backing pair for BehalfOf. behalfOfName starts empty and behalfOf at the enum default,
        /// and the two are unrelated until a setter runs.
        /// </summary>
        private BehalfOfType behalfOf;
        private string behalfOfName = string.Empty;
        /// <summary>
        /// JSON "behalfOf" enters and leaves through this private string. The setter decodes it at
        /// once, so BehalfOf is valid after deserialization; if the key is absent from the JSON,
        /// the setter is never called.
        /// </summary>
        [JsonInclude]
        [JsonPropertyName("behalfOf")]
        private string BehalfOfName
        {
            get
            {
                return behalfOfName;
            }
            set
            {
                behalfOfName = value;
                behalfOf = EncodeDecodeTypes.DecodeBehalfOfType(behalfOfName);
            }
        }
        /// <summary>
        /// Setting the enum re-encodes the text, so the next serialization writes it.
        /// </summary>
        [JsonIgnore]
        public BehalfOfType BehalfOf
        {
            get
            {
                return behalfOf;
            }
            set
            {
                behalfOf = value;
                behalfOfName = EncodeDecodeTypes.EncodeBehalfOfType(behalfOf);
            }
        }
        /// <summary>
        /// IsCorrector, CorrectorNo and CorrectorWrittenOfAt are independent properties; nothing
        /// here ties the number or the date to the flag.
        /// </summary>
        public bool IsCorrector { get; set; }
        public string CorrectorNo { get; set; } = string.Empty;
        public DateTime? CorrectorWrittenOfAt { get; set; }
        private CorrectionType correctionType;
        private string correctionTypeName = string.Empty;
        /// <summary>
        /// JSON "correctionType" is decoded into correctionType as soon as it is assigned, the same
        /// way as behalfOf.
        /// </summary>
        [JsonInclude]
        [JsonPropertyName("correctionType")]
        private string CorrectionTypeName
        {
            get
            {
                return correctionTypeName;
            }
            set
            {
                correctionTypeName = value;
                correctionType = EncodeDecodeTypes.DecodeCorrectionType(correctionTypeName);
            }
        }
        /// <summary>
        /// Writing the enum also refreshes correctionTypeName for output.
        /// </summary>
        [JsonIgnore]
        public CorrectionType CorrectionType
        {
            get
            {
                return correctionType;
            }
            set
            {
                correctionType = value;
                correctionTypeName = EncodeDecodeTypes.EncodeCorrectionType(correctionType);
            }
        }

        public string SupplierTin { get; set; } = string.Empty;
        public string SupplierVatTin { get; set; } = string.Empty;
        public string SupplierName { get; set; } = string.Empty;
        public string SupplierAddress { get; set; } = string.Empty;
        public string SupplierAdditionalInfo { get; set; } = string.Empty;
        public string SupplierBank { get; set; } = string.Empty;
        public string SupplierAccNo { get; set; } = string.Empty;

        public string PoaNumber { get; set; } = string.Empty;

        public string JointDealNo { get; set; } = string.Empty;
        public DateTime? JointDealtAt { get; set; }

        /// <summary>
        /// Beneficiary party with its own no-TIN flag, laid out like the buyer below.
        /// </summary>
        public bool BeneficiaryHasNoTin { get; set; }
        public string BeneficiaryTin { get; set; } = string.Empty;
        public string BeneficiaryVatTin { get; set; } = string.Empty;
        public string BeneficiaryName { get; set; } = string.Empty;
        public string BeneficiaryAddress { get; set; } = string.Empty;
        public string BeneficiaryAdditionalInfo { get; set; } = string.Empty;
        public string BeneficiaryBank { get; set; } = string.Empty;
        public string BeneficiaryAccNo { get; set; } = string.Empty;

        /// <summary>
        /// Buyer party. BuyerHasNoTin and BuyerIsNatural are stored as given and are not checked
        /// against the buyer's TIN or identity fields.
        /// </summary>
        public bool BuyerHasNoTin { get; set; }
        public string BuyerTin { get; set; } = string.Empty;
        public string BuyerVatTin { get; set; } = string.Empty;
        public string BuyerName { get; set; } = string.Empty;
        public string BuyerAddress { get; set; } = string.Empty;
        public string BuyerAdditionalInfo { get; set; } = string.Empty;
        public string BuyerBank { get; set; } = string.Empty;
        public string BuyerAccNo { get; set; } = string.Empty;

        public string BuyerSsn { get; set; } = string.Empty;
        /// <summary>
        /// Buyer identity type pair; it uses the same identity codec as the social cost person
        /// document type further down.
        /// </summary>
        private IdentityType buyerIdentityType;
        private string buyerIdentityTypeName = string.Empty;
        /// <summary>
        /// Maps to JSON "buyerIdentityType" and decodes on every assignment, so BuyerIdentityType
        /// mirrors the last text assigned through JSON or this setter.
        /// </summary>
        [JsonInclude]
        [JsonPropertyName("buyerIdentityType")]
        private string BuyerIdentityTypeName
        {
            get
            {
                return buyerIdentityTypeName;
            }
            set
            {
                buyerIdentityTypeName = value;
                buyerIdentityType = EncodeDecodeTypes.DecodeIdentityType(buyerIdentityTypeName);
            }
        }
        /// <summary>
        /// Setting the enum rewrites buyerIdentityTypeName, so the JSON side matches the value set
        /// in code.
        /// </summary>
        [JsonIgnore]
        public IdentityType BuyerIdentityType
        {
            get
            {
                return buyerIdentityType;
            }
            set
            {
                buyerIdentityType = value;
                buyerIdentityTypeName = EncodeDecodeTypes.EncodeIdentityType(buyerIdentityType);
            }
        }
        public string BuyerIdentityNo { get; set; } = string.Empty;
        public bool BuyerIsNatural { get; set; }

        public string AuthPersonName { get; set; } = string.Empty;
        public string AuthPersonPoaNo { get; set; } = string.Empty;
        public DateTime? AuthPersonPoaIssuedAt { get; set; }

        /// <summary>
        /// Non-nullable here, so a missing VAT total reads as zero.
        /// </summary>
        public decimal TotalVatAmount { get; set; }

        public string SupplierCn { get; set; } = string.Empty;
        public string BuyerCn { get; set; } = string.Empty;
        public string SupplierUser { get; set; } = string.Empty;
        public string BuyerUser { get; set; } = string.Empty;

        public string Tin {  get; set; }  = string.Empty;

        public Guid? SupplierSignId { get; set; }
        public Guid? BuyerSignId { get; set; }
        public DateTime? ApprovedAt { get; set; }

        public bool CitizenArmenia { get; set; }
        public bool PhysicalPersonChecked { get; set; }
        public bool InsuringEmployer { get; set; }
        public bool SocialCostPersonChecked { get; set; }
        /// <summary>
        /// Social cost type pair. The enum starts at its default and the text starts empty until a
        /// setter runs.
        /// </summary>
        private SocialCostType socialCostType;
        private string socialCostTypeName = string.Empty;
        /// <summary>
        /// JSON "socialCostType" arrives here and is decoded immediately into socialCostType.
        /// </summary>
        [JsonInclude]
        [JsonPropertyName("socialCostType")]
        private string SocialCostTypeName
        {
            get
            {
                return socialCostTypeName;
            }
            set
            {
                socialCostTypeName = value;
                socialCostType = EncodeDecodeTypes.DecodeSocialCostType(socialCostTypeName);
            }
        }
        /// <summary>
        /// Setting the enum re-encodes socialCostTypeName for serialization.
        /// </summary>
        [JsonIgnore]
        public SocialCostType SocialCostType
        {
            get
            {
                return socialCostType;
            }
            set
            {
                socialCostType = value;
                socialCostTypeName = EncodeDecodeTypes.EncodeSocialCostType(socialCostType);
            }
        }
        /// <summary>
        /// These two properties, and SocialCostPersonSerialNum below, have no initializer and are
        /// null until set, unlike the empty-string defaults elsewhere.
        /// </summary>
        public string SocialCostReference { get; set; }
        public string SocialCostPersonFullName { get; set; }
        /// <summary>
        /// The social cost person's document type is decoded with the identity type codec, not with
        /// a codec of its own.
        /// </summary>
        private IdentityType socialCostPersonDocType;
        private string socialCostPersonDocTypeName = string.Empty;
        /// <summary>
        /// JSON "socialCostPersonDocType" is read and written through this private string and
        /// decoded on assignment.
        /// </summary>
        [JsonInclude]
        [JsonPropertyName("socialCostPersonDocType")]
        private string SocialCostPersonDocTypeName
        {
            get
            {
                return socialCostPersonDocTypeName;
            }
            set
            {
                socialCostPersonDocTypeName = value;
                socialCostPersonDocType = EncodeDecodeTypes.DecodeIdentityType(socialCostPersonDocTypeName);
            }
        }
        [JsonIgnore]
        public IdentityType SocialCostPersonDocType
        {
            get
            {
                return socialCostPersonDocType;
            }
            set
            {
                socialCostPersonDocType = value;
                socialCostPersonDocTypeName = EncodeDecodeTypes.EncodeIdentityType(socialCostPersonDocType);
            }
        }
        public string SocialCostPersonSerialNum { get; set; }
        public class Item : ItemBase
        {
            /// <summary>
            /// Discount goes through DiscountConverter for JSON rather than the default decimal
            /// handling. It is nullable, so an item can carry no discount.
            /// </summary>
            [JsonConverter(typeof(DiscountConverter))]
            public decimal? Discount { get; set; }
            public Guid? ParentId { get; set; }
            /// <summary>
            /// Deal type pair: the enum is nullable and starts null, and the EncodeInvoiceDealType
            /// call below receives that nullable value.
            /// </summary>
            private InvoiceDealType? dealType;
            private string dealTypeName = string.Empty;
            /// <summary>
            /// JSON "dealType" is decoded into dealType whenever it is assigned. If there is no
            /// such key, the pair keeps null and an empty string.
            /// </summary>
            [JsonInclude]
            [JsonPropertyName("dealType")]
            private string DealTypeName
            {
                get
                {
                    return dealTypeName;
                }
                set
                {
                    dealTypeName = value;
                    dealType = EncodeDecodeTypes.DecodeInvoiceDealType(dealTypeName);
                }
            }
            /// <summary>
            /// Setting the nullable enum, null included, re-encodes dealTypeName through
            /// EncodeInvoiceDealType.
            /// </summary>
            [JsonIgnore]
            public InvoiceDealType? DealType
            {
                get
                {
                    return dealType;
                }
                set
                {
                    dealType = value;
                    dealTypeName = EncodeDecodeTypes.EncodeInvoiceDealType(dealType);
                }
            }
            public Item() 
            { 
                
            }
        }
        /// <summary>
        /// Has no initializer, so Items stays null until assigned or deserialized.
        /// </summary>
        public List<Item> Items { get; set; }
    }
}
