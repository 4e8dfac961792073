using System.Xml.Serialization;

namespace QuataVik.TaxService.Enums;

/// <summary>
/// Հաշվապահական փաստաթղթի տեսակը<br/>
/// <br/><b>ՀԴՄ Փաստաթղթի տեսակի տեղեկագրքի N-1.4</b>
/// </summary>
public enum XMLAccDocType : byte
{
    /// <summary>
    /// Ապրանքի փոխանցման (վաճառքի, նվիրատվության, սեփականության իրավունքների բաշխման, շահաբաժնի դիմաց տրամադրման) փաստաթուղթ
    /// </summary>
    [XmlEnum("1")]
    AccDocGoods = 1,

    /// <summary>
    /// Բեռնափոխադրման փաստաթուղթ
    /// </summary>
    [XmlEnum("2")]
    AccDocTransportation = 2,

    /// <summary>
    /// Ծառայությունների մատուցման (աշխատանքների կատարման) փաստաթուղթ
    /// </summary>
    [XmlEnum("3")]
    AccDocServices = 3
}
