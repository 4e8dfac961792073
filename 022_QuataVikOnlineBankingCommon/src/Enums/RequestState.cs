namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Approval state of a request: new, approved, or rejected.
/// </summary>
public enum RequestState : byte
{
    NotSet = 0,
    New = 1,
    Approved = 2,
    Rejected = 3,
}
