/*
 * Chooses which text stands for an item's name: its name, its full name or its specification.
 * String constants mirror the values.
 */
using QuataVik.SME.Common.SmartEnums;

namespace QuataVik.SME.Trade.Common.SmartEnums;

[SmartEnumProviderSupport(1, "NameInterpretation")]
public class NameInterpretationsSE : ASSmartEnum<NameInterpretationsSE, string> {
  /// <summary>
  /// Each constant must match its instance's value.
  /// </summary>
  public const string InterpretationNameConst = "1";
  public const string FullNameConst = "2";
  public const string SpecificationConst = "3";
  public NameInterpretationsSE(string name, string value, Func<string> caption) : base(name, value, caption) {
  }
  /// <summary>
  /// Names are given as literals rather than nameof, so renaming a field leaves its Name string
  /// unchanged.
  /// </summary>
  public static readonly NameInterpretationsSE InterpretationName = new NameInterpretationsSE("InterpretationName", "1", () => QuataVik.SME.Common.Resources.Name);
  public static readonly NameInterpretationsSE FullName = new NameInterpretationsSE("FullName", "2", () => QuataVik.SME.Common.Resources.FullName);
  public static readonly NameInterpretationsSE Specification = new NameInterpretationsSE("Specification", "3", () => QuataVik.SME.Common.Resources.Specification);
}
