namespace ServiceReference1 {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", ConfigurationName="ServiceReference1.AccountingDocumentServicePortType")]
    internal interface AccountingDocumentServicePortType {
        
        // CODEGEN: Parameter 'request' requires additional schema information that cannot be captured using the parameter mode. The specific attributes are 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ServiceModel.OperationContractAttribute(Action="getAccDocTaxpayerInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        ServiceReference1.getAccDocTaxpayerInfoResponse1 getAccDocTaxpayerInfo(ServiceReference1.getAccDocTaxpayerInfoRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="getAccDocTaxpayerInfo", ReplyAction="*")]
        System.Threading.Tasks.Task<ServiceReference1.getAccDocTaxpayerInfoResponse1> getAccDocTaxpayerInfoAsync(ServiceReference1.getAccDocTaxpayerInfoRequest1 request);
        
        // CODEGEN: Parameter 'request' requires additional schema information that cannot be captured using the parameter mode. The specific attributes are 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ServiceModel.OperationContractAttribute(Action="resignAccDocByBuyer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        ServiceReference1.resignAccDocByBuyerResponse1 resignAccDocByBuyer(ServiceReference1.resignAccDocByBuyerRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="resignAccDocByBuyer", ReplyAction="*")]
        System.Threading.Tasks.Task<ServiceReference1.resignAccDocByBuyerResponse1> resignAccDocByBuyerAsync(ServiceReference1.resignAccDocByBuyerRequest1 request);
        
        // CODEGEN: Parameter 'request' requires additional schema information that cannot be captured using the parameter mode. The specific attributes are 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ServiceModel.OperationContractAttribute(Action="getInvoiceNumbers", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        ServiceReference1.getInvoiceNumberResponse1 getInvoiceNumber(ServiceReference1.getInvoiceNumberRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="getInvoiceNumbers", ReplyAction="*")]
        System.Threading.Tasks.Task<ServiceReference1.getInvoiceNumberResponse1> getInvoiceNumberAsync(ServiceReference1.getInvoiceNumberRequest1 request);
        
        // CODEGEN: Parameter 'request' requires additional schema information that cannot be captured using the parameter mode. The specific attributes are 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ServiceModel.OperationContractAttribute(Action="getAccDocSubmittedList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        ServiceReference1.getAccDocSubmittedListResponse getAccDocSubmittedList(ServiceReference1.getAccDocSubmittedListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="getAccDocSubmittedList", ReplyAction="*")]
        System.Threading.Tasks.Task<ServiceReference1.getAccDocSubmittedListResponse> getAccDocSubmittedListAsync(ServiceReference1.getAccDocSubmittedListRequest request);
        
        // CODEGEN: Parameter 'request' requires additional schema information that cannot be captured using the parameter mode. The specific attributes are 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ServiceModel.OperationContractAttribute(Action="getAccDocSubmittedListCount", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        ServiceReference1.getAccDocSubmittedListCountResponse getAccDocSubmittedListCount(ServiceReference1.getAccDocSubmittedListCountRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="getAccDocSubmittedListCount", ReplyAction="*")]
        System.Threading.Tasks.Task<ServiceReference1.getAccDocSubmittedListCountResponse> getAccDocSubmittedListCountAsync(ServiceReference1.getAccDocSubmittedListCountRequest request);
        
        // CODEGEN: Parameter 'request' requires additional schema information that cannot be captured using the parameter mode. The specific attributes are 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ServiceModel.OperationContractAttribute(Action="getAccDocInvalidList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        ServiceReference1.getAccDocInvalidListResponse getAccDocInvalidList(ServiceReference1.getAccDocInvalidListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="getAccDocInvalidList", ReplyAction="*")]
        System.Threading.Tasks.Task<ServiceReference1.getAccDocInvalidListResponse> getAccDocInvalidListAsync(ServiceReference1.getAccDocInvalidListRequest request);
        
