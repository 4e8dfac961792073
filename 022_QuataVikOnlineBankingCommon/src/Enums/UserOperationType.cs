/*
 * Operation kinds with byte values from NotSet 0 through Authentication 3.
 */
namespace QuataVik.OnlineBanking.Common.Enums
{
    public enum UserOperationType : byte
    {
        NotSet,
        DocumentSign,
        RequestMoney,
        Authentication
    }
}
