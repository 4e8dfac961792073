/*
 * Pension card document kinds, with byte values from 0 for NotSet through 4 for
 * SocialCardAbsenceCertificate.
 */
namespace QuataVik.OnlineBanking.Common.Enums
{
    /// <summary> Тип пенсионной карты </summary>
    public enum SocialCardType : byte
    {
        NotSet,

        RegistrationCertificate,

        SocialCard,

        OtherSocialCard,

        SocialCardAbsenceCertificate
    }
}
