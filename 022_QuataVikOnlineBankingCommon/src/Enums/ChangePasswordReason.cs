namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Reason a password change is demanded, with NotSet as the zero default.
/// </summary>
public enum ChangePasswordReason : byte
{
    NotSet = 0,
    FirstLogin = 1,
    Reset = 2,
    Expired = 3,
}
