namespace ServiceReference1
{
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetBookDeclsRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetAccDocsRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetInvoicesRequest))]
    public class GenericAuthenticatedRequest {
        
        private AuthToken authTokenField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public AuthToken AuthToken {
            get {
                return this.authTokenField;
            }
            set {
                this.authTokenField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class AuthToken {
        
        private string valueField;
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class GetBookDeclsRequest : GenericAuthenticatedRequest {
        
        private BookDeclFilter bookDeclFilterField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public BookDeclFilter BookDeclFilter {
            get {
                return this.bookDeclFilterField;
            }
            set {
                this.bookDeclFilterField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class GetAccDocsRequest : GenericAuthenticatedRequest {
        
        private AccDocFilter accDocFilterField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public AccDocFilter AccDocFilter {
            get {
                return this.accDocFilterField;
            }
            set {
                this.accDocFilterField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class GetInvoicesRequest : GenericAuthenticatedRequest {
        
        private InvoiceFilter invoiceFilterField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public InvoiceFilter InvoiceFilter {
            get {
                return this.invoiceFilterField;
            }
            set {
                this.invoiceFilterField = value;
            }
        }
    }
}
