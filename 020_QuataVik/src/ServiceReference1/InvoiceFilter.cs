namespace ServiceReference1
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class InvoiceFilter {
        
        private SortCondition sortConditionField;

        private int startPositionField;

        private bool startPositionFieldSpecified;

        private int countField;

        private bool countFieldSpecified;

        private System.DateTime submitDateStartField;

        private bool submitDateStartFieldSpecified;

        private System.DateTime submitDateEndField;

        private bool submitDateEndFieldSpecified;

        private string invoiceNumberField;

        private string supplierTinField;

        private string supplierNameField;

        private string buyerTinField;

        private string buyerNameField;

        private decimal totalWithoutVatMinimumField;

        private bool totalWithoutVatMinimumFieldSpecified;

        private decimal totalWithoutVatMaximumField;

        private bool totalWithoutVatMaximumFieldSpecified;

        private decimal totalVatMinimumField;

        private bool totalVatMinimumFieldSpecified;

        private decimal totalVatMaximumField;

        private bool totalVatMaximumFieldSpecified;

        private System.DateTime supplyDateStartField;

        private bool supplyDateStartFieldSpecified;

        private System.DateTime supplyDateEndField;

        private bool supplyDateEndFieldSpecified;

        private System.DateTime buyerSignDateStartField;

        private bool buyerSignDateStartFieldSpecified;

        private System.DateTime buyerSignDateEndField;

        private bool buyerSignDateEndFieldSpecified;

        private int adjustingTypeField;

        private bool adjustingTypeFieldSpecified;

        private bool resignNeededField;

        private bool resignNeededFieldSpecified;

        private int[] nonPermittedInvoiceTypeListField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public SortCondition SortCondition {
            get {
                return this.sortConditionField;
            }
            set {
                this.sortConditionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int StartPosition {
            get {
                return this.startPositionField;
            }
            set {
                this.startPositionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StartPositionSpecified {
            get {
                return this.startPositionFieldSpecified;
            }
            set {
                this.startPositionFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int Count {
            get {
                return this.countField;
            }
            set {
                this.countField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CountSpecified {
            get {
                return this.countFieldSpecified;
            }
            set {
                this.countFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=3)]
        public System.DateTime SubmitDateStart {
            get {
                return this.submitDateStartField;
            }
            set {
                this.submitDateStartField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SubmitDateStartSpecified {
            get {
                return this.submitDateStartFieldSpecified;
            }
            set {
                this.submitDateStartFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=4)]
        public System.DateTime SubmitDateEnd {
            get {
                return this.submitDateEndField;
            }
            set {
                this.submitDateEndField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SubmitDateEndSpecified {
            get {
                return this.submitDateEndFieldSpecified;
            }
            set {
                this.submitDateEndFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string InvoiceNumber {
            get {
                return this.invoiceNumberField;
            }
            set {
                this.invoiceNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string SupplierTin {
            get {
                return this.supplierTinField;
            }
            set {
                this.supplierTinField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string SupplierName {
            get {
                return this.supplierNameField;
            }
            set {
                this.supplierNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string BuyerTin {
            get {
                return this.buyerTinField;
            }
            set {
                this.buyerTinField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string BuyerName {
            get {
                return this.buyerNameField;
            }
            set {
                this.buyerNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public decimal TotalWithoutVatMinimum {
            get {
                return this.totalWithoutVatMinimumField;
            }
            set {
                this.totalWithoutVatMinimumField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TotalWithoutVatMinimumSpecified {
            get {
                return this.totalWithoutVatMinimumFieldSpecified;
            }
            set {
                this.totalWithoutVatMinimumFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public decimal TotalWithoutVatMaximum {
            get {
                return this.totalWithoutVatMaximumField;
            }
            set {
                this.totalWithoutVatMaximumField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TotalWithoutVatMaximumSpecified {
            get {
                return this.totalWithoutVatMaximumFieldSpecified;
            }
            set {
                this.totalWithoutVatMaximumFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public decimal TotalVatMinimum {
            get {
                return this.totalVatMinimumField;
            }
            set {
                this.totalVatMinimumField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TotalVatMinimumSpecified {
            get {
                return this.totalVatMinimumFieldSpecified;
            }
            set {
                this.totalVatMinimumFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public decimal TotalVatMaximum {
            get {
                return this.totalVatMaximumField;
            }
            set {
                this.totalVatMaximumField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TotalVatMaximumSpecified {
            get {
                return this.totalVatMaximumFieldSpecified;
            }
            set {
                this.totalVatMaximumFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=14)]
        public System.DateTime SupplyDateStart {
            get {
                return this.supplyDateStartField;
            }
            set {
                this.supplyDateStartField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SupplyDateStartSpecified {
            get {
                return this.supplyDateStartFieldSpecified;
            }
            set {
                this.supplyDateStartFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=15)]
        public System.DateTime SupplyDateEnd {
            get {
                return this.supplyDateEndField;
            }
            set {
                this.supplyDateEndField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SupplyDateEndSpecified {
            get {
                return this.supplyDateEndFieldSpecified;
            }
            set {
                this.supplyDateEndFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=16)]
        public System.DateTime BuyerSignDateStart {
            get {
                return this.buyerSignDateStartField;
            }
            set {
                this.buyerSignDateStartField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BuyerSignDateStartSpecified {
            get {
                return this.buyerSignDateStartFieldSpecified;
            }
            set {
                this.buyerSignDateStartFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=17)]
        public System.DateTime BuyerSignDateEnd {
            get {
                return this.buyerSignDateEndField;
            }
            set {
                this.buyerSignDateEndField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BuyerSignDateEndSpecified {
            get {
                return this.buyerSignDateEndFieldSpecified;
            }
            set {
                this.buyerSignDateEndFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
        public int AdjustingType {
            get {
                return this.adjustingTypeField;
            }
            set {
                this.adjustingTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AdjustingTypeSpecified {
            get {
                return this.adjustingTypeFieldSpecified;
            }
            set {
                this.adjustingTypeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=19)]
        public bool ResignNeeded {
            get {
                return this.resignNeededField;
            }
            set {
                this.resignNeededField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ResignNeededSpecified {
            get {
                return this.resignNeededFieldSpecified;
            }
            set {
                this.resignNeededFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("NonPermittedInvoiceTypeList", Order=20)]
        public int[] NonPermittedInvoiceTypeList {
            get {
                return this.nonPermittedInvoiceTypeListField;
            }
            set {
                this.nonPermittedInvoiceTypeListField = value;
            }
        }
    }
}
