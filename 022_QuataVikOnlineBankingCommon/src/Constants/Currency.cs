/*
 * Holds three-letter currency codes, each a literal equal to its member name; XAU sits alongside
 * the national currencies.
 */
namespace QuataVik.OnlineBanking.Common.Constants;

public static class Currency
{
    public const string AMD = "AMD";
    public const string RUB = "RUB";
    public const string USD = "USD";
    public const string EUR = "EUR";
    public const string CHF = "CHF";
    public const string GBP = "GBP";
    public const string JPY = "JPY";
    public const string XAU = "XAU";
}
