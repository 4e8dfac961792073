/*
 * Describes an exchange-rate field whose sizes are fixed in the constructor rather than passed in:
 * rate length 11 with 4 decimals, and base length 5 with 0 decimals.
 */
namespace QuataVik.SME.Common.PersistableObject;

public class ExchangeRateFieldDefinition : FieldDefinition
{
    public short RateLength { get; }

    public short BaseLength { get; }

    public short RatePrecision { get; }

    public short BasePrecision { get; }

    public bool IsNonNegative { get; }

    /// <summary>
    /// Here isRequired comes before isNonNegative, the reverse of NumberFieldDefinition, so
    /// positional callers must follow this order.
    /// </summary>
    public ExchangeRateFieldDefinition(string name, Func<string> captionDelegate, bool isRequired = false, bool isNonNegative=true, bool logChanges = true, Func<string>? logCaptionDelegate = null)
        : base(name, captionDelegate, isRequired, logChanges, logCaptionDelegate)
    {
        RateLength = 11;
        BaseLength = 5;
        RatePrecision = 4;
        BasePrecision = 0;
        IsNonNegative = isNonNegative;
    }
}
