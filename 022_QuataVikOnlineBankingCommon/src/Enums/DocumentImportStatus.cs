namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Outcome of importing one document, including validation errors, missing access and duplicates.
/// </summary>
public enum DocumentImportStatus : byte
{
    NotSet = 0,
    Success,
    ValidationError,
    NoAccess,
    Duplicate,
}
