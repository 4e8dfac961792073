namespace ServiceReference1 {
    using QuataVik.TaxService.Models.XML;

    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class GetInvoiceNumberBatchRequest : GenericAuthenticatedRequest {
        
        private SignedData signedDataField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
        public SignedData SignedData {
            get {
                return this.signedDataField;
            }
            set {
                this.signedDataField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class GetInvoiceNumberBatchResponse : GenericResponse {
        
        private SignedData signedDataField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
        public SignedData SignedData {
            get {
                return this.signedDataField;
            }
            set {
                this.signedDataField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class RegisterInvoiceBatchRequest : GenericAuthenticatedRequest {
        
        private File xmlFileField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public File xmlFile {
            get {
                return this.xmlFileField;
            }
            set {
                this.xmlFileField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class RegisterInvoiceBatchResponse : GenericResponse {
        
        private SignedData signedDataField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
        public SignedData SignedData {
            get {
                return this.signedDataField;
            }
            set {
                this.signedDataField = value;
            }
        }
    }
}
