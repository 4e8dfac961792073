using System.Xml.Serialization;

namespace QuataVik.TaxService.Enums;

/// <summary>
/// Գնորդի սուբյեկտային կազմի տեսակը
/// <br/><b>Փաստաթղթերի տեսակների տեղեկագրքի Ն-1.4</b>
/// </summary>
public enum BuyerIsType
{
    /// <summary>
    /// Դատարկ
    /// </summary>
    None = 0,

    /// <summary>
    /// ՀՎՀՀ-ն տրված չէ
    /// </summary>
    [XmlEnum("NO_TIN")]
    NoTin = 1,

    /// <summary>
    /// Ֆիզիկական անձ
    /// </summary>
    [XmlEnum("NATURAL_PERSON")]
    NaturalPerson = 2
}
