// Request and response bodies of the tax service operations that the message contracts carry,
// written with the members that are called.
namespace ServiceReference1 {

    /// <summary>
    /// The base of every response body here. It declares no members, and XmlSerializer skips
    /// unknown elements on read, so a response keeps only what its own class and this base declare.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class GenericResponse {
    }

    /// <summary>
    /// Has no members, so it is written as an empty element and nothing is read out of it.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class File {
    }

    /// <summary>
    /// IncludeInSchema false keeps this enum out of any schema exported from these types.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", IncludeInSchema=false)]
    public enum ItemChoiceType1 {
        /// <summary>
        /// With no XmlEnum attribute, each member is written as its own name, Passport or TIN.
        /// </summary>
        Passport,
        TIN,
    }

    /// <summary>
    /// This class and the four filter and sort types below are named XML types, because
    /// AnonymousType is not set. They have no members, so each is written as an empty element.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class TpBookDetails {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class EbookFilter {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class SortCondition {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class BookDeclFilter {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class AccDocFilter {
    }

    /// <summary>
    /// AnonymousType true makes the type anonymous in an exported schema, declared inline in its
    /// element. This holds for every request and response class from here on.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class CancelEbookRowsResponse : GenericResponse {
    }

    /// <summary>
    /// Has no members of its own, so it carries only what GenericAuthenticatedRequest declares. The
    /// same is true of every request class below.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class CheckAccDocDeletePermitionRequest : GenericAuthenticatedRequest {
    }

    /// <summary>
    /// Only the GenericResponse content of the server's reply is read into this class.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class CheckAccDocDeletePermitionResponse : GenericResponse {
    }

    /// <summary>
    /// A response class with no request class beside it; like the others, it adds no members to
    /// GenericResponse.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class CheckAccDocRevokeSingatureResponse : GenericResponse {
    }

    /// <summary>
    /// This pair has the same shape as the invoice pair that follows: an authenticated request and
    /// a response with nothing beyond the base.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class CheckInvalidateAccDocRequest : GenericAuthenticatedRequest {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class CheckInvalidateAccDocResponse : GenericResponse {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class CheckInvalidateInvoiceRequest : GenericAuthenticatedRequest {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class CheckInvalidateInvoiceResponse : GenericResponse {
    }

    /// <summary>
    /// This permission check pair has the same shape as the accounting document pair above.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class CheckInvoiceDeletePermitionRequest : GenericAuthenticatedRequest {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class CheckInvoiceDeletePermitionResponse : GenericResponse {
    }

    /// <summary>
    /// Neither class adds members, so any print status detail the server returns is not kept.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class CheckInvoicePrintStatusRequest : GenericAuthenticatedRequest {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class CheckInvoicePrintStatusResponse : GenericResponse {
    }

    /// <summary>
    /// A request class with no response class beside it.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class CheckLoginStatusRequest : GenericAuthenticatedRequest {
    }

    /// <summary>
    /// This request and its response add nothing to their bases.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class CheckMobileLoginRequest : GenericAuthenticatedRequest {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class CheckMobileLoginResponse : GenericResponse {
    }

    /// <summary>
    /// This pair and the invoice pair after it both inherit all their content.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class CheckOverdueInvalidateAccDocRequest : GenericAuthenticatedRequest {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class CheckOverdueInvalidateAccDocResponse : GenericResponse {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class CheckOverdueInvalidateInvoiceRequest : GenericAuthenticatedRequest {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class CheckOverdueInvalidateInvoiceResponse : GenericResponse {
    }

    /// <summary>
    /// Stands alone; the two response classes whose names end in SingatureResponse derive from
    /// GenericResponse like the rest.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class CheckRevokeAccDocSignatureRequest : GenericAuthenticatedRequest {
    }

    /// <summary>
    /// This request has the same base as the other check requests.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class CheckRevokeSignatureRequest : GenericAuthenticatedRequest {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class CheckRevokeSingatureResponse : GenericResponse {
    }

    /// <summary>
    /// The confirmation pairs for accounting documents and invoices are shaped alike.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class ConfirmAccDocInvalidationRequestRequest : GenericAuthenticatedRequest {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class ConfirmAccDocInvalidationRequestResponse : GenericResponse {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class ConfirmInvoiceInvalidationRequestRequest : GenericAuthenticatedRequest {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class ConfirmInvoiceInvalidationRequestResponse : GenericResponse {
    }

    /// <summary>
    /// The delete pairs for accounting documents and invoices are both empty subclasses.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class DeleteAccDocRequestRequest : GenericAuthenticatedRequest {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class DeleteAccDocRequestResponse : GenericResponse {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class DeleteInvoiceRequestRequest : GenericAuthenticatedRequest {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class DeleteInvoiceRequestResponse : GenericResponse {
    }

    /// <summary>
    /// The Exist pairs from here to the waiting-approvement pair differ only in their type names;
    /// each request and each response is an empty subclass.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class ExistDeletedAccDocsRequest : GenericAuthenticatedRequest {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class ExistDeletedAccDocsResponse : GenericResponse {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class ExistDeletedInvoicesRequest : GenericAuthenticatedRequest {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class ExistDeletedInvoicesResponse : GenericResponse {
    }

    /// <summary>
    /// Same shape as the pair above.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class ExistInvalidatedOnBehalfOfSupplierAccDocsRequest : GenericAuthenticatedRequest {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class ExistInvalidatedOnBehalfOfSupplierAccDocsResponse : GenericResponse {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class ExistInvalidatedOnBehalfOfSupplierInvoicesRequest : GenericAuthenticatedRequest {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class ExistInvalidatedOnBehalfOfSupplierInvoicesResponse : GenericResponse {
    }

    /// <summary>
    /// The ForBuyer pairs have no members of their own either.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class ExistInvalidationApprovedAccDocsForBuyerRequest : GenericAuthenticatedRequest {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class ExistInvalidationApprovedAccDocsForBuyerResponse : GenericResponse {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class ExistInvalidationApprovedAccDocsRequest : GenericAuthenticatedRequest {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class ExistInvalidationApprovedAccDocsResponse : GenericResponse {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class ExistInvalidationApprovedInvoicesForBuyerRequest : GenericAuthenticatedRequest {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class ExistInvalidationApprovedInvoicesForBuyerResponse : GenericResponse {
    }

    /// <summary>
    /// The canceled pairs follow the same pattern.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class ExistInvalidationCanceledAccDocsRequest : GenericAuthenticatedRequest {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class ExistInvalidationCanceledAccDocsResponse : GenericResponse {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class ExistInvalidationCanceledInvoicesRequest : GenericAuthenticatedRequest {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class ExistInvalidationCanceledInvoicesResponse : GenericResponse {
    }

    /// <summary>
    /// As do the on-behalf-of-supplier pairs.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class ExistOnBehalfOfSupplierAccDocsRequest : GenericAuthenticatedRequest {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class ExistOnBehalfOfSupplierAccDocsResponse : GenericResponse {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class ExistOnBehalfOfSupplierInvoicesRequest : GenericAuthenticatedRequest {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class ExistOnBehalfOfSupplierInvoicesResponse : GenericResponse {
    }

    /// <summary>
    /// The last of the Exist pairs; its request and response declare no members.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class ExistWaitingInvalidationApprovementAccDocsRequest : GenericAuthenticatedRequest {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class ExistWaitingInvalidationApprovementAccDocsResponse : GenericResponse {
    }

    /// <summary>
    /// A count response that adds no member to GenericResponse, so any count the server sends is
    /// not kept here.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class GetAccDocListCountResponse : GenericResponse {
    }

    /// <summary>
    /// The receipt pair for accounting documents matches the receipt pair further down.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class GetAccDocReceiptRequest : GenericAuthenticatedRequest {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class GetAccDocReceiptResponse : GenericResponse {
    }

    /// <summary>
    /// This pair declares nothing beyond its bases.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class GetAccDocTaxpayerInfoRequest : GenericAuthenticatedRequest {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class GetAccDocTaxpayerInfoResponse : GenericResponse {
    }

    /// <summary>
    /// A list response with no request class beside it; GetInvoicesResponse below has the same
    /// shape.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class GetAccDocsResponse : GenericResponse {
    }

    /// <summary>
    /// From here to the town list, each lookup request and its response are empty subclasses.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class GetActiveObjectListRequest : GenericAuthenticatedRequest {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class GetActiveObjectListResponse : GenericResponse {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class GetCertificateStatusRequest : GenericAuthenticatedRequest {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class GetCertificateStatusResponse : GenericResponse {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class GetDocByInvoiceNumberRequest : GenericAuthenticatedRequest {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class GetDocByInvoiceNumberResponse : GenericResponse {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class GetInvalidationRequestRequest : GenericAuthenticatedRequest {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class GetInvalidationRequestResponse : GenericResponse {
    }

    /// <summary>
    /// Any invoice number the server returns is not read into this response class.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class GetInvoiceNumberRequest : GenericAuthenticatedRequest {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class GetInvoiceNumberResponse : GenericResponse {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class GetInvoiceNumberStatusRequest : GenericAuthenticatedRequest {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class GetInvoiceNumberStatusResponse : GenericResponse {
    }

    /// <summary>
    /// Matches GetAccDocsResponse above.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class GetInvoicesResponse : GenericResponse {
    }

    /// <summary>
    /// Declares nothing beyond GenericResponse, like GetAccDocListCountResponse.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class GetListCountResponse : GenericResponse {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class GetMarzListRequest : GenericAuthenticatedRequest {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class GetMarzListResponse : GenericResponse {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class GetObjectByOinRequest : GenericAuthenticatedRequest {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class GetObjectByOinResponse : GenericResponse {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class GetObjectListRequest : GenericAuthenticatedRequest {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class GetObjectListResponse : GenericResponse {
    }

    /// <summary>
    /// Same shape as the GetDocByInvoiceNumber pair above.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class GetParentDocByInvoiceNumberRequest : GenericAuthenticatedRequest {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class GetParentDocByInvoiceNumberResponse : GenericResponse {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class GetReceiptRequest : GenericAuthenticatedRequest {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class GetReceiptResponse : GenericResponse {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class GetRegionListByMarzRequest : GenericAuthenticatedRequest {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class GetRegionListByMarzResponse : GenericResponse {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class GetSignatureRevokationRequestRequest : GenericAuthenticatedRequest {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class GetSignatureRevokationRequestResponse : GenericResponse {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class GetTaxFreeCountryListRequest : GenericAuthenticatedRequest {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class GetTaxFreeCountryListResponse : GenericResponse {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class GetTaxFreeGoodsListRequest : GenericAuthenticatedRequest {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class GetTaxFreeGoodsListResponse : GenericResponse {
    }

    /// <summary>
    /// The plain and Extended taxpayer info requests and responses all have the same empty shape.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class GetTaxpayerInfoRequest : GenericAuthenticatedRequest {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class GetTaxpayerInfoRequestExtended : GenericAuthenticatedRequest {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class GetTaxpayerInfoResponse : GenericResponse {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class GetTaxpayerInfoResponseExtended : GenericResponse {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class GetTownListRequest : GenericAuthenticatedRequest {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class GetTownListResponse : GenericResponse {
    }

    /// <summary>
    /// The book list pair adds nothing, and TpBookDetails above declares no members either.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class GetTpBookListRequest : GenericAuthenticatedRequest {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class GetTpBookListResponse : GenericResponse {
    }

    /// <summary>
    /// The invalidate pairs for accounting documents and invoices are alike.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class InvalidateAccDocRequest : GenericAuthenticatedRequest {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class InvalidateAccDocResponse : GenericResponse {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class InvalidateInvoiceRequest : GenericAuthenticatedRequest {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class InvalidateInvoiceResponse : GenericResponse {
    }

    /// <summary>
    /// This login pair adds nothing to its bases; the token is carried only by LoginWebResponse
    /// below.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class LoginRequest : GenericAuthenticatedRequest {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class LoginResponse : GenericResponse {
    }

    /// <summary>
    /// The one body here that declares a member of its own.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class LoginWebResponse : GenericResponse {
        
        /// <summary>
        /// Order 0 puts AuthToken first among this class's elements. AuthenticationClientBySoap
        /// reads the token as AuthToken?.Value, so a reply without this element gives a null token
        /// instead of an exception.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public AuthToken AuthToken { get; set; }
    }

    /// <summary>
    /// The logout pair adds no members.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class LogoutRequest : GenericAuthenticatedRequest {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class LogoutResponse : GenericResponse {
    }

    /// <summary>
    /// The overdue invalidate pairs match the check pairs earlier.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class OverdueInvalidateAccDocRequest : GenericAuthenticatedRequest {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class OverdueInvalidateAccDocResponse : GenericResponse {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class OverdueInvalidateInvoiceRequest : GenericAuthenticatedRequest {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class OverdueInvalidateInvoiceResponse : GenericResponse {
    }

    /// <summary>
    /// The register pairs carry no signed document of their own; any content comes from
    /// GenericAuthenticatedRequest.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class RegisterSignedAccDocRequest : GenericAuthenticatedRequest {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class RegisterSignedAccDocResponse : GenericResponse {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class RegisterSignedInvoiceRequest : GenericAuthenticatedRequest {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class RegisterSignedInvoiceResponse : GenericResponse {
    }

    /// <summary>
    /// The reject pairs mirror the confirm pairs.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class RejectAccDocInvalidationRequestRequest : GenericAuthenticatedRequest {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class RejectAccDocInvalidationRequestResponse : GenericResponse {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class RejectInvoiceInvalidationRequestRequest : GenericAuthenticatedRequest {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class RejectInvoiceInvalidationRequestResponse : GenericResponse {
    }

    /// <summary>
    /// The four resign pairs, for buyer and supplier and for accounting documents and invoices, are
    /// all empty subclasses.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class ResignAccDocByBuyerRequest : GenericAuthenticatedRequest {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class ResignAccDocByBuyerResponse : GenericResponse {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class ResignAccDocBySupplierRequest : GenericAuthenticatedRequest {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class ResignAccDocBySupplierResponse : GenericResponse {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class ResignInvoiceByBuyerRequest : GenericAuthenticatedRequest {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class ResignInvoiceByBuyerResponse : GenericResponse {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class ResignInvoiceBySupplierRequest : GenericAuthenticatedRequest {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class ResignInvoiceBySupplierResponse : GenericResponse {
    }

    /// <summary>
    /// Both revoke pairs follow the same pattern.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class RevokeAccDocSignatureRequest : GenericAuthenticatedRequest {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class RevokeAccDocSingatureResponse : GenericResponse {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class RevokeSignatureRequest : GenericAuthenticatedRequest {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class RevokeSingatureResponse : GenericResponse {
    }

    /// <summary>
    /// The mobile login pair matches CheckMobileLogin above.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class SendMobileLoginRequest : GenericAuthenticatedRequest {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class SendMobileLoginResponse : GenericResponse {
    }

    /// <summary>
    /// The buyer sign pairs for accounting documents and invoices are alike.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class SignAccDocByBuyerRequest : GenericAuthenticatedRequest {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class SignAccDocByBuyerResponse : GenericResponse {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class SignInvoiceByBuyerRequest : GenericAuthenticatedRequest {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class SignInvoiceByBuyerResponse : GenericResponse {
    }

    /// <summary>
    /// The last pair, like the others, declares nothing beyond GenericAuthenticatedRequest and
    /// GenericResponse.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class StopPendingRequest : GenericAuthenticatedRequest {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class StopPendingResponse : GenericResponse {
    }
}
