namespace QuataVik.TaxService.Models.XML.AccDoc {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public partial class AccountingDocument : SignableData {

        private string userField;

        private int typeField;

        private bool traceableField;

        private bool traceableFieldSpecified;

        private AccDocGeneralInfo generalInfoField;

        private AccDocSupplierInfo supplierInfoField;

        private AccDocOnBehalfOfSupplierInfo onBehalfOfSupplierInfoField;

        private AccDocBuyerInfo buyerInfoField;

        private AccDocGoodsInfo goodsInfoField;

        private string versionField;

        public string User {
            get {
                return this.userField;
            }
            set {
                this.userField = value;
            }
        }

        public int Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }

        public bool Traceable {
            get {
                return this.traceableField;
            }
            set {
                this.traceableField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TraceableSpecified {
            get {
                return this.traceableFieldSpecified;
            }
            set {
                this.traceableFieldSpecified = value;
            }
        }

        public AccDocGeneralInfo GeneralInfo {
            get {
                return this.generalInfoField;
            }
            set {
                this.generalInfoField = value;
            }
        }

        public AccDocSupplierInfo SupplierInfo {
            get {
                return this.supplierInfoField;
            }
            set {
                this.supplierInfoField = value;
            }
        }

        public AccDocOnBehalfOfSupplierInfo OnBehalfOfSupplierInfo {
            get {
                return this.onBehalfOfSupplierInfoField;
            }
            set {
                this.onBehalfOfSupplierInfoField = value;
            }
        }

        public AccDocBuyerInfo BuyerInfo {
            get {
                return this.buyerInfoField;
            }
            set {
                this.buyerInfoField = value;
            }
        }

        public AccDocGoodsInfo GoodsInfo {
            get {
                return this.goodsInfoField;
            }
            set {
                this.goodsInfoField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
    }
}
