using System.Xml.Serialization;

namespace QuataVik.TaxService.Enums;

/// <summary>
/// Ներկայացրած անձի (նույնականացուցիչի) տեսակը<br/>
/// <br/><b>ՀԴՄ Ներկայացված անձի տեղեկագրքի N-11.1</b>
/// </summary>
public enum IdentityType
{
    /// <summary>
    /// Դատարկ
    /// </summary>
    None = 0,

    /// <summary>
    /// ՀՀ անձնագիր
    /// </summary>
    [XmlEnum("RA_PASSPORT")]
    RAPassport = 1,

    /// <summary>
    /// ԾՆՆԴ
    /// </summary>
    [XmlEnum("BIRTH_CERT")]
    BirthCert = 2,

    /// <summary>
    /// Բնակության թույլտվություն
    /// </summary>
    [XmlEnum("RESIDENCE_CARD")]
    ResidenceCard = 3,

    /// <summary>
    /// Սովորական ճանապարհորդական փաստաթուղթ
    /// </summary>
    [XmlEnum("CONVENTIONAL_TRAVEL_DOCUMENT")]
    ConventionalTravelDoc = 4,

    /// <summary>
    /// ՀՀ նույնականացման քարտ
    /// </summary>
    [XmlEnum("ID_CARD")]
    IdCard = 5,

    /// <summary>
    /// Կենսաչափական անձնագիր
    /// </summary>
    [XmlEnum("BIOMETRIC_PASSPORT")]
    BiometricPassport = 6,

    /// <summary>
    /// Օտարերկրյա անձնագիր աշխատանքի թույլտվությամբ
    /// </summary>
    [XmlEnum("FOREIGN_PASSPORT_WORK")]
    ForeignPassportWork = 7,

    /// <summary>
    /// Օտարերկրյա անձնագիր
    /// </summary>
    [XmlEnum("FOREIGN_PASSPORT")]
    ForeignPassport = 8,

    /// <summary>
    /// Օտարերկրյա ծննդյան վկայական
    /// </summary>
    [XmlEnum("FOREIGN_BIRTH_CERT")]
    ForeignBirthCert = 9
}
