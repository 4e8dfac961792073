/*
 * Offers grouping either by good or service or by partner.
 */
using QuataVik.SME.Common.SmartEnums;

namespace QuataVik.SME.Trade.Common.SmartEnums;

[SmartEnumProviderSupport(2, "GroupBy1")]
public class GroupBySE : ASSmartEnum<GroupBySE, string> {
  public GroupBySE(string name, string value, Func<string> caption) : base(name, value, caption) {
  }
  /// <summary>
  /// Values are two-character strings. Since they compare as strings, "1" does not equal "01".
  /// </summary>
  public static readonly GroupBySE ByGood = new GroupBySE(nameof(ByGood), "01", () => Resources.GrpByMTAndServices);
  public static readonly GroupBySE ByPartner = new GroupBySE(nameof(ByPartner), "02", () => Resources.GrpByPart);
}
