namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Permission flags for purchased securities; FullControl has the same value as View.
/// </summary>
[Flags]
public enum PurchasedSecurityAccessLevels : byte
{
    None = 0,

    View = 1,

    FullControl = View,
}
