/*
 * Holds category names, each equal to its member name through nameof. They cover the APIs,
 * background workers and services: document senders and checkers, push generators and senders,
 * cleanup jobs, and message exchange. Because the values come from nameof, renaming a member
 * changes the string itself, and any stored or configured category that uses the old name stops
 * matching.
 */
namespace QuataVik.OnlineBanking.Common.Constants;

public static class CategoryTypes
{
    public const string AdminApi = nameof(AdminApi);
    public const string BiometricMediaArchiverWorker = nameof(BiometricMediaArchiverWorker);
    public const string CancellationMonitor = nameof(CancellationMonitor);
    public const string CheckSentMessagesState = nameof(CheckSentMessagesState);
    public const string CorporateApi = nameof(CorporateApi);
    public const string CustomizedApplicationCreation = nameof(CustomizedApplicationCreation);
    public const string DevicePushAuthenticationRemover = nameof(DevicePushAuthenticationRemover);
    public const string DigipassManager = nameof(DigipassManager);
    public const string DocumentCreationEmailTemplate = nameof(DocumentCreationEmailTemplate);
    public const string DocumentSigner = nameof(DocumentSigner);
    public const string Email = nameof(Email);
    /// <summary>
    /// ExternalAPI keeps an uppercase API, unlike AdminApi, CorporateApi and MainApi, so
    /// case-sensitive comparisons must use this exact casing.
    /// </summary>
    public const string ExternalAPI = nameof(ExternalAPI);
    /// <summary>
    /// ExternalService and ExternalServices are separate values that differ only by the trailing s,
    /// so they never match each other.
    /// </summary>
    public const string ExternalService = nameof(ExternalService);
    public const string ExternalServices = nameof(ExternalServices);
    public const string GenerateStatement = nameof(GenerateStatement);
    public const string HighPriorityPushGenerator = nameof(HighPriorityPushGenerator);
    /// <summary>
    /// Import is separate from the imported-document checker and sender, which form their own pair.
    /// </summary>
    public const string ImportedDocumentChecker = nameof(ImportedDocumentChecker);
    public const string ImportedDocumentSender = nameof(ImportedDocumentSender);
    public const string Import = nameof(Import);
    public const string IterationCleanup = nameof(IterationCleanup);
    /// <summary>
    /// Legal and natural documents each have their own checker and sender, four values in all.
    /// </summary>
    public const string LegalDocumentChecker = nameof(LegalDocumentChecker);
    public const string LegalDocumentSender = nameof(LegalDocumentSender);
    public const string MainApi = nameof(MainApi);
    public const string NaturalDocumentChecker = nameof(NaturalDocumentChecker);
    public const string NaturalDocumentSender = nameof(NaturalDocumentSender);
    public const string OpenCreditApplicationChecker = nameof(OpenCreditApplicationChecker);
    public const string PeriodicAgreement = nameof(PeriodicAgreement);
    public const string PoliceViolationNotifier = nameof(PoliceViolationNotifier);
    /// <summary>
    /// Generators and senders come in pairs for priorities 1 to 7, fourteen members in all.
    /// HighPriorityPushGenerator has no matching sender here.
    /// </summary>
    public const string Priority1PushGenerator = nameof(Priority1PushGenerator);
    public const string Priority1PushSender = nameof(Priority1PushSender);
    public const string Priority2PushGenerator = nameof(Priority2PushGenerator);
    public const string Priority2PushSender = nameof(Priority2PushSender);
    public const string Priority3PushGenerator = nameof(Priority3PushGenerator);
    public const string Priority3PushSender = nameof(Priority3PushSender);
    public const string Priority4PushGenerator = nameof(Priority4PushGenerator);
    public const string Priority4PushSender = nameof(Priority4PushSender);
    public const string Priority5PushGenerator = nameof(Priority5PushGenerator);
    public const string Priority5PushSender = nameof(Priority5PushSender);
    public const string Priority6PushGenerator = nameof(Priority6PushGenerator);
    public const string Priority6PushSender = nameof(Priority6PushSender);
    public const string Priority7PushGenerator = nameof(Priority7PushGenerator);
    public const string Priority7PushSender = nameof(Priority7PushSender);
    public const string PushRemover = nameof(PushRemover);
    public const string ReadyToBeSentDocumentOnlineStateChecker = nameof(ReadyToBeSentDocumentOnlineStateChecker);
    public const string RegistrationNotifier = nameof(RegistrationNotifier);
    public const string RegistrationProcess = nameof(RegistrationProcess);
    public const string SendIncomingMessages = nameof(SendIncomingMessages);
    public const string SendOutgoingMessages = nameof(SendOutgoingMessages);
    public const string SentDocumentOnlineStateChecker = nameof(SentDocumentOnlineStateChecker);
    /// <summary>
    /// StatementCleanup and IterationCleanup are distinct categories even though both name cleanup
    /// work.
    /// </summary>
    public const string StatementCleanup = nameof(StatementCleanup);
    public const string Web = nameof(Web);
}
