namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Deposit permission flags; Balance (4) lies outside FullControl, which equals 3.
/// </summary>
[Flags]
public enum DepositAccessLevels : byte
{
    None = 0,

    View = 1,

    Attract = 2,

    FullControl = View | Attract,
    Balance = 4,
}
