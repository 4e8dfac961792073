/*
 * Lists passport types as a string-valued smart enum with the codes "1" to "3" and captions read
 * from Resources on each call.
 */
namespace QuataVik.SME.Common.SmartEnums;

/// <summary>
/// Անձնագրի տեսակը
/// </summary>
[SmartEnumProviderSupport(1, "IDDocTypes")]
public class PassportTypesSE : ASSmartEnum<PassportTypesSE, string>
{
    /// <summary>
    /// These constants equal the member values, but the members below repeat the literals instead
    /// of referencing them, so any change must be made in both places by hand.
    /// </summary>
    public const string PassportRAConst = "1";
    public const string PassportForeignConst = "2";
    public const string DeathCertificateConst = "3";

    public PassportTypesSE(string name, string value, Func<string> captionDelegate) : base(name, value,
        captionDelegate)
    {
    }

    public static readonly PassportTypesSE PassportRA = new(name: nameof(PassportRA),
        value: "1",
        captionDelegate: () => Resources.RAPassport
    );

    public static readonly PassportTypesSE PassportForeign = new(name: nameof(PassportForeign),
        value: "2",
        captionDelegate: () => Resources.ForeignPassport
    );

    public static readonly PassportTypesSE DeathCertificate = new(name: nameof(DeathCertificate),
        value: "3",
        captionDelegate: () => Resources.DeathCertificate
    );
}
