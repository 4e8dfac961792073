namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Ways to identify a person, numbered implicitly from 1 after NotSet.
/// </summary>
public enum PersonIdentificationOption : byte
{
    NotSet = 0,
    Account,
    PlasticCard,
    CreditAgreement,
    TaxCode,
    /// <summary>
    /// PhoneNumber is obsolete but kept, so the members after it keep their values.
    /// </summary>
    [Obsolete]
    PhoneNumber,
    PassportIdentificationId,
    SocialCard
}
