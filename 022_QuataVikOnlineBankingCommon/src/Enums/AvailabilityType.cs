/*
 * Byte enum of availability kinds, either urgent transfer or account percent. NotSet is 0.
 */
namespace QuataVik.OnlineBanking.Common.Enums
{
    public enum AvailabilityType : byte
    {
        NotSet = 0,
        UrgentTransfer = 1,
        AccountPercent = 2
    }
}
