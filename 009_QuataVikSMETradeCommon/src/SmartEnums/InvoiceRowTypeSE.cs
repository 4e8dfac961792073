/*
 * Classifies invoice rows as goods or services, with string constants that mirror the values for
 * switch labels.
 */
using QuataVik.SME.Common.SmartEnums;

namespace QuataVik.SME.Trade.Common.SmartEnums;

[SmartEnumProviderSupport(1, "TypeWord")]
public class InvoiceRowTypeSE : ASSmartEnum<InvoiceRowTypeSE, string> {
  /// <summary>
  /// Must stay equal to the value literal of the matching instance below.
  /// </summary>
  public const string GoodsConst = "1";
  public const string ServicesConst = "2";
  public InvoiceRowTypeSE(string name, string value, Func<string> caption) : base(name, value, caption) {
  }
  public static readonly InvoiceRowTypeSE Goods = new InvoiceRowTypeSE("Goods", "1", () => Resources.Goods);
  public static readonly InvoiceRowTypeSE Services = new InvoiceRowTypeSE("Services", "2", () => QuataVik.SME.Common.Resources.Services);
}
