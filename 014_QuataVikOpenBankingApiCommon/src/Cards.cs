using System.ComponentModel;

namespace QuataVik.OpenBanking.Api.Common;

public class CardOnlineBalance
{
    public decimal? OnlineBalance { get; set; }
}

public class GetCardOnlineBalanceParams
{
    public required string Id { get; set; }
}

public class GetCardParams
{
    /// <summary>
    /// DefaultValue(true) only informs tooling and serializers; the property itself still starts as
    /// false when constructed in code.
    /// </summary>
    [DefaultValue(true)]
    public bool IncludeAccountBalances { get; set; }
}
