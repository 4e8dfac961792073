namespace QuataVik.TaxService.Models.XML.AccDoc {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public partial class SocialCostPerson {

        private SocialCostType costTypeField;

        private bool costTypeFieldSpecified;

        private string pSNOrAbsenceField;

        private string fullNameField;

        private IdentityType identityField;

        private bool identityFieldSpecified;

        private string serialNumberField;

        public SocialCostType CostType {
            get {
                return this.costTypeField;
            }
            set {
                this.costTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CostTypeSpecified {
            get {
                return this.costTypeFieldSpecified;
            }
            set {
                this.costTypeFieldSpecified = value;
            }
        }

        public string PSNOrAbsence {
            get {
                return this.pSNOrAbsenceField;
            }
            set {
                this.pSNOrAbsenceField = value;
            }
        }

        public string FullName {
            get {
                return this.fullNameField;
            }
            set {
                this.fullNameField = value;
            }
        }

        public IdentityType Identity {
            get {
                return this.identityField;
            }
            set {
                this.identityField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IdentitySpecified {
            get {
                return this.identityFieldSpecified;
            }
            set {
                this.identityFieldSpecified = value;
            }
        }

        public string SerialNumber {
            get {
                return this.serialNumberField;
            }
            set {
                this.serialNumberField = value;
            }
        }
    }
}
