/*
 * Defines the column sets that a goods grid can show. String constants duplicate each instance's
 * value so they can serve as switch case labels, which must be compile-time constants.
 */
using QuataVik.SME.Common.SmartEnums;

namespace QuataVik.SME.Trade.Common.SmartEnums;

[SmartEnumProviderSupport(1, "DisplayableCols")]
public class GridViewColsTypeSE : ASSmartEnum<GridViewColsTypeSE, string> {
  /// <summary>
  /// Each constant must equal the literal passed to its matching instance below. The two are
  /// separate copies, so changing one without the other breaks switch matching.
  /// </summary>
  public const string NCCSummWithoutVATConst = "1";
  public const string NCCSummWithVATConst = "2";
  public const string CurrSummWithVATConst = "3";
  public const string AllConst = "4";
  public GridViewColsTypeSE(string name, string value, Func<string> caption) : base(name, value, caption) {
  }
  /// <summary>
  /// The caption joins two resources with no separator, so any spacing has to live in the resource
  /// text.
  /// </summary>
  public static readonly GridViewColsTypeSE NCCSummWithoutVAT = new GridViewColsTypeSE("NCCSummWithoutVAT", "1", () => Resources.MatRepCurrentCost + Resources.WithoutNDS);
  public static readonly GridViewColsTypeSE NCCSummWithVAT = new GridViewColsTypeSE("NCCSummWithVAT", "2", () => Resources.MatRepCurrentCost + Resources.WithNDS);
  public static readonly GridViewColsTypeSE CurrSummWithVAT = new GridViewColsTypeSE("CurrSummWithVAT", "3", () => Resources.PriceCurr);
  public static readonly GridViewColsTypeSE All = new GridViewColsTypeSE("All", "4", () => QuataVik.SME.Common.Resources.All);
}
