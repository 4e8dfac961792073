/*
 * Kinds of saved utility search: NotSet 0, AbonentCode 1, PhoneNumber 2.
 */
namespace QuataVik.OnlineBanking.Common.Enums
{
    public enum UtilitySearchHistoryType : byte
    {
        NotSet,
        AbonentCode,
        PhoneNumber,
    }
}
