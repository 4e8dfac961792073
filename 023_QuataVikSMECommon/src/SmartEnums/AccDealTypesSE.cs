/*
 * Defines deal types as a smart enum over short values. Each type carries a stored value, a
 * separate UI code in ValueUI and a caption read from Resources whenever the delegate is called.
 */
namespace QuataVik.SME.Common.SmartEnums;

[SmartEnumProviderSupport((short)1, "DealTypes")]
public class AccDealTypesSE : ASSmartEnum<AccDealTypesSE, short>
{
    /// <summary>
    /// Value to be shown in UI
    /// </summary>
	public string ValueUI { get; set; }


    public static readonly AccDealTypesSE SpecialTaxSystem = new AccDealTypesSE(nameof(SpecialTaxSystem), value: 0, "1", () => Resources.SpecialTaxSystem);
	public static readonly AccDealTypesSE VatExempt = new AccDealTypesSE(nameof(VatExempt), value: 1, "2", () => Resources.VatExempt);
	public static readonly AccDealTypesSE VatZeroRate = new AccDealTypesSE(nameof(VatZeroRate), value: 2, "3", () => Resources.VatZeroRate);
	/// <summary>
	/// Stored values and UI codes are in different orders. ExcludedFromVAT stores 5 but shows "4",
	/// and Export stores 3 but shows "5". Code that compares stored values must therefore use
	/// Value, not ValueUI.
	/// </summary>
	public static readonly AccDealTypesSE ExcludedFromVAT = new AccDealTypesSE(nameof(ExcludedFromVAT), value: 5, "4", () => Resources.ExcludedFromVAT);
	public static readonly AccDealTypesSE Export = new AccDealTypesSE(nameof(Export), value: 3, "5", () => Resources.VatExport);
	public static readonly AccDealTypesSE ExportEAEUAir = new AccDealTypesSE(nameof(ExportEAEUAir), value: 4, "6", () => Resources.ExportEAEUAir);
	public static readonly AccDealTypesSE VATNonPayers = new AccDealTypesSE(nameof(VATNonPayers), value: 6, "7", () => Resources.VatNonPayers);

	public AccDealTypesSE(string name, short value, string valueUI, System.Func<string> caption) 
	:base(name, value, caption)
	{
		ValueUI = valueUI;
	}
}
