/*
 * Status of a material movement, keyed by short values.
 */
using QuataVik.SME.Common.SmartEnums;

namespace QuataVik.SME.Trade.Common.SmartEnums;

[SmartEnumProviderSupport(1, "State")]
public class MTMoveStatusSE : ASSmartEnum<MTMoveStatusSE, short> {
  public MTMoveStatusSE(string name, short value, Func<string> caption) : base(name, value, caption) {
  }
  /// <summary>
  /// None, with value 0 and an empty caption, marks a movement that has no status yet.
  /// </summary>
  public static readonly MTMoveStatusSE None = new MTMoveStatusSE(nameof(None), 0, () => string.Empty);
  public static readonly MTMoveStatusSE OnWay = new MTMoveStatusSE(nameof(OnWay), 1, () => Resources.MTMoveStatusOnWay);
  public static readonly MTMoveStatusSE Completed = new MTMoveStatusSE(nameof(Completed), 2, () => Resources.MTMoveStatusCompleted);
}
