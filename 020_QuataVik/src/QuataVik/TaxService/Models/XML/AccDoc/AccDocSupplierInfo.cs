namespace QuataVik.TaxService.Models.XML.AccDoc {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public partial class AccDocSupplierInfo {

        private string vATNumberField;

        private AccDocTaxpayerInfo taxpayerField;

        private string supplyLocationField;

        private string supplyLocationRuField;

        private string deliveryMethodField;

        private string deliveryAdditionalDataField;

        private string deliveryAdditionalDataRuField;

        private EeuCountry eeuCountryField;

        private bool eeuCountryFieldSpecified;

        private string destinationLocationField;

        private string destinationLocationRuField;

        private string destinationAdditionalDataField;

        private string destinationAdditionalDataRuField;

        private string conveyMethodField;

        private string conveyLocationField;

        private bool sourceIsCarField;

        private bool sourceIsCarFieldSpecified;

        private bool destinationIsCarField;

        private bool destinationIsCarFieldSpecified;

        private CarInfo sourceCarInfoField;

        private CarInfo destinationCarInfoField;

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

        public string SupplyLocation {
            get {
                return this.supplyLocationField;
            }
            set {
                this.supplyLocationField = value;
            }
        }

        public string SupplyLocationRu {
            get {
                return this.supplyLocationRuField;
            }
            set {
                this.supplyLocationRuField = value;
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

        public string DestinationAdditionalData {
            get {
                return this.destinationAdditionalDataField;
            }
            set {
                this.destinationAdditionalDataField = value;
            }
        }

        public string DestinationAdditionalDataRu {
            get {
                return this.destinationAdditionalDataRuField;
            }
            set {
                this.destinationAdditionalDataRuField = value;
            }
        }

        public string ConveyMethod {
            get {
                return this.conveyMethodField;
            }
            set {
                this.conveyMethodField = value;
            }
        }

        public string ConveyLocation {
            get {
                return this.conveyLocationField;
            }
            set {
                this.conveyLocationField = value;
            }
        }

        public bool SourceIsCar {
            get {
                return this.sourceIsCarField;
            }
            set {
                this.sourceIsCarField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SourceIsCarSpecified {
            get {
                return this.sourceIsCarFieldSpecified;
            }
            set {
                this.sourceIsCarFieldSpecified = value;
            }
        }

        public bool DestinationIsCar {
            get {
                return this.destinationIsCarField;
            }
            set {
                this.destinationIsCarField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DestinationIsCarSpecified {
            get {
                return this.destinationIsCarFieldSpecified;
            }
            set {
                this.destinationIsCarFieldSpecified = value;
            }
        }

        public CarInfo SourceCarInfo {
            get {
                return this.sourceCarInfoField;
            }
            set {
                this.sourceCarInfoField = value;
            }
        }

        public CarInfo DestinationCarInfo {
            get {
                return this.destinationCarInfoField;
            }
            set {
                this.destinationCarInfoField = value;
            }
        }
    }
}
