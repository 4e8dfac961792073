namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Quick-login method, fingerprint or PIN, with NotSet as zero.
/// </summary>
public enum EasyLoginMode : byte
{
    NotSet = 0,
    Fingerprint,
    Pin,
}
