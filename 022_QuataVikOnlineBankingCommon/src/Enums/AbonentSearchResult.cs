/*
 * Byte-backed result of an abonent search: no match, exactly one match, or several. The default
 * value 0 reads as NotFound.
 */
namespace QuataVik.OnlineBanking.Common.Enums
{
    public enum AbonentSearchResult : byte
    {
        NotFound = 0,
        FoundOne = 1,
        FoundMany = 2,
    }
}
