/*
 * Models a goods delivery document on AccDocBase: source and destination addresses, beneficiary
 * and buyer details, totals, correction data and a nested Item list. Behalf-of, correction type
 * and buyer identity type are each stored as a JSON-visible private string plus a JSON-ignored
 * public enum. EncodeDecodeTypes keeps the two in step from both setters. Items follow the same
 * scheme for previous document type and deal type, expose a classifier id only through JSON, and
 * read and write Discount through DiscountConverter. Markings and the classifier text are skipped
 * by the serializer, so they exist only in memory.
 */
using System.Xml.Serialization;
using System.Text.Json.Serialization;
using QuataVik.TaxService.Enums;


namespace QuataVik.TaxService.Models.AccDocs;

public class  AccDocGoods: AccDocBase {

    /// <summary>
    /// Non-nullable; when the JSON lacks it, the value stays DateTime.MinValue.
    /// </summary>
    public DateTime DeliveredAt  { get; set; }

	/// <summary>
	/// Incoming behalfOf text is stored verbatim and decoded into the enum each time it is set.
	/// </summary>
	[JsonInclude]
	[JsonPropertyName("behalfOf")] 
	private string BehalfOfName { 
		get { return behalfOfName; }
		set { 
			behalfOfName = value;
			behalfOf  = EncodeDecodeTypes.DecodeBehalfOfType(behalfOfName);
		} 
	}

	/// <summary>
	/// Until a setter runs, behalfOfName is empty while behalfOf holds the enum's default, so the
	/// two only agree after an assignment.
	/// </summary>
	private string behalfOfName = String.Empty;
	private BehalfOfType behalfOf;
	[JsonIgnore]
	public QuataVik.TaxService.Enums.BehalfOfType BehalfOf  { 
		get { return behalfOf; }
		set { 
			behalfOf = value;
			behalfOfName = EncodeDecodeTypes.EncodeBehalfOfType(behalfOf);
		} 
	}

	public string CrmNo { get; set; } = string.Empty;
	public string AdditionalInfo { get; set; } = string.Empty;
    /// <summary>
    /// IsCorrector, CorrectorNo, CorrectorWrittenOfAt and CorrectionType are independent
    /// properties; no code in this class ties one to another.
    /// </summary>
    public bool IsCorrector { get; set; }
	public string CorrectorNo  { get; set; } = string.Empty;
	public DateTime? CorrectorWrittenOfAt  { get; set; }
	
	/// <summary>
	/// Same pairing for correction type: the text from JSON is decoded into the enum through
	/// DecodeCorrectionType.
	/// </summary>
	[JsonInclude]
	[JsonPropertyName("correctionType")] 
	private string CorrectionTypeName { 
		get { return correctionTypeName; }
		set { 
			correctionTypeName = value;
			correctionType  = EncodeDecodeTypes.DecodeCorrectionType(correctionTypeName);
		} 
	}

	private string correctionTypeName = String.Empty;
	private CorrectionType correctionType;
	/// <summary>
	/// Assigning CorrectionType in code overwrites the stored text with EncodeCorrectionType's
	/// result, and that text is what gets serialized.
	/// </summary>
	[JsonIgnore]
	public QuataVik.TaxService.Enums.CorrectionType CorrectionType  { 
		get { return correctionType; }
		set { 
			correctionType = value;
			correctionTypeName = EncodeDecodeTypes.EncodeCorrectionType(correctionType);
		} 
	}

	public string SourceRegion { get; set; } = string.Empty;
	public string SourceCommunity { get; set; } = string.Empty;
	public string SourceResidence { get; set; } = string.Empty;
	public string SourceStreet { get; set; } = string.Empty;
	public string SourceHouse { get; set; } = string.Empty;
	public string SourceApartment { get; set; } = string.Empty;
	public string SourceFullAddress { get; set; } = string.Empty;
	public Guid? SourceRegionId { get; set; }
	public Guid? SourceCommunityId { get; set; }
	public Guid? SourceResidenceId { get; set; }
	/// <summary>
	/// The car fields sit beside the address fields. Nothing in this class requires SourceCarMake
	/// or SourceCarPlateNumber to be filled when SourceIsCar is true.
	/// </summary>
	public bool SourceIsCar { get; set; }
	public string SourceCarMake { get; set; } = string.Empty;
	public string SourceCarPlateNumber { get; set; } = string.Empty;
	public string PoaNumber { get; set; } = string.Empty;
	public bool BeneficiaryHasNoTin { get; set; }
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
	public Guid? DestinationRegionId { get; set; }
	public Guid? DestinationCommunityId { get; set; }
	public Guid? DestinationResidenceId { get; set; }
	public string DeliveryMethod { get; set; } = string.Empty;
	public string BuyerSsn { get; set; } = string.Empty;
	
	/// <summary>
	/// Buyer identity type uses the same pairing, decoded with DecodeIdentityType and re-encoded
	/// with EncodeIdentityType.
	/// </summary>
	[JsonInclude]
	[JsonPropertyName("buyerIdentityType")] 
	private string BuyerIdentityTypeName { 
		get { return buyerIdentityTypeName; }
		set { 
			buyerIdentityTypeName = value;
			buyerIdentityType  = EncodeDecodeTypes.DecodeIdentityType(buyerIdentityTypeName);
		} 
	}

