/*
 * Holds the current price of one MTID for a given unit and price type, with that triple serving as
 * the row's key.
 */
using System.Text.Json;
using QuataVik.SME.Common.Models.Caches;

namespace QuataVik.SME.Trade.Common.Models.Caches;

public class CurrentPricesCacheRow : CacheRowBase<CurrentPricesCacheRow.RowKey>
{
    public int MTID { get; set; }
    public string Unit { get; set; }
    public string PriceType { get; set; }
    public decimal Price { get; set; }

    /// <summary>
    /// Properties serialize in declaration order, for example
    /// {"MTID":5,"Unit":"pc","PriceType":"1"}.
    /// </summary>
    public override string KeyJSON => JsonSerializer.Serialize(new RowKey() { MTID = MTID, Unit = Unit, PriceType = PriceType });

    /// <summary>
    /// As a record, RowKey compares by value across MTID, Unit and PriceType. Two separately built
    /// keys with the same three values are therefore equal and hash alike.
    /// </summary>
    public record RowKey
    {
        public RowKey() { }
        public RowKey(CurrentPricesCacheRow priceInfo)
        {
            MTID        = priceInfo.MTID;
            Unit        = priceInfo.Unit;
            PriceType   = priceInfo.PriceType;
        }
        public int MTID      { get; set; }
        public string Unit      { get; set; }
        public string PriceType { get; set; }
    }


    public CurrentPricesCacheRow()
    {
        MTID        = 0;
        Unit        = string.Empty;
        PriceType   = string.Empty;
        Price       = decimal.Zero;
    }
    public CurrentPricesCacheRow(int mtID, string unit, string priceType, decimal price, byte[] ts)
    {
        MTID        = mtID;
        Unit        = unit;
        PriceType   = priceType;
        Price       = price;
        TS          = ts;
    }
}
