/*
 * Filter of item types that adds an All option, "0", alongside goods and services. String
 * constants mirror the values for use in switch labels.
 */
using QuataVik.SME.Common.SmartEnums;

namespace QuataVik.SME.Trade.Common.SmartEnums;

[SmartEnumProviderSupport(1, "TypeWord")]
public class ItemTypesSE : ASSmartEnum<ItemTypesSE, string> {
  /// <summary>
  /// Each constant must match its instance's literal value. All is "0" and never equals a real
  /// type's value.
  /// </summary>
  public const string AllConst = "0";
  public const string GoodsConst = "1";
  public const string ServicesConst = "2";

  public ItemTypesSE(string name, string value, Func<string> caption) : base(name, value, caption) {
  }
  public static readonly ItemTypesSE All = new ItemTypesSE("All", "0", () => QuataVik.SME.Common.Resources.All);
  public static readonly ItemTypesSE Goods = new ItemTypesSE("Goods", "1", () => Resources.Goods);
  public static readonly ItemTypesSE Services = new ItemTypesSE("Services", "2", () => QuataVik.SME.Common.Resources.Services);
}
