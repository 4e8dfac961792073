/*
 * Defines the column sets for an overhead-expense grid. Members share their names with the
 * string-valued grid column enums but use short values and captions for distributed amounts.
 */
using QuataVik.SME.Common.SmartEnums;

namespace QuataVik.SME.Trade.Common.SmartEnums;

[SmartEnumProviderSupport(1, "DisplayableCols")]
public class MTOverheadExpGridColsViewSE : ASSmartEnum<MTOverheadExpGridColsViewSE, short> {
  /// <summary>
  /// These constants are short, not string, so they are not interchangeable with the string
  /// constants of the same names in the other grid column enums. Each must equal its instance's
  /// value.
  /// </summary>
  public const short NCCSummWithoutVATConst = 1;
  public const short NCCSummWithVATConst = 2;
  public const short CurrSummWithVATConst = 3;
  public const short AllConst = 4;
  public MTOverheadExpGridColsViewSE(string name, short value, Func<string> caption) : base(name, value, caption) {
  }
  public static readonly MTOverheadExpGridColsViewSE NCCSummWithoutVAT = new MTOverheadExpGridColsViewSE(nameof(NCCSummWithoutVAT), 1, () => Resources.DistributedSumma);
  public static readonly MTOverheadExpGridColsViewSE NCCSummWithVAT = new MTOverheadExpGridColsViewSE(nameof(NCCSummWithVAT), 2, () => Resources.DistributedVATSumma);
  public static readonly MTOverheadExpGridColsViewSE CurrSummWithVAT = new MTOverheadExpGridColsViewSE(nameof(CurrSummWithVAT), 3, () => Resources.DistributedCurrSumma);
  public static readonly MTOverheadExpGridColsViewSE All = new MTOverheadExpGridColsViewSE(nameof(All), 4, () => QuataVik.SME.Common.Resources.All);
}
