namespace QuataVik.TaxService.Models.XML.AccDoc {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public partial class AccDocDealInfo {

        private System.DateTime dealDateField;

        private bool dealDateFieldSpecified;

        private string dealNumberField;

        private string dealAdditionalDataField;

        private string dealAdditionalDataRuField;

        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime DealDate {
            get {
                return this.dealDateField;
            }
            set {
                this.dealDateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DealDateSpecified {
            get {
                return this.dealDateFieldSpecified;
            }
            set {
                this.dealDateFieldSpecified = value;
            }
        }

        public string DealNumber {
            get {
                return this.dealNumberField;
            }
            set {
                this.dealNumberField = value;
            }
        }

        public string DealAdditionalData {
            get {
                return this.dealAdditionalDataField;
            }
            set {
                this.dealAdditionalDataField = value;
            }
        }

        public string DealAdditionalDataRu {
            get {
                return this.dealAdditionalDataRuField;
            }
            set {
                this.dealAdditionalDataRuField = value;
            }
        }
    }
}
