/*
 * Defines the column sets for a revaluation grid. String constants mirror the values for switch
 * labels, and each member also gets a full caption delegate.
 */
using QuataVik.SME.Common.SmartEnums;

namespace QuataVik.SME.Trade.Common.SmartEnums;

[SmartEnumProviderSupport(1, "DisplayableCols")]
public class MTRvlGridColsViewMethodsSE : ASSmartEnum<MTRvlGridColsViewMethodsSE, string> {
  /// <summary>
  /// Each constant duplicates the literal passed to the instance of the same name. Edit both
  /// together, or switch branches stop matching.
  /// </summary>
  public const string NCCSummWithoutVATConst = "1";
  public const string NCCSummWithVATConst = "2";
  public const string CurrSummWithVATConst = "3";
  public const string AllConst = "4";

  public MTRvlGridColsViewMethodsSE(string name, string value, Func<string> caption, Func<string> fullCaption) : base(name, value, caption) {
    fullcaptionDelegate = fullCaption;
  }

  private readonly Func<string> fullcaptionDelegate;
  /// <summary>
  /// Runs the delegate on each read. Every instance below passes the same expression as its short
  /// caption, so FullCaption equals Caption.
  /// </summary>
  public string FullCaption => fullcaptionDelegate();

  /// <summary>
  /// Both captions join two resources with no separator, so the resource text has to supply any
  /// spacing.
  /// </summary>
  public static readonly MTRvlGridColsViewMethodsSE NCCSummWithoutVAT = new MTRvlGridColsViewMethodsSE(nameof(NCCSummWithoutVAT), "1", () => Resources.MatRepCurrentCost + Resources.WithoutNDS, () => Resources.MatRepCurrentCost + Resources.WithoutNDS);
  public static readonly MTRvlGridColsViewMethodsSE NCCSummWithVAT = new MTRvlGridColsViewMethodsSE(nameof(NCCSummWithVAT), "2", () => Resources.MatRepCurrentCost + Resources.WithNDS, () => Resources.MatRepCurrentCost + Resources.WithNDS);
  public static readonly MTRvlGridColsViewMethodsSE CurrSummWithVAT = new MTRvlGridColsViewMethodsSE(nameof(CurrSummWithVAT), "3", () => Resources.CurrPrice, () => Resources.CurrPrice);
  public static readonly MTRvlGridColsViewMethodsSE All = new MTRvlGridColsViewMethodsSE(nameof(All), "4", () => QuataVik.SME.Common.Resources.All, () => QuataVik.SME.Common.Resources.All);
}
