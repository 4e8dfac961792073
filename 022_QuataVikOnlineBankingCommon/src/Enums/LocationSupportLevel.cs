namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Whether location is not used, supported, or required.
/// </summary>
public enum LocationSupportLevel : byte
{
    None = 0,
    Supported,
    Required
}