	private string buyerIdentityTypeName = String.Empty;
	private IdentityType buyerIdentityType;
	[JsonIgnore]
	public QuataVik.TaxService.Enums.IdentityType BuyerIdentityType  { 
		get { return buyerIdentityType; }
		set { 
			buyerIdentityType = value;
			buyerIdentityTypeName = EncodeDecodeTypes.EncodeIdentityType(buyerIdentityType);
		} 
	}

	public string BuyerIdentityNo { get; set; } = string.Empty;
	public bool BuyerHasNoTin { get; set; }
	public bool BuyerIsNatural { get; set; }
	public DateTime? AuthPersonPoaIssuedAt { get; set; }
	public string AuthPersonName { get; set; } = string.Empty;
	public string AuthPersonPoaNo { get; set; } = string.Empty;
	public string BuyerCn { get; set; } = string.Empty;
	public string BuyerUser { get; set; } = string.Empty;
	/// <summary>
	/// The document totals are nullable and separate from the item amounts; no code here sums Items
	/// into them.
	/// </summary>
	public decimal? TotalIncEnvTax { get; set; } 
	public decimal? TotalExcTaxAmount { get; set; } 
	public decimal? TotalContainerValue { get; set; } 
    public bool Traceable { get; set; }
    public bool FinalUse { get; set; }
    public bool HasCodes { get; set; }
	/// <summary>
	/// Excluded from JSON, so markings never travel with the document and are null after
	/// deserialization.
	/// </summary>
	[JsonIgnore]	
    public List<string>? Markings { get; set; }
	public Guid? BuyerSignId { get; set; }
    public DateTime? ApprovedAt { get; set; }
	public List<Item>? Items { get; set; }


	/// <summary>
	/// Goods line that adds unit price, discount, container value, tax amounts, previous-document
	/// references, Feacn-based fields and a deal type to ItemBase.
	/// </summary>
	public class Item : ItemBase {
		
		/// <summary>
		/// Internal but marked JsonInclude, so classifierId is exchanged in JSON. Callers outside
		/// the assembly see only the Classifier text, which the serializer ignores.
		/// </summary>
		[JsonInclude]
		[JsonPropertyName("classifierId")]
        internal Guid? ClassifierId { get; set; }
		[JsonIgnore]
        public string Classifier { get; set; } = string.Empty;
		public decimal UnitPrice { get; set; }
		/// <summary>
		/// Discount is read and written through DiscountConverter rather than the default decimal
		/// handling.
		/// </summary>
		[JsonConverter(typeof(DiscountConverter))]
		public decimal? Discount { get; set; }
		public decimal? ContainerValue { get; set; }
		public decimal? IncEnvTax { get; set; }
		public decimal? ExcTaxAmount { get; set; }
		public Guid? ParentId {get; set; }
		
		/// <summary>
		/// The previous document type is held as text for JSON and decoded into the enum on each
		/// set.
		/// </summary>
		[JsonInclude]
		[JsonPropertyName("previousDocumentType")] 
		private string PreviousDocumentTypeName { 
			get { return previousDocumentTypeName; }
			set { 
				previousDocumentTypeName = value;
				previousDocumentType  = EncodeDecodeTypes.DecodePreviousDocumentType(previousDocumentTypeName);
			} 
		}

		private string previousDocumentTypeName = String.Empty;
		private PreviousDocumentType previousDocumentType;
		[JsonIgnore]
		public PreviousDocumentType PreviousDocumentType  { 
			get { return previousDocumentType; }
			set { 
				previousDocumentType = value;
				previousDocumentTypeName = EncodeDecodeTypes.EncodePreviousDocumentType(previousDocumentType);
			} 
		}

		public string PreviousDocumentNumber { get; set; } = string.Empty;
		public string SeqNoByPreviousDoc { get; set; }= string.Empty;
		/// <summary>
		/// Nullable here, so ids absent from JSON stay null instead of Guid.Empty.
		/// </summary>
		public Guid? ProductFeacnId { get; set; }
		public Guid? UnitByFeacnId { get; set; }
		public decimal? QuantityByFeacn { get; set; } 
		
		/// <summary>
		/// Deal type pairing: the text from JSON is decoded by DecodeAccDealType into a nullable
		/// enum.
		/// </summary>
		[JsonInclude]
		[JsonPropertyName("dealType")]
		private string DealTypeName { 
			get { return dealTypeName; }
			set { 
				dealTypeName = value;
				dealType  = EncodeDecodeTypes.DecodeAccDealType(dealTypeName);
			} 
		}

		private string dealTypeName = String.Empty;
		/// <summary>
		/// Because the enum is nullable, clearing DealType passes null straight to
		/// EncodeAccDealType.
		/// </summary>
		private AccDealType? dealType;
		[JsonIgnore]
		public AccDealType? DealType  { 
			get { return dealType; }
			set { 
				dealType = value;
				dealTypeName = EncodeDecodeTypes.EncodeAccDealType(dealType);
			} 
		}
	}
}
