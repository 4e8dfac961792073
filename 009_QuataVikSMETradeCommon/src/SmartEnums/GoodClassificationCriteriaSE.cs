/*
 * Lists the criteria that goods can be classified by. Each criterion pairs an int value with a
 * delegate that returns its caption from shared resources. The primary constructor passes its
 * arguments straight to the base class.
 */
using QuataVik.SME.Common.SmartEnums;

namespace QuataVik.SME.Trade.Common.SmartEnums;

[SmartEnumProviderSupport(1, "CategorizationCriteria")]
public class GoodClassificationCriteriaSE(string name, int value, Func<string> captionDelegate) : ASSmartEnum<GoodClassificationCriteriaSE, int>(name, value, captionDelegate) {
  /// <summary>
  /// Values run 0, 1, 2. Profit reads its caption from the ProfitWord resource.
  /// </summary>
  public static readonly GoodClassificationCriteriaSE Quantity = new GoodClassificationCriteriaSE("Quantity", 0, () => QuataVik.SME.Common.Resources.Quantity);
  public static readonly GoodClassificationCriteriaSE Income = new GoodClassificationCriteriaSE("Income", 1, () => QuataVik.SME.Common.Resources.Income);
  public static readonly GoodClassificationCriteriaSE Profit = new GoodClassificationCriteriaSE("Profit", 2, () => QuataVik.SME.Common.Resources.ProfitWord);
}
