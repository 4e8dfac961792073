/*
 * Maps the identity document types of the tax service's IdentityType enum into a string-valued
 * smart enum. Each member's value comes from its matching enum member: Convert.ToInt16 takes the
 * underlying number and Convert.ToString turns it into decimal text, so a member whose number is 4
 * gets the value "4". Captions are lambdas that read Resources on each call, not once at type
 * initialization. The conversions run during static initialization, so an underlying number
 * outside the short range would throw OverflowException there, surfacing as
 * TypeInitializationException on first use of the type.
 */
using QuataVik.TaxService.Enums;

namespace QuataVik.SME.Common.SmartEnums;

/// <summary>
/// Կազմակերպության կամ անհատի  փաստաթղթի տեսակը
/// </summary>
[SmartEnumProviderSupport(1, "IdentityDoc")]
public class IdentityTypeSE : ASSmartEnum<IdentityTypeSE, string>
{
    /// <summary>
    /// Hands name, value and caption delegate to the base unchanged and adds no state of its own.
    /// </summary>
    public IdentityTypeSE(string name, string value, Func<string> captionDelegate) : base(name, value, captionDelegate)
    {
    }

    /// <summary>
    /// RAPassport
    /// </summary>
    public static readonly IdentityTypeSE RAPassport = new(name: nameof(RAPassport),
        value: Convert.ToString(Convert.ToInt16(IdentityType.RAPassport)),
        captionDelegate: () => Resources.RAPassport
    );

    /// <summary>
    /// BirthCert
    /// </summary>
    public static readonly IdentityTypeSE BirthCert = new(name: nameof(BirthCert),
        value: Convert.ToString(Convert.ToInt16(IdentityType.BirthCert)),
        captionDelegate: () => Resources.BirthCert
    );

    /// <summary>
    /// ResidenceCard
    /// </summary>
    public static readonly IdentityTypeSE ResidenceCard = new(name: nameof(ResidenceCard),
        value: Convert.ToString(Convert.ToInt16(IdentityType.ResidenceCard)),
        captionDelegate: () => Resources.ResidenceCard
    );

    /// <summary>
    /// ConventionalTravelDoc
    /// </summary>
    public static readonly IdentityTypeSE ConventionalTravelDoc = new(name: nameof(ConventionalTravelDoc),
        value: Convert.ToString(Convert.ToInt16(IdentityType.ConventionalTravelDoc)),
        captionDelegate: () => Resources.ConventionalTravelDoc
    );

    /// <summary>
    /// IdCard
    /// </summary>
    public static readonly IdentityTypeSE IdCard = new(name: nameof(IdCard),
        value: Convert.ToString(Convert.ToInt16(IdentityType.IdCard)),
        captionDelegate: () => Resources.IdCard
    );

    /// <summary>
    /// BiometricPassport
    /// </summary>
    public static readonly IdentityTypeSE BiometricPassport = new(name: nameof(BiometricPassport),
        value: Convert.ToString(Convert.ToInt16(IdentityType.BiometricPassport)),
        captionDelegate: () => Resources.BiometricPassport
    );

    /// <summary>
    /// ForeignPassportWork
    /// </summary>
    public static readonly IdentityTypeSE ForeignPassportWork = new(name: nameof(ForeignPassportWork),
        value: Convert.ToString(Convert.ToInt16(IdentityType.ForeignPassportWork)),
        captionDelegate: () => Resources.ForeignPassportWork
    );


    /// <summary>
    /// ForeignPassport
    /// </summary>
    public static readonly IdentityTypeSE ForeignPassport = new(name: nameof(ForeignPassport),
        value: Convert.ToString(Convert.ToInt16(IdentityType.ForeignPassport)),
        captionDelegate: () => Resources.ForeignPassport
    );

}
