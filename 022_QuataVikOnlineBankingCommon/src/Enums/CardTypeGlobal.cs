namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Card payment networks, each with an explicit byte code; Unknown is the zero default.
/// </summary>
public enum CardTypeGlobal : byte
{
    Unknown = 0,
    ArCa = 1,
    Visa = 2,
    MasterCard = 3,
    Amex = 4,
    DinersClub = 5,
    DiscoverCard = 6,
    Jcb = 7,
    UnionPay = 8,
    Maestro = 9,
    Mir = 10,
}
