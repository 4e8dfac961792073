namespace QuataVik.TaxService.Models.XML.AccDoc {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public partial class BankAccount {

        private string bankNameField;

        private string bankNameRuField;

        private string bankAccountNumberField;

        private string bankAdditionalDataField;

        private string bankAdditionalDataRuField;

        public string BankName {
            get {
                return this.bankNameField;
            }
            set {
                this.bankNameField = value;
            }
        }

        public string BankNameRu {
            get {
                return this.bankNameRuField;
            }
            set {
                this.bankNameRuField = value;
            }
        }

        public string BankAccountNumber {
            get {
                return this.bankAccountNumberField;
            }
            set {
                this.bankAccountNumberField = value;
            }
        }

        public string BankAdditionalData {
            get {
                return this.bankAdditionalDataField;
            }
            set {
                this.bankAdditionalDataField = value;
            }
        }

        public string BankAdditionalDataRu {
            get {
                return this.bankAdditionalDataRuField;
            }
            set {
                this.bankAdditionalDataRuField = value;
            }
        }
    }
}
