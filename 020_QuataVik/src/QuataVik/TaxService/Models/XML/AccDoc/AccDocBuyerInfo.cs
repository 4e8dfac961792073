namespace QuataVik.TaxService.Models.XML.AccDoc {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public partial class AccDocBuyerInfo {

        private string vATNumberField;

        private AccDocTaxpayerInfo taxpayerField;

        private Mediator mediatorField;

        private string deliveryMethodField;

        private string deliveryAdditionalDataField;

        private string deliveryAdditionalDataRuField;

        private EeuCountry eeuCountryField;

        private bool eeuCountryFieldSpecified;

        private string destinationLocationField;

        private string destinationLocationRuField;

        private string deliveryLocationField;

        private bool isCitizenArmeniaField;

        private bool isCitizenArmeniaFieldSpecified;

        private bool insuringEmployerField;

        private bool insuringEmployerFieldSpecified;

        private SocialCostPerson socialCostPersonField;

        public string VATNumber {
            get {
                return this.vATNumberField;
            }
            set {
                this.vATNumberField = value;
            }
        }

        public AccDocTaxpayerInfo Taxpayer {
            get {
                return this.taxpayerField;
            }
            set {
                this.taxpayerField = value;
            }
        }

        public Mediator Mediator {
            get {
                return this.mediatorField;
            }
            set {
                this.mediatorField = value;
            }
        }

        public string DeliveryMethod {
            get {
                return this.deliveryMethodField;
            }
            set {
                this.deliveryMethodField = value;
            }
        }

        public string DeliveryAdditionalData {
            get {
                return this.deliveryAdditionalDataField;
            }
            set {
                this.deliveryAdditionalDataField = value;
            }
        }

        public string DeliveryAdditionalDataRu {
            get {
                return this.deliveryAdditionalDataRuField;
            }
            set {
                this.deliveryAdditionalDataRuField = value;
            }
        }

        public EeuCountry EeuCountry {
            get {
                return this.eeuCountryField;
            }
            set {
                this.eeuCountryField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EeuCountrySpecified {
            get {
                return this.eeuCountryFieldSpecified;
            }
            set {
                this.eeuCountryFieldSpecified = value;
            }
        }

        public string DestinationLocation {
            get {
                return this.destinationLocationField;
            }
            set {
                this.destinationLocationField = value;
            }
        }

        public string DestinationLocationRu {
            get {
                return this.destinationLocationRuField;
            }
            set {
                this.destinationLocationRuField = value;
            }
        }

        public string DeliveryLocation {
            get {
                return this.deliveryLocationField;
            }
            set {
                this.deliveryLocationField = value;
            }
        }

        public bool IsCitizenArmenia {
            get {
                return this.isCitizenArmeniaField;
            }
            set {
                this.isCitizenArmeniaField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsCitizenArmeniaSpecified {
            get {
                return this.isCitizenArmeniaFieldSpecified;
            }
            set {
                this.isCitizenArmeniaFieldSpecified = value;
            }
        }

        public bool InsuringEmployer {
            get {
                return this.insuringEmployerField;
            }
            set {
                this.insuringEmployerField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InsuringEmployerSpecified {
            get {
                return this.insuringEmployerFieldSpecified;
            }
            set {
                this.insuringEmployerFieldSpecified = value;
            }
        }

        public SocialCostPerson SocialCostPerson {
            get {
                return this.socialCostPersonField;
            }
            set {
                this.socialCostPersonField = value;
            }
        }
    }
}
