/*
 * Arithmetic operations for forming prices. Each value is the operator symbol itself.
 */
using QuataVik.SME.Common.SmartEnums;

namespace QuataVik.SME.Trade.Common.SmartEnums;

[SmartEnumProviderSupport(1, "Operation")]
public class PriceFormationOpSE : ASSmartEnum<PriceFormationOpSE, string> {
  public PriceFormationOpSE(string name, string value, Func<string> caption) : base(name, value, caption) {
  }
  /// <summary>
  /// Values are the one-character strings "+", "-" and "*", compared as strings.
  /// </summary>
  public static readonly PriceFormationOpSE Plus = new PriceFormationOpSE(nameof(Plus), "+", () => Resources.PricesInputing);
  public static readonly PriceFormationOpSE Minus = new PriceFormationOpSE(nameof(Minus), "-", () => Resources.AutoForming);
  public static readonly PriceFormationOpSE Multiply = new PriceFormationOpSE(nameof(Multiply), "*", () => QuataVik.SME.Common.Resources.Delete);
}
