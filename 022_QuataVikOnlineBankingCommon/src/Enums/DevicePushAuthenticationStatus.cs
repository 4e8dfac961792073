namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// State of push-based authentication on a device, with NotSet as zero.
/// </summary>
public enum DevicePushAuthenticationStatus : byte
{
    NotSet = 0,
    IsEnabled = 1,
    IsDisabled = 2,
    IsInactive = 3,
    IsTurnedOff = 4
}
