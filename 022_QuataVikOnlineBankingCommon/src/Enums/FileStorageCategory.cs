namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Category of a stored file: registration or removal data.
/// </summary>
public enum FileStorageCategory : byte
{
    NotSet = 0,
    Registration,
    RemovalData
}