        // CODEGEN: Parameter 'request' requires additional schema information that cannot be captured using the parameter mode. The specific attributes are 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ServiceModel.OperationContractAttribute(Action="getAccDocInvalidListCount", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        ServiceReference1.getAccDocInvalidListCountResponse getAccDocInvalidListCount(ServiceReference1.getAccDocInvalidListCountRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="getAccDocInvalidListCount", ReplyAction="*")]
        System.Threading.Tasks.Task<ServiceReference1.getAccDocInvalidListCountResponse> getAccDocInvalidListCountAsync(ServiceReference1.getAccDocInvalidListCountRequest request);
        
        // CODEGEN: Parameter 'request' requires additional schema information that cannot be captured using the parameter mode. The specific attributes are 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ServiceModel.OperationContractAttribute(Action="getAccDocOverdueInvalidList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        ServiceReference1.getAccDocOverdueInvalidListResponse getAccDocOverdueInvalidList(ServiceReference1.getAccDocOverdueInvalidListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="getAccDocOverdueInvalidList", ReplyAction="*")]
        System.Threading.Tasks.Task<ServiceReference1.getAccDocOverdueInvalidListResponse> getAccDocOverdueInvalidListAsync(ServiceReference1.getAccDocOverdueInvalidListRequest request);
        
        // CODEGEN: Parameter 'request' requires additional schema information that cannot be captured using the parameter mode. The specific attributes are 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ServiceModel.OperationContractAttribute(Action="getAccDocOverdueInvalidListCount", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        ServiceReference1.getAccDocOverdueInvalidListCountResponse getAccDocOverdueInvalidListCount(ServiceReference1.getAccDocOverdueInvalidListCountRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="getAccDocOverdueInvalidListCount", ReplyAction="*")]
        System.Threading.Tasks.Task<ServiceReference1.getAccDocOverdueInvalidListCountResponse> getAccDocOverdueInvalidListCountAsync(ServiceReference1.getAccDocOverdueInvalidListCountRequest request);
        
        // CODEGEN: Parameter 'request' requires additional schema information that cannot be captured using the parameter mode. The specific attributes are 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ServiceModel.OperationContractAttribute(Action="getAccDocReceivedList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        ServiceReference1.getAccDocReceivedListResponse getAccDocReceivedList(ServiceReference1.getAccDocReceivedListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="getAccDocReceivedList", ReplyAction="*")]
        System.Threading.Tasks.Task<ServiceReference1.getAccDocReceivedListResponse> getAccDocReceivedListAsync(ServiceReference1.getAccDocReceivedListRequest request);
        
        // CODEGEN: Parameter 'request' requires additional schema information that cannot be captured using the parameter mode. The specific attributes are 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ServiceModel.OperationContractAttribute(Action="getAccDocReceivedListCount", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        ServiceReference1.getAccDocReceivedListCountResponse getAccDocReceivedListCount(ServiceReference1.getAccDocReceivedListCountRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="getAccDocReceivedListCount", ReplyAction="*")]
        System.Threading.Tasks.Task<ServiceReference1.getAccDocReceivedListCountResponse> getAccDocReceivedListCountAsync(ServiceReference1.getAccDocReceivedListCountRequest request);
        
        // CODEGEN: Parameter 'request' requires additional schema information that cannot be captured using the parameter mode. The specific attributes are 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ServiceModel.OperationContractAttribute(Action="getDocByInvoiceNumber", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        ServiceReference1.getDocByInvoiceNumberResponse1 getDocByInvoiceNumber(ServiceReference1.getDocByInvoiceNumberRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="getDocByInvoiceNumber", ReplyAction="*")]
        System.Threading.Tasks.Task<ServiceReference1.getDocByInvoiceNumberResponse1> getDocByInvoiceNumberAsync(ServiceReference1.getDocByInvoiceNumberRequest1 request);
        
        // CODEGEN: Parameter 'request' requires additional schema information that cannot be captured using the parameter mode. The specific attributes are 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ServiceModel.OperationContractAttribute(Action="getParentDocByInvoiceNumber", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        ServiceReference1.getParentDocByInvoiceNumberResponse1 getParentDocByInvoiceNumber(ServiceReference1.getParentDocByInvoiceNumberRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="getParentDocByInvoiceNumber", ReplyAction="*")]
        System.Threading.Tasks.Task<ServiceReference1.getParentDocByInvoiceNumberResponse1> getParentDocByInvoiceNumberAsync(ServiceReference1.getParentDocByInvoiceNumberRequest1 request);
        
