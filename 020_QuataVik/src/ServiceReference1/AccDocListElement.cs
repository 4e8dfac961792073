namespace ServiceReference1
{
    using QuataVik.TaxService.Models.XML.AccDoc;

    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class AccDocListElement {
        
        private int statusField;
        
        private bool statusFieldSpecified;
        
        private InvoiceNumber accDocNumberField;
        
        private int invoiceStatusField;
        
        private bool invoiceStatusFieldSpecified;
        
        private string buyerNameField;
        
        private string buyerTinField;
        
        private string supplierNameField;
        
        private string supplierTinField;
        
        private System.DateTime submissionDateField;
        
        private System.DateTime supplyDateField;
        
        private bool signedByBuyerField;
        
        private System.DateTime buyerSignDateField;
        
        private System.DateTime invalidationDateField;
        
        private int accDocTypeField;
        
        private string additionalDataField;
        
        private string buyerPassportField;
        
        private double totalField;
        
        private string ecrReceiptField;
        
        private int adjustmentDiffFlagField;
        
        private bool adjustmentDiffFlagFieldSpecified;
        
        private AccDocListElement parentInvoiceNumberField;
        
        private AccDocListElement[] returnedInvoiceListField;
        
        private string invalidationReasonField;
        
        private int invalidationTypeField;
        
        private System.DateTime invalidationAcceptOrRejectDateField;
        
        private System.Nullable<int> procedureField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StatusSpecified {
            get {
                return this.statusFieldSpecified;
            }
            set {
                this.statusFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public InvoiceNumber AccDocNumber {
            get {
                return this.accDocNumberField;
            }
            set {
                this.accDocNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int InvoiceStatus {
            get {
                return this.invoiceStatusField;
            }
            set {
                this.invoiceStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InvoiceStatusSpecified {
            get {
                return this.invoiceStatusFieldSpecified;
            }
            set {
                this.invoiceStatusFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string BuyerName {
            get {
                return this.buyerNameField;
            }
            set {
                this.buyerNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string BuyerTin {
            get {
                return this.buyerTinField;
            }
            set {
                this.buyerTinField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string SupplierName {
            get {
                return this.supplierNameField;
            }
            set {
                this.supplierNameField = value;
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
        public System.DateTime SubmissionDate {
            get {
                return this.submissionDateField;
            }
            set {
                this.submissionDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=8)]
        public System.DateTime SupplyDate {
            get {
                return this.supplyDateField;
            }
            set {
                this.supplyDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public bool SignedByBuyer {
            get {
                return this.signedByBuyerField;
            }
            set {
                this.signedByBuyerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public System.DateTime BuyerSignDate {
            get {
                return this.buyerSignDateField;
            }
            set {
                this.buyerSignDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public System.DateTime InvalidationDate {
            get {
                return this.invalidationDateField;
            }
            set {
                this.invalidationDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public int AccDocType {
            get {
                return this.accDocTypeField;
            }
            set {
                this.accDocTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public string AdditionalData {
            get {
                return this.additionalDataField;
            }
            set {
                this.additionalDataField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public string BuyerPassport {
            get {
                return this.buyerPassportField;
            }
            set {
                this.buyerPassportField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public double Total {
            get {
                return this.totalField;
            }
            set {
                this.totalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public string EcrReceipt {
            get {
                return this.ecrReceiptField;
            }
            set {
                this.ecrReceiptField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
        public int AdjustmentDiffFlag {
            get {
                return this.adjustmentDiffFlagField;
            }
            set {
                this.adjustmentDiffFlagField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AdjustmentDiffFlagSpecified {
            get {
                return this.adjustmentDiffFlagFieldSpecified;
            }
            set {
                this.adjustmentDiffFlagFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
        public AccDocListElement ParentInvoiceNumber {
            get {
                return this.parentInvoiceNumberField;
            }
            set {
                this.parentInvoiceNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ReturnedInvoiceList", Order=19)]
        public AccDocListElement[] ReturnedInvoiceList {
            get {
                return this.returnedInvoiceListField;
            }
            set {
                this.returnedInvoiceListField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=20)]
        public string InvalidationReason {
            get {
                return this.invalidationReasonField;
            }
            set {
                this.invalidationReasonField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=21)]
        public int InvalidationType {
            get {
                return this.invalidationTypeField;
            }
            set {
                this.invalidationTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=22)]
        public System.DateTime InvalidationAcceptOrRejectDate {
            get {
                return this.invalidationAcceptOrRejectDateField;
            }
            set {
                this.invalidationAcceptOrRejectDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=23)]
        public System.Nullable<int> Procedure {
            get {
                return this.procedureField;
            }
            set {
                this.procedureField = value;
            }
        }
    }
}
