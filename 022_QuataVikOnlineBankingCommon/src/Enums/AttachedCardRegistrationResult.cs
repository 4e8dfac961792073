/*
 * The members take the implicit values 0, 1 and 2 in declaration order, so reordering them changes
 * the numbers stored.
 */
namespace QuataVik.OnlineBanking.Common.Enums
{
    public enum AttachedCardRegistrationResult : byte
    {
        NotSet,
        Succeeded,
        Failed
    }
}
