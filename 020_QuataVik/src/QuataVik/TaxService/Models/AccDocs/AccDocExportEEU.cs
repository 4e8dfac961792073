/*
 * Models one export document as a subclass of AccDocBase, with flat supplier, buyer, delivery and
 * authorized-person fields and a nested Item list. Three coded fields (correction type, behalf-of
 * and buyer identity type) are each held twice: once as a private string property that
 * System.Text.Json reads and writes under the name given in JsonPropertyName, and once as a public
 * enum property that the serializer skips. Each setter converts through EncodeDecodeTypes and
 * overwrites the other backing field. Deserializing therefore fills the enum from the text, and
 * assigning the enum in code rewrites the text that will be serialized. Items repeat the same
 * pairing for the previous document type.
 */
using System.Xml.Serialization;
using System.Text.Json.Serialization;
using QuataVik.TaxService.Enums;

namespace QuataVik.TaxService.Models.AccDocs;

public class  AccDocExportEEU: AccDocBase {

   /// <summary>
   /// Non-nullable, so a document read from JSON without this value keeps DateTime.MinValue.
   /// </summary>
   public DateTime DeliveredAt  { get; set; }
	
	/// <summary>
	/// JsonInclude lets the serializer use this private property. The incoming text is stored as
	/// received, not re-encoded, and the enum is derived from it by DecodeCorrectionType.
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

	/// <summary>
	/// The two backing fields start out of step: the name is empty and the enum holds its default
	/// until one of the two setters runs. An object that never has either set therefore serializes
	/// an empty correctionType.
	/// </summary>
	private string correctionTypeName = String.Empty;
	private CorrectionType correctionType;
	/// <summary>
	/// Code works through this enum. Assigning it replaces the stored text with
	/// EncodeCorrectionType of the new value, and that text is what gets serialized.
	/// </summary>
	[JsonIgnore]
	public QuataVik.TaxService.Enums.CorrectionType CorrectionType  { 
		get { return correctionType; }
		set { 
			correctionType = value;
			correctionTypeName = EncodeDecodeTypes.EncodeCorrectionType(correctionType);
		} 
	}

	public string ContractAdditionalInfo { get; set; } = string.Empty;
	public string ContractAdditionalInfoRu { get; set; } = string.Empty;
	
	/// <summary>
	/// Same pairing for behalfOf: the JSON text is kept verbatim and drives the enum through
	/// DecodeBehalfOfType.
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

	private string behalfOfName = String.Empty;
	private BehalfOfType behalfOf;
	/// <summary>
	/// Setting BehalfOf in code replaces the serialized text with EncodeBehalfOfType's output.
	/// </summary>
	[JsonIgnore]
	public QuataVik.TaxService.Enums.BehalfOfType BehalfOf  { 
		get { return behalfOf; }
		set { 
			behalfOf = value;
			behalfOfName = EncodeDecodeTypes.EncodeBehalfOfType(behalfOf);
		} 
	}

	public string SourceRegion { get; set; } = string.Empty;
	public string SourceCommunity { get; set; } = string.Empty;
	public string SourceResidence { get; set; } = string.Empty;
	public string SourceStreet { get; set; } = string.Empty;
	public string SourceHouse { get; set; } = string.Empty;
	public string SourceApartment { get; set; } = string.Empty;
	public string SourceFullAddress { get; set; } = string.Empty;
	/// <summary>
	/// The region, community and residence ids are nullable and sit beside the free-text address
	/// parts; nothing in this class keeps the ids and texts consistent.
	/// </summary>
	public Guid? SourceRegionId { get; set; }
	public Guid? SourceCommunityId { get; set; }
	public Guid? SourceResidenceId { get; set; }
	public string SupplierNameRu { get; set; } = string.Empty;
	public string SupplierAddressRu { get; set; } = string.Empty;
	public string SupplierBankRu { get; set; } = string.Empty;
	public string SupplierAdditionalInfoRu { get; set; } = string.Empty;
	public string SourceAddressRu { get; set; } = string.Empty;

	public string BuyerSsn { get; set; } = string.Empty;
	
	/// <summary>
	/// Buyer identity type uses the same string and enum pairing, decoded with DecodeIdentityType
	/// and re-encoded with EncodeIdentityType.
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
	public string BuyerBank { get; set; } = string.Empty;
	public string BuyerAccNo { get; set; } = string.Empty;
	public string BuyerTin { get; set; } = string.Empty;
	public string BuyerName { get; set; } = string.Empty;
	public string BuyerAddress { get; set; } = string.Empty;
	public string BuyerAdditionalInfo { get; set; } = string.Empty;
	public string BuyerNameRu { get; set; } = string.Empty;
	public string BuyerFullName { get; set; } = string.Empty;
	public string BuyerFullNameRu { get; set; } = string.Empty;
	public string BuyerAddressRu { get; set; } = string.Empty;
	public string BuyerAdditionalInfoRu { get; set; } = string.Empty;
	public string BuyerBankRu { get; set; } = string.Empty;
	public string BuyerBankAdditionalInfo { get; set; } = string.Empty;
	public string BuyerBankAdditionalInfoRu { get; set; } = string.Empty;
	public bool BuyerIsNatural { get; set; }
	public string BuyerCountry { get; set; } = string.Empty;
	public string DeliveryMethod { get; set; } = string.Empty;
	public string DeliveryAdditionalInfo { get; set; } = string.Empty;
	public string DeliveryAdditionalInfoRu { get; set; } = string.Empty;
	public string DestinationAddress { get; set; } = string.Empty;
	public string DestinationAddressRu { get; set; } = string.Empty;

	public DateTime? AuthPersonPoaIssuedAt { get; set; }
	public string AuthPersonName { get; set; } = string.Empty;
	public string AuthPersonNameRu { get; set; } = string.Empty;
	public string AuthPersonPoaNo { get; set; } = string.Empty;
	public string BuyerCn { get; set; } = string.Empty;
	public Guid? BuyerSignId { get; set; }
	public DateTime? ApprovedAt { get; set; }
	public string Tin { get; set; } = string.Empty;
	/// <summary>
	/// Nullable, so a document may carry no item list at all rather than an empty one.
	/// </summary>
	public List<Item>? Items { get; set; }


	/// <summary>
	/// Line of an export document that adds previous-document references, Feacn-based product, unit
	/// and quantity fields, and a unit price to ItemBase.
	/// </summary>
	public class Item : ItemBase {
		public int OffSet{ get; set; } 
		public int Limit { get; set; } 
		public Guid? ParentId { get; set; }

		
		/// <summary>
		/// The previous document type is exchanged as text and decoded into the enum on every set,
		/// the same as the document-level coded fields.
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
		/// These ids are non-nullable here, so a value absent from JSON stays Guid.Empty rather
		/// than null.
		/// </summary>
		public Guid ProductFeacnId { get; set; }
		public Guid UnitByFeacnId { get; set; }
		public decimal? QuantityByFeacn { get; set; } 
		public string NameRu { get; set; } = string.Empty;
		public string UnitRu { get; set; } = string.Empty;
		public decimal UnitPrice { get; set; }
	   
	}
}
