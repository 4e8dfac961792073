#pragma warning disable 1591

// This code is auto-generated from an XSD schema using 'xsd.exe'.
namespace QuataVik.TaxService.Models.XML
{
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(InvalidationRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(InvalidationBatch))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(InvoiceBatch))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Invoice))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.taxservice.am/tp3/invoice/definitions")]
    public class SignableData
    {
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.taxservice.am/tp3/invoice/definitions")]
    public class BatchInfo
    {

        private int batchIdField;

        public int BatchId
        {
            get
            {
                return this.batchIdField;
            }
            set
            {
                this.batchIdField = value;
            }
        }
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.taxservice.am/tp3/invoice/definitions")]
    public class Signature
    {

        private string signatureTypeField;

        private byte[] signatureValueField;

        public string SignatureType
        {
            get
            {
                return this.signatureTypeField;
            }
            set
            {
                this.signatureTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "base64Binary")]
        public byte[] SignatureValue
        {
            get
            {
                return this.signatureValueField;
            }
            set
            {
                this.signatureValueField = value;
            }
        }
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.taxservice.am/tp3/invoice/definitions")]
    public class InvalidationBatchEntry
    {

        private InvoiceNumber invoiceNumberField;

        private string reasonField;

        public InvoiceNumber InvoiceNumber
        {
            get
            {
                return this.invoiceNumberField;
            }
            set
            {
                this.invoiceNumberField = value;
            }
        }

        public string Reason
        {
            get
            {
                return this.reasonField;
            }
            set
            {
                this.reasonField = value;
            }
        }
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.taxservice.am/tp3/invoice/definitions")]
    public class InvoiceNumber
    {

        private string numberField;

        private string seriesField;

        public string Number
        {
            get
            {
                return this.numberField;
            }
            set
            {
                this.numberField = value;
            }
        }

        public string Series
        {
            get
            {
                return this.seriesField;
            }
            set
            {
                this.seriesField = value;
            }
        }
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.taxservice.am/tp3/invoice/definitions")]
    public class Total
    {

        private decimal priceField;

        private bool priceFieldSpecified;

        private decimal exciseField;

        private bool exciseFieldSpecified;

        private decimal vATField;

        private bool vATFieldSpecified;

        private decimal totalPriceField;

        private bool totalPriceFieldSpecified;

        private decimal totalEnvironmentalFeeField;

        private bool totalEnvironmentalFeeFieldSpecified;

        private decimal totalTarePriceField;

        private bool totalTarePriceFieldSpecified;

        public decimal Price
        {
            get
            {
                return this.priceField;
            }
            set
            {
                this.priceField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PriceSpecified
        {
            get
            {
                return this.priceFieldSpecified;
            }
            set
            {
                this.priceFieldSpecified = value;
            }
        }

        public decimal Excise
        {
            get
            {
                return this.exciseField;
            }
            set
            {
                this.exciseField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ExciseSpecified
        {
            get
            {
                return this.exciseFieldSpecified;
            }
            set
            {
                this.exciseFieldSpecified = value;
            }
        }

        public decimal VAT
        {
            get
            {
                return this.vATField;
            }
            set
            {
                this.vATField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VATSpecified
        {
            get
            {
                return this.vATFieldSpecified;
            }
            set
            {
                this.vATFieldSpecified = value;
            }
        }

        public decimal TotalPrice
        {
            get
            {
                return this.totalPriceField;
            }
            set
            {
                this.totalPriceField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TotalPriceSpecified
        {
            get
            {
                return this.totalPriceFieldSpecified;
            }
            set
            {
                this.totalPriceFieldSpecified = value;
            }
        }

        public decimal TotalEnvironmentalFee
        {
            get
            {
                return this.totalEnvironmentalFeeField;
            }
            set
            {
                this.totalEnvironmentalFeeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TotalEnvironmentalFeeSpecified
        {
            get
            {
                return this.totalEnvironmentalFeeFieldSpecified;
            }
            set
            {
                this.totalEnvironmentalFeeFieldSpecified = value;
            }
        }

        public decimal TotalTarePrice
        {
            get
            {
                return this.totalTarePriceField;
            }
            set
            {
                this.totalTarePriceField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TotalTarePriceSpecified
        {
            get
            {
                return this.totalTarePriceFieldSpecified;
            }
            set
            {
                this.totalTarePriceFieldSpecified = value;
            }
        }
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.taxservice.am/tp3/invoice/definitions")]
    public class GoodTraceable
    {

        private string previousDocumentNumberField;

        private PreviousDocumentType previousDocumentTypeField;

        private bool previousDocumentTypeFieldSpecified;

        private long seqNoByPreviousDocField;

        private bool seqNoByPreviousDocFieldSpecified;

        private string productFEACNCodeField;

        private decimal quantityByFEACNField;

        private bool quantityByFEACNFieldSpecified;

        private string unitByFEACNCodeField;

        public string PreviousDocumentNumber
        {
            get
            {
                return this.previousDocumentNumberField;
            }
            set
            {
                this.previousDocumentNumberField = value;
            }
        }

        public PreviousDocumentType PreviousDocumentType
        {
            get
            {
                return this.previousDocumentTypeField;
            }
            set
            {
                this.previousDocumentTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PreviousDocumentTypeSpecified
        {
            get
            {
                return this.previousDocumentTypeFieldSpecified;
            }
            set
            {
                this.previousDocumentTypeFieldSpecified = value;
            }
        }

        public long SeqNoByPreviousDoc
        {
            get
            {
                return this.seqNoByPreviousDocField;
            }
            set
            {
                this.seqNoByPreviousDocField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SeqNoByPreviousDocSpecified
        {
            get
            {
                return this.seqNoByPreviousDocFieldSpecified;
            }
            set
            {
                this.seqNoByPreviousDocFieldSpecified = value;
            }
        }

        public string ProductFEACNCode
        {
            get
            {
                return this.productFEACNCodeField;
            }
            set
            {
                this.productFEACNCodeField = value;
            }
        }

        public decimal QuantityByFEACN
        {
            get
            {
                return this.quantityByFEACNField;
            }
            set
            {
                this.quantityByFEACNField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QuantityByFEACNSpecified
        {
            get
            {
                return this.quantityByFEACNFieldSpecified;
            }
            set
            {
                this.quantityByFEACNFieldSpecified = value;
            }
        }

        public string UnitByFEACNCode
        {
            get
            {
                return this.unitByFEACNCodeField;
            }
            set
            {
                this.unitByFEACNCodeField = value;
            }
        }
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.taxservice.am/tp3/invoice/definitions")]
    public class Good
    {

        private string goodIdField;

        private string goodParentIdField;

        private string descriptionField;

        private string classifierCodeField;

        private string classificationField;

        private string unitField;

        private decimal volumeField;

        private bool volumeFieldSpecified;

        private decimal amountField;

        private bool amountFieldSpecified;

        private decimal pricePerUnitField;

        private bool pricePerUnitFieldSpecified;

        private decimal priceField;

        private bool priceFieldSpecified;

        private decimal discountField;

        private bool discountFieldSpecified;

        private decimal tarePriceField;

        private bool tarePriceFieldSpecified;

        private decimal exciseTaxField;

        private bool exciseTaxFieldSpecified;

        private decimal exciseRateField;

        private bool exciseRateFieldSpecified;

        private decimal exciseField;

        private bool exciseFieldSpecified;

        private decimal vATRateField;

        private bool vATRateFieldSpecified;

        private decimal vATField;

        private bool vATFieldSpecified;

        private DealType dealTypeField;

        private bool dealTypeFieldSpecified;

        private decimal environmentalFeeField;

        private bool environmentalFeeFieldSpecified;

        private bool isVatEditableInAdjustingAccountField;

        private bool isVatEditableInAdjustingAccountFieldSpecified;

        private decimal totalPriceField;

        private bool totalPriceFieldSpecified;

        private GoodTraceable goodTraceableInfoField;

        public string GoodId
        {
            get
            {
                return this.goodIdField;
            }
            set
            {
                this.goodIdField = value;
            }
        }

        public string GoodParentId
        {
            get
            {
                return this.goodParentIdField;
            }
            set
            {
                this.goodParentIdField = value;
            }
        }

        public string Description
        {
            get
            {
                return this.descriptionField;
            }
            set
            {
                this.descriptionField = value;
            }
        }

        public string ClassifierCode
        {
            get
            {
                return this.classifierCodeField;
            }
            set
            {
                this.classifierCodeField = value;
            }
        }

        public string Classification
        {
            get
            {
                return this.classificationField;
            }
            set
            {
                this.classificationField = value;
            }
        }

        public string Unit
        {
            get
            {
                return this.unitField;
            }
            set
            {
                this.unitField = value;
            }
        }

        public decimal Volume
        {
            get
            {
                return this.volumeField;
            }
            set
            {
                this.volumeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VolumeSpecified
        {
            get
            {
                return this.volumeFieldSpecified;
            }
            set
            {
                this.volumeFieldSpecified = value;
            }
        }

        public decimal Amount
        {
            get
            {
                return this.amountField;
            }
            set
            {
                this.amountField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AmountSpecified
        {
            get
            {
                return this.amountFieldSpecified;
            }
            set
            {
                this.amountFieldSpecified = value;
            }
        }

        public decimal PricePerUnit
        {
            get
            {
                return this.pricePerUnitField;
            }
            set
            {
                this.pricePerUnitField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PricePerUnitSpecified
        {
            get
            {
                return this.pricePerUnitFieldSpecified;
            }
            set
            {
                this.pricePerUnitFieldSpecified = value;
            }
        }

        public decimal Price
        {
            get
            {
                return this.priceField;
            }
            set
            {
                this.priceField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PriceSpecified
        {
            get
            {
                return this.priceFieldSpecified;
            }
            set
            {
                this.priceFieldSpecified = value;
            }
        }

        public decimal Discount
        {
            get
            {
                return this.discountField;
            }
            set
            {
                this.discountField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DiscountSpecified
        {
            get
            {
                return this.discountFieldSpecified;
            }
            set
            {
                this.discountFieldSpecified = value;
            }
        }

        public decimal TarePrice
        {
            get
            {
                return this.tarePriceField;
            }
            set
            {
                this.tarePriceField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TarePriceSpecified
        {
            get
            {
                return this.tarePriceFieldSpecified;
            }
            set
            {
                this.tarePriceFieldSpecified = value;
            }
        }

        public decimal ExciseTax
        {
            get
            {
                return this.exciseTaxField;
            }
            set
            {
                this.exciseTaxField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ExciseTaxSpecified
        {
            get
            {
                return this.exciseTaxFieldSpecified;
            }
            set
            {
                this.exciseTaxFieldSpecified = value;
            }
        }

        public decimal ExciseRate
        {
            get
            {
                return this.exciseRateField;
            }
            set
            {
                this.exciseRateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ExciseRateSpecified
        {
            get
            {
                return this.exciseRateFieldSpecified;
            }
            set
            {
                this.exciseRateFieldSpecified = value;
            }
        }

        public decimal Excise
        {
            get
            {
                return this.exciseField;
            }
            set
            {
                this.exciseField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ExciseSpecified
        {
            get
            {
                return this.exciseFieldSpecified;
            }
            set
            {
                this.exciseFieldSpecified = value;
            }
        }

        public decimal VATRate
        {
            get
            {
                return this.vATRateField;
            }
            set
            {
                this.vATRateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VATRateSpecified
        {
            get
            {
                return this.vATRateFieldSpecified;
            }
            set
            {
                this.vATRateFieldSpecified = value;
            }
        }

        public decimal VAT
        {
            get
            {
                return this.vATField;
            }
            set
            {
                this.vATField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VATSpecified
        {
            get
            {
                return this.vATFieldSpecified;
            }
            set
            {
                this.vATFieldSpecified = value;
            }
        }

        public DealType DealType
        {
            get
            {
                return this.dealTypeField;
            }
            set
            {
                this.dealTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DealTypeSpecified
        {
            get
            {
                return this.dealTypeFieldSpecified;
            }
            set
            {
                this.dealTypeFieldSpecified = value;
            }
        }

        public decimal EnvironmentalFee
        {
            get
            {
                return this.environmentalFeeField;
            }
            set
            {
                this.environmentalFeeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EnvironmentalFeeSpecified
        {
            get
            {
                return this.environmentalFeeFieldSpecified;
            }
            set
            {
                this.environmentalFeeFieldSpecified = value;
            }
        }

        public bool IsVatEditableInAdjustingAccount
        {
            get
            {
                return this.isVatEditableInAdjustingAccountField;
            }
            set
            {
                this.isVatEditableInAdjustingAccountField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsVatEditableInAdjustingAccountSpecified
        {
            get
            {
                return this.isVatEditableInAdjustingAccountFieldSpecified;
            }
            set
            {
                this.isVatEditableInAdjustingAccountFieldSpecified = value;
            }
        }

        public decimal TotalPrice
        {
            get
            {
                return this.totalPriceField;
            }
            set
            {
                this.totalPriceField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TotalPriceSpecified
        {
            get
            {
                return this.totalPriceFieldSpecified;
            }
            set
            {
                this.totalPriceFieldSpecified = value;
            }
        }

        public GoodTraceable GoodTraceableInfo
        {
            get
            {
                return this.goodTraceableInfoField;
            }
            set
            {
                this.goodTraceableInfoField = value;
            }
        }
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.taxservice.am/tp3/invoice/definitions")]
    public class GoodsInfo
    {

        private Good[] goodField;

        private Total totalField;

        [System.Xml.Serialization.XmlElementAttribute("Good")]
        public Good[] Good
        {
            get
            {
                return this.goodField;
            }
            set
            {
                this.goodField = value;
            }
        }

        public Total Total
        {
            get
            {
                return this.totalField;
            }
            set
            {
                this.totalField = value;
            }
        }
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.taxservice.am/tp3/invoice/definitions")]
    public class SocialCostPerson
    {

        private SocialCostType costTypeField;

        private bool costTypeFieldSpecified;

        private string pSNOrAbsenceField;

        private string fullNameField;

        private IdentityType identityField;

        private bool identityFieldSpecified;

        private string serialNumberField;

        public SocialCostType CostType
        {
            get
            {
                return this.costTypeField;
            }
            set
            {
                this.costTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CostTypeSpecified
        {
            get
            {
                return this.costTypeFieldSpecified;
            }
            set
            {
                this.costTypeFieldSpecified = value;
            }
        }

        public string PSNOrAbsence
        {
            get
            {
                return this.pSNOrAbsenceField;
            }
            set
            {
                this.pSNOrAbsenceField = value;
            }
        }

        public string FullName
        {
            get
            {
                return this.fullNameField;
            }
            set
            {
                this.fullNameField = value;
            }
        }

        public IdentityType Identity
        {
            get
            {
                return this.identityField;
            }
            set
            {
                this.identityField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IdentitySpecified
        {
            get
            {
                return this.identityFieldSpecified;
            }
            set
            {
                this.identityFieldSpecified = value;
            }
        }

        public string SerialNumber
        {
            get
            {
                return this.serialNumberField;
            }
            set
            {
                this.serialNumberField = value;
            }
        }
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.taxservice.am/tp3/invoice/definitions")]
    public class Mediator
    {

        private string nameField;

        private string licenseNumberField;

        private System.DateTime licenseDateField;

        private bool licenseDateFieldSpecified;

        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        public string LicenseNumber
        {
            get
            {
                return this.licenseNumberField;
            }
            set
            {
                this.licenseNumberField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "date")]
        public System.DateTime LicenseDate
        {
            get
            {
                return this.licenseDateField;
            }
            set
            {
                this.licenseDateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LicenseDateSpecified
        {
            get
            {
                return this.licenseDateFieldSpecified;
            }
            set
            {
                this.licenseDateFieldSpecified = value;
            }
        }
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.taxservice.am/tp3/invoice/definitions")]
    public class BuyerInfo
    {

        private string vATNumberField;

        private TaxpayerInfo taxpayerField;

        private string buyerEmailField;

        private Mediator mediatorField;

        private string deliveryMethodField;

        private string deliveryLocationField;

        private string buyerResidenceAddressField;

        private string factualBuyerAddressField;

        private bool isCitizenArmeniaField;

        private bool isCitizenArmeniaFieldSpecified;

        private bool insuringEmployerField;

        private bool insuringEmployerFieldSpecified;

        private SocialCostPerson socialCostPersonField;

        public string VATNumber
        {
            get
            {
                return this.vATNumberField;
            }
            set
            {
                this.vATNumberField = value;
            }
        }

        public TaxpayerInfo Taxpayer
        {
            get
            {
                return this.taxpayerField;
            }
            set
            {
                this.taxpayerField = value;
            }
        }

        public string BuyerEmail
        {
            get
            {
                return this.buyerEmailField;
            }
            set
            {
                this.buyerEmailField = value;
            }
        }

        public Mediator Mediator
        {
            get
            {
                return this.mediatorField;
            }
            set
            {
                this.mediatorField = value;
            }
        }

        public string DeliveryMethod
        {
            get
            {
                return this.deliveryMethodField;
            }
            set
            {
                this.deliveryMethodField = value;
            }
        }

        public string DeliveryLocation
        {
            get
            {
                return this.deliveryLocationField;
            }
            set
            {
                this.deliveryLocationField = value;
            }
        }

        public string BuyerResidenceAddress
        {
            get
            {
                return this.buyerResidenceAddressField;
            }
            set
            {
                this.buyerResidenceAddressField = value;
            }
        }

        public string FactualBuyerAddress
        {
            get
            {
                return this.factualBuyerAddressField;
            }
            set
            {
                this.factualBuyerAddressField = value;
            }
        }

        public bool IsCitizenArmenia
        {
            get
            {
                return this.isCitizenArmeniaField;
            }
            set
            {
                this.isCitizenArmeniaField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsCitizenArmeniaSpecified
        {
            get
            {
                return this.isCitizenArmeniaFieldSpecified;
            }
            set
            {
                this.isCitizenArmeniaFieldSpecified = value;
            }
        }

        public bool InsuringEmployer
        {
            get
            {
                return this.insuringEmployerField;
            }
            set
            {
                this.insuringEmployerField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InsuringEmployerSpecified
        {
            get
            {
                return this.insuringEmployerFieldSpecified;
            }
            set
            {
                this.insuringEmployerFieldSpecified = value;
            }
        }

        public SocialCostPerson SocialCostPerson
        {
            get
            {
                return this.socialCostPersonField;
            }
            set
            {
                this.socialCostPersonField = value;
            }
        }
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.taxservice.am/tp3/invoice/definitions")]
    public class TaxpayerInfo
    {

        private string itemField;

        private string passportField;

        private PIDType pIDTypeField;

        private bool pIDTypeFieldSpecified;

        private string nameField;

        private string supplierNameSurnameField;

        private string countryField;

        private string addressField;

        private BankAccount bankAccountField;

        private string additionalDataField;

        private string organizationalTypeField;

        private string credentialsNumberField;

        private ContractInfo contractInfoField;

        private bool tinNotRequiredField;

        private bool tinNotRequiredFieldSpecified;

        private bool principalTinNotRequiredField;

        private bool principalTinNotRequiredFieldSpecified;

        private bool isNaturalField;

        private bool isNaturalFieldSpecified;

        private string pSNOrAbsenceField;

        [System.Xml.Serialization.XmlElementAttribute("TIN")]
        public string Item
        {
            get
            {
                return this.itemField;
            }
            set
            {
                this.itemField = value;
            }
        }

        public string Passport
        {
            get
            {
                return this.passportField;
            }
            set
            {
                this.passportField = value;
            }
        }

        public PIDType PIDType
        {
            get
            {
                return this.pIDTypeField;
            }
            set
            {
                this.pIDTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PIDTypeSpecified
        {
            get
            {
                return this.pIDTypeFieldSpecified;
            }
            set
            {
                this.pIDTypeFieldSpecified = value;
            }
        }

        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        public string SupplierNameSurname
        {
            get
            {
                return this.supplierNameSurnameField;
            }
            set
            {
                this.supplierNameSurnameField = value;
            }
        }

        public string Country
        {
            get
            {
                return this.countryField;
            }
            set
            {
                this.countryField = value;
            }
        }

        public string Address
        {
            get
            {
                return this.addressField;
            }
            set
            {
                this.addressField = value;
            }
        }

        public BankAccount BankAccount
        {
            get
            {
                return this.bankAccountField;
            }
            set
            {
                this.bankAccountField = value;
            }
        }

        public string AdditionalData
        {
            get
            {
                return this.additionalDataField;
            }
            set
            {
                this.additionalDataField = value;
            }
        }

        public string OrganizationalType
        {
            get
            {
                return this.organizationalTypeField;
            }
            set
            {
                this.organizationalTypeField = value;
            }
        }

        public string CredentialsNumber
        {
            get
            {
                return this.credentialsNumberField;
            }
            set
            {
                this.credentialsNumberField = value;
            }
        }

        public ContractInfo ContractInfo
        {
            get
            {
                return this.contractInfoField;
            }
            set
            {
                this.contractInfoField = value;
            }
        }

        public bool TinNotRequired
        {
            get
            {
                return this.tinNotRequiredField;
            }
            set
            {
                this.tinNotRequiredField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TinNotRequiredSpecified
        {
            get
            {
                return this.tinNotRequiredFieldSpecified;
            }
            set
            {
                this.tinNotRequiredFieldSpecified = value;
            }
        }

        public bool PrincipalTinNotRequired
        {
            get
            {
                return this.principalTinNotRequiredField;
            }
            set
            {
                this.principalTinNotRequiredField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PrincipalTinNotRequiredSpecified
        {
            get
            {
                return this.principalTinNotRequiredFieldSpecified;
            }
            set
            {
                this.principalTinNotRequiredFieldSpecified = value;
            }
        }

        public bool IsNatural
        {
            get
            {
                return this.isNaturalField;
            }
            set
            {
                this.isNaturalField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsNaturalSpecified
        {
            get
            {
                return this.isNaturalFieldSpecified;
            }
            set
            {
                this.isNaturalFieldSpecified = value;
            }
        }

        public string PSNOrAbsence
        {
            get
            {
                return this.pSNOrAbsenceField;
            }
            set
            {
                this.pSNOrAbsenceField = value;
            }
        }
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.taxservice.am/tp3/invoice/definitions")]
    public class BankAccount
    {

        private string bankNameField;

        private string bankAccountNumberField;

        public string BankName
        {
            get
            {
                return this.bankNameField;
            }
            set
            {
                this.bankNameField = value;
            }
        }

        public string BankAccountNumber
        {
            get
            {
                return this.bankAccountNumberField;
            }
            set
            {
                this.bankAccountNumberField = value;
            }
        }
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.taxservice.am/tp3/invoice/definitions")]
    public class ContractInfo
    {

        private System.DateTime contractDateField;

        private bool contractDateFieldSpecified;

        private string contractNumberField;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "date")]
        public System.DateTime ContractDate
        {
            get
            {
                return this.contractDateField;
            }
            set
            {
                this.contractDateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ContractDateSpecified
        {
            get
            {
                return this.contractDateFieldSpecified;
            }
            set
            {
                this.contractDateFieldSpecified = value;
            }
        }

        public string ContractNumber
        {
            get
            {
                return this.contractNumberField;
            }
            set
            {
                this.contractNumberField = value;
            }
        }
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.taxservice.am/tp3/invoice/definitions")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.taxservice.am/tp3/invoice/definitions", IsNullable = false)]
    public class Data
    {

        private SignableData signableDataField;

        public SignableData SignableData
        {
            get
            {
                return this.signableDataField;
            }
            set
            {
                this.signableDataField = value;
            }
        }
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.taxservice.am/tp3/invoice/definitions")]
    public class InvoiceMetadata
    {

        private string submissionDateField;

        private string coSignDateField;

        private BatchInfo batchInfoField;

        private int invoiceDocStatusField;

        private bool invoiceDocStatusFieldSpecified;

        public string SubmissionDate
        {
            get
            {
                return this.submissionDateField;
            }
            set
            {
                this.submissionDateField = value;
            }
        }

        public string CoSignDate
        {
            get
            {
                return this.coSignDateField;
            }
            set
            {
                this.coSignDateField = value;
            }
        }

        public BatchInfo BatchInfo
        {
            get
            {
                return this.batchInfoField;
            }
            set
            {
                this.batchInfoField = value;
            }
        }

        public int InvoiceDocStatus
        {
            get
            {
                return this.invoiceDocStatusField;
            }
            set
            {
                this.invoiceDocStatusField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InvoiceDocStatusSpecified
        {
            get
            {
                return this.invoiceDocStatusFieldSpecified;
            }
            set
            {
                this.invoiceDocStatusFieldSpecified = value;
            }
        }
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.taxservice.am/tp3/invoice/definitions")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.taxservice.am/tp3/invoice/definitions", IsNullable = false)]
    public class SignedData
    {

        private Data dataField;

        private Signature[] signatureField;

        private InvoiceMetadata invoiceMetadataField;

        public Data Data
        {
            get
            {
                return this.dataField;
            }
            set
            {
                this.dataField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Signature")]
        public Signature[] Signature
        {
            get
            {
                return this.signatureField;
            }
            set
            {
                this.signatureField = value;
            }
        }

        public InvoiceMetadata InvoiceMetadata
        {
            get
            {
                return this.invoiceMetadataField;
            }
            set
            {
                this.invoiceMetadataField = value;
            }
        }
    }
}

#pragma warning restore 1591
