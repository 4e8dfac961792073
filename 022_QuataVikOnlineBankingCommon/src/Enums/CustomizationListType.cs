namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Lists that can be customized; values 1 to 10 pair by number with the singular
/// CustomizationObjectType members, while 11 to 13 have no such pair.
/// </summary>
public enum CustomizationListType : byte
{
    NotSet = 0,
    Accounts = 1,
    Cards = 2,
    Credits = 3,
    Deposits = 4,
    Bonds = 5,
    Vehicles = 6,
    ClientDebts = 7,
    PurchasedSecurities = 8,
    MoneyInjunctions = 9,
    Payees = 10,
    PersonalInformation = 11,
    PensionAccount = 12,
    ExchangeRates = 13,
}
