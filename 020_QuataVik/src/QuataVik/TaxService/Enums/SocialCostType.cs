using System.Xml.Serialization;

namespace QuataVik.TaxService.Enums;

/// <summary>
/// Սոցիալական բնույթի ծախսի տեսակը<br/>
/// <br/><b>ՀԴՄ Սոցիալական բնույթի ծախսի տեսակի տեղեկագիր N-4.2</b>
/// </summary>
public enum SocialCostType
{
    /// <summary>
    /// None has no XmlEnum attribute, so it has no XML name and must not reach serialization. The
    /// generated XML SocialCostType starts at HEALTH_INSURANCE = 0, so the numeric values of the
    /// two enums differ by one.
    /// </summary>
    None = 0,

    /// <summary>
    /// Կազմակերպության կողմից աշխատողների առողջության ապահովագրության դիմաց կատարած ծախսեր
    /// </summary>
    [XmlEnum("HEALTH_INSURANCE")]
    HealthInsurance = 1,

    /// <summary>
    /// Կազմակերպության կողմից աշխատողների կատարելագործման ուսուցման/վերապատրաստման դիմաց կատարած ծախսեր
    /// </summary>
    [XmlEnum("EDUCATIONAL_COST")]
    EducationalCost = 2,

    /// <summary>
    /// Աշխատողներին տրամադրվող ատամնաբուժական և ակնաբուժական ծառայությունների դիմաց կատարված ծախսեր
    /// </summary>
    [XmlEnum("DENTAL_SERVICES")]
    DentalServices = 3,

    /// <summary>
    /// Սոցիալական բնույթի ծախսի այլ տեսակներ
    /// </summary>
    [XmlEnum("OTHER")]
    Other = 4,
}
