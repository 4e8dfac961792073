using System.Globalization;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.Common;

/// <summary>
/// Price helpers the trade windows share.
/// </summary>
public static class Methods
{
    /// <summary>
    /// Rounds a price to a multiple of the price list's rounding degree (a RoundDegreesSE value,
    /// "0.01" to "1000"): to the nearest one, or up when roundToUpper. An empty or unreadable
    /// degree leaves the price as it is.
    /// </summary>
    public static decimal RoundPrice(this decimal price, string roundDegree, bool roundToUpper = false)
    {
        if (!decimal.TryParse(roundDegree, NumberStyles.Number, CultureInfo.InvariantCulture, out var degree) || degree <= 0)
            return price;
        var units = price / degree;
        return (roundToUpper ? Math.Ceiling(units) : Math.Round(units, MidpointRounding.AwayFromZero)) * degree;
    }

    /// <summary>
    /// Maps "VAT included" to its retail form and back: with toRetail, CostWithInVAT ("2") becomes
    /// CostWithInVATRetail ("5"); without it, "5" becomes "2". Other types stay as they are.
    /// </summary>
    public static string VATAndRetailVATMapping(this string vatType, bool toRetail = false)
    {
        if (toRetail)
            return vatType == VatTypesSE.CostWithInVATConst ? VatTypesSE.CostWithInVATRetailConst : vatType;
        return vatType == VatTypesSE.CostWithInVATRetailConst ? VatTypesSE.CostWithInVATConst : vatType;
    }
}
