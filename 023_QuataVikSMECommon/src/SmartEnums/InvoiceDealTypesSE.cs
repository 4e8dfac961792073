namespace QuataVik.SME.Common.SmartEnums;

/// <summary>
/// Հաշվիվարկի գործարքի ձևը
/// </summary>
[SmartEnumProviderSupport(1, "DealTypes")]
public class InvoiceDealTypesSE : ASSmartEnum<InvoiceDealTypesSE, short>
{
    /// <summary>
    /// Հաշվիվարկի գործարքի ձևը
    /// </summary>
    public string? ValueUI { get; set; }

    /// <summary>
    /// The value is the stored code, while valueUI is the code shown to the user. The two can
    /// differ.
    /// </summary>
    public InvoiceDealTypesSE(string name, short value, string? valueUI, Func<string> caption) : base(name, value,
        caption)
    {
        // ValueUI has a public setter, so it can be changed after construction on these shared
        // static instances.
        ValueUI = valueUI;
    }

    /// <summary>
    /// Կատարողական-հանձնողական հաշվետվության հարկման տվյալներ «VatOther»
    /// </summary>
    public static readonly InvoiceDealTypesSE VatOther = new(name: nameof(VatOther),
        value: 0,
        valueUI: "3",
        caption: () => Resources.Other
    );

    /// <summary>
    /// Այլ ապրանքներ զրոյական դրույքաչափով «VatZeroRate»
    /// </summary>
    public static readonly InvoiceDealTypesSE VatZeroRate = new(name: nameof(VatZeroRate),
        value: 1,
        valueUI: "1",
        caption: () => Resources.VatZeroRate
    );

    /// <summary>
    /// ԱԱՀ-ից ազատ ապրանքներ «VatExempt»
    /// </summary>
    public static readonly InvoiceDealTypesSE VatExempt = new(name: nameof(VatExempt),
        value: 2,
        valueUI: "2",
        caption: () => Resources.VatExempt
    );
}
