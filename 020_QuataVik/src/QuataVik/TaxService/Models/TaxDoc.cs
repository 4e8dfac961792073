using QuataVik.TaxService.Enums;
using System;
using System.Numerics;
using System.Text.Json.Serialization;

namespace QuataVik.TaxService.Models
{    
    /// <summary>
    /// Represents a tax document.
    /// </summary>
    public class TaxDoc
    {
        /// <summary>
        /// Gets or sets the Invoice Id (14-digit code) specified by the VAT service.
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Gets or sets the serial number of the invoice.
        /// </summary>
        public string SerialNo { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the type of the document.
        /// </summary>
        [JsonInclude, JsonPropertyName("type")]
        public string TypeName { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the invoice type.
        /// </summary>
        [JsonIgnore]
        public InvoiceType InvoiceType
        {
            // Decoding is attempted on every read, because TypeName holds either an invoice type
            // or an accounting document type and only one of the two decoders can accept a given
            // code.
            get
            {
                // Any exception from the decoder is swallowed, so an empty or unrecognised type
                // code reads as InvoiceType.None instead of throwing.
                try
                {
                    return EncodeDecodeTypes.DecodeInvoiceType(TypeName);
                }
                catch { }
                return InvoiceType.None;
            }
        }

        /// <summary>
        /// Gets or sets the accounting document type.
        /// </summary>
        [JsonIgnore]
        public AccDocType AccDocType
        {
            // This reads the same TypeName as InvoiceType; for a given document at most one of the
            // two properties is expected to decode to something other than None.
            get
            {
                // A failed decode is swallowed here as well, so AccDocType.None means either an
                // invoice code or an unknown code.
                try
                {
                    return EncodeDecodeTypes.DecodeAccDocType(TypeName);
                }
                catch { }
                return AccDocType.None;
            }
        }

        /// <summary>
        /// The enum and its wire code are cached as a pair, and each setter refreshes the other one
        /// so the two never drift apart.
        /// </summary>
        private InvoiceSort sort;
        private string sortName = string.Empty;
        /// <summary>
        /// JsonInclude lets System.Text.Json bind this private property, so only the string code
        /// goes over the wire and the public enum stays JsonIgnore.
        /// </summary>
        [JsonInclude, JsonPropertyName("sort")]
        private string SortName
        {
            get { return sortName; }
            set
            {
                sortName = value;
                // Unlike TypeName, this decode is not wrapped in a try, so an unknown sort code
                // from the service fails deserialization if DecodeInvoiceSort throws.
                sort = EncodeDecodeTypes.DecodeInvoiceSort(sortName);
            }
        }
        /// <summary>
        /// Gets or sets the invoice sort.
        /// </summary>
        [JsonIgnore]
        public InvoiceSort Sort
        {
            get { return sort; }
            set
            {
                sort = value;
                // Setting the enum rewrites the wire code, so a later serialization sends the
                // encoded value and not whatever string was received.
                sortName = EncodeDecodeTypes.EncodeInvoiceSort(sort);
            }
        }
        /// <summary>
        /// Gets the caption of the invoice sort.
        /// </summary>
        [JsonIgnore]
        public string SortCaption => EncodeDecodeTypes.GetInvoiceSortCaption(Sort);

        /// <summary>
        /// The same string/enum pairing pattern is used as for Sort; the default enum value is
        /// paired with an empty code until either side is set.
        /// </summary>
        private CorrectionState correctionState;
        private string correctionStateName = string.Empty;
        [JsonInclude, JsonPropertyName("correctionState")]
        private string CorrectionStateName {
            get { return correctionStateName; }
            set
            {
                correctionStateName = value;
                // Decoding happens in the setter, which means it runs once per deserialization
                // rather than on every read.
                correctionState = EncodeDecodeTypes.DecodeCorrectionState(correctionStateName);
            }
        }
        /// <summary>
        /// Gets or sets the correction state.
        /// </summary>
        [JsonIgnore]
        public CorrectionState CorrectionState
        {
            get { return correctionState; }
            set {
                correctionState = value;
                // The enum setter is the only public way to change this state; the code string
                // follows from it.
                correctionStateName = EncodeDecodeTypes.EncodeCorrectionState(correctionState);
            }
        }

        /// <summary>
        /// The paired string code and enum work the same way as for the correction state.
        /// </summary>
        private CorrectionType correctionType;
        private string correctionTypeName = string.Empty;
        [JsonInclude, JsonPropertyName("correctionType")]
        private string CorrectionTypeName {
            get { return correctionTypeName; }
            set
            {
                correctionTypeName = value;
                correctionType = EncodeDecodeTypes.DecodeCorrectionType(correctionTypeName);
            }
        }
        /// <summary>
        /// Gets or sets the correction type.
        /// </summary>
        [JsonIgnore]
        public CorrectionType CorrectionType
        {
            get { return correctionType; }
            set
            {
                correctionType = value;
                correctionTypeName = EncodeDecodeTypes.EncodeCorrectionType(correctionType);
            }
        }

        /// <summary>
        /// The approval state keeps its service code and its enum in step through the setters of
        /// both properties.
        /// </summary>
        private ApprovalState approvalState;
        private string approvalStateName = string.Empty;
        [JsonInclude, JsonPropertyName("approvalState")]
        private string ApprovalStateName
        {
            get { return approvalStateName; }
            set
            {
                approvalStateName = value;
                // A code that the decoder does not accept is not caught here, unlike the type
                // properties.
                approvalState = EncodeDecodeTypes.DecodeApprovalState(approvalStateName);
            }
        }
        /// <summary>
        /// Gets or sets the approval state.
        /// </summary>
        [JsonIgnore]
        public ApprovalState ApprovalState
        {
            get { return approvalState; }
            set
            {
                approvalState = value;
                approvalStateName = EncodeDecodeTypes.EncodeApprovalState(approvalState);
            }
        }

        /// <summary>
        /// The cancellation state follows the same pairing; CancellationReason is a separate plain
        /// string.
        /// </summary>
        private CancellationState cancellationState;
        private string cancellationStateName = string.Empty;
        [JsonInclude, JsonPropertyName("cancellationState")]
        private string CancellationStateName {
            get { return cancellationStateName; }
            set
            {
                cancellationStateName = value;
                cancellationState = EncodeDecodeTypes.DecodeCancellationState(cancellationStateName);
            }
        }
        /// <summary>
        /// Gets or sets the cancellation state.
        /// </summary>
        [JsonIgnore]
        public CancellationState CancellationState
        {
            get { return cancellationState; }
            set
            {
                cancellationState = value;
                cancellationStateName = EncodeDecodeTypes.EncodeCancellationState(cancellationState);
            }
        }

        /// <summary>
        /// Gets or sets the cancellation reason.
        /// </summary>
        public string CancellationReason { get; set; } = string.Empty;

        /// <summary>
        /// The document status is kept as both the service code and the enum; StatusCaption is
        /// computed from the enum.
        /// </summary>
        private Status status;
        private string statusName = string.Empty;
        [JsonInclude, JsonPropertyName("status")]
        private string StatusName {
            get { return statusName; }
            set
            {
                statusName = value;
                // The enum is refreshed at this point, so StatusCaption reflects the received code
                // right away.
                status = EncodeDecodeTypes.DecodeStatus(statusName);
            }
        }
        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        [JsonIgnore]
        public Status Status
        {
            get { return status;}
            set
            {
                status = value;
                // Encoding back keeps the "status" JSON member consistent after a programmatic
                // change.
                statusName = EncodeDecodeTypes.EncodeStatus(status);
            }
        }
        /// <summary>
        /// Gets the status caption.
        /// </summary>
        [JsonIgnore]
        public string StatusCaption => EncodeDecodeTypes.GetStatusCaption(Status);

        /// <summary>
        /// Gets or sets the creation time.
        /// </summary>
        public DateTime? CreatedAt { get; set; }

        /// <summary>
        /// Gets or sets the deal time.
        /// </summary>
        public DateTime? DealtAt { get; set; }

        /// <summary>
        /// Gets or sets the issued time.
        /// </summary>
        public DateTime? IssuedAt { get; set; }

        /// <summary>
        /// Gets or sets the approval time.
        /// </summary>
        public DateTime? ApprovedAt { get; set; }

        /// <summary>
        /// Gets or sets the delivery time.
        /// </summary>
        public DateTime? DeliveredAt { get; set; }

        /// <summary>
        /// Gets or sets the cancellation time.
        /// </summary>
        public DateTime? CancelledAt { get; set; }

        /// <summary>
        /// Gets or sets the cancellation response time.
        /// </summary>
        public DateTime? CancellationResponseAt { get; set; }

        /// <summary>
        /// Gets or sets the invalidation time.
        /// </summary>
        public DateTime? InvalidedAt { get; set; }
        /// <summary>
        /// Gets or sets the deletion time.
        /// </summary>
        public DateTime? DeletedAt { get; set; }

        /// <summary>
        /// Gets or sets the user who created the document.
        /// </summary>
        [JsonInclude, JsonPropertyName("userName")]
        public string CreatedBy { get; set; } = string.Empty;
        /// <summary>
        /// Gets or sets the second party type.
        /// </summary>
        public string BuyerIs { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the supplier's tax number.
        /// </summary>
        public string SupplierTin { get; set; } = string.Empty;
        /// <summary>
        /// Gets or sets the supplier's name.
        /// </summary>
        public string SupplierName { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the supplier's tax regime.
        /// </summary>
        public string SupplierTaxRegime { get; set; } = string.Empty;
        /// <summary>
        /// Gets the caption of the supplier's tax regime.
        /// </summary>
        [JsonIgnore]
        public string SupplierTaxRegimeCaption => EncodeDecodeTypes.GetSupplierTaxRegimeCaption(SupplierTaxRegime);

        /// <summary>
        /// Gets or sets the start time of applying a tax regime.
        /// </summary>
        public DateTime? SupplierTaxRegimeStart { get; set; }
        /// <summary>
        /// Gets or sets the excise tax amount.
        /// </summary>
        public decimal? ExcTax { get; set; }
        /// <summary>
        /// Gets or sets the environmental tax amount.
        /// </summary>
        public decimal? EnvTax { get; set; }

        /// <summary>
        /// Gets or sets the buyer's tax number.
        /// </summary>
        public string BuyerTin { get; set; } = string.Empty;
        /// <summary>
        /// Gets or sets the name of the buyer.
        /// </summary>
        public string BuyerName { get; set; } = string.Empty;
        /// <summary>
        /// Gets or sets the beneficiary's tax number.
        /// </summary>
        public string BeneficiaryTin { get; set; } = string.Empty;
        /// <summary>
        /// Gets or sets the name of the beneficiary.
        /// </summary>
        public string BeneficiaryName { get; set; } = string.Empty;
        /// <summary>
        /// Gets or sets the delivery address.
        /// </summary>
        public string DeliveryAddress { get; set; } = string.Empty;
        /// <summary>
        /// Gets or sets the destination address.
        /// </summary>
        public string DestinationAddress { get; set; } = string.Empty;

        /// <summary>
        /// The service names this amount "totalValue"; it is the net amount, and Total is
        /// documented as this plus TotalVatAmount, for example 100 + 20 = 120. Nothing here
        /// enforces that sum.
        /// </summary>
        [JsonInclude ,JsonPropertyName("totalValue")]
        public decimal? TotalWithoutVat { get; set; }
        /// <summary>
        /// Gets or sets the amount of VAT on the invoice.
        /// </summary>
        public decimal? TotalVatAmount { get; set; }
        /// <summary>
        /// Gets or sets the amount of TotalWithoutVat and TotalVatAmount.
        /// </summary>
        public decimal? Total { get; set; }
        /// <summary>
        /// Indicates whether it's a final consumption or not.
        /// </summary>
        public bool FinalUse { get; set; }
        /// <summary>
        /// Indicates whether the document has codes.
        /// </summary>
        public bool HasCodes { get; set; }

        /// <summary>
        /// Gets or sets additional information.
        /// </summary>
        public string AdditionalInfo { get; set; } = string.Empty;

        /// <summary>
        /// The service sends notification flags as string codes, not JSON booleans;
        /// DecodeNotifyType maps such a code to a bool.
        /// </summary>
        private bool deletedNotified;
        private string deletedNotifiedName = string.Empty;
        /// <summary>
        /// Until the member is received or the bool is set, the wire value stays empty while the
        /// bool stays false.
        /// </summary>
        [JsonInclude, JsonPropertyName("deletedNotified")]
        private string DeletedNotifiedName
        {
            get { return deletedNotifiedName; }
            set
            {
                deletedNotifiedName = value;
                // The same decoder is shared by every notification flag in this class, so changing
                // it affects all of them at once.
                deletedNotified = EncodeDecodeTypes.DecodeNotifyType(deletedNotifiedName);
            }
        }
        /// <summary>
        /// Gets or sets the state of notification of deleting the invoice to the supplier.
        /// </summary>
        [JsonIgnore]
        public bool DeletedNotified
        {
            get { return deletedNotified; }
            set
            {
                deletedNotified = value;
                // Setting the bool replaces the stored code with its canonical encoding, so a
                // received code may not round-trip unchanged.
                deletedNotifiedName = EncodeDecodeTypes.EncodeNotifyType(deletedNotified);
            }
        }

        /// <summary>
        /// The invalidation notification flag uses the same string/bool pairing.
        /// </summary>
        private bool invalidatedNotified;
        private string invalidatedNotifiedName = string.Empty;
        [JsonInclude, JsonPropertyName("invalidatedNotified")]
        private string InvalidatedNotifiedName
        {
            get { return invalidatedNotifiedName; }
            set 
            {
                invalidatedNotifiedName = value;
                invalidatedNotified = EncodeDecodeTypes.DecodeNotifyType(invalidatedNotifiedName);
            }
        }
        /// <summary>
        /// Gets or sets the state of notification of invalidating the invoice to the supplier.
        /// </summary>
        [JsonIgnore]
        public bool InvalidatedNotified
        {
            get { return invalidatedNotified; }
            set
            {
                invalidatedNotified = value;
                invalidatedNotifiedName = EncodeDecodeTypes.EncodeNotifyType(invalidatedNotified);
            }
        }

        /// <summary>
        /// The cancellation notification flag uses the same string/bool pairing.
        /// </summary>
        private bool canceledNotified;
        private string canceledNotifiedName = string.Empty;
        [JsonInclude, JsonPropertyName("canceledNotified")]
        private string CanceledNotifiedName
        {
            get { return canceledNotifiedName; }
            set
            {
                canceledNotifiedName = value;
                canceledNotified = EncodeDecodeTypes.DecodeNotifyType(canceledNotifiedName);
            }
        }
        /// <summary>
        /// Gets or sets the state of notification of cancelling this invoice to its supplier.
        /// </summary>
        [JsonIgnore]
        public bool CanceledNotified
        {
            get { return canceledNotified; }
            set
            {
                canceledNotified = value;
                canceledNotifiedName = EncodeDecodeTypes.EncodeNotifyType(canceledNotified);
            }
        }

        /// <summary>
        /// This flag covers the response about a rectified invoice; the pairing is the same as for
        /// the other flags.
        /// </summary>
        private bool canceledResponseNotified;
        private string canceledResponseNotifiedName = string.Empty;
        [JsonInclude, JsonPropertyName("canceledResponseNotified")]
        private string CanceledResponseNotifiedName
        {
            get { return canceledResponseNotifiedName; }
            set
            {
                canceledResponseNotifiedName = value;
                canceledResponseNotified = EncodeDecodeTypes.DecodeNotifyType(canceledResponseNotifiedName);
            }
        }
        /// <summary>
        /// Gets or sets the state of notification of providing a response to this rectified 
        /// invoice's buyer that they can cancel the previous one.
        /// </summary>
        [JsonIgnore]
        public bool CanceledResponseNotified
        {
            get { return canceledResponseNotified; }
            set
            {
                canceledResponseNotified = value;
                canceledResponseNotifiedName = EncodeDecodeTypes.EncodeNotifyType(canceledResponseNotified);
            }
        }

        /// <summary>
        /// The flags prefixed with "ben" describe notifications to the beneficiary rather than the
        /// supplier.
        /// </summary>
        private bool benCanceledNotified;
        private string benCanceledNotifiedName = string.Empty;
        [JsonInclude, JsonPropertyName("benCanceledNotified")]
        private string BenCanceledNotifiedName
        {
            get { return benCanceledNotifiedName; }
            set
            {
                benCanceledNotifiedName = value;
                benCanceledNotified = EncodeDecodeTypes.DecodeNotifyType(benCanceledNotifiedName);
            }
        }
        /// <summary>
        /// Gets or sets the state of notification to the beneficiary of cancelling this invoice.
        /// </summary>
        [JsonIgnore]
        public bool BenCanceledNotified
        {
            get { return benCanceledNotified; }
            set
            {
                benCanceledNotified = value;
                benCanceledNotifiedName = EncodeDecodeTypes.EncodeNotifyType(benCanceledNotified);
            }
        }

        /// <summary>
        /// The beneficiary invalidation flag uses the same pairing.
        /// </summary>
        private bool benInvalidatedNotified;
        private string benInvalidatedNotifiedName = string.Empty;
        [JsonInclude, JsonPropertyName("benInvalidatedNotified")]
        private string BenInvalidatedNotifiedName
        {
            get { return benInvalidatedNotifiedName; }
            set
            {
                benInvalidatedNotifiedName = value;
                benInvalidatedNotified = EncodeDecodeTypes.DecodeNotifyType(benInvalidatedNotifiedName);
            }
        }
        /// <summary>
        /// Gets or sets the state of notification to the beneficiary of invalidating the invoice.
        /// </summary>
        [JsonIgnore]
        public bool BenInvalidatedNotified
        {
            get { return benInvalidatedNotified; }
            set
            {
                benInvalidatedNotified = value;
                benInvalidatedNotifiedName = EncodeDecodeTypes.EncodeNotifyType(benInvalidatedNotified);
            }
        }

        /// <summary>
        /// The beneficiary deletion flag uses the same pairing.
        /// </summary>
        private bool benDeletedNotified;
        private string benDeletedNotifiedName = string.Empty;
        [JsonInclude, JsonPropertyName("benDeletedNotified")]
        private string BenDeletedNotifiedName
        {
            get { return benDeletedNotifiedName; }
            set
            {
                benDeletedNotifiedName = value;
                benDeletedNotified = EncodeDecodeTypes.DecodeNotifyType(benDeletedNotifiedName);
            }
        }
        /// <summary>
        /// Gets or sets the state of notification to the beneficiary of deleting the invoice.
        /// </summary>
        [JsonIgnore]
        public bool BenDeletedNotified
        {
            get { return benDeletedNotified; }
            set
            {
                benDeletedNotified = value;
                benDeletedNotifiedName = EncodeDecodeTypes.EncodeNotifyType(benDeletedNotified);
            }
        }

        /// <summary>
        /// The beneficiary issue flag uses the same pairing.
        /// </summary>
        private bool benIssuedNotified;
        private string benIssuedNotifiedName = string.Empty;
        [JsonInclude, JsonPropertyName("benIssuedNotified")]
        private string BenIssuedNotifiedName
        {
            get { return benIssuedNotifiedName; }
            set
            {
                benIssuedNotifiedName = value;
                benIssuedNotified = EncodeDecodeTypes.DecodeNotifyType(benIssuedNotifiedName);
            }
        }
        /// <summary>
        /// Gets or sets the state of notification to the beneficiary of issuing the payment document 
        /// by the supplier if the supplier is different from the beneficiary.
        /// </summary>
        [JsonIgnore]
        public bool BenIssuedNotified
        {
            get { return benIssuedNotified; }
            set
            {
                benIssuedNotified = value;
                benIssuedNotifiedName = EncodeDecodeTypes.EncodeNotifyType(benIssuedNotified);
            }
        }

        /// <summary>
        /// Gets or sets the data exchange subsystem subject records. 
        /// If an invoice is assigned to a CRM subject, this field is the data exchange service subject marks
        /// </summary>
        public string? SubStatus { get; set; }
        /// <summary>
        /// Gets the caption of the substatus.
        /// </summary>
        [JsonIgnore]
        public string? SubStatusCaption => EncodeDecodeTypes.GetSubStatusCaption(SubStatus);

        /// <summary>
        /// Gets or sets the external system's invoice number, if the invoice is assigned to a CRM object.
        /// </summary>
        public string? CrmNo { get; set; }
    }
}
