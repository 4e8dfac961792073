/*
 * Splits items into material goods and services, keyed by string values.
 */
using QuataVik.SME.Common.SmartEnums;

namespace QuataVik.SME.Trade.Common.SmartEnums;

[SmartEnumProviderSupport(1, "TypeWord")]
public class GoodsTypesSE : ASSmartEnum<GoodsTypesSE, string> {
  /// <summary>
  /// The unqualified Resources is found by namespace lookup from this namespace outward, so it can
  /// be a different class from the fully qualified one used on the next line.
  /// </summary>
  public static readonly GoodsTypesSE Good = new GoodsTypesSE(nameof(Good), "1", () => Resources.MaterialValue);
  public static readonly GoodsTypesSE Service = new GoodsTypesSE(nameof(Service), "2", () => QuataVik.SME.Common.Resources.Service);

  public GoodsTypesSE(string name, string value, Func<string> caption) : base(name, value, caption) { }
}
