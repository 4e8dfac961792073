namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Registration step at which a failure occurred, with explicit values 1 to 6.
/// </summary>
public enum RegistrationFailedStep : byte
{
    NotSet = 0,
    BankInformation = 1,
    MobileVerification = 2,
    EmailVerification = 3,
    UsernamePassword = 4,
    RequestVerification = 5,
    BiometricCheck = 6,
}
