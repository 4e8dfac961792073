namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Client limit categories, each in a form with a security provider and a form without one.
/// </summary>
public enum ClientLimitCategory : byte
{
    Limits = 1,
    Exceptions = 2,

    LimitsWithoutSecurityProvider = 3,
    ExceptionsWithoutSecurityProvider = 4
}
