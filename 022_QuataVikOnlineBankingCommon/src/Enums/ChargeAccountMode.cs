namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Whether an AMD charge account is required or only desired, with NotSet as zero.
/// </summary>
public enum ChargeAccountMode : byte
{
    NotSet = 0,
    RequiredAMD,
    DesiredAMD,
}
