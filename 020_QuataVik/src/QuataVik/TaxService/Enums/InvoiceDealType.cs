using System.Xml.Serialization;

namespace QuataVik.TaxService.Enums;

/// <summary>
/// Գործարքի տեսակը<br/>
/// <br/><b>ՀԴՄ ԱԱՀ-ի կատեգորիաների տեղեկագրքի N-3.1</b>
/// </summary>
public enum InvoiceDealType
{
    /// <summary>
    /// ԱԱՀ-ի դրույքաչափը կազմում է 20%
    /// </summary>
    [XmlEnum("VAT_OTHER")]
    VatOther = 0,

    /// <summary>
    /// ԱԱՀ-ի դրույքաչափը կազմում է 0%
    /// </summary>
    [XmlEnum("VAT_ZERO_RATE")]
    VatZeroRate = 1,

    /// <summary>
    /// Գործարքն ազատված է հարկվելուց
    /// </summary>
    [XmlEnum("VAT_EXEMPT")]
    VatExempt = 2
}
