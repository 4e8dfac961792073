namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Outcome of a QR authentication, with Pending as the zero default.
/// </summary>
public enum QrAuthenticationStatus
{
    Pending = 0,
    Success,
    Failed,
}
