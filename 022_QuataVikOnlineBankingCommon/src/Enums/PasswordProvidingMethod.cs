namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// How a password is supplied; value 2 has no name.
/// </summary>
public enum PasswordProvidingMethod : byte
{
    NotSet = 0,
    InitialPassword = 1,
    NewPassword = 3,
}
