/*
 * Kind of user as a byte: NotSet 0, Client 1, Operator 2.
 */
namespace QuataVik.OnlineBanking.Common.Enums
{
    public enum UserDomain : byte
    {
        NotSet,
        Client,
        Operator
    }
}
