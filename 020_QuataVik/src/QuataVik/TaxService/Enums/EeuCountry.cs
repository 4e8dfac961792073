using System.Xml.Serialization;

namespace QuataVik.TaxService.Enums;

/// <summary>
/// None is 0 and has no XmlEnum, so an unset value cannot be written to XML as a country code.
/// </summary>
public enum EeuCountry
{
    None = 0,

    /// <summary>
    /// ՀՀ
    /// </summary>
    [XmlEnum("AM")]
    AM = 1,

    /// <summary>
    /// Բելառուս
    /// </summary>
    [XmlEnum("BY")]
    BY = 2,

    /// <summary>
    /// ՂԱԶԱԽՍՏԱՆԻ ՀԱՆՐԱՊԵՏՈՒԹՅՈՒՆ
    /// </summary>
    [XmlEnum("KZ")]
    KZ = 3,

    /// <summary>
    /// Ղրղզստան
    /// </summary>
    [XmlEnum("KG")]
    KG = 4,

    /// <summary>
    /// Ռուսաստան
    /// </summary>
    [XmlEnum("RU")]
    RU = 5,
}
