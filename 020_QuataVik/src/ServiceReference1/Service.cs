namespace ServiceReference1 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class RegisterSignedBookDeclRequest : ServiceReference1.GenericAuthenticatedRequest {
        
        private byte[] xmlFileField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", Order=0)]
        public byte[] xmlFile {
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
    public class RegisterSignedBookDeclResponse : ServiceReference1.GenericResponse {
        
        private string dlnField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string dln {
            get {
                return this.dlnField;
            }
            set {
                this.dlnField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class RegisterInvalidationDeclRequest : ServiceReference1.GenericAuthenticatedRequest {
        
        private byte[] xmlFileField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", Order=0)]
        public byte[] xmlFile {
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
    public class RegisterInvalidationDeclResponse : ServiceReference1.GenericResponse {
        
        private string dlnField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string dln {
            get {
                return this.dlnField;
            }
            set {
                this.dlnField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class RegisterOverdueDeclRequest : ServiceReference1.GenericAuthenticatedRequest {
        
        private byte[] xmlFileField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", Order=0)]
        public byte[] xmlFile {
            get {
                return this.xmlFileField;
            }
            set {
                this.xmlFileField = value;
            }
        }
    }
}
