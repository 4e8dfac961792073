/*
 * XmlSerializer types for an invoice and for the file invoices are exported in. Invoice is a
 * SignableData with a Version attribute and sections for general, supplier, on-behalf-of supplier,
 * buyer and goods info, written in that order. Date members typed as date are written without a
 * time. Optional value members follow the Specified pattern. ExportedData holds plain invoices and
 * signed data mixed in one list, keyed by element name.
 */
namespace QuataVik.TaxService.Models.XML
{
    using System.Xml.Serialization;

    // Written from the converters and XMLExport that use these invoice XML types; the members are
    // the ones they read and set, in the shape of the xsd classes beside them.
    [XmlType(Namespace = "http://www.taxservice.am/tp3/invoice/definitions")]
    public class Invoice : SignableData
    {
        /// <summary>
        /// Type has no Specified flag, so it is always written, as 0 when unset.
        /// </summary>
        public int Type { get; set; }
        public bool Traceable { get; set; }
        [XmlIgnore]
        public bool TraceableSpecified { get; set; }
        public GeneralInfo GeneralInfo { get; set; }
        public SupplierInfo SupplierInfo { get; set; }
        public OnBehalfOfSupplierInfo OnBehalfOfSupplierInfo { get; set; }
        public BuyerInfo BuyerInfo { get; set; }
        public GoodsInfo GoodsInfo { get; set; }
        /// <summary>
        /// Written as an attribute on the Invoice element; a null Version is left out.
        /// </summary>
        [XmlAttribute]
        public string Version { get; set; }
    }

    [XmlType(Namespace = "http://www.taxservice.am/tp3/invoice/definitions")]
    public class GeneralInfo
    {
        public string ParentInvoiceNumber { get; set; }
        public string EcrReceipt { get; set; }
        /// <summary>
        /// DataType "date" writes only the year, month and day, so any time part is dropped. This
        /// member and the other date members are written only when their Specified flag is true.
        /// </summary>
        [XmlElement(DataType = "date")]
        public System.DateTime ParentInvoiceSubmitDate { get; set; }
        [XmlIgnore]
        public bool ParentInvoiceSubmitDateSpecified { get; set; }
        public InvoiceNumber InvoiceNumber { get; set; }
        public int AdjustmentDiffFlag { get; set; }
        [XmlIgnore]
        public bool AdjustmentDiffFlagSpecified { get; set; }
        [XmlElement(DataType = "date")]
        public System.DateTime SupplyDate { get; set; }
        [XmlIgnore]
        public bool SupplyDateSpecified { get; set; }
        public int Procedure { get; set; }
        [XmlIgnore]
        public bool ProcedureSpecified { get; set; }
        /// <summary>
        /// A null DealInfo is left out. Its DealDate follows the same Specified rule as the dates
        /// here.
        /// </summary>
        public DealInfo DealInfo { get; set; }
        public string AdditionalData { get; set; }
        public bool AdjustmentAccount { get; set; }
        [XmlIgnore]
        public bool AdjustmentAccountSpecified { get; set; }
    }

    [XmlType(Namespace = "http://www.taxservice.am/tp3/invoice/definitions")]
    public class DealInfo
    {
        [XmlElement(DataType = "date")]
        public System.DateTime DealDate { get; set; }
        [XmlIgnore]
        public bool DealDateSpecified { get; set; }
        public string DealNumber { get; set; }
    }

    [XmlType(Namespace = "http://www.taxservice.am/tp3/invoice/definitions")]
    public class SupplierInfo
    {
        public string VATNumber { get; set; }
        public TaxpayerInfo Taxpayer { get; set; }
        public string SupplyLocation { get; set; }
        public string FactualSupplierAddress { get; set; }
        /// <summary>
        /// SourceIsCar is written only when SourceIsCarSpecified is true; SourceCarInfo is written
        /// whenever it is non-null.
        /// </summary>
        public bool SourceIsCar { get; set; }
        [XmlIgnore]
        public bool SourceIsCarSpecified { get; set; }
        public CarInfo SourceCarInfo { get; set; }
    }

    [XmlType(Namespace = "http://www.taxservice.am/tp3/invoice/definitions")]
    public class OnBehalfOfSupplierInfo
    {
        public string VATNumber { get; set; }
        public TaxpayerInfo Taxpayer { get; set; }
    }

    [XmlType(Namespace = "http://www.taxservice.am/tp3/invoice/definitions")]
    public class CarInfo
    {
        public string Make { get; set; }
        public string PlateNumber { get; set; }
    }

    /// <summary>
    /// These types have no members of their own. Each names another kind of SignableData, like
    /// Invoice.
    /// </summary>
    [XmlType(Namespace = "http://www.taxservice.am/tp3/invoice/definitions")]
    public class InvoiceBatch : SignableData
    {
    }

    [XmlType(Namespace = "http://www.taxservice.am/tp3/invoice/definitions")]
    public class InvalidationRequest : SignableData
    {
    }

    [XmlType(Namespace = "http://www.taxservice.am/tp3/invoice/definitions")]
    public class InvalidationBatch : SignableData
    {
    }

    /// <summary>
    /// Root of an exported invoice file: unsigned invoices and signed ones, in file order.
    /// </summary>
    [XmlType(Namespace = "http://www.taxservice.am/tp3/invoice/definitions")]
    [XmlRoot(Namespace = "http://www.taxservice.am/tp3/invoice/definitions", IsNullable = false)]
    public class ExportedData
    {
        /// <summary>
        /// The two XmlElement attributes map each element name to a type. On read, an Invoice
        /// element becomes an Invoice and a SignedData element a SignedData. On write, each item's
        /// type picks the name, and an item of any other type makes serialization fail. Item order
        /// is kept.
        /// </summary>
        [XmlElement("Invoice", typeof(Invoice))]
        [XmlElement("SignedData", typeof(SignedData))]
        public object[] Items { get; set; }
    }
}
