namespace QuataVik.TaxService.Models.XML.AccDoc {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public partial class AccDocContractInfo {

        private System.DateTime contractDateField;

        private bool contractDateFieldSpecified;

        private string contractNumberField;

        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime ContractDate {
            get {
                return this.contractDateField;
            }
            set {
                this.contractDateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ContractDateSpecified {
            get {
                return this.contractDateFieldSpecified;
            }
            set {
                this.contractDateFieldSpecified = value;
            }
        }

        public string ContractNumber {
            get {
                return this.contractNumberField;
            }
            set {
                this.contractNumberField = value;
            }
        }
    }
}
