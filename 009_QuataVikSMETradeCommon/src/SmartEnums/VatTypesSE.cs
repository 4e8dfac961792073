/*
 * Defines five VAT calculation types as string-valued smart enum entries, each with a matching
 * public constant and a caption delegate that reads shared resources.
 */
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Common;

namespace QuataVik.SME.Trade.Common.SmartEnums;

[SmartEnumProviderSupport(1, "VATCalculationType")]
public class VatTypesSE : ASSmartEnum<VatTypesSE, string> {
  public VatTypesSE(string name, string value, Func<string> caption) : base(name, value, caption) { }

  /// <summary>
  /// Each entry takes its value from the constant above it, so code switching on the constants
  /// stays in step with the entries.
  /// </summary>
  public const string CostWithVATConst = "1";
  public static readonly VatTypesSE CostWithVAT = new VatTypesSE(nameof(CostWithVAT), CostWithVATConst, () => SME.Common.Resources.CostWithVAT);

  public const string CostWithInVATConst = "2";
  public static readonly VatTypesSE CostWithInVAT = new VatTypesSE(nameof(CostWithInVAT), CostWithInVATConst, () => SME.Common.Resources.CostWithInVAT);

  public const string CostWithoutVATConst = "3";
  public static readonly VatTypesSE CostWithoutVAT = new VatTypesSE(nameof(CostWithoutVAT), CostWithoutVATConst, () => SME.Common.Resources.CostWithoutVAT);

  public const string CostZeroVATConst = "4";
  public static readonly VatTypesSE CostZeroVAT = new VatTypesSE(nameof(CostZeroVAT), CostZeroVATConst, () => SME.Common.Resources.CostZeroVAT);

  /// <summary>
  /// Reuses the CostWithInVAT caption with a percent sign appended, so only that suffix tells the
  /// two apart on screen.
  /// </summary>
  public const string CostWithInVATRetailConst = "5";
  public static readonly VatTypesSE CostWithInVATRetail = new VatTypesSE(nameof(CostWithInVATRetail), CostWithInVATRetailConst, () => SME.Common.Resources.CostWithInVAT + "%");
}
