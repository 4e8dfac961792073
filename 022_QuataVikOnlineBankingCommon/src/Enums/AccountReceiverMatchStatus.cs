/*
 * Receiver match result with the spaced-out values 0, 1 and 11. ExtendedMatch lies numerically
 * between no match and a full match.
 */
namespace QuataVik.OnlineBanking.Common.Enums
{
    public enum AccountReceiverMatchStatus
    {
        DoesNotMatch = 0,
        ExtendedMatch = 1,
        Matches = 11,
    }
}
