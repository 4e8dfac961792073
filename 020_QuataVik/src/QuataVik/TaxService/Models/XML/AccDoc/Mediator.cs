namespace QuataVik.TaxService.Models.XML.AccDoc {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public partial class Mediator {

        private string nameField;

        private string nameRuField;

        private string licenseNumberField;

        private System.DateTime licenseDateField;

        private bool licenseDateFieldSpecified;

        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }

        public string NameRu {
            get {
                return this.nameRuField;
            }
            set {
                this.nameRuField = value;
            }
        }

        public string LicenseNumber {
            get {
                return this.licenseNumberField;
            }
            set {
                this.licenseNumberField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime LicenseDate {
            get {
                return this.licenseDateField;
            }
            set {
                this.licenseDateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LicenseDateSpecified {
            get {
                return this.licenseDateFieldSpecified;
            }
            set {
                this.licenseDateFieldSpecified = value;
            }
        }
    }
}
