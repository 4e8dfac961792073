namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Single objects that can be customized, numbered to match the plural CustomizationListType
/// members 1 to 10.
/// </summary>
public enum CustomizationObjectType : byte
{
    NotSet = 0,
    Account = 1,
    Card = 2,
    Credit = 3,
    Deposit = 4,
    Bond = 5,
    Vehicle = 6,
    ClientDebt = 7,
    PurchasedSecurity = 8,
    MoneyInjunction = 9,
    Payee = 10,
}
