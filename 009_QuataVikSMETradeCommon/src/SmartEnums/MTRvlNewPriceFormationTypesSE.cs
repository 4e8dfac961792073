/*
 * Lists the ways a new price can be formed during revaluation, keyed by "1" to "4". Each way has a
 * caption and a full caption, and string constants mirror the values for switch labels.
 */
using QuataVik.SME.Common.SmartEnums;

namespace QuataVik.SME.Trade.Common.SmartEnums;

[SmartEnumProviderSupport(1, "NewPriceFormationMethods")]
public class MTRvlNewPriceFormationTypesSE : ASSmartEnum<MTRvlNewPriceFormationTypesSE, string> {
  /// <summary>
  /// These must keep the same literals as the matching instances below.
  /// </summary>
  public const string CoefficentConst = "1";
  public const string DistrSumConst = "2";
  public const string PriceConst = "3";
  public const string PriceTypesConst = "4";

  public MTRvlNewPriceFormationTypesSE(string name, string value, Func<string> caption, Func<string> fullCaption) : base(name, value, caption) {
    fullcaptionDelegate = fullCaption;
  }

  private readonly Func<string> fullcaptionDelegate;
  /// <summary>
  /// The delegate is evaluated on each access.
  /// </summary>
  public string FullCaption => fullcaptionDelegate();

  /// <summary>
  /// Every entry passes one resource twice, so both captions read the same.
  /// </summary>
  public static readonly MTRvlNewPriceFormationTypesSE Coefficent = new MTRvlNewPriceFormationTypesSE(nameof(Coefficent), "1", () => QuataVik.SME.Common.Resources.Coefficient, () => QuataVik.SME.Common.Resources.Coefficient);
  public static readonly MTRvlNewPriceFormationTypesSE DistrSum = new MTRvlNewPriceFormationTypesSE(nameof(DistrSum), "2", () => Resources.SumOfDistribution, () => Resources.SumOfDistribution);
  public static readonly MTRvlNewPriceFormationTypesSE Price = new MTRvlNewPriceFormationTypesSE(nameof(Price), "3", () => Resources.FixedPrice, () => Resources.FixedPrice);
  public static readonly MTRvlNewPriceFormationTypesSE PriceTypes = new MTRvlNewPriceFormationTypesSE(nameof(PriceTypes), "4", () => QuataVik.SME.Common.Resources.PriceListType, () => QuataVik.SME.Common.Resources.PriceListType);
}
