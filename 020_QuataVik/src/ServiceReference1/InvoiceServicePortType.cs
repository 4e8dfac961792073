#pragma warning disable 1591

namespace ServiceReference1 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", ConfigurationName="ServiceReference1.InvoiceServicePortType")]
    internal interface InvoiceServicePortType
    {
        [System.ServiceModel.OperationContractAttribute(Action="checkVatPayerStatus", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        checkVatPayerStatusResponse1 checkVatPayerStatus(checkVatPayerStatusRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="checkVatPayerStatus", ReplyAction="*")]
        System.Threading.Tasks.Task<checkVatPayerStatusResponse1> checkVatPayerStatusAsync(checkVatPayerStatusRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="existWaitingInvalidationApprovementInvoices", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        existWaitingInvalidationApprovementInvoicesResponse1 existWaitingInvalidationApprovementInvoices(existWaitingInvalidationApprovementInvoicesRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="existWaitingInvalidationApprovementInvoices", ReplyAction="*")]
        System.Threading.Tasks.Task<existWaitingInvalidationApprovementInvoicesResponse1> existWaitingInvalidationApprovementInvoicesAsync(existWaitingInvalidationApprovementInvoicesRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="existInvalidationApprovedInvoices", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        existInvalidationApprovedInvoicesResponse1 existInvalidationApprovedInvoices(existInvalidationApprovedInvoicesRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="existInvalidationApprovedInvoices", ReplyAction="*")]
        System.Threading.Tasks.Task<existInvalidationApprovedInvoicesResponse1> existInvalidationApprovedInvoicesAsync(existInvalidationApprovedInvoicesRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="existInvalidationApprovedInvoicesForBuyer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        existInvalidationApprovedInvoicesForBuyerResponse1 existInvalidationApprovedInvoicesForBuyer(existInvalidationApprovedInvoicesForBuyerRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="existInvalidationApprovedInvoicesForBuyer", ReplyAction="*")]
        System.Threading.Tasks.Task<existInvalidationApprovedInvoicesForBuyerResponse1> existInvalidationApprovedInvoicesForBuyerAsync(existInvalidationApprovedInvoicesForBuyerRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="existInvalidationCanceledInvoices", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        existInvalidationCanceledInvoicesResponse1 existInvalidationCanceledInvoices(existInvalidationCanceledInvoicesRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="existInvalidationCanceledInvoices", ReplyAction="*")]
        System.Threading.Tasks.Task<existInvalidationCanceledInvoicesResponse1> existInvalidationCanceledInvoicesAsync(existInvalidationCanceledInvoicesRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="existDeletedInvoices", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        existDeletedInvoicesResponse1 existDeletedInvoices(existDeletedInvoicesRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="existDeletedInvoices", ReplyAction="*")]
        System.Threading.Tasks.Task<existDeletedInvoicesResponse1> existDeletedInvoicesAsync(existDeletedInvoicesRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="existOnBehalfOfSupplierInvoices", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        existOnBehalfOfSupplierInvoicesResponse1 existOnBehalfOfSupplierInvoices(existOnBehalfOfSupplierInvoicesRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="existOnBehalfOfSupplierInvoices", ReplyAction="*")]
        System.Threading.Tasks.Task<existOnBehalfOfSupplierInvoicesResponse1> existOnBehalfOfSupplierInvoicesAsync(existOnBehalfOfSupplierInvoicesRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="existInvalidatedOnBehalfOfSupplierInvoices", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        existInvalidatedOnBehalfOfSupplierInvoicesResponse1 existInvalidatedOnBehalfOfSupplierInvoices(existInvalidatedOnBehalfOfSupplierInvoicesRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="existInvalidatedOnBehalfOfSupplierInvoices", ReplyAction="*")]
        System.Threading.Tasks.Task<existInvalidatedOnBehalfOfSupplierInvoicesResponse1> existInvalidatedOnBehalfOfSupplierInvoicesAsync(existInvalidatedOnBehalfOfSupplierInvoicesRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="resignInvoiceByBuyer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        resignInvoiceByBuyerResponse1 resignInvoiceByBuyer(resignInvoiceByBuyerRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="resignInvoiceByBuyer", ReplyAction="*")]
        System.Threading.Tasks.Task<resignInvoiceByBuyerResponse1> resignInvoiceByBuyerAsync(resignInvoiceByBuyerRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="checkInvoicePrintStatus", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        checkInvoicePrintStatusResponse1 checkInvoicePrintStatus(checkInvoicePrintStatusRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="checkInvoicePrintStatus", ReplyAction="*")]
        System.Threading.Tasks.Task<checkInvoicePrintStatusResponse1> checkInvoicePrintStatusAsync(checkInvoicePrintStatusRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="getTaxpayerInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        getTaxpayerInfoResponse1 getTaxpayerInfo(getTaxpayerInfoRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="getTaxpayerInfo", ReplyAction="*")]
        System.Threading.Tasks.Task<getTaxpayerInfoResponse1> getTaxpayerInfoAsync(getTaxpayerInfoRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="getTaxpayerInfoExtended", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        getTaxpayerInfoExtendedResponse getTaxpayerInfoExtended(getTaxpayerInfoExtendedRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="getTaxpayerInfoExtended", ReplyAction="*")]
        System.Threading.Tasks.Task<getTaxpayerInfoExtendedResponse> getTaxpayerInfoExtendedAsync(getTaxpayerInfoExtendedRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="getInvoiceNumbers", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        getInvoiceNumberResponse1 getInvoiceNumber(getInvoiceNumberRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="getInvoiceNumbers", ReplyAction="*")]
        System.Threading.Tasks.Task<getInvoiceNumberResponse1> getInvoiceNumberAsync(getInvoiceNumberRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="getCertificateStatus", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        getCertificateStatusResponse1 getCertificateStatus(getCertificateStatusRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="getCertificateStatus", ReplyAction="*")]
        System.Threading.Tasks.Task<getCertificateStatusResponse1> getCertificateStatusAsync(getCertificateStatusRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="getSubmittedList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        getSubmittedListResponse getSubmittedList(getSubmittedListRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="getSubmittedList", ReplyAction="*")]
        System.Threading.Tasks.Task<getSubmittedListResponse> getSubmittedListAsync(getSubmittedListRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="getSubmittedListCount", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        getSubmittedListCountResponse getSubmittedListCount(getSubmittedListCountRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="getSubmittedListCount", ReplyAction="*")]
        System.Threading.Tasks.Task<getSubmittedListCountResponse> getSubmittedListCountAsync(getSubmittedListCountRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="getInvalidList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        getInvalidListResponse getInvalidList(getInvalidListRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="getInvalidList", ReplyAction="*")]
        System.Threading.Tasks.Task<getInvalidListResponse> getInvalidListAsync(getInvalidListRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="getInvalidListCount", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        getInvalidListCountResponse getInvalidListCount(getInvalidListCountRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="getInvalidListCount", ReplyAction="*")]
        System.Threading.Tasks.Task<getInvalidListCountResponse> getInvalidListCountAsync(getInvalidListCountRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="getOverdueInvalidList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        getOverdueInvalidListResponse getOverdueInvalidList(getOverdueInvalidListRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="getOverdueInvalidList", ReplyAction="*")]
        System.Threading.Tasks.Task<getOverdueInvalidListResponse> getOverdueInvalidListAsync(getOverdueInvalidListRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="getOverdueInvalidListCount", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        getOverdueInvalidListCountResponse getOverdueInvalidListCount(getOverdueInvalidListCountRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="getOverdueInvalidListCount", ReplyAction="*")]
        System.Threading.Tasks.Task<getOverdueInvalidListCountResponse> getOverdueInvalidListCountAsync(getOverdueInvalidListCountRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="getReceivedList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        getReceivedListResponse getReceivedList(getReceivedListRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="getReceivedList", ReplyAction="*")]
        System.Threading.Tasks.Task<getReceivedListResponse> getReceivedListAsync(getReceivedListRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="getReceivedListCount", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        getReceivedListCountResponse getReceivedListCount(getReceivedListCountRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="getReceivedListCount", ReplyAction="*")]
        System.Threading.Tasks.Task<getReceivedListCountResponse> getReceivedListCountAsync(getReceivedListCountRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="getDocByInvoiceNumber", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        getDocByInvoiceNumberResponse1 getDocByInvoiceNumber(getDocByInvoiceNumberRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="getDocByInvoiceNumber", ReplyAction="*")]
        System.Threading.Tasks.Task<getDocByInvoiceNumberResponse1> getDocByInvoiceNumberAsync(getDocByInvoiceNumberRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="getParentDocByInvoiceNumber", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        getParentDocByInvoiceNumberResponse1 getParentDocByInvoiceNumber(getParentDocByInvoiceNumberRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="getParentDocByInvoiceNumber", ReplyAction="*")]
        System.Threading.Tasks.Task<getParentDocByInvoiceNumberResponse1> getParentDocByInvoiceNumberAsync(getParentDocByInvoiceNumberRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="signInvoiceByBuyer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        signInvoiceByBuyerResponse1 signInvoiceByBuyer(signInvoiceByBuyerRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="signInvoiceByBuyer", ReplyAction="*")]
        System.Threading.Tasks.Task<signInvoiceByBuyerResponse1> signInvoiceByBuyerAsync(signInvoiceByBuyerRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="getReceipt", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        getReceiptResponse1 getReceipt(getReceiptRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="getReceipt", ReplyAction="*")]
        System.Threading.Tasks.Task<getReceiptResponse1> getReceiptAsync(getReceiptRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="getInvalidationRequest", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        getInvalidationRequestResponse1 getInvalidationRequest(getInvalidationRequestRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="getInvalidationRequest", ReplyAction="*")]
        System.Threading.Tasks.Task<getInvalidationRequestResponse1> getInvalidationRequestAsync(getInvalidationRequestRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="getSignatureRevokationRequest", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        getSignatureRevokationRequestResponse1 getSignatureRevokationRequest(getSignatureRevokationRequestRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="getSignatureRevokationRequest", ReplyAction="*")]
        System.Threading.Tasks.Task<getSignatureRevokationRequestResponse1> getSignatureRevokationRequestAsync(getSignatureRevokationRequestRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="getInvoiceNumberStatus", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        getInvoiceNumberStatusResponse1 getInvoiceNumberStatus(getInvoiceNumberStatusRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="getInvoiceNumberStatus", ReplyAction="*")]
        System.Threading.Tasks.Task<getInvoiceNumberStatusResponse1> getInvoiceNumberStatusAsync(getInvoiceNumberStatusRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="getTaxFreeGoodsList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        getTaxFreeGoodsListResponse1 getTaxFreeGoodsList(getTaxFreeGoodsListRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="getTaxFreeGoodsList", ReplyAction="*")]
        System.Threading.Tasks.Task<getTaxFreeGoodsListResponse1> getTaxFreeGoodsListAsync(getTaxFreeGoodsListRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="getTaxFreeCountryList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        getTaxFreeCountryListResponse1 getTaxFreeCountryList(getTaxFreeCountryListRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="getTaxFreeCountryList", ReplyAction="*")]
        System.Threading.Tasks.Task<getTaxFreeCountryListResponse1> getTaxFreeCountryListAsync(getTaxFreeCountryListRequest1 request);
    }
}

#pragma warning restore 1591
