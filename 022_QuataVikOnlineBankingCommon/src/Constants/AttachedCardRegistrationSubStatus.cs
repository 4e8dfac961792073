/*
 * Holds lowercase snake_case results of registering an attached card. Duplicate is kept apart from
 * a plain failure and from a failed card identification.
 */
namespace QuataVik.OnlineBanking.Common.Constants;

public static class AttachedCardRegistrationSubStatus
{
    public const string Succeeded = "succeeded";
    public const string Failed = "failed";
    public const string CardIdentificationFailed = "card_identification_failed";
    public const string Duplicate = "duplicate";
}
