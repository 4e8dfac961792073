namespace QuataVik.TaxService.Models.XML.AccDoc {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public partial class AccDocOnBehalfOfSupplierInfo {

        private AccDocTaxpayerInfo taxpayerField;

        public AccDocTaxpayerInfo Taxpayer {
            get {
                return this.taxpayerField;
            }
            set {
                this.taxpayerField = value;
            }
        }
    }
}
