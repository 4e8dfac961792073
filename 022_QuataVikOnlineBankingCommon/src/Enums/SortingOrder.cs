/*
 * Sort direction as a byte: NotSet 0, Ascending 1, Descending 2.
 */
namespace QuataVik.OnlineBanking.Common.Enums
{ 
    public enum SortingOrder : byte
    {
        NotSet,
        Ascending,
        Descending
    }
}
