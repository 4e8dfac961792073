namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Which password policy was broken: content, history, or similarity to the username.
/// </summary>
public enum PasswordViolationReason : byte
{
    ContentPolicyViolation = 0,
    HistoryPolicyViolation = 1,
    UsernameSimilarityPolicyViolation = 2,
}
