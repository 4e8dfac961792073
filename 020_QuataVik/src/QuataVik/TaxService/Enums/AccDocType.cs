using System.Xml.Serialization;

namespace QuataVik.TaxService.Enums;

/// <summary>
/// Հաշվապահական փաստաթղթի տեսակը<br/>
/// <br/><b>ՀԴՄ Փաստաթղթերի տեսակների տեղեկագրքի N-1.3</b>
/// </summary>
public enum AccDocType
{
    /// <summary>
    /// Դատարկ
    /// </summary>
    None = 0,

    /// <summary>
    /// Ապրանքի փոխանցման (վաճառքի, նվիրատվության, սեփականության իրավունքների բաշխման, շահաբաժնի դիմաց տրամադրման) փաստաթուղթ
    /// </summary>
    [XmlEnum("11")]
    AccDocGoods = 11,

    /// <summary>
    /// Ծառայությունների մատուցման (աշխատանքների կատարման) փաստաթուղթ
    /// </summary>
    [XmlEnum("12")]
    AccDocServices = 12,

    /// <summary>
    /// Բեռնափոխադրման փաստաթուղթ
    /// </summary>
    [XmlEnum("13")]
    AccDocTransportation = 13,

    /// <summary>
    /// Արտահանում ԵԱՏՄ Տարածք (Ավանս)փաստաթուղթ
    /// </summary>
    [XmlEnum("14")]
    AccDocExportEEU = 14,

    /// <summary>
    /// Միարժեքորեն նույնականացվող ապրանքների փոխանցման փաստաթուղթ
    /// </summary>
    [XmlEnum("15")]
    AccDocTraceableG = 15,
}
