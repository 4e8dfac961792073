/*
 * Lists the bases for distributing a sum: by amount or by quantity. Each basis carries a caption
 * and a full caption.
 */
using QuataVik.SME.Common.SmartEnums;

namespace QuataVik.SME.Trade.Common.SmartEnums;

[SmartEnumProviderSupport(1, "DistributionBases")]
public class MTRvlDistrSumByTypesSE : ASSmartEnum<MTRvlDistrSumByTypesSE, string> {
  /// <summary>
  /// Must match the value literals of Sum and Quantity below, for use as switch labels.
  /// </summary>
  public const string SumConst = "1";
  public const string QuantityConst = "2";

  public MTRvlDistrSumByTypesSE(string name, string value, Func<string> caption, Func<string> fullCaption) : base(name, value, caption) {
    fullcaptionDelegate = fullCaption;
  }

  private readonly Func<string> fullcaptionDelegate;
  public string FullCaption => fullcaptionDelegate();

  /// <summary>
  /// Each entry passes the same resource for both captions, so Caption and FullCaption show the
  /// same text.
  /// </summary>
  public static readonly MTRvlDistrSumByTypesSE Sum = new MTRvlDistrSumByTypesSE(nameof(Sum), "1", () => QuataVik.SME.Common.Resources.Summarized, () => QuataVik.SME.Common.Resources.Summarized);
  public static readonly MTRvlDistrSumByTypesSE Quantity = new MTRvlDistrSumByTypesSE(nameof(Quantity), "2", () => Resources.MTTAccQuantitative, () => Resources.MTTAccQuantitative);
}
