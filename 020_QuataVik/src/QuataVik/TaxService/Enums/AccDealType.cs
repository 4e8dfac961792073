using System.Xml.Serialization;

namespace QuataVik.TaxService.Enums;

/// <summary>
/// Գործարքի տեսակ
/// </summary>
public enum AccDealType
{
    /// <summary>
    /// Հարկման տեսակը` Հատուկ հարկային համակարգ կիրառող կազմակերպություն
    /// </summary>
    [XmlEnum("SPECIAL_TAX_SYSTEM")]
    SpecialTaxSystem = 0,

    /// <summary>
    /// Հարկման տեսակը` ԱԱՀ-ից ազատում
    /// </summary>
    [XmlEnum("VAT_EXEMPT")]
    VatExempt = 1,

    /// <summary>
    /// Հարկման տեսակը` ԱԱՀ 0 տոկոս դրույքաչափ
    /// </summary>
    [XmlEnum("VAT_ZERO_RATE")]
    VatZeroRate = 2,

    /// <summary>
    /// Հարկման տեսակը` Արտահանում
    /// </summary>
    [XmlEnum("EXPORT")]
    Export = 3,

    /// <summary>
    /// Հարկման տեսակը` Արտահանում Ե.Ա.Տ.Մ-ի տարածք օդանավի միջոցով
    /// </summary>
    [XmlEnum("EXPORT_EAEU_AIR")]
    ExportEAEUAir = 4,

    /// <summary>
    /// Հարկման տեսակը` Գործունեությունն ԱԱՀ-ից ազատելու սահմաններից դուրս
    /// </summary>
    [XmlEnum("EXCLUDED_FROM_VAT")]
    ExcludedFromVAT = 5,

    ///<summary>
    /// Հարկման տեսակը` Վ.ա.ր. չվճարողներ
    /// </summary>
    [XmlEnum("VAT_NON_PAYERS")]
    VATNonPayers = 6,
}
