namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Platform of a registered mobile device, iOS or Android, with NotSet as zero.
/// </summary>
public enum DevicePlatformType : byte
{
    NotSet = 0,
    Ios,
    Android
}
