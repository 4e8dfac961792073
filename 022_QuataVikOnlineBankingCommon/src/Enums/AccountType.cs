/*
 * Byte enum of account kinds. NotSet is 0, the value an unassigned field holds.
 */
namespace QuataVik.OnlineBanking.Common.Enums
{
    public enum AccountType : byte
    {
        NotSet = 0,
        Settlement = 1,
        Card = 2,
        Other = 3
    }
}
