namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Result of a change-user attempt; values start at Success = 1, so the default zero has no name.
/// </summary>
public enum ChangeUserStatus : byte
{
    Success = 1,
    AssociatedUserNotFound,
    AssociatedUserMustChangePassword,
    AssociatedUserIsLockedOut,
    AssociatedUserMustActivateSecurityProvider,
}
