/*
 * Bank activity state; NotSet is zero and is the default before assignment.
 */
namespace QuataVik.OpenBanking.Api.Common
{
    public enum BankStatus
    {
        NotSet,
        Active,
        Inactive
    }
}
