// Message contracts of the tax service operations, written from the client classes beside them:
// each carries the one body member that its client method sets or returns.
namespace ServiceReference1 {
    using QuataVik.TaxService.Models.Authentication;

    /// <summary>
    /// Each contract sets IsWrapped to false, so WCF writes no wrapper element around the body. The
    /// single body member becomes the direct child of the SOAP Body, and the contract class name
    /// never reaches the wire. Renaming the class leaves the message unchanged; renaming its field
    /// does not.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class cancelEbookRowsRequest1 {
        /// <summary>
        /// No Name is given, so the element's local name is the field name, here
        /// CancelEbookRowsRequest. It is qualified by the namespace string that every body member
        /// in this file repeats. Order 0 has no effect with one member; it only ranks members if
        /// another body member is added, with lower values written first.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public CancelEbookRowsRequest CancelEbookRowsRequest;
    }

    /// <summary>
    /// Reply half of the cancel ebook rows exchange. On receive, the element named
    /// CancelEbookRowsResponse in the shared namespace, sitting directly under the SOAP Body
    /// because the body is unwrapped, is deserialized into this field.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class cancelEbookRowsResponse1 {
        /// <summary>
        /// The field is public and mutable and stays null until the reply is read or a caller
        /// assigns it. The payload type's own serialization rules decide the child elements beneath
        /// it; this attribute only names the outer element.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public CancelEbookRowsResponse CancelEbookRowsResponse;
    }

    /// <summary>
    /// The element is named CheckAccDocDeletePermitionRequest, spelled exactly as the field. XML
    /// names match letter for letter and case for case, so changing the field's spelling changes
    /// the element the service receives.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class checkAccDocDeletePermitionRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public CheckAccDocDeletePermitionRequest CheckAccDocDeletePermitionRequest;
    }

    /// <summary>
    /// The reply element repeats the request's stem with Response appended. The pair only works
    /// while both fields keep the spelling the service uses.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class checkAccDocDeletePermitionResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public CheckAccDocDeletePermitionResponse CheckAccDocDeletePermitionResponse;
    }

    /// <summary>
    /// Like most operations here, this one comes in two families: one built on AccDoc payload types
    /// and one built on Invoice payload types, such as the checkInvalidateInvoice pair below. Their
    /// element names differ, so a body from one family never matches the other's contract.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class checkInvalidateAccDocRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public CheckInvalidateAccDocRequest CheckInvalidateAccDocRequest;
    }

    /// <summary>
    /// The response type CheckInvalidateAccDocResponse is used by this contract alone in this file.
    /// Changing its shape affects only this exchange.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class checkInvalidateAccDocResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public CheckInvalidateAccDocResponse CheckInvalidateAccDocResponse;
    }

    /// <summary>
    /// Invoice counterpart of checkInvalidateAccDocRequest1. It has its own payload type and
    /// element name, CheckInvalidateInvoiceRequest, in the same namespace.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class checkInvalidateInvoiceRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public CheckInvalidateInvoiceRequest CheckInvalidateInvoiceRequest;
    }

    /// <summary>
    /// When the reply arrives, the element is read by name and namespace into
    /// CheckInvalidateInvoiceResponse. The contract class name plays no part in that match.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class checkInvalidateInvoiceResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public CheckInvalidateInvoiceResponse CheckInvalidateInvoiceResponse;
    }

    /// <summary>
    /// Invoice counterpart of the AccDoc delete-permission check. It keeps the same spelling
    /// pattern in its element name, CheckInvoiceDeletePermitionRequest.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class checkInvoiceDeletePermitionRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public CheckInvoiceDeletePermitionRequest CheckInvoiceDeletePermitionRequest;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class checkInvoiceDeletePermitionResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public CheckInvoiceDeletePermitionResponse CheckInvoiceDeletePermitionResponse;
    }

    /// <summary>
    /// The print status check exists only for invoices in this file; no AccDoc contract carries a
    /// print status element.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class checkInvoicePrintStatusRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public CheckInvoicePrintStatusRequest CheckInvoicePrintStatusRequest;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class checkInvoicePrintStatusResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public CheckInvoicePrintStatusResponse CheckInvoicePrintStatusResponse;
    }

    /// <summary>
    /// The login status check travels as CheckLoginStatusRequest. The class is internal, so these
    /// contracts can be built only by code inside the same assembly.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class checkLoginStatusRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public CheckLoginStatusRequest CheckLoginStatusRequest;
    }

    /// <summary>
    /// The reply element is CheckLoginStatusResponse; its field is null until a reply has been
    /// deserialized into it.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class checkLoginStatusResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public CheckLoginStatusResponse CheckLoginStatusResponse;
    }

    /// <summary>
    /// The mobile login check is a separate exchange from sendMobileLogin further down. Each has
    /// its own request and response element names.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class checkMobileLoginRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public CheckMobileLoginRequest CheckMobileLoginRequest;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class checkMobileLoginResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public CheckMobileLoginResponse CheckMobileLoginResponse;
    }

    /// <summary>
    /// Overdue invalidation checks form their own pair of families, AccDoc here and Invoice next,
    /// separate from the plain checkInvalidate contracts above. The payload types differ, not just
    /// the element names.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class checkOverdueInvalidateAccDocRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public CheckOverdueInvalidateAccDocRequest CheckOverdueInvalidateAccDocRequest;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class checkOverdueInvalidateAccDocResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public CheckOverdueInvalidateAccDocResponse CheckOverdueInvalidateAccDocResponse;
    }

    /// <summary>
    /// Invoice form of the overdue invalidation check, carried as
    /// CheckOverdueInvalidateInvoiceRequest.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class checkOverdueInvalidateInvoiceRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public CheckOverdueInvalidateInvoiceRequest CheckOverdueInvalidateInvoiceRequest;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class checkOverdueInvalidateInvoiceResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public CheckOverdueInvalidateInvoiceResponse CheckOverdueInvalidateInvoiceResponse;
    }

    /// <summary>
    /// The request keeps the 1 suffix that most contracts carry, but the reply class below has
    /// none. Suffixes live only in the C# class names and never reach the message.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class checkRevokeAccDocSignatureRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public CheckRevokeAccDocSignatureRequest CheckRevokeAccDocSignatureRequest;
    }

    /// <summary>
    /// The class name reads checkRevokeAccDocSignatureResponse, but the body element comes from the
    /// field: CheckAccDocRevokeSingatureResponse, with the words in another order and spelled as
    /// shown. Searching the wire traffic for the class name will not find this element.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class checkRevokeAccDocSignatureResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public CheckAccDocRevokeSingatureResponse CheckAccDocRevokeSingatureResponse;
    }

    /// <summary>
    /// Non-AccDoc form of the revoke-signature check, with the element name
    /// CheckRevokeSignatureRequest.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class checkRevokeSignatureRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public CheckRevokeSignatureRequest CheckRevokeSignatureRequest;
    }

    /// <summary>
    /// Here too the reply element, CheckRevokeSingatureResponse, is spelled differently from the
    /// class name. The element, not the class, must match what the service sends.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class checkRevokeSignatureResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public CheckRevokeSingatureResponse CheckRevokeSingatureResponse;
    }

    /// <summary>
    /// The VAT payer status check carries a single CheckVatPayerStatusRequest element. The payload
    /// type alone defines which fields the service receives.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class checkVatPayerStatusRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public CheckVatPayerStatusRequest CheckVatPayerStatusRequest;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class checkVatPayerStatusResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public CheckVatPayerStatusResponse CheckVatPayerStatusResponse;
    }

    /// <summary>
    /// Confirm and reject contracts come in AccDoc and Invoice forms.
    /// confirmAccDocInvalidationRequestRequest1 pairs with rejectAccDocInvalidationRequestRequest1
    /// further down, and each has its own payload type.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class confirmAccDocInvalidationRequestRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public ConfirmAccDocInvalidationRequestRequest ConfirmAccDocInvalidationRequestRequest;
    }

    /// <summary>
    /// The element ConfirmAccDocInvalidationRequestResponse doubles the word Request inside its
    /// name because it follows the payload type name exactly.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class confirmAccDocInvalidationRequestResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public ConfirmAccDocInvalidationRequestResponse ConfirmAccDocInvalidationRequestResponse;
    }

    /// <summary>
    /// Invoice confirmation request, element ConfirmInvoiceInvalidationRequestRequest. Its element
    /// name ends in RequestRequest because the field copies the payload type name.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class confirmInvoiceInvalidationRequestRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public ConfirmInvoiceInvalidationRequestRequest ConfirmInvoiceInvalidationRequestRequest;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class confirmInvoiceInvalidationRequestResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public ConfirmInvoiceInvalidationRequestResponse ConfirmInvoiceInvalidationRequestResponse;
    }

    /// <summary>
    /// Delete requests exist for AccDocs here and for invoices next. Each body holds one element
    /// whose name repeats the payload type name.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class deleteAccDocRequestRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public DeleteAccDocRequestRequest DeleteAccDocRequestRequest;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class deleteAccDocRequestResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public DeleteAccDocRequestResponse DeleteAccDocRequestResponse;
    }

    /// <summary>
    /// The invoice delete request travels as DeleteInvoiceRequestRequest; the reply as
    /// DeleteInvoiceRequestResponse.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class deleteInvoiceRequestRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public DeleteInvoiceRequestRequest DeleteInvoiceRequestRequest;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class deleteInvoiceRequestResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public DeleteInvoiceRequestResponse DeleteInvoiceRequestResponse;
    }

    /// <summary>
    /// The existDeleted, existInvalidated, existOnBehalfOfSupplier and existWaiting contracts that
    /// follow all follow one pattern. Each request and reply carries exactly one element named
    /// after its own payload type, in AccDoc and Invoice forms.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class existDeletedAccDocsRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public ExistDeletedAccDocsRequest ExistDeletedAccDocsRequest;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class existDeletedAccDocsResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public ExistDeletedAccDocsResponse ExistDeletedAccDocsResponse;
    }

    /// <summary>
    /// Invoice form of the deleted-documents existence check, with the element
    /// ExistDeletedInvoicesRequest.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class existDeletedInvoicesRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public ExistDeletedInvoicesRequest ExistDeletedInvoicesRequest;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class existDeletedInvoicesResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public ExistDeletedInvoicesResponse ExistDeletedInvoicesResponse;
    }

    /// <summary>
    /// The element name ExistInvalidatedOnBehalfOfSupplierAccDocsRequest is long but is still just
    /// the field name. Shortening the field would shorten the element on the wire.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class existInvalidatedOnBehalfOfSupplierAccDocsRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public ExistInvalidatedOnBehalfOfSupplierAccDocsRequest ExistInvalidatedOnBehalfOfSupplierAccDocsRequest;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class existInvalidatedOnBehalfOfSupplierAccDocsResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public ExistInvalidatedOnBehalfOfSupplierAccDocsResponse ExistInvalidatedOnBehalfOfSupplierAccDocsResponse;
    }

    /// <summary>
    /// Invoice form of the invalidated-on-behalf-of-supplier check. Its reply class follows
    /// directly below.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class existInvalidatedOnBehalfOfSupplierInvoicesRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public ExistInvalidatedOnBehalfOfSupplierInvoicesRequest ExistInvalidatedOnBehalfOfSupplierInvoicesRequest;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class existInvalidatedOnBehalfOfSupplierInvoicesResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public ExistInvalidatedOnBehalfOfSupplierInvoicesResponse ExistInvalidatedOnBehalfOfSupplierInvoicesResponse;
    }

    /// <summary>
    /// The ForBuyer variant has its own payload type,
    /// ExistInvalidationApprovedAccDocsForBuyerRequest. It is distinct from the plain
    /// ExistInvalidationApprovedAccDocsRequest two contracts down, so the two bodies never carry
    /// the same element.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class existInvalidationApprovedAccDocsForBuyerRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public ExistInvalidationApprovedAccDocsForBuyerRequest ExistInvalidationApprovedAccDocsForBuyerRequest;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class existInvalidationApprovedAccDocsForBuyerResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public ExistInvalidationApprovedAccDocsForBuyerResponse ExistInvalidationApprovedAccDocsForBuyerResponse;
    }

    /// <summary>
    /// Plain invalidation-approved check for AccDocs, without the ForBuyer qualifier in either the
    /// type or the element name.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class existInvalidationApprovedAccDocsRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public ExistInvalidationApprovedAccDocsRequest ExistInvalidationApprovedAccDocsRequest;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class existInvalidationApprovedAccDocsResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public ExistInvalidationApprovedAccDocsResponse ExistInvalidationApprovedAccDocsResponse;
    }

    /// <summary>
    /// Invoice ForBuyer variant of the approval check. As with AccDocs, it is kept apart from the
    /// plain invoice check that follows.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class existInvalidationApprovedInvoicesForBuyerRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public ExistInvalidationApprovedInvoicesForBuyerRequest ExistInvalidationApprovedInvoicesForBuyerRequest;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class existInvalidationApprovedInvoicesForBuyerResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public ExistInvalidationApprovedInvoicesForBuyerResponse ExistInvalidationApprovedInvoicesForBuyerResponse;
    }

    /// <summary>
    /// The plain invoice approval check, element ExistInvalidationApprovedInvoicesRequest.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class existInvalidationApprovedInvoicesRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public ExistInvalidationApprovedInvoicesRequest ExistInvalidationApprovedInvoicesRequest;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class existInvalidationApprovedInvoicesResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public ExistInvalidationApprovedInvoicesResponse ExistInvalidationApprovedInvoicesResponse;
    }

    /// <summary>
    /// Canceled-invalidation existence checks, AccDoc form. Each reply carries a type of the same
    /// stem ending in Response.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class existInvalidationCanceledAccDocsRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public ExistInvalidationCanceledAccDocsRequest ExistInvalidationCanceledAccDocsRequest;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class existInvalidationCanceledAccDocsResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public ExistInvalidationCanceledAccDocsResponse ExistInvalidationCanceledAccDocsResponse;
    }

    /// <summary>
    /// Invoice form of the canceled-invalidation check.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class existInvalidationCanceledInvoicesRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public ExistInvalidationCanceledInvoicesRequest ExistInvalidationCanceledInvoicesRequest;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class existInvalidationCanceledInvoicesResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public ExistInvalidationCanceledInvoicesResponse ExistInvalidationCanceledInvoicesResponse;
    }

    /// <summary>
    /// On-behalf-of-supplier existence check for AccDocs, distinct from the
    /// invalidated-on-behalf-of-supplier contracts above.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class existOnBehalfOfSupplierAccDocsRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public ExistOnBehalfOfSupplierAccDocsRequest ExistOnBehalfOfSupplierAccDocsRequest;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class existOnBehalfOfSupplierAccDocsResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public ExistOnBehalfOfSupplierAccDocsResponse ExistOnBehalfOfSupplierAccDocsResponse;
    }

    /// <summary>
    /// Invoice form of the on-behalf-of-supplier check.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class existOnBehalfOfSupplierInvoicesRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public ExistOnBehalfOfSupplierInvoicesRequest ExistOnBehalfOfSupplierInvoicesRequest;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class existOnBehalfOfSupplierInvoicesResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public ExistOnBehalfOfSupplierInvoicesResponse ExistOnBehalfOfSupplierInvoicesResponse;
    }

    /// <summary>
    /// The waiting-approval existence check for AccDocs, carried as
    /// ExistWaitingInvalidationApprovementAccDocsRequest.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class existWaitingInvalidationApprovementAccDocsRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public ExistWaitingInvalidationApprovementAccDocsRequest ExistWaitingInvalidationApprovementAccDocsRequest;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class existWaitingInvalidationApprovementAccDocsResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public ExistWaitingInvalidationApprovementAccDocsResponse ExistWaitingInvalidationApprovementAccDocsResponse;
    }

    /// <summary>
    /// Invoice form of the waiting-approval check. It is the last of the exist contracts.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class existWaitingInvalidationApprovementInvoicesRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public ExistWaitingInvalidationApprovementInvoicesRequest ExistWaitingInvalidationApprovementInvoicesRequest;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class existWaitingInvalidationApprovementInvoicesResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public ExistWaitingInvalidationApprovementInvoicesResponse ExistWaitingInvalidationApprovementInvoicesResponse;
    }

    /// <summary>
    /// The count request reuses GetAccDocsRequest, the same payload type as the list request two
    /// contracts down. Only the field name, GetAccDocInvalidListCountRequest, tells the two bodies
    /// apart. For example, one GetAccDocsRequest object sent here becomes an element named
    /// GetAccDocInvalidListCountRequest; sent through getAccDocInvalidListRequest, it becomes
    /// GetAccDocInvalidListRequest.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getAccDocInvalidListCountRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetAccDocsRequest GetAccDocInvalidListCountRequest;
    }

    /// <summary>
    /// GetAccDocListCountResponse is shared by four count replies: Invalid, OverdueInvalid,
    /// Received and Submitted. A change to that type alters all four.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getAccDocInvalidListCountResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetAccDocListCountResponse GetAccDocInvalidListCountResponse;
    }

    /// <summary>
    /// Same payload type as the count request above, with element name GetAccDocInvalidListRequest.
    /// The two contracts must keep distinct field names or their bodies become indistinguishable.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getAccDocInvalidListRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetAccDocsRequest GetAccDocInvalidListRequest;
    }

    /// <summary>
    /// GetAccDocsResponse is shared by the four AccDoc list replies: Invalid, OverdueInvalid,
    /// Received and Submitted. Each is read under its own element name.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getAccDocInvalidListResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetAccDocsResponse GetAccDocInvalidListResponse;
    }

    /// <summary>
    /// The field here has the same name, type and namespace as the one in
    /// getInvalidationRequestRequest1 further down, so both contracts serialize to identical
    /// bodies. The body alone does not show which of the two operations is meant.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getAccDocInvalidationRequestRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetInvalidationRequestRequest GetInvalidationRequestRequest;
    }

    /// <summary>
    /// Identical in element name, type and namespace to getInvalidationRequestResponse1. Either
    /// contract can read the other's reply body.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getAccDocInvalidationRequestResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetInvalidationRequestResponse GetInvalidationRequestResponse;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getAccDocNumberBatchRequest1 {
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getAccDocNumberBatchResponse1 {
    }

    /// <summary>
    /// Overdue-invalid AccDoc count, again on GetAccDocsRequest. Here the element name is
    /// GetAccDocOverdueInvalidListCountRequest.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getAccDocOverdueInvalidListCountRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetAccDocsRequest GetAccDocOverdueInvalidListCountRequest;
    }

    /// <summary>
    /// Reads the count into the shared GetAccDocListCountResponse type under the element name
    /// GetAccDocOverdueInvalidListCountResponse.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getAccDocOverdueInvalidListCountResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetAccDocListCountResponse GetAccDocOverdueInvalidListCountResponse;
    }

    /// <summary>
    /// Overdue-invalid AccDoc list request. It carries the same payload type as its count request,
    /// with the element GetAccDocOverdueInvalidListRequest.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getAccDocOverdueInvalidListRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetAccDocsRequest GetAccDocOverdueInvalidListRequest;
    }

    /// <summary>
    /// The reply element GetAccDocOverdueInvalidListResponse is read into the shared
    /// GetAccDocsResponse type.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getAccDocOverdueInvalidListResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetAccDocsResponse GetAccDocOverdueInvalidListResponse;
    }

    /// <summary>
    /// AccDoc receipt request, a distinct type from the invoice GetReceiptRequest used by
    /// getReceiptRequest1.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getAccDocReceiptRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetAccDocReceiptRequest GetAccDocReceiptRequest;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getAccDocReceiptResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetAccDocReceiptResponse GetAccDocReceiptResponse;
    }

    /// <summary>
    /// Received AccDoc count; its element is GetAccDocReceivedListCountRequest over
    /// GetAccDocsRequest.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getAccDocReceivedListCountRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetAccDocsRequest GetAccDocReceivedListCountRequest;
    }

    /// <summary>
    /// Count reply for received AccDocs, sharing GetAccDocListCountResponse with the other three
    /// count replies.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getAccDocReceivedListCountResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetAccDocListCountResponse GetAccDocReceivedListCountResponse;
    }

    /// <summary>
    /// Received AccDoc list request, with the element GetAccDocReceivedListRequest.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getAccDocReceivedListRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetAccDocsRequest GetAccDocReceivedListRequest;
    }

    /// <summary>
    /// Received AccDoc list reply, read into GetAccDocsResponse.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getAccDocReceivedListResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetAccDocsResponse GetAccDocReceivedListResponse;
    }

    /// <summary>
    /// Same field name, type and namespace as getSignatureRevokationRequestRequest1 further down,
    /// so the two requests produce identical bodies.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getAccDocSignatureRevokationRequestRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetSignatureRevokationRequestRequest GetSignatureRevokationRequestRequest;
    }

    /// <summary>
    /// Its reply body is likewise identical to getSignatureRevokationRequestResponse1's. Both read
    /// the GetSignatureRevokationRequestResponse element.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getAccDocSignatureRevokationRequestResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetSignatureRevokationRequestResponse GetSignatureRevokationRequestResponse;
    }

    /// <summary>
    /// Submitted AccDoc count, the fourth user of GetAccDocsRequest for counting, with the element
    /// GetAccDocSubmittedListCountRequest.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getAccDocSubmittedListCountRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetAccDocsRequest GetAccDocSubmittedListCountRequest;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getAccDocSubmittedListCountResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetAccDocListCountResponse GetAccDocSubmittedListCountResponse;
    }

    /// <summary>
    /// Submitted AccDoc list request, the last of the eight contracts built on GetAccDocsRequest.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getAccDocSubmittedListRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetAccDocsRequest GetAccDocSubmittedListRequest;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getAccDocSubmittedListResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetAccDocsResponse GetAccDocSubmittedListResponse;
    }

    /// <summary>
    /// The AccDoc taxpayer info request has its own type, GetAccDocTaxpayerInfoRequest. It is
    /// separate from GetTaxpayerInfoRequest and from the extended variant below.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getAccDocTaxpayerInfoRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetAccDocTaxpayerInfoRequest GetAccDocTaxpayerInfoRequest;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getAccDocTaxpayerInfoResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetAccDocTaxpayerInfoResponse GetAccDocTaxpayerInfoResponse;
    }

    /// <summary>
    /// The active object list has its own request and response types, separate from the plain
    /// object list further down.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getActiveObjectListRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetActiveObjectListRequest GetActiveObjectListRequest;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getActiveObjectListResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetActiveObjectListResponse GetActiveObjectListResponse;
    }

    /// <summary>
    /// Certificate status request, carried as GetCertificateStatusRequest.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getCertificateStatusRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetCertificateStatusRequest GetCertificateStatusRequest;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getCertificateStatusResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetCertificateStatusResponse GetCertificateStatusResponse;
    }

    /// <summary>
    /// Looks a document up through GetDocByInvoiceNumberRequest. The parent-document lookup further
    /// down uses a different type and element.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getDocByInvoiceNumberRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetDocByInvoiceNumberRequest GetDocByInvoiceNumberRequest;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getDocByInvoiceNumberResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetDocByInvoiceNumberResponse GetDocByInvoiceNumberResponse;
    }

    /// <summary>
    /// The element name here is GetEbookDetailListCountRequestRequest, written Ebook with a
    /// lowercase b. The neighbouring list contracts use GetEBook with a capital B, and because XML
    /// names are case-sensitive these cannot be swapped.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getEbookDetailListCountRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetEbookDetailListCountRequestRequest GetEbookDetailListCountRequestRequest;
    }

    /// <summary>
    /// The class says Ebook, but the element is GetEBookListCountRequest with a capital B, taken
    /// from the field. Only the field's casing matters on the wire.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getEbookListCountRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetEBookListCountRequest GetEBookListCountRequest;
    }

    /// <summary>
    /// The reply element GetEBookListCountResponse keeps the capital B as well.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getEbookListCountResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetEBookListCountResponse GetEBookListCountResponse;
    }

    /// <summary>
    /// The ebook list request is carried as GetEBookListRequest.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getEbookListRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetEBookListRequest GetEBookListRequest;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getEbookListResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetEBookListResponse GetEBookListResponse;
    }

    /// <summary>
    /// Single-ebook request, element GetEBookRequest. Its reply class follows.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getEbookRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetEBookRequest GetEBookRequest;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getEbookResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetEBookResponse GetEBookResponse;
    }

    /// <summary>
    /// GetInvoicesRequest is shared by eight invoice contracts: count and list for Invalid,
    /// OverdueInvalid, Received and Submitted. Here the element is GetInvalidListCountRequest.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getInvalidListCountRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetInvoicesRequest GetInvalidListCountRequest;
    }

    /// <summary>
    /// GetListCountResponse is shared by the four invoice count replies. It is a distinct type from
    /// the AccDoc GetAccDocListCountResponse.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getInvalidListCountResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetListCountResponse GetInvalidListCountResponse;
    }

    /// <summary>
    /// Invalid invoice list request, differing from its count request only in the element name
    /// GetInvalidListRequest.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getInvalidListRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetInvoicesRequest GetInvalidListRequest;
    }

    /// <summary>
    /// GetInvoicesResponse is shared by the four invoice list replies; this one is read as
    /// GetInvalidListResponse.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getInvalidListResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetInvoicesResponse GetInvalidListResponse;
    }

    /// <summary>
    /// Its body is identical to getAccDocInvalidationRequestRequest's, since both carry the
    /// GetInvalidationRequestRequest element.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getInvalidationRequestRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetInvalidationRequestRequest GetInvalidationRequestRequest;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getInvalidationRequestResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetInvalidationRequestResponse GetInvalidationRequestResponse;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getInvoiceNumberBatchRequest1 {
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getInvoiceNumberBatchResponse1 {
    }

    /// <summary>
    /// The invoice number request and the number status request below use separate types and
    /// elements.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getInvoiceNumberRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetInvoiceNumberRequest GetInvoiceNumberRequest;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getInvoiceNumberResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetInvoiceNumberResponse GetInvoiceNumberResponse;
    }

    /// <summary>
    /// The number status request is carried as GetInvoiceNumberStatusRequest.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getInvoiceNumberStatusRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetInvoiceNumberStatusRequest GetInvoiceNumberStatusRequest;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getInvoiceNumberStatusResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetInvoiceNumberStatusResponse GetInvoiceNumberStatusResponse;
    }

    /// <summary>
    /// The Marz list request, and the region list by Marz request further down, each carry one
    /// element named after its own type.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getMarzListRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetMarzListRequest GetMarzListRequest;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getMarzListResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetMarzListResponse GetMarzListResponse;
    }

    /// <summary>
    /// Object lookup by Oin, element GetObjectByOinRequest.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getObjectByOinRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetObjectByOinRequest GetObjectByOinRequest;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getObjectByOinResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetObjectByOinResponse GetObjectByOinResponse;
    }

    /// <summary>
    /// The plain object list request, distinct from the active object list above.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getObjectListRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetObjectListRequest GetObjectListRequest;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getObjectListResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetObjectListResponse GetObjectListResponse;
    }

    /// <summary>
    /// Overdue-invalid invoice count over GetInvoicesRequest, with the element
    /// GetOverdueInvalidListCountRequest.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getOverdueInvalidListCountRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetInvoicesRequest GetOverdueInvalidListCountRequest;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getOverdueInvalidListCountResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetListCountResponse GetOverdueInvalidListCountResponse;
    }

    /// <summary>
    /// Overdue-invalid invoice list, with the element GetOverdueInvalidListRequest.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getOverdueInvalidListRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetInvoicesRequest GetOverdueInvalidListRequest;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getOverdueInvalidListResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetInvoicesResponse GetOverdueInvalidListResponse;
    }

    /// <summary>
    /// The parent-document lookup uses GetParentDocByInvoiceNumberRequest, distinct from
    /// GetDocByInvoiceNumberRequest above.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getParentDocByInvoiceNumberRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetParentDocByInvoiceNumberRequest GetParentDocByInvoiceNumberRequest;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getParentDocByInvoiceNumberResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetParentDocByInvoiceNumberResponse GetParentDocByInvoiceNumberResponse;
    }

    /// <summary>
    /// Invoice receipt request. Its element GetReceiptRequest differs from the AccDoc receipt
    /// element GetAccDocReceiptRequest.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getReceiptRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetReceiptRequest GetReceiptRequest;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getReceiptResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetReceiptResponse GetReceiptResponse;
    }

    /// <summary>
    /// Received invoice count, with the element GetReceivedListCountRequest over
    /// GetInvoicesRequest.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getReceivedListCountRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetInvoicesRequest GetReceivedListCountRequest;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getReceivedListCountResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetListCountResponse GetReceivedListCountResponse;
    }

    /// <summary>
    /// Received invoice list request, with the element GetReceivedListRequest.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getReceivedListRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetInvoicesRequest GetReceivedListRequest;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getReceivedListResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetInvoicesResponse GetReceivedListResponse;
    }

    /// <summary>
    /// Region list request keyed by Marz, carried as GetRegionListByMarzRequest.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getRegionListByMarzRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetRegionListByMarzRequest GetRegionListByMarzRequest;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getRegionListByMarzResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetRegionListByMarzResponse GetRegionListByMarzResponse;
    }

    /// <summary>
    /// Identical on the wire to getAccDocSignatureRevokationRequestRequest, since both carry the
    /// same element, type and namespace.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getSignatureRevokationRequestRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetSignatureRevokationRequestRequest GetSignatureRevokationRequestRequest;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getSignatureRevokationRequestResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetSignatureRevokationRequestResponse GetSignatureRevokationRequestResponse;
    }

    /// <summary>
    /// Submitted invoice count, with the element GetSubmittedListCountRequest.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getSubmittedListCountRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetInvoicesRequest GetSubmittedListCountRequest;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getSubmittedListCountResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetListCountResponse GetSubmittedListCountResponse;
    }

    /// <summary>
    /// Submitted invoice list, the eighth and last contract built on GetInvoicesRequest.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getSubmittedListRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetInvoicesRequest GetSubmittedListRequest;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getSubmittedListResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetInvoicesResponse GetSubmittedListResponse;
    }

    /// <summary>
    /// Tax-free country list request; the goods list below has its own type.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getTaxFreeCountryListRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetTaxFreeCountryListRequest GetTaxFreeCountryListRequest;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getTaxFreeCountryListResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetTaxFreeCountryListResponse GetTaxFreeCountryListResponse;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getTaxFreeGoodsListRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetTaxFreeGoodsListRequest GetTaxFreeGoodsListRequest;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getTaxFreeGoodsListResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetTaxFreeGoodsListResponse GetTaxFreeGoodsListResponse;
    }

    /// <summary>
    /// The class is named getTaxpayerInfoExtendedRequest, but the element comes from the field:
    /// GetTaxpayerInfoRequestExtended, with Request before Extended.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getTaxpayerInfoExtendedRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetTaxpayerInfoRequestExtended GetTaxpayerInfoRequestExtended;
    }

    /// <summary>
    /// The reply element is likewise GetTaxpayerInfoResponseExtended, with a word order different
    /// from the class name.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getTaxpayerInfoExtendedResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetTaxpayerInfoResponseExtended GetTaxpayerInfoResponseExtended;
    }

    /// <summary>
    /// The plain taxpayer info request. Its element GetTaxpayerInfoRequest is distinct from both
    /// the extended and the AccDoc forms.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getTaxpayerInfoRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetTaxpayerInfoRequest GetTaxpayerInfoRequest;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getTaxpayerInfoResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetTaxpayerInfoResponse GetTaxpayerInfoResponse;
    }

    /// <summary>
    /// Town list request, carried as GetTownListRequest.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getTownListRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetTownListRequest GetTownListRequest;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getTownListResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetTownListResponse GetTownListResponse;
    }

    /// <summary>
    /// TpBook list request, with its reply class directly below.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getTpBookListRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetTpBookListRequest GetTpBookListRequest;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getTpBookListResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetTpBookListResponse GetTpBookListResponse;
    }

    /// <summary>
    /// Invalidates a single AccDoc through InvalidateAccDocRequest.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class invalidateAccDocRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public InvalidateAccDocRequest InvalidateAccDocRequest;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class invalidateAccDocResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public InvalidateAccDocResponse InvalidateAccDocResponse;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class invalidateAccDocsRequest1 {
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class invalidateAccDocsResponse1 {
    }

    /// <summary>
    /// Single invoice invalidation, with the element InvalidateInvoiceRequest.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class invalidateInvoiceRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public InvalidateInvoiceRequest InvalidateInvoiceRequest;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class invalidateInvoiceResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public InvalidateInvoiceResponse InvalidateInvoiceResponse;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class invalidateInvoicesRequest1 {
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class invalidateInvoicesResponse1 {
    }

    /// <summary>
    /// The login exchange. loginWeb, logout and the mobile login contracts each have their own
    /// request and response types.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class loginRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public LoginRequest LoginRequest;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class loginResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public LoginResponse LoginResponse;
    }

    /// <summary>
    /// Web login request, carried as LoginWebRequest, separate from LoginRequest above.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class loginWebRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public LoginWebRequest LoginWebRequest;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class loginWebResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public LoginWebResponse LoginWebResponse;
    }

    /// <summary>
    /// Logout request, with the element LogoutRequest.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class logoutRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public LogoutRequest LogoutRequest;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class logoutResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public LogoutResponse LogoutResponse;
    }

    /// <summary>
    /// Overdue invalidation of an AccDoc. It uses a separate type from the plain
    /// InvalidateAccDocRequest.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class overdueInvalidateAccDocRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public OverdueInvalidateAccDocRequest OverdueInvalidateAccDocRequest;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class overdueInvalidateAccDocResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public OverdueInvalidateAccDocResponse OverdueInvalidateAccDocResponse;
    }

    /// <summary>
    /// Overdue invalidation of an invoice, with the element OverdueInvalidateInvoiceRequest.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class overdueInvalidateInvoiceRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public OverdueInvalidateInvoiceRequest OverdueInvalidateInvoiceRequest;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class overdueInvalidateInvoiceResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public OverdueInvalidateInvoiceResponse OverdueInvalidateInvoiceResponse;
    }

    /// <summary>
    /// Posting ebook rows uses PostEbookRowsRequest, distinct from the CancelEbookRowsRequest type
    /// at the top.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class postEbookRowsRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public PostEbookRowsRequest PostEbookRowsRequest;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class postEbookRowsResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public PostEbookRowsResponse PostEbookRowsResponse;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class registerAccDocBatchRequest1 {
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class registerAccDocBatchResponse1 {
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class registerInvoiceBatchRequest1 {
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class registerInvoiceBatchResponse1 {
    }

    /// <summary>
    /// Registration of a signed AccDoc, with the element RegisterSignedAccDocRequest.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class registerSignedAccDocRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public RegisterSignedAccDocRequest RegisterSignedAccDocRequest;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class registerSignedAccDocResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public RegisterSignedAccDocResponse RegisterSignedAccDocResponse;
    }

    /// <summary>
    /// Registration of a signed invoice, with the element RegisterSignedInvoiceRequest.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class registerSignedInvoiceRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public RegisterSignedInvoiceRequest RegisterSignedInvoiceRequest;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class registerSignedInvoiceResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public RegisterSignedInvoiceResponse RegisterSignedInvoiceResponse;
    }

    /// <summary>
    /// Rejection counterpart of confirmAccDocInvalidationRequestRequest1, with its own payload
    /// type.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class rejectAccDocInvalidationRequestRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public RejectAccDocInvalidationRequestRequest RejectAccDocInvalidationRequestRequest;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class rejectAccDocInvalidationRequestResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public RejectAccDocInvalidationRequestResponse RejectAccDocInvalidationRequestResponse;
    }

    /// <summary>
    /// Rejection of an invoice invalidation request, carried as
    /// RejectInvoiceInvalidationRequestRequest.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class rejectInvoiceInvalidationRequestRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public RejectInvoiceInvalidationRequestRequest RejectInvoiceInvalidationRequestRequest;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class rejectInvoiceInvalidationRequestResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public RejectInvoiceInvalidationRequestResponse RejectInvoiceInvalidationRequestResponse;
    }

    /// <summary>
    /// The resign contracts come in four combinations: AccDoc and Invoice, each by buyer and by
    /// supplier. Each has a distinct type and element.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class resignAccDocByBuyerRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public ResignAccDocByBuyerRequest ResignAccDocByBuyerRequest;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class resignAccDocByBuyerResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public ResignAccDocByBuyerResponse ResignAccDocByBuyerResponse;
    }

    /// <summary>
    /// AccDoc resign by supplier, with the element ResignAccDocBySupplierRequest.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class resignAccDocBySupplierRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public ResignAccDocBySupplierRequest ResignAccDocBySupplierRequest;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class resignAccDocBySupplierResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public ResignAccDocBySupplierResponse ResignAccDocBySupplierResponse;
    }

    /// <summary>
    /// Invoice resign by buyer, with the element ResignInvoiceByBuyerRequest.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class resignInvoiceByBuyerRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public ResignInvoiceByBuyerRequest ResignInvoiceByBuyerRequest;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class resignInvoiceByBuyerResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public ResignInvoiceByBuyerResponse ResignInvoiceByBuyerResponse;
    }

    /// <summary>
    /// Invoice resign by supplier, the last of the four resign requests.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class resignInvoiceBySupplierRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public ResignInvoiceBySupplierRequest ResignInvoiceBySupplierRequest;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class resignInvoiceBySupplierResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public ResignInvoiceBySupplierResponse ResignInvoiceBySupplierResponse;
    }

    /// <summary>
    /// The AccDoc signature revocation request keeps the 1 suffix, while its reply class below has
    /// none.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class revokeAccDocSignatureRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public RevokeAccDocSignatureRequest RevokeAccDocSignatureRequest;
    }

    /// <summary>
    /// The reply element is RevokeAccDocSingatureResponse, spelled as the field and type are.
    /// Matching depends on that exact spelling, not on the class name.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class revokeAccDocSignatureResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public RevokeAccDocSingatureResponse RevokeAccDocSingatureResponse;
    }

    /// <summary>
    /// Non-AccDoc revoke-signature request, with the element RevokeSignatureRequest.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class revokeSignatureRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public RevokeSignatureRequest RevokeSignatureRequest;
    }

    /// <summary>
    /// The reply element RevokeSingatureResponse follows the field's spelling, which differs from
    /// the class name revokeSignatureResponse.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class revokeSignatureResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public RevokeSingatureResponse RevokeSingatureResponse;
    }

    /// <summary>
    /// Mobile login is sent through SendMobileLoginRequest; its result is checked through the
    /// separate checkMobileLogin contracts above.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class sendMobileLoginRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public SendMobileLoginRequest SendMobileLoginRequest;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class sendMobileLoginResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public SendMobileLoginResponse SendMobileLoginResponse;
    }

    /// <summary>
    /// The buyer signs an AccDoc through SignAccDocByBuyerRequest.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class signAccDocByBuyerRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public SignAccDocByBuyerRequest SignAccDocByBuyerRequest;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class signAccDocByBuyerResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public SignAccDocByBuyerResponse SignAccDocByBuyerResponse;
    }

    /// <summary>
    /// The buyer signs an invoice through SignInvoiceByBuyerRequest.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class signInvoiceByBuyerRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public SignInvoiceByBuyerRequest SignInvoiceByBuyerRequest;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class signInvoiceByBuyerResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public SignInvoiceByBuyerResponse SignInvoiceByBuyerResponse;
    }

    /// <summary>
    /// The stop-pending request carries StopPendingRequest.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class stopPendingRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public StopPendingRequest StopPendingRequest;
    }

    /// <summary>
    /// The stop-pending reply is read from the StopPendingResponse element under the SOAP Body.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class stopPendingResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public StopPendingResponse StopPendingResponse;
    }
}
