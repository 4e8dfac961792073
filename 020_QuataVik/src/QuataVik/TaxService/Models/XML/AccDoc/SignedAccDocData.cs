/*
 * XmlSerializer types for a signed accounting document, all in the tax service invoice namespace.
 * SignedAccDocData is the root: it holds the data, whose SignableData is written as its actual
 * subclass, and the submission and co-sign dates as plain text. The goods list is a flat run of
 * Good elements followed by a total. Each value-type member with a matching Specified flag is
 * written only when that flag is true, and on read the flag is set when the element is present.
 */
namespace QuataVik.TaxService.Models.XML.AccDoc
{
    using System.Xml.Serialization;

    // Written from the converters and XMLExport that use these accounting document XML types; the
    // members are the ones they read and set, in the shape of the xsd classes beside them.
    [XmlType(Namespace = "http://www.taxservice.am/tp3/invoice/definitions")]
    [XmlRoot(Namespace = "http://www.taxservice.am/tp3/invoice/definitions", IsNullable = false)]
    public class SignedAccDocData
    {
        /// <summary>
        /// The elements are written in declaration order: data first, then metadata.
        /// </summary>
        public AccDocData Data { get; set; }
        public AccDocMetadata AccDocMetadata { get; set; }
    }

    /// <summary>
    /// Base of the signable accounting documents, apart from the invoice ones so that an accounting
    /// document file is read and written with the accounting document types alone.
    /// </summary>
    [XmlInclude(typeof(AccountingDocument))]
    [XmlType(Namespace = "http://www.taxservice.am/tp3/invoice/definitions")]
    public class SignableData
    {
    }

    [XmlType(Namespace = "http://www.taxservice.am/tp3/invoice/definitions")]
    public class AccDocData
    {
        /// <summary>
        /// Declared as the base type, so an AccountingDocument instance is written with an xsi:type
        /// naming its subclass, which the XmlInclude on SignableData allows.
        /// </summary>
        public SignableData SignableData { get; set; }
    }

    [XmlType(Namespace = "http://www.taxservice.am/tp3/invoice/definitions")]
    public class AccDocMetadata
    {
        /// <summary>
        /// The dates are strings, so they are written and read exactly as given, with no date
        /// parsing.
        /// </summary>
        public string SubmissionDate { get; set; }
        public string CoSignDate { get; set; }
    }

    [XmlType(Namespace = "http://www.taxservice.am/tp3/invoice/definitions")]
    public class AccDocGoodsInfo
    {
        /// <summary>
        /// XmlElement with an array gives repeated Good elements directly under the goods info,
        /// with no wrapping element. A null array writes none.
        /// </summary>
        [XmlElement("Good")]
        public Good[] Good { get; set; }
        public AccDocTotal Total { get; set; }
    }

    [XmlType(Namespace = "http://www.taxservice.am/tp3/invoice/definitions")]
    public class Good
    {
        public string GoodId { get; set; }
        public string GoodParentId { get; set; }
        public string Description { get; set; }
        public string ClassifierCode { get; set; }
        public string Unit { get; set; }
        public decimal Amount { get; set; }
        /// <summary>
        /// Setting Amount alone is not enough: it is left out of the XML unless AmountSpecified is
        /// true. The same holds for every Specified pair in these types.
        /// </summary>
        [XmlIgnore]
        public bool AmountSpecified { get; set; }
        public decimal PricePerUnit { get; set; }
        [XmlIgnore]
        public bool PricePerUnitSpecified { get; set; }
        public decimal Price { get; set; }
        [XmlIgnore]
        public bool PriceSpecified { get; set; }
        public decimal Discount { get; set; }
        [XmlIgnore]
        public bool DiscountSpecified { get; set; }
        public decimal TarePrice { get; set; }
        [XmlIgnore]
        public bool TarePriceSpecified { get; set; }
        public DealType DealType { get; set; }
        [XmlIgnore]
        public bool DealTypeSpecified { get; set; }
        public decimal EnvironmentalFee { get; set; }
        [XmlIgnore]
        public bool EnvironmentalFeeSpecified { get; set; }
    }

    [XmlType(Namespace = "http://www.taxservice.am/tp3/invoice/definitions")]
    public class AccDocTotal
    {
        /// <summary>
        /// The totals follow the same rule: each is written only when its Specified flag is set.
        /// </summary>
        public decimal TotalPrice { get; set; }
        [XmlIgnore]
        public bool TotalPriceSpecified { get; set; }
        public decimal TotalTarePrice { get; set; }
        [XmlIgnore]
        public bool TotalTarePriceSpecified { get; set; }
        public decimal TotalEnvironmentalFee { get; set; }
        [XmlIgnore]
        public bool TotalEnvironmentalFeeSpecified { get; set; }
    }
}
