/*
 * Kinds of price-formation operation, keyed "1" to "3": entering prices, forming them
 * automatically, or deleting them.
 */
using QuataVik.SME.Common.SmartEnums;

namespace QuataVik.SME.Trade.Common.SmartEnums;

[SmartEnumProviderSupport(1, "Operation")]
public class PriceFormationOpTypeSE : ASSmartEnum<PriceFormationOpTypeSE, string> {
  public PriceFormationOpTypeSE(string name, string value, Func<string> caption) : base(name, value, caption) {
  }
  /// <summary>
  /// Each caption is looked up when the delegate runs, not when the field is created.
  /// </summary>
  public static readonly PriceFormationOpTypeSE PricesInputing = new PriceFormationOpTypeSE(nameof(PricesInputing), "1", () => Resources.PricesInputing);
  public static readonly PriceFormationOpTypeSE AutoForming = new PriceFormationOpTypeSE(nameof(AutoForming), "2", () => Resources.AutoForming);
  public static readonly PriceFormationOpTypeSE Delete = new PriceFormationOpTypeSE(nameof(Delete), "3", () => QuataVik.SME.Common.Resources.Delete);
}
