/*
 * Lists three row discount kinds, as string-valued smart-enum instances whose captions are read
 * from resources only when requested.
 */
using Ardalis.SmartEnum;
using QuataVik.SME.Common;
using QuataVik.SME.Common.SmartEnums;
using System;

namespace QuataVik.SME.Trade.Common.SmartEnums;

[SmartEnumProviderSupport(1, "DiscountTypes")]
public class ECRRowDiscountTypesSE : ASSmartEnum<ECRRowDiscountTypesSE, string>
{
    /// <summary>
    /// The values are the strings "1" to "3". A stored value is matched by exact text, not by
    /// number.
    /// </summary>
    public const string PercentConst = "1";
    public const string PriceConst = "2";
    public const string TotalConst = "3";

    public ECRRowDiscountTypesSE(string name, string value, Func<string> caption) : base(name, value, caption)
    {
    }
    public static readonly ECRRowDiscountTypesSE Percent = new(nameof(Percent), PercentConst, () => Resources.ECRRowDiscountTypePercent);
    public static readonly ECRRowDiscountTypesSE Price = new(nameof(Price), PriceConst, () => Resources.ECRRowDiscountTypePrice);
    public static readonly ECRRowDiscountTypesSE Total = new(nameof(Total), TotalConst, () => Resources.ECRRowDiscountTypeTotal);
}
