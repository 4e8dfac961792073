namespace ServiceReference1 {
    using QuataVik.TaxService.Models.XML.AccDoc;
    using SignableData = QuataVik.TaxService.Models.XML.SignableData;
    using OnBehalfOfSupplierInfo = QuataVik.TaxService.Models.XML.OnBehalfOfSupplierInfo;

    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public partial class Total {
        
        private decimal priceField;
        
        private decimal exciseField;
        
        private bool exciseFieldSpecified;
        
        private decimal vATField;
        
        private decimal totalPriceField;
        
        private decimal totalEnvironmentalFeeField;
        
        private bool totalEnvironmentalFeeFieldSpecified;
        
        private decimal totalExciseField;
        
        private bool totalExciseFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public decimal Price {
            get {
                return this.priceField;
            }
            set {
                this.priceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public decimal Excise {
            get {
                return this.exciseField;
            }
            set {
                this.exciseField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ExciseSpecified {
            get {
                return this.exciseFieldSpecified;
            }
            set {
                this.exciseFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public decimal VAT {
            get {
                return this.vATField;
            }
            set {
                this.vATField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public decimal TotalPrice {
            get {
                return this.totalPriceField;
            }
            set {
                this.totalPriceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public decimal TotalEnvironmentalFee {
            get {
                return this.totalEnvironmentalFeeField;
            }
            set {
                this.totalEnvironmentalFeeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TotalEnvironmentalFeeSpecified {
            get {
                return this.totalEnvironmentalFeeFieldSpecified;
            }
            set {
                this.totalEnvironmentalFeeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public decimal TotalExcise {
            get {
                return this.totalExciseField;
            }
            set {
                this.totalExciseField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TotalExciseSpecified {
            get {
                return this.totalExciseFieldSpecified;
            }
            set {
                this.totalExciseFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public partial class AccDocBatch : SignableData {
        
        private AccountingDocument[] accountingDocumentField;
        
        [System.Xml.Serialization.XmlElementAttribute("AccountingDocument", Order=0)]
        public AccountingDocument[] AccountingDocument {
            get {
                return this.accountingDocumentField;
            }
            set {
                this.accountingDocumentField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public partial class AccountingDocument : SignableData {
        
        private string userField;
        
        private int typeField;
        
        private AccDocGeneralInfo generalInfoField;
        
        private AccDocSupplierInfo supplierInfoField;
        
        private OnBehalfOfSupplierInfo onBehalfOfSupplierInfoField;
        
        private AccDocBuyerInfo buyerInfoField;
        
        private AccDocGoodsInfo goodsInfoField;
        
        private string versionField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string User {
            get {
                return this.userField;
            }
            set {
                this.userField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public AccDocGeneralInfo GeneralInfo {
            get {
                return this.generalInfoField;
            }
            set {
                this.generalInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public AccDocSupplierInfo SupplierInfo {
            get {
                return this.supplierInfoField;
            }
            set {
                this.supplierInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public OnBehalfOfSupplierInfo OnBehalfOfSupplierInfo {
            get {
                return this.onBehalfOfSupplierInfoField;
            }
            set {
                this.onBehalfOfSupplierInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public AccDocBuyerInfo BuyerInfo {
            get {
                return this.buyerInfoField;
            }
            set {
                this.buyerInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public partial class AccDocGeneralInfo {
        
        private string parentInvoiceNumberField;
        
        private string ecrReceiptField;
        
        private int adjustmentDiffFlagField;
        
        private bool adjustmentDiffFlagFieldSpecified;
        
        private System.DateTime parentInvoiceSubmitDateField;
        
        private bool parentInvoiceSubmitDateFieldSpecified;
        
        private InvoiceNumber invoiceNumberField;
        
        private System.DateTime deliveryDateField;
        
        private int procedureField;
        
        private bool procedureFieldSpecified;
        
        private AccDocDealInfo dealInfoField;
        
        private string additionalDataField;
        
        private bool adjustmentAccountField;
        
        private bool adjustmentAccountFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ParentInvoiceNumber {
            get {
                return this.parentInvoiceNumberField;
            }
            set {
                this.parentInvoiceNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string EcrReceipt {
            get {
                return this.ecrReceiptField;
            }
            set {
                this.ecrReceiptField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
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
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=3)]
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
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public InvoiceNumber InvoiceNumber {
            get {
                return this.invoiceNumberField;
            }
            set {
                this.invoiceNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=5)]
        public System.DateTime DeliveryDate {
            get {
                return this.deliveryDateField;
            }
            set {
                this.deliveryDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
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
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public AccDocDealInfo DealInfo {
            get {
                return this.dealInfoField;
            }
            set {
                this.dealInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string AdditionalData {
            get {
                return this.additionalDataField;
            }
            set {
                this.additionalDataField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public partial class AccDocDealInfo {
        
        private System.DateTime dealDateField;
        
        private bool dealDateFieldSpecified;
        
        private string dealNumberField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=0)]
        public System.DateTime DealDate {
            get {
                return this.dealDateField;
            }
            set {
                this.dealDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DealDateSpecified {
            get {
                return this.dealDateFieldSpecified;
            }
            set {
                this.dealDateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string DealNumber {
            get {
                return this.dealNumberField;
            }
            set {
                this.dealNumberField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public partial class AccDocSupplierInfo {
        
        private string vATNumberField;
        
        private AccDocTaxpayerInfo taxpayerField;
        
        private string supplyLocationField;
        
        private string conveyMethodField;
        
        private string conveyLocationField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string VATNumber {
            get {
                return this.vATNumberField;
            }
            set {
                this.vATNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public AccDocTaxpayerInfo Taxpayer {
            get {
                return this.taxpayerField;
            }
            set {
                this.taxpayerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string SupplyLocation {
            get {
                return this.supplyLocationField;
            }
            set {
                this.supplyLocationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string ConveyMethod {
            get {
                return this.conveyMethodField;
            }
            set {
                this.conveyMethodField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string ConveyLocation {
            get {
                return this.conveyLocationField;
            }
            set {
                this.conveyLocationField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public partial class AccDocTaxpayerInfo {
        
        private string itemField;
        
        private ItemChoiceType1 itemElementNameField;
        
        private string nameField;
        
        private string addressField;
        
        private BankAccount bankAccountField;
        
        private string additionalDataField;
        
        private string organizationalTypeField;
        
        private string credentialsNumberField;
        
        private bool tinNotRequiredField;
        
        private bool tinNotRequiredFieldSpecified;
        
        private bool principalTinNotRequiredField;
        
        private bool principalTinNotRequiredFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute("Passport", typeof(string), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("TIN", typeof(string), Order=0)]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")]
        public string Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemChoiceType1 ItemElementName {
            get {
                return this.itemElementNameField;
            }
            set {
                this.itemElementNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string Address {
            get {
                return this.addressField;
            }
            set {
                this.addressField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public BankAccount BankAccount {
            get {
                return this.bankAccountField;
            }
            set {
                this.bankAccountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string AdditionalData {
            get {
                return this.additionalDataField;
            }
            set {
                this.additionalDataField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string OrganizationalType {
            get {
                return this.organizationalTypeField;
            }
            set {
                this.organizationalTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string CredentialsNumber {
            get {
                return this.credentialsNumberField;
            }
            set {
                this.credentialsNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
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
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public partial class AccDocBuyerInfo {
        
        private string vATNumberField;
        
        private AccDocTaxpayerInfo taxpayerField;
        
        private Mediator mediatorField;
        
        private string deliveryMethodField;
        
        private string deliveryLocationField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string VATNumber {
            get {
                return this.vATNumberField;
            }
            set {
                this.vATNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public AccDocTaxpayerInfo Taxpayer {
            get {
                return this.taxpayerField;
            }
            set {
                this.taxpayerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public Mediator Mediator {
            get {
                return this.mediatorField;
            }
            set {
                this.mediatorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string DeliveryMethod {
            get {
                return this.deliveryMethodField;
            }
            set {
                this.deliveryMethodField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string DeliveryLocation {
            get {
                return this.deliveryLocationField;
            }
            set {
                this.deliveryLocationField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public partial class AccDocGoodsInfo {
        
        private Good[] goodField;
        
        private AccDocTotal totalField;
        
        [System.Xml.Serialization.XmlElementAttribute("Good", Order=0)]
        public Good[] Good {
            get {
                return this.goodField;
            }
            set {
                this.goodField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public AccDocTotal Total {
            get {
                return this.totalField;
            }
            set {
                this.totalField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public partial class AccDocTotal {
        
        private decimal totalPriceField;
        
        private decimal totalExciseField;
        
        private bool totalExciseFieldSpecified;
        
        private decimal totalEnvironmentalFeeField;
        
        private bool totalEnvironmentalFeeFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public decimal TotalPrice {
            get {
                return this.totalPriceField;
            }
            set {
                this.totalPriceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public decimal TotalExcise {
            get {
                return this.totalExciseField;
            }
            set {
                this.totalExciseField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TotalExciseSpecified {
            get {
                return this.totalExciseFieldSpecified;
            }
            set {
                this.totalExciseFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public decimal TotalEnvironmentalFee {
            get {
                return this.totalEnvironmentalFeeField;
            }
            set {
                this.totalEnvironmentalFeeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TotalEnvironmentalFeeSpecified {
            get {
                return this.totalEnvironmentalFeeFieldSpecified;
            }
            set {
                this.totalEnvironmentalFeeFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public partial class BookDecl : SignableData {
        
        private string dlnField;
        
        private System.DateTime createDateField;
        
        private System.DateTime submissionDateField;
        
        private int bookDeclTypeField;
        
        private string tpNameField;
        
        private string tinField;
        
        private string tpAddressField;
        
        private string distNameField;
        
        private string firstNameField;
        
        private string lastNameField;
        
        private string socialCardField;
        
        private TpBookType[] tpBookField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Dln {
            get {
                return this.dlnField;
            }
            set {
                this.dlnField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=1)]
        public System.DateTime CreateDate {
            get {
                return this.createDateField;
            }
            set {
                this.createDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public System.DateTime SubmissionDate {
            get {
                return this.submissionDateField;
            }
            set {
                this.submissionDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int BookDeclType {
            get {
                return this.bookDeclTypeField;
            }
            set {
                this.bookDeclTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string TpName {
            get {
                return this.tpNameField;
            }
            set {
                this.tpNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string Tin {
            get {
                return this.tinField;
            }
            set {
                this.tinField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string TpAddress {
            get {
                return this.tpAddressField;
            }
            set {
                this.tpAddressField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string DistName {
            get {
                return this.distNameField;
            }
            set {
                this.distNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string FirstName {
            get {
                return this.firstNameField;
            }
            set {
                this.firstNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string LastName {
            get {
                return this.lastNameField;
            }
            set {
                this.lastNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string SocialCard {
            get {
                return this.socialCardField;
            }
            set {
                this.socialCardField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("TpBook", Order=11)]
        public TpBookType[] TpBook {
            get {
                return this.tpBookField;
            }
            set {
                this.tpBookField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public partial class TpBookType {
        
        private string bookNumberField;
        
        private int bookCreateBaseField;
        
        private bool bookCreateBaseFieldSpecified;
        
        private string tpBookNumberField;
        
        private string tpStumpNumberField;
        
        private int deliveryTypeField;
        
        private bool deliveryTypeFieldSpecified;
        
        private string deliveryTypeNameField;
        
        private string deliveryAddressField;
        
        private long idField;
        
        private bool idFieldSpecified;
        
        private string dlnField;
        
        private long oinField;
        
        private bool oinFieldSpecified;
        
        private long objTypeIdField;
        
        private bool objTypeIdFieldSpecified;
        
        private string objTypeNameField;
        
        private string objMarzCodeField;
        
        private string objMarzNameField;
        
        private string objRegionCodeField;
        
        private string objRegionNameField;
        
        private string objCityField;
        
        private string objStreetField;
        
        private string objHouseNoField;
        
        private string objAptNoField;
        
        private string objTelField;
        
        private string objTransportNameField;
        
        private string objTransportNumberField;
        
        private int statusField;
        
        private bool statusFieldSpecified;
        
        private System.DateTime requestDateField;
        
        private bool requestDateFieldSpecified;
        
        private System.DateTime closeDateField;
        
        private bool closeDateFieldSpecified;
        
        private System.DateTime previousRequestDateField;
        
        private bool previousRequestDateFieldSpecified;
        
        private TpBookDetails[] bookDetailsField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string BookNumber {
            get {
                return this.bookNumberField;
            }
            set {
                this.bookNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int BookCreateBase {
            get {
                return this.bookCreateBaseField;
            }
            set {
                this.bookCreateBaseField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BookCreateBaseSpecified {
            get {
                return this.bookCreateBaseFieldSpecified;
            }
            set {
                this.bookCreateBaseFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string TpBookNumber {
            get {
                return this.tpBookNumberField;
            }
            set {
                this.tpBookNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string TpStumpNumber {
            get {
                return this.tpStumpNumberField;
            }
            set {
                this.tpStumpNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public int DeliveryType {
            get {
                return this.deliveryTypeField;
            }
            set {
                this.deliveryTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DeliveryTypeSpecified {
            get {
                return this.deliveryTypeFieldSpecified;
            }
            set {
                this.deliveryTypeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string DeliveryTypeName {
            get {
                return this.deliveryTypeNameField;
            }
            set {
                this.deliveryTypeNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string DeliveryAddress {
            get {
                return this.deliveryAddressField;
            }
            set {
                this.deliveryAddressField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public long Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IdSpecified {
            get {
                return this.idFieldSpecified;
            }
            set {
                this.idFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string Dln {
            get {
                return this.dlnField;
            }
            set {
                this.dlnField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public long Oin {
            get {
                return this.oinField;
            }
            set {
                this.oinField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OinSpecified {
            get {
                return this.oinFieldSpecified;
            }
            set {
                this.oinFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public long ObjTypeId {
            get {
                return this.objTypeIdField;
            }
            set {
                this.objTypeIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ObjTypeIdSpecified {
            get {
                return this.objTypeIdFieldSpecified;
            }
            set {
                this.objTypeIdFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public string ObjTypeName {
            get {
                return this.objTypeNameField;
            }
            set {
                this.objTypeNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public string ObjMarzCode {
            get {
                return this.objMarzCodeField;
            }
            set {
                this.objMarzCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public string ObjMarzName {
            get {
                return this.objMarzNameField;
            }
            set {
                this.objMarzNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public string ObjRegionCode {
            get {
                return this.objRegionCodeField;
            }
            set {
                this.objRegionCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public string ObjRegionName {
            get {
                return this.objRegionNameField;
            }
            set {
                this.objRegionNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public string ObjCity {
            get {
                return this.objCityField;
            }
            set {
                this.objCityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
        public string ObjStreet {
            get {
                return this.objStreetField;
            }
            set {
                this.objStreetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
        public string ObjHouseNo {
            get {
                return this.objHouseNoField;
            }
            set {
                this.objHouseNoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=19)]
        public string ObjAptNo {
            get {
                return this.objAptNoField;
            }
            set {
                this.objAptNoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=20)]
        public string ObjTel {
            get {
                return this.objTelField;
            }
            set {
                this.objTelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=21)]
        public string ObjTransportName {
            get {
                return this.objTransportNameField;
            }
            set {
                this.objTransportNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=22)]
        public string ObjTransportNumber {
            get {
                return this.objTransportNumberField;
            }
            set {
                this.objTransportNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=23)]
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
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=24)]
        public System.DateTime RequestDate {
            get {
                return this.requestDateField;
            }
            set {
                this.requestDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RequestDateSpecified {
            get {
                return this.requestDateFieldSpecified;
            }
            set {
                this.requestDateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=25)]
        public System.DateTime CloseDate {
            get {
                return this.closeDateField;
            }
            set {
                this.closeDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CloseDateSpecified {
            get {
                return this.closeDateFieldSpecified;
            }
            set {
                this.closeDateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=26)]
        public System.DateTime PreviousRequestDate {
            get {
                return this.previousRequestDateField;
            }
            set {
                this.previousRequestDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PreviousRequestDateSpecified {
            get {
                return this.previousRequestDateFieldSpecified;
            }
            set {
                this.previousRequestDateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("BookDetails", Order=27)]
        public TpBookDetails[] BookDetails {
            get {
                return this.bookDetailsField;
            }
            set {
                this.bookDetailsField = value;
            }
        }
    }
}
