/*
 * Filter for price list membership, keyed by byte values 1 to 3.
 */
using QuataVik.SME.Common.SmartEnums;

namespace QuataVik.SME.Trade.Common.SmartEnums;

[SmartEnumProviderSupport(1, "Show")]
public class PriceListTypeCheckSE : ASSmartEnum<PriceListTypeCheckSE, byte> {
  public PriceListTypeCheckSE(string name, byte value, Func<string> caption) : base(name, value, caption) {
  }
	/// <summary>
	/// Value 1 shows only items in the price list, 2 only those not in it, and 3 (All) shows both.
	/// </summary>
	public static readonly PriceListTypeCheckSE CheckedOnly = new PriceListTypeCheckSE(nameof(CheckedOnly), 1, () => Resources.ShowOnlyInPrice);
	public static readonly PriceListTypeCheckSE NotCheckedOnly = new PriceListTypeCheckSE(nameof(NotCheckedOnly), 2, () => Resources.ShowOnlyNotInPrice);
	public static readonly PriceListTypeCheckSE All = new PriceListTypeCheckSE(nameof(All), 3, () => QuataVik.SME.Common.Resources.All);
}
