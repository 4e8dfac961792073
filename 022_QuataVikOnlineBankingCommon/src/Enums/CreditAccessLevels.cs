namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Credit permission flags; FullControl combines View and RePay into the value 3.
/// </summary>
[Flags]
public enum CreditAccessLevels : byte
{
    None = 0,

    View = 1,

    RePay = 2,

    FullControl = View | RePay,
}
