namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Whether an image is stored internally or externally, with NotSet as zero.
/// </summary>
public enum ImageSourceType : byte
{
    NotSet = 0,
    Internal = 1,
    External
}
