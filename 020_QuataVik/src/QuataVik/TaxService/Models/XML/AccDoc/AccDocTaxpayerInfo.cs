namespace QuataVik.TaxService.Models.XML.AccDoc {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public partial class AccDocTaxpayerInfo {

        private string itemField;

        private string passportField;

        private PIDType pIDTypeField;

        private bool pIDTypeFieldSpecified;

        private string nameField;

        private string nameRuField;

        private string fullNameField;

        private string fullNameRuField;

        private string addressField;

        private string addressRuField;

        private BankAccount bankAccountField;

        private string additionalDataField;

        private string additionalDataRuField;

        private string organizationalTypeField;

        private AccDocContractInfo accDocContractInfoField;

        private string credentialsNumberField;

        private bool tinNotRequiredField;

        private bool tinNotRequiredFieldSpecified;

        private bool principalTinNotRequiredField;

        private bool principalTinNotRequiredFieldSpecified;

        private bool isNaturalField;

        private bool isNaturalFieldSpecified;

        private string pSNOrAbsenceField;

        [System.Xml.Serialization.XmlElementAttribute("TIN")]
        public string Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }

        public string Passport {
            get {
                return this.passportField;
            }
            set {
                this.passportField = value;
            }
        }

        public PIDType PIDType {
            get {
                return this.pIDTypeField;
            }
            set {
                this.pIDTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PIDTypeSpecified {
            get {
                return this.pIDTypeFieldSpecified;
            }
            set {
                this.pIDTypeFieldSpecified = value;
            }
        }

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

        public string FullName {
            get {
                return this.fullNameField;
            }
            set {
                this.fullNameField = value;
            }
        }

        public string FullNameRu {
            get {
                return this.fullNameRuField;
            }
            set {
                this.fullNameRuField = value;
            }
        }

        public string Address {
            get {
                return this.addressField;
            }
            set {
                this.addressField = value;
            }
        }

        public string AddressRu {
            get {
                return this.addressRuField;
            }
            set {
                this.addressRuField = value;
            }
        }

        public BankAccount BankAccount {
            get {
                return this.bankAccountField;
            }
            set {
                this.bankAccountField = value;
            }
        }

        public string AdditionalData {
            get {
                return this.additionalDataField;
            }
            set {
                this.additionalDataField = value;
            }
        }

        public string AdditionalDataRu {
            get {
                return this.additionalDataRuField;
            }
            set {
                this.additionalDataRuField = value;
            }
        }

        public string OrganizationalType {
            get {
                return this.organizationalTypeField;
            }
            set {
                this.organizationalTypeField = value;
            }
        }

        public AccDocContractInfo AccDocContractInfo {
            get {
                return this.accDocContractInfoField;
            }
            set {
                this.accDocContractInfoField = value;
            }
        }

        public string CredentialsNumber {
            get {
                return this.credentialsNumberField;
            }
            set {
                this.credentialsNumberField = value;
            }
        }

        public bool TinNotRequired {
            get {
                return this.tinNotRequiredField;
            }
            set {
                this.tinNotRequiredField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TinNotRequiredSpecified {
            get {
                return this.tinNotRequiredFieldSpecified;
            }
            set {
                this.tinNotRequiredFieldSpecified = value;
            }
        }

        public bool PrincipalTinNotRequired {
            get {
                return this.principalTinNotRequiredField;
            }
            set {
                this.principalTinNotRequiredField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PrincipalTinNotRequiredSpecified {
            get {
                return this.principalTinNotRequiredFieldSpecified;
            }
            set {
                this.principalTinNotRequiredFieldSpecified = value;
            }
        }

        public bool IsNatural {
            get {
                return this.isNaturalField;
            }
            set {
                this.isNaturalField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsNaturalSpecified {
            get {
                return this.isNaturalFieldSpecified;
            }
            set {
                this.isNaturalFieldSpecified = value;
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
    }
}
