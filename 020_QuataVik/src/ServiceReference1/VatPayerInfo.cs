namespace ServiceReference1
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class VatPayerInfo {
        
        private int yearField;
        
        private System.DateTime sinceDateField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int year {
            get {
                return this.yearField;
            }
            set {
                this.yearField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=1)]
        public System.DateTime sinceDate {
            get {
                return this.sinceDateField;
            }
            set {
                this.sinceDateField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class OnlineContentPermissionDTO {
        
        private string contentCodeField;
        
        private string descField;
        
        private string permissionCodeField;
        
        private string typeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ContentCode {
            get {
                return this.contentCodeField;
            }
            set {
                this.contentCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Desc {
            get {
                return this.descField;
            }
            set {
                this.descField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string PermissionCode {
            get {
                return this.permissionCodeField;
            }
            set {
                this.permissionCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class OnlineUserPermissionDTO {
        
        private long userIdField;
        
        private OnlineContentPermissionDTO[] contentPermissionListField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public long userId {
            get {
                return this.userIdField;
            }
            set {
                this.userIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ContentPermissionList", Order=1)]
        public OnlineContentPermissionDTO[] ContentPermissionList {
            get {
                return this.contentPermissionListField;
            }
            set {
                this.contentPermissionListField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class BookDeclsListElement {
        
        private string dlnField;
        
        private System.DateTime createDateField;
        
        private System.DateTime submissionDateField;
        
        private bool submissionDateFieldSpecified;
        
        private int bookDeclTypeField;
        
        private string tpNameField;
        
        private string tinField;
        
        private string tpAddressField;
        
        private string distNameField;
        
        private TpBookType[] tpBookField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Dln {
            get {
                return this.dlnField;
            }
            set {
                this.dlnField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=1)]
        public System.DateTime CreateDate {
            get {
                return this.createDateField;
            }
            set {
                this.createDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public System.DateTime SubmissionDate {
            get {
                return this.submissionDateField;
            }
            set {
                this.submissionDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SubmissionDateSpecified {
            get {
                return this.submissionDateFieldSpecified;
            }
            set {
                this.submissionDateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int BookDeclType {
            get {
                return this.bookDeclTypeField;
            }
            set {
                this.bookDeclTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string TpName {
            get {
                return this.tpNameField;
            }
            set {
                this.tpNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string Tin {
            get {
                return this.tinField;
            }
            set {
                this.tinField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string TpAddress {
            get {
                return this.tpAddressField;
            }
            set {
                this.tpAddressField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string DistName {
            get {
                return this.distNameField;
            }
            set {
                this.distNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("TpBook", Order=8)]
        public TpBookType[] TpBook {
            get {
                return this.tpBookField;
            }
            set {
                this.tpBookField = value;
            }
        }
    }
}
