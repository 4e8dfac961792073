namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Kinds of object a request can target, such as users, clients, roles and parameters, each with an
/// explicit number.
/// </summary>
public enum RequestObjectType : byte
{
    NotSet = 0,
    User = 1,
    Client = 2,
    News = 3,
    RateDeviation = 4,
    Role = 5,
    Param = 6,
    Digipass = 7,
    AuthenticatorToken = 8,
    ClientLimit = 9,
    AuthenticationAvailability = 10,
    RateSuggestionAvailability = 11,
    UserTemplate = 12,
}