        // CODEGEN: Parameter 'request' requires additional schema information that cannot be captured using the parameter mode. The specific attributes are 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ServiceModel.OperationContractAttribute(Action="signAccDocByBuyer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        ServiceReference1.signAccDocByBuyerResponse1 signAccDocByBuyer(ServiceReference1.signAccDocByBuyerRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="signAccDocByBuyer", ReplyAction="*")]
        System.Threading.Tasks.Task<ServiceReference1.signAccDocByBuyerResponse1> signAccDocByBuyerAsync(ServiceReference1.signAccDocByBuyerRequest1 request);
        
        // CODEGEN: Parameter 'request' requires additional schema information that cannot be captured using the parameter mode. The specific attributes are 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ServiceModel.OperationContractAttribute(Action="getAccDocReceipt", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        ServiceReference1.getAccDocReceiptResponse1 getAccDocReceipt(ServiceReference1.getAccDocReceiptRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="getAccDocReceipt", ReplyAction="*")]
        System.Threading.Tasks.Task<ServiceReference1.getAccDocReceiptResponse1> getAccDocReceiptAsync(ServiceReference1.getAccDocReceiptRequest1 request);
        
        // CODEGEN: Parameter 'request' requires additional schema information that cannot be captured using the parameter mode. The specific attributes are 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ServiceModel.OperationContractAttribute(Action="getAccDocInvalidationRequest", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        ServiceReference1.getAccDocInvalidationRequestResponse getAccDocInvalidationRequest(ServiceReference1.getAccDocInvalidationRequestRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="getAccDocInvalidationRequest", ReplyAction="*")]
        System.Threading.Tasks.Task<ServiceReference1.getAccDocInvalidationRequestResponse> getAccDocInvalidationRequestAsync(ServiceReference1.getAccDocInvalidationRequestRequest request);
        
        // CODEGEN: Parameter 'request' requires additional schema information that cannot be captured using the parameter mode. The specific attributes are 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ServiceModel.OperationContractAttribute(Action="getAccDocSignatureRevokationRequest", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        ServiceReference1.getAccDocSignatureRevokationRequestResponse getAccDocSignatureRevokationRequest(ServiceReference1.getAccDocSignatureRevokationRequestRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="getAccDocSignatureRevokationRequest", ReplyAction="*")]
        System.Threading.Tasks.Task<ServiceReference1.getAccDocSignatureRevokationRequestResponse> getAccDocSignatureRevokationRequestAsync(ServiceReference1.getAccDocSignatureRevokationRequestRequest request);
        
        // CODEGEN: Parameter 'request' requires additional schema information that cannot be captured using the parameter mode. The specific attributes are 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ServiceModel.OperationContractAttribute(Action="existWaitingInvalidationApprovementAccDocs", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        ServiceReference1.existWaitingInvalidationApprovementAccDocsResponse1 existWaitingInvalidationApprovementAccDocs(ServiceReference1.existWaitingInvalidationApprovementAccDocsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="existWaitingInvalidationApprovementAccDocs", ReplyAction="*")]
        System.Threading.Tasks.Task<ServiceReference1.existWaitingInvalidationApprovementAccDocsResponse1> existWaitingInvalidationApprovementAccDocsAsync(ServiceReference1.existWaitingInvalidationApprovementAccDocsRequest1 request);
        
        // CODEGEN: Parameter 'request' requires additional schema information that cannot be captured using the parameter mode. The specific attributes are 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ServiceModel.OperationContractAttribute(Action="existInvalidationApprovedAccDocs", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        ServiceReference1.existInvalidationApprovedAccDocsResponse1 existInvalidationApprovedAccDocs(ServiceReference1.existInvalidationApprovedAccDocsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="existInvalidationApprovedAccDocs", ReplyAction="*")]
        System.Threading.Tasks.Task<ServiceReference1.existInvalidationApprovedAccDocsResponse1> existInvalidationApprovedAccDocsAsync(ServiceReference1.existInvalidationApprovedAccDocsRequest1 request);
        
