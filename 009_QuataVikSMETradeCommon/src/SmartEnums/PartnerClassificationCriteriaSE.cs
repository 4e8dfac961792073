/*
 * Lists the criteria that partners can be classified by, with int values.
 */
using QuataVik.SME.Common.SmartEnums;

namespace QuataVik.SME.Trade.Common.SmartEnums;

[SmartEnumProviderSupport(1, "CategorizationCriteria")]
public class PartnerClassificationCriteriaSE : ASSmartEnum<PartnerClassificationCriteriaSE, int> {
  public PartnerClassificationCriteriaSE(string name, int value, Func<string> captionDelegate) : base(name, value, captionDelegate) {
  }
  /// <summary>
  /// This enum has no Quantity, so Income is 0 here but 1 in GoodClassificationCriteriaSE. The int
  /// values are not interchangeable between the two.
  /// </summary>
  public static readonly PartnerClassificationCriteriaSE Income = new PartnerClassificationCriteriaSE("Income", 0, () => QuataVik.SME.Common.Resources.Income);
  public static readonly PartnerClassificationCriteriaSE Profit = new PartnerClassificationCriteriaSE("Profit", 1, () => QuataVik.SME.Common.Resources.ProfitWord);
}
