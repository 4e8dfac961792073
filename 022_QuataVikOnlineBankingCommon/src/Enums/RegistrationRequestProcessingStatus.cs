namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Processing status of a registration request: created, approved, or rejected.
/// </summary>
public enum RegistrationRequestProcessingStatus : byte
{
    NotSet = 0,
    Created,
    Approved,
    Rejected,
}
