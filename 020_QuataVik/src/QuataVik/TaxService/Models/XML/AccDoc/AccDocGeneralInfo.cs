namespace QuataVik.TaxService.Models.XML.AccDoc {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public partial class AccDocGeneralInfo {

        private string parentInvoiceNumberField;

        private string ecrReceiptField;

        private System.DateTime parentInvoiceSubmitDateField;

        private bool parentInvoiceSubmitDateFieldSpecified;

        private InvoiceNumber invoiceNumberField;

        private int adjustmentDiffFlagField;

        private bool adjustmentDiffFlagFieldSpecified;

        private System.DateTime deliveryDateField;

        private bool deliveryDateFieldSpecified;

        private int procedureField;

        private bool procedureFieldSpecified;

        private AccDocDealInfo dealInfoField;

        private string additionalDataField;

        private bool adjustmentAccountField;

        private bool adjustmentAccountFieldSpecified;

        private bool commissionAgreementField;

        private bool commissionAgreementFieldSpecified;

        public string ParentInvoiceNumber {
            get {
                return this.parentInvoiceNumberField;
            }
            set {
                this.parentInvoiceNumberField = value;
            }
        }

        public string EcrReceipt {
            get {
                return this.ecrReceiptField;
            }
            set {
                this.ecrReceiptField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime ParentInvoiceSubmitDate {
            get {
                return this.parentInvoiceSubmitDateField;
            }
            set {
                this.parentInvoiceSubmitDateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ParentInvoiceSubmitDateSpecified {
            get {
                return this.parentInvoiceSubmitDateFieldSpecified;
            }
            set {
                this.parentInvoiceSubmitDateFieldSpecified = value;
            }
        }

        public InvoiceNumber InvoiceNumber {
            get {
                return this.invoiceNumberField;
            }
            set {
                this.invoiceNumberField = value;
            }
        }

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

        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime DeliveryDate {
            get {
                return this.deliveryDateField;
            }
            set {
                this.deliveryDateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DeliveryDateSpecified {
            get {
                return this.deliveryDateFieldSpecified;
            }
            set {
                this.deliveryDateFieldSpecified = value;
            }
        }

        public int Procedure {
            get {
                return this.procedureField;
            }
            set {
                this.procedureField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ProcedureSpecified {
            get {
                return this.procedureFieldSpecified;
            }
            set {
                this.procedureFieldSpecified = value;
            }
        }

        public AccDocDealInfo DealInfo {
            get {
                return this.dealInfoField;
            }
            set {
                this.dealInfoField = value;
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

        public bool AdjustmentAccount {
            get {
                return this.adjustmentAccountField;
            }
            set {
                this.adjustmentAccountField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AdjustmentAccountSpecified {
            get {
                return this.adjustmentAccountFieldSpecified;
            }
            set {
                this.adjustmentAccountFieldSpecified = value;
            }
        }

        public bool CommissionAgreement {
            get {
                return this.commissionAgreementField;
            }
            set {
                this.commissionAgreementField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CommissionAgreementSpecified {
            get {
                return this.commissionAgreementFieldSpecified;
            }
            set {
                this.commissionAgreementFieldSpecified = value;
            }
        }
    }
}
