/*
 * Lists non-cash payment methods, each with a short value, a caption delegate and an icon file
 * name. Some values and captions are fixed literals. Others are taken from members of the
 * NonCashPaymentType enum.
 */
using QuataVik.SME.Common.SmartEnums;

namespace QuataVik.SME.Trade.Common.SmartEnums;

[SmartEnumProviderSupport(1, "PaymentSystem")]
public class NonCashPaymentMethodsSE : ASSmartEnum<NonCashPaymentMethodsSE, short> {
  /// <summary>
  /// Holds the SVG icon file name for the method. It is null for None.
  /// </summary>
  public string ImagePath { get; }

  public NonCashPaymentMethodsSE(string name, short value, Func<string> captionDelegate, string imagePath) : base(name, value, captionDelegate) {
    ImagePath = imagePath;
  }

	/// <summary>
	/// None uses value 0 with an empty caption and no icon.
	/// </summary>
	public static readonly NonCashPaymentMethodsSE None = new NonCashPaymentMethodsSE(nameof(None), 0, () => string.Empty, null);
  public static readonly NonCashPaymentMethodsSE CardPayment = new NonCashPaymentMethodsSE(nameof(CardPayment), 11, () => QuataVik.SME.Common.Resources.CardPayment, "creditcard_16.svg");
  /// <summary>
  /// The value comes from casting a NonCashPaymentType member to short. Its caption is that
  /// member's ToString(), which gives the member's name rather than a localized resource. Any such
  /// cast value equal to 0, 5, 6, 7, 9 or 11 would give two entries the same value.
  /// </summary>
  public static readonly NonCashPaymentMethodsSE ARCA = new NonCashPaymentMethodsSE(nameof(ARCA), (short)QuataVik.SME.Common.Constants.Common.NonCashPaymentType.ARCA, () => QuataVik.SME.Common.Constants.Common.NonCashPaymentType.ARCA.ToString(), "arca_16.svg");
  public static readonly NonCashPaymentMethodsSE VISA = new NonCashPaymentMethodsSE(nameof(VISA), (short)QuataVik.SME.Common.Constants.Common.NonCashPaymentType.VISA, () => QuataVik.SME.Common.Constants.Common.NonCashPaymentType.VISA.ToString(), "visa_16.svg");
  public static readonly NonCashPaymentMethodsSE MASTER = new NonCashPaymentMethodsSE(nameof(MASTER), (short)QuataVik.SME.Common.Constants.Common.NonCashPaymentType.MASTER, () => QuataVik.SME.Common.Constants.Common.NonCashPaymentType.MASTER.ToString(), "mastercard_16.svg");
  public static readonly NonCashPaymentMethodsSE AMEX = new NonCashPaymentMethodsSE(nameof(AMEX), (short)QuataVik.SME.Common.Constants.Common.NonCashPaymentType.AMEX, () => QuataVik.SME.Common.Constants.Common.NonCashPaymentType.AMEX.ToString(), "amex_16.svg");
  public static readonly NonCashPaymentMethodsSE MIR = new NonCashPaymentMethodsSE(nameof(MIR), (short)QuataVik.SME.Common.Constants.Common.NonCashPaymentType.MIR, () => QuataVik.SME.Common.Constants.Common.NonCashPaymentType.MIR.ToString(), "mir_16.svg");
  /// <summary>
  /// From here the values are literals: 5, 6, 7 and 9, with 11 used for card payment above.
  /// Captions come from the common resources.
  /// </summary>
  public static readonly NonCashPaymentMethodsSE PayX = new NonCashPaymentMethodsSE(nameof(PayX), 5, () => QuataVik.SME.Common.Resources.PayX, "fav_payx_16.svg");
  public static readonly NonCashPaymentMethodsSE Idram = new NonCashPaymentMethodsSE(nameof(Idram), 6, () => QuataVik.SME.Common.Resources.Idram, "fav_idram_16.svg");
  public static readonly NonCashPaymentMethodsSE InecoPay = new NonCashPaymentMethodsSE(nameof(InecoPay), 7, () => QuataVik.SME.Common.Resources.InecoPay, "fav_inecopay_16.svg");
  public static readonly NonCashPaymentMethodsSE Telcell = new NonCashPaymentMethodsSE(nameof(Telcell), 9, () => QuataVik.SME.Common.Resources.Telcell, "fav_telcell_16.svg");
}
