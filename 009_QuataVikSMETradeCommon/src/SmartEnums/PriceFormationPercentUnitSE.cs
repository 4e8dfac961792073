/*
 * Says whether a price-formation amount is an absolute unit or a percentage.
 */
using QuataVik.SME.Common.SmartEnums;

namespace QuataVik.SME.Trade.Common.SmartEnums;

[SmartEnumProviderSupport(4, "Operation")]
public class PriceFormationPercentUnitSE : ASSmartEnum<PriceFormationPercentUnitSE, string> {
  public PriceFormationPercentUnitSE(string name, string value, Func<string> caption) : base(name, value, caption) {
  }

  /// <summary>
  /// The values are the strings "Unit" and "%". The caption for Percent is the literal "%", not a
  /// resource.
  /// </summary>
  public static readonly PriceFormationPercentUnitSE Unit = new PriceFormationPercentUnitSE(nameof(Unit), "Unit", () => QuataVik.SME.Common.Resources.Unit);
  public static readonly PriceFormationPercentUnitSE Percent = new PriceFormationPercentUnitSE(nameof(Percent), "%", () => "%");
}