        // CODEGEN: Parameter 'request' requires additional schema information that cannot be captured using the parameter mode. The specific attributes are 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ServiceModel.OperationContractAttribute(Action="existInvalidationApprovedAccDocsForBuyer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        ServiceReference1.existInvalidationApprovedAccDocsForBuyerResponse1 existInvalidationApprovedAccDocsForBuyer(ServiceReference1.existInvalidationApprovedAccDocsForBuyerRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="existInvalidationApprovedAccDocsForBuyer", ReplyAction="*")]
        System.Threading.Tasks.Task<ServiceReference1.existInvalidationApprovedAccDocsForBuyerResponse1> existInvalidationApprovedAccDocsForBuyerAsync(ServiceReference1.existInvalidationApprovedAccDocsForBuyerRequest1 request);
        
        // CODEGEN: Parameter 'request' requires additional schema information that cannot be captured using the parameter mode. The specific attributes are 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ServiceModel.OperationContractAttribute(Action="existInvalidationCanceledAccDocs", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        ServiceReference1.existInvalidationCanceledAccDocsResponse1 existInvalidationCanceledAccDocs(ServiceReference1.existInvalidationCanceledAccDocsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="existInvalidationCanceledAccDocs", ReplyAction="*")]
        System.Threading.Tasks.Task<ServiceReference1.existInvalidationCanceledAccDocsResponse1> existInvalidationCanceledAccDocsAsync(ServiceReference1.existInvalidationCanceledAccDocsRequest1 request);
        
        // CODEGEN: Parameter 'request' requires additional schema information that cannot be captured using the parameter mode. The specific attributes are 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ServiceModel.OperationContractAttribute(Action="existDeletedAccDocs", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        ServiceReference1.existDeletedAccDocsResponse1 existDeletedAccDocs(ServiceReference1.existDeletedAccDocsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="existDeletedAccDocs", ReplyAction="*")]
        System.Threading.Tasks.Task<ServiceReference1.existDeletedAccDocsResponse1> existDeletedAccDocsAsync(ServiceReference1.existDeletedAccDocsRequest1 request);
        
        // CODEGEN: Parameter 'request' requires additional schema information that cannot be captured using the parameter mode. The specific attributes are 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ServiceModel.OperationContractAttribute(Action="existOnBehalfOfSupplierAccDocs", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        ServiceReference1.existOnBehalfOfSupplierAccDocsResponse1 existOnBehalfOfSupplierAccDocs(ServiceReference1.existOnBehalfOfSupplierAccDocsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="existOnBehalfOfSupplierAccDocs", ReplyAction="*")]
        System.Threading.Tasks.Task<ServiceReference1.existOnBehalfOfSupplierAccDocsResponse1> existOnBehalfOfSupplierAccDocsAsync(ServiceReference1.existOnBehalfOfSupplierAccDocsRequest1 request);
        
        // CODEGEN: Parameter 'request' requires additional schema information that cannot be captured using the parameter mode. The specific attributes are 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ServiceModel.OperationContractAttribute(Action="existInvalidatedOnBehalfOfSupplierAccDocs", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        ServiceReference1.existInvalidatedOnBehalfOfSupplierAccDocsResponse1 existInvalidatedOnBehalfOfSupplierAccDocs(ServiceReference1.existInvalidatedOnBehalfOfSupplierAccDocsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="existInvalidatedOnBehalfOfSupplierAccDocs", ReplyAction="*")]
        System.Threading.Tasks.Task<ServiceReference1.existInvalidatedOnBehalfOfSupplierAccDocsResponse1> existInvalidatedOnBehalfOfSupplierAccDocsAsync(ServiceReference1.existInvalidatedOnBehalfOfSupplierAccDocsRequest1 request);
    }
}
