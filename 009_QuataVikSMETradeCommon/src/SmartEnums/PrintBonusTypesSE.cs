/*
 * Lists how a bonus is printed: as cash, or as a discount with prepayment. String constants mirror
 * the values.
 */
using QuataVik.SME.Common.SmartEnums;

namespace QuataVik.SME.Trade.Common.SmartEnums;

[SmartEnumProviderSupport(1, "PrintBonusAs")]
public class PrintBonusTypesSE : ASSmartEnum<PrintBonusTypesSE, string> {
  /// <summary>
  /// Must stay equal to the literals passed to Cash and DiscountAndPrePayment below.
  /// </summary>
  public const string CashConst = "1";
  public const string DiscountAndPrePaymentConst = "2";

  public PrintBonusTypesSE(string name, string value, Func<string> captionDelegate) : base(name, value, captionDelegate) { }

  public static readonly PrintBonusTypesSE Cash = new PrintBonusTypesSE(nameof(Cash), "1", () => QuataVik.SME.Common.Resources.CashSum);
  public static readonly PrintBonusTypesSE DiscountAndPrePayment = new PrintBonusTypesSE(nameof(DiscountAndPrePayment), "2", () => Resources.DiscountAndPrePayment);
}
