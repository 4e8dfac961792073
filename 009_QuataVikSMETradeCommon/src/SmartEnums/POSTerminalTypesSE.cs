/*
 * Lists the types of plugged-in POS terminal. Each type has a caption and a short caption, and the
 * short caption falls back to the full one when none is given.
 */
using QuataVik.SME.Common.SmartEnums;
using System.Text.Json.Serialization;

namespace QuataVik.SME.Trade.Common.SmartEnums;

[SmartEnumProviderSupport(1, "PluggedDevice")]
public class POSTerminalTypesSE : ASSmartEnum<POSTerminalTypesSE, string> {
  /// <summary>
  /// Kept out of System.Text.Json output, since a delegate cannot be serialized as data.
  /// </summary>
  [JsonIgnore]
  public readonly Func<string> captionShortDelegate;

  /// <summary>
  /// No member uses "3". Each constant must equal its instance's literal value.
  /// </summary>
  public const string NoneConst = "0";
  public const string ECRPOSConst = "1";
  public const string IngenicoACRUSConst = "2";
  public const string FeitianIXVOTRAConst = "4";
  
  public string CaptionShort => captionShortDelegate();

  public POSTerminalTypesSE(string name, string value, Func<string> caption, Func<string> captionShort = null) : base(name, value, caption) {
    // With no short caption given, the full caption delegate is reused. So CaptionShort equals
    // Caption for None and ECRPOS.
    captionShortDelegate = captionShort ?? caption;
  }

	public static readonly POSTerminalTypesSE None = new POSTerminalTypesSE(nameof(None), "0", () => string.Empty);
	public static readonly POSTerminalTypesSE ECRPOS = new POSTerminalTypesSE(nameof(ECRPOS), "1", () => Resources.ECRPOS);
  /// <summary>
  /// These two captions are fixed literals and are not localized. The short form drops the text in
  /// parentheses.
  /// </summary>
  public static readonly POSTerminalTypesSE IngenicoACRUS = new POSTerminalTypesSE(nameof(IngenicoACRUS), "2", () => "ARCUS 2 POS (Ingenico/SUNMI)", () => "ARCUS 2 POS");
  public static readonly POSTerminalTypesSE FeitianIXVOTRA = new POSTerminalTypesSE(nameof(FeitianIXVOTRA), "4", () => "Ixvotra Pay POS (Feitian)", () => "Ixvotra Pay POS");
}
