/*
 * Holds five short constants, each equal to 10,000, under separate names for trade code.
 */
namespace QuataVik.SME.Trade.Common.Constants;

public static class TradeRangeStart
{
    public const short Param = 10_000;
    public const short DataProviderType = 10_000;
    public const short HistoryItemType = 10_000;
    public const short CacheIDsOffset = 10_000;
    public const short DropDownType = 10_000;
}
