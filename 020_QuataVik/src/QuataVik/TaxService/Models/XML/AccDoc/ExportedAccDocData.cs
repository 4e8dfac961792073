namespace QuataVik.TaxService.Models.XML.AccDoc {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", IsNullable=false)]
    public partial class ExportedAccDocData {

        private object[] itemsField;

        [System.Xml.Serialization.XmlElementAttribute("AccountingDocument", typeof(AccountingDocument))]
        [System.Xml.Serialization.XmlElementAttribute("SignedAccDocData", typeof(SignedAccDocData))]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
    }
}
