namespace ServiceReference1 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", ConfigurationName="ServiceReference1.BatchServicePortType")]
    internal interface BatchServicePortType {

        // CODEGEN: Parameter 'request' requires additional schema information that cannot be captured using the parameter mode. The specific attributes are 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ServiceModel.OperationContractAttribute(Action="getInvoiceNumberBatch", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        ServiceReference1.getInvoiceNumberBatchResponse1 getInvoiceNumberBatch(ServiceReference1.getInvoiceNumberBatchRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="getInvoiceNumberBatch", ReplyAction="*")]
        System.Threading.Tasks.Task<ServiceReference1.getInvoiceNumberBatchResponse1> getInvoiceNumberBatchAsync(ServiceReference1.getInvoiceNumberBatchRequest1 request);

        // CODEGEN: Parameter 'request' requires additional schema information that cannot be captured using the parameter mode. The specific attributes are 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ServiceModel.OperationContractAttribute(Action="registerInvoiceBatch", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        ServiceReference1.registerInvoiceBatchResponse1 registerInvoiceBatch(ServiceReference1.registerInvoiceBatchRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="registerInvoiceBatch", ReplyAction="*")]
        System.Threading.Tasks.Task<ServiceReference1.registerInvoiceBatchResponse1> registerInvoiceBatchAsync(ServiceReference1.registerInvoiceBatchRequest1 request);

        // CODEGEN: Parameter 'request' requires additional schema information that cannot be captured using the parameter mode. The specific attributes are 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ServiceModel.OperationContractAttribute(Action="invalidateInvoices", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        ServiceReference1.invalidateInvoicesResponse1 invalidateInvoices(ServiceReference1.invalidateInvoicesRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="invalidateInvoices", ReplyAction="*")]
        System.Threading.Tasks.Task<ServiceReference1.invalidateInvoicesResponse1> invalidateInvoicesAsync(ServiceReference1.invalidateInvoicesRequest1 request);

        // CODEGEN: Parameter 'request' requires additional schema information that cannot be captured using the parameter mode. The specific attributes are 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ServiceModel.OperationContractAttribute(Action="getAccDocNumberBatch", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        ServiceReference1.getAccDocNumberBatchResponse1 getAccDocNumberBatch(ServiceReference1.getAccDocNumberBatchRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="getAccDocNumberBatch", ReplyAction="*")]
        System.Threading.Tasks.Task<ServiceReference1.getAccDocNumberBatchResponse1> getAccDocNumberBatchAsync(ServiceReference1.getAccDocNumberBatchRequest1 request);

        // CODEGEN: Parameter 'request' requires additional schema information that cannot be captured using the parameter mode. The specific attributes are 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ServiceModel.OperationContractAttribute(Action="registerAccDocBatch", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        ServiceReference1.registerAccDocBatchResponse1 registerAccDocBatch(ServiceReference1.registerAccDocBatchRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="registerAccDocBatch", ReplyAction="*")]
        System.Threading.Tasks.Task<ServiceReference1.registerAccDocBatchResponse1> registerAccDocBatchAsync(ServiceReference1.registerAccDocBatchRequest1 request);

        // CODEGEN: Parameter 'request' requires additional schema information that cannot be captured using the parameter mode. The specific attributes are 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ServiceModel.OperationContractAttribute(Action="invalidateAccDocs", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        ServiceReference1.invalidateAccDocsResponse1 invalidateAccDocs(ServiceReference1.invalidateAccDocsRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="invalidateAccDocs", ReplyAction="*")]
        System.Threading.Tasks.Task<ServiceReference1.invalidateAccDocsResponse1> invalidateAccDocsAsync(ServiceReference1.invalidateAccDocsRequest1 request);
    }
}
