/*
 * Holds mail template names, each equal to its member name through nameof. They cover user account
 * events, registration and its failure, login from another device, signable-file exchanges and
 * message creation.
 */
namespace QuataVik.OnlineBanking.Common.Constants;

public static class MailTemplateType
{
    public const string UserVerification = nameof(UserVerification);
    public const string UserBlocking = nameof(UserBlocking);
    public const string UserCreation = nameof(UserCreation);
    public const string UserRegistration = nameof(UserRegistration);
    public const string PasswordResettingByAdmin = nameof(PasswordResettingByAdmin);
    public const string SecurityProviderResetting = nameof(SecurityProviderResetting);
    /// <summary>
    /// The capital L stays in the value, so a case-sensitive lookup by UserUnlocking does not find
    /// it.
    /// </summary>
    public const string UserUnLocking = nameof(UserUnLocking);
    public const string BankClientRegistration = nameof(BankClientRegistration);
    public const string RegistrationNotification = nameof(RegistrationNotification);
    public const string LoginFromAnotherDevice = nameof(LoginFromAnotherDevice);
    public const string SendSignableFileToClient = nameof(SendSignableFileToClient);
    public const string SendSignableFileToOperator = nameof(SendSignableFileToOperator);
    public const string SendSignableFileToBothParties = nameof(SendSignableFileToBothParties);
    /// <summary>
    /// This is a separate template from BankClientRegistration, not a variant chosen inside it.
    /// </summary>
    public const string BankClientFailedRegistration= nameof(BankClientFailedRegistration);
    public const string RejectSignableFileByOperator = nameof(RejectSignableFileByOperator);
    public const string MessageCreated = nameof(MessageCreated);
}
