namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Flags for unmet document prerequisites; Valid (0) means no flag is set.
/// </summary>
[Flags]
public enum DocumentConfigurationCheckResult : byte
{
    Valid = 0x0,
    RequiredEmail = 0x1,
    RequiredPhoneNumber = 0x2,
    RequiredMobileVersionUpdate = 0x4,
}
