/*
 * Models a services document on AccDocBase, with beneficiary, buyer, correction and social-cost
 * fields and a nested Item list. Five coded fields (behalf-of, correction type, buyer identity
 * type, social cost type and the social-cost person's document type) are each stored twice. One
 * copy is a private string that System.Text.Json reads and writes, the other a public enum it
 * ignores. Both setters convert through EncodeDecodeTypes, so the two copies match after any
 * assignment. Items carry a unit price, a converter-handled discount, a parent id and a deal type
 * paired the same way.
 */
using System.Xml.Serialization;
using System.Text.Json.Serialization;
using QuataVik.TaxService.Enums;


namespace QuataVik.TaxService.Models.AccDocs;

public class AccDocServices : AccDocBase {

    /// <summary>
    /// Non-nullable; a value missing from JSON leaves DateTime.MinValue.
    /// </summary>
    public DateTime DeliveredAt  { get; set; }

	/// <summary>
	/// The behalfOf text is kept exactly as received and decoded into the enum.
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
	/// Before any setter runs, the text is empty and the enum sits at its default.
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

    public bool IsCorrector { get; set; }
	public string CorrectorNo  { get; set; } = string.Empty;
	public DateTime? CorrectorWrittenOfAt  { get; set; }

	/// <summary>
	/// correctionType follows the same text-to-enum path through DecodeCorrectionType.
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
	/// Setting the enum rewrites the serialized text through EncodeCorrectionType.
	/// </summary>
	[JsonIgnore]
	public QuataVik.TaxService.Enums.CorrectionType CorrectionType  { 
		get { return correctionType; }
		set { 
			correctionType = value;
			correctionTypeName = EncodeDecodeTypes.EncodeCorrectionType(correctionType);
		} 
	}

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
	public string BuyerSsn { get; set; } = string.Empty;
	
	/// <summary>
	/// The buyerIdentityType text is decoded with DecodeIdentityType, and setting the enum
	/// re-encodes it.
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
	public Guid? BuyerSignId { get; set; }
	public DateTime? ApprovedAt { get; set; }
	/// <summary>
	/// These flags are plain booleans; no code in this class derives the social-cost fields from
	/// them.
	/// </summary>
	public bool CitizenArmenia { get; set; }
	public bool PhysicalPersonChecked { get; set; }
	public bool InsuringEmployer { get; set; }
	public bool SocialCostPersonChecked { get; set; }
	
	/// <summary>
	/// The socialCostType text is decoded into SocialCostType, and setting the enum re-encodes the
	/// text through EncodeSocialCostType.
	/// </summary>
	[JsonInclude]
	[JsonPropertyName("socialCostType")] 
	private string SocialCostTypeName { 
		get { return socialCostTypeName; }
		set { 
			socialCostTypeName = value;
			socialCostType  = EncodeDecodeTypes.DecodeSocialCostType(socialCostTypeName);
		} 
	}

	private string socialCostTypeName = String.Empty;
	private SocialCostType socialCostType;
	[JsonIgnore]
	public QuataVik.TaxService.Enums.SocialCostType SocialCostType  { 
		get { return socialCostType; }
		set { 
			socialCostType = value;
			socialCostTypeName = EncodeDecodeTypes.EncodeSocialCostType(socialCostType);
		} 
	}

	/// <summary>
	/// These strings are nullable, unlike most string fields here, which default to empty; they
	/// stay null when absent from JSON.
	/// </summary>
	public string? SocialCostReference { get; set; }
	public string? SocialCostPersonFullName { get; set; }
	
	/// <summary>
	/// Reuses the identity-type codec, so the person's document type is decoded and encoded exactly
	/// like buyerIdentityType.
	/// </summary>
	[JsonInclude]
	[JsonPropertyName("socialCostPersonDocType")] 
	private string SocialCostPersonDocTypeName { 
		get { return socialCostPersonDocTypeName; }
		set { 
			socialCostPersonDocTypeName = value;
			socialCostPersonDocType  = EncodeDecodeTypes.DecodeIdentityType(socialCostPersonDocTypeName);
		} 
	}

	private string socialCostPersonDocTypeName = String.Empty;
	private IdentityType socialCostPersonDocType;
	[JsonIgnore]
	public QuataVik.TaxService.Enums.IdentityType SocialCostPersonDocType  { 
		get { return socialCostPersonDocType; }
		set { 
			socialCostPersonDocType = value;
			socialCostPersonDocTypeName = EncodeDecodeTypes.EncodeIdentityType(socialCostPersonDocType);
		} 
	}

	public string? SocialCostPersonSerialNum { get; set; }
	/// <summary>
	/// Nullable, so a services document may carry no item list rather than an empty one.
	/// </summary>
	public List<Item>? Items { get; set; }


	/// <summary>
	/// Service line that adds unit price, discount, parent id and a deal type to ItemBase.
	/// </summary>
	public class Item : ItemBase {

        public decimal UnitPrice { get; set; }
		/// <summary>
		/// Discount goes through DiscountConverter for both reading and writing.
		/// </summary>
		[JsonConverter(typeof(DiscountConverter))]
		public decimal? Discount { get; set; }
		public Guid? ParentId { get; set; }
		
		/// <summary>
		/// The dealType text decodes into a nullable AccDealType, and setting DealType to null
		/// sends null to EncodeAccDealType.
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
