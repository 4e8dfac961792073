/*
 * Holds error codes, each equal to its member name, for ticket and branch scheduling failures.
 * They cover invalid tickets or times, non-working days or hours, branch time-zone and
 * day-interval limits, and generic not-found or not-allowed cases.
 */
namespace QuataVik.OnlineBanking.Common.Constants;

public static class EarlyOneServiceErrorCode
{
    public const string InvalidTicket = nameof(InvalidTicket);
    public const string InvalidDateTime = nameof(InvalidDateTime);
    public const string UnableCreateTicket = nameof(UnableCreateTicket);
    public const string BranchNotFound = nameof(BranchNotFound);
    public const string NotWorkingDay = nameof(NotWorkingDay);
    public const string NotWorkingHour = nameof(NotWorkingHour);
    public const string InvalidBranchTimeZone = nameof(InvalidBranchTimeZone);
    public const string NotAllowed = nameof(NotAllowed);
    public const string NotFound = nameof(NotFound);
    public const string BranchMaxDayInterval = nameof(BranchMaxDayInterval);
}
