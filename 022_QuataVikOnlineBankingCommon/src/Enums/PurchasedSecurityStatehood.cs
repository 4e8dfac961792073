namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Whether a purchased security is governmental or non-governmental.
/// </summary>
public enum PurchasedSecurityStatehood : byte
{
    Governmental = 1,
    NonGovernmental = 2
}
