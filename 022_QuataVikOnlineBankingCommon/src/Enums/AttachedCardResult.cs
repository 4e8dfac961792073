/*
 * Outcome of attaching a card. Success is 0, so an unassigned value reads as success.
 */
namespace QuataVik.OnlineBanking.Common.Enums
{
    public enum AttachedCardResult
    {
        Success = 0,
        Error = 1,
        Duplicate = 2
    }
}
