/*
 * Card data for the API: the card list entry with its linked account's balances, the request
 * shapes for a card's online balance and for the card list, and the balance reply.
 */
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
    /// DefaultValue is metadata for serializers and tools. The property itself has no initializer,
    /// so an instance built in code starts at false.
    /// </summary>
    [DefaultValue(true)]
    public bool IncludeAccountBalances { get; set; }
}

/// <summary>
/// A card in the list reply of cards/v1/get-list, with the fields the bank screens read.
/// </summary>
public class Card
{
    public string DisplayNumber { get; set; }
    public string AccountNumber { get; set; }
    public string Currency { get; set; }
    public string DisplayType { get; set; }
    public string Name { get; set; }
    public string Email { get; set; }
    public DateTime ValidFrom { get; set; }
    public DateTime ValidThru { get; set; }
    public string Note { get; set; }
    public string DisplayMainCardNumber { get; set; }
    public decimal? AccountBalance { get; set; }
    public decimal? AccountExpectedBalance { get; set; }
}
