/*
 * Lists the methods for expensing material stock. Beyond the caption held by the base, each method
 * has its own delegate for a longer caption.
 */
using QuataVik.SME.Common.SmartEnums;

namespace QuataVik.SME.Trade.Common.SmartEnums;

[SmartEnumProviderSupport(1, "MTExpMethods")]
public class MTExpenseMethodsSE : ASSmartEnum<MTExpenseMethodsSE, string> {
  /// <summary>
  /// The full caption delegate is kept apart from the base caption. Average passes the same
  /// resource for both captions.
  /// </summary>
  public MTExpenseMethodsSE(string name, string value, Func<string> caption, Func<string> fullCaption) : base(name, value, caption) {
    fullcaptionDelegate = fullCaption;
  }

  private readonly Func<string> fullcaptionDelegate;
  /// <summary>
  /// The delegate runs on every read, so the text is fetched when it is read rather than fixed at
  /// startup. If the delegate passed in was null, this property throws when read.
  /// </summary>
  public string FullCaption => fullcaptionDelegate();
  
  public static readonly MTExpenseMethodsSE FIFO = new MTExpenseMethodsSE(nameof(FIFO), "1", () => Resources.MTExpenseMethodFIFOShort, () => Resources.MTExpenseMethodFIFO);
  public static readonly MTExpenseMethodsSE LIFO = new MTExpenseMethodsSE(nameof(LIFO), "2", () => Resources.MTExpenseMethodLIFOShort, () => Resources.MTExpenseMethodLIFO);
  public static readonly MTExpenseMethodsSE Average = new MTExpenseMethodsSE(nameof(Average), "3", () => Resources.MTExpenseAverage, () => Resources.MTExpenseAverage);
}
