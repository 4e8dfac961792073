namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Verification flags; setting both gives 3, and Verified (0) means nothing is left to verify.
/// </summary>
[Flags]
public enum MustVerifyStatus : byte
{
    Verified = 0,

    VerifyPassword = 1,

    VerifySecurityProvider = 2,
}
