/*
 * Cache routes bound to the TradeCache controller, with JSON options using a trade-specific type
 * resolver.
 */
using QuataVik.SME.Client;
using QuataVik.SME.Trade.Client.JsonSerialization;
using System.Text.Json;

namespace QuataVik.SME.Trade.Client;

public class TradeCacheRoutes : CacheRoutes
{
    protected override string ControllerName => "TradeCache";

    public TradeCacheRoutes(TradeClient client) : base(client)
    {
    }

    protected override void UpdateJsonSerializerOptions(JsonSerializerOptions options)
    {
        // Assignment replaces any resolver the options already held.
        options.TypeInfoResolver = new TradeCacheTypeResolver();
    }
}
