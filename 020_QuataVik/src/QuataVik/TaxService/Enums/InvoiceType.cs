using System.Xml.Serialization;

namespace QuataVik.TaxService.Enums;

/// <summary>
/// Փաստաթղթի տեսակը <br/>
/// <br/><b>ՀԴՄ Փաստաթղթի տեսակի տեղեկագրքի N-4.1</b>
/// </summary>
public enum InvoiceType
{
    /// <summary>
    /// Դատարկ
    /// </summary>
    None = 0,

    /// <summary>
    /// Ապրանքի առաքման
    /// </summary>
    [XmlEnum("1")]
    Goods = 1,

    /// <summary>
    /// Ծառայությունը մատուցելու
    /// </summary>
    [XmlEnum("3")]
    Services = 2,

    /// <summary>
    /// Ակցիզային հարկը ներառելու
    /// </summary>
    [XmlEnum("2")]
    Excise = 3,

    /// <summary>
    /// Գույքի օտարման
    /// </summary>
    [XmlEnum("4")]
    Leasing = 4,

    /// <summary>
    /// Տեղեկանք
    /// </summary>
    VatReturn = 5
}
